/*
 * Builds the data behind a span interest screen: one method packs the company and exchange lookups
 * into a compressed result, and the other runs the interest calculation, keeps the rows that pass
 * a debit, credit and balance filter, and returns them as compressed chunks of model objects. Rows
 * come from a cached SpanInterest.xml file in the download folder when that file exists, and from
 * the data layer otherwise. The calculation may change the shared user object's branch, name and
 * password, and always puts them back before it goes on. When rows remain after the filter, a CSV
 * report of them is written on a background worker while the compressed result is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Timers;
using DAL;
using Model;
using Model.Authentication;

namespace BLL
{
    public class bllSpanInterestCalculation
    {
        #region Fields

        /// <summary>
        /// The user object handed to every data-layer call. Spaninterestcalculation assigns its
        /// members through the property, so it must be a reference type, and callers holding the
        /// same object see the changes while that call runs.
        /// </summary>
        modUser baseCurrUserObj;

        #endregion Fields

        #region Constructor

        public bllSpanInterestCalculation(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj; 
        }

        #endregion Constructor

        #region Properties

        modUser CurrUserObj { get => baseCurrUserObj; set => baseCurrUserObj = value; }
        #endregion Properties

        #region Public Functions

        /// <summary>
        /// Loads the companies and the exchanges, turns each list into bytes, and packs them into
        /// one collection before compressing it. Companies go first and exchanges second, so the
        /// order of the array fixes where each list sits in the packed result.
        /// </summary>
        public clsZipFile SpanIntCalFillDetails()
        {
            DataTable vdt = new DAL.dalBeneficiaryPOAStocks(CurrUserObj).getCompanies();
            List<AllCompanies> vlstCompanies = new bllBeneficiaryPOAStock(CurrUserObj).FillCompanies(vdt);
            DataSet lDataset;
            lDataset = new DAL.dalLDClassLibrary(CurrUserObj).GetExchangeDetails(0, 2);

            // Only the first table of the returned data set is mapped. Any other tables are
            // ignored.
            List<ExchangeMaster> vlstExchangeMaster = bllCommon.FillgetExchangemasterSC(lDataset.Tables[0]);

            List<Model.ListContainer> vlstParams = new List<ListContainer>();

            vlstParams = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(vlstCompanies), Compressor.ExeByte(vlstExchangeMaster) });

            return Compressor.Execute(vlstParams);
        }

        /// <summary>
        /// Writes vDataTable as a CSV report in the download folder under the name lpreport.
        /// Options only chooses the header key. The file name that CreateCSVFile returns is not
        /// passed on, so callers know the file only by the lpreport they supplied.
        /// </summary>
        private void SpaninterestcalculationDisplay(DataTable vDataTable, string lpreport, SpanInterest Options)
        {
            string NewDownloadPath = bllBase.getDownloadPath();

            string CsvFileName = String.Empty;
            string columnname = "SpanIntCalDispalyPAN";
            string reportname = "SpanIntCalDispalyPANRook";
            string header = "ReportHeaderPAN";
            
            // For example, Rook gives the header "ReportHeaderPANRook", and any other option keeps
            // "ReportHeaderPAN". The column and report names are the same in both cases.
            if (Options == SpanInterest.Rook)
            {
                columnname = "SpanIntCalDispalyPAN";
                reportname = "SpanIntCalDispalyPANRook";
                header = "ReportHeaderPANRook";
            }

            CsvFileName = bllCommon.CreateCSVFile(vDataTable, "", NewDownloadPath + lpreport, columnname, reportname, header, "ReportDateFormat", "Wholesale");
        }

        /// <summary>
        /// Returns the filtered rows as compressed chunks. When any row passes the filter, it also
        /// starts the CSV report of those rows on a background worker and returns that report's file
        /// name through CsvFileName. Otherwise CsvFileName stays empty.
        /// </summary>
        public clsZipFile Spaninterestcalculation(string tcfirmnumber, DateTime tdStartdate, DateTime tdEnddate, int tnCreditInterest, int tnExcludefo, int tnSetoff, string tcExchangecode, int tnIncludemargin, double tnChargeabove, int tnAngleSelection, Model.SpanInterest Options, string tcRakshaksqlsource, string tcRakshaksqluser, string tcRakshaksqlpassword, string tcClientfilter, string tcBranchCode, string tcPanNumber, out string CsvFileName)
        {
            CsvFileName = String.Empty;
            DataTable vDataTable = new DataTable();
            // The account type sent to the data layer is always 0.
            int lnAccountType = 0;

            string Userid = string.Empty;
            // These defaults are only restored to the user object when a PAN number is given.
            // Without one, the finally block never reads them.
            string Username = "Wholesale";
            string Password = "<password>";

            // When this cached file exists, the data layer is skipped. All filter parameters are
            // then ignored except tdEnddate, which the row filter below still uses.
            string Filepath = bllBase.getDownloadPath() + @"\SpanInterest.xml";

            // When a PAN number is given, the user's branch, name and password are swapped for
            // this call and put back afterwards, in a finally block, so an exception from the data
            // call or the XML read still puts them back.
            if (!string.IsNullOrWhiteSpace(tcPanNumber))
            {
                Userid = CurrUserObj.BranchID;
                CurrUserObj.BranchID = tcBranchCode;
                Username = CurrUserObj.UserName;
                Password = CurrUserObj.Password;
                CurrUserObj.UserName = "Wholesale";
                CurrUserObj.Password = "<password>";
            }

            try
            {
                if (File.Exists(Filepath))
                {
                    XmlReadMode lstatus = vDataTable.ReadXml(Filepath);
                }
                else
                {
                    vDataTable = new dalSpanInterestCalculation(CurrUserObj).Spaninterestcalculation(tcfirmnumber, tdStartdate, tdEnddate, lnAccountType, tnCreditInterest, tnExcludefo, tnSetoff, tcExchangecode, tnIncludemargin, tnChargeabove, tnAngleSelection, tcRakshaksqlsource, tcRakshaksqluser, tcRakshaksqlpassword, tcClientfilter);
                }
                // Writes the current time to SpanIntCal.txt. It sits inside the try block, so it
                // is skipped when loading the data throws.
                XmlFileWriter.FileWrite("SpanIntCal.txt", "End Date" + DateTime.Now.ToString());
            }
            finally
            {
                if (!string.IsNullOrWhiteSpace(tcPanNumber))
                {
                    CurrUserObj.BranchID = Userid;
                    CurrUserObj.UserName = Username;
                    CurrUserObj.Password = Password;
                }
            }

            // AND binds tighter than OR. A row passes when debit and credit are both non-zero, or
            // when debit and balance are non-zero and the transaction date is on or after the end
            // date, written as dd-MMM-yyyy. Example: debit 100, credit 0, balance 50 passes only
            // if its date is not before the end date. Debit 0 never passes.
            vDataTable.DefaultView.RowFilter = "NDRAMOUNT<>0 AND NCRAMOUNT<>0 OR NDRAMOUNT<>0 AND NBALANCE<>0 AND DDTOFTRAN >= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
            // ToTable copies the rows the view keeps into a new table. The mapper and the
            // background report both read this copy, not vDataTable.
            DataTable vdt = vDataTable.DefaultView.ToTable();
            List<Model.SpanInterestCalculationSC> lstSpaninterestcalculationSC = GetSpaninterestcalculation(vdt);

            // Chunks hold at most 50000 items each. For example, 120000 rows give three chunks of
            // 50000, 50000 and 20000.
            List<List<SpanInterestCalculationSC>> lstSplittedSP = Compressor.SplitIntoChunks(lstSpaninterestcalculationSC, 50000);

            // This checks the filtered table, so the report is built from the same rows as the
            // returned data and is not started when the filter keeps no rows.
            if (vdt != null && vdt.Rows.Count > 0)
            {
                // The same GUID-based name is returned to the caller and used as the report file
                // name, so the caller can find the file later.
                string Reportname = Guid.NewGuid().ToString() + ".zip";
                CsvFileName = Reportname;
                System.ComponentModel.BackgroundWorker Bg = new System.ComponentModel.BackgroundWorker();
                // The delegate captures vdt, Reportname and Options and runs on a thread-pool
                // thread. This method does not wait for it, so the file may not exist yet when the
                // name is returned. An exception thrown in DoWork is passed to RunWorkerCompleted,
                // which has no handler here.
                Bg.DoWork += delegate { SpaninterestcalculationDisplay(vdt, Reportname, Options); };
                Bg.RunWorkerAsync();
            }

            return Compressor.Execute(Compressor.SerializeLargeData(ref lstSplittedSP));
        }

        /// <summary>
        /// Maps each row to a SpanInterestCalculationSC and keeps the row order. A null table gives
        /// null, and an empty table gives an empty list. The columns read without a check must
        /// exist, or the row indexer throws. Address, city, pin code, state, mobile and telephone
        /// are optional and become "" when their column is absent.
        /// </summary>
        public static List<SpanInterestCalculationSC> GetSpaninterestcalculation(DataTable vDataTable)
        {
            List<SpanInterestCalculationSC> lstSpaninterestcalculationSC = null;
            if (vDataTable != null)
            {
                lstSpaninterestcalculationSC = vDataTable.Rows.Cast<DataRow>().Select(item =>

                new SpanInterestCalculationSC
                {
                    CCLIENTCODE = bllBase.String(item["CCLIENTCODE"]),
                    CCLIENTNAME = bllBase.String(item["CCLIENTNAME"]),
                    CBRANCHCODE = bllBase.String(item["CBRANCHCODE"]),
                    CDEALERCODE = bllBase.String(item["CDEALERCODE"]),
                    CFAMILYCODE = bllBase.String(item["CFAMILYCODE"]),
                    CSUBCODE = bllBase.String(item["CSUBCODE"]),
                    CTEAMLEADERCODE = bllBase.String(item["CTEAMLEADERCODE"]),
                    CINTRODUCERCODE = bllBase.String(item["CINTRODUCERCODE"]),
                    CRELATIONSHIPCODE = bllBase.String(item["CRELATIONSHIPCODE"]),
                    DDTOFTRAN = bllBase.DateTime(item["DDTOFTRAN"]),
                    NDRAMOUNT = bllBase.Double(item["NDRAMOUNT"]),
                    NCRAMOUNT = bllBase.Double(item["NCRAMOUNT"]),
                    CHARGEINTEREST = bllBase.Double(item["CHARGEINTEREST"]),
                    NINTONACBAL = bllBase.Double(item["NINTONACBAL"]),
                    TOTALINTEREST = bllBase.Double(item["TOTALINTEREST"]),
                    NMARGIN = bllBase.Double(item["NMARGIN"]),
                    NNIFTYPERCENT = bllBase.Double(item["NNIFTYPERCENT"]),
                    NNIFTYSTOCKVALUE = bllBase.Double(item["NNIFTYSTOCKVALUE"]),
                    NNONNIFTYSTOCKVALUE = bllBase.Double(item["NNONNIFTYSTOCKVALUE"]),
                    NFOCOLVALUE = bllBase.Double(item["NFOCOLVALUE"]),
                    NBALANCE = bllBase.Double(item["NBALANCE"]),
                    NSPANINTEREST = bllBase.Double(item["NSPANINTEREST"]),
                    NDPCVALUE = bllBase.Double(item["NDPCVALUE"]),
                    NDPCINT = bllBase.Double(item["NDPCINT"]),
                    NNIFTYBENSTOCK = bllBase.Double(item["NNIFTYBENSTOCK"]),
                    NNIFTYPOASTOCK = bllBase.Double(item["NNIFTYPOASTOCK"]),
                    NNONNIFTYBENSTOCK = bllBase.Double(item["NNONNIFTYBENSTOCK"]),
                    NNONNIFTYPOASTOCK = bllBase.Double(item["NNONNIFTYPOASTOCK"]),
                    CADDRESS1 = (vDataTable.Columns.Contains("CADDRESS1") ? bllBase.String(item["CADDRESS1"]) : ""),
                    CADDRESS2 = (vDataTable.Columns.Contains("CADDRESS2") ? bllBase.String(item["CADDRESS2"]) : ""),
                    CADDRESS3 = (vDataTable.Columns.Contains("CADDRESS3") ? bllBase.String(item["CADDRESS3"]) : ""),
                    CCITY = (vDataTable.Columns.Contains("CCITY") ? bllBase.String(item["CCITY"]) : ""),
                    CPINCODE = (vDataTable.Columns.Contains("CPINCODE") ? bllBase.String(item["CPINCODE"]) : ""),
                    CSTATE = (vDataTable.Columns.Contains("CSTATE") ? bllBase.String(item["CSTATE"]) : ""),
                    CMOBILE = (vDataTable.Columns.Contains("CMOBILE") ? bllBase.String(item["CMOBILE"]) : ""),
                    CTEL1 = (vDataTable.Columns.Contains("CTEL1") ? bllBase.String(item["CTEL1"]) : ""),
                }).ToList();
            }

            // Callers that pass a null table must handle a null result.
            return lstSpaninterestcalculationSC;
        }

        #endregion Public Functions
    }
}
