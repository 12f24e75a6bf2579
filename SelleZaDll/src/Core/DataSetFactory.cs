using System.Data;

namespace Core
{
	/// <summary>
	/// A new, empty data set.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DataSetFactory
	{
		internal static DataSet Invoke() { return new DataSet(); }
	}
}
