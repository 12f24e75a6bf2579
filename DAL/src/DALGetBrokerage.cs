// DALGetBrokerage: the brokerage report and the company (account) list that BLLClientwiseBrokerage
// reads. The class is not in the source; its jobs are in it: the brokerage detail query is
// brokerage.brokqry.getBrokeragedetail (the same arguments BLL passes, in the same order, as
// dalTransactionBook.getBrokerage hands them on) and the company list is
// LdAddon.ldclasslibrary.getcompanylisttable (as dalISINMaster hands it on). This class hands on
// to them in DAL's manner: the session's gcErrormessage is checked with ErrorHelper and the
// session is closed afterwards.
using System;
using System.Data;
using Model;
using brokerage;
using Velmera;

namespace DAL
{
    public class DALGetBrokerage
    {
        private string ls_ErrorMessage;
        modUser CurrUserObj;
        ldclasslibrary velmeraclass = null;

        public DALGetBrokerage(modUser vCurrUserObj)
        {
            velmeraclass = new ldclasslibrary();
            CurrUserObj = vCurrUserObj;
            string ls_ConnectionstrResult = DBConnection.Initconnection(CurrUserObj, velmeraclass, true);
        }

        /// <summary>
        /// The brokerage detail rows for the given filters, as dalTransactionBook.getBrokerage reads
        /// them, with the product filter passed on. An empty result throws unless ExceptionHandle
        /// is set.
        /// </summary>
        public DataTable getBrokerage(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
            int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber,
            int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring,
            string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter,
            int tnEntirebranch, string tcBranchfilter, string lcFirmFilter, int tnEntireproduct, string tcProductfilter,
            string OptionType, string ExceptionHandle = "")
        {
            DataTable dtRetunvalue = null;
            try
            {
                brokqry brokerageQry = new brokqry();
                dtRetunvalue = brokerageQry.getBrokeragedetail(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode,
                    tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid,
                    tcBackend, tcDbfalias, tcMainstring, tcSubstring, tcTransactiontype, tnEntireZone, tcZonefilter, tnEntireregion,
                    tcRegionfilter, tnEntirebranch, tcBranchfilter, lcFirmFilter, velmeraclass, new LdAddon.ldclasslibrary(),
                    tnEntireproduct, tcProductfilter, 0, "", "", 0);

                ls_ErrorMessage = velmeraclass.gcErrormessage;
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);

                if (ExceptionHandle == "" && (dtRetunvalue == null || dtRetunvalue.Rows.Count <= 0))
                    throw new Exception("No Rows Found");

                return dtRetunvalue;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }

        /// <summary>
        /// The company (account) list: tcDbfalias names the alias and tcOrdercriteria the order,
        /// tcMainstring and tcSubstring the conditions.
        /// </summary>
        public DataTable getcompanylisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring)
        {
            try
            {
                DataTable lcursor1 = new LdAddon.ldclasslibrary().getcompanylisttable(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrdercriteria, tcMainstring, tcSubstring, velmeraclass);
                ls_ErrorMessage = velmeraclass.gcErrormessage;
                if (ErrorHelper.HasError(ls_ErrorMessage)) throw new Exception(ls_ErrorMessage);
                return lcursor1;
            }
            finally { DBConnection.Kill(velmeraclass); }
        }
    }
}
