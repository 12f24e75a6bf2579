/*
 * Builds the columns of four brokerage grids when the control is constructed: a plain one and
 * breakdowns by terminal, security and client. Each Generate method writes the shared
 * pipe-separated column fields and passes them, with its own grid, to the single SearchBox's
 * Generate. Every method overwrites those fields, so each one must pass them on right after
 * setting them. A failure in any method is shown to the user as an error message, and the
 * remaining grids are still built. The IBaseControl members return empty or null values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Printing;
using AppControls;

namespace FenraTo.MainReport
{
    /// <summary>
    /// Interaction logic for TransaBrokMultiGrid.xaml
    /// </summary>
    public partial class TransaBrokMultiGrid : BaseControl, IBaseControl
    {
        /// <summary>
        /// One SearchBox instance builds the columns of all four grids.
        /// </summary>
        SearchBox mGridGenrater = new SearchBox();
        /// <summary>
        /// Each Generate method fills these lists with one entry per column in the same order; for
        /// example, the fourth terminal column has the header Terminal, the field STerminal, a
        /// width of 70 and the type C.
        /// </summary>
        string lcFieldHeader = string.Empty, lnColumnWidth = string.Empty, lcDataType = string.Empty, lcFieldName = string.Empty, lcColumnVisible = string.Empty, lcColumnSummary = string.Empty;        

        public TransaBrokMultiGrid()
        {
            InitializeComponent();
            this.GenerateBrowseBrok();
            this.GenerateBrowseTerminal();
            this.GenerateBrowseSecurity();
            this.GenerateBrowseClient();
        }

        private void GenerateBrowseBrok()
        {
            try
            {
                // The plain grid has four columns; the other three grids add one column between
                // Settlement and Brokerage.
                lcFieldHeader = "Exch|Booktype|Settlement|Brokerage";
                lnColumnWidth = "40|80|77|90";
                lcDataType = "C|C|N|N2";
                lcFieldName = "ExchCode|BookType|NVallan|Brokerage";
                lcColumnVisible = "Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N";
                mGridGenrater.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grdTrnBokerage, "");
            }
            catch (Exception ex)
            {
                // Shows the exception message, so a failure in one grid does not stop the
                // constructor from building the next one.
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void GenerateBrowseTerminal()
        {
            try
            {
                lcFieldHeader = "Exch|Booktype|Settlement|Terminal|Brokerage";
                lnColumnWidth = "40|80|77|70|90";
                lcDataType = "C|C|N|C|N2";
                lcFieldName = "ExchCode|BookType|NVallan|STerminal|Brokerage";
                lcColumnVisible = "Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N";
                mGridGenrater.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grdTrnBokMultiTerminal, "");
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void GenerateBrowseSecurity()
        {
            try
            {
                lcFieldHeader = "Exch|Booktype|Settlement|Security Name|Brokerage";
                lnColumnWidth = "40|80|77|150|90";
                lcDataType = "C|C|N|C|N2";
                // The security and client grids bind the same fields, AccountName included, and
                // differ only in header text and target grid.
                lcFieldName = "ExchCode|BookType|NVallan|AccountName|Brokerage";
                lcColumnVisible = "Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N";
                mGridGenrater.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grdTrnBokMultiSecurity, "");
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void GenerateBrowseClient()
        {
            try
            {
                lcFieldHeader = "Exch|Booktype|Settlement|Client Name|Brokerage";
                lnColumnWidth = "40|80|77|150|90";
                lcDataType = "C|C|N|C|N2";
                lcFieldName = "ExchCode|BookType|NVallan|AccountName|Brokerage";
                lcColumnVisible = "Y|Y|Y|Y|Y";
                lcColumnSummary = "N|N|N|N|N";
                mGridGenrater.Generate(lcFieldHeader, lcFieldName, lcColumnVisible, lnColumnWidth, lcDataType, lcColumnSummary, grdTrnBokMultiClient, "");
            }
            catch (Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// This screen has an empty title and no default focus control, and Dispose does nothing.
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

        public AppControls.MyBackStage GetBackStageControl()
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
