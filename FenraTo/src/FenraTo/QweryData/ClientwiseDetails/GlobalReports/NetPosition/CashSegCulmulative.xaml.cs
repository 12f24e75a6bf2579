/*
 * Drives a cash-segment cumulative report screen whose layout and queries change with OptionType.
 * SetDefaultValues creates objClientListCriteria and binds it to LayoutRoot, and FillDetails then
 * loads exchanges, book types, products and firms from the query service into the filter combos.
 * OkClick checks those filters and the settlement range before GetClientList asks the service for
 * the client or scrip list. SelectionCriteria turns the current selections into the tn/tc filter
 * fields and picks an AngleSelection for the report. CheckEnteredCode and SetControlAccCounter
 * match a typed code or a navigator record to a ClientEntity and copy it into
 * objClientListCriteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AppControls;
using DevExpress.Data;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Model;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : BaseControl
    {
        #region SelectorButton
        private void OkClick()
        {
            grConCashSegCul.ItemsSource = null;
            IsOkClick = true;
            IsPrintClick = false;
            // GetClientList only sends a request while listClients is null, so clearing it here
            // makes the next call fetch again.
            listClients = null;   //For preventing to set new procedure for same criteria again
            ctxtAccName.Visibility = ctxtAccCode.Visibility = Visibility.Collapsed;
            ctxtAccName.Text = txtAccName.Text = leAccCode.Text = ctxtAccCode.Text = string.Empty;
            txtAccName.Visibility = leAccCode.Visibility = Visibility.Visible;
            var tc_blankFilter = string.Empty;
            leAccCode.IsEnabled = true;
            // The else-if chain reports only the first empty filter, checked in the order Firm,
            // Exchange, Product, Booktype.
            if (string.IsNullOrWhiteSpace(cbcFirm.Text)) tc_blankFilter = "Firm";
            else if (string.IsNullOrWhiteSpace(cbcExchange.Text)) tc_blankFilter = "Exchange";
            else if (string.IsNullOrWhiteSpace(cboProduct.Text)) tc_blankFilter = "Product";
            else if (string.IsNullOrWhiteSpace(cbcBookType.Text)) tc_blankFilter = "Booktype";
            if (tc_blankFilter != "")
            {
                MyMessageHelper.ShowMessage(tc_blankFilter + " cannot be left empty");
                ShowTimer = false;
                grConCashSegCul.ItemsSource = null;
                EnableButtons(false);
            }
            else
            {
                // int.Parse throws on text that is not a whole number, so both spinners must hold
                // numeric text here.
                var tcSettlementfrom = int.Parse(spnSettlement.Text);
                var tcSettlementto = int.Parse(spnSettleTo.Text);
                // For example, From 5 and To 3 shows the message and clears the grid, while 3 to 3
                // is accepted.
                if (tcSettlementfrom > tcSettlementto)
                {
                    MyMessageHelper.ShowMessage("Settlement From No. cannot be greater than End No.");
                    ShowTimer = false;
                    grConCashSegCul.ItemsSource = null;
                    EnableButtons(false);
                }
                else
                    GetClientList();
            }
        }
        #endregion
        /// <summary>
        /// Checks if Current data for selected exchange Exists or not. Filter Criteria Selection Changed, __filterButtonSelectionChanged and VisibilityReset should also be considered here
        /// Sets _ClientFilter and objClientListCriteria Values
        /// </summary>
        /// <param name="OptionType"></param>
        private void SelectionCriteria(string OptionType = "")
        {
            // The settlement range is read again here because SelectionCriteria can run without
            // OkClick's check.
            lnSettlementfrom = int.Parse(spnSettlement.Text);
            lnSettlementto = int.Parse(spnSettleTo.Text);
            var cntExchange = cbcExchange.ItemsSource as IList<ExchangeMaster>;
            // When every exchange is ticked, the flag 1 with an empty code stands for all
            // exchanges, and otherwise the combo's text is passed as the code.
            if (cntExchange.Count == cbcExchange.SelectedItems.Count)
            { tnEntireExchange = 1; tcExchangeCode = string.Empty; }
            else
            { tnEntireExchange = 0; tcExchangeCode = cbcExchange.Text; }
            var cntbooktype = cbcBookType.ItemsSource as IList<Booktype>;
            if (cntbooktype.Count == cbcBookType.SelectedItems.Count)
            { tnBookType = 1; tcBookType = string.Empty; }
            else
            {
                tnBookType = 0;
                BookTypeSelected = string.Empty;
                // This builds a comma list of GroupCode values, for example A and B give "A,B,"
                // and the Substring below trims it to "A,B". With nothing selected, lcBooktypeSel
                // keeps whatever value it held before.
                for (var i = 0; i <= cbcBookType.SelectedItems.Count - 1; i++)
                {
                    var lcBookTypeNew = ((Booktype)cbcBookType.SelectedItems[i]).GroupCode;
                    BookTypeSelected = BookTypeSelected + lcBookTypeNew+",";
                }
                if (BookTypeSelected.Length > 0)
                    lcBooktypeSel = BookTypeSelected.Substring(0, BookTypeSelected.Length - 1);
                tcBookType = lcBooktypeSel;
            }
            var cntProduct = cboProduct.ItemsSource as IList<ProductMaster>;
            if (cntProduct.Count == cboProduct.SelectedItems.Count)
                tcProductfilter = string.Empty;
            else
            {
                SelectedText = string.Empty;
                // Does the same as the book type loop but uses NPRODUCTCODE, so codes 1 and 4 give
                // "1,4".
                for (var i = 0; i <= cboProduct.SelectedItems.Count - 1; i++)
                {
                    var lcProductNew = ((ProductMaster)cboProduct.SelectedItems[i]).NPRODUCTCODE;
                    SelectedText = SelectedText + lcProductNew + ",";
                }
                if (SelectedText.Length > 0)
                    lcProductSel = SelectedText.Substring(0, SelectedText.Length - 1);
                tcProductfilter = lcProductSel;
            }
            var selectedfirm = cbcFirm.SelectedItemValue as FirmMasterEntity;
            // The flag is 0 when the chosen firm is the current company's firm and 1 for any other
            // firm.
            if (selectedfirm.CUSERFIRMCODE == CurrentCompany.Firmnumber)
                tnIgnoreFirmnumber = 0; else tnIgnoreFirmnumber = 1;
            tcFirmFilter = selectedfirm.CUSERFIRMCODE;
            // GetClientList still does nothing if listClients is already set.
            if (objClientListCriteria == null)  //For Editor initially set to null
            {
                objClientListCriteria = new CashSegmentClientEntitySC();
                GetClientList();
            }
            // Client reports build _ClientFilter as "OOWNCODE,BrCode;", for example "C01,B1;".
            // Scrip reports put the code in tcScripFilter instead. Any other OptionType leaves
            // AngleSelection and both filters as they were.
            switch (OptionType)
            {
                case "glnocade235"://Client Results Sheet
                case "Cglobal229"://Transaction for the year
                case "glnocade237"://Client Results Sheet-Scrip Wise
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ";";
                    if (OptionType == "glnocade237")
                        objClientListCriteria.AngleSelection = 15; else objClientListCriteria.AngleSelection = 1;
                    break;
                case "glnocade239": //Cumulative Margin Report
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ";";
                    // Index 0 is "Normal" and index 1 is "Expiry", in the order FillDetails adds
                    // them, so Normal gives 32 and Expiry gives 20.
                    if (cbcMethod.SelectedIndex == 0) objClientListCriteria.AngleSelection = 32;
                    else objClientListCriteria.AngleSelection = 20;
                    break;
                case "SubBrokerW431": //Transaction for Year (Remissiers Wise)
                    objClientListCriteria.AngleSelection = 4;
                    _ClientFilter = objClientListCriteria.OOWNCODE;
                    break;
                case "scnofo281"://Scrip Cumulative
                case "Scgcade276"://Transaction for the year
                case "scnofo283":
                    tcScripFilter = objClientListCriteria.OOWNCODE;
                    if (OptionType == "scnofo283") objClientListCriteria.AngleSelection = 16;
                    else objClientListCriteria.AngleSelection = 3;
                    break;
                case "scnofo285": //Notional Margin
                    tcScripFilter = objClientListCriteria.OOWNCODE;
                    // Normal gives 10 and Expiry gives 80.
                    if (cbcMethod.SelectedIndex == 0) objClientListCriteria.AngleSelection = 10;
                    else objClientListCriteria.AngleSelection = 80;
                    break;
                case "glnocade241": //Transaction By Client Dated DD to DD NEW
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ";";
                    objClientListCriteria.AngleSelection = 35;
                    break;
                case "glnocade2594":
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ";";
                    objClientListCriteria.AngleSelection = 1;
                    break;
            }
        }

        #region Initialize form

        private void SetDefaultValues()
        {
            // These reports hide browse data and disable printing.
            if (OptionType == "GlobalRepo184" || OptionType == "Cglobal229" || OptionType == "SubBrokerW431")
            {
                navCrud.ShowBrowseData = false;
                navCrud.EnableButton(ActionButtonType.PRINT, false);
            }
            // Scrip reports reuse the account lookup to pick scrips, so its label, null text and
            // popup template are switched.
            if (OptionType == "scnofo281" || OptionType == "Scgcade276" || OptionType == "scnofo283" || OptionType == "scnofo285")
            {
                labelAccCode.Label = "Scrip Code";
                txtAccName.NullText = "Scrip Name";
                leAccCode.PopupContentTemplate = Application.Current.Resources["ScripNotionalTemplate"] as ControlTemplate;
                leAccCode.PopupMaxWidth = 300;
            }
            else if (OptionType == "glnocade235" || OptionType == "glnocade239" || OptionType == "glnocade237" || OptionType == "glnocade241"
                || OptionType == "glnocade2594")
            {
                leAccCode.PopupMaxWidth = 750;
            }
            if (OptionType == "SubBrokerW431")
            {
                layoutGroup6.Header = "Remissiers Details";
                lytpickup.Visibility = lblMktDate.Visibility = Visibility.Collapsed;
                // Assigning the new criteria to LayoutRoot.DataContext is what binds the date
                // pickers to it. Here the company dates are parsed as dd/MM/yyyy with en-GB rules,
                // and ParseExact throws if they differ.
                LayoutRoot.DataContext = objClientListCriteria = new CashSegmentClientEntitySC
                {
                    StartDate = DateTime.ParseExact(CurrentCompany.Startdate, "dd/MM/yyyy"
                    , new System.Globalization.CultureInfo("en-GB")),
                    EndDate = DateTime.ParseExact(CurrentCompany.Enddate, "dd/MM/yyyy"
                    , new System.Globalization.CultureInfo("en-GB"))
                };
            }
            else
                LayoutRoot.DataContext = objClientListCriteria = new CashSegmentClientEntitySC { StartDate = DateTime.Parse(CurrentCompany.GlobalStartdate), EndDate = DateTime.Parse(CurrentCompany.GlobalEnddate), MktDate = DateTime.Now };
        }

        private void GetClientList()
        {   // Condition for Client Dropdown will run in service as we are searching in dictionary as string[2] (for split use ";")
            if (listClients == null)
            {
                ShowTimer = true;
                // Options not listed keep the previous ClientAngleSelection, and glnocade239,
                // glnocade241 and glnocade2594 share value 22.
                if (OptionType == "glnocade235" || OptionType == "glnocade237") objClientListCriteria.ClientAngleSelection = 18;
                else if (OptionType == "scnofo281" || OptionType == "scnofo283") objClientListCriteria.ClientAngleSelection = 19;
                else if (OptionType == "SubBrokerW431") objClientListCriteria.ClientAngleSelection = 4;
                else if (OptionType == "Cglobal229") objClientListCriteria.ClientAngleSelection = 20;
                else if (OptionType == "Scgcade276") objClientListCriteria.ClientAngleSelection = 21;
                else if (OptionType == "glnocade239" || OptionType == "glnocade241") objClientListCriteria.ClientAngleSelection = 22;
                else if (OptionType == "scnofo285") objClientListCriteria.ClientAngleSelection = 23;
                else if (OptionType == "glnocade2594") objClientListCriteria.ClientAngleSelection = 22;

                if (!string.IsNullOrEmpty(ctxtAccCode.Text))
                {
                    // Single quotes are doubled so the code stays inside the quoted literal, for
                    // example O'Neil becomes O''Neil.
                    var lcAccCode = ctxtAccCode.Text.Replace("'", "''");
                    // Scrip options compare the code against Company.Oowncode, and the rest
                    // compare it against Ldfibs.Oowncode.
                    if (OptionType.Equals("scnofo281") || OptionType.Equals("scnofo285") || OptionType.Equals("scnofo283"))
                        tcMainstring = " and Company.Oowncode = '" + lcAccCode + "'";
                    else tcMainstring = " and Ldfibs.Oowncode = '" + lcAccCode + "'";
                }
                else tcMainstring = string.Empty;

                // Each call creates a new proxy and attaches the completion handler to that proxy.
                _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                // The firm is read from the combo here, so a firm must already be selected.
                tcFirmFilter = (cbcFirm.SelectedItemValue as FirmMasterEntity).CUSERFIRMCODE;
                _QueryDataProxy.getCashSegClientListAsync(objClientListCriteria.ClientAngleSelection, "FIBSACCT", tcMainstring, tcFirmFilter, OptionType);
                _QueryDataProxy.getCashSegClientListCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegClientListCompletedEventArgs>(_QueryDataProxy_getCashSegClientListCompleted);
            }
        }

        /// <summary>
        /// Works like GetClientList but always sends, without checking listClients. It also reuses
        /// the stored tcFirmFilter instead of reading the combo.
        /// </summary>
        private void GetClientDtls()
        {
            ShowTimer = true;
            if (OptionType == "glnocade235" || OptionType == "glnocade237") objClientListCriteria.ClientAngleSelection = 18;
            else if (OptionType == "scnofo281" || OptionType == "scnofo283") objClientListCriteria.ClientAngleSelection = 19;
            else if (OptionType == "SubBrokerW431") objClientListCriteria.ClientAngleSelection = 4;
            else if (OptionType == "Cglobal229") objClientListCriteria.ClientAngleSelection = 20;
            else if (OptionType == "Scgcade276") objClientListCriteria.ClientAngleSelection = 21;
            else if (OptionType == "glnocade239" || OptionType == "glnocade241") objClientListCriteria.ClientAngleSelection = 22;
            else if (OptionType == "scnofo285") objClientListCriteria.ClientAngleSelection = 23;
            else if (OptionType == "glnocade2594") objClientListCriteria.ClientAngleSelection = 22;

            // A null or empty code still produces a filter, for example " and Ldfibs.Oowncode =
            // ''".
            var lcAccCode = (ctxtAccCode.Text ?? string.Empty).Replace("'", "''");
            if (OptionType.Equals("scnofo281") || OptionType.Equals("scnofo285") || OptionType.Equals("scnofo283"))
                tcMainstring = " and Company.Oowncode = '" + lcAccCode + "'";
            else tcMainstring = " and Ldfibs.Oowncode = '" + lcAccCode + "'";
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.getCashSegClientListAsync(objClientListCriteria.ClientAngleSelection, "FIBSACCT", tcMainstring, tcFirmFilter, OptionType);
            _QueryDataProxy.getCashSegClientListCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegClientListCompletedEventArgs>(_QueryDataProxy_getCashSegClientListCompleted);
        }

        private void CheckEnteredCode()
        {
            // Matching is skipped unless the code is non-blank and listClients holds at least two
            // entries.
            if (leAccCode.Text != null && leAccCode.Text.Trim() != string.Empty)
                if (listClients != null && listClients.Count > 1)
                {
                    // Codes are trimmed on both sides and compared case-sensitively, and only the
                    // first match is used.
                    listAccountPerCode = listClients.Where(p => p.OOWNCODE.Trim().Equals(leAccCode.Text.Trim())).ToList();
                    if (listAccountPerCode.Count > 0)
                    {
                        SetClientcode(listAccountPerCode[0]);
                        // Moving the navigator is skipped when it already shows the matched
                        // record.
                        if (listAccountPerCode[0].RECORDNUMBER != navCrud.ActiveIndex)
                            navCrud.ActiveIndex = listAccountPerCode[0].RECORDNUMBER;
                    }
                }
        }

        /// <summary>
        /// Sets the client code in objclientlistCriteria
        /// </summary>
        private void SetClientcode(ClientEntity _ClientCode, bool _UpdateDate = true)
        {
            // Only the code, account and branch are copied, and later report filters are built
            // from them.
            objClientListCriteria.OOWNCODE = _ClientCode.OOWNCODE;
            objClientListCriteria.FIBSACCT = _ClientCode.FIBSACCT;
            objClientListCriteria.BrCode = _ClientCode.BRCODE;
        }

        #endregion
        public void FillDetails()
        {
            // New empty lists are created for both, so earlier firms and products are dropped
            // before the reload.
            listFirmDetails = new List<FirmMasterEntity>();
            listProduct = new List<ProductMaster>();
            if (OptionType == "Cglobal229" || OptionType == "Scgcade276")
            {
                TabHeader = "Transaction for the year";
                lblMktDate.Visibility = lytpickup.Visibility = Visibility.Collapsed;
            }
            else if (OptionType == "glnocade239" || OptionType == "scnofo285")
            {
                // Only these two reports use the Method choice that SelectionCriteria reads.
                lytMethod.Visibility = Visibility.Visible;
                var listMethod = new List<AppControls.tbllds>();
                listMethod.Add(new AppControls.tbllds { STr1 = "Normal" });
                listMethod.Add(new AppControls.tbllds { STr1 = "Expiry" });
                cbcMethod.ItemsSource = listMethod;
            }
            _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
            _QueryDataProxy.getCashSegmentCumulAsync(OptionType);
            _QueryDataProxy.getCashSegmentCumulCompleted += new EventHandler<FenraTo.QueryDataProxy.getCashSegmentCumulCompletedEventArgs>((src, e) =>
            {
                mList = new List<ListContainer>();
                // The result holds four lists by position: exchanges, book types, products, then
                // firms.
                if (DeCompressor.ErrorHandle(this, e.Error) && DeCompressor.Execute(e.Result, e.Error, out mList))
                {
                    cbcExchange.ItemsSource = DeCompressor.Execute<List<ExchangeMaster>>(mList[0].ListItem);
                    cbcExchange.DisplayMember = "CODE";
                    cbcExchange.ValueMember = "CODE";
                    // Every exchange starts selected, so the loop below gathers book types for all
                    // exchanges.
                    cbcExchange.SelectAllItems();
                    lcBookType = new List<Booktype>();
                    foreach (ExchangeMaster item in cbcExchange.SelectedItems)
                    {
                        // The current exchange is stored in a field that the Where lambda reads,
                        // and ToList finishes the filtering before the next pass.
                        cbcExchSelectedItem = item;
                        lcBookType.AddRange(DeCompressor.Execute<List<Booktype>>(mList[1].ListItem).
                            Where(BookType => BookType.Code == cbcExchSelectedItem.CODE).
                            ToList().Distinct());
                    };
                    // Book types are grouped by name, keeping the first of each, then sorted. For
                    // example, two exchanges that both offer "Normal" produce one entry.
                    List<Booktype> finalBookType = lcBookType.GroupBy(p => p.BookType).
                        Select(g => g.First()).OrderBy(s => s.BookType).ToList();

                    cbcBookType.ItemsSource = finalBookType;
                    cbcBookType.DisplayMember = "BookType";
                    cbcBookType.ValueMember = "BookType";
                    cbcBookType.SelectAllItems();
                    // _BookType keeps the full book type list without the per-exchange filtering
                    // and grouping.
                    _BookType = DeCompressor.Execute<List<Booktype>>(mList[1].ListItem);
                    cboProduct.ItemsSource = listProduct = DeCompressor.Execute<List<ProductMaster>>(mList[2].ListItem);

                    // The product code defaults to the first product, so this line needs at least
                    // one product.
                    objClientListCriteria.ProductCode = listProduct[0].NPRODUCTCODE;
                    cboProduct.DisplayMember = "CPRODUCTDESCRIPTION";
                    cboProduct.ValueMember = "NPRODUCTCODE";
                    cboProduct.SelectAllItems();

                    cbcFirm.ItemsSource = listFirmDetails = DeCompressor.Execute<List<FirmMasterEntity>>(mList[3].ListItem);
                    // First throws if no firm code equals CurrentCompany.Firmnumber.
                    cbcFirm.SelectedItem = listFirmDetails.Where(p => p.CUSERFIRMCODE.Equals(CurrentCompany.Firmnumber)).First();
                    
                    // The firm's CORIGINALFIRM is read through the combo's SelectedIndex, which
                    // was set by the line above.
                    AppControls.MySettings.CurrCompany = listFirmDetails[cbcFirm.SelectedIndex].CORIGINALFIRM;
                }
                // The wait indicator is turned off whether or not the load succeeded.
                ShowTimer = false;
            });
            this.DelayedExecute(() => { cbcExchange.Focus(); });
        }

        private void SetControlAccCounter(int _currRecord)//Here _currRecord is RECORDNUMBER that used from database in service
        {
            if(listClients != null)
                if (listClients.Count > 0)
                {
                    // Finds the client whose RECORDNUMBER matches the navigator position, then
                    // refreshes the report for the first match.
                    listPerCounter = listClients.Where(p => p.RECORDNUMBER.Equals(_currRecord)).ToList();
                    if (listPerCounter.Count > 0)
                    {
                        SetClientcode(listPerCounter[0], false);
                        RefreshClick();
                    }
                }
        }

        private void ClearClient()
        {
            leAccCode.IsEnabled = false;
            // An empty list, not null, is assigned here, so GetClientList will not fetch again
            // until OkClick resets listClients.
            leAccCode.ItemsSource = listClients = new List<ClientEntity>();
            if (objClientListCriteria != null)
                objClientListCriteria.OOWNCODE = objClientListCriteria.FIBSACCT = null;
            // Both result lists are reset, and the grid ends up bound to the empty transaction
            // list from the next line.
            grConCashSegCul.ItemsSource = listNetFinalDel = new List<CashSegmentCumulativeSC>();
            grConCashSegCul.ItemsSource = listTransFinalDel = new List<CashTransactionSegSC>();
        }

    }
}
