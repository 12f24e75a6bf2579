/*
 * Converts the rows of a DataTable into lists of model objects, and writes a DataTable out as a
 * comma-separated file. Each mapper projects every row with LINQ and reads each cell through a
 * bllBase converter. The mappers share no state and need no call order: each takes a filled table
 * and returns a new list, which is empty when the table has no rows. Most mappers test
 * Columns.Contains before each cell and fall back to an empty string, zero or a fixed date, so a
 * query that omits a column still maps. The rest index columns directly and throw when a column is
 * absent. CreateCSVFile writes a row count, a caption line and one line per live row, then can
 * copy the file to a second folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Model;
using System.Data;
using System.IO;

namespace BLL
{
    /// <summary>
    /// Holds no fields, and every member except FillLayout is static, so the mappers need no
    /// instance.
    /// </summary>
    public class bllCommon
    {
        /// <summary>
        /// Every field is guarded by a column check. A table holding only CODE and FAMILY therefore
        /// yields clients with those two set, every other string empty and TOTALRECORDS 0.
        /// </summary>
        public static List<ClientEntity> FillgetClientListTableSC(DataTable vDataTable)
        {
            List<ClientEntity> vlist = null;

            vlist= new List<ClientEntity>(vDataTable.Rows.Cast<DataRow>().Select(o => new ClientEntity()
            {
                OOWNCODE = vDataTable.Columns.Contains("OOWNCODE") ? bllBase.String(o["OOWNCODE"]) : "",
                FIBSACCT = vDataTable.Columns.Contains("FIBSACCT") ? bllBase.String(o["FIBSACCT"]) : "",
                BRCODE = vDataTable.Columns.Contains("BRCODE") ? bllBase.String(o["BRCODE"]) : "",
                CTERMCODE = vDataTable.Columns.Contains("CTERMCODE") ? bllBase.String(o["CTERMCODE"]) : "",
                FIBSTYPE = vDataTable.Columns.Contains("FIBSTYPE") ? bllBase.String(o["FIBSTYPE"]) : "",
                CODE = vDataTable.Columns.Contains("CODE") ? bllBase.String(o["CODE"]) : "",
                FAMILY = vDataTable.Columns.Contains("FAMILY") ? bllBase.String(o["FAMILY"]) : "",
                SUBCODE = vDataTable.Columns.Contains("SUBCODE") ? bllBase.String(o["SUBCODE"]) : "",
                GROUPCODE = vDataTable.Columns.Contains("GROUPCODE") ? bllBase.String(o["GROUPCODE"]) : "",
                SUBFAMILY = vDataTable.Columns.Contains("SUBFAMILY") ? bllBase.String(o["SUBFAMILY"]) : "",
                DEALERCODE = vDataTable.Columns.Contains("DEALERCODE") ? bllBase.String(o["DEALERCODE"]) : "",
                TOTALRECORDS = vDataTable.Columns.Contains("TOTALRECORDS") ? bllBase.Int64(o["TOTALRECORDS"]) : 0
            }).ToList());
            return vlist;
        }
        /// <summary>
        /// CODE is read without a column check, so a table that lacks it makes the DataRow indexer
        /// throw ArgumentException. OPERATION becomes an empty string both when its column is
        /// absent and, through ??, when the converter returns null.
        /// </summary>
        public static List<ExchangeMaster> FillgetExchangemasterSC(DataTable vDataTable)
        {
            List<ExchangeMaster> vlist = null;
            vlist = new List<ExchangeMaster>(vDataTable.Rows.Cast<DataRow>().Select(o => new ExchangeMaster()
            {
               CODE=bllBase.String(o["CODE"]),
                OPERATION = vDataTable.Columns.Contains("OPERATION") ? bllBase.String(o["OPERATION"])??"" : ""
            }).ToList());
            return vlist;

        }
        /// <summary>
        /// There are no column checks here. The table must carry BookType, Code and GroupCode, or
        /// reading the first row throws; an empty table returns an empty list without any check.
        /// </summary>
        public static List<Booktype> FillBooktypeSC(DataTable vDataTable)
        {
            return new List<Booktype>(vDataTable.Rows.Cast<DataRow>()
                .Select(o => new Booktype()
                {
                    BookType = bllBase.String(o["BookType"]),
                    Code = bllBase.String(o["Code"]),
                    GroupCode = bllBase.String(o["GroupCode"]),
                }).ToList());
        }
        /// <summary>
        /// All five columns, CODE and NARRATION1 to NARRATION4, must be present in a non-empty
        /// table.
        /// </summary>
        public static List<modNarrationmaster> FillgetNarrationmasterSC(DataTable vDataTable)
        {
            return new List<modNarrationmaster>(vDataTable.Rows.Cast<DataRow>()
                            .Select(o => new modNarrationmaster()
                            {
                                CODE = bllBase.String(o["CODE"]),
                                NARRATION1 = bllBase.String(o["NARRATION1"]),
                                NARRATION2 = bllBase.String(o["NARRATION2"]),
                                NARRATION3 = bllBase.String(o["NARRATION3"]),
                                NARRATION4 = bllBase.String(o["NARRATION4"])
                            }).ToList());
        }
        /// <summary>
        /// Each branch row also carries its region and zone codes and names. Each field is optional
        /// and maps to an empty string when its column is missing.
        /// </summary>
        public static List<GetBranchMaster> FillGetBranchMasterSC(DataTable vDataTable)
        {
            List<GetBranchMaster> vlist = null;
           
            vlist = new List<GetBranchMaster>(vDataTable.Rows.Cast<DataRow>().Select(o => new GetBranchMaster()
            {
                BRANCHCODE = vDataTable.Columns.Contains("BRANCHCODE") ? bllBase.String(o["BRANCHCODE"]) : "",
                BRANCHNAME = vDataTable.Columns.Contains("BRANCHNAME") ? bllBase.String(o["BRANCHNAME"]) : "",
                CROCODE = vDataTable.Columns.Contains("CROCODE") ? bllBase.String(o["CROCODE"]) : "",
                CRONAME = vDataTable.Columns.Contains("CRONAME") ? bllBase.String(o["CRONAME"]) : "",
                CZOCODE = vDataTable.Columns.Contains("CZOCODE") ? bllBase.String(o["CZOCODE"]) : "",
                CZONAME = vDataTable.Columns.Contains("CZONAME") ? bllBase.String(o["CZONAME"]) : ""
            }).ToList());
            return vlist;
        }
        /// <summary>
        /// Maps the same region and zone fields as the branch mapping, without the branch pair.
        /// Each field is optional.
        /// </summary>
        public static List<GetRegionMaster> FillGetRegionMasterSC(DataTable vDataTable)
        {
            List<GetRegionMaster> vlist = null;

            vlist = new List<GetRegionMaster>(vDataTable.Rows.Cast<DataRow>().Select(o => new GetRegionMaster()
            {
               CROCODE = vDataTable.Columns.Contains("CROCODE") ? bllBase.String(o["CROCODE"]) : "",
                CRONAME = vDataTable.Columns.Contains("CRONAME") ? bllBase.String(o["CRONAME"]) : "",
                CZOCODE = vDataTable.Columns.Contains("CZOCODE") ? bllBase.String(o["CZOCODE"]) : "",
                CZONAME = vDataTable.Columns.Contains("CZONAME") ? bllBase.String(o["CZONAME"]) : ""
            }).ToList());
            return vlist;
        }
        /// <summary>
        /// Maps only the zone code and name, each defaulting to an empty string.
        /// </summary>
        public static List<GetZonalMaster> FillGetZonalMasterSC(DataTable vDataTable)
        {
            List<GetZonalMaster> vlist = null;

            vlist = new List<GetZonalMaster>(vDataTable.Rows.Cast<DataRow>().Select(o => new GetZonalMaster()
            {
                CZOCODE = vDataTable.Columns.Contains("CZOCODE") ? bllBase.String(o["CZOCODE"]) : "",
                CZONAME = vDataTable.Columns.Contains("CZONAME") ? bllBase.String(o["CZONAME"]) : ""
            }).ToList());
            return vlist;
        }
        /// <summary>
        /// CUSERFIRMCODE and CFIRMNAME are required. The other four fields are optional: NCOMMODITY
        /// defaults to 0.0 through bllBase.Double, NNBFCFIRM to 0 through bllBase.Int32, and the
        /// two strings to empty.
        /// </summary>
        public static List<FirmMasterEntity> FillGetFirmMasterSC(DataTable vDataTable)
        {
            List<FirmMasterEntity> vlist = null;

            vlist = new List<FirmMasterEntity>(vDataTable.Rows.Cast<DataRow>().Select(o => new FirmMasterEntity()
            {
                CUSERFIRMCODE = bllBase.String(o["CUSERFIRMCODE"]),
                CFIRMNAME=bllBase.String(o["CFIRMNAME"]),
                NCOMMODITY=vDataTable.Columns.Contains("NCOMMODITY") ?bllBase.Double(o["NCOMMODITY"]) : 0.0,
                NNBFCFIRM = vDataTable.Columns.Contains("NNBFCFIRM") ?bllBase.Int32(o["NNBFCFIRM"]) : 0,
                CSHORTNAME = vDataTable.Columns.Contains("CSHORTNAME") ?bllBase.String(o["CSHORTNAME"]) : "",
                CORIGINALFIRM = vDataTable.Columns.Contains("CORIGINALFIRM") ? bllBase.String(o["CORIGINALFIRM"]) : ""

            }).ToList());
            return vlist;
        }
        /// <summary>
        /// Both columns are required, and NPRODUCTCODE goes through bllBase.Int32.
        /// FillProductMaster further down builds the same mapping.
        /// </summary>
        public static List<ProductMaster> FillGetProductMasterSC(DataTable vDataTable)
        {
            return new List<ProductMaster>(vDataTable.Rows.Cast<DataRow>()
                .Select(o => new ProductMaster()
                {
                    NPRODUCTCODE = bllBase.Int32(o["NPRODUCTCODE"]),
                    CPRODUCTDESCRIPTION = bllBase.String(o["CPRODUCTDESCRIPTION"]),
                })
                .ToList());
        }
        /// <summary>
        /// OOWNCODE, FIBSACCT and BRCODE are all required columns.
        /// </summary>
        public static List<GetFamilyMaster> FillGetFamilyMasterSC(DataTable vDataTable)
        {
            return new List<GetFamilyMaster>(
                vDataTable.Rows.Cast<DataRow>()
                .Select(o => new GetFamilyMaster()
                {
                    OOWNCODE = bllBase.String(o["OOWNCODE"]),
                    FIBSACCT = bllBase.String(o["FIBSACCT"]),
                    BRCODE = bllBase.String(o["BRCODE"])
                })
                .ToList());
        }
        /// <summary>
        /// Maps the same three required columns as the family mapping, plus a required
        /// CINTERESTCODE.
        /// </summary>
        public static List<GetSubfamily> FillGetSubfamilySC(DataTable vDataTable)
        {
            return new List<GetSubfamily>(
                vDataTable.Rows.Cast<DataRow>()
                .Select(o => new GetSubfamily()
                {
                    OOWNCODE = bllBase.String(o["OOWNCODE"]),
                    FIBSACCT = bllBase.String(o["FIBSACCT"]),
                    BRCODE = bllBase.String(o["BRCODE"]),
                    CINTERESTCODE = bllBase.String(o["CINTERESTCODE"])
                })
                .ToList());
        }
        /// <summary>
        /// OOWNCODE, FIBSACCT and CINTRODUCERSTATE must all be present.
        /// </summary>
        public static List<GetIntroducerMaster> FillGetIntroducerMasterSC(DataTable vDataTable)
        {
            return new List<GetIntroducerMaster>(
                vDataTable.Rows.Cast<DataRow>()
                .Select(o => new GetIntroducerMaster()
                {
                    OOWNCODE = bllBase.String(o["OOWNCODE"]),
                    FIBSACCT = bllBase.String(o["FIBSACCT"]),
                    CINTRODUCERSTATE = bllBase.String(o["CINTRODUCERSTATE"])
                })
                .ToList());
        }
        /// <summary>
        /// PINCODE is read as a double through bllBase.Double and defaults to 0.0. The print
        /// mapping further down keeps its pin code as a string.
        /// </summary>
        public static List<GetDealerMaster> FillGetDealerMasterSC(DataTable vDataTable)
        {
           List<GetDealerMaster> vlist = null;

            vlist = new List <GetDealerMaster>(vDataTable.Rows.Cast<DataRow>().Select(o => new GetDealerMaster()
            {
                OOWNCODE = vDataTable.Columns.Contains("OOWNCODE") ? bllBase.String(o["OOWNCODE"]) : "",
                FIBSACCT = vDataTable.Columns.Contains("FIBSACCT") ? bllBase.String(o["FIBSACCT"]) : "",
                ADDRESS1 = vDataTable.Columns.Contains("ADDRESS1") ? bllBase.String(o["ADDRESS1"]) : "",
                ADDRESS2 = vDataTable.Columns.Contains("ADDRESS2") ? bllBase.String(o["ADDRESS2"]) : "",
                ADDRESS3 = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(o["ADDRESS3"]) : "",
                CITY = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(o["CITY"]) : "",
                PINCODE = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.Double(o["PINCODE"]) : 0.0,
                BRCODE = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(o["BRCODE"]) : "",
                COUNTRY = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(o["COUNTRY"]) : "",
                CSTATE = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(o["CSTATE"]) : "",
                CFRONTCODE = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(o["CFRONTCODE"]) : "",
                CFOFRONTCODE = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(o["CFOFRONTCODE"]) : "",
                CCURFOFRONTCODE = vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(o["CCURFOFRONTCODE"]) : ""
                
            }).ToList());
            return vlist;
        }
        public static List<SettlementMasterEntity> FillSettlementMasterSC(DataTable vDataTable)
        {
            List<SettlementMasterEntity> vlist = null;
            // Date columns that are missing fall back to 1 January 1900. This value is parsed
            // once, before the projection, and shared by every row. The exact dd/MM/yyyy pattern
            // and the fixed en-US culture make the parse independent of the machine's regional
            // settings.
            var vDefaultDate=DateTime.ParseExact("01/01/1900", "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
            // Each string field uses ?? "" so that a null from the converter also becomes an empty
            // string. VALLAN defaults to 0.
            vlist = new List<SettlementMasterEntity>(vDataTable.Rows.Cast<DataRow>().Select(o => new SettlementMasterEntity()
            {

                OP_DATE = vDataTable.Columns.Contains("OP_DATE") ? bllBase.DateTime(o["OP_DATE"]) :vDefaultDate,
                CL_DATE = vDataTable.Columns.Contains("CL_DATE") ? bllBase.DateTime(o["CL_DATE"]) :vDefaultDate,
                PAYOUT_DATE_S = vDataTable.Columns.Contains("PAYOUT_DATE_S") ? bllBase.DateTime(o["PAYOUT_DATE_S"]) :vDefaultDate,
                EXCHCODE = vDataTable.Columns.Contains("EXCHCODE") ? bllBase.String(o["EXCHCODE"])??"" : "",
                GROUPCODE = vDataTable.Columns.Contains("GROUPCODE") ? bllBase.String(o["GROUPCODE"])??"" : "",
                GROUPNAME = vDataTable.Columns.Contains("GROUPNAME") ? bllBase.String(o["GROUPNAME"])??"" : "",
                OPERATION = vDataTable.Columns.Contains("OPERATION") ? bllBase.String(o["OPERATION"])??"" : "",
                SEGMENTPERMITTED = vDataTable.Columns.Contains("SEGMENTPERMITTED") ? bllBase.String(o["SEGMENTPERMITTED"])??"" : "",
                VALLAN = vDataTable.Columns.Contains("VALLAN") ? bllBase.Int32(o["VALLAN"]) : 0,
                CSAUDAFILE = vDataTable.Columns.Contains("CSAUDAFILE") ? bllBase.String(o["CSAUDAFILE"])??"" : "",
                CNODELIVERYFILE = vDataTable.Columns.Contains("CNODELIVERYFILE") ? bllBase.String(o["CNODELIVERYFILE"])??"" : "",
                CHAVALAFILE = vDataTable.Columns.Contains("CHAVALAFILE") ? bllBase.String(o["CHAVALAFILE"])??"" : "",
                CDAILYMARGINFILE = vDataTable.Columns.Contains("CDAILYMARGINFILE") ? bllBase.String(o["CDAILYMARGINFILE"])??"" : "",
                CVOLATILITYFILE = vDataTable.Columns.Contains("CVOLATILITYFILE") ? bllBase.String(o["CVOLATILITYFILE"])??"" : "",
                CBILLFILE = vDataTable.Columns.Contains("CBILLFILE") ? bllBase.String(o["CBILLFILE"])??"" : "",
                CSHAREIOFILE = vDataTable.Columns.Contains("CSHAREIOFILE") ? bllBase.String(o["CSHAREIOFILE"])??"" : "",
                CFINANCIALPOSTING = vDataTable.Columns.Contains("CFINANCIALPOSTING") ? bllBase.String(o["CFINANCIALPOSTING"])??"" : "",
                CDEMATIOFILE = vDataTable.Columns.Contains("CDEMATIOFILE") ? bllBase.String(o["CDEMATIOFILE"])??"" : ""
            }).ToList());
            return vlist;
        }
        /// <summary>
        /// Unlike the other mappers this is an instance method, so a caller needs a bllCommon
        /// object. Rows are sorted on the IsDefault text in descending order, so with the values
        /// "Y" and "N" the "Y" layout comes first. The comparison is on the string, not on a
        /// boolean.
        /// </summary>
        public List<LayoutSC> FillLayout(DataTable vDataTable)
        {
            List<LayoutSC> list = null;
            try
            {
                list =    vDataTable.Rows.Cast<DataRow>()
                           .Select(o => new LayoutSC()
                           {
                               LayoutName = bllBase.String(o["LayoutName"]),
                               gcUserName = bllBase.String(o["gcUserName"]),
                               IsDefault = bllBase.String(o["IsDefault"])
                           }).OrderByDescending(o=>o.IsDefault)
                        .ToList();

            }
            finally { }
            return list;
        }

        /// <summary>
        /// Writes p_dt to strFilePath as comma-separated text. strColCaption, strPos and
        /// tcColFormat are pipe-separated lists read in step: entry y gives the caption, the source
        /// column and the format code of output column y. Returns an empty string on success or
        /// "Error: " plus the exception message, so no exception escapes.
        /// </summary>
        public static string CreateCSVFile(DataTable p_dt, string tcFilePath, string strFilePath, string strColCaption, string strPos, string tcColFormat, string tcRowCount = "", string ColFormat = "int")
        {
            string lcRetVal = "";
            DataTable dt = new DataTable();
            dt = p_dt;
            try
            {

                // The false argument overwrites an existing file rather than appending to it.
                StreamWriter sw = new StreamWriter(strFilePath, false);

                int iFileCount = dt.Rows.Count;

                // With the default empty tcRowCount, the first line is the table's Rows.Count.
                // Passing any other text leaves that line out.
                if (tcRowCount == "")
                {

                    sw.Write(iFileCount.ToString());
                    sw.Write(sw.NewLine);
                }

                // The caption list must end with a trailing pipe, because its last split entry is
                // dropped and the rest set the column count. For "Code|Name|" the split gives
                // three entries, iColCount0 is 2 and the header line is "Code,Name".
                string[] strCaptionArr = strColCaption.Split(new string[] { "|" }, StringSplitOptions.None);

                int iColCount0 = strCaptionArr.Length - 1;
                for (int y = 0; y < strCaptionArr.Length - 1; y++)
                {
                    sw.Write(strCaptionArr[y]);
                    // A comma goes only between captions, never after the last one.
                    if (y < iColCount0 - 1)
                    {
                        sw.Write(",");
                    }
                }

                sw.Write(sw.NewLine);

                // PosArr and FormatArr are indexed up to iColCount0, so each needs at least that
                // many entries. Fewer entries throw IndexOutOfRangeException, which the catch
                // reports.
                string[] PosArr = strPos.Split(new string[] { "|" }, StringSplitOptions.None);
                string[] FormatArr = tcColFormat.Split(new string[] { "|" }, StringSplitOptions.None);

                var vBuilder = new System.Text.StringBuilder();

                foreach (DataRow dr in dt.Rows)
                {
                    // Deleted rows are skipped because reading a field from a deleted DataRow
                    // throws.
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        for (int y = 0; y < iColCount0; y++)
                        {

                            // The null test reads the same column, through PosArr[y], as the value
                            // that gets written. A null there leaves the cell empty.
                            if (!Convert.IsDBNull(ColFormat == "int" ? dr[Convert.ToInt32(PosArr[y])] : dr[Convert.ToString(PosArr[y])]))
                            {
                                // dynamic lets the single dr[lvalPos] expression bind at run time
                                // to either the int ordinal indexer or the string column-name
                                // indexer, as ColFormat chooses. With ColFormat "int", a position
                                // entry of "3" reads the fourth column; with any other ColFormat
                                // the entry is taken as a column name.
                                dynamic lvalPos;
                                if (ColFormat == "int")
                                {
                                    lvalPos = Convert.ToInt32(PosArr[y]);
                                }
                                else
                                {
                                    lvalPos = Convert.ToString(PosArr[y]);
                                }
                                // Format codes: 0 writes the value trimmed, 2 as it is, 3 as the
                                // short date only, 4 with commas turned into spaces, and 5
                                // re-formatted as dd/MM/yyyy. Any other code writes nothing, and
                                // only the separator follows. The parse goes through Int16, so
                                // codes above 32767 throw.
                                int lcFormat = Convert.ToInt16(FormatArr[y]);

                                if (lcFormat == 2)
                                {
                                    sw.Write(String.Format("{0}", dr[lvalPos].ToString()));
                                }
                                else if (lcFormat == 3)
                                {
                                    // Blank values skip the date conversion and are written as
                                    // they are, because Convert.ToDateTime throws on empty text.
                                    if (dr[lvalPos].ToString().Trim() != "" && Convert.ToDateTime(dr[lvalPos]) != null)
                                    {
                                        // This writes the date part only, in the current
                                        // culture's short date format.
                                        sw.Write(Convert.ToDateTime(dr[lvalPos]).ToShortDateString());
                                    }
                                    else
                                    {
                                        sw.Write(dr[lvalPos].ToString());
                                    }
                                }
                                else if (lcFormat == 4)
                                {
                                    // Values are written without quotes, so code 4 keeps a comma
                                    // inside a value from splitting it into two CSV fields. For
                                    // example, "A,B" is written as "A B".
                                    sw.Write(dr[lvalPos].ToString().Replace(',', ' '));
                                }
                                else if (lcFormat == 0)
                                {
                                    sw.Write(dr[lvalPos].ToString().Trim());
                                }
                                else if (lcFormat == 5)
                                {
                                    // This uses the same blank-value guard as code 3, so empty
                                    // text is written raw instead of being converted.
                                    if (dr[lvalPos].ToString().Trim() != "" && Convert.ToDateTime(dr[lvalPos]) != null)
                                    {
                                        DateTime lcVal = Convert.ToDateTime(dr[lvalPos]);
                                        // The explicit pattern writes day 5 of month 3 as 05/03
                                        // followed by the four-digit year, whatever date order the
                                        // culture uses.
                                        sw.Write(lcVal.ToString("dd/MM/yyyy"));
                                    }
                                    else
                                    {
                                        sw.Write(dr[lvalPos].ToString());
                                    }
                                }
                            }

                            // The separator is written even when the cell was null or the format
                            // code unknown, so every data line keeps the same number of fields as
                            // the header.
                            if (y < iColCount0 - 1)
                            {
                                sw.Write(",");
                            }
                        }

                        sw.Write(sw.NewLine);
                    }
                }

                // Flush and Close run before the copy below, so the copied file holds every
                // written line and is no longer held open by the writer.
                sw.Flush();
                sw.Close();

                // A non-blank tcFilePath names a second folder, and the written file is copied
                // there under the same name, overwriting any file already there. For strFilePath
                // C:\tmp\a.csv and tcFilePath D:\out, the copy is D:\out\a.csv.
                if (tcFilePath.Trim() != "")
                {
                    string fileName = System.IO.Path.GetFileName(strFilePath);
                    string path = System.IO.Path.GetFullPath(tcFilePath);
                    string destFile = path + "\\" + fileName;
                    System.IO.File.Copy(strFilePath, destFile, true);
                }

                return lcRetVal;
            }
            catch (Exception ex)
            {
                // lcRetVal is still empty at this point, so the result is "Error: " followed by
                // the message. A failure after the file was written, such as during the copy, is
                // still reported as an error.
                lcRetVal = "Error: " + ex.Message + lcRetVal;
                return lcRetVal;
            }

        }
        /// <summary>
        /// Reads the print query's column names into the same ClientEntity fields that the SC
        /// mapping uses. OWNCODE fills OOWNCODE, TERMCODE fills CTERMCODE, SUBNAME fills SUBFAMILY,
        /// and ADD1 to ADD3 fill Address1 to Address3. Only OWNCODE goes through
        /// bllBase.StringWithoutTrim. Every field is optional and defaults to an empty string,
        /// PinCode included, which stays a string here.
        /// </summary>
        public static List<ClientEntity> FillgetClientListTablePrint(DataTable vDataTable)
        {
            List<ClientEntity> vlist = null;

            vlist = new List<ClientEntity>(vDataTable.Rows.Cast<DataRow>().Select(o => new ClientEntity()
            {

                OOWNCODE = vDataTable.Columns.Contains("OWNCODE") ? bllBase.StringWithoutTrim(o["OWNCODE"]) : "",
                FIBSACCT = vDataTable.Columns.Contains("FIBSACCT") ? bllBase.String(o["FIBSACCT"]) : "",
                BRCODE = vDataTable.Columns.Contains("BRCODE") ? bllBase.String(o["BRCODE"]) : "",
                CTERMCODE = vDataTable.Columns.Contains("TERMCODE") ? bllBase.String(o["TERMCODE"]) : "",
                FIBSTYPE = vDataTable.Columns.Contains("FIBSTYPE") ? bllBase.String(o["FIBSTYPE"]) : "",
                CODE = vDataTable.Columns.Contains("CODE") ? bllBase.String(o["CODE"]) : "",
                FAMILY = vDataTable.Columns.Contains("FAMILY") ? bllBase.String(o["FAMILY"]) : "",
                SUBCODE = vDataTable.Columns.Contains("SUBCODE") ? bllBase.String(o["SUBCODE"]) : "",
                GROUPCODE = vDataTable.Columns.Contains("GROUPCODE") ? bllBase.String(o["GROUPCODE"]) : "",
                SUBFAMILY = vDataTable.Columns.Contains("SUBNAME") ? bllBase.String(o["SUBNAME"]) : "",
                Address1 = vDataTable.Columns.Contains("ADD1") ? bllBase.String(o["ADD1"]) : "",
                Address2=vDataTable.Columns.Contains("ADD2") ? bllBase.String(o["ADD2"]) : "",
                Address3=vDataTable.Columns.Contains("ADD3") ? bllBase.String(o["ADD3"]) : "",
                CityName=vDataTable.Columns.Contains("CITY") ? bllBase.String(o["CITY"]) : "",
                State=vDataTable.Columns.Contains("STATE") ? bllBase.String(o["STATE"]) : "",
                PinCode=vDataTable.Columns.Contains("PINCODE") ? bllBase.String(o["PINCODE"]) : "",
                Country=vDataTable.Columns.Contains("COUNTRY") ? bllBase.String(o["COUNTRY"]) : "",
                PANNumber=vDataTable.Columns.Contains("PANNUMBER") ? bllBase.String(o["PANNUMBER"]) : "",
            }).ToList());
            return vlist;
        }
        /// <summary>
        /// Builds the same mapping as FillGetProductMasterSC, with both columns required.
        /// </summary>
        public static List<ProductMaster> FillProductMaster(DataTable dt)
        {
            return new List<ProductMaster>(
                dt.Rows.Cast<DataRow>()
                .Select(o => new ProductMaster()
                {
                    NPRODUCTCODE = bllBase.Int32(o["NPRODUCTCODE"]),

                    CPRODUCTDESCRIPTION = bllBase.String(o["CPRODUCTDESCRIPTION"])
                }).ToList());
        }
        /// <summary>
        /// Reads cFirmnumber, cFirmname, CFaYear and three start and end date pairs, and all nine
        /// columns are required. Each date goes through bllBase.DateTime; unlike the settlement
        /// mapping there is no 1900 fallback, because no column here is optional.
        /// </summary>
        public static List<GetSetupParameters> FillGetFinancialyear(DataTable vDataTable)
        {
            List<GetSetupParameters> list = null;
            try
            {
                list = vDataTable.Rows.Cast<DataRow>()
                           .Select(o => new GetSetupParameters()
                           {
                               cFirmnumber = bllBase.String(o["cFirmnumber"]),               
                               cFirmname = bllBase.String(o["cFirmname"]),
                               CFaYear = bllBase.String(o["CFaYear"]),
                               DFinancialEndDate = bllBase.DateTime(o["DFinancialEndDate"]),
                               DFinancialStartDate = bllBase.DateTime(o["DFinancialStartDate"]),
                               DGlobalEndDate = bllBase.DateTime(o["DGlobalEndDate"]),
                               DGlobalStartDate = bllBase.DateTime(o["DGlobalStartDate"]),
                               DLDEndDate = bllBase.DateTime(o["DLDEndDate"]),
                               DLDStartDate = bllBase.DateTime(o["DLDStartDate"])
                           }).ToList();

            }
            finally { }
            return list;
        }

    }
}
