/*
 * Runs the client master screen: the user picks a client by paging one record at a time, by a
 * popup search grid filtered on a leading letter or digits, or by typing a code, and the chosen
 * client's details are then fetched for the selected back-stage tab and spread over the child
 * detail panels. Every server call goes through the proxy field, which is usually replaced by a
 * fresh service client before a request, and most Completed handlers detach themselves when they
 * run. The last client list returned is kept in _mClientList, and layoutSelectedClient.DataContext
 * holds the selected client that getClientAllDetails reads when the tab changes. A client code
 * lookup that returns a PAN can open a confirmation and then a PAN popup before the details are
 * loaded. Dispose detaches the handlers, aborts the current proxy and clears the panels and
 * bindings.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using AppControls;
using System.Windows.Input;
using FenraTo.MasterProxy;
using System.ServiceModel;
using Model;
using FenraTo.Common;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors.DataPager;
namespace FenraTo.Master.ClientMaster
{
    public partial class DalvezoClientMaster : BaseControl, IBaseControl
    {
        /// <summary>
        /// Service client for the current request; getDetailsByClientCode, getClientAllDetails,
        /// getClCode, CallIndividualData and gc_RadioButtonChecked each replace it with a new
        /// instance, so handlers attached to an earlier instance stay on that instance.
        /// </summary>
        MasterServiceClient proxy;
        /// <summary>
        /// Last client list returned by a count page, search, individual lookup or list query;
        /// gcSearch_SearchDone finds the selected grid row in it and the PAN flow reads its first
        /// entry.
        /// </summary>
        List<ModClient> _mClientList;
        /// <summary>
        /// Set only by the constructor that receives a client; it lets assignClientdetails copy
        /// branch and name data back into the selected client.
        /// </summary>
        Boolean _IsClientSnap;
        Int64 _CurrentRecord;
        /// <summary>
        /// One search window reused for every search; clientUDS adds its handlers each time it
        /// opens and gcSearch_Closed removes the radio and Closed handlers again.
        /// </summary>
        LDSearchWindow gcSearch = new LDSearchWindow();
        List<ModExchangSegmentView> _ModExchangSegmentView;
        SearchBox grdColumnGenerate = new SearchBox();
        /// <summary>
        /// These six pipe-separated strings are filled by ClientColumnGenerator and hold one entry
        /// per grid column, in the same column order.
        /// </summary>
        String lcFieldHeader = string.Empty;
        String lnColumnWidth = string.Empty;
        String lcDataType = string.Empty;
        String lcFieldName = string.Empty;
        String lcColumnVisible = string.Empty;
        String lcColumnSummary = string.Empty;
        /// <summary>
        /// To Get the Client PAN Details when clicking the Client Mapping with different branch code for the Client
        /// </summary>
        String tcPANNumber = String.Empty;
        /// <summary>
        /// Branch code from the individual lookup result, set together with tcPANNumber before the
        /// PAN check.
        /// </summary>
        String tcBranchCode = String.Empty;
        /// <summary>
        /// Set to true when the user declines the branch-mapping confirmation, or when the PAN
        /// popup closes with its tcPANEmpty value blank; set back to false before the details are
        /// loaded.
        /// </summary>
        Boolean lPanError = false;
        /// <summary>
        /// The PAN popup that is currently open; Dispose detaches its OK and close handlers.
        /// </summary>
        ClientPAN objClientPANForm = null;
        /// <summary>
        /// Reset before the PAN popup opens and set by its OK event; the close event reads it to
        /// decide whether to clear the selected client.
        /// </summary>
        Boolean OkClick = false;

        /// <summary>
        /// Browsing mode: the pager stays disabled and the busy timer shows until the client count
        /// arrives, after which proxy_getClientsCountCompleted sizes and enables the pager.
        /// </summary>
        public DalvezoClientMaster()
        {   
            _mClientList = null;
            _CurrentRecord = 0;
            _ModExchangSegmentView = null;
            InitializeComponent();
            base.ShowTimer = true;
            myPagerCtrl.IsEnabled = false;
            myPagerCtrl.PagerIndexChanged += new AppControls.MyPager.PageIndexhandler(myPagerCtrl_PagerIndexChanged);
            proxy = FenraTo.Common.ServiceFactory.CreateMasterClient();
            proxy.getClientsCountAsync();
            proxy.getClientsCountCompleted += new EventHandler<getClientsCountCompletedEventArgs>(proxy_getClientsCountCompleted);
            // Focus is deferred through the dispatcher so that it runs after the Loaded processing
            // has finished.
            this.Loaded += (s, e) =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                    {
                        searchClick.Focus();
                    }));
            };


        }
        /// <summary>
        /// Snapshot mode for a single known client: details are requested at once, the list holds
        /// only that client, and search, the button edit and the pager are disabled so no other
        /// client can be chosen.
        /// </summary>
        public DalvezoClientMaster(ModClient modClient)
        {
            _mClientList = null;
            _CurrentRecord = 0;
            _ModExchangSegmentView = null;
            InitializeComponent();
            _IsClientSnap = true;
            // getDetailsByClientCode creates its own proxy, which is why this constructor does not
            // create one first.
            getDetailsByClientCode(modClient);
            _mClientList = new List<ModClient>();
            _mClientList.Add(modClient);
            searchClick.IsEnabled = ButtonEdit.IsEnabled = myPagerCtrl.IsEnabled = false;
            myPagerCtrl.PagerIndexChanged += new AppControls.MyPager.PageIndexhandler(myPagerCtrl_PagerIndexChanged);
            
            this.Loaded += (s, e) =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    searchClick.Focus();
                }));
            };
        }

        void myPagerCtrl_PagerIndexChanged(object sender, DataPagerPageIndexChangedEventArgs e)
        {
            // The page index is turned into a record number by adding one, for example NewValue 4
            // requests record 5 through getClCode.
            int nOldCell = e.OldValue, NewCell = e.NewValue, nCurrentRecord = NewCell + 1;

            this.getClCode(nCurrentRecord);
        }

        /// <summary>
        /// Opens the popup search window; the actual query runs only when a radio button in it is
        /// checked.
        /// </summary>
        void searchClick_SearchClicked(object sender, SimpleSearchEditArgs e)
        {
            clientUDS();
        }

        /// <summary>
        /// Turns the caption of the checked radio button into the server search key and asks for
        /// the matching clients, filling the popup grid in proxy_getClientViewUDSwiseCompleted.
        /// </summary>
        void gc_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                //Receive Client Details based on User Defined search.
                String cSearch = ((System.Windows.Controls.ContentControl)sender).Content.ToString();

                //4 Columns - Client code, Client Name, Branch Code and Terminal Code
                ClientColumnGenerator();

                // Mapping examples: "All" is sent as "Refresh", "0-9" is sent unchanged, and a
                // letter such as "B" is sent as "B%".
                if (cSearch == "All") //All
                    cSearch = "Refresh";
                else if (cSearch == "0-9") //Numeric
                    cSearch = "0-9";
                else //Normal cases
                    cSearch = cSearch + "%";

                //called for viewing all the Client's Code Wise.
                proxy = FenraTo.Common.ServiceFactory.CreateMasterClient();
                // The loading panel stays on until proxy_getClientViewUDSwiseCompleted switches it
                // off.
                gcSearch.GridControl.ShowLoadingPanel = true;
                proxy.getClientViewUDSwiseAsync(cSearch);
                proxy.getClientViewUDSwiseCompleted += new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs when the popup search finishes; if the user confirmed a row, that client becomes
        /// the selected client and its details for the current tab are requested.
        /// </summary>
        void gcSearch_SearchDone(bool completedWork)
        {
            try
            {
                //Here called when selected grid data ok button clicked.
                if (completedWork)
                {
                    ModClient item = gcSearch.GridControl.SelectedItem as ModClient;

                    // The grid rows are an ordering of _mClientList itself, so the selected row
                    // can be found in the list; if no row is selected the lookup yields -1, the
                    // indexer throws, and the catch logs the error.
                    int pos = _mClientList.IndexOf(item);
                    layoutSelectedClient.DataContext = null;
                    layoutSelectedClient.DataContext = _mClientList[pos];
                    searchClick.Text = string.Empty;
                    searchClick.EditValue = string.Empty;
                    searchClick.Text = _mClientList[pos].clientCode;
                    //Calling the Individual Recrods based on column.
                    getClientAllDetails();
                    gcSearch.Close();
                    completedWork = false;
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Detaches the handlers that clientUDS adds on every open, so that reopening the window
        /// does not run them twice; SearchDone stays attached until Dispose.
        /// </summary>
        void gcSearch_Closed(object sender, EventArgs e)
        {
            try
            {
                gcSearch.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                gcSearch.Closed -= new EventHandler(gcSearch_Closed);
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// On a tab change, details are fetched again for the new tab, but only once a client list
        /// has been loaded.
        /// </summary>
        void MyBackStage_SelectedTabChanged(object sender, DevExpress.Xpf.Ribbon.RibbonPropertyChangedEventArgs e)
        {
            if (_mClientList != null)
                getClientAllDetails();
        }
        private void searchClick_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter with a non-empty edit value triggers a lookup; the request is tagged
                // "SingleClient" so the completion handler also rebuilds the selected-client
                // header from the returned details.
                if (e.Key == Key.Return && searchClick.EditValue != null)
                {
                    ModClient objClient = new ModClient();
                    objClient.clientCode = Convert.ToString(searchClick.EditValue);
                    base.ShowTimer = true;
                    // The current proxy is reused here rather than replaced; the completion
                    // handler removes this subscription from whichever proxy raised it.
                    proxy.getClientDetailViewCompleted += new EventHandler<FenraTo.MasterProxy.getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
                    proxy.getClientDetailViewAsync(objClient, (myBackStageCtrl.SelectedTab).Name, "SingleClient");
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }
        /// <summary>
        /// The typed code is upper-cased before the individual lookup, so "ab01" is sent as "AB01".
        /// </summary>
        void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            CallIndividualData(searchClick.Text.ToString().ToUpper());

        }
        #region Proxy Calls

        /// <summary>
        /// Fills the popup grid from the search result, sorted by client name; an empty result
        /// clears the grid and shows a message.
        /// </summary>
        void proxy_getClientViewUDSwiseCompleted(object sender, getClientViewUDSwiseCompletedEventArgs e)
        {
            try
            {
                gcSearch.GridControl.ShowLoadingPanel = false;
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    // The result replaces _mClientList, which is the list that gcSearch_SearchDone
                    // later searches.
                    if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _mClientList))
                    {
                        gcSearch.Columns.Clear();
                        // Columns are cleared and rebuilt so that repeated searches do not stack
                        // duplicate column sets.
                        ClientColumnGenerator();
                        if (_mClientList.Count == 0)
                        {
                            MyMessageHelper.ShowMessage("No data found for selection", null);
                            gcSearch.ItemsSource = null;
                            return;
                        }
                        gcSearch.ItemsSource = _mClientList.OrderBy(x => x.clientName);
                    }
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sizes the pager from the total client count: a count of 250 enables it with 250 items,
        /// while a zero or negative count keeps it disabled.
        /// </summary>
        void proxy_getClientsCountCompleted(object sender, getClientsCountCompletedEventArgs e)
        {
            base.ShowTimer = false;
            proxy.getClientsCountCompleted -= new EventHandler<getClientsCountCompletedEventArgs>(proxy_getClientsCountCompleted);
            try
            {
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    if (e.Result > 0)
                    {
                        myPagerCtrl.IsEnabled = true;
                        myPagerCtrl.Navigator.ItemCount = e.Result;
                    }
                    else
                        myPagerCtrl.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Handles one pager step: the single client at the requested record becomes the selected
        /// client, the search box shows its code, and its details for the current tab are
        /// requested.
        /// </summary>
        void proxy_getClientCodeCompleted(object sender, getClientCodeCompletedEventArgs e)
        {
            base.ShowTimer = false;
            AppControls.AppErrorWriter.WriteContent("getClientCode Async call Completed " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
            proxy.getClientCodeCompleted -= new EventHandler<getClientCodeCompletedEventArgs>(proxy_getClientCodeCompleted);
            try
            {
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out _mClientList))
                    {
                        if (_mClientList.Count == 0)
                        {
                            MyMessageHelper.ShowMessage("No data found for selection", null);
                            return;
                        }
                        AppControls.AppErrorWriter.WriteContent("getClientCode Async call Completed layoutSelectedClient DataContext Binding Client Code " + _mClientList[0].clientCode + " " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        layoutSelectedClient.DataContext = _mClientList[0];
                        // The audit hook is raised after the new client is bound and before the
                        // search box and the details are refreshed.
                        MySettings.AuditFired(this, null);
                        searchClick.Text = string.Empty;
                        searchClick.EditValue = string.Empty;
                        searchClick.Text = _mClientList[0].clientCode;
                        getClientAllDetails();
                    }
                }
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Replaces the client list and binds its first entry; if the list is empty, indexing
        /// throws and the inner catch discards the exception, so no error is shown.
        /// </summary>
        void proxy_getClientViewCompleted(object sender, getClientViewCompletedEventArgs e)
        {
            proxy.getClientViewCompleted -= new EventHandler<getClientViewCompletedEventArgs>(proxy_getClientViewCompleted);
            if (e.Error != null)
                this.ShowServiceError(e.Error, null);
            else
            {
                try
                {
                    base.ShowTimer = false;
                    List<ModClient> tlstClient = new List<ModClient>();
                    if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out tlstClient))
                    {
                        try
                        {
                            _mClientList = tlstClient;

                            layoutSelectedClient.DataContext = _mClientList[0];

                        }
                        catch (Exception ex)
                        { }
                    }
                }
                catch (Exception ex)
                {
                    base.ShowError(ex);
                }
            }
        }
        /// <summary>
        /// Spreads one detail reply over the panels; the result is a list of containers whose
        /// position decides the panel: 0 client view, 1 bank accounts, 2 demat accounts, 3 nominee,
        /// 4 guardian, 5 brokerage, 6 exchange segments, 7 sub-brokerage.
        /// </summary>
        void proxy_getClientDetailViewCompleted(object sender, getClientDetailViewCompletedEventArgs e)
        {
            base.ShowTimer = false;
            // Detaching through the sender reaches the instance that raised the reply, even after
            // the field has been replaced by a newer proxy.
            AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
            (sender as MasterServiceClient ?? proxy).getClientDetailViewCompleted -= new EventHandler<getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
            if (e.Error != null)
                this.ShowServiceError(e.Error, null);
            else
            {
                try
                {
                    base.ShowTimer = false;
                    List<ListContainer> tlstClient = new List<ListContainer>();
                    ModDalvezoCMView tModClient = new ModDalvezoCMView();
                    if (DeCompressor.Execute<List<ListContainer>>(e.Result, e.Error, out tlstClient))
                    {
                        if (tlstClient.Count > 0)
                        {
                            tModClient = DeCompressor.Execute<ModDalvezoCMView>(tlstClient[0].ListItem);
                            // Only the first two and last four characters are kept, so a
                            // 12-character value becomes 2 characters, six asterisks and 4
                            // characters, which is again 12 characters.
                            if (!string.IsNullOrWhiteSpace(tModClient.AadhaarNo))
                                tModClient.AadhaarNo = tModClient.AadhaarNo
                                    .Substring(0, 2) + "******" + tModClient.AadhaarNo.Substring(tModClient.AadhaarNo.Length - 4);

                            AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed clientDetails DataContext binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                            clientDetails.DataContextSource = tModClient;
                            AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed groupingDetails DataContext binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                            // The grouping panel gets the result of a second Execute call on the
                            // same item rather than the masked tModClient, and its notes box is
                            // filled from that result.
                            groupingDetails.DataContextSource = DeCompressor.Execute<ModDalvezoCMView>(tlstClient[0].ListItem);
                            groupingDetails.CtxtClientnotes.Text = groupingDetails.DataContextSource.cClientnotes;
                            AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed assignClientdetails binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                            assignClientdetails();
                            AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed SingleClient DataContext binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                            // Only the Enter-key lookup passes the "SingleClient" state; the
                            // header's client is then rebuilt from the detail view, because that
                            // path never fetched a ModClient.
                            if (Convert.ToString(e.UserState) == "SingleClient")
                            {
                                layoutSelectedClient.DataContext = new ModClient();
                               (layoutSelectedClient.DataContext as ModClient).clientCode = clientDetails.DataContextSource.clientCode;
                               (layoutSelectedClient.DataContext as ModClient).BranchCode = clientDetails.DataContextSource.branchCode;
                               (layoutSelectedClient.DataContext as ModClient).BranchName = clientDetails.DataContextSource.branchName;
                               (layoutSelectedClient.DataContext as ModClient).clientName = clientDetails.DataContextSource.clientName;
                           }
                        }
                        AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed accountDetails bankAccountSource binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        // Each section is bound only if the reply is long enough; a reply of three
                        // containers fills the client, bank and demat panels, and the later panels
                        // keep their previous data.
                        if (tlstClient.Count > 1)
                            accountDetails.bankAccountSource = DeCompressor.Execute<List<ModBankAccDetails>>(tlstClient[1].ListItem);
                        AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed accountDetails dematAccountSource binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        if (tlstClient.Count > 2)
                            accountDetails.dematAccountSource = DeCompressor.Execute<List<ModDematAccDetails>>(tlstClient[2].ListItem);
                        AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed nomineeDetails NomineeDataContextSource binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        if (tlstClient.Count > 3)
                            nomineeDetails.NomineeDataContextSource = DeCompressor.Execute<ModNomineeDetails>(tlstClient[3].ListItem);
                        AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed nomineeDetails GuardianDataContextSource binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        if (tlstClient.Count > 4)
                            nomineeDetails.GuardianDataContextSource = DeCompressor.Execute<ModGuardianDetails>(tlstClient[4].ListItem);
                        AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed brokerageDetails brokerageDetailSource binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        if (tlstClient.Count > 5)
                            brokerageDetails.brokerageDetailSource = DeCompressor.Execute<List<ModBrokerageView>>(tlstClient[5].ListItem);
                        AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed grExchangeSegment ItemsSource binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        // The exchange segment list is kept in a field as well as bound to the
                        // grid.
                        if (tlstClient.Count > 6)
                        {
                            _ModExchangSegmentView = new List<ModExchangSegmentView>();
                            _ModExchangSegmentView = DeCompressor.Execute<List<ModExchangSegmentView>>(tlstClient[6].ListItem);
                            exchangeSegment.grExchangeSegment.ItemsSource = _ModExchangSegmentView;
                        }
                        AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Completed subBrokerageDetails subBrokerageDetailSource binding" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        if (tlstClient.Count > 7)
                            subBrokerageDetails.subBrokerageDetailSource = DeCompressor.Execute<List<ModSubBrokerageDetails>>(tlstClient[7].ListItem);
                    }
                }
                catch (Exception ex)
                {
                    base.ShowError(ex);
                }
            }
        }
        /// <summary>
        /// Get the Individual Data on Pressing the Enter Key
        /// </summary>
        void proxy_getIndiClientViewCompleted(object sender, getIndiClientViewCompletedEventArgs e)
        {
            // On a failed lookup the header is blanked and the first tab is selected again.
            proxy.getIndiClientViewCompleted -= new EventHandler<getIndiClientViewCompletedEventArgs>(proxy_getIndiClientViewCompleted);
            AppControls.AppErrorWriter.WriteContent("getIndiClientView Async call Completed " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
            if (e.Error != null)
            {
                layoutSelectedClient.DataContext = new ModClient();
                this.ShowServiceError(e.Error, null);
                myBackStageCtrl.SelectedTabIndex = 0;
            }
            else
            {
                base.ShowTimer = false;
                List<ModClient> tlstModClient = new List<ModClient>();
                // The lookup result replaces _mClientList, so the PAN popup and the OK handler
                // below work on this client.
                if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out tlstModClient))
                {
                    _mClientList = tlstModClient;
                    if (_mClientList.Count == 0)
                    {
                        MyMessageHelper.ShowMessage("No data found for selection", null);
                        return;
                    }

                    // An empty result list is reported above, so the first entry exists here.
                    AppControls.AppErrorWriter.WriteContent("getIndiClientView Async call completed Client Code " + _mClientList[0].clientCode + " " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                    layoutSelectedClient.DataContext = _mClientList[0];
                    if (searchClick.Text.ToString().ToUpper() != null || searchClick.Text.ToString().ToUpper() != String.Empty)
                    {
                        //Here will check whether the branch is correct and the client exists in the current branch of the client Code if not and if PANNumber exists for the Selected Client Code then the Branch should be changed.
                        tcPANNumber = tlstModClient[0].PANNumber;
                        // With no PAN on record the details load directly; with a PAN the user
                        // must first confirm the branch mapping.
                        tcBranchCode = tlstModClient[0].BranchCode;
                        if (String.IsNullOrWhiteSpace(tlstModClient[0].PANNumber))
                        {
                            lPanError = false;
                            getDetailsByClientCode(_mClientList[0]);
                        }
                        else
                        {
                            // When the calling assembly is "LDDiet", only a notice is shown and no
                            // details are loaded.
                            if (MySettings.CallingAssembly != "LDDiet")
                            {
                                EventHandler expireHandler = null;
                                // This handler is attached to the static MyMessageHelper.Closed
                                // event and detaches itself when it runs, so it handles only the
                                // close of the message shown below.
                                expireHandler = (src1, res) =>
                                {
                                    MyMessageHelper.Closed -= expireHandler;
                                    if (MyMessageHelper.CloseFlag == true)
                                    {
                                        //Getting the PAN Details through Pop-Up window to get the new Branch Code assigned to the Client Code
                                        lPanError = false;
                                        // The popup sizes itself to the PAN form and is shown
                                        // modally, so the close handler runs only after the form's
                                        // OK or close events have fired.
                                        MyDxWindow popWindow = new MyDxWindow
                                        {
                                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                                            ResizeMode = System.Windows.ResizeMode.NoResize,
                                            SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                                            VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                            Title = "Client PAN Details",
                                        };
                                        
                                        OkClick = false;
                                        // The form is given the client's PAN and its host window;
                                        // its OK event loads the details and its close event
                                        // clears the selection unless OK was clicked.
                                        objClientPANForm = new ClientPAN(_mClientList[0].PANNumber,popWindow);
                                        popWindow.Content = objClientPANForm;
                                        popWindow._CurrActionControl = objClientPANForm.navCrud;
                                        objClientPANForm.OkClickEvent += new EventHandler(objClientPANForm_OkClickEvent);
                                        objClientPANForm.CloseEvent += new EventHandler(objClientPANForm_CloseEvent);
                                        popWindow.ShowDialog();
                                       
                                    }
                                    else if (MyMessageHelper.CloseFlag == false)
                                    {
                                        // A string DataContext is not a ModClient, so
                                        // getClientAllDetails skips any request until another
                                        // client is chosen.
                                        layoutSelectedClient.DataContext = string.Empty;
                                        lPanError = true;
                                    }
                                    else
                                    {
                                        layoutSelectedClient.DataContext = string.Empty;
                                        lPanError = true;
                                    }
                                };
                                // The handler is attached before the confirmation is shown so that
                                // it is already in place when the message closes.
                                MyMessageHelper.Closed += expireHandler;
                                MyMessageHelper.ShowConfirmation(string.Format(@"Client does not exist to your branch. Please Enter PAN Number", "Client Mapping Problem"));
                            }
                            else
                            {
                                MyMessageHelper.ShowConfirmation("Data does not exist for the Client Selected by you.");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closing without OK clears the header; a blank tcPANEmpty on the form also marks the PAN
        /// step as failed.
        /// </summary>
        void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            if (!OkClick)
                layoutSelectedClient.DataContext = string.Empty;
            if (String.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
            {
                lPanError = true;
            }
         }

        /// <summary>
        /// Loads the details of the client from the last individual lookup once the PAN form has
        /// been confirmed.
        /// </summary>
        void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            OkClick = true;
            getDetailsByClientCode(_mClientList[0]);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// In snapshot mode, and only on the client details or grouping tab, copies the branch
        /// code, branch name and client name from the loaded details into the selected client shown
        /// in the header.
        /// </summary>
        private void assignClientdetails()
        {
            // The header's DataContext must be a ModClient here; a string or null context makes
            // these lines throw.
            if ((myBackStageCtrl.SelectedTab == ClientDetailsView || myBackStageCtrl.SelectedTab == GroupingDetailsView) && _IsClientSnap)
            {
                (layoutSelectedClient.DataContext as ModClient).BranchCode = clientDetails.DataContextSource.branchCode;
                (layoutSelectedClient.DataContext as ModClient).BranchName = clientDetails.DataContextSource.branchName;
                (layoutSelectedClient.DataContext as ModClient).clientName = clientDetails.DataContextSource.clientName;

            }
        }
        /// <summary>
        /// Binds the client and loads its details, but only when the client details tab is already
        /// selected; any other selected tab is switched back to the first tab without a request
        /// being sent from here.
        /// </summary>
        private void getDetailsByClientCode(ModClient modClient)
        {
            AppControls.AppErrorWriter.WriteContent("getClientDetailView Async call Started Client Code " + modClient.clientCode + " " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
            proxy = FenraTo.Common.ServiceFactory.CreateMasterClient();
            proxy.getClientDetailViewCompleted += new EventHandler<FenraTo.MasterProxy.getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
            // The client is bound before the tab switch, so a reload raised through
            // MyBackStage_SelectedTabChanged reads this client.
            layoutSelectedClient.DataContext = modClient;
            // With no selected tab, the client is bound and nothing else happens.
            if (myBackStageCtrl.SelectedTab != null)
                if (myBackStageCtrl.SelectedTab.Name != "ClientDetailsView")
                    myBackStageCtrl.SelectedTabIndex = 0;
                else
                {
                    proxy.getClientDetailViewAsync(modClient, "ClientDetailsView");
                    base.ShowTimer = true;
                }
        }
        /// <summary>
        /// Requests the details of the bound client for the tab that is selected now; a missing
        /// ModClient or an empty client code sends nothing, and a null selected tab throws and is
        /// reported through ShowError.
        /// </summary>
        private void getClientAllDetails()
        {
            try
            {
                ModClient modClient = layoutSelectedClient.DataContext as ModClient;
                if (modClient != null)
                {
                    if (!String.IsNullOrEmpty(modClient.clientCode))
                    {
                        AppControls.AppErrorWriter.WriteContent("getClientAllDetails Async call Client Code " + modClient.clientCode + " " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
                        // A new proxy is created for each request, so each reply has its own
                        // handler. The Completed handler detaches itself from the proxy that raised it.
                        proxy = FenraTo.Common.ServiceFactory.CreateMasterClient();
                        // The selected tab's name goes with the request, so each tab change
                        // fetches the data for the new tab.
                        proxy.getClientDetailViewCompleted += new EventHandler<FenraTo.MasterProxy.getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
                        proxy.getClientDetailViewAsync(modClient, (myBackStageCtrl.SelectedTab).Name);
                        base.ShowTimer = true;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }
        /// <summary>
        /// Fetches the full client list only while no list has been loaded, binding its first entry
        /// in proxy_getClientViewCompleted.
        /// </summary>
        private void setDetails()
        {
            if (_mClientList == null)
            {
                proxy.getClientViewCompleted += new EventHandler<getClientViewCompletedEventArgs>(proxy_getClientViewCompleted);
                proxy.getClientViewAsync();
                base.ShowTimer = true;
            }
        }
        /// <summary>
        /// Asks for the single client at a record number; the busy timer runs until
        /// proxy_getClientCodeCompleted turns it off.
        /// </summary>
        private void getClCode(int CurrentRecord)
        {
            AppControls.AppErrorWriter.WriteContent("getClCode Async call Started Current Record " + CurrentRecord + " " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
            base.ShowTimer = true;
            proxy = FenraTo.Common.ServiceFactory.CreateMasterClient();
            proxy.getClientCodeAsync(CurrentRecord);
            proxy.getClientCodeCompleted += new EventHandler<getClientCodeCompletedEventArgs>(proxy_getClientCodeCompleted);
        }

        private void ClientColumnGenerator()
        {
            try
            {
                // Four columns are defined here: for example the first column has the header
                // "Client Code", width 80, type C and field clientCode, and is visible with no
                // summary.
                lcFieldHeader = "Client Code|Client Name|Client Branch|Client Terminal Detail";
                lnColumnWidth = "80|250|120|120";
                lcDataType = "C|C|C|C|";
                lcFieldName = "clientCode|clientName|BranchCode|TermCode";
                lcColumnVisible = "Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N";// Coloumn Summary for each column if it has Y summary type should be specified in lcSummaryType e.g Cnt ,sum. else N
                grdColumnGenerate.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, gcSearch.GridControl, "");
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Sets up and opens the search window modally; the handlers added here are the ones that
        /// gcSearch_Closed and Dispose remove.
        /// </summary>
        private void clientUDS()
        {
            gcSearch.Title = "Client Search Window";
            gcSearch.RadioButtonChecked += new EventHandler(gc_RadioButtonChecked);
            gcSearch.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gcSearch_SearchDone);
            gcSearch.Closed += new EventHandler(gcSearch_Closed);
            ClientColumnGenerator();
            gcSearch.ShowDialog();
        }
        /// <summary>
        /// The header is reset to an empty client while the lookup runs, so the previous client is
        /// not shown while waiting.
        /// </summary>
        private void CallIndividualData(String ClientCode)
        {
            AppControls.AppErrorWriter.WriteContent("getIndiClientView Async call Started Client Code " + ClientCode + " " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss"), "");
            base.ShowTimer = true;
            layoutSelectedClient.DataContext = new ModClient();
            proxy = FenraTo.Common.ServiceFactory.CreateMasterClient();
            proxy.getIndiClientViewAsync(ClientCode);
            proxy.getIndiClientViewCompleted += new EventHandler<getIndiClientViewCompletedEventArgs>(proxy_getIndiClientViewCompleted);
        }

        #endregion

        #region IBaseControl Members

        /// <summary>
        /// Title of this screen.
        /// </summary>
        public string GetTitle()
        {
            return "Client Master";
        }

        /// <summary>
        /// The search box receives the screen's default focus.
        /// </summary>
        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                return searchClick;
            }
        }

        /// <summary>
        /// Releases the screen: it detaches handlers, aborts the current proxy, empties the grids
        /// and detail panels and nulls the control references, so the control is unusable
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            // Handlers are removed only from the proxy held in the field at this point, and that
            // proxy is aborted.
            if (proxy != null)
            {
                proxy.getClientDetailViewCompleted -= new EventHandler<getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
                proxy.getClientViewCompleted -= new EventHandler<getClientViewCompletedEventArgs>(proxy_getClientViewCompleted);
                proxy.getClientsCountCompleted -= new EventHandler<getClientsCountCompletedEventArgs>(proxy_getClientsCountCompleted);
                proxy.getClientViewUDSwiseCompleted -= new EventHandler<getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                proxy.getClientCodeCompleted -= new EventHandler<getClientCodeCompletedEventArgs>(proxy_getClientCodeCompleted);
                proxy.getIndiClientViewCompleted -= new EventHandler<getIndiClientViewCompletedEventArgs>(proxy_getIndiClientViewCompleted);
                proxy.Abort();
                proxy = null;
            }
            if (objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= new EventHandler(objClientPANForm_OkClickEvent);
                objClientPANForm.CloseEvent -= new EventHandler(objClientPANForm_CloseEvent);
                objClientPANForm.Content = null;
                objClientPANForm = null;
            }
            // Removes all three search handlers, including SearchDone, which gcSearch_Closed
            // leaves attached.
            if (gcSearch != null)
            {
                gcSearch.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                gcSearch.Closed -= new EventHandler(gcSearch_Closed);
                gcSearch.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(gcSearch_SearchDone);
                gcSearch.GridControl.Columns.Clear();
                gcSearch.GridControl.ItemsSource = null;
                gcSearch.Columns.Clear();
                gcSearch.ItemsSource = null;
                gcSearch = null;
            }
            if (ButtonEdit != null) ButtonEdit = null;
            if (grdColumnGenerate != null) grdColumnGenerate = null;

            if (_mClientList != null) _mClientList = null;
            if (_ModExchangSegmentView != null) _ModExchangSegmentView = null;

            // Bindings are cleared before the header text boxes are released.
            txtBranchCode.DataContext = txtBranchName.DataContext = txtClientCode.DataContext = txtClName.DataContext = null;
            txtClName = txtClientCode = txtBranchName = txtBranchCode = null;

            myPagerCtrl.PagerIndexChanged -= new AppControls.MyPager.PageIndexhandler(myPagerCtrl_PagerIndexChanged);
            myPagerCtrl = null;

            myBackStageCtrl.SelectedTabChanged -= new DevExpress.Xpf.Ribbon.RibbonPropertyChangedEventHandler(MyBackStage_SelectedTabChanged);
            myBackStageCtrl.DataContext = null;
            myBackStageCtrl = null;
            // Tab contents are cleared before the tab references are nulled.
            AccountDetailsView.TabContent = BrokerageDetailsView.TabContent = ClientDetailsView.TabContent = ExchangeSegmentView.TabContent = GroupingDetailsView.TabContent = NomineeDetailsView.TabContent = SubBrokerageDetailsView.TabContent = null;
            AccountDetailsView = BrokerageDetailsView = ClientDetailsView = ExchangeSegmentView = GroupingDetailsView = NomineeDetailsView = SubBrokerageDetailsView = null;

            searchClick.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(searchClick_SearchClicked);
            searchClick.KeyDown -= new KeyEventHandler(searchClick_KeyDown);
            searchClick = null;

            exchangeSegment.exchangeSegmentSource = null;
            exchangeSegment.grExchangeSegment.Columns.Clear();
            exchangeSegment.grExchangeSegment.ItemsSource = null;

            groupingDetails.DataContextSource = null;
            clientDetails.DataContextSource = null;
            accountDetails.bankAccountSource = null;
            accountDetails.dematAccountSource = null;
            nomineeDetails.NomineeDataContextSource = null;
            nomineeDetails.GuardianDataContextSource = null;
            brokerageDetails.brokerageDetailSource = null;
            subBrokerageDetails.subBrokerageDetailSource = null;

            // The panel contents are cleared after their data sources, and then the panel
            // references are dropped.
            exchangeSegment.Content = groupingDetails.Content = clientDetails.Content = accountDetails.Content = nomineeDetails.Content = brokerageDetails.Content = subBrokerageDetails.Content = null;
            exchangeSegment = null;
            groupingDetails = null;
            clientDetails = null;
            accountDetails = null;
            nomineeDetails = null;
            brokerageDetails = null;
            subBrokerageDetails = null;
            NavPaneViw.Content = null;
            NavPaneViw = null;

            NavBarGrp.Content = null;
            NavBarGrp = null;

            lcFieldHeader = lnColumnWidth = lcDataType = lcFieldName = lcColumnVisible = lcColumnSummary = tcPANNumber = tcBranchCode = null;
            // The layout trees and all remaining data contexts are cleared last, after every child
            // control has been detached.
            layoutRoot.Children.Clear();
            layoutSelectedClient.Children.Clear();
            NavBarCtrl.DataContext = layoutRoot.DataContext = layoutSelectedClient.DataContext = base.DataContext = null;
            NavBarCtrl = null;
            layoutSelectedClient = null;
            layoutRoot = null;
            this.Content = null;
        }

        /// <summary>
        /// This screen supplies no back-stage control.
        /// </summary>
        public MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
        {
            return null;
        }

       /// <summary>
       /// No CRUD setup is needed for this screen.
       /// </summary>
       public void IntializeCRUD()
        {
            
        }

        /// <summary>
        /// No export parameters are offered by this screen.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }
        #endregion
    }
}
