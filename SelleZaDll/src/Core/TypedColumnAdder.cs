using System;
using System.Data;

namespace Core
{
	/// <summary>
	/// Adds a typed column to a column collection.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class TypedColumnAdder
	{
		internal static DataColumn Apply(DataColumnCollection columns, string name, Type type) { return columns.Add(name, type); }
		internal static DataColumn Call(DataColumnCollection columns, string name, Type type) { return columns.Add(name, type); }
	}
}
