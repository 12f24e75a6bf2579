/*
 * Reads circular and research records for the firm held in loVelmera from Oracle tables, either as
 * whole tables for listing or as one stored document written out as a file. Every public method
 * needs loVelmera.gcConn already open, refuses to run in a 32-bit process on a 64-bit OS, fills a
 * DataTable through the shared loVelmera.moDataadapter and then closes the connection, so the
 * caller must reopen it before the next call. Outcomes go back through loVelmera.gcErrormessage: a
 * row count on success, a short message on a refused request, and on an exception a text with the
 * method name and stack-trace line number that is also passed to WriteToErrorLog with the SQL
 * text. The download methods check their target path with IsPathInsideFolder before creating the
 * file.
 */
using System;
using System.Linq;
using Velmera;
using System.Data;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess;

namespace genericfunctions
{
   public partial class genfunction
    {
        /// <summary>
        /// For Production Server, for getting circular details, circular attached document details and document name for download.
        /// </summary>
        /// <param name="tnAngleselection">value 1 - Get circulars</param>
        /// <param name="loVelmera"></param>
        public DataTable getCirculardetails(int tnAngleselection, ldclasslibrary loVelmera)
        {
            DataTable loTable = new DataTable();
            int lcLinenum;
            string lcSparam = string.Empty;
            try
            {
                // The connection is not opened here, so a closed connection returns null at once,
                // without logging.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Problem in connection";
                    return null;
                }
                // The process must be 64-bit when the OS is: a 32-bit process on a 64-bit OS stops
                // with null and closes the connection, while on a 32-bit OS the check passes.
                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "64-bit operating system, intialize 32-bit process";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    { loVelmera.gcConn.Close(); }
                    return null;
                }
                // Only circulars with status 'A' for the firm number are read, newest mod_date
                // first, and each row carries the document bytes in attachment_doc with their
                // length as fle_size.
                lcSparam = " Select circ_id,circ_date,circ_type,circ_act,circ_title,summary,attachment_doc,docname,length(attachment_doc) as fle_size,to_char(mod_date,'dd/MM/yyyy') from rms_circular where firm_number=" + loVelmera.gcFirmnumber + "  and status ='A' Order By mod_date desc";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSparam, loVelmera.gcConn);
                // The adapter is stored on loVelmera and replaced on every call.
                loVelmera.moDataadapter.Fill(loTable);
                // Closing here means a second call on the same loVelmera finds the connection
                // closed and returns null unless the caller opens it again.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                // On success gcErrormessage holds the row count, for example "Total Rows in Table
                // : 3", so the message is set on both success and failure and only a null return
                // marks failure.
                loVelmera.gcErrormessage = "Total Rows in Table : " + loTable.Rows.Count.ToString();
                return loTable;
            }
            catch (Exception err)
            {
                // lcLinenum starts at 0, so the message still reads "Error on Line Number : 0"
                // when the stack trace has no ":line" entry.
                lcLinenum = 0;
                if ((Regex.IsMatch(err.StackTrace, @":line \d", RegexOptions.IgnoreCase)))
                {
                    if (Regex.Match(err.StackTrace, @":line \d", RegexOptions.IgnoreCase).Index > 0)
                    {
                        // The line number is read from the digits after the first ":line" in the stack trace.
                        // For example, "...:line 45" yields 45, and the value stays 0 when no line
                        // information is present.
                        int.TryParse(Regex.Match(err.StackTrace, @":line (\d+)").Groups[1].Value, out lcLinenum);
                    }
                }
                loVelmera.gcErrormessage = "Error : " + err.Message + Environment.NewLine + "Method Name : " + MethodBase.GetCurrentMethod().Name + ", Error on Line Number : " + lcLinenum;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                // The log entry gets the user id and login IP joined with no separator, plus the
                // SQL text, which is empty if the failure came before the query was built.
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSparam);
                return null;
            }

        }

        /// <summary>
        /// For Production Server, for getting circular details, circular attached document details and document name for download.
        /// </summary>
        /// <param name="loVelmera"></param>
        /// <param name="tcCircularid"></param>
        /// <param name="tcFilepath"></param>
        /// <param name="tcFilename"></param>
        public string getCirculardownload(ldclasslibrary loVelmera, string tcCircularid, string tcFilepath, string tcFilename)
        {
            DataTable loTable = new DataTable();
            int lcLinenum;
            string lcSparam = string.Empty;
            FileStream lfile;
            byte[] agreement;
            try
            {
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Problem in connection";
                    return null;
                }
                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "64-bit operating system, intialize 32-bit process";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    { loVelmera.gcConn.Close(); }
                    return null;
                }
                // Unlike the listing, this query has no status filter, so any circular of the firm
                // with the given circ_id can be downloaded.
                lcSparam = " Select circ_id,circ_date,circ_type,circ_act,circ_title,summary,attachment_doc,docname,length(attachment_doc) as fle_size,to_char(mod_date,'dd/MM/yyyy') from rms_circular where firm_number=" + loVelmera.gcFirmnumber + " and circ_id=:circ_id";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSparam, loVelmera.gcConn);
                // A null id is sent as an empty string, which Oracle treats as NULL, so it matches
                // no row and ends in "Data not available". With a single parameter the default
                // positional binding lines it up with :circ_id.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("circ_id", (object)tcCircularid ?? string.Empty));
                loVelmera.moDataadapter.Fill(loTable);
                // Zero rows returns null before any file is touched.
                if (loTable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Data not available";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    { loVelmera.gcConn.Close(); }
                    return null;
                }
                if (!IsPathInsideFolder(tcFilepath + @"\" + loVelmera.gcUserid.Trim(), tcFilepath + @"\" + loVelmera.gcUserid.Trim() + @"\" + tcFilename))
                {
                    loVelmera.gcErrormessage = "Invalid file name";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    { loVelmera.gcConn.Close(); }
                    return null;
                }
                // Only the first row's attachment_doc is written, and a NULL value fails the
                // byte[] cast below and is handled by the catch block.
                lfile = new FileStream(tcFilepath + @"\" + loVelmera.gcUserid.Trim() + @"\" + tcFilename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                agreement = (byte[])(loTable.Rows[0]["attachment_doc"]);
                lfile.Write(agreement, 0, agreement.Length);
                lfile.Close();
                lfile = null;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                // The returned path is relative to tcFilepath, for example "u1\report.pdf", so the
                // caller joins it with its own root.
                return (loVelmera.gcUserid.Trim() + @"\" + tcFilename);
            }
            catch (Exception err)
            {
                lcLinenum = 0;
                if ((Regex.IsMatch(err.StackTrace, @":line \d", RegexOptions.IgnoreCase)))
                {
                    if (Regex.Match(err.StackTrace, @":line \d", RegexOptions.IgnoreCase).Index > 0)
                    {
                        int.TryParse(Regex.Match(err.StackTrace, @":line (\d+)").Groups[1].Value, out lcLinenum);
                    }
                }
                loVelmera.gcErrormessage = "Error : " + err.Message + Environment.NewLine + "Method Name : " + MethodBase.GetCurrentMethod().Name + ", Error on Line Number : " + lcLinenum;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSparam);
                return null;
            }

        }

        /// <summary>
        /// Lists research entries with status 'U' for the firm, newest releasedate first, with the
        /// recommendation text looked up from the general info codes.
        /// </summary>
        public DataTable getResearchdetails(ldclasslibrary loVelmera)
        {
            DataTable loTable = new DataTable();
            int lcLinenum;
            string lcSparam = string.Empty;
            try
            {
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Problem in connection";
                    return null;
                }
                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "64-bit operating system, intialize 32-bit process";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    { loVelmera.gcConn.Close(); }
                    return null;
                }
                // mod_user is cut to its first 8 characters.
                lcSparam = " Select r.firm_number,r.scripcode,r.researchid,r.startdate,r.enddate,r.rating,s.inidesc as recommendation,r.targetprice,r.currency,r.target_as_on,tentid,r.releasedate,r.mod_date,substr(r.mod_user,1,8) as mod_user";
                lcSparam = lcSparam + ",description,abstract,seriousdisclaimer,research_notesthesis,research_calls,longtermcall,abstractorg,research_title,random_code,nonrating,nondiscretionaryre,issuedate,securitytype,maturitydate,couponrate";
                lcSparam = lcSparam + ",couponascompounding,couponfrequency,ismpdacknowledgement,isoustandingissue,researchtype,sc_scripcode,issuerrating,instrumentrating,debtperpectives,recommendationhold,beta,analyst_details from RMS_researchdetails r left outer join ";
                // The left outer join keeps research rows whose fchange has no
                // RESEARCH/RECOMMENDATION entry, and their recommendation column is then null.
                lcSparam = lcSparam + "(Select * from rms_generalinfo where firm_number=" + loVelmera.gcFirmnumber + " and tablename='RESEARCH' and fieldname='RECOMMENDATION') s  on r.fchange=s.inival";
                lcSparam = lcSparam + " where r.firm_number=" + loVelmera.gcFirmnumber + "  and status ='U' Order By releasedate desc";

                loVelmera.moDataadapter = new OracleDataAdapter(lcSparam, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loTable);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                loVelmera.gcErrormessage = "Total Rows in Table : " + loTable.Rows.Count.ToString();
                return loTable;
            }
            catch (Exception err)
            {
                lcLinenum = 0;
                if ((Regex.IsMatch(err.StackTrace, @":line \d", RegexOptions.IgnoreCase)))
                {
                    if (Regex.Match(err.StackTrace, @":line \d", RegexOptions.IgnoreCase).Index > 0)
                    {
                        int.TryParse(Regex.Match(err.StackTrace, @":line (\d+)").Groups[1].Value, out lcLinenum);
                    }
                }
                loVelmera.gcErrormessage = "Error : " + err.Message + Environment.NewLine + "Method Name : " + MethodBase.GetCurrentMethod().Name + ", Error on Line Number : " + lcLinenum;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSparam);
                return null;
            }

        }

        /// <summary>
        /// Writes the research document for one scrip code and research id into tcFilepath under a
        /// generated name and returns that name.
        /// </summary>
        public string getResearchdetdownload(ldclasslibrary loVelmera, string tcScripcode, string tcResearchId, string tcFilepath)
        {
            DataTable loTable = new DataTable();
            string lcfilename = string.Empty;
            int lcLinenum;
            string lcSparam = string.Empty;
            FileStream lfile;
            byte[] filebytes;
            try
            {
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Problem in connection";
                    return null;
                }
                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "64-bit operating system, intialize 32-bit process";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    { loVelmera.gcConn.Close(); }
                    return null;
                }
                lcSparam = "Select researchdoc,docname from RMS_researchdetails where firm_number=" + loVelmera.gcFirmnumber + " and scripcode=:scripcode and researchid=:researchid";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSparam, loVelmera.gcConn);
                // BindByName makes the two parameters match :scripcode and :researchid by name
                // instead of by the order they were added.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("scripcode", (object)tcScripcode ?? string.Empty));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("researchid", (object)tcResearchId ?? string.Empty));
                loVelmera.moDataadapter.Fill(loTable);
                // A null scripcode is sent as an empty string and matches nothing, so the Trim on
                // tcScripcode below is reached only with a non-null value.
                if (loTable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Data not available";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    { loVelmera.gcConn.Close(); }
                    return null;
                }
                // The name is scrip code, timestamp, then stored docname: " ABC " at 14:05:09 with
                // docname "rep.pdf" gives "ABC_<ddMMyyyy>_02_05_09_rep.pdf", since hh is a 12-hour
                // clock. A NULL docname becomes an empty string.
                lcfilename = tcScripcode.Trim() + @"_" + DateTime.Now.ToString("ddMMyyyy_hh_mm_ss") + @"_" + Convert.ToString(loTable.Rows[0]["docname"]).Trim(); ;
                // There is no per-user subfolder here, and docname comes from the database, so a
                // name whose ".." segments lead out of tcFilepath is refused by this check.
                if (!IsPathInsideFolder(tcFilepath, tcFilepath + @"\" + lcfilename))
                {
                    loVelmera.gcErrormessage = "Invalid file name";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    { loVelmera.gcConn.Close(); }
                    return null;
                }
                lfile = new FileStream(tcFilepath + @"\" + lcfilename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                filebytes = (byte[])(loTable.Rows[0]["researchdoc"]);
                lfile.Write(filebytes, 0, filebytes.Length);
                lfile.Close();
                lfile = null;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                // Only the generated file name is returned, not the folder.
                return (lcfilename);
            }
            catch (Exception err)
            {
                lcLinenum = 0;
                if ((Regex.IsMatch(err.StackTrace, @":line \d", RegexOptions.IgnoreCase)))
                {
                    if (Regex.Match(err.StackTrace, @":line \d", RegexOptions.IgnoreCase).Index > 0)
                    {
                        int.TryParse(Regex.Match(err.StackTrace, @":line (\d+)").Groups[1].Value, out lcLinenum);
                    }
                }
                loVelmera.gcErrormessage = "Error : " + err.Message + Environment.NewLine + "Method Name : " + MethodBase.GetCurrentMethod().Name + ", Error on Line Number : " + lcLinenum;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSparam);
                return null;
            }

        }

        /// <summary>
        /// Resolves both paths to full form and accepts tcPath only if it lies strictly below
        /// tcFolder, compared without regard to case.
        /// </summary>
        private static bool IsPathInsideFolder(string tcFolder, string tcPath)
        {
            string lcBase = Path.GetFullPath(tcFolder + @"\");
            if (!lcBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            { lcBase = lcBase + Path.DirectorySeparatorChar; }
            string lcFull = Path.GetFullPath(tcPath);
            return lcFull.Length > lcBase.Length && lcFull.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
