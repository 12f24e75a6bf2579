/*
 * Holds one record of a book of trades: scrip and contract details, matching buyer-side and
 * seller-side groups, brokerage figures and unit and price scaling values, as public properties
 * that protobuf-net serializes. Each value sits in a private field behind a property whose getter
 * returns it and whose setter stores the incoming value unchanged. No member computes, validates
 * or cross-checks another, so numeric fields default to zero, strings to null and the expiry to
 * default(DateTime) until a caller sets them. Keeping related fields consistent, such as codes
 * with their names or quantities with values, is left to whoever fills the object.
 */
namespace Model
{
    using ProtoBuf;
using System;
    

    /// <summary>
    /// With ImplicitFields.AllPublic, protobuf-net serializes every public property and field
    /// without per-member ProtoMember attributes, and it numbers them by sorting member names
    /// rather than by declaration order. Inserting, renaming or removing a public property can
    /// therefore shift the numbers of others, so data written before the change may be read into
    /// the wrong members afterwards. Adding a public field or property here also puts it on the
    /// wire.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class TransactionBookSC : ModelBase<TransactionBookSC>
    {
        #region NSELLFINAL_RAT1

        /// <summary>
        /// The private backing fields are not public, so AllPublic does not serialize them
        /// directly. Each value goes onto the wire once, through its matching property.
        /// </summary>
        private double _sellFinalRate1;

        /// <summary>
        /// Paired with NBUYFINAL_RAT1 further down. The two rates are stored separately and nothing
        /// here derives one from the other or from NMARKETRATE.
        /// </summary>
        public double NSELLFINAL_RAT1
        {
            // Every accessor in the class has this shape: a plain read and a plain assignment with
            // no range check and no change notification. Negative, NaN or infinite doubles and
            // null strings are kept exactly as given.
            get => _sellFinalRate1; set => _sellFinalRate1 = value;
        }

        #endregion

        #region NSELLQUANTITY

        /// <summary>
        /// Stored as double, so fractional quantities are allowed and whole numbers above 2^53 lose
        /// precision. Nothing checks it against NBUYQUANTITY or NTRADEABLELOT.
        /// </summary>
        private double _sellQuantity;

        public double NSELLQUANTITY
        {
            get => _sellQuantity; set => _sellQuantity = value;
        }

        #endregion

        #region CSELLERCODE

        /// <summary>
        /// Starts the seller-side string group. Most members here have a buyer-side twin with the
        /// same suffix, starting at CBUYERCODE. A property that is never set stays null, and
        /// protobuf-net writes nothing for a null string, so it reads back as null.
        /// </summary>
        private string _sellerCode;

        public string CSELLERCODE
        {
            get => _sellerCode; set => _sellerCode = value;
        }

        #endregion

        #region CSELLERCLIENTNAME

        /// <summary>
        /// Client name is stored next to CSELLERCODE but is not looked up from it. Changing the
        /// code leaves the old name in place unless the caller updates it too.
        /// </summary>
        private string _sellerClientName;

        public string CSELLERCLIENTNAME
        {
            get => _sellerClientName; set => _sellerClientName = value;
        }

        #endregion

        #region CSELLERFAMILY

        private string _sellerFamily;

        public string CSELLERFAMILY
        {
            get => _sellerFamily; set => _sellerFamily = value;
        }

        #endregion

        #region CSELLERBRANCHCODE

        private string _sellerBranchCode;

        public string CSELLERBRANCHCODE
        {
            get => _sellerBranchCode; set => _sellerBranchCode = value;
        }

        #endregion

        #region CSELLERSUBFAMILY

        private string _sellerSubFamily;

        public string CSELLERSUBFAMILY
        {
            get => _sellerSubFamily; set => _sellerSubFamily = value;
        }

        #endregion

        #region CSELLERDEALERCODE

        private string _sellerDealerCode;

        public string CSELLERDEALERCODE
        {
            get => _sellerDealerCode; set => _sellerDealerCode = value;
        }

        #endregion

        #region CSELLERTEAMLEADER

        private string _sellerTeamLeader;

        public string CSELLERTEAMLEADER
        {
            get => _sellerTeamLeader; set => _sellerTeamLeader = value;
        }

        #endregion

        #region CSELLERINTRODUCERCODE

        private string _sellerIntroducerCode;

        public string CSELLERINTRODUCERCODE
        {
            get => _sellerIntroducerCode; set => _sellerIntroducerCode = value;
        }

        #endregion

        #region CSELLERRELATIONSHIPCODE

        private string _sellerRelationshipCode;

        public string CSELLERRELATIONSHIPCODE
        {
            get => _sellerRelationshipCode; set => _sellerRelationshipCode = value;
        }

        #endregion

        #region CSELLERCTCLTERMINALID

        /// <summary>
        /// CSELLERCTCLTERMINALID and CSELLERTERMINAL are two separate strings, and neither is
        /// derived from the other, so both must be set when both are needed.
        /// </summary>
        private string _sellerCtclTerminalId;

        public string CSELLERCTCLTERMINALID
        {
            get => _sellerCtclTerminalId; set => _sellerCtclTerminalId = value;
        }

        #endregion

        #region CSELLERCTCLORDERNUMBER

        /// <summary>
        /// The seller order number is kept apart from the shared CORDERNUMBER. The class never
        /// compares or copies one into the other.
        /// </summary>
        private string _sellerCtclOrderNumber;

        public string CSELLERCTCLORDERNUMBER
        {
            get => _sellerCtclOrderNumber; set => _sellerCtclOrderNumber = value;
        }

        #endregion

        #region CSELLERTERMINAL

        private string _sellerTerminal;

        public string CSELLERTERMINAL
        {
            get => _sellerTerminal; set => _sellerTerminal = value;
        }

        #endregion

        #region NTRANSACTION

        /// <summary>
        /// Held as a double rather than an integer type, so callers comparing it for equality
        /// should expect exact binary values only when whole numbers were stored.
        /// </summary>
        private double _transaction;

        public double NTRANSACTION
        {
            get => _transaction; set => _transaction = value;
        }

        #endregion

        #region CSCRIPCODE

        /// <summary>
        /// CSCRIPCODE and CSCRIPNAME are independent strings. Nothing here ensures the name matches
        /// the code.
        /// </summary>
        private string _scripCode;

        public string CSCRIPCODE
        {
            get => _scripCode; set => _scripCode = value;
        }

        #endregion

        #region NSTRIKEPRICE

        /// <summary>
        /// NSTRIKEPRICE, COPTIONTYPE and DEXPIRYDATE are stored for every record. An unset strike
        /// reads as 0, so zero cannot be told apart from "not provided" by this class alone.
        /// </summary>
        private double _strikePrice;

        public double NSTRIKEPRICE
        {
            get => _strikePrice; set => _strikePrice = value;
        }

        #endregion

        #region COPTIONTYPE

        private string _optionType;

        public string COPTIONTYPE
        {
            get => _optionType; set => _optionType = value;
        }

        #endregion

        #region DEXPIRYDATE

        /// <summary>
        /// A DateTime that was never assigned holds default(DateTime), the same value as
        /// DateTime.MinValue. Code that filters on expiry should treat that value as unset rather
        /// than as a real date.
        /// </summary>
        private DateTime _expiryDate;

        public DateTime DEXPIRYDATE
        {
            get => _expiryDate; set => _expiryDate = value;
        }

        #endregion

        #region NMARKETRATE

        /// <summary>
        /// Stored alongside NMARKETVALUE at the end of the class. No member multiplies the rate by
        /// a quantity, so the two can disagree.
        /// </summary>
        private double _marketRate;

        public double NMARKETRATE
        {
            get => _marketRate; set => _marketRate = value;
        }

        #endregion

        #region CEXCHCODE

        private string _exchCode;

        public string CEXCHCODE
        {
            get => _exchCode; set => _exchCode = value;
        }

        #endregion

        #region CBOOKTYPE

        /// <summary>
        /// CBOOKTYPE, CBOOKTYPECODE and CINTERNALBOOKCODE are three separate strings with no link
        /// enforced between them.
        /// </summary>
        private string _bookType;

        public string CBOOKTYPE
        {
            get => _bookType; set => _bookType = value;
        }

        #endregion

        #region NSETTLEMENT

        /// <summary>
        /// Numeric settlement value stored as double. Any text form would have to be produced by
        /// the caller.
        /// </summary>
        private double _settlement;

        public double NSETTLEMENT
        {
            get => _settlement; set => _settlement = value;
        }

        #endregion

        #region CSCRIPNAME

        private string _scripName;

        public string CSCRIPNAME
        {
            get => _scripName; set => _scripName = value;
        }

        #endregion

        #region CORDERNUMBER

        /// <summary>
        /// The shared CORDERNUMBER and CTRADENUMBER are text, so values with leading zeros are kept
        /// as given and sort in ordinal order, not numeric order.
        /// </summary>
        private string _orderNumber;

        public string CORDERNUMBER
        {
            get => _orderNumber; set => _orderNumber = value;
        }

        #endregion

        #region CTRADENUMBER

        private string _tradeNumber;

        public string CTRADENUMBER
        {
            get => _tradeNumber; set => _tradeNumber = value;
        }

        #endregion

        #region CTRADETIME

        /// <summary>
        /// Trade and order times are plain strings, never parsed here. Sorting them compares text,
        /// so "9:05" sorts after "10:00" unless every writer uses a fixed-width format.
        /// </summary>
        private string _tradeTime;

        public string CTRADETIME
        {
            get => _tradeTime; set => _tradeTime = value;
        }

        #endregion

        #region CORDERTIME

        private string _orderTime;

        public string CORDERTIME
        {
            get => _orderTime; set => _orderTime = value;
        }

        #endregion

        #region CBUYERCODE

        /// <summary>
        /// Starts the buyer-side group that mirrors the seller fields above. Each buyer property is
        /// independent of its seller twin, so a change on one side must be repeated on the other
        /// when both are meant to stay in step.
        /// </summary>
        private string _buyerCode;

        public string CBUYERCODE
        {
            get => _buyerCode; set => _buyerCode = value;
        }

        #endregion

        #region CBUYERCLIENTNAME

        private string _buyerClientName;

        public string CBUYERCLIENTNAME
        {
            get => _buyerClientName; set => _buyerClientName = value;
        }

        #endregion

        #region CBUYERFAMILY

        private string _buyerFamily;

        public string CBUYERFAMILY
        {
            get => _buyerFamily; set => _buyerFamily = value;
        }

        #endregion

        #region CBUYERBRANCHCODE

        private string _buyerBranchCode;

        public string CBUYERBRANCHCODE
        {
            get => _buyerBranchCode; set => _buyerBranchCode = value;
        }

        #endregion

        #region CBUYERSUBFAMILY

        private string _buyerSubFamily;

        public string CBUYERSUBFAMILY
        {
            get => _buyerSubFamily; set => _buyerSubFamily = value;
        }

        #endregion

        #region CBUYERDEALERCODE

        private string _buyerDealerCode;

        public string CBUYERDEALERCODE
        {
            get => _buyerDealerCode; set => _buyerDealerCode = value;
        }

        #endregion

        #region CBUYERTEAMLEADER

        private string _buyerTeamLeader;

        public string CBUYERTEAMLEADER
        {
            get => _buyerTeamLeader; set => _buyerTeamLeader = value;
        }

        #endregion

        #region CBUYERINTRODUCERCODE

        private string _buyerIntroducerCode;

        public string CBUYERINTRODUCERCODE
        {
            get => _buyerIntroducerCode; set => _buyerIntroducerCode = value;
        }

        #endregion

        #region CBUYERRELATIONSHIPCODE

        private string _buyerRelationshipCode;

        public string CBUYERRELATIONSHIPCODE
        {
            get => _buyerRelationshipCode; set => _buyerRelationshipCode = value;
        }

        #endregion

        #region CBUYERCTCLTERMINALID

        private string _buyerCtclTerminalId;

        public string CBUYERCTCLTERMINALID
        {
            get => _buyerCtclTerminalId; set => _buyerCtclTerminalId = value;
        }

        #endregion

        #region CBUYERTERMINAL

        /// <summary>
        /// Here the buyer terminal is declared before the CTCL order number, while the seller block
        /// has the reverse order. Serialization is unaffected because member numbers come from the
        /// sorted names.
        /// </summary>
        private string _buyerTerminal;

        public string CBUYERTERMINAL
        {
            get => _buyerTerminal; set => _buyerTerminal = value;
        }

        #endregion

        #region CBUYERCTCLORDERNUMBER

        private string _buyerCtclOrderNumber;

        public string CBUYERCTCLORDERNUMBER
        {
            get => _buyerCtclOrderNumber; set => _buyerCtclOrderNumber = value;
        }

        #endregion

        #region NBUYQUANTITY

        /// <summary>
        /// Buyer quantity and NSELLQUANTITY are not summed, netted or compared anywhere in this
        /// class.
        /// </summary>
        private double _buyQuantity;

        public double NBUYQUANTITY
        {
            get => _buyQuantity; set => _buyQuantity = value;
        }

        #endregion

        #region NBUYFINAL_RAT1

        private double _buyFinalRate1;

        public double NBUYFINAL_RAT1
        {
            get => _buyFinalRate1; set => _buyFinalRate1 = value;
        }

        #endregion

        #region NBROKERAGE

        /// <summary>
        /// NBROKERAGE, NBROKPERCONTRACT and NVALUEBROKERAGE are three stored doubles with no
        /// formula between them. Setting one leaves the others unchanged.
        /// </summary>
        private double _brokerage;

        public double NBROKERAGE
        {
            get => _brokerage; set => _brokerage = value;
        }

        #endregion

        #region NBROKPERCONTRACT

        private double _brokPerContract;

        public double NBROKPERCONTRACT
        {
            get => _brokPerContract; set => _brokPerContract = value;
        }

        #endregion

        #region NVALUEBROKERAGE

        private double _valueBrokerage;

        public double NVALUEBROKERAGE
        {
            get => _valueBrokerage; set => _valueBrokerage = value;
        }

        #endregion

        #region CSAUDATYPE

        /// <summary>
        /// Free-form string. No set of allowed values is checked here.
        /// </summary>
        private string _saudaType;

        public string CSAUDATYPE
        {
            get => _saudaType; set => _saudaType = value;
        }

        #endregion

        #region NBUYINDICATOR

        /// <summary>
        /// NBUYINDICATOR and NSELLINDICATOR are doubles, not booleans. Any value is accepted, and
        /// nothing prevents both from being non-zero at once or from disagreeing with CBUYSELL.
        /// </summary>
        private double _buyIndicator;

        public double NBUYINDICATOR
        {
            get => _buyIndicator; set => _buyIndicator = value;
        }

        #endregion

        #region NSELLINDICATOR

        private double _sellIndicator;

        public double NSELLINDICATOR
        {
            get => _sellIndicator; set => _sellIndicator = value;
        }

        #endregion

        #region CSELLERREGIONCODE

        /// <summary>
        /// Starts the seller hierarchy group, mostly code and name pairs for region, zone, branch
        /// and management levels. Each pair is two unrelated setters, so updating a code without
        /// its name leaves a mismatched pair.
        /// </summary>
        private string _sellerRegionCode;

        public string CSELLERREGIONCODE
        {
            get => _sellerRegionCode; set => _sellerRegionCode = value;
        }

        #endregion

        #region CSELLERREGIONNAME

        private string _sellerRegionName;

        public string CSELLERREGIONNAME
        {
            get => _sellerRegionName; set => _sellerRegionName = value;
        }

        #endregion

        #region CSELLERZONALCODE

        private string _sellerZonalCode;

        public string CSELLERZONALCODE
        {
            get => _sellerZonalCode; set => _sellerZonalCode = value;
        }

        #endregion

        #region CSELLERZONALNAME

        private string _sellerZonalName;

        public string CSELLERZONALNAME
        {
            get => _sellerZonalName; set => _sellerZonalName = value;
        }

        #endregion

        #region CSELLERBRANCHNAME

        private string _sellerBranchName;

        public string CSELLERBRANCHNAME
        {
            get => _sellerBranchName; set => _sellerBranchName = value;
        }

        #endregion

        #region CSELLERFAMILYNAME

        private string _sellerFamilyName;

        public string CSELLERFAMILYNAME
        {
            get => _sellerFamilyName; set => _sellerFamilyName = value;
        }

        #endregion

        #region CSELLERSUBFAMILYNAME

        private string _sellerSubFamilyName;

        public string CSELLERSUBFAMILYNAME
        {
            get => _sellerSubFamilyName; set => _sellerSubFamilyName = value;
        }

        #endregion

        #region CSELLERDEALERNAME

        private string _sellerDealerName;

        public string CSELLERDEALERNAME
        {
            get => _sellerDealerName; set => _sellerDealerName = value;
        }

        #endregion

        #region CSELLERTEAMLEADERNAME

        private string _sellerTeamLeaderName;

        public string CSELLERTEAMLEADERNAME
        {
            get => _sellerTeamLeaderName; set => _sellerTeamLeaderName = value;
        }

        #endregion

        #region CSELLERINTRODUCERNAME

        private string _sellerIntroducerName;

        public string CSELLERINTRODUCERNAME
        {
            get => _sellerIntroducerName; set => _sellerIntroducerName = value;
        }

        #endregion

        #region CSELLERRELATIONSHIPNAME

        private string _sellerRelationshipName;

        public string CSELLERRELATIONSHIPNAME
        {
            get => _sellerRelationshipName; set => _sellerRelationshipName = value;
        }

        #endregion

        #region CSELLERNATIONALHEADCODE

        /// <summary>
        /// The head and manager pairs that follow repeat the same code and name pattern. None of
        /// these is filled from the others or from CSELLERBRANCHCODE.
        /// </summary>
        private string _sellerNationalHeadCode;

        public string CSELLERNATIONALHEADCODE
        {
            get => _sellerNationalHeadCode; set => _sellerNationalHeadCode = value;
        }

        #endregion

        #region CSELLERNATIONALHEADNAME

        private string _sellerNationalHeadName;

        public string CSELLERNATIONALHEADNAME
        {
            get => _sellerNationalHeadName; set => _sellerNationalHeadName = value;
        }

        #endregion

        #region CSELLERREGIONALHEADCODE

        private string _sellerRegionalHeadCode;

        public string CSELLERREGIONALHEADCODE
        {
            get => _sellerRegionalHeadCode; set => _sellerRegionalHeadCode = value;
        }

        #endregion

        #region CSELLERREGIONALHEADNAME

        private string _sellerRegionalHeadName;

        public string CSELLERREGIONALHEADNAME
        {
            get => _sellerRegionalHeadName; set => _sellerRegionalHeadName = value;
        }

        #endregion

        #region CSELLERREGIONALMANAGERCODE

        private string _sellerRegionalManagerCode;

        public string CSELLERREGIONALMANAGERCODE
        {
            get => _sellerRegionalManagerCode; set => _sellerRegionalManagerCode = value;
        }

        #endregion

        #region CSELLERREGIONALMANAGERNAME

        private string _sellerRegionalManagerName;

        public string CSELLERREGIONALMANAGERNAME
        {
            get => _sellerRegionalManagerName; set => _sellerRegionalManagerName = value;
        }

        #endregion

        #region CSELLERAREAMANAGERCODE

        private string _sellerAreaManagerCode;

        public string CSELLERAREAMANAGERCODE
        {
            get => _sellerAreaManagerCode; set => _sellerAreaManagerCode = value;
        }

        #endregion

        #region CSELLERAREAMANAGERNAME

        private string _sellerAreaManagerName;

        public string CSELLERAREAMANAGERNAME
        {
            get => _sellerAreaManagerName; set => _sellerAreaManagerName = value;
        }

        #endregion

        #region CSELLERBRANCHMANAGERCODE

        private string _sellerBranchManagerCode;

        public string CSELLERBRANCHMANAGERCODE
        {
            get => _sellerBranchManagerCode; set => _sellerBranchManagerCode = value;
        }

        #endregion

        #region CSELLERBRANCHMANAGERNAME

        private string _sellerBranchManagerName;

        public string CSELLERBRANCHMANAGERNAME
        {
            get => _sellerBranchManagerName; set => _sellerBranchManagerName = value;
        }

        #endregion

        #region CSELLERCLUSTERHEADCODE

        private string _sellerClusterHeadCode;

        public string CSELLERCLUSTERHEADCODE
        {
            get => _sellerClusterHeadCode; set => _sellerClusterHeadCode = value;
        }

        #endregion

        #region CSELLERCLUSTERHEADNAME

        private string _sellerClusterHeadName;

        public string CSELLERCLUSTERHEADNAME
        {
            get => _sellerClusterHeadName; set => _sellerClusterHeadName = value;
        }

        #endregion

        #region CSELLERTEAMMANAGERCODE

        private string _sellerTeamManagerCode;

        public string CSELLERTEAMMANAGERCODE
        {
            get => _sellerTeamManagerCode; set => _sellerTeamManagerCode = value;
        }

        #endregion

        #region CSELLERTEAMMANAGERNAME

        private string _sellerTeamManagerName;

        public string CSELLERTEAMMANAGERNAME
        {
            get => _sellerTeamManagerName; set => _sellerTeamManagerName = value;
        }

        #endregion

        #region CSELLERSPECIALIND

        /// <summary>
        /// Seller special indicator, stored as text. Its buyer twin is CBUYERSPECIALIND near the
        /// end.
        /// </summary>
        private string _sellerSpecialInd;

        public string CSELLERSPECIALIND
        {
            get => _sellerSpecialInd; set => _sellerSpecialInd = value;
        }

        #endregion

        #region CBUYSELL

        /// <summary>
        /// Direction as text, independent of the numeric buy and sell indicators above. A caller
        /// may set one without the others.
        /// </summary>
        private string _buySell;

        public string CBUYSELL
        {
            get => _buySell; set => _buySell = value;
        }

        #endregion

        #region CMULTIPLIER

        /// <summary>
        /// The multiplier is a string, unlike the numeric scaling fields that follow. It must be
        /// parsed before use in arithmetic, and the result of parsing depends on the culture the
        /// caller uses for the decimal separator.
        /// </summary>
        private string _multiplier;

        public string CMULTIPLIER
        {
            get => _multiplier; set => _multiplier = value;
        }

        #endregion

        #region CBOOKTYPECODE

        private string _bookTypeCode;

        public string CBOOKTYPECODE
        {
            get => _bookTypeCode; set => _bookTypeCode = value;
        }

        #endregion

        #region NBASEUNIT

        /// <summary>
        /// NBASEUNIT and NTRADEABLELOT default to 0 when unset. Code that divides a quantity by
        /// either one gets Infinity or NaN from double arithmetic rather than an exception: 10.0 /
        /// 0.0 is positive infinity and 0.0 / 0.0 is NaN.
        /// </summary>
        private double _baseUnit;

        public double NBASEUNIT
        {
            get => _baseUnit; set => _baseUnit = value;
        }

        #endregion

        #region CUNITOFMEASUREMENT

        /// <summary>
        /// Units of measurement and trading are stored as text, with no conversion between them or
        /// against NBASEUNIT.
        /// </summary>
        private string _unitOfMeasurement;

        public string CUNITOFMEASUREMENT
        {
            get => _unitOfMeasurement; set => _unitOfMeasurement = value;
        }

        #endregion

        #region CUNITOFTRADING

        private string _unitOfTrading;

        public string CUNITOFTRADING
        {
            get => _unitOfTrading; set => _unitOfTrading = value;
        }

        #endregion

        #region NTRADEABLELOT

        private double _tradeableLot;

        public double NTRADEABLELOT
        {
            get => _tradeableLot; set => _tradeableLot = value;
        }

        #endregion

        #region NPRICENUMERATOR

        /// <summary>
        /// NPRICENUMERATOR and NPRICEDENOMINATOR are stored separately, and the class never forms
        /// their ratio. A denominator left at its default of 0 is accepted as is, so a caller
        /// computing numerator / denominator must check for zero to avoid Infinity or NaN.
        /// </summary>
        private double _priceNumerator;

        public double NPRICENUMERATOR
        {
            get => _priceNumerator; set => _priceNumerator = value;
        }

        #endregion

        #region NPRICEDENOMINATOR

        private double _priceDenominator;

        public double NPRICEDENOMINATOR
        {
            get => _priceDenominator; set => _priceDenominator = value;
        }

        #endregion

        #region NGENERALNUMERATOR

        /// <summary>
        /// Same handling as the price pair: two independent doubles, each 0 until set, with no
        /// ratio computed or zero check made here.
        /// </summary>
        private double _generalNumerator;

        public double NGENERALNUMERATOR
        {
            get => _generalNumerator; set => _generalNumerator = value;
        }

        #endregion

        #region NGENERALDENOMINATOR

        private double _generalDenominator;

        public double NGENERALDENOMINATOR
        {
            get => _generalDenominator; set => _generalDenominator = value;
        }

        #endregion

        #region CINTERNALBOOKCODE

        /// <summary>
        /// Internal book code, kept separate from CBOOKTYPE and CBOOKTYPECODE.
        /// </summary>
        private string _internalBookCode;

        public string CINTERNALBOOKCODE
        {
            get => _internalBookCode; set => _internalBookCode = value;
        }

        #endregion

        #region CBUYERREGIONCODE

        /// <summary>
        /// The buyer hierarchy fields are declared after the shared unit and price fields instead
        /// of straight after the other buyer fields. Because member numbers come from the sorted
        /// names, moving these declarations does not change the serialized form.
        /// </summary>
        private string _buyerRegionCode;

        public string CBUYERREGIONCODE
        {
            get => _buyerRegionCode; set => _buyerRegionCode = value;
        }

        #endregion

        #region CBUYERREGIONNAME

        private string _buyerRegionName;

        public string CBUYERREGIONNAME
        {
            get => _buyerRegionName; set => _buyerRegionName = value;
        }

        #endregion

        #region CBUYERZONALCODE

        private string _buyerZonalCode;

        public string CBUYERZONALCODE
        {
            get => _buyerZonalCode; set => _buyerZonalCode = value;
        }

        #endregion

        #region CBUYERZONALNAME

        private string _buyerZonalName;

        public string CBUYERZONALNAME
        {
            get => _buyerZonalName; set => _buyerZonalName = value;
        }

        #endregion

        #region CBUYERBRANCHNAME

        private string _buyerBranchName;

        public string CBUYERBRANCHNAME
        {
            get => _buyerBranchName; set => _buyerBranchName = value;
        }

        #endregion

        #region CBUYERFAMILYNAME

        private string _buyerFamilyName;

        public string CBUYERFAMILYNAME
        {
            get => _buyerFamilyName; set => _buyerFamilyName = value;
        }

        #endregion

        #region CBUYERSUBFAMILYNAME

        private string _buyerSubFamilyName;

        public string CBUYERSUBFAMILYNAME
        {
            get => _buyerSubFamilyName; set => _buyerSubFamilyName = value;
        }

        #endregion

        #region CBUYERDEALERNAME

        private string _buyerDealerName;

        public string CBUYERDEALERNAME
        {
            get => _buyerDealerName; set => _buyerDealerName = value;
        }

        #endregion

        #region CBUYERTEAMLEADERNAME

        private string _buyerTeamLeaderName;

        public string CBUYERTEAMLEADERNAME
        {
            get => _buyerTeamLeaderName; set => _buyerTeamLeaderName = value;
        }

        #endregion

        #region CBUYERINTRODUCERNAME

        private string _buyerIntroducerName;

        public string CBUYERINTRODUCERNAME
        {
            get => _buyerIntroducerName; set => _buyerIntroducerName = value;
        }

        #endregion

        #region CBUYERRELATIONSHIPNAME

        private string _buyerRelationshipName;

        public string CBUYERRELATIONSHIPNAME
        {
            get => _buyerRelationshipName; set => _buyerRelationshipName = value;
        }

        #endregion

        #region CBUYERNATIONALHEADCODE

        /// <summary>
        /// The buyer head and manager code and name pairs repeat the seller pattern, and each
        /// property is set on its own.
        /// </summary>
        private string _buyerNationalHeadCode;

        public string CBUYERNATIONALHEADCODE
        {
            get => _buyerNationalHeadCode; set => _buyerNationalHeadCode = value;
        }

        #endregion

        #region CBUYERNATIONALHEADNAME

        private string _buyerNationalHeadName;

        public string CBUYERNATIONALHEADNAME
        {
            get => _buyerNationalHeadName; set => _buyerNationalHeadName = value;
        }

        #endregion

        #region CBUYERREGIONALHEADCODE

        private string _buyerRegionalHeadCode;

        public string CBUYERREGIONALHEADCODE
        {
            get => _buyerRegionalHeadCode; set => _buyerRegionalHeadCode = value;
        }

        #endregion

        #region CBUYERREGIONALHEADNAME

        private string _buyerRegionalHeadName;

        public string CBUYERREGIONALHEADNAME
        {
            get => _buyerRegionalHeadName; set => _buyerRegionalHeadName = value;
        }

        #endregion

        #region CBUYERREGIONALMANAGERCODE

        private string _buyerRegionalManagerCode;

        public string CBUYERREGIONALMANAGERCODE
        {
            get => _buyerRegionalManagerCode; set => _buyerRegionalManagerCode = value;
        }

        #endregion

        #region CBUYERREGIONALMANAGERNAME

        private string _buyerRegionalManagerName;

        public string CBUYERREGIONALMANAGERNAME
        {
            get => _buyerRegionalManagerName; set => _buyerRegionalManagerName = value;
        }

        #endregion

        #region CBUYERAREAMANAGERCODE

        private string _buyerAreaManagerCode;

        public string CBUYERAREAMANAGERCODE
        {
            get => _buyerAreaManagerCode; set => _buyerAreaManagerCode = value;
        }

        #endregion

        #region CBUYERAREAMANAGERNAME

        private string _buyerAreaManagerName;

        public string CBUYERAREAMANAGERNAME
        {
            get => _buyerAreaManagerName; set => _buyerAreaManagerName = value;
        }

        #endregion

        #region CBUYERBRANCHMANAGERCODE

        private string _buyerBranchManagerCode;

        public string CBUYERBRANCHMANAGERCODE
        {
            get => _buyerBranchManagerCode; set => _buyerBranchManagerCode = value;
        }

        #endregion

        #region CBUYERBRANCHMANAGERNAME

        private string _buyerBranchManagerName;

        public string CBUYERBRANCHMANAGERNAME
        {
            get => _buyerBranchManagerName; set => _buyerBranchManagerName = value;
        }

        #endregion

        #region CBUYERCLUSTERHEADCODE

        private string _buyerClusterHeadCode;

        public string CBUYERCLUSTERHEADCODE
        {
            get => _buyerClusterHeadCode; set => _buyerClusterHeadCode = value;
        }

        #endregion

        #region CBUYERCLUSTERHEADNAME

        private string _buyerClusterHeadName;

        public string CBUYERCLUSTERHEADNAME
        {
            get => _buyerClusterHeadName; set => _buyerClusterHeadName = value;
        }

        #endregion

        #region CBUYERTEAMMANAGERCODE

        private string _buyerTeamManagerCode;

        public string CBUYERTEAMMANAGERCODE
        {
            get => _buyerTeamManagerCode; set => _buyerTeamManagerCode = value;
        }

        #endregion

        #region CBUYERTEAMMANAGERNAME

        private string _buyerTeamManagerName;

        public string CBUYERTEAMMANAGERNAME
        {
            get => _buyerTeamManagerName; set => _buyerTeamManagerName = value;
        }

        #endregion

        #region CBUYERSPECIALIND

        /// <summary>
        /// Buyer twin of CSELLERSPECIALIND. The two are not compared or synchronized.
        /// </summary>
        private string _buyerSpecialInd;

        public string CBUYERSPECIALIND
        {
            get => _buyerSpecialInd; set => _buyerSpecialInd = value;
        }

        #endregion

        #region COPERATION

        /// <summary>
        /// Operation text stored as given. No allowed values are checked and no other member reacts
        /// to it.
        /// </summary>
        private string _operation;

        public string COPERATION
        {
            get => _operation; set => _operation = value;
        }

        #endregion

        #region NMARKETVALUE

        /// <summary>
        /// Market value is stored, not computed. A rate of 100 and a quantity of 5 do not produce
        /// 500 here unless the caller assigns that value.
        /// </summary>
        private double _marketValue;

        public double NMARKETVALUE
        {
            get => _marketValue; set => _marketValue = value;
        }

        #endregion
    }
}
