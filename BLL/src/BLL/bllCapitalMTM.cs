/*
 * Fetches a capital MTM table for a user and date string through DALCapitalMTM, maps every row to
 * a CapitalMTMEntity, and compresses the list with Compressor.Execute. The constructor stores the
 * caller's modUser for each DAL call. Any mapping failure is swallowed and becomes a null list,
 * which is still passed to the compressor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using DAL;

namespace BLL
{
    public class bllCapitalMTM
    {
        private modUser _CurrUserObj { get; set; }
        public bllCapitalMTM(modUser vCurrUserObj)
        {
            _CurrUserObj = vCurrUserObj;
        }
        #region //---[Fill CapitalMTM Model]---
        /// <summary>
        /// Several properties read columns with other names; for example, cRegionName reads
        /// CREGIONCODE and nMTMLoss reads TOTALMTM.
        /// </summary>
        private List<CapitalMTMEntity> FillModel(DataTable vDT)
        {
            // The catch also covers a null vDT, whose Rows access throws NullReferenceException,
            // and a missing column, which throws ArgumentException. Both return null.
            try
            {
                // This empty list is never returned: it is replaced by null for zero rows or by
                // the mapped list.
                List<CapitalMTMEntity> _objCapitalMTMEntity = new List<CapitalMTMEntity>();
                if (vDT.Rows.Count == 0) return null;
                _objCapitalMTMEntity = (from DataRow DR in vDT.Rows
                                        select new CapitalMTMEntity()
                                        {
                                            cRegionName = bllBase.String(DR["CREGIONCODE"]),
                                            cZoneName = bllBase.String(DR["ZONENAME"]),
                                            cBranchCode = bllBase.String(DR["BRANCHCD"]),
                                            cClientCode = bllBase.String(DR["CLIENTCODE"]),
                                            dDeposit = ModelConverters.Double(DR["DEPOSIT"]),
                                            dDepositBHC = ModelConverters.Double(DR["DEPOSITBHC"]),
                                            nMTMLossCash = ModelConverters.Double(DR["Y_MTMOnSO"]),
                                            nMTMEquityFuture = ModelConverters.Double(DR["Y_MTMOnEQFUT"]),
                                            nMTMEquityOption = ModelConverters.Double(DR["Y_MTMOnEQOPT"]),
                                            nMTMFutureCurrency = ModelConverters.Double(DR["Y_MTMOnCDXFUT"]),
                                            nMTMOptionCurrency = ModelConverters.Double(DR["Y_MTMOnCDXOPT"]),
                                            nMTMCommFut = ModelConverters.Double(DR["Y_MTMOnCOMFUT"]),
                                            nMTMCommOpt = ModelConverters.Double(DR["Y_MTMOnCOMOPT"]),
                                            nMTMTotalCurrency = ModelConverters.Double(DR["Y_TOTALMTMonCOMFUT"]),
                                            nMTMLoss = ModelConverters.Double(DR["TOTALMTM"]),
                                            nNetOpValue = ModelConverters.Double(DR["NetOpValue"]),
                                            nLongValue = ModelConverters.Double(DR["LongValue"])
                                        }).ToList();
                return _objCapitalMTMEntity;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region //---[CapitalMTM Methods Call]--
        public clsZipFile getCapitalMTM(string _UserID, string _PassWord, string _DatString)
        {
            DataTable DT = null;
            DT = new DAL.DALCapitalMTM(_CurrUserObj).getCapitalMTM(_UserID, _PassWord, _DatString);
            // A null result from FillModel is passed to Compressor.Execute as it is, with no
            // check.
            List<CapitalMTMEntity> _objCapitalMTMEntity = FillModel(DT);
            return Compressor.Execute(_objCapitalMTMEntity);
        }
        #endregion

    }
}
