/*
 * Reads and saves per-settlement marking data for scrips. One lookup method picks one of four
 * daytoday queries by option name. Four update methods write no-delivery flags, havala rates and
 * margins, volatility rates and margins, and daily margins back to the blsc table. The constructor
 * builds an ldclasslibrary and passes it with the current user to DBConnection.Initconnection;
 * every method later reads gcErrormessage from that shared object, the updates also read
 * gcFirmnumber from it, and every method ends by passing it to DBConnection.Kill. Each update runs
 * a setup check, opens its own Oracle connection, array-binds parallel arrays into one
 * transaction, commits, and then records the action with OptionHistory.
 */
using Velmera;
using System;
using System.Data;
using System.Linq;

namespace DAL
{
    public class dalNoDeliveryMarking
    {
        /// <summary>
        /// Current user: supplies the data string, user name and password for the update
        /// connections and is passed to every dalLDClassLibrary created here.
        /// </summary>
        Model.modUser CurrUserObj;
        /// <summary>
        /// Created once per instance in the constructor and shared by all methods: the daytoday
        /// queries receive it, error text and the firm number are read back from it, and each
        /// method ends by handing it to DBConnection.Kill.
        /// </summary>
        ldclasslibrary oAppClassLibrary = null;

        public dalNoDeliveryMarking(Model.modUser vCurrUserObj)
        {
            oAppClassLibrary = new ldclasslibrary();

            CurrUserObj = vCurrUserObj;

            // The library object is prepared together with the user here before any method queries
            // through it; the returned string stays in a local and is not used afterwards.
            string Version = DBConnection.Initconnection(CurrUserObj, oAppClassLibrary);
        }

        /// <summary>
        /// Returns the table for the query named by tcOptionName and passes the settlement filter
        /// and angle selection through unchanged. An option name that matches none of the four
        /// cases runs no query and returns the empty DataTable created below, still logged with an
        /// empty message and program id 0. Any exception, including the CustomException raised when
        /// the library reports an error, goes to DALException.SendException, and the method then
        /// returns null.
        /// </summary>
        public DataTable GetNoDeliveryInformation(string tcSettlementfilter, int tnAngleselection, string tcOptionName)
        {
            // Starts as an empty table, so an unmatched option name yields zero rows rather than
            // null.
            DataTable oCursor = new DataTable();
            daytodaymasters.daytoday oexec = new daytodaymasters.daytoday();
            string lcErrormessage = string.Empty;
            string vxmlstr1 = string.Empty;
            int lnProgramid = 0;
            try
            {
                // The same four option names drive both this switch and the logging switch below,
                // so a new option has to be added to both.
                switch (tcOptionName)
                {
                    case "GetNoDeliveryInformation":
                        oCursor = oexec.getNoDeliveryInformation(tcSettlementfilter, tnAngleselection, oAppClassLibrary);
                        break;
                    case "GetDailyMarkingInfo":
                        oCursor = oexec.getDailymargin(tcSettlementfilter, tnAngleselection, oAppClassLibrary);
                        break;
                    case "GetBadlaInfo":
                        oCursor = oexec.getBadlarate(tcSettlementfilter, tnAngleselection, oAppClassLibrary);
                        break;
                    case "GetVolatilityInfo":
                        oCursor = oexec.getVolatilityrate(tcSettlementfilter, tnAngleselection, oAppClassLibrary);
                        break;
                }

                // Errors from the chosen query are read from gcErrormessage on the shared library
                // object. The result table is returned only if ErrorHelper.HasError finds none.
                lcErrormessage = oAppClassLibrary.gcErrormessage;

                // Thrown inside the try so the catch below reports it and the caller gets null
                // instead of a table.
                if (ErrorHelper.HasError(lcErrormessage)) throw new Model.CustomException("DAL : Error in Executing DAL Function", lcErrormessage);

                // Pairs each option with the message and program id sent to OptionHistory; the
                // update methods reuse ids 71, 72, 75 and 77 for the matching save.
                switch (tcOptionName)
                {
                    case "GetNoDeliveryInformation":
                        vxmlstr1 = "Execution of Sub Program : getNoDeliveryInformation";
                        lnProgramid = 71;
                        break;
                    case "GetDailyMarkingInfo":
                        vxmlstr1 = "Execution of Sub Program : getDailymarginRate";
                        lnProgramid = 72;
                        break;
                    case "GetBadlaInfo":
                        vxmlstr1 = "Execution of Sub Program : GetBadlaRate";
                        lnProgramid = 75;
                        break;
                    case "GetVolatilityInfo":
                        vxmlstr1 = "Execution of Sub Program : GetVolatilityRate";
                        lnProgramid = 77;
                        break;
                }
                // Every method in this class sends this same program name to OptionHistory, the
                // update methods included.
                string vProgname = "dalNoDeliveryMarking.GetNoDeliveryInformation";
                dalLDClassLibrary dalLdObj = new dalLDClassLibrary(this.CurrUserObj);
                // Reached only after a successful query, so lookups that fail are not recorded in
                // the history.
                dalLdObj.OptionHistory(vProgname, vxmlstr1, lnProgramid);

                return oCursor;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so callers have to treat a null result as
                // failure.
                DALException.SendException(ex);
                return null;
            }
            finally
            {
                // Runs on success and failure alike, after the return value has been decided.
                DBConnection.Kill(oAppClassLibrary);
            }
        }

        /// <summary>
        /// Sets blsc.nodelivery for a batch of rows in one transaction. The five arrays are
        /// parallel: element i of each one belongs to the same row, and the length of tcScripcode
        /// sets how many rows are bound. Returns "SUCCESS" once the batch is committed. Exceptions
        /// are not caught here and reach the caller after the finally block has closed the
        /// connection.
        /// </summary>
        public string UpdateNoDeliMark(string[] tcScripcode, string[] tcexchange, string[] tcbooktypecode, int[] tnvallan, string[] tcNodelivery)
        {
            string VResult = "ERROR";
            // Declared outside the try so that the finally block can reach the connection through
            // the transaction and close it.
            Oracle.ManagedDataAccess.Client.OracleTransaction ora_Tned = null;
            try
            {
                String lcBalsheetno = String.Empty;
                String lcDataconn = String.Empty;
                String lcUpdateQry = String.Empty;
                // The connection details come from the current user object, and the update below
                // runs on a separate Oracle connection opened by this method.
                string lcDataStr = CurrUserObj.DataString;
                string luUsername = CurrUserObj.UserName;
                string luPass = CurrUserObj.Password;

                String lcErrormessage = String.Empty;

                DataTable loMisc = new DataTable();
                // Setup key for the check before updating; it is also inserted into the error text
                // below.
                string lcSolknowTabParamerters = "FMLS";
                string lcJoinType = "INNER";

                DataTable loRetvalue = new System.Data.DataTable();
                String lcSqlString;
                lcSqlString = "";
                lcSqlString = "SELECT * ";
                // The user name is quoted by doubling single quotes, so a name a'b is sent as
                // 'a''b'. A null name becomes an empty string.
                lcSqlString += System.String.Format(" FROM MIST WHERE INSID in (619647,619646) and username = '{0}';", (CurrUserObj.UserName ?? String.Empty).Replace("'", "''"));
                // The select and an anonymous PL/SQL block calling proc_getfmlofusers with FMLS
                // and INNER are sent to LD_DataTable as one string.
                lcSqlString += System.String.Format("begin proc_getfmlofusers('{0}', '{1}'); end;", lcSolknowTabParamerters, lcJoinType);

                dalLDClassLibrary oDALLDlib = new dalLDClassLibrary(CurrUserObj);
                // loMisc only decides whether the setup exists; its rows are not read.
                loMisc = oDALLDlib.LD_DataTable(lcSqlString);
                lcErrormessage = oAppClassLibrary.gcErrormessage;
                // The error text is taken from this class's shared library object, not from
                // oDALLDlib.
                if (ErrorHelper.HasError(lcErrormessage)) DALException.SendMessage(lcErrormessage);

                // A null or empty result counts as missing setup and is reported through
                // DALException.SendMessage, naming the key.
                if (loMisc == null || loMisc.Rows.Count == 0)
                {
                    lcErrormessage = "Multi exchange FMLS Not Configured in setup table : " + lcSolknowTabParamerters + ", Contact System administrator";
                    DALException.SendMessage(lcErrormessage);
                }


                // Rows are matched on firm, scrip, exchange, book type and vallan. The clause
                // "where 1 = 1" lets every condition start with "and".
                lcUpdateQry += " Update blsc set ";
                lcUpdateQry += " blsc.nodelivery = :nodelivery ";
                lcUpdateQry += " where 1 = 1 ";
                // dbms_lob.substr(pin_no, length - 4, 1) keeps all but the last four characters of
                // pin_no. With firm number 12, that prefix must equal '<12>', so an 8-character
                // pin_no matches only if its first four characters are '<12>'. The firm number is
                // written into the text; the other values are bound.
                lcUpdateQry += " and dbms_lob.substr(blsc.pin_no,length(blsc.pin_no) - 4,1) = '<" + oAppClassLibrary.gcFirmnumber + ">' ";
                lcUpdateQry += " and blsc.scripcode = :scripcode ";
                lcUpdateQry += " and blsc.exchange = :exchange ";
                lcUpdateQry += " and blsc.booktype = :booktype ";
                lcUpdateQry += " and blsc.vallan = :vallan ";

                // A fresh connection is built from the user's data string, user name and password
                // on every call.
                lcDataconn = "Data Source=" + lcDataStr + ";User ID=" + luUsername + ";Password =" + luPass + "";
                var conn = new Oracle.ManagedDataAccess.Client.OracleConnection(lcDataconn);
                conn.Open();
                var ora_Cm = conn.CreateCommand();
                ora_Cm.CommandText = lcUpdateQry;
                ora_Cm.CommandType = CommandType.Text;
                // The command is tied to this transaction, so the updates for all array indices
                // take effect together at Commit.
                ora_Tned = conn.BeginTransaction();
                ora_Cm.Transaction = ora_Tned;
                // Binding by name pairs :nodelivery and the other placeholders with parameters of
                // the same name, so the order in which they are added does not matter.
                ora_Cm.BindByName = true;
                // With array binding the statement runs once per index: 3 scrip codes give
                // ArrayBindCount 3 and three updates in one call. Convert.ToInt16 throws
                // OverflowException if more than 32767 codes are passed.
                ora_Cm.ArrayBindCount = Convert.ToInt16(tcScripcode.Count());

                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Nodelivery = new Oracle.ManagedDataAccess.Client.OracleParameter("nodelivery", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Scripcode = new Oracle.ManagedDataAccess.Client.OracleParameter("scripcode", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Exchange = new Oracle.ManagedDataAccess.Client.OracleParameter("exchange", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 4, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Booktype = new Oracle.ManagedDataAccess.Client.OracleParameter("booktype", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 2, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Vallan = new Oracle.ManagedDataAccess.Client.OracleParameter("vallan", Oracle.ManagedDataAccess.Client.OracleDbType.Int32, 7, ParameterDirection.Input);

                // Each Value is a whole array rather than a single value, as array binding
                // requires; index i of every array feeds the same execution.
                orpa_Nodelivery.Value = tcNodelivery;
                orpa_Scripcode.Value = tcScripcode;
                orpa_Exchange.Value = tcexchange;
                orpa_Booktype.Value = tcbooktypecode;
                orpa_Vallan.Value = tnvallan;

                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Nodelivery = ora_Cm.Parameters.Add(orpa_Nodelivery);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Scripcode = ora_Cm.Parameters.Add(orpa_Scripcode);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Exchange = ora_Cm.Parameters.Add(orpa_Exchange);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Booktype = ora_Cm.Parameters.Add(orpa_Booktype);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Vallan = ora_Cm.Parameters.Add(orpa_Vallan);

                // RetVal is the total number of rows changed across all indices and is not
                // checked, so an index that matches no row raises no error.
                int RetVal = ora_Cm.ExecuteNonQuery();
                ora_Cm.Parameters.Clear();
                ora_Cm.Dispose();
                ora_Cm = null;
                // Commit comes after the command has been disposed; the connection stays open
                // until the finally block.
                ora_Tned.Commit();
                VResult = "SUCCESS";
                string vxmlstr1 = String.Empty;
                Int32 lnProgramId = 0;
                // Logging runs only after Commit, so a batch that fails is not recorded.
                vxmlstr1 = "Saving No Delivery Marking Sett type-wise";
                lnProgramId = 71;
                string vProgname = "dalNoDeliveryMarking.GetNoDeliveryInformation";
                dalLDClassLibrary dalLdObj = new dalLDClassLibrary(this.CurrUserObj);
                dalLdObj.OptionHistory(vProgname, vxmlstr1, lnProgramId);
            }
            finally
            {
                // Closes and disposes the connection opened above, reached through the
                // transaction, whether or not Commit ran.
                if (ora_Tned != null)
                {
                    ora_Tned.Connection.Close();
                    ora_Tned.Connection.Dispose();
                }
                // Kill runs on the shared library object even though the update itself used this
                // method's own connection.
                DBConnection.Kill(oAppClassLibrary);
            }

            return VResult;
        }

        /// <summary>
        /// Sets the havala market rate, buyer margin and seller margin in blsc for a batch of rows.
        /// It uses the same setup check, row match, array binding and transaction flow as
        /// UpdateNoDeliMark. Element i of each of the seven arrays belongs to row i. The three
        /// double arrays fill havalmktrate, havalbuymargin and havalsellmargin.
        /// </summary>
        public string UpdateHavalaMktRate(string[] tcScripcode, string[] tcexchange, string[] tcbooktypecode, int[] tnvallan, double[] tcHavalMktRate, double[] tcBuyerMargin, double[] tcSellerMargin)
        {
            string VResult = "ERROR";
            Oracle.ManagedDataAccess.Client.OracleTransaction ora_Tned = null;
            try
            {
                String lcBalsheetno = String.Empty;
                String lcDataconn = String.Empty;
                String lcUpdateQry = String.Empty;
                string lcDataStr = CurrUserObj.DataString;
                string luUsername = CurrUserObj.UserName;
                string luPass = CurrUserObj.Password;

                String lcErrormessage = String.Empty;

                DataTable loMisc = new DataTable();
                string lcSolknowTabParamerters = "FMLS";
                string lcJoinType = "INNER";

                DataTable loRetvalue = new System.Data.DataTable();
                String lcSqlString;
                lcSqlString = "";
                lcSqlString = "SELECT * ";
                // Same quoted-user select as in UpdateNoDeliMark: single quotes are doubled and a
                // null name becomes empty.
                lcSqlString += System.String.Format(" FROM MIST WHERE INSID in (619647,619646) and username = '{0}';", (CurrUserObj.UserName ?? String.Empty).Replace("'", "''"));
                lcSqlString += System.String.Format("begin proc_getfmlofusers('{0}', '{1}'); end;", lcSolknowTabParamerters, lcJoinType);

                dalLDClassLibrary oDALLDlib = new dalLDClassLibrary(CurrUserObj);
                loMisc = oDALLDlib.LD_DataTable(lcSqlString);
                lcErrormessage = oAppClassLibrary.gcErrormessage;
                // Errors from the setup query are read from the shared library object before the
                // result is examined.
                if (ErrorHelper.HasError(lcErrormessage)) DALException.SendMessage(lcErrormessage);

                // A missing FMLS setup is reported through SendMessage before the update is built.
                if (loMisc == null || loMisc.Rows.Count == 0)
                {
                    lcErrormessage = "Multi exchange FMLS Not Configured in setup table : " + lcSolknowTabParamerters + ", Contact System administrator";
                    DALException.SendMessage(lcErrormessage);
                }


                // Three columns are set per row; the where clause is the same as in the
                // no-delivery update.
                lcUpdateQry += " Update blsc set ";
                lcUpdateQry += " blsc.havalmktrate = :havalmktrate ";
                lcUpdateQry += ", blsc.havalbuymargin = :havalbuymargin ";
                lcUpdateQry += ", blsc.havalsellmargin = :havalsellmargin ";
                lcUpdateQry += " where 1 = 1 ";
                // Only the firm number is placed into the text; scrip, exchange, book type and
                // vallan are bound per index.
                lcUpdateQry += " and dbms_lob.substr(blsc.pin_no,length(blsc.pin_no) - 4,1) = '<" + oAppClassLibrary.gcFirmnumber + ">' ";
                lcUpdateQry += " and blsc.scripcode = :scripcode ";
                lcUpdateQry += " and blsc.exchange = :exchange ";
                lcUpdateQry += " and blsc.booktype = :booktype ";
                lcUpdateQry += " and blsc.vallan = :vallan ";

                lcDataconn = "Data Source=" + lcDataStr + ";User ID=" + luUsername + ";Password =" + luPass + "";
                var conn = new Oracle.ManagedDataAccess.Client.OracleConnection(lcDataconn);
                conn.Open();
                var ora_Cm = conn.CreateCommand();
                ora_Cm.CommandText = lcUpdateQry;
                ora_Cm.CommandType = CommandType.Text;
                ora_Tned = conn.BeginTransaction();
                ora_Cm.Transaction = ora_Tned;
                ora_Cm.BindByName = true;
                // The bind count comes from tcScripcode alone; the three rate arrays line up with
                // it index for index.
                ora_Cm.ArrayBindCount = Convert.ToInt16(tcScripcode.Count());

                // Rates and margins are bound as Double arrays; the key columns use the same types
                // and sizes as in the other updates.
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Havalmktrate = new Oracle.ManagedDataAccess.Client.OracleParameter("havalmktrate", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Havalbuymargin = new Oracle.ManagedDataAccess.Client.OracleParameter("havalbuymargin", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Havalsellmargin = new Oracle.ManagedDataAccess.Client.OracleParameter("havalsellmargin", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Scripcode = new Oracle.ManagedDataAccess.Client.OracleParameter("scripcode", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Exchange = new Oracle.ManagedDataAccess.Client.OracleParameter("exchange", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 4, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Booktype = new Oracle.ManagedDataAccess.Client.OracleParameter("booktype", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 2, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Vallan = new Oracle.ManagedDataAccess.Client.OracleParameter("vallan", Oracle.ManagedDataAccess.Client.OracleDbType.Int32, 7, ParameterDirection.Input);

                orpa_Havalmktrate.Value = tcHavalMktRate;
                orpa_Havalbuymargin.Value = tcBuyerMargin;
                orpa_Havalsellmargin.Value = tcSellerMargin;
                orpa_Scripcode.Value = tcScripcode;
                orpa_Exchange.Value = tcexchange;
                orpa_Booktype.Value = tcbooktypecode;
                orpa_Vallan.Value = tnvallan;

                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Havalmktrate = ora_Cm.Parameters.Add(orpa_Havalmktrate);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Havalbuymargin = ora_Cm.Parameters.Add(orpa_Havalbuymargin);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Havalsellmargin = ora_Cm.Parameters.Add(orpa_Havalsellmargin);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Scripcode = ora_Cm.Parameters.Add(orpa_Scripcode);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Exchange = ora_Cm.Parameters.Add(orpa_Exchange);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Booktype = ora_Cm.Parameters.Add(orpa_Booktype);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Vallan = ora_Cm.Parameters.Add(orpa_Vallan);

                // A single call updates one row set per index inside the open transaction.
                int RetVal = ora_Cm.ExecuteNonQuery();
                ora_Cm.Parameters.Clear();
                ora_Cm.Dispose();
                // Nothing is committed unless every bound index executed without an exception.
                ora_Tned.Commit();
                ora_Cm = null;
                VResult = "SUCCESS";
                string vxmlstr1 = String.Empty;
                Int32 lnProgramId = 0;
                vxmlstr1 = "Saving Havala Mrkt Rate Sett type-wise";
                // Program id 75 is the same id the GetBadlaInfo lookup logs with.
                lnProgramId = 75;
                string vProgname = "dalNoDeliveryMarking.GetNoDeliveryInformation";
                dalLDClassLibrary dalLdObj = new dalLDClassLibrary(this.CurrUserObj);
                dalLdObj.OptionHistory(vProgname, vxmlstr1, lnProgramId);
            }
            finally
            {
                // Closes the connection that was opened for this batch, whether or not the commit
                // happened.
                if (ora_Tned != null)
                {
                    ora_Tned.Connection.Close();
                    ora_Tned.Connection.Dispose();
                }
                DBConnection.Kill(oAppClassLibrary);
            }

            return VResult;
        }
        /// <summary>
        /// Writes volbuyper, volsellper, purmargin and salmargin in blsc for a batch of rows, using
        /// the same flow as UpdateNoDeliMark. The four double arrays are bound in that order to
        /// those columns, and each index across all eight arrays describes one row.
        /// </summary>
        public string UpdateVolatilityRate(string[] tcScripcode, string[] tcexchange, string[] tcbooktypecode, int[] tnvallan
            , double[] tcVolbuyper, double[] tcVolsellper, double[] tcPurmargin, double[] tcSalmargin)
        {
            string VResult = "ERROR";
            Oracle.ManagedDataAccess.Client.OracleTransaction ora_Tned = null;
            try
            {
                String lcBalsheetno = String.Empty;
                String lcDataconn = String.Empty;
                String lcUpdateQry = String.Empty;
                string lcDataStr = CurrUserObj.DataString;
                string luUsername = CurrUserObj.UserName;
                string luPass = CurrUserObj.Password;

                String lcErrormessage = String.Empty;

                DataTable loMisc = new DataTable();
                string lcSolknowTabParamerters = "FMLS";
                string lcJoinType = "INNER";

                DataTable loRetvalue = new System.Data.DataTable();
                String lcSqlString;
                lcSqlString = "";
                lcSqlString = "SELECT * ";
                lcSqlString += System.String.Format(" FROM MIST WHERE INSID in (619647,619646) and username = '{0}';", (CurrUserObj.UserName ?? String.Empty).Replace("'", "''"));
                lcSqlString += System.String.Format("begin proc_getfmlofusers('{0}', '{1}'); end;", lcSolknowTabParamerters, lcJoinType);

                dalLDClassLibrary oDALLDlib = new dalLDClassLibrary(CurrUserObj);
                loMisc = oDALLDlib.LD_DataTable(lcSqlString);
                lcErrormessage = oAppClassLibrary.gcErrormessage;
                // Failures of the setup query show up in the shared library's error text and are
                // reported before the row check.
                if (ErrorHelper.HasError(lcErrormessage)) DALException.SendMessage(lcErrormessage);

                if (loMisc == null || loMisc.Rows.Count == 0)
                {
                    lcErrormessage = "Multi exchange FMLS Not Configured in setup table : " + lcSolknowTabParamerters + ", Contact System administrator";
                    DALException.SendMessage(lcErrormessage);
                }


                // Four columns are set per row; the rows are matched the same way as in the other
                // updates.
                lcUpdateQry += " Update blsc set ";
                lcUpdateQry += " blsc.volbuyper = :volbuyper ";
                lcUpdateQry += ", blsc.volsellper = :volsellper ";
                lcUpdateQry += ", blsc.purmargin = :purmargin ";
                lcUpdateQry += ", blsc.salmargin = :salmargin ";
                lcUpdateQry += " where 1 = 1 ";
                lcUpdateQry += " and dbms_lob.substr(blsc.pin_no,length(blsc.pin_no) - 4,1) = '<" + oAppClassLibrary.gcFirmnumber + ">' ";
                lcUpdateQry += " and blsc.scripcode = :scripcode ";
                lcUpdateQry += " and blsc.exchange = :exchange ";
                lcUpdateQry += " and blsc.booktype = :booktype ";
                lcUpdateQry += " and blsc.vallan = :vallan ";

                lcDataconn = "Data Source=" + lcDataStr + ";User ID=" + luUsername + ";Password =" + luPass + "";
                var conn = new Oracle.ManagedDataAccess.Client.OracleConnection(lcDataconn);
                conn.Open();
                var ora_Cm = conn.CreateCommand();
                ora_Cm.CommandText = lcUpdateQry;
                ora_Cm.CommandType = CommandType.Text;
                ora_Tned = conn.BeginTransaction();
                ora_Cm.Transaction = ora_Tned;
                ora_Cm.BindByName = true;
                // Row count for the array bind; more than 32767 scrip codes make Convert.ToInt16
                // throw before anything runs.
                ora_Cm.ArrayBindCount = Convert.ToInt16(tcScripcode.Count());

                // Placeholder names in the query text and these parameter names must stay
                // identical, because binding is by name.
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Volbuyper = new Oracle.ManagedDataAccess.Client.OracleParameter("volbuyper", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Volsellper = new Oracle.ManagedDataAccess.Client.OracleParameter("volsellper", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Purmargin = new Oracle.ManagedDataAccess.Client.OracleParameter("purmargin", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Salmargin = new Oracle.ManagedDataAccess.Client.OracleParameter("salmargin", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Scripcode = new Oracle.ManagedDataAccess.Client.OracleParameter("scripcode", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Exchange = new Oracle.ManagedDataAccess.Client.OracleParameter("exchange", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 4, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Booktype = new Oracle.ManagedDataAccess.Client.OracleParameter("booktype", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 2, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Vallan = new Oracle.ManagedDataAccess.Client.OracleParameter("vallan", Oracle.ManagedDataAccess.Client.OracleDbType.Int32, 7, ParameterDirection.Input);

                orpa_Volbuyper.Value = tcVolbuyper;
                orpa_Volsellper.Value = tcVolsellper;
                orpa_Purmargin.Value = tcPurmargin;
                orpa_Salmargin.Value = tcSalmargin;
                orpa_Scripcode.Value = tcScripcode;
                orpa_Exchange.Value = tcexchange;
                orpa_Booktype.Value = tcbooktypecode;
                orpa_Vallan.Value = tnvallan;

                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Volbuyper = ora_Cm.Parameters.Add(orpa_Volbuyper);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Volsellper = ora_Cm.Parameters.Add(orpa_Volsellper);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Purmargin = ora_Cm.Parameters.Add(orpa_Purmargin);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Salmargin = ora_Cm.Parameters.Add(orpa_Salmargin);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Scripcode = ora_Cm.Parameters.Add(orpa_Scripcode);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Exchange = ora_Cm.Parameters.Add(orpa_Exchange);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Booktype = ora_Cm.Parameters.Add(orpa_Booktype);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Vallan = ora_Cm.Parameters.Add(orpa_Vallan);

                // The updates for all indices stay pending until Commit below.
                int RetVal = ora_Cm.ExecuteNonQuery();
                ora_Cm.Parameters.Clear();
                ora_Cm.Dispose();
                ora_Tned.Commit();
                ora_Cm = null;
                VResult = "SUCCESS";
                string vxmlstr1 = String.Empty;
                Int32 lnProgramId = 0;
                vxmlstr1 = "Saving Volatility Rate Sett type-wise";
                // Program id 77 is the same id the GetVolatilityInfo lookup logs with.
                lnProgramId = 77;
                string vProgname = "dalNoDeliveryMarking.GetNoDeliveryInformation";
                dalLDClassLibrary dalLdObj = new dalLDClassLibrary(this.CurrUserObj);
                dalLdObj.OptionHistory(vProgname, vxmlstr1, lnProgramId);
            }
            finally
            {
                // Releases this call's own connection; the shared library object is handled
                // separately by Kill.
                if (ora_Tned != null)
                {
                    ora_Tned.Connection.Close();
                    ora_Tned.Connection.Dispose();
                }
                DBConnection.Kill(oAppClassLibrary);
            }

            return VResult;
        }

        /// <summary>
        /// Writes pdmargin and sdmargin in blsc for a batch of rows, using the same flow as the
        /// other updates. tcPdmargin goes to pdmargin and tcSdmargin to sdmargin, index by index
        /// alongside the four key arrays.
        /// </summary>
        public string UpdateDailymarginRate(string[] tcScripcode, string[] tcexchange, string[] tcbooktypecode, int[] tnvallan
            , double[] tcPdmargin, double[] tcSdmargin)
        {
            string VResult = "ERROR";
            Oracle.ManagedDataAccess.Client.OracleTransaction ora_Tned = null;
            try
            {
                String lcBalsheetno = String.Empty;
                String lcDataconn = String.Empty;
                String lcUpdateQry = String.Empty;
                string lcDataStr = CurrUserObj.DataString;
                string luUsername = CurrUserObj.UserName;
                string luPass = CurrUserObj.Password;

                String lcErrormessage = String.Empty;

                DataTable loMisc = new DataTable();
                string lcSolknowTabParamerters = "FMLS";
                string lcJoinType = "INNER";

                DataTable loRetvalue = new System.Data.DataTable();
                String lcSqlString;
                lcSqlString = "";
                lcSqlString = "SELECT * ";
                // Same user-scoped setup select as in the other update methods, with single quotes
                // doubled.
                lcSqlString += System.String.Format(" FROM MIST WHERE INSID in (619647,619646) and username = '{0}';", (CurrUserObj.UserName ?? String.Empty).Replace("'", "''"));
                lcSqlString += System.String.Format("begin proc_getfmlofusers('{0}', '{1}'); end;", lcSolknowTabParamerters, lcJoinType);

                dalLDClassLibrary oDALLDlib = new dalLDClassLibrary(CurrUserObj);
                loMisc = oDALLDlib.LD_DataTable(lcSqlString);
                lcErrormessage = oAppClassLibrary.gcErrormessage;
                if (ErrorHelper.HasError(lcErrormessage)) DALException.SendMessage(lcErrormessage);

                if (loMisc == null || loMisc.Rows.Count == 0)
                {
                    lcErrormessage = "Multi exchange FMLS Not Configured in setup table : " + lcSolknowTabParamerters + ", Contact System administrator";
                    DALException.SendMessage(lcErrormessage);
                }


                lcUpdateQry += " Update blsc set ";
                // The placeholders are :purmargin and :salmargin even though the columns are
                // pdmargin and sdmargin. The parameters below use those same names, so binding by
                // name still pairs them.
                lcUpdateQry += " blsc.pdmargin = :purmargin ";
                lcUpdateQry += ", blsc.sdmargin = :salmargin ";
                lcUpdateQry += " where 1 = 1 ";
                lcUpdateQry += " and dbms_lob.substr(blsc.pin_no,length(blsc.pin_no) - 4,1) = '<" + oAppClassLibrary.gcFirmnumber + ">' ";
                lcUpdateQry += " and blsc.scripcode = :scripcode ";
                lcUpdateQry += " and blsc.exchange = :exchange ";
                lcUpdateQry += " and blsc.booktype = :booktype ";
                lcUpdateQry += " and blsc.vallan = :vallan ";

                lcDataconn = "Data Source=" + lcDataStr + ";User ID=" + luUsername + ";Password =" + luPass + "";
                var conn = new Oracle.ManagedDataAccess.Client.OracleConnection(lcDataconn);
                conn.Open();
                var ora_Cm = conn.CreateCommand();
                ora_Cm.CommandText = lcUpdateQry;
                ora_Cm.CommandType = CommandType.Text;
                ora_Tned = conn.BeginTransaction();
                ora_Cm.Transaction = ora_Tned;
                ora_Cm.BindByName = true;
                // One execution per element of tcScripcode; the two margin arrays and the key
                // arrays follow the same indices.
                ora_Cm.ArrayBindCount = Convert.ToInt16(tcScripcode.Count());

                // These parameter names must stay "purmargin" and "salmargin" to match the
                // placeholders in the query text.
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Pdmargin = new Oracle.ManagedDataAccess.Client.OracleParameter("purmargin", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Sdmargin = new Oracle.ManagedDataAccess.Client.OracleParameter("salmargin", Oracle.ManagedDataAccess.Client.OracleDbType.Double, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Scripcode = new Oracle.ManagedDataAccess.Client.OracleParameter("scripcode", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 25, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Exchange = new Oracle.ManagedDataAccess.Client.OracleParameter("exchange", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 4, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Booktype = new Oracle.ManagedDataAccess.Client.OracleParameter("booktype", Oracle.ManagedDataAccess.Client.OracleDbType.Char, 2, ParameterDirection.Input);
                Oracle.ManagedDataAccess.Client.OracleParameter orpa_Vallan = new Oracle.ManagedDataAccess.Client.OracleParameter("vallan", Oracle.ManagedDataAccess.Client.OracleDbType.Int32, 7, ParameterDirection.Input);

                orpa_Pdmargin.Value = tcPdmargin;
                orpa_Sdmargin.Value = tcSdmargin;
                orpa_Scripcode.Value = tcScripcode;
                orpa_Exchange.Value = tcexchange;
                orpa_Booktype.Value = tcbooktypecode;
                orpa_Vallan.Value = tnvallan;

                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Pdmargin = ora_Cm.Parameters.Add(orpa_Pdmargin);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Sdmargin = ora_Cm.Parameters.Add(orpa_Sdmargin);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Scripcode = ora_Cm.Parameters.Add(orpa_Scripcode);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Exchange = ora_Cm.Parameters.Add(orpa_Exchange);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Booktype = ora_Cm.Parameters.Add(orpa_Booktype);
                Oracle.ManagedDataAccess.Client.OracleParameter Oram_Vallan = ora_Cm.Parameters.Add(orpa_Vallan);

                // The batch runs inside the transaction started above and is committed only if
                // this call returns normally.
                int RetVal = ora_Cm.ExecuteNonQuery();
                ora_Cm.Parameters.Clear();
                ora_Cm.Dispose();
                ora_Tned.Commit();
                ora_Cm = null;
                VResult = "SUCCESS";
                string vxmlstr1 = String.Empty;
                Int32 lnProgramId = 0;
                // Logged with the same message and id 72 as the GetDailyMarkingInfo lookup, so a
                // save and a read look alike in the history.
                vxmlstr1 = "Execution of Sub Program : getDailymarginRate";
                lnProgramId = 72;
                string vProgname = "dalNoDeliveryMarking.GetNoDeliveryInformation";
                dalLDClassLibrary dalLdObj = new dalLDClassLibrary(this.CurrUserObj);
                dalLdObj.OptionHistory(vProgname, vxmlstr1, lnProgramId);
            }
            finally
            {
                // The connection opened for this call is closed here on both the success and the
                // exception paths.
                if (ora_Tned != null)
                {
                    ora_Tned.Connection.Close();
                    ora_Tned.Connection.Dispose();
                }
                DBConnection.Kill(oAppClassLibrary);
            }

            return VResult;
        }
    }
}
