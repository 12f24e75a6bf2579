using System;

namespace Core
{
	/// <summary>
	/// The message of an exception.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ExceptionMessageFormatter
	{
		internal static string Apply(Exception ex) { return ex.Message; }
		internal static string Call(Exception ex) { return ex.Message; }
		internal static string Format(Exception ex) { return ex.Message; }
		internal static string Get(Exception ex) { return ex.Message; }
		internal static string Invoke(Exception ex) { return ex.Message; }
		internal static string MakeFormattedMessage(Exception ex) { return ex.Message; }
	}
}
