/*
 * Declares serializable data models for profile screens: bank, DP, upload, address, authorisation
 * and lookup lists. Classes that derive from ModelBase keep a backing field per property and send
 * every setter write through SetValue, passing the new value and the property name as a string
 * literal. The other classes are plain code-and-description holders built from auto-properties.
 * Each class carries a protobuf-net ProtoContract with implicit fields, so the wire layout comes
 * from the members themselves and not from explicit tags. That layout therefore changes whenever a
 * member is added, removed or renamed.
 */
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace Model
{
    #region Bank BSDA Reason

    /// <summary>
    /// ImplicitFields.AllFields makes protobuf-net serialize every field, public or private, and no
    /// properties. Tags are assigned in alphabetical order of member name from 1, so adding or
    /// renaming a field here can shift the tags of the fields after it. Deserialization writes the
    /// fields directly, so SetValue is not called for restored values.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modBankDetailmodified : ModelBase<modBankDetailmodified>
    {
        private bool _isBankClicked = false;
        public string _BankTradingUpdateMode;
        /// <summary>
        /// Holds null until assigned, because only the backing field is set and no default is
        /// given.
        /// </summary>
        public string BankTradingUpdateMode
        {
            get { return _BankTradingUpdateMode; }
            // The name argument is a plain literal, so it does not follow a rename of the property
            // and must be edited by hand to stay equal to it.
            set { this.SetValue<string>(ref _BankTradingUpdateMode, value, "BankTradingUpdateMode"); }
        }
        public bool BankClicked
        {
            get { return _isBankClicked; }
            set { this.SetValue<bool>(ref _isBankClicked, value, "BankClicked"); }
        }
        /// <summary>
        /// CancelledLeafChq, BankStatement and PassBook are ints that read 0 until a value is
        /// assigned, so 0 cannot be told apart from "never set".
        /// </summary>
        public int _nCancelledLeafChq;
        public int CancelledLeafChq
        {
            get { return _nCancelledLeafChq; }
            set { this.SetValue<int>(ref _nCancelledLeafChq, value, "CancelledLeafChq"); }
        }
        public int _nBankStatement;
        public int BankStatement
        {
            get { return _nBankStatement; }
            set { this.SetValue<int>(ref _nBankStatement, value, "BankStatement"); }
        }
        public int _nPassBook;
        public int PassBook
        {
            get { return _nPassBook; }
            set { this.SetValue<int>(ref _nPassBook, value, "PassBook"); }
        }
        /// <summary>
        /// Auto-property: writes to it do not pass through SetValue, unlike the other members of
        /// this class.
        /// </summary>
        public bool isdpnsdlRow { get; set; }
        public bool _isBankReadOnly;
        /// <summary>
        /// IsBankReadOnly is separate from BankClicked; the two flags are set independently and
        /// neither setter touches the other.
        /// </summary>
        public bool IsBankReadOnly
        {
            get { return _isBankReadOnly; }
            set { this.SetValue<bool>(ref _isBankReadOnly, value, "IsBankReadOnly"); }
        }
    }

    /// <summary>
    /// Same pattern as the bank model: a click flag, three int values that default to 0 and a
    /// read-only flag, all under AllFields. The private fields are therefore serialized too.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modDPDetailmodified : ModelBase<modDPDetailmodified>
    {
        private bool _isDPClicked = false;
        public bool DPClicked
        {
            get { return _isDPClicked; }
            set { this.SetValue<bool>(ref _isDPClicked, value, "DPClicked"); }
        }
        public int _nDPClMast;
        public int DPClMast
        {
            get { return _nDPClMast; }
            set { this.SetValue<int>(ref _nDPClMast, value, "DPClMast"); }
        }
        public int _nHoldStatement;
        public int HoldStatement
        {
            get { return _nHoldStatement; }
            set { this.SetValue<int>(ref _nHoldStatement, value, "HoldStatement"); }
        }
        public int _nTranStatement;
        public int TranStatement
        {
            get { return _nTranStatement; }
            set { this.SetValue<int>(ref _nTranStatement, value, "TranStatement"); }
        }
        public bool _IsReadOnly;
        /// <summary>
        /// Named IsReadOnly here but IsBankReadOnly on the bank model, so code that handles both
        /// types must use the matching name for each.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set { this.SetValue<bool>(ref _IsReadOnly, value, "IsReadOnly"); }
        }

        private string _cddpiflag;
    }
    #endregion

    #region "Modified Profile New Feature's BSDA Reason Model's"

	/// <summary>
	/// OptionCode and FileNamePath go through SetValue. OptionType, FileSize, FilePath and SameAs
	/// are auto-properties whose writes bypass it.
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modUploadoption : ModelBase<modUploadoption>
    {
        public int _nOptionCode;
        public int OptionCode
        {
            get { return _nOptionCode; }
            set { SetValue<int>(ref _nOptionCode, value, "OptionCode"); }
        }
	
	   public string _cFileNamepath;
        /// <summary>
        /// FileNamePath and FilePath are separate members with separate storage, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public string FileNamePath
        {
            get { return _cFileNamepath; }
            set { SetValue<string>(ref _cFileNamepath, value, "FileNamePath"); }

        }
		
		public string OptionType { get; set; }
        /// <summary>
        /// A double that reads 0 until set; the code here assigns it no unit.
        /// </summary>
        public double FileSize { get; set; }
        public string FilePath { get; set; }
        public bool SameAs { get; set; }
    }

	
    /// <summary>
    /// Holds four code-and-name string pairs, for client, Corros, Nominee and NomineeGuardian, each
    /// held independently. Setting a code does not fill in its name, so callers must assign both
    /// members of a pair.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modCountry : ModelBase<modCountry>
    {

        public string _cClientCountryCode;
        public string ClientCountryCode
        {
            get { return _cClientCountryCode; }
            set { SetValue<string>(ref _cClientCountryCode, value, "ClientCountryCode"); }
        }

        public string _cClientCountry;
        public string ClientCountry
        {
            get { return _cClientCountry; }
            set { SetValue<string>(ref _cClientCountry, value, "ClientCountry"); }
        }

        public string _cCorrosCountryCode;
        public string CorrosCountryCode
        {
            get { return _cCorrosCountryCode; }
            set { SetValue<string>(ref _cCorrosCountryCode, value, "CorrosCountryCode"); }
        }

        public string _cCorrosCountry;
        public string CorrosCountry
        {
            get { return _cCorrosCountry; }
            set { SetValue<string>(ref _cCorrosCountry, value, "CorrosCountry"); }
        }

        public string _cNomineeCountryCode;
        public string NomineeCountryCode
        {
            get { return _cNomineeCountryCode; }
            set { SetValue<string>(ref _cNomineeCountryCode, value, "NomineeCountryCode"); }
        }

        public string _cNomineeCountry;
        public string NomineeCountry
        {
            get { return _cNomineeCountry; }
            set { SetValue<string>(ref _cNomineeCountry, value, "NomineeCountry"); }
        }

        public string _cNomineeGuardianCountryCode;
        public string NomineeGuardianCountryCode
        {
            get { return _cNomineeGuardianCountryCode; }
            set { SetValue<string>(ref _cNomineeGuardianCountryCode, value, "NomineeGuardianCountryCode"); }
        }

        public string _cNomineeGuardianCountry;
        public string NomineeGuardianCountry
        {
            get { return _cNomineeGuardianCountry; }
            set { SetValue<string>(ref _cNomineeGuardianCountry, value, "NomineeGuardianCountry"); }
        }

    }

    /// <summary>
    /// Follows the modCountry layout with an extra Service pair, plus a numeric GST state code. As
    /// with modCountry, codes and names are set separately.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modState : ModelBase<modState>
    {

        public string _cClientStateCode;
        public string ClientStateCode
        {
            get { return _cClientStateCode; }
            set { SetValue<string>(ref _cClientStateCode, value, "ClientStateCode"); }
        }

        public string _cClientState;
        public string ClientState
        {
            get { return _cClientState; }
            set { SetValue<string>(ref _cClientState, value, "ClientState"); }
        }

        /// <summary>
        /// The property is spelled CorrossStateCode while its name pair is CorrosState; bindings
        /// must use each spelling exactly as written.
        /// </summary>
        public string _cCorrossStateCode;
        public string CorrossStateCode
        {
            get { return _cCorrossStateCode; }
            set { SetValue<string>(ref _cCorrossStateCode, value, "CorrossStateCode"); }
        }

        public string _cCorrosState;
        public string CorrosState
        {
            get { return _cCorrosState; }
            set { SetValue<string>(ref _cCorrosState, value, "CorrosState"); }
        }

        public string _cNomineeStateCode;
        public string NomineeStateCode
        {
            get { return _cNomineeStateCode; }
            set { SetValue<string>(ref _cNomineeStateCode, value, "NomineeStateCode"); }
        }

        public string _cNomineeState;
        public string NomineeState
        {
            get { return _cNomineeState; }
            set { SetValue<string>(ref _cNomineeState, value, "NomineeState"); }
        }

        public string _cNomineeGuardianStateCode;
        public string NomineeGuardianStateCode
        {
            get { return _cNomineeGuardianStateCode; }
            set { SetValue<string>(ref _cNomineeGuardianStateCode, value, "NomineeGuardianStateCode"); }
        }

        public string _cNomineeGuardianState;
        public string NomineeGuardianState
        {
            get { return _cNomineeGuardianState; }
            set { SetValue<string>(ref _cNomineeGuardianState, value, "NomineeGuardianState"); }
        }

        public string _cServiceStateCode;
        public string ServiceStateCode
        {
            get { return _cServiceStateCode; }
            set { SetValue<string>(ref _cServiceStateCode, value, "ServiceStateCode"); }
        }

        public string _cServiceState;
        public string ServiceState
        {
            get { return _cServiceState; }
            set { SetValue<string>(ref _cServiceState, value, "ServiceState"); }
        }

        /// <summary>
        /// Unlike the string codes, which are null when unset, this int code reads 0 until
        /// assigned.
        /// </summary>
        public int _nGSTStateCode;
        public int GSTStateCode
        {
            get { return _nGSTStateCode; }
            set { SetValue<int>(ref _nGSTStateCode, value, "GSTStateCode"); }
        }

    }
    
    /// <summary>
    /// Two pairs of proof code and description, one for client and one for Corros, with no link
    /// enforced between code and description.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modAddressProof : ModelBase<modAddressProof>
    {

        public string _cClientProofCode;
        public string ClientProofCode
        {
            get { return _cClientProofCode; }
            set { SetValue<string>(ref _cClientProofCode, value, "ClientProofCode"); }
        }

        public string _cClientProofDesc;
        public string ClientProofDesc
        {
            get { return _cClientProofDesc; }
            set { SetValue<string>(ref _cClientProofDesc, value, "ClientProofDesc"); }
        }

        public string _cCorrosProofCode;
        public string CorrosProofCode
        {
            get { return _cCorrosProofCode; }
            set { SetValue<string>(ref _cCorrosProofCode, value, "CorrosProofCode"); }
        }

        public string _cCorrosProofDesc;
        public string CorrosProofDesc
        {
            get { return _cCorrosProofDesc; }
            set { SetValue<string>(ref _cCorrosProofDesc, value, "CorrosProofDesc"); }
        }
    }

    /// <summary>
    /// The field name _cUccSerReq differs from the property, and the literal passed to SetValue
    /// matches the property name, not the field.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modUccServiceReq : ModelBase<modUccServiceReq>
    {
        public string _cUccSerReq;
        public string UccServiceReq
        {
            get { return _cUccSerReq; }
            set { SetValue<string>(ref _cUccSerReq, value, "UccServiceReq"); }
        }
    }

    #endregion



    /// <summary>
    /// A code-and-name pair for option lists; OptionCode reads 0 until set. It is a separate type
    /// from modUploadoption even though both have an OptionCode.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modOptionlist : ModelBase<modOptionlist>
    {

        public int _nOptionCode;
        public int OptionCode
        {
            get { return _nOptionCode; }
            set { SetValue<int>(ref _nOptionCode, value, "OptionCode"); }
        }

        public string _OptionName;
        public string OptionName
        {
            get { return _OptionName; }
            set { SetValue<string>(ref _OptionName, value, "OptionName"); }
        }
    }

    /// <summary>
    /// ImplicitFields.AllPublic covers public fields and public properties only, again tagged
    /// alphabetically. Renaming any public member of this class can change its serialized layout.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modBankMast : ModelBase<modBankMast>
    {
        public string _cBankCode;
        public string BankCode
        {
            get { return _cBankCode; }
            set { SetValue<string>(ref _cBankCode, value, "BankCode"); }
        }

        public string _cBankName;
        public string BankName
        {
            get { return _cBankName; }
            set { SetValue<string>(ref _cBankName, value, "BankName"); }
        }

        public string _cRTGSName;
        public string RTGSName
        {
            get { return _cRTGSName; }
            set { SetValue<string>(ref _cRTGSName, value, "RTGSName"); }
        }
    }

    /// <summary>
    /// Product code and name pair, same AllPublic contract and SetValue pattern as modBankMast.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProdMast : ModelBase<modProdMast>
    {

        public string _cProdCode;
        public string ProdCode
        {
            get { return _cProdCode; }
            set { SetValue<string>(ref _cProdCode, value, "ProdCode"); }
        }

        public string _cProdName;
        public string ProdName
        {
            get { return _cProdName; }
            set { SetValue<string>(ref _cProdName, value, "ProdName"); }
        }
    }

    /// <summary>
    /// Account code and type pair, same AllPublic contract and SetValue pattern.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modAcctType : ModelBase<modAcctType>
    {

        public string _cAccCode;
        public string AccCode
        {
            get { return _cAccCode; }
            set { SetValue<string>(ref _cAccCode, value, "AccCode"); }
        }

        public string _cAcctType;
        public string AcctType
        {
            get { return _cAcctType; }
            set { SetValue<string>(ref _cAcctType, value, "AcctType"); }
        }
    }

    /// <summary>
    /// DP identifier and name pair; note the property DpID and the field _cDPID differ in letter
    /// case.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modDpDetails : ModelBase<modDpDetails>
    {
        public string _cDPID;
        public string DpID
        {
            get { return _cDPID; }
            set { SetValue<string>(ref _cDPID, value, "DpID"); }
        }

        public string _cDPName;
        public string DPName
        {
            get { return _cDPName; }
            set { SetValue<string>(ref _cDPName, value, "DPName"); }
        }
    }

    /// <summary>
    /// Plain class with no ModelBase base, so property writes raise nothing through SetValue;
    /// HolderID reads 0 until set.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modPOAHolderNo
    {
        public int HolderID { get; set; }
    }

    /// <summary>
    /// Two string properties, PoaTypeID and PoaType, both null until assigned.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modPOAHolderType
    {
        public string PoaTypeID { get; set; }
        public string PoaType { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modPOAIDMast
    {
        public string PoaID { get; set; }
        public string PoaName { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modPOAOptionTypeMast
    {
        public string PoaOptionType { get; set; }
    }

    /// <summary>
    /// Plain record of five public properties that AllPublic serializes. Option reads 0 and the
    /// four strings are null until assigned.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileRejectReason
    {
        public int Option { get; set; }
        public string OptionName { get; set; }
        public string RejectReason { get; set; }
        public string RecordStatus { get; set; }
        public string CREJECTREMARK { get; set; }
    }

    #region New Field in CDSL API
    /// <summary>
    /// ID proof document code and description pair, as plain auto-properties.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modIdProofDoc
    {
        public string IDProofDoc { get; set; }
        public string IDProofDesc { get; set; }
    }
    #endregion

    #region Introduction of new tag in the KRA Module
    /// <summary>
    /// Each class in this region is a plain code-and-description pair of strings with the same
    /// AllPublic contract and no change handling.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modKraNationalityCode
    {
        public string NationalityCode { get; set; }
        public string NationalityDesc { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modKraOccupation
    {
        public string OccupationCode { get; set; }
        public string OccupationDesc { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modKraDocSubmmission
    {
        public string DocsubmissionCode { get; set; }
        public string DocsubmissionDesc { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modKraGender
    {
        public string GenderCode { get; set; }
        public string GenderDesc { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modKraMaritailStatus
    {
        public string MaritalStatusCode { get; set; }
        public string MaritalStatusDesc { get; set; }
    }
    #endregion


    /// <summary>
    /// Plain lookup pair; modAuthorisedType below holds a chosen AuthType of its own rather than
    /// referencing an instance of this class.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modListAuthType
    {
        public string AuthType { get; set; }
        public string AuthTypeDesc { get; set; }
    }
    /// <summary>
    /// AllFields contract, so the public backing fields here are what get serialized, and
    /// deserialization bypasses SetValue.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modAuthorisedType : ModelBase<modAuthorisedType>
    {
        /// <summary>
        /// This click flag is public, while the bank and DP click flags are private; all of them
        /// are still serialized under AllFields.
        /// </summary>
        public bool _isAuthTypeClicked = false;
        public bool AuthTypeClicked
        {
            get { return _isAuthTypeClicked; }
            set { this.SetValue<bool>(ref _isAuthTypeClicked, value, "AuthTypeClicked"); }
        }
        public string _AuthType;
        /// <summary>
        /// Display supplies a label that metadata-aware consumers can show in place of the property
        /// name; it does not change the stored value.
        /// </summary>
        [Display(Name = "Authorization Type")]
        public string AuthType
        {
            get { return _AuthType; }
            set { this.SetValue<string>(ref _AuthType, value, "AuthType"); }
        }

        /// <summary>
        /// A DateTime field is never null; until assigned it holds DateTime.MinValue, which callers
        /// must treat as "no date".
        /// </summary>
        public DateTime _AuthDateTime;
        [Display(Name = "Authorization Date")]
        public DateTime AuthDateTime
        {
            get { return _AuthDateTime; }
            set { this.SetValue<DateTime>(ref _AuthDateTime, value, "AuthDateTime"); }
        }
        public bool _IsReadOnly;
        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set { this.SetValue<bool>(ref _IsReadOnly, value, "IsReadOnly"); }
        }
    }
    /// <summary>
    /// Derives from ModelBase but uses AllPublic, so its public fields and properties are
    /// serialized rather than all fields. RealCode reads 0 and RealName null until set.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modMobEmailRealMast : ModelBase<modMobEmailRealMast>
    {

        public int _nRealCode;
        /// <summary>
        /// The Display names give labels for RealCode and RealName; they have no effect on
        /// serialization or on the values passed to SetValue.
        /// </summary>
        [Display(Name = "Real Code")]
        public int RealCode
        {
            get { return _nRealCode; }
            set { SetValue<int>(ref _nRealCode, value, "RealCode"); }
        }

        public string _cRealName;
        [Display(Name = "Real Name")]
        public string RealName
        {
            get { return _cRealName; }
            set { SetValue<string>(ref _cRealName, value, "RealName"); }
        }

    }
}
