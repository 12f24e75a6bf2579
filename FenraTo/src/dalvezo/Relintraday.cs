/*
 * Reads intraday delivery rows from Oracle for one client or for the whole firm, imports a
 * pay-request XML file into three intraday tables, and turns a pay-request file plus two
 * last-number response files into a pipe-separated transfer file and a matching balance file. Each
 * method takes the shared library object and uses its connection gcConn, firm number gcFirmnumber
 * and reusable adapter moDataadapter. Results are reported through gcErrormessage instead of by
 * throwing, and a failure returns null or false. Caught exceptions are logged through
 * WriteToErrorLog together with the query text that was running. Each method needs gcConn open on
 * entry, and most exits close it, so it must be reopened before the next call.
 */
using Velmera;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace dalvezo
{
    /// <summary>
    /// Has no fields of its own. All state shared between calls lives on the ldclasslibrary
    /// instance passed to each method, and the methods only communicate through it and through the
    /// database.
    /// </summary>
    public class Relintraday
    {
        public Relintraday()
        {
        }

        /// <summary>
        /// Returns one client's intraday rows for that client's latest trade date as a table named
        /// IntraDay_Fillgrid, or null. gcErrormessage holds the row count on success and the reason
        /// otherwise. tcClientCode is bound to every party_code placeholder in the query.
        /// </summary>
        public DataTable Dalvezo_Client_GridDetails(string tcClientCode, ldclasslibrary loVelmera)
        {
            // Declared outside the try so the catch can pass the query text, possibly still empty,
            // to the error log.
            string query = string.Empty;
            DataTable dt_Account;
            // Set only in the catch, where it receives the line number parsed from the exception's
            // stack trace.
            int lnErrorLineno;
            try
            {
                // The caller must open the connection. Every later exit closes it, so it cannot be
                // reused after these calls.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    // The leading "1-" code marks a connection problem. This early exit does not
                    // close anything because the connection is not open.
                    loVelmera.gcErrormessage = "1-Error Opening Connection.";
                    return null;
                }

                // A 32-bit process on a 64-bit system is rejected before any query runs.
                if (Environment.Is64BitOperatingSystem)
                {
                    // On a 32-bit operating system this check is skipped entirely and the method
                    // runs.
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "205-Application is not a 64 bit Process. Please change Target CPU to x64 in Project settings and build.";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // A fresh table per call, so rows from an earlier call never mix into this result.
                dt_Account = new DataTable();

                query = string.Empty;

                // This selects the client's latest trade date and keeps only rows with
                // intrdaydeliveryget '0', summed per exchange, pay-in and scrip.
                query += " Select a.The_date,b.exchange,b.intradayqty,c.Pay_In_ID,c.scrip_code,c.scrip_desc,c.intradayreceiptqty,c.bankaccountno ";
                query += " ,d.Exchcode1,d.scrip1,d.scrip_desc1,d.intradaydeliveryqty,d.isincode  ,f.Acno";
                // Subquery a always yields exactly one row. When the party has no intraday rows
                // for the firm, its date is null, that null matches nothing in the inner joins,
                // and the method ends with "No records found".
                query += " from (select Max(The_Date)as The_date from intraday ";
                query += "       where firmno=:firmno and trim(Party_code) =:party_code) a";
                // Subquery b totals intradayucc per date and exchange into intradayqty. The join
                // to a keeps only the latest date, so the result holds one b row per exchange the
                // client traded on that day.
                query += " inner join (Select The_Date,Exchange_Code as Exchange,sum(intradayucc)as intradayqty from intraday";
                query += "            where firmno=:firmno and  trim(Party_code) =:party_code";
                query += "            and intrdaydeliveryget ='0'";
                query += "            group by The_Date,Exchange_Code ) b ";
                query += "on a.The_Date = b.The_date";
                // Subquery c totals receipt quantity per exchange, pay-in, scrip and bank account.
                // For example, two rows for the same scrip and pay-in with receipts 10 and 5
                // become one c row with 15.
                query += "   inner join (Select The_Date as thedate1,Exchange_Code,Pay_In_ID,scrip_code,scrip_desc";
                query += "           ,sum(intradayreceiptqty)as intradayreceiptqty,bankaccountno";
                query += "           from intraday ";
                query += "           where firmno=:firmno and Party_code =:party_code ";
                query += "              and intrdaydeliveryget ='0'";
                query += "           group by The_Date,Exchange_Code,Pay_In_ID,scrip_code,scrip_desc,bankaccountno) c ";
                query += "          on a.The_Date = c.thedate1 and b.exchange = c.Exchange_Code";
                // Subquery d totals delivery quantity per exchange, scrip and ISIN without
                // splitting by pay-in. Every pay-in row from c for the same scrip therefore
                // repeats the same d total.
                query += "     inner join (Select The_Date as thedate2,Exchange_Code as Exchcode1,scrip_code as scrip1,scrip_desc as scrip_desc1";
                query += "                ,sum(intradaydeliveryqty)as intradaydeliveryqty,isincode ";
                query += "                from intraday";
                query += "               where firmno=:firmno and Party_code =:party_code";
                query += "                   and intrdaydeliveryget ='0'";
                query += "               group by The_Date,Exchange_Code,scrip_code,scrip_desc,isincode) d ";
                query += "          on a.The_Date = d.thedate2 and b.exchange = d.Exchcode1 and c.scrip_code = d.scrip1";
                query += "         and c.scrip_desc = d.scrip_desc1";
                // It is a left join, so Acno is null when no delivery slip covers the date,
                // exchange and ISIN with enough quantity.
                query += "    left outer join deliveryslip f ";
                query += "          on  f.frdat <= a.The_date and f.todat >=a.The_date and f.party_code =:party_code and b.exchange = f.prf and f.isin = d.isincode  ";
                query += "     and d.intradaydeliveryqty <= f.Qty";
                // This equality is still part of the outer join's ON clause, not a filter. When
                // the exchange total differs from the scrip's delivery total, for example 100
                // against 60, the row is still returned and only Acno is null.
                query += " and b.intradayqty = d.intradaydeliveryqty";
                // The sort keeps each exchange's scrips together and lists each scrip's pay-ins in
                // order.
                query += "  order by b.exchange,c.scrip_code,c.Pay_In_ID";

                // The adapter is stored on the shared object, replacing whatever adapter an
                // earlier call left there.
                loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                // Binding by name lets the single firmno and party_code parameters serve every
                // repeated placeholder in the query. Positional binding would need one value per
                // occurrence.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                // The firm number comes from the shared object, not from the caller, so the query
                // always runs for the currently loaded firm.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmno", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("party_code", OracleDbType.Varchar2).Value = tcClientCode;
                // The table is returned only when rows exist. Both an empty result and an error
                // return null, and the reason goes in gcErrormessage.
                loVelmera.moDataadapter.Fill(dt_Account);

                if (dt_Account.Rows.Count == 0)
                {
                    // The message names the client code so the caller can show which client had no
                    // rows.
                    loVelmera.gcErrormessage = "No records found for " + tcClientCode;
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The name is set only on the success path, after the row check.
                dt_Account.TableName = "IntraDay_Fillgrid";

                // For example, a three-row result leaves "Completed Successfully. No. of rows:3".
                loVelmera.gcErrormessage = "Completed Successfully. No. of rows:" + dt_Account.Rows.Count.ToString();

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return dt_Account;
            }
            catch (Exception ex)
            {
                lnErrorLineno = 0;
                // The error message carries the line number read from the digits after the
                // first ":line " in the stack trace. It stays 0 when none is found.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line"))
                {
                    // This first match is used only to skip a trace that begins with "line". The
                    // number itself comes from the second pattern below.
                    var matcher = System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line");
                    if (matcher.Index > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorLineno);
                    }
                }
                // The message starts with "0-", then the exception text, then on a new line the
                // method name and parsed line number, such as "In function:
                // Dalvezo_Client_GridDetails, Line No: 95".
                loVelmera.gcErrormessage = "0-" + ex.Message + System.Environment.NewLine + "In function: " + MethodBase.GetCurrentMethod().Name + ", Line No: " + lnErrorLineno;
                // The connection is closed before logging, so WriteToErrorLog gets no open
                // connection from this method.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The log entry gets a fixed source label with the method name, the stack trace,
                // the message just built, the firm number, the user id joined directly to the
                // login address, and the query text.
                loVelmera.WriteToErrorLog("Reliance Brokers Intraday: " + MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, query);
                return null;
            }
        }

        /// <summary>
        /// The firm-wide counterpart of the client grid. It covers every party of the firm on the
        /// firm's latest trade date and returns a table named IntraDay_Verification, or null with
        /// the reason in gcErrormessage. Because no party filter is bound, only firmno is supplied.
        /// </summary>
        public DataTable Dalvezo_Client_IntraDay_Verification(ldclasslibrary loVelmera)
        {
            string query = string.Empty;
            DataTable dt_Account;
            int lnErrorLineno;
            try
            {
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "1-Error Opening Connection.";
                    return null;
                }

                // This is the same 32-bit-process check as in the grid method, written as one
                // condition.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "205-Application is not a 64 bit Process. Please change Target CPU to x64 in Project settings and build.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                dt_Account = new DataTable();

                query = string.Empty;

                // Unlike the grid query, the exchange total keeps the column name intradayucc, so
                // callers reading both tables must use different column names.
                query += " Select a.The_date,b.Exchange,b.intradayucc,c.Pay_In_ID,c.scrip_code,c.scrip_desc,c.intradayreceiptqty,c.bankaccountno, ";
                query += " d.Exchcode1,d.scrip1,d.scrip_desc1,d.intradaydeliveryqty,d.isincode ,e.Acno";
                // Unlike the client grid, this takes the firm's latest date across all parties.
                query += " from (select Max(The_Date)as The_date from intraday where firmno=:firmno ) a";
                // Without a party filter, b sums intradayucc over every party of the firm per
                // exchange on the latest date.
                query += " inner join (Select The_Date,Exchange_Code as Exchange,sum(intradayucc)as intradayucc from intraday";
                query += "            where firmno=:firmno ";
                query += "            and intrdaydeliveryget ='0'";
                query += "            group by The_Date,Exchange_Code ) b ";
                query += "on a.The_Date = b.The_date";
                // The c grouping has no party column, so receipts of different parties with the
                // same pay-in, scrip and bank account collapse into one summed row.
                query += "   inner join (Select The_Date as thedate1,Exchange_Code,Pay_In_ID,scrip_code,scrip_desc";
                query += "           ,sum(intradayreceiptqty)as intradayreceiptqty,bankaccountno ";
                query += "           from intraday ";
                query += "           where firmno=:firmno ";
                query += "              and intrdaydeliveryget ='0'";
                query += "           group by The_Date,Exchange_Code,Pay_In_ID,scrip_code,scrip_desc,bankaccountno) c ";
                query += "          on a.The_Date = c.thedate1 and b.exchange = c.Exchange_Code";
                // The d totals likewise add delivery quantities across all parties for each
                // exchange, scrip and ISIN.
                query += "     inner join (Select The_Date as thedate2,Exchange_Code as Exchcode1,scrip_code as scrip1,scrip_desc as scrip_desc1 ";
                query += "                ,sum(intradaydeliveryqty)as intradaydeliveryqty,isincode ";
                query += "                from intraday";
                query += "               where firmno=:firmno";
                query += "                   and intrdaydeliveryget ='0'";
                query += "               group by The_Date,Exchange_Code,scrip_code,scrip_desc,isincode) d ";
                query += "          on a.The_Date = d.thedate2 and b.exchange = d.Exchcode1 and c.scrip_code = d.scrip1";
                query += "         and c.scrip_desc = d.scrip_desc1";
                query += "     left outer join deliveryslip e ";
                query += "          on  e.The_Date >= e.frdat and e.todat >=e.The_Date and e.party_code = d.party_code and b.exchange = d.prf and e.isin = d.isincode  ";
                query += "         and d.intradaydeliveryqty <= e.Qty and b.intradayucc =d.intradaydeliveryqty";

                loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmno", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                // Only firmno is added here because this query contains no party placeholder.
                loVelmera.moDataadapter.Fill(dt_Account);

                if (dt_Account.Rows.Count == 0)
                {
                    // The message has no client code because the query covers the whole firm.
                    loVelmera.gcErrormessage = "No records found.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // Callers can tell this table from the grid result by its name.
                dt_Account.TableName = "IntraDay_Verification";

                loVelmera.gcErrormessage = "Completed Successfully. No. of rows:" + dt_Account.Rows.Count.ToString();

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return dt_Account;
            }
            catch (Exception ex)
            {
                lnErrorLineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line"))
                {
                    var matcher = System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line");
                    if (matcher.Index > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorLineno);
                    }
                }
                loVelmera.gcErrormessage = "0-" + ex.Message + System.Environment.NewLine + "In function: " + MethodBase.GetCurrentMethod().Name + ", Line No: " + lnErrorLineno;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                loVelmera.WriteToErrorLog("Reliance Brokers Intraday: " + MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, query);
                return null;
            }
        }

        /// <summary>
        /// Imports one pay-request XML file. Rows typed "Derivative" go to Ld_IntraDays, and every
        /// other row goes to Ld_IntraDaysMain and Ld_IntraDaysScrip. All inserts use Oracle array
        /// binding inside one transaction. Returns true with tnBatchno set to the batch number used
        /// for equity rows, or false with the reason in gcErrormessage.
        /// </summary>
        public bool Dalvezo_IntraDayPayReq_Save(string tcIntraDayPayReqXmlFile, ldclasslibrary loVelmera, out Int32 tnBatchno)
        {
            string query = string.Empty;
            // The out value is set to 0 first, so every false return leaves tnBatchno at 0.
            tnBatchno = 0;
            // This stays 0 unless a maximum batch number is found in Ld_IntraDaysMain.
            int largestBatchNo = 0;
            int EquityCount = 0;
            int DerivativesCount = 0;
            // The command is created up front from the shared connection. It is attached to the
            // transaction only after the transaction begins.
            OracleCommand moCommand = loVelmera.gcConn.CreateCommand();
            // The value stays null until BeginTransaction, which lets the outer catch decide
            // whether a rollback is needed.
            OracleTransaction moTrans = null;
            int lnErrorLineno;
            DataTable dtIntraDay, dtmax;
            // Derivative rows fill intrdaddelqty and the unprefixed party_code, scrip_code,
            // scrip_desc and dercreatedate lists. Equity rows fill ucc, the Eq-prefixed lists and
            // the remaining lists. All lists of one kind are kept at the same length.
            System.Collections.Generic.List<int> ucc, intrdaddelqty;
            System.Collections.Generic.List<string> EqParty_code, the_date, party_code, scrip_code, ExchangeCode, Pay_In_ID, bankaccountno, Eqscrip_code, Eqscrip_desc;
            System.Collections.Generic.List<string> intrdaydeliveryget, EqExchangeCode, EqPay_In_ID, intradayreceiptqty, Eqscrip_name;
            System.Collections.Generic.List<double> intradaydeliveryqty;
            System.Collections.Generic.List<string> scrip_desc;
            System.Collections.Generic.List<DateTime> createdate, dercreatedate;

            try
            {
                // connection open check connection also
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "1-Error Opening Connection.";
                    return false;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "205-Application is not a 64 bit Process. Please change Target CPU to x64 in Project settings and build.";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return false;
                    }
                }

                // A null or empty name is rejected before File.Exists, so the message can say that
                // the name was blank instead of missing.
                if (string.IsNullOrEmpty(tcIntraDayPayReqXmlFile))
                {
                    loVelmera.gcErrormessage = "1339623-IntraDayPayReq XPlore generated xml file name is blank.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                if (!File.Exists(tcIntraDayPayReqXmlFile))
                {
                    // The name is trimmed only for the message. File.Exists above used the name
                    // untrimmed.
                    loVelmera.gcErrormessage = "1339726-'" + tcIntraDayPayReqXmlFile.Trim() + "' xml file does not exists.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                dtIntraDay = new DataTable();
                // The table name is set before ReadXml, so the rows are read into a table with
                // this name.
                dtIntraDay.TableName = "Vw_IntraDay_RelianceXml";
                // All pay-request rows are loaded into memory at once. The columns used below must
                // be present, or the conversions inside the loop throw.
                dtIntraDay.ReadXml(tcIntraDayPayReqXmlFile);

                // An empty file is rejected before any batch number is read or any transaction
                // starts.
                if (dtIntraDay.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Invalid/Empty xml file.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return false;
                }

                dtmax = new DataTable();
                // The maximum is read before the transaction begins.
                query = " select max(batchno) as BatchnoOuter from Ld_IntraDaysMain";
                loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                // The maximum comes from the shared adapter on the same connection, outside any
                // transaction.
                loVelmera.moDataadapter.Fill(dtmax);
                // MAX over an empty table still returns one row whose value is DBNull, so both
                // checks are needed. For example, a stored maximum of 41 gives batch 42, and an
                // empty table leaves 0.
                if (dtmax.Rows.Count > 0 && dtmax.Rows[0][0] != DBNull.Value)
                {
                    largestBatchNo = Convert.ToInt32(dtmax.Rows[0][0]) + 1;
                }
                ucc = new System.Collections.Generic.List<int>();
                intrdaddelqty = new System.Collections.Generic.List<int>();
                EqParty_code = new System.Collections.Generic.List<string>();
                the_date = new System.Collections.Generic.List<string>();
                party_code = new System.Collections.Generic.List<string>();
                scrip_code = new System.Collections.Generic.List<string>();
                ExchangeCode = new System.Collections.Generic.List<string>();
                Pay_In_ID = new System.Collections.Generic.List<string>();
                bankaccountno = new System.Collections.Generic.List<string>();
                Eqscrip_code = new System.Collections.Generic.List<string>();
                Eqscrip_desc = new System.Collections.Generic.List<string>();
                intrdaydeliveryget = new System.Collections.Generic.List<string>();
                EqExchangeCode = new System.Collections.Generic.List<string>();
                EqPay_In_ID = new System.Collections.Generic.List<string>();
                intradayreceiptqty = new System.Collections.Generic.List<string>();
                Eqscrip_name = new System.Collections.Generic.List<string>();
                intradaydeliveryqty = new System.Collections.Generic.List<double>();
                scrip_desc = new System.Collections.Generic.List<string>();
                createdate = new System.Collections.Generic.List<DateTime>();
                dercreatedate = new System.Collections.Generic.List<DateTime>();

                // The transaction starts only after every file and batch check has passed, so the
                // early returns above have nothing to roll back.
                moTrans = loVelmera.gcConn.BeginTransaction();
                moCommand.Transaction = moTrans;

                // One pass over the file validates each ucc and copies each row's values into the
                // lists for its type.
                for (int i = 0; i <= dtIntraDay.Rows.Count - 1; i++)
                {
                    try
                    {
                        // Derivative rows accept any integer ucc, including zero. Equity rows must
                        // have a non-zero ucc, or the whole import stops.
                        if (Convert.ToString(dtIntraDay.Rows[i]["type"]) == "Derivative")
                        {
                            // The derivative ucc goes into intrdaddelqty, which later supplies the
                            // ucc parameter of the derivative insert.
                            intrdaddelqty.Add(Convert.ToInt32(dtIntraDay.Rows[i]["ucc"]));
                        }
                        else if (Convert.ToInt32(dtIntraDay.Rows[i]["ucc"]) != 0)
                        {
                            ucc.Add(Convert.ToInt32(dtIntraDay.Rows[i]["ucc"]));
                        }
                        else
                        {
                            loVelmera.gcErrormessage = "0-Ucc value is zero.";
                            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the ucc conversion lands here, including a
                        // non-numeric or null ucc or a missing ucc or type column, and it is
                        // reported with a fixed message instead of the exception text.
                        loVelmera.gcErrormessage = "1339814-Ucc value is not correct.";

                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return false;
                    }

                    // Each list gets exactly one entry per row of its kind, so the lists stay
                    // index-aligned for array binding below.
                    if (Convert.ToString(dtIntraDay.Rows[i]["type"]) == "Derivative")
                    {
                        DerivativesCount++;
                        party_code.Add(Convert.ToString(dtIntraDay.Rows[i]["party_code"]));
                        scrip_code.Add(Convert.ToString(dtIntraDay.Rows[i]["scrip_code"]));
                        scrip_desc.Add(Convert.ToString(dtIntraDay.Rows[i]["scrip_desc"]));
                        // The derivative createdate conversion is outside the inner try, so a bad
                        // date ends in the outer catch.
                        dercreatedate.Add(Convert.ToDateTime(dtIntraDay.Rows[i]["createdate"]));
                    }
                    else
                    {
                        EquityCount++;
                        EqParty_code.Add(Convert.ToString(dtIntraDay.Rows[i]["party_code"]));
                        // A missing or null value for the date, exchange, pay-in or bank account
                        // becomes an empty string in its list.
                        the_date.Add(string.IsNullOrEmpty(Convert.ToString(dtIntraDay.Rows[i]["the_date"])) ? string.Empty : Convert.ToString(dtIntraDay.Rows[i]["the_date"]));
                        // The main-table exchange comes from the "exchange" column, while the
                        // scrip table later takes its exchange from "exchange_code".
                        ExchangeCode.Add(string.IsNullOrEmpty(Convert.ToString(dtIntraDay.Rows[i]["exchange"])) ? string.Empty : Convert.ToString(dtIntraDay.Rows[i]["exchange"]));
                        // In the same way, the main table takes its pay-in from "payinid", and the
                        // scrip table takes its pay-in from "pay_in_id".
                        Pay_In_ID.Add(string.IsNullOrEmpty(Convert.ToString(dtIntraDay.Rows[i]["payinid"])) ? string.Empty : Convert.ToString(dtIntraDay.Rows[i]["payinid"]));
                        bankaccountno.Add(string.IsNullOrEmpty(Convert.ToString(dtIntraDay.Rows[i]["bankaccountno"])) ? string.Empty : Convert.ToString(dtIntraDay.Rows[i]["bankaccountno"]));
                        Eqscrip_code.Add(Convert.ToString(dtIntraDay.Rows[i]["scrip_code"]));
                        Eqscrip_desc.Add(Convert.ToString(dtIntraDay.Rows[i]["scrip_desc"]));
                        // The delivery flag is kept as text. The query methods in this class
                        // select only rows where this column equals '0'.
                        intrdaydeliveryget.Add(Convert.ToString(dtIntraDay.Rows[i]["intrdaydeliveryget"]));
                        EqExchangeCode.Add(Convert.ToString(dtIntraDay.Rows[i]["exchange_code"]));
                        EqPay_In_ID.Add(Convert.ToString(dtIntraDay.Rows[i]["pay_in_id"]));
                        // The receipt quantity is kept as text, while the delivery quantity below
                        // is converted to a number.
                        intradayreceiptqty.Add(Convert.ToString(dtIntraDay.Rows[i]["intradayreceiptqty"]));
                        Eqscrip_name.Add(Convert.ToString(dtIntraDay.Rows[i]["scrip_name"]));
                        // Quantity and createdate are converted outside the inner try. A bad value
                        // there ends in the outer catch, which rolls the transaction back.
                        intradaydeliveryqty.Add(Convert.ToDouble(dtIntraDay.Rows[i]["intradaydeliveryqty"]));
                        createdate.Add(Convert.ToDateTime(dtIntraDay.Rows[i]["createdate"]));
                    }
                }

                moCommand.CommandType = CommandType.Text;
                // Binding by name is needed because :ucc and :firmno each appear twice in every
                // insert, once in the values and once in the not-exists check.
                moCommand.BindByName = true;

                //Derivatives
                var party_codeparam = new OracleParameter("party_code", OracleDbType.Char, ParameterDirection.Input);
                var scrip_codeparam = new OracleParameter("scrip_code", OracleDbType.Char, ParameterDirection.Input);
                // The integer ucc values are sent as 10-character national strings.
                var uccparam = new OracleParameter("ucc", OracleDbType.NChar, 10, ParameterDirection.Input);
                var scrip_descparam = new OracleParameter("scrip_desc", OracleDbType.Char, ParameterDirection.Input);

                //Equity Params
                var equccparam = new OracleParameter("ucc", OracleDbType.NChar, 10, ParameterDirection.Input);
                var eqpartycodeparam = new OracleParameter("party_code", OracleDbType.Char, ParameterDirection.Input);
                var eqscripcodeparam = new OracleParameter("scrip_code", OracleDbType.Char, ParameterDirection.Input);
                // The trade date is bound as character data, exactly as read from the file, not as
                // a date.
                var eqtheDateparam = new OracleParameter("the_date", OracleDbType.Char, ParameterDirection.Input);
                var eqexchangecodeparam = new OracleParameter("Exchange_Code", OracleDbType.Char, ParameterDirection.Input);
                var eqpayinidparam = new OracleParameter("pay_in_id", OracleDbType.Char, ParameterDirection.Input);
                var eqbankaccountnoparam = new OracleParameter("bankaccountno", OracleDbType.Char, ParameterDirection.Input);
                var eqscripdescparam = new OracleParameter("scrip_desc", OracleDbType.Char, ParameterDirection.Input);
                var eqintrdaydeliverygetparam = new OracleParameter("IntrDayDeliveryGet", OracleDbType.Char, ParameterDirection.Input);
                // This second exchange parameter, in lower case, feeds only the scrip-table
                // insert, with values from the "exchange_code" column.
                var exchangecodeparam = new OracleParameter("exchange_code", OracleDbType.Char, ParameterDirection.Input);
                // Likewise, this pay-in parameter feeds only the scrip-table insert, with values
                // from the "pay_in_id" column.
                var Pay_In_IDparam = new OracleParameter("pay_in_id", OracleDbType.Char, ParameterDirection.Input);
                var intradayreceiptqtyparam = new OracleParameter("intradayreceiptqty", OracleDbType.Char, ParameterDirection.Input);
                var scripnameparam = new OracleParameter("scrip_name", OracleDbType.Char, ParameterDirection.Input);
                // The numeric delivery quantities are bound as national character data of size 10.
                var eqintradaydeliveryqtyparam = new OracleParameter("IntradayDeliveryQty", OracleDbType.NChar, 10, ParameterDirection.Input);
                // The same createdate parameter object is reused by both the derivative and equity
                // inserts.
                var createdateparam = new OracleParameter("createdate", OracleDbType.Date, 20, ParameterDirection.Input);
                // The firm number is bound as Varchar2 and is given a repeated array before each
                // insert.
                var firmnoparam = new OracleParameter("firmno", OracleDbType.Varchar2, ParameterDirection.Input);

                // With no derivative rows, this insert is skipped and ArrayBindCount is never set
                // to zero.
                if (DerivativesCount > 0)
                {
                    query = string.Empty;
                    query += " insert into Ld_IntraDays (ucc,firmno,party_code,scrip_code,scrip_desc,createdate)";
                    query += " select :ucc,:firmno,:party_code,:scrip_code,:scrip_desc,:createdate from dual";
                    // Array binding runs this insert once per element. The not-exists guard skips
                    // any ucc already stored for the firm, so re-importing a file does not
                    // duplicate rows.
                    query += " where not exists (Select ucc from Ld_IntraDays where ucc =:ucc and firmno =:firmno)";

                    moCommand.CommandText = query;

                    // The command is reused for every insert, so its parameters are cleared before
                    // each new set is bound.
                    moCommand.Parameters.Clear();
                    moCommand.Parameters.Add(party_codeparam).Value = party_code.ToArray();
                    moCommand.Parameters.Add(scrip_codeparam).Value = scrip_code.ToArray();
                    // The derivative ucc values come from intrdaddelqty, the integer list filled
                    // only for derivative rows.
                    moCommand.Parameters.Add(uccparam).Value = intrdaddelqty.ToArray();
                    moCommand.Parameters.Add(scrip_descparam).Value = scrip_desc.ToArray();
                    moCommand.Parameters.Add(createdateparam).Value = dercreatedate.ToArray();
                    // Every bound parameter needs as many elements as ArrayBindCount, so the
                    // single firm number is repeated once per row.
                    moCommand.Parameters.Add(firmnoparam).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, intrdaddelqty.Count()).ToArray();
                    // The bind count comes from the derivative ucc list, which has one entry per
                    // derivative row, the same length as the other derivative lists.
                    moCommand.ArrayBindCount = intrdaddelqty.Count();

                    // The affected-row total skips elements whose ucc already exists for the firm.
                    // The total is not checked, so skipped rows do not count as a failure.
                    int rowsaffected = moCommand.ExecuteNonQuery();
                }


                // Equity rows feed two inserts that use the same lists and bind count.
                if (EquityCount > 0)
                {
                    query = string.Empty;

                    query += " insert into Ld_IntraDaysMain(batchno,ucc,firmno,Exchange_Code,pay_in_id,party_code,scrip_code,scrip_desc,the_date,bankaccountno,";
                    query += " IntraDayDeliveryQty,IntrDayDeliveryGet,createdate)";
                    // The batch number is one more than the current maximum in Ld_IntraDaysMain,
                    // or 0 when the table is empty. The same value is returned through tnBatchno.
                    query = query + " select " + largestBatchNo;
                    query += " ,:ucc,:firmno,:Exchange_Code,:pay_in_id,:party_code,:scrip_code,:scrip_desc,:the_date,:bankaccountno,";
                    query += " :IntradayDeliveryQty,:IntrDayDeliveryGet,:createdate from dual";
                    query += " where not exists (Select ucc from Ld_IntraDaysMain where ucc =:ucc and firmno =:firmno)";

                    moCommand.CommandText = query;
                    moCommand.Parameters.Clear();
                    // The equity ucc list has one entry per equity row because any row with a zero
                    // or unreadable ucc ends the method earlier.
                    moCommand.Parameters.Add(equccparam).Value = ucc.ToArray();
                    moCommand.Parameters.Add(eqpartycodeparam).Value = EqParty_code.ToArray();
                    moCommand.Parameters.Add(eqscripcodeparam).Value = Eqscrip_code.ToArray();
                    moCommand.Parameters.Add(eqtheDateparam).Value = the_date.ToArray();
                    moCommand.Parameters.Add(eqexchangecodeparam).Value = ExchangeCode.ToArray();
                    moCommand.Parameters.Add(eqpayinidparam).Value = Pay_In_ID.ToArray();
                    moCommand.Parameters.Add(eqbankaccountnoparam).Value = bankaccountno.ToArray();
                    moCommand.Parameters.Add(eqscripdescparam).Value = Eqscrip_desc.ToArray();
                    moCommand.Parameters.Add(eqintrdaydeliverygetparam).Value = intrdaydeliveryget.ToArray();
                    // The double delivery quantities go through the NChar parameter declared
                    // above.
                    moCommand.Parameters.Add(eqintradaydeliveryqtyparam).Value = intradaydeliveryqty.ToArray();
                    moCommand.Parameters.Add(createdateparam).Value = createdate.ToArray();
                    moCommand.Parameters.Add(firmnoparam).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, ucc.Count()).ToArray();
                    // All equity arrays have the same length, which this bind count assumes.
                    moCommand.ArrayBindCount = ucc.Count();
                    int rowsaffected = moCommand.ExecuteNonQuery();

                    // This uses the same equity row set as the main insert, with the same
                    // not-exists guard on ucc and firm.
                    query = string.Empty;
                    query += " insert into Ld_IntraDaysScrip(ucc,firmno,exchange_code,pay_in_id,scrip_name,intradayreceiptqty,Party_Code)";
                    query += " select :ucc,:firmno,:exchange_code,:pay_in_id,:scrip_name,:intradayreceiptqty,:party_code from dual";
                    query += " where not exists (Select ucc from Ld_IntraDaysScrip where ucc =:ucc and firmno =:firmno)";

                    moCommand.CommandText = query;

                    // After clearing, only the seven parameters this insert names are bound. They
                    // include the lower-case exchange and pay-in parameters, not the main-table
                    // ones.
                    moCommand.Parameters.Clear();
                    moCommand.Parameters.Add(equccparam).Value = ucc.ToArray();
                    moCommand.Parameters.Add(eqpartycodeparam).Value = EqParty_code.ToArray();
                    moCommand.Parameters.Add(exchangecodeparam).Value = EqExchangeCode.ToArray();
                    moCommand.Parameters.Add(Pay_In_IDparam).Value = EqPay_In_ID.ToArray();
                    moCommand.Parameters.Add(scripnameparam).Value = Eqscrip_name.ToArray();
                    moCommand.Parameters.Add(intradayreceiptqtyparam).Value = intradayreceiptqty.ToArray();
                    moCommand.Parameters.Add(firmnoparam).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, ucc.Count()).ToArray();
                    moCommand.ArrayBindCount = ucc.Count();
                    // rowsaffected now holds only this insert's total. Neither total is used.
                    rowsaffected = moCommand.ExecuteNonQuery();
                }

                // A commit happens only after all inserts have succeeded. Any exception rolls
                // everything back in the catch.
                if (moTrans != null)
                {
                    moTrans.Commit();
                    loVelmera.gcErrormessage = "Intra Day records imported.";

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                }

                // The batch number is returned even when the file held only derivative rows, in
                // which case no stored row carries it.
                tnBatchno = largestBatchNo;
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the inner ucc check, this catch receives the exception, so its message
                // keeps the real exception text.
                lnErrorLineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line"))
                {
                    var matcher = System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line");
                    if (matcher.Index > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorLineno);
                    }
                }
                loVelmera.gcErrormessage = "0-" + ex.Message + System.Environment.NewLine + "In function: " + MethodBase.GetCurrentMethod().Name + ", Line No: " + lnErrorLineno;
                if (moTrans != null)
                {
                    // The rollback undoes every insert made in this call, because all three
                    // inserts ran on this one transaction.
                    moTrans.Rollback();
                }
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                loVelmera.WriteToErrorLog("Reliance Brokers Intraday: " + MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, query);
                return false;
            }
        }

        /// <summary>
        /// Reads the pay-request file, the last transfer-number file and the NEFT/RTGS folder file
        /// from tcDirectorypath, then writes one transfer record and one balance line per
        /// pay-request row. Each row's paymode, debit account, book code and serial come from the
        /// client's payout/transfer bank or, failing that, from the default bank, and the voucher
        /// number comes from getvoucherno. Returns the transfer file's full path, or null with the
        /// reason in gcErrormessage.
        /// </summary>
        public string Dalvezo_IntraDayPayOut(string tcIntraDayPayReqXmlfile, string tcTrfFilename, string tcNeftRtgsFilename, DateTime tdVoucherdate, string tcExchangecode, string tcDirectorypath, ldclasslibrary loVelmera)
        {
            // Declared outside the try so the catch can log the last query that was built.
            string query = string.Empty;
            OracleCommand moCommand = loVelmera.gcConn.CreateCommand();
            OracleTransaction moTrans = null;
            // Both writers are declared before the try so the catch can close whichever ones were
            // opened.
            StreamWriter streamWriter = null;
            StreamWriter streamWriter2 = null;

            int lnErrorLineno;
            DataTable dtIntraDay, dtTrfFile, dtNeftRtgsFile, dtIntraDayBankAcc, dtVoucherno, dtClientBank, dtFiles, dtExchange;
            string directoryPath, outputPath, trfFilename, balFilename;
            bool directoryCreated;
            DataRow drFile;
            int TrfLastNo, RtgsLastNo, NeftLastNo, serialno;
            string Bookcode, Trfaccountno, Vouchertype, Filler1, Filler2, Filler3, Filler4;
            int intcnt;
            string transtype, currency, drcr, narration, status;
            int chargeflag;
            string accountno, exchcode, voucherno, paymode, ifsc, micrcode, currentBookcode;
            DataRow[] dr;
            DataRow[] drarr;
            int finyearrec;
            string finyearrecstr;
            DataRow dr1;
            int lastno;
            string lastnostr, csctrfrec, balrec;

            try
            {
                // connection open check connection also
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "1-Error Opening Connection.";
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "205-Application is not a 64 bit Process. Please change Target CPU to x64 in Project settings and build.";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // The directory and file name are concatenated first, so this is blank only when
                // both are empty.
                if (string.IsNullOrEmpty(tcDirectorypath + tcIntraDayPayReqXmlfile))
                {
                    loVelmera.gcErrormessage = "1339623-IntraDayPayReq XPlore generated xml file name is blank.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The folder and file name are joined with no separator, so tcDirectorypath must
                // already end with one. For example, "D:\out" and "req.xml" give "D:\outreq.xml".
                if (!File.Exists(tcDirectorypath + tcIntraDayPayReqXmlfile))
                {
                    loVelmera.gcErrormessage = "1339726-'" + tcDirectorypath + tcIntraDayPayReqXmlfile + "' xml file does not exists.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcDirectorypath + tcTrfFilename))
                {
                    loVelmera.gcErrormessage = "1339750-GetLastTransferFile Response XPlore generated xml file name is blank.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The transfer-number file's rows are later searched by Bankaccountno and read for
                // Lastno, Bookcode and Currentno.
                if (!File.Exists(tcDirectorypath + tcTrfFilename))
                {
                    loVelmera.gcErrormessage = "1339845-'" + tcDirectorypath + tcTrfFilename.Trim() + "' xml file does not exists.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcDirectorypath + tcNeftRtgsFilename))
                {
                    loVelmera.gcErrormessage = "1339890-GetLastTransferFolderName Response XPlore generated xml file name is blank.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (!File.Exists(tcDirectorypath + tcNeftRtgsFilename))
                {
                    loVelmera.gcErrormessage = "1340151-'" + tcDirectorypath + tcNeftRtgsFilename.Trim() + "' xml file does not exists.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                dtIntraDay = new DataTable();
                dtTrfFile = new DataTable();
                dtNeftRtgsFile = new DataTable();
                dtIntraDayBankAcc = new DataTable();
                dtVoucherno = new DataTable();

                // The pay-request rows are read first, and an empty file stops the run before the
                // other two files are read.
                dtIntraDay.ReadXml(tcDirectorypath + tcIntraDayPayReqXmlfile);

                if (dtIntraDay.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Invalid/Empty IntraDayPayReq XPlore generated xml file.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // Only ucc is sorted descending; the other keys are ascending. ToTable makes the
                // sorted order the real row order the loop walks.
                dtIntraDay.DefaultView.Sort = ("the_date, exchange_code, custcode,ucc DESC ");
                dtIntraDay = dtIntraDay.DefaultView.ToTable();

                // Making party_code the key means the pay-request file may hold only one row per
                // party; a repeated party_code throws here and ends in the catch below.
                dtIntraDay.PrimaryKey = new DataColumn[] { dtIntraDay.Columns["party_code"] };

                // Row 0 of this file supplies the default transfer account, book code and starting
                // serial. Every row can also supply a per-account serial through Currentno.
                dtTrfFile.ReadXml(tcDirectorypath + tcTrfFilename);

                if (dtTrfFile.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Invalid/Empty GetLastTransferFile Response XPlore generated xml file.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                dtNeftRtgsFile.ReadXml(tcDirectorypath + tcNeftRtgsFilename);

                if (dtNeftRtgsFile.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Invalid/Empty GetLastTransferFile Response XPlore generated xml file.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The folder response must hold exactly two rows. Row 0 is used as the NEFT book
                // and row 1 as the RTGS book throughout the loop.
                if (dtNeftRtgsFile.Rows.Count != 2)
                {
                    loVelmera.gcErrormessage = "Invalid/Empty GetLastTransferFolderName Response XPlore generated xml file.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // NEFT and RTGS payout banks are combined with transfer banks labelled TRF. UNION
                // drops exact duplicate rows, but a party can still have several rows.
                query += " select party_code,paymode,accountno,ifsc,micrcode from clientpayoutbank";
                query += " where firmno = :firmno and paymode in ('NEFT','RTGS')";
                query += " union";
                query += " select party_code,'TRF' as paymode,accountno,ifsc,micrcode from clienttransferbank";
                query += " where firmno = :firmno";

                loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmno", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                // Only this firm's rows are loaded, once, and every pay-request row is matched
                // against them in memory.
                loVelmera.moDataadapter.Fill(dtIntraDayBankAcc);

                dtClientBank = new DataTable();
                // Only rows flagged as the default bank are read, giving at most one fallback bank
                // per party.
                query = " select party_code,paymode,ifsc,micrcode";
                query += " from clientbankmaster";
                query += " where firmno = :firmno";
                query += " and defaultbank = 'Y'";

                loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmno", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                int rowsaffected = loVelmera.moDataadapter.Fill(dtClientBank);
                // Making party_code the key throws when a party has two default bank rows, and
                // that ends the run in the catch. The key also allows Rows.Find below.
                dtClientBank.PrimaryKey = new DataColumn[] { dtClientBank.Columns["party_code"] };

                dtFiles = new DataTable();
                // The condition 1 = 2 returns no rows and only fetches the Filename column layout.
                query = " select Filename from Ld_IntraDayFiles where 1 = 2";
                loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                rowsaffected = loVelmera.moDataadapter.Fill(dtFiles);

                // The folder that held the input files is also used for the output files.
                directoryPath = tcDirectorypath;
                outputPath = string.Empty;
                intcnt = 0;
                // A false result stops the run before any output file is opened.
                directoryCreated = loVelmera.Createdirectory(directoryPath);
                if (!directoryCreated)
                {
                    loVelmera.gcErrormessage = "Error creating directory.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // A blank directory path sends the output files to the user's temp folder.
                if (directoryPath.Trim() == "")
                {
                    outputPath = Path.GetTempPath();
                }
                else
                {
                    outputPath = directoryPath.Trim();
                }

                // Names carry today's date, so a second run on the same day overwrites both files.
                trfFilename = outputPath + "\\Relience" + DateTime.Now.ToString("ddMMyyyy") + ".txt";
                // A new writer replaces any existing file of the same name rather than appending
                // to it.
                streamWriter = new StreamWriter(trfFilename);
                drFile = dtFiles.NewRow();
                drFile["Filename"] = trfFilename;
                dtFiles.Rows.Add(drFile);

                balFilename = outputPath + "\\IntraDayBal" + DateTime.Now.ToString("ddMMyyyy") + ".txt";
                // The balance file is opened right after the transfer file, so both exist even if
                // the loop fails on its first row.
                streamWriter2 = new StreamWriter(balFilename);

                // Starting serials come from the last-number responses. Row 0 is NEFT and row 1 is
                // RTGS, matching the check above.
                TrfLastNo = Convert.ToInt32(dtTrfFile.Rows[0]["Lastno"]);
                RtgsLastNo = Convert.ToInt32(dtNeftRtgsFile.Rows[1]["Lastno"]);
                NeftLastNo = Convert.ToInt32(dtNeftRtgsFile.Rows[0]["Lastno"]);
                // The serial starts at the transfer file's Lastno and is replaced for each row by
                // the branch that row takes.
                serialno = TrfLastNo;
                Bookcode = Convert.ToString(dtTrfFile.Rows[0]["Bookcode"]);
                // This transfer account is the debit account for any row whose branch does not
                // choose another one.
                Trfaccountno = Convert.ToString(dtTrfFile.Rows[0]["Bankaccountno"]);
                // The voucher type "P" is passed to getvoucherno and is also the literal prefix of
                // every voucher number.
                Vouchertype = "P";
                // The four fillers stay empty, giving four empty pipe-separated fields in every
                // record.
                Filler1 = string.Empty;
                Filler2 = string.Empty;
                Filler3 = string.Empty;
                Filler4 = string.Empty;

                for (int i = 0; i <= dtIntraDay.Rows.Count - 1; i++)
                {
                    query = string.Empty;
                    // These fields are reset for every row, so a value chosen for one party never
                    // carries over to the next.
                    transtype = "N";
                    currency = "INR";
                    drcr = "D";
                    narration = "EquityPayout-DP";
                    status = "N";
                    chargeflag = 0;
                    accountno = Trfaccountno;
                    // A new table per row keeps the count from one party out of the next party's
                    // lookup.
                    dtExchange = new DataTable();

                    // The count covers only active, unexpired links between this party and the
                    // requested exchange.
                    query = " select count(*) as Reccount";
                    query += " from clientexchange";
                    query += " where firmno = :firmno";
                    query += " and party_code = :party_code";
                    query += " and exchange_code = :exchange_code";
                    query += " and activeflag = 'Y'";
                    query += " and expirydate > sysdate";

                    loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                    loVelmera.moDataadapter.SelectCommand.BindByName = true;
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmno", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add("party_code", OracleDbType.Varchar2).Value = Convert.ToString(dtIntraDay.Rows[i]["party_code"]);
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add("exchange_code", OracleDbType.Varchar2).Value = tcExchangecode;
                    loVelmera.moDataadapter.Fill(dtExchange);
                    // The requested exchange is kept unless the fallback below finds another one.
                    exchcode = tcExchangecode;

                    // If the client is not active on the requested exchange, the first active,
                    // unexpired exchange found is used instead. With none found, the requested
                    // code stays.
                    if (Convert.ToInt16(dtExchange.Rows[0]["Reccount"]) == 0)
                    {
                        // Clearing the count rows before refilling means the first row read below
                        // is an exchange code. The query has no ORDER BY, so which active exchange
                        // comes first is up to the database.
                        dtExchange.Clear();
                        query = " select exchange_code";
                        query += " from clientexchange";
                        query += " where firmno = :firmno";
                        query += " and party_code = :party_code";
                        query += " and activeflag = 'Y'";
                        query += " and expirydate > sysdate";

                        loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.BindByName = true;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmno", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("party_code", OracleDbType.Varchar2).Value = Convert.ToString(dtIntraDay.Rows[i]["party_code"]);
                        rowsaffected = loVelmera.moDataadapter.Fill(dtExchange);
                        if (dtExchange.Rows.Count != 0)
                        {
                            exchcode = Convert.ToString(dtExchange.Rows[0]["exchange_code"]);
                        }
                    }

                    // An empty voucher and paymode are the starting point, and both branches below
                    // fill them in.
                    voucherno = string.Empty;
                    paymode = string.Empty;
                    // Ten blanks are written when the client has no bank row supplying IFSC and
                    // MICR.
                    ifsc = string.Empty.PadLeft(10, ' ');
                    micrcode = string.Empty.PadLeft(10, ' ');

                    // Party codes are matched on text, and NEFT/RTGS rows are unioned with
                    // transfer rows. Only the first match decides the paymode.
                    dr = dtIntraDayBankAcc.Select("party_code = '" + Convert.ToString(dtIntraDay.Rows[i]["party_code"]) + "'");
                    if (dr.Length != 0)
                    {
                        currentBookcode = string.Empty;
                        // Only the first matching bank row is read. Its paymode is trimmed before
                        // comparing and stays untrimmed when it is written out.
                        if (Convert.ToString(dr[0]["paymode"]).Trim() == "NEFT")
                        {
                            // NEFT rows debit the account from row 0 of the folder file and use
                            // its book code.
                            accountno = Convert.ToString(dtNeftRtgsFile.Rows[0]["Accountno"]);
                            currentBookcode = Convert.ToString(dtNeftRtgsFile.Rows[0]["Bookcode"]);
                            // A NEFT serial comes from row 0's Lastno, which is then bumped in the
                            // table itself, so the next NEFT client in this run gets the next
                            // number.
                            serialno = Convert.ToInt32(dtNeftRtgsFile.Rows[0]["Lastno"]);
                            dtNeftRtgsFile.Rows[0]["Lastno"] = Convert.ToInt64(dtNeftRtgsFile.Rows[0]["Lastno"]) + 1;
                            ifsc = Convert.ToString(dr[0]["ifsc"]);
                            micrcode = Convert.ToString(dr[0]["micrcode"]);
                        }
                        else if (Convert.ToString(dr[0]["paymode"]).Trim() == "RTGS")
                        {
                            // The RTGS serial is kept in the local RtgsLastNo and not written back
                            // to the table. For example, a start of 500 gives 500 to the first
                            // RTGS client and 501 to the next.
                            accountno = Convert.ToString(dtNeftRtgsFile.Rows[1]["Accountno"]);
                            currentBookcode = Convert.ToString(dtNeftRtgsFile.Rows[1]["Bookcode"]);
                            serialno = RtgsLastNo;
                            RtgsLastNo++;
                            ifsc = Convert.ToString(dr[0]["ifsc"]);
                            micrcode = Convert.ToString(dr[0]["micrcode"]);
                        }
                        else
                        {
                            // For a transfer, the client's own transfer account becomes the
                            // account in the record.
                            accountno = Convert.ToString(dr[0]["accountno"]);
                            // The transfer file is searched for a row with the client's account to
                            // get that account's book code and running serial.
                            drarr = dtTrfFile.Select("Bankaccountno = '" + Convert.ToString(dr[0]["accountno"]) + "'");
                            if (drarr.Length != 0)
                            {
                                currentBookcode = Convert.ToString(drarr[0]["Bookcode"]);
                                // Transfer serials are kept per bank account in the Currentno
                                // column of the transfer file, bumped in place for the next client
                                // with the same account.
                                serialno = Convert.ToInt32(drarr[0]["Currentno"]);
                                drarr[0]["Currentno"] = Convert.ToInt64(drarr[0]["Currentno"]) + 1;
                            }
                            else
                            {
                                // With no matching transfer-file row, the serial is the shared
                                // TrfLastNo, which moves on as rows are processed.
                                serialno = TrfLastNo;
                            }
                            ifsc = Convert.ToString(dr[0]["ifsc"]);
                            micrcode = Convert.ToString(dr[0]["micrcode"]);
                        }

                        // The transfer file's first book code is used when no book was found, for
                        // example a transfer account missing from that file.
                        if (string.IsNullOrEmpty(currentBookcode))
                        {
                            currentBookcode = Convert.ToString(dtTrfFile.Rows[0]["Bookcode"]);
                        }

                        // The voucher number is fetched for this firm, financial year, book and
                        // voucher type on each row, so each row makes its own database call.
                        query = " select getvoucherno(:firmno";
                        query += ",:finyear,:bookcode,:vouchertype) as Voucherno from dual";
                        loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.BindByName = true;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmno", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("finyear", OracleDbType.Varchar2).Value = loVelmera.gcFinancialyear;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("bookcode", OracleDbType.Varchar2).Value = currentBookcode;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("vouchertype", OracleDbType.Varchar2).Value = Vouchertype;
                        dtVoucherno = new DataTable();
                        rowsaffected = loVelmera.moDataadapter.Fill(dtVoucherno);

                        // An empty voucher lookup stops the run after closing both files. Lines
                        // already written stay in them.
                        if (dtVoucherno.Rows.Count == 0)
                        {
                            if (streamWriter != null)
                            {
                                streamWriter.Close();
                            }
                            if (streamWriter2 != null)
                            {
                                streamWriter2.Close();
                            }

                            loVelmera.gcErrormessage = "1340409-Dp Transaction For Client " + currentBookcode + " Does not Exists.";
                            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }

                        // The value must convert to an integer. A null voucher number throws and
                        // the run ends in the catch.
                        finyearrec = Convert.ToInt32(dtVoucherno.Rows[0]["Voucherno"]);
                        finyearrecstr = finyearrec.ToString().Trim();
                        // Voucher layout is "P", the book code padded to 5, then the number
                        // zero-filled to 7. For example, book "AB" and number 42 give "PAB
                        // 0000042".
                        voucherno = "P" + currentBookcode.PadRight(5, ' ') + finyearrecstr.PadLeft(7, '0');
                        // The paymode written to the record is the bank row's value as stored,
                        // without trimming.
                        paymode = Convert.ToString(dr[0]["paymode"]);
                    }
                    else
                    {
                        // The fallback uses the client's default bank. A party with no
                        // payout/transfer bank row and no default bank row leaves dr1 null, so the
                        // next line throws and the run ends in the catch.
                        dr1 = dtClientBank.Rows.Find(new object[] { dtIntraDay.Rows[i]["party_code"] });
                        // The default bank's paymode chooses between the RTGS book and the NEFT
                        // book.
                        paymode = Convert.ToString(dr1["paymode"]);
                        // Any default paymode other than RTGS is routed through the NEFT book and
                        // its serial.
                        if (paymode.Trim().Equals("RTGS"))
                        {
                            // The shared Bookcode variable is overwritten here, so it keeps the
                            // last book chosen by this branch.
                            Bookcode = Convert.ToString(dtNeftRtgsFile.Rows[1]["Bookcode"]);
                            accountno = Convert.ToString(dtNeftRtgsFile.Rows[1]["Accountno"]);
                            // The RTGS serial is shared between the bank-row branch and this one,
                            // so both draw from one running sequence.
                            serialno = RtgsLastNo;
                            RtgsLastNo++;
                        }
                        else
                        {
                            Bookcode = Convert.ToString(dtNeftRtgsFile.Rows[0]["Bookcode"]);
                            accountno = Convert.ToString(dtNeftRtgsFile.Rows[0]["Accountno"]);
                            // The NEFT serial is likewise shared with the bank-row branch through
                            // the same table cell.
                            serialno = Convert.ToInt32(dtNeftRtgsFile.Rows[0]["Lastno"]);
                            dtNeftRtgsFile.Rows[0]["Lastno"] = Convert.ToInt64(dtNeftRtgsFile.Rows[0]["Lastno"]) + 1;
                        }

                        query = " select getvoucherno(:firmno";
                        query += ",:finyear,:bookcode,:vouchertype) as Voucherno from dual";
                        loVelmera.moDataadapter = new OracleDataAdapter(query, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.BindByName = true;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmno", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("finyear", OracleDbType.Varchar2).Value = loVelmera.gcFinancialyear;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("bookcode", OracleDbType.Varchar2).Value = Bookcode;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("vouchertype", OracleDbType.Varchar2).Value = Vouchertype;
                        dtVoucherno = new DataTable();
                        rowsaffected = loVelmera.moDataadapter.Fill(dtVoucherno);

                        // Unlike the bank-row branch, this exit uses a generic message that does
                        // not name the book.
                        if (dtVoucherno.Rows.Count == 0)
                        {
                            if (streamWriter != null)
                            {
                                streamWriter.Close();
                            }
                            if (streamWriter2 != null)
                            {
                                streamWriter2.Close();
                            }

                            loVelmera.gcErrormessage = "Voucher number could not be generated.";
                            if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }

                        // The number is converted and trimmed in the same way as in the bank-row
                        // branch before padding.
                        lastno = Convert.ToInt32(dtVoucherno.Rows[0]["Voucherno"]);
                        lastnostr = lastno.ToString().Trim();
                        if (dr1 != null)
                        {
                            ifsc = Convert.ToString(dr1["ifsc"]);
                            micrcode = Convert.ToString(dr1["micrcode"]);
                        }
                        // Same voucher layout as above, built from the NEFT or RTGS book chosen
                        // here.
                        voucherno = "P" + Bookcode.PadRight(5, ' ') + lastnostr.PadLeft(7, '0');
                        paymode = Convert.ToString(dr1["paymode"]);
                        // Together with the increment at the end of the loop, this moves TrfLastNo
                        // on by two for a default-bank row. For example, 100 becomes 102.
                        TrfLastNo++;
                    }

                    // This is one pipe-separated transfer record per party. The delivery quantity
                    // fills two positions, and the record ends with the paymode and fixed flags.
                    csctrfrec = string.Empty;
                    csctrfrec = voucherno + "|";
                    // The voucher date is written as day/month/year. For example, 5 March 2024
                    // becomes "05/03/2024".
                    csctrfrec = csctrfrec + tdVoucherdate.ToString("dd/MM/yyyy") + "|";
                    // This is the debit account chosen above, not the client's account from the
                    // pay-request row.
                    csctrfrec = csctrfrec + accountno + "|";
                    csctrfrec = csctrfrec + exchcode + "|";
                    csctrfrec = csctrfrec + dtIntraDay.Rows[i]["Pay_In_ID"].ToString() + "|";
                    // The serial is the value picked for this row's paymode before its counter was
                    // advanced.
                    csctrfrec = csctrfrec + serialno.ToString().Trim() + "|";
                    // The quantity goes through a double, so a stored "150.0" is written as "150".
                    csctrfrec = csctrfrec + Convert.ToString(Convert.ToDouble(dtIntraDay.Rows[i]["intradaydeliveryqty"])) + "|";
                    csctrfrec = csctrfrec + transtype + "|";
                    csctrfrec = csctrfrec + currency + "|";
                    csctrfrec = csctrfrec + Convert.ToString(dtIntraDay.Rows[i]["party_code"]) + "|";
                    // The same converted quantity is repeated in this later field.
                    csctrfrec = csctrfrec + Convert.ToString(Convert.ToDouble(dtIntraDay.Rows[i]["intradaydeliveryqty"])) + "|";
                    csctrfrec = csctrfrec + drcr + "|";
                    csctrfrec = csctrfrec + Filler1 + "|";
                    csctrfrec = csctrfrec + Filler2 + "|";
                    csctrfrec = csctrfrec + Filler3 + "|";
                    csctrfrec = csctrfrec + Filler4 + "|";
                    csctrfrec = csctrfrec + Convert.ToString(intcnt) + "|";
                    csctrfrec += "0|";
                    // Ten spaces are written here unless a bank row supplied an IFSC.
                    csctrfrec = csctrfrec + ifsc + "|";
                    // This account comes from the pay-request row itself.
                    csctrfrec = csctrfrec + Convert.ToString(dtIntraDay.Rows[i]["bankaccountno"]) + "|";
                    csctrfrec = csctrfrec + micrcode + "|";
                    csctrfrec = csctrfrec + Convert.ToString(dtIntraDay.Rows[i]["dpid"]) + "|";
                    csctrfrec = csctrfrec + narration + "|";
                    // The ucc is written exactly as it appears in the pay-request file.
                    csctrfrec = csctrfrec + Convert.ToString(dtIntraDay.Rows[i]["ucc"]) + "|";
                    csctrfrec = csctrfrec + Convert.ToString(chargeflag) + "|";
                    csctrfrec = csctrfrec + status + "|";
                    // A single pipe adds an empty field between status and the "N" flag.
                    csctrfrec += "|";
                    csctrfrec += "N|";
                    csctrfrec = csctrfrec + paymode + "|";
                    csctrfrec += "Y|";
                    // The record ends with "0" and no trailing pipe, unlike the balance line.
                    csctrfrec += "0";
                    // The record is written straight away, so rows handled before a later failure
                    // remain in the file.
                    streamWriter.WriteLine(csctrfrec);

                    // The balance file lines up party, voucher, serial and quantity with the
                    // transfer record written just above.
                    balrec = string.Empty;
                    balrec = Convert.ToString(dtIntraDay.Rows[i]["party_code"]) + "|";
                    balrec = balrec + voucherno + "|";
                    balrec = balrec + serialno.ToString().Trim() + "|";
                    // The quantity is written exactly as read, without the double conversion used
                    // in the transfer record. For example, "150.0" stays "150.0".
                    balrec = balrec + dtIntraDay.Rows[i]["intradaydeliveryqty"].ToString() + "|";
                    streamWriter2.WriteLine(balrec);
                    // TrfLastNo advances once for every row, whichever branch supplied the serial.
                    TrfLastNo++;
                }

                // Closing the writers flushes the buffered lines to disk before the path is
                // returned.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
                if (streamWriter2 != null)
                {
                    streamWriter2.Close();
                }
                loVelmera.gcErrormessage = "IntraDayPayOut Executed Successfully.";
                // Only the transfer file's path is returned, and the balance file's name is not
                // reported. Unlike the other exits, this one leaves gcConn open.
                return trfFilename;
            }
            catch (Exception ex)
            {
                lnErrorLineno = 0;
                // The writers are closed first, so the lines already buffered reach the files
                // before the error is recorded.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
                if (streamWriter2 != null)
                {
                    streamWriter2.Close();
                }
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line"))
                {
                    var matcher = System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line");
                    if (matcher.Index > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorLineno);
                    }
                }
                loVelmera.gcErrormessage = "0-" + ex.Message + System.Environment.NewLine + "In function: " + MethodBase.GetCurrentMethod().Name + ", Line No: " + lnErrorLineno;
                if (moTrans != null)
                {
                    moTrans.Rollback();
                }
                // The connection is closed on failure even though the success path leaves it open.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                loVelmera.WriteToErrorLog("Reliance Brokers Intraday: " + MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, query);
                return null;
            }
        }


    }
}
