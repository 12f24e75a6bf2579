/*
 * A business layer for pledge requests that move POA holdings into margin. Each query method gets
 * a `DataTable` from `dalPoaMArginPledgeRequest`, maps its rows to model objects and serializes
 * each list with `Compressor.ExeByte`. The lists are bundled in a fixed order with
 * `AddCollection`, and the zip from `Compressor.Execute` is returned. The update path runs the
 * other way: it decompresses and deserializes an uploaded file from the download folder, writes
 * the list out as an XML file with a GUID in its name, and hands that file's path to the data
 * layer. Every data-layer call receives the same user object, which `getPoatoMarginPledge` changes
 * for the length of its query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using DAL;
using System.Xml.Serialization;
using System.Data;

namespace BLL
{
    public class bllPoaMarginPledgeRequest
    {
        /// <summary>
        /// This is the caller's object, not a copy, so the branch and credential swap in
        /// `getPoatoMarginPledge` is visible to the caller until the `finally` block restores it.
        /// </summary>
        private modUser _CurrUserObj;
        private modUser CurrUserObj
        {
            get { return this._CurrUserObj; }
            set { this._CurrUserObj = value; }
        }
        public bllPoaMarginPledgeRequest(modUser currUserObj)
        {
            this.CurrUserObj = currUserObj;
        }

        /// <summary>
        /// The returned zip holds two collections in this order: the pledgee rows first, then a
        /// one-item list whose `dtdtrans` carries the execution date string. A reader has to take
        /// them by position.
        /// </summary>
        public clsZipFile GetPledgeeDetails(string tcMainstring)
        {
            DataTable GetPledgeeDetailstable = new dalPoaMArginPledgeRequest(CurrUserObj).GetPledgeeDetails(tcMainstring);
            string lcExecutionDate = new dalPoaMArginPledgeRequest(CurrUserObj).getPledgeExecutiondt();
            List<ListContainer> GetPledgeeDetailslist = new List<ListContainer>();
            List<PledgeeDetails> datalist = new List<PledgeeDetails>();
            List<PledgeeDetails> ex = new List<PledgeeDetails>();
            ex.Add(new PledgeeDetails { dtdtrans = lcExecutionDate });
            datalist = FillPledgeeDetails(GetPledgeeDetailstable);
            GetPledgeeDetailslist = Compressor.AddCollection(
            Compressor.ExeByte(datalist), Compressor.ExeByte(ex));

            return Compressor.Execute(GetPledgeeDetailslist);
        }

        public clsZipFile SearchCashCompanyMaster(string lcSearchstring, string lcSubString)
        {
            DataTable SearchCashCompanyMasterTable = new dalPoaMArginPledgeRequest(CurrUserObj).SearchCashCompanyMaster(lcSearchstring, lcSubString);
            List<GetCashCompanySearch> datalist = DataRowToCashCompanySearch(SearchCashCompanyMasterTable);

            List<ListContainer> GetPoatoMarginPledgelist = new List<ListContainer>();
            GetPoatoMarginPledgelist = Compressor.AddCollection(Compressor.ExeByte(datalist));
            return Compressor.Execute(GetPoatoMarginPledgelist);
        }


        /// <summary>
        /// When a PAN is given, the query runs under `tcBranchCode` instead of the user's own
        /// branch. The original branch, user name and password are saved first so they can be put
        /// back. `tnAngleselection` 2 selects the request-history mapping, and any other value
        /// selects the holdings mapping.
        /// </summary>
        public clsZipFile getPoatoMarginPledge(DateTime tdPoadate, string tcScripfilter, string tcClientfilter, DateTime tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid, int tnAngleselection,  String tcOptiontype, string tcBranchCode, string tcPanNumber)
        {
            string lcBranchCode = string.Empty;
            string lcUserName = "vwowph";
            string lcPassword = "vwowph";
            // A PAN that is null, empty or only whitespace counts as absent, and in that case the
            // user object is left untouched.
            bool lcisPanNumberNull = String.IsNullOrWhiteSpace(tcPanNumber);
            if (!lcisPanNumberNull)
            {
                lcBranchCode = CurrUserObj.BranchID;
                CurrUserObj.BranchID = tcBranchCode;
                lcUserName = CurrUserObj.UserName;
                lcPassword = CurrUserObj.Password;
            }
            DataTable GetPoatoMarginPledgeTable;
            try
            {
                dalPoaMArginPledgeRequest objDn = new dalPoaMArginPledgeRequest(CurrUserObj);
                GetPoatoMarginPledgeTable = objDn.getPoatoMarginPledge(tdPoadate, tcScripfilter, tcClientfilter, tdMarketdate, tcPledgeedpcode, tcPledgeedpid, tnAngleselection, tcPanNumber);
            }
            finally
            {
                // The same check is repeated so that only the branch that was changed is restored. The
                // restore runs even when the query throws, so the swapped branch does not stay on the
                // user object.
                lcisPanNumberNull = String.IsNullOrWhiteSpace(tcPanNumber);
                if (!lcisPanNumberNull)
                {
                    CurrUserObj.BranchID = lcBranchCode;
                    CurrUserObj.UserName = lcUserName;
                    CurrUserObj.Password = lcPassword;
                }
            }

           
            List<PoaMarginPledgeRequestSC> GetPoatoMarginPledgelist2 = new List<PoaMarginPledgeRequestSC>();           
            List<PoaMarginPledgeRequestSC> GetPoatoMarginPledgelist = new List<PoaMarginPledgeRequestSC>();

            // Because of this guard the mappers are only ever called with rows, so their null
            // return for an empty table never reaches the lists below.
            if ((GetPoatoMarginPledgeTable != null) && (GetPoatoMarginPledgeTable.Rows.Count > 0))
            {
                if (tnAngleselection == 2)
                {
                    GetPoatoMarginPledgelist2 = DataRowToPoaMarginPledgeRequests(GetPoatoMarginPledgeTable);
                }
                else
                {
                    GetPoatoMarginPledgelist = (DataRowToPoaMarginPledgeRequest(GetPoatoMarginPledgeTable));
                    
                }
            }

            List<ListContainer> GetPoatoMarginPledgelist1 = new List<ListContainer>();
            List<ListContainer> GetPoatoMarginPledgelist3 = new List<ListContainer>();


            // Both slots are always serialized: the holdings list first, then the history list,
            // with the unused slot left as an empty list. For example, selection 2 with 3 rows
            // gives an empty slot 0 and three items in slot 1.
            GetPoatoMarginPledgelist3 = Compressor.AddCollection(Compressor.ExeByte(GetPoatoMarginPledgelist), Compressor.ExeByte(GetPoatoMarginPledgelist2));
            return Compressor.Execute(GetPoatoMarginPledgelist3);

        }


        /// <summary>
        /// This maps holdings rows. Every column except `nPoastock` must be present, because the
        /// `DataRow` indexer throws `ArgumentException` for an unknown column name.
        /// `NENTEREDQUANTITY` starts out equal to the free quantity, and `NNEWENTEREDVALUE` is
        /// worked out from that same quantity.
        /// </summary>
        private List<PoaMarginPledgeRequestSC> DataRowToPoaMarginPledgeRequest(DataTable DataRowToPoaMargintable)
        {
            List<PoaMarginPledgeRequestSC> DataRowToPoaMarginpledgeRequest = null;           
                if (DataRowToPoaMargintable.Rows.Count == 0)
                    return null;
                else
                {
                    DataRowToPoaMarginpledgeRequest = DataRowToPoaMargintable.Rows.Cast<DataRow>().Select(drow => new PoaMarginPledgeRequestSC()
                    {

                        CCLIENTCODE = bllBase.String(drow[C.Clientcode]),
                        CBRANCHCODE = bllBase.String(drow[C.Branchcode]),
                        CTERMINALCODE = bllBase.String(drow[C.Terminalcode]),
                        CCLIENTNAME = bllBase.String(drow[C.Clientname]),
                        CSCRIPCODE = bllBase.String(drow[C.Scripcode]),
                        CISINCODE = bllBase.String(drow[C.Isincode]),
                        CSCRIPNAME = bllBase.String(drow[C.Scripname]),
                        CPOADPCODE = bllBase.String(drow[C.PoaDpCode]),
                        CPOADPID = bllBase.String(drow[C.PoaDpid]),
                        DTRANSACTIONDATE = bllBase.DateTime(drow[C.Transactiondate]),
                        NFREEQUANTITY = bllBase.Double(drow[C.FreeQty]),
                        NPRODCTCODE = bllBase.Int32(drow[C.ProdctCode]),
                        NEARMARKQUANTITY = bllBase.Double(drow[C.nEarMarkedQuantity]),
                        NALLOWABLE = bllBase.Double(drow[C.nAllowable]),
                        NVALFACTOR = bllBase.Double(drow[C.nValFactor]),
                        NMARKETRATE = bllBase.Double(drow[C.nMarketRate]),
                        NEARMARKVALUE = bllBase.Double(drow[C.nEarmarkValue]),
                        NENTEREDQUANTITY = bllBase.Double(drow[C.nFreeQty]),
                        nPoastock = DataRowToPoaMargintable.Columns.Contains("nPoastock") ? bllBase.Int32(drow["nPoastock"]) : 0,
                        NNEWENTEREDVALUE = PoaMarginPledgeRequestCalc(bllBase.Double(drow[C.nFreeQty]), bllBase.Double(drow[C.nValFactor]), bllBase.Double(drow[C.nMarketRate]))

                    }).ToList();
                    return DataRowToPoaMarginpledgeRequest;
                }
        }

        /// <summary>
        /// The value is the straight product of its three inputs with no rounding. For example, a
        /// quantity of 100 with a factor of 0.8 at a rate of 250 gives 20000, and a zero in any
        /// input gives 0.
        /// </summary>
        private double PoaMarginPledgeRequestCalc(double nFreeQty, double nValFactor, double nMarketRate)
        {
            double Poacalc = 0;
            Poacalc = nFreeQty * nValFactor * nMarketRate;
            return Poacalc;
        }

        /// <summary>
        /// This maps request-history rows. `nPoastock` and `nReturnedqty` are optional and default
        /// to 0 when their columns are missing; every other column listed must exist in the table.
        /// </summary>
        private List<PoaMarginPledgeRequestSC> DataRowToPoaMarginPledgeRequests(DataTable DataRowToPoaMargintable)
        {
            List<PoaMarginPledgeRequestSC> DataRowToPoaMarginpledgeRequest = null;
            if (DataRowToPoaMargintable.Rows.Count == 0)
                return null;
            else
            {
                DataRowToPoaMarginpledgeRequest = DataRowToPoaMargintable.Rows.Cast<DataRow>().Select(drow => new PoaMarginPledgeRequestSC()
                {
                    DREQUESTDATE             = bllBase.DateTime(drow[C.DREQUESTDATE]),
                    CCLIENTCODE              = bllBase.String(drow[C.Clientcode]),
                    CCLIENTNAME              = bllBase.String(drow[C.Clientname]),
                    CSCRIPCODE               = bllBase.String(drow[C.Scripcode]),
                    CSCRIPNAME               = bllBase.String(drow[C.Scripname]),
                    DTRANSACTIONDATE         = bllBase.DateTime(drow[C.Transactiondate]),
                    NREQUESTEDQTY            = bllBase.Double(drow[C.Requestedqty]),
                    NACCEPETEDQTY            = bllBase.Double(drow[C.Acceptedqty]),
                    CPRFNUMBER               = bllBase.String(drow[C.Prfnumber]),
                    DENTRYDONEDATE           = bllBase.DateTime(drow[C.DENTRYDONEDATE]),
                    DCLOSUREDATE             = bllBase.DateTime(drow[C.Closuredate]),
                    CSEGMENTTYPE             = bllBase.String(drow[C.Segmenttype]),
                    NERRORCODE               = bllBase.Int32(drow[C.Errorcode]),
                    CERRORMESSAGE            = bllBase.String(drow[C.Errormessage]),
                    CSTATUS                  = bllBase.String(drow[C.Status]),
                    CENTRYDONEAT             = bllBase.String(drow[C.Entrydoneat]),
                    CUSERNAME                = bllBase.String(drow[C.Username]),
                    CMACHINEIP               = bllBase.String(drow[C.MachineIP]),
                    cDpid                    = bllBase.String(drow[C.CDPID]),
                    cDpcode                  = bllBase.String(drow[C.CDPCODE]),
                    cPledgeedpid             = bllBase.String(drow[C.CPLEDGEEDPID]),
                    cPledgordpcode           = bllBase.String(drow[C.CPLEDGORDPCODE]),
                    nPoastock                = DataRowToPoaMargintable.Columns.Contains("nPoastock") ? bllBase.Int32(drow["nPoastock"]) : 0,
                    nReturnedqty             = DataRowToPoaMargintable.Columns.Contains("nReturnedqty") ? bllBase.Double(drow["nReturnedqty"]) : 0


                }).ToList();
                return DataRowToPoaMarginpledgeRequest;
            }
        }

        /// <summary>
        /// `tcMarginreqfile` is a name relative to the download folder, and `GetDownloadFilePath`
        /// rejects any name that resolves outside it. The XML file is written under `C.XmlFile`
        /// plus a GUID, and the data layer then receives the download path, that name and the
        /// `C.Xml` suffix joined together. The message the data layer returns is passed straight
        /// back.
        /// </summary>
        public string UpdatePoatoMarginPledge(string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, String tcMachinIP, String tcEntryDoneAt, DateTime tdExecutiondate)
        {
            byte[] lnByteArray = Compressor.ConvertFileToByteArr(GetDownloadFilePath(tcMarginreqfile));
            byte[] lnUncompBytArr = Compressor.getUncompressByteArray(lnByteArray, String.Empty);
            // Setting the compressed buffer to null drops this method's reference to it before
            // deserialization, so only the uncompressed copy is kept alive.
            lnByteArray = null;
            // The `as` cast gives null if the payload is not a list of `PoaMarginPledgeRequestSC`;
            // that null then goes on to `ListToXml` unchecked.
            List<PoaMarginPledgeRequestSC> objDESClient = Serialization.Server.Deserialize(lnUncompBytArr) as List<PoaMarginPledgeRequestSC>;
           
            string lcGuid = Guid.NewGuid().ToString();
            string lcXmlName = C.XmlFile + lcGuid;
            XmlFileWriter.ListToXml(objDESClient, lcXmlName);
            string lcPath = bllBase.getDownloadPath();
            string lcMessage = new dalPoaMArginPledgeRequest(CurrUserObj).UpdatePoatoMarginPledge(tcPledgeeDpcode, tcPledgeeDpid, lcPath + lcXmlName + C.Xml, tcMachinIP, tcEntryDoneAt, tdExecutiondate);
            return lcMessage;
        }

        /// <summary>
        /// The full path must begin with the resolved download folder, compared without regard to
        /// case, and must be longer than it. For example, with a base of `D:\dl\`, the name
        /// "req.zip" resolves to `D:\dl\req.zip` and passes. The name "..\x.zip" resolves to
        /// `D:\x.zip` and throws, and an empty name resolves to the folder itself and also throws.
        /// With an empty base, the current directory serves as the root.
        /// </summary>
        private static string GetDownloadFilePath(string tcFileName)
        {
            string lcBase = bllBase.getDownloadPath();
            string lcRoot = String.IsNullOrEmpty(lcBase)
                ? System.IO.Path.GetFullPath(".").TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar
                : System.IO.Path.GetFullPath(lcBase);
            string lcFull = System.IO.Path.GetFullPath(lcBase + tcFileName);
            if (!lcFull.StartsWith(lcRoot, StringComparison.OrdinalIgnoreCase) || lcFull.Length == lcRoot.Length)
                throw new ArgumentException("Invalid file name.", "tcFileName");
            return lcFull;
        }


        /// <summary>
        /// `DPIDCODE` joins the DP id and the DP code with three spaces, so "A" and "B" become "A
        /// B". A null table throws on `Rows`.
        /// </summary>
        public static List<PledgeeDetails> FillPledgeeDetails(DataTable vDatatable)
        {
            List<PledgeeDetails> FillPledgeeDetailstable = null;
            try
            {
                FillPledgeeDetailstable = vDatatable.Rows.Cast<DataRow>().Select(Drow => new PledgeeDetails
                {

                    CDPID = bllBase.String(Drow[C.CDPID]),
                    CPLEDGEENAME = bllBase.String(Drow[C.CPLEDGEENAME]),
                    CDPCODE = bllBase.String(Drow[C.CDPCODE]),
                    DPIDCODE = BLLConverter.GetString(Drow, C.CDPID) + "   " + BLLConverter.GetString(Drow, C.CDPCODE),
                }).ToList();

            }

            finally
            {

            }
            return FillPledgeeDetailstable;

        }

        /// <summary>
        /// Six columns are read through `StringWithoutTrim`. The three exchange-code columns are
        /// optional, are read through `bllBase.String`, and fall back to an empty string when the
        /// table lacks them.
        /// </summary>
        private List<GetCashCompanySearch> DataRowToCashCompanySearch(DataTable DataRowToCashCompanySearchDatatable)
        {
            List<GetCashCompanySearch> DataRowToCashCompanySearch = null;
            try
            {
                DataRowToCashCompanySearch = DataRowToCashCompanySearchDatatable.Rows.Cast<DataRow>().Select(drow => new GetCashCompanySearch
                {
                    COMPANYCODE    = bllBase.StringWithoutTrim(drow[C.Companycode]),
                    COMPANYNAME    = bllBase.StringWithoutTrim(drow[C.Companyname]),
                    INTERNALCODE   = bllBase.StringWithoutTrim(drow[C.Internalcode]),
                    COMPULSORYDEMAT = bllBase.StringWithoutTrim(drow[C.Compulsorydemat]),
                    EXPIRYDATE     = bllBase.DateTime(drow[C.Expirydate]),
                    SYMBOL         = bllBase.StringWithoutTrim(drow[C.Symbol]),
                    CBSECODE = DataRowToCashCompanySearchDatatable.Columns.Contains("C_BSECODE") ? bllBase.String(drow["C_BSECODE"]) : string.Empty,
                    CNSECODE = DataRowToCashCompanySearchDatatable.Columns.Contains("C_NSECODE") ? bllBase.String(drow["C_NSECODE"]) : string.Empty,
                    CNSESERIES = DataRowToCashCompanySearchDatatable.Columns.Contains("C_NSESERIES") ? bllBase.String(drow["C_NSESERIES"]) : string.Empty

                }).ToList();

            }
            finally
            {

            }
            return DataRowToCashCompanySearch;
        }


    }
}
