/*
 * Produces a variation-margin journal import text file from Oracle data and returns the margin
 * rows behind it. AsmVarmargin checks the open connection, process bitness, session dates,
 * reversal date, offset account and percentage, then builds an optional branch filter whose values
 * become bind parameters through AddBindvalue. One query computes each account and instrument's
 * margin as a share of its signed market value. For every row, a series lookup supplies a voucher
 * number and four lines are written: a posting pair and its reversal pair. The connection, the
 * data adapter and gcErrormessage are shared through loVelmera, and gcErrormessage carries either
 * the result message or the failure reason.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Oracle.ManagedDataAccess.Client;

using System.IO;
using System.Diagnostics;
using System.Reflection;


using System.Data.OleDb;
using System.Text.RegularExpressions;

using System.Security.Permissions;





namespace cashandjournal
{
    /// <summary>
    /// Builds the variation-margin journal import file and its reversal entries from Oracle data;
    /// results and errors are passed back through loVelmera.
    /// </summary>
    public partial class cashjournal

    {
        /// <summary>
        /// Returns the margin rows that were written, or null on any failure with the reason in
        /// loVelmera.gcErrormessage. The connection must be open on entry, and every exit after
        /// that check closes it. tnAsmpercentage is a fraction, so 0.3 means 30%.
        /// </summary>
        public DataTable AsmVarmargin( DateTime tdTransactiondate, DateTime tdReversaldate, Double tnAsmpercentage ,Velmera.ldclasslibrary loVelmera,int tnDatasessionid,string tcFilepath, string tcSeriescode, string tcSeriestag, string tcExchcode,string tcNarrationline1, string tcNarrationline2, string tcNarrationline3,string tcNarrationline4,string tcOffsetaccount, out string tcOutputfile, string tcBackend, string tcSpecialbooktypecode, int tnSpecialvallan, string tcSpecialjv)
        {
            
            // Declared outside the try block so the catch block can pass the last SQL text run to
            // the error log.
            string lcSqlstring = string.Empty;
            
            DataTable loDatatable;
            try
            {
                
           
            // The out parameter must be assigned on every path; it stays null unless the file is
            // fully written.
            tcOutputfile = null;
            loDatatable = new DataTable();
            bool lbReturn;
            string lcLineoutput;
            string lcNarration;
            
            int lnPreviousnumber;
            string lcPreviousnumber;
            StreamWriter objStreamWriter=null;
            
            string lcDirpath;

            // This is the only exit that leaves the connection as found; every later exit closes
            // it.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "ERRMSG_DATABASECONLOST";
                return null;
            }

            // A 32-bit process is refused only on a 64-bit OS; on a 32-bit OS this check is
            // skipped entirely.
            if (Environment.Is64BitOperatingSystem==true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "OPER_NEEDS_64_BIT_MODULE";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;

                }
            }
                
            DataTable loSetupparameters;

            // The call reports its status in gcErrormessage; a code starting "00" counts as
            // success, and any other prefix returns null with that message left in place. Row 0
            // must hold the session start and end dates.
            loSetupparameters = loVelmera.getsetupparameters(tnDatasessionid, 5);
            if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
            {
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
            // Both bounds are inclusive, so a transaction date equal to the session start or end
            // date passes.
            if (tdTransactiondate < Convert.ToDateTime(loSetupparameters.Rows[0]["dsessionsdate"]) || tdTransactiondate > Convert.ToDateTime(loSetupparameters.Rows[0]["dsessionedate"]))
            {
                loVelmera.gcErrormessage = "ERRMSG_INVDIARYDATE";  
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
            // A reversal dated the same day as the transaction is accepted; only an earlier date
            // fails.
            if (tdReversaldate < tdTransactiondate)
            {
                loVelmera.gcErrormessage = "ERRMSG_INVREVERSALDATE";
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }

            if (string.IsNullOrEmpty(tcOffsetaccount))
            {
                loVelmera.gcErrormessage = "ERRMSG_INVOFFSETACCOUNT";
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
            // The accepted range is above 0 up to and including 1. For example, 0.3 and 1 pass,
            // while 0 and 1.5 fail.
            if (tnAsmpercentage<=0 || tnAsmpercentage>1)
            {
                loVelmera.gcErrormessage = "ERRMSG_INVALIDASMPERCENT";
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }



            // A blank or whitespace-only path falls back to the user's temp folder. A null path
            // throws on Trim and ends in the catch block.
            if (tcFilepath.Trim() == "")
            {
                lcDirpath = Path.GetTempPath();
            }
            else 
            {
                lcDirpath = tcFilepath.Trim();
            }
            // On false the method returns null without setting a message of its own.
            lbReturn = loVelmera.Createdirectory(lcDirpath);
            if (lbReturn == false)
            {
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }

            // Both filter strings stay empty unless the branch id starts with "1" and is not
            // "1001", so other logins add no branch restriction to the query.
            string lcFilterbranchhos = "";
            string lcFilterbranchcode = "";
            // Collects every bind parameter created for the filters. They are added to the margin
            // query after the firm-number parameter.
            List<OracleParameter> loFilterparameters = new List<OracleParameter>();
            if (loVelmera.gcBranchid.Substring(0, 1) == "1")
            {
                if (loVelmera.gcBranchid != "1001" )  
                {

                    if (loVelmera.gnSubho == 1)
                    {

                        
                        int k = 0;
                        // An explicit list of bound head-office codes is built when there are at
                        // most 75 of them or the login is individual; otherwise the subquery on
                        // subscribedbranches is used instead.
                        if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                        {
                            
                            // The list stops before the first blank entry. For example, the
                            // entries "A", "B", "" give "( :fltr0, :fltr1 ) ": a comma is added
                            // after A because B is non-blank, and " ) " is added after B because
                            // the next entry is blank.
                            lcFilterbranchhos = "(";
                            for (k = 0; k <= loVelmera.gaSubbranchho.Length - 1; k++)
                            {

                                lcFilterbranchhos = lcFilterbranchhos + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchho[k]);
                                if (k + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[k + 1].Trim() != string.Empty)
                                    {
                                        lcFilterbranchhos = lcFilterbranchhos + ",";
                                    }
                                    else
                                    {
                                        lcFilterbranchhos = lcFilterbranchhos + " ) ";
                                        break;
                                    }
                                }
                            }

                            // Closes the list when the loop reached the last entry without meeting
                            // a blank one, as with a fully filled array.
                            if (!lcFilterbranchhos.EndsWith(" ) "))
                            {
                                lcFilterbranchhos = lcFilterbranchhos + " ) ";
                            }

                            // The branch-code list is built only when at least one of these filter
                            // flags is 1.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                k = 0;
                                lcFilterbranchcode = lcFilterbranchcode + "(";
                                for (k = 0; k <= loVelmera.gaSubbranchcode.Length - 1; k++)
                                {

                                    // Every branch adds one bind value per entry, except the
                                    // cross-dealer branch. The flags only decide whether that
                                    // extra condition is added. The first entry is bound even if
                                    // blank.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {

                                        lcFilterbranchcode = lcFilterbranchcode + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcFilterbranchcode = lcFilterbranchcode + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcFilterbranchcode = lcFilterbranchcode + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcFilterbranchcode = lcFilterbranchcode + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]);
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // Binds the same code twice under separate names, for
                                        // example fltr3 and fltr4, because each AddBindvalue call
                                        // creates a new parameter.
                                        lcFilterbranchcode = lcFilterbranchcode + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]) + " and lv.ccrossdealer = " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcFilterbranchcode = lcFilterbranchcode + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcFilterbranchcode = lcFilterbranchcode + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]);
                                    }
                                    else
                                    {
                                        lcFilterbranchcode = lcFilterbranchcode + " " + AddBindvalue(loFilterparameters, loVelmera.gaSubbranchcode[k]);
                                    }
                                    // Uses the same stopping rule as the head-office list: a blank
                                    // next entry closes the list and ends the loop.
                                    if (k + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[k + 1].Trim() != string.Empty)
                                        {
                                            lcFilterbranchcode = lcFilterbranchcode + ",";
                                        }
                                        else
                                        {
                                            lcFilterbranchcode = lcFilterbranchcode + " ) ";
                                            break;
                                        }
                                    }
                                }

                                if (!lcFilterbranchcode.EndsWith(" ) "))
                                {
                                    lcFilterbranchcode = lcFilterbranchcode + " ) ";
                                }

                            }
                        }
                        else 
                        {
                            // Replaces per-office binds with a subquery keyed on the firm number
                            // and user id joined by a dot; for example, firm "F1" and user "U7"
                            // give "F1.U7".
                            lcFilterbranchhos = "(select chosid from subscribedbranches where chosusername = ";
                            lcFilterbranchhos = lcFilterbranchhos + AddBindvalue(loFilterparameters, loVelmera.gcFirmnumber + "." + loVelmera.gcUserid) + ")";
                            lcFilterbranchhos = lcFilterbranchhos + " ";
                        }
                    }
                    else 
                    {
                        // filter by branchcode ........
                        lcFilterbranchhos = " " + AddBindvalue(loFilterparameters, loVelmera.gcBranchcode);
                    }
                }
               
            }

                // The inner query n1 computes one margin per account and instrument; the outer
                // query adds narration fields from ogmbatch_names_v.
                lcSqlstring = String.Empty;
                lcSqlstring = lcSqlstring + "select n1.iaccountnumber cldgbanum,n2.cnarration2 drspl2cname,nvl(n1.iinstrumentnumber,0) ";
                lcSqlstring = lcSqlstring + " instnum, cast(nvl(n2.cnarration3,' ') as varchar2(100)) drspl3cname, ";
                lcSqlstring = lcSqlstring + " n1.nvarmargin amount   from  ( with dr as (  select ddate, cdrcr from diarylog   ";
                lcSqlstring = lcSqlstring + "where  cactive='T' and  cfirmnumber = :cfirmnumber ";
                // The date is written into the SQL as dd/MMM/yyyy text and read back with TO_DATE;
                // the CTE keeps only the firm's latest active diarylog row on or before that date.
                lcSqlstring = lcSqlstring + " and ddate <= TO_DATE('" + tdTransactiondate.Date.ToString("dd/MMM/yyyy") + "','DD/MON/YYYY') ";
                // The percentage is written into the SQL text as a number, and rows with drcr 'D'
                // add market value while all others subtract it. For example, 0.3 with D 1000 and
                // C 400 gives 0.3 × 600 = 180.
                lcSqlstring = lcSqlstring + "order by ddate desc fetch first 1 rows only ) select a.iaccountnumber,i.iinstrumentnumber, (" + tnAsmpercentage + ") * ";
                lcSqlstring = lcSqlstring + " sum(case when drcr='D' then i.nmarketvaluebc else -i.nmarketvaluebc end) nvarmargin ";
                lcSqlstring = lcSqlstring + " from instrumentview i ";
                lcSqlstring = lcSqlstring + "inner  join accounts a  on  i.iaccountnumber=a.iaccountnumber ";
                // With a left join every account stays in the result. The diary row's cdrcr only
                // has to match when its date is later than the account's last payment date;
                // otherwise the condition compares the account with itself.
                lcSqlstring = lcSqlstring + "left  join dr ";
                lcSqlstring = lcSqlstring + "on  a.cdrcr   =case when nvl(dr.ddate,a.dlastpaymentdate)> a.dlastpaymentdate   ";
                lcSqlstring = lcSqlstring + "then   dr.cdrcr else a.cdrcr end ";
                lcSqlstring = lcSqlstring + " inner join exchangemaster e on i.cexchangecode = e.cexchangecode ";
                // Foreign-currency exchanges (type FC) are matched by their own code, and all
                // others by their parent exchange. Either code must be among the firm's
                // subexchanges.
                lcSqlstring = lcSqlstring + " where  decode(i.cexchangetype , 'FC', i.cexchangecode , e.cparentexchangecode )  in ";
                lcSqlstring = lcSqlstring + " ( select s.cexchangecode from subexchanges s left join exchangemaster m on s.cexchangecode = m.cexchangecode where s.cfirmnumber = :cfirmnumber ";
                lcSqlstring = lcSqlstring + " ) ";
                // Drops instruments that are settlement type F, deleted and of settle type FC all
                // at once; any one of these alone does not exclude a row.
                lcSqlstring = lcSqlstring + " and not (i.ssettlementtype  = 'F' and  i.cdelete ='T' and i.csettletypecode ='FC') ";
                // Limits accounts to those in ogmbatch_names_v whose bank code belongs to a
                // category subscribed by the firm.
                lcSqlstring = lcSqlstring + " and  a.iaccountnumber in (select iaccountnumber from ogmbatch_names_v where cbankcode in (select cbankcode from categorymaster inner join subbanks on categorymaster.iindexid = subbanks.iindexid and subbanks.cfirmnumber = :cfirmnumber ";
                lcSqlstring = lcSqlstring + "))";
                lcSqlstring = lcSqlstring + " and  a.cfirmnumber = :cfirmnumber ";
                // The maturity date must be strictly after the transaction date; an instrument
                // maturing that day is left out.
                lcSqlstring = lcSqlstring + " and  i.dmatureondate >TO_DATE('" + tdTransactiondate.Date.ToString("dd/MMM/yyyy") + "','DD/MON/YYYY') ";
                // The branch filters are inserted exactly as built; when both are empty this adds
                // only spaces.
                lcSqlstring = lcSqlstring + " " + lcFilterbranchhos + " " + lcFilterbranchcode + " ";
                lcSqlstring = lcSqlstring + " group by a.iaccountnumber,i.iinstrumentnumber ";
                lcSqlstring = lcSqlstring + "  ) n1   inner join ogmbatch_names_v n2 ";
                lcSqlstring = lcSqlstring + "on  n1.iaccountnumber = n2.iaccountnumber ";
                // Zero or null margins are dropped, and rows come out ordered by account number,
                // which sets the order of lines in the file.
                lcSqlstring = lcSqlstring + "where nvl(n1.nvarmargin,0) <> 0   ";
                lcSqlstring = lcSqlstring + " order by n1.iaccountnumber ";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                // With BindByName, the single cfirmnumber parameter supplies every :cfirmnumber in
                // the text, and the filter parameters match by their fltr names.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("cfirmnumber", loVelmera.gcFirmnumber);
                foreach (OracleParameter loFilterparameter in loFilterparameters)
                {
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add(loFilterparameter);
                }
                loVelmera.moDataadapter.Fill(loDatatable);
                // An empty result writes no file and returns null with ERRMSG_NODATA.
                if (loDatatable.Rows.Count == 0)
                {
                    
                    loVelmera.gcErrormessage = "ERRMSG_NODATA";
                    if(loVelmera.gcConn.State==ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }


                // Names the table so it is recognisable when serialised or passed on.
                loDatatable.TableName = "outputdata";
                DataTable loSeries;

                loSeries = new DataTable();
                objStreamWriter = null;

                string lcFilename;

                // The name carries the hour, minute and second of the run, for example
                // cashjournal093015.txt in the chosen directory.
                lcFilename = lcDirpath + "\\cashjournal" + DateTime.Now.ToString("hhmmss") + ".txt";

                objStreamWriter = new StreamWriter(lcFilename);

                lcLineoutput = string.Empty;
                lcNarration = string.Empty;


              
                int lnloopcount;
                for (lnloopcount = 0; lnloopcount <= loDatatable.Rows.Count - 1; lnloopcount++)
                {
                    // The query already excludes zero margins, so this guard only skips rows whose
                    // amount converts to exactly 0.
                    if (Convert.ToDouble(loDatatable.Rows[lnloopcount]["amount"]) != 0)
                    {
                        loSeries.Clear();
                        // Reads the series row with the highest inooo for the financial year,
                        // series code and tag. The firm number is spliced in as the schema name,
                        // while the other values are bound.
                        lcSqlstring = "select * from (select l.creference,l.iinstrumentnumber from  " + loVelmera.gcFirmnumber + ".insinvcrdramt l where l.cfinancialyear  " +
                            "= :cfinancialyear and l.cseriescalccode = :cseriescalccode and l.cserpre = :cserpre" + " order by l.inooo desc) where rownum = 1";

                        loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.BindByName = true;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("cfinancialyear", loVelmera.gcFinancialyear);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("cseriescalccode", tcSeriescode);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("cserpre", tcSeriestag);
                        int lnRow = loVelmera.moDataadapter.Fill(loSeries);
                        // A missing series aborts the whole run. The file is closed with any lines
                        // already written left in it, and tcOutputfile stays null.
                        if (loSeries.Rows.Count == 0)
                        {
                            if (objStreamWriter != null)
                            {
                                objStreamWriter.Close();
                            }
                            loVelmera.gcErrormessage = "ERRMSG_SERIESINVALID";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }

                            return null;
                        }
                        // The number is used as read and is not incremented here.
                        lnPreviousnumber = Convert.ToInt32(loSeries.Rows[0]["iinstrumentnumber"]);
                        lcPreviousnumber = lnPreviousnumber.ToString().Trim();

                        // The voucher key pads the series code to 5 characters and the number to 7
                        // digits; for example, series "JV" and number 42 give "AXBC:JV   0000042".
                        lcLineoutput = "AXBC:" + tcSeriescode.PadRight(5, ' ') + lcPreviousnumber.PadLeft(7, '0');
                        lcNarration = Convert.ToString(loDatatable.Rows[lnloopcount]["drspl3cname"]);
                        
                        // The posting debits the client account for the margin amount, dated the
                        // transaction date; every field is joined by commas with no quoting.
                        objStreamWriter.WriteLine(lcLineoutput + "," + tdTransactiondate.ToString("dd-MM-yyyy") + "," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," + lcNarration + "," + tcSpecialjv + "," + Convert.ToString(loDatatable.Rows[lnloopcount]["cldgbanum"]) + "," + Convert.ToString(Convert.ToDouble(loDatatable.Rows[lnloopcount]["amount"])) + "," + "Dr" + "," + tcNarrationline1 + "," + tcNarrationline2 + "," + tcNarrationline3 + "," + tcNarrationline4 + "," + "Cumulative Incentive as per R1/137/2020");
                        // The offset account takes the matching credit for the same amount, so the
                        // pair balances.
                        objStreamWriter.WriteLine(lcLineoutput + "," + tdTransactiondate.ToString("dd-MM-yyyy") + "," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," + lcNarration + "," + tcSpecialjv + "," + tcOffsetaccount + "," + Convert.ToString(Convert.ToDouble(loDatatable.Rows[lnloopcount]["amount"])) + "," + "Cr" + "," + tcNarrationline1 + "," + tcNarrationline2 + "," + tcNarrationline3 + "," + tcNarrationline4 + "," + "Cumulative Incentive as per R1/137/2020");

                        // Runs the same series lookup again, so the reversal lines carry whatever
                        // number the latest series row holds at this point.
                        loSeries.Clear();
                        lcSqlstring = "select * from (select l.creference,l.iinstrumentnumber from  " + loVelmera.gcFirmnumber + ".insinvcrdramt l where l.cfinancialyear  " +
                            "= :cfinancialyear and l.cseriescalccode = :cseriescalccode and l.cserpre = :cserpre" + " order by l.inooo desc) where rownum = 1";

                        loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                        loVelmera.moDataadapter.SelectCommand.BindByName = true;
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("cfinancialyear", loVelmera.gcFinancialyear);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("cseriescalccode", tcSeriescode);
                        loVelmera.moDataadapter.SelectCommand.Parameters.Add("cserpre", tcSeriestag);
                        int lnReversalrow = loVelmera.moDataadapter.Fill(loSeries);
                        if (loSeries.Rows.Count == 0)
                        {
                            if (objStreamWriter != null)
                            {
                                objStreamWriter.Close();
                            }
                            loVelmera.gcErrormessage = "ERRMSG_SERIESINVALID";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }

                            return null;
                        }
                        lnPreviousnumber = Convert.ToInt32(loSeries.Rows[0]["iinstrumentnumber"]);
                        lcPreviousnumber = lnPreviousnumber.ToString().Trim();

                        lcLineoutput = "AXBC:" + tcSeriescode.PadRight(5, ' ') + lcPreviousnumber.PadLeft(7, '0');
                        lcNarration = Convert.ToString(loDatatable.Rows[lnloopcount]["drspl3cname"]);
                        // The reversal mirrors the posting on the reversal date: the client
                        // account is credited and the offset account is debited.
                        objStreamWriter.WriteLine(lcLineoutput + "," + tdReversaldate.ToString("dd-MM-yyyy") + "," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," + lcNarration + "," + tcSpecialjv + "," + Convert.ToString(loDatatable.Rows[lnloopcount]["cldgbanum"]) + "," + Convert.ToString(Convert.ToDouble(loDatatable.Rows[lnloopcount]["amount"])) + "," + "Cr" + "," + tcNarrationline1 + "," + tcNarrationline2 + "," + tcNarrationline3 + "," + tcNarrationline4 + "," + "Cumulative Incentive as per R1/137/2020");
                        objStreamWriter.WriteLine(lcLineoutput + "," + tdReversaldate.ToString("dd-MM-yyyy") + "," + tcExchcode + "," + tnSpecialvallan + "," + tcSpecialbooktypecode + "," + lcNarration + "," + tcSpecialjv + "," + tcOffsetaccount + "," + Convert.ToString(Convert.ToDouble(loDatatable.Rows[lnloopcount]["amount"])) + "," + "Dr" + "," + tcNarrationline1 + "," + tcNarrationline2 + "," + tcNarrationline3 + "," + tcNarrationline4 + "," + "Cumulative Incentive as per R1/137/2020");

                    }
                }

                // The file is closed before its name is handed back, so the caller receives a
                // complete, flushed file.
                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                }
                tcOutputfile = lcFilename;

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The count is of margin rows, not lines; each row yields four lines, so 3 rows
                // give 12 lines in the file.
                loVelmera.gcErrormessage = "File Generated Successfully. " + Convert.ToString(loDatatable.Rows.Count);
                // Returns a new table copied from the default view, keeping the account-number
                // order from the query.
                return loDatatable.DefaultView.ToTable();
            }
            catch (Exception loErr)
            {
                string lcFilePath = string.Empty;
                // When the stack trace holds a .cs path with a line marker past its start, text
                // from a fixed offset after "ldplusapi\" is kept as the file path for the message.
                if (Regex.IsMatch(loErr.StackTrace, @"\\.*\.cs.\:line", RegexOptions.Compiled) == true)
                {
                    if (Regex.Match(loErr.StackTrace, @"\\.*\.cs.\:line", RegexOptions.Compiled).Index > 0)
                    {
                        lcFilePath = Convert.ToString(loErr.StackTrace.Substring(loErr.StackTrace.IndexOf("ldplusapi\\") + 6));
                    }
                }
                // The message combines the exception text, this method's name and the extracted
                // path, replacing any earlier gcErrormessage.
                loVelmera.gcErrormessage = "Error in Function - " + loErr.Message + Environment.NewLine + "Method Name : -" + System.Reflection.MethodBase.GetCurrentMethod().Name + "File Path -" + lcFilePath;
                // Logs the last SQL string that was built, which is the margin query or a series
                // lookup, depending on where the failure happened.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loErr.StackTrace, loVelmera.gcErrormessage, "", "", lcSqlstring);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
               
                // Clears the out parameter, so a file name is never reported alongside a failure.
                tcOutputfile = null;
                return null;
            
            }
          

        }

        /// <summary>
        /// Names each parameter "fltr" plus the list's current count, so successive calls give
        /// fltr0, fltr1 and so on without collisions within one list. The returned ":name" text is
        /// placed in the SQL where the value belongs.
        /// </summary>
        private static string AddBindvalue(List<OracleParameter> toParameters, string tcValue)
        {
            string lcName = "fltr" + toParameters.Count;
            toParameters.Add(new OracleParameter(lcName, tcValue));
            return ":" + lcName;
        }
    }
 
}
