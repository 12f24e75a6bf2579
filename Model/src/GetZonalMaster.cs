/*
 * Zone code, name and selection flag; NSelect here is a plain property raising no event.
 */
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetZonalMaster : ModelBase<GetZonalMaster>
    {
        public string CZOCODE { get; set; }
        public string CZONAME { get; set; }
        public bool NSelect { get; set; }
    }
}
