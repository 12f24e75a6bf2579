using System;

namespace Core
{
	/// <summary>
	/// Hidden string table of this library. The product hands out its strings (column names, SQL
	/// text, messages) by number from a table that is not in the source. None is decoded here and
	/// no text stands in for them: every member throws NotSupportedException, so each job that
	/// reads one stops at that point.
	/// </summary>
	internal static class ResourceStrings
	{
		private const string NotInSource = "The product's hidden string table is not in the source; string {0} cannot be read.";

		internal static string Get(int id) { throw new NotSupportedException(string.Format(NotInSource, id)); }

		internal static string GetString(int id) { throw new NotSupportedException(string.Format(NotInSource, id)); }

		internal static string GetText(int id) { throw new NotSupportedException(string.Format(NotInSource, id)); }

		internal static string Lookup(int id) { throw new NotSupportedException(string.Format(NotInSource, id)); }

		internal static string c3c41aec23cbec8c911f71ffa3a241027(int id) { throw new NotSupportedException(string.Format(NotInSource, id)); }
	}
}
