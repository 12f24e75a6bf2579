/*
 * Builds and runs an Oracle query that returns the early pay-in rows for a date range as a
 * DataTable. The firm number, branch settings and filter flags are read from the shared
 * ldclasslibrary object. That object's gcErrormessage carries the outcome back to the caller, and
 * its moDataadapter holds the adapter used. The caller must open gcConn before calling; the method
 * closes it again on every path after the open check.
 */
namespace genericfunctions
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Velmera;
    using Oracle.ManagedDataAccess.Client;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Net.Mail;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Timers;

    public partial class genfunction
    {
        /// <summary>
        /// Returns the filled table, or null when the connection is not open, when a 32-bit process
        /// runs on a 64-bit OS, or when any step throws. Every path sets gcErrormessage, so the
        /// caller can read it whether or not null comes back.
        /// </summary>
        public DataTable getEarlypayindetails(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, ldclasslibrary loVelmera)
        {
            // Declared outside the try so the catch block can log whatever SQL text was built
            // before the failure, which is empty if the failure came first.
            string lcSql = string.Empty;
            try
            {
                // The connection is not opened here. A closed connection only sets the message and
                // returns null.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = modclassvariables.RsConnectionnotopen;
                    return null;
                }
                // Refuses to run in a 32-bit process on a 64-bit OS. Unlike the check above, this
                // path closes the open connection before returning.
                if ((Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess))
                {
                    loVelmera.gcErrormessage = modclassvariables.RsConnectionSouldbe64bit;
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                DataTable loDatatable = new DataTable();
                string lcBranch = string.Empty;
                // Branch filtering applies only when gcBranchid starts with "1" and is not exactly
                // "15". So "1" and "12" are filtered, while "15" and "21" are not, and lcBranch
                // stays empty. An empty gcBranchid makes Substring throw, which ends in the catch
                // block.
                if ((loVelmera.gcBranchid.Substring(0, 1) == "1") && (loVelmera.gcBranchid != "15"))
                {
                    long lnLoop;
                    // With gnSubho equal to 1, the clause is an IN list built from gaSubbranchho.
                    // Otherwise it is a single equality on gcBranchcode.
                    if (loVelmera.gnSubho == 1)
                    {
                        lnLoop = 0L;
                        lcBranch = " Accounts.ACR_BRANCH IN (";
                        // UBound is the highest index, so the loop is inclusive. The list closes
                        // at the first blank entry after the current one, or at the last entry,
                        // so {"A","B"," "} gives "
                        // Accounts.ACR_BRANCH IN ( 'A' , 'B' )".
                        for (lnLoop = 0L; lnLoop <= Information.UBound(loVelmera.gaSubbranchho, 1); lnLoop += 1L)
                        {
                            // Only the next entry is tested for blankness, so the entry at index 0
                            // is always quoted, even when it is blank.
                            lcBranch = lcBranch + " '" + loVelmera.gaSubbranchho[(int) lnLoop] + "' ";
                            if ((lnLoop + 1L) <= Information.UBound(loVelmera.gaSubbranchho, 1))
                            {
                                if (!Operators.CompareString(loVelmera.gaSubbranchho[(int) (lnLoop + 1L)].Trim(), string.Empty, false).Equals(0))
                                {
                                    lcBranch = lcBranch + ",";
                                    continue;
                                }
                                lcBranch = lcBranch + ")";
                                break;
                            }
                            else
                            {
                                lcBranch = lcBranch + ")";
                            }
                        }
                        // When any one of the seven filter flags is 1, a second IN list from
                        // gaSubbranchcode is joined with AND. A row must then match both lists.
                        if (((((loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1)) || (loVelmera.gnDealerfilter == 1)) || (loVelmera.gnTeamleaderfilter == 1)) || (loVelmera.gnIntroducerfilter == 1) || (loVelmera.gnRelationshipfilter == 1) || (loVelmera.gnCurDealerfilter == 1))
                        {
                            lnLoop = 0L;
                            lcBranch = lcBranch + " AND Accounts.ACR_BRANCH IN (";
                            for (lnLoop = 0L; lnLoop <= Information.UBound(loVelmera.gaSubbranchcode, 1); lnLoop += 1L)
                            {
                                // Every arm of this chain appends the same quoted entry, so which
                                // flag is set does not change the text produced.
                                if (loVelmera.gnFamilyfilter == 1)
                                {
                                    lcBranch = lcBranch + " '" + loVelmera.gaSubbranchcode[(int) lnLoop] + "' ";
                                }
                                else if (loVelmera.gnSubFamilyfilter == 1)
                                {
                                    lcBranch = lcBranch + " '" + loVelmera.gaSubbranchcode[(int) lnLoop] + "' ";
                                }
                                else if (loVelmera.gnDealerfilter == 1)
                                {
                                    lcBranch = lcBranch + " '" + loVelmera.gaSubbranchcode[(int) lnLoop] + "' ";
                                }
                                else if (loVelmera.gnCurDealerfilter == 1)
                                {
                                    lcBranch = lcBranch + " '" + loVelmera.gaSubbranchcode[(int) lnLoop] + "' ";
                                }
                                else if (loVelmera.gnTeamleaderfilter == 1)
                                {
                                    lcBranch = lcBranch + " '" + loVelmera.gaSubbranchcode[(int) lnLoop] + "' ";
                                }
                                else if (loVelmera.gnIntroducerfilter == 1)
                                {
                                    lcBranch = lcBranch + " '" + loVelmera.gaSubbranchcode[(int) lnLoop] + "' ";
                                }
                                else
                                {
                                    lcBranch = lcBranch + " '" + loVelmera.gaSubbranchcode[(int) lnLoop] + "' ";
                                }
                                // Closes the second list by the same rule as the first: a comma
                                // when the next entry is non-blank, ")" and stop at the first
                                // blank, or ")" after the last entry.
                                if ((lnLoop + 1L) <= Information.UBound(loVelmera.gaSubbranchcode, 1))
                                {
                                    if (!Operators.CompareString(loVelmera.gaSubbranchcode[(int) (lnLoop + 1L)].Trim(), string.Empty, false).Equals(0))
                                    {
                                        lcBranch = lcBranch + ",";
                                        continue;
                                    }
                                    lcBranch = lcBranch + ")";
                                    break;
                                }
                                else
                                {
                                    lcBranch = lcBranch + ")";
                                }
                            }
                        }
                    }
                    else
                    {
                        // gcBranchcode is placed into the SQL text as a quoted literal, not as a
                        // bind parameter.
                        lcBranch = " Accounts.ACR_BRANCH ='" + loVelmera.gcBranchcode + "' ";
                    }
                }
                lcSql = string.Empty;
                lcSql = lcSql + "SELECT ";
                lcSql = lcSql + "   R.CARD_CODE as cardcode,ACR_CUSTOMERNO as cust_no,ACR_ACCOUNTNO as app_no, ";
                lcSql = lcSql + "   ADN_FIRSTNAME  || ' ' || ADN_SURNAME as cust_name, R.ADN_ADDRESS1 || ' ' || R.ADN_ADDRESS2 || ' ' || R.ADN_ADDRESS3 || ' ' || R.ADN_ADDRESS4 || ' ' || R.ADN_PINCODE as address,ACR_BRANCH as branchcode, ";
                lcSql = lcSql + "   CARD_NAME as branch,CARDTYPE_NAME as harder_name,Accounts.ACR_MONTHLYRENT as monthly_rent,Accounts.ACR_ADVANCE as advance, ";
                // :firmnumber appears here as a selected column and again in the WHERE clause.
                // Binding by name lets the one parameter fill both places.
                lcSql = lcSql + "   ACR_TOPAYNO as topayamount,ACC_NAME as cycle, SUM(ICD_AMOUNT) as total_amount,'' as ADN_FAMILYID ,'' as series , :firmnumber ";
                lcSql = lcSql + "FROM ACCOUNT Accounts LEFT OUTER JOIN CardType on Accounts.ACR_FIRMNUMBER= CardType.CARDTYPE_FIRMNUMBER and Accounts.AMS_ANGLESELECTION=CardType.CARDTYPE_ANGLESELECTION AND Accounts.ACR_CLASS = CardType.CARDTYPE_CODE , ";
                lcSql = lcSql + "Invoice_Details, ";
                lcSql = lcSql + "   ADDRESS,card1,customer,account_cycle, ";
                lcSql = lcSql + "   (SELECT resource1.RES_NAME AS AUTHORIZEDPERSON FROM resource resource1 WHERE (resource1.RES_CODE = ACR_AUTHORIZEDPERSONCODE) ";
                lcSql = lcSql + "   AND (resource1.RES_STATUS = 'L') and resource1.RES_FIRMNUMBER=Accounts.ACR_FIRMNUMBER fetch first 1 rows only ) AS AUTHORIZEDPERSON, ";
                lcSql = lcSql + "   (SELECT resource2.RES_NAME FROM resource resource2 WHERE (resource2.RES_CODE = ACR_INTRODUCERCODE) and resource2.RES_STATUS = 'L' and resource2.RES_FIRMNUMBER=Accounts.ACR_FIRMNUMBER fetch first 1 rows only ) AS INTRODUCER, ";
                lcSql = lcSql + "   (SELECT resource3.RES_NAME FROM resource resource3 WHERE (resource3.RES_CODE = ACR_DEALERCODE) and resource3.RES_STATUS = 'L' and resource3.RES_FIRMNUMBER=Accounts.ACR_FIRMNUMBER fetch first 1 rows only ) AS DEALERCODE ";
                lcSql = lcSql + "WHERE (ACCOUNT_CYCLE.ACC_CODE = ACCOUNTS.ACR_CYCLE)  ";
                lcSql = lcSql + "   AND ACCOUNTS.ACR_BRANCH = CARD1.CARD_CODE AND ADDRESS_DETAILS.ADN_CUSTOMERNO = ACCOUNTS.ACR_CUSTOMERNO  ";
                lcSql = lcSql + "   AND ADDRESS_DETAILS.ADN_ADRNO = ADDRESS.ADN_ADRNO AND ACCOUNTS.ACR_CUSTOMERNO = CUSTOMER.ACM_CUSTOMERNO AND CARDTYPE_LANGUAGECODE=1 AND CARD1.ACC_UID=CUSTOMER.ACC_UID ";
                lcSql = lcSql + "   AND Invoice_Details.ICD_INITIALLOAN='N' ";
                lcSql = lcSql + "   AND Accounts.ACC_UID=Invoice_Details.ACC_UID  ";
                lcSql = lcSql + "   AND Accounts.ICD_UID=Invoice_Details.ICD_UID  ";
                lcSql = lcSql + "   AND Invoice_Details.ICD_UID=ADDRESS.ICD_UID ";
                lcSql = lcSql + "   AND (Invoice_Details.ICD_INSTALLMENTRECEIPT='N' OR Invoice_Details.ICD_EPRECEIPT='Y') ";
                lcSql = lcSql + "   AND ADN_FIRSTINSTALMENT <> 0 AND amc_firmnumber=card1.ACC_FIRMNUMBER AND ADDRESS.ADN_ADRTYPE='S' ";
                lcSql = lcSql + " AND Invoice_Details.ICD_HISTORYFLAG='C' and customer.ACC_FIRMNUMBER=customer.ACC_FIRMNUMBER AND CUSTOMER.ACM_LANGUAGECODE=1 AND ADDRESS.ACC_FIRMNUMBER=Card1.ACC_FIRMNUMBER ";
                lcSql = lcSql + "   AND ACR_FIRMNUMBER = :firmnumber ";
                // The range bounds are inlined as quoted text in day-month-year form and compared
                // with ICD_USERDATE. Both bounds are inclusive. The month abbreviation follows the
                // current culture, because ToString is given no culture.
                lcSql = lcSql + "   AND ICD_USERDATE >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' ";
                lcSql = lcSql + "   AND ICD_USERDATE <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' ";
                lcSql = lcSql + " AND  amc_firmnumber=INVOICE_DETAILS.ACC_FIRMNUMBER AND Invoice_Details.ICD_COMPLTDREPAYSCH='N' AND Invoice_Details.ACC_FIRMNUMBER=CARD1.ACC_FIRMNUMBER AND ACCOUNT_CYCLE.ACC_FIRMNUMBER=ACCOUNTS.ACC_FIRMNUMBER ";
                // The branch condition is added only when the block above produced one. Otherwise
                // the query spans every branch of the firm.
                if (lcBranch != string.Empty)
                {
                    lcSql = lcSql + " AND " + lcBranch + " ";
                }
                // Groups by every selected non-aggregate column, so SUM(ICD_AMOUNT) gives one
                // total per account row.
                lcSql = lcSql + " GROUP BY R.CARD_CODE,ACR_CUSTOMERNO,ACR_ACCOUNTNO,ADN_FIRSTNAME,R.ADN_SURNAME,R.ADN_ADDRESS1,R.ADN_ADDRESS2 ,R.ADN_ADDRESS3, R.ADN_ADDRESS4,R.ADN_PINCODE ,ACR_BRANCH,CARD_NAME, CARDTYPE_NAME,Accounts.ACR_MONTHLYRENT,Accounts.ACR_ADVANCE,ACR_TOPAYNO,ACC_NAME,ADN_FAMILYID  ";
                lcSql = lcSql + " ORDER BY cardcode,ACR_BRANCH,ACR_CUSTOMERNO ";
                OracleCommand loCommand = new OracleCommand(lcSql, loVelmera.gcConn);
                // Without BindByName, Oracle binds by position and would expect one parameter per
                // placeholder. With it, the single firmnumber parameter serves both uses.
                loCommand.BindByName = true;
                loCommand.Parameters.Add(new OracleParameter("firmnumber", loVelmera.gcFirmnumber));
                // The adapter is kept on loVelmera and replaces any earlier one.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loDatatable);
                // On success, the message holds the row count instead of an error.
                loVelmera.gcErrormessage = "No. of records effected : " + loDatatable.Rows.Count.ToString();
                // Closing here means the caller must reopen gcConn before calling this or any
                // other method that runs the same open check.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return loDatatable;
            }
            catch (Exception exception1)
            {
                Exception Ex = exception1;
                string lcSourcefile = string.Empty;
                // Takes the stack trace text starting six characters after the first "line", but
                // only when that match is not at position 0. Otherwise lcSourcefile stays empty.
                if (Regex.IsMatch(Ex.StackTrace, "line"))
                {
                    if (Regex.Match(Ex.StackTrace, "line").Index > 0)
                    {
                        lcSourcefile = Ex.StackTrace.Substring(Regex.Match(Ex.StackTrace, "line").Index + 6);
                    }
                }
                // The message combines the exception text, the name of this method and the
                // extracted stack-trace fragment.
                loVelmera.gcErrormessage = "Error -->" + Ex.Message + Environment.NewLine + " - Method - " + MethodBase.GetCurrentMethod().Name + " - Sourcefile - " + lcSourcefile;
                // The log entry is tagged "Early_pay_in". It carries the stack trace, the composed
                // message, the firm number and the SQL text, which may be partial or empty.
                loVelmera.WriteToErrorLog("Early_pay_in", Ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", lcSql);
                // The connection is closed on the error path too, so gcConn is left closed
                // whenever the method gets past the open check.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
