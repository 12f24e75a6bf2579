using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class UltimateStatusDeliveryCriteria : ModelBase<UltimateStatusDeliveryCriteria>
    {
        /// <summary>
        /// Tags follow member names alphabetically, not this listing.
        /// </summary>
        public int CurrentFirm { get; set; }
        public DateTime POADate { get; set; }
        public FormTypeName FormType { get; set; }
        public int OpCriteria { get; set; }
        public string FileName { get; set; }
        public string ReportType { get; set; }
        public int PageSkipPerClient { get; set; }
        public int EntireAccounts { get; set; }
        /// <summary>
        /// OOWNCODE and _OOWNCODE are distinct members, each serialized on its own. Setting one
        /// leaves the other unchanged.
        /// </summary>
        public string OOWNCODE { get; set; }
        public string FIBSACCT { get; set; }
        public int AngleSelection { get; set; }
        public string BrCode { get; set; }
        public int ClientAngleSelection { get; set; }
        public string ClientFilter { get; set; }
        public string FirmNumber { get; set; }
        /// <summary>
        /// NoOfCopies is a short, so it caps at 32767.
        /// </summary>
        public short NoOfCopies { get; set; }
        public string ProductCode { get; set; }
        public string ScripFilter { get; set; }
        public string _OOWNCODE { get; set; }
    }
}
