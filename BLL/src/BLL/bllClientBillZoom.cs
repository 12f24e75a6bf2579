/*
 * Builds the client bill zoom view. Olebilldisplay passes its filter arguments to
 * dalClientBillZoom, which fills a DataSet and returns the book type name and settlement date.
 * Table 0 of that DataSet is mapped into modClientBillZoom detail rows, and table 2 into
 * modTotals. The first totals row supplies the debit, credit and net outputs; the net is formatted
 * as an unsigned amount tagged Dr or Cr, or left empty at zero. The detail list is returned packed
 * by Compressor.Execute. Both mappers read columns by position, so the column order of the query
 * result is part of the contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data;
using DAL;

namespace BLL
{
    public class bllClientBillZoom
    {
        modUser CurrUserObj = null;
        /// <summary>
        /// Set by each Olebilldisplay call and read only within that call.
        /// </summary>
        DataSet dsClientBillZoom = null;
        public bllClientBillZoom(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public clsZipFile Olebilldisplay(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
                int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid,
                string tcBackend, string tcDbfalias, string tcMainstring, int tnIgnoreexchange, bool tlJustdownload,
                bool tlFullscripname, string tcClientcode, string tcOperationtype, string tcFirmValue, out double BillZoomTotalDebit, out double BillZoomTotalCredit, out string BillZoomTotalNet, out string BookTypeName, out DateTime tcSettleDate)
        {
            BillZoomTotalDebit = 0;
            BillZoomTotalCredit = 0;
            // The net is debit minus credit, as derived in FillClientBillZoomTotals. When it is
            // exactly zero, neither branch below runs and BillZoomTotalNet stays an empty string.
            double BillZoomTotalNetAmount =  0.0;
            BillZoomTotalNet = string.Empty;
            dsClientBillZoom = new dalClientBillZoom(CurrUserObj).Olebilldisplay(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode,
                                tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcBackend, tcDbfalias,
                                tcMainstring, tnIgnoreexchange, tlJustdownload, tlFullscripname, tcClientcode, tcOperationtype, tcFirmValue,out BookTypeName,out tcSettleDate);

            List<modClientBillZoom> objBillZoomList = FillClientBillZoom(dsClientBillZoom.Tables[0]);
            List<modTotals> TotBillZoomList = FillClientBillZoomTotals(dsClientBillZoom.Tables[2]);
            // Only the first totals row is used, and each of the three values is read from it
            // separately.
            BillZoomTotalDebit = TotBillZoomList.FirstOrDefault().NDEBITTOTAL;
            BillZoomTotalCredit = TotBillZoomList.FirstOrDefault().NCREDITTOTAL;
            BillZoomTotalNetAmount = TotBillZoomList.FirstOrDefault().NNETTOTAL;

            // Example: a debit of 300 and a credit of 100 give a net of 200, shown as "200.00 Dr".
            if (BillZoomTotalNetAmount > 0)
            {
                BillZoomTotalNet = BillZoomTotalNetAmount.ToString("0.00") + " Dr";
            }
            else if (BillZoomTotalNetAmount < 0)
            {
                // A negative net loses its minus sign and is tagged Cr. For example, a debit of
                // 1500.5 and a credit of 2000 give -499.5, shown as "499.50 Cr".
                BillZoomTotalNet = BillZoomTotalNetAmount.ToString("0.00").Replace("-","") + " Cr";
            }

            return Compressor.Execute(objBillZoomList);
        }

        private List<modClientBillZoom> FillClientBillZoom(DataTable DN)
        {
            List<modClientBillZoom> listClientBillZoom = null;
            // Amount, quantity and rate columns map 0 to null rather than to 0.0. The credit,
            // debit and expiry dates become null when the scrip code (column 23) or the scrip name
            // (column 1) contains "TOTAL", or when the date converts to DateTime.MinValue. Every
            // other column is copied as converted.
            listClientBillZoom = DN.Rows.Cast<DataRow>()
              .Select(row => new modClientBillZoom()
              {

                  NCRAMOUNT = bllBase.Double(row[4]) == 0 ? null : (double?)bllBase.Double(row[4]),
                  NCRQUANTITY = bllBase.Double(row[5]) == 0 ? null : (double?)bllBase.Double(row[5]),
                  NCRRATE = bllBase.Double(row[6]) == 0 ? null : (double?)bllBase.Double(row[6]),
                  DCREDITDATE = bllBase.String(row[23]).Contains("TOTAL") || bllBase.String(row[1]).Contains("TOTAL") || bllBase.DateTime(row[7]) == DateTime.MinValue ? null : (DateTime?)bllBase.DateTime(row[7]),
                  CCRMARKER = bllBase.String(row[8]),
                  CSCRIPCODE = bllBase.String(row[23]),
                  CSCRIPNAME = bllBase.String(row[1]),
                  CDRMARKER = bllBase.String(row[9]),
                  NDRAMOUNT = bllBase.Double(row[10]) == 0 ? null : (double?)bllBase.Double(row[10]),
                  NDRQUANTITY = bllBase.Double(row[11]) == 0 ? null : (double?)bllBase.Double(row[11]),
                  NDRRATE = bllBase.Double(row[12]) == 0 ? null : (double?)bllBase.Double(row[12]),
                  DDEBITDATE = bllBase.String(row[23]).Contains("TOTAL") || bllBase.String(row[1]).Contains("TOTAL") || bllBase.DateTime(row[13]) == DateTime.MinValue ? null : (DateTime?)bllBase.DateTime(row[13]),
                  CEXCHCODE = bllBase.String(row[14]),
                  CBOOKTYPECODE = bllBase.String(row[15]),
                  NSETTLEMENT = bllBase.Double(row[16]),
                  NCRTRANNO = bllBase.Double(row[17]),
                  NDRTRANNO = bllBase.Double(row[18]),
                  CBOOKTYPE = bllBase.String(row[19]),
                  CCLIENTCODE = bllBase.String(row[20]),
                  CNOTINCLCR = bllBase.String(row[21]),
                  CNOTINCLDR = bllBase.String(row[22]),
                  NMULTIPLY = bllBase.Double(row[24]),
                  COPTIONTYPE = bllBase.String(row[25]),
                  NSTRIKEPRICE = bllBase.Double(row[26]),
                  DEXPIRYDATE = bllBase.String(row[23]).Contains("TOTAL") || bllBase.String(row[1]).Contains("TOTAL") || bllBase.DateTime(row[27]) == DateTime.MinValue ? null : (DateTime?)bllBase.DateTime(row[27]),
                  NCREDITBROK = bllBase.Double(row[28]),
                  NDEBITBROK = bllBase.Double(row[29])

              }).ToList();

            return listClientBillZoom;
        }

        private List<modTotals> FillClientBillZoomTotals(DataTable DN)
        {
            List<modTotals> listClientBillZoomTotals = null;
            listClientBillZoomTotals = DN.Rows.Cast<DataRow>()
              .Select(row => new modTotals()
              {

                  NDEBITTOTAL = bllBase.Double(row[0]),
                  NCREDITTOTAL = bllBase.Double(row[1]),
                  NNETTOTAL = bllBase.Double(row[0]) - bllBase.Double(row[1])
              }).ToList();

            return listClientBillZoomTotals;
        }
    }
}
