using System;

namespace Serialization
{
    /// <summary>
    /// Properties attributed with this are not serialized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DoNotSerialize : Attribute
    {
    }
}
