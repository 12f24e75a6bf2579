/*
 * Records a checker's verdict on a client's IPV row and, when the verdict is SUCCESS, copies the
 * client's KYC data into working tables, using one reused Oracle command inside one transaction on
 * loVelmera.gcConn. The status update runs first. Only when it changes at least one row and the
 * status is exactly "SUCCESS" are the bank and director rows replaced with fresh copies from their
 * CDSLKYC tables. When tcKraaddressipv is also "Y", it updates the client master and detail rows,
 * assigns an income and profession classification, and writes the matched parameter id and GL code
 * into the KYC details. It returns an empty string after committing, or null after logging the
 * error into loVelmera.gcErrormessage, and it closes the connection in both cases.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// gcConn must already be open, because BeginTransaction needs an open connection, and it
        /// is closed on return, so the caller has to reopen it before its next database call. The
        /// return value is the only outcome signal: "" means committed and null means failed, with
        /// the reason in gcErrormessage.
        /// </summary>
        public string UpdateIpvDetails(Velmera.ldclasslibrary loVelmera, string tcClientCode, string tcOccupation, string tcResdstatuscode, long tnAnnualincome, string tcGender, string tcMaritalStatus, string tcfathersousename, string tcMothername, string tcAccounttype, string tcCorresaddresstypeflag, string tcPermaddresstypeflag, string tcRiskcategory, string tcDeclarationplace, DateTime tdDeclarationdate, string tcfhckycresponserefno, string tcCheckerName, string tcCheckerRemarks, DateTime tdCheckerDate, string tcCheckerIpAddress, string tcStatus, DateTime tdDateofReceipt, string tcKraaddressipv)
        {
            string lcSQL = string.Empty;
            string lcAccTypeCode = String.Empty;
            // Holds the number of rows the status update changed; every later step depends on it
            // being above zero.
            int lnResult = 0;

            // This one command object runs every statement except the classification lookup, so
            // each statement replaces CommandText and clears the parameters before binding its
            // own.
            OracleCommand loOracleCommand = loVelmera.gcConn.CreateCommand();
            OracleTransaction loOracleTransaction = null;
            DataTable loLdtable = new DataTable();
            string lcParameterId;

            try
            {
                loOracleCommand.CommandType = CommandType.Text;
                // Every statement run on loOracleCommand belongs to this transaction, so the
                // status change and the copies below are committed together at the end.
                loOracleTransaction = loVelmera.gcConn.BeginTransaction();
                loOracleCommand.Transaction = loOracleTransaction;
                // Binding by name is required here. Parameters are added in a different order from
                // their placeholders, and CLIENTCODE, FIRMCODE and ACTYEAR appear more than once
                // in some statements, so positional binding would pair values with the wrong
                // slots.
                loOracleCommand.BindByName = true;
                // Zero turns off array binding, so each execution binds a single set of values.
                loOracleCommand.ArrayBindCount = 0;
                lcSQL = "UPDATE CDSLKYCIPVDETAILS";
                lcSQL = lcSQL + " SET FLD_CHECKERNAME = :CHECKERNAME" + ",";
                lcSQL = lcSQL + " FLD_CHECKERREMARKS = :CHECKERREMARKS" + ",";
                lcSQL = lcSQL + " FLD_CHECKERDATE = TO_DATE(:CHECKERDATE, 'MM/DD/YYYY')" + ",";
                lcSQL = lcSQL + " FLD_CHECKERIPADDRESS = :CHECKERIPADDRESS" + ",";
                lcSQL = lcSQL + " FLD_STATUSFLAG = :STATUSFLAG";
                // The row is found by firm, client and receipt day. TO_DATE with this mask gives
                // midnight, so only a stored receipt date with no time part is equal to it.
                lcSQL = lcSQL + " WHERE FLD_I_FIRMCODE = :FIRMCODE" + " AND FLD_I_CLIENTCODE = :CLIENTCODE";
                lcSQL = lcSQL + " AND FLD_DATEOFRECEIPT = TO_DATE(:DATEOFRECEIPT" + ", ";
                lcSQL += "'MM/DD/YYYY')";

                loOracleCommand.CommandText = lcSQL;
                loOracleCommand.CommandType = CommandType.Text;
                loOracleCommand.Parameters.Clear();
                loOracleCommand.Parameters.Add("CHECKERNAME", tcCheckerName);
                loOracleCommand.Parameters.Add("CHECKERREMARKS", tcCheckerRemarks);
                // Passed as MM/dd/yyyy text and parsed with the matching mask, like
                // DATEOFRECEIPT. DECLARATION_DT below is handled the same way.
                loOracleCommand.Parameters.Add("CHECKERDATE", tdCheckerDate.ToString("MM/dd/yyyy"));
                loOracleCommand.Parameters.Add("CHECKERIPADDRESS", tcCheckerIpAddress);
                loOracleCommand.Parameters.Add("STATUSFLAG", tcStatus);
                // Every statement below is scoped to the same firm number taken from loVelmera.
                loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                loOracleCommand.Parameters.Add("DATEOFRECEIPT", tdDateofReceipt.ToString("MM/dd/yyyy"));
                lnResult = loOracleCommand.ExecuteNonQuery();

                // When no IPV row matched, nothing else runs, yet the code still commits and
                // returns "", the same result as a full success.
                if (lnResult > 0)
                {
                    // The comparison is exact and case-sensitive, so a value such as "Success"
                    // stores the status but skips every copy step.
                    if (tcStatus == "SUCCESS")
                    {
                        // The delete runs before the insert below so that repeating a SUCCESS
                        // verdict replaces the client's bank rows instead of duplicating them. In
                        // IPV_BANKDTL the client code is held in FLD_I_STAFFCODE.
                        lcSQL = "DELETE";
                        lcSQL += " FROM IPV_BANKDTL";
                        lcSQL += " WHERE FLD_I_STAFFCODE = :CLIENTCODE";
                        lcSQL += " AND FLD_I_FIRMCODE = :FIRMCODE";
                        loOracleCommand.CommandText = lcSQL;
                        loOracleCommand.Parameters.Clear();
                        loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                        loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                        loOracleCommand.ExecuteNonQuery();

                        // Only director rows of account type 'P' are removed, which matches the
                        // type the later insert writes. Rows of any other type stay. The 1 = 1
                        // term does not change the filter.
                        lcSQL = "DELETE FROM ";
                        lcSQL += "DIRECTORS_DTL";
                        lcSQL += " WHERE 1 = 1";
                        lcSQL += " AND FLD_I_CLIENTCODE = :CLIENTCODE";
                        lcSQL += " AND FLD_I_FIRMCODE = :FIRMCODE";
                        lcSQL += " AND FLD_I_ACCOUNTTYPE = 'P'";
                        loOracleCommand.CommandText = lcSQL;
                        loOracleCommand.Parameters.Clear();
                        loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                        loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                        loOracleCommand.ExecuteNonQuery();

                        // The source FLD_I_CLIENTCODE is written into FLD_I_STAFFCODE. If the
                        // source table has no rows for the client, the bank table is left empty
                        // for that client.
                        lcSQL = "INSERT INTO IPV_BANKDTL (FLD_I_FIRMCODE, FLD_I_STAFFCODE, FLD_BANKNAME, FLD_ACCOUNTNO)";
                        lcSQL += " SELECT";
                        lcSQL += " :FIRMCODE,";
                        lcSQL += " FLD_I_CLIENTCODE, FLD_BANKNAME, FLD_ACCOUNTNO FROM CDSLKYCBANKDTL WHERE FLD_I_CLIENTCODE = :CLIENTCODE";
                        lcSQL += " AND FLD_I_FIRMCODE = :FIRMCODE";
                        loOracleCommand.CommandText = lcSQL;
                        loOracleCommand.Parameters.Clear();
                        loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                        loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                        loOracleCommand.ExecuteNonQuery();

                        // Each copied director is tagged 'P' and keeps the source FLD_F_ACTYEAR,
                        // so the delete above can find these rows on the next run.
                        lcSQL = "INSERT INTO DIRECTORS_DTL (FLD_I_CLIENTCODE, FLD_I_FIRMCODE, FLD_F_ACTYEAR, FLD_I_ACCOUNTTYPE, FLD_DIRECTORNAME)";
                        lcSQL += " SELECT FLD_I_CLIENTCODE, FLD_I_FIRMCODE, FLD_F_ACTYEAR,";
                        lcSQL += " 'P', FLD_DIRECTORNAME";
                        lcSQL += " FROM CDSLKYCDIRECTORSDTL";
                        lcSQL += " WHERE FLD_I_CLIENTCODE = :CLIENTCODE";
                        lcSQL += " AND FLD_I_FIRMCODE = :FIRMCODE";
                        loOracleCommand.CommandText = lcSQL;
                        loOracleCommand.Parameters.Clear();
                        loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                        loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                        loOracleCommand.ExecuteNonQuery();

                        // Any value other than exactly "Y" skips the client, classification and
                        // KYC updates. The status change and the bank and director copies still
                        // commit.
                        if (tcKraaddressipv == "Y")
                        {
                            lcSQL = "UPDATE CLIENTMASTER";
                            lcSQL += " SET FLD_GENDER = :GENDER,";
                            lcSQL += " FLD_MARITALSTATUS = :MARITALSTATUS,";
                            lcSQL += " FLD_OCCUPATION = :OCCUPATION";
                            lcSQL += " WHERE FLD_I_CLIENTCODE = :CLIENTCODE";
                            lcSQL += " AND FLD_I_FIRMCODE = :FIRMCODE";
                            loOracleCommand.CommandText = lcSQL;
                            loOracleCommand.Parameters.Clear();
                            // Only the first character of the gender is stored. An empty string or
                            // null throws here, which sends control to the catch before any
                            // commit.
                            loOracleCommand.Parameters.Add("GENDER", tcGender.Substring(0, 1));
                            // The full marital status goes to CLIENTMASTER, while CLIENTKYCDETAILS
                            // below receives only its first character.
                            loOracleCommand.Parameters.Add("MARITALSTATUS", tcMaritalStatus);
                            loOracleCommand.Parameters.Add("OCCUPATION", tcOccupation);
                            loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                            loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                            loOracleCommand.ExecuteNonQuery();

                            lcSQL = "UPDATE CLIENTDETAILS";
                            lcSQL += " SET FLD_FATHERNAME = :FATHERNAME,";
                            lcSQL += " FLD_MOTHERSNAME = :MOTHERSNAME,";
                            lcSQL += " FLD_RESIDENTSTATUSCODE = :RESIDENTSTATUSCODE,";
                            lcSQL += " FLD_RISKCATEGORY = :RISKCATEGORY,";
                            lcSQL += " FLD_CROSSADDRESSFLAG = :CROSSADDRESSFLAG,";
                            lcSQL += " FLD_CORRESSADDRESSFLAG = :CORRESSADDRESSFLAG,";
                            lcSQL += " FLD_DECLARATION_DT = TO_DATE(:DECLARATION_DT, 'MM/DD/YYYY'),";
                            lcSQL += " FLD_DECLARATION_PLACE = :DECLARATION_PLACE,";
                            lcSQL += " FLD_FHCKYCRESPONSEREFNO = :FHCKYCRESPONSEREFNO";
                            lcSQL += " WHERE FLD_I_CLIENTCODE = :CLIENTCODE";
                            lcSQL += " AND FLD_I_FIRMCODE = :FIRMCODE";
                            loOracleCommand.CommandText = lcSQL;
                            loOracleCommand.Parameters.Clear();
                            loOracleCommand.Parameters.Add("FATHERNAME", tcfathersousename);
                            loOracleCommand.Parameters.Add("MOTHERSNAME", tcMothername);
                            loOracleCommand.Parameters.Add("RESIDENTSTATUSCODE", tcResdstatuscode);
                            loOracleCommand.Parameters.Add("RISKCATEGORY", tcRiskcategory);
                            // The permanent-address flag goes to FLD_CROSSADDRESSFLAG and the
                            // correspondence flag to FLD_CORRESSADDRESSFLAG. The KYC update below
                            // uses the same mapping.
                            loOracleCommand.Parameters.Add("CROSSADDRESSFLAG", tcPermaddresstypeflag);
                            loOracleCommand.Parameters.Add("CORRESSADDRESSFLAG", tcCorresaddresstypeflag);
                            loOracleCommand.Parameters.Add("DECLARATION_DT", tdDeclarationdate.ToString("MM/dd/yyyy"));
                            loOracleCommand.Parameters.Add("DECLARATION_PLACE", tcDeclarationplace);
                            loOracleCommand.Parameters.Add("FHCKYCRESPONSEREFNO", tcfhckycresponserefno);
                            loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                            loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                            loOracleCommand.ExecuteNonQuery();

                            // NOT EXISTS limits this to one classification row per client, firm
                            // and year, so later calls leave the first assignment untouched. Both
                            // income bounds are inclusive: with 500000, a band of 250001 to 500000
                            // qualifies. ROWNUM = 1 with no ORDER BY takes whichever qualifying
                            // row Oracle returns first. As in the lookup below, the profession must
                            // equal the occupation.
                            lcSQL = "INSERT INTO ACLASGN1 (FLD_CUSTOMERID, FLD_I_FIRMCODE, FLD_ACCOUNTGROUP, FLD_ACCOUNTTYPE, FLD_F_ACTYEAR)";
                            lcSQL = lcSQL + " SELECT :CLIENTCODE, :FIRMCODE, ";
                            lcSQL = lcSQL + "FLD_ID, FLD_GLCODE, :ACTYEAR FROM LDPARAMETER WHERE NOT EXISTS (SELECT 1 FROM ACLASGN1 WHERE FLD_CUSTOMERID = :CLIENTCODE AND FLD_I_FIRMCODE = :FIRMCODE AND FLD_F_ACTYEAR = :ACTYEAR)";
                            // The income is written into the SQL text as literal digits rather
                            // than bound, so 750000 produces " AND FLD_ANNUALINCOMEFROM <=
                            // 750000", and each income yields different statement text.
                            lcSQL = lcSQL + " AND FLD_ANNUALINCOMEFROM <= " + tnAnnualincome;
                            lcSQL += " AND FLD_ID IS NOT NULL";
                            lcSQL += " AND FLD_GLCODE IS NOT NULL";
                            lcSQL += " AND FLD_PROFESSIONCODE = :PROFESSIONCODE";
                            lcSQL = lcSQL + " AND FLD_ANNUALINCOMETO >= " + tnAnnualincome;
                            lcSQL += " AND ROWNUM = 1";
                            loOracleCommand.CommandText = lcSQL;
                            loOracleCommand.Parameters.Clear();
                            loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                            loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                            // The accounting year is the first four characters of gcFinancialyear,
                            // so a shorter value throws. Name binding lets this single value serve
                            // the inserted column and the NOT EXISTS check.
                            loOracleCommand.Parameters.Add("ACTYEAR", loVelmera.gcFinancialyear.Substring(0, 4));
                            loOracleCommand.Parameters.Add("PROFESSIONCODE", tcOccupation);
                            loOracleCommand.ExecuteNonQuery();

                            // Reset for each call so that a failed lookup leaves an empty
                            // parameter id.
                            lcParameterId = string.Empty;

                            // Like the insert above, this lookup requires the profession to
                            // equal the occupation. The lowest FLD_ID wins, and the income bounds
                            // are again inclusive.
                            lcSQL = "SELECT FLD_GLCODE,FLD_ID";
                            // The lookup has no firm or year filter and is ordered, while the
                            // insert above takes an arbitrary first row. When several bands
                            // qualify, the ids chosen here can therefore differ from the ACLASGN1
                            // row.
                            lcSQL = lcSQL + " FROM LDPARAMETER WHERE FLD_ANNUALINCOMEFROM <= " + tnAnnualincome + " AND FLD_ANNUALINCOMETO >= " + tnAnnualincome;
                            lcSQL = lcSQL + " AND FLD_PROFESSIONCODE = :PROFESSIONCODE";
                            lcSQL += " ORDER BY FLD_ID";

                            // The adapter is stored on loVelmera and replaces any adapter left
                            // there by an earlier call.
                            loVelmera.moDataadapter = new OracleDataAdapter(lcSQL, loVelmera.gcConn);
                            loVelmera.moDataadapter.SelectCommand.Parameters.Add("PROFESSIONCODE", tcOccupation);
                            // Fill leaves an already open connection open. Because loLdtable is
                            // new on every call, row 0 is the lowest FLD_ID that qualified.
                            loVelmera.moDataadapter.Fill(loLdtable);
                            // With no matching band, both the GL code and the parameter id stay
                            // empty. They are bound as empty strings, which Oracle stores as NULL,
                            // so FLD_ID and FLD_GLCODE are cleared.
                            if (loLdtable.Rows.Count > 0)
                            {
                                lcAccTypeCode = Convert.ToString(loLdtable.Rows[0]["FLD_GLCODE"]);
                                lcParameterId = Convert.ToString(loLdtable.Rows[0]["FLD_ID"]);
                            }

                            // Several values written to CLIENTDETAILS above are written again
                            // here, so changing how one of them is derived means changing both
                            // statements.
                            lcSQL = "UPDATE CLIENTKYCDETAILS";
                            lcSQL += " SET FLD_ID = :PARAMETERID,";
                            lcSQL += " FLD_RESIDENTSTATUSCODE = :RESIDENTSTATUSCODE,";
                            lcSQL += " FLD_MOTHERSNAME = :MOTHERSNAME,";
                            lcSQL += " FLD_GLCODE = :GLCODE,";
                            lcSQL += " FLD_FATHERNAME = :FATHERNAME,";
                            lcSQL += " FLD_GENDER = :GENDER,";
                            lcSQL += " FLD_MARITALSTATUS = :MARITALSTATUS,";
                            lcSQL += " FLD_ACCOUNTTYPE = :ACCOUNTTYPE,";
                            lcSQL += " FLD_CORRESSADDRESSFLAG = :CORRESSADDRESSFLAG,";
                            lcSQL += " FLD_CROSSADDRESSFLAG = :CROSSADDRESSFLAG,";
                            lcSQL += " FLD_RISKCATEGORY = :RISKCATEGORY,";
                            lcSQL += " FLD_DECLARATION_PLACE = :DECLARATION_PLACE,";
                            lcSQL += " FLD_DECLARATION_DT = TO_DATE(:DECLARATION_DT, 'MM/DD/YYYY'),";
                            lcSQL += " FLD_FHCKYCRESPONSEREFNO = :FHCKYCRESPONSEREFNO";
                            lcSQL += " WHERE FLD_I_CLIENTCODE = :CLIENTCODE";
                            lcSQL += " AND FLD_I_FIRMCODE = :FIRMCODE";
                            lcSQL += " AND FLD_I_CLIENTCODE IS NOT NULL";
                            loOracleCommand.CommandText = lcSQL;
                            loOracleCommand.Parameters.Clear();
                            loOracleCommand.Parameters.Add("PARAMETERID", lcParameterId);
                            loOracleCommand.Parameters.Add("RESIDENTSTATUSCODE", tcResdstatuscode);
                            loOracleCommand.Parameters.Add("MOTHERSNAME", tcMothername);
                            loOracleCommand.Parameters.Add("GLCODE", lcAccTypeCode);
                            loOracleCommand.Parameters.Add("FATHERNAME", tcfathersousename);
                            loOracleCommand.Parameters.Add("GENDER", tcGender.Substring(0, 1));
                            // Here the marital status is cut to its first character, so an empty
                            // string or null throws and nothing from this call is committed.
                            loOracleCommand.Parameters.Add("MARITALSTATUS", tcMaritalStatus.Substring(0, 1));
                            loOracleCommand.Parameters.Add("ACCOUNTTYPE", tcAccounttype);
                            loOracleCommand.Parameters.Add("CORRESSADDRESSFLAG", tcCorresaddresstypeflag);
                            loOracleCommand.Parameters.Add("CROSSADDRESSFLAG", tcPermaddresstypeflag);
                            loOracleCommand.Parameters.Add("RISKCATEGORY", tcRiskcategory);
                            loOracleCommand.Parameters.Add("DECLARATION_PLACE", tcDeclarationplace);
                            loOracleCommand.Parameters.Add("DECLARATION_DT", tdDeclarationdate.ToString("MM/dd/yyyy"));
                            loOracleCommand.Parameters.Add("FHCKYCRESPONSEREFNO", tcfhckycresponserefno);
                            loOracleCommand.Parameters.Add("CLIENTCODE", tcClientCode);
                            loOracleCommand.Parameters.Add("FIRMCODE", loVelmera.gcFirmnumber);
                            loOracleCommand.ExecuteNonQuery();
                        }
                    }
                }
                // The commit covers every statement executed on loOracleCommand since
                // BeginTransaction. It is also reached when the status update matched no rows.
                loOracleTransaction.Commit();
                // The connection is closed whether or not anything was changed.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // An empty string signals success. Callers compare it against null, which signals
                // failure.
                return "";
            }
            catch (Exception loe)
            {
                int lnLinenumber = 0;
                // Without the Multiline option, $ matches only at the end of the trace, so a
                // number is extracted only when the last frame ends with a line number. Otherwise
                // lnLinenumber stays 0.
                if (Regex.IsMatch(loe.StackTrace, @":line (\d+)$"))
                {
                    // This excludes only a match that starts at the very beginning of the trace
                    // text.
                    if (Regex.Match(loe.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        int.TryParse(Regex.Match(loe.StackTrace, @":line (\d+)").Groups[1].Value, out lnLinenumber);
                    }
                }
                // The message combines the exception text, the method name UpdateIpvDetails and
                // the extracted number, and is left on loVelmera for the caller to read after
                // receiving null.
                loVelmera.gcErrormessage = "Error: " + loe.Message + Environment.NewLine + "Method Name :" + MethodBase.GetCurrentMethod().Name + ", Linenumber: " + lnLinenumber;
                // lcSQL holds the last statement assembled before the failure. That statement may
                // not have run yet, as when the gender substring throws just after the
                // CLIENTMASTER text is built.
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loe.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "LDSYSWORDINGFUNCTIONS", lcSQL);

                // The connection is closed without calling Commit on the transaction.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Null is the failure signal, and gcErrormessage holds the details.
                return null;
            }
        }
    }
}
