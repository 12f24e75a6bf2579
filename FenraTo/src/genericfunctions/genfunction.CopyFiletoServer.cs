/*
 * Uploads a local file to the server under a random name, then runs the stored procedure
 * OCLLEBOSETT.CopyFiletoServer so the database can take up that file for the given firm, financial
 * year, exchange, book type and settlement. The shared loldclasslibrary object supplies the
 * connection, firm, year and dump directory, and it carries status back through gcErrormessage.
 * The method returns true only when the upload reports "OK" and the procedure call completes. On
 * failure it sets the error text, logs through WriteToErrorLog and returns false.
 */
namespace genericfunctions
{
    using System;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using Oracle.ManagedDataAccess.Client;
    using OracleErrortrap;

    public partial class genfunction
    {
        public bool CopyFiletoServer(string tcStkfilename, Velmera.ldclasslibrary loldclasslibrary,string tcExchangecode,string tcBooktype,string tcBooktypecode,
            int tnSettlement)
        {
            OracleTransaction objOLETRANS = null;
            string strFilename;
            OracleCommand objOLECOMM;
            OracleParameter objOLEPARM_FIRMCODE,
                        objOLEPARM_FINYEAR,objOLEPARM_EXCHCD,objOLEPARM_BOOKTYPE,objOLEPARM_BOOKTYPECD,objOLEPARM_SETTNO,
                            objOLEPARM_FILENAME, objOLEPARM_DIR;
            string lcerrmsg;
            try
            {
                // The random name plus the suffix gives something like "k3x9q2ab.p0wS2T". The same
                // name goes to the procedure in pcFilename so the database looks for the file that
                // was just uploaded.
                strFilename = Path.GetRandomFileName() + "S2T";
                ftpservertransfer.WebRequestput.Serverfileupload("", tcStkfilename, strFilename, loldclasslibrary);
                // The upload helper reports its outcome only through gcErrormessage, so a message
                // not starting with "OK" stops the method before any database work.
                if (loldclasslibrary.gcErrormessage.Substring(0, 2) != "OK")
                {
                    return false;
                }
                objOLECOMM = new OracleCommand();
                objOLECOMM.CommandText = "OCLLEBOSETT.CopyFiletoServer";
                objOLECOMM.CommandType = System.Data.CommandType.StoredProcedure;
                objOLECOMM.Connection = loldclasslibrary.gcConn;
                // objOLETRANS is not assigned before this point, so the command runs without an
                // explicit transaction.
                objOLECOMM.Transaction = objOLETRANS;
                // Each value is bound by name as a fixed-length Char, sized 10, 9, 4, 15, 2 and
                // 100, matching what the procedure expects.
                objOLEPARM_FIRMCODE = new OracleParameter("pcFirmCode", OracleDbType.Char, 10);
                objOLECOMM.Parameters.Add(objOLEPARM_FIRMCODE).Value = loldclasslibrary.gcFirmnumber;

                objOLEPARM_FINYEAR = new OracleParameter("pcFinYear", OracleDbType.Char, 9);
                objOLECOMM.Parameters.Add(objOLEPARM_FINYEAR).Value = loldclasslibrary.gcFinancialyear;
                objOLEPARM_EXCHCD = new OracleParameter("pcExchCode", OracleDbType.Char, 4);
                objOLECOMM.Parameters.Add(objOLEPARM_EXCHCD).Value = tcExchangecode;
                objOLEPARM_BOOKTYPE = new OracleParameter("pcBookType", OracleDbType.Char, 15);
                objOLECOMM.Parameters.Add(objOLEPARM_BOOKTYPE).Value = tcBooktype;
                objOLEPARM_BOOKTYPECD = new OracleParameter("pcBookTypecd", OracleDbType.Char, 2);
                objOLECOMM.Parameters.Add(objOLEPARM_BOOKTYPECD).Value = tcBooktypecode;
                objOLEPARM_SETTNO = new OracleParameter("pnSettNo", OracleDbType.Int32);
                objOLECOMM.Parameters.Add(objOLEPARM_SETTNO).Value = tnSettlement;
                objOLEPARM_FILENAME = new OracleParameter("pcFilename", OracleDbType.Char, 100);
                objOLECOMM.Parameters.Add(objOLEPARM_FILENAME).Value = strFilename;

                objOLEPARM_DIR = new OracleParameter("pcDir", OracleDbType.Char, 100);
                objOLECOMM.Parameters.Add(objOLEPARM_DIR).Value = loldclasslibrary.gcOracledmpdir;
                // Any database error raised by the procedure is thrown here and handled by the
                // OracleException branch.
                int i = objOLECOMM.ExecuteNonQuery();
                // Overwrites the upload's status so callers see a success message tied to this
                // procedure.
                loldclasslibrary.gcErrormessage = "OK GENERICFUNCTION-OCLLEBOSETT";

                return true;
            }
            catch (OracleException oraEXCP)
            {
                // Built separately and passed as the last log argument, so the log keeps the raw
                // Oracle code and message.
                lcerrmsg = "GENERICFUNCTION-OCLLEBOSETT ORA:" + oraEXCP.ErrorCode + " RES:" + oraEXCP.Message;
                
             
            // The log entry below records gcErrormessage as it stands after this handler has run.
            OracleErrortrap.oraerror.Oraclegenericerror(oraEXCP.Message, loldclasslibrary);

                loldclasslibrary.WriteToErrorLog(MethodBase.GetCurrentMethod().Name
                                           , oraEXCP.StackTrace, loldclasslibrary.gcErrormessage,
                                            loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, lcerrmsg);
                return false;

                
                

            }
            catch (Exception ex)
            {

                string iindex_err = string.Empty;
                // Checks whether the stack trace contains a source file reference of the form
                // ":name.cs:line", with a 6-to-30-character name.
                if (Regex.IsMatch(ex.StackTrace, @":\w{6,30}.cs:line"))
                {
                    if (Regex.Match(ex.StackTrace, @":\w{6,30}.cs:line").Index > 0)
                    {
                        iindex_err = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(@":\w{6,30}.cs:line", 0) + 6));
                    }
                }
                // Combines the exception text, the method name and any text captured above into
                // the status callers read.
                loldclasslibrary.gcErrormessage = "FN. GENERICFUNCTION-CopyFiletoServer" + ex.Message + Environment.NewLine +
                @" Err Method:" + MethodBase.GetCurrentMethod().Name + @"Line No" + iindex_err;
                
                if (objOLETRANS != null && objOLETRANS.Connection != null)
                {
                    objOLETRANS.Rollback();
                }
                // Closes the shared connection, so later users of gcConn have to reopen it.
                if (loldclasslibrary.gcConn.State == ConnectionState.Open)
                {
                    loldclasslibrary.gcConn.Close();
                }
                // An empty final argument, since there is no Oracle code to record.
                loldclasslibrary.WriteToErrorLog(MethodBase.GetCurrentMethod().Name
                                            , ex.StackTrace, loldclasslibrary.gcErrormessage,
                                             loldclasslibrary.gcFirmnumber, loldclasslibrary.gcUserid + loldclasslibrary.gcLoginipaddress, "");
                return false;

                
            }

        }
}
}
