/*
 * Loads a dashboard table for one user and date string through the DAL, maps each row into one of
 * three row models chosen by the dashboard type, and passes the list to Compressor.Execute,
 * returning its clsZipFile. The modUser given to the constructor is kept and handed to each new
 * DAL object, so every query runs with that user. getDashBoardRecord is the only public entry
 * point. The three private fill methods each build one model object per DataTable row by column
 * name, and getDashBoardRecord calls them only after it has checked that the table holds rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using FenraTo;
namespace BLL
{
    public class bllBRanchManagerDashBoard
    {
        /// <summary>
        /// Set once in the constructor and passed unchanged to the DAL on each call; nothing here
        /// checks it for null.
        /// </summary>
        private modUser _CurrUserObj { get; set; }  
        public bllBRanchManagerDashBoard(modUser vCurrUserObj)
        {
            _CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// All arguments go straight to getCapitalMarketList, and dashboardType then also picks the
        /// row model. The result is null when the table is null or empty, or when the type is none
        /// of Branch, Commodity or MarginFall.
        /// </summary>
        public clsZipFile getDashBoardRecord(string UserID, string Pass, string DatString, Boolean IsTradeClient, DashboardType dashboardType, string passExchange,Boolean IsMTMLoss)
        {            
                // A new DAL object is built for each call, so no DAL state carries over between
                // calls.
                DataTable DT=new DAL.DalBranchManagerDashBoard(_CurrUserObj).getCapitalMarketList(UserID, Pass, DatString, IsTradeClient, dashboardType, passExchange,IsMTMLoss);
                // The null test comes first, and && short-circuits, so Rows is never read on a
                // null table.
                if (DT != null && DT.Rows.Count > 0)
                {
                    // A non-empty table whose type matches none of the three branches falls
                    // through to the final return null and sends no message.
                    if (dashboardType == DashboardType.Branch)
                    {
                        // A column missing from the table makes the DataRow indexer throw
                        // ArgumentException. Nothing here catches it, so it leaves
                        // getDashBoardRecord.
                        List<BranchManagerDashBoardEntity> objResultdashboard = FillModel(DT);

                        return Compressor.Execute(objResultdashboard); ;

                    }
                    else if (dashboardType == DashboardType.Commodity)
                    {
                        // Same pattern as the Branch case, but it uses the commodity column set.
                        List<CommodityDashboard> objResultdashboard = FillModelcommodity(DT);

                        return Compressor.Execute(objResultdashboard); ;
                    }
                    else if (dashboardType == DashboardType.MarginFall)
                    {
                        // Same pattern again, using the margin-fall column set.
                        List<MarginFallDashboard> objResultdashboard = FillModelMarginfall(DT);

                        return Compressor.Execute(objResultdashboard); ;
                    }

                }
                else
                {
                    // Null tables and zero-row tables both reach this line with the same text, and
                    // then fall through to return null.
                    DAL.DALException.SendMessage("Invalid DataTable");
                }

            
            // Reached for a null or empty table, or for an unmatched dashboard type.
            return null;
        }

        #region FILL MODELS
        /// <summary>
        /// Builds one CommodityDashboard per row, in the table's row order. It does no logging,
        /// unlike the other two fill methods.
        /// </summary>
        private List<CommodityDashboard> FillModelcommodity(DataTable DT)
        {
            List<CommodityDashboard> _objCommodityDashboard = null;
            // getDashBoardRecord calls this only after checking Rows.Count > 0, so this guard does
            // not fire from there. A null DT would throw here on DT.Rows before any check.
            if (DT.Rows.Count == 0) return null;


            // ToList runs the query at once, so every column lookup and conversion happens inside
            // this method. A table with 3 rows gives a list of 3 objects.
            _objCommodityDashboard = (from DataRow DR in DT.Rows
                                      select new CommodityDashboard()
                                      {
                                          // Text columns go through bllBase.String and numeric
                                          // columns through ModelConverters.Double. The last
                                          // property, SUBGROUPCODE, reads the column
                                          // CSUBGROUPCODE, so its property name and column name
                                          // differ.
                                          CREGIONCODE = bllBase.String(DR["CREGIONCODE"]),
                                          CZONALCODE = bllBase.String(DR["CZONALCODE"]),
                                          CBRANCHCODE = bllBase.String(DR["CBRANCHCODE"]),
                                          CCLIENTCODE = bllBase.String(DR["CCLIENTCODE"]),
                                          NFINBALANCE = ModelConverters.Double(DR["NFINBALANCE"]),
                                          NSTOCKS = ModelConverters.Double(DR["NSTOCKS"]),
                                          NCOLLSTOCKS = ModelConverters.Double(DR["NCOLLSTOCKS"]),
                                          NCASHCOLLAT = ModelConverters.Double(DR["NCASHCOLLAT"]),
                                          NMAXSTOCKVALUE = ModelConverters.Double(DR["NMAXSTOCKVALUE"]),
                                          NMAXSTOCKBVALUE = ModelConverters.Double(DR["NMAXSTOCKBVALUE"]),
                                          NINTRACREDIT = ModelConverters.Double(DR["NINTRACREDIT"]),
                                          NINTRADEBIT = ModelConverters.Double(DR["NINTRADEBIT"]),
                                          NBOOKMTM = ModelConverters.Double(DR["NBOOKMTM"]),
                                          NUNBOOKMTM = ModelConverters.Double(DR["NUNBOOKMTM"]),
                                          NBODMARGIN = ModelConverters.Double(DR["NBODMARGIN"]),
                                          NMCXMARGIN = ModelConverters.Double(DR["NMCXMARGIN"]),
                                          NNCDXMARGIN = ModelConverters.Double(DR["NNCDXMARGIN"]),
                                          NTOTALMARGIN = ModelConverters.Double(DR["NTOTALMARGIN"]),
                                          NTOTALMTM = ModelConverters.Double(DR["NTOTALMTM"]),
                                          NNETAVAILMARGIN = ModelConverters.Double(DR["NNETAVAILMARGIN"]),
                                          NSHORTAGE = ModelConverters.Double(DR["NSHORTAGE"]),
                                          NUNREALIZEDCREDIT = ModelConverters.Double(DR["NUNREALIZEDCREDIT"]),
                                          NBODMARGINBHC = ModelConverters.Double(DR["NBODMARGINBHC"]),
                                          NGROSSAVAILMARGIN = ModelConverters.Double(DR["NGROSSAVAILMARGIN"]),
                                          NEXPOSURE = ModelConverters.Double(DR["NEXPOSURE"]),
                                          SUBGROUPCODE = bllBase.String(DR["CSUBGROUPCODE"])
                                      }).ToList();

            // Holds one entry per row and is never null at this point, because the only null
            // return happens earlier.
            return _objCommodityDashboard;
        }
        /// <summary>
        /// Builds one BranchManagerDashBoardEntity per row for the Branch dashboard, in row order,
        /// and writes a log line before and after the mapping.
        /// </summary>
        private List<BranchManagerDashBoardEntity> FillModel(DataTable DT)
        {
            // This line is paired with "Data Filled" below. If a column is missing and the query
            // throws, only this first line reaches the log, which shows that mapping started but
            // did not finish.
            LDException.WriteErrorLog("Filling Data");
            List<BranchManagerDashBoardEntity> _objBranchManagerDashboardEntity = null;
            // Returning here happens after "Filling Data" is logged, so an empty table also leaves
            // that line without its matching "Data Filled".
            if (DT.Rows.Count == 0) return null;


            // The mapping runs eagerly through ToList, so any bad column name throws here and not
            // later when the list is compressed.
            _objBranchManagerDashboardEntity = (from DataRow DR in DT.Rows
                                                select new BranchManagerDashBoardEntity()
                                {                                   
                                      // The four code columns are read as strings and every other
                                      // column as a double through ModelConverters.Double. Each
                                      // property reads the column of the same name.
                                      CREGIONCODE=bllBase.String(DR["CREGIONCODE"]),
                                      CZONALCODE=bllBase.String(DR["CZONALCODE"]),
                                      CBRANCHCODE=bllBase.String(DR["CBRANCHCODE"]),
                                      CCLIENTCODE=bllBase.String(DR["CCLIENTCODE"]),
                                      NFINBALANCE=ModelConverters.Double(DR["NFINBALANCE"]),
                                      NTODAYDRCR=ModelConverters.Double(DR["NTODAYDRCR"]),
                                      NTODAYPREMIUM=ModelConverters.Double(DR["NTODAYPREMIUM"]),
                                      NSTOCKS=ModelConverters.Double(DR["NSTOCKS"]),
                                      NCOLLSTOCKS=ModelConverters.Double(DR["NCOLLSTOCKS"]),
                                      NCASHCOLLAT=ModelConverters.Double(DR["NCASHCOLLAT"]),
                                      NMAXSTOCKVALUE=ModelConverters.Double(DR["NMAXSTOCKVALUE"]),
                                      NMAXSTOCKBVALUE=ModelConverters.Double(DR["NMAXSTOCKBVALUE"]),
                                      NACCUREDCHARGES=ModelConverters.Double(DR["NACCUREDCHARGES"]),
                                      NPROVOSDEBIT=ModelConverters.Double(DR["NPROVOSDEBIT"]),
                                      NFUTMTM=ModelConverters.Double(DR["NFUTMTM"]),
                                      NOPTMTM=ModelConverters.Double(DR["NOPTMTM"]),
                                      NDEPOSIT=ModelConverters.Double(DR["NDEPOSIT"]),
                                      NDEPOSITBHC=ModelConverters.Double(DR["NDEPOSITBHC"]),
                                      NSPANMARGIN=ModelConverters.Double(DR["NSPANMARGIN"]),
                                      NNETAVAILMARGIN=ModelConverters.Double(DR["NNETAVAILMARGIN"]),
                                      NNETAVAILMARGINBHC=ModelConverters.Double(DR["NNETAVAILMARGINBHC"]),
                                      NFOEXPOSURE=ModelConverters.Double(DR["NFOEXPOSURE"]),
                                      NCASHEXPOSURE = ModelConverters.Double(DR["NCASHEXPOSURE"]),
                                      NCASHEXPOSUREBHC=ModelConverters.Double(DR["NCASHEXPOSUREBHC"]),
                                      NMARGINPERCENT=ModelConverters.Double(DR["NMARGINPERCENT"]),
                                      NMARGINPERCBHC=ModelConverters.Double(DR["NMARGINPERCBHC"]),
                                      NSHORTFALL=ModelConverters.Double(DR["NSHORTFALL"]),
                                      NOSSALES=ModelConverters.Double(DR["NOSSALES"]),
                                      NSPANSHORTAGE=ModelConverters.Double(DR["NSPANSHORTAGE"]),
                                      NPENDINGCHEQUES=ModelConverters.Double(DR["NPENDINGCHEQUES"]),
                                      NUNREALIZEDCREDIT=ModelConverters.Double(DR["NUNREALIZEDCREDIT"])                                                                                    
                                }).ToList();


            // Written only after every row has been mapped.
            LDException.WriteErrorLog("Data Filled");
            return _objBranchManagerDashboardEntity;
        }
        // fill shorfall
        private List<MarginFallDashboard> FillModelMarginfall(DataTable DT)
        {
            // Builds one MarginFallDashboard per row for the MarginFall dashboard, with the same
            // before-and-after logging as FillModel.
            LDException.WriteErrorLog("Filling Data");
            List<MarginFallDashboard> _objmarginFallDashboard = null;
            // As in the other fill methods, the caller's row check means this guard does not fire
            // from getDashBoardRecord.
            if (DT.Rows.Count == 0) return null;


            // Numeric columns here go through bllBase.Double, whereas the other two fill methods
            // use ModelConverters.Double. A change to one converter therefore affects only one set
            // of dashboards.
            _objmarginFallDashboard  = (from DataRow DR in DT.Rows
                                                select new MarginFallDashboard()
                                                {                                                               
                                                   
                                                    // The six code and name columns are read as strings
                                                    // and every remaining column as a double. Each
                                                    // property reads the column of the same name, so a
                                                    // renamed column in the query must be renamed here
                                                    // too, or the indexer throws.
                                                    CROCODE = bllBase.String(DR["CROCODE"]),
                                                    CBRANCHCODE = bllBase.String(DR["CBRANCHCODE"]),
                                                    CFAMILYCODE = bllBase.String(DR["CFAMILYCODE"]),
                                                    CSUBGROUPCODE = bllBase.String(DR["CSUBGROUPCODE"]),
                                                    CCLIENTCODE = bllBase.String(DR["CCLIENTCODE"]),
                                                    CCLIENTNAME = bllBase.String(DR["CCLIENTNAME"]),
                                                    NFINBALANCE = bllBase.Double(DR["NFINBALANCE"]),
                                                    NCOLLATVALUE = bllBase.Double(DR["NCOLLATVALUE"]),
                                                    NNSEFSPAN = bllBase.Double(DR["NNSEFSPAN"]),
                                                    NNSEFSHORTFALL = bllBase.Double(DR["NNSEFSHORTFALL"]),
                                                    NPNFOFPENALTY = bllBase.Double(DR["NPNFOFPENALTY"]),  //PENALTY CHARGES
                                                    NNFPENALTYAMT = bllBase.Double(DR["NNFPENALTYAMT"]),
                                                    NNSECSPAN = bllBase.Double(DR["NNSECSPAN"]),
                                                    NNSECSHORTFALL = bllBase.Double(DR["NNSECSHORTFALL"]),
                                                    NPNCOFPENALTY = bllBase.Double(DR["NPNCOFPENALTY"]),
                                                    NNCPENALTYAMT = bllBase.Double(DR["NNCPENALTYAMT"]),
                                                    NMCXCSPAN = bllBase.Double(DR["NMCXCSPAN"]),
                                                    NMCXCSHORTFALL = bllBase.Double(DR["NMCXCSHORTFALL"]),
                                                    NPMCOFPENALTY = bllBase.Double(DR["NPMCOFPENALTY"]),
                                                    NMCPENALTYAMT = bllBase.Double(DR["NMCPENALTYAMT"]),
                                                    NBSECSPAN = bllBase.Double(DR["NBSECSPAN"]),
                                                    NBSECSHORTFALL = bllBase.Double(DR["NBSECSHORTFALL"]),
                                                    NPBCOFPENALTY = bllBase.Double(DR["NPBCOFPENALTY"]),
                                                    NBCPENALTYAMT = bllBase.Double(DR["NBCPENALTYAMT"]),                                       
                                                    NMCXSPAN = bllBase.Double(DR["NMCXSPAN"]),
                                                    NMCXSHORTFALL = bllBase.Double(DR["NMCXSHORTFALL"]),
                                                    NMCXOFPENALTY = bllBase.Double(DR["NMCXOFPENALTY"]),
                                                    NMCXPENALTYAMT = bllBase.Double(DR["NMCXPENALTYAMT"]),
                                                    NNCDXSPAN = bllBase.Double(DR["NNCDXSPAN"]),
                                                    NNCDXSHORTFALL = bllBase.Double(DR["NNCDXSHORTFALL"]),
                                                    NNCDXOFPENALTY = bllBase.Double(DR["NNCDXOFPENALTY"]),
                                                    NNCDXPENALTYAMT = bllBase.Double(DR["NNCDXPENALTYAMT"]),
                                                    NNSEFOPTPREMIUM = bllBase.Double(DR["NNSEFOPTPREMIUM"]),
                                                    NNSECOPTPREMIUM = bllBase.Double(DR["NNSECOPTPREMIUM"]),
                                                    NMCXCOPTPREMIUM = bllBase.Double(DR["NMCXCOPTPREMIUM"]),
                                                    NBSECOPTPREMIUM = bllBase.Double(DR["NBSECOPTPREMIUM"]),
                                                    NMCXOPTPREMIUM = bllBase.Double(DR["NMCXOPTPREMIUM"]),
                                                    NNCDXOPTPREMIUM = bllBase.Double(DR["NNCDXOPTPREMIUM"]),
                                                    NSEFMTMPL=bllBase.Double(DR["NSEFMTMPL"]),
                                                    NSECMTMPL=bllBase.Double(DR["NSECMTMPL"]),
                                                    MCXCMTMPL=bllBase.Double(DR["MCXCMTMPL"]),
                                                    BSECMTMPL=bllBase.Double(DR["BSECMTMPL"]),
                                                    MCXMTMPL=bllBase.Double(DR["MCXMTMPL"]),
                                                    NCDXMTMPL=bllBase.Double(DR["NCDXMTMPL"]),
                                                    NSEFPENALTY=bllBase.Double(DR["NSEFPENALTY"]),
                                                    NSECPENALTY = bllBase.Double(DR["NSECPENALTY"]),
                                                    MCXCPENALTY = bllBase.Double(DR["MCXCPENALTY"]),
                                                    BSECPENALTY = bllBase.Double(DR["BSECPENALTY"]),
                                                    MCXPENALTY = bllBase.Double(DR["MCXPENALTY"]),
                                                    NCDXPENALTY = bllBase.Double(DR["NCDXPENALTY"]),
                                                    NSEF3DAY = bllBase.Double(DR["NSEF3DAY"]),
                                                    NSEFMONTH=bllBase.Double(DR["NSEFMONTH"]),
                                                    NSEC3DAY = bllBase.Double(DR["NSEC3DAY"]),
                                                    NSECMONTH = bllBase.Double(DR["NSECMONTH"]),
                                                    MCXC3DAY = bllBase.Double(DR["MCXC3DAY"]),
                                                    MCXCMONTH = bllBase.Double(DR["MCXCMONTH"]),
                                                    BSEC3DAY = bllBase.Double(DR["BSEC3DAY"]),
                                                    BSECMONTH = bllBase.Double(DR["BSECMONTH"]),
                                                    MCX3DAY = bllBase.Double(DR["MCX3DAY"]),
                                                    MCXMONTH = bllBase.Double(DR["MCXMONTH"]),
                                                    NCDX3DAY = bllBase.Double(DR["NCDX3DAY"]),
                                                    NCDXMONTH = bllBase.Double(DR["NCDXMONTH"]),
                                                    TEMPFINAL = bllBase.Double(DR["TEMPFINAL"]),
                                                    TEMPNSEF = bllBase.Double(DR["TEMPNSEF"]),
                                                    TEMPNSEC = bllBase.Double(DR["TEMPNSEC"]),
                                                    TEMPMCXC = bllBase.Double(DR["TEMPMCXC"]),
                                                    TEMPBSEC = bllBase.Double(DR["TEMPBSEC"]),
                                                    TEMPMCX = bllBase.Double(DR["TEMPMCX"]),
                                                    TEMPNCDX = bllBase.Double(DR["TEMPNCDX"]),
                                                    REMOVECOL = bllBase.Double(DR["REMOVECOL"]),
                                                    NTOTALSHORTFALL = bllBase.Double(DR["NTOTALSHORTFALL"])                                                     
                                                   
                                                }).ToList();


            // Logged only if every row mapped without an exception.
            LDException.WriteErrorLog("Data Filled");
            // Never null here; an empty table already returned null above.
            return _objmarginFallDashboard;
        }

        #endregion        
    }
}
