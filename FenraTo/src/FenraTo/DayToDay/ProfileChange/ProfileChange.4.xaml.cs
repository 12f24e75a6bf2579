/*
 * Resets and drives the profile-change screen. It fills the shortcut-key help grid, clears loaded
 * flags and check boxes across several sub-panels, starts asynchronous client searches and detail
 * loads through a service proxy, and packages edited records for upload. Save and print both
 * serialize objects into a list of containers, compress that list to bytes and hand it to an
 * Uploader under a new GUID file name. Their outcome arrives through the shared objUploader
 * completion and error handlers. Cancel rolls back the current CRUD transaction and refreshes the
 * criteria before calling ResetValue, so ResetValue reads the WVY value that cancel has just set.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using AppControls;
using System.Collections.Generic;
using FenraTo.DayToDayProxy;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Accordion;
using FenraTo.DayToDay.FolioInfo;
using Microsoft.VisualBasic;
using Model;
using DevExpress.Xpf.Bars;
using System.ServiceModel;
using System.Windows.Media;
using System.Collections.ObjectModel;
using DevExpress.XtraPrinting;
using DevExpress.Printing;
using DevExpress.Xpf.Printing;
using System.Windows.Markup;
using System.Windows.Controls;
using Serialization;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ProfileChange : BaseControl, IBaseControl
    {

        #region Previous Code

        #region "  Assembly  "
        /// <summary>
        /// Adds five help rows to NB and then passes them to ShortcutKeyInfo.FillGrid with true. In
        /// each row STr1 is the action, STr2 the display text and STr3 the key code. The first two
        /// rows use literal key combinations and the other three take theirs from LDConstant.
        /// </summary>
        private void SetShortcutKeyInfo()
        {
            NB.Add(new tbllds() { STr1 = "Save And Next", STr2 = "[ALT+S] or [AltGr+SHIFT+Down]", STr3 = "ALT+S, AltGr+SHIFT+Down" });
            NB.Add(new tbllds() { STr1 = "Previous", STr2 = "[ALT+Q] or [AltGr+SHIFT+Up]", STr3 = "ALT+Q, AltGr+SHIFT+Up" });
            NB.Add(new tbllds() { STr1 = "Save", STr2 = LDConstant.SaveShortcutKey, STr3 = LDConstant.SaveShortcutCode });
            NB.Add(new tbllds() { STr1 = "New", STr2 = LDConstant.NewShortcutKey, STr3 = LDConstant.NewShortcutCode });
            NB.Add(new tbllds() { STr1 = "Delete", STr2 = LDConstant.DeleteShortcutKey, STr3 = LDConstant.DeleteShortcutCode });
            ShortcutKeyInfo.FillGrid(NB, true);
        }

        /// <summary>
        /// Turns on the base ShortcutKeyInfo display as a side effect and always returns true, so
        /// the about window is never refused.
        /// </summary>
        private bool CanShowAboutWindow()
        {
            base.ShowShortcutKeyInfo = true;
            return true;
        }
        #endregion

        #region  "  Full Screen Grid User Code  "
        /// <summary>
        /// Clears every panel's "loaded" flag so each panel reloads on its next visit, and unchecks
        /// the change check boxes. Each control is null-checked before use, so panels whose
        /// controls were never created are skipped rather than failing.
        /// </summary>
        private void ResetValue()
        {
            MGR.ProfileCriteriaLoaded = false;
            MGR.SetisRequiredProfileChange(false, LDConstant.CommunicationDetailsCheckbox);
            MGR.SetisRequiredProfileChange(false, LDConstant.PersonalDetailsCheckbox);
            MGR.SetisRequiredProfileChange(false, LDConstant.ConsArrangementCheckbox);
            AGR.ContactDetailsLoaded = false;
            if (AGR.mcheckEdit9 != null)
            {
                // ContractActivation is reset only when a contract data context exists and the
                // flag is currently true; a missing context leaves nothing to reset.
                if (AGR.DataContextSourceContract!=null &&AGR.DataContextSourceContract.ContractActivation.Equals(true))
                    AGR.DataContextSourceContract.ContractActivation = false;
                AGR.mcheckEdit9.IsChecked = false;
                if (AGR.CXY != null)
                    AGR.CXY.IsChecked = false;
            }
            if (AGR.mContactCheck != null)
                AGR.mContactCheck.IsChecked = false;
            if (AGR.mCheckEdit != null)
            {
                AGR.mCheckEdit.IsChecked = false;
                // The nested ifs clear AddressChangeCorr only when the correspondence data context
                // exists; the check box itself is unchecked either way.
                if(AGR.DataContextSourceCorres!=null)
                if (AGR.DataContextSourceCorres.AddressChangeCorr.Equals(true))
                    AGR.DataContextSourceCorres.AddressChangeCorr = false;
            }
            if (AGR.mCheckEdit1 != null)
            {
                AGR.mCheckEdit1.IsChecked = false;
                if (AGR.DataContextSourcePermanent != null)
                if (AGR.DataContextSourcePermanent.AddressChangePer.Equals(true))
                    AGR.DataContextSourcePermanent.AddressChangePer = false;
            }
            if (AGR.mCheckEdit2 != null)
                AGR.mCheckEdit2.IsChecked = false;
            if (AGR.mCheckEdit3 != null)
                AGR.mCheckEdit3.IsChecked = false;
            if (AGR.mcheckEdit5 != null)
                AGR.mcheckEdit5.IsChecked = false;
            if (AGR.mcheckEdit8 != null)
                AGR.mcheckEdit8.IsChecked = false;
            if (AGR.mcheckEdit10 != null)
                AGR.mcheckEdit10.IsChecked = false;
            LGR.NomineeDetailsLoaded = false;
            // Replaces the nominee model with a new empty one, so nominee edits from the last
            // client are discarded rather than carried over.
            LGR.DataContextSource = new modProfileNominationChange();
            LGR.SetisRequiredNominee(false, LDConstant.NomineeDetailsCheckboc);
            LGR.SetisRequiredNominee(false, LDConstant.GuardianDetailsCheckboc);
            UGR.ThirdPartyDetailsLoaded = false;
            CGR.eBankDPDetailsLoaded = false;
            PGR.eContractDietSMSLoaded = false;
            XGR.UploadLoaded = false;
            // The upload collections are replaced with new empty ones and both grids are unbound,
            // so no rows from the previous client stay visible.
            XGR._lcBlankGrid = new ObservableCollection<modUploadoption>();
            XGR._lctblld = new List<modOptionlist>();
            XGR._lctblDocPcr = new List<modOptionlist>();
            XGR.HRR.ItemsSource = null;
            XGR.XRR.ItemsSource = null;
            if (XGR.WIY != null)
                XGR.WIY.Text = string.Empty;
            if (XGR.chkdelinkingReqeust != null)
                XGR.chkdelinkingReqeust.IsChecked = false;
            if (XGR.mCheckEdit != null)
                XGR.mCheckEdit.IsChecked = false;


            // These lists are replaced only when they already exist, so a list that is null stays
            // null after the reset.
            if (NGR._UploadedDataList != null)
                NGR._UploadedDataList = new List<modUploadedDataParam>();
            if (NGR._DetailsDataList != null)
                NGR._DetailsDataList = new List<modUploadedDataParam>();
            if (NGR._modUploadedDataParam != null)
                NGR._modUploadedDataParam = new modUploadedDataParam();
            if (NGR.RDR != null && NGR.RDR.ImageSource != null)
                NGR.RDR.ImageSource = null;


            // When WVY is "Previous", the form number and form type are kept. Otherwise the text
            // is cleared and the combo returns to index 0 if it sits past it; index 0 or -1 is
            // left alone.
            if (WVY != "Previous")
            {
                if (!(string.IsNullOrWhiteSpace(LSY.Text)))
                    LSY.Text = string.Empty;
                if (CSY != null && CSY.SelectedIndex > 0)
                    CSY.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Temp stays 0 unless GSY is set, in which case IVY is sent. A null or empty search value
        /// does nothing, so neither the timer nor the loading panel is shown.
        /// </summary>
        private void ViewGridInformation(string searchValue)
        {
            int Temp = 0;
            if (GSY) Temp = IVY;
            if (!string.IsNullOrEmpty(searchValue))
            {
                if (!base.ShowTimer) base.ShowTimer = true;
                FJY.GridControl.ShowLoadingPanel = true;
                // Each search replaces JJY with a new instance from A.JJ.WZ(), and the completion
                // handler is attached to that new instance.
                JJY = A.JJ.WZ();
                JJY.getCCMClientListAsync(WVY, Temp, searchValue, QSY.DisplayText);
                JJY.getCCMClientListCompleted += new EventHandler<getCCMClientListCompletedEventArgs>(_Proxy_getCCMClientListCompleted);
            }
        }

        private void ClientDetailView()
        {
            // The selected backstage tab's name decides both the blocking check below and the view
            // requested from the service.
            var selectaccord2 = ((BackstageTabItem)USY.SelectedTab).Name as string;

            // The authentication tab is refused for JVY 2 or 4. For example, JVY 2 sets NPZ to
            // ChangeRequestTypeEdit, forces the first tab back and shows "Not Applicable for Flag
            // " followed by that value.
            if(selectaccord2.Equals("TP_Authentication") && (JVY.Equals(2) || JVY.Equals(4)))
            {
                if (JVY.Equals(2))
                    NPZ = LDConstant.ChangeRequestTypeEdit;
                else if (JVY.Equals(4))
                    NPZ = LDConstant.ChangeRequestTypeMultiple;

                USY.SelectedTabIndex = 0;
                MyMessageHelper.ShowMessage("Not Applicable for Flag " + NPZ,null);
            }
            else
            {

                // DVY and FVY are refreshed only when the grid's data context is a
                // modCCMClientlist; otherwise they keep their earlier values.
                modCCMClientlist objccmclient = ZGR.DataContext as modCCMClientlist;
                if (objccmclient != null)
                {
                    DVY = objccmclient.LDCode;
                    FVY = objccmclient.CommonClientNo;
                }
                if (ZVY != null)
                {
                    if (!base.ShowTimer) base.ShowTimer = true;
                    // The tab name is passed in two argument positions. The request reuses the JJY
                    // instance created by the last search.
                    JJY.getccmClientDetailViewAsync(ZVY, ((BackstageTabItem)USY.SelectedTab).Name as string, WVY, ((BackstageTabItem)USY.SelectedTab).Name as string);
                    JJY.getccmClientDetailViewCompleted += new EventHandler<getccmClientDetailViewCompletedEventArgs>(_Proxy_getccmClientDetailViewCompleted);
                }
            }
        }

        /// <summary>
        /// Writes the form type and form number into ZVY and the combo text into CVY. It then packs
        /// 35 serialized entries into RVY and uploads them compressed.
        /// </summary>
        private void OdtClickSave()
        {
            if (!base.ShowTimer) base.ShowTimer = true;
            // EditValue must hold a boxed int here, since an unboxing cast accepts no other type.
            ZVY.FormType = (int)CSY.EditValue;
            ZVY.CFormNo = LSY.Text;
            if (AGR.mComboBoxEdit != null)
                CVY.csubcontactdetails = AGR.mComboBoxEdit.Text;
            RVY = new List<ListContainer>();
            // The entries carry no names, so the order of these Add calls is the only thing that
            // tells one packed item from another.
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(ZVY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(AVY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(CVY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(PVY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(VVY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(DBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(WBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(QBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(ABY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(CBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(UBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(NBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(VBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(SBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(GOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(YOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(ROY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(FOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(JOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(IOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(MOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(AOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(SVY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(KBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(HBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(LOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(ZBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(OBY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(EOY) });
            // Check box states are encoded as LDConstant.IsTrue or IsFalse. A control that does
            // not exist counts as unchecked.
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(XGR.mCheckEdit != null && XGR.mCheckEdit.IsChecked == true ? LDConstant.IsTrue : LDConstant.IsFalse) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(UOY) });
            // A missing WIY control sends an empty string, so the entry count and order stay the
            // same.
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(XGR.WIY == null ? string.Empty : XGR.WIY.Text) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(JGR != null && JGR.IsChecked == true ? LDConstant.IsTrue : LDConstant.IsFalse) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(VOY) });
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(RTD()) });
            #region New Serialize
            // The whole container list is compressed into one byte array, which becomes the
            // uploaded file's content.
            byte[] Bytes = DeCompressor.ExecuteCompressInByte<List<ListContainer>>(RVY);

            // A new GUID in the name gives every upload its own file under BasePath.
            string fileName = LDConstant.BasePath + Guid.NewGuid().ToString() + ".txt";
            // FHZ is replaced on each save, and the result is reported only through the upload
            // error and completion handlers.
            FHZ = new Uploader(fileName, Bytes);
            FHZ.UploadError += new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
            FHZ.FileUploadCompleted += new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);            
            FHZ.StartUpload();
            #endregion
        }

        /// <summary>
        /// Marks ZVY as Accepted and copies the consignment number and courier name from WSY.RY's
        /// text and WSY.YY's display text. Unlike save, it sends only ZVY.
        /// </summary>
        private void OdtClickPrint()
        {
            if (!base.ShowTimer) base.ShowTimer = true;
            ZVY.StatusFlag = LDConstant.Accepted;
            RVY = new List<ListContainer>();
            ZVY.cconsignmentnumber = WSY.RY.Text;
            ZVY.ccouriername = WSY.YY.DisplayText;
            RVY.Add(new ListContainer() { ListItem = Serialization.Client.Serialize(ZVY) });
            #region New Serialize
            byte[] Bytes = DeCompressor.ExecuteCompressInByte<List<ListContainer>>(RVY);

            string fileName = LDConstant.BasePath + Guid.NewGuid().ToString() + ".txt";
            // EVY is set to PrintFlag before the upload starts. Save leaves EVY unchanged.
            EVY = LDConstant.PrintFlag;
            FHZ = new Uploader(fileName, Bytes);
            FHZ.UploadError += new EventHandler<DevExpress.Xpf.Controls.UploadErrorEventArgs>(objUploader_UploadError);
            FHZ.FileUploadCompleted += new EventHandler<DevExpress.Xpf.Controls.UploadItemEventArgs>(objUploader_FileUploadCompleted);
            FHZ.StartUpload();
            #endregion
        }

        /// <summary>
        /// WVY must be set before ResetValue runs, because ResetValue compares it with "Previous"
        /// to decide whether to clear the form number and form type.
        /// </summary>
        private void ButtonClickCancel()
        {
            WVY = LDConstant.ParameterName;
            base.CurrCRUDControl.CancelTransaction();
            // HSY is enabled again after the transaction is cancelled, and the first tab is
            // selected once the reset is complete.
            HSY.IsEnabled = true;
            RefreshCriteria();
            ResetValue();
            USY.SelectedTabIndex = 0;
        }
        #endregion
        #endregion
    }
}
