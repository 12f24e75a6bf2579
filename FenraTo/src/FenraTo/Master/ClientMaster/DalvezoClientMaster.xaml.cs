/*
 * Shows one client's master record: a header of code, branch and name bound to LayOutGRouPanad,
 * plus tabbed detail panels filled from one service reply. A client is reached by paging, by a
 * search window whose radio buttons pick a grouping and whose grid selection picks a client, by
 * typing a code and pressing Enter or the button, or through the constructor that takes a
 * ModClient. Most paths end by placing a ModClient in the header and calling
 * getClientDetailViewAsync, whose handler unpacks up to nine ListContainer slots into the panels.
 * The proxy field is replaced with a new service client before most requests, and most completion
 * handlers detach themselves. The clients list is shared state, written by several handlers and
 * read by the search selection and the PAN dialog.
 */
using AppControls;
using FenraTo;
using Model;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Printing;
using FenraTo.Master.ClientMaster;
namespace FenraTo.Master.ClientMaster
{
    public partial class DalvezoClientMaster : BaseControl, IBaseControl
    {
        /// <summary>
        /// Service client for the current request; most request methods overwrite it with a new
        /// instance, so it always refers to the most recently started call.
        /// </summary>
        MasterProxy.MasterServiceClient proxy = null;
        /// <summary>
        /// Client list shared across flows: page results, search results and individual lookups all
        /// replace it, and the search selection and PAN dialog index into it.
        /// </summary>
        List<ModClient> clients = null;
        /// <summary>
        /// Set only by the constructor that receives a ModClient; CheckForAddressValidation copies
        /// branch and name into the header only when this is true.
        /// </summary>
        Boolean direct = false;
        long totalCount = 0;
        /// <summary>
        /// Product activation rows taken from slot 8 of the detail reply and bound to the SCC grid
        /// on the exchange segment panel.
        /// </summary>
        List<ProductActivationDetailsSC> SCCmodel = null;
        /// <summary>
        /// Exchange segment rows taken from slot 6 of the detail reply and bound to the exchange
        /// segment grid.
        /// </summary>
        List<ModExchangSegmentView> ExchSegViewmodel = null;


        /// <summary>
        /// One search window instance reused for every search; its event subscriptions are added in
        /// ShowPanel and removed on close and in Dispose.
        /// </summary>
        LDSearchWindow searchWindow = new LDSearchWindow();
        SearchBox searchBox = new SearchBox();
        /// <summary>
        /// The column settings below are parallel comma-separated lists with one entry per search
        /// column, filled by loadSearch.
        /// </summary>
        string colNames = string.Empty;
        string colwidths = string.Empty;
        string widthSizeType = string.Empty;
        string colType = string.Empty;
        string visible = string.Empty;
        string defaultSearchField = string.Empty;
        /// <summary>
        /// PAN and branch of the client from the last individual lookup, captured before the PAN
        /// check runs.
        /// </summary>
        string panno = string.Empty;
        string branchcode = string.Empty;
        /// <summary>
        /// Records whether the PAN step has been settled, either by the dialog closing with an
        /// empty PAN field or by the confirmation being declined.
        /// </summary>
        bool panHandled = false;
        /// <summary>
        /// Set by the dialog's OK handler, so the close handler can tell a confirmed dialog from
        /// one that was dismissed.
        /// </summary>
        bool closePanWindow = false;
        Common.ClientPAN objClientPANForm;


        /// <summary>
        /// Browsing mode: the pager stays disabled until the client count arrives, and pages are
        /// then fetched through myPagerCtrl_PagerIndexChanged.
        /// </summary>
        public DalvezoClientMaster()
        {
            InitializeComponent();
            base.ShowTimer = true;
            // Disabled so no page request can be made before the pager knows how many items there
            // are.
            this.myPagerCtrl.IsEnabled = false;
            myPagerCtrl.PagerIndexChanged += new MyPager.PageIndexhandler(myPagerCtrl_PagerIndexChanged);
            proxy = ServiceFactory.CreateMasterClient();
            proxy.getClientsCountAsync();
            proxy.getClientsCountCompleted += new EventHandler<MasterProxy.getClientsCountCompletedEventArgs>(proxy_getClientsCountCompleted);
            // Focus is queued on the dispatcher so the search box is focused after loading
            // finishes, not while the control is still being laid out.
            this.Loaded += (s, e) => this.Dispatcher.BeginInvoke(new Action(() => this.SearchClient.Focus()));
        }

        /// <summary>
        /// Direct mode for a client that is already known: its details load at once, and search,
        /// view and paging are disabled so the user cannot navigate away from this client.
        /// </summary>
        public DalvezoClientMaster(ModClient modClient)
        {
            InitializeComponent();
            direct = true;
            // Puts the client in the header and, if the CVR tab is selected, requests its details.
            disableUIElements(modClient);
            clients = new List<ModClient>();
            // Seeds the shared list with the single client so later code that reads clients[0],
            // such as the PAN dialog, has an entry.
            clients.Add(modClient);
            this.SearchClient.IsEnabled = this.btnView.IsEnabled = this.myPagerCtrl.IsEnabled = false;
            myPagerCtrl.PagerIndexChanged += new MyPager.PageIndexhandler(myPagerCtrl_PagerIndexChanged);
            this.Loaded += (s, e) => this.Dispatcher.BeginInvoke(new Action(() => this.SearchClient.Focus()));
        }

        /// <summary>
        /// Translates a pager move into a page fetch; the new index plus one is sent, so index 0
        /// requests page 1 and index 4 requests page 5.
        /// </summary>
        private void myPagerCtrl_PagerIndexChanged(object sender, DevExpress.Xpf.Editors.DataPager.DataPagerPageIndexChangedEventArgs e)
        {
            this.getClients(e.NewValue + 1);
        }


        /// <summary>
        /// The search button on the search box opens the client search window.
        /// </summary>
        private void searchClick_SearchClicked(object sender, AppControls.SimpleSearchEditArgs e)
        {
            this.ShowPanel();
        }


        /// <summary>
        /// Reacts to a grouping radio button in the search window by rebuilding the columns and
        /// loading clients grouped by the chosen field.
        /// </summary>
        private void gc_RadioButtonChecked(object sender, EventArgs e)
        {
            try
            {
                // The button's label selects the grouping and is mapped to a field name below.
                string toUpper = ((System.Windows.Controls.ContentControl)sender).Content.ToString();
                // Removing before adding leaves exactly one subscription, however many times this
                // handler runs.
                searchWindow.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                searchWindow.RadioButtonChecked += new EventHandler(gc_RadioButtonChecked);
                this.loadSearch();
                // "Code" maps to "cc1", "Name" is kept as it is, and any other label gets "Code"
                // appended, so a label "Group" would be sent as "GroupCode".
                if (toUpper == "Code")
                    toUpper = "cc1";
                else if (toUpper == "Name")
                    toUpper = "Name";
                else
                    toUpper = toUpper + "Code";

                proxy = ServiceFactory.CreateMasterClient();
                // The loading panel stays visible until proxy_getClientViewUDSwiseCompleted hides
                // it.
                searchWindow.GridControl.ShowLoadingPanel = true;
                proxy.getClientViewUDSwiseAsync(toUpper);
                proxy.getClientViewUDSwiseCompleted += new EventHandler<MasterProxy.getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Runs when the search window reports a result; when status is true, it loads the selected
        /// grid row as the current client.
        /// </summary>
        void gc_Search(bool status)
        {
            try
            {

                if (status)
                {
                    // The grid lists the same ModClient objects held in clients, so IndexOf finds
                    // the selected row there; with no selection, IndexOf returns -1, the indexer
                    // throws, and the catch logs the error.
                    ModClient modClient1 = searchWindow.GridControl.SelectedItem as ModClient;
                    int index = clients.IndexOf(modClient1);
                    // Clearing the context first forces a rebind even when the same client is
                    // selected again.
                    this.LayOutGRouPanad.DataContext = null;
                    this.LayOutGRouPanad.DataContext = clients[index];
                    // Text and EditValue are cleared before the code is written, so the box shows
                    // only the selected client's code.
                    this.SearchClient.Text = string.Empty;
                    this.SearchClient.EditValue = string.Empty;
                    this.SearchClient.Text = clients[index].clientCode;


                    // Requests the detail panels for the newly bound client before the search
                    // window closes.
                    NavigateForEntities();
                    searchWindow.Close();
                    status = false;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Detaches the radio button and closed handlers when the search window closes, so the next
        /// ShowPanel starts with one subscription of each.
        /// </summary>
        void gcSearch_Closed(object sender, EventArgs e)
        {
            try
            {
                searchWindow.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                searchWindow.Closed -= new EventHandler(gcSearch_Closed);
            }
            catch (Exception ex)
            {

                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Changing tabs reloads the details for the header client, because the detail request is
        /// made for the selected tab's name.
        /// </summary>
        private void MyBackStage_SelectedTabChanged(object sender, DevExpress.Xpf.Ribbon.RibbonPropertyChangedEventArgs e)
        {
            if (clients != null)
                NavigateForEntities();
        }


        /// <summary>
        /// Enter looks up the typed code directly in the detail service, without first fetching the
        /// client list.
        /// </summary>
        private void searchClick_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            try
            {
                if (e.Key == Key.Return && this.SearchClient.EditValue != null)
                {
                    // Only the client code is set; the header is rebuilt from the reply because of
                    // the "RefreshClient" user state.
                    ModClient modClient = new ModClient();
                    modClient.clientCode = Convert.ToString(this.SearchClient.EditValue);
                    base.ShowTimer = true;
                    // The handler is attached to the current proxy right before the request; the
                    // completion handler detaches it again.
                    proxy.getClientDetailViewCompleted += new EventHandler<MasterProxy.getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
                    proxy.getClientDetailViewAsync(modClient, this.tabClientMaster.SelectedTab.Name, "RefreshClient");

                }
            }
            catch (Exception ex)
            {

                base.ShowError(ex);
            }
        }


        /// <summary>
        /// The view button looks the typed code up in upper case, so "ab12" is sent as "AB12".
        /// </summary>
        void MyButtonEdit_Click(object sender, MouseButtonEventArgs e)
        {
            this.getIndividualClientView(this.SearchClient.Text.ToUpper());
        }

        /// <summary>
        /// Fills the search grid with clients grouped by the chosen field, sorted by client name.
        /// </summary>
        void proxy_getClientViewUDSwiseCompleted(object sender, MasterProxy.getClientViewUDSwiseCompletedEventArgs e)
        {

            try
            {
                this.searchWindow.GridControl.ShowLoadingPanel = false;
                bool flag;
                // flag ends up true when error handling rejects the reply or decompression fails,
                // and false only when clients now holds the decoded list.
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    flag = !DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out clients);
                }
                else
                    flag = true;
                if (!flag)
                {
                    // Columns are rebuilt before the new items are bound, so the grid always shows
                    // the four configured columns.
                    this.searchWindow.Columns.Clear();
                    this.loadSearch();
                    if (clients.Count == 0)
                    {
                        // An empty result shows a message and clears the grid instead of binding
                        // an empty list.
                        MyMessageBox mb = MyMessageHelper.ShowMessage("No Client  Found...", null);
                        this.searchWindow.ItemsSource = null;
                        return;
                    }
                    // Sorting produces a new sequence but keeps the same ModClient objects, which
                    // gc_Search relies on when it finds the selection in clients.
                    this.searchWindow.ItemsSource = clients.OrderBy<ModClient, string>((Func<ModClient, string>)(X => X.clientName));
                }

            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Sets up paging from the total client count: a count above zero enables the pager and
        /// becomes its item count, and zero disables it.
        /// </summary>
        void proxy_getClientsCountCompleted(object sender, MasterProxy.getClientsCountCompletedEventArgs e)
        {

            this.ShowTimer = false;
            // One-shot handler: it detaches itself so a later count reply on this proxy is not
            // handled twice.
            proxy.getClientsCountCompleted -= new EventHandler<MasterProxy.getClientsCountCompletedEventArgs>(this.proxy_getClientsCountCompleted);
            try
            {
                if (DeCompressor.ErrorHandle(e.Error, ""))
                {
                    if (e.Result > 0)
                    {
                        myPagerCtrl.IsEnabled = true;
                        this.myPagerCtrl.Navigator.ItemCount = e.Result;
                    }
                    else 
                        myPagerCtrl.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Handles a page of clients from getClients: the first client goes into the header, and
        /// its details are requested.
        /// </summary>
        void proxy_getClientCodeCompleted(object sender, MasterProxy.getClientCodeCompletedEventArgs e)
        {
            this.ShowTimer = false;
            DateTime now = DateTime.Now;
            // Timestamp log entries here and in the handlers below record when each stage of a
            // load starts and ends.
            AppErrorWriter.WriteContent("Proxy Call Ends: getClientCode -  " + now.ToString("dd/MM/yyyy hh:mm:ss.fff"), "", false);
            this.proxy.getClientCodeCompleted -= new EventHandler<MasterProxy.getClientCodeCompletedEventArgs>(this.proxy_getClientCodeCompleted);
            try
            {
                // Decodes directly into the shared clients field, so a successful page replaces
                // any earlier search or lookup results.
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out this.clients))
                {
                    if (this.clients.Count == 0)
                    {
                        MyMessageHelper.ShowMessage("No Client  Found...", null);
                    }
                    else
                    {
                        string clientCode = this.clients[0].clientCode;
                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("Deserialise Ends: " + clientCode + " -  " + now.ToString("dd/MM/yyyy hh:mm:ss.fff"), "", false);
                        this.LayOutGRouPanad.DataContext = this.clients[0];
                        // Notifies the settings layer that a client record was opened, before its
                        // details are requested.
                        AppControls.MySettings.AuditFired(this, null);
                        // Cleared before the code is written, the same way as in gc_Search, so
                        // only the loaded client's code remains in the box.
                        this.SearchClient.Text = string.Empty;
                        this.SearchClient.EditValue = string.Empty;
                        this.SearchClient.Text = this.clients[0].clientCode;
                        this.NavigateForEntities();
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Replaces clients with the decoded list and shows its first entry in the header.
        /// </summary>
        void proxy_getClientViewCompleted(object sender, MasterProxy.getClientViewCompletedEventArgs e)
        {
            proxy.getClientViewCompleted -= new EventHandler<MasterProxy.getClientViewCompletedEventArgs>(proxy_getClientViewCompleted);
            // A service error is shown and nothing is decoded.
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
            else
            {
                try
                {
                    base.ShowTimer = false;
                    List<ModClient> modClient = new List<ModClient>();
                    if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out modClient))
                    {
                        try
                        {
                            // An empty list makes clients[0] throw, and the inner catch then
                            // leaves the header as it was.
                            clients = modClient;
                            this.LayOutGRouPanad.DataContext = clients[0];
                        }
                        catch (Exception)
                        {
                        }
                    }

                }
                catch (Exception ex)
                {
                    base.ShowError(ex);
                }
            }
        }



        /// <summary>
        /// Central handler for getClientDetailView: the reply is a list of ListContainer slots in a
        /// fixed order, and each slot feeds one panel.
        /// </summary>
        void proxy_getClientDetailViewCompleted(object sender, MasterProxy.getClientDetailViewCompletedEventArgs e)
        {
            base.ShowTimer = false;
            DateTime now = DateTime.Now;
            string formatString = "dd/MM/yyyy hh:mm:ss.fff";
            AppErrorWriter.WriteContent("UI Call Ends: getClientDetailViewCompô - " + now.ToString(formatString), "", false);
            // Every caller attaches this handler just before its request, and it detaches itself
            // from the proxy that raised it. Without this, handlers would pile up and each later
            // reply would be processed several times.
            (sender as MasterProxy.MasterServiceClient ?? proxy).getClientDetailViewCompleted -= new EventHandler<MasterProxy.getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
            // On a service error the panels keep whatever they showed before.
            if (e.Error != null)
            {
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
            }
            else
            {
                try
                {
                    base.ShowTimer = false;
                    List<ListContainer> listContainer = new List<ListContainer>();
                    ModDalvezoCMView modClient = new ModDalvezoCMView();
                    // The main slot 0 block runs only when the list has at least one slot; slots 1
                    // to 8 are handled by their own count checks below.
                    if (DeCompressor.Execute<List<ListContainer>>(e.Result, e.Error, out listContainer))
                    {
                        if (listContainer.Count > 0)
                        {
                            modClient = DeCompressor.Execute<ModDalvezoCMView>(listContainer[0].ListItem);
                            // Masks the Aadhaar number so only the first two and last four
                            // characters show: a 12-character value "123456789012" becomes
                            // "12********9012"; values of five characters or fewer are left as
                            // they are.
                            if (!string.IsNullOrWhiteSpace(modClient.AadhaarNo) && modClient.AadhaarNo.Length > 5)
                                modClient.AadhaarNo = modClient.AadhaarNo.Substring(0, 2) + "********"+ modClient.AadhaarNo.Substring(modClient.AadhaarNo.Length-4);

                            now = DateTime.Now;
                            AppErrorWriter.WriteContent("Deserialize Ends: ClientDetailView - " + now.ToString(formatString), "", false);
                            this.ClientDetailsTX.DataContextSource = modClient;


                            now = DateTime.Now;
                            AppErrorWriter.WriteContent("UI Call Starts: LDForOthers - " + now.ToString(formatString), "", false);

                            // Slot 0 is decoded a second time, so the grouping panel gets its own
                            // object, separate from the masked one bound to the client details
                            // panel.
                            this.GroupingDetailsTX.DataContextSource = DeCompressor.Execute<ModDalvezoCMView>(listContainer[0].ListItem);
                            // The notes box is set directly from the decoded value.
                            this.GroupingDetailsTX.CtxtClientnotes.Text = this.GroupingDetailsTX.DataContextSource.cClientnotes;
                            now = DateTime.Now;
                            AppErrorWriter.WriteContent("UI Call Ends: LDForOthers - " + now.ToString(formatString), "", false);

                            // In direct mode on the CVR or XVR tab, copies branch and name from
                            // the new details into the header.
                            CheckForAddressValidation();

                            now = DateTime.Now;
                            AppErrorWriter.WriteContent("Client Details Ends: Whole Resultss - " + now.ToString(formatString), "", false);

                            // Set only by searchClick_KeyDown: the header had just a typed code,
                            // so a new ModClient is filled from the detail record to show branch
                            // and name as well.
                            if (Convert.ToString(e.UserState) == "RefreshClient")
                            {


                                // A new object is bound so the header does not share an instance
                                // with the earlier lookup.
                                this.LayOutGRouPanad.DataContext = new ModClient();
                                (this.LayOutGRouPanad.DataContext as ModClient).clientCode = this.ClientDetailsTX.DataContextSource.clientCode;
                                (this.LayOutGRouPanad.DataContext as ModClient).BranchCode = this.ClientDetailsTX.DataContextSource.branchCode;
                                (this.LayOutGRouPanad.DataContext as ModClient).BranchName = this.ClientDetailsTX.DataContextSource.branchName;
                                (this.LayOutGRouPanad.DataContext as ModClient).clientName = this.ClientDetailsTX.DataContextSource.clientName;
                            }
                        }



                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("Account Details Starts: - " + now.ToString(formatString), "", false);
                        // Each later slot is read only when the list is long enough; a shorter
                        // reply leaves the panels for the missing slots showing their earlier
                        // content. Slot 1 holds bank accounts.
                        if (listContainer.Count > 1)
                            this.AccountDetailsTX.bankAccountSource = DeCompressor.Execute<List<ModBankAccDetails>>(listContainer[1].ListItem);
                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("Account Details Ends: Bank -  " + now.ToString(formatString), "", false);
                        // Slot 2 holds demat accounts.
                        if (listContainer.Count > 2)
                            this.AccountDetailsTX.dematAccountSource = DeCompressor.Execute<List<ModDematAccDetails>>(listContainer[2].ListItem);
                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("Account Details Ends: - Demat" + now.ToString(formatString), "", false);

                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("Deserialise Ends: Step3 -  " + now.ToString(formatString), "", false);
                        // Slot 3 holds the nominee, and slot 4 below holds the guardian.
                        if (listContainer.Count > 3)
                            this.MinorDetailsTX.NomineeDataContextSource = DeCompressor.Execute<ModNomineeDetails>(listContainer[3].ListItem);
                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("Deserialise Ends: Nominee - " + now.ToString(formatString), "", false);
                        if (listContainer.Count > 4)
                            this.MinorDetailsTX.GuardianDataContextSource = DeCompressor.Execute<ModGuardianDetails>(listContainer[4].ListItem);
                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("Deserialise Starts: Guadian - " + now.ToString(formatString), "", false);
                        // Slot 5 holds brokerage rows.
                        if (listContainer.Count > 5)
                            this.BrokerageDetailsTX.brokerageDetailSource = DeCompressor.Execute<List<ModBrokerageView>>(listContainer[5].ListItem);
                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("ExchSeg deseriaisation Starts: Broker Personal - " + now.ToString(formatString), "", false);
                        // Slot 6 holds exchange segments, bound straight to the grid's
                        // ItemsSource.
                        if (listContainer.Count > 6)
                        {
                            this.ExchSegViewmodel = new List<ModExchangSegmentView>();
                            this.ExchSegViewmodel = DeCompressor.Execute<List<ModExchangSegmentView>>(listContainer[6].ListItem);

                            this.ExchangeSegmentTX.grExchangeSegment.ItemsSource = ExchSegViewmodel;
                        }
                        now = DateTime.Now;
                        AppErrorWriter.WriteContent("BrokerageDetails loading time Starts: Broker Sub - " + now.ToString(formatString), "", false);
                        // Slot 7 holds sub-brokerage rows.
                        if (listContainer.Count > 7)
                            this.SubBrokerageDetailsTX.subBrokerageDetailSource = DeCompressor.Execute<List<ModSubBrokerageDetails>>(listContainer[7].ListItem);

                        // Slot 8 holds product activation rows for the SCC grid.
                        if (listContainer.Count > 8)
                        {
                            this.SCCmodel = new List<ProductActivationDetailsSC>();
                            this.SCCmodel = DeCompressor.Execute<List<ProductActivationDetailsSC>>(listContainer[8].ListItem);

                            this.ExchangeSegmentTX.SCCView.ItemsSource = SCCmodel;
                        }
                    }

                }
                catch (Exception ex)
                {
                    base.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// Handles a lookup by code from the view button; depending on the PAN, it either loads the
        /// details or first runs the PAN confirmation.
        /// </summary>
        void proxy_getIndiClientViewCompleted(object sender, MasterProxy.getIndiClientViewCompletedEventArgs e)
        {
            proxy.getIndiClientViewCompleted -= new EventHandler<MasterProxy.getIndiClientViewCompletedEventArgs>(proxy_getIndiClientViewCompleted);
            string startEntry = "UI Call to getIndi view Starts: Indi" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.fff");
            AppErrorWriter.WriteContent(startEntry, "", false);
            if (e.Error != null)
            {
                // On error the header is cleared and the first tab is selected.
                this.LayOutGRouPanad.DataContext = new ModClient();
                MyMessageHelperEx.ShowServiceError(this, e.Error, null);
                this.tabClientMaster.SelectedTabIndex = 0;
            }
            else
            {
                base.ShowTimer = false;
                List<ModClient> modClient = new List<ModClient>();
                if (DeCompressor.Execute<List<ModClient>>(e.Result, e.Error, out modClient))
                {
                    // Replaces the shared list, so the PAN dialog later reads its PAN from this
                    // lookup's first client.
                    clients = modClient;
                    if (clients.Count == 0)
                    {
                        MyMessageHelper.ShowMessage("No Client  Found...", null);
                        return;
                    }
                    string startEntry1 = "Deserialization ends for clientCode: " + clients[0].clientCode + " -  " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.fff");
                    AppErrorWriter.WriteContent(startEntry1, "", false);
                    this.LayOutGRouPanad.DataContext = clients[0];
                    if (this.SearchClient.Text.ToUpper() != null || this.SearchClient.Text.ToUpper() != string.Empty)
                    {
                        // The PAN and branch of the found client are kept before the PAN branch
                        // below is chosen.
                        panno = modClient[0].PANNumber;
                        branchcode = modClient[0].BranchCode;
                        // A blank PAN loads the details at once; a PAN that is present goes
                        // through a confirmation first.
                        if (string.IsNullOrWhiteSpace(modClient[0].PANNumber))
                        {
                            panHandled = false;
                            disableUIElements(clients[0]);
                        }
                        else
                        {
                            if (AppControls.MySettings.CallingAssembly != "LDup")
                            {
                                // CheckPANNumber is attached to the message helper's Closed event
                                // just before the confirmation opens, so it sees the answer to
                                // this dialog.
                                MyMessageHelper.Closed += new EventHandler(CheckPANNumber);
                                MyMessageBox mb = MyMessageHelper.ShowConfirmation(string.Format("{0} not updated.", "PAN Number"));
                            }
                            else
                            {
                                // When CallingAssembly is "LDup", an information confirmation is
                                // shown and no handler is attached, so the details are not loaded
                                // from here.
                                MyMessageHelper.ShowConfirmation("PAN Number order is pending.");
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs when the PAN dialog closes: without a prior OK, the header is cleared; an empty PAN
        /// field on the form marks the PAN step as settled.
        /// </summary>
        void objClientPANForm_CloseEvent(object sender, EventArgs e)
        {
            if (!closePanWindow)
                this.LayOutGRouPanad.DataContext = String.Empty;

            if (string.IsNullOrWhiteSpace(objClientPANForm.tcPANEmpty))
            {
                panHandled = true;
            }
        }

        /// <summary>
        /// OK on the PAN dialog marks it as confirmed and loads the details of the first client.
        /// </summary>
        void objClientPANForm_OkClickEvent(object sender, EventArgs e)
        {
            closePanWindow = true;
            disableUIElements(clients[0]);
        }

        /// <summary>
        /// Runs after detail data is bound; only in direct mode on the CVR or XVR tab does it copy
        /// branch code, branch name and client name into the header ModClient.
        /// </summary>
        private void CheckForAddressValidation()
        {
            if (tabClientMaster.SelectedTab == CVR || tabClientMaster.SelectedTab == XVR)
            {
                if (direct == true)
                {
                    (LayOutGRouPanad.DataContext as ModClient).BranchCode = ClientDetailsTX.DataContextSource.branchCode;
                    (LayOutGRouPanad.DataContext as ModClient).BranchName = ClientDetailsTX.DataContextSource.branchName;
                    (LayOutGRouPanad.DataContext as ModClient).clientName = ClientDetailsTX.DataContextSource.clientName;
                }
            }
        }

        /// <summary>
        /// Binds the client to the header and prepares a new proxy with the detail handler
        /// attached, then either requests details for the CVR tab or switches to the first tab.
        /// </summary>
        private void disableUIElements(ModClient client)
        {
            string startEntry = "Proxy Call Starts: getClientDetailView - " + client.clientCode + " -  " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.fff");
            AppErrorWriter.WriteContent(startEntry, "", false);
            proxy = ServiceFactory.CreateMasterClient();
            proxy.getClientDetailViewCompleted += new EventHandler<MasterProxy.getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
            LayOutGRouPanad.DataContext = client;
            if (this.tabClientMaster.SelectedTab != null)
            {
                // On any other tab no request is sent here; selecting tab 0 changes the tab, and
                // MyBackStage_SelectedTabChanged, which Dispose shows is attached to this tab
                // control, then calls NavigateForEntities when the change raises that event.
                if (this.tabClientMaster.SelectedTab.Name != this.CVR.Name)
                    this.tabClientMaster.SelectedTabIndex = 0;
                else
                {
                    // Requested with no user state, so the completion handler does not rebuild the
                    // header.
                    proxy.getClientDetailViewAsync(client, this.CVR.Name);
                    base.ShowTimer = true;
                }
            }
        }

        /// <summary>
        /// Requests details for the header client and the selected tab, but only when the header
        /// holds a ModClient with a non-empty code; otherwise nothing is sent.
        /// </summary>
        private void NavigateForEntities()
        {
            try
            {
                ModClient modClient = this.LayOutGRouPanad.DataContext as ModClient;
                if (modClient != null && !string.IsNullOrEmpty(modClient.clientCode))
                {
                    string startEntry = "Proxy Call Starts: ClientDetailView - " + modClient.clientCode + " -  " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.fff");
                    AppErrorWriter.WriteContent(startEntry, "", false);
                    // A new proxy per request, with the handler attached before the call; the
                    // handler detaches itself from the proxy that raised it.
                    proxy = ServiceFactory.CreateMasterClient();
                    proxy.getClientDetailViewCompleted += new EventHandler<MasterProxy.getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
                    proxy.getClientDetailViewAsync(modClient, this.tabClientMaster.SelectedTab.Name);
                    base.ShowTimer = true;
                }
            }
            catch (Exception ex)
            {
                base.ShowError(ex);
            }
        }

        /// <summary>
        /// Answer to the PAN confirmation: yes opens the modal PAN order dialog, while no or no
        /// answer clears the header and marks the PAN step as settled.
        /// </summary>
        private void CheckPANNumber(object src1, EventArgs res)
        {
            // Detached first, because this handler belongs to a single confirmation and must not
            // run when other messages close.
            MyMessageHelper.Closed -= new EventHandler(CheckPANNumber);
            if (MyMessageHelper.CloseFlag == true)
            {
                panHandled = false;
                MyDxWindow ch = new MyDxWindow();
                ch.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                ch.ResizeMode = ResizeMode.NoResize;
                ch.SizeToContent = SizeToContent.WidthAndHeight;
                ch.VerticalAlignment = VerticalAlignment.Center;
                ch.HorizontalAlignment = HorizontalAlignment.Center;
                ch.Title = "Order PAN Number";
                MyDxWindow window = ch;
                closePanWindow = false;
                // The dialog is built with the PAN of the first client in the shared list, which
                // getIndiClientView filled just before.
                objClientPANForm = new Common.ClientPAN(clients[0].PANNumber, window);
                window.Content = objClientPANForm;
                window._CurrActionControl = objClientPANForm.navCrud;
                // OK loads the details, and closing decides whether the header is cleared; both
                // handlers read closePanWindow, which is reset above for this dialog.
                objClientPANForm.OkClickEvent += objClientPANForm_OkClickEvent;
                objClientPANForm.CloseEvent += objClientPANForm_CloseEvent;
                // ShowDialog blocks until the dialog closes, so both dialog events have run by the
                // time it returns.
                bool? nullable = window.ShowDialog();
            }
            else if (MyMessageHelper.CloseFlag == false)
            {
                this.LayOutGRouPanad.DataContext = String.Empty;
                panHandled = true;
            }
            else
            {
                this.LayOutGRouPanad.DataContext = String.Empty;
                panHandled = true;
            }
        }

        #region Search
        /// <summary>
        /// Builds four search columns, PAN, CodeName, Name and Exchange, from the parallel lists;
        /// for example, the third entry of each list gives Name as a String column, visible, 300 px
        /// wide.
        /// </summary>
        private void loadSearch()
        {

            try
            {
                colNames = "PAN,CodeName,Name,Exchange";
                colwidths = "0,0,300,0";
                widthSizeType = "px";
                colType = "Number,String,String,String";
                visible = "false,false,true,false";
                defaultSearchField = "name";
                // Generates the columns on the search window's grid, with "name" as the default
                // search field.
                searchBox.Generate(colNames, colType, visible, colwidths, widthSizeType, defaultSearchField, searchWindow.GridControl, "");
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Opens the search window modally after subscribing its radio button, result and close
        /// events; the columns are built before it shows.
        /// </summary>
        private void ShowPanel()
        {
            searchWindow.Title = "Client Search";
            searchWindow.RadioButtonChecked += new EventHandler(gc_RadioButtonChecked);
            searchWindow.SearchDone += new LDSearchWindow.WorkDoneEventHandler(gc_Search);
            searchWindow.Closed += new EventHandler(gcSearch_Closed);
            this.loadSearch();
            searchWindow.ShowDialog();
        }
        #endregion

        #region Method Uses
        /// <summary>
        /// Fetches one page of clients; pageIndex is sent as given, so the pager handler is the one
        /// that adds one.
        /// </summary>
        private void getClients(int pageIndex)
        {
            string startEntry = string.Concat("Proxy Call Starts: getClientCode - ", pageIndex, " -  ", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.fff"));
            AppErrorWriter.WriteContent(startEntry, "", false);
            base.ShowTimer = true;
            proxy = ServiceFactory.CreateMasterClient();
            // The result arrives in proxy_getClientCodeCompleted, which detaches itself from this
            // proxy.
            proxy.getClientCodeAsync(pageIndex);
            proxy.getClientCodeCompleted += new EventHandler<MasterProxy.getClientCodeCompletedEventArgs>(proxy_getClientCodeCompleted);
        }

        /// <summary>
        /// Starts a lookup by client code, and proxy_getIndiClientViewCompleted decides the next
        /// step.
        /// </summary>
        private void getIndividualClientView(string user_ccode)
        {
            string startEntry = "UI Call to getIndi view Starts: " + user_ccode + " -  " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss.fff");
            AppErrorWriter.WriteContent(startEntry, "", false);
            /******** Shows Progress Indicator  ********/
            base.ShowTimer = true;
            // An empty ModClient clears the header while the lookup is in progress, so the
            // previous client is not shown during the wait.
            this.LayOutGRouPanad.DataContext = new ModClient();
            proxy = ServiceFactory.CreateMasterClient();
            proxy.getIndiClientViewAsync(user_ccode);
            proxy.getIndiClientViewCompleted += new EventHandler<MasterProxy.getIndiClientViewCompletedEventArgs>(proxy_getIndiClientViewCompleted);
        }
        #endregion

        #region IBaseControl
        public string GetTitle()
        {
            return "Client Master";
        }

        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get { return SearchClient; }
        }

        /// <summary>
        /// Tears the control down: it detaches the service, dialog, search and control event
        /// handlers, aborts the proxy, clears the panel data sources, and releases the control
        /// references.
        /// </summary>
        public void Dispose()
        {
            if (proxy != null)
            {
                // Handlers are detached before Abort, so a reply arriving during teardown does not
                // reach handlers that use controls released below.
                proxy.getClientDetailViewCompleted -= new EventHandler<MasterProxy.getClientDetailViewCompletedEventArgs>(proxy_getClientDetailViewCompleted);
                proxy.getClientViewCompleted -= new EventHandler<MasterProxy.getClientViewCompletedEventArgs>(proxy_getClientViewCompleted);
                proxy.getClientsCountCompleted -= new EventHandler<MasterProxy.getClientsCountCompletedEventArgs>(proxy_getClientsCountCompleted);
                proxy.getClientViewUDSwiseCompleted -= new EventHandler<MasterProxy.getClientViewUDSwiseCompletedEventArgs>(proxy_getClientViewUDSwiseCompleted);
                proxy.getClientCodeCompleted -= new EventHandler<MasterProxy.getClientCodeCompletedEventArgs>(proxy_getClientCodeCompleted);
                proxy.getIndiClientViewCompleted -= new EventHandler<MasterProxy.getIndiClientViewCompletedEventArgs>(proxy_getIndiClientViewCompleted);
                proxy.Abort();
                proxy = null;
            }

            // The PAN form exists only after CheckPANNumber opened it at least once.
            if (objClientPANForm != null)
            {
                objClientPANForm.OkClickEvent -= objClientPANForm_OkClickEvent;
                objClientPANForm.CloseEvent -= objClientPANForm_CloseEvent;
                objClientPANForm.Content = null;
                objClientPANForm = null;
            }

            if (searchWindow != null)
            {
                // All three search window subscriptions are removed, including SearchDone, which
                // gcSearch_Closed leaves attached.
                searchWindow.RadioButtonChecked -= new EventHandler(gc_RadioButtonChecked);
                searchWindow.Closed -= new EventHandler(gcSearch_Closed);
                searchWindow.SearchDone -= new LDSearchWindow.WorkDoneEventHandler(gc_Search);
                searchWindow.GridControl.Columns.Clear();
                searchWindow.GridControl.ItemsSource = null;
                searchWindow.Columns.Clear();
                searchWindow.ItemsSource = null;
                searchWindow = null;
            }

            btnView = null;
            searchBox = null;
            clients = null;
            ExchSegViewmodel = null;

            txtClientCode.DataContext = txtBranchCode.DataContext = txtBranchName.DataContext = txtClientName.DataContext = null;
            txtClientCode = txtBranchCode = txtBranchName = txtClientName = null;

            myPagerCtrl.PagerIndexChanged -= new MyPager.PageIndexhandler(myPagerCtrl_PagerIndexChanged);
            myPagerCtrl = null;

            tabClientMaster.SelectedTabChanged -= new DevExpress.Xpf.Ribbon.RibbonPropertyChangedEventHandler(MyBackStage_SelectedTabChanged);
            tabClientMaster.DataContext = null;
            tabClientMaster = null;

            // The tab contents are cleared before the tab references are released.
            CVR.TabContent = XVR.TabContent = UVR.TabContent = PVR.TabContent = NVR.TabContent = TVR.TabContent = VVR.TabContent = null;
            CVR = XVR = UVR = PVR = NVR = TVR = VVR = null;

            SearchClient.SearchClicked -= new EventHandler<SimpleSearchEditArgs>(searchClick_SearchClicked);
            SearchClient.KeyDown -= new KeyEventHandler(searchClick_KeyDown);
            SearchClient = null;

            // Data sources are cleared before the panels' Content and references are released, so
            // the grids and bindings drop their lists first.
            ExchangeSegmentTX.exchangeSegmentSource = null;
            ExchangeSegmentTX.grExchangeSegment.Columns.Clear();
            ExchangeSegmentTX.grExchangeSegment.ItemsSource = null;
            GroupingDetailsTX.DataContextSource = null;
            ClientDetailsTX.DataContextSource = null;
            AccountDetailsTX.bankAccountSource = null;
            AccountDetailsTX.dematAccountSource = null;
            MinorDetailsTX.NomineeDataContextSource = null;
            MinorDetailsTX.GuardianDataContextSource = null;
            BrokerageDetailsTX.brokerageDetailSource = null;
            SubBrokerageDetailsTX.subBrokerageDetailSource = null;

            navBarGroup.Content = SubBrokerageDetailsTX.Content = BrokerageDetailsTX.Content = MinorDetailsTX.Content =
                AccountDetailsTX.Content = ClientDetailsTX.Content = GroupingDetailsTX.Content = ExchangeSegmentTX.Content = null;
            ExchangeSegmentTX = null;
            GroupingDetailsTX = null;
            ClientDetailsTX = null;
            AccountDetailsTX = null;
            MinorDetailsTX = null;
            BrokerageDetailsTX = null;
            SubBrokerageDetailsTX = null;

            navPaneView.Content = null;
            navPaneView = null;
            navBarGroup = null;

            visible = panno = branchcode = colwidths = colType = colNames = widthSizeType = defaultSearchField = null;

            // Children and data contexts of the root layout are cleared last, after every named
            // child has been released.
            layoutRoot.Children.Clear();
            LayOutGRouPanad.Children.Clear();
            this.DataContext = LayOutGRouPanad.DataContext = layoutRoot.DataContext = navBarClient.DataContext = null;
            navBarClient = null;
            LayOutGRouPanad = null;
            layoutRoot = null;
            this.Content = null;
        }

        public MyBackStage GetBackStageControl()
        {
            // This control provides no back stage, CRUD control or Excel parameters, so these
            // members return null and IntializeCRUD does nothing.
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
    }
}
