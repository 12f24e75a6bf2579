using System;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ModBrokerageView : ModelBase<ModBrokerageView>
    {
        // The client master (Master/ClientMaster) binds it to an auto-generated grid or a layout
        // group; no code names a member of it, so none is written here.
    }
}
