/*
 * Business layer for delivery status data. Each method builds a DAL object with the current user,
 * reads a DataTable and turns it into entities. The result is returned packed through Compressor
 * or, for the printed report, ServerZip. FillNetFinalDelivery is the shared row mapper used by
 * getNetFinalDelivery and getUltimateDosFile, while getNetFinalDeliverydt returns the raw table.
 * getNetFinalDelivery swaps the branch and credentials on the shared user object around its query
 * and then restores them. getUltimateDosFile maps its criteria to query arguments, prints a text
 * report to a file through a nested Ledger printer and zips that file.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using Model; 
using Model.Authentication;
using System.Configuration; 
using System.Data; 

namespace BLL
{
    /// <summary>
    /// Keeps the user object it is given and builds every DAL and BLL helper with it. Changes made
    /// to it in getNetFinalDelivery act on the caller's own object.
    /// </summary>
    public class bllUltimateStatusDelivery
    {
        public bllUltimateStatusDelivery(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region "PROPERTIES"
        private modUser CurrUserObj { get; set; }
        #endregion

        /// <summary>
        /// Returns the companies and the product master as one compressed collection.
        /// </summary>
        /// <returns></returns>
        public clsZipFile getGeneralUltimateStatusDetails()
        {
            // Fixed selection 1 and product group 0 are passed to the product master query.
            int vnAngleselection = 1;
            int vnProdGroup = 0;
            // Companies and products are read separately and each mapped to entities. They are
            // then serialized to bytes.
            System.Data.DataTable dtCompanies = new DAL.dalBeneficiaryPOAStocks(CurrUserObj).getCompanies();
            List<AllCompanies> lstCompanies = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(dtCompanies);
            System.Data.DataTable dtProductMaster = new DAL.dalLDClassLibrary(CurrUserObj).GetProductMaster(vnAngleselection, vnProdGroup, A.QW.NN(20393), string.Empty, string.Empty);
            List<ProductMaster> lstProduct = bllCommon.FillProductMaster(dtProductMaster);
            List<ListContainer> lstPrdCmpcontainer = new List<ListContainer>();
            // The two serialized lists are combined in this order, companies then products, into
            // one container list. That container is then compressed as the result.
            lstPrdCmpcontainer = Compressor.AddCollection(Compressor.ExeByte(lstCompanies), Compressor.ExeByte(lstProduct));
            return Compressor.Execute<List<ListContainer>>(lstPrdCmpcontainer);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tcFirmFilter"></param>
        /// <param name="tdStartdate"></param>
        /// <param name="tnProductgroup"></param>
        /// <param name="tcClientfilter"></param>
        /// <param name="tcScripfilter"></param>
        /// <param name="tnLoginfirm"></param>
        /// <param name="_ProductFilter"></param>
        /// <param name="tcPANNo"></param>
        /// <param name="tcBranchCode"></param>
        /// <returns></returns>
        public clsZipFile getNetFinalDelivery(Int32 tnAngleselection, String tcFirmFilter, DateTime tdStartdate, Int32 tnProductgroup, String tcClientfilter, String tcScripfilter, Int32 tnLoginfirm, String _ProductFilter, string tcPANNo, string tcBranchCode)
        {
            // These defaults matter only on the PAN path, where they hold the original credentials
            // for restoring.
            string sRolebranchCode = string.Empty;
            string tcLoginName = A.QW.NN(10270);
            string tcPassword = A.QW.NN(10270);
            System.Data.DataTable dt;

            // A non-blank PAN runs the query under the given branch, with user name and password
            // replaced by a fixed text. The original values are kept in the locals above.
            if (!string.IsNullOrWhiteSpace(tcPANNo))
            {
                sRolebranchCode = CurrUserObj.BranchID;
                CurrUserObj.BranchID = tcBranchCode;

                tcLoginName = CurrUserObj.UserName;
                tcPassword = CurrUserObj.Password;

                CurrUserObj.UserName = A.QW.NN(10270);
                CurrUserObj.Password = A.QW.NN(10270);
            }
            // Runs with the switched identity when a PAN was given, otherwise with the user
            // unchanged.
            dt = new DAL.dalUltimateStatusDelivery(CurrUserObj).getNetFinaldelivery(tnAngleselection, tcFirmFilter, tdStartdate, tnProductgroup, tcClientfilter, tcScripfilter, tnLoginfirm, _ProductFilter);
            // Restores the original branch and credentials under the same condition. If the DAL
            // call throws, this step is not reached and the user object keeps the switched values.
            if (!string.IsNullOrWhiteSpace(tcPANNo))
            {
                CurrUserObj.BranchID = sRolebranchCode;

                CurrUserObj.UserName = tcLoginName;
                CurrUserObj.Password = tcPassword;
            }
            // A null table makes FillNetFinalDelivery return null, and that null is what gets
            // compressed.
            return Compressor.Execute<List<UltimateStatusDeliveryEntity>>(FillNetFinalDelivery(dt));
        }
        /// <summary>
        ///  
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tcFirmFilter"></param>
        /// <param name="tdStartdate"></param>
        /// <param name="tnProductgroup"></param>
        /// <param name="tcClientfilter"></param>
        /// <param name="tcScripfilter"></param>
        /// <param name="tnLoginfirm"></param>
        /// <param name="_ProductFilter"></param>
        /// <returns></returns>
        public DataTable getNetFinalDeliverydt(Int32 tnAngleselection, String tcFirmFilter, DateTime tdStartdate, Int32 tnProductgroup, String tcClientfilter, String tcScripfilter, Int32 tnLoginfirm, String _ProductFilter)
        {
            // Same query as getNetFinalDelivery, but without the branch and credential switch,
            // returning the raw table unmapped.
            return new DAL.dalUltimateStatusDelivery(CurrUserObj).getNetFinaldelivery(tnAngleselection, tcFirmFilter, tdStartdate, tnProductgroup, tcClientfilter, tcScripfilter, tnLoginfirm, _ProductFilter);
        }
        /// <summary>
        /// Maps each row to an entity. A null table yields null rather than an empty list, because
        /// the null-conditional chain short-circuits ToList; a table with no rows yields an empty
        /// list.
        /// </summary>
        public List<UltimateStatusDeliveryEntity> FillNetFinalDelivery(DataTable dt)
        {
            // Each field is read only when its column exists. A missing text column gives an empty
            // string, a missing numeric column gives 0 and a missing flag column gives an empty
            // string. Present numeric and flag columns go through Convert, which throws on DBNull.
            // Flags map 1 to one fixed text and any other value to another. The last six fields
            // use BLLConverter.GetDouble without a column check.
            return dt?.Rows.Cast<DataRow>().Select(dr => new Model.UltimateStatusDeliveryEntity
            {
                ClientCode = dt.Columns.Contains(A.QW.NN(14575)) ? Convert.ToString(dr[A.QW.NN(14575)]) : "",
                ClientName = dt.Columns.Contains(A.QW.NN(14200)) ? Convert.ToString(dr[A.QW.NN(14200)]) : "",
                ScripCode = dt.Columns.Contains(A.QW.NN(7909)) ? Convert.ToString(dr[A.QW.NN(7909)]) : "",
                ScripName = dt.Columns.Contains(A.QW.NN(7930)) ? Convert.ToString(dr[A.QW.NN(7930)]) : "",
                Branchcode = dt.Columns.Contains(A.QW.NN(2671)) ? Convert.ToString(dr[A.QW.NN(2671)]) : "",
                MutualScrip = (dt.Columns.Contains(A.QW.NN(106948)) ? (Convert.ToInt16(dr[A.QW.NN(106948)]) == 1 ? A.QW.NN(3365): A.QW.NN(3674)) : string.Empty),
                Approved = (dt.Columns.Contains(A.QW.NN(106973)) ? (Convert.ToInt16(dr[A.QW.NN(106973)]) == 1 ? A.QW.NN(3365) : A.QW.NN(3674)) : string.Empty),
                Illiquid = (dt.Columns.Contains(A.QW.NN(8241)) ? (Convert.ToDecimal(dr[A.QW.NN(8241)]) == 1 ? A.QW.NN(3365) : A.QW.NN(3674)) : string.Empty),
                ISINCode = dt.Columns.Contains(A.QW.NN(61975)) ? Convert.ToString(dr[A.QW.NN(61975)]) : "",
                OpeningQty = (dt.Columns.Contains(A.QW.NN(106992)) ? Convert.ToDouble(dr[A.QW.NN(106992)]) : 0),
                PurchaseQty = (dt.Columns.Contains(A.QW.NN(102809)) ? Convert.ToDouble(dr[A.QW.NN(102809)]) : 0),
                PurchaseDeliverd = (dt.Columns.Contains(A.QW.NN(107015)) ? Convert.ToDouble(dr[A.QW.NN(107015)]) : 0),
                SoldQty = (dt.Columns.Contains(A.QW.NN(107046)) ? Convert.ToDouble(dr[A.QW.NN(107046)]) : 0),
                SalesDelivered = (dt.Columns.Contains(A.QW.NN(107063)) ? Convert.ToDouble(dr[A.QW.NN(107063)]) : 0),
                NetStock = (dt.Columns.Contains(A.QW.NN(107094)) ? Convert.ToDouble(dr[A.QW.NN(107094)]) : 0),
                NetStockBVal = (dt.Columns.Contains(A.QW.NN(107115)) ? Convert.ToDouble(dr[A.QW.NN(107115)]) : 0),
                NetStockVal = (dt.Columns.Contains(A.QW.NN(107146)) ? Convert.ToDouble(dr[A.QW.NN(107146)]) : 0),
                MarketRate = (dt.Columns.Contains(A.QW.NN(102980)) ? Convert.ToDouble(dr[A.QW.NN(102980)]) : 0),
                BenStock = (dt.Columns.Contains(A.QW.NN(61561)) ? Convert.ToDouble(dr[A.QW.NN(61561)]) : 0),
                BenBVal = (dt.Columns.Contains(A.QW.NN(107175)) ? Convert.ToDouble(dr[A.QW.NN(107175)]) : 0),
                BenVal = (dt.Columns.Contains(A.QW.NN(107196)) ? Convert.ToDouble(dr[A.QW.NN(107196)]) : 0),
                PoaQty = (dt.Columns.Contains(A.QW.NN(8013)) ? Convert.ToDouble(dr[A.QW.NN(8013)]) : 0),
                PoaBVal = (dt.Columns.Contains(A.QW.NN(107215)) ? Convert.ToDouble(dr[A.QW.NN(107215)]) : 0),
                PoaVal = (dt.Columns.Contains(A.QW.NN(107236)) ? Convert.ToDouble(dr[A.QW.NN(107236)]) : 0),
                CollBVal = (dt.Columns.Contains(A.QW.NN(107255)) ? Convert.ToDouble(dr[A.QW.NN(107255)]) : 0),
                CollVal = (dt.Columns.Contains(A.QW.NN(107278)) ? Convert.ToDouble(dr[A.QW.NN(107278)]) : 0),
                ToReceive = (dt.Columns.Contains(A.QW.NN(107299)) ? Convert.ToDouble(dr[A.QW.NN(107299)]) : 0),
                ToDeliver = (dt.Columns.Contains(A.QW.NN(107316)) ? Convert.ToDouble(dr[A.QW.NN(107316)]) : 0),
                nBeforeStocks = (dt.Columns.Contains(A.QW.NN(107343)) ? Convert.ToDouble(dr[A.QW.NN(107343)]) : 0),
                MarginQty = (dt.Columns.Contains(A.QW.NN(107370)) ? Convert.ToDouble(dr[A.QW.NN(107370)]) : 0),
                nProductCode = (dt.Columns.Contains(A.QW.NN(107391)) ? Convert.ToDouble(dr[A.QW.NN(107391)]) : 0),
                ValFactor = (dt.Columns.Contains(A.QW.NN(107416)) ? Convert.ToDouble(dr[A.QW.NN(107416)]) : 0),
                MaxPositionLimit = (dt.Columns.Contains(A.QW.NN(107437)) ? Convert.ToDouble(dr[A.QW.NN(107437)]) : 0),
                NetMaxStockvalue = (dt.Columns.Contains(A.QW.NN(107472)) ? Convert.ToDouble(dr[A.QW.NN(107472)]) : 0),
                NetMaxStockValueBeforeHaircut = (dt.Columns.Contains(A.QW.NN(107499)) ? Convert.ToDouble(dr[A.QW.NN(107499)]) : 0),
                NetMaxStockValueAfterHaircut = (dt.Columns.Contains(A.QW.NN(107538)) ? Convert.ToDouble(dr[A.QW.NN(107538)]) : 0),
                nNetstockbvaluewithmargin = (dt.Columns.Contains(A.QW.NN(107575)) ? Convert.ToDouble(dr[A.QW.NN(107575)]) : 0),
                nNetstockswithmargin = (dt.Columns.Contains(A.QW.NN(107626)) ? Convert.ToDouble(dr[A.QW.NN(107626)]) : 0),
                nNetstockvaluewithmargin = (dt.Columns.Contains(A.QW.NN(107667)) ? Convert.ToDouble(dr[A.QW.NN(107667)]) : 0),
                CTERMCODE = dt.Columns.Contains(A.QW.NN(8374)) ? Convert.ToString(dr[A.QW.NN(8374)]) : "",
                CTEAMLEADER = dt.Columns.Contains(A.QW.NN(8469)) ? Convert.ToString(dr[A.QW.NN(8469)]) : "",
                CBRANCHCODE = dt.Columns.Contains(A.QW.NN(19830)) ? Convert.ToString(dr[A.QW.NN(19830)]) : "",
                CDEALERCODE = dt.Columns.Contains(A.QW.NN(8446)) ? Convert.ToString(dr[A.QW.NN(8446)]) : "",
                CFAMILYCODE = dt.Columns.Contains(A.QW.NN(8753)) ? Convert.ToString(dr[A.QW.NN(8753)]) : "",
                CINTRODUCERCODE = dt.Columns.Contains(A.QW.NN(8492)) ? Convert.ToString(dr[A.QW.NN(8492)]) : "",
                CRELATIONSHIPCODE = dt.Columns.Contains(A.QW.NN(8523)) ? Convert.ToString(dr[A.QW.NN(8523)]) : "",
                CSUBFAMILY = dt.Columns.Contains(A.QW.NN(8425)) ? Convert.ToString(dr[A.QW.NN(8425)]) : "",
                nGrossOssales = (dt.Columns.Contains(A.QW.NN(107716)) ? Convert.ToDouble(dr[A.QW.NN(107716)]) : 0),
                nGrossPoaqty = (dt.Columns.Contains(A.QW.NN(107743)) ? Convert.ToDouble(dr[A.QW.NN(107743)]) : 0),
                nGrossPoavalue = (dt.Columns.Contains(A.QW.NN(107768)) ? Convert.ToDouble(dr[A.QW.NN(107768)]) : 0),
                nGrossPoabValue = (dt.Columns.Contains(A.QW.NN(107797)) ? Convert.ToDouble(dr[A.QW.NN(107797)]) : 0),
                nPendingpayout = (dt.Columns.Contains(A.QW.NN(107828)) ? Convert.ToDouble(dr[A.QW.NN(107828)]) : 0),
                NFREEPOAQTY = BLLConverter.GetDouble(dr, A.QW.NN(107857)),
                NFREEPOABVALUE = BLLConverter.GetDouble(dr, A.QW.NN(107880)),
                NFREEPOAVALUE = BLLConverter.GetDouble(dr, A.QW.NN(107909)),
                NGROSSFREEPOAQTY = BLLConverter.GetDouble(dr, A.QW.NN(107936)),
                NGROSSFREEPOABVALUE = BLLConverter.GetDouble(dr, A.QW.NN(107969)),
                NGROSSFREEPOAVALUE = BLLConverter.GetDouble(dr, A.QW.NN(108008))

            }
        ).ToList();
        }

        /// <summary>
        ///  
        /// </summary>
        /// <param name="_Angleselection"></param>
        /// <param name="_Ordercriteria"></param>
        /// <param name="_MainString"></param>
        /// <param name="FirmNumber"></param>
        /// <param name="tdPoadate"></param>
        /// <returns></returns>
        public clsZipFile getNetFinalClientList(Int32 _Angleselection, String _Ordercriteria, String _MainString, String FirmNumber, DateTime tdPoadate)
        {
            // Starts empty and is replaced by the mapped list unless the fallback branch below
            // runs.
            List<ClientEntity> lstClientEntity = new List<ClientEntity>();
            DataTable dt = new DAL.dalUltimateStatusDelivery(CurrUserObj).getClientList(_Angleselection, _Ordercriteria, _MainString, FirmNumber, tdPoadate);

           // Removes every occurrence of two fixed texts from the filter string, leaving the
           // remainder as a single code.
           string start_date = _MainString.Replace(A.QW.NN(14105), "");
            start_date = start_date.Replace(A.QW.NN(14154), "");
            // Fallback only when a code remains and the query returned no table or no rows. The
            // code is looked up directly and returned as a single client entry.
            if (!string.IsNullOrWhiteSpace(start_date) && (dt == null || dt.Rows.Count == 0))
            {
                string PanNo = string.Empty;
                string fiscAct = string.Empty;
                string branchCode = string.Empty;

                // The out parameters fill the account and branch, which go into the entry with the
                // PAN.
                PanNo = new DAL.dalReceiptRequest(CurrUserObj).getPanNo(start_date, out fiscAct, out branchCode, 0);
                lstClientEntity.Add(new ClientEntity { PANNumber = PanNo, OOWNCODE = start_date, FIBSACCT = fiscAct, BRCODE = branchCode });
            }
            else
            {
                // Reached when rows were found or the stripped filter is blank; the result goes
                // through the shared account mapper.
                lstClientEntity = new bllNotionalProfitLossDer(CurrUserObj).FillAccounts(dt);
            }
            return Compressor.Execute<List<ClientEntity>>(lstClientEntity);
        }
        /// <summary>
        /// Ultimate Status Delivery DOS file.
        /// </summary>
        /// <param name="ClientCode"></param>
        /// <param name="objUltimateStatusDeliveryCriteria"></param>
        /// <returns></returns>
        public clsZipFile getUltimateDosFile(string ClientCode,UltimateStatusDeliveryCriteria objUltimateStatusDeliveryCriteria)
        {
            List<UltimateStatusDeliveryEntity> lstUltimateStatusDelivery = new List<UltimateStatusDeliveryEntity>();

            System.Data.DataTable dt = new DataTable();
            string NClientCode = string.Empty;
            string NScripCode = string.Empty;
            Int32 NAngleSelection = 0;

            // The Client form uses selection 2, and every other form uses 3, including Global.
            NAngleSelection = (objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Client) ? 2 : 3;

            // The same argument is a client code for the Client form and a scrip code for the
            // Scrip form. For Global, both filters stay empty.
            if (objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Client) NClientCode = ClientCode;
            else if (objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Scrip) NScripCode = ClientCode;

            // OpCriteria goes in the product group position, and ProductCode is passed as text.
            dt = new DAL.dalUltimateStatusDelivery(CurrUserObj).getNetFinaldelivery(NAngleSelection, objUltimateStatusDeliveryCriteria.FirmNumber, objUltimateStatusDeliveryCriteria.POADate,
                                   objUltimateStatusDeliveryCriteria.OpCriteria, NClientCode, NScripCode, objUltimateStatusDeliveryCriteria.CurrentFirm, Convert.ToString(objUltimateStatusDeliveryCriteria.ProductCode));
            lstUltimateStatusDelivery = FillNetFinalDelivery(dt);

            // The printer writes to the file named below, so its settings must be assigned before
            // either print method is called.
            DosReports.QweryData.ClientWiseDetails.GlobalReports.UltimateStatusDelDOSPrint.Ledger DOSLedgerObj = 
                new DosReports.QweryData.ClientWiseDetails.GlobalReports.UltimateStatusDelDOSPrint.Ledger(CurrUserObj);

            // The output path is the requested name plus a fixed suffix. The same path is zipped
            // and returned at the end.
            DOSLedgerObj.tcOutputfile = objUltimateStatusDeliveryCriteria.FileName + A.QW.NN(7623);
            DOSLedgerObj.tnTotcopies = objUltimateStatusDeliveryCriteria.NoOfCopies;
            DOSLedgerObj.gcFinancialyear = CurrUserObj.FinancialYear;
            DOSLedgerObj.gcFirmname = CurrUserObj.CompanyName;
            // The report type is kept only when it equals one fixed value; any other value is
            // replaced by a second fixed value.
            DOSLedgerObj.tcReportselect = (objUltimateStatusDeliveryCriteria.ReportType == A.QW.NN(7589)) ? objUltimateStatusDeliveryCriteria.ReportType : A.QW.NN(7612);

            // Client and Global share the client layout and Scrip uses the scrip layout. Any other
            // form prints nothing, though the path is still passed to the zip step.
            if (objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Client || objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Global)
                DOSLedgerObj.PrintBodyByClient(lstUltimateStatusDelivery, objUltimateStatusDeliveryCriteria, ClientCode);
            else if (objUltimateStatusDeliveryCriteria.FormType == FormTypeName.Scrip)
                DOSLedgerObj.PrintBodyByScrip(lstUltimateStatusDelivery, objUltimateStatusDeliveryCriteria, ClientCode);

            // Zips whatever the printer left at the output path.
            return ServerZip.fnZipData(DOSLedgerObj.tcOutputfile);
        }
    }
}
