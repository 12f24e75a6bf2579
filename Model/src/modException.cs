using System.Runtime.Serialization;

namespace Model
{
    /// <summary>
    /// The fault detail under the contract name "modException" that the LiveMarginReport service's
    /// Rakshak operations declare; it carries the same members as FaultDetail.
    /// </summary>
    [DataContract]
    public class modException : FaultDetail
    {
    }
}
