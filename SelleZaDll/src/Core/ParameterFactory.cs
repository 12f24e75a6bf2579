using Microsoft.VisualBasic.CompilerServices;

namespace Core
{
	/// <summary>
	/// An untyped value read as a flag.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ParameterFactory
	{
		internal static bool Invoke(object value) { return Conversions.ToBoolean(value); }
	}
}
