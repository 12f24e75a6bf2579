using System.Data;

namespace Core
{
	/// <summary>
	/// The tables of a data set.
	/// (Core helper of this library, written from its callers.)
	/// </summary>
	internal static class DataSetReader
	{
		internal static DataTableCollection Invoke(DataSet dataSet) { return dataSet.Tables; }
	}
}
