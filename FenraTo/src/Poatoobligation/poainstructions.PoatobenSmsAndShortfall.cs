/*
 * Turns uploaded XML files of POA rows into DataTables for two jobs. Each method reads its file
 * with DataTable.ReadXml, queries Oracle through the shared loVelmera connection and adapter, and
 * returns the table or null. poatobenSms looks up one client group for the firm and year, maps it
 * to a DELIVERY or MARGIN type and writes a caret-separated message into each row that has an
 * ISIN. poatobenmarginshortfall fetches available quantities per client from one of three sources,
 * spreads them over each client's shortfall rows in file order and records the lots in
 * nFine_Share. Both report through loVelmera.gcErrormessage and close loVelmera.gcConn on every
 * exit except when it was found not open, so the caller must reopen it before the next call.
 */
namespace Poatoobligation
{
    using System;
    using Velmera;
    using System.IO;
    using System.Data;
    using System.Diagnostics;
    using Oracle.ManagedDataAccess.Client;

    public partial class poainstructions
    {
        /// <summary>
        /// Returns the XML rows with PoaSMS filled in, or null with the reason in
        /// loVelmera.gcErrormessage. It expects loVelmera.gcConn to be open and gcFirmnumber and
        /// gcFinancialyear to be set.
        /// </summary>
        public DataTable poatobenSms(ldclasslibrary loVelmera, string tcPoabenXmlfile)
        {
            // Rejects a 32-bit process on a 64-bit OS; on a 32-bit OS the check is skipped and the
            // method goes on.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "This process cannot be executed using 32 bit installation";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }
            }

            // Unlike the other failure paths, this one leaves the connection alone, since it is
            // not open.
            if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Connection not open";
                return null;
            }

            var loDbPoaOriginalData = new DataTable();
            string lcQuery = string.Empty;

            try
            {

                if (!File.Exists(tcPoabenXmlfile))
                {
                    loVelmera.gcErrormessage = "File:" + tcPoabenXmlfile.Trim() + "not found";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                // The table's columns come from the XML itself, so every column used below (ISIN,
                // PoaSMS, QTY and the rest) must exist in the file; a missing one throws and ends
                // in the catch block.
                XmlReadMode loXmlReadMode = loDbPoaOriginalData.ReadXml(tcPoabenXmlfile);

                if (loDbPoaOriginalData.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    loVelmera.gcErrormessage = "No Data to upload";
                    return null;
                }


                var loDbPoa = new DataTable();
                // Fetches the client group for the current firm and financial year, joining the
                // numeric time_value to gen_code and keeping only rows whose gen_flag is 0.
                lcQuery = "select to_number(vw_cTable73.gen_value)  as client_group ";
                lcQuery += " from vw_master_main inner join vw_cTable73 ";
                lcQuery += " on to_number(vw_master_main.time_value) = to_number(vw_cTable73.gen_code) ";
                lcQuery += " and to_number(vw_cTable73.gen_flag) = 0 ";
                lcQuery += " and vw_master_main.firm_number = :firm_number  ";
                lcQuery += " and vw_master_main.fin_year = :fin_year  ";

                loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firm_number", loVelmera.gcFirmnumber));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("fin_year", loVelmera.gcFinancialyear));
                int lnCount = loVelmera.moDataadapter.Fill(loDbPoa);

                // Only the first returned row is used below; any further rows are ignored.
                if (loDbPoa.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Unable to retrieve CLIENT GROUPS.";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }


                string lcPoaType = string.Empty;
                // Group 5 gives DELIVERY and every other value, listed or not, gives MARGIN.
                // Convert.ToUInt32 throws on a negative or non-numeric value, which sends control
                // to the catch block.
                switch (Convert.ToUInt32(loDbPoa.Rows[0]["client_group"]))
                {
                    case 5:
                        lcPoaType = "DELIVERY";
                        break;
                    case 6:
                    case 10:
                    case 11:
                        lcPoaType = "MARGIN";
                        break;
                    case 2:
                        lcPoaType = "MARGIN";
                        break;
                    case 7:
                        lcPoaType = "MARGIN";
                        break;
                    default:
                        lcPoaType = "MARGIN";
                        break;
                }

                // Rows with a null or empty ISIN keep whatever PoaSMS value the file gave them.
                for (int lnCount1 = 0; lnCount1 <= loDbPoaOriginalData.Rows.Count - 1; lnCount1++)
                {
                    if (string.IsNullOrEmpty(Convert.ToString(loDbPoaOriginalData.Rows[lnCount1]["ISIN"])) == false)
                    {
                        loDbPoaOriginalData.Rows[lnCount1]["PoaSMS"] = "GALLANTPOA^" + Convert.ToString(loDbPoaOriginalData.Rows[lnCount1]["lCClient_code"]) + "^" + lcPoaType + "^" + Convert.ToDouble(loDbPoaOriginalData.Rows[lnCount1]["nFine_Share"]).ToString().Trim() + "^" + Convert.ToString(loDbPoaOriginalData.Rows[lnCount1]["QTY"]).Trim() + "^" + Convert.ToString(loDbPoaOriginalData.Rows[lnCount1]["BO_ID"]).Trim() + "^" + Convert.ToString(loDbPoaOriginalData.Rows[lnCount1]["CLIENT_CODE"]).Trim() + "^" + Convert.ToString(loDbPoaOriginalData.Rows[lnCount1]["POA_DATE"]).Trim() + "^" + Convert.ToString(loDbPoaOriginalData.Rows[lnCount1]["POA_TIME"]).Trim() + "^" + lcPoaType;
                    }
                }

                // On success gcErrormessage holds the row count rather than an error, so callers
                // cannot treat a non-empty message as failure.
                loVelmera.gcErrormessage = string.Empty + loDbPoaOriginalData.Rows.Count.ToString();
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return loDbPoaOriginalData;
            }
            catch (Exception exc)
            {

                int nRow = 0;
                // Recovers a line number from a stack trace ending in ':line N'; the +6 skips
                // ':line ', and nRow stays 0 when the trace carries no line information.
                if (System.Text.RegularExpressions.Regex.IsMatch(exc.StackTrace, @":line \d+$") == true)
                {
                    if (System.Text.RegularExpressions.Regex.Match(exc.StackTrace, @":line \d+$").Index > 0)
                        nRow = Convert.ToInt32(exc.StackTrace.Substring(exc.StackTrace.LastIndexOf(":line") + 6));
                }

                loVelmera.gcErrormessage = "Error:" + exc.Message + Environment.NewLine + "Source:" + System.Reflection.MethodBase.GetCurrentMethod().Name + "." + "Line No:" + nRow;
                // The query text is logged too; it is empty if the failure came before the query
                // was built.
                loVelmera.WriteToErrorLog("poainstructions.poatobenSms", exc.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcQuery);
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the shortfall rows from the XML file with nFine_Share set to the lots each row
        /// can be covered by, or null with the reason in gcErrormessage. tdPoadate picks the day;
        /// tnSpanshortfall and tnPeakshortage pick the source of available quantity.
        /// </summary>
        public DataTable poatobenmarginshortfall(string tcPoaxmlfile, ldclasslibrary loVelmera, DateTime tdPoadate, int tnSpanshortfall, int tnPeakshortage)
        {
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "This process cannot be executed using 32 bit installation";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }
            }

            if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Connection not open";
                return null;
            }


            var loDbPoaOriginalData = new DataTable();
            var loDbShortFall = new DataTable();
            string lcQuery = string.Empty;

            try
            {

                if (string.IsNullOrEmpty(tcPoaxmlfile))
                {
                    loVelmera.gcErrormessage = "File name is blank or empty";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                if (!File.Exists(tcPoaxmlfile))
                {
                    loVelmera.gcErrormessage = "Xml File:" + tcPoaxmlfile + "not found";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                // Sorting by client then nSRNO and rebuilding with ToTable puts the rows
                // physically in that order, which the allocation loop needs so each client's rows
                // arrive together and in priority order.
                loDbShortFall.ReadXml(tcPoaxmlfile);

                loDbShortFall.DefaultView.Sort = "lcClient_code asc, nSRNO asc";
                loDbShortFall = loDbShortFall.DefaultView.ToTable();

                // Clears any nFine_Share from the file, so rows the allocation skips end with 0.
                for (int lnCount = 0; lnCount <= loDbShortFall.Rows.Count - 1; lnCount++)
                {
                    loDbShortFall.Rows[lnCount]["nFine_Share"] = 0;
                }

                // tnSpanshortfall of 0 takes precedence; only when it is non-zero does
                // tnPeakshortage choose between the peak-shortage view (1) and the auction table
                // (any other value).
                if (tnSpanshortfall == 0)
                {
                    lcQuery = "SELECT to_number(a.BO_ID) as lCClient_code, a.SECURITY_CODE as LCISIN, ";
                    // Null or non-positive quantities become 0, so such a client gets nothing
                    // allocated.
                    lcQuery += "  (case when to_number(a.PRONEED_ALLR_QTY) is null or to_number(a.PRONEED_ALLR_QTY) <=0 then 0 else to_number(a.PRONEED_ALLR_QTY) end) as nQty ";
                    lcQuery += "  FROM tbl_dp_insufficient_pay_in_data a inner join VW_PCM_MASTER_MAIN b on (a.BO_ID = to_number(b.CLIENT_CODE) ";
                    lcQuery = lcQuery + " and b.FIRM_NUMBER = :firm_number  ";
                    // The date is embedded as yyyyMMdd text and turned back by TO_DATE, so only
                    // the calendar day of tdPoadate matters.
                    lcQuery = lcQuery + ") WHERE a.RUN_DATE = TO_DATE('" + tdPoadate.ToString("yyyyMMdd") + "'" + ", 'YYYYMMDD') ";
                    lcQuery += " and a.DP_ID in ";
                    lcQuery += "(select distinct DP_ID from tbl_saudi_br_dtls) ";

                }
                else if (tnPeakshortage == 1)
                {
                    lcQuery = "SELECT to_number(a.BO_ID) as lCClient_code, a.SCRIP_CODE as LCISIN, ";
                    // Here nQty is a 0 or 1 flag rather than a share count, so a client's
                    // available quantity from this source is at most 1.
                    lcQuery = lcQuery + "  (case when a.REJECTED_DELAY_INQUIRY is null then 0 else 1 end) as nQty ";
                    lcQuery = lcQuery + "  FROM VW_REVAMPED_MRGN_FUND_SHRTAGE a inner join VW_PCM_MASTER_MAIN b on (to_number(a.CLIENT_CODE) = to_number(b.CLIENT_CODE) ";
                    lcQuery = lcQuery + " and b.FIRM_NUMBER = :firm_number  ";
                    lcQuery = lcQuery + ") WHERE a.TRADE_DATE = TO_DATE('" + tdPoadate.ToString("yyyyMMdd") + "'" + ", 'YYYYMMDD') ";
                    lcQuery = lcQuery + " and a.DP_ID in ";
                    lcQuery = lcQuery + "(select distinct DP_ID ";
                    lcQuery = lcQuery + "from tbl_saudi_br_dtls) ";

                }
                else
                {
                    lcQuery = "SELECT to_number(a.client_code_new) as lCClient_code, a.SCRIP_CD as LCISIN, ";
                    lcQuery = lcQuery + "  (case when to_number(a.quantity) is null or to_number(a.quantity) <=0 then 0 else to_number(a.quantity) end) as nQty ";
                    lcQuery = lcQuery + "  FROM mll_nsdl_auction a inner join VW_PCM_MASTER_MAIN b on (to_number(a.client_code_new) = to_number(b.CLIENT_CODE) ";
                    lcQuery = lcQuery + " and b.FIRM_NUMBER = :firm_number  ";
                    lcQuery = lcQuery + ") WHERE a.AUCTION_DATE = TO_DATE('" + tdPoadate.ToString("yyyyMMdd") + "'" + ", 'YYYYMMDD') ";
                    lcQuery = lcQuery + " and a.DP_ID in (select distinct DP_ID from tbl_saudi_br_dtls) ";

                }


                loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firm_number", loVelmera.gcFirmnumber));
                int lnFetched = loVelmera.moDataadapter.Fill(loDbPoaOriginalData);
                // Keying on lCClient_code lets the loop find a client's row directly; the query
                // must return at most one row per client, since duplicates make this assignment
                // throw and the method return null.
                loDbPoaOriginalData.PrimaryKey = new DataColumn[] { loDbPoaOriginalData.Columns["lCClient_code"] };


                // lcClient, loRow and lnallocatedshare carry state across consecutive rows of the
                // same client and are reset whenever the client code changes.
                string lcClient = string.Empty;
                DataRow loRow = null;

                double lnallocatedshare = 0;

                for (int lnCount1 = 0; lnCount1 <= loDbShortFall.Rows.Count - 1; lnCount1++)
                {
                    if (lcClient != Convert.ToString(loDbShortFall.Rows[lnCount1]["lCClient_code"]))
                    {
                        lcClient = Convert.ToString(loDbShortFall.Rows[lnCount1]["lCClient_code"]);
                        // loRow is null for a client with no database row, and all that client's
                        // rows keep nFine_Share 0.
                        loRow = loDbPoaOriginalData.Rows.Find(new object[] { lcClient });
                        lnallocatedshare = 0;
                    }

                    if (loRow != null)
                    {
                        // Once allocation reaches the client's nQty, later rows of that client are
                        // skipped. Rows with a zero lot size or zero mbf_exempted_shares are
                        // skipped as well and use up nothing.
                        if (lnallocatedshare < Convert.ToDouble(loRow["nQty"]))
                        {
                            if (Convert.ToDouble(loDbShortFall.Rows[lnCount1]["nTrade_lot_size"]) != 0)
                            {
                                if (Convert.ToDouble(loDbShortFall.Rows[lnCount1]["mbf_exempted_shares"]) != 0)
                                {
                                    // Each row needs nQty × nTrade_lot_size × mbf_exempted_shares
                                    // shares. Example: with 120 available, a row of 1 lot of 25 at
                                    // factor 2 needs 50, fits, and gets nFine_Share 1 with 50
                                    // allocated; a next row of 4 lots of 25 at factor 1 needs 100,
                                    // which would reach 150, so it takes the else branch.
                                    if ((Convert.ToDouble(loDbShortFall.Rows[lnCount1]["nQty"]) * Convert.ToDouble(loDbShortFall.Rows[lnCount1]["nTrade_lot_size"]) * Convert.ToDouble(loDbShortFall.Rows[lnCount1]["mbf_exempted_shares"]) + lnallocatedshare) <= Convert.ToDouble(loRow["nQty"]))
                                    {
                                        lnallocatedshare = lnallocatedshare + (Convert.ToDouble(loDbShortFall.Rows[lnCount1]["nQty"]) * Convert.ToDouble(loDbShortFall.Rows[lnCount1]["nTrade_lot_size"]) * Convert.ToDouble(loDbShortFall.Rows[lnCount1]["mbf_exempted_shares"]));
                                        loDbShortFall.Rows[lnCount1]["nFine_Share"] = loDbShortFall.Rows[lnCount1]["nQty"];
                                    }
                                    else
                                    {
                                        // When it does not fit, the remainder is converted to lots
                                        // rounded up. For example, with 150 available, 100
                                        // already allocated and 50-share lots, the remainder is 50
                                        // and the row gets ceiling(50/50) = 1 lot.
                                        double lnRemainingshare = Convert.ToDouble(loRow["nQty"]) - lnallocatedshare;
                                        // A negative product leaves nFine_Share at 0 here, yet the
                                        // line after still marks the client's quantity as fully
                                        // used.
                                        if (Convert.ToDouble(loDbShortFall.Rows[lnCount1]["nTrade_lot_size"]) * Convert.ToDouble(loDbShortFall.Rows[lnCount1]["mbf_exempted_shares"]) > 0)
                                            loDbShortFall.Rows[lnCount1]["nFine_Share"] = Math.Ceiling(lnRemainingshare / (Convert.ToDouble(loDbShortFall.Rows[lnCount1]["nTrade_lot_size"]) * Convert.ToDouble(loDbShortFall.Rows[lnCount1]["mbf_exempted_shares"])));

                                        // Continuing the example, the remainder 70 gives
                                        // ceiling(70/25) = 3 lots, and setting the allocated
                                        // amount to the full 120 closes this client to any further
                                        // rows.
                                        lnallocatedshare = Convert.ToDouble(loRow["nQty"]);
                                    }
                                }
                            }
                        }
                    }

                }


                // gcErrormessage reports how many database rows were fetched, not how many
                // shortfall rows are returned.
                loVelmera.gcErrormessage = string.Empty + loDbPoaOriginalData.Rows.Count.ToString();
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                //Sorting the POAS on clients to facilitate best-fit algorithm for position balance share allocation.


                loDbShortFall.DefaultView.Sort = "lcClient_code asc, nFine_Share desc,nDays_Short DESC,nClient_Bal_Margin ASC ";
                // The final order keeps each client's rows together, with the rows given the most
                // lots first, then those with more days short, then those with lower balance
                // margin.
                loDbShortFall = loDbShortFall.DefaultView.ToTable();


                return loDbShortFall;
            }
            catch (Exception exc)
            {

                // Same line-number recovery, logging and connection close as in poatobenSms.
                int nRow = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(exc.StackTrace, @":line \d+$") == true)
                {
                    if (System.Text.RegularExpressions.Regex.Match(exc.StackTrace, @":line \d+$").Index > 0)
                        nRow = Convert.ToInt32(exc.StackTrace.Substring(exc.StackTrace.LastIndexOf(":line") + 6));
                }

                loVelmera.gcErrormessage = "Error:" + exc.Message + Environment.NewLine + "Source:" + System.Reflection.MethodBase.GetCurrentMethod().Name + "." + "Line No:" + nRow;
                loVelmera.WriteToErrorLog("poainstructions.poatobenmarginshortfall", exc.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcQuery);
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return null;
            }
        }
    }
}
