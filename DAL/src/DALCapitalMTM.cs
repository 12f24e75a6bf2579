/*
 * Fetches the capital mark-to-market risk table from the report library, whose connection string
 * is the data string wrapped as a DSN value. It records the call in option history, writes the
 * table and its schema as XML under the application base directory, and passes a non-empty table
 * through the turnover dashboard branch filter. A library error message goes to DALException, as
 * does any exception, and null is returned if that call returns.
 */
using System;
using System.Data;
using SelleZaDll.Apex.SelleZa.Dll;
using dalvezo;
using Velmera;
using System.Data.OleDb;
using FenraTo;

namespace DAL
{
    public class DALCapitalMTM
    {
        ldclasslibrary l = null;
        /// <summary>
        /// Relative file name appended to the application base directory; WriteXml replaces that
        /// file on each call.
        /// </summary>
        string moduleName = "DalvezoDataSource.ApxSupportedTables.GridDesigner.xml";
        public DALCapitalMTM(Model.modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
        }
        private Model.modUser _CurrentUser { get; set; }
        public DataTable getCapitalMTM(string _UserID, string _PassWord, string _DatString)
        {
            try
            {
                DataTable oDtCaMTM = new DataTable();

                string remoteaddress = "192.168.2.96";
                new dalLDClassLibrary(_CurrentUser).OptionHistoryRK("getCapitalMTM", remoteaddress, _CurrentUser.LocalMacIp);

                ClsCapitalMTMRisk Ascmtm = new ClsCapitalMTMRisk();
                oDtCaMTM = Ascmtm.CapitalMTMRisk(_UserID
                                                                                , _PassWord
                                                                                , string.Format(@"DSN={0}", _DatString)
                                                                                , string.Empty
                                                                                , "**"
                                                                                , string.Empty
                                                                                , string.Empty);
                string errorMsg = Ascmtm.CapitalMTMRiskErrorMessage;

                if (ErrorHelper.HasError(errorMsg))
                {
                    DALException.SendException("Server", errorMsg);
                }

                // The name is set before WriteXml because a DataTable cannot be serialized with
                // its schema while its table name is empty.
                oDtCaMTM.TableName = "FRM_CAPITALMTMRISK";
                oDtCaMTM.WriteXml(AppDomain.CurrentDomain.BaseDirectory + moduleName, XmlWriteMode.WriteSchema);
                // An empty table skips the filter and is returned exactly as written to the file.
                if (oDtCaMTM.Rows.Count > 0)
                    oDtCaMTM = new DALTurnoverDashboard(_CurrentUser).BranchFilter(oDtCaMTM, "BRANCHCODE", "BUYER_DEALER_CODE", "Dealername");

                return oDtCaMTM;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex, ex.Message);
            }
            return null;
        }
    }
}
