/*
 * Defines four serializable entity classes, each deriving from ModelBase of itself, whose public
 * properties keep their values in private backing fields. All but two setters pass the backing
 * field by reference, the new value and the property's own name to SetValue from the base class,
 * so that string must change with the property when it is renamed. Each class is marked for
 * protobuf-net with implicit public fields, so the public properties, not the private fields, form
 * the wire contract. protobuf-net numbers these members by name order, so adding or renaming a
 * public property can shift the numbers of the others and break reading data written before the
 * change. Grid and display attributes attach a header, width, visibility or lowercase name to each
 * property for whatever code reads them.
 */
namespace Model
{
    using System.Windows;
    using ProtoBuf;
    /// <summary>
    /// Of the three GridColumn attributes in this class, only Client Name sets a width, 250; the
    /// other two give a header only.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ClientListEntity : ModelBase<ClientListEntity>
    {

        private string _ClientCode;
        /// <summary>
        /// The header text has a space inserted, but the name passed to SetValue is still the
        /// property name ClientCode.
        /// </summary>
        [GridColumn(Header = "Client Code")]
        public string ClientCode
        {
            get { return _ClientCode; }
            set { this.SetValue<string>(ref _ClientCode, value, "ClientCode"); }
        }
        private string _ClientName;
        [GridColumn(Header = "Client Name", Width = 250)]
        public string ClientName
        {
            get { return _ClientName; }
            set { this.SetValue<string>(ref _ClientName, value, "ClientName"); }
        }
        private string _InternalCode;
        [GridColumn(Header = "Internal Code")]
        public string InternalCode
        {
            get { return _InternalCode; }
            set { this.SetValue<string>(ref _InternalCode, value, "InternalCode"); }
        }
    }
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class DPEntity : ModelBase<DPEntity>
    {
        private string _DisplayCode;

        /// <summary>
        /// The value of oowncode stays in the serialized contract, but its GridColumn sets Visible
        /// to false, the only hidden column in these classes.
        /// </summary>
        private string _oowncode;
        [GridColumn(Visible = false)]
        public string oowncode
        {
            get { return _oowncode; }
            set { this.SetValue<string>(ref _oowncode, value, "oowncode"); }
        }
        private string _dpcode;
        [GridColumn(Header = "DP Code")]
        public string dpcode
        {
            get { return _dpcode; }
            set { this.SetValue<string>(ref _dpcode, value, "dpcode"); }
        }
        private string _dpid;
        [GridColumn(Header = "DPID")]
        public string dpid
        {
            get { return _dpid; }
            set { this.SetValue<string>(ref _dpid, value, "dpid"); }
        }

        /// <summary>
        /// Unlike the string properties, which start as null, these bool columns start as false on
        /// a new instance.
        /// </summary>
        private bool _IsDefault;
        [GridColumn(Header = "Default")]
        public bool IsDefault
        {
            get { return _IsDefault; }
            set { this.SetValue<bool>(ref _IsDefault, value, "IsDefault"); }
        }

        private bool _IsPowerOfAttorney;
        [GridColumn(Header = "Power Of Attorney")]
        public bool IsPowerOfAttorney
        {
            get { return _IsPowerOfAttorney; }
            set { this.SetValue<bool>(ref _IsPowerOfAttorney, value, "IsPowerOfAttorney"); }
        }

        /// <summary>
        /// CLDPID assigns its field directly instead of going through SetValue, so whatever
        /// SetValue does on a change is not done here, and it has no GridColumn attribute.
        /// </summary>
        private string _CLDPID;
        public string CLDPID {
            get => _CLDPID; 
            set => _CLDPID = value;
        }
    }
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class DeliveryRequestFormula : ModelBase<DeliveryRequestFormula>
    {
        /// <summary>
        /// Each Display name here is the lowercase form of its property name, for example
        /// CCLIENTCODE is tagged cclientcode, so a rename needs both strings changed.
        /// </summary>
        private string _CCLIENTCODE;
        [System.ComponentModel.DataAnnotations.Display(Name = "cclientcode")]
        public string CCLIENTCODE
        {
            get { return _CCLIENTCODE; }
            set { this.SetValue<string>(ref _CCLIENTCODE, value, "CCLIENTCODE"); }
        }
        private string _CCLIENTPAYCATEGORY;
        [System.ComponentModel.DataAnnotations.Display(Name = "cclientpaycategory")]
        public string CCLIENTPAYCATEGORY
        {
            get { return _CCLIENTPAYCATEGORY; }
            set { this.SetValue<string>(ref _CCLIENTPAYCATEGORY, value, "CCLIENTPAYCATEGORY"); }
        }
        /// <summary>
        /// The amounts are doubles, that is binary floating point, so 0.1 plus 0.2 gives
        /// 0.30000000000000004 rather than exactly 0.3 when callers add them.
        /// </summary>
        private double _NFINANCEAMOUNT;
        [System.ComponentModel.DataAnnotations.Display(Name = "nfinanceamount")]
        public double NFINANCEAMOUNT
        {
            get { return _NFINANCEAMOUNT; }
            set { this.SetValue<double>(ref _NFINANCEAMOUNT, value, "NFINANCEAMOUNT"); }
        }
        private double _NADDDEBIT;
        [System.ComponentModel.DataAnnotations.Display(Name = "nadddebit")]
        public double NADDDEBIT
        {
            get { return _NADDDEBIT; }
            set { this.SetValue<double>(ref _NADDDEBIT, value, "NADDDEBIT"); }
        }
        private double _NNETMARGIN;
        [System.ComponentModel.DataAnnotations.Display(Name = "nnetmargin")]
        public double NNETMARGIN
        {
            get { return _NNETMARGIN; }
            set { this.SetValue<double>(ref _NNETMARGIN, value, "NNETMARGIN"); }
        }
        private double _NOVERALLPOSITION;
        [System.ComponentModel.DataAnnotations.Display(Name = "noverallposition")]
        public double NOVERALLPOSITION
        {
            get { return _NOVERALLPOSITION; }
            set { this.SetValue<double>(ref _NOVERALLPOSITION, value, "NOVERALLPOSITION"); }
        }
        private double _NREDOVERALL;
        [System.ComponentModel.DataAnnotations.Display(Name = "nredoverall")]
        public double NREDOVERALL
        {
            get { return _NREDOVERALL; }
            set { this.SetValue<double>(ref _NREDOVERALL, value, "NREDOVERALL"); }
        }
        private double _NAVLBAL;
        [System.ComponentModel.DataAnnotations.Display(Name = "navlbal")]
        public double NAVLBAL
        {
            get { return _NAVLBAL; }
            set { this.SetValue<double>(ref _NAVLBAL, value, "NAVLBAL"); }
        }
        /// <summary>
        /// No code in this class derives the percentage from the amounts above; it holds whatever
        /// value a caller assigns.
        /// </summary>
        private double _NMARGINPERCENTAGE;
        [System.ComponentModel.DataAnnotations.Display(Name = "nmarginpercentage")]
        public double NMARGINPERCENTAGE
        {
            get
            {
                return _NMARGINPERCENTAGE;
            }

            set
            {
                this.SetValue<double>(ref _NMARGINPERCENTAGE, value, "NMARGINPERCENTAGE");
            }
        }

    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PayClientBank : ModelBase<PayClientBank>
    {
        /// <summary>
        /// Here the backing field names differ from the public names, for example _CBANKCODE backs
        /// BankCode, and it is the public name that is passed to SetValue and that gets serialized.
        /// </summary>
        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set { this.SetValue<string>(ref _ClientCode, value, "ClientCode"); }
        }
        private string _CBANKCODE;
        public string BankCode
        {
            get { return _CBANKCODE; }
            set { this.SetValue<string>(ref _CBANKCODE, value, "BankCode"); }
        }
        private string _CBANKNAME;
        public string BankName
        {
            get { return _CBANKNAME; }
            set { this.SetValue<string>(ref _CBANKNAME, value, "BankName"); }
        }
        private string _CPAYMENTMODE;
        public string PaymentMode
        {
            get { return _CPAYMENTMODE; }
            set { this.SetValue<string>(ref _CPAYMENTMODE, value, "PaymentMode"); }
        }
        private string _CBANKACCOUNTNUMBER;
        public string BankAccountNumber
        {
            get { return _CBANKACCOUNTNUMBER; }
            set { this.SetValue<string>(ref _CBANKACCOUNTNUMBER, value, "BankAccountNumber"); }
        }
        private string _CIFSCODE;
        public string IFSCCode
        {
            get { return _CIFSCODE; }
            set { this.SetValue<string>(ref _CIFSCODE, value, "IFSCCode"); }
        }
        /// <summary>
        /// BankAccNumberName, like CLDPID, writes its field directly without calling SetValue.
        /// </summary>
        private string _BankAccNumberName;
        public string BankAccNumberName { get => _BankAccNumberName; set => _BankAccNumberName = value; }
    }
}
