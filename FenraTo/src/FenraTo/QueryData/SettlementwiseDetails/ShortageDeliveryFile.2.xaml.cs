/*
 * Lets the user pick where the shortage-delivery output goes (file, printer, DOS preview or window
 * preview) and a sort order, then asks a service for the output. The constructor takes the entity
 * and grid list from the parent screen and fills both combo boxes. OK writes the choices into that
 * shared entity, hides the parent's print panel and turns on its timer. It then starts one of two
 * async calls: a zip file request for non-window outputs, which ends in CreateFile, or a report
 * name request that opens a report preview. Each completion handler detaches itself, and Dispose
 * aborts any proxy that is still live.
 */
#pragma warning disable 1591

namespace FenraTo.QueryData.SettlementwiseDetails
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.IO;
    using System.Windows.Markup;
    using System.Windows.Documents;
    using Microsoft.Win32;
    using System.ServiceModel.Channels;
    using DevExpress.Xpf.Printing;
    using DevExpress.Xpf.Core;

    using AppControls;
    using Model;

    using FenraTo.QueryDataProxy;
    using BriroRex.Reports;
    using FenraTo.ReportDataProxy;

    /// <summary>
    /// Interaction logic for ShortageDeliveryFile.xaml
    /// </summary>
    public partial class ShortageDeliveryFile : BaseControl, IBaseControl
    {
        #region Private Variables
        List<Model.ShortageDeliveryGrid> _listShortageDeliveryGrid = null;
        /// <summary>
        /// Same reference as the parent screen's entity, so OkClick's edits are visible to the
        /// screen as well.
        /// </summary>
        Model.ShortageDeliveryEntity _objShortageDeliveryEntity = null;
        ShortageDeliveryScreen _objShortageDeliveryScreen = null;
        /// <summary>
        /// Both proxies are created anew on each OK click and kept in fields so the completion
        /// handlers and Dispose can reach them.
        /// </summary>
        QueryDataServiceClient _QueryDataProxy = null;
        ReportDataServiceClient _ReportProxy = null;
        #endregion

        #region Constructor
        public ShortageDeliveryFile(ShortageDeliveryScreen objShortageDeliveryScreen)
        {
            InitializeComponent();
            _CurrActionControl = navCrud;
            _objShortageDeliveryScreen = objShortageDeliveryScreen;
            _objShortageDeliveryEntity = _objShortageDeliveryScreen._objShortageDeliveryEntity;
            _listShortageDeliveryGrid = _objShortageDeliveryScreen._listShortageDeliveryGrid;
            // Runs after the parent's state is copied so the combos and OK action are set up on a
            // complete control.
            AddDefaultEntry();
        }
        #endregion

        #region Methods

        private void AddDefaultEntry()
        {
            // The action always returns true after OkClick, whether or not a request was started
            // or the file name check failed.
            navCrud.OkFunc = () => { OkClick(); return true; };
            // The name box is enabled only for FILE; the copies box is disabled for WINDOW PREVIEW
            // and DOS PREVIEW and enabled for anything else. Comparisons are case-insensitive
            // through ToUpperInvariant.
            txtFileName.IsEnabled = cboSendOutputto.Text.ToUpperInvariant() == "FILE" ? true : false;
            spNoOfCopies.IsEnabled = (cboSendOutputto.Text.ToUpperInvariant() == "WINDOW PREVIEW" || cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW") ? false : true;

            cboSendOutputto.ItemsSource = new ReportOutputTypeList();
            // Starts on the fourth entry of ReportOutputTypeList.
            cboSendOutputto.SelectedIndex = 3;

            cboOrderBy.ItemsSource = new ListOfOrderByShortage();
            cboOrderBy.SelectedIndex = 0;

        }

        /// <summary>
        /// Branches on the combo text when the result arrives, not when OK was pressed; any other
        /// text, such as WINDOW PREVIEW, does nothing.
        /// </summary>
        private void CreateFile(string gcFileName, byte[] gcFileStream)
        {
            if (cboSendOutputto.Text.ToUpperInvariant() == "FILE")
            {
                // The handler is attached to the shared MyMessageHelper.Closed event and detaches
                // itself when the confirmation closes.
                EventHandler fileHandler = null;
                fileHandler = (src, rs) =>
                {
                    MyMessageHelper.Closed -= fileHandler.Invoke;
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        SaveFileDialog dialogFile = new SaveFileDialog();
                        dialogFile.DefaultExt = "*.zip";
                        dialogFile.Filter = "All files (*.Zip)|*.Zip";
                        // For a name box holding "abc" the dialog suggests "abc.zip"; an empty box
                        // gives ".zip".
                        dialogFile.FileName = txtFileName.Text + ".zip"; // Default file name
                        dialogFile.FilterIndex = 1;
                        if (dialogFile.ShowDialog() == true)
                        {
                            // Writes the whole byte array as returned by the service; closing the
                            // writer also closes the stream opened by the dialog.
                            BinaryWriter w1 = new BinaryWriter(dialogFile.OpenFile());
                            w1.Write(gcFileStream);
                            w1.Close();
                            MyMessageHelper.ShowMessage("File Saved Successfully", "File Saved");
                        }
                    }
                };
                MyMessageHelper.Closed += fileHandler.Invoke;
                // Nothing is saved unless MyMessageHelper.CloseFlag is true when the confirmation
                // closes.
                MyMessageHelper.ShowConfirmation("Do you want to save File?");
            }
            else if (cboSendOutputto.Text.ToUpperInvariant() == "PRINTER")
            {
                PrintFactory.PrintData(gcFileName, gcFileStream, 1);
            }
            else if (cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW")
            {
                // The handler is added to the shared Closed event and removes itself when the
                // confirmation closes, the same as for the file branch.
                EventHandler dosHandler = null;
                dosHandler = (src, rs) =>
                {
                    MyMessageHelper.Closed -= dosHandler.Invoke;
                    if (MyMessageHelper.CloseFlag == true)
                    {
                        // DOS preview reuses PrintData with a different mode argument than the
                        // printer branch.
                        PrintFactory.PrintData(gcFileName, gcFileStream, 4);
                    }
                };
                MyMessageHelper.Closed += dosHandler.Invoke;
                MyMessageHelper.ShowConfirmation("Do you want to open DOS Preview?");
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Does nothing when no parent screen was given.
        /// </summary>
        private void OkClick()
        {
            if (_objShortageDeliveryScreen != null)
            {
                // Sort order is stored for every output type.
                _objShortageDeliveryEntity.OrderBy = cboOrderBy.Text;
                if (cboSendOutputto.Text.ToUpperInvariant() != "WINDOW PREVIEW")
                {
                    // These three fields are written only for non-window outputs; for WINDOW
                    // PREVIEW the entity keeps whatever values it already held.
                    _objShortageDeliveryEntity.ZipFileName = txtFileName.Text;
                    // A null EditValue converts to 0; a value outside the Int16 range throws.
                    _objShortageDeliveryEntity.NoOfCopies = Convert.ToInt16(spNoOfCopies.EditValue);
                    _objShortageDeliveryEntity.ReportType = cboSendOutputto.Text;
                    // A whitespace-only name counts as blank. Only FILE needs a name; PRINTER and
                    // DOS PREVIEW go ahead with the disabled name box left blank.
                    if (cboSendOutputto.Text.ToUpperInvariant() != "FILE" || txtFileName.Text.Trim() != "")
                    {
                        _QueryDataProxy = ServiceFactory.CreateQueryDataClient();
                        _objShortageDeliveryScreen.dxShortagePrint.Hide();
                        _objShortageDeliveryScreen.ShowTimer = true;
                        _QueryDataProxy.getShortDeliveryDosFileAsync(_objShortageDeliveryEntity);
                        _QueryDataProxy.getShortDeliveryDosFileCompleted += _QueryDataProxy_getShortDeliveryDosFileCompleted;
                    }
                    else
                    {
                        // No request is made and the dialog stays open so the name can be entered.
                        MyMessageHelper.ShowMessage("File name can not be blank.", "Required Data");
                    }
                }
                else
                {
                    // WINDOW PREVIEW asks the report service for a name instead of a zip file.
                    _objShortageDeliveryScreen.dxShortagePrint.Hide();
                    _ReportProxy = ServiceFactory.CreateReportDataClient();
                    _objShortageDeliveryScreen.ShowTimer = true;
                    _ReportProxy.GetShortageReportNameAsync(_objShortageDeliveryEntity);
                    _ReportProxy.GetShortageReportNameCompleted += _ReportProxy_GetShortageReportNameCompleted;
                }
            }
        }
       
        #endregion
        /// <summary>
        /// Reapplies the same enable rule used at startup whenever the output type changes.
        /// </summary>
        private void cboSendOutputto_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            txtFileName.IsEnabled = cboSendOutputto.Text.ToUpperInvariant() == "FILE" ? true : false;
            spNoOfCopies.IsEnabled = (cboSendOutputto.Text.ToUpperInvariant() == "WINDOW PREVIEW" || cboSendOutputto.Text.ToUpperInvariant() == "DOS PREVIEW") ? false : true;
        }

        /// <summary>
        /// Space opens the drop-down if closed and closes it if open.
        /// </summary>
        private void cboSendOutputto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (!cboSendOutputto.IsPopupOpen)
                    cboSendOutputto.IsPopupOpen = true;
                else
                    cboSendOutputto.IsPopupOpen = false;
            }
        }

        private void layoutControl1_Loaded(object sender, RoutedEventArgs e)
        {
            // Deferred through the dispatcher so focus is set after the layout has finished
            // loading.
            Dispatcher.BeginInvoke(
               new Action(() =>
               {
                   cboSendOutputto.Focus();
               }));
        }

        /// <summary>
        /// Same Space toggle as the output combo.
        /// </summary>
        private void cboOrderBy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (!cboOrderBy.IsPopupOpen)
                    cboOrderBy.IsPopupOpen = true;
                else
                    cboOrderBy.IsPopupOpen = false;
            }
        }

        /// <summary>
        /// Detaches first so the handler runs once per request; it then closes the dialog, stops
        /// the timer and re-enables OK before looking at the error.
        /// </summary>
        private void _ReportProxy_GetShortageReportNameCompleted(object sender, ReportDataProxy.GetShortageReportNameCompletedEventArgs rs)
        {
            _ReportProxy.GetShortageReportNameCompleted -= _ReportProxy_GetShortageReportNameCompleted;
            this.Close();
            _objShortageDeliveryScreen.ShowTimer = false;
            navCrud.EnableButton(ActionButtonType.Ok, true);
            // The preview is built only when ErrorHandle returns true for rs.Error.
            if (DeCompressor.ErrorHandle(rs.Error, string.Empty))
            {
                ReportPreviewModel reportModelObj = new ReportPreviewModel();
                reportModelObj.ReportName = "FenraTo.Web.Reports.ShortageDeliveryReport";
                reportModelObj.ServiceClientFactory = ReportServiceFactory.Instance;
                reportModelObj.Parameters["txtCompanyname"].Value = CurrentCompany.Companyname;
                reportModelObj.Parameters["txtFinYear"].Value = CurrentCompany.FinancialYear;
                // Addresses are trimmed before being passed; a null address would throw here.
                reportModelObj.Parameters["Address1"].Value = CurrentCompany.address1.Trim();
                reportModelObj.Parameters["Address2"].Value = CurrentCompany.address2.Trim();
                // The service's result is passed to the report as its file name.
                reportModelObj.Parameters["FileName"].Value = rs.Result;
                // Works on a copy so clearing the four filters does not change the shared entity
                // held by the parent screen.
                ShortageDeliveryEntity objShortDelCopy = _objShortageDeliveryEntity.CreateCopy();
                objShortDelCopy.NodelFilter = string.Empty;
                objShortDelCopy.PhysicalFilter = string.Empty;
                objShortDelCopy.DematFilter = string.Empty;
                objShortDelCopy.SettlementFilter = string.Empty;
                // The serialized copy is sent as Base64 text because the parameter carries a
                // string.
                Byte[] bytCustomeParameter = Serialization.Client.Serialize(objShortDelCopy);
                reportModelObj.Parameters["CustomeParameter"].Value = Convert.ToBase64String(bytCustomeParameter);
                reportModelObj.AutoShowParametersPanel = false;
                ReportProgressBar.ShowReport(reportModelObj, _objShortageDeliveryScreen);
            }
        }

        /// <summary>
        /// Unlike the report path, this handler does not close the dialog or re-enable the OK
        /// button.
        /// </summary>
        private void _QueryDataProxy_getShortDeliveryDosFileCompleted(object sender, getShortDeliveryDosFileCompletedEventArgs rs)
        {
            _QueryDataProxy.getShortDeliveryDosFileCompleted -= _QueryDataProxy_getShortDeliveryDosFileCompleted;
            _objShortageDeliveryScreen.ShowTimer = false;
            if (DeCompressor.ErrorHandle(rs.Error, string.Empty))
            {
                // The zip name returned by the service is what the printer and DOS preview
                // branches receive as the name.
                CreateFile(rs.Result.ZipName, rs.Result.ZipStream);
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Aborts any proxy created by OkClick and detaches its handler so a late reply cannot
        /// reach a disposed control, then unhooks the combo handlers and drops references to the
        /// parent's data.
        /// </summary>
        public void Dispose()
        {
            if (_QueryDataProxy != null)
            {
                _QueryDataProxy.Abort();
                _QueryDataProxy.getShortDeliveryDosFileCompleted -= _QueryDataProxy_getShortDeliveryDosFileCompleted;
            }
            if (_ReportProxy != null)
            {
                _ReportProxy.Abort();
                _ReportProxy.GetShortageReportNameCompleted -= _ReportProxy_GetShortageReportNameCompleted;
            }
            cboSendOutputto.SelectedIndexChanged -= cboSendOutputto_SelectedIndexChanged;
            cboSendOutputto.KeyDown -= cboSendOutputto_KeyDown;
            cboOrderBy.KeyDown -= cboOrderBy_KeyDown;
            _listShortageDeliveryGrid = null;
            _objShortageDeliveryEntity = null;
            _objShortageDeliveryScreen = null;
            // Clearing Content releases the visual tree of the control.
            Content = null;

        }
        #endregion

        #region IBaseControl Members
        /// <summary>
        /// No title is supplied for this dialog.
        /// </summary>
        public string GetTitle()
        {
            return null;
        }

        public Control DefaultFocusableControl
        {
            get { return cboSendOutputto; }
        }
        #endregion
        /// <summary>
        /// No back-stage or CRUD control is exposed; the OK action is wired through navCrud in
        /// AddDefaultEntry instead.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        public Operations GetCRUDControl()
        {
            return null;
        }
        #region IBaseControl Members


        /// <summary>
        /// Left empty; CRUD setup happens in AddDefaultEntry.
        /// </summary>
        public void IntializeCRUD()
        {

        }

        #endregion

        /// <summary>
        /// Offers no Excel parameters.
        /// </summary>
        public object GetExcelParameters()
        {
            return null;
        }
    }
}
#pragma warning restore 1591
