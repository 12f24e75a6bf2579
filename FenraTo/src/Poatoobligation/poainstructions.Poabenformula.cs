/*
 * Builds an obligation report for one settlement run. It first validates the caller's dates and
 * amounts, the settlement master, the financial-period setup and the lock state through the shared
 * loVelmera object. It then reads user input rows from an XML file and runs one large Oracle
 * query, assembled by string concatenation with branch, group and client filters spliced in. Next
 * it walks the XML rows by client code and caps each row's buy obligation count so the summed cost
 * stays within that client's NETEXPOSURE from the query. loVelmera carries the open connection,
 * the error message and the firm and branch settings, and no return leaves gcConn in the Open
 * state.
 */
using System;
using System.Data;
using System.Xml;
using Oracle.ManagedDataAccess.Client;

namespace Poatoobligation
{
    public partial class poainstructions
    {
        /// <summary>
        /// Validates, queries and allocates in one pass, returning null on any failure with the
        /// reason left in loVelmera.gcErrormessage. tnIgnoreSebimtf, tnClearbalance,
        /// tnTransfermodeclearance, tnIncludefobal, tnIncludemargin, tnHaircut, tnIgnorevalfactor,
        /// tdSpandate and tdPoadate feed only the SQL text. tcXmlFile supplies the rows that are
        /// adjusted and returned as the first table.
        /// </summary>
        public DataSet Poabenformula(Int32 tnDatasessionid, Int32 tnAngleselection, DateTime tdTransactiondate
                            , DateTime tdEffectivedate, DateTime tdFinupto, Int32 tnIgnoreamount, string tcDematsettlementfilter, string tcBackend
                            , Int16 tnClearbalance, Int16 tnIgnorefirmnumber, Int16 tnIncludefobal, Velmera.ldclasslibrary loVelmera, string tcDematdetails
                            , Int32 tnIncludemargin, string tcCashsettlementfilter, LdAddon.ldclasslibrary loLdAddon, double tnHaircut, double tnIgnorevalfactor
                            , string tcXmlFile, DateTime tdPoadate, Int32 tnTransfermodeclearance, DateTime tdSpandate, Int32 tnIgnoreSebimtf)
        {
            // Only a 32-bit process on a 64-bit operating system is rejected here. On a 32-bit
            // operating system the inner test is never reached and execution continues.
            if (Environment.Is64BitOperatingSystem)
                if (!Environment.Is64BitProcess)
                {
                    // This message and the one for a closed connection lack the "ER - " prefix
                    // that the later failure messages carry.
                    loVelmera.gcErrormessage = "You should install 64 bit version of Component Manager and Backoffice";
                    // The shared connection is closed on this and every later early exit, so
                    // callers must reopen gcConn before the next call.
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
            // All later steps run queries on gcConn, so the caller has to open it first. Here the
            // connection is not open and nothing needs closing.
            if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Connection is not Open";
                return null;
            }
            // loResult receives the query rows and is keyed by client code later. loResult1 is the
            // DataSet returned on success.
            var loResult = new DataTable();
            var loTbsettlementmaster = new DataTable();
            var loTbsetupparameters = new DataTable();
            var loResult1 = new DataSet();
            // Declared outside the try block so the catch handler can pass whatever statement text
            // was built so far to the error log.
            string lcSqlstatement = string.Empty;
            try
            {
                // Passed as the second argument of getSettlementmaster; the table it returns is
                // checked here only for having at least one row.
                const int lnStartsettlementno = 7;
                loTbsettlementmaster = loLdAddon.getSettlementmaster(tnDatasessionid, lnStartsettlementno, "", "", 0, tdTransactiondate, loVelmera);
                // Continues only when the message left by the previous call starts with "ER"; any
                // other text ends the method with null and keeps that message. A message shorter
                // than two characters makes Substring throw, which the catch block turns into an
                // "ER - " message.
                if (loVelmera.gcErrormessage.Substring(0, 2) != "ER")
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // An empty settlement master stops the run before any date check is made.
                if (loTbsettlementmaster.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "ER - No Settlement Found";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Equal dates pass; only an effective date later than tdFinupto is rejected.
                if (tdEffectivedate > tdFinupto)
                {
                    loVelmera.gcErrormessage = "ER - Effective Date Can't be Greater than Futureupto Date";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Loads setup parameters, and the same "ER" prefix rule as above decides whether
                // to continue. Row 0 must exist, because its DATFROM and DATTO columns are read
                // next without a row-count check.
                loTbsetupparameters = loVelmera.getsetupparameters(tnDatasessionid, 1);
                if (loVelmera.gcErrormessage.Substring(0, 2) != "ER")
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Both bounds are inclusive and the time part of tdFinupto is dropped, so any time
                // on the DATTO day still passes. An empty setup table throws here and ends in the
                // catch block.
                if (tdFinupto.Date < Convert.ToDateTime(loTbsetupparameters.Rows[0]["DATFROM"]) || tdFinupto.Date > Convert.ToDateTime(loTbsetupparameters.Rows[0]["DATTO"]))
                {
                    loVelmera.gcErrormessage = "ER - Futureupto Date Should be within Financial Period";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Zero passes this check; only negative values are refused.
                if (tnIgnoreamount < 0)
                {
                    loVelmera.gcErrormessage = "ER - Ignore Amount Should be Greater Than Zero";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // A return of 0 ends the method without setting gcErrormessage here, so the caller
                // sees whatever text checklockstatus left in it.
                var lnRetval = loVelmera.checklockstatus("BE", "", "", 0, "ATO", tdTransactiondate, false);
                if (lnRetval == 0)
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // File.Exists also returns false for a null or empty path or for one the process
                // cannot access, so those cases get this message too.
                if (System.IO.File.Exists(tcXmlFile) == false)
                {
                    loVelmera.gcErrormessage = "ER - " + tcXmlFile + " Doesnot Exists in Specified Location";
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Holds the user's obligation rows from the XML file; these rows are adjusted
                // below and returned as the first table of the result.
                var loTbobligationuserinput = new DataTable();
                // A DTD in the file makes the reader throw an XmlException, and with a null
                // resolver no external resource is fetched. Either failure lands in the catch
                // block.
                using (var loXmlreader = XmlReader.Create(tcXmlFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    // DataTable.ReadXml does not infer a schema, so the file is expected to carry
                    // one that defines the columns read below.
                    loTbobligationuserinput.ReadXml(loXmlreader);
                }
                // Clears NOFOBUYOBLORIGINAL on every row so the allocation below starts from zero.
                // If the XML schema lacks that column, the indexer throws and the catch block
                // reports it.
                for (int liCounter = 0; liCounter <= loTbobligationuserinput.Rows.Count - 1; liCounter++)
                {
                    loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBLORIGINAL"] = 0;
                }
                // ToTable copies the rows in view order into a new table. The allocation loop
                // depends on this order, because it resets its running total whenever the client
                // code differs from the previous row's.
                loTbobligationuserinput.DefaultView.Sort = "DISPPATNAME ASC";
                loTbobligationuserinput = loTbobligationuserinput.DefaultView.ToTable();

                // The five fragments stay empty unless the branch id starts with "*" and is not
                // "*SUBALL". Empty fragments add no filter where they are spliced into the query.
                string lcAsclientcond = string.Empty;
                string lcAsclientcond1 = string.Empty;
                string lcFamilycond = string.Empty;
                string lcFamilycond1 = string.Empty;
                string lcGroupcond = string.Empty;
                // An empty gcBranchid makes Substring(0, 1) throw, sending control to the catch
                // block.
                if (loVelmera.gcBranchid.Substring(0, 1) == "*")
                {
                    if (loVelmera.gcBranchid != "*SUBALL")
                    {
                        // gnSubho equal to 1 builds IN lists from gaSubbranchho. Any other value
                        // compares against the single gcBranchcode in the else branch.
                        if (loVelmera.gnSubho == 1)
                        {
                            int i = 1;
                            // All four lists start from the fixed prefixes below and then receive
                            // the same codes in the same order.
                            lcFamilycond1 = " and a.ccode in (" + "'''" + "''" + "'";
                            lcGroupcond = " and a.groupcode in (" + "'''" + "''" + "'";
                            lcAsclientcond = " And d.category In (" + "''" + "''";
                            lcAsclientcond1 = " And d.CCODE In (" + "''" + "''";
                            i = 0;
                            // Walks gaSubbranchho until a blank code or the end of the array. A
                            // comma follows a code only when the next code is non-blank, and a
                            // closing parenthesis is written once. For {"A","B",""} it appends A,
                            // a comma and B, then sees the blank, closes and breaks; for {"A"} it
                            // appends A and closes as the last element.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                // Each code is wrapped in single quotes as it is appended.
                                lcFamilycond1 = lcFamilycond1 + "'" + loVelmera.gaSubbranchho[i] + "'";
                                lcGroupcond = lcGroupcond + "'" + loVelmera.gaSubbranchho[i] + "'";
                                lcAsclientcond = lcAsclientcond + "'" + loVelmera.gaSubbranchho[i] + "'";
                                lcAsclientcond1 = lcAsclientcond1 + "'" + loVelmera.gaSubbranchho[i] + "'";
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {

                                    // A blank next element marks the end of the usable codes, so
                                    // entries after it are never read.
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcFamilycond1 = lcFamilycond1 + ",";
                                        lcGroupcond = lcGroupcond + ",";
                                        lcAsclientcond = lcAsclientcond + ",";
                                        lcAsclientcond1 = lcAsclientcond1 + ",";
                                    }
                                    else
                                    {
                                        // Closing here before breaking leaves the remaining
                                        // elements unread and the lists closed.
                                        lcFamilycond1 = lcFamilycond1 + ")";
                                        lcGroupcond = lcGroupcond + ")";
                                        lcAsclientcond = lcAsclientcond + ")";
                                        lcAsclientcond1 = lcAsclientcond1 + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    // Reached only on the last array element, so each list is
                                    // closed once whether the array ends on a code or on a blank.
                                    lcFamilycond1 = lcFamilycond1 + ")";
                                    lcGroupcond = lcGroupcond + ")";
                                    lcAsclientcond = lcAsclientcond + ")";
                                    lcAsclientcond1 = lcAsclientcond1 + ")";
                                }
                            }
                            // An extra OR filter on client attributes applies only when at least
                            // one of these seven flags is set. It is built from gaSubbranchcode,
                            // not from gaSubbranchho.
                            if ((loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1) || (loVelmera.gnDealerfilter == 1) || (loVelmera.gnTeamleaderfilter == 1) || (loVelmera.gnIntroducerfilter == 1) || (loVelmera.gnRelationshipfilter == 1) || (loVelmera.gnCurDealerfilter == 1))
                            {
                                i = 0;
                                // Opens an outer parenthesis that holds every OR term appended
                                // below. It is closed after the last code or before a blank code.
                                lcFamilycond = lcFamilycond + " and (A.CCODE In (" + "'')";
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    // The first set flag in this order picks the column: Family,
                                    // SubFamily, Dealer, CurDealer, Teamleader, Introducer.
                                    // Relcode is used only when none of those is set, which here
                                    // means gnRelationshipfilter alone. Every code gets the same
                                    // column.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcFamilycond = lcFamilycond + " or b.Familycode" + " = " + "'" + loVelmera.gaSubbranchcode[i] + "'" + "";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcFamilycond = lcFamilycond + " or b.SUBFAMILYCODE" + " ='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcFamilycond = lcFamilycond + " or b.Dealercode" + " ='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcFamilycond = lcFamilycond + " or b.DEALERCODE1" + " ='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcFamilycond = lcFamilycond + " or b.Teamlcode" + " ='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcFamilycond = lcFamilycond + " or b.Introducer" + " ='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else
                                    {
                                        lcFamilycond = lcFamilycond + " or b.Relcode" + " ='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    // The separator is a space, not a comma, since each code is
                                    // its own OR term. With Dealer set and codes {"D1","D2"}, the
                                    // fragment ends as " and (A.CCODE In ('') or b.Dealercode
                                    // ='D1'  or b.Dealercode ='D2')".
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcFamilycond = lcFamilycond + " ";
                                        }
                                        else
                                        {
                                            // A blank next code closes the outer parenthesis and
                                            // stops, as in the IN-list loop above.
                                            lcFamilycond = lcFamilycond + ")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // The last array element closes the parenthesis without a
                                        // break, since the loop ends on its own.
                                        lcFamilycond = lcFamilycond + ")";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A single branch code replaces the IN lists with equality tests on
                            // the same four columns; lcFamilycond stays empty in this case.
                            lcFamilycond1 = " And a.ccode = " + "'" + loVelmera.gcBranchcode + "'" + "";
                            lcGroupcond = " And a.groupcode = " + "'" + loVelmera.gcBranchcode + "'" + "";
                            lcAsclientcond = " And d.category = " + "'" + loVelmera.gcBranchcode + "'" + "";
                            lcAsclientcond1 = " And d.CCODE = " + "'" + loVelmera.gcBranchcode + "'" + "";
                        }
                    }
                }

                // The query is assembled by plain concatenation, with the firm number, dates,
                // numeric options and filter fragments written directly into the text.
                lcSqlstatement = "SELECT B.CCODE";
                // Oracle treats a string of only spaces as NULL after Trim, so a blank D.PAN falls
                // back to the C columns for both PAN and name.
                lcSqlstatement = lcSqlstatement + ", (Case When Trim(D.PAN) Is Null Then C.PAN ELSE D.PAN End ) as PAN";
                lcSqlstatement = lcSqlstatement + ", (Case When Trim(D.PAN) Is Null Then C.DISPPATNAME  ELSE D.NAME END ) as DISPPATNAME";
                // CLTACCOUNTNAME takes the name chosen above and falls back to C.CLTACCOUNTNAME
                // only when that name is NULL.
                lcSqlstatement = lcSqlstatement + ", (Case When (Case When Trim(D.PAN) Is Null Then C.DISPPATNAME ELSE D.NAME END ) Is Null Then  C.CLTACCOUNTNAME ELSE (Case When Trim(D.PAN) Is Null Then C.DISPPATNAME ELSE D.NAME END ) END ) as CLTACCOUNTNAME";
                // Nvl turns the sum into 0 for a client with no matching FO buy or sell rows, so
                // these quantity columns do not come back NULL.
                lcSqlstatement = lcSqlstatement + ", Nvl(Sum((Case When (A.id='FO' And B.BSFLAG='B') THEN T.QTYINST ELSE 0 END )),0) AS BQTYOBL";
                lcSqlstatement = lcSqlstatement + ", Nvl(Sum((Case When (A.id='FO' And B.BSFLAG='S' ) THEN T.QTYINST ELSE 0 END )),0) AS SQTYOBL";
                lcSqlstatement = lcSqlstatement + ", Nvl(Sum((Case When (A.id='FO' And B.BSFLAG='B') THEN OPTIONTYPE ELSE NULL69 END )),0) AS OPBUY,  Nvl(Sum((Case When (A.id='FO' And B.BSFLAG='S') THEN OPTIONTYPE ELSE NULL69 END )),0) As OPSELL";
                // The firm number is written into the text followed by a closing quote, so it
                // appears as a quoted literal. The same pattern repeats at each later firm number.
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                // The .NET MMM format uses the current culture's month abbreviations, which Oracle
                // then reads under the DD-MON-YYYY mask appended after it.
                lcSqlstatement = lcSqlstatement + "" + tdPoadate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                // Only the value 1 adds this block; any other value of tnIgnoreSebimtf leaves it
                // out. The same switch guards each later block of this shape.
                if (tnIgnoreSebimtf == 1)
                {
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                }
                // A second block of the same shape follows: the firm number, then the transaction
                // date written twice with the mask.
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                // The transaction date appears twice in a row here and in the later blocks, and
                // each copy is formatted the same way.
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                if (tnIgnoreSebimtf == 1)
                {
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                }
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                if (tnIgnoreSebimtf == 1)
                {
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                }
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                // Group filter from the branch setup; it is empty when no branch restriction
                // applies.
                lcSqlstatement = lcSqlstatement + "" + lcGroupcond;
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                // Client-category filter; the same fragment is also spliced in at two later
                // points.
                lcSqlstatement = lcSqlstatement + "" + lcAsclientcond;
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                if (tnIgnoreSebimtf == 1)
                {
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                }
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + lcAsclientcond;
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                if (tnIgnoreSebimtf == 1)
                {
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                }
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                // Unlike most earlier date occurrences, no mask text is appended after this one.
                lcSqlstatement = lcSqlstatement + "" + tdTransactiondate.ToString("dd-MMM-yyyy") + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                if (tnIgnoreSebimtf == 1)
                {
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                }
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                // Here the effective date, not the transaction date, is written into this part of
                // the query.
                lcSqlstatement = lcSqlstatement + "" + tdEffectivedate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "" + lcAsclientcond;
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + tdEffectivedate.ToString("dd-MMM-yyyy") + "";
                lcSqlstatement = lcSqlstatement + "";
                // tnClearbalance equal to 1 adds one of two two-line blocks chosen by
                // tnTransfermodeclearance: 0 picks the first and any other value the second. The
                // same choice is repeated just below.
                if (tnClearbalance == 1)
                {
                    if (tnTransfermodeclearance == 0)
                    {
                        lcSqlstatement = lcSqlstatement + "";
                        lcSqlstatement = lcSqlstatement + "";
                    }
                    else
                    {
                        lcSqlstatement = lcSqlstatement + "";
                        lcSqlstatement = lcSqlstatement + "";
                    }
                }
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                if (tnClearbalance == 1)
                {
                    if (tnTransfermodeclearance == 0)
                    {
                        lcSqlstatement = lcSqlstatement + "";
                        lcSqlstatement = lcSqlstatement + "";
                    }
                    else
                    {
                        lcSqlstatement = lcSqlstatement + "";
                        lcSqlstatement = lcSqlstatement + "";
                    }
                }
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                // Independent of tnClearbalance, transfer mode 1 on its own adds this block.
                if (tnTransfermodeclearance == 1)
                {
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                }
                if (tnIgnoreSebimtf == 1)
                {
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                    lcSqlstatement = lcSqlstatement + "";
                }
                // tdFinupto was checked earlier to fall within the financial period, so the date
                // written here lies between DATFROM and DATTO.
                lcSqlstatement = lcSqlstatement + "" + tdFinupto.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";

                // The ccode restriction from the branch setup is applied at this point only when
                // tnIncludefobal is 0.
                if (tnIncludefobal == 0)
                    lcSqlstatement = lcSqlstatement + "" + lcFamilycond1;

                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                // The financial year is written as a bare number, without quotes.
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gnFinancialyear + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                // tnIncludemargin is written as a bare integer.
                lcSqlstatement = lcSqlstatement + "" + tnIncludemargin + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                // The span date is formatted the same way as the other dates.
                lcSqlstatement = lcSqlstatement + "" + tdSpandate.ToString("dd-MMM-yyyy") + "','DD-MON-YYYY')";
                lcSqlstatement = lcSqlstatement + "";
                // Besides deciding whether lcFamilycond1 is added above, tnIncludefobal also
                // appears as a number in the text.
                lcSqlstatement = lcSqlstatement + "" + tnIncludefobal;
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                // The haircut is written twice in its default string form. double.ToString follows
                // the current culture, so the decimal separator depends on the machine's settings.
                lcSqlstatement = lcSqlstatement + "" + tnHaircut + "";
                lcSqlstatement = lcSqlstatement + "" + tnHaircut + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                // The same formatting rule applies to the ignore value factor.
                lcSqlstatement = lcSqlstatement + "" + tnIgnorevalfactor + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "'";
                // The client code and family filters are appended after the firm number. Both are
                // empty when no branch restriction applies, and lcFamilycond is non-empty only
                // when gnSubho is 1 and one of the filter flags is set.
                lcSqlstatement = lcSqlstatement + "" + loVelmera.gcFirmnumber + "" + lcAsclientcond1 + lcFamilycond;
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";
                lcSqlstatement = lcSqlstatement + "";


                // The adapter is stored on loVelmera, replacing any earlier one. Because the
                // connection is already open, Fill runs on it and leaves it open for the close
                // calls below.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loResult);

                // An empty result returns null with a message that, unlike most other failure
                // messages, has no "ER - " prefix.
                if (loResult.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    loVelmera.gcErrormessage = "No Matching Records Found.";
                    return null;
                }
                // Rows.Find below needs this key. The column lookup falls back to ignoring case,
                // so the CCODE column from the query matches. A duplicate or NULL ccode in the
                // result makes this assignment throw, ending in the catch block.
                loResult.PrimaryKey = new DataColumn[] { loResult.Columns["ccode"] };
                // lcCcode remembers the client code of the previous processed row, so the exposure
                // budget is reloaded only when the code changes.
                string lcCcode = string.Empty;
                // lnNetexposure is the client's budget from the query; lnNetexposureutilise is the
                // part already given to earlier rows of the same client.
                double lnNetexposure = 0;
                double lnNetexposureutilise= 0;
                DataRow drFind = null;
                // Each row asks for NOFOBUYOBL obligations at MARGINPER each. The loop grants them
                // in row order until the client's NETEXPOSURE is used up and records the granted
                // count in NOFOBUYOBLORIGINAL. Example: with NETEXPOSURE 1000 and rows asking 5 at
                // 100, 8 at 100 and 3 at 100, the first gets 5 (500 used), the second would need
                // 800 more so it gets floor(500 / 100) = 5 and fills the budget, and the third
                // keeps 0.
                for (int liCounter = 0; liCounter <= loTbobligationuserinput.Rows.Count - 1; liCounter++)
                {
                    // Rows with a blank DISPPATNAME or CCODE are skipped and keep the 0 set
                    // earlier.
                    if (String.IsNullOrEmpty(Convert.ToString(loTbobligationuserinput.Rows[liCounter]["DISPPATNAME"])) == false)
                    {
                        if (String.IsNullOrEmpty(Convert.ToString(loTbobligationuserinput.Rows[liCounter]["CCODE"])) == false)
                        {
                            // The budget resets only when the code differs from the previous
                            // processed row. Rows of one client that are not adjacent after the
                            // DISPPATNAME sort each start again with the full budget.
                            if (lcCcode != Convert.ToString(loTbobligationuserinput.Rows[liCounter]["CCODE"]))
                            {
                                lcCcode = Convert.ToString(loTbobligationuserinput.Rows[liCounter]["CCODE"]);
                                drFind = loResult.Rows.Find(lcCcode);
                                if (drFind != null)
                                    lnNetexposure = Convert.ToDouble(drFind["NETEXPOSURE"]);
                                else
                                    lnNetexposure = 0;
                                // Each new client starts with nothing used, so its first
                                // requesting row is compared against the whole budget.
                                lnNetexposureutilise = 0;
                            }
                            // NOFOBUYOBLORIGINAL is still 0 on entry, so this difference is the
                            // requested count. Rows asking for 0 or fewer are left unchanged.
                            if (Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBL"]) - Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBLORIGINAL"]) > 0)
                            {
                                // MARGINPER acts as the cost of one obligation. A rate of 0 gives
                                // a cost of 0, so such a row always takes the first branch below
                                // and is granted in full while budget remains.
                                double lnMarketrate = Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["MARGINPER"]);
                                // Once the budget is fully used, later rows of this client are not
                                // granted anything.
                                if (lnNetexposureutilise < lnNetexposure)
                                {
                                    double lnExposuregenerate = (Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBL"]) - Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBLORIGINAL"])) * lnMarketrate;
                                    double lnExposurebalance = lnNetexposureutilise + lnExposuregenerate;
                                    // Both sides are rounded to two decimals so tiny
                                    // floating-point differences do not push an exact fit into the
                                    // partial branch.
                                    if (System.Math.Round(lnExposurebalance, 2) <= System.Math.Round(lnNetexposure, 2))
                                    {
                                        // The used amount grows by exactly the cost just checked,
                                        // so it stays within the budget up to the two-decimal
                                        // rounding.
                                        lnNetexposureutilise = lnNetexposureutilise + ((Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBL"]) - Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBLORIGINAL"])) * lnMarketrate);
                                        // Because NOFOBUYOBLORIGINAL is still 0 here, this stores
                                        // the full requested count.
                                        loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBLORIGINAL"] = Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBL"]) - Convert.ToDouble(loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBLORIGINAL"]);
                                    }
                                    else
                                    {
                                        // A partial grant takes the remaining budget divided by
                                        // the per-obligation rate, rounded down. The budget is
                                        // then treated as used up, even if a remainder smaller
                                        // than one obligation is left.
                                        double lnExposure = lnNetexposure - lnNetexposureutilise;
                                        // Example: 300 left at a rate of 120 gives floor(2.5) = 2
                                        // obligations, while 100 left at 120 gives 0.
                                        double lnNoofobl = Math.Floor((lnExposure / lnMarketrate));
                                        // When not even one obligation fits, the row keeps 0 and
                                        // the budget stays open for later rows of the client with
                                        // a lower rate.
                                        if (lnNoofobl != 0)
                                        {
                                            loTbobligationuserinput.Rows[liCounter]["NOFOBUYOBLORIGINAL"] = lnNoofobl;
                                            lnNetexposureutilise = lnNetexposure;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                // The returned table is reordered by CLTACCOUNTNAME, while the allocation above
                // ran in DISPPATNAME order.
                loTbobligationuserinput.DefaultView.Sort = "CLTACCOUNTNAME ASC";
                loTbobligationuserinput = loTbobligationuserinput.DefaultView.ToTable();
                // Table 0 holds the adjusted input rows and table 1 holds the query rows keyed by
                // ccode.
                loResult1.Tables.Add(loTbobligationuserinput);
                loResult1.Tables.Add(loResult);

                // Success also uses the "ER - " prefix, the same prefix the earlier checks on
                // gcErrormessage look for. The count is the number of query rows, not input rows.
                loVelmera.gcErrormessage = "ER - Total Records are :  " + loResult.Rows.Count.ToString();
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return loResult1;
            }
            catch (Exception loErr)
            {


                // lnErrorlinenumber stays 0 unless the marker string is found after the start of
                // the stack trace and digits follow it.
                int lnErrorlinenumber = 0;
                // The marker string is searched for as a regular expression. The Index greater
                // than 0 test below excludes a match at the very start of the trace.
                if (System.Text.RegularExpressions.Regex.IsMatch(loErr.StackTrace, "brirorex"))
                {
                    // The capture group takes the digits after the marker, skipping any whitespace
                    // between them. int.TryParse leaves 0 when nothing parses.
                    if (System.Text.RegularExpressions.Regex.Match(loErr.StackTrace, "brirorex").Index > 0)
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loErr.StackTrace, "brirorex" + "\\s*(\\d+)").Groups[1].Value, out lnErrorlinenumber);
                }
                // The message names this method and the parsed number, and keeps the "ER - "
                // prefix used by the other error messages.
                loVelmera.gcErrormessage = "ER - " + loErr.Message + Environment.NewLine + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + lnErrorlinenumber;
                // The log receives the stack trace, message, firm, user and the SQL text built up
                // to the failure. That text is empty if the exception came before assembly of the
                // statement began.
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loErr.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSqlstatement);
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Every failure handled here returns null after closing the connection, and the
                // reason is available only in gcErrormessage.
                return null;

            }
        }
    }
}
