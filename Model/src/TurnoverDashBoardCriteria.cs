using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Tags follow name order, so IsClient gets 1 and TransactionDate gets 2.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class TurnoverDashBoardCriteria : ModelBase<TurnoverDashBoardCriteria>
    {
        public DateTime TransactionDate { get; set; }
        public bool IsClient { get; set; }
    }
}
