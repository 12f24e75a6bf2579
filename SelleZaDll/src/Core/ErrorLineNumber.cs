using Microsoft.VisualBasic;

namespace Core
{
	/// <summary>
	/// The line number of the VB runtime's current error.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class ErrorLineNumber
	{
		internal static int Invoke() { return Information.Erl(); }
	}
}
