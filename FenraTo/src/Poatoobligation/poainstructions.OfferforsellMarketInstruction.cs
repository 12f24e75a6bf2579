/*
 * Reads pending offer-for-sell orders for one firm, ISIN and exchange from Oracle into a
 * DataTable, and later writes confirmation results from an XML file back to those orders.
 * Offerforsellmarketinstruction narrows the rows by branch and, for branch heads, by family-type
 * codes held on the shared ldclasslibrary object. It emits a uniqueid made of the buy order number
 * plus 'yyy', and setOfferforsellupdate strips those three characters to find the same order
 * again. Both methods use the connection on that object and report their outcome through its
 * gcErrormessage field. The update runs the day's export marking and one array-bound PL/SQL block
 * per XML row inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;

using Velmera;
namespace Poatoobligation
{
public partial class poainstructions
{
#region Export Offerforsell market instruction 
/// <summary>
/// Returns null with gcErrormessage set in four cases: a 32-bit process on a 64-bit OS, a closed
/// connection, no matching rows, or an exception. Otherwise it returns the rows and sets a count
/// message; an open connection is closed before every return.
/// </summary>
public DataTable Offerforsellmarketinstruction(DateTime tdPoadate,
                                       string tcScripfilter,
                 ldclasslibrary loVelmera,
                 string tcExchangecode)
{
  // A 32-bit process on a 64-bit OS is rejected before any query runs, and the connection is
  // closed first.
  if (System.Environment.Is64BitOperatingSystem)
        {
            if (System.Environment.Is64BitProcess == false)
            {
                loVelmera.gcErrormessage = "Please install 64 bit oracle managed data access components specific to 64 bit platform";
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                return null;
            }
  
        }
 // Validations
     if(loVelmera.gcConn.State != ConnectionState.Open)
     {
         loVelmera.gcErrormessage = 
         "Connection to database is not established.";
     return null;
     }
    
     DataTable tblOfferforselltrans = new DataTable();
     string lcSql=string.Empty;
    string lcBranchno, lcFamilyno;
 try
    { 
    //branch head/sub branch head  filter
   
     lcBranchno = String.Empty;
     lcFamilyno = String.Empty;
     // Only branch ids starting with "S" get a branch or family filter. Any other id leaves both
     // fragments empty, so the query covers every branch of the firm.
     if ((loVelmera.gcBranchid).Substring(0, 1) == "S")
     {

          if (loVelmera.gcBranchid != "RMO-HO")
          {
            //Branch Head
            if (loVelmera.gnSubho == 1)
           {
           //Select all users belongs to for the Branch HO under Branch tree
            int lnCnt = 1;
             // The seed "1<>1" is always false, so only the OR terms that follow decide the match.
             // With an empty array the clause matches nothing. The loop stops after the current
             // code when the next entry is blank, so trailing blanks are ignored. For example,
             // {12, 15, ""} gives "and (1<>1  OR BRANCHNO = 12   OR BRANCHNO = 15 )".
             lcBranchno = "and (1<>1 ";
            for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchho.Length - 1; lnCnt++)
            {
                lcBranchno = lcBranchno + " OR BRANCHNO = " +
                             loVelmera.gaSubbranchho[lnCnt] + "  ";
                if (lnCnt + 1 <= loVelmera.gaSubbranchho.Length - 1)
                {
                        if (loVelmera.gaSubbranchho[lnCnt + 1].Trim() != string.Empty)
                        {
                    lcBranchno = lcBranchno + " ";
                        }
                      else
                        { lcBranchno = lcBranchno + " "; break; }
               } //if (lnCnt + 1 <= loVelmera.gaSubbranchho.Length - 1)
             }   // for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchho.Length - 1; lnCnt++)
            // Closes the parenthesis opened by the "1<>1" seed, so the OR terms stay grouped under
            // one AND.
            lcBranchno = lcBranchno + ") ";
            // to restrict trade of Family / Subfamily / Dealer / Team Leader / 
            // remisers who have not logged in on subsequent updation of user table in the main server 
              if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1
                  || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1
                  || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
              {
                  // The column comes from the first flag set, in this order: family, subfamily,
                  // dealer, current dealer, team leader, introducer. When only the relationship
                  // flag is set, REMISERNO is used. The seed and the blank-entry stop work as in
                  // the branch clause above.
                  lnCnt = 0;
                  lcFamilyno = "and (1<>1 ";
                  for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchcode.Length - 1; lnCnt++)
                  {
                      if (loVelmera.gnFamilyfilter == 1)
                      { lcFamilyno = lcFamilyno + " OR FAMILYNO = " + loVelmera.gaSubbranchcode[lnCnt] + "  "; }
                      else if (loVelmera.gnSubFamilyfilter == 1)
                      { lcFamilyno = lcFamilyno + " OR SUBFAMILYNO = " + loVelmera.gaSubbranchcode[lnCnt] + "  "; }
                      else if (loVelmera.gnDealerfilter == 1)
                      { lcFamilyno = lcFamilyno + " OR DEALERNO = " + loVelmera.gaSubbranchcode[lnCnt] + "  "; }
                      else if (loVelmera.gnCurDealerfilter == 1)
                      { lcFamilyno = lcFamilyno + " OR CURDEALERNO = " + loVelmera.gaSubbranchcode[lnCnt] + "  "; }
                      else if (loVelmera.gnTeamleaderfilter == 1)
                      { lcFamilyno = lcFamilyno + " OR TEAMNO = " + loVelmera.gaSubbranchcode[lnCnt] + "  "; }
                      else if (loVelmera.gnIntroducerfilter == 1)
                      { lcFamilyno = lcFamilyno + " OR INTRODUCERNO = " + loVelmera.gaSubbranchcode[lnCnt] + "  "; }
                      else
                      { lcFamilyno = lcFamilyno + " OR REMISERNO = " + loVelmera.gaSubbranchcode[lnCnt] + "  "; }

                      if (lnCnt + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                    {
                            if (loVelmera.gaSubbranchcode[lnCnt + 1].Trim() != string.Empty)
                            {
                        lcFamilyno = lcFamilyno + " ";
                            }
                            else
                            { lcFamilyno = lcFamilyno + " "; break; }
                    } //if (lnCnt + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                 }   // for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchcode.Length - 1; lnCnt++)
                  // Like the branch fragment, this starts with "and" or stays empty, so either can
                  // be appended straight after the dpcode condition.
                  lcFamilyno = lcFamilyno + ") ";

    }  // if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1
                 // || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1)
          }      // if (loVelmera.gnSubho == 1)
        else    // else of if (loVelmera.gnSubho == 1)
         //  Not a branchho/subbranchho/seb super ho (users belonging to a branch
          { lcBranchno = "and BRANCHNO = " + loVelmera.gcBranchcode + "  "; }
        }    // if (loVelmera.gcBranchid != "RMO-HO")
    }          // if ((loVelmera.gcBranchid).Substring(0, 1) == "S") 
   
 lcSql = string.Empty;
 lcSql = lcSql + " select ";
 lcSql = lcSql + " a.offerfirmno firmid,";
 lcSql = lcSql + " a.isincode isin,";
 // The 'yyy' suffix here is what setOfferforsellupdate strips off to recover offerbuyordno.
 lcSql = lcSql + " a.offerbuyordno ||'yyy' uniqueid,";
 lcSql = lcSql + " a.dpcode bodp,";
 lcSql = lcSql + " b.demataccno demataccno,";
 lcSql = lcSql + " 'D' settlmode,"; 
 lcSql = lcSql + " a.OFFERBALQTY as quantity,";
 lcSql = lcSql + " 'N' transactionstatus,";
 lcSql = lcSql + " decode(a.offerbalqty,0,'P','N') transactiontype,";
 lcSql = lcSql + " 'Buyorder' transactionflag,";
 lcSql = lcSql + " a.offernumber rmorefno,";
 lcSql = lcSql + " a.offerbuyordno rmoordno,";
 lcSql = lcSql + " a.offerentrydt entrydate,";
 lcSql = lcSql + " a.offerreason reason,";
 lcSql = lcSql + " a.offertotqty originalquantity,";
 lcSql = lcSql + " b.clientname beneficiaryname,c.settlmodetype";
 lcSql = lcSql + " from TBLDPOFFERFORSELL a,";
 lcSql = lcSql + " tbldpaccountmadmin b,tbldsettlmodemadmin c";
 // The firm number and the branch and family codes are pasted in as bare literals, not binds, so
 // they must be valid SQL number text for the statement to parse.
 lcSql = lcSql + " where a.offerfirmno = " + loVelmera.gcFirmnumber + " ";
 lcSql = lcSql + " and a.offerbalqty > 0";
 // dpcode is matched against the firm number as well. The branch and family fragments follow
 // directly because each begins with "and" or is empty.
 lcSql = lcSql + " and a.dpcode = " + loVelmera.gcFirmnumber + "  " + lcBranchno + lcFamilyno;



// Only orders entered strictly before the POA date are taken. The date is sent as text with day,
// abbreviated month name and four-digit year, and Oracle must convert it to a date.
lcSql = lcSql + " and a.offerentrydt < '" + tdPoadate.ToString("dd/MMM/yyyy") + "'";
            
    // ISIN and exchange are bound by name, while every other value in this statement is
    // concatenated.
    lcSql = lcSql + " and  a.isincode = :scripfilter";
     lcSql = lcSql + " and a.exchangecode = :exchangecode ";
 lcSql = lcSql + " and (b.dpcode=a.dpcode and  b.demataccno=a.demataccno and b.accstatus in('S','F'))";
 lcSql = lcSql + " and  a.settlmode=c.settlmode";

            loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
            // BindByName makes the two parameters match by name rather than by the order they are
            // added.
            loVelmera.moDataadapter.SelectCommand.BindByName = true;
            // Single quotes are removed from the scrip filter before binding, so a quoted ISIN
            // still matches.
            loVelmera.moDataadapter.SelectCommand.Parameters.Add("scripfilter", OracleDbType.Varchar2).Value = tcScripfilter.Replace("'", "");
            loVelmera.moDataadapter.SelectCommand.Parameters.Add("exchangecode", OracleDbType.Varchar2).Value = tcExchangecode;
            // The adapter is stored on the shared object, so it replaces whatever adapter that
            // object held before.
            loVelmera.moDataadapter.Fill(tblOfferforselltrans);
             // An empty result returns null, not an empty table, so callers must test for null
             // before using the rows.
             if (tblOfferforselltrans.Rows.Count == 0)
             {
            if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
            loVelmera.gcErrormessage = "Pending sell orders not found";
             return null;
             }
            else
             {
                 // On success gcErrormessage carries the row count rather than an error.
                 loVelmera.gcErrormessage = "Records exported/retrieved :" + tblOfferforselltrans.Rows.Count.ToString();
                 if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                 return tblOfferforselltrans;
             }
   } // try
   catch (Exception loErr)
   {
       int lnErrorlineno = 0;
       if (Regex.IsMatch(loErr.StackTrace, ":line "))
       {
           if (Regex.Match(loErr.StackTrace, ":line ").Index > 0)
           {
               lnErrorlineno = Convert.ToInt32(Regex.Match(loErr.StackTrace, @":line (\d+)").Groups[1].Value);
               
           }
       }
       loVelmera.gcErrormessage = "Error occurred : " + loErr.Message + Environment.NewLine +
                                              "Method name : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line :" + lnErrorlineno;
       // lcSql is logged as well, so the log shows the statement that failed, or an empty string
       // if the failure came before it was built.
       loVelmera.WriteToErrorLog("Poa Toobligation" + " modPoatoobligation",
                          loErr.StackTrace, loVelmera.gcErrormessage,
                          loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSql);
  if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
          return null;
    }
}// Export Offerforsell market instructions
#endregion
#region "Get Offerforsell Market Instruction status"

// local function setOfferforsellupdate 

public bool setOfferforsellupdate(string tcPoaxmlfile,
                                Velmera.ldclasslibrary loldclasslibrary,
                                DateTime tdPoadate,string tcIsincode)
{
      // Returns false with gcErrormessage set on any failure, rolling back the transaction if one
      // was started. Returns true when every row is applied, and also when the file holds no rows.
      string lcSql= string.Empty;
      
     // The command is created before the checks; it is only tied to the transaction once that has
     // begun.
     OracleCommand loCommand = loldclasslibrary.gcConn.CreateCommand();
     OracleTransaction tr = null;
try
{
     if (loldclasslibrary.gcConn.State != ConnectionState.Open)
     {
         loldclasslibrary.gcErrormessage = "Connection to database is not established.";
         return false;
     }
 if (System.Environment.Is64BitOperatingSystem)
        {
            if (System.Environment.Is64BitProcess == false)
            {
                loldclasslibrary.gcErrormessage = "Please install 64 bit oracle managed data access components specific to 64 bit platform";
                if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
                return false;
            }
  
        }
     // A missing file fails before anything is read or any transaction is opened.
     if(System.IO.File.Exists(tcPoaxmlfile) == false)
        {
            loldclasslibrary.gcErrormessage = "The specified file  : " + tcPoaxmlfile.Trim() +  " not found";
             if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
            return false;
        }

     DataTable loTable = new DataTable();
     XmlReaderSettings loXmlsettings = new XmlReaderSettings();
     // DTD processing is prohibited and no resolver is set, so the file cannot pull in external
     // entities or documents.
     loXmlsettings.DtdProcessing = DtdProcessing.Prohibit;
     loXmlsettings.XmlResolver = null;
     using (XmlReader loXmlreader = XmlReader.Create(tcPoaxmlfile, loXmlsettings))
     {
         loTable.ReadXml(loXmlreader);
     }
   bool lbTransactionstatus = false;
     //now have the file, proceed with status filling
     loCommand.CommandType = CommandType.Text;
     // The transaction starts before rows are validated. A negative quantity then only needs a
     // rollback, because nothing has been executed yet.
     tr = loldclasslibrary.gcConn.BeginTransaction();
     loCommand.Transaction = tr;

 List<string> companyFirmNumberNumbers = new List<string>();
 List<string> dmatacconut = new List<string>();
 List<string> companyISIN = new List<string>();
 List<double> quantity = new List<double>();
 List<double> rate = new List<double>();
 List<string> uniqueid = new List<string>();
 List<string> rmoOrdno = new List<string>();
 int lnRowcnt = 0;
    while (lnRowcnt <= loTable.Rows.Count - 1)
    {
      if ((Convert.ToDouble(loTable.Rows[lnRowcnt]["CONFQTY"])) < 0)
        {
            loldclasslibrary.gcErrormessage = "Invalid quantity found - quantity less than zero";
            tr.Rollback();
             if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
            return false;
        }
          // Update the trans
        lbTransactionstatus = true;
        // Its count sets ArrayBindCount and the length of the entry-date array.
        companyFirmNumberNumbers.Add(Convert.ToString(loTable.Rows[lnRowcnt]["FIRMID"]));
        dmatacconut.Add(Convert.ToString(loTable.Rows[lnRowcnt]["DEMATACCNO"]));
        // Every row gets the ISIN passed in by the caller, not a value read from the file.
        companyISIN.Add(tcIsincode);
        quantity.Add(Convert.ToDouble(loTable.Rows[lnRowcnt]["CONFQTY"]));
        rate.Add(Convert.ToDouble(loTable.Rows[lnRowcnt]["RATE"]));
        uniqueid.Add(Convert.ToString(loTable.Rows[lnRowcnt]["UNIQUEID"]));
        rmoOrdno.Add(Convert.ToString(loTable.Rows[lnRowcnt]["RMOORDNO"]));

 
    lnRowcnt = lnRowcnt + 1;
    } // while (lnRowcnt <= loTable.Rows.Count - 1)

   // lbTransactionstatus is true only when at least one row was read, so an empty file rolls back
   // and writes nothing.
   if(lbTransactionstatus == true)
   {
     loCommand.CommandText = "";
// Marks the firm's unprocessed ONLINE export rows for the POA date as processed. This runs inside
// the same transaction, so a later failure rolls it back too.
loCommand.CommandText = loCommand.CommandText + "update  tbldpoffersell_export set processed_status = 'Y' where  firm_id= " + loldclasslibrary.gcFirmnumber + " and  dpc_id ='ONLINE'";
 loCommand.CommandText = loCommand.CommandText + " and processed_status = 'N' and entry_date = '" + tdPoadate.ToString("dd/MMM/yyyy") + "'";
 loCommand.ExecuteNonQuery();
 loCommand.CommandText = "";
    
     // The anonymous PL/SQL block runs once for each element of the bound arrays, all in one round
     // trip.
     loCommand.CommandText = loCommand.CommandText + "BEGIN ";
    
    loCommand.CommandText = loCommand.CommandText + " UPDATE  tbldpoffersell SET RECCONFDATE = SYSDATE, QTYCONF = :confirmedqty,";
    loCommand.CommandText = loCommand.CommandText + "                          TRADERATE = :rate,";
    loCommand.CommandText = loCommand.CommandText + "                          RECCONFNO = 'yyy' || offerbuyordno,";
    loCommand.CommandText = loCommand.CommandText + "                          RECCONFTIME = to_date(to_char(sysdate,'hh24:mi:ss'),"+"'"+"hh24:mi:ss"+"'),";
    loCommand.CommandText = loCommand.CommandText + "                          instruction_status='Y'";
    loCommand.CommandText = loCommand.CommandText + "                    WHERE firmid=" + loldclasslibrary.gcFirmnumber + " AND dpcode = 'ONLINE'";
    loCommand.CommandText = loCommand.CommandText + "                      AND RECCONFQTY = 0 AND  ISINCODE =:isincode";
    
    loCommand.CommandText = loCommand.CommandText + "                      AND entrydate =:entrydate";
    // Takes 8 characters starting at position 7 of the demat account. For example,
    // "1234567890123456" gives "78901234".
    loCommand.CommandText = loCommand.CommandText + "                      AND dematcode = SUBSTR(:dmatacconut,7,8)";
    // The unique id is the buy order number with 'yyy' appended; the last three characters are dropped.
    loCommand.CommandText = loCommand.CommandText + "                      AND offerbuyordno = SUBSTR(:buyordno,1,LENGTH(:buyordno)-3);";
    // The first update only touches orders with RECCONFQTY = 0. When it matches nothing, this
    // fallback updates without that condition and leaves RECCONFNO and RECCONFTIME unset.
    loCommand.CommandText = loCommand.CommandText + "   IF SQL%NOTFOUND THEN ";
 
    loCommand.CommandText = loCommand.CommandText + "   UPDATE  tbldpoffersell SET RECCONFDATE = SYSDATE, QTYCONF = :confirmedqty,";
    loCommand.CommandText = loCommand.CommandText + "                              TRADERATE = :rate,";
    loCommand.CommandText = loCommand.CommandText + "                          instruction_status='Y'";
    loCommand.CommandText = loCommand.CommandText + "                        WHERE firmid=" + loldclasslibrary.gcFirmnumber + " And dpcode = 'ONLINE'";
    loCommand.CommandText = loCommand.CommandText + "                          AND ISINCODE =:isincode";
    
    loCommand.CommandText = loCommand.CommandText + "                          AND entrydate =:entrydate";
    loCommand.CommandText = loCommand.CommandText + "                          AND dematcode = SUBSTR(:dmatacconut,7,8)";
    // Here the order number is read from position 4 of rmoOrdno, skipping its first three
    // characters.
    loCommand.CommandText = loCommand.CommandText + "                          AND offerbuyordno = SUBSTR(:rmoOrdno,4,15);";
    loCommand.CommandText = loCommand.CommandText + "   END IF;";
   
    loCommand.CommandText = loCommand.CommandText + " END; ";

    loCommand.CommandType = CommandType.Text;
   // Binding by name is required because confirmedqty, rate, isincode, entrydate, dmatacconut and
   // buyordno each appear more than once in the block.
   loCommand.BindByName = true;
    // Every bound array must have this same length, which is the number of XML rows.
    loCommand.ArrayBindCount = companyFirmNumberNumbers.Count();

 // The CHAR sizes set how wide each bound ISIN and order-number value is sent.
 OracleParameter loParisincode = new OracleParameter("isincode", OracleDbType.Char, 12);
 OracleParameter loParuniqueid = new OracleParameter("buyordno", OracleDbType.Char, 10);
 OracleParameter loParrmoordno = new OracleParameter("rmoOrdno", OracleDbType.Char, 10);
 OracleParameter loParconfqty  = new OracleParameter("confirmedqty",OracleDbType.Double);
 OracleParameter loParconfrate = new OracleParameter("rate",OracleDbType.Double);
 OracleParameter loParentrydate = new OracleParameter("entrydate", OracleDbType.Date);
 OracleParameter loPardmatacconut = new OracleParameter("dmatacconut", OracleDbType.Varchar2);
 
   loParuniqueid.Value = uniqueid.ToArray();
   loParrmoordno.Value = rmoOrdno.ToArray();
   loParisincode.Value = companyISIN.ToArray();
  loParconfqty.Value = quantity.ToArray();
  loParconfrate.Value = rate.ToArray();
  // Every row is matched on the POA date, as in the export update above.
  loParentrydate.Value = Enumerable.Repeat(tdPoadate.Date, companyFirmNumberNumbers.Count()).ToArray();
  loPardmatacconut.Value = dmatacconut.ToArray();
   
 // Parameters are cleared so that none are left over from the export update before the array binds
 // are added.
 loCommand.Parameters.Clear();
    
    OracleParameter parmrmoordnocode = loCommand.Parameters.Add(loParuniqueid);
    OracleParameter parbuyordno = loCommand.Parameters.Add(loParrmoordno);
    OracleParameter parisincode = loCommand.Parameters.Add(loParisincode);
    OracleParameter parconfqty = loCommand.Parameters.Add(loParconfqty);
    OracleParameter parrate = loCommand.Parameters.Add(loParconfrate);
    loCommand.Parameters.Add(loParentrydate);
    loCommand.Parameters.Add(loPardmatacconut);
   
   loCommand.ExecuteNonQuery();
   // The commit covers both the export marking and all per-row updates together.
   tr.Commit();
} // if(lbTransactionstatus == true)
else { tr.Rollback(); }

// On success the connection is left open, unlike the failure paths, which close it.
return true;
} // try
   catch (Exception loErr)
   {
       // The line number is taken from the stack trace the same way as in the export method.
       int lnErrorlineno = 0;
       if (Regex.IsMatch(loErr.StackTrace, ":line "))
       {
           if (Regex.Match(loErr.StackTrace, ":line ").Index > 0)
           {
               lnErrorlineno = Convert.ToInt32(Regex.Match(loErr.StackTrace, @":line (\d+)").Groups[1].Value);
               
           }
       }
       loldclasslibrary.gcErrormessage = "Error occurred : " + loErr.Message + Environment.NewLine +
                                              "Method name : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line :" + lnErrorlineno;
     // tr is null when the failure came before BeginTransaction, so only a started transaction is
     // rolled back.
     if(tr != null)  { tr.Rollback(); }
  if (loldclasslibrary.gcConn.State == ConnectionState.Open) { loldclasslibrary.gcConn.Close(); }
       // The user id and login IP are joined into one value for the log. lcSql is never assigned
       // in this method, so it is logged as empty.
       loldclasslibrary.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name,
                          loErr.StackTrace, loldclasslibrary.gcErrormessage,
                          loldclasslibrary.gcFirmnumber,loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, lcSql);
        return false;
   }
}  // Local
#endregion Set Offerforsell market instruction status
}   // classes
}   // namespace
