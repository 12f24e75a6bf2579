/*
 * Carries the contact part of a profile change: residence, office, mobile and fax numbers, STD
 * code, two e-mail addresses, relation codes, the NoMobile and NoEmail counts, and flags. The
 * backed properties write through the base class's SetValue, with the field passed by reference.
 * cuccclientcategory instead assigns its field directly, and Unmaskroles is a bare public field.
 * Under ImplicitFields.AllPublic, protobuf-net serializes those two public members along with the
 * properties and numbers all of them alphabetically, so renaming or adding one changes the tags of
 * others.
 */
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileContactChange : ModelBase<modProfileContactChange>
    {

        #region Declaration

        /// <summary>
        /// These start at false and 0, the same values the fields would take by default, so a new
        /// instance reports no contact change and zero counts.
        /// </summary>
        private bool _ContactChange = false;
        private int _NoMobile = 0;
        private int _NoEmail = 0;
        private string _cresnumber;
        private string _cofficenumber;
        private string _cmobilenumber;
        private string _cmobilenumber2;
        private string _cfaxnumber;
        private string _cstdisdnumber;
        private string _cemailaddress;
        private string _cemailaddress2;
        private int _nmobilerelation;
        private int _nemailrelation;
        private bool _IsReadOnly;

        private string _csubcontactdetails;
        /// <summary>
        /// Unmaskroles is a public field rather than a property: it has no SetValue path, but it is
        /// still serialized under AllPublic.
        /// </summary>
        public bool Unmaskroles;
        private string _cUCCClientCategroy;

        /// <summary>
        /// This is a public property even though it sits in the Declaration region; its setter
        /// writes _cUCCClientCategroy directly and bypasses SetValue.
        /// </summary>
        public string cuccclientcategory
        {
            get
            {
                return _cUCCClientCategroy;
            }
            set
            {
                _cUCCClientCategroy = value;
            }
        }

        #endregion
        #region Properties
        public bool bContactChange
        {
            set { SetValue(ref _ContactChange, value); }
            get { return _ContactChange; }
        }

        [Display(Name = "Resi. No.")]
        public string ResNumber
        {
            set { SetValue(ref _cresnumber, value); }
            get { return _cresnumber; }
        }

        [Display(Name = "Office No.")]
        public string OffNumber
        {
            set { SetValue(ref _cofficenumber, value); }
            get { return _cofficenumber; }
        }

        [Display(Name = "Mobile No.")]
        public string MobileNumber
        {
            set { SetValue(ref _cmobilenumber, value); }
            get { return _cmobilenumber; }
        }

        /// <summary>
        /// MobileNumber2 is labelled "Mobile No. 1" while MobileNumber is labelled "Mobile No.", so
        /// the label numbers run one behind the property names.
        /// </summary>
        [Display(Name = "Mobile No. 1")]
        public string MobileNumber2
        {
            set { SetValue(ref _cmobilenumber2, value); }
            get { return _cmobilenumber2; }
        }

        [Display(Name = "Fax No.")]
        public string FaxNumber
        {
            set { SetValue(ref _cfaxnumber, value); }
            get { return _cfaxnumber; }
        }

        [Display(Name = "STD Code")]
        public string StdIsdNumber
        {
            set { SetValue(ref _cstdisdnumber, value); }
            get { return _cstdisdnumber; }
        }

        [Display(Name = "E-mail Id")]
        public string Email
        {
            set { SetValue(ref _cemailaddress, value); }
            get { return _cemailaddress; }
        }

        [Display(Name = "E-mail CC")]
        public string EmailCC
        {
            set { SetValue(ref _cemailaddress2, value); }
            get { return _cemailaddress2; }
        }
        /// <summary>
        /// MobileRelation and EmailRelation are ints that default to 0; this class maps no meaning
        /// onto the numbers.
        /// </summary>
        [Display(Name = "Mobile Relation")]
        public int MobileRelation
        {
            set { SetValue(ref _nmobilerelation, value); }
            get { return _nmobilerelation; }
        }

        [Display(Name = "Email Relation")]
        public int EmailRelation
        {
            set { SetValue(ref _nemailrelation, value); }
            get { return _nemailrelation; }
        }

        /// <summary>
        /// IsReadOnly is only stored here; no setter in this class checks it before writing.
        /// </summary>
        public bool IsReadOnly
        {
            set { SetValue(ref _IsReadOnly, value); }
            get { return _IsReadOnly; }
        }

        [Display(Name = "No Mobile")]
        public int NoMobile
        {
            set { SetValue(ref _NoMobile, value); }
            get { return _NoMobile; }
        }

        [Display(Name = "No Email")]
        public int NoEmail
        {
            set { SetValue(ref _NoEmail, value); }
            get { return _NoEmail; }
        }
        /// <summary>
        /// csubcontactdetails has no Display attribute, unlike the other string contact properties.
        /// </summary>
        public string csubcontactdetails
        {
            set { SetValue(ref _csubcontactdetails, value); }
            get { return _csubcontactdetails; }
        }


        #endregion
    }
}
