/*
 * Defines protobuf-serializable record types, one per kind of data. Each class holds a CCLIENTCODE
 * string plus number, text or DateTime columns, and derives from ModelBase<T> with itself as T.
 * Every property reads a private backing field and writes it only through SetValue, passing the
 * field by reference, the new value and the property's own name as a string literal. No class
 * holds logic or refers to another class; they relate only through repeated column names such as
 * CEXCHCODE, CSCRIPCODE and NMARKETRATE. Because each class uses ImplicitFields.AllPublic, its
 * public properties and their names decide the protobuf wire layout.
 */
using ProtoBuf;
using System;

namespace Model
{
    /// <summary>
    /// protobuf-net numbers implicit fields by member name in alphabetical order, not by
    /// declaration order. The seven properties declared here sort as CCLIENTCODE, NFINAMT, NFOAMT,
    /// NTILLFINAMT, NTILLFOAMT, NTILLUNRELAMT, NUNRELAMT and take tags 1 to 7. Moving a declaration
    /// in the source leaves the wire format unchanged. Adding, removing or renaming a property
    /// shifts the tags of every name sorting after it, so payloads written before the change no
    /// longer read back correctly.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblfinance : ModelBase<tblfinance>
    {
        /// <summary>
        /// Backing fields are private, so AllPublic leaves them out of serialization. Only the
        /// public property goes on the wire, and deserialization assigns through the property
        /// setter.
        /// </summary>
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                // The name passed to SetValue is a plain literal the compiler does not check.
                // Renaming the property without changing this string still compiles but keeps
                // passing the old name.
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        /// <summary>
        /// The type is a non-nullable double, so a value that was never assigned reads as 0.0. It
        /// cannot be told apart from a value that really is zero.
        /// </summary>
        private double _NUNRELAMT;
        public double NUNRELAMT
        {
            get
            {
                return _NUNRELAMT;
            }
            set
            {
                SetValue(ref _NUNRELAMT, value, "NUNRELAMT");
            }
        }
        private double _NFINAMT;
        public double NFINAMT
        {
            get
            {
                return _NFINAMT;
            }
            set
            {
                SetValue(ref _NFINAMT, value, "NFINAMT");
            }
        }
        private double _NFOAMT;
        public double NFOAMT
        {
            get
            {
                return _NFOAMT;
            }
            set
            {
                SetValue(ref _NFOAMT, value, "NFOAMT");
            }
        }
        /// <summary>
        /// Three amounts here come as pairs: NUNRELAMT with NTILLUNRELAMT, NFINAMT with
        /// NTILLFINAMT, and NFOAMT with NTILLFOAMT. The class does not derive either member of a
        /// pair from the other, so whoever builds the row must set both.
        /// </summary>
        private double _NTILLUNRELAMT;
        public double NTILLUNRELAMT
        {
            get
            {
                return _NTILLUNRELAMT;
            }
            set
            {
                SetValue(ref _NTILLUNRELAMT, value, "NTILLUNRELAMT");
            }
        }
        private double _NTILLFINAMT;
        public double NTILLFINAMT
        {
            get
            {
                return _NTILLFINAMT;
            }
            set
            {
                SetValue(ref _NTILLFINAMT, value, "NTILLFINAMT");
            }
        }
        private double _NTILLFOAMT;
        public double NTILLFOAMT
        {
            get
            {
                return _NTILLFOAMT;
            }
            set
            {
                SetValue(ref _NTILLFOAMT, value, "NTILLFOAMT");
            }
        }
    }

    /// <summary>
    /// Shares CCLIENTCODE and NUNRELAMT with tblfinance but does not inherit from it. Each has its
    /// own ModelBase&lt;T&gt; closed over itself, so moving data between the two means copying
    /// property by property. Sorted by name, its members take tags 1 to 4: CCLIENTCODE,
    /// NMARGINBALANCE, NTILLMARBAL, NUNRELAMT.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblMarfinance : ModelBase<tblMarfinance>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private double _NUNRELAMT;
        public double NUNRELAMT
        {
            get
            {
                return _NUNRELAMT;
            }
            set
            {
                SetValue(ref _NUNRELAMT, value, "NUNRELAMT");
            }
        }
        private double _NMARGINBALANCE;
        public double NMARGINBALANCE
        {
            get
            {
                return _NMARGINBALANCE;
            }
            set
            {
                SetValue(ref _NMARGINBALANCE, value, "NMARGINBALANCE");
            }
        }
        /// <summary>
        /// NTILLMARBAL is stored next to NMARGINBALANCE with no link between them in this class.
        /// Setting one leaves the other as it was.
        /// </summary>
        private double _NTILLMARBAL;
        public double NTILLMARBAL
        {
            get
            {
                return _NTILLMARBAL;
            }
            set
            {
                SetValue(ref _NTILLMARBAL, value, "NTILLMARBAL");
            }
        }
    }

    /// <summary>
    /// Four string or int columns (CCLIENTCODE, CEXCHCODE, CGROUPNAME, CBOOKTYPECODE), NSETTLEMENT,
    /// and a single double amount, NMFNOTIONAL. Nothing here enforces uniqueness across rows, so
    /// two instances with equal text columns can both exist.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblMfnotional : ModelBase<tblMfnotional>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CEXCHCODE;
        public string CEXCHCODE
        {
            get
            {
                return _CEXCHCODE;
            }
            set
            {
                SetValue(ref _CEXCHCODE, value, "CEXCHCODE");
            }
        }
        /// <summary>
        /// CGROUPNAME and CBOOKTYPECODE have related names in tblOssettle, spelled CGROUPCODE and
        /// CBOOKTYPE there. Any copy that pairs properties by exact name will treat them as
        /// distinct.
        /// </summary>
        private string _CGROUPNAME;
        public string CGROUPNAME
        {
            get
            {
                return _CGROUPNAME;
            }
            set
            {
                SetValue(ref _CGROUPNAME, value, "CGROUPNAME");
            }
        }
        private string _CBOOKTYPECODE;
        public string CBOOKTYPECODE
        {
            get
            {
                return _CBOOKTYPECODE;
            }
            set
            {
                SetValue(ref _CBOOKTYPECODE, value, "CBOOKTYPECODE");
            }
        }
        /// <summary>
        /// NSETTLEMENT is an int here but a double in tblOssettle. Copying from that class needs an
        /// explicit cast, which truncates, so 12.7 becomes 12. Copying the other way widens without
        /// loss.
        /// </summary>
        private int _NSETTLEMENT;
        public int NSETTLEMENT
        {
            get
            {
                return _NSETTLEMENT;
            }
            set
            {
                SetValue(ref _NSETTLEMENT, value, "NSETTLEMENT");
            }
        }
        private double _NMFNOTIONAL;
        public double NMFNOTIONAL
        {
            get
            {
                return _NMFNOTIONAL;
            }
            set
            {
                SetValue(ref _NMFNOTIONAL, value, "NMFNOTIONAL");
            }
        }
    }

    /// <summary>
    /// The widest record after tblNetstock. It combines exchange and scrip identifiers, a DateTime,
    /// option attributes (NSTRIKEPRICE, COPTIONTYPE) and quantity, value, rate, exposure and profit
    /// columns. Each column is stored as assigned; none is computed from another inside the class.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblFoposition : ModelBase<tblFoposition>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CEXCHCODE;
        public string CEXCHCODE
        {
            get
            {
                return _CEXCHCODE;
            }
            set
            {
                SetValue(ref _CEXCHCODE, value, "CEXCHCODE");
            }
        }
        /// <summary>
        /// NVALLAN is the only int column in this class, so values assigned from a double column
        /// need an explicit cast and lose any fraction.
        /// </summary>
        private int _NVALLAN;
        public int NVALLAN
        {
            get
            {
                return _NVALLAN;
            }
            set
            {
                SetValue(ref _NVALLAN, value, "NVALLAN");
            }
        }
        /// <summary>
        /// DateTime is a value type, so an unset DDTOFTRAN holds default(DateTime), which equals
        /// DateTime.MinValue, rather than null. Code reading it must treat that value as "not set"
        /// if it needs that distinction.
        /// </summary>
        private DateTime _DDTOFTRAN;
        public DateTime DDTOFTRAN
        {
            get
            {
                return _DDTOFTRAN;
            }
            set
            {
                SetValue(ref _DDTOFTRAN, value, "DDTOFTRAN");
            }
        }
        private string _CSCRIPCODE;
        public string CSCRIPCODE
        {
            get
            {
                return _CSCRIPCODE;
            }
            set
            {
                SetValue(ref _CSCRIPCODE, value, "CSCRIPCODE");
            }
        }
        private double _NSTRIKEPRICE;
        public double NSTRIKEPRICE
        {
            get
            {
                return _NSTRIKEPRICE;
            }
            set
            {
                SetValue(ref _NSTRIKEPRICE, value, "NSTRIKEPRICE");
            }
        }
        /// <summary>
        /// COPTIONTYPE is a free string with no check on its content, so any spelling or case the
        /// caller supplies is kept and serialized as given.
        /// </summary>
        private string _COPTIONTYPE;
        public string COPTIONTYPE
        {
            get
            {
                return _COPTIONTYPE;
            }
            set
            {
                SetValue(ref _COPTIONTYPE, value, "COPTIONTYPE");
            }
        }
        private string _CSCRIPNAME;
        public string CSCRIPNAME
        {
            get
            {
                return _CSCRIPNAME;
            }
            set
            {
                SetValue(ref _CSCRIPNAME, value, "CSCRIPNAME");
            }
        }
        /// <summary>
        /// NGROSSQTY, NNETQTY, NNETVALUE and NMARKETRATE are independent doubles. Nothing in the
        /// setters keeps a product or difference between them in step, so changing one quantity
        /// leaves the value and exposure columns unchanged.
        /// </summary>
        private double _NGROSSQTY;
        public double NGROSSQTY
        {
            get
            {
                return _NGROSSQTY;
            }
            set
            {
                SetValue(ref _NGROSSQTY, value, "NGROSSQTY");
            }
        }
        private double _NNETQTY;
        public double NNETQTY
        {
            get
            {
                return _NNETQTY;
            }
            set
            {
                SetValue(ref _NNETQTY, value, "NNETQTY");
            }
        }
        private double _NNETVALUE;
        public double NNETVALUE
        {
            get
            {
                return _NNETVALUE;
            }
            set
            {
                SetValue(ref _NNETVALUE, value, "NNETVALUE");
            }
        }
        private double _NMARKETRATE;
        public double NMARKETRATE
        {
            get
            {
                return _NMARKETRATE;
            }
            set
            {
                SetValue(ref _NMARKETRATE, value, "NMARKETRATE");
            }
        }
        private double _NGRSEXPOSURE;
        public double NGRSEXPOSURE
        {
            get
            {
                return _NGRSEXPOSURE;
            }
            set
            {
                SetValue(ref _NGRSEXPOSURE, value, "NGRSEXPOSURE");
            }
        }
        /// <summary>
        /// NPROLOSS is a plain stored double that can hold negative numbers. No sign convention is
        /// enforced here.
        /// </summary>
        private double _NPROLOSS;
        public double NPROLOSS
        {
            get
            {
                return _NPROLOSS;
            }
            set
            {
                SetValue(ref _NPROLOSS, value, "NPROLOSS");
            }
        }
    }

    /// <summary>
    /// Sorted by name, the members take tags 1 to 9: CBOOKTYPE, CCLIENTCODE, CEXCHCODE, CGROUPCODE,
    /// CSCRIPCODE, CSCRIPNAME, NFINAMT, NQUANTITY, NSETTLEMENT. That order differs from the
    /// declaration order here. For example, CCLIENTCODE is declared first but gets tag 2.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblOssettle : ModelBase<tblOssettle>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CSCRIPCODE;
        public string CSCRIPCODE
        {
            get
            {
                return _CSCRIPCODE;
            }
            set
            {
                SetValue(ref _CSCRIPCODE, value, "CSCRIPCODE");
            }
        }
        private string _CSCRIPNAME;
        public string CSCRIPNAME
        {
            get
            {
                return _CSCRIPNAME;
            }
            set
            {
                SetValue(ref _CSCRIPNAME, value, "CSCRIPNAME");
            }
        }
        /// <summary>
        /// NQUANTITY is a double here but an int in tblScripcollateral. Fractional quantities
        /// survive in this class and need an explicit, truncating cast to go into the other.
        /// </summary>
        private double _NQUANTITY;
        public double NQUANTITY
        {
            get
            {
                return _NQUANTITY;
            }
            set
            {
                SetValue(ref _NQUANTITY, value, "NQUANTITY");
            }
        }
        private string _CEXCHCODE;
        public string CEXCHCODE
        {
            get
            {
                return _CEXCHCODE;
            }
            set
            {
                SetValue(ref _CEXCHCODE, value, "CEXCHCODE");
            }
        }
        private string _CBOOKTYPE;
        public string CBOOKTYPE
        {
            get
            {
                return _CBOOKTYPE;
            }
            set
            {
                SetValue(ref _CBOOKTYPE, value, "CBOOKTYPE");
            }
        }
        /// <summary>
        /// NSETTLEMENT is a double here, unlike the int column of the same name in tblMfnotional.
        /// </summary>
        private double _NSETTLEMENT;
        public double NSETTLEMENT
        {
            get
            {
                return _NSETTLEMENT;
            }
            set
            {
                SetValue(ref _NSETTLEMENT, value, "NSETTLEMENT");
            }
        }
        private string _CGROUPCODE;
        public string CGROUPCODE
        {
            get
            {
                return _CGROUPCODE;
            }
            set
            {
                SetValue(ref _CGROUPCODE, value, "CGROUPCODE");
            }
        }
        private double _NFINAMT;
        public double NFINAMT
        {
            get
            {
                return _NFINAMT;
            }
            set
            {
                SetValue(ref _NFINAMT, value, "NFINAMT");
            }
        }
    }

    /// <summary>
    /// The widest class in the file, mainly doubles for one client and scrip. Sorted by name,
    /// CCLIENTCODE, CSCRIPCODE and CSCRIPNAME take tags 1 to 3 and NAPPROVED takes 4. Because so
    /// many N names sit close together, adding a member such as one starting with NB would renumber
    /// most of the fields after it.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblNetstock : ModelBase<tblNetstock>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        /// <summary>
        /// NMUTUALSCRIP, NAPPROVED and NILLIQUID are declared as strings even though the other
        /// N-prefixed members here are doubles. Any numeric or flag reading of them must be parsed
        /// by the caller; this class stores the text unchanged.
        /// </summary>
        private string _NMUTUALSCRIP;
        public string NMUTUALSCRIP
        {
            get
            {
                return _NMUTUALSCRIP;
            }
            set
            {
                SetValue(ref _NMUTUALSCRIP, value, "NMUTUALSCRIP");
            }
        }
        private string _CSCRIPCODE;
        public string CSCRIPCODE
        {
            get
            {
                return _CSCRIPCODE;
            }
            set
            {
                SetValue(ref _CSCRIPCODE, value, "CSCRIPCODE");
            }
        }
        private string _CSCRIPNAME;
        public string CSCRIPNAME
        {
            get
            {
                return _CSCRIPNAME;
            }
            set
            {
                SetValue(ref _CSCRIPNAME, value, "CSCRIPNAME");
            }
        }
        private string _NAPPROVED;
        public string NAPPROVED
        {
            get
            {
                return _NAPPROVED;
            }
            set
            {
                SetValue(ref _NAPPROVED, value, "NAPPROVED");
            }
        }
        private string _NILLIQUID;
        public string NILLIQUID
        {
            get
            {
                return _NILLIQUID;
            }
            set
            {
                SetValue(ref _NILLIQUID, value, "NILLIQUID");
            }
        }
        /// <summary>
        /// Many columns come in pairs that differ only by REL: NNETSTOCKS and NNETRELSTOCKS,
        /// NBENBVALUE and NBENBRELVALUE, on through NMARGINQTY and NMARGINRELQTY. Each member of a
        /// pair has its own backing field and setter, so updating one never changes its twin.
        /// </summary>
        private double _NNETSTOCKS;
        public double NNETSTOCKS
        {
            get
            {
                return _NNETSTOCKS;
            }
            set
            {
                SetValue(ref _NNETSTOCKS, value, "NNETSTOCKS");
            }
        }
        private double _NNETRELSTOCKS;
        public double NNETRELSTOCKS
        {
            get
            {
                return _NNETRELSTOCKS;
            }
            set
            {
                SetValue(ref _NNETRELSTOCKS, value, "NNETRELSTOCKS");
            }
        }
        private double _NMARKETRATE;
        public double NMARKETRATE
        {
            get
            {
                return _NMARKETRATE;
            }
            set
            {
                SetValue(ref _NMARKETRATE, value, "NMARKETRATE");
            }
        }
        /// <summary>
        /// Value columns also come with and without a B after their stem, as in NBENBVALUE and
        /// NBENVALUE, NPOABVALUE and NPOAVALUE, and NCOLLBVALUE and NCOLLVALUE. They are separate
        /// stored doubles with no relation enforced here.
        /// </summary>
        private double _NBENBVALUE;
        public double NBENBVALUE
        {
            get
            {
                return _NBENBVALUE;
            }
            set
            {
                SetValue(ref _NBENBVALUE, value, "NBENBVALUE");
            }
        }
        private double _NBENBSTOCKS;
        public double NBENBSTOCKS
        {
            get
            {
                return _NBENBSTOCKS;
            }
            set
            {
                SetValue(ref _NBENBSTOCKS, value, "NBENBSTOCKS");
            }
        }
        private double _NBENBRELVALUE;
        public double NBENBRELVALUE
        {
            get
            {
                return _NBENBRELVALUE;
            }
            set
            {
                SetValue(ref _NBENBRELVALUE, value, "NBENBRELVALUE");
            }
        }
        private double _NBENBRELSTOCKS;
        public double NBENBRELSTOCKS
        {
            get
            {
                return _NBENBRELSTOCKS;
            }
            set
            {
                SetValue(ref _NBENBRELSTOCKS, value, "NBENBRELSTOCKS");
            }
        }
        private double _NBENVALUE;
        public double NBENVALUE
        {
            get
            {
                return _NBENVALUE;
            }
            set
            {
                SetValue(ref _NBENVALUE, value, "NBENVALUE");
            }
        }
        private double _NBENRELVALUE;
        public double NBENRELVALUE
        {
            get
            {
                return _NBENRELVALUE;
            }
            set
            {
                SetValue(ref _NBENRELVALUE, value, "NBENRELVALUE");
            }
        }
        /// <summary>
        /// The two NMAXPOS limit columns are only stored. Nothing in this class compares any
        /// quantity or value against them.
        /// </summary>
        private double _NMAXPOSBHCUTLIMIT;
        public double NMAXPOSBHCUTLIMIT
        {
            get
            {
                return _NMAXPOSBHCUTLIMIT;
            }
            set
            {
                SetValue(ref _NMAXPOSBHCUTLIMIT, value, "NMAXPOSBHCUTLIMIT");
            }
        }
        private double _NMAXPOSSTOCKLIMIT;
        public double NMAXPOSSTOCKLIMIT
        {
            get
            {
                return _NMAXPOSSTOCKLIMIT;
            }
            set
            {
                SetValue(ref _NMAXPOSSTOCKLIMIT, value, "NMAXPOSSTOCKLIMIT");
            }
        }
        private double _NPOABVALUE;
        public double NPOABVALUE
        {
            get
            {
                return _NPOABVALUE;
            }
            set
            {
                SetValue(ref _NPOABVALUE, value, "NPOABVALUE");
            }
        }
        private double _NPOABRELVALUE;
        public double NPOABRELVALUE
        {
            get
            {
                return _NPOABRELVALUE;
            }
            set
            {
                SetValue(ref _NPOABRELVALUE, value, "NPOABRELVALUE");
            }
        }
        private double _NPOAVALUE;
        public double NPOAVALUE
        {
            get
            {
                return _NPOAVALUE;
            }
            set
            {
                SetValue(ref _NPOAVALUE, value, "NPOAVALUE");
            }
        }
        private double _NPOARELVALUE;
        public double NPOARELVALUE
        {
            get
            {
                return _NPOARELVALUE;
            }
            set
            {
                SetValue(ref _NPOARELVALUE, value, "NPOARELVALUE");
            }
        }
        private double _NCOLLBVALUE;
        public double NCOLLBVALUE
        {
            get
            {
                return _NCOLLBVALUE;
            }
            set
            {
                SetValue(ref _NCOLLBVALUE, value, "NCOLLBVALUE");
            }
        }
        private double _NCOLLBRELVALUE;
        public double NCOLLBRELVALUE
        {
            get
            {
                return _NCOLLBRELVALUE;
            }
            set
            {
                SetValue(ref _NCOLLBRELVALUE, value, "NCOLLBRELVALUE");
            }
        }
        private double _NCOLLVALUE;
        public double NCOLLVALUE
        {
            get
            {
                return _NCOLLVALUE;
            }
            set
            {
                SetValue(ref _NCOLLVALUE, value, "NCOLLVALUE");
            }
        }
        private double _NCOLLRELVALUE;
        public double NCOLLRELVALUE
        {
            get
            {
                return _NCOLLRELVALUE;
            }
            set
            {
                SetValue(ref _NCOLLRELVALUE, value, "NCOLLRELVALUE");
            }
        }
        /// <summary>
        /// NOSSETTLEMENT and NOSSALES are doubles and unrelated to the double NSETTLEMENT column in
        /// tblOssettle, because no property here refers to that type.
        /// </summary>
        private double _NOSSETTLEMENT;
        public double NOSSETTLEMENT
        {
            get
            {
                return _NOSSETTLEMENT;
            }
            set
            {
                SetValue(ref _NOSSETTLEMENT, value, "NOSSETTLEMENT");
            }
        }
        private double _NOSSALES;
        public double NOSSALES
        {
            get
            {
                return _NOSSALES;
            }
            set
            {
                SetValue(ref _NOSSALES, value, "NOSSALES");
            }
        }
        /// <summary>
        /// Quantity columns (NPOAQTY, NMARGINQTY and their REL twins) are doubles here, so
        /// fractional quantities are accepted without rounding.
        /// </summary>
        private double _NPOAQTY;
        public double NPOAQTY
        {
            get
            {
                return _NPOAQTY;
            }
            set
            {
                SetValue(ref _NPOAQTY, value, "NPOAQTY");
            }
        }
        private double _NPOARELQTY;
        public double NPOARELQTY
        {
            get
            {
                return _NPOARELQTY;
            }
            set
            {
                SetValue(ref _NPOARELQTY, value, "NPOARELQTY");
            }
        }
        private double _NMARGINQTY;
        public double NMARGINQTY
        {
            get
            {
                return _NMARGINQTY;
            }
            set
            {
                SetValue(ref _NMARGINQTY, value, "NMARGINQTY");
            }
        }
        private double _NMARGINRELQTY;
        public double NMARGINRELQTY
        {
            get
            {
                return _NMARGINRELQTY;
            }
            set
            {
                SetValue(ref _NMARGINRELQTY, value, "NMARGINRELQTY");
            }
        }
        /// <summary>
        /// NVALFACTOR is stored as given with no range check. Nothing in this class multiplies it
        /// into the value columns, so any such scaling happens wherever the row is built or read.
        /// </summary>
        private double _NVALFACTOR;
        public double NVALFACTOR
        {
            get
            {
                return _NVALFACTOR;
            }
            set
            {
                SetValue(ref _NVALFACTOR, value, "NVALFACTOR");
            }
        }
    }

    /// <summary>
    /// Holds three margin columns per client and exchange. tblSpanbreakup repeats the same three
    /// with scrip code and name added, but no code here adds up breakup rows into this total, so
    /// the two can disagree if filled separately.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblExspantotal : ModelBase<tblExspantotal>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CEXCHCODE;
        public string CEXCHCODE
        {
            get
            {
                return _CEXCHCODE;
            }
            set
            {
                SetValue(ref _CEXCHCODE, value, "CEXCHCODE");
            }
        }
        private double _NSPANMARGIN;
        public double NSPANMARGIN
        {
            get
            {
                return _NSPANMARGIN;
            }
            set
            {
                SetValue(ref _NSPANMARGIN, value, "NSPANMARGIN");
            }
        }
        private double _NMVMMARGIN;
        public double NMVMMARGIN
        {
            get
            {
                return _NMVMMARGIN;
            }
            set
            {
                SetValue(ref _NMVMMARGIN, value, "NMVMMARGIN");
            }
        }
        /// <summary>
        /// NCURRMARGIN is stored alongside NSPANMARGIN and NMVMMARGIN. It is not derived from them,
        /// so a caller that changes either of those must set this column itself.
        /// </summary>
        private double _NCURRMARGIN;
        public double NCURRMARGIN
        {
            get
            {
                return _NCURRMARGIN;
            }
            set
            {
                SetValue(ref _NCURRMARGIN, value, "NCURRMARGIN");
            }
        }
    }

    /// <summary>
    /// Sorted by name, members take tags CCLIENTCODE 1, CEXCHCODE 2, CSCRIPCODE 3, CSCRIPNAME 4,
    /// NCURRMARGIN 5, NMVMMARGIN 6, NSPANMARGIN 7. This matches tblExspantotal only for the first
    /// two names, so the two types are not wire-compatible with each other.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblSpanbreakup : ModelBase<tblSpanbreakup>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CEXCHCODE;
        public string CEXCHCODE
        {
            get
            {
                return _CEXCHCODE;
            }
            set
            {
                SetValue(ref _CEXCHCODE, value, "CEXCHCODE");
            }
        }
        private string _CSCRIPCODE;
        public string CSCRIPCODE
        {
            get
            {
                return _CSCRIPCODE;
            }
            set
            {
                SetValue(ref _CSCRIPCODE, value, "CSCRIPCODE");
            }
        }
        private string _CSCRIPNAME;
        public string CSCRIPNAME
        {
            get
            {
                return _CSCRIPNAME;
            }
            set
            {
                SetValue(ref _CSCRIPNAME, value, "CSCRIPNAME");
            }
        }
        private double _NSPANMARGIN;
        public double NSPANMARGIN
        {
            get
            {
                return _NSPANMARGIN;
            }
            set
            {
                SetValue(ref _NSPANMARGIN, value, "NSPANMARGIN");
            }
        }
        private double _NMVMMARGIN;
        public double NMVMMARGIN
        {
            get
            {
                return _NMVMMARGIN;
            }
            set
            {
                SetValue(ref _NMVMMARGIN, value, "NMVMMARGIN");
            }
        }
        private double _NCURRMARGIN;
        public double NCURRMARGIN
        {
            get
            {
                return _NCURRMARGIN;
            }
            set
            {
                SetValue(ref _NCURRMARGIN, value, "NCURRMARGIN");
            }
        }
    }

    /// <summary>
    /// Each instance carries two dates, two strings describing an instrument, a remark, and two
    /// amounts (NCOLLATERALBEFORE and NCOLLATERAL). The class keeps both amounts without linking
    /// them.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblCollateral : ModelBase<tblCollateral>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private DateTime _RECDATE;
        public DateTime RECDATE
        {
            get
            {
                return _RECDATE;
            }
            set
            {
                SetValue(ref _RECDATE, value, "RECDATE");
            }
        }
        private string _INSTRUMENTTYPE;
        public string INSTRUMENTTYPE
        {
            get
            {
                return _INSTRUMENTTYPE;
            }
            set
            {
                SetValue(ref _INSTRUMENTTYPE, value, "INSTRUMENTTYPE");
            }
        }
        /// <summary>
        /// INSTNUMBER is a string, so leading zeros and non-digit characters are kept exactly as
        /// assigned.
        /// </summary>
        private string _INSTNUMBER;
        public string INSTNUMBER
        {
            get
            {
                return _INSTNUMBER;
            }
            set
            {
                SetValue(ref _INSTNUMBER, value, "INSTNUMBER");
            }
        }
        private double _NCOLLATERALBEFORE;
        public double NCOLLATERALBEFORE
        {
            get
            {
                return _NCOLLATERALBEFORE;
            }
            set
            {
                SetValue(ref _NCOLLATERALBEFORE, value, "NCOLLATERALBEFORE");
            }
        }
        private string _COLLATERALREMARKS;
        public string COLLATERALREMARKS
        {
            get
            {
                return _COLLATERALREMARKS;
            }
            set
            {
                SetValue(ref _COLLATERALREMARKS, value, "COLLATERALREMARKS");
            }
        }
        private double _NCOLLATERAL;
        public double NCOLLATERAL
        {
            get
            {
                return _NCOLLATERAL;
            }
            set
            {
                SetValue(ref _NCOLLATERAL, value, "NCOLLATERAL");
            }
        }
        /// <summary>
        /// EXPIRYDATE cannot be null, so a row without an expiry still carries default(DateTime)
        /// unless something else is assigned.
        /// </summary>
        private DateTime _EXPIRYDATE;
        public DateTime EXPIRYDATE
        {
            get
            {
                return _EXPIRYDATE;
            }
            set
            {
                SetValue(ref _EXPIRYDATE, value, "EXPIRYDATE");
            }
        }
    }

    /// <summary>
    /// Stores a quantity, market rate, NHAIRCUT and two collateral amounts for one client and
    /// scrip. None of the amounts is computed from the others here, so changing NQUANTITY or
    /// NMARKETRATE leaves NCOLLATERAL unchanged until a caller resets it.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblScripcollateral : ModelBase<tblScripcollateral>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CSCRIPCODE;
        public string CSCRIPCODE
        {
            get
            {
                return _CSCRIPCODE;
            }
            set
            {
                SetValue(ref _CSCRIPCODE, value, "CSCRIPCODE");
            }
        }
        private string _CSCRIPNAME;
        public string CSCRIPNAME
        {
            get
            {
                return _CSCRIPNAME;
            }
            set
            {
                SetValue(ref _CSCRIPNAME, value, "CSCRIPNAME");
            }
        }
        /// <summary>
        /// NQUANTITY is an int, limited to int.MaxValue (2,147,483,647). Assigning from a double
        /// requires an explicit cast that drops the fraction, so 10.9 is stored as 10.
        /// </summary>
        private int _NQUANTITY;
        public int NQUANTITY
        {
            get
            {
                return _NQUANTITY;
            }
            set
            {
                SetValue(ref _NQUANTITY, value, "NQUANTITY");
            }
        }
        private double _NMARKETRATE;
        public double NMARKETRATE
        {
            get
            {
                return _NMARKETRATE;
            }
            set
            {
                SetValue(ref _NMARKETRATE, value, "NMARKETRATE");
            }
        }
        private double _NHAIRCUT;
        public double NHAIRCUT
        {
            get
            {
                return _NHAIRCUT;
            }
            set
            {
                SetValue(ref _NHAIRCUT, value, "NHAIRCUT");
            }
        }
        private double _NCOLLATERALBEFORE;
        public double NCOLLATERALBEFORE
        {
            get
            {
                return _NCOLLATERALBEFORE;
            }
            set
            {
                SetValue(ref _NCOLLATERALBEFORE, value, "NCOLLATERALBEFORE");
            }
        }
        private double _NCOLLATERAL;
        public double NCOLLATERAL
        {
            get
            {
                return _NCOLLATERAL;
            }
            set
            {
                SetValue(ref _NCOLLATERAL, value, "NCOLLATERAL");
            }
        }
    }

    /// <summary>
    /// The smallest class in the file: one client code and a single double, NNETMARGINBHCUT.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblComneg : ModelBase<tblComneg>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private double _NNETMARGINBHCUT;
        public double NNETMARGINBHCUT
        {
            get
            {
                return _NNETMARGINBHCUT;
            }
            set
            {
                SetValue(ref _NNETMARGINBHCUT, value, "NNETMARGINBHCUT");
            }
        }
    }


    /// <summary>
    /// Shares CCLIENTCODE, CVOUCHER, CCHEQUE and NAMOUNT with tblCqAcceptexport. The two differ in
    /// their last column, NRUNAMT here and DDTOFTRAN there. Since tags follow names, the shared
    /// columns line up as tags 1 to 4 in both, but tag 5 is a double here and a DateTime there.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class loCqaccept : ModelBase<loCqaccept>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CVOUCHER;
        public string CVOUCHER
        {
            get
            {
                return _CVOUCHER;
            }
            set
            {
                SetValue(ref _CVOUCHER, value, "CVOUCHER");
            }
        }
        /// <summary>
        /// CCHEQUE and CVOUCHER are strings, so they keep leading zeros and mixed characters
        /// exactly as assigned.
        /// </summary>
        private string _CCHEQUE;
        public string CCHEQUE
        {
            get
            {
                return _CCHEQUE;
            }
            set
            {
                SetValue(ref _CCHEQUE, value, "CCHEQUE");
            }
        }
        private double _NAMOUNT;
        public double NAMOUNT
        {
            get
            {
                return _NAMOUNT;
            }
            set
            {
                SetValue(ref _NAMOUNT, value, "NAMOUNT");
            }
        }
        /// <summary>
        /// NRUNAMT is a plain stored double. Nothing here computes it from NAMOUNT on this row or
        /// any earlier row, so any order-dependent total must be set by the code that builds the
        /// rows.
        /// </summary>
        private double _NRUNAMT;
        public double NRUNAMT
        {
            get
            {
                return _NRUNAMT;
            }
            set
            {
                SetValue(ref _NRUNAMT, value, "NRUNAMT");
            }
        }
    }
 
    /// <summary>
    /// Holds a date, NLEDBALANCE, NNOOFDAYS and three interest columns for one client. No interest
    /// is computed in the class; every column is stored as assigned.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class loInterest : ModelBase<loInterest>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private DateTime _DTRANDATE;
        public DateTime DTRANDATE
        {
            get
            {
                return _DTRANDATE;
            }
            set
            {
                SetValue(ref _DTRANDATE, value, "DTRANDATE");
            }
        }
        private double _NLEDBALANCE;
        public double NLEDBALANCE
        {
            get
            {
                return _NLEDBALANCE;
            }
            set
            {
                SetValue(ref _NLEDBALANCE, value, "NLEDBALANCE");
            }
        }
        /// <summary>
        /// NNOOFDAYS is declared as a double rather than an int, so fractional counts are accepted.
        /// Code that needs whole days must convert it explicitly.
        /// </summary>
        private double _NNOOFDAYS;
        public double NNOOFDAYS
        {
            get
            {
                return _NNOOFDAYS;
            }
            set
            {
                SetValue(ref _NNOOFDAYS, value, "NNOOFDAYS");
            }
        }
        private double _NDEBITINTEREST;
        public double NDEBITINTEREST
        {
            get
            {
                return _NDEBITINTEREST;
            }
            set
            {
                SetValue(ref _NDEBITINTEREST, value, "NDEBITINTEREST");
            }
        }
        private double _NCREDITINTEREST;
        public double NCREDITINTEREST
        {
            get
            {
                return _NCREDITINTEREST;
            }
            set
            {
                SetValue(ref _NCREDITINTEREST, value, "NCREDITINTEREST");
            }
        }
        /// <summary>
        /// NINTEREST sits next to NDEBITINTEREST and NCREDITINTEREST, but the class does not
        /// combine them. Setting either of those leaves NINTEREST unchanged.
        /// </summary>
        private double _NINTEREST;
        public double NINTEREST
        {
            get
            {
                return _NINTEREST;
            }
            set
            {
                SetValue(ref _NINTEREST, value, "NINTEREST");
            }
        }
    }

    /// <summary>
    /// Has the same first four columns as loCqaccept, each declared with the same type. It swaps
    /// NRUNAMT for DDTOFTRAN, so copying a loCqaccept into this type has no source for the date and
    /// drops NRUNAMT.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblCqAcceptexport : ModelBase<tblCqAcceptexport>
    {
        private string _CCLIENTCODE;
        public string CCLIENTCODE
        {
            get
            {
                return _CCLIENTCODE;
            }
            set
            {
                SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE");
            }
        }
        private string _CVOUCHER;
        public string CVOUCHER
        {
            get
            {
                return _CVOUCHER;
            }
            set
            {
                SetValue(ref _CVOUCHER, value, "CVOUCHER");
            }
        }
        private string _CCHEQUE;
        public string CCHEQUE
        {
            get
            {
                return _CCHEQUE;
            }
            set
            {
                SetValue(ref _CCHEQUE, value, "CCHEQUE");
            }
        }
        private double _NAMOUNT;
        public double NAMOUNT
        {
            get
            {
                return _NAMOUNT;
            }
            set
            {
                SetValue(ref _NAMOUNT, value, "NAMOUNT");
            }
        }
        /// <summary>
        /// DDTOFTRAN shares its name and DateTime type with the column in tblFoposition. As there,
        /// an unset value reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DDTOFTRAN;
        public DateTime DDTOFTRAN
        {
            get
            {
                return _DDTOFTRAN;
            }
            set
            {
                SetValue(ref _DDTOFTRAN, value, "DDTOFTRAN");
            }
        }
    }
}
