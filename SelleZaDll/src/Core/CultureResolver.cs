using System.Globalization;

namespace Core
{
	/// <summary>
	/// The culture of the given name.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class CultureResolver
	{
		internal static CultureInfo Invoke(string name) { return new CultureInfo(name); }
	}
}
