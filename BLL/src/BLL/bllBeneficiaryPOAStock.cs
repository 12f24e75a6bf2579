/*
 * Reads company, beneficiary-master, holding, client, exchange and product data through DAL
 * objects and turns the tables into typed lists, which Compressor.Execute packs into a clsZipFile
 * for the caller. Each method builds a new DAL object from the modUser kept since construction, so
 * every query runs under the same user. Three methods share the same 28-argument holding query:
 * one maps its rows to grid objects and compresses them, one sorts the table and prints it through
 * Ledger into a text file that is then zipped, and one returns the table untouched. The Fill
 * methods copy named columns through bllBase converters, and the DataRow indexer throws if a named
 * column is missing.
 */
using System;
using System.Web;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Model;
using Model.Authentication;
using DAL;
using System.Collections.Concurrent;
using static BLL.DosReports.BeneficiaryPOADOSPrint;

namespace BLL
{
    public class bllBeneficiaryPOAStock
    {
        /// <summary>
        /// Passed to each DAL constructor below; the DOS report also takes its financial year from
        /// it.
        /// </summary>
        private modUser CurrUserObj;

        public bllBeneficiaryPOAStock(modUser _modUser)
        {
            CurrUserObj = _modUser;
        }

        /// <summary>
        /// Picks one of four row shapes from the columns the table carries and returns null, not an
        /// empty list, when the table itself is null. A table with no rows gives an empty list.
        /// </summary>
        public List<AllCompanies> FillCompanies(DataTable dt)
        {
            if (dt != null)
            {
                List<AllCompanies> lstActiveCompanies = null;
                // The checks run in this order, so a table holding both FirmNumber and CommoFirm
                // is read only for FirmNumber.
                if (dt.Columns.Contains("FirmNumber"))
                {
                    lstActiveCompanies = dt.Rows.Cast<DataRow>().Select(
                        delegate (DataRow dr)
                        {
                            return new AllCompanies()
                            {
                                Firmnumber = bllBase.String(dr["FirmNumber"]),

                            };
                        }).ToList();
                }
                else if (dt.Columns.Contains("CommoFirm"))
                {
                    // Tables with CommoFirm also carry CompNO and CompName; a CommoFirm value of 1
                    // sets isCommodityFirm, and any other value, such as 0 or 2, leaves it false.
                    lstActiveCompanies = dt.Rows.Cast<DataRow>().Select(
                        delegate (DataRow dr)
                        {
                            return new AllCompanies()
                            {
                                Firmnumber = bllBase.String(dr["CompNO"]),
                                FirmName = bllBase.String(dr["CompName"]),
                                isCommodityFirm = bllBase.Int32(dr["CommoFirm"]) == 1 ? true : false
                            };
                        }).ToList();
                }
                else if (dt.Columns.Contains("CompName"))
                {
                    lstActiveCompanies = dt.Rows.Cast<DataRow>().Select(
                        delegate (DataRow dr)
                        {
                            return new AllCompanies()
                            {
                                Firmnumber = bllBase.String(dr["CompNO"]),
                                FirmName = bllBase.String(dr["CompName"]),


                            };
                        }).ToList();
                }
                else
                {
                    // When none of the three marker columns is present, only CompNO is read.
                    lstActiveCompanies = dt.Rows.Cast<DataRow>().Select(
                        delegate (DataRow dr)
                        {
                            return new AllCompanies()
                            {
                                Firmnumber = bllBase.String(dr["CompNO"]),

                            };
                        }).ToList();
                }
                return lstActiveCompanies;
            }
            return null;
        }


        /// <summary>
        /// Gives the caller the raw company table, without mapping or compression.
        /// </summary>
        public DataTable getCompony()
        {
            return new dalBeneficiaryPOAStocks(CurrUserObj).getCompanies();
        }

        /// <summary>
        /// Same company query as getCompony, but the rows go through FillCompanies before
        /// compression, so a null table reaches Compressor.Execute as a null list.
        /// </summary>
        public clsZipFile getAllCompanies()
        {
            DataTable dtGetCompanies = new dalBeneficiaryPOAStocks(CurrUserObj).getCompanies();
            return Compressor.Execute(FillCompanies(dtGetCompanies));
        }





        /// <summary>
        /// Keeps only the DP code and DP id of each beneficiary row; every other column the table
        /// may hold is dropped.
        /// </summary>
        private List<BenMaster> FillgetBenmasterSC(DataTable vDataTable)
        {
            List<BenMaster> lst = null;
            lst = vDataTable.Rows.Cast<DataRow>().Select(
                delegate (DataRow dr)
                {
                    return new BenMaster()
                    {
                        BenDPCode = bllBase.String(dr["BenDPCode"]),
                        BenDPID = bllBase.String(dr["BenDPID"]),
                    };
                }
                ).ToList();
            return lst;
        }

        /// <summary>
        /// Beneficiary master rows come from dalLDClassLibrary, not from dalBeneficiaryPOAStocks.
        /// </summary>
        public clsZipFile getBenMaster()
        {
            DataTable dt = new dalLDClassLibrary(CurrUserObj).getBenMaster();
            return Compressor.Execute(FillgetBenmasterSC(dt));
        }

        /// <summary>
        /// Passes all 28 filter arguments unchanged to getStockAcrossBenefit, then maps and
        /// compresses the rows for grid display.
        /// </summary>
        public clsZipFile getBeneficiaryGrid(string tcExchangecode, string tcBendpcode, string tcBendpid, DateTime tdStartdate, DateTime tdEnddate, DateTime tdPoadate, DateTime tdMarketdate, string tcStartcode, string tcEndcode, string tcBackend, Int32 tnAngleselection, Int32 tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Int32 tnEntireexchange, Int32 tnEntiredp, Int32 tnEntiredate, Int32 tnEntireclients, Int32 tnLasclients, Int32 tnLastvaluation, Int32 tnIlliquidpickup, DateTime tdIlliquiddate, string tcPerPoastring, Int32 tnEntirescrips, string tcStartscripcode, string tcEndscripcode, Int32 tnSebimtfclients)
        {
            DataTable dt = new dalBeneficiaryPOAStocks(CurrUserObj).getStockAcrossBenefit(tcExchangecode, tcBendpcode, tcBendpid, tdStartdate, tdEnddate, tdPoadate, tdMarketdate, tcStartcode, tcEndcode, tcBackend, tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tnEntireexchange, tnEntiredp, tnEntiredate, tnEntireclients, tnLasclients, tnLastvaluation, tnIlliquidpickup, tdIlliquiddate, tcPerPoastring, tnEntirescrips, tcStartscripcode, tcEndscripcode, tnSebimtfclients);
            return Compressor.Execute(FillgetBeneficiaryStock(dt));
        }

        private List<BeneficiaryPOAStockGrid> FillgetBeneficiaryStock(DataTable vDataTable)
        {
            List<BeneficiaryPOAStockGrid> lst = null;
            // The rows are mapped with PLINQ and no AsOrdered call, so the order of the list is
            // not tied to the row order of the table.
            lst = vDataTable.AsEnumerable().AsParallel().Select(
              delegate (DataRow dr)
              {

                  // Only FactoredValue and LiquidTotal are rounded to two places; for example, an
                  // FValue of 1234.5678 becomes 1234.57, while Valuation keeps every digit. Lii
                  // equal to 1 gives "Illiquid", and any other value gives "Liquid".
                  return new BeneficiaryPOAStockGrid()
                  {
                      ClientCode = bllBase.String(dr["ClientCode"]),
                      ClientName = bllBase.String(dr["ClientName"]),
                      ScripCode = bllBase.String(dr["ScripCode"]),
                      ScripName = bllBase.String(dr["ScripName"]),
                      ISINCode = bllBase.String(dr["ISIN"]),
                      Market = bllBase.Double(dr["Market"]),
                      Valuation = bllBase.Double(dr["Valuation"]),
                      BenQty = bllBase.Int32(dr["BenQty"]),
                      POAQty = bllBase.Int32(dr["POAQty"]),
                      MarginQty = bllBase.Int32(dr["MarginQty"]),
                      PPOAQty = bllBase.Int32(dr["PPOAQty"]),
                      TotalQty = bllBase.Int32(dr["Totalqty"]),
                      Factor = bllBase.Double(dr["Factor"]),
                      FactoredValue = Math.Round(bllBase.Double(dr["FValue"]), 2),
                      NBFCValuation = bllBase.Double(dr["NBFCVal"]),
                      NBFCFactoredValue = bllBase.Double(dr["NBFCFVal"]),
                      NON_NBFCValuation = bllBase.Double(dr["NONNBFCVal"]),
                      NON_NBFC_FactoredVal = bllBase.Double(dr["NON_NBFCFVal"]),
                      Lii_Flag = bllBase.Int32(dr["Lii"]) == 1 ? "Illiquid" : "Liquid",
                      IlliquidTotal = bllBase.Double(dr["IlliquidTotal"]),
                      LiquidTotal = Math.Round(bllBase.Double(dr["LIQUIDTOTAL"]), 2),
                      PersonalPOAVal = bllBase.Double(dr["PPOAVal"]),
                      PPOAFactoredVal = bllBase.Double(dr["PPOAFVal"]),
                      TermCode = bllBase.String(dr["TermCode"]),
                      BrCode = bllBase.String(dr["BrCode"]),
                      Family = bllBase.String(dr["Family"]),
                      SubCode = bllBase.String(dr["SubCode"]),
                      SubFamily = bllBase.String(dr["SubFamily"]),
                      DealerCode = bllBase.String(dr["DealerCode"]),
                      TeamLeader = bllBase.String(dr["TeamLeader"]),
                      IntroCode = bllBase.String(dr["IntroCode"]),
                      RelationCode = bllBase.String(dr["RelationCode"]),

                  };
              }

             ).ToList();
            return lst;
        }

        /// <summary>
        /// Runs the same holding query as the grid, sorts the rows, and has Ledger print them into
        /// a text file, which is then zipped. The entity o supplies the sort settings and seeds the
        /// Ledger, so o and o.OrderBy must not be null.
        /// </summary>
        public clsZipFile getBeneficiaryPOADosFile(string ctxtFilename, string p_OutputType, int tnCopies, string companyName, string tcExchangecode, string tcBendpcode, string tcBendpid, DateTime tdStartdate, DateTime tdEnddate, DateTime tdPoadate, DateTime tdMarketdate, string tcStartcode, string tcEndcode, string tcBackend, Int32 tnAngleselection, Int32 tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Int32 tnEntireexchange, Int32 tnEntiredp, Int32 tnEntiredate, Int32 tnEntireclients, Int32 tnLasclients,
            Int32 tnLastvaluation, Int32 tnIlliquidpickup, DateTime tdIlliquiddate, string tcPerPoastring, BeneficiaryPOAStockEntity o, Int32 tnEntirescrips, string tcStartscripcode, string tcEndscripcode, Int32 tnSebimtfclients)
        {
            DataTable dt = new DataTable();
            dt = new dalBeneficiaryPOAStocks(CurrUserObj).getStockAcrossBenefit(tcExchangecode, tcBendpcode, tcBendpid, tdStartdate, tdEnddate, tdPoadate, tdMarketdate, tcStartcode, tcEndcode, tcBackend, tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tnEntireexchange, tnEntiredp, tnEntiredate, tnEntireclients, tnLasclients, tnLastvaluation, tnIlliquidpickup, tdIlliquiddate, tcPerPoastring, tnEntirescrips, tcStartscripcode, tcEndscripcode, tnSebimtfclients);
            // The comparison is case-insensitive, so "c.c" also sorts by client code. Any other
            // OrderBy sorts by client name. An OrderData of 1 sorts ascending; any other value
            // sorts descending.
            if (o.OrderBy.ToUpperInvariant() == "C.C")
            {
                if (o.OrderData == 1)
                    dt.DefaultView.Sort = "ClientCode ASC";
                else
                    dt.DefaultView.Sort = "ClientCode DESC";
            }
            else
            {
                if (o.OrderData == 1)
                    dt.DefaultView.Sort = "ClientName ASC";
                else
                    dt.DefaultView.Sort = "ClientName DESC";
            }
            // The sort lives only on DefaultView until ToTable copies the rows in sorted order
            // into a new table, which is what PrintBody reads.
            dt = dt.DefaultView.ToTable();


            Ledger l = new Ledger(o);
            // Only "D" is passed through; every other output type, including null, prints as "L".
            if (p_OutputType == "D")
                l.tcReportselect = p_OutputType;
            else
                l.tcReportselect = "L";
            // The report is written to the given name with ".txt" added, and the same path is
            // handed to ServerZip afterwards.
            l.tcOutputfile = ctxtFilename + ".txt";
            l.tnTotcopies = tnCopies;
            // Set to 0 here whatever tnEntireexchange value the caller passed to the query above.
            l.tnEntireexchange = 0;
            l.gcFinancialyear = CurrUserObj.FinancialYear;
            l.gcFirmname = companyName;
            // PrintBody must finish writing the file before fnZipData reads it from the same path.
            l.PrintBody(dt);
            return ServerZip.fnZipData(l.tcOutputfile);
        }


        /// <summary>
        /// Returns the holding query result as is, unsorted and uncompressed, for callers that
        /// build their own report.
        /// </summary>
        public DataTable getBeneficiaryReport(string tcExchangecode, string tcBendpcode, string tcBendpid, DateTime tdStartdate, DateTime tdEnddate, DateTime tdPoadate, DateTime tdMarketdate, string tcStartcode, string tcEndcode, string tcBackend, Int32 tnAngleselection, Int32 tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Int32 tnEntireexchange, Int32 tnEntiredp, Int32 tnEntiredate, Int32 tnEntireclients, Int32 tnLasclients, Int32 tnLastvaluation, Int32 tnIlliquidpickup, DateTime tdIlliquiddate, string tcPerPoastring, Int32 tnEntirescrips, string tcStartscripcode, string tcEndscripcode, Int32 tnSebimtfclients)
        {
            return new dalBeneficiaryPOAStocks(CurrUserObj).getStockAcrossBenefit(tcExchangecode, tcBendpcode, tcBendpid, tdStartdate, tdEnddate, tdPoadate, tdMarketdate, tcStartcode, tcEndcode, tcBackend, tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tnEntireexchange, tnEntiredp, tnEntiredate, tnEntireclients, tnLasclients, tnLastvaluation, tnIlliquidpickup, tdIlliquiddate, tcPerPoastring, tnEntirescrips, tcStartscripcode, tcEndscripcode, tnSebimtfclients);
        }


        /// <summary>
        /// Builds a ClientCode prefix condition from lcFilter and returns the compressed client
        /// list. A null lcFilter throws at Trim.
        /// </summary>
        public clsZipFile getClientAccFilter(Int32 tnAngleselection, string lcFilter)
        {
            DataTable dt = new DataTable();
            bllCommon objbllCommon = new bllCommon();

            string lcFilterCode = string.Empty;
            // Blank or whitespace-only input leaves the condition empty, the same as "ALL".
            if (lcFilter.Trim() != string.Empty)
            {
                // The match is exact and case-sensitive on the untrimmed value, so "all" or " ALL
                // " is treated as a client-code prefix.
                if (lcFilter == "ALL")
                {
                    lcFilterCode = @"";
                }
                else
                {
                    // Single quotes are doubled before the value goes into the SQL fragment; for
                    // example, AB'C becomes And ClientCode like 'AB''C%'.
                    lcFilterCode = "And ClientCode like '" + lcFilter.Replace("'", "''") + "%'";
                }
            }
            // Only the angle selection and the filter fragment come from the caller; every other
            // argument is fixed.
            dt = new dalLDClassLibrary(CurrUserObj).getClientlisttable(tnAngleselection, 0, "", "", lcFilterCode, "", "01/01/1900");
            List<ClientEntity> lstActiveCompanies = bllCommon.FillgetClientListTableSC(dt);
            return Compressor.Execute(lstActiveCompanies);
        }

        public clsZipFile getExchangeDetails()
        {
            // These flag values are passed to GetExchangeDetails as they stand.
            int loginFlag = 0;
            int userFlag = 2;
            ListContainer objlstClass = new ListContainer();
            DataSet ds;
            ds = new dalLDClassLibrary(CurrUserObj).GetExchangeDetails(loginFlag, userFlag);
            // Only the first table of the returned DataSet is read.
            List<ExchangeMaster> lstExchangemasterSC = FillgetExchangemasterSC(ds.Tables[0]);
            return Compressor.Execute(lstExchangemasterSC);
        }

        /// <summary>
        /// Copies only the CODE column of each exchange row.
        /// </summary>
        public static List<ExchangeMaster> FillgetExchangemasterSC(DataTable vDataTable)
        {

            List<ExchangeMaster> lst = null;
            lst = vDataTable.Rows.Cast<DataRow>().Select(
                delegate (DataRow dr)
                {
                    return new ExchangeMaster()
                    {
                        CODE = bllBase.String(dr["CODE"])
                    };
                }
                ).ToList();
            return lst;
        }


        public clsZipFile getProductMaster()
        {
            int loginFlag = 0;
            int userFlag = 2;
            // userFlag is passed first and loginFlag second, followed by three empty strings.
            DataTable dt = new dalLDClassLibrary(CurrUserObj).GetProductMaster(userFlag, loginFlag, "", "", "");
            List<ProductMaster> lstActive = FillProductMaster(dt);
            return Compressor.Execute(lstActive);
        }

        /// <summary>
        /// Maps each row to a product code converted by bllBase.Int32 and a description converted
        /// by bllBase.String.
        /// </summary>
        public static List<ProductMaster> FillProductMaster(DataTable dt)
        {
            List<ProductMaster> ls = null;
            ls = dt.Rows.Cast<DataRow>().Select(
                delegate (DataRow dr)
                {
                    return new ProductMaster()
                    {
                        NPRODUCTCODE = bllBase.Int32(dr["nProductCode"]),
                        CPRODUCTDESCRIPTION = bllBase.String(dr["cProductDescription"]),
                    };
                }
                ).ToList();
            return ls;
        }

    }
}
