using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetBranchMaster : ModelBase<GetBranchMaster>
    {
        /// <summary>
        /// By alphabetical numbering BRANCHCODE is field 1 and CZONAME field 6. A new name can
        /// renumber the others.
        /// </summary>
        public string BRANCHCODE { get; set; }
        public string BRANCHNAME { get; set; }
        public string CROCODE { get; set; }
        public string CRONAME { get; set; }
        public string CZOCODE { get; set; }
        public string CZONAME { get; set; }
    }
}
