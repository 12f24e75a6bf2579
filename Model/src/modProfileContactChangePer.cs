/*
 * Holds the permanent address part of a profile change. Its fields match those of
 * modProfileContactChangeCorr, except that it has no GST number or service state and adds
 * AddPrefFlag. Each property writes through the base class's SetValue, with its private field
 * passed by reference. protobuf-net serializes only the public properties, numbered alphabetically
 * under ImplicitFields.AllPublic, so a rename changes the tags of serialized data.
 */
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileContactChangePer : ModelBase<modProfileContactChangePer>
    {
        #region Declaration

        /// <summary>
        /// Starts false, so a new instance marks no permanent address change until AddressChangePer
        /// is set.
        /// </summary>
        private bool _bAddressChangePer = false;
        private string _cclientaddress1;
        private string _cclientaddress2;
        private string _cclientaddress3;
        private string _cclientcountry;
        private string _cclientstate;
        private string _cclientcity;
        private string _cclientpin;
        private string _cclientProofCode;
        private string _cclientProofDesc;
        private string _cclientProofID;
        /// <summary>
        /// These dates are non-nullable, so an unset issue or expiry date reads as
        /// DateTime.MinValue; compare against that value to detect a missing date.
        /// </summary>
        private DateTime _dclientProofDate;
        private DateTime _dclientClosureProofDate;
        private bool _AddPrefFlag;
        private bool _IsReadOnly;

        #endregion

        #region Properties
        public bool AddressChangePer
        {
            set { SetValue(ref _bAddressChangePer, value); }
            get { return _bAddressChangePer; }
        }

        [Display(Name = "Perm Address 1")]
        public string ClientAddress1
        {
            set { SetValue(ref _cclientaddress1, value); }
            get { return _cclientaddress1; }
        }

        [Display(Name = "Perm Address 2")]
        public string ClientAddress2
        {
            set { SetValue(ref _cclientaddress2, value); }
            get { return _cclientaddress2; }
        }

        [Display(Name = "Perm Address 3")]
        public string ClientAddress3
        {
            set { SetValue(ref _cclientaddress3, value); }
            get { return _cclientaddress3; }
        }

        [Display(Name = "Perm Country")]
        public string ClientCountry
        {
            set { SetValue(ref _cclientcountry, value); }
            get { return _cclientcountry; }
        }

        [Display(Name = "Perm State")]
        public string ClientState
        {
            set { SetValue(ref _cclientstate, value); }
            get { return _cclientstate; }
        }
        [Display(Name = "Perm City")]
        public string ClientCity
        {
            set { SetValue(ref _cclientcity, value); }
            get { return _cclientcity; }
        }
        [Display(Name = "Perm Pin Code")]
        public string ClientPin
        {
            set { SetValue(ref _cclientpin, value); }
            get { return _cclientpin; }
        }

        /// <summary>
        /// ClientProofCode has no Display attribute; ClientProofDesc carries the "Perm Proof
        /// Document" label.
        /// </summary>
        public string ClientProofCode
        {
            set { SetValue(ref _cclientProofCode, value); }
            get { return _cclientProofCode; }
        }

        [Display(Name = "Perm Proof Document")]
        public string ClientProofDesc
        {
            set { SetValue(ref _cclientProofDesc, value); }
            get { return _cclientProofDesc; }
        }

        [Display(Name = "Perm Proof ID")]
        public string ClientProofID
        {
            set { SetValue(ref _cclientProofID, value); }
            get { return _cclientProofID; }
        }

        [Display(Name = "Perm Date of Issue")]
        public DateTime ClientProofDate
        {
            set { SetValue(ref _dclientProofDate, value); }
            get { return _dclientProofDate; }
        }

        [Display(Name = "Perm Date of Expiry")]
        public DateTime ClientClosureProofDate
        {
            set { SetValue(ref _dclientClosureProofDate, value); }
            get { return _dclientClosureProofDate; }
        }

        /// <summary>
        /// AddPrefFlag defaults to false, and this class sets no rule tying it to AddressChangePer
        /// or to the correspondence model.
        /// </summary>
        [Display(Name = "Address Preference Flag")]
        public bool AddPrefFlag
        {
            set { SetValue(ref _AddPrefFlag, value); }
            get { return _AddPrefFlag; }
        }

        /// <summary>
        /// IsReadOnly is stored only; no setter here checks it.
        /// </summary>
        public bool IsReadOnly
        {
            set { SetValue(ref _IsReadOnly, value); }
            get { return _IsReadOnly; }
        }
        #endregion
    }
}
