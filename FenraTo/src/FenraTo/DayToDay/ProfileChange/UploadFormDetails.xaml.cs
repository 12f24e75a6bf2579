/*
 * Lets a user attach document files to profile-change options in an editable DevExpress grid, and
 * shows the profile's rejection reasons in a second, read-only grid. EnableControls stores the
 * CRUD state string, prepares grdImgUpload for it and, when the client's StatusFlag is "R" or "E",
 * requests rejection reasons asynchronously. In Edit or Add, each grid row is an entry in
 * _lcBlankGrid. Its first two columns use combo boxes bound to _lctblld and _lctblDocPcr, and Tab
 * or the add and delete menu items grow or shrink the list. The upload button checks the selected
 * row, reads the chosen file into memory, hands it to an Uploader and keeps only the file name on
 * the row, while CloseUpdate returns the rows that carry a file name. _lctblld must be assigned
 * before EnableControls runs in a non-View state, and chkCorr must have loaded before any row is
 * created, because the setup code reads both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using AppControls;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using FenraTo.DayToDayProxy;
using Microsoft.Win32;
using Model;
using TableView = DevExpress.Xpf.Grid.TableView;

namespace FenraTo.DayToDay.ProfileChange
{
    /// <summary>
    /// Interaction logic for UploadFormDetails.xaml
    /// </summary>
    public partial class UploadFormDetails : BaseControl, IBaseControl, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// State string set by EnableControls; edit paths match it exactly against "Edit" or "Add",
        /// so any other value, including other casing, leaves the grid read-only.
        /// </summary>
        private string crud = string.Empty;
        /// <summary>
        /// Created anew for each rejection-reason request; kept in a field so the completion
        /// handler can unsubscribe itself from the same client.
        /// </summary>
        DayToDayServiceClient _Proxy = null;

        bool llNewRow = false;

        public bool UploadLoaded = false;

        /// <summary>
        /// Backing list for grdImgUpload in every state; rows come from grdAddFunctionality,
        /// CreateRow and the SameAs copy logic, and CloseUpdate filters it.
        /// </summary>
        public ObservableCollection<modUploadoption> _lcBlankGrid =
           new ObservableCollection<modUploadoption>();

        /// <summary>
        /// Options for column 0, bound with OptionCode as the value; checking the delinking box
        /// appends an entry with code 23.
        /// </summary>
        public List<modOptionlist> _lctblld = null;
        /// <summary>
        /// Form types for column 1; OptionName is both display and value, so a row's OptionType
        /// holds the name text.
        /// </summary>
        public List<modOptionlist> _lctblDocPcr = null;
        /// <summary>
        /// Reused between setups: after each setup it refers to column 1's settings, and the next
        /// setup repurposes that instance for column 0 and creates a fresh one for column 1.
        /// </summary>
        private ComboBoxEditSettings cbComboBox = new ComboBoxEditSettings();
        /// <summary>
        /// True after an Edit or Add setup; while true, another setup keeps existing rows and
        /// appends a blank one instead of clearing first.
        /// </summary>
        private bool grdLoaded = false;
        public modCCMClientlist _modCCMClientlist = new modCCMClientlist();
        /// <summary>
        /// Captured in chkCorr_Loaded; CreateRow reads IsChecked from it, so the checkbox must have
        /// loaded before any row is added.
        /// </summary>
        public CheckEdit mCheckEdit = null;
        /// <summary>
        /// The delinking checkbox is enabled only when some entry has CREQUESTDESC equal to
        /// "Delinking Request".
        /// </summary>
        public List<modFormTypeFilterDetails> mfilter = new List<modFormTypeFilterDetails>();
        public List<modUploadoption> grdDataContextSource
        {
            // Returns null when the DataContext is not a List<modUploadoption>.
            get { return grdImgUpload.DataContext as List<modUploadoption>; }
            set
            {
                // Clearing first forces a DataContext change notification even when the same list
                // is assigned again.
                grdImgUpload.DataContext = null;
                grdImgUpload.DataContext = value;
            }
        }

        public UploadFormDetails()
        {
            InitializeComponent();
        }

        #region"Events"

        /// <summary>
        /// Only in the "Edit" state, and only with no validation error: Tab on the last visible
        /// cell of the last row adds a row and focuses its first column, and Tab on any earlier row
        /// commits the edit and moves down.
        /// </summary>
        private void grdImgUpload_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var grid = sender as GridControl;
                var view = grid.View as TableView;
                if (ShouldCreateNewRow(grid, view, e) && view.ValidationError == null && crud.Equals("Edit"))
                {
                    CreateRow();
                    view.MoveLastRow();
                    grdImgUpload.CurrentColumn = grid.Columns[0];
                }
                else if (ShouldChangeNextRowStarts(grid, view, e) && view.ValidationError == null && crud.Equals("Edit"))
                {
                    grdImgUpload.View.CommitEditing();
                    if (e.Key == Key.Return)
                        vwClImgUpload.MoveNextRow();
                    else if (e.Key == Key.Tab)
                        vwClImgUpload.MoveNextRow();
                }
            }
            catch (Exception ex)
            {
                // Any failure while handling the key is shown to the user as an error message.
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void AddRowItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateRow();
        }

        private void DeleteRowItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                // Row handle 0 is the first row; refusing to delete it keeps at least the initial
                // blank row in the grid.
                if (vwClImgUpload.FocusedRowHandle == 0)
                    MyMessageHelper.ShowMessage("First Row Details Cannot be Deleted");
                else
                    vwClImgUpload.DeleteRow(vwClImgUpload.FocusedRowHandle);
            }
        }

        private void btnUploader_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var obj = grdImgUpload.SelectedItem as modUploadoption;
                if (obj == null) return;
                // A row needs a nonzero option code and a non-blank form type before a file can be
                // chosen; a null OptionType throws here and is only logged by the catch below.
                if (obj.OptionCode == 0 || obj.OptionCode.ToString().Trim().Equals(string.Empty))
                {
                    MyMessageHelper.ShowMessage("Option Name cannot be left Blank");
                    grdImgUpload.CurrentColumn = grdImgUpload.Columns["OptionCode"];
                    return;
                }

                if (obj.OptionType.ToString().Trim().Equals(string.Empty))
                {
                    MyMessageHelper.ShowMessage("Form Type cannot be left Blank");
                    grdImgUpload.CurrentColumn = grdImgUpload.Columns["OptionType"];
                    return;
                }

                // Six description|pattern pairs joined by '|', the format OpenFileDialog.Filter
                // expects.
                string filter = string.Empty;
                filter += "JPEG Files(*.JPG;*.JPEG;*.JPE;*.JFIF)|*.JPG;*.JPEG;*.JPE;*.JFIF";
                filter += "|BMP Files (*.BMP;*.DIB;*.RLE)|*.BMP;*.DIB;*.RLE ";
                filter += "|GIF Files(*.GIF)|*.GIF";
                filter += "|TIFF Files(*.TIFF)|*.TIFF";
                filter += "|PNG Files(*.PNG)|*.PNG";
                filter += "|PDF files (*.PDF)|*.PDF";

                var openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = filter;
                var tcResult = openFileDialog1.ShowDialog();
                if (tcResult == true)
                {
                    // The size is read from disk; FileNamePath then gets only the file name
                    // without its folder, or null if reading the stream failed.
                    obj.FileSize = new System.IO.FileInfo(openFileDialog1.FileName).Length;
                    obj.FileNamePath = UploadFile(openFileDialog1.OpenFile(), openFileDialog1.FileName, "btnPath1");
                    // Writes to the focused row, so this relies on the selected item and the
                    // focused row being the same record.
                    grdImgUpload.SetCellValue(grdImgUpload.View.FocusedRowHandle, grdImgUpload.Columns["FileNamePath"],
                        obj.FileNamePath);
                    grdImgUpload.View.CommitEditing();
                }
            }
            catch (Exception ex)
            {
                // Failures here are written to the error log rather than shown.
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Loaded can fire more than once; removing the handlers before adding them keeps exactly
        /// one subscription for each event.
        /// </summary>
        private void chkCorr_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            mCheckEdit = (CheckEdit)sender;
            mCheckEdit.Checked -= mCheckEdit_Checked;
            mCheckEdit.Unchecked -= mCheckEdit_Unchecked;
            mCheckEdit.Checked += mCheckEdit_Checked;
            mCheckEdit.Unchecked += mCheckEdit_Unchecked;
            mCheckEdit.IsEnabled = mfilter.Any(x => x.CREQUESTDESC == "Delinking Request");
        }

        private void mCheckEdit_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            chkdelinkingReqeust.IsEnabled = false;
            txtRemark.IsEnabled = false;
        }

        /// <summary>
        /// Every check appends another code-23 entry. Because the box is now checked, CreateRow
        /// adds no blank row; the call rebinds the column 0 combo to the list that now includes the
        /// delinking option.
        /// </summary>
        private void mCheckEdit_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            chkdelinkingReqeust.IsEnabled = true;
            txtRemark.IsEnabled = true;
            if (_lctblld != null)
            {
                _lctblld.Add(new modOptionlist() { OptionCode = 23, OptionName = "Delinking" });
                CreateRow();
            }
        }

        /// <summary>
        /// The SameAs editor opens only on a row that already has an option code, a form type and a
        /// file name; otherwise the editor is cancelled.
        /// </summary>
        private void vwClImgUpload_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.RowHandle < 0) return;
            if (e.Row != null && e.Column.FieldName == "SameAs")
            {
                var row = e.Row as modUploadoption;
                if (row.OptionCode != 0 && !string.IsNullOrWhiteSpace(row.OptionType) &&
                    !string.IsNullOrWhiteSpace(row.FileNamePath))
                    e.Cancel = e.Handled = false;
                else
                    e.Cancel = e.Handled = true;
            }
        }

        /// <summary>
        /// Setting SameAs to true copies the row's form type, size and file name into a new row for
        /// every option in _lctblld not yet in the grid.
        /// </summary>
        private void vwClImgUpload_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Row != null)
            {
                if (e.Column.FieldName == "SameAs" && (bool)e.Value)
                {
                    foreach (var item in _lctblld)
                    {
                        // The first row with the same code as the edited row has that row's code,
                        // so this only skips the edited row's own option.
                        if (item.OptionCode != _lcBlankGrid.Where(x => x.OptionCode == ((modUploadoption)e.Row).OptionCode).FirstOrDefault().OptionCode)
                        {
                            // Each insert goes directly after the edited row, so later options end
                            // up above earlier ones: with options 5, 7 and 9 and the edited row on
                            // 5, the order becomes 5, 9, 7. The insert index uses the row handle
                            // as a list index.
                            if (!_lcBlankGrid.Any(x =>x.OptionCode==item.OptionCode))
                                 _lcBlankGrid.Insert(e.RowHandle + 1,
                                new modUploadoption()
                                {
                                    OptionCode = item.OptionCode,
                                    OptionType = ((modUploadoption)e.Row).OptionType,
                                    FileSize = ((modUploadoption)e.Row).FileSize,
                                    FileNamePath = ((modUploadoption)e.Row).FileNamePath
                                });
                        }
                    }
                    grdImgUpload.ItemsSource = _lcBlankGrid;
                }
            }
        }

        #endregion"EndEvents"

        #region"Implements"

        /// <summary>
        /// Non-View states set up the editable grid; the rejection-reason request is made for every
        /// state, and the method always returns true.
        /// </summary>
        public bool EnableControls(string CurrCRUDState)
        {
            crud = CurrCRUDState;
            if (!crud.Equals("View"))
            {
                vwClImgUpload.ShowAutoFilterRow = false;
                grdAddFunctionality();
            }
            getRejectionData();
            return true;
        }
        /// <summary>
        /// In Edit or Add, allowEditing turns editing of the first three columns on or off; in any other
        /// state they are always read-only.
        /// </summary>
        private void EnableGrd(bool allowEditing)
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (allowEditing)
                {
                    // Columns are addressed by position, so the first three columns in the markup
                    // are the ones toggled.
                    GridColumn exDatePickerCol = grdImgUpload.Columns[0];
                    GridColumn exDatePickerCol1 = grdImgUpload.Columns[1];
                    grdImgUpload.Columns[2].AllowEditing = exDatePickerCol1.AllowEditing = exDatePickerCol.AllowEditing =
                        DefaultBoolean.True;
                }
                else
                {
                    GridColumn exDatePickerCol = grdImgUpload.Columns[0];
                    GridColumn exDatePickerCol1 = grdImgUpload.Columns[1];
                    grdImgUpload.Columns[2].AllowEditing = exDatePickerCol1.AllowEditing = exDatePickerCol.AllowEditing =
                        DefaultBoolean.False;
                }
            }
            else
            {
                GridColumn exDatePickerCol = grdImgUpload.Columns[0];
                GridColumn exDatePickerCol1 = grdImgUpload.Columns[1];
                grdImgUpload.Columns[2].AllowEditing = exDatePickerCol1.AllowEditing = exDatePickerCol.AllowEditing =
                    DefaultBoolean.False;
            }
        }

        #endregion"Implementation"

        #region"Functions"

        /// <summary>
        /// In Edit or Add it adds a blank row, makes the columns editable and binds the combos. If
        /// _lctblld is empty it returns after showing a message, leaving the blank row added but
        /// not bound and grdLoaded unchanged.
        /// </summary>
        private void grdAddFunctionality()
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                if (grdLoaded.Equals(false)) _lcBlankGrid.Clear();
                _lcBlankGrid.Add(new modUploadoption()
                {
                    OptionCode = 0,
                    FileNamePath = "",
                    OptionType = ""
                });
                EnableGrd(true);
                if (_lctblld.Count > 0)
                {
                    cbComboBox.AutoComplete = true;
                    cbComboBox.PopupWidth = 200;
                    cbComboBox.ItemsSource = _lctblld;
                    cbComboBox.DisplayMember = "OptionName";
                    cbComboBox.ValueMember = "OptionCode";
                    grdImgUpload.Columns[0].EditSettings = cbComboBox;

                    // A separate instance keeps column 1 from sharing settings with column 0.
                    cbComboBox = new ComboBoxEditSettings();
                    cbComboBox.AutoComplete = true;
                    cbComboBox.PopupWidth = 200;
                    cbComboBox.ItemsSource = _lctblDocPcr;
                    cbComboBox.DisplayMember = "OptionName";
                    cbComboBox.ValueMember = "OptionName";
                    grdImgUpload.Columns[1].EditSettings = cbComboBox;
                }
                else
                {
                    MyMessageHelper.ShowMessage("You have not clicked on any Edit Options.");
                    return;
                }
                grdImgUpload.ItemsSource = _lcBlankGrid;
                vwClImgUpload.AllowEditing = true;
                grdLoaded = true;
            }
            else if (crud.Equals("View"))
            {
                // View clears all rows, makes the grid read-only and resets grdLoaded, so the next
                // Edit or Add starts from an empty list.
                vwClImgUpload.ShowAutoFilterRow = true;
                _lcBlankGrid.Clear();
                grdImgUpload.ItemsSource = _lcBlankGrid;
                vwClImgUpload.AllowEditing = false;
                EnableGrd(false);
                grdLoaded = false;
            }
        }

        /// <summary>
        /// Adds a blank row only when the delinking box is unchecked, then commits pending edits,
        /// rebinds, focuses the last row's first column and refreshes both combos.
        /// </summary>
        private void CreateRow()
        {
            if (crud.Equals("Edit") || crud.Equals("Add"))
            {
                llNewRow = true;
                // IsChecked is a bool?, so a null (indeterminate) state also evaluates false here;
                // a row is added only when it is exactly false.
                if (!mCheckEdit.IsChecked == true)
                _lcBlankGrid.Add(new modUploadoption()
                {
                    OptionCode = 0,
                    FileNamePath = "",
                    OptionType = ""
                });
                EnableGrd(true);
                grdImgUpload.View.CommitEditing();
                grdImgUpload.ItemsSource = _lcBlankGrid;
                vwClImgUpload.MoveLastRow();
                grdImgUpload.CurrentColumn = grdImgUpload.Columns[0];
                if (_lctblld.Count > 0)
                {
                    cbComboBox.AutoComplete = true;
                    cbComboBox.PopupWidth = 200;
                    cbComboBox.ItemsSource = _lctblld;
                    cbComboBox.DisplayMember = "OptionName";
                    cbComboBox.ValueMember = "OptionCode";

                    grdImgUpload.Columns[0].EditSettings = cbComboBox;
                    cbComboBox = new ComboBoxEditSettings();
                    cbComboBox.AutoComplete = true;
                    cbComboBox.PopupWidth = 200;
                    cbComboBox.ItemsSource = _lctblDocPcr;
                    cbComboBox.DisplayMember = "OptionName";
                    cbComboBox.ValueMember = "OptionName";
                    grdImgUpload.Columns[1].EditSettings = cbComboBox;
                }
                else
                {
                    MyMessageHelper.ShowMessage("Options not Defined");
                }
            }
        }

        /// <summary>
        /// True for Tab when focus is on any row other than the last visible one; focused row
        /// handles are compared against visible row positions.
        /// </summary>
        private bool ShouldChangeNextRowStarts(GridControl grid, TableView view, KeyEventArgs e)
        {
            return view.FocusedRowHandle != grid.VisibleRowCount - 1 &&
                   grdImgUpload.CurrentColumn.Visible &&
                   e.Key == Key.Tab;
        }

        /// <summary>
        /// True for Tab only when focus is on the last visible column of the last visible row.
        /// </summary>
        private bool ShouldCreateNewRow(GridControl grid, TableView view, KeyEventArgs e)
        {
            return view.FocusedRowHandle == grid.VisibleRowCount - 1 &&
                   grdImgUpload.CurrentColumn.Visible &&
                   grdImgUpload.CurrentColumn.VisibleIndex == view.VisibleColumns.Count - 1 &&
                   e.Key == Key.Tab;
        }


        /// <summary>
        /// Reads the whole stream into a byte array, starts the upload and returns the bare file
        /// name immediately, before the upload finishes; on a read failure it logs and returns
        /// null.
        /// </summary>
        public string UploadFile(Stream _Stream, string FileName, string tcButton)
        {
            try
            {
                Stream stmFile = null;
                stmFile = _Stream;
                byte[] buffer;

                using (var memoryStream = new MemoryStream())
                {
                    stmFile.CopyTo(memoryStream);
                    buffer = memoryStream.ToArray();
                }


                var ul = new Uploader(FileName, buffer);
                // Handlers are attached before StartUpload so errors raised during the upload
                // reach UploadProgressBar_UploadError.
                ul.UploadError += UploadProgressBar_UploadError;
                ul.FileUploadCompleted += UploadProgressBar_FileUploadCompleted;
                ul.StartUpload();
                return Path.GetFileName(FileName);
            }
            catch (Exception ex)
            {
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        private void UploadProgressBar_FileUploadCompleted(object sender, DevExpress.Xpf.Controls.UploadItemEventArgs e)
        {
        }

        /// <summary>
        /// Keeps rows whose FileNamePath is not the empty string, so a row whose upload returned
        /// null is still included.
        /// </summary>
        public List<modUploadoption> CloseUpdate()
        {
            var _lcupdateData = _lcBlankGrid.Where(x => x.FileNamePath != string.Empty);
            return new List<modUploadoption>(_lcupdateData);
        }

        /// <summary>
        /// Only profiles with StatusFlag "R" or "E" trigger the request; ShowTimer stays on until
        /// the completion handler runs.
        /// </summary>
        private void getRejectionData()
        {
            if (_modCCMClientlist != null)
            {
                if (_modCCMClientlist.StatusFlag.Equals("R") || _modCCMClientlist.StatusFlag.Equals("E"))
                {
                    ShowTimer = true;
                    _Proxy = ServiceFactory.CreateDayToDayClient();
                    _Proxy.ProfileRejectionReasonAsync(_modCCMClientlist, crud);
                    _Proxy.ProfileRejectionReasonCompleted += _Proxy_ProfileRejectionReasonCompleted;
                }
            }
        }

        /// <summary>
        /// Turns off the busy indicator and shows the uploader's error message.
        /// </summary>
        private void UploadProgressBar_UploadError(object sender, DevExpress.Xpf.Controls.UploadErrorEventArgs e)
        {
            ShowTimer = false;
            MyMessageHelper.ShowMessage(e.Message);
        }

        /// <summary>
        /// The result is bound to grdReject as read-only only when both the error check and the
        /// result conversion succeed; otherwise the grid is left as it was.
        /// </summary>
        private void _Proxy_ProfileRejectionReasonCompleted(object sender, ProfileRejectionReasonCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.ProfileRejectionReasonCompleted -= _Proxy_ProfileRejectionReasonCompleted;
            List<modProfileRejectReason> tlRejectReason = null;
            if (DeCompressor.ErrorHandle(e.Error, "")
                && DeCompressor.Execute(e.Result, e.Error, out tlRejectReason))
            {
                grdReject.ItemsSource = tlRejectReason;
                grdReject.View.AllowEditing = false;
            }
        }

        #endregion"EndFunctions"

        #region"Global"

        /// <summary>
        /// Title text for this control; the members below return null or do nothing.
        /// </summary>
        public string GetTitle()
        {
            return "Upload Form";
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

        #endregion
    }
}
