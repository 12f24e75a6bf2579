/*
 * Declares five small protobuf-serializable record types, each deriving from ModelBase over
 * itself. They are a voucher line of three strings, a selectable exchange, book-type and group
 * entry, and three charge amounts. There is also a wide client and scrip row of entries,
 * quantities, values and contact text, plus a group and book-type pair. None of them contains
 * logic: every property reads and writes its own private field directly without calling SetValue.
 * System is imported only for the DateTime field.
 */
using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// As in every class here, ImplicitFields.AllFields makes protobuf-net number fields
    /// alphabetically by name. For this class, _CDESCRIPTION, _CVOUCHERNUMBER and _CVOUCHERVALUE
    /// get tags 1, 2 and 3, so adding a field named _CAMOUNT would move all three.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modBeneficaryCharges : ModelBase<modBeneficaryCharges>
    {
        string _CVOUCHERNUMBER;
        public string CVOUCHERNUMBER
        {
            get { return _CVOUCHERNUMBER; }
            set { _CVOUCHERNUMBER = value; }
        }
        string _CDESCRIPTION;
        public string CDESCRIPTION
        {
            get { return _CDESCRIPTION; }
            set { _CDESCRIPTION = value; }
        }
        /// <summary>
        /// CVOUCHERVALUE is a string, not a number. Any arithmetic on it needs parsing first and
        /// must handle null or non-numeric text.
        /// </summary>
        string _CVOUCHERVALUE;
        public string CVOUCHERVALUE
        {
            get { return _CVOUCHERVALUE; }
            set { _CVOUCHERVALUE = value; }
        }
    }
    /// <summary>
    /// Tags here follow the order _BOOKTYPE, _EXCHCODE, _GROUPCODE, _NSelect, even though _NSelect
    /// is declared first.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class modExchBookType : ModelBase<modExchBookType>
    {
        /// <summary>
        /// NSelect is a bool that starts false, and this class attaches no behaviour to it.
        /// </summary>
        bool _NSelect;
        public bool NSelect
        {
            get { return _NSelect; }
            set { _NSelect = value; }
        }
        private string _EXCHCODE;
        public string EXCHCODE
        {
            get { return _EXCHCODE; }
            set { _EXCHCODE = value; }
        }
        private string _BOOKTYPE;

        public string BOOKTYPE
        {
            get { return _BOOKTYPE; }
            set { _BOOKTYPE = value; }
        }
        private string _GROUPCODE;
        public string GROUPCODE
        {
            get { return _GROUPCODE; }
            set { _GROUPCODE = value; }
        }
    }
    /// <summary>
    /// The three charge amounts are independent doubles that start at 0 with no range check. A zero
    /// cannot be told apart from a charge that was never set.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BeneficarySettlementCharges : ModelBase<BeneficarySettlementCharges>
    {
        double _NGLOBALBENTOPOOLCHG;

        public double NGLOBALBENTOPOOLCHG
        {
            get { return _NGLOBALBENTOPOOLCHG; }
            set { _NGLOBALBENTOPOOLCHG = value; }
        }
        double _NOFFMARKETCHG;
        public double NOFFMARKETCHG
        {
            get { return _NOFFMARKETCHG; }
            set { _NOFFMARKETCHG = value; }
        }
        double _NINTSETTLECHG;
        public double NINTSETTLECHG
        {
            get { return _NINTSETTLECHG; }
            set { _NINTSETTLECHG = value; }
        }
    }
    /// <summary>
    /// No member is marked as a key and nothing enforces uniqueness. Two instances with the same
    /// CCLIENTCODE and CSCRIPCODE are therefore both valid.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class dpChargesOffSet : ModelBase<dpChargesOffSet>
    {
        string _CCLIENTCODE;

        public string CCLIENTCODE
        {
            get { return _CCLIENTCODE; }
            set { _CCLIENTCODE = value; }
        }
        string _CCLIENTNAME;
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { _CCLIENTNAME = value; }
        }
        string _CSCRIPCODE;
        public string CSCRIPCODE
        {
            get { return _CSCRIPCODE; }
            set { _CSCRIPCODE = value; }
        }
        string _CSCRIPNAME;
        public string CSCRIPNAME
        {
            get { return _CSCRIPNAME; }
            set { _CSCRIPNAME = value; }
        }
        string _CBRANCHCODE;
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { _CBRANCHCODE = value; }
        }
        string _CEXCHCODE;
        public string CEXCHCODE
        {
            get { return _CEXCHCODE; }
            set { _CEXCHCODE = value; }
        }
        string _CBOOKTYPECODE;

        public string CBOOKTYPECODE
        {
            get { return _CBOOKTYPECODE; }
            set { _CBOOKTYPECODE = value; }
        }
        /// <summary>
        /// NVALLAN is the only int in the class. The entry and quantity members that follow are
        /// doubles, so they accept fractional values.
        /// </summary>
        int _NVALLAN;
        public int NVALLAN
        {
            get { return _NVALLAN; }
            set { _NVALLAN = value; }
        }
        double _NMARKETRATE;
        public double NMARKETRATE
        {
            get { return _NMARKETRATE; }
            set { _NMARKETRATE = value; }
        }
        double _NBENTOPOOLBOTHTOTALENTRIES;
        public double NBENTOPOOLBOTHTOTALENTRIES
        {
            get { return _NBENTOPOOLBOTHTOTALENTRIES; }
            set { _NBENTOPOOLBOTHTOTALENTRIES = value; }
        }
        double _NBENTOPOOLSINGLETOTALENTRIES;

        public double NBENTOPOOLSINGLETOTALENTRIES
        {
            get { return _NBENTOPOOLSINGLETOTALENTRIES; }
            set { _NBENTOPOOLSINGLETOTALENTRIES = value; }
        }
        double _NBENTOPOOLTOTALENTRIESPERSCRIP;
        public double NBENTOPOOLTOTALENTRIESPERSCRIP
        {
            get { return _NBENTOPOOLTOTALENTRIESPERSCRIP; }
            set { _NBENTOPOOLTOTALENTRIESPERSCRIP = value; }
        }
        double _NBENTOPOOLTOTALBOTHQUANTITY;

        public double NBENTOPOOLTOTALBOTHQUANTITY
        {
            get { return _NBENTOPOOLTOTALBOTHQUANTITY; }
            set { _NBENTOPOOLTOTALBOTHQUANTITY = value; }
        }
        double _NBENTOPOOLTOTALSINGLEQUANTITY;
        public double NBENTOPOOLTOTALSINGLEQUANTITY
        {
            get { return _NBENTOPOOLTOTALSINGLEQUANTITY; }
            set { _NBENTOPOOLTOTALSINGLEQUANTITY = value; }
        }
        double _NINTERSETTLEENTRIES;
        public double NINTERSETTLEENTRIES
        {
            get { return _NINTERSETTLEENTRIES; }
            set { _NINTERSETTLEENTRIES = value; }
        }
        double _NINTERTOTALQUANTITY;
        public double NINTERTOTALQUANTITY
        {
            get { return _NINTERTOTALQUANTITY; }
            set { _NINTERTOTALQUANTITY = value; }
        }
        double _NOFFTOTALENTRIES;
        public double NOFFTOTALENTRIES
        {
            get { return _NOFFTOTALENTRIES; }
            set { _NOFFTOTALENTRIES = value; }
        }
        double _NOFFTOTALQUANTITY;
        public double NOFFTOTALQUANTITY
        {
            get { return _NOFFTOTALQUANTITY; }
            set { _NOFFTOTALQUANTITY = value; }
        }
        double _NBENTOPOOLBOTHVALUE;
        public double NBENTOPOOLBOTHVALUE
        {
            get { return _NBENTOPOOLBOTHVALUE; }
            set { _NBENTOPOOLBOTHVALUE = value; }
        }
        double _NBENTOPOOLSINGLEVALUE;

        public double NBENTOPOOLSINGLEVALUE
        {
            get { return _NBENTOPOOLSINGLEVALUE; }
            set { _NBENTOPOOLSINGLEVALUE = value; }
        }
        /// <summary>
        /// NBENTOPOOLTOTALVALUE is stored, not computed. After NBENTOPOOLBOTHVALUE = 40 and
        /// NBENTOPOOLSINGLEVALUE = 10, it still reads 0 unless the caller assigns 50. NTOTALVALUE
        /// below behaves the same way.
        /// </summary>
        double _NBENTOPOOLTOTALVALUE;
        public double NBENTOPOOLTOTALVALUE
        {
            get { return _NBENTOPOOLTOTALVALUE; }
            set { _NBENTOPOOLTOTALVALUE = value; }
        }
        double _NINTERSETTLEVALUE;
        public double NINTERSETTLEVALUE
        {
            get { return _NINTERSETTLEVALUE; }
            set { _NINTERSETTLEVALUE = value; }
        }
        double _NOFFTOTALVALUE;
        public double NOFFTOTALVALUE
        {
            get { return _NOFFTOTALVALUE; }
            set { _NOFFTOTALVALUE = value; }
        }
        double _NTOTALVALUE;
        public double NTOTALVALUE
        {
            get { return _NTOTALVALUE; }
            set { _NTOTALVALUE = value; }
        }
        double _NPOASINGLETOTALENTRIES;
        public double NPOASINGLETOTALENTRIES
        {
            get { return _NPOASINGLETOTALENTRIES; }
            set { _NPOASINGLETOTALENTRIES = value; }
        }

        /// <summary>
        /// An unassigned DTRANSFERDATE holds default(DateTime), which cannot be told apart from
        /// that same value set on purpose.
        /// </summary>
        DateTime _DTRANSFERDATE;
        public DateTime DTRANSFERDATE
        {
            get { return _DTRANSFERDATE; }
            set { _DTRANSFERDATE = value; }
        }

        string _CISINCODE;
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { _CISINCODE = value; }
        }
        string _CPREFIX;
        public string CPREFIX
        {
            get { return _CPREFIX; }
            set { _CPREFIX = value; }
        }
        string _CADDRESS1;

        public string CADDRESS1
        {
            get { return _CADDRESS1; }
            set { _CADDRESS1 = value; }
        }
        string _CADDRESS2;
        public string CADDRESS2
        {
            get { return _CADDRESS2; }
            set { _CADDRESS2 = value; }
        }
        string _CADDRESS3;
        public string CADDRESS3
        {
            get { return _CADDRESS3; }
            set { _CADDRESS3 = value; }
        }

        string _CCITY;
        public string CCITY
        {
            get { return _CCITY; }
            set { _CCITY = value; }
        }
        /// <summary>
        /// NPINCODE is a string despite its leading N, so it keeps any leading zeros that a numeric
        /// type would drop.
        /// </summary>
        string _NPINCODE;

        public string NPINCODE
        {
            get { return _NPINCODE; }
            set { _NPINCODE = value; }
        }
        string _CCOUNTRY;
        public string CCOUNTRY
        {
            get { return _CCOUNTRY; }
            set { _CCOUNTRY = value; }
        }
        string _CTEL1;
        public string CTEL1
        {
            get { return _CTEL1; }
            set { _CTEL1 = value; }
        }
        string _CMOBILE;
        public string CMOBILE
        {
            get { return _CMOBILE; }
            set { _CMOBILE = value; }
        }
        string _CREFERRED;
        public string CREFERRED
        {
            get { return _CREFERRED; }
            set { _CREFERRED = value; }
        }
        string _CSTATE;

        public string CSTATE
        {
            get { return _CSTATE; }
            set { _CSTATE = value; }
        }
        string _CSTDNO;
        public string CSTDNO
        {
            get { return _CSTDNO; }
            set { _CSTDNO = value; }
        }

        string _CPANGIR;
        public string CPANGIR
        {
            get { return _CPANGIR; }
            set { _CPANGIR = value; }
        }
        string _CBOOKTYPE;
        public string CBOOKTYPE
        {
            get { return _CBOOKTYPE; }
            set { _CBOOKTYPE = value; }
        }
        string _CTERMCODE;

        public string CTERMCODE
        {
            get { return _CTERMCODE; }
            set { _CTERMCODE = value; }
        }
        /// <summary>
        /// NTOTALQTY is separate from the other quantity fields and is not derived from them.
        /// </summary>
        double _NTOTALQTY;
        public double NTOTALQTY
        {
            get { return _NTOTALQTY; }
            set { _NTOTALQTY = value; }
        }
        /// <summary>
        /// This NSelect is a separate field from the one in modExchBookType. Setting one has no
        /// effect on the other.
        /// </summary>
        bool _NSelect;
        public bool NSelect
        {
            get { return _NSelect; }
            set { _NSelect = value; }
        }
    }
    /// <summary>
    /// BookTypeDet carries the same kind of group and book-type strings as two of modExchBookType's
    /// fields, but the classes are unrelated types and nothing here converts between them.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BookTypeDet : ModelBase<BookTypeDet>
    {
        /// <summary>
        /// Tags here run _CBOOKTYPE then _CGROUPCODE, alphabetically, even though _CGROUPCODE is
        /// declared first.
        /// </summary>
        private string _CGROUPCODE;

        public string CGROUPCODE
        {
            get { return _CGROUPCODE; }
            set { _CGROUPCODE = value; }
        }
        private string _CBOOKTYPE;

        public string CBOOKTYPE
        {
            get { return _CBOOKTYPE; }
            set { _CBOOKTYPE = value; }
        }
    }
}
