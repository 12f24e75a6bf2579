/*
 * Builds a drill-down ledger for one account. getFinancialstatement checks the branch, exchange
 * and firm flags, then asks DAL.dalFinancialZoom for a data set, using a main string built from
 * the account code. It maps the first table of that data set to modFinancialstatementzoom rows
 * through FillFinZoom and returns what Compressor.Execute makes of the list. FillFinZoom is static
 * and reads only the table it is given, so it can be used on its own. The account code and main
 * string sit in instance fields, and each call overwrites them.
 */
using A;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;

namespace BLL
{
  public class bllFinancialZoom
  {
    private string lcAccountCode;
    private string lcMainString;

    /// <summary>
    /// User context from the constructor, handed to the DAL object on every query.
    /// </summary>
    modUser CurrUserObj { get; set; }
    public bllFinancialZoom(modUser vCurrUserObj)
    {
      CurrUserObj = vCurrUserObj;
    }


    public clsZipFile getFinancialstatement(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber,
int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring,
string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange,
    int tnParticularexchange, string tcExchangecode, int tnParticularbranch,
    string tcBranchcode, double netdebitTotal, double netCreditTotal, string AccountCode, string AccountName, string ProductValue, string lcFirmNumber, int tnEconfirmFlag, int tnPrintacctwithouttran, string tcPreFinYear)
    {

      string FinancialStatement = QW.NN(16326) + ProductValue;
      
      // The caller's value is discarded, so the query always runs with angle selection 3.
      tnAngleselection = 3;
      lcAccountCode = AccountCode;
      int lnSection = 0;

      // The section comes from the three flags. For example, branch 1, exchange 1 and firm 1 give
      // 7, and branch 1, exchange 0 and firm 0 give 2. With branch 0, the exchange flag makes no
      // difference: firm 1 gives 9, otherwise 3.
      if (tnParticularbranch == 1 && tnIgnoreExchange == 1)
      {
        if (tnIgnorefirmnumber == 1)
          lnSection = 7;
        else
          lnSection = 1;
      }
      else if (tnParticularbranch == 1 && tnIgnoreExchange == 0)
      {
        if (tnIgnorefirmnumber == 1)
          lnSection = 8;
        else
          lnSection = 2;
      }
      else if (tnParticularbranch == 0)
      {
        if (tnIgnoreExchange == 1)
        {
          if (tnIgnorefirmnumber == 1)
            lnSection = 9;
          else
            lnSection = 3;
        }
        else
          if (tnIgnorefirmnumber == 1)
          lnSection = 9;
        else
          lnSection = 3;
      }

      // A zero section is reached only when tnParticularbranch is neither 0 nor 1. The method then
      // returns null without querying.
      if (lnSection == 0)
        return null;

      // The account code is stored first and then formatted into the main string, which replaces
      // the caller's tcMainstring in the query.
      lcMainString = string.Format(QW.NN(16381), lcAccountCode);

      // In place of tcDbfalias and tcSubstring, the query gets a fixed alias and an empty
      // substring, plus a trailing 0.
      DataSet dsFinancialZoom = new DAL.dalFinancialZoom(CurrUserObj).GetFinancialstatement(tdStartdate, tdEnddate, tnIgnorefirmnumber,tnAngleselection,tnDatasessionid,tcBackend, QW.NN(16432), lcMainString,
        "", tnIgnorestartdate, tnIgnoreExchange,
    tnParticularexchange, tcExchangecode, tnParticularbranch,
    tcBranchcode, lcFirmNumber, tnEconfirmFlag, tnPrintacctwithouttran, tcPreFinYear, 0);

      // Only the first table is mapped, so the DAL result must contain at least one table.
      List<modFinancialstatementzoom> lstfinancialzoom = FillFinZoom(dsFinancialZoom.Tables[0]);
      return Compressor.Execute(lstfinancialzoom);
    }

    /// <summary>
    /// Projects each row of the table into one model object, in row order. An empty table gives an
    /// empty list.
    /// </summary>
    public static List<modFinancialstatementzoom> FillFinZoom(DataTable vDataTable)
    {
      List<modFinancialstatementzoom> lstfinancialzoom = null;
      double? ls_NoRecords = null;
      
      lstfinancialzoom = (from DataRow dr in vDataTable.Rows
                          select new modFinancialstatementzoom
                          {
                            DDTOFTRAN = bllBase.DateTime(dr[QW.NN(69991)]),
                            CVOUCHER = bllBase.String(dr[QW.NN(70010)]).TrimEnd(),
                            NDAMOUNT = bllBase.Double(dr[QW.NN(70027)]) != 0 ? bllBase.Double(dr[QW.NN(70027)]) : ls_NoRecords,
                            NCAMOUNT = bllBase.Double(dr[QW.NN(70059)]) != 0 ? bllBase.Double(dr[QW.NN(70059)]) : ls_NoRecords,
                            NRUNNING = (vDataTable.Columns.Contains(QW.NN(101860)) ? bllBase.Double(dr[QW.NN(101860)]) : 0),
                            CDESCRIPT = vDataTable.Columns.Contains(QW.NN(70091)) ? QW.NN(2753) + bllBase.String(dr[QW.NN(70091)]).TrimEnd() : "",
                            CEXCHANGE = vDataTable.Columns.Contains(QW.NN(55004)) ? bllBase.String(dr[QW.NN(55004)]).TrimEnd() : "",
                            CBOOKTYPE = vDataTable.Columns.Contains(QW.NN(8684)) ? bllBase.String(dr[QW.NN(8684)]).TrimEnd() : "",
                            NVALLAN = vDataTable.Columns.Contains(QW.NN(70127)) ? bllBase.Double(dr[QW.NN(70127)]) : 0,
                            CSPECIAL = vDataTable.Columns.Contains(QW.NN(70142)) ? bllBase.String(dr[QW.NN(70142)]).TrimEnd() : "",
                            CCHEQUE = vDataTable.Columns.Contains(QW.NN(70174)) ? bllBase.String(dr[QW.NN(70174)]).TrimEnd() : "",
                            CBANKCODE = vDataTable.Columns.Contains(QW.NN(50115)) ? bllBase.String(dr[QW.NN(50115)]).TrimEnd() : "",
                            NBANKRECO = vDataTable.Columns.Contains(QW.NN(70202)) ? bllBase.Int32(dr[QW.NN(70202)]) : 0,
                            DTRANSACTIONDATE = bllBase.DateTime(dr[QW.NN(97291)]),
                            COMBVOURECO = bllBase.String(dr[QW.NN(70202)]) + QW.NN(3728) + bllBase.String(dr[QW.NN(70010)]),
                            CCLIENTCODE = bllBase.StringWithoutTrim(dr[QW.NN(14575)]),
                            NPRODUCTCODE = vDataTable.Columns.Contains(QW.NN(8558)) ? bllBase.Double(dr[QW.NN(8558)]) : 0,
                            CDESCRIPT1 = vDataTable.Columns.Contains(QW.NN(101891)) ? bllBase.String(dr[QW.NN(101891)]).TrimEnd() : "",
                            CDESCRIPT2 = vDataTable.Columns.Contains(QW.NN(101912)) ? bllBase.String(dr[QW.NN(101912)]).TrimEnd() : "",
                            CDESCRIPT3 = vDataTable.Columns.Contains(QW.NN(101933)) ? bllBase.String(dr[QW.NN(101933)]).TrimEnd() : "",
                            CDESCRIPT4 = vDataTable.Columns.Contains(QW.NN(101954)) ? bllBase.String(dr[QW.NN(101954)]).TrimEnd() : "",
                            NDESCRIPTTYPE = vDataTable.Columns.Contains(QW.NN(101975)) ? bllBase.Double(dr[QW.NN(101975)]) : 0
                          }).ToList<modFinancialstatementzoom>();
      return lstfinancialzoom;
    }



  }
}
