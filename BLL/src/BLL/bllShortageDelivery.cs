/*
 * Loads settlement and shortage-delivery data through the DAL classes for the current user and
 * maps each DataRow to a model object. It then hands the result back in one of three forms. The
 * settlement and grid lists are compressed with Compressor.Execute, and the grid call also writes
 * an XML copy of the table. The report call returns the raw DataTable. The DOS path sorts the rows
 * and prints them to a .prn file through the ShortageDeliveryDOSPrint ledger, then zips that file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web.UI;
using Model;

namespace BLL
{
    public class bllShortageDelivery
    {

        /// <summary>
        /// Set once by the constructor. Every DAL object here is built from it, and the DOS print
        /// path also reads the financial year and company name from it.
        /// </summary>
        modUser CurrUserObj { set; get; }
        public bllShortageDelivery(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
            
        }


        /// <summary>
        /// Fetches the settlement master rows (the DAL call gets a trailing true flag), maps each
        /// row with DataRowToOject and returns the list compressed as a zip payload.
        /// </summary>
        public clsZipFile getSettlementDetails(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, DateTime tdTransactiondate)
        {
            DataTable objDt = null;

            objDt = new DAL.dalLDClassLibrary(CurrUserObj).getSettlementmaster(tnDatasessionid, tnAngleselection, tcExchangecode, tcBooktypecode, tnSettlement, tdTransactiondate, true);
            var SettlementList = FillSettlement(objDt);
            return Compressor.Execute(SettlementList);
        }

        /// <summary>
        /// Projects every row in order through DataRowToOject, so the list has exactly one entity
        /// per table row. An empty table gives an empty list.
        /// </summary>
        public static List<SettlementMasterEntity> FillSettlement(DataTable vDataTable)
        {
            List<SettlementMasterEntity> _res = null;
            _res = vDataTable.Rows.Cast<System.Data.DataRow>().Select(DataRowToOject).ToList();
            return _res;
        }

        /// <summary>
        /// Reads each field by column name through the bllBase converters. NSelect is always set to
        /// false, so every settlement starts unselected whatever the row holds.
        /// </summary>
        private static SettlementMasterEntity DataRowToOject(System.Data.DataRow DataRow_)
        {
            SettlementMasterEntity _result = new SettlementMasterEntity();
            _result.EXCHCODE = bllBase.String(DataRow_["CEXCHCODE"]);
            _result.GROUPCODE = bllBase.String(DataRow_["CGROUPCODE"]);
            _result.VALLAN = bllBase.Int32(DataRow_["nVALLAN"]);
            _result.OPERATION = bllBase.String(DataRow_["COPERATION"]);
            _result.GROUPNAME = bllBase.String(DataRow_["CGROUPNAME"]);
            _result.NSelect = false;
            _result.SEGMENTPERMITTED = bllBase.String(DataRow_["CSEGMENTPERMITTED"]);
            _result.OP_DATE = bllBase.DateTime(DataRow_["OP_DATE"]);
            return _result;
        }


        /// <summary>
        /// The same DAL query as getShortageDeliveryRpt, with two outputs sharing one name. The
        /// mapped list goes into the compressed payload, and the raw table is written beside it as
        /// XML.
        /// </summary>
        public clsZipFile getShortageDelivery(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, DateTime tdTransferdate, DateTime tdPayoutdate, int tnIncludemarginqty)
        {
            DataSet dsShortageDelivery = new DataSet();

            DataTable objShoratge = new DAL.dalShortageDelivery(CurrUserObj).getShoratgeDelivery(tnAngleselection, tnDatasessionid, tcBackEnd, tcMainstring, tcSubstring, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcProductfilter, tdTransferdate, tdPayoutdate, tnIncludemarginqty);
            List<ProbableShortageDeliveryGrid> Detail = FillShortageDelivery(objShoratge);
            // The zip is produced first because its generated ZipName is what names the XML file
            // below.
            clsZipFile _res = Compressor.Execute(Detail);

            // The table joins a DataSet only so WriteXml can be used. The caller gets no reference
            // to this DataSet.
            dsShortageDelivery.Tables.Add(objShoratge);

            // The XML file sits in the download folder under the zip's name with ".zip" replaced,
            // for example "abc.zip" becomes "abc.xml". WriteSchema embeds the column types so the
            // file can be read back as a typed table.
            dsShortageDelivery.WriteXml(bllBase.getDownloadPath() + @"\" + _res.ZipName.Replace(".zip", ".xml"), XmlWriteMode.WriteSchema);
            return _res;
        }
        /// <summary>
        /// Returns the DAL table untouched, with no mapping, compression or file output, for
        /// callers that bind the table directly.
        /// </summary>
        public DataTable getShortageDeliveryRpt(int tnAngleselection, int tnDatasessionid, string tcBackEnd, string tcMainstring, string tcSubstring, string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, string tcSettlementfilter, string tcProductfilter, DateTime tdTransferdate, DateTime tdPayoutdate, int tnIncludemarginqty)
        {
            return new DAL.dalShortageDelivery(CurrUserObj).getShoratgeDelivery(tnAngleselection, tnDatasessionid, tcBackEnd, tcMainstring, tcSubstring, tcExchangecode, tcBooktypecode, tnStartsettlement, tcNodelfilter, tcPhysicalfilter, tcDematfilter, tcSettlementfilter, tcProductfilter, tdTransferdate, tdPayoutdate, tnIncludemarginqty);
        }

        /// <summary>
        /// Maps each row to a ProbableShortageDeliveryGrid. Several properties are fed from columns
        /// with other names: CSCRIPCODE comes from cSETTFOLIO without trimming, NSOLDQTY from
        /// cPOQTY, NRUNSHORTQTY from nrunsum, and both NSHORTQTY and NSUMSHORTQTY from NSHORTQTY.
        /// The pledge quantities and the branch, zone, family and hierarchy fields are read only
        /// when their column exists. Otherwise they fall back to 0 or "", so tables from queries
        /// without those columns still map. The name fields up to Cdealername also apply ?? "" to a
        /// null result. The head and manager fields take bllBase.String's value as it is.
        /// </summary>
        public static List<ProbableShortageDeliveryGrid> FillShortageDelivery(DataTable dt)
        {
            List<ProbableShortageDeliveryGrid> _res;
            _res = null;
            _res = dt.Rows.Cast<System.Data.DataRow>().Select(
                objDataRow => new ProbableShortageDeliveryGrid()
                {
                    CCLIENTCODE = BLLConverter.GetString(objDataRow, "CCLIENTCODE"),
                    CSCRIPCODE = BLLConverter.GetStringWithoutTrim(objDataRow, "cSETTFOLIO"),
                    CEXCHCODE  = BLLConverter.GetString(objDataRow, "CEXCHCODE"),
                    CBOOKTYPE = BLLConverter.GetString(objDataRow, "CBOOKTYPE"),
                    NSETTLEMENT = BLLConverter.GetInt32(objDataRow, "NSETTLEMENT"),
                    CSCRIPNAME = BLLConverter.GetString(objDataRow, "CSCRIPNAME"),
                    CISINCODE = BLLConverter.GetString(objDataRow, "CISINCODE"),
                    CCLIENTNAME = BLLConverter.GetString(objDataRow, "CCLIENTNAME"),
                    CTERMCODE = BLLConverter.GetString(objDataRow, "CTERMCODE"),
                    CFAMILY = BLLConverter.GetString(objDataRow, "CFAMILY"),
                    CBRANCHCODE = BLLConverter.GetString(objDataRow, "CBRANCHCODE"),
                    CSUBFAMILY = BLLConverter.GetString(objDataRow, "CSUBFAMILY"),
                    CDEALERCODE = BLLConverter.GetString(objDataRow, "CDEALERCODE"),
                    CTEAMLEADER = BLLConverter.GetString(objDataRow, "CTEAMLEADER"),
                    CINTRODUCERCODE = BLLConverter.GetString(objDataRow, "CINTRODUCERCODE"),
                    CRELATIONSHIPCODE = BLLConverter.GetString(objDataRow, "CRELATIONSHIPCODE"),
                    CMOBILE = BLLConverter.GetString(objDataRow, "CMOBILE"),
                    CSENDSMS = BLLConverter.GetString(objDataRow, "CSENDSMS"),
                    CINDICATOR = BLLConverter.GetString(objDataRow, "CINDICATOR"),
                    NVALUE = BLLConverter.GetInt32(objDataRow, "NVALUE"),
                    CSTDNO = BLLConverter.GetString(objDataRow, "CSTDNO"),
                    CTEL1 = BLLConverter.GetString(objDataRow, "CTEL1"),
                    CTEL2 = BLLConverter.GetString(objDataRow, "CTEL2"),
                    CCITY = BLLConverter.GetString(objDataRow, "CCITY"),
                    CSTATE = BLLConverter.GetString(objDataRow, "CSTATE"),
                    NPRODUCTCODE = BLLConverter.GetInt32(objDataRow, "NPRODUCTCODE"),
                    CBUYSELL = BLLConverter.GetString(objDataRow, "CBUYSELL"),
                    NSOLDQTY = BLLConverter.GetDouble(objDataRow, "cPOQTY"),
                    NSHORTQTY = BLLConverter.GetDouble(objDataRow, "NSHORTQTY"),
                    nUnpledgeqty = objDataRow.Table.Columns.Contains("nUnpledgeqty") ? bllBase.Double(objDataRow["nUnpledgeqty"]) : 0,
                    nPledgeqty = objDataRow.Table.Columns.Contains("nPledgeqty") ? bllBase.Double(objDataRow["nPledgeqty"]) : 0,
                    CPOWEROFATTORNEY = BLLConverter.GetString(objDataRow, "CPOWEROFATTORNEY"),
                    NSUMSHORTQTY = BLLConverter.GetDouble(objDataRow, "NSHORTQTY"),
                    NRUNSHORTQTY = BLLConverter.GetDouble(objDataRow, "nrunsum"),
                    nNbfcPoaqty = BLLConverter.GetDouble(objDataRow, "NBFCPOAQTY"),
                    nNbfcPoaAllocateqty = BLLConverter.GetDouble(objDataRow, "NBFCPOAALLOCQTY"),
                    NBENQTY = BLLConverter.GetDouble(objDataRow, "NBENQTY"),
                    NBENALLOCATEQTY = BLLConverter.GetDouble(objDataRow, "NBENALLOCQTY"),
                    NPOAQTY = BLLConverter.GetDouble(objDataRow, "NPOAQTY"),
                    NPOAALLOCATEQTY = BLLConverter.GetDouble(objDataRow, "NPOAALLOCQTY"),
                    NPAYOUTQTY = BLLConverter.GetDouble(objDataRow, "NPAYOUTQTY"),
                    NPAYOUTALLOCQTY = BLLConverter.GetDouble(objDataRow, "NPAYOUTALLOCQTY"),
                    NMARGINQTY = BLLConverter.GetDouble(objDataRow, "NMARGINQTY"),
                    NMARGINALLOCQTY = BLLConverter.GetDouble(objDataRow, "NMARGINALLOCQTY"),
                    CSMSMESSAGE = BLLConverter.GetString(objDataRow, "CSMSMESSAGE"),
                    NFINALSHORTAGE = BLLConverter.GetDouble(objDataRow, "NFINALSHORTAGE"),
                    CPOADPCODEID = BLLConverter.GetString(objDataRow, "CPOADPCODEID"),
                    CROCODE = dt.Columns.Contains("CROCODE") ? bllBase.String(objDataRow["CROCODE"])??"" : "",
                    CZOCODE = dt.Columns.Contains("CZOCODE") ? bllBase.String(objDataRow["CZOCODE"])??"" : "",
                    CRONAME = dt.Columns.Contains("CRONAME") ? bllBase.String(objDataRow["CRONAME"])??"" : "",
                    CZONAME = dt.Columns.Contains("CZONAME") ? bllBase.String(objDataRow["CZONAME"]) ?? "" : "",
                    CBRANCHNAME = dt.Columns.Contains("CBRANCHNAME") ? bllBase.String(objDataRow["CBRANCHNAME"])??"" : "",
                    Cfamilyname = dt.Columns.Contains("Cfamilyname") ? bllBase.String(objDataRow["Cfamilyname"])??"" : "",
                    Csubfamilyname = dt.Columns.Contains("Csubfamilyname") ? bllBase.String(objDataRow["Csubfamilyname"])??"" : "",
                    Cteamleadername = dt.Columns.Contains("Cteamleadername") ? bllBase.String(objDataRow["Cteamleadername"])??"" : "",
                    Cintroducername = dt.Columns.Contains("Cintroducername") ? bllBase.String(objDataRow["Cintroducername"])??"" : "",
                    Crelationshipname = dt.Columns.Contains("Crelationshipname") ? bllBase.String(objDataRow["Crelationshipname"]) ?? "" : "",
                    Cdealername = dt.Columns.Contains("Cdealername") ? bllBase.String(objDataRow["Cdealername"]) ?? "" : "",
                    Cnationalheadcode = dt.Columns.Contains("cNATIONALHEADCODE") ? bllBase.String(objDataRow["cNATIONALHEADCODE"]) : "",
                    Cnationalheadname = dt.Columns.Contains("cNATIONALHEADNAME") ? bllBase.String(objDataRow["cNATIONALHEADNAME"]) : "",
                    Cregionalheadcode = dt.Columns.Contains("cREGIONALHEADCODE") ? bllBase.String(objDataRow["cREGIONALHEADCODE"]) : "",
                    Cregionalheadname = dt.Columns.Contains("cREGIONALHEADNAME") ? bllBase.String(objDataRow["cREGIONALHEADNAME"]) : "",
                    Cregionalmanagercode = dt.Columns.Contains("cREGIONALMANAGERCODE") ? bllBase.String(objDataRow["cREGIONALMANAGERCODE"]) : "",
                    Cregionalmanagername = dt.Columns.Contains("cREGIONALMANAGERNAME") ? bllBase.String(objDataRow["cREGIONALMANAGERNAME"]) : "",
                    Careamanagercode = dt.Columns.Contains("cAREAMANAGERCODE") ? bllBase.String(objDataRow["cAREAMANAGERCODE"]) : "",
                    Careamanagername = dt.Columns.Contains("cAREAMANAGERNAME") ? bllBase.String(objDataRow["cAREAMANAGERNAME"]) : "",
                    Cbranchmanagercode = dt.Columns.Contains("cBRANCHMANAGERCODE") ? bllBase.String(objDataRow["cBRANCHMANAGERCODE"]) : "",
                    Cbranchmanagername = dt.Columns.Contains("cBRANCHMANAGERNAME") ? bllBase.String(objDataRow["cBRANCHMANAGERNAME"]) : "",
                    Cclusterheadcode = dt.Columns.Contains("cCLUSTERHEADCODE") ? bllBase.String(objDataRow["cCLUSTERHEADCODE"]) : "",
                    Cclusterheadname = dt.Columns.Contains("cCLUSTERHEADNAME") ? bllBase.String(objDataRow["cCLUSTERHEADNAME"]) : "",
                    Cteammanagercode = dt.Columns.Contains("cTEAMMANAGERCODE") ? bllBase.String(objDataRow["cTEAMMANAGERCODE"]) : "",
                    Cteammanagername = dt.Columns.Contains("cTEAMMANAGERNAME") ? bllBase.String(objDataRow["cTEAMMANAGERNAME"]) : ""

                }).ToList();
            // Holds one grid entry per input row, in the table's row order, so any ordering must
            // be applied to the table before this call.
            return _res;
        }

        /// <summary>
        /// This Function call from DPR shortage transfer
        /// </summary>
        /// <param name="objShortageDeliveryEntity"></param>
        /// <returns>Dos file</returns>
        public clsZipFile getShortDeliveryDosFile(ShortageDeliveryEntity objShortageDeliveryEntity)
        {
            List<ProbableShortageDeliveryGrid> objProbableShortageDeliveryGridDetail = new List<ProbableShortageDeliveryGrid>();
            
            // Fixes the session to 1, the back end to "EM1", and the main and sub strings both to
            // "STBILLPOST". The other arguments come from the entity.
            DataTable objShoratge = new DAL.dalShortageDelivery(CurrUserObj).getShoratgeDelivery
                (objShortageDeliveryEntity.AngleSelection, 1, "EM1", "STBILLPOST", "STBILLPOST", objShortageDeliveryEntity.ExchangeCode, objShortageDeliveryEntity.BookType, objShortageDeliveryEntity.Settlement, objShortageDeliveryEntity.NodelFilter, objShortageDeliveryEntity.PhysicalFilter, objShortageDeliveryEntity.DematFilter, objShortageDeliveryEntity.SettlementFilter, objShortageDeliveryEntity.ProductFilter, objShortageDeliveryEntity.tdTransferdate, objShortageDeliveryEntity.tdPayoutdate, objShortageDeliveryEntity.tnIncludemarginqty);

            
            // Sorting happens on the DataTable before mapping, because the mapped list keeps row
            // order. An unrecognised OrderBy gives a columnless table and so an empty list.
            objShoratge = SortDataTable(objShoratge, objShortageDeliveryEntity.OrderBy);
            objProbableShortageDeliveryGridDetail = FillShortageDelivery(objShoratge);

            BLL.DosReports.QueryData.ShortageDeliveryDOSPrint.Ledger PrintLedger = new BLL.DosReports.QueryData.ShortageDeliveryDOSPrint.Ledger();

            // Only the exact string "Bill" is passed through. Any other ReportType, including
            // null, prints as "Client".
            if (objShortageDeliveryEntity.ReportType == "Bill")
                PrintLedger.tcReportselect = objShortageDeliveryEntity.ReportType;
            else
                PrintLedger.tcReportselect = "Client";

            // The printer writes to ZipFileName plus ".prn". The same path is zipped at the end,
            // so both steps must use this one property.
            PrintLedger.tcOutputfile  = objShortageDeliveryEntity.ZipFileName + ".prn";
            PrintLedger.tnTotcopies   = objShortageDeliveryEntity.NoOfCopies;
            // Financial year and firm name come from the session user, not from the request
            // entity.
            PrintLedger.gcFinancialyear = CurrUserObj.FinancialYear;
            PrintLedger.gcFirmname      = CurrUserObj.CompanyName;
            PrintLedger._MultipleGroup  = objShortageDeliveryEntity.MultipleGroup;

            // All print settings must be assigned before PrintBody, which writes the output file
            // from the sorted list and the entity.
            PrintLedger.PrintBody(objProbableShortageDeliveryGridDetail, objShortageDeliveryEntity);


            // Zips the file PrintBody just wrote and returns it as the download.
            return ServerZip.fnZipData(PrintLedger.tcOutputfile);
        }
      

        /// <summary>
        /// Returns a copy of the rows ordered by two key columns, chosen by _OrderBy as "1" to "4".
        /// Any other value, including null, returns a new DataTable with no columns and no rows, so
        /// the caller ends up with an empty list. When the source has no rows, an empty table with
        /// the same columns is returned for every sort code, so an empty shortage result gives an
        /// empty report.
        /// </summary>
        public DataTable SortDataTable(DataTable dt, string _OrderBy)
        {
            
             // CopyToDataTable throws InvalidOperationException on an empty sequence. This early
             // Clone returns the schema with no rows and avoids that for every sort code.
             if (dt.Rows.Count == 0) return dt.Clone();
             // Stays empty with no columns when _OrderBy matches no case.
             DataTable returntable = new DataTable();
                switch (_OrderBy)
                {
                    // Client code first, then branch name within a client. For example, rows
                    // (C2,B1), (C1,B2), (C1,B1) come out as (C1,B1), (C1,B2), (C2,B1).
                    // Field<string> reads CBRANCHNAME by name, so the column must be present for
                    // this code.
                    case "1":

                            returntable = dt.AsEnumerable()
                              .OrderBy(r => r.Field<string>("CCLIENTCODE"))
                              .ThenBy(ro => ro.Field<string>("CBRANCHNAME")).CopyToDataTable();
                            break;
                    // Branch name first, then client code, so every client of one branch is
                    // grouped together.
                    case "2":

                            returntable = dt.AsEnumerable()
                            .OrderBy(k => k.Field<string>("CBRANCHNAME"))
                            .ThenBy(ko => ko.Field<string>("CCLIENTCODE")).CopyToDataTable();
                            break;
                    
                    // Client code, then dealer code within a client.
                    case "3":
                            returntable = dt.AsEnumerable()
                            .OrderBy(l => l.Field<string>("CCLIENTCODE"))
                            .ThenBy(lo=> lo.Field<string>("CDEALERCODE")).CopyToDataTable();
                            break;
                    // Dealer code, then client code. With the default string comparer, null keys
                    // sort before any text in every case.
                    case "4":
                            returntable = dt.AsEnumerable()
                            .OrderBy(m => m.Field<string>("CDEALERCODE"))
                            .ThenBy(mo =>mo.Field<string>("CCLIENTCODE")).CopyToDataTable();
                            break;

                }
            
            // Either a sorted copy with the source's columns, or the empty table from the default
            // path.
            return returntable;
        }
    }

   
}
