using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
  public partial class genfunction
  {
    /// <summary>
    /// tnEntiredate of 1 skips the date range, tnEntirebranch of 0 limits rows to tcBranchcode, and
    /// tnAcrosssegment of 0 counts around the start of the current month while any other value uses
    /// the start of the current year; tdTodaydate is not read here.
    /// </summary>
    public DataTable Clientinactive(int tnEntiredate, DateTime tdStartdate, DateTime tdEnddate, int tnEntirebranch, string tcBranchcode, DateTime tdTodaydate, Velmera.ldclasslibrary loVelmera, int tnAcrosssegment)
    {
      var locClientinactive = new DataTable();
      var loclocsql = string.Empty;
      // Only the row count of this table is used, to set locSingadv.
      DataTable locEftcnt;
      bool locSingadv;
      try
      {
        // No connection is opened here, so the caller must supply an open one; this early return
        // leaves the connection untouched.
        if (loVelmera.gcConn.State != ConnectionState.Open)
        {
          loVelmera.gcErrormessage = "Not Able To Connect The DC Network Database";
          return null;
        }

        if (Environment.Is64BitOperatingSystem)
          if (!Environment.Is64BitProcess)
          {
            loVelmera.gcErrormessage = "Error : Plz Check & Execute Application In 64 Bit Mode";
            if (loVelmera.gcConn.State == ConnectionState.Open)
              loVelmera.gcConn.Close();
            return null;
          }


        var lcWhere = string.Empty;
        var lcWhere1 = string.Empty;
        // BindByName lets one parameter such as pFirm be added once and referenced many times in
        // the SQL text.
        var loCommand = new OracleCommand { BindByName = true };
        // The three nested ifs have no braces, so the else below belongs to the gnSubho test; ids
        // not starting with D, and DM itself, get no hierarchy filter at all.
        if (loVelmera.gcBranchid.Substring(0, 1) == "D")
          if (loVelmera.gcBranchid != "DM")
            if (loVelmera.gnSubho == 1)
            {
              int lnCntr;
              lcWhere = " And ( ";
              // For gaSubbranchho {"B1","B2",""} the loop adds pBrho0 and pBrho1, joins them with
              // Or, meets the blank third entry, closes the bracket and stops, giving " And (
              // Branchho.Branch = :pBrho0 Or Branchho.Branch = :pBrho1 )".
              for (lnCntr = 0; lnCntr <= loVelmera.gaSubbranchho.Length - 1; lnCntr++)
              {
                lcWhere = lcWhere + " Branchho.Branch = :pBrho" + lnCntr + " ";
                loCommand.Parameters.Add("pBrho" + lnCntr, loVelmera.gaSubbranchho[lnCntr]);
                if (lnCntr + 1 <= loVelmera.gaSubbranchho.Length - 1)
                {
                  if (loVelmera.gaSubbranchho[lnCntr + 1].Trim() != string.Empty)
                    lcWhere = lcWhere + "Or";
                  else
                  {
                    lcWhere = lcWhere + ")";
                    break;
                  }
                }
                else
                  lcWhere = lcWhere + ")";
              }

              // Only the first set flag in the if-chain below picks the column;
              // gnRelationshipfilter, and any flag not tested earlier, falls through to
              // intsub.Subparent.
              if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 ||
                  loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 ||
                  loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 ||
                  loVelmera.gnCurDealerfilter == 1)
              {
                lcWhere1 = " And ( ";
                for (lnCntr = 0; lnCntr <= loVelmera.gaSubbranchcode.Length - 1; lnCntr++)
                {
                  // Each code gets its own pSubN bind, added before the column is chosen, so every
                  // name used in lcWhere1 has a parameter.
                  var lcSubbind = ":pSub" + lnCntr;
                  loCommand.Parameters.Add("pSub" + lnCntr, loVelmera.gaSubbranchcode[lnCntr]);
                  if (loVelmera.gnFamilyfilter == 1)
                    lcWhere1 = lcWhere1 + " Family.Parent = " + lcSubbind + " ";
                  else if (loVelmera.gnSubFamilyfilter == 1)
                    lcWhere1 = lcWhere1 + " SubFamily.SubParent = " + lcSubbind + " ";
                  else if (loVelmera.gnDealerfilter == 1)
                    lcWhere1 = lcWhere1 + " Dealer.Dealer = " + lcSubbind + " ";
                  else if (loVelmera.gnCurDealerfilter == 1)
                    lcWhere1 = lcWhere1 + " Relship.Currdealer = " + lcSubbind + " ";
                  else if (loVelmera.gnTeamleaderfilter == 1)
                    lcWhere1 = lcWhere1 + " Teamdlr.Team_Leader = " + lcSubbind + " ";
                  else if (loVelmera.gnIntroducerfilter == 1)
                    lcWhere1 = lcWhere1 + " intfam.Parent = " + lcSubbind + " ";
                  else
                    lcWhere1 = lcWhere1 + " intsub.Subparent = " + lcSubbind + " ";
                  // Same stop rule as the head-branch loop: a blank next entry closes the bracket
                  // and ends the list early.
                  if (lnCntr + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                  {
                    if (loVelmera.gaSubbranchcode[lnCntr + 1].Trim() != string.Empty)
                      lcWhere1 = lcWhere1 + "Or";
                    else
                    {
                      lcWhere1 = lcWhere1 + ")";
                      break;
                    }
                  }
                  else
                    lcWhere1 = lcWhere1 + ")";
                }
              }
            }
            else
            {
              // Without sub-head mode the filter is the single branch code held on loVelmera.
              lcWhere = " And Branchho.Branch = :pBrcode ";
              loCommand.Parameters.Add("pBrcode", loVelmera.gcBranchcode);
            }

        var lcWherebranch = string.Empty;
        var lcExtrafilterstr = string.Empty;
        if (tnEntirebranch == 0)
        {
          lcWherebranch = " and FublaReqr.Branch = :pBranch ";
          // Every occurrence of "sers." is stripped from the branch code before binding.
          loCommand.Parameters.Add("pBranch", tcBranchcode.Replace("sers.", string.Empty));
        }

        if (tnEntiredate != 1)
        {
          // The range is checked only when dates are in use; a reversed range closes the
          // connection and returns null.
          if (tdEnddate < tdStartdate)
          {
            loVelmera.gcErrormessage = "Invalid Date Entered";
            if (loVelmera.gcConn.State == ConnectionState.Open)
              loVelmera.gcConn.Close();
            return null;
          }

          lcExtrafilterstr = "and FublaReqr.ReqDate >= :pStartdate ";
          lcExtrafilterstr = lcExtrafilterstr + "and FublaReqr.ReqDate <= :pEnddate";
          // .Date drops the time part, so both bounds are midnight values of the chosen days.
          loCommand.Parameters.Add("pStartdate", tdStartdate.Date);
          loCommand.Parameters.Add("pEnddate", tdEnddate.Date);
        }

        // Get EFTMaxCount and EFTDisableDays from ClientGeneralConfig
        locEftcnt = new DataTable();
        // FirmNumber is fixed at 0 here rather than taken from gcFirmnumber.
        loclocsql = "SELECT EFTMaxCount, EFTDisableDays ";
        loclocsql += "FROM ClientGeneralConfig ";
        loclocsql += "WHERE FirmNumber = 0";

        loVelmera.moDataadapter = new OracleDataAdapter(loclocsql, loVelmera.gcConn);
        loVelmera.moDataadapter.Fill(locEftcnt);
        // True when no config row exists; the EFT count columns then match EnableEFT=0, otherwise
        // EnableEFT=1.
        locSingadv = locEftcnt.Rows.Count == 0;

        loCommand.Parameters.Add("pFirm", loVelmera.gcFirmnumber);
        loclocsql = string.Empty;
        // The Ey common table expression collects client numbers found in any of four EFT or plan
        // tables for the firm, and feeds Fld_Missing through the left join in locFrom.
        loclocsql += "With Ey As (Select clientno From EFTPORTFOLIO ";
        loclocsql += "Where firmnumber=:pFirm ";
        loclocsql += "And EFTMETHOD <> 'N' Union Select clientno From portfoliotranslink ";
        loclocsql += "Where firmnumber=:pFirm ";
        loclocsql += "Union Select clientno From planassetsdetail ";
        loclocsql += "Where firmnumber=:pFirm ";
        loclocsql += "Union Select clientno From planacctsdetail ";
        loclocsql += "Where firmnumber=:pFirm ";
        loclocsql += ") ";

        // These heads count the same client's type-L requests through their own Branchho aliases,
        // so the caller adds a date bound and a rewritten branch filter before closing the
        // bracket.
        var locCurhead = "(Select count(*) From FublaReqr Fr1 Inner Join Branchho Br1 On Fr1.firmnumber=Br1.firmnumber And Fr1.Branch=Br1.Code "
                         + "Where Fr1.clientno=FublaReqr.clientno And Fr1.firmnumber=:pFirm And Fr1.Reqtype In ('L','l') ";
        var locPrevhead = "(Select count(*) From FublaReqr Fr2 Inner Join Branchho Br2 On Fr2.firmnumber=Br2.firmnumber And Fr2.Branch=Br2.Code "
                          + "Where Fr2.clientno=FublaReqr.clientno And Fr2.firmnumber=:pFirm And Fr2.Reqtype In ('L','l') ";
        // Counts the client's fund_transactions rows in tgroup R; the caller appends the code or
        // status condition.
        var locTranshead = "(Select count(*) From fund_transactions ft Where ft.clientno=FublaReqr.clientno "
                           + "And ft.firmnumber=:pFirm And ft.tgroup='R' ";
        var locClientcols = "Client.Clientno,Client.Curdealer,Client.Social_Sec_No,Client.ClientSeq,Client.BSTDate,"
                            + "Client.Fname,Client.MidInit,Client.LName,Client.Address1,Client.Address2,Client.Address3,"
                            + "Client.City,Client.State,Client.Email,Client.Zip,Client.Mailname,Client.HomePhone,"
                            + "Client.BusPhone,Client.FAX,Client.PAGER,Client.Mobile,Client.Parent,Client.Subparent,"
                            + "Client.Final_Dist,Client.FinalSubDist,Client.Branch_Code,Branchho.Branch,"
                            + "Client.Clientstatus,Client.birthdate,Client.Age,";
        var locCommoncols = "Client.Acctype,(Substr(Teamdlr.Team_Leader,2,10)) As Federation,"
                            + "(Substr(Teamdlrlnk.Team_Leader,2,10)) As Chapter,Client.SurpData,Client.Curdealer As Inv_Ac_Exe,"
                            + "Client.Gender,Client.Occupation,";
        var locMemocols = "Client.MemoPad1,Client.MemoPad2,Client.MemoPad3,Client.MemoPad4,Client.MemoPad5,"
                          + "Client.MemoPad6,Client.MemoPad7,Client.MemoPad8,Client.MemoPad9,Client.MemoPad10,"
                          + "Client.MemoPad11,Client.MemoPad12,Client.MemoPad13,Client.MemoPad14,Client.MemoPad15";
        // The outer filters on firm, request type and client status are built into this shared
        // FROM clause, and every hierarchy table is left-joined so that a missing link still keeps
        // the client row.
        var locFrom = " From FublaReqr "
                      + "Left Outer Join Client On Client.firmnumber = FublaReqr.firmnumber And Client.clientno = FublaReqr.clientno "
                      + "Left Outer Join Branchho On Client.firmnumber = Branchho.firmnumber And Client.Branch_Code = Branchho.Code "
                      + "Left Outer Join Family On Client.firmnumber = Family.firmnumber And Client.Parent = Family.Parent "
                      + "Left Outer Join Subfamily On Client.firmnumber = Subfamily.firmnumber And Client.subparent = Subfamily.Subparent "
                      + "Left Outer Join Dealer On Client.firmnumber = Dealer.firmnumber And Client.Curdealer = Dealer.Dealer "
                      + "Left Outer Join Relship On Client.firmnumber = Relship.firmnumber And Client.subparent = Relship.subparent And Client.clientno = Relship.person "
                      + "Left Outer Join famdlr IntFamDlr On Subfamily.firmnumber = IntFamDlr.firmnumber And Subfamily.intfamilydealer = IntFamDlr.dealer "
                      + "Left Outer Join Family intfam On IntFamDlr.firmnumber = intfam.firmnumber And IntFamDlr.parent = intfam.parent "
                      + "Left Outer Join subfamdlr IntSubDlr On Subfamily.firmnumber = IntSubDlr.firmnumber And Subfamily.intsubdealer = IntSubDlr.subdealer "
                      + "Left Outer Join Subfamily intsub On IntSubDlr.firmnumber = intsub.firmnumber And IntSubDlr.parent = intsub.parent "
                      + "Left Outer Join teamdlr On Dealer.firmnumber = teamdlr.firmnumber And Dealer.Dealer = teamdlr.Dealer "
                      + "Left Outer Join teamdlr TeamdlrLnk On Dealer.firmnumber = TeamdlrLnk.firmnumber And Dealer.teamlink = TeamdlrLnk.dealer "
                      + "Left Join Ey On Client.clientno = Ey.clientno "
                      + "Where FublaReqr.firmnumber=:pFirm "
                      + "And FublaReqr.Reqtype In ('L','l') And Client.ClientStatus In ('A','I') ";

        // Month mode returns six count columns, including FindAssign; year mode returns five and
        // has no UNION branch.
        if (tnAcrosssegment == 0)
        {
          loclocsql += "Select * From (Select ";
          loclocsql = loclocsql + locCurhead + "And Fr1.ReqDate >= trunc(sysdate,'MM')";
          // Swapping the Branchho. prefix for Br1. applies the same pBrho binds to the subquery's
          // own alias; an empty lcWhere adds nothing.
          loclocsql = loclocsql + " " + lcWhere.Replace("Branchho.", "Br1.") + " ";
          loclocsql += ") As Curmonthvalue,";
          loclocsql = loclocsql + locPrevhead + "And Fr2.ReqDate < trunc(sysdate,'MM')";
          loclocsql = loclocsql + " " + lcWhere.Replace("Branchho.", "Br2.") + " ";
          loclocsql += ") As Prevmonthvalue,";
          loclocsql = loclocsql + locCurhead + "And Fr1.ReqDate >= trunc(sysdate,'MM')";
          loclocsql = loclocsql + " " + lcWhere.Replace("Branchho.", "Br1.") + " ";
          // The value is written into the SQL text, not bound, and comes from locSingadv.
          loclocsql = loclocsql + " And EnableEFT=" + (locSingadv ? 0 : 1);
          loclocsql += ") As Curmontheft,";
          loclocsql = loclocsql + locPrevhead + "And Fr2.ReqDate < trunc(sysdate,'MM')";
          loclocsql = loclocsql + " " + lcWhere.Replace("Branchho.", "Br2.") + " ";
          loclocsql = loclocsql + " And EnableEFT=" + (locSingadv ? 0 : 1);
          loclocsql += ") As Prevmontheft,";
          loclocsql = loclocsql + locTranshead + "And ft.trancode In ('204','3230')) As Notinformdyou,";
          loclocsql = loclocsql + locTranshead + "And ft.transtatus In ('01','97','98','99')) As FindAssign,";
          loclocsql = loclocsql + locClientcols + locCommoncols;
          // Y marks a client with EnableEFT set but absent from every Ey source table.
          loclocsql += "(Case When Client.EnableEFT=1 And Ey.clientno Is Null Then 'Y' Else 'N' End) As Fld_Missing,";
          loclocsql = loclocsql + locMemocols + locFrom;
          loclocsql = loclocsql + lcWherebranch + lcExtrafilterstr + lcWhere + " " + lcWhere1;
          // Six zeros line up with the six counted columns of the first branch, so UNION column
          // counts and types match.
          loclocsql += " Union Select 0,0,0,0,0,0,";
          loclocsql = loclocsql + locClientcols + locCommoncols;
          loclocsql += "'N' As Fld_Missing,";
          loclocsql = loclocsql + locMemocols + locFrom + lcWhere1;
        }
        else
        {
          // Year mode uses the same pieces as month mode with trunc(sysdate,'YYYY') as the
          // cut-off.
          loclocsql += "Select * From (Select ";
          loclocsql = loclocsql + locCurhead + "And Fr1.ReqDate >= trunc(sysdate,'YYYY')";
          loclocsql = loclocsql + " " + lcWhere.Replace("Branchho.", "Br1.") + " ";
          loclocsql += ") As Curmonthvalue,";
          loclocsql = loclocsql + locPrevhead + "And Fr2.ReqDate < trunc(sysdate,'YYYY')";
          loclocsql = loclocsql + " " + lcWhere.Replace("Branchho.", "Br2.") + " ";
          loclocsql += ") As Prevmonthvalue,";
          loclocsql = loclocsql + locCurhead + "And Fr1.ReqDate >= trunc(sysdate,'YYYY')";
          loclocsql = loclocsql + " " + lcWhere.Replace("Branchho.", "Br1.") + " ";
          loclocsql = loclocsql + " And EnableEFT=" + (locSingadv ? 0 : 1);
          loclocsql += ") As Curmontheft,";
          loclocsql = loclocsql + locPrevhead + "And Fr2.ReqDate < trunc(sysdate,'YYYY')";
          loclocsql = loclocsql + " " + lcWhere.Replace("Branchho.", "Br2.") + " ";
          loclocsql = loclocsql + " And EnableEFT=" + (locSingadv ? 0 : 1);
          loclocsql += ") As Prevmontheft,";
          loclocsql = loclocsql + locTranshead + "And ft.trancode In ('204','3230')) As Notinformdyou,";
          loclocsql = loclocsql + locClientcols + locCommoncols;
          loclocsql += "(Case When Client.EnableEFT=1 And Ey.clientno Is Null Then 'Y' Else 'N' End) As Fld_Missing,";
          loclocsql = loclocsql + locMemocols + locFrom;
        }

        // In month mode these filters attach to the UNION branch, which already ends in lcWhere1;
        // in year mode they attach to the single select.
        loclocsql = loclocsql + lcWherebranch + lcExtrafilterstr + lcWhere + " " + lcWhere1;
        // The wrapper alias lets the ORDER BY use the plain column names returned by either
        // branch.
        loclocsql += ") FrLoad";
        loclocsql += " Order By Branch_Code,Branch,Parent,Subparent,Curdealer,Inv_Ac_Exe,Acctype,Clientno";

        loCommand.CommandText = loclocsql;
        loCommand.Connection = loVelmera.gcConn;
        // A new adapter replaces the one used for the config query, and both are stored on
        // loVelmera.
        loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
        loVelmera.moDataadapter.Fill(locClientinactive);
        // An empty result is reported as null, not as an empty table, so callers need only one
        // null check.
        if (locClientinactive.Rows.Count == 0)
        {
          loVelmera.gcErrormessage = "No Records Selected";
          if (loVelmera.gcConn.State == ConnectionState.Open)
            loVelmera.gcConn.Close();
          return null;
        }

        // On success the message field carries the row count instead of an error.
        loVelmera.gcErrormessage = "Total Records Fetched: " + locClientinactive.Rows.Count;
        if (loVelmera.gcConn.State == ConnectionState.Open)
          loVelmera.gcConn.Close();

        return locClientinactive;
      }
      catch (Exception e)
      {
        // loclocsql is declared outside the try, so the log gets whichever SQL text was current
        // when the failure happened: the config query or the main query.
        var loError = e;
        var lcStacktrace = string.Empty;
        // When the stack trace holds "line" followed by one to three digits at a position past
        // index 0, the text after that match goes into the message; otherwise the line part stays
        // empty.
        if (Regex.IsMatch(loError.StackTrace, @"line\s\d\d?\d?"))
          if (Regex.Match(loError.StackTrace, @"line\s\d\d?\d?").Index > 0)
            lcStacktrace = loError.StackTrace.Substring(Regex.Match(loError.StackTrace, @"line\s\d\d?\d?").Index + 6);
        loVelmera.gcErrormessage = "Error : " + loError.Message + Environment.NewLine + "Class : " +
                                    MethodBase.GetCurrentMethod().Name + " Line NO.: " + lcStacktrace;

        // The full stack trace, the composed message, the firm number and the SQL are written to
        // the error log before the connection is closed.
        loVelmera.WriteToErrorLog("Clientinactive", loError.StackTrace, loVelmera.gcErrormessage,
          loVelmera.gcFirmnumber, " ", loclocsql);

        if (loVelmera.gcConn.State == ConnectionState.Open)
          loVelmera.gcConn.Close();
        return null;
      }
    }
  }
}
