/*
 * Builds one DataTable of cash-segment trade rows from Oracle. It combines a firm lookup, a branch
 * filter built from the caller's settings and one large joined query. All shared state lives on
 * the passed loVelmera object: the connection gcConn, the adapter slot moDataadapter, the branch
 * and filter settings, and gcErrormessage, which carries the outcome back. The steps run in a
 * fixed order: connection and process-bitness checks, then the branch condition, then the firm
 * query, whose Startdate and Enddate gate the requested range through datecheck, then the main
 * query. Failures are reported as a null table and a message, not as a thrown exception.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;


namespace genericfunctions
{
    public partial class genfunction
    {

       

        /// <summary>
        /// Returns cash-segment buy/sell rows for trade dates tdStartdate through tdEnddate, or
        /// null on any failure or when no rows match. The reason for a null is left in
        /// loVelmera.gcErrormessage, and on success that field holds the row count. Every exit
        /// after the first check closes loVelmera.gcConn, so the caller must reopen it before the
        /// next call.
        /// </summary>
        public System.Data.DataTable Simplybuysell(DateTime tdStartdate, DateTime tdEnddate, DateTime tdLedgerdate, Velmera.ldclasslibrary loVelmera,  string tcClientcode)
        {
            // Starts as an empty table, not null, so Fill can load rows into it. Each failure exit
            // replaces it with null.
            DataTable loDSimplybuysell = new DataTable();
            // Holds the firm master row whose Startdate and Enddate bound the date range this
            // method accepts.
            DataTable loDFirm = new DataTable();

            // Declared outside the try so the catch block can log the SQL text that was last built
            // when an exception occurred.
            string lcSqlstring = String.Empty;
            // SQL fragment that starts with "and" and is appended after the main WHERE conditions.
            // It stays empty when no branch filter applies.
            string lcBranchcondition = string.Empty;

            string lcModulename = string.Empty;


            try
            {
                // This early exit does not close gcConn, because the connection is already not
                // open.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection Object got disconnected, Please try again later.";

                    loDSimplybuysell = null;
                    return loDSimplybuysell;
                }

                // A 32-bit process on a 64-bit OS is rejected before any query runs. On a 32-bit
                // OS this check is skipped.
                if (System.Environment.Is64BitOperatingSystem)
                {
                    if (!System.Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Error : Your PC has x64 bit Operating System. You must try this application in x64 bit";

                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        loDSimplybuysell=null;
                        return  loDSimplybuysell;
                    }
                }

                lcBranchcondition = String.Empty;

                // Only branch ids starting with "B" get a branch filter; any other id queries
                // every branch. An empty gcBranchid makes Substring throw, and the catch block
                // handles it.
                if (loVelmera.gcBranchid.Substring(0, 1) == "B")
                {
                    if (loVelmera.gcBranchid != "00000000")
                    {
                        // gnSubho == 1 builds an In list from gaSubbranchho. Any other value
                        // filters on the single code in gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int i = 0;


                            // Example: gaSubbranchho = {"B01","B02",""} gives "and
                            // Branchmaster.Branchcode In ('B01','B02')". At i=1 the next entry is
                            // blank, so ")" is added and the loop breaks.
                            lcBranchcondition = "and Branchmaster.Branchcode In (";

                            // The list ends at the first blank entry, or at the last entry when the
                            // array is full. The ")" is added at that point, so the array need not
                            // be padded with blank strings after the real codes.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                // Only the next entry is trimmed when tested. The current entry is
                                // inserted exactly as stored, spaces included.
                                lcBranchcondition = lcBranchcondition + "'" + loVelmera.gaSubbranchho[i] + "'";

                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != String.Empty)
                                    {
                                        lcBranchcondition = lcBranchcondition + ",";
                                    }
                                    else
                                    {
                                        lcBranchcondition = lcBranchcondition + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchcondition = lcBranchcondition + ")";
                                }
                            }


                            // When any of these seven filter flags is 1, a second In list built
                            // from gaSubbranchcode is ANDed onto the first. A row's branch must
                            // then appear in both lists.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1  || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                i = 0;

                                lcBranchcondition = lcBranchcondition + "and Branchmaster.Branchcode In (";

                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    // Every arm of this chain appends the same quoted
                                    // gaSubbranchcode entry, so the text is the same whichever
                                    // flag is set.
                                    if (loVelmera.gnFamilyfilter == 1)
                                        lcBranchcondition = lcBranchcondition + "'" + loVelmera.gaSubbranchcode[i] + "'";

                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                        lcBranchcondition = lcBranchcondition + "'" + loVelmera.gaSubbranchcode[i] + "'";

                                    else if (loVelmera.gnDealerfilter == 1)
                                        lcBranchcondition = lcBranchcondition + "'" + loVelmera.gaSubbranchcode[i] + "'";

                                    else if (loVelmera.gnCurDealerfilter == 1)
                                        lcBranchcondition = lcBranchcondition + "'" + loVelmera.gaSubbranchcode[i] + "'";


                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                        lcBranchcondition = lcBranchcondition + "'" + loVelmera.gaSubbranchcode[i] + "'";

                                    else if (loVelmera.gnIntroducerfilter == 1)
                                        lcBranchcondition = lcBranchcondition + "'" + loVelmera.gaSubbranchcode[i] + "'";

                                    else
                                        lcBranchcondition = lcBranchcondition + "'" + loVelmera.gaSubbranchcode[i] + "'";

                                    // Closes the list with the same rule as the first loop: ")"
                                    // before a blank entry, or after the last array element.
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != String.Empty)
                                        {
                                            lcBranchcondition = lcBranchcondition + ",";
                                        }
                                        else
                                        {
                                            lcBranchcondition = lcBranchcondition + ")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchcondition = lcBranchcondition + ")";
                                    }
                                }

                            }


                        }
                        else
                        {
                            // Non-subho branch users see only the branch in gcBranchcode, not the
                            // one in gcBranchid.
                            lcBranchcondition = lcBranchcondition + "and Branchmaster.Branchcode ='" + loVelmera.gcBranchcode + "'";
                        }


                    }
                }


                //Fetching Firm
                lcSqlstring = String.Empty;

                lcSqlstring = "";
                lcSqlstring = lcSqlstring + " Select Firmmaster.Firmheaderimage,";
                lcSqlstring = lcSqlstring + " Firmmaster.Firmname, Firmmaster.Firmnumber, Firmmaster.Startdate,";
                lcSqlstring = lcSqlstring + " Firmmaster.Enddate";
                lcSqlstring = lcSqlstring + " From Firmmaster";
                // gcFirmnumber is spliced in unquoted here. This lookup matches the text field
                // gcFinancialyear, while the main query matches the numeric gnFinancialyear.
                lcSqlstring = lcSqlstring + " Where Firmmaster.Firmnumber = " + loVelmera.gcFirmnumber + "";
                lcSqlstring = lcSqlstring + " and Firmmaster.Financialyear = '" + loVelmera.gcFinancialyear + "'";


                // The adapter is kept on loVelmera and is replaced again before the main query
                // runs.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);

                loVelmera.moDataadapter.Fill(loDFirm);

                if (loDFirm.Rows.Count > 0)
                {

                    // If several firm rows match, only the first is used. Any datecheck result
                    // other than 1 ends the method with null.
                    int lnResult = loVelmera.datecheck(tdStartdate, tdEnddate, Convert.ToDateTime(loDFirm.Rows[0]["Startdate"]), Convert.ToDateTime(loDFirm.Rows[0]["Enddate"]));

                    // This exit sets no gcErrormessage of its own.
                    if (lnResult != 1)
                    {
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        loDSimplybuysell = null;
                        return loDSimplybuysell;
                    }

                }
                else
                {
                    // Reached when no Firmmaster row exists for this firm number and financial
                    // year.
                    loVelmera.gcErrormessage = "No Firm Found. Please Check -- The required data was not been set-up on head office site";

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    loDSimplybuysell = null;
                    return loDSimplybuysell;
                }


                // Main query. Client, settlement, scrip, closing-rate, ISIN and contract-settings
                // columns are read through left joins starting from Clientmaster. Party_code,
                // Scrip_cd and Dealer_code are trimmed in SQL.
                lcSqlstring = String.Empty;
                lcSqlstring = lcSqlstring + " Select Clientmaster.Clientcode,Clientmaster.Dealeronly,Clientmaster.Party_name,Clientmaster.Branchcode,Clientmaster.Firmheaddescription,Clientmaster.Firmheadaddress,Clientmaster.Firmheademailid,Clientmaster.Firmheadtelephone,Clientmaster.Firmheadwebsite,";
                lcSqlstring = lcSqlstring + "Blkdealqty,Branchmaster.Branchname,Branchmaster.Emailid As BranchEmailid,Branchmaster.Website,Contract_settings.Settlementtype,Clientmaster.Branchcode,Trim(Clientmaster.Firstpan) As Firstpan,Contract_settings.Contractdescription, Contract_settings.Markettype,Clientmaster.Email As Client_Email,Clientmaster.Email2,Clientmaster.Sm_name As Salesmanagername,Trim(Clientmaster.Dealer_code) As Dealer_code,Clientmaster.Family,Clientmaster.Sub_family,Clientmaster.Branchcode,Sett_mst.Sett_no,Sett_mst.Sett_type,Trim(Sett_mst.Party_code) As Party_code,Trim(Sett_mst.Scrip_cd) As Scrip_cd,Sett_mst.Series,Trim(Sett_mst.Sauda_date) As Sauda_date,";
                lcSqlstring = lcSqlstring + "Sett_mst.Net_amt,Sett_mst.Srt_date,Sett_mst.Nbrokapplied, Sett_mst.Sbrokapplied,Sett_mst.sec_payin,Sett_mst.Sec_payout,Sett_mst.Secpaidamount,Sett_mst.Net_amt,Sett_mst.Trdamt,Sett_mst.Totalnetbrokerage,Sett_mst.Totalnetpayment,";
                lcSqlstring = lcSqlstring + "Closing_rate.Close_rate,Beta.Scripname,Beta.Industry,Beta.Marketcap,Beta.Country,Isin.isin,Beta.Capital_adequecy,Beta.Deliveryapp,Beta.Bbg,Sett_mst.Branch_cd As Sett_Branch";
                lcSqlstring = lcSqlstring + " From Clientmaster";
                lcSqlstring = lcSqlstring + " Left Join Branchmaster On Branchmaster.Branchcode= Clientmaster.Branchcode";
                lcSqlstring = lcSqlstring + " Left Join Sett_mst On Sett_mst.Party_code=Clientmaster.Clientcode";
                // The dates are formatted with the current culture's month abbreviation, for
                // example 05/Mar/2024 under an English culture. Oracle's 'Mon' mask must accept
                // that abbreviation.
                lcSqlstring = lcSqlstring + " And Sett_mst.Sauda_date>=To_Date('" + tdStartdate.ToString("dd/MMM/yyyy") + "','dd/Mon/yyyy')";
                lcSqlstring = lcSqlstring + " And Sett_mst.Sauda_date<=To_Date('" + tdEnddate.ToString("dd/MMM/yyyy") + "','dd/Mon/yyyy')";
                lcSqlstring = lcSqlstring + " Left Join Closing_rate On Closing_rate.Scrip_cd=Sett_mst.Scrip_cd";
                lcSqlstring = lcSqlstring + " Left Join Beta On Beta.Scrip_cd=Sett_mst.Scrip_cd";
                lcSqlstring = lcSqlstring + " Left Join Isin On Isin.Scrip_cd=Sett_mst.Scrip_cd";
                // Only contract settings flagged Overridebs='BS' for the client's branch and this
                // firm are joined.
                lcSqlstring = lcSqlstring + " Left Join Contract_settings On Contract_settings.Branchcode=Clientmaster.Branchcode And Contract_settings.Firmnumber=" + loVelmera.gcFirmnumber + "";
                lcSqlstring = lcSqlstring + " And Contract_settings.Overridebs='BS'";
                lcSqlstring = lcSqlstring + " Where Clientmaster.Firmnumber = '" + loVelmera.gcFirmnumber + "'"; 
               
                // The branch fragment is added right after the firm-number condition, before the
                // settlement filters.
                lcSqlstring = lcSqlstring + lcBranchcondition;
                // Requiring Sett_no drops clients with no settlement row in range. Only clients
                // with trades in the period are returned.
                lcSqlstring = lcSqlstring + " And sett_mst.Sett_no Is Not Null";
                // These four instrument codes are excluded, so the futures and options rows are
                // left out.
                lcSqlstring = lcSqlstring + " And Sett_mst.Instrument<>'FUTIDX'";
                lcSqlstring = lcSqlstring + " And Sett_mst.Instrument<>'OPTIDX'";
                lcSqlstring = lcSqlstring + " And Sett_mst.Instrument<>'OPTSTK'";
                lcSqlstring = lcSqlstring + " And Sett_mst.Instrument<>'FUTSTK'";

                lcSqlstring = lcSqlstring + " And Clientmaster.Firmnumber = '" + loVelmera.gcFirmnumber + "'";

                // The client code is bound as the parameter pcClientcode, not spliced into the
                // SQL. Both sides are trimmed before comparison. A null or whitespace tcClientcode
                // returns all clients.
                if (!String.IsNullOrWhiteSpace(tcClientcode))
                {
                    lcSqlstring = lcSqlstring + " And Trim(Clientmaster.Clientcode) = :pcClientcode";
                }
               
                lcSqlstring = lcSqlstring + " and ( Bsedetails.fromdate >= '" + tdStartdate.ToString("dd/MMM/yyyy") + "' Or Bsedetails.fromdate is null)";
                lcSqlstring = lcSqlstring + " and ( Bsedetails.todate <= '" + tdEnddate.ToString("dd/MMM/yyyy") + "' Or Bsedetails.todate is null)";
                lcSqlstring = lcSqlstring + " and ( Nsedetails.fromdate >= '" + tdStartdate.ToString("dd/MMM/yyyy") + "' Or Nsedetails.fromdate is null)";
                lcSqlstring = lcSqlstring + " and ( Nsedetails.todate <= '" + tdEnddate.ToString("dd/MMM/yyyy") + "' Or Nsedetails.todate is null)";


                // Conditions on left-joined tables inside WHERE reject rows where that join found
                // no match, because NULL never equals a value. For example, a scrip with no
                // Closing_rate row for this year is dropped.
                lcSqlstring = lcSqlstring + " And Clientmaster.FINANCIALYEAR = " + loVelmera.gnFinancialyear + "";
                lcSqlstring = lcSqlstring + " And Branchmaster.FINANCIALYEAR = " + loVelmera.gnFinancialyear + "";
                lcSqlstring = lcSqlstring + " And Sett_mst.FINANCIALYEAR = " + loVelmera.gnFinancialyear + "";
                lcSqlstring = lcSqlstring + " And Closing_rate.FINANCIALYEAR = " + loVelmera.gnFinancialyear + "";
                lcSqlstring = lcSqlstring + " And Beta.FINANCIALYEAR = " + loVelmera.gnFinancialyear + "";
                lcSqlstring = lcSqlstring + " And Isin.FINANCIALYEAR = " + loVelmera.gnFinancialyear + "";

                lcSqlstring = lcSqlstring + " And Branchmaster.Firmnumber = " + loVelmera.gcFirmnumber + "";
                lcSqlstring = lcSqlstring + " And Sett_mst.Firmnumber = " + loVelmera.gcFirmnumber + "";
                lcSqlstring = lcSqlstring + " And Closing_rate.Firmnumber = " + loVelmera.gcFirmnumber + "";
                lcSqlstring = lcSqlstring + " And Beta.Firmnumber = " + loVelmera.gcFirmnumber + "";
                lcSqlstring = lcSqlstring + " And Isin.Firmnumber = " + loVelmera.gcFirmnumber + "";

                // Repeats the Sauda_date range that is already in the Sett_mst join condition.
                lcSqlstring = lcSqlstring + " And Sett_mst.Sauda_date>=To_Date('" + tdStartdate.ToString("dd/MMM/yyyy") + "','dd/Mon/yyyy')";
                lcSqlstring = lcSqlstring + " And Sett_mst.Sauda_date<=To_Date('" + tdEnddate.ToString("dd/MMM/yyyy") + "','dd/Mon/yyyy')";

                lcSqlstring = lcSqlstring + " And Clientmaster.FINANCIALYEAR = " + loVelmera.gnFinancialyear + "";

                //To remove cancelled trades in settlement.
                lcSqlstring = lcSqlstring + " AND NOT ((Sett_mst.Billflag = '11' OR Sett_mst.Billflag = '13') AND Trim(Sett_mst.party_code) = 'CANCEL')";

                // Rows come back grouped by account, then by scrip, then by order and trade
                // number.
                lcSqlstring = lcSqlstring + " Order By Account_code,Scrip_cd,Order_no,Trade_no";

                // A fresh adapter is created for the main query. The parameter is added only when
                // the :pcClientcode placeholder was written into the SQL, which keeps the two in
                // step.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                if (!String.IsNullOrWhiteSpace(tcClientcode))
                {
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pcClientcode", tcClientcode.Trim()));
                }
                // The connection is already open, so Fill runs on it and leaves the connection
                // open.
                loVelmera.moDataadapter.Fill(loDSimplybuysell);


                // An empty result is reported as null with a "No Records Found." message, not as
                // an empty table.
                if (loDSimplybuysell.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No Records Found.";

                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }


                    loDSimplybuysell = null;
                    return loDSimplybuysell;
                }

                // On success the message carries the row count, for example "Total Records : 12".
                loVelmera.gcErrormessage = "Total Records : " + loDSimplybuysell.Rows.Count.ToString();

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loDSimplybuysell;

            }
            catch (Exception oException)
            {
                lcModulename = String.Empty;

                // Looks for the text "GenericFunctions" in the stack trace. When it is found past
                // the first character, the text from six characters after the match onward becomes
                // lcModulename.
                if (System.Text.RegularExpressions.Regex.IsMatch(oException.StackTrace, "GenericFunctions"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(oException.StackTrace, "GenericFunctions").Index > 0)
                    {
                        lcModulename = oException.StackTrace.Substring(System.Text.RegularExpressions.Regex.Match(oException.StackTrace, "GenericFunctions").Index + 6);
                    }
                }

                // The message joins the exception text, this method's name from reflection and the
                // stack-trace tail labelled "Line No.".
                loVelmera.gcErrormessage = "Error :" + oException.Message + Environment.NewLine + "Function Name :  " + MethodBase.GetCurrentMethod().Name + "   Line No. : " + lcModulename;

                // Writes to the error log with a fixed module label, the firm number and the SQL
                // text last assigned to lcSqlstring.
                loVelmera.WriteToErrorLog("Module name : P_rptrenewal", oException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", lcSqlstring);

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // After any caught exception the caller gets null, and the details are in
                // gcErrormessage.
                loDSimplybuysell = null;
                return loDSimplybuysell;
            }


        }



    }

}
