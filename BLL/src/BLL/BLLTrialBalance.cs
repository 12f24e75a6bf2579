/*
 * Produces trial balance reports for the current user: a single-firm financial summary, a
 * multi-firm trial balance, printable .dos files for both, and the master lists a client uses to
 * pick filters. Each report method gets a DataTable from DALTrialBalance, sets its DefaultView
 * Sort and RowFilter from the report selection and balance check, and copies the view with
 * ToTable. The copy is then either mapped to model objects that Compressor packs into a zip, with
 * the same table written as XML beside the zip, or handed to a Ledger printer whose output file
 * ServerZip zips. The stored modUser goes to every DAL object and supplies the financial year for
 * the printed headers. OutputFileName checks the caller's file name before it becomes a .dos path.
 */
using DAL;
using LDCrypto;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using BriroRex.BLL;

namespace BLL
{
    public class BLLTrialBalance
    {
        /// <summary>
        /// Set once by the constructor, then passed to every DAL and printer object and read for
        /// FinancialYear by the .dos methods. A null user reaches the DAL constructors and fails at
        /// the FinancialYear reads.
        /// </summary>
        private modUser CurrUserObj { get; set; }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public BLLTrialBalance(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructor

        #region Logic

        /// <summary>
        /// get Process function for Trial Balance.       
        /// If Exception happens then it will throw to up ling Method.
        /// </summary>
        /// <returns>Returns the GetProcess as Model.clsZipFile</returns>
        public clsZipFile getFinancialsummary(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias,
          string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, string tcFirmFilter,
         int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string gcCompanyName, string lcReportSelect, string lcBalCheck, string OptType)
        {
            DataTable loDatatable = new DataTable();
            List<FinancialSummarySC> loList = new List<FinancialSummarySC>();
            string tcFilePath;

            tcFilePath = bllBase.getFileName();
            loDatatable = new DALTrialBalance(CurrUserObj).getFinancialsummary(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias, tcMainstring,
                tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion,
                tcRegionFilter, true); // Special Condition for Trial balance

            // Only one branch runs. Each Sort names a column of the table DALTrialBalance returns,
            // so a branch whose column is missing from that table fails when the view is sorted.
            // "Family Name" and "Exchange Code" order rows by branch code, and "Region Code"
            // orders them by product code. A selection that matches no branch keeps the DAL row
            // order and any filter already set on the view.
            if (lcReportSelect == "O.Code")
            {
                loDatatable.DefaultView.Sort = "oOwnCode";
                loDatatable.DefaultView.RowFilter = "";
            }
            else if (lcReportSelect == "Acc.Name")
            {
                loDatatable.DefaultView.RowFilter = "";
                loDatatable.DefaultView.Sort = "AcctName";
            }
            else if (lcReportSelect == "P.Code")
            {
                loDatatable.DefaultView.Sort = "cProductCode";
                loDatatable.DefaultView.RowFilter = "";
            }
            else if (lcReportSelect == "Branch Code")
            {
                loDatatable.DefaultView.Sort = "cBranchCode";
                // The pattern '%%' matches any branch code text, so these branches sort without
                // narrowing the rows to a particular branch.
                loDatatable.DefaultView.RowFilter = "cBranchCode LIKE '%%'";
            }
            else if (lcReportSelect == "Family Code")
            {
                loDatatable.DefaultView.RowFilter = "cBranchCode LIKE '%%'";
                loDatatable.DefaultView.Sort = "cFamilyCode";

            }
            else if (lcReportSelect == "Family Name")
            {
                loDatatable.DefaultView.Sort = "cBranchCode";
                loDatatable.DefaultView.RowFilter = "cBranchCode LIKE '%%'";
            }
            else if (lcReportSelect == "Exchange Code")
            {
                loDatatable.DefaultView.Sort = "cBranchCode";
            }
            else if (lcReportSelect == "Zone Code")
            {
                loDatatable.DefaultView.Sort = "zocode";
            }
            else if (lcReportSelect == "Region Code")
            {
                loDatatable.DefaultView.Sort = "cProductCode";
            }
            // RowFilter holds a single expression, so this replaces any filter set above. For
            // example, "Branch Code" with this check keeps only the net-balance filter. A row with
            // DrNetFig 150 and CrNetFig 0 stays, and a row with both figures at 0 is dropped.
            if (lcBalCheck == "NET BALANCE GT 0")
            {
                loDatatable.DefaultView.RowFilter = "DrNetFig > 0 OR CrNetFig > 0";
            }
            DataTable tmpDataTable = new DataTable();
            // ToTable copies only the rows the view shows, in its sort order, so both the model
            // list and the XML follow the chosen order and filter.
            tmpDataTable = loDatatable.DefaultView.ToTable();
            loList = FillTrialBalance(tmpDataTable);
            List<ListContainer> tmpList = new List<ListContainer>();
            // The mapped list goes through Compressor.ExeByte and is wrapped by AddCollection.
            // Execute turns that container into the zip descriptor, and its ZipName also names the
            // XML file below.
            tmpList = Compressor.AddCollection(Compressor.ExeByte(loList));

            clsZipFile ZipDetails = new clsZipFile();
            ZipDetails = Compressor.Execute(tmpList);

            tmpDataTable.TableName = "i_TrialBalance";
            // The XML name is ZipName up to its first dot. For example, "TB123.zip" becomes
            // "TB123.xml" in the download path. A ZipName with no dot makes IndexOf return -1, and
            // Remove then throws ArgumentOutOfRangeException. WriteSchema stores the column schema
            // with the rows, so the file can be read back with its column types.
            tmpDataTable.WriteXml(bllBase.getDownloadPath() + ZipDetails.ZipName.Remove(ZipDetails.ZipName.IndexOf('.')) + ".xml", XmlWriteMode.WriteSchema);

            return ZipDetails;

        }
        #endregion Logic

        #region Logic
        /// <summary>
        /// <para>To Get Multi Firm Trial Balance Details</para>
        /// <para>Calls DALTrialBalance.cs getMultiFirmTrial</para>
        /// </summary>
        /// <returns>Returns Multi Firm Trial Balance as Model.clsZipFile</returns>
        /// <remarks>If Exception happens then it will throw to up ling Method.</remarks>
        public clsZipFile getMultiFirmTrial(int tnDatasessionid, DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter,
          int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion,
          string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string tnReportOutput, string lcBalCheck)
        {
            try
            {
                DataTable loMultitrialTable = new DataTable();
                List<getMultiFirmTrialBalance> loMultitrialList = new List<getMultiFirmTrialBalance>();
                loMultitrialTable = new DALTrialBalance(CurrUserObj).getMultiFirmTrial(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection,
                    tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion,
                    tcRegionFilter, tnEntirebranch, tcBranchFilter);
                #region Sorting Portion

                // These are separate ifs rather than an else-if chain, but the three values are
                // distinct, so at most one sort is applied. Any other output choice keeps the
                // order the DAL returned.
                if (tnReportOutput == "Acc.Name")
                {
                    loMultitrialTable.DefaultView.Sort = "AcctName";
                }
                if (tnReportOutput == "O.Code")
                {
                    loMultitrialTable.DefaultView.Sort = "oOwnCode";
                }
                if (tnReportOutput == "P.Code")
                {
                    loMultitrialTable.DefaultView.Sort = "cProductCode";
                }
                // The multi-firm table uses the net total columns instead of DrNetFig/CrNetFig. No
                // other RowFilter is set in this method, so this is the only filter.
                if (lcBalCheck == "NET BALANCE GT 0")
                {
                    loMultitrialTable.DefaultView.RowFilter = "NNETDRTOTAL > 0 OR NNETCRTOTAL > 0";
                }
                #endregion Sorting Portion
                DataTable tmpDataTable = new DataTable();
                tmpDataTable = loMultitrialTable.DefaultView.ToTable();
                // Rows are mapped after the view is copied, so the list order follows the sort
                // chosen above.
                loMultitrialList = FillMultiFirmTrial(tmpDataTable);
                List<ListContainer> tmpList = new List<ListContainer>();

                tmpList = Compressor.AddCollection(Compressor.ExeByte(loMultitrialList));

                clsZipFile ZipDetails = new clsZipFile();
                ZipDetails = Compressor.Execute(tmpList);

                tmpDataTable.TableName = "i_TrialBalance";
                // The XML takes the zip's base name, as in getFinancialsummary, and needs a dot in
                // ZipName for the same reason.
                tmpDataTable.WriteXml(bllBase.getDownloadPath() + ZipDetails.ZipName.Remove(ZipDetails.ZipName.IndexOf('.')) + ".xml", XmlWriteMode.WriteSchema);

                return ZipDetails;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Logic

        /// <summary>
        /// This method is used to get the dosfile for the MultiFirmTrial Balance
        /// </summary>
        /// <returns>clsZipFile</returns>
        public clsZipFile getMultiFirmDosFile(int tnDatasessionid, DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, string tcDbfalias, string tcBackend, string tcHavingfilter,
          int tnGreaterthanzero, string tcMainstring, string tcSubstring, string tcProductfilter, string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion,
          string tcRegionFilter, int tnEntirebranch, string tcBranchFilter, string ctxtFilename, int tnCopies, string gcCompanyName, string lcReportSelect, string BalanceCheck,
            bool gcSetupDate, bool gcSetupTime, string lcReportNo, string _ChkBreakup, string lcReportType)
        {
            try
            {
                #region Required Local Variables
                DataTable loDatatable = new DataTable();
                #endregion Required Local Variables

                loDatatable = new DALTrialBalance(CurrUserObj).getMultiFirmTrial(tnDatasessionid, tdStartdate, tdEnddate, tnAngleselection,
                    tcDbfalias, tcBackend, tcHavingfilter, tnGreaterthanzero, tcMainstring, tcSubstring, tcProductfilter, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion,
                    tcRegionFilter, tnEntirebranch, tcBranchFilter); // Special Condition for Trial balance



                #region Sorting


                // The printer gets the user object and reads the properties assigned below, so
                // every property is set before PrintBody is called.
                MultiFirmTrial.Ledger MultitrialPrinter = new MultiFirmTrial.Ledger(CurrUserObj);

                #region New Code

                string SortOrder = lcReportSelect;
                MultitrialPrinter.lcReportNo = lcReportNo;
                // OutputFileName throws ArgumentException before any data is printed when the name
                // is unusable. An accepted name such as "trial1" becomes "trial1.dos".
                MultitrialPrinter.tcOutputfile = OutputFileName(ctxtFilename) + ".dos";
                MultitrialPrinter.tnTotcopies = tnCopies;


                MultitrialPrinter.tcRegioncode = tcRegionFilter;
                MultitrialPrinter.tcZonecode = tcZoneFilter;
                // The printer's report type comes from lcReportType, while lcReportSelect (copied
                // to SortOrder) only decides the sort below.
                MultitrialPrinter.tcReportselect = lcReportType;
                MultitrialPrinter.tcFirmCode = tcFirmFilter;
                MultitrialPrinter.gcSetUpRunDate = gcSetupDate;
                MultitrialPrinter.gcSetUpRunTime = gcSetupTime;
                MultitrialPrinter.gcFinancialyear = CurrUserObj.FinancialYear;
                MultitrialPrinter.gcFirmname = gcCompanyName;
                MultitrialPrinter.tdStartdate = tdStartdate;
                MultitrialPrinter.tdEnddate = tdEnddate;
                MultitrialPrinter.tcBalanceCheck = BalanceCheck;

                // Most branches also keep only rows whose period column is 'D'. "Exchange Code",
                // "Zone Code" and "Region Code" set no filter, so they keep rows of every period.
                if (SortOrder == "O.Code")
                {
                    #region Portion

                    loDatatable.DefaultView.Sort = "oOwnCode";
                    loDatatable.DefaultView.RowFilter = "period = \'D\'";
                    #endregion Portion
                }
                else if (SortOrder == "Acc.Name")
                {
                    loDatatable.DefaultView.RowFilter = "period = \'D\'";
                    loDatatable.DefaultView.Sort = "AcctName";
                }
                else if (SortOrder == "P.Code")
                {
                    loDatatable.DefaultView.Sort = "cproductcode";
                    loDatatable.DefaultView.RowFilter = "period = \'D\'";
                }
                else if (SortOrder == "Branch Code")
                {
                    loDatatable.DefaultView.Sort = "cBranchCode";
                    loDatatable.DefaultView.RowFilter = "period = \'D\'";
                }
                else if (SortOrder == "Family Code")
                {
                    loDatatable.DefaultView.RowFilter = "period = \'D\'";
                    loDatatable.DefaultView.Sort = "cfamilycode";

                }
                else if (SortOrder == "Family Name")
                {
                    loDatatable.DefaultView.Sort = "cBranchCode";
                    loDatatable.DefaultView.RowFilter = "period = \'D\'";
                }
                else if (SortOrder == "Exchange Code")
                {
                    loDatatable.DefaultView.Sort = "cBranchCode";
                }
                else if (SortOrder == "Zone Code")
                {
                    loDatatable.DefaultView.Sort = "zocode";
                }
                else if (SortOrder == "Region Code")
                {
                    loDatatable.DefaultView.Sort = "cproductcode";
                }


                // This replaces the period = 'D' filter set above. With this check on, rows of
                // every period that have a positive net total are printed.
                if (BalanceCheck == "NET BALANCE GT 0")
                {
                    loDatatable.DefaultView.RowFilter = "NNETDRTOTAL > 0 OR NNETCRTOTAL > 0";
                }


                #endregion


                // PrintBody receives a sorted and filtered copy, so later changes to loDatatable's
                // view do not affect what is printed.
                MultitrialPrinter.PrintBody(loDatatable.DefaultView.ToTable());
                #endregion Sorting



                // Zips the file named by tcOutputfile, the same name the printer was given above.
                return ServerZip.fnZipData(MultitrialPrinter.tcOutputfile);




            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #region Logic

        /// <summary>
        /// <para>To Get Run date and Time Details</para>
        /// <para>Calls DALTrialBalance.cs function getRunDateTimeDetails()</para>
        /// </summary>
        /// <returns>Returns Run Date Time Details as Model.PrintRunDateTime</returns>
        /// <remarks>If Exception happens then it will throw to up ling Method.</remarks>
        public PrintRunDateTime getRunDateTimeDetails()
        {
            // Reads only the first row. When the table has no rows, the run date and time are
            // shown and decimals are kept ("NO"). When the DAL returns null, the new
            // PrintRunDateTime is returned with its own default values.
            DataTable dt = new DALTrialBalance(CurrUserObj).getRunDateTimeDetails();
            PrintRunDateTime prClass = new PrintRunDateTime();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // Convert.ToString turns DBNull into an empty string, so a null setting reads
                    // as false. The match is case-insensitive, so "yes" or "Yes" turns the option
                    // on and any other text turns it off.
                    prClass.ShowRunDate = (Convert.ToString(dt.Rows[0]["nsetupcondition"]).ToUpperInvariant() == "YES") ? true : false;
                    prClass.ShowRunTime = (Convert.ToString(dt.Rows[0]["Timecondtion"]).ToUpperInvariant() == "YES") ? true : false;
                    // IgnoreDecimal is kept as the upper-cased text rather than a flag, for
                    // example "no" becomes "NO".
                    prClass.IgnoreDecimal = Convert.ToString(dt.Rows[0]["decimalcondntn"]).ToUpperInvariant();
                }
                else
                {
                    prClass.ShowRunDate = true;
                    prClass.ShowRunTime = true;
                    prClass.IgnoreDecimal = "NO";
                }
            }
            return prClass;

        }
        #endregion Logic

        #region Properties
        /// <summary>
        /// Fills MultiFirmTrial
        /// </summary>
        /// <returns>list: getMultiFirmTrialBalance</returns>
        public static List<getMultiFirmTrialBalance> FillMultiFirmTrial(DataTable loDataTable)
        {
            List<getMultiFirmTrialBalance> loGETlist = new List<getMultiFirmTrialBalance>();

            try
            {

                // Every column named here must exist in the table, or the DataRow indexer throws.
                // The own code is read with StringWithoutTrim and the other text columns with
                // bllBase.String. The amounts are four firm debit/credit pairs, an "others" pair
                // and the net debit/credit totals.
                loGETlist = loDataTable.Rows.Cast<DataRow>().Select(o => new getMultiFirmTrialBalance
                {
                    OOWNCODE = bllBase.StringWithoutTrim(o["oOwnCode"]),
                    ACCTNAME = bllBase.String(o["AcctName"]),
                    CBRANCHCODE = bllBase.String(o["cBranchCode"]),
                    CFAMILYCODE = bllBase.String(o["cFamilyCode"]),
                    CTERMCODE = bllBase.String(o["cTermCode"]),
                    CSUBFAMILY = bllBase.String(o["csubfamily"]),
                    CDEALERCODE = bllBase.String(o["cdealercode"]),
                    CTEAMLEADER = bllBase.String(o["cteamleader"]),
                    CINTRODUCERCODE = bllBase.String(o["cintroducercode"]),
                    CRELATIONSHIPCODE = bllBase.String(o["crelationshipcode"]),
                    NFIRM1DR = bllBase.Double(o["nfirm1dr"]),
                    NFIRM1CR = bllBase.Double(o["nfirm1cr"]),
                    NFIRM2DR = bllBase.Double(o["nfirm2dr"]),
                    NFIRM2CR = bllBase.Double(o["nfirm2cr"]),
                    NFIRM3DR = bllBase.Double(o["nfirm3dr"]),
                    NFIRM3CR = bllBase.Double(o["nfirm3cr"]),
                    NFIRM4DR = bllBase.Double(o["nfirm4dr"]),
                    NFIRM4CR = bllBase.Double(o["nfirm4cr"]),
                    NOTHERSDR = bllBase.Double(o["nothersdr"]),
                    NOTHERSCR = bllBase.Double(o["notherscr"]),
                    NNETDRTOTAL = bllBase.Double(o["nnetdrtotal"]),
                    NNETCRTOTAL = bllBase.Double(o["nnetcrtotal"])

                }).ToList<getMultiFirmTrialBalance>();


            }
            finally
            {
            }
            return loGETlist;
        }

        /// <summary>
        /// Maps each summary row to a FinancialSummarySC. The code, name, amount and grouping
        /// columns are required. The hierarchy, manager, branch, region and zone columns are read
        /// only when the table has them (Columns.Contains) and are an empty string otherwise, so
        /// one mapper serves result sets with or without them. DrCrCombine joins the two net
        /// figures with a comma, for example 150 and 0 give "150,0". The numbers are formatted with
        /// the current culture.
        /// </summary>
        public static List<FinancialSummarySC> FillTrialBalance(DataTable loDataTable)
        {

            List<FinancialSummarySC> loGettrial = new List<FinancialSummarySC>();
            loGettrial = loDataTable.Rows.Cast<DataRow>().Select(o => new FinancialSummarySC
            {
                CODE = bllBase.StringWithoutTrim(o["cCode"]),
                ACCTNAME = bllBase.String(o["AcctName"]),
                OPENDR = bllBase.Double(o["opendr"]),
                OPENCR = bllBase.Double(o["opencr"]),
                DRAMOUNT = bllBase.Double(o["dramount"]),
                CRAMOUNT = bllBase.Double(o["cramount"]),
                DRNETFIG = bllBase.Double(o["Drnetfig"]),
                CRNETFIG = bllBase.Double(o["Crnetfig"]),
                CBRANCHCODE = bllBase.String(o["cBranchCode"]),
                CFAMILYCODE = bllBase.String(o["cFamilyCode"]),
                CTERMCODE = bllBase.String(o["cTermCode"]),
                CSUBFAMILY = bllBase.String(o["csubfamily"]),
                CDEALERCODE = bllBase.String(o["cdealercode"]),
                CTEAMLEADER = bllBase.String(o["cteamleader"]),
                CINTRODUCERCODE = bllBase.String(o["cintroducercode"]),
                CRELATIONSHIPCODE = bllBase.String(o["crelationshipcode"]),
                DrCrCombine = (Convert.ToString(bllBase.Double(o["Drnetfig"])) + "," + Convert.ToString(bllBase.Double(o["Crnetfig"]))),
                CMobileNo = loDataTable.Columns.Contains("cmobileno") ? bllBase.String(o["cmobileno"]) : string.Empty,
                Cfamilyname = loDataTable.Columns.Contains("cfamilyname") ? bllBase.String(o["cfamilyname"]) ?? "" : "",
                Csubfamilyname = loDataTable.Columns.Contains("csubfamilyname") ? bllBase.String(o["csubfamilyname"]) ?? "" : "",
                Cteamleadername = loDataTable.Columns.Contains("cteamleadername") ? bllBase.String(o["cteamleadername"]) ?? "" : "",
                Cintroducername = loDataTable.Columns.Contains("cintroducername") ? bllBase.String(o["cintroducername"]) ?? "" : "",
                Crelationshipname = loDataTable.Columns.Contains("crelationshipname") ? bllBase.String(o["crelationshipname"]) ?? "" : "",
                Cdealername = loDataTable.Columns.Contains("cdealername") ? bllBase.String(o["cdealername"]) ?? "" : "",
                Cnationalheadcode = loDataTable.Columns.Contains("cnationalheadcode") ? bllBase.String(o["cnationalheadcode"]) : "",
                Cnationalheadname = loDataTable.Columns.Contains("cnationalheadname") ? bllBase.String(o["cnationalheadname"]) : "",
                Cregionalheadcode = loDataTable.Columns.Contains("cregionalheadcode") ? bllBase.String(o["cregionalheadcode"]) : "",
                Cregionalheadname = loDataTable.Columns.Contains("cregionalheadname") ? bllBase.String(o["cregionalheadname"]) : "",
                Cregionalmanagercode = loDataTable.Columns.Contains("cregionalmanagercode") ? bllBase.String(o["cregionalmanagercode"]) : "",
                Cregionalmanagername = loDataTable.Columns.Contains("cregionalmanagername") ? bllBase.String(o["cregionalmanagername"]) : "",
                Careamanagercode = loDataTable.Columns.Contains("careamanagercode") ? bllBase.String(o["careamanagercode"]) : "",
                Careamanagername = loDataTable.Columns.Contains("careamanagername") ? bllBase.String(o["careamanagername"]) : "",
                Cbranchmanagercode = loDataTable.Columns.Contains("cbranchmanagercode") ? bllBase.String(o["cbranchmanagercode"]) : "",
                Cbranchmanagername = loDataTable.Columns.Contains("cbranchmanagername") ? bllBase.String(o["cbranchmanagername"]) : "",
                Cclusterheadcode = loDataTable.Columns.Contains("cclusterheadcode") ? bllBase.String(o["cclusterheadcode"]) : "",
                Cclusterheadname = loDataTable.Columns.Contains("cclusterheadname") ? bllBase.String(o["cclusterheadname"]) : "",
                Cteammanagercode = loDataTable.Columns.Contains("cteammanagercode") ? bllBase.String(o["cteammanagercode"]) : "",
                Cteammanagername = loDataTable.Columns.Contains("cteammanagername") ? bllBase.String(o["cteammanagername"]) : "",
                CBRANCHNAME = loDataTable.Columns.Contains("cbranchname") ? bllBase.String(o["cbranchname"]) : "",
                CROCODE = loDataTable.Columns.Contains("crocode") ? bllBase.String(o["crocode"]) : "",
                CRONAME = loDataTable.Columns.Contains("croname") ? bllBase.String(o["croname"]) : "",
                CZOCODE = loDataTable.Columns.Contains("czocode") ? bllBase.String(o["czocode"]) : "",
                CZONAME = loDataTable.Columns.Contains("czoname") ? bllBase.String(o["czoname"]) : "",
            }).ToList<FinancialSummarySC>();

            return loGettrial;
        }
        /// <summary>
        /// Works like FillTrialBalance but has no opening balances and adds three day-wise
        /// debit/credit totals. Here every column, including the branch, region and zone name
        /// columns, is required, so a table without them throws instead of giving empty strings.
        /// </summary>
        public static List<FinancialSummarySC> FillForthComing(DataTable loDataTable)
        {
            List<FinancialSummarySC> loGettrial = new List<FinancialSummarySC>();
            loGettrial = loDataTable.Rows.Cast<DataRow>().Select(o => new FinancialSummarySC
            {
                CODE = bllBase.StringWithoutTrim(o["cCode"]),
                ACCTNAME = bllBase.String(o["AcctName"]),
                DRAMOUNT = bllBase.Double(o["dramount"]),
                CRAMOUNT = bllBase.Double(o["cramount"]),
                DRNETFIG = bllBase.Double(o["Drnetfig"]),
                CRNETFIG = bllBase.Double(o["Crnetfig"]),
                DAY1TOTALDR = bllBase.Double(o["day1totaldr"]),
                DAY1TOTALCR = bllBase.Double(o["day1totalcr"]),
                DAY2TOTALDR = bllBase.Double(o["day2totaldr"]),
                DAY2TOTALCR = bllBase.Double(o["day2totalcr"]),
                DAY3TOTALDR = bllBase.Double(o["day3totaldr"]),
                DAY3TOTALCR = bllBase.Double(o["day3totalcr"]),
                CBRANCHCODE = bllBase.String(o["cBranchCode"]),
                CFAMILYCODE = bllBase.String(o["cFamilyCode"]),
                CTERMCODE = bllBase.String(o["cTermCode"]),
                CSUBFAMILY = bllBase.String(o["csubfamily"]),
                CDEALERCODE = bllBase.String(o["cdealercode"]),
                CTEAMLEADER = bllBase.String(o["cteamleader"]),
                CINTRODUCERCODE = bllBase.String(o["cintroducercode"]),
                CRELATIONSHIPCODE = bllBase.String(o["crelationshipcode"]),
                CBRANCHNAME = bllBase.String(o["cbranchname"]),
                CROCODE = bllBase.String(o["crocode"]),
                CRONAME = bllBase.String(o["croname"]),
                CZOCODE = bllBase.String(o["czocode"]),
                CZONAME = bllBase.String(o["czoname"]),
                DrCrCombine = (Convert.ToString(bllBase.Double(o["Drnetfig"])) + "," + Convert.ToString(bllBase.Double(o["Crnetfig"]))),

            }).ToList<FinancialSummarySC>();

            return loGettrial;
        }

        /// <summary>
        /// Both the exchange code and its preference are read as strings. The list follows the
        /// table's row order, which is why the caller sorts the table first.
        /// </summary>
        public static List<ExchangeMaster> FillgetExchangemaster(DataTable vDataTable)
        {

            List<ExchangeMaster> loGetExchange = null;
            loGetExchange = vDataTable.Rows.Cast<DataRow>().Select(o => new ExchangeMaster
            {
                CODE = bllBase.String(o["cCode"]),
                NPREFERENCE = bllBase.String(o["nPreference"]),
            }).ToList<ExchangeMaster>();

            return loGetExchange;
        }



        /// <summary>
        /// Loads the exchange, branch, product, region, zone and firm masters and packs them into
        /// one zip. The variant values passed are 2 for exchange and product, 1 for branch and
        /// zone, and 2 for region. The region, zone and firm calls do not read the variant
        /// variable. OptionType "MultiFirmTrialBalance" takes the firm list from
        /// DALTrialBalance.getMultiFirmDetails, and any other value uses the general firm master.
        /// </summary>
        public clsZipFile getTrialBalanceDetails(string OptionType)
        {
            DataTable loDatatable = null;
            DataSet DS = null;
            bllCommon dsCmm = new bllCommon();
            int variant = 2;
            int nReturn = 0;
            DS = new dalLDClassLibrary(CurrUserObj).GetExchangeDetails(nReturn, variant);
            DataTable Loexchange = new DataTable();
            // Assumes the dataset has at least one table; Tables[0] throws otherwise. Sorting
            // before the copy gives the exchange list in code order.
            DS.Tables[0].DefaultView.Sort = "cCode";
            Loexchange = DS.Tables[0].DefaultView.ToTable();
            List<ExchangeMaster> loExchange = FillgetExchangemaster(Loexchange);
            loDatatable = new dalLDClassLibrary(CurrUserObj).GetBranchMaster(1, nReturn, "", "", "", "1=1");
            List<GetBranchMaster> loBranch = bllCommon.FillGetBranchMasterSC(loDatatable);
            loDatatable = new dalLDClassLibrary(CurrUserObj).GetProductMaster(variant, nReturn, "", "", "");
            List<ProductMaster> loProduct = bllCommon.FillGetProductMasterSC(loDatatable);
            variant = 1;
            loDatatable = new dalLDClassLibrary(CurrUserObj).GetRegionmaster(2, nReturn, "", "", "");
            List<GetRegionMaster> loRegion = bllCommon.FillGetRegionMasterSC(loDatatable);
            loDatatable = new dalLDClassLibrary(CurrUserObj).GetZonalMaster(1, nReturn, "", "", "");
            List<GetZonalMaster> loZone = bllCommon.FillGetZonalMasterSC(loDatatable);
            if (OptionType == "MultiFirmTrialBalance")
                loDatatable = new DALTrialBalance(CurrUserObj).getMultiFirmDetails();
            else
                loDatatable = new dalLDClassLibrary(CurrUserObj).GetFirmMaster();
            List<FirmMasterEntity> loFirm = bllCommon.FillGetFirmMasterSC(loDatatable);

            List<ListContainer> tmpList = new List<ListContainer>();

            // The six lists are passed in this order: exchange, branch, product, region, zone,
            // firm. Changing the argument order changes the order AddCollection receives them in.
            tmpList = Compressor.AddCollection(Compressor.ExeByte(loExchange), Compressor.ExeByte(loBranch), Compressor.ExeByte(loProduct), Compressor.ExeByte(loRegion), Compressor.ExeByte(loZone), Compressor.ExeByte(loFirm));
        
           
            return Compressor.Execute(tmpList);
        }


        #region Logic

        /// <summary>
        /// <para>To Get Dos File for Online To Print</para>
        /// <para>Calls DALTrialBalance.cs function getFinancialsummary()</para>
        /// </summary>
        /// <returns>Returns the zipped Dos File as Model.clsZipFile</returns>
        /// <remarks>If Exception happens then it will throw to up ling Method.</remarks>
        public clsZipFile getDosFile(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias,
           string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode,
           string tcFirmFilter, int tnEntireZone, string tcZoneFilter, int tnEntireRegion, string tcRegionFilter, string tcProductcode, string ctxtFilename, int tnCopies,
           string gcCompanyName, string lcReportSelect, string BalanceCheck, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string _ChkBreakup, string lcReportType)
        {
            DataTable loDatatable = new DataTable();

            loDatatable = new DALTrialBalance(CurrUserObj).getFinancialsummary(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias,
         tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange, tcExchangecode, tnEntirebranch, tcBranchcode, tcFirmFilter, tnEntireZone, tcZoneFilter, tnEntireRegion,
         tcRegionFilter, true);


            // Unlike the multi-firm printer, this Ledger is created without the user object. It
            // also receives the exchange, branch and product codes, the whole-exchange flag and
            // the breakup option, all set before PrintBody.
            TrialBalance.Ledger TrialbalancePrinter = new TrialBalance.Ledger();
            string SortOrder = lcReportSelect;
            TrialbalancePrinter.lcReportNo = lcReportNo;
            TrialbalancePrinter.tcOutputfile = OutputFileName(ctxtFilename) + ".dos";
            TrialbalancePrinter.tnTotcopies = tnCopies;
            TrialbalancePrinter.tcExchangecode = tcExchangecode;
            TrialbalancePrinter.tcRegioncode = tcRegionFilter;
            TrialbalancePrinter.tcZonecode = tcZoneFilter;
            TrialbalancePrinter.tcBranchcode = tcBranchcode;
            TrialbalancePrinter.tcProductcode = tcProductcode;
            TrialbalancePrinter.tcReportselect = lcReportType;
            TrialbalancePrinter.tnEntireexchange = tnIgnoreExchange;
            TrialbalancePrinter.tcFirmCode = tcFirmFilter;
            TrialbalancePrinter.gcSetUpRunDate = gcSetupDate;
            TrialbalancePrinter.gcSetUpRunTime = gcSetupTime;
            TrialbalancePrinter.gcFinancialyear = CurrUserObj.FinancialYear;
            TrialbalancePrinter.gcFirmname = gcCompanyName;
            TrialbalancePrinter.tdStartdate = tdStartdate;
            TrialbalancePrinter.tdEnddate = tdEnddate;
            TrialbalancePrinter.tcBalanceCheck = BalanceCheck;
            TrialbalancePrinter.chkbreakup = _ChkBreakup;
            // Same selection, sort and filter rules as getFinancialsummary, so the printed file
            // and the zipped data list rows in the same order for the same inputs.
            if (SortOrder == "O.Code")
            {
                loDatatable.DefaultView.Sort = "oOwnCode";
                loDatatable.DefaultView.RowFilter = "";
            }
            else if (SortOrder == "Acc.Name")
            {
                loDatatable.DefaultView.RowFilter = "";
                loDatatable.DefaultView.Sort = "AcctName";
            }
            else if (SortOrder == "P.Code")
            {
                loDatatable.DefaultView.Sort = "cproductcode";
                loDatatable.DefaultView.RowFilter = "";
            }
            else if (SortOrder == "Branch Code")
            {
                loDatatable.DefaultView.Sort = "cBranchCode";
                loDatatable.DefaultView.RowFilter = "cBranchCode LIKE '%%'";
            }
            else if (SortOrder == "Family Code")
            {
                loDatatable.DefaultView.RowFilter = "cBranchCode LIKE '%%'";
                loDatatable.DefaultView.Sort = "cFamilyCode";

            }
            else if (SortOrder == "Family Name")
            {
                loDatatable.DefaultView.Sort = "cBranchCode";
                loDatatable.DefaultView.RowFilter = "cBranchCode LIKE '%%'";
            }
            else if (SortOrder == "Exchange Code")
            {
                loDatatable.DefaultView.Sort = "cBranchCode";
            }
            else if (SortOrder == "Zone Code")
            {
                loDatatable.DefaultView.Sort = "zocode";
            }
            else if (SortOrder == "Region Code")
            {
                loDatatable.DefaultView.Sort = "cproductcode";
            }
            // Replaces any filter set by the selection above, just as in getFinancialsummary.
            if (BalanceCheck == "NET BALANCE GT 0")
            {
                loDatatable.DefaultView.RowFilter = "DrNetFig > 0 OR CrNetFig > 0";
            }
            // The printer receives a filtered and sorted copy of the view and uses tcOutputfile
            // for its output.
            TrialbalancePrinter.PrintBody(loDatatable.DefaultView.ToTable());

            // Zips the .dos file named by tcOutputfile and returns its zip details.
            return ServerZip.fnZipData(TrialbalancePrinter.tcOutputfile);
        }

        /// <summary>
        /// Accepts only a bare file name. It rejects null or empty text, any character from
        /// Path.GetInvalidFileNameChars, any name with a directory part (for "reports/tb",
        /// Path.GetFileName returns "tb", which differs from the input), and the names "." and
        /// "..". For example, "trial1" is returned unchanged. The exception names the callers'
        /// ctxtFilename parameter.
        /// </summary>
        private static string OutputFileName(string tcFileName)
        {
            if (string.IsNullOrEmpty(tcFileName) || tcFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || Path.GetFileName(tcFileName) != tcFileName || tcFileName == "." || tcFileName == "..")
            {
                throw new ArgumentException("Invalid output file name.", "ctxtFilename");
            }
            return tcFileName;
        }

        #endregion Logic
        #endregion Properties
    }
}
