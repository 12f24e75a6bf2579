using System;

namespace Core
{
	/// <summary>
	/// No type arguments for a late-bound call.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TypeArrayHolder
	{
		internal static readonly Type[] Values = null;
	}
}
