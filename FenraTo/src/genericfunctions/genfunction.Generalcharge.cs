/*
 * Turns general-charge entries read from an XML file into a pipe-delimited journal file, one
 * voucher per invoice row, with separate GST charge lines. The XML rows are first netted per
 * account into signed amounts. These are array-bound into a staging table, and a stored procedure
 * runs after them. An invoice query is then built from fragments and filled. Each nonzero
 * IB_TOTALAMT row gets a voucher number from SYSVOUCHERPARAM, an account line, and later its
 * offset and GST lines. All state is shared through the loVelmera object (connection, data
 * adapter, error message). Every exit closes that connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns a copy of the invoice table on success, or null with loVelmera.gcErrormessage
        /// set. On success tcOutputfile names the written journal file. The connection in
        /// loVelmera.gcConn must already be open and is closed on every return path, so a caller
        /// has to reopen it before the next database call.
        /// </summary>
        public DataTable generalcharge(Velmera.ldclasslibrary loVelmera, int tnDatasessionid, string tcFilepath,
            string tcSeriescode, string tcSeriestag, string tcExchcode, string tcNarrationline1,
            string tcNarrationline2, string tcNarrationline3, string tcNarrationline4,
            string tcSpecialjv, string tcOffsetaccount, DateTime tdJournaldate, string tcSpecialbooktypecode,
            int tnSpecialvallan, out string tcOutputfile, string tcCgstchargecode, string tcSgstchargecode,
            string tcIgstchargecode, string tcUgstchargecode, string tcServicestate, string tcXmlFileName)
        {
            string lcsql = string.Empty;

            // The one command object serves both the array-bound staging insert and the
            // stored-procedure call that follows it.
            OracleCommand loCommand = loVelmera.gcConn.CreateCommand();
            
            try
            {
                // Assigning the out parameter first lets every early return leave it null. The
                // catch block assigns it again because the compiler cannot count on this
                // assignment having run.
                tcOutputfile = null;
                // The method never opens the connection itself. A closed connection is reported
                // and nothing else is done.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Database connection problem, reopen the database connection";
                    return null;
                }

                bool lb64 = Environment.Is64BitOperatingSystem;
                bool lb64pro = Environment.Is64BitProcess;

                // Only a 32-bit process on a 64-bit operating system is refused. A 32-bit OS or a
                // 64-bit process passes this check.
                if (lb64)
                {
                    if (lb64pro == false)
                    {
                        loVelmera.gcErrormessage = "Exe is running on 32bit platform. OperstingsApp 64 Is Not Supported. Run the Exe on Native 64 bit platform.";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // ReadXml infers the table's columns from the file. Later steps read Amt, Accode
                // and DC from each row, so a file without them fails in the catch block.
                if (File.Exists(tcXmlFileName) == false)
                {
                    loVelmera.gcErrormessage = "File not found in " + tcXmlFileName + ", Couldn't generate XMLFILE";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                DataTable loDatatable_1 = new DataTable();
                loDatatable_1.ReadXml(tcXmlFileName);

                // The four GST charge codes are checked in a fixed order (CGST, SGST, IGST, UGST),
                // and only the first empty one is reported. Each is needed because every voucher
                // may write a line against it.
                if (string.IsNullOrEmpty(tcCgstchargecode))
                {
                    loVelmera.gcErrormessage = "CGST Charge code empty or not defined";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcSgstchargecode))
                {
                    loVelmera.gcErrormessage = "SGST Charge code empty or not defined";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcIgstchargecode))
                {
                    loVelmera.gcErrormessage = "IGST Charge code empty or not defined";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcUgstchargecode))
                {
                    loVelmera.gcErrormessage = "UGST Charge code empty or not defined";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                string path;
                // A blank or all-space path falls back to the system temp folder. A null
                // tcFilepath makes Trim throw, which lands in the catch block.
                if (tcFilepath.Trim() == "")
                {
                    path = Path.GetTempPath();
                }
                else
                {
                    path = tcFilepath.Trim();
                }
                // A false result returns null without any message being set here, so
                // gcErrormessage keeps whatever Createdirectory left in it.
                bool llDirectorycreated = loVelmera.Createdirectory(path);
                if (llDirectorycreated == false)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }


                // Nets the XML rows per account. Debits are added, and every other DC value is
                // subtracted. Rows with Amt 0 are skipped. Example: (A, D, 100), (A, C, 30), (B,
                // C, 50) gives loAccodecluster [A, B] and loAmtcluster [70, -50]. The two lists
                // stay index-aligned because a new code and its first amount are always added
                // together.
                bool lbValidnarration = false;
                List<string> loAccodecluster = new List<string>();
                List<double> loAmtcluster = new List<double>();
                int jOccuracc;
                for (int i = 0; i <= loDatatable_1.Rows.Count - 1; i++)
                {
                    if (Convert.ToDouble(loDatatable_1.Rows[i]["Amt"]) != 0)
                    {
                        lbValidnarration = true;
                        jOccuracc = loAccodecluster.IndexOf(Convert.ToString(loDatatable_1.Rows[i]["Accode"]));

                        if (jOccuracc < 0)
                        {
                            loAccodecluster.Add(Convert.ToString(loDatatable_1.Rows[i]["Accode"]));
                            if (Convert.ToString(loDatatable_1.Rows[i]["DC"]) == "D")
                            {
                                loAmtcluster.Add(Convert.ToDouble(loDatatable_1.Rows[i]["Amt"]));
                            }
                            else
                            {
                                loAmtcluster.Add(Convert.ToDouble(loDatatable_1.Rows[i]["Amt"]) * -1);
                            }
                        }
                        else
                        {
                            if (Convert.ToString(loDatatable_1.Rows[i]["DC"]) == "D")
                            {
                                loAmtcluster[jOccuracc] += Convert.ToDouble(loDatatable_1.Rows[i]["Amt"]);
                            }
                            else
                            {
                                loAmtcluster[jOccuracc] -= Convert.ToDouble(loDatatable_1.Rows[i]["Amt"]);
                            }
                        }
                    }
                }
                // Set only when some row has a nonzero Amt, so a file whose amounts are all zero
                // stops here.
                if (!lbValidnarration)
                {
                    loVelmera.gcErrormessage = "No entry detail found";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                if (loAccodecluster.Count != 0)
                {
                    // The account code is bound as a 10-character Char input. The amount is bound
                    // as Double, one element per netted account.
                    var paramAccode = new OracleParameter(":ACcode", OracleDbType.Char, (object)10, System.Data.ParameterDirection.Input);
                    var paramAmt = new OracleParameter(":amount", OracleDbType.Double);

                    lcsql = " INSERT INTO TXN_GENERALPURPOSE_CLUSTERACC (  AC_CODE,CLUSTERAMT ) SELECT COLUMN_VALUE AC_CODE,:amount FROM  " +
                        "   TABLE( ArrayList_pkg.tab_pnumber( :ACcode ))";
                    loCommand.CommandText = lcsql;
                    loCommand.CommandType = System.Data.CommandType.Text;
                    loCommand.BindByName = true;
                    // With ArrayBindCount equal to the list length, the single INSERT runs once
                    // per array element. Element k of the code array pairs with element k of the
                    // amount array, so two accounts give two staged rows.
                    loCommand.ArrayBindCount = Convert.ToInt32(loAccodecluster.Count());
                    paramAccode.Value = loAccodecluster.ToArray();
                    paramAmt.Value = loAmtcluster.ToArray();

                    loCommand.Parameters.Clear();
                    loCommand.Parameters.Add(paramAccode);
                    loCommand.Parameters.Add(paramAmt);

                    int Lnclusterinsert = loCommand.ExecuteNonQuery();
                    // The procedure runs only after the staged rows are inserted. The parameters
                    // are cleared and ArrayBindCount is reset to 0 so that it executes once, with
                    // no leftover array binding.
                    loCommand.CommandText = "PROCEDURE_GENERALCHARGE_CLUSTERACC";
                    loCommand.Parameters.Clear();
                    loCommand.ArrayBindCount = 0;
                    loCommand.CommandType = CommandType.StoredProcedure;
                    int LNCLUSTERPROC = loCommand.ExecuteNonQuery();
                }

                string serieswithfeildseperator = "";
                string serieswithoutfeildseperator = "";
                // Branch-filter text is built only when gcBranchid starts with "@" and is not
                // "@ALLBRANCHID@". With sub-branch head-office mode off (gnSubho not 1), a
                // single-branch tuple is made from gcBranchcode instead.
                if (loVelmera.gcBranchid != null)
                {
                    if (loVelmera.gcBranchid.Substring(0, 1) == "@")
                    {
                        if (loVelmera.gcBranchid != "@ALLBRANCHID@")
                        {
                            if (loVelmera.gnSubho == 1)
                            {
                                int i = 0;
                                // With more than 75 sub-branches and no individual login, the list
                                // is replaced by a tuple holding the firm number and user id.
                                if (loVelmera.gaSubbranchho.Length > 75 && loVelmera.gnIndividuallogin != 1)
                                {
                                    serieswithfeildseperator = " ( ";
                                    serieswithfeildseperator = serieswithfeildseperator + "'" + loVelmera.gcFirmnumber + "',' USER ID:','" + loVelmera.gcUserid + "','" + "');";
                                    serieswithfeildseperator = serieswithfeildseperator + " ";
                                }
                                else
                                {
                                    serieswithfeildseperator = " ( ";
                                    // Each sub-branch is quoted and followed by a comma. A "/" is
                                    // added before each non-blank next entry, and ")" plus a stop
                                    // when the next entry is blank. Example: ['B1','B2',''] gives
                                    // " ( 'B1',/'B2',)". If no blank entry follows, no closing
                                    // parenthesis is added.
                                    for (i = 0; i <= (loVelmera.gaSubbranchho.Length - 1); i += 1)
                                    {
                                        serieswithfeildseperator = serieswithfeildseperator + "'" + loVelmera.gaSubbranchho[i] + "'" + ",";
                                        if ((i + 1) <= (loVelmera.gaSubbranchho.Length - 1))
                                        {
                                            if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                            {
                                                serieswithfeildseperator = serieswithfeildseperator + "/";
                                            }
                                            else
                                            {
                                                serieswithfeildseperator = serieswithfeildseperator + ")";
                                                break;
                                            }
                                        }
                                    }

                                    // One clause is built per sub-branch code. Its column comes
                                    // from the first set flag in this order: family, sub-family,
                                    // dealer, current dealer, cross dealer, team leader,
                                    // introducer; BY_BRANCHCODE is the default. The cross-dealer
                                    // case tests both IBDEALERCODE and BY_BRANCHCODE.
                                    if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        i = 0;
                                        serieswithoutfeildseperator += " ( ";
                                        for (i = 0; i <= (loVelmera.gaSubbranchcode.Length - 1); i += 1)
                                        {
                                            if (loVelmera.gnFamilyfilter == 1)
                                            {
                                                serieswithoutfeildseperator = serieswithoutfeildseperator + "BYFAMILYCODE = '" + loVelmera.gaSubbranchcode[i] + "'" + " OR ";
                                            }
                                            else if (loVelmera.gnSubFamilyfilter == 1)
                                            {
                                                serieswithoutfeildseperator = serieswithoutfeildseperator + "BYSUBFAMILYCODE = '" + loVelmera.gaSubbranchcode[i] + "'" + " OR ";
                                            }
                                            else if (loVelmera.gnDealerfilter == 1)
                                            {
                                                serieswithoutfeildseperator = serieswithoutfeildseperator + "IBDEALERCODE = '" + loVelmera.gaSubbranchcode[i] + "'" + " OR ";
                                            }
                                            else if (loVelmera.gnCurDealerfilter == 1)
                                            {
                                                serieswithoutfeildseperator = serieswithoutfeildseperator + "F_CURRENTSTATIONCODE = '" + loVelmera.gaSubbranchcode[i] + "'" + " OR ";
                                            }
                                            else if (loVelmera.gnCrossdealerfilter == 1)
                                            {
                                                serieswithoutfeildseperator = serieswithoutfeildseperator + "IBDEALERCODE = '" + loVelmera.gaSubbranchcode[i] + "' OR BY_BRANCHCODE = '" + loVelmera.gaSubbranchcode[i] + "'" + " OR ";
                                            }
                                            else if (loVelmera.gnTeamleaderfilter == 1)
                                            {
                                                serieswithoutfeildseperator = serieswithoutfeildseperator + "TEAMLEADERCODE = '" + loVelmera.gaSubbranchcode[i] + "'" + " OR ";
                                            }
                                            else if (loVelmera.gnIntroducerfilter == 1)
                                            {
                                                serieswithoutfeildseperator = serieswithoutfeildseperator + "INTRODUCERNAME = '" + loVelmera.gaSubbranchcode[i] + "'" + " OR ";
                                            }
                                            else
                                            {
                                                serieswithoutfeildseperator = serieswithoutfeildseperator + "BY_BRANCHCODE = '" + loVelmera.gaSubbranchcode[i] + "'" + " OR ";
                                            }

                                            // Same separator rule as the list above: "/" before a
                                            // non-blank next code, ")" and a stop at the first
                                            // blank one.
                                            if ((i + 1) <= (loVelmera.gaSubbranchcode.Length - 1))
                                            {
                                                if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                                {
                                                    serieswithoutfeildseperator = serieswithoutfeildseperator + "/";
                                                }
                                                else
                                                {
                                                    serieswithoutfeildseperator = serieswithoutfeildseperator + ")";
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                serieswithfeildseperator = " ( " + "'" + loVelmera.gcBranchcode + "'" + "); ";

                            }
                        }
                    }
                }

                // The invoice query is assembled piece by piece. An empty or null tcServicestate
                // selects the first variant; otherwise the second variant, with tcServicestate
                // spliced into it several times.
                lcsql = string.Empty;
                lcsql += "";
                lcsql += "";
                lcsql += "";
                lcsql += "";
                lcsql += "";
                lcsql += "";
                lcsql += "";
                lcsql += "";
                lcsql += "";
                lcsql += "";

                if (string.IsNullOrEmpty(tcServicestate))
                {
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                }
                else 
                {
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                }

                lcsql += "";
                lcsql += "";
                lcsql += "";
                // The firm number is inserted as text at three points of the query.
                lcsql = lcsql + "" + loVelmera.gcFirmnumber + "";
                lcsql += "";
                lcsql += "";
                lcsql = lcsql + "" + loVelmera.gcFirmnumber + "";
                lcsql += "";
                lcsql += "";
                lcsql = lcsql + "" + loVelmera.gcFirmnumber + "";
                lcsql += "";

                // A second choice on tcServicestate appends one of two closing variants. Only the
                // non-empty case inserts the state value again.
                if (string.IsNullOrEmpty(tcServicestate))
                {
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                }
                else
                {
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql += "";
                    lcsql = lcsql + "" + tcServicestate + "";
                    lcsql += "";
                }

                lcsql += "";
                lcsql += "";


                // The adapter is stored on loVelmera.moDataadapter and is replaced later by the
                // voucher-number lookup. The result rows must carry IB_TOTALAMT, the four
                // INV_*PCENT columns, BILL_ACCODE and Accode.
                loVelmera.moDataadapter = new OracleDataAdapter(lcsql, loVelmera.gcConn);
                DataTable loDatatable_2 = new DataTable();

                loVelmera.moDataadapter.Fill(loDatatable_2);
                // No matching invoices is treated as failure, and no output file is created.
                if (loDatatable_2.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "No Details Found.";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // The name matters only to whoever uses the returned copy; the journal file does
                // not use it.
                loDatatable_2.TableName = "Invoices";

                DataTable tblSeriesCode = new DataTable();

                StreamWriter loStreamwriter = null;
                // The name is path, then "JV", then a ddMMMyyyyHHmmss stamp, then ".XML", joined
                // with no separator added. Two runs within the same second into one folder get the
                // same name. The content is pipe-delimited lines, not XML.
                string lcHessdrfilepath = path  + "JV" + (System.DateTime.Now.ToString("ddMMMyyyyHHmmss")) + ".XML";
                loStreamwriter = new StreamWriter(lcHessdrfilepath);

                string lcSeriescode = string.Empty;
                string lcVouchernumber = string.Empty;
                // These carry one voucher's pending totals from the row that sets them to the next
                // loop pass, or to the flush after the loop, where its balancing lines are
                // written.
                double lnSGSTAmount = 0;
                double lnCGSTAmount = 0;
                double lnIGSTAmount = 0;
                double lnUGSTAmount = 0;
                double lnbilltotalamount = 0;

                // Each pass first writes the previous voucher's offset and GST lines, using the
                // previous lcSeriescode, and only then takes a new number. Reversing that order
                // would file those lines under the new voucher. Every pass resets the totals, so
                // each nonzero row forms its own voucher.
                for (int i = 0; i <= loDatatable_2.Rows.Count - 1; i++)
                {
                    // The offset line takes the opposite side of the account line. A positive bill
                    // total is credited to tcOffsetaccount, a negative one debited.
                    if (lnbilltotalamount != 0)
                    {
                        loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcOffsetaccount + "|" + Math.Abs(lnbilltotalamount) + "|" + (lnbilltotalamount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                        lnbilltotalamount = 0;
                    }

                    // Each tax line goes to its charge code and its side follows its own sign. A
                    // zero amount writes no line.
                    if (lnCGSTAmount != 0)
                    {
                        loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcCgstchargecode + "|" + Math.Abs(lnCGSTAmount) + "|" + (lnCGSTAmount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                        lnCGSTAmount = 0;
                    }

                    if (lnSGSTAmount != 0)
                    {
                        loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcSgstchargecode + "|" + Math.Abs(lnSGSTAmount) + "|" + (lnSGSTAmount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                        lnSGSTAmount = 0;
                    }

                    if (lnIGSTAmount != 0)
                    {
                        loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcIgstchargecode + "|" + Math.Abs(lnIGSTAmount) + "|" + (lnIGSTAmount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                        lnIGSTAmount = 0;
                    }

                    if (lnUGSTAmount != 0)
                    {
                        loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" +  tcUgstchargecode + "|" + Math.Abs(lnUGSTAmount) + "|" + (lnUGSTAmount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                        lnUGSTAmount = 0;
                    }

                    // A new voucher number is fetched for the first row and for each nonzero row.
                    // A zero row after the first keeps the previous number and writes nothing.
                    if (i == 0 || Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]) != 0)
                    {
                        tblSeriesCode.Clear();
                        // FOR UPDATE locks the selected SYSVOUCHERPARAM rows until the surrounding
                        // transaction ends. The number read here is not changed by this method.
                        lcsql = "SELECT N_DOCNUM FROM SYSVOUCHERPARAM WHERE COMPANY_CODE = " + loVelmera.gcFirmnumber + "";
                        lcsql = lcsql + " AND STARTDT <= TO_DATE('" + loVelmera.gcFinancialyear + "" + tcSeriescode + "" + tcSeriestag + "' FOR UPDATE";
                        loVelmera.moDataadapter = new OracleDataAdapter(lcsql, loVelmera.gcConn);
                        loVelmera.moDataadapter.Fill(tblSeriesCode);
                        // The writer is closed before returning, so the partly written file is
                        // released. tcOutputfile stays null, so the caller is not given that file.
                        if (tblSeriesCode.Rows.Count == 0)
                        {
                            if (loStreamwriter != null)
                            {
                                loStreamwriter.Close();
                            }
                            loVelmera.gcErrormessage = "Voucher numbering master setup not found";
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                        }
                        int lnvoucherno = Convert.ToInt32(tblSeriesCode.Rows[0]["N_DOCNUM"]);
                        string laulvocno = lnvoucherno.ToString().Trim();

                        // The series code is padded to 5 characters and the number zero-filled to
                        // 7. Example: series "JV" with N_DOCNUM 42 gives "JV   0000042". A series
                        // code longer than 5 is kept whole, so the result is longer.
                        lcSeriescode = "" + tcSeriescode.PadRight(5, ' ') + laulvocno.PadLeft(7, '0');

                        // BILL_ACCODE is written as the voucher-number field on every line of this
                        // voucher, including its later offset and GST lines.
                        lcVouchernumber = Convert.ToString(loDatatable_2.Rows[i]["BILL_ACCODE"]);
                    }

                    if (Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]) != 0)
                    {
                        lnbilltotalamount += Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]);
                        // Each tax is percent times amount over 100, rounded to 2 decimals.
                        // Example: IB_TOTALAMT 1000 with CGST 9 and SGST 9 gives 90 each, and the
                        // account line becomes 1000 + 90 + 90 = 1180 debit. On the next pass the
                        // flush writes offset 1000, CGST 90 and SGST 90 as credits.
                        lnCGSTAmount += Math.Round((Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]) * Convert.ToDouble(loDatatable_2.Rows[i]["INV_CGSTPCENT"]) / 100), 2);
                        lnSGSTAmount += Math.Round((Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]) * Convert.ToDouble(loDatatable_2.Rows[i]["INV_SGSTPCENT"]) / 100), 2);
                        lnIGSTAmount += Math.Round((Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]) * Convert.ToDouble(loDatatable_2.Rows[i]["INV_IGSTPCENT"]) / 100), 2);
                        lnUGSTAmount += Math.Round((Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]) * Convert.ToDouble(loDatatable_2.Rows[i]["INV_UGSTPCENT"]) / 100), 2);


                        // The amount is the absolute sum of the bill amount and all four taxes. A
                        // positive bill is a debit and a negative one a credit. Example: -1000 at
                        // 9% CGST and SGST gives 1180 C, with offset 1000 D and taxes 90 D.
                        loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" +
                            tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + Convert.ToString(loDatatable_2.Rows[i]["Accode"]) +
                            "|" + Convert.ToString(Math.Abs(Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]) + lnCGSTAmount + lnSGSTAmount + lnIGSTAmount + lnUGSTAmount)) + "|" + (Convert.ToDouble(loDatatable_2.Rows[i]["IB_TOTALAMT"]) > 0 ? "D" : "C") + "|" +
                            tcNarrationline1 + "|" + tcNarrationline2 + "|" +
                            tcNarrationline3 + "|" + tcNarrationline4 + "|" );
                    }
                }

                // Writes the balancing lines of the last voucher, which no later loop pass exists
                // to flush. The lines reuse the last lcSeriescode and lcVouchernumber.
                if (lnbilltotalamount != 0)
                {
                    loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcOffsetaccount + "|" + Math.Abs(lnbilltotalamount) + "|" + (lnbilltotalamount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                }

                if (lnCGSTAmount != 0)
                {
                    // In this final flush every tax line takes its C/D side from the sign of the
                    // bill total rather than its own sign.
                    loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcCgstchargecode + "|" + Math.Abs(lnCGSTAmount) + "|" + (lnbilltotalamount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                }

                if (lnSGSTAmount != 0)
                {
                    loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcSgstchargecode + "|" + Math.Abs(lnSGSTAmount) + "|" + (lnbilltotalamount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                }

                if (lnIGSTAmount != 0)
                {
                    loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcIgstchargecode + "|" + Math.Abs(lnIGSTAmount) + "|" + (lnbilltotalamount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                }

                if (lnUGSTAmount != 0)
                {
                    loStreamwriter.WriteLine(lcSeriescode + "|" + tdJournaldate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|" + tnSpecialvallan + "|" + tcSpecialbooktypecode + "|" + lcVouchernumber + "|" + tcSpecialjv + "|" + tcUgstchargecode + "|" + Math.Abs(lnUGSTAmount) + "|" + (lnbilltotalamount > 0 ? "C" : "D") + "|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
                }



                // The writer is not in a using block, so it must be closed here for the lines to
                // reach the file before its path is returned.
                if (loStreamwriter != null)
                {
                    loStreamwriter.Close();
                }

                // The output path is published only after the file is fully written and closed.
                tcOutputfile = lcHessdrfilepath;

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Even on success gcErrormessage is overwritten, here with the invoice row count.
                // The returned table is a fresh copy made through the default view.
                loVelmera.gcErrormessage = "No Of Row(s) : " + loDatatable_2.Rows.Count;
                return (loDatatable_2.DefaultView.ToTable());


            }
            catch (Exception ex)
            {
                string laErrormsg;
                laErrormsg = string.Empty;

                // When the stack trace has a ":line N" marker after its start, the text from six
                // characters past the first "line" in the trace is appended to the message.
                if (Regex.IsMatch(ex.StackTrace, @"\d:line \d+"))
                    if (Regex.Match(ex.StackTrace, @"\d:line \d+").Index > 0)
                        laErrormsg = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line", 0) + 6)));

                loVelmera.gcErrormessage = "ERRORAT? " + ex.Message + Environment.NewLine + "FuncName? " + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + laErrormsg; 
                // The last SQL text held in lcsql is logged with the error. That may be the
                // staging insert, the invoice query or the voucher lookup, depending on where the
                // failure happened.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "0", lcsql);

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // A failure never returns a file path, even when the journal file was created
                // before the exception.
                tcOutputfile = null;
                return null;
            }

        }
    }
}
