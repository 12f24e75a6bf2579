/*
 * Runs the profile-change criteria panel, where a user marks a client name change or a signature
 * change, edits second and third holder names and uploads a signature file. EnableControls must
 * run first: it parses a packed state string into FirstName, IsWithoutDP, IsSignatureFKYC and
 * BOFlags, and the check handlers and the upload button branch on those values. The handlers write
 * change flags into the modProfilechangeCriteria bound to layoutGroup. They then call
 * SetControlEditable to lock or unlock fields and SetisRequiredProfileChange to mark the required
 * name boxes.
 */
using AppControls;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Model;
using System.IO;
using System.Reflection;
using FenraTo.LDErrorWriter;
using DevExpress.Xpf.Controls;
using Microsoft.Win32;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for ProfileChangeCriteria.xaml
    /// </summary>
    public partial class ProfileChangeCriteria : BaseControl, IBaseControl
    {
        #region "Declaration"

        /// <summary>
        /// Serves as a mode marker as well as a name. "First Holder Name" (the default, also used
        /// when the first field is empty) and "IsWithoutDP" allow changes; any other text is
        /// treated as a holder whose change is refused.
        /// </summary>
        string FirstName = "First Holder Name";
        public bool ProfileCriteriaLoaded = false;
        public bool NameChangeClick = false;
        bool IsWithoutDP = false;
        bool IsSignatureFKYC = false;
        string BOFlags = string.Empty;
        /// <summary>
        /// Set by the Loaded handlers to the checkbox that raised the event; null until then.
        /// </summary>
        public CheckEdit mCheckEdit = null;
        public CheckEdit mCheckEdit1 = null;

        #endregion "Declaration"



        #region Methods

        public ProfileChangeCriteria()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the model through an as-cast, so it is null when layoutGroup has no DataContext or
        /// one of another type. The check handlers use it without a null test.
        /// </summary>
        public Model.modProfilechangeCriteria DataContextSource
        {
            get
            {
                return this.layoutGroup.DataContext as Model.modProfilechangeCriteria;
            }
            set
            {
                try
                {
                    this.layoutGroup.DataContext = value;
                }
                catch (Exception ex)
                { MyMessageBox oMyMessageBox = MyMessageHelper.ShowError(ex.Message); }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// For firm Q67589 the name change is always cleared and the fields locked. Otherwise,
        /// outside IsWithoutDP mode only "First Holder Name" unlocks the name fields and requires
        /// first and last name. In IsWithoutDP mode, "IsWithoutDP" unlocks, "First Holder Name"
        /// only shows a message, and any other name clears the flag, locks the fields and reports
        /// an error.
        /// </summary>
        private void chkPersonal_Checked(object sender, RoutedEventArgs e)
        {
            if (CurrentCompany.Firmnumber != "Q67589")
            {
                if (!IsWithoutDP)
                {
                    if (FirstName.Equals("First Holder Name"))
                    {
                        DataContextSource.ProfileNameChange = true;
                        // Passing false sets IsReadOnly to false, which makes the name fields
                        // editable; passing true locks them.
                        SetControlEditable(false, "1");
                        SetisRequiredProfileChange(true, "1");
                    }
                }
                else if (IsWithoutDP)
                {
                    if (FirstName.Equals("IsWithoutDP"))
                    {
                        DataContextSource.ProfileNameChange = true;
                        SetControlEditable(false, "1");
                        SetisRequiredProfileChange(true, "1");
                    }
                    else if (FirstName.Equals("First Holder Name"))
                    {
                        MyMessageHelper.ShowMessage("Please create a request for Surname followed by First Name change/ First Name change", null);
                    }
                    else
                    {
                        DataContextSource.ProfileNameChange = false;
                        SetControlEditable(true, "1");
                        SetisRequiredProfileChange(false, "1");
                        MyMessageHelper.ShowError(FirstName + " Client Profile Change not allowed");
                    }
                }
            }
            else
            {
                DataContextSource.ProfileNameChange = false;
                SetControlEditable(true, "1");
                SetisRequiredProfileChange(false, "1");
                MyMessageHelper.ShowMessageAlert("Name Change is Disabled for Equity Request.");
            }
        }

        /// <summary>
        /// Only the two permitted modes are undone, so for any other name unchecking leaves
        /// everything as it is. It clears the flags for all three holders, locks the fields and
        /// drops every required mark.
        /// </summary>
        private void chkPersonal_Unchecked(object sender, RoutedEventArgs e)
        {
            if (FirstName.Equals("IsWithoutDP") || FirstName.Equals("First Holder Name"))
            {
                NameChangeClick = false;
                DataContextSource.ProfileNameChange = false;
                DataContextSource.SProfileNameChange = false;
                DataContextSource.TProfileNameChange = false;
                SetControlEditable(true, "1");
                SetisRequiredProfileChange(false, "1");
                SetisRequiredProfileChange(false, "2");
                SetisRequiredProfileChange(false, "3");
            }

        }

        /// <summary>
        /// Same branching as chkPersonal_Checked, keyed on IsSignatureFKYC and without the firm
        /// check. It unlocks only the upload button, and outside IsSignatureFKYC mode any FirstName
        /// other than "First Holder Name" does nothing.
        /// </summary>
        private void chkSignature_Checked(object sender, RoutedEventArgs e)
        {
            if (!IsSignatureFKYC)
            {
                if (FirstName.Equals("First Holder Name"))
                {
                    DataContextSource.SignatureChange = true;
                    SetControlEditable(false, "File");
                }
            }
            else if (IsSignatureFKYC)
            {
                if (FirstName.Equals("IsWithoutDP"))
                {
                    DataContextSource.SignatureChange = true;
                    SetControlEditable(false, "File");
                }
                else if (FirstName.Equals("First Holder Name"))
                {
                    MyMessageHelper.ShowMessage("Please create a request for Surname followed by First Name change/ First Name change", null);
                }
                else
                {
                    DataContextSource.SignatureChange = false;
                    SetControlEditable(true, "File");
                    MyMessageHelper.ShowError(FirstName + " Client Profile Change not allowed");
                }
            }
        }

        /// <summary>
        /// Clears SignatureChange and locks the upload button again, for the two permitted modes
        /// only.
        /// </summary>
        private void chkSignature_Unchecked(object sender, RoutedEventArgs e)
        {
            if (FirstName.Equals("IsWithoutDP") || FirstName.Equals("First Holder Name"))
            {
                DataContextSource.SignatureChange = false;
                SetControlEditable(true, "File");
            }
        }

        private void ctxtSecondHolderName_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The first, middle and last name boxes of the second holder all use this handler.
            // Text in any box sets SProfileNameChange, and it is cleared only once all three boxes
            // are blank. A null NewValue leaves the flag as it was.
            if (FirstName.Equals("First Holder Name") || FirstName.Equals("IsWithoutDP"))
            {
                if (e.NewValue != null)
                {
                    if (!e.NewValue.ToString().Trim().Equals(string.Empty))
                    {
                        DataContextSource.SProfileNameChange = true;
                        SetisRequiredProfileChange(true, "2");
                    }
                    else if (e.NewValue.ToString().Trim().Equals(string.Empty)
                        && string.IsNullOrWhiteSpace(Convert.ToString(ctxtSecondHolderName.EditValue))
                        && string.IsNullOrWhiteSpace(Convert.ToString(ctxtSecondMiddleName.EditValue))
                        && string.IsNullOrWhiteSpace(Convert.ToString(ctxtSecondLastName.EditValue)))
                    {
                        DataContextSource.SProfileNameChange = false;
                        SetisRequiredProfileChange(false, "2");
                    }
                }
            }
        }

        /// <summary>
        /// Follows the second-holder pattern, but text sets TProfileNameChange only when FirstName
        /// is "IsWithoutDP". In "First Holder Name" mode typing leaves the flag unchanged, though
        /// blanking all three boxes still resets it.
        /// </summary>
        private void ctxtThirdHolderName_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (FirstName.Equals("First Holder Name") || FirstName.Equals("IsWithoutDP"))
            {
                if (e.NewValue != null)
                {
                    if (!e.NewValue.ToString().Trim().Equals(string.Empty) && FirstName.Equals("IsWithoutDP"))
                    {
                        DataContextSource.TProfileNameChange = true;
                        SetisRequiredProfileChange(true, "3");
                    }
                    else if (e.NewValue.ToString().Trim().Equals(string.Empty)
                        && string.IsNullOrWhiteSpace(Convert.ToString(ctxtThirdHolderName.EditValue))
                        && string.IsNullOrWhiteSpace(Convert.ToString(ctxtThirdMiddleName.EditValue))
                        && string.IsNullOrWhiteSpace(Convert.ToString(ctxtThirdLastName.EditValue)))
                    {
                        DataContextSource.TProfileNameChange = false;
                        SetisRequiredProfileChange(false, "3");
                    }
                }
            }
        }

        #endregion Events

        #region Function

        /// <summary>
        /// Expects four fields joined by "~!|". Fewer fields throw IndexOutOfRangeException, and
        /// the two middle fields must parse as booleans, so an empty one throws FormatException.
        /// Example: "~!|False~!|True~!|X" gives FirstName "First Holder Name", IsWithoutDP false,
        /// IsSignatureFKYC true and BOFlags "X". Whenever it returns, the result is true.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            string[] oarrAddress = CurrCRUDState.Split(new string[] { "~!|" }, StringSplitOptions.None);
            FirstName = oarrAddress[0].Equals(string.Empty) ? "First Holder Name" : oarrAddress[0];
            IsWithoutDP = Convert.ToBoolean(oarrAddress[1]);
            IsSignatureFKYC = Convert.ToBoolean(oarrAddress[2]);
            BOFlags = oarrAddress[3];
            // For a refused holder, the name fields and the upload button are locked at once; in
            // the two permitted modes their state is left to the checkboxes.
            if (!FirstName.Equals("First Holder Name") && !FirstName.Equals("IsWithoutDP"))
            {
                SetControlEditable(true, "1");
                SetControlEditable(true, "File");
            }
            return true;
        }

        /// <summary>
        /// value is written to IsReadOnly, so true locks and false unlocks. For "1", a second or
        /// third holder box whose model name is blank is forced read-only whatever value is, and
        /// nothing here makes it editable again. For example, with SecondName empty, unlocking
        /// still leaves ctxtSecondHolderName read-only. Any other key does nothing.
        /// </summary>
        private void SetControlEditable(Boolean value, String tcControl)
        {
            if (tcControl.Equals("1"))
            {
                if (DataContextSource != null)
                {
                    DataContextSource.IsReadOnly = value;
                    if (string.IsNullOrWhiteSpace(DataContextSource.SecondName))
                        ctxtSecondHolderName.IsReadOnly = true;
                    if (string.IsNullOrWhiteSpace(DataContextSource.SMiddleName))
                        ctxtSecondMiddleName.IsReadOnly = true;
                    if (string.IsNullOrWhiteSpace(DataContextSource.SLastName))
                        ctxtSecondLastName.IsReadOnly = true;
                    if (string.IsNullOrWhiteSpace(DataContextSource.ThirdName))
                        ctxtThirdHolderName.IsReadOnly = true;
                    if (string.IsNullOrWhiteSpace(DataContextSource.TMiddleName))
                        ctxtThirdMiddleName.IsReadOnly = true;
                    if (string.IsNullOrWhiteSpace(DataContextSource.TLastName))
                        ctxtThirdLastName.IsReadOnly = true;
                }
            }
            if (tcControl.Equals("File"))
            {
                if (btnUploader != null)
                    btnUploader.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Only the two permitted modes may pick a file. The filter is five description|pattern
        /// pairs joined by "|", and the first, covering all supported types, is the default.
        /// SignFileName receives UploadFile's result (the path, an empty string or null), and a
        /// cancelled dialog leaves it unchanged. Errors are logged, not shown.
        /// </summary>
        private void btnUploader_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FirstName.Equals("First Holder Name") || FirstName.Equals("IsWithoutDP"))
                {
                    string fileType = string.Empty;
                    fileType += "ALL supported Files (*.png;*.jpeg;*.jpg;*.pdf;*.tif;*.tiff)|*.png;*.jpeg;*.jpg;*.pdf;*.tif;*.tiff";
                    fileType += "|";
                    fileType += "Tagged Image File (*.tif;*.tiff)|*.tif;*.tiff";
                    fileType += "|";
                    fileType += "Portable Document Format (*.pdf)|*.pdf";
                    fileType += "|";
                    fileType += "JPEG Image (*.jpeg;*.jpg)|*.jpeg;*.jpg";
                    fileType += "|";
                    fileType += "PNG Image (*.png)|*.png";
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Filter = fileType;
                    bool? result = dlg.ShowDialog();
                    if (result == true)
                    {
                        DataContextSource.SignFileName = UploadFile(dlg.OpenFile(), dlg.FileName, "btnSignature");
                    }
                }
                else
                {
                    // The refusal text depends on IsSignatureFKYC: without it, the request-order
                    // message; with it, the not-allowed message naming FirstName.
                    if (!IsSignatureFKYC)
                    {
                        MyMessageHelper.ShowMessageAlert("Please create a request for Surname followed by First Name change/ First Name change");
                    }
                    else
                    {
                        MyMessageHelper.ShowMessageAlert(FirstName + " Client Profile Change not allowed");
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Copies the whole stream into memory and starts an upload only if the stream is shorter
        /// than 8202 bytes: a 8201-byte file uploads, while 8202 bytes shows the size message. It
        /// returns FileName as soon as the upload starts, not when it ends. A file that is too
        /// large gives an empty string, and any exception is logged and gives null.
        /// </summary>
        public string UploadFile(Stream _Stream, string FileName, string tcButton)
        {
            try
            {
                Stream precompiledStream = null;
                precompiledStream = _Stream;

                byte[] imageContent;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    precompiledStream.CopyTo(memoryStream);
                    imageContent = memoryStream.ToArray();
                }
                if (precompiledStream != null && precompiledStream.Length < 8202)
                {
                    Uploader uploader = new Uploader(FileName, imageContent);
                    uploader.UploadError += new EventHandler<UploadErrorEventArgs>(UploadProgressBar_UploadError);
                    uploader.StartUpload();
                    uploader.FileUploadCompleted += new EventHandler<UploadItemEventArgs>(UploadProgressBar_FileUploadCompleted);
                    return FileName;

                }
                else
                {
                    MyMessageBox oMsg = MyMessageHelper.ShowMessage("Please browse file whose size should be less the 8KB", null);
                    return "";
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Empty, so upload completion triggers no action.
        /// </summary>
        private void UploadProgressBar_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
        }

        /// <summary>
        /// A failed upload only shows the uploader's error text; the file name already returned to
        /// the caller stays in place.
        /// </summary>
        void UploadProgressBar_UploadError(object sender, UploadErrorEventArgs e)
        {
            AppControls.MyMessageBox oMyMessageBox = AppControls.MyMessageHelper.ShowMessage(e.Message, null);
        }

        /// <summary>
        /// Key "1" is the first holder, "2" the second and "3" the third. Each key marks only the
        /// first and last name boxes, never the middle name, and null or any other key does
        /// nothing.
        /// </summary>
        public void SetisRequiredProfileChange(Boolean IsRequired, string OptionName)
        {
            String loVar = OptionName;
            if (loVar == null) return;
            if (loVar == "1")
            {
                AppControls.MyControlManager.SetIsRequired(ctxtFirstName, IsRequired);
                AppControls.MyControlManager.SetIsRequired(ctxtLastName, IsRequired);
            }
            else if (loVar == "2")
            {
                AppControls.MyControlManager.SetIsRequired(ctxtSecondHolderName, IsRequired);
                AppControls.MyControlManager.SetIsRequired(ctxtSecondLastName, IsRequired);
            }
            else if (loVar == "3")
            {
                AppControls.MyControlManager.SetIsRequired(ctxtThirdHolderName, IsRequired);
                AppControls.MyControlManager.SetIsRequired(ctxtThirdLastName, IsRequired);
            }
        }

        /// <summary>
        /// These members return only empty or null values: the panel gives no title, focus target,
        /// backstage, CRUD control or Excel parameters, and Dispose and IntializeCRUD do nothing.
        /// </summary>
        public string GetTitle()
        {
            return "";
        }

        public System.Windows.Controls.Control DefaultFocusableControl
        {
            get
            {
                return null;
            }
        }
        public void Dispose()
        {
        }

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

        public Object GetExcelParameters()
        {
            return null;
        }

        /// <summary>
        /// Loaded can fire more than once, for example when the control re-enters the visual tree.
        /// Each handler is therefore removed before it is added, keeping exactly one subscription;
        /// removing a handler that is not attached does nothing.
        /// </summary>
        private void chkPersonal_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            mCheckEdit = (CheckEdit)sender;
            mCheckEdit.Checked -= new System.Windows.RoutedEventHandler(chkPersonal_Checked);
            mCheckEdit.Unchecked -= new System.Windows.RoutedEventHandler(chkPersonal_Unchecked);
            mCheckEdit.Checked += new System.Windows.RoutedEventHandler(chkPersonal_Checked);
            mCheckEdit.Unchecked += new System.Windows.RoutedEventHandler(chkPersonal_Unchecked);
        }

        /// <summary>
        /// Same single-subscription pattern for the signature checkbox, which is kept in
        /// mCheckEdit1.
        /// </summary>
        private void chkSign_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            mCheckEdit1 = (CheckEdit)sender;
            mCheckEdit1.Checked -= new System.Windows.RoutedEventHandler(chkSignature_Checked);
            mCheckEdit1.Unchecked -= new System.Windows.RoutedEventHandler(chkSignature_Unchecked);
            mCheckEdit1.Checked += new System.Windows.RoutedEventHandler(chkSignature_Checked);
            mCheckEdit1.Unchecked += new System.Windows.RoutedEventHandler(chkSignature_Unchecked);
        }
        #endregion
    }
}
