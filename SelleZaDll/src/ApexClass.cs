/*
 * Builds a text report about the server named in serverName from a series of queries, each
 * assembled from resource strings, and stores the results in instance fields such as reportText,
 * valueSummary, summaryText and errorMessage. A first lookup sets optionEnabled, six sections each
 * add a titled list of names when their count query returns rows, and a final query builds a value
 * list and picks a detail text from a category column. Each query reports failure through a ref
 * message and not by throwing; on failure the message moves into errorMessage and the method
 * returns. The finally block always runs, so UpdateStatus and the result write happen even after
 * an early return or an exception. UpdateStatus must run before the write, because the write reads
 * the CheckedAt value that UpdateStatus sets.
 */
using System;
using System.Data;
using Core;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class ApexClass : RkDataConnect
    {
        #region "private methods"

        /// <summary>
        /// Produces no return value and works only through fields. It reads serverName,
        /// databaseName, userName, filterValue and targetName, and writes optionEnabled,
        /// detectedName, summaryText, valueSummary, reportText, errorMessage and writeResult. The
        /// six name-list sections repeat one pattern: a count query, a heading, a list query and a
        /// loop. They differ only in their condition resource string, their heading and their
        /// separator, so a change to one section usually has to be repeated in all six.
        /// </summary>
        private void RunDataQuery()
        {
            // Collects the headings, name lists and detail text in order. It becomes reportText
            // only in the finally block.
            string report = "";
            // Stays empty unless the category read in the last section matches one of the four
            // tested values, and it is appended to report only there.
            string details = string.Empty;
            string query;
            // Receives the joined values from the last section. The name-list sections also reset
            // it without adding anything to it.
            string valueList = "";
            DataTable lookup;
            // Starts as an empty table so that it holds a value before the first list query
            // replaces it.
            DataTable result = TableFactory.Invoke();
            string message;
            string list, item;
            int row, lastRow;
            // Is read as an object and compared with integer constants through ObjectsEqual, not
            // cast to a number first.
            object category;

            try
            {
                // Cleared inside the try as well, so the catch and finally blocks see a known
                // starting value even if the first query fails.
                report = "";
                // The message is cleared once here. After that, each ReportQueryRunner call
                // receives the same variable by ref.
                message = string.Empty;

                query = "";
                // Lookup query that decides optionEnabled. It is made of a head, a shared middle
                // part and a server filter.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32279));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                // serverName is trimmed and then passed through TextEncoder before it goes into
                // the query text. Every query in this method filters on the server in this same
                // way.
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                // Returns a table and puts any failure text into message, so the following test
                // must run before the table is used.
                lookup = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                // Compares a slice of the message with a resource string. When the test matches,
                // the message becomes errorMessage and the method returns, but the return still
                // runs the finally block. This same test follows every query below.
                if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1144), BlobReader.ReadInt32(1148)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1152) != 0) == BlobReader.ReadInt32(1156) ? 1 : 0) == BlobReader.ReadInt32(1160))
                {
                    errorMessage = message;
                    return;
                }
                // With rows, optionEnabled comes from comparing a named field of one row with a
                // resource string, wrapped through ArrayWrapper and ParameterFactory. Without
                // rows, it falls back to a constant flag.
                if (RowCounter.Apply(TableRows.Apply(lookup)) > BlobReader.ReadInt32(1164))
                    optionEnabled = ParameterFactory.Invoke(ArrayWrapper.Invoke(ObjectsEqual.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(lookup), BlobReader.ReadInt32(1168)), ResourceStrings.Get(32438)), ResourceStrings.Get(32455), BlobReader.ReadInt32(1172) != 0), BlobReader.ReadInt32(1176) != 0, BlobReader.ReadInt32(1180) != 0));
                else
                    optionEnabled = BlobReader.ReadInt32(1184) != 0;

                // first name list
                query = "";
                // Count query for the first section. It shares its server filter and the trailing
                // part with the other five sections and differs only in the condition string added
                // next.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32458));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                // The same condition string must appear again in the list query below, so that the
                // names listed match the rows that were counted.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32523));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32604));
                // Reuses lookup, so the table from the option lookup is no longer needed at this
                // point.
                lookup = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1188), BlobReader.ReadInt32(1192)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1196) != 0) == BlobReader.ReadInt32(1200) ? 1 : 0) == BlobReader.ReadInt32(1204))
                {
                    errorMessage = message;
                    return;
                }
                // The heading and list are added only when the count query returned rows. With no
                // rows, the section adds nothing to report.
                if (RowCounter.Apply(TableRows.Apply(lookup)) > BlobReader.ReadInt32(1208))
                {
                    // The heading goes in before the list query runs. If that query then fails,
                    // the method returns with the heading already in report, and the finally block
                    // still sees it.
                    report = StringConcat.Invoke(report, ResourceStrings.Get(32689));
                    valueList = "";
                    query = "";
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32752));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                    query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32523));
                    // List query. It uses its own head string with the same server filter and
                    // section condition, and its rows fill the list built below.
                    result = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                    if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1212), BlobReader.ReadInt32(1216)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1220) != 0) == BlobReader.ReadInt32(1224) ? 1 : 0) == BlobReader.ReadInt32(1228))
                    {
                        errorMessage = message;
                        return;
                    }
                    list = string.Empty;
                    item = string.Empty;
                    // The loop runs from a fixed start value up to and including the row count,
                    // and each row is indexed at row minus a fixed offset. The start and the
                    // offset together decide whether the first and last rows are read.
                    row = BlobReader.ReadInt32(1232);
                    lastRow = RowCounter.Apply(TableRows.Apply(result));
                    // The step uses checked arithmetic, so an overflow throws OverflowException,
                    // which the catch block turns into errorMessage.
                    for (; row <= lastRow; row = checked(row + BlobReader.ReadInt32(1244)))
                    {
                        // Chooses how each name is added. One branch appends the item straight
                        // onto list, and the other joins list and item with an extra resource
                        // string between them.
                        if (StringChecker.Invoke(list))
                        {
                            // Each item is a prefix string followed by the value of one named
                            // column, read through ObjectValue from the indexed row.
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1236))), ResourceStrings.Get(32872))));
                            list = StringConcat.Invoke(list, item);
                        }
                        else
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1240))), ResourceStrings.Get(32872))));
                            // The extra string placed between entries is specific to each section,
                            // so changing it here affects only this list.
                            list = Concatenator.Invoke(list, ResourceStrings.Get(32883), item);
                        }
                    }
                    // The finished list is added to report, followed by a closing string that all
                    // six sections share.
                    report = Concatenator.Invoke(report, list, ResourceStrings.Get(32944));
                }

                // second name list
                query = "";
                // Second section. It has the same steps as the first, with its own condition
                // string, heading and separator.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32458));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                // Condition string for this section. It must match the one used in the list query
                // further down.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32947));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32604));
                lookup = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1248), BlobReader.ReadInt32(1252)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1256) != 0) == BlobReader.ReadInt32(1260) ? 1 : 0) == BlobReader.ReadInt32(1264))
                {
                    errorMessage = message;
                    return;
                }
                if (RowCounter.Apply(TableRows.Apply(lookup)) > BlobReader.ReadInt32(1268))
                {
                    // Heading for the second list, added before its list query runs.
                    report = StringConcat.Invoke(report, ResourceStrings.Get(33028));
                    valueList = "";
                    query = "";
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32752));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                    query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32947));
                    result = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                    if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1272), BlobReader.ReadInt32(1276)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1280) != 0) == BlobReader.ReadInt32(1284) ? 1 : 0) == BlobReader.ReadInt32(1288))
                    {
                        errorMessage = message;
                        return;
                    }
                    list = string.Empty;
                    item = string.Empty;
                    row = BlobReader.ReadInt32(1292);
                    lastRow = RowCounter.Apply(TableRows.Apply(result));
                    for (; row <= lastRow; row = checked(row + BlobReader.ReadInt32(1304)))
                    {
                        if (StringChecker.Invoke(list))
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1296))), ResourceStrings.Get(32872))));
                            list = StringConcat.Invoke(list, item);
                        }
                        else
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1300))), ResourceStrings.Get(32872))));
                            // Uses this section's own separator string, while the item prefix and
                            // the column name are the same as in every section.
                            list = Concatenator.Invoke(list, ResourceStrings.Get(33091), item);
                        }
                    }
                    report = Concatenator.Invoke(report, list, ResourceStrings.Get(32944));
                }

                // third name list
                query = "";
                // Third section, following the same count, heading, list and loop pattern.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32458));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                // Condition string for the third section, repeated in its list query.
                query = StringConcat.Invoke(query, ResourceStrings.Get(33152));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32604));
                lookup = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1308), BlobReader.ReadInt32(1312)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1316) != 0) == BlobReader.ReadInt32(1320) ? 1 : 0) == BlobReader.ReadInt32(1324))
                {
                    errorMessage = message;
                    return;
                }
                if (RowCounter.Apply(TableRows.Apply(lookup)) > BlobReader.ReadInt32(1328))
                {
                    report = StringConcat.Invoke(report, ResourceStrings.Get(33233));
                    valueList = "";
                    query = "";
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32752));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                    query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(33152));
                    result = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                    if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1332), BlobReader.ReadInt32(1336)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1340) != 0) == BlobReader.ReadInt32(1344) ? 1 : 0) == BlobReader.ReadInt32(1348))
                    {
                        errorMessage = message;
                        return;
                    }
                    list = string.Empty;
                    item = string.Empty;
                    row = BlobReader.ReadInt32(1352);
                    lastRow = RowCounter.Apply(TableRows.Apply(result));
                    for (; row <= lastRow; row = checked(row + BlobReader.ReadInt32(1364)))
                    {
                        if (StringChecker.Invoke(list))
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1356))), ResourceStrings.Get(32872))));
                            list = StringConcat.Invoke(list, item);
                        }
                        else
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1360))), ResourceStrings.Get(32872))));
                            // Separator string for the third list.
                            list = Concatenator.Invoke(list, ResourceStrings.Get(33296), item);
                        }
                    }
                    report = Concatenator.Invoke(report, list, ResourceStrings.Get(32944));
                }

                // fourth name list
                query = "";
                // Fourth section, with the same structure and a different condition string.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32458));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                // Condition string for the fourth section, repeated in its list query.
                query = StringConcat.Invoke(query, ResourceStrings.Get(33357));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32604));
                lookup = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1368), BlobReader.ReadInt32(1372)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1376) != 0) == BlobReader.ReadInt32(1380) ? 1 : 0) == BlobReader.ReadInt32(1384))
                {
                    errorMessage = message;
                    return;
                }
                if (RowCounter.Apply(TableRows.Apply(lookup)) > BlobReader.ReadInt32(1388))
                {
                    report = StringConcat.Invoke(report, ResourceStrings.Get(33438));
                    valueList = "";
                    query = "";
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32752));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                    query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(33357));
                    result = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                    if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1392), BlobReader.ReadInt32(1396)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1400) != 0) == BlobReader.ReadInt32(1404) ? 1 : 0) == BlobReader.ReadInt32(1408))
                    {
                        errorMessage = message;
                        return;
                    }
                    list = string.Empty;
                    item = string.Empty;
                    row = BlobReader.ReadInt32(1412);
                    lastRow = RowCounter.Apply(TableRows.Apply(result));
                    for (; row <= lastRow; row = checked(row + BlobReader.ReadInt32(1424)))
                    {
                        if (StringChecker.Invoke(list))
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1416))), ResourceStrings.Get(32872))));
                            list = StringConcat.Invoke(list, item);
                        }
                        else
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1420))), ResourceStrings.Get(32872))));
                            // Separator string for the fourth list.
                            list = Concatenator.Invoke(list, ResourceStrings.Get(33509), item);
                        }
                    }
                    report = Concatenator.Invoke(report, list, ResourceStrings.Get(32944));
                }

                // fifth name list
                query = "";
                // Fifth section, with the same structure.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32458));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                // Condition string for the fifth section, repeated in its list query.
                query = StringConcat.Invoke(query, ResourceStrings.Get(33578));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32604));
                lookup = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1428), BlobReader.ReadInt32(1432)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1436) != 0) == BlobReader.ReadInt32(1440) ? 1 : 0) == BlobReader.ReadInt32(1444))
                {
                    errorMessage = message;
                    return;
                }
                if (RowCounter.Apply(TableRows.Apply(lookup)) > BlobReader.ReadInt32(1448))
                {
                    report = StringConcat.Invoke(report, ResourceStrings.Get(33659));
                    valueList = "";
                    query = "";
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32752));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                    query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(33578));
                    result = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                    if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1452), BlobReader.ReadInt32(1456)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1460) != 0) == BlobReader.ReadInt32(1464) ? 1 : 0) == BlobReader.ReadInt32(1468))
                    {
                        errorMessage = message;
                        return;
                    }
                    list = string.Empty;
                    item = string.Empty;
                    row = BlobReader.ReadInt32(1472);
                    lastRow = RowCounter.Apply(TableRows.Apply(result));
                    for (; row <= lastRow; row = checked(row + BlobReader.ReadInt32(1484)))
                    {
                        if (StringChecker.Invoke(list))
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1476))), ResourceStrings.Get(32872))));
                            list = StringConcat.Invoke(list, item);
                        }
                        else
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1480))), ResourceStrings.Get(32872))));
                            // Separator string for the fifth list.
                            list = Concatenator.Invoke(list, ResourceStrings.Get(33722), item);
                        }
                    }
                    report = Concatenator.Invoke(report, list, ResourceStrings.Get(32944));
                }

                // sixth name list
                query = "";
                // Sixth section, the last name list before the value query.
                query = StringConcat.Invoke(query, ResourceStrings.Get(32458));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                // Condition string for the sixth section, repeated in its list query.
                query = StringConcat.Invoke(query, ResourceStrings.Get(33783));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32604));
                lookup = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1488), BlobReader.ReadInt32(1492)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1496) != 0) == BlobReader.ReadInt32(1500) ? 1 : 0) == BlobReader.ReadInt32(1504))
                {
                    errorMessage = message;
                    return;
                }
                if (RowCounter.Apply(TableRows.Apply(lookup)) > BlobReader.ReadInt32(1508))
                {
                    report = StringConcat.Invoke(report, ResourceStrings.Get(33864));
                    valueList = "";
                    query = "";
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32752));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                    query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                    query = StringConcat.Invoke(query, ResourceStrings.Get(33783));
                    result = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                    if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1512), BlobReader.ReadInt32(1516)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1520) != 0) == BlobReader.ReadInt32(1524) ? 1 : 0) == BlobReader.ReadInt32(1528))
                    {
                        errorMessage = message;
                        return;
                    }
                    list = string.Empty;
                    item = string.Empty;
                    row = BlobReader.ReadInt32(1532);
                    lastRow = RowCounter.Apply(TableRows.Apply(result));
                    for (; row <= lastRow; row = checked(row + BlobReader.ReadInt32(1544)))
                    {
                        if (StringChecker.Invoke(list))
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1536))), ResourceStrings.Get(32872))));
                            list = StringConcat.Invoke(list, item);
                        }
                        else
                        {
                            item = ObjectTextConcat.Invoke(ResourceStrings.Get(32861), ObjectValue.Invoke(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), checked(row - BlobReader.ReadInt32(1540))), ResourceStrings.Get(32872))));
                            // Separator string for the sixth list.
                            list = Concatenator.Invoke(list, ResourceStrings.Get(33931), item);
                        }
                    }
                    report = Concatenator.Invoke(report, list, ResourceStrings.Get(32944));
                }

                // value list and classification
                query = "";
                // Value query. It keeps the server filter, adds its own condition and then appends
                // filterValue after one more resource string.
                query = StringConcat.Invoke(query, ResourceStrings.Get(33996));
                query = StringConcat.Invoke(query, ResourceStrings.Get(32314));
                query = StringConcat.Invoke(query, ObjectTextConcat.Invoke(ResourceStrings.Get(32359), TextEncoder.Apply(TextTrimmer.Apply(serverName))));
                query = StringConcat.Invoke(query, ResourceStrings.Get(34138));
                // filterValue goes into the query text as it is, with none of the trimming or
                // encoding applied to serverName.
                query = Concatenator.Invoke(query, ResourceStrings.Get(34219), filterValue);
                // Its result feeds the value list and the category below. Unlike the name lists,
                // there is no separate count query first.
                result = ReportQueryRunner.Apply(this, query, serverName, databaseName, userName, ref message);
                if ((ComparisonHelper.Invoke(StringSlicer.Apply(message, BlobReader.ReadInt32(1548), BlobReader.ReadInt32(1552)), ResourceStrings.Get(1031), BlobReader.ReadInt32(1556) != 0) == BlobReader.ReadInt32(1560) ? 1 : 0) == BlobReader.ReadInt32(1564))
                {
                    errorMessage = message;
                    return;
                }
                // Without rows, the method ends with a fixed error text in errorMessage. With
                // rows, detectedName is set, which later adds to errorMessage in the finally
                // block.
                if (RowCounter.Apply(TableRows.Apply(result)) > BlobReader.ReadInt32(1568))
                {
                    valueList = "";
                    // Marks that a value list was found. The finally block tests this field, and
                    // this method does not clear it anywhere else, so it keeps whatever value it
                    // last held.
                    detectedName = targetName;
                    // Summary line built from a resource prefix and targetName. The finally block
                    // appends it to errorMessage.
                    summaryText = ObjectTextConcat.Invoke(ResourceStrings.Get(34280), targetName);
                    row = BlobReader.ReadInt32(1572);
                    // Unlike the name-list loops, this loop indexes row directly and lowers the
                    // upper bound by a fixed amount instead. Changing the start or the bound
                    // changes which rows are included.
                    lastRow = checked(RowCounter.Apply(TableRows.Apply(result)) - BlobReader.ReadInt32(1576));
                    for (; row <= lastRow; row = checked(row + BlobReader.ReadInt32(1588)))
                    {
                        // Each row adds a prefix string followed by a fixed-position slice of its
                        // named column, so only part of each stored value appears.
                        valueList = StringConcat.Invoke(valueList, ObjectTextConcat.Invoke(ResourceStrings.Get(34335), StringSlicer.Apply(CellValueReader.Apply(RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), row), ResourceStrings.Get(32872))), BlobReader.ReadInt32(1580), BlobReader.ReadInt32(1584))));
                    }
                    // Trimmed before the length is measured, so trailing whitespace does not count
                    // toward the cut that follows.
                    valueList = TextTrimmer.Apply(valueList);
                    // Keeps a slice whose length is the trimmed length less a fixed amount, which
                    // drops characters from the end of the joined text. The subtraction is
                    // checked, so an overflow would reach the catch block.
                    valueList = StringSlicer.Apply(valueList, BlobReader.ReadInt32(1592), checked(StringLength.Apply(valueList) - BlobReader.ReadInt32(1596)));
                    valueList = StringConcat.Invoke(valueList, ResourceStrings.Get(34348));
                    // The prefix is added only after the suffix, so the cut above never removes
                    // any of it.
                    valueList = StringConcat.Invoke(ResourceStrings.Get(34353), valueList);
                    // Stored so that the finally block can add it to errorMessage.
                    valueSummary = valueList;

                    // The category comes from a single fixed row of the value result, not from
                    // each row.
                    category = RowFieldByName.Apply(ColumnAccessor.Apply(TableRows.Apply(result), BlobReader.ReadInt32(1600)), ResourceStrings.Get(34398));
                    // Four tests of the category run in order and only the first match counts.
                    // Each match appends the same three resource strings and then one string
                    // specific to that category.
                    if (ObjectsEqual.Invoke(category, BlobReader.ReadInt32(1604), BlobReader.ReadInt32(1608) != 0))
                    {
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34429));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34498));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34623));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34746));
                    }
                    else if (ObjectsEqual.Invoke(category, BlobReader.ReadInt32(1612), BlobReader.ReadInt32(1616) != 0))
                    {
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34429));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34498));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34623));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34817));
                    }
                    else if (ObjectsEqual.Invoke(category, BlobReader.ReadInt32(1620), BlobReader.ReadInt32(1624) != 0))
                    {
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34429));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34498));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34623));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34888));
                    }
                    else if (ObjectsEqual.Invoke(category, BlobReader.ReadInt32(1628), BlobReader.ReadInt32(1632) != 0))
                    {
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34429));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34498));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34623));
                        details = StringConcat.Invoke(details, ResourceStrings.Get(34955));
                    }
                    // With no matching category, details is still empty, so this adds nothing to
                    // report.
                    report = StringConcat.Invoke(report, details);
                }
                else
                {
                    // The return runs the finally block. detectedName is not assigned on this
                    // path, so the value-list details are not added to errorMessage here.
                    errorMessage = ResourceStrings.Get(35040);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Records the exception first. ProjectErrorClearer at the end of the block clears
                // it again after the message has been built.
                ProjectErrorSetter.Invoke(ex);
                // Report text built before the exception is dropped, and the finally block then
                // sees an empty report.
                report = "";
                // Array of parts joined into the error text: a resource prefix, the formatted
                // exception, the current time, the error line number and the current time again.
                string[] parts = StringArrayFactory.Create(BlobReader.ReadInt32(1636));
                parts[BlobReader.ReadInt32(1640)] = ResourceStrings.Get(1036);
                parts[BlobReader.ReadInt32(1644)] = ExceptionMessageFormatter.Apply(ex);
                parts[BlobReader.ReadInt32(1648)] = NowText.Invoke();
                parts[BlobReader.ReadInt32(1652)] = IntToString.Invoke(ErrorLineNumber.Invoke());
                parts[BlobReader.ReadInt32(1656)] = NowText.Invoke();
                // Replaces any earlier errorMessage entirely, unlike the finally block, which
                // appends to it.
                errorMessage = StringJoiner.Invoke(parts);
                ProjectErrorClearer.Invoke();
            }
            finally
            {
                // Runs on every exit: a normal end, an early return or an exception. reportText is
                // replaced only when the trimmed report passes this comparison, and otherwise
                // keeps its earlier value.
                if ((ComparisonHelper.Invoke(TextTrimmer.Apply(report), "", BlobReader.ReadInt32(1660) != 0) == BlobReader.ReadInt32(1664) ? 1 : 0) == BlobReader.ReadInt32(1668))
                    reportText = report;
                // Adds the target, the report, the value summary and the summary line to
                // errorMessage, in that order, each followed by the same separator. It does this
                // only when the check on the trimmed detectedName passes.
                if (StringChecker.Invoke(TextTrimmer.Apply(detectedName)))
                {
                    errorMessage = StringConcat.Invoke(errorMessage, ThreeStringConcat.Invoke(ResourceStrings.Get(35141), targetName, ResourceStrings.Get(35170)));
                    // Uses reportText and not report, so it carries whatever the assignment above
                    // left, which may be an earlier value.
                    errorMessage = Concatenator.Invoke(errorMessage, reportText, ResourceStrings.Get(35170));
                    errorMessage = Concatenator.Invoke(errorMessage, valueSummary, ResourceStrings.Get(35170));
                    errorMessage = StringConcat.Invoke(errorMessage, summaryText);
                }
                // Sets CheckedAt, StartDate and EndDate. On its own failures it assigns
                // errorMessage and so replaces the text built above. If it fails before setting
                // CheckedAt, that field keeps its earlier value.
                UpdateStatus();
                // Must come after UpdateStatus, because it reads the CheckedAt value just set. It
                // runs even when a query above failed, and its result goes into writeResult.
                writeResult = new ApexClass.ResultWriter().Write(CheckedAt, outputTarget);
            }
        }

        #endregion
    }
}
