using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfilePOAActivation : ModelBase<modProfilePOAActivation>
    {
        public string PoaID { get; set; }
        public int HolderID { get; set; }
        public string PoaType { get; set; }
        public string PoaOptionType { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset one holds DateTime.MinValue.
        /// </summary>
        public DateTime ActDateTime { get; set; }
        public DateTime DeActDateTime { get; set; }
        public int DeletePOA { get; set; }
        /// <summary>
        /// Stored as double, so a leading zero or plus sign cannot be kept.
        /// </summary>
        public double MobileNoDP { get; set; }
        public string SMSFlagDP { get; set; }
        public string ClientBOId { get; set; }
        public string POAFlag { get; set; }
    }
}
