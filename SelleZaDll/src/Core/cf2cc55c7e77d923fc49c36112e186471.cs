using System;
using System.IO;

namespace Core
{
	/// <summary>
	/// The decoder that BlobReader's static constructor hands the product's hidden resource to.
	/// The hidden string and number table is not in the source, and no decoder is written: the
	/// member throws NotSupportedException, so BlobReader's type initializer fails and every
	/// BlobReader read stops with a TypeInitializationException around it.
	/// </summary>
	internal static class cf2cc55c7e77d923fc49c36112e186471
	{
		internal static byte[] ce69cdb2bb9b3e786e834505ee1599f73(long key, Stream resource)
		{
			throw new NotSupportedException("The product's hidden string table is not in the source; BlobReader's data cannot be decoded.");
		}
	}
}
