/*
 * Reads payment request rows from an XML file into a DataTable and writes them to the firm's
 * CHECKCAP and CSMATTER_PAYMENT tables in one Oracle transaction. The single method first checks
 * the shared connection, the process bitness and the file. It then walks the rows, taking each row
 * id from the XML or, when the XML gives zero, from seq_CHECKCAP, and copies the columns into
 * parallel lists. Those lists are array-bound to two MERGE statements, each executed once for all
 * rows, and the transaction commits only after both succeed. Failures set loVelmera.gcErrormessage
 * and return false; the outer catch also rolls back, closes the connection and logs.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace cashandjournal
{
    public partial class cashjournal
    {
        #region PaymentReq_Save(string tcPaymentRequestXmlFile, string tcFilePath, int tnProductCode, string tcEntryMethod, Velmera.ldclasslibrary loVelmera)
        /// <summary>
        /// @description- Imports the payment requests of an XML file into the check capture and matter payment tables.
        /// @param loVelmera - defaultfields
        /// @param tcPaymentRequestXmlFile - String param, file name
        /// </summary>
        public bool PaymentReq_Save(string tcPaymentRequestXmlFile, string tcFilePath, int tnProductCode, string tcEntryMethod, Velmera.ldclasslibrary loVelmera)
        {
            // Reused as the buffer for every SQL text; both catch blocks log its current content,
            // so the log shows the statement that was being built or run when the failure
            // happened.
            StringBuilder Csmatter = new StringBuilder();
            // One command object serves both MERGE statements; it is created from the shared
            // connection before the connection state is checked.
            OracleCommand loCmd = loVelmera.gcConn.CreateCommand();
            // Stays null until BeginTransaction runs, so the outer catch skips the rollback for
            // failures that happen before that point.
            OracleTransaction loTransaction = null;
            System.Data.DataTable loPaymentRequestXmlData = null;
            try
            {
                // The caller must open gcConn beforehand; on this path the method returns false
                // without touching the connection.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = Messages.ERR_NO_CONNECTION;
                    return false;
                }


                // A 32-bit process on a 64-bit OS is rejected; on a 32-bit OS the check is skipped
                // entirely.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = Messages.ERR_CENTRY_X64_BIT_ALLOWED;
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return false;
                    }
                }

                #region tcPaymentRequestXmlFile validtion
                // A null or empty name and a path that does not exist are both rejected before any
                // read; the not-found message embeds the trimmed file name.
                if (string.IsNullOrEmpty(tcPaymentRequestXmlFile))
                {
                    loVelmera.gcErrormessage = Messages.ERR_NO_XML_FILE_NAME_SPECIFIED_TO_FILL;
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return false;
                }
                else if (!File.Exists(tcPaymentRequestXmlFile))
                {
                    loVelmera.gcErrormessage = Messages.ERR_XML_FILE_NOT_FOUND + tcPaymentRequestXmlFile.Trim() + Messages.ERR_PLEASE_CHECK_FILE_NAME_OR_SPELING;
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return false;
                }
                #endregion

                loPaymentRequestXmlData = new System.Data.DataTable();
                // A malformed file makes ReadXml throw, which lands in the outer catch with no
                // transaction yet to roll back.
                loPaymentRequestXmlData.ReadXml(tcPaymentRequestXmlFile);

                // An empty file counts as a failure, so neither MERGE ever runs with an
                // ArrayBindCount of zero.
                if (loPaymentRequestXmlData.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = Messages.ERR_ZERO_ROWS_IN_XML_FILE;
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return false;
                }

                // Parallel lists: index x of each list belongs to XML row x, and ArrayBindCount is
                // taken from lnRqhpin.Count, so adding to one list without the others would
                // misalign the values sent for each row.
                List<int> lnRqhpin = new List<int>();
                List<Int16> lnRqhtpay = new List<Int16>();
                List<string> lcRqhibnum = new List<string>();
                List<string> lcGetnum = new List<string>();
                List<double> lnRQH_AMT = new List<double>();
                List<string> lcRQH_NOT_USED = new List<string>();
                List<string> lcRQH_NOT_USED_2 = new List<string>();
                List<string> lcRQH_CLIENT_TAG = new List<string>();
                List<string> lcRQH_CHECK_ROUTING = new List<string>();
                List<int> lcRQH_NOT_USED_5 = new List<int>();

                // The transaction starts only after validation, so the early returns above have
                // nothing to roll back; the sequence lookups below run on the same connection.
                loTransaction = loVelmera.gcConn.BeginTransaction();
                loCmd.Transaction = loTransaction;

                for (int x = 0; x <= loPaymentRequestXmlData.Rows.Count - 1; x++)
                {

                    try
                    {
                        // A nonzero ROWID from the XML is used as the key; zero asks for a
                        // generated one. Rows with ROWID 15 and 0 yield 15 and the next sequence
                        // value.
                        if (Convert.ToInt32(loPaymentRequestXmlData.Rows[x]["ROWID"]) != 0)
                        {
                            lnRqhpin.Add(Convert.ToInt32(loPaymentRequestXmlData.Rows[x]["ROWID"]));
                        }
                        else
                        {
                            /*Auto Generate ROWID Field value*/
                            System.Data.DataTable loRowIdData = new System.Data.DataTable();
                            // Before generating an id, the code counts existing records for the
                            // firm whose RQH_NUMBER matches the value bound from this row and
                            // whose flag column is 1. Any match aborts the whole import with
                            // ERR_PAYMENTS_WITH_SAME_RQH.
                            Csmatter.Clear();
                            Csmatter.Append("select count(*) CNT from A2666839BA214D26160BD40D3550977F ");
                            Csmatter.Append("where A3C9743B65 = :param_cha_FIRM");
                            Csmatter.Append("  and RQH_NUMBER = :param_cha_GETNUM");
                            Csmatter.Append(" and B01544CB036DCE021CFE =1");
                            Csmatter.Append(" ");
                            loVelmera.moDataadapter = new OracleDataAdapter(Csmatter.ToString(), loVelmera.gcConn);
                            // BindByName matches the two parameters by name rather than by
                            // position.
                            loVelmera.moDataadapter.SelectCommand.BindByName = true;
                            loVelmera.moDataadapter.SelectCommand.Parameters.Add("param_cha_FIRM", Convert.ToString(loVelmera.gcFirmnumber));
                            loVelmera.moDataadapter.SelectCommand.Parameters.Add("param_cha_GETNUM", Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQḢ_AMT"]));
                            loVelmera.moDataadapter.Fill(loRowIdData);
                            if (Convert.ToInt32(loRowIdData.Rows[0]["CNT"]) != 0)
                            {
                                loVelmera.gcErrormessage = Messages.ERR_PAYMENTS_WITH_SAME_RQH;
                                if (loVelmera.gcConn.State == ConnectionState.Open)
                                    loVelmera.gcConn.Close();
                                return false;
                            }
                            System.Data.DataTable laData = new System.Data.DataTable();
                            Csmatter.Clear();
                            // The nextval from seq_CHECKCAP becomes the row id; Oracle sequence
                            // values are not returned on rollback, so a failed import still
                            // consumes them.
                            Csmatter.Append("Select seq_CHECKCAP.nextval from dual ");
                            loVelmera.moDataadapter = new OracleDataAdapter(Csmatter.ToString(), loVelmera.gcConn);
                            loVelmera.moDataadapter.Fill(laData);
                            lnRqhpin.Add(Convert.ToInt32(laData.Rows[0]["NEXTVAL"]));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading ROWID, such as a missing column or a
                        // non-numeric value, or while running the lookups, is logged with the SQL
                        // text and reported as ERR_RQH_PIN_AUTO_GENERATED.
                        loVelmera.WriteToErrorLog("ERR=" + MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, Csmatter.ToString());
                        loVelmera.gcErrormessage = Messages.ERR_RQH_PIN_AUTO_GENERATED;
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return false;
                    }

                    // Conversion failures in the remaining columns are not covered by the inner
                    // catch and go to the outer one, which rolls back and logs.
                    lcRqhibnum.Add(Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQH_NUMBER"]));
                    lcGetnum.Add(Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQḢ_AMT"]));
                    lnRQH_AMT.Add(Convert.ToDouble(loPaymentRequestXmlData.Rows[x]["RQH_AMT"]));
                    // The client tag and payor keep an empty string when the source value is
                    // empty; each value is converted twice, once for the test and once for the
                    // add.
                    lcRQH_CLIENT_TAG.Add((!string.IsNullOrEmpty(Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQḢ_CLIENT_TAG"])) ? Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQḢ_CLIENT_TAG"]) : ""));
                    lcRQH_NOT_USED.Add((!string.IsNullOrEmpty(Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQH_EPAYOR"])) ? Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQH_EPAYOR"]) : ""));
                    // The check number is right-padded with spaces to at least 25 characters, so
                    // "1234" gains 21 spaces; longer values pass unchanged.
                    lcRQH_NOT_USED_2.Add(Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQḢ_CHECK_NUM"]).PadRight(25));
                    lnRqhtpay.Add(Convert.ToInt16(loPaymentRequestXmlData.Rows[x]["RQH_TYPOF_PAY"]));
                    lcRQH_CHECK_ROUTING.Add(Convert.ToString(loPaymentRequestXmlData.Rows[x]["RQH_CHECK_ROUTING"])); /*RQH_CHECK_ROUTING*/
                    // The value is converted to Int16 and widened to int when stored, so values
                    // outside the Int16 range throw here.
                    lcRQH_NOT_USED_5.Add(Convert.ToInt16(loPaymentRequestXmlData.Rows[x]["RQḢ_NOT_USED_5"]));
                }

                #region For CHECKCAP table insertion
                loCmd.CommandType = CommandType.Text;
                loCmd.BindByName = true;
                // These parameter objects are created once and reused by both MERGE statements;
                // each statement clears the collection and attaches only the ones its SQL names.
                OracleParameter Param_int_ROWID = new OracleParameter("param_int_ROWID", OracleDbType.NChar, 10, ParameterDirection.Input);
                OracleParameter Param_cha_IBNUM = new OracleParameter("param_cha_IBNUM", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter Param_cha_GETNUM = new OracleParameter("param_cha_GETNUM", OracleDbType.Char, ParameterDirection.Input);
                OracleParameter Param_dec_RQH_AMT = new OracleParameter("param_dec_RQH_AMT", OracleDbType.NChar, ParameterDirection.Input);
                OracleParameter Param_cha_CLIENT_TAG = new OracleParameter("param_cha_CLIENT_TAG", OracleDbType.Char, ParameterDirection.Input);
                OracleParameter Param_cha_NOT_USED = new OracleParameter("param_cha_NOT_USED", OracleDbType.Char, ParameterDirection.Input);
                OracleParameter Param_cha_NOT_USED_2 = new OracleParameter("param_cha_NOT_USED_2", OracleDbType.Char, ParameterDirection.Input);
                OracleParameter Param_int_RQH_TYPOF_PAY = new OracleParameter("param_int_RQH_TYPOF_PAY", OracleDbType.NChar, ParameterDirection.Input);
                OracleParameter Param_cha_CHECK_ROUTING = new OracleParameter("param_cha_CHECK_ROUTING", OracleDbType.Char, ParameterDirection.Input);
                OracleParameter Param_int_RQH_NOT_USED_5 = new OracleParameter("param_int_RQH_NOT_USED_5", OracleDbType.NChar, ParameterDirection.Input);
                OracleParameter Param_cha_USERID = new OracleParameter("param_cha_USERID", OracleDbType.Varchar2, ParameterDirection.Input);
                OracleParameter Param_cha_ENTRY_METHOD = new OracleParameter("param_cha_ENTRY_METHOD", OracleDbType.Varchar2, ParameterDirection.Input);

                Csmatter.Clear();
                Csmatter.Append("MERGE INTO ");
                // The firm number is concatenated in as the schema name, and the product code is
                // concatenated as a literal because it is the same for every row.
                Csmatter.Append(loVelmera.gcFirmnumber);
                // Keyed on the row id, new ids are inserted and existing ids have their number,
                // amount, NOT_USED_5 and payment type updated. The add-who, add-date, add-time and
                // functional-area columns are set only on insert, with the date as TRUNC(SYSDATE)
                // and the time as HH24:MI.
                Csmatter.Append(".CHECKCAP dest USING (select :param_int_ROWID CHECKCAP_ROWID from dual) src ON (dest.CHECKCAP_ROWID = src.CHECKCAP_ROWID) ");
                Csmatter.Append("WHEN NOT MATCHED THEN INSERT(CHECKCAP_ROWID, RQH_NUMBER, RQH_PRODUCT_CODE, RQH_AMT, RQH_DATE, RQH_NOT_USED_5, RQH_TYPOF_PAY, RQH_ADD_WHO, RQH_ADD_DATE, RQH_ADD_TIME, RQH_ADD_FUNCTIONALAREA) VALUES(:param_int_ROWID, :param_cha_GETNUM, ");
                Csmatter.Append(tnProductCode);
                Csmatter.Append(", :param_dec_RQH_AMT, TRUNC(SYSDATE), :param_int_RQH_NOT_USED_5, :param_int_RQH_TYPOF_PAY, :param_cha_USERID, TRUNC(SYSDATE), TO_CHAR(SYSDATE, 'HH24:MI'), :param_cha_ENTRY_METHOD) ");
                Csmatter.Append("WHEN MATCHED THEN UPDATE SET RQH_NUMBER = :param_cha_GETNUM, RQH_AMT = :param_dec_RQH_AMT, RQH_NOT_USED_5 = :param_int_RQH_NOT_USED_5 , RQH_TYPOF_PAY = :param_int_RQH_TYPOF_PAY ");
                loCmd.CommandText = Csmatter.ToString();
                loCmd.Parameters.Clear();
                // Each Value is an array holding one element per row; the user id and entry method
                // are repeated to the row count so that every array has the same length.
                loCmd.Parameters.Add(Param_int_ROWID).Value = lnRqhpin.ToArray();
                loCmd.Parameters.Add(Param_cha_GETNUM).Value = lcGetnum.ToArray();
                loCmd.Parameters.Add(Param_dec_RQH_AMT).Value = lnRQH_AMT.ToArray();
                loCmd.Parameters.Add(Param_int_RQH_TYPOF_PAY).Value = lnRqhtpay.ToArray();
                loCmd.Parameters.Add(Param_int_RQH_NOT_USED_5).Value = lcRQH_NOT_USED_5.ToArray();
                loCmd.Parameters.Add(Param_cha_USERID).Value = Enumerable.Repeat(Convert.ToString(loVelmera.gcUserid), lnRqhpin.Count).ToArray();
                loCmd.Parameters.Add(Param_cha_ENTRY_METHOD).Value = Enumerable.Repeat(tcEntryMethod, lnRqhpin.Count).ToArray();
                // With ArrayBindCount set, ExecuteNonQuery runs the statement once per array
                // element in a single call.
                loCmd.ArrayBindCount = lnRqhpin.Count();
                loCmd.ExecuteNonQuery();
                #endregion


                #region CSMATTER for CSMATTER table insertion

                // The second MERGE uses the same ids, so each CSMATTER_PAYMENT row matches its
                // CHECKCAP row by id.
                Csmatter.Clear();
                Csmatter.Append("MERGE INTO ");
                Csmatter.Append(loVelmera.gcFirmnumber);
                Csmatter.Append(".CSMATTER_PAYMENT dest USING (select :param_int_ROWID PAYMENT_ROWID from dual) src ON (dest.PAYMENT_ROWID = src.PAYMENT_ROWID) ");
                Csmatter.Append("WHEN NOT MATCHED THEN INSERT (PAYMENT_ROWID, RQH_NUMBER, RQH_AMT, PPD, RQH_NUMBER_2, RQH_AMT_2, RQH_TYPOF_PAY, RQH_CLIENT_TAG, RQH_NOT_USED, RQH_NOT_USED_2, RQH_CHECK_ROUTING, IAS_ROWID, IAS_INVOICE_NUMBER, IAS_INVOICE_DATE, RQH_PAYMENT_DATE, RQH_PAYMENT_NOTE, TRANS_SAVE_DATE) ");
                // RQH_NUMBER takes the lcGetnum values and RQH_NUMBER_2 the XML RQH_NUMBER; the
                // amount is bound into both amount columns. PPD, payment type and the invoice and
                // payment fields get fixed literals.
                Csmatter.Append(" VALUES(:param_int_ROWID, :param_cha_GETNUM, :param_dec_RQH_AMT, 'N', :param_cha_IBNUM, :param_dec_RQH_AMT, ");
                Csmatter.Append("'RE' , :param_cha_CLIENT_TAG, :param_cha_NOT_USED, :param_cha_NOT_USED_2, :param_cha_CHECK_ROUTING, '0', ' ', '01/01/1950','01/01/1950', '*', trunc(sysdate) ) ");
                // On update, the payment type is forced back to 'RE' and TRANS_SAVE_DATE is
                // refreshed, while the invoice fields set on insert are left alone.
                Csmatter.Append("WHEN MATCHED THEN UPDATE SET RQH_NUMBER = :param_cha_GETNUM, RQH_AMT = :param_dec_RQH_AMT, RQH_NUMBER_2 = :param_cha_IBNUM, RQH_AMT_2 = :param_dec_RQH_AMT ,RQH_CLIENT_TAG = :param_cha_CLIENT_TAG, RQH_NOT_USED = :param_cha_NOT_USED, RQH_NOT_USED_2 = :param_cha_NOT_USED_2, RQH_CHECK_ROUTING = :param_cha_CHECK_ROUTING, TRANS_SAVE_DATE= trunc(sysdate),RQH_TYPOF_PAY = 'RE' ");
                loCmd.CommandText = Csmatter.ToString();
                loCmd.Parameters.Clear();
                loCmd.Parameters.Add(Param_int_ROWID).Value = lnRqhpin.ToArray();
                loCmd.Parameters.Add(Param_cha_CLIENT_TAG).Value = lcRQH_CLIENT_TAG.ToArray();
                loCmd.Parameters.Add(Param_cha_IBNUM).Value = lcRqhibnum.ToArray();
                loCmd.Parameters.Add(Param_dec_RQH_AMT).Value = lnRQH_AMT.ToArray();
                loCmd.Parameters.Add(Param_cha_NOT_USED).Value = lcRQH_NOT_USED.ToArray();
                loCmd.Parameters.Add(Param_cha_NOT_USED_2).Value = lcRQH_NOT_USED_2.ToArray();
                loCmd.Parameters.Add(Param_cha_GETNUM).Value = lcGetnum.ToArray();
                loCmd.Parameters.Add(Param_cha_CHECK_ROUTING).Value = lcRQH_CHECK_ROUTING.ToArray();

                // The bind count is set again for this statement; it equals the row count used by
                // the first MERGE.
                loCmd.ArrayBindCount = lnRqhpin.Count();
                loCmd.ExecuteNonQuery();
                #endregion

                // The commit comes only after both statements succeed; a failure in the second
                // rolls back the first through the outer catch.
                if (loTransaction != null)
                    loTransaction.Commit();
                return true;
            }
            catch (Exception loEx)
            {
                int liErrorLine;
                if (Regex.IsMatch(loEx.StackTrace, @":(?=line)"))
                    if (Regex.Match(loEx.StackTrace, @":(?=line)").Index > 0)
                        int.TryParse(Regex.Match(loEx.StackTrace, @":line (\d+)").Groups[1].Value, out liErrorLine);
                    else
                        liErrorLine = 0;
                else
                    liErrorLine = 0;
                // The stored message combines the exception text, the method name and the
                // extracted line number.
                loVelmera.gcErrormessage = "Error : " + loEx.Message + System.Environment.NewLine + Messages.INFO_MSG_FOR_INTERNAL_STACK_TRACE + MethodBase.GetCurrentMethod().Name + Messages.INFO_MSG_LINENO + liErrorLine;
                if ((loTransaction != null))
                    if ((loTransaction.Connection != null))
                    {
                        // The rollback runs before the close below, because it needs the
                        // connection still open.
                        loTransaction.Rollback();
                    }
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Logging comes after the message is composed, so the log entry carries that
                // message together with the last SQL text held in Csmatter.
                loVelmera.WriteToErrorLog("ERR=" + MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, Csmatter.ToString());
                return false;
            }
        }
        #endregion

    }
}
