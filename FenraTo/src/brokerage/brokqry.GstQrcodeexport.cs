/*
 * Checks the shared Oracle connection, the process bitness, the XML source file and the output
 * folder, then reads one firm-level configuration row from GST_TRAN_HDR joined to
 * COMPANY_ATGCOMMON and loads the export rows from the XML file into a DataTable. A value in that
 * configuration row chooses a fixed column layout, and the rows are written as comma-separated
 * lines into one or two timestamped files. The state it shares with the rest of the program sits
 * on the ldclasslibrary object passed in: the open connection, the firm number bound into the
 * query, the adapter field it overwrites and the error text it sets. Each step runs only after the
 * one before it succeeds, and the static helper Csvvalue is applied to nearly every text field
 * written.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using Oracle.ManagedDataAccess.Client;
using Velmera;

namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// A pure string helper that reads no instance or shared state, so any method of the class
        /// can call it without touching the connection. Every call here passes the result of
        /// Convert.ToString(...).Trim(). Convert.ToString turns null and DBNull into an empty
        /// string, so the input is never null, and an empty string comes back unchanged.
        /// </summary>
        private static string Csvvalue(string tcValue)
        {
            // Only a comma, a double quote, LF or CR triggers quoting, and a tab or semicolon is
            // left bare. For example, abc stays abc, and a,b becomes "a,b". He said "hi" becomes
            // "He said ""hi""", because each inner quote is doubled before the outer quotes are
            // added. Callers trim first, so line breaks at either end are already gone, and only
            // interior line breaks cause quoting.
            return tcValue.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + tcValue.Replace("\"", "\"\"") + "\"" : tcValue;
        }

        /// <summary>
        /// Loads the export rows from tcXmlfile and writes them to delimited files in the layout
        /// picked by the firm's IMAGE_PATH_PNG setting. It returns the loaded rows, or null on any
        /// failure, with the reason in gcErrormessage. On every exit after the first check, the
        /// shared connection is closed, so the caller must reopen it before the next query.
        /// tcOutputfile gets the first file of a two-file layout. tcB2coutputfile gets the last
        /// file written, or stays empty when no layout matches.
        /// </summary>
        public DataTable GstQrcodeexport(Velmera.ldclasslibrary loVelmera, String tcXmlfile, out String tcOutputfile, string tcFilepath, int tnAngleselection, out String tcB2coutputfile)
        {
            // Out parameters are set up front so that every early return leaves them as empty
            // strings rather than unassigned.
            tcOutputfile = string.Empty;
            tcB2coutputfile = string.Empty;
            // Every step below runs inside this try, the guard checks included. An unexpected
            // exception from the query, the XML load, a missing column or a failed conversion
            // therefore ends in the catch, which builds a message, logs it, closes the connection
            // and returns null.
            try
            {
                // The caller must open the connection before calling. If it is not open, nothing
                // is closed here and the method returns at once.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    // The connection is not open here, so unlike the later exits this one has
                    // nothing to close. The null return plus this text is all the caller gets.
                    loVelmera.gcErrormessage = "Connection with database failed !! Please try again. ";
                    // Returning before any other check means that a caller with a closed
                    // connection gets only this message, even when the XML file or the output
                    // folder is also missing.
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is rejected. On a 32-bit OS this check
                // passes and the method carries on.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        // Bitness is tested at run time, so the same binary passes when it runs as
                        // a 64-bit process and stops here when it is hosted as 32-bit. This check
                        // comes before the file and folder checks, so its message hides any later
                        // problem.
                        loVelmera.gcErrormessage = "Compilation failed !! Please convert target flatform to x64. ";
                        // Each early exit repeats this test-then-close pattern, so the connection
                        // ends closed whichever guard fires after the first one.
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // This check runs before any database work, so a missing source file costs no
                // query.
                if (!System.IO.File.Exists(tcXmlfile))
                {
                    // The message embeds the path as passed. File.Exists also returns false for an
                    // empty path, a malformed path and a path the process may not read, so all of
                    // those end here with the same text.
                    loVelmera.gcErrormessage = "Path : " + tcXmlfile + " Error : Source file is not available !! Can not process request. ";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // lcQrCode holds the output folder that prefixes every file the switch writes.
                // tcFilepath must not be null: Trim on null throws NullReferenceException, which
                // the catch reports as a generic error with a null return.
                String lcQrCode = "";
                // A blank or whitespace-only path falls back to the user's temp folder. Later file
                // names are appended with a backslash, so the result is a Windows path either way.
                if (tcFilepath.Trim() == "")
                {
                    // GetTempPath already ends with a backslash, so the file names joined later
                    // contain two backslashes in a row, such as ...\Temp\\TestCode_...; Windows
                    // file APIs accept the doubled separator.
                    lcQrCode = Path.GetTempPath();
                }
                else
                {
                    // Only outer whitespace is removed. A trailing backslash passed by the caller
                    // is kept, and it likewise gives a doubled separator when file names are
                    // appended.
                    lcQrCode = tcFilepath.Trim();

                }
                // When the folder cannot be created, the method returns null without setting a
                // message of its own. Any text in gcErrormessage comes from Createdirectory.
                bool llReturn = loVelmera.Createdirectory(lcQrCode);

                // The StreamWriter calls in the switch expect this folder to exist. Without this
                // check they would throw DirectoryNotFoundException into the catch, and the caller
                // would get a logged exception message instead of this plain null return.
                if (llReturn == false)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }


                // When GST_QRCODE_ATTACHMENT is not 'Y', the CASE gives '', which Oracle treats as
                // NULL. Convert.ToString later turns that NULL into an empty string, so the switch
                // falls to its default and no file is written. The method still returns the XML
                // rows in that case.
                String loSql = String.Empty;
                // loDatasource holds only the firm configuration rows read from Oracle. The rows
                // that are exported and returned come later from the XML file, into a separate
                // table.
                DataTable loDatasource = new DataTable();

                // Only header rows that have resp_gate set and an invoice_no without '/' are
                // counted. Only the first returned row is read later. GST_PAYMENT_REF_NO joins
                // state code, account number ('000000' when null), the literal '63' and the
                // invoice YYMM twice. For example, state '27', no account and an invoice in March
                // 2024 give '27' + '000000' + '63' + '2403' + '2403' = '2700000063240324 03'
                // without the space.
                loSql = "SELECT CASE WHEN CATG.GST_QRCODE_ATTACHMENT='Y' THEN 'D:\\\\WebSites\\\\FILE\\\\IRN_QR\\\\' ||GTEH.COMP_COD || '\\\\' || to_char(GTEH.INVOICE_DT,'YYYY')|| '\\\\' ||to_char(GTEH.INVOICE_DT,'MM')|| '\\\\'||GTEH.TRAN_SLIP_NO||'.png' ELSE '' END AS IMAGE_PATH_PNG ,(ORG_BRANCH_STATE_CODE || '' || CASE WHEN ORG_BRANCH_BANK_ACNO IS NULL THEN '000000' ELSE ORG_BRANCH_BANK_ACNO END || '' || '63' || '' || TO_CHAR(GTEH.INVOICE_DT, 'YYMM') || '' || TO_CHAR(GTEH.INVOICE_DT, 'YYMM')) AS GST_PAYMENT_REF_NO FROM GST_TRAN_HDR GTEH  INNER JOIN COMPANY_ATGCOMMON CATG ON GTEH.COMP_COD = CATG.COMPANY_CODE WHERE UPPER(GTEH.COMP_COD)=:tcFirmnumber and gteh.resp_gate is not null and gteh.invoice_no  not like '%/%'";
                // Assigning to moDataadapter replaces any adapter stored on the shared object, so
                // code that reads that field after this call sees this query's adapter. The
                // statement holds a single bind variable, so the one parameter added below lines
                // up with :tcFirmnumber whether ODP.NET binds by position or by name.
                loVelmera.moDataadapter = new OracleDataAdapter(loSql, loVelmera.gcConn);
                // The column is upper-cased but the bound value is not. A firm number holding
                // lower-case letters therefore never matches, and the call ends in the "not
                // configured" error below.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("tcFirmnumber", loVelmera.gcFirmnumber));
                // The adapter finds the connection already open and leaves it open afterwards, as
                // DbDataAdapter.Fill does with a connection it did not open itself. The table
                // starts empty, so the count returned equals loDatasource.Rows.Count.
                int contains = loVelmera.moDataadapter.Fill(loDatasource);

                // No qualifying header row for the firm means the interface counts as
                // unconfigured. The XML is never read in that case.
                if (loDatasource.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Interface in not configured for firm !! Connection with database failed !! Please try again. ";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    // Returning here leaves both out parameters empty and the XML file unread, so
                    // no output file is created for a firm with no qualifying header row.
                    return null;
                }
                // Only the first row's reference is checked. The same row also drives the layout
                // switch below.
                if (string.IsNullOrEmpty(Convert.ToString(loDatasource.Rows[0]["GST_PAYMENT_REF_NO"])))
                {
                    // Convert.ToString maps a NULL column to an empty string, so a NULL reference
                    // and an empty one both stop the export here, before the XML is opened.
                    loVelmera.gcErrormessage = "Please Check Reference No";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // loDatasourceXml holds the export rows and becomes the return value on success.
                // Its columns come only from the XML file, so every column name that a layout
                // reads must exist there. Otherwise the DataRow indexer throws ArgumentException
                // and the export ends in the catch.
                DataTable loDatasourceXml = new DataTable();

                // A new settings object is built on each call, so the DTD and resolver choices
                // below apply only to this load and to no other reader in the program.
                XmlReaderSettings loXmlsettings = new XmlReaderSettings();
                // Prohibiting DTDs and clearing the resolver stop the reader from expanding
                // entities or fetching external resources while it loads the file.
                loXmlsettings.DtdProcessing = DtdProcessing.Prohibit;
                loXmlsettings.XmlResolver = null;
                // The reader is disposed right after loading. The file handle is released before
                // any output file is created.
                using (XmlReader loXmlreader = XmlReader.Create(tcXmlfile, loXmlsettings))
                {
                    // DataTable.ReadXml does not infer a schema, so the file has to carry one,
                    // usually inline, or the call throws into the catch. Column types come from
                    // that schema. A date column typed as dateTime arrives as DateTime. An untyped
                    // column arrives as text, which Convert.ToDateTime later parses with the
                    // current culture.
                    loDatasourceXml.ReadXml(loXmlreader);
                }

                // The same writer variable is reused across layouts. Layouts with two files close
                // the first one inside the case and leave only the last open for the close after
                // the switch.
                StreamWriter file = null;
                // lcOutputfile always holds the path of the writer opened most recently. After the
                // switch it is copied to tcB2coutputfile, and it stays empty when the default
                // branch runs.
                String lcOutputfile = string.Empty;
                // The first header row's trimmed image path picks the layout. A value that matches
                // no case writes no file, and the method still returns the loaded rows.
                switch (Convert.ToString(loDatasource.Rows[0]["IMAGE_PATH_PNG"]).Trim())
                {
                    // The match is exact and case-sensitive against the trimmed value. Only the
                    // first configuration row is consulted, whatever any other rows returned by
                    // the query hold.
                    case "\\\\D:\\WebSites\\FILE\\IRN_QR\\11ATGLCT\\2021\\08\\1126A.png":
                        // File names carry a second-resolution timestamp. Two runs in the same
                        // second reuse the name, and StreamWriter overwrites that file.
                        lcOutputfile = lcQrCode + "\\TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt";
                        // This StreamWriter constructor creates the file or truncates an existing
                        // one, and it writes UTF-8 without a byte order mark. A locked file or a
                        // missing folder throws an IOException, which reaches the catch.
                        file = new StreamWriter(lcOutputfile);
                        // The header is written as one literal line and does not pass through
                        // Csvvalue, so each comma in it is a column separator. The data lines that
                        // follow are built separately and are not checked against it.
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT,Des_value118");
                        // The index runs from 0 to Rows.Count - 1, so the loop condition is the
                        // same as index < Rows.Count.
                        int lnIrnTxtRowindex = 0;
                        // Rows are visited in file order. An XML file with no rows leaves only the
                        // header line in each file.
                        while (lnIrnTxtRowindex <= loDatasourceXml.Rows.Count - 1)
                        {
                            // All three dates are converted even where only one is written. A row
                            // with a missing or unparseable date throws, which aborts the whole
                            // export through the catch below. Any file already opened is left
                            // partly written.
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[lnIrnTxtRowindex]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnIrnTxtRowindex]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnIrnTxtRowindex]["GST_GATE_DT"]);
                            // This file takes only rows that carry a QR code number. The second
                            // file of this layout takes the rest, so each row lands in exactly one
                            // of the two.
                            if (!string.IsNullOrEmpty(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["GST_QRCODE_NO"])))
                            {
                                // Each line starts with a comma, which leaves the SlNo column
                                // empty and shifts SLNO into the next column. Values are trimmed,
                                // and a value holding a comma, quote or line break is quoted as
                                // CSV does, so it stays in its own column.
                                file.WriteLine("," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SLNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["VER_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["EWBNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["COMP_COD"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["IRNAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["IRN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SIGNED_INVOICE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SIGNED_QRCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["GSTORGNO"]).Trim())
                                + "," + lcInvoiceDate1.ToString("yyyy-MM-dd")
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["INVOICE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_TIN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["CATAGORY_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["GSTIN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_REGISTRATION_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_ADDRESS1"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_PHONE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_EMAIL"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_BRANCH_BANK_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_BRANCH_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_BRANCH_BANK_BRANCH"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_BRANCH_BANK_ACNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["LMBNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["DIVERSION_LR_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["CGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["CGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["IGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["IGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["JURIS_COD"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["COMP_PAN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BANK_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BRANCH_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ORG_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["PAY_DUE_DATE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["ACCOUNT_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["IFSC_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["PAYMENT_TERMS"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYACCOUNT_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["PLACE_OF_SUPPLY"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BILL_TO_GSTIN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_CATEGORY_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_PAN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BILL_TO_REGISTRATION_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_ADDRESS1"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["GST_QRCODE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_CNTRY_COD"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_PHNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_EMAIL"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["BUYER_DTLS_TIN_NO"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_GSTIN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_LEGAL_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_ADDRESS1"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_PHONE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnTxtRowindex]["SHIP_TO_EMAIL"]).Trim()));
                            }
                            // The increment sits outside the QR filter, so a skipped row still
                            // advances the index. Moving it inside the if would loop forever on
                            // the first row that has no QR code number.
                            lnIrnTxtRowindex++;
                        }
                        // Close flushes the buffered text and releases the handle, so the .txt
                        // file is complete on disk before its path is handed to the caller.
                        if (file != null)
                        {
                            file.Close();
                        }
                        // The first file's path goes out through tcOutputfile before lcOutputfile
                        // is reused for the second file. The second path reaches the caller
                        // through tcB2coutputfile after the switch.
                        tcOutputfile = lcOutputfile;
                        // A .csv extension keeps this name apart from the .txt file written just
                        // before, even when both share the same timestamp.
                        lcOutputfile = lcQrCode + "\\TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        // The second writer goes into the same variable. The first was closed just
                        // above, so no open handle is lost when the reference is overwritten.
                        file = new StreamWriter(lcOutputfile);
                        // The .csv file gets the same header text as the .txt file. The two files
                        // of this layout therefore share one set of column positions, apart from
                        // the single field swapped in the data lines.
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT,Des_value118");
                        // A separate index starts again at 0, because the second file makes its
                        // own full pass over all XML rows.
                        int lnIrnCsvRowindex = 0;
                        // Each XML row is visited twice in this layout, and its dates are
                        // converted in both passes. A value that fails in the second pass still
                        // ends the export, but only after the .txt file has been finished and its
                        // path set in tcOutputfile.
                        while (lnIrnCsvRowindex <= loDatasourceXml.Rows.Count - 1)
                        {
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[lnIrnCsvRowindex]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnIrnCsvRowindex]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnIrnCsvRowindex]["GST_GATE_DT"]);
                            // This is the complement of the first file's filter: only rows with an
                            // empty or missing QR code number.
                            if (string.IsNullOrEmpty(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["GST_QRCODE_NO"])))
                            {
                                // Same field order as the first file, except that
                                // SHIP_TO_TRADE_NAME takes the place of SHIP_TO_LOCATION.
                                file.WriteLine("," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SLNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["VER_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["EWBNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["COMP_COD"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["IRNAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["IRN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SIGNED_INVOICE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SIGNED_QRCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["GSTORGNO"]).Trim())
                                + "," + lcInvoiceDate1.ToString("yyyy-MM-dd")
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["INVOICE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_TIN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["CATAGORY_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["GSTIN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_REGISTRATION_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_ADDRESS1"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_PHONE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_EMAIL"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_BRANCH_BANK_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_BRANCH_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_BRANCH_BANK_BRANCH"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_BRANCH_BANK_ACNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["LMBNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["DIVERSION_LR_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["CGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["CGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["IGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["IGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["JURIS_COD"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["COMP_PAN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BANK_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BRANCH_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ORG_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["PAY_DUE_DATE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["ACCOUNT_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["IFSC_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["PAYMENT_TERMS"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYACCOUNT_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["PLACE_OF_SUPPLY"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BILL_TO_GSTIN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_CATEGORY_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_PAN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BILL_TO_REGISTRATION_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_ADDRESS1"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["GST_QRCODE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_CNTRY_COD"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_PHNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_EMAIL"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["BUYER_DTLS_TIN_NO"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_GSTIN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_LEGAL_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_ADDRESS1"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_TRADE_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_PHONE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnIrnCsvRowindex]["SHIP_TO_EMAIL"]).Trim()));
                            }
                            // As in the first pass, the increment runs for every row, whether or
                            // not the row was written.
                            lnIrnCsvRowindex++;
                        }
                        // Breaking leaves the .csv writer open. The close after the switch
                        // finishes it, and its path then becomes tcB2coutputfile.
                        break;
                    // Same two-file split as the first layout, by QR code presence.
                    case "02":
                        // The pattern ddMMyyyyHHmmss gives fourteen digits, day first and seconds
                        // last. DateTime.Now is read separately for the .txt and .csv names, so
                        // when the clock crosses a second boundary between the two reads, the
                        // names differ in their timestamp as well as their extension.
                        lcOutputfile = lcQrCode + "\\TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt";
                        file = new StreamWriter(lcOutputfile);
                        // The header text is character for character the same as the first
                        // layout's, so files from both layouts share column positions.
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT,Des_value118");
                        int lnQrcodenoTxtRowindex = 0;
                        while (lnQrcodenoTxtRowindex <= loDatasourceXml.Rows.Count - 1)
                        {
                            // The three date conversions come before the QR filter, so even rows
                            // that this pass will not write must hold parseable dates.
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["GST_GATE_DT"]);
                            // The presence test reads GST_QRCODE_NO, although this layout writes
                            // QR_CODE_NO in the position where the first layout writes IRN. A row
                            // with QR_CODE_NO set but GST_QRCODE_NO empty therefore goes to the
                            // .csv file, not the .txt file.
                            if (!string.IsNullOrEmpty(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["GST_QRCODE_NO"])))
                            {
                                // This layout writes QR_CODE_NO where the first layout writes IRN,
                                // and BUYER_DTLS_PINCODE where it writes ORG_REGISTRATION_NAME.
                                // GSTORGNO goes through Int64, so leading zeros are dropped
                                // ("00123" becomes "123"). A non-numeric or missing value throws
                                // and ends the export.
                                file.WriteLine("," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SLNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["VER_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["EWBNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["COMP_COD"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["IRNAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["QR_CODE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SIGNED_INVOICE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SIGNED_QRCODE"]).Trim())
                                + "," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["GSTORGNO"])).Trim()
                                + "," + lcInvoiceDate1.ToString("yyyy-MM-dd")
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["INVOICE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_TIN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["CATAGORY_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["GSTIN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_ADDRESS1"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_PHONE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_EMAIL"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_BRANCH_BANK_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_BRANCH_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_BRANCH_BANK_BRANCH"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_BRANCH_BANK_ACNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["LMBNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["DIVERSION_LR_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["CGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["CGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["IGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["IGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["JURIS_COD"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["COMP_PAN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BANK_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BRANCH_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ORG_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["PAY_DUE_DATE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["ACCOUNT_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["IFSC_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["PAYMENT_TERMS"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYACCOUNT_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["PLACE_OF_SUPPLY"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BILL_TO_GSTIN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_CATEGORY_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_PAN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BILL_TO_REGISTRATION_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_ADDRESS1"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["GST_QRCODE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_CNTRY_COD"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_PHNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_EMAIL"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["BUYER_DTLS_TIN_NO"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_GSTIN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_LEGAL_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_ADDRESS1"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_PHONE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoTxtRowindex]["SHIP_TO_EMAIL"]).Trim()));
                            }
                            // In the line above, GSTORGNO is not passed through Csvvalue. An Int64
                            // printed as text holds only digits and an optional minus sign, so it
                            // never needs quoting. When the cell is text, Convert.ToInt64 parses
                            // it with the current culture and accepts only a whole number, so 12.5
                            // throws FormatException. When the schema types it as a double, a
                            // fraction is rounded to the nearest integer, with halves going to the
                            // even neighbour, so 12.5 gives 12.
                            lnQrcodenoTxtRowindex++;
                        }
                        // Close flushes the .txt content before tcOutputfile takes its path, so
                        // the caller never gets the path of an unflushed file.
                        if (file != null)
                        {
                            file.Close();
                        }
                        // The .txt path is handed out before lcOutputfile is overwritten with the
                        // .csv path.
                        tcOutputfile = lcOutputfile;
                        lcOutputfile = lcQrCode + "\\TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        // The .csv writer is opened only after the .txt writer is closed, so at
                        // most one output file is open at any moment during this layout.
                        file = new StreamWriter(lcOutputfile);
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT,Des_value118");
                        // The second pass starts again at index 0 and reads every XML row.
                        int lnQrcodenoCsvRowindex = 0;
                        while (lnQrcodenoCsvRowindex <= loDatasourceXml.Rows.Count - 1)
                        {
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["GST_GATE_DT"]);
                            // This filter is the exact complement of the .txt filter. With N XML
                            // rows, the two files together hold N data lines, for example 7 and 3
                            // out of 10.
                            if (string.IsNullOrEmpty(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["GST_QRCODE_NO"])))
                            {
                                // Same fields as the .txt file of this layout except
                                // SHIP_TO_TRADE_NAME in place of SHIP_TO_LOCATION.
                                file.WriteLine("," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SLNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["VER_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["EWBNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["COMP_COD"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["IRNAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["QR_CODE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SIGNED_INVOICE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SIGNED_QRCODE"]).Trim())
                                + "," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["GSTORGNO"])).Trim()
                                + "," + lcInvoiceDate1.ToString("yyyy-MM-dd")
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["INVOICE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_TIN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["CATAGORY_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["GSTIN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_ADDRESS1"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_PHONE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_EMAIL"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_BRANCH_BANK_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_BRANCH_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_BRANCH_BANK_BRANCH"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_BRANCH_BANK_ACNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["LMBNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["DIVERSION_LR_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["CGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["CGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["IGST_AMOUNT"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["IGST_PER"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["JURIS_COD"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["COMP_PAN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BANK_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BRANCH_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ORG_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["PAY_DUE_DATE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["ACCOUNT_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["IFSC_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["PAYMENT_TERMS"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYACCOUNT_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["PLACE_OF_SUPPLY"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BILL_TO_GSTIN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_CATEGORY_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_PAN_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BILL_TO_REGISTRATION_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_ADDRESS1"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_LOCATION"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["GST_QRCODE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_CNTRY_COD"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_PHNO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_EMAIL"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["BUYER_DTLS_TIN_NO"]).Trim())
                                + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_GSTIN"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_LEGAL_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_ADDRESS1"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_ADDRESS2"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_TRADE_NAME"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_PINCODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_STATE_CODE"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_PHONE_NO"]).Trim())
                                + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodenoCsvRowindex]["SHIP_TO_EMAIL"]).Trim()));
                            }
                            // Rows with a QR code number were skipped by the filter, but they
                            // still advance the index here.
                            lnQrcodenoCsvRowindex++;
                        }
                        // The .csv writer stays open for the close after the switch, which also
                        // hands its path to tcB2coutputfile.
                        break;
                    // Unlike the two-file layouts, this case never assigns tcOutputfile. The
                    // caller gets an empty tcOutputfile and finds the only file through
                    // tcB2coutputfile.
                    case "03":
                        // A single file with no QR filter: every XML row is written.
                        lcOutputfile = lcQrCode + "\\B2C_TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        // The B2C_TestCode_ prefix keeps these names apart from the TestCode_
                        // files of the two-file layouts written to the same folder.
                        file = new StreamWriter(lcOutputfile);
                        // This layout has its own header, ending at Des_value83, and it shares no
                        // header text with the two-file layouts.
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83");
                        // The row index is never written to the file. Any serial-like values in
                        // the output come from the XML's SLNO and SLINO columns.
                        int lnB2cRowindex = 0;
                        while (lnB2cRowindex <= loDatasourceXml.Rows.Count - 1)
                        {
                            // GST_INVOICE_DT and GST_GATE_DT are written in this layout, so these
                            // conversions matter here. Here dates use dd-MM-yyyy, where the
                            // earlier layouts use yyyy-MM-dd.
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[lnB2cRowindex]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnB2cRowindex]["GST_INVOICE_DT"]);
                            // GSTORGNO goes through Convert.ToInt64 in this layout too. A missing
                            // or non-integer value throws and ends the whole export, even though
                            // earlier rows have already been written.
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnB2cRowindex]["GST_GATE_DT"]);
                            // The line starts with two commas, leaving the first two columns
                            // empty. ORG_BRANCH_BANK_NAME is written twice, at two separate
                            // positions.
                            file.WriteLine(",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORIGIN_STATE_CODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORIGIN_CITY"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORIGIN_ADDRESS"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["STOCK_TRANSFER_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ERP_REF_DOC_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["CRDRCTZONE"]).Trim())
                            + "," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[lnB2cRowindex]["GSTORGNO"])).Trim()
                            + "," + lcInvoiceDate1.ToString("dd-MM-yyyy")
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["INVOICE_CATEGORY"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SLNO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["INVOICE_SUB_CATEGORY"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SCENARIO_TYPE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["LEGAL_NAME_OF_BUYER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["TRADE_NAME_OF_BUYER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["BILL_TO_URP_TYPE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["DISP_DTLS_NM"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SHIP_TO_GSTIN"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["DISP_DTLS_ADDRESS1"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["DISP_DTLS_ADDRESS2"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["GST_QRCODE_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["DISP_DTLS_LOCATION"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["BUYER_DTLS_PHNO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SHIP_TO_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SHIP_TO_STATE_CODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["DISP_DTLS_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SHIP_TO_EMAIL"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["BUYER_DTLS_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORG_REGISTRATION_NAME"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["COMP_COD"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["IS_SERVICE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["BUYER_DTLS_TIN_NO"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORG_BRANCH_BANK_NAME"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["DIVERSION_LR_NO"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORG_BRANCH_BANK_NAME"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["CGST_AMOUNT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["CGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SGST_AMOUNT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["IGST_AMOUNT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["IGST_PER"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SHIP_TO_ADDRESS1"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SHIP_TO_ADDRESS2"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORG_STATE_CODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["EXP_INVOICE_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["EXP_COUNTRY"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORG_GSTIN"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORG_LEGAL_NAME"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SLINO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["HSN_SAC_CODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["PRODUCT_NAME"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["PRODUCT_DESC"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["BATCH_NAME"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["BATCH_EXPIRY_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["QUANTITY"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["UNIT_TYPE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["PRODUCT_RATE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["SPLY_DISCOUNT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORD_AMOUNT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORD_OTHERS_SPLY_AMT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORD_TAX_RATE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["ORD_PROD_AMT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["TOTAL_TAXABLE_AMT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["CESS_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["CESS_NON_ADVOL"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["STATE_CESS_RATE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["STATE_CESS_AMT"]).Trim())
                            + "," + lcGST_INVOICE_DT.ToString("dd-MM-yyyy")
                            + "," + lcGST_GATE_DT.ToString("dd-MM-yyyy")
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_001"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_002"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_003"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_004"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_005"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_006"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_007"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_008"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_009"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_010"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_011"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_012"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_013"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_014"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_015"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_016"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_017"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_018"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_019"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_020"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_021"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_022"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_023"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_024"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_025"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_026"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_027"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_028"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_029"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_030"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_031"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_032"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_033"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_034"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_035"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_036"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_037"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_038"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_039"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_040"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_041"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_042"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_043"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_044"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_045"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_046"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_047"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_048"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_049"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_050"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_051"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_052"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_053"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_054"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_055"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_056"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_057"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_058"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_059"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_060"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_061"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_062"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_063"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_064"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_065"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_066"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_067"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_068"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_069"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_070"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_071"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_072"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_073"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_074"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_075"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_076"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_077"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_078"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_079"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_080"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_081"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_082"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_083"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_084"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_085"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_086"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_087"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_088"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_089"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_090"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_091"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_092"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_093"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_094"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_095"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_096"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_097"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_098"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_099"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_100"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_101"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_102"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_103"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_104"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_105"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_106"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_107"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_108"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_109"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_110"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_111"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_112"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_113"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_114"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_115"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_116"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_117"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_118"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_119"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_120"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_121"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_122"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_123"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_124"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_125"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_126"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_127"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_128"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnB2cRowindex]["FIELD_129"]).Trim()));
                            // The line above reads FIELD_001 to FIELD_129 in numeric order, and
                            // each must exist as a column in the XML schema, even when empty. All
                            // three dates in this layout use dd-MM-yyyy, so a single-digit day or
                            // month is padded to two digits.
                            lnB2cRowindex++;
                        }
                        // The B2C writer is closed after the switch, and its path becomes
                        // tcB2coutputfile.
                        break;
                    // Like the B2C layout, this case leaves tcOutputfile empty. Its single file
                    // reaches the caller only through tcB2coutputfile.
                    case "04":
                        // A single file holding every row, whether or not it has a QR code.
                        lcOutputfile = lcQrCode + "\\QrCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        // The name starts with QrCode_ and ends in .csv, and no .txt file
                        // accompanies it.
                        file = new StreamWriter(lcOutputfile);
                        // This header ends at INV_DT. It has no trailing Des_value118 column,
                        // unlike the two-file layouts' header.
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT");
                        // The row index is not written. The first column of each line comes from
                        // the XML's SLNO.
                        int lnQrcodeRowindex = 0;
                        while (lnQrcodeRowindex <= loDatasourceXml.Rows.Count - 1)
                        {
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodeRowindex]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodeRowindex]["GST_INVOICE_DT"]);
                            // In the format dd/MM/yyyy used below, '/' is the culture's date
                            // separator rather than a literal slash, so a culture whose separator
                            // is '-' or '.' writes that character instead. dd and MM pad to two
                            // digits.
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodeRowindex]["GST_GATE_DT"]);
                            // INV_DT must also be present and parseable in this layout, in
                            // addition to the three dates read by every layout.
                            DateTime lcInvDate = Convert.ToDateTime(loDatasourceXml.Rows[lnQrcodeRowindex]["INV_DT"]);
                            // Here the line starts with SLNO itself, with no leading empty column.
                            file.WriteLine(Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["SLNO"]).Trim())
                            + ",," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[lnQrcodeRowindex]["GSTORGNO"])).Trim()
                            + "," + lcInvDate.ToString("dd/MM/yyyy")
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["GST_QRCODE_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["BUYER_DTLS_PHNO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["BUYER_DTLS_PHNO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["DISP_DTLS_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["SHIP_TO_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["SHIP_TO_STATE_CODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["DISP_DTLS_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["SHIP_TO_EMAIL"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["DISP_DTLS_PINCODE"]).Trim())
                            + "," + string.Empty
                            + ",," + (Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["IS_SERVICE"]).Trim() == "Y" ? "Yes" : "")
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["BUYER_DTLS_TIN_NO"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["TOTAL_AMT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["TOTAL_AMT"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["TOTAL_AMT"]).Trim())
                            + "," + Convert.ToString(Convert.ToDouble(loDatasourceXml.Rows[lnQrcodeRowindex]["CGST_AMOUNT"]) + Convert.ToDouble(loDatasourceXml.Rows[lnQrcodeRowindex]["SGST_AMOUNT"]) + Convert.ToDouble(loDatasourceXml.Rows[lnQrcodeRowindex]["IGST_AMOUNT"])).Trim()
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["IGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["SGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["CGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["ORG_STATE_CODE"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["TOTAL_AMT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["IGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["SGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["CGST_PER"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnQrcodeRowindex]["ORG_STATE_CODE"]).Trim())
                            + ",");
                            lnQrcodeRowindex++;
                        }
                        // Several source columns fill more than one output column in this layout:
                        // TOTAL_AMT four times, DISP_DTLS_PINCODE three times, and
                        // BUYER_DTLS_PHNO, IGST_PER, SGST_PER, CGST_PER and ORG_STATE_CODE twice
                        // each. The string.Empty term adds one empty column, and the final comma
                        // leaves one empty column at the end.
                        break;
                    // This case also leaves tcOutputfile empty, and the InvoiceNo_ file reaches
                    // the caller only through tcB2coutputfile.
                    case "05":
                        // A single file holding every row. INV_DT is required, as in the previous
                        // layout.
                        lcOutputfile = lcQrCode + "\\InvoiceNo_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        file = new StreamWriter(lcOutputfile);
                        // This header ends at Des_value82, one column before the end of the B2C
                        // layout's header.
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82");
                        int lnInvoicenoRowindex = 0;
                        while (lnInvoicenoRowindex <= loDatasourceXml.Rows.Count - 1)
                        {
                            // All four date columns, INV_DT included, are converted before the
                            // line is built, so a failure on any of them stops the export before
                            // this row's line is written.
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[lnInvoicenoRowindex]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnInvoicenoRowindex]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[lnInvoicenoRowindex]["GST_GATE_DT"]);
                            DateTime lcInvDate = Convert.ToDateTime(loDatasourceXml.Rows[lnInvoicenoRowindex]["INV_DT"]);
                            // SLNO is written twice: once in the first column and again after the
                            // date.
                            file.WriteLine(Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SLNO"]).Trim())
                            + ",," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[lnInvoicenoRowindex]["GSTORGNO"])).Trim()
                            + "," + lcInvDate.ToString("dd/MM/yyyy")
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SLNO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["INVOICE_SUB_CATEGORY"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SCENARIO_TYPE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["LEGAL_NAME_OF_BUYER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["TRADE_NAME_OF_BUYER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["BILL_TO_URP_TYPE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["DISP_DTLS_NM"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SHIP_TO_GSTIN"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["DISP_DTLS_ADDRESS1"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["DISP_DTLS_ADDRESS2"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["GST_QRCODE_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["BUYER_DTLS_PHNO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["BUYER_DTLS_PHNO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SHIP_TO_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SHIP_TO_STATE_CODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["DISP_DTLS_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SHIP_TO_EMAIL"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["ORDER_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["DISP_DTLS_PINCODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["MRP"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SHELF_LIFE"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["BUYER_DTLS_TIN_NO"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["IS_SERVICE"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["TOTAL_AMT"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["TOTAL_AMT"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["TOTAL_AMT"]).Trim())
                            + "," + Convert.ToString(Convert.ToDouble(loDatasourceXml.Rows[lnInvoicenoRowindex]["CGST_AMOUNT"]) + Convert.ToDouble(loDatasourceXml.Rows[lnInvoicenoRowindex]["SGST_AMOUNT"]) + Convert.ToDouble(loDatasourceXml.Rows[lnInvoicenoRowindex]["IGST_AMOUNT"])).Trim()
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["IGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["CGST_PER"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["CGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["IGST_PER"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["ORG_STATE_CODE"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["ORG_STATE_CODE"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["SGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["IGST_PER"]).Trim())
                            + "," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["CGST_PER"]).Trim())
                            + ",," + Csvvalue(Convert.ToString(loDatasourceXml.Rows[lnInvoicenoRowindex]["ORG_STATE_CODE"]).Trim())
                            + ",,");
                            // In the line above, IS_SERVICE is written as trimmed text and is not
                            // mapped to Yes as in the QrCode_ layout. The tax-sum column follows
                            // the same double addition and the same failure rules as that layout.
                            // The line ends with two commas, which leave two empty columns at the
                            // end.
                            lnInvoicenoRowindex++;
                        }
                        // Closing this writer is left to the code after the switch.
                        break;
                    // Any other value ends here, including the empty string that results when the
                    // query's CASE gives NULL. No writer is opened, and lcOutputfile keeps its
                    // empty initial value.
                    default:
                        break;
                }
                // Closes the last writer a case left open. For two-file layouts, this is the .csv
                // file.
                if (file != null)
                {
                    // The null test covers the default branch, where no writer was opened. Every
                    // other branch reaches this close with one writer still open.
                    file.Close();
                }
                // In two-file layouts this is the second file. In single-file layouts it is the
                // only file. With no matching layout it is empty.
                tcB2coutputfile = lcOutputfile;
                // The connection is closed only after all files are complete, and before the rows
                // are returned, so no database resource stays open while the caller uses the
                // result.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The rows are returned even when no layout matched and nothing was written.
                return loDatasourceXml;
            }
            catch (Exception ex)
            {
                // It stays 0 when the trace carries no line information, which is the usual case
                // when debug symbols are not deployed alongside the assembly.
                Int32 lnLineNumber = 0;
                // Reads the number after the first ":line " marker in the stack trace. For
                // example, "...:line 117" gives 117. When the trace carries no line information, 0
                // is reported.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        lnLineNumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value);
                    }
                }
                // MethodBase.GetCurrentMethod().Name gives GstQrcodeexport here. A message
                // therefore reads Error Message: followed by the exception text, a line break (CR
                // LF on Windows), then Procedure Name: GstQrcodeexport() and exception line No is
                // :40. It replaces any earlier text in gcErrormessage, such as text that
                // Createdirectory may have left.
                loVelmera.gcErrormessage = "Error Message: " + ex.Message + Environment.NewLine + "Procedure Name: " + MethodBase.GetCurrentMethod().Name + "() and exception line No is :" + lnLineNumber;
                // The error is logged under the firm number before the connection is closed, so
                // the log records which firm failed.
                loVelmera.WriteToErrorLog("GstQrcodeexport-Printing", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", "");
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // On this path tcB2coutputfile is still empty, because it is set only after the
                // switch. tcOutputfile may already hold the path of a finished .txt file, when the
                // failure came in the second pass of a two-file layout. The null return, not an
                // empty out value, is what marks the failure.
                return null;
            }
        }
    }
}
