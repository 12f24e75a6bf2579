/*
 * Holds nominee details and nominee guardian details as two parallel models that protobuf-net can
 * serialize, both built on the generic ModelBase. Each property keeps its value in a matching
 * backing field, and every setter passes that field by reference to the base class's SetValue, so
 * the base class sees each assignment. Display attributes supply the label used for each property.
 * The two classes share no state, and nothing here links a nominee record to its guardian record;
 * callers must pair them.
 */
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllPublic makes protobuf-net serialize every public field and property, with
    /// tags numbered in alphabetical order of member names. Adding, removing or renaming a public
    /// member can therefore shift tags and change how data stored earlier is read back.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileNominationChange : ModelBase<modProfileNominationChange>
    {
        /// <summary>
        /// This backing field is public, unlike most in this class. AllPublic serializes it
        /// alongside NomineePrefix, and code can write it directly without going through SetValue.
        /// </summary>
        public string _cNomineePrefix; 
        [Display(Name = "Nominee Prefix")]
        public string NomineePrefix
        {
            get => _cNomineePrefix;

            set => SetValue(ref _cNomineePrefix, value);
        }

        /// <summary>
        /// Nullable, so a nominee without a UID stays null rather than 0. The backing field is
        /// public and is serialized as well.
        /// </summary>
        public long? _nNomineeUID;
        [Display(Name = "Nominee UID")]
        public long? NomineeUID
        {
            get => _nNomineeUID;

            set => SetValue(ref _nNomineeUID, value);
        }

        public string _cNomineeVID;
        [Display(Name = "Nominee VID")]
        public string NomineeVID
        {
            get => _cNomineeVID;

            set => SetValue(ref _cNomineeVID, value);
        }

        /// <summary>
        /// The share percentage is kept as text, so this model does no parsing, numeric check or
        /// range check. Any such check, for example that shares total 100, is left to callers.
        /// </summary>
        public string _cNomineeSharePer;
        [Display(Name = "Nominee SharePercentage")]
        public string NomineeSharePer
        {
            get => _cNomineeSharePer;

            set => SetValue(ref _cNomineeSharePer, value);
        }
        /// <summary>
        /// Private, so protobuf-net reaches this value only through NomineeChange. It starts as
        /// false until a caller sets the property.
        /// </summary>
        private bool _cNomineeChange = false;
        public bool NomineeChange
        {
            get => _cNomineeChange;

            set => SetValue(ref _cNomineeChange, value);
        }

        private string _cNomineeName;
        [Display(Name = "Nominee Name")]
        public string NomineeName { get => _cNomineeName; set => SetValue(ref _cNomineeName, value); }

        private string _cNomineeRelationShip;
        [Display(Name = "Nominee Relationship")]
        public string NomineeRelationShip { get => _cNomineeRelationShip; set => SetValue(ref _cNomineeRelationShip, value); }

        private string _cNomineePan;
        [Display(Name = "Nominee PAN")]
        public string NomineePan { get => _cNomineePan; set => SetValue(ref _cNomineePan, value); }

        /// <summary>
        /// DateTime is not nullable, so a date of birth that is never set holds DateTime.MinValue
        /// rather than null. Readers must treat that value as missing.
        /// </summary>
        private DateTime _dNomineeDate;
        [Display(Name = "Nominee DOB")]
        public DateTime NomineeDate { get => _dNomineeDate; set => SetValue(ref _dNomineeDate, value); }

        private string _cNomineeAddress1;
        [Display(Name = "Nominee Address 1")]
        public string NomineeAddress1 { get => _cNomineeAddress1; set => SetValue(ref _cNomineeAddress1, value); }

        private string _cNomineeAddress2;
        [Display(Name = "Nominee Address 2")]
        public string NomineeAddress2 { get => _cNomineeAddress2; set => SetValue(ref _cNomineeAddress2, value); }

        private string _cNomineeAddress3;
        [Display(Name = "Nominee Address 3")]
        public string NomineeAddress3 { get => _cNomineeAddress3; set => SetValue(ref _cNomineeAddress3, value); }

        private string _cNomineeCountry;
        [Display(Name = "Nominee Country")]
        public string NomineeCountry { get => _cNomineeCountry; set => SetValue(ref _cNomineeCountry, value); }

        private string _cNomineeState;
        [Display(Name = "Nominee State")]
        public string NomineeState { get => _cNomineeState; set => SetValue(ref _cNomineeState, value); }

        private string _cNomineeCity;
        [Display(Name = "Nominee City")]
        public string NomineeCity { get => _cNomineeCity; set => SetValue(ref _cNomineeCity, value); }

        /// <summary>
        /// Nullable int, so an absent pin code is null. Because it is stored as a number, any
        /// leading zeros are not kept.
        /// </summary>
        private int? _nNomineePinCode;
        [Display(Name = "Nominee Pin Code")]
        public int? NomineePinCode { get => _nNomineePinCode; set => SetValue(ref _nNomineePinCode, value); }

        private string _cNomineeResi;
        [Display(Name = "Nominee Resi. No.")]
        public string NomineeResi { get => _cNomineeResi; set => SetValue(ref _cNomineeResi, value); }

        private string _cNomineeFax;
        [Display(Name = "Nominee Fax No.")]
        public string NomineeFax { get => _cNomineeFax; set => SetValue(ref _cNomineeFax, value); }

        private string _cNomineeMobile;
        [Display(Name = "Nominee Mobile No.")]
        public string NomineeMobile { get => _cNomineeMobile; set => SetValue(ref _cNomineeMobile, value); }

        /// <summary>
        /// NomineeMinor is an int rather than a bool. This class gives no meaning to its values and
        /// enforces none; 0 is the default.
        /// </summary>
        private int _nNomineeMinor;
        [Display(Name = "Nominee Minor")]
        public int NomineeMinor { get => _nNomineeMinor; set => SetValue(ref _nNomineeMinor, value); }

        /// <summary>
        /// The property is named primaryEmail in lower case. Its label is Nominee Email.
        /// </summary>
        private string _primaryEmail;
        [Display(Name = "Nominee Email")]
        public string primaryEmail
        {
            get => _primaryEmail;

            set => SetValue(ref _primaryEmail, value);
        }
        /// <summary>
        /// IsReadOnly is only a flag. No setter in this class checks it, so any read-only behaviour
        /// depends on the code that reads it.
        /// </summary>
        private bool _IsReadOnly;

        public bool IsReadOnly
        {
            get => _IsReadOnly;

            set => SetValue(ref _IsReadOnly, value);
        }       
    }

    /// <summary>
    /// Mirrors the nominee model with Guardian-prefixed members and follows the same alphabetical
    /// tag rule. Here the email's backing field _cprimaryEmail is public, whereas the nominee class
    /// keeps _primaryEmail private, so this email is serialized both as a field and as a property.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileNominationGuardian : ModelBase<modProfileNominationGuardian>
    {
        public string _cprimaryEmail;
        [Display(Name = "Nominee Guardian Email")]
        public string primaryEmail
        {
            get => _cprimaryEmail;

            set => SetValue(ref _cprimaryEmail, value);
        }
        public string _cNomineeGuardianPrefix;
        [Display(Name = "Nominee Guardian Prefix")]
        public string NomineeGuardianPrefix
        {
            get => _cNomineeGuardianPrefix;

            set => SetValue(ref _cNomineeGuardianPrefix, value);
        }

        /// <summary>
        /// Like the nominee UID, this is null when no UID is given. The public backing field is
        /// serialized too.
        /// </summary>
        public long? _nNomineeGuardianUID;
        [Display(Name = "Nominee Guardian UID")]
        public long? NomineeGuardianUID
        {
            get => _nNomineeGuardianUID;

            set => SetValue(ref _nNomineeGuardianUID, value);
        }

        public string _cNomineeGuardianVID;
        [Display(Name = "Nominee Guardian VID")]
        public string NomineeGuardianVID
        {
            get => _cNomineeGuardianVID;

            set => SetValue(ref _cNomineeGuardianVID, value);
        }

        /// <summary>
        /// The guardian share percentage is also plain text and goes through no parsing or range
        /// check here.
        /// </summary>
        public string _cNomineeGuardianSharePer;
        [Display(Name = "Nominee Guardian SharePercentage")]
        public string NomineeGuardianSharePer
        {
            get => _cNomineeGuardianSharePer;

            set => SetValue(ref _cNomineeGuardianSharePer, value);
        }
        /// <summary>
        /// Private and false until set. It is serialized only through NomineeGuardianChange.
        /// </summary>
        private bool _bNomineeGuardianChange = false;
        public bool NomineeGuardianChange
        {
            get => _bNomineeGuardianChange;

            set => SetValue(ref _bNomineeGuardianChange, value);
        }

        private string _cNomineeGuardianName;
        [Display(Name = "Nominee Guardian Name")]
        public string NomineeGuardianName { get => _cNomineeGuardianName; set => SetValue(ref _cNomineeGuardianName, value); }

        private string _cNomineeGuardianPan;
        [Display(Name = "Nominee Guardian PAN")]
        public string NomineeGuardianPan { get => _cNomineeGuardianPan; set => SetValue(ref _cNomineeGuardianPan, value); }

        /// <summary>
        /// The field is named Dob but the property is NomineeGuardianBirthDate, and serialization
        /// uses the property name. An unset value is DateTime.MinValue.
        /// </summary>
        private DateTime _dNomineeGuardianDob;
        [Display(Name = "Nominee Guardian DOB")]
        public DateTime NomineeGuardianBirthDate { get => _dNomineeGuardianDob; set => SetValue(ref _dNomineeGuardianDob, value); }

        private string _cNomineeGuardianAddress1;
        [Display(Name = "Nominee Guardian Address 1")]
        public string NomineeGuardianAddress1 { get => _cNomineeGuardianAddress1; set => SetValue(ref _cNomineeGuardianAddress1, value); }

        private string _cNomineeGuardianAddress2;
        [Display(Name = "Nominee Guardian Address 2")]
        public string NomineeGuardianAddress2 { get => _cNomineeGuardianAddress2; set => SetValue(ref _cNomineeGuardianAddress2, value); }

        private string _cNomineeGuardianAddress3;
        [Display(Name = "Nominee Guardian Address 3")]
        public string NomineeGuardianAddress3 { get => _cNomineeGuardianAddress3; set => SetValue(ref _cNomineeGuardianAddress3, value); }

        private string _cNomineeGuardianCountry;
        [Display(Name = "Nominee Guardian Country")]
        public string NomineeGuardianCountry { get => _cNomineeGuardianCountry; set => SetValue(ref _cNomineeGuardianCountry, value); }

        private string _cNomineeGuardianState;
        [Display(Name = "Nominee Guardian State")]
        public string NomineeGuardianState { get => _cNomineeGuardianState; set => SetValue(ref _cNomineeGuardianState, value); }

        private string _cNomineeGuardianCity;
        [Display(Name = "Nominee Guardian City")]
        public string NomineeGuardianCity { get => _cNomineeGuardianCity; set => SetValue(ref _cNomineeGuardianCity, value); }

        /// <summary>
        /// Null when absent. Leading zeros are not kept.
        /// </summary>
        private int? _nNomineeGuardianPinCode;
        [Display(Name = "Nominee Guardian Pin Code")]
        public int? NomineeGuardianPinCode { get => _nNomineeGuardianPinCode; set => SetValue(ref _nNomineeGuardianPinCode, value); }

        private string _cNomineeGuardianResi;
        [Display(Name = "Nominee Guardian Resi. No.")]
        public string NomineeGuardianResi { get => _cNomineeGuardianResi; set => SetValue(ref _cNomineeGuardianResi, value); }

        private string _cNomineeGuardianFax;
        [Display(Name = "Nominee Guardian Fax No.")]
        public string NomineeGuardianFax { get => _cNomineeGuardianFax; set => SetValue(ref _cNomineeGuardianFax, value); }

        private string _cNomineeGuardianMobile;
        [Display(Name = "Nominee Guardian Mobile No.")]
        public string NomineeGuardianMobile { get => _cNomineeGuardianMobile; set => SetValue(ref _cNomineeGuardianMobile, value); }

        private string _cNomineeGuardianRelation;
        [Display(Name = "Nominee Guardian Relationship")]
        public string NomineeGuardianRelation { get => _cNomineeGuardianRelation; set => SetValue(ref _cNomineeGuardianRelation, value); }
        /// <summary>
        /// The same unenforced read-only flag as on the nominee model.
        /// </summary>
        private bool _IsReadOnly;

        public bool IsReadOnly
        {
            get => _IsReadOnly;

            set => SetValue(ref _IsReadOnly, value);
        }

    }
}
