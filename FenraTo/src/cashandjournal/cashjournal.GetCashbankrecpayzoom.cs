/*
 * Loads one voucher, chosen by tcVoucherNo, as a DataSet of two tables built by two Oracle queries
 * over the shared connection in loVelmera. The first table feeds the upper grid and the second
 * feeds the lower grid. The first two characters of the voucher number pick a group id, which
 * filters both queries and adds extra clauses to the second one. Rows of the second table are
 * post-processed in place, and failures are reported through loVelmera.gcErrormessage with a null
 * return.
 */
using System;
using System.Diagnostics;
using System.Data;
using LdAddon;
using Velmera;
using Oracle.ManagedDataAccess.Client;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

///<summary>Namespace for Cash and Journal Entry.</summary>

namespace cashandjournal
{
    public partial class cashjournal
    {
        ///<summary>getCashbankrecpayzoom() retrieves the selected cash/bank receipt, payment or journal voucher
        ///as two sets of data: the first one for the upper data grid and the second one for the lower data grid.
        ///</summary>
        ///
        ///<return> tvalues of datatype dataset with two set data, or null on failure
        ///</return>

        public System.Data.DataSet getCashbankrecpayzoom(string tcVoucherNo, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon)
        {
            string lcSqlstatement = string.Empty;
            string lcCondition;
            string lcCondition1;
            string Condition2;
            string GLXGROUPID;
            System.Data.DataTable dt1 = new System.Data.DataTable(); //receiptlist
            System.Data.DataTable dt2 = new System.Data.DataTable(); //paymentlist
            System.Data.DataSet ds1totalcredit = new System.Data.DataSet();
            try
            {
                lcCondition = string.Empty;
                lcCondition1 = string.Empty;
                Condition2 = string.Empty;
                GLXGROUPID = string.Empty;
                dt1 = new System.Data.DataTable();
                dt2 = new System.Data.DataTable();
                ds1totalcredit = new System.Data.DataSet();

                // The caller must open gcConn first, because this method never opens it. Returning
                // here does not close anything, since the connection is not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = Velmera.ldstrings._Ldstring1096;  // Frame the message to insert
                    return null;
                }
                //Ensure whether system is 64bit or not - 22/Feb/17
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = Velmera.ldstrings._Ldstring3789;  // Frame the message to insert
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                //getting type for journal
                if (tcVoucherNo.Substring(0, 2) == Velmera.ldstrings._Ldstring248)
                    GLXGROUPID = Velmera.ldstrings._Ldstring1118;
                else
                    GLXGROUPID = Velmera.ldstrings._Ldstring396;

                // Doubling apostrophes keeps the value inside its quoted SQL literal, so O'K
                // becomes O''K.
                string lcVoucherNo = tcVoucherNo.Replace("'", "''");

                // The three firm-number fragments are shared as follows: lcCondition goes only
                // into the first query, lcCondition1 only into the second, and Condition2 into
                // both.
                lcCondition = lcCondition + Velmera.ldstrings._Ldstring18 + loVelmera.gcFirmnumber + Velmera.ldstrings._Ldstring841;
                lcCondition1 = lcCondition1 + Velmera.ldstrings._Ldstring383 + loVelmera.gcFirmnumber + Velmera.ldstrings._Ldstring841;
                Condition2 = Condition2 + Velmera.ldstrings._Ldstring1130 + loVelmera.gcFirmnumber + Velmera.ldstrings._Ldstring841;

                // The first query is built from fixed fragments, then the voucher number, group
                // id, financial year and firm conditions are appended in that order.
                lcSqlstatement = Velmera.ldstrings._Ldstring1132;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1135;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1140;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1141;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1142;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1143;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1144;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1145;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1146;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1147;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1148;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1149;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1150;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1151;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1154 + lcVoucherNo + Velmera.ldstrings._Ldstring52;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1155 + GLXGROUPID + Velmera.ldstrings._Ldstring52;

                lcSqlstatement += Velmera.ldstrings._Ldstring1156 + loVelmera.gnFinancialyear + Velmera.ldstrings._Ldstring671;
                lcSqlstatement += lcCondition + Condition2;

                // moDataadapter is a shared field on loVelmera, and each query replaces it.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(dt1);
                dt1.TableName = Velmera.ldstrings._Ldstring1157;

                // The statement is reset so the second query starts empty, while the first query's
                // text is no longer kept for error logging.
                lcSqlstatement = "";

                lcSqlstatement += Velmera.ldstrings._Ldstring42;
                lcSqlstatement += Velmera.ldstrings._Ldstring1158;
                lcSqlstatement += Velmera.ldstrings._Ldstring1159;
                lcSqlstatement += Velmera.ldstrings._Ldstring1160;
                lcSqlstatement += Velmera.ldstrings._Ldstring1161;
                lcSqlstatement += Velmera.ldstrings._Ldstring1162;
                lcSqlstatement += Velmera.ldstrings._Ldstring1163;
                lcSqlstatement += Velmera.ldstrings._Ldstring1164;
                lcSqlstatement += Velmera.ldstrings._Ldstring1165;
                lcSqlstatement += Velmera.ldstrings._Ldstring1166;
                lcSqlstatement += Velmera.ldstrings._Ldstring1167;
                lcSqlstatement += Velmera.ldstrings._Ldstring1168;
                // The journal group gets one set of three fragments and every other group gets a
                // different set, so both kinds of query keep the same overall shape.
                if (GLXGROUPID == Velmera.ldstrings._Ldstring1118)
                {
                    lcSqlstatement += Velmera.ldstrings._Ldstring1170;
                    lcSqlstatement += Velmera.ldstrings._Ldstring1171;
                    lcSqlstatement += Velmera.ldstrings._Ldstring1175;
                }
                else
                {
                    lcSqlstatement += Velmera.ldstrings._Ldstring1172;
                    lcSqlstatement += Velmera.ldstrings._Ldstring1173;
                    lcSqlstatement += Velmera.ldstrings._Ldstring1174;
                }

                lcSqlstatement += Velmera.ldstrings._Ldstring1176;
                // This extra fragment is added only for the journal group, between fragments that
                // every query shares.
                if (GLXGROUPID == Velmera.ldstrings._Ldstring1118)
                {
                    lcSqlstatement += Velmera.ldstrings._Ldstring1177;
                }
                lcSqlstatement += Velmera.ldstrings._Ldstring1178;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1179 + lcVoucherNo + Velmera.ldstrings._Ldstring52;
                lcSqlstatement = lcSqlstatement + Velmera.ldstrings._Ldstring1180 + GLXGROUPID + Velmera.ldstrings._Ldstring52;

                lcSqlstatement += Velmera.ldstrings._Ldstring1181 + loVelmera.gnFinancialyear + Velmera.ldstrings._Ldstring671;
                lcSqlstatement += lcCondition1 + Condition2;

                // For the journal group, the trailing fragments come after the firm conditions, so
                // they close the statement.
                if (GLXGROUPID == Velmera.ldstrings._Ldstring1118)
                {
                    lcSqlstatement += Velmera.ldstrings._Ldstring1182;
                    lcSqlstatement += Velmera.ldstrings._Ldstring1183;
                }
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(dt2);

                // Each row of the lower table is rewritten in place, so the grid receives the
                // processed text and not the raw column values.
                for (int i = 0; i <= dt2.Rows.Count - 1; i++)
                {
                    string lcLdvoucherno;
                    string lcLdtype;
                    string lcLdtypenumber;
                    string lcTranstatus;

                    // A DBNull flag makes Convert.ToInt32 throw, which sends control to the catch
                    // block and returns null for the whole call.
                    var ldvoucherno_password = Convert.ToInt32(dt2.Rows[i][Velmera.ldstrings._Ldstring227]);  // Flag of the row for encrypted fields like  0-OFF, 1-ON.

                    // With the flag set to 1, the four columns are passed through
                    // ldfuncDecryptString with mode 1. With any other flag value they are read as
                    // plain strings.
                    if (ldvoucherno_password == 1)//ldvoucherno_password
                    {
                        lcLdvoucherno = ldfuncDecryptString(dt2.Rows[i][Velmera.ldstrings._Ldstring1184].ToString(), 1, loVelmera);
                        lcLdtype = ldfuncDecryptString(dt2.Rows[i][Velmera.ldstrings._Ldstring1185].ToString(), 1, loVelmera);
                        lcLdtypenumber = ldfuncDecryptString(dt2.Rows[i][Velmera.ldstrings._Ldstring1186].ToString(), 1, loVelmera);
                        lcTranstatus = ldfuncDecryptString(dt2.Rows[i][Velmera.ldstrings._Ldstring1187].ToString(), 1, loVelmera);
                    }
                    else
                    {
                        // Convert.ToString turns DBNull into an empty string, so the Trim calls
                        // below do not fail on null columns.
                        lcLdvoucherno = Convert.ToString(dt2.Rows[i][Velmera.ldstrings._Ldstring1184]);
                        lcLdtype = Convert.ToString(dt2.Rows[i][Velmera.ldstrings._Ldstring1185]);
                        lcLdtypenumber = Convert.ToString(dt2.Rows[i][Velmera.ldstrings._Ldstring1186]);
                        lcTranstatus = Convert.ToString(dt2.Rows[i][Velmera.ldstrings._Ldstring1187]);
                    }
                    // Trimming strips padding from fixed-width column values before they are
                    // displayed.
                    dt2.Rows[i][Velmera.ldstrings._Ldstring1184] = lcLdvoucherno.Trim();
                    dt2.Rows[i][Velmera.ldstrings._Ldstring1185] = lcLdtype.Trim();
                    dt2.Rows[i][Velmera.ldstrings._Ldstring1186] = lcLdtypenumber.Trim();
                    dt2.Rows[i][Velmera.ldstrings._Ldstring1187] = lcTranstatus.Trim();
                }

                dt2.TableName = Velmera.ldstrings._Ldstring1188;

                // On success gcErrormessage carries a status text ending with the lower table's
                // row count, so it is not only an error channel.
                loVelmera.gcErrormessage = Velmera.ldstrings._Ldstring861 + dt2.Rows.Count.ToString();
                // Table order matters: index 0 is the upper-grid data and index 1 is the
                // lower-grid data. The connection is left open on this path.
                ds1totalcredit.Tables.Add(dt1);
                ds1totalcredit.Tables.Add(dt2);

                return ds1totalcredit;
            }
            catch (Exception tloException)
            {
                // lsStack stays empty unless the marker pattern is found after the start of the
                // stack trace. In that case the text after the marker string, skipping six
                // characters, is kept.
                string lsStack = string.Empty;

                if (Regex.IsMatch(tloException.StackTrace, Velmera.ldstrings._Ldstring868))
                    if (Regex.Match(tloException.StackTrace, Velmera.ldstrings._Ldstring868).Index > 0)
                        lsStack = Convert.ToString(tloException.StackTrace.Substring(tloException.StackTrace.IndexOf(Velmera.ldstrings._Ldstring879, 0) + 6));
                // The message combines the exception text, the current method name and the trimmed
                // stack.
                loVelmera.gcErrormessage = Velmera.ldstrings._Ldstring1189 + tloException.Message + Environment.NewLine + Velmera.ldstrings._Ldstring1190 + System.Reflection.MethodBase.GetCurrentMethod().Name + Velmera.ldstrings._Ldstring1191 + lsStack;
                // The last SQL text built is logged so the failing statement can be inspected. It
                // is empty if the failure happened before any query was built.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, tloException.StackTrace, loVelmera.gcErrormessage, "", Velmera.ldstrings._Ldstring671, lcSqlstatement);
                // The connection is closed on failure so later calls see it as not open and stop
                // at the first check.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
