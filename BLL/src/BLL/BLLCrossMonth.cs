/*
 * Gathers the exchange, book type, product, firm, branch, region and zonal master lists for the
 * current user through dalLDClassLibrary, and turns each DataTable into an entity list with the
 * bllCommon fill helpers. All seven lists are then packed into one compressed clsZipFile. The
 * exchange and book type lists both come from one GetExchangeDetails DataSet, from its first and
 * second tables. Every other list comes from its own DAL call. Each list's place in the pack is
 * fixed by its array index.
 */
namespace BLL
{
    using Model;
    using DAL;
    using System.Collections.Generic;
    using System.Data;

    public class BLLCrossMonth
    {
        public string _OptionType = string.Empty;

        /// <summary>
        /// Set once by the constructor and handed to every dalLDClassLibrary built in this class.
        /// </summary>
        private modUser CurrUserObj { get; set; }

        public BLLCrossMonth(modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        // getCrossMonthDetails to get exchange,booktype,product,firm,branch,region and zonal details of All
        public clsZipFile getCrossMonthDetails(string _OptType)
        {
            DataSet loSetData = null;
            DataTable loData = null;
            bllCommon loCommon = new bllCommon();
            int lnTransType = 0;
            // lnFlag starts at 2 for the exchange call, becomes 1 for the product and branch
            // calls, and goes back to 2 for the region and zonal calls.
            int lnFlag = 2;
            List<ExchangeMaster> loExchangeList = null;
            // The match is case-sensitive, so only the exact text "stGrid" filters exchange rows;
            // any other value, null included, keeps them all.
            if (_OptType == "stGrid")
            {
                loSetData = new dalLDClassLibrary(this.CurrUserObj).GetExchangeDetails(lnTransType, lnFlag);
                DataTable loExchangeMasterData = new DataTable();
                // Only rows whose norder is 2 or 3 stay visible, and ToTable copies just those;
                // rows with norder 1, 2, 3, 4 yield the rows for 2 and 3.
                loSetData.Tables[0].DefaultView.RowFilter = "norder=2 or norder=3";
                loExchangeMasterData = loSetData.Tables[0].DefaultView.ToTable();
                loExchangeList = bllCommon.FillgetExchangemasterSC(loExchangeMasterData);
            }
            else
            {
                loSetData = new dalLDClassLibrary(this.CurrUserObj).GetExchangeDetails(lnTransType, lnFlag);
                loExchangeList = bllCommon.FillgetExchangemasterSC(loSetData.Tables[0]);
            }
            lnFlag = 1;
            // to get booktype details
            DataTable loBooktypeData = new DataTable();
            // Both branches above fill loSetData with the same call, so Tables[1] holds the book
            // type rows in either case; sorting here fixes the list order by book type code.
            loSetData.Tables[1].DefaultView.Sort = "CBOOKTYPECODE ";
            loBooktypeData = loSetData.Tables[1].DefaultView.ToTable();
            var loBooktype = bllCommon.FillBooktypeSC(loBooktypeData);
            // to get product details
            loData = new dalLDClassLibrary(this.CurrUserObj).GetProductMaster(lnFlag, lnTransType, "", "", "");
            var loProductList = bllCommon.FillGetProductMasterSC(loData);
            // to get firm details
            loData = new dalLDClassLibrary(this.CurrUserObj).GetFirmMaster();
            var loFirmList = bllCommon.FillGetFirmMasterSC(loData);
            // to get branch details
            loData = new dalLDClassLibrary(this.CurrUserObj).GetBranchMaster(lnFlag, lnTransType, "", "", "", "");
            DataTable loBranchMasterData = new DataTable();
            // Sorting the view and copying it with ToTable makes the branch list come out ordered
            // by CBRANCH.
            loData.DefaultView.Sort = "CBRANCH";
            loBranchMasterData = loData.DefaultView.ToTable();
            var loBranchList = bllCommon.FillGetBranchMasterSC(loBranchMasterData);
            lnFlag = 2;
            // to get region details
            loData = new dalLDClassLibrary(this.CurrUserObj).GetRegionmaster(lnFlag, lnTransType, "", "", "");
            var loRegionList = bllCommon.FillGetRegionMasterSC(loData);
            // to get zonal details
            loData = new dalLDClassLibrary(this.CurrUserObj).GetZonalMaster(lnFlag, lnTransType, "", "", "");
            var loZonalList = bllCommon.FillGetZonalMasterSC(loData);
            //Add all collections and compress it to a byte()
            List<ListContainer> llcCollection = new List<ListContainer>();
            // The slot order is exchange, book type, product, firm, branch, region, zonal, and the
            // pack keeps that order.
            byte[][] lbaPacks = new byte[7][];
            lbaPacks[0] = Compressor.ExeByte(loExchangeList);
            lbaPacks[1] = Compressor.ExeByte(loBooktype);
            lbaPacks[2] = Compressor.ExeByte(loProductList);
            lbaPacks[3] = Compressor.ExeByte(loFirmList);
            lbaPacks[4] = Compressor.ExeByte(loBranchList);
            lbaPacks[5] = Compressor.ExeByte(loRegionList);
            lbaPacks[6] = Compressor.ExeByte(loZonalList);
            llcCollection = Compressor.AddCollection(lbaPacks);
            return Compressor.Execute(llcCollection);
        }
    }
}
