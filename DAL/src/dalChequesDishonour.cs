/*
 * Produces a span debit table for an exchange and date range by passing a numeric type code to
 * exchangemargin.ExchangeSpandebit. The constructor creates a private ldclasslibrary and opens it
 * through DBConnection.Initconnection with the current user's details. GetManualSpanJVDet reads a
 * process-day count through a separate Database obtained from DBHelper, runs the debit call on the
 * library object, then closes that object's connection in its finally block. Nothing in the class
 * reopens the connection, so each instance serves a single call.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Model;
using Velmera;
using spanmargin;

namespace DAL
{
    public class dalChequesDishonour
    {
        #region Instance Variables

        private Database DB;
        private modUser _CurrUserObj;
        /// <summary>
        /// Owns the session opened in the constructor and closed by Kill. It is passed into
        /// ExchangeSpandebit, and its gcErrormessage is read afterwards.
        /// </summary>
        private ldclasslibrary LDClassLib = null;
        private string lcErrormessage = string.Empty;
        /// <summary>
        /// Holds the most recent result, which GetManualSpanJVDet returns.
        /// </summary>
        private DataTable ldTable = new DataTable(); 
        #endregion

        #region Constructor

        /// <summary>
        /// Each instance opens its own session at construction, using the default branch form "AT
        /// SB " plus the user's BranchID.
        /// </summary>
        public dalChequesDishonour(modUser vCurrentObj)
        {            
            LDClassLib = new ldclasslibrary();

            CurrUserObj = vCurrentObj;

            string msg = DBConnection.Initconnection(CurrUserObj,LDClassLib);
        }
        #endregion

        #region public Methods

        public DataTable GetManualSpanJVDet(string tcExchane,string Operation,DateTime tdStartDate,DateTime tdEndDate)
        {
            try
            {
                string strcmd = string.Empty;

                int dzProcessNo = 0;

                DataSet ldDs = new DataSet();

                DbCommand cmd1 = null;

                // The inner CASE yields 0 when the latest processid is not positive or absent. The
                // outer max collapses the result to a single row.
                strcmd = "select max(processnodays) as processnodays from ( ";
                strcmd += " select case when max(processid)>0   then max(processnodays) else 0 end as processnodays from ldmf_levyfile where tradedate    ";
                strcmd += " =(select PROCESSDATE from LDMS_PROCESSDAY where PROCESSTYPE=2)  and econtracttype in (select econtracttype from ldmf_eexchangemaster a   ";
                strcmd += " left join LDMF_E5INSTANCE b on a.EXCHANGECODE=b.EXCHANGECODE where b.firmnumber=" + LDClassLib.gcFirmnumber + ")";

                DB = DBHelper.GetDatabase(CurrUserObj);

                cmd1 = DB.GetSqlStringCommand(strcmd);

                DBHelper.AddCursor(ref cmd1, "P_CURSOR");

                ldDs = DB.ExecuteDataSet(cmd1);

                DataTable exiDt = ldDs.Tables[0];

                if (exiDt != null && exiDt.Rows.Count > 0)
                {
                    dzProcessNo = Convert.ToInt16(exiDt.Rows[0]["processnodays"]);
                }
                exchangemargin sd = new exchangemargin();

                // Type 1 is the default for any Operation not listed, including null. Matching is
                // exact and case-sensitive, so "MANUAL-MID DAY" gives 7 but "admin" stays 1.
                int lzType = 1;

                if (Operation == "ADMIN")
                    lzType = 2;
                else if (Operation == "EVENING")
                {
                    lzType = 3;
                }
                else if (Operation == "MANUAL-MID DAY")
                {
                    lzType = 7;
                }
                else if (Operation == "SMS-INSERT")
                {
                    lzType = 4;
                }
                else if (Operation == "SMS-UPDATE")
                {
                    lzType = 5;
                }
                else if (Operation == "SMS-DELETE")
                {
                    lzType = 6;
                }
                else if (Operation == "CRONJOB-INSERT")
                {
                    lzType = 8;
                }
                else if (Operation == "CRONJOB-UPDATE")
                {
                    lzType = 9;
                }
                
               
                ldTable = sd.ExchangeSpandebit(tdStartDate, tdEndDate, lzType, LDClassLib,tcExchane);

                // The debit call reports failure through the library's error message rather than
                // by throwing. A message that ErrorHelper treats as an error is raised here, and
                // the finally block still runs.
                lcErrormessage = LDClassLib.gcErrormessage;
                if (ErrorHelper.HasError(lcErrormessage))
                    throw new Exception(lcErrormessage);
            }
            finally
            {
                // Runs on success and on failure alike, which leaves this instance's connection
                // closed after its first call.
                DBConnection.Kill(LDClassLib);
            }

            return ldTable;
        }

        #endregion

        #region Private Methods
        private modUser CurrUserObj
        {
            get { return _CurrUserObj; }
            set { _CurrUserObj = value; }
        } 
        #endregion
    }
}
