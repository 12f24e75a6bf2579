// Stand-in for the DevExpress data library (namespace DevExpress.Data), which no registry serves.
// Written from this project's callers only: the summary kinds of grid totals and the arguments of
// a custom summary.
using System;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    /// <summary>Raised for a custom total: once to start, once per row (Calculate), once to finish.</summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(DevExpress.Xpf.Grid.SummaryItemBase item, CustomSummaryProcess process, int rowHandle, object fieldValue, object totalValue)
        {
            Item = item;
            SummaryProcess = process;
            RowHandle = rowHandle;
            FieldValue = fieldValue;
            TotalValue = totalValue;
        }

        public DevExpress.Xpf.Grid.SummaryItemBase Item { get; }
        public CustomSummaryProcess SummaryProcess { get; }
        public int RowHandle { get; }
        public object FieldValue { get; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
    }
}
