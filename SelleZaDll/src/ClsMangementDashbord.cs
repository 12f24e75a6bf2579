/*
 * Builds a fresh dashboard object derived from SpanCalculate by giving every string field an empty
 * value, reading one integer setting, and giving every table field its own new, empty DataTable.
 * The constructor is the only code here, so all later work on these fields starts from this known
 * state: no string is null, no table is null, and every table has no columns and no rows. The
 * order inside the body is strings first, then the integer setting, then the tables. If reading
 * the setting throws, the constructor fails and no instance is handed to the caller.
 */
namespace SelleZaDll.Apex.SelleZa.Dll
{
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        /// <summary>
        /// The implicit parameterless SpanCalculate constructor runs before this body, so
        /// base-class code that runs during construction sees these fields at their defaults.
        /// Strings are null and tables are null at that point, not the values set here. Each new
        /// instance gets its own copies of everything below; nothing is shared between instances.
        /// </summary>
        public ClsMangementDashbord()
        {
            // The 42 string assignments that follow give every message field string.Empty instead
            // of null. Callers can then read Length, concatenate, or compare these fields right
            // after construction without a null check. A check such as string.IsNullOrEmpty on any
            // of them is true until some later code stores text.
            this.ManagementDashboardErrorMessage_1 = string.Empty;
            this.TrunOverErrorMessage = string.Empty;
            this.ClientTrunOverErrorMessage = string.Empty;
            this.ScripsTrunOverErrorMessage = string.Empty;
            this.ClientMTMErrorMessage = string.Empty;
            this.ScripMTMErrorMessage = string.Empty;
            this.BranchMTMErrorMessage = string.Empty;
            this.TerminalMTMErrorMessage = string.Empty;
            this.ClientPositionErrorMessage = string.Empty;
            this.ScripPositionErrorMessage = string.Empty;
            this.ShortSaleStatisticsErrorMessage = string.Empty;
            this.ChequeBounceErrorMessage = string.Empty;
            this.MGMSpanErrorMessage = string.Empty;
            this.ObligationErrorMessage = string.Empty;
            this.MGMPreviousSpanErrorMessage = string.Empty;
            this.ClientWiseMarketLimitErrorMessage = string.Empty;
            this.ScripWiseMarketLimitErrorMessage = string.Empty;
            this.ModifiedTradesErrorMessage = string.Empty;
            this.InternalTradesErrorMessage = string.Empty;
            // The numbered message fields are cleared the same way as the named ones above. Their
            // numbers are not in order with the lines around them; messageText5 comes after
            // ErrorMessage and LastError. A change that adds or removes one of them should keep it
            // in this block so it is never left null.
            this.messageText1 = string.Empty;
            this.messageText2 = string.Empty;
            this.messageText3 = string.Empty;
            this.messageText4 = string.Empty;
            // ErrorMessage and LastError are reset with the message texts, not separately. A new
            // instance therefore reports no error until later code stores one.
            this.ErrorMessage = string.Empty;
            this.LastError = string.Empty;
            this.messageText5 = string.Empty;
            this.messageText6 = string.Empty;
            this.messageText7 = string.Empty;
            this.messageText8 = string.Empty;
            this.messageText9 = string.Empty;
            this.messageText10 = string.Empty;
            this.messageText11 = string.Empty;
            this.messageText12 = string.Empty;
            // errorLog sits between messageText12 and messageText13 but gets the same empty start
            // as every other string here.
            this.errorLog = string.Empty;
            this.messageText13 = string.Empty;
            this.messageText14 = string.Empty;
            this.messageText15 = string.Empty;
            this.messageText16 = string.Empty;
            this.messageText17 = string.Empty;
            this.messageText18 = string.Empty;
            this.messageText19 = string.Empty;
            this.messageText20 = string.Empty;
            // The integer setting is taken from Core.BlobReader.ReadInt32 with a fixed argument,
            // once per instance, at construction time. Later changes to whatever that call reads
            // do not reach an existing instance. Any exception the call raises escapes the
            // constructor. The tables below are then never created, because the failed constructor
            // returns no object.
            this.configValue = Core.BlobReader.ReadInt32(0x6e34);
            // From here to the end of the constructor, 241 fields each receive a separate new
            // DataTable, and no two fields point at the same table. A new DataTable has zero
            // columns and zero rows. So Rows.Count is 0, a loop over Rows does nothing, and
            // Rows[0] throws until rows are added.
            this.dataTable1 = new DataTable();
            this.dataTable2 = new DataTable();
            this.dataTable3 = new DataTable();
            this.dataTable4 = new DataTable();
            this.dataTable5 = new DataTable();
            this.dataTable6 = new DataTable();
            this.dataTable7 = new DataTable();
            this.dataTable8 = new DataTable();
            this.dataTable9 = new DataTable();
            // FallbackTable and DefaultTable are built exactly like the numbered tables around
            // them. They start empty, not filled with any default content.
            this.FallbackTable = new DataTable();
            this.DefaultTable = new DataTable();
            this.dataTable10 = new DataTable();
            this.dataTable11 = new DataTable();
            this.dataTable12 = new DataTable();
            this.dataTable13 = new DataTable();
            this.dataTable14 = new DataTable();
            this.dataTable15 = new DataTable();
            this.dataTable16 = new DataTable();
            this.dataTable17 = new DataTable();
            this.dataTable18 = new DataTable();
            this.dataTable19 = new DataTable();
            this.dataTable20 = new DataTable();
            this.dataTable21 = new DataTable();
            this.dataTable22 = new DataTable();
            this.dataTable23 = new DataTable();
            this.dataTable24 = new DataTable();
            this.dataTable25 = new DataTable();
            this.dataTable26 = new DataTable();
            this.dataTable27 = new DataTable();
            this.dataTable28 = new DataTable();
            this.dataTable29 = new DataTable();
            // nseFutureTable and clientSpanRows start empty and without a schema like every other
            // table here. Code that looks up a column by name through Columns gets null until
            // columns are added or the table is replaced.
            this.nseFutureTable = new DataTable();
            this.clientSpanRows = new DataTable();
            this.dataTable30 = new DataTable();
            // bseTable and nseOptionTable, like the rest, are distinct objects. Clearing or
            // filling one has no effect on the others.
            this.bseTable = new DataTable();
            this.nseOptionTable = new DataTable();
            this.dataTable31 = new DataTable();
            this.dataTable32 = new DataTable();
            this.dataTable33 = new DataTable();
            this.dataTable34 = new DataTable();
            this.dataTable35 = new DataTable();
            this.dataTable36 = new DataTable();
            this.dataTable37 = new DataTable();
            this.dataTable38 = new DataTable();
            this.dataTable39 = new DataTable();
            this.dataTable40 = new DataTable();
            this.dataTable41 = new DataTable();
            this.dataTable42 = new DataTable();
            this.dataTable43 = new DataTable();
            this.dataTable44 = new DataTable();
            this.dataTable45 = new DataTable();
            this.dataTable46 = new DataTable();
            this.dataTable47 = new DataTable();
            this.dataTable48 = new DataTable();
            this.dataTable49 = new DataTable();
            this.dataTable50 = new DataTable();
            // The named tables from here through ExceptionTable are created in the same way as the
            // numbered ones. Pairs such as SummaryTable2 and SummaryTable, or TrendTable and
            // TrendTable2, are still separate instances with nothing in common at this point.
            this.SummaryTable2 = new DataTable();
            this.DetailTable2 = new DataTable();
            this.HistoryTable2 = new DataTable();
            this.TrendTable = new DataTable();
            this.AlertTable2 = new DataTable();
            this.StatusTable = new DataTable();
            this.ThresholdTable = new DataTable();
            this.CountTable = new DataTable();
            this.ScoreTable = new DataTable();
            // ErrorLogTable starts with no columns or rows, like its neighbours. Code that adds
            // rows to it must first give it columns, or replace it with a table that has them.
            this.ErrorLogTable = new DataTable();
            this.dataTable51 = new DataTable();
            this.SummaryTable = new DataTable();
            this.ChartTable = new DataTable();
            this.AlertTable = new DataTable();
            this.TrendTable2 = new DataTable();
            this.ForecastTable = new DataTable();
            this.HistoryTable = new DataTable();
            this.DetailTable = new DataTable();
            this.ExportTable = new DataTable();
            this.ArchiveTable = new DataTable();
            this.ExceptionTable = new DataTable();
            this.dataTable52 = new DataTable();
            this.dataTable53 = new DataTable();
            this.dataTable54 = new DataTable();
            this.dataTable55 = new DataTable();
            this.dataTable56 = new DataTable();
            this.dataTable57 = new DataTable();
            this.dataTable58 = new DataTable();
            this.dataTable59 = new DataTable();
            this.dataTable60 = new DataTable();
            this.dataTable61 = new DataTable();
            this.dataTable62 = new DataTable();
            this.dataTable63 = new DataTable();
            this.dataTable64 = new DataTable();
            this.dataTable65 = new DataTable();
            this.dataTable66 = new DataTable();
            this.dataTable67 = new DataTable();
            this.dataTable68 = new DataTable();
            this.dataTable69 = new DataTable();
            this.dataTable70 = new DataTable();
            this.dataTable71 = new DataTable();
            this.dataTable72 = new DataTable();
            this.dataTable73 = new DataTable();
            this.dataTable74 = new DataTable();
            this.dataTable75 = new DataTable();
            this.dataTable76 = new DataTable();
            this.dataTable77 = new DataTable();
            this.dataTable78 = new DataTable();
            this.dataTable79 = new DataTable();
            this.dataTable80 = new DataTable();
            this.dataTable81 = new DataTable();
            this.dataTable82 = new DataTable();
            this.dataTable83 = new DataTable();
            this.dataTable84 = new DataTable();
            this.dataTable85 = new DataTable();
            this.dataTable86 = new DataTable();
            this.dataTable87 = new DataTable();
            this.dataTable88 = new DataTable();
            this.dataTable89 = new DataTable();
            this.dataTable90 = new DataTable();
            this.dataTable91 = new DataTable();
            this.dataTable92 = new DataTable();
            this.dataTable93 = new DataTable();
            this.dataTable94 = new DataTable();
            this.dataTable95 = new DataTable();
            this.dataTable96 = new DataTable();
            this.dataTable97 = new DataTable();
            this.dataTable98 = new DataTable();
            this.dataTable99 = new DataTable();
            this.dataTable100 = new DataTable();
            this.dataTable101 = new DataTable();
            this.dataTable102 = new DataTable();
            this.dataTable103 = new DataTable();
            this.dataTable104 = new DataTable();
            this.dataTable105 = new DataTable();
            this.dataTable106 = new DataTable();
            this.dataTable107 = new DataTable();
            this.dataTable108 = new DataTable();
            this.dataTable109 = new DataTable();
            this.dataTable110 = new DataTable();
            this.dataTable111 = new DataTable();
            this.dataTable112 = new DataTable();
            this.dataTable113 = new DataTable();
            this.dataTable114 = new DataTable();
            this.dataTable115 = new DataTable();
            this.dataTable116 = new DataTable();
            this.dataTable117 = new DataTable();
            this.dataTable118 = new DataTable();
            this.dataTable119 = new DataTable();
            this.dataTable120 = new DataTable();
            this.dataTable121 = new DataTable();
            this.dataTable122 = new DataTable();
            this.dataTable123 = new DataTable();
            this.dataTable124 = new DataTable();
            this.dataTable125 = new DataTable();
            this.dataTable126 = new DataTable();
            this.dataTable127 = new DataTable();
            this.dataTable128 = new DataTable();
            this.dataTable129 = new DataTable();
            this.dataTable130 = new DataTable();
            this.dataTable131 = new DataTable();
            this.dataTable132 = new DataTable();
            this.dataTable133 = new DataTable();
            // The span key tables from here through clientBseCallKey are also empty, column-less
            // tables. Replacing one of these fields later with a filled table does not touch any
            // other field, because each got its own instance here.
            this.nseFutureSpanKey = new DataTable();
            this.nseCallSpanKey = new DataTable();
            this.mcxFutureSpanKey = new DataTable();
            this.mcxCallSpanKey = new DataTable();
            this.ncdexSpanKey = new DataTable();
            this.bseFutureSpanKey = new DataTable();
            this.bseCallSpanKey = new DataTable();
            this.summaryOptionSpanKey = new DataTable();
            this.clientNseCallKey = new DataTable();
            this.clientMcxFutureKey = new DataTable();
            this.clientMcxCallKey = new DataTable();
            this.clientNcdexKey = new DataTable();
            this.clientBseFutureKey = new DataTable();
            this.clientBseCallKey = new DataTable();
            // The numbered tables continue after the named key tables. Numbering is not tied to
            // position among the named fields, so the field name, not the number, identifies a
            // table.
            this.dataTable134 = new DataTable();
            this.dataTable135 = new DataTable();
            // summaryRows starts with no rows and no columns, matching every other table in this
            // constructor.
            this.summaryRows = new DataTable();
            this.dataTable136 = new DataTable();
            this.dataTable137 = new DataTable();
            this.dataTable138 = new DataTable();
            this.dataTable139 = new DataTable();
            this.dataTable140 = new DataTable();
            this.dataTable141 = new DataTable();
            this.dataTable142 = new DataTable();
            this.dataTable143 = new DataTable();
            this.dataTable144 = new DataTable();
            this.dataTable145 = new DataTable();
            this.dataTable146 = new DataTable();
            this.dataTable147 = new DataTable();
            this.dataTable148 = new DataTable();
            this.dataTable149 = new DataTable();
            this.dataTable150 = new DataTable();
            this.dataTable151 = new DataTable();
            this.dataTable152 = new DataTable();
            this.dataTable153 = new DataTable();
            this.dataTable154 = new DataTable();
            this.dataTable155 = new DataTable();
            this.dataTable156 = new DataTable();
            this.dataTable157 = new DataTable();
            this.dataTable158 = new DataTable();
            this.dataTable159 = new DataTable();
            this.dataTable160 = new DataTable();
            this.dataTable161 = new DataTable();
            this.dataTable162 = new DataTable();
            this.dataTable163 = new DataTable();
            this.dataTable164 = new DataTable();
            this.dataTable165 = new DataTable();
            this.dataTable166 = new DataTable();
            this.dataTable167 = new DataTable();
            this.dataTable168 = new DataTable();
            this.dataTable169 = new DataTable();
            this.dataTable170 = new DataTable();
            this.dataTable171 = new DataTable();
            this.dataTable172 = new DataTable();
            this.dataTable173 = new DataTable();
            this.dataTable174 = new DataTable();
            this.dataTable175 = new DataTable();
            this.dataTable176 = new DataTable();
            this.dataTable177 = new DataTable();
            this.dataTable178 = new DataTable();
            this.dataTable179 = new DataTable();
            this.dataTable180 = new DataTable();
            this.dataTable181 = new DataTable();
            this.dataTable182 = new DataTable();
            this.dataTable183 = new DataTable();
            this.dataTable184 = new DataTable();
            this.dataTable185 = new DataTable();
            this.dataTable186 = new DataTable();
            this.dataTable187 = new DataTable();
            this.dataTable188 = new DataTable();
            this.dataTable189 = new DataTable();
            this.dataTable190 = new DataTable();
            this.dataTable191 = new DataTable();
            this.dataTable192 = new DataTable();
            this.dataTable193 = new DataTable();
            this.dataTable194 = new DataTable();
            this.dataTable195 = new DataTable();
            this.dataTable196 = new DataTable();
            this.dataTable197 = new DataTable();
            this.dataTable198 = new DataTable();
            this.dataTable199 = new DataTable();
            // This is the last table assignment. Once the body ends, every string field set above
            // is empty and every table field set above is non-null and empty, for each new
            // instance.
            this.dataTable200 = new DataTable();
        }
    }
}
