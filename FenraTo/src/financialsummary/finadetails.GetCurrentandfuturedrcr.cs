/*
 * Builds and runs one aggregate query over summafinanc that returns, per firm, customer counts,
 * balances and the debit and credit amounts open on several forward dates. The where text comes
 * from the session's branch and dealer settings on loVelmera, the caller's segment, zone, region,
 * branch and exchange choices, and BindInList lists whose parameters gather in laParameters and
 * are attached to the command only at the end. Forecast dates are derived from tdEnddate by
 * stepping forward a day at a time. Every path after the open check closes gcConn, and
 * gcErrormessage carries the outcome, even on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess.Client;
namespace financialsummary
{
	public partial class finadetails
	{
		#region (procedure to get the financial details x days forecasting support new version)
		/// <summary>
		/// Returns the per-firm table, or null with the reason in gcErrormessage when the
		/// connection is closed, the process is 32-bit on a 64-bit OS, no rows match, or anything
		/// throws. tdEnddate and tdLastdate are moved forward a day inside, so the caller passes
		/// the day before the first forecast date.
		/// </summary>
		public  System.Data.DataTable getCurrentandfuturedrcr(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, DateTime tdLastdate, int tnIgnoreexchange, string tcSegmentselection, string tcFirmfilter, string tcProductfilter, int tnEntirezone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, int tnEntireexchange, string tcExchangecode, Velmera.ldclasslibrary loVelmera, int tnIncludeholidays)
		{
			DataTable loFinadetails = new DataTable();
			string lcSqlclause = string.Empty;
			try
			{
				// Nothing is read when the session connection is not already open. It is not
				// opened here.
				if (loVelmera.gcConn.State != ConnectionState.Open)
				{
					loVelmera.gcErrormessage = "Select a firm and Select Defaultfin_summ_option to load data";
					return null;
				}
				
				// A 32-bit process on a 64-bit OS is refused before any SQL is built.
				if (Environment.Is64BitOperatingSystem && !(Environment.Is64BitProcess)) {
					loVelmera.gcErrormessage = "Incompatible Backoffice/Windows portiology has been inspected. Please rebuild solution with x86 compatibility.";
                    if (loVelmera.gcConn.State == ConnectionState.Open) {
                        loVelmera.gcConn.Close();
                    }
					return null;
				}
				
				// This range uses the caller's tdLastdate. It is built before tdLastdate moves
				// forward a day below, so the range and LastDebitBal use different days.
				string lcDateclause = string.Empty;
				lcDateclause = "'" + tdStartdate.ToString("dd-MMM-yyyy") + "'";
				lcDateclause = lcDateclause + " and '" + tdLastdate.ToString("dd-MMM-yyyy") + "'";
				
				string lcFirm = string.Empty;
				List<OracleParameter> laParameters = new List<OracleParameter>();
				// Pipes in each filter become tildes before BindInList, whose returned text goes
				// inside the in list. laParameters, passed to every BindInList call, is attached
				// to the command only after the SQL is finished.
				if (!string.IsNullOrEmpty(tcFirmfilter))
				{
					lcFirm = " and firmno in (" + BindInList(tcFirmfilter.Replace("|", "~"), "firmf", laParameters) + ")";
				}
				if (!string.IsNullOrEmpty(tcProductfilter))
				{
					lcFirm = lcFirm + " and item_code in (" + BindInList(tcProductfilter.Replace("|", "~"), "productf", laParameters) + ")";
				}

				string lcSubfilter = string.Empty;
				string lcBranch = string.Empty;
				string lcDealerclause = string.Empty;
				// Branch limits apply only when gcBranchid starts with "0" and is not "0000". Any
				// other id leaves lcBranch and lcDealerclause empty. An empty gcBranchid throws in
				// Substring and ends in the catch block.
				if (loVelmera.gcBranchid.Substring(0, 1) == "0")
				{
					if (loVelmera.gcBranchid != "0000")
					{
						if (loVelmera.gnSubho == 1)
						{
							// Codes are taken from gaSubbranchho until the next entry is blank.
							// For example, {"A","B",""} gives " and branchho in ( 'A', 'B')":
							// after 'A' the next entry is non-blank, so a comma follows. After 'B'
							// the next entry is blank, so the list is closed and the loop stops.
							int lnCnt = 0;
							lcBranch = lcBranch + " and branchho in (";
							for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchho.Length - 1; lnCnt++)
							{
								lcBranch = lcBranch + " '" + loVelmera.gaSubbranchho[lnCnt] + "'";
								if (lnCnt + 1 <= loVelmera.gaSubbranchho.Length - 1)
								{
									
									  if (loVelmera.gaSubbranchho[lnCnt + 1].Trim() != string.Empty)
									{
										lcBranch = lcBranch + ",";
									}
									else
									{
										lcBranch = lcBranch + ")" ;
										break;
										}
								}
								else
								{
									lcBranch = lcBranch + ")" ;
								}
							}
							// A dealer clause is added only when one of these flags is 1. Its
							// column is chosen by the first set flag, in the order family,
							// sub-family, dealer, current dealer, cross dealer, team leader and
							// introducer, with relationship_mgr last.
							if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
							{
								lnCnt = 0;
								lcDealerclause = lcDealerclause + " and (" ;
								// Each code becomes one parenthesised test, the tests are joined
								// by or, and the group is wrapped in and ( ... ). For example, a
								// family filter with {"X","Y"} gives " and (
								// (trim(nvl(grp_code,'XX')) in ( 'X' ) ) or
								// (trim(nvl(grp_code,'XX')) in ( 'Y' ) ))". A blank next entry
								// closes the group early.
								for (lnCnt = 0; lnCnt <= loVelmera.gaSubbranchcode.Length - 1; lnCnt++)
								{
									if (loVelmera.gnFamilyfilter == 1)
									{
										lcDealerclause = lcDealerclause + " (trim(nvl(grp_code,'XX')) in ( '" + loVelmera.gaSubbranchcode[lnCnt] + "' )";
									}
									else if (loVelmera.gnSubFamilyfilter == 1)
									{
										lcDealerclause = lcDealerclause + " ( trim(nvl(grp_subcode_one,'XX'))  in ('" + loVelmera.gaSubbranchcode[lnCnt] + "' )";
									}
									else if (loVelmera.gnDealerfilter == 1)
									{
										lcDealerclause = lcDealerclause + " ( trim(nvl(dealercode,'XX')) in ( '" + loVelmera.gaSubbranchcode[lnCnt] + "' )";
									}
									else if (loVelmera.gnCurDealerfilter == 1)
									{
										lcDealerclause = lcDealerclause + " ( trim(nvl(custdealercd,'XX')) in ( '" + loVelmera.gaSubbranchcode[lnCnt] + "' )";
									}
									else if (loVelmera.gnCrossdealerfilter == 1)
									{
										// The cross-dealer test matches the code in either
										// subbroker_cd or tbranch.
										lcDealerclause = lcDealerclause + " ( trim(nvl(subbroker_cd,'XX')) in ('" + loVelmera.gaSubbranchcode[lnCnt] + "') or trim(nvl(tbranch,'XX')) in ('" + loVelmera.gaSubbranchcode[lnCnt] + "')" ;
									}
									else if (loVelmera.gnTeamleaderfilter == 1)
									{
										lcDealerclause = lcDealerclause + " ( trim(nvl(reportingtl,'XX')) in ('" + loVelmera.gaSubbranchcode[lnCnt] + "' )" ;
									}
									else if (loVelmera.gnIntroducerfilter == 1)
									{
										lcDealerclause = lcDealerclause + " ( trim(nvl(introducer,'XX')) in ( '" + loVelmera.gaSubbranchcode[lnCnt] + "' )" ;
									}
									else
									{
										lcDealerclause = lcDealerclause + " ( trim(nvl(relationship_mgr,'XX')) in ( '" + loVelmera.gaSubbranchcode[lnCnt] + "' )";
									}
									
									if (lnCnt + 1 <= loVelmera.gaSubbranchcode.Length - 1)
									{
										if (loVelmera.gaSubbranchcode[lnCnt + 1].Trim() != string.Empty)
										{
											lcDealerclause = lcDealerclause + " ) or" ;
										}
										else
										{
											lcDealerclause = lcDealerclause + " ))" ;
											break;
										}
									}
									else
									{
										lcDealerclause = lcDealerclause + " ))" ;
									}
								}
							}
						}
						else
						{
							// gcBranchcode is placed inside the in list as it stands.
							lcBranch = lcBranch + " and branch_cd in (" + loVelmera.gcBranchcode + ")";
						}
					}
				}
				
				string lcSegmentfilter = string.Empty;
				// Exchange keeps only rows flagged CR or DR. Settlement also needs a settlement
				// number. Any other value adds no segment filter.
				switch (tcSegmentselection) {
					case "Exchange" : 
						
						lcSegmentfilter = " and trim(nvl(dr_cr_flag,'XX')) in ('CR','DR') ";
						break;
					case "Settlement" : 
						lcSegmentfilter = " and trim(nvl(dr_cr_flag,'XX')) in ('CR','DR') and settlement_no is not null ";
						break;
				}
                // Angle 3 or -3 limits rows to three-character branch codes.
                if (System.Math.Abs(tnAngleselection) == 3)
                {
                    lcSegmentfilter += " and length(trim(branch_cd)) = 3 ";
                }
				
				// Both dates move forward one day, but only tdEnddate then skips weekends, and
				// only when tnIncludeholidays is 0. tdLastdate may land on a Saturday or Sunday.
				// DayOfWeek names do not depend on the culture.
				tdEnddate = tdEnddate.AddDays(1);
				tdLastdate = tdLastdate.AddDays(1);
				if (tnIncludeholidays == 0) {
					while (tdEnddate.DayOfWeek.ToString().ToUpper() == "SATURDAY" || tdEnddate.DayOfWeek.ToString().ToUpper() == "SUNDAY") {
						tdEnddate = tdEnddate.AddDays(1);
					}
				}
				
				// ldEnddate, tdEndDate3 and tdEndDate4 each fall on the day after the previous
				// date, with weekends skipped when tnIncludeholidays is 0. For example, a Friday
				// tdEnddate becomes Saturday and then Monday, and the next three dates are
				// Tuesday, Wednesday and Thursday. With tnIncludeholidays 1, the four dates are
				// Saturday through Tuesday.
				DateTime ldStartdate;
				ldStartdate = tdEnddate.AddDays(1);
				if (tnIncludeholidays == 0) {
					while (ldStartdate.DayOfWeek.ToString().ToUpper() == "SATURDAY" || ldStartdate.DayOfWeek.ToString().ToUpper() == "SUNDAY") {
						ldStartdate = ldStartdate.AddDays(1);
					}
				}
				
                DateTime ldEnddate = ldStartdate;
                ldStartdate = ldStartdate.AddDays(1);
				if (tnIncludeholidays == 0) {
					while (ldStartdate.DayOfWeek.ToString().ToUpper() == "SATURDAY" || ldStartdate.DayOfWeek.ToString().ToUpper() == "SUNDAY") {
						ldStartdate = ldStartdate.AddDays(1);
					}
				}
				
                DateTime tdEndDate3 = ldStartdate;
                ldStartdate = ldStartdate.AddDays(1);
				if (tnIncludeholidays == 0) {
					while (ldStartdate.DayOfWeek.ToString().ToUpper() == "SATURDAY" || ldStartdate.DayOfWeek.ToString().ToUpper() == "SUNDAY") {
						ldStartdate = ldStartdate.AddDays(1);
					}
				}
				
                DateTime tdEndDate4 = ldStartdate;
				

                string lcSeparator = String.Empty;
                string lcstEntireZoneclause = String.Empty;
                string lcstEntireRegionclause = String.Empty;
                string lcstEntireBranchclause = String.Empty;
                string lcstEntireExchangeclause = String.Empty;

				
				// A flag of 0 limits rows to the listed zones, regions, branches or exchanges.
				// With a flag of 0, a null filter string throws at Replace and ends in the catch
				// block.
				if (tnEntirezone == 0)
				{
					lcstEntireZoneclause = " and (zone in (" + BindInList(tcZonefilter.Replace("|", "~"), "zonef", laParameters) + "))" + "";
				}
				if (tnEntireregion == 0)
				{
					lcstEntireRegionclause = " and (region in (" + BindInList(tcRegionfilter.Replace("|", "~"), "regionf", laParameters) + "))";
				}
				if (tnEntirebranch == 0)
				{
					lcstEntireBranchclause = " and (branch_code in (" + BindInList(tcBranchfilter.Replace("|", "~"), "branchf", laParameters) + "))";
				}
				if (tnEntireexchange == 0)
				{
					lcstEntireExchangeclause = " and (exchange_cd in (" + BindInList(tcExchangecode.Replace("|", "~"), "exchangef", laParameters) + "))";
				}
				
				lcSeparator = " ";
				
				// Only angle 1 or 3, of either sign, builds a query. Any other value leaves
				// lcSqlclause empty.
				switch (System.Math.Abs(tnAngleselection)) {
					case 1 : 
					case 3 : 
						lcSqlclause = lcSqlclause + " select" + lcSeparator + " ";
						lcSqlclause = lcSqlclause + "firmno,firmname," + "\r\n";
						// newbpcount counts rows whose entity_type is B. unique_cust feeds both
						// todatecustomers and unique_cust.
						lcSqlclause = lcSqlclause + "sum(case when entity_type = 'B' then 1 else 0 end) newbpcount,";
						lcSqlclause = lcSqlclause + "sum(cursixmonth) cursixmonth,";
						lcSqlclause = lcSqlclause + "sum(curlastsixmonth) curlastsixmonth,";
						lcSqlclause = lcSqlclause + "sum(prevsixmonth) prevsixmonth," + "\r\n";
						lcSqlclause = lcSqlclause + "sum(unique_cust) todatecustomers,";
						lcSqlclause = lcSqlclause + "sum(unique_cust) unique_cust,";
						lcSqlclause = lcSqlclause + "sum(new_cust) new_cust,";
						lcSqlclause = lcSqlclause + "sum(dormant_cust) dormantcustomers," + "\r\n";
						lcSqlclause = lcSqlclause + "sum(nvl(opbal,0)) OpbAmt,";
						lcSqlclause = lcSqlclause + "sum(nvl(ledbal,0)) CustBal," + "\r\n";
						
						// Each DebitBal or CreditBal pair sums drcramt of DR or CR rows whose
						// pay-in date is on or before a given day and whose pay-out date is on or
						// after it. A row therefore counts on every forecast day its window
						// covers. The days are tdEnddate, ldEnddate, tdEndDate3, tdEndDate4 and
						// tdLastdate, written as quoted dd-MMM-yyyy text in the current culture.
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'DR' and payin_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) DebitBal," + "\r\n";
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'CR' and payin_date <= '" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + tdEnddate.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) CreditBal," + "\r\n";
						
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'DR' and payin_date <= '" + ldEnddate.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + ldEnddate.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) DebitBal1," + "\r\n";
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'CR' and payin_date <= '" + ldEnddate.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + ldEnddate.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) CreditBal1," + "\r\n";
						
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'DR' and payin_date <= '" + tdEndDate3.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + tdEndDate3.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) DebitBal2," + "\r\n";
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'CR' and payin_date <= '" + tdEndDate3.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + tdEndDate3.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) CreditBal2," + "\r\n";
						
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'DR' and payin_date <= '" + tdEndDate4.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + tdEndDate4.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) DebitBal3," + "\r\n";
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'CR' and payin_date <= '" + tdEndDate4.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + tdEndDate4.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) CreditBal3," + "\r\n";
						
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'DR' and payin_date <= '" + tdLastdate.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + tdLastdate.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) LastDebitBal," + "\r\n";
						lcSqlclause = lcSqlclause + "sum(case when trim(nvl(dr_cr_flag,'XX')) = 'CR' and payin_date <= '" + tdLastdate.ToString("dd-MMM-yyyy") + "'" + "\r\n";
						lcSqlclause = lcSqlclause + " and payout_date >= '" + tdLastdate.ToString("dd-MMM-yyyy") + "' then drcramt else 0 end) LastCreditBal," + "\r\n";
						
						lcSqlclause = lcSqlclause + "sum(noofcontracts) curnoofcontracts" + "\r\n";
						lcSqlclause = lcSqlclause + " from summafinanc" + "\r\n";
						lcSqlclause = lcSqlclause + " where trandate between " + lcDateclause;
						lcSqlclause = lcSqlclause + lcFirm + lcBranch + lcSegmentfilter + lcDealerclause;
						// tcMainstring and tcSubstring are appended as given, after one space and
						// with nothing between them. lcSubfilter is always empty here.
						lcSqlclause = lcSqlclause + " " + tcMainstring + tcSubstring + lcSubfilter;
						// Only a positive 1 skips the non-null branch_cd test. The values -1, 3
						// and -3 all require it.
						if (tnAngleselection == 1)
						{
							lcSqlclause = lcSqlclause + " " + lcstEntireExchangeclause;
						}
						else
						{
							lcSqlclause = lcSqlclause + " and branch_cd is not null " + lcstEntireExchangeclause;
						}
						lcSqlclause = lcSqlclause + " " + lcstEntireZoneclause + " " + lcstEntireRegionclause + " " + lcstEntireBranchclause;
						// Rows are limited to the session's financial year, and each firm yields
						// one row, ordered by firm name.
						lcSqlclause = lcSqlclause + " and finyear = " + loVelmera.gnFinancialyear + " ";
						lcSqlclause = lcSqlclause + "\r\n";
						lcSqlclause = lcSqlclause + "group by firmno,firmname" + "\r\n";
						lcSqlclause = lcSqlclause + "order by firmname" + "\r\n";
						break;
				}
				
				// The adapter is kept on loVelmera.moDataadapter. BindByName matches the
				// BindInList placeholders by name, whatever order they were added in.
				loVelmera.moDataadapter = new OracleDataAdapter(lcSqlclause, loVelmera.gcConn);
				loVelmera.moDataadapter.SelectCommand.BindByName = true;
				loVelmera.moDataadapter.SelectCommand.Parameters.AddRange(laParameters.ToArray());
				int recordsAffected = loVelmera.moDataadapter.Fill(loFinadetails);
				// An empty result returns null with a message, as a failure does, and the
				// connection is closed.
				if (loFinadetails.Rows.Count == 0)
				{
					if (loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					
					loVelmera.gcErrormessage = "Now data available for selected conditions";
					return null;
				}
				
				
				// On success gcErrormessage holds the row count, not an error, so callers must
				// test the return value instead.
				loVelmera.gcErrormessage = "Report Record count: " + loFinadetails.Rows.Count;
				if (loVelmera.gcConn.State == ConnectionState.Open)
				{
					loVelmera.gcConn.Close();
				}
				return loFinadetails;
				
				
			}
			catch (Exception loEx)
			{
				// lnLinenumber stays 0 unless the trace passes this pattern check. When it passes,
				// the first ":line N" in the trace is parsed.
				int lnLinenumber = 0;
				if (Regex.IsMatch(loEx.StackTrace, "b:line "))
				{
					if (Regex.Match(loEx.StackTrace, "b:line ").Index > 0)
					{
						int.TryParse(Regex.Match(loEx.StackTrace, @":line (\d+)").Groups[1].Value, out lnLinenumber);
					}
				}
				
				// loErr is the same object as loVelmera, so this sets the session's
				// gcErrormessage.
				Velmera.ldclasslibrary loErr = loVelmera;
				loErr.gcErrormessage = "Error: " + loEx.Message + Environment.NewLine + "Method Name: " + System.Reflection.MethodBase.GetCurrentMethod().Name + ",Error at Line: " + lnLinenumber;
				// The SQL built so far is logged under a fixed name, with the firm filter in the
				// firm argument. The SQL is empty when the failure came before the select text was
				// started.
				loVelmera.WriteToErrorLog("Logerror.ErrorLogFocusedBS", loEx.StackTrace, loVelmera.gcErrormessage, tcFirmfilter, loVelmera.gcUserid, lcSqlclause);
				
				if (loVelmera.gcConn.State == ConnectionState.Open)
				{
					loVelmera.gcConn.Close();
				}
				return null;
			}
			
		}
		#endregion
	}
}
