/*
 * Builds report output for one of several parent screens, either as a window preview or as a file,
 * printer or DOS preview job. The constructor that runs decides which parent is used, and records
 * it in FormName, which nearly every method branches on. Pressing OK runs ButtonInfoOK_Click,
 * which validates the input and writes EnabledAccounts-style flags, page skip and the client
 * filter into the criteria object. It then starts an asynchronous service call through CallFile or
 * CallWindowPreview. The completion handlers stop the parent's loading timer and pass the result
 * to CreateFile, CreateClientBillFile or a ReportPreviewModel. The search window, created in
 * DefaultSettings, lets the user pick code ranges or code sets, which PrepareListForPrinting turns
 * into the code string sent to the service.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppControls;
using DevExpress.Xpf.Editors;
using FenraTo;
using FenraTo.MainReportProxy;
using FenraTo.ReportDataProxy;
using Model;
using FenraTo.QueryDataProxy;
using Microsoft.Win32;
using System.IO;
namespace FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss
{
    public partial class NotionalProfitLossClientFile : BaseControl, IBaseControl
    {
        /// <summary>
        /// Set by ShowSearch: true when the search window was opened from the From name button and
        /// false when opened from the To button. frmSearch_SearchDone reads it to decide which end
        /// of the range the picked row fills.
        /// </summary>
        private bool IsRangeFromSelected { get; set; }
        /// <summary>
        /// True when the parent supplied no clients (a null or empty list outside zoom mode). In
        /// that case the letter buttons of the search window load rows from the service instead of
        /// filtering _listClients in memory, and chkEntireAccounts is left enabled when it loads.
        /// </summary>
        private bool IsClientListEmpty { get; set; }

        /// <summary>
        /// Client or scrip rows, taken first from the parent screen and replaced by the results of
        /// the client-list service calls. Range, UDS and letter filtering all read from this list,
        /// and OOWNCODE, FIBSACCT and BRCODE are the fields used.
        /// </summary>
        List<ClientEntity> _listClients = null;
        /// <summary>
        /// Set only when the dialog is opened for the Client's Bill title. The bill preview handler
        /// counts these rows by book type when the service returns no record count.
        /// </summary>
        List<GetClientBill> _listGetClientBillEntity = null;

        /// <summary>
        /// Criteria for the Notional, Transaction and ClientBill forms, read from the parent's
        /// objNotPrfLossFilterCriteria property. ButtonInfoOK_Click writes the chosen code list
        /// into its OOWNCODE, and several completion handlers put lcClientFilter back afterwards.
        /// </summary>
        public NotionalPrfLossFilterCriteria _objNotionalPrfLossFilterCriteria = null;
        /// <summary>
        /// Criteria for the UltimateStatus form. The constructor obtains it through
        /// ListHelperS.copyObject on the parent's criteria, and zoom mode edits it there.
        /// </summary>
        UltimateStatusDeliveryCriteria _objUltimateStatusDeliveryCriteria = null;
        /// <summary>
        /// Criteria for the SpanMargin form, read from the parent screen. PrepareListForPrinting
        /// may write an SQL LIKE condition into its tcMainstring.
        /// </summary>
        ClientSpanMarginCriteria _objClientSpanMarginCriteria = null;

        /// <summary>
        /// Parent screens. Only the one that matches FormName is assigned. ShowLoading,
        /// loadingdxform and the preview handlers use it for its timer, its print panel and as the
        /// owner of the report.
        /// </summary>
        NotionalProfitLossDerScreen _NotionalProfitLossDerScreen = null;
        FenraTo.QweryData.ClientwiseDetails.Transactions.TransactionsScreen _TransactionsScreen = null;
        FenraTo.QweryData.ClientwiseDetails.GlobalReports.UltimateDeliveryStatus _UltimateDeliveryStatus = null;
        ClientSpanMargin _SpanMargin = null;

        /// <summary>
        /// Checkboxes that are captured in their own Loaded handlers. Each stays null until its
        /// Loaded event has run, which is why DisabledAllControls, EnabledControls and
        /// DefaultSettings test them for null before use.
        /// </summary>
        CheckEdit chkAlphabeticalSelect = null;
        CheckEdit chkRange = null;
        CheckEdit chkUDS = null;
        CheckEdit chkEntireAccounts = null;

        /// <summary>
        /// Search popup, built once in DefaultSettings. Its RadioButtonChecked, SearchDone and
        /// Closed events drive letter filtering, picking of rows and the return of focus. Dispose
        /// unhooks all three.
        /// </summary>
        LDSearchWindow frmSearch = null;
        /// <summary>
        /// Service clients. The methods that start a call create a new one each time through
        /// ServiceFactory and subscribe the matching completion handler. Dispose aborts whichever
        /// clients are still held.
        /// </summary>
        ReportDataProxy.ReportDataServiceClient objReport = null;
        QueryDataServiceClient objQwery = null;
        MainReportProxy.MainReportServiceClient objMain = null;
        /// <summary>
        /// Kind of code being selected: Client, Security (scrip), Exchange or Dealer. It picks the
        /// grid columns, the Selected Scrip label, the wording of validation messages, the angle
        /// selections and the table columns used in the SQL conditions.
        /// </summary>
        Model.FormTypeName _FormTypeName { get; set; }

        /// <summary>
        /// True when the dialog is opened in zoom mode. DefaultSettings then skips the client-list
        /// checks and locks the selected-client and entire-accounts choices.
        /// </summary>
        bool IsZoomClick = false;
        string _ClientFilter = string.Empty;
        /// <summary>
        /// Client filter in force when the dialog opened. ButtonInfoOK_Click may overwrite the
        /// criteria OOWNCODE with the picked codes, and CreateFile and the report handlers write
        /// this value back into OOWNCODE.
        /// </summary>
        string lcClientFilter = string.Empty;

        /// <summary>
        /// Column builder and its pipe-separated specs. GridColumnGenerator and
        /// GridColumnGeneratorForScrip clear and refill these fields each time the search window is
        /// shown, then pass them to SearchBox.Generate.
        /// </summary>
        SearchBox grdColumnGenerate = new SearchBox();
        string lcFieldHeader = string.Empty;
        string lcFieldName = string.Empty;
        string lnColumnWidth = string.Empty;
        string lcDataType = string.Empty;
        string lcColumnVisible = string.Empty;
        string lcColumnSummary = string.Empty;
        /// <summary>
        /// Which parent opened the dialog. Each constructor sets it once, and the rest of the class
        /// branches on it.
        /// </summary>
        private FormNameDefined FormName { get; set; }

        /// <summary>
        /// Tells apart the five parent screens. The Transaction and ClientBill values both come
        /// from the transactions screen and are told apart by its title.
        /// </summary>
        private enum FormNameDefined
        {
            Notional = 0,
            SpanMargin = 1,
            Transaction = 2,
            UltimateStatus = 3,
            ClientBill = 4
        }

        #region contructors
        /// <summary>
        /// Opened from the notional profit/loss screen, which also serves the Shares I/O (Demat)
        /// report. The first 18 characters of the parent title decide which of the two reports is
        /// run.
        /// </summary>
        public NotionalProfitLossClientFile(NotionalProfitLossDerScreen objNotionalProfitLossDerScreen, bool IsZoom = false)
        {
            InitializeComponent();
            _MyButtonControl = ButtonInfOk;

            FormName = FormNameDefined.Notional;
            

            _NotionalProfitLossDerScreen = objNotionalProfitLossDerScreen;
            _objNotionalPrfLossFilterCriteria = objNotionalProfitLossDerScreen.objNotPrfLossFilterCriteria;


            _FormTypeName = objNotionalProfitLossDerScreen.FormType;
            _listClients = objNotionalProfitLossDerScreen.listClients;
            IsZoomClick = IsZoom;
            // For reports other than Shares I/O, the lytIncludebf item is shown, and any OOWNCODE
            // already present is kept in lcClientFilter so it can be restored after a run. For
            // Shares I/O, the criteria FileName is set instead.
            if (_NotionalProfitLossDerScreen.Title.Substring(0,18) != "Shares I/O (Demat)")
            {
                lytIncludebf.Visibility = Visibility.Visible;
                if (!string.IsNullOrWhiteSpace(_objNotionalPrfLossFilterCriteria.OOWNCODE))
                    lcClientFilter = _objNotionalPrfLossFilterCriteria.OOWNCODE;
            }
            else
            {
                _objNotionalPrfLossFilterCriteria.FileName = "SHAREIODMAT";
            }
            // DefaultSettings runs after FormName, the criteria and _listClients are set, because
            // AddDefaultEntry and the client-list checks read all three. ButtonFuncCall then wires
            // the OK button.
            DefaultSettings();
            ButtonFuncCall();
        }

        /// <summary>
        /// Opened from the transactions screen. The title Client's Bill selects the bill form and
        /// brings along the parent's bill rows; any other title selects the plain transaction form.
        /// </summary>
        public NotionalProfitLossClientFile(FenraTo.QweryData.ClientwiseDetails.Transactions.TransactionsScreen objTransactionsScreen, bool IsZoom = false)
        {
            InitializeComponent();
            _MyButtonControl = ButtonInfOk;

            _TransactionsScreen = objTransactionsScreen;
            IsZoomClick = IsZoom;
            // The parent's tcClientCode takes priority. If it is blank, the parent's _ClientFilter
            // becomes the filter that is restored after a run.
            if (!string.IsNullOrWhiteSpace(objTransactionsScreen.tcClientCode))
            {
                lcClientFilter = objTransactionsScreen.tcClientCode;
            }
            else
            {
                lcClientFilter = objTransactionsScreen._ClientFilter;
            }
            if (_TransactionsScreen.Title == "Client's Bill")
            {
                FormName = FormNameDefined.ClientBill;
                _listGetClientBillEntity = objTransactionsScreen._listGetClientBillEntity;
            }

            else
            {
                FormName = FormNameDefined.Transaction;
            }
            


            _objNotionalPrfLossFilterCriteria = objTransactionsScreen.objNotPrfLossFilterCriteria;

            // Outside zoom mode, the sorting chosen in the parent's settlement control is copied
            // into the criteria. In zoom mode the sorting already in the criteria is kept.
            // IsZoomClick was set above, so this test sees the constructor argument.
            if(!IsZoomClick)
            _objNotionalPrfLossFilterCriteria.SortingBy = (objTransactionsScreen.cntrlSettlementWiseCodes.cboSorting.SelectedItem as FinancialSorting).SortingBy;
            _FormTypeName = objTransactionsScreen.FormType;
            _listClients = objTransactionsScreen.cntrlSettlementWiseCodes.listClients;
            IsZoomClick = IsZoom;

            DefaultSettings();

            ButtonFuncCall();
        }

        /// <summary>
        /// Opened from the ultimate delivery status screen. This form works on its own criteria
        /// object, obtained through copyObject, instead of the parent's shared one.
        /// </summary>
        public NotionalProfitLossClientFile(FenraTo.QweryData.ClientwiseDetails.GlobalReports.UltimateDeliveryStatus objUltimateDeliveryStatus, bool IsZoom = false)
        {
            InitializeComponent();
            _MyButtonControl = ButtonInfOk;

            FormName = FormNameDefined.UltimateStatus;

            _UltimateDeliveryStatus = objUltimateDeliveryStatus;
            _objUltimateStatusDeliveryCriteria = ListHelperS.copyObject(objUltimateDeliveryStatus.objUltimateStatusDeliveryCriteria);
            _FormTypeName = _objUltimateStatusDeliveryCriteria.FormType;
            _listClients = objUltimateDeliveryStatus.listClients;
            IsZoomClick = IsZoom;
            // In zoom mode the run targets the account typed in the parent's ctxtAccCode, with the
            // product code cleared. AddDefaultEntry later re-checks whether the criteria OOWNCODE
            // is empty before it leaves the selected-client box ticked.
            if (IsZoom)
            {
                chkSelectedClient.IsChecked = true;
                _objUltimateStatusDeliveryCriteria._OOWNCODE = objUltimateDeliveryStatus.ctxtAccCode.Text;
                _objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;
            }

            DefaultSettings();
            ButtonFuncCall();
        }

        /// <summary>
        /// Opened from the client span margin screen. The criteria, the form type and the client
        /// list all come from that parent.
        /// </summary>
        public NotionalProfitLossClientFile(ClientSpanMargin objClientSpanMargin, bool IsZoom = false)
        {
            InitializeComponent();
            _MyButtonControl = ButtonInfOk;

            FormName = FormNameDefined.SpanMargin;

            _SpanMargin = objClientSpanMargin;
            _objClientSpanMarginCriteria = _SpanMargin.objClientSpanMarginCriteria;
            _FormTypeName = _objClientSpanMarginCriteria.FormType;
            _listClients = _SpanMargin.listClients;
            IsZoomClick = IsZoom;

            DefaultSettings();

            ButtonFuncCall();
        }

        #endregion

        #region function 
        /// <summary>
        /// Makes a press of the OK button run ButtonInfoOK_Click. The delegate returns true once
        /// the click logic has finished, whether or not validation passed.
        /// </summary>
        private void ButtonFuncCall()
        {
            ButtonInfOk.myButtonFunc = () =>
            {
                ButtonInfoOK_Click();
                return true;
            };
        }
        /// <summary>
        /// Sets up the dialog once its criteria are bound. It fills the output list and data
        /// context through AddDefaultEntry, defaults the file name, and enables or disables the
        /// selection boxes. It also relabels the control for scrips and builds the search window
        /// with its three handlers.
        /// </summary>
        private void DefaultSettings()
        {
            AddDefaultEntry();

            // Keeps a file name that binding already placed in the box. Otherwise every form
            // starts with CLTRANSACTION.
            if (string.IsNullOrEmpty(txtFileName.Text))
            {
                txtFileName.Text = "CLTRANSACTION";
            }

            if (!IsZoomClick)
            {

                // A null or empty client list leaves nothing to choose a single client from, so
                // the selected-client box is disabled. IsClientListEmpty then sends later letter
                // filtering to the service.
                if (_listClients != null)
                {
                    if (_listClients.Count == 0)
                    {
                        chkSelectedClient.IsEnabled = false;
                        IsClientListEmpty = true;
                    }
                    else
                    {
                        IsClientListEmpty = false;
                    }
                }
                else
                {
                    chkSelectedClient.IsEnabled = false;
                    IsClientListEmpty = true;
                }
            }
            else
            {
                // In zoom mode the parent fixes the target, so the single-client and
                // entire-accounts choices cannot be changed. chkEntireAccounts may still be null
                // before its Loaded event, hence the check.
                chkSelectedClient.IsEnabled = false;

                if (chkEntireAccounts != null) chkEntireAccounts.IsEnabled = false;
            }

            // For scrip forms the selected-client checkbox row is labelled Selected Scrip. The
            // rest of the logic stays the same and still reads OOWNCODE.
            if (_FormTypeName == FormTypeName.Security)
            {
                lcSelectedClient.Label = "Selected Scrip";
            }

            // The search window is created once per dialog and is reused for every range or UDS
            // pick.
            frmSearch = new LDSearchWindow();
            frmSearch.RadioButtonChecked += new EventHandler(frmSearch_RadioButtonChecked);
            frmSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
            frmSearch.Closed += new EventHandler(frmSearch_Closed);
            // This has an effect only after chkAlphabeticalSelect has been captured by its Loaded
            // handler. Before that, EnabledControls returns without changing anything.
            EnabledControls(false);
        }
        /// <summary>
        /// Merges the comma list _NewString into _OldString, then returns 'code,branch;' pairs by
        /// looking each code up in listClient. A new key is skipped when it already occurs anywhere
        /// inside _OldString as a substring. Example: old 'A1' and new 'B2,' give 'A1,B2', which
        /// becomes 'A1,X;B2,Y;' when A1 is in branch X and B2 in branch Y.
        /// </summary>
        private string FormatUDSUltimate(string _OldString, string _NewString,List<ClientEntity> listClient)
        {
            string lcFormatString = _OldString;
            string[] lcArray = _NewString.Split(',');

            String lcClientBranch = string.Empty;
            String[] lcFilterKey;
           
            foreach (string key in lcArray)
            {
                if (key.Trim() != string.Empty)
                {
                    // This is a substring test, not an entry match. For example, with _OldString
                    // 'AB1', the key 'B1' counts as already present.
                    if (!_OldString.Contains(key))
                        lcFormatString += string.Format(",{0}", key);
                }
            }

            // A leading comma appears when _OldString is empty, because every added key is written
            // with a comma in front of it.
            if (lcFormatString.Length > 0)
            {
                if (lcFormatString.Substring(0, 1).Contains(","))
                {
                    lcFormatString = lcFormatString.Substring(1, lcFormatString.Length - 1);
                }
            }

            lcClientBranch = string.Empty;
            // The list is split again here so that codes that were already present and codes newly
            // added are both resolved to their branch.
            lcFilterKey = lcFormatString.Split(',');
            foreach (string key in lcFilterKey)
            {
                 var _NewClient = key;
                 var Result = listClient.Where(p => p.OOWNCODE.Equals(_NewClient)).First();

                if (Result != null)
                {
                    lcClientBranch += String.Format("{0},{1};", _NewClient, Result.BRCODE);
                }
            }

           
            return lcClientBranch;
        }
        /// <summary>
        /// Adds each non-blank key of _NewString to _OldString unless an entry equal after trimming
        /// already exists. It keeps the existing order and appends new keys at the end. Example:
        /// old 'C1,C2' and new 'C2,C3,' give 'C1,C2,C3', and the empty entry after the final comma
        /// is ignored.
        /// </summary>
        private string FormatUDSFiled(string _OldString, string _NewString)
        {
            string lcFormatString = _OldString;
            string[] lcArray = _NewString.Split(',');
            foreach (string key in lcArray)
            {
                if (key.Trim() != string.Empty)
                {
                    // The comparison is per entry and trims both sides, so ' C2' and 'C2' count as
                    // the same code.
                    if (!_OldString.Split(',').Any(p => p.Trim() == key.Trim()))
                    {
                        lcFormatString += string.Format(",{0}", key);
                    }
                }
            }

            // Example: old '' and new 'C3,' first produce ',C3'. Removing the leading character
            // here returns 'C3'.
            if (lcFormatString.Length > 0)
            {
                if (lcFormatString.Substring(0, 1).Contains(","))
                {
                    lcFormatString = lcFormatString.Substring(1, lcFormatString.Length - 1);
                }
            }
            return lcFormatString;
        }
        /// <summary>
        /// Fetches clients from the query service for a letter filter when no local list exists.
        /// The filter's SQL fragment is appended to both CashString and FoString. For Client's
        /// Bill, those two strings are first rebuilt from the parent's exchange selection.
        /// </summary>
        private void LoadNotioalClientList(String _ClientFilter)
        {
            objQwery = ServiceFactory.CreateQueryDataClient();

            // Client's Bill sets a fixed ClientListAngleSelection of 1 and builds the Sauda and
            // Fosauda clauses each time the list is loaded, so they follow the parent's current
            // exchange text.
            if (FormName == FormNameDefined.ClientBill)
            {
                _objNotionalPrfLossFilterCriteria.ClientListAngleSelection = 1;
                _objNotionalPrfLossFilterCriteria.CashString = PrepareExchangeOption("Sauda");
            _objNotionalPrfLossFilterCriteria.FoString = PrepareExchangeOption("Fosauda");
            }
            frmSearch.GridControl.ShowLoadingPanel = true;
            // The completion handler is attached right after the call starts, on the client
            // created above. It removes itself when it runs.
            objQwery.getClientListAsync(_objNotionalPrfLossFilterCriteria.ClientListAngleSelection, _objNotionalPrfLossFilterCriteria.SortingBy, _objNotionalPrfLossFilterCriteria.CashString + _ClientFilter, _objNotionalPrfLossFilterCriteria.FoString + _ClientFilter);
            objQwery.getClientListCompleted += new EventHandler<getClientListCompletedEventArgs>(objQwery_getClientListCompleted);
        }
        /// <summary>
        /// Fetches span margin clients or scrips for a letter filter. The angle selection is 18 for
        /// client forms and 19 for scrip forms. The parent's exchange code is passed, and the other
        /// text arguments are empty.
        /// </summary>
        private void LoadSpanClientList(String _ClientFilter)
        {
            objQwery = ServiceFactory.CreateQueryDataClient();

            if (_FormTypeName == FormTypeName.Client)
            {
                _objClientSpanMarginCriteria.ClientAngleSelection = 18;
            }
            else if (_FormTypeName == FormTypeName.Security)
            {
                _objClientSpanMarginCriteria.ClientAngleSelection = 19;
            }
            frmSearch.GridControl.ShowLoadingPanel = true;
            objQwery.getClientSpanClientListAsync(_objClientSpanMarginCriteria.ClientAngleSelection, _ClientFilter, string.Empty, string.Empty, _SpanMargin.mExchangeCode, "",false);
            objQwery.getClientSpanClientListCompleted += new EventHandler<getClientSpanClientListCompletedEventArgs>(objQwery_getClientSpanClientListCompleted);
        }
        /// <summary>
        /// Fetches clients for the ultimate status form. The request uses the ultimate criteria's
        /// angle selection and POA date, sorting by FIBSACCT, and the current user's firm number.
        /// </summary>
        private void LoadUltimateClientList(String _ClientFilter)
        {
            objQwery = ServiceFactory.CreateQueryDataClient();

            // For client forms the angle 18 goes to whichever criteria belongs to the current
            // form. The scrip branch always writes to the ultimate criteria.
            if (_FormTypeName == FormTypeName.Client)
            {
                if(FormName == FormNameDefined.SpanMargin)
                _objClientSpanMarginCriteria.ClientAngleSelection = 18;
                else
                _objUltimateStatusDeliveryCriteria.ClientAngleSelection = 18;
            }
            else if (_FormTypeName == FormTypeName.Security)
            {
                _objUltimateStatusDeliveryCriteria.ClientAngleSelection = 19;
            }
            frmSearch.GridControl.ShowLoadingPanel = true;
            objQwery.getNetFinalClientListAsync(_objUltimateStatusDeliveryCriteria.ClientAngleSelection, "FIBSACCT", _ClientFilter, BriroRex.User._Current.FirmNumber, _objUltimateStatusDeliveryCriteria.POADate);
            objQwery.getNetFinalClientListCompleted += new EventHandler<getNetFinalClientListCompletedEventArgs>(objQwery_getNetFinalClientListCompleted);
        }
        /// <summary>
        /// Puts _listClients into the search window and stops the parent's timer. A null list
        /// triggers the No Data Found message first, and the window still receives the null list.
        /// </summary>
        private void GetClientList()
        {
            if (_listClients == null)
            {
                MyMessageHelper.ShowMessage("No Data Found.");
            }
            frmSearch.ItemsSource = _listClients;
            ShowLoading(false);
        }



        /// <summary>
        /// Binds the layout to the criteria of the current form, sets Window Preview as its report
        /// type and ticks the selected-client box. When that criteria has no OOWNCODE, the box is
        /// unticked and disabled, because there is no single client to run for. Only the block that
        /// matches FormName runs.
        /// </summary>
        private void AddDefaultEntry()
        {
           cboSendOutputto.ItemsSource = new ReportOutputTypeList();
           
            chkSelectedClient.IsChecked = true;
            // The output list is assigned first, so the ReportType set here can bind to an
            // existing entry when the data context changes.
            if (FormName == FormNameDefined.SpanMargin)
            {
                _objClientSpanMarginCriteria.ReportType = "Window Preview";
                LayoutRoot.DataContext = _objClientSpanMarginCriteria;

                if (string.IsNullOrEmpty(_objClientSpanMarginCriteria.OOWNCODE))
                {
                    chkSelectedClient.IsEnabled = false;
                    chkSelectedClient.IsChecked = false;
                }

            }
            if (FormName == FormNameDefined.UltimateStatus)
            {
                _objUltimateStatusDeliveryCriteria.ReportType = "Window Preview";
                LayoutRoot.DataContext = _objUltimateStatusDeliveryCriteria;

                if (string.IsNullOrEmpty(_objUltimateStatusDeliveryCriteria.OOWNCODE))
                {
                    chkSelectedClient.IsEnabled = false;
                    chkSelectedClient.IsChecked = false;
                }
            }
            if (FormName == FormNameDefined.Transaction || FormName == FormNameDefined.Notional || FormName == FormNameDefined.ClientBill)
            {
                _objNotionalPrfLossFilterCriteria.ReportType = "Window Preview";
                LayoutRoot.DataContext = _objNotionalPrfLossFilterCriteria;
                if (string.IsNullOrEmpty(_objNotionalPrfLossFilterCriteria.OOWNCODE))
                {
                    chkSelectedClient.IsEnabled = false;
                    chkSelectedClient.IsChecked = false;
                }
            }
        }
        private void CallNotionalForDOS(String _Clientcode)
        {


            // Each criteria object that exists gets the copy count. The spin value is converted to
            // Int16, so it must lie within -32768 to 32767 or the conversion throws.
            if (_objClientSpanMarginCriteria != null) _objClientSpanMarginCriteria.NoOfCopies = (short)Convert.ToInt16(spNoOfCopies.Value);
            if (_objNotionalPrfLossFilterCriteria != null) _objNotionalPrfLossFilterCriteria.NoOfCopies = (short)Convert.ToInt16(spNoOfCopies.Value);
            if (_objUltimateStatusDeliveryCriteria != null) _objUltimateStatusDeliveryCriteria.NoOfCopies =(short)Convert.ToInt16(spNoOfCopies.Value);
            // OK stays disabled until CreateFile or CreateClientBillFile runs from a completion
            // handler.
            ButtonInfOk.IsEnabled = false;
            objQwery = ServiceFactory.CreateQueryDataClient();
            // Each form has its own service method and completion handler. Only the branch for the
            // current FormName subscribes, on the client created just above.
            if (FormName == FormNameDefined.Transaction)
            {
                objQwery.getTransactionDosFileAsync(_Clientcode, _objNotionalPrfLossFilterCriteria);
                objQwery.getTransactionDosFileCompleted += new EventHandler<getTransactionDosFileCompletedEventArgs>(objQwery_getTransactionDosFileCompleted);
            }
            else if (FormName == FormNameDefined.ClientBill)
            {
                
                // Client bill filter: the criteria OOWNCODE is used unless entire accounts is
                // ticked and selected client is not. In that case the filter is cleared and all
                // accounts print.
                if (chkEntireAccounts.IsChecked == false)
                {
                    _objNotionalPrfLossFilterCriteria.tcClientfilter = _objNotionalPrfLossFilterCriteria.OOWNCODE;
                }
                else if (chkSelectedClient.IsChecked == true)
                {
                    _objNotionalPrfLossFilterCriteria.tcClientfilter = _objNotionalPrfLossFilterCriteria.OOWNCODE;
                }
                else
                {
                    _objNotionalPrfLossFilterCriteria.tcClientfilter = string.Empty;
                }
                // Fixed arguments for the bill print call: tnDateWise, tnFromList, tntopbottom and
                // tnAscOrder are 1, tntop is 9999999, and the between, exclude, filter, link and
                // main strings are empty. The values that vary are the client filter, the exchange
                // clauses, the file name, the copy count and the output target.
                int tnDateWise = 1;
                string tcBetween = string.Empty;
                int tnFromList = 1;
                string tcExclude = string.Empty;
                int tntopbottom = 1;
                int tntop = 9999999;
                int tnSrceen = 0;
                int tnAscOrder = 1;
                int tnPrintType = 0;
                string tcFilter = string.Empty;
                string tclinkstring = string.Empty;
                string lc_mainstring = string.Empty;
                bool tlSummaryOnly = false;
                string tcOOWNLevel = string.Empty;
                int tnCopies = Convert.ToInt16(spNoOfCopies.Value);

                // Each clause is an SQL fragment built from the parent's exchange and book-type
                // text. The alias decides which entries are kept; see PrepareExchangeOption.
                _objNotionalPrfLossFilterCriteria.DrCashString = PrepareExchangeOption("Dbill");
                _objNotionalPrfLossFilterCriteria.FoDString = PrepareExchangeOption("Fodbill");
                _objNotionalPrfLossFilterCriteria.CrCashString = PrepareExchangeOption("Cbill");
                _objNotionalPrfLossFilterCriteria.FoCString = PrepareExchangeOption("Focbill");
                _objNotionalPrfLossFilterCriteria.BillFilterString = PrepareExchangeOption("Billsum");
                // Company dates are stored as dd/MM/yyyy text. ParseExact with the en-GB culture
                // accepts only that layout and throws a FormatException on anything else.
                _objNotionalPrfLossFilterCriteria.FinEndDate = DateTime.ParseExact(CurrentCompany.FinEnddate, "dd/MM/yyyy", new CultureInfo("en-GB"));
                int tnAllContractScreen = 1;
               
                    // The start and end of the company period bound the bill. lcEndDate is also
                    // passed a second time as the last argument of the call.
                    DateTime lcStartDate = DateTime.ParseExact(CurrentCompany.Startdate, "dd/MM/yyyy", new CultureInfo("en-GB"));
                    DateTime lcEndDate = DateTime.ParseExact(CurrentCompany.Enddate, "dd/MM/yyyy", new CultureInfo("en-GB"));

                // The bill print goes through the main report service, not the query service. Its
                // completion handler passes the zip to CreateClientBillFile.
                objMain = ServiceFactory.CreateMainReportClient();
                objMain.getClientBillDosPrintAsync(tnDateWise, tcBetween, tnFromList, tcExclude, tntopbottom, tntop, tnSrceen, tnAscOrder, tnPrintType, _objNotionalPrfLossFilterCriteria.tcClientfilter, tcFilter, tclinkstring, lc_mainstring, tlSummaryOnly, _objNotionalPrfLossFilterCriteria.BillFilterString, _objNotionalPrfLossFilterCriteria.DrCashString, _objNotionalPrfLossFilterCriteria.FoDString, _objNotionalPrfLossFilterCriteria.CrCashString, _objNotionalPrfLossFilterCriteria.FoCString, txtFileName.Text, tnCopies, CurrentCompany.Companyname, cboSendOutputto.Text, CurrentCompany.CRUNDATE, CurrentCompany.CRUNTIME, tcOOWNLevel, _objNotionalPrfLossFilterCriteria.ReportType, _TransactionsScreen._listGetClientBillDerEntity, _objNotionalPrfLossFilterCriteria,tnAllContractScreen,lcStartDate,lcEndDate,_objNotionalPrfLossFilterCriteria.EntireAccounts, 0, lcEndDate);
                objMain.getClientBillDosPrintCompleted += new EventHandler<getClientBillDosPrintCompletedEventArgs>(objMain_getClientBillDosPrintCompleted);
            }

            else if (FormName == FormNameDefined.UltimateStatus)
            {
                // Angle selection for the ultimate file: 1 for client forms or 3 otherwise when
                // both filters are non-empty, and 2 when either is empty. Example: entire accounts
                // on a client form clears ClientFilter in ButtonInfoOK_Click, so 2 is chosen.
                if (_objUltimateStatusDeliveryCriteria.ClientFilter != string.Empty 
                    &&_objUltimateStatusDeliveryCriteria.ScripFilter != string.Empty)
                {
                    if (_objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Client)
                    {
                        _objUltimateStatusDeliveryCriteria.AngleSelection = 1;
                    }
                    else
                    {
                        _objUltimateStatusDeliveryCriteria.AngleSelection = 3;
                    }
                }
                else
                {
                    _objUltimateStatusDeliveryCriteria.AngleSelection = 2;
                }

                // Uses the query client created at the top of the method, so the completion
                // subscription is on the instance that makes the call.
                objQwery.getUltimateDosFileAsync(_Clientcode, _objUltimateStatusDeliveryCriteria);
                objQwery.getUltimateDosFileCompleted += new EventHandler<getUltimateDosFileCompletedEventArgs>(objQwery_getUltimateDosFileCompleted);
            }
            else if (FormName == FormNameDefined.SpanMargin)
            {
                objQwery.getSpanMarginDosFileAsync(_Clientcode, _objClientSpanMarginCriteria);
                objQwery.getSpanMarginDosFileCompleted += new EventHandler<getSpanMarginDosFileCompletedEventArgs>(objQwery_getSpanMarginDosFileCompleted);
            }
            else if (FormName == FormNameDefined.Notional)
            {
                // The Shares I/O report has its own service method, which also receives a true
                // flag alongside the code list and the criteria.
                if (_NotionalProfitLossDerScreen.Title.Substring(0,18) == "Shares I/O (Demat)")
                {
                    objQwery.getShareIODematDosFileAsync(_Clientcode, _objNotionalPrfLossFilterCriteria,true);
                    objQwery.getShareIODematDosFileCompleted += new EventHandler<getShareIODematDosFileCompletedEventArgs>(objQwery_getShareIODematDosFileCompleted);
                }
                else
                {
                    // For exchange-level runs, the table aliases in the cash and F&O clauses are
                    // switched to their ex-variants: 'Sauda' becomes 'Exsauda' and 'Fosauda'
                    // becomes 'Foexsauda'. The replaced strings stay in the criteria after the
                    // call.
                    if (_objNotionalPrfLossFilterCriteria.FormType==FormTypeName.Exchange)
                    {
                        if (!string.IsNullOrEmpty(_objNotionalPrfLossFilterCriteria.CashString))
                        {
                            if (!(_objNotionalPrfLossFilterCriteria.CashString.Contains("exSauda")))
                            {
                                _objNotionalPrfLossFilterCriteria.CashString = _objNotionalPrfLossFilterCriteria.CashString.Replace("Sauda", "Exsauda");
                            }
                        }
                        if (!string.IsNullOrEmpty(_objNotionalPrfLossFilterCriteria.FoString))
                        {
                            _objNotionalPrfLossFilterCriteria.FoString=_objNotionalPrfLossFilterCriteria.FoString.Replace("Fosauda", "Foexsauda");
                        }
                    }
                    objQwery.getNotionalProfitLossDosFileAsync(_Clientcode, _objNotionalPrfLossFilterCriteria);
                    objQwery.getNotionalProfitLossDosFileCompleted += new EventHandler<getNotionalProfitLossDosFileCompletedEventArgs>(objQwery_getNotionalProfitLossDosFileCompleted);
                }
            }
        }
        /// <summary>
        /// Builds an SQL fragment from the parent's exchange text, made of ';'-separated entries
        /// shaped code-group-third. Dbill and Cbill drop group FU or YF and third YE. Fodbill and
        /// Focbill drop group YF and third YE. Billsum drops group YF and third YE, YC or YA. Sauda
        /// drops group FU or YF and third YA. Any other alias keeps only group FU, group YF or
        /// third YA.
        /// </summary>
        private string PrepareExchangeOption(string _Alias)
        {
            string lcExchnage = string.Empty;
            string lcExch_Bk_Sg = _TransactionsScreen.cntrlSettlementWiseCodes.cboExchangeBooktype.Text;
            string[] lcExch_Bk_Sg_Array;
            string[] lcExch_Bk_Sg_SubArray;
            // Example: 'X1-EQ-1;X1-FU-1' with alias Dbill keeps only the first entry and returns '
            // and ( ( Dbill.Exchcode = 'X1' and Dbill.Egroup = 'EQ' and Dbill.Vallan = 1 ) ) '.
            lcExch_Bk_Sg_Array = lcExch_Bk_Sg.Split(';');
            if (lcExch_Bk_Sg_Array.Length > 0)
            {
                foreach (String lcExch_Bk_Sg_subString in lcExch_Bk_Sg_Array)
                {
                    lcExch_Bk_Sg_SubArray = lcExch_Bk_Sg_subString.Split('-');
                    // Entries without a '-' are skipped. An empty exchange text splits into one
                    // empty entry, so it adds nothing.
                    if (lcExch_Bk_Sg_SubArray.Length > 1)
                    {
                        if (_Alias == "Dbill")
                        {
                            if (lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant().ToUpperInvariant() != "FU" & lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant() != "YF" & lcExch_Bk_Sg_SubArray[2].Trim().ToUpperInvariant() != "YE")
                                lcExchnage += FormatExchangeClause(_Alias, lcExch_Bk_Sg_SubArray[0].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[2]);
                        }
                        else if (_Alias == "Fodbill")
                        {
                            if (lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant() != "YF" & lcExch_Bk_Sg_SubArray[2].Trim().ToUpperInvariant() != "YE")
                                lcExchnage += FormatExchangeClause(_Alias, lcExch_Bk_Sg_SubArray[0].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[2]);
                        }
                        else if (_Alias == "Cbill")
                        {
                            if (lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant().ToUpperInvariant() != "FU" & lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant() != "YF" & lcExch_Bk_Sg_SubArray[2].Trim().ToUpperInvariant() != "YE")
                                lcExchnage += FormatExchangeClause(_Alias, lcExch_Bk_Sg_SubArray[0].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[2]);
                        }
                        else if (_Alias == "Focbill")
                        {
                            if (lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant() != "YF" & lcExch_Bk_Sg_SubArray[2].Trim().ToUpperInvariant() != "YE")
                                lcExchnage += FormatExchangeClause(_Alias, lcExch_Bk_Sg_SubArray[0].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[2]);
                        }
                        else if (_Alias == "Billsum")
                        {
                            if (lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant() != "YF" & lcExch_Bk_Sg_SubArray[2].Trim().ToUpperInvariant() != "YE" & lcExch_Bk_Sg_SubArray[2].Trim().ToUpperInvariant() != "YC" & lcExch_Bk_Sg_SubArray[2].Trim().ToUpperInvariant() != "YA")
                                lcExchnage += FormatExchangeClause(_Alias, lcExch_Bk_Sg_SubArray[0].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[1].Trim().ToUpperInvariant(), lcExch_Bk_Sg_SubArray[2]);
                        }
                        else if (_Alias == "Sauda")
                        {
                            // Unlike the bill aliases, the Sauda branch and the final branch
                            // compare the trimmed parts without upper-casing, so lower-case groups
                            // do not match FU or YF here.
                            if (lcExch_Bk_Sg_SubArray[1].Trim() != "FU" & lcExch_Bk_Sg_SubArray[1].Trim() != "YF" & lcExch_Bk_Sg_SubArray[2].Trim() != "YA")
                                lcExchnage += FormatExchangeClause(_Alias, lcExch_Bk_Sg_SubArray[0].Trim(), lcExch_Bk_Sg_SubArray[1].Trim(), lcExch_Bk_Sg_SubArray[2]);
                        }
                        else
                        {
                            if (lcExch_Bk_Sg_SubArray[1].Trim() == "FU" || lcExch_Bk_Sg_SubArray[1].Trim() == "YF" || lcExch_Bk_Sg_SubArray[2].Trim() == "YA")
                                lcExchnage += FormatExchangeClause(_Alias, lcExch_Bk_Sg_SubArray[0].Trim(), lcExch_Bk_Sg_SubArray[1].Trim(), lcExch_Bk_Sg_SubArray[2]);
                        }
                    }
                }
                // Every clause ends with ' or', and dropping the last two characters removes the
                // final 'or' before the result is wrapped in ' and ( ) '. When no entry is kept
                // the result is an empty string, so callers append no condition.
                if (lcExchnage.Length > 0)
                    lcExchnage = string.Format(" and ({0}) ", lcExchnage.Substring(0, lcExchnage.Length - 2));
            }
            return lcExchnage;
        }
        /// <summary>
        /// Renders one condition of the form ' ( alias.Exchcode = '…' and alias.Egroup = '…' and
        /// alias.Vallan = v ) or'. The exchange code and the group are quoted, with any single
        /// quotes doubled so they stay inside the SQL string literal.
        /// </summary>
        private static string FormatExchangeClause(string _Alias, string tcExchCode, string tcEgroup, string tcVallan)
        {
            string lcVallan = tcVallan.Trim();
            long lnVallan;
            // NumberStyles.None accepts digits only, with no sign, spaces or separators. Example:
            // '12' is written bare as Vallan = 12, while '12A' or '-1' is written quoted as '12A'
            // or '-1'.
            if (!long.TryParse(lcVallan, NumberStyles.None, CultureInfo.InvariantCulture, out lnVallan))
            {
                lcVallan = "'" + lcVallan.Replace("'", "''") + "'";
            }
            return string.Format(" ( {0}.Exchcode = '{1}' and {0}.Egroup = '{2}' and {0}.Vallan = {3} ) or", _Alias, tcExchCode.Replace("'", "''"), tcEgroup.Replace("'", "''"), lcVallan);
        }
        /// <summary>
        /// Handles a finished file job. It stops the loading timer, re-enables OK and sends the zip
        /// to a file, the printer or a DOS preview according to the output text. For transactions
        /// it also restores OOWNCODE to the filter the dialog opened with, since ButtonInfoOK_Click
        /// replaced it with the picked codes.
        /// </summary>
        private void CreateFile(String gcFileName, byte[] gcFileStream, String _FormName)
        {
            ShowLoading(false);
            this.ButtonInfOk.IsEnabled = true;
            // A returned name that is exactly '.XML' after trimming is reported as no records
            // instead of being output.
            if (gcFileName.Trim().ToUpperInvariant() == ".XML")
            {
                MyMessageHelper.ShowMessage("No Records", "No Details Found");
            }
            else
            {
                // Output text other than FILE, PRINTER or DOS PREVIEW produces nothing here.
                // Window Preview never reaches this method because it takes the preview path.
                if (cboSendOutputto.Text.ToUpperInvariant() == "FILE")
                    PrintFactory.PrintData(gcFileName, gcFileStream, DestinationType.File);
                else if (cboSendOutputto.Text.ToUpperInvariant() == "PRINTER")
                    PrintFactory.PrintData(gcFileName, gcFileStream, DestinationType.Printer);
                else if (cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW")
                {
                    PrintFactory.PrintData(gcFileName, gcFileStream, DestinationType.DosPreview);
                }
            }

            // Only the transaction form restores the filter here. The notional handler restores
            // lcClientFilter itself after calling this method.
            if (FormName == FormNameDefined.Transaction)
            {
                _objNotionalPrfLossFilterCriteria.OOWNCODE = lcClientFilter;
            }
        }
        /// <summary>
        /// Client bill output asks for confirmation before a save or DOS preview. The handler is
        /// added to the shared MyMessageHelper.Closed event and removes itself when the
        /// confirmation closes.
        /// </summary>
        private void CreateClientBillFile(String gcFileName, byte[] gcFileStream, String _FormName)
        {
            ShowLoading(false);
            this.ButtonInfOk.IsEnabled = true;
            if (gcFileName.Trim().ToUpperInvariant() == ".XML")
                MyMessageHelper.ShowMessage("No Details Found", "No Records");
            else
            {
                if (cboSendOutputto.Text.ToUpperInvariant() == "FILE")
                {
                    // The handler is declared first and assigned afterwards, so the lambda can
                    // refer to itself and unsubscribe.
                    EventHandler ConfirmClosed = null;
                    ConfirmClosed = (src, res) =>
                    {
                        // Closed is a shared static event, so the handler is removed before
                        // anything else. Otherwise it would run again for any later message box.
                        MyMessageHelper.Closed -= ConfirmClosed;
                        if (MyMessageHelper.CloseFlag == true)
                        {
                            // The save dialog offers only zip files and proposes the file name box
                            // text plus .zip. The bytes are written exactly as the service
                            // returned them.
                            SaveFileDialog svf = new SaveFileDialog();
                            svf.DefaultExt = "*.zip";
                            svf.Filter = "All files (*.Zip)|*.Zip";
                            svf.FileName = txtFileName.Text + ".zip";
                            svf.FilterIndex = 1;
                            if (svf.ShowDialog() == true)
                            {
                                // Close flushes the writer and releases the file opened by
                                // SaveFileDialog.OpenFile before the success message is shown.
                                BinaryWriter writer = new BinaryWriter(svf.OpenFile());
                                writer.Write(gcFileStream);
                                writer.Close();
                                MyMessageHelper.ShowMessage("File Saved Successfully");
                            }
                        }
                    };

                    MyMessageHelper.Closed += ConfirmClosed;
                    MyMessageHelper.ShowConfirmation("Do you want to save File?");
                }



                else if (cboSendOutputto.Text.ToUpperInvariant() == "PRINTER") PrintFactory.PrintData(gcFileName, gcFileStream, DestinationType.Printer);
                else if (cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW")
                {
                    // DOS preview also waits for confirmation. Printer output, by contrast, is
                    // sent immediately without asking.
                    EventHandler ConfirmClosed = null;
                    ConfirmClosed = (src, rs) =>
                    {
                        MyMessageHelper.Closed -= ConfirmClosed;
                        if (MyMessageHelper.CloseFlag == true)
                            PrintFactory.PrintData(gcFileName, gcFileStream, DestinationType.DosPreview);
                    };

                    MyMessageHelper.Closed += ConfirmClosed;
                    MyMessageHelper.ShowConfirmation(string.Format("Do you want to open {0} DOS Preview?", _FormName));
                }
            }
        }
        /// <summary>
        /// Turns the loading timer of whichever parent opened the dialog on or off. Transaction and
        /// ClientBill share the transactions screen, and when the parent is not set nothing
        /// changes.
        /// </summary>
        private void ShowLoading(bool IsTrueorFalse)
        {
            if (FormName == FormNameDefined.UltimateStatus) _UltimateDeliveryStatus.ShowTimer = IsTrueorFalse;
            else if (FormName == FormNameDefined.SpanMargin) _SpanMargin.ShowTimer = IsTrueorFalse;
            else if (FormName == FormNameDefined.Transaction || FormName == FormNameDefined.ClientBill) _TransactionsScreen.ShowTimer = IsTrueorFalse;
            else if (FormName == FormNameDefined.Notional) _NotionalProfitLossDerScreen.ShowTimer = IsTrueorFalse;
        }

        /// <summary>
        /// Hides the parent's print panel and starts its loading timer. ButtonInfoOK_Click calls
        /// this before either output path starts its service call.
        /// </summary>
        private void loadingdxform()
        {
            if (FormName == FormNameDefined.UltimateStatus) { _UltimateDeliveryStatus.dxBillPrint.Hide(); ShowLoading(true); }
            else if (FormName == FormNameDefined.SpanMargin) { _SpanMargin.dxClientSpanPrint.Hide(); ShowLoading(true); }
            else if (FormName == FormNameDefined.Transaction || FormName == FormNameDefined.ClientBill) { _TransactionsScreen.dxTransPrint.Hide(); ShowLoading(true); }
            else if (FormName == FormNameDefined.Notional) {
                _NotionalProfitLossDerScreen.dxNetPrint.Hide();
                ShowLoading(true);
            }
                
        }

        /// <summary>
        /// Chooses the code list for a file run. When selected client is ticked, it uses the
        /// OOWNCODE of the current criteria. When neither box is ticked, it uses the prepared list,
        /// and an empty list stops the run with a message and turns the timer off. When entire
        /// accounts is ticked, it passes an empty string for all accounts.
        /// </summary>
        private void CallFile(string strClientCodes)
        {

            if (chkSelectedClient.IsChecked == true)
            {
                if (FormName == FormNameDefined.Notional || FormName == FormNameDefined.Transaction || FormName == FormNameDefined.ClientBill)
                {
                    CallNotionalForDOS(_objNotionalPrfLossFilterCriteria.OOWNCODE);
                }
                else if( FormName == FormNameDefined.UltimateStatus)
                {
                    CallNotionalForDOS(_objUltimateStatusDeliveryCriteria.OOWNCODE);
                }
                else if(FormName == FormNameDefined.SpanMargin)
                {
                    CallNotionalForDOS(_objClientSpanMarginCriteria.OOWNCODE);
                }
            }
            else if (chkEntireAccounts.IsChecked == false)
            {
                // Example: with UDS 'A1,B2' prepared and both boxes unticked, 'A1,B2' is sent as
                // is.
                if (strClientCodes != string.Empty)
                {
                    CallNotionalForDOS(strClientCodes);
                }
                else
                {
                    MyMessageHelper.ShowMessage("No Details found.", "Invalid Data", chkEntireAccounts);
                    ShowLoading(false);
                }
            }
            else
            {
                CallNotionalForDOS(string.Empty);
            }
        }
        /// <summary>
        /// Starts the report-name request for a window preview. Each completion handler builds a
        /// ReportPreviewModel from the returned file name and shows it. _Filter is the code list
        /// from ButtonInfoOK_Click, and only the transaction and span margin requests take it
        /// directly; the other forms read their filter from the criteria.
        /// </summary>
        private void CallWindowPreview(String _Filter)
        {
            objReport = ServiceFactory.CreateReportDataClient();
            if (FormName == FormNameDefined.Notional)
            {
                ShowLoading(true);
                if (_NotionalProfitLossDerScreen.Title.Substring(0, 18) == "Shares I/O (Demat)")
                {
                    objReport.GetShareIOReportNameAsync(_objNotionalPrfLossFilterCriteria);
                    objReport.GetShareIOReportNameCompleted += new EventHandler<GetShareIOReportNameCompletedEventArgs>(objReport_GetShareIOReportNameCompleted);
                }
                else
                {
                    // Applies the same exchange-level alias switch as the DOS path before asking
                    // for the notional report name.
                    if (_objNotionalPrfLossFilterCriteria.FormType == FormTypeName.Exchange)
                    {
                        if (!string.IsNullOrEmpty(_objNotionalPrfLossFilterCriteria.CashString))
                        {
                            if (!(_objNotionalPrfLossFilterCriteria.CashString.Contains("exSauda")))
                            {
                                _objNotionalPrfLossFilterCriteria.CashString = _objNotionalPrfLossFilterCriteria.CashString.Replace("Sauda", "Exsauda");
                            }
                        }
                        if (!string.IsNullOrEmpty(_objNotionalPrfLossFilterCriteria.FoString))
                        {
                            _objNotionalPrfLossFilterCriteria.FoString = _objNotionalPrfLossFilterCriteria.FoString.Replace("Fosauda", "Foexsauda");
                        }
                    }
                    objReport.GetNotionalReportNameAsync(_objNotionalPrfLossFilterCriteria);
                    objReport.GetNotionalReportNameCompleted += new EventHandler<ReportDataProxy.GetNotionalReportNameCompletedEventArgs>(objReport_GetNotionalReportNameCompleted);
                }
            }
            else if (FormName == FormNameDefined.Transaction)
            {
                objReport.GetTxnReportNameAsync(_Filter, _objNotionalPrfLossFilterCriteria);
                objReport.GetTxnReportNameCompleted += new EventHandler<ReportDataProxy.GetTxnReportNameCompletedEventArgs>(objReport_GetTxnReportNameCompleted);
            }
            else if (FormName == FormNameDefined.UltimateStatus)
            {
                // For the preview, client forms use angle 2 and all other forms use 3. The file
                // path in CallNotionalForDOS chooses differently.
                if (_objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Client)
                {
                    _objUltimateStatusDeliveryCriteria.AngleSelection = 2;
                }
                else
                {
                    _objUltimateStatusDeliveryCriteria.AngleSelection = 3;
                }
                // OpCriteria 1 is the level that the preview handler labels Group Level, and the
                // product code is cleared for it.
                if(_objUltimateStatusDeliveryCriteria.OpCriteria ==1 )
                _objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;

                objReport.GetUltimateReportNameAsync(_objUltimateStatusDeliveryCriteria);
                objReport.GetUltimateReportNameCompleted += new EventHandler<GetUltimateReportNameCompletedEventArgs>(objReport_GetUltimateReportNameCompleted);
            }
            else if (FormName == FormNameDefined.SpanMargin)
            {
                objReport.GetSpanMarginReportNameAsync(_Filter, _objClientSpanMarginCriteria);
                objReport.GetSpanMarginReportNameCompleted += new EventHandler<GetSpanMarginReportNameCompletedEventArgs>(objReport_GetSpanMarginReportNameCompleted);
            }
            else if (FormName == FormNameDefined.ClientBill)
            {
                // The fixed bill arguments match the DOS path, except that the sort is FIBSACCT,
                // IsCopy is 1, and both dates are DateTime.Now instead of the company period.
                int tnDateWise = 1;
                string tcBetween = string.Empty;
                int tnFromList = 1;
                string tcExclude = string.Empty;
                int tntopbottom = 1;
                int tntop = 9999999;
                int tnSrceen = 0;
                int tnAscOrder = 1;
                int tnPrintType = 0;
                string tcFilter = string.Empty;
                string tclinkstring = string.Empty;

                string lc_mainstring = string.Empty;

                bool tlSummaryOnly = false;
                // The sort is also written into the criteria, which is then serialized for the
                // bill previews. This overrides the sorting copied from the parent in the
                // constructor.
                string sortBy = "FIBSACCT";
                int IsCopy = 1;
                DateTime lcStartDate = DateTime.Now;
                DateTime lcEndDate = DateTime.Now;
                _objNotionalPrfLossFilterCriteria.SortingBy = sortBy;


                _objNotionalPrfLossFilterCriteria.BillFilterString = PrepareExchangeOption("Billsum");
                _objNotionalPrfLossFilterCriteria.DrCashString = PrepareExchangeOption("Dbill");
                _objNotionalPrfLossFilterCriteria.FoDString = PrepareExchangeOption("Fodbill");
                _objNotionalPrfLossFilterCriteria.CrCashString = PrepareExchangeOption("Cbill");
                _objNotionalPrfLossFilterCriteria.FoCString = PrepareExchangeOption("Focbill");
                _objNotionalPrfLossFilterCriteria.FinEndDate = DateTime.ParseExact(CurrentCompany.FinEnddate, "dd/MM/yyyy", new CultureInfo("en-GB"));



                // A new report client replaces the one created at the top of the method. The bill
                // completion handler is subscribed on this new instance.
                objReport = ServiceFactory.CreateReportDataClient();
                objReport.getClientBillRptAsync(tnDateWise, tcBetween, tnFromList, tcExclude, tntopbottom, tntop, tnSrceen, tnAscOrder, tnPrintType, _objNotionalPrfLossFilterCriteria.tcClientfilter, tcFilter, tclinkstring, lc_mainstring, tlSummaryOnly, _objNotionalPrfLossFilterCriteria.DrCashString, _objNotionalPrfLossFilterCriteria.FoDString, _objNotionalPrfLossFilterCriteria.CrCashString, _objNotionalPrfLossFilterCriteria.FoCString, _objNotionalPrfLossFilterCriteria.BillFilterString, _objNotionalPrfLossFilterCriteria.SortingBy, IsCopy, lcStartDate, lcEndDate, 0, lcEndDate, _objNotionalPrfLossFilterCriteria);
                objReport.getClientBillRptCompleted += new EventHandler<getClientBillRptCompletedEventArgs>(objReport_getClientBillRptCompleted);
            }
        }
        /// <summary>
        /// Disables the code boxes, the name buttons and the three option boxes. It is called from
        /// each checkbox's Loaded handler and acts only once chkUDS has been captured.
        /// </summary>
        private void DisabledAllControls()
        {

            if (chkUDS != null)
            {
                this.txtTo.IsEnabled = butNameFrom.IsEnabled = butNameTo.IsEnabled = this.txtFrom.IsEnabled = chkUDS.IsEnabled = chkRange.IsEnabled = chkAlphabeticalSelect.IsEnabled = false;
            }
        }
        /// <summary>
        /// Sets the range and UDS controls after the entire-accounts box changes, where true means
        /// it was ticked. With selected client unticked, the option boxes and name buttons get
        /// !IsTrue, and on false the code boxes are enabled only when alphabetical select is
        /// unticked. With selected client ticked, every control gets IsTrue.
        /// </summary>
        private void EnabledControls(bool IsTrue)
        {
            if (chkAlphabeticalSelect != null)
            {

                if (chkSelectedClient.IsChecked == false)
                {
                    if (!IsTrue)
                    {

                        // Example: entire accounts unticked (IsTrue false) with alphabetical
                        // unticked enables the From and To code boxes. With alphabetical ticked
                        // the code boxes are disabled, because names are picked instead.
                        if (!(chkAlphabeticalSelect.IsChecked.Value))
                            txtTo.IsEnabled = txtFrom.IsEnabled = !IsTrue;
                        else
                            txtTo.IsEnabled = txtFrom.IsEnabled = IsTrue;
                    }

                    chkAlphabeticalSelect.IsEnabled = chkRange.IsEnabled = chkUDS.IsEnabled = butNameFrom.IsEnabled = butNameTo.IsEnabled = !IsTrue;
                }
                else
                {
                    chkAlphabeticalSelect.IsEnabled = chkRange.IsEnabled = chkUDS.IsEnabled = butNameFrom.IsEnabled = butNameTo.IsEnabled = this.txtFrom.IsEnabled = this.txtTo.IsEnabled = IsTrue;
                }
            }
        }

        /// <summary>
        /// Rebuilds the search grid for client, dealer or exchange codes. Range mode gets eight
        /// read-only columns, and UDS mode gets nine, with a leading NSelect column of type K that
        /// holds the tick box. When a local list exists, it is then loaded sorted by FIBSACCT.
        /// </summary>
        public void GridColumnGenerator()
        {
            frmSearch.Columns.Clear();
            grdColumnGenerate = new SearchBox();

            lcFieldHeader = string.Empty;
            lcFieldName = string.Empty;
            lnColumnWidth = string.Empty;
            lcDataType = string.Empty;
            lcColumnVisible = string.Empty;
            lcColumnSummary = string.Empty;

            // The header, field, width and type specs are pipe-separated, and the entry at each
            // position describes the same column. When entire accounts is ticked, both branches
            // are skipped and these specs stay empty.
            if (chkRange.IsChecked == true && chkEntireAccounts.IsChecked == false)
            {
                frmSearch.Title = "Range Window";
                if (_FormTypeName == FormTypeName.Client || _FormTypeName == FormTypeName.Dealer)
                {
                    lcFieldHeader = "Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                }
                if (_FormTypeName == FormTypeName.Exchange)
                {
                    lcFieldHeader = "Stock Exch Code|Stock Exchange Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                }

                lcFieldName = "OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";
                lnColumnWidth = "100|250|100|120|100|100|100|100";
                lcDataType = "C|C|C|C|C|C|C|C";

            }
            else
            {

                if (chkUDS.IsChecked == true && chkEntireAccounts.IsChecked == false)
                {
                    frmSearch.Title = "UDS Window";
                    if (_FormTypeName == FormTypeName.Client || _FormTypeName == FormTypeName.Dealer)
                    {
                        lcFieldHeader = "Select|Client Code|Client Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                    }
                    if (_FormTypeName == FormTypeName.Exchange)
                    {
                        lcFieldHeader = "Select|Stock Exch Code|Stock Exch Name|Branch Code|Terminal Code|Sub Family|Family|Dealer Code|Sub Code";
                    }

                    lcFieldName = "NSelect|OOWNCODE|FIBSACCT|BRCODE|CTERMCODE|SUBFAMILY|FAMILY|DEALERCODE|SUBCODE";



                    lnColumnWidth = "70|100|250|100|120|100|100|100|100";
                    lcDataType = "K|C|C|C|C|C|C|C|C";
                }

            }
            // The visible and summary specs are written for nine columns and shared by both modes.
            // Only the first column is marked for a summary.
            lcColumnVisible = "Y|Y|Y|Y|Y|Y|Y|Y|Y";
            lcColumnSummary = "Y|N|N|N|N|N|N|N|N";
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, frmSearch.GridControl, "");

            // When there is no local list the grid is left empty here, and the letter buttons
            // later fill it from the service.
            if (!IsClientListEmpty)
            {
                frmSearch.GridControl.ItemsSource = _listClients.OrderBy(p => p.FIBSACCT).ToList();
            }
        }

        /// <summary>
        /// Scrip version of the grid: code and name columns for range, plus the NSelect tick column
        /// for UDS. It binds to the same OOWNCODE and FIBSACCT fields as the client grid.
        /// </summary>
        public void GridColumnGeneratorForScrip()
        {


            frmSearch.Columns.Clear();
            grdColumnGenerate = new SearchBox();

            lcFieldHeader = string.Empty;
            lcFieldName = string.Empty;
            lnColumnWidth = string.Empty;
            lcDataType = string.Empty;
            lcColumnVisible = string.Empty;
            lcColumnSummary = string.Empty;
            if (chkRange.IsChecked == true && chkEntireAccounts.IsChecked == false)
            {
                frmSearch.Title = "Range Window";

                lcFieldHeader = "Scrip Code|Scrip Name";

                lcFieldName = "OOWNCODE|FIBSACCT";
                lnColumnWidth = "100|250";
                lcDataType = "C|C";
            }
            else
            {
                if (chkUDS.IsChecked == true && chkEntireAccounts.IsChecked == false)
                {
                    frmSearch.Title = "UDS Window";

                    lcFieldHeader = "Select|Scrip Code|Scrip Name";

                    lcFieldName = "NSelect|OOWNCODE|FIBSACCT";
                    lnColumnWidth = "70|100|250";
                    lcDataType = "K|C|C";
                }

            }

            lcColumnVisible = "Y|Y|Y";
            lcColumnSummary = "Y|N|N";
            grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, frmSearch.GridControl, "");

            if (!IsClientListEmpty)
            {
                frmSearch.GridControl.ItemsSource = _listClients.OrderBy(p => p.FIBSACCT).ToList();
            }
        }


        /// <summary>
        /// Turns the selection controls into the code string sent to the service. An empty result
        /// means nothing matched or entire accounts was ticked. Name mode uses names picked in the
        /// search window, and code mode filters by the typed From and To codes. For span margin
        /// without a local list, the condition goes into tcMainstring instead of the returned
        /// string.
        /// </summary>
        String PrepareListForPrinting()
        {
            List<ClientEntity> result;
            string lcUdsClients = string.Empty;


            String strStartClientName = string.Empty, strEndClientName = string.Empty;
            result = new List<ClientEntity>();
            strStartClientName = string.Empty;
            if (chkEntireAccounts.IsChecked == false)
            {
                if (chkAlphabeticalSelect.IsChecked == true)
                {
                    if (chkRange.IsChecked == true)
                    {
                        strStartClientName = butNameFrom.Text.ToString();
                        strEndClientName = butNameTo.Text.ToString();
                        // The name range is inclusive at both ends and uses culture-sensitive
                        // CompareTo. Example: From 'B' and To 'D' keep 'BA', 'C' and 'D', but not
                        // 'DA', because 'DA' sorts after 'D'.
                        result = _listClients.Where(x => x.FIBSACCT.CompareTo(strStartClientName) >= 0
                               && x.FIBSACCT.CompareTo(strEndClientName) <= 0).ToList();
                    }

                    // The UDS codes are the comma list in butNameFrom. For the other forms it is
                    // returned unchanged, because result stays empty.
                    if (chkUDS.IsChecked == true)
                    {
                        lcUdsClients = butNameFrom.Text;

                        if (FormName == FormNameDefined.UltimateStatus)
                        {
                            // For ultimate status, each typed code is looked up after trimming, so
                            // the branch code can be added later. Codes that are not in
                            // _listClients are dropped.
                            string[] lcUdsClients1 = lcUdsClients.Split(',');
                            IEnumerable<ClientEntity> result1;

                            for (Int32 i = 0; i < lcUdsClients1.Count(); i++)
                            {
                                result1 = _listClients.Where(x => x.OOWNCODE.Trim().Equals(lcUdsClients1[i].Trim()));

                                if (result1.ToList().Count > 0)
                                {
                                    result.Add(result1.ToList()[0]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    strStartClientName = txtFrom.Text.ToString();
                    strEndClientName = txtTo.Text.ToString();
                    // The span margin condition is cleared first, so a condition from an earlier
                    // run is not reused when a local list handles the range.
                    if (FormName == FormNameDefined.SpanMargin)
                    {
                        _objClientSpanMarginCriteria.tcMainstring = string.Empty;
                    }
                    // filter stsrted from txtclient code and end code
                    if (_listClients != null && _listClients.Count != 0)
                    {
                        #region listClientbase
                        // Code range over the local list: the list is sorted by OOWNCODE, then
                        // runs from the first code that starts with From to the last code that
                        // starts with To, with % removed from both. Example: with A1, A2, B1 and
                        // C1, From 'A' and To 'B' give indexes 0 and 2, so the result is A1, A2
                        // and B1.
                        var tempList = _listClients.OrderBy(x => x.OOWNCODE).ToList<ClientEntity>();
                        int index1 = tempList.IndexOf(tempList.Where(x => x.OOWNCODE.Trim().StartsWith(strStartClientName.Replace("%", ""))).FirstOrDefault());



                        int index2 = tempList.IndexOf(tempList.Where(x => x.OOWNCODE.Trim().StartsWith(strEndClientName.Replace("%", ""))).LastOrDefault());

                        // The slice is taken only when To lies after From. When the To prefix
                        // matches nothing, only codes starting with the From text are kept, and in
                        // the other cases the result stays empty.
                        if (index2 > 0 && index1 >= 0 && index2 > index1)
                        {
                            result = tempList.Skip(index1).Take((index2 - index1) + 1).ToList();
                        }
                        else if (index2 < 0 && index1 >= 0)
                        {
                            result = tempList.Where(x => x.OOWNCODE.Trim().StartsWith(strStartClientName)).ToList();
                        }
                        #endregion
                    }
                    else
                    {
                        // filter stated from entered  txtclient code and end code {Specific}
                        if (strStartClientName.Contains("%"))
                        {
                            // Without a local list, a From value containing % becomes one LIKE
                            // pattern. It applies to Oowncode for client forms and to Compcode
                            // otherwise, with single quotes doubled.
                            if (FormName == FormNameDefined.SpanMargin)
                            {
                                if (_FormTypeName == FormTypeName.Client)
                                {
                                    _objClientSpanMarginCriteria.tcMainstring = " and Spanbreak.Oowncode like '" + strStartClientName.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    _objClientSpanMarginCriteria.tcMainstring = " and Spanbreak.Compcode like '" + strStartClientName.Replace("'", "''") + "'";
                                }
                            }
                            else if (FormName == FormNameDefined.UltimateStatus)
                            {
                                if (_FormTypeName == FormTypeName.Client)
                                {
                                }
                                else
                                {
                                }
                            }
                            else if (FormName == FormNameDefined.ClientBill)
                            { 
                            
                            }
                        }
                        else
                        {
                            // Otherwise, span margin matches codes that start with the From text
                            // or the To text, not the codes between them. Example: From 'A1' and
                            // To 'B2' give Oowncode like 'A1%' or like 'B2%'.
                            if (FormName == FormNameDefined.SpanMargin)
                            {
                                if (_FormTypeName == FormTypeName.Client)
                                {
                                    _objClientSpanMarginCriteria.tcMainstring = " and ( Spanbreak.Oowncode like '" + strStartClientName.Trim().Replace("'", "''") + "%' or Spanbreak.Oowncode like '" + strEndClientName.Trim().Replace("'", "''") + "%')";
                                }
                                else
                                {
                                    _objClientSpanMarginCriteria.tcMainstring = " and ( Spanbreak.Compcode like '" + strStartClientName.Trim().Replace("'", "''") + "%' or Spanbreak.Compcode like '" + strEndClientName.Trim().Replace("'", "''") + "%')";
                                }
                            }
                            else if (FormName == FormNameDefined.UltimateStatus)
                            {
                                if (_FormTypeName == FormTypeName.Client)
                                {
                                }
                                else
                                {
                                }
                            }
                        }
                    }

                }

                // Matched rows become 'code,code' for most forms, or 'code,branch;code,branch' for
                // ultimate status, which needs the branch of each client.
                if (result.Count > 0)
                {
                    if (FormName == FormNameDefined.Notional || FormName == FormNameDefined.Transaction || FormName == FormNameDefined.SpanMargin || FormName == FormNameDefined.ClientBill)
                    {
                        lcUdsClients = PrepareClinetCodeString(result);
                    }
                    else if (FormName == FormNameDefined.UltimateStatus)
                    {
                        lcUdsClients = PrepareClinetBrCodeString(result);
                    }
                }
            }
            return lcUdsClients;
        }

        /// <summary>
        /// Joins the OOWNCODE values with commas and drops the final comma. Example: A1 and B2 give
        /// 'A1,B2', and an empty list gives an empty string.
        /// </summary>
        string PrepareClinetCodeString(List<ClientEntity> _listSelectedClients)
        {
            string lcUdsClients = string.Empty;

            if (_listSelectedClients.Count > 0)
            {
                foreach (ClientEntity key in _listSelectedClients)
                {
                    lcUdsClients += string.Format("{0},", key.OOWNCODE);
                }
                if (lcUdsClients.Length > 0)
                {
                    lcUdsClients = lcUdsClients.Substring(0, lcUdsClients.Length - 1);
                }
            }

            return lcUdsClients;
        }
        /// <summary>
        /// Writes a 'code,branch' pair for each row, separated by ';', and drops the final ';'.
        /// Example: A1 in branch X and B2 in branch Y give 'A1,X;B2,Y'.
        /// </summary>
        string PrepareClinetBrCodeString(List<ClientEntity> _listSelectedClients)
        {
            string lcUdsClients = string.Empty;

            if (_listSelectedClients.Count > 0)
            {
                foreach (ClientEntity key in _listSelectedClients)
                {
                    lcUdsClients += string.Format("{0},{1};", key.OOWNCODE, key.BRCODE);
                }
                if (lcUdsClients.Length > 0)
                {
                    lcUdsClients = lcUdsClients.Substring(0, lcUdsClients.Length - 1);
                }
            }

            return lcUdsClients;
        }

        /// <summary>
        /// Returns the first input problem as a message, or an empty string when the input can be
        /// used. The file-name check does not return, so a later selection message replaces it.
        /// With entire accounts ticked, only the file name is checked.
        /// </summary>
        private string ValidateData()
        {
            string lcReturnValue = string.Empty;

            if (txtFileName.Text.Trim() == string.Empty)
            {
                lcReturnValue = "Enter File Name";
            }


            string lcCode = string.Empty;
            // The messages name the code kind: Client, Scrip or Exchange. Dealer forms leave the
            // word empty.
            if (_FormTypeName == FormTypeName.Client)
                lcCode = "Client";
            else if (_FormTypeName == FormTypeName.Security)
                lcCode = "Scrip";
            else if (_FormTypeName == FormTypeName.Exchange)
                lcCode = "Exchange";
            if (chkEntireAccounts != null)
            {
                if (!(chkEntireAccounts.IsChecked.Value))
                {
                    // Code mode needs both From and To codes, and the message says which of the
                    // two is missing.
                    if (chkAlphabeticalSelect.IsChecked == false)
                    {


                        if (txtFrom.Text != null && txtTo.Text != null)
                        {

                            if (txtFrom.Text.Trim() == string.Empty && txtTo.Text.Trim() == string.Empty)
                            {
                                lcReturnValue = string.Format("Enter From {0} code & To {1} Code", lcCode, lcCode);
                                return lcReturnValue;
                            }
                            else if (txtFrom.Text.Trim() == string.Empty)
                            {
                                lcReturnValue = string.Format("Enter From {0} code", lcCode);
                                return lcReturnValue;
                            }
                            else if (txtTo.Text.Trim() == string.Empty)
                            {
                                lcReturnValue = string.Format("Enter To {0} Code", lcCode);
                                return lcReturnValue;
                            }

                        }

                        else
                        {
                            lcReturnValue = string.Format("Enter From {0} code & To {1} Code", lcCode, lcCode);
                            return lcReturnValue;
                        }
                    }
                    else
                    {
                        // Name range needs both the From and To names, which are picked through
                        // the search window.
                        if (chkRange.IsChecked == true)
                        {

                            if (butNameFrom.Text != null && butNameFrom.Text != null)
                            {

                                if (butNameFrom.Text.Trim() == string.Empty && butNameTo.Text.Trim() == string.Empty)
                                {
                                    lcReturnValue = string.Format("Enter From {0} name & To {1} name", lcCode, lcCode);
                                    return lcReturnValue;
                                }
                                else if (butNameFrom.Text.Trim() == string.Empty)
                                {
                                    lcReturnValue = string.Format("Enter From {0} name", lcCode);
                                    return lcReturnValue;
                                }
                                else if (butNameTo.Text.Trim() == string.Empty)
                                {
                                    lcReturnValue = string.Format("Enter To {0} name", lcCode);
                                    return lcReturnValue;
                                }

                            }
                            else
                            {
                                lcReturnValue = string.Format("Enter From {0} name & To {1} name", lcCode, lcCode);
                                return lcReturnValue;
                            }
                        }

                        else
                        {
                            // UDS needs at least one code in the selection box.
                            if (chkUDS.IsChecked == true)
                            {



                                if (butNameFrom.Text != null)
                                {

                                    if (butNameFrom.Text.Trim() == string.Empty)
                                    {
                                        lcReturnValue = string.Format("Enter UDS {0} code", lcCode);
                                        return lcReturnValue;
                                    }



                                }
                                else
                                {
                                    lcReturnValue = string.Format("Enter UDS {0} code", lcCode);
                                    return lcReturnValue;
                                }
                            }
                        }





                    }
                }
            }
            return lcReturnValue;
        }
        /// <summary>
        /// Records which end of the range the pick is for, rebuilds the columns for the code kind,
        /// clears the rows and shows the window. Rows then arrive through the letter buttons.
        /// </summary>
        private void ShowSearch(Boolean RangeSelected)
        {
            IsRangeFromSelected = RangeSelected;
            if (_FormTypeName == FormTypeName.Security)
            {
                GridColumnGeneratorForScrip();
            }
            else if (_FormTypeName == FormTypeName.Client || _FormTypeName == FormTypeName.Exchange || _FormTypeName == FormTypeName.Dealer)
            {
                GridColumnGenerator();
            }
            frmSearch.ItemsSource = null;
            frmSearch.Show();
        }
        private void SetDefaultSettingsNotional()
        {
            
          

            // When both the selected-client and entire-accounts boxes are ticked but the criteria
            // have no client, the code is taken from the item selected in the notional screen's
            // txtAccCode. The transactions screen is not consulted, so transaction forms are
            // unaffected.
            if (chkSelectedClient.IsChecked == true && chkEntireAccounts.IsChecked == true)
            {
                if (_NotionalProfitLossDerScreen != null)
                {
                    
                    if (string.IsNullOrEmpty(_objNotionalPrfLossFilterCriteria.OOWNCODE))
                    {
                        ClientEntity selectedClient = (ClientEntity)_NotionalProfitLossDerScreen.txtAccCode.SelectedItem;
                        _objNotionalPrfLossFilterCriteria.OOWNCODE = Convert.ToString(selectedClient.OOWNCODE);
                    }
                }
            }
        }
        /// <summary>
        /// Order matters here. The default client is filled in before validation. Then
        /// EntireAccounts, page skip and the client filter are written for the chosen mode. Only
        /// after that does output start, because CallFile and CallWindowPreview read those fields.
        /// </summary>
        private void ButtonInfoOK_Click()
        {
            if (FormName == FormNameDefined.Transaction || FormName == FormNameDefined.Notional || FormName == FormNameDefined.ClientBill)
            {
                SetDefaultSettingsNotional();
            }

            string lcClientCodes = string.Empty;
            string lcValidateMessage = ValidateData();
            if (lcValidateMessage == string.Empty)
            {
                // With neither box ticked, a subset is printed: EntireAccounts is 0 and the
                // prepared list becomes the filter. Ultimate status writes the same list into
                // OOWNCODE, ClientFilter and ScripFilter. Span margin passes it only through
                // lcClientCodes and its tcMainstring.
                if (chkSelectedClient.IsChecked == false)
                {
                    if (chkEntireAccounts.IsChecked == false)
                    {
                        if (FormName == FormNameDefined.Notional || FormName == FormNameDefined.Transaction)
                        {
                            _objNotionalPrfLossFilterCriteria.EntireAccounts = 0;
                            if (chkPageSkip.IsChecked == true)
                            {
                                _objNotionalPrfLossFilterCriteria.PageSkipPerClient = 1;
                            }
                            lcClientCodes = PrepareListForPrinting();
                            // OOWNCODE now holds the picked codes. The completion handlers put
                            // lcClientFilter back when they finish.
                            _objNotionalPrfLossFilterCriteria.OOWNCODE = string.Empty;
                            _objNotionalPrfLossFilterCriteria.OOWNCODE = lcClientCodes;
                        }
                        else if (FormName == FormNameDefined.UltimateStatus)
                        {
                            _objUltimateStatusDeliveryCriteria.EntireAccounts = 0;
                            if (chkPageSkip.IsChecked == true)
                            {
                                _objUltimateStatusDeliveryCriteria.PageSkipPerClient = 1;
                            }
                            _objUltimateStatusDeliveryCriteria.OOWNCODE = _objUltimateStatusDeliveryCriteria.ClientFilter = _objUltimateStatusDeliveryCriteria.ScripFilter = lcClientCodes = PrepareListForPrinting();
                        }
                        else if (FormName == FormNameDefined.SpanMargin)
                        {
                            _objClientSpanMarginCriteria.EntireAccounts = 0;
                            if (chkPageSkip.IsChecked == true)
                            {
                                _objClientSpanMarginCriteria.PageSkipPerClient = 1;
                            }
                            lcClientCodes = PrepareListForPrinting();
                        }
                        else if (FormName == FormNameDefined.ClientBill)
                        {
                            _objNotionalPrfLossFilterCriteria.EntireAccounts = 0;
                            if (chkPageSkip.IsChecked == true)
                            {
                                _objNotionalPrfLossFilterCriteria.PageSkipPerClient = 1;
                            }
                            _objNotionalPrfLossFilterCriteria.OOWNCODE = _objNotionalPrfLossFilterCriteria.tcClientfilter = lcClientCodes = PrepareListForPrinting();
                        }
                    }
                    else
                    {
                        // With entire accounts ticked, EntireAccounts is 1 and the code list stays
                        // empty. Ultimate status clears the filter that matches its form type, and
                        // Client's Bill clears tcClientfilter.
                        if (FormName == FormNameDefined.Notional || FormName == FormNameDefined.Transaction)
                        {
                            _objNotionalPrfLossFilterCriteria.EntireAccounts = 1;
                        }
                        else if (FormName == FormNameDefined.UltimateStatus)
                        {
                            _objUltimateStatusDeliveryCriteria.EntireAccounts = 1;
                            if (_objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Client)
                            {
                                _objUltimateStatusDeliveryCriteria.ClientFilter = string.Empty;
                            }
                            else
                            {
                                _objUltimateStatusDeliveryCriteria.ScripFilter = string.Empty;
                            }
                        }
                        else if (FormName == FormNameDefined.SpanMargin)
                        {
                            _objClientSpanMarginCriteria.EntireAccounts = 1;
                        }
                        else if (FormName == FormNameDefined.ClientBill)
                        {
                            _objNotionalPrfLossFilterCriteria.EntireAccounts = 1;
                            _objNotionalPrfLossFilterCriteria.tcClientfilter = string.Empty;
                        }
                    }
                }

                // For ultimate client forms, the filter becomes the first code in OOWNCODE plus
                // the criteria branch. Example: OOWNCODE 'A1' and BrCode 'B01' give 'A1,B01'.
                if (chkSelectedClient.IsChecked == true)
                {
                    if (FormName == FormNameDefined.UltimateStatus)
                    {
                        _objUltimateStatusDeliveryCriteria.EntireAccounts = 0;
                        if (_objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Client)
                        {
                            _objUltimateStatusDeliveryCriteria.OOWNCODE = _objUltimateStatusDeliveryCriteria.ClientFilter = _objUltimateStatusDeliveryCriteria.OOWNCODE.Split(',')[0] + "," + _objUltimateStatusDeliveryCriteria.BrCode;
                        }
                        else if (_objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Security)
                        {
                            _objUltimateStatusDeliveryCriteria.ScripFilter = _objUltimateStatusDeliveryCriteria.OOWNCODE;
                        }
                    }
                    else if (FormName == FormNameDefined.Notional || FormName == FormNameDefined.Transaction)
                    {
                        lcClientCodes = _objNotionalPrfLossFilterCriteria.OOWNCODE;
                    }
                    else if (FormName == FormNameDefined.SpanMargin)
                    {
                        lcClientCodes = _objClientSpanMarginCriteria.OOWNCODE;
                    }
                    else if (FormName == FormNameDefined.ClientBill)
                    {
                        _objNotionalPrfLossFilterCriteria.EntireAccounts = 0;
                        _objNotionalPrfLossFilterCriteria.tcClientfilter = _objNotionalPrfLossFilterCriteria.OOWNCODE;
                    }
                }

                // Page skip is applied here for every mode, including the selected-client and
                // entire-accounts paths that do not set it above.
                if (chkPageSkip.IsChecked == true)
                {
                    if (FormName == FormNameDefined.UltimateStatus) _objUltimateStatusDeliveryCriteria.PageSkipPerClient = 1;
                    else if (FormName == FormNameDefined.Notional || FormName == FormNameDefined.Transaction || FormName == FormNameDefined.ClientBill) _objNotionalPrfLossFilterCriteria.PageSkipPerClient = 1;
                    else if (FormName == FormNameDefined.SpanMargin) _objClientSpanMarginCriteria.PageSkipPerClient = 1;
                }
            }
            else
            {
                // Validation failed, so the message is shown and no service call is made.
                MyMessageHelper.ShowMessage(lcValidateMessage, "Invalid Data", chkEntireAccounts);
                return;
            }

            // Any output other than Window Preview takes the file path, which includes printer and
            // DOS preview.
            if (cboSendOutputto.Text.ToUpperInvariant() != "WINDOW PREVIEW")
            {
                loadingdxform();
                CallFile(lcClientCodes);
            }
            else
            {
                loadingdxform();
                CallWindowPreview(lcClientCodes);
            }
        }
        #endregion
        #region: Event Handler

        #region dataload
        /// <summary>
        /// Stops the timer. On success it unsubscribes and hands the zip to CreateFile, which also
        /// re-enables OK.
        /// </summary>
        private void objQwery_getSpanMarginDosFileCompleted(object sender, getSpanMarginDosFileCompletedEventArgs e)
        {
            ShowLoading(false);
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                objQwery.getSpanMarginDosFileCompleted -= new EventHandler<getSpanMarginDosFileCompletedEventArgs>(objQwery_getSpanMarginDosFileCompleted);
                CreateFile(e.Result.ZipName, e.Result.ZipStream, "Span Margin");
            }
        }
        /// <summary>
        /// Transaction file completion: the same steps as span margin, with CreateFile restoring
        /// the transaction filter afterwards.
        /// </summary>
        private void objQwery_getTransactionDosFileCompleted(object sender, getTransactionDosFileCompletedEventArgs e)
        {
            ShowLoading(false);
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                objQwery.getTransactionDosFileCompleted -= new EventHandler<getTransactionDosFileCompletedEventArgs>(objQwery_getTransactionDosFileCompleted);
                CreateFile(e.Result.ZipName, e.Result.ZipStream, "CLTRANSACTION");
            }
        }
        /// <summary>
        /// Ultimate status file completion. It uses the same pattern and passes the zip to
        /// CreateFile.
        /// </summary>
        private void objQwery_getUltimateDosFileCompleted(object sender, getUltimateDosFileCompletedEventArgs e)
        {
            ShowLoading(false);
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                objQwery.getUltimateDosFileCompleted -= new EventHandler<getUltimateDosFileCompletedEventArgs>(objQwery_getUltimateDosFileCompleted);
                CreateFile(e.Result.ZipName, e.Result.ZipStream, "Ultimate Delivery Status");
            }
        }

        /// <summary>
        /// Closes the dialog and shows the ultimate delivery status preview against its parent. The
        /// preview receives the company header fields, the POA date, the Base64 criteria, the
        /// server file name, the firm, report number 266 and the output level.
        /// </summary>
        private void objReport_GetUltimateReportNameCompleted(object sender, GetUltimateReportNameCompletedEventArgs e)
        {
            Close();
            ShowLoading(false);
            objReport.GetUltimateReportNameCompleted -= new EventHandler<GetUltimateReportNameCompletedEventArgs>(objReport_GetUltimateReportNameCompleted);
            this.ButtonInfOk.IsEnabled = true;
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                ReportPreviewModel reportPreviewModel = new ReportPreviewModel
                {
                    ReportName = "LDAddonModules.Report.Report.QueryData.ClientwiseDetails.GlobalReports.UltimateStatusDeliveryRpt",
                    ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
                };
                string lcOutCriteria = string.Empty;
                reportPreviewModel.Parameters["CompanyName"].Value = CurrentCompany.Companyname;
                reportPreviewModel.Parameters["FinYear"].Value = CurrentCompany.FinancialYear;
                reportPreviewModel.Parameters["Address1"].Value = CurrentCompany.address1.Trim();
                reportPreviewModel.Parameters["Address2"].Value = CurrentCompany.address2.Trim();
                reportPreviewModel.Parameters["TxnDate"].Value = _objUltimateStatusDeliveryCriteria.POADate.ToString("dd/MM/yyyy");

                // The whole criteria object travels in one parameter, as Base64 text of its
                // serialized bytes.
                byte[] serializeCriteria = Serialization.Client.Serialize(_objUltimateStatusDeliveryCriteria);
                reportPreviewModel.Parameters["CustomeParameter"].Value = Convert.ToBase64String(serializeCriteria);
                reportPreviewModel.Parameters["FileName"].Value = e.Result;
                reportPreviewModel.Parameters["FirmSelected"].Value = _objUltimateStatusDeliveryCriteria.FirmNumber;
                reportPreviewModel.Parameters["ReportNo"].Value = "266";
                // OpCriteria 1 is labelled Group Level and every other value Product Level,
                // matching the product code being cleared for 1 in CallWindowPreview.
                if (_objUltimateStatusDeliveryCriteria.OpCriteria == 1)
                {
                    lcOutCriteria = "Group Level";
                }
                else
                {
                    lcOutCriteria = "Product Level";
                }
                reportPreviewModel.Parameters["OutputCriteria"].Value = lcOutCriteria;
                reportPreviewModel.AutoShowParametersPanel = false;
                ReportProgressBar.ShowReport(reportPreviewModel, _UltimateDeliveryStatus, "");
            }
            Close();
        }

        /// <summary>
        /// Closes the dialog, unsubscribes and shows the transaction report preview with the
        /// page-skip flag from the criteria.
        /// </summary>
        private void objReport_GetTxnReportNameCompleted(object sender, ReportDataProxy.GetTxnReportNameCompletedEventArgs e)
        {
            Close();
            objReport.GetTxnReportNameCompleted -= new EventHandler<ReportDataProxy.GetTxnReportNameCompletedEventArgs>(objReport_GetTxnReportNameCompleted);
            ShowLoading(false);
            this.ButtonInfOk.IsEnabled = true;
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                ReportPreviewModel reportPreviewModel = new ReportPreviewModel
                {
                    ReportName = "FenraTo.Web.Reports.QueryData.ClientwiseDetails.Transactions.TransactionReport",
                    ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
                };
                reportPreviewModel.Parameters["CompanyName"].Value = CurrentCompany.Companyname;
                reportPreviewModel.Parameters["FinYear"].Value = CurrentCompany.FinancialYear;
                reportPreviewModel.Parameters["Address1"].Value = CurrentCompany.address1.Trim();
                reportPreviewModel.Parameters["Address2"].Value = CurrentCompany.address2.Trim();
                reportPreviewModel.Parameters["TxnDate"].Value = _objNotionalPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");

                byte[] serializeCriteria = Serialization.Client.Serialize(_objNotionalPrfLossFilterCriteria);
                reportPreviewModel.Parameters["CustomeParameter"].Value = Convert.ToBase64String(serializeCriteria);
                reportPreviewModel.Parameters["FileName"].Value = e.Result;
                reportPreviewModel.Parameters["tnPageSkip"].Value = _objNotionalPrfLossFilterCriteria.PageSkipPerClient;
                reportPreviewModel.AutoShowParametersPanel = false;
                ReportProgressBar.ShowReport(reportPreviewModel, _TransactionsScreen, "");
            }
            // The original filter is restored only when OOWNCODE ended up blank.
            if (string.IsNullOrWhiteSpace(_objNotionalPrfLossFilterCriteria.OOWNCODE))
            {
                _objNotionalPrfLossFilterCriteria.OOWNCODE = lcClientFilter;
            }
            
            Close();

        }
        /// <summary>
        /// Shows the notional profit/loss preview as report 158. Unlike the other preview handlers,
        /// it closes the dialog only at the end.
        /// </summary>
        private void objReport_GetNotionalReportNameCompleted(object sender, ReportDataProxy.GetNotionalReportNameCompletedEventArgs e)
        {
            objReport.GetNotionalReportNameCompleted -= new EventHandler<ReportDataProxy.GetNotionalReportNameCompletedEventArgs>(objReport_GetNotionalReportNameCompleted);
            ShowLoading(false);
            this.ButtonInfOk.IsEnabled = true;
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                ReportPreviewModel reportPreviewModel = new ReportPreviewModel
                {
                    ReportName = "FenraTo.Web.Reports.QueryData.ClientwiseDetails.NotionalProfitLoss.NotionalProfitLossReport",
                    ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
                };
                reportPreviewModel.Parameters["CompanyName"].Value = CurrentCompany.Companyname;
                reportPreviewModel.Parameters["FinYear"].Value = CurrentCompany.FinancialYear;
                reportPreviewModel.Parameters["Address1"].Value = CurrentCompany.address1.Trim();
                reportPreviewModel.Parameters["Address2"].Value = CurrentCompany.address2.Trim();
                reportPreviewModel.Parameters["TxnDate"].Value = _objNotionalPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");

                byte[] serializeCriteria = Serialization.Client.Serialize(_objNotionalPrfLossFilterCriteria);
                reportPreviewModel.Parameters["CustomeParameter"].Value = Convert.ToBase64String(serializeCriteria);
                reportPreviewModel.Parameters["FileName"].Value = e.Result;
                reportPreviewModel.Parameters["ReportNumber"].Value = "158";
                reportPreviewModel.AutoShowParametersPanel = false;
                ReportProgressBar.ShowReport(reportPreviewModel, _NotionalProfitLossDerScreen, "");
            }
            // Whenever an original filter was recorded, it replaces the code list that
            // ButtonInfoOK_Click wrote into OOWNCODE.
            if (!string.IsNullOrWhiteSpace(lcClientFilter))
            {
                _objNotionalPrfLossFilterCriteria.OOWNCODE = lcClientFilter;
            }
            Close();
        }
        /// <summary>
        /// Unsubscribes, closes the dialog and shows the span margin preview with the transaction
        /// date and the Base64 criteria.
        /// </summary>
        private void objReport_GetSpanMarginReportNameCompleted(object sender, GetSpanMarginReportNameCompletedEventArgs e)
        {
            objReport.GetSpanMarginReportNameCompleted -= new EventHandler<GetSpanMarginReportNameCompletedEventArgs>(objReport_GetSpanMarginReportNameCompleted);
            Close();
            ShowLoading(false);
            this.ButtonInfOk.IsEnabled = true;
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                ReportPreviewModel reportPreviewModel = new ReportPreviewModel
                {
                    ReportName = "LDAddonModules.Report.Report.QueryData.ClientwiseDetails.SpanMarginReport",
                    ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
                };
                reportPreviewModel.Parameters["CompanyName"].Value = CurrentCompany.Companyname;
                reportPreviewModel.Parameters["FinYear"].Value = CurrentCompany.FinancialYear;
                reportPreviewModel.Parameters["Address1"].Value = CurrentCompany.address1.Trim();
                reportPreviewModel.Parameters["Address2"].Value = CurrentCompany.address2.Trim();
                reportPreviewModel.Parameters["TxnDate"].Value = _objClientSpanMarginCriteria.TransactionDate.ToString("dd/MM/yyyy");

                byte[] serializeCriteria = Serialization.Client.Serialize(_objClientSpanMarginCriteria);
                reportPreviewModel.Parameters["CustomeParameter"].Value = Convert.ToBase64String(serializeCriteria);
                reportPreviewModel.Parameters["FileName"].Value = e.Result;
                reportPreviewModel.AutoShowParametersPanel = false;
                ReportProgressBar.ShowReport(reportPreviewModel, _SpanMargin, "");
            }
            
            Close();
        }

        /// <summary>
        /// Replaces _listClients with the service rows and shows them in the search window.
        /// </summary>
        private void objQwery_getNetFinalClientListCompleted(object sender, getNetFinalClientListCompletedEventArgs e)
        {
            frmSearch.GridControl.ShowLoadingPanel = false;
            objQwery.getNetFinalClientListCompleted -= new EventHandler<getNetFinalClientListCompletedEventArgs>(objQwery_getNetFinalClientListCompleted);
            // When the call fails, Execute is not reached and _listClients stays this new empty
            // list, so No Data Found is shown.
            _listClients = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listClients, false))
            {
                frmSearch.ItemsSource = _listClients;
            }

            if (_listClients == null || _listClients.Count == 0)
            {
                MyMessageHelper.ShowMessage("No Data Found.");
            }
        }
        /// <summary>
        /// Loads the notional, transaction or bill clients into the search window and also stops
        /// the parent timer.
        /// </summary>
        private void objQwery_getClientListCompleted(object sender, getClientListCompletedEventArgs e)
        {
            frmSearch.GridControl.ShowLoadingPanel = false;
            objQwery.getClientListCompleted -= new EventHandler<getClientListCompletedEventArgs>(objQwery_getClientListCompleted);
            ShowLoading(false);
            // No fresh list is created first, so after an error the previous _listClients remains
            // and the message depends on it.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listClients, false))
            {
                frmSearch.ItemsSource = _listClients;
            }

            if (_listClients == null || _listClients.Count == 0)
            {
                MyMessageHelper.ShowMessage("No Data Found.");
            }
        }
        /// <summary>
        /// Span margin client rows. An error leaves the empty list created just before, which
        /// triggers the message.
        /// </summary>
        private void objQwery_getClientSpanClientListCompleted(object sender, getClientSpanClientListCompletedEventArgs e)
        {
            frmSearch.GridControl.ShowLoadingPanel = false;
            objQwery.getClientSpanClientListCompleted -= new EventHandler<getClientSpanClientListCompletedEventArgs>(objQwery_getClientSpanClientListCompleted);
            _listClients = new List<ClientEntity>();
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listClients, false))
            {
                frmSearch.ItemsSource = _listClients;
            }

            if (_listClients == null || _listClients.Count == 0)
            {
                MyMessageHelper.ShowMessage("No Data Found.");
            }
        }

        /// <summary>
        /// Notional file completion. It restores lcClientFilter even when the call failed.
        /// </summary>
        private void objQwery_getNotionalProfitLossDosFileCompleted(object sender, getNotionalProfitLossDosFileCompletedEventArgs e)
        {
            ShowLoading(false);
            objQwery.getNotionalProfitLossDosFileCompleted -= new EventHandler<getNotionalProfitLossDosFileCompletedEventArgs>(objQwery_getNotionalProfitLossDosFileCompleted);
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                CreateFile(e.Result.ZipName, e.Result.ZipStream, "Notional Profit Loss");
            }
            if (!string.IsNullOrWhiteSpace(lcClientFilter))
            {
                _objNotionalPrfLossFilterCriteria.OOWNCODE = lcClientFilter;
            }
        }
       
        #endregion
        #region client bill
        /// <summary>
        /// Shows up to two previews for one result file: a derivatives report when the derivatives
        /// count is above zero and a cash report when the cash count is above zero. Closing the
        /// dialog and re-enabling OK happen first.
        /// </summary>
        private void objReport_getClientBillRptCompleted(object sender, getClientBillRptCompletedEventArgs e)
        {
            objReport.getClientBillRptCompleted -= new EventHandler<getClientBillRptCompletedEventArgs>(objReport_getClientBillRptCompleted);
            Close();
            ShowLoading(false);
            this.ButtonInfOk.IsEnabled = true;
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {


                ReportPreviewModel reportPreviewModel_D = new ReportPreviewModel();
                ReportPreviewModel reportPreviewModel_C = new ReportPreviewModel();
                double rcCount_D = 0;
                double rcCount_C = 0;
                // Counts come from e.tcRecordCount as 'derivatives|cash'. Example: '3|0' shows
                // only the derivatives report.
                if (!string.IsNullOrEmpty(e.tcRecordCount))
                {
                    string[] RcCountArr = e.tcRecordCount.Split(new string[] { "|" }, StringSplitOptions.None);
                    rcCount_D = Convert.ToDouble(RcCountArr[0]);
                    rcCount_C = Convert.ToDouble(RcCountArr[1]);
                }
                else
                {
                    if (_listGetClientBillEntity != null)
                    {
                        // Without a service count, the bill rows from the parent are used: FU book
                        // types count as derivatives, and everything except FU and YF counts as
                        // cash.
                        List<GetClientBill> tmpD = _listGetClientBillEntity.Where(p => p.CBOOKTYPECODE == "FU").ToList();
                        List<GetClientBill> tmpC = _listGetClientBillEntity.Where(p => p.CBOOKTYPECODE != "FU" && p.CBOOKTYPECODE != "YF").ToList();
                        rcCount_D = tmpD.Count;
                        rcCount_C = tmpC.Count;
                    }
                }

                if (rcCount_D > 0)
                {
                    reportPreviewModel_D.ReportName = "FenraTo.Report.Report.MainReport.ClientBillDerivatives";
                    reportPreviewModel_D.ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance;
                    reportPreviewModel_D.Parameters["pcCompanyName"].Value = CurrentCompany.Companyname;
                    reportPreviewModel_D.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;

                    reportPreviewModel_D.Parameters["CompanyAdd1"].Value = CurrentCompany.address1.Trim();
                    reportPreviewModel_D.Parameters["CompanyAdd2"].Value = CurrentCompany.address2.Trim();

                    byte[] serializeCriteria = Serialization.Client.Serialize(_objNotionalPrfLossFilterCriteria);
                    reportPreviewModel_D.Parameters["CustomeParameter"].Value = Convert.ToBase64String(serializeCriteria);
                    reportPreviewModel_D.Parameters["lcFileName"].Value = e.Result;
                    reportPreviewModel_D.Parameters["tnPageSkip"].Value = _objNotionalPrfLossFilterCriteria.PageSkipPerClient;
                    reportPreviewModel_D.Parameters["DerSettlementDate"].Value = _objNotionalPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");
                    ReportProgressBar.ShowReport(reportPreviewModel_D, _TransactionsScreen, "Client Bill Derivatives Report");

                }
                if (rcCount_C > 0)
                {
                    reportPreviewModel_C.ReportName = "FenraTo.Report.Report.MainReport.ClientBillReport";
                    reportPreviewModel_C.ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance;
                    reportPreviewModel_C.Parameters["pcCompanyName"].Value = CurrentCompany.Companyname;
                    reportPreviewModel_C.Parameters["lcFinancialYear"].Value = CurrentCompany.FinancialYear;

                    reportPreviewModel_C.Parameters["CompanyAdd1"].Value = CurrentCompany.address1.Trim();
                    reportPreviewModel_C.Parameters["CompanyAdd2"].Value = CurrentCompany.address2.Trim();

                    byte[] serializeCriteria = Serialization.Client.Serialize(_objNotionalPrfLossFilterCriteria);
                    reportPreviewModel_C.Parameters["CustomeParameter"].Value = Convert.ToBase64String(serializeCriteria);
                    reportPreviewModel_C.Parameters["lcFileName"].Value = e.Result;
                    reportPreviewModel_C.Parameters["tnPageSkip"].Value = _objNotionalPrfLossFilterCriteria.PageSkipPerClient;
                    reportPreviewModel_C.Parameters["DSettlementDate"].Value = _objNotionalPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");
                    ReportProgressBar.ShowReport(reportPreviewModel_C, _TransactionsScreen, "Client Bill Cash Report");
                }
            }
            // The picked list is replaced by the original filter when OOWNCODE is blank or longer
            // than 10 characters.
            if (string.IsNullOrWhiteSpace(_objNotionalPrfLossFilterCriteria.OOWNCODE) || _objNotionalPrfLossFilterCriteria.OOWNCODE.Length > 10)
            {
                _objNotionalPrfLossFilterCriteria.OOWNCODE = lcClientFilter;
            }
        }

        /// <summary>
        /// Bill print completion. On success it goes through CreateClientBillFile, which asks for
        /// confirmation before saving or showing a DOS preview.
        /// </summary>
        void objMain_getClientBillDosPrintCompleted(object sender, getClientBillDosPrintCompletedEventArgs e)
        {
            objMain.getClientBillDosPrintCompleted -= new EventHandler<getClientBillDosPrintCompletedEventArgs>(objMain_getClientBillDosPrintCompleted);
            ShowLoading(false);
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                CreateClientBillFile(e.Result.ZipName, e.Result.ZipStream, "Client Bill Status");
            }
        }

        /// <summary>
        /// Shows the Shares I/O preview with the start, end and market dates and PickupLtp as Yes
        /// or No.
        /// </summary>
        private void objReport_GetShareIOReportNameCompleted(object sender, GetShareIOReportNameCompletedEventArgs e)
        {
            Close();
            ShowLoading(false);
            objReport.GetShareIOReportNameCompleted -= new EventHandler<GetShareIOReportNameCompletedEventArgs>(objReport_GetShareIOReportNameCompleted);
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                ReportPreviewModel reportPreviewModel = new ReportPreviewModel
                {
                    ReportName = "FenraTo.Web.Reports.QueryData.ClientwiseDetails.ShareIODemat.ShareIODematRpt",
                    ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
                };
                reportPreviewModel.Parameters["CompanyName"].Value = CurrentCompany.Companyname;
                reportPreviewModel.Parameters["FinYear"].Value = CurrentCompany.FinancialYear;
                reportPreviewModel.Parameters["Address1"].Value = CurrentCompany.address1.Trim();
                reportPreviewModel.Parameters["Address2"].Value = CurrentCompany.address2.Trim();
                reportPreviewModel.Parameters["StartDate"].Value = _objNotionalPrfLossFilterCriteria.StartDate.ToString("dd/MM/yyyy");
                reportPreviewModel.Parameters["EndDate"].Value = _objNotionalPrfLossFilterCriteria.EndDate.ToString("dd/MM/yyyy");
                reportPreviewModel.Parameters["MarketDate"].Value = _objNotionalPrfLossFilterCriteria.TransactionDate.ToString("dd/MM/yyyy");

                byte[] serializeCriteria = Serialization.Client.Serialize(_objNotionalPrfLossFilterCriteria);
                reportPreviewModel.Parameters["CustomeParameter"].Value = Convert.ToBase64String(serializeCriteria);
                reportPreviewModel.Parameters["FileName"].Value = e.Result;
                reportPreviewModel.Parameters["PickupLtp"].Value = _objNotionalPrfLossFilterCriteria.Pickltp?"Yes":"No";
                reportPreviewModel.AutoShowParametersPanel = false;
                ReportProgressBar.ShowReport(reportPreviewModel, _NotionalProfitLossDerScreen, "");
            }
        }

        /// <summary>
        /// Shares I/O file completion. It writes the zip through CreateFile.
        /// </summary>
        private void objQwery_getShareIODematDosFileCompleted(object sender, getShareIODematDosFileCompletedEventArgs e)
        {
            ShowLoading(false);
            objQwery.getShareIODematDosFileCompleted -= new EventHandler<getShareIODematDosFileCompletedEventArgs>(objQwery_getShareIODematDosFileCompleted);
            // e.Result is read only when the call succeeded; ErrorHandle reports a failed call.
            if (DeCompressor.ErrorHandle(e.Error, ""))
            {
                CreateFile(e.Result.ZipName, e.Result.ZipStream, "ShareI/O Demat");
            }
        }

        #endregion
        #region contol event handler
        /// <summary>
        /// Returns focus to the output combo after the search window closes, whether or not a pick
        /// was made.
        /// </summary>
        void frmSearch_Closed(object sender, EventArgs e)
        {
            cboSendOutputto.Focus();
        }
        /// <summary>
        /// Handles the search window's letter buttons; Confirm is ignored. With a local list it
        /// filters in memory: All sorts by FIBSACCT, 0-9 keeps names whose first character code is
        /// below 65 or above 90, and a letter keeps names starting with it. Without a local list,
        /// the choice becomes an SQL fragment on Ldfibs.Fibsacct.
        /// </summary>
        void frmSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            frmSearch.ItemsSource = null;

            ContentControl radioButton = (ContentControl)sender;

            string lcFilter = radioButton.Content.ToString();
            if (lcFilter != "Confirm")
            {
                if (!IsClientListEmpty)
                {
                    if (lcFilter == "All")
                    {


                        var result = _listClients.OrderBy(p => p.FIBSACCT);

                        frmSearch.ItemsSource = result.ToList();
                        if (result == null || result.Count() == 0)
                        {
                            MyMessageHelper.ShowMessage("No Data Found.");
                        }

                    }
                    else
                    {
                        if (lcFilter == "0-9")
                        {
                            // The first character of FIBSACCT is read as an integer character
                            // code. Example: '3M' (51) is kept and 'Beta' (66) is not.
                            var result = _listClients.Select(p => new { p, i = (int)p.FIBSACCT.Substring(0, 1).ToCharArray().First() })
                     .Where(a => (a.i < 65 || a.i > 90))
                     .OrderBy(a => a.p.FIBSACCT).Select(a => a.p);

                            frmSearch.ItemsSource = result.ToList();
                            if (result == null || result.Count() == 0)
                            {
                                MyMessageHelper.ShowMessage("No Data Found.");
                            }
                        }
                        else
                        {
                            var result = _listClients.Where(p => p.FIBSACCT.StartsWith(lcFilter))
                                .OrderBy(p => p.FIBSACCT);

                            frmSearch.ItemsSource = result.ToList();
                            if (result == null || result.Count() == 0)
                            {
                                MyMessageHelper.ShowMessage("No Data Found.");
                            }
                        }

                    }

                }
                else
                {
                    if (lcFilter == "All")
                    {
                        // All becomes a single space, which adds no extra condition to the loaded
                        // query.
                        lcFilter = " ";
                    }
                    else
                    {
                        if (lcFilter.Trim() != string.Empty)
                        {
                            if (lcFilter == "0-9")
                            {
                                // The server-side 0-9 filter uses the same 65 to 90 bounds on the
                                // first character as the in-memory filter.
                                lcFilter = " And ASCII(Ldfibs.Fibsacct) NOT BETWEEN 65 and 90  ";
                            }
                            else
                            {
                                lcFilter = " And Ldfibs.Fibsacct like '" + lcFilter + "%' ";
                            }
                        }
                    }
                    // The fragment goes to the loader of the current form, which subscribes the
                    // matching completion handler.
                    if (FormName == FormNameDefined.Notional || FormName == FormNameDefined.Transaction || FormName == FormNameDefined.ClientBill)
                    {
                        LoadNotioalClientList(lcFilter);
                    }
                    else if (FormName == FormNameDefined.UltimateStatus)
                    {
                        LoadUltimateClientList(lcFilter);
                    }
                    else if (FormName == FormNameDefined.SpanMargin)
                    {
                        LoadSpanClientList(lcFilter);
                    }
                }
            }
        }
        /// <summary>
        /// Applies the rows chosen in the search window, then closes it. In range mode the focused
        /// row fills the From or To end, and a pick that would put From after To is refused. In UDS
        /// mode every ticked NSelect row is merged into the selection box.
        /// </summary>
        void frmSearch_SearchDone(Boolean completedWork)
        {
            if (completedWork)
            {
                if (chkRange.IsChecked == true)
                {

                    // Only a valid focused row is used, so closing the window without a focused
                    // row changes nothing.
                    if (frmSearch.GridControl.IsValidRowHandle(frmSearch.TableView.FocusedRowHandle))
                    {

                        ClientEntity rcSlectedItem = frmSearch.GridControl.SelectedItem as ClientEntity;
                        if (IsRangeFromSelected)
                        {
                            if (butNameTo.Text.Trim() != string.Empty)
                            {
                                // Example: with To set to 'M', picking 'P' for From gives a
                                // negative result from Compare('M', 'P'), so From is cleared with
                                // a message.
                                if (string.Compare(butNameTo.Text, rcSlectedItem.FIBSACCT) < 0)
                                {
                                    MyMessageHelper.ShowMessage("Start Account Name Should be small than End Account Name", butNameFrom);
                                    butNameFrom.Text = string.Empty;

                                }

                                else
                                {
                                    butNameFrom.Text = rcSlectedItem.FIBSACCT;
                                    txtFromClientCode.Text = rcSlectedItem.OOWNCODE;
                                }
                            }
                            else
                            {
                                butNameFrom.Text = rcSlectedItem.FIBSACCT;
                                txtFromClientCode.Text = rcSlectedItem.OOWNCODE;
                            }
                        }
                        else
                        {
                            // The To end is set only when a From name exists and sorts at or
                            // before the picked name.
                            if (butNameFrom.Text.Trim() != string.Empty)
                            {
                                if (string.Compare(butNameFrom.Text, rcSlectedItem.FIBSACCT) > 0)
                                {
                                    MyMessageHelper.ShowMessage("End Account Name Should be greater than Start Account Name", butNameTo);
                                    butNameTo.Text = string.Empty;
                                }
                                else
                                {
                                    butNameTo.Text = rcSlectedItem.FIBSACCT;
                                    txtToClientCode.Text = rcSlectedItem.OOWNCODE;
                                }
                            }
                        }
                    }
                }
                else
                {

                    
                    if (chkUDS.IsChecked == true)
                    {
                        
                        List<ClientEntity> result = new List<ClientEntity>();

                        
                        string lcFilterKey = string.Empty;
                        // molSelectedItems maps keys to lists of rows. All the lists are gathered,
                        // and only rows with NSelect ticked become codes.
                        for (int ilop = 0; ilop < frmSearch.molSelectedItems.Count; ilop++)
                        {

                            var tmpKey = frmSearch.molSelectedItems.ElementAt(ilop);
                            foreach (var item in (tmpKey.Value as IList<Object>))
                            {
                                result.Add(item as ClientEntity);
                            }

                        }                        

                        foreach (ClientEntity key in result.ToList())
                        {
                            if (key.NSelect)
                            {
                                lcFilterKey += key.OOWNCODE + ",";
                            }
                        }

                        // FormatUDSFiled adds only codes not already in the box, so repeated picks
                        // do not duplicate entries.
                        butNameFrom.Text = FormatUDSFiled(butNameFrom.Text.Trim(), lcFilterKey);
                    }
                }

                frmSearch.ItemsSource = null;
                frmSearch.Close();
                completedWork = false;
                cboSendOutputto.Focus();
            }
        }

        /// <summary>
        /// File output makes the file name read-only, and both preview modes make the copy count
        /// read-only.
        /// </summary>
        private void cboSendOutputto_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            this.txtFileName.IsReadOnly = cboSendOutputto.Text.ToUpperInvariant() == "FILE";
            this.spNoOfCopies.IsReadOnly = (cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW" || cboSendOutputto.Text.ToUpperInvariant() == "WINDOW PREVIEW");
        }
        /// <summary>
        /// Space opens or closes the output list's popup, so it can be used from the keyboard.
        /// </summary>
        private void cboSendOutputto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (!cboSendOutputto.IsPopupOpen)
                    cboSendOutputto.IsPopupOpen = true;
                else
                    cboSendOutputto.IsPopupOpen = false;
            }
        }
        /// <summary>
        /// Captures the checkbox when it loads, then resets the selection controls.
        /// </summary>
        private void chkAlphabeticalSelects_Loaded(object sender, RoutedEventArgs e)
        {
            chkAlphabeticalSelect = (CheckEdit)sender;
            DisabledAllControls();
        }
        /// <summary>
        /// Name selection replaces code selection. The code boxes are cleared and disabled, and the
        /// name buttons and both mode boxes become available.
        /// </summary>
        private void chkAlphabeticalSelects_Checked(object sender, RoutedEventArgs e)
        {
            this.txtTo.IsEnabled = this.txtFrom.IsEnabled = false;
            butNameFrom.Text = butNameTo.Text = this.txtTo.Text = this.txtFrom.Text = string.Empty;
            butNameFrom.IsEnabled = butNameTo.IsEnabled = chkRange.IsEnabled = true;
            chkUDS.IsEnabled = true;
        }
        /// <summary>
        /// Returns to code entry. The name fields are cleared and the name and mode controls are
        /// disabled.
        /// </summary>
        private void chkAlphabeticalSelects_Unchecked(object sender, RoutedEventArgs e)
        {
            this.txtTo.IsEnabled = this.txtFrom.IsEnabled = true;
            butNameFrom.Text = butNameTo.Text = string.Empty;
            butNameFrom.IsEnabled = butNameTo.IsEnabled = chkUDS.IsEnabled = false;
            chkRange.IsEnabled = false;
        }
        /// <summary>
        /// Range and UDS are mutually exclusive. Checking one unchecks the other, and unchecking
        /// one checks the other, so after the first change exactly one stays ticked.
        /// </summary>
        private void chkRange_Checked(object sender, RoutedEventArgs e)
        {
            chkUDS.IsChecked = false;

            this.layItemTo.Visibility = Visibility.Visible;
            this.layItemFrom.Label = "From";
            this.butNameFrom.Text = this.butNameTo.Text = string.Empty;
            // In range mode From can only be filled by picking in the search window, so typing and
            // masking are turned off.
            butNameFrom.IsTextEditable = false;
            butNameFrom.IsReadOnly = true;
            butNameFrom.MaskType = DevExpress.Xpf.Editors.MaskType.None;
        }
        private void chkRange_Loaded(object sender, RoutedEventArgs e)
        {
            chkRange = (CheckEdit)sender;
            DisabledAllControls();
        }
        private void chkRange_Unchecked(object sender, RoutedEventArgs e)
        {
            chkUDS.IsChecked = true;
        }
        private void chkUDS_Checked(object sender, RoutedEventArgs e)
        {
            chkRange.IsChecked = false;
            // UDS hides the To item and turns From into a typed code list.
            this.layItemTo.Visibility = Visibility.Collapsed;
            this.layItemFrom.Label = "Selection :";
            this.butNameFrom.Text = this.butNameTo.Text = string.Empty;
            butNameFrom.IsTextEditable = true;
            butNameFrom.IsReadOnly = false;
            // The mask allows up to 300 characters from upper-case letters, digits, spaces and
            // commas, which fits comma lists such as 'A1,B2'.
            butNameFrom.MaskType = DevExpress.Xpf.Editors.MaskType.RegEx;
            butNameFrom.Mask = "[A-Z 0-9,]{0,300}";
        }
        private void chkUDS_Unchecked(object sender, RoutedEventArgs e)
        {
            chkRange.IsChecked = true;
        }
        private void chkUDS_Loaded(object sender, RoutedEventArgs e)
        {
            chkUDS = (CheckEdit)sender;
            DisabledAllControls();
        }

        /// <summary>
        /// Opens the search window for the From end of the range.
        /// </summary>
        private void ButtonInfo_Click(object sender, RoutedEventArgs e)
        {
           
            ShowSearch(true);
        }
        /// <summary>
        /// Opens the search window for the To end of the range.
        /// </summary>
        private void ButtonInfo_Click_1(object sender, RoutedEventArgs e)
        {
            ShowSearch(false);
        }
        /// <summary>
        /// Forces name mode, which runs its Checked handler, then applies EnabledControls(true) and
        /// clears all entered names and codes.
        /// </summary>
        private void chkEntireAccounts_Checked(object sender, RoutedEventArgs e)
        {
            if (chkAlphabeticalSelect != null)
            {
                chkAlphabeticalSelect.IsChecked = true;
            }
            // The code boxes are not touched here because the alphabetical handler has already
            // disabled them.
            EnabledControls(true);
            butNameFrom.Text = butNameTo.Text = this.txtTo.Text = this.txtFrom.Text = string.Empty;
        }
        private void chkEntireAccounts_Unchecked(object sender, RoutedEventArgs e)
        {
            EnabledControls(false);
        }
        /// <summary>
        /// Captures the box when it loads. It starts disabled when a local client list exists, and
        /// unticking selected client enables it later.
        /// </summary>
        private void chkEntireAccounts_Loaded(object sender, RoutedEventArgs e)
        {
            chkEntireAccounts = (CheckEdit)sender;

            if (!IsClientListEmpty)
            {
                chkEntireAccounts.IsEnabled = false;
            }
            DisabledAllControls();
        }
        /// <summary>
        /// Ticking selected client also ticks entire accounts. With a local list, entire accounts
        /// is locked and the selection controls are disabled; otherwise the controls are reset
        /// through EnabledControls(false).
        /// </summary>
        private void chkSelectedClient_Checked(object sender, RoutedEventArgs e)
        {
            if (chkEntireAccounts != null)
            {
                if (_listClients.Count > 0)
                {
                    chkEntireAccounts.IsEnabled = false;
                    chkEntireAccounts.IsChecked = true;
                    DisabledAllControls();
                }
                else
                {
                    chkEntireAccounts.IsChecked = true;
                    EnabledControls(false);
                }
            }
        }
        /// <summary>
        /// Unticking selected client makes the entire-accounts choice available again.
        /// </summary>
        private void chkSelectedClient_Unchecked(object sender, RoutedEventArgs e)
        {
            if (chkEntireAccounts != null)
            {
                chkEntireAccounts.IsEnabled = true;
            }
        }
        /// <summary>
        /// Focus is set through Dispatcher.BeginInvoke, so it runs after the current Loaded
        /// processing finishes.
        /// </summary>
        private void layoutControl1_Loaded(object sender, RoutedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                cboSendOutputto.Focus();
            }));
        }

        /// <summary>
        /// Removes the handlers attached to the search window, service clients, checkboxes, buttons
        /// and layout, and aborts any service clients still held. It then clears references to the
        /// parents, criteria, lists and controls.
        /// </summary>
        public void Dispose()
        {
            _listClients = null;
            _listGetClientBillEntity = null;

            _objNotionalPrfLossFilterCriteria = null;
            _objUltimateStatusDeliveryCriteria = null;
            _objClientSpanMarginCriteria = null;

            _NotionalProfitLossDerScreen = null;
            _TransactionsScreen = null;
            _UltimateDeliveryStatus = null;
            _SpanMargin = null;

            chkAlphabeticalSelect = null;
            chkRange = null;
            chkUDS = null;
            chkEntireAccounts = null;

            // The search window handlers are removed before the reference is dropped, so the
            // window no longer calls into this control.
            if (frmSearch != null)
            {
                frmSearch.RadioButtonChecked -= new EventHandler(frmSearch_RadioButtonChecked);
                frmSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(frmSearch_SearchDone);
                frmSearch.Closed -= new EventHandler(frmSearch_Closed);
                frmSearch = null;
            }
            grdColumnGenerate = null;

            _ClientFilter = null;
            lcClientFilter = null;

            lcFieldHeader = null;
            lcFieldName = null;
            lnColumnWidth = null;
            lcDataType = null;
            lcColumnVisible = null;
            lcColumnSummary = null;
            // Each held client is aborted, then every completion handler this class may have
            // subscribed on it is removed.
            if (objQwery != null)
            {
                objQwery.Abort();
                objQwery.getClientListCompleted -= new EventHandler<getClientListCompletedEventArgs>(objQwery_getClientListCompleted);
                objQwery.getNetFinalClientListCompleted -= new EventHandler<getNetFinalClientListCompletedEventArgs>(objQwery_getNetFinalClientListCompleted);
                objQwery.getTransactionDosFileCompleted -= new EventHandler<getTransactionDosFileCompletedEventArgs>(objQwery_getTransactionDosFileCompleted);
                objQwery.getUltimateDosFileCompleted -= new EventHandler<getUltimateDosFileCompletedEventArgs>(objQwery_getUltimateDosFileCompleted);
                objQwery.getSpanMarginDosFileCompleted -= new EventHandler<getSpanMarginDosFileCompletedEventArgs>(objQwery_getSpanMarginDosFileCompleted);
                objQwery.getClientSpanClientListCompleted -= new EventHandler<getClientSpanClientListCompletedEventArgs>(objQwery_getClientSpanClientListCompleted);
                objQwery.getNotionalProfitLossDosFileCompleted -= new EventHandler<getNotionalProfitLossDosFileCompletedEventArgs>(objQwery_getNotionalProfitLossDosFileCompleted);
                objQwery.getShareIODematDosFileCompleted -= new EventHandler<getShareIODematDosFileCompletedEventArgs>(objQwery_getShareIODematDosFileCompleted);

                objQwery = null;

            }
            if (objReport != null)
            {
                objReport.Abort();
                objReport.GetTxnReportNameCompleted -= new EventHandler<ReportDataProxy.GetTxnReportNameCompletedEventArgs>(objReport_GetTxnReportNameCompleted);
                objReport.GetUltimateReportNameCompleted -= new EventHandler<GetUltimateReportNameCompletedEventArgs>(objReport_GetUltimateReportNameCompleted);
                objReport.GetSpanMarginReportNameCompleted -= new EventHandler<GetSpanMarginReportNameCompletedEventArgs>(objReport_GetSpanMarginReportNameCompleted);
                objReport.GetNotionalReportNameCompleted -= new EventHandler<ReportDataProxy.GetNotionalReportNameCompletedEventArgs>(objReport_GetNotionalReportNameCompleted);
                objReport.getClientBillRptCompleted -= new EventHandler<getClientBillRptCompletedEventArgs>(objReport_getClientBillRptCompleted);
                objReport.GetShareIOReportNameCompleted -= new EventHandler<GetShareIOReportNameCompletedEventArgs>(objReport_GetShareIOReportNameCompleted);
                objReport = null;
            }
            if (objMain != null)
            {
                objMain.Abort();
                objMain.getClientBillDosPrintCompleted -= new EventHandler<getClientBillDosPrintCompletedEventArgs>(objMain_getClientBillDosPrintCompleted);

                objMain = null;
            }
            if (chkEntireAccounts != null)
            {

                chkEntireAccounts.Checked -= new RoutedEventHandler(chkEntireAccounts_Checked);
                chkEntireAccounts.Unchecked -= new RoutedEventHandler(chkEntireAccounts_Unchecked);
                chkEntireAccounts.Loaded -= new RoutedEventHandler(chkEntireAccounts_Loaded);

            }
            if (chkUDS != null)
            {

                chkUDS.Checked -= new RoutedEventHandler(chkUDS_Checked);
                chkUDS.Unchecked -= new RoutedEventHandler(chkUDS_Unchecked);
                chkUDS.Loaded -= new RoutedEventHandler(chkUDS_Loaded);

            }
            if (chkRange != null)
            {
                chkRange.Checked -= new RoutedEventHandler(chkRange_Checked);
                chkRange.Unchecked -= new RoutedEventHandler(chkRange_Unchecked);
                chkRange.Loaded -= new RoutedEventHandler(chkRange_Loaded);
            }
            cboSendOutputto.SelectedIndexChanged -= new RoutedEventHandler(cboSendOutputto_SelectedIndexChanged);
            cboSendOutputto.KeyDown -= new KeyEventHandler(cboSendOutputto_KeyDown);
            if (chkAlphabeticalSelect != null)
            {
                chkAlphabeticalSelect.Checked -= new RoutedEventHandler(chkAlphabeticalSelects_Checked);
                chkAlphabeticalSelect.Loaded -= new RoutedEventHandler(chkAlphabeticalSelects_Loaded);
                chkAlphabeticalSelect.Unchecked -= new RoutedEventHandler(chkAlphabeticalSelects_Unchecked);
            }
            // The checkbox handler is removed only when the control is still present, since fields
            // may already be null.
            if (chkSelectedClient != null)
            {
                chkSelectedClient.Checked -= new RoutedEventHandler(chkSelectedClient_Checked);
                chkSelectedClient.Unchecked -= new RoutedEventHandler(chkSelectedClient_Unchecked);
            }
            if (ButtonInfo1 != null)
            {
                ButtonInfo1.Click -= new RoutedEventHandler(ButtonInfo_Click);
                ButtonInfo2.Click -= new RoutedEventHandler(ButtonInfo_Click_1);
            }
            LayoutRoot.Loaded -= new RoutedEventHandler(layoutControl1_Loaded);

            LayoutRoot = null;
            layoutGroup1 = null;
            layoutGroup3 = null;
            layoutItem1 = null;
            cboSendOutputto = null;
            layoutItem2 = null;
            txtFileName = null;
            layoutItem3 = null;
            spNoOfCopies = null;
            layoutItem5 = null;
            chkPageSkip = null;
            lcSelectedClient = null;
            chkSelectedClient = null;
            lytIncludebf = null;
            chkIncludebf = null;
            layoutGroup11 = null;
            layoutGroup12 = null;
            layoutItem18 = null;
            txtFrom = null;
            layoutItem19 = null;
            txtTo = null;
            layGroupRangeUDS = null;
            layItemFrom = null;
            butNameFrom = null;
            ButtonInfo1 = null;
            layoutItem22 = null;
            txtFromClientCode = null;
            layItemTo = null;
            butNameTo = null;
            ButtonInfo2 = null;
            layoutItem23 = null;
            txtToClientCode = null;
            layoutGroup6 = null;
            ButtonInfOk = null;
        }

        /// <summary>
        /// IBaseControl members that this dialog does not use return null or do nothing.
        /// DefaultFocusableControl points at the output combo, which is also the control that gets
        /// focus on load.
        /// </summary>
        public string GetTitle()
        {
            return null;
        }

        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return cboSendOutputto; }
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

        #endregion



        #endregion
    }
}
