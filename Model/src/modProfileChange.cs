/*
 * Bundles forty-seven values, mostly strings, into one protobuf-net message with no behavior of
 * its own: callers set the properties, and serialization reads them. Under
 * ImplicitFields.AllPublic the public properties get tags from their alphabetical name order, so
 * inserting, removing or renaming any property can renumber others and break reading of data
 * written with the old layout. The private fields are plain backing storage and are not serialized
 * themselves. Many string members end in "flag", yet nothing here restricts which strings they
 * hold.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// AllPublic covers every public property in the region below, so any new public member is
    /// serialized automatically; keeping one out needs it to be non-public or marked with
    /// ProtoIgnore.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileChange
    {
        #region Class Level variable
        /// <summary>
        /// Every field starts at its type default until set: null for the strings and the byte
        /// array, zero for the three Int32 fields, and DateTime.MinValue for the date.
        /// </summary>
        private string _iuact;
        /// <summary>
        /// Int32 and int name the same type, so the int property returns this field with no
        /// conversion.
        /// </summary>
        private Int32 _intrannumber;
        private string _icclientcode;
        private Int32 _incommonclientnumber;
        private string _icfirmnumber;
        private string _icbankflag;
        private string _icdpflag;
        private string _icaddressflag;
        private string _iccontactflag;
        private string _icpoaflag;
        private string _icthirdpartyflag;
        private string _ictradeacclosureflag;
        private string _icdematacclosureflag;
        private string _icsegmentupdatedflag;
        private string _icdormantflag;
        private string _icexposureschemeflag;
        private string _icsmsflag;
        private string _icnominationflag;
        private string _icsignatureflag;
        private string _icpanflag;
        private string _icecontractflag;
        private string _icnamechangeflag;
        private string _iconlinedietflag;
        private string _icfiledir;
        private string _imfileparam;
        private string _imbankdetails;
        private string _imdpdetails;
        private string _imsegmentfile;
        private string _impoafile;
        /// <summary>
        /// Stored as an array reference, so the getter hands back the very array the setter
        /// received; changing its contents afterwards changes what this object later serializes.
        /// </summary>
        private byte[] _imSignFile;
        private string _icbranchCode;
        private string _icproofflag;
        private string _icDpNominationFlag;
        private string _icDatePart;
        private string _icAuthType;
        private string _iFormNo;
        private Int32 _nformcode;
        private string _csubcontactdetails1;
        private string _icannualincomeflag;
        private string _icdelinkingflag;
        private string _imChangesfile;
        private string _icdelinkremark;
        private string _icAllPan;
        private string _icCommodityUpdateFlag;
        private string _imCommItemFile;
        private string _icIncomeconsent;
        /// <summary>
        /// A value type, so it is never null; an unset date cannot be told apart from an explicit
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _idIncomedate;
        #endregion

        #region Public Properties
        /// <summary>
        /// Each property reads and writes its own backing field directly, with no validation,
        /// trimming or null checks, so whatever is assigned is exactly what gets serialized.
        /// </summary>
        public string iuact { get => _iuact; set => _iuact = value; }
        public int intrannumber { get => _intrannumber; set => _intrannumber = value; }
        public string icclientcode { get => _icclientcode; set => _icclientcode = value; }
        public int incommonclientnumber { get => _incommonclientnumber; set => _incommonclientnumber = value; }
        public string icfirmnumber { get => _icfirmnumber; set => _icfirmnumber = value; }
        public string icbankflag { get => _icbankflag; set => _icbankflag = value; }
        public string icdpflag { get => _icdpflag; set => _icdpflag = value; }
        public string icaddressflag { get => _icaddressflag; set => _icaddressflag = value; }
        public string iccontactflag { get => _iccontactflag; set => _iccontactflag = value; }
        public string icpoaflag { get => _icpoaflag; set => _icpoaflag = value; }
        public string icthirdpartyflag { get => _icthirdpartyflag; set => _icthirdpartyflag = value; }
        public string ictradeacclosureflag { get => _ictradeacclosureflag; set => _ictradeacclosureflag = value; }
        public string icdematacclosureflag { get => _icdematacclosureflag; set => _icdematacclosureflag = value; }
        public string icsegmentupdatedflag { get => _icsegmentupdatedflag; set => _icsegmentupdatedflag = value; }
        public string icdormantflag { get => _icdormantflag; set => _icdormantflag = value; }
        public string icexposureschemeflag { get => _icexposureschemeflag; set => _icexposureschemeflag = value; }
        public string icsmsflag { get => _icsmsflag; set => _icsmsflag = value; }
        public string icnominationflag { get => _icnominationflag; set => _icnominationflag = value; }
        public string icsignatureflag { get => _icsignatureflag; set => _icsignatureflag = value; }
        public string icpanflag { get => _icpanflag; set => _icpanflag = value; }
        public string icecontractflag { get => _icecontractflag; set => _icecontractflag = value; }
        public string icnamechangeflag { get => _icnamechangeflag; set => _icnamechangeflag = value; }
        public string iconlinedietflag { get => _iconlinedietflag; set => _iconlinedietflag = value; }
        public string icfiledir { get => _icfiledir; set => _icfiledir = value; }
        public string imfileparam { get => _imfileparam; set => _imfileparam = value; }
        public string imbankdetails { get => _imbankdetails; set => _imbankdetails = value; }
        public string imdpdetails { get => _imdpdetails; set => _imdpdetails = value; }
        public string imsegmentfile { get => _imsegmentfile; set => _imsegmentfile = value; }
        public string impoafile { get => _impoafile; set => _impoafile = value; }
        public byte[] imSignFile { get => _imSignFile; set => _imSignFile = value; }
        public string icbranchCode { get => _icbranchCode; set => _icbranchCode = value; }
        public string icproofflag { get => _icproofflag; set => _icproofflag = value; }
        public string icDpNominationFlag { get => _icDpNominationFlag; set => _icDpNominationFlag = value; }
        /// <summary>
        /// Declared as a string rather than a DateTime, so no parsing or date validation happens on
        /// assignment and any text is kept as given.
        /// </summary>
        public string icDatePart { get => _icDatePart; set => _icDatePart = value; }
        public string icAuthType { get => _icAuthType; set => _icAuthType = value; }
        public string iFormNo { get => _iFormNo; set => _iFormNo = value; }
        /// <summary>
        /// Held as an int alongside the string iFormNo; the two are independent members and nothing
        /// here keeps them consistent.
        /// </summary>
        public int nformcode { get => _nformcode; set => _nformcode = value; }
        public string csubcontactdetails1 { get => _csubcontactdetails1; set => _csubcontactdetails1 = value; }
        public string icannualincomeflag { get => _icannualincomeflag; set => _icannualincomeflag = value; }
        public string icdelinkingflag { get => _icdelinkingflag; set => _icdelinkingflag = value; }
        public string imChangesfile { get => _imChangesfile; set => _imChangesfile = value; }
        public string icdelinkremark { get => _icdelinkremark; set => _icdelinkremark = value; }
        public string icAllPan { get => _icAllPan; set => _icAllPan = value; }
        public string icCommodityUpdateFlag { get => _icCommodityUpdateFlag; set => _icCommodityUpdateFlag = value; }
        public string imCommItemFile { get => _imCommItemFile; set => _imCommItemFile = value; }
        public string icIncomeconsent { get => _icIncomeconsent; set => _icIncomeconsent = value; }
        /// <summary>
        /// Being a DateTime, it always has a value to serialize, even when the matching
        /// icIncomeconsent string is null.
        /// </summary>
        public DateTime idIncomedate { get => _idIncomedate; set => _idIncomedate = value; }
        #endregion
    }
}
