/*
 * Builds a client's snapshot of cash, FO, stock and exchange-level positions with computed totals,
 * and returns it as one compressed package. getMinimumSpanMargin first checks the client code
 * against the client list, then fetches a multi-table DataSet from the data layer. Each named
 * table is mapped row by row into an entity list by a private mapper, and fnClientSnapShotTotal
 * derives financial, collateral, margin and utilisation figures from the same DataSet. The lists
 * and the totals entity are each turned into bytes, gathered into a container list and compressed
 * into a clsZipFile. The user object given to the constructor is passed to every data-layer object
 * the class creates.
 */
using System;
using System.Collections.Generic;
using Model;
using System.Data;
using System.Linq;
namespace BLL
{
    public class bllClientSpanShot
    {
        /// <summary>
        /// User context passed to each DAL object built in getMinimumSpanMargin; the constructor
        /// sets it and nothing here replaces it.
        /// </summary>
        private modUser _CurrUserObj;
        public bllClientSpanShot(modUser vCurrUserObj)
        {
            _CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the compressed snapshot for one client, or null when the data layer returns no
        /// DataSet. The credential, branch, machine and flag arguments go unchanged to
        /// dalClientSpanShot.getClientSnapShot; IncludeSpan and useFoQuery are not read here.
        /// </summary>
        public clsZipFile getMinimumSpanMargin(string UserID, string Password, string DataString, string ClientCode, 
            DateTime TransactionDate, string BranchCode,string ComputerName,string Called, bool IncludeSpan,bool useFoQuery)
        {
            bool res = FenraTo.LDException.WriteErrorLog("getMinimumSpanMargin");

            DAL.dalClientSpanShot _objDal = new DAL.dalClientSpanShot(_CurrUserObj);
            DAL.dalLDClassLibrary cDal = new DAL.dalLDClassLibrary(_CurrUserObj);
            DataTable dt=new DataTable();
            // Validates the client code with a filter clause appended to the client-list query:
            // single quotes are doubled so the value stays inside the SQL string literal, and a
            // null code becomes an empty string.
            dt = cDal.getClientList(1, string.Empty, "AND a.cclient_code='" + (ClientCode ?? string.Empty).Replace("'", "''") + "'");
            // No matching row means the code is unknown; the message goes to
            // DALException.SendMessage and no snapshot is fetched in this branch.
            if (dt.Rows.Count==0 || dt==null)                 
                DAL.DALException.SendMessage("Invalid Client Code");
            else
            {

                // Fetches the DataSet whose tables CashDetailsTable, FODetailsTable,
                // StockDetailsTable, ExchangeDetails, ExchangeSummaryTable and ClientSnapShotTotal
                // feed the code below; the first five must be present, since their mappers read
                // Rows without a null test.
                DataSet dsClientSnapShot = _objDal.getClientSnapShot(UserID, Password, DataString, ClientCode, TransactionDate, BranchCode, ComputerName, Called,IncludeSpan,useFoQuery);
                if (dsClientSnapShot != null  )
                {
                    // Each mapper returns null rather than an empty list for a table with no rows,
                    // so null here means that section has no data.
                    List<CashDetailsEntity> _CashDetailsCollection = fnCashDetails(dsClientSnapShot.Tables["CashDetailsTable"]);                   
                    List<FODetailsEntity> _FODetailsCollection = fnFODetails(dsClientSnapShot.Tables["FODetailsTable"]);                    
                    List<StockDetailsEntity> _StockDetailsCollection = fnStockDetails(dsClientSnapShot.Tables["StockDetailsTable"]);                   
                    List<ExchangeDetailsEntity> _ExchangeDetailsCollection = fnExchangeDetails(dsClientSnapShot.Tables["ExchangeDetails"]);
                    List<ExchangeSummaryEntity> _ExchangeSummaryCollection = fnExchangeSummary(dsClientSnapShot.Tables["ExchangeSummaryTable"]);
                    List<ListContainer> _ListCollection = new List<ListContainer>();

                    // The no-trades message is logged and reported only when all five sections are
                    // empty; a single non-empty section is enough to skip it.
                    if (_CashDetailsCollection == null && _FODetailsCollection == null && _StockDetailsCollection == null &&
                        _ExchangeDetailsCollection == null && _ExchangeSummaryCollection == null)
                    {
                        res = FenraTo.LDException.WriteErrorLog(ClientCode + " No Trades for the Client!");                        
                        DAL.DALException.SendMessage("No Trades for the Client!");
                    }

                    // Totals are computed from the raw DataSet, not from the mapped lists, so they
                    // read the ExchangeDetails and ClientSnapShotTotal rows directly.
                    ClientSnapShotTotalEntity _ClientSnapShotTotalEntity = fnClientSnapShotTotal(dsClientSnapShot);
                    // Each section is turned into bytes separately, null sections included, and
                    // the six byte blocks are collected in this fixed order: cash, FO, stock,
                    // exchange details, exchange summary, totals.
                    _ListCollection = Compressor.AddCollection(Compressor.ExeByte(_CashDetailsCollection)
                        , Compressor.ExeByte(_FODetailsCollection)
                        , Compressor.ExeByte(_StockDetailsCollection)
                        , Compressor.ExeByte(_ExchangeDetailsCollection)
                        , Compressor.ExeByte(_ExchangeSummaryCollection)
                        , Compressor.ExeByte(_ClientSnapShotTotalEntity));
                    // Compresses the container list into the clsZipFile handed back to the caller.
                    return (Compressor.Execute(_ListCollection));
                }
            }
            // Reached after an unknown client code or a null DataSet; both paths log the same
            // no-trades text and return null.
            res = FenraTo.LDException.WriteErrorLog("No Trades for the Client!");
            return null;
        }

        /// <summary>
        /// Maps CashDetailsTable rows to CashDetailsEntity objects, one per row in table order.
        /// Text columns go through bllBase.String and numbers through ModelConverters.Double; every
        /// listed column must exist, or the DataRow indexer throws.
        /// </summary>
        private List<CashDetailsEntity> fnCashDetails(DataTable gDataTable)
        {

            List<CashDetailsEntity> _ColCashDetails = null;
            // An empty table yields null, which getMinimumSpanMargin treats as an absent section.
            if (gDataTable.Rows.Count == 0) return null;
            else
            {
                bool res = FenraTo.LDException.WriteErrorLog("fnCashDetails begin");
                _ColCashDetails = (from DataRow gRow1 in gDataTable.Rows
                                   select new CashDetailsEntity()
                                   {
                                       CISINCODE = bllBase.String(gRow1["CISINCODE"]),
                                       CBSECODE = bllBase.String(gRow1["CBSECODE"]),
                                       CNSECODE = bllBase.String(gRow1["CNSECODE"]),
                                       CScripSeries = bllBase.String(gRow1["CScripSeries"]),
                                       NLOGQTY = ModelConverters.Double(gRow1["NLOGQTY"]),
                                       NBUYQTY = ModelConverters.Double(gRow1["NBUYQTY"]),
                                       NBuyVal = ModelConverters.Double(gRow1["NBuyVal"]),
                                       NBuyAvg = ModelConverters.Double(gRow1["NBuyAvg"]),
                                       NSELLQTY = ModelConverters.Double(gRow1["NSELLQTY"]),
                                       NSellVal = ModelConverters.Double(gRow1["NSellVal"]),
                                       NSellAvg = ModelConverters.Double(gRow1["NSellAvg"]),
                                       NNETQTY = ModelConverters.Double(gRow1["NNETQTY"]),
                                       NNETVALUE = ModelConverters.Double(gRow1["NNETVALUE"]),
                                       NAVERAGE = ModelConverters.Double(gRow1["NAVERAGE"]),
                                       NCLOSINGRATE = ModelConverters.Double(gRow1["NCLOSINGRATE"]),
                                       CMODTIME = bllBase.String(gRow1["CMODTIME"]),
                                       NVARPERCENT = ModelConverters.Double(gRow1["NVARPERCENT"]),
                                       NVARMARGIN = ModelConverters.Double(gRow1["NVARMARGIN"]),
                                       NMARKETVALUE = ModelConverters.Double(gRow1["NMARKETVALUE"]),
                                       NTODAYQTY = ModelConverters.Double(gRow1["NTODAYQTY"]),
                                       NTODAYMTM = ModelConverters.Double(gRow1["NTODAYMTM"]),
                                       NLOGICALMTM = ModelConverters.Double(gRow1["NLOGICALMTM"]),
                                       NMARKETBEFOREVALUE = ModelConverters.Double(gRow1["NMARKETBEFOREVALUE"])
                                   }).ToList();
                res = FenraTo.LDException.WriteErrorLog("fnCashDetails End");
                return _ColCashDetails;
            }
        }

        /// <summary>
        /// Maps FODetailsTable rows to FODetailsEntity objects. Converters differ per column:
        /// ExpiryDate through bllBase.DateTime, BFQty, TodayBuyQty, NTodayBuyVal and NTodaySellVal
        /// through bllBase.Int32, and the other numbers through ModelConverters.Double.
        /// </summary>
        private List<FODetailsEntity> fnFODetails(DataTable gDataTable)
        {

            List<FODetailsEntity> _ColFODetails = null;
            // Returns null for an empty table, like the other section mappers.
            if (gDataTable.Rows.Count == 0) return null;
            else
            {
                bool res = FenraTo.LDException.WriteErrorLog("fnFODetails begin");
                _ColFODetails = (from DataRow gRow1 in gDataTable.Rows
                                 select new FODetailsEntity()
                                 {

                                     Exch = bllBase.String(gRow1["Exch"]),
                                     ScripCode = bllBase.String(gRow1["ScripCode"]),
                                     ScriptName = bllBase.String(gRow1["ScriptName"]),
                                     ExpiryDate = bllBase.DateTime(gRow1["ExpiryDate"]),
                                     StrikePrice = ModelConverters.Double(gRow1["StrikePrice"]),
                                     OptionType = bllBase.String(gRow1["OptionType"]),
                                     BFQty = bllBase.Int32(gRow1["BFQty"]),
                                     BFRate = ModelConverters.Double(gRow1["BFRate"]),
                                     TodayBuyQty = bllBase.Int32(gRow1["TodayBuyQty"]),
                                     NTodayBuyVal = bllBase.Int32(gRow1["NTodayBuyVal"]),
                                     NTodayBuyAvg = ModelConverters.Double(gRow1["NTodayBuyAvg"]),
                                     TodaySellQty = ModelConverters.Double(gRow1["TodaySellQty"]),
                                     NTodaySellVal = bllBase.Int32(gRow1["NTodaySellVal"]),
                                     NTodaySellAvg = ModelConverters.Double(gRow1["NTodaySellAvg"]),
                                     NetPosition = ModelConverters.Double(gRow1["NetPosition"]),
                                     NetValue = ModelConverters.Double(gRow1["NetValue"]),
                                     Avrg = ModelConverters.Double(gRow1["Avrg"]),
                                     MarketRate = ModelConverters.Double(gRow1["MarketRate"]),
                                     SpanMargin = ModelConverters.Double(gRow1["SpanMargin"]),
                                     MVMMargin = ModelConverters.Double(gRow1["MVMMargin"]),
                                     MarketValue = ModelConverters.Double(gRow1["MarketValue"]),
                                     MTMPL = ModelConverters.Double(gRow1["MTMPL"]),                                    
                                 }).ToList();
                res = FenraTo.LDException.WriteErrorLog("fnFODetails End");
                return _ColFODetails;
            }

        }

        /// <summary>
        /// Maps StockDetailsTable rows to StockDetailsEntity objects; Collateral and
        /// CollateralValuation are kept as text, the two rate dates go through bllBase.DateTime and
        /// NseRate through bllBase.Int32.
        /// </summary>
        private List<StockDetailsEntity> fnStockDetails(DataTable gDataTable)
        {

            List<StockDetailsEntity> _ColStockDetails = null;
            if (gDataTable.Rows.Count == 0) return null;
            else
            {
                bool res = FenraTo.LDException.WriteErrorLog("fnStockDetails begin");

                _ColStockDetails = (from DataRow gRow1 in gDataTable.Rows
                                    select new StockDetailsEntity()
                                    {
                                        ISINCode = bllBase.String(gRow1["ISINCode"]),
                                        CSCRIPNAME = bllBase.String(gRow1["CSCRIPNAME"]),
                                        ScripSeries = bllBase.String(gRow1["ScripSeries"]),
                                        HairCut = ModelConverters.Double(gRow1["HairCut"]),
                                        LogicalStock = ModelConverters.Double(gRow1["LogicalStock"]),
                                        LogicalValuation = ModelConverters.Double(gRow1["LogicalValuation"]),
                                        PoaStock = ModelConverters.Double(gRow1["PoaStock"]),
                                        PoaValuation = ModelConverters.Double(gRow1["PoaValuation"]),
                                        Collateral = bllBase.String(gRow1["Collateral"]),
                                        CollateralValuation = bllBase.String(gRow1["CollateralValuation"]),
                                        TotalStock = ModelConverters.Double(gRow1["TotalStock"]),
                                        Opening = ModelConverters.Double(gRow1["Opening"]),
                                        OpeningValue = ModelConverters.Double(gRow1["OpeningValue"]),
                                        Market = ModelConverters.Double(gRow1["Market"]),
                                        MarketValue = ModelConverters.Double(gRow1["MarketValue"]),
                                        BseRate = ModelConverters.Double(gRow1["BseRate"]),
                                        BseModDate = bllBase.DateTime(gRow1["BseModDate"]),
                                        NseRate = bllBase.Int32(gRow1["NseRate"]),
                                        NseModDate = bllBase.DateTime(gRow1["NseModDate"]),
                                    }).ToList();
                res = FenraTo.LDException.WriteErrorLog("fnStockDetails End");
                return _ColStockDetails;
            }

        }

        /// <summary>
        /// Maps ExchangeDetails rows to one entity per exchange code, reading both balances through
        /// bllBase.Int32. fnClientSnapShotTotal reads the same table again, as doubles, to build
        /// Financial.
        /// </summary>
        private List<ExchangeDetailsEntity> fnExchangeDetails(DataTable gDataTable)
        {
            List<ExchangeDetailsEntity> _ColExchangeDetails = null;
            if (gDataTable.Rows.Count == 0) return null;
            else
            {
                bool res = FenraTo.LDException.WriteErrorLog("fnExchangeDetails begin");

                _ColExchangeDetails = (from DataRow gRow1 in gDataTable.Rows
                                       select new ExchangeDetailsEntity()
                                       {
                                           Exchcode = bllBase.String(gRow1["Exchcode"]),
                                           NFINANCIALBALANCE = bllBase.Int32(gRow1["NFINANCIALBALANCE"]),
                                           NCLEARBALANCE = bllBase.Int32(gRow1["NCLEARBALANCE"]),                                         
                                       }).ToList();
                res = FenraTo.LDException.WriteErrorLog("fnExchangeDetails End");
                return _ColExchangeDetails;
            }
        }

        /// <summary>
        /// Maps ExchangeSummaryTable rows to per-exchange margin breakdowns; TotalMargin is copied
        /// from its column, not summed from the other margins here.
        /// </summary>
        private List<ExchangeSummaryEntity> fnExchangeSummary(DataTable gDataTable)
        {

            List<ExchangeSummaryEntity> _ColExchangeSummary = null;
            if (gDataTable.Rows.Count == 0) return null;
            else
            {
                bool res = FenraTo.LDException.WriteErrorLog("fnExchangeSummary begin");

                _ColExchangeSummary = (from DataRow gRow1 in gDataTable.Rows
                                       select new ExchangeSummaryEntity()
                                       {
                                           Exch = bllBase.String(gRow1["Exch" ]),
                                           MTMMargin = ModelConverters.Double(gRow1["MTMMargin" ]),                                           
                                           SpanMargin = ModelConverters.Double(gRow1["SpanMargin" ]),
                                           MVMMargin = ModelConverters.Double(gRow1["MVMMargin" ]),
                                           VARMargin = ModelConverters.Double(gRow1["VARMargin" ]),
                                           TotalMargin = ModelConverters.Double(gRow1["TotalMargin" ])
                                       }).ToList();
                res = FenraTo.LDException.WriteErrorLog("fnExchangeSummary End");
                return _ColExchangeSummary;
            }

        }

        /// <summary>
        /// Derives the totals entity from the DataSet. Financial comes from ExchangeDetails
        /// balances; Collateral, POA and DematStocks come from ClientSnapShotTotal rows;
        /// TotalMargin and TMargin are column sums over the DataSet's first table. These feed
        /// NetMargin, the two margin percentages and Util. Any exception is logged and handed to
        /// DALException.SendException.
        /// </summary>
        private ClientSnapShotTotalEntity fnClientSnapShotTotal(DataSet gDataSet)
        {
            bool res = FenraTo.LDException.WriteErrorLog("fnClientSnapShotTotal begin");
            try
            {
                DataTable dt = gDataSet.Tables["ClientSnapShotTotal"];
                double Financial = 0, BalanceAsAtDate = 0;
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The first ClientSnapShotTotal row's UD2C flag selects the balance column:
                    // "2" sums NFINANCIALBALANCE, anything else sums NCLEARBALANCE. For example,
                    // balances of 500 and -200 give Financial 300. With no ClientSnapShotTotal
                    // rows, Financial stays 0.
                    if (Convert.ToString(dt.Rows[0]["UD2C"]) == "2")
                    {
                        for (int i = 0; i <= gDataSet.Tables["ExchangeDetails"].Rows.Count - 1; i++)
                        {
                            if (Convert.ToString(dt.Rows[0]["UD2C"]) == "2")
                                Financial += bllBase.Double(gDataSet.Tables["ExchangeDetails"].Rows[i]["NFINANCIALBALANCE"]);
                            else Financial += bllBase.Double(gDataSet.Tables["ExchangeDetails"].Rows[i]["NCLEARBALANCE"]);
                        }
                    }
                    else
                        for (int i = 0; i <= gDataSet.Tables["ExchangeDetails"].Rows.Count - 1; i++)
                        {
                            Financial += bllBase.Double(gDataSet.Tables["ExchangeDetails"].Rows[i]["NCLEARBALANCE"]);
                        }
                }

                // Sums the three holding values across every ClientSnapShotTotal row and adds each
                // one into BalanceAsAtDate as well. The first row's Collateral flag decides for
                // all rows whether collateral comes from CollateralValue1 ("Yes") or from
                // CollateralValue.
                double Collateral = 0, POA = 0, DematStocks = 0;
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    if (Convert.ToString(dt.Rows[0]["Collateral"]) == "Yes")
                    {
                        Collateral += bllBase.Double(dt.Rows[i]["CollateralValue1"]);
                        BalanceAsAtDate += bllBase.Double(dt.Rows[i]["CollateralValue1"]);
                        POA += bllBase.Double(dt.Rows[i]["POAValue"]);
                        BalanceAsAtDate += bllBase.Double(dt.Rows[i]["POAValue"]);
                        DematStocks += bllBase.Double(dt.Rows[i]["DemataValue"]);
                        BalanceAsAtDate += bllBase.Double(dt.Rows[i]["DemataValue"]);
                    }
                    else
                    {
                        Collateral += bllBase.Double(dt.Rows[i]["CollateralValue"]);
                        BalanceAsAtDate += bllBase.Double(dt.Rows[i]["CollateralValue"]);
                        POA += bllBase.Double(dt.Rows[i]["POAValue"]);
                        BalanceAsAtDate += bllBase.Double(dt.Rows[i]["POAValue"]);
                        DematStocks += bllBase.Double(dt.Rows[i]["DemataValue"]);
                        BalanceAsAtDate += bllBase.Double(dt.Rows[i]["DemataValue"]);
                    }
                }

                double NetMargin = 0;
                double TotalMargin = 0, TMargin = 0;
                // Compute with an empty filter sums the column over all rows of Tables[0]; the
                // row-count guard keeps an empty table from yielding a DBNull sum.
                if (gDataSet.Tables[0].Rows.Count > 0)
                {
                    TotalMargin = bllBase.Double(gDataSet.Tables[0].Compute("Sum(TotalMargin)", ""));
                }
                if (gDataSet.Tables[0].Rows.Count > 0)
                {
                    // TMargin adds the two pay-in availability sums; each sum is turned into a
                    // string before bllBase.Double converts it.
                    TMargin = bllBase.Double(gDataSet.Tables[0].Compute("Sum(PayinExistsAvailForClient)", "") + "") + bllBase.Double(gDataSet.Tables[0].Compute("Sum(PayinExistsAvailForSecuEmitments)", "") + "");
                }
                // NetMargin is Financial less all holdings. Example: Financial 10000, Collateral
                // 2000, DematStocks 3000 and POA 1000 give NetMargin 4000.
                NetMargin = Financial - (Collateral + DematStocks + POA);
                double BalanceAsAtDateX = Math.Round(Financial, 2);
                double MTMNetMargin = 0, MTMFinanceBal = 0;
                // Expresses TotalMargin as a percentage of the absolute NetMargin, rounded to 2
                // places; TotalMargin 1000 against NetMargin 4000 gives 25. A zero NetMargin gives
                // 0 instead of dividing by zero.
                if (NetMargin != 0) MTMNetMargin = Math.Round((TotalMargin * 100) / Math.Abs(NetMargin), 2);
                else MTMNetMargin = 0;
                // Same percentage against the absolute Financial balance: 1000 over 10000 gives
                // 10. The zero test uses Financial rounded to 2 places, so a Financial that rounds
                // to 0.00 also gives 0.
                if (BalanceAsAtDateX != 0) MTMFinanceBal = Math.Round((TotalMargin * 100) / Math.Abs(Financial), 2);
                else MTMFinanceBal = 0;

                if (dt.Rows.Count > 0)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(dt.Rows[0]["CollateralValue1"])))
                        BalanceAsAtDate = BalanceAsAtDate + bllBase.Double(dt.Rows[0]["CollateralValue1"]);
                }
                double Util = 0;
                // With ClientSnapShotTotal rows, Util takes the first row's AvlCashColl plus
                // TMargin, less TotalMargin and AvlDemat_Poa, divides by the absolute difference
                // of Financial and BalanceAsAtDate, and multiplies by 100. Example: 5000 + 1000 -
                // 1000 - 0 over |10000 - 6000| gives 125.
                if (dt.Rows.Count > 0)
                {
                    if ((Financial + BalanceAsAtDate) != 0)
                        Util = ((bllBase.Double(Convert.ToString(dt.Rows[0]["AvlCashColl"])) + TMargin - TotalMargin - bllBase.Double(Convert.ToString(dt.Rows[0]["AvlDemat_Poa"]))) / Math.Abs(Financial - BalanceAsAtDate)) * 100;
                    else
                        Util = 0;
                }
                else
                {

                    // Without ClientSnapShotTotal rows, the numerator is only TMargin less
                    // TotalMargin.
                    if ((Financial + BalanceAsAtDate) != 0)
                        Util = (TMargin - TotalMargin) / Math.Abs(Financial - BalanceAsAtDate) * 100;
                    else
                        Util = 0;
                }
                // Util and the two percentages are rounded to 2 places; Financial, NetMargin and
                // the holdings are stored unrounded.
                if (Util != 0) Util = Math.Round(Util, 2);

                FenraTo.LDException.WriteErrorLog("fnClientSnapShotTotal End");

                // BalanceAsAtDate, TotalMargin and TMargin only feed the calculations above and
                // are not stored on the entity.
                ClientSnapShotTotalEntity _ClientSnapShotTotalEntity = new ClientSnapShotTotalEntity();
                _ClientSnapShotTotalEntity.Collateral = Collateral;
                _ClientSnapShotTotalEntity.DematStocks = DematStocks;
                _ClientSnapShotTotalEntity.Financial = Financial;
                _ClientSnapShotTotalEntity.MTMFinanceBal = MTMFinanceBal;
                _ClientSnapShotTotalEntity.MTMNetMargin = MTMNetMargin;
                _ClientSnapShotTotalEntity.NetMargin = NetMargin;
                _ClientSnapShotTotalEntity.Util = Util;
                _ClientSnapShotTotalEntity.POA = POA; 
                return _ClientSnapShotTotalEntity;
            }
            catch (Exception ex)
            {
                // If SendException returns, the method returns null, and getMinimumSpanMargin
                // packs that null into the totals slot.
                res = FenraTo.LDException.WriteErrorLog("Error in fnClientSnapShotTotal");
                DAL.DALException.SendException(ex, ex.Message);
            }

            return null;
        }
    }

}
