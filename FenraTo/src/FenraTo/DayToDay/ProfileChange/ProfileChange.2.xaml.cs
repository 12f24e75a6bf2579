/*
 * The partial class loads a client record picked from a search grid into the form's tabs.
 * InitializeGrid rebuilds the search popup through a SearchBox, using one of two sets of strings
 * chosen by the mode held in WVY. A row picked through SearchGridRowSelected or
 * SearchPanel_RowSearchedClicked is stored in ZVY. Depending on WVY, that record is either bound
 * to ZGR and its StatusFlag decides which controls are enabled, or its codes are copied and
 * viewProcessResult requests its status from DayToDayServiceClient. The pager handler walks the
 * list in YJY the same way, and the two Collampse methods switch WVY and reset controls before a
 * browse or an edit.
 */
using AppControls;
using DevExpress.Xpf.Grid;
using FenraTo.DayToDayProxy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Model;
using FenraTo.LDErrorWriter;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for ProfileChange.xaml
    /// </summary>
    public partial class ProfileChange : BaseControl, IBaseControl
    {
        #region Search
        /// <summary>
        /// Each call clears the columns and creates a new SearchBox, so the grid is rebuilt rather
        /// than added to. All six strings are first emptied, then filled from one of two branches,
        /// and are passed to Generate in the order WO, IO, HO, JO, KO, EO rather than the order
        /// they are assigned.
        /// </summary>
        void InitializeGrid()
        {
            try
            {
                FJY.Columns.Clear();
                MO = new SearchBox();
                WO = string.Empty; IO = string.Empty; JO = string.Empty; KO = string.Empty; HO = string.Empty; EO = string.Empty;
                FJY.Title = A.CK.ZZ(228518);
                if (WVY.Equals(A.CK.ZZ(204217)))
                {
                    WO = A.CK.ZZ(228539);
                    IO = A.CK.ZZ(228801);
                    JO = A.CK.ZZ(229047);
                    HO = A.CK.ZZ(229142);
                    EO = A.CK.ZZ(207522);
                    KO = A.CK.ZZ(229189);
                }
                else
                {
                    WO = A.CK.ZZ(229236);
                    JO = A.CK.ZZ(229688);
                    KO = A.CK.ZZ(229842);
                    IO = A.CK.ZZ(229949);
                    HO = A.CK.ZZ(230401);
                    EO = A.CK.ZZ(230480);
                }
                MO.Generate(WO, IO, HO, JO, KO, EO, FJY.GridControl, "");
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so a failure here can leave the grid with
                // its columns already cleared.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// The clicked button is stored in YSY before the try block, so it is kept even if building
        /// the query throws.
        /// </summary>
        private void gcSearch_RadioButtonChecked(object sender, EventArgs e)
        {
            YSY = sender as RadioButton;
            try
            {
                string btn_Content = ((System.Windows.Controls.ContentControl)sender).Content.ToString();
                string sSqlstr = string.Empty;
                // Two button contents produce no query at all. Two others map to fixed query
                // strings, and any other content is wrapped between two looked-up fragments before
                // JTD is called with it.
                if (btn_Content != A.CK.ZZ(3920) && btn_Content != A.CK.ZZ(70141))
                {
                    if (btn_Content == A.CK.ZZ(3785)) sSqlstr = A.CK.ZZ(3792); else if (btn_Content == A.CK.ZZ(3795)) sSqlstr = A.CK.ZZ(215964); else sSqlstr = sSqlstr + A.CK.ZZ(216122) + btn_Content + A.CK.ZZ(70353);
                    JTD(sSqlstr);
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Nothing happens unless isSelected is true. After either branch, even when the catch ran,
        /// every column filter is cleared, the ItemsSource is released and the popup is closed.
        /// </summary>
        private void SearchGridRowSelected(bool isSelected)
        {
            if (isSelected)
            {
                try
                {
                    if (!WVY.Equals(A.CK.ZZ(204217)))
                    {
                        WVY = A.CK.ZZ(218161);
                        ZVY = FJY.GridControl.SelectedItem as modCCMClientlist;
                        ZGR.DataContext = ZVY;
                        CJY.Text = ZVY.LDCode;
                        WNZ.Text = ZVY.ClientName;
                        // WVY was just set to the value tested here, so only tab index 7 decides
                        // whether NGR reloads. The form number is passed trimmed and upper-cased,
                        // with null treated as empty.
                        if (USY.SelectedTabIndex == 7 && WVY == A.CK.ZZ(218161))
                            NGR.Getdata(ZVY.LDCode, ZVY.TransNumber, (ZVY.GridCFormNo ?? string.Empty).Trim().ToUpper());
                        if ((ZVY.StatusFlag == "R" || ZVY.StatusFlag == "I") && ZVY.TransNumber != 0)
                            IGR.IsEnabled = true;
                        else
                            IGR.IsEnabled = false;
                        if (ZVY.StatusFlag == "E" || (ZVY.StatusFlag == "I"))
                        {
                            MyMessageHelper.ShowMessage("Modification not allowed your status is error or Locked", null);
                            USY.SelectedTabIndex = 6;
                        }
                        HSY.MoveToPage(ZVY);
                        LSY.Text = ZVY.GridCFormNo;
                        List<modFormTypeDetails> formTypes = (List<modFormTypeDetails>)CSY.ItemsSource;
                        // SingleOrDefault throws if PTD matches more than one form type. If none
                        // match, IndexOf receives null and returns -1 unless the list holds a null
                        // entry.
                        CSY.SelectedIndex = formTypes.IndexOf(formTypes.Where(PTD).SingleOrDefault());
                        CSY.SelectionStart = 0;
                    }
                    else
                    {
                        ZVY = FJY.GridControl.SelectedItem as modCCMClientlist;
                        if (ZVY != null)
                        {
                            // KVY ends up holding ClientName, because the second assignment
                            // overwrites the LDCode.
                            CJY.Text = KVY = ZVY.LDCode;
                            WNZ.Text = KVY = ZVY.ClientName;
                            viewProcessResult();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowError(A.CK.ZZ(230562), ex);
                }
                foreach (GridColumn column in FJY.GridControl.Columns)
                {
                    FJY.GridControl.ClearColumnFilter(column.FieldName);
                }
                FJY.ItemsSource = null;
                FJY.Close();
            }
        }

        /// <summary>
        /// If ZGR's DataContext is not a ModClient, the cast yields null and the property access
        /// throws, which is then reported through ShowError.
        /// </summary>
        private void ShowTimerForClient()
        {
            try
            {
                ModClient clientData = ZGR.DataContext as ModClient;
                if (!string.IsNullOrEmpty(clientData.clientCode))
                {
                    if (!ShowTimer) ShowTimer = true;
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void SearchPanel_RowSearchedClicked(object sender, RowSearchedArgs e)
        {
            // The handler detaches itself first, so later clicks on SearchPanel no longer reach it
            // unless it is subscribed again.
            SearchPanel.RowSearchedClicked -= SearchPanel_RowSearchedClicked;
            try
            {
                // This follows SearchGridRowSelected but takes the row from the event args. In
                // this branch it does not fill CJY or WNZ, does not reload NGR, and matches the
                // form type with NTD.
                if (!WVY.Equals(A.CK.ZZ(204217)))
                {

                    WVY = A.CK.ZZ(218161);
                    ZVY = e.GridSelectedItem as modCCMClientlist;
                    ZGR.DataContext = ZVY;
                    if ((ZVY.StatusFlag == "R" || ZVY.StatusFlag == "I") && ZVY.TransNumber != 0)
                        IGR.IsEnabled = true;
                    else
                        IGR.IsEnabled = false;
                    if (ZVY.StatusFlag == "E" || (ZVY.StatusFlag == "I"))
                    {
                        MyMessageHelper.ShowMessage("Modification not allowed your status is error or Locked", null);
                        USY.SelectedTabIndex = 6;
                    }

                    HSY.MoveToPage(ZVY);
                    LSY.Text = ZVY.GridCFormNo;

                    List<modFormTypeDetails> formTypes = (List<modFormTypeDetails>)CSY.ItemsSource;
                    CSY.SelectedIndex = formTypes.IndexOf(formTypes.Where(NTD).SingleOrDefault());
                }
                else
                {
                    ZVY = e.GridSelectedItem as modCCMClientlist;
                    CJY.Text = KVY = ZVY.LDCode;
                    WNZ.Text = KVY = ZVY.ClientName;
                    viewProcessResult();
                }
            }
            catch (Exception ex)
            {
                ShowError(A.CK.ZZ(230562), ex);
            }

        }

        /// <summary>
        /// To Get Clientdata into All Tab unsing ccmClientList Data Row
        /// </summary>
        void viewProcessResult()
        {
            // Account type, DPID, client code and common client number are copied into fields
            // before the service call.
            JVY = ZVY.AccountType;
            HVY = ZVY.DPID;
            MAZ = ZVY.ClientCode;
            IVY = ZVY.CommonClientNo;


            JJY = new DayToDayServiceClient();
            #region Grid URl details
            // CommonClientNo is passed as the first argument here, whereas the pager passes
            // TransNumber. The reply is handled by _Proxy_getClientAddStatusCompleted.
            JJY.getClientAddStatusAsync(ZVY.CommonClientNo, ZVY.FirmNumber, WVY, ZVY.CPANNUMBER, JVY);
            #endregion
            JJY.getClientAddStatusCompleted += _Proxy_getClientAddStatusCompleted;
        }
        /// <summary>
        /// This acts only when YJY has items. In one mode e.NewValue is used as an index into YJY,
        /// and -1 is ignored; in the other mode only an information message is shown.
        /// </summary>
        private void myPagerCtrl_PagerIndexChanged(object sender, DevExpress.Xpf.Editors.DataPager.DataPagerPageIndexChangedEventArgs e)
        {
            if (YJY != null)
            {
                if (YJY.Count > 0)
                {
                    if (WVY.Equals(A.CK.ZZ(218161)))
                    {
                        if (e.NewValue != -1)
                        {
                            
                            if (ShowTimer == false) ShowTimer = true;
                            WTD();
                            // Gets SelectedData 
                            ZVY = YJY[Convert.ToInt32(e.NewValue)];

                            JVY = ZVY.AccountType;
                            HVY = ZVY.DPID;
                            MAZ = ZVY.ClientCode;
                            IVY = ZVY.CommonClientNo;

                            // A TransDate of exactly "01/01/1900" is blanked before binding, so
                            // the form shows an empty date.
                            if (ZVY.TransDate.Equals("01/01/1900")) ZVY.TransDate = "";



                            ZGR.DataContext = ZVY;
                            JJY = new DayToDayServiceClient();

                            JJY.getClientAddStatusAsync(ZVY.TransNumber, ZVY.FirmNumber, WVY, ZVY.CPANNUMBER, JVY);
                            JJY.getClientAddStatusCompleted += _Proxy_getClientAddStatusCompleted;

                            if ((ZVY.StatusFlag == "R" || ZVY.StatusFlag == "I") && ZVY.TransNumber != 0)
                                IGR.IsEnabled = true;
                            else
                                IGR.IsEnabled = false;
                            // AuditFired is raised with this control as sender and null arguments
                            // after each page move.
                            MySettings.AuditFired.Invoke(this, null);
                        }
                    }
                    else if (WVY.Equals(A.CK.ZZ(206009)))
                        ShowInformation("Nothing to Move");
                }
            }
        }
        #endregion

        /// <summary>
        /// All seven detail controls are collapsed in a single chained assignment through local
        /// aliases.
        /// </summary>
        void SetHideVisibility()
        {
            ContactDetails ctdt = AGR;
            NomineeDetails ndt = LGR;
            BankDPDetails bv = CGR;
            UploadFormDetails ud = XGR;
            ThirdPartyAuth ft = UGR;
            eContractDietAct eda = PGR;
            ViewUploadedDoc vud = NGR;
            Visibility hd = Visibility.Collapsed;
            vud.Visibility = eda.Visibility = ft.Visibility = ud.Visibility = bv.Visibility = ndt.Visibility = ctdt.Visibility = hd;

        }

        /// <summary>
        /// WVY is set to the value the handlers compare against to choose the browse branch. A new
        /// empty modCCMClientlist is bound, the pager HSY is disabled and code entry is unlocked.
        /// This method always returns true.
        /// </summary>
        private bool BrowseClientCollampse()
        {
            WVY = A.CK.ZZ(204217);
            WTD();
            YVY = new modCCMClientlist();
            ZGR.DataContext = YVY;
            HSY.IsEnabled = false;
            QSY.IsReadOnly = false;
            QSY.SelectedIndex = 0;
            CJY.IsReadOnly = false;
            CJY.IsEnabled = true;
            MSY.IsEnabled = true;
            CSY.IsEnabled = true;
            return true;
        }
        /// <summary>
        /// Returns true only when ZVY is set and its StatusFlag is E, C or I; the non-short-circuit
        /// | checks all three. In that case it sets WVY, resets to tab 0, passes that tab's name to
        /// PID and locks CSY. Any other flag shows a message and returns false, and a null ZVY
        /// returns false without a message.
        /// </summary>
        private bool EditOptionCCColampse()
        {
            if (ZVY != null)
                if (ZVY.StatusFlag.Equals("E") | ZVY.StatusFlag.Equals("C") | ZVY.StatusFlag.Equals("I"))
                {
                    WVY = A.CK.ZZ(206009);
                    HSY.IsEnabled = false;
                    WTD();
                    USY.SelectedTabIndex = 0;
                    PID(((FrameworkElement)USY.SelectedTab).Name);
                    FTD();
                    CSY.IsEnabled = false;
                    return true;

                }
                else
                {
                    MyMessageHelper.ShowMessage("Nothing to Modify", null);
                    return false;
                }
            else return false;
        }
    }
}
