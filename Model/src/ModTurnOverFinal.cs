/*
 * Holds one flat record of turnover and brokerage figures: twelve string codes and fourteen double
 * amounts, rates and differences. Each value sits behind a public property that reads and writes a
 * private backing field with no checks, so nulls, negatives and repeated sets are stored exactly
 * as given. No member computes or relates one value to another; every figure is filled in from
 * outside. The record is serialized with protobuf-net, and ModelBase receives this class as its
 * own type argument.
 */
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// AllPublic makes protobuf-net serialize every public field and property, here the 26
    /// properties. It numbers them from 1 in alphabetical order of member name, so adding or
    /// renaming a property can shift the tags of the others, and previously serialized data would
    /// then be read into the wrong members.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ModTurnOverFinal:ModelBase<ModTurnOverFinal>
    {
        /// <summary>
        /// Backing fields are private so that only the matching properties are serialized; making
        /// one public would make AllPublic serialize it as well.
        /// </summary>
        string clientCode;
        public string CCLIENTCODE
        {
            get { return clientCode; }
            set
            {
                clientCode = value;
            }
        }
        string clientName;
        public string CCLIENTNAME
        {
            get { return clientName; }
            set
            {
                clientName = value;
            }
        }
        string dealerCode;
        public string CDEALERCODE
        {
            get { return dealerCode; }
            set
            {
                dealerCode = value;
            }
        }
        string familyCode;
        public string CFAMILYCODE
        {
            get { return familyCode; }
            set
            {
                familyCode = value;
            }
        }
        string subCode;
        public string CSUBCODE
        {
            get { return subCode; }
            set
            {
                subCode = value;
            }
        }
        string teamLeaderCode;
        public string CTEAMLEADERCODE
        {
            get { return teamLeaderCode; }
            set
            {
                teamLeaderCode = value;
            }
        }
        string introducerCode;
        public string CINTRODUCERCODE
        {
            get { return introducerCode; }
            set
            {
                introducerCode = value;
            }
        }
        string relationshipCode;
        public string CRELATIONSHIPCODE
        {
            get { return relationshipCode; }
            set
            {
                relationshipCode = value;
            }
        }
        string branchCode;
        public string CBRANCHCODE
        {
            get { return branchCode; }
            set
            {
                branchCode = value;
            }
        }
        string exchCode;
        public string CEXCHCODE
        {
            get { return exchCode; }
            set
            {
                exchCode = value;
            }
        }
        string bookType;
        public string CBOOKTYPE
        {
            get { return bookType; }
            set
            {
                bookType = value;
            }
        }
        string bookTypeCode;
        public string CBOOKTYPECODE
        {
            get { return bookTypeCode; }
            set
            {
                bookTypeCode = value;
            }
        }
        /// <summary>
        /// This is the first of the double members; one that is never set reads as 0.0, the same as
        /// a real zero amount.
        /// </summary>
        double delTurnover;
        public double NDELTURNOVER
        {
            get { return delTurnover; }
            set
            {
                delTurnover = value;
            }
        }
        double sqOffTurnover;
        public double NSQOFFTURNOVER
        {
            get { return sqOffTurnover; }
            set
            {
                sqOffTurnover = value;
            }
        }
        double delBrokerage;
        public double NDELBROKERAGE
        {
            get { return delBrokerage; }
            set
            {
                delBrokerage = value;
            }
        }
        double sqOffBrokerage;
        public double NSQOFFBROKERAGE
        {
            get { return sqOffBrokerage; }
            set
            {
                sqOffBrokerage = value;
            }
        }
        /// <summary>
        /// The service tax amount is stored as given; nothing here derives it from NSTAXPER or the
        /// brokerage fields.
        /// </summary>
        double serviceTax;
        public double NSERVICETAX
        {
            get { return serviceTax; }
            set
            {
                serviceTax = value;
            }
        }
        double sTaxPer;
        public double NSTAXPER
        {
            get { return sTaxPer; }
            set
            {
                sTaxPer = value;
            }
        }
        /// <summary>
        /// The brokerage rates are kept alongside the brokerage amounts without being applied to
        /// them; any calculation happens in the code that fills this record.
        /// </summary>
        double jobBrokRate;
        public double NJOBBROKRATE
        {
            get { return jobBrokRate; }
            set
            {
                jobBrokRate = value;
            }
        }
        double delBrokRate;
        public double NDELBROKRATE
        {
            get { return delBrokRate; }
            set
            {
                delBrokRate = value;
            }
        }
        double delToBrkg;
        public double NDELTOBRKG
        {
            get { return delToBrkg; }
            set
            {
                delToBrkg = value;
            }
        }
        double sqUpToBrkg;
        public double NSQUPTOBRKG
        {
            get { return sqUpToBrkg; }
            set
            {
                sqUpToBrkg = value;
            }
        }
        /// <summary>
        /// The difference fields are set by callers and never computed from the turnover, brokerage
        /// or rate fields above.
        /// </summary>
        double delDiff;
        public double NDELDIFF
        {
            get { return delDiff; }
            set
            {
                delDiff = value;
            }
        }
        double sqUpDiff;
        public double NSQUPDIFF
        {
            get { return sqUpDiff; }
            set
            {
                sqUpDiff = value;
            }
        }
        double delSTaxDiff;
        public double NDELSTAXDIFF
        {
            get { return delSTaxDiff; }
            set
            {
                delSTaxDiff = value;
            }
        }
        /// <summary>
        /// Adding a property after this one does not give it the next tag, because tags follow the
        /// alphabetical order of names, not their order in the file.
        /// </summary>
        double sqUpSTaxDiff;
        public double NSQUPSTAXDIFF
        {
            get { return sqUpSTaxDiff; }
            set
            {
                sqUpSTaxDiff = value;
            }
        }
    }
}
