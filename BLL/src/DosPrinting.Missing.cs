/// <summary>
/// Members of DosPrinting that its reports read and DosPrinting.cs does not hold.
/// </summary>
public partial class DosPrinting
{
    /// <summary>Prefix put before lcReportNo in the report number line; empty unless a caller sets it.</summary>
    public string ManCode { get; set; } = string.Empty;

    /// <summary>
    /// Written after a heading text written on the same line, so that the heading ends its own
    /// line (CashSegmentDosPrint counts it as one line).
    /// </summary>
    public string lcEjectPageChar { get; set; } = System.Environment.NewLine;
}
