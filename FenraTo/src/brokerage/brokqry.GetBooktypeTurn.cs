/*
 * Builds and runs one Oracle query that totals traded quantity, buy and sell quantity and amount
 * per underlying, series, account code and book name, and returns the rows as a DataTable. The
 * method first requires the shared connection in loVelmera to be open and, on a 64-bit OS, a
 * 64-bit process. It then assembles branch, firm, date, book-type and DODFLAG fragments and
 * splices them into UNION ALL branches covering house dealer trades, four other dealer trade
 * views, share trades, share trade commissions and client trades. Named bind parameters collected
 * along the way are attached to the command, and loVelmera's data adapter fills the table. On any
 * exception it sets loVelmera.gcErrormessage, writes the error log, closes the connection and
 * returns null, so callers must test for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;

///<summary>
///Class brokqry is used to handle any query for solo brokerage.
///</summary>
namespace brokerage
{
    public partial class brokqry
    {

        
     /// <summary>
     /// tnEntiredate of 0 limits rows to tdStartdate..tdEnddate, tnIgnorefirmnumber of 1 switches
     /// from the session firm to the tcFirmfilter pattern, and tnOptTurn picks which DODFLAG value
     /// the other dealer views must carry.
     /// </summary>
     public DataTable getBooktypeTurn( string tcExchBooktypeFilter, Int32 tnEntiredate, DateTime tdStartdate
            , DateTime tdEnddate, Int32 tnIgnorefirmnumber, string tcFirmfilter, Int32 tnEntireproduct
            , Int32 tnProductcode,Int32 tnOptTurn,string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera)
      {
        string lcQuery = string.Empty;
        DataTable loTable = new DataTable();
        List<OracleParameter> loParameters = new List<OracleParameter>();
        try
        {
          // The connection is never opened here; a closed connection returns null with the message
          // set, and unlike the other failure paths nothing is closed.
          if (loVelmera.gcConn.State != ConnectionState.Open)
          {
            loVelmera.gcErrormessage = Resource.Connectionisnotopen;
            return null;
          }

          // A 32-bit process on a 64-bit OS is rejected and the connection is closed before
          // returning null.
          if (System.Environment.Is64BitOperatingSystem)
          {
            if (Environment.Is64BitProcess == false)
            {
              loVelmera.gcErrormessage = Resource._realtime_property;
              if (loVelmera.gcConn.State == ConnectionState.Open)
                loVelmera.gcConn.Close();
              return null;
            }
          }

          // Each fragment targets a different table alias: t2 for share trades, a for house dealer
          // trades and b for commissions. Left empty, no branch condition is appended to its union
          // branch.
          string lcSubbrcodecross = "";
          string lcSubchocodecross = "";
          string lcSubhodealercodecross = "";

          string tcBEB = string.Empty;
          // Branch restriction applies only when gcBranchid starts with "G" and is not "HQ". An
          // empty gcBranchid makes Substring throw, which lands in the catch block and returns
          // null.
          if (loVelmera.gcBranchid.Substring(0, 1) == "G")
          {
            if (loVelmera.gcBranchid != "HQ")
            {
              if (loVelmera.gnSubho == 1)
              {
                int lnCount = 1;
                lcSubbrcodecross = "(";
                lcSubchocodecross = "(";
                lcSubhodealercodecross = "(";
                // Builds one OR list per alias over gaSubbranchho, stopping at the first blank
                // entry. For {"A","B",""} the t2 fragment becomes "(t2.subbranchcode =
                // :subbranchho0 or t2.subbranchcode = :subbranchho1)" and two parameters are
                // added.
                for (lnCount = 0; lnCount <= loVelmera.gaSubbranchho.Length - 1; lnCount++)
                {
                  lcSubbrcodecross += "t2.subbranchcode = :subbranchho" + lnCount;
                  lcSubchocodecross += "a.subbranchcode = :subbranchho" + lnCount;
                  lcSubhodealercodecross += "b.subbranchcode = :subbranchho" + lnCount;
                  // The parameter name carries the same index as its placeholder so name binding
                  // matches them; a null entry is sent as DBNull.
                  loParameters.Add(new OracleParameter("subbranchho" + lnCount, (object)loVelmera.gaSubbranchho[lnCount] ?? DBNull.Value));

                  // Looking one entry ahead decides whether to add " or " or close the
                  // parenthesis. The last array entry takes the else branch and closes it.
                  if (lnCount + 1 <= loVelmera.gaSubbranchho.Length - 1)
                  {
                    if (loVelmera.gaSubbranchho[lnCount + 1].Trim() != string.Empty)
                    {
                      lcSubbrcodecross += " or ";
                      lcSubchocodecross += " or ";
                      lcSubhodealercodecross += " or ";
                    }
                    else
                    {
                      lcSubbrcodecross += ")";
                      lcSubchocodecross += ")";
                      lcSubhodealercodecross += ")";
                      break;
                    }
                  }
                  else
                  {
                    lcSubbrcodecross += ")";
                    lcSubchocodecross += ")";
                    lcSubhodealercodecross += ")";
                  }
                }

                if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 ||
                    loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 ||
                    loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                {
                  lnCount = 0;
                  tcBEB += "(";
                  for (lnCount = 0; lnCount <= loVelmera.gaSubbranchcode.Length - 1; lnCount++)
                  {
                    if (loVelmera.gnFamilyfilter == 1)
                    {
                      tcBEB += "t8.teamcode = '" + loVelmera.gaSubbranchcode[lnCount] + "'";
                    }
                    else if (loVelmera.gnSubFamilyfilter == 1)
                    {
                      tcBEB += "t3.SubFamilyCode = '" + loVelmera.gaSubbranchcode[lnCount] + "'";
                    }
                    else if (loVelmera.gnDealerfilter == 1)
                    {
                      tcBEB += "t5.accode = '" + loVelmera.gaSubbranchcode[lnCount] + "'";
                    }
                    else if (loVelmera.gnCurDealerfilter == 1)
                    {
                      tcBEB += "t0.accode = '" + loVelmera.gaSubbranchcode[lnCount] + "'";
                    }
                    else if (loVelmera.gnCrossdealerfilter == 1)
                    {
                      tcBEB += "t5.accode = '" + loVelmera.gaSubbranchcode[lnCount] + "'or t3.CrossAcCode='" + loVelmera.gaSubbranchcode[lnCount] + "'";
                    }
                    else if (loVelmera.gnTeamleaderfilter == 1)
                    {
                      tcBEB += "t6.teamcode = '" + loVelmera.gaSubbranchcode[lnCount] + "'";
                    }
                    else if (loVelmera.gnIntroducerfilter == 1)
                    {
                      tcBEB += "t7.teamcode = '" + loVelmera.gaSubbranchcode[lnCount] + "'";
                    }
                    else
                    {
                      tcBEB += "t13.AreaCode = '" + loVelmera.gaSubbranchcode[lnCount] + "'";
                    }

                    if (lnCount + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                    {
                      if (loVelmera.gaSubbranchcode[lnCount + 1].Trim() != string.Empty)
                        tcBEB += " or ";
                      else
                      {
                        tcBEB += ")";
                        break;
                      }
                    }
                  }
                }

              }
              else
              {
                // Without sub-branch lists, all three fragments use the single :branchcode
                // placeholder. One parameter added once serves every occurrence because the
                // command binds by name.
                lcSubbrcodecross = "(t2.subbranchcode = :branchcode)";
                lcSubchocodecross = "(a.subbranchcode = :branchcode)";
                lcSubhodealercodecross = "(b.subbranchcode = :branchcode)";
                loParameters.Add(new OracleParameter("branchcode", (object)loVelmera.gcBranchcode ?? DBNull.Value));
              }
            }
          }

          // Four firm fragments exist because each union branch names the firm column through its
          // own alias. They are used by house dealer trades, share trades, commissions and client
          // trades respectively.
          string lcFirmfilter = "";
          string lcFirmfiltershare = "";
          string lcFirmfiltersharecomm = "";
          string lcFirmfilterclient = "";

          // With the flag at 1, a blank tcFirmfilter only sets the error message and the query
          // still runs with no firm condition. A null tcFirmfilter throws on Trim and ends in the
          // catch block.
          if (tnIgnorefirmnumber == 1)
          {
            if(string.IsNullOrWhiteSpace(tcFirmfilter.Trim()))
            {
              loVelmera.gcErrormessage = Resource.Firmnumberisnull;
            }
            else
            {
              lcFirmfiltershare += " and t2.firmnumber like :firmfilter";
              lcFirmfiltersharecomm += " and t1.firmnumber like :firmfilter";

              lcFirmfilterclient += " and t9.TransactionFirmNumber like :firmfilter";
              lcFirmfilter += " and t2.firmnumber like :firmfilter";
              // The asterisk is the caller's wildcard; "12*" becomes the LIKE pattern "12%".
              loParameters.Add(new OracleParameter("firmfilter", tcFirmfilter.Replace("*", "%")));
            }
          }
          else
          {
            // Otherwise every branch that carries a firm fragment is pinned to the session's
            // gcFirmnumber.
            lcFirmfiltershare += " and t2.firmnumber = :firmnumber";
            lcFirmfiltersharecomm += " and t1.firmnumber = :firmnumber";
            lcFirmfilter += " and t2.firmnumber = :firmnumber";
            lcFirmfilterclient += " and t9.TransactionFirmNumber = :firmnumber";
            loParameters.Add(new OracleParameter("firmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value));
          }

          // Only the house dealer, share and commission fragments receive the date range. The time
          // part of both DateTime arguments is dropped, because each is formatted as yyyy-MM-dd
          // and compared through to_date.
          if (tnEntiredate == 0)
          {
            lcFirmfilter += " and t0.TRANSACTDATE >= to_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
            lcFirmfilter += " and t0.TRANSACTDATE <= to_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
            lcFirmfiltersharecomm += " and t0.TRANSACTDATE >= to_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
            lcFirmfiltersharecomm += " and t0.TRANSACTDATE <= to_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
            lcFirmfiltershare += " and t3.TRANSACTDATE >= to_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
            lcFirmfiltershare += " and t3.TRANSACTDATE <= to_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
          }

          // The filter text is appended as-is, so it must begin with its own connective such as "
          // and ". For share trades, t5.booktype is rewritten to bookname, and for commissions to
          // t4.bookname, since those branches carry the book name on other columns.
          if (!string.IsNullOrWhiteSpace(tcExchBooktypeFilter))
          {
             //turn header booktype filtering
            lcFirmfilter += tcExchBooktypeFilter;
            lcFirmfiltershare += tcExchBooktypeFilter.Replace("t5.booktype", "bookname");
            lcFirmfiltersharecomm += tcExchBooktypeFilter.Replace("t5.booktype", "t4.bookname");
          }

          string lcHOdemutrades = string.Empty;
          string lcBranchpfdemutrades = string.Empty;
          string lcBranchpfcmdemutrades = string.Empty;

          // These literals are spliced into the SQL text rather than bound as parameters.
          string lcBookviewY = "Y";
          string lcBookviewN = "N";
          string lcPricealias = "t10";
          string lcOrdersourcex = "X";
          string lcOrdersourcec = "C";
          string lcFuturebq = "Q";
          string lcOptionbq = "O";
          string lcSeriessep = "/";
          string lcDealeralias = "t0";
          string lcCMalias = "t1";

          //20-Dec-2017 dod filter
          string lcDODFilter = string.Empty;

          // tnOptTurn 0 keeps DODFLAG 0 and any other value keeps DODFLAG 1. nvl takes the dealer
          // row's flag and falls back to the contract price row's flag. This fragment is added
          // only to the four other dealer views.
          if (tnOptTurn == 0)
          {
            lcDODFilter = " and nvl(" + lcDealeralias + ".DODFLAG, " + lcCMalias + ".DODFLAG) = 0 ";
          }
          else
          {
            lcDODFilter = " and nvl(" + lcDealeralias + ".DODFLAG, " + lcCMalias + ".DODFLAG) = 1 ";
          }

          //dealer trades
          lcQuery = string.Empty;
          // The hotrades CTE wraps the house dealer view. "where 1 = 1" lets optional fragments be
          // appended with a leading " and ".
          lcQuery += "with hotrades as (select t0.* from mhakdbfprod.mh_dealertrade_hatsview t0 ";
          lcQuery = lcQuery + "where 1 = 1" + lcHOdemutrades + ") ";
          lcQuery += "select t10.futurecode as underlyingcode, t0.futureoptcode, t0.accode, t2.bookname, ";
          // seritype is 'FUTURE' for futurebq Q, 'OPTION' for O, and an empty string otherwise.
          lcQuery = lcQuery + "(case when t10.futurebq = '" + lcFuturebq + "' then 'FUTURE' when t10.futurebq = '" + lcOptionbq + "' then 'OPTION' else '' end) as seritype, ";
          // A strike is reported only for option series whose code contains the '/' separator;
          // every other row gets 0.
          lcQuery = lcQuery + "(case when " + lcPricealias + ".futurebq = '" + lcOptionbq + "' and instr(t0.futureoptcode, '" + lcSeriessep + "') > 0 then to_number(t10.strikeprice) else 0 end) as strike, ";
          // Rows in a book with bookview 'Y' add zero to all three quantity columns, while their
          // amount is still summed into tradeamt.
          lcQuery += "sum(case when t2.bookview = 'Y' then 0 else t0.quantity end) as quantity, "
                   + "sum(case when t2.bookview = 'Y' then 0 else (case when t0.sflag = 'B' then t0.quantity else 0 end) end) as buyqty, "
                   + "sum(case when t2.bookview = 'Y' then 0 else (case when t0.sflag = 'B' then 0 else t0.quantity end) end) as sellqty, "
                   + "sum(t0.amount) as tradeamt ";
          // The join goes through the account balance of the remisier contact number, which
          // supplies the subbranch checked by the alias-a branch fragment.
          lcQuery += "from hotrades t0, tbsfuturesinfo t10, mhakdbfprod.mh_booktype_hatsview t2, mhakdbfprod.mh_accbal_hatsview t11, mhakdbfprod.mh_subbranch_hatsview a "
                   + "where t0.futureoptcode = t10.futureoptcode and t0.booktype = t2.booktype and t0.remisiercontactnumber = t11.accode and a.subbranchcode = t11.subbranchcode ";
          // Books whose bookview is neither Y nor N, including null, are dropped.
          lcQuery = lcQuery + "and t2.bookview in ('" + lcBookviewY + "','" + lcBookviewN + "')";
          if (lcSubchocodecross != "")
            lcQuery = lcQuery + " and " + lcSubchocodecross;
          // A null ORDERSOURCE fails the <> test in SQL, so such rows are excluded here. The share
          // trade branch wraps the column in nvl to keep them.
          lcQuery = lcQuery + " and t0.ORDERSOURCE <> '" + lcOrdersourcex + "'";
          lcQuery = lcQuery + " and t0.ORDERSOURCE <> '" + lcOrdersourcec + "'" + lcFirmfilter;
          lcQuery += " and t0.tradetype not in ('PIM','SIM','PN','SN','PT','DP','DU','JD','EX')";
          // Only pflag 0 or 1 passes.
          lcQuery = lcQuery + " and t0.pflag in (0, 1)" + lcBranchpfcmdemutrades;
          // futurebq and strikeprice are grouped because the select's CASE expressions read them.
          lcQuery += " group by t10.futurecode, t0.futureoptcode, t0.accode, t2.bookname, t10.futurebq, t10.strikeprice ";

          //other dealer trade sources
          string[] laTradeviews = new string[] { "mhakdbfprod.mh_CM_dealertrade_hatsview", "mhakdbfprod.mh_dealer_dealertrade_view",
                                                 "mhakdbfprod.mh_CM_dealer_dealertrade_view", "mhakdbfprod.mh_CL_dealer_choemupz_view" };
          // Each of the four views adds a branch with the same column shape: empty bookname, zero
          // strike, and seritype decided by whether the code contains '/'. These branches get the
          // DODFLAG and ORDERSOURCE 'X' conditions but no branch, firm or date condition.
          foreach (string lcTradeview in laTradeviews)
          {
            lcQuery += "union all select t10.futurecode as underlyingcode, t0.futureoptcode, t0.accode, '' as bookname, "
                     + "(case when instr(t0.futureoptcode, '/') = 0 then 'FUTURE' else 'OPTION' end) as seritype, 0 as strike, "
                     + "sum(t0.quantity) as quantity, sum(case when t0.sflag = 'B' then t0.quantity else 0 end) as buyqty, "
                     + "sum(case when t0.sflag = 'B' then 0 else t0.quantity end) as sellqty, sum(t0.amount) as tradeamt ";
            lcQuery = lcQuery + "from " + lcTradeview + " t0, tbsfuturesinfo " + lcPricealias + ", tbsfutcontractprice t1 "
                     + "where t0.futureoptcode = t10.futureoptcode and t1.futureoptcode = t10.futureoptcode and t0.ORDERSOURCE <> 'X'";
            lcQuery = lcQuery + lcDODFilter;
            lcQuery += " group by t10.futurecode, t0.futureoptcode, t0.accode ";
          }

          //share trades
          lcQuery += "union all select t3.underlyingcode, t3.instrumentcode as futureoptcode, t3.accode, t4.bookname, 'OPTION' as seritype, 0 as strike, "
                   + "sum(t3.tradingqty) as quantity, sum(case when t3.tradingside = '1' then t3.tradingqty else 0 end) as buyqty, "
                   + "sum(case when t3.tradingside = '1' then 0 else t3.tradingqty end) as sellqty, sum(t3.amount) as tradeamt ";
          // In share trades, tradingside '1' counts as a buy and anything else as a sell. The
          // branch restriction reaches the subbranch through the account balance row.
          lcQuery += "from mhakdbfprod.mh_tier_generaltrade_view t3, mhakdbfprod.mh_booktype_hatsview t4, mhakdbfprod.mh_accbal_hatsview t11, mhakdbfprod.mh_subbranch_hatsview t2 "
                   + "where t3.booktype = t4.booktype and t3.accode = t11.accode and t2.subbranchcode = t11.subbranchcode ";
          lcQuery = lcQuery + "and t4.bookview in ('" + lcBookviewY + "','" + lcBookviewN + "')";
          if (lcSubbrcodecross != "")
            lcQuery = lcQuery + " and " + lcSubbrcodecross;
          // nvl turns a null ordersource into a space, so rows without a source are kept.
          lcQuery = lcQuery + " and nvl(t3.ordersource, ' ') <> '" + lcOrdersourcex + "'";
          lcQuery = lcQuery + " and nvl(t3.ordersource, ' ') <> '" + lcOrdersourcec + "'" + lcFirmfiltershare;
          // Rows without an autoid are excluded.
          lcQuery = lcQuery + " and t3.autoid is not null" + lcBranchpfdemutrades;
          lcQuery += " group by t3.underlyingcode, t3.instrumentcode, t3.accode, t4.bookname ";

          //share trades commission
          lcQuery += "union all select t0.underlyingcode, t0.instrumentcode as futureoptcode, t0.accode, t4.bookname, 'OPTION' as seritype, 0 as strike, "
                   + "sum(t0.tradingqty) as quantity, sum(case when t0.tradingside = '1' then t0.tradingqty else 0 end) as buyqty, "
                   + "sum(case when t0.tradingside = '1' then 0 else t0.tradingqty end) as sellqty, sum(t0.amount) as tradeamt ";
          // The commission branch takes its subbranch from the allocation row rather than the
          // account, checks firm on the allocation alias t1, and applies no bookview restriction.
          lcQuery += "from mhakdbfprod.mh_CM_tier_generaltrade_view t0, mhakdbfprod.mh_tier_cm_generalallocationcommission_view t1, "
                   + "mhakdbfprod.mh_booktype_hatsview t4, mhakdbfprod.mh_subbranch_hatsview b "
                   + "where t0.confirmationid = t1.confirmationid and t0.booktype = t4.booktype and b.subbranchcode = t1.subbranchcode ";
          lcQuery = lcQuery + lcFirmfiltersharecomm + (lcSubhodealercodecross != "" ? " and " + lcSubhodealercodecross : "");
          lcQuery += " group by t0.underlyingcode, t0.instrumentcode, t0.accode, t4.bookname ";

          //client trades
          lcQuery += "union all select t8.futurecode as underlyingcode, t8.option as futureoptcode, t9.phyteamcode as accode, t6.bookname, 'OPTION' as seritype, t8.strikeprice as strike, "
                   + "sum(t11.adjustedqty) as quantity, sum(case when t10.side = 1 then t11.adjustedqty else 0 end) as buyqty, "
                   + "sum(case when t10.side = 1 then 0 else t11.adjustedqty end) as sellqty, 0 as tradeamt ";
          // Client trades report phyteamcode as the account code and a tradeamt of 0. Quantities
          // come from adjusted quantities, with side 1 counted as a buy.
          lcQuery += "from mbtbadjustedtradeallocation t10, mbtbadjustedtrade t11, mbtbtrade t9, mbtbbooktype t6, mbvfuturesoptionmaster t8 "
                   + "where t10.adjustedtradeauditid = t11.auditid and t11.TradeId = t9.tradeId and t11.BooktypeCode = t6.booktypecode "
                   + "and t9.productcode = t8.tierproductcode and t9.optioncode = t8.prodcode";
          // Dummy trades and balance-transfer trades are dropped; nvl treats null markers as 0.
          lcQuery = lcQuery + " and nvl(t9.DummyTradeId,0) = 0" + lcFirmfilterclient;
          // Statuses VA and VM count only without master ids, and AV, AM and AA only with them.
          lcQuery += " and nvl(t9.BalanceTransferedTrade,0) = 0 "
                   + "and ((t9.TradeStatus in ('VA', 'VM') and t9.masterids is null) or (t9.tradestatus in ('AV','AM','AA') and t9.masterids is not null)) "
                   + "group by t8.futurecode, t8.option, t9.phyteamcode, t6.bookname, t8.strikeprice";

          // BindByName is required because the placeholders are repeated and do not follow the
          // order in which parameters were added. Positional binding would assign the wrong
          // values.
          OracleCommand loCommand = new OracleCommand(lcQuery, loVelmera.gcConn);
          loCommand.BindByName = true;
          loCommand.Parameters.AddRange(loParameters.ToArray());
          // The adapter is stored on loVelmera, replacing whatever adapter it held before.
          loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
          loVelmera.moDataadapter.Fill(loTable);
          return loTable;
        }
        catch (Exception loException)
        {
          // lnLine stays 0 when the stack trace carries no line information.
          int lnLine = 0;
          if (Regex.IsMatch(loException.StackTrace, ":line"))
          {
            if (Regex.Match(loException.StackTrace, ":line").Index > 0)
            {
              string lcLine = loException.StackTrace.Substring(loException.StackTrace.IndexOf(":line ", 0) + 6);
              int lnLineend = lcLine.IndexOfAny(new char[] { '\r', '\n' });
              if (lnLineend >= 0)
                lcLine = lcLine.Substring(0, lnLineend);
              int.TryParse(lcLine.Trim(), out lnLine);
            }
          }

          loVelmera.gcErrormessage = "Error: " + loException.Message + Environment.NewLine + "Method: " +
            System.Reflection.MethodBase.GetCurrentMethod().Name + " Line: " + lnLine;
          // The log receives the full query text, which helps reproduce the failing SQL.
          loVelmera.WriteToErrorLog("brokqry", loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", lcQuery);

          // The shared connection is closed on failure, so the caller must reopen it before the
          // next query.
          if (loVelmera.gcConn.State == ConnectionState.Open)
            loVelmera.gcConn.Close();
          return null;
        }
      }
    }
}
