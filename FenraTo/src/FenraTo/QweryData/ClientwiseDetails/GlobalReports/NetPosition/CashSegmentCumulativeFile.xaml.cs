namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    using AppControls;
    using Microsoft.Win32;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;


    using DevExpress.Xpf.Core;
    using System.IO;
    using FenraTo.QueryDataProxy;
    using FenraTo.ReportDataProxy;
    using DevExpress.Xpf.Printing;
    using System.Data;
    using BriroRex.Reports;


    using DevExpress.Xpf.Editors.Popups;
    using FenraTo.AuthenticatedUserProxy;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Editors.Filtering;
    using DevExpress.Xpf.Grid;
    using System.Windows.Markup;


    /// <summary>
    /// the purpose of this Class is to get Eod Net Position for Cash/FO segment
    /// and this supports all the different formats and output types.
    /// </summary>
    public partial class CashSegmentCumulativeFile : BaseControl, IBaseControl
    {
        /// <summary>
        /// Gets or sets optionType
        /// </summary>
        public string OptionType = string.Empty;
        /// <summary>
        /// The four output choices bound to cboSendOutputto. ReportPreview, SaveDocToFolder and
        /// cboSendOutputto_SelectedIndexChanged compare the upper-cased combo text against these
        /// names, so renaming an entry changes which branch runs for it.
        /// </summary>
        List<ReoprtOutputType> oLstOutputType = null;
        DXTabItem oDTI = new DXTabItem();

        MainPage oNextClass = new MainPage();
        MyDxWindow myWin = new MyDxWindow();

        /// <summary>
        /// Working lists for GenerateClientString: TempList gathers the clients that match the
        /// chosen range, and FilterClient holds the matches for one code while a list of UDS codes
        /// is resolved.
        /// </summary>
        List<ClientEntity> TempList = new List<ClientEntity>();
        List<ClientEntity> FilterClient = new List<ClientEntity>();
        /// <summary>
        /// Scratch values that GenerateClientString resets at the start of each call, so nothing
        /// from an earlier range carries into the next run.
        /// </summary>
        private string ClientOWnCode = String.Empty;
        private string sFromClientCode = String.Empty;
        private string sToClientCode = String.Empty;
        private string sSelectedCodes = String.Empty;
        /// <summary>
        /// Caption strings for SearchBox.Generate. Both grid generator methods clear and refill
        /// them each time an info button opens the search window.
        /// </summary>
        private string sSearchStr = string.Empty;
        SearchBox sb = new SearchBox();
        private string sOwnCode = string.Empty;
        private string sBrCode = string.Empty;
        private string sFisbCode = string.Empty;
        private string sGrid = String.Empty;
        private string basedOn = String.Empty;

        /// <summary>
        /// Clients ticked in the search window in UDS mode, rebuilt on each confirmed search by
        /// frmSearch_SearchDone. It is a separate field from SelectedClients, whose name differs
        /// only in case and which holds the full list.
        /// </summary>
        IList<ClientEntity> selectedClients = null;

        /// <summary>
        /// Full client list used for range filtering and for the search grid. It starts from the
        /// parent screen and is replaced by DeCompressor.FZ when the list is fetched; null or empty
        /// sends ReportPreviewMaker to the server before the report runs.
        /// </summary>
        List<ClientEntity> SelectedClients = null;
        /// <summary>
        /// Display values passed in by the parent screen; they fill the header parameters of the
        /// CashNetPos preview, and the two dates also fill the ENP preview.
        /// </summary>
        private string prnFirm = String.Empty;
        private string prnExchange = String.Empty;
        private string prnBookType = String.Empty;
        private string prnProduct = string.Empty;
        private string prnSettlementFrom = String.Empty;
        private string prnSettlementTo = String.Empty;
        string prnbookTypeCode = string.Empty;
        private DateTime prnFromDate = DateTime.Now;
        private DateTime prnDateTo = DateTime.Now;
        /// <summary>
        /// Query service client. Each server call replaces it with a new one from
        /// ServiceClientFactory, and Dispose detaches its handlers and aborts the instance held at
        /// that time.
        /// </summary>
        FenraTo.QueryDataProxy.QueryDataServiceClient PQueryData = null;
        /// <summary>
        /// Parameter set for the cash segment queries. It stays null until ReportPreview first
        /// runs, and GetClientListFromServerSide uses that to decide where the firm filter comes
        /// from.
        /// </summary>
        Model.CashSegListParam objCashListParam = null;
        /// <summary>
        /// Parent screen. Its lookups, check boxes, timer and print panel are read and driven
        /// throughout, and its OptionType chooses the filter kind and report name in several places
        /// where the OptionType field of this control chooses others.
        /// </summary>
        CashSegCumulative cashSeg = null;
        /// <summary>
        /// Range check boxes, captured from the sender in their Loaded handlers. Until those
        /// handlers run they are null, which is why several handlers test them before use.
        /// </summary>
        CheckEdit rngFromSelected = null;
        CheckEdit rngIndividualClient = null;
        CheckEdit rngUDS = null;
        CheckEdit rngEntireClient = null;
        /// <summary>
        /// Search window created in CallToSomeFunctions. Both info buttons reshape its columns and
        /// show it, and its SearchDone and RadioButtonChecked events fill the range boxes or
        /// refetch clients.
        /// </summary>
        LDSearchWindow frmSearch = null;
        FenraTo.ReportDataProxy.ReportDataServiceClient reportServiceClient = null;
        /// <summary>
        /// Criteria object sent with the service calls. It gathers file name, copies, output type,
        /// page skip, owner codes, EntireAccounts and ClientAngleSelection step by step as a run
        /// proceeds.
        /// </summary>
        CashSegmentClientEntitySC _ReportParameter = null;
        /// <summary>
        /// True when the From info button opened the search window and false for the To button;
        /// frmSearch_SearchDone reads it to decide which range box receives the picked client.
        /// </summary>
        private bool _IsRangeFromSelected;
        /// <summary>
        /// Set in CallToSomeFunctions when the parent supplied no clients. It switches the search
        /// window between filtering SelectedClients locally and asking the server for a filtered
        /// list.
        /// </summary>
        private bool _IsClientListEmpty;
        /// <summary>
        /// Set only by ReportPreviewMaker before it starts a client fetch, so that the fetch's
        /// completion goes on into ReportPreview; fetches started from the search window leave it
        /// false.
        /// </summary>
        private bool _RunReportAfterFetch;
        /// <summary>
        /// Gets Result
        /// </summary>
        public string Result = string.Empty;
        /// <summary>
        /// Gets  DocumentPreview
        /// </summary>
        public DocumentPreview DocumentPreview = null;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="_OptionType"></param>
        public CashSegmentCumulativeFile(string _OptionType, CashSegCumulative objCashSegmentScreen, string tcPrnFirm, string tcPrnExchange, string tcPrnBookType, string tcPrnProduct, string tcPrnSettlementFrom, string tcPrnSettlementTo, DateTime tdPrnFromDate, DateTime tdPrnDateTo, string tcprnBookTypeCode = "")
        {
            // InitializeComponent has to run first so OkBtn and the other named controls exist
            // before they are assigned and wired below.
            InitializeComponent();

            OptionType = _OptionType;
            prnFromDate = tdPrnFromDate;
            prnDateTo = tdPrnDateTo;

            // Hands OK to the base control and routes its action to ReportPreviewMaker; the
            // delegate returns true whatever the outcome of the run, since the run itself
            // continues in asynchronous handlers.
            _MyButtonControl = OkBtn;
            cashSeg = objCashSegmentScreen;
            // The client list and criteria come from the parent through ListHelperS; all later
            // range filtering reads SelectedClients, and the service calls send _ReportParameter.
            this.SelectedClients = ListHelperS.copy(objCashSegmentScreen.listClients);
            _ReportParameter = ListHelperS.copyObject(objCashSegmentScreen.objClientListCriteria);
            OkBtn.myButtonFunc = delegate() { ReportPreviewMaker(); return true; };
            prnFirm = tcPrnFirm;
            prnExchange = tcPrnExchange;
            prnBookType = tcPrnBookType;
            prnSettlementFrom = tcPrnSettlementFrom;
            prnSettlementTo = tcPrnSettlementTo;
            prnProduct = tcPrnProduct;
            prnFromDate = tdPrnFromDate;
            prnDateTo = tdPrnDateTo;
            prnbookTypeCode = tcprnBookTypeCode;

            // Exchange becomes ALL when every item of the lookup is selected: three exchanges with
            // three selected give ALL, while two of three give the lookup's display text.
            // ItemsSource has to be an IList of ExchangeMaster or the cast throws.
            var totCnt = ((IList<ExchangeMaster>)objCashSegmentScreen.lueExchange.ItemsSource).Count;
            if (totCnt == objCashSegmentScreen.lueExchange.SelectedItems.Count)
            {
                _ReportParameter.SelectedExchange = "ALL";
            }
            else
            {
                _ReportParameter.SelectedExchange = objCashSegmentScreen.lueExchange.Text;
            }

            var totBkCnt = ((IList<Model.Booktype>)objCashSegmentScreen.lueBkType.ItemsSource).Count;
            if (totBkCnt == objCashSegmentScreen.lueBkType.SelectedItems.Count)
            {
                _ReportParameter.SelectedBookType = "ALL";
            }
            else
            {
                // Selected book types are joined by GroupCode with a trailing comma that is cut
                // off afterwards, so codes 01 and 03 give 01,03. With none selected out of a
                // non-empty list the stored value is an empty string.
                string sgetBookType = string.Empty;
                string s1 = string.Empty;
                for (int i = 0; i <= objCashSegmentScreen.lueBkType.SelectedItems.Count - 1; i++)
                {
                    var sType = ((Model.Booktype)objCashSegmentScreen.lueBkType.SelectedItems[i]).GroupCode;
                    sgetBookType = sgetBookType + sType + ",";
                }
                if (sgetBookType.Length > 0)
                {
                    s1 = sgetBookType.Substring(0, sgetBookType.Length - 1);

                }

                _ReportParameter.SelectedBookType = s1;
            }

            // The settlement range is stored as trimmed from-to text, so settlements 101 and 105
            // give 101-105.
            _ReportParameter.SelectedSettlement = objCashSegmentScreen.lueFromSettlement.Text.Trim() + "-" + objCashSegmentScreen.lueToSettlement.Text.Trim();
        }

        /// <summary>
        /// IsRangeFromSelected
        /// </summary>
        private bool IsRangeFromSelected
        {
            get { return _IsRangeFromSelected; }
            set { _IsRangeFromSelected = value; }
        }

        /// <summary>
        /// IsClientListEmpty
        /// </summary>
        private bool IsClientListEmpty
        {
            get { return _IsClientListEmpty; }
            set { _IsClientListEmpty = value; }
        }

        /// <summary>
        /// To bind Client to frmSearch
        /// </summary>
        private void BindAllClient()
        {
            // Warns when there is no list but still assigns it to the search window. The timer
            // started by the client fetch is turned off here, after the list has been decoded.
            if (this.SelectedClients == null)
            {
                MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage("There is no Client found", null);
            }

            frmSearch.ItemsSource = this.SelectedClients;
            base.ShowTimer = false;
        }

        /// <summary>
        /// To generate and Bind columns to structure ,order type and sent to output types.
        /// </summary>
        private void CallToSomeFunctions()
        {
            // Runs once from BaseControl_Loaded. For UDS the title and a default file name are set
            // before FillstndComboBox, which may replace that name with UDS-NETCASHIND when the
            // criteria's own OptionType is also UDS.
            if (OptionType == "UDS")
            {
                Title = "UDS-Cash Cumulative Net Positions (Individual Client)";
                txtOutputFileName.Text = "NETCASHIND";
            }

            FillstndComboBox();
            // An absent or empty client list turns off the selected-client option and marks the
            // list empty, which later makes the search window query the server instead of
            // filtering locally. This runs after FillstndComboBox, so it overrides a tick that
            // method set from OOWNCODE.
            if (this.SelectedClients != null)
            {
                if (this.SelectedClients.Count == 0)
                {
                    chkSelectedClient.IsEnabled = false;
                    chkSelectedClient.IsChecked = false;
                    this.IsClientListEmpty = true;


                }
                else
                {
                    this.IsClientListEmpty = false;
                }
            }
            else
            {
                chkSelectedClient.IsEnabled = false;
                chkSelectedClient.IsChecked = false;
                this.IsClientListEmpty = true;
            }
            // fill grids to frmSearch Window
            frmSearch = new LDSearchWindow();
            // The handlers are attached before FnEnblSrchGrd sets the starting enabled state of
            // the range controls; closing the window returns focus to the output combo so keyboard
            // use can continue there.
            frmSearch.RadioButtonChecked += new EventHandler(frmSearch_RadioButtonChecked);
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            frmSearch.Closed += delegate(object src, EventArgs res) { cboSendOutputto.Focus(); };
            FnEnblSrchGrd(false);
        }

        /// <summary>
        /// fill all comboboxes per format & output type
        /// </summary>
        private void FillstndComboBox()
        {
            // The list is rebuilt on each call. Ticking chkSelectedClient here raises its Checked
            // handler, so the range controls can already be locked by the time the text boxes are
            // cleared below.
            oLstOutputType = new List<ReoprtOutputType>();
            oLstOutputType.Add(new ReoprtOutputType() { OutputTypeName = "Screen View" });
            oLstOutputType.Add(new ReoprtOutputType() { OutputTypeName = "Save to File" });
            oLstOutputType.Add(new ReoprtOutputType() { OutputTypeName = "Save to File and Print" });
            oLstOutputType.Add(new ReoprtOutputType() { OutputTypeName = "Print" });
            if (_ReportParameter.OptionType == "UDS")
                txtOutputFileName.Text = "UDS-NETCASHIND";
            cboSendOutputto.ItemsSource = oLstOutputType;
            if (!string.IsNullOrEmpty(_ReportParameter.OOWNCODE))
            {
                chkSelectedClient.IsChecked = true;
            }
            else
            {
                chkSelectedClient.IsEnabled = false;
            }

            txtFromClntCd.Text = string.Empty;
            txtFromAlpha.Text = string.Empty;
            txtToClntCd.Text = string.Empty;
            txtToAlpha.Text = string.Empty;
        }

        /// <summary>
        /// To Get Output into ReportFileName
        /// </summary>
        private void Fnset_ReportParameter()
        {
            // Copies the output panel into _ReportParameter before any validation takes place.
            // NoOfCopies goes through Convert.ToInt16, so a value outside the short range throws
            // OverflowException. Page skip is stored as 1 or 0.
            _ReportParameter.FileName = txtOutputFileName.Text;
            _ReportParameter.NoOfCopies = Convert.ToInt16(txtNoOfCopies.EditValue);
            _ReportParameter.ReportType = cboSendOutputto.Text;
            if (chkPageSkipPerClient.IsChecked == true)
                _ReportParameter.PageSkipPerClient = 1;
            else
                _ReportParameter.PageSkipPerClient = 0;

            // To get if Range Selection is Client Code
            if (rngEntireClient.IsChecked == true && chkSelectedClient.IsChecked == true)
            {
                // With both Entire Accounts and the selected-client box ticked, the owner code is
                // taken from the ClientEntity selected in the parent's client lookup rather than
                // from any range.
                if (cashSeg != null)
                {
                    ClientEntity objClient = ListHelperS.copyObject(cashSeg.lueClientId.SelectedItem as ClientEntity);
                    _ReportParameter.OOWNCODE = Convert.ToString(objClient.OOWNCODE);
                }
            }
            //To get if Range Selection is EntireClient
            if (rngEntireClient.IsChecked == true && chkSelectedClient.IsChecked == false)
            {
                // EntireAccounts is 1 only for Entire Accounts without the selected-client box;
                // every other combination sends 0, and ReportPreview can set it to 0 again when it
                // builds codes.
                _ReportParameter.EntireAccounts = 1;
            }
            else
            {
                _ReportParameter.EntireAccounts = 0;
            }
        }

        /// <summary>
        /// ReportPreviewMaker
        /// </summary>
        private void ReportPreviewMaker()
        {
            // Parameters are filled first so they are in place whichever path follows. Without a
            // local client list the run is deferred: the flag makes the fetch's completion handler
            // call ReportPreview once SelectedClients is filled, and nothing further runs if that
            // fetch fails.
            Fnset_ReportParameter();
            if (this.SelectedClients == null || this.SelectedClients.Count == 0)
            {
                _RunReportAfterFetch = true;
                GetClientListFromServerSide(string.Empty);
            }
            else
            {
                ReportPreview();
            }
        }

        /// <summary>
        /// ReportPreview
        /// </summary>
        public void ReportPreview()
        {
            // A fresh parameter object is made on every run, so filters from an earlier run do not
            // carry over. ChkUserInputs returns an empty string when the inputs pass, and that
            // selects the code-building branch.
            objCashListParam = new CashSegListParam();
            string sGeneratedString = string.Empty;
            string strMsg = ChkUserInputs();
            if (strMsg == string.Empty)
            {
                // CLIENT
                if (rngEntireClient.IsChecked == false && chkSelectedClient.IsChecked == false)
                {
                    // A manual range with no selected client: the range is turned into a code
                    // string that serves both as OOWNCODE and as the value tested below for the
                    // no-match text.
                    _ReportParameter.EntireAccounts = 0;
                    _ReportParameter.OOWNCODE = sGeneratedString = GenerateClientString();
                }
                if (chkSelectedClient.IsChecked == true)
                {
                    // With the selected-client box ticked but no owner code yet, the branch code
                    // is appended after a comma; for example an empty owner code and branch B7
                    // give ,B7.
                    if (string.IsNullOrWhiteSpace(_ReportParameter.OOWNCODE))
                    {
                        _ReportParameter.EntireAccounts = 0;
                        _ReportParameter.OOWNCODE = _ReportParameter.OOWNCODE + "," + _ReportParameter.BrCode;
                    }
                }
            }
            else
            {
                // A blank file name ends the run first with its own message, whatever other
                // message ChkUserInputs returned.
                if (string.IsNullOrWhiteSpace(txtOutputFileName.Text))
                {
                    MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage("Please enter a File Name!", strMsg, rngEntireClient);
                    return;
                }
                // With Entire Accounts unchecked, a range error is shown and ends the run here.
                if (rngEntireClient.IsChecked == false)
                {
                    MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage(strMsg, "Warning!", rngEntireClient);
                    return;
                }
            }
            // GenerateClientString returns this text when no client in SelectedClients matched the
            // range; the run then stops with a warning and sGeneratedString is cleared.
            bool ch = Convert.ToBoolean(sGeneratedString.Contains("Please Select Client/Scrip"));
            if (ch)
            {
                MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage("Please select a client/scrip!", "Warning!", cboSendOutputto);
                sGeneratedString = string.Empty;
            }
            else
            {
                // Any output other than GRID SCREEN VIEW goes through the query service and ends
                // in a file handled by SaveDocToFolder; the test uses the upper-cased combo text.
                if (cboSendOutputto.Text.ToUpperInvariant() != "GRID SCREEN VIEW")
                {

                    if (txtOutputFileName.Text.Trim() != "")
                    {
                        // Chooses which codes are sent: the selected-client owner code, the
                        // generated range string when Entire Accounts is off, or an empty string
                        // for all accounts. An empty range string here means the range gave no
                        // codes, and the run stops with a warning.
                        if (chkSelectedClient.IsChecked == true)
                            GetDataReportfromServerSide(_ReportParameter.OOWNCODE);
                        else if (rngEntireClient.IsChecked == false)
                        {
                            if (sGeneratedString != string.Empty)
                                GetDataReportfromServerSide(sGeneratedString);
                            else
                            {
                                MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage("Client end point for the range is not provided!", "Warning!", rngEntireClient);
                            }

                        }
                        else
                            GetDataReportfromServerSide("");
                    }
                    else
                    {

                        MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage("Please provide a file name!", "Warning!", null);
                    }
                }
                else
                {
                    // The preview path. FCN, FOCN and NSENETPOS send codes as a scrip filter and
                    // the other options as a client filter; with Entire Accounts ticked the
                    // parent's own filters are reused when EntireAccounts is 0, and both filters
                    // are cleared for an all-accounts run.
                    cashSeg.ShowTimer = true;
                    if (rngEntireClient.IsChecked == false)
                    {
                        if (cashSeg.OptionType == "FCN" || cashSeg.OptionType == "FOCN" || cashSeg.OptionType == "NSENETPOS")
                            objCashListParam.tcScripFilter = _ReportParameter.OOWNCODE;
                        else
                            objCashListParam.tcClientfilter = _ReportParameter.OOWNCODE;
                    }
                    else
                    {
                        if (_ReportParameter.EntireAccounts == 0)
                        {
                            if (cashSeg.OptionType == "FCN" || cashSeg.OptionType == "FOCN" || cashSeg.OptionType == "NSENETPOS")
                                objCashListParam.tcScripFilter = cashSeg.tcScripFilter;
                            else
                                objCashListParam.tcClientfilter = cashSeg._ClientFilter;
                        }
                        else
                        {
                            objCashListParam.tcScripFilter = string.Empty;
                            objCashListParam.tcClientfilter = string.Empty;
                        }

                    }
                    // OnfillObjCashListParam runs after the filters are chosen and does not touch
                    // them. CN, ENP and UDS use the single GetCashSegmentReport call; the other
                    // options pass the fields one by one and name Save to File as the last
                    // argument.
                    this.OnfillObjCashListParam();
                    cashSeg.dxNetPrint.Hide();
                    cashSeg.ShowTimer = true;
                    reportServiceClient = ServiceClientFactory.ReportServiceClient();
                    if (cashSeg.OptionType == "CN" || cashSeg.OptionType == "ENP" || cashSeg.OptionType == "UDS")
                    {
                        reportServiceClient.GetCashSegmentReportAsync(_ReportParameter, objCashListParam, objCashListParam.tcFirmFilter);
                        reportServiceClient.GetCashSegmentReportCompleted += new EventHandler<GetCashSegmentReportCompletedEventArgs>(_ReportDataProxy_GetCashSegmentReportCompleted);
                    }
                    else
                    {
                        reportServiceClient.getCashSegmentDetailsAsync(objCashListParam.tnEntireExchange, objCashListParam.tcEXchangeCode, objCashListParam.tnEntirebooktype, objCashListParam.tcBooktypeCode,
                            objCashListParam.tnStartsettlement, objCashListParam.tnEndsettlement, objCashListParam.tdStartdate, objCashListParam.tdEnddate, objCashListParam.tnIgnorefirmnumber,
                            objCashListParam.tnAngleselection, objCashListParam.tnDatasessionid, objCashListParam.tcBackend, objCashListParam.tcMainstring, objCashListParam.tcSubstring,
                            objCashListParam.tnIgnoreexchange, objCashListParam.tchavingfilter, objCashListParam.tcCashTransactiontype, objCashListParam.tlIgnorebroughtforward, objCashListParam.tcClientfilter,
                            objCashListParam.tnIgnoreExtra, objCashListParam.tnMarkethistory, objCashListParam.tdMarketDate, objCashListParam.tcFirmFilter, objCashListParam.tcProductfilter, objCashListParam.tcScripFilter,
                            objCashListParam.OptType, _ReportParameter.EntireAccounts, string.Empty, cashSeg.chkPageSkipPerClient.IsChecked == true, cashSeg.chkMarketRateDate.IsChecked == true ? 1 : 0, "Save to File");

                        reportServiceClient.getCashSegmentDetailsCompleted += new EventHandler<getCashSegmentDetailsCompletedEventArgs>(_ReportDataProxy_getCashSegmentDetailsCompleted);
                    }
                }
            }
        }

        /// <summary>
        /// PrintReport
        /// </summary>
        public void PrintReport(ReportPreviewModel model)
        {
            // Builds the document from the model before adding the preview tab; the tab caption
            // formats cashSeg through its ToString result.
            DocumentPreview DocumentPreviewer = new DocumentPreview();
            DocumentPreviewer.Model = model;
            model.CreateDocument();
            base.AddTabItem(DocumentPreviewer, string.Format("Print Preview-{0}", cashSeg));

        }

        /// <summary>
        /// Merges the comma list curnt into GlobalStr, skipping blank entries and entries already
        /// present. The presence test is an exact match against the entries of GlobalStr only. For
        /// example, GlobalStr "" with curnt "B2,C3," builds ",B2,C3", and the leading comma is then
        /// stripped to give "B2,C3". GlobalStr "A10" with curnt "A1,B2" gives "A10,A1,B2".
        /// </summary>
        private string NoRepetition(string GlobalStr, string curnt)
        {
            string sStr = string.Empty;
            sStr = GlobalStr;
            string[] array = curnt.Split(',');
            foreach (string s in array)
            {
                if (s.Trim() != string.Empty)
                {
                    // Only entries already in GlobalStr are checked, not ones added earlier in
                    // this loop, so a code repeated inside curnt is appended twice: GlobalStr
                    // empty with curnt B2,B2 gives B2,B2.
                    if (!(GlobalStr.Split(',').Any(g => g.Trim() == s.Trim())))
                        sStr += string.Format(",{0}", s);
                }
            }
            // A leading comma appears when GlobalStr was empty, because every append is written as
            // a comma followed by the code.
            if (sStr.Length > 0)
                if (sStr.Substring(0, 1).Contains(","))
                    sStr = sStr.Substring(1, sStr.Length - 1);
            return sStr;
        }

        /// <summary>
        /// Function to retrieve the client list from the database.
        /// </summary>
        private void GetClientListFromServerSide(string tcClientfilter)
        {
            // Shows the grid's loading panel, which the completion handler hides again.
            // ClientAngleSelection comes from OptionType: FNSENETPOS and FODPNETPOS give 18, FOCN
            // and FCN 19, UDS 4, BSENETPOS and ENP 22, NSENETPOS 23 and CN 20; any other option
            // keeps the value already in _ReportParameter.
            frmSearch.GridControl.ShowLoadingPanel = true;
            PQueryData = ServiceClientFactory.QueryDataServiceClient();
            if (OptionType == "FNSENETPOS" || OptionType == "FODPNETPOS")
                _ReportParameter.ClientAngleSelection = 18;
            else if (OptionType == "FOCN" || OptionType == "FCN")
                _ReportParameter.ClientAngleSelection = 19;
            else
            {
                switch (OptionType)
                {
                    case "UDS":
                        _ReportParameter.ClientAngleSelection = 4;
                        break;
                    case "BSENETPOS":
                    case "ENP":
                        _ReportParameter.ClientAngleSelection = 22;
                        break;
                    case "NSENETPOS":
                        _ReportParameter.ClientAngleSelection = 23;
                        break;
                    case "CN":
                        _ReportParameter.ClientAngleSelection = 20;
                        break;
                }

            }

            // Before the first ReportPreview the firm filter is read from the parent's firm
            // lookup; after that, the value stored in objCashListParam by the last run is sent
            // instead.
            string firmFilter = string.Empty;
            if (objCashListParam == null)
            {
                firmFilter = Convert.ToString(cashSeg.lueFirm.EditValue);
            }
            else
            {
                firmFilter = objCashListParam.tcFirmFilter;

            }
            base.ShowTimer = true;
            // The filter text is sent as given: empty from ReportPreviewMaker, or one of the
            // strings built in frmSearch_RadioButtonChecked. The handler is attached again on
            // every fetch and removes itself when it runs.
            PQueryData.getCashSegClientListAsync(_ReportParameter.ClientAngleSelection, "ProcessBackOffice", tcClientfilter, firmFilter, OptionType);
            PQueryData.getCashSegClientListCompleted += new EventHandler<getCashSegClientListCompletedEventArgs>(_QueryDataProxy_getCashSegClientListCompleted);
        }

        /// <summary>
        /// Function used to get Client Code
        /// FromOwncode To OwnCode
        /// </summary>
        private string GenerateClientString()
        {
            // State from the previous call is reset first. The result is a comma list of codes, an
            // empty string when Entire Accounts is ticked, or the fixed text Please Select
            // Client/Scrip when the range matched nothing, which ReportPreview and
            // GetDataReportfromServerSide test for.
            TempList = new List<ClientEntity>();
            ClientOWnCode = string.Empty;
            sFromClientCode = string.Empty;
            sSelectedCodes = string.Empty;
            sToClientCode = string.Empty;

            if (rngEntireClient.IsChecked == false)
            {
                if (rngFromSelected.IsChecked == true)
                {
                    //For Printing Clients from List:From Client-To Client
                    if (rngIndividualClient.IsChecked == true)
                    {
                        // Individual range: clients whose FIBSACCT lies between the two codes,
                        // both ends included, by culture-aware string comparison. From A100 and To
                        // A200 keep A150, and also keep A1000 because as text it sorts before
                        // A200. With neither mode ticked TempList stays empty.
                        sFromClientCode = txtFromClntCd.Text;
                        sToClientCode = txtToClntCd.Text;

                        TempList = this.SelectedClients.Where(locClient => locClient.FIBSACCT.CompareTo(sFromClientCode) >= 0
                        && locClient.FIBSACCT.CompareTo(sToClientCode) <= 0).ToList();
                    }

                    //For Printing Clients from the selected UDS codes
                    if (rngUDS.IsChecked == true)
                    {
                        // UDS mode reads the comma list in the From box; for each code the first
                        // client whose trimmed OOWNCODE equals it is added, codes with no client
                        // are skipped, and a code listed twice is added twice.
                        sSelectedCodes = txtFromClntCd.Text;
                        string[] arrCodes = sSelectedCodes.Split(',');
                        for (int i = 0; i < arrCodes.Count(); i++)
                        {
                            FilterClient = this.SelectedClients.Where(locClient => locClient.OOWNCODE.Trim().Equals(arrCodes[i].Trim())).ToList();
                            if (FilterClient.Count > 0)
                            {
                                TempList.Add(FilterClient[0]);
                            }
                        }
                    }
                }
                else
                {
                    //For Printing Clients from Alphabetical selection
                    sFromClientCode = txtFromAlpha.Text;
                    sToClientCode = txtToAlpha.Text;
                    // Alphabetical mode: a From value holding a comma is a prefix, commas removed,
                    // matched against OOWNCODE, and the To value is ignored. Otherwise OOWNCODE
                    // must lie between From and To inclusive, so From A and To C keep B12 but drop
                    // C5, which sorts after C.
                    if (sFromClientCode.Contains(","))
                    {
                        sFromClientCode = sFromClientCode.Replace(",", "");
                        TempList = this.SelectedClients.Where(locClient => locClient.OOWNCODE.StartsWith(sFromClientCode)).ToList();

                    }

                    else
                    {
                        TempList = this.SelectedClients.Where(locClient => locClient.OOWNCODE.CompareTo(sFromClientCode) >= 0
                        && locClient.OOWNCODE.CompareTo(sToClientCode) <= 0).ToList();
                    }
                }

                if (TempList.Count > 0)
                {
                    // These options send owner and branch codes in pairs; the other options send
                    // owner codes alone.
                    if (OptionType == "CN" || OptionType == "FNSENETPOS" || OptionType == "FODPNETPOS" || OptionType == "ENP" || OptionType == "BSENETPOS")
                        ClientOWnCode = GenerateOwnBrCode(TempList);
                    else
                        ClientOWnCode = GenerateOwnCode(TempList);
                }
                else
                {
                    ClientOWnCode = "Please Select Client/Scrip";
                }
            }
            else
            {
                ClientOWnCode = "";
            }
            return ClientOWnCode;

        }

        /// <summary>
        /// To Generate OwnCode as ownCode,ownCode 
        /// </summary>
        private string GenerateOwnCode(List<ClientEntity> list)
        {
            // Each code is written with a trailing comma that is cut at the end, so K1 and K2 give
            // K1,K2; an empty list gives an empty string.
            string CheckedOwnCodes = string.Empty;
            if (list.Count > 0)
            {
                foreach (ClientEntity cl in list)
                {
                    CheckedOwnCodes += string.Format("{0},", cl.OOWNCODE);
                }
                if (CheckedOwnCodes.Length > 0)
                    CheckedOwnCodes = CheckedOwnCodes.Substring(0, CheckedOwnCodes.Length - 1);

            }
            return CheckedOwnCodes;
        }

        /// <summary>
        /// To Generate OwnCode as ownCode,brCode 
        /// </summary>
        private string GenerateOwnBrCode(List<ClientEntity> list)
        {
            // Each client adds its owner code and then its branch code, so clients (K1, B1) and
            // (K2, B2) give K1,B1,K2,B2, and the receiving side has to read the list in pairs.
            string CheckedOwnCodes = string.Empty;
            if (list.Count > 0)
            {
                foreach (ClientEntity cl in list)
                {
                    CheckedOwnCodes += string.Format("{0},{1},", cl.OOWNCODE, cl.BRCODE);
                }
                if (CheckedOwnCodes.Length > 0)
                    CheckedOwnCodes = CheckedOwnCodes.Substring(0, CheckedOwnCodes.Length - 1);

            }
            return CheckedOwnCodes;
        }

        /// <summary>
        /// Function used to check validations.
        /// </summary>
        private string ChkUserInputs()
        {
            // Returns the first problem found, or an empty string. The file-name message survives
            // only when no range message replaces it, because each range failure returns at once.
            // With Entire Accounts ticked only the file name is checked.
            var errstr = string.Empty;
            if (txtOutputFileName.Text.Trim() == string.Empty)
                errstr = "Please provide a file name!";
            var emp = "";
            if (!rngEntireClient.IsChecked.Value)
            {
                // From-selected unticked means the alphabetical boxes are in use: both need text,
                // and separate messages say which one is blank.
                if (rngFromSelected.IsChecked == false)
                {
                    if (txtFromAlpha.Text != null && txtToAlpha.Text != null)
                    {
                        if (txtFromAlpha.Text.Trim() == string.Empty && txtToAlpha.Text.Trim() == string.Empty)
                        {
                            errstr = string.Format("Please provide valid From {0} code And value should be less than {1}'s code to process", emp, emp);
                            return errstr;
                        }
                        else if (txtFromAlpha.Text.Trim() == string.Empty)
                        {
                            errstr = string.Format("Please provide a valid From {0} code to process", emp);
                            return errstr;
                        }
                        else if (txtToAlpha.Text.Trim() == string.Empty)
                        {
                            errstr = string.Format("Please provide a valid To {0} code to process", emp);
                            return errstr;
                        }
                    }
                    else
                    {
                        errstr = string.Format("Please provide valid From {0} code And value should be less than {1}'s code to process", emp, emp);
                        return errstr;
                    }
                }
                else if (rngIndividualClient.IsChecked == true)
                {
                    // Individual range needs both the From and the To client code.
                    if (txtFromClntCd.Text != null)
                    {
                        if (txtFromClntCd.Text.Trim() == string.Empty && txtToClntCd.Text.Trim() == string.Empty)
                        {
                            errstr = "Please enter a valid For UDS-To UDS";
                            return errstr;
                        }
                        else if (txtFromClntCd.Text.Trim() == string.Empty)
                        {
                            errstr = "Please enter a valid value for UDS!";
                            return errstr;
                        }
                        else if (txtToClntCd.Text.Trim() == string.Empty)
                        {
                            errstr = "Please provide a valid For UDS-To UDS";
                            return errstr;
                        }
                    }
                    else
                    {
                        errstr = "Please enter a valid For UDS-To UDS";
                        return errstr;
                    }
                }
                else if (rngUDS.IsChecked == true)
                {
                    // UDS mode needs only the From box, which holds the comma list of codes.
                    if (txtFromClntCd.Text != null)
                    {
                        if (txtFromClntCd.Text.Trim() == string.Empty)
                        {
                            errstr = "Please enter a valid value for UDS!";
                            return errstr;
                        }
                    }
                    else
                    {
                        errstr = "Please enter a valid value for UDS!";
                        return errstr;
                    }
                }
            }
            return errstr;
        }

        /// <summary>
        /// Disables the range selection controls once the UDS selector is available.
        /// </summary>
        private void OncheckedTracker()
        {
            // Each Loaded handler of the range boxes calls this. It acts once rngUDS has been
            // captured and then also reads rngFromSelected and rngIndividualClient, locking the
            // range boxes and text boxes until a check box handler or FnEnblSrchGrd opens them.
            if (rngUDS != null)
            {
                rngFromSelected.IsEnabled = false;
                rngIndividualClient.IsEnabled = false;
                rngUDS.IsEnabled = false;
                txtFromClntCd.IsEnabled = false;
                txtToClntCd.IsEnabled = false;
                txtFromAlpha.IsEnabled = false;
                txtToAlpha.IsEnabled = false;
            }
        }

        /// <summary>
        /// Enables or disables the search selection controls.
        /// </summary>
        private void FnEnblSrchGrd(bool bEnable)
        {
            // Passing true locks the range controls and false opens them:
            // chkEntireAccounts_Checked passes true and its Unchecked handler false. Nothing
            // happens until rngFromSelected has been captured. The alphabetical boxes are opened
            // only when From-selected is unticked and the argument is false.
            if (rngFromSelected != null)
            {
                if (chkSelectedClient.IsChecked == false)
                {
                    rngFromSelected.IsEnabled = !bEnable;
                    if (!bEnable)
                    {
                        if (!rngFromSelected.IsChecked.Value)
                        {
                            txtFromAlpha.IsEnabled = !bEnable;
                            txtToAlpha.IsEnabled = !bEnable;
                        }
                        else
                        {
                            txtFromAlpha.IsEnabled = bEnable;
                            txtToAlpha.IsEnabled = bEnable;
                        }
                    }
                    rngIndividualClient.IsEnabled = !bEnable;
                    rngUDS.IsEnabled = !bEnable;
                    txtFromClntCd.IsEnabled = !bEnable;
                    txtToClntCd.IsEnabled = !bEnable;
                }
                else if (chkSelectedClient.IsChecked == true)
                {
                    // A ticked selected-client box forces both From-selected and Entire Accounts
                    // on, so the alphabetical boxes end up disabled; setting Entire Accounts here
                    // can raise its Checked handler, which calls this method with true before this
                    // call continues.
                    rngFromSelected.IsChecked = true;
                    rngEntireClient.IsChecked = true;
                    if (!bEnable)
                    {
                        if (!rngFromSelected.IsChecked.Value)
                        {
                            txtFromAlpha.IsEnabled = !bEnable;
                            txtToAlpha.IsEnabled = !bEnable;
                        }
                        else
                        {
                            txtFromAlpha.IsEnabled = bEnable;
                            txtToAlpha.IsEnabled = bEnable;
                        }
                    }
                    rngIndividualClient.IsEnabled = !bEnable;
                    rngUDS.IsEnabled = !bEnable;
                    txtFromClntCd.IsEnabled = !bEnable;
                    txtToClntCd.IsEnabled = !bEnable;
                }
                else
                {
                    // Reached when the selected-client box is in neither state, that is IsChecked
                    // is null; all six controls then follow the argument directly.
                    rngIndividualClient.IsEnabled = bEnable;
                    rngUDS.IsEnabled = bEnable;
                    txtFromClntCd.IsEnabled = bEnable;
                    txtToClntCd.IsEnabled = bEnable;
                    txtFromAlpha.IsEnabled = bEnable;
                    txtToAlpha.IsEnabled = bEnable;
                }
            }
        }

        /// <summary>
        /// to fill  _ReportParameter input 
        /// </summary>
        private void OnfillObjCashListParam()
        {
            // Fills every query field from the parent screen except the client and scrip filters,
            // which callers set before calling. A non-zero tnEntireExchange sends an empty
            // exchange code, and a zero tnEntirebooktype sends the selected book types.
            objCashListParam.tnEntireExchange = cashSeg.tnEntireExchange;
            objCashListParam.tcEXchangeCode = objCashListParam.tnEntireExchange != 0 ?
               "" : cashSeg.lueExchange.Text;
            objCashListParam.tnEntirebooktype = cashSeg.tnBookType;
            objCashListParam.tcBooktypeCode = objCashListParam.tnEntirebooktype == 0 ?
                cashSeg.lcBooktypeSel : "";
            // The settlement lookups must hold whole numbers and the date lookups parseable dates,
            // or int.Parse and DateTime.Parse throw here.
            objCashListParam.tnStartsettlement = int.Parse(cashSeg.lueFromSettlement.Text);
            objCashListParam.tnEndsettlement = int.Parse(cashSeg.lueToSettlement.Text);
            objCashListParam.tdStartdate = DateTime.Parse(cashSeg.lueFromDate.DisplayText);
            objCashListParam.tdEnddate = DateTime.Parse(cashSeg.lueToDate.DisplayText);
            objCashListParam.tnIgnorefirmnumber = cashSeg.tnIgnoreFirmnumber;
            objCashListParam.tnDatasessionid = 0;
            objCashListParam.tcBackend = "ProcessBackOffice";
            objCashListParam.tcMainstring = string.Empty;
            objCashListParam.tcSubstring = string.Empty;
            objCashListParam.tnIgnoreexchange = 0;
            objCashListParam.tchavingfilter = string.Empty;
            objCashListParam.tcCashTransactiontype = string.Empty;
            objCashListParam.tcFoTransactiontype = string.Empty;
            objCashListParam.tlIgnorebroughtforward = false;
            objCashListParam.tcFirmFilter = Convert.ToString(cashSeg.lueFirm.EditValue);
            objCashListParam.tcProductfilter = cashSeg.lcProductSel;
            objCashListParam.tnIgnoreExtra = 0;
            objCashListParam.tnMarkethistory = 0;
            // With the market-rate-date box ticked, default(DateTime) is sent and the market date
            // lookup is not read.
            objCashListParam.tdMarketDate = cashSeg.chkMarketRateDate.IsChecked == true ?
             default(DateTime) : DateTime.Parse(cashSeg.lueMarketDate.DisplayText);
            objCashListParam.OptType = cashSeg.OptionType;
            // The angle selection comes from the parent's criteria, not from the
            // ClientAngleSelection chosen for client fetches.
            objCashListParam.tnAngleselection = cashSeg.objClientListCriteria.AngleSelection;

            objCashListParam.tcCompanyName = MySettings.CurrCompany;
        }

        /// <summary>
        /// GetDataReportfromServerSide
        /// </summary>
        private void GetDataReportfromServerSide(string OWnCode)
        {
            // Filter rules follow the preview path in ReportPreview, except that with Entire
            // Accounts ticked the parent's filters are reused whatever EntireAccounts holds. The
            // no-match text is then blanked so it never reaches the service as a filter.
            cashSeg.ShowTimer = true;
            bool isScripFilter = false;

            if (rngEntireClient.IsChecked == false)
            {
                if (cashSeg.OptionType == "FCN" || cashSeg.OptionType == "FOCN" || cashSeg.OptionType == "NSENETPOS")
                    objCashListParam.tcScripFilter = _ReportParameter.OOWNCODE;
                else
                {
                    objCashListParam.tcClientfilter = _ReportParameter.OOWNCODE;

                }
            }
            else
            {
                if (cashSeg.OptionType == "FCN" || cashSeg.OptionType == "FOCN" || cashSeg.OptionType == "NSENETPOS")
                    objCashListParam.tcScripFilter = cashSeg.tcScripFilter;
                else
                {
                    objCashListParam.tcClientfilter = cashSeg._ClientFilter;

                }

            }
            if (objCashListParam.tcClientfilter == "Please Select Client/Scrip")
            {
                objCashListParam.tcClientfilter = string.Empty;
            }
            if (objCashListParam.tcScripFilter == "Please Select Client/Scrip")
            {
                objCashListParam.tcScripFilter = string.Empty;
            }
            this.OnfillObjCashListParam();
            cashSeg.dxNetPrint.Hide();
            cashSeg.ShowTimer = true;
            // CN, ENP and UDS get the file from one call that takes OWnCode; the other options
            // first call getCashSegmentDetails, whose handler requests the file in a second call.
            PQueryData = ServiceClientFactory.QueryDataServiceClient();
            if (OptionType == "CN" || OptionType == "ENP" || OptionType == "UDS")
            {
                PQueryData.getGlobalNetPostionDosReportAsync(OWnCode, _ReportParameter, objCashListParam);
                PQueryData.getGlobalNetPostionDosReportCompleted += new EventHandler<getGlobalNetPostionDosReportCompletedEventArgs>(_QueryDataProxy_getGlobalNetPostionDosReportCompleted);
            }
            else
            {
                if (OptionType == "ENP")
                    objCashListParam.tnAngleselection = 1;
                PQueryData.getCashSegmentDetailsAsync(objCashListParam.tnEntireExchange, objCashListParam.tcEXchangeCode, objCashListParam.tnEntirebooktype, objCashListParam.tcBooktypeCode,
                    objCashListParam.tnStartsettlement, objCashListParam.tnEndsettlement, objCashListParam.tdStartdate, objCashListParam.tdEnddate, objCashListParam.tnIgnorefirmnumber,
                    objCashListParam.tnAngleselection, objCashListParam.tnDatasessionid, objCashListParam.tcBackend, objCashListParam.tcMainstring, objCashListParam.tcSubstring,
                    objCashListParam.tnIgnoreexchange, objCashListParam.tchavingfilter, objCashListParam.tcCashTransactiontype, objCashListParam.tlIgnorebroughtforward, objCashListParam.tcClientfilter,
                    objCashListParam.tnIgnoreExtra, objCashListParam.tnMarkethistory, objCashListParam.tdMarketDate, objCashListParam.tcFirmFilter, objCashListParam.tcProductfilter, objCashListParam.tcScripFilter,
                    objCashListParam.OptType, _ReportParameter.EntireAccounts, "Save to File", objCashListParam.tcPANNumber, objCashListParam.tcBranchCode, objCashListParam.OptType, cashSeg.chkPageSkipPerClient.IsChecked == true, cashSeg.chkMarketRateDate.IsChecked == true ? 1 : 0, isScripFilter);
                PQueryData.getCashSegmentDetailsCompleted += new EventHandler<getCashSegmentDetailsCompletedEventArgs>(_QueryDataProxy_getCashSegmentDetailsCompleted);
            }
        }

        /// <summary>
        /// SaveDocToFolder
        /// </summary>
        private void SaveDocToFolder(string strFile, byte[] abResult, string ReportName)
        {
            // Turns off the parent's timer and treats a file name of NODATA, ignoring case and
            // surrounding spaces, as an empty result. For the save options and screen view the
            // action runs in a Closed handler added to MyMessageHelper before the confirmation is
            // shown, and only when CloseFlag is true.
            cashSeg.ShowTimer = false;
            if (strFile.Trim().ToUpperInvariant() == "NODATA")
                MyMessageHelper.ShowMessage("Information", "No transaction available", null);
            else
            {
                string outputType = cboSendOutputto.Text.ToUpperInvariant();
                if (outputType == "SAVE TO FILE" || outputType == "SAVE TO FILE AND PRINT")
                {
                    MyMessageHelper.Closed += new EventHandler(delegate(object src, EventArgs res)
                    {
                        if (MyMessageHelper.CloseFlag == true)
                        {
                            // The bytes are written as they are to the chosen path, with a .doc
                            // name built from the file name box; cancelling the dialog skips the
                            // save but not the print of the combined option.
                            SaveFileDialog dlgSave = new SaveFileDialog();
                            dlgSave.DefaultExt = ".DOC";
                            dlgSave.Filter = "Word Documents (.doc)|*.doc";
                            dlgSave.FileName = txtOutputFileName.Text + ".doc";
                            dlgSave.FilterIndex = 1;
                            if (dlgSave.ShowDialog() == true)
                            {
                                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(dlgSave.OpenFile());
                                writer.Write(abResult);
                                writer.Close();
                                MyMessageHelper.ShowMessage("File Save", "File Saved!", null);
                            }
                            if (outputType == "SAVE TO FILE AND PRINT")
                                PrintFactory.PrintData(strFile, abResult, 1, "", "");
                        }
                    });

                    MyMessageBox _MyMessageBox = MyMessageHelper.ShowConfirmation(string.Format(
                                    "You have opted to save and print {0} report. Do you want to continue?", ReportName));


                }
                else if (cboSendOutputto.Text.ToUpperInvariant() == "PRINT")
                    PrintFactory.PrintData(strFile, abResult, 1, "", "");
                else if (cboSendOutputto.Text.ToUpperInvariant() == "SCREEN VIEW")
                {
                    MyMessageHelper.Closed += new EventHandler(delegate(object src, EventArgs res)
                    {
                        if (MyMessageHelper.CloseFlag == true)
                        {
                            // Screen view hands the same bytes to PrintFactory with 4 as the third
                            // argument instead of the 1 used for printing.
                            PrintFactory.PrintData(strFile, abResult, 4, "", "");
                        }
                    });
                    MyMessageBox _MyMessageBox = MyMessageHelper.ShowConfirmation(string.Format(
                                    "You have opted to view {0} report. Do you want to continue?", ReportName));

                }
            }
        }

        /// <summary>
        /// To Create GridColumn
        /// </summary>
        public void GridColumnGenerator()
        {
            // Resets every caption string, then fills client or UDS captions depending on the
            // ticked range box; with Entire Accounts ticked or neither box ticked only the
            // based-on and exchange captions are set. SearchBox.Generate applies them to the
            // search grid.
            frmSearch.Columns.Clear();
            sb = new SearchBox();
            sGrid = string.Empty;
            sSearchStr = string.Empty;
            basedOn = string.Empty;
            sFisbCode = string.Empty;
            sOwnCode = string.Empty;
            sBrCode = string.Empty;
            if (rngIndividualClient.IsChecked == true && rngEntireClient.IsChecked == false)
            {
                frmSearch.Title = "Pls Select Client Name";
                sGrid = "OWNCODE=Client Code,OWNNAM=Client Name";
                sSearchStr = "OWNCODE=Client Code,OWNNAM=Client Name,BRCODE=BranchCode,LONGNAME=BranchName";
                sOwnCode = "OWNCODE=OWN CLIENT CODE,OWNNAM=OWN CLIENT NAME";
                sBrCode = "BRCODE=BranchCode,LONGNAME=BranchName";

            }
            else if (rngUDS.IsChecked == true && rngEntireClient.IsChecked == false)
            {
                frmSearch.Title = "Pls Select UDS Name";
                sGrid = "OWNCODE=UDS Code,OWNNAM=UDS Name";
                sSearchStr = "OWNCODE=UDS Code,OWNNAM=UDS Name,BRCODE=UDS BranchCode,LONGNAME=UDS BranchName";
                sOwnCode = "OWNCODE=OWN UDS CODE,OWNNAM=OWN UDS NAME";
                sBrCode = "BRCODE=UDS BranchCode,LONGNAME=UDS BranchName";

            }
            basedOn = "Client Code";
            sFisbCode = "FISBACCT=EXCHANGE CLIENT CODE,FISBNAM=EXCHANGE CLIENT NAME";


            sb.Generate(sSearchStr, sGrid, basedOn, sOwnCode, sBrCode, sFisbCode, frmSearch.GridControl, "");
        }


        /// <summary>
        /// Same shape as GridColumnGenerator with scrip captions, used for FCN, FOCN and NSENETPOS;
        /// it also binds SelectedClients sorted by FIBSACCT when a local list exists.
        /// </summary>
        public void GridColumnGeneratorForScrip()
        {
            frmSearch.Columns.Clear();
            sb = new SearchBox();
            sGrid = string.Empty;
            sSearchStr = string.Empty;
            basedOn = string.Empty;
            sFisbCode = string.Empty;
            sOwnCode = string.Empty;
            sBrCode = string.Empty;
            if (rngIndividualClient.IsChecked == true && rngEntireClient.IsChecked == false)
            {
                frmSearch.Title = "Pls Select Client Name";

                sGrid = "OWNCODE=Scrip Code,OWNNAM=Scrip Name";

                sSearchStr = "OWNCODE=Scrip Code,OWNNAM=Scrip Name,Product=Product,SM_Name=SM_Name";

                sOwnCode = "OWNCODE=OWN SCRIP CODE,OWNNAM=OWN SCRIP NAME";

                sBrCode = "Product=Product,SM_Name=SM_Name";

            }
            else if (rngUDS.IsChecked == true && rngEntireClient.IsChecked == false)
            {
                frmSearch.Title = "Pls Select UDS Name";
                sGrid = "OWNCODE=Scrip Code,OWNNAM=Scrip Name";
                sSearchStr = "OWNCODE=Scrip Code,OWNNAM=Scrip Name,Product=Product,SM_Name=SM_Name";
                sOwnCode = "OWNCODE=OWN SCRIP CODE,OWNNAM=OWN SCRIP NAME";
                sBrCode = "Product=Product,SM_Name=SM_Name";

            }
            basedOn = "Scrip Code";
            sFisbCode = "FISBACCT=EXCHANGE SCRIP CODE,FISBNAM=EXCHANGE SCRIP NAM";


            sb.Generate(sSearchStr, sGrid, basedOn, sOwnCode, sBrCode, sFisbCode, frmSearch.GridControl, "");

            if (!(IsClientListEmpty))
                frmSearch.GridControl.ItemsSource = SelectedClients.OrderBy(locClient => locClient.FIBSACCT).ToList();

        }

        /// <summary>
        /// Builds the report preview from the cash segment details returned by the report service.
        /// </summary>
        /// <param name="sender">instance through the event was generated.</param>
        /// <param name="e">result of the asynchronous call.</param>
        private void _ReportDataProxy_getCashSegmentDetailsCompleted(object sender, getCashSegmentDetailsCompletedEventArgs e)
        {
            // Runs on the preview path for options other than CN, ENP and UDS.
            // DeCompressor.ErrorHandle decides whether the result is usable, and bkType D or N
            // records the page-skip box in the Criteria text.
            cashSeg.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, string.Empty))
            {
                string bkType = chkPageSkipPerClient.IsChecked == true ? "D" : "N";
                string exchText = string.Empty;
                int count = ((IList<Model.ExchangeMaster>)cashSeg.lueExchange.ItemsSource).Count;
                if (count == cashSeg.lueExchange.SelectedItems.Count)
                    exchText = "ALL";
                else
                    exchText = cashSeg.lueExchange.Text;
                // The exchange header shows at most two names: E1,E2,E3 becomes E1,E2,... while a
                // single name or ALL is shown as it is.
                string[] arrExchange = exchText.Split(',');
                List<string> lstExchange = new List<string>(arrExchange);
                string sExchangeFilter = string.Empty;
                if (lstExchange.Count > 1)
                {

                    sExchangeFilter = arrExchange[0] + "," + arrExchange[1] + ",...";
                }
                else
                {
                    sExchangeFilter = exchText;
                }
                // With ALL exchanges the settlement numbers are left blank in the header.
                string strFromSettlemntNo = exchText == "ALL" ? "" : objCashListParam.tnStartsettlement.ToString();
                string strToSettlemntNo = exchText == "ALL" ? "" : objCashListParam.tnEndsettlement.ToString();
                string strFromDateNo = cashSeg.lueFromDate.DisplayText;
                string strToDateNo = cashSeg.lueToDate.DisplayText;

                ReportPreviewModel reportPreviewModel = new ReportPreviewModel();

                // The report name follows the parent's OptionType: CashCumulative, FONetPosition
                // or NSENETPOSDAY.
                if (cashSeg.OptionType == "FNSENETPOS" || cashSeg.OptionType == "FOCN" || cashSeg.OptionType == "BSENETPOS")
                {
                    reportPreviewModel.ReportName = "CashCumulative";
                    reportPreviewModel.ServiceClientFactory = ReportServiceFactory.Instance;

                }

                else if (cashSeg.OptionType == "FODPNETPOS" || cashSeg.OptionType == "FCN")
                {
                    reportPreviewModel.ReportName = "FONetPosition";
                    reportPreviewModel.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                else if (cashSeg.OptionType == "ENP" || cashSeg.OptionType == "NSENETPOS")
                {
                    reportPreviewModel.ReportName = "NSENETPOSDAY";
                    reportPreviewModel.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                else if (OptionType == "ENP")
                {
                    reportPreviewModel.ReportName = "ENP";
                    reportPreviewModel.ServiceClientFactory = ReportServiceFactory.Instance;
                }
                // The ENP layout takes the dates passed to the constructor and no exchange or
                // settlement headers; the other layouts take the display dates, settlement numbers
                // and page-skip flag. Criteria joins option, client text, scrip text and bkType
                // with commas.
                if (OptionType == "ENP")
                {
                    reportPreviewModel.Parameters["CompanyName"].Value = MySettings.CurrCompany;
                    reportPreviewModel.Parameters["FinancialYR"].Value = CurrentCompany.FinancialYear;
                    reportPreviewModel.Parameters["Address"].Value = CurrentCompany.address1.Trim();
                    reportPreviewModel.Parameters["Address2"].Value = CurrentCompany.address2.Trim();
                    reportPreviewModel.Parameters["Criteria"].Value = OptionType + "," + cashSeg.lueClientId.Text + "," + cashSeg.lueScrip.Text + "," + bkType;
                    reportPreviewModel.Parameters["ReportData"].Value = e.Result;
                    reportPreviewModel.Parameters["BkDateF"].Value = prnFromDate;
                    reportPreviewModel.Parameters["BkDateL"].Value = prnDateTo;
                }

                else
                {
                    reportPreviewModel.Parameters["CompanyName"].Value = MySettings.CurrCompany;
                    reportPreviewModel.Parameters["FinancialYR"].Value = CurrentCompany.FinancialYear;
                    reportPreviewModel.Parameters["Address"].Value = CurrentCompany.address1.Trim();
                    reportPreviewModel.Parameters["Address2"].Value = CurrentCompany.address2.Trim();
                    reportPreviewModel.Parameters["LongNameF"].Value = sExchangeFilter;
                    reportPreviewModel.Parameters["BkDateM"].Value = strFromDateNo;
                    reportPreviewModel.Parameters["BkDateL"].Value = strToDateNo;
                    reportPreviewModel.Parameters["BkTypF"].Value = strFromSettlemntNo;
                    reportPreviewModel.Parameters["BkTypL"].Value = strToSettlemntNo;
                    reportPreviewModel.Parameters["Criteria"].Value = OptionType + "," + cashSeg.lueClientId.Text + "," + cashSeg.lueScrip.Text + "," + bkType;
                    reportPreviewModel.Parameters["ReportData"].Value = e.Result;
                    reportPreviewModel.Parameters["pageSkipPerClient"].Value = _ReportParameter.PageSkipPerClient;
                }

                ReportProgressBar.ShowReport(reportPreviewModel, cashSeg, "");
            }
        }

        /// <summary>
        /// To Retrieve Client List from Server
        /// </summary>
        private void _QueryDataProxy_getCashSegClientListCompleted(object sender, getCashSegClientListCompletedEventArgs e)
        {
            // The handler detaches itself because each fetch adds it again. The flag is read and
            // cleared before anything can fail, so a failed fetch does not make a later
            // search-window fetch run the report.
            PQueryData.getCashSegClientListCompleted -= new EventHandler<getCashSegClientListCompletedEventArgs>(_QueryDataProxy_getCashSegClientListCompleted);
            bool runReport = _RunReportAfterFetch;
            _RunReportAfterFetch = false;
            base.ShowTimer = false;
            frmSearch.GridControl.ShowLoadingPanel = false;

            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && e.Result != null)
            {
                // FZ fills SelectedClients from the result. Only a fetch started by
                // ReportPreviewMaker then continues into ReportPreview.
                if (DeCompressor.FZ(e.Result, out this.SelectedClients, true))
                {
                    BindAllClient();
                    if (runReport)
                        ReportPreview();
                }
            }
        }

        /// <summary>
        /// Post-Processing function to obtain Report Data.
        /// </summary>
        /// <param name="sender">instance through the event was generated.In this case, PQuery instance.</param>
        /// <param name="e">operation completion flag result value-True if HTTP requested completed successfully else it returns false.</param>
        void _QueryDataProxy_getCashSegmentDetailsCompleted(object sender, getCashSegmentDetailsCompletedEventArgs e)
        {
            List<CashSegmentCumulativeSC> itemSource = null;
            // The result has to pass ErrorHandle and decode through FZ before the file is
            // requested; otherwise only the timer is turned off.
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && e.Result != null && DeCompressor.FZ(e.Result, out itemSource, true))
            {
                // The zip name without .zip prefixes the output name, so NET1.zip with file name
                // NETCASHIND gives NET1-NETCASHIND.
                string name = (e.Result.ZipName.ToString()).Replace(".zip", "");

                // ClientAngleSelection is set again for the file call; this switch has no CN or
                // BSENETPOS case, so those options keep their earlier value.
                switch (OptionType)
                {
                    case "ENP":
                        _ReportParameter.ClientAngleSelection = 22;
                        break;

                    case "NSENETPOS":
                        _ReportParameter.ClientAngleSelection = 23;
                        break;

                    case "FNSENETPOS":
                        _ReportParameter.ClientAngleSelection = 18;
                        break;

                    case "FODPNETPOS":
                        _ReportParameter.ClientAngleSelection = 18;
                        break;

                    case "FCN":
                        _ReportParameter.ClientAngleSelection = 19;
                        break;

                    case "FOCN":
                        _ReportParameter.ClientAngleSelection = 19;
                        break;

                    case "UDS":
                        _ReportParameter.ClientAngleSelection = 4;
                        break;


                }

                _ReportParameter.FileName = name + "-" + txtOutputFileName.Text;
                // Second call of the file chain; its handler passes the returned file to
                // SaveDocToFolder.
                PQueryData.getCashSegmentDosReportAsync(_ReportParameter.OOWNCODE, _ReportParameter, objCashListParam);
                PQueryData.getCashSegmentDosReportCompleted += new EventHandler<getCashSegmentDosReportCompletedEventArgs>(_QueryDataProxy_getCashSegmentDosReportCompleted);
            }
            else
            {
                cashSeg.ShowTimer = false;
            }
        }

        /// <summary>
        /// Post-Processing function to output the generated report file.
        /// </summary>
        /// <param name="sender">instance through the event was generated.In this case, PQuery instance.</param>
        /// <param name="e">operation completion flag result value-True if HTTP requested completed successfully else it returns false.</param>
        private void _QueryDataProxy_getCashSegmentDosReportCompleted(object sender, getCashSegmentDosReportCompletedEventArgs e)
        {
            // The text end point is passed as the report name that appears in the confirmation
            // message.
            cashSeg.ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && e.Result != null)
            {
                SaveDocToFolder(e.Result.ZipName, e.Result.ZipStream, "end point");
            }
        }

        /// <summary>
        /// Post-Processing function to output the generated report file.
        /// </summary>
        /// <param name="sender">instance through the event was generated.In this case, PQuery instance.</param>
        /// <param name="e">operation completion flag result value-True if HTTP requested completed successfully else it returns false.</param>
        private void _QueryDataProxy_getGlobalNetPostionDosReportCompleted(object sender, getGlobalNetPostionDosReportCompletedEventArgs e)
        {
            // On success the timer is turned off inside SaveDocToFolder.
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && e.Result != null)
            {
                SaveDocToFolder(e.Result.ZipName, e.Result.ZipStream, "end point");
            }
        }

        /// <summary>
        /// Post-Processing method to callback the GetCashSegmentReport
        /// </summary>
        private void _ReportDataProxy_GetCashSegmentReportCompleted(object sender, GetCashSegmentReportCompletedEventArgs e)
        {
            // Preview for CN, ENP and UDS. The whole _ReportParameter is serialized and sent as
            // Base64 in Criteria, the header values come from the constructor arguments, and
            // Address joins both address lines with a comma.
            cashSeg.ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, string.Empty))
            {
                ReportPreviewModel reportPreviewModel = new ReportPreviewModel();
                reportPreviewModel.ReportName = "CashNetPos";
                reportPreviewModel.ServiceClientFactory = ReportServiceFactory.Instance;
                reportPreviewModel.Parameters["CompanyName"].Value = MySettings.CurrCompany;
                reportPreviewModel.Parameters["FinancialYR"].Value = CurrentCompany.FinancialYear;
                reportPreviewModel.Parameters["Address"].Value = (CurrentCompany.address1.Trim() + ", " + CurrentCompany.address2.Trim());

                byte[] ReportParameter = Serialization.Client.Serialize(_ReportParameter);
                reportPreviewModel.Parameters["Criteria"].Value = Convert.ToBase64String(ReportParameter);
                reportPreviewModel.Parameters["ReportData"].Value = e.Result;
                reportPreviewModel.Parameters["pageSkipPerClient"].Value = _ReportParameter.PageSkipPerClient;
                reportPreviewModel.Parameters["FirmN"].Value = prnFirm == "ALL" ? "ALL" : prnFirm;
                reportPreviewModel.Parameters["LongNameF"].Value = prnExchange == "ALL" ? "ALL" : prnExchange;
                reportPreviewModel.Parameters["BooktypeL"].Value = prnBookType == "ALL" ? "ALL" : prnBookType;
                reportPreviewModel.Parameters["ProductL"].Value = prnProduct == "ALL" ? "ALL" : prnProduct;
                reportPreviewModel.Parameters["BkTypF"].Value = prnSettlementFrom;
                reportPreviewModel.Parameters["BkTypL"].Value = prnSettlementTo;
                reportPreviewModel.Parameters["BkDateF"].Value = prnFromDate;
                reportPreviewModel.Parameters["BkDateL"].Value = prnDateTo;


                ReportProgressBar.ShowReport(reportPreviewModel, cashSeg, "");
            }
        }

        /// <summary>
        /// This button click is used for Getting the Client List. If the Radio button clint
        /// is selected it  brings one row selection grid else multiple row Selection Grid
        /// Both FROM and  TO Client text box's are filled
        /// </summary>
        private void ButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            // Marks the From box as the target before showing the window; FCN, FOCN and NSENETPOS
            // get scrip columns, the other options client or UDS columns.
            IsRangeFromSelected = true;
            if (OptionType == "FCN" || OptionType == "FOCN" ||
                OptionType == "NSENETPOS") GridColumnGeneratorForScrip(); else GridColumnGenerator();
            frmSearch.Show();
        }

        /// <summary>
        /// This button click is used for Getting the Client List. If the Radio button clint
        /// is selected it  brings one row selection grid else multiple row Selection Grid
        /// Only TO Client text box is filled.
        /// </summary>
        private void ButtonInfo_Click_1(object sender, RoutedEventArgs e)
        {
            // Marks the To box as the target; frmSearch_SearchDone fills it only when the From box
            // already holds a code.
            this.IsRangeFromSelected = false;
            if (OptionType == "FCN" || OptionType == "FOCN" ||
                OptionType == "NSENETPOS") GridColumnGeneratorForScrip(); else GridColumnGenerator();
            frmSearch.Show();
        }

        /// <summary>
        /// textbox "txtOutputFileName" should be enabled when Send outputTo is "save to File".
        /// </summary>
        private void cboSendOutputto_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // The file name box is editable only for Save to File itself, not for Save to File and
            // Print, and copies are disabled for screen views. Result records the selected text.
            if (cboSendOutputto.Text.ToUpperInvariant() == "SAVE TO FILE")
                txtOutputFileName.IsEnabled = true;
            else
                txtOutputFileName.IsEnabled = false;

            if (cboSendOutputto.Text.ToUpperInvariant() == "SCREEN VIEW" || cboSendOutputto.Text.ToUpperInvariant() == "GRID SCREEN VIEW")
            {
                txtNoOfCopies.IsEnabled = false;
            }
            else
                txtNoOfCopies.IsEnabled = true;
            Result = cboSendOutputto.SelectedText.ToString();
        }

        /// <summary>
        /// For populating the combo based on the toggle of the function keys
        /// </summary>
        private void cboSendOutputto_KeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the drop-down open or closed.
            if (e.Key == Key.Space)
                if (cboSendOutputto.IsPopupOpen == false)
                    cboSendOutputto.IsPopupOpen = true;
                else
                    cboSendOutputto.IsPopupOpen = false;
        }

        /// <summary>
        /// This is a event on load of checkbox(AlphabeticalSelects) which keeps a reference to it
        /// and updates the dependent controls.
        /// </summary>
        private void chkAlphabeticalSelects_Loaded(object sender, RoutedEventArgs e)
        {
            // Captures the From-selected box for the other handlers.
            rngFromSelected = (CheckEdit)sender;
            OncheckedTracker();
        }

        /// <summary>
        /// To generate AlphaBetical Selection 
        /// </summary>
        private void chkAlphabeticalSelects_Checked(object sender, RoutedEventArgs e)
        {
            // Ticking From-selected switches from the alphabetical boxes to the client-code
            // controls and clears all four boxes, so no old range values remain.
            txtFromAlpha.IsEnabled = false;
            txtToAlpha.IsEnabled = false;
            rngIndividualClient.IsEnabled = true;
            rngUDS.IsEnabled = true;
            txtFromClntCd.Text = string.Empty;
            txtToClntCd.Text = string.Empty;
            txtFromAlpha.Text = string.Empty;
            txtToAlpha.Text = string.Empty;
            txtFromClntCd.IsEnabled = true;
            txtToClntCd.IsEnabled = true;
        }


        /// <summary>
        /// Unchecked chkAlphabeticalSelects
        /// </summary>
        private void chkAlphabeticalSelects_Unchecked(object sender, RoutedEventArgs e)
        {
            // The reverse switch: alphabetical boxes on, client-code controls off and cleared.
            txtFromAlpha.IsEnabled = true;
            txtToAlpha.IsEnabled = true;
            rngIndividualClient.IsEnabled = false;
            rngUDS.IsEnabled = false;
            txtFromClntCd.Text = string.Empty;
            txtToClntCd.Text = string.Empty;
            txtFromClntCd.IsEnabled = false;
            txtToClntCd.IsEnabled = false;
        }

        /// <summary>
        /// To Enable Textbox to input Client/Scrip Range
        /// when rngIndividualClient Checked
        /// </summary>
        private void chkRange_Checked(object sender, RoutedEventArgs e)
        {
            // Individual and UDS modes are kept exclusive: each Checked handler unticks the other
            // and each Unchecked handler ticks it back. In individual mode the From box is
            // read-only and filled from the search window, and the To picker is shown.
            rngUDS.IsChecked = false;
            lblClntCdToBtn.Visibility = Visibility.Visible;
            lblClntCdFrmBtn.Label = "0 To";
            txtFromClntCd.Text = string.Empty;
            txtToClntCd.Text = string.Empty;
            txtFromClntCd.IsTextEditable = false;
            txtFromClntCd.IsReadOnly = true;
        }

        private void chkRange_Loaded(object sender, RoutedEventArgs e)
        {
            // Captures the individual-range box for the other handlers.
            rngIndividualClient = (CheckEdit)sender;
            OncheckedTracker();
        }

        /// <summary>
        /// unchecked chkRange to enable rngUDS
        /// </summary>
        private void chkRange_Unchecked(object sender, RoutedEventArgs e)
        {
            rngUDS.IsChecked = true;

        }



        /// <summary>
        /// This is a event on change of checkbox(rngUDS) which enable and disable controls based on selection 
        /// Here textboxes are also cleared and enabled or disabled.
        /// </summary>
        private void chkUDS_Checked(object sender, RoutedEventArgs e)
        {
            // UDS mode hides the To picker and makes the From box editable for a typed comma list
            // of codes.
            rngIndividualClient.IsChecked = false;
            lblClntCdToBtn.Visibility = Visibility.Collapsed;
            lblClntCdFrmBtn.Label = "Tunnel Client Code to";
            txtFromClntCd.Text = string.Empty;
            txtToClntCd.Text = string.Empty;
            txtFromClntCd.IsTextEditable = true;
            txtFromClntCd.IsReadOnly = false;


        }

        /// <summary>
        /// When  rngUDS is unchecked rngIndividualClient enable it by Default.
        /// </summary>
        private void chkUDS_Unchecked(object sender, RoutedEventArgs e)
        {
            rngIndividualClient.IsChecked = true;

        }

        private void chkUDS_Loaded(object sender, RoutedEventArgs e)
        {
            // Captures the UDS box; OncheckedTracker acts only from the point this capture has
            // happened.
            rngUDS = (CheckEdit)sender;
            OncheckedTracker();
        }

        private void chkEntireAccounts_Checked(object sender, RoutedEventArgs e)
        {
            // Ticking Entire Accounts forces From-selected on, locks the range controls and clears
            // all range text.
            if (rngFromSelected != null)
                rngFromSelected.IsChecked = true;
            FnEnblSrchGrd(true);
            txtFromClntCd.Text = string.Empty;
            txtToClntCd.Text = string.Empty;
            txtFromAlpha.Text = string.Empty;
            txtToAlpha.Text = string.Empty;
        }

        private void chkEntireAccounts_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unticking reopens the range controls for the current mode.
            FnEnblSrchGrd(false);
        }

        /// <summary>
        /// EntireAccounts
        /// </summary>
        private void chkEntireAccounts_Loaded(object sender, RoutedEventArgs e)
        {
            // Captures the box; with a local client list it is disabled while the selected-client
            // box is ticked, so the two choices stay coupled.
            rngEntireClient = (CheckEdit)sender;
            if (!(IsClientListEmpty))
            {
                if (chkSelectedClient.IsChecked == true)
                {
                    rngEntireClient.IsEnabled = false;
                }
                else
                {
                    rngEntireClient.IsEnabled = true;

                }

            }
            OncheckedTracker();
        }

        private void chkSelectedClient_Checked(object sender, RoutedEventArgs e)
        {
            // With clients held, the selected-client choice locks and clears the range and
            // disables both From-selected and Entire Accounts; with an empty list it falls back to
            // Entire Accounts instead.
            if (rngEntireClient != null)
            {
                if (SelectedClients.Count > 0)
                {
                    FnEnblSrchGrd(true);
                    txtFromClntCd.Text = string.Empty;
                    txtToClntCd.Text = string.Empty;
                    txtFromAlpha.Text = string.Empty;
                    txtToAlpha.Text = string.Empty;
                    rngFromSelected.IsEnabled = false;
                    rngEntireClient.IsEnabled = false;
                }
                else
                {
                    rngEntireClient.IsChecked = true;
                    FnEnblSrchGrd(false);
                }

            }
        }

        private void chkSelectedClient_Unchecked(object sender, RoutedEventArgs e)
        {
            // Re-enables Entire Accounts; From-selected is re-enabled only when Entire Accounts
            // has not been captured yet.
            if (rngEntireClient != null)
            {

                rngEntireClient.IsEnabled = true;
            }
            else if (rngFromSelected != null)
            {
                rngFromSelected.IsEnabled = true;

            }

        }

        /// <summary>
        /// This  mothod is used for demarcating a selected radio button in frmSearch window.
        /// </summary>
        private void frmSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            // The radio caption drives the filter and Close is ignored. With a local list, ALL
            // shows every client by FIBSACCT, UDS Code shows those whose FIBSACCT does not start
            // with A to Z (character codes 65 to 90), and any other caption is a FIBSACCT prefix.
            string content = ((ContentControl)sender).Content.ToString();
            if (content != "Close")
            {
                // To dispay grid in UDS Alphabetical order
                if (IsClientListEmpty != true)
                {
                    if (content == "ALL")
                    {
                        var query = from ClientEntity in SelectedClients
                                    orderby ClientEntity.FIBSACCT
                                    select ClientEntity;
                        frmSearch.ItemsSource = query.ToList();
                    }
                    else if (content == "UDS Code")
                    {
                        var query = from ClientEntity in SelectedClients

                                    let firstChar = ClientEntity.FIBSACCT.Substring(0, 1).ToCharArray().First()
                                    where !(firstChar >= 65 && firstChar <= 90)
                                    orderby ClientEntity.FIBSACCT
                                    select ClientEntity;
                        frmSearch.ItemsSource = query.ToList();
                    }
                    else
                    {
                        var filteredClients = SelectedClients.Where(locClient => locClient.FIBSACCT.StartsWith(content)).OrderBy(locClient => locClient.FIBSACCT);

                        // No match empties the grid and warns before returning.
                        if (filteredClients.Count() == 0)
                        {
                            frmSearch.ItemsSource = null;
                            MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage("Client Not Found", null);

                            return;
                        }
                        frmSearch.ItemsSource = filteredClients.ToList();
                    }
                }
                else
                {
                    // Without a local list the caption becomes a server filter: ALL becomes a
                    // comma and a space, UDS Code a quoted space, and a letter X the text UDS Code
                    // Starts with X; a blank caption is sent as it is.
                    if (content == "ALL")
                        content = ", ";
                    else if (content.Trim() != string.Empty)
                    {
                        if (content == "UDS Code")
                            content = "\" \"";
                        else
                            content = "UDS Code Starts with " + content + string.Empty;
                    }

                    GetClientListFromServerSide(content);

                }
            }
        }

        /// <summary>
        /// To retrieve selected clients from frmSearch 
        /// </summary>
        private void frmSearch_SearchDone(bool iYesNo)
        {
            // Only a confirmed search does anything. Individual mode takes the focused row and
            // keeps From not above To by string.Compare: From C100 with a picked To of B200 is
            // refused, because C100 compares greater, and the To box is cleared.
            if (iYesNo)
            {
                string sOwnCodes;
                if (rngIndividualClient.IsChecked == true)
                {
                    if (frmSearch.GridControl.IsValidRowHandle(frmSearch.TableView.FocusedRowHandle))
                    {
                        ClientEntity _clientEntity = frmSearch.GridControl.SelectedItem as ClientEntity;
                        if (this.IsRangeFromSelected == true)
                        {
                            if (txtToClntCd.Text.Trim() != string.Empty)
                            {
                                if (string.Compare(txtToClntCd.Text, _clientEntity.FIBSACCT) < 0)
                                {
                                    MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage("From Client should not be greater than To Client", null);
                                    txtFromClntCd.Text = string.Empty;
                                    cboSendOutputto.Focus();
                                    return;
                                }
                                txtFromClntCd.Text = _clientEntity.FIBSACCT;
                                txtFrmBcnctcd.Text = _clientEntity.OOWNCODE;
                            }
                            else
                            {
                                txtFromClntCd.Text = _clientEntity.FIBSACCT;
                                txtFrmBcnctcd.Text = _clientEntity.OOWNCODE;
                            }
                        }
                        else
                        {
                            if (txtFromClntCd.Text.Trim() != string.Empty)
                            {
                                if (string.Compare(txtFromClntCd.Text, _clientEntity.FIBSACCT) > 0)
                                {
                                    MyMessageBox _MyMessageBox = MyMessageHelper.ShowMessage("To Client should not be less than From Client", null);
                                    txtToClntCd.Text = string.Empty;
                                    cboSendOutputto.Focus();
                                    return;
                                }
                                txtToClntCd.Text = _clientEntity.FIBSACCT;
                                txtToBcnctcd.Text = _clientEntity.OOWNCODE;
                            }
                        }
                    }
                }
                else if (rngUDS.IsChecked == true)
                {

                    // UDS mode gathers every entry from each list in molSelectedItems, keeps those
                    // with NSelect set, and merges their owner codes into the From box through
                    // NoRepetition, so codes already there are not added again.
                    selectedClients = new List<ClientEntity>();
                    sOwnCodes = string.Empty;
                    short j;

                    for (j = 0; j < ((Dictionary<string, object>)frmSearch.molSelectedItems).Count; j++)
                    {
                        var e1 = ((Dictionary<string, object>)frmSearch.molSelectedItems).ElementAt(j).Value as IList<object>;
                        foreach (var s1 in e1)
                        {
                            selectedClients.Add(s1 as ClientEntity);
                        }


                    }
                    foreach (ClientEntity oC in selectedClients)
                    {
                        if (oC.NSelect)
                        {
                            sOwnCodes = sOwnCodes + oC.OOWNCODE + ",";
                        }
                    }
                    txtFromClntCd.Text = NoRepetition(txtFromClntCd.Text.Trim(), sOwnCodes);
                }
                frmSearch.Close();
                iYesNo = false;
                cboSendOutputto.Focus();
            }
        }

        private void BaseControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-attached, so the handler removes itself
            // and setup runs once. File name and copies start disabled until an output type
            // enables them.
            this.Loaded -= BaseControl_Loaded;
            CallToSomeFunctions();
            txtOutputFileName.IsEnabled = false;
            txtNoOfCopies.IsEnabled = false;
            Result = cboSendOutputto.SelectedText.ToString();
        }

        /// <summary>
        /// Drops references and subscriptions. Handlers are removed with fresh delegates, which
        /// works because delegates with the same target and method compare equal.
        /// </summary>
        public void Dispose()
        {
            //generic eod net position screen
            OptionType = null;
            Result = null;
            ClientOWnCode = null;
            sFromClientCode = null;
            sSelectedCodes = null;
            sToClientCode = null;
            sSearchStr = null;
            sGrid = null;
            sOwnCode = null;
            sBrCode = null;
            basedOn = null;
            sFisbCode = null;
            prnFirm = null;
            prnExchange = null;
            prnBookType = null;
            prnSettlementFrom = null;
            prnSettlementTo = null;
            prnProduct = null;
            prnbookTypeCode = null;
            oLstOutputType = null;
            SelectedClients = null;
            objCashListParam = null;
            _ReportParameter = null;
            TempList = null;
            FilterClient = null;
            selectedClients = null;

            cashSeg = null;
            rngFromSelected = null;
            rngIndividualClient = null;
            rngUDS = null;
            rngEntireClient = null;
            DocumentPreview = null;

            // The search window's two named handlers are detached before the reference is dropped.
            if (frmSearch != null)
            {
                frmSearch.RadioButtonChecked -= frmSearch_RadioButtonChecked;
                frmSearch.SearchDone -= frmSearch_SearchDone;
                frmSearch = null;
            }

            if (oDTI != null)
            {
                oDTI = null;
            }

            if (oNextClass != null)
            {
                oNextClass = null;
            }

            if (myWin != null)
            {
                myWin = null;
            }

            if (sb != null)
            {
                sb = null;
            }

            // Each completion handler this control attaches to the query client is removed before
            // the client is aborted.
            if (PQueryData != null)
            {
                PQueryData.getCashSegmentDetailsCompleted -= new EventHandler<getCashSegmentDetailsCompletedEventArgs>(_QueryDataProxy_getCashSegmentDetailsCompleted);
                PQueryData.getCashSegmentDosReportCompleted -= new EventHandler<getCashSegmentDosReportCompletedEventArgs>(_QueryDataProxy_getCashSegmentDosReportCompleted);
                PQueryData.getGlobalNetPostionDosReportCompleted -= new EventHandler<getGlobalNetPostionDosReportCompletedEventArgs>(_QueryDataProxy_getGlobalNetPostionDosReportCompleted);
                PQueryData.getCashSegClientListCompleted -= new EventHandler<getCashSegClientListCompletedEventArgs>(_QueryDataProxy_getCashSegClientListCompleted);
                PQueryData.Abort();
            }


            // Same for the report service client and its two completion handlers.
            if (reportServiceClient != null)
            {
                reportServiceClient.GetCashSegmentReportCompleted -= new EventHandler<GetCashSegmentReportCompletedEventArgs>(_ReportDataProxy_GetCashSegmentReportCompleted);
                reportServiceClient.getCashSegmentDetailsCompleted -= new EventHandler<getCashSegmentDetailsCompletedEventArgs>(_ReportDataProxy_getCashSegmentDetailsCompleted);

                reportServiceClient.Abort();
            }

            // Button, combo and Loaded handlers attached to this control are removed before the
            // named controls are cleared.
            ButtonInfoFrmClntCode.Click -= ButtonInfo_Click;
            BtnInfoToClntCode.Click -= ButtonInfo_Click_1;
            cboSendOutputto.SelectedIndexChanged -= cboSendOutputto_SelectedIndexChanged;
            cboSendOutputto.KeyDown -= cboSendOutputto_KeyDown;
            this.Loaded -= BaseControl_Loaded;

            lcCashSegment = null;
            lgMain = null;
            lgOutput = null;
            lblSendOutputto = null;
            cboSendOutputto = null;
            lblOutputFileName = null;
            txtOutputFileName = null;
            lblNoOfCopies = null;
            txtNoOfCopies = null;
            lblPageSkipPerClient = null;
            chkPageSkipPerClient = null;
            lblSelectedClient = null;
            chkSelectedClient = null;
            lgRange = null;
            lgAlphabetical = null;
            lblFromAlpha = null;
            txtFromAlpha = null;
            lblToAlpha = null;
            txtToAlpha = null;
            lgClientRange = null;
            lblClntCdFrmBtn = null;
            txtFromClntCd = null;
            ButtonInfoFrmClntCode = null;
            lblFrmBcnctcd = null;
            txtFrmBcnctcd = null;
            lblClntCdToBtn = null;
            txtToClntCd = null;
            BtnInfoToClntCode = null;
            lblToBcnctcd = null;
            txtToBcnctcd = null;
            lgButtons = null;
            OkBtn = null;
        }


        /// <summary>
        /// Members for IBaseControl: a fixed title, focus on the output combo, and no back stage,
        /// CRUD or Excel parameters.
        /// </summary>
        public string GetTitle()
        {
            return "Cash Segment Cumulative";
        }

        public Control DefaultFocusableControl
        {
            get
            {
                return cboSendOutputto;
            }
        }

        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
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
