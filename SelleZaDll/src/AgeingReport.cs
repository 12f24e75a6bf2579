/*
 * Builds an ageing report table by running three worker threads and then combining what they leave
 * in shared instance fields. GenerateAgeingReport checks the login through inherited members, then
 * starts a span calculation, a ledger balance query and a holding valuation query, each on its own
 * thread with a delimiter-joined parameter string. It polls the threads every three seconds until
 * all have stopped or one of the three error fields turns non-blank. After that it merges span
 * tables for each listed segment and writes holding values and client-wise span figures into the
 * matching rows of the ledger result. Failures are reported through public message fields and
 * NullTables.DtNull, and exceptions inside the main try block are not rethrown.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Core;

#region AgeingReport Class
namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The base class chain supplies the members used here without qualification, such as
    /// LoginAndDataValidate, CalculateSpan, GetDataTable, SegmentString, BranchFilter, ExchangeName
    /// and the ClientWiseSpan and SummaryWiseSpan tables.
    /// </summary>
    public class AgeingReport : SpanCalculate
    {

        #region AgeingReport Variables
        /// <summary>
        /// Holds the outcome of the last GenerateAgeingReport call: the success marker text from
        /// resource 1031, the joined worker error texts, the login error from GetSpanErrorMessage,
        /// or an exception message with a prefix.
        /// </summary>
        public string AgeingReportErrorMessage;
        public string AgeingReportSquqreOffErrorMessage;
        /// <summary>
        /// Created once in the constructor and then only merged into by GenerateAgeingReport, which
        /// adds the summary span table of each recognised segment.
        /// </summary>
        public DataTable AgeingReportZoom;

        /// <summary>
        /// The login, password, data string and client codes are copied into fields so that the
        /// worker threads, which receive only one string argument, can read them.
        /// </summary>
        private string _LoginId;
        private string _Password;
        private string _DataString;
        private DateTime _TransactionDate;
        private string _LocalOutPutDirectory;
        /// <summary>
        /// Filled by GenerateHoldingValThread and read by GenerateAgeingReport only after the
        /// polling loop has ended.
        /// </summary>
        private DataTable _HoldingValTable;
        private DataTable _ClientWiseSpanTable;
        /// <summary>
        /// Replaced by the result of the ledger query in GenerateLedgerBalThread, then extended
        /// with columns and returned as the report on success.
        /// </summary>
        DataTable _AgeingReport;
        /// <summary>
        /// Written by the ledger and holding threads and polled by the main thread, so a non-blank
        /// value ends the wait early.
        /// </summary>
        private string _LdErrorMessage;
        private string _HoldingValErrorMessage;
        /// <summary>
        /// When non-blank, it narrows both worker queries to one client. Single quotes are doubled
        /// before it is put into the query text.
        /// </summary>
        private string _ClientCode;
        private string _SpanClientCode;
        #endregion



        #region AgeingReport Constructor
        /// <summary>
        /// Sets every message field to empty, because the polling loop reads a non-blank error
        /// field as a failure.
        /// </summary>
        public AgeingReport()
        {
            AgeingReportErrorMessage = string.Empty;
            AgeingReportSquqreOffErrorMessage = string.Empty;
            AgeingReportZoom = new DataTable();
            _ClientCode = string.Empty;

            _AgeingReport = new DataTable();

            _HoldingValTable = new DataTable();
            _ClientWiseSpanTable = new DataTable();
            _LdErrorMessage = string.Empty;
            _HoldingValErrorMessage = string.Empty;

            _SpanClientCode = string.Empty;
        }
        #endregion

        #region AgeingReport Methods
        /// <summary>
        /// Returns _AgeingReport with span and holding figures merged in, or NullTables.DtNull when
        /// validation, a worker query or the merge fails. InclFOMTMInND and IncludeSpanOnNetDebit
        /// change only the caption of one added column. CalledFrom, BranchCode and ComputerName are
        /// passed only to LoginAndDataValidate.
        /// </summary>
        public DataTable GenerateAgeingReport(string LoginId, string Password, string DataString, DateTime
            TransactionDate, string LocalOutPutDirectory, string CalledFrom, string BranchCode, bool IgnoreFO, bool
            InclFOMTMInND, bool IncludeTodaysCr, bool IgnoreHairCut, string ClientStatus, string ComputerName, string
            ClientCode, string SpanClientCode, bool IncludeSpanOnNetDebit)
        {
            DataTable AgeingDatatable;
            string _HoldingValuationString;
            string _LedgerString;
            string _SpanString;
            Thread[] myThread;
            string[] SegmentAr;
            string[] StringAr;
            string Segment;
            int i;
            int s;
            int k;
            int RowNo;
            DataRow[] RetTselectRow;
            DataRow[] RetZselectRow;
            double _TotNetCr;
            double _TotNetDr;

            _LoginId = LoginId;
            _Password = Password;
            // Keeps only one delimited field of DataString for the worker queries, while the whole
            // string still goes to LoginAndDataValidate. This runs before the try block, so a
            // string with too few fields throws to the caller.
            _DataString = DataString.Split(new char[] { (char)BlobReader.ReadInt32(232) })[BlobReader.ReadInt32(236)];
            _LocalOutPutDirectory = LocalOutPutDirectory;
            _TransactionDate = TransactionDate;
            _ClientCode = ClientCode;
            _SpanClientCode = SpanClientCode;

            #region AgeingReport
            try
            {
                // A true result means validation failed, and the base class's message is passed
                // on.
                if (LoginAndDataValidate(_LoginId, _Password, DataString, _LocalOutPutDirectory, CalledFrom, BranchCode,
                    ComputerName) == true)
                {
                    AgeingReportErrorMessage = GetSpanErrorMessage;
                    return NullTables.DtNull;
                }

                // Turns the inherited segment list into separate names after removing two
                // substrings and replacing a third. Each name is trimmed and compared one by one
                // in the span merge loop below.
                SegmentAr = SegmentString.Replace(ResourceStrings.GetString(333), "").Replace(ResourceStrings.GetString(380), "")
                    .Replace(ResourceStrings.GetString(387), ResourceStrings.GetString(394))
                    .Split(new char[] { (char)BlobReader.ReadInt32(252) });
                // A new table for each call, so client-wise span rows from the segment merges
                // below start from empty.
                _ClientWiseSpanTable = new DataTable();

                #region Create Thread for Each Calculatation
                // The span parameter joins login, password, data string, the formatted transaction
                // date and the span client code with separator 397. IgnoreFO only selects which
                // trailing resource string ends it.
                if (IgnoreFO)
                {
                    StringAr = new string[] { _LoginId, ResourceStrings.GetString(397), _Password, ResourceStrings.GetString(397),
                        _DataString, ResourceStrings.GetString(397), _TransactionDate.ToString(ResourceStrings.GetString(400)),
                        ResourceStrings.GetString(397), _SpanClientCode, ResourceStrings.GetString(423) };
                    _SpanString = string.Concat(StringAr);
                }
                else
                {
                    StringAr = new string[] { _LoginId, ResourceStrings.GetString(397), _Password, ResourceStrings.GetString(397),
                        _DataString, ResourceStrings.GetString(397), _TransactionDate.ToString(ResourceStrings.GetString(400)),
                        ResourceStrings.GetString(397), _SpanClientCode, ResourceStrings.GetString(466) };
                    _SpanString = string.Concat(StringAr);
                }

                // Index 0 is the span thread, 1 the ledger thread and 2 the holding thread. The
                // polling condition and both abort loops rely on these three slots.
                myThread = new Thread[3];

                // Thread passes its start argument as object, so the lambda converts it back to
                // the string CalculateSpan takes.
                myThread[0] = new Thread(P => CalculateSpan(Convert.ToString(P)));

                myThread[0].Start(_SpanString);

                // Packs the date with format 507, then IgnoreFO, ClientStatus, IncludeTodaysCr and
                // IgnoreHairCut with separator 397. GenerateLedgerBalThread parses the date with
                // the same format 507, so the two methods must keep the same format and field
                // positions.
                StringAr = new string[] { _TransactionDate.ToString(ResourceStrings.GetString(507)), ResourceStrings.GetString(397),
                    IgnoreFO.ToString(), ResourceStrings.GetString(397), ClientStatus, ResourceStrings.GetString(397),
                    IncludeTodaysCr.ToString(), ResourceStrings.GetString(397), IgnoreHairCut.ToString() };
                _LedgerString = string.Concat(StringAr);
                myThread[1] = new Thread(GenerateLedgerBalThread);
                myThread[1].Start(_LedgerString);

                // The holding thread receives the formatted date and takes it back out by
                // splitting at a stored index.
                _HoldingValuationString = _TransactionDate.ToString(ResourceStrings.GetString(507));
                myThread[2] = new Thread(GenerateHoldingValThread);
                myThread[2].Start(_HoldingValuationString);
                #endregion

                // Ends when every thread is Stopped or Unstarted, or as soon as any of the three
                // error fields is non-blank. For example, if the ledger query fails after one
                // second while the span thread is still running, the next check ends the wait and
                // the error path below aborts the remaining threads.
                while (true)
                {
                    if ((myThread[0].ThreadState == ThreadState.Stopped || myThread[0].ThreadState == ThreadState.Unstarted) &&
                        (myThread[1].ThreadState == ThreadState.Stopped || myThread[1].ThreadState == ThreadState.Unstarted) &&
                        (myThread[2].ThreadState == ThreadState.Stopped || myThread[2].ThreadState == ThreadState.Unstarted))
                        break;

                    if (Strings.Trim(SpanErrorMessage) != "")
                        break;
                    if (Strings.Trim(_LdErrorMessage) != "")
                        break;
                    if (Strings.Trim(_HoldingValErrorMessage) != "")
                        break;
                    Thread.Sleep(3000);
                }

                // Rebuilds the message from the three error sources, each followed by resource
                // 327. The Trim test below treats the result as success only when the whole
                // combined text trims to empty.
                AgeingReportErrorMessage = "";
                AgeingReportErrorMessage = AgeingReportErrorMessage + SpanErrorMessage + ResourceStrings.GetString(327);
                AgeingReportErrorMessage = AgeingReportErrorMessage + _LdErrorMessage + ResourceStrings.GetString(327);
                AgeingReportErrorMessage = AgeingReportErrorMessage + _HoldingValErrorMessage + ResourceStrings.GetString(327);

                if (Strings.Trim(AgeingReportErrorMessage) != "")
                {
                    // Stops any worker still running after an early exit on error, so none of them
                    // keeps writing to the shared fields after DtNull is returned.
                    for (i = 0; i <= myThread.Length - 1; i++)
                    {
                        myThread[i].Abort();
                        myThread[i] = null;
                    }

                    return NullTables.DtNull;
                }

                // On this path the loop ended with every thread Stopped or Unstarted, because any
                // non-blank error field would already have returned above. Aborting here only
                // clears the references.
                for (i = 0; i <= myThread.Length - 1; i++)
                {
                    myThread[i].Abort();
                    myThread[i] = null;
                }

                _ClientWiseSpanTable.PrimaryKey = new DataColumn[] { _ClientWiseSpanTable.Columns[ResourceStrings.GetString(536)] };
                _AgeingReport.PrimaryKey = new DataColumn[] { _AgeingReport.Columns[ResourceStrings.GetString(549)] };

                #region Span Code
                // Each trimmed segment name is matched against seven resource strings. The first
                // two branches add only to AgeingReportZoom, and the other five also add
                // client-wise rows to _ClientWiseSpanTable. A name that matches none is skipped,
                // and a repeated name merges the same tables again.
                for (i = 0; i <= SegmentAr.Length - 1; i++)
                {
                    Segment = Strings.Trim(SegmentAr[i]);
                    if (Segment == ResourceStrings.GetString(570))
                    {
                        AgeingReportZoom.Merge(SummaryWiseSpanNSE);
                    }
                    else if (Segment == ResourceStrings.GetString(577))
                    {
                        AgeingReportZoom.Merge(SummaryWiseSpanBSE);
                    }
                    else if (Segment == ResourceStrings.GetString(584))
                    {
                        _ClientWiseSpanTable.Merge(ClientWiseSpanNSEC);
                        AgeingReportZoom.Merge(SummaryWiseSpanNSEC);
                    }
                    else if (Segment == ResourceStrings.GetString(593))
                    {
                        _ClientWiseSpanTable.Merge(ClientWiseSpanNSEF);
                        AgeingReportZoom.Merge(SummaryWiseSpanNSEF);
                    }
                    else if (Segment == ResourceStrings.GetString(602))
                    {
                        _ClientWiseSpanTable.Merge(ClientWiseSpanMCX);
                        AgeingReportZoom.Merge(SummaryWiseSpanMCX);
                    }
                    else if (Segment == ResourceStrings.GetString(609))
                    {
                        _ClientWiseSpanTable.Merge(ClientWiseSpanNCDX);
                        AgeingReportZoom.Merge(SummaryWiseSpanNCDX);
                    }
                    else if (Segment == ResourceStrings.GetString(618))
                    {
                        _ClientWiseSpanTable.Merge(ClientWiseSpanMCXC);
                        AgeingReportZoom.Merge(SummaryWiseSpanMCXC);
                    }
                }
                #endregion

                // Adds two numeric columns to the ledger result. DefaultValue is set after the
                // columns are added, and a default covers rows created later, not rows already
                // loaded from the query.
                _AgeingReport.Columns.Add(ResourceStrings.GetString(627), Type.GetType("System.Double"));
                _AgeingReport.Columns.Add(ResourceStrings.GetString(646), Type.GetType("System.Double"));
                _AgeingReport.Columns[ResourceStrings.GetString(646)].DefaultValue = 0;
                _AgeingReport.Columns[ResourceStrings.GetString(627)].DefaultValue = 0;
                // The two flags pick one of four captions for column 646. No values change, only
                // the heading shown for that column.
                if (InclFOMTMInND == true)
                {
                    if (IncludeSpanOnNetDebit)
                        _AgeingReport.Columns[ResourceStrings.GetString(646)].Caption = ResourceStrings.GetString(663);
                    else _AgeingReport.Columns[ResourceStrings.GetString(646)].Caption = ResourceStrings.GetString(718);
                }
                else
                {
                    if (IncludeSpanOnNetDebit)
                        _AgeingReport.Columns[ResourceStrings.GetString(646)].Caption = ResourceStrings.GetString(747);
                    else _AgeingReport.Columns[ResourceStrings.GetString(646)].Caption = ResourceStrings.GetString(832);
                }

                // Keys are applied again after the segment merges have given _ClientWiseSpanTable
                // its columns.
                _ClientWiseSpanTable.PrimaryKey = new DataColumn[] { _ClientWiseSpanTable.Columns[ResourceStrings.GetString(536)] };
                _AgeingReport.PrimaryKey = new DataColumn[] { _AgeingReport.Columns[ResourceStrings.GetString(549)] };

                #region _HoldingVal Table
                // For each holding row, Select finds report rows whose key matches column 922, and
                // only the first match is changed. Column 948 gets the holding value as text, and
                // column 718 is increased by it when its current value is numeric. For example,
                // 1500 plus 250 gives 1750, while a non-numeric value is set to 0 instead. Holding
                // rows with no matching client are ignored.
                for (s = 0; s <= _HoldingValTable.Rows.Count - 1; s++)
                {
                    RetTselectRow = _AgeingReport.Select(ResourceStrings.GetString(895) + _HoldingValTable.Rows[s][ResourceStrings.GetString(922)] + ResourceStrings.GetString(945));
                    if (RetTselectRow.Length > 0)
                    {
                        RowNo = _AgeingReport.Rows.IndexOf(RetTselectRow[0]);
                        _AgeingReport.Rows[RowNo][ResourceStrings.GetString(948)] = _HoldingValTable.Rows[s][ResourceStrings.GetString(969)].ToString();
                        if (Information.IsNumeric(_AgeingReport.Rows[RowNo][ResourceStrings.GetString(718)].ToString()) == true)
                            _AgeingReport.Rows[RowNo][ResourceStrings.GetString(718)] = Operators.AddObject(_AgeingReport.Rows[RowNo][ResourceStrings.GetString(718)], _HoldingValTable.Rows[s][ResourceStrings.GetString(969)]);
                        else
                            _AgeingReport.Rows[RowNo][ResourceStrings.GetString(718)] = 0;
                    }
                }
                #endregion _HoldingVal Table

                #region Client Wise Span Table
                // Writes a span figure into column 1010 for each client found in the report.
                // Non-numeric credit or debit values count as 0. When the credit is positive the
                // two are added, so credit 200 and debit -500 give -300. When the credit is 0 or
                // negative, only the debit is used, so -500 stays -500.
                for (k = 0; k <= _ClientWiseSpanTable.Rows.Count - 1; k++)
                {
                    RetZselectRow = _AgeingReport.Select(ResourceStrings.GetString(895) + _ClientWiseSpanTable.Rows[k][ResourceStrings.GetString(536)] + ResourceStrings.GetString(945));
                    if (RetZselectRow.Length > 0)
                    {
                        RowNo = _AgeingReport.Rows.IndexOf(RetZselectRow[0]);

                        if (Information.IsNumeric(_ClientWiseSpanTable.Rows[k][ResourceStrings.GetString(994)].ToString()) == true)
                            _TotNetCr = Convert.ToDouble(_ClientWiseSpanTable.Rows[k][ResourceStrings.GetString(994)]);
                        else
                            _TotNetCr = 0;

                        if (Information.IsNumeric(_ClientWiseSpanTable.Rows[k][ResourceStrings.GetString(1003)].ToString()) == true)
                            _TotNetDr = Convert.ToDouble(_ClientWiseSpanTable.Rows[k][ResourceStrings.GetString(1003)]);
                        else
                            _TotNetDr = 0;

                        if (_TotNetCr > 0)
                            _AgeingReport.Rows[RowNo][ResourceStrings.GetString(1010)] = _TotNetCr + _TotNetDr;
                        else
                            _AgeingReport.Rows[RowNo][ResourceStrings.GetString(1010)] = _TotNetDr;
                    }
                }
                #endregion

                // The same marker text is what the worker threads compare against the start of
                // ErrM after GetDataTable returns, so success here and in GetDataTable is reported
                // the same way.
                AgeingReportErrorMessage = ResourceStrings.GetString(1031);
                AgeingDatatable = _AgeingReport;
            }
            catch (Exception exg)
            {
                // Any exception in the merge steps is turned into a message, and the caller gets
                // DtNull instead of a partial table.
                AgeingReportErrorMessage = ResourceStrings.GetString(1036) + exg.Message;
                AgeingDatatable = NullTables.DtNull;
            }
            #endregion

            return AgeingDatatable;
        }

        #region MultiThreading Methods

        /// <summary>
        /// Appends the resource strings for each given id, in order, to Query. With no ids, Query
        /// comes back unchanged. For example, AppendQuery("", 1052) returns only resource 1052.
        /// </summary>
        private static string AppendQuery(string Query, params int[] Parts)
        {
            foreach (int Part in Parts)
                Query = Query + ResourceStrings.GetString(Part);
            return Query;
        }

        /// <summary>
        /// Runs a settings query first and reads its first row to decide which fragments go into
        /// the holding valuation query. It then runs that query into the shared _HoldingValTable.
        /// An empty settings result makes Rows[0] throw, and the catch below records that as a
        /// holding error.
        /// </summary>
        private void GenerateHoldingValThread(object P)
        {
            string Parameter = Convert.ToString(P);
            string ErrM;
            string _HoldingValuationString;
            DataTable AcTable = new DataTable();

            ErrM = string.Empty;
            try
            {
                _HoldingValuationString = AppendQuery("", 30044);
                AcTable = GetDataTable(_HoldingValuationString, _LoginId, _Password, _DataString, ref ErrM);
                // GetDataTable reports its status in ErrM. Only a message whose leading part
                // equals the success marker lets the method go on. An ErrM shorter than the stored
                // length throws from Substring and reaches the catch.
                if (ErrM.Substring(BlobReader.ReadInt32(1052), BlobReader.ReadInt32(1056)) != ResourceStrings.GetString(1031))
                {
                    _HoldingValErrorMessage = ErrM;
                    return;
                }

                _HoldingValuationString = AppendQuery("", 30159, 30230, 30339, 30450, 30557, 30660, 30769, 30933, 31081);
                // The same settings column is compared with two different stored values, here and
                // again further down, so each can add its own fragments to the query.
                if (Operators.ConditionalCompareObjectEqual(AcTable.Rows[0][ResourceStrings.GetString(1243)], BlobReader.ReadInt32(1076), false))
                    _HoldingValuationString = AppendQuery(_HoldingValuationString, 13397);
                _HoldingValuationString = AppendQuery(_HoldingValuationString, 31184);
                // The transaction date is taken back out of the packed parameter and put between
                // two fixed fragments.
                _HoldingValuationString = _HoldingValuationString + ResourceStrings.GetString(31303)
                    + Parameter.Split(new char[] { (char)BlobReader.ReadInt32(1092) })[BlobReader.ReadInt32(1096)]
                    + ResourceStrings.GetString(14256);
                // The inherited branch filter is adapted with a replacement that differs from the
                // one the ledger query uses.
                _HoldingValuationString = _HoldingValuationString + ResourceStrings.GetString(28836)
                    + BranchFilter.Replace(ResourceStrings.GetString(28873), ResourceStrings.GetString(31382));
                if (Strings.Trim(_ClientCode) != "")
                    _HoldingValuationString = _HoldingValuationString + ResourceStrings.GetString(31429) + _ClientCode.Replace("'", "''") + ResourceStrings.GetString(14504);
                if (Operators.ConditionalCompareObjectEqual(AcTable.Rows[0][ResourceStrings.GetString(1243)], BlobReader.ReadInt32(1116), false))
                    _HoldingValuationString = AppendQuery(_HoldingValuationString, 31512, 31656);
                _HoldingValuationString = AppendQuery(_HoldingValuationString, 31779, 31985, 32199);

                _HoldingValTable = GetDataTable(_HoldingValuationString, _LoginId, _Password, _DataString, ref ErrM);
                if (ErrM.Substring(BlobReader.ReadInt32(1124), BlobReader.ReadInt32(1128)) != ResourceStrings.GetString(1031))
                {
                    _HoldingValErrorMessage = ErrM;
                    return;
                }
            }
            catch (Exception exg)
            {
                // Appends to any earlier text instead of replacing it, and any non-blank result
                // makes the main thread return DtNull.
                _HoldingValErrorMessage = _HoldingValErrorMessage + ResourceStrings.GetString(32272) + exg.Message;
            }
        }

        /// <summary>
        /// Builds and runs the ledger balance query whose result becomes _AgeingReport. The first
        /// three flags and the date are taken from the packed parameter by stored indexes.
        /// </summary>
        private void GenerateLedgerBalThread(object P)
        {
            string Parameter = Convert.ToString(P);
            char[] Separator = new char[] { (char)BlobReader.ReadInt32(780) };
            bool IgnoreFO;
            bool IgnoreHairCut;
            bool SettingFlag;
            bool FilterFlag;
            string ClientStatus;
            string ErrM;
            string ExtraCondition;
            string DayBalInformation;
            DateTime TransactionDate;
            DataTable DtTable;

            // These conversions run before the try block. A malformed field throws on this worker
            // thread and is never turned into _LdErrorMessage.
            IgnoreFO = Convert.ToBoolean(Parameter.Split(Separator)[BlobReader.ReadInt32(784)]);
            ClientStatus = Parameter.Split(Separator)[BlobReader.ReadInt32(800)];
            IgnoreHairCut = Convert.ToBoolean(Parameter.Split(Separator)[BlobReader.ReadInt32(832)]);
            ExtraCondition = string.Empty;
            TransactionDate = DateTime.ParseExact(Parameter.Split(Separator)[BlobReader.ReadInt32(848)],
                ResourceStrings.GetString(507), new CultureInfo(ResourceStrings.GetString(1041)));
            ErrM = string.Empty;

            try
            {
                // The settings query decides SettingFlag. An empty result leaves the flag false,
                // and otherwise the flag is true only when the first row's column 1206 equals a
                // stored value.
                DayBalInformation = AppendQuery("", 1052);
                DtTable = GetDataTable(DayBalInformation, _LoginId, _Password, _DataString, ref ErrM);
                if (ErrM.Substring(BlobReader.ReadInt32(852), BlobReader.ReadInt32(856)) != ResourceStrings.GetString(1031))
                {
                    _LdErrorMessage = ErrM;
                    return;
                }

                SettingFlag = false;
                if (DtTable.Rows.Count > 0)
                {
                    if (Operators.ConditionalCompareObjectEqual(DtTable.Rows[0][ResourceStrings.GetString(1206)], BlobReader.ReadInt32(884), false))
                        SettingFlag = true;
                }
                // FilterFlag comes from a stored constant, not from query data, so every call
                // takes the same filter branches.
                FilterFlag = BlobReader.ReadInt32(912) != 0;
                // Adapts the inherited excluded ledger heads text. It is added to the query
                // further down only when the result is not empty.
                ExtraCondition = ExcludedLedgerHeads.Replace(ResourceStrings.GetString(1294), ResourceStrings.GetString(1319));

                DayBalInformation = AppendQuery("", 1356, 1718, 1886, 2056);
                // IgnoreFO selects between two fragment sets here and again below. Only when it is
                // true is the extra block starting at the next IgnoreFO test added.
                if (IgnoreFO == true)
                    DayBalInformation = AppendQuery(DayBalInformation, 2224, 2362, 2425, 2552, 2728, 2224, 2362, 2425, 2980, 3103);
                else
                    DayBalInformation = AppendQuery(DayBalInformation, 3341, 2362, 3479, 3617, 2728, 3341, 2362, 3479, 3803, 3943);
                DayBalInformation = AppendQuery(DayBalInformation, 4175, 4337);
                if (IgnoreFO == true)
                    DayBalInformation = AppendQuery(DayBalInformation, 4418, 2362, 4560, 4738, 4418, 2362, 4956, 5069, 5223, 4418, 2362, 5401, 5577, 5755, 5933, 6157);
                else
                    DayBalInformation = AppendQuery(DayBalInformation, 4418, 2362, 6238, 6351, 4418, 2362, 4956, 5069, 5223, 4418, 2362, 6505, 6620, 6796, 6913, 6157);
                DayBalInformation = AppendQuery(DayBalInformation, 7135, 7291, 7416, 7541, 7658, 7783, 7908, 8025, 8150, 8275, 8392, 8517, 8642, 8759,
                    8884, 9009, 9126, 9251, 9376, 9493, 9653, 9813, 9973, 10133, 10293, 10451, 10560, 10677, 10778);
                // The haircut switch puts one of two stored numbers into the query text, not a
                // boolean.
                DayBalInformation = DayBalInformation + ResourceStrings.GetString(10891)
                    + (IgnoreHairCut == true ? BlobReader.ReadInt32(928) : BlobReader.ReadInt32(932))
                    + ResourceStrings.GetString(10952);
                DayBalInformation = AppendQuery(DayBalInformation, 10989, 11121, 11242, 11460, 11569, 11674, 11779, 11906, 12031, 12088, 12181,
                    12270, 12361, 12418, 12483, 12610, 12679, 12748, 12859, 13065, 13237);
                if (FilterFlag)
                    DayBalInformation = AppendQuery(DayBalInformation, 13397);
                DayBalInformation = AppendQuery(DayBalInformation, 13476, 13646, 13788, 13934, 14088);
                // The transaction date is written with format 507 at several points in the query,
                // so all of them compare against the same day.
                DayBalInformation = DayBalInformation + ResourceStrings.GetString(14193) + TransactionDate.ToString(ResourceStrings.GetString(507)) + ResourceStrings.GetString(14256);
                DayBalInformation = DayBalInformation + ResourceStrings.GetString(14289) + ExchangeName + ResourceStrings.GetString(14394);
                if (Strings.Trim(_ClientCode) != "")
                    DayBalInformation = DayBalInformation + ResourceStrings.GetString(14401) + _ClientCode.Replace("'", "''") + ResourceStrings.GetString(14504);
                if (FilterFlag)
                    DayBalInformation = AppendQuery(DayBalInformation, 14509, 14673);
                DayBalInformation = AppendQuery(DayBalInformation, 14817, 12181, 14916);

                if (IgnoreFO == true)
                {
                    DayBalInformation = AppendQuery(DayBalInformation, 15076, 15107, 15196, 15281, 15465, 15564, 15655, 15744, 15857, 15982, 16077,
                        16221, 16324, 16478, 16636, 16774);
                    // SettingFlag chooses one of two fragments only inside the IgnoreFO block, so
                    // it has no effect when IgnoreFO is false.
                    if (SettingFlag)
                        DayBalInformation = AppendQuery(DayBalInformation, 16891);
                    else
                        DayBalInformation = AppendQuery(DayBalInformation, 17149);
                    DayBalInformation = AppendQuery(DayBalInformation, 17335, 16077, 16221, 16324, 16478, 17481, 17723, 17901, 16221, 16324, 16478,
                        18053, 18357);
                    if (FilterFlag)
                        DayBalInformation = AppendQuery(DayBalInformation, 13397);
                    DayBalInformation = AppendQuery(DayBalInformation, 18509, 18675, 18813, 18997, 19122, 19268, 19418);
                    DayBalInformation = DayBalInformation + ResourceStrings.GetString(19564) + ExchangeName + ResourceStrings.GetString(14394);
                    DayBalInformation = AppendQuery(DayBalInformation, 19665);
                    DayBalInformation = DayBalInformation + ResourceStrings.GetString(14193) + TransactionDate.ToString(ResourceStrings.GetString(507)) + ResourceStrings.GetString(14256);
                    if (Strings.Trim(_ClientCode) != "")
                        DayBalInformation = DayBalInformation + ResourceStrings.GetString(19766) + _ClientCode.Replace("'", "''") + ResourceStrings.GetString(14504);
                    if (FilterFlag)
                        DayBalInformation = AppendQuery(DayBalInformation, 19865, 20025);
                    DayBalInformation = AppendQuery(DayBalInformation, 20165, 20260, 20351, 20541, 20612, 20709);
                }

                DayBalInformation = AppendQuery(DayBalInformation, 20867, 21047, 21263, 21523, 21783, 22039, 22299, 22559, 22815, 23075, 23335,
                    23591, 23851, 24111, 24367, 24627, 24887, 25143, 25403, 25663, 25917);
                if (FilterFlag)
                    DayBalInformation = AppendQuery(DayBalInformation, 13397);
                DayBalInformation = DayBalInformation + ResourceStrings.GetString(26024) + TransactionDate.ToString(ResourceStrings.GetString(507)) + ResourceStrings.GetString(14256);
                if (FilterFlag)
                    DayBalInformation = AppendQuery(DayBalInformation, 26156, 26328);
                DayBalInformation = AppendQuery(DayBalInformation, 26480);
                if (FilterFlag)
                    DayBalInformation = AppendQuery(DayBalInformation, 13397);
                DayBalInformation = AppendQuery(DayBalInformation, 26770);
                if (ExtraCondition != "")
                    DayBalInformation = DayBalInformation + ResourceStrings.GetString(26940) + ExtraCondition;
                DayBalInformation = AppendQuery(DayBalInformation, 26971, 27133);
                if (IgnoreFO)
                    DayBalInformation = AppendQuery(DayBalInformation, 27297);
                DayBalInformation = AppendQuery(DayBalInformation, 27473, 27641);
                // Only two ClientStatus values add a condition. Any other value, including empty,
                // adds nothing.
                if (ClientStatus == ResourceStrings.GetString(27807))
                    DayBalInformation = AppendQuery(DayBalInformation, 27820);
                else if (ClientStatus == ResourceStrings.GetString(27927))
                    DayBalInformation = AppendQuery(DayBalInformation, 27942);
                DayBalInformation = AppendQuery(DayBalInformation, 28049, 28205, 28365, 28541, 28723);
                DayBalInformation = DayBalInformation + ResourceStrings.GetString(14193) + TransactionDate.ToString(ResourceStrings.GetString(507)) + ResourceStrings.GetString(14256);
                // Skipped when the inherited branch filter is empty, so every branch is included.
                if (BranchFilter != "")
                    DayBalInformation = DayBalInformation + ResourceStrings.GetString(28836) + BranchFilter.Replace(ResourceStrings.GetString(28873), ResourceStrings.GetString(28896));
                if (Strings.Trim(_ClientCode) != "")
                    DayBalInformation = DayBalInformation + ResourceStrings.GetString(28953) + _ClientCode.Replace("'", "''") + ResourceStrings.GetString(14504);
                if (FilterFlag)
                    DayBalInformation = AppendQuery(DayBalInformation, 29046, 29200);
                DayBalInformation = AppendQuery(DayBalInformation, 29334);
                // Two specific exchange names both append resource 327, and any other name appends
                // fragment 29465.
                if (string.Compare(ExchangeName, ResourceStrings.GetString(29439)) == 0)
                    DayBalInformation = AppendQuery(DayBalInformation, 327);
                else if (string.Compare(ExchangeName, ResourceStrings.GetString(29452)) == 0)
                    DayBalInformation = AppendQuery(DayBalInformation, 327);
                else
                    DayBalInformation = AppendQuery(DayBalInformation, 29465);
                DayBalInformation = AppendQuery(DayBalInformation, 29566, 29806);

                _AgeingReport = new DataTable();
                // The result replaces the shared _AgeingReport, which the main thread reads only
                // after this thread has stopped.
                _AgeingReport = GetDataTable(DayBalInformation, _LoginId, _Password, _DataString, ref ErrM);
                if (ErrM.Substring(BlobReader.ReadInt32(1032), BlobReader.ReadInt32(1036)) != ResourceStrings.GetString(1031))
                {
                    _LdErrorMessage = ErrM;
                    return;
                }
            }
            catch (Exception exg)
            {
                // Unlike the holding thread, this replaces any earlier ledger message rather than
                // appending to it.
                _LdErrorMessage = ResourceStrings.GetString(1036) + exg.Message;
            }
        }
        #endregion
        #endregion

    }
}
#endregion
