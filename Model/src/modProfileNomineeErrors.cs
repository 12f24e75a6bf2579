using System;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// Declares no public members, so ImplicitFields adds no fields of its own.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class modProfileNomineeErrors : ModelBase<modProfileNomineeErrors>
    {
    }
}
