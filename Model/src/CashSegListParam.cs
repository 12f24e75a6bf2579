/*
 * Holds a flat set of public properties that protobuf-net serializes as one message. The class has
 * no logic, so callers fill the properties and the receiving side reads the same ones back.
 */
using System;

using ProtoBuf;

namespace Model
{
    /// <summary>
    /// AllPublic makes protobuf-net serialize every public property, with tag numbers assigned in
    /// alphabetical order of member names. Adding, renaming or removing a property can shift other
    /// tags and break compatibility with data written under the old layout.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CashSegListParam
    {
        /// <summary>
        /// Integer switches like this accept any int value. What each value means is decided by the
        /// code that reads it.
        /// </summary>
        public int tnEntireExchange { get; set; }
        public string tcEXchangeCode { get; set; }
        public int tnEntirebooktype { get; set; }
        public string tcBooktypeCode { get; set; }
        public int tnStartsettlement { get; set; }
        public int tnEndsettlement { get; set; }
        /// <summary>
        /// Nothing here checks that the start date comes before the end date.
        /// </summary>
        public DateTime tdStartdate { get; set; }
        public DateTime tdEnddate { get; set; }
        public int tnIgnorefirmnumber { get; set; }
        public int tnAngleselection { get; set; }
        public int tnDatasessionid { get; set; }
        public string tcBackend { get; set; }
        public string tcMainstring { get; set; }
        public string tcSubstring { get; set; }
        public int tnIgnoreexchange { get; set; }
        public string tchavingfilter { get; set; }
        public string tcCashTransactiontype { get; set; }
        public string tcFoTransactiontype { get; set; }
        public bool tlIgnorebroughtforward { get; set; }
        public string tcClientfilter { get; set; }
        public string tcFirmFilter { get; set; }
        public int tnEntireProduct { get; set; }
        public string tcProductfilter { get; set; }
        public string tcScripFilter { get; set; }
        public string OptType { get; set; }
        public int tnIgnoreExtra { get; set; }
        public int tnMarkethistory { get; set; }
        public DateTime tdMarketDate { get; set; }
        public string tcPANNumber { get; set; }
        public string tcBranchCode { get; set; }
        public string tcCompanyName { get; set; }
    }
}
