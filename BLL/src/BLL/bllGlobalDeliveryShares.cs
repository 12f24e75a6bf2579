/*
 * Turns data-layer results into model lists and packs each list with Compressor. getClientList
 * feeds FillAccounts, getSettleDate feeds the first table of its data set to FillSettleDate, and
 * getDelSharesDemat feeds FillDelSharesDemat and then packs the result at two levels. Each public
 * method creates a new dalGlobalDeliveryShares with the stored user, and that user is the only
 * state the instance holds. Column names are looked up through QW.NN. FillAccounts and
 * FillDelSharesDemat check for each optional column before reading it, but FillSettleDate reads
 * its columns without a check.
 */
using A;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;

namespace BLL
{
    /// <summary>
    /// Builds client lists, settlement dates and delivery/demat reports, each returned as a
    /// compressed package.
    /// </summary>
    public class bllGlobalDeliveryShares
    {
        /// <summary>
        /// The user is set once in the constructor and passed to every data-layer object this class
        /// creates. No call changes it afterwards.
        /// </summary>
        modUser CurrUserObj { get; set; }
        public bllGlobalDeliveryShares(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// The data layer's table is mapped as it stands. A null table yields a null list, which is
        /// then compressed.
        /// </summary>
        public clsZipFile getClientList(int _Angleselection, string _Ordercriteria, string _Cashstring, string _Fostring, DateTime tdPoadate)
        {
            // The angle selection, order criteria, cash and FO strings, and the date are forwarded
            // unchanged. No filtering or sorting happens here, so the list order is the order of
            // the data layer's rows.
            DataTable dt = new DAL.dalGlobalDeliveryShares(CurrUserObj).getClientList(_Angleselection, _Ordercriteria, _Cashstring, _Fostring, tdPoadate);
            // Mapping happens before compression. FillAccounts is public, so a client table
            // obtained elsewhere can be mapped the same way without this call.
            return Compressor.Execute(FillAccounts(dt));
        }

        /// <summary>
        /// Only the first table is used. It must contain the start-date, end-date and book-type
        /// columns, because this mapping does not check for them.
        /// </summary>
        public clsZipFile getSettleDate(string tcExchange, string tcBooktype, int tnSettlement)
        {
            // If the data layer returns a null set, reading Tables on the next line throws a
            // NullReferenceException.
            DataSet ds = new DAL.dalGlobalDeliveryShares(CurrUserObj).getSettleDate(tcExchange,tcBooktype,tnSettlement);
            // A data set with no tables makes the Tables[0] indexer throw. Only the first table is
            // read, so any further tables are ignored.
            List<Model.SettleDateSc> lstSet = FillSettleDate(ds.Tables[0]);
            return Compressor.Execute(lstSet);
        }
        /// <summary>
        /// Maps settlement rows to start date, end date and book type. There is no column check, so
        /// a missing column throws.
        /// </summary>
        private List<Model.SettleDateSc> FillSettleDate(DataTable dtSettlement)
        {
            // The list stays null only if the query throws. In that case the exception leaves the
            // method and this value is never returned.
            List<Model.SettleDateSc> lstSettlement = null;
            try
            {
                // ToList runs the query at once. A missing column or a failed conversion therefore
                // throws inside this method, not later during compression.
                lstSettlement = (from DataRow i in dtSettlement.Rows
                                 select new Model.SettleDateSc
                                 {
                                     // Each row is read by column name, so the position of the
                                     // columns in the result does not matter.
                                     DSTARTDATE = bllBase.DateTime(i[QW.NN(16447)]),
                                     DENDDATE = bllBase.DateTime(i[QW.NN(16468)]),
                                     CBOOKTYPECODE = bllBase.String(i[QW.NN(8703)])
                                 }).ToList<Model.SettleDateSc>();
            }
            finally
            {

            }
            // A table with zero rows gives an empty list, not null.
            return lstSettlement;
        }

        /// <summary>
        /// Maps client rows. A null table returns null, not an empty list. Columns that are absent
        /// default to empty strings or 0.
        /// </summary>
        public List<ClientEntity> FillAccounts(DataTable vDataTable)
        {
            // Null is kept for a null table, so getClientList hands null to Compressor rather than
            // an empty list.
            List<ClientEntity> lstAccounts = null;
            // The finally block is empty. Any exception from the mapping reaches the caller
            // unchanged.
            try
            {
                // A table with no rows passes this check and yields an empty list.
                if (vDataTable != null)
                {
                    // RECORDNUMBER is the row's 1-based position in the table: the first row gets
                    // 1 and the fifth row gets 5. It does not depend on any value in the row,
                    // including TOTALRECORDS. Column presence is checked again for every row, but
                    // the answer is the same for all rows of one table.
                    lstAccounts = (from DataRow dr in vDataTable.Rows
                                   select new Model.ClientEntity
                                   {
                                       // The owner code and account fields each try a first column
                                       // name and fall back to a second, so either result shape
                                       // maps. If neither column is present, the field is empty.
                                       // These two fields keep padding, while the others are
                                       // passed through bllBase.String.
                                       OOWNCODE = vDataTable.Columns.Contains(QW.NN(7201)) ? bllBase.StringWithoutTrim(dr[QW.NN(7201)]) : vDataTable.Columns.Contains(QW.NN(64203)) ? bllBase.StringWithoutTrim(dr[QW.NN(64203)]) : string.Empty,
                                       FIBSACCT = vDataTable.Columns.Contains(QW.NN(7218)) ? bllBase.StringWithoutTrim(dr[QW.NN(7218)]) : vDataTable.Columns.Contains(QW.NN(62891)) ? bllBase.StringWithoutTrim(dr[QW.NN(62891)]) : string.Empty,
                                       BRCODE = vDataTable.Columns.Contains(QW.NN(7049)) ? bllBase.String(dr[QW.NN(7049)]) : "",               
                                       CTERMCODE = vDataTable.Columns.Contains(QW.NN(8374)) ? bllBase.String(dr[QW.NN(8374)]) : "", 
                                       FIBSTYPE = vDataTable.Columns.Contains(QW.NN(7235)) ? bllBase.String(dr[QW.NN(7235)]) : "", 
                                       CODE = vDataTable.Columns.Contains(QW.NN(7252)) ? bllBase.String(dr[QW.NN(7252)]) : "",
                                       FAMILY = vDataTable.Columns.Contains(QW.NN(66438)) ? bllBase.String(dr[QW.NN(66438)]) : "",
                                       SUBCODE = vDataTable.Columns.Contains(QW.NN(66470)) ? bllBase.String(dr[QW.NN(66470)]) : "",
                                       GROUPCODE = vDataTable.Columns.Contains(QW.NN(7278)) ? bllBase.String(dr[QW.NN(7278)]) : "",
                                       SUBFAMILY = vDataTable.Columns.Contains(QW.NN(66451)) ? bllBase.String(dr[QW.NN(66451)]) : "",
                                       CINTRODUCERCODE = vDataTable.Columns.Contains(QW.NN(8492)) ? bllBase.String(dr[QW.NN(8492)]) : "", 
                                       CRELATIONSHIPCODE = vDataTable.Columns.Contains(QW.NN(8523)) ? bllBase.String(dr[QW.NN(8523)]) : "",
                                       DEALERCODE = vDataTable.Columns.Contains(QW.NN(66485)) ? bllBase.String(dr[QW.NN(66485)]) : "",
                                       TOTALRECORDS = vDataTable.Columns.Contains(QW.NN(97201)) ? bllBase.Int64(dr[QW.NN(97201)]) : 0, 
                                       TOMailAddress = vDataTable.Columns.Contains(QW.NN(97228)) ? bllBase.String(dr[QW.NN(97228)]) : "",
                                       CCMailAddress = vDataTable.Columns.Contains(QW.NN(97255)) ? bllBase.String(dr[QW.NN(97255)]) : "", 
                                       BCCMailAddress = vDataTable.Columns.Contains(QW.NN(97272)) ? bllBase.String(dr[QW.NN(97272)]) : "",
                                       RECORDNUMBER = vDataTable.Rows.IndexOf(dr) + 1
                                   }).ToList<Model.ClientEntity>();
                }
            }
            finally
            {

            }

            // The result is null, an empty list or one entry per row, in table order.
            return lstAccounts;
        }

        /// <summary>
        /// Most arguments are forwarded to the data layer as given. tnDematAngleSelection is
        /// accepted but not forwarded.
        /// </summary>
        public clsZipFile getDelSharesDemat(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring,
    string tcSubstring, int tnOnlymismatch, string tcShortagecriteria, string tcExchangecode,
    string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter,
    string tcDematfilter, string tcSettlementfilter, string tcClientfilter, string tcScripfilter, int tnDematAngleSelection,string tcFirmFilter)
        {

            // This new empty list is discarded when AddCollection's result is assigned below.
            List<Model.ListContainer> lstview = new List<Model.ListContainer>();
            // This empty table is replaced at once by the data layer's result.
            DataTable dtView = new DataTable();
            // The arguments are positional, and many of them are strings. Swapping two filter
            // strings, for example the client and scrip filters, compiles without complaint but
            // sends the wrong filter to the data layer. tcFirmFilter goes last, after the scrip
            // filter.
            dtView = new DAL.dalGlobalDeliveryShares(CurrUserObj).getDelShareDematDtls(tnAngleselection, tnDatasessionid, tcBackend, tcMainstring, tcSubstring, tnOnlymismatch, tcShortagecriteria, tcExchangecode, tcBooktypecode, tnStartsettlement,
                tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcClientfilter, tcScripfilter,tcFirmFilter);

            // A null table gives a null list, and ExeByte receives that null just as it would
            // receive a real list.
            List<NotionalProfitLossDerEntity> lstZoom = FillDelSharesDemat(dtView);

            // The rows are compressed into one byte block, wrapped in a collection, and that
            // collection is compressed again. A reader must unpack both levels, with the report as
            // the first and only entry.
            byte[][] arr = new byte[][]
            {
                Compressor.ExeByte(lstZoom)           
            };
            // AddCollection receives the single byte array, so the package holds the report bytes
            // as its first entry.
            lstview = Compressor.AddCollection(arr);
            // This second Compressor.Execute is the outer level of the two-level package described
            // above.
            return Compressor.Execute(lstview);
        }
        /// <summary>
        /// Maps delivery and demat rows. A null table returns null. Every column is optional and
        /// defaults to an empty string, 0 or null.
        /// </summary>
        public List<NotionalProfitLossDerEntity> FillDelSharesDemat(DataTable dt)
        {
            // Null is returned for a null table, so getDelSharesDemat may compress a null report.
            List<NotionalProfitLossDerEntity> lstSharesDemat = null;
            // A table with zero rows skips nothing here and maps to an empty list.
            if (dt != null)
            {
                // Text fields default to an empty string, and numeric fields default to 0 when
                // their column is absent. Settlement and ProductCode are read as Int32, while
                // quantities, values, the inward and outward figures and the mismatch figure are
                // read as Double. The (dt as DataTable) cast refers to the same table as dt.
                lstSharesDemat = (from DataRow dr in dt.Rows
                                          select new Model.NotionalProfitLossDerEntity
                                          {
                                              // ClientCode keeps its padding through
                                              // StringWithoutTrim, while the other text fields go
                                              // through bllBase.String. TransactionDate becomes
                                              // null in two cases: when its column is absent, and
                                              // when the converted cell equals the fixed date
                                              // built from QW.NN(25855) by Convert.ToDateTime.
                                              // Otherwise TransactionDate holds the converted
                                              // date.
                                              ClientCode = (dt as DataTable).Columns.Contains(QW.NN(7863)) ? bllBase.StringWithoutTrim(dr[QW.NN(7863)]) : "",
                                              ScripCode = (dt as DataTable).Columns.Contains(QW.NN(7909)) ? bllBase.String(dr[QW.NN(7909)]) : "",
                                              ExchangeName = (dt as DataTable).Columns.Contains(QW.NN(8665)) ? bllBase.String(dr[QW.NN(8665)]) : "",      
                                              BookType = (dt as DataTable).Columns.Contains(QW.NN(102002)) ? bllBase.String(dr[QW.NN(102002)]) : "",           
                                              Settlement = (dt as DataTable).Columns.Contains(QW.NN(102021)) ? bllBase.Int32(dr[QW.NN(102021)]) : 0,       
                                              ScripName = (dt as DataTable).Columns.Contains(QW.NN(7930)) ? bllBase.String(dr[QW.NN(7930)]) : "",        
                                              TransactionDate = (dt as DataTable).Columns.Contains(QW.NN(97291)) ? bllBase.DateTime(dr[QW.NN(97291)]) == Convert.ToDateTime(QW.NN(25855)) ? (DateTime?)null: bllBase.DateTime(dr[QW.NN(97291)]) : (DateTime?)null,   
                                              ISINCode = (dt as DataTable).Columns.Contains(QW.NN(61975)) ? bllBase.String(dr[QW.NN(61975)]) : "",          
                                              ClientName = (dt as DataTable).Columns.Contains(QW.NN(7886)) ? bllBase.String(dr[QW.NN(7886)]) : "",              
                                              Family = (dt as DataTable).Columns.Contains(QW.NN(102044)) ? bllBase.String(dr[QW.NN(102044)]) : "",             
                                              BrCode = (dt as DataTable).Columns.Contains(QW.NN(2671)) ? bllBase.String(dr[QW.NN(2671)]) : "",              
                                              SubFamily = (dt as DataTable).Columns.Contains(QW.NN(100720)) ? bllBase.String(dr[QW.NN(100720)]) : "",         
                                              DealerCode = (dt as DataTable).Columns.Contains(QW.NN(100741)) ? bllBase.String(dr[QW.NN(100741)]) : "",         
                                              TeamLeader = (dt as DataTable).Columns.Contains(QW.NN(102059)) ? bllBase.String(dr[QW.NN(102059)]) : "",          
                                              IntroCode = (dt as DataTable).Columns.Contains(QW.NN(100795)) ? bllBase.String(dr[QW.NN(100795)]) : "",           
                                              RelationCode = (dt as DataTable).Columns.Contains(QW.NN(100826)) ? bllBase.String(dr[QW.NN(100826)]) : "",        
                                              LASClient = (dt as DataTable).Columns.Contains(QW.NN(102082)) ? bllBase.String(dr[QW.NN(102082)]) : "",           
                                              Mobile = (dt as DataTable).Columns.Contains(QW.NN(8894)) ? bllBase.String(dr[QW.NN(8894)]) : "",                 
                                              SendSMS = (dt as DataTable).Columns.Contains(QW.NN(9088)) ? bllBase.String(dr[QW.NN(9088)]) : "",    
                                              Indicator = (dt as DataTable).Columns.Contains(QW.NN(9105)) ? bllBase.String(dr[QW.NN(9105)]) : "",
                                              Value = (dt as DataTable).Columns.Contains(QW.NN(9126)) ? bllBase.Double(dr[QW.NN(9126)]) : 0,                 
                                              STDNo = (dt as DataTable).Columns.Contains(QW.NN(8922)) ? bllBase.String(dr[QW.NN(8922)]) : "",                  
                                              Tel1 = (dt as DataTable).Columns.Contains(QW.NN(96493)) ? bllBase.String(dr[QW.NN(96493)]) : "",               
                                              Tel2 = (dt as DataTable).Columns.Contains(QW.NN(102103)) ? bllBase.String(dr[QW.NN(102103)]) : "",               
                                              City = (dt as DataTable).Columns.Contains(QW.NN(96448)) ? bllBase.String(dr[QW.NN(96448)]) : "",                 
                                              State = (dt as DataTable).Columns.Contains(QW.NN(96523)) ? bllBase.String(dr[QW.NN(96523)]) : "",                 
                                              DelQty = (dt as DataTable).Columns.Contains(QW.NN(102114)) ? bllBase.Double(dr[QW.NN(102114)]) : 0,                
                                              DelValue = (dt as DataTable).Columns.Contains(QW.NN(102127)) ? bllBase.Double(dr[QW.NN(102127)]) : 0,              
                                              BuySell = (dt as DataTable).Columns.Contains(QW.NN(102144)) ? bllBase.String(dr[QW.NN(102144)]) : "",            
                                              ProductCode = (dt as DataTable).Columns.Contains(QW.NN(102159)) ? bllBase.Int32(dr[QW.NN(102159)]) : 0,        
                                              PInward = (dt as DataTable).Columns.Contains(QW.NN(102184)) ? bllBase.Double(dr[QW.NN(102184)]) : 0,                
                                              DInward = (dt as DataTable).Columns.Contains(QW.NN(102199)) ? bllBase.Double(dr[QW.NN(102199)]) : 0,             
                                              TotalInward = (dt as DataTable).Columns.Contains(QW.NN(102214)) ? bllBase.Double(dr[QW.NN(102214)]) : 0,       
                                              ActInward = (dt as DataTable).Columns.Contains(QW.NN(102237)) ? bllBase.Double(dr[QW.NN(102237)]) : 0,            
                                              POutward = (dt as DataTable).Columns.Contains(QW.NN(102258)) ? bllBase.Double(dr[QW.NN(102258)]) : 0,            
                                              DOutward = (dt as DataTable).Columns.Contains(QW.NN(102275)) ? bllBase.Double(dr[QW.NN(102275)]) : 0,            
                                              TotalOutward = (dt as DataTable).Columns.Contains(QW.NN(102292)) ? bllBase.Double(dr[QW.NN(102292)]) : 0,        
                                              ActOutward = (dt as DataTable).Columns.Contains(QW.NN(102317)) ? bllBase.Double(dr[QW.NN(102317)]) : 0,          
                                              Mismatch = (dt as DataTable).Columns.Contains(QW.NN(102340)) ? bllBase.Double(dr[QW.NN(102340)]) : 0,            
                                              PowerofAttorny = (dt as DataTable).Columns.Contains(QW.NN(85963)) ? bllBase.String(dr[QW.NN(85963)]) : "", 
                                              SMSMessage = (dt as DataTable).Columns.Contains(QW.NN(9036)) ? bllBase.String(dr[QW.NN(9036)]) : ""    
                                          }).ToList<Model.NotionalProfitLossDerEntity>();
            }
            // This is null, an empty list, or one entity per row in table order.
            return lstSharesDemat;
        }
    }
}
