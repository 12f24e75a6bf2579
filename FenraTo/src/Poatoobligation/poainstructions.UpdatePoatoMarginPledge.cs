/*
 * Reads a margin and request ledger from an XML file and records pledge instructions in the
 * pos_cdsl_pledge_instruction Oracle table for every ledger row whose pledgedfxdamt is positive.
 * It first checks process bitness, the connection state, and that the file exists and is not
 * empty. It stops if dptdata_margin_pledge_end_history already holds exactly one record for the
 * firm, the ledger's first entry date and the pledgee kind. Qualifying rows are gathered into
 * parallel lists that feed three array-bound statements: an insert of every row, then an
 * approved-quantity update or a quantity update for each row depending on fxdedtamt. All three run
 * in one transaction on loVelmera.gcConn; on refusal or failure the method sets
 * loVelmera.gcErrormessage, closes the connection when it is open, and returns null.
 */
namespace Poatoobligation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using Oracle.ManagedDataAccess.Client;
    using System.Data;
    using System.IO;

    public partial class poainstructions
    {
        /// <summary>
        /// Returns an empty string on commit and null otherwise, with the reason left in
        /// loVelmera.gcErrormessage for the caller to read. The connection must already be open,
        /// and it stays open after success. tcPledgeeDpid needs at least two characters for the
        /// pledgee test, tdExecutiondate becomes laststatdate on inserted rows, and tlPoatomargin
        /// selects the freecol1 value written by the insert.
        /// </summary>
        public string UpdatePoatoMarginPledge(Velmera.ldclasslibrary loVelmera, string tcPledgeeDpcode,
           string tcPledgeeDpid, string tcMarginreqfile, string tcMachineIP, string tcEntryDoneAt, bool tlPoatomargin
           , DateTime tdExecutiondate)
        {
            // Filled from the ledger file. The loop reads the columns dptype, dpid, groupid,
            // isinid, isinexchg, entrydt, qtyorigfaceval, pledgedfxdamt and fxdedtamt, so a
            // missing column throws and ends in the catch.
            var loDatatableMarginrequestladger = new DataTable();
  
            string lcQuerystring = string.Empty;
            // Stays null until the insert phase begins, so the catch can tell whether there is
            // anything to roll back.
            OracleTransaction trnX = null;
            // One command object is reused for all three statements, with its text, array size and
            // parameters reset before each.
            OracleCommand OraCmd1 = loVelmera.gcConn.CreateCommand();

            // A 64-bit process is required only on a 64-bit OS; on a 32-bit OS this check is
            // skipped.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "ierror :: Please setup a 64bit IIS application pool";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }
            }

            // The method never opens the connection itself, so there is nothing to close on this
            // path.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "ierror :: No Connection with the database";
                return null;
            }

            try
            {
                
                // Empty or whitespace-only paths are rejected before File.Exists is asked.
                if (string.IsNullOrWhiteSpace(tcMarginreqfile))
                {
                    loVelmera.gcErrormessage = "ierror :: Warning !! Margin and Request ledger file is not provided!!"
                        + tcMarginreqfile
                        + " Not returned from TDL.  Margin and Request failed. ";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                if (!System.IO.File.Exists(tcMarginreqfile))
                {
                    loVelmera.gcErrormessage = "ierror :: Warning !! Margin and Request ledger file is not provided!!"
                        + tcMarginreqfile
                        + " Does not exist.  Margin and Request failed. ";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }

                // DataTable.ReadXml builds its columns from a schema carried in the file; if the
                // file has none, the call throws and the catch returns null.
                loDatatableMarginrequestladger.ReadXml(tcMarginreqfile);

                // An empty ledger is refused before any database work, so neither the history
                // check nor the serial lookup runs.
                if(loDatatableMarginrequestladger.Rows.Count ==0)
                {
                    loVelmera.gcErrormessage = "ierror :: Margin/Request ledger cannot be blank";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // Sorting groups rows that share dptype and dpid, which the run detection in the
                // loop depends on. groupid is not a sort key, so inside one dpid, each change of
                // groupid between neighbouring rows starts a new run and a new serial.
                loDatatableMarginrequestladger.DefaultView.Sort = "dptype,dpid,qtyorigfaceval";
                // ToTable copies the rows in view order, so later index access sees the sorted
                // order.
                loDatatableMarginrequestladger = loDatatableMarginrequestladger.DefaultView.ToTable();
                var lcPledgee = "ISSUER";
                string lcSqlstring = string.Empty;
                // The pledgee kind depends only on the first two characters of tcPledgeeDpid:
                // "IN..." gives BANK and "12..." gives ISSUER. A shorter value makes Substring
                // throw, which ends in the catch.
                if (tcPledgeeDpid.Substring(0, 2) == "IN")
                {
                    lcPledgee = "BANK";
                }

                // Row 0 is the first row after sorting, so this date is taken from the smallest
                // dptype/dpid pair and may not be the earliest entrydt in the file.
                DateTime ldlastdayfullymargined = Convert.ToDateTime(loDatatableMarginrequestladger.Rows[0]["entrydt"]);
                var loDatatableMarginendhistory = new DataTable();
                // The date is bound as a yyyyMMdd string and turned into a date on the server by
                // to_date with the matching mask.
                lcSqlstring = " select count(busdate) as Tmpdatavailable from dptdata_margin_pledge_end_history " +
                    " where dpcode = :dpcode and busdate = to_date(:busdate" +
                              ",'YYYYMMDD') and pledgee = :pledgee";

                // The adapter is stored on loVelmera and replaced by each later lookup in this
                // method.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("dpcode", OracleDbType.Char).Value = loVelmera.gcFirmnumber;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("busdate", OracleDbType.Varchar2).Value = ldlastdayfullymargined.ToString("yyyyMMdd");
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("pledgee", OracleDbType.Char).Value = lcPledgee;
                loVelmera.moDataadapter.Fill(loDatatableMarginendhistory);
                if (loDatatableMarginendhistory.Rows.Count != 0)
                {
                    // Only a count of exactly one stops the run; a count of zero, or of two or
                    // more, lets the method go on.
                    if (Convert.ToInt16(loDatatableMarginendhistory.Rows[0]["Tmpdatavailable"]) == 1)
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        loVelmera.gcErrormessage = "System is running. Confirmation for last day of full margined is already done";
                        return null;
                    }
                }

     
                // Replaced with a fresh table for every serial lookup, so row 0 always belongs to
                // the latest query.
                DataTable loDatatableDpid = new DataTable();
             
                string lcDptype = string.Empty;
                string lcDpid = string.Empty;
                string lcGroupid = string.Empty;
                // Serial of the current run; every row in the run receives the same value.
                long lnGroupdatetimeserial =0;

                // Parallel lists in which index i of each list describes the same ledger row. The
                // unnumbered set holds every qualifying row for the insert, set 1 holds rows with
                // fxdedtamt of zero, and set 2 holds the rest.
                List<string> loliDpid = new List<string>();
                List<string> loliCpcode = new List<string>();
                List<string> loliExchagecode = new List<string>();
                List<System.DateTime> loliBusinessdate = new List<System.DateTime>();
                List<System.DateTime> loLiExecutiondate = new List<System.DateTime>();
                List<double> loliPledgedqty = new List<double>();                                       //qtyorigfaceval
                List<Int64> loliFxdserial = new List<Int64>();
                List<string> loliGroupid = new List<string>();
                List<string> loliDptype = new List<string>();

                List<string> loliDpid1 = new List<string>();
                List<string> loliCpcode1 = new List<string>();
                List<string> loliExchagecode1 = new List<string>();
                List<string> loliGroupid1 = new List<string>();
                List<string> loliDptype1 = new List<string>();
                List<System.DateTime> loliBusinessdate1 = new List<System.DateTime>();   
                List<double> loliPledgedqty1 = new List<double>();                             //qtyorigfaceval

                List<string> loliDpid2 = new List<string>();
                List<string> loliCpcode2 = new List<string>();
                List<string> loliExchagecode2 = new List<string>();
                List<string> loliGroupid2 = new List<string>();
                List<string> loliDptype2 = new List<string>();
                List<System.DateTime> loliBusinessdate2 = new List<System.DateTime>();        
                List<double> loliPledgedqty2 = new List<double>();                           //qtyorigfaceval

                int lnI;
                // Each parameter is created once and re-added to the command for each statement
                // after the previous parameters are cleared. Its Value is swapped for the array
                // that statement needs.
                var Paramscripcode = new OracleParameter("cpcode", OracleDbType.Char);
                var Paraminsid = new OracleParameter("dpid", OracleDbType.Char);
                var Paramexchagecode = new OracleParameter("exchagecode", OracleDbType.Char);
                var Paramgroupid = new OracleParameter("groupid", OracleDbType.Char);
                var Paramnpledgeecode = new OracleParameter("dptype", OracleDbType.Char);
                var Paramparamqty = new OracleParameter("qtyorigfaceval", OracleDbType.Double);
                // Shares the bind name qtyorigfaceval with Paramparamqty, so in the updates the
                // :qtyorigfaceval placeholder receives pledgedfxdamt, not the ledger's
                // qtyorigfaceval.
                var ParamAprovedqty = new OracleParameter("qtyorigfaceval", OracleDbType.Double);
                // The name laststatdate carries tdExecutiondate in the insert. In both updates it
                // carries the ledger entrydt, which serves both as the new laststatdate and as the
                // base of the busdate window.
                var Paramdtexecutiondate = new OracleParameter("laststatdate", OracleDbType.Date);
                var Paramfxdserial = new OracleParameter("fxdserial", OracleDbType.NChar);
                var Paramlasttransbusiessdate = new OracleParameter("busdate", OracleDbType.Date);

                //Populate data for updating pledge request
                for (lnI = 0; lnI <= loDatatableMarginrequestladger.Rows.Count - 1; lnI++)
                {
                    // Rows with pledgedfxdamt of zero or less are skipped entirely. They do not
                    // reset the run keys, so the rows on either side of them can still form one
                    // run.
                    if (Convert.ToDouble(loDatatableMarginrequestladger.Rows[lnI]["pledgedfxdamt"]) > 0)
                    {
                        // A new run starts at the first kept row, or when dpid, dptype or groupid
                        // differs from the previous kept row. Since an empty lcDpid also counts as
                        // a start, a row whose dpid is blank makes the next row start a new run.
                        if (string.IsNullOrWhiteSpace(lcDpid) || ((lcDpid != Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dpid"])) 
                            || (lcDptype != Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dptype"])) 
                            || (lcGroupid != Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["groupid"]))))
                        {

                            loDatatableDpid = new DataTable();
                            // The serial is the table's row count plus one, plus the number of
                            // runs already numbered here, as none is inserted before the loop
                            // ends. For example, 41 rows give 42, 43, ... to the first, second,
                            // ... run. COUNT never returns null, so the NVL default is not
                            // reached.
                            lcQuerystring = "SELECT NVL((count(1) + 1),1)fxdserias from pos_cdsl_pledge_instruction";

                            // This lookup runs once per run inside the loop, before the
                            // transaction begins.
                            loVelmera.moDataadapter = new OracleDataAdapter(lcQuerystring, loVelmera.gcConn);
                            loVelmera.moDataadapter.Fill(loDatatableDpid);
                            lnGroupdatetimeserial = Convert.ToInt64(loDatatableDpid.Rows[0]["fxdserias"]) + loliFxdserial.Distinct().Count();

                        }

                        // The insert quantity comes from qtyorigfaceval, while both update sets
                        // below take pledgedfxdamt.
                        loliDpid.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dpid"]));
                        loliCpcode.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["isinid"]));
                        loliExchagecode.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["isinexchg"]));
                        loliBusinessdate.Add(Convert.ToDateTime(loDatatableMarginrequestladger.Rows[lnI]["entrydt"]));
                        // The same execution date is repeated for each row so that the array
                        // length matches ArrayBindCount.
                        loLiExecutiondate.Add(tdExecutiondate);
                        loliPledgedqty.Add(Convert.ToDouble(loDatatableMarginrequestladger.Rows[lnI]["qtyorigfaceval"]));               
                        loliFxdserial.Add(lnGroupdatetimeserial);
                        loliGroupid.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["groupid"]));
                        loliDptype.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dptype"]));
                        //approved request
                        if (Convert.ToInt16(loDatatableMarginrequestladger.Rows[lnI]["fxdedtamt"]) == 0)
                        {
                            // Rows whose fxdedtamt converts to zero go to the approved set. A
                            // value outside the Int16 range throws and ends in the catch.
                            loliDpid1.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dpid"]));
                            loliCpcode1.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["isinid"]));
                            loliExchagecode1.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["isinexchg"]));
                            loliGroupid1.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["groupid"]));
                            loliDptype1.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dptype"]));
                            loliBusinessdate1.Add(Convert.ToDateTime(loDatatableMarginrequestladger.Rows[lnI]["entrydt"]));
                            loliPledgedqty1.Add(Convert.ToDouble(loDatatableMarginrequestladger.Rows[lnI]["pledgedfxdamt"]));

                        }
                        else
                        {
                            //incremental request/decremental request
                            loliDpid2.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dpid"]));
                            // Every other kept row, whatever the sign of fxdedtamt, goes to the
                            // quantity-update set.
                            loliCpcode2.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["isinid"]));
                            loliExchagecode2.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["isinexchg"]));
                            loliGroupid2.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["groupid"]));
                            loliDptype2.Add(Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dptype"]));
                            loliBusinessdate2.Add(Convert.ToDateTime(loDatatableMarginrequestladger.Rows[lnI]["entrydt"]));
                            loliPledgedqty2.Add(Convert.ToDouble(loDatatableMarginrequestladger.Rows[lnI]["pledgedfxdamt"]));
                        }

                        // These keys are recorded only for kept rows, because the run test
                        // compares against them.
                        lcDpid = Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dpid"]);
                        lcDptype = Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["dptype"]);
                        lcGroupid = Convert.ToString(loDatatableMarginrequestladger.Rows[lnI]["groupid"]);
                    }

                }

                //populate request
                Paramscripcode.Value = loliCpcode.ToArray();
                // Each array here has one element per kept row, matching the ArrayBindCount set
                // before the insert.
                Paraminsid.Value = loliDpid.ToArray();
                Paramnpledgeecode.Value = loliDptype.ToArray();
                Paramparamqty.Value = loliPledgedqty.ToArray();
                Paramfxdserial.Value = loliFxdserial.ToArray();
                Paramlasttransbusiessdate.Value = loliBusinessdate.ToArray();
                Paramdtexecutiondate.Value = loLiExecutiondate.ToArray();
                Paramgroupid.Value = loliGroupid.ToArray();
                Paramexchagecode.Value = loliExchagecode.ToArray();


                // The transaction starts only after all reads and serial lookups, and it covers
                // the insert and both updates together.
                trnX = loVelmera.gcConn.BeginTransaction();
                OraCmd1.Transaction = trnX;

                 
                // The fixed 99991231 value is written into the SQL text as a dd-MM-yyyy literal
                // and parsed back with the DD-MM-RRRR mask.
                var ldValidupto = DateTime.ParseExact("99991231", "yyyyMMdd", new CultureInfo("en-US"));
                
                //request
                if (loliDpid.Count() > 0)
                {
                    // New rows start with approveqty and lasttransfxdserial at zero and entrydt
                    // set to the server's sysdate. freecol1 is written into the text as 4 when
                    // tlPoatomargin is set and 0 otherwise.
                    lcQuerystring = " INSERT INTO pos_cdsl_pledge_instruction (issuerid, cpcode, dpid, dptype, qtyorigfaceval, fxdserial, busdate, laststatdate, approveqty " +
                                      ",lasttransfxdserial, groupid, exchagecode, pledgeedpcode, pledgeedpid, validupto, entrydt, machinename, entrybyuser, machineip, freecol1) " +
                                      "values (:issuerid, :cpcode, :dpid, :dptype, :qtyorigfaceval, :fxdserial, :busdate, :laststatdate, " +
                                      "0, 0 ,:groupid, :exchagecode, :pledgeedpcode, :pledgeedpid, " +
                                      "to_date('" + ldValidupto.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) + "','DD-MM-RRRR'), sysdate" +
                                      ", :machinename, :entrybyuser, :machineip, " + (tlPoatomargin ? 4 : 0) + ")";

                    OraCmd1.CommandType = CommandType.Text;
                    OraCmd1.CommandText = lcQuerystring;
                    OraCmd1.BindByName = true;
                    // Every bound parameter must hold exactly this many elements; the single
                    // values below are widened with Enumerable.Repeat for that reason.
                    OraCmd1.ArrayBindCount = loliDpid.Count();
                    // Clearing first keeps parameters from any earlier use of the command off this
                    // statement.
                    OraCmd1.Parameters.Clear();

               
                    // With BindByName set, parameters match placeholders by name, so the order in
                    // which they are added does not matter.
                    Paramlasttransbusiessdate = OraCmd1.Parameters.Add(Paramlasttransbusiessdate);
                    Paraminsid = OraCmd1.Parameters.Add(Paraminsid);
                    Paramscripcode = OraCmd1.Parameters.Add(Paramscripcode);
                    OraCmd1.Parameters.Add(Paramexchagecode);
                    OraCmd1.Parameters.Add(Paramgroupid);
                    Paramnpledgeecode = OraCmd1.Parameters.Add(Paramnpledgeecode);
                    Paramdtexecutiondate = OraCmd1.Parameters.Add(Paramdtexecutiondate);
                    OraCmd1.Parameters.Add(Paramparamqty);
                    Paramfxdserial = OraCmd1.Parameters.Add(Paramfxdserial);
                    // The firm number is stored as issuerid, the same value the history check used
                    // as dpcode.
                    OraCmd1.Parameters.Add("issuerid", OracleDbType.Char).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, loliDpid.Count()).ToArray();
                    OraCmd1.Parameters.Add("pledgeedpcode", OracleDbType.Varchar2).Value = Enumerable.Repeat(tcPledgeeDpcode, loliDpid.Count()).ToArray();
                    OraCmd1.Parameters.Add("pledgeedpid", OracleDbType.Varchar2).Value = Enumerable.Repeat(tcPledgeeDpid, loliDpid.Count()).ToArray();
                    OraCmd1.Parameters.Add("machinename", OracleDbType.Varchar2).Value = Enumerable.Repeat(tcEntryDoneAt, loliDpid.Count()).ToArray();
                    OraCmd1.Parameters.Add("entrybyuser", OracleDbType.Varchar2).Value = Enumerable.Repeat(loVelmera.gcUserid, loliDpid.Count()).ToArray();
                    OraCmd1.Parameters.Add("machineip", OracleDbType.Varchar2).Value = Enumerable.Repeat(tcMachineIP, loliDpid.Count()).ToArray();
                    
                    int Result = OraCmd1.ExecuteNonQuery();

                }


                //approved request
                if (loliDpid1.Count > 0)
                {
                    // Sets approveqty to pledgedfxdamt and laststatdate to the entry date. A row
                    // matches on issuer, cpcode, dpid, dptype, groupid and exchagecode, and its
                    // busdate must be later than the entry date minus five days. For entry date D,
                    // this includes the rows just inserted with busdate D and earlier rows dated
                    // from D-4 on, so one element can update several rows.
                    lcQuerystring = " update pos_cdsl_pledge_instruction set approveqty = :qtyorigfaceval, laststatdate = :laststatdate " +
                        " where issuerid = :issuerid" +
                        " and cpcode = :cpcode and dpid = :dpid and dptype = :dptype and groupid = :groupid and exchagecode = :exchagecode " +
                        " and busdate > :laststatdate - 5 ";
                    OraCmd1.CommandType = CommandType.Text;
                    OraCmd1.CommandText = lcQuerystring;
                    OraCmd1.BindByName = true;
                    OraCmd1.ArrayBindCount = loliDpid1.Count();
                    OraCmd1.Parameters.Clear();
                    // The shared parameter objects get set-1 arrays. fxdserial and the insert-only
                    // values are not re-added, because this statement does not use them.
                    Paramscripcode.Value = loliCpcode1.ToArray();
                    Paramdtexecutiondate.Value = loliBusinessdate1.ToArray();
                    Paraminsid.Value = loliDpid1.ToArray();
                    Paramgroupid.Value = loliGroupid1.ToArray();
                    Paramnpledgeecode.Value = loliDptype1.ToArray();
                    Paramexchagecode.Value = loliExchagecode1.ToArray();
                    ParamAprovedqty.Value = loliPledgedqty1.ToArray();


                    ParamAprovedqty = OraCmd1.Parameters.Add(ParamAprovedqty);
                    OraCmd1.Parameters.Add(Paramdtexecutiondate);
                    Paraminsid = OraCmd1.Parameters.Add(Paraminsid);
                    Paramscripcode = OraCmd1.Parameters.Add(Paramscripcode);
                    OraCmd1.Parameters.Add(Paramexchagecode);
                    Paramgroupid = OraCmd1.Parameters.Add(Paramgroupid);
                    OraCmd1.Parameters.Add(Paramnpledgeecode);
                    OraCmd1.Parameters.Add("issuerid", OracleDbType.Char).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, loliDpid1.Count()).ToArray();

                    int Result = OraCmd1.ExecuteNonQuery();
                }

                //incremental/decremental request
                if (loliDpid2.Count > 0)
                {
                    // Sets qtyorigfaceval to pledgedfxdamt and laststatdate to the entry date, and
                    // copies each matched row's own fxdserial into lasttransfxdserial. Rows are
                    // matched the same way, and within the same five-day window, as in the
                    // approved update.
                    lcQuerystring = " update pos_cdsl_pledge_instruction set qtyorigfaceval = :qtyorigfaceval , laststatdate = :laststatdate, lasttransfxdserial = fxdserial " +
                        " where issuerid = :issuerid" +
                        " and cpcode = :cpcode and dpid = :dpid and dptype = :dptype and groupid = :groupid and exchagecode = :exchagecode " +
                        " and busdate > :laststatdate - 5 ";
                    OraCmd1.CommandType = CommandType.Text;
                    OraCmd1.CommandText = lcQuerystring;
                    OraCmd1.BindByName = true;
                    // Sized to set 2, which can differ in length from set 1 and from the insert.
                    OraCmd1.ArrayBindCount = loliDpid2.Count();
                    OraCmd1.Parameters.Clear();
                    Paramscripcode.Value = loliCpcode2.ToArray();
                    Paramdtexecutiondate.Value = loliBusinessdate2.ToArray();
                    Paraminsid.Value = loliDpid2.ToArray();
                    Paramgroupid.Value = loliGroupid2.ToArray();
                    Paramnpledgeecode.Value = loliDptype2.ToArray();
                    Paramexchagecode.Value = loliExchagecode2.ToArray();
                    ParamAprovedqty.Value = loliPledgedqty2.ToArray();

                    ParamAprovedqty = OraCmd1.Parameters.Add(ParamAprovedqty);
                    Paramdtexecutiondate = OraCmd1.Parameters.Add(Paramdtexecutiondate);
                    Paraminsid = OraCmd1.Parameters.Add(Paraminsid);
                    Paramscripcode = OraCmd1.Parameters.Add(Paramscripcode);
                    Paramexchagecode = OraCmd1.Parameters.Add(Paramexchagecode);
                    Paramgroupid = OraCmd1.Parameters.Add(Paramgroupid);
                    Paramnpledgeecode = OraCmd1.Parameters.Add(Paramnpledgeecode);
                    OraCmd1.Parameters.Add("issuerid", OracleDbType.Char).Value = Enumerable.Repeat(loVelmera.gcFirmnumber, loliDpid2.Count()).ToArray();

                    int Result = OraCmd1.ExecuteNonQuery();
                }
               
                // The connection is left open for the caller; an empty string, not null, signals
                // success.
                trnX.Commit();
                return "";
            }
            catch (Exception ex)
            {
                int nErrOffset = 0;
                if (Regex.IsMatch(ex.StackTrace, @"line \d+"))
                {
                    Match line = Regex.Match(ex.StackTrace, @"line \d+");
                    if (line.Index > 0)
                    {
                        nErrOffset = Convert.ToInt32(line.Value.Substring(5));
                    }
                }
                loVelmera.gcErrormessage = "error :: " + ex.Message + Environment.NewLine + "ExceptionLocation : "
                            + MethodBase.GetCurrentMethod().Name + " . LineNumber :" + nErrOffset;
                // The logged SQL is whatever lcQuerystring last held, which may be the serial
                // query or one of the three statements.
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage
                    , loVelmera.gcFirmnumber, loVelmera.gcUserid, lcQuerystring);
                // Rolls back only if BeginTransaction was reached; earlier failures have nothing
                // to undo.
                trnX?.Rollback();
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;

            }
        }

    }
}
