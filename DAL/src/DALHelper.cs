/*
 * Extension helpers on the Enterprise Library Database used inside the data layer. They run a
 * command and lend its reader to a callback, add Oracle ref-cursor output parameters, read output
 * parameter values as trimmed strings, and shape error keys and parameter values. A reader lent to
 * a BorrowReader callback is disposed as soon as the callback returns, so the callback must finish
 * reading before then.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;

namespace DAL
{
    public static class DALHelper
    {
        /// <summary>
        /// Default name of the ref-cursor output parameter; DBHelper.AddCursor(ref DbCommand) uses
        /// it when no name is given.
        /// </summary>
        internal static string strOutputCursor = "V_REF";
        internal static void Initialize(this Database DbDatabase, DbCommand DBCommandWrapper, DALHelper.BorrowReader vBorrowReader)
        {
            using (DataReaderWrapper reader = DbDatabase.ExecuteReader(DBCommandWrapper) as DataReaderWrapper)
            {
                // The callback gets the provider's own reader taken out of the Enterprise Library
                // wrapper; disposing the wrapper at the end of the using block closes that reader
                // too.
                DbDataReader dr = reader.InnerReader as DbDataReader;
                vBorrowReader(dr);
            }

        }

        internal static void Initialize(this Database DbDatabase, DbCommand DBCommandWrapper, DALHelper.BorrowReader vBorrowReader, int iResultsetCount)
        {
            using (DataReaderWrapper reader = DbDatabase.ExecuteReader(DBCommandWrapper) as DataReaderWrapper)
            {
                DbDataReader dr = reader.InnerReader as DbDataReader;
                // Skips iResultsetCount result sets first, so 0 lends the first set and 2 lends
                // the third.
                for (int i = 0; i < iResultsetCount; i++)
                {
                    dr.NextResult();
                }
                vBorrowReader(dr);
            }
        }

        internal static void AddCursor(this Database DME, DbCommand strQuery, string CursorName)
        {
            OracleParameter parameter = ((OracleCommand)strQuery).Parameters.Add(CursorName, OracleDbType.RefCursor, System.Data.ParameterDirection.Output);
        }

        internal static string GetResultParameters(this Database DAL_DBDatabase, DbCommand cmd, string strParameter)
        {
            object objResult = DAL_DBDatabase.GetParameterValue(cmd, strParameter);
            // A null, DBNull or empty value yields an empty string, so callers test for "" rather
            // than for null.
            if (objResult == DBNull.Value || objResult == null || string.Concat(objResult) == string.Empty)
            {
                return string.Empty;
            }
            else
                return Convert.ToString(objResult).Replace("(TYPE|INVALID STORED PROC|NON ORACLE EXCEPTION)", "").Trim();
        }

        internal static string RetrieveLacpErrorCode(this Database DAL_DBDatabase, DbCommand cmd)
        {
            string strErr = string.Empty;
            try
            {
                // Reads the "Result" output parameter. Any failure goes through SendException,
                // which always throws, so callers see a CustomException rather than an empty
                // string.
                strErr = GetResultParameters(DAL_DBDatabase, cmd, "Result");
                return strErr;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return strErr;
        }

        internal static string GetKeyName(this string vErrorCode)
        {
            // Builds the Oracle-style key, e.g. "20001" gives "ORA-20001:", the same prefix that
            // DALException.FormatError removes.
            return string.Format("ORA-{0}:", vErrorCode);
        }

        /// <summary>
        /// The data string in the form the margin engine reads: each "'" written as '|', which
        /// MarginCalculator.GetMarginCalc turns back into "'".
        /// </summary>
        internal static string TN(string vDataString)
        {
            return Convert.ToString(vDataString).Replace("'", "|");
        }

        /// <summary>
        /// Adds the caller's session information (the server machine's name) as the in-parameter
        /// the procedure names.
        /// </summary>
        internal static void AddSessionInfoInParameter(this Database DbDatabase, DbCommand DBCommandWrapper, string ParameterName)
        {
            DbDatabase.AddInParameter(DBCommandWrapper, ParameterName, System.Data.DbType.AnsiString, Environment.MachineName);
        }

        public delegate void BorrowReader(DbDataReader reader);
    }
}
