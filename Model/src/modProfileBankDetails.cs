using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileBankDetails : ModelBase<modProfileBankDetails>
    {
        public string BankCode { get; set; }
        public string BankName { get; set; }
        public string AccountNo { get; set; }
        public string MicrCode { get; set; }
        public string RtgsName { get; set; }
        public string IfscName { get; set; }
        /// <summary>
        /// DefaultBank is an int flag, not a bool, and is sent as an integer.
        /// </summary>
        public int DefaultBank { get; set; }
        public string AcctType { get; set; }
        public string BrCode { get; set; }
        public string CTRADEDPACCOUNT { get; set; }
        /// <summary>
        /// IsUpdate is serialized with the bank data, because ImplicitFields covers every public
        /// property.
        /// </summary>
        public bool IsUpdate { get; set; }
    }
}
