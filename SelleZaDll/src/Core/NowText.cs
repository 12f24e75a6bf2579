using System;

namespace Core
{
	/// <summary>
	/// The current local time written as text, for error messages.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class NowText
	{
		internal static string Invoke() { return DateTime.Now.ToString(); }
	}
}
