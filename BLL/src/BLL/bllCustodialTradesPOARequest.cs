/*
 * Loads, reshapes and saves custodial-trade, POA-request and offer-for-sale data for the current
 * user. Most public methods call a DAL method, throw when it returns no rows, map each DataRow
 * into model objects and return the list compressed with Compressor.Execute. The two set methods
 * go the other way: they read a compressed, serialized list from a file in the download folder and
 * write it back through the DAL. getCompanyList first calls GetRBIdate, which may replace the
 * caller's transaction date with a valuation date found in the database. The user object given to
 * the constructor is passed to every DAL object the class creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using DAL;
using LDCrypto;

using Model;
using System.Globalization;

namespace BLL
{
    /// <summary>
    /// This is BLL Class for Custodial Trades - POA Request
    /// </summary>
    public class bllCustodialTradesPOARequest
    {
        /// <summary>
        /// Current user context. Its FirmNumber and FinancialYear are read directly in the queries
        /// below, and it is handed to every DAL instance.
        /// </summary>
        modUser CurrUserObj;
        public bllCustodialTradesPOARequest(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #region Custodial Trades - POA Request
        
        /// <summary>
        /// This Function get Company List
        /// <paramref name="tnAngleselection">Pass the Angleselection int.</paramref>
        /// <paramref name="tcMainstring">Pass the Mainstring  string.</paramref>
        /// <paramref name="tcSubstring">Pass the Substring  string.</paramref>
        /// <paramref name="tdTransactiondate">Pass the tdTransactiondate  DateTime.</paramref>
        /// returns clsZipFile Object 
        /// </summary>
        public clsZipFile  getCompanyList(int tnAngleselection,string tcMainstring,string tcSubstring,DateTime tdTransactiondate)
        {
            // GetRBIdate returns either a date string or "". Only a non-blank result overrides the
            // caller's tdTransactiondate.
            string cRbiDate = GetRBIdate();
            DataTable dtCompanyList;
            List<ClientEntity> ClientNameList = new List<ClientEntity>();
            if (!string.IsNullOrWhiteSpace(cRbiDate))
                tdTransactiondate = DateTime.ParseExact(cRbiDate, "yyyy-MM-dd", new CultureInfo("en-US"));
            dtCompanyList = new dalCustodialTradesPOARequest(this.CurrUserObj).getCompanyList(tnAngleselection,tcMainstring,tcSubstring,tdTransactiondate);
            
            // A null or empty company table is reported to the caller as a generic exception
            // rather than as an empty list.
            if (dtCompanyList == null || dtCompanyList.Rows.Count == 0) 
                throw new Exception("Technical Difficulties. Try Later!");
            ClientNameList = FillCompanyList(dtCompanyList);

            return Compressor.Execute(ClientNameList);
        }
        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal. For
        /// example, O'Neil becomes O''Neil. A null value becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Resolves an uploaded file name against the download folder and rejects any name that
        /// lands outside that folder or on the folder itself.
        /// </summary>
        private static string GetDownloadFilePath(string tcFileName)
        {
            string cBasePath = bllBase.getDownloadPath();
            // An empty configured base falls back to the current directory. GetFullPath makes the
            // base absolute so that the prefix test below compares like with like.
            string cFullBase = Path.GetFullPath(string.IsNullOrEmpty(cBasePath) ? "." + Path.DirectorySeparatorChar : cBasePath);
            // The trailing separator makes the StartsWith test match whole folder names. Without
            // it, a base of "dl" would also accept a sibling folder such as "dl2".
            if (!cFullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                cFullBase += Path.DirectorySeparatorChar;
            string cFullPath = Path.GetFullPath(cFullBase + tcFileName);
            // With a base of "dl/", the name "../x.zip" resolves outside dl/ and fails the prefix
            // test. An empty name resolves to dl/ itself and fails the length test.
            if (!cFullPath.StartsWith(cFullBase, StringComparison.OrdinalIgnoreCase) || cFullPath.Length == cFullBase.Length)
                throw new Exception("Invalid file name");
            return cFullPath;
        }
        /// <summary>
        /// Picks a valuation date string in three steps and returns "" when none applies.
        /// </summary>
        private string GetRBIdate()
        {
            // The settings procedure is used only to check whether it returns rows for this firm.
            // Its contents are not read.
            DataTable dt = new dalLDClassLibrary(this.CurrUserObj).LD_DataTable("Exec RPT_AIMSCATTJUV_FORM_SETTINGMASTER_RBIVALDATE '" + SqlEscape(this.CurrUserObj.FirmNumber) + "'");
            if (dt != null && dt.Rows.Count>0)
            {
                dt = new DataTable();
                // When the firm has a setting, the first cell of the second procedure's result is
                // returned as-is. Its text format depends on how Convert.ToString renders that
                // value.
                dt = new dalLDClassLibrary(this.CurrUserObj).LD_DataTable("Exec RPT_AIMSCATTJUV_FORM_SETTINGMASTER_VALDATE");
                if (dt != null && dt.Rows.Count > 0)
                    return Convert.ToString(dt.Rows[0][0]);
            }            
            dt = new DataTable();
            // Unions the current and log upload tables. It keeps type 'C' rows whose vtranno
            // equals the firm number and whose valuation date is on or before FinancialYear, which
            // SQL Server converts to a date.
            dt = new dalLDClassLibrary(this.CurrUserObj).LD_DataTable(String.Format(@"Select * from (Select dvaldate,vtranno,lFinalValutionDone,cType from AIMFORGNMAST.DBO.TMPFORGNVALM_UPLOAD UNION ALL Select dvaldate,vtranno,lfinalvalution,ctype from AIMFORGNMAST.DBO.TMPFORGNVALM_UPLOAD_log) tm Where cTYpe='C' And vtranno='{0}' AND Convert(Date,dvaldate)<=Convert(Date,'{1}')", SqlEscape(this.CurrUserObj.FirmNumber), SqlEscape(this.CurrUserObj.FinancialYear)));
            // At least two rows are needed because the first two rows are compared.
            if (dt != null && dt.Rows.Count > 1 )
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(dt.Rows[0][0])))
                {
                    // The second row's date is returned only when it is strictly later than the
                    // first row's date. For example, if row 0 is 2024-01-10 and row 1 is
                    // 2024-01-12, then Compare gives a positive value and the result is
                    // "2024-01-12". Equal or earlier dates fall through to the next step.
                    int left = DateTime.Compare(Convert.ToDateTime(dt.Rows[1][0]), Convert.ToDateTime(dt.Rows[0][0]));
                    if (left > 0)
                        return Convert.ToDateTime(dt.Rows[1][0]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
            }
            dt = new dalLDClassLibrary(this.CurrUserObj).LD_DataTable("Select dvaldate from AIMFORGNMAST.dbo.tblLatestValuationDate");
            if (dt != null && dt.Rows.Count > 0)
            {
                string date= Convert.ToString(dt.Rows[0][0]);
                // The latest valuation date is returned only if its text differs from today's date
                // written as yyyy-MM-dd. A match with today gives "".
                if(date != DateTime.Today.ToString("yyyy-MM-dd"))
                    return Convert.ToString(dt.Rows[0][0]);
            }            
            return "";
        }
        /// <summary>
        /// This Function get CustodialTradesPOARequest List
        /// <paramref name="dPOADate">Pass the dPOADate DateTime.</paramref>
        /// <paramref name="cScripfilter">Pass the cScripfilter string.</paramref>
        /// <paramref name="tdFinancedate">Pass the tdFinancedate  DateTime.</paramref>
        /// <paramref name="cCutOffTime">Pass the cCutOffTime  string.</paramref>
        /// <paramref name="OptionName">Pass the OptionName  string.</paramref>
        /// <paramref name="vExchangeCode">Pass the vExchangeCode  string.</paramref>
        /// returns clsZipFile Object 
        /// </summary>
        public clsZipFile getCustodialTradesPOARequest(DateTime dPOADate, string cScripfilter, DateTime tdFinancedate, string cCutOffTime,string OptionName, string vExchangeCode = " ")
        {
            // Loads custodial-trade or POA rows and compresses the mapped list. Which mapper is
            // used depends on OptionName.
            List<modCstdlTrdPOAReq> custodialTradesPOARequestList = new List<modCstdlTrdPOAReq>();
            DataTable custodialTradesPOARequestTemp = new dalCustodialTradesPOARequest(this.CurrUserObj).getCustodialTradesPOARequest(dPOADate, cScripfilter, tdFinancedate, cCutOffTime,OptionName, vExchangeCode);
            
            // An empty result is raised as "No record found" before any mapping. The mappers' own
            // null-on-empty branch is therefore not reached from here.
            if (custodialTradesPOARequestTemp == null || custodialTradesPOARequestTemp.Rows.Count == 0)
                throw new Exception("No record found");
            // Only the exact, case-sensitive value "POA" selects the POA mapper. Every other value
            // uses the general mapper, which tolerates missing optional columns and adds a stock
            // value.
            custodialTradesPOARequestList = (OptionName == "POA") ? FillPOARequestList(custodialTradesPOARequestTemp) : FillCustodialTradesPOARequestList(custodialTradesPOARequestTemp);
            return Compressor.Execute(custodialTradesPOARequestList);
        }
        /// <summary>
        /// This Function Fills A custodialTradesPOARequestList Object
        /// </summary>
        /// <param name="dt">Pass datatable Object</param>
        /// <returns>CustodialTradesPOARequestList List</returns>
        private List<modCstdlTrdPOAReq> FillCustodialTradesPOARequestList(DataTable dt)
        {
            // Returns null rather than an empty list when there are no rows.
            if (dt.Rows.Count == 0) return null;
            List<modCstdlTrdPOAReq> custodialTradesPOARequestList = (from DataRow dr in dt.Rows
                                                                     select new modCstdlTrdPOAReq()
                                                                     {
                                                                         // Every row built here is flagged as an existing
                                                                         // record. The POA mapper leaves this property at its
                                                                         // default.
                                                                         IsExitingRecord = true,
                                                                         cClientcode = bllBase.String(dr["cClientcode"]),
                                                                         cScripcode = bllBase.String(dr["cScripcode"]),
                                                                         cDpcode = dt.Columns.Contains("cDpcode") == false ? "" :bllBase.String(dr["cDpcode"]),
                                                                         cDpid = dt.Columns.Contains("cDpid") == false ? "":bllBase.String(dr["cDpid"]),
                                                                         cIsincode = bllBase.String(dr["cIsincode"]),
                                                                         cScripname = bllBase.String(dr["cScripname"]),
                                                                         cBranchcode = bllBase.String(dr["cBranchcode"]),
                                                                         nRequestedQty = dt.Columns.Contains("nStkAvailable") == false ? 0 : bllBase.Double(dr["nStkAvailable"]),
                                                                         nStkpickup = dt.Columns.Contains("nStkpickup") == false ? 0 : bllBase.Double(dr["nStkpickup"]),
                                                                         cStatus = dt.Columns.Contains("cStatus") == false ? "" : bllBase.String(dr["cStatus"]),
                                                                         cCategory = dt.Columns.Contains("cCategory") == false ? "" : bllBase.String(dr["cCategory"]),
                                                                         nMaxqtyallowed = dt.Columns.Contains("cMaxqtyallowed") == false ? 0 : bllBase.Double(dr["cMaxqtyallowed"]),
                                                                         nBidRate = dt.Columns.Contains("nBidRate") == false ? 0 : bllBase.Double(dr["nBidRate"]),
                                                                         nStockValue = TotalStockAmount(dr),
                                                                     }).ToList();

            return custodialTradesPOARequestList;
        }
        /// <summary>
        /// This Function Fills A POA Request List Object
        /// </summary>
        /// <param name="dt">Pass datatable Object</param>
        /// <returns>POA Request List</returns>
        private List<modCstdlTrdPOAReq> FillPOARequestList(DataTable dt)
        {
            // Unlike the general mapper, this one checks no columns. Every column referenced below
            // must exist, or the DataRow indexer throws.
            if (dt.Rows.Count == 0) return null;
            List<modCstdlTrdPOAReq> poaRequestList = (from DataRow dr in dt.Rows
                                                      select new modCstdlTrdPOAReq()
                                                      {
                                                          cClientcode = bllBase.String(dr["cClientcode"]),
                                                          cScripcode = bllBase.String(dr["cScripcode"]),
                                                          cDpcode = bllBase.String(dr["cDpcode"]),
                                                          cDpid = bllBase.String(dr["cDpid"]),
                                                          cIsincode = bllBase.String(dr["cIsincode"]),
                                                          cScripname = bllBase.String(dr["cScripname"]),
                                                          cBranchcode = bllBase.String(dr["cBranchcode"]),
                                                          nStkavailable = bllBase.Double(dr["nStkpickup"]),
                                                          nRequestedQty = bllBase.Double(dr["nStkAvailable"]),
                                                          nStkpickup = bllBase.Double(dr["nStkPickup"]),
                                                          cStatus = bllBase.String(dr["cStatus"]),
                                                          nMaxqtyallowed = bllBase.Double(dr["cMaxqtyallowed"]),
                                                      }).ToList();

            return poaRequestList;
        }
        /// <summary>
        /// This Function To Calculate Totalamount in POA
        /// </summary>
        /// <param name="dr">Pass datatable Object</param>
        /// <returns>totalamount</returns>
        private double TotalStockAmount(DataRow dr)
        {
            // Returns 0 when the row is null or when either value cannot be read.
            double totalamount =0;
            try
            {
                if(dr != null)
                {
                    double cnstkpickup = Convert.ToDouble(dr["nStkpickup"]);
                    double bid = Convert.ToDouble(dr["nBidRate"]);
                    // For example, a pickup of 3 at a bid of 10.456 gives 31.368, which rounds to
                    // 31.37. Math.Round uses banker's rounding on exact midpoints.
                    totalamount = Math.Round((bid * cnstkpickup),2);
                }
            }
            catch (Exception Ex)
            {
                totalamount = 0;
            }
            return totalamount;
        }
        /// <summary>
        /// This Function Update CustodialTradesPOARequest Object
        /// </summary>
        /// <param name="tcPoaxmlfile">Pass the uploaded file name string Object</param>
        /// <param name="tdPoadate">Pass the POA date DateTime Object</param>
        /// <param name="IsNonPOA">Pass whether the request is Non POA</param>
        /// <returns>string Object</returns>
        public string setCustodialTradesPOARequest(string tcPoaxmlfile, DateTime tdPoadate, bool IsNonPOA)
        {
            // Reads a client-uploaded list of requests, stages it as an XML file and hands that
            // file's path to the DAL for saving.
            string cxResult;
            string cxMsg = string.Empty;
            DataTable poarequestlist = new DataTable();
            DataTable dtpoalist = new DataTable();
            string vLog = string.Empty;
            
            // The file name is resolved through GetDownloadFilePath, so names that escape the
            // download folder throw before any read.
            byte[] bytes = Compressor.ConvertFileToByteArr(GetDownloadFilePath(tcPoaxmlfile));
            byte[] rawArray = Compressor.getUncompressByteArray(bytes, "");
            // The `as` cast yields null if the payload deserializes to some other type.
            List<modCstdlTrdPOAReq> CustTradeslist = Serialization.Server.Deserialize(rawArray) as List<modCstdlTrdPOAReq>;
            dtpoalist = XmlFileWriter.ListToDataTable(CustTradeslist);
            // The table name becomes the root element name in the XML written below.
            dtpoalist.TableName = "CustomRequestlist";
            // A new GUID in the name gives each call its own staging file in the download folder.
            string cFilepath = bllBase.getDownloadPath()+ "CustomRequestlist" + Guid.NewGuid().ToString() + ".xml";            
            // WriteSchema embeds the column schema, so the reader can rebuild the column types and
            // not only the values.
            dtpoalist.WriteXml(cFilepath, System.Data.XmlWriteMode.WriteSchema);
            cxResult = new DAL.dalCustodialTradesPOARequest(this.CurrUserObj).setCustodialTradesPOARequest(cFilepath, tdPoadate, IsNonPOA, out vLog);
                        
            // HasError inspects the DAL log and, on an error, rewrites vLog to the message that is
            // thrown here.
            if(DAL.ErrorHelper.HasError(vLog, out vLog))
                throw new Exception(vLog);           
            return cxResult;
        }
        /// <summary>
        /// A null table gives an empty list, not null.
        /// </summary>
        public List<ClientEntity> FillCompanyList(DataTable dt)
        {
            List<ClientEntity> prints = new List<ClientEntity>();
            if (dt != null)
                prints = (from DataRow dr in dt.Rows
                          select new ClientEntity
                          {
                              OOWNCODE = bllBase.String(dr["OOWNCODE"]),
                              FIBSACCT = bllBase.String(dr["FIBSACCT"]),
                              CSEGMENT = bllBase.String(dr["CSEGMENT"]),
                              FAMILY = bllBase.String(dr["FAMILY"]),
                              NHAIRCUT = bllBase.Int64(dr["NHAIRCUT"]),
                              NVALFACTOR = bllBase.Int64(dr["NVALFACTOR"]),
                              BOOKDATE = bllBase.DateTime(dr["BOOKDATE"]),
                              SUBCODE = bllBase.String(dr["SUBCODE"]),
                              dRecordDate = BLLConverter.GetNullableDateTime(dr, "dRecordDate"),
                              nPurchaseRate = bllBase.Double(dr["nPurchaseRate"]),
                              nCutOffRate = bllBase.Double(dr["nCutOffRate"]),
                              cCutOffTime = dt.Columns.Contains("cCutOffTime") == false ? "" :bllBase.String(dr["cCutOffTime"]),
                              cOnlyLedgerBalance = dt.Columns.Contains("cOnlyLedgerBalance") == false ? "No" : bllBase.Int32(dr["cOnlyLedgerBalance"]) == 1 ? "Yes" : "No"                             
                          }).ToList();
            return prints;
        }
        
        /// <summary>
        /// The same compressed object is both assigned to the out parameter and returned. The
        /// download path is passed to the DAL.
        /// </summary>
        public clsZipFile OfferForSellExport(DateTime dPOADate, string cScripfilter,string vExchangeCode, string vExchangeOperation, out clsZipFile ExportDataView)
        {
            List<modCstdlTrdPOAReq> custodialTradesPOARequestList = new List<modCstdlTrdPOAReq>();
            DataTable offerforsaleupload = new DataTable();

            ExportDataView = null;            
            clsZipFile oRsZipFile = null;
            string cFilepath = bllBase.getDownloadPath();            
            // Receives the DAL's upload log. It is not read afterwards.
            string llUpload = string.Empty;

            offerforsaleupload = new dalCustodialTradesPOARequest(this.CurrUserObj).OfferForSellExport(dPOADate, cScripfilter, vExchangeCode, vExchangeOperation, cFilepath, out llUpload);

            if (offerforsaleupload == null || offerforsaleupload.Rows.Count == 0)
                throw new Exception("No record found");            
            custodialTradesPOARequestList = FillCustodialTradesPOAList(offerforsaleupload);

            ExportDataView =  (Compressor.Execute(custodialTradesPOARequestList));            
            return ExportDataView;
        }        
        
        /// <summary>
        /// Maps export rows for offer-for-sale. Optional columns default to "" or 0, and only the
        /// exchange name is added beyond the request fields.
        /// </summary>
        private List<modCstdlTrdPOAReq> FillCustodialTradesPOAList(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;
            List<modCstdlTrdPOAReq> prints = (from DataRow dr in dt.Rows
                                              select new modCstdlTrdPOAReq()
                                              {
                                                  cClientcode = bllBase.String(dr["cClientcode"]),
                                                  cScripcode = bllBase.String(dr["cScripcode"]),
                                                  cDpcode = dt.Columns.Contains("cDpcode") == false ? "" : bllBase.String(dr["cDpcode"]),
                                                  cDpid = dt.Columns.Contains("cDpId") == false ? "" : bllBase.String(dr["cDpId"]),
                                                  cIsincode = bllBase.String(dr["cIsincode"]),
                                                  cScripname = bllBase.String(dr["cScripname"]),
                                                  cBranchcode = bllBase.String(dr["cBranchcode"]),
                                                  nStkpickup = dt.Columns.Contains("nStkpickup") == false ? 0:bllBase.Double(dr["nStkpickup"]),
                                                  cStatus = dt.Columns.Contains("cStatus") == false ? "": bllBase.String(dr["cStatus"]),
                                                  cCategory = dt.Columns.Contains("cCategory") == false ? "" : bllBase.String(dr["cCategory"]),
                                                  Exchange = dt.Columns.Contains("Exchange") == false ? "" : bllBase.String(dr["Exchange"]),
                                                  nBidRate = dt.Columns.Contains("nBidRate") == false ? 0 : bllBase.Double(dr["nBidRate"]),
                                              }).ToList();

            return prints;
        }
        /// <summary>
        /// Sends each uploaded request to the offer-for-sale procedure and returns the list with
        /// each item's cStatus replaced by that call's result.
        /// </summary>
        public clsZipFile setOfferForSaleRequest(string tcPoaxmlfile, DateTime tdPoadate, string vExchangeCode,string vOptionType)
        {
            string cxResult = string.Empty;
            string vLog = string.Empty;

            byte[] bytes = Compressor.ConvertFileToByteArr(GetDownloadFilePath(tcPoaxmlfile));
            byte[] rawArray = Compressor.getUncompressByteArray(bytes, "");
            List<modCstdlTrdPOAReq> CustTradeslist = Serialization.Server.Deserialize(rawArray) as List<modCstdlTrdPOAReq>;

            // Only the OfferForSell option with a non-empty list is processed. Any other option
            // returns the deserialized list re-compressed and unchanged.
            if (vOptionType == "OfferForSell" && CustTradeslist != null && CustTradeslist.Count > 0)
            {
                // The ISIN is looked up once, from the first item's scrip code, and then stamped
                // on every item. This assumes the upload covers a single scrip.
                string cIsin = GetISINCode(CustTradeslist[0].cScripcode);
                if (string.IsNullOrWhiteSpace(cIsin))
                    throw new Exception("ISIN Is Not Found For " + CustTradeslist[0].cScripcode);
                foreach (var custTradelist in CustTradeslist)
                {
                    custTradelist.cIsincode = cIsin;
                    // One DAL call per item. The per-call log in vLog is overwritten each time and
                    // not checked.
                    cxResult = new DAL.dalCustodialTradesPOARequest(this.CurrUserObj).setOfferForSaleRequest(tdPoadate, vExchangeCode, custTradelist, out vLog);
                    custTradelist.cStatus = cxResult;
                }
            }
            return Compressor.Execute(CustTradeslist);
        }        
        
        /// <summary>
        /// Returns "" for a blank scrip code or when the ISIN master has no matching row.
        /// </summary>
        private string GetISINCode(string tcScripcode)
        {
            string vIsinCode = string.Empty;
            if (!string.IsNullOrWhiteSpace(tcScripcode))
            {
                // The filter limits the lookup to the CM category and quotes the scrip code
                // through SqlEscape.
                string vFilterString = "CSCRIPCODE ='" + SqlEscape(tcScripcode) + "' AND CCATEGORY='CM' ";
                DataTable vDataTable = new dalISINMaster(this.CurrUserObj).getIsinmaster(1, 0, "", vFilterString, "", "CISINCODE", 3);
                if (vDataTable != null && vDataTable.Rows.Count > 0)
                    vIsinCode = Convert.ToString(vDataTable.Rows[0]["CISINCODE"]);             
            }
            return vIsinCode;
        }

        /// <summary>
        /// An empty exchange list is raised as "No record found". Otherwise the mapped entries are
        /// compressed.
        /// </summary>
        public clsZipFile GetExchangeList(string mFilterString, string vOptionType)
        {
            DataTable dtPrint = new dalCustodialTradesPOARequest(this.CurrUserObj).GetExchangeList(mFilterString, vOptionType);
            List<getExchangemaster> prints = new List<getExchangemaster>();

            if (dtPrint == null || dtPrint.Rows.Count == 0)
            {
                throw new Exception("No record found");
            }
            prints = FillGetExchangemaster(dtPrint);
            
            return Compressor.Execute(prints);
        }
        private List<getExchangemaster> FillGetExchangemaster(DataTable dt)
        {
            List<getExchangemaster> prints = null;
            // Returns null for an empty table. GetExchangeList has already thrown in that case.
            if (dt.Rows.Count == 0)
            {
                prints = null;
                return null;
            }
            try
            {
                prints = (from DataRow dr in dt.Rows
                          select new getExchangemaster()
                          {
                              // The columns Code, Exchange and WAPOperation must all exist, or the
                              // DataRow indexer throws. Exceptions are not caught here.
                              CODE = bllBase.String(dr["Code"]),
                              EXCHANGE = bllBase.String(dr["Exchange"]),
                              WAPOPERATION = bllBase.String(dr["WAPOperation"])
                          }).ToList();
            }
            finally { }
            return prints;
        }
        #endregion
    }

}
