using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// The outputs offered in the print combos (FenraTo.PrintComboSC lists them by their
    /// Description; the screens compare CValueMember with the member names).
    /// </summary>
    public enum PrintOutputSC
    {
        [Description("Preview Report")]
        PreviewReport,
        [Description("Print")]
        Print,
        [Description("Export To PDF")]
        ExportToPDF,
        [Description("Export To Excel")]
        ExportToExcel,
        [Description("Export To Reg")]
        ExportToReg
    }
}
