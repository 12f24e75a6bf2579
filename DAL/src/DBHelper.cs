/*
 * Static helpers that build Oracle Database objects from a data source and login, add ref-cursor
 * output parameters and read typed output values. They also assemble SQL text for branch filters
 * and branch-keyed selects. GetDataSet and NonExecuteQuery create a new Database from the user's
 * credentials on each call and run plain SQL text against it.
 */
using System;

using System.Data;
using System.Data.Common;


using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Model;

using System.Text;

namespace DAL
{
    public class DBHelper
    {
        public DBHelper()
        {
        }

        #region DATABASE

        public static Database GetDatabase(modUser vUserSC)
        {
            string strConnectionString = string.Empty;
            try
            {
                // The user's DataString is the Oracle data source, and UserName and Password are
                // the login; each call returns a fresh GenericDatabase over the Oracle managed
                // provider.
                strConnectionString = string.Format("Data Source={0};User Id={1};Password={2}", vUserSC.DataString, vUserSC.UserName, vUserSC.Password);
                return new GenericDatabase(strConnectionString, GetDbProvider());
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Uses the same connection format as GetDatabase, but takes the data source and login as
        /// arguments rather than from a user object.
        /// </summary>
        public static Database GetRakshakDatabase(string UserName, string Password, string DataSource)
        {
            string strConnectionString = string.Empty;
            try
            {
                strConnectionString = string.Format("Data Source={0};User Id={1};Password={2}", DataSource, UserName, Password);
                return new GenericDatabase(strConnectionString, GetDbProvider());
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Returns the connection string GetDatabase would use, without creating a Database.
        /// </summary>
        public static string GetMyconn(modUser vUserSC)
        {
            string strConnectionString = string.Empty;
            try
            {
                strConnectionString = string.Format("Data Source={0};User Id={1};Password={2}", vUserSC.DataString, vUserSC.UserName, vUserSC.Password);
                return strConnectionString;
            }
            catch (Exception exc)
            {

                throw exc;
            }
        }

        public static void Kill(DbCommand mDbCommand, Database database)
        {

            if (mDbCommand != null)
                mDbCommand.Dispose();

            if (database != null)
                database = null;

        }
        /// <summary>
        /// Every Database built here uses the Oracle managed client factory, so the commands it
        /// creates are OracleCommand instances, which is what the casts in AddCursor require.
        /// </summary>
        public static System.Data.Common.DbProviderFactory GetDbProvider()
        {
            return OracleClientFactory.Instance;
        }

        #endregion

        #region AddCursor
        /// <summary>
        /// Adds the ref-cursor output under DALHelper's default cursor name.
        /// </summary>
        public static void AddCursor(ref DbCommand DbCommand)
        {
            AddCursor(ref DbCommand, DALHelper.strOutputCursor);
        }

        public static void AddCursor(ref DbCommand DbCommand, string CursorName)
        {
            OracleParameter parameter = ((OracleCommand)DbCommand).Parameters.Add(CursorName, OracleDbType.RefCursor, System.Data.ParameterDirection.Output);
        }


        #endregion
		
		public static T GetValue<T>(Database currentdatabase, DbCommand DbCommand, string ParameterName)
        {
            object val = currentdatabase.GetParameterValue(DbCommand, ParameterName);
            // DBNull, null, or a value whose text is empty gives default(T), e.g. 0 for int and
            // null for string. Anything else goes through Convert.ChangeType, which throws when
            // the value cannot become T.
            if (val == DBNull.Value || val == null || string.Concat(val) == string.Empty)
            {
                return default(T);
            }
            else
            {
                return (T)Convert.ChangeType(val, typeof(T));
            }
        }

        #region Branch Filter
        public static string getBranchList(Velmera.ldclasslibrary LDClassLib, string TableString)
        {
            // With no sub-branch list the filter matches the single branch code; otherwise it
            // matches every listed code, e.g. table "T" with codes 01 and 02 gives "
            // (T.BRANCH_CODE IN ('01','02'))".
            if (LDClassLib.gaSubbranchho == null)
                return string.Format(" ({0}.BRANCH_CODE='{1}')", TableString, LDClassLib.gcBranchcode);
            else
                return string.Format(" ({0}.BRANCH_CODE IN ('{1}'))", TableString, string.Join("','", LDClassLib.gaSubbranchho));
        }

        #endregion

        public static string QueryCreator(params string[] vQuery)
        {
            StringBuilder SQLQuery = new StringBuilder();
            SQLQuery.Append(string.Format(@" SELECT "));
            for (int i = 0; i < vQuery.Length; i++)
            {
                // Each argument adds one column, and the doubled brace is a format escape for a
                // single "}". The first name gets DMCNTRL1.BRANCH_CODE|| '}'||1 aliased as that
                // name, the second uses DMCNTRL2 and 2, and so on.
                SQLQuery.AppendFormat(@" DMCNTRL{0}.BRANCH_CODE|| '}}'||{0} ", (i + 1));
                SQLQuery.AppendFormat(@" AS {0} ,", vQuery[i]);
            }
            SQLQuery.Append(string.Format(@" FROM DMCNTRL;"));
            return SQLQuery.ToString();
        }

        public static Database GetDatabaseLDCCM(modUser vUserSC)
        {
            string strConnectionString = string.Empty;
            try
            {
                strConnectionString = "Data Source=LDCCM;User Id=LDCCM;Password=YOUR_PASSWORD";
                return new GenericDatabase(strConnectionString, GetDbProvider());
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Opens a Database from the user's credentials and returns every result set of the query
        /// text as one DataSet.
        /// </summary>
        public static DataSet GetDataSet(modUser vUserSC, StringBuilder Query)
        {
            Database DBDatabase = GetDatabase(vUserSC);     
            DbCommand DBCommandWrapper = DBDatabase.GetSqlStringCommand(Convert.ToString(Query));
            return DBDatabase.ExecuteDataSet(DBCommandWrapper);
        }

        /// <summary>
        /// Runs the text once without reading rows; the affected-row count is not passed back to
        /// the caller.
        /// </summary>
        public static void NonExecuteQuery(modUser vUserSC, StringBuilder Query)
        {
            Database DBDatabase = GetDatabase(vUserSC);
            DbCommand DBCommandWrapper = DBDatabase.GetSqlStringCommand(Convert.ToString(Query));
            int iROw= DBDatabase.ExecuteNonQuery(DBCommandWrapper);
        }
    }
}
