/*
 * Reads a firm's contract header text and logo from the firm views and writes a refresh audit
 * record, acting for the user passed to the constructor. Company details are read through the
 * Velmera library connection; its error text is checked with ErrorHelper.HasError, and
 * DBConnection.Kill releases it in each finally block. The logo and audit calls run
 * bound-parameter commands through a Database from DBConnection.GetDatabase.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using Model;
namespace DAL
{
    public class dalCommon
    {
        string MsgString;
        /// <summary>
        /// Static, so one value is shared by every instance in the process.
        /// </summary>
        static Database _currentDatabase;
        Velmera.ldclasslibrary vCommLib = null;
        Database _DataBaseObj = null;
        modUser _vCurrUser = null;
        public dalCommon(modUser currUser)
        {
            vCommLib = new Velmera.ldclasslibrary();
            _vCurrUser = currUser;
            // Prepares the library connection that GetContractInformation queries through.
            string strmessage = DBConnection.Initconnection(currUser, vCommLib, true, "");
        }

        public static Database currentDatabase
        {
            get { return _currentDatabase; }
            set { _currentDatabase = value; }
        }
        public string GetContractInformation(string lcFirmNumber, string lcFinancialYear)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                string strQuery = string.Empty;
                string ContractInformation = string.Empty;
                // Restricts the result to the requested firm; the firm number is bound as
                // P_FIRM_NUMBER when the query runs.
                string Filter=" F.FIRM_NUMBER=TO_NUMBER(:P_FIRM_NUMBER)";
                // Builds one text column in three '|'-separated parts: domain and firm name, then
                // address, phone and email, then PAN. Oracle treats an empty string as null, so
                // each DECODE adds nothing for a missing part and "-" plus the value otherwise,
                // e.g. ADDR4 "Main St", ADDR5 empty and ADDR6 "City" give "-Main St-City".
                sb.Append(" select TO_CHAR(F.DOMAIN_NAME)||'-'||TO_CHAR(F.FIRM_NAME)||'|'||TO_CHAR(DECODE(F.FIRM_ADDR4,'','','-'||F.FIRM_ADDR4)||DECODE(F.FIRM_ADDR5,'','','-'||F.FIRM_ADDR5)||DECODE(F.FIRM_ADDR6,'','','-'||F.FIRM_ADDR6))||'-'||to_char(decode(f.FIRM_PHONE,'','',', '||F.FIRM_PHONE))||to_char(decode(f.FIRM_EMAIL,'','',', '||F.FIRM_EMAIL))||'|'||TO_CHAR(F.C_PAN_NUMBER) AS COMPANY_DETAILS");
                sb.Append(" FROM FIRM_VIEW F,SECURITY_VIEW S ");
                sb.Append(" WHERE ");
                sb.Append(" F.DOMAIN_ID = S.DOMAIN_ID ");
                sb.Append(" AND F.FIRM_NUMBER = S.FIRM_NUMBER ");
                // Quotes in the year are doubled so that they stay inside the literal. A null year
                // is sent as an empty literal, which Oracle treats as null, so no row then
                // matches.
                sb.Append(string.Format(" AND YEAR_ID = '{0}' ", (lcFinancialYear ?? string.Empty).Replace("'", "''")));
                sb.Append(" AND " + Filter + " ");
                sb.Append(" ORDER BY TO_NUMBER(F.FIRM_NUMBER) ");
                strQuery = sb.ToString();

                // The firm number travels as the bound P_FIRM_NUMBER value, not inside the SQL
                // text.
                DataTable vDataTable = vCommLib.Ld_Datatable(strQuery, new Oracle.ManagedDataAccess.Client.OracleParameter("P_FIRM_NUMBER", lcFirmNumber));
                MsgString = vCommLib.gcErrormessage;
                // HasError ignores an empty message or one starting with "0;". Any other message
                // makes it raise a CustomException carrying the text after the first three
                // characters.
                if (ErrorHelper.HasError(MsgString)) throw new Exception(MsgString);

                if (vDataTable != null && vDataTable.Rows.Count > 0)
                    ContractInformation = vDataTable.Rows[0][0].ToString();
                else ContractInformation = "-";
                return ContractInformation;
               
            }
            finally
            {
                // Runs whether the query succeeded or threw, releasing the library connection.
                DBConnection.Kill(vCommLib);
            }
        }
        public System.Data.DataTable GetContractLogo(string lcFirmNumber, string lcFinancialYear, out string loCompanyDetails)
        {
            try
            {
                // This call comes first, and its finally block has already killed vCommLib, so the
                // connection is initialized again before gcErrormessage is read.
                loCompanyDetails = GetContractInformation(lcFirmNumber, lcFinancialYear);
                string strQuery = "SELECT FIRM_LOGO FROM FIRM_VIEW WHERE FIRM_NUMBER=TO_NUMBER(:P_FIRM_NUMBER)";
                string strmessage = DBConnection.Initconnection(_vCurrUser, vCommLib, true, "");
                _DataBaseObj = DBConnection.GetDatabase(_vCurrUser);
                DbCommand DBCommandWrapper = _DataBaseObj.GetSqlStringCommand(strQuery);
                _DataBaseObj.AddInParameter(DBCommandWrapper, "P_FIRM_NUMBER", DbType.String, lcFirmNumber);
                DataSet vDataSet = _DataBaseObj.ExecuteDataSet(DBCommandWrapper);
                // An empty DataSet gives null here, so callers get null both for that case and for
                // a firm with no logo row.
                DataTable vDataTable = (vDataSet != null && vDataSet.Tables.Count > 0) ? vDataSet.Tables[0] : null;
                MsgString = vCommLib.gcErrormessage;
                if (ErrorHelper.HasError(MsgString)) throw new Exception(MsgString);

                if (vDataTable != null && vDataTable.Rows.Count > 0)
                    return vDataTable;
                else return null;


            }
            finally
            {
                DBConnection.Kill(vCommLib);
            }
        }
        public void InsertRefreshAudit(string LevelName, string MenuName)
        {
            _DataBaseObj = DBConnection.GetDatabase(_vCurrUser);
            StringBuilder strQury = new StringBuilder();

            DbCommand DBCommandWrapper;


            try
            {
                strQury.AppendLine(string.Format("Begin"));
                // Calls INSERT_AUDIT from an anonymous PL/SQL block with named arguments bound as
                // parameters.
                strQury.AppendLine("INSERT_AUDIT(P_DOMAIN_ID=>:P_DOMAIN_ID,P_LOGIN_NAME=>:P_LOGIN_NAME,P_LEVEL1=>:P_LEVEL1,P_DESCRIPTION=>:P_DESCRIPTION,P_DETAIL=>:P_DETAIL); End;");

                DBCommandWrapper = _DataBaseObj.GetSqlStringCommand(Convert.ToString(strQury));
                _DataBaseObj.AddInParameter(DBCommandWrapper, "P_DOMAIN_ID", DbType.String, Convert.ToString(_vCurrUser.FirmNumber));
                _DataBaseObj.AddInParameter(DBCommandWrapper, "P_LOGIN_NAME", DbType.String, _vCurrUser.UserName);
                // Keeps at most the first 9 characters, e.g. "Dashboards" (10 characters) becomes
                // "Dashboard".
                _DataBaseObj.AddInParameter(DBCommandWrapper, "P_LEVEL1", DbType.String, LevelName.Length <= 9 ? LevelName : LevelName.Substring(0, 9));
                _DataBaseObj.AddInParameter(DBCommandWrapper, "P_DESCRIPTION", DbType.String, string.Format("Refresh Option is Clicked from {0}-{1} menu screen", LevelName, MenuName));
                _DataBaseObj.AddInParameter(DBCommandWrapper, "P_DETAIL", DbType.String, _vCurrUser.LocalMacIp + "\t");
                _DataBaseObj.ExecuteNonQuery(DBCommandWrapper);

            }
            catch (Exception)
            {
               
            }
            finally
            {
                DBConnection.Kill(vCommLib);
            }

        }
    }
}
