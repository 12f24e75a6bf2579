/*
 * Holds the correspondence address part of a profile change. This covers three address lines,
 * country, state, city, pin, GST number and service state. It also holds a proof document: its
 * code, description, ID, and dates of issue and expiry. Each property writes through the base
 * class's SetValue, with its private field passed by reference. protobuf-net serializes the public
 * properties only, numbered alphabetically under ImplicitFields.AllPublic, so the private fields
 * never go on the wire directly and renaming a property shifts the tags.
 */
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileContactChangeCorr : ModelBase<modProfileContactChangeCorr>
    {
        #region Declaration


        /// <summary>
        /// Starts false, so a new instance marks no correspondence address change until
        /// AddressChangeCorr is set.
        /// </summary>
        private bool _bAddressChangeCorr = false;
        private string _ccorrosaddress1;
        private string _ccorrosaddress2;
        private string _ccorrosaddress3;
        private string _ccorroscountry;
        private string _ccorrosstate;
        private string _ccorroscity;
        private string _ccorrospin;
        private string _ccorrosProofCode;
        private string _ccorrosProofDesc;
        private string _ccorrosProofID;
        private string _cGSTNumber;
        private string _cServiceState;
        /// <summary>
        /// Both dates are non-nullable DateTime values, so an unset proof date reads as
        /// DateTime.MinValue and not null; code that tests for a missing date must compare against
        /// that value.
        /// </summary>
        private DateTime _dcorrosProofDate;
        private DateTime _dCorrosClosureProofDate;
        private bool _IsReadOnly;

        #endregion

        #region Properties
        public bool AddressChangeCorr
        {
            set { SetValue(ref _bAddressChangeCorr, value); }
            get { return _bAddressChangeCorr; }
        }

        [Display(Name = "Corr. Address 1")]
        public string CorrosAddress1
        {
            set {SetValue(ref _ccorrosaddress1, value); }
            get {return _ccorrosaddress1; }
        }

        [Display(Name = "Corr. Address 2")]
        public string CorrosAddress2
        {
            set {SetValue(ref _ccorrosaddress2, value); }
            get {return _ccorrosaddress2; }
        }
        [Display(Name = "Corr. Address 3")]
        public string CorrosAddress3
        {
            set {SetValue(ref _ccorrosaddress3, value); }
            get {return _ccorrosaddress3; }
        }
        [Display(Name = "Corr. Country")]
        public string CorrosCountry
        {
            set {SetValue(ref _ccorroscountry, value); }
            get {return _ccorroscountry; }
        }
        [Display(Name = "Corr. State")]
        public string CorrosState
        {
            set {SetValue(ref _ccorrosstate, value); }
            get {return _ccorrosstate; }
        }
        [Display(Name = "Corr. City")]
        public string CorrosCity
        {
            set {SetValue(ref _ccorroscity, value); }
            get {return _ccorroscity; }
        }

        /// <summary>
        /// GSTNumber and ServiceState are plain strings; this class does no format or range check
        /// on them.
        /// </summary>
        [Display(Name = "GST Number")]
        public string GSTNumber
        {
            set { SetValue(ref _cGSTNumber, value); }
            get { return _cGSTNumber; }
        }

        [Display(Name = "Service State")]
        public string ServiceState
        {
            set { SetValue(ref _cServiceState, value); }
            get { return _cServiceState; }
        }

        [Display(Name = "Corr. Pin Code")]
        public string CorrosPin
        {
            set {SetValue(ref _ccorrospin, value); }
            get {return _ccorrospin; }
        }

        /// <summary>
        /// CorrosProofCode has no Display label; the visible label "Corr. Proof Document" is on
        /// CorrosProofDesc.
        /// </summary>
        public string CorrosProofCode
        {
            set { SetValue(ref _ccorrosProofCode, value); }
            get { return _ccorrosProofCode; }
        }

        [Display(Name = "Corr. Proof Document")]
        public string CorrosProofDesc
        {
            set { SetValue(ref _ccorrosProofDesc, value); }
            get { return _ccorrosProofDesc; }
        }

        [Display(Name = "Corr. Proof ID")]
        public string CorrosProofID
        {
            set { SetValue(ref _ccorrosProofID, value); }
            get { return _ccorrosProofID; }
        }

        [Display(Name = "Corr. Date of Issue")]
        public DateTime CorrosProofDate
        {
            set { SetValue(ref _dcorrosProofDate, value); }
            get { return _dcorrosProofDate; }
        }

        [Display(Name = "Corr. Date of Expiry")]
        public DateTime CorrosClosureProofDate
        {
            set { SetValue(ref _dCorrosClosureProofDate, value); }
            get { return _dCorrosClosureProofDate; }
        }

        /// <summary>
        /// IsReadOnly is only stored; no setter in this class consults it.
        /// </summary>
        public bool IsReadOnly
        {
            set { SetValue(ref _IsReadOnly, value); }
            get { return _IsReadOnly; }
        }
        #endregion
    }
}
