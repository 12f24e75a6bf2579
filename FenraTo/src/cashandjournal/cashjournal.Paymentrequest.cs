/*
 * Builds and runs one large Oracle query that lists parties with their addresses, bank details,
 * ledger balances and balances at three date cutoffs, and returns the rows as a table named
 * Payment. Paymentrequest assembles the SQL as text. User-scope conditions come from the session
 * fields on loVelmera, and report filters come from the comma-separated arguments. Each of these
 * values becomes a named bind through AddBind or BindList, which collect OracleParameter objects
 * in one shared list. The adapter binds by name, so a placeholder that appears several times in
 * the text needs only one parameter. Status and error text go back through
 * loVelmera.gcErrormessage, and the method expects the caller to have opened loVelmera.gcConn.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Reflection;

using System.Windows.Forms;
using System.Data;

using System.ServiceProcess;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess.Client;

using System.Net.Sockets;


namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// Returns the payment rows, or null when the connection is closed, when running as a
        /// 32-bit process on a 64-bit OS, or on any exception. The reason is left in
        /// loVelmera.gcErrormessage.
        /// </summary>
        public DataTable Paymentrequest(string tcFirmselection, string tcCodeSelection, DateTime tdFirstdate, DateTime tdSeconddate, DateTime tdThirdddate, string tcPaycategory, string tcProducts, int tnEntirebranch, string tcBranch, string tcNbfcclient, Velmera.ldclasslibrary loVelmera, int tnIntraday, int tnIncludemargin, int tnIgnoresubbroker, int tnAngleselection,string tcClientcode)
        {
            // sql is declared outside the try so that the catch block can pass the text built so
            // far to the error log; it is still empty if the failure happens before the query text
            // is started.
            string sql = string.Empty;
            DataTable dataTable;
            try
            {
                // The caller must open gcConn first, and this path returns null without touching
                // it. The 32-bit check, the success path and the exception handler all close the
                // connection, so a second call needs it reopened.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection Not Open";
                    return null;
                }
                else
                {
                    // Only the mix of bitnesses is checked: a 32-bit process on a 64-bit OS stops
                    // here with the connection closed, while 32-bit on 32-bit and 64-bit on 64-bit
                    // go on.
                    if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Debugging of 64Bit Compiled Exe not possible, Set Project Compiled as Platform Cpu";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
                        return null;
                    }
                }
                dataTable = new DataTable();
                // binds collects every OracleParameter made by AddBind and BindList. Names come
                // from the list's count, so one list per call keeps P0, P1 and so on unique, and
                // all of them are attached to the command at the end.
                List<OracleParameter> binds = new List<OracleParameter>();

                string firmselection = string.Empty;
                string codeselection = string.Empty;
                string paycategory = string.Empty;
                string tcProductselection = string.Empty;
                string NbfcClient = string.Empty;
                string branchselection = string.Empty;
                string ds_name = "dsPaymentt";
                string concodition = "";
                string BranchCondition = "";
                string stables = "";
                // User-scope conditions apply only to branch ids that start with 7, other than
                // 7000 itself; for every other id, concodition, BranchCondition and stables stay
                // empty.
                if (loVelmera.gcBranchid.Substring(0, 1) == "7")
                {
                    if (loVelmera.gcBranchid != "7000")
                    {
                        // With gnSubho equal to 1 the scope comes from the gaSubbranchho and
                        // gaSubbranchcode arrays; otherwise the single gcBranchcode is used.
                        if (loVelmera.gnSubho == 1)
                        {
                            int i = 0;
                            // Lists of up to 75 entries, or individual logins, get inline IN
                            // lists; longer lists switch to a WITH CLIENTS clause that reads the
                            // sub-broker access table for the current firm and user.
                            if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                            {
                                concodition = " B2.SUB_BROKER IN ( ";
                                BranchCondition = " INST.BRANCH_CODE IN ( ";
                                i = 0;
                                // Each entry is bound twice, once for each condition, because
                                // AddBind always makes a new parameter. The list closes at the
                                // first blank following entry, with whitespace counting as blank.
                                // For {"A","B",""} and an empty binds list, concodition becomes '
                                // B2.SUB_BROKER IN (  :P0 , :P2 )' and BranchCondition gets :P1
                                // and :P3.
                                for (i = 0; i < loVelmera.gaSubbranchho.Length - 1; i++)
                                {
                                    concodition = concodition + " " + AddBind(binds, loVelmera.gaSubbranchho[i]) + " ";
                                    BranchCondition = BranchCondition + " " + AddBind(binds, loVelmera.gaSubbranchho[i]) + " ";
                                    if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                        {
                                            concodition = concodition + ",";
                                            BranchCondition = BranchCondition + ",";
                                        }
                                        else
                                        {
                                            concodition = concodition + ")";
                                            BranchCondition = BranchCondition + ")";
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Both strings start with the same CTE text but get separate firm
                                // and user binds. The CTE output is then read as PARTY_CODE for
                                // concodition and as BRANCH_CODE for BranchCondition.
                                concodition = "WITH CLIENTS AS  (SELECT BRANCH_CODE,INST.SUB_BROKER,PARTY_CODE FROM INST_PARTY_ACCESS INSTIN, INVESTORS_PSUBBROK_AES INST WHERE FIRM_ID=INSTIN.FIRM_ID  AND INSTIN.FIRM_ID=INST.FIRM_ID AND INST.SUB_BROKER =INSTIN.BROKER_CODE  AND INSTIN.FIRM_ID = " + AddBind(binds, loVelmera.gcFirmnumber) + "  AND INSTIN.BROKER_CODE = " + AddBind(binds, loVelmera.gcUserid) + ")   ";
                                BranchCondition = "WITH CLIENTS AS  (SELECT BRANCH_CODE,INST.SUB_BROKER,PARTY_CODE FROM INST_PARTY_ACCESS INSTIN, INVESTORS_PSUBBROK_AES INST WHERE FIRM_ID=INSTIN.FIRM_ID  AND INSTIN.FIRM_ID=INST.FIRM_ID AND INST.SUB_BROKER =INSTIN.BROKER_CODE  AND INSTIN.FIRM_ID = " + AddBind(binds, loVelmera.gcFirmnumber) + "  AND INSTIN.BROKER_CODE = " + AddBind(binds, loVelmera.gcUserid) + ")   ";
                                concodition = concodition + " SELECT PARTY_CODE FROM CLIENTS WHERE SUB_BROKER IN  ( ";
                                BranchCondition = BranchCondition + " SELECT BRANCH_CODE FROM CLIENTS WHERE SUB_BROKER IN  ( ";
                            }

                            // The hierarchy filters are tested in a fixed order inside the loop:
                            // family, sub-family, dealer, current dealer, cross dealer, team
                            // leader, introducer. When several flags are 1, the first one wins,
                            // and the final else serves the relationship-manager flag. Each SELECT
                            // renames its grouping column to SUB_BROKER so that all variants share
                            // one shape.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                {
                                    i = 0;
                                    stables += "";
                                    // One SELECT is appended for each gaSubbranchcode entry,
                                    // separated by commas. The text is closed with ')' at the
                                    // first blank following entry, in the same way as the list
                                    // above.
                                    for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                    {
                                        if (loVelmera.gnFamilyfilter == 1)
                                        {
                                            stables = stables + "SELECT BRANCH_CODE,FAMILY AS SUB_BROKER,PARTY_CODE FROM INVESTOR_FAMILY_SUBBROKER_AES WHERE branch_cd in  (" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ") ";
                                        }
                                        else if (loVelmera.gnSubFamilyfilter == 1)
                                        {
                                            stables = stables + "SELECT BRANCH_CODE,SUB_FAMILY AS SUB_BROKER,PARTY_CODE FROM INVESTOR_SUBFAMILY_SUBBROKER_AES WHERE branch_cd in  (" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ") ";
                                        }
                                        else if (loVelmera.gnDealerfilter == 1)
                                        {
                                            stables = stables + "SELECT BRANCH_CODE,DEALER_CODE AS SUB_BROKER,PARTY_CODE FROM INVESTORS_SUBBROKER_AES WHERE branch_cd in  (" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ") ";
                                        }
                                        else if (loVelmera.gnCurDealerfilter == 1)
                                        {
                                            stables = stables + "SELECT BRANCH_CODE,cur_dealer AS SUB_BROKER,PARTY_CODE FROM INVESTORS_SUBBROKER_AES WHERE branch_cd in  (" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ") ";
                                        }
                                        else if (loVelmera.gnCrossdealerfilter == 1)
                                        {
                                            // The cross-dealer variant also selects rows where the
                                            // code sits in cross_dealer, binding the same code a
                                            // second time under a new name.
                                            stables = stables + "SELECT BRANCH_CODE,DEALER_CODE AS SUB_BROKER,PARTY_CODE FROM INVESTORS_SUBBROKER_AES WHERE branch_cd in  (" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ")  union all select BRANCH_CODE,cross_dealer as SUB_BROKER,party_code as PARTY_CODE from INVESTORS_SUBBROKER_AES where cross_dealer  in(" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ") ";
                                        }
                                        else if (loVelmera.gnTeamleaderfilter == 1)
                                        {
                                            stables = stables + "SELECT BRANCH_CODE,TEAM_LEADER_CODE AS SUB_BROKER,PARTY_CODE FROM INVESTORS_SUBBROKER_AES WHERE branch_cd in  (" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ") ";
                                        }
                                        else if (loVelmera.gnIntroducerfilter == 1)
                                        {
                                            stables = stables + "SELECT BRANCH_CODE,INTRODUCER AS SUB_BROKER,PARTY_CODE FROM INVESTOR_INTRO_SUBBROKER_AES WHERE branch_cd in (" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ") ";
                                        }
                                        else
                                        {
                                            stables = stables + "SELECT BRANCH_CODE,RELATIONSHIP_MGR AS SUB_BROKER,PARTY_CODE FROM INVESTORS_SUBBROKER_AES WHERE branch_cd in  (" + AddBind(binds, loVelmera.gaSubbranchcode[i]) + ") ";
                                        }
                                        if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                        {
                                            if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                            {
                                                stables = stables + ",";
                                            }
                                            else
                                            {
                                                stables = stables + ")";
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        else
                        {
                            // Without gnSubho, both conditions test the single gcBranchcode, again
                            // through two separate binds.
                            concodition = "INST.SUB_BROKER  in (" + AddBind(binds, loVelmera.gcBranchcode) + ")";
                            BranchCondition = "INST.BRANCH_CODE in (" + AddBind(binds, loVelmera.gcBranchcode) + ")";
                        }
                    }
                }
                // ds_name becomes 'Investor IS   tcBranch' for the Sub-Broker selection and
                // 'Investor IS   dsPaymentt' otherwise.
                if (tcCodeSelection.Trim() == "Sub-Broker")
                {
                    ds_name = "tcBranch";
                }
                ds_name = "Investor IS   " + ds_name.Trim();
                // Each optional filter below stays an empty string when its argument is blank.
                // Otherwise BindList turns the comma-separated text into one bind per piece, so
                // '01,02' becomes ':P4,:P5' when four binds already exist. Pieces are not trimmed,
                // so '01, 02' binds ' 02' with its leading space.
                if (tcFirmselection.Trim() != string.Empty)
                {
                    firmselection = firmselection + " Firm Id In ( " + BindList(binds, tcFirmselection) + ")";
                }
                if (tcFirmselection.Trim() != string.Empty)
                {
                    codeselection = codeselection + "SD.Sub_Broker In ( " + BindList(binds, tcFirmselection) + ")";
                }
                if (tcPaycategory.Trim() != string.Empty)
                {
                    paycategory = paycategory + "NvL(HL.PAY_APPORTION_CAT,UT) In ( " + BindList(binds, tcPaycategory) + ")";
                }
                if (tcProducts.Trim() != string.Empty)
                {
                    // When products are given, the MP product type is excluded in the same
                    // condition.
                    tcProductselection = tcProductselection + "HL.product_type In ( " + BindList(binds, tcProducts) + ") AND  HL.product_type <> 'MP'";
                }
                if (tcNbfcclient.Trim() != string.Empty)
                {
                    NbfcClient = NbfcClient + " NbfcClientType In ( " + BindList(binds, tcNbfcclient) + ")";
                }
                // A branch list applies only when tnEntirebranch is 0; any other value ignores
                // tcBranch.
                if (tnEntirebranch == 0)
                {
                    if (tcBranch.Trim() != string.Empty)
                    {
                        branchselection = branchselection + " INST.BRANCH_CODE  IN ( " + BindList(binds, tcBranch) + ")";
                    }
                }
                sql = "";
                // SPORTIND falls back to 'N' when the outer-joined NAVRATAN set has no row for the
                // party.
                sql = sql + " SELECT NVL(NAVRATAN.SPORTIND,'N') AS SPORTIND ,";
                sql = sql + " HL.PLANNER_LOGIN,";
                sql = sql + " (SELECT COUNTRY_NAME FROM COUNTRY_MASTER WHERE COUNTRY_CODE=INST.COUNTRY) COUNTRY,";
                sql = sql + " INST.PARTY_CODE,";
                sql = sql + " NVL(SD.CONTACT_PERSON,SD.SUB_BROKER_NAME) AS NAME,";
                sql = sql + " INST.ADDR1, INST.ADDR2, INST.ADDR3, INST.CITY,";
                sql = sql + " HL.CATEGORY,";
                // BALANCE adds the two HL sums, treating nulls as 0, and rounds to two places:
                // fd_balance 100.004 and business_balance 50 give 150.00.
                sql = sql + " ROUND ((NVL(fd_balance,0) + NVL(business_balance,0)),2)  AS BALANCE ,";
                sql = sql + " DB.FIRST_BALANCE, DB.SECOND_BALANCE, DB.THIRD_BALANCE,";
                sql = sql + " HL.CASHIMSAMT,";
                sql = sql + " (SELECT STATE_NAME FROM STATE_MASTER WHERE STATE=INST.STATE AND STATE_CODE=INST.STATE_CODE) STATE,";
                sql = sql + " (SELECT CITY_NAME FROM CITY_MASTER WHERE CITY_CODE=INST.CITY) CITY_NAME,";
                sql = sql + " INST.PIN,";
                sql = sql + " INST.BANK_NAME,";
                sql = sql + " INST.BANK_ACCOUNT_NO ,";
                sql = sql + " (SELECT MICR_CODE FROM BANK_MASTER WHERE BANK_NAME=INST.BANK_NAME AND BANK_CODE=INST.BANK_CODE) MICR_CODE,";
                // REPLACE turns each '@#@#' marker in the stored text into an apostrophe; SD does
                // the same for LOCATION_CODE.
                sql = sql + " REPLACE(INST.BRANCH,'@#@#','''') BRANCH,";
                sql = sql + " INST.PHONE1,";
                sql = sql + " INST.PHONE2,";
                sql = sql + " INST.MOBILE_PAGER,";
                sql = sql + " INST.FAX,";
                sql = sql + " INST.EMAIL_ADD_1,";
                sql = sql + " INST.EMAIL_ADD_2,";
                sql = sql + " SD.LOCATION_CODE LOCATION";
                sql = sql + " FROM";
                sql = sql + " BROKER_INVESTORS_AES INST,";
                // SD lists each distinct non-null sub broker with its name, contact person and
                // location, each read from SUBBROKERS by firm and code. NAME above prefers the
                // contact person over the name.
                sql = sql + " (SELECT DISTINCT B2.SUB_BROKER, (SELECT NAME FROM SUBBROKERS WHERE FIRM_ID = B2.FIRM_ID AND SUB_BROKER = B2.SUB_BROKER) AS SUB_BROKER_NAME, (SELECT CONTACT_PERSON FROM SUBBROKERS WHERE FIRM_ID = B2.FIRM_ID AND SUB_BROKER = B2.SUB_BROKER) AS CONTACT_PERSON, REPLACE((SELECT LOCATION_CODE FROM SUBBROKERS WHERE FIRM_ID = B2.FIRM_ID AND SUB_BROKER = B2.SUB_BROKER),'@#@#','''') AS LOCATION_CODE FROM SUBBROKERS B2 WHERE B2.SUB_BROKER IS NOT NULL";
                if (!string.IsNullOrEmpty(tcClientcode))
                {
                    // :CLIENTCODE can occur up to three times in the text; with BindByName, the
                    // one parameter added after the build feeds all of them.
                    sql = sql + " and B2.SUB_BROKER IN (SELECT SUB_BROKER FROM BROKER_INVESTORS_AES WHERE party_code=:CLIENTCODE)";
                }
                sql = sql + "" + concodition;
                sql = sql + codeselection + "";
                sql = sql + ") SD,";
                // HL is the UNION ALL of four grouped ledger sets, each grouped by party, product
                // type and bank code, so one party can yield several HL rows. fd_balance sums
                // business_total only for MF rows in the UT pay category, and business_balance
                // sums every non-MF row. Other MF rows count in neither: MF/UT 100, MF/other 40
                // and CM 60 give 100 and 60.
                sql = sql + " (SELECT B.PARTY_CODE, B.PRODUCT_TYPE, MAX(PLANNER_LOGIN) PLANNER_LOGIN, MAX(CASH_FILTER) CASH_FILTER, SUM(DECODE(product_type,'MF',DECODE(pay_apportion_cat,'UT',NVL(business_total,0),0),0)) AS fd_balance, SUM(DECODE(product_type,'MF',0,NVL(business_total,0))) AS business_balance, SUM(CASH_IMS_AMT) AS CASHIMSAMT, MAX(B.CATEGORY) AS CATEGORY, BANK_CODE, 'N' AS REMOTE_LOGIN_FLAG";
                sql = sql + " FROM BACK_LEDGER_REPORT B";
                sql = sql + " WHERE B.FIRM_ID = " + AddBind(binds, loVelmera.gcFirmnumber) + "";
                sql = sql + " AND B.STATUS = 2";
                // tnIgnoresubbroker is written into the text as a literal number and compared with
                // NVL(IGNORE_SUBBROKER,0), so a null column counts as 0.
                sql = sql + " AND NVL(B.IGNORE_SUBBROKER,0) = " + tnIgnoresubbroker + "";
                sql = sql + " GROUP BY B.PARTY_CODE,B.PRODUCT_TYPE,BANK_CODE";
                sql = sql + " UNION ALL";
                sql = sql + " SELECT B.PARTY_CODE, B.PRODUCT_TYPE, MAX(PLANNER_LOGIN) PLANNER_LOGIN, MAX(CASH_FILTER) CASH_FILTER, SUM(DECODE(product_type,'MF',DECODE(pay_apportion_cat,'UT',NVL(business_total,0),0),0)) AS fd_balance, SUM(DECODE(product_type,'MF',0,NVL(business_total,0))) AS business_balance, SUM(CASH_IMS_AMT) AS CASHIMSAMT, MAX(B.CATEGORY) AS CATEGORY, BANK_CODE, 'N' AS REMOTE_LOGIN_FLAG";
                sql = sql + " FROM Backoffice_AES.BACK_LEDGER_REPORT B";
                sql = sql + " WHERE B.FIRM_ID = " + AddBind(binds, loVelmera.gcFirmnumber) + "";
                sql = sql + " AND B.STATUS = 2";
                sql = sql + " AND NVL(B.IGNORE_SUBBROKER,0) = " + tnIgnoresubbroker + "";
                sql = sql + " GROUP BY B.PARTY_CODE,B.PRODUCT_TYPE,BANK_CODE";
                sql = sql + " UNION ALL";
                // The third set reads the series 1 and 2 ledger and reports CASH_FILTER as 1 for
                // every group. The fourth keeps only parties linked to a remote_own_income_master
                // row flagged Y and marks them with REMOTE_LOGIN_FLAG 'Y'.
                sql = sql + " SELECT B.PARTY_CODE, B.PRODUCT_TYPE, MAX(PLANNER_LOGIN) PLANNER_LOGIN, MAX(1) AS CASH_FILTER, SUM(DECODE(product_type,'MF',DECODE(pay_apportion_cat,'UT',NVL(business_total,0),0),0)) AS fd_balance, SUM(DECODE(product_type,'MF',0,NVL(business_total,0))) AS business_balance, SUM(CASH_IMS_AMT) AS CASHIMSAMT, MAX(B.CATEGORY) AS CATEGORY, BANK_CODE, 'N' AS REMOTE_LOGIN_FLAG";
                sql = sql + " FROM Backoffice_aes.BACK_LEDGER_ANGEL B";
                sql = sql + " WHERE B.FIRM_ID = " + AddBind(binds, loVelmera.gcFirmnumber) + "";
                sql = sql + " AND SERIES IN (1,2)";
                sql = sql + " AND NVL(B.IGNORE_SUBBROKER,0) = " + tnIgnoresubbroker + "";
                sql = sql + " GROUP BY B.PARTY_CODE,B.PRODUCT_TYPE,BANK_CODE";
                sql = sql + " UNION ALL";
                sql = sql + " SELECT B.PARTY_CODE, B.PRODUCT_TYPE, MAX(PLANNER_LOGIN) PLANNER_LOGIN, MAX(1) AS CASH_FILTER, SUM(DECODE(product_type,'MF',DECODE(pay_apportion_cat,'UT',NVL(business_total,0),0),0)) AS fd_balance, SUM(DECODE(product_type,'MF',0,NVL(business_total,0))) AS business_balance, SUM(CASH_IMS_AMT) AS CASHIMSAMT, MAX(B.CATEGORY) AS CATEGORY, BANK_CODE, 'Y' AS REMOTE_LOGIN_FLAG";
                sql = sql + " FROM Backoffice_aes.BACK_LEDGER_REPORT B INNER JOIN Scripting_aes.remote_own_income B2 ON B.FIRM_ID=B2.INST_FIRMID AND B.PARTY_CODE=B2.PARTY_CODE INNER JOIN Scripting_aes.remote_own_income_master B3 ON B2.ID=B3.ID";
                sql = sql + " WHERE B.FIRM_ID = " + AddBind(binds, loVelmera.gcFirmnumber) + "";
                sql = sql + " and b3.remote_login_flag='Y'";
                sql = sql + " AND NVL(B.IGNORE_SUBBROKER,0) = " + tnIgnoresubbroker + "";
                sql = sql + " GROUP BY B.PARTY_CODE,B.PRODUCT_TYPE,BANK_CODE";
                sql = sql + " )  HL,";
                sql = sql + " (SELECT B.PARTY_CODE,";
                // DB gives each party three running totals, each summing business_total over rows
                // dated strictly before one cutoff. Rows of 100 on day 1 and 50 on day 10 give 100
                // for a day-5 cutoff and 150 for a day-15 cutoff. Dates are written as dd-MMM-yyyy
                // text and read back with TO_DATE.
                sql = sql + " SUM(CASE WHEN B.V_DATE < TO_DATE ('" + tdFirstdate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + " THEN NVL(B.BUSINESS_TOTAL,0) ELSE 0 END) AS FIRST_BALANCE,";
                sql = sql + " SUM(CASE WHEN B.V_DATE < TO_DATE ('" + tdSeconddate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + " THEN NVL(B.BUSINESS_TOTAL,0) ELSE 0 END) AS SECOND_BALANCE,";
                sql = sql + " SUM(CASE WHEN B.V_DATE < TO_DATE ('" + tdThirdddate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + " THEN NVL(B.BUSINESS_TOTAL,0) ELSE 0 END) AS THIRD_BALANCE";
                sql = sql + " FROM BACK_LEDGER_REPORT B WHERE B.STATUS = 2";
                // DB is limited to the session's financial year and to rows whose CASH_FILTER
                // equals tnIncludemargin. The firm, product, branch and scope texts built above
                // are appended to this same WHERE.
                sql = sql + " AND B.FINANCIAL_YEAR = " + loVelmera.gnFinancialyear + "";
                sql = sql + " AND " + firmselection + tcProductselection + branchselection + BranchCondition;
                sql = sql + " AND CASH_FILTER = " + tnIncludemargin + "";
                if (!string.IsNullOrEmpty(tcClientcode))
                {
                    sql = sql + " and party_code=:CLIENTCODE";
                }
                sql = sql + " GROUP BY B.PARTY_CODE";
                sql = sql + " ) DB";
                sql = sql + " /* " + ds_name + " */ ";
                sql = sql + ",";
                // VD keeps party codes whose net business_total lies outside -0.01 to 0.01,
                // counting rows with no date or dated before the latest of the three cutoffs. A
                // net of 0.005 drops the party, while 0.02 keeps it.
                sql = sql + " (SELECT VB.PARTY_CODE FROM (";
                sql = sql + " SELECT B.PARTY_CODE, B.CATEGORY, B.V_DATE, B.BUSINESS_TOTAL FROM BACK_LEDGER_REPORT B WHERE B.STATUS = 2";
                // With tnAngleselection equal to 1, rows from the series 1 and 2 ledger that pass
                // the product and voucher-type test are added to the VB set.
                if (tnAngleselection == 1)
                {
                    sql = sql + " UNION ALL";
                    sql = sql + " SELECT";
                    sql = sql + " B.PARTY_CODE,";
                    sql = sql + " B.CATEGORY,";
                    sql = sql + " B.V_DATE,";
                    sql = sql + " B.BUSINESS_TOTAL";
                    sql = sql + " FROM Backoffice_aes.BACK_LEDGER_ANGEL B";
                    sql = sql + " WHERE";
                    sql = sql + " SERIES IN (1,2) and ( (product_type<>'MP') or (product_type='MP' and vch_type in ('CSH','CHQ','BTK')) )";
                    sql = sql + " AND   CASH_FILTER=1";
                    sql = sql + " and PARTY_CODE='CLIENT001'";
                }
                sql = sql + " ) VB";
                sql = sql + " WHERE";
                // When tnIntraday is 0, only rows whose CATEGORY is null or 'Z' count; any other
                // value maps every row to 'Z', so no row is dropped.
                sql = sql + " DECODE(" + tnIntraday.ToString() + ",0,NVL(VB.CATEGORY,'Z'),'Z') = 'Z'";
                sql = sql + " AND (VB.V_DATE IS NULL";
                sql = sql + " OR VB.V_DATE < TO_DATE ('" + tdFirstdate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + " OR VB.V_DATE < TO_DATE ('" + tdSeconddate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + " OR VB.V_DATE < TO_DATE ('" + tdThirdddate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + ")";
                sql = sql + " GROUP BY VB.PARTY_CODE";
                sql = sql + " HAVING SUM(NVL(VB.BUSINESS_TOTAL,0)) NOT BETWEEN -.01 AND .01) VD,";
                // NAVRATAN marks ledger parties with 'N'. With tnAngleselection equal to 1, it
                // adds 'Y' rows for parties linked to a master row flagged for remote login.
                sql = sql + " (SELECT B.PARTY_CODE, 'N' AS SPORTIND FROM BACK_LEDGER_REPORT B WHERE B.STATUS = 2";
                if (tnAngleselection == 1)
                {
                    sql = sql + " UNION ALL";
                    sql = sql + " SELECT";
                    sql = sql + " B.PARTY_CODE,";
                    sql = sql + " 'Y' AS SPORTIND";
                    sql = sql + " FROM Backoffice_aes.BACK_LEDGER_REPORT B";
                    sql = sql + " INNER JOIN Scripting_aes.remote_own_income B2 ON B.FIRM_ID=B2.INST_FIRMID AND B.PARTY_CODE=B2.PARTY_CODE";
                    sql = sql + " INNER JOIN Scripting_aes.remote_own_income_master B3 ON B2.ID=B3.ID";
                    sql = sql + " WHERE";
                    sql = sql + " B.PARTY_CODE='CLIENT001'";
                    sql = sql + " and b3.remote_login_flag='Y'";
                    sql = sql + " and  CASH_FILTER=1";
                }
                sql = sql + " ) NAVRATAN";
                // The outer WHERE fixes the firm, appends the firm, pay-category, NBFC-type,
                // product and branch lists, and accepts any financial year up to the session's
                // own.
                sql = sql + " WHERE INST.FIRM_ID = " + AddBind(binds, loVelmera.gcFirmnumber) + "";
                sql = sql + " AND " + firmselection + paycategory + NbfcClient + tcProductselection + branchselection;
                sql = sql + " AND INST.FINANCIAL_YEAR <= " + loVelmera.gnFinancialyear + "";
                if (!string.IsNullOrEmpty(tcClientcode))
                {
                    sql = sql + " and INST.party_code=:CLIENTCODE";
                }
                // BranchCondition and the hierarchy SELECTs in stables are appended here; both are
                // empty outside the 7-prefix scope.
                sql = sql + BranchCondition + " AND " + stables;
                sql = sql + " /* " + ds_name + " */ ";
                // INST must match SD and HL, while DB, VD and NAVRATAN are outer-joined with (+).
                // Parties without balances or flags therefore still appear, with null columns from
                // those sets.
                sql = sql + " SD.SUB_BROKER = INST.SUB_BROKER";
                sql = sql + " AND INST.PARTY_CODE=HL.PARTY_CODE";
                sql = sql + " AND INST.PARTY_CODE=DB.PARTY_CODE(+)";
                sql = sql + " AND INST.PARTY_CODE=VD.PARTY_CODE(+)";
                sql = sql + " AND INST.PARTY_CODE=NAVRATAN.PARTY_CODE(+)";
                // Product types CM, FU, MF, EQ and IN pass whatever the status; other types pass
                // only when INST.STATUS is not 'R', with null read as 'N'.
                sql = sql + "      and ( hl.product_type in ('CM','FU','MF','EQ','IN') OR (hl.product_type<>'CM' AND NVL(INST.STATUS,'N') <> 'R'))  ";
                // A party with a first e-mail address is kept only when EMAIL_STATUS is 'S'; a
                // party with no first address passes this test.
                sql = sql + "      and (EMAIL_ADD_1 is null OR NVL(INST.EMAIL_STATUS,'N')='S') ";

                // NSDL/CDSL client's exclusion
                sql = sql + "  AND INST.PAN_GIR_NO NOT IN ( SELECT PAN_NO FROM NSDL_BOSTATUS WHERE TO_DATE(bo_activation_date,'DD/MM/YYYY') > TO_DATE ('" + tdFirstdate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + ")";
                // The account-status checks exclude PANs whose activation date is after the first
                // cutoff, or whose freeze date is after the second or third cutoff. The stored
                // text dates are parsed as DD/MM/YYYY.
                sql = sql + "  AND INST.PAN_GIR_NO NOT IN ( SELECT PAN AS PAN_NO FROM CDSL_BOSTATUS WHERE TO_DATE(FREEZE_DATE,'DD/MM/YYYY') > TO_DATE ('" + tdSeconddate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + ")";
                sql = sql + "  AND INST.PAN_GIR_NO NOT IN ( SELECT PAN AS PAN_NO FROM CDSL_BOSTATUS WHERE TO_DATE(FREEZE_DATE,'DD/MM/YYYY') > TO_DATE ('" + tdThirdddate.ToString("dd-MMM-yyyy") + "', 'DD-MON-YYYY') ";
                sql = sql + ")";

                // Each DECODE gives 1 on a match and 2 otherwise. Rows sort first where the sub
                // broker equals the account executive, then the relationship manager, the main
                // dealer and the main sub-broker, then by location, sub broker and party code.
                sql = sql + "      ORDER BY DECODE(sd.sub_broker,account_executive,1,2), DECODE(sd.sub_broker,relationship_mgr,1,2), DECODE(sd.sub_broker,main_dealer,1,2), DECODE (sd.sub_broker,main_subbroker,1,2),";
                sql = sql + " sd.location_code, sd.sub_broker,";
                sql = sql + "  INST.PARTY_CODE";

                // The adapter is stored on loVelmera.moDataadapter, replacing any earlier
                // reference, where other code using loVelmera can reach it.
                loVelmera.moDataadapter = new OracleDataAdapter(sql, loVelmera.gcConn);
                // BindByName matches the :Pn and :CLIENTCODE placeholders by name rather than by
                // position. This lets a text such as firmselection appear twice in the SQL with
                // one set of parameters.
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                foreach (OracleParameter bind in binds)
                {
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add(bind);
                }
                if (!string.IsNullOrEmpty(tcClientcode))
                {
                    // CLIENTCODE is added only once, after the list, because every occurrence in
                    // the text shares that name.
                    loVelmera.moDataadapter.SelectCommand.Parameters.Add("CLIENTCODE", tcClientcode);
                }
                // On success, gcErrormessage carries the row count, for example 'Number of Rows :
                // 12', rather than an error.
                loVelmera.moDataadapter.Fill(dataTable);
                dataTable.TableName = "Payment";
                loVelmera.gcErrormessage = "Number of Rows : " + dataTable.Rows.Count;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
            }
            catch (System.Exception e)
            {
                string StackTrace = string.Empty;
                // The handler keeps the stack trace from six characters after its first 'line'
                // marker. It does so only when the trace contains a digit that is not its first
                // character; otherwise the Line part stays empty.
                if (Regex.IsMatch((e.StackTrace), @"\d+"))
                {
                    if (Regex.Match((e.StackTrace), @"\d+").Index > 0)
                    {
                        StackTrace = Convert.ToString(e.StackTrace.Substring(e.StackTrace.IndexOf("line", 0) + 6));
                    }
                }
                // GetCurrentMethod runs inside this method, so the reported name is
                // Paymentrequest.
                loVelmera.gcErrormessage = "Error : " + e.Message + Environment.NewLine + "Function Name : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "Line " + StackTrace;
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) loVelmera.gcConn.Close();
                // The error log receives the stack trace, the message, the firm selection and the
                // SQL text as it stood at the failure.
                loVelmera.WriteToErrorLog("", e.StackTrace, loVelmera.gcErrormessage, tcFirmselection, "", sql);
                return null;
            }
            // Rows are returned through DefaultView.ToTable(), which builds a new DataTable. No
            // sort or filter is set on the view here, so the new table holds the same rows.
            return dataTable.DefaultView.ToTable();

        }

        /// <summary>
        /// Names follow the list size, so the first call on an empty list yields P0 and the
        /// placeholder ':P0'. Calling again with the same value still makes a new parameter under a
        /// new name. The parameter type comes from the OracleParameter(name, value) constructor.
        /// </summary>
        private static string AddBind(List<OracleParameter> binds, object value)
        {
            string name = "P" + binds.Count;
            binds.Add(new OracleParameter(name, value));
            return ":" + name;
        }

        /// <summary>
        /// Splits on commas without trimming, binds each piece in order and returns the
        /// placeholders joined by commas: 'A,B' on a list that already holds two binds yields
        /// ':P2,:P3'.
        /// </summary>
        private static string BindList(List<OracleParameter> binds, string values)
        {
            return string.Join(",", values.Split(',').Select(v => AddBind(binds, v)).ToArray());
        }

    }


}
