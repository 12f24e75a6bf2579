/*
 * Builds a settlement-closing export. It first checks the open connection and the process bitness,
 * then checks each supplied book type through loLdAddon.getSettlementmaster and reads the exchange
 * participant code through getExchangeparameter. It then runs one of two Oracle queries, chosen by
 * tnAngleselection, and writes a comma-separated text file from the result. After each helper
 * call, a loVelmera.gcErrormessage starting with "ER" counts as failure, and every failure path
 * returns null with a message set. The shared connection loVelmera.gcConn must already be open on
 * entry and is closed on every exit after that first check. On success the filled DataTable is
 * returned, tcExportfile receives the file path, and the message becomes "OK - " followed by the
 * row count.
 */
namespace genericfunctions
{
    using System;
    using System.IO;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Reflection;
    using System.Security.Cryptography;
    using LdAddon;
    using Velmera;
    using Oracle.ManagedDataAccess.Client;

    /// <summary>
    /// This uses the function and event for the Module
    /// </summary>
    /// <remarks>
    /// This class is having the generic functions used to replace common 
    /// functions and to keep the VB 6.0 code same to the extent possible.
    /// </remarks>
    public partial class genfunction
    {
        /// <summary>
        /// This function is used to settlementclosing
        /// </summary>
        /// <param name="tnAngleselection">1 - No Export, 2 - NSCCL</param>
        /// <param name="tnDatasessionid">DataSessionid</param>
        /// <param name="tcMainstring">Gives the Main string</param>
        /// <param name="tcSubstring">Gives the Sub-String</param>
        /// <param name="tcBackend">Gives the Backgroud-End value </param>
        /// <param name="tcExchangecode">Gives the exchange code(CMO,CDO,NMO)</param>
        /// <param name="tcBooktypecode">Gives the BooKType Code : NR, PR, RR, RD</param>
        /// <param name="tnVallan">Give Year of the Vallan</param>
        /// <param name="tcInternalcode">Internal code of the Masters</param>
        /// <param name="tcReversalbooktypecode">Reversal BookType Code</param>
        /// <param name="tnReversevallan">Reversal Vallan Code</param>
        /// <param name="tcProvisionalbooktypecode">Pertaining to Provisional data from the master based the booktypecode</param>
        /// <param name="tnProvVallan">Pertaining to Provisional Valla from the master based the booktypecode</param>
        /// <param name="tcAuctionbooktypecode">Pertaining to Auction data from the master based the booktypecode</param>
        /// <param name="tnAucvallan">Pertaining to Auction Vallan from the master based the booktypecode</param>
        /// <param name="tcClosebooktypecode">Pertaining to Closing data from the master based the booktypecode</param>
        /// <param name="tnClosevallan">Pertaining to Closing Vallan from the master based the booktypecode</param>
        /// <param name="tdMarketdate">MarketData</param>
        /// <param name="loVelmera">Parameter common for the all the Legare Functions </param>
        /// <param name="loLdAddon">Parameter common for the all the Legare Addon Functions </param>
        /// <param name="tdTransactiondate">Transaction Date</param>
        /// <param name="tcFilePath">Pertaining to FilePath where file has to be exported </param>
        /// <param name="tcExportfile"> Pertaining to Exported file using File path</param>
        /// <param name="tcOperation">Operation</param>
        /// <param name="tnReconciliation">Reconciliation</param>
        /// <param name="tnAuctionExch">Auction Exchange</param>
        /// <returns>Returns Dataset with Completed or Failure along with ErrorMessage </returns>
        /// <example> 
        ///             loVelmeRa = new velmeRa.ldclasslibrary();
        ///             loLdAddon = new LdAdon.ldclasslibrary();
        ///             ldsSettlement = lofunc.getsettleclosedetails(2, this.gnAdminsessionid, this.gcMainstring, this.gcSubstring, this.gcBackend, cboExchange.SelectedValue.ToString(), cboBooktype.SelectedValue.ToString(), int.Parse(txtVallanyear.Text), this.gcInternalcode, cboReversebooktype.SelectedValue.ToString(), int.Parse(txtReservevallanyear.Text), 
        ///             cboProvisionalbooktype.SelectedValue.ToString(), int.Parse(txtProvallan.Text), cboAuctionbooktype.SelectedValue.ToString(), int.Parse(txtAuctionvallan.Text), cboClosebooktype.SelectedValue.ToString(), int.Parse(txtClosevallan.Text), 
        ///             dtpMarketdate.Value, loVelmeRa, loLdAddon, dtpTransactiondate.Value, this.gcFilepath, out lcExportfile, this.gcOperation,this.gnReconciliation,dtpPayoutdate.Value,gnAucExch);
        ///         </example> 
        /// 
        public DataTable getsettleclosedetails(int tnAngleselection, int tnDatasessionid, string tcMainstring, 
            string tcSubstring, string tcBackend, string tcExchangecode, string tcBooktypecode, int tnVallan, string tcInternalcode, 
            string tcReversalbooktypecode, int tnReversevallan, string tcProvisionalbooktypecode, int tnProvVallan, string tcAuctionbooktypecode,
            int tnAucvallan, string tcClosebooktypecode, int tnClosevallan, DateTime tdMarketdate, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, DateTime tdTransactiondate, string tcFilePath, 
            out string tcExportfile, string tcOperation, int tnReconciliation, DateTime tdPayoutdate, int tnAuctionExch)
        {
            // Declared outside the try so the catch block can pass the last built query text to
            // WriteToErrorLog. It stays empty when the failure happens before the switch.
            string lcQuery = string.Empty;
            // Declared outside the try so the catch can close a writer left open by an exception
            // in the middle of the export. It stays null until the output file is opened, which is
            // why both closing sites test for null first.
            StreamWriter loSw = null;
            // An out parameter must be assigned on every path. It stays null for each early return
            // and for the catch, and gets the full file path only just before the successful
            // return.
            tcExportfile = null;

            // Exceptions thrown below are handled by the catch at the bottom, which reports them
            // as an "ER-" message and returns null. That includes exceptions from the helper
            // calls, the query fill and the per-row conversions.
            try
            {
                // The method never opens the connection itself. This is the only exit that leaves
                // the connection as it is, because it is not open. Every later exit closes it, so
                // a caller that runs the export twice must reopen gcConn in between.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Database connection is dead or not opened... Stop this operation, if you made changes close the file and restart the operation...";
                    return null;
                }

                // Only a 64-bit operating system running a 32-bit process is rejected. A 32-bit
                // operating system passes this check whatever the process is, and so does a 64-bit
                // process on a 64-bit system.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = " Machine is 64 bit operating system, Currently we are using 32 bit process. Please set the target architecture as 64 bit ";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            // Each failure path closes the shared connection before returning
                            // null. This keeps the connection closed after every exit past the
                            // first check.
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                // stay on setttement breakup 
                var loDt = new DataTable();
                // The main book type is required: a blank or whitespace-only code fails the whole
                // export. The reversal, provisional, auction and closing book types below are each
                // optional and skipped when blank. A null code makes Trim throw, and the outer
                // catch reports that.
                if (tcBooktypecode.Trim().Length != 0)
                {
                    // Only gcErrormessage is examined after this call. The same mode value 5 and
                    // the current time are passed for every book type, so the five lookups differ
                    // only in book type code and vallan.
                    loDt = loLdAddon.getSettlementmaster(tnDatasessionid, 5, tcExchangecode, tcBooktypecode, tnVallan, DateTime.Now, loVelmera);
                    // A message starting with "ER" means the lookup failed and the method stops;
                    // anything else continues. Substring(0, 2) throws when the message is null or
                    // shorter than two characters. In that case the outer catch replaces the
                    // message with its own "ER-" text.
                    if (loVelmera.gcErrormessage.Substring(0, 2) != "ER")
                    {
                        // continue
                    }
                    else
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        // Nothing overwrites gcErrormessage on this path, so the caller sees the
                        // message the lookup left behind.
                        return null;
                    }
                }
                else
                {
                    // This message starts with a space rather than "ER", as do the connection,
                    // bitness and no-rows messages. For those exits the null return is what marks
                    // the failure.
                    loVelmera.gcErrormessage = " Booktype code is blank , Operation failed";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                loDt.Clear();
                // Each optional book type repeats the pattern of the required one: look it up with
                // its own vallan, test the "ER" prefix, and on failure close the connection and
                // return null.
                if (tcReversalbooktypecode.Trim().Length != 0)
                {
                    // The reversal pair checked here is used again in the outer filter of the
                    // second query, which selects on tcReversalbooktypecode and tnReversevallan.
                    loDt = loLdAddon.getSettlementmaster(tnDatasessionid, 5, tcExchangecode, tcReversalbooktypecode, tnReversevallan, DateTime.Now, loVelmera);
                    if (loVelmera.gcErrormessage.Substring(0, 2) != "ER")
                    {
                        // continue
                    }
                    else
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                loDt.Clear();
                if (tcProvisionalbooktypecode.Trim().Length != 0)
                {
                    // The provisional book type is checked against tnProvVallan.
                    loDt = loLdAddon.getSettlementmaster(tnDatasessionid, 5, tcExchangecode, tcProvisionalbooktypecode, tnProvVallan, DateTime.Now, loVelmera);
                    if (loVelmera.gcErrormessage.Substring(0, 2) != "ER")
                    {
                        // continue
                    }
                    else
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                loDt.Clear();
                if (tcAuctionbooktypecode.Trim().Length != 0)
                {
                    // The auction book type is checked against tnAucvallan.
                    loDt = loLdAddon.getSettlementmaster(tnDatasessionid, 5, tcExchangecode, tcAuctionbooktypecode, tnAucvallan, DateTime.Now, loVelmera);
                    if (loVelmera.gcErrormessage.Substring(0, 2) != "ER")
                    {
                        // continue
                    }
                    else
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                loDt.Clear();
                if (tcClosebooktypecode.Trim().Length != 0)
                {
                    // The closing book type is checked against tnClosevallan, the last of the five
                    // lookups.
                    loDt = loLdAddon.getSettlementmaster(tnDatasessionid, 5, tcExchangecode, tcClosebooktypecode, tnClosevallan, DateTime.Now, loVelmera);
                    if (loVelmera.gcErrormessage.Substring(0, 2) != "ER")
                    {
                        // continue
                    }
                    else
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                // Holds the output directory, not a file name; the file name is joined to it after
                // the query has returned rows.
                string lcFile;

                // A blank or whitespace-only path falls back to the current user's temporary
                // folder from Path.GetTempPath; otherwise the trimmed path is used as given. A
                // null tcFilePath makes Trim throw into the outer catch.
                if (tcFilePath.Trim() == string.Empty)
                {
                    lcFile = Path.GetTempPath();
                }
                else
                {
                    lcFile = tcFilePath.Trim();
                }

                try
                {
                    // Directory.CreateDirectory creates every missing folder along the path and
                    // does nothing when the folder already exists, so an existing export folder
                    // passes. It throws for an invalid path or when access is denied, and the
                    // catch below handles that.
                    DirectoryInfo di = Directory.CreateDirectory(lcFile);
                }
                catch (Exception ex)
                {
                    string lcLinetext = string.Empty;
                    string lcPattern = @"\b(?:L?([0-9]+))\b";
                    if (Regex.IsMatch(ex.StackTrace, lcPattern))
                    {
                        Match loMatch = Regex.Match(ex.StackTrace, lcPattern);
                        if (loMatch.Index > 0)
                        {
                            string lcLineno = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(@":line", 0) + 6));
                        }
                    }

                    // This message does start with "ER-" and names the directory that failed. It
                    // is logged with the stack trace and empty values for the remaining log
                    // fields.
                    loVelmera.gcErrormessage = "ER- The file may not have permission to edit or the directory " + lcFile + " Specified does not exists...";
                    loVelmera.WriteToErrorLog("genfunction.getSettlementClosedetails", ex.StackTrace, loVelmera.gcErrormessage, string.Empty, string.Empty, string.Empty);
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    // This return is inside the inner catch, so the outer catch does not run and
                    // the failure is logged only once.
                    return null;
                }

                // The program id is plain concatenation: "LD", the exchange code, a fixed
                // four-digit literal and gcFinancialyear, followed by a single quote and a space.
                string lcProgramid = "LD" + tcExchangecode + "2006" + loVelmera.gcFinancialyear + "' ";
                // to get exchange parameter 
                const int tnissub = 1;
                // Both mode flags are fixed at 1 and tcwhere is always empty. Only the program id,
                // back end, exchange code and operation change from one call to the next.
                const int tnbackenddb = 1;
                string tcwhere = string.Empty;
                // The column name "exchangecode" is passed together with tcExchangecode. The same
                // "ER" prefix test follows, with the same close-and-return on failure.
                DataTable ldtExchp = loLdAddon.getExchangeparameter(tnissub, tnbackenddb, lcProgramid, tcwhere, tcBackend, "exchangecode", tcExchangecode, tcOperation, loVelmera);
                if (loVelmera.gcErrormessage.Substring(0, 2) != "ER")
                {
                    // continue
                }
                else
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                // The first row's exchgpartic is trimmed and left-padded with zeros to four
                // characters, so "57" becomes "0057". A value of four or more characters is kept
                // whole, since PadLeft never truncates. An empty table makes Rows[0] throw into
                // the outer catch. The padded value becomes memberid in both queries and part of
                // the file name for operations other than "new".
                string lcExchgpartic = Convert.ToString(ldtExchp.Rows[0]["exchgpartic"]).Trim().PadLeft(4, '0');
                // Receives the query result and is the table returned on success. The per-row
                // adjustments below change its cells in place.
                var loDs = new DataTable();

                string lcIntcode = string.Empty;
                if (!string.IsNullOrEmpty(tcInternalcode) && !string.IsNullOrWhiteSpace(tcInternalcode))
                {
                    lcIntcode = " AND a.internalcode = " + '\u0027' + SqlText(tcInternalcode) + '\u0027' + " ";
                }

                lcQuery = string.Empty;
                // The value 1 builds the first query and only adjusts rows in memory; 2 builds the
                // second query and writes one detail line per row. Any other value leaves lcQuery
                // empty.
                switch (tnAngleselection)
                {
                    case 1:
                        {
                            // The inner query keeps only rows whose firmid equals gcFirmnumber.
                            // The first DECODE branch therefore matches, and verificationstatus
                            // comes out as 'V' for each returned row.
                            lcQuery = lcQuery + "  SELECT (decode(firmid,'" + SqlText(loVelmera.gcFirmnumber) + "','V','ER-2342 - INCORRECT FIRM NO THE SOFTWARE HAS BEEN STOLEN FROM <<'||FIRMNAME||'>>, Plz Call 000 0000 0000',1,nvl((SELECT VERIFICATIONSTATUS FROM SETTLEMENTCHECK A WHERE EXCHANGECODE = '" + SqlText(tcExchangecode) + "' and booktypecode = '" + SqlText(tcBooktypecode) + "' and vallan = " + tnVallan.ToString() + " ),'V'),'V')) verificationstatus, ";
                            // TRANSTYPE is text here: '12' only when CMOCHARGEABLE is negative,
                            // while zero and positive values both give '11'.
                            lcQuery = lcQuery + " (CASE WHEN CMOCHARGEABLE > 0 THEN '11' ";
                            lcQuery = lcQuery + "      WHEN CMOCHARGEABLE < 0 THEN '12' ";
                            lcQuery = lcQuery + "      ELSE '11' END ";
                            lcQuery = lcQuery + " ) AS TRANSTYPE, ";
                            // The padded participant code goes into the SELECT unquoted, so the
                            // database reads it as a literal rather than a string.
                            lcQuery = lcQuery + lcExchgpartic + " as memberid, ";

                            // DEBITAMOUNT starts from CMOCHARGEABLE. When that is positive, it
                            // adds the call-auction amount (or the plain call amount when
                            // call-auction is zero) and the DERH through NULL_SETT_OBLIGATION
                            // charges. When it is negative, only the put-auction amount is added.
                            // CHARGEABLEEXPIRY is always added, and REVERSEOPENINGCHG is
                            // subtracted only for a negative CMOCHARGEABLE. Example: CMOCHARGEABLE
                            // 100, call-auction 0, call 20, DERH 5 and the rest 0 gives 125.
                            lcQuery = lcQuery + " CMOCHARGEABLE +  ";
                            lcQuery = lcQuery + "      ( ";
                            lcQuery = lcQuery + "        CASE WHEN CMOCHARGEABLE > 0 THEN ";
                            lcQuery = lcQuery + "                                        (CASE WHEN CMOCHARGEABLECALLAUCTION = 0 THEN CMOCHARGEABLECALL ELSE CMOCHARGEABLECALLAUCTION END) ";
                            lcQuery = lcQuery + "             WHEN CMOCHARGEABLE < 0 THEN CMOCHARGEABLEPUTAUCTION ";
                            lcQuery = lcQuery + "             ELSE 0 END ";
                            lcQuery = lcQuery + "        ) ";
                            lcQuery = lcQuery + "  + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE > 0 THEN DERH ELSE 0 END) + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE > 0 THEN INTRADAY ELSE 0 END) + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE > 0 THEN CNSPLSHORTEXERCISECHG ELSE 0 END) + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE > 0 THEN EXERCISEGAINLOSSCOMM ELSE 0 END) + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE > 0 THEN PENALTYCHG_A ELSE 0 END) + ";
	                        lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE > 0 THEN ROLLBACK_CHARGES ELSE 0 END) + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE > 0 THEN NULL_PREMIUM ELSE 0 END) + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE > 0 THEN NULL_SETT_OBLIGATION ELSE 0 END) + ";
                            lcQuery = lcQuery + "        CHARGEABLEEXPIRY  ";
                            lcQuery = lcQuery + "  -  ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN REVERSEOPENINGCHG ELSE 0 END)   ";
                            lcQuery = lcQuery + " AS DEBITAMOUNT, ";
                            // creditamount is filled only for a negative CMOCHARGEABLE: the
                            // absolute value of CMOCHARGEABLE plus both auction amounts, the
                            // charges, expiry and reverse opening charge. The CASE has no ELSE
                            // branch, so zero or positive CMOCHARGEABLE yields NULL. Example:
                            // CMOCHARGEABLE -100, put-auction 10 and the rest 0 gives ABS(-90) =
                            // 90.
                            lcQuery = lcQuery + "      ( ";
                            lcQuery = lcQuery + "      CASE WHEN CMOCHARGEABLE < 0 THEN  ABS(CMOCHARGEABLE + ";
                            lcQuery = lcQuery + "         (  ";
                            lcQuery = lcQuery + "        (CASE WHEN CMOCHARGEABLE < 0 THEN CMOCHARGEABLECALLAUCTION+CMOCHARGEABLEPUTAUCTION ELSE 0 END)  ";
                            lcQuery = lcQuery + "       +  ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN DERH ELSE 0 END) +  ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN INTRADAY ELSE 0 END) +   ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN CNSPLSHORTEXERCISECHG ELSE 0 END) +  ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN EXERCISEGAINLOSSCOMM ELSE 0 END) +  ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN PENALTYCHG_A ELSE 0 END) +  ";
	                        lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN ROLLBACK_CHARGES ELSE 0 END) + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN NULL_PREMIUM ELSE 0 END) + ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN NULL_SETT_OBLIGATION ELSE 0 END) + ";
                            lcQuery = lcQuery + "        CHARGEABLEEXPIRY + ";
                            lcQuery = lcQuery + "      (   ";
                            lcQuery = lcQuery + "       (CASE WHEN CMOCHARGEABLE < 0 THEN REVERSEOPENINGCHG ELSE 0 END)  ";
                            lcQuery = lcQuery + "       ) ";
                            lcQuery = lcQuery + "      )) END ";
                            // grossamount is an empty string literal in this query.
                            lcQuery = lcQuery + "      ) AS creditamount,'' as grossamount, ";
                            // Here oldobligation is simply the raw CMOCHARGEABLE; the row loop
                            // later overwrites OLDOBLIGATION in memory.
                            lcQuery = lcQuery + "      CMOCHARGEABLE as oldobligation, ";
                            // With an internal code, the confirmation id is that code, quoted and
                            // untrimmed; without one it is fourteen zeros. A null tcInternalcode
                            // makes Trim throw into the outer catch.
                            if (tcInternalcode.Trim().Length > 0)
                            {
                                lcQuery = lcQuery + "'" + SqlText(tcInternalcode) + "' as confirmatonnosettlementid";
                            }
                            else
                            {
                                lcQuery = lcQuery + "'00000000000000' as confirmatonnosettlementid";
                            }

                            // The inner query yields one row per matching SETTLEMENTMASTER row,
                            // with every amount column fixed at 0. Traced through the outer
                            // expressions, CMOCHARGEABLE 0 gives TRANSTYPE '11', DEBITAMOUNT 0 and
                            // a NULL creditamount.
                            lcQuery = lcQuery + " FROM (";
                            // The inner confirmation id joins exchangecode, the book type and
                            // vallan: "CMO", "NR" and 15 give "CMONR15". tdTransactiondate is
                            // formatted as dd-MMM-yyyy, with the current culture's month
                            // abbreviation, and passed to to_char as a text literal with a
                            // DD/MM/YYYY mask.
                            lcQuery = lcQuery + "      SELECT firmid,'' as internalcode,exchangecode || '" + SqlText(tcBooktypecode) + tnVallan.ToString() + "' as confirmatonnosettlementid, to_char(" + "'" + tdTransactiondate.ToString("dd-MMM-yyyy") + "'" + ", 'DD/MM/YYYY') AS Transdate, to_char(paymentdate, 'DD/MM/YYYY') transmndate, ";
                            lcQuery = lcQuery + "      1 as invoiceno,null as debitacno,";
                            lcQuery = lcQuery + "      0 AS CMOCHARGEABLE,";
                            lcQuery = lcQuery + "      0 AS CMOCHARGEABLECALL,";
                            lcQuery = lcQuery + "      0 AS CMOCHARGEABLECALLAUCTION,";
                            lcQuery = lcQuery + "      0 AS CMOCHARGEABLEPUTAUCTION,";
                            lcQuery = lcQuery + "      0 AS CHARGEABLEEXPIRY,";
                            lcQuery = lcQuery + "      0 AS EXSETTLEMENTLOSS,";
                            lcQuery = lcQuery + "      0 AS DERH,";
                            lcQuery = lcQuery + "      0 AS INTRADAY,";
                            lcQuery = lcQuery + "      0 AS CNSPLSHORTEXERCISECHG,";
                            lcQuery = lcQuery + "      0 AS EXERCISEGAINLOSSCOMM,";
                            lcQuery = lcQuery + "      0 AS PENALTYCHG_A,";
                            lcQuery = lcQuery + "      0 AS ROLLBACK_CHARGES,";
                            lcQuery = lcQuery + "      0 AS NULL_PREMIUM,";	
                            lcQuery = lcQuery + "      0 AS NULL_SETT_OBLIGATION,";  
                            lcQuery = lcQuery + "      0 AS REVERSEOPENINGCHG ";
                            lcQuery = lcQuery + "      FROM SETTLEMENTMASTER ";
                            // The filter keeps the configured firm and compares only the first two
                            // characters of the stored exchange code with tcExchangecode, plus the
                            // exact book type and vallan.
                            lcQuery = lcQuery + "      WHERE firmid ='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                            lcQuery = lcQuery + "      and substr(exchangecode,1,2) = '" + SqlText(tcExchangecode) + "'";
                            lcQuery = lcQuery + "      and booktypecode='" + SqlText(tcBooktypecode) + "' and vallan=" + tnVallan.ToString() + " ";
                            // The internal code filter is added only when the code is not blank.
                            // Every text value in these queries goes through SqlText so embedded
                            // quotes stay inside their literals.
                            if (!string.IsNullOrEmpty(tcInternalcode) && !string.IsNullOrWhiteSpace(tcInternalcode))
                            {
                                lcQuery = lcQuery + " and internalcode = " + '\u0027' + SqlText(tcInternalcode) + '\u0027' + " ";
                            }

                            lcQuery = lcQuery + ") ";
                            lcQuery = lcQuery + "       GROUP BY exchangecode || '" + SqlText(tcBooktypecode) + tnVallan.ToString() + "',invoiceno,debitacno,exchangecode, transdate,TRANSDATE,paymentdate, PAYMENTDATE,";
                            lcQuery = lcQuery + "      cnsplsettnbalance, cnslsettnbalance,firmid,exchangecode,";
                            lcQuery = lcQuery + "      CnOpSettnbalanceAmount, SplcnOpSettnbalanceAmount,";
                            lcQuery = lcQuery + "      CnSplReverseClosing,CnSplForceClosing,CnSlReverseClosing,CnSlForceClosing,CmoCharges,";
                            lcQuery = lcQuery + "      cnsplsaleauction,cnsplpurchauction,cnslshsaleauction,cnslshpurchauction, ";
                            lcQuery = lcQuery + "      CnSplForceClosing_NSCCL,CnSplReverseClosing_NSCCL,CnSlForceClosing_NSCCL,CnSlReverseClosing_NSCCL, ";
                            lcQuery = lcQuery + "      SplCnClosingOB,SplCnClosingOptionsO,SplCnClosingOptionsP,SplcnClosingLots,SplFutClosingOB,SplcnFutureClosingLots, SplcnDeliveryObligation,SplDpObligation, DpObligation, DPFORCECLOSECHG,  ";
                            lcQuery = lcQuery + "      CnsplCashOb, CnslFee, CnSlCashOb, DPPRECLOSECHG, NULL_OPTIONS_PREMIUM,NULL_OPEN_INTEREST,CnSpllBankGuarantee,CnSpllCash,Nullexposurevalue, ";
                            lcQuery = lcQuery + "      CnSllBankGuarantee,CnSllCash,CnBGTrace,CnCashTrace,BrkBG,BrkCash,BrkBGNSCCL,BrkCashNSCCL,SPLCNBGTRACE,SPLCNCASHTRACE,SPLBRKBG,SPLBRKCASH,SPLBRKBGNSCCL,SPLBRKCASHNSCCL,SPLLEADBROKERCHARGES,PREMIUMTURNOVER, OLDOBLIGATION,UPDATE_DATE,unadjustedcns_losscharge,SCRIPCONSOLIDATIONCHARGES,EMREXPCHARGES,CNSLEMREXPCHARGES,PRENOTIFYCHARGES,CNPREFFEECHARGES,CNPREFFEECHARGESBKAMT,CNBKCONV_EXCESS_FEE,CNBKCONV_EXCESS_FEE_BKAMT,CORPORATETAXDEDUCTIONCHARGES,CNSLCORPTAXDEDUCTIONCHGS,EMREXERCISECHG,EMRCNSLEXERCISECHG";
                            // ORDER BY transtype DESC puts the '12' rows before the '11' rows.
                            lcQuery = lcQuery + " order by transtype desc,TRANSDATE,debitacno ";
                        }

                        break;
                    case 2:
                        {
                            lcQuery = string.Empty;
                            // Uses the same verification pattern as the first query. The inner
                            // filter again keeps only gcFirmnumber rows, so the first DECODE
                            // branch gives 'V'.
                            lcQuery = lcQuery + "  SELECT (decode(firmid,'" + SqlText(loVelmera.gcFirmnumber) + "','V','ER-5652 - INCORRECT FIRM NO THE SOFTWARE HAS BEEN STOLEN FROM <<'||FIRMNAME||'>>, Plz Call 000 0000 0000',1,nvl((SELECT VERIFICATIONSTATUS FROM SETTLEMENTCHECK A WHERE EXCHANGECODE = '" + SqlText(tcExchangecode) + "' and booktypecode = '" + SqlText(tcBooktypecode) + "' and vallan = " + tnVallan.ToString() + "),'V'),'V')) verificationstatus, ";
                            // transtype is numeric here: 11 when the long sum of charges, auctions
                            // and balances is zero or more, 12 otherwise. Only be_emr_exer_chg is
                            // wrapped in NVL, so a NULL in any other term makes the sum NULL and
                            // the comparison fails, giving 12.
                            lcQuery = lcQuery + " (case when cnsplsalechgamt + cnslshpurchlticket + cnslshforceclosing + be_calendarspread + cnslsettnbalance + cnslshsaleauction + cnslshpurchauction + cnslshsaleauction - " + " be_pre_expiry_charge  + " + " cnslshreverseclosing + be_cntrplhedgexs + cnsplshortexercisechg + exersalegn_c + exerpurchloss_c + penaltychg_a" + " - cnsplsettnbalance - cnsplpurchlticket - cnsplforceclosing - cnsplpurchauction - cnslsaleauction - cnsplsaleauction - cnuniversalsettprofit - premiumpaidtoexc - SplPremiumPaidToExchange_NSCCL"  + " + be_dfrred_tax + be_dfrred_exe_tax + nvl(be_emr_exer_chg,0)>=0 then 11 else 12 end) transtype, ";
                            lcQuery = lcQuery + lcExchgpartic + " as memberid, ";

                            // debitamount is be_calendarspread + be_pre_expiry_charge + cnloamt
                            // plus a product of two DECODEs over the auction-and-charges sum S.
                            // The first factor is S when S is positive, 0 when it is negative, and
                            // NULL when S is exactly zero, since that DECODE has no default. The
                            // second is -1 when the first sign total is -1, else S when the second
                            // sign total is +1, else 0. Example: base 10, S 40, first sign total
                            // -1 gives 10 + 40 × -1 = -30.
                            lcQuery = lcQuery + "be_calendarspread+be_pre_expiry_charge+cnloamt+ ";
                            lcQuery = lcQuery + "   decode(sign(cnsplsaleauction+cnsplpurchauction+cnslshsaleauction+REVERSECLOSING+cnslshpurchauction+";
                            lcQuery = lcQuery + "  be_cntrplhedgexs+be_emr_exer_chg+SPLBKREVCLOSING_NSCCL+be_intraday+cnsplshortexercisechg+be_dfrred_tax+be_dfrred_exe_tax+emrbkreverseclosing_nsccl+exersalegn_c+exerpurchloss_c+penaltychg_a)" + ",+1,(cnsplsaleauction" + "+cnsplpurchauction+REVERSECLOSING+cnslshsaleauction+cnslshpurchauction+be_intraday+be_cntrplhedgexs+be_emr_exer_chg+SPLBKREVCLOSING_NSCCL+cnsplshortexercisechg+be_dfrred_tax+be_dfrred_exe_tax+emrbkreverseclosing_nsccl+exersalegn_c+exerpurchloss_c+penaltychg_a),-1,0)* ";
                            lcQuery = lcQuery + "   decode(sign(cnsplsaleauction" + ")+sign(cnsplpurchauction)+sign(cnslshsaleauction)+sign(cnslshpurchauction)+sign(cnsplshortexercisechg)+sign(be_intraday)+sign(be_cntrplhedgexs)+sign(REVERSECLOSING)+sign(be_emr_exer_Chg)+ ";
                            lcQuery = lcQuery + "   sign(SPLBKREVCLOSING_NSCCL)+sign(be_dfrred_tax)+sign(be_dfrred_exe_tax)+sign(emrbkreverseclosing_nsccl),-1,-1,";
                            lcQuery = lcQuery + "   decode(sign(CNSPLSALEAUCTION)+";
                            lcQuery = lcQuery + "   sign(Premiumpaidtoexc)+";
                            lcQuery = lcQuery + "   sign(SplPremiumPaidToExchange_NSCCL)+";
                            lcQuery = lcQuery + "   sign(cnsplpurchauction)+sign(REVERSECLOSING)+sign(cnslshsaleauction)+sign(cnslshpurchauction)+sign(exersalegn_c)+sign(exerpurchloss_c)+sign(penaltychg_a)+ ";
                            lcQuery = lcQuery + "   sign(cnsplshortexercisechg)+sign(be_intraday)+sign(be_cntrplhedgexs)+sign(SPLBKREVCLOSING_NSCCL)+sign(be_emr_exer_Chg)+sign(be_dfrred_tax)+sign(be_dfrred_exe_tax)+sign(emrbkreverseclosing_nsccl)+sign(cnuniversalsettprofit_NSCCL),+1,";
                            lcQuery = lcQuery + "   (cnsplsaleauction" + "+cnsplpurchauction+REVERSECLOSING+cnslshsaleauction+cnslshpurchauction+be_intraday+be_cntrplhedgexs+be_emr_exer_chg+SPLBKREVCLOSING_NSCCL+cnsplshortexercisechg+be_dfrred_tax+be_dfrred_exe_tax+emrbkreverseclosing_nsccl+exersalegn_c+exerpurchloss_c+penaltychg_a)"+",0)) AS debitamount, ";
                            // creditamount is the same base plus NVL(CREDITAMOUNT, 0) plus
                            // DECODE(sign(S), -1, -1, S × -1). Example: base 10, CREDITAMOUNT
                            // NULL, S 40 gives 10 + 0 - 40 = -30. S of -25 gives 10 + 0 - 1 = 9.
                            lcQuery = lcQuery + " be_calendarspread+be_pre_expiry_charge+cnloamt+nvl(CREDITAMOUNT,0)+";
                            lcQuery = lcQuery + "   decode(sign(cnsplsaleauction+cnsplpurchauction+cnslshsaleauction+REVERSECLOSING+cnslshpurchauction+";
                            lcQuery = lcQuery + "  be_cntrplhedgexs+be_emr_exer_chg+SPLBKREVCLOSING_NSCCL+be_intraday+cnsplshortexercisechg+be_dfrred_tax+be_dfrred_exe_tax+emrbkreverseclosing_nsccl+exersalegn_c+exerpurchloss_c+penaltychg_a)" + ",-1,-1,";
                            lcQuery = lcQuery + "   (cnsplsaleauction" + "+cnsplpurchauction+REVERSECLOSING+cnslshsaleauction+cnslshpurchauction+be_intraday+be_cntrplhedgexs+be_emr_exer_chg+SPLBKREVCLOSING_NSCCL+cnsplshortexercisechg+be_dfrred_tax+be_dfrred_exe_tax+emrbkreverseclosing_nsccl+exersalegn_c+exerpurchloss_c+penaltychg_a)"+"*-1) ";
                            // oldobligation adds the settlement balances, auctions, charges and
                            // premiums listed, with no NVL, so a NULL in any term makes it NULL.
                            // The confirmation id that follows uses the same
                            // internal-code-or-zeros rule as the first query.
                            lcQuery = lcQuery + " AS creditamount,'' as grossamount,cnsplsettnbalance+cnsplshortexercisechg+SPLBKREVCLOSING_NSCCL+be_cntrplhedgexs+be_intraday+be_calendarspread+be_pre_expiry_charge+cnloamt+REVERSECLOSING+cnslshreverseclosing+be_emr_exer_Chg+be_dfrred_tax+be_dfrred_exe_tax+emrbkreverseclosing_nsccl+exersalegn_c+exerpurchloss_c+penaltychg_a" + "+cnsplsaleauction+cnslshpurchauction+cnsplpurchauction+cnslshsaleauction+cnslsettnbalance+cnsplpurchlticket+cnslshsaleauction+cnslshpurchlticket+cnslshforceclosing+cnsplforceclosing+cnsplsaleauction+cnsplpurchauction+cnuniversalsettprofit_NSCCL+be_pre_expiry_charge+be_dfrred_tax+be_dfrred_exe_tax+emrbkreverseclosing_nsccl+exersalegn_c+exerpurchloss_c+penaltychg_a+premiumpaidtoexc+SplPremiumPaidToExchange_NSCCL oldobligation, ";
                            if (tcInternalcode.Trim().Length > 0)
                            {
                                lcQuery = lcQuery + "'" + SqlText(tcInternalcode) + "' as confirmatonnosettlementid";
                            }
                            else
                            {
                                lcQuery = lcQuery + "'00000000000000' as confirmatonnosettlementid";
                            }

                            lcQuery = lcQuery + " FROM (";
                            // Both dates use ToShortDateString, so their text follows the current
                            // culture's short date pattern and is embedded as quoted literals.
                            lcQuery = lcQuery + "      SELECT firmid, '' as internalcode, " + "'" + tdTransactiondate.ToShortDateString() + "'" + " AS business_date ," + "'" + tdPayoutdate.ToShortDateString() + "'" + " AS payout_date,";
                            // Inside this query, grossamount and debitamount come from the credit
                            // and debit total columns of SETTLEMENTMASTER.
                            lcQuery = lcQuery + "      exchangecode,invoiceno,credittotalnetcredittotalgross as grossamount,debittotalnetdebittotalgross as debitamount,debitacno,";
                            lcQuery = lcQuery + "      cnsplsettnbalance,cnslsettnbalance,cnspllongexposure ,cnslshortexposure ,is_comon_firm,cnspldpforceclose ,cnsplsaleauction ,cnsplpurchauction ,cnslshsaleauction ,cnslshpurchauction ,DP_CHRG_REFUND , ";
                            lcQuery = lcQuery + "      cnsplpurchlticket ,cnsplforceclosing ,cnslshpurchlticket ,cnslshforceclosing ,EXRLGTR_INSTALLMENTLOSSREC ,EXRLGTR_FUNDLOSSREC ,cnucssfobucssf ,cnbalobalsp ,cnbalobalsl ,RELSDWNFRTNDGS ,CNSPLSETTNLOSS,CNSPL_UCSS_PHYSOB,EXSETTLEMENTLOSS,UNSOLDPRO_S_CNSL,UNSOLDPRO_S_CNSP,cmobarcal_s_cnsp,cmobarcal_d_cnsp,cmobarcal_s_cnsl,cmobarcal_d_cnsl,";
                            lcQuery = lcQuery + " SPLCN_BK_FEE_PLDG, CN_BK_FEE_PLDG, BR_BK_FEE_PLDG, SPL_BR_BK_FEE_PLDG, ";
                            lcQuery = lcQuery + " CNSPLSHORTEXERCISECHG, CNSPLSETTNWRITEOFF, EXSPLSETTNBALANCE, CNSPLLICENSERENEWCHG, CONVFEESPCNSL, CASHFORCECLOSE, DIVIDEND_TAXREFUND_CNSL, IPOOBLIGATION, CONVFEESPCNSP, COMMODITY_TURNOVER_OB, COMMODITY_PRMTORN_OB, ";
                            lcQuery = lcQuery + " EXERSALEGAIN,EXERPURCHLOSS,PENALTYCHG,REVERSECLOSING,CNLOAMT, ";
                            // In each SUM, rows whose VALLAN equals the fixed value in the CASE
                            // contribute 0. Otherwise rows with cmotype 1 feed the CNSPL and SPL
                            // totals, and rows with any other cmotype feed DPOB, the LOT
                            // obligations, BKGLSBASESCD and CNLSFORFIETBLS. NVL turns NULL into 0
                            // only where it is written.
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLSETTNBALANCE+CNSPLSHORTEXERCISECHG+SPLBKREVCLOSING_NSCCL+BE_CNTRPLHEDGEXS+BE_INTRADAY+BE_CALENDARSPREAD+BE_PRE_EXPIRY_CHARGE + CNLOAMT) else 0 end end) CNSPLCLSOBLIGATION,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLCLSOB)  else 0 end end) CNSPLCLSOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLOPTIONSCLSOB)  else 0 end end) CNSPLOPTIONSCLSOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLLOTCLSOB)  else 0 end end) CNSPLLOTCLSOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLLOTPURINOB)  else 0 end end) CNSPLLOTPURINOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLLOTSALEINOB)  else 0 end end) as CNSPLLOTSALEINOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLLOTEXCLOB)  else 0 end end) as CNSPLLOTEXCLOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLLOTEXRCHARGES) else 0 end end) as CNSPLLOTEXRCHARGES,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLLOTEXRSETTC) else 0 end end) as CNSPLLOTEXRSETTC,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLCASHCLSOB) else 0 end end) as CNSPLCASHCLSOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (nvl(CNSPLXPSO,0)) else 0 end end) as CNSPLXPSO,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (nvl(CNSPLPREMOB,0)) else 0 end end) as CNSPLPREMOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (nvl(CNSPLOPTPREMOB,0)) else 0 end end) as CNSPLOPTPREMOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (nvl(CNSPLUCSSC,0)) else 0 end end) as CNSPLUCSSC,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then " + "CNSPLSCRIPOB  else 0 end end) as CNSPLBALANCE,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLLOTDELOB) else 0 end end) as CNSPLLOTDELOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLDPOB) else 0 end end) as CNSPLDPOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype != 1 then (nvl(CNLSLOTDELOB,0) + nvl(CNLSVALDELOB,0)) else 0 end end) as DPOB,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then " + "+cnslshsaleauction+cnslshpurchauction  else 0 end end) as auction,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (nvl(SPL_LOT_ME_OBLIGATION,0)) else 0 end end) as SPL_LOT_ME_OBLIGATION,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (nvl(SPL_LOT_CE_OBLIGATION,0)) else 0 end end) as SPL_LOT_CE_OBLIGATION,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype != 1 then (nvl(LOT_ME_OBLIGATION,0)) else 0 end end) as LOT_ME_OBLIGATION,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype != 1 then (nvl(LOT_CE_OBLIGATION,0)) else 0 end end) as LOT_CE_OBLIGATION,";
                            lcQuery = lcQuery + "      SUM(NVL(CNSPLBKGBOB,0).CNSPLCASHBOB,0) AS BKGBCASHBOB, ";
                            lcQuery = lcQuery + " APEX_SPLIT(CNSPLBKGBOB,',').CNSPLBKGBOB, APEX_SPLIT(CNSPLBKGBOB,',').CNSPLCASHBOB,APEX_SPLIT(CNSPLBKGBOB,',').BKGBCASHBKG,APEX_SPLIT(CNSPLBKGBOB,',').BKGBCASHBKGOB, ";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype != 1 then (BKGLSBASESCD) else 0 end end) as BKGLSBASESCD,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (nvl(CNSPLBKEXRLGTRINSTLOSS,0) + nvl(CNSPLBKLBEXERLOSS,0)) else 0 end end) AS CNSPLBKEXRLGTRINSTLOSS,";
                            lcQuery = lcQuery + "      firmname, sharetimestamp, level1firm, level2firm, cmid, firmtype, costal_stamp, TRANS_TIMESTAMP,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype = 1 then (CNSPLFORFIETBLS) else 0 end end) as CNSPLFORFIETBLS,";
                            lcQuery = lcQuery + "      sum(case when VALLAN = 2008 then 0 else case when cmotype != 1 then (CNLSFORFIETBLS) else 0 end end) as CNLSFORFIETBLS";

                            // The inner filters match the first query: firm, two-character
                            // exchange prefix, book type, vallan, and the internal code only when
                            // it is not blank.
                            lcQuery = lcQuery + " FROM SETTLEMENTMASTER ";
                            lcQuery = lcQuery + " WHERE  firmid ='" + SqlText(loVelmera.gcFirmnumber) + "' ";
                            lcQuery = lcQuery + " and substr(exchangecode,1,2) = '" + SqlText(tcExchangecode) + "'";
                            lcQuery = lcQuery + " and booktypecode='" + SqlText(tcBooktypecode) + "' and vallan=" + tnVallan.ToString() + " ";
                            if (!string.IsNullOrEmpty(tcInternalcode) && !string.IsNullOrWhiteSpace(tcInternalcode))
                            {
                                lcQuery = lcQuery + " and internalcode = " + '\u0027' + SqlText(tcInternalcode) + '\u0027' + " ";
                            }

                            lcQuery = lcQuery + "  ) ";

                            // The outer filter repeats the firm test, case-insensitively through
                            // UPPER, and the exchange prefix test. It then switches to the
                            // reversal book type and tnReversevallan, and always compares
                            // internalcode with tcInternalcode, even when that code is blank.
                            lcQuery = lcQuery + "  WHERE UPPER (firmid) = UPPER ( '" + SqlText(loVelmera.gcFirmnumber) + "' ) ";
                            lcQuery = lcQuery + "          AND SUBSTR ( exchangecode, 1, 2 ) = '" + SqlText(tcExchangecode) + "' ";
                            lcQuery = lcQuery + "          AND booktypecode = '" + SqlText(tcReversalbooktypecode) + "' ";
                            lcQuery = lcQuery + "          AND vallan = " + tnReversevallan.ToString() + " ";
                            lcQuery = lcQuery + " and internalcode = " + '\u0027' + SqlText(tcInternalcode) + '\u0027' + ") ";
                            lcQuery = lcQuery + "  GROUP BY invoiceno,debitacno, exchangecode,business_date,payout_date, PAYMENT_DATE, ";
                            lcQuery = lcQuery + "      cnsplsettnbalance, cnslsettnbalance,firmid,exchangecode, ";
                            lcQuery = lcQuery + "      CnOpSettnbalanceAmount, SplcnOpSettnbalanceAmount,CNSPLSHORTEXERCISECHG,SPLBKREVCLOSING_NSCCL, ";
                            lcQuery = lcQuery + "      cnsplsaleauction,cnsplpurchauction,cnslshsaleauction,cnslshpurchauction, ";
                            lcQuery = lcQuery + "      CLSOB,CLSOBO,CLSOBP,CLSLLOTS,FUTCLSOB,FUTCLSLOTS, ";
                            lcQuery = lcQuery + "      DELIVERY_OBLIGATION,DP_OBLIGATION, DP_CHARGES, DPFORCECLOSECHG, ";
                            lcQuery = lcQuery + "      CNSPLCOMMCLSOB, CHARGESPAYABLE, CNLSCOMMCLSOB, DPPRECLOSECHG, ";
                            lcQuery = lcQuery + "      NULL_OPTIONS_PREMIUM, NULL_OPEN_INTEREST, cnspllbankguarantee, cnspllcash, Nullvalueofprofitintheopexposure, ";
                            lcQuery = lcQuery + "      cnsllbankguarantee, cnsllcash, CNBKGTRACE, CNCASHTRACE, BRKBG, BRKCASH, BRKBGNSCCL, BRKCASHNSCCL, ";
                            lcQuery = lcQuery + "      SPLCNBGTRACE, SPLCNCASHTRACE, SPLBRKBG, SPLBRKCASH, SPLBRKBGNSCCL, SPLBRKCASHNSCCL, EXERSALEGAIN, EXERPURCHLOSS, PENALTYCHG, REVERSECLOSING, SPLLEADBROKERCHARGES,PREMIUMTURNOVER, OLDOBLIGATION,UPDATE_DATE,UCSSSCCNSLAMT,SCRIPCONSOLIDATIONCHARGES,EMREXPCHARGES,CNSLEMREXPCHARGES,PRENOTIFYCHARGES,CNPREFFEECHARGES,CNPREFFEECHARGESBKAMT,CNBKCONV_EXCESS_FEE,CNBKCONV_EXCESS_FEE_BKAMT,CORPORATETAXDEDUCTIONCHARGES,CNSLCORPTAXDEDUCTIONCHGS,EMREXERCISECHG,EMRCNSLEXERCISECHG";
                            // TRANSTYPE DESC puts the 12 rows before the 11 rows, and larger
                            // DEBITAMT values come first within each.
                            lcQuery = lcQuery + "   ORDER BY TRANSTYPE DESC, DEBITAMT DESC ";
                            lcQuery = lcQuery + "   " + "";
                        }

                        break;
                }

                // The adapter is kept on the shared loVelmera object, so the last query issued
                // stays available to other code through moDataadapter.
                loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                // Fill creates one column per SELECT alias. DataRow lookups by name ignore case
                // unless two columns differ only in case, so "DEBITAMOUNT" and "debitamount" below
                // reach the same column.
                loVelmera.moDataadapter.Fill(loDs);

                // to check the datatable contains any data 
                if (loDs.Rows.Count == 0)
                {
                    // With no rows, no file is created and the method returns null, so the empty
                    // result is never exported.
                    loVelmera.gcErrormessage = " No such details found, Hence file is not exported";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                // creatre txt file
                string lcFileName = string.Empty;
                // tcOperation is trimmed and compared case-sensitively with "new", so "New" takes
                // the other branch. A null operation makes Trim throw into the outer catch.
                if (tcOperation.Trim() == "new")
                {
                    // For "new" the name is a fixed prefix, the payout date as eight digits (day,
                    // month, year), then "_NRIDR_" and ".txt", with no member id.
                    lcFileName = "NSE" + tdPayoutdate.ToString("ddMMyyyy") + "_NRIDR_" + ".txt";
                }
                else
                {
                    // Otherwise today's date is used and the padded exchgpartic comes before
                    // ".txt", so each participant gets its own daily file.
                    lcFileName = "NSE" + DateTime.Today.ToString("ddMMyyyy") + "_NRIDR_" + lcExchgpartic + ".txt";
                }

                // The directory and file name are joined with a backslash.
                string lcFullpath = lcFile + "\\" + lcFileName;
                // This StreamWriter constructor creates the file or overwrites one of the same
                // name. A second export with the same name replaces the first.
                loSw = new StreamWriter(lcFullpath);
                if (tcOperation.Trim() == "new")
                {
                    // The "new" header is "H01NRIDR", the payout date, a comma and the row count
                    // padded to seven digits: 42 rows give ",0000042". A count of more than seven
                    // digits is kept whole.
                    loSw.WriteLine("H01NRIDR" + tdPayoutdate.ToString("ddMMyyyy") + "," + loDs.Rows.Count.ToString().PadLeft(7, '0'));
                }
                else
                {
                    // Other operations get a fixed header line with no date or count.
                    loSw.WriteLine("H01_______________");
                }

                // Every row is visited. The first mode only rewrites cells in loDs and writes no
                // detail lines, so its file holds just the header; the second mode writes one line
                // per row.
                for (int nIndex = 0; nIndex <= loDs.Rows.Count - 1; nIndex++)
                {
                    if (tnAngleselection == 1)
                    {
                        if (Convert.ToDouble(loDs.Rows[nIndex]["DEBITAMOUNT"]) > 0)
                        {
                            // A positive debit gives creditamount = debit + CMOCHARGECREDIT, for
                            // example 100 + 15 = 115. A debit of exactly zero skips both branches
                            // and leaves creditamount as fetched.
                            loDs.Rows[nIndex]["CREDITAMOUNT"] = Convert.ToDouble(loDs.Rows[nIndex]["DEBITAMOUNT"]) + Convert.ToDouble(loDs.Rows[nIndex]["CMOCHARGECREDIT"]);
                        }
                        else if (Convert.ToDouble(loDs.Rows[nIndex]["DEBITAMOUNT"]) < 0)
                        {
                            // A negative debit adds CMOCHARGEDEBIT, and then CMOCHARGECREDIT too
                            // when that is negative. Example: debit -100, CMOCHARGEDEBIT 20,
                            // CMOCHARGECREDIT -5 gives -80, then -85.
                            loDs.Rows[nIndex]["CREDITAMOUNT"] = Convert.ToDouble(loDs.Rows[nIndex]["DEBITAMOUNT"]) + Convert.ToDouble(loDs.Rows[nIndex]["CMOCHARGEDEBIT"]);

                            // To consider if it goes as credit, to settle the debit amount (we can't charge debit amount more than cmochargeabledebit)
                            if (Convert.ToDouble(loDs.Rows[nIndex]["CMOCHARGECREDIT"]) < 0)
                            {
                                loDs.Rows[nIndex]["CREDITAMOUNT"] = Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]) + Convert.ToDouble(loDs.Rows[nIndex]["CMOCHARGECREDIT"]);
                            }
                        }

                        // To fine tune with minor adjustment
                        if (Convert.ToDouble(loDs.Rows[nIndex]["MINORBUG_ENTRY"]) != 0)
                        {
                            // Each adjustment reads the creditamount just written by the step
                            // before it, so their order decides the running total.
                            loDs.Rows[nIndex]["CREDITAMOUNT"] = Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]) + Convert.ToDouble(loDs.Rows[nIndex]["MINORBUG_ENTRY"]);
                        }

                        if (Convert.ToDouble(loDs.Rows[nIndex]["ACCTRANSFER"]) != 0)
                        {
                            // A non-zero ACCTRANSFER is added to the running creditamount.
                            loDs.Rows[nIndex]["CREDITAMOUNT"] = Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]) + Convert.ToDouble(loDs.Rows[nIndex]["ACCTRANSFER"]);
                        }

                        // NSNSC_UCSS_UNSOLD_ENTRY
                        if (Convert.ToDouble(loDs.Rows[nIndex]["NSNSC_UCSS_UNSOLD_ENTRY"]) != 0)
                        {
                            // A non-zero value in this column is added to the running
                            // creditamount.
                            loDs.Rows[nIndex]["CREDITAMOUNT"] = Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]) + Convert.ToDouble(loDs.Rows[nIndex]["NSNSC_UCSS_UNSOLD_ENTRY"]);
                        }

                        if (Convert.ToDouble(loDs.Rows[nIndex]["CNPREFFEECHARGESBKAMT"]) != 0)
                        {
                            // A non-zero CNPREFFEECHARGESBKAMT is added to the running
                            // creditamount.
                            loDs.Rows[nIndex]["CREDITAMOUNT"] = Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]) + Convert.ToDouble(loDs.Rows[nIndex]["CNPREFFEECHARGESBKAMT"]);
                        }

                        if (Convert.ToDouble(loDs.Rows[nIndex]["BKCNCSTTSFRAMOUNT"]) != 0)
                        {
                            // This is the only adjustment that subtracts; a non-zero
                            // BKCNCSTTSFRAMOUNT lowers creditamount.
                            loDs.Rows[nIndex]["CREDITAMOUNT"] = Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]) - Convert.ToDouble(loDs.Rows[nIndex]["BKCNCSTTSFRAMOUNT"]);
                        }

                        // OLDOBLIGATION becomes the final creditamount times CMOTYPE: 85 with
                        // CMOTYPE -1 gives -85.
                        loDs.Rows[nIndex]["OLDOBLIGATION"] = Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]) * Convert.ToDouble(loDs.Rows[nIndex]["CMOTYPE"]);
                    }
                    else if (tnAngleselection == 2)
                    {
                        // The last field of each detail line starts from IS_COMON_FIRM. ToInt32
                        // throws for a DBNull or non-numeric cell.
                        int lnReconciliationdebit = Convert.ToInt32(loDs.Rows[nIndex]["IS_COMON_FIRM"]); // 2-debit amount,3-credit amount
                        // With tnReconciliation 3, the flag becomes 3 only for rows whose
                        // creditamount is positive; other rows keep IS_COMON_FIRM.
                        if (tnReconciliation == 3)
                        {
                            if (Convert.ToDouble(loDs.Rows[nIndex]["creditamount"]) > 0)
                            {
                                lnReconciliationdebit = tnReconciliation;
                            }
                        }

                        // With tnAuctionExch 1, the magnitudes are folded into debitamount and the
                        // flag is forced to 0, overriding the reconciliation step. Example: debit
                        // -30, credit 12 gives debit 42, credit 0.
                        if (tnAuctionExch == 1)
                        {
                            loDs.Rows[nIndex]["debitamount"] = Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["debitamount"])) + Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["creditamount"]));
                            loDs.Rows[nIndex]["creditamount"] = 0;
                            lnReconciliationdebit = 0;
                        }

                        // When an internal code is given, a flag still equal to 2 after the steps
                        // above is turned into 1.
                        if (!string.IsNullOrWhiteSpace(tcInternalcode) && lnReconciliationdebit == 2)
                        {
                            lnReconciliationdebit = 1;
                        }

                        // "new" lines start with a "D09" field. The other branch writes the same
                        // fields without that prefix.
                        if (tcOperation.Trim() == "new")
                        {
                            // Fields in order: transtype, memberid, oldobligation, confirmation
                            // id, verificationstatus, "1" when debitamount is positive else "-1"
                            // (zero included), |debit|, |debit| + |credit|, |credit| + |gross|,
                            // the signed credit, and the flag. Example: debit 25, credit -10 gives
                            // "1", "25", "35", then |credit| + |gross|, "-10". Doubles are
                            // formatted with the current culture.
                            loSw.WriteLine("D09" + "," + Convert.ToString(loDs.Rows[nIndex]["transtype"]) + "," + Convert.ToString(loDs.Rows[nIndex]["memberid"]) + "," + Convert.ToString(loDs.Rows[nIndex]["oldobligation"]).Trim() + "," + Convert.ToString(loDs.Rows[nIndex]["confirmatonnosettlementid"]).Trim() + "," + Convert.ToString(loDs.Rows[nIndex]["verificationstatus"]).Trim() + "," + (Convert.ToDouble(loDs.Rows[nIndex]["DEBITAMOUNT"]) > 0 ? "1" : "-1") + "," + Convert.ToString(Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["DEBITAMOUNT"]))) + "," + Convert.ToString(Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["debitamount"])) + Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]))) + "," + Convert.ToString(Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"])) + Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["GROSSAMOUNT"]))) + "," + Convert.ToString(Convert.ToDouble(loDs.Rows[nIndex]["creditamount"])) + "," + lnReconciliationdebit);
                        }
                        else
                        {
                            loSw.WriteLine(Convert.ToString(loDs.Rows[nIndex]["transtype"]) + "," + Convert.ToString(loDs.Rows[nIndex]["memberid"]) + "," + Convert.ToString(loDs.Rows[nIndex]["oldobligation"]).Trim() + "," + Convert.ToString(loDs.Rows[nIndex]["confirmatonnosettlementid"]).Trim() + "," + Convert.ToString(loDs.Rows[nIndex]["verificationstatus"]).Trim() + "," + (Convert.ToDouble(loDs.Rows[nIndex]["DEBITAMOUNT"]) > 0 ? "1" : "-1") + "," + Convert.ToString(Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["DEBITAMOUNT"]))) + "," + Convert.ToString(Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["debitamount"])) + Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"]))) + "," + Convert.ToString(Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["CREDITAMOUNT"])) + Math.Abs(Convert.ToDouble(loDs.Rows[nIndex]["GROSSAMOUNT"]))) + "," + Convert.ToString(Convert.ToDouble(loDs.Rows[nIndex]["creditamount"])) + "," + lnReconciliationdebit);
                        }
                    }
                }

                // Closing flushes the buffered lines to disk. loSw was assigned when the file was
                // opened, so it is always set here.
                if (loSw != null)
                {
                    loSw.Close();
                }

                // The connection is closed on success too, matching every failure path.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The path is handed back only after the writer is closed, so a caller never
                // receives the path of a half-written file.
                tcExportfile = lcFullpath;
                // The success message is "OK - " plus the row count, for example "OK - 42". It
                // does not start with "ER", so the prefix tests used elsewhere read it as success.
                loVelmera.gcErrormessage = "OK - " + loDs.Rows.Count.ToString();
                // The returned table carries the in-memory adjustments made in the loop; nothing
                // in this method writes them back to the database.
                return loDs;
            }
            catch (Exception loEx)
            {
                string lcLinetext = string.Empty;
                // The pattern matches a whole-word run of digits, optionally preceded by L.
                string lcPattern = @"\b(?:L?([0-9]+))\b";
                if (Regex.IsMatch(loEx.StackTrace, lcPattern))
                {
                    Match loMatch = Regex.Match(loEx.StackTrace, lcPattern);
                    // A match at index 0 is ignored, leaving lcLinetext empty.
                    if (loMatch.Index > 0)
                    {
                        lcLinetext = Convert.ToString(loEx.StackTrace.Substring(loEx.StackTrace.IndexOf(@":line", 0) + 6));
                    }
                }

                // The message starts with "ER- " and gives the exception text, then on a new line
                // the method name from MethodBase.GetCurrentMethod() and the extracted line text.
                loVelmera.gcErrormessage = "ER- " + loEx.Message + Environment.NewLine + "Error in Function: " + MethodBase.GetCurrentMethod().Name + " Line No :" + lcLinetext;
                // Unlike the directory failure, this log entry carries the firm number and the
                // last built query text.
                loVelmera.WriteToErrorLog("genfunction.getSettlementClosedetails", loEx.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, " ", lcQuery);
                // A writer opened before the failure is closed here. The partly written file stays
                // on disk while tcExportfile stays null.
                if (loSw != null)
                {
                    loSw.Close();
                }

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Every exception ends here as a null return with the "ER-" message set and the
                // connection closed.
                return null;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a SQL string literal
        /// </summary>
        private static string SqlText(string tcValue)
        {
            // A null value passes through unchanged. C# string concatenation treats null as empty,
            // so a null firm number becomes an empty SQL literal.
            if (tcValue == null)
            {
                return null;
            }

            // Only single quotes change: O'Neil becomes O''Neil, which the database reads back as
            // O'Neil inside a quoted literal.
            return tcValue.Replace("'", "''");
        }
    }
}
