/*
 * Turns an XML file of block-sale rows into journal-voucher pairs, returned as a DataTable and
 * written as a pipe-delimited text file. The main method validates the connection, setup, series
 * period and input, then sorts rows by BLOCKCODE and totals each run of equal codes. Whenever the
 * code changes, and once after the last row, a non-zero total takes the next number from
 * SERIESMASTER and yields a DEBIT and a CREDIT entry. The helper builds the parameterised Oracle
 * adapter for those SERIESMASTER reads and increments. Every return path closes the shared
 * connection held by the library object.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using Velmera;
using Ldmasters;

namespace Poatoobligation

{
	public partial class poainstructions
	{
		/// <summary>
		/// Returns null on any failure, with the reason left in loVelmera.gcErrormessage and
		/// tcOutputfile null. On success it returns a copy of the voucher table and sets
		/// tcOutputfile to the text file's path. The caller must pass an already-open connection in
		/// loVelmera.gcConn.
		/// </summary>
		public DataTable jvforblockfinance(Velmera.ldclasslibrary loVelmera, string tcXmlfile, string tcFilepath, int tnDatasessionid, DateTime tdTransactiondate, string tcSeriescode, string tcSeriestag, string tcExchcode, string tcNarrationline1, string tcNarrationline2, string tcNarrationline3, string tcNarrationline4, string tcDebitac, out string tcOutputfile, string tcBackend, Ldmasters.ldclasslibrary loLdmasters)
		{
			string lcSqlstatement = string.Empty;
			// loOutvoucher is first filled from a query and only then widened with voucher
			// columns, so the query's rows stay ahead of the voucher rows.
			DataTable loVoucemaster = new DataTable(), loSeriesmaster = new DataTable(), loOutvoucher = new DataTable();
			string lcTargetpath;
			bool llStatus;
			StreamWriter lsrfEoddata;
			string lcOutfilename, lcOutvoucher; string lcPrevecmno;
			double lnBalance;
			int lnVouchersequence;
			string lcFindsequenceno;
			DataRow loNewRow;
			try
			{
				// The out parameter is set first so that every early return leaves it null.
				tcOutputfile = null;
				// Nothing opens the connection here, so a closed one is rejected at once.
				if (loVelmera.gcConn.State != ConnectionState.Open)
				{
					loVelmera.gcErrormessage = "WriteMsg(M00233)";
					return null;
				}
				else
				{
				}

				// On a 64-bit OS the code refuses to run as a 32-bit process.
				if (Environment.Is64BitOperatingSystem == true)
				{
					if (Environment.Is64BitProcess == false)
					{
						loVelmera.gcErrormessage = "IatPlatformFormsUseNetAssemblies";
						if (loVelmera.gcConn.State == ConnectionState.Open)
							loVelmera.gcConn.Close();
						return null;
					}
				}

				//Get the setup parameters (Page request,Company code,Financial year) for the requested task datasessionid    
				var loSetupparameters = loVelmera.getsetupparameters(tnDatasessionid, 5);
				// Calls into the library report success through gcErrormessage, which starts with
				// "00" on success; any other prefix aborts. The same check follows getSeriesmaster
				// below.
				if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
				{
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					return null;
				}

				if (string.IsNullOrEmpty(tcDebitac))
				{
					loVelmera.gcErrormessage = "JV account is empty";
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					return null;
				}


				// Single quotes in the series code are doubled before it goes into the filter
				// text, so a quote cannot end the literal early.
				loSeriesmaster = loLdmasters.getSeriesmaster(1, tnDatasessionid, "SERIESMASTER", "VOUCHERTYPE='" + (tcSeriescode ?? string.Empty).Replace("'", "''") + "'", "*", tcBackend, loVelmera);
				if (loVelmera.gcErrormessage.Substring(0, 2) != "00")
				{
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					return null;
				}
				else
				{
					// Only the first returned series row is checked. "M" ties the series to one
					// month and "D" to one date; any other HASPERIOD value skips the check.
					if (Convert.ToString(loSeriesmaster.Rows[0]["HASPERIOD"]).Trim() == "M")
					{
						// PERIODCODE is compared as a number, so 3 and "03" both match a March
						// transaction.
						if (Convert.ToInt32(loSeriesmaster.Rows[0]["PERIODCODE"]) != Convert.ToInt32(tdTransactiondate.Month.ToString("00")))
						{
							loVelmera.gcErrormessage = "Series master month not equal to transaction month";
							if (loVelmera.gcConn.State == ConnectionState.Open)
								loVelmera.gcConn.Close();
							return null;
						}
					}
					else if (Convert.ToString(loSeriesmaster.Rows[0]["HASPERIOD"]).Trim() == "D")
					{
						// The DateTime comparison includes the time of day, so a transaction date
						// that carries a time will not match a midnight PERIODFROM.
						if (Convert.ToDateTime(loSeriesmaster.Rows[0]["PERIODFROM"]) != tdTransactiondate)
						{
							loVelmera.gcErrormessage = "Series master date not equal than transaction date";
							if (loVelmera.gcConn.State == ConnectionState.Open)
								loVelmera.gcConn.Close();
							return null;
						}
					}
				}

				// A blank path falls back to the user's temp folder.
				if (tcFilepath.Trim() == "")
				{
					lcTargetpath = Path.GetTempPath();
				}
				else
				{
					lcTargetpath = tcFilepath.Trim();
				}

				// When Createdirectory returns false, the method returns without setting a message
				// of its own.
				llStatus = loVelmera.Createdirectory(lcTargetpath);

				if (llStatus == false)
				{
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					return null;
				}

				// The XML file is checked after the directory is created, so a missing input still
				// leaves the directory in place.
				if (!File.Exists(tcXmlfile))
				{
					loVelmera.gcErrormessage = "File " + tcXmlfile + " does not exists";
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					return null;
				}
				else
				{
				}

				// The XML must give SALESQUANTITY, BLOCKRATE, PERCENTAGE, BLOCKCODE and CLCD
				// columns; a missing one throws later and is handled in the catch.
				loVoucemaster.ReadXml(tcXmlfile);
				if (loVoucemaster.Rows.Count == 0)
				{
					loVelmera.gcErrormessage = "File contains zero records";
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					return null;
				}
				// Only the first row is checked for zero quantity and rate; later rows are used as
				// read.
				if (Convert.ToDouble(loVoucemaster.Rows[0]["SALESQUANTITY"]) == 0)
				{
					loVelmera.gcErrormessage = "SALESQUANTITY cannot be blank";
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					return null;
				}

				if (Convert.ToDouble(loVoucemaster.Rows[0]["BLOCKRATE"]) == 0)
				{
					loVelmera.gcErrormessage = "BLOCK RATE cannot be blank";
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					return null;
				}

				// Sorting puts equal BLOCKCODE values next to each other. The grouping loop
				// depends on this, because it flushes a total whenever the code differs from the
				// previous row's.
				loVoucemaster.TableName = "VOUCEMASTER";
				loVoucemaster.DefaultView.Sort = "BLOCKCODE";
				// ToTable builds a new table in sorted order, so Rows[lnRow - 1] below means the
				// previous row in BLOCKCODE order.
				loVoucemaster = loVoucemaster.DefaultView.ToTable();

				lsrfEoddata = null;
				// The file name joins the exchange code and the current local time to the second,
				// for example SW_BlockJv_X1_20240105_142233.TXT. A null tcExchcode throws here and
				// ends in the catch.
				lcOutfilename = lcTargetpath + @"\SW_BlockJv_" + tcExchcode.Trim() + "_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".TXT";
				lsrfEoddata = new StreamWriter(lcOutfilename);

				lcOutvoucher = string.Empty;
				lcPrevecmno = string.Empty;
				lnBalance = 0;

				lcSqlstatement = string.Empty;

				// The query rows, sorted by PON, seed the table, and the voucher rows are appended
				// after them. Both the returned table and the row count in the final message
				// include these seed rows.
				lcSqlstatement = lcSqlstatement + "select a.lfeedflag as PON,a.TABLENAME as SOURCENAME from VIEW_DATACOLUMNMASTER a ";
				lcSqlstatement = lcSqlstatement + "UNION ALL ";
				lcSqlstatement = lcSqlstatement + "select 8 as PON,'VEDIFF' as SOURCENAME from DUAL ";
				lcSqlstatement = lcSqlstatement + "UNION ALL ";
				lcSqlstatement = lcSqlstatement + "select 9 as PON,'VELABOURCONFORMSTOLINT' as SOURCENAME from DUAL ";
				lcSqlstatement = lcSqlstatement + "order by PON ";
				loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
				int lnRoomaffected = loVelmera.moDataadapter.Fill(loOutvoucher);
				// These columns are added after Fill, so the seed rows hold DBNull in every
				// voucher column.
				foreach (string lcColumn in new[] { "VOUCHERNO", "EXCHCD", "TABLENAME", "CLCD", "BLOCKNAME", "ACC", "LEELAJVAC", "NARRATIONLINE1", "NARRATIONLINE2", "NARRATIONLINE3", "NARRATIONLINE4" })
					loOutvoucher.Columns.Add(lcColumn, typeof(string));
				loOutvoucher.Columns.Add("CODT", typeof(DateTime));
				loOutvoucher.Columns.Add("RATECHARGE", typeof(double));
				foreach (string lcColumn in new[] { "BKTP", "NONAL", "BNYR", "STATUS", "LEELAJVTAG", "LEELAJVAAC" })
					loOutvoucher.Columns.Add(lcColumn, typeof(int));

				lnVouchersequence = 0;
				lcFindsequenceno = string.Empty;
				int lnRow;
				// lcPrevecmno holds the previous row's BLOCKCODE and lnBalance the running total
				// for that code. An empty lcPrevecmno marks the first row.
				for (lnRow = 0; lnRow <= loVoucemaster.Rows.Count - 1; ++lnRow)
				{
					// A group ends when the current code differs from the previous one. The total
					// built so far belongs to the previous row, so its CLCD and BLOCKCODE are used
					// for that group's entries.
					if (!(string.IsNullOrEmpty(lcPrevecmno)) && !(lcPrevecmno.Equals(Convert.ToString(loVoucemaster.Rows[lnRow]["BLOCKCODE"]))))
					{
						// A group whose total is exactly zero gets no voucher and uses no sequence
						// number.
						if (lnBalance != 0)
						{
							//Get the Finance Sequence
							loSeriesmaster.Clear();
							lcSqlstatement = "select SEQUENCENO,LEELAJVAC,LEELAJVTAG from SERIESMASTER where FIRMNUMBER=:firmnumber and COMPCODE=:compcode";
							lcSqlstatement = lcSqlstatement + " and LEELAJVCODE=:seriescode and LEELAJVTAG=:seriestag";
							// Each select uses a new adapter from seriessequenceadapter and is
							// stored in loVelmera.moDataadapter, replacing the earlier one.
							loVelmera.moDataadapter = seriessequenceadapter(lcSqlstatement, loVelmera, tcSeriescode, tcSeriestag);
							lnRoomaffected = loVelmera.moDataadapter.Fill(loSeriesmaster);
							if (loSeriesmaster.Rows.Count == 0)
							{
								if (lsrfEoddata != null)
									lsrfEoddata.Close();
								loVelmera.gcErrormessage = "Please check series master. Series is not found for the posting";
								if (loVelmera.gcConn.State == ConnectionState.Open)
									loVelmera.gcConn.Close();
								return null;
							}
							// The sequence is read before the increment below, so this voucher
							// takes the current value and the stored value moves one ahead.
							lnVouchersequence = Convert.ToInt32(loSeriesmaster.Rows[0]["SEQUENCENO"]);
							lcFindsequenceno = lnVouchersequence.ToString().Trim();
							// The code is padded to five characters and the number to seven
							// digits. For example, "JV" with sequence 42 gives "JV   0000042". A
							// code longer than five characters is not cut.
							lcOutvoucher = tcSeriescode.PadRight(5, ' ') + lcFindsequenceno.PadLeft(7, '0');
							// The increment runs through the adapter's SelectCommand because the
							// helper binds its parameters only on that command.
							seriessequenceadapter("update SERIESMASTER set SEQUENCENO=SEQUENCENO+1 where FIRMNUMBER=:firmnumber and COMPCODE=:compcode and LEELAJVCODE=:seriescode and LEELAJVTAG=:seriestag", loVelmera, tcSeriescode, tcSeriestag).SelectCommand.ExecuteNonQuery();
							//Get the Transaction Sequence
							loSeriesmaster.Clear();
							// This second read comes after the increment, so it returns the value
							// the next voucher will use.
							lcSqlstatement = "select SEQUENCENO,LEELAJVAC,LEELAJVTAG from SERIESMASTER where FIRMNUMBER=:firmnumber and COMPCODE=:compcode";
							lcSqlstatement = lcSqlstatement + " and LEELAJVCODE=:seriescode and LEELAJVTAG=:seriestag";
							loVelmera.moDataadapter = seriessequenceadapter(lcSqlstatement, loVelmera, tcSeriescode, tcSeriestag);
							lnRoomaffected = loVelmera.moDataadapter.Fill(loSeriesmaster);
							if (loSeriesmaster.Rows.Count == 0)
							{
								if (lsrfEoddata != null)
									lsrfEoddata.Close();
								loVelmera.gcErrormessage = "Please check series master. Series is not found for the posting";
								if (loVelmera.gcConn.State == ConnectionState.Open)
									loVelmera.gcConn.Close();
								return null;
							}
							lnVouchersequence = Convert.ToInt32(loSeriesmaster.Rows[0]["SEQUENCENO"]);
							lcFindsequenceno = lnVouchersequence.ToString().Trim();
							string lcOutreversevoucher = tcSeriescode.PadRight(5, ' ') + lcFindsequenceno.PadLeft(7, '0');
							// The DEBIT row posts to the caller's account tcDebitac. The CREDIT
							// row that follows posts to the group's BLOCKCODE. Both rows carry the
							// same voucher number and amount.
							loNewRow = loOutvoucher.NewRow();
							loNewRow["VOUCHERNO"] = lcOutvoucher;
							loNewRow["CODT"] = tdTransactiondate;
							loNewRow["EXCHCD"] = tcExchcode;
							loNewRow["PON"] = 0;
							loNewRow["TABLENAME"] = "*";
							// lnRow - 1 is the last row of the group just closed, since lnRow
							// already holds the first row of the next code.
							loNewRow["CLCD"] = Convert.ToString(loVoucemaster.Rows[lnRow - 1]["CLCD"]);
							loNewRow["BLOCKNAME"] = "BLOCK SALES,ICH";
							loNewRow["ACC"] = tcDebitac;
							// The table stores the absolute total, but the text lines below write
							// the signed lnBalance. A negative group total therefore shows as
							// positive here and negative in the file.
							loNewRow["RATECHARGE"] = Math.Abs(Convert.ToDouble(lnBalance.ToString()));
							loNewRow["LEELAJVAC"] = "DEBIT";
							loNewRow["NARRATIONLINE1"] = tcNarrationline1;
							loNewRow["NARRATIONLINE2"] = tcNarrationline2;
							loNewRow["NARRATIONLINE3"] = tcNarrationline3;
							loNewRow["NARRATIONLINE4"] = tcNarrationline4;
							loNewRow["BKTP"] = 0;
							loNewRow["NONAL"] = 0;
							loNewRow["BNYR"] = 0;
							loNewRow["STATUS"] = 0;
							loNewRow["LEELAJVTAG"] = 0;
							loNewRow["LEELAJVAAC"] = 0;
							loOutvoucher.Rows.Add(loNewRow);

							loNewRow = loOutvoucher.NewRow();
							loNewRow["VOUCHERNO"] = lcOutvoucher;
							loNewRow["CODT"] = tdTransactiondate;
							loNewRow["EXCHCD"] = tcExchcode;
							loNewRow["PON"] = 0;
							loNewRow["TABLENAME"] = "*";
							loNewRow["CLCD"] = Convert.ToString(loVoucemaster.Rows[lnRow - 1]["CLCD"]);
							loNewRow["BLOCKNAME"] = "BLOCK SALES,ICH";
							loNewRow["ACC"] = Convert.ToString(loVoucemaster.Rows[lnRow - 1]["BLOCKCODE"]);
							loNewRow["RATECHARGE"] = Math.Abs(Convert.ToDouble(lnBalance.ToString()));
							loNewRow["LEELAJVAC"] = "CREDIT";
							loNewRow["NARRATIONLINE1"] = tcNarrationline1;
							loNewRow["NARRATIONLINE2"] = tcNarrationline2;
							loNewRow["NARRATIONLINE3"] = tcNarrationline3;
							loNewRow["NARRATIONLINE4"] = tcNarrationline4;
							loNewRow["BKTP"] = 0;
							loNewRow["NONAL"] = 0;
							loNewRow["BNYR"] = 0;
							loNewRow["STATUS"] = 0;
							loNewRow["LEELAJVTAG"] = 0;
							loNewRow["LEELAJVAAC"] = 0;
							loOutvoucher.Rows.Add(loNewRow);


							// Each file line holds voucher number, ISO date, exchange code, the
							// fixed "S", CLCD, account, amount, side and four narrations, each
							// followed by "|". The amount is formatted with the current culture.
							lsrfEoddata.WriteLine(lcOutvoucher + "|" + tdTransactiondate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|S|" + Convert.ToString(loVoucemaster.Rows[lnRow - 1]["CLCD"]) + "|" + tcDebitac + "|" + lnBalance + "|DEBIT|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
							lsrfEoddata.WriteLine(lcOutvoucher + "|" + tdTransactiondate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|S|" + Convert.ToString(loVoucemaster.Rows[lnRow - 1]["CLCD"]) + "|" + Convert.ToString(loVoucemaster.Rows[lnRow - 1]["BLOCKCODE"]) + "|" + lnBalance + "|CREDIT|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
							// The reset happens before the current row is added below, so the new
							// group's total starts with this row.
							lnBalance = 0;
						}

						// A zero percentage adds nothing. The row still updates lcPrevecmno, so it
						// still counts toward grouping.
						if (Convert.ToDouble(loVoucemaster.Rows[lnRow]["PERCENTAGE"]) == 0)
						{
						}
						else
						{
							// Each row is rounded to two places before it is added. For example,
							// 12.5 × 3 × 10.01 / 100 = 3.75375 adds 3.75. A group's total is the
							// sum of these rounded amounts.
							lnBalance = lnBalance + Math.Round(Convert.ToDouble(loVoucemaster.Rows[lnRow]["PERCENTAGE"]) * Convert.ToDouble(loVoucemaster.Rows[lnRow]["SALESQUANTITY"]) * Convert.ToDouble(loVoucemaster.Rows[lnRow]["BLOCKRATE"]) / 100, 2);
						}
					}
					else
					{
						if (Convert.ToDouble(loVoucemaster.Rows[lnRow]["PERCENTAGE"]) != 0)
						{
							lnBalance = lnBalance + Math.Round(Convert.ToDouble(loVoucemaster.Rows[lnRow]["PERCENTAGE"]) * Convert.ToDouble(loVoucemaster.Rows[lnRow]["SALESQUANTITY"]) * Convert.ToDouble(loVoucemaster.Rows[lnRow]["BLOCKRATE"]) / 100, 2);
						}
					}
					// This update runs for every row, including rows with zero percentage.
					lcPrevecmno = Convert.ToString(loVoucemaster.Rows[lnRow]["BLOCKCODE"]);
				}

				// The loop only closes a group when it meets a different code, so the final
				// group's total is posted here.
				if (lnBalance != 0)
				{
					//Get the Finance Sequence
					loSeriesmaster.Clear();
					lcSqlstatement = "select SEQUENCENO,LEELAJVAC,LEELAJVTAG from SERIESMASTER where FIRMNUMBER=:firmnumber and COMPCODE=:compcode";
					lcSqlstatement = lcSqlstatement + " and LEELAJVCODE=:seriescode and LEELAJVTAG=:seriestag";
					loVelmera.moDataadapter = seriessequenceadapter(lcSqlstatement, loVelmera, tcSeriescode, tcSeriestag);
					lnRoomaffected = loVelmera.moDataadapter.Fill(loSeriesmaster);
					lnVouchersequence = Convert.ToInt32(loSeriesmaster.Rows[0]["SEQUENCENO"]);
					lcFindsequenceno = lnVouchersequence.ToString().Trim();
					lcOutvoucher = tcSeriescode.PadRight(5, ' ') + lcFindsequenceno.PadLeft(7, '0');
					seriessequenceadapter("update SERIESMASTER set SEQUENCENO=SEQUENCENO+1 where FIRMNUMBER=:firmnumber and COMPCODE=:compcode and LEELAJVCODE=:seriescode and LEELAJVTAG=:seriestag", loVelmera, tcSeriescode, tcSeriestag).SelectCommand.ExecuteNonQuery();
					//Get the Transaction Sequence
					loSeriesmaster.Clear();
					lcSqlstatement = "select SEQUENCENO,LEELAJVAC,LEELAJVTAG from SERIESMASTER where FIRMNUMBER=:firmnumber and COMPCODE=:compcode";
					lcSqlstatement = lcSqlstatement + " and LEELAJVCODE=:seriescode and LEELAJVTAG=:seriestag";
					loVelmera.moDataadapter = seriessequenceadapter(lcSqlstatement, loVelmera, tcSeriescode, tcSeriestag);
					lnRoomaffected = loVelmera.moDataadapter.Fill(loSeriesmaster);
					lnVouchersequence = Convert.ToInt32(loSeriesmaster.Rows[0]["SEQUENCENO"]);
					lcFindsequenceno = lnVouchersequence.ToString().Trim();
					string lcOutreversevoucher = tcSeriescode.PadRight(5, ' ') + lcFindsequenceno.PadLeft(7, '0');

					loNewRow = loOutvoucher.NewRow();
					loNewRow["VOUCHERNO"] = lcOutvoucher;
					loNewRow["CODT"] = tdTransactiondate;
					loNewRow["EXCHCD"] = tcExchcode;
					loNewRow["PON"] = 0;
					loNewRow["TABLENAME"] = "*";
					// The last row of the sorted table supplies CLCD and BLOCKCODE, since it
					// belongs to the final group.
					loNewRow["CLCD"] = Convert.ToString(loVoucemaster.Rows[loVoucemaster.Rows.Count - 1]["CLCD"]);
					loNewRow["BLOCKNAME"] = "BLOCK SALES,ICH";
					loNewRow["ACC"] = tcDebitac;
					loNewRow["RATECHARGE"] = Math.Abs(Convert.ToDouble(lnBalance.ToString()));
					loNewRow["LEELAJVAC"] = "DEBIT";
					loNewRow["NARRATIONLINE1"] = tcNarrationline1;
					loNewRow["NARRATIONLINE2"] = tcNarrationline2;
					loNewRow["NARRATIONLINE3"] = tcNarrationline3;
					loNewRow["NARRATIONLINE4"] = tcNarrationline4;
					loNewRow["BKTP"] = 0;
					loNewRow["NONAL"] = 0;
					loNewRow["BNYR"] = 0;
					loNewRow["STATUS"] = 0;
					loNewRow["LEELAJVTAG"] = 0;
					loNewRow["LEELAJVAAC"] = 0;
					loOutvoucher.Rows.Add(loNewRow);

					loNewRow = loOutvoucher.NewRow();
					loNewRow["VOUCHERNO"] = lcOutvoucher;
					loNewRow["CODT"] = tdTransactiondate;
					loNewRow["EXCHCD"] = tcExchcode;
					loNewRow["PON"] = 0;
					loNewRow["TABLENAME"] = "*";
					loNewRow["CLCD"] = Convert.ToString(loVoucemaster.Rows[loVoucemaster.Rows.Count - 1]["CLCD"]);
					loNewRow["BLOCKNAME"] = "BLOCK SALES,ICH";
					loNewRow["ACC"] = Convert.ToString(loVoucemaster.Rows[loVoucemaster.Rows.Count - 1]["BLOCKCODE"]);
					loNewRow["RATECHARGE"] = Math.Abs(Convert.ToDouble(lnBalance.ToString()));
					loNewRow["LEELAJVAC"] = "CREDIT";
					loNewRow["NARRATIONLINE1"] = tcNarrationline1;
					loNewRow["NARRATIONLINE2"] = tcNarrationline2;
					loNewRow["NARRATIONLINE3"] = tcNarrationline3;
					loNewRow["NARRATIONLINE4"] = tcNarrationline4;
					loNewRow["BKTP"] = 0;
					loNewRow["NONAL"] = 0;
					loNewRow["BNYR"] = 0;
					loNewRow["STATUS"] = 0;
					loNewRow["LEELAJVTAG"] = 0;
					loNewRow["LEELAJVAAC"] = 0;
					loOutvoucher.Rows.Add(loNewRow);


					lsrfEoddata.WriteLine(lcOutvoucher + "|" + tdTransactiondate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|S|" + Convert.ToString(loVoucemaster.Rows[loVoucemaster.Rows.Count - 1]["CLCD"]) + "|" + tcDebitac + "|" + lnBalance + "|DEBIT|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
					lsrfEoddata.WriteLine(lcOutvoucher + "|" + tdTransactiondate.ToString("yyyy-MM-dd") + "|" + tcExchcode + "|S|" + Convert.ToString(loVoucemaster.Rows[loVoucemaster.Rows.Count - 1]["CLCD"]) + "|" + Convert.ToString(loVoucemaster.Rows[loVoucemaster.Rows.Count - 1]["BLOCKCODE"]) + "|" + lnBalance + "|CREDIT|" + tcNarrationline1 + "|" + tcNarrationline2 + "|" + tcNarrationline3 + "|" + tcNarrationline4 + "|");
				}

				if (lsrfEoddata != null)
					lsrfEoddata.Close();
				// The output path is only reported after the writer is closed and the file is
				// complete.
				tcOutputfile = lcOutfilename;
				// Closing the database connection
				if (loVelmera.gcConn.State == ConnectionState.Open)
				loVelmera.gcConn.Close();
				// On success the message carries the total row count of loOutvoucher, seed rows
				// included.
				loVelmera.gcErrormessage = "WriteMsg(M00302) " + loOutvoucher.Rows.Count.ToString();
				// The caller gets a copy made from the default view, not the working table itself.
				return loOutvoucher.DefaultView.ToTable();
			}
			catch (Exception ex)
			{
				string lcStacktrace = string.Empty;
				// When the stack trace holds a digit past its first character, the text after its
				// "line " marker is kept for the message.
				if (Regex.IsMatch(ex.StackTrace, @"\d+"))
				{
					if (Regex.Match(ex.StackTrace, @"\d+").Index > 0)
					{
						lcStacktrace = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf("line ", 0) + 6));
					}
				}

				// The message names this method and that trace fragment, and the last SQL text is
				// logged with it.
				loVelmera.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + " in function " + MethodBase.GetCurrentMethod().Name + " at line no " + lcStacktrace;
				loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", "*", lcSqlstatement);

				// Closing the database connection
				if (loVelmera.gcConn.State == ConnectionState.Open)
				loVelmera.gcConn.Close();
				// The text writer is not closed on this path, and the output file name is
				// withheld.
				tcOutputfile = null;
				return null;
			}
		}

		/// <summary>
		/// Builds an adapter over the shared connection with four named parameters, and is used for
		/// both the SERIESMASTER reads and the increment. A null argument binds as DBNull, and in
		/// SQL a comparison with NULL never matches, so no row is selected or updated.
		/// </summary>
		private static OracleDataAdapter seriessequenceadapter(string tcSqlstatement, Velmera.ldclasslibrary loVelmera, string tcSeriescode, string tcSeriestag)
		{
			OracleDataAdapter loAdapter = new OracleDataAdapter(tcSqlstatement, loVelmera.gcConn);
			// With BindByName on, parameters bind by their :names rather than by position, so the
			// order of the Add calls does not matter.
			loAdapter.SelectCommand.BindByName = true;
			loAdapter.SelectCommand.Parameters.Add("firmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
			// The :compcode placeholder is bound to gcFinancialyear, not to a company value.
			loAdapter.SelectCommand.Parameters.Add("compcode", (object)loVelmera.gcFinancialyear ?? DBNull.Value);
			loAdapter.SelectCommand.Parameters.Add("seriescode", (object)tcSeriescode ?? DBNull.Value);
			loAdapter.SelectCommand.Parameters.Add("seriestag", (object)tcSeriestag ?? DBNull.Value);
			return loAdapter;
		}
	}
}
