/*
 * A WPF user control in which the user builds a grid of rows, picks an option code and type for
 * each, and attaches an image or PDF file to it. The control also shows a read-only grid of
 * rejection reasons fetched from a service. EnableControls must be called first: it stores the
 * CRUD state ("A", "E" or "V") that every add, delete and edit path checks, seeds the rows, and
 * starts the rejection-reason request. Rows live in _lcBlankGrid, which is reassigned as the
 * grid's ItemsSource after each change. CloseUpdate hands back the rows that carry a file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using AppControls;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors;
using FenraTo.LDErrorWriter;
using DevExpress.Xpf.Controls;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.Collections.ObjectModel;
using System.Data;
using Model;
using System.IO;
using DevExpress.Xpf.Grid;
using System.Reflection;
using Microsoft.Win32;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class UploadFormDetails : BaseControl, IBaseControl
    {
        public UploadFormDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter clears DataContext before assigning, so assigning the same list instance
        /// again still makes the grid rebind.
        /// </summary>
        public List<modUploadoption> grdDataContextSource
        {
            get { return grdImgUpload.DataContext as List<modUploadoption>; }
            set
            {
                grdImgUpload.DataContext = null;
                grdImgUpload.DataContext = value;
            }
        }

        /// <summary>
        /// In add mode only, and only with no pending validation error: Tab on the last visible
        /// cell of the last row appends a row and jumps to its first column, while Tab on any other
        /// row commits the edit and moves down one row.
        /// </summary>
        private void grdImgUpload_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                GridControl grid = sender as GridControl;
                TableView view = grid.View as TableView;

                // Example: with 3 visible rows, focus on handle 2 and the current column at the
                // last visible index, Tab counts as "last cell".
                if (IsTabOnLastCell(grid, view, e) && view.ValidationError == null && strCurrentCRUDState.Equals("A"))
                {
                    AddRow();
                    view.MoveLastRow();
                    grdImgUpload.CurrentColumn = grid.Columns[0];
                }
                else if (IsTabToNextRow(grid, view, e) && view.ValidationError == null && strCurrentCRUDState.Equals("A"))
                {
                    bool IsCommitted = grdImgUpload.View.CommitEditing();
                    if (e.Key == Key.Return) { LDImg.MoveNextRow(); }
                    else if (e.Key == Key.Tab) { LDImg.MoveNextRow(); }
                }
            }
            catch (Exception ex)
            {
                MyMessageBox myMessageBox = MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void AddRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            AddRow();
        }

        /// <summary>
        /// Deleting works only in add or edit mode, and row handle 0 is refused, so the first row
        /// always stays.
        /// </summary>
        private void DeleteRowItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if (strCurrentCRUDState.Equals("A") || strCurrentCRUDState.Equals("E"))
            {
                if (LDImg.FocusedRowHandle == 0)
                {
                    MyMessageBox myMessageBox = MyMessageHelper.ShowMessage("Cannot delete first row.", null);
                }
                else
                { LDImg.DeleteRow(LDImg.FocusedRowHandle); }
            }
        }

        /// <summary>
        /// The chosen file is attached to the selected row, and only after its option code and type
        /// are filled in. Exceptions are written to the error log rather than shown.
        /// </summary>
        private void btnUploader_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                modUploadoption objUploadOption = grdImgUpload.SelectedItem as modUploadoption;

                if (objUploadOption == null)
                {
                    return;

                }
                // An OptionCode of 0 means no option has been picked yet; focus moves to that
                // column so the user can fix it.
                if (objUploadOption.OptionCode == 0 || objUploadOption.OptionCode.ToString().Trim().Equals(string.Empty))
                {
                    MyMessageBox myMessageBox = MyMessageHelper.ShowMessage("Please select option", null);
                    grdImgUpload.CurrentColumn = grdImgUpload.Columns["OptionCode"];
                    return;
                }

                else if (objUploadOption.OptionType.ToString().Trim().Equals(string.Empty))
                {
                    MyMessageHelper.ShowMessage("Please select options type", null);
                    grdImgUpload.CurrentColumn = grdImgUpload.Columns["OptionType"];
                    return;
                }

                // Each '|'-separated pair is a label and a pattern, giving six choices, with JPEG
                // offered first.
                string filter = string.Empty; filter += "Jpeg files (.jpg)|*.jpg" + "|Tif files (.tif)|*.tif" + "|Bmp files (.bmp)|*.bmp" + "|Gif files (.gif)|*.gif" + "|Png files (.png)|*.png" + "|Pdf files (.pdf)|*.pdf";
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.Filter = filter;
                if (openDialog.ShowDialog() == true)
                {
                    // The size is read from disk in bytes before upload. The stored path is only
                    // the name returned by UploadFile, or null if that call failed.
                    objUploadOption.FileSize = new FileInfo(openDialog.FileName).Length;
                    objUploadOption.FileNamePath = UploadFile(openDialog.OpenFile(), openDialog.FileName, "btnNominee_Photo");
                    // Pushing the value through SetCellValue and committing makes the grid show
                    // the new file name at once.
                    grdImgUpload.SetCellValue(grdImgUpload.View.FocusedRowHandle, grdImgUpload.Columns["FileNamePath"], objUploadOption.FileNamePath);
                    bool IsCommitted = grdImgUpload.View.CommitEditing();
                }
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stays empty until EnableControls runs, so every "A"/"E" check fails before then.
        /// </summary>
        private string strCurrentCRUDState = string.Empty;
        private bool isnonindividual = false;
        public bool UploadLoaded = false;

        /// <summary>
        /// The grid's backing rows. AddRow, AddBlankDefaultValue and the ISDEFAULT handler add to
        /// it, and CloseUpdate reads from it.
        /// </summary>
        public ObservableCollection<modUploadoption> _lcBlankGrid = new ObservableCollection<modUploadoption>();
        /// <summary>
        /// Options for the first column's combo. If this is null or empty, no editors are built and
        /// "No options available" is shown.
        /// </summary>
        public List<modOptionlist> _lctblld = null;
        public List<modOptionlist> _lctblDocPcr = null;
        private ComboBoxEditSettings optioncode = new ComboBoxEditSettings();
        /// <summary>
        /// While false, AddBlankDefaultValue clears the rows before seeding. Once set true, a later
        /// call in add or edit mode appends another blank row instead of clearing.
        /// </summary>
        private Boolean IsAddButtonClicked = false;
        public modCCMClientlist _modCCMClientlist = new modCCMClientlist();

        /// <summary>
        /// The handlers are removed before being added, so a repeated Loaded event does not
        /// subscribe them twice. AddRow reads mCheckEdit.IsChecked, so this checkbox must have
        /// loaded before any row is added.
        /// </summary>
        private void chkCorr_Loaded(object sender, RoutedEventArgs e)
        {
            mCheckEdit = (CheckEdit)sender;

            mCheckEdit.Checked -= new RoutedEventHandler(CheckEdit_Checked);
            mCheckEdit.Unchecked -= new RoutedEventHandler(CheckEdit_Unchecked);
            mCheckEdit.Checked += new RoutedEventHandler(CheckEdit_Checked);
            mCheckEdit.Unchecked += new RoutedEventHandler(CheckEdit_Unchecked);
            // The checkbox can be used only when the filter list has an entry described as
            // "Corporate Action".
            mCheckEdit.IsEnabled = mfilter.Any(filter => filter.CREQUESTDESC == "Corporate Action");
        }

        private void CheckEdit_Unchecked(object sender, RoutedEventArgs e)
        {
            chkdelinkingReqeust.IsEnabled = false;
            txtclientcode.IsEnabled = false;
        }

        /// <summary>
        /// The option with code 23 is added to the combo source once. AddRow then refreshes the
        /// editors but adds no blank row, because the box is now checked.
        /// </summary>
        private void CheckEdit_Checked(object sender, RoutedEventArgs e)
        {
            chkdelinkingReqeust.IsEnabled = true;
            txtclientcode.IsEnabled = true;
            if (this._lctblld != null)
            {
                // If the option is missing, FirstOrDefault gives null and Contains(null) is false,
                // so the add happens only then.
                if (this._lctblld.Contains(this._lctblld.Where(option => option.OptionCode == 23 && option.OptionName == "Corporate Action Form").FirstOrDefault()) == false)
                {
                    this._lctblld.Add(new modOptionlist()
                    {
                        OptionCode = 23,
                        OptionName = "Corporate Action Form"
                    });
                }
                AddRow();
            }
        }

        public CheckEdit mCheckEdit = null;
        public List<modFormTypeFilterDetails> mfilter = new List<modFormTypeFilterDetails>();

        /// <summary>
        /// The ISDEFAULT cell opens for editing only once its row has an option code, a type and a
        /// file. Special rows with negative handles are left alone.
        /// </summary>
        private void vwClImgUpload_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.RowHandle < 0)
                return;
            if (e.Row != null)
            {
                if (e.Column.FieldName == "ISDEFAULT")
                {
                    modUploadoption objUploadoption = e.Row as modUploadoption;
                    if (objUploadoption.OptionCode != 0 && !string.IsNullOrWhiteSpace(objUploadoption.OptionType) && !string.IsNullOrWhiteSpace(objUploadoption.FileNamePath))
                    {
                        e.Cancel = e.Handled = false;
                    }
                    else
                    {
                        e.Cancel = e.Handled = true;
                    }

                }
            }
        }

        /// <summary>
        /// Ticking ISDEFAULT on a row copies its type, size and file to a new row for every listed
        /// option that the grid does not have yet.
        /// </summary>
        private void vwClImgUpload_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Row != null)
            {
                if (e.Column.FieldName == "ISDEFAULT" && (bool)e.Value == true)
                {
                    foreach (modOptionlist objUploadOption in _lctblld)
                    {
                        if (objUploadOption.OptionCode != _lcBlankGrid.Where(row => row.OptionCode == ((modUploadoption)e.Row).OptionCode).FirstOrDefault().OptionCode)
                        {
                            if (!(_lcBlankGrid.Any(row => row.OptionCode == objUploadOption.OptionCode)))
                            {
                                // Every copy goes in at the same index, just below the ticked row,
                                // so later options end up above earlier ones. Example: the ticked
                                // row has option 5 and the list is 5, 7, 9; the rows below it
                                // become 9, then 7.
                                _lcBlankGrid.Insert(e.RowHandle + 1, new modUploadoption()
                                {
                                    OptionCode = objUploadOption.OptionCode,
                                    OptionType = ((modUploadoption)e.Row).OptionType,
                                    FileSize = ((modUploadoption)e.Row).FileSize,
                                    FileNamePath = ((modUploadoption)e.Row).FileNamePath
                                });
                            }
                        }
                    }
                    grdImgUpload.ItemsSource = _lcBlankGrid;
                }
            }
        }

        /// <summary>
        /// Any state other than "V" hides the auto-filter row before the grid is seeded. The
        /// rejection-reason request is started in every state, and true is returned on every path.
        /// </summary>
        public Boolean EnableControls(string CurrCRUDState)
        {
            strCurrentCRUDState = CurrCRUDState;
            if (!strCurrentCRUDState.Equals("V"))
            {
                LDImg.ShowAutoFilterRow = false;
                AddBlankDefaultValue();
            }
            BindCorrDetails();
            return true;
        }

        /// <summary>
        /// Only the first three columns are switched. They become editable in add or edit mode when
        /// the flag is true, and read-only in all other cases.
        /// </summary>
        private void gridDisAllowEditing(Boolean validation)
        {
            if ((strCurrentCRUDState.Equals("A") || strCurrentCRUDState.Equals("E")) && validation)
            {
                grdImgUpload.Columns[0].AllowEditing = DefaultBoolean.True;
                grdImgUpload.Columns[1].AllowEditing = DefaultBoolean.True;
                grdImgUpload.Columns[2].AllowEditing = DefaultBoolean.True;

            }
            else
            {
                grdImgUpload.Columns[0].AllowEditing = DefaultBoolean.False;
                grdImgUpload.Columns[1].AllowEditing = DefaultBoolean.False;
                grdImgUpload.Columns[2].AllowEditing = DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Add or edit mode seeds a blank row (OptionCode 0, empty path and type) and builds the
        /// combo editors. "V" empties the grid and makes it read-only with the auto-filter row
        /// shown.
        /// </summary>
        private void AddBlankDefaultValue()
        {
            if (strCurrentCRUDState.Equals("A") || strCurrentCRUDState.Equals("E"))
            {
                if (IsAddButtonClicked.Equals(false))
                    _lcBlankGrid.Clear();
                _lcBlankGrid.Add(new modUploadoption() { OptionCode = 0, FileNamePath = "", OptionType = "" });
                gridDisAllowEditing(true);
                if (_lctblld != null && _lctblld.Count > 0)
                {
                    optioncode.AutoComplete = true;
                    optioncode.PopupWidth = 200;
                    optioncode.ItemsSource = _lctblld;
                    optioncode.DisplayMember = "OptionName";
                    optioncode.ValueMember = "OptionCode";
                    // Column 0 displays OptionName and stores OptionCode. The fresh settings
                    // object for column 1 displays and stores OptionName taken from _lctblDocPcr.
                    grdImgUpload.Columns[0].EditSettings = optioncode;
                    optioncode = new ComboBoxEditSettings();
                    optioncode.AutoComplete = true;
                    optioncode.PopupWidth = 200;
                    optioncode.ItemsSource = _lctblDocPcr;
                    optioncode.DisplayMember = "OptionName";
                    optioncode.ValueMember = "OptionName";
                    grdImgUpload.Columns[1].EditSettings = optioncode;
                }
                else
                {
                    // Returning here leaves the blank row in the collection, but ItemsSource is
                    // not reassigned and IsAddButtonClicked stays false.
                    MyMessageHelper.ShowMessage("No options available", null);
                    return;
                }
                grdImgUpload.ItemsSource = _lcBlankGrid;
                LDImg.AllowEditing = true;
                IsAddButtonClicked = true;
            }
            else if (strCurrentCRUDState.Equals("V"))
            {
                LDImg.ShowAutoFilterRow = true;
                _lcBlankGrid.Clear();
                grdImgUpload.ItemsSource = _lcBlankGrid;
                LDImg.AllowEditing = false;
                gridDisAllowEditing(false);
                IsAddButtonClicked = false;
            }
        }

        /// <summary>
        /// A blank row is appended only while the corporate-action box is unchecked. The pending
        /// edit is committed before ItemsSource is reassigned, and focus moves to the first column
        /// of the last row.
        /// </summary>
        private void AddRow()
        {
            if (strCurrentCRUDState.Equals("A") || strCurrentCRUDState.Equals("E"))
            {
                isnonindividual = true;
                if (mCheckEdit.IsChecked == false)
                {
                    _lcBlankGrid.Add(new modUploadoption() { OptionCode = 0, FileNamePath = "", OptionType = "" });
                }
                gridDisAllowEditing(true);
                bool IsCommitted = grdImgUpload.View.CommitEditing();
                grdImgUpload.ItemsSource = _lcBlankGrid;
                LDImg.MoveLastRow();
                grdImgUpload.CurrentColumn = grdImgUpload.Columns[0];
                if (_lctblld != null && _lctblld.Count > 0)
                {
                    optioncode.AutoComplete = true;
                    optioncode.PopupWidth = 200;
                    optioncode.ItemsSource = _lctblld;
                    optioncode.DisplayMember = "OptionName";
                    optioncode.ValueMember = "OptionCode";
                    grdImgUpload.Columns[0].EditSettings = optioncode;
                    optioncode = new ComboBoxEditSettings();
                    optioncode.AutoComplete = true;
                    optioncode.PopupWidth = 200;
                    optioncode.ItemsSource = _lctblDocPcr;
                    optioncode.DisplayMember = "OptionName";
                    optioncode.ValueMember = "OptionName";
                    grdImgUpload.Columns[1].EditSettings = optioncode;
                }
                else
                {
                    MyMessageHelper.ShowMessage("No options available", null);
                }
            }
        }

        /// <summary>
        /// True for Tab when the focus is not on the last visible row, so the keydown handler
        /// commits and moves to the next row.
        /// </summary>
        private bool IsTabToNextRow(GridControl grid, TableView view, KeyEventArgs args) { return view.FocusedRowHandle != (grid.VisibleRowCount - 1) && grdImgUpload.CurrentColumn.Visible && args.Key == Key.Tab; }
        private bool IsTabOnLastCell(GridControl grid, TableView view, KeyEventArgs args) { return view.FocusedRowHandle == (grid.VisibleRowCount - 1) && grdImgUpload.CurrentColumn.Visible && grdImgUpload.CurrentColumn.VisibleIndex == view.VisibleColumns.Count - 1 && args.Key == Key.Tab; }

        /// <summary>
        /// The whole stream is read into memory and given to an Uploader, whose errors are reported
        /// through UploadProgressBar_UploadError. The method returns only the file-name part of the
        /// path, for example C:\scans\form.pdf gives form.pdf. On an exception it logs and returns
        /// null.
        /// </summary>
        public string UploadFile(Stream _Stream, string FileName, string tcButton)
        {
            try
            {

                Stream stream = null; stream = _Stream;

                byte[] data; using (MemoryStream ms = new MemoryStream()) { stream.CopyTo(ms); data = ms.ToArray(); }
                Uploader uploader = new Uploader(FileName, data);
                uploader.UploadError += UploadProgressBar_UploadError;
                uploader.FileUploadCompleted += UploadProgressBar_FileUploadCompleted;
                uploader.StartUpload();
                return Path.GetFileName(FileName);
            }
            catch (Exception ex)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }

        private void UploadProgressBar_FileUploadCompleted(object sender, UploadItemEventArgs e)
        {
        }

        /// <summary>
        /// Only rows whose path is exactly the empty string are dropped, so a row whose path is
        /// null, as left by a failed UploadFile, is kept.
        /// </summary>
        public List<modUploadoption> CloseUpdate()
        {
            IEnumerable<modUploadoption> LxResult = _lcBlankGrid.Where(row => row.FileNamePath != string.Empty);
            List<modUploadoption> lclstAddress = new List<modUploadoption>(LxResult);
            return lclstAddress;
        }

        private DayToDayProxy.DayToDayServiceClient _Proxy = null;

        /// <summary>
        /// The rejection reasons are requested only when the client's StatusFlag is "R" or "A", and
        /// the busy indicator is shown until the reply arrives.
        /// </summary>
        private void BindCorrDetails()
        {

            if (_modCCMClientlist != null)
            {
                if (_modCCMClientlist.StatusFlag.Equals("R") || _modCCMClientlist.StatusFlag.Equals("A"))
                {
                    ShowTimer = true;
                    _Proxy = new DayToDayProxy.DayToDayServiceClient();
                    _Proxy.ProfileRejectionReasonAsync(_modCCMClientlist, strCurrentCRUDState);
                    _Proxy.ProfileRejectionReasonCompleted += new EventHandler<DayToDayProxy.ProfileRejectionReasonCompletedEventArgs>(_Proxy_ProfileRejectionReasonCompleted);
                }
            }
        }

        /// <summary>
        /// Hides the busy indicator and shows the uploader's error message.
        /// </summary>
        private void UploadProgressBar_UploadError(object sender, UploadErrorEventArgs e)
        {
            ShowTimer = false;
            MyMessageBox myMessageBox = MyMessageHelper.ShowMessage(e.Message, null);
        }

        /// <summary>
        /// The handler unsubscribes itself, so each request gets one reply. The reasons are bound,
        /// read-only, only when both DeCompressor checks succeed; otherwise the grid keeps its old
        /// contents.
        /// </summary>
        private void _Proxy_ProfileRejectionReasonCompleted(object sender, DayToDayProxy.ProfileRejectionReasonCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.ProfileRejectionReasonCompleted -= new EventHandler<DayToDayProxy.ProfileRejectionReasonCompletedEventArgs>(_Proxy_ProfileRejectionReasonCompleted);
            List<modProfileRejectReason> lclstProfileRejectReason = null;
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.FZ<List<modProfileRejectReason>>(e.Result, e.Error, out lclstProfileRejectReason))
            {
                grdCorrDetails.ItemsSource = lclstProfileRejectReason;
                vwCorrDetails.AllowEditing = false;
            }
        }

        /// <summary>
        /// Returns a fixed title, while the members below return null or do nothing.
        /// </summary>
        public string GetTitle()
        {
            return "UPLOAD OPTIONS DETAILS";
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
    }
}
