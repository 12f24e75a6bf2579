/*
 * Holds the identity proof part of a profile change: document type, number, description, place of
 * issue, issue and expiry dates, plus a change flag and IsReadOnly. Each property writes through
 * SetValue, with its field passed by reference. protobuf-net serializes the public properties,
 * numbered alphabetically.
 */
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileIDProof : ModelBase<modProfileIDProof>
    {
        #region Declaration

        /// <summary>
        /// _IDProofChange is exposed as bProofChange, and serialization follows the property name,
        /// not the field name.
        /// </summary>
        private bool _IDProofChange = false;
        private string _cidDocumentType;
        private string _cidNo;
        private string _cIDProofDesc;
        private string _cidPlaceofIssue;
        /// <summary>
        /// These are non-nullable DateTime fields, so an unset issue or expiry date reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _didDateofissue;
        private DateTime _didDateofExpiry;
        private bool _IsReadOnly;


        #endregion


        #region Properties

        public bool bProofChange
        {
            set { SetValue(ref _IDProofChange, value); }
            get { return _IDProofChange; }
        }

        /// <summary>
        /// IDProofDoc stores into _cidDocumentType, so the property and field names differ here.
        /// </summary>
        [Display(Name = "ID Proof Doc.")]
        public string IDProofDoc
        {
            set { SetValue(ref _cidDocumentType, value); }
            get { return _cidDocumentType; }
        }
        [Display(Name = "ID No.")]
        public string IDProofNo
        {
            set { SetValue(ref _cidNo, value); }
            get { return _cidNo; }
        }
        [Display(Name = "ID Proof Desc.")]
        public string IDProofDesc
        {
            set { SetValue(ref _cIDProofDesc, value); }
            get { return _cIDProofDesc; }
        }
        [Display(Name = "Place of Issue")]
        public string IDPlaceofIssue
        {
            set { SetValue(ref _cidPlaceofIssue, value); }
            get { return _cidPlaceofIssue; }
        }
        [Display(Name = "Date of Issue")]
        public DateTime IDDateofissue
        {
            set { SetValue(ref _didDateofissue, value); }
            get { return _didDateofissue; }
        }
        [Display(Name = "Expiry Date")]
        public DateTime IDDateofExpiry
        {
            set { SetValue(ref _didDateofExpiry, value); }
            get { return _didDateofExpiry; }
        }
        public bool IsReadOnly
        {
            set { SetValue(ref _IsReadOnly, value); }
            get { return _IsReadOnly; }
        }

        #endregion
    }
}
