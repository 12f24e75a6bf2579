/*
 * A profile-change panel showing diet activation, e-contract segment activation and annual income
 * details, each bound through its own layout group's DataContext. EnableControls must run first:
 * it parses a pipe-separated state string into the mode, two pending-request flags, a ledger code
 * and a branch, which the checkbox handlers later read. Header checkboxes inside templates attach
 * their own Checked and Unchecked handlers when loaded. Those handlers allow or refuse edits by
 * mode and pending flag, switching the bound models to read-only or the segment grid to editable.
 * Two asynchronous service calls share the _Proxy field: one loads the annual income, dealer and
 * RM combos, and one checks the ledger balance before diet activation.
 */
using FenraTo.DayToDayProxy;
using AppControls;
using Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class eContractDietAct : BaseControl, IBaseControl
    {
        /// <summary>
        /// Mode taken from EnableControls and compared with "Add", "Edit" and "View". It stays
        /// empty until EnableControls runs, so no checkbox handler changes anything before then.
        /// </summary>
        string crud = string.Empty;
        /// <summary>
        /// Replaced by a new client on each service call, and each completion handler unsubscribes
        /// from it.
        /// </summary>
        DayToDayServiceClient _Proxy = null;
        public bool eContractDietSMSLoaded = false;
        /// <summary>
        /// When a flag is false, Add mode allows the change. When it is true, Add mode refuses with
        /// a "request is pending" message and Edit mode allows it.
        /// </summary>
        bool AllowOnlineDietChange = false, AllowSegmentChange = false;
        /// <summary>
        /// One shared editor settings instance, assigned to the segment grid's column at index 3
        /// whenever segment editing is turned on.
        /// </summary>
        DevExpress.Xpf.Editors.Settings.CheckEditSettings Check = new DevExpress.Xpf.Editors.Settings.CheckEditSettings();
        string EditStatus = string.Empty;
        /// <summary>
        /// Ledger code sent to the balance check. When it is empty, CheckEdit_Checked starts no
        /// check.
        /// </summary>
        string LDOWNCODE = string.Empty;
       

        #region - constructors -

        public eContractDietAct()
        {
            InitializeComponent();
            // An exact format with the en-GB culture fixes day-first parsing, so the lower bound
            // is 1 January 1900 on any machine. The upper bound is today's date at construction
            // and is not refreshed later.
            dtNetworth.MinValue = DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new CultureInfo("en-GB"));
            dtNetworth.MaxValue = DateTime.Today;
        }

        #endregion

        #region - properties -

        public modProfileDietActivation DataContextSourceDiet
        {
            // Returns null when the DataContext is not this model type, and EnbaleControls
            // dereferences the result directly.
            get { return LayoutRoot.DataContext as modProfileDietActivation; }
            set { LayoutRoot.DataContext = value; }
        }
        public List<modProfileSegment> DataGridSource
        {
            get { return grdSegment.DataContext as List<modProfileSegment>; }
            // Setting null first makes the grid rebind even when the same list instance is
            // assigned again.
            set { grdSegment.ItemsSource = null; grdSegment.ItemsSource = value; }
        }
        public modProfileEcontractDiet DataContextSourceContract
        {
            get { return lytRight.DataContext as modProfileEcontractDiet; }
            set { lytRight.DataContext = value; }
        }
        public modAnnualIncomeDetails DataContextSourceAnnualIncome
        {
            get { return lytGrpAnnualIncome.DataContext as modAnnualIncomeDetails; }
            set { lytGrpAnnualIncome.DataContext = value; }
        }

        /// <summary>
        /// Cached annual income options. While the list is empty, loading the annual income
        /// checkbox triggers a service fetch.
        /// </summary>
        public List<ComboAnnualIncomDetails> mComboAnnualIncomDetailsList = new List<ComboAnnualIncomDetails>();

        public modCCMClientlist DataContextSegmentActCheck
        {
            get { return _CheckSegActLst; }
            set { _CheckSegActLst = null; _CheckSegActLst = value; }
        }
        private modCCMClientlist _CheckSegActLst = new modCCMClientlist();

        /// <summary>
        /// Branch from EnableControls that is passed to the combo load. It is empty if the checkbox
        /// loads before EnableControls has run.
        /// </summary>
        private string lcClientBranch = string.Empty;

        #endregion

        #region - common methods -

        

        /// <summary>
        /// p is the read-only value: true locks the bound model and false unlocks it. Names other
        /// than "eDiet" and "AnnualIncome" do nothing. The matching model must already be bound.
        /// </summary>
        private void EnbaleControls(bool p, string control)
        {
            string a = control;
            switch (a)
            {
                case "eDiet":
                    DataContextSourceDiet.IsReadOnly = p;
                    break;
                case "AnnualIncome":
                    DataContextSourceAnnualIncome.IsReadOnly = p;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the grid's current rows, or null when ItemsSource is not a segment list.
        /// </summary>
        public List<modProfileSegment> CloseSegment()
        {
            return grdSegment.ItemsSource as List<modProfileSegment>;
        }

        /// <summary>
        /// Marks the annual income, dealer, RM and both networth controls as required or optional
        /// together.
        /// </summary>
        public void IsRequiredAnnualAmt(bool p)
        {
            MyControlManager.SetIsRequired(cboAnnualIncome, p);
            MyControlManager.SetIsRequired(cboDealerCode, p);
            MyControlManager.SetIsRequired(cboRMcode, p);
            MyControlManager.SetIsRequired(dtNetworth, p);
            MyControlManager.SetIsRequired(txtNetworth, p);
        }
        #endregion

        #region - control events -

        /// <summary>
        /// Runs before each cell editor opens, so the required state follows the row being edited.
        /// For a cash or derivatives segment row with Flag 1, the annual income fields become
        /// required; any other row clears that. For example, a cash row with Flag 1 and Old_cFlag 1
        /// makes the fields required, and its Flag editor is then refused.
        /// </summary>
        private void viewSegment_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            var rowHandle = e.Row as modProfileSegment;
            if (rowHandle == null) return;
            // The names are lowered before comparing, so any letter case matches.
            if (rowHandle.SegmentDet.ToLower() == "derivatives segment" || rowHandle.SegmentDet.ToLower() == "cash segment" )
            {
                if (rowHandle.Flag == 1)
                {
                    IsRequiredAnnualAmt(true);
                }
                else
                {
                    IsRequiredAnnualAmt(false);
                }
            }
            else
            {
                IsRequiredAnnualAmt(false);
            }
            // A row whose stored flag is already 1 cannot have its Flag cell edited. Every other
            // cell, and every other row, is allowed.
            if (e.Column.FieldName == "Flag" && rowHandle.Old_cFlag == 1)
            {
                e.Cancel = true;
                e.Handled = true;
            }
            else
            {
                e.Cancel = false;
                e.Handled = false;
            }

        }
        private void CheckEdit_Checked(object sender, RoutedEventArgs e)
        {
            // The single | evaluates both comparisons. The result is the same as with ||.
            if (crud.Equals("Edit") | crud.Equals("Add"))
            {
                if (DataContextSourceDiet.DietActivation)
                {
                    if (!string.IsNullOrEmpty(LDOWNCODE))
                    {
                        // The timer is turned off by _Proxy_LedgBalCheckCompleted.
                        if (!ShowTimer) ShowTimer = true;
                        _Proxy = ServiceFactory.CreateDayToDayClient();
                        _Proxy.LedgBalCheckAsync(LDOWNCODE);
                        // The completion handler removes this subscription, so repeated checks do
                        // not stack handlers on the same client.
                        _Proxy.LedgBalCheckCompleted += new EventHandler<LedgBalCheckCompletedEventArgs>(_Proxy_LedgBalCheckCompleted);
                    }
                }
            }
        }
        /// <summary>
        /// Without a pending request, Add unlocks diet editing and View resets DietActivation with
        /// an error, while Edit changes nothing. With a pending request, Edit unlocks, Add shows
        /// the pending error without resetting, and any other mode resets with an error.
        /// </summary>
        private void chkDietActivation_Checked(object sender, RoutedEventArgs e)
        {
            if (!AllowOnlineDietChange)
            {
                if (crud.Equals("Add"))
                {
                    DataContextSourceDiet.DietActivation = true;
                    // false means "not read-only", so the diet fields become editable.
                    EnbaleControls(false, "eDiet");
                }
                else if (crud.Equals("View"))
                {
                    DataContextSourceDiet.DietActivation = false;
                    EnbaleControls(true, "eDiet");
                    MyMessageHelper.ShowError("Edit Mode not Activated");
                }
            }
            else if (AllowOnlineDietChange)
            {
                if (crud.Equals("Edit"))
                {
                    DataContextSourceDiet.DietActivation = true;
                    EnbaleControls(false, "eDiet");
                }
                else if (crud.Equals("Add"))
                {
                    MyMessageHelper.ShowError("Previous Diet Activation Change Request is Pending");
                }
                else
                {
                    DataContextSourceDiet.DietActivation = false;
                    EnbaleControls(true, "eDiet");
                    MyMessageHelper.ShowError("Edit Mode not Activated");
                }
            }
        }
        /// <summary>
        /// In View mode, unchecking leaves the model and its read-only state as they are.
        /// </summary>
        private void chkDietActivation_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourceDiet.DietActivation = false;
                EnbaleControls(true, "eDiet");
            }
        }

        /// <summary>
        /// This follows the same mode and pending-flag rules as chkDietActivation_Checked. Here,
        /// allowing the change enables the grid and its index 3 column with the shared check
        /// editor. Nothing happens when no contract model is bound.
        /// </summary>
        private void chkSegActivation_Checked(object sender, RoutedEventArgs e)
        {
            if (DataContextSourceContract != null)
            {
                if (!AllowSegmentChange)//if not already exist
                {
                    if (crud.Equals("Add"))
                    {
                        DataContextSourceContract.SegmentActivation = true;
                        grdSegment.IsEnabled = true;
                        grdSegment.View.AllowEditing = true;
                        // Editing is opened per column, so the column index must match the grid's
                        // column order.
                        grdSegment.Columns[3].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        grdSegment.Columns[3].EditSettings = Check;
                    }
                    else if (crud.Equals("View"))
                    {
                        DataContextSourceContract.SegmentActivation = false;
                        MyMessageHelper.ShowError("Edit Mode not Activated");
                    }
                }
                else if (AllowSegmentChange)//if any segment change already exist
                {
                    if (crud.Equals("Edit"))
                    {
                        DataContextSourceContract.SegmentActivation = true;
                        grdSegment.IsEnabled = true;
                        grdSegment.View.AllowEditing = true;
                        grdSegment.Columns[3].AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                        grdSegment.Columns[3].EditSettings = Check;
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowError("Previous Segment Change Request is Pending");
                    }
                    else
                    {
                        DataContextSourceContract.SegmentActivation = false;
                        MyMessageHelper.ShowError("Edit Mode not Activated");
                    }
                }
            }
        }
        private void chkSegActivation_Unchecked(object sender, RoutedEventArgs e)
        {
            // Reverses the enabling done in chkSegActivation_Checked, except for the editor
            // settings, which stay assigned.
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSourceContract.SegmentActivation = false;
                grdSegment.IsEnabled = false;
                grdSegment.View.AllowEditing = false;
                grdSegment.Columns[3].AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            }
        }


        /// <summary>
        /// Instances of the template checkboxes, captured by the Loaded handlers below.
        /// </summary>
        public CheckEdit mcheckEdit = null;
        public CheckEdit mcheckEdit3 = null;
        public CheckEdit mcheckEdit10 = null;
        /// <summary>
        /// The header checkboxes live inside DataTemplates, so their handlers are attached when
        /// they load and the instances are stored. If the template loads again, the handlers are
        /// detached first so that each is attached only once.
        /// </summary>
        private void chkSegActivation_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit.Checked -= new RoutedEventHandler(chkSegActivation_Checked);
            mcheckEdit.Unchecked -= new RoutedEventHandler(chkSegActivation_Unchecked);
            mcheckEdit.Checked += new RoutedEventHandler(chkSegActivation_Checked);
            mcheckEdit.Unchecked += new RoutedEventHandler(chkSegActivation_Unchecked);
        }
        private void chkDietActivation_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit3 = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit3.Checked -= new RoutedEventHandler(chkDietActivation_Checked);
            mcheckEdit3.Unchecked -= new RoutedEventHandler(chkDietActivation_Unchecked);
            mcheckEdit3.Checked += new RoutedEventHandler(chkDietActivation_Checked);
            mcheckEdit3.Unchecked += new RoutedEventHandler(chkDietActivation_Unchecked);
        }

        private void chkAnnualIncome_Loaded(object sender, RoutedEventArgs e)
        {
            mcheckEdit10 = (DevExpress.Xpf.Editors.CheckEdit)sender;
            mcheckEdit10.Checked -= new RoutedEventHandler(mcheckEdit10_Checked);
            mcheckEdit10.Unchecked -= new RoutedEventHandler(mcheckEdit10_Unchecked);
            mcheckEdit10.Checked += new RoutedEventHandler(mcheckEdit10_Checked);
            mcheckEdit10.Unchecked += new RoutedEventHandler(mcheckEdit10_Unchecked);
            // The options are fetched once per panel. Later loads reuse
            // mComboAnnualIncomDetailsList after the first successful response fills it.
            if (mComboAnnualIncomDetailsList.Count == 0)
            {
                _Proxy = ServiceFactory.CreateDayToDayClient();
                _Proxy.GetAnnualIncomecomboDetailsAsync(lcClientBranch);
                _Proxy.GetAnnualIncomecomboDetailsCompleted += new EventHandler<GetAnnualIncomecomboDetailsCompletedEventArgs>(_Proxy_GetAnnualIncomecomboDetailsCompleted);
            }
        }

        private void mcheckEdit10_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag is stored as "N"/"Y" text. Unchecking also makes the annual income model
            // read-only.
            DataContextSourceAnnualIncome.icannualincomeflag = "N";
            EnbaleControls(true, "AnnualIncome");
        }

        private void mcheckEdit10_Checked(object sender, RoutedEventArgs e)
        {
            DataContextSourceAnnualIncome.icannualincomeflag = "Y";
            EnbaleControls(false, "AnnualIncome");
        }

        /// <summary>
        /// Example: "Edit|a|b|True|False|S|LC|BR" gives mode Edit, online diet change allowed,
        /// segment change not allowed, edit status S, ledger code LC and branch BR. Parts 1 and 2
        /// are ignored. Fewer than eight parts throws, and so do parts 3 and 4 unless they read
        /// "True" or "False" in any case. The method returns true whenever it does not throw.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            var splitedCurrCRUDState = CurrCRUDState.Split(new string[] { "|" }, StringSplitOptions.None);
            crud = splitedCurrCRUDState[0];
            AllowOnlineDietChange = Convert.ToBoolean(splitedCurrCRUDState[3]);
            AllowSegmentChange = Convert.ToBoolean(splitedCurrCRUDState[4]);
            EditStatus = splitedCurrCRUDState[5];
            LDOWNCODE = splitedCurrCRUDState[6];
            lcClientBranch = splitedCurrCRUDState[7];
            return true;
        }
        #endregion

        #region - service events -

        /// <summary>
        /// The response holds three compressed lists, in this order: annual income at 0, RM codes
        /// at 1 and dealer codes at 2. If decompression fails or the call errors, the combos are
        /// left as they were.
        /// </summary>
        private void _Proxy_GetAnnualIncomecomboDetailsCompleted(object sender, GetAnnualIncomecomboDetailsCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.GetAnnualIncomecomboDetailsCompleted -= new EventHandler<GetAnnualIncomecomboDetailsCompletedEventArgs>(_Proxy_GetAnnualIncomecomboDetailsCompleted);
            List<ListContainer> CResult = new List<ListContainer>();

            List<ComboRMCode> lstRMCode = new List<ComboRMCode>();
            List<ComboDealerCode> lstDealerCode = new List<ComboDealerCode>();
            if (DeCompressor.Execute<List<ListContainer>>(e.Result, e.Error, out CResult))
            {

                mComboAnnualIncomDetailsList = DeCompressor.Execute<List<ComboAnnualIncomDetails>>(CResult[0].ListItem);
                lstRMCode = DeCompressor.Execute<List<ComboRMCode>>(CResult[1].ListItem);
                // A blank first entry gives the RM and dealer combos an empty choice, and it is
                // the one selected when no income model is bound.
                lstRMCode.Insert(0, new ComboRMCode() { RelationshipCode = " ", RelationshipName = " " });
                lstDealerCode = DeCompressor.Execute<List<ComboDealerCode>>(CResult[2].ListItem);
                lstDealerCode.Insert(0, new ComboDealerCode() { CDEALERCODE = " ", CDEALERNAME = " " });

                cboAnnualIncome.ItemsSource = mComboAnnualIncomDetailsList;
                cboAnnualIncome.DisplayMember = "CAIDESC";
                cboAnnualIncome.ValueMember = "CAICODE";

                cboDealerCode.ItemsSource = lstDealerCode;
                cboDealerCode.DisplayMember = "CDEALERCODE";
                cboDealerCode.ValueMember = "CDEALERCODE";
                if (lstDealerCode.Count > 0)
                {
                    if (DataContextSourceAnnualIncome != null)
                    {
                        // The scan covers every item, so when a code appears twice the later index
                        // wins. When no code matches, the selection is left unchanged.
                        for (int i = 0; i <= lstDealerCode.Count - 1; i++)
                        {
                            if (lstDealerCode[i].CDEALERCODE.ToString() == DataContextSourceAnnualIncome.CDEALERCODE)
                            {
                                cboDealerCode.SelectedIndex = i;
                            }
                        }
                    }
                    else
                        cboDealerCode.SelectedIndex = 0;
                }

                
                // RM codes follow the same selection rule as dealer codes, matching against
                // CRMCODE.
                cboRMcode.ItemsSource = lstRMCode;
                cboRMcode.DisplayMember = "RelationshipCode";
                cboRMcode.ValueMember = "RelationshipCode";
                if (lstRMCode.Count > 0)
                {
                    if (DataContextSourceAnnualIncome != null)
                    {
                        for (int i = 0; i <= lstRMCode.Count - 1; i++)
                        {
                            if (lstRMCode[i].RelationshipCode.ToString() == DataContextSourceAnnualIncome.CRMCODE)
                            {
                                cboRMcode.SelectedIndex = i;
                            }
                        }
                    }
                    else
                        cboRMcode.SelectedIndex = 0;
                }
            }

        }
        #endregion
        private void _Proxy_LedgBalCheckCompleted(object sender, LedgBalCheckCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.LedgBalCheckCompleted -= new EventHandler<LedgBalCheckCompletedEventArgs>(_Proxy_LedgBalCheckCompleted);
            // The service returns the balance as a number in text form. A value of 999 or less
            // asks for confirmation, and text that is not a number throws here. Result is read
            // only when Error is not set, so a failed call reaches ShowError.
            if (e.Error == null && !string.IsNullOrWhiteSpace(e.Result) && (Convert.ToInt32(e.Result) <= 999))
            {
                EventHandler  _MyEventHandler = null;
                _MyEventHandler += delegate(object src, EventArgs res)
                {
                   
                    // CloseFlag false is taken to mean the user declined. Exe-based activation is
                    // then switched off and the checkbox locked. This handler removes itself
                    // from Closed, so it runs only for this dialog.
                    MyMessageHelper.Closed -= _MyEventHandler;
                    if (MyMessageHelper.CloseFlag == false)
                    {
                        DataContextSourceDiet.DietActivation = false;
                        chkexebased.IsReadOnly = true;
                    }
                };
                MyMessageHelper.Closed += _MyEventHandler;
                MyMessageHelper.ShowConfirmation("Sufficient Ledger Balance of Rs 999/- required for Exe Based Diet Activation, Do You want to Proceed ?");
            }
            else if (e.Error != null)
            {
                MyMessageHelper.ShowError(e.Error.Message);
            }

        }
        #region - CRUD Common Interface -

        /// <summary>
        /// The remaining interface members are fixed. Default focus, backstage and CRUD control are
        /// null, and Dispose and IntializeCRUD do nothing.
        /// </summary>
        public string GetTitle()
        {
            return "E-Contract/Online Diet Activation";
        }
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return null; }
        }
        public void Dispose() { }
        public MyBackStage GetBackStageControl()
        {
            return null;
        }
        public Operations GetCRUDControl()
        {
            return null;
        }
        public void IntializeCRUD() { }
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion
    }
}
