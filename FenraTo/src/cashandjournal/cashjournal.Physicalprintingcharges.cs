/*
 * Builds and runs one Oracle query that gathers charged book rows for a date range, firm, currency
 * and book type, and returns them as a DataTable. The query is five SELECT branches joined with
 * UNION ALL: four read lit030pf for different rate codes and one reads lit030phl, all with the
 * same filters and the same bound parameters. State is shared through loVelmera: its open
 * connection is used and then closed, its adapter slot receives the new adapter, and its
 * gcErrormessage carries the outcome text on every path, including success. Errors are caught,
 * logged with the SQL text, and turned into a null result.
 */
using System;
using Velmera;
using System.Text.RegularExpressions;
using System.Data;
using System.Globalization;

using System.Security.Cryptography;
using Oracle.ManagedDataAccess.Client;


namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// Returns rows for rate codes '01', '06', '07' and '08' from lit030pf and '01' from
        /// lit030phl, filtered by the firm on loVelmera and by the given currency and book type.
        /// Returns null when the connection is not open, when a 32-bit process runs on a 64-bit OS,
        /// when no rows match, or on any exception. The reason is left in gcErrormessage. The
        /// connection must be open on entry and is closed before every later return, so callers
        /// reopen it for the next call.
        /// </summary>
        public DataTable Physicalprintingcharges(ldclasslibrary loVelmera, DateTime tdStartdate, DateTime tdEnddate, string tcCgstchargecode, string tcSgstchargecode, string tcIgstchargecode,string tcUgstchargecode, string tcExchangecode, string tcBooktypecode)
        {
            // The adapter fills this table below, and it is returned only when it has at least one
            // row; otherwise null is returned.
            DataTable loDatatable = new DataTable();
            // Starts empty so the catch block can always pass it to the error log; if the failure
            // happens before the query is assembled, the log receives an empty string.
            string lcSqlcommand = string.Empty;
            // Holds the source line parsed from the stack trace in the catch block, and stays 0
            // when no line number can be read.
            int lnLinenumber;
            try
            {
                // This return leaves the connection as it is, since it is not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection Not Estabished";
                    return null;
                }

                // The 64-bit check runs before any SQL work, so a 32-bit process on a 64-bit OS
                // gets the message below and no query runs. On a 32-bit OS the check is skipped
                // and the query runs.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Please run the project x64";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                }
                // Every branch selects the same six columns in the same order with the same
                // aliases, which UNION ALL needs to stack them into one result.
                lcSqlcommand = "SELECT br.boo_booknumbr as booknumbr";                
                lcSqlcommand = lcSqlcommand + ", br.boo_whencrtd as invoicedate";
                lcSqlcommand = lcSqlcommand + ", br.boo_writcode as authorcode";
                lcSqlcommand = lcSqlcommand + ", br.boo_prntcode as publishercode";
                // listprice falls back to boo_netprice only when boo_ourprice is null or zero:
                // ourprice 250 and netprice 300 give 250; ourprice null or 0 and netprice 300 give
                // 300; both null give 0.00.
                lcSqlcommand = lcSqlcommand + ", (CASE WHEN NVL(br.boo_ourprice, 0.00) = 0.00 THEN NVL(br.boo_netprice, 0.00) ELSE NVL(br.boo_ourprice, 0.00) END) listprice";
                lcSqlcommand = lcSqlcommand + ", NVL(br.boo_discount,0) discount";
                lcSqlcommand = lcSqlcommand + " FROM ts45054_tempfiles.lit030pf br ";
                // A row qualifies only when boo_rate_chrg is 'Y' and boo_whennull is null, in this
                // branch and in each branch below.
                lcSqlcommand = lcSqlcommand + " WHERE br.boo_rate_cntd = '01'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_rate_chrg = 'Y'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whennull is NULL";
                // The dates arrive as dd-MM-yyyy strings, and To_date reads them back in the same
                // day-month-year order; BETWEEN includes both ends.
                lcSqlcommand = lcSqlcommand + " AND br.boo_whencrtd BETWEEN To_date(:startdate,'dd-MM-YYYY') AND To_date(:enddate,'dd-MM-YYYY')";
                lcSqlcommand = lcSqlcommand + " AND br.boo_dept_code = :firmnumber";
                lcSqlcommand = lcSqlcommand + " AND br.boo_curr_code = :exchangecode";
                lcSqlcommand = lcSqlcommand + " AND br.boo_type = :booktypecode";
                // The doubled backslashes become \( and \) in the SQL text, so each pattern
                // matches a literal bracketed tag. A name containing "(EBOOK)" is dropped, while a
                // name containing EBOOK without the brackets is kept.
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OC\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(DUMMY\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(JOURNAL\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(EBOOK\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OA\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(HLENS\\)')";
                // UNION ALL does not remove duplicates, so the same book number found in both
                // lit030pf and lit030phl under rate code '01' appears once for each table.
                lcSqlcommand = lcSqlcommand + " UNION ALL ";
                lcSqlcommand = lcSqlcommand + "SELECT br.boo_booknumbr as booknumbr";                
                lcSqlcommand = lcSqlcommand + ",br.boo_whencrtd as invoicedate";
                lcSqlcommand = lcSqlcommand + ",br.boo_writcode as authorcode";
                lcSqlcommand = lcSqlcommand + ",br.boo_prntcode as publishercode";
                lcSqlcommand = lcSqlcommand + ",(CASE WHEN NVL(br.boo_ourprice,0.00) = 0.00 THEN NVL(br.boo_netprice,0.00) ELSE NVL(br.boo_ourprice,0.00) END) listprice";
                lcSqlcommand = lcSqlcommand + ",NVL(br.boo_discount,0) discount";                
                lcSqlcommand = lcSqlcommand + " FROM ts45054_tempfiles.lit030pf br ";
                // Same filters as the first branch; only the rate code differs.
                lcSqlcommand = lcSqlcommand + " WHERE br.boo_rate_cntd = '06'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_rate_chrg = 'Y'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whennull is NULL";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whencrtd BETWEEN To_date(:startdate,'dd-MM-YYYY') AND To_date(:enddate,'dd-MM-YYYY')";
                lcSqlcommand = lcSqlcommand + " AND br.boo_dept_code = :firmnumber";
                lcSqlcommand = lcSqlcommand + " AND br.boo_curr_code = :exchangecode";
                lcSqlcommand = lcSqlcommand + " AND br.boo_type = :booktypecode";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OC\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(DUMMY\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(JOURNAL\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(EBOOK\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OA\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(HLENS\\)')";
                lcSqlcommand = lcSqlcommand + " UNION ALL ";
                lcSqlcommand = lcSqlcommand + "SELECT br.boo_booknumbr as booknumbr";                
                lcSqlcommand = lcSqlcommand + ",br.boo_whencrtd as invoicedate";
                lcSqlcommand = lcSqlcommand + ",br.boo_writcode as authorcode";
                lcSqlcommand = lcSqlcommand + ",br.boo_prntcode as publishercode";
                lcSqlcommand = lcSqlcommand + ",(CASE WHEN NVL(br.boo_ourprice,0.00) = 0.00 THEN NVL(br.boo_netprice,0.00) ELSE NVL(br.boo_ourprice,0.00) END) listprice";
                lcSqlcommand = lcSqlcommand + ",NVL(br.boo_discount,0) discount";                
                lcSqlcommand = lcSqlcommand + " FROM ts45054_tempfiles.lit030pf br ";
                lcSqlcommand = lcSqlcommand + " WHERE br.boo_rate_cntd = '07'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_rate_chrg = 'Y'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whennull is NULL";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whencrtd BETWEEN To_date(:startdate,'dd-MM-YYYY') AND To_date(:enddate,'dd-MM-YYYY')";
                lcSqlcommand = lcSqlcommand + " AND br.boo_dept_code = :firmnumber";
                lcSqlcommand = lcSqlcommand + " AND br.boo_curr_code = :exchangecode";
                lcSqlcommand = lcSqlcommand + " AND br.boo_type = :booktypecode";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OC\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(DUMMY\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(JOURNAL\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(EBOOK\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OA\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(HLENS\\)')";
                lcSqlcommand = lcSqlcommand + " UNION ALL ";
                lcSqlcommand = lcSqlcommand + "SELECT br.boo_booknumbr as booknumbr";                
                lcSqlcommand = lcSqlcommand + ",br.boo_whencrtd as invoicedate";
                lcSqlcommand = lcSqlcommand + ",br.boo_writcode as authorcode";
                lcSqlcommand = lcSqlcommand + ",br.boo_prntcode as publishercode";
                lcSqlcommand = lcSqlcommand + ",(CASE WHEN NVL(br.boo_ourprice,0.00) = 0.00 THEN NVL(br.boo_netprice,0.00) ELSE NVL(br.boo_ourprice,0.00) END) listprice";
                lcSqlcommand = lcSqlcommand + ",NVL(br.boo_discount,0) discount";                
                lcSqlcommand = lcSqlcommand + " FROM ts45054_tempfiles.lit030pf br ";
                lcSqlcommand = lcSqlcommand + " WHERE br.boo_rate_cntd = '08'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_rate_chrg = 'Y'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whennull is NULL";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whencrtd BETWEEN To_date(:startdate,'dd-MM-YYYY') AND To_date(:enddate,'dd-MM-YYYY')";
                lcSqlcommand = lcSqlcommand + " AND br.boo_dept_code = :firmnumber";
                lcSqlcommand = lcSqlcommand + " AND br.boo_curr_code = :exchangecode";
                lcSqlcommand = lcSqlcommand + " AND br.boo_type = :booktypecode";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OC\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(DUMMY\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(JOURNAL\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(EBOOK\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OA\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(HLENS\\)')";
                lcSqlcommand = lcSqlcommand + " UNION ALL ";
                lcSqlcommand = lcSqlcommand + "SELECT br.boo_booknumbr as booknumbr";                
                lcSqlcommand = lcSqlcommand + ",br.boo_whencrtd as invoicedate";
                lcSqlcommand = lcSqlcommand + ",br.boo_writcode as authorcode";
                lcSqlcommand = lcSqlcommand + ",br.boo_prntcode as publishercode";
                lcSqlcommand = lcSqlcommand + ",(CASE WHEN NVL(br.boo_ourprice,0.00) = 0.00 THEN NVL(br.boo_netprice,0.00) ELSE NVL(br.boo_ourprice,0.00) END) listprice";
                lcSqlcommand = lcSqlcommand + ",NVL(br.boo_discount,0) discount";                
                // The last branch reads lit030phl instead of lit030pf and uses rate code '01'
                // again.
                lcSqlcommand = lcSqlcommand + " FROM ts45054_tempfiles.lit030phl br ";
                lcSqlcommand = lcSqlcommand + " WHERE br.boo_rate_cntd = '01'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_rate_chrg = 'Y'";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whennull is NULL";
                lcSqlcommand = lcSqlcommand + " AND br.boo_whencrtd BETWEEN To_date(:startdate,'dd-MM-YYYY') AND To_date(:enddate,'dd-MM-YYYY')";
                lcSqlcommand = lcSqlcommand + " AND br.boo_dept_code = :firmnumber";
                lcSqlcommand = lcSqlcommand + " AND br.boo_curr_code = :exchangecode";
                lcSqlcommand = lcSqlcommand + " AND br.boo_type = :booktypecode";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OC\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(DUMMY\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(JOURNAL\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(EBOOK\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(OA\\)')";
                lcSqlcommand = lcSqlcommand + " AND NOT REGEXP_LIKE(br.boo_bookname,'\\(HLENS\\)')";

                // The adapter is kept on loVelmera and replaces any adapter stored there by an
                // earlier call.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                // Each placeholder appears five times in the SQL, once per branch. With
                // BindByName, ODP.NET matches parameters by name, so the five Add calls below
                // cover all 25 occurrences. With the default positional binding, the command would
                // expect one value for each occurrence, in order.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                // Formatting with InvariantCulture gives a two-digit day, a two-digit month and a
                // four-digit year on any machine culture, which matches the 'dd-MM-YYYY' mask in
                // To_date. Only the date part is sent, so any time of day on tdStartdate or
                // tdEnddate is dropped.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("startdate", tdStartdate.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture));
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("enddate", tdEnddate.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture));
                // The firm comes from loVelmera.gcFirmnumber, not from the method's arguments.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", loVelmera.gcFirmnumber);
                // Both codes are compared as they are against the currency and type columns;
                // nothing here trims them or changes their case.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("exchangecode", tcExchangecode);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("booktypecode", tcBooktypecode);
                // Fill runs the query on the already open connection and leaves it open, which is
                // why both branches below close it themselves.
                int result = loVelmera.moDataadapter.Fill(loDatatable);

                // An empty result is reported as null, not as an empty table, so callers must test
                // for null rather than for zero rows.
                if (loDatatable.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No Records Found";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }
                else
                {
                    // gcErrormessage is set on success too, here to a text ending with the row
                    // count; for example, 12 rows give a count of 12.
                    loVelmera.gcErrormessage = "Reocrds Exists.Count : " + loDatatable.Rows.Count.ToString();
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return loDatatable;
                }
            }
            catch (Exception ex)
            {
                #region Assembly

                lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, "line"))
                {
                    // The first check only asks whether "line" appears somewhere after the start.
                    // The parse then takes the digits from the first ":line N" match, and TryParse
                    // leaves 0 if that match is empty.
                    if (Regex.Match(ex.StackTrace, "line").Index > 0)
                        int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnLinenumber);
                }

                // The message names the class, the method found through reflection and the parsed
                // line, and replaces whatever gcErrormessage held before.
                loVelmera.gcErrormessage = "Error message : " + ex.Message + Environment.NewLine +
                                            "Class Name : " + nameof(cashjournal) +
                                            ",Method Name :" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " +
                                            ", Line Number : " + lnLinenumber;
                // The log entry receives the method name, the raw stack trace, the composed
                // message, the firm, the user id and the SQL text built so far.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace,
                                                           loVelmera.gcErrormessage, loVelmera.gcFirmnumber,
                                                           loVelmera.gcUserid, lcSqlcommand);

                #endregion
                // Closing here gives the same exit state as the normal paths: the connection is
                // closed on every return after the first check.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return null;
            }
        }

    }
}
