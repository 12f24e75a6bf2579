/*
 * Collects charge parameters for beneficiary, corporate-action or settlement charges, asks a
 * remote report service to compute them, shows the results in up to four grids, and offers the
 * output as a CSV zip, an Excel export of a grid, or a zip of PDF bills. On first load the control
 * lays out its fields by form type, wires the action buttons and fetches its lookup lists; the
 * completion handler binds those lists and the default charges. Refresh turns the fields into a
 * BenCharParam and either raises BeneChrgAutoScheduler (form type "DP_MIS") or calls the report
 * service, whose completion fills the grids and may offer to save a zip. Each remote call creates
 * a fresh proxy, starts the call and subscribes a Completed handler that unsubscribes itself. Each
 * confirmation dialog is followed through MyMessageHelper.Closed and its CloseFlag, usually with a
 * one-shot handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FenraTo;
using FenraTo.AuthenticationProxy;
using Model;
using FenraTo.DayToDayProxy;
using FenraTo.ReportDataProxy;
using System.Globalization;
using System.ServiceModel;
using DevExpress.Xpf.LayoutControl;
using AppControls;
using DevExpress.Xpf.Printing;
using System.IO;
using Microsoft.Win32;
using System.Collections;

namespace FenraTo.DayToDay.HoldingTransactionCharges
{
    public partial class BeneficaryCharges : BaseControl, IBaseControl
    {
        /// <summary>
        /// Holds the narration record last copied into the four narration boxes; SpResetArguments
        /// replaces it each time the narration combo changes or its popup closes.
        /// </summary>
        modNarrationmaster cboNarView = new modNarrationmaster();
        string strPath = string.Empty;

        string strSignName = string.Empty;
        string stsFormType = string.Empty;

        /// <summary>
        /// Starts null and is assigned by preRequisite from the exchange book type lookup;
        /// RefreshBenCharges sends it as tcDematfilter and, for "DP_MIS", rewrites it first.
        /// </summary>
        string strBookType = null;
        string strExch = string.Empty, strExchCode = string.Empty, strLocation = string.Empty, strSpName = string.Empty;
        string strBothSide = string.Empty;
        /// <summary>
        /// Each flag is true when its charge box holds a value other than "0" or "0.00";
        /// RefreshBenCharges and beneClientPDF reset and recompute them from the boxes before each
        /// use.
        /// </summary>
        bool blnExcludePOA = false, blnAutoexecute = false;
        bool blnOnlyWithIntSet = false;
        /// <summary>
        /// Set from the refresh result in the "CORPORATEACT" branch (strFileDesc) and in both
        /// branches (strOutcsvFileName); an empty value later blocks CSV generation and PDF bills
        /// with a "No Records Found" message.
        /// </summary>
        string strOutcsvFileName = string.Empty;
        string strFileDesc = string.Empty;
        string strRadioText = string.Empty;

        /// <summary>
        /// groundbase keeps the client rows of the last corporate-action refresh; grdClientList is
        /// the working list that radioButtonAlphabet filters and then points back at groundbase, so
        /// a filter always starts from the full list.
        /// </summary>
        List<dpChargesOffSet> groundbase = new List<dpChargesOffSet>();
        List<dpChargesOffSet> grdClientList = new List<dpChargesOffSet>();
        List<tbllds> lstShortcutKey = new List<tbllds>();
        /// <summary>
        /// Rebuilt by beneClientPDF on each PDF request and sent to the service to say which
        /// clients get bills.
        /// </summary>
        List<dpChargesOffSet> ClientCodes = null;
        /// <summary>
        /// Raised by RefreshBenCharges for the "DP_MIS" form type in place of the service call; the
        /// finished BenCharParam travels as the sender.
        /// </summary>
        public event EventHandler BeneChrgAutoScheduler;
        string strUdsSelTxt = string.Empty;
        string strSelType = string.Empty;

        /// <summary>
        /// frmSearch is the client finder, dxBillPrint the modal window that hosts ctrlBillPrint;
        /// each is created on demand and later unwired in Dispose if still set.
        /// </summary>
        LDSearchWindow frmSearch = null;
        MyDxWindow dxBillPrint = null;
        /// <summary>
        /// Replaced by the options object that the bill print control sends with its OK click;
        /// beneClientPDF and SavePdfZip read the client selection and file name from it.
        /// </summary>
        private PrintOptionsSC POS = new PrintOptionsSC();
        /// <summary>
        /// Holds the string the bill print control passes as sender when its finder button is
        /// clicked; "clientslist", "entireclients" and "entireclients2" choose the finder columns
        /// and how qry writes the selection back.
        /// </summary>
        private string whichGrid = string.Empty;        
        private BillPrintOption ctrlBillPrint = null;

        /// <summary>
        /// Each remote call assigns a new client to one of these fields, so only the last one
        /// created is aborted and unwired in Dispose.
        /// </summary>
        DayToDayServiceClient _DayToDayProxy = null;
        ReportDataServiceClient _ReportDataProxy = null;
        AuthenticationServiceClient _AuthenticationProxy = null;

        /// <summary>
        /// Comma-separated lists read position by position, one entry per grid column, and handed
        /// to SearchBox.Generate; every list in a set must have the same number of entries.
        /// </summary>
        string srchFields = string.Empty;
        string srchCaptions = string.Empty;
        string srchWidths = string.Empty;
        string srchTypes = string.Empty;
        string srchFormats = string.Empty;
        string srchVisible = string.Empty;

        /// <summary>
        /// Rebuilt by TgridShorts and GridSearchColumnGenerator each time a grid's columns are
        /// generated.
        /// </summary>
        SearchBox search = new SearchBox();
        /// <summary>
        /// Scratch values used while qry writes a finder selection back; qry clears them all before
        /// reading the focused row.
        /// </summary>
        string colDisplayTxt = string.Empty;
        string colValue = string.Empty;
        string colFromCompare = string.Empty;
        string colToCompare = string.Empty;
        /// <summary>
        /// Despite its name, reused in qry as the prefix holding the text box's current content
        /// plus a comma, so that each new pick is appended rather than replacing earlier ones.
        /// </summary>
        private string cFileDir = string.Empty;

        public BeneficaryCharges(string OptionType)
        {
            InitializeComponent();
            // The option type chosen by the caller steers layout, lookup binding, refresh
            // parameters, export and titles throughout the control.
            stsFormType = OptionType;
            // Fills the shortcut key grid right after InitializeComponent, because the grid
            // control it feeds is created there.
            helpTable();

            _CurrActionControl = btnCRUD;
        }

        private bool IsRangeFromSelected { get; set; }

        #region EVENTS
        /// <summary>
        /// Callback for the finder's SearchDone; when Flag is false nothing happens and the finder
        /// stays open, otherwise the focused selection is written into the bill print control and
        /// the finder is closed.
        /// </summary>
        private void qry(bool Flag)
        {
            if (Flag)
            {
                colDisplayTxt = string.Empty;
                colValue = string.Empty;
                colFromCompare = string.Empty;
                colToCompare = string.Empty;
                cFileDir = string.Empty;
                // To set the search criteria when searching with 'Alphabetical' and 'Client Code'.
                if (frmSearch.GridControl.IsValidRowHandle(frmSearch.TableView.FocusedRowHandle))
                {

                    // For a client list, every selected item across the finder's selection groups
                    // is gathered, the checked ones become a comma-terminated code string such as
                    // "A1,B2,", and cRemovingDuplicate turns it into "'A1','B2'"; that text is
                    // appended to any existing box content after a comma.
                    if (whichGrid.Equals("clientslist"))
                    {
                        IList<dpChargesOffSet> gridDatacClient = new List<dpChargesOffSet>();
                        string cClientCodes = string.Empty;
                        for (int i = 0; i < frmSearch.molSelectedItems.Count; i++)
                        {
                            IList<object> ObjectList = frmSearch.molSelectedItems.ElementAt(i).Value as IList<object>;
                            foreach (var item in ObjectList)
                            {
                                gridDatacClient.Add(item as dpChargesOffSet);
                            }

                        }

                        foreach (dpChargesOffSet c in gridDatacClient)
                        {
                            if (c.NSelect)
                            {
                                cClientCodes = cClientCodes + c.CCLIENTCODE + ",";
                            }
                        }
                        cFileDir = string.Empty;
                        if (ctrlBillPrint.cUdsSearchTxt.Text != null && ctrlBillPrint.cUdsSearchTxt.Text != string.Empty)
                            cFileDir = ctrlBillPrint.cUdsSearchTxt.Text + ",";
                        ctrlBillPrint.cUdsSearchTxt.Text = cFileDir + cRemovingDuplicate(colValue, cClientCodes);
                    }
                    else
                    {
                        // For the name pickers only the focused row matters, not any
                        // multi-selection.
                        dpChargesOffSet cSelected = frmSearch.GridControl.CurrentItem as dpChargesOffSet;
                        if (whichGrid.Equals("entireclients"))
                        {
                            if (colFromCompare.Trim() != string.Empty)
                            {
                                if (string.Compare(colFromCompare, cSelected.CCLIENTNAME) < 0)
                                {
                                    MyMessageHelper.ShowMessage("Client selecetd is beyond the 'Alphabet From' selected", null);
                                    ctrlBillPrint.cctxtClientClFr.Text = string.Empty;
                                    colDisplayTxt = string.Empty;
                                }
                                else
                                {
                                    cFileDir = string.Empty;
                                    if (ctrlBillPrint.cctxtClientClFr.Text != null && ctrlBillPrint.cctxtClientClFr.Text != string.Empty)
                                        cFileDir = ctrlBillPrint.cctxtClientClFr.Text + ",";
                                    // The From box accumulates picks: existing text "ADAMS" plus a
                                    // pick of "BAKER" gives "ADAMS,BAKER".
                                    ctrlBillPrint.cctxtClientClFr.Text = cFileDir + cSelected.CCLIENTNAME;
                                    colDisplayTxt = cSelected.CCLIENTNAME;
                                }
                            }
                            else
                            {
                                cFileDir = string.Empty;
                                if (ctrlBillPrint.cctxtClientClFr.Text != null && ctrlBillPrint.cctxtClientClFr.Text != string.Empty)
                                    cFileDir = ctrlBillPrint.cctxtClientClFr.Text + ",";
                                ctrlBillPrint.cctxtClientClFr.Text = cFileDir + cSelected.CCLIENTNAME;
                                colDisplayTxt = cSelected.CCLIENTNAME;
                                colValue = cSelected.CCLIENTCODE;
                            }
                        }
                        else if (whichGrid.Equals("entireclients2"))
                        {
                            // The To pick is checked only when the From box holds text;
                            // string.Compare(from, picked) greater than zero means the From text
                            // sorts after the picked name, for example From "MEHTA" and pick
                            // "ADAMS", so the pick is refused and the To box cleared.
                            if (ctrlBillPrint.cctxtClientClFr.Text.Trim() != string.Empty)
                            {
                                if (string.Compare(ctrlBillPrint.cctxtClientClFr.Text, cSelected.CCLIENTNAME) > 0)
                                {
                                    MyMessageHelper.ShowMessage("Client selecetd is beyond the 'Alphabet To' selected", null);
                                    ctrlBillPrint.cctxtClientClTo.Text = string.Empty;
                                }
                                else
                                {
                                    cFileDir = string.Empty;
                                    if (ctrlBillPrint.cctxtClientClTo.Text != null && ctrlBillPrint.cctxtClientClTo.Text != string.Empty)
                                        cFileDir = ctrlBillPrint.cctxtClientClTo.Text + ",";
                                    ctrlBillPrint.cctxtClientClTo.Text = cFileDir + cSelected.CCLIENTNAME;
                                    colToCompare = cSelected.CCLIENTCODE;
                                }
                            }
                        }
                    }
                }
                // The finder closes after any confirmed search, including when no row was focused
                // and nothing was written back.
                frmSearch.Close();
            }
        }

        /// <summary>
        /// Dispose detaches this handler from KeyUp; a K key release hides the shortcut key panel,
        /// and any error is logged with the method name rather than shown.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.Key)
                {
                    case System.Windows.Input.Key.K:
                        ShowShortcutKeyInfo = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void ShowKeyInfo()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Both narration events refresh the four narration lines, so they follow a selection made
        /// by mouse or keyboard.
        /// </summary>
        private void cboNarration_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            SpResetArguments();
        }

        private void cboNarration_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            SpResetArguments();
        }

        private void leExchBookType_PopupClosed(object sender, DevExpress.Xpf.Editors.ClosePopupEventArgs e)
        {
            // Re-derives the book type, exchange and location whenever the book type popup closes,
            // but only once the list has been bound by a fill completion.
            if (leExchBookType.ItemsSource != null)
            {
                preRequisite();
            }
        }

        private void cboSpecialJV_LostFocus(object sender, RoutedEventArgs e)
        {
            // Choosing the first special JV item enables the special book type combo and the JV
            // number box; other choices leave their enabled state as it was.
            if (cboSpecialJV.SelectedIndex == 0)
            {
                cboBkpType.IsEnabled = true;
                txtSJV.IsEnabled = true;
            }
        }

        private void cboExch_LostFocus(object sender, RoutedEventArgs e)
        {
            // The local strExch shadows the field of the same name, so the field set by
            // preRequisite is left untouched; the book type list for this exchange is fetched only
            // while the special book type combo is enabled.
            string strExch = ((ExchangeMaster)(cboExch.SelectedItem)).CODE;
            if (cboSpecialJV.SelectedIndex == 0 & cboBkpType.IsEnabled)
            {
                _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
                _DayToDayProxy.BookTypeCodeAsync(strExch, CurrentCompany.Firmnumber);
                _DayToDayProxy.BookTypeCodeCompleted += new EventHandler<BookTypeCodeCompletedEventArgs>(_DayToDayProxy_BookTypeCodeCompleted);
            }
        }

        private void cbopScripOnce_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Space toggles this combo's popup; the handlers below toggle their popup on any key
            // that reaches them.
            if (e.Key == Key.Space)
            {
                if (cbopScripOnce.IsPopupOpen)
                {
                    cbopScripOnce.ClosePopup();
                }
                else
                {
                    cbopScripOnce.ShowPopup();
                }
            }
        }

        /// <summary>
        /// Opens the popup when it is shut and shuts it when it is open, on any key press, so
        /// repeated keys alternate the popup state.
        /// </summary>
        private void cboFileGen_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboFileGen.IsPopupOpen)
            {
                cboFileGen.ClosePopup();
            }
            else
            {
                cboFileGen.ShowPopup();
            }
        }

        private void cboBothSide_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboBothSide.IsPopupOpen)
            {
                cboBothSide.ClosePopup();
            }
            else
            {
                cboBothSide.ShowPopup();
            }
        }

        private void cboExcludePOA_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboExcludePOA.IsPopupOpen)
            {
                cboExcludePOA.ClosePopup();
            }
            else
            {
                cboExcludePOA.ShowPopup();
            }
        }

        private void cboSpecialJV_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboSpecialJV.IsPopupOpen)
            {
                cboSpecialJV.ClosePopup();
            }
            else
            {
                cboSpecialJV.ShowPopup();
            }
        }

        private void cboExch_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboExch.IsPopupOpen)
            {
                cboExch.ClosePopup();
            }
            else
            {
                cboExch.ShowPopup();
            }
        }

        private void cboBkpTyp_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboBkpType.IsPopupOpen)
            {
                cboBkpType.ClosePopup();
            }
            else
            {
                cboBkpType.ShowPopup();
            }
        }

        private void cboValutaion_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboValutaion.IsPopupOpen)
            {
                cboValutaion.ClosePopup();
            }
            else
            {
                cboValutaion.ShowPopup();
            }
        }

        private void cboExcludeInActive_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (cboExcludeInActive.IsPopupOpen)
            {
                cboExcludeInActive.ClosePopup();
            }
            else
            {
                cboExcludeInActive.ShowPopup();
            }
        }

        private void usrBillPrintOption_UDSClickEvent(object sender, EventArgs e)
        {
            // To load the UDS pop up for search.
            whichGrid = (string)sender;
            frmSearch = new LDSearchWindow();
            frmSearch.RadioButtonChecked += new EventHandler(frmSearch_RadioButtonChecked);
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(qry);
            // grdClientList and groundbase are the same list here, so clearing NSelect clears the
            // check marks on the master rows too and every finder session starts unchecked.
            grdClientList = this.groundbase;
            grdClientList.ForEach(x => x.NSelect = false);
            IsRangeFromSelected = false;
            // Columns must be generated after frmSearch is created because the generator targets
            // its grid; this method sets no rows, which radioButtonAlphabet supplies when a radio
            // button is chosen.
            GridSearchColumnGenerator();
            frmSearch.Title = "Finder";
            frmSearch.Show();
        }

        private void usrBillPrintOption_OkClickEvent(object sender, EventArgs e)
        {
            // To output the Print Option as PDF format.
            POS = (PrintOptionsSC)sender;
            // The content is detached before the window closes so the bill print control can be
            // shown in a new window next time.
            dxBillPrint.Content = null;
            dxBillPrint.Close();
            // Maps the output index to a name: 0 "Printer", 1 "Print Preview", 2 "Mail Process", 3
            // "Document", 4 "PDF", anything else empty; only "PDF" leads to bill generation.
            POS.PrintOption = POS.OutputIndex != 0 ? POS.OutputIndex == 1 ? "Print Preview" : POS.OutputIndex == 2 ? "Mail Process" : POS.OutputIndex == 3 ? "Document" : POS.OutputIndex == 4 ? "PDF" : string.Empty : "Printer";
            if (POS.PrintOption == "PDF")
            {
                beneClientPDF();
            }
            else
            {
                ShowInformation("Generate Bill not defined");
            }
        }

        private void usrBillPrintOption_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is deferred through the dispatcher so it is applied after the control has
            // finished loading and can take keyboard focus.
            Dispatcher.BeginInvoke(new Action(() => ctrlBillPrint.ccboOutput.Focus()));
        }

        private void dxBillPrint_Closed(object sender, EventArgs e)
        {
            // Clearing the field lets Dispose skip a window that is already closed.
            dxBillPrint = null;
        }

        private void frmSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            // To bring up records acoordingly to radio button selction eg: Alphabetical or Partywise.
            ContentControl selRadio = (ContentControl)sender;
            // The radio's content text is the filter key: a single letter, "PARTY WISE", or the
            // alphabetical option, whose access-key prefix "&" is removed so it compares as
            // "ALPHABETICAL".
            strRadioText = selRadio.Content.ToString();
            if (strRadioText == "&ALPHABETICAL")
            {
                strRadioText = "ALPHABETICAL";
            }
            radioButtonAlphabet(strRadioText);
        }

        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first makes the setup run only once even if the control is loaded
            // again.
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);
            // Layout comes first so that hidden sections and grid columns exist before buttons are
            // wired and before the lookup fetch fills the combos.
            SetFormLayout();
            cducButtonStyle();
            LoadDocumentViewer();
        }

        private void _DayToDayProxy_FillBeneficaryChargesCompleted(object sender, FillBeneficaryChargesCompletedEventArgs e)
        {
            // The handler detaches itself so a later fill on the same proxy cannot run it twice.
            _DayToDayProxy.FillBeneficaryChargesCompleted -= new EventHandler<FillBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBeneficaryChargesCompleted);
            ShowTimer = false;
            List<ListContainer> lstContainer = new List<ListContainer>();
            // Lookup binding happens only when the service reported no error and the payload
            // decompressed into a container list.
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ListContainer>>(e.Result, out lstContainer, true))
            {
                if (lstContainer != null)
                {
                    // Positions in the container are fixed by this handler: 0 book types, 1
                    // narrations, 2 series, 3 the yes/no list, 4 and 5 depend on form type, 6
                    // exchanges, 7 default charges.
                    leExchBookType.ItemsSource = DeCompressor.Execute<List<ExchBookTypeEntity>>(lstContainer[0].ListItem);
                    // An index of -1 leaves the narration combo without a preselected item, so the
                    // narration boxes stay empty until the user picks one.
                    BindLookUp(cboNarration, DeCompressor.Execute<List<modNarrationmaster>>(lstContainer[1].ListItem), "CODE", "CODE", -1);
                    BindLookUp(cboSeries, DeCompressor.Execute<List<modSeriesmaster>>(lstContainer[2].ListItem), "SERIESCODE", "SERIESCODE", 0);
                    List<tblld> lstYesNo = DeCompressor.Execute<List<tblld>>(lstContainer[3].ListItem);
                    // One yes/no list feeds several combos; the last argument only chooses which
                    // item of that shared list each combo starts on.
                    BindLookUp(cboFileGen, lstYesNo, "Str2", "Str1", 0);
                    BindLookUp(cboSpecialJV, lstYesNo, "Str2", "Str1", 1);
                    BindLookUp(cboExcludePOA, lstYesNo, "Str2", "Str1", 0);
                    BindLookUp(cboExcludeInActive, lstYesNo, "Str2", "Str1", 1);
                    // The corporate-action and "DP_MIS" forms read positions 4 and 5 as the offset
                    // accounts and valuation list, while the settlement form reads both as account
                    // lists for the brokerage set-off and offset combos.
                    if (stsFormType == "CORPORATEACT" || stsFormType == "DP_MIS")
                    {
                        BindLookUp(cbopScripOnce, lstYesNo, "Str2", "Str1", 0);
                        BindLookUp(cboBothSide, lstYesNo, "Str2", "Str1", 1);
                        BindLookUp(leOffsetAccount, DeCompressor.Execute<List<modClientlisttable>>(lstContainer[4].ListItem), "CCLIENTCODE", "CCLIENTCODE", 0);
                        BindLookUp(cboValutaion, DeCompressor.Execute<List<tblld>>(lstContainer[5].ListItem), "Str2", "Str1", 1);
                    }
                    else if (stsFormType == "settlementcharges")
                    {
                        BindLookUp(leBrokSetoffAcc, DeCompressor.Execute<List<modClientlisttable>>(lstContainer[4].ListItem), "CCLIENTCODE", "CCLIENTCODE", 0);
                        BindLookUp(leOffsetAccount, DeCompressor.Execute<List<modClientlisttable>>(lstContainer[5].ListItem), "CCLIENTCODE", "CCLIENTCODE", 0);
                    }
                    BindLookUp(cboExch, DeCompressor.Execute<List<ExchangeMaster>>(lstContainer[6].ListItem), "CODE", "CODE", 0);
                    SetDefaultCharges(DeCompressor.Execute<List<BeneficarySettlementCharges>>(lstContainer[7].ListItem));
                    // Book type fields are derived here only for these two form types; the
                    // settlement form derives them when its book type popup closes.
                    if (stsFormType == "CORPORATEACT" || stsFormType == "DP_MIS")
                    {
                        preRequisite();
                    }
                }
            }
        }

        /// <summary>
        /// Fill for the branch case, whose container has its own layout: 0 book types, 1 yes/no
        /// list, 2 valuation choices, 3 default charges; the book type fields are always derived
        /// afterwards.
        /// </summary>
        private void _DayToDayProxy_FillBranchBeneficaryChargesCompleted(object sender, FillBranchBeneficaryChargesCompletedEventArgs e)
        {
            ShowTimer = false;
            _DayToDayProxy.FillBranchBeneficaryChargesCompleted -= new EventHandler<FillBranchBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBranchBeneficaryChargesCompleted);
            List<ListContainer> lstContainer = new List<ListContainer>();
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ListContainer>>(e.Result, out lstContainer, true))
            {
                if (lstContainer != null)
                {
                    leExchBookType.ItemsSource = DeCompressor.Execute<List<ExchBookTypeEntity>>(lstContainer[0].ListItem);
                    List<tblld> lstYesNo = DeCompressor.Execute<List<tblld>>(lstContainer[1].ListItem);
                    BindLookUp(cboFileGen, lstYesNo, "Str2", "Str1", 1);
                    BindLookUp(cbopScripOnce, lstYesNo, "Str2", "Str1", 0);
                    BindLookUp(cboBothSide, lstYesNo, "Str2", "Str1", 1);
                    BindLookUp(cboSpecialJV, lstYesNo, "Str2", "Str1", 1);
                    BindLookUp(cboExcludePOA, lstYesNo, "Str2", "Str1", 0);
                    BindLookUp(cboExcludeInActive, lstYesNo, "Str2", "Str1", 1);
                    BindLookUp(cboValutaion, DeCompressor.Execute<List<tblld>>(lstContainer[2].ListItem), "Str2", "Str1", 1);
                    SetDefaultCharges(DeCompressor.Execute<List<BeneficarySettlementCharges>>(lstContainer[3].ListItem));
                    preRequisite();
                }
            }
        }

        private void _DayToDayProxy_BookTypeCodeCompleted(object sender, BookTypeCodeCompletedEventArgs e)
        {
            _DayToDayProxy.BookTypeCodeCompleted -= new EventHandler<BookTypeCodeCompletedEventArgs>(_DayToDayProxy_BookTypeCodeCompleted);
            ShowTimer = false;
            List<BookTypeDet> lstBookType = null;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<BookTypeDet>>(e.Result, out lstBookType, true))
            {
                if (lstBookType != null)
                {
                    // Book types show their group name while the combo's value is the group code,
                    // which RefreshBenCharges sends as the special book type code.
                    BindLookUp(cboBkpType, lstBookType, "CGROUPNAME", "CGROUPCODE", 0);
                }
            }
        }

        /// <summary>
        /// Result of a charge calculation: the buttons are reset to refresh-only and all three are
        /// enabled again only when the result decoded to a container list.
        /// </summary>
        private void _ReportDataProxy_RefreshBenChgParamCompleted(object sender, RefreshBenChgParamCompletedEventArgs e)
        {
            _ReportDataProxy.RefreshBenChgParamCompleted -= new EventHandler<RefreshBenChgParamCompletedEventArgs>(_ReportDataProxy_RefreshBenChgParamCompleted);
            ShowTimer = false;
            List<ListContainer> lstContainer = null;
            EnableButtons(true, false, false);
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ListContainer>>(e.Result, out lstContainer, true))
            {
                string strFileGen = ((tblld)cboFileGen.SelectedItem).Str1;
                if (lstContainer != null)
                {
                    EnableButtons(true, true, true);
                    // Each of the four grid views gets the period as dd/MM/yyyy text, whichever
                    // grid the form type fills.
                    foreach (MyTableView view in new MyTableView[] { tableView, tableViewDemat, tableViewOffMarket, tableViewProcess })
                    {
                        view.RptStartDate = dtDdt.DateTime.ToString("dd/MM/yyyy");
                        view.RptEndDate = dtTdt.DateTime.ToString("dd/MM/yyyy");
                    }
                    if (stsFormType == "CORPORATEACT")
                    {
                        strOutcsvFileName = e.CsvFileName;
                        strFileDesc = e.Result.ZipName;
                        navPaneView.IsExpanded = false;
                        // The corporate-action rows are also kept in groundbase, which becomes the
                        // source list of the client finder used for PDF bills.
                        groundbase = ReadLargeList<dpChargesOffSet>(lstContainer[0]);
                        gridControl.ItemsSource = groundbase;
                        if (!AppResources.BriroRex)
                        {
                            gridControlDemat.ItemsSource = ReadLargeList<dpChargesOffSet>(lstContainer[1]);
                            gridControlProcess.ItemsSource = ReadLargeList<modBeneficaryCharges>(lstContainer[2]);
                            if (strFileGen == "Y")
                            {
                                // The handler keeps a reference to itself so it can unsubscribe on
                                // first call; without that, every later dialog closing would save
                                // the zip again.
                                EventHandler onClosed = null;
                                onClosed = (s, args) => { MyMessageHelper.Closed -= onClosed; SaveChargesZip(e, true); };
                                MyMessageHelper.Closed += onClosed;
                                MyMessageHelper.ShowConfirmation(string.Format("{0} Do you want to save the generated file?", "Charges generated successfully."));
                            }
                            else
                            {
                                // With file generation off, the service's save messages are
                                // reported directly instead of offering a download.
                                ShowSaveFileStatus(e);
                            }
                        }
                    }
                    else if (stsFormType == "settlementcharges")
                    {
                        strOutcsvFileName = e.CsvFileName;
                        navPaneView.IsExpanded = false;
                        // The settlement result reads position 0 as turnover rows and position 2
                        // for the off-market and process grids.
                        gridControl.ItemsSource = ReadLargeList<ModTurnOverFinal>(lstContainer[0]);
                        gridControlOffMarket.ItemsSource = ReadLargeList<modBeneficaryCharges>(lstContainer[2]);
                        gridControlProcess.ItemsSource = ReadLargeList<modBeneficaryCharges>(lstContainer[2]);
                        if (strFileGen == "Y")
                        {
                            EventHandler onClosed = null;
                            onClosed = (s, args) => { MyMessageHelper.Closed -= onClosed; SaveChargesZip(e, false); };
                            MyMessageHelper.Closed += onClosed;
                            MyMessageHelper.ShowConfirmation("Do you want to save the generated file?");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the CSV zip arrives, the user is asked whether to save it; SaveCsvZip runs once,
        /// when that dialog closes.
        /// </summary>
        private void _ReportDataProxy_BenChgCSVCompleted(object sender, BenChgCSVCompletedEventArgs e)
        {
            _ReportDataProxy.BenChgCSVCompleted -= new EventHandler<BenChgCSVCompletedEventArgs>(_ReportDataProxy_BenChgCSVCompleted);
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                EventHandler onClosed = null;
                onClosed = (s, args) => { MyMessageHelper.Closed -= onClosed; SaveCsvZip(e); };
                MyMessageHelper.Closed += onClosed;
                MyMessageHelper.ShowConfirmation(string.Format("CSV file generated for {0}. Do you want to save it?", "Beneficiary Charges"));
            }
        }

        private void _ReportDataProxy_GetBenificiaryClientPDFCompleted(object sender, GetBenificiaryClientPDFCompletedEventArgs e)
        {
            // The selection type is cleared as soon as the bills arrive, whether or not the call
            // succeeded, so the next request starts without one.
            _ReportDataProxy.GetBenificiaryClientPDFCompleted -= new EventHandler<GetBenificiaryClientPDFCompletedEventArgs>(_ReportDataProxy_GetBenificiaryClientPDFCompleted);
            ShowTimer = false;
            strSelType = string.Empty;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                EventHandler onClosed = null;
                onClosed = (s, args) => { MyMessageHelper.Closed -= onClosed; SavePdfZip(e); };
                MyMessageHelper.Closed += onClosed;
                MyMessageHelper.ShowConfirmation(string.Format("PDF bills generated for {0}. Do you want to save them?", "Beneficiary Charges"));
            }
        }

        /// <summary>
        /// Closing of the export question: Yes requests the CSV zip when a refresh produced a file
        /// name, No exports the grid on the selected tab, checked in the order of these branches.
        /// </summary>
        private void ExportConfirm_Closed(object sender, EventArgs e)
        {
            MyMessageHelper.Closed -= new EventHandler(ExportConfirm_Closed);
            if (MyMessageHelper.CloseFlag == true)
            {
                if (strOutcsvFileName != string.Empty)
                {
                    // A fresh report client is created and replaces the one the refresh used.
                    _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                    _ReportDataProxy.BenChgCSVAsync(strOutcsvFileName, stsFormType);
                    _ReportDataProxy.BenChgCSVCompleted += new EventHandler<BenChgCSVCompletedEventArgs>(_ReportDataProxy_BenChgCSVCompleted);
                }
                else
                {
                    MyMessageHelper.ShowError("Beneficiary Charges", "No Records Found.", null);
                }
            }
            else if (TabGridInfo.IsSelected)
            {
                if (stsFormType == "CORPORATEACT")
                {
                    ExportGrid(gridControl, YearHeader("Beneficiary Charges For The Year "), "Beneficiary Charges", "BenCharges", "Holding Charges");
                }
                else if (stsFormType == "settlementcharges")
                {
                    ExportGrid(gridControl, YearHeader("Settlement Charges For The Year "), "Settlement Charges", "SettCharges", "Holding Charges");
                }
            }
            else if (TabDemat.IsSelected)
            {
                ExportGrid(gridControlDemat, YearHeader("Beneficiary Charges For The Year "), "Demat Charges", "BenCharges", "Holding Charges");
            }
            else if (TabProcess.IsSelected)
            {
                ExportGrid(gridControlProcess, PeriodHeader("Charges Summary As On "), "Charges Summary", "Summary", "Charges");
            }
            else if (TabOffMarket.IsSelected)
            {
                ExportGrid(gridControlOffMarket, PeriodHeader("Charges Summary As On "), "Charges Summary", "Summary", "Charges");
            }
        }

        #endregion Events

        #region METHOD
        /// <summary>
        /// Form ShortcutKeyInfo
        /// </summary>
        private void helpTable()
        {
            // Three rows of key, action and group text are added to the shortcut key grid shown by
            // ShowKeyInfo.
            lstShortcutKey.Add(new tbllds
            {
                STr1 = "Esc",
                STr2 = "To Close",
                STr3 = "Help Find"
            });

            lstShortcutKey.Add(new tbllds
            {
                STr1 = "F2/F4",
                STr2 = "Help/Close",
                STr3 = "Find"
            });

            lstShortcutKey.Add(new tbllds
            {
                STr1 = "Ctrl+K",
                STr2 = "Block ALL Shortcut Keys Except F2",
                STr3 = "New Generation"
            });
            ShortcutKeyInfo.FillGrid(lstShortcutKey, true);
        }

        /// <summary>
        /// Appends each non-empty comma entry of str2 to str1 as a quoted item unless str1 already
        /// contains it; for str1 "'A1'" and str2 "A1,B2," the result is "'A1','B2'".
        /// </summary>
        private string cRemovingDuplicate(string str1, string str2)
        {
            string cFinalString = string.Empty;
            cFinalString = str1;
            string[] cStr = str2.Split(',');
            foreach (string cTxt in cStr)
            {
                if (cTxt.Trim() != string.Empty)
                {
                    if (!str1.Contains(cTxt))
                    {
                        cFinalString += "," + $"'{cTxt}'";
                    }
                }
            }
            // When str1 was empty the first appended item starts with a comma, which is cut off
            // here: "" plus ",'A1'" becomes "'A1'".
            if (cFinalString.Length > 0)
            {
                if (cFinalString.Substring(0, 1).Contains(","))
                {
                    cFinalString = cFinalString.Substring(1, cFinalString.Length - 1);
                }
            }
            return cFinalString;
        }

        /// <summary>
        /// Wires the action buttons and sets their initial state.
        /// </summary>
        private void cducButtonStyle()
        {
            // The CRUD control calls these functions for its refresh, export, print and info
            // buttons.
            btnCRUD.RefreshFunc = btnRefreshFunc;
            btnCRUD.ExportToExcelFunc = btnCsvFunc;
            btnCRUD.PrintFunc = btnPdfFunc;
            btnCRUD.InfoFunc = btnInfoFunc;

            // Only refresh is available until a calculation succeeds.
            EnableButtons(true, false, false);
        }

        /// <summary>
        /// The three flags enable the Refresh, Save and Delete button types, in that order.
        /// </summary>
        private void EnableButtons(bool blnRefresh, bool blnSave, bool blnDelete)
        {
            btnCRUD.EnableButton(ActionButtonType.Refresh, blnRefresh);
            btnCRUD.EnableButton(ActionButtonType.Save, blnSave);
            btnCRUD.EnableButton(ActionButtonType.Delete, blnDelete);
        }

        /// <summary>
        /// Each wrapper starts its work and returns true at once; any result arrives later through
        /// the async handlers.
        /// </summary>
        private bool btnRefreshFunc()
        {
            RefreshBenCharges();
            return true;
        }

        private bool btnCsvFunc()
        {
            ExportData();
            return true;
        }

        private bool btnPdfFunc()
        {
            ShowBillPrintOption();
            return true;
        }

        private bool btnInfoFunc()
        {
            ShowKeyInfo();
            return true;
        }

        private void LoadDocumentViewer()
        {
            // The busy indicator stays on until the fill completion handler turns it off.
            ShowTimer = true;
            _DayToDayProxy = ServiceFactory.CreateDayToDayClient();
            // AppResources.BriroRex selects the branch fill, which takes no form type, while the
            // other fill is told the form type so it can return the matching account lists.
            if (AppResources.BriroRex)
            {
                _DayToDayProxy.FillBranchBeneficaryChargesAsync();
                _DayToDayProxy.FillBranchBeneficaryChargesCompleted += new EventHandler<FillBranchBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBranchBeneficaryChargesCompleted);
            }
            else
            {
                _DayToDayProxy.FillBeneficaryChargesAsync(stsFormType);
                _DayToDayProxy.FillBeneficaryChargesCompleted += new EventHandler<FillBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBeneficaryChargesCompleted);
            }
        }

        private void SetFormLayout()
        {
            // All four date editors start on today and are limited to the range from the company
            // start date to today.
            dtSdt.EditValue = DateTime.Today;
            dtMdt.EditValue = DateTime.Today;
            dtDdt.EditValue = DateTime.Today;
            dtTdt.EditValue = DateTime.Today;
            dtSdt.MinValue = Convert.ToDateTime(CurrentCompany.Startdate);
            dtSdt.MaxValue = DateTime.Today;
            dtMdt.MinValue = Convert.ToDateTime(CurrentCompany.Startdate);
            dtMdt.MaxValue = DateTime.Today;
            dtDdt.MinValue = Convert.ToDateTime(CurrentCompany.Startdate);
            dtDdt.MaxValue = DateTime.Today;
            dtTdt.MinValue = Convert.ToDateTime(CurrentCompany.Startdate);
            dtTdt.MaxValue = DateTime.Today;
            // The settlement form hides the market date, both-side and charges sections, shows the
            // brokerage set-off account and the off-market tab, and uses the settlement grid
            // columns.
            if (stsFormType == "settlementcharges")
            {
                lcMarketDate.Visibility = Visibility.Collapsed;
                lcbothside.Visibility = Visibility.Collapsed;
                lcgCharges.Visibility = Visibility.Collapsed;
                cbopScripOnce.Visibility = Visibility.Collapsed;
                leBrokSetoffAcc.Visibility = Visibility.Visible;
                ComboSC.Label = "BRKS.:";
                AccGroup.Label = "Party Code :";
                TabGridInfo.Header = "Beneficary Charges (0A, 0B, 0C)";
                TgridShorts("dB-To Pool Charges (OA)");
                TabDemat.Visibility = Visibility.Collapsed;
                TabOffMarket.Visibility = Visibility.Visible;
                btnCRUD.ShowExportToExcel = true;
            }
            else if ((stsFormType == "CORPORATEACT"))
            {
                btnCRUD.ShowExportToExcel = true;
                btnCRUD.ShowPrint = true;
                // Under AppResources.BriroRex the corporate-action form keeps little more than the
                // period fields and one grid, and disables the lookups whose sections it hides.
                if (AppResources.BriroRex)
                {
                    lcMarketDate.Visibility = Visibility.Collapsed;
                    lcEnddate.Visibility = Visibility.Collapsed;
                    lcgBookType.Visibility = Visibility.Collapsed;
                    lcgFileGen.Visibility = Visibility.Collapsed;
                    lcFileGen.Visibility = Visibility.Collapsed;
                    lcgSeries.Visibility = Visibility.Collapsed;
                    lcSpecialJV.Visibility = Visibility.Collapsed;
                    lcgExchange.Visibility = Visibility.Collapsed;
                    lcgSpecialJV.Visibility = Visibility.Collapsed;
                    lcgSpecialVallan.Visibility = Visibility.Collapsed;
                    lcSpecialVallan.Visibility = Visibility.Collapsed;
                    lcgCharges.Visibility = Visibility.Collapsed;
                    lcNarration.Visibility = Visibility.Collapsed;
                    lcNarrationLines.Visibility = Visibility.Collapsed;
                    lcExcludeInactiveClients.Visibility = Visibility.Collapsed;
                    lcDemat.Visibility = Visibility.Collapsed;
                    leExchBookType.IsEnabled = false;
                    cbopScripOnce.IsEnabled = false;
                    cboBothSide.IsEnabled = false;
                    cboExcludePOA.IsEnabled = false;
                    cboExcludeInActive.IsEnabled = false;
                    lcScripOnce.Visibility = Visibility.Collapsed;
                    lcSpecialBookType.Visibility = Visibility.Collapsed;
                    lcExcludePOA.Visibility = Visibility.Collapsed;
                    TabGridInfo.Header = "Corporate Action Charges";
                    TabDemat.Visibility = Visibility.Collapsed;
                    TabOffMarket.Visibility = Visibility.Collapsed;
                    TabProcess.Visibility = Visibility.Collapsed;
                    TgridShorts("Transaction For Corporate Actions.");
                }
                else
                {
                    // The two calls configure different grids: the first sets the main grid's
                    // columns, the second the demat grid's.
                    TgridShorts("Transaction for Endowment Pickup.");
                    TgridShorts("Transaction for Endowment Pickup-OA");
                }
            }
            // Checked separately from the chains above, so the "DP_MIS" form only loses its
            // results section.
            if (stsFormType == "DP_MIS")
            {
                lcgResults.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Matches the exact text, trailing full stop included, and generates the columns for one
        /// grid; an unknown text leaves every grid unchanged.
        /// </summary>
        private void TgridShorts(string strGridType)
        {
            if (strGridType == "Transaction for Endowment Pickup.")
            {
                search = new SearchBox();
                srchFields = "CCLIENTCODE,CCLIENTNAME,CSCRIPCODE,CISIN,NQTY,NAMOUNT";
                srchCaptions = "Client Code,Client Name,Scrip Code,ISIN,Quantity,Amount";
                // Widths, types, formats and visibility line up by position with the fields, so
                // "NQTY" gets type "N" and format "n0" and "NAMOUNT" gets "n2".
                srchWidths = "100,220,100,120,90,110";
                srchTypes = "S,S,S,S,N,N";
                srchFormats = ",,,,n0,n2";
                srchVisible = "1,1,1,1,1,1";
                search.Generate(srchFields, srchTypes, srchFormats, srchCaptions, srchWidths, srchVisible, gridControl, "");
            }
            else if (strGridType == "Transaction for Endowment Pickup-OA")
            {
                search = new SearchBox();
                srchFields = "CCLIENTCODE,CCLIENTNAME,CDPID,CFOLIONUM,NQTY,NAMOUNT";
                srchCaptions = "Client Code,Client Name,DP Id,Folio No,Quantity,Amount";
                srchWidths = "100,220,100,140,90,110";
                srchTypes = "S,S,S,S,N,N";
                srchFormats = ",,,,n0,n2";
                srchVisible = "1,1,1,1,1,1";
                search.Generate(srchFields, srchTypes, srchFormats, srchCaptions, srchWidths, srchVisible, gridControlDemat, "");
            }
            else if (strGridType == "dB-To Pool Charges (OA)")
            {
                search = new SearchBox();
                srchFields = "CCLIENTCODE,CCLIENTNAME,CSETTLEMENT,NQTY,NRATE,NAMOUNT";
                srchCaptions = "Client Code,Client Name,Settlement,Quantity,Rate,Amount";
                srchWidths = "100,220,110,90,90,110";
                srchTypes = "S,S,S,N,N,N";
                srchFormats = ",,,n0,n2,n2";
                srchVisible = "1,1,1,1,1,1";
                search.Generate(srchFields, srchTypes, srchFormats, srchCaptions, srchWidths, srchVisible, gridControl, "");
            }
            else if (strGridType == "Transaction For Corporate Actions.")
            {
                search = new SearchBox();
                srchFields = "CCLIENTCODE,CCLIENTNAME,CSCRIPCODE,NQTY,NAMOUNT";
                srchCaptions = "Client Code,Client Name,Scrip Code,Quantity,Amount";
                srchWidths = "100,220,100,90,110";
                srchTypes = "S,S,S,N,N";
                srchFormats = ",,,n0,n2";
                srchVisible = "1,1,1,1,1";
                search.Generate(srchFields, srchTypes, srchFormats, srchCaptions, srchWidths, srchVisible, gridControl, "");
            }
        }

        /// <summary>
        /// A client-list search gets a leading check box column bound to NSelect, type "C", which
        /// qry later reads to decide which codes to keep; the name pickers show code and name only.
        /// </summary>
        public void GridSearchColumnGenerator()
        {
            search = new SearchBox();
            if (whichGrid.Equals("clientslist"))
            {
                srchFields = "NSelect,CCLIENTCODE,CCLIENTNAME";
                srchTypes = "C,S,S";
                srchCaptions = "Select,Client Code,Client Name";
                srchWidths = "60,120,250";
                srchFormats = ",,";
                srchVisible = "1,1,1";
            }
            else
            {
                srchFields = "CCLIENTCODE,CCLIENTNAME";
                srchTypes = "S,S";
                srchCaptions = "Client Code,Client Name";
                srchWidths = "120,250";
                srchFormats = ",";
                srchVisible = "1,1";
            }
            search.Generate(srchFields, srchTypes, srchFormats, srchCaptions, srchWidths, srchVisible, frmSearch.GridControl, "");
        }

        /// <summary>
        /// With an empty client list the finder is left empty and the user is told no records
        /// exist.
        /// </summary>
        private void radioButtonAlphabet(string strSelection)
        {
            if (grdClientList.Count > 0)
            {
                if (strSelection.Trim() != string.Empty)
                {
                    // "PARTY WISE" keeps clients whose name does not start with a letter; any
                    // other text keeps names starting with that text, compared with case.
                    if (strSelection.Trim() == "PARTY WISE")
                    {
                        grdClientList = grdClientList.Where(c => !char.IsLetter(c.CCLIENTNAME[0])).ToList();
                    }
                    else
                    {
                        grdClientList = grdClientList.Where(c => c.CCLIENTNAME.StartsWith(strSelection)).ToList();
                    }
                }
                // Rows are de-duplicated with ListComparer and ordered by code, then name, before
                // reaching the finder grid.
                frmSearch.GridControl.ItemsSource = grdClientList.Distinct(new ListComparer()).OrderBy(c => c.CCLIENTCODE).ThenBy(c => c.CCLIENTNAME).ToList();
                // Pointing back at the master list means the next radio choice filters the full
                // list, not the previous result.
                grdClientList = groundbase;
            }
            else
            {
                ShowInformation("No Records Found.");
            }
        }

        private void SpResetArguments()
        {
            // Copies the four narration lines, trimmed, from the chosen record, but only after the
            // narration list is bound and some narration text is shown.
            if (cboNarration.ItemsSource != null & cboNarration.Text != string.Empty)
            {
                cboNarView = (modNarrationmaster)cboNarration.SelectedItem;
                txtNarration1.Text = cboNarView.NARRATION1.Trim();
                txtNarration2.Text = cboNarView.NARRATION2.Trim();
                txtNarration3.Text = cboNarView.NARRATION3.Trim();
                txtNarration4.Text = cboNarView.NARRATION4.Trim();
            }
        }

        private void preRequisite()
        {
            strBookType = string.Empty;
            strExch = string.Empty;
            strExchCode = string.Empty;
            strLocation = string.Empty;
            // Helper.ExchBook returns the book type and sets the exchange, exchange code and
            // location from the book type lookup; the fields are blanked first.
            strBookType = Helper.ExchBook(leExchBookType, out strExch, out strExchCode, out strLocation);
            if (stsFormType == "settlementcharges")
            {
                // The settlement form uses the same book type with "DEMAT" replaced by "SETTLE"
                // wherever it occurs.
                strBookType = strBookType.Replace("DEMAT", "SETTLE");
            }
        }

        /// <summary>
        /// Compares the text form of the value, so "1.5" counts as set and "0.00" does not; any
        /// other spelling of zero counts as set.
        /// </summary>
        private static bool IsChargeSet(object editValue)
        {
            return Convert.ToString(editValue) != "0" & Convert.ToString(editValue) != "0.00";
        }

        /// <summary>
        /// Builds BenCharParam from the form and starts the calculation; nothing is sent if series
        /// validation fails.
        /// </summary>
        private void RefreshBenCharges()
        {
            double dBenToPool = 0d;
            double dOffMarket = 0d;
            double dInterSettle = 0d;
            int nInPercentage = 0;
            int nPerScripOnce = 0;
            int nBothSide = 0;
            DateTime dMarketDate = DateTime.Today;
            bool blnValid = true;
            // Series rules are checked only when AppResources.BriroRex is off, matching the series
            // field being left blank in the parameters in that case.
            if (!AppResources.BriroRex)
                blnValid = ValidateSeries();
            string strBothSideFlag = string.Empty;
            string strBrokSetoff = string.Empty;
            if (blnValid)
            {
                if (stsFormType == "CORPORATEACT" || stsFormType == "DP_MIS")
                {
                    blnExcludePOA = false;
                    blnAutoexecute = false;
                    blnOnlyWithIntSet = false;
                    // Charges are parsed from the text with the current culture; an empty box
                    // leaves the charge at zero and its flag false.
                    if (txtBenToPool.Text != string.Empty)
                    {
                        dBenToPool = Convert.ToDouble(txtBenToPool.Text);
                        if (IsChargeSet(txtBenToPool.EditValue))
                            blnExcludePOA = true;
                    }
                    if (txtOffMarket.Text != string.Empty)
                    {
                        dOffMarket = Convert.ToDouble(txtOffMarket.Text);
                        if (IsChargeSet(txtOffMarket.EditValue))
                            blnAutoexecute = true;
                    }
                    if (txtInterSettle.Text != string.Empty)
                    {
                        dInterSettle = Convert.ToDouble(txtInterSettle.Text);
                        if (IsChargeSet(txtInterSettle.EditValue))
                            blnOnlyWithIntSet = true;
                    }
                    // Valuation code "P" sends tnInpercentage as 1; any other code sends 0.
                    if (((tblld)cboValutaion.SelectedItem).Str1 == "P")
                    {
                        nInPercentage = 1;
                    }
                    dMarketDate = Convert.ToDateTime(dtMdt.EditValue);
                    nPerScripOnce = ((tblld)cbopScripOnce.SelectedItem).Str1 == "Y" ? 1 : 0;
                    nBothSide = ((tblld)cboBothSide.SelectedItem).Str1 == "Y" ? 1 : 0;
                    strBothSideFlag = ((tblld)cboBothSide.SelectedItem).Str1;
                }
                else if (stsFormType == "settlementcharges")
                {
                    strBrokSetoff = leBrokSetoffAcc.Text;
                }
                // The grids are emptied before the call so old rows are not shown beside a new
                // calculation.
                gridControl.ItemsSource = null;
                gridControlDemat.ItemsSource = null;
                ShowTimer = true;
                string strSpecialJV = ((tblld)cboSpecialJV.SelectedItem).Str1;
                int nSpecialVallan = 0;
                // The special JV number is sent only when special JV is "Y" and the box has text;
                // otherwise it stays 0.
                if (strSpecialJV == "Y")
                {
                    if (txtSJV.Text != string.Empty)
                    {
                        nSpecialVallan = Convert.ToInt32(txtSJV.Text);
                    }
                }
                int nExcludePOA = 0;
                if (((tblld)cboExcludePOA.SelectedItem).Str1 == "Y")
                {
                    nExcludePOA = 1;
                }
                int nActiveClients = 0;
                if (((tblld)cboExcludeInActive.SelectedItem).Str1 == "Y")
                {
                    nActiveClients = 1;
                }
                // Every "D" in the book type filter becomes "M", not only the first one.
                if (stsFormType == "DP_MIS")
                {
                    strBookType = strBookType.Replace("D", "M");
                }
                // Start and end dates are parsed from the editors' display text as dd/MM/yyyy with
                // British culture; under AppResources.BriroRex the series, exchange, narration and
                // offset fields are sent as empty strings.
                BenCharParam benParam = new BenCharParam()
                {
                    tdStartdate = DateTime.ParseExact(dtDdt.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB")),
                    tdEnddate = DateTime.ParseExact(dtTdt.DisplayText, "dd/MM/yyyy", new CultureInfo("en-GB")),
                    tnBentopoolcharge = dBenToPool,
                    tnIntercharge = dInterSettle,
                    tnOffmarket = dOffMarket,
                    tdMarketdate = dMarketDate,
                    tnInpercentage = nInPercentage,
                    tcSeriescode = AppResources.BriroRex ? "" : ((modSeriesmaster)cboSeries.SelectedItem).SERIESCODE,
                    tcSeriestag = AppResources.BriroRex ? "" : "ST",
                    tcExchcode = AppResources.BriroRex ? "" : ((ExchangeMaster)cboExch.SelectedItem).CODE,
                    tcNarrationline1 = AppResources.BriroRex ? "" : txtNarration1.Text,
                    tcNarrationline2 = AppResources.BriroRex ? "" : txtNarration2.Text,
                    tcNarrationline3 = AppResources.BriroRex ? "" : txtNarration3.Text,
                    tcNarrationline4 = AppResources.BriroRex ? "" : txtNarration4.Text,
                    tcSpecialjv = strSpecialJV,
                    tcOffsetaccount = AppResources.BriroRex ? "" : leOffsetAccount.Text,
                    tdJournaldate = Convert.ToDateTime(dtSdt.EditValue),
                    tcSpecialbooktypecode = strSpecialJV == "Y" ? Convert.ToString(cboBkpType.EditValue) : string.Empty,
                    tnSpecialvallan = nSpecialVallan,
                    tnBothside = nBothSide,
                    tnPerscriponlyonce = nPerScripOnce,
                    tcDematfilter = strBookType,
                    tcFileGenerate = ((tblld)cboFileGen.SelectedItem).Str1,
                    tcBroksetoffacc = strBrokSetoff,
                    tnExcludePOA = nExcludePOA,
                    tnActiveclients = nActiveClients,
                    tcRakshaksqlsource = string.Empty,
                    tcRakshaksqluser = string.Empty,
                    tcRakshaksqlpassword = string.Empty
                };
                if (stsFormType == "DP_MIS")
                {
                    // The "DP_MIS" form hands the parameters to its subscriber synchronously and
                    // stops the busy indicator itself, since no service reply will do so.
                    BeneChrgAutoScheduler.Invoke(benParam, new EventArgs());
                    ShowTimer = false;
                }
                else
                {
                    // The flags travel as one space-separated string of five items, for example
                    // "False True False False Y": AppResources.BriroRex, the three charge flags,
                    // then the both-side code.
                    string strFlags = Convert.ToString(AppResources.BriroRex) + " " + Convert.ToString(blnExcludePOA) + " " + Convert.ToString(blnAutoexecute) + " " + Convert.ToString(blnOnlyWithIntSet) + " " + strBothSideFlag;
                    _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                    _ReportDataProxy.RefreshBenChgParamAsync(benParam, stsFormType, strFlags);
                    _ReportDataProxy.RefreshBenChgParamCompleted += new EventHandler<RefreshBenChgParamCompletedEventArgs>(_ReportDataProxy_RefreshBenChgParamCompleted);
                }
            }
        }

        /// <summary>
        /// A "MONTHLY" series needs the journal month as two digits, journal 05/03/2024 giving
        /// "03", to equal SERIESMONTH as text; a "DAILY" series needs the same calendar day; other
        /// series types always pass.
        /// </summary>
        private bool ValidateSeries()
        {
            modSeriesmaster selSeries = (modSeriesmaster)cboSeries.SelectedItem;
            string strSeriesType = selSeries.SERIESTYPE;
            string strSeriesMonth = selSeries.SERIESMONTH;
            string strJournalMonth = dtSdt.DateTime.ToString("MM");
            string strSeriesDate = selSeries.SERIESDATE.ToString("dd/MM/yyyy");
            string strJournalDate = dtSdt.DateTime.ToString("dd/MM/yyyy");
            if (strSeriesType == "MONTHLY")
            {
                if (strSeriesMonth != strJournalMonth)
                {
                    MyMessageHelper.ShowError("Series", "Journal date does not fall in the month of the selected series.", null);
                    return false;
                }
                return true;
            }
            else if (strSeriesType == "DAILY")
            {
                if (strSeriesDate != strJournalDate)
                {
                    MyMessageHelper.ShowError("Series", "Journal date does not match the date of the selected series.", null);
                    return false;
                }
                return true;
            }
            return true;
        }

        private void ExportData()
        {
            // For the corporate-action form each export request is also recorded in the option
            // history with the option and action names.
            if (stsFormType == "CORPORATEACT")
            {
                _AuthenticationProxy = ServiceFactory.CreateAuthenticationClient();
                _AuthenticationProxy.OptionHistoryAsync("BENEFICIARY CHARGES", "EXPORT TO EXCEL", 1629);
            }
            // Under AppResources.BriroRex the main grid is exported directly with no question, and
            // nothing happens if it has no rows.
            if (AppResources.BriroRex)
            {
                if (gridControl.ItemsSource != null)
                {
                    ExportToExcel.ExportDataGrid(gridControl, "Beneficiary Charges", "BenCharges", YearHeader("Beneficiary Charges For The Year "), CurrentCompany.Companyname, "Holding Charges", "Sheet1", AppResources.XLVersion, 0, null);
                }
            }
            else
            {
                // The answer is handled in ExportConfirm_Closed, which unsubscribes itself when
                // the dialog closes.
                MyMessageHelper.Closed += new EventHandler(ExportConfirm_Closed);
                MyMessageHelper.ShowConfirmation(string.Format("Do you want to generate the CSV file for {0}? Choose No to export the grid.", "Beneficiary Charges"));
            }
        }

        /// <summary>
        /// Joins the parts with each value's default text, so the header reads title, financial
        /// year, " As On ", today, " From ", start date, " To ", end date.
        /// </summary>
        private string YearHeader(string strTitle)
        {
            return string.Concat(new object[] { strTitle, CurrentCompany.FinancialYear, " As On ", DateTime.Today, " From ", CurrentCompany.Startdate, " To ", CurrentCompany.Enddate, " " });
        }

        private string PeriodHeader(string strTitle)
        {
            return string.Concat(new object[] { strTitle, DateTime.Today, " From ", CurrentCompany.Startdate, " To ", CurrentCompany.Enddate, " " });
        }

        private void ExportGrid(DevExpress.Xpf.Grid.GridControl grid, string strHeader, string strTitle, string strSheetName, string strSubTitle)
        {
            // An unbound grid gives a message next to the action buttons instead of an empty
            // workbook.
            if (grid.ItemsSource != null)
            {
                ExportToExcel.ExportDataGrid(grid, strTitle, strSheetName, strHeader, CurrentCompany.Companyname, strSubTitle, "Sheet1", AppResources.XLVersion, 0, null);
            }
            else
            {
                ShowInformation("No Records Found.", btnCRUD);
            }
        }

        private void ShowBillPrintOption()
        {
            // Bills exist only for the corporate-action form; for other form types the print
            // button does nothing.
            if (stsFormType == "CORPORATEACT")
            {
                ctrlBillPrint = new BillPrintOption();
                ctrlBillPrint.Loaded += new RoutedEventHandler(usrBillPrintOption_Loaded);
                ctrlBillPrint.CaptionTxt.Text = "BeneficiaryCharges";
                // The output choice is fixed at index 4, which the OK handler maps to "PDF", and
                // locked so it cannot be changed.
                ctrlBillPrint.ccboOutput.SelectedIndex = 4;
                ctrlBillPrint.ccboOutput.IsReadOnly = true;
                // BillPrintOption has no printer or mail option groups to hide.
                ctrlBillPrint.OkClickEvent += new EventHandler(usrBillPrintOption_OkClickEvent);
                ctrlBillPrint.UDSClickEvent += new EventHandler(usrBillPrintOption_UDSClickEvent);
                dxBillPrint = new MyDxWindow
                {
                    Top = 0d,
                    Left = 0d,
                    Title = "Bill Print Option",
                    Content = ctrlBillPrint,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize
                };
                dxBillPrint._CurrActionControl = ctrlBillPrint.ctrlAction;
                Dispatcher.BeginInvoke(new Action(() => ctrlBillPrint.ccboOutput.Focus()));
                dxBillPrint.Closed += new EventHandler(dxBillPrint_Closed);
                // ShowDialog blocks until the window closes; the OK and finder handlers run while
                // it is open.
                dxBillPrint.ShowDialog();
            }
        }

        private void beneClientPDF()
        {
            // Bills need the zip name returned by a corporate-action refresh; without one the user
            // is told no records exist.
            if (strFileDesc != string.Empty)
            {
                ShowTimer = true;
                ClientCodes = new List<dpChargesOffSet>();
                _ReportDataProxy = ServiceFactory.CreateReportDataClient();
                _ReportDataProxy.GetBenificiaryClientPDFCompleted += new EventHandler<GetBenificiaryClientPDFCompletedEventArgs>(_ReportDataProxy_GetBenificiaryClientPDFCompleted);
                // A checked box gives 1 and an unchecked or undetermined one 0.
                int nDemat = Convert.ToInt32(chkdemat.IsChecked);
                strBothSide = ((tblld)cboBothSide.SelectedItem).Str1;
                // These flags are set from the charge boxes' current text, so charges edited
                // after a refresh affect the bills.
                blnExcludePOA = false;
                blnAutoexecute = false;
                blnOnlyWithIntSet = false;
                if (IsChargeSet(txtBenToPool.EditValue))
                {
                    blnExcludePOA = true;
                }
                if (IsChargeSet(txtOffMarket.EditValue))
                {
                    blnAutoexecute = true;
                }
                if (IsChargeSet(txtInterSettle.EditValue))
                {
                    blnOnlyWithIntSet = true;
                }
                // An alphabetical range sends two rows carrying the From and To names.
                if (!POS.IsClientEntire & POS.IsAlphabeticalSelected & POS.IsRangeSelected)
                {
                    strSelType = "alphabetrange";
                    ClientCodes.Add(new dpChargesOffSet { CCLIENTNAME = POS.AlphaSelFrom });
                    ClientCodes.Add(new dpChargesOffSet { CCLIENTNAME = POS.AlphaSelTo });
                }
                else if (!POS.IsClientEntire & !POS.IsAlphabeticalSelected & POS.IsRangeSelected)
                {
                    strSelType = "clientslist";
                    if (POS.AlphaSelFrom.ToString() == POS.AlphaSelTo.ToString())
                    {
                        ClientCodes.Add(new dpChargesOffSet { CCLIENTCODE = POS.AlphaSelFrom });
                    }
                    else
                    {
                        ClientCodes.Add(new dpChargesOffSet { CCLIENTCODE = POS.AlphaSelFrom });
                        ClientCodes.Add(new dpChargesOffSet { CCLIENTCODE = POS.AlphaSelTo });
                    }
                }
                else if (!POS.IsClientEntire & !POS.IsRangeSelected)
                {
                    strSelType = "clientslist";
                    strUdsSelTxt = POS.UdsSelTxt;
                    foreach (string strCode in strUdsSelTxt.Split(new string[] { "," }, StringSplitOptions.None))
                    {
                        ClientCodes.Add(new dpChargesOffSet { CCLIENTCODE = strCode });
                    }
                }
                _ReportDataProxy.GetBenificiaryClientPDFAsync(dtDdt.DateTime, dtTdt.DateTime, CurrentCompany.Companyname, strFileDesc, nDemat, CurrentCompany.address1, CurrentCompany.address2, strBothSide, blnExcludePOA, blnAutoexecute, blnOnlyWithIntSet, dtSdt.DateTime, ClientCodes, strSelType, AppResources.BriroRex);
            }
            else
            {
                ShowTimer = false;
                ShowInformation("No Records Found.", btnCRUD);
            }
        }

        /// <summary>
        /// Binds the items with the given display and value members; a negative index leaves the
        /// current selection as it is.
        /// </summary>
        private void BindLookUp(DevExpress.Xpf.Editors.LookUpEditBase editor, object items, string displayMember, string valueMember, int selectedIndex)
        {
            editor.ItemsSource = items;
            editor.DisplayMember = displayMember;
            editor.ValueMember = valueMember;
            if (selectedIndex >= 0)
                editor.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Only the first record of the list is used, and its three charges are written as text
        /// into the charge boxes.
        /// </summary>
        private void SetDefaultCharges(List<BeneficarySettlementCharges> lstCharges)
        {
            txtBenToPool.EditValue = lstCharges[0].NGLOBALBENTOPOOLCHG.ToString();
            txtOffMarket.EditValue = lstCharges[0].NOFFMARKETCHG.ToString();
            txtInterSettle.EditValue = lstCharges[0].NINTSETTLECHG.ToString();
        }

        /// <summary>
        /// Two stages: the container item decompresses to a list of zip chunks, which are then
        /// deserialized into the typed rows.
        /// </summary>
        private List<T> ReadLargeList<T>(ListContainer container)
        {
            List<clsZipFile> lstZip = DeCompressor.Execute<List<clsZipFile>>(container.ListItem);
            return DeCompressor.DeSerializeLarge<T>(lstZip, true);
        }

        /// <summary>
        /// Success is marked by "OK" in the first two characters of each message. A message
        /// shorter than two characters is compared whole.
        /// </summary>
        private void ShowSaveFileStatus(RefreshBenChgParamCompletedEventArgs e)
        {
            // The three cases are both messages "OK", only the DP message "OK" with an empty JV
            // message, and only the JV message "OK" with an empty DP message; any other
            // combination shows nothing.
            if (SaveMsgPrefix(e.jvSaveFileMsg) == "OK" && SaveMsgPrefix(e.dpSaveFileMsg) == "OK")
            {
                ShowInformation("JV file and DP charges file saved successfully.");
            }
            else if (SaveMsgPrefix(e.jvSaveFileMsg) == string.Empty && SaveMsgPrefix(e.dpSaveFileMsg) == "OK")
            {
                ShowInformation("DP charges file saved successfully.");
            }
            else if (SaveMsgPrefix(e.jvSaveFileMsg) == "OK" && SaveMsgPrefix(e.dpSaveFileMsg) == string.Empty)
            {
                ShowInformation("JV file saved successfully.");
            }
        }

        private string SaveMsgPrefix(string msg)
        {
            // "OK: saved" gives "OK", "O" gives "O" and "" gives "".
            return msg.Length < 2 ? msg : msg.Substring(0, 2);
        }

        private void SaveChargesZip(RefreshBenChgParamCompletedEventArgs e, bool blnCorporate)
        {
            // CloseFlag true means the user confirmed the save question.
            if (MyMessageHelper.CloseFlag == true)
            {
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.DefaultExt = "zip";
                dlgSave.Filter = "Zip Files (*.zip)|*.zip";
                // The corporate-action zip name gets ".zip" appended, while the settlement name is
                // used as the service sent it.
                dlgSave.FileName = blnCorporate ? e.SaveFile.ZipName + ".zip" : e.SaveFile.ZipName;
                dlgSave.FilterIndex = 1;
                if (dlgSave.ShowDialog() == true)
                {
                    Stream fileStream = dlgSave.OpenFile();
                    // The whole byte array is written in one call, then the stream is closed.
                    fileStream.Write(e.SaveFile.ZipStream, 0, e.SaveFile.ZipStream.Length);
                    fileStream.Close();
                    if (blnCorporate)
                    {
                        EventHandler onClosed = null;
                        // The save status is shown only after the "saved" message is closed with
                        // CloseFlag set, and this handler removes itself on its first call.
                        onClosed = (s, args) =>
                        {
                            MyMessageHelper.Closed -= onClosed;
                            if (MyMessageHelper.CloseFlag == true)
                                ShowSaveFileStatus(e);
                        };
                        MyMessageHelper.Closed += onClosed;
                        MyMessageHelper.ShowMessage("File saved successfully.", null);
                    }
                    else
                    {
                        ShowInformation("File saved successfully.");
                    }
                }
            }
        }

        private void SaveCsvZip(BenChgCSVCompletedEventArgs e)
        {
            if (MyMessageHelper.CloseFlag == true)
            {
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.DefaultExt = "zip";
                dlgSave.Filter = "Zip Files (*.zip)|*.zip";
                string strFileName = e.Result.ZipName;
                // A name such as "charges.csv" is offered as "charges.zip", matching the zip
                // filter.
                strFileName = strFileName.Replace(".csv", ".zip");
                dlgSave.FileName = strFileName;
                if (dlgSave.ShowDialog() == true)
                {
                    BinaryWriter writer = new BinaryWriter(dlgSave.OpenFile());
                    writer.Write(e.Result.ZipStream);
                    writer.Close();
                    ShowInformation("CSV file saved successfully.");
                }
            }
        }

        /// <summary>
        /// The bills zip is offered under the file name taken from the print options plus ".zip";
        /// any error during the save is shown rather than thrown.
        /// </summary>
        private void SavePdfZip(GetBenificiaryClientPDFCompletedEventArgs e)
        {
            if (MyMessageHelper.CloseFlag == true)
            {
                try
                {
                    byte[] zipBytes = e.Result.ZipStream;
                    SaveFileDialog dlgSave = new SaveFileDialog();
                    dlgSave.DefaultExt = "zip";
                    dlgSave.Filter = "Compressed PDF Files (*.zip)|*.zip";
                    dlgSave.FileName = string.Concat(POS.cFileName, ".zip");
                    dlgSave.FilterIndex = 1;
                    if (dlgSave.ShowDialog() == true)
                    {
                        Stream fileStream = dlgSave.OpenFile();
                        fileStream.Write(zipBytes, 0, zipBytes.Length);
                        fileStream.Close();
                        ShowInformation("File saved successfully.");
                    }
                }
                catch (Exception ex)
                {
                    MyMessageHelper.ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Only the corporate-action and settlement forms have a title; other form types return an
        /// empty string.
        /// </summary>
        public string GetTitle()
        {
            string strTitle = string.Empty;
            if (stsFormType == "CORPORATEACT")
                strTitle = "Benificiary Charges for Corporate Actions";
            else if (stsFormType == "settlementcharges")
                strTitle = "Benificiary Charges (OA)";
            return strTitle;
        }

        /// <summary>
        /// Focus starts on dtDdt when AppResources.BriroRex is on and on the journal date dtSdt
        /// otherwise.
        /// </summary>
        public Control DefaultFocusableControl => AppResources.BriroRex == true ? (Control)dtDdt : dtSdt;


        #endregion



        #region IDisposable Members

        /// <summary>
        /// Handlers are detached before each proxy is aborted so a late reply cannot reach a
        /// torn-down control; delegates made with new compare equal by target and method, so these
        /// removals match the original subscriptions.
        /// </summary>
        public void Dispose()
        {
            if (_DayToDayProxy != null)
            {
                _DayToDayProxy.FillBeneficaryChargesCompleted -= new EventHandler<FillBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBeneficaryChargesCompleted);
                _DayToDayProxy.FillBranchBeneficaryChargesCompleted -= new EventHandler<FillBranchBeneficaryChargesCompletedEventArgs>(_DayToDayProxy_FillBranchBeneficaryChargesCompleted);
                _DayToDayProxy.BookTypeCodeCompleted -= new EventHandler<BookTypeCodeCompletedEventArgs>(_DayToDayProxy_BookTypeCodeCompleted);
                _DayToDayProxy.Abort();
                _DayToDayProxy = null;
            }
            if (_ReportDataProxy != null)
            {
                _ReportDataProxy.RefreshBenChgParamCompleted -= new EventHandler<RefreshBenChgParamCompletedEventArgs>(_ReportDataProxy_RefreshBenChgParamCompleted);
                _ReportDataProxy.BenChgCSVCompleted -= new EventHandler<BenChgCSVCompletedEventArgs>(_ReportDataProxy_BenChgCSVCompleted);
                _ReportDataProxy.GetBenificiaryClientPDFCompleted -= new EventHandler<GetBenificiaryClientPDFCompletedEventArgs>(_ReportDataProxy_GetBenificiaryClientPDFCompleted);
                _ReportDataProxy.Abort();
                _ReportDataProxy = null;
            }
            if (_AuthenticationProxy != null)
            {
                _AuthenticationProxy.Abort();
                _AuthenticationProxy = null;
            }
            if (ctrlBillPrint != null)
            {
                ctrlBillPrint.Loaded -= new RoutedEventHandler(usrBillPrintOption_Loaded);
                ctrlBillPrint.UDSClickEvent -= new EventHandler(usrBillPrintOption_UDSClickEvent);
                ctrlBillPrint.OkClickEvent -= new EventHandler(usrBillPrintOption_OkClickEvent);
                ctrlBillPrint = null;
            }
            // The finder's columns and rows are cleared so the window no longer holds grid data
            // from this control.
            if (frmSearch != null)
            {
                frmSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(qry);
                frmSearch.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
                frmSearch.GridControl.Columns.Clear();
                frmSearch.GridControl.ItemsSource = null;
                frmSearch = null;
            }
            // The bill print window is emptied and unwired here; it is not closed.
            if (dxBillPrint != null)
            {
                dxBillPrint.Content = null;
                dxBillPrint.Closed -= new EventHandler(dxBillPrint_Closed);
                dxBillPrint = null;
            }

            // Releasse Memory Colected
            lstShortcutKey.Clear(); lstShortcutKey = null;
            cFileDir = null; colToCompare = null; colFromCompare = null; colValue = null; colDisplayTxt = null;
            srchVisible = null; srchFormats = null; srchTypes = null; srchWidths = null; srchCaptions = null; srchFields = null;
            whichGrid = null; strSelType = null; strUdsSelTxt = null; strRadioText = null; stsFormType = null;
            strFileDesc = null; strOutcsvFileName = null; strBothSide = null;
            strSpName = null; strLocation = null; strExchCode = null; strExch = null; strBookType = null;
            strSignName = null; strPath = null;
            ClientCodes = null; grdClientList = null; groundbase = null;
            POS = null;
            BeneChrgAutoScheduler = null;
            search = null;
            this.KeyUp -= new KeyEventHandler(Form_Keydown);
            this.Loaded -= new RoutedEventHandler(BaseControl_Loaded);
            cboNarration.PopupClosed -= new DevExpress.Xpf.Editors.ClosePopupEventHandler(cboNarration_PopupClosed);
            cboNarration.SelectedIndexChanged -= new RoutedEventHandler(cboNarration_SelectedIndexChanged);
            leExchBookType.PopupClosed -= new DevExpress.Xpf.Editors.ClosePopupEventHandler(leExchBookType_PopupClosed);
            cboSpecialJV.LostFocus -= new RoutedEventHandler(cboSpecialJV_LostFocus);
            cboExch.LostFocus -= new RoutedEventHandler(cboExch_LostFocus);
            cbopScripOnce.KeyDown -= new System.Windows.Input.KeyEventHandler(cbopScripOnce_KeyDown);
            cboFileGen.KeyDown -= new System.Windows.Input.KeyEventHandler(cboFileGen_KeyDown);
            cboBothSide.KeyDown -= new System.Windows.Input.KeyEventHandler(cboBothSide_KeyDown);
            cboExcludePOA.KeyDown -= new System.Windows.Input.KeyEventHandler(cboExcludePOA_KeyDown);
            cboSpecialJV.KeyDown -= new System.Windows.Input.KeyEventHandler(cboSpecialJV_KeyDown);
            cboExch.KeyDown -= new System.Windows.Input.KeyEventHandler(cboExch_KeyDown);
            cboBkpType.KeyDown -= new System.Windows.Input.KeyEventHandler(cboBkpTyp_KeyDown);
            cboValutaion.KeyDown -= new System.Windows.Input.KeyEventHandler(cboValutaion_KeyDown);
            cboExcludeInActive.KeyDown -= new System.Windows.Input.KeyEventHandler(cboExcludeInActive_KeyDown);

            // Popup templates are cleared before the editors are released.
            leExchBookType.PopupContentTemplate = null; cboSeries.PopupContentTemplate = null; cboNarration.PopupContentTemplate = null; leOffsetAccount.PopupContentTemplate = null; leBrokSetoffAcc.PopupContentTemplate = null;
            leExchBookType = null;
            chkdemat = null;

            gridControlProcess.ItemsSource = null; gridControlOffMarket.ItemsSource = null; gridControlDemat.ItemsSource = null; gridControl.ItemsSource = null;
            cboValutaion.ItemsSource = null; cboSpecialJV.ItemsSource = null; cbopScripOnce.ItemsSource = null; cboNarration.ItemsSource = null; cboFileGen.ItemsSource = null; cboExcludePOA.ItemsSource = null; cboExcludeInActive.ItemsSource = null; cboExch.ItemsSource = null; leOffsetAccount.ItemsSource = null; leBrokSetoffAcc.ItemsSource = null; cboBothSide.ItemsSource = null; cboBkpType.ItemsSource = null;

            cboValutaion = null; cboSpecialJV = null; cbopScripOnce = null; cboFileGen = null; cboExcludePOA = null; cboExcludeInActive = null; cboExch = null; cboBothSide = null; cboBkpType = null;
            cboSeries = null; cboNarration = null; leOffsetAccount = null; leBrokSetoffAcc = null;
            dtTdt = null; dtDdt = null; dtMdt = null; dtSdt = null;

            // Grid columns are cleared before the grid fields are set to null.
            gridControl.Columns.Clear();
            gridControlDemat.Columns.Clear();
            gridControlOffMarket.Columns.Clear();
            gridControlProcess.Columns.Clear();
            gridControlProcess = null; gridControlOffMarket = null; gridControlDemat = null; gridControl = null;
            colProcAmount = null; colOffAmount = null; colOffClientCode = null; colOffClientName = null; colProcClientCode = null; colProcClientName = null;
            tableViewProcess = null; tableViewDemat = null; tableView = null; tableViewOffMarket = null;

            lcNarrationLines = null; ComboSC = null; lcMarketDate = null; lcDemat = null; lcExcludeInactiveClients = null; lcEnddate = null; AccGroup = null; lcbothside = null;
            lcSpecialJV = null; lcSpecialVallan = null; lcScripOnce = null; lcNarration = null; lcFileGen = null; lcExcludePOA = null; lcSpecialBookType = null; lcJournalDate = null;

            cboNarView = null;
            btnCRUD = null;
            navPaneView = null;
            tabControl.Items.Clear();
            tabControl.DataContext = null;
            tabControl = null;
            TabProcess.Content = null; TabOffMarket.Content = null; TabDemat.Content = null; TabGridInfo.Content = null;
            TabProcess = null; TabOffMarket = null; TabDemat = null; TabGridInfo = null;

            txtSJV = null; txtOffMarket = null; txtNarration4 = null; txtNarration3 = null; txtNarration2 = null; txtNarration1 = null; txtInterSettle = null; txtBenToPool = null;

            // Layout groups are emptied, then the outer layout and root, so the visual tree no
            // longer refers to the released elements.
            lcgParameters.Children.Clear();
            lcgBookType.Children.Clear();
            lcgExchange.Children.Clear();
            lcgExclude.Children.Clear();
            lcgFileGen.Children.Clear();
            lcgSpecialJV.Children.Clear();
            lcgNarration.Children.Clear();
            lcgSeries.Children.Clear();
            lcgSpecialVallan.Children.Clear();
            lcgPeriod.Children.Clear();
            lcgResults.Children.Clear();
            lcgCharges.Children.Clear();
            lcgCharges = null; lcgResults = null; lcgPeriod = null; lcgSpecialVallan = null; lcgSeries = null; lcgNarration = null;
            lcgSpecialJV = null; lcgFileGen = null; lcgExclude = null; lcgExchange = null; lcgBookType = null; lcgParameters = null;

            layoutControl.Children.Clear();
            layoutControl = null;
            LayoutRoot.Children.Clear();
            LayoutRoot = null;
            DataContext = null;
            Content = null;
        }
        #endregion

        /// <summary>
        /// These interface members have no role here: the back-stage, CRUD and Excel parameter
        /// getters return null and IntializeCRUD does nothing.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }
        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        {
        }


        public object GetExcelParameters()
        {
            return null;
        }
    }
}
