/*
 * Database and file-transfer helpers for sending SMS. One method builds the sequence numbers and
 * settings for the configured SMS provider, one uploads a file through the server transfer helper,
 * and one records a sent file in the SMS log through a stored procedure. The constructor opens a
 * connection on Ldclass and gets the Enterprise Library database, and all later calls share these
 * along with the DBCursor field. Errors that Ldclass reports in gcErrormessage are turned into
 * user messages or exceptions, while SMSLogWrite raises FaultException.
 */
#region using namespace

using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using Velmera;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Msg = DAL.DALException;


#endregion

namespace DAL
{
    public class dalSendSMS
    {
        #region global variables

        Database db;
        string errorMessage;
        private ldclasslibrary Ldclass = null;
        private Model.modUser _CurrentUser = null;
        private string _ErrMsg = string.Empty;
        /// <summary>
        /// Shared by SMSProviderIDCreation and SMSLogWrite; each reassigns it and disposes it in
        /// its finally block.
        /// </summary>
        private System.Data.Common.DbCommand DBCursor = null;
        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="currUser"></param>
        public dalSendSMS(Model.modUser currUser)
        {
            Ldclass = new Velmera.ldclasslibrary();//load class library
            _CurrentUser = currUser;
            String errorMsg = DBConnection.Initconnection(currUser, Ldclass, true);
            // Unlike the other DAL classes, which fetch it per method, this class gets the
            // database once here and reuses it in both query methods.
            db = DBHelper.GetDatabase(_CurrentUser);//load database
        }
        #endregion

        #region SMS PROVIDER ID Creation
        /// <summary>
        /// SMS PROVIDER ID Creation
        /// </summary>
        /// <returns></returns>
        public DataSet SMSProviderIDCreation()
        {
            DataSet SMSProIdData;
            DataTable SMSData;
            StringBuilder strBuilder;
            string strQuery;
            string strMsg;
            int pnSmsproviderid;
            string strFromClause;
            int moduleId;
            try
            {
                SMSProIdData = new DataSet();
                SMSData = new DataTable();
                strBuilder = new StringBuilder();
                strQuery = string.Empty;
                strMsg = string.Empty;
                DBCursor = null;
                // Setup parameters for (0, 1) must return a row with an SMSPROVIDERID column,
                // because that id filters every branch of the query below.
                SMSData = new dalLDClassLibrary(_CurrentUser).getsetupparameters(0, 1);
                errorMessage = Ldclass.gcErrormessage;
                if (ErrorHelper.HasError(errorMessage))
                    Msg.SendMessage(errorMessage);
                // With no setup row the user gets "Invalid SMS Provider Id", and the returned
                // DataSet then holds only the empty setup table.
                if (SMSData == null || SMSData.Rows.Count == 0)
                {
                    strMsg = "Invalid SMS Provider Id";
                    Msg.SendMessage(strMsg);
                }
                else
                {
                    pnSmsproviderid = Convert.ToInt32(SMSData.Rows[0]["SMSPROVIDERID"].ToString());

                    // The provider id is written into the SQL text as a formatted integer, while
                    // the firm and financial year stay bind variables.
                    strFromClause = string.Format("FROM mst_block WHERE firmnumber = :fromfirm AND financialyear = :fyear AND smsproviderid = {0} ", pnSmsproviderid);

                    //query string
                    strBuilder.Append("SELECT '0' seqnumtype, sm.companyseqnum seqno ");
                    strBuilder.Append("FROM   smscompanymaster sm ");
                    strBuilder.Append("WHERE  sm.smsproviderid = :smsproid AND sm.messagetype = :msgtype ");
                    // The company code comes from the firm master row for the user's firm with
                    // masterid 1; quotes in the firm number are doubled.
                    strBuilder.Append("AND    sm.companycode = (SELECT companycode ");
                    strBuilder.Append("                                       FROM   adm_mst_tfirm ");
                    strBuilder.Append("                                       WHERE  firmnumbercode ='"+(_CurrentUser.FirmNumber ?? string.Empty).Replace("'", "''")+"' and masterid = 1) ");
                    // UNION ALL keeps every row, and seqnumtype '0', '1' and '2' marks which rows
                    // hold the company sequence, the client sequence and date1 from mst_block.
                    strBuilder.Append("UNION ALL ");
                    strBuilder.Append("SELECT '1' seqnumtype,sm.clientseqnum ");
                    strBuilder.Append("FROM   smscompanymaster sm ");
                    strBuilder.Append("WHERE  sm.smsproviderid = :smsproid AND sm.messagetype = :msgtype ");
                    strBuilder.Append("and    sm.companycode = (select companycode ");
                    strBuilder.Append("                         FROM   adm_mst_tfirm ");
                    strBuilder.Append("                         WHERE  firmnumbercode = '"+(_CurrentUser.FirmNumber ?? string.Empty).Replace("'", "''")+"' and masterid = 1) ");
                    strBuilder.Append("UNION ALL ");
                    // Column names in a union come from the first branch, so these values are also
                    // returned under seqno.
                    strBuilder.Append("SELECT '2' seqnumtype,date1 ");

                    strBuilder.Append(strFromClause);
                    strQuery = strBuilder.ToString();

                  string[] myqry= {strBuilder.ToString(), strQuery};
                  // The same text is passed twice to DBHelper.QueryCreator, and its result
                  // replaces strQuery as the command text.
                  strQuery = DBHelper.QueryCreator(myqry); 
                    
                    DBCursor = db.GetSqlStringCommand(strQuery);
                    // Adds two cursors named SMSProviderID and SMSProviderData to the command
                    // through DBHelper.AddCursor.
                    DBHelper.AddCursor(ref DBCursor, "SMSProviderID");
                    DBHelper.AddCursor(ref DBCursor, "SMSProviderData");
                    // The query's named variables are bound by name. The message type is 0, the type
                    // the SMS send logs its messages under (SMSLogWrite).
                    ((Oracle.ManagedDataAccess.Client.OracleCommand)DBCursor).BindByName = true;
                    db.AddInParameter(DBCursor, "fromfirm", System.Data.DbType.String, _CurrentUser.FirmNumber);
                    db.AddInParameter(DBCursor, "fyear", System.Data.DbType.String, _CurrentUser.FinancialYear);
                    db.AddInParameter(DBCursor, "smsproid", System.Data.DbType.Int32, pnSmsproviderid);
                    db.AddInParameter(DBCursor, "msgtype", System.Data.DbType.Int32, 0);
                    
                    SMSProIdData = db.ExecuteDataSet(DBCursor);
                    errorMessage = Ldclass.gcErrormessage;
                    string tcRemark = "SMS Provider ID";
                    int moduleId1 = 5555;
                    // The history entry uses module id 5555 and is written before the error check,
                    // so it is recorded even when an error is reported.
                    new dalLDClassLibrary(_CurrentUser).OptionHistory("SMSProviderId", tcRemark, moduleId1);
                    if (ErrorHelper.HasError(errorMessage))
                        Msg.SendMessage(errorMessage);
                }
                // The setup table is appended in both branches, so callers find the provider
                // settings after any tables the query returned.
                SMSProIdData.Tables.Add(SMSData);
                return  SMSProIdData;
            }
            finally
            {
                // With no catch block, exceptions reach the caller only after the Ldclass
                // connection is closed and the command disposed.
                DBConnection.Kill(Ldclass);
                if (DBCursor != null)
                    DBCursor.Dispose();
            }
        }
        #endregion
      
        #region UploadServer
        public void dalUploadDataServer(string tcOutputlocation, string tcSourcefile, string tcFilename)
        {
            try
            {
                // Serverfileupload reports failure in Ldclass.gcErrormessage rather than by
                // throwing; that text is raised as an exception just below.
                ftpservertransfer.WebRequestput.Serverfileupload(tcOutputlocation, tcSourcefile, tcFilename, Ldclass);
                string errorMessage = Ldclass.gcErrormessage;
                if (ErrorHelper.HasError(errorMessage))
                {
                    throw new Exception(errorMessage);
                }
            }
            catch (Exception vException)
            {
                // Every failure is raised again as a plain Exception carrying only the message, so
                // the original exception type and stack trace are not kept.
                throw new Exception(vException.Message);
            }
            finally
            {
                DBConnection.Kill(Ldclass);
            }
        }
        #endregion
       
        #region SMS Log Write
        /// <summary>
        /// SMS Log Write
        /// </summary>
        /// <param name="SMSProvider"></param>
        /// <param name="FileName"></param>
        /// <param name="lnMessageType"></param>
        /// <param name="DirPaths"></param>
        /// <returns></returns>
        public string SMSLogWrite(int SMSProvider, string FileName, int lnMessageType, string DirPaths)
        {

            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            string returnString = null;
            try
            {
                DBCursor = db.GetStoredProcCommand("proc_insertsmslog");

                // The firm number is trimmed before it is sent; a null FirmNumber throws here and
                // becomes a FaultException.
                db.AddInParameter(DBCursor, "tcfirmnumber", System.Data.DbType.String, _CurrentUser.FirmNumber.Trim());
                db.AddInParameter(DBCursor, "tcfinyear", System.Data.DbType.String, _CurrentUser.FinancialYear);
                db.AddInParameter(DBCursor, "lnsmsprovider", System.Data.DbType.Int32, SMSProvider);
                db.AddInParameter(DBCursor, "lnmessagetype", System.Data.DbType.Int32, lnMessageType);
                db.AddInParameter(DBCursor, "filename", System.Data.DbType.String, FileName);
                db.AddInParameter(DBCursor, "dirpaths", System.Data.DbType.String, DirPaths);

                Int32 iResult = db.ExecuteNonQuery(DBCursor);
                // Returns "0" whenever the procedure ran without an exception; the affected-row
                // count in iResult is not inspected.
                returnString = "0";
                return returnString;
            }
            catch (Exception exc)
            {
                // Failures are raised as a WCF FaultException that carries the original message.
                throw new FaultException(exc.Message.ToString());
            }
            finally
            {
                if (DBCursor != null)
                    DBCursor.Dispose();
            }
        }
        #endregion
    }
}
