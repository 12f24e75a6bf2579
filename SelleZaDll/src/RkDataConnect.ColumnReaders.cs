/*
 * Gives the RkDataConnect class private static column readers. Each one takes a DataRow and passes
 * a fixed integer id to Core.ResourceStrings.GetString to get a column name. It then returns that
 * column's value as a decimal, DateTime or string through the DataRowExtensions.Field<T> method.
 * The readers share no state and can be called in any order. Each call resolves the column name
 * again rather than keeping it. The row's table must contain every name the readers resolve,
 * because Field<T> looks the column up by name.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public partial class RkDataConnect
    {
        /// <summary>
        /// Returns the decimal in the column named by resource id 1381537. Field&lt;decimal&gt;
        /// unboxes the stored object directly and does not convert it. A DBNull value, or a column
        /// of another type such as double or int, therefore throws InvalidCastException instead of
        /// yielding zero. A caller that wants a default for a missing value must check the row
        /// first.
        /// </summary>
        private static decimal ReadDecimal01(DataRow row)
        {
            // If the resolved name is not a column of the row's table, the row indexer throws
            // ArgumentException. The same holds for every reader in this class, so a renamed
            // column shows up as an exception at its first read.
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381537));
        }

        /// <summary>
        /// ReadDecimal02 through ReadDecimal48 repeat the pattern of ReadDecimal01, each with its
        /// own id. Their ids rise strictly in method order with uneven gaps, so no two of these
        /// readers resolve the same id.
        /// </summary>
        private static decimal ReadDecimal02(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381564));
        }

        private static decimal ReadDecimal03(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381581));
        }

        private static decimal ReadDecimal04(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381600));
        }

        private static decimal ReadDecimal05(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381619));
        }

        private static decimal ReadDecimal06(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381650));
        }

        private static decimal ReadDecimal07(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381679));
        }

        private static decimal ReadDecimal08(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381706));
        }

        private static decimal ReadDecimal09(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381733));
        }

        private static decimal ReadDecimal10(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381750));
        }

        private static decimal ReadDecimal11(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381769));
        }

        private static decimal ReadDecimal12(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381788));
        }

        private static decimal ReadDecimal13(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381819));
        }

        private static decimal ReadDecimal14(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381848));
        }

        private static decimal ReadDecimal15(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381875));
        }

        private static decimal ReadDecimal16(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381902));
        }

        private static decimal ReadDecimal17(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381919));
        }

        private static decimal ReadDecimal18(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381938));
        }

        private static decimal ReadDecimal19(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381951));
        }

        private static decimal ReadDecimal20(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381968));
        }

        private static decimal ReadDecimal21(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1381997));
        }

        private static decimal ReadDecimal22(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382024));
        }

        private static decimal ReadDecimal23(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382051));
        }

        private static decimal ReadDecimal24(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382080));
        }

        private static decimal ReadDecimal25(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382095));
        }

        private static decimal ReadDecimal26(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382112));
        }

        private static decimal ReadDecimal27(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382131));
        }

        private static decimal ReadDecimal28(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382162));
        }

        private static decimal ReadDecimal29(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382191));
        }

        private static decimal ReadDecimal30(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382220));
        }

        private static decimal ReadDecimal31(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382251));
        }

        private static decimal ReadDecimal32(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382268));
        }

        private static decimal ReadDecimal33(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382287));
        }

        private static decimal ReadDecimal34(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382308));
        }

        private static decimal ReadDecimal35(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382337));
        }

        private static decimal ReadDecimal36(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382350));
        }

        private static decimal ReadDecimal37(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382371));
        }

        private static decimal ReadDecimal38(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382400));
        }

        private static decimal ReadDecimal39(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382429));
        }

        private static decimal ReadDecimal40(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382460));
        }

        private static decimal ReadDecimal41(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382479));
        }

        private static decimal ReadDecimal42(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382500));
        }

        private static decimal ReadDecimal43(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382529));
        }

        private static decimal ReadDecimal44(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382548));
        }

        private static decimal ReadDecimal45(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382567));
        }

        private static decimal ReadDecimal46(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382586));
        }

        private static decimal ReadDecimal47(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382605));
        }

        private static decimal ReadDecimal48(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382622));
        }

        /// <summary>
        /// Reads the DateTime in the column resolved from id 1196683. As with the decimal readers,
        /// a DBNull value throws InvalidCastException, because DateTime is a value type and
        /// Field&lt;DateTime&gt; has no null to return.
        /// </summary>
        private static DateTime ReadDateTime01(DataRow row)
        {
            return row.Field<DateTime>(Core.ResourceStrings.GetString(1196683));
        }

        /// <summary>
        /// Unlike the value-type readers, Field&lt;string&gt; returns null for a DBNull value
        /// instead of throwing, so callers of the string readers must handle null. A column that
        /// holds a non-string object still throws InvalidCastException.
        /// </summary>
        private static string ReadString01(DataRow row)
        {
            return row.Field<string>(Core.ResourceStrings.GetString(1382641));
        }

        private static string ReadString02(DataRow row)
        {
            return row.Field<string>(Core.ResourceStrings.GetString(1382664));
        }

        /// <summary>
        /// Passes id 574972, well below the 138xxxx ids of the neighbouring readers. The lookup
        /// depends on the id alone, so where a reader sits in this file has no effect on which
        /// column it reads.
        /// </summary>
        private static string ReadString03(DataRow row)
        {
            return row.Field<string>(Core.ResourceStrings.GetString(574972));
        }

        /// <summary>
        /// Passes id 423891, the same id that ReadString05 passes. The two readers therefore
        /// resolve the same name and read the same column.
        /// </summary>
        private static string ReadString04(DataRow row)
        {
            return row.Field<string>(Core.ResourceStrings.GetString(423891));
        }

        /// <summary>
        /// ReadDecimal49 through ReadDecimal59 return to the decimal pattern after the DateTime and
        /// string readers. Their ids again rise in method order, apart from ReadDecimal56, which
        /// passes 791445. All of them keep the same rule: unbox the value or throw on DBNull or a
        /// wrong type.
        /// </summary>
        private static decimal ReadDecimal49(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382685));
        }

        private static decimal ReadDecimal50(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382706));
        }

        private static decimal ReadDecimal51(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382733));
        }

        private static decimal ReadDecimal52(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382750));
        }

        private static decimal ReadDecimal53(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382765));
        }

        private static decimal ReadDecimal54(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382780));
        }

        private static decimal ReadDecimal55(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382803));
        }

        private static decimal ReadDecimal56(DataRow row)
        {
            // Id 791445 breaks the rising run around it, so this reader's column cannot be
            // inferred from its place among ReadDecimal55 and ReadDecimal57. Only the id decides
            // which column it reads.
            return row.Field<decimal>(Core.ResourceStrings.GetString(791445));
        }

        private static decimal ReadDecimal57(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382826));
        }

        private static decimal ReadDecimal58(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382849));
        }

        private static decimal ReadDecimal59(DataRow row)
        {
            return row.Field<decimal>(Core.ResourceStrings.GetString(1382878));
        }

        /// <summary>
        /// Passes the same id as ReadDateTime01, 1196683, so it resolves the same name and returns
        /// the same value for a given row. Changing the id in one of the two readers without the
        /// other makes them read different columns.
        /// </summary>
        private static DateTime ReadDateTime02(DataRow row)
        {
            return row.Field<DateTime>(Core.ResourceStrings.GetString(1196683));
        }

        /// <summary>
        /// Uses the same resource id as ReadString04, so for a given row it returns the same
        /// string, or null when the column holds DBNull.
        /// </summary>
        private static string ReadString05(DataRow row)
        {
            return row.Field<string>(Core.ResourceStrings.GetString(423891));
        }
    }
}
