/*
 * Builds an Oracle query for one firm's trade register and returns the rows as a DataTable, or
 * null on any failure. It first checks that the shared connection on loVelmera is open and that
 * the process is 64-bit when the OS is. It then builds branch restriction clauses from the
 * session's branch settings, and filters for scrip, client and record type. tnAngleselection
 * chooses between two query shapes, and each one joins two sources with UNION ALL, repeating the
 * same filters in both halves. After the query runs or fails, the connection is closed, and the
 * outcome text is left in loVelmera.gcErrormessage.
 */
namespace commonregister
{
using oraDB = Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class Register
	{

        /// <summary>
        /// The result is the filled table or null, and callers must read loVelmera.gcErrormessage
        /// to learn why it was null. gcConn must already be open. Every path that runs the query or
        /// fails inside it closes the connection, so a caller must reopen it before the next call.
        /// </summary>
        public DataTable getMarginPledgeregister(int tnAngleselection, Velmera.ldclasslibrary loVelmera, DateTime tdStartdate, DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool tlIgnoredate, string tcRecordtype)
		{
			string lcSelsql = String.Empty;
			DataTable loTable = new DataTable(); ;
			try
			{
		
				// This returns before any query is built, and there is nothing to close because
				// the connection is not open.
				if (loVelmera.gcConn.State != ConnectionState.Open)
				{
					loVelmera.gcErrormessage = "Connection to server is closed";
					return null;
				}

				// On a 32-bit OS this check is skipped entirely; only a 32-bit process on a 64-bit
				// OS is stopped here.
				if (Environment.Is64BitOperatingSystem == true)
				{
					if (Environment.Is64BitProcess == false)
					{
						// 32 bit on 64 bit OS
						loVelmera.gcErrormessage = "Application is not running in 64bit mode";
						if (loVelmera.gcConn.State == ConnectionState.Open)
							loVelmera.gcConn.Close();
						return null;
					}
				}

                // Both clauses stay empty unless gcBranchid starts with "H" and is not exactly
                // "HHH". An empty gcBranchid makes Substring throw, which lands in the catch block
                // and returns null.
                string lcSub = "";
                string lcFil = "";
				if (loVelmera.gcBranchid.Substring(0, 1) == "H")
				{
					if (loVelmera.gcBranchid != "HHH")
					{
						// With gnSubho equal to 1 an IN list is built from gaSubbranchho; any
						// other value restricts to the single gcBranchcode in the else branch
						// further down.
						if (loVelmera.gnSubho == 1)
						{
							int i;
							lcSub = " and branchcode in (";
							// The list stops at the first blank entry after the first element. For
							// example {"A","B","",...} gives " and branchcode in ('A','B')". The
							// first element is always written, even when it is blank.
							for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
							{
								lcSub = lcSub + "'" + loVelmera.gaSubbranchho[i] + "'";
								if (( (i + 1)) <= loVelmera.gaSubbranchho.Length - 1)
								{
									if (loVelmera.gaSubbranchho[(i + 1)].Trim() != string.Empty)
									{ lcSub = lcSub + ","; }
									else
									{
										lcSub = lcSub + ")";
										break;
									}
								}
								else
								{ lcSub = lcSub + ")"; }
							}

                           // This second list comes from gaSubbranchcode and is ANDed with lcSub,
                           // so a row's branchcode must appear in both lists. It is built only
                           // when at least one of the eight filter flags is 1.
                           if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
								lcFil = lcFil + " and branchcode in (";
								for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
								{
                                    // Flags are tested in this order. The crossdealer form applies
                                    // only when the family, subfamily, dealer and current-dealer
                                    // flags are all 0; it adds the code and an underscore-prefixed
                                    // copy, so "X" becomes 'X', '_X'. Every other branch appends
                                    // just the quoted code.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    { lcFil = lcFil + "'" + loVelmera.gaSubbranchcode[i] + "'"; }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    { lcFil = lcFil + "'" + loVelmera.gaSubbranchcode[i] + "'"; }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    { lcFil = lcFil + "'" + loVelmera.gaSubbranchcode[i] + "'"; }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    { lcFil = lcFil + "'" + loVelmera.gaSubbranchcode[i] + "'"; }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    { lcFil = lcFil + "'" + loVelmera.gaSubbranchcode[i] + "'" + ", '_" + loVelmera.gaSubbranchcode[i] + "'"; }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    { lcFil = lcFil + "'" + loVelmera.gaSubbranchcode[i] + "'"; }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    { lcFil = lcFil + "'" + loVelmera.gaSubbranchcode[i] + "'"; }
                                    else
                                    { lcFil = lcFil + "'" + loVelmera.gaSubbranchcode[i] + "'"; }
                                        
                                    // The same blank-entry rule closes this list: the parenthesis
                                    // is written at the first blank entry or after the last
                                    // element.
                                    if ((i + 1) <= loVelmera.gaSubbranchcode.Length - 1)
									{
										if (loVelmera.gaSubbranchcode[(i + 1)].Trim() != string.Empty)
										{ lcFil = lcFil + ","; }
										else
										{
											lcFil = lcFil + ")";
											break;
										}
									}
									else
									{ lcFil = lcFil + ")"; }
								}
							}
						}
						else
						{ lcSub = " and branchcode = '" + loVelmera.gcBranchcode + "'"; }
					}
				}


                // lcFilter is shared by both query shapes. Only the column names change with the
                // selection: report columns for 1, t.-prefixed contract columns otherwise.
                string lcFilter = "";
				if (!string.IsNullOrEmpty(tcScripfilter))
				{
					if (tnAngleselection == 1)
					{
						// "+" separates values, so "A+B" becomes in ('A','B'). Quotes are doubled
						// before the "+" replacement; in the reverse order the quotes inserted for
						// the separators would be doubled too.
						lcFilter = lcFilter + " and TRIM(scrip_cd) in ('" + tcScripfilter.Replace("'", "''").Replace("+", "','") + "')";
					}
					else
					{
						lcFilter = lcFilter + " and TRIM(t.scripcd) in ('" + tcScripfilter.Replace("'", "''").Replace("+", "','") + "')";
					}
				}
				if (!string.IsNullOrEmpty(tcClientfilter))
				{
					if (tnAngleselection == 1)
					{
						lcFilter = lcFilter + " and TRIM(client_code) in ('" + tcClientfilter.Replace("'", "''").Replace("+", "','") + "')";
					}
					else
					{
						lcFilter = lcFilter + " and TRIM(t.party_code) in ('" + tcClientfilter.Replace("'", "''").Replace("+", "','") + "')";
					}
				}

               
				lcSelsql = string.Empty;
				if (tnAngleselection == 1)
				{
                    
					// Any record type outside these cases, such as an empty string, adds no
					// filter. A null tcRecordtype throws here and is handled by the catch block.
					switch (tcRecordtype.Trim().ToUpper())
					{
                        case "BUY":
							lcFilter += " and buysellflag = 'B'";
							break;
                        case "SALE":
							lcFilter += " and buysellflag = 'S'";
							break;
                        case "SAUDA":
							lcFilter += " and buysellflag = 'BS'";
							break;
                        case "OPEN":
                        case "CLOSE":
                        case "OTHER":
							// These three cases use a bind variable. It is filled below with the
							// trimmed, upper-cased record type, so only closetype values stored in
							// that exact text will match.
							lcFilter += " and closetype = :recordtype";
							break;
					}

					// Selection 1 reads mis.report1 and mis.report1local with the same column
					// count and order, because UNION ALL lines up columns by position, not by
					// name.
					lcSelsql = "select"; 
					lcSelsql += " trade_no"; 
					lcSelsql += ", branchcode"; 
					lcSelsql += ", sub_broker"; 
					lcSelsql += ",family"; 
					lcSelsql += ",subfamily"; 
					lcSelsql += ",dealercode"; 
					lcSelsql += ",teamleader"; 
					lcSelsql += ",introducer"; 
					lcSelsql += ",relationshipmgr"; 
					lcSelsql += ",curdealer"; 
					lcSelsql += ",crossdealer"; 
					lcSelsql += ",product";
					lcSelsql += ",loginname";
                    lcSelsql += ",tran_date";
					lcSelsql += ",contractdate";
					lcSelsql += ",contract_tm";
					lcSelsql += ",client_code";
					lcSelsql += ",settno";
					lcSelsql += ",segment";
					lcSelsql += ",scrip_cd";
					lcSelsql += ",series";
					lcSelsql += ",settlper";
					lcSelsql += ",profitloss"; 
					lcSelsql += ",amount5"; 
					lcSelsql += ",netamount";
					lcSelsql += ",closeportion";
					lcSelsql += ",openportion";
					lcSelsql += ",closetype";
					lcSelsql += ",tradeqty"; 
					lcSelsql += ",marketrate";
					lcSelsql += ",brokerage";
					lcSelsql += ",price";
					lcSelsql += ",sett_type";
					lcSelsql += ",sauda_type";
					lcSelsql += ",sebicharges";
					lcSelsql += ",stampduty";
					lcSelsql += ",stcharges";
					lcSelsql += ",amount1";
					lcSelsql += ",amount2";
					lcSelsql += ",amount3"; 
					lcSelsql += ",amount4";
					lcSelsql += ",custodianid";
					lcSelsql += ",members_code";
					lcSelsql += ",scripname";
					lcSelsql += ",buysellflag";
					lcSelsql += ",firm_id";
					lcSelsql += ",ctclid";
					lcSelsql += ",otcharges";
					lcSelsql += ",tflag";
					lcSelsql += ",collectgst";
					lcSelsql += ",cgst as amount1";
					lcSelsql += ",sgst as amount2";
					lcSelsql += ",igst as amount3";
					lcSelsql += " from mis.report1";
					// The firm condition comes first, so each appended filter can start with " and
					// ".
					lcSelsql += " where firm_id = '"+loVelmera.gcFirmnumber+"'";
					// The record, scrip and client filters come first, then the branch lists.
					lcSelsql += lcFilter + lcSub + lcFil;

                    if (tlIgnoredate == false)
                    {
                        // Both bounds are inclusive and are compared against date text in
                        // yyyy-MM-dd form.
                        lcSelsql += " and contractdate >= '" + tdStartdate.ToString("yyyy-MM-dd") + "'";
                        lcSelsql += " and contractdate <= '" + tdEnddate.ToString("yyyy-MM-dd") + "'";
					}

					// UNION ALL keeps rows from both sources even when they are identical.
					lcSelsql += " UNION ALL";

					lcSelsql += " select"; 
					lcSelsql += " trade_no"; 
					lcSelsql += ", branchcode"; 
					lcSelsql += ", sub_broker"; 
					lcSelsql += ",family"; 
					lcSelsql += ",subfamily"; 
					lcSelsql += ",dealercode"; 
					lcSelsql += ",teamleader"; 
					lcSelsql += ",introducer"; 
					lcSelsql += ",relationshipmgr"; 
					lcSelsql += ",curdealer"; 
					lcSelsql += ",crossdealer"; 
					lcSelsql += ",product";
					lcSelsql += ",loginname";
                    lcSelsql += ",tran_date";
					lcSelsql += ",contractdate";
					lcSelsql += ",contract_tm";
					lcSelsql += ",client_code";
					// The local half blanks settno and sauda_type.
					lcSelsql += ",' ' settno";
					lcSelsql += ",segment";
					lcSelsql += ",scrip_cd";
					lcSelsql += ",series";
					// settlper is the requested range as "start - end" text, and it is written
					// even when tlIgnoredate is true.
					lcSelsql += ",'"+tdStartdate.ToString("yyyy-MM-dd")+" - "+tdEnddate.ToString("yyyy-MM-dd")+"'  settlper";
					lcSelsql += ",profitloss"; 
					lcSelsql += ",amount5"; 
					lcSelsql += ",netamount";
					lcSelsql += ",closeportion";
				    lcSelsql += ",openportion";
			        lcSelsql += ",closetype";
                    lcSelsql += ",tradeqty"; 
					lcSelsql += ",marketrate";
				    lcSelsql += ",brokerage";
				    lcSelsql += ",price";
				    lcSelsql += ",sett_type";
					lcSelsql += ",' ' sauda_type";
					lcSelsql += ",sebicharges";
					lcSelsql += ",stampduty";
					lcSelsql += ",stcharges";
					lcSelsql += ",amount1";
					lcSelsql += ",amount2";
					lcSelsql += ",amount3"; 
					lcSelsql += ",amount4";
					lcSelsql += ",custodianid";
					lcSelsql += ",members_code";
					lcSelsql += ",scripname";
					lcSelsql += ",buysellflag";
				    lcSelsql += ",firm_id";
				    lcSelsql += ",ctclid";
				    lcSelsql += ",otcharges";
					lcSelsql += ",tflag";
					lcSelsql += ",collectgst";
					lcSelsql += ",cgst as amount1";
					lcSelsql += ",sgst as amount2";
					lcSelsql += ",igst as amount3";
					lcSelsql += " from mis.report1local";
					lcSelsql += " where firm_id = '"+loVelmera.gcFirmnumber+"'";
					lcSelsql += lcFilter + lcSub + lcFil;

                    if (tlIgnoredate == false)
                    {
                        lcSelsql += " and contractdate >= '" + tdStartdate.ToString("yyyy-MM-dd") + "'";
                        lcSelsql += " and contractdate <= '" + tdEnddate.ToString("yyyy-MM-dd") + "'";
					}
                    // An ORDER BY placed after the last branch sorts the whole union: by date,
                    // then time, scrip, price and buy/sell flag.
                    lcSelsql += " order by contractdate, contract_tm, scrip_cd, price, buysellflag";
				}
				else
				{
					// Unlike selection 1, SAUDA here matches trade numbers starting with "NE", and
					// OPEN/CLOSE/OTHER compare against contract_tag.
					switch (tcRecordtype.Trim().ToUpper())
					{
                        case "BUY":
							lcFilter += " and buysellflag = 'B'";
							break;
                        case "SALE":
							lcFilter += " and buysellflag = 'S'";
							break;
                        case "SAUDA":
							lcFilter += " and trade_no LIKE 'NE%'";
							break;
                        case "OPEN":
                        case "CLOSE":
                        case "OTHER":
							lcFilter += " and contract_tag = :recordtype";
							break;
					}

					// Columns are renamed to the same output names that selection 1 uses, so
					// callers get one layout either way. Several values are fixed literals:
					// segment, members_code and ctclid are empty, profitloss is 0.00, collectgst
					// is 0, and firm_id is gcFirmnumber.
					lcSelsql = "select"; 
					lcSelsql += " t.trade_no"; 
					lcSelsql += ", branchcd branchcode"; 
					lcSelsql += ", subbroker sub_broker"; 
					lcSelsql += ", codefamily family"; 
					lcSelsql += ", codesubfamily subfamily"; 
					lcSelsql += ", dealercode"; 
					lcSelsql += ", teamleader"; 
					lcSelsql += ", introducer"; 
					lcSelsql += ", coderelationship relationshipmgr"; 
					lcSelsql += ", codecurdealer curdealer"; 
					lcSelsql += ", crossdealer"; 
					lcSelsql += ", m.mktname product";
					lcSelsql += ", sub_broker loginname";
                    lcSelsql += ", trade_date tran_date";
					// contractdate comes back as yyyy-mm-dd text. That text form also sorts in
					// date order under the final ORDER BY.
					lcSelsql += ", to_char(contractdate,'yyyy-mm-dd') contractdate";
					lcSelsql += ", contract_tm";
					lcSelsql += ", t.party_code client_code";
					lcSelsql += ", settno";
					lcSelsql += ", '' segment";
					lcSelsql += ", scripcode scrip_cd";
					lcSelsql += ", series";
					lcSelsql += ", settlper";
                    lcSelsql += ", 0.00 profitloss";
					lcSelsql += ", amount5";
					lcSelsql += ", netamount";
					lcSelsql += ", closeportion";
					lcSelsql += ", openportion";
                    lcSelsql += ", contract_tag closetype";
					lcSelsql += ", tradeqty"; 
					lcSelsql += ", clcnf1 marketrate";
					lcSelsql += ", brokerage";
					lcSelsql += ", price";
					lcSelsql += ", sett_type";
					lcSelsql += ", sauda_type";
					lcSelsql += ", sebicharges";
					lcSelsql += ", stampduty";
					lcSelsql += ", stcharges";
               lcSelsql += ", amount1";
					lcSelsql += ", amount2";
					lcSelsql += ", amount3"; 
					lcSelsql += ", amount4";
               lcSelsql += ", ccode custodianid";
               lcSelsql += ", '' members_code";
					lcSelsql += ", scripname";
					lcSelsql += ", buysellflag";
               lcSelsql += ", '" + loVelmera.gcFirmnumber + "' firm_id";
               lcSelsql += ", '' ctclid";
               lcSelsql += ", amount4 otcharges";
               lcSelsql += ", tflag";
               lcSelsql += ", 0 collectgst";
               lcSelsql += ", cgst";
               lcSelsql += ", sgst";
               lcSelsql += ", igst";
               // The security master is inner-joined here, so contract rows without a matching
               // scrip and series are dropped. The product is left-joined, so a missing product
               // code leaves product null.
               lcSelsql += " from tdcontract t";
					lcSelsql += " join msecurtymaster s on (t.scripcd = s.scripcode and t.series = s.seriesname)";
					lcSelsql += " left outer join mmasterproductcode m on (t.pcode = m.mktcode)";
					lcSelsql += " where t.firm_id = '"+loVelmera.gcFirmnumber+"'";
					lcSelsql += lcFilter + lcSub + lcFil;

                    if (tlIgnoredate == false)
                    {
                        // to_date with 'rrrr-mm-dd' parses the same text that C# formats with
                        // "yyyy-MM-dd".
                        lcSelsql += " and contractdate >= to_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','rrrr-mm-dd')";
                        lcSelsql += " and contractdate <= to_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','rrrr-mm-dd')";
                    }

					
					lcSelsql += " union all";
					
					lcSelsql += " select"; 
					lcSelsql += " t.trade_no"; 
					lcSelsql += ", branchcd branchcode"; 
					lcSelsql += ", subbroker sub_broker"; 
					lcSelsql += ", codefamily family"; 
					lcSelsql += ", codesubfamily subfamily"; 
					lcSelsql += ", dealercode"; 
					lcSelsql += ", teamleader"; 
					lcSelsql += ", introducer"; 
					lcSelsql += ", coderelationship relationshipmgr"; 
					lcSelsql += ", codecurdealer curdealer"; 
					lcSelsql += ", crossdealer";
					lcSelsql += ", m.mktname product";
					lcSelsql += ", subbroker loginname";
                    lcSelsql += ", trade_date tran_date";
					lcSelsql += ", to_char(contractdate,'yyyy-mm-dd') contractdate";
					lcSelsql += ", contract_tm";
					lcSelsql += ", party_code client_code";
					lcSelsql += ", ' ' settno";
					lcSelsql += ", '' segment";
					lcSelsql += ", scripcode scrip_cd";
					lcSelsql += ", series";
					// In this half settlper is the row's own contract date repeated, not the
					// requested range, and sett_type is taken from contract_tag.
					lcSelsql += ", to_char(contractdate,'yyyy-mm-dd')||' - '||to_char(contractdate,'yyyy-mm-dd') settlper";
					lcSelsql += ", profitloss";
					lcSelsql += ", amount5";
					lcSelsql += ", netamount";
					lcSelsql += ", closeportion";
					lcSelsql += ", openportion";
                    lcSelsql += ", contract_tag closetype";
                    lcSelsql += ", tradeqty"; 
					lcSelsql += ", clcnf1 marketrate";
					lcSelsql += ", brokerage";
					lcSelsql += ", price";
					lcSelsql += ", contract_tag sett_type";
					lcSelsql += ", sauda_type";
					lcSelsql += ", sebicharges";
					lcSelsql += ", stampduty";
					lcSelsql += ", stcharges";
                    lcSelsql += ", amount1";
					lcSelsql += ", amount2";
					lcSelsql += ", amount3"; 
					lcSelsql += ", amount4";
                    lcSelsql += ", ccode custodianid";
                    lcSelsql += ", '' members_code";
					lcSelsql += ", scripname";
					lcSelsql += ", buysellflag";
                    lcSelsql += ", '" + loVelmera.gcFirmnumber + "' firm_id";
                    lcSelsql += ", '' ctclid";
                    lcSelsql += ", amount4 otcharges";
                    lcSelsql += ", tflag";
                    lcSelsql += ", 0 collectgst";
                    lcSelsql += ", cgst";
                    lcSelsql += ", sgst";
                    lcSelsql += ", igst";
                    lcSelsql += " from tdcontractIIL t";
					// This half left-joins the security master, so tdcontractIIL rows are kept
					// even without a matching scrip and series.
					lcSelsql += " left outer join msecurtymaster s on (t.scripcd = s.scripcode and t.series = s.seriesname)";
					lcSelsql += " left outer join mmasterproductcode m on (t.pcode = m.mktcode)";
					lcSelsql += " where t.firm_id = '"+loVelmera.gcFirmnumber+"'";
					lcSelsql += lcFilter + lcSub + lcFil;
                    if (tlIgnoredate == false)
                    {
                        lcSelsql += " and contractdate >= to_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','rrrr-mm-dd')";
                        lcSelsql += " and contractdate <= to_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','rrrr-mm-dd')";
                    }
					// This ORDER BY applies to both halves of the union.
					lcSelsql += " order by contractdate, contract_tm, scrip_cd, price, buysellflag";
				
				}

				// The adapter is stored on loVelmera, and each call replaces the one left there by
				// the previous call.
				loVelmera.moDataadapter = new oraDB.OracleDataAdapter(lcSelsql, loVelmera.gcConn);
				// BindByName makes :recordtype match by its name rather than by position.
				loVelmera.moDataadapter.SelectCommand.BindByName = true;
				// The placeholder appears only for the OPEN, CLOSE and OTHER record types, so that
				// is the only time a parameter is added.
				if (lcSelsql.Contains(":recordtype"))
					loVelmera.moDataadapter.SelectCommand.Parameters.Add(new oraDB.OracleParameter("recordtype", tcRecordtype.Trim().ToUpper()));
				// The connection is already open, so Fill leaves it open afterwards; it is closed
				// on the next line.
				loVelmera.moDataadapter.Fill(loTable);
				if (loVelmera.gcConn.State == ConnectionState.Open)
					loVelmera.gcConn.Close();

				// With 25 rows, for example, the message reads "Successfully fetched no of
				// rows->25".
				loVelmera.gcErrormessage = "Successfully fetched no of rows->" + loTable.Rows.Count.ToString();

				return loTable;
			}
			catch (Exception loErr)
			{
				// lnLine stays empty unless the stack trace ends in ":line" followed by digits.
				// Without the Multiline option, $ matches only at the end of the whole trace.
				string lnLine = string.Empty;

				if (Regex.IsMatch(loErr.StackTrace, @":line \d+$"))
				{
					if (Regex.Match(loErr.StackTrace, @":line \d+$").Index > 0)
					{
						lnLine = loErr.StackTrace.Substring(Regex.Match(loErr.StackTrace, @":line \d+$").Index + 6);
					}
				}

				// The method name is read through reflection, so the message names this method.
				loVelmera.gcErrormessage = "Error message->" + loErr.Message + System.Environment.NewLine + "Method->" + System.Reflection.MethodBase.GetCurrentMethod().Name + " :Line->" + lnLine;

				// This closes the connection on the error path as well, so every failure that
				// reaches here leaves it closed, as the success path does.
				if (loVelmera.gcConn.State == ConnectionState.Open)
					loVelmera.gcConn.Close();

				// The log receives the stack trace, the message, the firm, the user id joined
				// directly to the login IP, and the SQL built so far. The SQL text is empty if the
				// failure happened before the query was assembled.
				loVelmera.WriteToErrorLog("MarginPledge-Register", loErr.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSelsql);
				return null;
			}
		}

	}
}
