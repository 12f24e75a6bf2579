/*
 * Shows a billing report's print options and passes the user's choices to the host through two
 * events. The check box and radio handlers enable, disable and clear the client and company
 * selection fields, so only the inputs of the chosen selection mode stay active. The lookup
 * buttons raise UDSClickEvent with a code string that tells the host which lookup was asked for.
 * When OK runs through ctrlAction.OkFunc, OkClick checks the file name, UDSCalculation picks the
 * from, to and UDS values from whichever fields are filled, and a PrintOptionsSC goes out in
 * OkClickEvent. The entire-account and entire-company check boxes get their value-change handlers
 * attached in their Loaded handlers, and Dispose detaches them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AppControls;
using Model;

namespace FenraTo
{
    /// <summary>
    /// Interaction logic for BillPrintOption.xaml
    /// </summary>
    ///
    public partial class BillPrintOption : BaseControl, IBaseControl
    {
        #region Events

        /// <summary>
        /// Raised by OkClick with the filled PrintOptionsSC as the sender argument, not with this
        /// control.
        /// </summary>
        public event EventHandler OkClickEvent;
        /// <summary>
        /// Raised by the three lookup handlers with the SelectedUds code string as the sender
        /// argument, so the host tells the lookups apart by that string.
        /// </summary>
        public event EventHandler UDSClickEvent;

        #endregion Events

        #region -- Declaration Section --

        /// <summary>
        /// Last lookup code sent with UDSClickEvent, from "3" to "8" depending on the button and
        /// the selection state.
        /// </summary>
        private string SelectedUds = string.Empty;
        /// <summary>
        /// From value sent as AlphaSelFrom; UDSCalculation sets it on OK, and cboBrokA can also set
        /// it while its ItemsSource is bound.
        /// </summary>
        private string AlphaSelFromnum = string.Empty;
        private string AlphaSelTonum = string.Empty;
        /// <summary>
        /// UDS text sent as UdsSelTxt; UDSCalculation only assigns it when a UDS box has text, so
        /// otherwise it keeps the value from an earlier OK.
        /// </summary>
        private string UdsSelTxtnum = string.Empty;

        #endregion -- Declaration Section --

        #region -- Constructor --

        public BillPrintOption()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it uses ctrlAction, which the XAML creates.
            this.IntializeControl();
        }

        #endregion -- Constructor --

        #region -- Event Handlers --

        private void ccboOutput_SelectedIndexChanged(
            object sender,
            RoutedEventArgs e
        )
        {
            // Index 0 disables the caption and keeps copies; index 1 enables both; indexes 2 to 4
            // disable both; any other index leaves both as they were.
            if (this.ccboOutput.SelectedIndex == 0)
            {
                this.CaptionTxt.IsEnabled = false;
                this.Copies.IsEnabled = true;
            }
            if (this.ccboOutput.SelectedIndex == 1)
            {
                this.CaptionTxt.IsEnabled = true;
                this.Copies.IsEnabled = true;
            }
            if (this.ccboOutput.SelectedIndex == 2)
            {
                this.CaptionTxt.IsEnabled = false;
                this.Copies.IsEnabled = false;
            }
            if (this.ccboOutput.SelectedIndex == 3)
            {
                this.CaptionTxt.IsEnabled = false;
                this.Copies.IsEnabled = false;
            }
            if (this.ccboOutput.SelectedIndex == 4)
            {
                this.CaptionTxt.IsEnabled = false;
                this.Copies.IsEnabled = false;
            }
        }

        private void chkEntAcc_Loaded(object sender, RoutedEventArgs e)
        {
            // Casts the sender to a DevExpress CheckEdit and attaches the value-change handler
            // once the box has loaded; each Loaded event attaches it again.
            this.chkEntAcc = (DevExpress.Xpf.Editors.CheckEdit)sender;
            this.chkEntAcc.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(this.chkEntAcc_EditValueChanged);
        }

        private void chkEntComp_Loaded(object sender, RoutedEventArgs e)
        {
            this.chkEntComp = (DevExpress.Xpf.Editors.CheckEdit)sender;
            this.chkEntComp.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(this.chkEntComp_EditValueChanged);
        }

        private void chkAlphaSel_Checked(
            object sender,
            RoutedEventArgs e
        )
        {
            this.SetAlphaSel(true);
        }

        private void chkAlphaSel_Unchecked(
            object sender,
            RoutedEventArgs e
        )
        {
            this.SetAlphaSel(false);
        }

        private void rdRange_Click(object sender, RoutedEventArgs e)
        {
            // Every range click empties the company UDS and range boxes before the enable state is
            // set.
            this.cctxtUds.Text = string.Empty;
            this.cctxtCompClFr.Text = string.Empty;
            this.cctxtCompClTo.Text = string.Empty;
            // A null (indeterminate) IsChecked does not equal false, so the client fields change
            // only when both entire boxes are clearly unchecked and rdRange is checked.
            if (this.chkEntComp.IsChecked == false)
            {
                if (this.chkEntAcc.IsChecked == false &&
                    this.rdRange.IsChecked == true)
                {
                    this.cUdsSearchTxt.Text = string.Empty;
                    this.cUdsSearchTxt.IsEnabled = false;
                    this.cctxtClientClFr.IsEnabled = true;
                    this.cctxtClientClTo.IsEnabled = true;
                    this.rdUds.IsChecked = false;
                }
            }
            // Runs whenever the company box is not checked, whatever the account box holds, and
            // moves the company inputs to range mode.
            if (this.chkEntComp.IsChecked == false)
            {
                this.cctxtUds.Text = string.Empty;
                this.cctxtUds.IsEnabled = false;
                this.cctxtCompClFr.IsEnabled = true;
                this.cctxtCompClTo.IsEnabled = true;
                this.rdCompEntUds.IsChecked = false;
            }
        }

        private void rdUds_Click(object sender, RoutedEventArgs e)
        {
            // Empties both range pairs and the company UDS box before choosing which inputs to
            // enable.
            this.cctxtUds.Text = string.Empty;
            this.cctxtCompClFr.Text = string.Empty;
            this.cctxtCompClTo.Text = string.Empty;
            this.cctxtClientClFr.Text = string.Empty;
            this.cctxtClientClTo.Text = string.Empty;
            if (this.chkEntComp.IsChecked == false)
            {
                if (this.chkEntAcc.IsChecked == false)
                {
                    this.cctxtClientClFr.IsEnabled = false;
                    this.cctxtClientClTo.IsEnabled = false;
                    this.cUdsSearchTxt.IsEnabled = true;
                    this.rdRange.IsChecked = false;
                }
            }
            else
            {
                this.cctxtUds.IsEnabled = true;
                this.cctxtCompClFr.IsEnabled = false;
                this.cctxtCompClTo.IsEnabled = false;
            }
        }

        private void udsSelect_click(object sender, RoutedEventArgs e)
        {
            // Code "3" needs the account box unchecked, alphabetical selection checked and rdUds
            // checked; any other state sends "4".
            if (this.chkEntAcc.IsChecked == false &&
                this.chkAlphaSel.IsChecked == true &&
                this.rdUds.IsChecked == true)
            {
                this.SelectedUds = "3";
            }
            else
            {
                this.SelectedUds = "4";
            }
            // There is no null check, so a host must subscribe to UDSClickEvent before any lookup
            // button is clicked, or this call throws.
            this.UDSClickEvent(this.SelectedUds, new EventArgs());
        }

        private void UdsSearchClBtn_Click(
            object sender,
            RoutedEventArgs e
        )
        {
            // Unlike udsSelect_click, this case needs rdUds to be unchecked: "5" for account
            // unchecked, alphabetical on and UDS off, otherwise "6".
            if (this.chkEntAcc.IsChecked == false &&
                this.chkAlphaSel.IsChecked == true &&
                this.rdUds.IsChecked == false)
            {
                this.SelectedUds = "5";
            }
            else
            {
                this.SelectedUds = "6";
            }
            this.UDSClickEvent(this.SelectedUds, new EventArgs());
        }

        private void ctxtClientClTo_Click(
            object sender,
            RoutedEventArgs e
        )
        {
            // Same test as UdsSearchClBtn_Click but with codes "7" and "8", so the host can tell
            // this lookup from the search one.
            if (this.chkEntAcc.IsChecked == false &&
                this.chkAlphaSel.IsChecked == true &&
                this.rdUds.IsChecked == false)
            {
                this.SelectedUds = "7";
            }
            else
            {
                this.SelectedUds = "8";
            }
            this.UDSClickEvent(this.SelectedUds, new EventArgs());
        }

        #endregion -- Event Handlers --

        #region -- Initialize Methods --

        private void IntializeControl()
        {
            // OkFunc returns true even when OkClick stopped on a validation message, so the caller
            // gets no sign that no options were raised.
            this.ctrlAction.OkFunc = () =>
            {
                this.OkClick();
                return true;
            };
        }

        #endregion -- Initialize Methods --

        #region -- User defined Methods --

        /// <summary>
        /// OK clicked to save the report option
        /// </summary>
        public void OkClick()
        {
            // File output needs a name, so indexes 0 and 1 require caption text; a null, empty or
            // blank caption shows a message and returns focus to the caption.
            if ((this.ccboOutput.SelectedIndex == 0 ||
                this.ccboOutput.SelectedIndex == 1) &&
                string.IsNullOrWhiteSpace(this.CaptionTxt.Text)
            )
            {
                MyMessageBox lmessagebox = MyMessageHelper.ShowMessage(
                    "Enter the filename",
                    "File Name"
                );
                this.CaptionTxt.Focus();
            }
            else if ((this.ccboOutput.SelectedIndex == 0 ||
                this.ccboOutput.SelectedIndex == 1) &&
                this.CaptionTxt.Text == " "
            )
            {
                MyMessageBox lmessagebox = MyMessageHelper.ShowMessage(
                    "Invalid filename",
                    "Invalid filename"
                );
                this.ccboOutput.Focus();
            }
            else
            {
                // Must run before the options are built, because the three selection fields it
                // fills are read into PrintOptionsSC just below.
                this.UDSCalculation();

                // Each IsChecked == true test turns an unchecked or null check box into false.
                PrintOptionsSC PrintOptions = new PrintOptionsSC
                {
                    OutputIndex = this.ccboOutput.SelectedIndex,
                    cFileName = this.CaptionTxt.Text,
                    NoofCopies = (int)this.Copies.Value,
                    IsReportOrderAlpha = this.rdAlphaNSorting.IsChecked == true,
                    IsClientEntire = this.chkEntAcc.IsChecked == true,
                    IsCompanyEntire = this.chkEntComp.IsChecked == true,
                    IsRangeSelected = this.rdRange.IsChecked == true,
                    IsAlphabeticalSelected = this.chkAlphaSel.IsChecked == true,
                    AlphaSelFrom = this.AlphaSelFromnum,
                    AlphaSelTo = this.AlphaSelTonum,
                    UdsSelTxt = this.UdsSelTxtnum
                };
                // There is no null check, so OkClickEvent needs a subscriber or this call throws.
                this.OkClickEvent(PrintOptions, new EventArgs());
            }
        }

        /// <summary>
        /// Client and chart text selection
        /// </summary>
        private void UDSCalculation()
        {
            // Each value takes the first filled source: the company box (blank after trimming
            // counts as empty), then the client or chart box (not trimmed), then the client range
            // box. For example, a company from of "  ", an empty client box and a client range
            // from of "A" gives AlphaSelFromnum "A".
            if (this.cctxtCompClFr.Text.Trim() != string.Empty)
            {
                this.AlphaSelFromnum = this.cctxtCompClFr.Text;
            }
            else
            {
                if (this.cctxtClient.Text != string.Empty)
                {
                    this.AlphaSelFromnum = this.cctxtClient.Text;
                }
                else
                {
                    this.AlphaSelFromnum = this.cctxtClientClFr.Text;
                }
            }
            // Same order as the from value, with cctxtAccChart in the place of cctxtClient.
            if (this.cctxtCompClTo.Text.Trim() != string.Empty)
            {
                this.AlphaSelTonum = this.cctxtCompClTo.Text;
            }
            else
            {
                if (this.cctxtAccChart.Text != string.Empty)
                {
                    this.AlphaSelTonum = this.cctxtAccChart.Text;
                }
                else
                {
                    this.AlphaSelTonum = this.cctxtClientClTo.Text;
                }
            }
            // Takes the company UDS text first, then the client UDS search text; when both are
            // empty the field is left unchanged.
            if (this.cctxtUds.Text.Trim() != string.Empty)
            {
                this.UdsSelTxtnum = this.cctxtUds.Text;
            }
            else
            {
                if (this.cUdsSearchTxt.Text != string.Empty)
                {
                    this.UdsSelTxtnum = this.cUdsSearchTxt.Text;
                }
            }
        }

        private void chkEntAcc_EditValueChanged(
            object sender,
            DevExpress.Xpf.Editors.EditValueChangedEventArgs e
        )
        {
            // Casts NewValue straight to bool, so the editor must report a non-null bool here.
            if (!(bool)e.NewValue)
            {
                // The broker combos are reset only when their layout item lciBrokA is visible.
                if (Convert.ToBoolean(this.lciBrokA.Visibility == Visibility.Visible))
                {
                    this.cboBrokA.Text = string.Empty;
                    this.cboBrokB.Text = string.Empty;
                    this.cboBrokA.IsEnabled = true;
                    this.cboBrokB.IsEnabled = true;
                }

                this.chkAlphaSel.IsReadOnly = false;
                this.rdRange.IsEnabled = true;
                this.rdUds.IsEnabled = true;

                // Re-enables only the inputs of the radio that is still selected, either UDS
                // search or client range.
                if (this.rdUds.IsChecked == true)
                {
                    this.cUdsSearchTxt.IsEnabled = true;
                }
                else
                {
                    this.cctxtClientClFr.IsEnabled = true;
                    this.cctxtClientClTo.IsEnabled = true;
                }
            }
            else
            {
                if (Convert.ToBoolean(this.lciBrokA.Visibility == Visibility.Visible))
                {
                    this.cboBrokA.Text = string.Empty;
                    this.cboBrokB.Text = string.Empty;
                    this.cboBrokA.IsEnabled = false;
                    this.cboBrokB.IsEnabled = false;
                }

                // Checking the entire-account box forces alphabetical selection on and locks it.
                // If setting IsChecked raises Checked, SetAlphaSel(true) runs and enables rdRange
                // and rdUds, so they have to be disabled after this line.
                this.chkAlphaSel.IsReadOnly = true;
                this.chkAlphaSel.IsChecked = true;
                this.rdRange.IsEnabled = false;
                this.rdUds.IsEnabled = false;
                // Clears every client selection text so no partial range is carried into
                // UDSCalculation.
                this.cctxtClient.Text = string.Empty;
                this.cctxtAccChart.Text = string.Empty;
                this.cctxtClientClFr.Text = string.Empty;
                this.cctxtClientClTo.Text = string.Empty;
                this.cUdsSearchTxt.Text = string.Empty;
                this.cUdsSearchTxt.IsEnabled = false;
            }
        }

        private void chkEntComp_EditValueChanged(
            object sender,
            DevExpress.Xpf.Editors.EditValueChangedEventArgs e
        )
        {
            // Mirrors chkEntAcc_EditValueChanged for the company side; it has no broker or
            // alphabetical steps.
            if (!(bool)e.NewValue)
            {
                this.rdCompEntClRange.IsEnabled = true;
                this.rdCompEntUds.IsEnabled = true;
                if (this.rdCompEntUds.IsChecked == true)
                {
                    this.cctxtUds.IsEnabled = true;
                }
                else
                {
                    this.cctxtCompClFr.IsEnabled = true;
                    this.cctxtCompClTo.IsEnabled = true;
                }
            }
            else
            {
                this.rdCompEntClRange.IsEnabled = false;
                this.rdCompEntUds.IsEnabled = false;
                // Emptying these boxes makes UDSCalculation fall through to the client-side
                // sources for the from, to and UDS values.
                this.cctxtCompClFr.Text = string.Empty;
                this.cctxtCompClTo.Text = string.Empty;
                this.cctxtUds.Text = string.Empty;
                this.cctxtUds.IsEnabled = false;
            }
        }

        /// <summary>
        /// To enable the fields based on Account Range selection
        /// </summary>
        /// <param name="IsChecked">User Selection</param>
        private void SetAlphaSel(bool IsChecked)
        {
            // True switches to range or UDS mode, with rdRange selected by default; false switches
            // to direct client and chart entry.
            if (IsChecked)
            {
                this.cctxtClient.Text = string.Empty;
                this.cctxtAccChart.Text = string.Empty;
                this.cctxtClientClFr.Text = string.Empty;
                this.cctxtClientClTo.Text = string.Empty;
                this.rdRange.IsEnabled = true;
                this.rdUds.IsEnabled = true;
                this.rdRange.IsChecked = true;
                this.cctxtClient.IsEnabled = false;
                this.cctxtAccChart.IsEnabled = false;
                this.cUdsSearchTxt.IsEnabled = false;
                // Focus is set through the Dispatcher so it runs after the current check event is
                // done.
                this.Dispatcher.BeginInvoke((Action)(() =>
                    this.rdRange.Focus()
                ));
            }
            else
            {
                this.cctxtClient.IsEnabled = true;
                this.cctxtAccChart.IsEnabled = true;
                this.cctxtClientClFr.IsEnabled = false;
                this.cctxtClientClTo.IsEnabled = false;
                this.rdRange.IsEnabled = false;
                this.rdUds.IsEnabled = false;
                this.Dispatcher.BeginInvoke((Action)(() =>
                    this.cctxtClient.Focus()
                ));
                // Clears the range and search text so values from the other mode do not reach
                // UDSCalculation.
                if (!string.IsNullOrEmpty(this.cctxtClientClFr.Text) ||
                    !string.IsNullOrEmpty(this.cctxtClientClTo.Text) ||
                    !string.IsNullOrEmpty(this.cUdsSearchTxt.Text)
                )
                {
                    this.cctxtClientClFr.Text = string.Empty;
                    this.cctxtClientClTo.Text = string.Empty;
                    this.cUdsSearchTxt.Text = string.Empty;
                }
                this.cUdsSearchTxt.IsEnabled = false;
            }
        }

        public string GetTitle()
        {
            // Title text the host shows for this panel.
            return "Billing Report Print Options";
        }

        private void cboBrokA_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Stores the combo text only when the combo has an ItemsSource bound.
            if (this.cboBrokA.ItemsSource != null)
            {
                this.AlphaSelFromnum = this.cboBrokA.Text;
            }
        }

        private void cboBrokB_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.cboBrokB.ItemsSource != null)
            {
                this.AlphaSelTonum = this.cboBrokB.Text;
            }
        }


        #endregion -- User defined Methods --

        #region -- Others --

        #region IBaseControl Members

        public Control DefaultFocusableControl
        {
            // The output combo gets the first focus.
            get { return this.ccboOutput; }
        }

        public MyBackStage GetBackStageControl()
        {
            // This panel has no backstage, CRUD or Excel parts, so these members return null or do
            // nothing.
            return null;
        }

        public Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD() { }
        #endregion

        public object GetExcelParameters()
        {
            return null;
        }


        #region IDisposable Members

        /// <summary>
        /// Method used to release the place, that has been acquired in the control
        /// </summary>
        public new void Dispose()
        {
            // Setting the events to null drops every subscriber, so a later OK or lookup click
            // throws at the event call.
            this.OkClickEvent = null;
            this.UDSClickEvent = null;

            // Removing with a new delegate works because delegates compare equal by target and
            // method. Because Dispose is declared with new, a call through a BaseControl-typed
            // reference runs the base method instead of this one.
            this.chkEntAcc.EditValueChanged -= new DevExpress.Xpf.Editors.EditValueChangedEventHandler(this.chkEntAcc_EditValueChanged);
            this.chkEntComp.EditValueChanged -= new DevExpress.Xpf.Editors.EditValueChangedEventHandler(this.chkEntComp_EditValueChanged);
            this.ccboOutput.SelectedIndexChanged -= new RoutedEventHandler(this.ccboOutput_SelectedIndexChanged);

            this.chkEntAcc.Loaded -= new RoutedEventHandler(this.chkEntAcc_Loaded);
            this.chkEntComp.Loaded -= new RoutedEventHandler(this.chkEntComp_Loaded);
            this.chkAlphaSel.Checked -= new RoutedEventHandler(this.chkAlphaSel_Checked);
            this.chkAlphaSel.Unchecked -= new RoutedEventHandler(this.chkAlphaSel_Unchecked);
            this.rdRange.Click -= new RoutedEventHandler(this.rdRange_Click);
            this.rdUds.Click -= new RoutedEventHandler(this.rdUds_Click);
            this.UdsSearchClBtn.Click -= new RoutedEventHandler(this.UdsSearchClBtn_Click);
        }

        #endregion

        #endregion -- Others --
    }
}
