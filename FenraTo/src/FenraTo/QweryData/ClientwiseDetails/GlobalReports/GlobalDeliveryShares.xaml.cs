/*
 * Shows a delivery-shares report screen that works in an NSE mode and a CDSL mode, picked by
 * FormType. The constructor asks the server for companies and products, builds the sort list and
 * the criteria object that the layout binds to, and lays out the result grid. Refresh validates
 * the ledger and product choices and loads the client list into the account lookup and the pager.
 * Picking a client, by lookup, pager or getUltimateDelivery, copies its codes into the criteria
 * and runs Startup, which fetches the rows into the main grid or the search popup. Each async call
 * subscribes a completion handler that unsubscribes itself, and Dispose removes any still
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;
using Model;
using FenraTo.QueryDataProxy;
using AppControls;
using FenraTo.ReportDataProxy;
using FenraTo.MainReport;
using FenraTo.QweryData.ClientwiseDetails;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports
{
    public partial class GlobalDeliveryShares : BaseControl, IBaseControl
    {
        /// <summary>
        /// Settlement start and end dates from the first row of the settlement-date reply; they
        /// become the date range of the transaction-book tab.
        /// </summary>
        DateTime DFromDate;
        DateTime DToDate;
        /// <summary>
        /// Transaction-book control built for a double-clicked row; it stays null when the
        /// settlement-date reply has no rows.
        /// </summary>
        TransactionBook userControlOBJCnt3;

        /// <summary>
        /// Client and scrip codes of the double-clicked row, trimmed and held here until the
        /// settlement-date reply arrives.
        /// </summary>
        string tcStrClientCode = string.Empty;
        string tcStrProductCode = string.Empty;
        /// <summary>
        /// getUltimateDelivery fills the scrip code in NSE mode and the product code in CDSL mode,
        /// and Startup reads whichever one belongs to the current mode.
        /// </summary>
        string tcStrScripCode = string.Empty;
        string tcStrSelScripCode = string.Empty;
        /// <summary>
        /// Client code requested through getUltimateDelivery; in CDSL mode the client-list reply is
        /// filtered against it on the client side.
        /// </summary>
        string tcStrReqClientCode = string.Empty;

        /// <summary>
        /// Holds the branch code passed to getUltimateDelivery; Startup uses it in the CDSL product
        /// filter.
        /// </summary>
        string tcStrBookType = string.Empty;
        /// <summary>
        /// Owner filter sent with the data request: empty when the chosen ledger is the current
        /// firm, otherwise the ledger text.
        /// </summary>
        string tcStrOWN = string.Empty;


        /// <summary>
        /// Single row of shortcut-key labels shown in the shortcut info grid.
        /// </summary>
        List<tbllds> _lstShortCut = new List<tbllds>();

        List<FinancialSorting> finSorting = null;
        List<AllCompanies> allCompanies = null;
        List<ProductMaster> productMaster = null;

        /// <summary>
        /// Clients returned by the last client-list request; the lookup, the pager and
        /// getUltimateDelivery all look clients up in this list.
        /// </summary>
        protected internal List<ClientEntity> listClients = null;
        protected internal List<NotionalProfitLossDerEntity> listNetFinalDel = null;
        /// <summary>
        /// Shared criteria object and DataContext of the layout, so both the bound controls and the
        /// code read and write the same values.
        /// </summary>
        protected internal UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria = null;

        BrowsePopup mSearchBox = null;
        /// <summary>
        /// Routes the next data reply: when true, Startup sends an empty client filter and the
        /// reply fills the search popup instead of the main grid.
        /// </summary>
        bool blnSearchBoxOpen = false;
        QueryDataServiceClient objqwery = null;
        ReportDataServiceClient objreport = null;
        List<SettleDateSc> lstSettleDate = null;
        /// <summary>
        /// Exchange, book type and settlement of the double-clicked row, reused to build the
        /// transaction-book caption once the dates arrive.
        /// </summary>
        string strExName = string.Empty;
        string strBkType = string.Empty;
        int iSet = 0;

        /// <summary>
        /// The caller supplies the mode. FormType is set before funLoadFinancialSorting and
        /// funLoadGridFields because both of them branch on it.
        /// </summary>
        public GlobalDeliveryShares(FormTypeName _FormType)
        {
            InitializeComponent();
            funShortCutKey();
            _CurrActionControl = ActionControl;
            _MyButtonControl = BtnBasic;
            FormType = _FormType;

            // Starts the async company and product load. Its reply writes ProductCode into the
            // criteria object, which funLoadFinancialSorting creates a few calls later.
            funLoadStkMktLedger();
            Form_control_event();  // Control Event
            funLoadFinancialSorting();
            funLoadGridFields();
            // Print stays disabled until a data request succeeds.
            FunNavigationEnable(false);
        }

        private FormTypeName eFormType;
        public FormTypeName FormType
        {
            get { return eFormType; }
            set { eFormType = value; }
        }
        private void funShortCutKey()
        {
            _lstShortCut.Add(new tbllds() { STr1 = GlobalReport.lbl_BtnClose, STr2 = GlobalReport.lbl_BtnGo, STr3 = GlobalReport.lbl_BtnExit });

            ShortcutKeyInfo.FillGrid(_lstShortCut, true);
        }

        private bool blnCtrlKey = false;
        /// <summary>
        /// Records whether Ctrl is held. A plain K, pressed without Ctrl, hides the shortcut info
        /// panel.
        /// </summary>
        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) != 0) blnCtrlKey = true; else blnCtrlKey = false;

                if (!blnCtrlKey)
                {
                    switch (e.Key)
                    {
                        case Key.K:
                            ShowShortcutKeyInfo = false;
                            ShowShortCuts = false;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Called through ActionControl.InfoFunc to show the shortcut info panel.
        /// </summary>
        private void FunShowShortCutKey()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Builds the sort choices. Sort by scrip name and sort by client code are always present,
        /// and sort by settlement number is added only for the NSE and GlobalTransferIn modes. It
        /// then fills the output-method combo and adjusts the account lookup for the CDSL or NSE
        /// mode.
        /// </summary>
        private void funLoadFinancialSorting()
        {
            finSorting = new List<FinancialSorting>();
            finSorting.Add(new FinancialSorting() { SortingBy = GlobalReport.lbl_CbSortingBy, SortingField = GlobalReport.lbl_binScripName });
            finSorting.Add(new FinancialSorting() { SortingBy = GlobalReport.lbl_CbSortingBy + GlobalReport.SortingBy_ClCode, SortingField = GlobalReport.lbl_binClCode });
            if (FormType == FormTypeName.GlobalDeliverySharesNSE || FormType == FormTypeName.GlobalTransferIn)
            {
                finSorting.Add(new FinancialSorting() { SortingBy = GlobalReport.lbl_CbSortingBy + GlobalReport.SortingBy_SettlementNo, SortingField = GlobalReport.lbl_binSettlementNumber });

            }

            cboSorting.ItemsSource = finSorting;

            ActionControl.ShowNavigation = false;

            cboMethod.ItemsSource = new OutputCriteriaList();


            if (FormType == FormTypeName.GlobalDeliverySharesCDSL)
            {
                lblAcCode.Label = GlobalReport.lbl_CboAcCode;
                tbCDSLCode.NullText = GlobalReport.lbl_Txt_ClCDSLCode;
                leAccCode.PopupContentTemplate = Application.Current.Resources[GlobalReport.Lookup_CDSL] as ControlTemplate;
                leAccCode.PopupMaxWidth = 450;
            }
            else if (FormType == FormTypeName.GlobalDeliverySharesNSE)
            {
                leAccCode.PopupMaxWidth = 750;
            }

            // Creates the criteria with its defaults and binds it to the layout in the same
            // statement. Firm 1, output criteria 1, today's date as POA date, empty client codes
            // and whole-account selection are the starting values.
            LayoutControl.DataContext = this.objUltimateStatusDeliveryCriteria = new UltimateStatusDeliveryCriteria
            {
                CurrentFirm = 1,
                FormType = FormType,
                OpCriteria = 1,
                POADate = DateTime.Now,
                OOWNCODE = string.Empty,
                FIBSACCT = string.Empty,
                FileName = GlobalReport.lbl_FName,
                ReportType = GlobalReport.lbl_Angle,
                PageSkipPerClient = 0,
                EntireAccounts = 1
            };

            // The account lookup stays disabled until Refresh passes validation and starts the
            // client load.
            leAccCode.IsEnabled = false;
        }

        /// <summary>
        /// The ledger combo is disabled when AppResources.BriroRex is set. The request result
        /// arrives in objqwery_getGeneralUltimateStatusDetailsCompleted.
        /// </summary>
        private void funLoadStkMktLedger()
        {
            try
            {
                cboStMkLedger.IsEnabled = !AppResources.BriroRex;
                objqwery = LDQueryProxy.GetProxy();
                objqwery.getGeneralUltimateStatusDetailsAsync();
                objqwery.getGeneralUltimateStatusDetailsCompleted += new EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs>(objqwery_getGeneralUltimateStatusDetailsCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Every client selection path ends here, and each one reloads the report data.
        /// </summary>
        private void FormShown()
        {
            Startup();
        }

        /// <summary>
        /// Builds the header text for the Excel export: report name, financial year label, an NSE
        /// or CDSL label and the company's financial year. When exportGridSettings is true it adds
        /// the account and client code through the format string for the current mode. The POA date
        /// and ledger text are always appended.
        /// </summary>
        private void funBtnShow_Click(DevExpress.Xpf.Grid.GridControl dcResult, bool exportGridSettings = true)
        {
            string strCriteria = GlobalReport.lbl_rptUltimateStatusDel + GlobalReport.lbl_rptfinancialyear + (FormType == FormTypeName.GlobalDeliverySharesNSE ? GlobalReport.lbl_ND : GlobalReport.lblCDSL) + GlobalReport.lbl_ramcoca + CurrentCompany.FinancialYear;

            if (FormType == FormTypeName.GlobalDeliverySharesNSE)
                strCriteria += exportGridSettings ? string.Format(GlobalReport.lbl_CliStrCriteria, objUltimateStatusDeliveryCriteria.FIBSACCT, objUltimateStatusDeliveryCriteria.OOWNCODE) : string.Empty;
            else
                strCriteria += exportGridSettings ? string.Format(GlobalReport.lbl_CliStrCriteriaCDSL, objUltimateStatusDeliveryCriteria.FIBSACCT, objUltimateStatusDeliveryCriteria.OOWNCODE) : string.Empty;
            strCriteria += string.Format(GlobalReport.lblCriteria, objUltimateStatusDeliveryCriteria.POADate.ToString(Globals.DateFormat), cboStMkLedger.Text);

            string strOutput = ExportToExcel.ExportDataGrid(dcResult, GlobalReport.lbl_FName, GlobalReport.lbl_FName, strCriteria, CurrentCompany.Companyname, GlobalReport.lbl_rptCriteria2, GlobalReport.lbl_rptSheetName, AppResources.XLVersion);
        }

        private void funclrResult_Click()
        {

        }

        /// <summary>
        /// Sets the client or scrip filter and the selection numbers on the criteria for the
        /// current mode, and gets a report proxy. In NSE mode the filter is OOWNCODE, the index
        /// separator, BrCode and the upper-bound marker joined together; in CDSL mode it is
        /// OOWNCODE alone.
        /// </summary>
        private void funLoadData()
        {
            ShowTimer = true;

            if (FormType == FormTypeName.GlobalDeliverySharesNSE)
            {
                objUltimateStatusDeliveryCriteria.ClientFilter = objUltimateStatusDeliveryCriteria.OOWNCODE + GlobalReport.lbl_binIndexCount + objUltimateStatusDeliveryCriteria.BrCode + GlobalReport.lbl_binUpperbound;
                objUltimateStatusDeliveryCriteria.EntireAccounts = 0;
                objUltimateStatusDeliveryCriteria.AngleSelection = 2;
            }
            else if (FormType == FormTypeName.GlobalDeliverySharesCDSL)
            {
                objUltimateStatusDeliveryCriteria.ScripFilter = objUltimateStatusDeliveryCriteria.OOWNCODE;
                objUltimateStatusDeliveryCriteria.EntireAccounts = 0;
                objUltimateStatusDeliveryCriteria.AngleSelection = 3;
            }

            objreport = LDQueryProxy.GetReportProxy();
        }

        /// <summary>
        /// Requests the client list for the current mode, with empty ledger filters and the
        /// criteria's POA date. ClientAngleSelection is 17 in NSE mode and 20 in CDSL mode and
        /// stays unchanged for any other mode.
        /// </summary>
        public void GetClientList()
        {
            ShowTimer = true;
            string tcStockMrktLedgerFilter = string.Empty;
            string tcStockMrktLedgerFropHst = string.Empty;

            objqwery = LDQueryProxy.GetProxy();

            if (FormType == FormTypeName.GlobalDeliverySharesNSE)
            {
                objUltimateStatusDeliveryCriteria.ClientAngleSelection = 17;
            }
            else if (FormType == FormTypeName.GlobalDeliverySharesCDSL)
            {
                objUltimateStatusDeliveryCriteria.ClientAngleSelection = 20;
            }

            objqwery.getGlobalDelSharesClListAsync(objUltimateStatusDeliveryCriteria.ClientAngleSelection, GlobalReport.lbl_binScripName, tcStockMrktLedgerFilter, tcStockMrktLedgerFropHst, objUltimateStatusDeliveryCriteria.POADate);
            objqwery.getGlobalDelSharesClListCompleted += new EventHandler<getGlobalDelSharesClListCompletedEventArgs>(objqwery_getGlobalDelSharesClListCompleted);
        }

        /// <summary>
        /// Returns an empty string when both combos have a selection. Otherwise it returns one
        /// message, and the product check runs last, so with both empty only the product message is
        /// returned.
        /// </summary>
        private string funCheckValidation()
        {
            string strValidation = string.Empty;

            if (cboStMkLedger.SelectedItem == null) strValidation = GlobalReport.lbl_StMkLedger;
            if (cboProduct.SelectedItem == null) strValidation = GlobalReport.lbl_ProductName;

            return strValidation;
        }

        /// <summary>
        /// Leaves the lookup disabled with an empty list, and clears the client codes to null so no
        /// earlier client leaks into the next request.
        /// </summary>
        public void ClearClientDetails()
        {
            leAccCode.IsEnabled = false;
            leAccCode.ItemsSource = listClients = new List<ClientEntity>();

            objUltimateStatusDeliveryCriteria.OOWNCODE = objUltimateStatusDeliveryCriteria.FIBSACCT = null;
        }

        /// <summary>
        /// Selects a client by code. With a non-empty client list it matches OOWNCODE locally and
        /// loads at once. With a null list and a non-empty code it asks the server. An empty but
        /// non-null list, or an unmatched code, does nothing.
        /// </summary>
        public void getUltimateDelivery(string ClientCode, string tcScripcode, string tcBranchCode, List<ClientEntity> _listClients)
        {
            try
            {
                // The second argument means scrip in NSE mode and product in CDSL mode; Startup
                // reads it the same way.
                if (FormType == FormTypeName.GlobalDeliverySharesNSE) tcStrScripCode = tcScripcode; else tcStrProductCode = tcScripcode;

                tcStrBookType = tcBranchCode;
                tcStrReqClientCode = ClientCode;

                if (_listClients != null)
                {
                    if (_listClients.Count > 0)
                    {
                        List<ClientEntity> lstClients = _listClients.Where(m => m.OOWNCODE.Equals(ClientCode)).ToList();
                        if (lstClients.Count > 0)
                        {
                            SetClientProperties(lstClients[0]);
                            FormShown();
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(ClientCode))
                    {
                        ShowTimer = true;
                        string strFilter = string.Empty;
                        int iAngleSelection = 0;
                        objqwery = LDQueryProxy.GetProxy();

                        // NSE asks the server to filter by DP id and client code. CDSL sends an
                        // empty filter and narrows the reply to tcStrReqClientCode when it
                        // arrives.
                        if (this.FormType == FormTypeName.GlobalDeliverySharesNSE)
                        {
                            iAngleSelection = (int)QueryReportNCMDER.GetClientListFromNetFinal;
                            strFilter = GlobalReport.lbl_rptDpId + ClientCode + GlobalReport.lbl_Code;
                        }
                        else if (this.FormType == FormTypeName.GlobalDeliverySharesCDSL)
                        {
                            iAngleSelection = (int)QueryReportNCMDER.GetClientListFromNetFinalCDSL;
                        }

                        objqwery.getNetFinalClientListAsync(iAngleSelection, GlobalReport.lbl_binScripName, strFilter, BriroRex.User._Current.FirmNumber);
                        objqwery.getNetFinalClientListCompleted += new EventHandler<getNetFinalClientListCompletedEventArgs>(objqwery_getNetFinalClientListCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles the server client lookup started by getUltimateDelivery. When a client is found,
        /// the lookup is swapped for a read-only text box holding the code, because the screen is
        /// now fixed to that client, and the data load starts.
        /// </summary>
        private void objqwery_getNetFinalClientListCompleted(object sender, getNetFinalClientListCompletedEventArgs e)
        {
            objqwery.getNetFinalClientListCompleted -= new EventHandler<getNetFinalClientListCompletedEventArgs>(objqwery_getNetFinalClientListCompleted);
            listClients = new List<ClientEntity>();
            ShowTimer = false;

            if (DeCompressor.ErrorHandle(this, e.Error, string.Empty) && DeCompressor.GetCompressedContent<List<ClientEntity>>(e.Result, out listClients))
            {
                // Only the CDSL request was sent unfiltered, so only CDSL needs the match on the
                // requested code here.
                if (FormType == FormTypeName.GlobalDeliverySharesCDSL) listClients = listClients.Where(m => m.OOWNCODE.Equals(tcStrReqClientCode)).ToList();
                if (listClients.Count > 0)
                {
                    leAccCode.Visibility = Visibility.Collapsed;
                    tbAccCode.Visibility = Visibility.Visible;
                    tbAccCode.Text = listClients[0].OOWNCODE;
                    SetClientProperties(listClients[0]);

                    FormShown();

                }
            }
        }

        /// <summary>
        /// The pager position is matched against RECORDNUMBER, not against the list index, and the
        /// first match is loaded. A null list, an empty list or no match does nothing.
        /// </summary>
        private void BindRowToObject(int position)
        {
            List<ClientEntity> lstClients;

            try
            {
                if (listClients != null)
                    if (listClients.Count > 0)
                    {
                        lstClients = listClients.Where(m => m.RECORDNUMBER.Equals(position)).ToList();

                        if (lstClients.Count > 0)
                        {
                            SetClientProperties(lstClients[0]);
                            FormShown();
                        }
                    }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Copies the three client fields the filters need. OOWNCODE and BrCode make up the client
        /// filter built in Startup.
        /// </summary>
        private void SetClientProperties(ClientEntity objClient)
        {
            objUltimateStatusDeliveryCriteria.OOWNCODE = objClient.OOWNCODE;
            objUltimateStatusDeliveryCriteria.FIBSACCT = objClient.FIBSACCT;
            objUltimateStatusDeliveryCriteria.BrCode = objClient.BRCODE;
        }


        /// <summary>
        /// Uses the client-code field when the sort combo shows no text, and otherwise uses the
        /// combo's EditValue.
        /// </summary>
        private string GetSortingColumn()
        {
            string sortField = Convert.ToString(cboSorting.Text) == string.Empty ? GlobalReport.lbl_binClCode : Convert.ToString(cboSorting.EditValue);
            return sortField;
        }

        /// <summary>
        /// Acts only when the lookup has text and more than one client is loaded. It copies the
        /// selected client into the criteria and moves the pager to that client's record number
        /// when they differ, so the pager stays in step with the lookup.
        /// </summary>
        private void SelectClientWise()
        {
            if (!string.IsNullOrEmpty(leAccCode.Text) && listClients != null)
            {
                if (listClients.Count > 1)
                {
                    var obj = (ClientEntity)leAccCode.SelectedItem;
                    SetClientProperties(obj);

                    if (obj.RECORDNUMBER != ActionControl.ActiveIndex) ActionControl.ActiveIndex = obj.RECORDNUMBER;
                }
            }
        }

        /// <summary>
        /// Builds the filters and sends the main data request. CDSL puts the client filter in the
        /// history filter and the product filter in the client filter. NSE puts the client filter
        /// in the client filter and the scrip filter in the history filter. While the search popup
        /// is open the client filter is left empty.
        /// </summary>
        private void Startup()
        {
            if (!ShowTimer) ShowTimer = true;

            string strCLFilter = string.Empty;
            string tcStrHstFilter = string.Empty;
            int iProductCategory = 0;
            string strProductCat = GlobalReport.lbl_binBranchCode;
            string strOrderBy = string.Empty;
            string strExchdpSoaTo = string.Empty;
            int iFinancialYear = 0;

            int iExcOssStatus = 0;
            string tcExchdpSoa = GlobalReport.lbl_lngl;
            int iExchdpSoa = 0;
            string tcFilter = GlobalReport.lbl_lngl;
            string tcOwnCSO = string.Empty;
            string tcusrPops = string.Empty;

            // Choosing the current firm's own ledger means no owner filter.
            if (Convert.ToString(cboStMkLedger.Text) == CurrentCompany.Firmnumber)
            {
                tcStrOWN = string.Empty;
            }
            else
            {
                tcStrOWN = cboStMkLedger.Text;
            }

            if (FormType == FormTypeName.GlobalDeliverySharesCDSL)
            {
                if (blnSearchBoxOpen)
                {
                    tcStrHstFilter = string.Empty;
                }
                else
                {
                    tcStrHstFilter = objUltimateStatusDeliveryCriteria.OOWNCODE + GlobalReport.lbl_binIndexCount + objUltimateStatusDeliveryCriteria.BrCode + GlobalReport.lbl_binUpperbound;
                }

                // The output method picks the query: the new-deliveries variant when cboMethod
                // shows lbl_NewDel, and the outstanding variant for any other text. The NSE branch
                // below applies the same rule.
                if (Convert.ToString(cboMethod.Text) == GlobalReport.lbl_NewDel)
                {
                    objUltimateStatusDeliveryCriteria.AngleSelection = (int)QueryReportNCMDER.TransferStatusFinNewDeliveriesRemovingRemissrsFromClients;
                }
                else
                {
                    objUltimateStatusDeliveryCriteria.AngleSelection = (int)QueryReportNCMDER.TransferStatusFinOutstandingRemovingRemissrsFromClients;
                }

                // The product filter is added only when getUltimateDelivery has supplied a product
                // code.
                if (!string.IsNullOrWhiteSpace(tcStrProductCode))
                {
                    strCLFilter = tcStrProductCode + GlobalReport.lbl_binIndexCount + tcStrBookType + GlobalReport.lbl_binUpperbound;
                }
            }
            else if (FormType == FormTypeName.GlobalDeliverySharesNSE)
            {
                if (blnSearchBoxOpen)
                {
                    strCLFilter = string.Empty;
                }
                else
                {
                    strCLFilter = objUltimateStatusDeliveryCriteria.OOWNCODE + GlobalReport.lbl_binIndexCount + objUltimateStatusDeliveryCriteria.BrCode + GlobalReport.lbl_binUpperbound;
                }

                if (Convert.ToString(cboMethod.Text) == GlobalReport.lbl_NewDel)
                {
                    objUltimateStatusDeliveryCriteria.AngleSelection = (int)QueryReportNCMDER.TransferStatusFinNewDeliveriesRemovingRemissrsFromClients;
                }
                else
                {
                    objUltimateStatusDeliveryCriteria.AngleSelection = (int)QueryReportNCMDER.TransferStatusFinOutstandingRemovingRemissrsFromClients;
                }

                if (!string.IsNullOrWhiteSpace(tcStrScripCode))
                {
                    tcStrHstFilter = tcStrScripCode + GlobalReport.lbl_binIndexCount + objUltimateStatusDeliveryCriteria.BrCode + GlobalReport.lbl_binUpperbound;
                }
            }

            objqwery = LDQueryProxy.GetProxy();
            // Apart from the mode's filters, selection and owner, every argument is a fixed
            // default. strProductCat fills four parameters.
            objqwery.getGlobalDelSharesDematAsync(objUltimateStatusDeliveryCriteria.AngleSelection, iExcOssStatus, tcExchdpSoa, strExchdpSoaTo, strOrderBy, iExchdpSoa,
                                                 tcFilter, tcOwnCSO, tcusrPops, iProductCategory, strProductCat, strProductCat, strProductCat, strProductCat,
                                                 strCLFilter, tcStrHstFilter, iFinancialYear, tcStrOWN);
            objqwery.getGlobalDelSharesDematCompleted += new EventHandler<getGlobalDelSharesDematCompletedEventArgs>(objqwery_getGlobalDelSharesDematCompleted);
        }

        // To load Grid Fields
        private void funLoadGridFields()
        {
            try
            {
                gridUltimateStatusDel.Columns.Clear();
                string ExchCode = string.Empty;
                string scrip_code = string.Empty;
                string scripname = string.Empty;
                string ClientCode = string.Empty;
                string ClientName = string.Empty;
                string Remiship = string.Empty;
                if (FormType == FormTypeName.GlobalDeliverySharesCDSL)
                {
                    ExchCode = GlobalReport.lbl_binBranchCode;
                    scrip_code = GlobalReport.lbl_dgvScripCode;
                    scripname = GlobalReport.lbl_dgvScripName;
                    ClientCode = GlobalReport.lbl_dgvClientCode;
                    ClientName = GlobalReport.lbl_dgvClientName;
                    Remiship = GlobalReport.lbl_dgvRemissors;

                }
                else if (FormType == FormTypeName.GlobalDeliverySharesNSE)
                {
                    ExchCode = GlobalReport.lbl_binBranchCode;
                    scrip_code = GlobalReport.lbl_dgvScripCode;
                    scripname = GlobalReport.lbl_dgvsserisname;
                    ClientCode = GlobalReport.lbl_dgvClientCode;
                    ClientName = GlobalReport.lbl_dgvClientName;
                    Remiship = GlobalReport.lbl_dgvRemissors;

                }

                using (SearchBox objSerchBox = new SearchBox())
                {
                    objSerchBox.Generate(ExchCode, scrip_code, scripname, ClientCode, ClientName, Remiship, gridUltimateStatusDel, "");
                }
            }
            catch (Exception ex)
            {
                MyMessageBox objmsg = MyMessageHelper.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Creates a new BrowsePopup on every call and generates its grid columns from the
        /// search-specific labels.
        /// </summary>
        private void funLoadSearchBoxFields()
        {
            try
            {
                mSearchBox = new BrowsePopup();
                string ExchCode = GlobalReport.lbl_srchBranchCode;
                string scrip_code = GlobalReport.lbl_srchScripCode;
                string scripname = GlobalReport.lbl_srchScripName;
                string ClientCode = GlobalReport.lbl_srchClientCode;
                string ClientName = GlobalReport.lbl_dgvClientName;
                string Remiship = GlobalReport.lbl_dgvRemissors;

                SearchBox objSerchBox = new SearchBox();
                objSerchBox.Generate(ExchCode, scrip_code, scripname, ClientCode, ClientName, Remiship, mSearchBox.GridControl, "");
                objSerchBox = null;
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowMessage(ex.Message);
            }
        }


        /// <summary>
        /// The flag is set before Startup so the request goes out without a client filter and the
        /// reply fills the popup. The popup opens as tab 1 with its buttons disabled until the data
        /// handler enables them again.
        /// </summary>
        private void funSearchBox()
        {
            blnSearchBoxOpen = true;  // Searchbox Stop Events
            funLoadSearchBoxFields();
            mSearchBox.GridRowDoubleClicked += new BrowsePopup.RowDoubleClickEventHandler(mSearchBox_GridRowDoubleClicked);

            string title = string.Empty;
            if (FormType == FormTypeName.GlobalDeliverySharesNSE)
                title = GlobalReport.lbl_dgvDetailedOpenPosition;
            if (FormType == FormTypeName.GlobalDeliverySharesCDSL)
                title = GlobalReport.lbl_dgvDetailedOpenPosition1;

            DevExpress.Xpf.Core.DXTabItem dxtl = AddTabItem(mSearchBox, title);

            SelectedTabIndex = 1;
            mSearchBox.EnableButton(false);
            Startup();
        }

        private void mSearchBox_GridRowDoubleClicked(object sender, RowDoubleClickEventArgs e)
        {

        }

        /// <summary>
        /// Connects the toolbar callbacks: export, info, and the basic Refresh button.
        /// </summary>
        private void Form_control_event()
        {
            ActionControl.ExportToExcelFunc = FunExportData;
            ActionControl.InfoFunc = FunShowInfo;
            BtnBasic.myButtonFunc = btnBasic_RefreshClick;
        }

        private bool FunExportData()
        {
            funBtnShow_Click(gridUltimateStatusDel, true);
            return true;
        }

        private bool FunShowInfo()
        {
            FunShowShortCutKey();
            return true;
        }

        /// <summary>
        /// On success it enables the account lookup and loads clients. On failure it shows the
        /// message and focuses the ledger combo. It returns true in both cases.
        /// </summary>
        private bool btnBasic_RefreshClick()
        {
            string strValidation = funCheckValidation();

            if (string.IsNullOrWhiteSpace(strValidation))
            {
                leAccCode.IsEnabled = true;
                GetClientList();
            }
            else
                MyMessageHelper.ShowMessage(strValidation, GlobalReport.lbl_Msg_Title, cboStMkLedger);

            return true;
        }

        /// <summary>
        /// Only the Print button depends on whether data has loaded.
        /// </summary>
        void FunNavigationEnable(bool blnEnable)
        {
            ActionControl.EnableButton(ActionButtonType.Print, blnEnable);
        }

        private void objSendMailForm_ClickedOK(object sender, MouseButtonEventArgs e)
        {
            MyMessageBox objMessageBox = MyMessageHelper.ShowMessage(GlobalReport.lbl_Msg_MailSent, GlobalReport.lbl_Msg_MailSent1, leAccCode);
        }

        /// <summary>
        /// Turning the pager selects the client whose RECORDNUMBER equals the new page index.
        /// </summary>
        public void ActionControl_PagerIndexChanged(object sender, int newPageIndex)
        {
            BindRowToObject(newPageIndex);
        }

        void leAccCode_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            SelectClientWise();
        }

        /// <summary>
        /// Rebuilds ProductCode from every selected product, with the separator after each code,
        /// then drops one trailing character. With a one-character separator s, codes 10 and 20
        /// give 10s20s, trimmed to 10s20. With no selection ProductCode stays empty.
        /// </summary>
        void cboProduct_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            ObservableCollection<object> itemsSource = cboProduct.SelectedItems;
            objUltimateStatusDeliveryCriteria.ProductCode = string.Empty;

            foreach (var item in itemsSource)
            {
                var obj = (ProductMaster)item;
                objUltimateStatusDeliveryCriteria.ProductCode += obj.NPRODUCTCODE + GlobalReport.lbl_binIndexCount;
            }

            if (!string.IsNullOrWhiteSpace(objUltimateStatusDeliveryCriteria.ProductCode))
                objUltimateStatusDeliveryCriteria.ProductCode = objUltimateStatusDeliveryCriteria.ProductCode.Substring(0, objUltimateStatusDeliveryCriteria.ProductCode.Length - 1);
        }

        /// <summary>
        /// Space toggles the sort combo's popup.
        /// </summary>
        void cboSorting1_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                if (cboSorting.IsPopupOpen) cboSorting.IsPopupOpen = false; else cboSorting.IsPopupOpen = true;

        }

        /// <summary>
        /// On success the lookup and the pager get the client list and its count. On an error or
        /// undecodable content the screen is cleared, Print is disabled and a no-data message
        /// focuses the ledger combo. An exception stops the busy timer before it is logged.
        /// </summary>
        void objqwery_getGlobalDelSharesClListCompleted(object sender, getGlobalDelSharesClListCompletedEventArgs e)
        {
            try
            {
                objqwery.getGlobalDelSharesClListCompleted -= new EventHandler<getGlobalDelSharesClListCompletedEventArgs>(objqwery_getGlobalDelSharesClListCompleted);

                listClients = new List<ClientEntity>();

                ShowTimer = false;

                if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.GetCompressedContent<List<ClientEntity>>(e.Result, out listClients))
                {
                    leAccCode.ItemsSource = listClients;
                    ActionControl.TotalCount = listClients.Count;
                }
                else
                {
                    FunNavigationEnable(false);
                    ClearClientDetails();

                    MyMessageBox objMessageBox = MyMessageHelper.ShowMessage(GlobalReport.lbl_Msg_NoData, GlobalReport.lbl_Msg_NoData1, this.cboStMkLedger);
                }
            }
            catch (Exception ex)
            {
                ShowTimer = false;
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Print is enabled only when the reply decodes. With no containers the search-popup state
        /// is reset so its buttons work again. Otherwise only the first container is read, and it
        /// goes to the popup grid or the main grid depending on blnSearchBoxOpen.
        /// </summary>
        void objqwery_getGlobalDelSharesDematCompleted(object sender, getGlobalDelSharesDematCompletedEventArgs e)
        {
            objqwery.getGlobalDelSharesDematCompleted -= new EventHandler<getGlobalDelSharesDematCompletedEventArgs>(objqwery_getGlobalDelSharesDematCompleted);
            List<ListContainer> lstListContainers = null;
            listNetFinalDel = new List<NotionalProfitLossDerEntity>();
            ShowTimer = false;

            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.GetCompressedContent<List<ListContainer>>(e.Result, e.Error, out lstListContainers))
            {

                FunNavigationEnable(true);
            }

            if (lstListContainers == null || lstListContainers.Count == 0)
            {
                if (blnSearchBoxOpen)
                {
                    blnSearchBoxOpen = false;
                    mSearchBox.EnableButton(true);
                }
                return;
            }

            // The flag is cleared once the popup is filled, so the next reply returns to the main
            // grid.
            if (blnSearchBoxOpen)
            {
                listNetFinalDel = DeCompressor.GetCompressedContent<List<NotionalProfitLossDerEntity>>(lstListContainers[0].ListItem);
                mSearchBox.GridControl.ItemsSource = listNetFinalDel;

                blnSearchBoxOpen = false;
                mSearchBox.EnableButton(true);
            }
            else
            {
                if (listNetFinalDel != null)
                {
                    listNetFinalDel.ForEach(x => x.GridExpand = false);
                    listNetFinalDel = DeCompressor.GetCompressedContent<List<NotionalProfitLossDerEntity>>(lstListContainers[0].ListItem);
                    gridUltimateStatusDel.ItemsSource = listNetFinalDel;
                }
            }
        }

        /// <summary>
        /// The reply holds two containers: companies first, then products. The current firm is
        /// preselected in the ledger combo, and the first product is both preselected and written
        /// to ProductCode. No matching firm, or an empty product list, throws, and the catch below
        /// logs it.
        /// </summary>
        void objqwery_getGeneralUltimateStatusDetailsCompleted(object sender, getGeneralUltimateStatusDetailsCompletedEventArgs e)
        {
            objqwery.getGeneralUltimateStatusDetailsCompleted -= new EventHandler<getGeneralUltimateStatusDetailsCompletedEventArgs>(objqwery_getGeneralUltimateStatusDetailsCompleted);

            try
            {
                List<ListContainer> lstContainer = null;

                allCompanies = new List<AllCompanies>();
                productMaster = new List<ProductMaster>();

                if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.GetCompressedContent<List<ListContainer>>(e.Result, out lstContainer))
                {
                    cboStMkLedger.ItemsSource = allCompanies = DeCompressor.GetCompressedContent<List<AllCompanies>>(lstContainer[0].ListItem);
                    cboStMkLedger.SelectedText = tcStrOWN;
                    cboStMkLedger.SelectedItem = allCompanies.Where(m => m.Firmnumber.Equals(CurrentCompany.Firmnumber)).First();

                    cboProduct.ItemsSource = productMaster = DeCompressor.GetCompressedContent<List<ProductMaster>>(lstContainer[1].ListItem);
                    objUltimateStatusDeliveryCriteria.ProductCode = Convert.ToString(productMaster[0].NPRODUCTCODE);
                    cboProduct.SelectedItem = productMaster[0];
                    cboStMkLedger.SelectedItem = allCompanies.Where(m => m.Firmnumber.Equals(CurrentCompany.Firmnumber)).First();
                }

                lstContainer = null;
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The handler only detaches itself; the export result is not read.
        /// </summary>
        void objReport_ExportUltimateRptCompleted(object sender, ExportUltimateRptCompletedEventArgs e)
        {
            objreport.ExportUltimateRptCompleted -= new EventHandler<ExportUltimateRptCompletedEventArgs>(objReport_ExportUltimateRptCompleted);
        }

        private void gridUltimateStatusDel_DoubleClick() { }

        private void gridUltimateStatusDel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return) gridUltimateStatusDel_DoubleClick();
        }

        /// <summary>
        /// Returns the report title and sets the first tab's header for the current mode. Any other
        /// mode returns an empty string and leaves the header unchanged.
        /// </summary>
        public string GetTitle()
        {
            string title = string.Empty;

            if (FormType == FormTypeName.GlobalDeliverySharesCDSL)
            {
                title = GlobalReport.lbl_rptUltimateDel;
                TabControl.Items[0].Header = GlobalReport.lbl_FName + GlobalReport.lbl_rptUltimateDel + GlobalReport.lbl_CDSL;
            }
            if (FormType == FormTypeName.GlobalDeliverySharesNSE)
            {
                title = GlobalReport.lbl_rptUltimateStatusDel;
                TabControl.Items[0].Header = GlobalReport.lbl_FName + GlobalReport.lbl_rptUltimateStatusDel + GlobalReport.lbl_NSE;
            }
            return title;
        }

        /// <summary>
        /// The ledger combo receives focus first, matching the validation message that points back
        /// to it.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get
            {
                return cboStMkLedger;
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

        /// <summary>
        /// Drops the data lists and detaches all five completion handlers from the proxy held at
        /// this moment. objqwery is replaced on each request, so the handlers are removed only from
        /// the latest proxy. It then unhooks the UI events and releases the content.
        /// </summary>
        public void Dispose()
        {
            #region Release Static Collection Objects
            finSorting = null;
            allCompanies = null;
            productMaster = null;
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
            #endregion

            #region unsubscribe events
            ActionControl.PagerIndexChanged -= new ActionControl.PageIndexhandler(ActionControl_PagerIndexChanged);
            leAccCode.SelectedIndexChanged -= new RoutedEventHandler(leAccCode_SelectedIndexChanged);
            this.cboProduct.PopupClosed -= new ClosePopupEventHandler(cboProduct_PopupClosed);
            BtnBasic = null;
            LayoutControl = null;

            this.DataContext = null;
            this.Content = null;
            #endregion
        }

        /// <summary>
        /// Works only on a valid focused row. The row's exchange, book type, settlement and trimmed
        /// codes are saved in fields because the settlement-date handler needs them after the async
        /// call returns.
        /// </summary>
        private void dgvUltimateStatusDel_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (gridUltimateStatusDel.IsValidRowHandle(dgvUltimateStatusDel.FocusedRowHandle))
            {
                var obj = (NotionalProfitLossDerEntity)gridUltimateStatusDel.SelectedItem;

                objqwery = LDQueryProxy.GetProxy();

                strExName = obj.ExchangeName;
                strBkType = obj.BookType;
                iSet = obj.Settlement;
                tcStrSelScripCode = obj.ScripCode.Trim();
                tcStrClientCode = obj.ClientCode.Trim();
                objqwery.getSettleDateAsync(strExName, strBkType, iSet);
                objqwery.getSettleDateCompleted += new EventHandler<getSettleDateCompletedEventArgs>(objqwery_getSettleDateCompleted);
            }
        }

        /// <summary>
        /// Takes the first settlement's date range and opens a transaction-book tab filtered to the
        /// row's client and scrip. Its caption joins the exchange, the server's book-type code and
        /// the settlement number. The tab loads at once, with Edit and Add disabled and Print
        /// hidden. No rows means no tab.
        /// </summary>
        void objqwery_getSettleDateCompleted(object sender, getSettleDateCompletedEventArgs e)
        {
            objqwery.getSettleDateCompleted -= new EventHandler<getSettleDateCompletedEventArgs>(objqwery_getSettleDateCompleted);

            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.GetCompressedContent<List<SettleDateSc>>(e.Result, out lstSettleDate))
            {
                userControlOBJCnt3 = null;
                if (lstSettleDate.Count > 0)
                {
                    DFromDate = lstSettleDate[0].DSTARTDATE;
                    DToDate = lstSettleDate[0].DENDDATE;

                    userControlOBJCnt3 = new TransactionBook(GlobalReport.lbl_rptTransBook, false);
                    userControlOBJCnt3.RsrttedtTDatePicker.DateTime = DFromDate;
                    userControlOBJCnt3.rsrttedtToDatePicker.DateTime = DToDate;
                    userControlOBJCnt3.tcClientFilter = tcStrClientCode;
                    userControlOBJCnt3.tcScripFilter = tcStrSelScripCode;

                    userControlOBJCnt3.RecentTransaction.Text = strExName + GlobalReport.lbl_binSeparator + lstSettleDate[0].CBOOKTYPECODE + GlobalReport.lbl_binSeparator + iSet + GlobalReport.lbl_binUpperbound;
                    userControlOBJCnt3.LayoutRecentTrans.Text = GlobalReport.lbl_LayOutRecentTrans;

                    userControlOBJCnt3.BtnBasic_RefreshClick();

                    userControlOBJCnt3.ActionControl.EnableButton(ActionButtonType.Edit, false);
                    userControlOBJCnt3.ActionControl.EnableButton(ActionButtonType.Add, false);
                    userControlOBJCnt3.ActionControl.ShowPrint = false;

                    DevExpress.Xpf.Core.DXTabItem objTabTrans = AddTabItem(userControlOBJCnt3, string.Format(GlobalReport.lbl_Ftransactions, TitleHint));
                }
            }
        }
    }
}
