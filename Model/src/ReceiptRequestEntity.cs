/*
 * Models a client receipt request as a protobuf-serialized entity that also drives its own edit
 * form. Display and GridColumn attributes set the captions, hidden fields and grid columns, and
 * most properties store their values through the base SetValue. Three setters have side effects.
 * Reqcode runs SetProperties, which sets the number label and the image, PIF, deposit-mode,
 * remarks and main-layout flags for that request type. ClintBankAccountEnityty copies the selected
 * account's details into the drawn-on properties. Clientcode, when UserAction is "I", clears the
 * client name and the drawn-on values. To get these effects, callers must assign UserAction before
 * Clientcode and pick an account after the client.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ProtoBuf;
using DisplayAttribute = System.ComponentModel.DataAnnotations.DisplayAttribute;

namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net serializes every public field and property, so
    /// the public _Image/_Show fields below are written alongside the properties that wrap them.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ReceiptRequestEntity : ModelBase<ReceiptRequestEntity>
    {
        private int _Tokennumber;
        private DateTime _Requestdate;
        private string _Clientcode;
        private string _ClientName;
        private int _Reqcode;
        private string _Request;
        private string _Depositmode;
        private string _Chequeno;
        private string _Pifno;
        private Double _Amountrequested;
        private string _Bankcode;
        private string _Firmbank;
        private string _FirmbankName;
        private string _Remark;
        private string _Status;
        private string _ImageRemark;
        private string _ImageStatus;
        private byte[] _Chkimage;
        private byte[] _Docimage;
        private byte[] _Ddconfirmletter;
        private string _Makerchequer;
        private string _UserAction;
        private ClintBankAccountEnityty _ClintBankAccountEnityty;

        /// <summary>
        /// These are public backing fields for the layout flags, and all of them start false.
        /// Writing one directly skips the SetValue call that its matching property makes.
        /// </summary>
        public bool _Image1Visibility = false;
        public bool _Image2Visibility = false;
        public bool _Image3Visibility = false;
        public bool _ShowMainLayout = false;
        public bool _ShowPIF = false;
        public bool _ShowDepositMode = false;
        public bool _ShowRemarks = false;
        [Display(AutoGenerateField = false)]
        public string PanNumber { get; set; }
        /// <summary>
        /// From here to Entrydoneat, the audit values are plain string auto-properties: they skip
        /// SetValue and hold dates as text, as in the Checkedon column captioned "Response Date
        /// &amp; Time".
        /// </summary>
        [Display(Name = "Image Checked By", AutoGenerateField = false)]
        public string ImageCheckedby { get; set; }
        [Display(Name = "Image Checked On", AutoGenerateField = false)]
        public string ImageCheckedon { get; set; }
        [Display(Name = "Entry Checked By", AutoGenerateField = false)]
        public string Checkedby { get; set; }
        [Display(Name = "Response Date & Time")]
        public string Checkedon { get; set; }
        [Display(Name = "Deleted Date & Time")]
        public string DeletedDate { get; set; }
        [Display(Name = "Voucher Number")]
        public string voucher { get; set; }
        [Display(Name = "Realization Status")]
        public string BankReco { get; set; }
        [Display(Name = "Branch Code")]
        public string Branchcode { get; set; }
        [Display(Name = "Punch by")]
        public string Entrydoneby { get; set; }
        [Display(Name = "Punch at")]
        public string Entrydoneat { get; set; }
        /// <summary>
        /// These hold the drawn-on account details. The ClintBankAccountEnityty setter fills them
        /// from a selected account, and the Clientcode setter blanks them on insert.
        /// </summary>
        private string _AccountType;
        private string _BankName;
        private string _BankAccountNumber;
        private string _DrawnOnValue;
        /// <summary>
        /// The label starts as "Cheque No.", the same label that codes 1 and 2 set, and keeps that
        /// value until a Reqcode assignment runs SetProperties.
        /// </summary>
        private string _NumberLabel = "Cheque No.";
        /// <summary>
        /// This GridColumn attribute applies to Tokennumber below, even though a blank line sits
        /// between them; it shows the value under "Reference Number" in a column 80 wide.
        /// </summary>
        [GridColumn(Header = "Reference Number", Width = 80)]

        public int Tokennumber
        {
            get { return _Tokennumber; }
            set { SetValue(ref _Tokennumber, value, nameof(Tokennumber)); }
        }
        /// <summary>
        /// Entrydoneon, an auto-property with no backing field, is the value the grid shows as
        /// "Request Date"; Requestdate itself is hidden from generated fields.
        /// </summary>
        [GridColumn(Width = 90, Header = "Request Date")]
        public DateTime Entrydoneon { get; set; }
        [Display(AutoGenerateField = false)]
        public DateTime Requestdate
        {
            get { return _Requestdate; }
            set { SetValue(ref _Requestdate, value, nameof(Requestdate)); }
        }
        [GridColumn(Width = 90, Header = "Client Code")]
        public string Clientcode
        {
            get { return _Clientcode; }
            set
            {
                SetValue(ref _Clientcode, value, nameof(Clientcode));
                // On an insert ("I"), a new client code clears the name, drawn-on bank and selected
                // account so stale details from the previous client cannot stay attached. UserAction must be set
                // before Clientcode for this to happen; during deserialization the order of
                // assignment decides whether the clearing runs.
                if (UserAction == "I")
                {
                    ClientName = string.Empty;
                    // A null account leaves the drawn-on values untouched in that setter, so the
                    // four values are blanked explicitly next. Firmbank, Pifno, DrawnOnValue and
                    // the amount keep their current values.
                    ClintBankAccountEnityty = null;
                    BankAccountNumber = string.Empty;
                    BankName = string.Empty;
                    AccountType = string.Empty;
                    Bankcode = string.Empty;
                }

            }
        }
        [Display(Name = "Client Name")]
        public string ClientName
        {
            get { return _ClientName; }
            set { SetValue(ref _ClientName, value, nameof(ClientName)); }
        }
        [Display(Name = "Request Code", AutoGenerateField = false)]
        public int Reqcode
        {
            get { return _Reqcode; }
            set
            {
                // SetProperties runs after the store on every assignment, including a repeat of
                // the same code, so reassigning a code reapplies all of its flags.
                SetValue(ref _Reqcode, value, nameof(Reqcode));
                SetProperties(value);
            }
        }
        [Display(Name = "Request Type")]
        public string Request
        {
            get { return _Request; }
            set { SetValue(ref _Request, value, nameof(Request)); }
        }
        /// <summary>
        /// This is the only column in the class that asks for a mask, here numeric "n2" used as the
        /// display format, and for a Sum summary.
        /// </summary>
        [GridColumn(Header = "Amount", Width = 100, EnableMask = true, Mask = "n2", MaskKind = MaskType.Numeric, MaskUseAsDisplayFormat = true,
            ShowSummary = true, SummaryItemTyp = SummaryItemType.Sum)]
        public Double Amountrequested
        {
            get { return _Amountrequested; }
            set { SetValue(ref _Amountrequested, value, nameof(Amountrequested)); }
        }
        [Display(Name = "Cheque Number")]
        public string Chequeno
        {
            get { return _Chequeno; }
            set { SetValue(ref _Chequeno, value, nameof(Chequeno)); }
        }
        [Display(Name = "PIF No.")]
        public string Pifno
        {
            get { return _Pifno; }
            set { SetValue(ref _Pifno, value, nameof(Pifno)); }
        }
        /// <summary>
        /// Bankcode is captioned "Drawn On" but hidden from generated fields; it receives the
        /// selected account's BankCode.
        /// </summary>
        [Display(Name = "Drawn On", AutoGenerateField = false)]
        public string Bankcode
        {
            get { return _Bankcode; }
            set { SetValue(ref _Bankcode, value, nameof(Bankcode)); }
        }
        [Display(Name = "Drawn Account Number")]
        public string BankAccountNumber
        {
            get { return _BankAccountNumber; }
            set { SetValue(ref _BankAccountNumber, value, nameof(BankAccountNumber)); }
        }
        [Display(Name = "Drawn Name")]
        public string BankName
        {
            get { return _BankName; }
            set { SetValue(ref _BankName, value, nameof(BankName)); }
        }
        [Display(Name = "Account Type", AutoGenerateField = false)]
        public string AccountType
        {
            get { return _AccountType; }
            set { SetValue(ref _AccountType, value, nameof(AccountType)); }
        }
        [Display(AutoGenerateField = false)]
        public ClintBankAccountEnityty ClintBankAccountEnityty
        {
            get { return _ClintBankAccountEnityty; }
            set
            {
                // The selection is stored first, and then its account number, bank name, account
                // type and bank code are copied into this request's own properties. ValueMember
                // and BankNameAcNo are not copied.
                SetValue(ref _ClintBankAccountEnityty, value, nameof(ClintBankAccountEnityty));
                // A null selection leaves the previous drawn-on values in place, which is why the
                // Clientcode setter blanks them itself after setting this to null.
                if (value != null)
                {
                    BankAccountNumber = value.BankAccountNumber;
                    BankName = value.BankName;
                    AccountType = value.AccountType;
                    Bankcode = value.BankCode;
                }
            }
        }
        [Display(Name = "Deposited Bank Code", AutoGenerateField = false)]
        public string Firmbank
        {
            get { return _Firmbank; }
            set { SetValue(ref _Firmbank, value, nameof(Firmbank)); }
        }
        [Display(Name = "Deposited Bank Name")]
        public string FirmbankName
        {
            get { return _FirmbankName; }
            set { SetValue(ref _FirmbankName, value, nameof(FirmbankName)); }
        }
        [Display(Name = "Remark")]
        public string Remark
        {
            get { return _Remark; }
            set { SetValue(ref _Remark, value, nameof(Remark)); }
        }
        [Display(Name = "Status")]
        public string Status
        {
            get { return _Status; }
            set { SetValue(ref _Status, value, nameof(Status)); }
        }
        [Display(Name = "Image Status")]
        public string ImageStatus
        {
            get { return _ImageStatus; }
            set { SetValue(ref _ImageStatus, value, nameof(ImageStatus)); }
        }
        [Display(Name = "Image Remark")]
        public string ImageRemark
        {
            get { return _ImageRemark; }
            set { SetValue(ref _ImageRemark, value, nameof(ImageRemark)); }
        }
        [Display(Name = "Chkimage", AutoGenerateField = false)]
        public byte[] Chkimage
        {
            get { return _Chkimage; }
            set { SetValue(ref _Chkimage, value, nameof(Chkimage)); }
        }
        [Display(Name = "Docimage", AutoGenerateField = false)]
        public byte[] Docimage
        {
            get { return _Docimage; }
            set { SetValue(ref _Docimage, value, nameof(Docimage)); }
        }
        [Display(Name = "Ddconfirmletter", AutoGenerateField = false)]
        public byte[] Ddconfirmletter
        {
            get { return _Ddconfirmletter; }
            set { SetValue(ref _Ddconfirmletter, value, nameof(Ddconfirmletter)); }
        }
        [Display(Name = "Makerchequer", AutoGenerateField = false)]
        public string Makerchequer
        {
            get { return _Makerchequer; }
            set { SetValue(ref _Makerchequer, value, nameof(Makerchequer)); }
        }
        [Display(Name = "Deposit Mode")]
        public string Depositmode
        {
            get { return _Depositmode; }
            set { SetValue(ref _Depositmode, value, nameof(Depositmode)); }
        }
        [Display(AutoGenerateField = false)]
        public bool ShowRemarks
        {
            get { return _ShowRemarks; }
            set { SetValue(ref _ShowRemarks, value, nameof(ShowRemarks)); }
        }
        /// <summary>
        /// Maps a request code to the form layout: the label for the instrument number, which of
        /// the three images to show, and whether the PIF, deposit-mode, remarks and main-layout
        /// sections appear. Each numbered case assigns every flag, so switching among codes 1 to 7
        /// leaves no stale value. For example, Reqcode = 4 gives "DD No." with all three images,
        /// PIF and remarks shown, and with deposit mode hidden.
        /// </summary>
        private void SetProperties(int Code)
        {
            switch (Code)
            {
                // Codes 1 and 2 both use the cheque label with deposit mode shown; code 2 also
                // shows the second image and the PIF field.
                case 1:
                    NumberLabel = "Cheque No.";
                    Image1Visibility = true;
                    Image2Visibility = false;
                    Image3Visibility = false;
                    ShowPIF = false;
                    ShowMainLayout = true;
                    ShowDepositMode = true;
                    ShowRemarks = false;
                    break;
                case 2:
                    NumberLabel = "Cheque No.";
                    Image1Visibility = true;
                    Image2Visibility = true;
                    Image3Visibility = false;
                    ShowPIF = true;
                    ShowMainLayout = true;
                    ShowDepositMode = true;
                    ShowRemarks = false;
                    break;
                // Codes 3 and 4 switch to the DD label, show the third image and remarks, and hide
                // deposit mode; code 4 also shows the second image and PIF.
                case 3:
                    NumberLabel = "DD No.";
                    Image1Visibility = true;
                    Image2Visibility = false;
                    Image3Visibility = true;
                    ShowPIF = false;
                    ShowMainLayout = true;
                    ShowDepositMode = false;
                    ShowRemarks = true;
                    break;
                case 4:
                    NumberLabel = "DD No.";
                    Image1Visibility = true;
                    Image2Visibility = true;
                    Image3Visibility = true;
                    ShowPIF = true;
                    ShowMainLayout = true;
                    ShowDepositMode = false;
                    ShowRemarks = true;
                    break;
                // Codes 5 and 7 set identical values: "Reference No." with every image and section
                // hidden, the main layout included.
                case 5:
                    NumberLabel = "Reference No.";
                    Image1Visibility = false;
                    Image2Visibility = false;
                    Image3Visibility = false;
                    ShowPIF = false;
                    ShowMainLayout = false;
                    ShowDepositMode = false;
                    ShowRemarks = false;
                    break;
                // Code 6 shows only the first image inside the main layout, with the label "UTR
                // No.".
                case 6:
                    NumberLabel = "UTR No.";
                    Image1Visibility = true;
                    Image2Visibility = false;
                    Image3Visibility = false;
                    ShowPIF = false;
                    ShowMainLayout = true;
                    ShowDepositMode = false;
                    ShowRemarks = false;
                    break;
                case 7:
                    NumberLabel = "Reference No.";
                    Image1Visibility = false;
                    Image2Visibility = false;
                    Image3Visibility = false;
                    ShowPIF = false;
                    ShowMainLayout = false;
                    ShowDepositMode = false;
                    ShowRemarks = false;
                    break;
                // Any other code, such as 0 or 8, sets the label to "Number" and hides the main
                // layout, deposit mode and remarks. It leaves the three image flags and ShowPIF as
                // the previous code set them. For example, after Reqcode 2 and then 9,
                // Image2Visibility and ShowPIF are still true.
                default:
                    NumberLabel = "Number";
                    ShowMainLayout = false;
                    ShowDepositMode = false;
                    ShowRemarks = false;
                    break;
            }
        }
        [Display(AutoGenerateField = false)]
        public string NumberLabel
        {
            get { return _NumberLabel; }
            set { SetValue(ref _NumberLabel, value, nameof(NumberLabel)); }
        }
        [Display(AutoGenerateField = false)]
        public bool Image1Visibility
        {
            get { return _Image1Visibility; }
            set { SetValue(ref _Image1Visibility, value, nameof(Image1Visibility)); }
        }
        [Display(AutoGenerateField = false)]
        public bool Image2Visibility
        {
            get { return _Image2Visibility; }
            set { SetValue(ref _Image2Visibility, value, nameof(Image2Visibility)); }
        }
        [Display(AutoGenerateField = false)]
        public bool Image3Visibility
        {
            get { return _Image3Visibility; }
            set { SetValue(ref _Image3Visibility, value, nameof(Image3Visibility)); }
        }
        [Display(AutoGenerateField = false)]
        public bool ShowMainLayout
        {
            get { return _ShowMainLayout; }
            set { SetValue(ref _ShowMainLayout, value, nameof(ShowMainLayout)); }
        }
        [Display(AutoGenerateField = false)]
        public bool ShowPIF
        {
            get { return _ShowPIF; }
            set { SetValue(ref _ShowPIF, value, nameof(ShowPIF)); }
        }
        [Display(AutoGenerateField = false)]
        public bool ShowDepositMode
        {
            get { return _ShowDepositMode; }
            set { SetValue(ref _ShowDepositMode, value, nameof(ShowDepositMode)); }
        }
        /// <summary>
        /// The Clientcode setter reads this value, and only "I" makes it clear the client and
        /// drawn-on details.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string UserAction
        {
            get { return _UserAction; }
            set { SetValue(ref _UserAction, value, nameof(UserAction)); }
        }
        /// <summary>
        /// DrawnOnValue has its own backing field and is not touched by the Clientcode or account
        /// setters, so changing the client on an insert leaves it as it was.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string DrawnOnValue
        {
            get { return _DrawnOnValue; }
            set { SetValue(ref _DrawnOnValue, value, nameof(DrawnOnValue)); }
        }
    }
}
