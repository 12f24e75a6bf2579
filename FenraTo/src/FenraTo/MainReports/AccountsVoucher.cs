namespace FenraTo.MainReports
{
    /// <summary>
    /// The two-letter prefixes of the cash/bank voucher numbers (the financial statement zooms a
    /// voucher starting with "RE" or "PY" to its receipt/payment view).
    /// </summary>
    public static class AccountsVoucher
    {
        public const string Receipt = "RE";
        public const string Payment = "PY";
    }
}
