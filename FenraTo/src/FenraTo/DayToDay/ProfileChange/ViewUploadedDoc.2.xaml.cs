/*
 * Shows a client's uploaded document requests in one DevExpress grid and the files behind a chosen
 * request in a second grid, and previews a file as an image on double-click. The constructor
 * builds both grids' columns. Getdata then loads the first grid through the shared service client.
 * The OK tile sends the focused row back to the service to fill the second grid. Each async call
 * attaches its completion handler when started, and the handler detaches itself when it runs.
 */
using AppControls;
using Model;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using FenraTo.DayToDayProxy;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Grid;
using BriroRex;


namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ViewUploadedDoc : BaseControl, IBaseControl
    {
        #region Variable Declaration
        /// <summary>
        /// Reads the first grid's ItemsSource back as a list, giving null when the source is
        /// anything other than a List&lt;modUploadedDataParam&gt;; setting it replaces the grid's
        /// rows.
        /// </summary>
        public List<modUploadedDataParam> _UploadedDataList
        {
            get { return grdUplaodedDoc.ItemsSource as List<modUploadedDataParam>; }
            set { grdUplaodedDoc.ItemsSource = value; }
        }

        /// <summary>
        /// Same wrapper over the details grid, which the GetDocDetailsData completion handler
        /// fills.
        /// </summary>
        public List<modUploadedDataParam> _DetailsDataList
        {
            get { return grdDocDetails.ItemsSource as List<modUploadedDataParam>; }
            set { grdDocDetails.ItemsSource = value; }
        }
        /// <summary>
        /// Created once in the constructor and shared by both service calls.
        /// </summary>
        private DayToDayServiceClient _Proxy = null;
        string cClientCode = string.Empty;
        /// <summary>
        /// Replaced by tileOk_Click with the focused row, so after a click with no focused row it
        /// holds null.
        /// </summary>
        public modUploadedDataParam _modUploadedDataParam = new modUploadedDataParam();
        #endregion

        #region Constructor
        public ViewUploadedDoc()
        {
            InitializeComponent();
            _Proxy = ServiceFactory.CreateDayToDayClient();
            GridColumnGenerator();
        }
        #endregion

        #region GenerateGridColumns
        /// <summary>
        /// Each pipe-separated string holds one entry per column, in the same order, so entry i of
        /// the header, field, type, width and flag strings describe one column. Any exception is
        /// shown as a message rather than thrown, so the constructor still finishes even if the
        /// grids are only partly built.
        /// </summary>
        private void GridColumnGenerator()
        {
            try
            {
                string cHeader = string.Empty;
                string cFieldName = string.Empty;
                string cColType = string.Empty;
                string cColWidth = string.Empty;
                string cAllowEditing = string.Empty;
                string cFixedCol = string.Empty;

                SearchBox mySB = new SearchBox();

                // Example: the third entries give the column "Firm Number", bound to CFIRMNUMBER,
                // type C, width 80, with N in both flag strings.
                cHeader = "Trans. No|Client Code|Firm Number|Option No|Request Description|Form View|Doc View";
                cFieldName = "NTRANNUMBER|NCOMMONCLIENTNUMBER|CFIRMNUMBER|NOPTIONNO|CREQUESTDESC|IsFormView|IsDocView";
                cColType = "N|N|C|N|C|K|K";
                cColWidth = "50|50|80|50|150|90|90";
                cFixedCol = "N|N|N|N|N|N|N";
                cAllowEditing = "N|N|N|N|Y|Y|Y";

                mySB.Generate(cHeader, cFieldName, cAllowEditing, cColWidth, cColType, cFixedCol, grdUplaodedDoc, "");
                // The two K-typed checkbox columns get their cell templates from this control's
                // resources; a missing key gives a null template through the as-cast.
                grdUplaodedDoc.Columns["IsFormView"].CellTemplate = base.Resources["GrdCellTemplateIsFormView"] as DataTemplate;
                grdUplaodedDoc.Columns["IsDocView"].CellTemplate = base.Resources["GrdCellTemplateIsDocView"] as DataTemplate;

                string cHeaderTwo = string.Empty;
                string cFieldNameTwo = string.Empty;
                string cColTypeTwo = string.Empty;
                string cColWidthTwo = string.Empty;
                string cAllowEditingTwo = string.Empty;
                string cFixedColTwo = string.Empty;

                SearchBox mySBTwo = new SearchBox();

                // Seven entries again, lined up the same way as for the first grid.
                cHeaderTwo = "Trans. No|Client Code|Option No|Request Description|File Name|View Type|File Path";
                cFieldNameTwo = "NTRANNUMBER|NCOMMONCLIENTNUMBER|NOPTIONNO|CREQUESTDESC|CFILENAME|CVIEWTYPE|CFILEPATH";
                cColTypeTwo = "N|N|N|C|C|C|C";
                cColWidthTwo = "50|50|50|90|180|90|90";
                cAllowEditingTwo = "N|N|N|N|N|N|N";
                cFixedColTwo = "N|N|N|N|Y|Y|N";

                mySBTwo.Generate(cHeaderTwo, cFieldNameTwo, cFixedColTwo, cColWidthTwo, cColTypeTwo, cAllowEditingTwo, grdDocDetails, "");
            }

            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        #endregion

        #region Get Data
        /// <summary>
        /// A null or empty client code does nothing. Otherwise the busy indicator is shown and the
        /// load starts; the completion handler hides it and fills the first grid.
        /// </summary>
        public void Getdata(string vClientCode, int vTransNo, string tcFormnumber)
        {
            if (!string.IsNullOrEmpty(vClientCode))
            {
                ShowTimer = true;
                _Proxy.getUploadedDocAsync(vClientCode, vTransNo, tcFormnumber);
                _Proxy.getUploadedDocCompleted += _Proxy_getUploadedDocCompleted;
            }
        }
        #endregion

        #region Ok Button Click
        /// <summary>
        /// The focused row must have exactly one checkbox ticked. With none ticked nothing happens,
        /// with both ticked a message is shown, and with one ticked the whole row is sent to the
        /// service for its file list.
        /// </summary>
        private void tileOk_Click(object sender, EventArgs e)
        {
            // The cast gives null when no row is focused, and then nothing happens. The field then
            // points at the picked row.
            _modUploadedDataParam = viewUplaodedDoc.FocusedRowData.Row as modUploadedDataParam;
            if (_modUploadedDataParam != null)
            {
                // Example: IsDocView true and IsFormView false fail both tests and reach the
                // service call.
                if (_modUploadedDataParam.IsDocView == false && _modUploadedDataParam.IsFormView == false)
                {

                }
                else if (_modUploadedDataParam.IsDocView == true && _modUploadedDataParam.IsFormView == true)
                {
                    MyMessageHelper.ShowMessage("Please Select Only One View From CheckBox", null);
                    return;
                }
                else
                {
                    ShowTimer = true;
                    _Proxy.GetDocDetailsDataAsync(_modUploadedDataParam);
                    _Proxy.GetDocDetailsDataCompleted += _Proxy_GetDocDetailsDataCompleted;
                }
            }
        }
        #endregion

        #region Is Form View CheckBox Changed
        /// <summary>
        /// Writes the checkbox into the row whose cell was edited.
        /// </summary>
        private void viewUplaodedDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only the two checkbox columns are written back here. Convert.ToBoolean turns a null
            // value into false.
            modUploadedDataParam editedRow = e.Row as modUploadedDataParam;
            if (editedRow == null)
                return;

            if (e.Column.FieldName == "IsFormView")
                editedRow.IsFormView = System.Convert.ToBoolean(e.Value);

            else if (e.Column.FieldName == "IsDocView")
                editedRow.IsDocView = System.Convert.ToBoolean(e.Value);
        }
        #endregion

        #region viewDocDetails_RowDoubleClick
        /// <summary>
        /// Acts only when the focused row handle is valid, then reads the selected item as the row
        /// to open.
        /// </summary>
        private void viewDocDetails_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (grdDocDetails.IsValidRowHandle(viewDocDetails.FocusedRowHandle))
            {
                modUploadedDataParam _modUploadedDataParam = (modUploadedDataParam)grdDocDetails.SelectedItem;
                Uri uriForOpenFolder;
                string OrginalUrl;

                // The test is case-insensitive and matches ".pdf" anywhere in the name, so
                // "scan.pdf.png" also takes this branch.
                if (!string.IsNullOrWhiteSpace(_modUploadedDataParam.CFILENAME) && _modUploadedDataParam.CFILENAME.ToLower().Contains(".pdf"))
                {
                    uriForOpenFolder = new Uri(((App)App.Current).Host + string.Format("Download/{0}/{1}_{2}/", _modUploadedDataParam.CFILEPATH, _modUploadedDataParam.NTRANNUMBER, _modUploadedDataParam.NCOMMONCLIENTNUMBER));
                    // Only the prefix, host included, is lowercased; the file name is appended as
                    // stored.
                    OrginalUrl = uriForOpenFolder.OriginalString.ToLower() + _modUploadedDataParam.CFILENAME;
                }
                else
                {
                    uriForOpenFolder = new Uri(((App)App.Current).Host + string.Format("Download/{0}/{1}_{2}/", _modUploadedDataParam.CFILEPATH, _modUploadedDataParam.NTRANNUMBER, _modUploadedDataParam.NCOMMONCLIENTNUMBER));
                    OrginalUrl = uriForOpenFolder.OriginalString.ToLower() + _modUploadedDataParam.CFILENAME;
                    // Example: CFILEPATH "Docs", NTRANNUMBER 12, NCOMMONCLIENTNUMBER 345 and
                    // CFILENAME "Scan.JPG" give host + "download/docs/12_345/Scan.JPG", with the
                    // host lowercased too.
                    uriForOpenFolder = new Uri(OrginalUrl);
                    // For names that don't match ".pdf", the built address is loaded as a bitmap
                    // and assigned as imgDocData's ImageSource.
                    ImageSource source = new BitmapImage(uriForOpenFolder);
                    imgDocData.ImageSource = source;
                }
            }
        }
        #endregion

        #region viewUplaodedDoc_ShowingEditor
        private void viewUplaodedDoc_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.Column.FieldName == "IsFormView")
            {
            }

            else if (e.Column.FieldName == "IsDocView")
            {
            }
        }
        #endregion

        #region viewUplaodedDoc_CellValueChanging
        /// <summary>
        /// Writes the checkbox into the row whose cell is being edited, so the row already holds
        /// the value while the edit is still in progress.
        /// </summary>
        private void viewUplaodedDoc_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Same write-back as the changed handler, so the row already holds the checkbox value
            // while the edit is in progress, and tileOk_Click reads it from the row.
            modUploadedDataParam editedRow = e.Row as modUploadedDataParam;
            if (editedRow == null)
                return;

            if (e.Column.FieldName == "IsFormView")
                editedRow.IsFormView = System.Convert.ToBoolean(e.Value);

            else if (e.Column.FieldName == "IsDocView")
                editedRow.IsDocView = System.Convert.ToBoolean(e.Value);
        }
        #endregion

        #region Service Completed
        /// <summary>
        /// Detaching here stops the handler piling up, so a later Getdata does not run it more than
        /// once. The grid is replaced only when the error check and the result decoding both
        /// succeed; otherwise it keeps its earlier rows.
        /// </summary>
        private void _Proxy_getUploadedDocCompleted(object sender, getUploadedDocCompletedEventArgs e)
        {
            ShowTimer = false;
            _Proxy.getUploadedDocCompleted -= _Proxy_getUploadedDocCompleted;
            List<modUploadedDataParam> lstUploaded = null;
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<modUploadedDataParam>>(e.Result, e.Error, out lstUploaded))
            {
                _UploadedDataList = lstUploaded;
            }
        }

        /// <summary>
        /// The error is checked first through the overload that takes this control, then again
        /// before decoding. The details grid changes only when all of these checks pass.
        /// </summary>
        private void _Proxy_GetDocDetailsDataCompleted(object sender, GetDocDetailsDataCompletedEventArgs e)
        {
            _Proxy.GetDocDetailsDataCompleted -= _Proxy_GetDocDetailsDataCompleted;
            ShowTimer = false;
            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                List<modUploadedDataParam> lstDetails = null;
                if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<modUploadedDataParam>>(e.Result, e.Error, out lstDetails))
                {
                    _DetailsDataList = lstDetails;
                }
            }
        }
        #endregion

        #region IBaseControl Members
        public void Dispose()
        {
        }

        /// <summary>
        /// Title returned to the host of this control.
        /// </summary>
        public string GetTitle()
        {
            return "View Uploaded Documents";
        }

        /// <summary>
        /// This and the members below return null or do nothing, so the control offers no default
        /// focus target, backstage, CRUD control or Excel parameters.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get { return null; }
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
