/*
 * Builds and runs an Oracle query that totals ledger charges per branch or per party. It compares
 * a current date range (Amt) with a previous one (PrevAmt) and stores the result on this partial
 * class. getchargesdatecompare assembles the SQL from string fragments: branch and hierarchy
 * filters taken from the loVelmera session object, exchange, book type and firm filters, a
 * settlement range, and column, join and grouping fragments chosen by tnAngleselection. The list
 * filters go through InListBinds, which fills the shared laBinds list, so every InListBinds call
 * must finish before the adapter is built from it. Status goes back through
 * loVelmera.gcErrormessage rather than a return value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Linq;
using System.Reflection;

namespace brokerage
{
	public partial class brokqry
	{
		
		/// <summary>
		/// Holds the result of the last run with tnPreviousyear other than 1, read from ledger2x.
		/// </summary>
		private DataTable _curcontractstable;
		
		/// <summary>
		/// Holds the result of the last run with tnPreviousyear equal to 1, read from the
		/// T-prefixed tables.
		/// </summary>
		private DataTable _others;

		/// <summary>
		/// Turns a comma-separated list into named bind placeholders for an IN clause. It adds one
		/// OracleParameter per item to laBinds and returns the placeholders. For example "'A1',
		/// 'B2'" with prefix exch yields ":exch0, :exch1" and adds exch0=A1 and exch1=B2, because
		/// each item is trimmed of spaces and then of single quotes. Distinct prefixes keep the
		/// names unique when several lists share laBinds.
		/// </summary>
		private static string InListBinds(string tcValues, string tcPrefix, List<OracleParameter> laBinds)
		{
			string[] laValues = tcValues.Split(',');
			string[] laNames = new string[laValues.Length];
			for (int lnIndex = 0; lnIndex < laValues.Length; lnIndex++)
			{
				laNames[lnIndex] = ":" + tcPrefix + lnIndex;
				// The parameter name omits the colon used in the SQL text; with BindByName set,
				// ODP.NET matches the two by name.
				laBinds.Add(new OracleParameter(tcPrefix + lnIndex, laValues[lnIndex].Trim().Trim('\'')));
			}
			return string.Join(", ", laNames);
		}

		public void getchargesdatecompare( int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndsettlement, DateTime tdStartdate, DateTime tdEnddate, DateTime tdPrevstartdate, DateTime tdPrevenddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcSaudatype, string tcMethodofdisplay, int tnDeductSubbrokerage, int tnPreviousyear, Velmera.ldclasslibrary loVelmera, string tcFirmFilter)
		{
			// Declared before the try so the catch block can log whatever SQL was built before the
			// failure.
			string lcSql = string.Empty;
			string lcBranchDetail;
			int lnSubbranchCount;
			string lcExchangeFilter;
			string lcBooktypeFilter;
			string lcSettlementFilter;
			string lcRegulationFilter;
			string lcFirmFilter;
			string lcCode;
			string lcSumcolumns;
			string lcGroupby;
			string lcStargettableString;
			string lcStargetDatefilter;
			string lcDatecolumns;
			string lcStargetcodeFilter;
			string lcPreviousYear;
			DataTable prevYearData = new DataTable();
			DataTable prevYearDataTable = new DataTable();
			List<OracleParameter> laBinds = new List<OracleParameter>();
			
			try
			{
		//Check DB Connection
				if (loVelmera.gcConn.State != ConnectionState.Open) 
				{
					// A closed connection ends the call with only this message: no exception is
					// raised and neither result table changes.
					loVelmera.gcErrormessage = "Transaction Aborted. Server Connection has been disconnected.";
					return;
				}
//      Branchcode filtering for Entire Branch filtering    
				lcBranchDetail = "";
				// Branch filtering applies only when the session branch id starts with B and is
				// not BT0. Other ids leave lcBranchDetail empty, so every branch is included.
				if ((loVelmera.gcBranchid.Substring(0,1) == "B"))
				{
					if ( ! (loVelmera.gcBranchid == "BT0"))
					{
						if (loVelmera.gnSubho == 1)
						{
							// Builds one AND group of OR-ed LIKE tests, one per gaSubbranchho
							// entry, and stops at the first blank entry. For entries X, Y and a
							// blank, the result is AND ( (…LIKE '%X;%') OR (…LIKE '%Y;%') ). The
							// closing parenthesis comes either from the blank entry or from
							// reaching the last element.
							lnSubbranchCount = 0;
							lcBranchDetail = " AND (";
							lnSubbranchCount = 0;
							while( ! (lnSubbranchCount > loVelmera.gaSubbranchho.Length-1))
							{
								lcBranchDetail = lcBranchDetail + " (mst_branchreference.branchfilter LIKE '%" + loVelmera.gaSubbranchho[lnSubbranchCount] +";%') ";
								if ((lnSubbranchCount + 1) <= loVelmera.gaSubbranchho.Length-1)
								{
									if ( ! (loVelmera.gaSubbranchho[lnSubbranchCount + 1].Trim() == string.Empty))
									{
										lcBranchDetail = lcBranchDetail + " OR";
									}
									else
									{
										lcBranchDetail = lcBranchDetail + ")";
										break;
									}
								}
								else
								{
									lcBranchDetail = lcBranchDetail + ")";
								}
								lnSubbranchCount++;
							}
							
							// When any hierarchy flag is set, a second AND group narrows rows by
							// gaSubbranchcode. The codes are tested against one party column,
							// chosen by the first set flag in this order: family, subfamily,
							// dealer, current dealer, cross dealer, team leader, introducer. The
							// final else uses partybranchcode, and the group is closed the same
							// way as the one above.
							if ((loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1))
							{
								lnSubbranchCount = 0;
								lcBranchDetail = lcBranchDetail + " AND (";
								lnSubbranchCount = 0;
								while( ! (lnSubbranchCount == loVelmera.gaSubbranchcode.Length))
								{
									if (loVelmera.gnFamilyfilter == 1)
									{
										lcBranchDetail = lcBranchDetail + " (mst_partycode.mkt_familycode LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%') ";
									}
									else if (loVelmera.gnSubFamilyfilter == 1)
									{
										lcBranchDetail = lcBranchDetail + " (mst_partycode.mkt_subfamilycode LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%') ";
									}
									else if (loVelmera.gnDealerfilter == 1)
									{
										lcBranchDetail = lcBranchDetail + " (mst_partycode.dealer_branch LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%') ";
									}
									else if (loVelmera.gnCurDealerfilter == 1)
									{
										lcBranchDetail = lcBranchDetail + " (mst_partycode.cur_dealer LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%') ";
									}
									else if (loVelmera.gnCrossdealerfilter == 1)
									{
										// Cross-dealer matching needs the code in dealer_branch
										// but not in cur_dealer.
										lcBranchDetail = lcBranchDetail + " (mst_partycode.dealer_branch LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%'" + " AND mst_partycode.cur_dealer NOT LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%') ";
									}
									else if (loVelmera.gnTeamleaderfilter == 1)
									{
										lcBranchDetail = lcBranchDetail + " (mst_partycode.teamleadercode LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%') ";
									}
									else if (loVelmera.gnIntroducerfilter == 1)
									{
										lcBranchDetail = lcBranchDetail + " (mst_partycode.mkt_introducer LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%') ";
									}
									else
									{
										lcBranchDetail = lcBranchDetail + " (mst_partycode.partybranchcode LIKE '%" + loVelmera.gaSubbranchcode[lnSubbranchCount] +";%') ";
									}
									if ((lnSubbranchCount + 1) <= loVelmera.gaSubbranchcode.Length-1)
									{
										if ( ! (loVelmera.gaSubbranchcode[lnSubbranchCount + 1].Trim() == string.Empty))
										{
											lcBranchDetail = lcBranchDetail + " OR";
										}
										else
										{
											lcBranchDetail = lcBranchDetail + ")";
											break;
										}
									}
									else
									{
										lcBranchDetail = lcBranchDetail + ")";
									}
									lnSubbranchCount++;
								}
							}
						}
						else
						{
							// Without sub-branch mode, only the session's own branch code is
							// matched.
							lcBranchDetail = " AND (mst_branchreference.branchfilter LIKE '%" + loVelmera.gcBranchcode +";%') ";
						}
					}
				}
//Filtering For Exchange part wise
				lcExchangeFilter = string.Empty;
				lcBooktypeFilter = string.Empty;
    							
				// Exchange and book type lists become bind parameters. Book type is restricted
				// only when neither the whole exchange nor the whole book type is selected.
				if ( ! string.IsNullOrWhiteSpace(tcExchangecode)) 
				{
					lcExchangeFilter = (tnEntireexchange == 0) ?  " AND UPPER(ledger.exchangecode) IN (" + InListBinds(tcExchangecode, "exch", laBinds) + ")" : "";
				}
//Filtering For Booktype part wise
				if ( ! string.IsNullOrWhiteSpace(tcBooktypecode)) 
				{
					lcBooktypeFilter = (tnEntireexchange == 0 && tnEntirebooktype == 0) ?  " AND UPPER(ledger.booktype) IN (" + InListBinds(tcBooktypecode, "book", laBinds) + ")" : "";
				}
//***For Settlement                
				lcSettlementFilter = "";
				// Settlement numbers are restricted only for a single exchange and when the
				// absolute angle is not 6. Equal bounds give an equality test, otherwise an
				// inclusive range, e.g. 5 and 9 give BETWEEN 5 AND 9.
				if (tnEntireexchange == 0)
				{
					if ( ! (Math.Abs(tnAngleselection) ==6))
					{
						if ((tnStartsettlement == tnEndsettlement))
						{
							lcSettlementFilter = " AND ( ledger.settlementnumber = " + tnStartsettlement + ")";
						}
						else
						{
							lcSettlementFilter = " AND ( ledger.settlementnumber BETWEEN " + tnStartsettlement + " AND " + tnEndsettlement + ")";
						}
					}
				}
//Filtering For Regulation part wise      
				lcRegulationFilter = "  AND  ledger.regulationcode != 000000000000146437 ";
//Filtering For firm part wise
				lcFirmFilter = string.Empty;
				
				// For the BFU book type, the regulation exclusion is added together with the firm
				// LIKE test, and ignoring the firm number drops both. In every other case,
				// ignoring the firm number switches to an IN list built from tcFirmFilter instead
				// of dropping the filter.
				if (tnEntirebooktype == 0 && tcBooktypecode != null && tcBooktypecode.Replace("'", "").Trim() == "BFU")
				{
					lcFirmFilter = (tnIgnorefirmnumber == 0) ?  " AND (ledger.firmnumber LIKE '%" + loVelmera.gcFirmnumber + ";%') " + lcRegulationFilter : "";
				}
				else
				{
					lcFirmFilter = (tnIgnorefirmnumber == 0) ?  " AND (ledger.firmnumber LIKE '%" + loVelmera.gcFirmnumber + ";%') " : " AND UPPER(ledger.firmnumber) IN (" + InListBinds(tcFirmFilter, "firm", laBinds) + ")";
				}

				lcCode = string.Empty;
				
				// tcMainstring is inserted into the WHERE clause as raw SQL, with any |PARTY
				// marker rewritten to MAIN.
				if (tcMainstring.Contains("|PARTY"))
				{
					lcCode = tcMainstring.Replace("|PARTY", "MAIN");
				}
				else
				{
					lcCode = tcMainstring;
				}
				
				lcStargetcodeFilter = string.Empty;
				lcStargetDatefilter = string.Empty;
				lcDatecolumns = string.Empty;
				lcSumcolumns = string.Empty;
				lcGroupby = string.Empty;
				lcStargettableString = string.Empty;
				lcPreviousYear = string.Empty;

				if (tnPreviousyear == 1)
				{
					// The T prefix switches the joined tables to their T-named counterparts, e.g.
					// branchgroup becomes Tbranchgroup.
					lcPreviousYear = "T";
				}

							// Angle 1 reports per branch: rows are labelled with branch name and
							// code plus the bill date rebuilt as the first of its month, and the
							// previous-year query filters on settlementdate. Every other angle
							// reports per party, joins partycode P on both party and branch, and
							// filters on billdate.
							if ((Math.Abs(tnAngleselection) ==1))
							{
								lcStargettableString = ", " + lcPreviousYear + "branchgroup T, " + lcPreviousYear + "itemgroup I";
								lcStargetcodeFilter = " AND ledger.branchcode=T.branchcode AND T.inversegroupcode =0";
								lcStargetcodeFilter = lcStargetcodeFilter + " AND ledger.itemcode=I.itemcode AND I.mainhead=1 AND I.inversegroupcode=0";
								// lcStargetDatefilter opens a parenthesis that the final ')'
								// before lcGroupby closes. Only the previous-year query uses it.
								lcStargetDatefilter = " WHERE ( ledger.settlementdate BETWEEN TO_DATE ('" + tdPrevstartdate.ToString("dd-MMM-yyyy") +"', 'dd-mon-yyyy')";
								lcStargetDatefilter = lcStargetDatefilter + " AND TO_DATE ('" + tdPrevenddate.ToString("dd-MMM-yyyy") +"', 'dd-mon-yyyy')";
								lcDatecolumns = " T.branchname || ' (' || T.branchcode  || ')', TO_DATE('01-'||EXTRACT(MONTH from ledger.billdate)||'-'||EXTRACT(YEAR from ledger.billdate)) as billdate ";
							}
							else
							{
								lcStargettableString = ", " + lcPreviousYear + "branchgroup T, " + lcPreviousYear + "itemgroup I, " + lcPreviousYear + "partycode P";
								lcStargetcodeFilter = " AND ledger.branchcode=T.branchcode AND T.inversegroupcode =0";
								lcStargetcodeFilter = lcStargetcodeFilter + " AND ledger.itemcode=I.itemcode AND I.mainhead=1 AND I.inversegroupcode=0";
								lcStargetcodeFilter = lcStargetcodeFilter + " AND ledger.partycode=P.partycode";
								lcStargetcodeFilter = lcStargetcodeFilter + " AND ledger.branchcode=P.partybranchcode";
								lcStargetDatefilter = " WHERE ( ledger.billdate BETWEEN TO_DATE ('" + tdPrevstartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')";
								lcStargetDatefilter = lcStargetDatefilter + " AND TO_DATE ('" + tdPrevenddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')";
								lcDatecolumns = " P.party_name || '(' || P.partycode  || ')' ";
							}
							
							// Trade and quantity sums are halved, e.g. tottrans summing to 10
							// reports 5 Trades. TurnoverTax and EXCTTAX are both the netamount
							// sum.
							lcSumcolumns = ", ROUND(SUM(ledger.tottrans)/2,2) AS Trades, ROUND(SUM(ledger.totquantity)/2,0) AS Quantity";
							lcSumcolumns = lcSumcolumns + ", ROUND(SUM(ledger.netamount),2) TurnoverTax, ROUND(SUM(ledger.netamount),2) EXCTTAX";
							lcSumcolumns = lcSumcolumns + ", ROUND(SUM(ledger.totalservicetax),2) STAX, ROUND(SUM(ledger.nonnetcharges15+ledger.auctionpart ),2) SBCTAX, ROUND(SUM(ledger.mktspecificamount),2) KKCTAX";
							lcSumcolumns = lcSumcolumns + ", ROUND(SUM(ledger.billamountot +ledger.nonbilledstt+ledger.auctionpart),2) NBill";
							lcSumcolumns = lcSumcolumns + ", ROUND(SUM(ledger.billamountot+ledger.auctionpart),2) Bill";
							
							// Grouping keeps ledger.partycode and billdate even for angle 1, so
							// rows are split per party and bill date under each branch label.
							// HAVING drops groups whose total bill amount rounds to zero, and
							// ORDER BY 1 sorts on the label column.
							lcGroupby = " GROUP BY ledger.branchcode, ledger.partycode, ledger.billdate";
							lcGroupby = lcGroupby + ", T.branchname, T.branchcode" + ((Math.Abs(tnAngleselection) ==1) ? "" : ", P.party_name, P.partycode");
							lcGroupby = lcGroupby + " Having round(sum(ledger.billamountot+ledger.billamountst+ledger.billamountstt+ledger.billamountsbc+ledger.billamountkkc+ledger.auctionpart),0)!=0";
							lcGroupby = lcGroupby + " ORDER BY 1";
							
					// Both branches compute Amt and PrevAmt with CASE sums over the same six
					// amount columns. Each sum counts only rows whose billdate lies in its own
					// range and adds 0 for the rest.
					if (tnPreviousyear == 1)
					{
						lcSql = lcSql + " SELECT " + lcDatecolumns + lcSumcolumns;
						lcSql = lcSql + ", ROUND(SUM(CASE";
						lcSql = lcSql + " WHEN ledger.billdate BETWEEN TO_DATE ('" + tdStartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')";
						lcSql = lcSql + " AND TO_DATE ('" + tdEnddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy') ";
						lcSql = lcSql + " THEN ledger.billamountot+ledger.billamountst+ledger.billamountstt";
						lcSql = lcSql + "+ledger.billamountsbc+ledger.billamountkkc+ledger.auctionpart";
						lcSql = lcSql + " ELSE 0 END),2)";
						lcSql = lcSql + " Amt";
						lcSql = lcSql + ", ROUND(SUM(CASE";
						lcSql = lcSql + " WHEN ledger.billdate BETWEEN TO_DATE ('" + tdPrevstartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')";
						lcSql = lcSql + " AND TO_DATE ('" + tdPrevenddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy') ";
						lcSql = lcSql + " THEN ledger.billamountot+ledger.billamountst+ledger.billamountstt";
						lcSql = lcSql + "+ledger.billamountsbc+ledger.billamountkkc+ledger.auctionpart";
						lcSql = lcSql + " ELSE 0 END),2)";
						lcSql = lcSql + " PrevAmt";
						// The previous-year query reads Tledger2x, and its WHERE keeps only rows
						// in the previous range (on settlementdate for angle 1). So Amt is nonzero
						// only where those rows' billdate also falls in the current range.
						lcSql = lcSql + " FROM Tledger2x ledger" + lcStargettableString + lcStargetDatefilter;
						lcSql = lcSql + lcExchangeFilter + lcBooktypeFilter + lcCode;
						lcSql = lcSql + lcSettlementFilter + lcFirmFilter + lcBranchDetail + lcStargetcodeFilter + ")" + lcGroupby;
					}
					else
					{
						lcSql = lcSql + " SELECT " + lcDatecolumns + lcSumcolumns;
						lcSql = lcSql + ", ROUND(SUM(CASE";
						lcSql = lcSql + " WHEN ledger.billdate BETWEEN TO_DATE ('" + tdStartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')";
						lcSql = lcSql + " AND TO_DATE ('" + tdEnddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy') ";
						lcSql = lcSql + " THEN ledger.billamountot+ledger.billamountst+ledger.billamountstt";
						lcSql = lcSql + "+ledger.billamountsbc+ledger.billamountkkc+ledger.auctionpart";
						lcSql = lcSql + " ELSE 0 END),2)";
						lcSql = lcSql + " Amt";
						lcSql = lcSql + ", ROUND(SUM(CASE";
						lcSql = lcSql + " WHEN ledger.billdate BETWEEN TO_DATE ('" + tdPrevstartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')";
						lcSql = lcSql + " AND TO_DATE ('" + tdPrevenddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy') ";
						lcSql = lcSql + " THEN ledger.billamountot+ledger.billamountst+ledger.billamountstt";
						lcSql = lcSql + "+ledger.billamountsbc+ledger.billamountkkc+ledger.auctionpart";
						lcSql = lcSql + " ELSE 0 END),2)";
						lcSql = lcSql + " PrevAmt";
						// The current query reads ledger2x over one span from the previous start
						// to the current end, so both CASE sums see their rows. This assumes the
						// previous range starts first.
						lcSql = lcSql + " FROM ledger2x ledger" + lcStargettableString + " WHERE (";
						lcSql = lcSql + " ( ledger.billdate BETWEEN TO_DATE ('" + tdPrevstartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')";
						lcSql = lcSql + " AND TO_DATE ('" + tdEnddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')";
						lcSql = lcSql + ")" + lcExchangeFilter + lcBooktypeFilter + lcCode;
						lcSql = lcSql + lcSettlementFilter + lcFirmFilter + lcBranchDetail + lcStargetcodeFilter + ")" + lcGroupby;
					}

					// BindByName lets the :exch, :book and :firm placeholders match laBinds by
					// name, whatever their order. The adapter is kept on loVelmera.moDataadapter.
					OracleDataAdapter loAdapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
					loAdapter.SelectCommand.BindByName = true;
					loAdapter.SelectCommand.Parameters.AddRange(laBinds.ToArray());
					loVelmera.moDataadapter = loAdapter;
					// The previous-year run fills _others and the current run fills
					// _curcontractstable. Either way, gcErrormessage carries the row count on
					// success.
					if (tnPreviousyear == 1)
					{
						loVelmera.moDataadapter.Fill(prevYearDataTable);
						this._others = prevYearDataTable;
						loVelmera.gcErrormessage = "Rows Fetched : " + prevYearDataTable.Rows.Count;
					}
					else
					{
						var reader =  loVelmera.moDataadapter.Fill(prevYearData);
						this._curcontractstable = prevYearData;
						loVelmera.gcErrormessage = "Rows Fetched : " + prevYearData.Rows.Count;
					}
				}
			catch (Exception err)
			
			{
				int lnLineNo;
				lnLineNo =0;
				// Takes the line number from a ':line N' entry in the stack trace when one is
				// present; otherwise 0 is reported.
				if (Regex.IsMatch(err.StackTrace, "(?:\\:line\\s[0-9]+)"))
				{
					if (Microsoft.VisualBasic.Conversion.Val(Regex.Match(err.StackTrace, "(?:\\:line\\s[0-9]+)").Index)>0)
					{
						lnLineNo =System.Convert.ToInt32(Regex.Match(err.StackTrace, "\\:line\\s([0-9]+)").Groups[1].Value);
					}
				}
				loVelmera.gcErrormessage ="Error Description : " + err.Message + Environment.NewLine +"Error Location : " +MethodBase.GetCurrentMethod().Name +"(Line No:" + lnLineNo;
				// An open connection is closed on failure, so later calls take the early
				// disconnected-server return until it is reopened.
				if (loVelmera.gcConn.State == ConnectionState.Open) 
				{
					loVelmera.gcConn.Close();
				}
				// The logged details include the user id joined directly to the login IP address,
				// and the SQL text built so far.
				loVelmera.WriteToErrorLog("Processing Aborted.", err.StackTrace, loVelmera.gcErrormessage,loVelmera.gcFirmnumber,loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSql);
				return;
			}
		}
		
	}
}
