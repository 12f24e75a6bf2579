/*
 * Builds the underlying dashboard for a user and transaction date from a DataSet returned by the
 * DAL. Its first four tables hold stock holdings, active derivative contracts, active securities
 * and active contracts, and each is mapped by its own private method into an entity list. Each
 * list is serialized to bytes by Compressor.ExeByte, and the four byte arrays are combined with
 * Compressor.AddCollection in table order. The combined list goes to Compressor.Execute for the
 * returned clsZipFile. The stored user object is the only shared state and is passed to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Model;
using System.Data;
namespace BLL
{

    public class bllUnderlyingDashBoard
    {
        /// <summary>
        /// Private auto-property holding the user context; it is used only to construct the DAL
        /// object.
        /// </summary>
        modUser _CurrUserObj { get; set; }
        public bllUnderlyingDashBoard(modUser vCurrUserObj)
        {
            _CurrUserObj = vCurrUserObj;
        }
        public clsZipFile getunderlyingdashboard(string _userid, string _password, string _datstring, DateTime _transactiondate)
        {
            DalUnderlyingDashBoard objColl = new DalUnderlyingDashBoard(_CurrUserObj);
            // Starts as an empty list, so when the DataSet is null or has no tables,
            // Compressor.Execute still receives an empty collection rather than null.
            List<ListContainer> ls = new List<ListContainer>();
            DataSet ds = objColl.getUnderlyingDashBoard(_userid, _password, _datstring, _transactiondate);
            if (ds != null && ds.Tables.Count > 0)
            {
                // Table positions are fixed: 0 is stock holdings, 1 derivative contracts, 2 cash
                // securities and 3 contracts. The byte arrays below keep the same order, so
                // reordering either side changes which set lands in which slot.
                List<StockHoldingEntity> _CollStockHolding = GetCollStockHolding(ds.Tables[0]);
                List<DerivativeContractEntity> _CollActiveDerivativeContract = GetCollActiveDerivativeContract(ds.Tables[1]);
                List<ActiveSecurityEntity> _CollActiveSecurity = GetCollActiveSecurity(ds.Tables[2]);
                List<ActiveContractEntity> _CollActiveContract = GetCollActiveContract(ds.Tables[3]);

                ls = Compressor.AddCollection(new byte[][] { 
                    Compressor.ExeByte(_CollStockHolding),
                    Compressor.ExeByte(_CollActiveDerivativeContract),
                    Compressor.ExeByte(_CollActiveSecurity),
                    Compressor.ExeByte(_CollActiveContract)
                });
            }
            return Compressor.Execute(ls);
        }
        private List<StockHoldingEntity> GetCollStockHolding(DataTable tblStkHolding)
        {
            List<StockHoldingEntity> StockHoldingCollection = null;
            // Every column is checked with Columns.Contains, so a missing column gives
            // string.Empty or 0 instead of an exception, and zero rows give an empty list.
            StockHoldingCollection = (from DataRow p in tblStkHolding.Rows
                                      select new StockHoldingEntity
                                      {
                                          Symbol = tblStkHolding.Columns.Contains("CSYMBOL") ? bllBase.String(p["CSYMBOL"]) : string.Empty,
                                          CompanyName = tblStkHolding.Columns.Contains("CCOMPANY") ? bllBase.String(p["CCOMPANY"]) : string.Empty,
                                          TotalHoldingQty = tblStkHolding.Columns.Contains("NTOTALHOLDINGQTY") ? bllBase.Decimal(p["NTOTALHOLDINGQTY"]) : 0,
                                          TotalHoldingQtyBH = tblStkHolding.Columns.Contains("NTOTALHOLDINGQTYBH") ? bllBase.Decimal(p["NTOTALHOLDINGQTYBH"]) : 0,
                                          TotalHoldingValue = tblStkHolding.Columns.Contains("NTOTALHOLDINGVALUE") ? bllBase.Decimal(p["NTOTALHOLDINGVALUE"]) : 0,
                                          TotalHoldingValueBH = tblStkHolding.Columns.Contains("NTOTALHOLDINGVALUEBH") ? bllBase.Decimal(p["NTOTALHOLDINGVALUEBH"]) : 0,
                                      }).ToList();

            return StockHoldingCollection;
        }
        private List<DerivativeContractEntity> GetCollActiveDerivativeContract(DataTable tblActiveDerivativeContract)
        {
            List<DerivativeContractEntity> ActiveDerivativeContractCollection = null;
            ActiveDerivativeContractCollection = (from DataRow p
                                                     in tblActiveDerivativeContract.Rows
                                                  select new DerivativeContractEntity
                                                  {
                                                      // Only CCONTRACT is optional here, while
                                                      // NACTIVEQUANTITY and both true-value columns must
                                                      // exist. Value adds the futures and option true
                                                      // values, for example 1500 + 250 = 1750.
                                                      Contract = tblActiveDerivativeContract.Columns.Contains("CCONTRACT") ? bllBase.String(p["CCONTRACT"]) : string.Empty,
                                                      Quantity = bllBase.Decimal(p["NACTIVEQUANTITY"]),
                                                      Value = bllBase.Decimal(p["NACTIVEFUTURESTRUEVALUE"]) + bllBase.Decimal(p["NACTIVEOPTIONTRUEVALUE"]),
                                                  }).ToList();

            return ActiveDerivativeContractCollection;
        }
        private List<ActiveSecurityEntity> GetCollActiveSecurity(DataTable tblActiveCashTrades)
        {
            List<ActiveSecurityEntity> ActiveSecurityCollection = null;
            ActiveSecurityCollection = (from DataRow p
                                                     in tblActiveCashTrades.Rows
                                        select new ActiveSecurityEntity
                                        {
                                            // Symbol is read from CCONTRACT, not CSYMBOL. The
                                            // required NACTIVEQUANTITY and NACTIVETRUEVALUE
                                            // columns fill TotalHoldingQty and TotalHoldingValue.
                                            Symbol = tblActiveCashTrades.Columns.Contains("CCONTRACT") ? bllBase.String(p["CCONTRACT"]) : string.Empty,
                                            CompanyName = tblActiveCashTrades.Columns.Contains("CCOMPANY") ? bllBase.String(p["CCOMPANY"]) : string.Empty,
                                            TotalHoldingQty = bllBase.Decimal(p["NACTIVEQUANTITY"]),
                                            TotalHoldingValue = bllBase.Decimal(p["NACTIVETRUEVALUE"]),
                                        }).ToList();

            return ActiveSecurityCollection;
        }
        private List<ActiveContractEntity> GetCollActiveContract(DataTable tblActiveDerivativeContract)
        {
            List<ActiveContractEntity> ActiveContractCollection = null;
            ActiveContractCollection = (from DataRow p
                                                     in tblActiveDerivativeContract.Rows
                                        select new ActiveContractEntity
                                        {
                                            // All three columns are read without a
                                            // Columns.Contains check, so the table at position 3
                                            // must contain CCONTRACT, NACTIVEQUANTITY and
                                            // NACTIVETRUEVALUE.
                                            Contract = bllBase.String(p["CCONTRACT"]),
                                            Quantity = bllBase.Decimal(p["NACTIVEQUANTITY"]),
                                            Value = bllBase.Decimal(p["NACTIVETRUEVALUE"]),
                                        }).ToList();

            return ActiveContractCollection;
        }
    }
}
