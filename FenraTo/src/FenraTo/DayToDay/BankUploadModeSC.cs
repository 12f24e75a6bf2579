/*
 * Defines five upload modes with fixed integer values, each carrying display text in a Description
 * attribute.
 */
using System.ComponentModel;

namespace FenraTo.DayToDay
{
    public enum BankUploadModeSC
    {
        [Description("Cheque")]
        Cheque = 0,
        [Description("PGP")]
        PGP = 1,
        /// <summary>
        /// The display text differs from the member name Transfer, so name-based lookups won't
        /// match it.
        /// </summary>
        [Description("Fund Transfer")]
        Transfer = 2,
        [Description("RTGS")]
        RTGS = 3,
        [Description("NEFT")]
        NEFT = 4,
    }
}
