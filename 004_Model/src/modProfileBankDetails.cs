using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileBankDetails : ModelBase<modProfileBankDetails>
    {
        public string BankCode { get; set; }
        public string BankName { get; set; }
        public string BranchCode { get; set; }
        public string AccountNo { get; set; }
        public string MicrCode { get; set; }
        public string RtgsName { get; set; }
        public string IfscName { get; set; }
        public int DefaultBank { get; set; }
        public string PVADDRESS { get; set; }
        public string AcctType { get; set; }
        public string SwiftCode { get; set; }
        public string BRADDRESS { get; set; }
        public string BRCITY { get; set; }
        public string BRSTATE { get; set; }
        public string BRCOUNTRY { get; set; }
        public string BRPINCODE { get; set; }
        public bool IsReadOnly { get; set; }
        public string BrCode { get; set; }
        public string BankDesc { get; set; }
        public string AcctNo { get; set; }
        public string MICRCode { get; set; }
        public string IFSCCode { get; set; }
        public string BENIDCode { get; set; }
        public string AccType { get; set; }
        public string AcctTypeValue { get; set; }
        public int MakeDefBank { get; set; }
        public string RowStatus { get; set; }
        public int UID { get; set; }
        public bool Iscancelled { get; set; }
        public bool ISUAN { get; set; }
        public string Bankflag { get; set; }
        public string CTRADEDPACCOUNT { get; set; }
        public bool IsUpdate { get; set; }
        public int HolderID { get; set; }
        public string BankDetails { get; set; }
        public string ComboBoxSource { get; set; }
        public string DPCode { get; set; }
        public string DPName { get; set; }
        public string DefaultDP { get; set; }
        public int DeleteDP { get; set; }
        public string DpID { get; set; }
        public string cPoaGiven { get; set; }
        public string cddpiflag { get; set; }
    }
}
