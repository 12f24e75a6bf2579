/*
 * Reads company and stock data for the current user through a ledger library object that the
 * constructor creates and connects. getCompanies builds one SQL string that joins print-address,
 * bank, registration, firm, employee, tax and state-type tables, runs it through the Enterprise
 * Library database, and disposes the ledger connection and command afterward.
 * getStockAcrossBenefit passes its many filters to an external stock-across-categories routine,
 * records option history, and raises an exception if the ledger object carries an error message.
 * Both methods use the gcledgerCommon field set up in the constructor.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using dalvezo;
using Velmera;
using Model;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL
{
   /// <summary>
   /// Each instance is bound to one user, and the constructor is the only place gcledgerCommon is
   /// created and connected, so both query methods depend on it.
   /// </summary>
   public class dalBeneficiaryPOAStocks
    {
        /// <summary>
        /// Backing store for _CurrentUser; the queries read the firm number, user name and
        /// financial year from it.
        /// </summary>
        private modUser CurrUserobj;
        #region Local variable
        /// <summary>
        /// Ledger library object shared by both methods: the constructor connects it, getCompanies
        /// disposes its gcConn, and getStockAcrossBenefit passes it into the stock routine and
        /// reads gcErrormessage back from it.
        /// </summary>
        private Velmera.ldclasslibrary gcledgerCommon = null;
        #endregion
        /// <summary>
        /// Reassigned from DBHelper.GetDatabase on every getCompanies call, so it follows
        /// _CurrentUser.
        /// </summary>
        private Database moDatabase;

        public dalBeneficiaryPOAStocks(modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
            gcledgerCommon = new Velmera.ldclasslibrary();
            // Connects gcledgerCommon for this user so the ledger calls in getStockAcrossBenefit
            // can run against it.
            string lcConnection = DBConnection.Initconnection(_CurrentUser, gcledgerCommon, true, "");
        }

        private modUser _CurrentUser
        {
            get { return CurrUserobj; }
            set { CurrUserobj = value; }
        }

        /// <summary>
        /// Returns the first table of the result, or null when the data set has no tables at all; a
        /// query that matches no rows still yields an empty table rather than null.
        /// </summary>
        public DataTable getCompanies()
        {
            DataSet oDataSet = new DataSet();
            DbCommand moCommand = null;
            StringBuilder lcsql = new StringBuilder();
            string lcResult = string.Empty;
            moDatabase = DBHelper.GetDatabase(_CurrentUser);
            try
            {
                string lcSql = string.Empty;
                // These three firm numbers get a query that uses AS aliases and has no FINYEAR
                // condition; every other firm is also limited to the user's financial year, so
                // only these three see rows from all years.
                if (_CurrentUser.FirmNumber == "14215102" ||
                    _CurrentUser.FirmNumber == "14295103" ||
                    _CurrentUser.FirmNumber == "12050100")
                {
                    lcSql = "SELECT DISTINCT PRINTADDR.PRINTADDRKEY,  ";
                    lcSql += "CASE WHEN PRINTADDR.PRINTNAME IS NULL THEN PRINTADDR.ORGNAME   ";
                    lcSql += "ELSE PRINTADDR.PRINTNAME END AS COMP,PRINTADDR.ADDR1 AS PATTLOC, PRINTADDR.ADDR2 AS PATTPHONE,  PRINTADDR.ADDR3 AS PATTEMAIL, PRINTADDR.COMPCITY AS COMPCITY,  ";
                    lcSql += " PRINTADDR.COMPZIP AS COMPZIP, PRINTADDR.ADDR4 AS PATTFAX  , BANKMASTER.BANKACCNO AS BANKACCNO, BANKMASTER.BANKNAME AS BANKNAME,  BANKMASTER.BRANCHNAME AS BRANCHNAME,  ";
                    lcSql += "BANKMASTER.BRANCHCODE BRANCHCODE , BANKMASTER.IFSCCODE            IFSCCODE ,REGISTRATIONINFO.REGNSDLID AS REGNSDLID ,REGISTRATIONINFO.REGSERVICETAX AS REGSERVICETAX ,   ";
                    lcSql += "APPLTAX.STATETYPECODE    STATETYPECODE ,STATETYPE.STATETYPE STATETYPENAME ,PRINTADDR.COMPCOUNTRY COMPCOUNTRY ,REGISTRATIONINFO.REGTELNO REGTELNO ,REGISTRATIONINFO.REGEMAIL REGEMAIL   ";
                    lcSql += "FROM  APPLTAX ,BANKMASTER ,REGISTRATIONINFO ,FIRMWISE , PRINTADDR ,EMPLOYEE,STATETYPE WHERE (APPLTAX.APPLREFCOPKEY = PRINTADDR.PRINTADDRKEY)       ";
                    lcSql += "AND (BANKMASTER.BANKCOPKEY = FIRMWISE.FWBANKCOPKEY)   AND (FIRMWISE.FWREGINFOCOPKEY = REGISTRATIONINFO.REGCOPKEY)   AND (EMPLOYEE.ECODE=REGISTRATIONINFO.REGEMPCODE) AND (EMPLOYEE.ESTATUSCOPKEY=FIRMWISE.FWSTATUSCOPKEY)  ";
                    // Only open firms (FIRMCLOSED = 0) with a default bank account of type CURRENT
                    // are listed; DISTINCT collapses identical rows from the seven-table join.
                    lcSql += "AND BANKMASTER.FWCOPKEY=FIRMWISE.FWCOPKEY AND UPPER(BANKMASTER.BANKACCTYPE) = 'CURRENT' AND DEFAULTBANK = 'Y'   AND  (FIRMWISE.FIRMCLOSED = 0)  AND APPLTAX.STATETYPECODE = STATETYPE.STATETYPECODE ";
                    // Doubling single quotes keeps the literal well formed: a user name ab'c
                    // becomes 'ab''c' in the SQL text.
                    lcSql += "AND APPLTAX.LASTMODBY ='" + _CurrentUser.UserName.Replace("'", "''") + "' ";

                }
                else
                {
                    lcSql = "SELECT DISTINCT PRINTADDR.PRINTADDRKEY,  ";
                    lcSql += "CASE WHEN PRINTADDR.PRINTNAME IS NULL THEN PRINTADDR.ORGNAME   ";
                    lcSql += "ELSE PRINTADDR.PRINTNAME END COMP , PRINTADDR.ADDR1 PATTLOC,PRINTADDR.ADDR2 PATTPHONE,PRINTADDR.ADDR3 PATTEMAIL,PRINTADDR.COMPCITY COMPCITY, ";
                    lcSql += "PRINTADDR.COMPZIP COMPZIP ,PRINTADDR.ADDR4 PATTFAX ,BANKMASTER.BANKACCNO BANKACCNO ,BANKMASTER.BANKNAME BANKNAME,BANKMASTER.BRANCHNAME BRANCHNAME, ";
                    lcSql += "BANKMASTER.BRANCHCODE BRANCHCODE ,BANKMASTER.IFSCCODE IFSCCODE ,REGISTRATIONINFO.REGNSDLID REGNSDLID ,REGISTRATIONINFO.REGSERVICETAX REGSERVICETAX , ";
                    lcSql += "APPLTAX.STATETYPECODE STATETYPECODE ,STATETYPE.STATETYPE STATETYPENAME ,PRINTADDR.COMPCOUNTRY COMPCOUNTRY ,REGISTRATIONINFO.REGTELNO REGTELNO ,REGISTRATIONINFO.REGEMAIL REGEMAIL  ";
                    lcSql += "FROM APPLTAX ,BANKMASTER ,REGISTRATIONINFO ,FIRMWISE ,PRINTADDR ,EMPLOYEE ,STATETYPE WHERE (APPLTAX.APPLREFCOPKEY = PRINTADDR.PRINTADDRKEY) ";
                    lcSql += "AND (BANKMASTER.BANKCOPKEY = FIRMWISE.FWBANKCOPKEY) AND (FIRMWISE.FWREGINFOCOPKEY = REGISTRATIONINFO.REGCOPKEY) AND (EMPLOYEE.ECODE=REGISTRATIONINFO.REGEMPCODE) AND (EMPLOYEE.ESTATUSCOPKEY=FIRMWISE.FWSTATUSCOPKEY) ";
                    lcSql += "AND BANKMASTER.FWCOPKEY=FIRMWISE.FWCOPKEY AND UPPER(BANKMASTER.BANKACCTYPE) = 'CURRENT' AND DEFAULTBANK = 'Y'  AND (FIRMWISE.FIRMCLOSED = 0) AND APPLTAX.STATETYPECODE = STATETYPE.STATETYPECODE ";
                    lcSql += "AND APPLTAX.LASTMODBY ='" + _CurrentUser.UserName.Replace("'", "''") + "' AND APPLTAX.FINYEAR = '" + _CurrentUser.FinancialYear.Replace("'", "''") + "'";
                }

                lcsql.Append(lcSql);

                moCommand = moDatabase.GetSqlStringCommand(lcsql.ToString());
                DBHelper.AddCursor(ref moCommand, Constants.TABLENAME);

                oDataSet = moDatabase.ExecuteDataSet(moCommand);
            }
            finally
            {
                // Runs even if the query throws; the ledger connection is disposed only when it is
                // open, and the command only if it was created.
                if (gcledgerCommon.gcConn.State == ConnectionState.Open)
                    gcledgerCommon.gcConn.Dispose();

                if (moCommand != null)
                    moCommand.Dispose();
            }
            return (oDataSet.Tables.Count > 0 ? oDataSet.Tables[0] : null);
        }

        /// <summary>
        /// Passes every argument unchanged to stkacross.getStockacrosscategories. It adds
        /// gcledgerCommon, new LdAddon and Ldmasters library objects, and two fixed values for the
        /// bypass flag and PAN number.
        /// </summary>
        public DataTable getStockAcrossBenefit(string tcExchangecode, string tcBendpcode, string tcBendpid, DateTime tdStartdate,
            DateTime tdEnddate, DateTime tdPoadate, DateTime tdMarketdate, string tcStartcode, string tcEndcode, string tcBackend, int tnAngleselection,
           int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, int tnEntireexchange, int tnEntiredp, int tnEntiredate, int tnEntireclients, 
           int tnLasclients, int tnLastvaluation, int tnIlliquidpickup, DateTime tdIlliquiddate, string tcPerPoastring, int tnEntirescrips, string tcStartscripcode, 
           string tcEndscripcode, int tnSebimtfclients)
        {
            DataTable loReturn = new DataTable();
            int llBypasssingleclient = 1;
            string llPanno = "";
            try
            {
                Stockacrosscategories.stkacross stkcaregories = new Stockacrosscategories.stkacross();

                loReturn = stkcaregories.getStockacrosscategories(tcExchangecode, tcBendpcode, tcBendpid, tdStartdate, tdEnddate,
                	tdPoadate, tdMarketdate, tcStartcode, tcEndcode, tcBackend, tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring,
                    tcSubstring, tnEntireexchange, tnEntiredp, tnEntiredate, tnEntireclients, tnLasclients, tnLastvaluation, tnIlliquidpickup,
                    tdIlliquiddate, tcPerPoastring, gcledgerCommon, new LdAddon.ldclasslibrary(), new Ldmasters.ldclasslibrary(), tnEntirescrips, tcStartscripcode, tcEndscripcode, 
                    llBypasssingleclient, llPanno, tnSebimtfclients);

                // The stock routine reports failure through gcErrormessage rather than by
                // throwing, so the message is read right after the call.
                string lcInfofile = gcledgerCommon.gcErrormessage;

                string lcOptionHist = "Get Stocks across benefit";
                int lnRegis = 5555;
                // Option history is written before the error check, so the use is recorded even
                // when the method then throws.
                new dalLDClassLibrary(_CurrentUser).OptionHistory(Constants.USER_UPDATE, lcOptionHist, lnRegis);

                // Error Handling
                if (ErrorHelper.HasError(lcInfofile))
                    throw new Exception(lcInfofile);
            }
            finally
            {

            }
            // Reached only when ErrorHelper.HasError found no error in the message.
            return loReturn;
        }
    }
}
