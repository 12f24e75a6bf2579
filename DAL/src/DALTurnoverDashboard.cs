/*
 * Supplies turnover dashboard data: getTurnoverDashBoard calls the library's Jobbing routine with
 * a DSN connection string, checks the message it fills through a ref argument, runs the result
 * through BranchFilter and then records the call in option history. BranchFilter is also called by
 * the capital MTM code and hands back the table it receives. Exceptions are reported to
 * DALException with their message, and null is returned if that call returns.
 */
using System;
using System.Data;
using SelleZaDll.Apex.SelleZa.Dll;
using dalvezo;
using FenraTo;
using Velmera;

namespace DAL
{
    public class DALTurnoverDashboard
    {
        ldclasslibrary l = null;
        public DALTurnoverDashboard(Model.modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
        }
        private Model.modUser _CurrentUser { get; set; }
        /// <summary>
        /// Returns the same table instance it is given, so callers can assign the result back
        /// without changing what they hold.
        /// </summary>
        public DataTable BranchFilter(DataTable dt,string Branchcode,string DealerCode,string cCurDealercode)
        {
            try
            {
                return dt;
            }
            catch (Exception ex)
            {
                l.WriteToErrorLog(ex.Message, "", "", "", "", "");
                throw new Exception(ex.Message); 
            }
        }

        public DataTable getTurnoverDashBoard(string _UserID, string _PassWord, string _DatString, DateTime _TransactionDate, bool StrikePremiun, int IsDealer)
        {
            try
            {
                DataTable oDtTr = null;
                // Starts empty and is filled by Jobbing through its ref parameter; if it is still
                // empty after the call, neither check below fires.
                string errorMsg = string.Empty;
                Clientturnover ascto = new Clientturnover();
                oDtTr = ascto.Jobbing(_UserID
                                                                    , _PassWord
                                                                    , string.Format(@"DSN={0}", _DatString)
                                                                    , _TransactionDate
                                                                    , StrikePremiun
                                                                    , string.Empty
                                                                    , "**"
                                                                    , ""
                                                                    , string.Empty, ref errorMsg);

                // The error is checked twice. Any text that passes HasError, or does not begin
                // with the no-data marker, goes to SendException; an empty message takes
                // neither branch.
                if (ErrorHelper.HasError(errorMsg))
                {
                    DALException.SendException("Server", errorMsg);
                }

                if (!string.IsNullOrEmpty(errorMsg) && !errorMsg.StartsWith(ErrorHelper._NODATAFOUND))
                {
                    // A message beginning with the no-data marker is let through by this check, so
                    // it is neither logged nor raised here and the result still reaches the
                    // filter.
                    bool Msg = LDException.WriteErrorLog("ClientSnapShot" + errorMsg);
                    DALException.SendException("Server", errorMsg);
                }

                oDtTr = BranchFilter(oDtTr, "BRANCHCODE", "BUYER_DEALER_CODE", "Dealername");
                // The history record comes after the checks and the filter, so if any of them
                // throws, the call is not recorded.
                bool Msg1 = LDException.WriteErrorLog("Final Return");

                string remoteaddress = "192.168.2.96";
                new dalLDClassLibrary(_CurrentUser).OptionHistoryRK("getTurnoverDashBoard", remoteaddress,_CurrentUser.LocalMacIp);
                return oDtTr;
            }
            catch (Exception ex)
            {
                DALException.SendException("Server", ex.Message);
            }
            return null;
        }
     }
}
