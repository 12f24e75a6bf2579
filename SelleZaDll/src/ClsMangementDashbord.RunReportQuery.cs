/*
 * Builds one query text from a packed parameter string, runs it through a late-bound call on the
 * object returned by RowValueReader.Create, and stores the resulting DataTable in one of the
 * class's segment fields. The text is made of two similar blocks, each ending with cPrimaryFilter,
 * cSecondaryFilter, cExtraCondition and quoted parameter values, followed by a closing block of
 * numeric parameters. cDetailMode both adds an extra fragment to the second block and decides
 * whether the result goes to a cDetailTable or a cSummaryTable field. Failures are reported
 * through cMessage rather than thrown. Callers need cPrimaryFilter, cSecondaryFilter,
 * cExtraCondition, cDetailMode, ProcedureName, FilterKey and FilterValue set before the call.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// Provides the functions of the management dashboard
    /// </summary>
    public sealed partial class ClsMangementDashbord : SpanCalculate
    {

        /// <summary>
        /// Summery: Builds and runs the report query for the given parameters and keeps the result for the selected segment
        /// </summary>
        /// <param name="pParameters">Provides the packed report parameters</param>
        private void RunReportQuery(string pParameters)
        {
            // The separator array's length, and the position and character stored in it, all come
            // from BlobReader, so how pParameters is cut is fixed by those stored values, not by
            // code here.
            char[] lSeparator = new char[BlobReader.ReadInt32(20532)];
            lSeparator[BlobReader.ReadInt32(20536)] = (char)BlobReader.ReadInt32(20540);
            // This split runs before the try block, so a null pParameters throws from Split to the
            // caller instead of being turned into cMessage. Every later lParameters index also
            // comes from BlobReader; a string with too few fields raises IndexOutOfRangeException
            // inside the try, and that ends up in cMessage.
            string[] lParameters = pParameters.Split(lSeparator);
            string lSelect = "";
            DataTable lTable;
            // lTable starts as a new empty table and is replaced only if the late call reports its
            // argument as copied back.
            lTable = new DataTable();

            try
            {
                // cMessage is cleared first so that an empty value after the call marks success;
                // only the catch block sets it again.
                cMessage = "";
                lSelect = "";
                // Numeric parameters go through TextToDouble.Normalize and are appended unquoted,
                // unlike the text values further down, which have their quotes doubled.
                lSelect = lSelect + ResourceStrings.Get(694627) + TextToDouble.Normalize(lParameters[BlobReader.ReadInt32(20544)]);
                lSelect = lSelect + ResourceStrings.Get(694795) + TextToDouble.Normalize(lParameters[BlobReader.ReadInt32(20548)]);
                lSelect = lSelect + ResourceStrings.Get(694949);
                lSelect = lSelect + ResourceStrings.Get(695000) + TextToDouble.Normalize(lParameters[BlobReader.ReadInt32(20552)]);
                lSelect = lSelect + ResourceStrings.Get(695117);
                lSelect = lSelect + ResourceStrings.Get(695251);
                lSelect = lSelect + ResourceStrings.Get(695405);
                lSelect = lSelect + ResourceStrings.Get(695553);
                lSelect = lSelect + ResourceStrings.Get(695707);
                lSelect = lSelect + ResourceStrings.Get(695820);
                lSelect = lSelect + ResourceStrings.Get(695927);
                lSelect = lSelect + ResourceStrings.Get(696087);
                lSelect = lSelect + ResourceStrings.Get(696214);
                lSelect = lSelect + ResourceStrings.Get(696346);
                lSelect = lSelect + ResourceStrings.Get(696486);
                lSelect = lSelect + ResourceStrings.Get(696622);
                // Each filter field is appended once per block. Each time, StringSlicer2.Replace
                // first swaps one resource fragment for another, with a different replacement in
                // each block, so the same stored filter is fitted to each part of the text.
                lSelect = lSelect + StringSlicer2.Replace(cPrimaryFilter, ResourceStrings.Get(28873), ResourceStrings.Get(282526));
                lSelect = lSelect + StringSlicer2.Replace(cSecondaryFilter, ResourceStrings.Get(77725), ResourceStrings.Get(282465));
                // cExtraCondition is appended as is, with no replacement, in both blocks.
                lSelect = lSelect + cExtraCondition;
                // Each single quote in the value is doubled, so a'b becomes a''b before it is
                // appended to the text.
                lSelect = lSelect + ResourceStrings.Get(696762) + lParameters[BlobReader.ReadInt32(20556)].Replace("'", "''");
                // Operators.CompareString returns 0 only for equal strings. Here it compares the
                // trimmed parameter with the empty string, then tests that result against one
                // BlobReader value and the resulting 1 or 0 against another. Those stored values
                // decide whether the optional fragment is added, and the text-compare flag also
                // comes from BlobReader.
                if ((Operators.CompareString(TextTrimmer.Trim(lParameters[BlobReader.ReadInt32(20560)]), "", BlobReader.ReadInt32(20564) != 0) == BlobReader.ReadInt32(20568) ? 1 : 0) == BlobReader.ReadInt32(20572))
                {
                    // The value is trimmed before its quotes are doubled, so surrounding spaces
                    // never reach the query text.
                    lSelect = lSelect + ResourceStrings.Get(696910) + TextTrimmer.Trim(lParameters[BlobReader.ReadInt32(20576)]).Replace("'", "''");
                }
                lSelect = lSelect + ResourceStrings.Get(696999);
                lSelect = lSelect + ResourceStrings.Get(260326);
                lSelect = lSelect + ResourceStrings.Get(697137);
                lSelect = lSelect + ResourceStrings.Get(697269);
                lSelect = lSelect + ResourceStrings.Get(697421);
                lSelect = lSelect + ResourceStrings.Get(697538);
                lSelect = lSelect + ResourceStrings.Get(697647);
                lSelect = lSelect + ResourceStrings.Get(697750);
                lSelect = lSelect + ResourceStrings.Get(697904);
                lSelect = lSelect + ResourceStrings.Get(698027);
                lSelect = lSelect + ResourceStrings.Get(698154);
                lSelect = lSelect + ResourceStrings.Get(698286);
                lSelect = lSelect + ResourceStrings.Get(698422);
                lSelect = lSelect + ResourceStrings.Get(698554);
                lSelect = lSelect + ResourceStrings.Get(698686);
                // In detail mode one extra fragment goes into the second block; the same flag
                // later selects the detail fields for storing the result.
                if (TextToBoolean.IsSet(cDetailMode))
                {
                    lSelect = lSelect + ResourceStrings.Get(698822);
                }
                // These are the same filters as in the first block but with other replacement
                // fragments, so the second block gets its own form of each filter.
                lSelect = lSelect + StringSlicer2.Replace(cPrimaryFilter, ResourceStrings.Get(28873), ResourceStrings.Get(312245));
                lSelect = lSelect + StringSlicer2.Replace(cSecondaryFilter, ResourceStrings.Get(77725), ResourceStrings.Get(155229));
                lSelect = lSelect + cExtraCondition;
                // This is the quoted value for the second block, escaped the same way as in the
                // first.
                lSelect = lSelect + ResourceStrings.Get(698907) + lParameters[BlobReader.ReadInt32(20580)].Replace("'", "''");
                // This is the same optional-condition test as in the first block, with its own
                // parameter index and comparison values.
                if ((Operators.CompareString(TextTrimmer.Trim(lParameters[BlobReader.ReadInt32(20584)]), "", BlobReader.ReadInt32(20588) != 0) == BlobReader.ReadInt32(20592) ? 1 : 0) == BlobReader.ReadInt32(20596))
                {
                    lSelect = lSelect + ResourceStrings.Get(699051) + TextTrimmer.Trim(lParameters[BlobReader.ReadInt32(20600)]).Replace("'", "''");
                }
                lSelect = lSelect + ResourceStrings.Get(699136);
                lSelect = lSelect + ResourceStrings.Get(699270);
                lSelect = lSelect + ResourceStrings.Get(699914);
                lSelect = lSelect + ResourceStrings.Get(699356);
                lSelect = lSelect + ResourceStrings.Get(699427);
                lSelect = lSelect + ResourceStrings.Get(699476);
                // The closing block appends three more numeric parameters, normalized and
                // unquoted.
                lSelect = lSelect + ResourceStrings.Get(699497) + TextToDouble.Normalize(lParameters[BlobReader.ReadInt32(20604)]);
                lSelect = lSelect + ResourceStrings.Get(699620) + TextToDouble.Normalize(lParameters[BlobReader.ReadInt32(20608)]);
                lSelect = lSelect + ResourceStrings.Get(699743) + TextToDouble.Normalize(lParameters[BlobReader.ReadInt32(20612)]);
                lSelect = lSelect + ResourceStrings.Get(699830);

                // Run the query
                QueryText = DataRowQueries.Build(ResourceStrings.Get(674394), ProcedureName, FilterKey, FilterValue);
                // The built text and QueryText both go to RowValueReader.Create. The returned
                // object is used only through late binding, so the called member is looked up by
                // name at run time, and a missing member raises an exception that the catch below
                // handles.
                object lAdapter = RuntimeHelpers.GetObjectValue(RowValueReader.Create(lSelect, QueryText));
                // lArguments carries lTable in the slot set here, with the array length and slot
                // both read from BlobReader, so the late-called member can fill or replace the
                // table.
                object[] lArguments = new object[BlobReader.ReadInt32(20616)];
                lArguments[BlobReader.ReadInt32(20620)] = lTable;
                bool[] lCopyBack = new bool[BlobReader.ReadInt32(20624)];
                // A copy-back flag lets NewLateBinding.LateCall write a ByRef argument's new value
                // back into lArguments; after the call, the same flag tells whether that happened.
                lCopyBack[BlobReader.ReadInt32(20628)] = BlobReader.ReadInt32(20632) != 0;
                NewLateBinding.LateCall(lAdapter, null, ResourceStrings.Get(528419), lArguments, null, null, lCopyBack, BlobReader.ReadInt32(20636) != 0);
                // The array slot is read back only when the flag says the argument was copied.
                // Otherwise lTable stays the instance created earlier, which the call may still
                // have filled in place.
                if (lCopyBack[BlobReader.ReadInt32(20640)])
                {
                    // Conversions.ChangeType throws if the copied value cannot become a DataTable,
                    // and that exception lands in the catch block.
                    lTable = (DataTable)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(lArguments[BlobReader.ReadInt32(20644)]), typeof(DataTable));
                }

                // Keep the result for the selected segment
                if (TextToBoolean.IsSet(cDetailMode))
                {
                    // The segment parameter is trimmed so that padded values still compare equal.
                    // The branches are tested top to bottom, and the first test that passes
                    // decides the field.
                    string lSegment = TextTrimmer.Trim(lParameters[BlobReader.ReadInt32(20648)]);
                    // Each test uses Operators.CompareString with a text-compare flag and an
                    // expected result both read from BlobReader, so those values decide how case
                    // is treated.
                    if (Operators.CompareString(lSegment, ResourceStrings.Get(577), BlobReader.ReadInt32(20652) != 0) == BlobReader.ReadInt32(20656))
                    {
                        cDetailTable1 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(570), BlobReader.ReadInt32(20660) != 0) == BlobReader.ReadInt32(20664))
                    {
                        cDetailTable2 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(593), BlobReader.ReadInt32(20668) != 0) == BlobReader.ReadInt32(20672))
                    {
                        cDetailTable3 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(602), BlobReader.ReadInt32(20676) != 0) == BlobReader.ReadInt32(20680))
                    {
                        cDetailTable4 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(609), BlobReader.ReadInt32(20684) != 0) == BlobReader.ReadInt32(20688))
                    {
                        cDetailTable5 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(584), BlobReader.ReadInt32(20692) != 0) == BlobReader.ReadInt32(20696))
                    {
                        cDetailTable6 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(618), BlobReader.ReadInt32(20700) != 0) == BlobReader.ReadInt32(20704))
                    {
                        cDetailTable7 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(531338), BlobReader.ReadInt32(20708) != 0) == BlobReader.ReadInt32(20712))
                    {
                        cDetailTable8 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(531347), BlobReader.ReadInt32(20716) != 0) == BlobReader.ReadInt32(20720))
                    {
                        cDetailTable9 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(531356), BlobReader.ReadInt32(20724) != 0) == BlobReader.ReadInt32(20728))
                    {
                        cDetailTable10 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, "", BlobReader.ReadInt32(20732) != 0) == BlobReader.ReadInt32(20736))
                    {
                        // This last branch compares the trimmed segment with the empty string. If
                        // no test passes, none of the eleven cDetailTable fields changes and
                        // lTable is not kept.
                        cDetailTable11 = lTable;
                    }
                }
                else
                {
                    // Summary mode repeats the same eleven comparisons with the same resource
                    // strings but stores into the cSummaryTable fields. One segment value
                    // therefore maps to matching detail and summary slots.
                    string lSegment = TextTrimmer.Trim(lParameters[BlobReader.ReadInt32(20740)]);
                    if (Operators.CompareString(lSegment, ResourceStrings.Get(577), BlobReader.ReadInt32(20744) != 0) == BlobReader.ReadInt32(20748))
                    {
                        cSummaryTable1 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(570), BlobReader.ReadInt32(20752) != 0) == BlobReader.ReadInt32(20756))
                    {
                        cSummaryTable2 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(593), BlobReader.ReadInt32(20760) != 0) == BlobReader.ReadInt32(20764))
                    {
                        cSummaryTable3 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(602), BlobReader.ReadInt32(20768) != 0) == BlobReader.ReadInt32(20772))
                    {
                        cSummaryTable4 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(609), BlobReader.ReadInt32(20776) != 0) == BlobReader.ReadInt32(20780))
                    {
                        cSummaryTable5 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(584), BlobReader.ReadInt32(20784) != 0) == BlobReader.ReadInt32(20788))
                    {
                        cSummaryTable6 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(618), BlobReader.ReadInt32(20792) != 0) == BlobReader.ReadInt32(20796))
                    {
                        cSummaryTable7 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(531338), BlobReader.ReadInt32(20800) != 0) == BlobReader.ReadInt32(20804))
                    {
                        cSummaryTable8 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(531347), BlobReader.ReadInt32(20808) != 0) == BlobReader.ReadInt32(20812))
                    {
                        cSummaryTable9 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, ResourceStrings.Get(531356), BlobReader.ReadInt32(20816) != 0) == BlobReader.ReadInt32(20820))
                    {
                        cSummaryTable10 = lTable;
                    }
                    else if (Operators.CompareString(lSegment, "", BlobReader.ReadInt32(20824) != 0) == BlobReader.ReadInt32(20828))
                    {
                        // As in detail mode, a segment that passes no test leaves every
                        // cSummaryTable field unchanged.
                        cSummaryTable11 = lTable;
                    }
                }
            }
            catch (Exception lPexc1)
            {
                // Any exception in the try, including a bad index, a failing late call or a
                // failing ChangeType, becomes a resource prefix plus ErrorFormatter.E2M's text.
                // Nothing is rethrown, and the catch itself assigns no table field.
                cMessage = ResourceStrings.Get(699963) + ErrorFormatter.E2M(lPexc1);
            }
        }

    }
}
