/*
 * Kinds of span interest work; SpanInterest is 0, the default of an unset field.
 */
namespace Model
{
    public enum SpanInterest
    {
        SpanInterest,
        CompeteWork,
        ArbitrageInt,
        SpanIntScheduler,
        AutoScheduler,
        CashSegment,
        DelayedPayment,
        Ledgerwise,
        Rook,
        WorkingDetails,
    }
}
