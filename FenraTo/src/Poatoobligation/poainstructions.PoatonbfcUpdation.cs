/*
 * Moves the holdings listed in an XML file from the free balance to the held balance in CUSTMAST,
 * and records each move, all inside one Oracle transaction. The method first checks the process
 * bitness, the open connection and the file. It then walks the file rows and appends one entry per
 * qualifying holding to many parallel lists, so index i of every list describes the same holding.
 * Those lists become array-bound parameter values, which makes each statement run once per
 * holding. The statements run in a fixed order: the CUSTMAST update, the POATRANS insert, and
 * then, for transfer type "I", a from-side and a to-side POAHISTORY insert.
 */
namespace Poatoobligation
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    using Oracle.ManagedDataAccess.Client;
    using Velmera;
    using Ldmasters;

    public partial class poainstructions
    {
        /// <summary>
        /// Holds power-of-attorney positions read from the XML file. It lowers free balance, raises
        /// held balance, writes a POATRANS row per holding and, for transfer type "I", two
        /// POAHISTORY rows per holding. All of this happens in one transaction. The method returns
        /// a status text on success, or null with loVelmera.gcErrormessage set.
        /// </summary>
        public string poatonbfcUpdation(string tcXmlfilename, string tcFilePath, DateTime tdPoadate, string tcExchCode, string tcBookType, int tnVallan,
                                        DateTime tdTranDate, string tcBendpid, string tcBendpcode, double tnToBeHold,
                                        string tcSecuritiesFirm,string tcTransferType,string tcReasonForTransfer,
                                        Velmera.ldclasslibrary loVelmera,Ldmasters.ldclasslibrary loLdmasters, LdAddon.ldclasslibrary loLdAddon)
        {
            // Holds the SQL text most recently prepared. The catch passes it to the error log, so
            // the log shows which step was running when the failure happened.
            string lcSqlcommand = string.Empty; 

            // One command object serves the UPDATE and every insert. Before each execution its
            // text, its parameter collection and its ArrayBindCount are set again.
            OracleCommand cmd = loVelmera.gcConn.CreateCommand();
            // Stays null until the transaction begins after the file checks. The catch relies on
            // that null to tell whether there is anything to roll back.
            OracleTransaction OraTran = null;

            cmd.Transaction = OraTran;

            // Only a 32-bit process on a 64-bit OS is refused here. A 32-bit OS, or a 64-bit
            // process on any OS, passes this check.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "You Have installed 64 Bit opertaing system... Please unistall the application and install it again with the new windows installation package(MSI 64) for OS (32 / 64 Bit)";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();

                    return null;
                }
            }

            // The connection must already be open, because this method never opens it. This branch
            // returns without calling Close since the connection is not open.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Database Connection failed...";

                return null;
            }

            try
            {
                DataTable dtfile = new DataTable();

                // On this failure path the shared connection is closed, so the caller has to
                // reopen it before making another call.
                if (!File.Exists(tcXmlfilename))
                {
                    loVelmera.gcErrormessage = "XML file (" + tcXmlfilename + ")not found . Please check the path and file name...";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();

                    return null;
                }

                // DataTable.ReadXml takes its columns from a schema stored in the file. A file
                // without one makes it throw, and the catch then reports the error.
                dtfile.ReadXml(tcXmlfilename);

                // An empty file also closes the connection and returns null before any transaction
                // is begun.
                if (dtfile.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Record not available in  this file. Please check XML file...";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();

                    return null;
                }

                // Becomes the IN_OUT value: exactly "I" gives 1 and anything else gives 0. The
                // comparison is not trimmed, so "I " gives 0.
                int tcTransferType1 = tcTransferType == "I" ? 1 : 0;

                // Every list below, except lcOld_Chumber1 and lcHolding_Norep1, gets exactly one
                // Add for each qualifying row, so all of them have the same length. Array binding
                // needs that, because each bound array must cover ArrayBindCount elements.
                List<double> lcHolding_Chumber = new List<double>();
                List<double> lcOld_Chumber = new List<double>();
                List<string> lcIsin_Code = new List<string>();
                List<DateTime> ldPoa_Date = new List<DateTime>();
                List<string> lcSecurityName = new List<string>();
                List<string> lcDpid = new List<string>();
                List<string> lcBenid = new List<string>();
                List<string> lcSecurities_Firm = new List<string>();
                List<string> lcExch_Code = new List<string>();
                List<string> lcBook_Type = new List<string>();
                List<int> lcVallan_No = new List<int>();
                List<string> lcFirmnumber = new List<string>();
                List<double> lcPre_Balance = new List<double>();
                List<double> lcPost_Balance = new List<double>();
                List<DateTime> ldTran_Date = new List<DateTime>();
                List<string> lcStatus = new List<string>();
                List<double> lcHolding_Norep = new List<double>();
                List<string> lcFrom_Benid = new List<string>();
                List<string> lcTo_Dpcode = new List<string>();
                List<string> lcFrom_Dpid = new List<string>();
                List<string> lcTo_Dpid = new List<string>();
                List<string> lcPoa_Source = new List<string>();
                List<DateTime> ldRemData = new List<DateTime>();
                List<string> lcFrom_Depository = new List<string>();
                List<string> lcTo_Depository = new List<string>();
                List<double> lcIn_Out = new List<double>();
                List<string> lcRemarks = new List<string>();
                List<string> lcResonCode = new List<string>();
                List<int> lcHistry_Norep = new List<int>();
                List<string> lcRef_File = new List<string>();
                // These two lists are filled only for transfer type "I", after the UPDATE has run.
                // They get one entry per collected holding.
                List<double> lcOld_Chumber1 = new List<double>();
                List<double> lcHolding_Norep1 = new List<double>();

                // The transaction is begun only after the file has passed its checks. Because of
                // that, the early returns above never leave a transaction open.
                OraTran = loVelmera.gcConn.BeginTransaction();

                // Each parameter object is created once and reused by several statements. Its
                // Value is replaced with a fresh array before each execution. Some pairs carry the
                // same name, such as the two :LCISIN_CODE and the two :LNCUST_WITCL parameters.
                OracleParameter lnOld_Chumber = new OracleParameter(":LNOLD_CHUMBER", OracleDbType.Double, 10, ParameterDirection.Input);
                OracleParameter lnNew_Chumber = new OracleParameter(":LNNEW_CHUMBER", OracleDbType.Double, 10, ParameterDirection.Input);
                OracleParameter lcIsin_Code1 = new OracleParameter(":LCISIN_CODE", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcIsin_Code2 = new OracleParameter(":LCISIN_CODE", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter ldPoa_Date1 = new OracleParameter(":LDPOA_DATE", OracleDbType.Date, 10, ParameterDirection.Input);
                OracleParameter lcSecurityName1 = new OracleParameter(":LCSECURITY_NAME", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcDpid1 = new OracleParameter(":LCDPID", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcBenid1 = new OracleParameter(":LCBENID", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcSecurities_Firm1 = new OracleParameter(":LCSECURITIES_FIRM", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcExch_Code1 = new OracleParameter(":LCEXCH_CODE", OracleDbType.Char, 4, ParameterDirection.Input);
                OracleParameter lcBook_Type1 = new OracleParameter(":LCBOOK_TYPE", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lnVallan_No1 = new OracleParameter(":LNVALLAN_NO", OracleDbType.Int32, 10, ParameterDirection.Input);
                OracleParameter lcFirmnumber1 = new OracleParameter(":LCFIRMNUMBER", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lnPre_Balance1 = new OracleParameter(":LNPRE_BALANCE", OracleDbType.Double, 10, ParameterDirection.Input);
                OracleParameter lnPost_Balance1 = new OracleParameter(":LNPOST_BALANCE", OracleDbType.Double, 10, ParameterDirection.Input);
                OracleParameter ldTran_Date1 = new OracleParameter(":LDTRAN_DATE", OracleDbType.Date, 10, ParameterDirection.Input);
                OracleParameter lcStatus1 = new OracleParameter(":LCSTATUS", OracleDbType.Char, 12, ParameterDirection.Input);
                OracleParameter lcFrom_Benid1 = new OracleParameter(":LCFROM_BENID", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcTo_Dpcode1 = new OracleParameter(":LCTO_DPCODE", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcFrom_Dpid1 = new OracleParameter(":LCFROM_DPID", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcTo_Dpid1 = new OracleParameter(":LCTO_DPID", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcPoa_Source1 = new OracleParameter(":LCPOA_SOURCE", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter ldRemDate1 = new OracleParameter(":LDREMDATE", OracleDbType.Date, 10, ParameterDirection.Input);
                OracleParameter lcFrom_Depository1 = new OracleParameter(":LCFROM_DEPOSITORY", OracleDbType.Char, 4, ParameterDirection.Input);
                OracleParameter lcTo_Depository1 = new OracleParameter(":LCTO_DEPOSITORY", OracleDbType.Char, 4, ParameterDirection.Input);
                OracleParameter lnIn_Out1 = new OracleParameter(":LNIN_OUT", OracleDbType.Double, 10, ParameterDirection.Input);
                OracleParameter lcRemarks1 = new OracleParameter(":LCREMARKS", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lcResonCode1 = new OracleParameter(":LCRESONCODE", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lnHistry_Norep1 = new OracleParameter(":LNHISTRY_NOREP", OracleDbType.Int32, 10, ParameterDirection.Input);
                OracleParameter lcRef_File1 = new OracleParameter(":LCREF_FILE", OracleDbType.Char, 10, ParameterDirection.Input);
                OracleParameter lnCust_Witcl1 = new OracleParameter(":LNCUST_WITCL", OracleDbType.Double, 10, ParameterDirection.Input);
                OracleParameter lnCust_Witcl2 = new OracleParameter(":LNCUST_WITCL", OracleDbType.Double, 10, ParameterDirection.Input);
                OracleParameter lnCust_Witnotcl1 = new OracleParameter(":LNCUST_WITNOTCL", OracleDbType.Double, 10, ParameterDirection.Input);

                // This table is reused for every qualifying row. Clear empties it before each
                // Fill, so Rows[0] always comes from the current query.
                DataTable loDatatable = new DataTable();
                int lnCount = 0;

                for (lnCount = 0; lnCount < dtfile.Rows.Count; ++lnCount)
                {
                    // The comparison is exact and case-sensitive, so only "Hold" matches. A DBNull
                    // cell converts to an empty string and the row is skipped without an error.
                    if (Convert.ToString(dtfile.Rows[lnCount]["tcTransferOption"]) == "Hold")
                    {
                        if (Convert.ToDouble(dtfile.Rows[lnCount]["lcHolding_norep"]) > 0)
                        {
                            loDatatable.Clear();
                            lcSqlcommand = string.Empty;
                            // This query has no WHERE clause, and only the first row it returns is
                            // used. If CUSTMAST returns no rows, Rows[0] throws and the catch
                            // rolls the work back.
                            lcSqlcommand = " SELECT NVL(CUST_WITCL,0) AS CUST_WITCL,NVL(CUST_WITNOTCL,0) AS CUST_WITNOTCL FROM CUSTMAST ";
                            loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                            int cn = loVelmera.moDataadapter.Fill(loDatatable);

                            // These values are read before the UPDATE runs. They become
                            // PRE_BALANCE and POST_BALANCE of the POATRANS row for this holding.
                            double lnCust_Witcl = Convert.ToDouble(loDatatable.Rows[0]["CUST_WITCL"]);
                            double lnCust_Witnotcl = Convert.ToDouble(loDatatable.Rows[0]["CUST_WITNOTCL"]);


                            // When the column is numeric, Convert.ToInt32 rounds half to even: 2.5
                            // is stored as 2 and 3.5 as 4. The check above saw the unrounded
                            // value, so 0.4 passes it and is stored as 0.
                            lcHolding_Chumber.Add(Convert.ToInt32(dtfile.Rows[lnCount]["lcHolding_norep"]));
                            // This list gets the same quantity as lcHolding_Chumber. It is later
                            // bound as the amount added to CUST_WITNOTCL.
                            lcOld_Chumber.Add(Convert.ToInt32(dtfile.Rows[lnCount]["lcHolding_norep"]));
                            lcIsin_Code.Add(Convert.ToString(dtfile.Rows[lnCount]["lcIsin_code"]));
                            ldPoa_Date.Add(tdPoadate);
                            lcSecurityName.Add(Convert.ToString(dtfile.Rows[lnCount]["lcSecurity_Name"]));
                            lcDpid.Add(Convert.ToString(dtfile.Rows[lnCount]["lcDpid"]));
                            lcBenid.Add(Convert.ToString(dtfile.Rows[lnCount]["lcBenid"]));
                            lcSecurities_Firm.Add(tcSecuritiesFirm);
                            lcExch_Code.Add(tcExchCode);
                            lcBook_Type.Add(tcBookType);
                            lcVallan_No.Add(tnVallan);
                            lcFirmnumber.Add(loVelmera.gcFirmnumber);
                            lcPre_Balance.Add(lnCust_Witcl);
                            lcPost_Balance.Add(lnCust_Witnotcl);
                            ldTran_Date.Add(tdTranDate);
                            lcStatus.Add(Convert.ToString(dtfile.Rows[lnCount]["lcStatus"]));
                            lcHolding_Norep.Add(Convert.ToInt32(dtfile.Rows[lnCount]["lcHolding_norep"]));
                            // The from side is the row's own DPID and BENID, while the to side is
                            // the caller's tcBendpid and tcBendpcode. The two POAHISTORY inserts
                            // use one side each.
                            lcFrom_Benid.Add(Convert.ToString(dtfile.Rows[lnCount]["lcBenid"]));
                            lcFrom_Dpid.Add(Convert.ToString(dtfile.Rows[lnCount]["lcDpid"]));
                            lcTo_Dpcode.Add(tcBendpcode);
                            lcTo_Dpid.Add(tcBendpid);
                            lcPoa_Source.Add("Hold");
                            ldRemData.Add(tdTranDate);
                            lcIn_Out.Add(tcTransferType1);
                            lcRemarks.Add("Transfer");
                            lcResonCode.Add(tcReasonForTransfer);
                            // The lcHistry cell must convert to an integer. Otherwise the
                            // conversion throws and nothing is committed.
                            lcHistry_Norep.Add(Convert.ToInt32(dtfile.Rows[lnCount]["lcHistry"]));
                            lcRef_File.Add(Convert.ToString(dtfile.Rows[lnCount]["lcRef_File"]));

                            // The depository label depends only on the DPID prefix. The label text
                            // keeps its surrounding spaces when it is stored.
                            if (Convert.ToString(dtfile.Rows[lnCount]["lcDpid"]).StartsWith("1203"))
                            {
                                lcFrom_Depository.Add(" NSDL Account ");
                            }
                            else
                            {
                                lcFrom_Depository.Add(" CDSL Account ");
                            }
                            // The to-side label is decided by tcBendpid, so it is the same for
                            // every row. A null tcBendpid throws here.
                            if (tcBendpid.StartsWith("1203"))
                            {
                                lcTo_Depository.Add(" NSDL Account ");
                            }
                            else
                            {
                                lcTo_Depository.Add(" CDSL Account ");
                            }
                        }
                    }
                }

                // This count equals the number of collected holdings. Zero means no row qualified,
                // and the transaction is rolled back.
                if (lcFirmnumber.Count != 0)
                {
                    lcSqlcommand = string.Empty;
                    // Moves the quantity from CUST_WITCL to CUST_WITNOTCL. For example, with 100
                    // and 20 and a quantity of 30, the row becomes 70 and 50, and POA_FIRM and
                    // POA_DATE are overwritten.
                    lcSqlcommand = "UPDATE CUSTMAST ";
                    lcSqlcommand += "SET CUST_WITCL    = CUST_WITCL - :LNOLD_CHUMBER, ";
                    lcSqlcommand += "    CUST_WITNOTCL = CUST_WITNOTCL + :LNNEW_CHUMBER, ";
                    lcSqlcommand += "    POA_FIRM      = :LCSECURITIES_FIRM, POA_DATE = :LDPOA_DATE ";
                    // Only the table columns are trimmed; the bound values are used as read from
                    // the file. If no CUSTMAST row matches, nothing changes, no error is raised,
                    // and the inserts still run.
                    lcSqlcommand += " WHERE TRIM(DPID)     = :LCDPID ";
                    lcSqlcommand += " AND TRIM(CUST_BENID) = :LCBENID ";
                    lcSqlcommand += " AND ISIN             = :LCISIN_CODE ";
                    lcSqlcommand += " AND SECURITY_NAME    = :LCSECURITY_NAME";

                    ((System.Data.Common.DbCommand)cmd).CommandText = lcSqlcommand;
                    ((System.Data.Common.DbCommand)cmd).CommandType = CommandType.Text;
                    // With BindByName, parameters match placeholders by name. That is why the
                    // order of the Add calls below can differ from the order of the placeholders.
                    cmd.BindByName = true;
                    // ODP.NET array binding runs the statement once per array element in a single
                    // round trip. Here that is once per collected holding.
                    cmd.ArrayBindCount = lcDpid.Count();

                    // Each ToArray call makes a new array from its list. This statement binds only
                    // the eight arrays the UPDATE names.
                    lnOld_Chumber.Value = lcHolding_Chumber.ToArray();
                    lcSecurities_Firm1.Value = lcSecurities_Firm.ToArray();
                    lcIsin_Code1.Value = lcIsin_Code.ToArray();
                    ldPoa_Date1.Value = ldPoa_Date.ToArray();
                    lcSecurityName1.Value = lcSecurityName.ToArray();
                    lcDpid1.Value = lcDpid.ToArray();
                    lcBenid1.Value = lcBenid.ToArray();
                    // Binds the same values as :LNOLD_CHUMBER, so the amount added always equals
                    // the amount subtracted.
                    lnNew_Chumber.Value = lcOld_Chumber.ToArray();

                    ((System.Data.Common.DbParameterCollection)cmd.Parameters).Clear();
                    cmd.Parameters.Add(lnOld_Chumber);
                    cmd.Parameters.Add(lcSecurities_Firm1);
                    cmd.Parameters.Add(lcIsin_Code1);
                    cmd.Parameters.Add(lcSecurityName1);
                    cmd.Parameters.Add(ldPoa_Date1);
                    cmd.Parameters.Add(lcDpid1);
                    cmd.Parameters.Add(lcBenid1);
                    cmd.Parameters.Add(lnNew_Chumber);

                    ((System.Data.Common.DbCommand)cmd).ExecuteNonQuery();

                    lcSqlcommand = string.Empty;
                    // Writes one POATRANS row per holding. QNTY takes the holding quantity, and
                    // PRE_BALANCE and POST_BALANCE take the balances read before the UPDATE.
                    lcSqlcommand = " INSERT INTO POATRANS ";
                    lcSqlcommand += " ( FIRM_ID, EXCH_CODE, BOOK_TYPE, VALLAN_NO, PRE_BALANCE, POST_BALANCE, TRAN_DATE, ";
                    lcSqlcommand += "   SECURITY_NAME, ISIN, STATUS, QNTY, FROM_BENID, FROM_DPID, TO_DPCODE, TO_DPID, ";
                    lcSqlcommand += "   POA_SOURCE, REM_DATE, FROM_DEPOSITORY, TO_DEPOSITORY, IN_OUT, REMARKS, REASON_CODE ) ";
                    lcSqlcommand += "VALUES ( :LCFIRMNUMBER, :LCEXCH_CODE, :LCBOOK_TYPE, :LNVALLAN_NO, ";
                    lcSqlcommand += " :LNPRE_BALANCE, :LNPOST_BALANCE, :LDTRAN_DATE, ";
                    lcSqlcommand += " :LCSECURITY_NAME, :LCISIN_CODE, :LCSTATUS, :LNOLD_CHUMBER, :LCFROM_BENID, :LCFROM_DPID, ";
                    lcSqlcommand += " :LCTO_DPCODE, :LCTO_DPID, :LCPOA_SOURCE, :LDREMDATE, :LCFROM_DEPOSITORY, :LCTO_DEPOSITORY, ";
                    lcSqlcommand += " :LNIN_OUT, :LCREMARKS, :LCRESONCODE ) ";

                    ((System.Data.Common.DbCommand)cmd).CommandText = lcSqlcommand;
                    ((System.Data.Common.DbCommand)cmd).CommandType = CommandType.Text;
                    cmd.BindByName = true;
                    cmd.ArrayBindCount = lcExch_Code.Count();

                    // The Values are set again for this statement, and the parameter collection is
                    // cleared and refilled. Without the refill, the parameters from the UPDATE
                    // would still be the only ones attached.
                    lcFirmnumber1.Value = lcFirmnumber.ToArray();
                    lcExch_Code1.Value = lcExch_Code.ToArray();
                    lcBook_Type1.Value = lcBook_Type.ToArray();
                    lnVallan_No1.Value = lcVallan_No.ToArray();
                    lnPre_Balance1.Value = lcPre_Balance.ToArray();
                    lnPost_Balance1.Value = lcPost_Balance.ToArray();
                    ldTran_Date1.Value = ldTran_Date.ToArray();
                    lcSecurityName1.Value = lcSecurityName.ToArray();
                    lcIsin_Code1.Value = lcIsin_Code.ToArray();
                    lcStatus1.Value = lcStatus.ToArray();
                    lnOld_Chumber.Value = lcHolding_Chumber.ToArray();
                    lcFrom_Benid1.Value = lcFrom_Benid.ToArray();
                    lcFrom_Dpid1.Value = lcFrom_Dpid.ToArray();
                    lcTo_Dpcode1.Value = lcTo_Dpcode.ToArray();
                    lcTo_Dpid1.Value = lcTo_Dpid.ToArray();
                    lcPoa_Source1.Value = lcPoa_Source.ToArray();
                    ldRemDate1.Value = ldRemData.ToArray();
                    lcFrom_Depository1.Value = lcFrom_Depository.ToArray();
                    lcTo_Depository1.Value = lcTo_Depository.ToArray();
                    lnIn_Out1.Value = lcIn_Out.ToArray();
                    lcRemarks1.Value = lcRemarks.ToArray();
                    lcResonCode1.Value = lcResonCode.ToArray();

                    ((System.Data.Common.DbParameterCollection)cmd.Parameters).Clear();
                    cmd.Parameters.Add(lcFirmnumber1);
                    cmd.Parameters.Add(lcExch_Code1);
                    cmd.Parameters.Add(lcBook_Type1);
                    cmd.Parameters.Add(lnVallan_No1);
                    cmd.Parameters.Add(lnPre_Balance1);
                    cmd.Parameters.Add(lnPost_Balance1);
                    cmd.Parameters.Add(ldTran_Date1);
                    cmd.Parameters.Add(lcSecurityName1);
                    cmd.Parameters.Add(lcIsin_Code1);
                    cmd.Parameters.Add(lcStatus1);
                    cmd.Parameters.Add(lnOld_Chumber);
                    cmd.Parameters.Add(lcFrom_Benid1);
                    cmd.Parameters.Add(lcFrom_Dpid1);
                    cmd.Parameters.Add(lcTo_Dpcode1);
                    cmd.Parameters.Add(lcTo_Dpid1);
                    cmd.Parameters.Add(lcPoa_Source1);
                    cmd.Parameters.Add(ldRemDate1);
                    cmd.Parameters.Add(lcFrom_Depository1);
                    cmd.Parameters.Add(lcTo_Depository1);
                    cmd.Parameters.Add(lnIn_Out1);
                    cmd.Parameters.Add(lcRemarks1);
                    cmd.Parameters.Add(lcResonCode1);

                    ((System.Data.Common.DbCommand)cmd).ExecuteNonQuery();


                    // The type is trimmed before this comparison, unlike the IN_OUT mapping, so "I
                    // " writes history rows even though its IN_OUT is 0. A null type throws here,
                    // after the UPDATE and the POATRANS insert, and the catch rolls both back.
                    if (tcTransferType.Trim() == "I")
                    {
                        // This table is cleared on each pass, so every Fill yields a fresh first
                        // row.
                        DataTable loDatatable1 = new DataTable();
                        lcSqlcommand = string.Empty;
                        // This loop runs over the collected "Hold" rows only, one per holding.
                        // The balances it reads become the PRE_BALANCE and BALANCE values
                        // of the history inserts.
                        for (lnCount = 0; lnCount < lcDpid.Count; ++lnCount)
                        {
                            loDatatable1.Clear();
                            lcSqlcommand = " SELECT NVL(CUST_WITCL,0) AS CUST_WITCL,NVL(CUST_WITNOTCL,0) AS CUST_WITNOTCL FROM CUSTMAST ";
                            loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                            // Reads CUSTMAST on the same connection after the UPDATE has run. The
                            // values taken here feed the balances of both history inserts.
                            int cn = loVelmera.moDataadapter.Fill(loDatatable1);

                            double lnOut_Cust_Witcl = Convert.ToDouble(loDatatable1.Rows[0]["CUST_WITCL"]);
                            double lnOut_Cust_Witnotcl = Convert.ToDouble(loDatatable1.Rows[0]["CUST_WITNOTCL"]);

                            // lcOld_Chumber1 receives CUST_WITCL and lcHolding_Norep1 receives
                            // CUST_WITNOTCL, whatever their names suggest.
                            lcOld_Chumber1.Add(lnOut_Cust_Witcl);
                            lcHolding_Norep1.Add(lnOut_Cust_Witnotcl);
                        }

                        lcSqlcommand = string.Empty;
                        // The first history row records the from side: BENID and DPID come from
                        // the file row. PRE_BALANCE and BALANCE both take CUST_WITCL, POST_BALANCE
                        // takes CUST_WITNOTCL, and QNTY takes the holding quantity.
                        lcSqlcommand += " INSERT INTO POAHISTORY ";
                        lcSqlcommand += " ( FIRM_ID, EXCH_CODE, BOOK_TYPE, VALLAN_NO, PRE_BALANCE, POST_BALANCE, TRAN_DATE, ";
                        lcSqlcommand += "   SECURITY_NAME, ISIN, STATUS, QNTY, BENID, DPID, ";
                        lcSqlcommand += "   BALANCE, REM_DATE, FROM_DEPOSITORY, TO_DEPOSITORY, ";
                        lcSqlcommand += "   HISTRY_NOREP, REF_FILE ) ";
                        lcSqlcommand += " VALUES ( ";
                        lcSqlcommand += " :LCFIRMNUMBER, :LCEXCH_CODE, :LCBOOK_TYPE, :LNVALLAN_NO, ";
                        // :LNCUST_WITCL appears twice in this statement. The two parameters
                        // carrying that name are given the same array, so the bound values are the
                        // same whichever one fills a placeholder.
                        lcSqlcommand += " :LNCUST_WITCL, :LNCUST_WITNOTCL, :LDTRAN_DATE, ";
                        lcSqlcommand += " :LCSECURITY_NAME, :LCISIN_CODE, :LCSTATUS, :LNOLD_CHUMBER, :LCFROM_BENID, :LCFROM_DPID, ";
                        lcSqlcommand += " :LNCUST_WITCL, :LDREMDATE, :LCFROM_DEPOSITORY, :LCTO_DEPOSITORY, ";
                        lcSqlcommand += " :LNHISTRY_NOREP, :LCREF_FILE ) ";

                        ((System.Data.Common.DbCommand)cmd).CommandText = lcSqlcommand;
                        ((System.Data.Common.DbCommand)cmd).CommandType = CommandType.Text;
                        cmd.BindByName = true;
                        cmd.ArrayBindCount = lcExch_Code.Count();

                        lcFirmnumber1.Value = lcFirmnumber.ToArray();
                        lcExch_Code1.Value = lcExch_Code.ToArray();
                        lcBook_Type1.Value = lcBook_Type.ToArray();
                        lnVallan_No1.Value = lcVallan_No.ToArray();
                        lnCust_Witcl1.Value = lcOld_Chumber1.ToArray();
                        lnCust_Witnotcl1.Value = lcHolding_Norep1.ToArray();
                        ldTran_Date1.Value = ldTran_Date.ToArray();
                        lcSecurityName1.Value = lcSecurityName.ToArray();
                        lcIsin_Code1.Value = lcIsin_Code.ToArray();
                        lcStatus1.Value = lcStatus.ToArray();
                        lnOld_Chumber.Value = lcHolding_Chumber.ToArray();
                        lcFrom_Benid1.Value = lcFrom_Benid.ToArray();
                        lcFrom_Dpid1.Value = lcFrom_Dpid.ToArray();
                        lnCust_Witcl2.Value = lcOld_Chumber1.ToArray();
                        ldRemDate1.Value = ldRemData.ToArray();
                        lcFrom_Depository1.Value = lcFrom_Depository.ToArray();
                        lcTo_Depository1.Value = lcTo_Depository.ToArray();
                        // lcIsin_Code2 shares its name and its values with lcIsin_Code1. Both are
                        // added to the collection and hold identical arrays.
                        lcIsin_Code2.Value = lcIsin_Code.ToArray();
                        lnHistry_Norep1.Value = lcHistry_Norep.ToArray();
                        lcRef_File1.Value = lcRef_File.ToArray();

                        ((System.Data.Common.DbParameterCollection)cmd.Parameters).Clear();
                        cmd.Parameters.Add(lcFirmnumber1);
                        cmd.Parameters.Add(lcExch_Code1);
                        cmd.Parameters.Add(lcBook_Type1);
                        cmd.Parameters.Add(lnVallan_No1);
                        cmd.Parameters.Add(lnCust_Witcl1);
                        cmd.Parameters.Add(lnCust_Witnotcl1);
                        cmd.Parameters.Add(ldTran_Date1);
                        cmd.Parameters.Add(lcSecurityName1);
                        cmd.Parameters.Add(lcIsin_Code1);
                        cmd.Parameters.Add(lcStatus1);
                        cmd.Parameters.Add(lnOld_Chumber);
                        cmd.Parameters.Add(lcFrom_Benid1);
                        cmd.Parameters.Add(lcFrom_Dpid1);
                        cmd.Parameters.Add(lnCust_Witcl2);
                        cmd.Parameters.Add(ldRemDate1);
                        cmd.Parameters.Add(lcFrom_Depository1);
                        cmd.Parameters.Add(lcTo_Depository1);
                        cmd.Parameters.Add(lcIsin_Code2);
                        cmd.Parameters.Add(lnHistry_Norep1);
                        cmd.Parameters.Add(lcRef_File1);

                        ((System.Data.Common.DbCommand)cmd).ExecuteNonQuery();

                        lcSqlcommand = string.Empty;
                        // The second history row records the to side, with the caller's
                        // tcBendpcode in BENID and tcBendpid in DPID. The balances, the quantity
                        // and the reference values are the same as in the first row.
                        lcSqlcommand += " INSERT INTO POAHISTORY ";
                        lcSqlcommand += " ( FIRM_ID, EXCH_CODE, BOOK_TYPE, VALLAN_NO, PRE_BALANCE, POST_BALANCE, TRAN_DATE, SECURITY_NAME, ";
                        lcSqlcommand += "   ISIN, STATUS, QNTY, BENID, DPID, BALANCE, REM_DATE, ";
                        lcSqlcommand += "   FROM_DEPOSITORY, TO_DEPOSITORY, HISTRY_NOREP, REF_FILE ) ";
                        lcSqlcommand += " VALUES ( ";
                        lcSqlcommand += " :LCFIRMNUMBER, :LCEXCH_CODE, :LCBOOK_TYPE, :LNVALLAN_NO, :LNCUST_WITCL, :LNCUST_WITNOTCL, ";
                        lcSqlcommand += " :LDTRAN_DATE, :LCSECURITY_NAME, :LCISIN_CODE, :LCSTATUS, :LNOLD_CHUMBER, ";
                        lcSqlcommand += " :LCTO_DPCODE, :LCTO_DPID, :LNCUST_WITCL, :LDREMDATE, ";
                        lcSqlcommand += " :LCFROM_DEPOSITORY, :LCTO_DEPOSITORY, ";
                        lcSqlcommand += " :LNHISTRY_NOREP, :LCREF_FILE ) ";

                        ((System.Data.Common.DbCommand)cmd).CommandText = lcSqlcommand;
                        ((System.Data.Common.DbCommand)cmd).CommandType = CommandType.Text;
                        cmd.BindByName = true;
                        cmd.ArrayBindCount = lcExch_Code.Count();

                        // The arrays are rebuilt and the collection is refilled after the Clear
                        // below. Without that, this insert would have no parameters attached.
                        lcFirmnumber1.Value = lcFirmnumber.ToArray();
                        lcExch_Code1.Value = lcExch_Code.ToArray();
                        lcBook_Type1.Value = lcBook_Type.ToArray();
                        lnVallan_No1.Value = lcVallan_No.ToArray();
                        lnCust_Witcl1.Value = lcOld_Chumber1.ToArray();
                        lnCust_Witnotcl1.Value = lcHolding_Norep1.ToArray();
                        ldTran_Date1.Value = ldTran_Date.ToArray();
                        lcSecurityName1.Value = lcSecurityName.ToArray();
                        lcIsin_Code1.Value = lcIsin_Code.ToArray();
                        lcStatus1.Value = lcStatus.ToArray();
                        lnOld_Chumber.Value = lcHolding_Chumber.ToArray();
                        lcTo_Dpcode1.Value = lcTo_Dpcode.ToArray();
                        lcTo_Dpid1.Value = lcTo_Dpid.ToArray();
                        lnCust_Witcl2.Value = lcOld_Chumber1.ToArray();
                        ldRemDate1.Value = ldRemData.ToArray();
                        lcFrom_Depository1.Value = lcFrom_Depository.ToArray();
                        lcTo_Depository1.Value = lcTo_Depository.ToArray();
                        lcIsin_Code2.Value = lcIsin_Code.ToArray();
                        lnHistry_Norep1.Value = lcHistry_Norep.ToArray();
                        lcRef_File1.Value = lcRef_File.ToArray();

                        ((System.Data.Common.DbParameterCollection)cmd.Parameters).Clear();
                        cmd.Parameters.Add(lcFirmnumber1);
                        cmd.Parameters.Add(lcExch_Code1);
                        cmd.Parameters.Add(lcBook_Type1);
                        cmd.Parameters.Add(lnVallan_No1);
                        cmd.Parameters.Add(lnCust_Witcl1);
                        cmd.Parameters.Add(lnCust_Witnotcl1);
                        cmd.Parameters.Add(ldTran_Date1);
                        cmd.Parameters.Add(lcSecurityName1);
                        cmd.Parameters.Add(lcIsin_Code1);
                        cmd.Parameters.Add(lcStatus1);
                        cmd.Parameters.Add(lnOld_Chumber);
                        cmd.Parameters.Add(lcTo_Dpcode1);
                        cmd.Parameters.Add(lcTo_Dpid1);
                        cmd.Parameters.Add(lnCust_Witcl2);
                        cmd.Parameters.Add(ldRemDate1);
                        cmd.Parameters.Add(lcFrom_Depository1);
                        cmd.Parameters.Add(lcTo_Depository1);
                        cmd.Parameters.Add(lcIsin_Code2);
                        cmd.Parameters.Add(lnHistry_Norep1);
                        cmd.Parameters.Add(lcRef_File1);

                        ((System.Data.Common.DbCommand)cmd).ExecuteNonQuery();
                    }

                    // The commit is reached only after every statement has succeeded. Any
                    // exception before this point goes to the catch, which rolls back the UPDATE
                    // and all inserts together.
                    OraTran.Commit();
                }
                else
                {
                    // No holding qualified, so nothing has been written. The success text is still
                    // returned below.
                    OraTran.Rollback();
                }

                // The same text is returned after a commit and after the empty rollback. Neither
                // path closes the connection.
                return "Poa Transfer to BFC Done...";
            }
            catch (Exception ex)
            {
                // Stays 0 unless the stack trace holds a line number, which appears only when
                // debug symbols are available.
                int lnLineno = 0;

                if (Regex.IsMatch(ex.StackTrace, "line"))
                {

                    if (Regex.Match(ex.StackTrace, "line").Index > 0)
                        int.TryParse(Regex.Match(ex.StackTrace, @"line (\d+)").Groups[1].Value, out lnLineno);

                }

                // Builds the caller-visible error text from the exception message, the method name
                // and the parsed line number, which is 0 when none was found.
                loVelmera.gcErrormessage = "ERROR : - " + ex.Message + System.Environment.NewLine +
                                          "   METHOD  NAME : - " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                          "   LINE NO : - " + lnLineno;
                // Logs the stack trace, the message, the firm, the user and the last SQL text
                // prepared before the failure.
                loVelmera.WriteToErrorLog("poatonbfcUpdation", ex.StackTrace,
                                            loVelmera.gcErrormessage,
                                            loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSqlcommand);



                // OraTran is still null when the failure came before the transaction began, for
                // example when ReadXml throws. In that case there is nothing to roll back.
                if (OraTran != null)
                {
                    OraTran.Rollback();
                }

                // Closes the shared connection after any caught failure, so the caller must reopen
                // it before the next call.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                    loVelmera.gcConn.Close();

                // Null signals failure. The reason is left in loVelmera.gcErrormessage.
                return null;
            }
        }
    }
}
