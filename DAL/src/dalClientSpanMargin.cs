/*
 * Runs client span margin reports and settlement lookups for the current user. The constructor
 * stores the user, creates the LD connection object and opens it with DBConnection.Initconnection.
 * Each public method then uses LD, checks LD.gcErrormessage with ErrorHelper and throws an
 * Exception on error, and passes LD to DBConnection.Kill in its finally block.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Model;
using spanmargin;

namespace DAL
{
    public class dalClientSpanMargin
    {
        #region " Private Globals "

        private Microsoft.Practices.EnterpriseLibrary.Data.Database _DB;
        private modUser _Currentuser;
        private Velmera.ldclasslibrary LD = null;
		 /// <summary>
		 /// Holds the last error message read from LD by getSettleDtls.
		 /// </summary>
		 string gcErrormessage = string.Empty;

        #endregion


        #region " Class Methods"

        public dalClientSpanMargin(modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
            LD = new Velmera.ldclasslibrary();

            string _Status = DBConnection.Initconnection(_CurrentUser, LD, true, "");

        }

        private modUser _CurrentUser
        {
            get { return _Currentuser; }
            set { _Currentuser = value; }
        }
        #endregion

        #region " Public Methods "
        /// <summary>
        /// Returns client span margin for Transactiondate and Previousdate, passing four empty
        /// strings to the routine. The history entry is written before the error check, so it is
        /// logged even when LD reports an error.
        /// </summary>
        public DataTable getClientSpanMargin(DateTime Transactiondate, int Angleselection, string Clientfilter, string Scripfilter,
             string Mainstring, DateTime Previousdate,bool tlBrowsedata)
        {
            DataTable _Result = null;

            try
            {
                exchangemargin _margin = new exchangemargin();

                _Result = _margin.getClientspanmargin(Transactiondate, Angleselection, Clientfilter,
                    Scripfilter, Mainstring, Previousdate, LD, string.Empty, string.Empty, string.Empty, string.Empty,tlBrowsedata);

                string _OLDoption = "Span Exposure For Due Date";
                int _opno = 5555;

                // Both branches log option number 228; only the old-option label differs, a fixed
                // label for angle 1 and SQl.ClientSpanMargin.ClientSpanMargin_Opt for any other
                // angle.
                if (Angleselection == 1)
                {
                    _OLDoption = "Span Exposure For Due Date";
                    _opno = 228;
                }
                else
                {
                    _OLDoption = SQl.ClientSpanMargin.ClientSpanMargin_Opt;
                    _opno = 228;
                }

                new dalLDClassLibrary(_CurrentUser).OptionHistory(SQl.ClientSpanMargin.ClientPosition_Opt, _OLDoption, _opno);



                string ErrorMessage = LD.gcErrormessage;

                if (ErrorHelper.HasError(ErrorMessage))
                {
                    throw new Exception(ErrorMessage);
                }
                return _Result;
            }
            finally
            {
                DBConnection.Kill(LD);
            }
        }

        /// <summary>
        /// Returns the client list from exchangemargin.getClientlisttable, re-sorted through its
        /// DefaultView.
        /// </summary>
        public DataTable getClientList(int _Angleselection, string _MainString, string _ClientCode, string _ScripCode)
        {
            DataTable _Result = null;

            try
            {
                spanmargin.exchangemargin _margin = new spanmargin.exchangemargin();

                _Result = _margin.getClientlisttable(_Angleselection, LD, _MainString, _ClientCode, _ScripCode);
                DataView _vw = _Result.DefaultView;

                // Angle 18 sorts by SQl.ClientSpanMargin.Ordercriteria and every other angle by
                // Ordercriteriaop; ToTable then copies the rows into a new table in that order.
                _vw.Sort = (_Angleselection == 18) ? SQl.ClientSpanMargin.Ordercriteria : SQl.ClientSpanMargin.Ordercriteriaop;


                _Result = _vw.ToTable();

                string _ErrorMessage = LD.gcErrormessage;


                if (ErrorHelper.HasError(_ErrorMessage))
                {
                    throw new Exception(_ErrorMessage);
                }

                return _Result;
            }
            finally
            {
                DBConnection.Kill(LD);
            }
        }

        /// <summary>
        /// Builds a procedure call from SQl.BillSlection fragments, adding the firm number,
        /// exchange, end date and angle, and runs it through dalLDClassLibrary.LD_DataTable.
        /// </summary>
        public DataTable getSettleDtls(string tcExchange, DateTime tdTransactionDate)
        {
            DataTable _Result = new DataTable();
            try
            {
                StringBuilder str = new StringBuilder();
                str.Append(SQl.BillSlection.PRO_GETSETTELMENT_DTLS);

                str.Append(string.Format(SQl.BillSlection.PARA_FIRMNO, _CurrentUser.FirmNumber));
                // Single quotes in the exchange code are doubled because the value is embedded in
                // the command text; a null exchange becomes an empty string.
                str.Append(string.Format(SQl.BillSlection.PARA_BILLVALLAN, (tcExchange ?? string.Empty).Replace("'", "''")));

                // The date is formatted with SQl.BillSlection.DATEFORMAT, and the angle is the
                // fixed SQl.BillSlection.ORDERVAL.
                str.Append(string.Format(SQl.BillSlection.PARA_ENDDATE, tdTransactionDate.ToString(SQl.BillSlection.DATEFORMAT)));
                str.Append(string.Format(SQl.BillSlection.PARA_ANGLESELECTION, SQl.BillSlection.ORDERVAL));

                _Result = new dalLDClassLibrary(_CurrentUser).LD_DataTable(str.ToString());

                gcErrormessage = LD.gcErrormessage;

				if (ErrorHelper.HasError(gcErrormessage))
                    throw new Exception(gcErrormessage);

                return _Result;

            }
            finally
            {
                DBConnection.Kill(LD);
            }
        }
        #endregion
    }
}
