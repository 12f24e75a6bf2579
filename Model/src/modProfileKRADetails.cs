/*
 * Holds KRA profile details as a model that protobuf-net can serialize: nationality, occupation,
 * document code, IPV person, gender, marital status and incorporation data. Only KRAChange and
 * IsReadOnly write through the base class's SetValue. Every other property assigns its private
 * field directly, so whatever SetValue does on a change is skipped for those members. All fields
 * are private, so only the public properties are serialized.
 */
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    /// <summary>
    /// With AllPublic, tags follow the alphabetical order of property names. Renaming a property
    /// such as NameofPersondoingipv or CENTITYCODE therefore changes how data stored earlier is
    /// read back.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileKRADetails : ModelBase<modProfileKRADetails>
    {

        /// <summary>
        /// False by default. It is the only state besides IsReadOnly that goes through SetValue.
        /// </summary>
        private bool _KRAChange = false;
        private bool _IsReadOnly;

        private string _fatherHusbandName;

        private string _nationalityCode;

        private string _nationalityOthers;

        /// <summary>
        /// Both dates are non-nullable. If never set, they hold DateTime.MinValue, which readers
        /// must treat as missing.
        /// </summary>
        private DateTime _birthDate;

        private DateTime _incorporationDate;

        private string _incorporationPlace;

        private string _occupationCode;

        private string _occupationOthers;

        private string _docSubmissionCode;

        private string _ipvPersonName;

        private string _ipvPersonDesignation;

        private string _ipvPersonOrganisation;

        private string _gender;

        private string _maritalStatus;

        private string _entityCode;
        public bool KRAChange
        {
            get => _KRAChange;

            set => SetValue(ref _KRAChange, value);
        }

        public bool IsReadOnly
        {
            get => _IsReadOnly;

            set => SetValue(ref _IsReadOnly, value);
        }

        /// <summary>
        /// The label reads Father Name although the member name also covers a husband's name. This
        /// model does not check which one is stored.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Father Name")]
        public string FatherHusbandName { get => _fatherHusbandName; set => _fatherHusbandName = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Nationality Code")]
        public string NationalityCode { get => _nationalityCode; set => _nationalityCode = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Other Nationality")]
        public string NationalityOthers { get => _nationalityOthers; set => _nationalityOthers = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Birth Date")]
        public DateTime BirthDate { get => _birthDate; set => _birthDate = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Incorporation Date")]
        public DateTime IncorporationDate { get => _incorporationDate; set => _incorporationDate = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Incorporation Place")]
        public string IncorporationPlace { get => _incorporationPlace; set => _incorporationPlace = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Occupation Code")]
        public string OccupationCode { get => _occupationCode; set => _occupationCode = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Other Occupation")]
        public string OccupationOthers { get => _occupationOthers; set => _occupationOthers = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Document Code")]
        public string DocSubmissionCode { get => _docSubmissionCode; set => _docSubmissionCode = value; }

        /// <summary>
        /// These three property names differ from their fields (_ipvPersonName,
        /// _ipvPersonDesignation, _ipvPersonOrganisation). Serialization and binding go by the
        /// property names.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "IPV Person")]
        public string NameofPersondoingipv { get => _ipvPersonName; set => _ipvPersonName = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "IPV Person Desig")]
        public string Ipvpersondesignation { get => _ipvPersonDesignation; set => _ipvPersonDesignation = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Name of Org.")]
        public string Orgpersonipv { get => _ipvPersonOrganisation; set => _ipvPersonOrganisation = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Gender")]
        public string Gender { get => _gender; set => _gender = value; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Marital Status")]
        public string MaritalStatus { get => _maritalStatus; set => _maritalStatus = value; }
        /// <summary>
        /// CENTITYCODE has no Display attribute, so no label is supplied for it. Like most
        /// properties here, its setter bypasses SetValue.
        /// </summary>
        public string CENTITYCODE { get => _entityCode; set => _entityCode = value; }
    }
}
