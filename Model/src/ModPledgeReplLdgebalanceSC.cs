/*
 * Holds one flat record of pledge, repledge and margin-trading holdings for a client and scrip,
 * with the organisational hierarchy above the client, so it can be carried through protobuf-net
 * serialization. Each public property reads and writes a private field directly, and the class
 * performs no calculation, validation or defaulting of its own. The serializer builds its contract
 * from the public properties. Instances can therefore be filled in any order, and the only rules
 * are the layout rules implied by the attribute on the class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// ImplicitFields.AllPublic makes protobuf-net serialize every public field and property,
    /// giving them tags in alphabetical order by member name, starting at 1. The private fields
    /// below are not serialized directly, so renaming one of them leaves the wire format alone.
    /// Renaming, adding or removing a property shifts the tags of every property that sorts after
    /// it. For example, CAREAMANAGERCODE gets tag 1, CAREAMANAGERNAME gets tag 2 and CBOOKTYPE gets
    /// tag 3. Adding a property named CACCOUNT would move all three up by one, and data written
    /// before the change would no longer read back correctly.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ModPledgeReplLdgebalanceSC
    {

        /// <summary>
        /// Backing storage for the properties, in the same order as the properties further down.
        /// These fields only hold values: the serializer reaches them through the public properties
        /// and never through the fields themselves.
        /// </summary>
        string clientCode;
        string clientName;
        string scripCode;
        string scripName;
        string termCode;
        string family;
        string subCode;
        string branchCode;
        string subFamily;
        string dealerCode;
        string teamLeader;
        string introducerCode;
        string relationshipCode;
        string regionCode;
        string regionName;
        string zonalCode;
        string zonalName;
        string branchName;
        string familyName;
        string subFamilyName;
        string dealerName;
        string teamLeaderName;
        string introducerName;
        string relationshipName;
        /// <summary>
        /// Code and name pairs for each level of the reporting hierarchy are stored as independent
        /// strings. Nothing keeps a code consistent with its matching name, so a caller that
        /// changes one must also set the other.
        /// </summary>
        string nationalHeadCode;
        string nationalHeadName;
        string regionalHeadCode;
        string regionalHeadName;
        string regionalManagerCode;
        string regionalManagerName;
        string areaManagerCode;
        string areaManagerName;
        string branchManagerCode;
        string branchManagerName;
        string clusterHeadCode;
        string clusterHeadName;
        string teamManagerCode;
        string teamManagerName;
        string isinCode;
        string prfNumber;
        /// <summary>
        /// Quantities are stored as double rather than an integer type. Fractional values, negative
        /// values and NaN are kept exactly as assigned, because no property checks its range.
        /// </summary>
        double dpTransacitonNo;
        /// <summary>
        /// The requested, accepted, returned and balance figures for plain pledge, repledge and
        /// SEBI MTF are separate fields. The class never derives one from another. A balance is
        /// therefore whatever the producer wrote, even if it differs from accepted minus returned.
        /// </summary>
        double requestedQty;
        double acceptedQty;
        double returnedQty;
        double balanceQty;
        double repledgeRequestedQty;
        double repledgeAcceptedQty;
        double repledgeReturnedQty;
        double repledgeBalanceQty;
        double marginQty;
        double finalBalance;
        double ccQty;
        double ccOurBalance;
        /// <summary>
        /// Dates are held as plain DateTime values with no conversion. An unset date stays at
        /// DateTime.MinValue rather than null, because the type is not nullable.
        /// </summary>
        System.DateTime requestDate;
        System.DateTime entryDoneDate;
        string recordType;
        double dpTransctionNo;
        string status;
        /// <summary>
        /// Flags such as the OTP, SMS and indicator settings are kept as strings, so the class
        /// places no limit on which values are allowed. Any comparison against these flags has to
        /// agree with whatever text the producer writes.
        /// </summary>
        string otpRequired;
        string mobile;
        string sendSms;
        string indicator;
        double nValue;
        string smsMessage;
        string entryDoneAt;
        string machineIp;
        string userName;
        /// <summary>
        /// The pledgor and pledgee depository identifiers and codes are four separate strings with
        /// no link between them. Each one must be set on its own.
        /// </summary>
        string pledgorDpId;
        string pledgorDpCode;
        string pledgeeDpId;
        string pledgeeDpCode;
        string pledgeDpCode;
        double sebiMtfRequestedQty;
        double sebiMtfAcceptedQty;
        double sebiMtfReturnedQty;
        double sebiMtfBalanceQty;
        string dpId;
        string dpCode;
        /// <summary>
        /// This block of monetary values mirrors the quantity fields above, covering accepted,
        /// returned and balance values for each pledge kind. They are independent stored numbers:
        /// changing a quantity does not recompute its value, and changing a value does not
        /// recompute its quantity.
        /// </summary>
        double earmarkQuantity;
        double reqBalance;
        double acceptedValue;
        double returnedValue;
        double balanceValue;
        double repledgeAcceptedValue;
        double repledgeReturnedValue;
        double repledgeBalanceValue;
        double sebiMtfAcceptedValue;
        double sebiMtfReturnedValue;
        double sebiMtfBalanceValue;
        double finalValue;
        double overallPledge;
        double pledgeDifference;
        /// <summary>
        /// The exchange and internal valuation factors are stored as given. Nothing in the class
        /// applies them to the balance values, so any value after a haircut must be computed and
        /// assigned by the caller.
        /// </summary>
        double exchValFactor;
        double valFactor;
        /// <summary>
        /// The AtVar figures are stored alongside the plain balance values rather than derived from
        /// them. A record can therefore carry both figures, and they need not agree.
        /// </summary>
        double balanceValueAtVar;
        double repledgeBalanceValueAtVar;
        double sebiMtfBalanceValueAtVar;
        double finalValueAtVar;
        /// <summary>
        /// This confirmation marker is a double, while the OTP-required marker above it is a
        /// string. Code comparing the two has to convert between the representations.
        /// </summary>
        double otpConfirmed;
        double asPerDpQty;
        double dpOurBalance;
        double marketRate;
        System.DateTime executionDate;
        string exchCode;
        string bookType;
        double valLan;

        /// <summary>
        /// Every property name has a prefix that matches its type. A C prefix is always a string,
        /// an N prefix is always a double and a D prefix is always a DateTime. A new property
        /// should follow the same pattern, keeping in mind that its name also decides its protobuf
        /// tag.
        /// </summary>
        public string CCLIENTCODE { get { return clientCode; } set { clientCode = value; } }
        public string CCLIENTNAME { get { return clientName; } set { clientName = value; } }
        public string CSCRIPCODE { get { return scripCode; } set { scripCode = value; } }
        public string CSCRIPNAME { get { return scripName; } set { scripName = value; } }
        public string CTERMCODE { get { return termCode; } set { termCode = value; } }
        public string CFAMILY { get { return family; } set { family = value; } }
        public string CSUBCODE { get { return subCode; } set { subCode = value; } }
        public string CBRANCHCODE { get { return branchCode; } set { branchCode = value; } }
        public string CSUBFAMILY { get { return subFamily; } set { subFamily = value; } }
        public string CDEALERCODE { get { return dealerCode; } set { dealerCode = value; } }
        public string CTEAMLEADER { get { return teamLeader; } set { teamLeader = value; } }
        public string CINTRODUCERCODE { get { return introducerCode; } set { introducerCode = value; } }
        public string CRELATIONSHIPCODE { get { return relationshipCode; } set { relationshipCode = value; } }
        public string CREGIONCODE { get { return regionCode; } set { regionCode = value; } }
        public string CREGIONNAME { get { return regionName; } set { regionName = value; } }
        public string CZONALCODE { get { return zonalCode; } set { zonalCode = value; } }
        public string CZONALNAME { get { return zonalName; } set { zonalName = value; } }
        public string CBRANCHNAME { get { return branchName; } set { branchName = value; } }
        public string CFAMILYNAME { get { return familyName; } set { familyName = value; } }
        public string CSUBFAMILYNAME { get { return subFamilyName; } set { subFamilyName = value; } }
        public string CDEALERNAME { get { return dealerName; } set { dealerName = value; } }
        public string CTEAMLEADERNAME { get { return teamLeaderName; } set { teamLeaderName = value; } }
        public string CINTRODUCERNAME { get { return introducerName; } set { introducerName = value; } }
        public string CRELATIONSHIPNAME { get { return relationshipName; } set { relationshipName = value; } }
        public string CNATIONALHEADCODE { get { return nationalHeadCode; } set { nationalHeadCode = value; } }
        public string CNATIONALHEADNAME { get { return nationalHeadName; } set { nationalHeadName = value; } }
        public string CREGIONALHEADCODE { get { return regionalHeadCode; } set { regionalHeadCode = value; } }
        public string CREGIONALHEADNAME { get { return regionalHeadName; } set { regionalHeadName = value; } }
        public string CREGIONALMANAGERCODE { get { return regionalManagerCode; } set { regionalManagerCode = value; } }
        public string CREGIONALMANAGERNAME { get { return regionalManagerName; } set { regionalManagerName = value; } }
        public string CAREAMANAGERCODE { get { return areaManagerCode; } set { areaManagerCode = value; } }
        public string CAREAMANAGERNAME { get { return areaManagerName; } set { areaManagerName = value; } }
        public string CBRANCHMANAGERCODE { get { return branchManagerCode; } set { branchManagerCode = value; } }
        public string CBRANCHMANAGERNAME { get { return branchManagerName; } set { branchManagerName = value; } }
        public string CCLUSTERHEADCODE { get { return clusterHeadCode; } set { clusterHeadCode = value; } }
        public string CCLUSTERHEADNAME { get { return clusterHeadName; } set { clusterHeadName = value; } }
        public string CTEAMMANAGERCODE { get { return teamManagerCode; } set { teamManagerCode = value; } }
        public string CTEAMMANAGERNAME { get { return teamManagerName; } set { teamManagerName = value; } }
        public string CISINCODE { get { return isinCode; } set { isinCode = value; } }
        public string CPRFNUMBER { get { return prfNumber; } set { prfNumber = value; } }
        public double NDPTRANSACITONNO { get { return dpTransacitonNo; } set { dpTransacitonNo = value; } }
        public double NREQUESTEDQTY { get { return requestedQty; } set { requestedQty = value; } }
        public double NACCEPTEDQTY { get { return acceptedQty; } set { acceptedQty = value; } }
        public double NRETURNEDQTY { get { return returnedQty; } set { returnedQty = value; } }
        public double NBALANCEQTY { get { return balanceQty; } set { balanceQty = value; } }
        public double NREPLEDGEREQUESTEDQTY { get { return repledgeRequestedQty; } set { repledgeRequestedQty = value; } }
        public double NREPLEDGEACCEPTEDQTY { get { return repledgeAcceptedQty; } set { repledgeAcceptedQty = value; } }
        public double NREPLEDGERETURNEDQTY { get { return repledgeReturnedQty; } set { repledgeReturnedQty = value; } }
        public double NREPLEDGEBALANCEQTY { get { return repledgeBalanceQty; } set { repledgeBalanceQty = value; } }
        public double NMARGINQTY { get { return marginQty; } set { marginQty = value; } }
        public double NFINALBALANCE { get { return finalBalance; } set { finalBalance = value; } }
        public double NCCQTY { get { return ccQty; } set { ccQty = value; } }
        public double NCCOURBALANCE { get { return ccOurBalance; } set { ccOurBalance = value; } }
        /// <summary>
        /// The date properties return and store the field value unchanged. Any time zone or Kind
        /// handling is left to the code that fills or reads them.
        /// </summary>
        public System.DateTime DREQUESTDATE { get { return requestDate; } set { requestDate = value; } }
        public System.DateTime DENTRYDONEDATE { get { return entryDoneDate; } set { entryDoneDate = value; } }
        public string CRECORDTYPE { get { return recordType; } set { recordType = value; } }
        public double NDPTRANSCTIONNO { get { return dpTransctionNo; } set { dpTransctionNo = value; } }
        public string CSTATUS { get { return status; } set { status = value; } }
        public string COTPREQUIRED { get { return otpRequired; } set { otpRequired = value; } }
        public string CMOBILE { get { return mobile; } set { mobile = value; } }
        public string CSENDSMS { get { return sendSms; } set { sendSms = value; } }
        public string CINDICATOR { get { return indicator; } set { indicator = value; } }
        public double NVALUE { get { return nValue; } set { nValue = value; } }
        public string CSMSMESSAGE { get { return smsMessage; } set { smsMessage = value; } }
        public string CENTRYDONEAT { get { return entryDoneAt; } set { entryDoneAt = value; } }
        public string CMACHINEIP { get { return machineIp; } set { machineIp = value; } }
        public string CUSERNAME { get { return userName; } set { userName = value; } }
        /// <summary>
        /// These properties only pass values through to the depository identity fields. Setting one
        /// never clears or fills any of the others.
        /// </summary>
        public string CPLEDGORDPID { get { return pledgorDpId; } set { pledgorDpId = value; } }
        public string CPLEDGORDPCODE { get { return pledgorDpCode; } set { pledgorDpCode = value; } }
        public string CPLEDGEEDPID { get { return pledgeeDpId; } set { pledgeeDpId = value; } }
        public string CPLEDGEEDPCODE { get { return pledgeeDpCode; } set { pledgeeDpCode = value; } }
        public string CPLEDGEDPCODE { get { return pledgeDpCode; } set { pledgeDpCode = value; } }
        public double NSEBIMTFREQUESTEDQTY { get { return sebiMtfRequestedQty; } set { sebiMtfRequestedQty = value; } }
        public double NSEBIMTFACCEPTEDQTY { get { return sebiMtfAcceptedQty; } set { sebiMtfAcceptedQty = value; } }
        public double NSEBIMTFRETURNEDQTY { get { return sebiMtfReturnedQty; } set { sebiMtfReturnedQty = value; } }
        public double NSEBIMTFBALANCEQTY { get { return sebiMtfBalanceQty; } set { sebiMtfBalanceQty = value; } }
        public string CDPID { get { return dpId; } set { dpId = value; } }
        public string CDPCODE { get { return dpCode; } set { dpCode = value; } }
        /// <summary>
        /// The earmark quantity and the requested balance are independent fields, and no property
        /// keeps a relationship between them.
        /// </summary>
        public double NEARMARKQUANTITY { get { return earmarkQuantity; } set { earmarkQuantity = value; } }
        public double NREQBALANCE { get { return reqBalance; } set { reqBalance = value; } }
        public double NACCEPTEDVALUE { get { return acceptedValue; } set { acceptedValue = value; } }
        public double NRETURNEDVALUE { get { return returnedValue; } set { returnedValue = value; } }
        public double NBALANCEVALUE { get { return balanceValue; } set { balanceValue = value; } }
        public double NREPLEDGEACCEPTEDVALUE { get { return repledgeAcceptedValue; } set { repledgeAcceptedValue = value; } }
        public double NREPLEDGERETURNEDVALUE { get { return repledgeReturnedValue; } set { repledgeReturnedValue = value; } }
        public double NREPLEDGEBALANCEVALUE { get { return repledgeBalanceValue; } set { repledgeBalanceValue = value; } }
        public double NSEBIMTFACCEPTEDVALUE { get { return sebiMtfAcceptedValue; } set { sebiMtfAcceptedValue = value; } }
        public double NSEBIMTFRETURNEDVALUE { get { return sebiMtfReturnedValue; } set { sebiMtfReturnedValue = value; } }
        public double NSEBIMTFBALANCEVALUE { get { return sebiMtfBalanceValue; } set { sebiMtfBalanceValue = value; } }
        public double NFINALVALUE { get { return finalValue; } set { finalValue = value; } }
        public double NOVERALLPLEDGE { get { return overallPledge; } set { overallPledge = value; } }
        public double NPLEDGEDIFFERENCE { get { return pledgeDifference; } set { pledgeDifference = value; } }
        public double NEXCHVALFACTOR { get { return exchValFactor; } set { exchValFactor = value; } }
        public double NVALFACTOR { get { return valFactor; } set { valFactor = value; } }
        /// <summary>
        /// The AtVar properties are plain accessors, like all the others. Assigning one does not
        /// update NBALANCEVALUE, NFINALVALUE or the matching repledge and SEBI MTF values.
        /// </summary>
        public double NBALANCEVALUEATVAR { get { return balanceValueAtVar; } set { balanceValueAtVar = value; } }
        public double NREPLEDGEBALANCEVALUEATVAR { get { return repledgeBalanceValueAtVar; } set { repledgeBalanceValueAtVar = value; } }
        public double NSEBIMTFBALANCEVALUEATVAR { get { return sebiMtfBalanceValueAtVar; } set { sebiMtfBalanceValueAtVar = value; } }
        public double NFINALVALUEATVAR { get { return finalValueAtVar; } set { finalValueAtVar = value; } }
        public double NOTPCONFIRMED { get { return otpConfirmed; } set { otpConfirmed = value; } }
        public double NASPERDPQTY { get { return asPerDpQty; } set { asPerDpQty = value; } }
        public double NDPOURBALANCE { get { return dpOurBalance; } set { dpOurBalance = value; } }
        public double NMARKETRATE { get { return marketRate; } set { marketRate = value; } }
        /// <summary>
        /// The execution date defaults to DateTime.MinValue when it is never set, in the same way
        /// as the request and entry dates.
        /// </summary>
        public System.DateTime DEXECUTIONDATE { get { return executionDate; } set { executionDate = value; } }
        public string CEXCHCODE { get { return exchCode; } set { exchCode = value; } }
        public string CBOOKTYPE { get { return bookType; } set { bookType = value; } }
        /// <summary>
        /// Last property in the class. Because tags follow alphabetical order and not the order
        /// properties appear in the source, a property added here still takes the tag its name
        /// sorts to, not the next number after the existing ones.
        /// </summary>
        public double NVALLAN { get { return valLan; } set { valLan = value; } }
    }

}
