using System;

namespace Serialization
{
    /// <summary>
    /// Properties attributed with this are not inspected when generating a checksum of 
    /// a class
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DoNotChecksum : Attribute
    {
    }
}
