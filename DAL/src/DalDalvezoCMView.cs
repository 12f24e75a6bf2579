/*
 * Reads client-master data for the logged-in user's firm from Oracle and returns it as DataTables.
 * All methods of an instance share one ldclasslibrary object, con, which the constructor sets up.
 * getClientsCount, getClientCode and getProductActivationDetails build their SQL here and run it
 * on that object. Most other methods re-run DBConnection.Initconnection and pass con to the
 * dalvezo.DalDalvezoCMView class of the same name, which runs the query. They then record an
 * OptionHistory entry under "CM" and call DBConnection.Kill(con) in a finally block. Errors travel
 * as text in con.gcErrormessage, which is tested with ErrorHelper.HasError and raised as a
 * CustomException.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;

using Model;
using Oracle.ManagedDataAccess.Client;

using Velmera;

using FenraTo;

using dalvezo;
using System.Text.RegularExpressions;

namespace DAL
{
    /// <summary>
    /// Each public method opens and releases the shared connection in its own way, so a method that
    /// relies on con already being open must not assume a previous call left it that way.
    /// </summary>
    public class DalDalvezoCMView
    {
        /// <summary>
        /// Last error text copied from con.gcErrormessage after a delegated call, so that it can be
        /// tested with ErrorHelper.HasError.
        /// </summary>
        string err;
        #region Variables
        Database db;
        /// <summary>
        /// Shared by every method of the instance; it holds the live connection (gcConn), the firm
        /// number, the operator filter and the last error message.
        /// </summary>
        ldclasslibrary con = null;
        /// <summary>
        /// The user given to the constructor; it is reused for every re-initialisation, for
        /// OptionHistory and for error logging.
        /// </summary>
        modUser CurrUser = null;
        #endregion

        #region DalDalvezoCMView
        /// <summary>
        /// Resolves the Enterprise Library Database for the user and creates the shared connection
        /// object before any query can run.
        /// </summary>
        public DalDalvezoCMView(modUser currUser)
        {
            this.CurrUser = currUser;
            this.db = DBHelper.GetDatabase(this.CurrUser);
            con = new ldclasslibrary();
            // Initconnection fills con (firm number, connection and so on) for currUser; the text
            // it returns is kept only in this local.
            string errmsg = DBConnection.Initconnection(currUser, con, true);
        }
        #endregion

        /// <summary>
        /// Counts the clients whose Active flag is 'Y' or 'E' within the current firm, after
        /// applying the operator filter. The count comes back as column COUNT_CLIENTS in a one-row
        /// table.
        /// </summary>
        public DataTable getClientsCount()
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendFormat(@"select COUNT(CRN) COUNT_CLIENTS from clmast");
            sbQuery.AppendFormat(@" where Active in ('Y','E')");
            // The firm number is placed in the text of the subquery, while the outer filter binds
            // the same value through :FIRMNUMBER.
            sbQuery.AppendFormat(@" AND CRN in (select ACLCODE from CLMAST where Firmnumber='{0}')", con.gcFirmnumber);
            sbQuery.Append(@" and firmnumber=:FIRMNUMBER ");
            // Appends whatever SQL fragment Loginoperatorfilter builds from the CM_BRANCH_EMP and
            // CM_EMP columns, narrowing the count to rows the operator may see.
            sbQuery.AppendFormat(@" {0}", con.Loginoperatorfilter("CM_BRANCH_EMP", "CM_EMP", 1, true));
            DataTable dt = con.Ld_Datatable(sbQuery.ToString(), new OracleParameter("FIRMNUMBER", con.gcFirmnumber));
            // A null table means the query failed, so the error text left in con is reported
            // through DALException.SendMessage.
            if (dt == null) DALException.SendMessage(con.gcErrormessage);
            return dt;
        }
        /// <summary>
        /// Returns the single ACLCODE at position CurrentRecord, which lets a caller step through
        /// clients one at a time. It uses the connection already open in con and does not open one
        /// itself.
        /// </summary>
        public DataTable getClientCode(int CurrentRecord)
        {

            // Stops with null unless gcConn is open on entry; the message is written into
            // con.gcErrormessage for the caller to read.
            if (con.gcConn.State != ConnectionState.Open)
            {
                con.gcErrormessage = "Oracle Connection is already opened";
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused: the connection is closed and null is
            // returned before any query runs.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                con.gcErrormessage = "Data Access Error Please communicate FenneVik Software Support";
                if (con.gcConn.State == ConnectionState.Open) con.gcConn.Close();
                return null;
            }

            string query = String.Empty;
            StringBuilder sb = new StringBuilder();
            DataSet dsmain = new DataSet();
            DataTable dtdetails = new DataTable();
            try
            {

                sb.Append("select * from ");
                sb.Append("(");
                // ROW_NUMBER ordered by ACLCODE numbers the matching codes from 1. For example,
                // with codes A10, A20 and A30, CurrentRecord 2 selects A20, while 0 or 4 select
                // nothing and give an empty table.
                sb.Append("select row_number() over (ORDER BY ACLCODE)Row, ACLCODE from DPAppMast");
                sb.Append(" where ACLCODE in (select CRN from clmast where active in('Y','E')");
                sb.AppendFormat("  and firmnumber=:FIRMNUMBER ");
                sb.AppendFormat(" and CliInternalCode IS NOT NULL ");
                // The operator filter sits inside the CLMAST subquery, so it limits which CRNs are
                // eligible before the rows are numbered.
                sb.AppendFormat(" {0}", con.Loginoperatorfilter("CM_BRANCH_EMP", "CM_EMP", 1, true));

                sb.AppendFormat("  ) and Firm_Number='{0}')DP", con.gcFirmnumber);
                sb.AppendFormat("  where DP.Row={0}", CurrentRecord);

                con.moDataadapter = new OracleDataAdapter(sb.ToString(), con.gcConn);
                // Binds the :FIRMNUMBER placeholder used in the subquery; the DPAppMast firm check
                // on the line above puts the value in the text instead.
                con.moDataadapter.SelectCommand.Parameters.Add("FIRMNUMBER", con.gcFirmnumber);
                int count = con.moDataadapter.Fill(dtdetails);

                // On success gcErrormessage is overwritten with a row-count note, so whatever text
                // it held before is lost.
                con.gcErrormessage = " Total rows fetched : " + dtdetails.Rows.Count.ToString();
                return dtdetails;

            }
            catch (Exception ex)
            {
                int ln = 0;
                if (Regex.IsMatch(ex.StackTrace, @"(line\s+)(\d+)"))
                {
                    if (Regex.Match(ex.StackTrace, @"(line\s+)(\d+)").Index > 0)
                    {
                        ln = Convert.ToInt32(Regex.Match(ex.StackTrace, @"(line\s+)(\d+)").Groups[2].Value);
                    }


                }
                // The method name comes from reflection, but the file label in the message is
                // fixed text.
                con.gcErrormessage = "Error Message:" + ex.Message + Environment.NewLine + "Occured in:FileName:DALL_Common,MethodName:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " line " + ln;
                if (con.gcConn.State == ConnectionState.Open)
                {
                    con.gcConn.Close();
                }

                // Logs the stack trace together with the SQL text built so far, so the failing
                // statement can be seen; the caller receives null.
                con.WriteToErrorLog("Error Message:", ex.StackTrace, con.gcErrormessage, con.gcFirmnumber, con.gcUserid + con.gcLoginipaddress, sb.ToString());

                return null;
            }


        }
        /// <summary>
        /// Fetches the client list through the dalvezo layer, passing mainstring along. If an error
        /// is reported, it logs it and sends it on; the connection is killed whatever the outcome.
        /// </summary>
        public DataTable getClientView(string mainstring = "")
        {

            // Starts as an empty table rather than null, so if control leaves the catch block the
            // caller gets an empty table instead of null.
            DataTable mydataTable = new DataTable();
            try
            {
                DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                // The dalvezo layer reports failure through con.gcErrormessage rather than by
                // throwing, which is why that field is read straight after the call.
                mydataTable = bll.getClientView(con, mainstring);
                err = con.gcErrormessage;
                if (ErrorHelper.HasError(err))
                {
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
                }

                string Module = "Client Details";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                // The "Client Details" history entry is written only after the error check has
                // passed, unlike the detail methods below.
                ccn.OptionHistory("CM", Module, functionType);
            }
            catch (Exception ex)
            {
                // Writes the exception to the error log under the user's name before passing it to
                // DALException.
                bool flag = LDException.WriteErrorLog(ex, CurrUser.UserName);
                DALException.SendException(ex, "");
            }
            finally
            {
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Counts the active, non-PMS clients of the user's firm whose ACLCODE equals ClientCode.
        /// The result is a single TOTALCOUNT row; the inner columns are built but only the number
        /// of rows matters.
        /// </summary>
        public DataTable getIndividualClient(string ClientCode)
        {
            DataTable mydataTable = null;
            try
            {
                string gcErrormessage = string.Empty;

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(@"SELECT COUNT(*) TOTALCOUNT FROM (SELECT CRN,
(C.FIRSTNAME || ' ' || C.MIDDLENAME || ' ' || C.LASTNAME) PARTY_NAME,
            A.FIRMDESCRIPTION FIRMDESCRIPTION,");

                // PAN falls back to CLIUNIQUEID only for active 'Y' clients with no PANNO; for
                // status 'E' no branch matches, so PAN is null.
                sb.AppendLine(@" (C.STATUSDESCRIPTION || '-' || TO_CHAR (C.CREATEDAT, 'DD-Mon-YY')) CREATEDAT,
                (CASE
                   WHEN ACTIVE = 'Y' THEN NVL (C.PANNO, C.CLIUNIQUEID)
                   WHEN ACTIVE = 'N' THEN C.PANNO
                   WHEN ACTIVE = 'D' THEN C.PANNO
                   WHEN ACTIVE = 'D' THEN C.PANNO
                   WHEN ACTIVE = 'A' THEN C.PANNO
                 END)
                   PAN,");

                // Maps infowaredetails status to a label. 'A' gives Approved; 'I' gives Approved
                // if edited since creation and Rejected if not; 'P' or 'R' give Pending. Any other
                // status, or no joined row, gives Approved.
                sb.AppendLine(@"(CASE
                  WHEN (ID.STATUS = 'A' OR (ID.STATUS = 'I' AND ID.LASTUPDATED <> ID.CREATEDON)) THEN 'Approved'
                  WHEN (ID.STATUS = 'P' OR (ID.STATUS = 'R')) THEN 'Pending'
                  WHEN(ID.STATUS = 'I' AND ID.LASTUPDATED = ID.CREATEDON) THEN 'Rejected'
                  ELSE 'Approved'
                END) Authorize");

                sb.AppendLine(@" FROM CLMAST C
     INNER JOIN COMPANYAUTHORIZEDBY A ON (C.COMPANYAUTHORIZEDBY = A.OLDFIRMNUMBER)
     LEFT OUTER JOIN infowaredetails ID ON(id.CLIENTCODE = c.crn) ");


                // Single quotes in ClientCode are doubled and a null code becomes an empty string
                // before it goes into the SQL text.
                sb.AppendLine(string.Format(" WHERE NVL (C.ISPMS, 'N') = 'N' AND (Active = 'Y') AND ACLCODE = '{0}'", (ClientCode ?? string.Empty).Replace("'", "''")));
                // Keeps to the user's firm and leaves out one fixed CRN.
                sb.AppendLine(string.Format(" AND C.Firmnumber='{0}' AND CRN <> '000027300000000000'", CurrUser.FirmNumber));
                // Sorts by ACLCODE status first and then by the fourth column; the ordering does
                // not change the outer COUNT(*).
                sb.AppendLine("  ORDER BY DECODE (C.ACTIVE, 'Y', 1, 'N', 2, 'E', 3, 4), 4");


                sb.AppendLine("  )");
                bool log = FenraTo.LDException.WriteErrorLog("After Exception: " + DateTime.Now.ToString());
                // Runs on a new dalLDClassLibrary for the user, not on the shared con; Kill in the
                // finally block is still applied to con.
                mydataTable = new dalLDClassLibrary(CurrUser).LD_DataTable(sb.ToString());
                FenraTo.LDException.WriteErrorLog("Before Exception: " + DateTime.Now.ToString());

                // The error check reads the shared con's message, not anything returned by the
                // query call above.
                gcErrormessage = con.gcErrormessage;
                if (ErrorHelper.HasError(gcErrormessage))
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), gcErrormessage);
                string Module = "Individual Client";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);

               
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                DBConnection.Kill(con);

            }
            return mydataTable;
        }
        /// <summary>
        /// Returns the detail rows for client.clientCode from the dalvezo layer after
        /// re-initialising the shared connection.
        /// </summary>
        public DataTable getClientDetailView(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {
                string errmsg = DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getClientDetailView(client.clientCode, con);
                err = con.gcErrormessage;
                string Module = "Client Details";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                // History is written before the error check, so the "Client Details" entry is
                // recorded even when the query reported an error.
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                {
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Same flow as getClientDetailView but for bank details. Before Kill, the open connection
        /// is also disposed.
        /// </summary>
        public DataTable getBankDetailsView(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {

                DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getBankDetailsView(client.clientCode, con);
                err = con.gcErrormessage;
                string Module = "Bank Details";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
                // Returning from inside try still runs the finally block, so the connection is
                // released on success as well.
                return mydataTable;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                // Disposes gcConn while it is still open, then hands con to DBConnection.Kill.
                if (con.gcConn.State == ConnectionState.Open)
                    con.gcConn.Dispose();
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Demat lookup needs client.InternalCode in addition to clientCode; both are passed on to
        /// the dalvezo layer.
        /// </summary>
        public DataTable getDematDetailsView(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {
                string errmsg = DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getDematDetailsView(client.clientCode, con, client.InternalCode);
                err = con.gcErrormessage;
                string Module = "Demat Details";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                if (con.gcConn.State == ConnectionState.Open) con.gcConn.Dispose();
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Nominee rows for client.clientCode; the flow is the same as the bank method: history,
        /// then error check, then dispose and Kill.
        /// </summary>
        public DataTable getNomineeDetailsView(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {
                string errmsg = DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getNomineeDetailsView(client.clientCode, con);
                err = con.gcErrormessage;
                string Module = "Nominee Details";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                {
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
                }
                return mydataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
             }
            finally
            {
                if (con.gcConn.State == ConnectionState.Open) con.gcConn.Dispose();
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Guardian rows for client.clientCode, following the same init, query, history and error
        /// sequence.
        /// </summary>
        public DataTable getGuardianDetailsView(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {

                string errmsg = DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getGuardianDetailsView(client.clientCode, con);
                err = con.gcErrormessage;
                string Module = "Guardian Details";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                {
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
                }
                return mydataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                if (con.gcConn.State == ConnectionState.Open) con.gcConn.Dispose();
                DBConnection.Kill(con);

            }
            return mydataTable;
        }
        /// <summary>
        /// Brokerage rows for client.clientCode. Like the other detail methods, the history entry
        /// is written before the error check.
        /// </summary>
        public DataTable getBrokerageDetailsView(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {
                string errmsg = DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getBrokerageDetailsView(client.clientCode, con);
                err = con.gcErrormessage;
                string Module = "Brokerage Details";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                {
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
                }
                return mydataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                if (con.gcConn.State == ConnectionState.Open) con.gcConn.Dispose();
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Sub-brokerage rows for client.clientCode, handled exactly as the brokerage method.
        /// </summary>
        public DataTable getSubBrokerageDetailsView(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {
                string errmsg = DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getSubBrokerageDetailsView(client.clientCode, con);
                err = con.gcErrormessage;
                string Module = "Sub Brokerage Details";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                {
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
                }
                return mydataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                if (con.gcConn.State == ConnectionState.Open) con.gcConn.Dispose();
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Commodity brokerage rows. The finally block only calls Kill and does not dispose gcConn
        /// first.
        /// </summary>
        public DataTable getBrokerageDetailsForCommodity(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {

                string errmsg = DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getBrokerageDetailsForCommodity(client.clientCode, con);
                err = con.gcErrormessage;
                string Module = "BrokerageDetailsForCommodity";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Exchange segment rows for client.clientCode, with dispose and Kill in the finally block.
        /// </summary>
        public DataTable getExchangeSegment(ModClient client)
        {
            DataTable mydataTable = null;
            try
            {
                string errmsg = DBConnection.Initconnection(CurrUser, con, true);
                dalvezo.DalDalvezoCMView bll = new dalvezo.DalDalvezoCMView();
                mydataTable = bll.getExchangeSegment(client.clientCode, con);
                err = con.gcErrormessage;
                string Module = "Exchange Segment";
                int functionType = 1;
                dalLDClassLibrary ccn = new dalLDClassLibrary(CurrUser);
                ccn.OptionHistory("CM", Module, functionType);
                if (ErrorHelper.HasError(err))
                {
                    throw new CustomException(ErrorHelper.DAL_CallDalvezoDal(), err);
                }
                return mydataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex, "");
            }
            finally
            {
                if (con.gcConn.State == ConnectionState.Open) con.gcConn.Dispose();
                DBConnection.Kill(con);
            }
            return mydataTable;
        }
        /// <summary>
        /// Reads product activation rows for client.InternalCode on a connection that must already
        /// be open. It follows the same entry checks and error handling as getClientCode.
        /// </summary>
        public DataTable getProductActivationDetails(ModClient client)
        {
            // Returns null unless gcConn is already open; this method never opens the connection.
            if (con.gcConn.State != ConnectionState.Open)
            {
                con.gcErrormessage = "Oracle Connection is already opened";
                return null;
            }

            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                con.gcErrormessage = "Data Access Error Please communicate FenneVik Software Support";
                if (con.gcConn.State == ConnectionState.Open) con.gcConn.Close();
                return null;
            }

            string query = String.Empty;
            StringBuilder sb = new StringBuilder();
            DataSet dsmain = new DataSet();
            DataTable dtdetails = new DataTable();
            try
            {

                sb.Append("select PM_ICON,");
                sb.Append("Product_Module,");
                sb.Append("PRODUCT_DESCRIPTION,");
                sb.Append("(case when  PRODUCT_CODE= 'BSE'");
                sb.Append("must ");
                // The firm number goes into the SQL text without a bind parameter.
                sb.Append("where must.FIRMNUMBER='" + con.gcFirmnumber + "'");
                // Single quotes in InternalCode are doubled, and a null InternalCode becomes an
                // empty string, before it is embedded.
                sb.Append("AND MUST.client_Code='" + (client.InternalCode ?? string.Empty).Replace("'", "''") + "'");


                con.moDataadapter = new OracleDataAdapter(sb.ToString(), con.gcConn);
                int count = con.moDataadapter.Fill(dtdetails);
                // Adds the filled table to a local DataSet; the same table object is what gets
                // returned.
                dsmain.Tables.Add(dtdetails);


                // As in getClientCode, success replaces gcErrormessage with a row-count note.
                con.gcErrormessage = " Total rows fetched : " + dtdetails.Rows.Count.ToString();
                return dtdetails;

            }
            catch (Exception ex)
            {
                int ln = 0;
                if (Regex.IsMatch(ex.StackTrace, @"(line\s+)(\d+)"))
                {
                    if (Regex.Match(ex.StackTrace, @"(line\s+)(\d+)").Index > 0)
                    {
                        ln = Convert.ToInt32(Regex.Match(ex.StackTrace, @"(line\s+)(\d+)").Groups[2].Value);
                    }


                }
                con.gcErrormessage = "Error Message:" + ex.Message + Environment.NewLine + "Occured in:FileName:DALL_Common,MethodName:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " line " + ln;
                if (con.gcConn.State == ConnectionState.Open)
                {
                    con.gcConn.Close();
                }

                // Logs the failing SQL text and stack trace against the firm and user; the caller
                // receives null.
                con.WriteToErrorLog("Error Message:", ex.StackTrace, con.gcErrormessage, con.gcFirmnumber, con.gcUserid + con.gcLoginipaddress, sb.ToString());

                return null;
            }



        }
    }
}
