using System;

namespace A
{
    /// <summary>
    /// The client's hidden string table (service paths, captions, messages), read by number.
    /// The product's hidden string table is not in the source, so no string can be handed out:
    /// each call throws NotSupportedException (README, "Hidden strings").
    /// </summary>
    public static class CK
    {
        public static string ZZ(int vId)
        {
            throw new NotSupportedException(string.Format("String {0}: the product's hidden string table (CK) is not in the source.", vId));
        }

        public static string K(string vKey)
        {
            throw new NotSupportedException(string.Format("String \"{0}\": the product's hidden string table (CK) is not in the source.", vKey));
        }
    }
}
