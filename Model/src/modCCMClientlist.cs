/*
 * Holds one client row for a list, together with request and courier details. The types of its
 * fields are fixed by the class, and the class adds no logic beyond storing values. The properties
 * backed by private fields write through the base class's SetValue, with the field passed by
 * reference. The auto-properties store their values directly and skip that path. Because of
 * ImplicitFields.AllPublic, protobuf-net serializes every public property and numbers them in
 * alphabetical order, so adding, removing or renaming one shifts the tags of others and breaks
 * data already serialized.
 */
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    /// <summary>
    /// Client List
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modCCMClientlist : ModelBase<modCCMClientlist>
    {
        #region Declarations
        private int _nCommonClientNo;
        private string _cClientCode;
        private string _cClientName;
        private string _cBranchcode;
        private string _cBranchName;
        private int _nAccountType;
        private string _cLDCode;
        private string _cFirmNumber;
        private string _cStatusFlag;
        /// <summary>
        /// Held as a string, so TransDate stores whatever text is assigned and does no date parsing
        /// or checking.
        /// </summary>
        private string _dTransDate;
        private string _cRecordStatus;
        private int _nTransNumber;
        #endregion

        #region Properties

        /// <summary>
        /// FormType, CFormNo, GridFormType and GridCFormNo are plain auto-properties: they bypass
        /// SetValue and carry no SearchGrid or Display attribute.
        /// </summary>
        public int FormType { get; set; }

        public string CFormNo { get; set; }

        public int GridFormType { get; set; }

        public string GridCFormNo { get; set; }

        /// <summary>
        /// LDCode is labelled "Client Code", while ClientCode further down is labelled "Form Code",
        /// so match labels by property and not by name.
        /// </summary>
        [SearchGrid(BestFit = true)]
        [Display(Name = "Client Code")]
        public string LDCode
        {
            set { SetValue(ref _cLDCode, value); }
            get { return _cLDCode; }
        }

        [SearchGrid(Header = "Client Name", Width = 200, BestFit = true)]
        [Display(Name = "Client Name")]
        public string ClientName
        {
            set { SetValue(ref _cClientName, value); }
            get { return _cClientName; }
        }

        public string DPID { get; set; }

        public string DPBOID { get; set; }

        [SearchGrid(BestFit = true)]
        public string BranchCode
        {
            set { SetValue(ref _cBranchcode, value); }
            get { return _cBranchcode; }
        }

        [SearchGrid(BestFit = true)]
        public string BranchName
        {
            set { SetValue(ref _cBranchName, value); }
            get { return _cBranchName; }
        }

        /// <summary>
        /// This AccountType is an int, while cAccountType further down is a separate string
        /// auto-property; setting one does not change the other.
        /// </summary>
        [SearchGrid(BestFit = true)]
        public int AccountType
        {
            set { SetValue(ref _nAccountType, value); }
            get { return _nAccountType; }
        }

        /// <summary>
        /// Header and Width are given here and on ClientName, ClientCode, PCRRequestNo and
        /// lcFlagBankRequest; the other SearchGrid properties set only BestFit.
        /// </summary>
        [SearchGrid(Header = "Common Code", Width = 150, BestFit = true)]
        [Display(Name = "Common Code")]
        public int CommonClientNo
        {
            set { SetValue(ref _nCommonClientNo, value); }
            get { return _nCommonClientNo; }
        }

        [SearchGrid(BestFit = true)]
        public string FirmNumber
        {
            set { SetValue(ref _cFirmNumber, value); }
            get { return _cFirmNumber; }
        }

        [SearchGrid(BestFit = true)]
        public string StatusFlag
        {
            set { SetValue(ref _cStatusFlag, value); }
            get { return _cStatusFlag; }
        }

        [SearchGrid(BestFit = true)]
        public string TransDate
        {
            set { SetValue(ref _dTransDate, value); }
            get { return _dTransDate; }
        }

        /// <summary>
        /// RecordStatus and TransNumber go through SetValue but have no SearchGrid or Display
        /// attribute.
        /// </summary>
        public string RecordStatus
        {
            set { SetValue(ref _cRecordStatus, value); }
            get { return _cRecordStatus; }
        }

        public int TransNumber
        {
            set { SetValue(ref _nTransNumber, value); }
            get { return _nTransNumber; }
        }

        [Display(Name = "Form Code")]
        [SearchGrid(Header = "Form Code", Width = 100, BestFit = true)]
        public string ClientCode
        {
            set { SetValue(ref _cClientCode, value); }
            get { return _cClientCode; }
        }

        /// <summary>
        /// From here to the end, every member is an auto-property with no backing field, so none of
        /// them pass through SetValue.
        /// </summary>
        public string UpdatedBy { get; set;}

        [Display(Name = "Request Number")]
        [SearchGrid(Header  = "Request Number", Width = 150, BestFit = true)]
        public string PCRRequestNo { get; set;  }

        [SearchGrid(Header = "Request Type", Width = 150, BestFit = true)]
        [Display(Name = "Request Type")]
        public string lcFlagBankRequest { get; set; }

        public string cAccountType { get; set; }

        public string CCALLSTATUS { get; set; }

        public string CPANNUMBER { get; set; }

        public string cconsignmentnumber {get; set; }

        public string ccouriername { get; set; }

        /// <summary>
        /// cAllpanenable is a bool, so it reads false when never set.
        /// </summary>
        public bool cAllpanenable { get; set; }

        #endregion
    }
}
