/*
 * Builds one Oracle SQL text from six selects on tran_file joined by union, filtered by firm
 * number, an inclusive trade-date range and, for some branches, a branch clause built from the
 * session object's sub-branch arrays, then fills a DataTable through an OracleDataAdapter. The
 * loVelmera object supplies the connection, branch id, filter flags and firm number, and gets back
 * the status or error text in gcErrormessage. The connection must already be open. The method
 * closes it on success, on the 32-bit-process exit and on error, so each call needs a freshly
 * opened connection. Every value spliced into the SQL goes through EscapeSqlValue.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Net.Security;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
	public partial class genfunction
	{
		/// <summary>
		/// Returns the trades between the two dates as a table, or null on any failure. Either way
		/// the outcome is written to gcErrormessage on loVelmera.
		/// </summary>
		public System.Data.DataTable getClientInternalTrades(DateTime tdStartdate, DateTime tdEnddate, Velmera.ldclasslibrary loVelmera)
		{
			// Starts empty because the catch block logs whatever SQL has been built, so a failure
			// before building begins logs empty text.
			string lcsqlstatement = string.Empty;
			string lcbgroupidsl = default(string);
			string lcbgroupsl = default(string);
			string lcbgroup = default(string);
			// One index variable is shared by both branch-list loops; each loop resets it to 0.
			int lnAsubUsed = default(int);
			string lcGroupswhere = default(string);
			string lcHousename = default(string);
			string lcPriceheading = default(string);
			string lcSelecthousename = default(string);
			string lcFirmnumber = default(string);
			System.Data.DataTable loClientinttrades = default(System.Data.DataTable);
			try {
				
				// A closed connection returns null at once, without closing anything or writing to
				// the error log.
				if (loVelmera.gcConn.State != System.Data.ConnectionState.Open) {
					
					loVelmera.gcErrormessage = "SQL Database connection not open";
					return null;
					
				}
				
				// On a 64-bit OS a 32-bit process is refused: the error text is set, the
				// connection is closed and null is returned before any SQL is built. On a 32-bit
				// OS this check is skipped.
				if (Environment.Is64BitOperatingSystem) {
					
					if (! Environment.Is64BitProcess) {
						
						loVelmera.gcErrormessage = "LDDAWEB Not Run As Administrator";
						
						if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) {
							loVelmera.gcConn.Close();
						}
						
						return null;
						
					}
					
				}
				
				// The three branch fragments start empty. For a branch id not starting with "C",
				// or for exactly "ChannelsHo", no branch condition is added to any select.
				lcbgroupidsl = "";
				lcbgroupsl = "";
				lcbgroup = "";
				
				// An empty or null gcBranchid makes this expression throw, which ends in the catch
				// block with a logged error and a null result.
				if (loVelmera.gcBranchid.Substring(0, 1) == "C") {
					
					if (loVelmera.gcBranchid != "ChannelsHo") {
						
						// When gnSubho is 1, an OR list over gaSubbranchho is built. Any other
						// value gives a single equality on gcBranchcode.
						if (loVelmera.gnSubho == 1) {
							
							lcbgroupidsl = " and (";
							lcbgroupsl = " and (";
							
							// Trace for gaSubbranchho = {"A","B",""}. At index 0, 'A' is appended,
							// followed by " or " because "B" is not blank. At index 1, 'B' is
							// appended, the blank next element closes the list with ")" and the
							// loop breaks. The result is " and (alld.sl_branch_id='A' or
							// alld.sl_branch_id='B')". The branch_code fragment is built in step
							// with the same elements.
							for (lnAsubUsed = 0; lnAsubUsed <= loVelmera.gaSubbranchho.Length - 1; lnAsubUsed += 1) {
								
								lcbgroupidsl = lcbgroupidsl + "alld.sl_branch_id='" + EscapeSqlValue(loVelmera.gaSubbranchho[lnAsubUsed]) + "'";
								lcbgroupsl = lcbgroupsl + "alld.branch_code='" + EscapeSqlValue(loVelmera.gaSubbranchho[lnAsubUsed]) + "'";
								
								// Only the next element is tested for blankness, so the element at
								// index 0 is always appended even if it is blank. When the current
								// element is the last one, the list is closed with ")".
								if (lnAsubUsed + 1 <= loVelmera.gaSubbranchho.Length - 1) {
									
									if (! (loVelmera.gaSubbranchho[lnAsubUsed + 1].Trim() == string.Empty)) {
										
										lcbgroupidsl = lcbgroupidsl + " or ";
										lcbgroupsl = lcbgroupsl + " or ";
										
									} else {
										
										lcbgroupidsl = lcbgroupidsl + ")";
										lcbgroupsl = lcbgroupsl + ")";
										break;
										
									}
									
								} else {
									lcbgroupidsl = lcbgroupidsl + ")";
									lcbgroupsl = lcbgroupsl + ")";
								}
								
							}
							
							
							// The second list is built only when at least one of the seven filter
							// flags equals 1. It walks gaSubbranchcode, not gaSubbranchho, so the
							// two lists can differ in length.
							if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1) {
								
								lcbgroup = lcbgroup + " and (";
								
								for (lnAsubUsed = 0; lnAsubUsed <= loVelmera.gaSubbranchcode.Length - 1; lnAsubUsed += 1) {
									
									// One alias is used for every element, picked by fixed
									// priority: family, sub-family, dealer, current dealer, team
									// leader, introducer. The final else is reached only when the
									// relationship flag is the one set, because the outer
									// condition required some flag to be 1.
									if (loVelmera.gnFamilyfilter == 1) {
										
										lcbgroup = lcbgroup + "fam.branch_code='" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnAsubUsed]) + "'";
										
									} else if (loVelmera.gnSubFamilyfilter == 1) {
										
										lcbgroup = lcbgroup + "sfm.branch_code='" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnAsubUsed]) + "'";
										
									} else if (loVelmera.gnDealerfilter == 1) {
										
										lcbgroup = lcbgroup + "deal.branch_code='" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnAsubUsed]) + "'";
										
									} else if (loVelmera.gnCurDealerfilter == 1) {
										
										lcbgroup = lcbgroup + "cdeal.branch_code='" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnAsubUsed]) + "'";
										
									} else if (loVelmera.gnTeamleaderfilter == 1) {
										
										lcbgroup = lcbgroup + "tldr.branch_code='" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnAsubUsed]) + "'";
										
									} else if (loVelmera.gnIntroducerfilter == 1) {
										
										lcbgroup = lcbgroup + "intro.branch_code='" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnAsubUsed]) + "'";
										
									} else {
										
										lcbgroup = lcbgroup + "rela.branch_code='" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnAsubUsed]) + "'";
										
									}
									
									// Same termination rule as the first list: " or " before a
									// non-blank next element, ")" plus break before a blank one,
									// ")" after the last element.
									if (lnAsubUsed + 1 <= loVelmera.gaSubbranchcode.Length - 1) {
										
										if (! (loVelmera.gaSubbranchcode[lnAsubUsed + 1].Trim() == string.Empty)) {
											
											lcbgroup = lcbgroup + " or ";
											
										} else {
											
											lcbgroup = lcbgroup + ")";
											break;
											
										}
										
									} else {
										lcbgroup = lcbgroup + ")";
									}
									
								}
								
							}
							
						} else {
							
							// Only the two alld fragments are set here; lcbgroup stays empty, so
							// the fifth and sixth selects get no branch condition on this path.
							lcbgroupidsl = " and alld.sl_branch_id='" + EscapeSqlValue(loVelmera.gcBranchcode) + "'";
							lcbgroupsl = " and alld.branch_code='" + EscapeSqlValue(loVelmera.gcBranchcode) + "'";
							
						}
						
					}
					
				}
				
				
				// Replace matches the text anywhere, so "cdeal.branch_code=" also becomes
				// "cfh.branch_code=". When lcbgroup is empty, this result is empty too.
				lcGroupswhere = lcbgroup.Replace("deal.branch_code=", "fh.branch_code=");
				
				
				// These three values are compared with <> in the first four selects. In the C#
				// literal, \\' is a backslash followed by a quote; EscapeSqlValue doubles that
				// quote.
				lcHousename = EscapeSqlValue(", case when ld_user\\'s name is null then fh1.firm_name else ld_user\\'s name end as name");
				lcPriceheading = "Price";
				lcSelecthousename = EscapeSqlValue(",' Out@' || t.price as out_price,' in @' || t.price as in_price,cust.branch_code,cust.sl_branch_id,fh.firm_name,'' as interest_type");
				
				// The firm number is escaped once here and reused in every select.
				lcFirmnumber = EscapeSqlValue(loVelmera.gcFirmnumber);
				
				// Fill later adds the columns of the union's select list to this empty table.
				loClientinttrades = new System.Data.DataTable();
				
				// All six selects list the same 14 columns in the same order, which union
				// requires, so a column change must be made in every select.
				lcsqlstatement += "select ";
				lcsqlstatement += " tran_type as internal_type,";
				lcsqlstatement += " client_code as client_code ";
				lcsqlstatement += " ,t.description1 ";
				lcsqlstatement += " ,t.description2 ";
				lcsqlstatement += " ,ld_user_firm,qty1,t.price,qty2,qty,cur.isocode as cur,cost,t.note";
				lcsqlstatement += " ,t.gilt_active_ref ";
				lcsqlstatement += " ,t.transref ";
				lcsqlstatement += " from tran_file t ";
				lcsqlstatement += " left join client_id cust on t.client_code = cust.client_id ";
				lcsqlstatement += " left join user_firm l on t.ld_user_firm = l.firms_sa ";
				lcsqlstatement += " left join party p on to_number(t.party_code) = p.party_id ";
				lcsqlstatement += " left join user_client fh1 on to_number(t.ld_user_firm) = fh1.firmnumber ";
				lcsqlstatement += " left join sltran stl on cust.client_code = stl.client_code and stl.tran_type = 'CI' and t.transref=stl.transref  ";
				lcsqlstatement += " left join ld_user l on ld_user.user_id = stl.ld_user_id ";
				lcsqlstatement += " left join dte_date d on d.dte_date = t.trade_date ";
				lcsqlstatement += " left join admin_currency cur on t.currency = cur.cur_id ";
				lcsqlstatement += " left join client_id customer on cust.sl_branch_id = customer.client_letter last row only";
				lcsqlstatement += " where ";
				lcsqlstatement += " (alld.branch_code=l.branch_code or alld.branch_code=d.branch_code or alld.branch_code=cl.branch_code or alld.branch_code=fh1.branch_code ) ";
				lcsqlstatement = lcsqlstatement + " and cust.reg_num_test = '" + lcFirmnumber + "' and l.reg_num_test = '" + lcFirmnumber + "' ";
				// Both ends of the range are inclusive and are passed as quoted dd-MMM-yyyy text.
				// DateTime.ToString uses the current culture for the month abbreviation.
				lcsqlstatement += " and trade_date >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' and trade_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
				lcsqlstatement += " and tran_type in ('NA','GA') ";
				lcsqlstatement = lcsqlstatement + " and t.gilt_active_ref <> '" + lcHousename + "'";
				lcsqlstatement = lcsqlstatement + " and t.note <> '" + lcPriceheading + "'";
				// The first two selects end with the sl_branch_id fragment, which is empty unless
				// a branch list or single code was built above.
				lcsqlstatement = lcsqlstatement + " and t.gilt_active_ref <> '" + lcSelecthousename + "'" + lcbgroupidsl + " ";
				
				// Union drops duplicate rows across the selects. The second select differs from
				// the first in joining user_firm on to_number(t.ld_user_firm).
				lcsqlstatement += " union";
				lcsqlstatement += " select ";
				lcsqlstatement += " tran_type as internal_type,";
				lcsqlstatement += " client_code as client_code ";
				lcsqlstatement += " ,t.description1 ";
				lcsqlstatement += " ,t.description2 ";
				lcsqlstatement += " ,ld_user_firm,qty1,t.price,qty2,qty,cur.isocode as cur,cost,t.note";
				lcsqlstatement += " ,t.gilt_active_ref ";
				lcsqlstatement += " ,t.transref ";
				lcsqlstatement += " from tran_file t ";
				lcsqlstatement += " left join client_id cust on t.client_code = cust.client_id ";
				lcsqlstatement += " left join user_firm l on to_number(t.ld_user_firm) = l.firms_sa ";
				lcsqlstatement += " left join party p on to_number(t.party_code) = p.party_id ";
				lcsqlstatement += " left join user_client fh1 on to_number(t.ld_user_firm) = fh1.firmnumber ";
				lcsqlstatement += " left join sltran stl on cust.client_code = stl.client_code and stl.tran_type = 'CI' and t.transref=stl.transref  ";
				lcsqlstatement += " left join ld_user l on ld_user.user_id = stl.ld_user_id ";
				lcsqlstatement += " left join dte_date d on d.dte_date = t.trade_date ";
				lcsqlstatement += " left join admin_currency cur on t.currency = cur.cur_id ";
				lcsqlstatement += " left join client_id customer on cust.sl_branch_id = customer.client_letter last row only";
				lcsqlstatement += " where ";
				lcsqlstatement += " (alld.branch_code=l.branch_code or alld.branch_code=d.branch_code or alld.branch_code=cl.branch_code or alld.branch_code=fh1.branch_code ) ";
				lcsqlstatement = lcsqlstatement + " and cust.reg_num_test='" + lcFirmnumber + "' and l.reg_num_test ='" + lcFirmnumber + "'";
				lcsqlstatement += " and trade_date >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' and trade_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
				lcsqlstatement += " and tran_type in ('NA','GA') ";
				lcsqlstatement = lcsqlstatement + " and t.gilt_active_ref <> '" + lcHousename + "'";
				lcsqlstatement = lcsqlstatement + " and t.note <> '" + lcPriceheading + "'";
				lcsqlstatement = lcsqlstatement + " and t.gilt_active_ref <> '" + lcSelecthousename + "'" + lcbgroupidsl + " ";
				
				// The third select joins user_client on client_code, not client_id. It matches
				// sltran rows of type 'AI' and filters on cust.firmnumber. It applies the three
				// exclusion values to transref and description2 and takes the branch_code
				// fragment.
				lcsqlstatement += " union";
				lcsqlstatement += " select ";
				lcsqlstatement += " tran_type as internal_type,";
				lcsqlstatement += " client_code as client_code ";
				lcsqlstatement += " ,t.description1 ";
				lcsqlstatement += " ,t.description2 ";
				lcsqlstatement += " ,ld_user_firm,qty1,t.price,qty2,qty,cur.isocode as cur,cost,t.note";
				lcsqlstatement += " ,t.gilt_active_ref ";
				lcsqlstatement += " ,t.transref ";
				lcsqlstatement += " from tran_file t ";
				lcsqlstatement += " left join user_client cust on t.client_code = cust.client_code ";
				lcsqlstatement += " left join user_firm l on to_number(t.ld_user_firm) = l.firms_sa ";
				lcsqlstatement += " left join party p on to_number(t.party_code) = p.party_id ";
				lcsqlstatement += " left join user_client fh1 on to_number(t.ld_user_firm) = fh1.firmnumber ";
				lcsqlstatement += " left join sltran stl on cust.client_code = stl.client_code and stl.tran_type = 'AI' and t.transref=stl.transref  ";
				lcsqlstatement += " left join ld_user l on ld_user.user_id = stl.ld_user_id ";
				lcsqlstatement += " left join dte_date d on d.dte_date = t.trade_date ";
				lcsqlstatement += " left join admin_currency cur on t.currency = cur.cur_id ";
				lcsqlstatement += " left join user_client customer on cust.sl_branch_id = customer.client_code last row only";
				lcsqlstatement += " where ";
				lcsqlstatement += " (alld.branch_code=l.branch_code or alld.branch_code=d.branch_code or alld.branch_code=cl.branch_code or alld.branch_code=fh1.branch_code ) ";
				lcsqlstatement = lcsqlstatement + " and cust.firmnumber='" + lcFirmnumber + "' and l.reg_num_test ='" + lcFirmnumber + "'";
				lcsqlstatement += " and trade_date >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' and trade_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
				lcsqlstatement += " and tran_type in ('NA','GA') ";
				lcsqlstatement = lcsqlstatement + " and t.transref <> '" + lcHousename + "'";
				lcsqlstatement = lcsqlstatement + " and t.description2 <> '" + lcPriceheading + "'";
				lcsqlstatement = lcsqlstatement + " and t.transref <> '" + lcSelecthousename + "'" + lcbgroupsl + " ";
				
				// The fourth select has the same text as the third.
				lcsqlstatement += " union ";
				lcsqlstatement += " select ";
				lcsqlstatement += " tran_type as internal_type,";
				lcsqlstatement += " client_code as client_code ";
				lcsqlstatement += " ,t.description1 ";
				lcsqlstatement += " ,t.description2 ";
				lcsqlstatement += " ,ld_user_firm,qty1,t.price,qty2,qty,cur.isocode as cur,cost,t.note";
				lcsqlstatement += " ,t.gilt_active_ref ";
				lcsqlstatement += " ,t.transref ";
				lcsqlstatement += " from tran_file t ";
				lcsqlstatement += " left join user_client cust on t.client_code = cust.client_code ";
				lcsqlstatement += " left join user_firm l on to_number(t.ld_user_firm) = l.firms_sa ";
				lcsqlstatement += " left join party p on to_number(t.party_code) = p.party_id ";
				lcsqlstatement += " left join user_client fh1 on to_number(t.ld_user_firm) = fh1.firmnumber ";
				lcsqlstatement += " left join sltran stl on cust.client_code = stl.client_code and stl.tran_type = 'AI' and t.transref=stl.transref  ";
				lcsqlstatement += " left join ld_user l on ld_user.user_id = stl.ld_user_id ";
				lcsqlstatement += " left join dte_date d on d.dte_date = t.trade_date ";
				lcsqlstatement += " left join admin_currency cur on t.currency = cur.cur_id ";
				lcsqlstatement += " left join user_client customer on cust.sl_branch_id = customer.client_code last row only";
				lcsqlstatement += " where ";
				lcsqlstatement += " (alld.branch_code=l.branch_code or alld.branch_code=d.branch_code or alld.branch_code=cl.branch_code or alld.branch_code=fh1.branch_code ) ";
				lcsqlstatement = lcsqlstatement + " and cust.firmnumber='" + lcFirmnumber + "' and l.reg_num_test ='" + lcFirmnumber + "'";
				lcsqlstatement += " and trade_date >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' and trade_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
				lcsqlstatement += " and tran_type in ('NA','GA') ";
				lcsqlstatement = lcsqlstatement + " and t.transref <> '" + lcHousename + "'";
				lcsqlstatement = lcsqlstatement + " and t.description2 <> '" + lcPriceheading + "'";
				lcsqlstatement = lcsqlstatement + " and t.transref <> '" + lcSelecthousename + "'" + lcbgroupsl + " ";
				
				// The fifth select moves the firm-number checks into the join conditions and
				// filters only on t.firm_num and the date range. It has no tran_type or exclusion
				// filters.
				lcsqlstatement += " union ";
				lcsqlstatement += " select ";
				lcsqlstatement += " tran_type as internal_type,";
				lcsqlstatement += " client_code as client_code ";
				lcsqlstatement += " ,t.description1 ";
				lcsqlstatement += " ,t.description2 ";
				lcsqlstatement += " ,ld_user_firm,qty1,t.price,qty2,qty,cur.isocode as cur,cost,t.note";
				lcsqlstatement += " ,t.gilt_active_ref ";
				lcsqlstatement += " ,t.transref ";
				lcsqlstatement += " from tran_file t ";
				lcsqlstatement = lcsqlstatement + " left join client_id cust on t.client_code = cust.client_id and cust.reg_num_test = '" + lcFirmnumber + "'";
				lcsqlstatement = lcsqlstatement + " left join user_firm l on to_number(t.ld_user_firm) = l.firms_sa and l.reg_num_test = '" + lcFirmnumber + "'";
				lcsqlstatement = lcsqlstatement + " left join user_client fh on to_number(t.ld_user_firm) = fh.firmnumber and fh.firmnumber = '" + lcFirmnumber + "'";
				lcsqlstatement = lcsqlstatement + " where t.firm_num = '" + lcFirmnumber + "'";
				lcsqlstatement += " and trade_date >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' and trade_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
				// Both lcbgroup and lcGroupswhere are appended, and both are empty unless one of
				// the seven filter flags built the list.
				lcsqlstatement = lcsqlstatement + " " + lcbgroup + lcGroupswhere;
				
				// The sixth select matches the fifth but joins user_client on client_code and
				// cust.firmnumber.
				lcsqlstatement += " union ";
				lcsqlstatement += " select ";
				lcsqlstatement += " tran_type as internal_type,";
				lcsqlstatement += " client_code as client_code ";
				lcsqlstatement += " ,t.description1 ";
				lcsqlstatement += " ,t.description2 ";
				lcsqlstatement += " ,ld_user_firm,qty1,t.price,qty2,qty,cur.isocode as cur,cost,t.note";
				lcsqlstatement += " ,t.gilt_active_ref ";
				lcsqlstatement += " ,t.transref ";
				lcsqlstatement += " from tran_file t ";
				lcsqlstatement = lcsqlstatement + " left join user_client cust on t.client_code = cust.client_code and cust.firmnumber = '" + lcFirmnumber + "'";
				lcsqlstatement = lcsqlstatement + " left join user_firm l on to_number(t.ld_user_firm) = l.firms_sa and l.reg_num_test = '" + lcFirmnumber + "'";
				lcsqlstatement = lcsqlstatement + " left join user_client fh on to_number(t.ld_user_firm) = fh.firmnumber and fh.firmnumber = '" + lcFirmnumber + "'";
				lcsqlstatement = lcsqlstatement + " where t.firm_num = '" + lcFirmnumber + "'";
				lcsqlstatement += " and trade_date >= '" + tdStartdate.ToString("dd-MMM-yyyy") + "' and trade_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
				lcsqlstatement = lcsqlstatement + " " + lcbgroup + lcGroupswhere;
				// This ordering applies to the whole union result, not just the last select.
				lcsqlstatement += " order by trade_date ";
				
				// The adapter is stored on loVelmera, replacing any earlier one, and Fill runs on
				// the connection that is already open.
				loVelmera.moDataadapter = new OracleDataAdapter(lcsqlstatement, loVelmera.gcConn);
				loVelmera.moDataadapter.Fill(loClientinttrades);
				
				if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) {
					loVelmera.gcConn.Close();
				}
				
				
				// When no rows match, an empty table is returned with "Selection Complete : 0",
				// not null.
				loVelmera.gcErrormessage = "Selection Complete : " + loClientinttrades.Rows.Count.ToString();
				
				return loClientinttrades;
				
			} catch (Exception tse) {
				
				// HC stays 0 unless the stack trace matches the pattern at an index greater than
				// 0.
				int HC = 0;
				
				if (Regex.IsMatch(tse.StackTrace, "HC: [0-9]{1,7	}")) {
					
					if (Regex.Match(tse.StackTrace, "HC: [0-9]{1,7	}").Index > 0) {
						
						// Reads the text from six characters past the start of the first "HC: " to
						// the end of the stack trace and converts it to an int.
						HC = Convert.ToInt32(tse.StackTrace.Substring(tse.StackTrace.IndexOf("HC: ", 0) + 3 + 3));
						
					}
					
				}
				
				// The text joins the exception message, the method name taken by reflection and
				// HC.
				loVelmera.gcErrormessage = "Error Line No : " + tse.Message + Environment.NewLine + "Procedure Name : " + MethodBase.GetCurrentMethod().Name + "-" + HC;
				
				// The connection is closed before logging, as on the success path.
				if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) {
					loVelmera.gcConn.Close();
				}
				
				// Passes the stack trace twice, then the message, firm number, user id joined with
				// login IP, and the SQL built so far. That SQL is partial when the failure
				// happened during building.
				loVelmera.WriteToErrorLog(tse.StackTrace, tse.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcsqlstatement);
				
				return null;
			}
			
			
		}
		
		/// <summary>
		/// Doubles each single quote so the value stays inside a quoted SQL literal, for example
		/// a'b becomes a''b. Null is returned as null, and concatenating null into a C# string adds
		/// nothing.
		/// </summary>
		private static string EscapeSqlValue(string tcValue)
		{
			if (tcValue == null) {
				return null;
			}
			
			return tcValue.Replace("'", "''");
		}
		
	}
	
}
