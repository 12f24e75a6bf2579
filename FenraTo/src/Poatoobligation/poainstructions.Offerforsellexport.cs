/*
 * Exports unauthorised sell-enabled stock deals for one date, a comma-separated set of scrip codes
 * and one exchange code to a text file, and returns the rows it wrote. The method first checks
 * process bitness and that the shared connection on loVelmera is open. It then picks an output
 * folder and builds optional branch lists from the session flags on loVelmera. It runs a bound
 * Oracle query into a DataTable and writes one line per row, pipe-delimited to a .txt for the "MF"
 * operation and comma-delimited to a .csv otherwise. Results and failures are reported through
 * loVelmera.gcErrormessage, and every return after the first check closes the connection if it is
 * still open.
 */
using System;
using System.IO;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Poatoobligation
{
    public partial class poainstructions
    {
        public DataTable Offerforsellexport(DateTime tdPoadate, string tcScripfilter, Velmera.ldclasslibrary loVelmera, string tcExchangecode, string tcExchangeoperation, string tcFilepath, out string tcOutputfile)
        {
            // An out parameter must be assigned on every path, so it starts as null and is set to
            // the real path only after the file has been written.
            tcOutputfile = null;
            // A 32-bit process on a 64-bit OS is rejected with C_LD207 before any work is done,
            // and the connection is closed. A 64-bit process, or any process on a 32-bit OS,
            // carries on.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = ConstClass.C_LD207;
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
            }

            // The connection is not opened here; the caller must open loVelmera.gcConn first, or
            // the method returns null with C_LD1.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = ConstClass.C_LD1;
                return null;
            }

            DataTable loDt = new DataTable();
            // Declared outside the try so the catch block can log the SQL text; it is still empty
            // if the failure comes before the query is built.
            string lcWstr = string.Empty;

            try
            {
                string lcPath;

                // A blank or whitespace-only path falls back to the user temp folder. A null
                // tcFilepath throws here and ends in the catch block.
                if (tcFilepath.Trim() == "")
                {
                    lcPath = Path.GetTempPath();
                }
                else
                {
                    lcPath = tcFilepath.Trim();
                }

                // Createdirectory's result gates the export: false closes the connection and
                // returns null without setting any new error message here.
                bool lnOutputfileDelete = loVelmera.Createdirectory(lcPath);
                if (!lnOutputfileDelete)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                string lcBranchcode = string.Empty;
                string lcSubhocode = string.Empty;


                //Filter based subho
                if (loVelmera.gcBranchid.Substring(0, 1) == "P")
                {
                    if (loVelmera.gcBranchid != "PHO")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            int lnI = 0;
                            // Builds a quoted list from gaSubbranchho and stops at the first blank
                            // entry. For example {"B1","B2",""} gives "('B1','B2')": after 'B1'
                            // the next entry is non-blank, so a comma is added; after 'B2' the
                            // next entry is blank, so ")" closes the list and the loop breaks. A
                            // list with no blank entry is closed after its last element.
                            lcSubhocode = "(";

                            for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
                            {
                                lcSubhocode = lcSubhocode + "'" + loVelmera.gaSubbranchho[lnI] + "'";

                                if (lnI + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnI + 1].Trim() != string.Empty)
                                    {
                                        lcSubhocode = lcSubhocode + ",";
                                    }
                                    else
                                    {
                                        lcSubhocode = lcSubhocode + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcSubhocode = lcSubhocode + ")";
                                }
                            }

                            // A second list, built from gaSubbranchcode, is added only when at
                            // least one of the seven filter flags equals 1. Every branch of the
                            // flag chain below appends the same quoted code, so the flag only
                            // decides whether the list is built at all. It stops at the first
                            // blank entry in the same way.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                lnI = 0;
                                lcBranchcode = lcBranchcode + "(";

                                for (lnI = 0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcBranchcode = lcBranchcode + "'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcBranchcode = lcBranchcode + "'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcBranchcode = lcBranchcode + "'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcBranchcode = lcBranchcode + "'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcBranchcode = lcBranchcode + "'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcBranchcode = lcBranchcode + "'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }
                                    else
                                    {
                                        lcBranchcode = lcBranchcode + "'" + loVelmera.gaSubbranchcode[lnI] + "'";
                                    }

                                    if (lnI + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnI + 1].Trim() != string.Empty)
                                        {
                                            lcBranchcode = lcBranchcode + ",";
                                        }
                                        else
                                        {
                                            lcBranchcode = lcBranchcode + ")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchcode = lcBranchcode + ")";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When gnSubho is not 1, the list holds only the session's own
                            // gcBranchcode, for example "('X')".
                            lcSubhocode = "('" + loVelmera.gcBranchcode + "'" + ")";
                        }
                    }
                }

                // Each comma-separated scrip becomes its own named bind placeholder. For example
                // "A,B" yields ":scrip0,:scrip1", bound later to "A" and "B". Values are not
                // trimmed, so "A, B" binds " B" with its leading space.
                string[] laScrips = tcScripfilter.Split(',');
                string lcScripparams = string.Empty;
                for (int lnS = 0; lnS <= laScrips.Length - 1; lnS++)
                {
                    if (lnS > 0)
                    {
                        lcScripparams = lcScripparams + ",";
                    }
                    lcScripparams = lcScripparams + ":scrip" + lnS.ToString();
                }

                lcWstr = string.Empty;
                lcWstr += "SELECT T.SCRIP_ISIN, T.SCRIP_CODE,M.AVAILQTY, M.T0010S2STOCKDEALSLOTSIZE AS SELLSLOTSIZE, ";
                lcWstr += "T.TRADEDCLEARINGSEGMENT, T.SETTLEMENT_TYPE, T.SCRIP_GROUP, T.SCRIP_SERIES, T.SCRIP_NAME, ";
                lcWstr += "NVL(M.T0010S2STOCKDEALPRICE, 0) AS SCHEME_ROW_SELECTED, II.DES_VALUE_NAME AS INVENTORYTYPE_DESCRIPTION, ";
                lcWstr += "M.SCHEME_FLAG, M.T0010S2INVFORMCODE, M.T0010S2TRFFORMCODEOUT, M.DPID, M.CLIENTCODE, M.BOID, ";
                lcWstr += "M.T0010S2STOCKDEALDATE, ";
                lcWstr += "M.SCHEME_CODE, C.SCHEME_NAME, D.DP_NAME, P.EXCH_CODE, P.EXM_EXCH_VALUE, M.SCHEME_SLOTSIZE, ";
                lcWstr += "A.PARENT_CODE AS SCHEMEFAMILY_CODE, SA.PARENT_CODE AS SCHEMESUBFAMILY_CODE, ";
                lcWstr += "B.DESCRIPTION AS SCHEMEFAMILY_NAME, B1.DESCRIPTION AS SCHEMESUBFAMILY_NAME ";
                lcWstr += "FROM T0010S2STOCKDEALS M ";
                lcWstr += "LEFT OUTER JOIN T0060SCHEME C ON M.SCHEME_CODE = C.SCHEME_CODE ";
                lcWstr += "LEFT OUTER JOIN T0040SCHEMEASSOCIATION A ON C.SCHEME_CODE = A.CHILD_CODE AND A.ASSOCIATION_TYPE = 'FA' AND A.BRANCH_CODE = A.PARENT_CODE ";
                lcWstr += "LEFT OUTER JOIN T0040SCHEMEASSOCIATION SA ON C.SCHEME_CODE = SA.CHILD_CODE AND SA.ASSOCIATION_TYPE = 'FA' AND A.BRANCH_CODE = A.PARENT_CODE AND A.PARENT_CODE = SA.CHILD_CODE ";
                lcWstr += "LEFT OUTER JOIN T0040FAMILYGROUP B ON A.PARENT_CODE = B.FM_SCHEME_CODE ";
                lcWstr += "LEFT OUTER JOIN T0040FAMILYGROUP B1 ON SA.PARENT_CODE = B1.FM_SCHEME_CODE ";
                lcWstr += "LEFT OUTER JOIN T0110DEPOSITORY D ON M.DPID = D.DP_CODE ";
                lcWstr += "LEFT OUTER JOIN T0020SCRIP T ON M.SCRIP_CODE = T.SCRIP_CODE LEFT OUTER JOIN T0080SCRIPEXCHANGE P ON M.SCRIP_CODE = P.SCRIP_CODE ";
                // The firm number is used both in this join and in the WHERE clause, and both read
                // the single "firmnumber" parameter.
                lcWstr = lcWstr + "LEFT OUTER JOIN T9999DESCRIPTIONHIERARCHY II ON M.INSTRUMENTTYPE = II.DES_VALUE_CODE AND II.DES_CATEGORY_CODE = 'INVELE'  AND II.DES_COMPANY_CODE = :firmnumber";
                lcWstr += "  AND II.DES_LANG_CODE = 'EN' ";
                // The branch lists are appended as built, directly after the firm-number
                // condition.
                lcWstr = lcWstr + "WHERE M.FIRM_NUMBER = :firmnumber" + lcSubhocode + lcBranchcode;
                // The deal date is embedded as text in the culture's "dd-MMM-yyyy" form and parsed
                // back by Oracle with 'dd-Mon-yyyy', so only the calendar day is compared. Rows
                // must be sell-enabled ('E') and have no authorisation date.
                lcWstr = lcWstr + " AND M.SELLENABLE='E' AND M.T0010S2STOCKDEALAUTHDATE IS NULL AND M.T0010S2STOCKDEALDATE = To_Date('" + tdPoadate.ToString("dd-MMM-yyyy") + "'" + ", 'dd-Mon-yyyy') ";
                lcWstr = lcWstr + "AND T.SCRIP_CODE IN (" + lcScripparams + ") ";
                lcWstr = lcWstr + "AND P.EXCH_CODE = :exchangecode";
                lcWstr += " ORDER BY T0010S2STOCKDEALDATE, SCHEMEFAMILY_CODE, SCHEMESUBFAMILY_CODE";

                OracleCommand loCommand = new OracleCommand(lcWstr, loVelmera.gcConn);
                // ODP.NET binds by position unless BindByName is set. Binding by name lets one
                // "firmnumber" parameter satisfy both of its occurrences and matches each
                // ":scripN" to its value regardless of order.
                loCommand.BindByName = true;
                loCommand.Parameters.Add(new OracleParameter("firmnumber", loVelmera.gcFirmnumber ?? string.Empty));
                loCommand.Parameters.Add(new OracleParameter("exchangecode", tcExchangecode ?? string.Empty));
                for (int lnS = 0; lnS <= laScrips.Length - 1; lnS++)
                {
                    loCommand.Parameters.Add(new OracleParameter("scrip" + lnS.ToString(), laScrips[lnS]));
                }

                // The adapter is stored on loVelmera rather than kept local, so it stays reachable
                // through the shared object after this call.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                int lnR = loVelmera.moDataadapter.Fill(loDt);
                // An empty result sets C_LD17721 and returns null without creating any file.
                if (loDt.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    loVelmera.gcErrormessage = ConstClass.C_LD17721;
                    return null;
                }

                StreamWriter wr = null;
                string lcOutputfile = string.Empty;

                // The file name comes from the trimmed operation code plus the current local time
                // to the second, for example "MF_Output_<dd-MM-yyyy_HHmmss>.txt" under lcPath. Two
                // exports of the same operation within one second produce the same name, and the
                // StreamWriter constructor overwrites an existing file.
                if (tcExchangeoperation.Trim() == "MF")
                {
                    lcOutputfile = lcPath + @"\" + tcExchangeoperation.Trim() + "_Output_" + DateTime.Now.ToString("dd-MM-yyyy_HHmmss") + ".txt";
                }
                else
                {
                    lcOutputfile = lcPath + @"\" + tcExchangeoperation.Trim() + "_Output_" + DateTime.Now.ToString("dd-MM-yyyy_HHmmss") + ".csv";
                }

                wr = new StreamWriter(lcOutputfile);

                for (int i = 0; i <= loDt.Rows.Count - 1; i++)
                {
                    if (tcExchangeoperation.Trim() == "MF")
                    {
                        // The "MF" layout is ISIN|product|investment option|dividend
                        // option|quantity, terminated by "@". Only the first three fields are
                        // trimmed.
                        wr.WriteLine(Convert.ToString(loDt.Rows[i]["ISIN_CODE"]).Trim() + "|" + Convert.ToString(loDt.Rows[i]["M0171_PRODUCT_NAME"]).Trim() + "|" + Convert.ToString(loDt.Rows[i]["M0171_INVESTMENT_OPTION"]).Trim() + "|" + Convert.ToString(loDt.Rows[i]["M0171_DIVIDEND_OPTION"]) + "|" + Convert.ToString(loDt.Rows[i]["AVAILABLEQTY"]) + "@");
                    }
                    else
                    {
                        // The other operations use a different column order: ISIN, scrip code,
                        // dividend option, quantity, product name, investment option. Values are
                        // written untrimmed and unquoted.
                        wr.WriteLine(Convert.ToString(loDt.Rows[i]["ISIN_CODE"]) + "," + Convert.ToString(loDt.Rows[i]["SCRIP_CODE"]) + "," + Convert.ToString(loDt.Rows[i]["M0171_DIVIDEND_OPTION"]) + "," + Convert.ToString(loDt.Rows[i]["AVAILABLEQTY"]) + "," + Convert.ToString(loDt.Rows[i]["M0171_PRODUCT_NAME"]) + "," + Convert.ToString(loDt.Rows[i]["M0171_INVESTMENT_OPTION"]));
                    }
                }
                // Closing the writer flushes its buffer, so the file is complete before its path
                // is returned.
                if (wr != null)
                {
                    wr.Close();
                }

                tcOutputfile = lcOutputfile;

                // On success the message is C_LD9 followed by the row count, for example C_LD9 +
                // "12" for twelve rows.
                loVelmera.gcErrormessage = ConstClass.C_LD9 + loDt.Rows.Count.ToString();
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return loDt;
            }
            catch (Exception e)
            {
                int lnI = 0;
                // Pulls the first ":line N" number from the stack trace when one appears after the
                // start of the text. Otherwise lnI stays 0, for example when no debug symbols are
                // present.
                if (Regex.IsMatch(e.StackTrace, @":line \d"))
                {
                    if (Regex.Match(e.StackTrace, @":line \d").Index > 0)
                    {
                        lnI = Convert.ToInt32(Regex.Match(e.StackTrace, @":line (\d+)").Groups[1].Value);
                    }
                }

                // The user-facing message combines the exception text with the method name and the
                // extracted line number.
                loVelmera.gcErrormessage = ConstClass.C_LD4 + e.Message + Environment.NewLine + ConstClass.C_LD16 + MethodBase.GetCurrentMethod().Name + ConstClass.C_LD18 + lnI;

                // The log entry carries the stack trace, the message, the firm and user ids and
                // the SQL text built so far.
                loVelmera.WriteToErrorLog(ConstClass.C_LD17723, e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcWstr);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Every failure caught here returns null, and the reason is left in
                // loVelmera.gcErrormessage for the caller.
                return null;
            }
        }
    }
}
