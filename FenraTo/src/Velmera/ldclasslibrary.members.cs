using System;
using System.Data;
using System.IO;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

namespace Velmera
{
    /// <summary>
    /// Members of the session class that the legacy libraries and DAL call and no file of the first
    /// commit holds, written from their callers. Failures follow the class's own convention: the
    /// method returns null/false/0 and leaves the reason in gcErrormessage ("ERROR     : ...").
    /// </summary>
    public partial class ldclasslibrary
    {
        public int gnFirmnum;
        public string gclanguage = string.Empty;
        public string gcProductcode = string.Empty;
        public string gcDatabaseName = string.Empty;
        public string gcOrdertable = string.Empty;
        public string gcFirmtable = string.Empty;
        public string gcFirm_fldn = string.Empty;
        public string gcRootbranchid = string.Empty;
        public string gcApplicationname = string.Empty;
        public string gcDbopenmessage = string.Empty;
        public string gcN0a = string.Empty;
        public string gcFp1 = string.Empty;

        /// <summary>The product's "gsSoft_..." resource strings (hidden: not in the source).</summary>
        public ldresourcemanager myResourceManager = new ldresourcemanager();

        /// <summary>The product's numbered session messages (hidden: not in the source).</summary>
        public ldmessagetable gcMessages = new ldmessagetable();

        /// <summary>The product's numbered application event messages (hidden: not in the source).</summary>
        public static string AppEventMessages(int tnMessageno)
        {
            throw new NotSupportedException(HiddenStringTable.Message("ldclasslibrary.AppEventMessages"));
        }

        /// <summary>The product's language constants by number (hidden: not in the source).</summary>
        public object Getlanguageconstant(int tnConstantno, string tcLanguage, int tnFirmnum)
        {
            throw new NotSupportedException(HiddenStringTable.Message("ldclasslibrary.Getlanguageconstant"));
        }

        /// <summary>
        /// Runs one SELECT over the session connection and returns its rows; the values the text
        /// names are bound from taParameters by name. null with gcErrormessage set on failure.
        /// </summary>
        public DataTable Ld_Datatable(string tcSqlstatement, params OracleParameter[] taParameters)
        {
            try
            {
                DataTable loTable = new DataTable();
                OracleDataAdapter loAdapter = new OracleDataAdapter(tcSqlstatement, gcConn);
                loAdapter.SelectCommand.BindByName = true;
                foreach (OracleParameter loParameter in taParameters)
                {
                    loAdapter.SelectCommand.Parameters.Add(loParameter);
                }
                loAdapter.Fill(loTable);
                return loTable;
            }
            catch (Exception ex)
            {
                gcErrormessage = "ERROR     : " + ex.Message + Environment.NewLine + "FUNCTION  : " + MethodBase.GetCurrentMethod().Name;
                return null;
            }
        }

        /// <summary>
        /// "SELECT columns FROM table [WHERE ...] [ORDER BY ...]" for the master readers, which
        /// pass the column list, where and order clauses as text. The where text may come with or
        /// without its WHERE, or start with AND; blank columns read every column.
        /// </summary>
        internal DataTable Ld_Select(string tcTable, string tcColumns, string tcWhere, string tcOrder, string tcAlias, params OracleParameter[] taParameters)
        {
            string lcSql = "SELECT " + (string.IsNullOrWhiteSpace(tcColumns) ? "*" : tcColumns.Trim()) + " FROM " + tcTable + Whereclause(tcWhere);
            if (!string.IsNullOrWhiteSpace(tcOrder))
            {
                string lcOrder = tcOrder.Trim();
                lcSql += lcOrder.StartsWith("ORDER ", StringComparison.OrdinalIgnoreCase) ? " " + lcOrder : " ORDER BY " + lcOrder;
            }
            DataTable loTable = Ld_Datatable(lcSql, taParameters);
            if (loTable != null && !string.IsNullOrWhiteSpace(tcAlias))
            {
                loTable.TableName = tcAlias.Trim();
            }
            return loTable;
        }

        /// <summary>The where text of a caller as a clause: "" when blank, else WHERE ... .</summary>
        internal static string Whereclause(string tcWhere)
        {
            string lcWhere = (tcWhere ?? string.Empty).Trim();
            if (lcWhere.Length == 0) return string.Empty;
            if (lcWhere.StartsWith("WHERE ", StringComparison.OrdinalIgnoreCase) || lcWhere.StartsWith("ORDER ", StringComparison.OrdinalIgnoreCase)) return " " + lcWhere;
            if (lcWhere.StartsWith("AND ", StringComparison.OrdinalIgnoreCase) || lcWhere.StartsWith("OR ", StringComparison.OrdinalIgnoreCase)) return " WHERE 1=1 " + lcWhere;
            return " WHERE " + lcWhere;
        }

        /// <summary>
        /// The SQL text that limits rows to the logged-in operator's branch, sub-branches or codes,
        /// starting with " and " (llAndcondition) or " where ": the same rule DAL's
        /// DalBranchManagerDashBoard.Loginoperatorfilter applies to a session. Only branch ids that
        /// start with F (other than FIJA) are narrowed. With sub-HO rights (gnSubho 1) the clause is
        /// an OR list of prefix matches on gaSubbranchho, up to the first blank entry, and a family,
        /// sub-family, dealer, team leader, introducer or relationship filter adds
        /// " and (" code = ... OR ... ")" on gaSubbranchcode (empno for software type 1, dlrid for
        /// the others, nothing for 0); without them it is an exact match on gcBranchcode.
        /// </summary>
        public string Loginoperatorfilter(String tcTablename, String tcFieldname, Int32 tnSoftwaretype, Boolean llAndcondition)
        {
            String lcstr = String.Empty;
            String lcsubStr = String.Empty;

            if (gcBranchid.Substring(0, 1) == "F" && gcBranchid != "FIJA")
            {
                if (gnSubho == 1)
                {
                    lcstr = llAndcondition ? " and " : " where ";
                    for (int lnCounter = 0; lnCounter <= gaSubbranchho.Length - 1; lnCounter++)
                    {
                        lcstr = lcstr + tcTablename + "." + tcFieldname + " like '" + gaSubbranchho[lnCounter].Trim() + "%'";
                        if (lnCounter + 1 <= gaSubbranchho.Length - 1)
                        {
                            if (gaSubbranchho[lnCounter + 1].Trim() != String.Empty)
                            {
                                lcstr += " OR ";
                            }
                            else
                            {
                                lcstr += " ";
                                break;
                            }
                        }
                    }
                    if (gnFamilyfilter == 1 || gnSubFamilyfilter == 1 || gnDealerfilter == 1 || gnTeamleaderfilter == 1 || gnIntroducerfilter == 1 || gnRelationshipfilter == 1)
                    {
                        if (tnSoftwaretype != 0)
                        {
                            String lcCodefield = tnSoftwaretype == 1 ? "empno" : "dlrid";
                            lcsubStr = lcsubStr + " and (";
                            for (int lnCounter = 0; lnCounter <= gaSubbranchcode.Length - 1; lnCounter++)
                            {
                                lcsubStr = lcsubStr + lcCodefield + " = '" + gaSubbranchcode[lnCounter] + "'";
                                if (lnCounter + 1 <= gaSubbranchcode.Length - 1)
                                {
                                    if (gaSubbranchcode[lnCounter + 1].Trim() != String.Empty)
                                    {
                                        lcsubStr += " OR ";
                                    }
                                    else
                                    {
                                        lcsubStr += " ";
                                        break;
                                    }
                                }
                            }
                            lcsubStr += ") ";
                        }
                    }
                }
                else
                {
                    lcstr = (llAndcondition ? " and " : " where ") + tcTablename + "." + tcFieldname + " = '" + gcBranchcode + "'";
                }
            }

            return lcstr + lcsubStr;
        }

        /// <summary>Creates the folder (and its parents) when missing; false with gcErrormessage on failure.</summary>
        public bool Createdirectory(string tcPath)
        {
            try
            {
                if (!Directory.Exists(tcPath))
                {
                    Directory.CreateDirectory(tcPath);
                }
                return true;
            }
            catch (Exception ex)
            {
                gcErrormessage = "ERROR     : " + ex.Message + Environment.NewLine + "FUNCTION  : " + MethodBase.GetCurrentMethod().Name;
                return false;
            }
        }

        /// <summary>
        /// 1 when the period tdStartdate..tdEnddate lies in the financial year tdYearstart..tdYearend,
        /// else 0 with the reason in gcErrormessage.
        /// </summary>
        public int datecheck(DateTime tdStartdate, DateTime tdEnddate, DateTime tdYearstart, DateTime tdYearend)
        {
            if (tdStartdate.Date > tdEnddate.Date)
            {
                gcErrormessage = "ERROR     : Start date " + tdStartdate.ToString("dd/MM/yyyy") + " is after end date " + tdEnddate.ToString("dd/MM/yyyy");
                return 0;
            }
            if (tdStartdate.Date < tdYearstart.Date || tdEnddate.Date > tdYearend.Date)
            {
                gcErrormessage = "ERROR     : Dates must lie between " + tdYearstart.ToString("dd/MM/yyyy") + " and " + tdYearend.ToString("dd/MM/yyyy");
                return 0;
            }
            return 1;
        }

        /// <summary>The firm's setup parameters (SETUPPARAMETERS) of the session's firm.</summary>
        public DataTable getsetupparameters(int tnDatasessionid, int tnAngleselection)
        {
            return Ld_Select("SETUPPARAMETERS", "*", "FIRMNUMBER = :firmnumber", string.Empty, string.Empty, new OracleParameter("firmnumber", gcFirmnumber));
        }

        /// <summary>
        /// Lock state of a settlement (tnVallan above 0) or of a finance date (LOCKSTATUS): the
        /// lock flag tcFieldname of the firm's row for the exchange and book type (all when blank)
        /// and tcDbfalias module (when given). 1 when it may run (no row, or the flag is blank, 0 or
        /// N), 0 when it is locked or the state can't be read (reason in gcErrormessage).
        /// </summary>
        public int checklockstatus(string tcFieldname, string tcExchange, string tcBooktypecode, int tnVallan, string tcDbfalias, DateTime tdFinancedate, bool tlFinance)
        {
            System.Collections.Generic.List<OracleParameter> laParameters = new System.Collections.Generic.List<OracleParameter>();
            string lcWhere = "FIRMNUMBER = :firmnumber";
            laParameters.Add(new OracleParameter("firmnumber", gcFirmnumber));
            if (!string.IsNullOrWhiteSpace(tcExchange))
            {
                lcWhere += " AND EXCHANGECODE = :exchangecode";
                laParameters.Add(new OracleParameter("exchangecode", tcExchange.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(tcBooktypecode))
            {
                lcWhere += " AND BOOKTYPECODE = :booktypecode";
                laParameters.Add(new OracleParameter("booktypecode", tcBooktypecode.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(tcDbfalias))
            {
                lcWhere += " AND MODULE = :module";
                laParameters.Add(new OracleParameter("module", tcDbfalias.Trim()));
            }
            if (tnVallan > 0 && !tlFinance)
            {
                lcWhere += " AND SETTLEMENTNO = :settlementno";
                laParameters.Add(new OracleParameter("settlementno", tnVallan));
            }
            else
            {
                lcWhere += " AND LOCKDATE = :lockdate";
                laParameters.Add(new OracleParameter("lockdate", tdFinancedate.Date));
            }
            DataTable loLocks = Ld_Select("LOCKSTATUS", tcFieldname, lcWhere, string.Empty, string.Empty, laParameters.ToArray());
            if (loLocks == null) return 0;
            foreach (DataRow loRow in loLocks.Rows)
            {
                string lcFlag = Convert.ToString(loRow[0]).Trim();
                if (lcFlag.Length != 0 && lcFlag != "0" && !lcFlag.Equals("N", StringComparison.OrdinalIgnoreCase))
                {
                    gcErrormessage = "ERROR     : " + tcFieldname + " is locked";
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// The client security rows (CLIENTSECURITY) of the session's firm, plus the caller's where
        /// text and order, merged into toTable.
        /// </summary>
        public DataTable ClientSecurity(DataTable toTable, int tnAngleselection, int tnDatasessionid, string tcDbfalias, int tnSelection, string tcWhere, bool tlAll, int tnOffset, string tcOrder)
        {
            string lcWhere = "FIRMNUMBER = :firmnumber";
            if (!string.IsNullOrWhiteSpace(tcWhere)) lcWhere += " AND " + tcWhere;
            DataTable loTable = Ld_Select("CLIENTSECURITY", "*", lcWhere, tcOrder, tcDbfalias, new OracleParameter("firmnumber", gcFirmnumber));
            if (loTable == null) return null;
            DataTable loResult = toTable ?? new DataTable();
            loResult.Merge(loTable);
            return loResult;
        }

        /// <summary>The scrip master rows (COMPANY) of an exchange; gcErrormessage starts with "OK" on success.</summary>
        public DataTable CompanyForExchange_Booktype(string tcExchangecode, string tcBooktypecode, int tnSettlement, string tcColumns, int tnAngleselection, int tnDatasessionid, string tcWhere, int tnSelection)
        {
            string lcWhere = "EXCHANGECODE = :exchangecode";
            if (!string.IsNullOrWhiteSpace(tcWhere)) lcWhere += " AND " + tcWhere;
            DataTable loTable = Ld_Select("COMPANY", string.Empty, lcWhere, string.Empty, string.Empty, new OracleParameter("exchangecode", (tcExchangecode ?? string.Empty).Trim()));
            if (loTable != null) gcErrormessage = "OK";
            return loTable;
        }

        /// <summary>
        /// Records an imported or exported file with its counts, size and time (USERIMPORTFILES).
        /// Returns "OK" or the error text, which is also left in gcErrormessage.
        /// </summary>
        public string setUserImportFilesstat(DateTime tdTransactiondate, string tcProcess, string tcFilename, string tcExchangecode, string tcBooktypecode, int tnSettlement, long tnReadcount, long tnProcessedcount, long tnFilesize, DateTime tdFiletime)
        {
            try
            {
                OracleCommand loCommand = new OracleCommand("INSERT INTO USERIMPORTFILES (FIRMNUMBER, USERID, TRANSACTIONDATE, PROCESSNAME, FILENAME, EXCHANGECODE, BOOKTYPECODE, SETTLEMENTNO, READCOUNT, PROCESSEDCOUNT, FILESIZE, FILETIME) VALUES (:firmnumber, :userid, :transactiondate, :processname, :filename, :exchangecode, :booktypecode, :settlementno, :readcount, :processedcount, :filesize, :filetime)", gcConn);
                loCommand.BindByName = true;
                loCommand.Parameters.Add("firmnumber", gcFirmnumber);
                loCommand.Parameters.Add("userid", gcUserid);
                loCommand.Parameters.Add("transactiondate", tdTransactiondate.Date);
                loCommand.Parameters.Add("processname", tcProcess);
                loCommand.Parameters.Add("filename", tcFilename);
                loCommand.Parameters.Add("exchangecode", tcExchangecode);
                loCommand.Parameters.Add("booktypecode", tcBooktypecode);
                loCommand.Parameters.Add("settlementno", tnSettlement);
                loCommand.Parameters.Add("readcount", tnReadcount);
                loCommand.Parameters.Add("processedcount", tnProcessedcount);
                loCommand.Parameters.Add("filesize", tnFilesize);
                loCommand.Parameters.Add("filetime", tdFiletime);
                loCommand.ExecuteNonQuery();
                return "OK";
            }
            catch (Exception ex)
            {
                gcErrormessage = "ERROR     : " + ex.Message + Environment.NewLine + "FUNCTION  : " + MethodBase.GetCurrentMethod().Name;
                return gcErrormessage;
            }
        }
    }
}
