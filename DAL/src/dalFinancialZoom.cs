/*
 * Fetches financial statement and firm detail data for the current user. The constructor creates
 * the LD connection object, resolves the Enterprise Library database and calls
 * DBConnection.Initconnection. GetFinancialstatement and getclientsegactivate report errors from
 * LD.gcErrormessage through DALException.SendException and pass LD to DBConnection.Kill when they
 * finish. GetFirmDetails runs its query on the resolved database instead and disposes its command
 * afterwards.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Model;
using financialstatement;

namespace DAL
{
    public  class dalFinancialZoom
    {
        #region Private Members
        private Microsoft.Practices.EnterpriseLibrary.Data.Database _DB; 
        private string gcErrormessage;
        private Velmera.ldclasslibrary LD = null;
        private modUser _CurrentUser = null;
        #endregion

        public dalFinancialZoom(Model.modUser currUser)
        {
            
            LD= new Velmera.ldclasslibrary();
            _CurrentUser = currUser;
            _DB = DBHelper.GetDatabase(_CurrentUser);
            String c = DBConnection.Initconnection(currUser, LD, true, "");
        }

        
        /// <summary>
        /// Forwards the filters to financestmt.getFinancialstatement, inserting LD before
        /// tnEconfirmFlag and passing tnShowLedgerDetails, which defaults to 0, last. An error
        /// message is sent together with SQl.Global.FinancialZoom_Massage.
        /// </summary>
        public DataSet GetFinancialstatement(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection,
        int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnIgnorestartdate, int tnIgnoreExchange,
       int tnParticularexchange, string tcExchangecode, int tnParticularbranch, string tcBranchcode, string tcFirmNumber,int tnEconfirmFlag,int tnPrintacctwithouttran,string tcPreFinYear,int tnShowLedgerDetails=0)
        {
            try
            {

                DataSet rs = new DataSet();

                financialstatement.financestmt FS = new financestmt();

                rs = FS.getFinancialstatement(tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection,
                 tnDatasessionid, tcBackend, tcDbfalias, tcMainstring, tcSubstring, tnIgnorestartdate, tnIgnoreExchange,
                tnParticularexchange, tcExchangecode, tnParticularbranch, tcBranchcode, tcFirmNumber, LD, tnEconfirmFlag,tnPrintacctwithouttran,tnShowLedgerDetails);
                gcErrormessage = LD.gcErrormessage;

                if (ErrorHelper.HasError(gcErrormessage))
                {
                    DALException.SendException(SQl.Global.FinancialZoom_Massage, gcErrormessage);
                }

                return (rs);
            }
            finally
            {
                DBConnection.Kill(LD);
            }
        }




        /// <summary>
        /// Returns a new, empty DataTable; the only check is of the message LD already holds when
        /// the method is called.
        /// </summary>
        public DataTable getclientsegactivate(int  tnAngleselection , int	tnDatasessionid ,
                                                 string tcDbfalias , string	tcMainstring , string		tcSubstring , string tcBackend
          )
        {


            try
            {
                DataTable rs = new DataTable();
                gcErrormessage = LD.gcErrormessage;

                if (ErrorHelper.HasError(gcErrormessage))
                {
                    DALException.SendException(SQl.Global.getclientsegmentactive, gcErrormessage);
                }

                return (rs);
            }
            finally
            {
                DBConnection.Kill(LD);
            }
        }

        /// <summary>
        /// Returns firm details for one account code by running SQl.Global.FZF_FRIMDETAILS_QUERY
        /// with the code embedded, single quotes doubled and null treated as empty.
        /// </summary>
        public DataSet GetFirmDetails(string lcAccountcode)
        {
            DataSet rs = new DataSet();


            DbCommand cmd = null;
           

            StringBuilder sqlDpmaster = new StringBuilder();        

            try
            {

                System.Text.StringBuilder query = sqlDpmaster.Append(string.Format(SQl.Global.FZF_FRIMDETAILS_QUERY, (lcAccountcode ?? string.Empty).Replace("'", "''")));

                cmd = _DB.GetSqlStringCommand(sqlDpmaster.ToString());

                gcErrormessage = LD.gcErrormessage;


                // The message LD holds is checked before the command is executed.
                if (ErrorHelper.HasError(gcErrormessage))
                {
                    DALException.SendException(SQl.Global.FZF_DETAILS_MESSAGE, gcErrormessage);

                }

                // Adds the cursor parameter named by SQl.Global.FZF_PARA before ExecuteDataSet
                // runs the command.
                DBHelper.AddCursor(ref cmd, SQl.Global.FZF_PARA);
                rs = _DB.ExecuteDataSet(cmd);

                return rs;
            }
            finally
            {
                // Only the command is disposed here; LD is not passed to DBConnection.Kill in this
                // method.
                if (cmd != null) cmd.Dispose();
            }

        }
    }
}
