using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class TurnoverDashBoardEnity : ModelBase<TurnoverDashBoardEnity>
    {
        /// <summary>
        /// Tags follow member names alphabetically, so renames renumber later members.
        /// </summary>
        public string CROCODE { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CFAMILYCODE { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string DealerCode { get; set; }
        public string DealerName { get; set; }
        /// <summary>
        /// Every turnover figure has a TEMP twin of the same type. The twins are separate members,
        /// and nothing here keeps a pair in step.
        /// </summary>
        public double NJOBBINGTURN { get; set; }
        public double NJOBBINGTURNTEMP { get; set; }
        public double NDELIVERYTURN { get; set; }
        public double NDELIVERYTURNTEMP { get; set; }
        public double NFUTTOTAL { get; set; }
        public double NFUTTOTALTEMP { get; set; }
        public double NOPTTOTAL { get; set; }
        public double NOPTTOTALTEMP { get; set; }
        public double NCURFUTTOTAL { get; set; }
        public double NCURFUTTOTALTEMP { get; set; }
        public double NCUROPTTOTAL { get; set; }
        public double NCUROPTTOTALTEMP { get; set; }
        public double NCOMFUTTOTAL { get; set; }
        public double NCOMFUTTOTALTEMP { get; set; }
        public double NCOMOPTTOTAL { get; set; }
        public double NCOMOPTTOTALTEMP { get; set; }
        public double NTOTALTURN { get; set; }
        public double NTOTALTURNTEMP { get; set; }
    }
}
