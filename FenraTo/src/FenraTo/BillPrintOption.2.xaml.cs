/*
 * Collects print settings (output target, file name, copy count, and client or company selection
 * by range, alphabetical span or UDS list) and hands them to a host through two events. The
 * checkbox and radio handlers switch which editors are enabled and clear text that no longer
 * applies. OkClick validates the file name, then fnSortnValidateData folds whichever editor has
 * text into the shared FromList, ToList and udslist fields, and packs everything into a
 * PrintOptionsSC raised through OkClickEvent. The lookup buttons raise UDSClickEvent with a string
 * tag naming the editor the lookup is for. Dispose clears both events and detaches handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Model;
using System.IO;
using AppControls;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using System.ServiceModel;

namespace FenraTo
{
    /// <summary>
    /// Interaction logic for BillPrintOption.xaml
    /// </summary>
    public partial class BillPrintOption : BaseControl, IBaseControl
    {
        /// <summary>
        /// Tag last sent as the sender of UDSClickEvent; receivers must cast sender to string to
        /// read it.
        /// </summary>
        string CalledFor = string.Empty;
        /// <summary>
        /// The three fields below are filled by fnSortnValidateData just before OkClickEvent is
        /// raised, and the broker combos can also write FromList and ToList.
        /// </summary>
        string udslist = string.Empty;
        string FromList = string.Empty;
        string ToList = string.Empty;
        public BillPrintOption()
        {
            InitializeComponent();
            ButtonNavigation();
        }

        void ButtonNavigation()
        {
            // Returns true even when OkClick only shows a validation message and raises no event.
            navPrintOk.OkFunc = () =>
            {
                OkClick();
                return true;
            };
        }
        /// <summary>
        /// Output combobox change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ccboOutput_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Indexes 0 and 1 keep the copies box enabled, and only 1 enables the file name;
            // indexes 2 to 4 disable both; any other index, such as -1, leaves both as they were.
            if (ccboOutput.SelectedIndex == 0)
            {
                ctxtFilename.IsEnabled = false;
                ntxtCopies.IsEnabled = true;
            }
            if (ccboOutput.SelectedIndex == 1)
            {
                ctxtFilename.IsEnabled = true;
                ntxtCopies.IsEnabled = true;
            }
            if (ccboOutput.SelectedIndex == 2)
            {
                ctxtFilename.IsEnabled = false;
                ntxtCopies.IsEnabled = false;
            }
            if (ccboOutput.SelectedIndex == 3)
            {
                ctxtFilename.IsEnabled = false;
                ntxtCopies.IsEnabled = false;
            }
            if (ccboOutput.SelectedIndex == 4)
            {
                ctxtFilename.IsEnabled = false;
                ntxtCopies.IsEnabled = false;
            }
        }

        #region Entire Account Events

        private void chkEntAcc_Loaded(object sender, RoutedEventArgs e)
        {
            // Rebinds the field to the loaded instance before attaching the value-changed handler,
            // so later handlers read this editor's state.
            chkEntAcc = (CheckEdit)sender;
            chkEntAcc.EditValueChanged += new EditValueChangedEventHandler(chkEntAcc_EditValueChanged);
        }
        private void chkEntComp_Loaded(object sender, RoutedEventArgs e)
        {
            chkEntComp = (CheckEdit)sender;
            chkEntComp.EditValueChanged += new EditValueChangedEventHandler(chkEntComp_EditValueChanged);
        }
        #endregion

        #region Alpha Entire And Selction
        private void chkAlphaSel_Checked(object sender, RoutedEventArgs e)
        {
            fnAlphaSelection(true);
        }

        private void chkAlphaSel_Unchecked(object sender, RoutedEventArgs e)
        {
            fnAlphaSelection(false);
        }

        private void rdRange_Click(object sender, RoutedEventArgs e)
        {
            // Any range click clears company name and UDS text first, whatever the entire-client
            // and entire-company boxes say.
            ctxtCompUdsSel.Text = string.Empty;
            ctxtCompNamFrom.Text = string.Empty;
            ctxtCompNamTo.Text = string.Empty;
            if (chkEntComp.IsChecked == false)
            {
                // Client editors switch to range mode only when neither entire box is ticked and
                // the range radio is now on.
                if (chkEntAcc.IsChecked == false && rdRange.IsChecked == true)
                {
                    ctxtUdsSel.Text = string.Empty;
                    ctxtUdsSel.IsEnabled = false;
                    ctxtClientFrom.IsEnabled = true;
                    ctxtClientTo.IsEnabled = true;
                    rdUds.IsChecked = false;
                }
            }
            // With entire-company unticked, the company editors also switch to range mode and the
            // company UDS radio is turned off.
            if (chkEntComp.IsChecked == false)
            {
                ctxtCompUdsSel.Text = string.Empty;
                ctxtCompUdsSel.IsEnabled = false;
                ctxtCompNamFrom.IsEnabled = true;
                ctxtCompNamTo.IsEnabled = true;
                rdCompUds.IsChecked = false;
            }
        }

        private void rdUds_Click(object sender, RoutedEventArgs e)
        {
            ctxtCompUdsSel.Text = string.Empty;
            ctxtCompNamFrom.Text = string.Empty;
            ctxtCompNamTo.Text = string.Empty;
            ctxtClientFrom.Text = string.Empty;
            ctxtClientTo.Text = string.Empty;
            // Both the client range and company range text are already cleared above, so only the
            // enabled state is decided below.
            if (chkEntComp.IsChecked == false)
            {
                if (chkEntAcc.IsChecked == false && chkEntAcc.IsChecked == false)
                {
                    ctxtClientFrom.IsEnabled = false;
                    ctxtClientTo.IsEnabled = false;
                    ctxtUdsSel.IsEnabled = true;
                    rdRange.IsChecked = false;
                }
            }
            else
            {
                ctxtCompUdsSel.IsEnabled = true;
                ctxtCompNamFrom.IsEnabled = false;
                ctxtCompNamTo.IsEnabled = false;
            }
        }

        #endregion

        private void udsSelect_click(object sender, RoutedEventArgs e)
        {

            // Example: entire-client unticked, alphabetical ticked and UDS radio on gives "UDS";
            // any other combination gives "CompUDS".
            if (chkEntAcc.IsChecked == false && chkAlphaSel.IsChecked == true && rdUds.IsChecked == true)
            {
                CalledFor = "UDS";
            }
            else
            {
                CalledFor = "CompUDS";
            }
            // UDSClickEvent is invoked directly, so a host must subscribe before this button is
            // used.
            UDSClickEvent(CalledFor, EventArgs.Empty);

        }
        private void UdsSearchClBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same test as the UDS button, but with the UDS radio off: "ClientFrom" for a client
            // range, otherwise "CompFrom".
            if (chkEntAcc.IsChecked == false && chkAlphaSel.IsChecked == true && rdUds.IsChecked == false)
            {
                CalledFor = "ClientFrom";
            }
            else
            {
                CalledFor = "CompFrom";
            }
            UDSClickEvent(CalledFor, EventArgs.Empty);
        }
        private void ctxtClientClTo_Click(object sender, RoutedEventArgs e)
        {
            if (chkEntAcc.IsChecked == false && chkAlphaSel.IsChecked == true && rdUds.IsChecked == false)
            {
                CalledFor = "ClientTo";
            }
            else
            {
                CalledFor = "CompTo";
            }
            UDSClickEvent(CalledFor, EventArgs.Empty);
        }

        public event EventHandler OkClickEvent;
        public event EventHandler UDSClickEvent;
        public void OkClick()
        {
            // Outputs 0 and 1 require a non-blank file name.
            if ((ccboOutput.SelectedIndex == 0 || ccboOutput.SelectedIndex == 1) && string.IsNullOrWhiteSpace(ctxtFilename.Text))
            {
                MyMessageHelper.ShowMessage("Empty File Name", "Insert file name");
                ctxtFilename.Focus();
            }
            else if ((ccboOutput.SelectedIndex == 0 || ccboOutput.SelectedIndex == 1) && ctxtFilename.Text == ".")
            {
                MyMessageHelper.ShowMessage("File Name Problem", ". and extension should not be given");
                ccboOutput.Focus();
            }
            else
            {
                // Must run before the options object is built, because FromList, ToList and
                // udslist are read from fields it sets.
                fnSortnValidateData();
                PrintOptionsSC printOptions = new PrintOptionsSC()
                {
                    OutputIndex = ccboOutput.SelectedIndex,
                    cFileName = ctxtFilename.Text,
                    NoofCopies = (int)ntxtCopies.Value,
                    IsReportOrderAlpha = rdAlpha.IsChecked == true,
                    IsClientEntire = chkEntAcc.IsChecked == true,
                    IsCompanyEntire = chkEntComp.IsChecked == true,
                    IsRangeSelected = rdRange.IsChecked == true,
                    IsAlphabeticalSelected = chkAlphaSel.IsChecked == true,
                    AlphaSelFrom = FromList,
                    AlphaSelTo = ToList,
                    UdsSelTxt = udslist
                   
                };
                // The options object travels as the sender; OkClickEvent needs a subscriber or
                // this call throws.
                OkClickEvent(printOptions, EventArgs.Empty);
            }

        }
        private void fnSortnValidateData()
        {
            // Company text wins over alphabetical text, which wins over client text. Example:
            // company From "  " trims to empty, alpha From "A" gives FromList "A". The alpha check
            // is not trimmed, so an alpha From of " " still beats the client range.
            if (ctxtCompNamFrom.Text.Trim() != String.Empty)
            {
                FromList = ctxtCompNamFrom.Text;
            }
            else
            {
                if (ctxtAlphaSelFrom.Text != String.Empty)
                {
                    FromList = ctxtAlphaSelFrom.Text;
                }
                else
                {
                    FromList = ctxtClientFrom.Text;
                }
            }

            if (ctxtCompNamTo.Text.Trim() != String.Empty)
            {
                ToList = ctxtCompNamTo.Text;
            }
            else
            {
                if (ctxtAlphaSelTo.Text != String.Empty)
                {
                    ToList = ctxtAlphaSelTo.Text;
                }
                else
                {
                    ToList = ctxtClientTo.Text;
                }
            }

            // If both UDS editors are empty, udslist keeps the value from an earlier OK.
            if (ctxtCompUdsSel.Text.Trim() != string.Empty)
            {
                udslist = ctxtCompUdsSel.Text;
            }
            else
            {
                if (ctxtUdsSel.Text != string.Empty)
                {
                    udslist = ctxtUdsSel.Text;
                }
            }
        }

        #region EventFunctions
        private void chkEntAcc_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // NewValue is cast straight to bool, so a null value would throw here.
            if ((bool)e.NewValue == false)
            {
                // Broker combos are only reset when their layout item is visible.
                if (Convert.ToBoolean(lytitmBrokageA.Visibility == Visibility.Visible))
                {
                    cboBrokA.Text = string.Empty;
                    cboBrokB.Text = string.Empty;
                    cboBrokA.IsEnabled = true;
                    cboBrokB.IsEnabled = true;
                }
                // Unticking entire-client reopens alphabetical choice and restores whichever of
                // UDS or client range the UDS radio selects.
                chkAlphaSel.IsReadOnly = false;
                rdRange.IsEnabled = true;
                rdUds.IsEnabled = true;
                if (rdUds.IsChecked == true)
                {
                    ctxtUdsSel.IsEnabled = true;
                }
                else
                {
                    ctxtClientFrom.IsEnabled = true;
                    ctxtClientTo.IsEnabled = true;
                }
            }
            else
            {

                if (Convert.ToBoolean(lytitmBrokageA.Visibility == Visibility.Visible))
                {
                    cboBrokA.Text = string.Empty;
                    cboBrokB.Text = string.Empty;
                    cboBrokA.IsEnabled = false;
                    cboBrokB.IsEnabled = false;
                }
                chkAlphaSel.IsReadOnly = true;
                // If the box was unticked, this raises chkAlphaSel_Checked, whose
                // fnAlphaSelection(true) enables both radios; the next two lines disable them
                // again, so they must stay after this one.
                chkAlphaSel.IsChecked = true;
                rdRange.IsEnabled = false;
                rdUds.IsEnabled = false;
                // Entire-client mode clears every client-specific criterion so fnSortnValidateData
                // cannot pick up stale text.
                ctxtAlphaSelFrom.Text = string.Empty;
                ctxtAlphaSelTo.Text = string.Empty;
                ctxtClientFrom.Text = string.Empty;
                ctxtClientTo.Text = string.Empty;
                ctxtUdsSel.Text = string.Empty;
                ctxtUdsSel.IsEnabled = false;
            }
        }
        /// <summary>
        /// Mirrors the client handler for companies, using the company range and UDS editors.
        /// </summary>
        private void chkEntComp_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Like the client handler, but with no broker or alphabetical handling.
            if ((bool)e.NewValue == false)
            {
                rdCompRange.IsEnabled = true;
                rdCompUds.IsEnabled = true;
                if (rdCompUds.IsChecked == true)
                {
                    ctxtCompUdsSel.IsEnabled = true;
                }
                else
                {
                    ctxtCompNamFrom.IsEnabled = true;
                    ctxtCompNamTo.IsEnabled = true;
                }
            }
            else
            {
                rdCompRange.IsEnabled = false;
                rdCompUds.IsEnabled = false;
                ctxtCompNamFrom.Text = string.Empty;
                ctxtCompNamTo.Text = string.Empty;
                ctxtCompUdsSel.Text = string.Empty;
                ctxtCompUdsSel.IsEnabled = false;

            }

        }
        #endregion

        /// <summary>
        /// For Alphabate Selection Settings 
        /// </summary>
        /// <param name="AlphaSelect"></param>
        private void fnAlphaSelection(bool AlphaSelect)
        {
            // true clears all client text, checks the range radio and enables both radios, but
            // leaves the client From/To editors' enabled state unchanged.
            if (AlphaSelect)
            {
                ctxtAlphaSelFrom.Text = string.Empty;
                ctxtAlphaSelTo.Text = string.Empty;
                ctxtClientFrom.Text = string.Empty;
                ctxtClientTo.Text = string.Empty;
                rdRange.IsEnabled = true;
                rdUds.IsEnabled = true;
                rdRange.IsChecked = true;
                ctxtAlphaSelFrom.IsEnabled = false;
                ctxtAlphaSelTo.IsEnabled = false;
                ctxtUdsSel.IsEnabled = false;
                // Focus is queued on the dispatcher, so it runs after the current check-change
                // handling finishes.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    rdRange.Focus();
                }));
            }
            else
            {
                // false turns on the alphabetical span editors and disables the range, the radios
                // and the UDS editor.
                ctxtAlphaSelFrom.IsEnabled = true;
                ctxtAlphaSelTo.IsEnabled = true;
                ctxtClientFrom.IsEnabled = false;
                ctxtClientTo.IsEnabled = false;
                rdRange.IsEnabled = false;
                rdUds.IsEnabled = false;

                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ctxtAlphaSelFrom.Focus();
                }));

                // Client range and UDS text are cleared whenever any of the three has content, so
                // none survives into fnSortnValidateData.
                if (!String.IsNullOrEmpty(ctxtClientFrom.Text) || !String.IsNullOrEmpty(ctxtClientTo.Text) || !String.IsNullOrEmpty(ctxtUdsSel.Text))
                {
                    ctxtClientFrom.Text = string.Empty;
                    ctxtClientTo.Text = string.Empty;
                    ctxtUdsSel.Text = string.Empty;
                }

                ctxtUdsSel.IsEnabled = false;
            }
        }

        private void cboBrokA_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            // Only a combo with a bound item source updates the shared range; fnSortnValidateData
            // overwrites both values again when OK is pressed.
            if (cboBrokA.ItemsSource != null)
            {
                FromList = cboBrokA.Text;
            }
        }
        private void cboBrokB_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (cboBrokB.ItemsSource != null)
            {
                ToList = cboBrokB.Text;
            }
        }
        #region IBaseControl Members
        /// <summary>
        /// Fixed title shown for this panel.
        /// </summary>
        public string GetTitle()
        {
            return "Print";
        }


        public Control DefaultFocusableControl
        {
            // Output combo is the control focused by default.
            get { return ccboOutput; }
        }
        #endregion

        #region IBaseControl Members


        /// <summary>
        /// This panel offers no backstage, CRUD or Excel parameters, so these members return null
        /// or do nothing.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }


        public AppControls.Operations GetCRUDControl()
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

        #region IDisposable Members

        public void Dispose()
        {
            // Events are cleared first; after this, OkClick and the lookup buttons throw because
            // they invoke the events without a null check.
            OkClickEvent = null;
            UDSClickEvent = null;
            #region Event Unsubcription

            // Removes the value-changed handlers added in the Loaded handlers, then the remaining
            // routed handlers.
            chkEntAcc.EditValueChanged -= new EditValueChangedEventHandler(chkEntAcc_EditValueChanged);
            chkEntComp.EditValueChanged -= new EditValueChangedEventHandler(chkEntComp_EditValueChanged);
            ccboOutput.SelectedIndexChanged -= new RoutedEventHandler(ccboOutput_SelectedIndexChanged);
            chkEntAcc.Loaded -= new RoutedEventHandler(chkEntAcc_Loaded);
            chkEntComp.Loaded -= new RoutedEventHandler(chkEntComp_Loaded);
            chkAlphaSel.Checked -= new RoutedEventHandler(chkAlphaSel_Checked);
            chkAlphaSel.Unchecked -= new RoutedEventHandler(chkAlphaSel_Unchecked);
            rdRange.Click -= new RoutedEventHandler(rdRange_Click);
            rdUds.Click -= new RoutedEventHandler(rdUds_Click);
            UdsSearchClBtn.Click -= new RoutedEventHandler(UdsSearchClBtn_Click);
            #endregion
        }

        #endregion
    }
}
