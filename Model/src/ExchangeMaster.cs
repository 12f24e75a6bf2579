using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ExchangeMaster : ModelBase<ExchangeMaster>
    {
        public string CODE { get; set; }
        public string OPERATION { get; set; }
        public string SEBINO { get; set; }
        /// <summary>
        /// NPREFERENCE is a string, so it orders as text: "10" sorts before "9".
        /// </summary>
        public string NPREFERENCE { get; set; }
    }
}
