/*
 * Holds one exchange row for protobuf-net, with ten public string and bool properties over private
 * fields. Each setter assigns directly, with no checks. Unlike getClientlisttable it has no base
 * class, so its NSelect setter does not go through SetValue.
 */
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class getExchangemaster
    {
        private string _cODE;
		private string _ewxchange;
		private string _oPERATION;
		private string _cODETYPE;
		private string _wAPOPERATION;
		private string _cSEGMENTPERMITTED;
		private string _nPREFERENCE;
		private string _sEBINO;
		private string _segmentType;
		private bool _nSelect;

        public string CODE { get { return _cODE; } set { _cODE = value; } }
        /// <summary>
        /// EXCHANGE is backed by the field _ewxchange, so searching for a field that matches the
        /// property name finds nothing.
        /// </summary>
        public string EXCHANGE { get { return _ewxchange; } set { _ewxchange = value; } }
        public string OPERATION { get { return _oPERATION; } set { _oPERATION = value; } }
        public string CODETYPE { get { return _cODETYPE; } set { _cODETYPE = value; } }
        public string WAPOPERATION { get { return _wAPOPERATION; } set { _wAPOPERATION = value; } }
        public string CSEGMENTPERMITTED { get { return _cSEGMENTPERMITTED; } set { _cSEGMENTPERMITTED = value; } }
        /// <summary>
        /// NPREFERENCE is a string, so sorting by it compares text and places "10" before "9".
        /// </summary>
        public string NPREFERENCE { get { return _nPREFERENCE; } set { _nPREFERENCE = value; } }
        public string SEBINO { get { return _sEBINO; } set { _sEBINO = value; } }
        public string SegmentType { get { return _segmentType; } set { _segmentType = value; } }
        public bool NSelect { get { return _nSelect; } set { _nSelect = value; } }

    }
}
