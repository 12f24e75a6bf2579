/*
 * Writes a fixed-width text ledger report from a DataTable of transaction rows, using one of five
 * layouts chosen by lcReportNo. PrintBody first renames the table's date and reference columns to
 * shared names. Then, for each requested copy, it resets its totals, writes a heading through
 * FirstHeading, and prints one line per row while summing eight amount columns. When the line
 * count reaches lnPgbreak it calls GetPageBreak to write the running totals, then calls
 * FirstHeading again, which on later pages repeats those totals at the top. Each copy ends with
 * two total blocks and a form feed, and SW is flushed and closed after the last copy.
 */
using System;
using System.Collections.Generic;

public class ClientBrok
{
	public ClientBrok()
	{
	}

	/// <summary>
	/// Report writer for the ledger layouts. lcReportNo, the line and page counters, the filter
	/// codes and the output helpers it uses come from DosPrinting.
	/// </summary>
	public class Ledger: DosPrinting
	{
		/// <summary>
		/// Running sums, kept in pairs per amount column. Every field starts at zero and is reset
		/// at the start of each copy in PrintBody.
		/// </summary>
		double lnDebitTotal = 0, lnDebitClosing = 0, lnCreditTotal = 0, lnCreditClosing = 0, lnProfitTotal = 0, lnProfitClosing = 0, lnLossTotal = 0, lnLossClosing = 0, lnBrokerageTotal = 0, lnBrokerageClosing = 0;
		double lnServiceTaxTotal = 0, lnServiceTaxClosing = 0, lnCessTotal = 0, lnCessClosing = 0, lnHeduCessTotal = 0, lnHeduCessClosing = 0;
		/// <summary>
		/// Width of the dashed rule lines: 130 or 156, set at the start of PrintBody. It stays 0
		/// until then, which makes the rules empty strings.
		/// </summary>
		public int lcNewLine = 0;
		/// <summary>
		/// Second closing total line, built at the end of each copy from the ...Closing sums.
		/// </summary>
		public string lcPrintLine1 = string.Empty;
		
		public Ledger()
		{

		}

		/// <summary>
		/// The column renames are made on the caller's table itself, so after this call the table
		/// has "Header" and, for three layouts, "reference_no" in place of its original column
		/// names. The row code below reads only these shared names.
		/// </summary>
		public void PrintBody(System.Data.DataTable loDataTable)
		{
			string lcStart = string.Empty;
			if (lcReportNo == "ClientLedger")
			{
				lcNewLine = 130;
				loDataTable.Columns["transaction_date"].ColumnName = "Header";
			}
			else if (lcReportNo == "ClientLedger_dt" | lcReportNo == "ClientLedger_exp")
			{
				lcNewLine = 156;
				loDataTable.Columns["transaction_date"].ColumnName = "Header";
				loDataTable.Columns["transaction_ca"].ColumnName = "reference_no";
			}
			else if (lcReportNo == "ClientLedger_CN")
			{
				lcNewLine = 156;
				loDataTable.Columns["qcnsdate"].ColumnName = "Header";
				loDataTable.Columns["qcnsnum"].ColumnName = "reference_no";
			}
			else if (lcReportNo == "DateWiseLedger")
			{
				lcNewLine = 130;
				loDataTable.Columns["contractdate"].ColumnName = "Header";
			}

			// Called once before the copy loop, so whatever it sets applies to every copy.
			GetOptionSelect();

			// tnTotcopies copies are written one after another into the same output. A value of 0
			// or less writes no copies, but SW is still flushed and closed.
			for (int runs = 0; (runs <= tnTotcopies - 1); runs++)
			{
				// Each copy restarts at page 1 with all sums at zero, so the copies repeat the
				// same totals instead of adding to each other.
				lnPlineno = 0;

				lnPageno = 1;

				lnDebitTotal = 0;

				lnDebitClosing = 0;

				lnCreditTotal = lnCreditClosing = lnProfitTotal = lnProfitClosing = lnLossTotal = lnLossClosing = lnBrokerageTotal = lnBrokerageClosing = lnServiceTaxTotal = lnServiceTaxClosing = lnCessTotal = lnCessClosing = lnHeduCessTotal = lnHeduCessClosing = 0;

				tnPageskip = 0;

				FirstHeading(tcClientcode, tcClientName, tcBrCode);

				// If the heading step left tnPageskip at 1, the counters are reset again. This
				// overrides the line count that FirstHeading set.
				if (tnPageskip == 1)
				{
					lnPlineno = 0;
					lnPageno = 1;
				}

				foreach (System.Data.DataRow drr in loDataTable.Rows)
				{
					llBottomconfirmation = false;

					// Page break. The running totals go out first through GetPageBreak. The page
					// number is then raised before FirstHeading, so FirstHeading sees a page above
					// 1 and writes the brought-forward totals at the top of the new page. The
					// current row's values are passed to both calls, and the row itself is printed
					// after the new heading.
					if (lnPlineno >= lnPgbreak)
					{
						//printBottom
						if (lcReportNo == "ClientLedger" | lcReportNo == "DateWiseLedger")
						{
							if (lcReportNo == "DateWiseLedger" && drr["Header"] != null)
							{
								DateTime ldHeaderDate = Convert.ToDateTime(drr["Header"].ToString());
								GetPageBreak(ldHeaderDate.ToString("dd-MMM-yyyy"), string.Empty, string.Empty);
								lnPageno = lnPageno + 1;
								ldHeaderDate = Convert.ToDateTime(drr["Header"].ToString());
								FirstHeading(ldHeaderDate.ToString("dd-MMM-yyyy"), string.Empty, string.Empty);
							}
							else
							{
								GetPageBreak(drr["Header"].ToString(), string.Empty, string.Empty);
								lnPageno = lnPageno + 1;
								FirstHeading(drr["Header"].ToString(), string.Empty, string.Empty);
							}
						}

						else if (lcReportNo == "ClientLedger_dt" | lcReportNo == "ClientLedger_exp")
						{
							GetPageBreak(drr["Header"].ToString(), drr["reference_no"].ToString(), string.Empty);
							lnPageno = lnPageno + 1;
							FirstHeading(drr["Header"].ToString(), drr["reference_no"].ToString(), string.Empty);
						}
						//contractno and companyname
						else if (lcReportNo == "ClientLedger_CN")
						{
							GetPageBreak(drr["Header"].ToString(), drr["reference_no"].ToString(), string.Empty);
							lnPageno = lnPageno + 1;
							FirstHeading(drr["Header"].ToString(), drr["reference_no"].ToString(), string.Empty);
						}
					}

					// lcStart is the fixed-width text before the amounts. It is 11 characters for
					// DateWiseLedger, which is the length of a dd-MMM-yyyy date, and 10 for
					// ClientLedger. It is 40 for the dt and exp layouts (date 10 plus reference
					// 30). It is 35 for CN (reference 5, company name 20, date 10). Longer values
					// are cut by Substring after padding.
					if (lcReportNo == "ClientLedger" | lcReportNo == "DateWiseLedger")
					{
						if (lcReportNo == "DateWiseLedger" && drr["Header"] != null)
						{
							// For DateWiseLedger the Header text is parsed as a date and
							// re-formatted, so a value that Convert.ToDateTime cannot parse throws
							// here.
							DateTime ldHeaderDate = Convert.ToDateTime(drr["Header"].ToString());
							lcStart = ldHeaderDate.ToString("dd-MMM-yyyy").Trim().PadRight(11).Substring(0, 11);
						}
						else
						{
							if (!(string.IsNullOrWhiteSpace(drr["Header"].ToString())))
								lcStart = drr["Header"].ToString().Trim().PadRight(10).Substring(0, 10);
							else
								lcStart = drr["Header"].ToString().Trim().PadRight(10).Substring(0, 10);

						}
					}
					else if (lcReportNo == "ClientLedger_dt" | lcReportNo == "ClientLedger_exp")
					{
						lcStart = drr["Header"].ToString().Trim().PadRight(10).Substring(0, 10) + drr["reference_no"].ToString().Trim().PadRight(30).Substring(0, 30);
					}
					else if (lcReportNo == "ClientLedger_CN")
					{
						lcStart = drr["reference_no"].ToString().Trim().PadRight(5).Substring(0, 5) + drr["companyname"].ToString().Trim().PadRight(20).Substring(0, 20) + drr["Header"].ToString().Trim().PadRight(10).Substring(0, 10);
					}

					// Each amount is shown blank when it is exactly zero. Otherwise it is shown
					// with two decimals in invariant culture, so the separator is always a dot.
					// For example, a budebit of 1234.5 becomes "1234.50", and 0 becomes "".
					string damt = string.Empty;
					if (Convert.ToDouble(drr["budebit"]) == 0)
						damt = "";
					else
						damt = Convert.ToDouble(drr["budebit"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

					string DBTCredit = string.Empty;
					if (Convert.ToDouble(drr["budcredit"]) == 0)
						DBTCredit = "";
					else
						DBTCredit = Convert.ToDouble(drr["budcredit"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

					string ProfitAmt = string.Empty;
					if (Convert.ToDouble(drr["profitamt"]) == 0)
						ProfitAmt = "";
					else
						ProfitAmt = Convert.ToDouble(drr["profitamt"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

					string LossAmt = string.Empty;
					if (Convert.ToDouble(drr["lossamt"]) == 0)
						LossAmt = "";
					else
						LossAmt = Convert.ToDouble(drr["lossamt"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

					string brokerage = string.Empty;
					if (Convert.ToDouble(drr["brokerage"]) == 0)
						brokerage = "";
					else
						brokerage = Convert.ToDouble(drr["brokerage"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

					string service_tax = string.Empty;
					if (Convert.ToDouble(drr["service_tax"]) == 0)
						service_tax = "";
					else
						service_tax = Convert.ToDouble(drr["service_tax"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

					string cess = string.Empty;
					if (Convert.ToDouble(drr["cess"]) == 0)
						cess = "";
					else
						cess = Convert.ToDouble(drr["cess"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

					string hedu_cess = string.Empty;
					if (Convert.ToDouble(drr["hedu_cess"]) == 0)
						hedu_cess = "";
					else
						hedu_cess = Convert.ToDouble(drr["hedu_cess"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

					// Fixed column widths keep the amounts right-aligned under the heading: 12 for
					// debit, then 14, 14, 16, 13, 14, 15 and 14, followed by a closing "|". A
					// formatted value longer than its width is not cut and pushes the later
					// columns right.
					string lcAmounts = lcStart + damt.PadLeft(12) + DBTCredit.PadLeft(14) + ProfitAmt.PadLeft(14) + LossAmt.PadLeft(16) + brokerage.PadLeft(13) + service_tax.PadLeft(14) + cess.PadLeft(15) + hedu_cess.PadLeft(14) + "|";

					WritetoFile(lnSameLine, lcAmounts);


					// Each amount is added to two running sums, such as lnDebitTotal and
					// lnDebitClosing for debit. Both are reset together at the start of each copy
					// and never reset in between, so each pair holds the same total. The ...Total
					// sums feed the page-break and brought-forward lines, while the ...Closing sums
					// feed the second closing total line.
					lnDebitTotal = lnDebitTotal + Convert.ToDouble(drr["budebit"]);
					lnDebitClosing = lnDebitClosing + Convert.ToDouble(drr["budebit"]);
					lnCreditTotal = lnCreditTotal + Convert.ToDouble(drr["budcredit"]);
					lnCreditClosing = lnCreditClosing + Convert.ToDouble(drr["budcredit"]);
					lnProfitTotal = lnProfitTotal + Convert.ToDouble(drr["profitamt"]);
					lnProfitClosing = lnProfitClosing + Convert.ToDouble(drr["profitamt"]);
					lnLossTotal = lnLossTotal + Convert.ToDouble(drr["lossamt"]);
					lnLossClosing = lnLossClosing + Convert.ToDouble(drr["lossamt"]);
					lnBrokerageTotal = lnBrokerageTotal + Convert.ToDouble(drr["brokerage"]);
					lnBrokerageClosing = lnBrokerageClosing + Convert.ToDouble(drr["brokerage"]);
					lnServiceTaxTotal = lnServiceTaxTotal + Convert.ToDouble(drr["service_tax"]);
					lnServiceTaxClosing = lnServiceTaxClosing + Convert.ToDouble(drr["service_tax"]);
					lnCessTotal = lnCessTotal + Convert.ToDouble(drr["cess"]);
					lnCessClosing = lnCessClosing + Convert.ToDouble(drr["cess"]);
					lnHeduCessTotal = lnHeduCessTotal + Convert.ToDouble(drr["hedu_cess"]);
					lnHeduCessClosing = lnHeduCessClosing + Convert.ToDouble(drr["hedu_cess"]);

					// Counts printed rows toward lnPgbreak. FirstHeading sets this counter to 12 +
					// lnExtraline at the top of each page.
					lnPlineno = lnPlineno + 1;
				}
				// The "Total " label plus the padded debit spans 19, 50 or 45 characters in the
				// first closing line. In the second line it spans 14, 44 or 41 characters,
				// depending on the layout.
				if (lcReportNo == "ClientLedger" | lcReportNo == "DateWiseLedger")
				{
					lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(13);
					lcPrintLine1 = "Total " + lnDebitClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(8);
				}
				else if (lcReportNo == "ClientLedger_dt" | lcReportNo == "ClientLedger_exp")
				{
					lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(44);
					lcPrintLine1 = "Total " + lnDebitClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(38);
				}
				else if (lcReportNo == "ClientLedger_CN")
				{
					lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(39);
					lcPrintLine1 = "Total " + lnDebitClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(35);
				}

				// Two closing blocks are written, each framed by rules. The first uses the ...Total
				// set of totals and the second uses the ...Closing set.
				WritetoFile(1, new string('-', lcNewLine));
				lcPrintLine = lcPrintLine + lnCreditTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnProfitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnLossTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(16) + lnBrokerageTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(13) + lnServiceTaxTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnCessTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(15) + lnHeduCessTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14);
				WritetoFile(1, lcPrintLine);
				WritetoFile(1, new string('-', lcNewLine));

				WritetoFile(1, new string('-', lcNewLine));
				lcPrintLine1 = lcPrintLine1 + lnCreditClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnProfitClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnLossClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(16) + lnBrokerageClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(13) + lnServiceTaxClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnCessClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(15) + lnHeduCessClosing.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14);
				WritetoFile(1, lcPrintLine1);
				// The form feed after the last rule ends the page for this copy. lcInitstring1 is
				// then written before the next copy or the end of the output.
				WritetoFile(1, new string('-', lcNewLine) + '\f');
				WritetoFile(1, lcInitstring1);
			}

			// SW is flushed and closed only once, after all copies, so nothing else can be written
			// through it by this class afterward.
			SW.Flush();
			SW.Close();

		}

		/// <summary>
		/// Writes the page heading and, from page 2 on, a line of brought-forward totals. It then
		/// sets the line counter for the new page.
		/// </summary>
		void FirstHeading(string DN, string NN, string FN)
		{
			string lcCriteria = string.Empty;
			// Empty filter codes are replaced in the inherited fields, not in local copies. After
			// the first heading they read "All" or "Everything" for the rest of the report.
			if (tcExchangecode == string.Empty)
				tcExchangecode = "All";
			else
				tcExchangecode = tcExchangecode;
			if (tcBooktypecode == string.Empty)
				tcBooktypecode = "All";
			else
				tcBooktypecode = tcBooktypecode;

			if (tcZonecode == string.Empty)
				tcZonecode = "All";
			else
				tcZonecode = tcZonecode;

			if (tcRegioncode == string.Empty)
				tcRegioncode = "All";
			else
				tcRegioncode = tcRegioncode;

			if (tcBranchcode == string.Empty)
				tcBranchcode = "All";
			else
				tcBranchcode = tcBranchcode;
			if (tcProductcode == string.Empty)
				tcProductcode = "All";
			else
				tcProductcode = tcProductcode;
			if (tcTransactioncode == string.Empty)
				tcTransactioncode = "Everything";
			else
				tcTransactioncode = tcTransactioncode;

			// The settlement range is added to the filter summary only when an exchange code was
			// given.
			if (tcExchangecode != "All")
			{
				lcCriteria = "Settlement From :" + tnSettleFrom + " To " + tnSettleTo;

			}

			lcReportNo = lcReportNo;
			string lcColumnheading = string.Empty;
			// The switch sets the title and column captions for the five known layouts. Any other
			// lcReportNo leaves lcReportHeading unchanged and the column heading empty.
			switch (lcReportNo)
			{
				case "ClientLedger":
					{
						lcReportHeading = "ProviderName Detailed Ledger";
						lcColumnheading = "Date                  Debit           Credit          Profit          Loss     Brokerage    S.Tax           Cess       H. Edu";
						break;
					}

				case "ClientLedger_dt":
					{
						lcReportHeading = "Client Detailed Ledger";
						lcColumnheading = "Date                            Details                                      Debit           Credit          Profit          Loss     Brokerage    S.Tax           Cess       H. Edu";
						break;
					}

				case "ClientLedger_exp":
					{
						lcReportHeading = "Client Expenses Ledger";
						lcColumnheading = "Date                            Details                                      Debit           Credit          Profit          Loss     Brokerage    S.Tax           Cess       H. Edu";
						break;
					}

				case "ClientLedger_CN":
					{
						lcReportHeading = "Client Detailed Ledger";
						lcColumnheading = "ContNo CompanyName                Details           Debit           Credit          Profit          Loss     Brokerage    S.Tax           Cess       H. Edu";
						break;
					}

				case "DateWiseLedger":
					{
						lcReportHeading = "Clientwise ClientName-DateWise Ledger";
						lcColumnheading = "Date                  Debit           Credit          Profit          Loss     Brokerage    S.Tax           Cess       H. Edu";
						break;
					}

			}

			lcReportnumber = "Report No.-" + lcReportNo;

			// Resetting lcDataHeading to fixed text for every known layout matters because the
			// next statement appends to it. Without the reset, the captions would pile up on each
			// page.
			if (lcReportNo == "ClientLedger" | lcReportNo == "DateWiseLedger")
			{
				lcDataHeading = "From: To: FeeClientCode: ";
			}

			if (lcReportNo == "ClientLedger_dt" | lcReportNo == "ClientLedger_exp" | lcReportNo == "ClientLedger_CN")
			{
				lcDataHeading = "From: To: FeeClientCode: ";
			}

			lcDataHeading = lcDataHeading + lcColumnheading + " ";
			lcDateFrom = "Date Interval : " + tdStartdate.ToString("dd-MMM-yyyy") + " To " + tdEnddate.ToString("dd-MMM-yyyy");

			// Long comma lists are shortened for the header. More than two pieces shows the first
			// three joined by "<:>" plus "...": for example "A,B,C,D" gives "A<:>B<:>C...", and
			// "A,B,C" also gets the "...". Zone, region and branch follow the same rule.
			var pieces = tcExchangecode.Split(',');
			var MyList = new List<string>(pieces);
			string lcDateIntervalH = string.Empty;
			if (MyList.Count > 2)
			{
				lcDateIntervalH = pieces[0] + "<:>" + pieces[1] + "<:>" + pieces[2] + "...";
			}
			else
			{
				lcDateIntervalH = tcExchangecode;
			}

			var pieces1 = tcZonecode.Split(',');
			var MyList1 = new List<string>(pieces1);
			string lcDateIntervalH1 = string.Empty;

			if (MyList1.Count > 2)
			{
				lcDateIntervalH1 = pieces1[0] + "<:>" + pieces1[1] + "<:>" + pieces1[2] + "...";
			}
			else
			{
				lcDateIntervalH1 = tcZonecode;
			}

			var pieces2 = tcRegioncode.Split(',');
			var MyList2 = new List<string>(pieces2);
			string lcDateIntervalH2 = string.Empty;

			if (MyList2.Count > 2)
			{
				lcDateIntervalH2 = pieces2[0] + "<:>" + pieces2[1] + "<:>" + pieces2[2] + "...";
			}
			else
			{
				lcDateIntervalH2 = tcRegioncode;
			}

			var pieces0 = tcBranchcode.Split(',');
			var MyList0 = new List<string>(pieces0);
			string lcDateIntervalH0 = string.Empty;

			if (MyList0.Count > 2)
			{
				lcDateIntervalH0 = pieces0[0] + "<:>" + pieces0[1] + "<:>" + pieces0[2] + "...";
			}
			else
			{
				lcDateIntervalH0 = tcBranchcode;
			}
			// Book type codes are split on ';' instead of ','. They, and the comma-split product
			// codes below, are shortened from more than one piece to the first two plus "...".
			var pieces3 = tcBooktypecode.Split(Convert.ToChar(";"));
			var MyList3 = new List<string>(pieces3);
			string lcDateIntervalH3 = string.Empty;

			if (MyList3.Count > 1)
			{
				lcDateIntervalH3 = pieces3[0] + "<:>" + pieces3[1] + "...";
			}
			else
			{
				lcDateIntervalH3 = tcBooktypecode;
			}

			var pieces4 = tcProductcode.Split(',');
			var MyList4 = new List<string>(pieces4);
			string lcDateIntervalH4 = string.Empty;

			if (MyList4.Count > 1)
			{
				lcDateIntervalH4 = pieces4[0] + "<:>" + pieces4[1] + "...";
			}
			else
			{
				lcDateIntervalH4 = tcProductcode;
			}

			// lcDateFrom is rebuilt from the date range on every call. Only page 1 gets the
			// appended filter summary, so later pages show just the date interval.
			if (lnPageno == 1)
			{
				lcDateFrom = lcDateFrom + "Date Interval:" + lcDateIntervalH + " <:> Book:" + lcDateIntervalH3 + " <:> Zone: " + lcDateIntervalH1 + " <:> Region: " + lcDateIntervalH2 + " <:> Branch:" + lcDateIntervalH0 + " <:> Group:" + tcFirmCode + " <:> Product:" + lcDateIntervalH4 + " <:> Trx.By :" + tcTransactioncode + lcCriteria;
			}
			// The heading is written with the layout width lcNewLine, so PrintBody must set that
			// width before the first call.
			GetHeading(lcReportnumber, lcReportHeading, lcDataHeading, lcDateFrom, lcNewLine, true, true, false);


			// On later pages the running ...Total sums are repeated at the top. The debit padding
			// here is 9, 39 or 34, which differs from the 13, 44 or 39 used in GetPageBreak.
			if (lnPageno > 1)
			{
				if (lcReportNo == "ClientLedger" | lcReportNo == "DateWiseLedger")
				{
					lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(9);
				}
				else if (lcReportNo == "ClientLedger_dt" | lcReportNo == "ClientLedger_exp")
				{
					lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(39);
				}
				else if (lcReportNo == "ClientLedger_CN")
				{
					lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(34);
				}

				lcPrintLine = lcPrintLine + lnCreditTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnProfitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnLossTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(16) + lnBrokerageTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(13) + lnServiceTaxTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnCessTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(15) + lnHeduCessTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14);
				WritetoFile(1, lcPrintLine);

			}

			// The header is counted as 12 lines plus lnExtraline, so fewer body rows fit before
			// lnPgbreak when lnExtraline grows.
			lnPlineno = 12 + lnExtraline;
		}

		/// <summary>
		/// Builds the running-totals line from the ...Total sums, with the same layout as the first
		/// closing line of PrintBody. It then hands that line and the page width to the inherited
		/// three-argument GetPageBreak.
		/// </summary>
		void GetPageBreak(string DN, string NN, string FN)
		{
			if (lcReportNo == "ClientLedger" | lcReportNo == "DateWiseLedger")
			{
				lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(13);
			}
			else if (lcReportNo == "ClientLedger_dt" | lcReportNo == "ClientLedger_exp")
			{
				lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(44);
			}
			else if (lcReportNo == "ClientLedger_CN")
			{
				lcPrintLine = "Total " + lnDebitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(39);
			}

			// The totals are shown even when zero, unlike row amounts, so a column with no
			// activity prints "0.00".
			lcPrintLine = lcPrintLine + lnCreditTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnProfitTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnLossTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(16) + lnBrokerageTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(13) + lnServiceTaxTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14) + lnCessTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(15) + lnHeduCessTotal.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadLeft(14);

			GetPageBreak(lcPrintLine, lcNewLine, true);
		}

	}

}
