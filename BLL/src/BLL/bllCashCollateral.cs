/*
 * Fetches collateral rows for the current user, maps each row to a modCashCollateral and returns
 * the list compressed as a clsZipFile; it also builds a collateral register print file and returns
 * it zipped. The user passed to the constructor is handed to dalCashCollaterals for the fetch, and
 * its company name and financial year go into the register print. GetCashEquivalents picks the
 * scrip mapping (FillDemat) when the selection is 2 and the cash mapping (FillCash) for any other
 * value. The two mappers are static and depend only on the DataTable they are given.
 */
using DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Model;
using BLL;
using LDCrypto;
/// <summary>
/// Summary description for bllCashCollateral
/// </summary>
namespace BLL
{
    /// <summary>
    /// Instance members need the user set through the constructor or property; the two mapping
    /// methods are static and can be called without an instance.
    /// </summary>
    public class bllCashCollateral
    {
        /// <summary>
        /// Being static, this one DataSet is shared by every instance and every caller rather than
        /// held per user.
        /// </summary>
        public static DataSet DataPreview;  

        /// <summary>
        /// The user object is stored before any method runs, because both GetCashEquivalents and
        /// getCollateralRegisterPrint read it.
        /// </summary>
        public bllCashCollateral(modUser vCurrUserObj)
        {
            currUserobj = vCurrUserObj;
        }

        #region "Class Property"

        /// <summary>
        /// Backing field for currUserobj; it is read on every call, not copied per call.
        /// </summary>
        private modUser mCurrUserobj;

        /// <summary>
        /// The setter is public, so replacing the user after construction changes which user later
        /// fetches and prints use.
        /// </summary>
        public modUser currUserobj
        {
            get { return mCurrUserobj; }
            set { mCurrUserobj = value; }
        }

        #endregion

        #region "Class Methods"

        /// <summary>
        /// Returns a compressed list of mapped rows, or null when nothing comes back. For example,
        /// tdAngleSelection 2 goes through FillDemat, while 1, 0 or any other number goes through
        /// FillCash.
        /// </summary>
        public clsZipFile GetCashEquivalents(int tdAngleSelection, string tcCollateralstatus, 
            int EntireDates, DateTime tdStartdate, DateTime tdEnddate)
        {
            // All five filters are passed to the data layer unchanged, and it is given the same
            // user as this object.
            DataTable ldt_CashCollaterals = new dalCashCollaterals(currUserobj).GetCashCollaterals(tdAngleSelection, 
                tcCollateralstatus, EntireDates, tdStartdate, tdEnddate);

            // A null table and a table with zero rows are treated alike, so callers get null
            // rather than an empty archive and must check for it.
            if (ldt_CashCollaterals != null && ldt_CashCollaterals.Rows.Count > 0)
            {
                // Only the exact value 2 selects the scrip layout; there is no separate branch for
                // other values.
                if (tdAngleSelection == 2)
                {
                    // The generic argument must match the list type that FillDemat returns.
                    return Compressor.Execute<List<modCashCollateral>>(FillDemat(ldt_CashCollaterals));
                }
                else
                {
                    // Any selection other than 2 ends here, so FillCash must be able to read that
                    // layout's columns.
                    return Compressor.Execute<List<modCashCollateral>>(FillCash(ldt_CashCollaterals));
                }
                
            }
            // Reached for a null table or for zero rows.
            return null;
        }

        /// <summary>
        /// Maps the cash and instrument layout, one object per row in table order. The core columns
        /// and the instrument columns (C_INSTRUMENT_TYPE, C_INST_NAME, D_INST_DATE, N_COLLV,
        /// C_ISSUE_BANK, N_ESTV) are always read, so the DataRow indexer throws if any of them is
        /// absent. The hierarchy columns are read only when Columns.Contains finds them, and a
        /// missing column yields an empty string.
        /// </summary>
        public static List<modCashCollateral> FillCash(DataTable vDataTable)
        {
            // The query is enumerated once into the List constructor, so the mapping runs here and
            // not lazily later; an empty table gives an empty list.
            var ldr_DataTables = new List<modCashCollateral>(from DataRow dr in vDataTable.Rows
                                                             select new modCashCollateral
                                                             {
                                                                 // DExpiryDate comes from the DENDDATE column. From
                                                                 // the region code through the dealer name, a null
                                                                 // from bllBase.String is also turned into an empty
                                                                 // string by the ?? fallback. The national head
                                                                 // through team manager fields have no ?? fallback,
                                                                 // so when their column exists they keep
                                                                 // bllBase.String's result as is; only a missing
                                                                 // column gives an empty string.
                                                                 CClientCode = bllBase.String(dr[ClsTables.Columns.CCLIENTCODE]),
                                                                 CClientName = bllBase.String(dr[ClsTables.Columns.CCLIENTNAME]),
                                                                 CFamilyName = bllBase.String(dr[ClsTables.Columns.CFAMILYNAME]),
                                                                 CBranchCode = bllBase.String(dr[ClsTables.Columns.CBRANCHCODE]),
                                                                 CTermCode = bllBase.String(dr[ClsTables.Columns.CTERMCODE]),
                                                                 CDealerCode = bllBase.String(dr[ClsTables.Columns.CDEALERCODE]),
                                                                 CTeamLeader = bllBase.String(dr[ClsTables.Columns.CTEAMLEADER]),
                                                                 CIntroducer = bllBase.String(dr[ClsTables.Columns.CINTRODUCER]),
                                                                 CRelationship = bllBase.String(dr[ClsTables.Columns.CRELATIONSHIP]),
                                                                 CSubFamily = bllBase.String(dr[ClsTables.Columns.CSUBFAMILY]),
                                                                 DColRecDate = bllBase.DateTime(dr[ClsTables.Columns.DCOLRECDATE]),
                                                                 CExchCode = bllBase.String(dr[ClsTables.Columns.CEXCHCODE]),
                                                                 CBookType = bllBase.String(dr[ClsTables.Columns.CBOOKTYPE]),
                                                                 CInstrumentType = bllBase.String(dr["C_INSTRUMENT_TYPE"]),
                                                                 CInstName = bllBase.String(dr["C_INST_NAME"]),
                                                                 DInstDate = bllBase.DateTime(dr["D_INST_DATE"]),
                                                                 NCollValue = bllBase.Double(dr["N_COLLV"]),
                                                                 DExpiryDate = bllBase.DateTime(dr[ClsTables.Columns.DENDDATE]),
                                                                 CIssueBank = bllBase.String(dr["C_ISSUE_BANK"]),
                                                                 NEstValue = bllBase.Double(dr["N_ESTV"]),
                                                                 Ccollateral = bllBase.String(dr[ClsTables.Columns.CCOLLATERAL]),
                                                                 Cregioncode = vDataTable.Columns.Contains("C_REGION_CODE") ? bllBase.String(dr["C_REGION_CODE"]) ?? "" : "",
                                                                 Czonalcode = vDataTable.Columns.Contains("C_ZONAL_CODE") ? bllBase.String(dr["C_ZONAL_CODE"]) ?? "" : "",
                                                                 Cregionname = vDataTable.Columns.Contains("C_REGION_NAME") ? bllBase.String(dr["C_REGION_NAME"]) ?? "" : "",
                                                                 Czonalname = vDataTable.Columns.Contains("C_ZONAL_NAME") ? bllBase.String(dr["C_ZONAL_NAME"]) ?? "" : "",
                                                                 Cbranchname = vDataTable.Columns.Contains("C_BRANCH_NAME") ? bllBase.String(dr["C_BRANCH_NAME"]) ?? "" : "",
                                                                 Cfamilyname = vDataTable.Columns.Contains("C_FAMILY_NAME") ? bllBase.String(dr["C_FAMILY_NAME"]) ?? "" : "",
                                                                 Csubfamilyname = vDataTable.Columns.Contains("C_SUBFAMILY_NAME") ? bllBase.String(dr["C_SUBFAMILY_NAME"]) ?? "" : "",
                                                                 Cteamleadername = vDataTable.Columns.Contains("C_TEAMLEADER_NAME") ? bllBase.String(dr["C_TEAMLEADER_NAME"]) ?? "" : "",
                                                                 Cintroducername = vDataTable.Columns.Contains("C_INTRODUCER_NAME") ? bllBase.String(dr["C_INTRODUCER_NAME"]) ?? "" : "",
                                                                 Crelationshipname = vDataTable.Columns.Contains("C_RELATIONSHIP_NAME") ? bllBase.String(dr["C_RELATIONSHIP_NAME"]) ?? "" : "",
                                                                 Cdealername = vDataTable.Columns.Contains("C_DEALER_NAME") ? bllBase.String(dr["C_DEALER_NAME"]) ?? "" : "",
                                                                 Cnationalheadcode = vDataTable.Columns.Contains("C_NATIONALHEAD_CODE") ? bllBase.String(dr["C_NATIONALHEAD_CODE"]) : "",
                                                                 Cnationalheadname = vDataTable.Columns.Contains("C_NATIONALHEAD_NAME") ? bllBase.String(dr["C_NATIONALHEAD_NAME"]) : "",
                                                                 Cregionalheadcode = vDataTable.Columns.Contains("C_REGIONALHEAD_CODE") ? bllBase.String(dr["C_REGIONALHEAD_CODE"]) : "",
                                                                 Cregionalheadname = vDataTable.Columns.Contains("C_REGIONALHEAD_NAME") ? bllBase.String(dr["C_REGIONALHEAD_NAME"]) : "",
                                                                 Cregionalmanagercode = vDataTable.Columns.Contains("C_REGIONALMANAGMENT_CODE") ? bllBase.String(dr["C_REGIONALMANAGMENT_CODE"]) : "",
                                                                 Cregionalmanagername = vDataTable.Columns.Contains("C_REGIONALMANAGMENT_NAME") ? bllBase.String(dr["C_REGIONALMANAGMENT_NAME"]) : "",
                                                                 Careamanagercode = vDataTable.Columns.Contains("C_AREAMANAGER_CODE") ? bllBase.String(dr["C_AREAMANAGER_CODE"]) : "",
                                                                 Careamanagername = vDataTable.Columns.Contains("C_AREAMANAGER_NAME") ? bllBase.String(dr["C_AREAMANAGER_NAME"]) : "",
                                                                 Cbranchmanagercode = vDataTable.Columns.Contains("C_BRANCHMANAGER_CODE") ? bllBase.String(dr["C_BRANCHMANAGER_CODE"]) : "",
                                                                 Cbranchmanagername = vDataTable.Columns.Contains("C_BRANCHMANAGER_NAME") ? bllBase.String(dr["C_BRANCHMANAGER_NAME"]) : "",
                                                                 Cclusterheadcode = vDataTable.Columns.Contains("C_CLUSTERHEAD_CODE") ? bllBase.String(dr["C_CLUSTERHEAD_CODE"]) : "",
                                                                 Cclusterheadname = vDataTable.Columns.Contains("C_CLUSTERHEAD_NAME") ? bllBase.String(dr["C_CLUSTERHEAD_NAME"]) : "",
                                                                 Cteammanagercode = vDataTable.Columns.Contains("C_TEAMMANAGER_CODE") ? bllBase.String(dr["C_TEAMMANAGER_CODE"]) : "",
                                                                 Cteammanagername = vDataTable.Columns.Contains("C_TEAMMANAGER_NAME") ? bllBase.String(dr["C_TEAMMANAGER_NAME"]) : ""
                                                             });
            // The list has the same row count and order as vDataTable.Rows.
            return ldr_DataTables;
        }

        /// <summary>
        /// Maps the scrip layout in row order. Quantity goes through bllBase.Int32 while haircut,
        /// market rate and total value go through bllBase.Double. Every column read here must
        /// exist in the table.
        /// </summary>
        public static List<modCashCollateral> FillDemat(DataTable vDataTable)
        {
            // Unlike FillCash, this mapping has no Columns.Contains checks, and it does not set
            // the instrument, region or manager fields.
            var ldr_DataTables = new List<modCashCollateral>(from DataRow dr in vDataTable.Rows
                                                             select new modCashCollateral
                                                             {
                                                                 // The scrip name is read through the CSCRIPTNAME
                                                                 // constant, and DExpiryDate again comes from
                                                                 // DENDDATE, as in FillCash.
                                                                 CClientCode = bllBase.String(dr[ClsTables.Columns.CCLIENTCODE]),
                                                                 CClientName = bllBase.String(dr[ClsTables.Columns.CCLIENTNAME]),
                                                                 CFamilyName = bllBase.String(dr[ClsTables.Columns.CFAMILYNAME]),
                                                                 CBranchCode = bllBase.String(dr[ClsTables.Columns.CBRANCHCODE]),
                                                                 CTermCode = bllBase.String(dr[ClsTables.Columns.CTERMCODE]),
                                                                 CDealerCode = bllBase.String(dr[ClsTables.Columns.CDEALERCODE]),
                                                                 CTeamLeader = bllBase.String(dr[ClsTables.Columns.CTEAMLEADER]),
                                                                 CIntroducer = bllBase.String(dr[ClsTables.Columns.CINTRODUCER]),
                                                                 CRelationship = bllBase.String(dr[ClsTables.Columns.CRELATIONSHIP]),
                                                                 CSubFamily = bllBase.String(dr[ClsTables.Columns.CSUBFAMILY]),
                                                                 DColRecDate = bllBase.DateTime(dr[ClsTables.Columns.DCOLRECDATE]),
                                                                 CExchCode = bllBase.String(dr[ClsTables.Columns.CEXCHCODE]),
                                                                 CBookType = bllBase.String(dr[ClsTables.Columns.CBOOKTYPE]),
                                                                 CSCRIPCODE = bllBase.String(dr[ClsTables.Columns.CSCRIPCODE]),
                                                                 CSCRIPNAME = bllBase.String(dr[ClsTables.Columns.CSCRIPTNAME]),
                                                                 NQUANTITY = bllBase.Int32(dr[ClsTables.Columns.NQUANTITY]),
                                                                 NHAIRCUT = bllBase.Double(dr[ClsTables.Columns.NHAIRCUT]),
                                                                 NMKTRATE = bllBase.Double(dr[ClsTables.Columns.NMKTRATE]),
                                                                 NTOTCOLLVAL = bllBase.Double(dr[ClsTables.Columns.NTOTCOLLVAL]),
                                                                 DExpiryDate = bllBase.DateTime(dr[ClsTables.Columns.DENDDATE]),
                                                                 Ccollateral = bllBase.String(dr[ClsTables.Columns.CCOLLATERAL])
                                                             });
            // An empty table gives an empty list here, though GetCashEquivalents only calls this
            // when there is at least one row.
            return ldr_DataTables;
        }

        /// <summary>
        /// Builds a register file for the current user's company and financial year, then returns
        /// it zipped. StatusSelection must hold at least four pipe-separated parts, because indexes
        /// 0 to 3 are read below.
        /// </summary>
        public clsZipFile getCollateralRegisterPrint(string cOutputFileName, int tnNoOfCopies, string tcAction, string OptionName, string FileName, string StatusSelection) //ZCaseID=13687
        {
                // A null StatusSelection makes the Split call below throw NullReferenceException.
                string strSelection = StatusSelection;//ZCaseID=13687

                // For example, "A|B|C|D" gives four entries. "A|B" gives two, so reading
                // strSelect[2] below throws IndexOutOfRangeException; any parts after the fourth
                // are ignored.
                string[] strSelect = strSelection.Split('|');//ZCaseID=13687
                // The output name is cOutputFileName when it has non-blank text, otherwise a name
                // from bllBase.getFileName(); ".dat" is always appended. For example, "reg"
                // becomes "reg.dat" and "   " becomes a generated name plus ".dat".
                // tnEntireexchange is fixed at 0 here.
                dosCollateralRegister.Ledger vledger = new dosCollateralRegister.Ledger()
                {
                    tcReportselect = tcAction,
                    tnTotcopies = tnNoOfCopies,
                    tnEntireexchange = 0,
                    tcOutputfile = (!string.IsNullOrWhiteSpace(cOutputFileName) ? cOutputFileName : bllBase.getFileName()) + ".dat",
                };
                // The argument order matters: the first selection part comes before OptionName,
                // and parts 1 to 3 follow it. Company name and financial year are taken from the
                // stored user, so a null currUserobj throws here.
                vledger.PrintBody(FileName, currUserobj.CompanyName, 
                    currUserobj.FinancialYear, strSelect[0], OptionName, strSelect[1],strSelect[2],strSelect[3]);

                // The zip step is given the same tcOutputfile path the ledger was set up with, so
                // PrintBody must be called before it.
                return ServerZip.fnZipData(vledger.tcOutputfile);        
        }

        #endregion
    }
}
