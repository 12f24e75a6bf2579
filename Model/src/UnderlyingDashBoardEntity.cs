using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class UnderlyingDashBoardEntity : ModelBase<UnderlyingDashBoardEntity>
    {
        public DateTime TransactionDate { get; set; }
        public int NoOfRows { get; set; }
        public bool IsClient { get; set; }
    }
}
