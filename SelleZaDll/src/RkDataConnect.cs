/*
 * Sends every row of a DataTable to an Oracle stored procedure in one call by array binding. Each
 * row of the parameter table gives a parameter name, an OracleDbType name and a source column, and
 * that column's values across all rows become the parameter's array. Success, or an empty data or
 * parameter table, returns true; any exception returns false with a message in p_ErrorMessage.
 */
using System;
using System.Linq;
using System.Data;
using System.Diagnostics;
using SelleZaDll.Apex.SelleZa.Dll;
using System.Xml.XPath;
using Oracle.ManagedDataAccess.Client;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public partial class RkDataConnect
    {

        #region Data connector
        public bool SaveDataTable(string p_UserName, string p_Password, string p_DataString, string p_SQL, DataTable p_SaveDataTable, DataTable p_ParameterDetails, ref string p_ErrorMessage, string p_TempTableQuery = "")
        {

            // With nothing to send, no connection is opened and the call counts as a success.
            if (p_SaveDataTable.Rows.Count == 0)
            {
                return true;
            }
            if (p_ParameterDetails.Rows.Count == 0)
            {
                return true;
            }
            dynamic l_Connection = null;
            dynamic l_Command;
            int l_RecordCount = 0;
            int l_Step = 0;
            try
            {

                l_Connection = CreateConnection(string.Format("Data Source={0};User Id={1};Password={2};", p_DataString, p_UserName, p_Password));
                l_Connection.Open();
                l_Command = l_Connection.CreateCommand();
                l_Command.CommandText = p_SQL;
                l_Command.CommandType = CommandType.StoredProcedure;
                // Parameters are matched to procedure arguments by name, so the row order of the
                // parameter table does not matter.
                l_Command.BindByName = true;
                l_Step = 1;
                // With, say, 3 data rows, each parameter holds a 3-element array and the procedure
                // runs once for each index in a single round trip.
                l_Command.ArrayBindCount = p_SaveDataTable.Rows.Count;
                foreach (DataRow l_ParaEach in p_ParameterDetails.Rows)
                {
                    // The upper-cased compare only picks the .NET element type; Enum.Parse is
                    // case-sensitive, so the stored type text must match an OracleDbType member
                    // exactly.
                    if (l_ParaEach.Field<string>("PARAMETER_TYPE").ToUpper() == "DATETIME")
                    {
                        l_Command.Parameters.Add(l_ParaEach.Field<string>("PARAMETER_NAME"), Enum.Parse(typeof(OracleDbType), l_ParaEach.Field<string>("PARAMETER_TYPE")), p_SaveDataTable.AsEnumerable().Select(l_Row => l_Row.Field<DateTime>(l_ParaEach.Field<string>("PARAMETER_VALUE"))).ToArray(), ParameterDirection.Input);
                        continue;
                    }

                    if (l_ParaEach.Field<string>("PARAMETER_TYPE").ToUpper() == "DECIMAL")
                    {
                        l_Command.Parameters.Add(l_ParaEach.Field<string>("PARAMETER_NAME"), Enum.Parse(typeof(OracleDbType), l_ParaEach.Field<string>("PARAMETER_TYPE")), p_SaveDataTable.AsEnumerable().Select(l_Row => l_Row.Field<decimal>(l_ParaEach.Field<string>("PARAMETER_VALUE"))).ToArray(), ParameterDirection.Input);
                        continue;
                    }

                    // Any other type reads the column as string, so that column must hold strings
                    // or Field throws.
                    l_Command.Parameters.Add(l_ParaEach.Field<string>("PARAMETER_NAME"), Enum.Parse(typeof(OracleDbType), l_ParaEach.Field<string>("PARAMETER_TYPE")), p_SaveDataTable.AsEnumerable().Select(l_Row => l_Row.Field<string>(l_ParaEach.Field<string>("PARAMETER_VALUE"))).ToArray(), ParameterDirection.Input);

                }
                l_Step = 2;
                l_RecordCount = l_Command.ExecuteNonQuery();
                Debug.Print(l_RecordCount.ToString());
                l_Step = 3;
                l_Connection.Close();
                p_ErrorMessage = "";
                return true;
            }
            catch (Exception l_Ex)
            {
                // l_Step shows how far the call got before failing: 0 while connecting, 1 while
                // binding, 2 while executing, 3 while closing.
                p_ErrorMessage = string.Format("Error while Saving the Data:{0}, Data String:{1},\r\n Procedure Name:{2}", l_Ex.Message, l_Step, p_SQL);
                if (l_Connection != null)
                {
                    l_Connection.Dispose();
                }
                return false;

            }
        }
        #endregion
    }
}
