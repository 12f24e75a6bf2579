using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ProductMaster : ModelBase<ProductMaster>
    {
        /// <summary>
        /// With alphabetical numbering, CPRODUCTDESCRIPTION is field 1 and NPRODUCTCODE field 2.
        /// </summary>
        public int NPRODUCTCODE { get; set; }
        public string CPRODUCTDESCRIPTION { get; set; }
    }
}
