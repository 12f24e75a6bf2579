/*
 * Runs one Oracle query and returns its rows as a DataTable. The rows are cheque header records in
 * a date range, with bank and branch details, an ageing figure, an amount net of TDS and a TDS
 * balance. Before querying, the method checks that the shared connection on the passed object is
 * open and that a 64-bit OS is running a 64-bit process. It then builds a branch filter from the
 * branch settings on that object and fills the table through an OracleDataAdapter stored on the
 * same object. Success and failure are both reported through the object's gcErrormessage field.
 * Every path after the open check closes the connection, so a caller must reopen it before the
 * next call.
 */
using System;
using System.Data;
using Velmera;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using System.Data.OleDb;
using System.Text.RegularExpressions;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns the filled table, or null in three cases: the connection is not open, the
        /// process is 32-bit on a 64-bit OS, or any exception is raised. In each null case
        /// gcErrormessage holds the reason.
        /// </summary>
        public System.Data.DataTable getThirdPartychequedetails(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnAngleselection, string tcMainstring, string tcSubstring, ldclasslibrary loVelmera, int tnReversal)
        {
            DataTable loDatatable = new DataTable();            
            string strSQL = string.Empty;
            string lcFinyear = string.Empty;
            // Index into gaSubbranchho while the sub-branch IN list is built.
            int lnLineNo = 0;

            try
            {
                // This is the first check, and it returns without closing anything, since the
                // connection is already not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Error while connecting to Databse. \r\nPlease check network availability.";
                    return null;
                }

                // On a 64-bit OS only a 64-bit process may continue; on a 32-bit OS this check is
                // skipped and the query still runs.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Installed framework is a 32 bit OS. Unable to run the iMobile application in 32 bit OS environment.";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        { loVelmera.gcConn.Close(); }
                        return null;
                    }
                }

                lcFinyear = string.Empty;

                // Only branch ids starting with "H", other than "HX", get a branch filter; any
                // other id leaves lcFinyear empty. An empty gcBranchid makes Substring throw,
                // which ends in the catch block.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H")
                {
                    if (loVelmera.gcBranchid != "HX")
                    {
                        // When gnSubho is 1 the filter lists sub-branch codes; otherwise
                        // gcBranchcode is pasted as-is inside the IN parentheses, so it must
                        // already be in SQL list form.
                        if (loVelmera.gnSubho == 1)
                        {
                            lnLineNo = 0;
                            lcFinyear = " and ho_subbranch_code in (";
                            lnLineNo = 0;
                            // Each code is quoted and followed by a comma when the next entry is
                            // non-blank; a blank next entry closes the list and stops the loop, so
                            // trailing blank slots are dropped. Example: {"A","B",""} gives " and
                            // ho_subbranch_code in ('A','B')".
                            for (lnLineNo = 0; lnLineNo <= loVelmera.gaSubbranchho.Length - 1; lnLineNo++)
                            {
                                lcFinyear = lcFinyear + "'" + loVelmera.gaSubbranchho[lnLineNo] + "'";

                                if ((lnLineNo + 1) <= (loVelmera.gaSubbranchho.Length - 1))
                                {
                                    // Trim is called on the next entry, so a null slot throws and
                                    // is handled by the catch block.
                                    if (loVelmera.gaSubbranchho[lnLineNo + 1].Trim() != string.Empty)
                                    { lcFinyear = lcFinyear + ","; }
                                    else
                                    { lcFinyear = lcFinyear + ")"; break; }
                                }
                            }
                            // Closes the list when the loop reached the last element without
                            // meeting a blank, e.g. {"A","B"} ends as "('A','B'" before this line.
                            if (!lcFinyear.EndsWith(")"))
                            { lcFinyear = lcFinyear + ")"; }
                        }
                        else
                        {
                            lcFinyear = "  and branch_code in (" + loVelmera.gcBranchcode + ")";
                        }
                    }
                }
                strSQL = string.Empty;
                strSQL += " SELECT distinct '' as SlipNo,";
                strSQL += " BANK_CODE || '-' || BANK_NAME as Bank,";              
                strSQL += " BANK_CODE as GRPBank,";
                strSQL += " BCHBRANCH_CODE as BranchCode,";
                strSQL += " BCHBRANCH_NAME as Branch,";
                strSQL += " BANK_CODE as BANK_CODE,";
                strSQL += " BCHBRANCH_CODE as BCHBRANCH_CODE,";
                strSQL += " BCH_INSTRUMENTNO as DOCNO,";
                strSQL += " payee_name as PayeeName, ";
                // date_format is filled only when bank_code lies between ' ' and '999' in string
                // order; otherwise it is an empty string.
                strSQL += " case when bank_code >= ' ' and bank_code <= '999' then";
                strSQL += " to_char(BCH_DATE, 'DD-MM') else '' END as date_format,";
                strSQL += " BCH_DATEdd as Date_range,";
                // Cheques dated more than two days before now get their age in days, which is
                // fractional because sysdate includes the time; newer cheques show 0.
                strSQL += " CASE WHEN BCH_DATE < sysdate-2 then (sysdate)-BCH_DATE else 0 END as Ageing,";
                strSQL += " BCH_DATE AS DOCDATE,";
                strSQL += " BCH_INS_TRANSDATE as DtRealisation,";
                strSQL += " '' as PikUpBranch,";
                // The WHERE clause below already requires these ledger codes, a zero balance
                // status and payment type '31' or 'CS', so every returned row gets '900'.
                strSQL += " CASE WHEN (BCHLEG_LEDGER_CODE = 'V213' or BCHLEG_LEDGER_CODE = 'V214')";

                strSQL += " and trim(BCH_BAL_STATUS) = 0 and trim(BCH_PAYMENT_TYPE) in ('31', 'CS') THEN '900'";
                strSQL += " ELSE '0'";
                strSQL += " END AS AngleMappingId,";
                strSQL += " '' as SBChargesConsider,";
                strSQL += " '' as SlipDate,";
                strSQL += " 5 as SortingCriteria,";
                // Without a matching bank_code the CASE has no ELSE, so ChequeType is null.
                strSQL += " case when  bank_code >= ' ' AND BANK_CODE <= '999' THEN";
                strSQL += " 'Clearing' END as ChequeType,";
                strSQL += " Sum(BCH_AMOUNT-BCH_TDSAMT) as CashAmount,";
                // TDS takes the matched reference balance, or BCH_TDSAMT when no reference row
                // joined, but only when both the net amount and the TDS amount are positive;
                // otherwise it is 0.
                strSQL += " CASE WHEN  (BCH_AMOUNT-BCH_TDSAMT) > 0 AND BCH_TDSAMT > 0 THEN nvl(a.BalanceAmount,BCH_TDSAMT) ELSE 0 END as TDS";
                strSQL += " from BNK_CHQ_HDR";
                strSQL += " left join ltm_bank_mst on ltm_bank_mst.BANK_ID = BNK_CHQ_HDR.BANK_ID";
                strSQL += " and ltm_bank_mst.BCHBRANCH_ID = BNK_CHQ_HDR.BCHBRANCH_ID";
                // LEDGERS combines detail rows and opening-balance rows for the two ledger codes
                // within a fixed firm and period, and links each cheque to its party ledger keys.
                strSQL += " left join(";
                strSQL += " SELECT DISTINCT PARTYGRP_CODE, PARTY_CODE, LEDGER_CODE, LEDGEROP_TYPE, LEDGEROP_KEY FROM";
                strSQL += " (SELECT A.PARTYGRP_CODE, A.PARTY_CODE, A.LEDGER_CODE, A.LEDGEROP_TYPE, A.LEDGEROP_KEY FROM FDW_ACC_DTL A";
                strSQL += " where A.FIRM_NUMBER = '0003' AND A.FIN_PERIOD_ID = '190-19'";
                strSQL += " and nvl(A.is_cancelled,'N') <> 'Y'";
                strSQL += " UNION ALL ";
                strSQL += " SELECT B.PARTYGRP_CODE, B.PARTY_CODE, B.LEDGER_CODE, B.LEDGEROP_TYPE, B.LEDGEROP_KEY FROM FDW_ACC_BALANCE_DTL B";
                strSQL += " where B.FIRM_NUMBER = '0003' AND B.FIN_PERIOD_ID = '190-19' and B.PRE_INDICATOR = 'OP')";
                strSQL += " WHERE LEDGER_CODE IN ('V213', 'V214')) LEDGERS ON";
                strSQL += " BNK_CHQ_HDR.BCHLEG_PARTYGRP_CODE = LEDGERS.PARTYGRP_CODE AND BNK_CHQ_HDR.BCHLEG_PARTY_CODE = LEDGERS.PARTY_CODE AND";
                strSQL += " BNK_CHQ_HDR.BCHLEG_LEDGER_CODE = LEDGERS.LEDGER_CODE and bnk_chq_hdr.BCHLEG_LEDGEROP_TYPE = LEDGERS.LEDGEROP_TYPE and";
                strSQL += " BNK_CHQ_HDR.BCHLEG_LEDGEROP_KEY = LEDGERS.LEDGEROP_KEY";

                // Subquery a keeps non-cancelled, non-"ON" reference rows with amounts of zero or
                // less. The join only matches references dated on or after the cheque date. Both
                // joins are left joins, so cheques without matches still appear.
                strSQL += " left join (SELECT fdw_reference_dtl.docu_number as RefNo,";
                strSQL += " fdw_reference_dtl.BCHLEG_PARTYGRP_CODE,";
                strSQL += " fdw_reference_dtl.bchleg_ledger_code,";
                strSQL += " fdw_reference_dtl.bchleg_party_code,";
                strSQL += " fdw_reference_dtl.bchleg_ledgerop_key,";
                strSQL += " fdw_reference_dtl.bchleg_ledgerop_type,";
                strSQL += " fdw_reference_dtl.reference_date,";
                strSQL += " fdw_reference_dtl.reference_amt as BalanceAmount,";
                strSQL += " fdw_reference_dtl.reference_type";
                strSQL += " from fdw_reference_dtl where fdw_reference_dtl.docu_type_code = 'vpp' and";
                strSQL += " fdw_reference_dtl.firm_number = '0003' and fdw_reference_dtl.fin_period_id = '190-19' and";
                strSQL += " fdw_reference_dtl.reference_type <> 'ON' and";
                strSQL += " nvl(fdw_reference_dtl.is_cancelled,'N') <> 'Y' and fdw_reference_dtl.reference_amt <= 0) a";
                strSQL += " on ledgers.PARTYGRP_CODE = a.partygrp_code  and ledgers.party_code = a.party_code and ledgers.ledger_code = a.ledger_code and";
                strSQL += " ledgers.ledgerop_key = a.bchleg_ledgerop_key and ledgers.ledgerop_type = a.bchleg_ledgerop_type and a.reference_date >= BCH_DATE";

                // The firm number is bound as :firmnumber. The year and the inclusive date bounds
                // are concatenated as text literals formatted dd-MMM-yyyy, which Oracle converts
                // when it compares them with BCH_DATE.
                strSQL = strSQL + " where ltm_bank_mst.firm_number = :firmnumber";
                strSQL = strSQL + " and BNK_CHQ_HDR.fin_year = '" + loVelmera.gnFinancialyear + "'";
                strSQL = strSQL + " and BNK_CHQ_HDR.BCH_DATE >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "'";
                strSQL = strSQL + " and BNK_CHQ_HDR.BCH_DATE <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
                strSQL += " and ltm_bank_mst.bank_code not like '999' and ltm_bank_mst.bank_code <> 'IRESS' and nvl(BNK_CHQ_HDR.is_cancelled, 'N') = 'N'";
                strSQL += " and trim(BCH_LEDGER_CODE) = '0730' and BNK_CHQ_HDR.BCH_WHEREUSED like '%IRL%' and trim(BCH_PAYMENT_TYPE) in ('31', 'CS')";
                strSQL += " and trim(BCH_BAL_STATUS) = 0 and (BCHLEG_LEDGER_CODE = 'V213' or BCHLEG_LEDGER_CODE = 'V214')";
                // Appends the branch filter built above, or nothing when lcFinyear is empty.
                strSQL += lcFinyear;
                strSQL += " group by BANK_CODE, BANK_NAME, bch_instrumentno, payee_name, BCH_DATE, trim(BCH_BAL_STATUS), trim(BCH_PAYMENT_TYPE), BCHLEG_LEDGER_CODE,";
                strSQL += " BCH_DATEdd, BCH_INS_TRANSDATE, ltm_bank_mst.BCHBRANCH_CODE, BCHBRANCH_NAME, BCH_AMOUNT,  BCH_TDSAMT, ltm_bank_mst.bank_id, ltm_bank_mst.bchbranch_id,a.BalanceAmount";
                // The limit applies after grouping, so at most 50 grouped rows come back. With no
                // ORDER BY, the database chooses which 50.
                strSQL = strSQL + " FETCH FIRST 50 ROWS ONLY";

                OracleCommand loCommand = new OracleCommand(strSQL, loVelmera.gcConn);
                loCommand.Parameters.Add("firmnumber", loVelmera.gcFirmnumber);
                // The adapter is kept on loVelmera, so it stays reachable after this method
                // returns.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                loVelmera.moDataadapter.Fill(loDatatable);
                
                // The row count is appended with no separator, e.g. "SUCCESSFUL12" for 12 rows.
                loVelmera.gcErrormessage = "SUCCESSFUL" + loDatatable.Rows.Count.ToString();

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loDatatable;
            }
            catch (Exception loe)
            {
                int lnlineno = 0;
                // Takes the first ":line N" in the stack trace; when the trace carries no line
                // information, lnlineno stays 0.
                if (Regex.IsMatch(loe.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(loe.StackTrace, @":line \d+").Index > 0)
                    {
                        int.TryParse(Regex.Match(loe.StackTrace, @":line (\d+)").Groups[1].Value, out lnlineno);
                    }
                }

                loVelmera.gcErrormessage = "Error At::" + loe.Message + Environment.NewLine + "Method Name::" + MethodBase.GetCurrentMethod().Name + " Line::" + lnlineno;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // strSQL is logged as far as it was built, and is empty if the failure happened
                // before query building began. The user id and the login IP are joined into a
                // single argument.
                loVelmera.WriteToErrorLog("Error While getting Cash Amount", loe.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, strSQL);
                return null;
            }
        }
    }
}
