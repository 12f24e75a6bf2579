/*
 * Reads company and party rows for the current firm and records new POA rows into the database,
 * using a shared Velmera.ldclasslibrary object that supplies an already open Oracle connection,
 * the firm number and user id, and receives the outcome text in gcErrormessage.
 * getCompanyListtable builds a SELECT over POAINDVTAX joined to lookup tables, filters it by firm,
 * transaction date and a caller-supplied condition, and fills a DataTable. setOfferforbuyupdate
 * loads a DataTable from an XML file, validates its NEWPOA rows and writes all qualifying ones
 * with a single array-bound INSERT ... SELECT inside one transaction. After the opening connection
 * check, each failure path in both methods closes the shared connection, so the caller must reopen
 * it before calling again.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using System.Dynamic;

namespace Poatoobligation
{
    #region "CLASS HEADER INFO"
    /// <summary>
    /// To get the company Details and to record the POA instructions
    /// </summary>
    #endregion
    public partial class poainstructions
    {
        #region "getCompanyListtable"
        /// <summary>
        /// Get the company details of the current firm valid on the transaction date
        /// </summary>
        /// <param name="tcMainstring">Additional filter condition</param>
        /// <returns>DataTable, or null on error</returns>
        public DataTable getCompanyListtable(int tnAngleselection, int tnDatasessionid, string tcMainstring, string tcSubstring, Velmera.ldclasslibrary loVelmera, DateTime tdTransactiondate)
        {
            // Declared outside the try so the catch block can pass the SQL text to the error log.
            string lcSqlcmd = string.Empty;
            try
            {
                // The method never opens the connection itself; if it is not open it returns null
                // with message code 1.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = Velmera.ldclasslibrary.AppEventMessages(1);
                    return null;
                }
                // On a 64-bit operating system a 32-bit process is refused with message code 205,
                // and the connection is closed.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = Velmera.ldclasslibrary.AppEventMessages(205);
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                }
                DataTable AngleListTable = new DataTable();

                // Empty-string literals for the name parts and the constant 'BA' ROLEID keep a
                // fixed set of result columns even though no table supplies those values.
                lcSqlcmd = "SELECT A.FILER4M43 ABSTRACTOROFFICEFILENO, A.FILER5M35 ABSTRACTARALEGACYFILENO, A.SF13AM3 COMPANYID, BSCO.DESCRIPTN ABSTRACTORCOMPANY, A.HAZARDAM2 PARTYTYPEID, CHZDR.DESCRIPTN PARTYTYPENAME, ";
                lcSqlcmd += "A.INDIVIDUALM56 FULLNAME,'' LASTNAME, '' FIRSTNAME,'' MIDDLENAME, '' PREFIX, '' COMPANYNAME, A.LOCATIONAM7 ADDRESSLINE1, A.LIMITSPR5 ADDRESSLINE2, A.ZIPCODEC1 CITY, A.INDUSTRIALR zipcode, ";
                lcSqlcmd += "FIRMMEMBERR5 STATE, POAMEMOR5 NAMECHANGEFROM, A.FILEACCSKR6 DATEOFBIRTH, A.INDIVIDUAL_TIN15 TAXPAYERID, BSST.USERNAME ABSTRACTORSTATE, CSMCD.DESCRIPTN GENDERNAME, A.PREFIXCD CODE, ";
                lcSqlcmd += "'BA' ROLEID ";
                lcSqlcmd += " FROM WCECURRENT.POAINDVTAX A ";
                // The INNER JOIN drops any row whose SF13AM3 has no match in CODBASCO, while the
                // LEFT JOINs keep rows with missing lookups and leave their description columns
                // null.
                lcSqlcmd += "INNER JOIN ESTSMMC.CODBASCO BSCO ON BSCO.AngleS_CD = A.SF13AM3 ";
                lcSqlcmd += "LEFT JOIN ESTSMMC.CODHAZARD CHZDR ON CHZDR.ID = A.HAZARDAM2 ";
                lcSqlcmd += "LEFT JOIN ESTSMMC.BASSTATE BSST ON BSST.STATECODED = A.FIRMMEMBERR6 ";
                lcSqlcmd += "LEFT JOIN ESTSMMC.CODSEXMIN CSMCD ON CSMCD.ID = A.GENDERKD ";
                // The firm number is bound as :FIRMNO below rather than being written into the
                // text.
                lcSqlcmd += "WHERE A.SF13AM3 = :FIRMNO ";
                lcSqlcmd += "AND ";
                // The transaction date is written into the SQL as eight-digit year-month-day text
                // and compared as text against TO_CHAR of the company's start and expiry columns.
                lcSqlcmd += "(TO_CHAR(BSCO.CONDATE) <= '" + tdTransactiondate.ToString("yyyyMMdd") + "') AND ";
                lcSqlcmd += "(TO_CHAR(BSCO.DATETIMESTEXP) >= '" + tdTransactiondate.ToString("yyyyMMdd") + "') AND ";
                // The caller's condition is appended verbatim after the trailing AND, so
                // tcMainstring must hold a complete SQL condition for the statement to parse.
                lcSqlcmd += " " + tcMainstring + " ";

                // The adapter is stored on the shared object, replacing any adapter left there by
                // an earlier call.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcmd, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("FIRMNO", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                int noofrows = loVelmera.moDataadapter.Fill(AngleListTable);
                // On success the message carries the number of rows fetched, for example "...
                // successfully 3".
                loVelmera.gcErrormessage = "Company Details fetched successfully " + AngleListTable.Rows.Count.ToString();
                return AngleListTable;
            }
            catch (Exception ex)
            {

                // Stays 0 unless the stack trace contains "at brirorex" past its first character
                // and the text six characters after that match starts with digits, which are then
                // parsed as the line number.
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, "at brirorex"))
                {
                    if (Regex.Match(ex.StackTrace, "at brirorex").Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf("at brirorex", 0) + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }

                loVelmera.gcErrormessage = "Processing error:" + ex.Message + Environment.NewLine + "Function:" + MethodBase.GetCurrentMethod().Name + " Line:" + lnLinenumber;
                // Logs under the "Order error" category together with the firm, the user and the
                // SQL text that was built.
                loVelmera.WriteToErrorLog("Order error", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSqlcmd);

                // Closing here means every exception leaves the shared connection closed.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return null;
            }
        }
        #endregion

        #region "setOfferforbuyupdate"
        /// <summary>
        /// Records the new POA rows read from the given xml file
        /// </summary>
        /// <param name="tcPoaxmlfile">Poa xml file to read</param>
        /// <returns></returns>
        public bool setOfferforbuyupdate(string tcPoaxmlfile, Velmera.ldclasslibrary loldclasslibrary, DateTime tdPoadate, bool tlNonPoa)
        {

            string lcSqlcmd = string.Empty;
            OracleCommand loCommand = loldclasslibrary.gcConn.CreateCommand();
            // Stays null until BeginTransaction runs, so the catch block rolls back only when a
            // transaction exists.
            OracleTransaction loOracletrans = null;

            int lnLinenumber = 0;


            try
            {
                if (loldclasslibrary.gcConn.State != ConnectionState.Open)
                {
                    loldclasslibrary.gcErrormessage = Velmera.ldclasslibrary.AppEventMessages(1);
                    return false;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loldclasslibrary.gcErrormessage = Velmera.ldclasslibrary.AppEventMessages(205);
                        if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                            loldclasslibrary.gcConn.Close();
                        return false;
                    }
                }
                // A missing file closes the connection and returns false before any transaction is
                // started.
                if (File.Exists(tcPoaxmlfile) == false)
                {
                    loldclasslibrary.gcErrormessage = "Given POA File :" + tcPoaxmlfile.Trim() + " not exists";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                        loldclasslibrary.gcConn.Close();
                    return false;
                }

                DataTable dt = new DataTable();
                // ReadXml loads both the schema and the rows from the file; the loop below expects
                // columns such as ACTIONFLAG, LIMITSQ9, AMOUNTAG and POAINDVID to be present.
                XmlReadMode loReadmode = dt.ReadXml(tcPoaxmlfile);

                bool isEntityFound = false;

                loCommand.CommandType = CommandType.Text;

                // The transaction starts before validation, so each rejected row must roll it back
                // before returning.
                loOracletrans = loldclasslibrary.gcConn.BeginTransaction();
                loCommand.Transaction = loOracletrans;

                // The six lists are parallel: element k of each comes from the same source row,
                // and array binding needs them all to have the same length.
                List<string> poaID = new List<string>();
                List<string> addressID = new List<string>();
                List<string> SCH_CD = new List<string>();
                List<string> LIN_NO = new List<string>();

                List<string> firstcapturecode = new List<string>();
                List<double> poamnt = new List<double>();


                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    // Rows whose ACTIONFLAG is anything other than NEWPOA are ignored entirely.
                    if (Convert.ToString(dt.Rows[i]["ACTIONFLAG"]) == "NEWPOA")
                    {
                        // One negative LIMITSQ9 anywhere aborts the whole file, so no row from it
                        // is inserted.
                        if (Convert.ToDouble(dt.Rows[i]["LIMITSQ9"]) < 0)
                        {
                            loldclasslibrary.gcErrormessage = "GIVEN AMOUNT NEGATIVE";
                            loOracletrans.Rollback();
                            if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                                loldclasslibrary.gcConn.Close();
                            return false;
                        }
                        // For POA rows the amount may not exceed the absolute AMOUNTAG; with
                        // AMOUNTAG -100, an amount of 150 is rejected because 150 > 100, while 80
                        // passes.
                        if (tlNonPoa == false)
                        {
                            if (Convert.ToDouble(dt.Rows[i]["LIMITSQ9"]) > Math.Abs(Convert.ToDouble(dt.Rows[i]["AMOUNTAG"])))
                            {
                                loldclasslibrary.gcErrormessage = "GIVEN POA AMOUNT IS GETTING GREATER THAN SELLER ANGLES BALANCE AMOUNT";
                                loOracletrans.Rollback();
                                if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                                    loldclasslibrary.gcConn.Close();
                                return false;
                            }
                        }

                        // Zero amounts pass validation but are not collected, so a file whose
                        // NEWPOA rows are all zero inserts nothing.
                        if (Convert.ToDouble(dt.Rows[i]["LIMITSQ9"]) != 0)
                        {
                            isEntityFound = true;

                            poaID.Add(Convert.ToString(dt.Rows[i]["POAINDVID"]));
                            addressID.Add(Convert.ToString(dt.Rows[i]["FIRMADDR"]));
                            firstcapturecode.Add(Convert.ToString(dt.Rows[i]["FIRSTCAPTCODE"]));
                            SCH_CD.Add(Convert.ToString(dt.Rows[i]["FIRSTCAPTSCHCD"]));
                            LIN_NO.Add(Convert.ToString(dt.Rows[i]["FIRSTCAPTLINE"]));
                            poamnt.Add(Convert.ToDouble(dt.Rows[i]["LIMITSQ9"]));
                        }
                    }
                }

                // When no row qualified, the transaction is rolled back and the method still
                // returns true.
                if (isEntityFound)
                {

                    // INSERT ... SELECT copies ANGLENO, user, machine and IP from the matching
                    // POAINDVTAX row; an array element whose POAID matches no row inserts nothing
                    // and raises no error.
                    loCommand.CommandText = "INSERT INTO WCECURRENT.POAANGLES (ANGLENO, FIRMNO, FIRSTCAPTSCHCD, FIRSTCAPTLINE, FIRSTCAPTCODE, POADATE, POAID, CLOSEREMARKDSEQ, CLOSEREMARKDT, CLOSEREMARKXX, ORDERRIGHTDSEQ, ORDERRIGHT, SYSTEMID, CREATEDBY, CREATEDON, MODIFIEDON, MODIFIEDBY, MODIFIEDPRGNAME, MODIFIEDMACHINED, MODIFIEDINTIP, ADDRESSLINEID, POAINDVID, POACORPID, CORPORATEREMARK, POAMODEDSEQNO, POAMODE, ADDRESSPOABUYER, POAAMOUNT) ";
                    loCommand.CommandText += " SELECT B.FILER4M35 ANGLENO, :FIRMNO FIRMNO, ";
                    loCommand.CommandText += " :FIRSTCAPTSCHCD FIRSTCAPTSCHCD, :FIRSTCAPTLINE FIRSTCAPTLINE, :FCODE FIRSTCAPTCODE, ";
                    // The POA date is embedded as yyyyMMdd text, while the created, modified and
                    // close-remark dates come from SYSDATE in the same format.
                    loCommand.CommandText += " '" + tdPoadate.ToString("yyyyMMdd") + "' POADATE, ";
                    loCommand.CommandText += " :POAID POAID, 9 CLOSEREMARKDSEQ, TO_CHAR(SYSDATE, 'yyyyMMdd') CLOSEREMARKDT, ";
                    loCommand.CommandText += " NULL CLOSEREMARKXX, 9 ORDERRIGHTDSEQ, NULL ORDERRIGHT, ";
                    loCommand.CommandText += " 2 SYSTEMID, B.AUTHORIZATION CREATEDBY, ";
                    loCommand.CommandText += " TO_CHAR(SYSDATE, 'yyyyMMdd') CREATEDON, ";
                    loCommand.CommandText += " TO_CHAR(SYSDATE, 'yyyyMMdd') MODIFIEDON, B.AUTHORIZATION MODIFIEDBY, ";
                    loCommand.CommandText += " 'BRIROREX' MODIFIEDPRGNAME, ";
                    loCommand.CommandText += " B.MACHINED MODIFIEDMACHINED, B.INTIP MODIFIEDINTIP, ";
                    loCommand.CommandText += " :FIRMADDR ADDRESSLINEID, ";
                    loCommand.CommandText += " ";
                    // Both branches emit the same column list; the tlNonPoa flag changes only the
                    // WHERE clause below.
                    if (tlNonPoa)
                    {
                        loCommand.CommandText += " B.POAINDVID POAINDVID, ";
                        loCommand.CommandText += " NULL POACORPID, ";
                    }
                    else
                    {
                        loCommand.CommandText += " B.POAINDVID POAINDVID, NULL POACORPID, ";
                    }
                    loCommand.CommandText += " NULL CORPORATEREMARK, NULL POAMODEDSEQNO, 'BUYER' POAMODE, 'BUY' ADDRESSPOABUYER, :POAAMOUNT POAAMOUNT ";
                    loCommand.CommandText += " FROM WCECURRENT.POAINDVTAX B ";
                    // Non-POA mode takes source rows whose FILER4M35 is null, so those inserts get
                    // a null ANGLENO; POA mode requires FILER4M35 to be present.
                    if (tlNonPoa)
                    {
                        // POAINDVID is cast to NUMBER(9) and compared with the character POAID, so
                        // each POAID must be numeric text for the comparison to work.
                        loCommand.CommandText += " WHERE CAST(B.POAINDVID AS NUMBER(9)) = :POAID ";
                        loCommand.CommandText += " AND B.SF13AM3 = :FIRMNO ";
                        loCommand.CommandText += " AND B.FILER4M35 IS NULL ";
                    }
                    else
                    {
                        loCommand.CommandText += " WHERE CAST(B.POAINDVID AS NUMBER(9)) = :POAID ";
                        loCommand.CommandText += " AND B.SF13AM3 = :FIRMNO ";
                        loCommand.CommandText += " AND B.FILER4M35 IS NOT NULL ";
                    }
                    loCommand.CommandType = CommandType.Text;
                    // Binding by name is needed because the parameters are added in a different
                    // order from their use in the SQL, and :FIRMNO and :POAID each appear twice.
                    loCommand.BindByName = true;
                    // The statement runs once for each collected row in a single call, and every
                    // parameter value must be an array of this length.
                    loCommand.ArrayBindCount = Convert.ToInt32(poaID.Count<string>());

                    // The Char parameters carry fixed sizes: 12 for FCODE and 10 for the other
                    // code and id values.
                    OracleParameter FCODE = new OracleParameter("FCODE", OracleDbType.Char, 12);
                    OracleParameter POAID = new OracleParameter("POAID", OracleDbType.Char, 10);
                    OracleParameter FIRMADDR = new OracleParameter("FIRMADDR", OracleDbType.Char, 10);
                    OracleParameter FIRSTCAPTSCHCD = new OracleParameter("FIRSTCAPTSCHCD", OracleDbType.Char, 10);
                    OracleParameter FIRSTCAPTLINE = new OracleParameter("FIRSTCAPTLINE", OracleDbType.Char, 10);

                    OracleParameter POAAMOUNT = new OracleParameter("POAAMOUNT", OracleDbType.Double);
                    OracleParameter FIRMNO = new OracleParameter("FIRMNO", OracleDbType.Varchar2);

                    POAID.Value = poaID.ToArray();
                    FIRMADDR.Value = addressID.ToArray();
                    FCODE.Value = firstcapturecode.ToArray();
                    FIRSTCAPTSCHCD.Value = SCH_CD.ToArray();
                    FIRSTCAPTLINE.Value = LIN_NO.ToArray();

                    POAAMOUNT.Value = poamnt.ToArray();
                    // The firm number is repeated once per row because every array-bound parameter
                    // needs one value per element, even a constant one.
                    FIRMNO.Value = Enumerable.Repeat(Convert.ToString(loldclasslibrary.gcFirmnumber), poaID.Count).ToArray();

                    // Clears any parameters already on the command so only the array-bound ones
                    // are sent.
                    loCommand.Parameters.Clear();
                    loCommand.Parameters.Add(POAID);
                    loCommand.Parameters.Add(FIRMADDR);
                    loCommand.Parameters.Add(FCODE);
                    loCommand.Parameters.Add(FIRSTCAPTSCHCD);
                    loCommand.Parameters.Add(FIRSTCAPTLINE);

                    loCommand.Parameters.Add(POAAMOUNT);
                    loCommand.Parameters.Add(FIRMNO);

                    // The commit follows the single array insert, so an exception during execution
                    // reaches the catch block before anything is committed.
                    int noofrow = loCommand.ExecuteNonQuery();
                    loOracletrans.Commit();
                }
                else
                {
                    loOracletrans.Rollback();
                }

                // The success path leaves the connection open, unlike the failure paths.
                return true;
            }
            catch (Exception ex)
            {
                lnLinenumber = 0;

                if (Regex.IsMatch(ex.StackTrace, "at brirorex"))
                {
                    if (Regex.Match(ex.StackTrace, "at brirorex").Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf("at brirorex", 0) + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }
                // Uses the same line-number extraction and message format as getCompanyListtable.
                loldclasslibrary.gcErrormessage = "Processing error:" + ex.Message + Environment.NewLine + "Function:" + MethodBase.GetCurrentMethod().Name + " Line:" + lnLinenumber;

                // Undoes any rows inserted before the exception, as long as BeginTransaction had
                // been reached.
                if (loOracletrans != null)
                {
                    loOracletrans.Rollback();
                }

                if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                    loldclasslibrary.gcConn.Close();

                // The log's user field is the user id joined directly with the login IP address,
                // and the SQL field receives lcSqlcmd.
                loldclasslibrary.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loldclasslibrary.gcErrormessage, loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, lcSqlcmd);

                return false;
            }
        }
        #endregion

    }
}
