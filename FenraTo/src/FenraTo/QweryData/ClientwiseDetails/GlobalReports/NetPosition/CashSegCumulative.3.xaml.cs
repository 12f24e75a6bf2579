/*
 * Turns the selections on a cash-segment report screen into query criteria and loads the client
 * list those criteria need. CustomizeGlobalController adapts the screen to OptionType and creates
 * objClientListCriteria, bound as FWZ's DataContext with its start and end dates.
 * eventControlExecute reads the exchange, book type, product and firm selectors into flags and
 * comma lists, and creates the criteria and starts a client load if none exist yet. It then picks
 * a numeric AngleSelection and a filter string from ActionType. ExecuteClientData and
 * RefreshClientData choose a ClientAngleSelection from OptionType, build a scrip fragment and
 * request the client list through RYZ. Find and ShowClientData copy a typed-to client's codes into
 * the same criteria that eventControlExecute later reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Docking;
using System.Windows.Controls;
using FenraTo;
using Model;
using DevExpress.Xpf.Core;
using FenraTo.QueryDataProxy;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using AppControls;
using System.Collections;


namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    public partial class CashSegCumulative : BaseControl, IBaseControl
    {

        #region Controls

        /// <summary>
        /// Fills the selection fields first and then sets AngleSelection by ActionType; with the
        /// default empty ActionType no case matches, so only the selection fields change.
        /// </summary>
        private void eventControlExecute(string ActionType = "")
        {
            // int.Parse needs both text boxes to hold plain integers, or it throws before any
            // field is set.
            FFZ = int.Parse(IWZ.Text);
            WFZ = int.Parse(HWZ.Text);
            // Every exchange selected counts as the whole exchange: flag 1 and empty ODZ. A
            // partial selection sends flag 0 and the control's display text instead.
            int TotalExchSelected = ((IList<ExchangeMaster>)JWZ.ItemsSource).Count;
            if (TotalExchSelected == JWZ.SelectedItems.Count)
            {
                tnEntireExchange = 1;
                ODZ = String.Empty;
            }
            else
            {
                tnEntireExchange = 0;
                ODZ = JWZ.Text;
            }
            // Book types follow the same all-or-list rule, but a partial selection is sent as the
            // GroupCodes joined by commas.
            int TotalBookTypeSelected = ((IList<Booktype>)KWZ.ItemsSource).Count;
            if (TotalBookTypeSelected == KWZ.SelectedItems.Count)
            {
                tnBookType = 1;
                ZFZ = String.Empty;
            }
            else
            {
                tnBookType = 0;
                BookTypeSelected = string.Empty;
                for (int i = 0; i <= KWZ.SelectedItems.Count - 1; i++)
                {
                    string lcItem = ((Booktype)KWZ.SelectedItems[i]).GroupCode;
                    BookTypeSelected += lcItem + ",";
                }
                // Removes the trailing comma: GroupCodes A and B build "A,B," which becomes "A,B".
                if (BookTypeSelected.Length > 0)
                {
                    lcBooktypeSel = BookTypeSelected.Substring(0, BookTypeSelected.Length - 1);
                }
                ZFZ = lcBooktypeSel;
            }
            // For products, selecting all sends an empty KFZ; a partial selection of product codes
            // 5 and 12 becomes "5,12".
            int TotalProdSelectedCount = ((IList<ProductMaster>)NWZ.ItemsSource).Count;
            if (TotalProdSelectedCount == NWZ.SelectedItems.Count)
            {
                KFZ = string.Empty;
            }
            else
            {
                SelectedText = string.Empty;
                for (int i = 0; i <= NWZ.SelectedItems.Count - 1; i++)
                {
                    int lcItem = ((ProductMaster)NWZ.SelectedItems[i]).NPRODUCTCODE;
                    SelectedText += lcItem + ",";
                }
                if (SelectedText.Length > 0)
                {
                    lcProductSel = SelectedText.Substring(0, SelectedText.Length - 1);
                }
                KFZ = lcProductSel;
            }
            // PWZ must hold a FirmMasterEntity here. tnIgnoreFirmnumber is 0 only when the chosen
            // firm equals the current company's firm, otherwise 1.
            var lcUserFirm = PWZ.SelectedItemValue as FirmMasterEntity;
            if (lcUserFirm.CUSERFIRMCODE == CurrentCompany.Firmnumber)
            {
                tnIgnoreFirmnumber = 0;
            }
            else
            {
                tnIgnoreFirmnumber = 1;
            }
            JFZ = lcUserFirm.CUSERFIRMCODE;
            // CustomizeGlobalController normally creates the criteria. If they are still missing,
            // a blank set is made and a client load started; ExecuteClientData returns at once
            // when listClients is already loaded.
            if (objClientListCriteria == null)
            {
                objClientListCriteria = new CashSegmentClientEntitySC();
                ExecuteClientData();
            }
            // Most cases set _ClientFilter to owner code, branch code and a trailing comma, so
            // owner X1 and branch B2 give "X1,B2,". An ActionType matching no case leaves both
            // fields unchanged.
            switch (ActionType)
            {
                case "`EwD=":
                case ";Ul[":
                case "3(vh":

                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ",";
                    // Of the three grouped labels, only the third gets 15; the other two get 1.
                    if (ActionType == "3(vh")
                    {
                        objClientListCriteria.AngleSelection = 15;
                    }
                    else
                    {

                        objClientListCriteria.AngleSelection = 1;
                    }
                    break;
                case ".0mjQ":
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ",";
                    // QWZ's first entry gives 32, any other entry 20.
                    if (QWZ.SelectedIndex == 0)
                        objClientListCriteria.AngleSelection = 32;
                    else
                        objClientListCriteria.AngleSelection = 20;
                    break;
                case "xD7HL":
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ",";
                    objClientListCriteria.AngleSelection = 34;
                    break;
                case "dX]$t":

                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ",";
                    if (QWZ.SelectedIndex == 0)
                        objClientListCriteria.AngleSelection = 32;
                    else
                        objClientListCriteria.AngleSelection = 82;
                    break;
                // This case sends the owner code alone, without branch or trailing comma.
                case "*\"Xoh":
                    objClientListCriteria.AngleSelection = 4;
                    _ClientFilter = objClientListCriteria.OOWNCODE;
                    break;
                case "k(k[0":
                case "PR/#N":
                case " ((/Q":
                    // These cases fill tcScripFilter rather than _ClientFilter, so _ClientFilter
                    // keeps whatever an earlier call left in it.
                    tcScripFilter = objClientListCriteria.OOWNCODE;
                    if (ActionType == " ((/Q")
                    {
                        objClientListCriteria.AngleSelection = 16;
                    }
                    else
                    {

                        objClientListCriteria.AngleSelection = 3;
                    }
                    break;
                case "Ipso Fatso":
                    tcScripFilter = objClientListCriteria.OOWNCODE;
                    if (QWZ.SelectedIndex == 0)
                        objClientListCriteria.AngleSelection = 10;
                    else
                        objClientListCriteria.AngleSelection = 80;
                    break;
                case "N[{L9":
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ",";
                    objClientListCriteria.AngleSelection = 35;
                    break;
                case "Don't Turn Around":
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ",";
                    objClientListCriteria.AngleSelection = 1;
                    break;
                case "Genesis":
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ",";
                    // An indeterminate (null) CWZ counts as checked: 300 when checked or null, 3
                    // when unchecked.
                    objClientListCriteria.AngleSelection = CWZ.IsChecked == true || CWZ.IsChecked == null ? 300 : 3;
                    break;
                case "uez:T":
                    _ClientFilter = objClientListCriteria.OOWNCODE + "," + objClientListCriteria.BrCode + ",";
                    objClientListCriteria.AngleSelection = CWZ.IsChecked == true || CWZ.IsChecked == null ? 100 : 1;
                    // A checked ZJZ replaces the 100/1 pair with 600/6; ZJZ must not be
                    // indeterminate here, since .Value is read directly.
                    if (ZJZ.IsChecked.Value == true)
                    {
                        objClientListCriteria.AngleSelection = CWZ.IsChecked == true || CWZ.IsChecked == null ? 600 : 6;
                    }
                    break;
            }
        }
        /// <summary>
        /// Browse is turned off for the first group of options. Whatever the option, the method
        /// ends by replacing objClientListCriteria with a new instance, so earlier client
        /// selections are dropped.
        /// </summary>
        private void CustomizeGlobalController()
        {
            if (OptionType == "k!MG5" || OptionType == ";Ul[" || OptionType == "*\"Xoh" || OptionType == "uez:T" || OptionType == "Genesis")
            {
                NGZ.ShowBrowseData = false;
                NGZ.EnableButton(ActionButtonType.Browse, false);
            }
            if (OptionType == "k(k[0" || OptionType == "PR/#N" || OptionType == " ((/Q" || OptionType == "Ipso Fatso")
            {
                JJZ.Label = "Scrip";
                EJZ.NullText = "Select Scrip";
                // The as-cast leaves the template null if the resource is missing or is not a
                // ControlTemplate.
                KJZ.PopupContentTemplate = Application.Current.Resources["Scriptemplate"] as ControlTemplate;
                KJZ.PopupMaxWidth = 300;
            }
            else if (OptionType == "`EwD=" || OptionType == ".0mjQ" || OptionType == "3(vh" || OptionType == "N[{L9" || OptionType == "Don't Turn Around")
            {
                KJZ.PopupMaxWidth = 750;
            }
            if (OptionType == "*\"Xoh")
            {
                WJZ.Header = "Profit n Loss %";
                LWZ.Visibility = Visibility.Collapsed;
                OWZ.Visibility = Visibility.Collapsed;
                // This option reads the company dates strictly as day/month/year under en-GB and
                // leaves MktDate unset. The other branch parses the global dates with the current
                // culture and stamps MktDate with now.
                FWZ.DataContext = objClientListCriteria = new CashSegmentClientEntitySC() { StartDate = DateTime.ParseExact(CurrentCompany.Startdate, "dd/MM/yyyy", new CultureInfo("en-GB")), EndDate = DateTime.ParseExact(CurrentCompany.Enddate, "dd/MM/yyyy", new CultureInfo("en-GB")) };
            }
            else
            {
                FWZ.DataContext = objClientListCriteria = new CashSegmentClientEntitySC() { StartDate = DateTime.Parse(CurrentCompany.GlobalStartdate), EndDate = DateTime.Parse(CurrentCompany.GlobalEnddate), MktDate = DateTime.Now };
            }
        }

        /// <summary>
        /// Runs only until listClients is filled. ShowTimer is raised before the request is sent.
        /// An OptionType that none of the branches name keeps the previous ClientAngleSelection.
        /// </summary>
        private void ExecuteClientData()
        {
            if (listClients != null) return;
            ShowTimer = true;
            if (OptionType == "`EwD=" || OptionType == "3(vh")
                objClientListCriteria.ClientAngleSelection = 18;
            else if (OptionType == "k(k[0" || OptionType == " ((/Q")
                objClientListCriteria.ClientAngleSelection = 19;
            else
            {
                if(OptionType == "*\"Xoh")
                {
                    objClientListCriteria.ClientAngleSelection = 4;
                }
                else if(OptionType == ";Ul[" || OptionType == "N[{L9")
                {
                    objClientListCriteria.ClientAngleSelection = 20;
                }
                else if (OptionType == "PR/#N")
                {
                    objClientListCriteria.ClientAngleSelection = 21;
                }
                else if (OptionType == ".0mjQ" || OptionType == "xD7HL" || OptionType == "dX]$t" || OptionType == "Genesis" || OptionType == "uez:T" || OptionType == "Don't Turn Around")
                {
                    objClientListCriteria.ClientAngleSelection = 22;
                }
                else if (OptionType == "Ipso Fatso")
                {
                    objClientListCriteria.ClientAngleSelection = 23;
                }
            }
            // Single quotes are doubled before the text is embedded, so O'Neil becomes
            // ",@Scrip='O''Neil'". Empty text sends no scrip fragment.
            if (!string.IsNullOrEmpty(IJZ.Text))
            {
                if (OptionType.Equals("k(k[0") || OptionType.Equals("Ipso Fatso") || OptionType.Equals(" ((/Q"))
                    VDZ = ",@Scrip='" + IJZ.Text.Replace("'", "''") + "'";
                else
                    VDZ = ",@Scrip='" + IJZ.Text.Replace("'", "''") + "'";
            }
            else
                VDZ = string.Empty;
            RYZ = A.JJ.DZ();
            // The firm code is read again from PWZ so the request uses the firm currently
            // selected.
            JFZ = (PWZ.SelectedItemValue as FirmMasterEntity).CUSERFIRMCODE;
            RYZ.getCashSegClientListAsync(objClientListCriteria.ClientAngleSelection, "", VDZ, JFZ, OptionType);
            RYZ.getCashSegClientListCompleted += _QueryDataProxy_getCashSegClientListCompleted;
        }

        /// <summary>
        /// Has no listClients guard, so it requests the list on every call. It reuses the JFZ
        /// stored earlier instead of reading PWZ again.
        /// </summary>
        private void RefreshClientData()
        {
            ShowTimer = true;
            // For these two options, the AWZ text is mapped to RWZ; text matching none of the
            // three listed values gives an empty RWZ.
            if (OptionType.Equals("Wq5!r") || OptionType.Equals("uez:T"))
            {
                if (AWZ.Text.Equals("Tz@1e"))
                    RWZ = "";
                else if (AWZ.Text.Equals("Hb~8n"))
                    RWZ = "Yc*2g";
                else if (AWZ.Text.Equals("Lp^3d"))
                    RWZ = "Mv&6s";
                else
                    RWZ = "";
            }
            if (OptionType == "`EwD=" || OptionType == "3(vh")
                objClientListCriteria.ClientAngleSelection = 18;
            else if (OptionType == "k(k[0" || OptionType == " ((/Q")
                objClientListCriteria.ClientAngleSelection = 19;
            else
            {
                if (OptionType == "*\"Xoh")
                {
                    objClientListCriteria.ClientAngleSelection = 4;
                }
                else if (OptionType == ";Ul[" || OptionType == "N[{L9")
                {
                    objClientListCriteria.ClientAngleSelection = 20;
                }
                else if (OptionType == "PR/#N")
                {
                    objClientListCriteria.ClientAngleSelection = 21;
                }
                else if (OptionType == ".0mjQ" || OptionType == "xD7HL" || OptionType == "dX]$t" || OptionType == "Genesis" || OptionType == "Don't Turn Around")
                {
                    objClientListCriteria.ClientAngleSelection = 22;
                }
                else if (OptionType == "Ipso Fatso")
                {
                    objClientListCriteria.ClientAngleSelection = 23;
                }
            }
            // Null text counts as empty, and the fragment is always built here; empty text yields
            // ",@Scrip=''" rather than no fragment.
            string scripText = (IJZ.Text ?? string.Empty).Replace("'", "''");
            if (OptionType.Equals("k(k[0") || OptionType.Equals("Ipso Fatso") || OptionType.Equals(" ((/Q"))
                VDZ = ",@Scrip='" + scripText + "'";
            else
                VDZ = ",@Scrip='" + scripText + "'";
            RYZ = A.JJ.DZ();
            RYZ.getCashSegClientListAsync(objClientListCriteria.ClientAngleSelection, "", VDZ, JFZ, OptionType);
            RYZ.getCashSegClientListCompleted += _QueryDataProxy_getCashSegClientListCompleted;
        }

        private void Find()
        {
            // Searches only when the text is not blank and more than one client is loaded.
            if (KJZ.Text != null && (KJZ.Text.Trim() != string.Empty) && (listClients != null && listClients.Count > 1))
            {
                // Case-insensitive prefix match on "owner-account name", so typing "ab1-" matches
                // a client whose owner code is AB1.
                XDZ = listClients.Where(a => (a.OOWNCODE + "-" + a.FIBSACCT + " " + a.CUSTOMERNAME).StartsWith(KJZ.Text, StringComparison.InvariantCultureIgnoreCase)).ToList();
                if (XDZ.Count > 0)
                {

                    // Only the first match is used; the navigator moves only when its record
                    // number differs, which avoids reselecting the current record.
                    ShowClientData(XDZ[0], true);
                    if (XDZ[0].RECORDNUMBER != NGZ.ActiveIndex)
                        NGZ.ActiveIndex = XDZ[0].RECORDNUMBER;
                }
            }
        }
        private void ShowClientData(ClientEntity customer, bool clear = true)
        {

            // These codes feed the _ClientFilter and tcScripFilter strings built later in
            // eventControlExecute.
            objClientListCriteria.OOWNCODE = customer.OOWNCODE;
            objClientListCriteria.FIBSACCT = customer.FIBSACCT;
            objClientListCriteria.BrCode = customer.BRCODE;
        }
        #endregion


    }

}
