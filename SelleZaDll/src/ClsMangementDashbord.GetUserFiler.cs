/*
 * Turns the names returned for one user into a drop-down view-configuration fragment. GetUserFiler
 * wraps the trimmed, encoded user id in a filter string and traces it. It builds query text from
 * the caller's data string and credentials, and passes both to RowValueReader.Read. That object's
 * SP_EXECITTRN_RESP method fills a DataTable by reference, and the table's NAME column becomes a
 * comma-separated list. Any failure yields an empty string.
 */
using SelleZaDll.Apex.SelleZa.Dll;
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Core;
using Microsoft.VisualBasic.CompilerServices;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {
        public string GetUserFiler(string p_UserId, string p_UserPass, string p_DataString)
        {
            string lstrInnerSelect = string.Empty;
            string lstrFilterValue;
            DataTable ldtbList = new DataTable();

            try
            {
                lstrInnerSelect = "";
                lstrFilterValue = "";
                // The FILTER element stays empty, so only FOCUS_ID carries the user id; " u1 " is
                // trimmed to "u1" before encoding.
                lstrFilterValue = lstrFilterValue + "<FILTER>";
                lstrFilterValue = lstrFilterValue + "</FILTER>";
                lstrFilterValue = lstrFilterValue + ("<FOCUS_ID>" + TextEncoder.Encode(p_UserId.Trim()));
                lstrFilterValue = lstrFilterValue + "</FOCUS_ID>";
                TraceSink.Write(ValueText.From(TraceContext.Current()) + "MngDash", lstrFilterValue);
                // QueryText is stored on the instance and passed to Read on the next line, so it
                // must be set first.
                this.QueryText = DataRowQueries.BuildQuery("BRmangDashboard", p_DataString, p_UserId, p_UserPass);
                object objLDAH = RuntimeHelpers.GetObjectValue(RowValueReader.Read(lstrFilterValue, this.QueryText));
                object[] args = new object[] { ldtbList };
                bool[] copyBack = new bool[] { true };
                // The table is passed in args with copyBack true so the late-bound call can
                // replace it; args[0] is read back only while copyBack[0] stays true.
                NewLateBinding.LateCall(objLDAH, null, "SP_EXECITTRN_RESP", args, null, null, copyBack, true);
                if (copyBack[0])
                {
                    ldtbList = (DataTable)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(DataTable));
                }
                if (ldtbList.Rows.Count > 0)
                {
                    int loopctr;
                    // Only the first row's CR_PRSN_CD is checked; if it equals "", the result is
                    // empty even when other rows exist.
                    bool flag = Operators.ConditionalCompareObjectEqual(ldtbList.Rows[0]["CR_PRSN_CD"], "", false);
                    if (!flag)
                    {
                        lstrInnerSelect = lstrInnerSelect + "<ViewConfiguration><ViewName>Filter_Drop_Down</ViewName>";
                        string lstrValue = string.Empty;
                        string lstrDisplay = string.Empty;
                        loopctr = ldtbList.Rows.Count;
                        // The 1-based counter is shifted down by one to index rows; names A, B, C
                        // join as "A,B,C".
                        for (int num = 1; num <= loopctr; num = checked(num + 1))
                        {
                            flag = string.IsNullOrEmpty(lstrValue);
                            if (flag)
                            {
                                lstrDisplay = string.Empty + RuntimeHelpers.GetObjectValue(ldtbList.AsEnumerable().ElementAtOrDefault(checked(num - 1))["NAME"]);
                                lstrValue = lstrValue + lstrDisplay;
                            }
                            else
                            {
                                lstrDisplay = string.Empty + RuntimeHelpers.GetObjectValue(ldtbList.AsEnumerable().ElementAtOrDefault(checked(num - 1))["NAME"]);
                                lstrValue = lstrValue + "," + lstrDisplay;
                            }
                        }
                        lstrInnerSelect = lstrInnerSelect + lstrValue + "<ParamAssociation><LDA_FIELD_NAME>CR_PRSN_NM</LDA_FIELD_NAME><OTFL_FIELD_NAME>CR_PRSN_NM</OTFL_FIELD_NAME>   <OPERATOR_TEXT>=</OPERATOR_TEXT> </ParamAssociation> </ViewConfiguration>";
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Errors, including a null p_UserId failing at Trim, return the same empty string
                // as a result with no rows.
                lstrInnerSelect = "";
                ProjectData.ClearProjectError();
            }

            return lstrInnerSelect;
        }
    }
}
