/*
 * Builds four selection grids for branch, trader, firm and broker when the control is constructed.
 * Each fill method writes its table, filter, join, header and ordering into the shared query
 * fields and passes them with its target grid to one SearchBox.Generate call. The fields are
 * overwritten by each fill, so after construction they hold only the broker values. An exception
 * in one fill is shown in a message box, and the remaining fills still run. The interface members
 * return empty values and perform no cleanup.
 */
using AppControls;
using DevExpress.Xpf.Grid;
using FenraTo.LDErrorWriter;
using FenraTo.MainReportProxy;
using Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FenraTo.MainReport
{
    public partial class TransaBrokMultiGrid : BaseControl, IBaseControl, IComponentConnector
    {
        #region Variable declaration

        /// <summary>
        /// One SearchBox instance generates all four grids.
        /// </summary>
        SearchBox objcomsearch = new SearchBox();
        /// <summary>
        /// These query fields are shared scratch state, set anew by each fill method just before
        /// its Generate call.
        /// </summary>
        string _mastertable = string.Empty;
        string _whereClause = string.Empty;
        string _onClause = string.Empty;
        string _headerText = string.Empty;
        string _masterorderby = string.Empty;
        string _masterdatecol = string.Empty;


        #endregion Variable declaration

        #region Constructor

        public TransaBrokMultiGrid()
        {
            InitializeComponent();
            // The fills do not depend on each other; their order only decides which values remain
            // in the shared fields.
            fillBranch();
            fillTrader();
            fillFirm();
            fillBroker();
        }

        #endregion Constructor

        #region Fill Methods

        private void fillBranch()
        {
            try
            {
                _mastertable = "tblBranch_Mst";
                // A null CActiveFlag counts as active; the branch grid takes type 2 or 3, while
                // the trader grid takes 1 or 3, so a type 3 row appears in both.
                _whereClause = "isnull(CActiveFlag,1)=1 AND (ISNULL(CTYPEFLAG,0)= 2 OR ISNULL(CTYPEFLAG,0)= 3)";
                // Joins the SCH alias's base branch column to the master code; the trader grid
                // joins its own base trader column to the same code.
                _onClause = "SCH.CHOBASEBRANCH=MST.XBRCODE";
                _headerText = "Select Branch";
                _masterorderby = "XBRCODE";
                _masterdatecol = "";
                objcomsearch.Generate(_mastertable, _headerText, _masterorderby, _whereClause, _onClause, _masterdatecol, grdCommBranch, "");
            }
            catch (Exception ex)
            {
                // The error is shown and the method returns, so the constructor goes on to the
                // next fill.
                MyMessageBox oMes = MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void fillTrader()
        {
            try
            {
                _mastertable = "tblBranch_Mst";
                _whereClause = "isnull(CActiveFlag,1)=1 AND (ISNULL(CTYPEFLAG,0)= 1 OR ISNULL(CTYPEFLAG,0)= 3)";
                _onClause = "SCH.CHOBASETRADER=MST.XBRCODE";
                _headerText = "Select Trader";
                _masterorderby = "XBRCODE";
                _masterdatecol = "";
                objcomsearch.Generate(_mastertable, _headerText, _masterorderby, _whereClause, _onClause, _masterdatecol, grdCommTrader, "");
            }
            catch (Exception ex)
            {
                MyMessageBox oMes = MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void fillFirm()
        {
            try
            {
                _mastertable = "Tbldistributer_User";
                // The firm grid has no filter and no ordering column.
                _whereClause = "";
                _onClause = "scH.ckey=mst.ckey";
                _headerText = "Select Firm";
                _masterorderby = "";
                _masterdatecol = "";
                objcomsearch.Generate(_mastertable, _headerText, _masterorderby, _whereClause, _onClause, _masterdatecol, grdCommFirm, "");
            }
            catch (Exception ex)
            {
                MyMessageBox oMes = MyMessageHelper.ShowError(ex.Message);
            }
        }

        private void fillBroker()
        {
            try
            {
                _mastertable = "TBLGBL_BROKERHO";
                // The value of DefaultFinYear is appended as text, so only brokers of that year
                // that are not terminated are listed.
                _whereClause = "ISNULL(CTERMINATEFLAG,0)<>1 and ISNULL(CFINYEAR,0)=" + DefaultFinYear + "";
                _onClause = "scH.CBROKTAGNO=mst.ISAUDCODE";
                _headerText = "Select Broker";
                _masterorderby = "";
                _masterdatecol = "";
                objcomsearch.Generate(_mastertable, _headerText, _masterorderby, _whereClause, _onClause, _masterdatecol, grdCommBroker, "");
            }
            catch (Exception ex)
            {
                MyMessageBox oMes = MyMessageHelper.ShowError(ex.Message);
            }
        }

        #endregion Fill Methods

        #region CommonBranch Methods

        public string GetTitle()
        {
            // Returns an empty title.
            return "";
        }

        public Control DefaultFocusableControl
        {
            // No control is named for default focus.
            get { return null; }
        }

        #endregion CommonBranch Methods

        #region IDisposable Members

        /// <summary>
        /// Has no cleanup.
        /// </summary>
        public void Dispose()
        {

        }


        #endregion



        /// <summary>
        /// This method and the two after it return null, and IntializeCRUD is empty.
        /// </summary>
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
