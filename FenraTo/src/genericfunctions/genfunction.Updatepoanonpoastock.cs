/*
 * Loads a set of rows from an XML file and writes them to an Oracle database inside one
 * transaction. Each row's fields are copied into parallel lists, which become the arrays for
 * array-bound statements. First an INSERT adds one PORCDLUPDATE row per XML row, then a MERGE
 * updates matching itweb rows. The flag passed in selects which version number is used, which
 * PURCFLAG value is written and which itweb columns the MERGE sets. The caller's shared connection
 * must already be open, and every failure is reported through the caller's error-message field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.IO;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using System.Diagnostics;
using System.Linq.Expressions;
using Velmera;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns "1" on success, including when the XML file holds no rows, and returns null on
        /// any failure after setting gcErrormessage. The connection is closed on most failure paths
        /// but is left open on success, so a caller reusing gcConn must check its state after a
        /// null result.
        /// </summary>
        public string updatepoanonpoastock(Velmera.ldclasslibrary loldclasslibrary, string tcPoaXmlfilename, string tcPoaflag, DateTime tdTransactiondate)
        {
            var dt = new DataTable();
            // The command is created from the shared connection before its state is checked, and
            // the same command object is reused for both statements further down.
            OracleCommand lcCmd = loldclasslibrary.gcConn.CreateCommand();
            // Stays null until rows exist, so the catch block rolls back only when a transaction
            // was actually started.
            OracleTransaction lcTrn = null;
            string lcQuery = string.Empty;
            int lnLineNo;

            try
            {
               // Returns without closing anything, because there is no open connection to release.
               if (loldclasslibrary.gcConn.State != ConnectionState.Open)
                {
                    loldclasslibrary.gcErrormessage = "Database connection is not open";
                    return null;
                }

                // A 32-bit process on a 64-bit OS is rejected before any file or database work
                // starts. The connection is closed first.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loldclasslibrary.gcErrormessage = "Platform Target should be set to 'x64(64bit)' for this application.";
                        if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                        { loldclasslibrary.gcConn.Close(); }
                        return null;
                    }
                }

                if (string.IsNullOrWhiteSpace(tcPoaXmlfilename) == true)
                {
                    loldclasslibrary.gcErrormessage = "POA XML file name path not passed.";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                    { loldclasslibrary.gcConn.Close(); }
                    return null;
                }

                // File.Exists also returns false when the path cannot be accessed, so such paths
                // fail here too.
                if (!File.Exists(tcPoaXmlfilename))
                {
                    loldclasslibrary.gcErrormessage = "POA XML file '" + tcPoaXmlfilename.Trim() + "' does not exists.";
                    if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                    { loldclasslibrary.gcConn.Close(); }

                    return null;

                }

                // ReadXml fills dt with the XML rows. A column name used below that is missing
                // from the file makes the row lookup throw, which sends control to the catch
                // block.
                XmlReadMode xr = dt.ReadXml(tcPoaXmlfilename);

                // These lists are parallel: index i in every list comes from XML row i. Array
                // binding relies on this, because element i of each bound array forms the i-th
                // execution of a statement.
                List<string> tcItemcode = new List<string>();
                List<string> tcParentwh = new List<string>();
                List<string> tcParentlc = new List<string>();
                List<string> tcStyle = new List<string>();
                List<string> tcColor = new List<string>();
                List<string> tcSize = new List<string>();
                List<string> tcOrderno = new List<string>();
                List<string> tcHsnno = new List<string>();
                List<int> tcMemonumber = new List<int>();
                List<DateTime> tdMemodate = new List<DateTime>();
                List<double> tnMemoqty = new List<double>();
                List<double> tnRatederp = new List<double>();
                List<int> tnTransactionver = new List<int>();
                List<string> tcWebcustcode = new List<string>();
                List<double> tnAmount = new List<double>();
                List<double> tnAmountinlc = new List<double>();
                List<double> tnConvrate = new List<double>();

                // Convert.ToString turns an empty (DBNull) cell into an empty string, while the
                // date and numeric conversions throw on one, so a single bad row aborts the whole
                // load.
                for (int chkrow = 0; chkrow < dt.Rows.Count; chkrow++)
                {
                    // PadRight sets a minimum width and never truncates. For example, "AB12"
                    // becomes "AB12" followed by six spaces, while a 12-character code keeps its
                    // 12 characters.
                    tcItemcode.Add(Convert.ToString(dt.Rows[chkrow]["itemcode"]).PadRight(10, ' '));
                    tcParentwh.Add(Convert.ToString(dt.Rows[chkrow]["parentwh"]));
                    tcParentlc.Add(Convert.ToString(dt.Rows[chkrow]["parentlc"]));
                    tcStyle.Add(Convert.ToString(dt.Rows[chkrow]["style"]).PadRight(10, ' '));
                    tcColor.Add(Convert.ToString(dt.Rows[chkrow]["color"]));
                    tcSize.Add(Convert.ToString(dt.Rows[chkrow]["size"]).PadRight(12, ' '));
                    if (tcPoaflag == "A")
                    {
                        tcOrderno.Add(Convert.ToString(dt.Rows[chkrow]["orderno"]).PadRight(10, ' '));
                        tcHsnno.Add(Convert.ToString(dt.Rows[chkrow]["hsnno"]).PadRight(10, ' '));
                    }
                    else
                    {
                        tcOrderno.Add(Convert.ToString(dt.Rows[chkrow]["orderno"]).PadRight(10, ' '));
                        tcHsnno.Add(Convert.ToString(dt.Rows[chkrow]["hsnno"]).PadRight(10, ' '));
                    }
                    tdMemodate.Add(Convert.ToDateTime(dt.Rows[chkrow]["memodate"]));
                    tnMemoqty.Add(Convert.ToDouble(dt.Rows[chkrow]["memoqty"]));
                    // Transaction versions are read only under flag "P". Under any other flag this
                    // list stays empty, and it is bound only in the "P" branch, where its length
                    // matches ArrayBindCount.
                    if (tcPoaflag == "P")
                    {
                        tnTransactionver.Add(Convert.ToInt32(dt.Rows[chkrow]["transactionver"]));
                    }
                    tnRatederp.Add(Convert.ToDouble(dt.Rows[chkrow]["ratederp"]));
                    tcMemonumber.Add(Convert.ToInt32(dt.Rows[chkrow]["memonumber"]));
                    tcWebcustcode.Add(Convert.ToString(dt.Rows[chkrow]["webcustcode"]));
                    // The amount is read as a double.
                    tnAmount.Add(Convert.ToDouble(dt.Rows[chkrow]["amount"]));
                    tnAmountinlc.Add(Convert.ToDouble(dt.Rows[chkrow]["amountinlc"]));
                    tnConvrate.Add(Convert.ToDouble(dt.Rows[chkrow]["convrate"]));

                }

                // With zero XML rows no transaction is opened and the method falls through to
                // return "1".
                if (tcItemcode.Count > 0)
                {

                    // The INSERT and the MERGE share this transaction, so either both persist at
                    // the commit below or neither does.
                    lcTrn = loldclasslibrary.gcConn.BeginTransaction();
                    lcCmd.Transaction = lcTrn;

                    // These parameter objects are used only by the MERGE binding further down.
                    // Both INSERT branches add their parameters by name and value instead.
                    OracleParameter lcItemcodeOra = new
OracleParameter("LCITEMCODE", OracleDbType.Char, System.Data.ParameterDirection.Input);
                    OracleParameter lcStyleOra = new
OracleParameter("LCSTYLE", OracleDbType.Char, System.Data.ParameterDirection.Input);
                    OracleParameter lcSizeOra = new
OracleParameter("LCSIZE", OracleDbType.Char, System.Data.ParameterDirection.Input);
                    OracleParameter lcOrderOra = new
OracleParameter("LCORDERNO", OracleDbType.Char, System.Data.ParameterDirection.Input);
                    OracleParameter lcHsnno = new
OracleParameter("LCHSNNO", OracleDbType.Char, System.Data.ParameterDirection.Input);
                    OracleParameter lcMemonumber = new
OracleParameter("LCMEMONUMBER", OracleDbType.Int32, System.Data.ParameterDirection.Input);
                    OracleParameter lcMemodate = new
OracleParameter("LDMEMODATE", OracleDbType.Date, System.Data.ParameterDirection.Input);
                    OracleParameter lcMemoqty = new
OracleParameter("LNMEMOQTY", OracleDbType.Double, System.Data.ParameterDirection.Input);
                    OracleParameter lcRatederp = new
OracleParameter("LNRATEDERP", OracleDbType.Double, System.Data.ParameterDirection.Input);
                    OracleParameter lcWebcustcode = new
OracleParameter("LCWEBCUSTCODE", OracleDbType.Char, System.Data.ParameterDirection.Input);
                    OracleParameter lcAmount = new
OracleParameter("LNAMT", OracleDbType.Double, System.Data.ParameterDirection.Input);
                    OracleParameter lcAmountinlc = new
OracleParameter("LAMOUNTINLC", OracleDbType.Double, System.Data.ParameterDirection.Input);
                    OracleParameter lcConvrate = new
OracleParameter("LNCONVRATE", OracleDbType.Double, System.Data.ParameterDirection.Input);

                    // Any flag value other than "P" takes the else branch, not just "A".
                    if (tcPoaflag == "P")
                    {
                        // The firm number is concatenated in as the schema prefix, so it must name
                        // a valid schema for every statement in this method.
                        lcQuery = "Insert Into " + loldclasslibrary.gcFirmnumber + ".PORCDLUPDATE(";
                        lcQuery += "ITEMCODE,TRANSACTIONVER,UPDPORCDL,TRANSACTIONDATE,PARENTWH,ORDERNO,PURCFLAG,";
                        lcQuery += "MEMONUMBER,MEMODATE,MEMOQTY,RATEDERP,";
                        lcQuery += "WEBCUSTCODE,AMOUNT,AMOUNTINLC,CONVRATE,NONPOASTOCKTRANSACTIONVER)";
                        lcQuery += "VALUES (:LCITEMCODE,:LNTRANSACTIONVER,0,:LDTRANSACTIONDATE,";
                        lcQuery += ":LCPARENTWH,:LCORDERNO,'P',:LCMEMONUMBER,:LDMEMODATE,:LNMEMOQTY,";
                        lcQuery += ":LNRATEDERP,:LCWEBCUSTCODE,:LNAMT,:LAMOUNTINLC,:LNCONVRATE,:LNNPSTOCKTRANSVER)";

                        lcCmd.Parameters.Clear();
                        lcCmd.CommandType = System.Data.CommandType.Text;
                        lcCmd.CommandText = lcQuery;
                        lcCmd.BindByName = true;
                        // ArrayBindCount tells the driver to run the statement once per array
                        // element. Every array bound below must therefore have exactly
                        // tcItemcode.Count entries.
                        lcCmd.ArrayBindCount = tcItemcode.Count();

                        lcCmd.Parameters.Add("LCITEMCODE",tcItemcode.ToArray());
                        lcCmd.Parameters.Add("LNTRANSACTIONVER",tnTransactionver.ToArray());
                        lcCmd.Parameters.Add("LCPARENTWH",tcParentwh.ToArray());
                        // The transaction date is a single value, but array binding needs one
                        // array per parameter, so it is repeated once per row.
                        lcCmd.Parameters.Add("LDTRANSACTIONDATE",Enumerable.Repeat(tdTransactiondate, tcItemcode.Count).ToArray());
                        lcCmd.Parameters.Add("LCORDERNO",tcOrderno.ToArray());
                        lcCmd.Parameters.Add("LCMEMONUMBER",tcMemonumber.ToArray());
                        lcCmd.Parameters.Add("LDMEMODATE",tdMemodate.ToArray());
                        lcCmd.Parameters.Add("LNMEMOQTY",tnMemoqty.ToArray());
                        lcCmd.Parameters.Add("LNRATEDERP",tnRatederp.ToArray());
                        lcCmd.Parameters.Add("LCWEBCUSTCODE",tcWebcustcode.ToArray());
                        lcCmd.Parameters.Add("LNAMT",tnAmount.ToArray());
                        lcCmd.Parameters.Add("LAMOUNTINLC",tnAmountinlc.ToArray());
                        lcCmd.Parameters.Add("LNCONVRATE",tnConvrate.ToArray());
                        // The same version array feeds both TRANSACTIONVER and
                        // NONPOASTOCKTRANSACTIONVER, so the two columns hold equal values in each
                        // inserted row.
                        lcCmd.Parameters.Add("LNNPSTOCKTRANSVER",tnTransactionver.ToArray());

                        // The affected-row count is not checked. A constraint violation on any
                        // element throws instead and rolls back the whole batch.
                        int lnRsarr5 = lcCmd.ExecuteNonQuery();

                        // itweb is matched against styles through style and parentwh, and then
                        // narrowed by the row's color, size, parentlc, orderno and itemcode.
                        lcQuery = "MERGE INTO " + loldclasslibrary.gcFirmnumber + ".itweb W ";
                        lcQuery = lcQuery + "USING " + loldclasslibrary.gcFirmnumber + ".styles S ";
                        lcQuery = lcQuery + "ON (W.style = S.style AND W.parentwh = S.parentwh AND W.color = :LCCOLOR AND W.size = :LCSIZE AND ";
                        lcQuery += "S.parentlc = :LCPARENTLC AND W.orderno = :LCORDERNO AND W.itemcode = :LCITEMCODE )      ";
                        lcQuery += "WHEN MATCHED THEN ";
                        lcQuery += "UPDATE SET W.fabconsmethod = :LCFCMETHOD, ";
                        lcQuery += "W.fabadoptrnref = :LCFABADOPREF,              ";
                        lcQuery += "W.nffmyknitinclose = :LCNKINCLOSE,     ";
                        lcQuery += "W.grenhsnno = :LCHSNNO,     ";
                        lcQuery += "W.nffmyknitouttest = :LCNKOUTTEST,     ";
                        lcQuery += "W.nffmyknitoutclose = :LCNKOUTCLOSE ";
                        // Only matched rows in which at least one of the three knit columns is
                        // null or blank are updated. Rows with all three filled are left
                        // unchanged.
                        lcQuery += "Where (Trim(w.nffmyknitinclose) = '' OR W.nffmyknitinclose is  NULL) OR (Trim(w.nffmyknitouttest) = '' OR W.nffmyknitouttest is NULL) OR (Trim(w.nffmyknitoutclose) = '' OR W.nffmyknitoutclose is NULL)";
                    }
                    else
                    {
                        lcQuery = "Insert Into " + loldclasslibrary.gcFirmnumber + ".PORCDLUPDATE(";
                        lcQuery += "ITEMCODE,TRANSACTIONVER,UPDPORCDL,TRANSACTIONDATE,PARENTWH,ORDERNO,PURCFLAG,";
                        lcQuery += "MEMONUMBER,MEMODATE,MEMOQTY,RATEDERP,";
                        lcQuery += "WEBCUSTCODE,AMOUNT,AMOUNTINLC,CONVRATE)";
                        // The version is computed inside the database for each row as the highest
                        // existing version plus one for that item among rows with updporcdl = 0.
                        // For example, existing versions 1 to 3 give 4. When no such row exists,
                        // MAX returns NULL and NVL substitutes 1.
                        lcQuery += "VALUES (:LCITEMCODE,NVL((select max(transactionver) + 1 from " + loldclasslibrary.gcFirmnumber + ".porcdlupdate WHERE ";
                        // UPDPORCDL is inserted as 0, so the new row itself counts in later
                        // version lookups for the same item.
                        lcQuery += "itemcode = :LCITEMCODE_1 AND updporcdl = 0),1),0,:LDTRANSACTIONDATE,";
                        lcQuery += ":LCPARENTWH,:LCORDERNO,'A',:LCMEMONUMBER,:LDMEMODATE,:LNMEMOQTY,";
                        lcQuery += ":LNRATEDERP,:LCWEBCUSTCODE,:LNAMT,:LAMOUNTINLC,:LNCONVRATE)";

                        lcCmd.Parameters.Clear();
                        lcCmd.CommandType = System.Data.CommandType.Text;
                        lcCmd.CommandText = lcQuery;
                        lcCmd.BindByName = true;
                        lcCmd.ArrayBindCount = tcItemcode.Count();

                        lcCmd.Parameters.Add("LCITEMCODE",tcItemcode.ToArray());
                        // The subquery placeholder gets its own name and is bound to the same
                        // item-code array, so each execution looks up the versions of its own
                        // row's item.
                        lcCmd.Parameters.Add("LCITEMCODE_1",tcItemcode.ToArray());
                        lcCmd.Parameters.Add("LCPARENTWH",tcParentwh.ToArray());
                        lcCmd.Parameters.Add("LDTRANSACTIONDATE",Enumerable.Repeat(tdTransactiondate, tcItemcode.Count).ToArray());
                        lcCmd.Parameters.Add("LCORDERNO",tcOrderno.ToArray());
                        lcCmd.Parameters.Add("LCMEMONUMBER",tcMemonumber.ToArray());
                        lcCmd.Parameters.Add("LDMEMODATE",tdMemodate.ToArray());
                        lcCmd.Parameters.Add("LNMEMOQTY",tnMemoqty.ToArray());
                        lcCmd.Parameters.Add("LNRATEDERP",tnRatederp.ToArray());
                        lcCmd.Parameters.Add("LCWEBCUSTCODE",tcWebcustcode.ToArray());
                        lcCmd.Parameters.Add("LNAMT",tnAmount.ToArray());
                        lcCmd.Parameters.Add("LAMOUNTINLC",tnAmountinlc.ToArray());
                        lcCmd.Parameters.Add("LNCONVRATE",tnConvrate.ToArray());

                        int lnRsarr3 = lcCmd.ExecuteNonQuery();

                        // This MERGE matches rows the same way as the "P" branch but writes a
                        // different set of itweb columns.
                        lcQuery = "MERGE INTO " + loldclasslibrary.gcFirmnumber + ".itweb W ";
                        lcQuery = lcQuery + "USING " + loldclasslibrary.gcFirmnumber + ".styles S ";
                        lcQuery = lcQuery + "ON (W.style = S.style AND W.parentwh = S.parentwh AND W.color = :LCCOLOR AND W.size = :LCSIZE AND ";
                        lcQuery += "S.parentlc = :LCPARENTLC AND W.orderno = :LCORDERNO AND W.itemcode = :LCITEMCODE )      ";
                        lcQuery += "WHEN MATCHED THEN ";
                        lcQuery += "UPDATE SET W.consmethod = :LCFCMETHOD, ";
                        lcQuery += "W.fabadoptrefno = :LCFABADOPREF,              ";
                        lcQuery += "W.gnffmyknitinclose = :LCNKINCLOSE,     ";
                        lcQuery += "W.actualhsnno = :LCHSNNO,     ";
                        lcQuery += "W.gnffmyknitouttest = :LCNKOUTTEST,     ";
                        lcQuery += "W.gnffmyknitoutclose = :LCNKOUTCLOSE ";
                        lcQuery += "Where (Trim(w.gnffmyknitinclose) = '' OR W.gnffmyknitinclose is  NULL) OR (Trim(w.gnffmyknitouttest) = '' OR W.gnffmyknitouttest is NULL) OR (Trim(w.gnffmyknitoutclose) = '' OR W.gnffmyknitoutclose is NULL)";
                    }

                    // Clear removes the INSERT's parameters so that only the MERGE's named
                    // parameters are bound. ArrayBindCount is set again for the new statement.
                    lcCmd.Parameters.Clear();
                    lcCmd.CommandType = System.Data.CommandType.Text;
                    lcCmd.CommandText = lcQuery;
                    lcCmd.BindByName = true;
                    lcCmd.ArrayBindCount = tcItemcode.Count();

                    // Value is set on the object returned by Add, which is the same parameter
                    // object created above, so each array reaches its named placeholder.
                    lcCmd.Parameters.Add(lcItemcodeOra).Value = tcItemcode.ToArray();
                    lcCmd.Parameters.Add(lcSizeOra).Value = tcSize.ToArray();
                    lcCmd.Parameters.Add(lcOrderOra).Value = tcOrderno.ToArray();
                    lcCmd.Parameters.Add(lcHsnno).Value = tcHsnno.ToArray();
                    lcCmd.Parameters.Add(lcStyleOra).Value = tcStyle.ToArray();
                    lcCmd.Parameters.Add(lcMemodate).Value = tdMemodate.ToArray();
                    lcCmd.Parameters.Add(lcMemoqty).Value = tnMemoqty.ToArray();
                    lcCmd.Parameters.Add(lcRatederp).Value = tnRatederp.ToArray();
                    lcCmd.Parameters.Add(lcMemonumber).Value = tcMemonumber.ToArray();
                    lcCmd.Parameters.Add(lcWebcustcode).Value = tcWebcustcode.ToArray();
                    lcCmd.Parameters.Add(lcAmount).Value = tnAmount.ToArray();
                    lcCmd.Parameters.Add(lcAmountinlc).Value = tnAmountinlc.ToArray();
                    lcCmd.Parameters.Add(lcConvrate).Value = tnConvrate.ToArray();

                    // The MERGE also runs once per array element. A row that matches nothing in
                    // itweb updates nothing and does not raise an error.
                    int lnRsarr = lcCmd.ExecuteNonQuery();

                    // The commit is reached only when both statements finished without throwing.
                    // An exception at any earlier step leads to the rollback in the catch block
                    // instead.
                    lcTrn.Commit();
                }

                return "1";

            }

            catch (Exception loerror)
            {
                // The line number stays 0 if the stack trace carries no line information.
                lnLineNo = 0;
                if (lcTrn != null)
                {
                    // The rollback discards any INSERT rows already written in this call, so a
                    // failed MERGE leaves PORCDLUPDATE unchanged.
                    lcTrn.Rollback();
                }
                if (Regex.IsMatch(loerror.StackTrace, "line"))
                {
                    if (Regex.Match(loerror.StackTrace, "line").Index > 0)
                    {
                        // TryParse leaves lnLineNo at 0 when the capture is empty or not numeric,
                        // so the message is always built.
                        int.TryParse(Regex.Match(loerror.StackTrace, "line (\\d+)").Groups[1].Value, out lnLineNo);
                    }
                }

                // The message joins the exception text with the method name and the parsed line
                // number. The same text is stored for the caller and written to the log.
                loldclasslibrary.gcErrormessage = "Function : " + loerror.Message + Environment.NewLine + "Development Message :" + "Function :" + MethodBase.GetCurrentMethod().Name + " Line:" + lnLineNo;

                // The log call receives the full stack trace together with the firm number and
                // user id held on the shared library object.
                loldclasslibrary.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loerror.StackTrace, loldclasslibrary.gcErrormessage, loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid,"");

                // The connection is closed only after the rollback and the logging, so a caller
                // must reopen gcConn before reusing it after a null return.
                if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                { loldclasslibrary.gcConn.Close(); }

                return null;
            }
        }
    }
}
