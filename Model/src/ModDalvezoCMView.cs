using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ModDalvezoCMView : ModelBase<ModDalvezoCMView>
    {
        public string clientCode { get; set; }
        public string clientName { get; set; }
        public string branchCode { get; set; }
        public string branchName { get; set; }
        /// <summary>
        /// AadhaarNo is a string, so leading zeros are kept as given.
        /// </summary>
        public string AadhaarNo { get; set; }
        public string cClientnotes { get; set; }
    }
}
