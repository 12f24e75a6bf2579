/*
 * Prints per-client financial ledger statements as fixed-width text. Ledger.PrintBody builds a
 * client filter, fetches statement rows through DAL.dalFinanceScreen and
 * bllFinanceScreen.FillFinancialGrid, then walks the clients in sorted order. For each client it
 * keeps a debit-minus-credit running balance, prints each row with Prfiledata, splits long
 * narrations onto PrfilledataContra lines, and closes with Reporttotal. The counters lnPlineno and
 * lnPageno are shared by every printing method, and Prheadrecord runs before a client's rows so
 * its heading is set. When the query returns no rows and PrintWithoutTxn is 1, each client gets an
 * opening-balance line instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace BLL.DosReports
{
    /// <summary>
    /// Container for the Ledger report class; it declares nothing else itself.
    /// </summary>
    public class FinancialStatementDOSPrint
    {
        /// <summary>
        /// Holds the inputs for one statement run. PrintBody does the work, and the private methods
        /// below format headers, rows and totals into the same output through WritetoFile.
        /// </summary>
        public class Ledger : DosPrinting
        {

            /// <summary>
            /// Query parameters passed to GetFinancialstatement. Its strMain is extended in place
            /// with the selected-client clause, so later readers of this filter see the longer
            /// text.
            /// </summary>
            private Model.FinancialGridFilter _objFinancialGridFilter;
            /// <summary>
            /// Print options read throughout the class, such as client selection, sort order,
            /// narration wrapping, printing clients without transactions, confirmation mode and the
            /// closing message.
            /// </summary>
            private Model.FinanceFilterCriteria _objFinanceFilterCriteria;
            /// <summary>
            /// Selected clients. They supply the OR filter, the print order, the header details and
            /// the client looked up for the confirmation block.
            /// </summary>
            private List<Model.ClientEntity> _objClientMaster;
            /// <summary>
            /// User context passed to the data-access calls and read for company, compliance and
            /// PAN text in headers and the confirmation block.
            /// </summary>
            private Model.modUser _CurrUserObj;
            private bool _PageSkipChecked = false;
            /// <summary>
            /// True only while the carry-forward total at a page break inside a statement is
            /// printed, so Reporttotal leaves out the confirmation block there.
            /// </summary>
            private bool _PageBreakTotal = false;
            /// <summary>
            /// Only stores the inputs; no data is read until PrintBody is called.
            /// </summary>
            public Ledger(List<Model.ClientEntity> _objClientMaster, Model.FinancialGridFilter _objFinancialGridFilter, Model.modUser vCurrUserObj, Model.FinanceFilterCriteria _objFinanceFilterCriteria)
            {
                this._objClientMaster = _objClientMaster;
                this._objFinancialGridFilter = _objFinancialGridFilter;
                this._objFinanceFilterCriteria = _objFinanceFilterCriteria;
                this.CurrUserObj = vCurrUserObj;
                gcSetUpRunDate = true;
                gcSetUpRunTime = true;
            }

            private Model.modUser CurrUserObj
            {
                get { return _CurrUserObj; }
                set { _CurrUserObj = value; }
            }
            public bool PageSkipChecked
            {
                get { return _PageSkipChecked; }
                set { _PageSkipChecked = value; }
            }

            /// <summary>
            /// Runs the whole report tnTotcopies times, a count that GetOptionSelect sets. Each
            /// copy re-runs the query and restarts line and page numbering, and SW is closed only
            /// after the last copy.
            /// </summary>
            public void PrintBody(DataTable loDataTable)
            {
                // A new client starts on a fresh page once the counter reaches 50. Breaks inside
                // one client's rows use multiples of 54 instead.
                lnPgbreak = 50;
                GetOptionSelect();
                for (int lnCopies = 0; lnCopies <= (tnTotcopies - 1); lnCopies++)
                {
                    lnPlineno = 0;
                    lnPageno = 1;
                    tnPageskip = 0;
          
                    if (tnPageskip == 1)
                    {
                        lnPlineno = 0;
                        lnPageno = 1;
                    }
                    // lcClient stays empty when EntireAccounts is nonzero, and strMain is then
                    // left unchanged.
                    string lcClient = string.Empty;
                    string lcOperation = string.Empty;
                   
                    // EntireAccounts 0 means only the listed clients. For codes A1 and B'2,
                    // lcClient becomes FIBSACCT.OOWNCODE='A1' OR FIBSACCT.OOWNCODE='B''2' OR , and
                    // the doubled quote keeps the code inside the SQL literal.
                    if (_objFinanceFilterCriteria.EntireAccounts == 0)
                    {
                        for (int i = 0; i < this._objClientMaster.Count; i++)
                        {
                            lcClient += string.Format("FIBSACCT.OOWNCODE='{0}' OR ", Convert.ToString(this._objClientMaster[i].OOWNCODE).Replace("'", "''"));
                        }
                    }

                    // Removing 4 characters from "... OR " drops the trailing " OR ", which closes
                    // the OR list. strMain is reassigned each copy, so with several
                    // copies the same clause is ANDed on again. This is harmless for the result
                    // but makes the filter longer.
                    if (lcClient.Length > 0)
                        _objFinancialGridFilter.strMain = string.Format(" {0} AND ({1})", _objFinancialGridFilter.strMain, lcClient.Remove(lcClient.Length - 4, 4));//Selected clients in Panel1
                    // Fetches rows for all selected clients in one call. When ExchangeName
                    // contains All Transactions, the ignore flag is forced to 1 and the particular
                    // exchange to 0, whatever the filter's own values are.
                    DataSet ldsDosPrinting = new DAL.dalFinanceScreen(CurrUserObj).GetFinancialstatement(
                            _objFinancialGridFilter.StartDate,
                            _objFinancialGridFilter.EndDate,
                            _objFinancialGridFilter.IgnoreFirmNumber,
                            _objFinancialGridFilter.AngleSelection,
                            _objFinancialGridFilter.DataSessionID,
                            _objFinancialGridFilter.strBackEnd,
                            _objFinancialGridFilter.strDbFalias,
                            _objFinancialGridFilter.strMain,
                            _objFinancialGridFilter.strSub,
                            _objFinancialGridFilter.IgnoreStartDate,
                            _objFinancialGridFilter.ExchangeName.Contains("All Transactions") ? 1 : _objFinancialGridFilter.IgnoreExchange,
                            _objFinancialGridFilter.ExchangeName.Contains("All Transactions") ? 0 : _objFinancialGridFilter.PerticularExchange,
                            _objFinancialGridFilter.ExchangeName,
                            _objFinancialGridFilter.PerticularBranch,
                            _objFinancialGridFilter.BranchCode,
                            _objFinancialGridFilter.FirmCodes,
                            _objFinancialGridFilter.tnEconfirmFlag,
                            _objFinanceFilterCriteria.PrintWithoutTxn,
                            _objFinancialGridFilter.PreFinancialYear,
                            0);
                    // Converts table 0 into entities. Every later step works on this list rather
                    // than on the DataSet.
                    List<Model.FinancialStatementEntity> lstFinanceclients = bllFinanceScreen.FillFinancialGrid(ldsDosPrinting.Tables[0]);

                    // Clients with no rows in a non-empty result are skipped here. Bare opening
                    // balances are printed only by the branch below, and only when the whole
                    // result is empty.
                    if (lstFinanceclients.Count > 0)
                    {

                        // Builds distinct code/account pairs from the client list. A code listed
                        // with two accounts yields two pairs, and each pair selects rows by code
                        // alone. The query is deferred and runs when the foreach reads it.
                        var distinctClients = (from x in this._objClientMaster
                                               group x by new { x.OOWNCODE, x.FIBSACCT } into y
                                               select y.Key);
                        // SortingBy Client orders by FIBSACCT. Any other value, including null,
                        // orders by OOWNCODE.
                        if (_objFinanceFilterCriteria.SortingBy == "Client")
                            distinctClients = distinctClients.OrderBy(x => x.FIBSACCT);
                        else
                            distinctClients = distinctClients.OrderBy(x => x.OOWNCODE);

                        foreach (var distinctClient in distinctClients)
                        {
                            // Rows are matched on ClientCode and keep the order of the query
                            // result. The running balance below accumulates in that order.
                            List<Model.FinancialStatementEntity> lstFinanceorders = lstFinanceclients.Where(x => x.ClientCode.Equals(Convert.ToString(distinctClient.OOWNCODE))).ToList();
                            List<Model.ClientEntity> lstClientRecords = this._objClientMaster.Where(x => x.OOWNCODE.Equals(Convert.ToString(distinctClient.OOWNCODE))).ToList();
                            // Header details come from the first client record with this code.
                            Model.ClientEntity objClientEntity = lstClientRecords[0];

                            if (lstFinanceorders.Count > 0)
                            {
                                llBottomconfirmation = false;
                                // If the counter is at or past 50, the current page is closed with
                                // a rule and form feed and the page number advances before this
                                // client's header. The counter is then set to 12, the lines the
                                // header block is counted as.
                                if (lnPlineno >= lnPgbreak)
                                {
                                    Prheadreport();
                                    lnPageno = lnPageno + 1;
                                    Prheadrecord(objClientEntity);
                                    lnPlineno = 12;
                                }

                                Prheadrecord(objClientEntity);
                                lnPlineno = lnPlineno + 1;
                                // The running balance restarts at zero for each client, and each
                                // row adds DrAmt and subtracts CrAmt. For example, Dr 1000 then Cr
                                // 400 gives balances of 1000 then 600; a positive value means a
                                // debit balance.
                                double ldbBalamt = 0.0;
                                // Start index of the rows not yet covered by a page-break total;
                                // it moves to i at each break.
                                int tincnt = 0;
                                for (int i = tincnt; i < lstFinanceorders.Count; i++)
                                {
                                    ldbBalamt = ldbBalamt + lstFinanceorders[i].DrAmt - lstFinanceorders[i].CrAmt;
                                    lstFinanceorders[i].FinalAmt = ldbBalamt;
                                    // SingleLineNarr 0 allows narration to wrap. Otherwise, and
                                    // for narrations of 45 characters or fewer, Prfiledata prints
                                    // a single line with the narration cut to 45 characters.
                                    if (_objFinanceFilterCriteria.SingleLineNarr == 0)
                                    {
                                        if (lstFinanceorders[i].Description.Length > 45)
                                        {
                                            // Keeps the full text because Description is
                                            // overwritten with each printed piece. Later pieces
                                            // are cut from this copy, and the entity is left
                                            // holding the last piece.
                                            string SaveNarration = lstFinanceorders[i].Description;


                                            // Rec.interest and the final else use the same rule:
                                            // narrations over 75 characters print in three pieces,
                                            // and shorter ones split at the first hyphen.
                                            if (lstFinanceorders[i].ModeType == "Rec.interest")
                                            {

                                            
                                            // With 80 characters, characters 0-34 go on the row
                                            // line, and 35-69 and then 70-79 go on continuation
                                            // lines. Only the row line carries the date and
                                            // amounts.
                                            if (SaveNarration.Length > 75)
                                            {

                                                string Narration1 = lstFinanceorders[i].Description.Substring(0, 35);
                                                lstFinanceorders[i].Description = Narration1;
                                                Prfiledata(lstFinanceorders[i]);
                                                string Narration2 = SaveNarration.Substring(35, 35);
                                                lstFinanceorders[i].Description = Narration2;
                                                PrfilledataContra(lstFinanceorders[i]);
                                                string Narration3 = SaveNarration.Substring(70, SaveNarration.Length - 70);
                                                lstFinanceorders[i].Description = Narration3;
                                                PrfilledataContra(lstFinanceorders[i]);
                                            }
                                            else
                                            {
                                                // For 46 to 75 characters with a hyphen at index 20,
                                                // characters 0-19 go on the row line and the rest,
                                                // hyphen included, on one continuation line. With no
                                                // hyphen, or one at index 0, a single line is
                                                // printed, cut to 45 characters.
                                                int i1 = lstFinanceorders[i].Description.IndexOf('-');
                                                if (i1 > 0)
                                                {
                                                    string Narration1 = lstFinanceorders[i].Description.Substring(0, i1);
                                                    lstFinanceorders[i].Description = Narration1;
                                                    Prfiledata(lstFinanceorders[i]);
                                                    string Narration2 = SaveNarration.Substring(i1, SaveNarration.Length - i1);
                                                    lstFinanceorders[i].Description = Narration2;
                                                    PrfilledataContra(lstFinanceorders[i]);
                                                }
                                                else
                                                    Prfiledata(lstFinanceorders[i]);
                                            }
                                            }
                                            else if (lstFinanceorders[i].ModeType == "Beni.Paid")
                                            {
                                                    // Beni.Paid wraps in 45-character chunks. The row
                                                    // count is length / 45 in integer arithmetic, so
                                                    // Math.Round leaves it unchanged, plus one for any
                                                    // remainder.
                                                    int tlidesclength = 0;
                                                    tlidesclength = lstFinanceorders[i].Description.Length;

                                                    decimal ldblnrows = 0;
                                                    ldblnrows = tlidesclength / 45;

                                                    int tlnrows = 0;
                                                    tlnrows = Convert.ToInt32(Math.Round(ldblnrows));

                                                    decimal tldbbalance = 0;
                                                    tldbbalance = tlidesclength % 45;

                                                    // For length 100: 100 / 45 = 2 with remainder 10,
                                                    // giving 3 rows. For length 90: 2 rows, since the
                                                    // remainder is 0.
                                                    if (tldbbalance > 0)
                                                        tlnrows = tlnrows + 1;

                                                int tiincnt = 0;
                                                int j = 0;
                                            
                                                // Row 0 prints characters 0-44 on the row line,
                                                // middle rows print 45 characters from offset j, and
                                                // the last row prints everything from j. For length
                                                // 100 that is 0-44, 45-89 and 90-99. The narration
                                                // is longer than 45 here, so the first Substring(0,
                                                // 45) is in range.
                                                for (int i1 = tiincnt; i1 < tlnrows;i1++) {

                                                    if (i1 == 0)
                                                    {
                                                        string Narration1 = lstFinanceorders[i].Description.Substring(j, 45);
                                                        lstFinanceorders[i].Description = Narration1;
                                                        Prfiledata(lstFinanceorders[i]);
                                                    }

                                                    else
                                                    {
                                                        if (i1 <= tlnrows - 2)
                                                        {
                                                            string Narration2 = SaveNarration.Substring(j, 45);
                                                            lstFinanceorders[i].Description = Narration2;
                                                            PrfilledataContra(lstFinanceorders[i]); 
                                                        }
                                                        else {

                                                            if (i1 == tlnrows - 1)
                                                            {


                                                                string Narration3 = SaveNarration.Substring(j);
                                                                lstFinanceorders[i].Description = Narration3;
                                                                PrfilledataContra(lstFinanceorders[i]);
                                                            }

                                                        } 
                                                    }

                                                    // j advances by 45 per row, so row k starts at 45 *
                                                    // k.
                                                    j = j + 45;

                                                }
                                            
                                            }else
                                            {


                                                if (SaveNarration.Length > 75)
                                                {

                                                    string Narration1 = lstFinanceorders[i].Description.Substring(0, 35);
                                                    lstFinanceorders[i].Description = Narration1;
                                                    Prfiledata(lstFinanceorders[i]);
                                                    string Narration2 = SaveNarration.Substring(35, 35);
                                                    lstFinanceorders[i].Description = Narration2;
                                                    PrfilledataContra(lstFinanceorders[i]);
                                                    string Narration3 = SaveNarration.Substring(70, SaveNarration.Length - 70);
                                                    lstFinanceorders[i].Description = Narration3;
                                                    PrfilledataContra(lstFinanceorders[i]);
                                                }
                                                else
                                                {
                                                    int i1 = lstFinanceorders[i].Description.IndexOf('-');
                                                    if (i1 > 0)
                                                    {
                                                        string Narration1 = lstFinanceorders[i].Description.Substring(0, i1);
                                                        lstFinanceorders[i].Description = Narration1;
                                                        Prfiledata(lstFinanceorders[i]);
                                                        string Narration2 = SaveNarration.Substring(i1, SaveNarration.Length - i1);
                                                        lstFinanceorders[i].Description = Narration2;
                                                        PrfilledataContra(lstFinanceorders[i]);
                                                    }
                                                    else
                                                        Prfiledata(lstFinanceorders[i]);
                                                }
                                            
                                            }
                                        }
                                        else
                                            Prfiledata(lstFinanceorders[i]);
                                    }
                                    else
                                        Prfiledata(lstFinanceorders[i]);
                                    // The line counter advances once per transaction, not once per
                                    // printed narration piece.
                                    lnPlineno = lnPlineno + 1;
                                    // A multiple of 54 breaks the page inside this client's rows.
                                    // After the reset to 12 below, the next break comes 42 rows
                                    // later, at 54 again.
                                    if (lnPlineno % 54 == 0)
                                    {
                                        // Rows from tincnt up to but not including i are totalled
                                        // for this page; for example, tincnt 0 and i 41 covers
                                        // rows 0-40. The current row i falls in the next page's
                                        // range.
                                        List<Model.FinancialStatementEntity> lstFinanceorders1 = lstFinanceorders.GetRange(tincnt, i - tincnt);
                                        tincnt = i;
                                        // The flag makes this carry-forward call print the balance
                                        // and totals but skip the confirmation block. It is
                                        // cleared straight afterwards so the client's closing
                                        // total can include the block.
                                        _PageBreakTotal = true;
                                        Reporttotal(lstFinanceorders1, ldbBalamt, lstFinanceclients[i].EntryDate, _objFinancialGridFilter.StartDate, _objFinancialGridFilter.EndDate, _objFinancialGridFilter.tnOnlyactiveclients, _objFinanceFilterCriteria.PrintWithoutTxn, true, true);
                                        _PageBreakTotal = false;
                                        // Closes the page with a 155-dash rule and a form feed
                                        // before the new page's header.
                                        WritetoFile(1, new string('-', 155) + '\f');
                                        lnPageno = lnPageno + 1;
                                        Prheadrecord(objClientEntity);
                                        lnPlineno = 12;
                                        // Repeats the balance at the top of the new page as
                                        // Brought Fwd., without the Total line.
                                        Reporttotal(lstFinanceorders1, ldbBalamt, lstFinanceclients[i].EntryDate, _objFinancialGridFilter.StartDate, _objFinancialGridFilter.EndDate, _objFinancialGridFilter.tnOnlyactiveclients, _objFinanceFilterCriteria.PrintWithoutTxn, false, false);
                                    }
                                }
                                // Closing total for the client over all its rows, dated EndDate.
                                // With FinConfirmation 1 it also prints the confirmation block and
                                // ends the page.
                                Reporttotal(lstFinanceorders, ldbBalamt, _objFinancialGridFilter.EndDate, _objFinancialGridFilter.StartDate, _objFinancialGridFilter.EndDate, _objFinancialGridFilter.tnOnlyactiveclients, _objFinanceFilterCriteria.PrintWithoutTxn, true, true);
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the query returned no rows at all. PrintWithoutTxn 1
                        // then prints an opening-balance statement for each client for which
                        // getOpeningBalance returns a row.
                        if (_objFinanceFilterCriteria.PrintWithoutTxn == 1)
                        {
                            // Holds the single B/f entity for the client being printed.
                            List<Model.FinancialStatementEntity> lstFinance = new List<Model.FinancialStatementEntity>();
                            for (int i = 0; i < this._objClientMaster.Count; i++)
                            {
                                DataTable dtBalanceAmt;
                                // Single-client filter, with quotes doubled as in the OR list
                                // above.
                                string lcBacode = string.Format("FIBSACCT.OOWNCODE='{0}'", Convert.ToString(this._objClientMaster[i].OOWNCODE).Replace("'", "''"));
                                dtBalanceAmt = new bllFinanceScreen(CurrUserObj).getOpeningBalance(lcBacode, _objFinanceFilterCriteria.IncludeMargin, this._objClientMaster[i].OOWNCODE, _objFinancialGridFilter.strMain, _objFinancialGridFilter.StartDate);

                                if (dtBalanceAmt.Rows.Count > 0)
                                {
                                    Model.FinancialStatementEntity objFinancialStatementEntity = new Model.FinancialStatementEntity();
                                    objFinancialStatementEntity.ClientCode = this._objClientMaster[i].OOWNCODE;
                                    objFinancialStatementEntity.EntryDate = _objFinancialGridFilter.StartDate;
                                    objFinancialStatementEntity.Description = "B/f as on ";
                                    objFinancialStatementEntity.ModeType = "B/f";
                                    objFinancialStatementEntity.Voucher = "";
                                    objFinancialStatementEntity.ChequeName = "";
                                    // A TAMT of -500 becomes CrAmt 500 and FinalAmt -500, and 300
                                    // becomes DrAmt 300 and FinalAmt 300. A null TAMT gives zero
                                    // amounts, and the balance then prints in the credit position.
                                    if (dtBalanceAmt.Rows[0]["TAMT"] != DBNull.Value)
                                    { if (Convert.ToDouble(dtBalanceAmt.Rows[0]["TAMT"]) < 0) { objFinancialStatementEntity.CrAmt = Convert.ToDouble(dtBalanceAmt.Rows[0]["TAMT"]) * -1; objFinancialStatementEntity.FinalAmt = Convert.ToDouble(dtBalanceAmt.Rows[0]["TAMT"]); } else { objFinancialStatementEntity.DrAmt = Convert.ToDouble(dtBalanceAmt.Rows[0]["TAMT"]); objFinancialStatementEntity.FinalAmt = Convert.ToDouble(dtBalanceAmt.Rows[0]["TAMT"]); } }
                                    else { objFinancialStatementEntity.DrAmt = 0; objFinancialStatementEntity.FinalAmt = 0; objFinancialStatementEntity.CrAmt = 0; }
                                    lstFinance.Add(objFinancialStatementEntity);
                                    if (lnPlineno >= lnPgbreak)
                                    {
                                        Prheadreport();
                                        lnPageno = lnPageno + 1;
                                        Prheadrecord(this._objClientMaster[i]);
                                        lnPlineno = 12;
                                    }
                                    Prheadrecord(this._objClientMaster[i]);
                                    lnPlineno = lnPlineno + 1;
                                    // lstFinance holds only this entity, so index 0 is the B/f
                                    // line.
                                    Prfiledata(lstFinance[0]);
                                    // TAMT is passed as the balance, with null counting as 0.00,
                                    // so the Debit/Credit label and position follow its sign.
                                    Reporttotal(lstFinance, dtBalanceAmt.Rows[0]["TAMT"] != DBNull.Value ? Convert.ToDouble(dtBalanceAmt.Rows[0]["TAMT"]) : 0.00, _objFinancialGridFilter.EndDate, _objFinancialGridFilter.StartDate, _objFinancialGridFilter.EndDate, _objFinancialGridFilter.tnOnlyactiveclients, _objFinanceFilterCriteria.PrintWithoutTxn, true, true);
                                    // A fresh list per client keeps each total to that client's
                                    // single B/f row.
                                    lstFinance = new List<Model.FinancialStatementEntity>();
                                }
                            }
                        }
                    }   
                    // SplMsg is written once at the end of each copy, after all clients.
                    WritetoFile(1, _objFinanceFilterCriteria.SplMsg);
                }
                // SW is flushed and closed once, after every copy has been written.
                SW.Flush();
                SW.Close();
            }

            /// <summary>
            /// Builds one fixed-width row with date 12, mode 6, voucher 15, cheque name 11 and
            /// narration 45 characters wide, then 17-wide Dr and Cr columns and the balance. A zero
            /// or negative amount prints as -- in its column.
            /// </summary>
            private void Prfiledata(Model.FinancialStatementEntity lstFinance)
            {
                string fin_drAMT; string fin_crAMT;
                
                if (lstFinance.DrAmt > 0)
                {
                    // {0:N} uses the current culture's group and decimal separators; for example,
                    // 1234.5 prints as 1,234.50 under en-US.
                    fin_drAMT = string.Format(@"{0:N}", Convert.ToDouble(lstFinance.DrAmt)).PadLeft(17);
                }
                else { fin_drAMT = "--".PadLeft(17).Substring(0, 17); }

                if (lstFinance.CrAmt > 0)
                {
                    fin_crAMT = string.Format(@"{0:N}", Convert.ToDouble(lstFinance.CrAmt)).PadLeft(17).Substring(0, 17);
                }
                else { fin_crAMT = "--".PadLeft(17).Substring(0, 17); }

                // The balance position depends on its sign. A positive FinalAmt is right-aligned
                // in 15 characters, while zero or a negative value prints its absolute value
                // right-aligned in 30, landing 15 columns further right; so -250 prints 250.00 in
                // the farther position.
                string lcString = 
                Convert.ToString(lstFinance.EntryDate.ToString("dd/MM/yyyy")).Trim().PadRight(12).Substring(0, 12) + lstFinance.ModeType.PadRight(6).Substring(0, 6) 
                    + Convert.ToString(lstFinance.Voucher).Trim().PadRight(15).Substring(0, 15) + Convert.ToString(lstFinance.ChequeName).Trim().PadRight(11).Substring(0, 11) 
                    + Convert.ToString(lstFinance.Description).Trim().PadRight(45).Substring(0, 45) + fin_drAMT + fin_crAMT +
                     (lstFinance.FinalAmt > 0 ? string.Format(@"{0:N}", Convert.ToDouble(lstFinance.FinalAmt)).PadLeft(15).Substring(0, 15) : string.Format(@"{0:N}", Convert.ToDouble(lstFinance.FinalAmt * -1)).PadLeft(30));
                lcString = lcString + Model.modGlobal.Esc;
                WritetoFile(lnSameLine, lcString);
            }

            private void PrfilledataContra(Model.FinancialStatementEntity lstFinance)
            {
                // The 44 spaces equal the date, mode, voucher and cheque-name widths (12 + 6 + 15
                // + 11), so continuation text starts under the narration column. The text is not
                // cut to 45 characters here.
                string lcString = Convert.ToString("").PadLeft(44) + lstFinance.Description;
                lcString = lcString + Model.modGlobal.Esc;
                WritetoFile(lnSameLine, lcString);
            }
            /// <summary>
            /// Sets lcReportnumber, lcReportHeading, lcDataHeading and lcDateFrom and passes them
            /// to GetHeading with width 155. Confirmation statements (FinConfirmation 1) add
            /// company, compliance and client address text, while other runs show the filter
            /// conditions.
            /// </summary>
            private void Prheadrecord(Model.ClientEntity vObjClientEntity)
            {
                lcReportnumber = "000340";
                lcReportHeading = "";
                if (_objFinanceFilterCriteria.FinConfirmation == 1)
                {
                   
                    // Confirmation mode starts the heading with the company's two address lines in
                    // upper case.
                    lcReportHeading = CurrUserObj.CompanyAddress1.ToUpperInvariant() + Model.modGlobal.Esc;
                    lcReportHeading= lcReportHeading + CurrUserObj.CompanyAddress2.ToUpperInvariant() + Model.modGlobal.Esc;
                }

                lcReportHeading = lcReportHeading + string.Format(@"     FINANCIAL STATEMENT FROM {0}  TO {1}", _objFinancialGridFilter.StartDate.ToString("dd/MM/yyyy"), _objFinancialGridFilter.EndDate.ToString("dd/MM/yyyy"));
                if (_objFinanceFilterCriteria.FinConfirmation == 1)
                {
                    lcReportHeading = lcReportHeading + string.Format(@"          Compliance Officer: {0}  E-mail ID : {1}  Telephone : {2}", CurrUserObj.ComplianceOfficer.Trim(), CurrUserObj.ComplianceEmail.Trim(), CurrUserObj.CompliancePhone.Trim());
                    lcReportHeading = lcReportHeading + _objFinanceFilterCriteria.SebiNumber + Model.modGlobal.Esc;
                }
                else
                {
                   // Outside confirmation mode, the heading ends with the filter summary from
                   // PrintConditions.
                   lcReportHeading = lcReportHeading + this.PrintConditions(_objFinanceFilterCriteria);
                }
                // Account, client code and term code are padded and cut to 70, 10 and 10
                // characters, so the heading keeps its width for both short and long values.
                lcDataHeading = "" + "Account ISIN no: " + vObjClientEntity.FIBSACCT.PadRight(70).Substring(0, 70) + "  Client Id No:" + vObjClientEntity.OOWNCODE.PadRight(10).Substring(0, 10) + "   Term ID: " + vObjClientEntity.CTERMCODE.PadRight(10).Substring(0, 10) + "";
                if (_objFinanceFilterCriteria.FinConfirmation == 1)
                {
                    // Blank address lines are left out rather than printed as empty lines.
                    lcDataHeading = lcDataHeading + (vObjClientEntity.Address1.Trim() != string.Empty ? vObjClientEntity.Address1 + Model.modGlobal.Esc : "");
                    lcDataHeading = lcDataHeading + (vObjClientEntity.Address2.Trim() != string.Empty ? vObjClientEntity.Address2 + Model.modGlobal.Esc : "");
                    lcDataHeading = lcDataHeading + (vObjClientEntity.Address3.Trim() != string.Empty ? vObjClientEntity.Address3 + Model.modGlobal.Esc : "");
                    lcDataHeading = lcDataHeading + string.Format(@"{0}-{1}, {2}", vObjClientEntity.CityName, vObjClientEntity.PinCode, vObjClientEntity.Country);
                    lcDataHeading = lcDataHeading + @"                                                                                         ";
                    lcDataHeading = lcDataHeading + "Example Broking Co - CM Exchange";
                    lcDataHeading = lcDataHeading + "                 MCX - SX Securities Limited - CD Exchange";
                    lcDataHeading = lcDataHeading + "                NSDL";
                }
                // Verbatim strings carry their own line breaks, so the blank line and the two
                // column-title lines are emitted exactly as written.
                lcDataHeading = lcDataHeading + @"
                                                                                                                                                                                            ";
                lcDataHeading = lcDataHeading + @"
Date    Trn.Type    Cheque-No    Cheque-Name    Voucher       Narration                                            Debit          Credit       Balance
------- ----------- ------------ -------------- ------------- --------------------------------------------        -------------- ------------- --------------";
                lcDateFrom = null;
                GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, 155, true, true, false);
            }
            /// <summary>
            /// Ends a page with a 156-dash rule followed by a form feed.
            /// </summary>
            private void Prheadreport()
            {
                WritetoFile(1, new String('-', 156) + '\f');

            }

            /// <summary>
            /// Prints the balance line and, if PrintReportTotals is true, the Dr/Cr totals.
            /// pagenochange switches the wording to "Carry Fwd." and, with FinConfirmation, adds
            /// the confirmation block and ends the page, except at a page break inside a statement.
            /// </summary>
            private void Reporttotal(List<Model.FinancialStatementEntity> lstFinance, double ldbBalamt, DateTime EntryDate, DateTime StartDate, DateTime EndDate, int onlyactiveCient, int ltbPrintWithoutTxn, bool pagenochange = false, bool PrintReportTotals = true)
            {
                double TotalDrAmt = 0;
                double TotalCrAmt = 0;
                double ltbMarginment = 0;
                double ltbValueamt = 0;
                string fin_endorBeg;
                string finEndorBeg3;
                string finEndorBeg4;
                string fin_trnLength;

                fin_endorBeg = "";
                // Totals cover only the rows passed in: that page's rows at a page break, or the
                // client's full list at the end. Both are rounded to two places before printing.
                TotalDrAmt = lstFinance.Select(x => x.DrAmt).Sum();
                TotalCrAmt = lstFinance.Select(x => x.CrAmt).Sum();
                ltbMarginment = Math.Round(TotalDrAmt, 2);
                ltbValueamt = Math.Round(TotalCrAmt, 2);
                // The label follows the balance sign: positive gives Debit, zero or negative gives
                // Credit. pagenochange true writes Carry Fwd., and false writes Brought Fwd.
                if (pagenochange)
                    fin_endorBeg = ldbBalamt > 0 ? "Debit Balance Carry Fwd." : "Credit Balance Carry Fwd.";
                else
                    fin_endorBeg = ldbBalamt > 0 ? "Debit Balance Brought Fwd." : "Credit Balance Brought Fwd.";
                // A negative balance prints its absolute value padded to 46, further right than
                // the 29 used for zero or positive values; for example, -250 prints 250.00 in the
                // farther position next to a Credit label.
                fin_trnLength = Convert.ToString(EntryDate.ToString("dd/MM/yyyy")).Trim().PadRight(12).Substring(0, 12) + fin_endorBeg.PadLeft(65)
                + Convert.ToString(ldbBalamt < 0 ? String.Format(@"{0:N}", ldbBalamt * -1).PadLeft(46) : String.Format(@"{0:N}", ldbBalamt).PadLeft(29)) + Model.modGlobal.Esc;
                WritetoFile(lnSameLine, fin_trnLength);
                finEndorBeg3 = "Total".PadRight(6)
                    + Convert.ToString(String.Format(@"{0:N}", ltbMarginment)).PadLeft(106) + Convert.ToString(String.Format(@"{0:N}", ltbValueamt)).PadLeft(17).Substring(0, 17)
                    + "--".PadLeft(15) + Model.modGlobal.Esc;
                // The Total line is left out when PrintReportTotals is false, as in the Brought
                // Fwd. call after a page break.
                if (PrintReportTotals)
                    WritetoFile(lnSameLine, finEndorBeg3);

                // The non-short-circuit & evaluates all three conditions. The block runs only for
                // a closing call of a confirmation statement, where pagenochange is true and no
                // page-break total is in progress.
                if (pagenochange & !_PageBreakTotal & _objFinanceFilterCriteria.FinConfirmation == 1)
                {
                    string lcClientMobilenos = "";
                    // The client is found by the first row's ClientCode, so lstFinance must not be
                    // empty here. Both closing calls pass at least one row.
                    List<Model.ClientEntity> lstClientEntity = this._objClientMaster.Where(x => x.OOWNCODE.Equals(lstFinance[0].ClientCode)).ToList();
                    // The quote-doubled client code is placed into a filter string ending in
                    // ECONFIRM_FLAG =, which is passed as it stands alongside tnEconfirmFlag.
                    string lcFilter = string.Format("Filter  = CMOOWNCODE = '{0}' AND ECONFIRM_FLAG =", Convert.ToString(lstClientEntity[0].OOWNCODE).Replace("'", "''"));
                    DataTable dtClientMobileno = new bllFinanceScreen(CurrUserObj).getclientsegactivate(2, 0, " ", lcFilter, "", "", StartDate, EndDate, 0, "", this._objFinancialGridFilter.tnEconfirmFlag, onlyactiveCient, ltbPrintWithoutTxn);
                    if (dtClientMobileno.Rows.Count > 0)
                    {
                        // Each returned row adds one contact segment after two Model.modGlobal.Esc
                        // values. The fixed widths of 9, 25 and 4 keep the segments aligned.
                        lcClientMobilenos = lcClientMobilenos + Model.modGlobal.Esc + Model.modGlobal.Esc;
                        foreach (DataRow dr in dtClientMobileno.Rows)
                        {
                            lcClientMobilenos = lcClientMobilenos + string.Format("  Mob {0} Email-Id {1}  {2}", Convert.ToString(dr["CMOOWNCODE"]).PadRight(9).Substring(0, 9), Convert.ToString(dr["EmailID"]).PadRight(25).Substring(0, 25), Convert.ToString(dr["FlagEmail"]).PadRight(4).Substring(0, 4));
                        }
                    }
                    // Written even when no rows came back, in which case the string is empty.
                    WritetoFile(lnSameLine, lcClientMobilenos);

                    finEndorBeg4 = "";
                    finEndorBeg4 = finEndorBeg4 + @"
A/c transactions in which there is no transactions during the financial year will not be reported here.   
Request your good self, to refer the entire material (enclosed), and revert to us if any differences found.";

                    // The client's account name is padded and cut to 90 characters inside the
                    // confirmation sentence.
                    finEndorBeg4 = finEndorBeg4 + @"
I, Mr/Ms/M/S.  " + lstClientEntity[0].FIBSACCT.PadRight(90).Substring(0, 90) + @" , confirm that the details given above are true and I have no other information in this regard.
I agree that " + CurrUserObj.CompanyName + @" will not be a party in as far as any differences are concerned.
Signature: ____________________";

                    finEndorBeg4 = finEndorBeg4 + @"

Date & Time: 
";
                    finEndorBeg4 = finEndorBeg4 + string.Format(@"PAN-NO: {0} BROKER PAN: {1}",
                            lstClientEntity[0].PANNumber,
                            CurrUserObj.PANNumber
                            );

                    WritetoFile(lnSameLine, finEndorBeg4);

                    // The whole confirmation block counts as one line before Prheadreport ends the
                    // page, so the next client starts on a new page.
                    lnPlineno += 1;
                    Prheadreport();
                }
                else
                    lnPlineno = lnPlineno + 1;

            }

            /// <summary>
            /// Returns one line of four bracketed filters, each followed by four spaces; for
            /// example, EntireExchange 0 with ExchangeName X gives Exchange = [X]. Exchange,
            /// Operation and Segment show ALL when their Entire flag is nonzero, and Product shows
            /// ALL when ProductName is null.
            /// </summary>
            private string PrintConditions(Model.FinanceFilterCriteria vObjfinanceFilterCriteria)
            {
                string lcConditions = "";
                if (vObjfinanceFilterCriteria.EntireExchange == 0)
                    lcConditions = lcConditions + @"Exchange = [" + vObjfinanceFilterCriteria.ExchangeName.ToString().Trim() + @"]" + "    ";
                else
                    lcConditions += @"Exchange = [ALL]" + "    ";
                if (vObjfinanceFilterCriteria.EntireOperation == 0)
                    lcConditions = lcConditions + @"Operation = [" + vObjfinanceFilterCriteria.OperationName.ToString().Trim() + @"]" + "    ";
                else
                    lcConditions += @"Operation = [ALL]" + "    ";
                if (vObjfinanceFilterCriteria.ProductName != null)
                    lcConditions = lcConditions + @"Product = [" + vObjfinanceFilterCriteria.ProductName.ToString().Trim() + @"]" + "    ";
                else
                    lcConditions += @"Product = [ALL]" + "    ";

                if (vObjfinanceFilterCriteria.EntireSegment == 0)
                    lcConditions = lcConditions + @"Segment = [" + vObjfinanceFilterCriteria.SegmentName + @"]" + "    ";
                else
                    lcConditions += @"Segment = [ALL]" + "    ";
                return lcConditions;
            }
        }

       
      
    }
}
