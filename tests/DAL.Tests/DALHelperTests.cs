using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DAL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// DALHelper and DBHelper read what a command hands back: result sets through the reader
    /// wrapper, and output parameters converted to the caller's type.
    /// </summary>
    public class DALHelperTests
    {
        /// <summary>A database whose reader serves the tables the test builds.</summary>
        private sealed class TableDatabase : GenericDatabase
        {
            private readonly DataSet tables;
            public TableDatabase(DataSet tables) : base("Data Source=127.0.0.1:1521/NONE", OracleClientFactory.Instance) { this.tables = tables; }
            public override IDataReader ExecuteReader(DbCommand command) { return new DataReaderWrapper(tables.CreateDataReader()); }
        }

        private static DataSet TwoResultSets()
        {
            DataSet ds = new DataSet();
            DataTable clients = ds.Tables.Add("CLIENTS");
            clients.Columns.Add("CLIENTCODE", typeof(string));
            clients.Rows.Add("A001");
            clients.Rows.Add("A002");
            DataTable banks = ds.Tables.Add("BANKS");
            banks.Columns.Add("BANKCODE", typeof(string));
            banks.Rows.Add("HDF");
            return ds;
        }

        private static List<string> Read(Database db, int? skip)
        {
            List<string> read = new List<string>();
            DbCommand cmd = db.GetSqlStringCommand("SELECT 1 FROM DUAL");
            DALHelper.BorrowReader borrow = r => { while (r.Read()) read.Add(r.GetString(0)); };
            if (skip.HasValue) db.Initialize(cmd, borrow, skip.Value);
            else db.Initialize(cmd, borrow);
            return read;
        }

        [Fact]
        public void Initialize_HandsTheReaderOfTheChosenResultSet()
        {
            Database db = new TableDatabase(TwoResultSets());
            Assert.Equal(new[] { "A001", "A002" }, Read(db, null));
            Assert.Equal(new[] { "A001", "A002" }, Read(db, 0));
            Assert.Equal(new[] { "HDF" }, Read(db, 1));
        }

        [Fact]
        public void OutputParameters_AreConvertedOrDefaulted()
        {
            Database db = new TableDatabase(new DataSet());
            DbCommand cmd = db.GetStoredProcCommand("LDBO.SP_SETRECEIPTREQUEST");
            db.AddOutParameter(cmd, "Token_Number", DbType.Int32, 10);
            db.AddOutParameter(cmd, "Result", DbType.AnsiString, 500);

            cmd.Parameters["Token_Number"].Value = "42";
            Assert.Equal(42, DBHelper.GetValue<int>(db, cmd, "Token_Number"));
            cmd.Parameters["Token_Number"].Value = DBNull.Value;
            Assert.Equal(0, DBHelper.GetValue<int>(db, cmd, "Token_Number"));
            Assert.Null(DBHelper.GetValue<string>(db, cmd, "Token_Number"));
            cmd.Parameters["Token_Number"].Value = "abc";
            Assert.Throws<FormatException>(() => DBHelper.GetValue<int>(db, cmd, "Token_Number"));

            Assert.Equal(string.Empty, db.RetrieveLacpErrorCode(cmd));
            cmd.Parameters["Result"].Value = " 1;Duplicate entry ";
            Assert.Equal("1;Duplicate entry", db.RetrieveLacpErrorCode(cmd));
        }

        [Fact]
        public void AddCursor_AddsARefCursorOutput()
        {
            Database db = new TableDatabase(new DataSet());
            DbCommand cmd = db.GetStoredProcCommand("SP_Receipt_View");
            db.AddCursor(cmd, "cursor_1");
            OracleParameter p = ((OracleCommand)cmd).Parameters["cursor_1"];
            Assert.Equal(OracleDbType.RefCursor, p.OracleDbType);
            Assert.Equal(ParameterDirection.Output, p.Direction);
        }
    }
}
