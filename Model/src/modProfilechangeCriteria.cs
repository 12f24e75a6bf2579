/*
 * Holds name and signature change data for three account holders. This is a change flag and first,
 * middle and last names for each holder, plus DpID, ClientBoid, AccountType, a signature flag and
 * a signature file name. Every property writes through the base class's SetValue, with its private
 * field passed by reference. protobuf-net serializes the public properties only, numbered
 * alphabetically under ImplicitFields.AllPublic, so renaming a property shifts the tags.
 */
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfilechangeCriteria : ModelBase<modProfilechangeCriteria>
    {

        #region Declaration

        /// <summary>
        /// The three name change flags start false; nothing in this class ties a flag to the name
        /// fields, so a name can be set while its flag stays false.
        /// </summary>
        private bool _bprofileNameChange = false;
        private bool _bSprofileNameChange = false;
        private bool _bTprofileNameChange = false;
        /// <summary>
        /// _bprofileSign backs SignatureChange and is not exposed under its own name.
        /// </summary>
        private bool _bprofileSign = false;
        private string _cFirstName;
        private string _cFMiddleName;
        private string _cFLastName;
        private string _cSecondName; 
        private string _cSMiddleName;
        private string _cSLastName;
        private string _cThirdName;
        private string _cTMiddleName;
        private string _cTLastName;
        /// <summary>
        /// DpID is an int here, while modCCMClientlist keeps DPID as a string, so copying between
        /// them needs a conversion.
        /// </summary>
        private int _nDpID;
        private string _cClientBoid;
        /// <summary>
        /// AccountType is a string here, unlike the int AccountType in modCCMClientlist.
        /// </summary>
        private string _cAccountType;
        private bool _IsReadOnly;
        private string _cSignFileName;
        #endregion

        #region Properties
        public bool ProfileNameChange
        {
            set { SetValue(ref _bprofileNameChange, value); }
            get { return _bprofileNameChange; }
        }

        public bool SProfileNameChange
        {
            set { SetValue(ref _bSprofileNameChange, value); }
            get { return _bSprofileNameChange; }
        }
        public bool TProfileNameChange
        {
            set { SetValue(ref _bTprofileNameChange, value); }
            get { return _bTprofileNameChange; }
        }
        /// <summary>
        /// Each holder's name is kept as three separate parts, and no full name is assembled in
        /// this class.
        /// </summary>
        [Display(Name = "First Holder Name")]
        public string FirstName
        {
            set { SetValue(ref _cFirstName, value); }
            get { return _cFirstName; }
        }

        [Display(Name = "First Holder Middle Name")]
        public string FMiddleName
        {
            set { SetValue(ref _cFMiddleName, value); }
            get { return _cFMiddleName; }
        }

        [Display(Name = "First Holder Last Name")]
        public string FLastName
        {
            set { SetValue(ref _cFLastName, value); }
            get { return _cFLastName; }
        }

        [Display(Name = "Second Holder Name")]
        public string SecondName
        {
            set { SetValue(ref _cSecondName, value); }
            get { return _cSecondName; }
        }

        [Display(Name = "Second Holder Middle Name")]
        public string SMiddleName
        {
            set { SetValue(ref _cSMiddleName, value); }
            get { return _cSMiddleName; }
        }

        [Display(Name = "Second Holder Last Name")]
        public string SLastName
        {
            set { SetValue(ref _cSLastName, value); }
            get { return _cSLastName; }
        }

        [Display(Name = "Third Holder Name")]
        public string ThirdName
        {
            set { SetValue(ref _cThirdName, value); }
            get { return _cThirdName; }
        }

        [Display(Name = "Third Holder Middle Name")]
        public string TMiddleName
        {
            set { SetValue(ref _cTMiddleName, value); }
            get { return _cTMiddleName; }
        }

        [Display(Name = "Third Holder Last Name")]
        public string TLastName
        {
            set { SetValue(ref _cTLastName, value); }
            get { return _cTLastName; }
        }
        public int DpID
        {
            set { SetValue(ref _nDpID, value); }
            get { return _nDpID; }
        }

        public string ClientBoid
        {
            set { SetValue(ref _cClientBoid, value); }
            get { return _cClientBoid; }
        }

        public bool IsReadOnly
        {
            set { SetValue(ref _IsReadOnly, value); }
            get { return _IsReadOnly; }
        }

        public string AccountType
        {
            set { SetValue(ref _cAccountType, value); }
            get { return _cAccountType; }
        }

        public bool SignatureChange
        {
            set { SetValue(ref _bprofileSign, value); }
            get { return _bprofileSign; }
        }

        /// <summary>
        /// SignFileName holds only a file name string; no file is read or checked here.
        /// </summary>
        [Display(Name = "Signature")]
        public string SignFileName
        {
            set { SetValue(ref _cSignFileName, value); }
            get { return _cSignFileName; }
        }

        #endregion
    }
}
