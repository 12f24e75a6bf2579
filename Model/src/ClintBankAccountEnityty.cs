/*
 * Holds one client bank account record (code, account number, bank name, account type and a value
 * member) for protobuf serialization. Each of the five backed properties stores its value through
 * the base SetValue with its own name, while BankNameAcNo is a plain auto-property that skips
 * SetValue. ReceiptRequestEntity copies four of these values into itself when an instance is
 * assigned to it.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ClintBankAccountEnityty:ModelBase<ClintBankAccountEnityty>
    {
        private string _ValueMember;
        private string _AccountType;
        private string _BankName;
        private string _BankAccountNumber;
        private string _BankCode;
        public string BankCode
        {
            get { return _BankCode; }
            set { SetValue(ref _BankCode, value, nameof(BankCode)); }
        }
        public string BankAccountNumber
        {
            get { return _BankAccountNumber; }
            set { SetValue(ref _BankAccountNumber, value, nameof(BankAccountNumber)); }
        }
        public string BankName
        {
            get { return _BankName; }
            set { SetValue(ref _BankName, value, nameof(BankName)); }
        }
        public string AccountType
        {
            get { return _AccountType; }
            set { SetValue(ref _AccountType, value, nameof(AccountType)); }
        }
        public string ValueMember
        {
            get { return _ValueMember; }
            set { SetValue(ref _ValueMember, value, nameof(ValueMember)); }
        }
        public string BankNameAcNo { get; set; }
    }
}
