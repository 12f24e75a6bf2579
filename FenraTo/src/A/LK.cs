using System;
using System.IO;

namespace A
{
    /// <summary>
    /// The decoder of the assemblies that EmbeddedAssemblyLoader unpacks from this program's
    /// resources. The product's hidden string table and its decoder are not in the source, so each
    /// call throws NotSupportedException (README, "Hidden strings").
    /// </summary>
    public static class LK
    {
        public static byte[] IZ(int vId, Stream vStream)
        {
            throw new NotSupportedException(string.Format("Resource {0}: the product's hidden resource decoder (LK) is not in the source.", vId));
        }
    }
}
