/*
 * Builds a trial-balance report screen in several variants, chosen by the option string passed to
 * the constructor and kept in lcReportType; that string steers grid columns, titles, print
 * headings and which service calls run. The constructor builds the grid columns, and FillDetails
 * loads exchange, branch, product, region, zone and firm lists from the main report service into
 * the filter pickers. Refresh, the print dialog's OK and the search button all lead to
 * OptionSelect, which turns picker and checkbox state into filter texts and flag integers and then
 * starts one of several asynchronous service calls, chosen by variant and by a user-state string.
 * The matching completion handler then does one of three things: it fills the grid, sends a
 * returned file to PrintFactory, or builds a ReportPreviewModel. Each handler also re-enables the
 * inputs that OptionSelect locked. Double-click, F9 or Enter on a row opens a ledger tab for that
 * account, using date and filter state shared with OptionSelect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using AppControls;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Printing;
using Model;
using BriroRex.Reports;

namespace FenraTo.MainReports
{
    public partial class TrialBalance : BaseControl, IBaseControl
    {
        #region declaration

        /// <summary>
        /// Master lists kept from the FillDetails load. The region and branch lists go to the
        /// DataSelection popup handlers and to chkRegion_Checked. lstExchange is handed to the
        /// ledger screen in OpenLedgerForSelectedRow.
        /// </summary>
        List<GetRegionMaster> lstRegion = new List<GetRegionMaster>();
        List<GetBranchMaster> LstBranch = new List<GetBranchMaster>();
        List<GetZonalMaster> lstZone = new List<GetZonalMaster>();
        List<ExchangeMaster> lstExchange = new List<ExchangeMaster>();
        /// <summary>
        /// Report code set per variant by ChangeOption and SetPrintOptions. ExportControl picks its
        /// title and path from it, the file requests send it to the server, and the preview
        /// handlers pass it as a parameter.
        /// </summary>
        string DosReportName = null;
        public string lcZoneCode;
        /// <summary>
        /// lcTodt, lcLastweek and lcYestdy are three successive dates that GenerateGrid computes
        /// after the To date. OpenLedgerForSelectedRow uses one of them as the ledger range when
        /// one of the grid's date columns is current.
        /// </summary>
        DateTime lcMaxFinDt;
        DateTime lcTodt;
        DateTime lcLastweek;
        DateTime lcYestdy;
        /// <summary>
        /// Filter texts that OptionSelect rebuilds on every run and later shows in export and
        /// preview headings. Where a filter is empty, a default caption is shown in its place.
        /// </summary>
        public string lcZoneFilter = string.Empty;
        public string lcRegionFilter = string.Empty;
        public string lcFirmFilter = string.Empty;
        public string lcBranchFilter = string.Empty;
        public string lcExchangeFilter = string.Empty;
        public string lcProductFilter = string.Empty;
        public string lcIudsstring = string.Empty;

        /// <summary>
        /// Flags sent to the services. OptionSelect sets lnZone, lnRegion and lnProductFilter to 1
        /// when the matching picker is disabled and no text is sent, and to 0 when the picker text
        /// is used as a filter. lnBranch and lnExchangeFilter follow the branch/exchange cases in
        /// OptionSelect.
        /// </summary>
        int lnZone = 0;
        int lnRegion = 0;
        int lnBranch = 0;
        int lnExchangeFilter = 0;
        int lnProductFilter = 0;
        /// <summary>
        /// Sent as the angle argument of every service call. OptionSelect picks a fixed value per
        /// variant and, for the ZZ(165755) variant, per branch and exchange picker state.
        /// </summary>
        int lnAngle = 0;
        /// <summary>
        /// 0 when the selected firm has the logged-in company's firm number and 1 otherwise. It is
        /// recomputed both in OptionSelect and in OpenLedgerForSelectedRow.
        /// </summary>
        int lnIgnoreFirm = 0;
        /// <summary>
        /// lnSessionId, lnIncludeSubProtf and lnBSELIve keep their initial 0 in this class and are
        /// passed unchanged into the service calls.
        /// </summary>
        int lnSessionId = 0;
        int lnIncludeSubProtf = 0;
        int lnBSELIve = 0;
        /// <summary>
        /// These database-name strings, together with lcDbfAlias, stay empty in this class and are
        /// passed through to the services as they are.
        /// </summary>
        string lcMainDbf = string.Empty;
        string lcSubDbf = string.Empty;
        /// <summary>
        /// Set only by cboOutPut_SelectedIndexChanged, for the first two output choices. The other
        /// choices leave the previous value in place, and that value is what the file requests
        /// send.
        /// </summary>
        string lcReportFormat = string.Empty;
        /// <summary>
        /// Set true by chkExchange_Unchecked, when specific exchanges are picked, and false by
        /// chkExchange_Checked. CheckEditClick enables cbcFExch from it, and the ledger gets
        /// cbcFExch.Text only while it is true. lblAllProd and lblAllZone follow the same pattern
        /// for their pickers.
        /// </summary>
        bool lblAllExch = false;
        bool lblAllProd = false;
        bool lblAllZone = false;
        /// <summary>
        /// Starts true and is not reassigned in this class, so OpenLedgerForSelectedRow takes its
        /// first branch for both the firm and the branch choice.
        /// </summary>
        bool lblNothSt = true;
        /// <summary>
        /// True while chkBranch or chkRegion is unchecked. CheckEditClick uses these flags to set
        /// whether leBranch and leRegion are enabled.
        /// </summary>
        bool lblOnly_selected_for_Branch = false;
        bool lblOnly_selected_for_Region = false;
        double lnTotDebitAmt = 0.0;
        double lnTotCreditAmt = 0.0;
        string lcDbfAlias = string.Empty;
        /// <summary>
        /// The option string from the constructor. Every choice of variant reads this field, and
        /// Dispose nulls it.
        /// </summary>
        string lcReportType = string.Empty;
        /// <summary>
        /// Heading text chosen in HandleOkButton from leEachBlank and slcAccoDetails and sent with
        /// every service request. If no case matches, it keeps the previous run's text.
        /// </summary>
        string lcIndiHedng = string.Empty;
        /// <summary>
        /// Set on any key-down in the grid view and never cleared here. After the first key press
        /// in the view, every Enter key-up opens the ledger.
        /// </summary>
        bool IsDowbleRowClicked = false;
        /// <summary>
        /// Label for the preview's first parameter. ChangeOption, SetPrintOptions and OptionSelect
        /// overwrite it per variant.
        /// </summary>
        string par_region = A.CK.ZZ(178762);
        /// <summary>
        /// Captions for up to four firm column pairs in the multi-firm variant. FirmHeading resets
        /// them to these same defaults before filling them from the selected firms.
        /// </summary>
        string par_fshortname = A.CK.ZZ(165244);
        string par_lshortname = A.CK.ZZ(165255);
        string par_fcommanname = A.CK.ZZ(165266);
        string par_lcommanname = A.CK.ZZ(165277);

        /// <summary>
        /// This group and the exchange fields below share one default value. OptionSelect compares
        /// the exchange and firm names against that default to decide whether a column header is
        /// renamed.
        /// </summary>
        string par_Shortname = A.CK.ZZ(165288);
        string par_fshortnames = A.CK.ZZ(165288);
        string par_lshortnames = A.CK.ZZ(165288);
        string par_fcommannames = A.CK.ZZ(165288);
        string par_lcommannames = A.CK.ZZ(165288);
        string par_firmcodes = A.CK.ZZ(165288);

        /// <summary>
        /// Exchange codes that ExchSelection finds for each of six preference values.
        /// NmSelectedTill collects the codes whose preference matches none of the six.
        /// </summary>
        string NSEPrefer = A.CK.ZZ(165288);
        string BSEPrefer = A.CK.ZZ(165288);
        string NCDEXPrefer = A.CK.ZZ(165288);
        string MCXPrefer = A.CK.ZZ(165288);
        string NCOMPrefer = A.CK.ZZ(165288);
        string NBFPrefer = A.CK.ZZ(165288);
        string NmSelectedTill = A.CK.ZZ(165288);

        /// <summary>
        /// Service proxies. OptionSelect replaces loWebSrv and loRptSrv with new clients on every
        /// run, so the handlers attached there sit on the fresh client. Dispose detaches the
        /// handlers from any proxy that is set and aborts it.
        /// </summary>
        FenraTo.MainReportProxy.MainReportServiceClient loWebSrv = null;
        FenraTo.ReportDataProxy.ReportDataServiceClient loRptSrv = null;
        FenraTo.AuthenticationProxy.AuthenticationServiceClient loWebSer = null;
        /// <summary>
        /// Rows for the shortcut help grid, filled once by GetShortcutKeyDetails.
        /// </summary>
        List<tbllds> ldsDmt = new List<tbllds>();
        /// <summary>
        /// Print-options window created by GridPrintSetting. OptionSelect hides it before starting
        /// a file or preview request, so those two paths need it to exist.
        /// </summary>
        public MyDxWindow dxNetPrint = null;
        #endregion

        /// <summary>
        /// lcReportType must be assigned before GenerateGrid and FillDetails, because both branch
        /// on it. The print dialog's OK action is wired to HandleOkButton before anything else
        /// runs.
        /// </summary>
        public TrialBalance(string pOptionType)
        {
            InitializeComponent();

            acPrintOptions.OkFunc = delegate ()
            {
                HandleOkButton();
                return true;
            };

            GetShortcutKeyDetails();

            lcReportType = pOptionType;
            _CurrActionControl = acTrialBalance;
            GetActionControl();
            // GenerateGrid runs before FillDetails sets the date editors. For the two date-column
            // variants, OptionSelect calls it again so the headings use the real To date.
            GenerateGrid();
            FillDetails();
        }

        /// <summary>
        /// Fills the shortcut help grid with four rows of three captions. MShortcutKeyGridClicked
        /// shows the grid and Form_Keydown hides it on K.
        /// </summary>
        private void GetShortcutKeyDetails()
        {
            ldsDmt.Add(new tbllds { STr1 = A.CK.ZZ(14135), STr2 = A.CK.ZZ(14192), STr3 = A.CK.ZZ(14197) });
            ldsDmt.Add(new tbllds { STr1 = A.CK.ZZ(3802), STr2 = A.CK.ZZ(3813), STr3 = A.CK.ZZ(3830) });
            ldsDmt.Add(new tbllds { STr1 = A.CK.ZZ(3861), STr2 = A.CK.ZZ(3882), STr3 = A.CK.ZZ(3899) });
            ldsDmt.Add(new tbllds { STr1 = A.CK.ZZ(3920), STr2 = A.CK.ZZ(3935), STr3 = A.CK.ZZ(3952) });
            ShortcutKeyInfo.FillGrid(ldsDmt, true);
        }

        private void MShortcutKeyGridClicked()
        {
            ShowShortcutKeyInfo = true;
        }

        /// <summary>
        /// Populates the four print-option pickers. The output picker's index picks the path in
        /// HandleOkButton: indexes 0 to 2 request a file and 3 requests a preview, with 3
        /// preselected. The second and third leEachBlank entries, together with the slcAccoDetails
        /// index, choose the heading text.
        /// </summary>
        public void GetOutputType()
        {
            List<tblld> cmboOutPut = new List<tblld>();

            cmboOutPut.Add(new tblld { Str1 = A.CK.ZZ(3723) });
            cmboOutPut.Add(new tblld { Str1 = A.CK.ZZ(3714) });
            cmboOutPut.Add(new tblld { Str1 = A.CK.ZZ(3662) });
            cmboOutPut.Add(new tblld { Str1 = A.CK.ZZ(3685) });

            cboOutPut.ValueMember = A.CK.ZZ(12616);
            cboOutPut.DisplayMember = A.CK.ZZ(12616);
            cboOutPut.SelectedIndex = 3;
            cboOutPut.ItemsSource = cmboOutPut;

            List<tblld> cmboFilterOnExchSegment = new List<tblld>();

            cmboFilterOnExchSegment.Add(new tblld { Str2 = A.CK.ZZ(165061) });
            cmboFilterOnExchSegment.Add(new tblld { Str2 = A.CK.ZZ(165084) });
            cmboFilterOnExchSegment.Add(new tblld { Str2 = A.CK.ZZ(165099) });

            leEachBlank.ValueMember = A.CK.ZZ(12607);
            leEachBlank.DisplayMember = A.CK.ZZ(12607);
            leEachBlank.SelectedIndex = 0;
            leEachBlank.ItemsSource = cmboFilterOnExchSegment;

            List<tblld> cmboSortedBy = new List<tblld>();

            cmboSortedBy.Add(new tblld { Str2 = A.CK.ZZ(165118) });
            cmboSortedBy.Add(new tblld { Str2 = A.CK.ZZ(165143) });
            cmboSortedBy.Add(new tblld { Str2 = A.CK.ZZ(165182) });

            cboSortedBy.ValueMember = A.CK.ZZ(12607);
            cboSortedBy.DisplayMember = A.CK.ZZ(12607);
            cboSortedBy.ItemsSource = cmboSortedBy;
            cboSortedBy.SelectedIndex = 2;

            List<tblld> cmboDetails = new List<tblld>();

            cmboDetails.Add(new tblld { Str2 = A.CK.ZZ(30317) });
            cmboDetails.Add(new tblld { Str2 = A.CK.ZZ(30342) });
            cmboDetails.Add(new tblld { Str2 = A.CK.ZZ(165207) });

            slcAccoDetails.ValueMember = A.CK.ZZ(12607);
            slcAccoDetails.DisplayMember = A.CK.ZZ(12607);
            slcAccoDetails.SelectedIndex = 0;
            slcAccoDetails.ItemsSource = cmboDetails;


            // Focus is posted through the dispatcher, so it runs after the current handler returns
            // instead of during setup.
            Dispatcher.BeginInvoke((Action)(() => { cboOutPut.Focus(); }), null);
        }

        /// <summary>
        /// Builds the multi-firm column captions from the firms selected in cbcFirmName. Each
        /// selected code is looked up in the full list, so a code listed twice adds two entries and
        /// shifts the positions after it. Positions 0 to 3 fill the four caption fields with the
        /// short name, or with the firm code when the short name is blank. Later positions are
        /// appended to par_Shortname. Any error is written to the error log and not raised.
        /// </summary>
        public void FirmHeading()
        {
            try
            {
                string ln8stFirmNum = string.Empty;
                string lnStatement = string.Empty;
                // Reset first, so captions from an earlier run with more firms do not linger.
                par_fshortname = A.CK.ZZ(165244);
                par_lshortname = A.CK.ZZ(165255);
                par_fcommanname = A.CK.ZZ(165266);
                par_lcommanname = A.CK.ZZ(165277);
                List<FirmMasterEntity> lstFirmName = new List<FirmMasterEntity>();
                List<FirmMasterEntity> lstFirmMaster = cbcFirmName.ItemsSource as List<FirmMasterEntity>;
                for (short i = 0; i <= cbcFirmName.SelectedItems.Count - 1; i++)
                {
                    string selected = ((Model.FirmMasterEntity)cbcFirmName.SelectedItems[i]).CUSERFIRMCODE;
                    lstFirmName.AddRange(lstFirmMaster.Where(firm => firm.CUSERFIRMCODE.Equals(selected)));
                }
                // Example: five selected firms with short names A, blank, C, D, E and codes 1 to 5
                // give par_fshortname A, par_lshortname 2, par_fcommanname C and par_lcommanname
                // D. E plus a separator is appended to par_Shortname, and par_firmcodes becomes 5
                // plus a separator.
                for (int llngLan = 0; llngLan <= lstFirmName.Count - 1; llngLan++)
                {
                    string shortName = lstFirmName.ElementAt(llngLan).CSHORTNAME;
                    string UserCode = lstFirmName.ElementAt(llngLan).CUSERFIRMCODE;
                    if (llngLan == 0)
                    {
                        par_fshortname = string.IsNullOrWhiteSpace(shortName) ? UserCode : shortName;
                        par_fshortnames = UserCode;
                    }
                    if (llngLan == 1)
                    {
                        par_lshortname = string.IsNullOrWhiteSpace(shortName) ? UserCode : shortName;
                        par_lshortnames = UserCode;
                    }
                    if (llngLan == 2)
                    {
                        par_fcommanname = string.IsNullOrWhiteSpace(shortName) ? UserCode : shortName;
                        par_fcommannames = UserCode;
                    }
                    if (llngLan == 3)
                    {
                        par_lcommanname = string.IsNullOrWhiteSpace(shortName) ? UserCode : shortName;
                        par_lcommannames = UserCode;
                    }

                    if (shortName != null)
                    {
                        lnStatement = lnStatement + (shortName == null ? "" : shortName) + A.CK.ZZ(3337);
                    }
                    // Only firms after the fourth reach this point. par_firmcodes is assigned
                    // rather than appended, so it ends holding only the last such code.
                    if (llngLan != 0 & llngLan != 1 & llngLan != 2 & llngLan != 3)
                    {
                        par_Shortname = par_Shortname + (shortName == null ? "" : shortName + A.CK.ZZ(3337));
                        par_firmcodes = UserCode == null ? "" : UserCode + A.CK.ZZ(3337);
                    }
                }
            }
            catch (Exception lo_err)
            {
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(lo_err.Message, lo_err.StackTrace, MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Scans the exchange-reference list. For each of six preference values it records the code
        /// of the exchange that carries it, and it rebuilds the picker text from codes with a
        /// usable preference. The preference fields are reset first, so a rerun does not keep codes
        /// from an earlier list. The loop visits indices 0 to Count-2. It is called when the
        /// exchange-reference popup closes and by OptionSelect before that variant's headers are
        /// renamed.
        /// </summary>
        public void ExchSelection()
        {
            int lnExch = (lcboExchange.ItemsSource as List<ExchangeMaster>).Count;
            string ln1Exch = string.Empty;
            string lnExchange = string.Empty;

            NSEPrefer = A.CK.ZZ(165288);
            BSEPrefer = A.CK.ZZ(165288);
            NCDEXPrefer = A.CK.ZZ(165288);
            MCXPrefer = A.CK.ZZ(165288);
            NCOMPrefer = A.CK.ZZ(165288);
            NBFPrefer = A.CK.ZZ(165288);
            NmSelectedTill = A.CK.ZZ(165288);

            for (int i = 0; i < lnExch - 1; i++)
            {
                // A new list copy is made for each read, and only the item at index i is used.
                string NPREFERENCE = new List<ExchangeMaster>(lcboExchange.ItemsSource as List<ExchangeMaster>)[i].NPREFERENCE;
                string CODE = new List<ExchangeMaster>(lcboExchange.ItemsSource as List<ExchangeMaster>)[i].CODE;

                if (NPREFERENCE == A.CK.ZZ(68725))
                {
                    NSEPrefer = CODE;
                }
                if (NPREFERENCE == A.CK.ZZ(165293))
                {
                    BSEPrefer = CODE;
                }
                if (NPREFERENCE == A.CK.ZZ(165296))
                {
                    NCDEXPrefer = CODE;
                }
                if (NPREFERENCE == A.CK.ZZ(165299))
                {
                    MCXPrefer = CODE;
                }
                if (NPREFERENCE == A.CK.ZZ(165302))
                {
                    NCOMPrefer = CODE;
                }
                if (NPREFERENCE == A.CK.ZZ(165305))
                {
                    NBFPrefer = CODE;
                }

                // Entries with a null preference or the ZZ(11337) preference are left out of the
                // picker text.
                if (NPREFERENCE != A.CK.ZZ(11337) && NPREFERENCE != null)
                {
                    lnExchange = lnExchange + (CODE != null ? CODE + A.CK.ZZ(3337) : CODE + string.Empty);
                }
                else
                {
                    CODE = string.Empty;
                }

                // Codes with none of the six known preferences go to NmSelectedTill instead. An
                // entry with the ZZ(11337) preference had its CODE cleared above, so it adds only
                // a separator here.
                if (NPREFERENCE != A.CK.ZZ(68725) && NPREFERENCE != A.CK.ZZ(165293) && NPREFERENCE != A.CK.ZZ(165296) && NPREFERENCE != A.CK.ZZ(165299) && NPREFERENCE != A.CK.ZZ(165302) && NPREFERENCE != A.CK.ZZ(165305) && NPREFERENCE != null)
                {
                    NmSelectedTill = NmSelectedTill + (CODE != null ? CODE + A.CK.ZZ(3337) : CODE + string.Empty);
                }

            }
            // Substring drops the final character, which is the tail of the last separator. The
            // guard prevents Substring(0, -1) on an empty string.
            if (lnExchange.Length > 0)
            {
                lcboExchange.Text = lnExchange.Substring(0, lnExchange.Length - 1);
            }
            if (NmSelectedTill.Length > 0)
            {
                NmSelectedTill = NmSelectedTill.Substring(0, NmSelectedTill.Length - 1);
            }
        }

        /// <summary>
        /// Opens a FinanceScreen ledger tab for the focused account row. It reads the From and To
        /// editors and picks exchange, branch and firm filters from the checkbox flags. For the
        /// ZZ(165313) variant it replaces the range with one computed day or the whole financial
        /// year, depending on the current column. The values go into a FinancialGridFilter that is
        /// set on the ledger before FillGridData runs. The method also rewrites the shared
        /// lnExchangeFilter, lnBranch and lnIgnoreFirm fields that OptionSelect reads.
        /// </summary>
        private void OpenLedgerForSelectedRow()
        {
            if (grConTrialBalance.GetFocusedRow() != null)
            {
                string lcFirmCode = string.Empty;
                string lnFExchange = string.Empty;
                string lnFBranch = string.Empty;
                int lnSegment = 0;
                string lccdAcTType = string.Empty;
                string lcAcctCode = string.Empty;

                // DateTime.Parse on DisplayText requires the editors to show a date that the
                // current culture can parse.
                DateTime lnFrmDt = DateTime.Parse(dtFrom.DisplayText);
                DateTime lnToDt = DateTime.Parse(dtTo.DisplayText);

                // When lblAllExch is false, the ledger gets no exchange name and
                // PerticularExchange 0. Otherwise it gets cbcFExch.Text and 1.
                if (!lblAllExch)
                {
                    lnExchangeFilter = 1;
                    lnSegment = 0;
                    lnFExchange = string.Empty;
                }
                else
                {
                    if (lblAllExch)
                    {
                        lnExchangeFilter = 0;
                        lnSegment = 1;
                        lnFExchange = cbcFExch.Text;
                    }
                }

                if (!lblOnly_selected_for_Branch)
                {
                    lnBranch = 0;
                    lnFBranch = string.Empty;
                }
                else
                {
                    if (lblNothSt)
                    {
                        lnBranch = 1;
                        lnFBranch = leBranch.Text;
                    }
                }

                // A firm must be selected, because the CUSERFIRMCODE read below has no null check.
                FirmMasterEntity lnSegFirm = cbcFirmName.SelectedItemValue as FirmMasterEntity;
                if (lblNothSt)
                {
                    // If the firm matches the logged-in company, the ignore flag is 0 and the
                    // company's number is used. For any other firm the flag is 1 and that firm's
                    // code is used.
                    if (lnSegFirm.CUSERFIRMCODE == CurrentCompany.Firmnumber)
                    {
                        lnIgnoreFirm = 0;
                        lcFirmCode = CurrentCompany.Firmnumber;
                    }
                    else
                    {
                        lnIgnoreFirm = 1;
                        lcFirmCode = lnSegFirm.CUSERFIRMCODE;
                    }
                }
                else
                {
                    if (!lblNothSt)
                    {
                        lnIgnoreFirm = 1;
                        lcFirmCode = lnSegFirm.CUSERFIRMCODE;
                    }
                }

                // SelectedItem must be a FinancialSummarySC row, which is the type
                // loWebSrv_getFinancialsummaryCompleted loads.
                lccdAcTType = ((FinancialSummarySC)grConTrialBalance.SelectedItem).ACCTNAME;

                lcAcctCode = ((FinancialSummarySC)grConTrialBalance.SelectedItem).CODE;

                // The current column's field name, not the row, decides the date range below.
                string lnColu = grConTrialBalance.CurrentColumn.FieldName;

                FinanceScreen finall = new FinanceScreen(true);

                // Example: with the first pair of date columns current, both ends become lcTodt,
                // so the ledger covers that single day. The second pair uses lcLastweek and the
                // third lcYestdy. The fourth pair spans FinStartdate to FinEnddate, and any other
                // column keeps the editor range.
                if (lcReportType == A.CK.ZZ(165313))
                {
                    if (lnColu == A.CK.ZZ(165340) || lnColu == A.CK.ZZ(165363))
                    {
                        lnFrmDt = Convert.ToDateTime(lcTodt);
                        lnToDt = Convert.ToDateTime(lcTodt);
                    }
                    else if (lnColu == A.CK.ZZ(165386) || lnColu == A.CK.ZZ(165409))
                    {
                        lnFrmDt = Convert.ToDateTime(lcLastweek);
                        lnToDt = Convert.ToDateTime(lcLastweek);
                    }
                    else if (lnColu == A.CK.ZZ(165432) || lnColu == A.CK.ZZ(165455))
                    {
                        lnFrmDt = Convert.ToDateTime(lcYestdy);
                        lnToDt = Convert.ToDateTime(lcYestdy);
                    }
                    else if (lnColu == A.CK.ZZ(165478) || lnColu == A.CK.ZZ(165495))
                    {
                        lnFrmDt = Convert.ToDateTime(CurrentCompany.FinStartdate);
                        lnToDt = Convert.ToDateTime(CurrentCompany.FinEnddate);
                    }
                }
                // Outside the ZZ(165512) variant, only the two listed account codes clear the
                // exchange flag. Inside that variant it is always cleared.
                if (!lcReportType.Equals(A.CK.ZZ(165512)) && (lcAcctCode == A.CK.ZZ(110224) | lcAcctCode == A.CK.ZZ(110235)))
                {
                    lnExchangeFilter = 0;
                }
                else if (lcReportType.Equals(A.CK.ZZ(165512)))
                {
                    lnExchangeFilter = 0;
                }
                // IgnoreStartDate -1, IgnoreExchange 0, OnlyClient 1 and the sort text are the
                // same for every ledger opened from here.
                Model.FinancialGridFilter objFilterOfGrid = new Model.FinancialGridFilter()
                {
                    OOWNCODE = lcAcctCode,
                    FIBSACCT = lccdAcTType,
                    StartDate = lnFrmDt,
                    EndDate = lnToDt,
                    IgnoreFirmNumber = lnIgnoreFirm,
                    AngleSelection = lnAngle,
                    DataSessionID = lnSessionId,
                    strBackEnd = CurrentCompany.BackEnd,
                    strDbFalias = lcDbfAlias,
                    strMain = lcMainDbf,
                    strSub = string.Empty,
                    ExchangeName = lnFExchange,
                    BranchCode = lnFBranch,
                    FirmCodes = lcFirmCode,
                    IgnoreStartDate = -1,
                    IgnoreExchange = 0,
                    PerticularExchange = lnSegment,
                    PerticularBranch = lnBranch,
                    OnlyClient = 1,
                    SortingBy = A.CK.ZZ(19813)
                };

                // FillGridData is called only after the filter, dates, visibility settings,
                // criteria and exchange list are all set on the ledger.
                finall.objFilterOfGrid = objFilterOfGrid;
                finall.cboCompanies.Text = lcFirmCode;
                finall.dtFrom.Text = lnFrmDt.ToString(A.CK.ZZ(11361));
                finall.laySelectCri.Visibility = System.Windows.Visibility.Collapsed;
                finall.txtAccCode.IsReadOnly = true;
                finall.layoutItem10.Visibility = System.Windows.Visibility.Collapsed;
                finall.dtTo.Text = lnToDt.ToString(A.CK.ZZ(11361));
                finall.layAccDetails.DataContext = objFilterOfGrid;
                finall.txtAccCode.Visibility = System.Windows.Visibility.Collapsed;
                finall.ctxtAccCode.Visibility = System.Windows.Visibility.Visible;
                finall.ctxtAccCode.Text = lcAcctCode;
                finall.ctxtAccCode.IsReadOnly = true;

                FinanceFilterCriteria Obj = finall.objFilterCriteria;
                // EntireExchange follows chkAllExchWise: 1 when it is checked, and 0 when it is
                // unchecked or indeterminate.
                Obj.EntireExchange = chkAllExchWise.IsChecked == true ? 1 : 0;
                Obj.EntireOperation = 1;
                finall.listExchange = this.lstExchange;
                finall.FillGridData();
                finall._CurrActionControl = finall.navCrud;
                DXTabItem item = AddTabItem(finall, A.CK.ZZ(19830));
            }
        }

        /// <summary>
        /// Runs on the print dialog's OK and on the search button. It refuses to continue while the
        /// heading field is empty. Otherwise it picks lcIndiHedng from the leEachBlank text and the
        /// slcAccoDetails index, in three groups of three, then calls OptionSelect with a user
        /// state chosen by the output index.
        /// </summary>
        private void HandleOkButton()
        {
            if (scmFirstPeriodTbal.Text == string.Empty)
            {
                MyMessageBox mm = MyMessageHelper.ShowMessage(A.CK.ZZ(165539), null);
            }
            else
            {
                // Example: the second leEachBlank entry with details index 1 chooses ZZ(165625).
                // Any text other than the second and third entries falls through to the last
                // group.
                if (leEachBlank.Text == A.CK.ZZ(165084))
                {
                    if (slcAccoDetails.SelectedIndex == 0)
                    {
                        lcIndiHedng = A.CK.ZZ(165600);
                    }
                    else if (slcAccoDetails.SelectedIndex == 1)
                    {
                        lcIndiHedng = A.CK.ZZ(165625);
                    }
                    else if (slcAccoDetails.SelectedIndex == 2)
                    {
                        lcIndiHedng = A.CK.ZZ(165648);
                    }
                }
                else if (leEachBlank.Text == A.CK.ZZ(165099))
                {
                    if (slcAccoDetails.SelectedIndex == 0)
                    {
                        lcIndiHedng = A.CK.ZZ(165669);
                    }
                    else if (slcAccoDetails.SelectedIndex == 1)
                    {
                        lcIndiHedng = A.CK.ZZ(165698);
                    }
                    else if (slcAccoDetails.SelectedIndex == 2)
                    {
                        lcIndiHedng = A.CK.ZZ(165725);
                    }
                }
                else
                {
                    // This group uses separate ifs, but the indexes exclude each other, so at most
                    // one heading is chosen. An index outside 0 to 2 leaves lcIndiHedng from the
                    // previous run.
                    if (slcAccoDetails.SelectedIndex == 0)
                    {
                        lcIndiHedng = A.CK.ZZ(108275);
                    }
                    if (slcAccoDetails.SelectedIndex == 1)
                    {
                        lcIndiHedng = A.CK.ZZ(106820);
                    }
                    if (slcAccoDetails.SelectedIndex == 2)
                    {
                        lcIndiHedng = A.CK.ZZ(165750);
                    }
                }
                // Indexes 0 to 2 all send the ZZ(3723) user state, which OptionSelect routes to a
                // file request. Index 3 sends ZZ(96579), the preview request.
                if (cboOutPut.SelectedIndex == 0)
                {
                    OptionSelect(A.CK.ZZ(3723), A.CK.ZZ(3723));
                }
                else if (cboOutPut.SelectedIndex == 1)
                {
                    OptionSelect(A.CK.ZZ(3723), A.CK.ZZ(3714));
                }
                else if (cboOutPut.SelectedIndex == 2)
                {
                    OptionSelect(A.CK.ZZ(3723), A.CK.ZZ(96579));
                }
                else if (cboOutPut.SelectedIndex == 3)
                {
                    OptionSelect(A.CK.ZZ(96579), "");
                }
            }
        }

        /// <summary>
        /// Prepares the print dialog for the current variant. It sets DosReportName, the fixed
        /// heading text and which extra options are visible, then refills the pickers through
        /// GetOutputType. Variants not listed here, such as ZZ(168043), keep the DosReportName that
        /// ChangeOption set. The heading is made read-only here, and cboOutPut_SelectedIndexChanged
        /// unlocks it only for the second output choice.
        /// </summary>
        private void SetPrintOptions()
        {
            scmFirstPeriodTbal.IsReadOnly = true;
            if (lcReportType == A.CK.ZZ(165755))
            {
                DosReportName = A.CK.ZZ(165865);
                liEachBlank.Visibility = System.Windows.Visibility.Collapsed;
                chkBoxAccDetails.Visibility = System.Windows.Visibility.Collapsed;
                scmFirstPeriodTbal.Text = A.CK.ZZ(165872);
            }
            else if (lcReportType == A.CK.ZZ(2026))
            {
                DosReportName = A.CK.ZZ(165889);
                liEachBlank.Visibility = System.Windows.Visibility.Visible;
                chkBoxAccDetails.Visibility = System.Windows.Visibility.Visible;
                scmFirstPeriodTbal.Text = A.CK.ZZ(165896);
            }
            else if (lcReportType == A.CK.ZZ(165313) || lcReportType == A.CK.ZZ(165782))
            {
                // These two variants also show the sort picker and set their own par_region for
                // the preview.
                if (lcReportType == A.CK.ZZ(165313))
                {
                    DosReportName = A.CK.ZZ(165911);
                    scmFirstPeriodTbal.Text = A.CK.ZZ(165918);
                    par_region = A.CK.ZZ(165935);
                }
                else
                {
                    DosReportName = A.CK.ZZ(165952);
                    scmFirstPeriodTbal.Text = A.CK.ZZ(165959);
                    par_region = A.CK.ZZ(165976);
                }
                liEachBlank.Visibility = System.Windows.Visibility.Visible;
                grSortedBy.Visibility = System.Windows.Visibility.Visible;
            }
            else if (lcReportType == A.CK.ZZ(165809))
            {
                DosReportName = A.CK.ZZ(166005);
                liEachBlank.Visibility = System.Windows.Visibility.Visible;
                chkBoxAccDetails.Visibility = System.Windows.Visibility.Visible;
                scmFirstPeriodTbal.Text = A.CK.ZZ(166012);
            }
            else if (lcReportType == A.CK.ZZ(165512))
            {
                DosReportName = A.CK.ZZ(166027);
                liEachBlank.Visibility = System.Windows.Visibility.Visible;
                chkBoxAccDetails.Visibility = System.Windows.Visibility.Visible;
                scmFirstPeriodTbal.Text = A.CK.ZZ(166034);
            }
            else if (lcReportType == A.CK.ZZ(165836))
            {
                DosReportName = A.CK.ZZ(166049);
                liEachBlank.Visibility = System.Windows.Visibility.Collapsed;
                chkBoxAccDetails.Visibility = System.Windows.Visibility.Collapsed;
                scmFirstPeriodTbal.Text = A.CK.ZZ(166056);
            }
            Dispatcher.BeginInvoke((Action)(() => { cboOutPut.Focus(); }), null);
            // GetOutputType resets every picker to its default index each time the dialog opens,
            // so earlier choices do not carry over.
            GetOutputType();
        }

        /// <summary>
        /// Wires the action control. Refresh reloads the grid, export writes it to Excel, print
        /// opens the options dialog and info shows the shortcut grid. Each one returns true after
        /// its action.
        /// </summary>
        private void GetActionControl()
        {
            acTrialBalance.RefreshFunc = () => { RefreshControl(); return true; };
            acTrialBalance.ExportToExcelFunc = (() => { ExportControl(); return true; });
            acTrialBalance.PrintFunc = (() => { GridPrintSetting(); return true; });
            acTrialBalance.InfoFunc = (() => { MShortcutKeyGridClicked(); return true; });
        }

        /// <summary>
        /// Clears the grid, then requests rows with the ZZ(20879) user state. The summary
        /// completion handlers check for that value before loading rows.
        /// </summary>
        private void RefreshControl()
        {
            grConTrialBalance.ItemsSource = string.Empty;
            OptionSelect(A.CK.ZZ(20879), "");
        }

        /// <summary>
        /// Exports the grid to Excel with a title, a file path and a header line that describes the
        /// filters in force. Empty filter fields are replaced by default captions, and the firm
        /// uses cbcFirmName.Text when lcFirmFilter is set. Title and path come from DosReportName,
        /// so ChangeOption or SetPrintOptions must have run first. Nothing is exported while the
        /// grid has no items source.
        /// </summary>
        private void ExportControl()
        {
            string lnExchan = lcExchangeFilter == string.Empty ? A.CK.ZZ(68728) : lcExchangeFilter;
            string lnZon = lcZoneFilter == string.Empty ? A.CK.ZZ(96607) : lcZoneFilter;
            string lnRegio = lcRegionFilter == string.Empty ? A.CK.ZZ(96624) : lcRegionFilter;
            string lnBranc = lcBranchFilter == string.Empty ? A.CK.ZZ(96645) : lcBranchFilter;
            string lnProduc = lcProductFilter == string.Empty ? A.CK.ZZ(96666) : lcProductFilter;
            string lnFirm = lcFirmFilter == string.Empty ? A.CK.ZZ(96716) : cbcFirmName.Text;
            string cb_Y = cbcAll.IsChecked == true ? A.CK.ZZ(11352) : A.CK.ZZ(82958);
            string lnQuery = string.Empty;
            string ExportPath = string.Empty;
            string lntitle = string.Empty;
            string lnFrmDt = string.Empty;

            // A DosReportName that matches none of these leaves the title, path and leading text
            // empty, and the export still goes ahead.
            if (DosReportName == A.CK.ZZ(165865))
            {
                lnFrmDt = A.CK.ZZ(166084) + CurrentCompany.FinancialYear + A.CK.ZZ(11398);
                lntitle = A.CK.ZZ(166177);
                ExportPath = A.CK.ZZ(166210);
            }
            else if (DosReportName == A.CK.ZZ(165889))
            {
                // For this report, the authentication service also records an option-history
                // entry. The call is started without a completion handler.
                FenraTo.AuthenticationProxy.AuthenticationServiceClient loclient = ServiceFactory.CreateAuthenticationClient();
                loWebSer = loclient;
                loWebSer.OptionHistoryAsync(A.CK.ZZ(11663), A.CK.ZZ(166237), 200);
                lnFrmDt = A.CK.ZZ(166292) + CurrentCompany.FinancialYear + A.CK.ZZ(11398);
                lntitle = A.CK.ZZ(166391);
                ExportPath = A.CK.ZZ(166426);
            }
            else if (DosReportName == A.CK.ZZ(165911))
            {
                lnFrmDt = A.CK.ZZ(166455) + CurrentCompany.FinancialYear + A.CK.ZZ(11398);
                lntitle = A.CK.ZZ(166576);
                ExportPath = A.CK.ZZ(166621);
            }
            else if (DosReportName == A.CK.ZZ(166005))
            {
                lnFrmDt = A.CK.ZZ(166660) + CurrentCompany.FinancialYear + A.CK.ZZ(11398);
                lntitle = A.CK.ZZ(166763);
                ExportPath = A.CK.ZZ(166802);
            }
            else if (DosReportName == A.CK.ZZ(165952))
            {
                lnFrmDt = A.CK.ZZ(166835) + CurrentCompany.FinancialYear + A.CK.ZZ(11398);
                lntitle = A.CK.ZZ(166948);
                ExportPath = A.CK.ZZ(166987);
            }
            else if (DosReportName == A.CK.ZZ(166027))
            {
                lnFrmDt = A.CK.ZZ(167020) + CurrentCompany.FinancialYear + A.CK.ZZ(11398);
                lntitle = A.CK.ZZ(167137);
                ExportPath = A.CK.ZZ(167178);
            }
            else if (DosReportName == A.CK.ZZ(166077))
            {
                lnFrmDt = A.CK.ZZ(167213) + CurrentCompany.FinancialYear + A.CK.ZZ(11398);
                lntitle = A.CK.ZZ(167302);
                ExportPath = A.CK.ZZ(167335);
            }
            else if (DosReportName == A.CK.ZZ(166049))
            {
                lnFrmDt = A.CK.ZZ(167372) + CurrentCompany.FinancialYear + A.CK.ZZ(11398);
                lntitle = A.CK.ZZ(167457);
                ExportPath = A.CK.ZZ(167486);
            }


            // Example: with every filter empty, the header is the leading text, the From and To
            // display texts, then the default caption for exchange, zone, region, branch, product
            // and firm, and finally the marker chosen by cbcAll.
            lnQuery = lnFrmDt + A.CK.ZZ(167519) + dtFrom.DisplayText + A.CK.ZZ(71291) + dtTo.DisplayText + A.CK.ZZ(77871) + lnExchan + A.CK.ZZ(98209) + lnZon + A.CK.ZZ(98232) + lnRegio + A.CK.ZZ(98259) + lnBranc + A.CK.ZZ(98286) + lnProduc + A.CK.ZZ(98364) + lnFirm + A.CK.ZZ(167532) + cb_Y;


            string sheetTitle = A.CK.ZZ(71085);
            string sheetname = A.CK.ZZ(11882);

            if (grConTrialBalance.ItemsSource != null)
            {
                // ShowTimer is set around the export call, so the busy indicator shows while it
                // runs.
                base.ShowTimer = true;
                string Action = ExportToExcel.ExportDataGrid(grConTrialBalance, lntitle, ExportPath, lnQuery, CurrentCompany.Companyname, sheetTitle, sheetname, AppResources.XLVersion, 0, null);
                base.ShowTimer = false;
            }
            else
            {
                MyMessageHelper.ShowMessage(A.CK.ZZ(78112), null);
            }
        }

        /// <summary>
        /// Opens the print options as a modal window. Its content is grPanel and its action control
        /// is acPrintOptions, so OK leads to HandleOkButton. The ZZ(167563) variant gets no dialog.
        /// ShowDialog blocks until the window closes.
        /// </summary>
        private void GridPrintSetting()
        {
            if (lcReportType != A.CK.ZZ(167563))
            {
                SetPrintOptions();
                dxNetPrint = new MyDxWindow();
                dxNetPrint.Title = base.Title + A.CK.ZZ(98487);
                dxNetPrint.Top = 0;
                dxNetPrint.Left = 0;
                dxNetPrint.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dxNetPrint.ResizeMode = System.Windows.ResizeMode.NoResize;
                dxNetPrint.SizeToContent = SizeToContent.WidthAndHeight;
                dxNetPrint.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                dxNetPrint.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                dxNetPrint.Content = grPanel;
                dxNetPrint._CurrActionControl = acPrintOptions;

                dxNetPrint.ShowDialog();

                dxNetPrint.Closed += (Sender, Res) =>
                {
                    dxNetPrint = null;
                };
            }
        }

        /// <summary>
        /// Maps a variant string to the grid view's ReportCode and to DosReportName. The two date
        /// variants also get the sort picker refilled, with the third entry preselected, and their
        /// own par_region label. A null or unmatched option changes nothing.
        /// </summary>
        public void ChangeOption(string OptionType)
        {
            if (OptionType != null)
            {
                if (OptionType == A.CK.ZZ(165755))
                {
                    grVwTrialBalanceView.ReportCode = A.CK.ZZ(165865);
                    DosReportName = A.CK.ZZ(165865);
                }
                else if (OptionType == A.CK.ZZ(2026))
                {
                    grVwTrialBalanceView.ReportCode = A.CK.ZZ(165889);
                    DosReportName = A.CK.ZZ(165889);
                }
                else if (OptionType == A.CK.ZZ(165313) || OptionType == A.CK.ZZ(165782))
                {
                    grSortedBy.Visibility = System.Windows.Visibility.Visible;
                    List<tblld> cmboSortedBy = new List<tblld>();

                    cmboSortedBy.Add(new tblld { Str2 = A.CK.ZZ(165118) });
                    cmboSortedBy.Add(new tblld { Str2 = A.CK.ZZ(165143) });
                    cmboSortedBy.Add(new tblld { Str2 = A.CK.ZZ(165182) });

                    cboSortedBy.ValueMember = A.CK.ZZ(12607);
                    cboSortedBy.DisplayMember = A.CK.ZZ(12607);
                    cboSortedBy.SelectedIndex = 2;
                    cboSortedBy.ItemsSource = cmboSortedBy;

                    if (OptionType == A.CK.ZZ(165313))
                    {
                        grVwTrialBalanceView.ReportCode = A.CK.ZZ(165911);
                        par_region = A.CK.ZZ(165935);
                        DosReportName = A.CK.ZZ(165911);
                    }
                    else
                    {
                        grVwTrialBalanceView.ReportCode = A.CK.ZZ(165952);
                        par_region = A.CK.ZZ(165976);
                        DosReportName = A.CK.ZZ(165952);
                    }
                }
                else if (OptionType == A.CK.ZZ(165809))
                {
                    grVwTrialBalanceView.ReportCode = A.CK.ZZ(166005);
                    DosReportName = A.CK.ZZ(166005);
                }
                else if (OptionType == A.CK.ZZ(165512))
                {
                    grVwTrialBalanceView.ReportCode = A.CK.ZZ(166027);
                    DosReportName = A.CK.ZZ(166027);
                }
                else if (OptionType == A.CK.ZZ(168043))
                {
                    grVwTrialBalanceView.ReportCode = A.CK.ZZ(166077);
                    DosReportName = A.CK.ZZ(166077);
                }
                else if (OptionType == A.CK.ZZ(165836))
                {
                    grVwTrialBalanceView.ReportCode = A.CK.ZZ(166049);
                    DosReportName = A.CK.ZZ(166049);
                }
            }
        }

        /// <summary>
        /// Sets the initial state. The filter pickers start disabled except the firm picker. The
        /// date range defaults to the financial year, or runs to the system date for the two date
        /// variants, and ChangeOption sets the report code. The method then asks the main report
        /// service for the lookup lists. The completion handler binds them by container position: 0
        /// exchanges, 1 branches, 2 products, 3 regions, 4 zones, 5 firms.
        /// </summary>
        protected void FillDetails()
        {
            cbcFExch.IsEnabled = false;
            cbcLegPop.IsEnabled = false;
            leBranch.IsEnabled = false;
            cbcZone.IsEnabled = false;
            leRegion.IsEnabled = false;
            cbcFirmName.IsEnabled = true;
            // The exchange-reference variant shows its exchange-reference group and hides the
            // index and segment groups.
            if (lcReportType == A.CK.ZZ(168043))
            {
                grExchRef.Visibility = System.Windows.Visibility.Visible;
                grIndex.Visibility = System.Windows.Visibility.Collapsed;
                grSegmentWise.Visibility = System.Windows.Visibility.Collapsed;
            }

            dtFrom.EditValue = DateTime.Parse(CurrentCompany.FinStartdate);

            if (lcReportType == A.CK.ZZ(165313) | lcReportType == A.CK.ZZ(165782))
            {
                dtTo.EditValue = DateTime.Parse(CurrentCompany.sysDate);
            }
            else
            {
                dtTo.EditValue = DateTime.Parse(CurrentCompany.FinEnddate);
            }

            ChangeOption(lcReportType);

            loWebSrv = ServiceFactory.CreateMainReportClient();
            loWebSrv.getTrialBalanceDetailsAsync(lcReportType);
            // FillDetails is called only from the constructor, so this handler is attached once
            // per instance.
            loWebSrv.getTrialBalanceDetailsCompleted += (src, e) =>
            {
                List<ListContainer> consolidatedDataContainer = null;

                // Lists are bound only when the error check passes and the result unpacks. On
                // either failure the pickers stay empty, but the zone PopupClosed handler below is
                // still attached.
                if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ListContainer>>(e.Result, e.Error, out consolidatedDataContainer))
                {

                    //for exchange refference
                    if (lcReportType == A.CK.ZZ(168043))
                    {
                        // Execute is called twice on the same item: one result goes to the picker
                        // and one is kept in the field. An empty list would fail at the .CODE
                        // read.
                        lcboExchange.ItemsSource = DeCompressor.Execute<List<ExchangeMaster>>(consolidatedDataContainer[0].ListItem);
                        lstExchange = DeCompressor.Execute<List<ExchangeMaster>>(consolidatedDataContainer[0].ListItem);
                        lcboExchange.Text = lstExchange.FirstOrDefault().CODE;
                    }
                    else
                    {
                        //Exchange
                        cbcFExch.ItemsSource = DeCompressor.Execute<List<ExchangeMaster>>(consolidatedDataContainer[0].ListItem);
                        cbcFExch.DisplayMember = A.CK.ZZ(12577);
                        cbcFExch.ValueMember = A.CK.ZZ(12577);
                        cbcFExch.SelectedIndex = 0;
                        cbcFExch.SelectAllItems();
                    }
                    //Branch
                    leBranch.ItemsSource = DeCompressor.Execute<List<GetBranchMaster>>(consolidatedDataContainer[1].ListItem);
                    LstBranch = DeCompressor.Execute<List<GetBranchMaster>>(consolidatedDataContainer[1].ListItem);
                    // leBranch shows the first branch code before every branch is selected. The
                    // region picker below follows the same steps.
                    leBranch.Text = LstBranch.FirstOrDefault().BRANCHCODE;
                    leBranch.SelectAllItems();

                    //Product
                    cbcLegPop.ItemsSource = DeCompressor.Execute<List<ProductMaster>>(consolidatedDataContainer[2].ListItem);
                    cbcLegPop.DisplayMember = A.CK.ZZ(66215);
                    cbcLegPop.ValueMember = A.CK.ZZ(66254);

                    cbcLegPop.SelectedIndex = 0;
                    cbcLegPop.SelectAllItems();

                    //Region
                    leRegion.ItemsSource = DeCompressor.Execute<List<GetRegionMaster>>(consolidatedDataContainer[3].ListItem);
                    lstRegion = DeCompressor.Execute<List<GetRegionMaster>>(consolidatedDataContainer[3].ListItem);
                    leRegion.Text = lstRegion.FirstOrDefault().CROCODE;
                    leRegion.SelectAllItems();
                    //Zone
                    cbcZone.ItemsSource = DeCompressor.Execute<List<GetZonalMaster>>(consolidatedDataContainer[4].ListItem);
                    lstZone = DeCompressor.Execute<List<GetZonalMaster>>(consolidatedDataContainer[4].ListItem);
                    cbcZone.SelectedIndexChanged += cbcZone_SelectedIndexChanged;

                    cbcZone.DisplayMember = A.CK.ZZ(107816);
                    cbcZone.ValueMember = A.CK.ZZ(107831);

                    cbcZone.SelectAllItems();

                    //Firm type
                    cbcFirmName.ItemsSource = DeCompressor.Execute<List<FirmMasterEntity>>(consolidatedDataContainer[5].ListItem);

                    //set login user value
                    List<FirmMasterEntity> frmmmasers = (List<FirmMasterEntity>)cbcFirmName.ItemsSource;
                    // Selects the firm whose code matches the logged-in firm number. If several
                    // match, the last one wins. If none match, the picker keeps its default.
                    for (int iFirmCnt = 0; iFirmCnt <= frmmmasers.Count - 1; iFirmCnt++)
                    {
                        if (frmmmasers[iFirmCnt].CUSERFIRMCODE.ToString() == CurrentCompany.Firmnumber)
                        {
                            cbcFirmName.SelectedIndex = iFirmCnt;
                        }
                    }
                    if (lcReportType == A.CK.ZZ(165836))
                    {
                        chkAllFirms.IsChecked = true;
                        cbcFirmName.IsEnabled = false;
                        cbcFirmName.SelectAllItems();// if firm summary all firms are to be taken so set as selected
                    }

                }

                cbcZone.PopupClosed += new DevExpress.Xpf.Editors.ClosePopupEventHandler(cbcZone_PopupClosed);
            };

            DelayedExecutionExtension.DelayedExecute(this, () =>
            {
                bool lblnFcs = chkZone.Focus();
            });

            chkZone.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Orange);

        }

        #region TextBoxes key handling method
        /// <summary>
        /// Walks the visual tree depth-first and yields every descendant of type T, each parent
        /// before its children. d itself is not included, and only controls already in the visual
        /// tree are found.
        /// </summary>
        public IEnumerable<T> GetChildren<T>(DependencyObject d) where T : DependencyObject
        {
            int count = VisualTreeHelper.GetChildrenCount(d);
            for (int index = 0; index < count; index = index + 1)
            {
                DependencyObject child = VisualTreeHelper.GetChild(d, index);

                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T childOfChild in GetChildren<T>(child))
                {
                    yield return childOfChild;
                }
            }
        }
        /// <summary>
        /// Disables input controls under RctBaseLayout by name prefix, one kind at a time: check
        /// boxes (except the one named control), lookups, combo boxes, then date editors. The first
        /// unnamed control of any kind ends the whole method, so the kinds after it are left as
        /// they were. Named controls need at least three characters, or two for lookups, or
        /// Substring throws.
        /// </summary>
        public void TextDisable()
        {
            var lchkboxes = this.GetChildren<DevExpress.Xpf.Editors.CheckEdit>(RctBaseLayout);
            foreach (var x in lchkboxes)
            {
                if (string.IsNullOrWhiteSpace(x.Name))
                {
                    return;
                }
                if (x.Name.Substring(0, 3) == A.CK.ZZ(107077) && x.Name.ToString() != A.CK.ZZ(107110))
                    x.IsEnabled = false;
            }
            var llookup = this.GetChildren<DevExpress.Xpf.Grid.LookUp.LookUpEdit>(RctBaseLayout);
            foreach (var x in llookup)
            {
                if (string.IsNullOrWhiteSpace(x.Name))
                {
                    return;
                }
                if (x.Name.Substring(0, 2) == A.CK.ZZ(107084)) x.IsEnabled = false;
            }
            var lcombox = this.GetChildren<DevExpress.Xpf.Editors.ComboBoxEdit>(RctBaseLayout);
            foreach (var x in lcombox)
            {
                if (string.IsNullOrWhiteSpace(x.Name))
                {
                    return;
                }

                if (x.Name.Substring(0, 3) == A.CK.ZZ(107089)) x.IsEnabled = false;
            }

            var ldateedit = this.GetChildren<DevExpress.Xpf.Editors.DateEdit>(RctBaseLayout);
            foreach (var x in ldateedit)
            {
                if (string.IsNullOrWhiteSpace(x.Name))
                {
                    return;
                }
                if (x.Name.Substring(0, 3) == A.CK.ZZ(107096)) x.IsEnabled = false;
            }
        }

        /// <summary>
        /// Re-enables check boxes and lookups with the same prefixes and the same exception as
        /// TextDisable, plus cboSortedBy, with the same early return on an unnamed control. Callers
        /// then run CheckEditClick, which sets the filter pickers and date editors from the flags.
        /// </summary>
        public void TextEnable()
        {
            var chkboxes = this.GetChildren<DevExpress.Xpf.Editors.CheckEdit>(RctBaseLayout);
            foreach (var x in chkboxes)
            {
                if (string.IsNullOrWhiteSpace(x.Name))
                {
                    return;
                }
                if (x.Name.Substring(0, 3) == A.CK.ZZ(107077))
                    if (x.Name.ToString() != A.CK.ZZ(107110))
                        x.IsEnabled = true;
            }
            var llookup = this.GetChildren<DevExpress.Xpf.Grid.LookUp.LookUpEdit>(RctBaseLayout);
            foreach (var x in llookup)
            {

                if (string.IsNullOrWhiteSpace(x.Name))
                {
                    return;
                }
                if (x.Name.Substring(0, 2) == A.CK.ZZ(107084)) x.IsEnabled = true;
            }
            cboSortedBy.IsEnabled = true;
        }

        /// <summary>
        /// Switches all print-option pickers together. OptionSelect turns them off when a request
        /// starts, and each completion handler turns them back on.
        /// </summary>
        public void DosOptionEnable(bool flag)
        {
            cboOutPut.IsEnabled = flag;
            scmFirstPeriodTbal.IsEnabled = flag;
            nmrPageno.IsEnabled = flag;
            cboSortedBy.IsEnabled = flag;
            slcAccoDetails.IsEnabled = flag;
            leEachBlank.IsEnabled = flag;
            chkBoxAccDetails.IsEnabled = flag;
        }

        #endregion


        void grConTrialBalance_KeyUp(object sender, KeyEventArgs e)
        {
            // F9 in the grid opens the ledger for the focused row, the same as a double-click.
            if (e.Key.Equals(Key.F9))
            {
                OpenLedgerForSelectedRow();
            }
        }

        private void Form_Keydown(object sender, KeyEventArgs e)
        {
            // K hides the shortcut help grid that the info action shows.
            switch (e.Key)
            {
                case Key.K:
                    ShowShortcutKeyInfo = false;
                    break;
            }
        }

        private void butSearch_Click(object sender, MouseButtonEventArgs e)
        {
            // The search button runs the same path as the print dialog's OK.
            HandleOkButton();
        }

        /// <summary>
        /// An empty zone selection is refused: a message shows, the region and branch texts are
        /// cleared and focus returns to the zone picker. Otherwise the zone, region and branch
        /// pickers are passed to DataSelection.
        /// </summary>
        void cbcZone_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            if (cbcZone.Text == string.Empty)
            {
                MyMessageBox mm = MyMessageHelper.ShowMessage(A.CK.ZZ(177765), null);
                leRegion.Text = string.Empty;
                leBranch.Text = string.Empty;
                this.cbcZone.Focus();
            }
            else
            {

                DataSelection.cbcZone_PopupClosed(sender, e, leRegion, leBranch, cbcZone);

            }
        }

        void leRegion_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            // The region and branch popups pass the pickers and the full master lists kept by
            // FillDetails to DataSelection.
            DataSelection.leRegionPopupClosed(leBranch, leRegion, LstBranch, lstRegion);
        }

        void leBranch_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            DataSelection.leBranchPopupClosed(leBranch, leRegion, LstBranch);
        }

        void cbcZone_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            DataSelection.cbcZoneSelectedValue(cbcZone, leRegion, lstRegion, LstBranch, leBranch, lstZone);
        }

        /// <summary>
        /// Checked locks the branch picker and clears its flag, and CheckEditClick reapplies this
        /// state after each request. Unchecked does the reverse.
        /// </summary>
        void chkBranch_Checked(object sender, RoutedEventArgs e)
        {
            leBranch.IsEnabled = false;

            lblOnly_selected_for_Branch = false;
        }
        void chkBranch_Unchecked(object sender, RoutedEventArgs e)
        {
            leBranch.IsEnabled = true;

            lblOnly_selected_for_Branch = true;
        }

        /// <summary>
        /// Checked locks the exchange picker, selects every item and clears lblAllExch. Unchecking
        /// re-enables the picker and sets lblAllExch, which OpenLedgerForSelectedRow reads to pass
        /// the chosen exchanges.
        /// </summary>
        void chkExchange_Checked(object sender, RoutedEventArgs e)
        {
            cbcFExch.IsEnabled = false;
            lblAllExch = false;
            this.cbcFExch.SelectAllItems();
        }

        void chkExchange_Unchecked(object sender, RoutedEventArgs e)
        {
            cbcFExch.IsEnabled = true;
            lblAllExch = true;
        }

        /// <summary>
        /// The product and zone checkboxes follow the same pattern: checked locks the picker,
        /// selects every item and clears the flag.
        /// </summary>
        void chkProduct_Checked(object sender, RoutedEventArgs e)
        {
            cbcLegPop.IsEnabled = false;
            lblAllProd = false;
            this.cbcLegPop.SelectAllItems();
        }

        void chkProduct_Unchecked(object sender, RoutedEventArgs e)
        {
            cbcLegPop.IsEnabled = true;
            lblAllProd = true;
        }

        void chkZone_Checked(object sender, RoutedEventArgs e)
        {
            cbcZone.IsEnabled = false;
            lblAllZone = false;
            this.cbcZone.SelectAllItems();
        }

        void chkZone_Unchecked(object sender, RoutedEventArgs e)
        {
            cbcZone.IsEnabled = true;
            lblAllZone = true;
        }
        /// <summary>
        /// Checked locks the region picker, clears each region's NSelect flag and refills the
        /// branch picker with the branches of every region. The assignment inside the loop runs
        /// once per region, so after the last region leBranch holds all collected branches. It
        /// shows the first branch code, or the first region code when no branch matched. Example:
        /// region R1 with B1 and B2, plus region R2 with none, ends with items B1 and B2 and the
        /// text B1.
        /// </summary>
        void chkRegion_Checked(object sender, RoutedEventArgs e)
        {
            leRegion.IsEnabled = false;
            lblOnly_selected_for_Region = false;

            var obj = leRegion.ItemsSource;
            // obj.ToString() needs a non-null items source, which the FillDetails completion
            // handler supplies.
            if (!string.IsNullOrWhiteSpace(obj.ToString()))
            {
                List<GetBranchMaster> lstBranch = new List<GetBranchMaster>();
                foreach (var item in obj as IEnumerable<GetRegionMaster>)
                {
                    item.NSelect = false;
                    lstBranch.AddRange(LstBranch.Where<GetBranchMaster>(branch => branch.CROCODE == item.CROCODE).ToList<GetBranchMaster>());
                    leBranch.ItemsSource = lstBranch;
                    leBranch.Text = lstBranch.Count > 0 ? lstBranch.First<GetBranchMaster>().BRANCHCODE : lstRegion.FirstOrDefault<GetRegionMaster>().CROCODE;

                }
            }

        }
        void chkRegion_Unchecked(object sender, RoutedEventArgs e)
        {
            leRegion.IsEnabled = true;
            lblOnly_selected_for_Region = true;

        }

        private void grVwTrialBalanceView_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            OpenLedgerForSelectedRow();
        }

        private void grVwTrialBalanceView_KeyDown(object sender, KeyEventArgs e)
        {
            IsDowbleRowClicked = true;
        }

        private void grVwTrialBalanceView_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter opens the ledger only after some key-down has reached the view (see
            // IsDowbleRowClicked).
            if (e.Key == Key.Return & IsDowbleRowClicked)
                OpenLedgerForSelectedRow();
        }

        /// <summary>
        /// Adjusts the print dialog for the chosen output. Index 0 sets one report format and locks
        /// the page number and heading. Index 1 sets the other format and unlocks both. Indexes 2
        /// and 3 lock them and leave lcReportFormat as it was. Example: choosing 1 and then 2 keeps
        /// the ZZ(3714) format for the file request that index 2 makes.
        /// </summary>
        void cboOutPut_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (cboOutPut.SelectedIndex == 0 || cboOutPut.SelectedIndex == 1 || cboOutPut.SelectedIndex == 2 || cboOutPut.SelectedIndex == 3)
            {
                if (cboOutPut.SelectedIndex == 0)
                {
                    lcReportFormat = A.CK.ZZ(3723);
                    liPageNo.IsEnabled = false;
                    nmrPageno.IsEnabled = false;
                    scmFirstPeriodTbal.IsReadOnly = true;
                }
                else if (cboOutPut.SelectedIndex == 1)
                {
                    lcReportFormat = A.CK.ZZ(3714);
                    liPageNo.IsEnabled = true;
                    nmrPageno.IsEnabled = true;
                    scmFirstPeriodTbal.IsReadOnly = false;
                }
                else
                {
                    liPageNo.IsEnabled = false;
                    nmrPageno.IsEnabled = false;
                    scmFirstPeriodTbal.IsReadOnly = true;
                }
            }
        }

        private void leExchRef_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            // The exchange-reference popup recomputes the six exchange codes and the picker text.
            ExchSelection();
        }


        private void TrialBalanceFile_Opened(object sender, EventArgs e)
        {
            // Focus on the output picker is deferred, so it lands once the popup is open.
            DelayedExecutionExtension.DelayedExecute(this, () =>
            {
                bool lblnFcs = cboOutPut.Focus();
            });
        }

        /// <summary>
        /// Handles the preview request for the single-firm variants. It detaches itself, stops the
        /// busy indicator and re-enables the print options. On success it builds a
        /// ReportPreviewModel whose parameters carry the heading texts, company details, filter
        /// captions and the file name from the result. Zone, region and branch lists with more than
        /// two comma-separated entries are cut down to the first three plus a suffix.
        /// </summary>
        void loRptSrv_getFinancialsummaryCompleted(object sender, FenraTo.ReportDataProxy.getFinancialsummaryCompletedEventArgs e)
        {
            loRptSrv.getFinancialsummaryCompleted -= new EventHandler<FenraTo.ReportDataProxy.getFinancialsummaryCompletedEventArgs>(loRptSrv_getFinancialsummaryCompleted);
            base.ShowTimer = false;
            DosOptionEnable(true);
            // The result's file name has one substring replaced, then goes into the file-name
            // parameter through a fixed format.
            string Zip1 = System.Convert.ToString(e.Result.ZipName).Replace(A.CK.ZZ(19922), A.CK.ZZ(19417));

            string lnExchan = lcExchangeFilter == string.Empty ? A.CK.ZZ(68728) : lcExchangeFilter;
            // Example: the zone filter "Z1,Z2,Z3,Z4" splits into four parts and becomes Z1, Z2 and
            // Z3 joined by the separator, plus the suffix. Exactly three parts also get the
            // suffix, and "Z1,Z2" stays as it is. An empty filter splits into one empty part and
            // later becomes the default caption.
            string[] znSplit = lcZoneFilter.Split(',');
            List<string> lcZone = new List<string>(znSplit);
            string lcZoneRpt = string.Empty;

            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                if (lcZone.Count > 2)
                {
                    lcZoneRpt = znSplit[0] + A.CK.ZZ(3337) + znSplit[1] + A.CK.ZZ(3337) + znSplit[2] + A.CK.ZZ(68753);
                }
                else
                {
                    lcZoneRpt = lcZoneFilter;
                }
                string[] rgSplit = lcRegionFilter.Split(',');
                List<string> lcRegio = new List<string>(rgSplit);
                string lcRegionRpt = string.Empty;
                if (lcRegio.Count > 2)
                {
                    lcRegionRpt = rgSplit[0] + A.CK.ZZ(3337) + rgSplit[1] + A.CK.ZZ(3337) + rgSplit[2] + A.CK.ZZ(68753);
                }
                else
                {
                    lcRegionRpt = lcRegionFilter;
                }

                string[] brnchSplit = lcBranchFilter.Split(',');
                List<string> lcBranc = new List<string>(brnchSplit);
                string lcBranchRpt = string.Empty;
                if (lcBranc.Count > 2)
                {
                    lcBranchRpt = brnchSplit[0] + A.CK.ZZ(3337) + brnchSplit[1] + A.CK.ZZ(3337) + brnchSplit[2] + A.CK.ZZ(68753);
                }
                else
                {
                    lcBranchRpt = lcBranchFilter;
                }

                string lnZon = lcZoneFilter == string.Empty ? A.CK.ZZ(96607) : lcZoneRpt;
                string lnRegio = lcRegionFilter == string.Empty ? A.CK.ZZ(96624) : lcRegionRpt;
                string lnBranc = lcBranchFilter == string.Empty ? A.CK.ZZ(96645) : lcBranchRpt;
                string lnProduc = lcProductFilter == string.Empty ? A.CK.ZZ(96666) : lcProductFilter;
                string lnFirm = lcFirmFilter == string.Empty ? A.CK.ZZ(96716) : lcFirmFilter;

                ReportPreviewModel model = new ReportPreviewModel
                {
                    ReportName = A.CK.ZZ(177816),
                    ServiceClientFactory = ReportServiceFactory.Instance
                };

                //Needed for export.
                model.Parameters[A.CK.ZZ(107683)].Value = par_region;
                model.Parameters[A.CK.ZZ(107362)].Value = DosReportName;
                model.Parameters[A.CK.ZZ(19992)].Value = CurrentCompany.Companyname;
                model.Parameters[A.CK.ZZ(69460)].Value = CurrentCompany.FinancialYear;
                model.Parameters[A.CK.ZZ(69629)].Value = lnExchan;
                model.Parameters[A.CK.ZZ(107437)].Value = lnZon;
                model.Parameters[A.CK.ZZ(107450)].Value = lnRegio;
                model.Parameters[A.CK.ZZ(107467)].Value = lnBranc;
                model.Parameters[A.CK.ZZ(70090)].Value = lnProduc;
                model.Parameters[A.CK.ZZ(107636)].Value = lnFirm;
                model.Parameters[A.CK.ZZ(69650)].Value = dtFrom.DisplayText;
                model.Parameters[A.CK.ZZ(69673)].Value = dtTo.DisplayText;
                model.Parameters[A.CK.ZZ(69570)].Value = string.Format(A.CK.ZZ(21459), Zip1);
                model.Parameters[A.CK.ZZ(69491)].Value = CurrentCompany.address1;
                model.Parameters[A.CK.ZZ(69514)].Value = CurrentCompany.address2;

                // This handler re-enables the inputs only inside the success branch.
                TextEnable();
                CheckEditClick();
                //block for progress bar
                ReportProgressBar.ShowReport(model, this, "");
            }

        }

        /// <summary>
        /// Multi-firm counterpart of the preview handler. It shortens the filter captions the same
        /// way, adds four firm-caption parameters and joins the two address lines into one
        /// parameter. The inputs are re-enabled only on success.
        /// </summary>
        void loRptSrv_getMultiFirmTrialCompleted(object sender, FenraTo.ReportDataProxy.getMultiFirmTrialCompletedEventArgs e)
        {
            base.ShowTimer = false;
            DosOptionEnable(true);
            string Zip1 = System.Convert.ToString(e.Result.ZipName).Replace(A.CK.ZZ(19922), A.CK.ZZ(19417));

            string lnExchan = lcExchangeFilter == string.Empty ? A.CK.ZZ(68728) : lcExchangeFilter;
            string[] znSplit = lcZoneFilter.Split(',');
            List<string> lcZone = new List<string>(znSplit);
            string lcZoneRpt = string.Empty;

            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                if (lcZone.Count > 2)
                {
                    lcZoneRpt = znSplit[0] + A.CK.ZZ(3337) + znSplit[1] + A.CK.ZZ(3337) + znSplit[2] + A.CK.ZZ(68753);
                }
                else
                {
                    lcZoneRpt = lcZoneFilter;
                }
                string[] rgSplit = lcRegionFilter.Split(',');
                List<string> lcRegio = new List<string>(rgSplit);
                string lcRegionRpt = string.Empty;
                if (lcRegio.Count > 2)
                {
                    lcRegionRpt = rgSplit[0] + A.CK.ZZ(3337) + rgSplit[1] + A.CK.ZZ(3337) + rgSplit[2] + A.CK.ZZ(68753);
                }
                else
                {
                    lcRegionRpt = lcRegionFilter;
                }

                string[] brnchSplit = lcBranchFilter.Split(',');
                List<string> lcBranc = new List<string>(brnchSplit);
                string lcBranchRpt = string.Empty;
                if (lcBranc.Count > 2)
                {
                    lcBranchRpt = brnchSplit[0] + A.CK.ZZ(3337) + brnchSplit[1] + A.CK.ZZ(3337) + brnchSplit[2] + A.CK.ZZ(68753);
                }
                else
                {
                    lcBranchRpt = lcBranchFilter;
                }

                string lnZon = lcZoneFilter == string.Empty ? A.CK.ZZ(96607) : lcZoneRpt;
                string lnRegio = lcRegionFilter == string.Empty ? A.CK.ZZ(96624) : lcRegionRpt;
                string lnBranc = lcBranchFilter == string.Empty ? A.CK.ZZ(96645) : lcBranchRpt;
                string lnProduc = lcProductFilter == string.Empty ? A.CK.ZZ(96666) : lcProductFilter;
                string lnFirm = lcFirmFilter == string.Empty ? A.CK.ZZ(96716) : lcFirmFilter;
                // All four choices depend only on whether par_fshortname is blank. If it is, every
                // caption takes its default. Otherwise each takes its own FirmHeading field.
                string lcFirstFirm = string.IsNullOrWhiteSpace(par_fshortname) ? A.CK.ZZ(168939) : par_fshortname;
                string lcSecondFirm = string.IsNullOrWhiteSpace(par_fshortname) ? A.CK.ZZ(168952) : par_lshortname;
                string lcThirdFirm = string.IsNullOrWhiteSpace(par_fshortname) ? A.CK.ZZ(168965) : par_fcommanname;
                string lcFourthFirm = string.IsNullOrWhiteSpace(par_fshortname) ? A.CK.ZZ(168978) : par_lcommanname;

                ReportPreviewModel model = new ReportPreviewModel
                {
                    ReportName = A.CK.ZZ(168991),
                    ServiceClientFactory = ReportServiceFactory.Instance
                };

                model.Parameters[A.CK.ZZ(107683)].Value = par_region;
                model.Parameters[A.CK.ZZ(107362)].Value = DosReportName;
                model.Parameters[A.CK.ZZ(19992)].Value = CurrentCompany.Companyname;
                model.Parameters[A.CK.ZZ(69460)].Value = CurrentCompany.FinancialYear;
                model.Parameters[A.CK.ZZ(69629)].Value = lnExchan;
                model.Parameters[A.CK.ZZ(107437)].Value = lnZon;
                model.Parameters[A.CK.ZZ(107450)].Value = lnRegio;
                model.Parameters[A.CK.ZZ(107467)].Value = lnBranc;
                model.Parameters[A.CK.ZZ(70090)].Value = lnProduc;
                model.Parameters[A.CK.ZZ(107636)].Value = lnFirm;
                model.Parameters[A.CK.ZZ(69650)].Value = dtFrom.DisplayText;
                model.Parameters[A.CK.ZZ(69673)].Value = dtTo.DisplayText;
                model.Parameters[A.CK.ZZ(69570)].Value = string.Format(A.CK.ZZ(21459), Zip1);
                model.Parameters[A.CK.ZZ(69491)].Value = CurrentCompany.address1 + A.CK.ZZ(3792) + CurrentCompany.address2;
                model.Parameters[A.CK.ZZ(169042)].Value = A.CK.ZZ(169067) + lcFirstFirm;
                model.Parameters[A.CK.ZZ(169082)].Value = A.CK.ZZ(169067) + lcSecondFirm;
                model.Parameters[A.CK.ZZ(169107)].Value = A.CK.ZZ(169067) + lcThirdFirm;
                model.Parameters[A.CK.ZZ(169132)].Value = A.CK.ZZ(169067) + lcFourthFirm;

                TextEnable();
                CheckEditClick();
                ReportProgressBar.ShowReport(model, this, "");
            }
        }

        /// <summary>
        /// Finishes a multi-firm file request. It restores the inputs and print options, then
        /// passes the returned file name and stream to PrintFactory with a type code taken from the
        /// output picker text.
        /// </summary>
        void loWebSrv_getMultiTrialDosFileCompleted(object sender, FenraTo.MainReportProxy.getMultiTrialDosFileCompletedEventArgs e)
        {
            TextEnable();
            CheckEditClick();
            base.ShowTimer = false;
            DosOptionEnable(true);

            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                // The first output entry maps to 1, the second to 2 and the third to 4. Any other
                // text leaves 0.
                int lnType = 0;
                if (cboOutPut.Text == A.CK.ZZ(3723))
                {
                    lnType = 1;
                }
                else if (cboOutPut.Text == A.CK.ZZ(3714))
                {
                    lnType = 2;
                }
                else if (cboOutPut.Text == A.CK.ZZ(3662))
                {
                    lnType = 4;
                }
                PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, lnType, "", "");
            }
        }

        /// <summary>
        /// Loads grid rows for the single-firm variants. It detaches itself and restores the inputs
        /// before the error check, so the screen is usable whatever the outcome. Then, on success
        /// and only for the ZZ(20879) user state, it stores the report dates on the view, gives
        /// three columns their display templates by field name and binds the rows, filtered by
        /// cbcAll.
        /// </summary>
        void loWebSrv_getFinancialsummaryCompleted(object sender, FenraTo.MainReportProxy.getFinancialsummaryCompletedEventArgs e)
        {
            loWebSrv.getFinancialsummaryCompleted -= new EventHandler<FenraTo.MainReportProxy.getFinancialsummaryCompletedEventArgs>(loWebSrv_getFinancialsummaryCompleted);
            TextEnable();
            CheckEditClick();
            DosOptionEnable(true);
            base.ShowTimer = false;
            List<ListContainer> consolidatedDataContainer = null;
            if (DeCompressor.ErrorHandle(this, e.Error, "") && DeCompressor.Execute<List<ListContainer>>(e.Result, e.Error, out consolidatedDataContainer))
            {
                grVwTrialBalanceView.RptStartDate = dtFrom.DateTime.ToString(A.CK.ZZ(11361));
                grVwTrialBalanceView.RptEndDate = dtTo.DateTime.ToString(A.CK.ZZ(11361));
                if (e.UserState.ToString() == A.CK.ZZ(20879))
                {
                    // Visits columns 0 to Count-2, matching by field name, not by position.
                    for (int lnCol = 0; lnCol < grConTrialBalance.Columns.Count - 1; lnCol++)
                    {
                        if (grConTrialBalance.Columns[lnCol].FieldName == A.CK.ZZ(165478))
                        {
                            grConTrialBalance.Columns[lnCol].DisplayTemplate = (ControlTemplate)Resources[A.CK.ZZ(20922)];
                        }
                        if (grConTrialBalance.Columns[lnCol].FieldName == A.CK.ZZ(165495))
                        {
                            grConTrialBalance.Columns[lnCol].DisplayTemplate = (ControlTemplate)Resources[A.CK.ZZ(20972)];
                        }
                        else if (grConTrialBalance.Columns[lnCol].FieldName == A.CK.ZZ(71085))
                        {
                            grConTrialBalance.Columns[lnCol].DisplayTemplate = (ControlTemplate)Resources[A.CK.ZZ(111742)];
                        }
                    }
                    // The full list is bound first, and cbcAll then decides whether it is
                    // replaced.
                    grConTrialBalance.ItemsSource = DeCompressor.Execute<List<FinancialSummarySC>>(consolidatedDataContainer[0].ListItem);
                    List<FinancialSummarySC> lstSummary = DeCompressor.Execute<List<FinancialSummarySC>>(consolidatedDataContainer[0].ListItem);
                    // Rows kept when cbcAll is checked need a positive credit or debit net figure.
                    // Example: CR 0 and DR 0 is dropped, CR 0 and DR 250 is kept, and CR -5 and DR
                    // 0 is dropped.
                    List<FinancialSummarySC> lstNonZero = lstSummary.Where(row => row.CRNETFIG > 0 || row.DRNETFIG > 0).ToList();
                    if (cbcAll.IsChecked == true)
                    {
                        grConTrialBalance.ItemsSource = lstNonZero;
                    }
                    else if (cbcAll.IsChecked == false)
                    {
                        grConTrialBalance.ItemsSource = DeCompressor.Execute<List<FinancialSummarySC>>(consolidatedDataContainer[0].ListItem);
                    }
                    DevExpress.Xpf.Core.FrameworkElementExtensions.SetToolTip(grConTrialBalance, A.CK.ZZ(177863));
                    lgFilter.IsCollapsed = true;
                    TextEnable();
                    cbcFirmName.IsEnabled = true;
                    CheckEditClick();
                    grVwTrialBalanceView.ShowTotalSummary = true;
                }
            }
        }

        /// <summary>
        /// Finishes a single-firm file request in the same way as the multi-firm one: it detaches
        /// itself, restores the inputs and maps the output text to the PrintFactory type code.
        /// </summary>
        void loWebSrv_getDosFileCompleted(object sender, FenraTo.MainReportProxy.getDosFileCompletedEventArgs e)
        {
            loWebSrv.getDosFileCompleted -= new EventHandler<FenraTo.MainReportProxy.getDosFileCompletedEventArgs>(loWebSrv_getDosFileCompleted);
            TextEnable();
            CheckEditClick();
            base.ShowTimer = false;
            DosOptionEnable(true);

            if (DeCompressor.ErrorHandle(this, e.Error, ""))
            {
                int lnType = 0;
                if (cboOutPut.Text == A.CK.ZZ(3723))
                {
                    lnType = 1;
                }
                else if (cboOutPut.Text == A.CK.ZZ(3714))
                {
                    lnType = 2;
                }
                else if (cboOutPut.Text == A.CK.ZZ(3662))
                {
                    lnType = 4;
                }
                PrintFactory.PrintData(e.Result.ZipName, e.Result.ZipStream, lnType, "", "");
            }
        }
        /// <summary>
        /// The default title adds the financial year. Each listed variant replaces it with a fixed
        /// title that has no year.
        /// </summary>
        public string GetTitle()
        {
            string lcTitle = A.CK.ZZ(177894) + CurrentCompany.FinancialYear;
            if (lcReportType == A.CK.ZZ(2026))
                lcTitle = A.CK.ZZ(177949);
            else if (lcReportType == A.CK.ZZ(165809))
                lcTitle = A.CK.ZZ(177998);
            else if (lcReportType == A.CK.ZZ(165313))
                lcTitle = A.CK.ZZ(178075);
            else if (lcReportType == A.CK.ZZ(165836))
                lcTitle = A.CK.ZZ(168847);
            else if (lcReportType == A.CK.ZZ(165782))
                lcTitle = A.CK.ZZ(178160);
            else if (lcReportType == A.CK.ZZ(165512))
                lcTitle = A.CK.ZZ(178247);
            else if (lcReportType == A.CK.ZZ(168043))
                lcTitle = A.CK.ZZ(178322);

            return lcTitle;
        }
        /// <summary>
        /// Sets Focuse to first UI control  
        /// </summary>
        public Control DefaultFocusableControl
        {
            // No control is nominated here. Focus is set through DelayedExecute in FillDetails and
            // TrialBalanceFile_Opened instead.
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Implements IBaseControl interface - used to unregister events and free up resources, if any allocated.
        /// </summary>
        public new void Dispose()
        {
            // Dispose first clears the lists and detaches every event handler while the control
            // references still exist, since each -= needs them. It then nulls the filter and
            // parameter fields, unbinds the pickers and grid, detaches and aborts the service
            // proxies, and empties the layout groups and resources before nulling the controls.
            // Afterwards nearly every member is null, so other methods of this instance would
            // fail.
            ldsDmt.Clear();
            ldsDmt = null;
            lstRegion = null;
            LstBranch = null;
            lstZone = null;
            lstExchange = null;

            grConTrialBalance.KeyUp -= new KeyEventHandler(grConTrialBalance_KeyUp);
            grVwTrialBalanceView.KeyUp -= new KeyEventHandler(grVwTrialBalanceView_KeyUp);
            KeyDown -= new KeyEventHandler(Form_Keydown);

            //Function Keys
            cbcZone.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            cbcFExch.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            cbcLegPop.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            cbcFirmName.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            cboSortedBy.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            slcAccoDetails.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            leEachBlank.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            cboOutPut.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            leRegion.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            leBranch.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            lcboExchange.KeyDown -= new KeyEventHandler(ComboBoxKeyEvent);
            grVwTrialBalanceView.KeyDown -= new KeyEventHandler(grVwTrialBalanceView_KeyDown);
            cbcZone.PopupClosed -= new ClosePopupEventHandler(cbcZone_PopupClosed);
            leRegion.PopupClosed -= new ClosePopupEventHandler(leRegion_PopupClosed);
            leBranch.PopupClosed -= new ClosePopupEventHandler(leBranch_PopupClosed);
            lcboExchange.PopupClosed -= new ClosePopupEventHandler(leExchRef_PopupClosed);
            cbcZone.SelectedIndexChanged -= new RoutedEventHandler(cbcZone_SelectedIndexChanged);
            cboOutPut.SelectedIndexChanged -= new RoutedEventHandler(cboOutPut_SelectedIndexChanged);
            chkBranch.Checked -= new RoutedEventHandler(chkBranch_Checked);
            chkAllExchWise.Checked -= new RoutedEventHandler(chkExchange_Checked);
            chkProduct.Checked -= new RoutedEventHandler(chkProduct_Checked);
            chkZone.Checked -= new RoutedEventHandler(chkZone_Checked);
            chkRegion.Checked -= new RoutedEventHandler(chkRegion_Checked);
            chkAllExchWise.Unchecked -= new RoutedEventHandler(chkExchange_Unchecked);
            chkProduct.Unchecked -= new RoutedEventHandler(chkProduct_Unchecked);
            chkBranch.Unchecked -= new RoutedEventHandler(chkBranch_Unchecked);
            chkZone.Unchecked -= new RoutedEventHandler(chkZone_Unchecked);
            chkRegion.Unchecked -= new RoutedEventHandler(chkRegion_Unchecked);
            grVwTrialBalanceView.RowDoubleClick -= new RowDoubleClickEventHandler(grVwTrialBalanceView_RowDoubleClick);

            this.popTrialBalanceFile.Opened -= new System.EventHandler(TrialBalanceFile_Opened);

            lcZoneFilter = lcRegionFilter = lcFirmFilter = lcBranchFilter = lcExchangeFilter = lcProductFilter = lcIudsstring = null;
            DosReportName = lcZoneCode = lcMainDbf = lcSubDbf = lcReportFormat = lcDbfAlias = lcReportType = lcIndiHedng = null;
            par_region = NSEPrefer = BSEPrefer = NCDEXPrefer = MCXPrefer = NCOMPrefer = NBFPrefer = NmSelectedTill = null;
            par_fshortname = par_fshortnames = par_lshortname = par_lshortnames = par_fcommanname = par_fcommannames = null;
            par_lcommanname = par_lcommannames = par_Shortname = par_firmcodes = null;

            lnBranch = lnExchangeFilter = lnProductFilter = lnRegion = lnZone = lnAngle = lnSessionId = lnBSELIve = lnIgnoreFirm = lnIncludeSubProtf = 0;
            lnTotCreditAmt = lnTotDebitAmt = 0.0;

            // ItemsSource is unbound before the columns are cleared and the controls are nulled
            // further down.
            cboOutPut.ItemsSource = leEachBlank.ItemsSource = cboSortedBy.ItemsSource = slcAccoDetails.ItemsSource = null;
            lcboExchange.ItemsSource = grConTrialBalance.ItemsSource = cbcFExch.ItemsSource = leBranch.ItemsSource = null;
            cbcLegPop.ItemsSource = leRegion.ItemsSource = cbcZone.ItemsSource = cbcFirmName.ItemsSource = null;
            grConTrialBalance.Columns.Clear();
            leRegion.PopupContentTemplate = leBranch.PopupContentTemplate = null;
            cbcZone.StyleSettings = cbcFExch.StyleSettings = cbcLegPop.StyleSettings = null;
            cbcZone.ItemTemplate = cbcLegPop.ItemTemplate = null;

            // The completion handlers come off each proxy before it is aborted and its field is
            // nulled.
            if (loWebSrv != null)
            {
                loWebSrv.getDosFileCompleted -= new EventHandler<FenraTo.MainReportProxy.getDosFileCompletedEventArgs>(loWebSrv_getDosFileCompleted);
                loWebSrv.getFinancialsummaryCompleted -= new EventHandler<FenraTo.MainReportProxy.getFinancialsummaryCompletedEventArgs>(loWebSrv_getFinancialsummaryCompleted);
                loWebSrv.getMultiFirmTrialCompleted -= new EventHandler<FenraTo.MainReportProxy.getMultiFirmTrialCompletedEventArgs>(loWebSrv_getMultiFirmTrialCompleted);
                loWebSrv.getMultiTrialDosFileCompleted -= new EventHandler<FenraTo.MainReportProxy.getMultiTrialDosFileCompletedEventArgs>(loWebSrv_getMultiTrialDosFileCompleted);
                loWebSrv.Abort(); loWebSrv = null;
            }

            if (loRptSrv != null)
            {
                loRptSrv.getFinancialsummaryCompleted -= new EventHandler<FenraTo.ReportDataProxy.getFinancialsummaryCompletedEventArgs>(loRptSrv_getFinancialsummaryCompleted);
                loRptSrv.getMultiFirmTrialCompleted -= new EventHandler<FenraTo.ReportDataProxy.getMultiFirmTrialCompletedEventArgs>(loRptSrv_getMultiFirmTrialCompleted);
                loRptSrv.Abort(); loRptSrv = null;
            }
            if (loWebSer != null) { loWebSer.Abort(); loWebSer = null; }

            lgZone.HeaderTemplate = lgBranch.HeaderTemplate = grIndex.HeaderTemplate = null;

            this.lgFilter.Children.Clear();
            this.lgZone.Children.Clear();
            this.lgBranch.Children.Clear();
            this.grIndex.Children.Clear();
            this.grExchRef.Children.Clear();
            this.lgDate.Children.Clear();
            this.grSegmentWise.Children.Clear();
            this.grSortedBy.Children.Clear();
            this.lgFirm.Children.Clear();
            this.grPanel.Children.Clear();

            lgFilter = lgZone = lgBranch = grIndex = grExchRef = lgDate = grSegmentWise = grSortedBy = lgFirm = grPanel = null;
            liZone = liRegion = liBranch = liExchange = liExchRef = liProduct = liFirm = liFromDate = null;
            liToDate = liNonZero = liSortedBy = liOutPut = liFirstPeriod = liPageNo = liAccoDetails = liEachBlank = null;
            cbcZone = cbcFExch = cbcLegPop = cbcFirmName = cboSortedBy = slcAccoDetails = leEachBlank = cboOutPut = null;
            chkZone = chkRegion = chkBranch = chkAllExchWise = chkProduct = chkAllFirms = cbcAll = chkBoxAccDetails = null;
            leRegion = leBranch = lcboExchange = null;
            dtFrom = dtTo = null;
            acTrialBalance = null;
            grConTrialBalance = null;
            grVwTrialBalanceView = null;
            txtBoxReport = null;

            if (dxNetPrint != null)
            {
                dxNetPrint.Content = null;
                dxNetPrint = null;
            }
            popTrialBalanceFile.Content = null;
            this.popTrialBalanceFile = null;
            this.VerticalBusy = null;
            this.scmFirstPeriodTbal = null;
            this.nmrPageno = null;
            this.acPrintOptions = null;

            // Named resources, including the three column display templates, are nulled before the
            // dictionary is cleared and then dropped.
            Resources[A.CK.ZZ(178399)] = null;
            Resources[A.CK.ZZ(178438)] = null;
            Resources[A.CK.ZZ(178455)] = null;
            Resources[A.CK.ZZ(178508)] = null;
            Resources[A.CK.ZZ(178557)] = null;
            Resources[A.CK.ZZ(20922)] = null;
            Resources[A.CK.ZZ(20972)] = null;
            Resources[A.CK.ZZ(111742)] = null;
            Resources[A.CK.ZZ(178600)] = null;
            Resources.Clear();
            Resources = null;

            LayoutRoot.DataContext = null;
            LayoutRoot.Children.Clear();
            LayoutRoot = null;

            this.RctBaseLayout.Children.Clear();
            this.RctBaseLayout = null;

            base.DataContext = null;
            base.Content = null;
        }


        /// <summary>
        /// These interface members are not used by this screen: they return null or do nothing.
        /// </summary>
        public AppControls.MyBackStage GetBackStageControl()
        {
            return null;
        }

        public AppControls.Operations GetCRUDControl()
        {
            return null;
        }

        public void IntializeCRUD()
        {

        }

        public object GetExcelParameters()
        {
            return null;
        }

        /// <summary>
        /// Loads the multi-firm grid with getMultiFirmTrialBalance rows when the user state is the
        /// grid request. Each OptionSelect run attaches this handler to a fresh client. After
        /// success it enables the firm picker, which FillDetails had disabled for the multi-firm
        /// variant.
        /// </summary>
        private void loWebSrv_getMultiFirmTrialCompleted(object sender, FenraTo.MainReportProxy.getMultiFirmTrialCompletedEventArgs e)
        {
            TextEnable();
            CheckEditClick();
            DosOptionEnable(true);
            base.ShowTimer = false;
            List<ListContainer> consolidatedDataContainer = null;
            // This uses the ErrorHandle overload that takes no screen argument.
            if (DeCompressor.ErrorHandle(e.Error, "") && DeCompressor.Execute<List<ListContainer>>(e.Result, e.Error, out consolidatedDataContainer))
            {
                if (e.UserState.ToString() == A.CK.ZZ(20879))
                {
                    grConTrialBalance.ItemsSource = DeCompressor.Execute<List<getMultiFirmTrialBalance>>(consolidatedDataContainer[0].ListItem);

                }
                TextEnable();

                cbcFirmName.IsEnabled = true;

                CheckEditClick();
            }


        }

        /// <summary>
        /// Sets each filter picker's enabled state from its flag, undoing TextDisable's blanket
        /// changes. It also re-enables the date editors that OptionSelect disabled. Callers run it
        /// after TextEnable so the flags decide last.
        /// </summary>
        public void CheckEditClick()
        {
            if (lblAllExch)
            {
                cbcFExch.IsEnabled = true;
            }
            else
            {
                cbcFExch.IsEnabled = false;
            }

            if (lblAllZone)
            {
                cbcZone.IsEnabled = true;
            }
            else
            {
                cbcZone.IsEnabled = false;
            }

            if (lblAllProd)
            {
                cbcLegPop.IsEnabled = true;
            }
            else
            {
                cbcLegPop.IsEnabled = false;
            }

            if (lblOnly_selected_for_Branch)
            {
                leBranch.IsEnabled = true;
            }
            else
            {
                leBranch.IsEnabled = false;
            }

            if (lblOnly_selected_for_Region)
            {
                leRegion.IsEnabled = true;
            }
            else
            {
                leRegion.IsEnabled = false;
            }

            dtFrom.IsEnabled = true;
            dtTo.IsEnabled = true;

        }


        /// <summary>
        ///  This method is used for report preview new value for reports.
        /// </summary>
        /// <param name="model"></param>
        private void reportPreview(ReportPreviewModel model)
        {
            // Builds the document and opens it in a tab only when no tab with that name exists.
            // Otherwise the document is built but not shown.
            DocumentPreview previewControl = new DocumentPreview();
            previewControl.Model = model;
            model.CreateDocument();
            if (!ContainsTab(A.CK.ZZ(96594)))
            {
                AddTabItem(previewControl, A.CK.ZZ(96594));
            }
        }

        /// <summary>
        /// Builds the grid columns through SearchBox.Generate from six parallel spec strings chosen
        /// by variant. For the two date variants, the column spec embeds three dates derived from
        /// the To editor: the first three days after it whose day name matches neither of two fixed
        /// names. Example: with To on the 10th and the 11th and 12th matching, lcLastweek is the
        /// 13th, lcYestdy the 14th and lcTodt the 15th, provided those days do not match.
        /// </summary>
        private void GenerateGrid()
        {
            AppControls.SearchBox loSearch = new AppControls.SearchBox();
            string lcColumnNames = string.Empty;
            string lcCaptions = string.Empty;
            string lcWidths = string.Empty;
            string lcFieldTypes = string.Empty;
            string lcFormats = string.Empty;
            string lcSummaries = string.Empty;

            // The To date goes through ToString with a fixed format and back through Parse, so
            // Parse must accept what that format produces.
            DateTime ldtNextDay = DateTime.Parse(dtTo.DateTime.ToString(A.CK.ZZ(11361)));
            ldtNextDay = ldtNextDay.AddDays(1);
            lcMaxFinDt = lcMaxFinDt.AddDays(1);
            while (ldtNextDay.DayOfWeek.ToString().ToUpper() == A.CK.ZZ(169157) | ldtNextDay.DayOfWeek.ToString().ToUpper() == A.CK.ZZ(14271))
            {
                ldtNextDay = ldtNextDay.AddDays(1);
            }
            lcTodt = ldtNextDay;
            // lcTodt already holds a day that passed the skip test, so this first loop makes no
            // change.
            while (lcTodt.DayOfWeek.ToString().ToUpper() == A.CK.ZZ(169157) || lcTodt.DayOfWeek.ToString().ToUpper() == A.CK.ZZ(14271))
            {
                lcTodt = lcTodt.AddDays(1);
            }
            lcLastweek = lcTodt;
            lcTodt = lcTodt.AddDays(1);
            while (lcTodt.DayOfWeek.ToString().ToUpper() == A.CK.ZZ(169157) || lcTodt.DayOfWeek.ToString().ToUpper() == A.CK.ZZ(14271))
            {
                lcTodt = lcTodt.AddDays(1);
            }
            lcYestdy = lcTodt;
            lcTodt = lcTodt.AddDays(1);
            while (lcTodt.DayOfWeek.ToString().ToUpper() == A.CK.ZZ(169157) || lcTodt.DayOfWeek.ToString().ToUpper() == A.CK.ZZ(14271))
            {
                lcTodt = lcTodt.AddDays(1);
            }

            // Only these two variants put computed dates into their column names. Every other
            // unlisted variant uses the final else spec.
            if (lcReportType == A.CK.ZZ(165313) | lcReportType == A.CK.ZZ(165782))
            {
                lcColumnNames = A.CK.ZZ(169174) + lcLastweek.ToShortDateString() + A.CK.ZZ(169269) + lcLastweek.ToShortDateString() + A.CK.ZZ(169278) + lcYestdy.ToShortDateString() + A.CK.ZZ(169269) + lcYestdy.ToShortDateString() + A.CK.ZZ(169278) + lcTodt.ToShortDateString() + A.CK.ZZ(169269) + lcTodt.ToShortDateString() + A.CK.ZZ(169287);
                lcCaptions = A.CK.ZZ(169657);
                lcWidths = A.CK.ZZ(169853);
                lcFieldTypes = A.CK.ZZ(169972);
                lcFormats = A.CK.ZZ(170510);
                lcSummaries = A.CK.ZZ(170609);
            }
            else if (lcReportType == A.CK.ZZ(165836))
            {
                lcColumnNames = A.CK.ZZ(170708);
                lcCaptions = A.CK.ZZ(170978);
                lcWidths = A.CK.ZZ(171089);
                lcFieldTypes = A.CK.ZZ(171168);
                lcFormats = A.CK.ZZ(85435);
                lcSummaries = A.CK.ZZ(171436);
            }
            else if (lcReportType == A.CK.ZZ(2026))
            {
                lcColumnNames = A.CK.ZZ(171491);
                lcCaptions = A.CK.ZZ(172703);
                lcWidths = A.CK.ZZ(173039);
                lcFieldTypes = A.CK.ZZ(173219);
                lcFormats = A.CK.ZZ(174347);
                lcSummaries = A.CK.ZZ(174515);
            }
            else if (lcReportType == A.CK.ZZ(168043))
            {
                lcColumnNames = A.CK.ZZ(174683);
                lcCaptions = A.CK.ZZ(175301);
                lcWidths = A.CK.ZZ(175549);
                lcFieldTypes = A.CK.ZZ(175705);
                lcFormats = A.CK.ZZ(176467);
                lcSummaries = A.CK.ZZ(176590);
            }
            else
            {
                lcColumnNames = A.CK.ZZ(176713);
                lcCaptions = A.CK.ZZ(177103);
                lcWidths = A.CK.ZZ(177230);
                lcFieldTypes = A.CK.ZZ(177305);
                lcFormats = A.CK.ZZ(177639);
                lcSummaries = A.CK.ZZ(177702);
            }
            loSearch.Generate(lcColumnNames, lcFieldTypes, lcFormats, lcCaptions, lcWidths, lcSummaries, grConTrialBalance, "");
        }

        #region "ComboBox key handling"

        private void PopupOpenedEvent(object sender, RoutedEventArgs e)
        {
            // A read-only combo box keeps its popup closed, and any other combo box is forced
            // open.
            ComboBoxEdit lControl = (ComboBoxEdit)sender;
            if (lControl.IsReadOnly)
            {
                lControl.IsPopupOpen = false;
            }
            else
            {
                lControl.IsPopupOpen = true;
            }
        }

        /// <summary>
        /// Space toggles a ComboBoxEdit's popup, so the pickers can be opened and closed from the
        /// keyboard.
        /// </summary>
        private void ComboBoxKeyEvent(object sender, System.Windows.Input.KeyEventArgs e)
        {
            Control lControl = (Control)sender;
            if (e.Key == Key.Space)
            {
                if (lControl is ComboBoxEdit)
                {

                    ComboBoxEdit lbcControl = (ComboBoxEdit)lControl;
                    if (lbcControl.IsPopupOpen == true)
                    {
                        lbcControl.ClosePopup();
                    }
                    else
                    {
                        lbcControl.ShowPopup();
                    }
                }
                if (lControl is LookUpEditBase)
                {
                    LookUpEditBase lkControl = (LookUpEditBase)lControl;
                    if (lkControl.IsPopupOpen == true)
                    {
                        lkControl.ShowPopup();
                    }
                    else
                    {
                        lkControl.ClosePopup();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns one of two fixed values: the first when ln1stExch equals any of the other five
        /// arguments, the second otherwise. Arguments not passed default to the empty string and
        /// still take part. Example: ("A", "B", "A") returns the first value, and ("A", "B", "C")
        /// returns the second.
        /// </summary>
        public string checkExchange(string ln1stExch = "", string ln2stExch = "", string ln3stExch = "", string ln4stExch = "", string ln5stExch = "", string ln6stExch = "")
        {
            if (ln1stExch == ln2stExch || ln1stExch == ln3stExch || ln1stExch == ln4stExch || ln1stExch == ln5stExch || ln1stExch == ln6stExch)
            {
                return A.CK.ZZ(168214);
            }
            return A.CK.ZZ(168223);
        }

        /// <summary>
        /// Builds and starts every report request. UserState picks the job: ZZ(3723) a file through
        /// the main report service, ZZ(20879) grid rows, ZZ(96579) preview data through the report
        /// data service. The variant picks multi-firm or single-firm service methods. The method
        /// validates the pickers, recomputes filter texts and flags, locks the inputs, creates
        /// fresh proxies and starts the async call whose handler restores the screen. The second
        /// parameter shares its name with the field, so the body reads the variant through
        /// this.lcReportType.
        /// </summary>
        public void OptionSelect(string UserState, string lcReportType = "")
        {
            string lnAccToselected = string.Empty;
            string pageno = scmFirstPeriodTbal.Text;
            // Convert.ToInt16 throws OverflowException when the page value is outside the short
            // range.
            short lnPageNo = Convert.ToInt16(nmrPageno.Value);

            // The first enabled picker left empty, checked in the order zone, region, branch,
            // firm, exchange, product, names the missing field in the message. Disabled pickers
            // stand for every item and are not checked.
            if (cbcZone.Text == string.Empty && cbcZone.IsEnabled)
            {
                lnAccToselected = A.CK.ZZ(96291);
            }
            else if (leRegion.Text == string.Empty && leRegion.IsEnabled)
            {
                lnAccToselected = A.CK.ZZ(96300);
            }
            else if (leBranch.Text == string.Empty && leBranch.IsEnabled)
            {
                lnAccToselected = A.CK.ZZ(30640);
            }
            else if (cbcFirmName.Text == string.Empty && cbcFirmName.IsEnabled)
            {
                lnAccToselected = A.CK.ZZ(29885);
            }
            else if (cbcFExch.Text == string.Empty && cbcFExch.IsEnabled)
            {
                lnAccToselected = A.CK.ZZ(29894);
            }
            else if (cbcLegPop.Text == string.Empty && cbcLegPop.IsEnabled)
            {
                lnAccToselected = A.CK.ZZ(29911);
            }

            string cb_Y = cbcAll.IsChecked == true ? A.CK.ZZ(11352) : A.CK.ZZ(82958);

            // Filter texts are cleared before validation, so a refused request also leaves them
            // empty for later exports and previews.
            lcBranchFilter = string.Empty;
            lcExchangeFilter = string.Empty;
            lcProductFilter = string.Empty;
            lcZoneFilter = string.Empty;
            lcRegionFilter = string.Empty;

            if (lnAccToselected != string.Empty)
            {
                MyMessageBox mm1 = MyMessageHelper.ShowMessage(lnAccToselected + A.CK.ZZ(29926), null);
                base.ShowTimer = false;
                grConTrialBalance.ItemsSource = null;
            }
            else
            {
                // From here the print options stay disabled until a completion handler calls
                // DosOptionEnable(true).
                DosOptionEnable(false);
                if (this.lcReportType == A.CK.ZZ(2026))
                {
                    // lnIgnoreFirm is read before this call recomputes it further down. The angle
                    // therefore follows the firm chosen on the previous run or in
                    // OpenLedgerForSelectedRow.
                    if (lnIgnoreFirm == 0)
                        lnAngle = 134;
                    else
                        lnAngle = 136;
                    par_region = A.CK.ZZ(168234);
                }

                // The two date variants rebuild their columns, so the headings carry dates derived
                // from the current To date. lcMaxFinDt is refreshed first.
                if (this.lcReportType == A.CK.ZZ(165313) || this.lcReportType == A.CK.ZZ(165782))
                {
                    lcMaxFinDt = DateTime.Parse(CurrentCompany.FinEnddate);
                    grConTrialBalance.Columns.Clear();
                    grConTrialBalance.ItemsSource = null;
                    grConTrialBalance.TotalSummary.Clear();
                    GenerateGrid();

                    if (this.lcReportType == A.CK.ZZ(165313))
                    {
                        lnAngle = 1;
                    }
                    else
                    {
                        lnAngle = 3;
                    }
                }

                if (this.lcReportType == A.CK.ZZ(168043))
                {
                    // ExchSelection fills the six exchange code fields. A header pair is renamed
                    // only for codes that differ from the shared default, and each pair gets the
                    // code plus one of two fixed suffixes.
                    ExchSelection();
                    lnAngle = 1;

                    if (NSEPrefer != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168285)].Header = NSEPrefer + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168315)].Header = NSEPrefer + A.CK.ZZ(168338);
                    }
                    if (BSEPrefer != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168345)].Header = BSEPrefer + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168368)].Header = BSEPrefer + A.CK.ZZ(168338);
                    }
                    if (NCDEXPrefer != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168391)].Header = NCDEXPrefer + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168416)].Header = NCDEXPrefer + A.CK.ZZ(168338);

                    }

                    if (MCXPrefer != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168441)].Header = MCXPrefer + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168470)].Header = MCXPrefer + A.CK.ZZ(168338);
                    }
                    if (NCOMPrefer != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168499)].Header = NCOMPrefer + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168526)].Header = NCOMPrefer + A.CK.ZZ(168338);
                    }
                    if (NBFPrefer != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168553)].Header = NBFPrefer + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168580)].Header = NBFPrefer + A.CK.ZZ(168338);
                    }
                }


                if (this.lcReportType == A.CK.ZZ(165809))
                {
                    lnAngle = 112;
                    par_region = A.CK.ZZ(168607);
                }

                if (this.lcReportType == A.CK.ZZ(165512))
                {
                    lnAngle = 108;
                    par_region = A.CK.ZZ(168660);
                }

                if (this.lcReportType == A.CK.ZZ(165836))
                {
                    // FirmHeading fills the four firm captions. Each caption that differs from the
                    // shared default renames its two columns with the same suffixes.
                    FirmHeading();
                    lnAngle = 1;

                    if (par_fshortname != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168711)].Header = par_fshortname + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168728)].Header = par_fshortname + A.CK.ZZ(168338);
                    }
                    if (par_lshortname != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168745)].Header = par_lshortname + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168762)].Header = par_lshortname + A.CK.ZZ(168338);
                    }
                    if (par_fcommanname != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168779)].Header = par_fcommanname + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168796)].Header = par_fcommanname + A.CK.ZZ(168338);
                    }
                    if (par_lcommanname != A.CK.ZZ(165288))
                    {
                        grConTrialBalance.Columns[A.CK.ZZ(168813)].Header = par_lcommanname + A.CK.ZZ(168308);
                        grConTrialBalance.Columns[A.CK.ZZ(168830)].Header = par_lcommanname + A.CK.ZZ(168338);
                    }
                    par_region = A.CK.ZZ(168847);
                }

                // A disabled zone or region picker sends flag 1 and no text. An enabled one sends
                // flag 0 and the picker text.
                if (cbcZone.IsEnabled == false)
                {
                    lnZone = 1;
                    lcZoneFilter = string.Empty;
                }
                else if (cbcZone.IsEnabled == true)
                {
                    lnZone = 0;
                    lcZoneFilter = cbcZone.Text;
                }

                if (leRegion.IsEnabled == false)
                {
                    lnRegion = 1;
                    lcRegionFilter = string.Empty;
                }
                else if (leRegion.IsEnabled == true)
                {
                    lnRegion = 0;
                    lcRegionFilter = leRegion.Text;
                }

                // The branch and exchange states form four cases. Example: branch disabled and
                // exchange enabled gives lnBranch 1 and, for the ZZ(165755) variant, angle 103,
                // leaving lnExchangeFilter as before. Both enabled sets lnExchangeFilter 0 and the
                // branch text but leaves lnBranch as before.
                if (leBranch.IsEnabled == false && cbcFExch.IsEnabled == false)
                {
                    if (this.lcReportType == A.CK.ZZ(165755))
                    {
                        lnAngle = 125;
                    }
                    lnBranch = 1;
                    lnExchangeFilter = 1;
                }
                else if (leBranch.IsEnabled == false && cbcFExch.IsEnabled == true)
                {
                    if (this.lcReportType == A.CK.ZZ(165755))
                    {
                        lnAngle = 103;
                    }
                    lnBranch = 1;
                }
                else if (leBranch.IsEnabled == true && cbcFExch.IsEnabled == true)
                {
                    if (this.lcReportType == A.CK.ZZ(165755))
                    {
                        lnAngle = 105;
                    }
                    lnExchangeFilter = 0;
                    lcBranchFilter = leBranch.Text;
                }
                else if (leBranch.IsEnabled == true && cbcFExch.IsEnabled == false)
                {
                    if (this.lcReportType == A.CK.ZZ(165755))
                    {
                        lnAngle = 104;
                    }
                    lnBranch = 0;
                    lcBranchFilter = leBranch.Text;
                }
                if (cbcFExch.IsEnabled)
                {
                    lcExchangeFilter = cbcFExch.Text;
                }

                else
                {
                    lcExchangeFilter = string.Empty;
                }

                // A firm must be selected here. The same-firm test sets lnIgnoreFirm, and the
                // firm's code becomes lcFirmFilter in both cases.
                FirmMasterEntity lstSegFirm = cbcFirmName.SelectedItemValue as FirmMasterEntity;
                if (lstSegFirm.CUSERFIRMCODE == CurrentCompany.Firmnumber)
                {
                    lnIgnoreFirm = 0;
                }
                else
                {
                    lnIgnoreFirm = 1;
                }
                lcFirmFilter = lstSegFirm.CUSERFIRMCODE;

                // For products, a disabled picker sends flag 1 and no text. An enabled one joins
                // the selected product codes with the separator and trims the trailing character.
                // Example: products 10 and 20 give 10, separator, 20. lcIudsstring wraps that list
                // and is rebuilt only here, so with products disabled it keeps the previous run's
                // value.
                if (cbcLegPop.IsEnabled == false)
                {
                    lnProductFilter = 1;
                    lcProductFilter = string.Empty;

                }
                else if (cbcLegPop.IsEnabled == true)
                {
                    lnProductFilter = 0;

                    string lcselectprod = string.Empty;

                    foreach (ProductMaster p in cbcLegPop.SelectedItems)
                    {
                        lcselectprod = string.Concat(lcselectprod, p.NPRODUCTCODE, A.CK.ZZ(3337));
                    }
                    if (lcselectprod.Length > 0)
                    {
                        lcselectprod = lcselectprod.Substring(0, lcselectprod.Length - 1);
                    }

                    lcProductFilter = lcselectprod;
                    lcIudsstring = A.CK.ZZ(168896) + lcselectprod + A.CK.ZZ(96495);
                }

                // A failed date check returns after DosOptionEnable(false) has run, before any
                // input is locked.
                if (Helper.DateCheck(dtFrom, dtTo, CurrentCompany.FinStartdate, CurrentCompany.FinEnddate) == false) { return; }
                string cb_X = chkBoxAccDetails.IsChecked == true ? A.CK.ZZ(11352) : A.CK.ZZ(82958);
                // The inputs stay locked while the request runs. The completion handlers undo this
                // with TextEnable and CheckEditClick.
                TextDisable();
                dtFrom.IsEnabled = false;
                dtTo.IsEnabled = false;
                DateTime lnFrmDt = DateTime.Parse(dtFrom.DisplayText);
                DateTime lnToDt = DateTime.Parse(dtTo.DisplayText);
                // A new client is created for each request, so the handler attached below is the
                // only one on it.
                loWebSrv = ServiceFactory.CreateMainReportClient();

                if (this.lcReportType == A.CK.ZZ(165836))// for multi firm trial balance report
                {
                    if (UserState == A.CK.ZZ(3723))
                    {
                        base.ShowTimer = true;
                        // dxNetPrint.Hide needs the dialog from GridPrintSetting to be open. The
                        // ZZ(20879) path comes from refresh and touches no dialog.
                        dxNetPrint.Hide();
                        loWebSrv.getMultiTrialDosFileAsync(lnSessionId, lnFrmDt, lnToDt, lnAngle, lcDbfAlias, CurrentCompany.BackEnd, "", 0, lcMainDbf, lcSubDbf, lcProductFilter, lcFirmFilter, lnZone, lcZoneFilter, lnRegion, lcRegionFilter, lnBranch, lcBranchFilter, pageno, lnPageNo, CurrentCompany.Companyname, lcIndiHedng, cb_Y, CurrentCompany.CRUNDATE, CurrentCompany.CRUNTIME, DosReportName, cb_X, lcReportFormat, UserState);
                        loWebSrv.getMultiTrialDosFileCompleted += new System.EventHandler<FenraTo.MainReportProxy.getMultiTrialDosFileCompletedEventArgs>(loWebSrv_getMultiTrialDosFileCompleted);
                    }
                    else if (UserState == A.CK.ZZ(20879))
                    {
                        base.ShowTimer = true;
                        loWebSrv.getMultiFirmTrialAsync(lnSessionId, lnFrmDt, lnToDt, lnAngle, lcDbfAlias, CurrentCompany.BackEnd, "", 0, lcMainDbf, lcSubDbf, lcProductFilter, lcFirmFilter, lnZone, lcZoneFilter, lnRegion, lcRegionFilter, lnBranch, lcBranchFilter, lcIndiHedng, cb_Y, UserState);
                        loWebSrv.getMultiFirmTrialCompleted += new System.EventHandler<FenraTo.MainReportProxy.getMultiFirmTrialCompletedEventArgs>(loWebSrv_getMultiFirmTrialCompleted);
                    }
                    else if (UserState == A.CK.ZZ(96579))
                    {
                        base.ShowTimer = true;
                        dxNetPrint.Hide();
                        loRptSrv = ServiceFactory.CreateReportDataClient();
                        loRptSrv.getMultiFirmTrialAsync(lnSessionId, lnFrmDt, lnToDt, lnAngle, lcDbfAlias, CurrentCompany.BackEnd, "", 0, lcMainDbf, lcSubDbf, lcProductFilter, lcFirmFilter, lnZone, lcZoneFilter, lnRegion, lcRegionFilter, lnBranch, lcBranchFilter, lcIndiHedng, cb_Y, UserState);
                        loRptSrv.getMultiFirmTrialCompleted += new System.EventHandler<FenraTo.ReportDataProxy.getMultiFirmTrialCompletedEventArgs>(loRptSrv_getMultiFirmTrialCompleted);
                    }
                }
                else
                {
                    // For the single-firm variants, the file path sends page, heading, run date
                    // and format details. The grid and preview paths send the variant string in
                    // their place.
                    if (UserState == A.CK.ZZ(3723))
                    {
                        base.ShowTimer = true;
                        dxNetPrint.Hide();
                        loWebSrv.getDosFileAsync(lnFrmDt, lnToDt, lnIgnoreFirm, lnAngle, lnSessionId, CurrentCompany.BackEnd, lcDbfAlias, lcIudsstring, lcSubDbf, lnIncludeSubProtf, lnBSELIve, lcExchangeFilter, lnBranch, lcBranchFilter, lcFirmFilter, lnZone, lcZoneFilter, lnRegion, lcRegionFilter, lcProductFilter, pageno, lnPageNo, CurrentCompany.Companyname, lcIndiHedng, cb_Y, CurrentCompany.CRUNDATE, CurrentCompany.CRUNTIME, DosReportName, cb_X, lcReportFormat, UserState);//getting selected details
                        loWebSrv.getDosFileCompleted += new System.EventHandler<FenraTo.MainReportProxy.getDosFileCompletedEventArgs>(loWebSrv_getDosFileCompleted);
                    }
                    else if (UserState == A.CK.ZZ(20879))
                    {
                        base.ShowTimer = true;
                        loWebSrv.getFinancialsummaryAsync(lnFrmDt, lnToDt, lnIgnoreFirm, lnAngle, lnSessionId, CurrentCompany.BackEnd, lcDbfAlias, lcIudsstring, lcSubDbf, lnIncludeSubProtf, lnBSELIve, lcExchangeFilter, lnBranch, lcBranchFilter, lcFirmFilter, lnZone, lcZoneFilter, lnRegion, lcRegionFilter, string.Empty, lcIndiHedng, string.Empty, this.lcReportType, UserState);//getting summary
                        loWebSrv.getFinancialsummaryCompleted += new System.EventHandler<FenraTo.MainReportProxy.getFinancialsummaryCompletedEventArgs>(loWebSrv_getFinancialsummaryCompleted);
                    }
                    else if (UserState == A.CK.ZZ(96579))
                    {
                        base.ShowTimer = true;
                        dxNetPrint.Hide();
                        loRptSrv = ServiceFactory.CreateReportDataClient();
                        loRptSrv.getFinancialsummaryAsync(lnFrmDt, lnToDt, lnIgnoreFirm, lnAngle, lnSessionId, CurrentCompany.BackEnd, lcDbfAlias, lcIudsstring, lcSubDbf, lnIncludeSubProtf, lnBSELIve, lcExchangeFilter, lnBranch, lcBranchFilter, lcFirmFilter, lnZone, lcZoneFilter, lnRegion, lcRegionFilter, string.Empty, lcIndiHedng, string.Empty, this.lcReportType, UserState);//getting summary
                        loRptSrv.getFinancialsummaryCompleted += new System.EventHandler<FenraTo.ReportDataProxy.getFinancialsummaryCompletedEventArgs>(loRptSrv_getFinancialsummaryCompleted);
                    }
                }
            }
        }
    }
}
