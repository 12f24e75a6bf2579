/*
 * Shows a client's uploaded documents in one grid and, for a chosen row, their detail records in a
 * second grid, with non-PDF files drawn in an image control. Getdata starts an async service call,
 * and its completion handler fills the upload grid. The user ticks either the form-view or the
 * doc-view box on a row and clicks OK, which sends that row to the service and fills the detail
 * grid with the reply. Each async call subscribes its completion handler, which unsubscribes
 * itself and turns ShowTimer back off. Double-clicking a detail row builds a server URL from the
 * row's path fields.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using AppControls;
using DevExpress.Xpf.Grid;
using FenraTo.DayToDay.Sales;
using FenraTo.DayToDayProxy;
using Model;

namespace FenraTo.DayToDay.ProfileChange
{
    public partial class ViewUploadedDoc : BaseControl, IBaseControl
    {
        /// <summary>
        /// Taken from the shared ServiceProxy instance and used for both the upload-list call and
        /// the detail call.
        /// </summary>
        DayToDayServiceClient Proxy = null;
        string EditingCell = string.Empty;
        /// <summary>
        /// Replaced on each OK click by the focused upload row; that row object is what the detail
        /// request sends.
        /// </summary>
        public modUploadedDataParam _modUploadedDataParam = new modUploadedDataParam();
        public ViewUploadedDoc()
        {
            this.InitializeComponent();
            Proxy = ServiceProxy.Instance.GetProxy();
            FormatGrid();
        }
        /// <summary>
        /// Wraps the grid's ItemsSource; the getter yields null when the source is not a
        /// List&lt;modUploadedDataParam&gt;.
        /// </summary>
        public List<modUploadedDataParam> _UploadedDataList
        {
            get { return viewUplaodedDoc.ItemsSource as List<modUploadedDataParam>; }
            set
            {
                viewUplaodedDoc.ItemsSource = value;
            }
        }
        public List<modUploadedDataParam> _DetailsDataList
        {
            get { return viewDocDetails.ItemsSource as List<modUploadedDataParam>; }
            set { viewDocDetails.ItemsSource = value; }
        }
        private void FormatGrid()
        {
            try
            {
                String CAPTION = string.Empty;
                String MESSAGE = string.Empty;
                String MESSAGE1 = string.Empty;
                String TTEM = string.Empty;
                String MESSAGE2 = string.Empty;
                String DisplayMask = string.Empty;
                SearchBox obj = new SearchBox();
                CAPTION = "view_uploaded_doc";
                MESSAGE = "view_uploaded_doc";
                MESSAGE1 = "MSG_LBL_CANT_BEEMPTY";
                TTEM = "details";
                DisplayMask = "NumericMask";
                MESSAGE2 = "LBL_SEARCH";
                // Configures the upload grid by passing these resource keys to SearchBox.Generate.
                obj.Generate(CAPTION, MESSAGE, DisplayMask, TTEM, MESSAGE1, MESSAGE2, viewUplaodedDoc, "");
                // Runs after Generate so these checkbox templates take the place of the two flag
                // columns' templates; a missing column or resource throws and ends up in the catch
                // below.
                viewUplaodedDoc.Columns["ISFORMVIEW"].CellTemplate = this.Resources["checkedTemplate"] as DataTemplate;
                viewUplaodedDoc.Columns["ISDOCVIEW"].CellTemplate = this.Resources["DocViewChk"] as DataTemplate;

                String CAPTION1 = string.Empty;
                String MESSAGE3 = string.Empty;
                String MESSAGE4 = string.Empty;
                String TTEM1 = string.Empty;
                String MESSAGE5 = string.Empty;
                String DisplayMask1 = string.Empty;
                SearchBox obj1 = new SearchBox();
                CAPTION1 = "description";
                MESSAGE3 = "description";
                MESSAGE4 = "MSG_LBL_CANT_BEEMPTY";
                DisplayMask1 = "Default";
                TTEM1 = "details";
                MESSAGE5 = "LBL_SEARCH";
                obj1.Generate(CAPTION1, MESSAGE3, DisplayMask1, TTEM1, MESSAGE4, MESSAGE5, viewDocDetails, "");
            }
            catch (Exception exp)
            {
                // A failure while formatting is only shown as a message, so the constructor still
                // finishes.
                MyMessageHelper.ShowError(exp.Message);
            }
        }

        public void Getdata(string vClientCode, int vTransNo, string tcFormnumber)
        {
            // On a null or empty client code nothing is requested and the busy indicator stays
            // off.
            if (!string.IsNullOrEmpty(vClientCode))
            {
                ShowTimer = true;
                Proxy.getUploadedDocAsync(vClientCode, vTransNo, tcFormnumber);
                // The completion handler removes this subscription itself, so each request adds
                // one handler and that handler removes it when the reply arrives.
                Proxy.getUploadedDocCompleted += new EventHandler<getUploadedDocCompletedEventArgs>(_Proxy_getUploadedDocCompleted);
            }
        }
        private void tileOk_Click(object sender, EventArgs e)
        {
            // The "as" cast leaves null when the focused row is not a modUploadedDataParam, and
            // the check below then does nothing.
            _modUploadedDataParam = uploadedDocView.FocusedRowData.Row as modUploadedDataParam;
            if (_modUploadedDataParam != null && (_modUploadedDataParam.IsDocView == true || _modUploadedDataParam.IsFormView == true))
            {
                // Exactly one flag must be set: both set shows a message and stops, while only
                // IsDocView or only IsFormView sends the request.
                if (_modUploadedDataParam.IsDocView == true && _modUploadedDataParam.IsFormView == true)
                {
                    MyMessageBox messageBox = MyMessageHelper.ShowMessage("select_form_view_only", null);

                    return;
                }
                ShowTimer = true;
                Proxy.GetDocDetailsDataAsync(_modUploadedDataParam);
                Proxy.GetDocDetailsDataCompleted += new EventHandler<GetDocDetailsDataCompletedEventArgs>(_Proxy_GetDocDetailsDataCompleted);
            }
        }

        private void viewUplaodedDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Copies the edited checkbox value into the row object so the flags read on OK match
            // the grid; Convert.ToBoolean turns a null value into false.
            modUploadedDataParam editedRow = e.Row as modUploadedDataParam;
            if (editedRow == null)
            {
                return;
            }
            if (e.Column.FieldName == "ISFORMVIEW")
            {
                editedRow.IsFormView = Convert.ToBoolean(e.Value);
            }
            else if (e.Column.FieldName == "ISDOCVIEW")
            {
                editedRow.IsDocView = Convert.ToBoolean(e.Value);
            }
        }

        private void viewDocDetails_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // The focused handle is checked, but the row itself is read from SelectedItem.
            if (viewDocDetails.IsValidRowHandle(viewDocDetails.View.FocusedRowHandle))
            {
                modUploadedDataParam modUploadedSelectedDataParam = (modUploadedDataParam)viewDocDetails.SelectedItem;

                // The test finds "pdf" anywhere in the lower-cased name, so both "scan.PDF" and
                // "pdfnotes.jpg" take this branch, which builds the path but displays nothing.
                if (!String.IsNullOrWhiteSpace(modUploadedSelectedDataParam.CFILENAME) && modUploadedSelectedDataParam.CFILENAME.ToLower().Contains("pdf"))
                {
                    Uri uri = new Uri(((BriroRex.App)Application.Current).Host + string.Format("/Data/documents/upload/{0}/{1}/{2}", modUploadedSelectedDataParam.CFILEPATH, modUploadedSelectedDataParam.NTRANNUMBER, modUploadedSelectedDataParam.NCOMMONCLIENTNUMBER));
                    string fileName = uri.OriginalString.ToLower() + modUploadedSelectedDataParam.CFILENAME;
                }
                else
                {
                    Uri uri = new Uri(((BriroRex.App)Application.Current).Host + string.Format("/Data/documents/upload/{0}/{1}/{2}", modUploadedSelectedDataParam.CFILEPATH, modUploadedSelectedDataParam.NTRANNUMBER, modUploadedSelectedDataParam.NCOMMONCLIENTNUMBER));
                    // Only the URL part is lower-cased, and the file name is added with no
                    // separator: path "A", transaction 5, client 9 and file "X.jpg" give
                    // ".../upload/a/5/9X.jpg".
                    string fileName = uri.OriginalString.ToLower() + modUploadedSelectedDataParam.CFILENAME;
                    Uri uri1 = new Uri(fileName);
                    // The bitmap is loaded from the server address built above.
                    extendedImage.ImageSource = new System.Windows.Media.Imaging.BitmapImage(uri1);
                }
            }
        }

        private void viewUplaodedDoc_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
        }

        private void viewUplaodedDoc_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Same flag copy as CellValueChanged, run while the edit is in progress so the row
            // reflects the checkbox before the edit commits.
            modUploadedDataParam editedRow = e.Row as modUploadedDataParam;
            if (editedRow == null)
            {
                return;
            }
            if (e.Column.FieldName == "ISFORMVIEW")
            {
                editedRow.IsFormView = Convert.ToBoolean(e.Value);
            }
            else if (e.Column.FieldName == "ISDOCVIEW")
            {
                editedRow.IsDocView = Convert.ToBoolean(e.Value);
            }
        }

        #region "Proxy"
        private void _Proxy_getUploadedDocCompleted(object sender, getUploadedDocCompletedEventArgs e)
        {
            // The indicator is cleared and the handler detached before any error check, so both
            // happen on failure too.
            ShowTimer = false;
            Proxy.getUploadedDocCompleted -= new EventHandler<getUploadedDocCompletedEventArgs>(_Proxy_getUploadedDocCompleted);
            List<modUploadedDataParam> _UploadedResultList = null;

            // The grid is replaced only when the error check and the extraction both succeed;
            // otherwise it keeps its previous list.
            if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.ExtractData(e.Result, e.Error, out _UploadedResultList))
            {
                _UploadedDataList = _UploadedResultList;
            }
        }

        private void _Proxy_GetDocDetailsDataCompleted(object sender, GetDocDetailsDataCompletedEventArgs e)
        {
            Proxy.GetDocDetailsDataCompleted -= new EventHandler<GetDocDetailsDataCompletedEventArgs>(_Proxy_GetDocDetailsDataCompleted);
            ShowTimer = false;
            // This ErrorHandle overload gets the control as well, and the same two checks as the
            // list handler follow; the detail grid changes only when all of them pass.
            if (DeCompressor.ErrorHandle(this, e.Error, string.Empty))
            {
                List<modUploadedDataParam> _UploadedResultList = null;

                if (DeCompressor.ErrorHandle(e.Error, string.Empty) && DeCompressor.ExtractData(e.Result, e.Error, out _UploadedResultList))
                {
                    _DetailsDataList = _UploadedResultList;
                }
            }
        }

        #endregion

        public string GetTitle()
        {
            // A resource key, in the same style as the grid captions, not display text.
            return "uploaded_doc_list";
        }

        /// <summary>
        /// This and the following IBaseControl members supply no focus target, backstage, CRUD
        /// control or Excel parameters, and they return null or do nothing.
        /// </summary>
        public Control DefaultFocusableControl
        {
            get
            {
                return null;
            }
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

        public void Dispose()
        {

        }
        public object GetExcelParameters()
        {
            return null;
        }
    }
}
