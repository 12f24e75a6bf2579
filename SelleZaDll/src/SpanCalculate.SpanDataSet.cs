/*
 * Converts an elapsed tick count into display text, assembles a DataSet from per-exchange span
 * tables held in instance fields, and forwards converted values to ProcessSpanValue.
 * BuildSpanDataSet reads the ClientWiseSpan and SummaryWiseSpan fields and merges them into two
 * combined tables. Once merged, most of those fields are replaced with Core.NullTables.Value, so
 * repeated calls with the same flags do not see the same source tables.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Messaging;
using System.Runtime.CompilerServices;
namespace SelleZaDll.Apex.SelleZa.Dll
{
	public abstract partial class SpanCalculate : ApexClass
	{
		/// <summary>
		/// The text is built as a prefix resource, then hours, minutes and seconds each followed by
		/// the same separator resource, and finally milliseconds with no separator after it.
		/// </summary>
		private string FormatElapsedTime(long ticks)
		{
			string text;
			// elapsed starts at default and is passed by ref so Core.TimeSpanUtility can fill it
			// from ticks before any part is read.
			TimeSpan elapsed = default(TimeSpan);
			Core.TimeSpanUtility.Invoke(ref elapsed, ticks);
			text = string.Empty;
			// The empty-string assignment is overwritten at once; the prefix resource is what
			// starts the result.
			text = Core.ResourceStrings.GetText(1368);
			string hoursPrefix = text;
			// Hours, minutes and seconds are each padded by Core.NumberPadder with the same format
			// string, while milliseconds go through Core.IntToString instead.
			int part = Core.TimeSpanHours.Invoke(ref elapsed);
			text = Core.StringConcat.Invoke(hoursPrefix, Core.NumberPadder.Invoke(ref part, Core.ResourceStrings.GetString(528)));
			text = Core.StringConcat.Invoke(text, Core.ResourceStrings.GetString(533));
			string minutesPrefix = text;
			part = Core.TimeSpanMinutes.Invoke(ref elapsed);
			text = Core.StringConcat.Invoke(minutesPrefix, Core.NumberPadder.Invoke(ref part, Core.ResourceStrings.GetString(528)));
			text = Core.StringConcat.Invoke(text, Core.ResourceStrings.GetString(533));
			string secondsPrefix = text;
			part = Core.TimeSpanSeconds.Invoke(ref elapsed);
			text = Core.StringConcat.Invoke(secondsPrefix, Core.NumberPadder.Invoke(ref part, Core.ResourceStrings.GetString(528)));
			text = Core.StringConcat.Invoke(text, Core.ResourceStrings.GetString(533));
			// Because milliseconds skip Core.NumberPadder, this last part may differ in width from
			// the three padded parts.
			text = Core.StringConcat.Invoke(text, Core.IntToString.Invoke(Core.TimeSpanMilliseconds.Invoke(ref elapsed)));
			return text;
		}

		/// <summary>
		/// Always adds two tables, client first and then summary, even when both flags are false;
		/// in that case each keeps whatever Core.TableFactory produced, with nothing appended.
		/// </summary>
		internal DataSet BuildSpanDataSet(bool includeClientWise, bool includeSummaryWise, bool includeExchangeSummary = false)
		{
			DataSet dataSet = Core.DataSetFactory.Invoke();
			DataTable clientTable = Core.TableFactory.Invoke();
			DataTable summaryTable = Core.TableFactory.Invoke();
			bool flag = includeClientWise;
			if (flag)
			{
				// Each client source table gets Core.EmptyPrimaryKey's column set as its primary
				// key before being appended.
				Core.PrimaryKeySetter.Invoke(ClientWiseSpanNSEF, Core.EmptyPrimaryKey.Columns);
				Core.PrimaryKeySetter.Invoke(ClientWiseSpanMCX, Core.EmptyPrimaryKey.Columns);
				Core.PrimaryKeySetter.Invoke(ClientWiseSpanMCXC, Core.EmptyPrimaryKey.Columns);
				Core.PrimaryKeySetter.Invoke(ClientWiseSpanNSEC, Core.EmptyPrimaryKey.Columns);
				Core.PrimaryKeySetter.Invoke(ClientWiseSpanBSEC, Core.EmptyPrimaryKey.Columns);
				Core.PrimaryKeySetter.Invoke(ClientWiseSpanNCDX, Core.EmptyPrimaryKey.Columns);
				Core.PrimaryKeySetter.Invoke(ClientWiseSpanBSEF, Core.EmptyPrimaryKey.Columns);
				Core.PrimaryKeySetter.Invoke(ClientWiseSpanMCXD, Core.EmptyPrimaryKey.Columns);
				// The append order sets the row order of the combined client table: NSEF, MCX,
				// MCXC, NSEC, BSEC, NCDX, BSEF, MCXD.
				Core.TableAppender.Invoke(clientTable, ClientWiseSpanNSEF);
				Core.TableAppender.Invoke(clientTable, ClientWiseSpanMCX);
				Core.TableAppender.Invoke(clientTable, ClientWiseSpanMCXC);
				Core.TableAppender.Invoke(clientTable, ClientWiseSpanNSEC);
				Core.TableAppender.Invoke(clientTable, ClientWiseSpanBSEC);
				Core.TableAppender.Invoke(clientTable, ClientWiseSpanNCDX);
				Core.TableAppender.Invoke(clientTable, ClientWiseSpanBSEF);
				Core.TableAppender.Invoke(clientTable, ClientWiseSpanMCXD);
				// Every appended client field is then replaced with Core.NullTables.Value, so a
				// later call works on that value rather than the tables merged here.
				this.ClientWiseSpanNSEF = Core.NullTables.Value;
				this.ClientWiseSpanMCX = Core.NullTables.Value;
				this.ClientWiseSpanMCXC = Core.NullTables.Value;
				this.ClientWiseSpanNSEC = Core.NullTables.Value;
				this.ClientWiseSpanBSEC = Core.NullTables.Value;
				this.ClientWiseSpanNCDX = Core.NullTables.Value;
				this.ClientWiseSpanBSEF = Core.NullTables.Value;
				this.ClientWiseSpanMCXD = Core.NullTables.Value;
			}
			flag = includeSummaryWise;
			if (flag)
			{
				// includeExchangeSummary only matters inside this branch; with includeSummaryWise
				// false, the BSE, NSE and MCXS tables are never added.
				bool addExchangeSummary = includeExchangeSummary;
				if (addExchangeSummary)
				{
					// When requested, the exchange summaries come before all other summary rows.
					Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanBSE);
					Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanNSE);
					Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanMCXS);
				}
				// The summary order (NSEF, MCX, NCDX, MCXC, NSEC, BSEC, BSEF, MCXD, then Fomtm)
				// differs from the client order, so the two tables do not line up by position.
				Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanNSEF);
				Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanMCX);
				Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanNCDX);
				Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanMCXC);
				Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanNSEC);
				Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanBSEC);
				Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanBSEF);
				Core.TableAppender.Invoke(summaryTable, SummaryWiseSpanMCXD);
				Core.TableAppender.Invoke(summaryTable, SummaryWiseFomtm);
				// Only these nine fields are reset; SummaryWiseSpanBSE, SummaryWiseSpanNSE and
				// SummaryWiseSpanMCXS keep their tables and can be appended again on a later call.
				this.SummaryWiseSpanNSEF = Core.NullTables.Value;
				this.SummaryWiseSpanMCX = Core.NullTables.Value;
				this.SummaryWiseSpanNCDX = Core.NullTables.Value;
				this.SummaryWiseSpanMCXC = Core.NullTables.Value;
				this.SummaryWiseSpanNSEC = Core.NullTables.Value;
				this.SummaryWiseSpanBSEC = Core.NullTables.Value;
				this.SummaryWiseSpanBSEF = Core.NullTables.Value;
				this.SummaryWiseSpanMCXD = Core.NullTables.Value;
				this.SummaryWiseFomtm = Core.NullTables.Value;
			}
			// Names are set on both tables whatever the flags were, so callers can look tables up
			// by name as well as by position.
			Core.TableNamer.Invoke(summaryTable, Core.ResourceStrings.GetString(156179));
			Core.TableNamer.Invoke(clientTable, Core.ResourceStrings.GetString(156406));
			Core.DataSetTableAdder.Invoke(Core.DataSetReader.Invoke(dataSet), clientTable);
			Core.DataSetTableAdder.Invoke(Core.DataSetReader.Invoke(dataSet), summaryTable);
			return dataSet;
		}

		/// <summary>
		/// These eight entry points behave the same way: each encodes its value with
		/// Core.ObjectToString and passes the result to ProcessSpanValue.
		/// </summary>
		[DebuggerStepThrough]
		private void AcceptSpanValueOne(object value)
		{
			// No checking or state change happens here; any validation of the string is left to
			// ProcessSpanValue.
			this.ProcessSpanValue(Core.ObjectToString.Invoke(value));
		}

		[DebuggerStepThrough]
		private void AcceptSpanValueTwo(object value)
		{
			this.ProcessSpanValue(Core.ObjectToString.Invoke(value));
		}

		[DebuggerStepThrough]
		private void AcceptSpanValueThree(object value)
		{
			this.ProcessSpanValue(Core.ObjectToString.Invoke(value));
		}

		[DebuggerStepThrough]
		private void AcceptSpanValueFour(object value)
		{
			this.ProcessSpanValue(Core.ObjectToString.Invoke(value));
		}

		[DebuggerStepThrough]
		private void AcceptSpanValueFive(object value)
		{
			this.ProcessSpanValue(Core.ObjectToString.Invoke(value));
		}

		[DebuggerStepThrough]
		private void AcceptSpanValueSix(object value)
		{
			this.ProcessSpanValue(Core.ObjectToString.Invoke(value));
		}

		[DebuggerStepThrough]
		private void AcceptSpanValueSeven(object value)
		{
			this.ProcessSpanValue(Core.ObjectToString.Invoke(value));
		}

		[DebuggerStepThrough]
		private void AcceptSpanValueEight(object value)
		{
			this.ProcessSpanValue(Core.ObjectToString.Invoke(value));
		}
	}
}
