/*
 * Converts a quantity by choosing a formula from the trimmed trading-unit code and then the
 * trimmed measurement code; most formulas scale by a fixed factor and divide or multiply by
 * tnBaseunit. On success the shared gcErrormessage field is cleared. On any exception
 * gcErrormessage gets the message, method name and a line number, the shared gcConn connection is
 * closed if open, the error is passed to WriteToErrorLog, and 0 is returned.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Data;
using System.Diagnostics;
using System.Reflection;
namespace Velmera
{
	public partial class ldclasslibrary
	{
		public double UnittoQtyconversion(double tnQuantity, string tcUnitofTrading, string tcUnitofmeasurement, double tnBaseunit, string tcOperationtype)
		{
			try
			{
				double lnConversionvalue = 0;
				lnConversionvalue = 0;
				// A null trading-unit code throws here, so the catch runs and 0 is returned; a
				// tnBaseunit of 0 does not throw, because double division gives infinity or NaN.
				switch (tcUnitofTrading.Trim() ?? "")
				{
					case "TLR350":
						switch (tcUnitofmeasurement.Trim() ?? "")
						{
							case "LTR":
								{
									// Example: quantity 2 with base unit 500 gives 2 * 1000 / 500
									// = 4.
									lnConversionvalue = tnQuantity * 1000 / tnBaseunit;
									break;
								}

							case "DL":
								{
									lnConversionvalue = tnQuantity * 10 / tnBaseunit;
									break;
								}
						}

						break;
					case "WAT17":
						switch (tcUnitofmeasurement.Trim() ?? "")
						{
							case "KGS":
								{
									lnConversionvalue = tnQuantity * 1.7d / tnBaseunit;
									break;
								}

							case "LTR":
								{
									lnConversionvalue = tnQuantity * 500 / tnBaseunit;
									break;
								}

							case "GAL":
								{
									// GAL and IGL ignore tnBaseunit and round to a whole number.
									lnConversionvalue = Math.Round((double)(tnQuantity * 170) / 37.3242, 0);
									break;
								}

							case "IGL":
								{
									lnConversionvalue = Math.Round((double)(tnQuantity * 170) / 355.62, 0);
									break;
								}

							case "EA":
								{
									// Multiplies instead of dividing: quantity 3 with base unit 12
									// gives 36.
									lnConversionvalue = tnQuantity * tnBaseunit;
									break;
								}
						}

						break;
					case "TUBE110":
						switch (tcUnitofmeasurement.Trim() ?? "")
						{
							case "KGS":
								{
									lnConversionvalue = tnQuantity * 1000 / tnBaseunit;
									break;
								}

							case "EA":
								{
									lnConversionvalue = tnQuantity * tnBaseunit;
									break;
								}
						}

						break;
					case "DSEL4200":
						switch (tcUnitofmeasurement.Trim() ?? "")
						{
							case "LTR":
								{
									lnConversionvalue = tnQuantity * 4200 / tnBaseunit;
									break;
								}
						}

						break;
					case "MMR500":
						switch (tcUnitofmeasurement.Trim() ?? "")
						{
							case "FOOT":
								{
									lnConversionvalue = tnQuantity * tnBaseunit;
									break;
								}
						}

						break;
					case "WCT1000":
						switch (tcUnitofmeasurement.Trim() ?? "")
						{
							case "KG":
								{
									lnConversionvalue = tnQuantity * tnBaseunit;
									break;
								}
						}

						break;
					default:
						{
							// The divisor is never below 1: quantity 10 with base 4 gives 2.5, and
							// with base 0.5 it gives 10.
							lnConversionvalue = tnQuantity / ((tnBaseunit > 1) ? tnBaseunit : 1);
							break;
						}
				}

				// Also reached when a known trading unit has an unlisted measurement code, which
				// returns the starting 0 with the message cleared.
				gcErrormessage = "";
				return lnConversionvalue;
			}
			catch (Exception ex)
			{
				// The line number stays 0 unless the stack trace contains the matched pattern.
				int lnLineno = 0;
				if (Regex.IsMatch(ex.StackTrace, "TRANS-EPHASE\\.cs-\\d"))
				{
					Match match = Regex.Match(ex.StackTrace, "TRANS-EPHASE\\.cs-\\d");
					int lnIndex = match.Index;
					if (Conversion.Val(lnIndex) > 0)
					{
						string lcLine = ex.StackTrace;
						lcLine = ex.StackTrace;
						lcLine = lcLine.Substring(lcLine.IndexOf("TRANS-EPHASE.cs-", 0) + 6);
						lnLineno = Convert.ToInt32(lcLine);
					}
				}

				gcErrormessage = (ex.Message + Environment.NewLine + "Error occured in " + MethodBase.GetCurrentMethod().Name + " Line no " + lnLineno);
				// Closes the shared connection so a failed conversion does not leave it open.
				if (gcConn.State == ConnectionState.Open)
					gcConn.Close();

				WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, gcErrormessage, gcFirmnumber, gcUserid + gcLoginipaddress, "");
				return 0;
			}
		}
	}
}
