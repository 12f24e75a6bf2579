/*
 * Drives the application's menu screen. It holds the menu model, a set of commands that are each
 * built for one form type, and navigation commands that slide the container between states. The
 * constructor wires up the container, a command generator, an animation helper and a menu helper,
 * then builds the forward, back and pin commands. The form commands are assigned only when
 * RegisterICommand is called. Forward and back parse their parameter into a ContainerType, pass it
 * to the animation along with the container width, and start the storyboard that comes back.
 * Logout waits for a confirmation before closing forms and resetting the user. Pinning toggles a
 * menu entry locally and sends the new flag to the authentication service asynchronously.
 */
using AppControls;
using FenraTo;
using FenraTo.AuthenticationProxy;
using Model;
using Model.Authentication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;

namespace BriroRex
{
    public class MenuViewModel : Model.ModelBase<MenuViewModel>
    {
        private MenuModel _MenuModel;

        /// <summary>
        /// Created empty by the constructor, so it is not null after construction unless something
        /// replaces it through the public setter.
        /// </summary>
        public List<string> _ActiveFormCollection { get; set; }

        /// <summary>
        /// The setter goes through the base class's SetValue with a lambda naming this property,
        /// rather than assigning the field directly.
        /// </summary>
        public MenuModel MenuModel
        {
            get
            {
                return _MenuModel;
            }
            set
            {
                SetValue(ref _MenuModel, value, () => MenuModel);
            }
        }

        #region Forms
        /// <summary>
        /// The form commands are assigned in RegisterICommand, not in the constructor, so a binding
        /// that reads one before that call sees null.
        /// </summary>
        public System.Windows.Input.ICommand IClientMaster { get; set; }
        public System.Windows.Input.ICommand IExpiryRates { get; set; }
        public System.Windows.Input.ICommand ICustodian { get; set; }
        public System.Windows.Input.ICommand IDeliveryRequest { get; set; }
        public System.Windows.Input.ICommand IReceiptRequest { get; set; }
        public System.Windows.Input.ICommand IProfileRequest { get; set; }
        public System.Windows.Input.ICommand IPaymentRequest { get; set; }
        public System.Windows.Input.ICommand IChattingRequest { get; set; }
        public System.Windows.Input.ICommand IMessageBoardReport { get; set; }
        public System.Windows.Input.ICommand ITransactionStatement { get; set; }
        public System.Windows.Input.ICommand IClientBill { get; set; }
        public System.Windows.Input.ICommand IContractNote { get; set; }
        public System.Windows.Input.ICommand IStockLimit { get; set; }
        public System.Windows.Input.ICommand IProfileSetting { get; set; }
        public System.Windows.Input.ICommand IDeliReqRegister { get; set; }
        public System.Windows.Input.ICommand ITurnover { get; set; }
        public System.Windows.Input.ICommand IMarginReport { get; set; }
        public System.Windows.Input.ICommand IBrokerage { get; set; }
        public System.Windows.Input.ICommand ISubBroker { get; set; }
        public System.Windows.Input.ICommand ISubBrokerageDistribution { get; set; }
        public System.Windows.Input.ICommand IBillSummary { get; set; }
        public System.Windows.Input.ICommand INetPossitionExpiryC { get; set; }
        public System.Windows.Input.ICommand INetPossitionCumulativeC { get; set; }
        public System.Windows.Input.ICommand INetPossitionDetailsC { get; set; }
        public System.Windows.Input.ICommand IGlobalTrans { get; set; }
        public System.Windows.Input.ICommand ISpanMarginC { get; set; }
        public System.Windows.Input.ICommand IShortage { get; set; }
        public System.Windows.Input.ICommand IFinancialStauts { get; set; }
        public System.Windows.Input.ICommand ICollateralInformation { get; set; }
        public System.Windows.Input.ICommand ISpanInterest { get; set; }
        public System.Windows.Input.ICommand IDPCharges { get; set; }
        public System.Windows.Input.ICommand IFinancialStatement { get; set; }
        public System.Windows.Input.ICommand IUltimateDeliveryC { get; set; }
        public System.Windows.Input.ICommand IClientTransaction { get; set; }
        public System.Windows.Input.ICommand IClNotionalProfitLoss { get; set; }
        public System.Windows.Input.ICommand IClDervBillBrkUp { get; set; }
        public System.Windows.Input.ICommand INetPossitionExpiryS { get; set; }
        public System.Windows.Input.ICommand INetPossitionCumulativeS { get; set; }
        public System.Windows.Input.ICommand INetPossitionDetailsS { get; set; }
        public System.Windows.Input.ICommand ISpanMarginS { get; set; }
        public System.Windows.Input.ICommand IUltimateDeliveryS { get; set; }
        public System.Windows.Input.ICommand IlmrUnderlyingDashboard { get; set; }
        public System.Windows.Input.ICommand IlmrCapitalMarket { get; set; }
        public System.Windows.Input.ICommand IlmrCapitalMarketMtmRisk { get; set; }
        public System.Windows.Input.ICommand IlmrCommodityMarginRisk { get; set; }
        public System.Windows.Input.ICommand IlmrMinimumSpanReport { get; set; }
        public System.Windows.Input.ICommand IlmrMarginCalculator { get; set; }
        public System.Windows.Input.ICommand IlmrExchangeTurnover { get; set; }
        public System.Windows.Input.ICommand IlmrTurnoverDashboard { get; set; }
        public System.Windows.Input.ICommand IlmrClientSnapShot { get; set; }
        #endregion

        #region Common Commands
        /// <summary>
        /// IForward, IBack and IPinUnpin are created by InitializeICommands during construction, so
        /// they exist as soon as the object does.
        /// </summary>
        public System.Windows.Input.ICommand IForward { get; set; }
        public System.Windows.Input.ICommand IBack { get; set; }
        public System.Windows.Input.ICommand IDemo { get; set; }
        public System.Windows.Input.ICommand IPinUnpin { get; set; }
        #endregion

        #region Variables
        /// <summary>
        /// IForward sets this to "Forward" and IBack sets it to "Back", so it records the direction
        /// of the most recent navigation. It is a plain auto-property and raises no change
        /// notification through SetValue.
        /// </summary>
        public string FrwdBckStatus { get; set; }
        #endregion
        
        #region Constructor
        /// <summary>
        /// The container is shared with the animation helper and the login control, and the
        /// navigation commands read its width and menu controls.
        /// </summary>
        public Container _Container = null;
        MenuCommandGenerator _CommandGenerator = null;
        public MyAnimation _MyAnimation = null;
        public MenuHelper MenuHelper = null;
        /// <summary>
        /// constructor
        /// </summary>
        public MenuViewModel(Container container)
        {
            // The container must be stored first, because MyAnimation is built from it.
            // InitializeICommands runs last because the commands it creates use the container, the
            // animation and the helper assigned above.
            _Container = container;
            _CommandGenerator = new MenuCommandGenerator(this);
            _MyAnimation = new MyAnimation(_Container);
            MenuHelper = new MenuHelper(this);
            _ActiveFormCollection = new List<string>();            
            InitializeICommands();
        }
        #endregion

        /// <summary>
        /// Builds the three navigation commands. Their can-execute delegates return true for every
        /// parameter, so the commands are always enabled.
        /// </summary>
        private void InitializeICommands()
        {
            #region Forward/Reverse Command Delegation
            IForward = new DelegateCommand((p) =>
            {
                GlobalFactory globalFactory = new GlobalFactory();
                FrwdBckStatus = "Forward";
                // The width is copied again on every navigation, so a storyboard built after a
                // resize uses the container's current width.
                _MyAnimation._ActualWidth = _Container._ActualWidth;
                // The parameter is matched to a ContainerType ignoring case, so "menu" gives
                // ContainerType.Menu. A null parameter becomes an empty string through
                // Convert.ToString, and Enum.Parse throws on it, as it does on any name it can't
                // match.
                _MyAnimation._CurrentState = (ContainerType)Enum.Parse(typeof(ContainerType),
                                                                Convert.ToString(p), true);

                // Entering the menu initialises the menu helper before the animation starts.
                if (_MyAnimation._CurrentState == ContainerType.Menu)
                {
                    MenuHelper.Initialize();
                    // The focus call is queued with BeginInvoke, so it runs after this handler
                    // returns and the dispatcher reaches it. The null check skips it when the pin
                    // control isn't there.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => { if (_Container.MenuContainer.bstPin != null) { _Container.MenuContainer.bstPin.Focus(); } }));
                }

                // A fresh storyboard is built on every navigation from the state and width set
                // above, then started straight away.
                Storyboard _Storyboard = _MyAnimation.AddStoryboard(AnimationType.Forward);
                _Storyboard.Begin();
                IForward.CanExecute(null);
            }, (p) => { return true; });

            IBack = new DelegateCommand((p) =>
            {
                FrwdBckStatus = "Back";
                _MyAnimation._ActualWidth = _Container._ActualWidth;
                _MyAnimation._CurrentState = (ContainerType)Enum.Parse(typeof(ContainerType),
                                                                Convert.ToString(p), true);
                // The two logout states don't animate here. Logout shows a confirmation and plays
                // the reverse storyboard only if the user confirms.
                if (_MyAnimation._CurrentState == ContainerType.LogoutMenu || _MyAnimation._CurrentState == ContainerType.LogoutDetails)
                    Logout(_MyAnimation._CurrentState);
                else
                {
                    Storyboard _Storyboard = _MyAnimation.AddStoryboard(AnimationType.Reverse);
                    _Storyboard.Begin();
                    IForward.CanExecute(null);
                }

                // This check runs after the reverse animation has been started. Returning to the
                // menu turns the shortcut keys off and moves focus to the pin control.
                if (_MyAnimation._CurrentState == ContainerType.Menu)
                {
                    this.MenuHelper.DisableShotcutKeys();
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => { if (_Container.MenuContainer.bstPin != null) { _Container.MenuContainer.bstPin.Focus(); } }));
                }
            }, (p) => { return true; });

            IPinUnpin = new DelegateCommand((p) =>
            {
                // The parameter is compared by its string form with each entry's ID.
                // FirstOrDefault takes the first match if IDs repeat, and when nothing matches the
                // command returns with nothing changed.
                MenuSC mMenuSC = MySettings.FormCollection.Where(X => X.ID == p.ToString()).Select(Y => Y).FirstOrDefault();
                if (mMenuSC == null) return;
                if (mMenuSC != null)
                {
                    // The client snapshot entry is never toggled and never sent to the service.
                    // The tab logic below still runs for it, using its unchanged IsQuickLaunch
                    // value.
                    if (!IsClientSnapShot(mMenuSC))
                        mMenuSC.IsQuickLaunch = mMenuSC.IsQuickLaunch == true ? false : true;
                }
                if (!IsClientSnapShot(mMenuSC))
                    setQuickLaunch(mMenuSC.ID, mMenuSC.IsQuickLaunch);
                // On tab 0 the menu collection is cleared. On any other tab, an entry that is now
                // pinned switches the view to tab 0. For example, pinning from tab 2 moves to tab
                // 0, while unpinning from tab 2 stays on tab 2.
                if (MenuModel.SelectedTab == 0) MenuModel.MenuCollection = null;
                else
                {
                    if (mMenuSC.IsQuickLaunch) MenuModel.SelectedTab = 0; }
            }, (p) =>
            {
                return true;
            });
            #endregion
        }

        #region Common Commands
        #region ICommands Actions
        /// <summary>
        /// Each call passes the property's own name as the first argument, followed by optional
        /// extras such as a string key, a FormTypeName, a DashboardType or a flag. One form type
        /// can back several commands that differ only in those extras. TransactionBook is used
        /// three times with different keys, and ClientSpanMargin is used with both ScripWise and
        /// ClientWise.
        /// </summary>
        public void RegisterICommand()
        {
            #region Forms
            IClientMaster = _CommandGenerator.GetCommand<FenraTo.Master.ClientMaster.DalvezoClientMaster>("IClientMaster");
            IExpiryRates = _CommandGenerator.GetCommand<FenraTo.DayToDay.NoDelivery.NoDeliveryMarking>("IExpiryRates", "DayToDay75");
            ICustodian = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.ClientSpanMargin>("ICustodian", FormTypeName.ScripWise, "brDematStock2710");
            IDeliveryRequest = _CommandGenerator.GetCommand<FenraTo.DayToDay.DeliveryRequest>("IDeliveryRequest");
            IReceiptRequest = _CommandGenerator.GetCommand<FenraTo.DayToDay.ReceiptRequest>("IReceiptRequest");
            IProfileRequest = _CommandGenerator.GetCommand<FenraTo.DayToDay.ProfileChange.ProfileChange>("IProfileRequest");
            IPaymentRequest = _CommandGenerator.GetCommand<FenraTo.DayToDay.PaymentRequest>("IPaymentRequest");
            IMessageBoardReport = _CommandGenerator.GetCommand<FenraTo.MainReport.TransactionBook>("IMessageBoardReport", "brChatReport", false);
            ITransactionStatement = _CommandGenerator.GetCommand<FenraTo.MainReport.TransactionBook>("ITransactionStatement", "brMainReport485", false);
            IClientBill = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.Transactions.TransactionsScreen>("IClientBill", "brClientsBil514");
            IContractNote = _CommandGenerator.GetCommand<FenraTo.KeystoneOptions.DigitalContractView>("IContractNote");
            IStockLimit = _CommandGenerator.GetCommand<FenraTo.QweryData.MultiCombineFirmDetails.StockLimitRisk>("IStockLimit");
            IProfileSetting = _CommandGenerator.GetCommand<FenraTo.MainReport.ProfileSetting>("IProfileSetting");
            IDeliReqRegister = _CommandGenerator.GetCommand<FenraTo.MainReport.TransactionBook>("IDeliReqRegister", "brShareRegisDemat", false);
            ISubBroker = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("ISubBroker", "SubBrokerW431");
            ITurnover = _CommandGenerator.GetCommand<FenraTo.MISReports.Turnover.CrossMonthCompare>("ITurnover", "ClientTurn580");
            IBrokerage = _CommandGenerator.GetCommand<FenraTo.QueryData.BrokerageDetails.ClientWiseBrokerage>("IBrokerage", "BrokerageD340");
            ISubBrokerageDistribution = _CommandGenerator.GetCommand<FenraTo.QueryData.BrokerageDetails.ClientWiseBrokerage>("ISubBrokerageDistribution", "SubBrokerW1284");
            IBillSummary = _CommandGenerator.GetCommand<FenraTo.QweryData.BillSummary.BillSummaryComb>("IBillSummary");
            INetPossitionExpiryC = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("INetPossitionExpiryC", "glnocade239");
            INetPossitionCumulativeC = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("INetPossitionCumulativeC", "glnocade235");
            INetPossitionDetailsC = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("INetPossitionDetailsC", "glnocade237");
            IGlobalTrans = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("IGlobalTrans", "Cglobal229");
            // Both span margin commands pass an empty string as the key and differ only in
            // ClientWise versus ScripWise.
            ISpanMarginC = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.ClientSpanMargin>("ISpanMarginC", FormTypeName.ClientWise, string.Empty);
            IShortage = _CommandGenerator.GetCommand<FenraTo.QueryData.SettlementwiseDetails.ShortageDeliveryScreen>("IShortage");
            IFinancialStauts = _CommandGenerator.GetCommand<FenraTo.MainReports.TrialBalance>("IFinancialStauts", "FinancialS200");
            ICollateralInformation = _CommandGenerator.GetCommand<FenraTo.MainReport.CollateralRegister.CashEquivalents>("ICollateralInformation", "brcoleqca526");
            ISpanInterest = _CommandGenerator.GetCommand<FenraTo.MISReports.SpanInterestCalculation>("ISpanInterest", SpanInterest.CashSegment);
            IDPCharges = _CommandGenerator.GetCommand<FenraTo.DayToDay.HoldingTransactionCharges.BeneficaryCharges>("IDPCharges", "HoldingTra1629");
            IFinancialStatement = _CommandGenerator.GetCommand<FenraTo.MainReports.FinanceScreen>("IFinancialStatement");
            IUltimateDeliveryC = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.UltimateDeliveryStatus>("IUltimateDeliveryC", FormTypeName.ClientWise);
            IClientTransaction = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.Transactions.TransactionsScreen>("IClientTransaction", "brClientWise203");
            IClNotionalProfitLoss = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.NotionalProfitLoss.NotionalProfitLossDerScreen>("IClNotionalProfitLoss", "brClientWise211");
            IClDervBillBrkUp = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("IClDervBillBrkUp", "glnocade2594");
            INetPossitionExpiryS = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("INetPossitionExpiryS", "scnofo283");
            INetPossitionCumulativeS = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("INetPossitionCumulativeS", "scnofo281");
            INetPossitionDetailsS = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition.CashSegCumulative>("INetPossitionDetailsS", "scnofo285");
            ISpanMarginS = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.ClientSpanMargin>("ISpanMarginS", FormTypeName.ScripWise, string.Empty);
            IUltimateDeliveryS = _CommandGenerator.GetCommand<FenraTo.QweryData.ClientwiseDetails.GlobalReports.UltimateDeliveryStatus>("IUltimateDeliveryS", FormTypeName.ScripWise);
            // The live margin dashboards reuse UnderlyingDashBoard and BranchManagerDashBoard, and
            // the DashboardType argument is the only difference between the commands that share a
            // type.
            IlmrUnderlyingDashboard = _CommandGenerator.GetCommand<FenraTo.LiveMarginReport.UnderlyingDashBoard>("IlmrUnderlyingDashboard", DashboardType.NetPosition);
            IlmrCapitalMarket = _CommandGenerator.GetCommand<FenraTo.BranchManagerDashBoard>("IlmrCapitalMarket", DashboardType.BranchManagerDashBoard);
            IlmrCapitalMarketMtmRisk = _CommandGenerator.GetCommand<FenraTo.LiveMarginReport.UnderlyingDashBoard>("IlmrCapitalMarketMtmRisk", DashboardType.CashWod);
            IlmrCommodityMarginRisk = _CommandGenerator.GetCommand<FenraTo.BranchManagerDashBoard>("IlmrCommodityMarginRisk", DashboardType.CommodityReports);
            IlmrMinimumSpanReport = _CommandGenerator.GetCommand<FenraTo.LiveMarginReport.MinimumSpanMargin>("IlmrMinimumSpanReport");
            IlmrExchangeTurnover = _CommandGenerator.GetCommand<FenraTo.LiveMarginReport.UnderlyingDashBoard>("IlmrExchangeTurnover", DashboardType.Turnover);
            IlmrTurnoverDashboard = _CommandGenerator.GetCommand<FenraTo.LiveMarginReport.TurnoverDashboard>("IlmrTurnoverDashboard", DashboardType.DerUnderlyingCategoryWoccm);
            IlmrMarginCalculator = _CommandGenerator.GetCommand<FenraTo.LiveMarginReport.MarginCalculater>("IlmrMarginCalculator");
            // IsClientSnapShot compares menu entries against this same name string, so the two
            // must stay in step or pinning will start toggling the snapshot entry.
            IlmrClientSnapShot = _CommandGenerator.GetCommand<FenraTo.LiveMarginReport.ClientSnapShot>("IlmrClientSnapShot");
            #endregion
        }
        #endregion
        #endregion

        #region ICommand Execute Functions
        public void Logout(ContainerType ContainerType)
        {
            // The handler acts only when the confirmation set CloseFlag, so declining leaves every
            // form and the session as they were. It removes itself first, so it answers only this
            // confirmation.
            EventHandler onClosed = null;
            onClosed = (src, res) =>
            {
                MyMessageHelper.Closed -= onClosed;
                if (MyMessageHelper.CloseFlag == true)
                {
                    // Teardown runs in a fixed order. Open forms are closed first, then the
                    // container is disposed, then the forms tied to the firm are closed, and only
                    // after that is the session user reset.
                    MenuHelper.CloseAllForms();
                    MenuHelper.DisposeContainer();
                    MenuHelper.CloseAllFormsOnFirmChange();
                    // A fresh modUser replaces the current user before the login control reloads
                    // firms and logs out, so those two calls run after the old session user has
                    // been dropped.
                    User._Current = new modUser();
                    _Container.ctrlLogin.getFirm();
                    _Container.ctrlLogin.Logout();
                    // The reverse animation from the logout state happens only here, after
                    // confirmation. If the user declines, the screen stays where it was.
                    Storyboard _Storyboard = _MyAnimation.AddStoryboard(AnimationType.Reverse);
                    _Storyboard.Begin();
                    IForward.CanExecute(null);
                }
            };
            // The handler is attached before the dialog is shown, so the close event raised by
            // this confirmation reaches it.
            MyMessageHelper.Closed += onClosed;

            MyMessageHelper.ShowConfirmation("Are you sure you want to Logout?");
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Recognises the client snapshot entry by its command name. Any other name, including one
        /// that differs only in case, returns false.
        /// </summary>
        private bool IsClientSnapShot(MenuSC mMenuSC)
        {
            if (mMenuSC.IcommandName == "IlmrClientSnapShot")
                return true;
            return false;
        }
        /// <summary>
        /// A new service client is created on each call and stored in _Proxy. The completion
        /// handler is attached before the asynchronous call starts, so completion can't fire
        /// unobserved. The local IsQuickLaunch flag has already been toggled and keeps that value
        /// whatever the call returns.
        /// </summary>
        private void setQuickLaunch(String UID, Boolean IsPined)
        {
            _Proxy = ServiceFactory.CreateAuthenticationClient();
            _Proxy.SetQuickLaunchCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(_Proxy_SetQuickLaunchCompleted);
            _Proxy.SetQuickLaunchAsync(UID, IsPined);
        }
        #endregion

        #region WCF SVC - Proxy
        AuthenticationServiceClient _Proxy = null;
        /// <summary>
        /// The handler detaches itself from the client held in _Proxy, so each client reports
        /// completion at most once. Success is silent, and a failure shows only the error message
        /// in a message box.
        /// </summary>
        private void _Proxy_SetQuickLaunchCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            _Proxy.SetQuickLaunchCompleted -= new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(_Proxy_SetQuickLaunchCompleted);
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
        }
        #endregion
    }
}
