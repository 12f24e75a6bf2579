/*
 * Provides the code-behind for a profile change request form, which lets the user ask for a change
 * to holder names, to a signature image, or to both. A single pipe-delimited state string passed
 * to EnableControls sets the mode and the two allow flags, and every checkbox, text and button
 * handler branches on them. Checking or unchecking the two checkboxes sets the change flags on the
 * bound modProfilechangeCriteria, toggles read-only state and marks the required name fields. The
 * upload button reads a chosen image, rejects files of 8202 bytes or more, and passes the bytes to
 * an Uploader.
 */
using AppControls;
using DevExpress.Xpf.Controls;
using DevExpress.Xpf.Editors;
using FenraTo.LDErrorWriter;
using Microsoft.Win32;
using Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for ProfileChangeCriteria.xaml
    /// </summary>
    public partial class ProfileChangeCriteria : BaseControl, IBaseControl
    {
        /// <summary>
        /// Current mode as parsed by EnableControls; "View" until that method is called, and
        /// handlers only change data in "Edit" or "Add".
        /// </summary>
        string crud = "View";
        public bool ProfileCriteriaLoaded = false;
        public bool NameChangeClick = false;
        /// <summary>
        /// Both allow flags come from the second and third segments of the EnableControls state
        /// string and decide which branch the checkbox handlers take.
        /// </summary>
        bool AllowNameChange = false;
        bool AllowSignChange = false;
        string EditStatus = string.Empty;

        public ProfileChangeCriteria()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed view of LayoutRoot's data context; it reads null when the context is not a
        /// modProfilechangeCriteria, and a failing set is shown to the user rather than thrown.
        /// </summary>
        public modProfilechangeCriteria DataContextSource
        {
            get
            {
                return this.LayoutRoot.DataContext as modProfilechangeCriteria;
            }
            set
            {
                try
                {
                    this.LayoutRoot.DataContext = value;
                }
                catch (Exception ex)
                {
                    MyMessageHelper.ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// The firm number is checked first, so that firm can never get a name change. When
        /// AllowNameChange is false, only Add mode acts, and other modes do nothing. When it is
        /// true, Edit acts, Add shows a pending-request message, and any other mode turns the
        /// change off again with an error.
        /// </summary>
        private void chkPersonal_Checked(object sender, RoutedEventArgs e)
        {
            if (CurrentCompany.Firmnumber != "FCL-000002")
            {
                if (!AllowNameChange)
                {
                    if (crud.Equals("Add"))
                    {
                        DataContextSource.ProfileNameChange = true;
                        // Passing false unlocks the name fields, because the first argument of
                        // EnbaleControls is the read-only value.
                        EnbaleControls(false, "Personal");
                        SetisRequiredProfileChange(true, "FirstHolder");
                    }
                }
                else if (AllowNameChange)
                {
                    if (crud.Equals("Edit"))
                    {
                        DataContextSource.ProfileNameChange = true;
                        EnbaleControls(false, "Personal");
                        SetisRequiredProfileChange(true, "FirstHolder");
                    }
                    else if (crud.Equals("Add"))
                    {
                        MyMessageHelper.ShowMessage("Previous Profile Name Change Request is Pending");
                    }
                    else
                    {
                        DataContextSource.ProfileNameChange = false;
                        EnbaleControls(true, "Personal");
                        SetisRequiredProfileChange(false, "FirstHolder");
                        MyMessageHelper.ShowError(crud + " Mode is Activated");
                    }
                }
            }
            else
            {
                DataContextSource.ProfileNameChange = false;
                EnbaleControls(true, "Personal");
                SetisRequiredProfileChange(false, "FirstHolder");
                MyMessageHelper.ShowMessageAlert("Name Change is not allowed for Commodity Firm");
            }
        }

        /// <summary>
        /// Unchecking clears the name-change flags for all three holders and drops every required
        /// mark, but only in Edit or Add; in View nothing is reset.
        /// </summary>
        private void chkPersonal_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                NameChangeClick = false;
                DataContextSource.ProfileNameChange = false;
                DataContextSource.SProfileNameChange = false;
                DataContextSource.TProfileNameChange = false;
                EnbaleControls(true, "Personal");
                SetisRequiredProfileChange(false, "FirstHolder");
                SetisRequiredProfileChange(false, "SecondHolder");
                SetisRequiredProfileChange(false, "ThirdHolder");
            }
        }

        /// <summary>
        /// Follows the same branching as chkPersonal_Checked, driven by AllowSignChange, but with
        /// no firm check and no required fields.
        /// </summary>
        private void chkSignature_Checked(object sender, RoutedEventArgs e)
        {
            if (!AllowSignChange)
            {
                if (crud.Equals("Add"))
                {
                    DataContextSource.SignatureChange = true;
                    EnbaleControls(false, "Sign");
                }
            }
            else if (AllowSignChange)
            {
                if (crud.Equals("Edit"))
                {
                    DataContextSource.SignatureChange = true;
                    EnbaleControls(false, "Sign");
                }
                else if (crud.Equals("Add"))
                {
                    MyMessageHelper.ShowMessage("Previous Signature Change Request is Pending");
                }
                else
                {
                    DataContextSource.SignatureChange = false;
                    EnbaleControls(true, "Sign");
                    MyMessageHelper.ShowError(crud + " Mode is Activated");
                }
            }
        }

        private void chkSignature_Unchecked(object sender, RoutedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                DataContextSource.SignatureChange = false;
                EnbaleControls(true, "Sign");
            }
        }

        /// <summary>
        /// A null new value changes nothing. Any non-blank value turns the second holder's change
        /// flag on. The flag is cleared only when the new value is blank and the name, middle and
        /// last editors for that holder all read blank, so emptying one field keeps the flag while
        /// the others hold text.
        /// </summary>
        private void ctxtSecondHolderName_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (e.NewValue != null)
                {
                    if (!e.NewValue.ToString().Trim().Equals(string.Empty))
                    {
                        DataContextSource.SProfileNameChange = true;
                        SetisRequiredProfileChange(true, "SecondHolder");
                    }
                    else if (e.NewValue.ToString().Trim().Equals(string.Empty)
                        && String.IsNullOrWhiteSpace(Convert.ToString(ctxtSecondHolderName.EditValue))
                        && String.IsNullOrWhiteSpace(Convert.ToString(ctxtSecondHolderMiddle.EditValue))
                        && String.IsNullOrWhiteSpace(Convert.ToString(ctxtSecondHolderLast.EditValue)))
                    {
                        DataContextSource.SProfileNameChange = false;
                        SetisRequiredProfileChange(false, "SecondHolder");
                    }
                }
            }
        }

        private void ctxtThirdHolderName_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (e.NewValue != null)
                {
                    // Unlike the second-holder handler, a non-blank value sets the flag only in
                    // Edit mode, so in Add mode typing here leaves TProfileNameChange unchanged.
                    if (!e.NewValue.ToString().Trim().Equals(string.Empty) && crud.Equals("Edit"))
                    {
                        DataContextSource.TProfileNameChange = true;
                        SetisRequiredProfileChange(true, "ThirdHolder");
                    }
                    else if (e.NewValue.ToString().Trim().Equals(string.Empty)
                        && String.IsNullOrWhiteSpace(Convert.ToString(ctxtThirdHolderName.EditValue))
                        && String.IsNullOrWhiteSpace(Convert.ToString(ctxtThirdHolderMiddle.EditValue))
                        && String.IsNullOrWhiteSpace(Convert.ToString(ctxtThirdHolderLast.EditValue)))
                    {
                        DataContextSource.TProfileNameChange = false;
                        SetisRequiredProfileChange(false, "ThirdHolder");
                    }
                }
            }
        }

        /// <summary>
        /// Expects at least four segments, mode|allowName|allowSign|status. For example,
        /// "Edit|true|false|X" gives crud "Edit", AllowNameChange true, AllowSignChange false and
        /// EditStatus "X". An empty first segment falls back to "View". Any mode other than Edit or
        /// Add makes both sections read-only.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            string[] arrVal = CurrCRUDState.Split(new string[] { "|" }, StringSplitOptions.None);

            crud = arrVal[0].Equals(string.Empty) ? "View" : arrVal[0];
            // Convert.ToBoolean accepts only "True" or "False" in any letter case and throws on
            // other text.
            AllowNameChange = Convert.ToBoolean(arrVal[1]);
            AllowSignChange = Convert.ToBoolean(arrVal[2]);
            EditStatus = arrVal[3];

            if (!crud.Equals("Edit") && !crud.Equals("Add"))
            {
                EnbaleControls(true, "Personal");

                EnbaleControls(true, "Sign");
            }
            return true;
        }

        /// <summary>
        /// p is the read-only value. For "Personal" it sets the model's IsReadOnly flag and then
        /// forces each second and third holder editor read-only when the matching model name is
        /// blank. This method never clears those editors, so they stay locked once set. The "Sign"
        /// option touches only the signature box.
        /// </summary>
        private void EnbaleControls(bool p, string OptionName)
        {
            if (OptionName.Equals("Personal"))
            {
                if (this.DataContextSource != null)
                {
                    this.DataContextSource.IsReadOnly = p;
                    if (String.IsNullOrWhiteSpace(DataContextSource.SecondName)) ctxtSecondHolderName.IsReadOnly = true;
                    if (String.IsNullOrWhiteSpace(DataContextSource.SMiddleName)) ctxtSecondHolderMiddle.IsReadOnly = true;
                    if (String.IsNullOrWhiteSpace(DataContextSource.SLastName)) ctxtSecondHolderLast.IsReadOnly = true;
                    if (String.IsNullOrWhiteSpace(DataContextSource.ThirdName)) ctxtThirdHolderName.IsReadOnly = true;
                    if (String.IsNullOrWhiteSpace(DataContextSource.TMiddleName)) ctxtThirdHolderMiddle.IsReadOnly = true;
                    if (String.IsNullOrWhiteSpace(DataContextSource.TLastName)) ctxtThirdHolderLast.IsReadOnly = true;
                }
            }

            if (OptionName.Equals("Sign"))
            {
                if (this.cTxtSignature != null) this.cTxtSignature.IsReadOnly = p;
            }
        }

        private void btnUploader_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uploading is only possible in Edit or Add mode; in any other mode the user gets
                // a message that depends on AllowSignChange.
                if (crud.Equals("Edit") || crud.Equals("Add"))
                {
                    string Filter = string.Empty;
                    Filter = "JPEG Files(*.JPG;*.JPEG;*.JPE;*.JFIF)|*.JPG;*.JPEG;*.JPE;*.JFIF";
                    Filter += "|BMP Files (*.BMP;*.DIB;*.RLE)|*.BMP;*.DIB;*.RLE ";
                    Filter += "|GIF Files(*.GIF)|*.GIF";
                    Filter += "|TIFF Files(*.TIFF)|*.TIFF";
                    Filter += "|PNG Files(*.PNG)|*.PNG";
                    OpenFileDialog dia = new OpenFileDialog();
                    dia.Filter = Filter;
                    if (dia.ShowDialog() == true)
                    {
                        // SignFileName receives whatever UploadFile returns: the path on success,
                        // "" when the file is too large, or null when an exception was logged.
                        DataContextSource.SignFileName = UploadFile(dia.OpenFile(), dia.FileName, "btnPath1");
                    }
                }
                else
                {
                    if (!AllowSignChange)
                    {
                        MyMessageHelper.ShowMessageAlert("Signature Change Request is not Allowed");
                    }
                    else
                    {
                        MyMessageHelper.ShowMessageAlert(crud + " Mode is Activated");
                    }
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Copies the whole stream into a byte array before checking its length. A 9,000-byte file
        /// fails the 8202 check, shows the size message and returns "". A smaller file is handed to
        /// a new Uploader and its name is returned right away, without waiting for the upload to
        /// finish.
        /// </summary>
        public string UploadFile(Stream _Stream, string FileName, string tcButton)
        {
            try
            {
                Stream str = null;
                str = _Stream;
                byte[] array;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    str.CopyTo(memoryStream);
                    array = memoryStream.ToArray();
                }

                if (str.Length < 8202)
                {
                    Uploader _uploader = new Uploader(FileName, array);
                    _uploader.UploadError += UploadProgressBar_UploadError;
                    _uploader.StartUpload();
                    _uploader.FileUploadCompleted += UploadProgressBar_FileUploadCompleted;
                    return FileName;
                }
                else
                {
                    MyMessageHelper.ShowMessage("File Size Should be of 8 KB");
                    return "";
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        private void UploadProgressBar_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
        }

        /// <summary>
        /// Upload failures reported by the Uploader are shown to the user and are not logged.
        /// </summary>
        private void UploadProgressBar_UploadError(object sender, UploadErrorEventArgs e)
        {
            MyMessageHelper.ShowMessage(e.Message);
        }

        /// <summary>
        /// Marks only the first and last name editors of the chosen holder; the middle name editor
        /// is never required. An unknown option name changes nothing.
        /// </summary>
        public void SetisRequiredProfileChange(bool IsRequired, string OptionName)
        {
            switch (OptionName)
            {
                case "FirstHolder":
                    MyControlManager.SetIsRequired(this.ctxtFirstHolderName, IsRequired);
                    MyControlManager.SetIsRequired(this.ctxtFirstHolderLast, IsRequired);
                    break;
                case "SecondHolder":
                    MyControlManager.SetIsRequired(this.ctxtSecondHolderName, IsRequired);
                    MyControlManager.SetIsRequired(this.ctxtSecondHolderLast, IsRequired);
                    break;
                case "ThirdHolder":
                    MyControlManager.SetIsRequired(this.ctxtThirdHolderName, IsRequired);
                    MyControlManager.SetIsRequired(this.ctxtThirdHolderLast, IsRequired);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The IBaseControl members from here down return empty or null values and do no work.
        /// </summary>
        public string GetTitle()
        {
            return "";
        }

        public Control DefaultFocusableControl
        {
            get { return null; }
        }

        public void Dispose()
        {
        }

        public MyBackStage GetBackStageControl()
        {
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

        public CheckEdit mCheckEdit = null;
        public CheckEdit mCheckEdit1 = null;
        /// <summary>
        /// The handlers are removed before they are added, so a checkbox that raises Loaded more
        /// than once still has only one subscription to each event. The sender is kept in
        /// mCheckEdit.
        /// </summary>
        private void chkPersonal_Loaded(object sender, RoutedEventArgs e)
        {
            this.mCheckEdit = (CheckEdit)sender;
            this.mCheckEdit.Checked -= new RoutedEventHandler(chkPersonal_Checked);
            this.mCheckEdit.Unchecked -= new RoutedEventHandler(chkPersonal_Unchecked);
            this.mCheckEdit.Checked += new RoutedEventHandler(chkPersonal_Checked);
            this.mCheckEdit.Unchecked += new RoutedEventHandler(chkPersonal_Unchecked);
        }

        private void chkSign_Loaded(object sender, RoutedEventArgs e)
        {
            this.mCheckEdit1 = (CheckEdit)sender;
            this.mCheckEdit1.Checked -= new RoutedEventHandler(chkSignature_Checked);
            this.mCheckEdit1.Unchecked -= new RoutedEventHandler(chkSignature_Unchecked);
            this.mCheckEdit1.Checked += new RoutedEventHandler(chkSignature_Checked);
            this.mCheckEdit1.Unchecked += new RoutedEventHandler(chkSignature_Unchecked);
        }
    }

}
