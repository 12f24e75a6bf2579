using ProtoBuf;

namespace Model.Authentication
{
    /// <summary>The firm's date ranges and whether reports print the run date and time.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SetupParameters
    {
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string globalStartDate { get; set; }
        public string globalEndDate { get; set; }
        public string finStartDate { get; set; }
        public string finEndDate { get; set; }
        public bool runDate { get; set; }
        public bool runTime { get; set; }
    }
}
