/*
 * Runs a turnover-with-brokerage query through brokerage.brokqry using exchange, book type,
 * settlement, date, zone, region, branch and product filters. It records the call with
 * OptionHistory and returns the result table. The constructor prepares a shared ldclasslibrary
 * through DBConnection.Initconnection. GetTurnover reads its gcErrormessage and passes it to
 * DBConnection.Kill when done.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using Velmera;

namespace DAL
{
    public class DALTurnOver
    {
        /// <summary>
        /// Holds the error text read from the shared library; only GetTurnover sets it.
        /// </summary>
        String lcErrormessage;

        Model.modUser CurrUserObj;
        ldclasslibrary oAppClassLibrary = null;

        public DALTurnOver(Model.modUser vCurrUserObj)
        {
            oAppClassLibrary = new ldclasslibrary();

            CurrUserObj = vCurrUserObj;

            string Version = DBConnection.Initconnection(CurrUserObj, oAppClassLibrary);
        }

        /// <summary>
        /// Calls the turnover query for the provided options.
        /// </summary>
        public DataTable GetTurnover(int tnEntireexchange, String tcExchangecode, int tnEntirebooktype, String tcBooktypecode,
            int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber,
            int tnAngleselection, int tnDatasessionid, String tcBackend, String tcMainstring, String tcSubstring, int tnIgnoreexchange,
            int tnSebiturnover, int tnAdjustrefund, String tcFirmFilter, int tnEntireZone, String tcZonefilter, int tnEntireregion,
            String tcRegionfilter, int tnEntirebranch, String tcBranchFilter, int tnEntireProduct, String tcProductFilter, int tnInclstkprice, String OptType)
        {
            DataTable oCursor = null;
      
            try
            {
                // The query runs only when OptType is anything other than "GetTurnOver". For that
                // exact value oCursor stays null and the no-records path below is taken.
                if (OptType != "GetTurnOver")
                {
                    brokerage.brokqry oexec = new brokerage.brokqry();
                    // The last six arguments are fixed at 0, 0, 0, "", "", 0 rather than taken
                    // from the caller.
                    oCursor = oexec.getTurnplusbrok(tnEntireexchange,tcExchangecode,tnEntirebooktype,tcBooktypecode,
                                tnStartsettlement,tnEndSettlement,tdStartdate,tdEnddate,
                                tnIgnorefirmnumber,tnAngleselection,tnDatasessionid,tcBackend,
                                tcMainstring,tcSubstring,tnIgnoreexchange,tnSebiturnover,tnAdjustrefund,oAppClassLibrary,
                                tcFirmFilter,tnEntireZone,tcZonefilter,tnEntireregion,tcRegionfilter,tnEntirebranch,
                                tcBranchFilter,tnEntireProduct,tcProductFilter,0,0,0,"","",0);
                }

                lcErrormessage = oAppClassLibrary.gcErrormessage;
                string vProgname, vxmlstr1;
                Int32 lnProgramId;
                vxmlstr1 = "Execution of Sub Program : GetTurnOver";
                lnProgramId = 25;
                vProgname = "DALTurnOver.GetTurnover";
                dalLDClassLibrary dalLdObj = new dalLDClassLibrary(this.CurrUserObj);
                // Logging happens before the error check, so calls that fail are recorded too.
                dalLdObj.OptionHistory(vProgname, vxmlstr1, lnProgramId);


                // A library error is raised as a FaultException; there is no catch here, so it
                // reaches the caller after Kill runs.
                if (ErrorHelper.HasError(lcErrormessage)) throw new FaultException(lcErrormessage);

                // A null or empty table is reported as an information message through
                // DALException.SendMessage.
                if (oCursor == null || oCursor.Rows.Count <= 0) DALException.SendMessage("Info : No Records found");

                return oCursor;
            }
            finally
            {
                 DBConnection.Kill(oAppClassLibrary);
            }
        }
    }
}
