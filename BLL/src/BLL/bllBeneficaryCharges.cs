/*
 * Builds the data a client screen needs for beneficiary and ledger charge reports: first the
 * lookup lists that fill the screen, then the report rows from data-layer calls. Each public
 * method gathers several lists and serialises each one with Compressor.ExeByte into a
 * ListContainer. It returns them packed by Compressor.Execute, so the client must read the
 * containers in the order they were added. The private Fill methods turn DataTable rows into model
 * objects, and many of them put empty or zero values where a column is absent. bllInsertData picks
 * its data-layer calls by option name and by a "||"-separated flag string. It may also zip output
 * files and write CSV files on a background worker.
 */
using DAL;
using Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;

namespace BLL
{
    /// <summary>
    /// Holds only the current user. Every method creates its data-layer objects afresh, so an
    /// instance carries no other state from one call to the next.
    /// </summary>
    public class bllBeneficaryCharges
    {
        /// <summary>
        /// User object handed to every dalBeneficaryCharges and dalLDClassLibrary constructed in
        /// this class.
        /// </summary>
        private modUser CurrUserObj { get; set; }
        /// <summary>
        /// Stores the user object as given; this constructor does not check it for null.
        /// </summary>
        public bllBeneficaryCharges(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Containers are added in this order: exchange/book-type list, narration list, series
        /// list, the two-row types list, the option-dependent lists, the exchange master list and
        /// the settlement charges. "Report Benef Charges" and "Showing Report Benef Charges" add
        /// two option lists (filtered clients, then groups). "Report Ledger Charges" also adds two
        /// (BSI User clients, then RGL User clients). Any other option adds none, so the client
        /// gets 6 containers instead of 8 and must know which option it sent.
        /// </summary>
        public clsZipFile bllBenChargesFill(string pOptionName)
        {
            DataTable dtbl = null;
            bllCommon objbllComm = new bllCommon();
            int lError = 1;
            string lExchange = string.Empty;
            string pPreFixText = "";
            int pLimit = 0;
            string lBranchCode = string.Empty;
            string pUserName = string.Empty;
            string pPassword = string.Empty;
            List<ListContainer> lstListContainer = new List<ListContainer>();
            // Only Tables[1] of the returned set is read, so the set must hold at least two tables
            // or the index throws.
            DataSet ds_ExchCobktypeGroupDetails = new dalBeneficaryCharges(CurrUserObj).FillBenCharge(pLimit, lError);
            // The option name is passed on so that the book-type rows are filtered or pre-marked
            // for that report.
            List<ExchBookTypeEntity> lExch = FillExchBookTypeEntity(ds_ExchCobktypeGroupDetails.Tables[1],pOptionName);
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lExch) });


            // The exchange, password and prefix arguments are all empty strings at this point, and
            // the limit is 0.
            dtbl = new dalLDClassLibrary(CurrUserObj).GetNarrationDetails(lError, pLimit, "", lExchange, pPassword, pPreFixText);
            List<modNarrationmaster> _lstNarrationmasterSC = bllCommon.FillgetNarrationmasterSC(dtbl);
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(_lstNarrationmasterSC) });

            dtbl = null;
            lExchange = string.Empty;

            // The literal "lbcvdeleted" is passed as the third argument exactly as it stands.
            dtbl = new dalLDClassLibrary(CurrUserObj).getSeriesmaster(lError, pLimit, "lbcvdeleted", lExchange, pPassword, pPreFixText);
            List<modSeriesmaster> lstModSeriesmaster = FillModSeriesmaster(dtbl);
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lstModSeriesmaster) });

            // Built in code, not read from the database, so its rows never change between calls.
            List<tblld> lsttbld = FillTypes();
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lsttbld) });

            dtbl = null;
            lExchange = string.Empty;
            // Each data-layer call receives the lError value set just before it: 1 for the calls
            // above, 6 for the client list and 2 for the exchange details below.
            lError = 6;
            dtbl = new dalLDClassLibrary(CurrUserObj).getClientlisttable(lError, pLimit, "oowncode", "", lExchange, pPassword, pPreFixText);
            // Option names are compared exactly, including case and spacing. An unmatched name
            // skips this block without raising an error.
            if(pOptionName == "Report Benef Charges" || pOptionName == "Showing Report Benef Charges")
            {
                // Here pUserName is only a filter key for ModClientlisttableNSEFO. "NSEFO" keeps
                // the clients whose FIBSTYPE is either "RGL User" or "BSI User".
                pUserName = "NSEFO";
                List<modClientlisttable> lstClientNSEFO = ModClientlisttableNSEFO(dtbl, pUserName);
                lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lstClientNSEFO) });
                List<tblld> lstgrouptabld = FillGroupTabld();
                lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lstgrouptabld) });
            }
            else if(pOptionName == "Report Ledger Charges")
            {
                // The same client table is filtered twice, once per type, so the ledger report
                // gets two separate lists: BSI User first, then RGL User.
                pUserName = "BSI User";
                List<modClientlisttable> lstClientBSIUsers = ModClientlisttableNSEFO(dtbl, pUserName);
                lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lstClientBSIUsers) });
                pUserName = "RGL User";
                List<modClientlisttable> lstClientRGLUsers = ModClientlisttableNSEFO(dtbl, pUserName);
                lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lstClientRGLUsers) });
            }

            lError = 2;
            // Only the first table of the exchange details is mapped.
            DataSet ds_ExchangeDetails = new dalLDClassLibrary(CurrUserObj).GetExchangeDetails(0, lError);            
            List<ExchangeMaster> ModExchNSEFO = bllCommon.FillgetExchangemasterSC(ds_ExchangeDetails.Tables[0]);
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(ModExchNSEFO) });

            // Settlement charges are always the last container, whatever the option.
            DataTable dt_SettlementCharges = new dalBeneficaryCharges(CurrUserObj).getBenSettlementCharges();
            List<BeneficarySettlementCharges> lst_SettlementCharges = FillSettlemenetCharges(dt_SettlementCharges);
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lst_SettlementCharges) });

            // Execute packs the whole ordered list into one clsZipFile for the caller.
            return Compressor.Execute(lstListContainer);
        }

        /// <summary>
        /// A shorter fill for the branch screen with four containers in a fixed order:
        /// exchange/book-type list, types list, group list and settlement charges. It adds no
        /// narration, series, client or exchange master lists.
        /// </summary>
        public clsZipFile bllBranchBenChargesFill()
        {
            bllCommon objbllComm = new bllCommon();
            int lError = 1;
            string lExchange = string.Empty;
            int pLimit = 0;
            string lBranchCode = string.Empty;
            string pUserName = string.Empty;
            string pPassword = string.Empty;
            List<ListContainer> lstListContainer = new List<ListContainer>();
            DataSet ds_ExchCobktypeGroupDetails = new dalBeneficaryCharges(CurrUserObj).FillBenCharge(pLimit, lError);
            // The fixed option string makes the NSelect pre-marking match the beneficiary report,
            // and no rows are removed.
            List<ExchBookTypeEntity> lExch = FillExchBookTypeEntity(ds_ExchCobktypeGroupDetails.Tables[1],"Report Benef Charges");
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lExch) });

            List<tblld> lsttbld = FillTypes();
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lsttbld) });

            List<tblld> lstgrouptabld = FillGroupTabld();
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lstgrouptabld) });

            DataTable dt_SettlementCharges = new dalBeneficaryCharges(CurrUserObj).getBenSettlementCharges();
            List<BeneficarySettlementCharges> lst_SettlementCharges = FillSettlemenetCharges(dt_SettlementCharges);
            lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lst_SettlementCharges) });

            return Compressor.Execute(lstListContainer);
        }

        /// <summary>
        /// Each of the three charge columns is read only if the table has it; otherwise the value
        /// is 0. An empty table gives an empty list, and a table lacking all three columns gives
        /// one all-zero object per row.
        /// </summary>
        private List<BeneficarySettlementCharges> FillSettlemenetCharges(DataTable DT)
        {
            List<BeneficarySettlementCharges> LstSettlementCharges = new List<BeneficarySettlementCharges>();
            LstSettlementCharges = (from DataRow DtRw in DT.Rows
                                    select new BeneficarySettlementCharges()
                                    {
                                        // The Contains test sits inside the projection, so it runs
                                        // again for every row, but its answer is the same for each
                                        // row because it checks the table's columns.
                                        NGLOBALBENTOPOOLCHG = DT.Columns.Contains("NGLOBALBENTOPOOLCHG") ? bllBase.Double(DtRw["NGLOBALBENTOPOOLCHG"]) : 0,
                                        NOFFMARKETCHG = DT.Columns.Contains("NOFFMARKETCHG") ? bllBase.Double(DtRw["NOFFMARKETCHG"]) : 0,
                                        NINTSETTLECHG = DT.Columns.Contains("NINTSETTLECHG") ? bllBase.Double(DtRw["NINTSETTLECHG"]) : 0,
                                    }).ToList();
            return LstSettlementCharges;
        }

        /// <summary>
        /// No column here is guarded, so the table must contain all eleven listed columns or the
        /// row indexer throws. NCORRELATE becomes "Yes" only when its Int32 value equals 1; 0 or
        /// any other number gives "No".
        /// </summary>
        private static List<modSeriesmaster> FillModSeriesmaster(DataTable DT)
        {
            List<modSeriesmaster> LstModSeriesmaster = null;
            LstModSeriesmaster = (from DataRow DtRw in DT.Rows
                                  select new modSeriesmaster
                                  {
                                      // Every value except NCORRELATE goes through bllBase.String,
                                      // so numeric columns such as LASTSERIESNO reach the client
                                      // as text.
                                      SERIESCODE = bllBase.String(DtRw["SERIESCODE"]),
                                      SERIESDESC = bllBase.String(DtRw["SERIESDESC"]),
                                      SERIESTAG = bllBase.String(DtRw["SERIESTAG"]),
                                      BRCODE = bllBase.String(DtRw["BRCODE"]),
                                      NCORRELATE = bllBase.Int32(DtRw["NCORRELATE"]) == 1 ? "Yes" : "No",
                                      SERIESTYPE = bllBase.String(DtRw["SERIESTYPE"]),
                                      SERIESMONTH = bllBase.String(DtRw["SERIESMONTH"]),
                                      LASTSERIESNO = bllBase.String(DtRw["LASTSERIESNO"]),
                                      EXCHCODE = bllBase.String(DtRw["EXCHCODE"]),
                                      EXCOCDE = bllBase.String(DtRw["EXCOCDE"]),
                                      BANKCODE = bllBase.String(DtRw["BANKCODE"])
                                  }).ToList();
            return LstModSeriesmaster;
        }

        /// <summary>
        /// Two fixed rows: Str1 "Yes" pairs with "Global Trades" and Str1 "No" pairs with "Off
        /// Market".
        /// </summary>
        private List<tblld> FillTypes()
        {
            List<tblld> lstTypes = new List<tblld>();
            lstTypes.Add(new tblld { Str1 = "Yes", Str2 = "Global Trades" });
            lstTypes.Add(new tblld { Str1 = "No", Str2 = "Off Market" });
            return lstTypes;
         }

        /// <summary>
        /// Maps four columns from every row, then filters on FIBSTYPE by pUserName. "NSEFO" keeps
        /// both "RGL User" and "BSI User" rows, and "BSI User" or "RGL User" keeps only that type.
        /// Any other key returns every row unfiltered. Trim acts only on the literals, which have
        /// no edge spaces, so FIBSTYPE must match exactly, case and spacing included.
        /// </summary>
        private static List<modClientlisttable> ModClientlisttableNSEFO(DataTable DT, string pUserName)
        {
            List<modClientlisttable> LstClientMaster = null;
            LstClientMaster = (from DataRow DtRw in DT.Rows
                               select new modClientlisttable()
                               {
                                   OOWNCODE = bllBase.String(DtRw["OOWNCODE"]),
                                   FIBSACCT = bllBase.String(DtRw["FIBSACCT"]),
                                   BRCODE = bllBase.String(DtRw["BRCODE"]),
                                   FIBSTYPE = bllBase.String(DtRw["FIBSTYPE"]),
                               }).ToList();
            if (pUserName == "NSEFO")
            {
                // Example: a row with FIBSTYPE "BSI User" survives the "NSEFO" and "BSI User" keys
                // but is dropped under "RGL User".
                LstClientMaster = LstClientMaster.Where(M => M.FIBSTYPE == "RGL User".Trim() || M.FIBSTYPE == "BSI User".Trim()).ToList();
            }
            else if (pUserName == "BSI User")
            {
                LstClientMaster = LstClientMaster.Where(M => M.FIBSTYPE == "BSI User".Trim()).ToList() ;
            }

            else if (pUserName == "RGL User")
            {
                LstClientMaster = LstClientMaster.Where(M => M.FIBSTYPE == "RGL User".Trim()).ToList();
            }

            return LstClientMaster;
        }

        /// <summary>
        /// Two fixed rows: Str1 "A" with "CLIENT" and Str1 "B" with "BRANCH". The same list is sent
        /// by both fill methods.
        /// </summary>
        private List<tblld> FillGroupTabld()
        {
            List<tblld> lstgrouptabld = new List<tblld>();
            lstgrouptabld.Add(new tblld { Str1 = "A", Str2 = "CLIENT" });
            lstgrouptabld.Add(new tblld { Str1 = "B", Str2 = "BRANCH" });
            return lstgrouptabld;
        }

        /// <summary>
        /// Maps FirmNumber to EXCHCODE, CGROUPCODE to BOOKTYPE and CBOOKTYPE to GROUPCODE, as
        /// written, and sorts by EXCHCODE. Every row starts with NSelect false. Options other than
        /// the three report names get this sorted list unchanged. The later filters test GROUPCODE,
        /// which therefore holds the CBOOKTYPE column value.
        /// </summary>
        private List<ExchBookTypeEntity> FillExchBookTypeEntity(DataTable DT, string pOptionName)
        {
            List<ExchBookTypeEntity> lstExchBookTypeEntity = null;
            lstExchBookTypeEntity = (from DataRow DtRw in DT.Rows
                                     select new ExchBookTypeEntity()
                                     {
                                         EXCHCODE = bllBase.String(DtRw["FirmNumber"]),
                                         BOOKTYPE = bllBase.String(DtRw["CGROUPCODE"]),
                                         GROUPCODE = bllBase.String(DtRw["CBOOKTYPE"]),
                                         NSelect = false,
                                     }).OrderBy(Record => Record.EXCHCODE).ToList();
            // The ledger report drops rows whose GROUPCODE is one of four codes. Where keeps the
            // EXCHCODE sort order of the rows that remain.
            if (pOptionName == "Report Ledger Charges")
            {
                lstExchBookTypeEntity = lstExchBookTypeEntity.Where(z => z.GROUPCODE != "NSEMI" && z.GROUPCODE != "NSEPO" && z.GROUPCODE != "OPTDC" && z.GROUPCODE != "OPTDE").ToList();
            }
            // The beneficiary options remove no rows and only set NSelect true for ten GROUPCODE
            // values. Example: rows with "OPT2C" and "NSEMI" give true and false here. Under
            // "Report Ledger Charges" the "NSEMI" row is removed and "OPT2C" stays with NSelect
            // false.
            if (pOptionName == "Report Benef Charges" || pOptionName == "Showing Report Benef Charges")
            {
                // Assigning a member through the foreach variable compiles only for a reference
                // type, so this changes the very objects held in the list.
                foreach (var item in lstExchBookTypeEntity)
                {
                    if (item.GROUPCODE == "OPT2C" || item.GROUPCODE == "OPT2E" || item.GROUPCODE == "OPT3C" || item.GROUPCODE == "OPT3E" ||
                 item.GROUPCODE == "OPT4C" || item.GROUPCODE == "OPT4E" || item.GROUPCODE == "OPTSC" || item.GROUPCODE == "OPTSE" || item.GROUPCODE == "OPTSF" ||
                 item.GROUPCODE == "OPTSD")
                    {
                        item.NSelect = true;
                    }
                }

            }

            return lstExchBookTypeEntity;
        }

        /// <summary>
        /// BriroRexBranch is a "||"-separated string. Part 0 must parse as a boolean, and
        /// Convert.ToBoolean throws on anything other than "True" or "False". FillDPChargesOffSet
        /// also reads parts 1 to 4, so at least five parts are needed whenever that method runs.
        /// </summary>
        public clsZipFile bllInsertData(BenCharParam vBenChgParam, string OptionName, string BriroRexBranch, out string tcOutputfile,out clsZipFile loZip, out string jvFileSave, out string dpFileSave,out string CsvFileName)
        {
            // Every out parameter gets a value before any branch runs, so each one is defined even
            // on paths that never set it. loZip starts as an empty clsZipFile.
            CsvFileName = "";
            List<ListContainer> lstListContainer = new List<ListContainer>();
            string lcStatement = string.Empty;
            jvFileSave = string.Empty;
            dpFileSave = string.Empty;
            tcOutputfile = string.Empty;
            loZip = new clsZipFile();
            string JVpath = string.Empty;

            var ds = new DataSet();
            var dtJv = new DataTable();
            var dtDp = new DataTable();

            // The parameter object is changed in place, so the caller sees the last value. It
            // starts at 1, becomes 3 for the showing option, and becomes 2 for the second
            // beneficiary call and for the branch path.
            vBenChgParam.tnAngleSelection = 1;
            // StringSplitOptions.None keeps empty parts, so positions stay fixed. A bare "True" or
            // "False" gives a single part, which is enough for the test below but not for the
            // later FillDPChargesOffSet calls.
            string[] Cheq = BriroRexBranch.Split(new string[] { "||" }, StringSplitOptions.None);
            bool CheckRegDet = Convert.ToBoolean(Cheq[0]);
            // The same string later reaches FillDPChargesOffSet, which reads part 0 as its
            // end-of-day flag. On this false path every NTOTALQTY is therefore 0. Only the branch
            // path in the else block gets computed quantities.
            if (!CheckRegDet)
            {
                if (OptionName == "Showing Report Benef Charges")
                {
                    vBenChgParam.tnAngleSelection = 3;
                }


                // Posting-date argument for the first call. The second beneficiary call uses
                // "prelcvod" instead.
                string lcPostingDate = "virtualtrfdate";
                // dpcharges also fills JVpath, tcOutputfile and lcStatement through out
                // parameters. A later call overwrites all three, so anything needed from this call
                // must be copied first.
                ds = new dalBeneficaryCharges(CurrUserObj).dpcharges(vBenChgParam, OptionName, lcPostingDate, out JVpath, out tcOutputfile, out lcStatement);

                if (OptionName == "Report Benef Charges")
                {
                    // The first table becomes the first container and the source of the "Client"
                    // CSV. The second table supplies the voucher rows.
                    dtJv = ds.Tables[0];
                    List<dpChargesOffSet> objJV = FillDPChargesOffSet(dtJv, BriroRexBranch);
                    // Copied now because the second dpcharges call below replaces JVpath.
                    jvFileSave = JVpath;
                    List<modBeneficaryCharges> lbc = Fillcvoucher(ds.Tables[1]);
                    // Zips the statement only when tcFileGenerate is exactly "Yes" and a statement
                    // path came back. The path is split into file name and directory, and an empty
                    // token is passed.
                    if (vBenChgParam.tcFileGenerate == "Yes" && lcStatement != null)
                    {
                        {
                            var FName = System.IO.Path.GetFileName(lcStatement);
                            var Fpath = System.IO.Path.GetDirectoryName(lcStatement);
                            var TokeDeCode = string.Empty;
                            loZip = ServerZip.fnZipData(FName, Fpath, TokeDeCode);
                        }
                    }
                    // The second call for the same option uses "prelcvod" and tnAngleSelection 2.
                    // Its first table becomes the DP list and its JVpath becomes dpFileSave.
                    lcPostingDate = "prelcvod";
                    vBenChgParam.tnAngleSelection = 2;
                    ds = null;
                    ds = new dalBeneficaryCharges(CurrUserObj).dpcharges(vBenChgParam, OptionName, lcPostingDate, out JVpath, out tcOutputfile, out lcStatement);
                    dtDp = ds.Tables[0];
                    List<dpChargesOffSet> objDP = new List<dpChargesOffSet>();
                    objDP = FillDPChargesOffSet(dtDp, BriroRexBranch);
                    dpFileSave = JVpath;
                    // CSV writing depends only on the second call returning rows. If only the
                    // first call had rows, no file is written and CsvFileName stays empty.
                    if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Both files share one GUID name and differ only by prefix. For a name
                        // "g.CSV" they are "Clientg.CSV" and "DPLoffsetg.CSV". CsvFileName holds
                        // only "g.CSV", so the caller must add the prefix itself.
                        var CsvFN = System.Guid.NewGuid().ToString() + ".CSV";
                        CsvFileName = CsvFN;
                        // RunWorkerAsync starts DoWork on a thread-pool thread and returns at
                        // once. This method does not wait, so the files may still be in progress
                        // when the caller receives CsvFileName.
                        BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                        bw.DoWork += (x, y) =>
                        {
                            BenefFileCreatedata(dtJv, "Client" + CsvFN);
                            BenefFileCreatedata(dtDp, "DPLoffset" + CsvFN);
                        };
                        bw.RunWorkerAsync();
                    }

                    // Each list is split into chunks of at most 50000 items before serialising.
                    // This option adds three containers in order: JV list, DP list and vouchers.
                    List<List<dpChargesOffSet>> chunks = Compressor.SplitIntoChunks(objJV, 50000);
                    var result = Compressor.SerializeLargeData(ref chunks);
                    lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(result) });

                    chunks = Compressor.SplitIntoChunks(objDP, 50000);
                    result = Compressor.SerializeLargeData(ref chunks);
                    lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(result) });

                    List<List<modBeneficaryCharges>> chunks1 = Compressor.SplitIntoChunks(lbc, 50000);
                    var lbcresult = Compressor.SerializeLargeData(ref chunks1);
                    lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lbcresult) });
                }
                else if (OptionName == "Report Ledger Charges")
                {
                    // The ledger option makes one dpcharges call and reads three tables: report
                    // rows from Tables[0] and voucher lists from Tables[1] and Tables[2]. The set
                    // must contain all three.
                    List<ModTurnOverFinal> lbRptDt = FillReportFromFunnedAtClient(ds.Tables[0]);

                    List<List<ModTurnOverFinal>> chunks = Compressor.SplitIntoChunks(lbRptDt, 50000);
                    var result = Compressor.SerializeLargeData(ref chunks);
                    lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(result) });

                    // Zips the output file and the statement together as "OutputText.zip" when
                    // tcFileGenerate is "Yes" and an output file path came back.
                    if (vBenChgParam.tcFileGenerate == "Yes" && tcOutputfile != null)
                    {
                        var inputFiles = new string[]{
                                                     tcOutputfile,
                                                     lcStatement
                                                    };
                        loZip = Compressor.createZip("OutputText.zip", inputFiles);
                    }
                    // A combined path "a||b" gives jvFileSave "a" and dpFileSave "b", and any
                    // further parts are ignored. Without the separator both stay empty as set at
                    // the start.
                    if (JVpath.Contains("||"))
                    {
                        var JVs = JVpath.Split(new string[] { "||" }, StringSplitOptions.None);
                        jvFileSave = JVs[0];
                        dpFileSave = JVs[1];
                    }
                    if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Only one CSV is written here, named with the "BSLoffsetd" prefix and the
                        // shared GUID name.
                        var CsvFN = System.Guid.NewGuid().ToString() + ".CSV";
                        CsvFileName = CsvFN;
                        BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                        bw.DoWork += (x, y) =>
                        {
                            BenefFileCreatedata(ds.Tables[0], "BSLoffsetd" + CsvFN);
                        };
                        bw.RunWorkerAsync();
                    }
                    List<modBeneficaryCharges> lbc = Fillcvoucher(ds.Tables[1]);
                    List<List<modBeneficaryCharges>> chunks1 = Compressor.SplitIntoChunks(lbc, 50000);
                    var lbcresult = Compressor.SerializeLargeData(ref chunks1);
                    lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lbcresult) });

                    // The third table goes through the same three-column voucher mapping as the
                    // second.
                    List<modBeneficaryCharges> lEod = Fillcvoucher(ds.Tables[2]);
                    List<List<modBeneficaryCharges>> chunks2 = Compressor.SplitIntoChunks(lEod, 50000);
                    var lbcEodresult = Compressor.SerializeLargeData(ref chunks2);
                    lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(lbcEodresult) });
                }
                else if (OptionName == "Showing Report Benef Charges")
                {
                    // The showing option uses the single dpcharges result made with
                    // tnAngleSelection 3 and returns one container.
                    List<dpChargesOffSet> lbRptDt = FillDPChargesOffSet(ds.Tables[0], BriroRexBranch);
                    List<List<dpChargesOffSet>> chunks = Compressor.SplitIntoChunks(lbRptDt, 50000);
                    var result = Compressor.SerializeLargeData(ref chunks);
                    lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(result) });
                }
            }

            else
            {
                // Reached only when the flag is true, so this test always passes.
                if (CheckRegDet)
                {
                    vBenChgParam.tnAngleSelection = 2;
                    ds = null;
                    // Branchdpcharges returns a DataTable directly rather than a DataSet. The
                    // end-of-day flag is true here, so BenTotalQty computes NTOTALQTY from the C/D
                    // flags and the branch selector.
                    dtDp = new dalBeneficaryCharges(CurrUserObj).Branchdpcharges(vBenChgParam);
                    List<dpChargesOffSet> objEOD = new List<dpChargesOffSet>();
                    objEOD = FillDPChargesOffSet(dtDp, BriroRexBranch);
                    List<List<dpChargesOffSet>> chunks = Compressor.SplitIntoChunks(objEOD, 50000);
                    var result = Compressor.SerializeLargeData(ref chunks);
                    lstListContainer.Add(new ListContainer { ListItem = Compressor.ExeByte(result) });
                }
            }

            // On the false path with an option name outside the three handled ones, dpcharges
            // still runs but no container is added, and an empty list is packed and returned.
            return Compressor.Execute(lstListContainer);
        }

        /// <summary>
        /// Picks one of three CSV layouts from the file-name prefix. Substring throws if the name
        /// is shorter than the length tested, but the names built in this class are prefix plus
        /// GUID and long enough. Example: "DPLoffset…" fails the 6-character "Client" test
        /// ("DPLoff") and matches the 9-character test. "BSLoffsetd…" fails both earlier tests and
        /// matches only the 10-character one. A name matching none writes nothing.
        /// </summary>
        private void BenefFileCreatedata(DataTable dt, string fileName)
        {
            // The file name is added to the download path by plain string concatenation.
            var downloadPath = bllBase.getDownloadPath();
            string strFilePath = string.Empty;
            string Header = string.Empty;
            string HeadType = string.Empty;
            string HeadLength = string.Empty;
            if (fileName.Substring(0, 6) == "Client")
            {

                // The three strings are comma lists kept in step, one entry per column: 10 here
                // and 19 in the other two layouts. Adding a column means adding an entry to each
                // list. They go to bllCommon.CreateCSVFile along with "S.NO" and the ","
                // delimiter.
                Header = "S.NO,SEGMENT,FAMILYCODE,CLIENTCODE,SDRCLIENTNAME,CHARGETYPE,CHARGEBASIS,QUANTITY,VALUE,CHARGEVALUE";
                HeadType = "1,1,3,3,3,1,1,1,1,1";
                HeadLength = "6,4,10,Client Code,50,5,10,20,30,Value";
                strFilePath = bllCommon.CreateCSVFile(dt, "", downloadPath + fileName, Header, HeadType, HeadLength, "S.NO", ",");

            }
            else if (fileName.Substring(0, 9) == "DPLoffset")
            {

                Header = "S.NO,TRASTYPE,CLIENTCODE,CLIENTNAME,EXCHANGESEG,SCRIPCODE,FOLIO,EMDCODE,ISIN,SCRIPNAME,STMTPDATE,TRANSDATE,BHAV,QUANTITY,VALUE,BANKBRANCH,CHARGETYPE,CHARGEBASIS,FAMILYCODE";
                HeadType = "1,13,13,13,13,13,13,13,13,13,3,3,1,1,1,13,1,1,3";
                HeadLength = "6,15,15,50,15,15,15,15,15,50,15,10,10,15,15,60,30,Charge Basis,20";
                strFilePath = bllCommon.CreateCSVFile(dt, "", downloadPath + fileName, Header, HeadType, HeadLength, "S.NO", ",");

            }
            else if (fileName.Substring(0, 10) == "BSLoffsetd")
            {
                // Same layout as the "DPLoffset" file; only the prefix that selects it differs.
                Header = "S.NO,TRASTYPE,CLIENTCODE,CLIENTNAME,EXCHANGESEG,SCRIPCODE,FOLIO,EMDCODE,ISIN,SCRIPNAME,STMTPDATE,TRANSDATE,BHAV,QUANTITY,VALUE,BANKBRANCH,CHARGETYPE,CHARGEBASIS,FAMILYCODE";
                HeadType = "1,13,13,13,13,13,13,13,13,13,3,3,1,1,1,13,1,1,3";
                HeadLength = "6,15,15,50,15,15,15,15,15,50,15,10,10,15,15,60,30,Charge Basis,20";
                strFilePath = bllCommon.CreateCSVFile(dt, "", downloadPath + fileName, Header, HeadType, HeadLength, "S.NO", ",");

            }

        }

        /// <summary>
        /// All three columns are required and all are read as strings, so CVOUCHERVALUE reaches the
        /// client as text and is not converted to a number.
        /// </summary>
        private List<modBeneficaryCharges> Fillcvoucher(DataTable DT)
        {
            List<modBeneficaryCharges> lstmodBen = new List<modBeneficaryCharges>();
            lstmodBen = (from DataRow DtRw in DT.Rows
                         select new modBeneficaryCharges()
                         {
                             CVOUCHERNUMBER = bllBase.String(DtRw["CVOUCHERNUMBER"]),
                             CDESCRIPTION = bllBase.String(DtRw["CDESCRIPTION"]),
                             CVOUCHERVALUE = bllBase.String(DtRw["CVOUCHERVALUE"])
                         }).ToList();
            return lstmodBen;
        }

        /// <summary>
        /// lBranchCode is the same "||" string passed as BriroRexBranch. Its parts 0 to 4 are the
        /// end-of-day flag, the three C/D flags and the "Yes"/"No" branch selector, in that order.
        /// </summary>
        private List<dpChargesOffSet> FillDPChargesOffSet(DataTable DT, string lBranchCode)
        {
            // The flag string is split once per call, and the same five parts are used for every
            // row of the table.
            var CheckEOD = lBranchCode.Split(new string[] { "||" }, StringSplitOptions.None);
            bool EoD = Convert.ToBoolean(CheckEOD[0]);
            var _UserName = CheckEOD[1].ToString();
            var _Password = CheckEOD[2].ToString();
            var _PreFixText = CheckEOD[3].ToString();
            var _lBranchCode = CheckEOD[4].ToString();


            List<dpChargesOffSet> ListdpChargesOffSet = null;
            // DTRANSFERDATE falls back to today's date when the column is missing. NTOTALVALUE is
            // read from "TOTALVALUE". NSelect is true for every row. CBOOKTYPE comes from
            // CGROUPCODE, while CBOOKTYPECODE comes from CBOOKTYPE.
            ListdpChargesOffSet = (from DataRow DtRw in DT.Rows
                                   select new dpChargesOffSet()
                                   {
                                       // Most columns are guarded by Contains. The four quantity
                                       // arguments to BenTotalQty are read without a guard, and
                                       // arguments are evaluated before the call runs. So those
                                       // four columns must exist in every table passed here, even
                                       // when the end-of-day flag is false.
                                       CCLIENTCODE = DT.Columns.Contains("CLIENTCODE") ? bllBase.String(DtRw["CLIENTCODE"]) : "",
                                       CCLIENTNAME = DT.Columns.Contains("CLIENTNAME") ? bllBase.String(DtRw["CLIENTNAME"]) : "",
                                       CSCRIPCODE = DT.Columns.Contains("SCRIPCODE") ? bllBase.String(DtRw["SCRIPCODE"]) : "",
                                       CSCRIPNAME = DT.Columns.Contains("SCRIPNAME") ? bllBase.String(DtRw["SCRIPNAME"]) : "",
                                       CBRANCHCODE = DT.Columns.Contains("BRANCHCD") ? bllBase.String(DtRw["BRANCHCD"]) : "",
                                       CEXCHCODE = DT.Columns.Contains("FIRMNUMBER") ? bllBase.String(DtRw["FIRMNUMBER"]) : "",
                                       CBOOKTYPECODE = DT.Columns.Contains("CBOOKTYPE") ? bllBase.String(DtRw["CBOOKTYPE"]) : "",
                                       NVALLAN = DT.Columns.Contains("NVALLAN") ? bllBase.Int32(DtRw["NVALLAN"]) : 0,
                                       NMARKETRATE = DT.Columns.Contains("NMARKETRATE") ? bllBase.Double(DtRw["NMARKETRATE"]) : 0,
                                       NBENTOPOOLBOTHTOTALENTRIES = DT.Columns.Contains("NBENTOPOOLBOTHTOTALENTRIES") ? bllBase.Double(DtRw["NBENTOPOOLBOTHTOTALENTRIES"]) : 0,
                                       NBENTOPOOLSINGLETOTALENTRIES = DT.Columns.Contains("NBENTOPOOLSINGLETOTALENTRIES") ? bllBase.Double(DtRw["NBENTOPOOLSINGLETOTALENTRIES"]) : 0,
                                       NBENTOPOOLTOTALENTRIESPERSCRIP = DT.Columns.Contains("NBENTOPOOLTOTALENTRIESPERSCRIP") ? bllBase.Double(DtRw["NBENTOPOOLTOTALENTRIESPERSCRIP"]) : 0,
                                       NBENTOPOOLTOTALBOTHQUANTITY = DT.Columns.Contains("NBENTOPOOLTOTALBOTHQUANTITY") ? bllBase.Double(DtRw["NBENTOPOOLTOTALBOTHQUANTITY"]) : 0,
                                       NBENTOPOOLTOTALSINGLEQUANTITY = DT.Columns.Contains("NBENTOPOOLTOTALSINGLEQUANTITY") ? bllBase.Double(DtRw["NBENTOPOOLTOTALSINGLEQUANTITY"]) : 0,
                                       NINTERSETTLEENTRIES = DT.Columns.Contains("NINTERSETTLEENTRIES") ? bllBase.Double(DtRw["NINTERSETTLEENTRIES"]) : 0,
                                       NINTERTOTALQUANTITY = DT.Columns.Contains("NINTERTOTALQUANTITY") ? bllBase.Double(DtRw["NINTERTOTALQUANTITY"]) : 0,
                                       NOFFTOTALENTRIES = DT.Columns.Contains("NOFFTOTALENTRIES") ? bllBase.Double(DtRw["NOFFTOTALENTRIES"]) : 0,
                                       NOFFTOTALQUANTITY = DT.Columns.Contains("NOFFTOTALQUANTITY") ? bllBase.Double(DtRw["NOFFTOTALQUANTITY"]) : 0,
                                       NBENTOPOOLBOTHVALUE = DT.Columns.Contains("NBENTOPOOLBOTHVALUE") ? bllBase.Double(DtRw["NBENTOPOOLBOTHVALUE"]) : 0,
                                       NBENTOPOOLSINGLEVALUE = DT.Columns.Contains("NBENTOPOOLSINGLEVALUE") ? bllBase.Double(DtRw["NBENTOPOOLSINGLEVALUE"]) : 0,
                                       NBENTOPOOLTOTALVALUE = DT.Columns.Contains("NBENTOPOOLTOTALVALUE") ? bllBase.Double(DtRw["NBENTOPOOLTOTALVALUE"]) : 0,
                                       NINTERSETTLEVALUE = DT.Columns.Contains("NINTERSETTLEVALUE") ? bllBase.Double(DtRw["NINTERSETTLEVALUE"]) : 0,
                                       NOFFTOTALVALUE = DT.Columns.Contains("NOFFTOTALVALUE") ? bllBase.Double(DtRw["NOFFTOTALVALUE"]) : 0,
                                       NTOTALVALUE = DT.Columns.Contains("TOTALVALUE") ? bllBase.Double(DtRw["TOTALVALUE"]) : 0,
                                       DTRANSFERDATE = DT.Columns.Contains("DTRANSFERDATE") ? bllBase.DateTime(DtRw["DTRANSFERDATE"]) : System.DateTime.Today,
                                       CISINCODE = DT.Columns.Contains("ISIN") ? bllBase.String(DtRw["ISIN"]) : "",
                                       CPREFIX = DT.Columns.Contains("EXCHNGSEGMENT") ? bllBase.String(DtRw["EXCHNGSEGMENT"]) : "",
                                       CADDRESS1 = DT.Columns.Contains("CLIENTADD1") ? bllBase.String(DtRw["CLIENTADD1"]) : "",
                                       CADDRESS2 = DT.Columns.Contains("CLIENTADD2") ? bllBase.String(DtRw["CLIENTADD2"]) : "",
                                       CADDRESS3 = DT.Columns.Contains("CLIENTADD3") ? bllBase.String(DtRw["CLIENTADD3"]) : "",
                                       CCITY = DT.Columns.Contains("CLIENTCITY") ? bllBase.String(DtRw["CLIENTCITY"]) : "",
                                       NPINCODE = DT.Columns.Contains("CLIENTPINCODE") ? bllBase.String(DtRw["CLIENTPINCODE"]) : "",
                                       CCOUNTRY = DT.Columns.Contains("CLIENTCOUNTRY") ? bllBase.String(DtRw["CLIENTCOUNTRY"]) : "",
                                       CTEL1 = DT.Columns.Contains("CLIENTTEL1") ? bllBase.String(DtRw["CLIENTTEL1"]) : "",
                                       CMOBILE = DT.Columns.Contains("CLIENTMOBILE") ? bllBase.String(DtRw["CLIENTMOBILE"]) : "",
                                       CREFERRED = DT.Columns.Contains("CLIENTREFERRED") ? bllBase.String(DtRw["CLIENTREFERRED"]) : "",
                                       CSTATE = DT.Columns.Contains("CLIENTSTATE") ? bllBase.String(DtRw["CLIENTSTATE"]) : "",
                                       CSTDNO = DT.Columns.Contains("CLIENTSTDNO") ? bllBase.String(DtRw["CLIENTSTDNO"]) : "",
                                       CPANGIR = DT.Columns.Contains("CLIENTPANGIR") ? bllBase.String(DtRw["CLIENTPANGIR"]) : "",
                                       CBOOKTYPE = DT.Columns.Contains("CGROUPCODE") ? bllBase.String(DtRw["CGROUPCODE"]) : "",
                                       NPOASINGLETOTALENTRIES = DT.Columns.Contains("NPOASINGLETOTALENTRIES") ? bllBase.Double(DtRw["NPOASINGLETOTALENTRIES"]) : 0,
                                       CTERMCODE = DT.Columns.Contains("CTERMCODE") ? bllBase.String(DtRw["CTERMCODE"]) : "",

                                       NTOTALQTY= BenTotalQty(EoD, _UserName, _Password, _PreFixText, _lBranchCode, 
                                              bllBase.Double(DtRw["NBENTOPOOLTOTALSINGLEQUANTITY"]),bllBase.Double(DtRw["NINTERTOTALQUANTITY"]),
                                              bllBase.Double(DtRw["NOFFTOTALQUANTITY"]),bllBase.Double(DtRw["NBENTOPOOLTOTALBOTHQUANTITY"])),
                                       NSelect = true
                                   }).ToList();
            return ListdpChargesOffSet;
        }

        /// <summary>
        /// Returns 0 whenever EoD is false. Otherwise the branch selector ("No" or "Yes") and the
        /// three C/D flags choose which quantities are added. Any other selector, or a flag set
        /// matching no case (for example D, D, D), also gives 0. Under "No" the second flag picks
        /// the off-market quantity. Under "Yes" it picks the single quantity, and NOFFTOTALQUANTITY
        /// is never used.
        /// </summary>
        private double BenTotalQty(bool EoD, string UserName, string Password, string PreFixText, string _lBranchCode, double NBENTOPOOLTOTALSINGLEQUANTITY,double NINTERTOTALQUANTITY,double NOFFTOTALQUANTITY,double NBENTOPOOLTOTALBOTHQUANTITY)
        {
            double BenTotalQty = 0;
            if (EoD == false)
            {
                return BenTotalQty;
            }
            else
            {
                BenTotalQty = 0;
                if (_lBranchCode == "No")
                {

                    // The non-short-circuit & evaluates all three string comparisons, which gives
                    // the same result as && here.
                    if (UserName == "C" & Password == "D" & PreFixText == "D")
                    {
                        BenTotalQty = NBENTOPOOLTOTALSINGLEQUANTITY;
                    }
                    else if (UserName == "D" & Password == "C" & PreFixText == "D")
                    {
                        BenTotalQty = NOFFTOTALQUANTITY;
                    }
                    else if (UserName == "D" & Password == "D" & PreFixText == "C")
                    {
                        BenTotalQty = NINTERTOTALQUANTITY;
                    }
                    else if (UserName == "C" & Password == "C" & PreFixText == "C")
                    {
                        // Example: single 5, inter 2 and off 3 with flags C, C, C under "No" gives
                        // 10.
                        BenTotalQty = NBENTOPOOLTOTALSINGLEQUANTITY + NINTERTOTALQUANTITY + NOFFTOTALQUANTITY;
                    }
                    else if (UserName == "C" & Password == "C" & PreFixText == "D")
                    {
                        // Example: single 5 and off 3 with flags C, C, D gives 8.
                        BenTotalQty = NBENTOPOOLTOTALSINGLEQUANTITY + NOFFTOTALQUANTITY;
                    }
                    else if (UserName == "C" & Password == "D" & PreFixText == "C")
                    {
                        BenTotalQty = NBENTOPOOLTOTALSINGLEQUANTITY + NINTERTOTALQUANTITY;
                    }
                    else if (UserName == "D" & Password == "C" & PreFixText == "C")
                    {
                        BenTotalQty = NOFFTOTALQUANTITY + NINTERTOTALQUANTITY;
                    }
                }
                else if (_lBranchCode == "Yes")
                {

                    // Under "Yes" the first flag selects the "both" quantity instead of the single
                    // quantity.
                    if (UserName == "C" & Password == "D" & PreFixText == "D")
                    {
                        BenTotalQty = NBENTOPOOLTOTALBOTHQUANTITY;

                    }
                    else if (UserName == "D" & Password == "C" & PreFixText == "D")
                    {
                        BenTotalQty = NBENTOPOOLTOTALSINGLEQUANTITY;

                    }
                    else if (UserName == "D" & Password == "D" & PreFixText == "C")
                    {
                        BenTotalQty = NINTERTOTALQUANTITY;

                    }
                    else if (UserName == "C" & Password == "C" & PreFixText == "C")
                    {
                        // Example: both 10, inter 2 and single 4 with flags C, C, C gives 16.
                        BenTotalQty = NBENTOPOOLTOTALBOTHQUANTITY + NINTERTOTALQUANTITY + NBENTOPOOLTOTALSINGLEQUANTITY;

                    }
                    else if (UserName == "C" & Password == "C" & PreFixText == "D")
                    {
                        BenTotalQty = NBENTOPOOLTOTALBOTHQUANTITY + NBENTOPOOLTOTALSINGLEQUANTITY;

                    }
                    else if (UserName == "C" & Password == "D" & PreFixText == "C")
                    {
                        // Example: both 10 and inter 2 with flags C, D, C gives 12.
                        BenTotalQty = NBENTOPOOLTOTALBOTHQUANTITY + NINTERTOTALQUANTITY;

                    }
                    else if (UserName == "D" & Password == "C" & PreFixText == "C")
                    {
                        BenTotalQty = NBENTOPOOLTOTALSINGLEQUANTITY + NINTERTOTALQUANTITY;

                    }
                }
                return BenTotalQty;
            }
        }

        /// <summary>
        /// Unlike the other public methods, this passes the list straight to Compressor.Execute
        /// without wrapping it in a ListContainer, so the client reads one list and not a container
        /// list.
        /// </summary>
        public clsZipFile BookTypeCode(string ExchCode,string FirmNumber)
        {
            DataTable dt= null;
            dt = new dalBeneficaryCharges(CurrUserObj).BookType(ExchCode,FirmNumber);
            List<BookTypeDet> lstBookType = FillBookType(dt);            
            return Compressor.Execute(lstBookType);
        }

        /// <summary>
        /// CGROUPCODE is stored in CBOOKTYPE and FirmNumber in CGROUPCODE, as written. Both columns
        /// are required.
        /// </summary>
        private List<BookTypeDet> FillBookType(DataTable DT)
        {
            List<BookTypeDet> lstBookType = null;
            lstBookType = (from DataRow DtRw in DT.Rows
                                   select new BookTypeDet()
                                   {
                                       CBOOKTYPE = bllBase.String(DtRw["CGROUPCODE"]),
                                       CGROUPCODE = bllBase.String(DtRw["FirmNumber"]),
                                   }).ToList();
            return lstBookType;
        }

        /// <summary>
        /// Every column is guarded, so a missing one becomes "" or 0. CLIENTCODE fills both
        /// CCLIENTCODE and CSUBCODE, so the two always match.
        /// </summary>
        private List<ModTurnOverFinal> FillReportFromFunnedAtClient(DataTable DT)
        {
            List<ModTurnOverFinal> lstbllClientMaster = new List<ModTurnOverFinal>();
            lstbllClientMaster = (from DataRow DtRw in DT.Rows
                                  select new ModTurnOverFinal()
                                  {
                                      CCLIENTCODE = DT.Columns.Contains("CLIENTCODE") ? bllBase.String(DtRw["CLIENTCODE"]) : "",
                                      CCLIENTNAME = DT.Columns.Contains("CLIENTNAME") ? bllBase.String(DtRw["CLIENTNAME"]) : "",
                                      CDEALERCODE = DT.Columns.Contains("DEALERCODE") ? bllBase.String(DtRw["DEALERCODE"]) : "",
                                      CFAMILYCODE = DT.Columns.Contains("FAMILYCODE") ? bllBase.String(DtRw["FAMILYCODE"]) : "",
                                      CSUBCODE = DT.Columns.Contains("CLIENTCODE") ? bllBase.String(DtRw["CLIENTCODE"]) : "",
                                      CTEAMLEADERCODE = DT.Columns.Contains("TEAMID") ? bllBase.String(DtRw["TEAMID"]) : "",
                                      CINTRODUCERCODE = DT.Columns.Contains("INTRO") ? bllBase.String(DtRw["INTRO"]) : "",
                                      CRELATIONSHIPCODE = DT.Columns.Contains("REFFERAL") ? bllBase.String(DtRw["REFFERAL"]) : "",
                                      CBRANCHCODE = DT.Columns.Contains("BRANCHCD") ? bllBase.String(DtRw["BRANCHCD"]) : "",
                                      CEXCHCODE = DT.Columns.Contains("FIRMNUMBER") ? bllBase.String(DtRw["FIRMNUMBER"]) : "",
                                      CBOOKTYPE = DT.Columns.Contains("CGROUPCODE") ? bllBase.String(DtRw["CGROUPCODE"]) : "",
                                      CBOOKTYPECODE = DT.Columns.Contains("CBOOKTYPE") ? bllBase.String(DtRw["CBOOKTYPE"]) : "",
                                      NDELTURNOVER = DT.Columns.Contains("DELTURNOVER") ? bllBase.Double(DtRw["DELTURNOVER"]) : 0,
                                      NSQOFFTURNOVER = DT.Columns.Contains("SQOFFTURNOVER") ? bllBase.Double(DtRw["SQOFFTURNOVER"]) : 0,
                                      NDELBROKERAGE = DT.Columns.Contains("DELBROKERAGE") ? bllBase.Double(DtRw["DELBROKERAGE"]) : 0,
                                      NSQOFFBROKERAGE = DT.Columns.Contains("SQOFFBROKERAGE") ? bllBase.Double(DtRw["SQOFFBROKERAGE"]) : 0,
                                      NSERVICETAX = DT.Columns.Contains("SERVICETAX") ? bllBase.Double(DtRw["SERVICETAX"]) : 0,
                                      NSTAXPER = DT.Columns.Contains("STAXPER") ? bllBase.Double(DtRw["STAXPER"]) : 0,
                                      NJOBBROKRATE = DT.Columns.Contains("JOBBRKRATE") ? bllBase.Double(DtRw["JOBBRKRATE"]) : 0,
                                      NDELBROKRATE = DT.Columns.Contains("DELBRKRATE") ? bllBase.Double(DtRw["DELBRKRATE"]) : 0,
                                      NDELTOBRKG = DT.Columns.Contains("NDELTOBRKG") ? bllBase.Double(DtRw["NDELTOBRKG"]) : 0,
                                      NSQUPTOBRKG = DT.Columns.Contains("NSQUPTOBRKG") ? bllBase.Double(DtRw["NSQUPTOBRKG"]) : 0,
                                      NDELDIFF = DT.Columns.Contains("NDELDIFF") ? bllBase.Double(DtRw["NDELDIFF"]) : 0,
                                      NSQUPDIFF = DT.Columns.Contains("NSQUPDIFF") ? bllBase.Double(DtRw["NSQUPDIFF"]) : 0,
                                      NDELSTAXDIFF = DT.Columns.Contains("NDELSTAXDIFF") ? bllBase.Double(DtRw["NDELSTAXDIFF"]) : 0,
                                      NSQUPSTAXDIFF = DT.Columns.Contains("NSQUPSTAXDIFF") ? bllBase.Double(DtRw["NSQUPSTAXDIFF"]) : 0
                                  }).ToList();
            return lstbllClientMaster;
        }

        /// <summary>
        /// Returns the data-layer table unchanged, without mapping or compression, unlike the other
        /// public methods.
        /// </summary>
        public DataTable fnGenerateRegisterAdd()
        {
            DataTable dt = null;
            dt = new dalBeneficaryCharges(CurrUserObj).fnRegCompDetails();
            return dt;
        }
    }
}
