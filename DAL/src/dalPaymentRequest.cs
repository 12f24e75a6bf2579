/*
 * Reads and writes a client's payment request data in an Oracle database, using both Enterprise
 * Library Database commands and direct Oracle managed-driver commands. The constructor stores the
 * user, initialises a connection with the library object held in lcl and obtains rDatabase. The
 * read methods build SQL text, run it through rDatabase, a rel object or
 * dalLDClassLibrary.LD_DataTable, and judge success from error text held on lcl or on their own
 * library object. Every public method other than the constructor passes lcl to DBConnection.Kill
 * in its finally block, whether it succeeds or fails. PaymentRequest_Save opens its own
 * OracleConnection and, depending on UserAction, inserts, edits or rejects a request inside one
 * transaction, returning a message string and catching exceptions raised inside its main body.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.IO;
using Velmera;
using Model;
using Microsoft.Practices.EnterpriseLibrary.Data;
using dalvezo;
namespace DAL
{
    /// <summary>
    /// Holds one user's context; the fields set in the constructor are shared by every method, so
    /// the same lcl and the same user data serve each call made on an instance.
    /// </summary>
    public class dalPaymentRequest
    {
        /// <summary>
        /// Set in the constructor and set again from DBHelper.GetDatabase in GetPaymentrelease and
        /// PaymentRequest_Save.
        /// </summary>
        Microsoft.Practices.EnterpriseLibrary.Data.Database rDatabase;
        Model.modUser rmUser = null;
        /// <summary>
        /// Created once in the constructor; several methods read its gcErrormessage as the status
        /// of their last query, comparing its first two characters with clsLogging.SUCCESS.
        /// </summary>
        ldclasslibrary lcl = null;
        /// <summary>
        /// Kept as a field rather than a local; only GetAllRecord assigns it, so the last command
        /// built stays referenced after that call returns.
        /// </summary>
        System.Data.Common.DbCommand com = null;
        public dalPaymentRequest(Model.modUser mUser)
        {
            rmUser = mUser;
            lcl = new ldclasslibrary();
            // Initconnection receives lcl, which the other methods later pass to rel calls and
            // read error text from.
            string necons = DBConnection.Initconnection(rmUser, lcl, true, "");
            // rDatabase builds the Enterprise Library commands used by GetAllRecord and
            // GetPaymentrelease.
            rDatabase = DBHelper.GetDatabase(rmUser);
        }
        /// <summary>
        /// Builds five SELECT statements for one client and firm, joins them through
        /// DBHelper.QueryCreator into one command text, binds five cursor parameters and returns
        /// the DataSet the command produces; the shown code passes five queries and adds five
        /// cursors, in matching order.
        /// </summary>
        public DataSet GetAllRecord(string tcClientcode)
        {
            try
            {
                string rcQuery = string.Empty;
                string lcErrormessage = string.Empty;
                StringBuilder rcClientmaster = new StringBuilder();
                StringBuilder lcAplmfmap = new StringBuilder();
                StringBuilder lcClientcontactdetails = new StringBuilder();
                StringBuilder lcFilemaster = new StringBuilder();
                StringBuilder lcMainString = new StringBuilder();
                DataSet loDs = new DataSet();
                // Empty-string columns such as dp_type and newclicode carry no data but give the
                // result fixed column names for the caller to fill.
                rcClientmaster.AppendLine("select a.shortname client_name,''dp_type,a.pan_no Pancode,a.branchcode,");
                rcClientmaster.AppendLine("a.subbrokercode,''newclicode,contact_person ,''Client_type,''Sub_client_type,''Payment_Mode");
                rcClientmaster.AppendLine("From Reliance.clientmaster a");
                // QuoteLiteral doubles any single quote, so a code such as AB'C is sent as 'AB''C'
                // and stays one literal; FirmNumber on the next line is written unquoted as a
                // number.
                rcClientmaster.AppendLine(string.Format("Where a.clicode = '{0}'", QuoteLiteral(tcClientcode)));
                rcClientmaster.AppendLine(string.Format("And a.firmnumber = {0}", rmUser.FirmNumber));
                // A null status is treated as 'P', so only rows whose status is exactly 'A' pass.
                rcClientmaster.AppendLine("And NVL(a.status, 'P') = 'A'");
                // When CRITERIA is a single space, DECODE yields the status, which must not be
                // 'D'; for any other CRITERIA it yields '', which Oracle treats as NULL, and NULL
                // <> 'D' is not true, so such rows are dropped.
                rcClientmaster.AppendLine("And DECODE(CRITERIA, ' ', NVL(a.status, '@Q'), '') <> 'D'");

                // Bank account query for the same client and firm; the empty and null columns are
                // placeholders that fix the result's column names.
                lcAplmfmap.AppendLine("Select nvl(a.bankcode, '') pbank_Code,");
                lcAplmfmap.AppendLine("a.bank_Account_Number pbank_Account_Number,''mobilenumber,");
                lcAplmfmap.AppendLine("''Branchcode,''instrumentdate,''instrumentamt,''instrumentno,''Grouptype,");
                lcAplmfmap.AppendLine("''Format,null reference_no");
                lcAplmfmap.AppendLine("From reliance.BANK_ACCOUNT_PAYENT a");
                lcAplmfmap.AppendLine(string.Format("Where a.firmnumber = {0}", rmUser.FirmNumber));
                lcAplmfmap.AppendLine(string.Format("And a.clicode = '{0}'", QuoteLiteral(tcClientcode)));
                // As in the client query, a null status counts as 'P' and only 'A' rows are kept.
                lcAplmfmap.AppendLine(string.Format("And nvl(a.Status,'P') = 'A'", ' '));

                // The email comes back only when mbrbillmode is 'E'; 'P' gives an empty value and
                // any other mode gives NULL because the CASE has no ELSE.
                lcClientcontactdetails.AppendLine("select case mbrbillmode when 'P' then '' when 'E' then email_id end emailAddress,'' as org_code,'' as staff_refno");
                lcClientcontactdetails.AppendLine("From Reliance.Clientcontactdetails");
                lcClientcontactdetails.AppendLine(string.Format("Where firmnumber = {0} And", rmUser.FirmNumber));
                lcClientcontactdetails.AppendLine(string.Format("clicode = '{0}'", QuoteLiteral(tcClientcode)));

                // Selecting fixed zero flags from dual returns exactly one row, whatever the
                // client.
                lcFilemaster.AppendLine("Select 0 PROCLIENT,0 MFclient,0 PYClient,0 EQClient,0 DebtClient From dual");
                lcMainString.AppendLine("select admin_sd_ari aoadmin_ari,screen_name screen_name,screen_caption screen_caption");
                lcMainString.AppendLine(string.Format(" FROM   {0}.insXbrlMainString", "reliance"));
                // The text from Loginoperatorfilter is appended straight after the FROM clause, so
                // whatever it returns must be valid SQL at that point.
                lcMainString.AppendLine(lcl.Loginoperatorfilter("Reliance", "clientmaster", 1, true));
                rcQuery = DBHelper.QueryCreator(new string[] { rcClientmaster.ToString(), lcAplmfmap.ToString(),
                lcClientcontactdetails.ToString(), lcFilemaster.ToString(),
                lcMainString.ToString()});

                // The command is kept in the com field rather than a local.
                com = rDatabase.GetSqlStringCommand(rcQuery);
                DBHelper.AddCursor(ref com, "Referparb");
                DBHelper.AddCursor(ref com, "pcuser");
                DBHelper.AddCursor(ref com, "pcemail");
                DBHelper.AddCursor(ref com, "pcgroupcode");
                // These cursor names are added in the same order as the five queries passed to
                // QueryCreator above.
                DBHelper.AddCursor(ref com, ":pccaption");

                loDs = rDatabase.ExecuteDataSet(com);
                // Success is judged from lcl's error text after execution, not from the DataSet's
                // contents.
                lcErrormessage = lcl.gcErrormessage;
                string Query = "Paymentrequest Get Record";
                // The audit entry is written before the error check, so it is recorded even when
                // the query reported an error.
                int FV_ProcId = (int)Enumaration.OptionHistory.DALCall;
                dalLDClassLibrary objdalLDClassLibrary = new dalLDClassLibrary(rmUser);
                objdalLDClassLibrary.OptionHistory("DbCall", Query, FV_ProcId);

                if (ErrorHelper.HasError(lcErrormessage))
                    DALException.SendMessage(lcErrormessage);
                return loDs;
            }
            finally
            {
                // Runs on success and on any exception, so lcl is handed to Kill whatever the
                // outcome.
                DBConnection.Kill(lcl);
            }
        }
        /// <summary>
        /// Reads a value date for the client from a parameter table, then passes it with the client
        /// code and tcPannumber to rel.Paymentrelease on a separately initialised library object
        /// and returns that DataSet; tnEntirerefno is fixed at 0 and the transaction date at today.
        /// </summary>
        public DataSet GetPaymentrelease(string tcClientcode, string tcPannumber)
        {
            ldclasslibrary objldclasslibrary = null;
            StringBuilder objStringBuilder = new StringBuilder();
            try
            {
                int tnEntirerefno = 0;
                DateTime tdTrandate = DateTime.Today;
                // Refreshes the shared rDatabase field before building the command.
                rDatabase = DBHelper.GetDatabase(rmUser);
                // Valuedate is held as text in day, month, four-digit year order; Trim removes
                // padding before To_date converts it with that same layout.
                objStringBuilder.AppendLine("Select To_date(Trim(Valuedate), 'Ddmmyyyy') From Reliance.Parameter1 a");
                objStringBuilder.AppendLine(string.Format("Where a.firmnumber= '{0}'", rmUser.FirmNumber));
                // Only the client code is bound as a parameter here; the firm number is written
                // into the text as a quoted literal.
                objStringBuilder.AppendLine("And If = 1 And Sg = 'BSENSE' And Sb = :pcClientcode");
                DbCommand objcmd = rDatabase.GetSqlStringCommand(Convert.ToString(objStringBuilder));
                // A null client code is bound as DBNull.Value, so the comparison receives SQL
                // NULL.
                rDatabase.AddInParameter(objcmd, "pcClientcode", DbType.String, (object)tcClientcode ?? DBNull.Value);
                DataSet objds = new DataSet();
                objds = rDatabase.ExecuteDataSet(objcmd);
                objcmd.Dispose();
                DateTime tdBFdate = DateTime.Today;
                // A first row must exist; with no matching row, Rows[0] throws and the finally
                // block still runs. A NULL date reads back as DBNull, whose ToString is empty, so
                // it takes the else branch.
                if (!string.IsNullOrWhiteSpace(objds.Tables[0].Rows[0][0].ToString()))
                {
                    tdBFdate = Convert.ToDateTime(objds.Tables[0].Rows[0][0]);
                }
                else
                    DALException.SendException("Paymentrequest", "Unable to Fetch Bi f Date");
                // A second library object is used for rel.Paymentrelease, and its own error text
                // is checked after the call rather than lcl's.
                objldclasslibrary = new ldclasslibrary();
                DBConnection.Initconnection(rmUser, objldclasslibrary, true, "");
                rel objrel = new rel();
                DataSet ds = new DataSet();
                ds = objrel.Paymentrelease(tdBFdate, tcClientcode, objldclasslibrary, tnEntirerefno, tdTrandate, tcPannumber);
                string Query = "Paymentrelease Get Record";
                int FV_ProcId = (int)Enumaration.OptionHistory.DALCall;
                dalLDClassLibrary objdalLDClassLibrary = new dalLDClassLibrary(rmUser);
                objdalLDClassLibrary.OptionHistory("DbCall", Query, FV_ProcId);

                // Only an error reported on objldclasslibrary is raised here; otherwise the
                // DataSet from rel is returned.
                if (ErrorHelper.HasError(objldclasslibrary.gcErrormessage))
                    DALException.SendException("Paymentrequest", objldclasslibrary.gcErrormessage);
                return ds;
            }
            finally
            {
                // The null check covers failures that happen before the second library object is
                // created, such as the date lookup throwing.
                if (objldclasslibrary != null)
                    DBConnection.Kill(objldclasslibrary);
                DBConnection.Kill(lcl);
            }
        }
        /// <summary>
        /// Delegates the grid query to rel.Paymentrequest with the shared lcl, a fixed 0 and empty
        /// last argument and the user's email address, and returns its DataTable.
        /// </summary>
        public DataTable GridLoad(DateTime FromDate, DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber)
        {
            DataTable dilatable = new DataTable();
            try
            {

                rel LoRel = new rel();
                dilatable = LoRel.Paymentrequest(FromDate, ToDate, lcl, 0, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber, rmUser.FromEmailAddress, "");
                string lcErrormessage = lcl.gcErrormessage;
                string Query = "Paymentrequest Get Record";
                int FV_ProcId = (int)Enumaration.OptionHistory.DALCall;
                dalLDClassLibrary objdalLDClassLibrary = new dalLDClassLibrary(rmUser);
                objdalLDClassLibrary.OptionHistory("DbCall", Query, FV_ProcId);

                // Compares the first two characters of lcl's message with clsLogging.SUCCESS; a
                // null or one-character message makes Substring throw, and the finally block still
                // kills lcl.
                if (lcErrormessage.Substring(0, 2) != clsLogging.SUCCESS)
                    ErrorHelper.HasError(lcErrormessage);
            }
            finally
            {
                DBConnection.Kill(lcl);
            }

            // Returned after the finally block, so lcl has already been handed to Kill by this
            // point.
            return dilatable;
        }
        /// <summary>
        /// Fetches one client's row shaped for an update form and returns it as a DataTable from
        /// dalLDClassLibrary.LD_DataTable.
        /// </summary>
        public DataTable UpdateQuery(string tcClientCode)
        {
            DataTable dilatable = new DataTable();
            try
            {
                StringBuilder rcQuery = new StringBuilder();
                rcQuery.AppendLine("Select a.pan_No Pancode,a.contact_person,");
                rcQuery.AppendLine("''Org_code,''Bank_Code,");
                rcQuery.AppendLine("a.bank_Account_Number Bank_Account_Number,");
                // DECODE swaps CRITERIA 'D' and 'A', maps '' to 'P' and gives NULL for other
                // values; since Oracle treats '' as NULL and DECODE matches NULL to NULL, a client
                // with no CRITERIA shows 'P'.
                rcQuery.AppendLine("''Branchcode,''Staff_refno,DECODE(CRITERIA,'D','A','A','D','','P')Status,remarks,");
                rcQuery.AppendLine("''Refcounter,To_Char(a.Createddt,'DDMMYYYY')ENTRYDATE,");
                // COMPID takes the first four characters of FinancialYear, so that value must be
                // at least four characters long or Substring throws.
                rcQuery.AppendLine(string.Format("''GRPNO,{0}COMPID,a.clicode CODE,", rmUser.FinancialYear.Substring(0, 4)));
                rcQuery.AppendLine("0 PAYTOCLIENT,''OPRRMK ,a.Createddt y,''EntryDate,");
                // A null status is reported as 'PE'.
                rcQuery.AppendLine("nvl(a.Status,'PE')Status1,");
                rcQuery.AppendLine("''mobilenumber,''BankAccNumber,''Transtatus,''Org_code1,''Transtatus,");
                rcQuery.AppendLine("''PaymentMode,''Paymenttype,''InstrumentNo,''Bank_Account_Number1,a.Token Token,0 InstAmount");
                rcQuery.AppendLine("From Reliance.clientmaster a");
                // Here the firm number is compared as a quoted literal, while the client code goes
                // through QuoteLiteral.
                rcQuery.AppendLine(string.Format("Where a.firmnumber = '{0}'", rmUser.FirmNumber));
                rcQuery.AppendLine(string.Format("And a.clicode = '{0}'", QuoteLiteral(tcClientCode)));

                dilatable = new dalLDClassLibrary(rmUser).LD_DataTable(rcQuery.ToString());
                string lcErrormessage = lcl.gcErrormessage;
                // The first two characters of lcl's message decide success; on failure the message
                // is passed to ErrorHelper.HasError, which writes its text to lcErrormessage, and
                // the DataTable is still returned.
                if (lcl.gcErrormessage.Substring(0, 2) != clsLogging.SUCCESS)
                    ErrorHelper.HasError(lcl.gcErrormessage, out lcErrormessage);
                return dilatable;
            }
            finally
            {
                DBConnection.Kill(lcl);
            }
        }
        /// <summary>
        /// Returns a client row with placeholder and fixed-value columns for the given client code,
        /// leaving out clients whose CRITERIA is 'D'.
        /// </summary>
        public DataTable GetPreviousPayDetails(string tcClientcode, string Formstatus)
        {
            DataTable dilatable = new DataTable();
            try
            {
                if (Formstatus != "U" || Formstatus != "E")
                {
                    StringBuilder rcQuery;

                    rcQuery = new StringBuilder();
                    rcQuery.AppendLine("Select a.pan_No Pancode,a.contact_person,");
                    rcQuery.AppendLine("''Org_code,''Bank_Code,");
                    rcQuery.AppendLine("a.bank_Account_Number Bank_Account_Number,");
                    rcQuery.AppendLine("''BankAccountNumber,a.minnavbalance,");
                    rcQuery.AppendLine("''Branchcode,''Staff_refno,DECODE(CRITERIA,'D','A','A','D','','P')Status,remarks,");
                    rcQuery.AppendLine("''Refcounter,");
                    // Zero and empty columns give the caller fixed column names and default values
                    // to fill in.
                    rcQuery.AppendLine("0 PAYTOCLIENT,0 INSTRUMENTAMT,0 CFINFLOWPER,0 CFOUTFLOWPER,''Status1,''Status2,a.Token Token,");
                    // sinid is built from the first four characters of FinancialYear, as COMPID is
                    // in UpdateQuery.
                    rcQuery.AppendLine(string.Format("''CERSAI,{0}sinid,a.contact_person SHORTNAME,", rmUser.FinancialYear.Substring(0, 4)));
                    rcQuery.AppendLine("''REMARKS,''HOLDING_UPDFLAG,''FORM_STATUS,''BANK_STD_CODE,''BANK_TEL_NO,''BANK_FAX,");
                    rcQuery.AppendLine("''CLIENTTYPE_STATUS,a.shortname,null date1,''INCOMESLAB_MODIFY,0 MINMARGINAMT,a.bank_code,");
                    rcQuery.AppendLine(string.Format("{0} COMM_TYPE,", 1000));
                    // USER_NAME is the current user's email address, written into the SQL as a
                    // literal.
                    rcQuery.AppendLine(string.Format("'{0}' USER_NAME,", rmUser.FromEmailAddress));
                    rcQuery.AppendLine("''VALIDATE_USERNAME,''UPDATION_TYPE,");
                    rcQuery.AppendLine("''LOAD_PENDING_STATUS,''FROM_PAYMENT,0 PENDING_HLD_ORD_TRANSFER,0 PENDING_CLI_HLD_TRACKER,''FIRSTHOLDERNAMEMODIFY,''NEFT");
                    rcQuery.AppendLine("From Reliance.clientmaster a");
                    rcQuery.AppendLine(string.Format("Where a.clicode = '{0}'", QuoteLiteral(tcClientcode)));
                    // Rows with a NULL CRITERIA are dropped as well, since NULL <> 'D' is not true
                    // in Oracle.
                    rcQuery.AppendLine("And a.criteria <> 'D'");
                    // The operator filter text is appended after the WHERE conditions, so it must
                    // read as a continuation of that clause.
                    rcQuery.AppendLine(lcl.Loginoperatorfilter("Reliance", "clientmaster", 1, true));

                    dilatable = new dalLDClassLibrary(rmUser).LD_DataTable(rcQuery.ToString());
                    string lcErrormessage = lcl.gcErrormessage;
                    // Same two-character check against clsLogging.SUCCESS as in UpdateQuery; the
                    // DataTable is returned either way.
                    if (lcErrormessage.Substring(0, 2) != clsLogging.SUCCESS)
                        ErrorHelper.HasError(lcl.gcErrormessage, out lcErrormessage);
                }
                return dilatable;
            }
            finally
            {
                DBConnection.Kill(lcl);
            }
        }
        /// <summary>
        /// Appends one line to PaymentRequest.log in the bin\LOG folder under the application base
        /// directory; the StreamWriter opens in append mode and is closed by the using block after
        /// each line.
        /// </summary>
        private void LogMessage(string tcMessage)
        {
            string lcFileName = string.Format(@"{0}{1}", AppDomain.CurrentDomain.BaseDirectory, @"bin\LOG\") + "PaymentRequest.log";
            try
            {
                // Any failure here, including a missing LOG folder that StreamWriter does not
                // create, is swallowed by the empty catch, so a logging problem does not reach
                // PaymentRequest_Save's caller.
                using (StreamWriter foStreamwriter = new StreamWriter(lcFileName, true))
                {
                    foStreamwriter.WriteLine(tcMessage);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
        /// AB'C becomes AB''C; null stays null, and string.Format writes a null argument as empty
        /// text, giving ''.
        /// </summary>
        private static string QuoteLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
        /// <summary>
        /// Adds a named parameter, turning a C# null into DBNull.Value so the statement binds SQL
        /// NULL; the callers set BindByName, so names rather than order decide the match.
        /// </summary>
        private static void AddParameter(Oracle.ManagedDataAccess.Client.OracleCommand toCommand, string tcName, object toValue)
        {
            toCommand.Parameters.Add(tcName, toValue ?? DBNull.Value);
        }
        /// <summary>
        /// Saves a payment request according to PayReq.UserAction: "U" with a zero token inserts a
        /// request and its instrument row, "E" updates both, "D" marks the request Rejected and
        /// deletes its application form, and any other value returns "Operation Already Pay".
        /// Writes run in one transaction on a connection opened here, and an exception inside the
        /// try is logged, rolled back and returned as the message text.
        /// </summary>
        public string PaymentRequest_Save(PaymentRequestEntity PayReq)
        {
            StringBuilder rcQuery = new StringBuilder();
            DataTable dt = new DataTable();
            DataSet dataset = new DataSet();
            rDatabase = DBHelper.GetDatabase(rmUser);
            string ufsConnString = string.Empty;
            string _DataSource = rmUser.DataString;
            string _User = rmUser.UserName;
            string _Pwd = rmUser.Password;
            // The connection is built from the user's data source and login, so this method's
            // writes run on a connection separate from rDatabase and lcl.
            ufsConnString = "Data Source=" + _DataSource + ";User Id=" + _User + ";Password=" + _Pwd + ";";
            Oracle.ManagedDataAccess.Client.OracleConnection conn = new Oracle.ManagedDataAccess.Client.OracleConnection(ufsConnString);
            // Opened before the try block, so a failure to open reaches the caller directly,
            // without logging and without the finally block.
            conn.Open();
            // Stays null until a branch starts a transaction, which is why every rollback checks
            // it first.
            Oracle.ManagedDataAccess.Client.OracleTransaction transaction = null;
            Oracle.ManagedDataAccess.Client.OracleCommand command = conn.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            int Entirefno = 0;
            string ErrMsg = string.Empty, ErrReturn = string.Empty;
            try
            {
                if (PayReq.UserAction == "U")
                {
                    // Only a zero token leads to an insert; with a non-zero token under "U"
                    // nothing runs and the method returns an empty message.
                    if (PayReq.Token.Equals(0))
                    {

                        rcQuery.AppendLine(" Select a.token  From reliance.clientmaster a ");
                        rcQuery.AppendLine(string.Format(" Where a.clicode = '{0}'", QuoteLiteral(PayReq.Clientcode)));
                        rcQuery.AppendLine(string.Format("And nvl(a.status, 'P')<> '{0}'", "@Q"));
                        rcQuery.AppendLine(string.Format("And a.firmnumber = {0}", rmUser.FirmNumber));

                        // This lookup runs through dalLDClassLibrary rather than conn, and its
                        // outcome is judged from lcl's message.
                        dt = new dalLDClassLibrary(rmUser).LD_DataTable(rcQuery.ToString());
                        ErrReturn = lcl.gcErrormessage;
                        if (lcl.gcErrormessage.Substring(0, 2) != clsLogging.SUCCESS)
                        {
                            // No transaction has started on this path, so the rollback check finds
                            // it null; returning from inside the try still runs the finally block,
                            // which disposes conn.
                            command.Dispose();
                            if (transaction != null)
                                transaction.Rollback();
                            command = null;
                            ErrorHelper.HasError(lcl.gcErrormessage, out ErrMsg);
                            return ErrMsg;
                        }


                        // Only the row count is kept; the table reference is dropped before dt is
                        // reused.
                        int isexist = dt.Rows.Count;
                        dt = null;

                        if (isexist == 0)
                        {
                            rcQuery.Clear();
                            // Runs only when the client query above returned no rows; a client
                            // that already exists returns "Client Already Exist" and nothing is
                            // inserted.
                            // The table lock is held until commit or rollback, so a second save
                            // waits here until the first one is done and then reads the new maximum.
                            transaction = conn.BeginTransaction();
                            command.Transaction = transaction;
                            command.CommandText = " Lock Table reliance.Paymentrequest In Exclusive Mode ";
                            command.ExecuteNonQuery();
                            // For a highest existing ENTIREREFNO of 41, this returns 42; it runs
                            // through dalLDClassLibrary, not through command, and lcl's message
                            // decides whether to continue.
                            rcQuery.AppendLine(" Select max(ENTIREREFNO)+1 from reliance.Paymentrequest ");
                            dt = new dalLDClassLibrary(rmUser).LD_DataTable(rcQuery.ToString());
                            ErrReturn = lcl.gcErrormessage;
                            if (lcl.gcErrormessage.Substring(0, 2) != clsLogging.SUCCESS)
                            {
                                command.Dispose();
                                if (transaction != null)
                                    transaction.Rollback();
                                command = null;
                                ErrorHelper.HasError(lcl.gcErrormessage, out ErrMsg);
                                return ErrMsg;
                            }
                            // Convert.ToInt32 converts the Oracle numeric value; a value outside
                            // the int range would throw and end in the catch block's rollback.
                            if (dt.Rows[0][0] != null && dt.Rows[0][0] != DBNull.Value)
                                Entirefno = Convert.ToInt32(dt.Rows[0][0]);

                            rcQuery.Clear();
                            rcQuery.AppendLine(" Insert Into Reliance.Paymentrequest(Firmnumber, Entirerefno, Applicationid,");
                            rcQuery.AppendLine("  Paymentrequestdate, Clientcode, Entrydate, Transtype, Receivedamt,");
                            rcQuery.AppendLine("  receiveddate, departmentpricing, transactionid, splcode, Servicetype,");
                            rcQuery.AppendLine("  Appliedby, Remark, Status)");
                            rcQuery.AppendLine("  Values ");
                            // Entirefno is max(ENTIREREFNO)+1, read while the table lock is held,
                            // so two saves running at once cannot read the same number. If the table
                            // is empty, max returns null and Entirefno stays 0.
                            rcQuery.AppendLine(" ( " + rmUser.FirmNumber + ", " + Entirefno + ", 0, sysdate, :pcClientcode, Sysdate, 0, :pnReceivedamt,");
                            rcQuery.AppendLine("  sysdate, 0,");
                            rcQuery.AppendLine("  '', 0, '01',");
                            rcQuery.AppendLine("  :pcAppliedby, :pcRemark, :pcStatus)");

                            // The one command object is reused for every statement, so its
                            // parameters are cleared before each new set is added.
                            command.CommandText = Convert.ToString(rcQuery);
                            command.Parameters.Clear();
                            AddParameter(command, "pcClientcode", PayReq.Clientcode);
                            AddParameter(command, "pnReceivedamt", PayReq.ReceivedAmt);
                            AddParameter(command, "pcAppliedby", rmUser.FromEmailAddress);
                            AddParameter(command, "pcRemark", PayReq.Remark);
                            AddParameter(command, "pcStatus", PayReq.Status);
                            // The transaction was started before the number was read, so the two
                            // inserts below are committed or rolled back together.
                            command.Transaction = transaction;
                            // BindByName matches :pcClientcode and the other placeholders by name,
                            // so the order of AddParameter calls does not matter.
                            command.BindByName = true;
                            int Saveupdateinstransactions = command.ExecuteNonQuery();

                            ErrMsg = "Payment Request Saved";

                            //-----------PaymentInstrumentmaster-----------//
                            rcQuery.Clear();
                            rcQuery.AppendLine(" Insert Into Reliance.PaymentInstrumentmaster ");
                            rcQuery.AppendLine(" (Firmnumber, Entirerefno, Applicationid, Bankcode,");
                            rcQuery.AppendLine("   Instrumentamount, Paymentmode, Parameterdescription, Bankaccountnumber, Applicationcode, Ifsc)");
                            rcQuery.AppendLine("  Values ");
                            // The same Entirefno links this instrument row to the request row
                            // inserted just before.
                            rcQuery.AppendLine(" ( " + rmUser.FirmNumber + ", '" + Entirefno + "', 0, :pcBankcode,");
                            rcQuery.AppendLine("  :pnReceivedamt, :pcPaymentmode, :pcParameterdescription, :pcBankaccountnumber, ");
                            rcQuery.AppendLine(" :pcClientcode, :pcIfsc)");

                            command.CommandText = Convert.ToString(rcQuery);
                            command.Parameters.Clear();
                            AddParameter(command, "pcBankcode", PayReq.BankCode);
                            AddParameter(command, "pnReceivedamt", PayReq.ReceivedAmt);
                            AddParameter(command, "pcPaymentmode", PayReq.PaymentMode);
                            // Parameterdescription receives the same PaymentMode value as
                            // Paymentmode.
                            AddParameter(command, "pcParameterdescription", PayReq.PaymentMode);
                            AddParameter(command, "pcBankaccountnumber", PayReq.BankAccountNumber);
                            AddParameter(command, "pcClientcode", PayReq.Clientcode);
                            AddParameter(command, "pcIfsc", PayReq.IFSCCode);
                            command.Transaction = transaction;
                            command.BindByName = true;
                            int Saveupdatereceiptbook = command.ExecuteNonQuery();
                            ErrMsg = "Saved Successfully";

                            // ---------------AuditTrail Purpose---------------//
                            string FV_QueryExecution = "Paymentrequest_Save";
                            int FV_ProcId = (int)Enumaration.OptionHistory.DALCall;
                            dalLDClassLibrary objdalLDClassLibrary = new dalLDClassLibrary(rmUser);
                            // The audit entry is written before Commit, through dalLDClassLibrary
                            // rather than this transaction.
                            objdalLDClassLibrary.OptionHistory("DbCall", FV_QueryExecution, FV_ProcId);
                            command.Dispose();//kill
                            // The command is disposed first; the transaction belongs to the
                            // connection, so Commit still applies both inserts.
                            transaction.Commit();//save
                            command = null;
                        }
                        else
                            ErrMsg = "Client Already Exist";
                    }

                }

                else if (PayReq.UserAction == "E")
                {
                    // Edits the request whose reference number is passed in Token, together with
                    // the client code.
                    rcQuery.Clear();
                    rcQuery.AppendLine(" Update reliance.Paymentrequest ");
                    rcQuery.AppendLine(" Set ");
                    rcQuery.AppendLine(" Receivedamt = :pnReceivedamt,");
                    rcQuery.AppendLine(" Appliedby = :pcAppliedby,");
                    rcQuery.AppendLine(" Remark = :pcRemark,");
                    rcQuery.AppendLine(" Status = :pcStatus ");
                    // Requests whose status is 'Completed' or 'Approved' are left unchanged by
                    // this update.
                    rcQuery.AppendLine(" Where Status<>'Completed' and Status <> 'Approved' and Firmnumber = " + rmUser.FirmNumber + " ");
                    // nvl makes a NULL reference number compare as 0.
                    rcQuery.AppendLine(" And nvl(Entirerefno, 0) = :pnToken ");
                    rcQuery.AppendLine(" And nvl(Clientcode, '') = :pcClientcode ");
                    command.CommandText = Convert.ToString(rcQuery);
                    command.Parameters.Clear();
                    AddParameter(command, "pnReceivedamt", PayReq.ReceivedAmt);
                    AddParameter(command, "pcAppliedby", rmUser.FromEmailAddress);
                    AddParameter(command, "pcRemark", PayReq.Remark);
                    AddParameter(command, "pcStatus", PayReq.Status);
                    AddParameter(command, "pnToken", PayReq.Token);
                    AddParameter(command, "pcClientcode", PayReq.Clientcode);
                    // The transaction starts just before the first update, so both updates commit
                    // or roll back together.
                    transaction = conn.BeginTransaction();//transaction sart
                    command.Transaction = transaction;
                    command.BindByName = true;
                    // When no row matches, for example for a Completed request, the method still
                    // continues and returns "Saved Successfully".
                    int Updatebankaccount = command.ExecuteNonQuery();
                    ErrMsg = "Payment Request Saved";

                    rcQuery.Clear();
                    rcQuery.AppendLine(" Update Reliance.Paymentinstrumentmaster ");
                    rcQuery.AppendLine(" Set ");
                    rcQuery.AppendLine(" Bankcode = :pcBankcode,");
                    rcQuery.AppendLine(" Instrumentamount = :pnReceivedamt,");
                    rcQuery.AppendLine(" Paymentmode = :pcPaymentmode, ");
                    rcQuery.AppendLine(" ParameterDescription = :pcParameterdescription, ");
                    rcQuery.AppendLine(" Bankaccountnumber = :pcBankaccountnumber,");
                    rcQuery.AppendLine(" Ifsc = :pcIfsc");
                    rcQuery.AppendLine(" Where Firmnumber = " + rmUser.FirmNumber + " ");
                    // The instrument update has no status condition, so it changes the instrument
                    // row even when the request row was left alone because of its status.
                    rcQuery.AppendLine(" And Entirerefno = :pnToken ");
                    rcQuery.AppendLine(" And nvl(Applicationcode, '') = :pcClientcode");
                    command.CommandText = Convert.ToString(rcQuery);
                    command.Parameters.Clear();
                    AddParameter(command, "pcBankcode", PayReq.BankCode);
                    AddParameter(command, "pnReceivedamt", PayReq.ReceivedAmt);
                    AddParameter(command, "pcPaymentmode", PayReq.PaymentMode);
                    AddParameter(command, "pcParameterdescription", PayReq.PaymentMode);
                    AddParameter(command, "pcBankaccountnumber", PayReq.BankAccountNumber);
                    AddParameter(command, "pcIfsc", PayReq.IFSCCode);
                    AddParameter(command, "pnToken", PayReq.Token);
                    AddParameter(command, "pcClientcode", PayReq.Clientcode);
                    command.Transaction = transaction;
                    command.BindByName = true;
                    int Updatetax = command.ExecuteNonQuery();

                    ErrMsg = "Saved Successfully";
                    // ---------------AuditTrail Purpose---------------//
                    string FV_QueryExecution = "Paymentrequest_Save";
                    int FV_ProcId = (int)Enumaration.OptionHistory.DALCall;
                    dalLDClassLibrary objdalLDClassLibrary = new dalLDClassLibrary(rmUser);
                    objdalLDClassLibrary.OptionHistory("DbCall", FV_QueryExecution, FV_ProcId);
                    command.Dispose();//kill
                    // Commit makes both updates permanent together; an exception before this point
                    // is rolled back in the catch block.
                    transaction.Commit();//save
                    command = null;
                }
                else if (PayReq.UserAction == "D")
                {
                    // Rejects the request by setting its status, then removes the matching
                    // application form inside the same transaction.
                    rcQuery.Clear();
                    rcQuery.AppendLine(" Update  reliance.Paymentrequest");
                    rcQuery.AppendLine(" Set Status = 'Rejected' ");
                    rcQuery.AppendLine(" Where Firmnumber =  " + rmUser.FirmNumber + " ");
                    rcQuery.AppendLine(" And Entirerefno =  :pnToken ");
                    rcQuery.AppendLine(" And nvl(Clientcode, '') = :pcClientcode");
                    // Matches on the day only: trunc removes the time that sysdate stored when the
                    // request was inserted. The date is sent as a "yyyyMMdd" string, for example
                    // 2024-03-05 becomes "20240305", and to_date converts it back to a date with
                    // that same format.
                    rcQuery.AppendLine(" And trunc(Paymentrequestdate) = to_date(:pcRequesteddate, 'YYYYMMDD')");
                    command.CommandText = Convert.ToString(rcQuery);
                    command.Parameters.Clear();
                    AddParameter(command, "pnToken", PayReq.Token);
                    AddParameter(command, "pcClientcode", PayReq.Clientcode);
                    AddParameter(command, "pcRequesteddate", PayReq.RequestedDate.ToString("yyyyMMdd"));
                    transaction = conn.BeginTransaction();//transaction sart
                    command.Transaction = transaction;
                    command.BindByName = true;
                    // The rejection is held in the open transaction until the checks below choose
                    // between commit and rollback.
                    int UpatepayRequest = command.ExecuteNonQuery();

                    ErrReturn = string.Empty;
                    rcQuery.Clear();
                    //---Inner Query for Check---//
                    rcQuery.AppendLine(" Select 1 From Reliance.Applicationform ");
                    rcQuery.AppendLine(" Where Firmnumber =  " + rmUser.FirmNumber + " ");
                    rcQuery.AppendLine(" And Token =  :pnToken ");
                    rcQuery.AppendLine(" And nvl(Bcode, '') = :pcClientcode");

                    dt = new DataTable();
                    // The check uses an adapter on the same connection, with its own named
                    // parameters bound for token and client.
                    Oracle.ManagedDataAccess.Client.OracleDataAdapter loAdapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(rcQuery.ToString(), conn);
                    loAdapter.SelectCommand.BindByName = true;
                    AddParameter(loAdapter.SelectCommand, "pnToken", PayReq.Token);
                    AddParameter(loAdapter.SelectCommand, "pcClientcode", PayReq.Clientcode);
                    // The adapter is handed to lcl before Fill, and lcl's message is then read as
                    // the check's status; an error throws into the catch block, which rolls back.
                    lcl.moDataadapter = loAdapter;
                    loAdapter.Fill(dt);
                    ErrReturn = lcl.gcErrormessage;
                    if (ErrorHelper.HasError(ErrReturn))
                        throw new Exception(ErrReturn);

                    // The application form is deleted only when the check above found its row for
                    // this token and client; otherwise the rejection is rolled back and
                    // "Operational Error" is returned.
                    if (dt.Rows.Count > 0)
                    {
                        ErrMsg = "Payment Request Rejected";
                        rcQuery.Clear();
                        // Deletes only forms whose Receiveddate falls on the requested day, using
                        // the same date string as the rejection above.
                        rcQuery.AppendLine(" Delete Reliance.Applicationform ");
                        rcQuery.AppendLine(" Where Firmnumber =  " + rmUser.FirmNumber + " ");
                        rcQuery.AppendLine(" And Token =  :pnToken ");
                        rcQuery.AppendLine(" And nvl(Bcode, '') = :pcClientcode");
                        rcQuery.AppendLine(" And trunc(Receiveddate) = to_date(:pcRequesteddate, 'YYYYMMDD')");
                        command.CommandText = Convert.ToString(rcQuery);
                        command.Parameters.Clear();
                        AddParameter(command, "pnToken", PayReq.Token);
                        AddParameter(command, "pcClientcode", PayReq.Clientcode);
                        AddParameter(command, "pcRequesteddate", PayReq.RequestedDate.ToString("yyyyMMdd"));
                        command.Transaction = transaction;
                        command.BindByName = true;
                        command.ExecuteNonQuery();

                        rcQuery.Clear();
                        // Re-checks without the date condition: if any form for this token and
                        // client is left, for example a second one received on another day, the
                        // rejection and the delete are both rolled back.
                        rcQuery.AppendLine(" Select 1 From Reliance.Applicationform ");
                        rcQuery.AppendLine(" Where Firmnumber =  " + rmUser.FirmNumber + " ");
                        rcQuery.AppendLine(" And Token =  :pnToken ");
                        rcQuery.AppendLine(" And nvl(Bcode, '') = :pcClientcode");

                        DataTable dtCheck = new DataTable();
                        loAdapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(rcQuery.ToString(), conn);
                        loAdapter.SelectCommand.BindByName = true;
                        AddParameter(loAdapter.SelectCommand, "pnToken", PayReq.Token);
                        AddParameter(loAdapter.SelectCommand, "pcClientcode", PayReq.Clientcode);
                        lcl.moDataadapter = loAdapter;
                        loAdapter.Fill(dtCheck);
                        ErrReturn = lcl.gcErrormessage;
                        if (ErrorHelper.HasError(ErrReturn))
                            throw new Exception(ErrReturn);

                        if (dtCheck.Rows.Count > 0)
                        {
                            // Setting command to null marks this path as rolled back, so the final
                            // commit check skips it.
                            command.Dispose();
                            if (transaction != null)
                                transaction.Rollback();//--rollback
                            command = null;
                            ErrMsg = "Operational Error";
                        }
                        // This audit entry is written whether or not the rollback above took
                        // place.
                        string FV_QueryExecution = "Deleted ApplicationForm";
                        int FV_ProcId = (int)Enumaration.OptionHistory.DALCall;
                        dalLDClassLibrary objdalLDClassLibrary = new dalLDClassLibrary(rmUser);
                        objdalLDClassLibrary.OptionHistory("DbCall", FV_QueryExecution, FV_ProcId);
                    }

                    else
                    {
                        // No form was found for the token and client, so the rejection itself is
                        // undone.
                        command.Dispose();//kill
                        if (transaction != null)
                            transaction.Rollback();//--rollback
                        command = null;
                        ErrMsg = "Operational Error";
                    }
                    // command is still set only on the path where forms were deleted and none
                    // remain, so that is the one "D" path that commits.
                    if (command != null)
                    {
                        command.Dispose();//kill
                        transaction.Commit();//save
                        command = null;
                    }

                }

                else
                {
                    // Reached when UserAction is none of "U", "E" or "D".
                    ErrMsg = "Operation Already Pay";
                }
                return ErrMsg;
            }
            catch (Exception Ex)
            {
                // Logs the message and stack trace, rolls back any started transaction and returns
                // the exception's message as the result.
                command.Dispose();
                LogMessage("Error:" + Ex.Message + ":-" + Ex.StackTrace);
                if (transaction != null)
                    transaction.Rollback();//--rollback
                command = null;
                return Ex.Message.ToString();
            }
            finally
            {
                //--kill Propertys--//
                DBConnection.Kill(lcl);
                // The connection is disposed on every return from the try block, including the
                // early error returns.
                conn.Dispose();
            }
        }
    }
}
