/*
 * Data access for short and net delivery reports, with the work done by Shortdelivery. Each method
 * creates a fresh Ldclass, opens a connection for the current user, checks Ldclass.gcErrormessage
 * after the call and closes the connection in its finally block, so the two methods share no
 * connection state. getNetFinaldelivery also records an OptionHistory entry under "Shortdelivery",
 * choosing the remark and module id from the angle selection.
 */
#region using namespace

using System;
using System.Data;
using Msg = DAL.DALException;
using Velmera;
using Shortage;

#endregion

namespace DAL
{
    public class dalUltimateStatusDelivery
    {
        #region global variables
        private Model.modUser _CurrentUser;
        private Velmera.ldclasslibrary Ldclass = null;
        #endregion

        #region constructor
        /// <summary>
        /// Only stores the user; the connection is opened later, inside each method.
        /// </summary>
        public dalUltimateStatusDelivery(Model.modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
        }
        private Model.modUser CurrUserObj
        {
            get { return _CurrentUser; }
            set { _CurrentUser = value; }
        }
        #endregion

        #region Net final Overall Function 04.05.2020
        public System.Data.DataTable getNetFinaldelivery(int tnAngleselection, string tcFirmFilter, DateTime tdStartdate,int tnProductgroup,string tcClientfilter,string tcScripfilter,int tnLoginfirm,string _ProductFilter)
        {
            DataTable Result = null;
            Ldclass = new ldclasslibrary();
            string havingstring = string.Empty;
            int moduleid = 5555;
            try
            {
                string errorMessage =DBConnection.Initconnection(_CurrentUser, Ldclass, true);
                Shortdelivery netfinaldelivery = new Shortdelivery();
                
                int productgroup;
                // The product group is inverted before the call: 1 becomes 0, and every other
                // value becomes 1.
                if (tnProductgroup == 1)
                    productgroup = 0;
                else productgroup = 1;
                
                // The fresh Ldclass and a new LdAddon library object are passed along with the
                // caller's filters.
                Result = netfinaldelivery.NetFinaldelivery(tnAngleselection, tcFirmFilter, tdStartdate, productgroup, tcClientfilter, tcScripfilter, Ldclass, tnLoginfirm, _ProductFilter, new LdAddon.ldclasslibrary()); 
                errorMessage = Ldclass.gcErrormessage;
                if (ErrorHelper.HasError(errorMessage))
                    throw new Exception(errorMessage);
            
                // Angle selection 2 is logged as the overall report with module id 1007; any other
                // value is logged as the final report with 1008.
                if (tnAngleselection == 2)
                {
                    havingstring = "Net Overall Delivery(3B)";
                    moduleid = 1007;
                }
                else
                {
                    havingstring = "Net Final Delivery(3B)";
                    moduleid = 1008;
                }
                dalLDClassLibrary optionhistory = new dalLDClassLibrary(_CurrentUser);
                optionhistory.OptionHistory("Shortdelivery", havingstring, moduleid);
                // The error text is checked a second time after the history entry is written; an
                // error then is thrown even though the report was built.
                errorMessage = Ldclass.gcErrormessage;
                if (ErrorHelper.HasError(errorMessage))
                    throw new Exception(errorMessage);
                return Result;
            }
            finally
            {
                DBConnection.Kill(Ldclass);
            }

        }
        #endregion

        #region Client List 07.05.20 A
        /// <summary>
        /// Gets Client List For Ultimate Delivery 07.05.2020 A
        /// </summary>
        /// <param name="_Angleselection"></param>
        /// <param name="_Ordercriteria"></param>
        /// <param name="_MainString"></param>
        /// <param name="FirmNumber"></param>
        /// <param name="tdPoadate"></param>
        /// <returns></returns>
        public System.Data.DataTable getClientList(int _Angleselection, string _Ordercriteria, string _MainString, string FirmNumber,DateTime tdPoadate)
        {
            DataTable Result = null;
            Ldclass = new ldclasslibrary();
            try
            {
                // The requested firm number overwrites the firm on _CurrentUser before connecting,
                // so the connection is opened for that firm, and the change persists after the
                // method returns.
                if (_CurrentUser.FirmNumber != FirmNumber)
                    _CurrentUser.FirmNumber = FirmNumber;
                string errorMessage = DBConnection.Initconnection(_CurrentUser, Ldclass, true);
                Shortdelivery Shorage = new Shortdelivery();
                // Passes ordering type 0, the key "FIRMNUMBER" and two empty filter strings, along
                // with the caller's angle selection, order criteria, main string and date.
                Result = Shorage.getClientlisttable(_Angleselection, 0, "FIRMNUMBER", _Ordercriteria, _MainString,string.Empty, "", Ldclass, tdPoadate);
                errorMessage = Ldclass.gcErrormessage;
                if (ErrorHelper.HasError(errorMessage))
                    throw new Exception(errorMessage);

                return Result;
            }
            finally
            {
                DBConnection.Kill(Ldclass);
            }
        }
        #endregion
    }
}
