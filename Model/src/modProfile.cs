/*
 * Defines plain data contracts for client profile requests, dropdown items, annual income and
 * commodity details, serialized with protobuf-net. Every class uses ImplicitFields.AllPublic, so
 * each public field and property is serialized without explicit tags. modAnnualIncomeDetails and
 * modCommodityDetails derive from ModelBase and route some property writes through its SetValue
 * into backing fields, while the other members are auto-properties. modCommodityDetails carries
 * the category choices alongside a list of modClientCommodityDetails rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Implicit tags are assigned in alphabetical order of member names, so adding or renaming a
    /// public member in any of these classes can shift tag numbers and stop earlier serialized data
    /// from lining up.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modUploadedDataParam
    {
        public int NTRANNUMBER { get; set; }
        public int NCOMMONCLIENTNUMBER { get; set; }
        public string CFIRMNUMBER { get; set; }
        public int NOPTIONNO { get; set; }

        public string CREQUESTDESC { get; set; }
        public bool IsFormView { get; set; }

        public bool IsDocView { get; set; }
        public string CFILENAME{ get; set; }

        public string CVIEWTYPE{ get; set; }

        public string CFILEPATH { get; set; }
    }
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modFormTypeDetails
    {
        public string CFORMTYPE { get; set; }

        public int NFORMNO { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modFormTypeFilterDetails
    {
        public string CREQUESTDESC { get; set; }

        public int NREQUESTNO { get; set; }
        public int NFORMNO { get; set; }

    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modSubContactDetails
    {
        public string SubContact { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modAnnualIncomeDetails: ModelBase<modAnnualIncomeDetails>
    {
        /// <summary>
        /// Because this backing field is public, AllPublic serializes it alongside IsReadOnly;
        /// writing the field directly skips SetValue, while the property goes through it.
        /// </summary>
        public bool _IsReadOnly;

        public bool lbNetworthDt {  get; set; }
        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set { SetValue(ref _IsReadOnly, value); }
        }

        /// <summary>
        /// The Display names supply labels for the UI; annual income is stored as text, whereas the
        /// net worth amount is numeric.
        /// </summary>
        [Display(Name = "Annual Income")]
        public string NANNUALINCOME { get; set; }

        [Display(Name = "Net Worth Amount")]
        public double NNETWORTHAMT { get; set; }

        /// <summary>
        /// A new instance gets the local time at construction as its net worth date, so the value
        /// is never DateTime.MinValue unless it is assigned.
        /// </summary>
        public DateTime _DNETWORTHDATE = DateTime.Now;
        [Display(Name = "Net Worth Date")]
        public DateTime DNETWORTHDATE
        {
            get { return _DNETWORTHDATE; }
            set { SetValue(ref _DNETWORTHDATE, value); }
        }

        [Display(Name = "Currency RM Code")]
        public string CRMCODE { get; set; }

        [Display(Name = "Currency Dealer Code")]
        public string CDEALERCODE { get; set; }

        /// <summary>
        /// This field is public like _IsReadOnly, so it is serialized as well; only assignments
        /// through icannualincomeflag pass through SetValue.
        /// </summary>
        public string _icannualincomeflag;

        public string icannualincomeflag {
            get { return _icannualincomeflag; }
            set {
                SetValue(ref _icannualincomeflag, value);
            }
        }

        public string tcIncomeconset {  get; set; }

    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ComboAnnualIncomDetails
    {
        public string CAICODE { get; set; }

        public string CAIDESC { get; set; }        
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ComboRMCode
    {
        public string RelationshipName { get; set; }

        public string RelationshipCode { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ComboDealerCode
    {
        public string CDEALERCODE { get; set; }

        public string CDEALERNAME { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modClientBOID
    {
        public string CCLIENTBOID { get; set; }

        public string CDPID { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modRequestChangeDtls
    {
        public string CREQUESTNAME { get; set; }

        public string CFIELDNAME { get; set; }
        public string COLDVALUE { get; set; }

        public string CNEWVALUE { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ComboDispatchDtls
    {
        public string CourierName { get; set; }

        public string CourierCode { get; set; }
    }


    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ComboFormNoDlts
    {
        public string cFormnumber { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class POALDCODESC
    {
        public int NCOMMONCLIENTNUMBER { get; set; }
        public string NACCOUNTTYPE { get; set; }

        public string LDCODE { get; set; }

        public string CPANNUMBER { get; set; }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileCount
    {
        /// <summary>
        /// The count is held as a double, so callers that need a whole number must convert it
        /// themselves.
        /// </summary>
        public double nCount { get; set; }
    }


    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modCommodityDetails : ModelBase<modCommodityDetails>
    {
        /// <summary>
        /// AllPublic does not pick up private fields, so only the CommodityActivation property is
        /// serialized; it starts as false.
        /// </summary>
        private bool _CommodityActivation = false;
        public bool CommodityActivation 
        {
            get { return _CommodityActivation; }
            set { SetValue(ref _CommodityActivation, value); }
        }

        private string _cSelectedCategory;
        public string cSelectedCategory
        {
            get { return _cSelectedCategory; }
            set { SetValue(ref _cSelectedCategory, value); }
        }

        /// <summary>
        /// Nothing initializes either list, so both are null on a new instance until the caller
        /// assigns them.
        /// </summary>
        public List<ComboBoxData> CommodityCategoryList { get; set; }
        public List<modClientCommodityDetails> ClientCommodityDetails { get; set; }
    }
    /// <summary>
    /// Each instance describes one commodity item for one client, and every value is carried as a
    /// string.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modClientCommodityDetails
    {
        public string cUserAction { get; set; }
        public string cCommItemUpdate { get; set; }
        public string cFirmNumber { get; set; }
        public string cExchangeCode { get; set; }
        public string cCommItem { get; set; }
        public string cFlag { get; set; }
        public string cClientName { get; set; }
        public string cClientCode { get; set; }
        public string cTerminal { get; set; }
        public string cUccClientCategory { get; set; }
        public string cSubCatDesc { get; set; }

        public string cCommodityCategory { get; set; }
    }
}
