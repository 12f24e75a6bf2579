/*
 * Shows a delivery-versus-shares comparison grid for one account at a time, either client-wise or
 * scrip-wise depending on the FormType passed to the constructor. Construction starts an async
 * load of firm and product lists, sets up the shared criteria object that LayoutRoot binds to, and
 * builds the grid columns. The info button validates firm and product and then fetches the account
 * list into the lookup and pager. Choosing an account copies its code, name and branch into the
 * criteria and requests report rows, which go to the main grid, or to a browse popup while
 * IsBrowseClick is set. Double-clicking a row fetches that settlement's dates and opens a
 * transaction register tab. Every service call creates a new proxy in objqwery, subscribes its
 * completion handler, and that handler unsubscribes itself.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Input;
using Model;
using FenraTo.QueryDataProxy;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using FenraTo;
using AppControls;
using FenraTo.ReportDataProxy;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports
{
    public partial class GlobalDeliveryShares : BaseControl, IBaseControl
    {
        /// <summary>
        /// Chosen once in the constructor; labels, sorting options, grid columns, angle selections
        /// and filter building all branch on it.
        /// </summary>
        private FormTypeName formType;
        public FormTypeName FormType
        { get { return formType; } set { formType = value; } }

        /// <summary>
        /// lcFirmFilter is empty when the chosen firm is the logged-in company's firm, otherwise
        /// the firm text; it is the last argument of the report query. lcClientCode holds the code
        /// that the scrip-wise client list is narrowed to.
        /// </summary>
        string lcFirmFilter = string.Empty, lcClientCode = string.Empty, lcClientName = string.Empty;
        /// <summary>
        /// Secondary filter values set by getUltimateDelivery: tcScripCode in client-wise mode,
        /// tcClientcode in scrip-wise mode, and lcBrCode as the branch paired with tcClientcode.
        /// </summary>
        string tcScripCode = string.Empty, tcClientcode = string.Empty, lcBrCode = string.Empty;
        List<tbllds> lstShortcutInfo = new List<tbllds>();
        private List<FinancialSorting> _listFinancialSorting = null;
        private List<AllCompanies> listFirmDetails = null;
        private List<ProductMaster> listProduct = null;
        protected internal List<ClientEntity> listClients = null;
        protected internal List<NotionalProfitLossDerEntity> listNetFinalDel = null;
        /// <summary>
        /// Bound as LayoutRoot's DataContext, so the bound controls and the code read and write the
        /// same selection: account code and name, branch, product codes, POA date and angle
        /// selections.
        /// </summary>
        protected internal UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria = null;
        private BrowsePopup mSearchBox = null;
        /// <summary>
        /// When true, the next report result goes to the browse popup and the single-account filter
        /// is cleared; the Demat completion handler sets it back to false.
        /// </summary>
        private bool IsBrowseClick = false;
        /// <summary>
        /// Replaced by a new proxy on every request. Completion handlers and Dispose unsubscribe
        /// through this field, so they act on whichever proxy it holds at that moment.
        /// </summary>
        private QueryDataServiceClient objqwery = null;
        private ReportDataServiceClient objReport = null;
        private List<SettleDateSc> _listSettleDate = null;
        private string tcExchange = string.Empty;
        private string tcBookType = string.Empty;
        private int tnSettlement = 0;
        /// <summary>
        /// Taken from the double-clicked row and handed to the register tab; CallNetFinalDelivery
        /// declares locals with the same names, so its filters never touch these fields.
        /// </summary>
        private string tcClientFilter = string.Empty, tcScripFilter = string.Empty;
        /// <summary>
        /// Start and end of the double-clicked row's settlement, taken from the first settle-date
        /// row.
        /// </summary>
        private DateTime tdStartDate, tdEndDate;
        private FenraTo.MainReport.TransactionBook _objNormalRegister;
        /// <summary>
        /// FormType must be set before AddDefaultDetails and GridColumnGenerator, because both
        /// branch on it. The firm and product load started by FillCombo writes ProductCode into the
        /// criteria object, so that object has to exist from AddDefaultDetails by the time the
        /// result arrives. Export starts disabled and is enabled only after report rows load.
        /// </summary>
        public GlobalDeliveryShares(FormTypeName _FormType)
        {
            InitializeComponent();
            ShortCutBind();
            _CurrActionControl = navCrud;
            _MyButtonControl = ButtonInfo;
            FormType = _FormType;
            FillCombo();
            ButtonFunk();
            AddDefaultDetails();
            GridColumnGenerator();
            EnableButtons(false);
        }
        /// <summary>
        /// Fills the shortcut help grid; the one row describes the Excel export.
        /// </summary>
        private void ShortCutBind()
        {
            lstShortcutInfo.Add(new tbllds { STr1 = "Excel", STr2 = "Ctrl + X", STr3 = "Export to Excel" });
            ShortcutKeyInfo.FillGrid(lstShortcutInfo, true);
        }
        bool Control = false;
        /// <summary>
        /// Control is recomputed on every key press from the current modifiers. Only K without Ctrl
        /// is handled, and it hides both shortcut panels.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    Control = true;
                else Control = false;

                if (Control == false)
                {
                    switch (e.Key)
                    {
                        case (Key.K):
                            ShowShortcutKeyInfo = false;
                            ShowShortCuts = false;
                            break;
                    }
                }
            }
            catch (Exception ex) { FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name); }
        }
        /// <summary>
        /// Wired to the navigator's info button by ButtonFunk; it shows the shortcut panel that K
        /// hides again.
        /// </summary>
        private void InfoClick()
        {
            ShowShortcutKeyInfo = true;
        }
        /// <summary>
        /// Builds the sort options, output criteria and bound criteria object. Alphabetical and
        /// Codewise sorting are always offered; Branchwise is added only for ClientWise or
        /// FamilyWise.
        /// </summary>
        private void AddDefaultDetails()
        {
            _listFinancialSorting = new List<FinancialSorting>();
            _listFinancialSorting.Add(new FinancialSorting { SortingBy = "Alphabetical", SortingField = "FIBSACCT" });
            _listFinancialSorting.Add(new FinancialSorting { SortingBy = "Codewise", SortingField = "OOWNCODE" });
            if (FormType == FormTypeName.ClientWise || FormType == FormTypeName.FamilyWise)
                _listFinancialSorting.Add(new FinancialSorting { SortingBy = "Branchwise", SortingField = "BRCODE" });

            cboSorting.ItemsSource = _listFinancialSorting;

            navCrud.ShowNavigation = false;
            cboOutputCriteria.ItemsSource = new OutputCriteriaList();

            // Scrip-wise mode relabels the account lookup as a scrip lookup, with its own popup
            // template and a narrower popup. Client-wise mode keeps the labels and widens the
            // popup to 750.
            if (FormType == FormTypeName.ScripWise)
            {
                labelAccCode.Label = "Scrip Code";
                txtAccName.NullText = "Scrip Name";

                leAccCode.PopupContentTemplate = Application.Current.Resources["ScripNotionalTemplate"] as System.Windows.Controls.ControlTemplate;
                leAccCode.PopupMaxWidth = 450;
            }
            else if (FormType == FormTypeName.ClientWise)
            {
                leAccCode.PopupMaxWidth = 750;
            }

            // The same instance is stored in the field and bound to the layout, so edits in the UI
            // show up in later service calls.
            LayoutRoot.DataContext = objUltimateStatusDeliveryCriteria = new UltimateStatusDeliveryCriteria
            {
                    CurrentFirm = 1
                    ,
                    FormType = FormType,
                    OpCriteria = 1,
                    POADate = DateTime.Now
                    ,
                    OOWNCODE = string.Empty,
                    FIBSACCT = string.Empty
                    ,
                    FileName = "GLDELDEM"
                    ,
                    ReportType = "File"
                    ,
                    PageSkipPerClient = 0,
                    EntireAccounts = 1                
            };

            // The account lookup stays disabled until ButtonInfo_Click validates the inputs and
            // requests the account list.
            leAccCode.IsEnabled = false;
        }
        private void FillCombo()
        {
            try
            {
                //00625 Brirorex restricts for pd if not allowed for only login firm
                cboFirmCriteria.IsEnabled = !AppResources.BriroRex;
                // The result carries two containers, firms and then products, and is handled by
                // objqwery_getGeneralUltimateStatusDetailsCompleted.
                objqwery = ServiceFactory.CreateQueryDataClient();
                objqwery.getGeneralUltimateStatusDetailsAsync();
                objqwery.getGeneralUltimateStatusDetailsCompleted += new EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs>(objqwery_getGeneralUltimateStatusDetailsCompleted);
            }
            catch (Exception ex) { FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name); }
        }
        /// <summary>
        /// Refresh always re-runs the report for the account currently held in the criteria object.
        /// </summary>
        private void RefreshClick()
        {
            CallNetFinalDelivery();
        }
        /// <summary>
        /// The subtitle is a pipe-separated list of header lines. For example, client-wise with
        /// ShowAccountInfo gives "Client Global Delivery+Shares For F.Y.: &lt;year&gt;|Account Name
        /// : &lt;FIBSACCT&gt;|Account Code : &lt;OOWNCODE&gt;|POA Date : … Firm Criteria :
        /// &lt;firm&gt;". Any FormType other than ClientWise gets the Scrip labels.
        /// </summary>
        private void ExcelClick(GridControl grid, bool ShowAccountInfo = true)
        {
            string SubTitle = string.Format("{0} Global Delivery+Shares For F.Y.: {1}|", FormType == FormTypeName.ClientWise ? "Client" : "Scrip", CurrentCompany.FinancialYear);
            if (FormType == FormTypeName.ClientWise)
            {
                SubTitle += ShowAccountInfo ? string.Format("Account Name : {0}|Account Code : {1}|", objUltimateStatusDeliveryCriteria.FIBSACCT, objUltimateStatusDeliveryCriteria.OOWNCODE) : string.Empty;
            }
            else
            {
                SubTitle += ShowAccountInfo ? string.Format("Scrip Name : {0}|Scrip Code : {1}|", objUltimateStatusDeliveryCriteria.FIBSACCT, objUltimateStatusDeliveryCriteria.OOWNCODE) : string.Empty;
            }
            SubTitle += string.Format("POA Date : {0} Firm Criteria : {1}", objUltimateStatusDeliveryCriteria.POADate.ToString("dd/MM/yyyy"), cboFirmCriteria.Text);

            // The last two pipe lists pair up by position, so ScripName goes with Cyan, ToDeliver
            // with Yellow and ToReceive with Pink.
            string filePath = FenraTo.ExportToExcel.ExportDataGrid(grid
                                                                , "GlobalDeliveryShares"
                                                                , "GlobalDeliveryShares"
                                                                , SubTitle
                                                                , CurrentCompany.Companyname
                                                                , "ScripName|ToDeliver|ToReceive"
                                                                , "Cyan|Yellow|Pink"
                                                                , AppResources.XLVersion);
        }

        private void PrintClick()
        {

        }
        private void EmailClick()
        {
            ShowTimer = true;
            string ReportPath = string.Empty, ReportFileName = string.Empty;
            if (FormType == FormTypeName.ClientWise)
            {
                objUltimateStatusDeliveryCriteria.ClientFilter = objUltimateStatusDeliveryCriteria.OOWNCODE + "," + objUltimateStatusDeliveryCriteria.BrCode + ";";
                objUltimateStatusDeliveryCriteria.EntireAccounts = 0;
                objUltimateStatusDeliveryCriteria.AngleSelection = 2;
            }
            else if (FormType == FormTypeName.ScripWise)
            {
                objUltimateStatusDeliveryCriteria.ScripFilter = objUltimateStatusDeliveryCriteria.OOWNCODE;
                objUltimateStatusDeliveryCriteria.EntireAccounts = 0;
                objUltimateStatusDeliveryCriteria.AngleSelection = 3;
            }
            objReport = ServiceFactory.CreateReportDataClient();
        }

        /// <summary>
        /// ValidateControls returns an empty string when the inputs are valid. On failure it is
        /// called a second time to get the message, and focus goes to the firm combo.
        /// </summary>
        private void ButtonInfo_Click()
        {
            if (ValidateControls() == string.Empty)
            {
                leAccCode.IsEnabled = true;
                GetClientList();
            }
            else MyMessageHelper.ShowMessage(ValidateControls(), "Invalid Data", cboFirmCriteria);
        }
        /// <summary>
        /// Builds a new popup each time and sets IsBrowseClick before querying, so
        /// CallNetFinalDelivery drops the single-account filter and the completion handler routes
        /// rows to the popup. The popup's button stays disabled until that result arrives.
        /// </summary>
        private void BrowseClick()
        {
            IsBrowseClick = true;
            GridBrowseColumnGenerator();
            mSearchBox.GridRowDoubleClicked += new BrowsePopup.RowDoubleClickEventHandler(mSearchBox_GridRowDoubleClicked);
            string tcTabHeading = string.Empty;
            if (FormType == FormTypeName.ClientWise) tcTabHeading = "Delivery + Shares (Client Wise) Browse Window";
            if (FormType == FormTypeName.ScripWise) tcTabHeading = "Delivery + Shares (Scrip Wise) Browse Window";
            AddTabItem(mSearchBox, tcTabHeading);
            SelectedTabIndex = 1;
            mSearchBox.EnableButton(false);
            CallNetFinalDelivery();
        }
        void mSearchBox_GridRowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {
        }

        /// <summary>
        /// Each delegate returns true after running its action.
        /// </summary>
        private void ButtonFunk()
        {
            navCrud.ExportToExcelFunc = () => { ExcelClick(gridUltimateStatusDel); return true; };
            navCrud.InfoFunc = () => { InfoClick(); return true; };
            ButtonInfo.myButtonFunc = () => { ButtonInfo_Click(); return true; };
        }
        private void EnableButtons(bool IsTrue)
        {
            navCrud.EnableButton(ActionButtonType.Export, IsTrue);
        }
        #region public methods
        /// <summary>
        /// Starts loading the account list for the lookup and pager. Client-wise passes angle 17,
        /// scrip-wise passes 20, and any other FormType reuses whatever ClientAngleSelection
        /// already holds. The selected client and scrip lists are always sent empty, and results
        /// are sorted by FIBSACCT.
        /// </summary>
        public void GetClientList()
        {
            ShowTimer = true;
            string tcSelectedClients = string.Empty, tcSelectedScrips = string.Empty;
            objqwery = ServiceFactory.CreateQueryDataClient();
            if (FormType == FormTypeName.ClientWise)
            {
                objUltimateStatusDeliveryCriteria.ClientAngleSelection = 17;
                tcSelectedClients = string.Empty;
                tcSelectedScrips = string.Empty;
            }
            else if (FormType == FormTypeName.ScripWise)
                objUltimateStatusDeliveryCriteria.ClientAngleSelection = 20;

            objqwery.getGlobalDelSharesClListAsync(objUltimateStatusDeliveryCriteria.ClientAngleSelection,
                "FIBSACCT",
                tcSelectedClients, tcSelectedScrips, objUltimateStatusDeliveryCriteria.POADate);

            objqwery.getGlobalDelSharesClListCompleted += new EventHandler<getGlobalDelSharesClListCompletedEventArgs>(objqwery_getGlobalDelSharesClListCompleted);
        }
        /// <summary>
        /// Both checks run, and the product check runs last, so with both combos empty only
        /// "Product cannot be left empty." is returned.
        /// </summary>
        private string ValidateControls()
        {
            string Msg = string.Empty;
            if (cboFirmCriteria.SelectedItem == null) Msg = "Firm cannot be left empty.";
            if (cboProduct.SelectedItem == null) Msg = "Product cannot be left empty.";
            return Msg;
        }
        /// <summary>
        /// Disables the lookup, gives it a new empty list and clears the account code and name, so
        /// no stale account is left selected after an empty result.
        /// </summary>
        private void ClearClient()
        {
            leAccCode.IsEnabled = false;
            leAccCode.ItemsSource = listClients = new List<ClientEntity>();
            objUltimateStatusDeliveryCriteria.OOWNCODE = objUltimateStatusDeliveryCriteria.FIBSACCT = null;
        }
        /// <summary>
        /// Opens the form on a given account code. tcScripcode becomes the secondary filter:
        /// tcScripCode in client-wise mode, tcClientcode otherwise. With a non-empty list, the
        /// first entry whose OOWNCODE equals ClientCode is selected and refreshed, and no match
        /// does nothing. With a null list and a non-empty code, the account list is fetched from
        /// the service first. A null list with an empty code, or an empty list, does nothing.
        /// </summary>
        public void getUltimateDelivery(string ClientCode, string tcScripcode, string tcBranchCode, List<ClientEntity> _listClients)
        {
            try
            {
                if (FormType == FormTypeName.ClientWise)
                    tcScripCode = tcScripcode;
                else tcClientcode = tcScripcode;

                lcBrCode = tcBranchCode;

                if (_listClients != null)
                {
                    if (_listClients.Count > 0)
                    {
                        List<ClientEntity> ClientFound = _listClients.Where(p => p.OOWNCODE.Equals(ClientCode)).ToList();
                        if (ClientFound.Count > 0)
                        {
                            SetClientcode(ClientFound[0]);
                            RefreshClick();
                        }
                    }
                }
                else
                {
                    // Client-wise mode uses angle 18 and narrows the query with a filter fragment
                    // on the code. Scrip-wise mode uses angle 19, sends no fragment and remembers
                    // the code so the completion handler can narrow the result itself.
                    if (!string.IsNullOrEmpty(ClientCode))
                    {
                        ShowTimer = true;

                        string lcScripFilter = string.Empty;
                        int lnAngleSelection = 0;
                        objqwery = ServiceFactory.CreateQueryDataClient();
                        if (FormType == FormTypeName.ClientWise)
                        {
                            lnAngleSelection = 18;
                            // Single quotes are doubled so the code stays inside the quoted
                            // literal; for example, ab'c becomes 'ab''c'.
                            lcScripFilter = " and Ldfibs.Oowncode = '" + ClientCode.Replace("'", "''") + "'";
                        }
                        else if (FormType == FormTypeName.ScripWise)
                        {
                            lnAngleSelection = 19;
                            lcClientCode = ClientCode;
                        }
                        objqwery.getNetFinalClientListAsync(lnAngleSelection,
                            "FIBSACCT", lcScripFilter, BriroRex.User._Current.FirmNumber, default(DateTime));
                        objqwery.getNetFinalClientListCompleted += new EventHandler<getNetFinalClientListCompletedEventArgs>(objqwery_getNetFinalClientListCompleted);
                    }
                }
            }
            catch (Exception ex) { FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name); }
        }
        /// <summary>
        /// In scrip-wise mode the returned list is cut down to entries whose OOWNCODE equals
        /// lcClientCode. If anything is left, the lookup is swapped for a text box showing the
        /// first code, that entry is selected and the report is refreshed. An empty or failed
        /// result only stops the timer.
        /// </summary>
        private void objqwery_getNetFinalClientListCompleted(object sender, getNetFinalClientListCompletedEventArgs e)
        {
            objqwery.getNetFinalClientListCompleted -= new EventHandler<getNetFinalClientListCompletedEventArgs>(objqwery_getNetFinalClientListCompleted);
            listClients = new List<ClientEntity>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute(e.Result, out listClients, false))
            {
                if (FormType == FormTypeName.ScripWise)
                    listClients = listClients.Where(p => string.Equals(p.OOWNCODE, lcClientCode)).ToList();
                if (listClients.Count > 0)
                {
                    leAccCode.Visibility = Visibility.Collapsed;
                    ctxtAccCode.Visibility = Visibility.Visible;
                    ctxtAccCode.Text = listClients[0].OOWNCODE;
                    SetClientcode(listClients[0]);

                    RefreshClick();
                }
            }
        }
        /// <summary>
        /// The pager index is matched against each client's RECORDNUMBER, not its position in the
        /// list. An index with no matching record leaves the selection and grid unchanged.
        /// </summary>
        private void SetControlAccCounter(int _currRecord)
        {
            try
            {
                if (listClients != null)
                    if (listClients.Count > 0)
                    {
                        List<ClientEntity> Accountfound = listClients.Where(p => p.RECORDNUMBER.Equals(_currRecord)).ToList();
                        if (Accountfound.Count > 0)
                        {
                            SetClientcode(Accountfound[0]);
                            RefreshClick();
                        }
                    }
            }
            catch (Exception ex) { FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name); }            
        }
        /// <summary>
        /// The branch code is copied with the account because the report filters are built as
        /// "code,branch;".
        /// </summary>
        private void SetClientcode(ClientEntity _ClientCode)
        {
            objUltimateStatusDeliveryCriteria.OOWNCODE = _ClientCode.OOWNCODE;
            objUltimateStatusDeliveryCriteria.FIBSACCT = _ClientCode.FIBSACCT;
            objUltimateStatusDeliveryCriteria.BrCode = _ClientCode.BRCODE;
        }
        /// <summary>
        /// Returns "OOWNCODE" when no sort option is chosen, otherwise the chosen option's
        /// EditValue, which is a SortingField such as FIBSACCT or BRCODE.
        /// </summary>
        private string PrepareSortingOption()
        {
            return Convert.ToString(cboSorting.Text) == string.Empty ? "OOWNCODE" : Convert.ToString(cboSorting.EditValue);
        }
        /// <summary>
        /// Acts only when the lookup has text and more than one client is loaded; with a single
        /// client nothing is synced. The pager's ActiveIndex is written only when it differs from
        /// the chosen record number.
        /// </summary>
        private void CheckEnteredCode()
        {
            if (!string.IsNullOrEmpty(leAccCode.Text) && listClients != null)
            {
                if (listClients.Count > 1)
                {
                    ClientEntity ClientFound = (ClientEntity)leAccCode.SelectedItem;
                    SetClientcode(ClientFound);
                    if (ClientFound.RECORDNUMBER != navCrud.ActiveIndex) navCrud.ActiveIndex = ClientFound.RECORDNUMBER;
                }
            }
        }
        #endregion                      
        /// <summary>
        /// Builds the client and scrip filters and the angle selection, then requests report rows.
        /// All the paging, sorting and trade-type arguments are fixed literals here.
        /// </summary>
        private void CallNetFinalDelivery()
        {
            if (!ShowTimer)
            {
                ShowTimer = true;
            }
            string tcClientFilter = string.Empty, tcScripFilter = string.Empty;
            int lnPageSkipPerClient = 0;
            string tcConnectionDBType = "Oracle";
            int lnPageNumber = 0;
            string tcBothSelection = "BOTH", tcSortingField = string.Empty,
                tcSortingOrder = string.Empty;
            string lcTradeType = " ", lcSettFilter = " ",
            lcSaudaFilter = " ";
            int lnBothSelection = 0;
            string lcSelectedFields1 = string.Empty, lcSelectedFields2 = string.Empty,
            lcsortformula1 = " ";
            int lcsortformula = 0;

            // Picking the logged-in company's own firm sends an empty firm filter; any other firm
            // sends its text.
            if (cboFirmCriteria.Text == CurrentCompany.Firmnumber)
            {
                lcFirmFilter = string.Empty;
            }
            else { lcFirmFilter = cboFirmCriteria.Text; }

            // Client-wise mode filters on the selected account as "code,branch;", for example
            // "C001,HO;", unless browsing, which leaves it empty to return every account. "Product
            // Level" output selects angle 32, and anything else selects 31. A scrip code from
            // getUltimateDelivery adds a scrip filter paired with the selected account's branch.
            if (FormType == FormTypeName.ClientWise)
            {
                if (IsBrowseClick){
                    tcClientFilter = string.Empty;
                }else{
                    tcClientFilter = objUltimateStatusDeliveryCriteria.OOWNCODE + "," + objUltimateStatusDeliveryCriteria.BrCode + ";";
                }

                if(cboOutputCriteria.Text == "Product Level"){
                    objUltimateStatusDeliveryCriteria.AngleSelection = 32;
                }else{
                    objUltimateStatusDeliveryCriteria.AngleSelection = 31;
                }
                if (!string.IsNullOrWhiteSpace(tcScripCode))
                {
                    tcScripFilter = tcScripCode + "," + objUltimateStatusDeliveryCriteria.BrCode + ";";
                }
            }
            else if (FormType == FormTypeName.ScripWise)
            {
                // In scrip-wise mode the roles are swapped: the selected account is the scrip
                // filter, and the optional client filter pairs tcClientcode with lcBrCode from
                // getUltimateDelivery rather than the selected account's branch.
                if (IsBrowseClick)
                {
                    tcScripFilter = string.Empty;
                }
                else
                {
                    tcScripFilter = objUltimateStatusDeliveryCriteria.OOWNCODE + "," + objUltimateStatusDeliveryCriteria.BrCode + ";";
                }

                if (cboOutputCriteria.Text == "Product Level")
                {
                    objUltimateStatusDeliveryCriteria.AngleSelection = 32;
                }
                else
                {
                    objUltimateStatusDeliveryCriteria.AngleSelection = 31;
                }
                if (!string.IsNullOrWhiteSpace(tcClientcode))
                {
                    tcClientFilter = tcClientcode + "," + lcBrCode + ";";
                }
            }

            objqwery = ServiceFactory.CreateQueryDataClient();

            objqwery.getGlobalDelSharesDematAsync(objUltimateStatusDeliveryCriteria.AngleSelection
                , lnPageNumber, tcConnectionDBType, tcSortingField, tcSortingOrder
                , lnBothSelection, tcBothSelection
                , lcSelectedFields1, lcSelectedFields2, lcsortformula
                , lcTradeType, lcSettFilter, lcSaudaFilter
                , lcsortformula1
                , tcClientFilter, tcScripFilter, lnPageSkipPerClient,lcFirmFilter);
            
            objqwery.getGlobalDelSharesDematCompleted += new EventHandler<FenraTo.QueryDataProxy.getGlobalDelSharesDematCompletedEventArgs>(objqwery_getGlobalDelSharesDematCompleted);
        }
        /// <summary>
        /// The six strings are parallel pipe lists with 27 entries each, and the i-th entry of
        /// every list describes column i, so adding or moving a column means editing all six
        /// together. The two modes differ only in AllowGroup: client-wise allows grouping on scrip
        /// code and name but not client code and name, and scrip-wise does the reverse. Any other
        /// FormType passes empty strings.
        /// </summary>
        private void GridColumnGenerator()
        {
            try
            {
                gridUltimateStatusDel.Columns.Clear();

                string FullCaption = string.Empty;
                string FieldName = string.Empty;
                string AllowGroup = string.Empty;
                string Width = string.Empty;
                string Alignment = string.Empty;
                string ShowForm = string.Empty;

                if (FormType == FormTypeName.ClientWise)
                {
                    FullCaption = "Branch Code|Family|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Exchange|BookType|Settlement|Transaction Date|Scrip Code|Scrip Name|Client Code|Client Name|Product Code|Del. Qty.|Del. Value|Inward (P)|Inward (D)|Total|Act. Inward|Outward (P)|Outward (D)|Total|Act. Outward|Mismatch";
                    FieldName = "BrCode|Family|SubFamily|DealerCode|TeamLeader|IntroCode|RelationCode|ExchangeName|BookType|Settlement|TransactionDate|ScripCode|ScripName|ClientCode|ClientName|ProductCode|DelQty|DelValue|PInward|DInward|TotalInward|ActInward|POutward|DOutward|TotalOutward|ActOutward|Mismatch";
                    AllowGroup = "N|N|N|N|N|N|N|Y|Y|Y|Y|Y|Y|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                    Width = "80|80|80|80|80|80|80|80|80|87|80|90|150|80|150|80|100|100|100|100|100|100|100|100|100|100|100";
                    Alignment = "C|C|C|C|C|C|C|C|C|C|D|C|C|C|C|N|N3|N2|N3|N3|N3|N3|N3|N3|N3|N3|N3";
                    ShowForm = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                }
                else if (FormType == FormTypeName.ScripWise)
                {
                    FullCaption = "Branch Code|Family|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Exchange|BookType|Settlement|Transaction Date|Scrip Code|Scrip Name|Client Code|Client Name|Product Code|Del. Qty.|Del. Value|Inward (P)|Inward (D)|Total|Act. Inward|Outward (P)|Outward (D)|Total|Act. Outward|Mismatch";
                    FieldName = "BrCode|Family|SubFamily|DealerCode|TeamLeader|IntroCode|RelationCode|ExchangeName|BookType|Settlement|TransactionDate|ScripCode|ScripName|ClientCode|ClientName|ProductCode|DelQty|DelValue|PInward|DInward|TotalInward|ActInward|POutward|DOutward|TotalOutward|ActOutward|Mismatch";
                    AllowGroup = "N|N|N|N|N|N|N|Y|Y|Y|Y|N|N|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                    Width = "80|80|80|80|80|80|80|80|80|87|80|90|150|80|150|80|100|100|100|100|100|100|100|100|100|100|100";
                    Alignment = "C|C|C|C|C|C|C|C|C|C|D|C|C|C|C|N|N3|N2|N3|N3|N3|N3|N3|N3|N3|N3|N3";
                    ShowForm = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";
                }

                // The generator is disposed as soon as the columns are added to the grid.
                using (SearchBox allData = new SearchBox())
                {
                    allData.Generate(FullCaption, FieldName, AllowGroup, Width, Alignment, ShowForm, gridUltimateStatusDel, "");
                }
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowMessage(ex.Message);
            }
        }
        /// <summary>
        /// Creates a new popup and lays out its columns. Unlike the main grid, client columns come
        /// before scrip columns, Act. columns come before Total, Settlement is 80 wide, and every
        /// column allows grouping.
        /// </summary>
        private void GridBrowseColumnGenerator()
        {
            try
            {
                mSearchBox = new BrowsePopup();
                string FullCaption = string.Empty;
                string FieldName = string.Empty;
                string AllowGroup = string.Empty;
                string Width = string.Empty;
                string Alignment = string.Empty;
                string ShowForm = string.Empty;

                FullCaption = "Branch Code|Family|Sub Family|Dealer Code|Team Leader|Introducer Code|Relationship Code|Exchange|BookType|Settlement|Transaction Date|Client Code|Client Name|Scrip Code|Scrip Name|Product Code|Del. Qty.|Del. Value|Inward (P)|Inward (D)|Act. Inward|Total|Outward (P)|Outward (D)|Act. Outward|Total|Mismatch";
                FieldName = "BrCode|Family|SubFamily|DealerCode|TeamLeader|IntroCode|RelationCode|ExchangeName|BookType|Settlement|TransactionDate|ClientCode|ClientName|ScripCode|ScripName|ProductCode|DelQty|DelValue|PInward|DInward|ActInward|TotalInward|POutward|DOutward|ActOutward|TotalOutward|Mismatch";
                AllowGroup = "Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y|Y";
                Width = "80|80|80|80|80|80|80|80|80|80|80|90|150|80|150|80|100|100|100|100|100|100|100|100|100|100|100";
                Alignment = "C|C|C|C|C|C|C|C|C|C|D|C|C|C|C|N|N3|N2|N3|N3|N3|N3|N3|N3|N3|N3|N3";
                ShowForm = "N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N|N";

                string tcProductLevel = string.Empty;
                if (cboOutputCriteria.Text.ToUpperInvariant() == "PRODUCT LEVEL") tcProductLevel = "Y";
                else tcProductLevel = "N";

                SearchBox allData = new SearchBox();
                allData.Generate(FullCaption, FieldName, AllowGroup, Width, Alignment, ShowForm, mSearchBox.GridControl, "");
                allData = null;
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowMessage(ex.Message);
            }
        }
        private void objSendMailForm_ClickedOK(object sender, MouseButtonEventArgs e)
        {
            MyMessageHelper.ShowMessage("E-Mail Sent Successfully.", "E-Mail Sent", leAccCode);
        }
        /// <summary>
        /// The pager passes a record number, which SetControlAccCounter matches against
        /// RECORDNUMBER.
        /// </summary>
        public void ActionControl_PagerIndexChanged(object sender, int e)
        {
            SetControlAccCounter(e);
        }
        private void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            CheckEnteredCode();
        }
        /// <summary>
        /// Joins the selected product codes with commas and then strips the trailing comma. For
        /// example, codes 1 and 3 give "1,3," and then "1,3". An empty selection leaves ProductCode
        /// as an empty string.
        /// </summary>
        private void cboProduct_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            ObservableCollection<object> ProductList = cboProduct.SelectedItems;
            objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;

            foreach (object item in ProductList)
            {
                ProductMaster Product = (ProductMaster)item;
                objUltimateStatusDeliveryCriteria.ProductCode += Product.NPRODUCTCODE + ",";
            }

            if (!string.IsNullOrWhiteSpace(objUltimateStatusDeliveryCriteria.ProductCode))
                objUltimateStatusDeliveryCriteria.ProductCode = objUltimateStatusDeliveryCriteria.ProductCode.Substring(0, objUltimateStatusDeliveryCriteria.ProductCode.Length - 1);
        }
        /// <summary>
        /// Space toggles the sorting combo's popup open or closed.
        /// </summary>
        private void cboSorting1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                if (cboSorting.IsPopupOpen) cboSorting.IsPopupOpen = false;
                else cboSorting.IsPopupOpen = true;
        }       
        #region callback's
        /// <summary>
        /// On success the accounts feed both the lookup and the pager's total count. When either
        /// check fails, export is disabled, the account selection is cleared and a no-record
        /// message is shown. Any exception stops the timer before it is logged.
        /// </summary>
        private void objqwery_getGlobalDelSharesClListCompleted(object sender, getGlobalDelSharesClListCompletedEventArgs e)
        {
            try
            {
                objqwery.getGlobalDelSharesClListCompleted -= new EventHandler<getGlobalDelSharesClListCompletedEventArgs>(objqwery_getGlobalDelSharesClListCompleted);
                listClients = new List<ClientEntity>();
                ShowTimer = false;
                if (DeCompressor.ErrorHandle(e.Error, "") & DeCompressor.Execute(e.Result, out listClients, false))
                {
                    leAccCode.ItemsSource = listClients;
                    navCrud.TotalCount = listClients.Count;
                }
                else
                {
                    EnableButtons(false);
                    ClearClient();
                    MyMessageHelper.ShowMessage("No record found for selected criteria.", "No Record", cboFirmCriteria);
                }
            }
            catch (Exception ex) { ShowTimer = false; FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name); }
        }
        /// <summary>
        /// Export is enabled only when the service call and decompression both succeed. A null or
        /// empty container leaves the grids as they were; in browse mode it still resets
        /// IsBrowseClick and re-enables the popup button. Otherwise the rows come from the first
        /// container entry.
        /// </summary>
        private void objqwery_getGlobalDelSharesDematCompleted(object sender, getGlobalDelSharesDematCompletedEventArgs e)
        {
            objqwery.getGlobalDelSharesDematCompleted -= new EventHandler<getGlobalDelSharesDematCompletedEventArgs>(objqwery_getGlobalDelSharesDematCompleted);
            List<ListContainer> listContainer = null;
            listNetFinalDel = new List<NotionalProfitLossDerEntity>();
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, e.Error, out listContainer))
            {
                EnableButtons(true);
            }

            if (listContainer == null || listContainer.Count == 0)
            {
                if (IsBrowseClick == true)
                {
                    IsBrowseClick = false;
                    mSearchBox.EnableButton(true);
                }
                return;
            }

            // Browse results fill the popup grid and clear the flag, so the next refresh uses the
            // single-account filter again.
            if (IsBrowseClick == true)
            {
                listNetFinalDel = DeCompressor.Execute<List<NotionalProfitLossDerEntity>>(listContainer[0].ListItem);
                mSearchBox.GridControl.ItemsSource = listNetFinalDel;
                IsBrowseClick = false;
                mSearchBox.EnableButton(true);
            }
            else
            {
                if (listNetFinalDel != null)
                {
                    listNetFinalDel.ForEach(x =>
                    {
                        x.GridExpand = false;
                    });
                    listNetFinalDel = DeCompressor.Execute<List<NotionalProfitLossDerEntity>>(listContainer[0].ListItem);
                    gridUltimateStatusDel.ItemsSource = listNetFinalDel;
                }
            }
        }
        /// <summary>
        /// The first container holds firms and the second holds products. The first product becomes
        /// the default in both the combo and ProductCode, and the firm combo selects the logged-in
        /// company's firm. If no firm matches, First throws, the catch logs it, and the products
        /// are not loaded.
        /// </summary>
        private void objqwery_getGeneralUltimateStatusDetailsCompleted(object sender, getGeneralUltimateStatusDetailsCompletedEventArgs e)
        {
            objqwery.getGeneralUltimateStatusDetailsCompleted -= new EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs>(objqwery_getGeneralUltimateStatusDetailsCompleted);
            try
            {
                List<ListContainer> listContainer = null;
                listFirmDetails = new List<AllCompanies>();
                listProduct = new List<ProductMaster>();
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out listContainer, false))
                {
                    cboFirmCriteria.ItemsSource = listFirmDetails = DeCompressor.Execute<List<AllCompanies>>(listContainer[0].ListItem);
                    cboFirmCriteria.SelectedText = lcFirmFilter;
                    cboFirmCriteria.SelectedItem = listFirmDetails.Where(p => p.Firmnumber.Equals(CurrentCompany.Firmnumber)).First();
                    cboProduct.ItemsSource = listProduct = DeCompressor.Execute<List<ProductMaster>>(listContainer[1].ListItem);
                    objUltimateStatusDeliveryCriteria.ProductCode = Convert.ToString(listProduct[0].NPRODUCTCODE);                    
                    cboProduct.SelectedItem = listProduct[0];                    
                    cboFirmCriteria.SelectedItem = listFirmDetails.Where(p => p.Firmnumber.Equals(CurrentCompany.Firmnumber)).First();
                }
                listContainer = null;
            }
            catch (Exception ex) { FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name); }
        }
        private void objReport_ExportUltimateRptCompleted(object sender, ExportUltimateRptCompletedEventArgs e)
        {
            objReport.ExportUltimateRptCompleted -= new EventHandler<ExportUltimateRptCompletedEventArgs>(objReport_ExportUltimateRptCompleted);
        }
        #endregion
        private void GridExpander()
        {
        }

        private void gridUltimateStatusDel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                GridExpander();
        }

        /// <summary>
        /// Also renames the first tab header to match the mode. Any other FormType returns an empty
        /// title and leaves the header unchanged.
        /// </summary>
        public string GetTitle()
        {
            string tcTabTitle = string.Empty;
            if (FormType == FormTypeName.ClientWise)
            {
                tcTabTitle = "Global Delivery + Shares Comparision (Client Wise)";
                ((DevExpress.Xpf.Core.DXTabItem)(TabControl).Items[0]).Header = "Global Delivery + Shares Comparision (Client Wise) - Main Window";
            }
            if (FormType == FormTypeName.ScripWise)
            {
                tcTabTitle = "Global Delivery + Shares Comparision (Scrip Wise)";
                ((DevExpress.Xpf.Core.DXTabItem)(TabControl).Items[0]).Header = "Global Delivery + Shares Comparision (Scrip Wise) - Main Window";
            }
            return tcTabTitle;
        }

        /// <summary>
        /// Focus starts on the firm combo, the first input ButtonInfo_Click validates.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return cboFirmCriteria; }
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

        /// <summary>
        /// Drops the lists, the criteria object and the popup, unsubscribes every completion
        /// handler from the current proxy, detaches the pager, lookup and product handlers, and
        /// clears the visual content. Anything that later reads the criteria object or LayoutRoot
        /// would get null.
        /// </summary>
        public void Dispose()
        {
            _listFinancialSorting = null;
            listFirmDetails = null;
            listProduct = null;
            listClients = null;
            listNetFinalDel = null;
            objUltimateStatusDeliveryCriteria = null;
            mSearchBox = null;
            if (objqwery != null)
            {
                objqwery.getGeneralUltimateStatusDetailsCompleted -= new EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs>(objqwery_getGeneralUltimateStatusDetailsCompleted);
                objqwery.getGlobalDelSharesClListCompleted -= new EventHandler<getGlobalDelSharesClListCompletedEventArgs>(objqwery_getGlobalDelSharesClListCompleted);
                objqwery.getNetFinalClientListCompleted -= new EventHandler<getNetFinalClientListCompletedEventArgs>(objqwery_getNetFinalClientListCompleted);
                objqwery.getGlobalDelSharesDematCompleted -= new EventHandler<getGlobalDelSharesDematCompletedEventArgs>(objqwery_getGlobalDelSharesDematCompleted);
                objqwery.getSettleDateCompleted -= new EventHandler<getSettleDateCompletedEventArgs>(objqwery_getSettleDateCompleted);
            }
            objqwery = null;
            navCrud.PagerIndexChanged -= new ActionControl.PageIndexhandler(ActionControl_PagerIndexChanged);
            leAccCode.SelectedIndexChanged -= new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            cboProduct.PopupClosed -= new ClosePopupEventHandler(cboProduct_PopupClosed);
            ButtonInfo = null;
            LayoutRoot = null;
            DataContext = null;
            Content = null;
        }
        /// <summary>
        /// Drill-down from a report row: the row's exchange, book type and settlement are kept for
        /// the settle-date lookup, and its trimmed scrip and client codes are kept as the
        /// register's filters.
        /// </summary>
        private void dgvUltimateStatusDel_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (gridUltimateStatusDel.IsValidRowHandle(dgvUltimateStatusDel.FocusedRowHandle))
            {
                NotionalProfitLossDerEntity CurrentFocusedRow = (NotionalProfitLossDerEntity)gridUltimateStatusDel.SelectedItem;

                objqwery = ServiceFactory.CreateQueryDataClient();
                tcExchange = CurrentFocusedRow.ExchangeName;
                tcBookType = CurrentFocusedRow.BookType;
                tnSettlement = CurrentFocusedRow.Settlement;
                tcScripFilter = CurrentFocusedRow.ScripCode.Trim();
                tcClientFilter = CurrentFocusedRow.ClientCode.Trim();
                objqwery.getSettleDateAsync(tcExchange, tcBookType, tnSettlement);
                objqwery.getSettleDateCompleted += new EventHandler<getSettleDateCompletedEventArgs>(objqwery_getSettleDateCompleted);
            }
        }

        /// <summary>
        /// Uses only the first settle-date row. An empty result leaves _objNormalRegister null and
        /// opens nothing.
        /// </summary>
        private void objqwery_getSettleDateCompleted(object sender, getSettleDateCompletedEventArgs e)
        {
            objqwery.getSettleDateCompleted -= new EventHandler<getSettleDateCompletedEventArgs>(objqwery_getSettleDateCompleted);
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute(e.Result, out _listSettleDate, false))
            {
                _objNormalRegister = null;
                if (_listSettleDate.Count > 0)
                {
                    tdStartDate = _listSettleDate[0].DSTARTDATE;
                    tdEndDate = _listSettleDate[0].DENDDATE;

                    // The register's dates, filters and exchange text come from the row and
                    // settlement. For example, exchange X, book type B and settlement 5 give
                    // "X-B-5;". The register runs its refresh before its Refresh and Export
                    // buttons are disabled and Print is hidden, and it is then opened as a new tab
                    // titled from TitleHint.
                    _objNormalRegister = new FenraTo.MainReport.TransactionBook("brShareRegis1441", false);
                    _objNormalRegister.dtStartDate.DateTime = tdStartDate;
                    _objNormalRegister.dtEndDate.DateTime = tdEndDate;
                    _objNormalRegister.tcClientFilter = tcClientFilter;
                    _objNormalRegister.tcScripFilter = tcScripFilter;
                    _objNormalRegister.cboExchangeBooktype.Text = tcExchange + "-" + _listSettleDate[0].CBOOKTYPECODE + "-" + tnSettlement + ";";
                    _objNormalRegister.cboTransactionType.Text = "All";

                    _objNormalRegister.BtnBasic_RefreshClick();
                    _objNormalRegister.actionControl.EnableButton(ActionButtonType.Refresh, false);
                    _objNormalRegister.actionControl.EnableButton(ActionButtonType.ExportToExcel, false);
                    _objNormalRegister.actionControl.ShowPrint = false;
                    AddTabItem(_objNormalRegister, string.Format("{0} - Normal Register", TitleHint));
                }
            }
        }
    }
}
