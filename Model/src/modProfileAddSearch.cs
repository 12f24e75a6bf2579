/*
 * Groups two integers and six strings into a protobuf-net message with no logic of its own. Its
 * public properties are serialized with tags taken from their alphabetical name order, so
 * renaming, adding or removing one can renumber the others and break reading older data.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileAddSearch
    {
        private int _commonClientNo;
        private string _ldCode;
        private string _clientCode;
        private string _clientName;
        private string _panNumber;
        private string _branchCode;
        private int _accountType;
        private string _cuccclientcategory;

        /// <summary>
        /// CommonClientNo and AccountType are ints, so an unset value reads as zero rather than
        /// null and cannot be told apart from a real zero.
        /// </summary>
        public int CommonClientNo { get => _commonClientNo; set => _commonClientNo = value; }
        public string LDCode { get => _ldCode; set => _ldCode = value; }
        public string ClientCode { get => _clientCode; set => _clientCode = value; }
        public string ClientName { get => _clientName; set => _clientName = value; }
        public string PanNumber { get => _panNumber; set => _panNumber = value; }
        public string BranchCode { get => _branchCode; set => _branchCode = value; }
        public int AccountType { get => _accountType; set => _accountType = value; }
        public string cuccclientcategory { get => _cuccclientcategory; set => _cuccclientcategory = value; }
    }
}
