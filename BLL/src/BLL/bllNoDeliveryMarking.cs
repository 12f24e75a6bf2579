/*
 * Serves marking screens that are chosen by an exact option name: NoDelivery, DailyMargin, HAVALA
 * or Volatility. getSettlementmaster reads settlement rows from the DAL and keeps those whose file
 * flag for the chosen option is "3". NoDelGridData fetches a table from dalNoDeliveryMarking for a
 * settlement filter and option, then hands it to FillNoDeliveryMarking. That method maps each row
 * to a NoDeliveryMarkingMod whose filled fields depend on the option. Both public methods return
 * their list compressed through Compressor.Execute, so the option strings must match across the
 * two calls.
 */
namespace BLL
{
    using Model;
    using DAL;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    public class bllNoDeliveryMarking
    {
        /// <summary>
        /// Set once by the constructor and passed to each DAL object this class creates.
        /// </summary>
        private modUser CurrUserObj { get; set; }
              public bllNoDeliveryMarking(modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        // settlement filter data fetching according to option selected
        public clsZipFile getSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, DateTime tdTranDate, string lcOptionName)
        {
            DataTable loData;
            string lcErrorMsg = string.Empty;
            ListContainer loListContainer = new ListContainer();
            List<SettlementMasterEntity> loFilteredDetails = null;
            // The leading 0 and trailing true are passed as fixed values, and the caller's angle
            // selection, exchange, book type, settlement and date go straight through.
            var settlementmaster = new dalLDClassLibrary(this.CurrUserObj).getSettlementmaster(0, tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, true);
            List<SettlementMasterEntity> SettlementmasterDetails = bllCommon.FillSettlementMasterSC(settlementmaster);
            // Option names are matched case-sensitively, so "Havala" or "nodelivery" reach the
            // default branch, which keeps the whole settlement list.
            switch (lcOptionName)
            {
                // Each option keeps only the rows whose matching flag column holds the string "3";
                // flags "3", "1", "3" on three rows leave two.
                case "NoDelivery":
                    // When the fill helper gives null, loFilteredDetails stays null, and that null
                    // is what gets compressed and returned.
                    if (SettlementmasterDetails != null)
                        loFilteredDetails = SettlementmasterDetails.Where(tlo => tlo.CNODELIVERYFILE.Equals("3")).ToList();
                    break;
                case "DailyMargin":
                    if (SettlementmasterDetails != null)
                        loFilteredDetails = SettlementmasterDetails.Where(tlo => tlo.CDAILYMARGINFILE.Equals("3")).ToList();
                    break;
                case "HAVALA":
                    if (SettlementmasterDetails != null)
                        loFilteredDetails = SettlementmasterDetails.Where(tlo => tlo.CHAVALAFILE.Equals("3")).ToList();
                    break;
                case "Volatility":
                    if (SettlementmasterDetails != null)
                        loFilteredDetails = SettlementmasterDetails.Where(tlo => tlo.CVOLATILITYFILE.Equals("3")).ToList();
                    break;
                default:
                    loFilteredDetails = SettlementmasterDetails;
                    break;
            }
            // For HAVALA only, rows are further cut to those with SEGMENTPERMITTED "Y". This is
            // skipped when there is no list to cut.
            if (lcOptionName.Equals("HAVALA") && loFilteredDetails != null)
            {
                loFilteredDetails = loFilteredDetails.Where(tlo => tlo.SEGMENTPERMITTED.Equals("Y")).ToList();
            }
            // The list returned here is the per-option filtered list built above (the whole list
            // for any other name), after any HAVALA cut.
            return Compressor.Execute(loFilteredDetails);
        }
        // settlement filter data formatting as per option selected
        public clsZipFile NoDelGridData(string Settlementfilter, int Angleselection, string lcOptionName)
        {
            // The settlement filter string and angle selection are passed through unchanged; the
            // columns of the returned table must fit the option, because the mapping below reads
            // them by name.
            var tlcompleteInformation = new dalNoDeliveryMarking(this.CurrUserObj).GetNoDeliveryInformation(Settlementfilter, Angleselection, lcOptionName);
            List<NoDeliveryMarkingMod> SettlementFilterGridDataDetails = new List<NoDeliveryMarkingMod>();
            if (SettlementFilterGridDataDetails != null)
            {
                // This replaces the empty list with the mapped result, so for an option name
                // outside the four known ones the null from FillNoDeliveryMarking is compressed
                // instead of an empty list.
                SettlementFilterGridDataDetails = FillNoDeliveryMarking(tlcompleteInformation, lcOptionName);
            }
            return Compressor.Execute(SettlementFilterGridDataDetails);
        }
        /// <summary>
        /// Every option fills the same scrip, exchange and book type fields plus NVALLAN.
        /// NoDelivery adds CNODELIVERY, DailyMargin adds the buyer and seller margins, and HAVALA
        /// adds NHAVALARATE to those margins. Volatility adds NHAVALARATE, NVOLBUYPER and both
        /// margins. A column the case reads but the table lacks makes the DataRow indexer throw an
        /// ArgumentException.
        /// </summary>
        private List<NoDeliveryMarkingMod> FillNoDeliveryMarking(DataTable tbl, string lcOptionName)
        {
            List<NoDeliveryMarkingMod> loList = null;
            switch (lcOptionName)
            {
                case "NoDelivery":
                    // Rows are mapped in table order, one model per row, so an empty table gives
                    // an empty list, not null.
                    loList = tbl.Rows.Cast<DataRow>().Select(row => new NoDeliveryMarkingMod()
                    {
                        CSCRIPCODE = bllBase.String(row["CSCRIPCODE"]),
                        CSCRIPNAME = bllBase.String(row["CSCRIPNAME"]),
                        CEXCHANGE = bllBase.String(row["CEXCHANGE"]),
                        CBOOKTYPECODE = bllBase.String(row["CBOOKTYPECODE"]),
                        CBOOKTYPE = bllBase.String(row["CBOOKTYPE"]),
                        NVALLAN = bllBase.Int32(row["NVALLAN"]),
                        CNODELIVERY = bllBase.String(row["CNODELIVERY"]),
                    }).ToList();
                    break;
                case "DailyMargin":
                    loList = tbl.Rows.Cast<DataRow>().Select(row => new NoDeliveryMarkingMod()
                    {
                        CSCRIPCODE = bllBase.String(row["CSCRIPCODE"]),
                        CSCRIPNAME = bllBase.String(row["CSCRIPNAME"]),
                        CEXCHANGE = bllBase.String(row["CEXCHANGE"]),
                        CBOOKTYPECODE = bllBase.String(row["CBOOKTYPECODE"]),
                        CBOOKTYPE = bllBase.String(row["CBOOKTYPE"]),
                        NVALLAN = bllBase.Int32(row["NVALLAN"]),
                        NBUYERMARGIN = bllBase.Double(row["NBUYERMARGIN"]),
                        NSELLERMARGIN = bllBase.Double(row["NSELLERMARGIN"])
                    }).ToList();
                    break;
                case "HAVALA":
                    loList = tbl.Rows.Cast<DataRow>().Select(row => new NoDeliveryMarkingMod()
                    {
                        CSCRIPCODE = bllBase.String(row["CSCRIPCODE"]),
                        CSCRIPNAME = bllBase.String(row["CSCRIPNAME"]),
                        CEXCHANGE = bllBase.String(row["CEXCHANGE"]),
                        CBOOKTYPECODE = bllBase.String(row["CBOOKTYPECODE"]),
                        CBOOKTYPE = bllBase.String(row["CBOOKTYPE"]),
                        NVALLAN = bllBase.Int32(row["NVALLAN"]),
                        NHAVALARATE = bllBase.Double(row["NHAVALARATE"]),
                        NBUYERMARGIN = bllBase.Double(row["NBUYERMARGIN"]),
                        NSELLERMARGIN = bllBase.Double(row["NSELLERMARGIN"])
                    }).ToList();
                    break;
                case "Volatility":
                    loList = tbl.Rows.Cast<DataRow>().Select(row => new NoDeliveryMarkingMod()
                    {
                        CSCRIPCODE = bllBase.String(row["CSCRIPCODE"]),
                        CSCRIPNAME = bllBase.String(row["CSCRIPNAME"]),
                        CEXCHANGE = bllBase.String(row["CEXCHANGE"]),
                        CBOOKTYPECODE = bllBase.String(row["CBOOKTYPECODE"]),
                        CBOOKTYPE = bllBase.String(row["CBOOKTYPE"]),
                        NVALLAN = bllBase.Int32(row["NVALLAN"]),
                        NHAVALARATE = bllBase.Double(row["NHAVALARATE"]),
                        NVOLBUYPER = bllBase.Double(row["NVOLBUYPER"]),
                        NBUYERMARGIN = bllBase.Double(row["NBUYERMARGIN"]),
                        NSELLERMARGIN = bllBase.Double(row["NSELLERMARGIN"])
                    }).ToList();
                    break;
                // An unknown or differently cased option name maps nothing, and null is returned.
                default:
                    break;
            }
            return loList;
        }
    }
}
