using System;

namespace Core
{
	/// <summary>
	/// The message of an exception.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ErrorFormatter
	{
		internal static string Apply(Exception ex) { return ex.Message; }
		internal static string Call(Exception ex) { return ex.Message; }
		internal static string E2M(Exception ex) { return ex.Message; }
		internal static string Format(Exception ex) { return ex.Message; }
		internal static string GetMessage(Exception ex) { return ex.Message; }
		internal static string Message(Exception ex) { return ex.Message; }
	}
}
