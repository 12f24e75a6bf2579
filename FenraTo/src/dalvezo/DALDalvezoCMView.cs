/*
 * Reads a client's account, bank, demat, nominee, guardian, brokerage and exchange-segment records
 * from Oracle and returns each set as a DataTable. Each query method follows the same steps: it
 * builds its SQL in the shared lcSQLString field, wraps it in an OracleDataAdapter on the
 * connection held by loVelmera, and binds the firm number from loVelmera plus its own arguments by
 * name. It then keeps the adapter on loVelmera.moDataadapter, fills a new table and writes a
 * status text to loVelmera.gcErrormessage. Failures are logged through loVelmera.WriteToErrorLog
 * and not rethrown, so callers read gcErrormessage to tell success from failure. The static
 * getBranchList only builds a branch condition string and runs no query.
 */
using System;
using System.Linq;
using System.Data;

namespace dalvezo
{
    /// <summary>
    /// Holds no connection of its own: every call borrows loVelmera.gcConn and closes it in finally
    /// if it is still open, so the query methods can be called in any order on one instance.
    /// </summary>
    public class DalDalvezoCMView
    {
        /// <summary>
        /// Every query method overwrites this before running. The catch blocks pass it to
        /// WriteToErrorLog, so a log entry carries the text of the statement that was being run.
        /// </summary>
        private string lcSQLString = string.Empty;
        
        public DalDalvezoCMView()
        {
        }

        /// <summary>
        /// Returns a SQL condition on TableString.branchcode with the values written in as quoted
        /// literals. For example, TableString "T" with gaSubbranchho holding "A" and "B" gives "
        /// (T.branchcode = 'A' or T.branchcode = 'B') ", because Join puts the separator "' or
        /// T.branchcode = '" between the codes.
        /// </summary>
        public static String getBranchList(Velmera.ldclasslibrary loVelmera, String TableString)
        {
            // An empty but non-null gaSubbranchho still takes this branch: Join returns "", which
            // gives " (T.branchcode = '') ".
            if (loVelmera.gaSubbranchho != null)
            {
                return String.Format(" ({0}.branchcode = '{1}') ", TableString, string.Join("' or " + TableString + ".branchcode = '", loVelmera.gaSubbranchho));
            }
            else
            {
                // Without a sub-branch list, the condition tests the single gcBranchcode alone,
                // with no surrounding parentheses.
                return String.Format(" {0}.branchcode = '{1}' ", TableString, loVelmera.gcBranchcode);
            }
        }
        
        /// <summary>
        /// Lists 'CMB' clients of the current firm together with their ledger balances and three
        /// per-client counts, ordered by client code. tcMainstring lets the caller narrow the rows
        /// with extra WHERE conditions.
        /// </summary>
        public DataTable getClientView(Velmera.ldclasslibrary loVelmera, string tcMainstring)
        {
            //******************************************
            DataTable laDatatable = new DataTable();
            //*****************************************
            try
            {
                // The select list has three client columns, four ledger amounts and three
                // correlated count subqueries, in that order.
                lcSQLString = "select ";
                lcSQLString += " MMDIRLACTLCB.BRANCHCODE, ";
                lcSQLString += " MMDIRLACTLCB.FAMILY, ";
                lcSQLString += " MMDIRLACTLCB.BSENSIVIEW,";
                lcSQLString += " MMDIRLLEDGER.LEDBALAMT1, ";
                lcSQLString += " MMDIRLLEDGER.LEDBALAMT2, ";
                lcSQLString += " MMDIRLLEDGER.LEDBALAMT3, ";
                lcSQLString += " MMDIRLLEDGER.LEDBALAMT4, ";
                // A count(*) subquery yields 0 when nothing matches, so LIMITPSBLE, poap and poaa
                // are never null. poaa uses the same filters as poap plus poastatus = 'A', so for
                // any row poaa is no greater than poap.
                lcSQLString += " (select count(*) from rmsaccess.MMDIRLSALESLIMIT where MMDIRLSALESLIMIT.clientcode = MMDIRLACTLCB.clientcode AND MMDIRLSALESLIMIT.LIMITPSBLE > 0) LIMITPSBLE, ";
                lcSQLString += " (select count(*) from rmsaccess.MMDIRLPOAMASTER where MMDIRLPOAMASTER.clientcode = MMDIRLACTLCB.clientcode and isinuse = 'Y' and ctype = 'C') poap,";
                lcSQLString += " (select count(*) from rmsaccess.MMDIRLPOAMASTER where MMDIRLPOAMASTER.clientcode = MMDIRLACTLCB.clientcode and poastatus = 'A' and ctype = 'C' and isinuse = 'Y') poaa";
                // The comma-separated tables are inner-joined by the conditions on the next line.
                // A client with no matching branch row or no ledger row for the firm is therefore
                // left out.
                lcSQLString = lcSQLString + " from OWNER.MMDIRLACTLCB, RMSACCESS.MMDIRLLEDGER, dalvezoview.mbbranch where LOBTYPE = 'CMB' " ;
                // tcMainstring is appended as raw text after the firm conditions and before ORDER
                // BY. It must be empty or start with a connective such as " and ...", and it must
                // not contain its own ORDER BY. :gcFirmnumber occurs twice here but is bound once,
                // which works because parameters are matched by name.
                lcSQLString = lcSQLString + " and MBBRANCH.BRANCHCODE = MMDIRLACTLCB.BRANCHCODE AND MBBRANCH.FIRM = MMDIRLACTLCB.FIRMNUMBER  and MMDIRLLEDGER.CLIENTCODE = MMDIRLACTLCB.CLIENTCODE and MMDIRLACTLCB.FIRMNUMBER = :gcFirmnumber and  MMDIRLLEDGER.FIRMNUMBER = :gcFirmnumber " + tcMainstring + " ";
                // The returned text lands between the WHERE conditions and ORDER BY, so it also
                // has to read as a continuation of the WHERE clause.
                lcSQLString += loVelmera.Loginoperatorfilter("MMDIRLACTLCB", "BRANCHPERMISSIONLIST", 1, true);
                lcSQLString += " order by MMDIRLACTLCB.clientcode";
                
                // The cast requires gcConn to be an OracleConnection. Any other type throws
                // InvalidCastException, which the catch block below logs.
                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                // Matches parameters by placeholder name instead of by position. A placeholder
                // repeated in the SQL is then served by one parameter, and the Add calls can come
                // in any order.
                loDataadapter.SelectCommand.BindByName = true;
                // A null firm number is sent as DBNull. A comparison with NULL is never true in
                // SQL, so the result is an empty table rather than an exception.
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                // Stored on loVelmera so the adapter used for the most recent fetch stays
                // reachable after this method returns.
                loVelmera.moDataadapter = loDataadapter;
                // DbDataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards. An already-open connection stays open until the finally block.
                loVelmera.moDataadapter.Fill(laDatatable);
                    // The same field also carries error texts, so a caller reads this prefix as
                    // success. For example, 3 fetched rows give "Successfully Fetch Data:
                    // Resulting Records are 3".
                    loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();
                

            }

            //Catch Loop
            catch (Exception ex)
            {
                // Keeps whatever follows the first "line " in the stack trace, meant as the
                // failing line number; it stays empty when no such text is found.
                string lcErrmessageview = string.Empty;

                // Regex.Match and IndexOf both find the same first "line ", because the pattern
                // has no special characters. The Index > 0 test leaves the text empty when the
                // trace begins with "line ".
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index > 0)
                    {
                        // Takes everything from six characters past the start of the match to the
                        // end of the trace, so any later frames come along with the number.
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // Overwrites any earlier status text. GetCurrentMethod().Name gives the enclosing
                // method's name, here "getClientView".
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                // The exception is swallowed after logging. The caller gets the table as Fill left
                // it and has to inspect gcErrormessage.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // Runs on both success and failure. It also closes a connection the caller had
                // opened before the call, so callers cannot rely on it staying open.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            // Never null, because the table is created before the try block.
            return laDatatable;

        }

        /// <summary>
        /// Fetches the detail columns for one client code within the current firm, narrowed further
        /// by the operator filter.
        /// </summary>
        public DataTable getClientDetailView(String tcClientcode, Velmera.ldclasslibrary loVelmera)
        {
            //******************************************
            DataTable laDatatable = new DataTable();
            //*****************************************
            try
            {
                lcSQLString = "select ";
                lcSQLString += "clientcode," +
                                "ACCOUNTDESC, " +
                                "CONTACTPERSON, " +
                                "ACTIVATIONFROM, " +
                                "ADDRESS1, " +
                                "ADDRESS2, " +
                                "ADDRESS3, " +
                                "CITYNAME, " +
                                "TELE (081|12), " +
                                "PANNO, " +
                                "ACTIVE, " +
                                "AADHAARFLAG, " +
                                "TELEFAX, " +
                                "EMAIL1, " +
                                "EMAIL2, " +
                                "OTHERSEG, " +
                                "CLIENTNRI, " +
                                "O4F, " +
                                "IN4F, " +
                                "ITR3F, " +
                                "NW_2FF, " +
                                "ADDRFOR4F, " +
                                "OCCUP4F, " +
                                "INDIAINC4F, " +
                                "EXPO4FA, " +
                                "EXPO4FB, " +
                                "STAATUS, " +
                                "NOMIFLAG, " +
                                "MARKED, " +
                                "CLOSFLAG, " +
                                "CDSCTYPE,  CDSCNO";

                // Both the firm and the client code are bound parameters. A client code with no
                // row for this firm yields an empty table.
                lcSQLString = lcSQLString + " from OWNER.MMDIRLACTLCB where FIRMNUMBER = :gcFirmnumber and CLIENTCODE = :tcClientcode ";
                // Same filter as in getClientView, but no ORDER BY follows, so the returned text
                // ends the statement.
                lcSQLString += loVelmera.Loginoperatorfilter("MMDIRLACTLCB", "BRANCHPERMISSIONLIST", 1, true);

                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                // A null client code becomes DBNull, and CLIENTCODE = NULL matches no row.
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);

                // On success, the message ends with the row count, which is 0 when the client is
                // not found.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();
               


            }

            //Catch Loop
            catch (Exception ex)
            {
                // Same line-number extraction as in getClientView; only the method name in the
                // message differs.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if ((System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index) > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // GetCurrentMethod().Name here gives "getClientDetailView", so the log tells the
                // two methods apart even though the class label is the same.
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                // lcSQLString still holds this method's statement at this point, because nothing
                // between its assignment and the failure replaces it.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // Closing in finally means a caller must reopen gcConn itself before running other
                // commands on it directly.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }

        /// <summary>
        /// Lists a client's bank accounts with bank name, city, account type as rflag, IFSC, MICR
        /// and the most recent cheque number.
        /// </summary>
        public DataTable getBankDetailsView(String tcClientcode, Velmera.ldclasslibrary loVelmera)
        {
            //******************************************
            DataTable laDatatable = null;
            //*****************************************
            try
            {
                // Created inside try, but the DataTable constructor does not fail, so the method
                // still returns a non-null table.
                laDatatable = new DataTable();

                // Cheque is the CHEQUENOINTABLE of the newest TRANDATE: rownum <= 1 applies to the
                // already sorted inline view, and the value is null when nothing matches. The
                // account type is 'NRED' for an 'NRE' account whose bank name matches the LIKE
                // pattern, otherwise previoustrans. That inner lookup must return at most one row
                // per account number and branch code, or Oracle raises an error.
                lcSQLString = "select bankname, accountno, citymas.city, accounttype as rflag, ifsc, micrcode, (Select * from (select ACCOUNTING.CHEQUENOINTABLE from ACCOUNTING where BRANCH = MMDIRLACTLCB_BANK.BRANCH And ACCOUNTING.ACCOUNTYPE = (Select Case when ACCOUNTTYPE = 'NRE' and BANKNAME like '%DEUTSCHE%' THEN 'NRED' Else previoustrans End From mmdirlactlcb_bank Where ACCOUNTNO = MMDIRLACTLCB_BANK.ACCOUNTNO and BRANCHCODE = MMDIRLACTLCB_BANK.BRANCHCODE and firmnumber = :gcFirmnumber) and firmnumber = :gcFirmnumber Order By TRANDATE Desc) where rownum <= 1) Cheque from owner.MMDIRLACTLCB_BANK, owner.bnkmaster, owner.citymas where MMDIRLACTLCB_BANK.firmnumber= :gcFirmnumber And bnkmaster.firmnumber= :gcFirmnumber And citymas.firmnumber = :gcFirmnumber ";
                // Bank master rows are joined on BANKCODE. The client filter is applied only to
                // MMDIRLACTLCB_BANK, through :tcClientcode.
                lcSQLString = lcSQLString + " and BNKMASTER.BANKCODE = MMDIRLACTLCB_BANK.BANKCODE and MMDIRLACTLCB_BANK.CITYCODE = CITYMAS.CITYCODE(+) and MMDIRLACTLCB_BANK.CLIENTCODE = :tcClientcode ";
                
                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                // Added in a different order from the placeholders in the text; with BindByName
                // set, the order does not matter.
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);
                // The row count equals the number of bank account rows that survive the joins.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();
                


            }

            //Catch Loop
            catch (Exception ex)
            {
                // Error handling as in the methods above. A failure anywhere, including the
                // single-row cheque subquery, ends up here.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // The message names getBankDetailsView through reflection, with the same class
                // label as the other methods.
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // The connection is released whether or not the fill succeeded.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }

        /// <summary>
        /// Returns demat account rows where CLIENTID equals tcClientcode and f2 equals
        /// tcInternalcode. The CLIENTCODE column is only selected, not used as a filter.
        /// </summary>
        public DataTable getDematDetailsView(String tcClientcode, Velmera.ldclasslibrary loVelmera, String tcInternalcode)
        {
            //******************************************
            DataTable laDatatable = null;
            //*****************************************
            try
            {
                // Assigned inside try; the constructor cannot fail, so the return value is not
                // null.
                laDatatable = new DataTable();

                // All three values are bound by name. A null tcInternalcode turns into f2 = NULL
                // and returns no rows.
                lcSQLString = "select clientcode, clientid, depo, cmdpclid, stmntflag, f1 From Owner.MMDIRlDMACCOUNT Where CLIENTID = :tcClientcode And f2 = :tcInternalcode And FIRMNUMBER = :gcFirmnumber ";

                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("tcInternalcode", (object)tcInternalcode ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);
                // The row count in the message is the only success indicator the caller gets.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();                
            }

            //Catch Loop
            catch (Exception ex)
            {
                // The line number is taken from the trace text as described in getClientView.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // gcErrormessage is replaced here, so the caller sees only the latest status.
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // The finally block closes gcConn even when Fill had already closed it, guarded by
                // the state check.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }

        /// <summary>
        /// Lists a client's nominees. NOMINEETYPE 'MN' shows as 'Normal', and any other value,
        /// including null, shows as 'Minor'. The address parts are joined with single spaces;
        /// Oracle treats a null part as an empty string, so a missing ADDRESS2 leaves two spaces
        /// between ADDRESS1 and ADDRESS3.
        /// </summary>
        public DataTable getNomineeDetailsView(String tcClientcode, Velmera.ldclasslibrary loVelmera)
        {
            //******************************************
            DataTable laDatatable = null;
            //*****************************************
            try
            {
                laDatatable = new DataTable();

                // nomaccno is eight asterisks followed by up to 12 characters of NOMINEEFNO
                // starting at position 8. For example, "ABCDEFGHIJKLMNO" becomes
                // "********HIJKLMNO". A value shorter than 8 characters makes substr return null,
                // leaving just "********". ZIP and NOMEMAIL come back under the aliases Proofcode
                // and one.
                lcSQLString = "select case when NOMINEETYPE = 'MN' then 'Normal' else 'Minor' end as NOMINEETYPE, NOMINEEPERS, OCCUP, ADDRESS1 || ' ' || ADDRESS2 || ' ' || ADDRESS3 || ' ' || CITY||' '||STATE||' '||COUNTRY as ADDRESS, PINCODE, PERCENTAGE, DOB, PSNUMBER, RELATION, ZIP Proofcode, '********' || substr(NOMINEEFNO,8,12) nomaccno, nomifno, RMKS, AADHAARNO, PANGIRNO, NOMEMAIL one From Rmsaccess.MMDIRLNOMINEE where Clientcode = :tcClientcode And Firmnumber = :gcFirmnumber ";
                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);
                // The message count is the number of nominee rows for the client.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();



            }

            //Catch Loop
            catch (Exception ex)
            {
                // Extraction of line-number text as elsewhere in this class.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if ((System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index) > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // The method name in the message comes from reflection and reads
                // "getNomineeDetailsView".
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // Releases gcConn after a success or a failure alike.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }

        /// <summary>
        /// Lists a client's guardian records with a space-joined address and the proof type spelled
        /// out as Proofcode.
        /// </summary>
        public DataTable getGuardianDetailsView(String tcClientcode, Velmera.ldclasslibrary loVelmera)
        {
            //******************************************
            DataTable laDatatable = null;
            //*****************************************
            try
            {
                laDatatable = new DataTable();
                // The decode has 16 code and label pairs and no default, so a ptype outside the
                // list, or a null one, yields a null Proofcode.
                lcSQLString = "select NOMINEEPERS, ADDRESS1 || ' ' || ADDRESS2 || ' ' || ADDRESS3 || ' ' || CITY||' '||STATE||' '||COUNTRY as address, decode(ptype,'BK','Bank Details','PN','PAN Card','VD','Voter ID Detail','RC','RC Book','10','SSLC Book','12','Higher Secondary Book','ID','ID Card','EC','Elector Card','PP','PassPort','DL','Driving Licence','N','Nric','AA','Aadhaar Card','DP','Demat Passbook','UG','Unique Identification Number(UID)','NP','National Population Register Letter','OT','Other') Proofcode, GUARDIANCD From Rmsaccess.MMDIRLNOMINEEGRD where Clientcode = :tcClientcode AND FIRMNUMBER   = :gcFirmnumber ";
                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);
                // The status text reports the number of guardian rows fetched.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();
                

            }

            //Catch Loop
            catch (Exception ex)
            {
                // Same stack-trace handling as the other methods.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // A failure leaves the error text here and the table empty or partly filled.
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // The connection is closed if it is still open.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }

        /// <summary>
        /// Combines three blocks of a client's brokerage rates: every 'EQ' row, 'FO' rows for
        /// 'NFO', and 'FO' rows for 'BFO'. brokerageperc takes FIXEDDELPERC when it is non-zero,
        /// else ADPTO when it is not null, else merchantperc. For example, FIXEDDELPERC 0, ADPTO
        /// null and merchantperc 0.3 give 0.3. A null FIXEDDELPERC fails the != 0 test and also
        /// falls through.
        /// </summary>
        public DataTable getBrokerageDetailsView(String tcClientcode, Velmera.ldclasslibrary loVelmera)
        {
            //******************************************
            DataTable laDatatable = new DataTable();
            //*****************************************
            try
            {
                // Reset before building, so text from an earlier call cannot leak into this
                // statement.
                lcSQLString = "";
                // The first block covers trantype 'EQ' for every exchange segment that has a match
                // in mexchmaster.
                lcSQLString = lcSQLString + "select * from (select clientcode," +
                                "segment," +
                                "CASE " +
                                "when " +
                                "FIXEDDELPERC != 0 " +
                                "then " +
                                "FIXEDDELPERC " +
                                "when " +
                                "ADPTO is not null " +
                                "then " +
                                "ADPTO " +
                                "else " +
                                "merchantperc " +
                                "end as brokerageperc, " +
                                "exposurefrom, " +
                                "exposureto, " +
                                "remarks" +
                                " from owner.mmdirlbrok_com brokerage, owner.mexchmaster mexch" +
                                "  WHERE CLIENTCODE = :tcClientcode and FIRMNUMBER = :gcFirmnumber " +
                                " and brokerage.trantype = 'EQ' " +
                                " and brokerage.firmnumber = mexch.firmnumber (+) and brokerage.exchseg = mexch.exch " +
                                " Order By decode(brokerage.Exchseg,'NBFC','NBE',Brokerage.exchseg))";

                // UNION, unlike UNION ALL, drops rows that are identical in all six columns across
                // the blocks.
                lcSQLString = lcSQLString + " UNION select * from (" +

                                " select " +
                                "clientcode," +
                                "segment," +
                                "CASE " +
                                "when " +
                                "FIXEDDELPERC != 0 " +
                                "then " +
                                "FIXEDDELPERC " +
                                "when " +
                                "ADPTO is not null " +
                                "then " +
                                "ADPTO " +
                                "else " +
                                "merchantperc " +
                                "end as brokerageperc, " +
                                "exposurefrom, " +
                                "exposureto, " +
                                "remarks" +
                                " from " +
                                "owner.mmdirlbrok_com brokerage, owner.mexchmaster mexch "+
                                "WHERE CLIENTCODE = :tcClientcode and FIRMNUMBER = :gcFirmnumber " +
                                " and brokerage.firmnumber = mexch.firmnumber (+) and brokerage.exchseg = mexch.exch " +
                                " and brokerage.trantype = 'FO' " +
                                "and " +
                                "Brokerage.Exchseg = 'NFO'" +
                                " Order By decode(brokerage.Segment, 'CASH', 1, 'FUTURE', 2, 'OPTION', 3, 4), nvl(exposurefrom,0))";

                // Same as the previous block except that Exchseg is 'BFO' instead of 'NFO'.
                lcSQLString = lcSQLString + " UNION select * from (" +

                                " select " +
                                "clientcode," +
                                "segment," +
                                "CASE " +
                                "when " +
                                "FIXEDDELPERC != 0 " +
                                "then " +
                                "FIXEDDELPERC " +
                                "when " +
                                "ADPTO is not null " +
                                "then " +
                                "ADPTO " +
                                "else " +
                                "merchantperc " +
                                "end as brokerageperc, " +
                                "exposurefrom, " +
                                "exposureto, " +
                                "remarks" +
                                " from " +
                                "owner.mmdirlbrok_com brokerage, owner.mexchmaster mexch " +
                                "WHERE CLIENTCODE = :tcClientcode and FIRMNUMBER = :gcFirmnumber " +
                                " and brokerage.firmnumber = mexch.firmnumber (+) and brokerage.exchseg = mexch.exch " +
                                " and brokerage.trantype = 'FO' " +
                                "and " +
                                "Brokerage.Exchseg = 'BFO'" +
                                " Order By decode(brokerage.Segment, 'CASH', 1, 'FUTURE', 2, 'OPTION', 3, 4), nvl(exposurefrom,0))";

                // One statement carries many :tcClientcode and :gcFirmnumber placeholders, and
                // each is served by the single parameter of that name.
                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);
                // The count covers all three blocks combined after duplicates are removed.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();
                


            }

            //Catch Loop
            catch (Exception ex)
            {
                // The line-number text is derived as in getClientView.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // The reflected name here is "getBrokerageDetailsView".
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // Closes gcConn so the next call starts from a closed connection.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }

        /// <summary>
        /// Combines three brokerage blocks for one client: 'AB' CASH 'NBFC' rows with Franchcode
        /// 'APAT', 'EQ' 'NSE/S' rows with org 'Y', and 'FO' 'NSE/S' rows with org 'Y'. The result
        /// is ordered by SEGMENT descending.
        /// </summary>
        public DataTable getSubBrokerageDetailsView(String tcClientcode, Velmera.ldclasslibrary loVelmera)
        {
            //******************************************
            DataTable laDatatable = null;
            //*****************************************
            try
            {
                laDatatable = new DataTable();

                // In each block, the latest BROKDOCDATE and the highest BrokNo come from separate
                // subqueries, so a row is kept only when it carries both maxima. In the 'EQ' and
                // 'FO' blocks, brokerageperc is FIXEDDELPERC when it is below ADPTO or non-zero,
                // otherwise ADPTO. For example, FIXEDDELPERC 0 and ADPTO 0.5 give 0, whereas the
                // 'AB' block's CASE gives 0.5.
                lcSQLString = "select CLIENTCODE, SEGMENT, (CASE when FIXEDDELPERC != 0 then FIXEDDELPERC when ADPTO is not null then ADPTO ELSE merchantperc end)  as brokerageperc, EXPOSUREFROM, EXPOSURETO, REMARKS, ACCOUNTTYPE, FIXEDDELPERC from owner.MMDIRLBROK_COM where FIRMNUMBER = :gcFirmnumber and BrokDocDate in (select max(BROKDOCDATE) from owner.MMDIRLBROK_COM where clientcode = :tcClientcode AND FIRMNUMBER   = :gcFirmnumber and trantype = 'AB' and segment = 'CASH' AND EXCHSEG = 'NBFC' and Franchcode = 'APAT') and BrokNo in (select max(BrokNo) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode AND FIRMNUMBER   = :gcFirmnumber AND TRANTYPE = 'AB' AND EXCHSEG = 'NBFC' And Franchcode = 'APAT') and clientcode = :tcClientcode AND FIRMNUMBER   = :gcFirmnumber and trantype = 'AB' and segment = 'CASH' AND EXCHSEG = 'NBFC' and Franchcode = 'APAT' UNION " +
                    " select CLIENTCODE, SEGMENT, CASE when (FIXEDDELPERC < ADPTO OR FIXEDDELPERC != 0) THEN FIXEDDELPERC ELSE ADPTO END as brokerageperc, EXPOSUREFROM, EXPOSURETO, REMARKS, ACCOUNTTYPE, FIXEDDELPERC from owner.MMDIRLBROK_COM where BrokDocDate in (select max(BROKDOCDATE) from owner.MMDIRLBROK_COM where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber and trantype = 'EQ' and org = 'Y' AND EXCHSEG = 'NSE/S') and BrokNo in (select max(BrokNo) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber AND TRANTYPE = 'EQ' AND EXCHSEG = 'NSE/S') and clientcode = :tcClientcode and FIRMNUMBER = :gcFirmnumber and trantype = 'EQ' and org = 'Y' AND EXCHSEG = 'NSE/S' UNION " +
                    " select CLIENTCODE, SEGMENT, CASE when (FIXEDDELPERC < ADPTO OR FIXEDDELPERC != 0) THEN FIXEDDELPERC ELSE ADPTO END as brokerageperc, EXPOSUREFROM, EXPOSURETO, REMARKS, ACCOUNTTYPE, FIXEDDELPERC from owner.MMDIRLBROK_COM where BrokDocDate in (select max(BROKDOCDATE) from owner.MMDIRLBROK_COM where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber and trantype = 'FO' and org = 'Y' AND EXCHSEG = 'NSE/S') and BrokNo in (select max(BrokNo) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber AND TRANTYPE = 'FO' AND EXCHSEG = 'NSE/S') and clientcode = :tcClientcode and FIRMNUMBER = :gcFirmnumber and trantype = 'FO' and org = 'Y' AND EXCHSEG = 'NSE/S' " +
                                " Order By SEGMENT DESC ";

                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                // :gcFirmnumber and :tcClientcode each occur many times across the three blocks;
                // with BindByName, these two parameters serve them all.
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);

                // The count is taken after UNION has removed duplicate rows.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();
                

            }

            //Catch Loop
            catch (Exception ex)
            {
                // Catch handling matches the rest of the class.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if ((System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index) > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // The reflected name is "getSubBrokerageDetailsView".
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // The connection is closed on every exit path that reaches finally.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }

        /// <summary>
        /// Combines five blocks of commodity brokerage rows, each reporting MERCHANTPERC as
        /// brokerageperc.
        /// </summary>
        public DataTable getBrokerageDetailsForCommodity(String tcClientcode, Velmera.ldclasslibrary loVelmera)
        {
            //******************************************
            DataTable laDatatable = null;
            //*****************************************
            try
            {
                laDatatable = new DataTable();

                // The first four blocks select rows by comparing the concatenation trantype ||
                // EXCHSEG with a fixed string. The latest BrokDocDate and the highest BrokNo are
                // computed separately from this client's rows. The fifth block leaves out
                // trantypes 'NCO', 'NCF' and 'NCC', and rows whose concatenated field signature
                // matches any row with EXPOSUREFROMSTR set and FIXEDDELPERC = 0.
                lcSQLString = "select CLIENTCODE, BROKERAGE.SEGMENT, MERCHANTPERC as brokerageperc, EXPOSUREFROM, EXPOSURETO, REMARKS, ACCOUNTTYPE, FIXEDDELPERC from owner.MMDIRLBROK_COM brokerage where brokerage.FIRMNUMBER = :gcFirmnumber and BrokDocDate in (select max(BrokDocDate) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode and FIRMNUMBER    = :gcFirmnumber and trantype ||  EXCHSEG = 'CMDGB') and BrokNo in (select max(BrokNo) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber and trantype ||  EXCHSEG =  'CMDGB') " +

                " UNION" +

                " select CLIENTCODE, BROKERAGE.SEGMENT, MERCHANTPERC as brokerageperc, EXPOSUREFROM, EXPOSURETO, REMARKS, ACCOUNTTYPE, FIXEDDELPERC from owner.MMDIRLBROK_COM brokerage where brokerage.FIRMNUMBER = :gcFirmnumber and BrokDocDate in (select max(BrokDocDate) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode and FIRMNUMBER    = :gcFirmnumber and trantype||EXCHSEG = 'CMMCG') and BrokNo in (select max(BrokNo) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber and trantype||EXCHSEG = 'CMMCG') " +

                " UNION" +

                " select CLIENTCODE, BROKERAGE.SEGMENT, MERCHANTPERC as brokerageperc, EXPOSUREFROM, EXPOSURETO, REMARKS, ACCOUNTTYPE, FIXEDDELPERC from owner.MMDIRLBROK_COM brokerage where brokerage.FIRMNUMBER = :gcFirmnumber and BrokDocDate in (select max(BrokDocDate) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode and FIRMNUMBER    = :gcFirmnumber and trantype||EXCHSEG = 'CMNCOMDTY') and BrokNo in (select max(BrokNo) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber and trantype||EXCHSEG =  'CMNCOMDTY') " +

                " UNION" +

                " select CLIENTCODE, BROKERAGE.SEGMENT, MERCHANTPERC as brokerageperc, EXPOSUREFROM, EXPOSURETO, REMARKS, ACCOUNTTYPE, FIXEDDELPERC from owner.MMDIRLBROK_COM brokerage where brokerage.FIRMNUMBER = :gcFirmnumber and BrokDocDate in (select max(BrokDocDate) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode and FIRMNUMBER    = :gcFirmnumber and trantype||EXCHSEG = 'CMBNCOMDTY') and BrokNo in (select max(BrokNo) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber and trantype||EXCHSEG = 'CMBNCOMOPT') " +

                " UNION" +

                " select CLIENTCODE, BROKERAGE.SEGMENT, MERCHANTPERC as brokerageperc, EXPOSUREFROM, EXPOSURETO, REMARKS, ACCOUNTTYPE, FIXEDDELPERC from owner.MMDIRLBROK_COM brokerage where brokerage.FIRMNUMBER = :gcFirmnumber and BrokDocDate in (select max(BrokDocDate) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode and FIRMNUMBER    = :gcFirmnumber and trantype not in ('NCO','NCF','NCC') and clientcode||exchseg||EXPOSUREFROM||EXPOSURETO||FIXEDDELPERC ||ADPTO||merchantperc||EXPOSUREFROMSTR||EXPOSURETOSTR||BROKDOCDATE||BROKNO||trantype not in (select clientcode||exchseg||EXPOSUREFROM||EXPOSURETO||FIXEDDELPERC ||ADPTO||merchantperc||EXPOSUREFROMSTR||EXPOSURETOSTR||BROKDOCDATE||BROKNO||trantype from owner.MMDIRLBROK_COM where FIRMNUMBER = :gcFirmnumber and EXPOSUREFROMSTR is not null and FIXEDDELPERC = 0)) and BrokNo in (select max(BrokNo) From owner.MMDIRLBROK_COM Where clientcode = :tcClientcode AND FIRMNUMBER    = :gcFirmnumber and trantype not in ('NCO','NCF','NCC') and clientcode||exchseg||EXPOSUREFROM||EXPOSURETO||FIXEDDELPERC ||ADPTO||merchantperc||EXPOSUREFROMSTR||EXPOSURETOSTR||BROKDOCDATE||BROKNO||trantype not in (select clientcode||exchseg||EXPOSUREFROM||EXPOSURETO||FIXEDDELPERC ||ADPTO||merchantperc||EXPOSUREFROMSTR||EXPOSURETOSTR||BROKDOCDATE||BROKNO||trantype from owner.MMDIRLBROK_COM where FIRMNUMBER = :gcFirmnumber and EXPOSUREFROMSTR is not null and FIXEDDELPERC = 0))  order by trantype Desc";


                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                // Both parameters are bound once and reused by every occurrence in the five
                // blocks.
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);
                // The reported count is the size of the combined result.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();
                

            }

            //Catch Loop
            catch (Exception ex)
            {
                // Stack-trace parsing is shared in form with the other catch blocks.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if ((System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index) > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // The reflected name is "getBrokerageDetailsForCommodity".
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // gcConn is closed after the attempt, whether or not it succeeded.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }

        /// <summary>
        /// Lists a client's exchange segments from MMDIRLDDETAIL with a display label, a status and
        /// the brokerage flags.
        /// </summary>
        public DataTable getExchangeSegment(String tcClientcode, Velmera.ldclasslibrary loVelmera)
        {
            //******************************************
            DataTable laDatatable = null;
            //*****************************************
            try
            {
                laDatatable = new DataTable();

                // The nested decodes are tried outermost first and the first match wins. CDDEXCOD
                // 'NFO' gives 'NSE-FUT' whatever the segment, and an unlisted pair such as
                // exchange X with segment Y falls through to "X-Y". Status is 'Live' for a null
                // CLOSFLAG, 'Closed' for 'Y', the permanent label for 'D', and null for anything
                // else. Rows for 'BSE' and 'NSE' are always kept; others only when L_FUTC2C is
                // 'Y', with null counting as 'N'.
                lcSQLString = "Select ID_CID, decode(CDDEXCOD,'BSE', 'BSE-EQ',decode(CDDEXCOD||CDDSEGMENT,'BSECOM', 'BSE-COMMODITY',decode(CDDEXCOD||CDDSEGMENT,'BSEFUT', 'BSE-FUT',decode(CDDEXCOD||CDDSEGMENT,'BSEOPT', 'BSE-OPT',decode(CDDEXCOD,'BFO', 'BSE-FUT',decode(CDDEXCOD,'NFO', 'NSE-FUT',decode(CDDEXCOD||CDDSEGMENT,'NSEFUT', 'NSE-FUT',decode(CDDEXCOD||CDDSEGMENT,'NSEOPT', 'NSE-OPT',decode(CDDEXCOD||CDDSEGMENT,'NSECOM', 'NSE-COMMODITY',decode(CDDEXCOD||CDDSEGMENT,'MCXCOM', 'MCX-COMMODITY',decode(CDDEXCOD||CDDSEGMENT,'NCDXCOM', 'NCDX-COMMODITY',decode(CDDEXCOD||CDDSEGMENT,'BFOCOM', 'BSE-COMMODITY', CDDEXCOD ||'-'||CDDSEGMENT))))))))))))) as ExchSegment, Decode(CLOSFLAG ,null,'Live',decode(CLOSFLAG,'Y','Closed','D','Permenantaly closed')) status, BrokSttFlag,FIXEDDELPERC, ADPTO from owner.MMDIRLDDETAIL where FIRMNUMBER = :gcFirmnumber and clientcode = :tcClientcode and decode(CDDEXCOD,'BSE','Y',decode(CDDEXCOD,'NSE','Y',NVL(L_FUTC2C,'N'))) = 'Y' ";


                Oracle.ManagedDataAccess.Client.OracleDataAdapter loDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSQLString, (Oracle.ManagedDataAccess.Client.OracleConnection)loVelmera.gcConn);
                loDataadapter.SelectCommand.BindByName = true;
                // Bound by name, so the order of these Add calls is independent of placeholder
                // order.
                loDataadapter.SelectCommand.Parameters.Add("gcFirmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loDataadapter.SelectCommand.Parameters.Add("tcClientcode", (object)tcClientcode ?? DBNull.Value);
                loVelmera.moDataadapter = loDataadapter;
                loVelmera.moDataadapter.Fill(laDatatable);
                // The row count is the number of segment rows kept by the L_FUTC2C rule.
                loVelmera.gcErrormessage = "Successfully Fetch Data: Resulting Records are " + laDatatable.Rows.Count.ToString();
                

            }

            //Catch Loop
            catch (Exception ex)
            {
                // Line-number text is pulled from the trace as in the other methods.
                string lcErrmessageview = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line "))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index > 0)
                    {
                        lcErrmessageview = Convert.ToString(ex.StackTrace.Substring((ex.StackTrace.IndexOf("line ", 0)) + 6));
                    }
                }
                // The reflected name is "getExchangeSegment".
                loVelmera.gcErrormessage = "Class: DalvezoCM : DALDalvezoCM , Error Message : " + ex.Message + Environment.NewLine + "Error Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " , Error Line Number :" + lcErrmessageview;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "", lcSQLString);
            }
            finally
            {
                // Final connection cleanup, identical to the other query methods.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
            }
            return laDatatable;

        }
    }
}
