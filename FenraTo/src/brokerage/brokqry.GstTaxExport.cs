/*
 * Builds two tilde-delimited text exports from XML data files and returns the table read from the
 * third file. The first file gets one line per row of tcXmlfile that has a Party, then one per row
 * of tcJvXmlfile that has a MetalAc, all through one writer. The second file gets one line per row
 * of tcB2cxmlfile. The shared connection in loVelmera is not used for queries, but it is closed on
 * every exit after the open check, and failures come back as null with the reason in
 * gcErrormessage.
 */
using System;
using System.Data.OleDb;
using System.Data;
using Velmera;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Net.Mail;
using System.Linq.Expressions;
using System.Net.Mime;


namespace brokerage
{
    public partial class brokqry
    {        
        public DataTable Gsttaxexport(ldclasslibrary loVelmera, string tcXmlfile, out string tcOutputfile, string tcFilepath, int tnAngleselection, string tcJvXmlfile, string tcB2cxmlfile, out string tcB2coutputfile)
        {

            // The out parameters are cleared first so that early returns hand back empty names. A
            // failure after the first file is closed still leaves tcOutputfile set, even though
            // null is returned.
            tcOutputfile = string.Empty;
            tcB2coutputfile = string.Empty;

            try
            {

                // When the connection is not open, this returns before any file work without
                // trying to close it.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "DATABASE CONNECTION NOT OPEN";
                    return null;
                }

                // On a 32-bit operating system the check is skipped and processing goes on.
                if (Environment.Is64BitOperatingSystem) //Get value true or false using Environment methods               
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "THIS APPLICATION REQUIRES 64 BIT USER MODE. PLEASE CHANGE IIS APP POOL AND SET 32 BIT MODE TO FALSE";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                string lcFilepath = String.Empty;
                string lcOutputfile = String.Empty;
                bool llResult = false;

                if (!File.Exists(tcXmlfile))
                {
                    loVelmera.gcErrormessage = "FILE " + tcXmlfile + " DOES NOT EXIT TO READ";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                
                // File names are appended straight to this folder with no separator, so a supplied
                // path must end with one. GetTempPath already does.
                if (tcFilepath.Trim() == "")
                {
                    lcFilepath = System.IO.Path.GetTempPath();
                }
                else
                {
                    lcFilepath = tcFilepath.Trim();
                }
                
                // Both output names use a timestamp accurate to the second, so they are told apart
                // only by their prefixes.
                lcOutputfile = lcFilepath + "GstTaxExport1_" + DateTime.Now.ToString("ddMMyyHHmmss") + ".txt";
                // If the folder can't be made, this returns null. Whatever message Createdirectory
                // sets is left in place.
                llResult = loVelmera.Createdirectory(lcFilepath);
                if (!llResult)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                System.Data.DataTable loDatatable = new DataTable();
                // DataTable.ReadXml needs the file to carry its schema. Each input file is loaded
                // whole into memory.
                loDatatable.ReadXml(tcXmlfile);

                StreamWriter loWriter = null;

                loWriter = new StreamWriter(lcOutputfile);
                loWriter.WriteLine("AcName~AcType~TransDate~BillAmt~HsnCol~TransType~Party~Naration~Transno~Transvlu");

                for (int counter = 0; counter <= loDatatable.Rows.Count - 1; counter++)
                {
                    // The date is converted before the Party check, so an unreadable TransDate
                    // aborts the export even on a row that would be skipped. A DBNull in any
                    // converted column goes to the catch block in the same way.
                    DateTime ldBilldate = Convert.ToDateTime(loDatatable.Rows[counter]["TransDate"]);
                    if (!string.IsNullOrEmpty(Convert.ToString(loDatatable.Rows[counter]["Party"])))
                    {
                        // The amount is taken from the first nonzero choice. If BillAmount is
                        // nonzero, that value is used. Otherwise CGSTAMT plus NetWt, then SGSTAMT
                        // plus NetWt, and 0 when all three are zero. For example, BillAmount 0,
                        // CGSTAMT 9 and NetWt 100 give 109.
                        double lnTotalamount = 0;
                        if (Convert.ToDouble(loDatatable.Rows[counter]["BillAmount"]) != 0)
                        {
                            lnTotalamount = Convert.ToDouble(loDatatable.Rows[counter]["BillAmount"]);
                        }
                        else if (Convert.ToDouble(loDatatable.Rows[counter]["CGSTAMT"]) != 0)
                        {
                            lnTotalamount = Convert.ToDouble(loDatatable.Rows[counter]["CGSTAMT"]) + Convert.ToDouble(loDatatable.Rows[counter]["NetWt"]);
                        }
                        else if (Convert.ToDouble(loDatatable.Rows[counter]["SGSTAMT"]) != 0)
                        {
                            lnTotalamount = Convert.ToDouble(loDatatable.Rows[counter]["SGSTAMT"]) + Convert.ToDouble(loDatatable.Rows[counter]["NetWt"]);
                        }

                        // Each value is followed by a "~3" field: Party, AcCode, the date as
                        // yyyyMMdd, then NETWT+VATAMT+TOTALGSTAMT+OTHERAMT1..4, then TransNo, then
                        // the amount chosen above, then NETWT+VATAMT+TOTALGSTAMT. The line holds
                        // 14 fields against the ten header names.
                        loWriter.WriteLine(Convert.ToString(loDatatable.Rows[counter]["Party"]).Trim() + "~" + "3" + "~" + Convert.ToString(loDatatable.Rows[counter]["AcCode"]).Trim() + "~" + "3" + "~" + ldBilldate.ToString("yyyyMMdd") + "~" + "3" + "~" + Convert.ToString(Convert.ToDouble(loDatatable.Rows[counter]["NETWT"]) + Convert.ToDouble(loDatatable.Rows[counter]["VATAMT"]) + Convert.ToDouble(loDatatable.Rows[counter]["TOTALGSTAMT"]) + Convert.ToDouble(loDatatable.Rows[counter]["OTHERAMT1"]) + Convert.ToDouble(loDatatable.Rows[counter]["OTHERAMT2"]) + Convert.ToDouble(loDatatable.Rows[counter]["OTHERAMT3"]) + Convert.ToDouble(loDatatable.Rows[counter]["OTHERAMT4"])) + "~" + "3" + "~" + Convert.ToString(loDatatable.Rows[counter]["TransNo"]).Trim() + "~" + "3" + "~" + (lnTotalamount) + "~" + "3" + "~" + Convert.ToString(Convert.ToDouble(loDatatable.Rows[counter]["NETWT"]) + Convert.ToDouble(loDatatable.Rows[counter]["VATAMT"]) + Convert.ToDouble(loDatatable.Rows[counter]["TOTALGSTAMT"])) + "~" + "3");
                    }
                }

                /* ITEM LEVEL FILL */
                loDatatable = new System.Data.DataTable();
                // The second source table replaces the first, and its lines go on into the same
                // open writer.
                loDatatable.ReadXml(tcJvXmlfile);

                for (int counter = 0; counter <= loDatatable.Rows.Count - 1; counter++)
                {
                    DateTime ldBilldate = Convert.ToDateTime(loDatatable.Rows[counter]["RtnDate"]);
                    if (!string.IsNullOrEmpty(Convert.ToString(loDatatable.Rows[counter]["MetalAc"])))
                    {
                        // This has the same layout as the party lines, using MetalAc and RtnDate.
                        // The fourth value is NETWT plus the four charge columns, and the sixth is
                        // NETWT minus them. For example, NETWT 100 with charges 5, 2, 1 and 2
                        // gives 110 and 90.
                        loWriter.WriteLine(Convert.ToString(loDatatable.Rows[counter]["MetalAc"]).Trim() + "~" + "3" + "~" + Convert.ToString(loDatatable.Rows[counter]["AcCode"]).Trim() + "~" + "3" + "~" + ldBilldate.ToString("yyyyMMdd") + "~" + "3" + "~" + Convert.ToString(Convert.ToDouble(loDatatable.Rows[counter]["NETWT"]) + Convert.ToDouble(loDatatable.Rows[counter]["ConvAmount"]) + Convert.ToDouble(loDatatable.Rows[counter]["ExtraAmount"]) + Convert.ToDouble(loDatatable.Rows[counter]["WastageAmt"]) + Convert.ToDouble(loDatatable.Rows[counter]["MCAmt"])) + "~" + "3" + "~" + Convert.ToString(loDatatable.Rows[counter]["TransNo"]).Trim() + "~" + "3" + "~" + Convert.ToString(Convert.ToDouble(loDatatable.Rows[counter]["NETWT"]) - (Convert.ToDouble(loDatatable.Rows[counter]["ConvAmount"]) + Convert.ToDouble(loDatatable.Rows[counter]["ExtraAmount"]) + Convert.ToDouble(loDatatable.Rows[counter]["WastageAmt"]) + Convert.ToDouble(loDatatable.Rows[counter]["MCAmt"]))) + "~" + "3");
                    }
                }

                if (loWriter != null)
                {
                    loWriter.Close();
                }

                // The first name is only published once its writer is closed and both source
                // tables have been written.
                tcOutputfile = lcOutputfile;

                /* ITEM LEVEL FILL END*/

                loDatatable = new DataTable();
                // This table is also the return value, so callers get the rows read from
                // tcB2cxmlfile.
                loDatatable.ReadXml(tcB2cxmlfile);

                lcOutputfile = lcFilepath + "GstTaxExport2_" + DateTime.Now.ToString("ddMMyyHHmmss") + ".txt";
                loWriter = new StreamWriter(lcOutputfile);
                loWriter.WriteLine("HSNCode~TOTVALUE~CGSTRATE~CGSTAMT~SGSTRATE~SGSTAMT~IGSTRATE~IGSTAMT");

                for (int counter = 0; counter <= loDatatable.Rows.Count - 1; counter++)
                {
                    // Each line holds a fixed first field, TransNo, NETWT+VATAMT+TOTALGSTAMT, and
                    // then a fixed "4~0~4~0~4~0~4" tail, whatever the row contains.
                    loWriter.WriteLine("85171200" + "~" + Convert.ToString(loDatatable.Rows[counter]["TransNo"]).Trim() + "~" + Convert.ToString(Convert.ToDouble(loDatatable.Rows[counter]["NETWT"]) + Convert.ToDouble(loDatatable.Rows[counter]["VATAMT"]) + Convert.ToDouble(loDatatable.Rows[counter]["TOTALGSTAMT"])) + "~" + "4" + "~0~" + "4" + "~0~" + "4" + "~0~" + "4");
                }

                if (loWriter != null)
                {
                    loWriter.Close();
                }

                // Both output names are set only when this point is reached.
                tcB2coutputfile = lcOutputfile;

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loDatatable;
            }
            catch (Exception ex)
            {
                int lncolon = 0;

                // Takes the line number from the stack trace text; it stays 0 when the trace has
                // no ":line " (for example, with no PDB). The digits after the first ":line " are
                // read.
                if (Regex.IsMatch(ex.StackTrace, ":line "))
                {
                    // The index must be past the start of the trace text before the digits are
                    // parsed. A failed parse leaves lncolon at 0.
                    if (Regex.Match(ex.StackTrace, ":line ").Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lncolon);
                    }
                }

                // GetCurrentMethod returns this method's own name, so the message names
                // Gsttaxexport together with the parsed line.
                loVelmera.gcErrormessage = "ERROR MESSAGE : " + ex.Message + Environment.NewLine + "METHOD NAME : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " LINE NO : " + lncolon;

                // The log call gets the full stack trace and the composed message under the firm
                // number.
                loVelmera.WriteToErrorLog("GstTaxExport", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", "");

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Any writer still open when the exception happened is not closed here.
                return null;
            }
        }        
    }
}
