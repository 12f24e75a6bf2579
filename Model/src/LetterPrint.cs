/*
 * Defines two protobuf-net contracts that hold a named report layout: its binary stream, a report
 * code, user credentials, a data string and default or status flags. ImplicitFields.AllPublic
 * makes only the public properties part of the wire format. The private backing fields are not
 * serialized.
 */
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Implicit tags come from public member names in alphabetical order, so renaming or adding a
    /// property can renumber fields and break data already stored.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    //Class for save Layout
    public class LetterLayout
    {
        private string _gcDataString;
        private string _gcPassWord;
        private string _gcUserName;
        private string _IsDefault;
        private bool _isDefaultLayout;
        private string _LayoutName;
        /// <summary>
        /// Serialized as a bytes field. When it is null, nothing is written and it reads back as
        /// null.
        /// </summary>
        private byte[] _LayoutStream;
        private string _LCDefault;
        private int _NReportCode;
        private string _Status;

        public string gcDataString { get { return _gcDataString; } set { _gcDataString = value; } }
        public string gcPassWord { get { return _gcPassWord; } set { _gcPassWord = value; } }
        public string gcUserName { get { return _gcUserName; } set { _gcUserName = value; } }
        /// <summary>
        /// The string IsDefault and the bool isDefaultLayout are stored independently. Nothing here
        /// keeps them in agreement.
        /// </summary>
        public string IsDefault { get { return _IsDefault; } set { _IsDefault = value; } }
        public bool isDefaultLayout { get { return _isDefaultLayout; } set { _isDefaultLayout = value; } }
        public string LayoutName { get { return _LayoutName; } set { _LayoutName = value; } }
        public byte[] LayoutStream { get { return _LayoutStream; } set { _LayoutStream = value; } }
        public string LCDefault { get { return _LCDefault; } set { _LCDefault = value; } }
        public int NReportCode { get { return _NReportCode; } set { _NReportCode = value; } }
        public string Status { get { return _Status; } set { _Status = value; } }

    }

    /// <summary>
    /// Holds the same data as LetterLayout but adds Gridname and drops isDefaultLayout. Its
    /// implicit tags are therefore numbered separately and need not match LetterLayout's.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    //Class for save Layout
    public class LayoutSC
    {
        /// <summary>
        /// Declaring these in a different order from LetterLayout does not change the wire tags,
        /// since they follow member names.
        /// </summary>
        private string _gcUserName;
        private string _Gridname;
        private string _LayoutName;
        private string _gcPassWord;
        private string _gcDataString;
        private int _NReportCode;
        private byte[] _LayoutStream;
        private string _IsDefault;
        private string _Status;
        private string _LCDefault;

        public string gcUserName { get { return _gcUserName; } set { _gcUserName = value; } }
        public string Gridname { get { return _Gridname; } set { _Gridname = value; } }
        public string LayoutName { get { return _LayoutName; } set { _LayoutName = value; } }
        public string gcPassWord { get { return _gcPassWord; } set { _gcPassWord = value; } }
        public string gcDataString { get { return _gcDataString; } set { _gcDataString = value; } }
        public int NReportCode { get { return _NReportCode; } set { _NReportCode = value; } }
        public byte[] LayoutStream { get { return _LayoutStream; } set { _LayoutStream = value; } }
        public string IsDefault { get { return _IsDefault; } set { _IsDefault = value; } }
        public string Status { get { return _Status; } set { _Status = value; } }
        public string LCDefault { get { return _LCDefault; } set { _LCDefault = value; } }

    }
}
