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
            try
            {
                // The caller must open the connection before calling. If it is not open, nothing
                // is closed here and the method returns at once.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection with database failed !! Please try again. ";
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is rejected. On a 32-bit OS this check
                // passes and the method carries on.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Compilation failed !! Please convert target flatform to x64. ";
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
                    loVelmera.gcErrormessage = "Path : " + tcXmlfile + " Error : Source file is not available !! Can not process request. ";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                String lcQrCode = "";
                // A blank or whitespace-only path falls back to the user's temp folder. Later file
                // names are appended with a backslash, so the result is a Windows path either way.
                if (tcFilepath.Trim() == "")
                {
                    lcQrCode = Path.GetTempPath();
                }
                else
                {
                    lcQrCode = tcFilepath.Trim();

                }
                // When the folder cannot be created, the method returns null without setting a
                // message of its own. Any text in gcErrormessage comes from Createdirectory.
                bool llReturn = loVelmera.Createdirectory(lcQrCode);

                if (llReturn == false)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }


                String loSql = String.Empty;
                DataTable loDatasource = new DataTable();

                // Only header rows that have resp_gate set and an invoice_no without '/' are
                // counted. Only the first returned row is read later. GST_PAYMENT_REF_NO joins
                // state code, account number ('000000' when null), the literal '63' and the
                // invoice YYMM twice. For example, state '27', no account and an invoice in March
                // 2024 give '27' + '000000' + '63' + '2403' + '2403' = '2700000063240324 03'
                // without the space.
                loSql = "SELECT CASE WHEN CATG.GST_QRCODE_ATTACHMENT='Y' THEN 'D:\\\\WebSites\\\\FILE\\\\IRN_QR\\\\' ||GTEH.COMP_COD || '\\\\' || to_char(GTEH.INVOICE_DT,'YYYY')|| '\\\\' ||to_char(GTEH.INVOICE_DT,'MM')|| '\\\\'||GTEH.TRAN_SLIP_NO||'.png' ELSE '' END AS IMAGE_PATH_PNG ,(ORG_BRANCH_STATE_CODE || '' || CASE WHEN ORG_BRANCH_BANK_ACNO IS NULL THEN '000000' ELSE ORG_BRANCH_BANK_ACNO END || '' || '63' || '' || TO_CHAR(GTEH.INVOICE_DT, 'YYMM') || '' || TO_CHAR(GTEH.INVOICE_DT, 'YYMM')) AS GST_PAYMENT_REF_NO FROM GST_TRAN_HDR GTEH  INNER JOIN COMPANY_ATGCOMMON CATG ON GTEH.COMP_COD = CATG.COMPANY_CODE WHERE UPPER(GTEH.COMP_COD)=:tcFirmnumber and gteh.resp_gate is not null and gteh.invoice_no  not like '%/%'";
                loVelmera.moDataadapter = new OracleDataAdapter(loSql, loVelmera.gcConn);
                // The column is upper-cased but the bound value is not. A firm number holding
                // lower-case letters therefore never matches, and the call ends in the "not
                // configured" error below.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("tcFirmnumber", loVelmera.gcFirmnumber));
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
                    return null;
                }
                // Only the first row's reference is checked. The same row also drives the layout
                // switch below.
                if (string.IsNullOrEmpty(Convert.ToString(loDatasource.Rows[0]["GST_PAYMENT_REF_NO"])))
                {
                    loVelmera.gcErrormessage = "Please Check Reference No";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                DataTable loDatasourceXml = new DataTable();

                XmlReaderSettings loXmlsettings = new XmlReaderSettings();
                // Prohibiting DTDs and clearing the resolver stop the reader from expanding
                // entities or fetching external resources while it loads the file.
                loXmlsettings.DtdProcessing = DtdProcessing.Prohibit;
                loXmlsettings.XmlResolver = null;
                // The reader is disposed right after loading. The file handle is released before
                // any output file is created.
                using (XmlReader loXmlreader = XmlReader.Create(tcXmlfile, loXmlsettings))
                {
                    loDatasourceXml.ReadXml(loXmlreader);
                }

                // The same writer variable is reused across layouts. Layouts with two files close
                // the first one inside the case and leave only the last open for the close after
                // the switch.
                StreamWriter file = null;
                String lcOutputfile = string.Empty;
                // The first header row's trimmed image path picks the layout. A value that matches
                // no case writes no file, and the method still returns the loaded rows.
                switch (Convert.ToString(loDatasource.Rows[0]["IMAGE_PATH_PNG"]).Trim())
                {
                    case "\\\\D:\\WebSites\\FILE\\IRN_QR\\11ATGLCT\\2021\\08\\1126A.png":
                        // File names carry a second-resolution timestamp. Two runs in the same
                        // second reuse the name, and StreamWriter overwrites that file.
                        lcOutputfile = lcQrCode + "\\TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt";
                        file = new StreamWriter(lcOutputfile);
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT,Des_value118");
                        int tmpj1 = 0;
                        // Rows are visited in file order. An XML file with no rows leaves only the
                        // header line in each file.
                        while (tmpj1 <= loDatasourceXml.Rows.Count - 1)
                        {
                            // All three dates are converted even where only one is written. A row
                            // with a missing or unparseable date throws, which aborts the whole
                            // export through the catch below. Any file already opened is left
                            // partly written.
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[tmpj1]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj1]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj1]["GST_GATE_DT"]);
                            // This file takes only rows that carry a QR code number. The second
                            // file of this layout takes the rest, so each row lands in exactly one
                            // of the two.
                            if (!string.IsNullOrEmpty(Convert.ToString(loDatasourceXml.Rows[tmpj1]["GST_QRCODE_NO"])))
                            {
                                // Each line starts with a comma, which leaves the SlNo column
                                // empty and shifts SLNO into the next column. Values are trimmed
                                // but not quoted, so a comma inside any value moves every later
                                // field one column right.
                                file.WriteLine("," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SLNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["VER_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["EWBNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["COMP_COD"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["IRNAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["IRN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SIGNED_INVOICE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SIGNED_QRCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["GSTORGNO"]).Trim()
                                + "," + lcInvoiceDate1.ToString("yyyy-MM-dd")
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["INVOICE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_TIN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["CATAGORY_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["GSTIN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_REGISTRATION_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_ADDRESS1"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_PHONE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_EMAIL"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_BRANCH_BANK_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_BRANCH_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_BRANCH_BANK_BRANCH"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_BRANCH_BANK_ACNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["LMBNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["DIVERSION_LR_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["CGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["CGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["IGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["IGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["JURIS_COD"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["COMP_PAN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BANK_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BRANCH_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ORG_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["PAY_DUE_DATE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["ACCOUNT_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["IFSC_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["PAYMENT_TERMS"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYACCOUNT_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["PLACE_OF_SUPPLY"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BILL_TO_GSTIN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_CATEGORY_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_PAN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BILL_TO_REGISTRATION_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_ADDRESS1"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["GST_QRCODE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_CNTRY_COD"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_PHNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_EMAIL"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["BUYER_DTLS_TIN_NO"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_GSTIN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_LEGAL_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_ADDRESS1"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_PHONE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj1]["SHIP_TO_EMAIL"]).Trim());
                            }
                            tmpj1++;
                        }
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
                        file = new StreamWriter(lcOutputfile);
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT,Des_value118");
                        int tmpj2 = 0;
                        while (tmpj2 <= loDatasourceXml.Rows.Count - 1)
                        {
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[tmpj2]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj2]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj2]["GST_GATE_DT"]);
                            // This is the complement of the first file's filter: only rows with an
                            // empty or missing QR code number.
                            if (string.IsNullOrEmpty(Convert.ToString(loDatasourceXml.Rows[tmpj2]["GST_QRCODE_NO"])))
                            {
                                // Same field order as the first file, except that
                                // SHIP_TO_TRADE_NAME takes the place of SHIP_TO_LOCATION.
                                file.WriteLine("," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SLNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["VER_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["EWBNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["COMP_COD"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["IRNAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["IRN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SIGNED_INVOICE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SIGNED_QRCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["GSTORGNO"]).Trim()
                                + "," + lcInvoiceDate1.ToString("yyyy-MM-dd")
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["INVOICE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_TIN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["CATAGORY_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["GSTIN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_REGISTRATION_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_ADDRESS1"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_PHONE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_EMAIL"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_BRANCH_BANK_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_BRANCH_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_BRANCH_BANK_BRANCH"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_BRANCH_BANK_ACNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["LMBNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["DIVERSION_LR_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["CGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["CGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["IGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["IGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["JURIS_COD"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["COMP_PAN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BANK_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BRANCH_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ORG_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["PAY_DUE_DATE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["ACCOUNT_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["IFSC_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["PAYMENT_TERMS"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYACCOUNT_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["PLACE_OF_SUPPLY"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BILL_TO_GSTIN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_CATEGORY_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_PAN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BILL_TO_REGISTRATION_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_ADDRESS1"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["GST_QRCODE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_CNTRY_COD"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_PHNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_EMAIL"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["BUYER_DTLS_TIN_NO"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_GSTIN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_LEGAL_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_ADDRESS1"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_TRADE_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_PHONE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj2]["SHIP_TO_EMAIL"]).Trim());
                            }
                            tmpj2++;
                        }
                        break;
                    // Same two-file split as the first layout, by QR code presence.
                    case "02":
                        lcOutputfile = lcQrCode + "\\TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt";
                        file = new StreamWriter(lcOutputfile);
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT,Des_value118");
                        int tmpj3 = 0;
                        while (tmpj3 <= loDatasourceXml.Rows.Count - 1)
                        {
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[tmpj3]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj3]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj3]["GST_GATE_DT"]);
                            if (!string.IsNullOrEmpty(Convert.ToString(loDatasourceXml.Rows[tmpj3]["GST_QRCODE_NO"])))
                            {
                                // This layout writes QR_CODE_NO where the first layout writes IRN,
                                // and BUYER_DTLS_PINCODE where it writes ORG_REGISTRATION_NAME.
                                // GSTORGNO goes through Int64, so leading zeros are dropped
                                // ("00123" becomes "123"). A non-numeric or missing value throws
                                // and ends the export.
                                file.WriteLine("," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SLNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["VER_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["EWBNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["COMP_COD"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["IRNAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["QR_CODE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SIGNED_INVOICE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SIGNED_QRCODE"]).Trim()
                                + "," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[tmpj3]["GSTORGNO"])).Trim()
                                + "," + lcInvoiceDate1.ToString("yyyy-MM-dd")
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["INVOICE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_TIN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["CATAGORY_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["GSTIN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_ADDRESS1"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_PHONE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_EMAIL"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_BRANCH_BANK_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_BRANCH_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_BRANCH_BANK_BRANCH"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_BRANCH_BANK_ACNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["LMBNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["DIVERSION_LR_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["CGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["CGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["IGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["IGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["JURIS_COD"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["COMP_PAN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BANK_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BRANCH_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ORG_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["PAY_DUE_DATE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["ACCOUNT_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["IFSC_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["PAYMENT_TERMS"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYACCOUNT_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["PLACE_OF_SUPPLY"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BILL_TO_GSTIN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_CATEGORY_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_PAN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BILL_TO_REGISTRATION_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_ADDRESS1"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["GST_QRCODE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_CNTRY_COD"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_PHNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_EMAIL"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["BUYER_DTLS_TIN_NO"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_GSTIN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_LEGAL_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_ADDRESS1"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_PHONE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj3]["SHIP_TO_EMAIL"]).Trim());
                            }
                            tmpj3++;
                        }
                        if (file != null)
                        {
                            file.Close();
                        }
                        // The .txt path is handed out before lcOutputfile is overwritten with the
                        // .csv path.
                        tcOutputfile = lcOutputfile;
                        lcOutputfile = lcQrCode + "\\TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        file = new StreamWriter(lcOutputfile);
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT,Des_value118");
                        int tmpj4 = 0;
                        while (tmpj4 <= loDatasourceXml.Rows.Count - 1)
                        {
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[tmpj4]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj4]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj4]["GST_GATE_DT"]);
                            if (string.IsNullOrEmpty(Convert.ToString(loDatasourceXml.Rows[tmpj4]["GST_QRCODE_NO"])))
                            {
                                // Same fields as the .txt file of this layout except
                                // SHIP_TO_TRADE_NAME in place of SHIP_TO_LOCATION.
                                file.WriteLine("," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SLNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["VER_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["EWBNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["COMP_COD"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["IRNAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["QR_CODE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SIGNED_INVOICE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SIGNED_QRCODE"]).Trim()
                                + "," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[tmpj4]["GSTORGNO"])).Trim()
                                + "," + lcInvoiceDate1.ToString("yyyy-MM-dd")
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["INVOICE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_TIN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["CATAGORY_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["GSTIN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_ADDRESS1"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_PHONE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_EMAIL"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_BRANCH_BANK_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_BRANCH_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_BRANCH_BANK_BRANCH"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_BRANCH_BANK_ACNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["LMBNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["DIVERSION_LR_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["CGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["CGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["IGST_AMOUNT"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["IGST_PER"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["JURIS_COD"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["COMP_PAN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BANK_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BRANCH_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ORG_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["PAY_DUE_DATE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["ACCOUNT_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["IFSC_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["PAYMENT_TERMS"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYACCOUNT_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["PLACE_OF_SUPPLY"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BILL_TO_GSTIN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_CATEGORY_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_PAN_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BILL_TO_REGISTRATION_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_ADDRESS1"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_LOCATION"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["GST_QRCODE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_CNTRY_COD"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_PHNO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_EMAIL"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["BUYER_DTLS_TIN_NO"]).Trim()
                                + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_GSTIN"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_LEGAL_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_ADDRESS1"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_ADDRESS2"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_TRADE_NAME"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_PINCODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_STATE_CODE"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_PHONE_NO"]).Trim()
                                + "," + Convert.ToString(loDatasourceXml.Rows[tmpj4]["SHIP_TO_EMAIL"]).Trim());
                            }
                            tmpj4++;
                        }
                        break;
                    case "03":
                        // A single file with no QR filter: every XML row is written.
                        lcOutputfile = lcQrCode + "\\B2C_TestCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        file = new StreamWriter(lcOutputfile);
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83");
                        int tmpj5 = 0;
                        while (tmpj5 <= loDatasourceXml.Rows.Count - 1)
                        {
                            // GST_INVOICE_DT and GST_GATE_DT are written in this layout, so these
                            // conversions matter here. Here dates use dd-MM-yyyy, where the
                            // earlier layouts use yyyy-MM-dd.
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[tmpj5]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj5]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj5]["GST_GATE_DT"]);
                            // The line starts with two commas, leaving the first two columns
                            // empty. ORG_BRANCH_BANK_NAME is written twice, at two separate
                            // positions.
                            file.WriteLine(",," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORIGIN_STATE_CODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORIGIN_CITY"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORIGIN_ADDRESS"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["STOCK_TRANSFER_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ERP_REF_DOC_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["CRDRCTZONE"]).Trim()
                            + "," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[tmpj5]["GSTORGNO"])).Trim()
                            + "," + lcInvoiceDate1.ToString("dd-MM-yyyy")
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["INVOICE_CATEGORY"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SLNO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["INVOICE_SUB_CATEGORY"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SCENARIO_TYPE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["LEGAL_NAME_OF_BUYER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["TRADE_NAME_OF_BUYER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["BILL_TO_URP_TYPE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["DISP_DTLS_NM"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SHIP_TO_GSTIN"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["DISP_DTLS_ADDRESS1"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["DISP_DTLS_ADDRESS2"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["GST_QRCODE_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["DISP_DTLS_LOCATION"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["BUYER_DTLS_PHNO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SHIP_TO_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SHIP_TO_STATE_CODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["DISP_DTLS_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SHIP_TO_EMAIL"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["BUYER_DTLS_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORG_REGISTRATION_NAME"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["COMP_COD"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["IS_SERVICE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["BUYER_DTLS_TIN_NO"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORG_BRANCH_BANK_NAME"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["DIVERSION_LR_NO"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORG_BRANCH_BANK_NAME"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["CGST_AMOUNT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["CGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SGST_AMOUNT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["IGST_AMOUNT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["IGST_PER"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SHIP_TO_ADDRESS1"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SHIP_TO_ADDRESS2"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORG_STATE_CODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["EXP_INVOICE_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["EXP_COUNTRY"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORG_GSTIN"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORG_LEGAL_NAME"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SLINO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["HSN_SAC_CODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["PRODUCT_NAME"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["PRODUCT_DESC"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["BATCH_NAME"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["BATCH_EXPIRY_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["QUANTITY"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["UNIT_TYPE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["PRODUCT_RATE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["SPLY_DISCOUNT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORD_AMOUNT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORD_OTHERS_SPLY_AMT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORD_TAX_RATE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["ORD_PROD_AMT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["TOTAL_TAXABLE_AMT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["CESS_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["CESS_NON_ADVOL"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["STATE_CESS_RATE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["STATE_CESS_AMT"]).Trim()
                            + "," + lcGST_INVOICE_DT.ToString("dd-MM-yyyy")
                            + "," + lcGST_GATE_DT.ToString("dd-MM-yyyy")
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_001"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_002"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_003"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_004"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_005"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_006"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_007"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_008"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_009"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_010"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_011"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_012"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_013"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_014"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_015"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_016"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_017"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_018"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_019"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_020"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_021"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_022"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_023"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_024"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_025"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_026"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_027"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_028"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_029"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_030"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_031"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_032"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_033"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_034"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_035"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_036"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_037"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_038"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_039"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_040"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_041"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_042"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_043"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_044"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_045"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_046"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_047"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_048"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_049"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_050"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_051"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_052"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_053"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_054"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_055"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_056"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_057"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_058"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_059"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_060"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_061"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_062"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_063"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_064"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_065"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_066"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_067"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_068"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_069"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_070"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_071"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_072"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_073"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_074"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_075"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_076"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_077"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_078"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_079"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_080"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_081"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_082"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_083"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_084"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_085"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_086"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_087"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_088"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_089"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_090"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_091"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_092"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_093"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_094"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_095"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_096"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_097"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_098"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_099"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_100"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_101"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_102"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_103"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_104"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_105"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_106"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_107"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_108"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_109"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_110"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_111"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_112"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_113"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_114"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_115"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_116"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_117"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_118"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_119"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_120"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_121"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_122"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_123"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_124"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_125"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_126"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_127"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_128"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj5]["FIELD_129"]).Trim());
                            tmpj5++;
                        }
                        break;
                    case "04":
                        // A single file holding every row, whether or not it has a QR code.
                        lcOutputfile = lcQrCode + "\\QrCode_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        file = new StreamWriter(lcOutputfile);
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82,Des_value83,Des_value84,Des_value85,Des_value86,Des_value87,Des_value88,Des_value89,Des_value90,Des_value91,Des_value92,Des_value93,Des_value94,Des_value95,Des_value96,Des_value97,Des_value98,Des_value99,Des_value100,Des_value101,Des_value102,Des_value103,Des_value104,Des_value105,Des_value106,Des_value107,Des_value108,Des_value109,Des_value110,Des_value111,Des_value112,Des_value113,Des_value114,Des_value115,Des_value116,Des_value117,INV_REF_NO,INV_DT");
                        int tmpj6 = 0;
                        while (tmpj6 <= loDatasourceXml.Rows.Count - 1)
                        {
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[tmpj6]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj6]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj6]["GST_GATE_DT"]);
                            // INV_DT must also be present and parseable in this layout, in
                            // addition to the three dates read by every layout.
                            DateTime lcInvDate = Convert.ToDateTime(loDatasourceXml.Rows[tmpj6]["INV_DT"]);
                            // Here the line starts with SLNO itself, with no leading empty column.
                            file.WriteLine(Convert.ToString(loDatasourceXml.Rows[tmpj6]["SLNO"]).Trim()
                            + ",," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[tmpj6]["GSTORGNO"])).Trim()
                            + "," + lcInvDate.ToString("dd/MM/yyyy")
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["GST_QRCODE_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["BUYER_DTLS_PHNO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["BUYER_DTLS_PHNO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["DISP_DTLS_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["SHIP_TO_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["SHIP_TO_STATE_CODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["DISP_DTLS_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["SHIP_TO_EMAIL"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["DISP_DTLS_PINCODE"]).Trim()
                            + "," + string.Empty
                            + ",," + (Convert.ToString(loDatasourceXml.Rows[tmpj6]["IS_SERVICE"]).Trim() == "Y" ? "Yes" : "")
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["BUYER_DTLS_TIN_NO"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["TOTAL_AMT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["TOTAL_AMT"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["TOTAL_AMT"]).Trim()
                            + "," + Convert.ToString(Convert.ToDouble(loDatasourceXml.Rows[tmpj6]["CGST_AMOUNT"]) + Convert.ToDouble(loDatasourceXml.Rows[tmpj6]["SGST_AMOUNT"]) + Convert.ToDouble(loDatasourceXml.Rows[tmpj6]["IGST_AMOUNT"])).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["IGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["SGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["CGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["ORG_STATE_CODE"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["TOTAL_AMT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["IGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["SGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["CGST_PER"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj6]["ORG_STATE_CODE"]).Trim()
                            + ",");
                            tmpj6++;
                        }
                        break;
                    case "05":
                        // A single file holding every row. INV_DT is required, as in the previous
                        // layout.
                        lcOutputfile = lcQrCode + "\\InvoiceNo_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".csv";
                        file = new StreamWriter(lcOutputfile);
                        file.WriteLine("SlNo,Des_value,Des_value1,Des_value2,Des_value3,Des_value4,Des_value5,Des_value6,Des_value7,Des_value8,Des_value9,Des_value10,Des_value11,Date,Des_value12,Des_value13,Des_value14,Des_value15,Des_value16,Des_value17,Des_value18,Des_value19,Des_value20,Des_value21,Des_value22,Des_value23,Des_value24,Des_value25,Des_value26,Des_value27,Des_value28,Des_value29,Des_value30,Des_value31,Des_value32,Des_value33,Des_value34,Des_value35,Des_value36,Des_value37,Des_value38,Des_value39,Des_value40,Des_value41,Des_value42,Des_value43,Des_value44,Des_value45,Des_value46,Des_value47,Des_value48,Des_value49,Des_value50,Des_value51,Des_value52,Des_value53,Des_value54,Des_value55,Des_value56,Des_value57,Des_value58,Des_value59,Des_value60,Des_value60,Des_value61,Des_value62,Des_value63,Des_value64,Des_value65,Des_value66,Des_value67,Des_value68,Des_value69,Des_value70,Des_value71,Des_value72,Des_value73,Des_value74,Des_value75,Des_value76,Des_value77,Des_value78,Des_value79,Des_value80,Des_value81,Des_value82");
                        int tmpj7 = 0;
                        while (tmpj7 <= loDatasourceXml.Rows.Count - 1)
                        {
                            DateTime lcInvoiceDate1 = Convert.ToDateTime(loDatasourceXml.Rows[tmpj7]["INVOICE_DT"]);
                            DateTime lcGST_INVOICE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj7]["GST_INVOICE_DT"]);
                            DateTime lcGST_GATE_DT = Convert.ToDateTime(loDatasourceXml.Rows[tmpj7]["GST_GATE_DT"]);
                            DateTime lcInvDate = Convert.ToDateTime(loDatasourceXml.Rows[tmpj7]["INV_DT"]);
                            // SLNO is written twice: once in the first column and again after the
                            // date.
                            file.WriteLine(Convert.ToString(loDatasourceXml.Rows[tmpj7]["SLNO"]).Trim()
                            + ",," + Convert.ToString(System.Convert.ToInt64(loDatasourceXml.Rows[tmpj7]["GSTORGNO"])).Trim()
                            + "," + lcInvDate.ToString("dd/MM/yyyy")
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SLNO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["INVOICE_SUB_CATEGORY"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SCENARIO_TYPE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["LEGAL_NAME_OF_BUYER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["TRADE_NAME_OF_BUYER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["BILL_TO_URP_TYPE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["DISP_DTLS_NM"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SHIP_TO_GSTIN"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["DISP_DTLS_ADDRESS1"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["DISP_DTLS_ADDRESS2"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["GST_QRCODE_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["BUYER_DTLS_PHNO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["BUYER_DTLS_PHNO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SHIP_TO_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SHIP_TO_STATE_CODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["DISP_DTLS_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SHIP_TO_EMAIL"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["ORDER_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["DISP_DTLS_PINCODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["MRP"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SHELF_LIFE"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["BUYER_DTLS_TIN_NO"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["IS_SERVICE"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["TOTAL_AMT"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["TOTAL_AMT"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["TOTAL_AMT"]).Trim()
                            + "," + Convert.ToString(Convert.ToDouble(loDatasourceXml.Rows[tmpj7]["CGST_AMOUNT"]) + Convert.ToDouble(loDatasourceXml.Rows[tmpj7]["SGST_AMOUNT"]) + Convert.ToDouble(loDatasourceXml.Rows[tmpj7]["IGST_AMOUNT"])).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["IGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["CGST_PER"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["CGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["IGST_PER"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["ORG_STATE_CODE"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["ORG_STATE_CODE"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["SGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["IGST_PER"]).Trim()
                            + "," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["CGST_PER"]).Trim()
                            + ",," + Convert.ToString(loDatasourceXml.Rows[tmpj7]["ORG_STATE_CODE"]).Trim()
                            + ",,");
                            tmpj7++;
                        }
                        break;
                    default:
                        break;
                }
                // Closes the last writer a case left open. For two-file layouts, this is the .csv
                // file.
                if (file != null)
                {
                    file.Close();
                }
                // In two-file layouts this is the second file. In single-file layouts it is the
                // only file. With no matching layout it is empty.
                tcB2coutputfile = lcOutputfile;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The rows are returned even when no layout matched and nothing was written.
                return loDatasourceXml;
            }
            catch (Exception ex)
            {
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
                loVelmera.gcErrormessage = "Error Message: " + ex.Message + Environment.NewLine + "Procedure Name: " + MethodBase.GetCurrentMethod().Name + "() and exception line No is :" + lnLineNumber;
                // The error is logged under the firm number before the connection is closed, so
                // the log records which firm failed.
                loVelmera.WriteToErrorLog("GstQrcodeexport-Printing", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "", "");
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
