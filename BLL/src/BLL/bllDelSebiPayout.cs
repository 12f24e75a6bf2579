/*
 * Loads the exchange list from the DAL and returns it compressed. FOGetExchList asks
 * dalLDClassLibrary for exchange details, maps the first table through FillgetExchangemasterSC,
 * and hands the list to Compressor.Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


namespace BLL
{
    public class bllDelSebiPayout
    {
        #region Private Data
        private Model.modUser mCurrUserobj;
        #endregion Private Data


        #region Constructor

        public bllDelSebiPayout(Model.modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor

        #region Private and Protected Properties

        private Model.modUser CurrUserObj
        {
            get { return mCurrUserobj; }
            set { mCurrUserobj = value; }
        }

        #endregion Private and Protected Properties

        public Model.clsZipFile FOGetExchList()
        {
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            int checkParam = 2;
            DataSet dsTempDataSet = objLDClassLibrary.GetExchangeDetails(0, checkParam);
            // The DataSet must contain at least one table. Only the first table is mapped.
            List<Model.getExchangemaster> oDelExchgList = FillgetExchangemasterSC(dsTempDataSet.Tables[0]);
            return Compressor.Execute(oDelExchgList);
        }

        /// <summary>
        /// Builds one getExchangemaster per row, filling CODE, OPERATION, CSEGMENTPERMITTED and
        /// NPREFERENCE as strings. Other members are not set here.
        /// </summary>
        public static List<Model.getExchangemaster> FillgetExchangemasterSC(DataTable vDataTable)
        {
            List<Model.getExchangemaster> oExchList = null;
            try
            {
                oExchList = vDataTable.Rows.OfType<DataRow>().Select
                    (dr => new Model.getExchangemaster
                    {
                        CODE = !vDataTable.Columns.Contains("NCODE") ? "" : bllBase.String(dr["NCODE"]) ?? "",
                        OPERATION = !vDataTable.Columns.Contains("COPERATION") ? "" : bllBase.String(dr["COPERATION"]) ?? "",
                        CSEGMENTPERMITTED = !vDataTable.Columns.Contains("CSEGMENTPERMITTED") ? "" : bllBase.String(dr["CSEGMENTPERMITTED"]) ?? "",
                        NPREFERENCE = !vDataTable.Columns.Contains("NPREFERENCE") ? "" : bllBase.String(dr["NPREFERENCE"]) ?? "",
                    }).ToList<Model.getExchangemaster>();
            }
            finally
            {
            }
            return oExchList;
        }
    }
}
