/*
 * Builds a client net-position report as a DataTable for a delimited list of member codes on one
 * transaction date. ClientNetPosition stores its inputs on the instance, runs the login and data
 * check from the ApexClass base, and then assembles one large SQL text that joins group
 * membership, contract totals, client mappings, settlement dates and brokerage aggregates.
 * Depending on the computer name, it either calls a named procedure through SelleZaCall with
 * parameters or runs the built text through ExecuteDataTable. The result or failure is reported
 * through ClientNetPositionErrorMessage and the dtNetPosition field, which the method returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed class clsClientNetPosition : ApexClass
    {
        /// <summary>
        /// Set to the base class errorMessage when the check returns early, passed by ref to the
        /// data calls, and cleared when a result table is accepted.
        /// </summary>
        public String ClientNetPositionErrorMessage;
        String iLoginId, iPassword, iDataString, iLocalOutPutDirectory;
        DateTime iTransactionDate;
        /// <summary>
        /// Returned on every path. On an early return it still holds whatever the instance held
        /// before: the empty table from the constructor on the first call, or the previous accepted
        /// result on later calls.
        /// </summary>
        DataTable dtNetPosition;
        Int32 iConvertTo;
        public clsClientNetPosition()
        {
            this.ClientNetPositionErrorMessage = string.Empty;
            this.dtNetPosition = new DataTable();
        }

        /// <summary>
        /// Only DataString, TransactionDate, Exchange and ComputerName shape the query. LoginId,
        /// Password and CalledFrom are passed on as parameters, and BranchCode goes only to the
        /// validation call.
        /// </summary>
        public DataTable ClientNetPosition(string LoginId, String Password, String DataString, DateTime TransactionDate, String Exchange, Int32 ConvertTo, String LocalOutPutDirectory, String CalledFrom, String BranchCode, String ComputerName)
        {
            this.iLoginId = LoginId;
            this.iPassword = Password;
            // The delimiter is the single character in this literal. Only its first char is used
            // to split DataString into member codes.
            Char[] Delimitor = 'с'.ToString().ToCharArray();
            string[] MemberCodes = DataString.Split(Delimitor[0]);
            // Stores the member codes on the instance, rejoined with the literal separator string.
            // The SQL below uses the raw DataString, not this joined value.
            this.iDataString = String.Join(",125648,", MemberCodes);
            this.iTransactionDate = TransactionDate;
            this.iLocalOutPutDirectory = LocalOutPutDirectory;
            this.iConvertTo = ConvertTo;
            // When this condition holds, the message set by the validation call is copied out and
            // the held table is returned without querying.
            if (!LoginAndDataValidate(this.iLoginId, this.iPassword, DataString, this.iLocalOutPutDirectory, CalledFrom, BranchCode, ComputerName) == false)
            {
                ClientNetPositionErrorMessage = errorMessage;
                return this.dtNetPosition;
            }
            string strErrMessage = string.Empty;
            String StrQuery;
            DataTable dt = new DataTable();
            // Single quotes are doubled because DataString and Exchange are spliced inside quoted
            // SQL literals below; the [dbo].[array] function then splits DataString on commas.
            DataString = DataString.Replace("'", "''");
            // A null Exchange becomes empty, and each CASE on it below then falls back to 'BSE'.
            Exchange = (Exchange ?? string.Empty).Replace("'", "''");
            StrQuery = string.Empty;
            // SCode is 0 for the row where the group name equals Name and 1 otherwise. SCode_DESC
            // takes UCC_CODE for that row and CLIENT_CODE for the others, and the CT join below
            // matches on it.
            StrQuery = StrQuery + "SELECT CASE WHEN group_name = Name THEN 0 ELSE 1 END AS SCode, ";
            StrQuery = StrQuery + "    CASE WHEN group_name = Name THEN UCC_CODE ELSE CLIENT_CODE END AS SCode_DESC, ";
            StrQuery = StrQuery + "    Name, ";
            StrQuery = StrQuery + "    CASE WHEN SortKey IS NULL THEN 0 ELSE SortKey END AS SortKey, ";
            StrQuery = StrQuery + "    BSECMCODE, ";
            StrQuery = StrQuery + "    NSECMCODE, ";
            StrQuery = StrQuery + "    MCXCODE, ";
            StrQuery = StrQuery + "    SegmentType, ";
            // SCRIPT takes the first non-null of three code columns; when all are null the CASE
            // yields NULL.
            StrQuery = StrQuery + "    CASE WHEN SCRIP_CD IS NOT NULL THEN SCRIP_CD ";
            StrQuery = StrQuery + "         WHEN SCRIP_NAME IS NOT NULL THEN SCRIP_NAME ";
            StrQuery = StrQuery + "         WHEN SCRIP_CODE IS NOT NULL THEN SCRIP_CODE ";
            StrQuery = StrQuery + "         END AS SCRIPT, ";
            StrQuery = StrQuery + "    MARGIN_PERCANT AS MargPerCent, ";
            StrQuery = StrQuery + "    StampDuty AS SD, ";
            StrQuery = StrQuery + "    TotalCharges AS TTC, ";
            StrQuery = StrQuery + "    TransactionCharges AS TRTaxAmt, ";
            StrQuery = StrQuery + "    ServiceTax AS STax, ";
            StrQuery = StrQuery + "    SebiTax AS SEBITax, ";
            StrQuery = StrQuery + "    InsurancePrem AS InsPre, ";
            StrQuery = StrQuery + "    IGST, ";
            StrQuery = StrQuery + "    DPCharges AS DPChargesAmt, ";
            StrQuery = StrQuery + "    IPFT, ";
            StrQuery = StrQuery + "    Exposure, ";
            StrQuery = StrQuery + "    Charges, ";
            // Per-unit brokerage divides by the average unless it is 0, then by total traded
            // quantity. NULLIF turns a zero divisor into NULL instead of a division error: BuyBrkg
            // 50, OrdBuyAvg 0 and TradBuyTQty 10 give 5.
            StrQuery = StrQuery + "    CASE WHEN OrdBuyAvg = 0 THEN BuyBrkg/NULLIF(TradBuyTQty,0)  ELSE BuyBrkg/NULLIF(OrdBuyAvg,0) END AS BuyBrkgAmt, ";
            StrQuery = StrQuery + "    CASE WHEN OrdSellAvg = 0 THEN SellBrkg/NULLIF(TradSellTQty,0)  ELSE SellBrkg/NULLIF(OrdSellAvg,0) END AS SellBrkgAmt, ";
            StrQuery = StrQuery + "    CASE ";
            // For the five listed exchanges the rate is the sum of brokerage and all charge
            // components. Elsewhere it is BrokerageRates, or the sell plus buy brokerage when that
            // rate is 0.
            StrQuery = StrQuery + "        WHEN Exchange IN ('BSE','MCD','NSE','NFO','BFO') ";
            StrQuery = StrQuery + "        THEN ";
            StrQuery = StrQuery + "            (BrokerageRates + IGST + StampDuty + SebiTax + ServiceTax + InsurancePrem + TransactionCharges) ";
            StrQuery = StrQuery + "        ELSE ";
            StrQuery = StrQuery + "            CASE WHEN BrokerageRates = 0 THEN SellBrkg + BuyBrkg ELSE BrokerageRates END ";
            StrQuery = StrQuery + "    END AS BrokerageRates, ";
            StrQuery = StrQuery + "    OrdBuyQty, ";
            StrQuery = StrQuery + "    OrdBuyAvg, ";
            StrQuery = StrQuery + "    OrdSellQty, ";
            StrQuery = StrQuery + "    OrdSellAvg, ";
            StrQuery = StrQuery + "    BuyQty, ";
            StrQuery = StrQuery + "    BuyAmt, ";
            StrQuery = StrQuery + "    SellQty, ";
            StrQuery = StrQuery + "    SellAmt, ";
            StrQuery = StrQuery + "    NetQty AS NetPositionQty, ";
            StrQuery = StrQuery + "    NetAmt AS NetPositionAmt, ";
            StrQuery = StrQuery + "    NetRate AS NetPositionRate, ";
            StrQuery = StrQuery + "    NetBuyQty AS NetBuyQty, ";
            StrQuery = StrQuery + "    NetBuyAmt AS NetBuyAmt, ";
            StrQuery = StrQuery + "    NetBuyRate AS NetBuyRate, ";
            StrQuery = StrQuery + "    NetSellQty AS NetSellQty, ";
            StrQuery = StrQuery + "    NetSellAmt AS NetSellAmt, ";
            StrQuery = StrQuery + "    NetSellRate AS NetSellRate, ";
            StrQuery = StrQuery + "    BFQty AS BFQty, ";
            StrQuery = StrQuery + "    CBRate AS CBRate, ";
            StrQuery = StrQuery + "    CreditAmt AS CreditAmt, ";
            StrQuery = StrQuery + "    DebitAmt AS DebitAmt, ";
            StrQuery = StrQuery + "    NetLedgerAmt AS NetLedamt, ";
            StrQuery = StrQuery + "    BranchCode AS BranchCode ";
            StrQuery = StrQuery + "    FROM ";
            // TABLE_A holds group members that are active on the date and whose UCC_CODE or
            // CLIENT_CODE is in the list. UNION drops duplicate rows where a code matches both
            // ways.
            StrQuery = StrQuery + "    ( SELECT * FROM group_member (NOLOCK) ";
            StrQuery = StrQuery + "      WHERE UCC_CODE = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') ) AND ACTIVE_DATE <= @TransactionDate AND INACTIVE_FROM >= @TransactionDate ";
            StrQuery = StrQuery + "        UNION ";
            StrQuery = StrQuery + "      SELECT * FROM group_member (NOLOCK) ";
            StrQuery = StrQuery + "      WHERE CLIENT_CODE = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') ) AND ACTIVE_DATE <= @TransactionDate AND INACTIVE_FROM >= @TransactionDate ";
            StrQuery = StrQuery + "    ) TABLE_A ";
            StrQuery = StrQuery + "    LEFT JOIN ( ";
            // CT totals contract charges per date, login and party code for the chosen exchange,
            // and joins back on the group name and SCode_DESC.
            StrQuery = StrQuery + "       SELECT Tran_Date,login_name,Pcode,sum(Ser_Tax)SerTax,sum(Stamp_Duty)Stamp_Duty,sum(Trans_Charge)Trans_Charge,SUM(SETT_NO)SE FROM contractmst (NOLOCK) WHERE tran_date = @TransactionDate AND pcode = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') ) ";
            StrQuery = StrQuery + "       AND EXCHANGE = CASE WHEN '" + Exchange + "'='' THEN 'BSE' ELSE '" + Exchange + "' END GROUP BY tran_date,login_name,Pcode ";
            StrQuery = StrQuery + "    ) CT ON CT.login_name = TABLE_A.group_name AND SCode_DESC = Pcode ";
            StrQuery = StrQuery + "    LEFT JOIN ( SELECT ISNULL(SocName,'') AS SocName,Code FROM client1 (NOLOCK) WHERE Code = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') )) C1 ON C1.Code = TABLE_A.CLIENT_CODE ";
            StrQuery = StrQuery + "    LEFT JOIN ( SELECT ISNULL(DP_ACCOUNT,'') AS DP_ACCOUNT,CLCODE FROM DPAccount (NOLOCK) WHERE CLCODE = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') )) DP ON DP.CLCODE = TABLE_A.CLIENT_CODE ";
            // This join matches only rows where UCC_CODE and CLIENT_CODE both equal MAIN_CODE.
            StrQuery = StrQuery + "    LEFT JOIN ( SELECT STT_TAX_NORMAL,ISPRO, MAIN_CODE, NEW_BRANCH_CODE FROM MIS_PERSONAL (NOLOCK) WHERE MAIN_CODE = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') )) t9 ON TABLE_A.UCC_CODE =  t9.MAIN_CODE AND TABLE_A.CLIENT_CODE =  t9.MAIN_CODE ";
            StrQuery = StrQuery + "    LEFT JOIN ( ";
            StrQuery = StrQuery + "       SELECT CLIENT_CODE, ";
            StrQuery = StrQuery + "       BSECMCODE, ";
            StrQuery = StrQuery + "       NSECMCODE, ";
            StrQuery = StrQuery + "       NSEFOCODE, ";
            StrQuery = StrQuery + "       BSEFOCODE, ";
            StrQuery = StrQuery + "       MCXCODE, ";
            StrQuery = StrQuery + "       NCDXCODE, ";
            StrQuery = StrQuery + "       NSECDCODE, ";
            StrQuery = StrQuery + "       MCDCODE, ";
            StrQuery = StrQuery + "       TransactionCharges_BSECM, ";
            StrQuery = StrQuery + "       TransactionCharges_NSECM, ";
            StrQuery = StrQuery + "       NSEFOSTTCharges, ";
            StrQuery = StrQuery + "       SebiCharges ";
            StrQuery = StrQuery + "       FROM clientmapping_gtl (NOLOCK) ";
            StrQuery = StrQuery + "       WHERE CLIENT_CODE = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') )) t10 ON TABLE_A.CLIENT_CODE =  t10.CLIENT_CODE ";
            // Settlement-date amounts for the exchange and date, matched on both the group name
            // and the client code.
            StrQuery = StrQuery + "    LEFT JOIN  ( SELECT BCODE, TRADE_DATE,TM_CODE,DSEBI_AMOUNT,STAMPDUTY FROM syvirio_settlementdates (NOLOCK) WHERE CSEG = CASE WHEN '" + Exchange + "'='' THEN 'BSE' ELSE '" + Exchange + "' END AND TRADE_DATE = @TransactionDate AND BCODE = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') ) ) DSE ON DSE.TM_CODE = TABLE_A.group_name AND DSE.BCODE = TABLE_A.CLIENT_CODE ";
            StrQuery = StrQuery + "    LEFT JOIN ( ";
            // BROK builds brokerage as text. The divisor in every branch is the sum of StatusId
            // over rows with trade_type 'S', with 'C' mapped to '0'. Rows of other types yield
            // NULL, and SUM ignores them.
            StrQuery = StrQuery + "       SELECT cltcode, ";
            StrQuery = StrQuery + "        (CASE WHEN Exchange IN ('BSE','NSE','BFO','NFO','MCD') ";
            // For the listed exchanges, two rounded figures are joined with ' - '. The first is 4
            // divided by the divisor when the ceiling of the DP charges is 1 to 4. The second uses
            // 11.34 when the ceiling is 13, or the ceiling minus 1.66 when it is above 4. DP
            // charges of 7.2 with divisor 2 give a ceiling of 8, so the result is 0 - 3.17.
            StrQuery = StrQuery + "            THEN CAST(CASE WHEN CEILING(SUM(DPcharges)) <= 4 AND CEILING(SUM(DPcharges)) > 0 THEN ROUND(4 / SUM(IIF(IIF(trade_type = 'S',StatusId,NULL)='C','0',IIF(trade_type = 'S',StatusId,NULL))),3) ELSE 0 END AS NVARCHAR(200)) + ' - ' + CAST(CASE WHEN CEILING(SUM(DPcharges)) = 13 THEN ROUND(11.34 / SUM(IIF(IIF(trade_type = 'S',StatusId,NULL)='C','0',IIF(trade_type = 'S',StatusId,NULL))),3) WHEN CEILING(SUM(DPcharges)) > 4 THEN ROUND((CEILING(SUM(DPcharges))-1.66) / SUM(IIF(IIF(trade_type = 'S',StatusId,NULL)='C','0',IIF(trade_type = 'S',StatusId,NULL))),3) ELSE 0 END AS NVARCHAR(200)) ";
            // Other exchanges use the whole ceiling when the STT code is 0. A 'PRO' client uses
            // the raw sum. Anyone else gets the rounded ceiling ratio times the tax percent valid
            // on the date.
            StrQuery = StrQuery + "            ELSE CASE WHEN STT_TAX_NORMAL = 0 THEN CAST(CASE WHEN CEILING(SUM(DPcharges)) > 0 THEN ROUND(CEILING(SUM(DPcharges))/ SUM(IIF(IIF(trade_type = 'S',StatusId,NULL)='C','0',IIF(trade_type = 'S',StatusId,NULL))),3) ELSE 0 END AS NVARCHAR(200)) ";
            StrQuery = StrQuery + "                 ELSE CASE WHEN ISPRO = 'PRO' THEN CAST(CASE WHEN SUM(DPCharges) / SUM(IIF(IIF(trade_type = 'S',StatusId,NULL)='C','0',IIF(trade_type = 'S',StatusId,NULL))) > 0 THEN ROUND(SUM(DPCharges) / SUM(IIF(IIF(trade_type = 'S',StatusId,NULL)='C','0',IIF(trade_type = 'S',StatusId,NULL))),3) ELSE 0 END AS NVARCHAR(200)) ELSE CAST(CASE WHEN CEILING(SUM(DPCharges)) > 0 THEN (Round(CEILING(SUM(DPCharges))/ SUM(IIF(IIF(trade_type = 'S',StatusId,NULL)='C','0',IIF(trade_type = 'S',StatusId,NULL)) ),3) * tax_persent) ELSE 0 END AS NVARCHAR(200)) END ";
            StrQuery = StrQuery + "            END)as brokerage ";
            StrQuery = StrQuery + "        FROM (sett_mst (NOLOCK) sm ";
            StrQuery = StrQuery + "        INNER JOIN sett_trd (NOLOCK) st ON sm.trd_settno = st.settno AND sm.trd_type = st.settype ";
            StrQuery = StrQuery + "       ) LEFT JOIN (select st_code,tax_persent from tax_code_stt where service_code = 'STT' AND st_type = 'IS' AND trn_date<= @TransactionDate AND trn_enddate >= @TransactionDate)tax ";
            StrQuery = StrQuery + "        on STT_TAX_NORMAL=tax.st_code ";
            StrQuery = StrQuery + "        left outer join ( ";
            // This st1 keeps settlement scrips with nonzero drtrd, while the outer WHERE keeps
            // only rows where drtrd is 0.
            StrQuery = StrQuery + "       select sett_no,sett_type,trd_scrip_cd from sett_trd where drtrd <> 0 group by sett_no,sett_type,trd_scrip_cd) st1 on sm.trd_settno=st1.sett_no ";
            StrQuery = StrQuery + "            and sm.trd_type = st1.sett_type and st.trd_scrip_cd = st1.trd_scrip_cd ";
            StrQuery = StrQuery + "        WHERE trdate = @TransactionDate AND cltcode = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') ) ";
            StrQuery = StrQuery + "       AND drtrd = 0 AND Exchange = CASE WHEN '" + Exchange + "'='' THEN 'BSE' ELSE '" + Exchange + "' END ";
            StrQuery = StrQuery + "       GROUP BY cltcode,STT_TAX_NORMAL,ISPRO,TAX_PERSENT,Exchange ";
            StrQuery = StrQuery + "    )BROK on BROK.CLTCODE = TABLE_A.CLIENT_CODE ";
            StrQuery = StrQuery + "    LEFT JOIN ( ";
            // CB gives a single rounded ceiling-over-divisor figure for the listed exchanges and
            // '0' elsewhere, using the same grouping as BROK.
            StrQuery = StrQuery + "       SELECT cltcode, ";
            StrQuery = StrQuery + "       (CASE WHEN Exchange IN ('BSE','NSE','BFO','NFO','MCD') ";
            StrQuery = StrQuery + "           THEN CAST(CASE WHEN CEILING(SUM(DPcharges))>0 THEN ROUND(CEILING(SUM(DPcharges))/SUM(IIF(IIF(trade_type = 'S',StatusId,NULL)='C','0',IIF(trade_type = 'S',StatusId,NULL))),3) ELSE 0 END AS NVARCHAR(200)) ";
            StrQuery = StrQuery + "           ELSE CAST(0 AS NVARCHAR(200)) END)as brok ";
            StrQuery = StrQuery + "       FROM ";
            StrQuery = StrQuery + "       (sett_mst (NOLOCK) sm INNER JOIN sett_trd (NOLOCK) st ON sm.trd_settno = st.settno AND sm.trd_type = st.settype) ";
            StrQuery = StrQuery + "        LEFT JOIN (select st_code,tax_persent from tax_code_stt where service_code = 'STT' AND st_type = 'IS' AND trn_date<= @TransactionDate AND trn_enddate >= @TransactionDate) tax ";
            StrQuery = StrQuery + "        on STT_TAX_NORMAL=tax.st_code ";
            StrQuery = StrQuery + "       left outer join (select sett_no,sett_type,trd_scrip_cd from sett_trd where drtrd = 0 group by sett_no,sett_type,trd_scrip_cd) st1 on sm.trd_settno=st1.sett_no ";
            StrQuery = StrQuery + "        and sm.trd_type = st1.sett_type and st.trd_scrip_cd = st1.trd_scrip_cd ";
            StrQuery = StrQuery + "       WHERE trdate = @TransactionDate AND cltcode = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') ) ";
            StrQuery = StrQuery + "       AND drtrd = 0 AND Exchange = CASE WHEN '" + Exchange + "'='' THEN 'BSE' ELSE '" + Exchange + "' END ";
            StrQuery = StrQuery + "       GROUP BY cltcode,STT_TAX_NORMAL,ISPRO,TAX_PERSENT,Exchange ";
            StrQuery = StrQuery + "    ) CB on CB.cltcode = TABLE_A.CLIENT_CODE ";
            // NetPos carries the print flag from ABCLSETRPT for the run date and exchange
            // description, matched on client code and group name.
            StrQuery = StrQuery + "    LEFT JOIN  (SELECT TakePrint,Bcode,TM_CODE FROM ABCLSETRPT (NOLOCK) WHERE BCODE = ANY ( SELECT split_code FROM [dbo].[array] ('" + DataString + @"' ,',') ) AND Run_Date = @TransactionDate AND EXCHDesc = CASE WHEN '" + Exchange + "'='' THEN 'BSE' ELSE '" + Exchange + "' END GROUP BY  TakePrint,Bcode,TM_CODE ) NetPos ON NetPos.BCODE = TABLE_A.CLIENT_CODE AND NetPos.TM_CODE = TABLE_A.GROUP_NAME  ";

            strErrMessage = StrQuery;
            // Five slots are allocated. The last one is filled only in the procedure branch, and
            // the direct-query branch passes only the date parameter.
            SqlParameter[] _arrPara = new SqlParameter[5];
            _arrPara[0] = new SqlParameter("@TransactionDate", SqlDbType.DateTime);
            _arrPara[0].Value = TransactionDate;
            _arrPara[1] = new SqlParameter("@LoginId", SqlDbType.VarChar, 20);
            _arrPara[1].Value = LoginId;
            _arrPara[2] = new SqlParameter("@Password", SqlDbType.VarChar, 32);
            _arrPara[2].Value = Password;
            _arrPara[3] = new SqlParameter("@InternalCalling", SqlDbType.Int);
            _arrPara[3].Value = 1;
            // NotIn is an extension call on ComputerName. When it holds, the named procedure
            // receives the parameters and the SQL text built above is not executed.
            if (ComputerName.NotIn("host-a.example", "host-b.example"))
            {
                _arrPara[4] = new SqlParameter("@CalledFrom", SqlDbType.VarChar, 80);
                _arrPara[4].Value = CalledFrom;
                dt = SelleZaCall("SelleZaClientNetPosition", _arrPara, ref ClientNetPositionErrorMessage);
            }
            else
            {
                // Each listed hint is renamed and then stripped in the final Replace, so the
                // matching tables run without NOLOCK. String.Replace is case-sensitive, so a
                // pattern changes the query only where its casing matches. For example,
                // group_member and DPAccount match, while the CONTRACTMST and Sett_mst patterns do
                // not, and those tables keep the hint.
                StrQuery = StrQuery.Replace("MIS_PERSONAL (NOLOCK)", "MIS_PERSONAL (NOLOCK1)");
                StrQuery = StrQuery.Replace("CONTRACTMST (NOLOCK)", "CONTRACTMST (NOLOCK1)");
                StrQuery = StrQuery.Replace("Sett_mst (NOLOCK)", "Sett_mst (NOLOCK1)");
                StrQuery = StrQuery.Replace("SETT_TRD (NOLOCK)", "SETT_TRD (NOLOCK1)");
                StrQuery = StrQuery.Replace("TAX_CODE_STT (NOLOCK)", "TAX_CODE_STT (NOLOCK1)");
                StrQuery = StrQuery.Replace("ABCLSETRPT (NOLOCK)", "ABCLSETRPT (NOLOCK1)");
                StrQuery = StrQuery.Replace("array (NOLOCK)", "array (NOLOCK1)");
                StrQuery = StrQuery.Replace("group_member (NOLOCK)", "group_member (NOLOCK1)");
                StrQuery = StrQuery.Replace("Client1 (NOLOCK)", "Client1 (NOLOCK1)");
                StrQuery = StrQuery.Replace("DPAccount (NOLOCK)", "DPAccount (NOLOCK1)");
                StrQuery = StrQuery.Replace("clientmapping_gtl (NOLOCK)", "clientmapping_gtl (NOLOCK1)");
                StrQuery = StrQuery.Replace("syvirio_settlementdates (NOLOCK)", "syvirio_settlementdates (NOLOCK1)");
                StrQuery = StrQuery.Replace(" (NOLOCK1)", string.Empty);
                strErrMessage = StrQuery;
                // Only @TransactionDate is bound here, since the list and exchange values are
                // already inside the SQL text.
                dt = ExecuteDataTable(StrQuery, ref ClientNetPositionErrorMessage, _arrPara[0]);
            }
            // A non-empty message that lacks the quoted text counts as a failure, and the held
            // table is returned. An empty message, or one that contains that text, falls through
            // and accepts dt.
            if (string.IsNullOrEmpty(ClientNetPositionErrorMessage) == false & ClientNetPositionErrorMessage.Contains("There is Problem retreiving data for this login id and Group code") == false)
            {
                return this.dtNetPosition;
            }
            else
            {
                // Clearing the message here means an accepted result reports no error, even when
                // the data call set the quoted message.
                ClientNetPositionErrorMessage = string.Empty;
                this.dtNetPosition = dt;
                return this.dtNetPosition;
            }
        }


    }
}
