/*
 * Loads stock limit rows, either from a cached SpanLimmitStk.xml file in the download folder or
 * from the data layer for a transaction date, and returns them as a compressed list of
 * ModelRelRiskFact. The mapper fills every field from the column it names. A missing column
 * becomes "" for text fields or 0 for numbers, and several fields copy the same source column
 * under a second name. The file name given back to the caller is a fresh GUID, whichever source
 * was used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    public class bllStockLimit
    {
        #region Fields

        /// <summary>
        /// The user object passed to the data layer when no cached file is present.
        /// </summary>
        modUser baseCurrUserObj;

        #endregion Fields

        #region Constructor

        public bllStockLimit(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor

        #region Properties

        modUser CurrUserObj { get => baseCurrUserObj; set => baseCurrUserObj = value; }

        #endregion Properties

        /// <summary>
        /// Returns the mapped rows compressed. tcXmlFileName ends as a new GUID string without an
        /// extension, so any name the data layer sets is replaced.
        /// </summary>
        public clsZipFile getStockLimitDetails(DateTime tdTransactionDate, out string tcXmlFileName)
        {
            tcXmlFileName = string.Empty;
            System.Data.DataTable dt = new System.Data.DataTable();

            // When the cached file exists, tdTransactionDate is ignored and the rows come only
            // from the XML.
            if (System.IO.File.Exists(bllBase.getDownloadPath() + @"\SpanLimmitStk.xml"))
            {
                System.Data.XmlReadMode vstatus = dt.ReadXml(bllBase.getDownloadPath() + @"\SpanLimmitStk.xml");
            }
            else
            {
                // The data layer also sets tcXmlFileName, but the line after this branch
                // overwrites it.
                dt = new DAL.dalStockLimit(CurrUserObj).getStockLimitDetails(tdTransactionDate, out tcXmlFileName);
            }

            // A GUID is created on every call, so two calls never return the same name.
            tcXmlFileName = Guid.NewGuid().ToString();
            string lpreport = tcXmlFileName;

            // An empty table gives an empty list, which is still compressed and returned.
            return Compressor.Execute(MapModelRelRiskFactDemo(dt));
        }

        /// <summary>
        /// Maps each row to a ModelRelRiskFact and keeps the row order. dt is used without a null
        /// check, so a null table throws. NMTFMARGIN and NFUNDEDSTOCK are read through
        /// BLLConverter.GetDouble, while every other field checks Columns.Contains first and falls
        /// back to "" or 0.
        /// </summary>
        static List<ModelRelRiskFact> MapModelRelRiskFactDemo(DataTable dt)
        {
            List<ModelRelRiskFact> data = null;

            // Many fields share a source column. For example, a NLEDBAL of 5000 fills both NLEDBAL
            // and NFINANCEAMOUNT. NNETRELMARGIN fills NNETRELMARGIN, NFREEMARGIN and NNETMARGIN.
            // NCLICATEGORY and CFIRMNAME also feed CCLIENTCATEGORY and CCOMPANYNAME, so changing a
            // source column name changes every field that reads it.
            data = dt.Rows.Cast<DataRow>().Select(d => new ModelRelRiskFact
            {
                CBRANCHCODE = (dt.Columns.Contains("CBRANCHCODE") ? bllBase.String(d["CBRANCHCODE"]) : ""),
                CCTCLBRANCHCODE = (dt.Columns.Contains("CCTCLBRANCHCODE") ? bllBase.String(d["CCTCLBRANCHCODE"]) : ""),
                CCLIENTCODE = (dt.Columns.Contains("CCLIENTCODE") ? bllBase.String(d["CCLIENTCODE"]) : ""),
                CCLIENTNAME = (dt.Columns.Contains("CCLIENTNAME") ? bllBase.String(d["CCLIENTNAME"]) : ""),
                NMTFMARGIN = BLLConverter.GetDouble(d, "NMTFMARGIN"),
                NFUNDEDSTOCK = BLLConverter.GetDouble(d, "NFUNDEDSTOCK"),
                NLEDBAL = (dt.Columns.Contains("NLEDBAL") ? bllBase.Double(d["NLEDBAL"]) : 0),
                NMFNOTIONAL = (dt.Columns.Contains("NMFNOTIONAL") ? bllBase.Double(d["NMFNOTIONAL"]) : 0),
                NBENRELSTOCKS = (dt.Columns.Contains("NBENRELSTOCKS") ? bllBase.Double(d["NBENRELSTOCKS"]) : 0),
                NBENBRELSTOCKS = (dt.Columns.Contains("NBENBRELSTOCKS") ? bllBase.Double(d["NBENBRELSTOCKS"]) : 0),
                NPOARELSTOCKS = (dt.Columns.Contains("NPOARELSTOCKS") ? bllBase.Double(d["NPOARELSTOCKS"]) : 0),
                NPOABRELSTOCKS = (dt.Columns.Contains("NPOABRELSTOCKS") ? bllBase.Double(d["NPOABRELSTOCKS"]) : 0),
                NCOLLRELSTOCKS = (dt.Columns.Contains("NCOLLRELSTOCKS") ? bllBase.Double(d["NCOLLRELSTOCKS"]) : 0),
                NCOLLBRELSTOCKS = (dt.Columns.Contains("NCOLLBRELSTOCKS") ? bllBase.Double(d["NCOLLBRELSTOCKS"]) : 0),
                NCASHMARGIN = (dt.Columns.Contains("NCASHMARGIN") ? bllBase.Double(d["NCASHMARGIN"]) : 0),
                NBILLMARGIN = (dt.Columns.Contains("NBILLMARGIN") ? bllBase.Double(d["NBILLMARGIN"]) : 0),
                NFONOTIONAL = (dt.Columns.Contains("NFONOTIONAL") ? bllBase.Double(d["NFONOTIONAL"]) : 0),
                NNETRELMARGIN = (dt.Columns.Contains("NNETRELMARGIN") ? bllBase.Double(d["NNETRELMARGIN"]) : 0),
                NOSSALES = (dt.Columns.Contains("NOSSALES") ? bllBase.Double(d["NOSSALES"]) : 0),
                NGROSSRELEXPOSURE = (dt.Columns.Contains("NGROSSRELEXPOSURE") ? bllBase.Double(d["NGROSSRELEXPOSURE"]) : 0),
                NPERRELMARGIN = (dt.Columns.Contains("NPERRELMARGIN") ? bllBase.Double(d["NPERRELMARGIN"]) : 0),
                NFOEXPOSURE = (dt.Columns.Contains("NFOEXPOSURE") ? bllBase.Double(d["NFOEXPOSURE"]) : 0),
                NNETBRELMARGIN = (dt.Columns.Contains("NNETBRELMARGIN") ? bllBase.Double(d["NNETBRELMARGIN"]) : 0),

                NGERELBHAIRCUT = (dt.Columns.Contains("NGERELBHAIRCUT") ? bllBase.Double(d["NGERELBHAIRCUT"]) : 0),
                NPERBRELMARGIN = (dt.Columns.Contains("NPERBRELMARGIN") ? bllBase.Double(d["NPERBRELMARGIN"]) : 0),

                CFIRMNAME = (dt.Columns.Contains("CFIRMNAME") ? bllBase.String(d["CFIRMNAME"]) : ""),
                CCLICATEGORY = (dt.Columns.Contains("CCLICATEGORY") ? bllBase.String(d["CCLICATEGORY"]) : ""),
                CSCHEMETYPE = (dt.Columns.Contains("CSCHEMETYPE") ? bllBase.String(d["CSCHEMETYPE"]) : ""),
                CPREVIOUSDAYBRANCHREPLY = (dt.Columns.Contains("CPREVIOUSDAYBRANCHREPLY") ? bllBase.String(d["CPREVIOUSDAYBRANCHREPLY"]) : ""),
                CPREVIOUSDAYRMCREPLY = (dt.Columns.Contains("CPREVIOUSDAYRMCREPLY") ? bllBase.String(d["CPREVIOUSDAYRMCREPLY"]) : ""),
                CDAYBEFOREBRANCHREPLY = (dt.Columns.Contains("CDAYBEFOREBRANCHREPLY") ? bllBase.String(d["CDAYBEFOREBRANCHREPLY"]) : ""),
                CDAYBEFORERMCREPLY = (dt.Columns.Contains("CDAYBEFORERMCREPLY") ? bllBase.String(d["CDAYBEFORERMCREPLY"]) : ""),
                CDEALERBRANCHCODE = (dt.Columns.Contains("CDEALERBRANCHCODE") ? bllBase.String(d["CDEALERBRANCHCODE"]) : ""),
                CDEALERCODE = (dt.Columns.Contains("CDEALERCODE") ? bllBase.String(d["CDEALERCODE"]) : ""),
                CEMPLOYEENAME = (dt.Columns.Contains("CEMPLOYEENAME") ? bllBase.String(d["CEMPLOYEENAME"]) : ""),
                CENGPHONE = (dt.Columns.Contains("CENGPHONE") ? bllBase.String(d["CENGPHONE"]) : ""),
                COFFPHONE = (dt.Columns.Contains("COFFPHONE") ? bllBase.String(d["COFFPHONE"]) : ""),
                CMOBILE = (dt.Columns.Contains("CMOBILE") ? bllBase.String(d["CMOBILE"]) : ""),
                CEMPLOYEENO = (dt.Columns.Contains("CEMPLOYEENO") ? bllBase.String(d["CEMPLOYEENO"]) : ""),
                NUNREALIZEDBAL = (dt.Columns.Contains("NUNREALIZEDBAL") ? bllBase.Double(d["NUNREALIZEDBAL"]) : 0),
                NPENCHQACCEPT = (dt.Columns.Contains("NPENCHQACCEPT") ? bllBase.Double(d["NPENCHQACCEPT"]) : 0),
                NADHOCCHARGES = (dt.Columns.Contains("NADHOCCHARGES") ? bllBase.Double(d["NADHOCCHARGES"]) : 0),
                NINTEREST = (dt.Columns.Contains("NINTEREST") ? bllBase.Double(d["NINTEREST"]) : 0),
                CNEXTDATE = (dt.Columns.Contains("CNEXTDATE") ? bllBase.String(d["CNEXTDATE"]) : ""),
                CBDRCODE = (dt.Columns.Contains("CBDRCODE") ? bllBase.String(d["CBDRCODE"]) : ""),
                NPISAMOUNT = (dt.Columns.Contains("NPISAMOUNT") ? bllBase.Double(d["NPISAMOUNT"]) : 0),
                NGLOBALMARGIN = (dt.Columns.Contains("NGLOBALMARGIN") ? bllBase.Double(d["NGLOBALMARGIN"]) : 0),
                NTOTALSTOCK = (dt.Columns.Contains("NTOTALSTOCK") ? bllBase.Double(d["NTOTALSTOCK"]) : 0),
                NMFRELSTOCKS = (dt.Columns.Contains("NMFRELSTOCKS") ? bllBase.Double(d["NMFRELSTOCKS"]) : 0),
                NMFPOARELSTOCKS = (dt.Columns.Contains("NMFPOARELSTOCKS") ? bllBase.Double(d["NMFPOARELSTOCKS"]) : 0),
                NDEMATCHARGES = (dt.Columns.Contains("NDEMATCHARGES") ? bllBase.Double(d["NDEMATCHARGES"]) : 0),

                CCLIENTCATEGORY = (dt.Columns.Contains("CCLICATEGORY") ? bllBase.String(d["CCLICATEGORY"]) : ""),
                CCOMPANYNAME = (dt.Columns.Contains("CFIRMNAME") ? bllBase.String(d["CFIRMNAME"]) : ""),
                CSTATUS = (dt.Columns.Contains("CSTATUS") ? bllBase.String(d["CSTATUS"]) : ""),

                NACCRUEDINTEREST = (dt.Columns.Contains("NINTEREST") ? bllBase.Double(d["NINTEREST"]) : 0),
                NADHOCCHARGE = (dt.Columns.Contains("NADHOCCHARGES") ? bllBase.Double(d["NADHOCCHARGES"]) : 0),
                NBILLAMOUNT = (dt.Columns.Contains("NBILLMARGIN") ? bllBase.Double(d["NBILLMARGIN"]) : 0),
                NCOLLATERAL = (dt.Columns.Contains("NCOLLRELSTOCKS") ? bllBase.Double(d["NCOLLRELSTOCKS"]) : 0),
                NCOLLATERALBHCUT = (dt.Columns.Contains("NCOLLBRELSTOCKS") ? bllBase.Double(d["NCOLLBRELSTOCKS"]) : 0),
                NDEMATSTOCK = (dt.Columns.Contains("NBENRELSTOCKS") ? bllBase.Double(d["NBENRELSTOCKS"]) : 0),
                NDEMATSTOCKBHCUT = (dt.Columns.Contains("NBENBRELSTOCKS") ? bllBase.Double(d["NBENBRELSTOCKS"]) : 0),
                NDPCHARGES = (dt.Columns.Contains("NDEMATCHARGES") ? bllBase.Double(d["NDEMATCHARGES"]) : 0),

                NFINANCEAMOUNT = (dt.Columns.Contains("NLEDBAL") ? bllBase.Double(d["NLEDBAL"]) : 0),
                NFREEMARGIN = (dt.Columns.Contains("NNETRELMARGIN") ? bllBase.Double(d["NNETRELMARGIN"]) : 0),
                NMARGINAMOUNT = (dt.Columns.Contains("NCASHMARGIN") ? bllBase.Double(d["NCASHMARGIN"]) : 0),
                NMARGINPER = (dt.Columns.Contains("NPERBRELMARGIN") ? bllBase.Double(d["NPERBRELMARGIN"]) : 0),
                NMARGINPERCENTAGE = (dt.Columns.Contains("NPERRELMARGIN") ? bllBase.Double(d["NPERRELMARGIN"]) : 0),
                NMARGINREQUIRED = (dt.Columns.Contains("NGERELBHAIRCUT") ? bllBase.Double(d["NGERELBHAIRCUT"]) : 0),
                NNETMARGIN = (dt.Columns.Contains("NNETRELMARGIN") ? bllBase.Double(d["NNETRELMARGIN"]) : 0),
                NPENDINGACCEPTED = (dt.Columns.Contains("NPENCHQACCEPT") ? bllBase.Double(d["NPENCHQACCEPT"]) : 0),
                NTOTALMARGIN = (dt.Columns.Contains("NMTFMARGIN") ? bllBase.Double(d["NMTFMARGIN"]) : 0),
                NUNREALIZEDAMOUNT = (dt.Columns.Contains("NUNREALIZEDBAL") ? bllBase.Double(d["NUNREALIZEDBAL"]) : 0),
                NDERIVATIVESNOTIONAL = (dt.Columns.Contains("NFONOTIONAL") ? bllBase.Double(d["NFONOTIONAL"]) : 0),
                NFREEPOASTOCK = (dt.Columns.Contains("NPOARELSTOCKS") ? bllBase.Double(d["NPOARELSTOCKS"]) : 0),
                NFREEPOASTOCKBHCUT = (dt.Columns.Contains("NPOABRELSTOCKS") ? bllBase.Double(d["NPOABRELSTOCKS"]) : 0),

            }).ToList();

            // The list has one entry per row of dt, and an empty table gives an empty list.
            return data;
        }

        void StockLimitDisplay(DataTable vDataTable, string lpreport)
        {
        }
    }
}
