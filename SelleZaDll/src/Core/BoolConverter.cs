using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// True when a value is DBNull (an aggregate over no rows, an empty cell).
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class BoolConverter
	{
		internal static bool Invoke(object value) { return Information.IsDBNull(value); }
	}
}
