namespace FenraTo.MainReports
{
  using A;
  using AppControls;
  using DevExpress.Xpf.Editors;
  using MainReportProxy;
  using Microsoft.Win32;
  using Model;
  using ReportDataProxy;
  using System.Collections.Generic;
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Resources;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  /// <summary>
  /// To print financial statements of the selected accounts
  /// </summary>
  public partial class FinancePrint : BaseControl, IBaseControl
  {
    #region Fields

    /// <summary>
    /// Alphabetical select check box from the group header
    /// </summary>
    private CheckEdit chkAlphabeticalSelects;

    /// <summary>
    /// Range check box from the group header
    /// </summary>
    private CheckEdit chkRange;

    /// <summary>
    /// Selected accounts check box from the group header
    /// </summary>
    private CheckEdit chkUDS;

    /// <summary>
    /// Entire accounts check box from the group header
    /// </summary>
    private CheckEdit chkEntireAccounts;

    /// <summary>
    /// To hold search window
    /// </summary>
    private LDSearchWindow searchWindow = null;

    /// <summary>
    /// Exchange List
    /// </summary>
    private List<ExchangeMaster> exchangeList = null;

    /// <summary>
    /// Product List
    /// </summary>
    private List<ProductMaster> productList = null;

    /// <summary>
    /// The finanical segments
    /// </summary>
    private List<FinancialSegments> financialSegments = null;

    /// <summary>
    /// The operation list
    /// </summary>
    private List<ExchangeMaster> operationList = null;

    /// <summary>
    /// The company list
    /// </summary>
    private List<AllCompanies> companyList = null;

    /// <summary>
    /// To hold financial client type
    /// </summary>
    private List<FinClientType> finClientTypes = null;

    /// <summary>
    /// To hold setupparameters
    /// </summary>
    private List<GetSetupParameters> setupParameters = null;

    /// <summary>
    /// Model object to pass finace filter criteria
    /// </summary>
    private FinanceFilterCriteria filterCriteria = null;

    /// <summary>
    /// To hold filter values from Finance grid filter
    /// </summary>
    private FinancialGridFilter gridFilter = null;

    /// <summary>
    /// Filedetails for export format
    /// </summary>
    private FileDetailsFinStatement fileDetails = null;

    /// <summary>
    /// Get main report proxy reference
    /// </summary>
    private MainReportServiceClient mainReportProxy = null;

    /// <summary>
    /// To hold reference to proxy service
    /// </summary>
    private ReportDataServiceClient reportDataProxy = null;

    /// <summary>
    /// Finanace screen instance
    /// </summary>
    private FinanceScreen financeScreen = null;

    /// <summary>
    /// variable to holde whether the control is for zoom
    /// </summary>
    private bool isZoom = false;

    /// <summary>
    /// To hold query
    /// </summary>
    private string query = string.Empty;

    /// <summary>
    /// For Query
    /// </summary>
    private string reportQuery = string.Empty;

    /// <summary>
    /// Financial Year
    /// </summary>
    private string financialYear = string.Empty;
    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FinancePrint" /> class.
    /// </summary>
    /// <param name="_objFinanceScreen">FinanceScreen instance</param>
    /// <param name="lFinZoom">Passed flag whether the control is for zoom</param>
    /// <param name="tcFinyear">tcFinyear contains the selected financial year list. 
    /// But zoom screen was created in this format. so spearated it</param>
    public FinancePrint(FinanceScreen _objFinanceScreen, bool lFinZoom, string tcFinyear = "", List<GetSetupParameters> mList = null)
    {
      // When the report is run, mList must hold at least one entry, because SaveClicked reads the
      // financial-year bounds from its first item. It is the caller's own list, and Dispose clears
      // it.
      InitializeComponent();
      this.financeScreen = _objFinanceScreen;
      this.isZoom = lFinZoom;
      this.setupParameters = mList;
      this.financialYear = tcFinyear;      
      this.searchWindow = new LDSearchWindow();      
      this.searchWindow.RadioButtonChecked += this.frmSearch_RadioButtonChecked;
      this.searchWindow.SearchDone += this.SearchWindow_SearchDone;
      this.searchWindow.Closed += (src, res) =>
      {
        this.cboSendOutputTo.Focus();
      };
      this.filterCriteria = new FinanceFilterCriteria();
      this.gridFilter = new FinancialGridFilter();
      this.fileDetails = new FileDetailsFinStatement();
      // The selection call starts here, but its completion handler reads filterCriteria and
      // financialSegments, which FillComboDetails sets next. This order holds only because the
      // event-based completion is posted to the dispatcher and so runs after the constructor
      // returns.
      this.FillSelectionDetails();
      this.FillComboDetails();
      // In zoom the account groups are hidden. The accounts then come from the Selected Client box
      // or from text already held in AccountsFromButtonEdit.
      if (this.isZoom == true)
      {
        this.SettingsGroup.Visibility = System.Windows.Visibility.Collapsed;
      }
      ActionControl _objzoomscreenActions = this.ZoomScreenActions;
      _objzoomscreenActions.OkFunc = () =>
      {
        // SaveClicked shows its own messages, and the action reports true either way.
        this.SaveClicked();
        return true;
      };
      this.ZoomScreenActions.EnableButton(ActionButtonType.Help, false);
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is range from selected.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is range from selected; otherwise, <c>false</c>.
    /// </value>
    private bool IsRangeFromSelected { get; set; }
    #endregion

    /// <summary>
    /// Handles the SearchDone event of the search window.
    /// </summary>
    /// <param name="isDone">if set to <c>true</c> the search is done.</param>
    private void SearchWindow_SearchDone(bool isDone)
    {
      try
      {
        if (isDone)
        {
          ClientEntity _objclientEntity;
          if (this.chkRange.IsChecked == true)
          {
            if (this.searchWindow.GridControl.IsValidRowHandle(this.searchWindow.TableView.FocusedRowHandle) == true)
            {
              _objclientEntity = this.searchWindow.GridControl.SelectedItem as ClientEntity;
              // ShowSearchWindow sets this flag to true when the From search button opened the
              // window.
              if (this.IsRangeFromSelected == true)
              {
                if (string.IsNullOrWhiteSpace(this.AccountsToButtonEdit.Text.Trim()) == false)
                {
                  // string.Compare is culture-sensitive here. A From code that sorts after the
                  // current To code is refused and From is cleared; the To code stays.
                  if (string.Compare(this.AccountsToButtonEdit.Text, _objclientEntity.FIBSACCT) < 0)
                  {
                    MyMessageBox _objMyMessage = MyMessageHelper.ShowMessage(CK.ZZ(3361));
                    this.AccountsFromButtonEdit.Text = string.Empty;
                  }
                  else
                  {
                    this.AccountsFromButtonEdit.Text = _objclientEntity.FIBSACCT;
                    this.AccountsFromNameTextEdit.Text = _objclientEntity.OOWNCODE;
                  }
                }
                else
                {
                  this.AccountsFromButtonEdit.Text = _objclientEntity.FIBSACCT;
                  this.AccountsFromNameTextEdit.Text = _objclientEntity.OOWNCODE;
                }
              }
              else
              {
                if (this.AccountsFromButtonEdit.Text.Trim() != string.Empty)
                {
                  // The To side mirrors the From side: a To code that sorts before From is refused
                  // and To is cleared. While From is still empty, a To pick is not applied.
                  if (string.Compare(this.AccountsFromButtonEdit.Text, _objclientEntity.FIBSACCT) > 0)
                  {
                    MyMessageBox _objMyMessage = MyMessageHelper.ShowMessage(CK.ZZ(3491));
                    this.AccountsToButtonEdit.Text = string.Empty;
                  }
                  else
                  {
                    this.AccountsToButtonEdit.Text = _objclientEntity.FIBSACCT;
                    this.AccountsToNameTextEdit.Text = _objclientEntity.OOWNCODE;
                  }
                }
              }
            }
          }
          else if (this.chkUDS.IsChecked == true)
          {
            List<ClientEntity> _objlist = new List<ClientEntity>();
            string selectedCodes = string.Empty;
            // molSelectedItems holds one list per entry. Items from all of them are gathered, and
            // only those with NSelect set are kept.
            for (int _i = 0; _i < this.searchWindow.molSelectedItems.Count; _i++)
            {
              foreach (object _item in (IList<object>)this.searchWindow.molSelectedItems.ElementAt(_i).Value)
                _objlist.Add(_item as ClientEntity);
            }
            foreach (ClientEntity _objclientEntity1 in _objlist)
            {
              if (_objclientEntity1.NSelect)
              {
                // MergeAccountCodes splits on commas, so the separator appended here must be the
                // one it splits on.
                selectedCodes = selectedCodes + _objclientEntity1.OOWNCODE + CK.ZZ(3337);
              }
            }
            this.AccountsFromButtonEdit.Text = this.MergeAccountCodes(this.AccountsFromButtonEdit.Text.Trim(), selectedCodes);
          }
          this.searchWindow.Close();
          isDone = false;
          this.cboSendOutputTo.Focus();
        }
      }
      catch (Exception ex)
      {
        FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// When search type changed then clientlist will be changed accordingly.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void frmSearch_RadioButtonChecked(object sender, EventArgs e)
    {
      try
      {
        string _sType = ((RadioButton)sender).Content.ToString();
        string _sTransactions = string.Empty;
        if (string.IsNullOrWhiteSpace(_sType) == false)
        {
          // An empty caption leaves the filter text empty, the same as the second option.
          if (_sType == CK.ZZ(3795))
          {
            _sTransactions = CK.ZZ(70195);
          }
          else if (_sType == CK.ZZ(3785))
          {
            _sTransactions = string.Empty;
          }
          else
          {
            _sTransactions = CK.ZZ(70298) + _sType + CK.ZZ(70353);
          }
        }
        this.ShowTimer = true;
        // The completion handler removes itself when it runs, so it is attached again on every
        // search-type change.
        this.mainReportProxy = ServiceFactory.CreateMainReportClient();
        this.mainReportProxy.getClientlisttableAsync(18, 0, string.Empty, CK.ZZ(19813), _sTransactions, string.Empty, CK.ZZ(29701));
        this.mainReportProxy.getClientlisttableCompleted += this._MainReportProxy_getClientlisttableCompleted;
      }
      catch (Exception ex)
      {
        this.ShowTimer = false;
        FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// Handles the SelectedIndexChanged event of the cboSendOutputto control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void cboSendOutputto_SelectedIndexChanged(object sender, RoutedEventArgs e)
    {
      // Only one output type takes a file name; the box is disabled for all the others.
      if (this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(67381))
      {
        this.FileNameTextEdit.IsEnabled = true;
      }
      else
      {
        this.FileNameTextEdit.IsEnabled = false;
      }
      if (this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(67456) || this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(66702))
      {
        this.spipages.IsEnabled = false;
      }
    }

    /// <summary>
    /// Handles the Checked event of the chkAlphabeticalSelects control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkAlphabeticalSelects_Checked(object sender, RoutedEventArgs e)
    {
      this.SetAlphabeticalMode(true);
    }

    /// <summary>
    /// Handles the Unchecked event of the chkAlphabeticalSelects control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkAlphabeticalSelects_Unchecked(object sender, RoutedEventArgs e)
    {
      this.SetAlphabeticalMode(false);
    }

    /// <summary>
    /// Handles the Loaded event of the chkAlphabeticalSelects control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkAlphabeticalSelects_Loaded(object sender, RoutedEventArgs e)
    {
      // The header check boxes live in DataTemplates and have no named fields, so each one is
      // captured when it loads. DisableSelectionControls acts only once the alphabetical, range
      // and selected-accounts boxes are all known, whichever loads last.
      this.chkAlphabeticalSelects = (CheckEdit)sender;
      this.DisableSelectionControls();
    }

    /// <summary>
    /// Handles the Checked event of the chkRange control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkRange_Checked(object sender, RoutedEventArgs e)
    {
      // Range and Selected Accounts exclude each other. Checking one unchecks the other, and
      // unchecking one checks the other, so exactly one stays checked. The nested events stop
      // because setting a value a box already holds raises no event.
      this.chkUDS.IsChecked = false;
      this.SetRangeMode(true);
    }

    /// <summary>
    /// Handles the Loaded event of the chkRange control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkRange_Loaded(object sender, RoutedEventArgs e)
    {
      // The capture works the same way as in chkAlphabeticalSelects_Loaded.
      this.chkRange = (CheckEdit)sender;
      this.DisableSelectionControls();
    }

    /// <summary>
    /// Handles the Unchecked event of the chkRange control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkRange_Unchecked(object sender, RoutedEventArgs e)
    {
      // Unchecking Range checks Selected Accounts, whose handler then switches the account boxes
      // to list mode.
      this.chkUDS.IsChecked = true;
    }

    /// <summary>
    /// Handles the Checked event of the chkUDS control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUDS_Checked(object sender, RoutedEventArgs e)
    {
      this.chkRange.IsChecked = false;
      this.SetRangeMode(false);
    }

    /// <summary>
    /// Handles the Unchecked event of the chkUDS control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUDS_Unchecked(object sender, RoutedEventArgs e)
    {
      this.chkRange.IsChecked = true;
    }

    /// <summary>
    /// Handles the Loaded event of the chkUDS control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUDS_Loaded(object sender, RoutedEventArgs e)
    {
      // The capture works the same way as in chkAlphabeticalSelects_Loaded. Zoom always uses the
      // selected-accounts mode.
      this.chkUDS = (CheckEdit)sender;
      this.DisableSelectionControls();
      if (this.isZoom == true)
      {
        this.chkUDS.IsChecked = true;
      }
    }

    /// <summary>
    /// Handles the Click event of the ButtonInfo control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void ButtonInfo_Click(object sender, RoutedEventArgs e)
    {
      this.ShowSearchWindow(true);
    }

    /// <summary>
    /// Handles the Click event of the ButtonInfo_1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void ButtonInfo_Click_1(object sender, RoutedEventArgs e)
    {
      this.ShowSearchWindow(false);
    }    

    /// <summary>
    /// Handles the Checked event of the chkEntireAccounts control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkEntireAccounts_Checked(object sender, RoutedEventArgs e)
    {
      if (this.chkAlphabeticalSelects != null)
      {
        // Checking Alphabetical first runs SetAlphabeticalMode(true), which enables the account
        // boxes. SetEntireAccountsState then disables them again. If these two steps were swapped,
        // the account boxes could stay enabled under Entire Accounts.
        this.chkAlphabeticalSelects.IsChecked = true;
      }
      this.SetEntireAccountsState(true);
      this.AccountsFromButtonEdit.Text = this.AccountsToButtonEdit.Text = this.OperationsFromButtonEdit.Text = this.OperationsToTextEdit.Text = string.Empty;
    }

    /// <summary>
    /// Handles the EditValueChanged event of the chkEntireExchange control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DevExpress.Xpf.Editors.EditValueChangedEventArgs"/> instance containing the event data.</param>
    private void chkEntireExchange_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
      if (this.chkEntireExchange.IsChecked.HasValue == true)
      {
        // An indeterminate value changes nothing. The operation choice is open only under Entire
        // Exchange. A particular exchange forces Entire Operation and resets the operation combo
        // to its first item, so the exchange and operation clauses are not built together.
        if (this.chkEntireExchange.IsChecked.Value)
        {
          this.OperationEntireComboBoxEdit.IsEnabled = this.chkEntireOperation.IsEnabled = true;
        }
        else
        {
          this.OperationEntireComboBoxEdit.IsEnabled = this.chkEntireOperation.IsEnabled = false;
          this.chkEntireOperation.IsChecked = true;
          this.OperationEntireComboBoxEdit.SelectedIndex = 0;
        }
      }
    }

    /// <summary>
    /// Handles the Unchecked event of the chkEntireAccounts control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkEntireAccounts_Unchecked(object sender, RoutedEventArgs e)
    {
      this.SetEntireAccountsState(false);
    }

    /// <summary>
    /// Handles the Loaded event of the chkEntireAccounts control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkEntireAccounts_Loaded(object sender, RoutedEventArgs e)
    {
      this.chkEntireAccounts = (CheckEdit)sender;
      if (this.isZoom == true)
      {
        this.chkEntireAccounts.IsChecked = false;
      }
    }    

    /// <summary>
    /// Handles the Checked event of the chkSelectedClient control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
    private void chkSelectedClient_Checked(object sender, RoutedEventArgs e)
    {
      if (this.chkEntireAccounts != null)
      {
        // The header box is known only after it loads, so a Selected Client change that arrives
        // before then leaves it untouched.
        if (this.chkEntireAccounts != null)
          this.chkEntireAccounts.IsEnabled = false;
      }
    }

    /// <summary>
    /// Handles the Unchecked event of the chkSelectedClient control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
    private void chkSelectedClient_Unchecked(object sender, RoutedEventArgs e)
    {
      if (this.chkEntireAccounts != null)
        this.chkEntireAccounts.IsEnabled = true;
    }

    /// <summary>
    /// To control UI unit visibility.
    /// </summary>
    /// <param name="isRange">if set to <c>true</c> a range of accounts is selected.</param>
    private void SetRangeMode(bool isRange)
    {
      // Range shows both From and To, and From can be filled only through the search window.
      // Selected Accounts hides To and lets From be typed as a comma-separated list of codes.
      // Either switch clears both boxes.
      this.AccountsToLayoutItem.Visibility = isRange ? Visibility.Visible : Visibility.Collapsed;
      this.AccountsFromLayoutItem.Label = isRange ? CK.ZZ(70109) : CK.ZZ(70118);
      this.AccountsFromButtonEdit.Text = this.AccountsToButtonEdit.Text = string.Empty;
      this.AccountsFromButtonEdit.IsTextEditable = !isRange;
      this.AccountsFromButtonEdit.IsReadOnly = isRange;
    }

    /// <summary>
    /// Handles the KeyDown event of the ComboKeyDowned control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
    private void ComboKeyDownClicked(object sender, KeyEventArgs e)
    {
      // Space toggles the drop-down open or closed.
      if (e.Key == Key.Space)
      {
        ComboBoxEdit _cboCom = (ComboBoxEdit)sender;
        if (!_cboCom.IsPopupOpen)
        {
          _cboCom.IsPopupOpen = true;
        }
        else
        {
          _cboCom.IsPopupOpen = false;
        }
      }
    }

    /// <summary>
    /// To control UI units visibilities.
    /// </summary>
    /// <param name="isAlphabetical">if set to <c>true</c> the alphabetical selection is switched on.</param>
    private void SetAlphabeticalMode(bool isAlphabetical)
    {
      // Checking Alphabetical Select turns on the range and selected-accounts boxes and turns off
      // the From/To text boxes of its own group; unchecking does the reverse. Both paths clear all
      // four texts. chkRange and chkUDS must already be loaded.
      this.OperationsFromButtonEdit.IsEnabled = this.OperationsToTextEdit.IsEnabled = !isAlphabetical;
      this.chkRange.IsEnabled = this.chkUDS.IsEnabled = this.AccountsFromButtonEdit.IsEnabled = this.AccountsToButtonEdit.IsEnabled = isAlphabetical;
      this.AccountsFromButtonEdit.Text = this.AccountsToButtonEdit.Text = this.OperationsFromButtonEdit.Text = this.OperationsToTextEdit.Text = string.Empty;
    }

    /// <summary>
    /// To open the client search window
    /// </summary>
    /// <param name="isFrom">if set to <c>true</c> the from account is searched.</param>
    private void ShowSearchWindow(bool isFrom)
    {
      // The flag is set before the window opens so SearchDone knows which box the pick is for.
      // Columns are rebuilt each time because they depend on the current Range or Selected
      // Accounts mode.
      this.IsRangeFromSelected = isFrom;
      this.GridColumnGenerator();
      this.searchWindow.Show();
    }

    /// <summary>
    /// To save clicked
    /// </summary>
    private void SaveClicked()
    {
      bool _lCanSave = true;
      // The first setup entry gives the financial-year bounds. Both checks always run, so two
      // messages can appear.
      if (DateTime.Compare(this.setupParameters[0].DFinancialStartDate.Date, this.FrmDateTimeEdit.DateTime) > 0)
      {
        MyMessageBox _objmymessage = MyMessageHelper.ShowMessage(CK.ZZ(265224), CK.ZZ(70888), this.FrmDateTimeEdit);
        _lCanSave = false;
      }
      if (DateTime.Compare(this.ToDateTimeEdit.DateTime, this.setupParameters[0].DFinancialEndDate.Date) > 0)
      {
        MyMessageBox _objmymessage = MyMessageHelper.ShowMessage(CK.ZZ(265366), CK.ZZ(70888), this.ToDateTimeEdit);
        _lCanSave = false;
      }
      if (_lCanSave == true)
      {
        string _sValidate = string.Empty;
        // Zoom skips ValidateSelection and checks only the firm and the file name, each with its
        // own message, because the account boxes are hidden there.
        if (this.isZoom == false)
        {
          _sValidate = this.ValidateSelection();
        }
        else
        {
          if (this.FirmNumberList.Text.Trim() == string.Empty)
          {
            MyMessageBox _objmymessage = MyMessageHelper.ShowError(CK.ZZ(265504), CK.ZZ(265571), this.FirmNumberList);
            return;
          }
          if (this.FileNameTextEdit.Text.Trim() == string.Empty)
          {
            MyMessageHelper.ShowError(CK.ZZ(265606), CK.ZZ(188543), this.FileNameTextEdit);
            return;
          }
        }
        if (string.IsNullOrWhiteSpace(_sValidate) == true)
        {
          string i_Res = this.RunReport();
        }
        else
        {
          // Only whether any validation text came back is used. One message is shown and focus
          // moves to the Entire Exchange box.
          MyMessageBox _objmymessage = MyMessageHelper.ShowError(CK.ZZ(66677), CK.ZZ(265669), this.chkEntireExchange);
        }
      }
    }

    /// <summary>
    /// Build String from selected exchanges.
    /// </summary>
    /// <returns></returns>
    private string BuildSebiNumbers()
    {
      // Each line holds the exchange code cut or padded to 4 characters and its SEBINO cut or
      // padded to 20. For example, a 2-character code gains 2 spaces and a 25-character number
      // loses its last 5 characters.
      string result = string.Empty;
      #region Financial Confirmation

      if (this.filterCriteria.EntireExchange == 0)
      {
        // To deal with when multiple exchanges are available
        if (this.filterCriteria.ExchangeName.Contains(";") == true)
        {
          // Codes are separated by ';' and every one must be in exchangeList, since First throws
          // when no exchange matches. Each line here ends with a new line; the single-exchange
          // branch adds none.
          string[] _astrExchanges = this.filterCriteria.ExchangeName.Split(new string[] { ";" }, StringSplitOptions.None);

          int _icolCounter = 0;

          foreach (string _objExchange in _astrExchanges)
          {
            _icolCounter++;
            var iQuery = from exchange in this.exchangeList where exchange.CODE.Equals(_objExchange) select exchange;
            ExchangeMaster _objEMaster = iQuery.First();
            result += string.Format(CK.ZZ(265694), _objExchange.PadRight(4).Substring(0, 4), Convert.ToString(_objEMaster.SEBINO).PadRight(20).Substring(0, 20));
            if (_icolCounter == 3)
              _icolCounter = 0;
            result += Environment.NewLine;
          }
        }
        else
        {
          var iQuery = from exchange in this.exchangeList where exchange.CODE.Equals(this.filterCriteria.ExchangeName) select exchange;
          ExchangeMaster _objEMaster = iQuery.First();
          result = string.Format(CK.ZZ(265694), this.filterCriteria.ExchangeName.PadRight(4).Substring(0, 4), Convert.ToString(_objEMaster.SEBINO).PadRight(20).Substring(0, 20));
        }
      }
      else
      {
        int _icolCounter = 0;
        if (this.filterCriteria.EntireOperation == 1)
        {
          foreach (ExchangeMaster _objMaster in this.exchangeList)
          {
            _icolCounter++;
            // The conditional assignment writes back into the exchange entry. A blank SEBINO is
            // replaced, and any other value is stored already cut or padded to 20 characters.
            result += string.Format(CK.ZZ(265694), _objMaster.CODE.PadRight(4).Substring(0, 4), (_objMaster.SEBINO = string.IsNullOrWhiteSpace(_objMaster.SEBINO) == true ? CK.ZZ(3792) : _objMaster.SEBINO.PadRight(20).Substring(0, 20)));
            if (_icolCounter == 3)
              _icolCounter = 0;
            result += Environment.NewLine;
          }
        }
        else
        {
          List<ExchangeMaster> _objSelection = (from exchange in this.exchangeList where exchange.OPERATION.Equals(this.filterCriteria.OperationName) select exchange).ToList();
          foreach (ExchangeMaster _objMaster in _objSelection)
          {
            _icolCounter++;
            result += string.Format(CK.ZZ(265694), _objMaster.CODE.PadRight(4).Substring(0, 4), Convert.ToString(_objMaster.SEBINO).PadRight(20).Substring(0, 20));
            if (_icolCounter == 3)
              _icolCounter = 0;
            result += Environment.NewLine;
          }
        }
      }
      #endregion

      return result;
    }

    /// <summary>
    /// Rebuild account string, if the tohter account string selected from grid.
    /// </summary>
    /// <param name="existingCodes">The codes already entered.</param>
    /// <param name="selectedCodes">The codes selected in the grid.</param>
    /// <returns>System.String.</returns>
    private string MergeAccountCodes(string existingCodes, string selectedCodes)
    {
      // A code already among the existing comma-separated codes is not added again. Blank pieces
      // are skipped.
      string _sTotalStrings = existingCodes;

      string[] codes = selectedCodes.Split(',');

      foreach (string _sCollectedCategorys in codes)
      {
        if (_sCollectedCategorys.Trim() != string.Empty)
        {
          if (existingCodes.Split(',').Select(p => p.Trim()).Contains(_sCollectedCategorys.Trim()) == false)
          {
            _sTotalStrings += string.Format(CK.ZZ(3977), _sCollectedCategorys);
          }
        }
      }

      // If the result starts with the separator, that one leading character is dropped.
      if (_sTotalStrings.Length > 0)
      {
        if (_sTotalStrings.Substring(0, 1).Contains(CK.ZZ(3337)))
        {
          _sTotalStrings = _sTotalStrings.Substring(1, _sTotalStrings.Length - 1);
        }
      }
      return _sTotalStrings;
    }

    /// <summary>
    /// To disable the account selection controls once all header check boxes are loaded
    /// </summary>
    private void DisableSelectionControls()
    {
      // All three header boxes are needed here; chkEntireAccounts is not.
      if (this.chkAlphabeticalSelects != null && this.chkRange != null && this.chkUDS != null)
      {
        this.chkAlphabeticalSelects.IsEnabled = this.chkRange.IsEnabled = this.chkUDS.IsEnabled =
            this.AccountsFromButtonEdit.IsEnabled = this.AccountsToButtonEdit.IsEnabled =
            this.OperationsFromButtonEdit.IsEnabled = this.OperationsToTextEdit.IsEnabled = false;
      }
    }

    /// <summary>
    /// To control the account selection controls according to the entire accounts option
    /// </summary>
    private void SetEntireAccountsState(bool isEntire)
    {
      // Nothing happens until the alphabetical header box has loaded, and by then the range and
      // selected-accounts boxes are expected to be loaded too. With isEntire false, the From/To
      // text boxes are enabled only while the alphabetical box is unchecked, while the account
      // boxes are always enabled.
      if (this.chkAlphabeticalSelects != null)
      {
        this.chkAlphabeticalSelects.IsEnabled = !isEntire;
        if (isEntire != true)
        {
          if (!this.chkAlphabeticalSelects.IsChecked.Value)
          {
            this.OperationsFromButtonEdit.IsEnabled = this.OperationsToTextEdit.IsEnabled = !isEntire;
          }
          else
          {
            this.OperationsFromButtonEdit.IsEnabled = this.OperationsToTextEdit.IsEnabled = isEntire;
          }
        }
        else
        {
          this.OperationsFromButtonEdit.IsEnabled = this.OperationsToTextEdit.IsEnabled = !isEntire;
        }
        this.chkRange.IsEnabled = this.chkUDS.IsEnabled = this.AccountsFromButtonEdit.IsEnabled = this.AccountsToButtonEdit.IsEnabled = !isEntire;
      }
    }

    /// <summary>
    /// To fill details
    /// </summary>
    private void FillSelectionDetails()
    {
      try
      {
        // ShowTimer is cleared by the completion handler or by the catch below.
        this.ShowTimer = true;
        //To bind exchange details
        this.exchangeList = ListHelperS.copy<ExchangeMaster>(this.financeScreen.listExchange);
        this.mainReportProxy = ServiceFactory.CreateMainReportClient();
        this.mainReportProxy.getSelectionDetailsForPrintAsync();
        this.mainReportProxy.getSelectionDetailsForPrintCompleted += this._MainReportProxy_getSelectionDetailsForPrintCompleted;
      }
      catch (Exception ex)
      {
        this.ShowTimer = false;
        FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// To Get Combo Details
    /// </summary>
    private void FillComboDetails()
    {
      //1.To fill financial Segments
      this.financialSegments = new List<FinancialSegments>();
      // Order matters here, because the completion handler makes the first segment the default.
      this.financialSegments.Add(new FinancialSegments() { SegmentName = CK.ZZ(3785) });
      this.financialSegments.Add(new FinancialSegments() { SegmentName = CK.ZZ(19804) });
      this.financialSegments.Add(new FinancialSegments() { SegmentName = CK.ZZ(265759) });

      //2.To fill Send output to list
      this.cboSendOutputTo.ItemsSource = new ReportOutputTypeList();
      // This is an index into ReportOutputTypeList, so reordering that list changes the default
      // output.
      this.cboSendOutputTo.SelectedIndex = 3;

      //3.To fill Financial client type list
      this.finClientTypes = new List<FinClientType>();
      // ClientTypeID is the value bound to OnlyClient, so OnlyClient 0 below selects the first
      // entry.
      this.finClientTypes.Add(new FinClientType() { ClientType = CK.ZZ(165061), ClientTypeID = 0 });
      this.finClientTypes.Add(new FinClientType() { ClientType = CK.ZZ(265782), ClientTypeID = 1 });
      this.cboClintType.ItemsSource = this.finClientTypes;

      //4.To get the Selected Filter Values from Grid filter
      this.gridFilter = this.financeScreen.objFilterOfGrid;
      // The print screen works on the finance screen's filter objects, which replace the ones made
      // in the constructor.
      this.filterCriteria = this.financeScreen.objFilterCriteria;
      this.filterCriteria.EntireOperation = 1;
      this.filterCriteria.ProductSelection = 0;
      this.filterCriteria.FinConfirmation = 0;

      //5.To Bind filter values from Grid filter
      this.filterCriteria.OnlyClient = 0;
      // DataContext is cleared before being set so the bindings re-read their values even when the
      // same object is assigned again.
      this.CriteriaGrid.DataContext = null;
      this.FrmGrid.DataContext = null;
      this.CriteriaGrid.DataContext = this.filterCriteria;
      this.FrmGrid.DataContext = this.gridFilter;

      // 6.Set values by default
      this.filterCriteria.EntireSegment = 1;
      this.filterCriteria.EntireOperation = 1;
      this.filterCriteria.OrderBy = 1;

      // 7.Set fileDetails values by default
      this.fileDetails.FileName = CK.ZZ(265805);
      this.fileDetails.NoOfCopies = 1;
      this.fileDetails.PageSkip = 1;
      this.MainSettingsGroup.DataContext = this.fileDetails;

      //8. Decide whether chkSelectedClient should be checked or not
      if (!string.IsNullOrWhiteSpace(this.gridFilter.OOWNCODE))
      {
        // A client picked on the finance screen grid pre-checks Selected Client.
        this.fileDetails.SelectedClient = 1;
      }
      else
      {
        this.fileDetails.SelectedClient = 0;
      }
      this.SortByCode.IsChecked = true;

      if (this.chkAlphabeticalSelects != null)
      {
        // These header boxes are set only by their Loaded handlers, which run after construction.
        // When this method is called from the constructor, this block is skipped.
        this.chkEntireAccounts.IsChecked = true;
        this.chkAlphabeticalSelects.IsChecked = true;
        this.chkRange.IsChecked = true;
      }
      if (this.isZoom == true)
      {
        this.chkSelectedClient.IsEnabled = false;
      }
      // DateTime.Parse uses the current culture and throws FormatException on text it cannot read.
      // The completion handler sets the same dates again.
      this.FrmDateTimeEdit.DateTime = DateTime.Parse(CurrentCompany.FinStartdate);
      this.ToDateTimeEdit.DateTime = DateTime.Parse(CurrentCompany.FinEnddate);

      this.ZoomScreenActions.EnableButton(ActionButtonType.Help, true);
      this.cboSendOutputTo.Focus();
    }

    /// <summary>
    /// To check that a combo has a selection when its entire option is off
    /// </summary>
    /// <param name="entireCheck">The entire option check box.</param>
    /// <param name="combo">The combo to check.</param>
    /// <param name="caption">The caption used in the message.</param>
    /// <returns>System.String.</returns>
    private string ValidateCombo(CheckEdit entireCheck, ComboBoxEdit combo, string caption)
    {
      // Only a combo whose Entire box is unchecked must have a selection. IsChecked.Value throws
      // when the box is indeterminate.
      string _sTotal = string.Empty;
      //To write an error message box.
      if (entireCheck.IsChecked.Value == false)
      {
        if (combo.SelectedItem == null)
        {
          _sTotal = string.Format(CK.ZZ(265820), caption, caption);
        }
      }
      return _sTotal;
    }

    /// <summary>
    /// Write an error message for ZOOM option.
    /// </summary>
    /// <returns>System.String.</returns>
    private string ValidateSelection()
    {
      // Firm and file messages accumulate. An account-selection problem replaces them and returns
      // at once; the caller only tests for empty text.
      string _sTotal = string.Empty;
      if (this.FirmNumberList.Text.Trim() == string.Empty)
      {
        _sTotal = CK.ZZ(265897);
      }
      if (this.FileNameTextEdit.Text.Trim() == string.Empty)
      {
        _sTotal += CK.ZZ(66963);
      }
      if (this.chkEntireAccounts.IsChecked == false)
      {
        if (this.chkAlphabeticalSelects.IsChecked == false)
        {
          if (this.OperationsFromButtonEdit.Text != null && this.OperationsToTextEdit.Text != null)
          {
            if (this.OperationsFromButtonEdit.Text.Trim() == string.Empty && this.OperationsToTextEdit.Text.Trim() == string.Empty)
            {
              _sTotal = CK.ZZ(265932);
              return _sTotal;
            }
            else if (this.OperationsFromButtonEdit.Text.Trim() == string.Empty)
            {
              _sTotal = CK.ZZ(266011);
              return _sTotal;
            }
            else if (this.OperationsToTextEdit.Text.Trim() == string.Empty)
            {
              _sTotal = CK.ZZ(266056);
              return _sTotal;
            }
          }
          else
          {
            _sTotal = CK.ZZ(265932);
            return _sTotal;
          }
        }
        else if (this.chkRange.IsChecked == true)
        {
          if (this.AccountsFromButtonEdit.Text != null && this.AccountsFromButtonEdit.Text != null)
          {
            if (this.AccountsFromButtonEdit.Text.Trim() == string.Empty && this.AccountsToButtonEdit.Text.Trim() == string.Empty)
            {
              _sTotal = CK.ZZ(266097);
              return _sTotal;
            }
            else if (this.AccountsFromButtonEdit.Text.Trim() == string.Empty)
            {
              _sTotal = CK.ZZ(266176);
              return _sTotal;
            }
            else if (this.AccountsToButtonEdit.Text.Trim() == string.Empty)
            {
              _sTotal = CK.ZZ(266221);
              return _sTotal;
            }
          }
          else
          {
            _sTotal = CK.ZZ(266097);
            return _sTotal;
          }
        }
        else if (this.chkUDS.IsChecked == true)
        {
          if (this.AccountsFromButtonEdit.Text != null)
          {
            if (this.AccountsFromButtonEdit.Text.Trim() == string.Empty)
            {
              _sTotal = CK.ZZ(266262);
              return _sTotal;
            }
          }
          else
          {
            _sTotal = CK.ZZ(266262);
            return _sTotal;
          }
        }
      }

      // The combo checks run only when the account checks pass.
      _sTotal += this.ValidateCombo(this.chkEntireExchange, this.ExchangeComboBoxEdit, CK.ZZ(29894));
      _sTotal += this.ValidateCombo(this.chkEntireOperation, this.OperationEntireComboBoxEdit, CK.ZZ(266295));
      _sTotal += this.ValidateCombo(this.chkEntireSegment, this.SegmentComboBoxEdit, CK.ZZ(266314));
      if (this.ChkProductClient.IsChecked.HasValue)
      {
        if (this.ChkProductClient.IsChecked.Value)
        {
          if (this.ProductCodeComboBoxEdit.SelectedItem == null)
          {
            _sTotal += CK.ZZ(266329);
          }
        }
      }

      return _sTotal;
    }

    /// <summary>
    /// To Form Data Grid
    /// </summary>
    public void GridColumnGenerator()
    {
      try
      {
        // Columns are cleared first so those from the previous mode are not kept. With Entire
        // Accounts checked, or with neither mode checked, header and filters stay empty and
        // Generate gets empty strings.
        this.searchWindow.Columns.Clear();
        SearchBox _objSearchBox = new SearchBox();
        string sHeader = string.Empty;
        string sFilterExpression = string.Empty;
        string sFilterExpression1 = string.Empty;
        string _sProductType = string.Empty;
        string _sProductBuild = string.Empty;

        if (this.chkRange.IsChecked == true && this.chkEntireAccounts.IsChecked == false)
        {
          this.searchWindow.Title = CK.ZZ(67544);
          sHeader = CK.ZZ(67569);
          sFilterExpression = CK.ZZ(67747);
          sFilterExpression1 = CK.ZZ(266360);
          _sProductType = CK.ZZ(67952);
        }
        else if (this.chkUDS.IsChecked == true && this.chkEntireAccounts.IsChecked == false)
        {
          this.searchWindow.Title = CK.ZZ(67983);
          sHeader = CK.ZZ(68004);
          sFilterExpression = CK.ZZ(68196);
          sFilterExpression1 = CK.ZZ(138643);
          _sProductType = CK.ZZ(68423);
        }

        _sProductBuild = CK.ZZ(68458);
        string Type = CK.ZZ(68493);

        _objSearchBox.Generate(sHeader, sFilterExpression, _sProductBuild, sFilterExpression1, _sProductType, Type, this.searchWindow.GridControl,"");
      }
      catch (Exception ex)
      {
        FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// To Create query for Financial Filter
    /// </summary>
    /// <returns></returns>
    public string CreateQueryForFinanceFilter()
    {
      // This builds only the exchange, operation, product and segment part; accounts are built
      // separately in RunReport. After an exception is logged, the text built so far is returned.
      string result = string.Empty;
      try
      {
        #region Financial Confirmation

        if (this.filterCriteria.EntireExchange == 0)
        {
          // To deal with when multiple exchanges are available
          if (this.filterCriteria.ExchangeName.Contains(";") == true)
          {
            string[] _asExchange = this.filterCriteria.ExchangeName.Split(new string[] { ";" }, StringSplitOptions.None);
            if (_asExchange.Length > 0)
            {
              foreach (string _sExchange in _asExchange)
              {
                result += string.Format(CK.ZZ(266423), _sExchange);
              }
              // Two trailing characters are removed before wrapping, so the item format and this
              // count must stay in step. An empty piece after a ';' still produces an item.
              result = string.Format(CK.ZZ(266476), result.Remove(result.Length - 2, 2));
            }
          }
          else
          {
            result = string.Format(CK.ZZ(266501), this.filterCriteria.ExchangeName);
          }
        }

        if (this.filterCriteria.EntireOperation == 0)
        {
          List<ExchangeMaster> _objSelection = (from exchange in this.exchangeList where exchange.OPERATION.Equals(this.filterCriteria.OperationName) select exchange).ToList();

          // An operation with no exchanges adds nothing.
          if (_objSelection.Count > 0)
          {
            foreach (ExchangeMaster _objMaster in _objSelection)
            {
              result += string.Format(CK.ZZ(266558), _objMaster.CODE);
            }
            // The wrap covers all text built so far. The exchange clause is normally absent here,
            // because choosing a particular exchange forces Entire Operation.
            result = string.Format(CK.ZZ(266476), result.Remove(result.Length - 2, 2));
          }
        }

        if (this.ChkProductClient.IsChecked.HasValue)
        {
          if (this.filterCriteria.ProductSelection == 1)
          {
            result += string.Format(CK.ZZ(266613), this.filterCriteria.ProductCode);
          }
        }

        if (this.filterCriteria.EntireSegment == 0)
        {
          // A segment matching neither name adds no clause.
          if (this.filterCriteria.SegmentName.ToUpperInvariant() == CK.ZZ(266678))
          {
            result += string.Format(CK.ZZ(266687), CK.ZZ(21590));
          }
          else if (this.filterCriteria.SegmentName.ToUpperInvariant() == CK.ZZ(266744))
          {
            result += string.Format(CK.ZZ(266767), CK.ZZ(21590));
          }
        }
        #endregion
      }
      catch (Exception ex)
      {
        FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
      }
      return result;
    }

    /// <summary>
    /// Doubles single quotes so a typed value stays a literal inside the query text.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>System.String.</returns>
    private static string QuoteSafe(string value)
    {
      // For example, O'Neil becomes O''Neil. Null is returned as null.
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// To handle save event
    /// </summary>
    private string RunReport()
    {
      //To keep track of the query
      this.query = string.Empty;
      // query and reportQuery are built side by side with different formats. The preview path uses
      // reportQuery, and the other outputs use query.
      this.reportQuery = string.Empty;
      this.gridFilter.PreFinancialYear = this.financialYear;
      // Outside zoom, this control is closed and the finance window hidden before the query is
      // built.
      if (this.isZoom != true)
      {
        base.Close();
        this.financeScreen._objWindow.Hide();
        this.filterCriteria.SortingBy = (this.SortByCode.IsChecked == true) ? CK.ZZ(19813) : CK.ZZ(12625);
        if (this.chkEntireAccounts.IsChecked == false)
        {
          this.filterCriteria.EntireAccounts = 0;
          if (this.chkAlphabeticalSelects.IsChecked == false)
          {
            // An unchecked Alphabetical Select means the From/To text range, flagged as
            // EntireAlphabeticalSelect = 1.
            this.filterCriteria.EntireAlphabeticalSelect = 1;
            this.filterCriteria.EntireRange = 0;
            // When From contains '%', it is used alone and To is ignored.
            if (this.OperationsFromButtonEdit.Text.Contains("%") == true)
            {
              this.query += string.Format(CK.ZZ(266822), QuoteSafe(this.OperationsFromButtonEdit.Text));
              this.reportQuery += string.Format(CK.ZZ(266887), QuoteSafe(this.OperationsFromButtonEdit.Text));
            }
            else
            {
              this.query += string.Format(CK.ZZ(266944), QuoteSafe(this.OperationsFromButtonEdit.Text), QuoteSafe(this.OperationsToTextEdit.Text));
              this.reportQuery += string.Format(CK.ZZ(267059), QuoteSafe(this.OperationsFromButtonEdit.Text), QuoteSafe(this.OperationsToTextEdit.Text));
            }
          }
          else if (this.chkRange.IsChecked == true)
          {
            this.filterCriteria.EntireAlphabeticalSelect = 0;
            this.filterCriteria.EntireRange = 1;
            this.query += string.Format(CK.ZZ(267162), QuoteSafe(this.AccountsFromButtonEdit.Text), QuoteSafe(this.AccountsToButtonEdit.Text));
            this.reportQuery += string.Format(CK.ZZ(267059), QuoteSafe(this.AccountsFromButtonEdit.Text), QuoteSafe(this.AccountsToButtonEdit.Text));
          }
          else if (this.chkUDS.IsChecked == true)
          {
            //find out how many client codes were selected
            if (this.AccountsFromButtonEdit.Text.Trim() != string.Empty)
            {
              if (this.AccountsFromButtonEdit.Text.Contains(','))
              {
                // Blank pieces are skipped, and the others are used as typed, spaces included. At
                // least one non-blank code is needed, because the trim below always removes two
                // characters from whatever was built.
                string[] clientCodeList = this.AccountsFromButtonEdit.Text.Split(',');
                if (clientCodeList.Length > 0)
                {
                  foreach (string clientCode in clientCodeList)
                  {
                    if (clientCode.Trim() != string.Empty)
                    {
                      //Actual Query
                      this.query += string.Format(CK.ZZ(267277), QuoteSafe(clientCode));
                      this.reportQuery += string.Format(CK.ZZ(267330), QuoteSafe(clientCode));
                    }
                  }
                  // This is the same two-character trim and wrap as in
                  // CreateQueryForFinanceFilter.
                  this.query = string.Format(CK.ZZ(266476), this.query.Remove(this.query.Length - 2, 2));
                  this.reportQuery = string.Format(CK.ZZ(266476), this.reportQuery.Remove(this.reportQuery.Length - 2, 2));
                }
              }
              else
              {
                //Actual Query
                this.query += string.Format(CK.ZZ(267377), QuoteSafe(this.AccountsFromButtonEdit.Text));
                this.reportQuery += string.Format(CK.ZZ(267434), QuoteSafe(this.AccountsFromButtonEdit.Text));
              }
            }
          }
        }
        else
        {
          // Under Entire Accounts, Selected Client still limits the report to the grid's client.
          // Otherwise EntireAccounts becomes 1 and no account clause is added.
          if (this.chkSelectedClient.IsChecked == true)
          {
            this.query += string.Format(CK.ZZ(267377), QuoteSafe(this.gridFilter.OOWNCODE));
            this.reportQuery += string.Format(CK.ZZ(267434), QuoteSafe(this.gridFilter.OOWNCODE));
          }
          else
          {
            this.filterCriteria.EntireAccounts = 1;
          }
        }
      }
      else
      {
        if (this.chkSelectedClient.IsChecked == true)
        {
          this.query += string.Format(CK.ZZ(267377), QuoteSafe(this.gridFilter.OOWNCODE));
          this.reportQuery += string.Format(CK.ZZ(267434), QuoteSafe(this.gridFilter.OOWNCODE));
        }
        else
        {
          // In zoom the accounts come from the text already in From, either as a comma list or as
          // one code.
          if (this.AccountsFromButtonEdit.Text.Contains(','))
          {
            string[] clientCodeList = this.AccountsFromButtonEdit.Text.Split(',');
            if (clientCodeList.Length > 0)
            {
              foreach (string clientCode in clientCodeList)
              {
                if (clientCode.Trim() != string.Empty)
                {
                  //Actual Query
                  this.query += string.Format(CK.ZZ(267277), QuoteSafe(clientCode));
                  this.reportQuery += string.Format(CK.ZZ(267330), QuoteSafe(clientCode));
                }
              }
              this.query = string.Format(CK.ZZ(266476), this.query.Remove(this.query.Length - 2, 2));
              this.reportQuery = string.Format(CK.ZZ(266476), this.reportQuery.Remove(this.reportQuery.Length - 2, 2));
            }
          }
          else
          {
            //Actual Query
            this.query += string.Format(CK.ZZ(267377), QuoteSafe(this.AccountsFromButtonEdit.Text));
            this.reportQuery += string.Format(CK.ZZ(267434), QuoteSafe(this.AccountsFromButtonEdit.Text));
          }
        }
      }

      this.gridFilter.StartDate = this.FrmDateTimeEdit.DateTime;
      this.gridFilter.EndDate = this.ToDateTimeEdit.DateTime;
      //Added for exhange batch
      this.gridFilter.IgnoreExchange = 0;
      // This is the inverse of EntireExchange: 1 gives 0 and 0 gives 1.
      this.gridFilter.PerticularExchange = this.filterCriteria.EntireExchange == 1 ? 0 : 1;
      this.gridFilter.ExchangeName = this.filterCriteria.ExchangeName;

      this.gridFilter.BranchCode = CK.ZZ(3792);
      this.gridFilter.PerticularBranch = 0;

      this.gridFilter.IgnoreFirmNumber = 0;

      this.gridFilter.strBackEnd = CK.ZZ(29701);
      // strSub carries the account clause and strMain the exchange, operation, product and segment
      // clause. The branches below may replace either one.
      this.gridFilter.strSub = this.query;
      this.gridFilter.strDbFalias = CK.ZZ(3792);
      this.gridFilter.AngleSelection = 3;
      this.gridFilter.FirmCodes = this.FirmNumberList.Text.Replace(CK.ZZ(21469), CK.ZZ(3337));
      this.gridFilter.strMain = this.CreateQueryForFinanceFilter();

      //11.Finalize filter creteria from screen controls
      this.filterCriteria = (FinanceFilterCriteria)this.CriteriaGrid.DataContext;
      // Whenever a sort button is checked, these values replace the SortingBy set at the start of
      // the non-zoom path.
      if (this.SortByCode.IsChecked == true)
      {
        this.filterCriteria.SortingBy = CK.ZZ(64435);
      }
      else if (this.SeperateByExchange.IsChecked == true)
      {
        this.filterCriteria.SortingBy = CK.ZZ(267485);
      }
      //Added to pass ProductNname to showm in the report header
      if (this.filterCriteria.ProductSelection == 1)
      {
        this.filterCriteria.ProductName = this.ProductCodeComboBoxEdit.Text;
      }
      //12.Call server function
      this.mainReportProxy = ServiceFactory.CreateMainReportClient();
      // One output type goes to the report preview. All others go to the service that returns a
      // zipped file for SaveOutput.
      if (this.cboSendOutputTo.Text.ToUpperInvariant() != (CK.ZZ(66702)))
      {
        if (this.filterCriteria.FinConfirmation == 0)
        {
          base.Close();
          this.financeScreen._objWindow.Hide();

          this.financeScreen.ShowTimer = true;
          // IncludeMargin changes strSub only for zoom or for selected accounts.
          if (this.filterCriteria.IncludeMargin == 1)
          {
            if (this.isZoom == true)
              this.gridFilter.strSub = this.gridFilter.strSub.Replace(CK.ZZ(267504), CK.ZZ(267517));
            else if (this.chkUDS.IsChecked == true)
              this.gridFilter.strSub = this.gridFilter.strSub.Replace(CK.ZZ(267504), CK.ZZ(267517));
          }
          // The first argument depends only on ExcludeEConfirmation.
          this.mainReportProxy.getClientListDOSAsync((this.filterCriteria.ExcludeEConfirmation == 1) ? 86 : 18, this.query, this.fileDetails, this.gridFilter, this.filterCriteria);
          // The handler is attached after the call starts. It is still in place in time, because
          // the completion is posted to the dispatcher.
          this.mainReportProxy.getClientListDOSCompleted += (src, e) =>
          {
            this.financeScreen.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
              this.SaveOutput(e.Result.ZipStream, e.Result.ZipName);
          };
        }
        else
        {
          // Financial confirmation adds the SEBI text. For zoom or selected accounts it also
          // applies the same replacement to query and strSub, whatever IncludeMargin holds.
          this.filterCriteria.SebiNumber = this.BuildSebiNumbers();
          //ControlStatus the query with our needs
          if (this.isZoom == true)
          {
            this.query = this.query.Replace(CK.ZZ(267504), CK.ZZ(267517));
            this.gridFilter.strSub = this.gridFilter.strSub.Replace(CK.ZZ(267504), CK.ZZ(267517));
          }
          else
          {
            if (this.chkUDS.IsChecked == true)
            {
              this.query = this.query.Replace(CK.ZZ(267504), CK.ZZ(267517));
              this.gridFilter.strSub = this.gridFilter.strSub.Replace(CK.ZZ(267504), CK.ZZ(267517));
            }
          }
          this.financeScreen.ShowTimer = true;
          this.mainReportProxy.getDOSFinConfirmAsync(this.query, this.fileDetails, this.gridFilter, this.filterCriteria);
          this.mainReportProxy.getDOSFinConfirmCompleted += (src, e) =>
          {
            this.financeScreen.ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
              this.SaveOutput(e.Result.ZipStream, e.Result.ZipName);
          };
        }
      }
      else
      {
        this.ShowTimer = false;
        this.filterCriteria.SebiNumber = this.BuildSebiNumbers();
        // With the From/To text range none of these branches runs. strSub then keeps the query set
        // above rather than reportQuery.
        if (this.reportQuery.Length > 0)
        {
          if (this.isZoom == true)
          {
            this.gridFilter.strSub = this.reportQuery.Replace(CK.ZZ(64389), CK.ZZ(267530));
          }
          else if (this.chkSelectedClient.IsChecked == true)
          {
            this.gridFilter.strSub = this.reportQuery.Replace(CK.ZZ(64389), CK.ZZ(267530));
          }
          else if (this.chkAlphabeticalSelects.IsChecked == true)
          {
            if (this.chkRange.IsChecked == true)
              this.gridFilter.strSub = this.reportQuery.Replace(CK.ZZ(64389), CK.ZZ(267561));
            else
              this.gridFilter.strSub = this.reportQuery.Replace(CK.ZZ(64389), CK.ZZ(267530));
          }
        }
        else
        {
          this.gridFilter.strSub = string.Empty;
        }
        //ControlStatus the query with our needs
        if (this.isZoom == true)
        {
          // For zoom and for selected accounts, strMain becomes the account query. This replaces
          // the exchange, operation, product and segment text from CreateQueryForFinanceFilter.
          this.gridFilter.strMain = this.query.Replace(CK.ZZ(267504), CK.ZZ(267517));
        }
        else
        {
          if (this.chkUDS.IsChecked == true)
            this.gridFilter.strMain = this.query.Replace(CK.ZZ(267504), CK.ZZ(267517));
        }
        base.Close();
        this.financeScreen._objWindow.Hide();
        this.ShowTimer = true;
        this.financeScreen.ShowTimer = true;
        this.reportDataProxy = ServiceFactory.CreateReportDataClient();
        this.reportDataProxy.GetFinancialReportNameAsync(this.filterCriteria, this.gridFilter);
        this.reportDataProxy.GetFinancialReportNameCompleted += this._ReportProxy_GetFinancialReportNameCompleted;
        this.ZoomScreenActions.EnableButton(ActionButtonType.Help, true);
      }
      return this.query;
    }

    /// <summary>
    /// To save file
    /// </summary>
    private void SaveOutput(byte[] fileData, string fileName)
    {
      this.financeScreen.ShowTimer = false;
      // For file output, the Closed handler is attached before ShowConfirmation so it is in place
      // when the dialog closes. CloseFlag true means the user confirmed. Output types other than
      // the three handled here do nothing.
      if (this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(67381))
      {
        //For file output, confirm first and then open the save window.
        EventHandler onClosed = null;
        onClosed = (src, res) =>
        {
          MyMessageHelper.Closed -= onClosed;
          //Open Save Dialoge Window
          if (MyMessageHelper.CloseFlag == true)
          {
            SaveFileDialog _objrescue = new SaveFileDialog();
            _objrescue.DefaultExt = CK.ZZ(370820);
            _objrescue.Filter = CK.ZZ(300262);
            _objrescue.FileName = this.FileNameTextEdit.Text + CK.ZZ(366769);
            _objrescue.FilterIndex = 1;
            if (_objrescue.ShowDialog() == true)
            {
              // The data is written exactly as received.
              System.IO.FileStream _objfilestream = (System.IO.FileStream)_objrescue.OpenFile();
              // Create a file
              System.IO.BinaryWriter _objBinaryWriter = new System.IO.BinaryWriter(_objfilestream);
              _objBinaryWriter.Write(fileData);
              _objBinaryWriter.Close();
              MyMessageHelper.ShowMessage(CK.ZZ(300350), CK.ZZ(371124));
            }
            this.ZoomScreenActions.EnableButton(ActionButtonType.Help, true);
          }
        };
        MyMessageHelper.Closed += onClosed;
        MyMessageHelper.ShowConfirmation(CK.ZZ(267592));
      }
      else if (this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(67456))
      {
        PrintFactory.PrintData(fileName, fileData, 4, "", "");
        this.ZoomScreenActions.EnableButton(ActionButtonType.Help, true);
      }
      else if (this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(67441))
      {
        PrintFactory.PrintData(this.FileNameTextEdit.Text + CK.ZZ(19922), fileData, 1, "", "");
        this.ZoomScreenActions.EnableButton(ActionButtonType.Help, true);
      }
    }

    /// <summary>
    /// Gets the back stage control.
    /// </summary>
    /// <returns>MyBackStage.</returns>
    public MyBackStage GetBackStageControl()
    {
      return null;
    }

    #region IBaseControl Members
    /// <summary>
    /// Gets the cRUD control.
    /// </summary>
    /// <returns>Operations.</returns>
    public Operations GetCRUDControl()
    {
      return null;
    }

    /// <summary>
    /// Gets the intialize cRUD.
    /// </summary>
    public void IntializeCRUD()
    {
    }

    /// <summary>
    /// Gets the export data.
    /// </summary>
    /// <returns>ExportDataModel.</returns>
    public object GetExcelParameters()
    {
      return null;
    }
    #endregion

    #region Service Calls

    #region MainReportProxy
    /// <summary>
    /// Handles the getClientlisttableCompleted event of the ClientReportProxy control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="getClientlisttableCompletedEventArgs"/> instance containing the event data.</param>
    private void _MainReportProxy_getClientlisttableCompleted(object sender, getClientlisttableCompletedEventArgs e)
    {
      //unregister the event after completion
      this.mainReportProxy.getClientlisttableCompleted -= this._MainReportProxy_getClientlisttableCompleted;
      this.ShowTimer = false;
      List<ClientEntity> _CLIST = new List<ClientEntity>();
      if (DeCompressor.ErrorHandle(this, e.Error, "")
          && DeCompressor.Execute<List<ClientEntity>>(e.Result, e.Error, out _CLIST))
      {
        if (_CLIST.Count > 0)
        {
          // orderby uses the same culture-sensitive ordering as string.Compare in
          // SearchWindow_SearchDone, so the list order agrees with the From/To check.
          _CLIST = (from oCL in _CLIST orderby oCL.FIBSACCT ascending select oCL).ToList();
        }
        else
        {
          // An empty result still replaces the window's items, which clears the previous list.
          MyMessageBox _objMyMessage = MyMessageHelper.ShowMessage(CK.ZZ(267647), CK.ZZ(110135));
        }
        this.searchWindow.ItemsSource = _CLIST;
      }
    }
    #endregion

    #region MainReportProxy
    /// <summary>
    /// Handles the getSelectionDetailsForPrintCompleted event of the ClientReportProxy control.
    /// To fill combo details
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="getSelectionDetailsForPrintCompletedEventArgs"/> instance containing the event data.</param>
    private void _MainReportProxy_getSelectionDetailsForPrintCompleted(object sender, getSelectionDetailsForPrintCompletedEventArgs e)
    {
      //Set toolbar control status as per flag
      this.mainReportProxy.getSelectionDetailsForPrintCompleted -= this._MainReportProxy_getSelectionDetailsForPrintCompleted;
      this.ZoomScreenActions.EnableButton(ActionButtonType.Help, true);
      this.ShowTimer = false;
      List<ListContainer> containers = null;
      this.productList = new List<ProductMaster>();
      this.companyList = new List<AllCompanies>();
      this.operationList = new List<ExchangeMaster>();
      if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ListContainer>>(e.Result, out containers, false))
      {
        // Product List
        this.ProductCodeComboBoxEdit.ItemsSource = this.productList = DeCompressor.Execute<List<ProductMaster>>(containers[0].ListItem);
        if (this.productList.Count > 0)
        {
          this.filterCriteria.ProductCode = this.productList[0].NPRODUCTCODE;
        }
        //2.Exchange List
        this.ExchangeComboBoxEdit.ItemsSource = this.exchangeList;

        // The exchange combo's text holds the finance screen's exchange codes joined by the separator, and
        // empty text still yields one empty entry. When the count equals the exchange list size,
        // for example 4 codes and 4 exchanges, every item is selected. Only the counts are
        // compared.
        string[] orderStatus = ((TextEdit)this.financeScreen.cboExchange).Text.Split(new string[] { CK.ZZ(3337) }, StringSplitOptions.None);
        int selectedCount = orderStatus.Count();
        for (int i = 0; i <= orderStatus.Count() - 1; i++)
        {
          this.ExchangeComboBoxEdit.SelectedItems.Add(orderStatus[i]);
        }
        if (this.exchangeList.Count == selectedCount)
        {
          this.ExchangeComboBoxEdit.SelectAllItems();
        }
        else
        {
          this.ExchangeComboBoxEdit.Text = ((TextEdit)this.financeScreen.cboExchange).Text;
        }

        //3.Firm list
        this.FirmNumberList.ItemsSource = this.companyList = DeCompressor.Execute<List<AllCompanies>>(containers[2].ListItem);
        if (this.companyList.Count > 0)
        {
          List<AllCompanies> _objCompanyList = (List<AllCompanies>)this.FirmNumberList.ItemsSource;
          for (int i = 0; i <= this.companyList.Count - 1; i++)
          {
            // If several firms match the current company, the last match wins.
            if (_objCompanyList[i].Firmnumber.ToString() == CurrentCompany.Firmnumber)
            {
              this.FirmNumberList.SelectedIndex = i;
              this.filterCriteria.FirmCodes = _objCompanyList[i].Firmnumber;
            }
          }
        }

        //4.Operation list
        this.OperationEntireComboBoxEdit.ItemsSource = this.operationList = (from exchange in this.exchangeList orderby exchange.OPERATION ascending group exchange by exchange.OPERATION into myGroup select myGroup.First()).ToList();
        // There is one entry per OPERATION value, the first exchange of each, sorted by operation.
        // The first entry becomes the default.
        if (this.operationList.Count > 0)
        {
          this.filterCriteria.OperationName = this.operationList[0].OPERATION;
        }
        //5.To fill financial Segments
        this.SegmentComboBoxEdit.ItemsSource = this.financialSegments;
        if (this.financialSegments.Count > 0)
        {
          this.filterCriteria.SegmentName = this.financialSegments[0].SegmentName;
        }
        this.filterCriteria.ProductSelection = 0;
        // DataContext is cleared and set again so the combos pick up the defaults just written.
        this.CriteriaGrid.DataContext = null;
        this.CriteriaGrid.DataContext = this.filterCriteria;
        this.FrmDateTimeEdit.DateTime = DateTime.Parse(CurrentCompany.FinStartdate);
        this.ToDateTimeEdit.DateTime = DateTime.Parse(CurrentCompany.FinEnddate);
        // This reapplies the output-type rules for the default choice set in FillComboDetails.
        if (this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(67381))
        {
          this.FileNameTextEdit.IsEnabled = true;
        }
        else
        {
          this.FileNameTextEdit.IsEnabled = false;
        }
        if (this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(67456) || this.cboSendOutputTo.Text.ToUpperInvariant() == CK.ZZ(66702))
        {
          this.spipages.IsEnabled = false;
        }
      }
    }
    #endregion

    #region MyReportProxy
    /// <summary>
    /// Handles the GetFinancialReportNameCompleted event of the Report Proxy control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="GetFinancialReportNameCompletedEventArgs"/> instance containing the event data.</param>
    private void _ReportProxy_GetFinancialReportNameCompleted(object sender, ReportDataProxy.GetFinancialReportNameCompletedEventArgs e)
    {
      this.Close();
      this.financeScreen._objWindow.Hide();
      this.financeScreen.ShowTimer = false;
      this.ShowTimer = false;
      this.reportDataProxy.GetFinancialReportNameCompleted -= this._ReportProxy_GetFinancialReportNameCompleted;
      if (DeCompressor.ErrorHandle(e.Error, ""))
      {
        int _iIncrementer = 0;
        // One preview is opened per returned name, labelled with a counter that starts at 1.
        foreach (string ReportName in e.Result)
        {
          _iIncrementer++;
          var objReportModelFin = new ReportPreviewModel()
          {
            ReportName = CK.ZZ(267680),
            ServiceClientFactory = BriroRex.Reports.ReportServiceFactory.Instance
          };
          objReportModelFin.Parameters[CK.ZZ(267765)].Value = CurrentCompany.Companyname;
          objReportModelFin.Parameters[CK.ZZ(267792)].Value = CurrentCompany.FinancialYear;
          objReportModelFin.Parameters[CK.ZZ(267819)].Value = this.filterCriteria.StartDate;
          objReportModelFin.Parameters[CK.ZZ(267840)].Value = this.filterCriteria.EndDate;
          objReportModelFin.Parameters[CK.ZZ(267857)].Value = CK.ZZ(96666);
          objReportModelFin.Parameters[CK.ZZ(267876)].Value = CurrentCompany.address1 + CK.ZZ(3792) + CurrentCompany.address2;

          objReportModelFin.Parameters[CK.ZZ(267909)].Value = this.filterCriteria.SebiNumber;
          objReportModelFin.Parameters[CK.ZZ(267938)].Value = CK.ZZ(267959) + this.filterCriteria.StartDate.ToString(CK.ZZ(11361)) + CK.ZZ(70532) +
                    this.filterCriteria.EndDate.ToString(CK.ZZ(11361)) + CK.ZZ(267974) + CurrentCompany.FinancialYear.Trim();
          objReportModelFin.Parameters[CK.ZZ(268023)].Value = string.Empty;
          objReportModelFin.Parameters[CK.ZZ(268038)].Value = ReportName;
          objReportModelFin.Parameters[CK.ZZ(268059)].Value = this.filterCriteria.FinConfirmation != 0;
          // This parameter is set only when the box is checked; otherwise it is left as created.
          if (this.EntireAccGridLayItem3.IsChecked == true)
          {
            objReportModelFin.Parameters[CK.ZZ(268094)].Value = true;
          }
          //To Convert object to byte Array
          byte[] _objFinancialFilter = Serialization.Client.Serialize(this.gridFilter);
          // The filter objects travel as Base64 text in the report parameters.
          objReportModelFin.Parameters[CK.ZZ(268119)].Value = Convert.ToBase64String(_objFinancialFilter);
          //To Convert object to byte Array
          byte[] _objFinancetransactionFilter = Serialization.Client.Serialize(this.filterCriteria);
          objReportModelFin.Parameters[CK.ZZ(268160)].Value = Convert.ToBase64String(_objFinancetransactionFilter);
          objReportModelFin.AutoShowParametersPanel = false;
          ReportProgressBar.ShowReport(objReportModelFin, this.financeScreen, CK.ZZ(268209) + _iIncrementer);
        }
        if (e.Result.Count == 0)
        {
          MyMessageBox _objMyMessage = MyMessageHelper.ShowMessage(CK.ZZ(268230));
        }
      }
    }
    #endregion
    #endregion

    /// <summary>
    /// Gets the view.
    /// </summary>
    /// <returns>System.String.</returns>
    public string GetTitle()
    {
      return CK.ZZ(268313);
    }

    /// <summary>
    /// Gets the default focusable control.
    /// </summary>
    /// <value>The default focusable control.</value>
    public System.Windows.Controls.Control DefaultFocusableControl
    {
      get { return this.cboSendOutputTo; }
    }

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      this.searchWindow = null;
      this.exchangeList = null;
      this.productList = null;
      this.financialSegments = null;
      this.operationList = null;
      this.companyList = null;
      this.finClientTypes = null;
      this.filterCriteria = null;
      this.gridFilter = null;
      this.fileDetails = null;
      this.financialYear = string.Empty;
      if (this.mainReportProxy != null)
      {
        // Each proxy is aborted before its handlers are removed.
        this.mainReportProxy.Abort();
        this.mainReportProxy.getClientlisttableCompleted -= this._MainReportProxy_getClientlisttableCompleted;
        this.mainReportProxy.getSelectionDetailsForPrintCompleted -= this._MainReportProxy_getSelectionDetailsForPrintCompleted;
      }
      if (this.reportDataProxy != null)
      {
        this.reportDataProxy.Abort();
        this.reportDataProxy.GetFinancialReportNameCompleted -= this._ReportProxy_GetFinancialReportNameCompleted;
      }
      // This assumes the header boxes have loaded, since these fields are null until then.
      this.chkEntireAccounts.Checked -= new System.Windows.RoutedEventHandler(this.chkEntireAccounts_Checked);
      this.chkEntireAccounts.Unchecked -= new System.Windows.RoutedEventHandler(this.chkEntireAccounts_Unchecked);
      this.chkEntireAccounts.Loaded -= new System.Windows.RoutedEventHandler(this.chkEntireAccounts_Loaded);
      this.chkUDS.Checked -= new System.Windows.RoutedEventHandler(this.chkUDS_Checked);
      this.chkUDS.Unchecked -= new System.Windows.RoutedEventHandler(this.chkUDS_Unchecked);
      this.chkUDS.Loaded -= new System.Windows.RoutedEventHandler(this.chkUDS_Loaded);
      this.chkRange.Checked -= new System.Windows.RoutedEventHandler(this.chkRange_Checked);
      this.chkRange.Unchecked -= new System.Windows.RoutedEventHandler(this.chkRange_Unchecked);
      this.chkRange.Loaded -= new System.Windows.RoutedEventHandler(this.chkRange_Loaded);
      this.cboSendOutputTo.SelectedIndexChanged -= new System.Windows.RoutedEventHandler(this.cboSendOutputto_SelectedIndexChanged);
      this.chkAlphabeticalSelects = null;
      this.chkRange = null;
      this.chkUDS = null;
      this.chkEntireAccounts = null;
      // This is the list passed to the constructor, so Clear empties it for the caller too.
      if (this.setupParameters != null)
        this.setupParameters.Clear();
      this.setupParameters = null;
    }
  }
}
