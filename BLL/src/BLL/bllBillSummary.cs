/*
 * Turns bill-summary query results into a compressed payload and, later, turns such a payload back
 * into a printed text report that is zipped for download. Billsummary asks dalBillSummary for a
 * DataTable, maps each row to a BillSummaryMod through toRolls, and hands the list to
 * Compressor.Execute. DosBillSum reads a cached file, decompresses it back into the same list
 * type, feeds it to the BillSummary printer and zips the text file that printer writes. The user
 * object given to the constructor serves both paths: it goes to the DAL and supplies the financial
 * year for the printout.
 */
using Model;
using DAL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Data.OleDb;
using A;

namespace BLL
{
    public class bllBillSummary
    {
        /// <summary>
        /// User context supplied at construction; forwarded to the DAL in Billsummary and read for
        /// FinancialYear in DosBillSum.
        /// </summary>
        modUser CurrUserObj;
        public bllBillSummary(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Parameters are forwarded unchanged, in the same order, to the DAL, where their filtering
        /// meaning is decided. Returns null when the DAL gives back no table; an empty table still
        /// yields a compressed empty list.
        /// </summary>
        public clsZipFile Billsummary(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection, string tcBillsumfilter, string tcLedgersumfilter, DateTime tdLedgerdate, int tnClearbalance, DateTime tdTransactiondate)
        {
            dalBillSummary oUser = new dalBillSummary(CurrUserObj);
            DataTable dt = oUser.Billsummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, tcBillsumfilter, tcLedgersumfilter, tdLedgerdate, tnClearbalance, tdTransactiondate);
            List<BillSummaryMod> lstData = new List<BillSummaryMod>();
            // Only a non-null table is mapped and compressed; the empty list created above is
            // never sent when the table is null.
            if (dt != null)
            {
                lstData = toRolls(dt);
                return Compressor.Execute<List<BillSummaryMod>>(lstData);
            }
            return null;
        }
        /// <summary>
        /// Maps every row to one BillSummaryMod by column name. Each listed column must be present,
        /// because the DataRow indexer throws on an unknown name; value conversion and DBNull
        /// handling are left to the bllBase helpers. Client code alone goes through
        /// StringWithoutTrim rather than String.
        /// </summary>
        private List<BillSummaryMod> toRolls(DataTable dt)
        {
            List<BillSummaryMod> lstcla = null;
            lstcla = (from DataRow dr in dt.Rows
                      select new BillSummaryMod()
                      {
                          // The STOCKEXCHANGE column becomes a bool further down: true only when
                          // the converted text equals "Yes" exactly (ordinal, case-sensitive), so
                          // "yes", "Y" or an empty value all give false.
                          CCLIENTCODE = bllBase.StringWithoutTrim(dr["CCLIENTCODE"]),
                          CCLIENTNAME = bllBase.String(dr["CCLIENTNAME"]),
                          CEXCHCODE = bllBase.String(dr["CEXCHCODE"]),
                          CBOOKTYPE = bllBase.String(dr["CBOOKTYPE"]),
                          BOOKTYPECODE = bllBase.String(dr["BOOKTYPECODE"]),
                          NSETTLEMENT = bllBase.Int32(dr["NSETTLEMENT"]),
                          CFAMILYCODE = bllBase.String(dr["CFAMILYCODE"]),
                          CTERMCODE = bllBase.String(dr["CTERMCODE"]),
                          CSUBFAMILY = bllBase.String(dr["CSUBFAMILY"]),
                          CDEALERCODE = bllBase.String(dr["CDEALERCODE"]),
                          CTEAMLEADER = bllBase.String(dr["CTEAMLEADER"]),
                          CINTRODUCERCODE = bllBase.String(dr["CINTRODUCERCODE"]),
                          CRELATIONSHIPCODE = bllBase.String(dr["CRELATIONSHIPCODE"]),
                          BILLNUMBER = bllBase.String(dr["BILLNUMBER"]),
                          BILLDAMOUNT = bllBase.Double(dr["BILLDAMOUNT"]),
                          BILLCAMOUNT = bllBase.Double(dr["BILLCAMOUNT"]),
                          DRMARGIN = bllBase.Double(dr["DRMARGIN"]),
                          CRMARGIN = bllBase.Double(dr["CRMARGIN"]),
                          BILLDATE = bllBase.DateTime(dr["BILLDATE"]),
                          BRCODE = bllBase.String(dr["BRCODE"]),
                          NPRODUCTCODE = bllBase.Int32(dr["NPRODUCTCODE"]),

                          CMOBILE = bllBase.String(dr["CMOBILE"]),
                          NISDNO = bllBase.Int32(dr["NISDNO"]),
                          CSTDNO = bllBase.String(dr["CSTDNO"]),
                          CTELEPHONE1 = bllBase.String(dr["CTELEPHONE1"]),
                          CTELEPHONE2 = bllBase.String(dr["CTELEPHONE2"]),
                          CTELEPHONE3 = bllBase.String(dr["CTELEPHONE3"]),
                          CFAX = bllBase.String(dr["CFAX"]),
                          NLEDBALANCE = bllBase.Double(dr["NLEDBALANCE"]),
                          CSMSMESSAGE = bllBase.String(dr["CSMSMESSAGE"]),
                          DSETTLEPAYDATE = bllBase.DateTime(dr["DSETTLEPAYDATE"]),
                          CSENDSMS = bllBase.String(dr["CSENDSMS"]),
                          CINDICATOR = bllBase.String(dr["CINDICATOR"]),
                          NVALUE = bllBase.Double(dr["NVALUE"]),
                          NFINVALUE = bllBase.Double(dr["NFINVALUE"]),

                          StockExchange = bllBase.String(dr["STOCKEXCHANGE"]) == "Yes" ? true : false,
                          CREGIONCODE = bllBase.String(dr["CREGIONCODE"]),
                          CREGIONNAME = bllBase.String(dr["CREGIONNAME"]),
                          CZONALCODE = bllBase.String(dr["CZONALCODE"]),
                          CZONALNAME = bllBase.String(dr["CZONALNAME"]),
                          CBRANCHNAME = bllBase.String(dr["CBRANCHNAME"]),
                          CFAMILYNAME = bllBase.String(dr["CFAMILYNAME"]),
                          CSUBFAMILYNAME = bllBase.String(dr["CSUBFAMILYNAME"]),
                          CDEALERNAME = bllBase.String(dr["CDEALERNAME"]),
                          CTEAMLEADERNAME = bllBase.String(dr["CTEAMLEADERNAME"]),
                          CINTRODUCERNAME = bllBase.String(dr["CINTRODUCERNAME"]),
                          CRELATIONSHIPNAME = bllBase.String(dr["CRELATIONSHIPNAME"]),
                          CNATIONALHEADCODE = bllBase.String(dr["CNATIONALHEADCODE"]),
                          CNATIONALHEADNAME = bllBase.String(dr["CNATIONALHEADNAME"]),
                          CREGIONALHEADCODE = bllBase.String(dr["CREGIONALHEADCODE"]),
                          CREGIONALHEADNAME = bllBase.String(dr["CREGIONALHEADNAME"]),
                          CREGIONALMANAGERCODE = bllBase.String(dr["CREGIONALMANAGERCODE"]),
                          CREGIONALMANAGERNAME = bllBase.String(dr["CREGIONALMANAGERNAME"]),
                          CAREAMANAGERCODE = bllBase.String(dr["CAREAMANAGERCODE"]),
                          CAREAMANAGERNAME = bllBase.String(dr["CAREAMANAGERNAME"]),
                          CBRANCHMANAGERCODE = bllBase.String(dr["CBRANCHMANAGERCODE"]),
                          CBRANCHMANAGERNAME = bllBase.String(dr["CBRANCHMANAGERNAME"]),
                          CCLUSTERHEADCODE = bllBase.String(dr["CCLUSTERHEADCODE"]),
                          CCLUSTERHEADNAME = bllBase.String(dr["CCLUSTERHEADNAME"]),
                          CTEAMMANAGERCODE = bllBase.String(dr["CTEAMMANAGERCODE"]),
                          CTEAMMANAGERNAME = bllBase.String(dr["CTEAMMANAGERNAME"]),

                      }).ToList();
            // The result is never null: an empty table gives an empty list.
            return lstcla;
        }
        /// <summary>
        /// cFileName carries two parts joined by "@": the cached payload's name, then the output
        /// name. For example "sum01.dat@BILL_A" reads the download-path file for "sum01.dat" and
        /// prints to "BILL_A.txt". Without an "@" the split has one element and reading index 1
        /// throws. TransactionDate and LedgerDate reach PrintBody as text.
        /// </summary>
        public clsZipFile DosBillSum(string cFileName, string calledFor, int tnCopies, string companyName, string TransactionDate, string LedgerDate)
        {
            DataTable dt = new DataTable();
            string[] filenameDate = cFileName.Split(new string[] { "@" }, StringSplitOptions.None);

            // Path.GetFileName drops any directory part, so only a bare name is resolved through
            // getDownloadPath.
            string virtualCachePath = bllBase.getDownloadPath(Path.GetFileName(filenameDate[0]));

            // A blank or whitespace second part makes the output name come from
            // bllBase.getFileName instead.
            string data = Path.GetFileName(filenameDate[1]);
            // The cached bytes must hold a List<BillSummaryMod> as compressed by Billsummary,
            // since they are decompressed back to exactly that type.
            byte[] bytes = System.IO.File.ReadAllBytes(virtualCachePath);
            List<BillSummaryMod> lstData = Compressor.DecompExecute<List<BillSummaryMod>>(bytes);
            BLL.DosReports.BillSummaryPrinting.BillSummary oPR = new BLL.DosReports.BillSummaryPrinting.BillSummary();
            // Report selection, copy count, financial year and firm name configure the printer
            // before PrintBody; the firm name comes from the caller, not from the user object.
            oPR.tcReportselect = calledFor;
            // The output file must be named before PrintBody runs, because the zip step reads
            // that same name afterwards.
            oPR.tcOutputfile = (string.IsNullOrWhiteSpace(data) ? bllBase.getFileName() : data) + ".txt";
            oPR.tnTotcopies = tnCopies;
            oPR.gcFinancialyear = CurrUserObj.FinancialYear;
            oPR.gcFirmname = companyName;
            oPR.PrintBody(lstData, TransactionDate, LedgerDate);
            // The zip is built from the text file PrintBody wrote under tcOutputfile.
            return ServerZip.fnZipData(oPR.tcOutputfile);
        }
        private void WriteLog(string message)
        {
            // Appends to KK.txt in a FileCheck folder under the application base directory; append
            // mode creates the file when it is missing, but the folder must already exist or
            // StreamWriter throws.
            string fileName = string.Format("{0}/{1}", AppDomain.CurrentDomain.BaseDirectory, "FileCheck") + @"\KK.txt";
            using (StreamWriter writeFile = new StreamWriter(fileName, true))
            {
                writeFile.WriteLine(message);
            }

        }
    }
}
