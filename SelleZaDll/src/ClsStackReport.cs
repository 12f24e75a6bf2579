/*
 * Produces a stack report as a DataTable by validating the caller's login and input, then sending
 * one long SQL Server batch built in memory. StackReport stores its arguments in instance fields,
 * calls the base class validation, and only then calls BuildReportFields. BuildReportFields reads
 * those fields, appends every SQL fragment to a single StringBuilder and runs it through the base
 * class ExecuteQuery. Errors travel back through the shared sErrors field: BuildReportFields fills
 * it, and StackReport prefixes it and copies it into the public StackReportError. A null return
 * signals failure; on the validation and query paths the reason is in StackReportError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsStackReport : ApexClass
    {
        #region Declarations

        /// <summary>
        /// Error text for callers: empty after a successful run, and set to the validation or query
        /// message when StackReport returns null.
        /// </summary>
        public String StackReportError;
        /// <summary>
        /// Credentials kept from the last StackReport call; BuildReportFields passes them to
        /// ExecuteQuery along with sDataString.
        /// </summary>
        String sLoginID;
        String sPassword;

        /// <summary>
        /// Input data string with leading and trailing null characters removed; this trimmed form
        /// reaches ExecuteQuery, while validation receives the untrimmed argument.
        /// </summary>
        String sDataString;
        /// <summary>
        /// Used only to build the ACTUAL_DATE and TRANSACTION_DATE filters in the SQL; the
        /// TRANSACTION_DATE output column comes from the server clock instead.
        /// </summary>
        DateTime dtTransactionDate;
        /// <summary>
        /// Result of the last query; each run replaces it with whatever ExecuteQuery returns.
        /// </summary>
        DataTable dtStackRptOut;
        String sLocalOutPutDirectory;

        /// <summary>
        /// Error channel between BuildReportFields and StackReport: blank means success, and any
        /// other text means failure.
        /// </summary>
        String sErrors;
        #endregion
        #region Constructors

        /// <summary>
        /// Starts the strings as empty rather than null, so the Trim in the error check and callers
        /// reading StackReportError do not meet null before the first run.
        /// </summary>
        public ClsStackReport()
        {
            StackReportError = string.Empty;
            dtStackRptOut = new DataTable();
            sErrors = string.Empty;
        }

        #endregion

        #region Public Member Functions

        /// <summary>
        /// Runs the report for one request and returns the table, or null on failure. The fields
        /// must be set first because BuildReportFields takes its inputs from them, not from
        /// parameters. CalledFrom, BranchCode and ComputerName only go to validation.
        /// </summary>
        public DataTable StackReport(String LoginId, String Password,
                                    String DataString, DateTime TransactionDate,
                                    String LocalOutPutDirectory, String CalledFrom,
                                    String BranchCode, String ComputerName)
        {
            try
            {

                sLoginID = LoginId; sPassword = Password;
                // Trim with a char array strips only leading and trailing '\0' characters; spaces
                // stay. A null DataString throws here, and the catch below turns that into a null
                // return.
                sDataString = (DataString).Trim(new Char[] { '\0' });
                dtTransactionDate = TransactionDate;
                sLocalOutPutDirectory = LocalOutPutDirectory;

                // LoginAndDataValidate returning true means the input was rejected. The details are read back
                // from the base class.
                if (LoginAndDataValidate(LoginId, Password, DataString, sLocalOutPutDirectory, CalledFrom, BranchCode, ComputerName))
                {
                    StackReportError = errorMessage;
                    // No query runs for rejected input, so dtStackRptOut keeps whatever it held
                    // before.
                    return null;
                }

                // Must run after the fields above are set; it reports only through sErrors and
                // dtStackRptOut.
                BuildReportFields();

                // The compare is non-zero for any text left after trimming, so an error made only
                // of whitespace counts as success.
                if (string.Compare(sErrors.Trim(), string.Empty, true) != 0)
                {
                    // A query message X becomes "Stack Report Error: X", and sErrors itself keeps
                    // the prefixed form.
                    sErrors = string.Concat("Stack Report Error: ", sErrors);
                    StackReportError = sErrors;
                    return null;
                }

                // Clears both error holders, so a success after an earlier failure on the same
                // instance leaves no stale message.
                sErrors = string.Empty;
                StackReportError = sErrors;
                return dtStackRptOut;
            }

            catch (Exception ex)
            {
                // Records the method name and the exception message in sErrors before returning
                // null.
                sErrors = "StackReport" + " \nError:" + ex.Message;

                return null;
            }
        }

        /// <summary>
        /// Builds the report SQL as one batch and runs it with the stored credentials and data
        /// string. The result goes to dtStackRptOut and problems go to sErrors; nothing is
        /// returned. Both an exception and a non-empty message from ExecuteQuery end up in sErrors.
        /// </summary>
        private void BuildReportFields()
        {
            try
            {

                #region "Declare variables"
                // StringBuilder.Append returns the same builder, so every named StringBuilder
                // below is this same object. The names only label fragments, and the SQL text
                // follows exactly the order of these statements. Append adds no separators, so the
                // only spacing is what the literals contain.
                System.Text.StringBuilder sqlCmd = new System.Text.StringBuilder();
                // Filled by ExecuteQuery through ref; any non-empty value is treated as failure.
                string sErrMsg = string.Empty;
                System.Text.StringBuilder sqlUpdate = sqlCmd.Append("");
                System.Text.StringBuilder sqlSelect = sqlCmd.Append("SELECT ");
                System.Text.StringBuilder strBrCode = sqlCmd.Append("BRANCH_CODE,");
                // Today's server date, shifted by ISDATE days from a tblDaylightSaving row whose
                // FROMDATE–TODATE range holds the current time, or by 0 when none does. Style 120
                // in VARCHAR(10) keeps the yyyy-mm-dd part.
                System.Text.StringBuilder strTransactionDate = sqlCmd.Append("CONVERT(VARCHAR(10), dateadd(day,isnull((select ISDATE from tblDaylightSaving where getdate() BETWEEN FROMDATE and TODATE),0),GETDATE()), 120)  AS TRANSACTION_DATE,");
                System.Text.StringBuilder strRecordIndicator = sqlCmd.Append("'2' as RECORD_INDICATOR, ");
                System.Text.StringBuilder strBusinessType = sqlCmd.Append("'5' as BUSINESS_TYPE, ");
                #endregion
                #region "Select cstData table"
                //Select Clause
                System.Text.StringBuilder strInstitutionName = sqlCmd.Append("( case when len(CORPORATE_NO) >7 then " +
                                        "substring(convert(CHAR(255),CORPORATE_NO),1,4) " +
                                        "when len(CORPORATE_NO)<=7 then " +
                                        "substring(convert(CHAR(255),'3750'),1,4) " +
                                        "END ) INSTITUTION_NAME,");
                System.Text.StringBuilder strLedgerSerialNo = sqlCmd.Append("'Seq1' as LEDGER_SERIAL_NUMBER, ");
                System.Text.StringBuilder strSourceFlag = sqlCmd.Append("'RESP' as SOURCE_FLAG, ");
                // A CORPORATE_NO longer than 7 characters gives its first 4 characters as
                // INSTITUTION_NAME above and its first 12 as CORPORATE_NUMBER here; 7 or fewer
                // uses the literal '3750' instead. Example: '123456789012345' gives '1234' and
                // '123456789012'. CHAR(255) pads with spaces, so short results keep trailing
                // blanks, and a NULL CORPORATE_NO matches neither branch and yields NULL.
                System.Text.StringBuilder strLedgerNo = sqlCmd.Append("( case when len(CORPORATE_NO) >7 then " +
                                       "substring(convert(CHAR(255),CORPORATE_NO),1,12) " +
                                       "when len(CORPORATE_NO)<=7 then " +
                                       "substring(convert(CHAR(255),'3750'),1,12) " +
                                       "END ) as CORPORATE_NUMBER, ");
                // A one-character LOCATION_ID gets a leading zero ('7' becomes '07'), and longer
                // values are cut to 4 characters ('12345' becomes '1234'). NULL matches neither
                // branch, and LEN ignores trailing spaces.
                System.Text.StringBuilder strLocationId = sqlCmd.Append("substring((case when len(LOCATION_ID)=1 " +
                                        "then '0'+convert(CHAR(255),LOCATION_ID) " +
                                        "when len(LOCATION_ID) >1 " +
                                        "then convert(CHAR(255),LOCATION_ID) " +
                                        "END),1,4) as LOCATION_ID, ");
                System.Text.StringBuilder strFileReconCode = sqlCmd.Append("'CURR' as FILE_RECONCILIATION_CODE");
                System.Text.StringBuilder strInsertFrom = sqlCmd.Append(" FROM cstData");

                #endregion
                #region "Select tblEODHistory table"
                //Select Clause
                System.Text.StringBuilder strTransactionSerialNo = sqlCmd.Append("substring(isnull(convert(CHAR(255),(select top 1 convert(NUMERIC(255),RTRIM(LTRIM(convert(varchar,substring(TRANSACTION_SERIAL_NUMBER,6,22))))) from tblEODHistory order by substring(TRANSACTION_SERIAL_NUMBER,6,22) desc )),'0'),1,22) as TRANSACTION_SERIAL_NUMBER");
                // SELECT ... INTO creates #tmpEODHistory, so it must come before the totals and
                // JSON steps that read that table.
                System.Text.StringBuilder strInsertFrom_tblEODHistory = sqlCmd.Append(" INTO #tmpEODHistory " +
                                           "FROM cstData");
                #endregion

                #region "Building the query"

                // The month abbreviation in dd-MMM-yyyy comes from the current .NET culture.
                System.Text.StringBuilder sqlEODHString = sqlCmd.Append(" where ACTUAL_DATE='" + dtTransactionDate.ToString("dd-MMM-yyyy") + "'");
                // csSys1, csSys2 and clsJoin come from the base class; only the {TABLE} and
                // {ALIAS} placeholders are filled here, with cstData and DATA.
                System.Text.StringBuilder sqlSysColumn = sqlCmd.Append(csSys1.Replace("{TABLE}", "cstData"));
                System.Text.StringBuilder sqlSysTable = sqlCmd.Append(csSys2.Replace("{ALIAS}", "DATA"));
                System.Text.StringBuilder sqlJoin = sqlCmd.Append(clsJoin);

                #region "Declare Temp tables"
                // Names starting with # are SQL Server temporary tables scoped to the session, so
                // they must be created, filled and read within this same batch.
                System.Text.StringBuilder createTempTables = sqlCmd.Append("\n Create TABLE #tmpTable(SourceFlag char(4),RecordCount varchar(10),TotalAmount varchar(20))" +
                "\n Create TABLE #tmpEODHSummary(Row_ID char(2), Row_Type char(1),  Booked int, Re_Acquired int,Delete_Cnt int)" +
                "\n Create NONCLUSTERED INDEX cstData_index_tblEODHSummary ON #tmpEODHSummary ([Row_Type])" +
                "\n Create TABLE #tmpRemit(SourceFlag char(4),RecordCount varchar(10),TotalAmount varchar(20))" +
                "\n Create TABLE #tmpBranch_Orders(SourceFlag char(4),RecordCount varchar(10),TotalAmount varchar(20))" +
                "\n Create TABLE #tmpCBK(SourceFlag char(4),RecordCount varchar(10),TotalAmount varchar(20))");

                #endregion

                #region "Insert into #Temp Tables"

                // An aggregate insert without GROUP BY adds exactly one row even when nothing
                // qualifies, with count 0 and a NULL sum. Only amounts above 9999.99 after
                // text-to-NUMERIC(15,2) conversion count. The SPE total is sum of SPE_INT minus
                // sum of SPE_ANF, TCC rows also need TRANSACTION_FLAG 9, and the summary copy
                // takes rows whose SUMMARY_DATE equals today in style 103 (dd/mm/yyyy).
                System.Text.StringBuilder insertTempTables = sqlCmd.Append("\n Insert into #tmpTable Select SourceFlag='SPE', convert(varchar,count(CONVERT(NUMERIC(15,2),convert(CHAR(255),VALUE_DATE_AMOUNT)))) RecordCount,convert(varchar,(CONVERT(numeric(20,2),sum(convert(CHAR(255),SPE_INT))-sum(convert(CHAR(255),SPE_ANF)))))TotalAmount from cstTransact where CONVERT(NUMERIC(15,2),convert(CHAR(255),VALUE_DATE_AMOUNT))>9999.99" +
                "\n Insert into #tmpEODHSummary Select ROW_ID, ROW_TYPE, BOOKED, RE_ACQUIRED , DELETE_CNT from tblEODHSummary where SUMMARY_DATE=convert(char(255),getdate(),103)" +
                "\n Insert into #tmpRemit SELECT 'PCC', convert(varchar,COUNT(convert(CHAR(255),REMIT_AMOUNT))) as RecordCount,convert(varchar,SUM(CONVERT(NUMERIC(15,2),CONVERT(CHAR(255),REMIT_AMOUNT)))) TotalAmount FROM cstRemittance WHERE CONVERT(NUMERIC(15,2),CONVERT(CHAR(255),REMIT_AMOUNT))>9999.99" +
                "\n Insert into #tmpBranch_Orders SELECT 'BOR', convert(varchar,COUNT(convert(CHAR(255),BO_AMOUNT))) as RecordCount,convert(varchar,SUM(CONVERT(NUMERIC(15,2),CONVERT(CHAR(255),BO_AMOUNT)))) TotalAmount from cstBranch_orders where CONVERT(NUMERIC(15,2),convert(CHAR(255),BO_AMOUNT))>9999.99" +
                "\n Insert into #tmpCBK Select 'TCC' SourceFlag, convert(varchar,count(CONVERT(NUMERIC(15,2),convert(CHAR(255),TRANSACTION_AMOUNT_CURR)))) RecordCount,convert(varchar,(CONVERT(numeric(15,2),sum(CONVERT(NUMERIC(15,2),convert(CHAR(255),TRANSACTION_AMOUNT_CURR)))))) TotalAmount from cstCBK where CONVERT(NUMERIC(15,2),convert(CHAR(255), TRANSACTION_AMOUNT_CURR))>9999.99 and TRANSACTION_FLAG=9 ");

                #endregion

                #region "Declare csttotals table"
                // The amount variables are int, so a converted total above 2,147,483,647 raises an
                // arithmetic overflow and fails the batch.
                System.Text.StringBuilder declareTotals = sqlCmd.Append("\n Declare @SPETotalCnt int, @SPETotalAmt int,@PCCTotalCnt int,@PCCTotalAmt int,@BORTotalCnt int,@BORTotalAmt int,@TCCTotalCnt int,@TCCTotalAmt int,@rowCountCredits int");

                #endregion

                #region "Assigning Export values to the #Temp tables variables"

                // Each temp table holds one row, so each select sets its pair once, and isnull
                // turns the NULL sum of an empty source into 0.
                System.Text.StringBuilder assignTempTables = sqlCmd.Append("\n select @SPETotalCnt=isnull(RecordCount,0),@SPETotalAmt=isnull(convert(numeric(20),TotalAmount),0) from #tmpTable" +
                "\n select @PCCTotalCnt=isnull(RecordCount,0),@PCCTotalAmt=isnull(convert(numeric(20),TotalAmount),0) from #tmpRemit" +
                "\n select @BORTotalCnt=isnull(RecordCount,0),@BORTotalAmt=isnull(convert(numeric(20),TotalAmount),0) from #tmpBranch_Orders" +
                "\n select @TCCTotalCnt=isnull(RecordCount,0),@TCCTotalAmt=isnull(convert(numeric(20),TotalAmount),0) from #tmpCBK");
                #endregion

                #region "Computing the Totals"


                // Groups #tmpEODHistory by SOURCE_FLAG. The summed expression is the same on every
                // row, so each group gets that value times its row count: 3 rows with variable
                // counts adding to 5 give TOTAL_COUNT 15.
                System.Text.StringBuilder totalCTR = sqlCmd.Append("\n SELECT SOURCE_FLAG,isNull(convert(char(255),sum(ISNULL(@SPETotalCnt,0) + ISNULL(@PCCTotalCnt,0)+ISNULL(@BORTotalCnt,0)+ISNULL(@TCCTotalCnt,0))),'0') as TOTAL_COUNT, " +
                                   "isNull(convert(char(255),sum(ISNULL(@SPETotalAmt,0) + ISNULL(@PCCTotalAmt,0)+ISNULL(@BORTotalAmt,0)+ISNULL(@TCCTotalAmt,0)) ),'0') AS TOTAL_AMOUNT FROM #tmpEODHistory " +
                                   "where TOTAL_AMOUNT is not null group by SOURCE_FLAG");

                // @@ROWCOUNT here is the number of groups the previous SELECT returned, so two
                // groups give @rowCountCredits 3.
                System.Text.StringBuilder totalEODH = sqlCmd.Append("\n select @rowCountCredits=@@rowCount+1");
                #endregion


                #region "Appending the totals to an Existing Table"
                //Select Clause
                System.Text.StringBuilder strBrCode2 = sqlCmd.Append("BRANCH_CODE,");
                // Same date rule as the first column list. This second list repeats the row-level
                // columns, with 'Total' and 'NA' in place of 'Seq1' and 'CURR'.
                System.Text.StringBuilder strTransactionDate1 = sqlCmd.Append("CONVERT(VARCHAR(10), dateadd(day,isnull((select ISDATE from tblDaylightSaving where getdate() BETWEEN FROMDATE and TODATE),0),GETDATE()), 120)  AS TRANSACTION_DATE,");
                System.Text.StringBuilder strRecordInd = sqlCmd.Append("'2' as RECORD_INDICATOR, ");
                System.Text.StringBuilder strBusinessType2 = sqlCmd.Append("'5' as BUSINESS_TYPE, ");

                System.Text.StringBuilder strInstitutionName1 = sqlCmd.Append("( case when len(CORPORATE_NO) >7 then " +
                                        "substring(convert(CHAR(255),CORPORATE_NO),1,4) " +
                                        "when len(CORPORATE_NO)<=7 then " +
                                        "substring(convert(CHAR(255),'3750'),1,4) " +
                                        "END ) INSTITUTION_NAME,");
                System.Text.StringBuilder strLedgerTotal = sqlCmd.Append("'Total' as  LEDGER_SERIAL_NUMBER, ");
                System.Text.StringBuilder strSourceFlags = sqlCmd.Append("'RESP' as SOURCE_FLAG, ");
                System.Text.StringBuilder strCorporateno = sqlCmd.Append("( case when len(CORPORATE_NO) >7 then " +
                                          "substring(convert(CHAR(255),CORPORATE_NO),1,12) " +
                                          "when len(CORPORATE_NO)<=7 then " +
                                          "substring(convert(CHAR(255),'3750'),1,12) " +
                                          "END ) as CORPORATE_NUMBER, ");

                System.Text.StringBuilder strLocation_id = sqlCmd.Append("substring((case when len(LOCATION_ID)=1 " +
                                            "then '0'+convert(CHAR(255),LOCATION_ID) " +
                                            "when len(LOCATION_ID) >1 " +
                                            "then convert(CHAR(255),LOCATION_ID) " +
                                            "END),1,4) as LOCATION_ID, ");

                System.Text.StringBuilder strFileReconCode2 = sqlCmd.Append("'NA' as FILE_RECONCILIATION_CODE ");

                // A NULL TOTAL_COUNT gives eight zeros. Otherwise the count grows by
                // @rowCountCredits minus 1, which adds the group count: 40 with two groups gives
                // 40 + 3 - 1 = 42. The rightmost 8 characters of eight zeros followed by that text
                // are kept.
                System.Text.StringBuilder strTotalCnt = sqlCmd.Append("case when #tmpTotal.TOTAL_COUNT is null then '00000000' else substring(isnull(convert(CHAR(255),RIGHT(REPLICATE(0,8) + convert(CHAR(255),convert(int,#tmpTotal.TOTAL_COUNT)+@rowCountCredits-1)+'',8)),'00000000'),1,8) end as TOTAL_TRANSACTIONS_COUNT, ");

                // Adds the four source amounts to TOTAL_AMOUNT, converts the sum to numeric(20,2),
                // appends '00' and keeps the rightmost 12 characters. The twelve-zero default
                // depends on TOTAL_COUNT being NULL, not on the amount.
                System.Text.StringBuilder strTotalAmt = sqlCmd.Append("case when #tmpTotal.TOTAL_COUNT is null then '000000000000' else substring(isnull(convert(CHAR(255),RIGHT(REPLICATE(0,12) + convert(CHAR(255),convert(numeric(20,2),#tmpTotal.TOTAL_AMOUNT+@SPETotalAmt+@PCCTotalAmt+@TCCTotalAmt+@BORTotalAmt))+''+'00',12)),'000000000000'),1,12) end as TOTAL_TRANSACTIONS_AMOUNT, ");
                // Cuts struotvaluelist to its first 208 characters.
                System.Text.StringBuilder strTotValuePlaceHdr = sqlCmd.Append("substring(struotvaluelist,1,208) as  TOTAL_VALUES,");


                // Same serial rule as the first column list.
                System.Text.StringBuilder strTransactionSerialNo1 = sqlCmd.Append("substring(isnull(convert(CHAR(255),(select top 1 convert(NUMERIC(255),RTRIM(LTRIM(convert(varchar,substring(TRANSACTION_SERIAL_NUMBER,6,22))))) from tblEODHistory order by substring(TRANSACTION_SERIAL_NUMBER,6,22) desc )),'0'),1,22) as TRANSACTION_SERIAL_NUMBER");

                // Filters on TRANSACTION_DATE using the caller's date, while the TRANSACTION_DATE
                // column itself uses the server date.
                System.Text.StringBuilder sqlTotalsDate = sqlCmd.Append("\n where TRANSACTION_DATE='" + dtTransactionDate.ToString("dd-MMM-yyyy") + "'");
                // Same base-class templates, this time filled with tblEODHistory and the EODH
                // alias.
                System.Text.StringBuilder sqlTotalsSysColumn = sqlCmd.Append(csSys1.Replace("{TABLE}", "tblEODHistory"));
                System.Text.StringBuilder sqlTotalsSysTable = sqlCmd.Append(csSys2.Replace("{ALIAS}", "EODH"));
                System.Text.StringBuilder sqlTotalsJoin = sqlCmd.Append(clsJoin);

                #endregion

                #region "Final result"


                // Serializes LOCATION_ID, TOTAL_COUNT and TOTAL_AMOUNT from #tmpEODHistory with
                // FOR JSON PATH, fixes the result to CHAR(4300) and passes it to
                // ejson_to_struotvaluelist.
                System.Text.StringBuilder sptStrat = sqlCmd.Append("\n select @struotvaluelist=ejson_to_struotvaluelist(convert(CHAR(4300),((SELECT LOCATION_ID, TOTAL_COUNT, TOTAL_AMOUNT FROM #tmpEODHistory as EODHistory " +
                  "for json path)))) ");

                System.Text.StringBuilder select = sqlCmd.Append("\n SELECT ");

                // Target columns of #tblEODHistory, in the order the insert fills them.
                System.Text.StringBuilder insertFinalTotal = sqlCmd.Append("Insert into #tblEODHistory(BRANCH_CODE, TRANSACTION_DATE,RECORD_INDICATOR ,BUSINESS_TYPE,INSTITUTION_NAME,LEDGER_SERIAL_NUMBER," +
                            "SOURCE_FLAG, LEDGER_NUMBER, LOCATION_ID, FILE_RECONCILIATION_CODE, TRANSACTION_COUNT," +
                            "TRANSACTION_AMOUNT, STRUOTVALUELIST) ");
                System.Text.StringBuilder insertTmpTable = sqlCmd.Append("Select * from #tblEODHistory");

                // Orders by RECORD_INDICATOR, then TRANSACTION_SERIAL_NUMBER, both ascending.
                System.Text.StringBuilder WhereClause = sqlCmd.Append("\n order by #tblEODHistory.RECORD_INDICATOR Asc, #tblEODHistory.TRANSACTION_SERIAL_NUMBER ");

                #endregion

                #endregion

                // The whole text runs as one batch, so every # table and @ variable above is
                // visible to the statements that follow it. ExecuteQuery receives the trimmed data
                // string.
                dtStackRptOut = ExecuteQuery(sqlCmd.ToString(), sLoginID, sPassword, sDataString, ref sErrMsg);
                // The message is not trimmed here, so any non-empty text stops this method and is
                // left for StackReport to judge.
                if (string.Compare(sErrMsg, string.Empty, true) != 0)
                {
                    sErrors = sErrMsg;
                    return;
                }
                sErrors = string.Empty;
            }
            catch (Exception ex)
            {
                // ToString includes the exception type and stack trace, not just the message, so
                // the resulting StackReportError can be long.
                sErrors = ex.ToString();
            }
        }

        #endregion
    }
}
