/*
 * Runs a report query that returns underwriting records of the IPV upload type for the firm's
 * policy number, keeping only run dates inside the given range and not on a Sunday. It first
 * checks that the shared connection is open and that the process bitness matches the OS, then
 * builds a branch-scope clause from the caller's branch settings. Optional client and status
 * filters are bound as named parameters. Results fill a new DataTable through the adapter stored
 * on loVelmera. Any failure returns null and puts the text in gcErrormessage, and the connection
 * is closed wherever it is found open.
 */
using System;
using Microsoft.VisualBasic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Velmera;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
 public partial class genfunction
 {
  /// <summary>
  /// The caller must open gcConn beforehand, because this method only closes it. A null return
  /// means an error, and the caller should read gcErrormessage. Only the date part of each bound is
  /// used.
  /// </summary>
  public DataTable getIpvDetails(ldclasslibrary loVelmera, DateTime tdStartDate, DateTime tdEndDate, string tcClientCode, string tcStatus)
  {
   String lcQueryString = String.Empty;
   DataTable ldtResult = new DataTable();
   try
   {
    if ( loVelmera.gcConn.State != ConnectionState.Open )
     {
      loVelmera.gcErrormessage = "Connection Cannot be Established";
      return null;
     }
    // A 32-bit process on a 64-bit OS is refused before any query runs, and the connection is
    // closed first.
    if ( Environment.Is64BitOperatingSystem )
     {
      if ( !Environment.Is64BitProcess )
      {
       loVelmera.gcErrormessage = "You are running a 32bit Process on a 64bit machine, Please Restart the backgroundJob process using the 64bit version. Contact TELLAVEL support.";
       if ( loVelmera.gcConn.State == ConnectionState.Open )
        {
         loVelmera.gcConn.Close();
        }
       return null;
      }
     }
    // The clause stays empty, so there is no branch restriction, unless gcBranchid starts with "H"
    // and is longer than "H". An empty gcBranchid throws in Substring and ends in the catch block.
    string lcBranchPrefixes = string.Empty;
    if ( loVelmera.gcBranchid.Substring(0, 1) == "H" )
    {
     if ( loVelmera.gcBranchid != "H" )
     {
      if ( loVelmera.gnSubho == 1 )
      {
       int i;
       // This lists the quoted gaSubbranchho codes and stops at the first blank entry after the
       // current one. For example, {"B1","B2",""} gives " AND (G.BranchCode in ('B1','B2') ". The
       // outer parenthesis stays open until the closing step below.
       lcBranchPrefixes = " AND (G.BranchCode in (";
       for ( i = 0; (i <= (loVelmera.gaSubbranchho.Length - 1)); i++ )
       {
        lcBranchPrefixes = (lcBranchPrefixes + ( "'" + (loVelmera.gaSubbranchho[i] + "'" ) ));
        if ( (i + 1) <= (loVelmera.gaSubbranchho.Length - 1) )
        {
         if ( loVelmera.gaSubbranchho[(i + 1)].Trim() != string.Empty )
          {
           lcBranchPrefixes += ",";
          }
         else
         {
          lcBranchPrefixes += ") ";
          break;
         }
        }
        else
        {
         lcBranchPrefixes += ") ";
        }
       }
       // The branch list is widened with an OR group when any hierarchy flag is set. Only one
       // column is used, taken from the first set flag in the order family, sub-family, dealer,
       // current dealer, team leader and introducer. The relationship flag alone falls through to
       // location_type.
       if ( (loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1) || (loVelmera.gnDealerfilter == 1) || (loVelmera.gnTeamleaderfilter == 1) || (loVelmera.gnIntroducerfilter == 1) || (loVelmera.gnRelationshipfilter == 1) || (loVelmera.gnCurDealerfilter == 1) )
       {
        i = 0;
        lcBranchPrefixes += " OR (";
        for ( i = 0; (i <= (loVelmera.gaSubbranchcode.Length - 1)); i++ )
        {
         if ( loVelmera.gnFamilyfilter == 1 )
          {
           // Each gaSubbranchcode entry goes inside IN (...) as it is, so it must already be a
           // list of SQL values.
           lcBranchPrefixes = (lcBranchPrefixes + ( "FA.FA_CODE IN (" + (loVelmera.gaSubbranchcode[i] + (" ) ")) ));
          }
         else if ( loVelmera.gnSubFamilyfilter == 1 )
         {
          lcBranchPrefixes = (lcBranchPrefixes + ( "FA.SFA_CODE IN (" + (loVelmera.gaSubbranchcode[i] + (" ) ")) ));
         }
         else if ( loVelmera.gnDealerfilter == 1 )
         {
          lcBranchPrefixes = (lcBranchPrefixes + ( "FA.dealer_code IN (" + (loVelmera.gaSubbranchcode[i] + (" ) ")) ));
         }
         else if ( loVelmera.gnCurDealerfilter == 1 )
         {
          lcBranchPrefixes = (lcBranchPrefixes + ( "FA.cur_dlr_code IN (" + (loVelmera.gaSubbranchcode[i] + (" ) ")) ));
         }
         else if ( loVelmera.gnTeamleaderfilter == 1 )
         {
          lcBranchPrefixes = lcBranchPrefixes + ( "FA.REPORT_TO_CODE IN (" + ( loVelmera.gaSubbranchcode[i] + " ) " ) );
         }
         else if ( loVelmera.gnIntroducerfilter == 1 )
         {
          lcBranchPrefixes = lcBranchPrefixes + ( "FA.enquiry_soucecode IN (" + ( loVelmera.gaSubbranchcode[i] + " ) " ) );
         }
         else
          {
           lcBranchPrefixes = lcBranchPrefixes + ( "FA.location_type IN (" + ( loVelmera.gaSubbranchcode[i] + " ) " ) );
          }
         // This uses the same blank-entry rule as the branch list, joining the groups with OR
         // instead of commas.
         if ( (i + 1) <= (loVelmera.gaSubbranchcode.Length - 1) )
         {
          if ( loVelmera.gaSubbranchcode[(i + 1)].Trim() != string.Empty )
           {
            lcBranchPrefixes += " OR ";
           }
          else
          {
           lcBranchPrefixes += ") ";
           break;
          }
         }
         else
         {
          lcBranchPrefixes += ") ";
         }
        }
       }
       // This closes the "AND (" opened above, so the clause reads AND (G.BranchCode in (...) OR
       // (...)).
       lcBranchPrefixes += ") ";
      }
      else
       lcBranchPrefixes = " AND G.BranchCode = " + ("'" + (loVelmera.gcBranchcode + "'") ) ;
     }
    }
    lcQueryString = "select distinct P.pol_no, P.PROP_CODE, P.prem_due, P.IPV_STATUS, P.RES_PREM_AMT, P.RUN_DATE, ";
    lcQueryString += "FA.rel_code, FA.FA_CODE, FA.SFA_CODE, fa.name, fa.location_type, fa.dealer_code   , FA.MOBILE_NO, FA.TELE_OFF, FA.TELE_RES ";
    lcQueryString += "from FACLIENT_POL P, FAMAST FA , TELLAVEL.TELLAVEL_UPLOAD_UNDERWRITING G where ";
    lcQueryString += "FA.FA_CODE = P.FA_CODE ";
    lcQueryString += "and FA.master_policy_no = P.PR_MSP and G.type ='STEP2' and G.upload_undwrt_type = 'IPV' and G.policy_no = FA.policy_no and  FA.master_policy_no = G.POLICY_NO and  FA.PACKAGE_CODE = G.PACKAGE_CODE and  FA.MODULE_CODE = G.MODULE_CODE ";
    lcQueryString += "and G.POLICY_NO = '";
    lcQueryString += loVelmera.gcFirmnumber;
    lcQueryString += "'";
    lcQueryString += lcBranchPrefixes;
    // This placeholder must be added under the same condition as its binding below, or the bind by
    // name will not match.
    if ( !string.IsNullOrWhiteSpace(tcClientCode) )
     {
      lcQueryString += " and FA.FA_CODE= :tcClientCode   " ;
     }
    // A status of "All", like a blank one, applies no status filter.
    if ( !string.IsNullOrWhiteSpace(tcStatus) )
     {
      if ( tcStatus != "All" )
       {
        lcQueryString += " and FA.active_status = :tcStatus  " ;
       }
     }
    // For Sunday run dates the CASE gives NULL, so both comparisons fail and those rows drop out.
    // The 'DY' abbreviation follows the session's date language. Dates are formatted with the
    // invariant culture so that month comes before day, matching the TO_DATE mask.
    lcQueryString += " AND ( CASE WHEN  TO_CHAR(P.RUN_DATE , 'DY') NOT IN ('SUN') THEN P.RUN_DATE END ) >= TO_DATE('" +   tdStartDate.ToString( "MM/dd/yyyy", CultureInfo.InvariantCulture ) +  "', 'MM/DD/YYYY') " ;
    lcQueryString += " AND ( CASE WHEN TO_CHAR(P.RUN_DATE , 'DY') NOT IN ('SUN') THEN P.RUN_DATE END ) <= TO_DATE('" +  tdEndDate.ToString( "MM/dd/yyyy", CultureInfo.InvariantCulture ) +  "', 'MM/DD/YYYY') " ;
    lcQueryString += " ORDER BY P.RUN_DATE " ;
    // The adapter is kept on the shared object and replaces any earlier one.
    loVelmera.moDataadapter = new OracleDataAdapter(lcQueryString, loVelmera.gcConn);
    OracleCommand loSelectCommand = loVelmera.moDataadapter.SelectCommand;
    // Binding by name is needed because parameters are added by name and only when they are used.
    loSelectCommand.BindByName = true;
    if ( !string.IsNullOrWhiteSpace(tcClientCode) )
     {
      loSelectCommand.Parameters.Add("tcClientCode", OracleDbType.Varchar2).Value = tcClientCode;
     }
    if ( !string.IsNullOrWhiteSpace(tcStatus) && tcStatus != "All" )
     {
      loSelectCommand.Parameters.Add("tcStatus", OracleDbType.Varchar2).Value = tcStatus;
     }
    loVelmera.moDataadapter.Fill(ldtResult);
    if ( loVelmera.gcConn.State == ConnectionState.Open )
    {
     loVelmera.gcConn.Close();
    }
    return ldtResult;
   }
   catch (Exception err )
   {
    int ln_error = 0;
    // This pulls the first line number from the stack trace text. It stays 0 when the trace has no
    // ":line " part, as happens without debug symbols.
    if ( Regex.IsMatch(err.StackTrace, @":line ([1-9])") )
    {
     if ( Regex.Match(err.StackTrace, @":line ([1-9])").Index > 0 )
     {
      ln_error = Convert.ToInt32(new string(err.StackTrace.Substring(err.StackTrace.IndexOf(":line ", 0) + 6).TakeWhile(char.IsDigit).ToArray()));
     }
    }
    loVelmera.gcErrormessage = "Error:-" + err.Message + Environment.NewLine + "In Method: " + MethodBase.GetCurrentMethod().Name + "Line no.: " + ln_error;
    // The full query text is logged with the error, under the firm number.
    loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "Genericerror", lcQueryString);
    if ( loVelmera.gcConn.State == ConnectionState.Open )
    {
     loVelmera.gcConn.Close();
    }
    return null;
   }
  }
 }
}
