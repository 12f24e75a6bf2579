/*
 * Runs cash-segment reports for the current user. Each public method forwards its filters to a
 * report routine and passes it the shared LD connection object, which the constructor opens
 * through DBConnection.Initconnection. After the call, the method reads LD.gcErrormessage and,
 * when ErrorHelper reports an error, either hands it to DALException or throws it as an Exception.
 * Most methods also write an option-history entry through dalLDClassLibrary.OptionHistory, with
 * the label and option number chosen from the angle selection. Every public method passes LD to
 * DBConnection.Kill in its finally block, whether the call returns or throws.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Model;
using globaltransaction;



namespace DAL
{
    public class dalCashSegmentCumulative
    {
        #region " Private Globals "

        /// <summary>
        /// Database resolved from the current user by DBHelper.GetDatabase in the constructor.
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Data.Database _DB;
        private modUser _Currentuser;
        /// <summary>
        /// Connection object shared by every method: it is opened in the constructor, handed to
        /// each report routine, read afterwards for gcErrormessage, and passed to DBConnection.Kill
        /// in each finally block.
        /// </summary>
        private Velmera.ldclasslibrary LD = null;

        #endregion

        #region " Class Methods"

        /// <summary>
        /// Order matters here: _CurrentUser must be set before GetDatabase and Initconnection run,
        /// because both receive it.
        /// </summary>
        public dalCashSegmentCumulative(modUser vCurrUserObj)
        {
            _CurrentUser = vCurrUserObj;
            _DB = DBHelper.GetDatabase(_CurrentUser);
			LD = new Velmera.ldclasslibrary();
            DBConnection.Initconnection(_CurrentUser, LD, true, "");
        }

        /// <summary>
        /// Private property over _Currentuser; all code in the class, the constructor included,
        /// reads and writes the user through it.
        /// </summary>
        private modUser _CurrentUser
        {
            get { return _Currentuser; }
            set { _Currentuser = value; }
        }

        #endregion

        /// <summary>
        /// Returns the net outstanding position table for the given exchange, book type, settlement
        /// and date ranges. The charges-including routine runs only when chkIncludeCharges is true
        /// and OptionType is paired with one of the angle selections listed in the test below;
        /// every other combination uses globalnetoutstandingposition. Both routines receive the
        /// same arguments, followed by -1, two empty strings and 0.
        /// </summary>
        public DataTable getCashSegmentCumulative(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode,
        int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid,
       string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward,
      string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, DateTime tdMarketdate, string tcFirmFilter, string tcProductfilter, string tcScripFilter, string OptionType, bool chkIncludeCharges, bool tlBrowsedata)
        {
            DataTable _Result = null;
            try
            {
                //Declaration of Local Variables.
                globalreports.globaldetails _GD = new globalreports.globaldetails();
                LdAddon.ldclasslibrary _GTran = new LdAddon.ldclasslibrary();

                // Example: OptionType GroupByClient with angle 32 and chkIncludeCharges true fails
                // the negated test, so it goes to globalnetoutstandingposition_incl. The same call
                // with chkIncludeCharges false takes the first branch, and so does GroupByClient
                // with angle 1 whatever the flag.
                if (!((OptionType == SQl.CashSegmentTyps.GroupbyClientBillopen && (tnAngleselection == 1)) || (OptionType == SQl.CashSegmentTyps.GroupbyClientBillopen && (tnAngleselection == 15))
                        || (OptionType == SQl.CashSegmentTyps.GroupbyScrip && (tnAngleselection == 3)) || (OptionType == SQl.CashSegmentTyps.ScripWiseSubReport && (tnAngleselection == 16))
                        || (OptionType == SQl.CashSegmentTyps.GroupByClient && (tnAngleselection == 32)) || (OptionType == SQl.CashSegmentTyps.GroupByClient && (tnAngleselection == 35))
                        || (OptionType == SQl.CashSegmentTyps.SubReportWiseTransaction && (tnAngleselection == 80)) || (OptionType == SQl.CashSegmentTyps.SubReportWiseTransaction && (tnAngleselection == 10)))
                        || chkIncludeCharges==false)
                {
                    _Result = _GD.globalnetoutstandingposition(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                   tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid,
                   tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward,
                  tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, LD, tcProductfilter, tcScripFilter, _GTran, tlBrowsedata, -1, "", "", 0);
                }
                else
                {
                    _Result = _GD.globalnetoutstandingposition_incl(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                    tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid,
                    tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward,
                   tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmFilter, LD, tcProductfilter, tcScripFilter, _GTran, tlBrowsedata, -1, "", "", 0);

                }

                // The message is read from LD right after the report call, which received LD as an
                // argument.
                string _ErrorMessage = this.LD.gcErrormessage;

                // History is written before the error check, so a call whose message counts as an
                // error is still logged.
                LogOptionAngle(tnAngleselection);

                if (ErrorHelper.HasError(_ErrorMessage))
                    DALException.SendMessage(_ErrorMessage);

                
                return _Result;

            }
            finally
            {
                // Runs whether the report returns or throws.
                DBConnection.Kill(LD);
            }


        }


        /// <summary>
        /// Maps an angle selection to an old-option name, a report label and an option number, then
        /// records them through OptionHistory. Most angles match with either sign, so -15 logs the
        /// same as 15 ('Client Wise Brief', 237); 34 and 35 match only as positive values. An angle
        /// with no case is still logged, with empty strings and option number 5555.
        /// </summary>
        private void LogOptionAngle(int ANGSELOPT)
        {


            string _option = string.Empty;
            string _OLDoption = string.Empty;
            int _opno = 5555;

            switch (ANGSELOPT)
            {
                case 1:
                case -1:
                    _OLDoption = SQl.CashSegmentTyps.GroupbyClientBillopen;
                    _option = "Client Wise";
                    _opno = 235;
                    break;
                case 15:
                case -15:
                    _OLDoption = SQl.CashSegmentTyps.GroupbyClientBillopen;
                    _option = "Client Wise Brief";
                    _opno = 237;
                    break;
                // 20 and 32 share one entry; the 82 case below reuses option number 239 with a
                // different label.
                case 20:
                case -20:
                case 32:
                case -32:
                    _OLDoption = SQl.CashSegmentTyps.GroupbyClientBillopen;
                    _option = "Client Wise Summary";
                    _opno = 239;
                    break;

                //italy

                case 82:
                case -82:
                    _OLDoption = SQl.CashSegmentTyps.GroupbyClientBillopen;
                    _option = "Client Wise Brief without logo(italy)";
                    _opno = 239;
                    break;
                case 35:
                    _OLDoption = SQl.CashSegmentTyps.GroupbyClientBillopen;
                    _option = "Group By Client Bill Revised";
                    _opno = 428;
                    break;
                // Angle 4 is the only case that logs GroupByClientBillclose as the old option.
                case 4:
                case -4:
                    _OLDoption = SQl.CashSegmentTyps.GroupByClientBillclose;
                    _option = "Group By Client Bill Enhanced";
                    _opno = 431;
                    break;
                case 16:
                case -16:
                    _OLDoption = SQl.CashSegmentTyps.ScripWiseSubReport;
                    _option = "Group By Scrip";
                    _opno = 283;
                    break;
                // Angles 3, 16, 10 and 80, and their negatives, all log ScripWiseSubReport as the
                // old option, with option numbers 281, 283 and 285.
                case 3:
                case -3:
                    _OLDoption = SQl.CashSegmentTyps.ScripWiseSubReport;
                    _option = "Scrip Wise Report";
                    _opno = 281;
                    break;
                case 10:
                case -10:
                case 80:
                case -80:
                    _OLDoption = SQl.CashSegmentTyps.ScripWiseSubReport;
                    _option = "SubReport wise-Scrip wise Transaction";
                    _opno = 285;
                    break;
                case 34:
                    _OLDoption = SQl.CashSegmentTyps.GroupbyClientBillopen;
                    _option = "DP Stock Moment Detailed";
                    _opno = 1498;
                    break;
            }

            // A new dalLDClassLibrary is built for each entry from the same current user.
            new dalLDClassLibrary(_CurrentUser).OptionHistory(_OLDoption, _option, _opno);

        }

        /// <summary>
        /// Returns bill summary information for an exchange, a book type and a settlement range
        /// (tnStartvallan to tnEndvallan) within the given dates. History is recorded before the
        /// query runs: option 181 when MainString is null, empty or whitespace, otherwise 226 for
        /// selected clients.
        /// </summary>
        public DataTable getBillsummaryInformation(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartvallan, int tnEndvallan,
         string MainString, DateTime tdStartDate, DateTime tdEndDate)
        {
            int _opno;
            string _option;

            if (string.IsNullOrWhiteSpace(MainString))
            {
                _opno = 181;
                _option = "Bill Summary Information";
                new dalLDClassLibrary(_CurrentUser).OptionHistory("Bill Summary", _option, _opno);
            }
            else
            {
                _opno = 226;
                _option = "Bill Summary Information - Selected Clients";
                new dalLDClassLibrary(_CurrentUser).OptionHistory("Bill Summary", _option, _opno);
            }

            try
            {
                LdAddon.ldclasslibrary _GTran = new LdAddon.ldclasslibrary();
          
                DataTable _Result = new DataTable();

                // The angle selection is fixed at 12; the call also passes 0, the user's firm
                // number and an empty string ahead of MainString.
                int _Angleselection = 12;

                _Result = _GTran.getBillsummaryInformation(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode, tnStartvallan, tnEndvallan,
                 _Angleselection, 0, _CurrentUser.FirmNumber, string.Empty, MainString, LD,tdStartDate,tdEndDate);


                string ErrorMessage = LD.gcErrormessage;

                // Here an error is raised as a plain Exception carrying the message, rather than
                // handed to DALException.
                if (ErrorHelper.HasError(ErrorMessage))
                    throw new Exception(ErrorMessage);

                return _Result;
            }
            finally
            {
                DBConnection.Kill(LD);
            }

        }

        /// <summary>
        /// Returns combined transactions from globtran.globalcashplusfotransaction, with separate
        /// type filters tcCashTransactiontype and tcFoTransactiontype and a new
        /// LdAddon.ldclasslibrary passed inline. Logging and error handling follow
        /// getCashSegmentCumulative, and the history entry is written before the error check.
        /// </summary>
        public DataTable getCashPlusTransaction(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode,
          int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid,
         string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, bool tlIgnorebroughtforward,
        string tcClientfilter, string tcFirmFilter, string tcProductfilter, string tcScripFilter, bool tlBrowsedata)
        {

            DataTable _Result = null;

            try
            {
                //Declaration of Local Variables.
                globaltransaction.globtran _trangen = new globaltransaction.globtran();

                _Result = _trangen.globalcashplusfotransaction(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                  tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid,
                 tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcCashTransactiontype, tcFoTransactiontype, tlIgnorebroughtforward,
                tcClientfilter, tcFirmFilter, LD, tcProductfilter, tcScripFilter, new LdAddon.ldclasslibrary(), tlBrowsedata);

                string ErrorMessage = this.LD.gcErrormessage;

                LogOptionAngle(tnAngleselection);

                if (ErrorHelper.HasError(ErrorMessage))
                    DALException.SendMessage(ErrorMessage);


                return _Result;

            }
            finally
            {
                DBConnection.Kill(LD);
            }


        }
        /// <summary>
        /// Returns the client list for an angle and order criteria, scoped to the user's exchange
        /// type and firm number plus tcFirmFilter. An error message from LD and a null or empty
        /// result are both handed to DALException.SendMessage, the error first.
        /// </summary>
        public DataTable getClientList(int _Angleselection, string _Ordercriteria, string _MainString, string tcFirmFilter)
        {



            DataTable _Result = null;

            try
            {
                globalreports.globaldetails _GD = new globalreports.globaldetails();


                _Result = _GD.getClientlisttable(_Angleselection, 0, _CurrentUser.ExchangeType, _Ordercriteria, _MainString, "", _CurrentUser.FirmNumber,
                            LD, tcFirmFilter);


                string _ErrorMessage = LD.gcErrormessage;

                if (ErrorHelper.HasError(_ErrorMessage))
                {
                    DALException.SendMessage(_ErrorMessage);
                }

                if (_Result == null || _Result.Rows.Count == 0)
                    DALException.SendMessage("No Data Found! Please try with different Criteria");


                return _Result;
            }
            finally
            {
                DBConnection.Kill(LD);
            }
        }
        /// <summary>
        /// Returns the table built by Futuresnotionalplincl for the given filters. The caller's
        /// tnAngleselection is overwritten with 1 before use, so every call runs with that angle.
        /// History is logged before the data call; after it, an error throws an Exception and a
        /// null or empty table goes to DALException.SendMessage.
        /// </summary>
        public DataTable getDerBillBreakup(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
        int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid,
        string tcBackend, string tcMainstring, string tcSubstring, int tnIgnoreexchange, string tchavingfilter, string tcTransactiontype, bool tlIgnorebroughtforward,
        string tcClientfilter, int tnIgnoreExtra, int tnMarkethistory, DateTime tdMarketdate, string tcFirmfilter, string tcProductfilter, string tcScripfilter, int tnExcludeOptionsbf)
        {

            DataTable _Result = null;

            try
            {
                //Declaration of Local Variables.
                globalreports.globaldetails _GD = new globalreports.globaldetails();
                Velmera.ldclasslibrary _Common = new Velmera.ldclasslibrary();
                LdAddon.ldclasslibrary _GTran = new LdAddon.ldclasslibrary();

                string _OLDoption = "All Segment Report- Demat Only(Delivery Obligation)";
                string _option = "Group By Client Bill Enhanced";

                
                int _opno = 1006;

                tnAngleselection = 1;

                new dalLDClassLibrary(_CurrentUser).OptionHistory(_option, _OLDoption, _opno);



                _Result = _GD.Futuresnotionalplincl(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode,
                tnStartsettlement, tnEndSettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid,
                     tcBackend, tcMainstring, tcSubstring, tnIgnoreexchange, tchavingfilter, tcTransactiontype, tlIgnorebroughtforward,
                    tcClientfilter, tnIgnoreExtra, tnMarkethistory, tdMarketdate, tcFirmfilter, LD, tcProductfilter, tcScripfilter, _GTran, tnExcludeOptionsbf);


                string _ErrorMessage = LD.gcErrormessage;

                if (ErrorHelper.HasError(_ErrorMessage))
                    throw new Exception(_ErrorMessage);


                if ((_Result == null) || (_Result.Rows.Count <= 0))
                    DALException.SendMessage("No Data Found! Please try with different Criteria");


                return _Result;

            }
            finally
            {
                DBConnection.Kill(this.LD);
            }



        }
		        /// <summary>
		        /// Returns per-transaction profit and loss from
		        /// globalcostbasis.geteachtranprofitloss, with browse mode forced off and
		        /// tnShowpendingtrades defaulting to 0. An error throws before any history is
		        /// written. The label and option number are then chosen from the angle in two
		        /// passes and logged.
		        /// </summary>
		        public DataTable getCashSegmentCostBasis(int tnEntireExchange, string tcEXchangeCode, int tnEntirebooktype, string tcBooktypeCode,
        int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid,
        string tcBackend, string tcClientfilter, string tcSubstring, string tchavingfilter, string tcFirmFilter,
        int tnMarkethistory, DateTime tdMarketdate, string tcProductfilter, int tnShowpendingtrades = 0)
        {
            DataTable _Result = null;

            try
            {
                costbasis.globalcostbasis _GD = new costbasis.globalcostbasis();
                LdAddon.ldclasslibrary _GTran = new LdAddon.ldclasslibrary();

				bool tlBrowsedata=false;

                _Result =_GD.geteachtranprofitloss(tnEntireExchange, tcEXchangeCode, tnEntirebooktype, tcBooktypeCode,
                tnStartsettlement, tnEndsettlement, tdStartdate, tdEnddate, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid,
                tcBackend, tcClientfilter, tcSubstring, tchavingfilter, LD, tcFirmFilter, _GTran, tnMarkethistory, tdMarketdate, tlBrowsedata, tcProductfilter, tnShowpendingtrades, "", 0);

                string _ErrorMessage = LD.gcErrormessage;

                if (ErrorHelper.HasError(_ErrorMessage))
                {

                    throw new Exception(_ErrorMessage);
                }

                //Log Handling
                string _option = string.Empty;
                string _OLDoption = string.Empty;
                int _opno = 0;

                // First pass, by angle family: 2/200 cost basis (1315), 9/900/95/950 enhanced
                // (1535), 91/910 net realized P&L (9999), 4/40/400/41 detailed (1338), 1/100/6/600
                // cost tracking (1334) and 3/300 tracking by sales date (1336). Any other angle
                // keeps empty strings and 0 unless the second pass matches it.
                if (tnAngleselection == 2 || tnAngleselection == 200)
                {
                    _option = "Cash Segment Reports-Cost Basis";
                    _OLDoption = "Group By Client";
                    _opno = 1315;
                }
                
                else if (tnAngleselection == 9 || tnAngleselection == 900 || tnAngleselection == 95 || tnAngleselection == 950)
                {
                    _option = "Cash Segment Reports-Cost Basis Enhanced";
                    _OLDoption = "Group By Client";
                    _opno = 1535;
                }
                else if (tnAngleselection == 91 || tnAngleselection == 910)
                {
                    _option = "Cash Segment Reports-Net Realized P&L";
                    _OLDoption = "Group By Client";
                    _opno = 9999;

                }
                else if (tnAngleselection == 4 || tnAngleselection == 40 || tnAngleselection == 400 || tnAngleselection == 41)
                {
                    _option = "Cash Segment Reports-Cost Basis Detailed";
                    _OLDoption = "Group By Client";
                    _opno = 1338;
                }
                else if (tnAngleselection == 1 || tnAngleselection == 3 || tnAngleselection == 100 || tnAngleselection == 300 || tnAngleselection == 6 || tnAngleselection == 600)
                {

                    if (tnAngleselection == 1 || tnAngleselection == 100 || tnAngleselection == 6 || tnAngleselection == 600)
                    {
                        _option = "Cash Segment Reports-Cost Tracking";
                        _opno = 1334;
                    }
                    else if (tnAngleselection == 3 || tnAngleselection == 300)
                    {
                        _option = "Cash Segment Reports-Cost Tracking-Sales Date";
                        _opno = 1336;
                    }
                    _OLDoption = "Group By Client";

                }
                // The second pass is a separate if, so it can override the first. Angle 40 is
                // first set to 'Cost Basis Detailed' with 1338, then replaced here by 'Demat
                // Only(Tracking)' with 40000. Angles 4000, 5, 500 and 1001 match only in this
                // pass.
                if (tnAngleselection == 40 || tnAngleselection == 4000)
                {
                    _option = "All Segment Report- Demat Only(Tracking)";
                    _OLDoption = "Group By Client";
                    _opno = 40000;

                }

                else if (tnAngleselection == 5 || tnAngleselection == 500)
                {
                    _option = "All Segment Report- Demat Only(P&L)";
                    _OLDoption = "Group By Client";
                    _opno = 50000;

                }
				else  if (tnAngleselection == 1001 )
                {
                    _option = "Brokerage Analysis Report";
                    _OLDoption = "Group By Client";
                    _opno = 99999;
                }
								

                 string exchcd="";
                  if  (tcEXchangeCode !=null)
                    {
                    string [] excld=tcEXchangeCode.Split(',');
                   exchcd= excld[0];
                    }
                     string bookcd="";
                     if (tcBooktypeCode !=null)
                     {
                         string [] bokcd=tcBooktypeCode.Split(',');
                         bookcd=bokcd[0];
                     }
                
                // Reached only after a successful call, because errors throw earlier.
                new dalLDClassLibrary(_CurrentUser).OptionHistory(_OLDoption, _option, _opno);


                
                return _Result;

            }
            finally
            {
                DBConnection.Kill(LD);
            }

           
        }


        

    }
}
