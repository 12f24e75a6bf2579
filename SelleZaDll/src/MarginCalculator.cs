/*
 * Produces margin data for one client in two ways, each returning a DataTable or null and leaving
 * the outcome text in MarginCalculatorErrorMessage. GetMarginCalc validates the login and packs
 * the caller's values into one delimited string. It runs the inherited span calculation on a
 * worker thread and polls until the worker ends or reports an error, then reads the result through
 * the inherited BuildSpanDataSet. MarginCalcReverseEntries validates the same way, then builds a
 * T-SQL batch over contract and margin-detail tables and reads its rows through a late-bound
 * reader call. Both methods overwrite the same instance fields, including dt, so overlapping calls
 * on one instance would mix their values.
 */
using SelleZaDll.Apex.SelleZa.Dll;
using System.Diagnostics;
using RegulatoryMart.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelleZaDll.Apex.SelleZa.Dll
{
	public sealed class MarginCalculator : SpanCalculate
	{
		/// <summary>
		/// Outcome text of the last call. It holds validation or span error text, a formatted
		/// exception message, or a fixed resource text after success, so an empty value does not
		/// signal success. It starts empty.
		/// </summary>
		public string MarginCalculatorErrorMessage;

		private string UserID;

		private string Password;

		private string DataString;

		private DateTime TransactionDate;

		private bool Remote;

		/// <summary>
		/// Each successful call replaces this table and returns the same instance it stored.
		/// </summary>
		private DataTable dt;

		private string LocalOutPutDirectory;

		private string CalledFrom;

		public string MarginCalcReverseEntriesError;

		public MarginCalculator()
		{
			this.MarginCalculatorErrorMessage = string.Empty;
			this.dt = new DataTable();
			this.MarginCalcReverseEntriesError = string.Empty;
		}

		/// <summary>
		/// Returns the span result table, with one resource-named column stamped on each row that
		/// has a Margin. It returns null when validation fails, when the span run reports an error,
		/// or when any step throws. BranchCode and ComputerName only feed validation; Query,
		/// ClientCode, Exchange and CalledType only go into the packed string.
		/// </summary>
		public DataTable GetMarginCalc(string LoginId, string Password, string DataString, DateTime TransactionDate, string LocalOutPutDirectory, string CalledType, string CalledFrom, string BranchCode, string Query, string ClientCode, string Exchange, string ComputerName)
		{
			DataTable dataTable;
			try
			{
				this.UserID = LoginId;
				this.Password = Password;
				// Every '|' becomes a single quote (start 1, count -1 means all occurrences), so
				// "a|b|" becomes "a'b'". The field holds this converted value, but the validation
				// call below receives the raw parameter.
				this.DataString = Microsoft.VisualBasic.Strings.Replace(DataString, '|'.ToString(), "'", 1, -1, CompareMethod.Binary);
				this.TransactionDate = TransactionDate;
				this.LocalOutPutDirectory = LocalOutPutDirectory;
				this.CalledFrom = CalledFrom;
				// This is a case-sensitive binary comparison, so only the exact text "CSOFT" is
				// mapped to "APP" and "csoft" passes through unchanged.
				bool flag = Operators.CompareString(this.CalledFrom, "CSOFT", false) == 0;
				if (flag)
				{
					this.CalledFrom = "APP";
				}
				// A true result means validation failed, so the method stops here with the
				// inherited error text and returns null.
				flag = this.LoginAndDataValidate(this.UserID, this.Password, DataString, this.LocalOutPutDirectory, this.CalledFrom, BranchCode, ComputerName);
				if (flag)
				{
					this.MarginCalculatorErrorMessage = base.GetSpanErrorMessage;
					dataTable = null;
				}
				else
				{
					string AllErrorMsg = string.Empty;
					// Configures the connection on this instance before the span run; the boolean
					// is whether a stored integer is non-zero.
					ConnectionSetup.Apply(this, BlobReader.ReadInt32(37964) != 0);
					// Packs user id, password, converted data string, formatted date, client code,
					// exchange, called type and query into one string, each followed by a
					// resource-table separator. The order of the Adds fixes the order of the
					// values that the worker thread receives as its single argument.
					List<string> val = new List<string>();
					val.Add(this.UserID);
					val.Add(ResourceStrings.Get(397));
					val.Add(this.Password);
					val.Add(ResourceStrings.Get(397));
					val.Add(this.DataString);
					val.Add(ResourceStrings.Get(397));
					val.Add(this.TransactionDate.ToString(ResourceStrings.Get(400)));
					val.Add(ResourceStrings.Get(397));
					val.Add(ClientCode);
					val.Add(ResourceStrings.Get(1125384));
					val.Add(Exchange);
					val.Add(ResourceStrings.Get(397));
					val.Add(CalledType);
					val.Add(ResourceStrings.Get(397));
					val.Add(Query);
					val.Add(ResourceStrings.Get(1125393));
					AllErrorMsg = string.Concat(val);
					// The span calculation runs on its own thread while this thread polls, so a
					// reported error can end the wait before the calculation returns.
					Thread thread = new Thread(new ParameterizedThreadStart(this.InvokeSpancalculator));
					thread.Name = "MarginCalculator";
					thread.Start(AllErrorMsg);
					// Polls every 2 ms until the worker is stopped or aborted, or until the
					// inherited SpanErrorMessage is non-blank after trimming. Whitespace-only text
					// does not end the wait, and the loop has no time limit of its own.
					while (true)
					{
						bool flag2 = thread.ThreadState == System.Threading.ThreadState.Stopped | thread.ThreadState == System.Threading.ThreadState.Aborted;
						if (flag2)
						{
							break;
						}
						flag2 = Operators.CompareString(Strings.Trim(base.SpanErrorMessage), "", false) != 0;
						if (flag2)
						{
							break;
						}
						Thread.Sleep(2);
					}
					// Abort is requested on both exits from the loop, including when the worker
					// has already stopped.
					thread.Abort();
					// The error text is read again after the wait, so a message set by the worker
					// turns the call into a null result even if the worker finished normally.
					flag = Operators.CompareString(Strings.Trim(base.SpanErrorMessage), "", false) != 0;
					if (flag)
					{
						this.MarginCalculatorErrorMessage = base.SpanErrorMessage;
						dataTable = null;
					}
					else
					{
						this.MarginCalculatorErrorMessage = ResourceStrings.Get(1031);
						// flag was just tested false, so all three BuildSpanDataSet arguments are
						// false.
						DataSet SpanXml = base.BuildSpanDataSet(flag, flag, flag);
						this.dt = Tables.ToGenericDataTable(SpanXml.Tables[0], "SpanXml");
						// Rows whose Margin is NULL stay unchanged, and every other row gets the
						// same stored integer. With three rows that have margins and one without,
						// three rows are stamped.
						DataRow[] rows = this.dt.Select("Margin IS NOT NULL");
						foreach (DataRow row in rows)
						{
							row[ResourceStrings.Get(312721)] = BlobReader.ReadInt32(38088);
						}
						dataTable = this.dt;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				StackTrace stackTrace = new StackTrace(ex2, true);
				// An exception's stack trace runs from the throw point up to the catching method,
				// so the last frame is this method and the number is the line of the failing call
				// here. Without line-number symbols GetFileLineNumber returns 0.
				int lineNumber = stackTrace.GetFrame(checked(stackTrace.FrameCount - 1)).GetFileLineNumber();
				// Joins the exception message, the current local time and that line number between
				// fixed labels, replacing any earlier outcome text.
				this.MarginCalculatorErrorMessage = string.Concat(new string[]
				{
					"Method Name: ",
					ex2.Message,
					" -> Error Message: ",
					DateTime.Now.ToString(),
					" -> Error on Line Number: ",
					Conversions.ToString(lineNumber)
				});
				dataTable = null;
				ProjectData.ClearProjectError();
			}
			return dataTable;
		}

		/// <summary>
		/// Returns the rows of a generated query for one client and trade date, or null on failed
		/// validation or any exception, with the reason in MarginCalculatorErrorMessage. It shares
		/// only the validation prefix with GetMarginCalc and starts no thread.
		/// </summary>
		public DataTable MarginCalcReverseEntries(string LoginId, string Password, string DataString, DateTime TransactionDate, string LocalOutPutDirectory, string CalledType, string CalledFrom, string BranchCode, string ClientCode, string Exchange, string ComputerName)
		{
			DataTable dataTable;
			try
			{
				this.UserID = LoginId;
				this.Password = Password;
				this.DataString = Microsoft.VisualBasic.Strings.Replace(DataString, '|'.ToString(), "'", 1, -1, CompareMethod.Binary);
				this.TransactionDate = TransactionDate;
				this.LocalOutPutDirectory = LocalOutPutDirectory;
				this.CalledFrom = CalledFrom;
				bool flag = Operators.CompareString(this.CalledFrom, "CSOFT", false) == 0;
				if (flag)
				{
					this.CalledFrom = "APP";
				}
				flag = this.LoginAndDataValidate(this.UserID, this.Password, DataString, this.LocalOutPutDirectory, this.CalledFrom, BranchCode, ComputerName);
				if (flag)
				{
					this.MarginCalculatorErrorMessage = base.GetSpanErrorMessage;
					dataTable = null;
				}
				else
				{
					// Uses the same resource format string as GetMarginCalc; the result is
					// compared with TRANSACTIONDATE and TradeDate as a string literal in the
					// batch.
					string tradeDate = TransactionDate.ToString(ResourceStrings.Get(400));
					// Trims the value and doubles each single quote, so O'Neil becomes 'O''Neil'
					// and stays inside its literal.
					string clientCode = Strings.Trim(ClientCode).Replace("'", "''");
					string exchange = Strings.Trim(Exchange).Replace("'", "''");
					string sql = string.Empty;
					// The batch variables are filled before the select because it reads them on
					// every row. @ORDERNO comes from the order table for this client, exchange,
					// date and the 'SPAN' segment.
					sql += "DECLARE @ORDERNO INT \r\n";
					sql += "DECLARE @Check VARCHAR(25) \r\n";
					sql += "DECLARE @Time VARCHAR(8) \r\n";
					sql += "DECLARE @SERIAL_NO INT \r\n";
					sql += " \r\n";
					sql += "SELECT @ORDERNO = ORDERNO FROM INTFUTOPTORDER WITH (NOLOCK) WHERE CLIENTID = '" + clientCode + "' AND EXCHANGE = '" + exchange + "' AND TRANSACTIONDATE = '" + tradeDate + "' AND SEGMENT = 'SPAN' \r\n";
					// LIKE is used instead of =, so wildcard characters in the exchange text act
					// as patterns. If several rows match, @Check keeps a value from one of them;
					// if none match, it stays NULL.
					sql += "SELECT @Check=[Check] FROM aDILRegView WITH (NOLOCK) WHERE Symbol like '" + exchange + "' \r\n";
					// Style 108 yields hh:mi:ss, which fits the VARCHAR(8) variable exactly, such
					// as '15:42:07'.
					sql += "SELECT @Time = CONVERT(VARCHAR(16), getdate(), 108) \r\n";
					sql += "SELECT @SERIAL_NO = MAX([SERIAL_NO]) FROM [ApexMargin Reports].dbo.tbl_Margin_Details WITH (NOLOCK) WHERE [LoginId] = '" + clientCode + "' \r\n";
					sql += " \r\n";
					// Most columns are literals, so each contract row becomes one fixed-layout
					// record carrying its product, symbol, date, client type and net quantity.
					sql += "SELECT 'NSEFO' as Exchange \r\n";
					sql += ",SG.ProductId as InstrumentType \r\n";
					sql += ",LTRIM(RTRIM(SG.ScripId)) as Symbol \r\n";
					sql += ",CONVERT(VARCHAR(11),TransactionDate,106) as ExpiryOrOptionType \r\n";
					sql += ",RTRIM(LTRIM(Z.COMMON )) as TraderWorkstation \r\n";
					sql += ",LTRIM(ActClientTypeId) as BrokerClientType \r\n";
					sql += ",'Mumbai1' as CtclId \r\n";
					sql += ",' ' as BranchCode \r\n";
					sql += ",'*' as PriceModifier \r\n";
					sql += "--,(CASE WHEN SPAN.AllocatedMargin >=  124154 Then 'M' ELSE 'F' END) AS OrderSource \r\n";
					sql += "--,(CASE WHEN SPAN.AllocatedMargin >=  124154 Then 'F' ELSE 'M' END)  AS MarginSource \r\n";
					sql += ",'M' AS OrderSource \r\n";
					sql += ",'F' AS MarginSource \r\n";
					sql += "--,(CASE WHEN SPAN.AllocatedMargin >=  124154 Then ' ' ELSE '*' END) AS PriceModifier \r\n";
					sql += ",' ' as Broadcast \r\n";
					sql += ",' ' MarketType \r\n";
					sql += ",SG.QuantityTrade as NetPosition \r\n";
					sql += ",1 as Auction \r\n";
					sql += ",' ' as PriceIndicator \r\n";
					sql += ",'*' as Instruction \r\n";
					sql += ",' ' as TimeIndicator1 \r\n";
					sql += ",' ' as TimeIndicator2 \r\n";
					sql += ",'*' as AlgoId \r\n";
					sql += "--,replace(rtrim(ltrim(str(SPAN.AllocatedMargin,15))),'.00','') as Margin \r\n";
					sql += "--,SPAN.AllocatedMargin as Margin \r\n";
					// Margin is always 0.00 here; the amount itself goes out as AllocatedMargin.
					sql += ",Margin = 0.00 \r\n";
					sql += ",' ' as MarketProctectionAlgorithm \r\n";
					sql += ",'MARGIN' as AuthorityType \r\n";
					sql += ",'*' as RiskPointerid \r\n";
					sql += ",'*' as CounterParty \r\n";
					sql += ",0.00 as StrikePrice1 \r\n";
					sql += ",0.00 as StrikePrice2 \r\n";
					sql += ",NULL as FileName \r\n";
					// Every row gets the same @ORDERNO, which is NULL when no matching order
					// exists.
					sql += ",@ORDERNO as OrderNo \r\n";
					sql += ",0 as InBatch \r\n";
					sql += ",0 as TempInBatch \r\n";
					sql += ",0 as OnceExecuted \r\n";
					sql += ",CONVERT(VARCHAR(19),GETDATE(),103) as CreationDate \r\n";
					sql += ",0 as NetBuyQty \r\n";
					sql += ",0 as NetSellQty \r\n";
					sql += ",SPAN.LoginID as Remarks \r\n";
					sql += ",' ' as ReleaseType \r\n";
					sql += ",CONVERT(VARCHAR(19),GETDATE(),103) as DateCreated \r\n";
					// @Time is compared as text. '15:59:59' <= '16:00' holds and gives ' ', while
					// an afternoon time such as '16:30:00' gives '*'.
					sql += ",CASE WHEN @Time <= '16:00' THEN ' ' ELSE '*' END as MultiLegFlag \r\n";
					sql += ",' ' as EDisclosedQty \r\n";
					sql += ",' ' as TrailingStopLoss \r\n";
					sql += ",' ' as BBOProtectionAlgo \r\n";
					sql += ",'*' as MarketUpdate \r\n";
					// Both branches give ' ', so this column is blank at any time.
					sql += ",CASE WHEN @Time <= '16:00' THEN ' ' ELSE ' ' END as IsRiskNeutralImoExer \r\n";
					sql += ",CASE WHEN @Time <= '16:00' THEN ' ' ELSE '*' END as RiskNeutralImoExer \r\n";
					sql += ",1 as IsProcessed \r\n";
					sql += ",0 as SERIAL_NO \r\n";
					sql += ",' ' as talkno \r\n";
					sql += ",SPAN.BRANCHCODE as BRANCHCODE \r\n";
					sql += ",GETDATE() as INSERTDATE \r\n";
					// When @Check is 'X', every row gets the fixed 124154; otherwise it gets the
					// client's AllocatedMargin from the margin details.
					sql += ",CASE WHEN @Check = 'X' Then  124154 ELSE SPAN.AllocatedMargin END as AllocatedMargin \r\n";
					sql += "--,*Z.COMMON*,*RTRIM(LTRIM(ActTradeId)) AS COMMON*,*LEN(RTRIM(LTRIM(ActClientTypeId)))*,*Z.COMMON*,*LTRIM(RTRIM(BranchCode))*,*LTRIM(RTRIM(BranchCode))*,*LTRIM(RTRIM(BranchCode))*,*LTRIM(RTRIM(BranchCode))*,*A.UCC_ID*,*LoginID*,*REPLACE(CONVERT(VARCHAR(19),GETDATE(),103),'-','/')*,*REPLACE(CONVERT(VARCHAR(19),GETDATE(),103),'-','/')* \r\n";
					// The inner joins drop any contract row without a margin-detail, user, broker
					// or client-details match. A client with several margin-detail rows repeats
					// each contract row once per match. The view join is outer, so
					// TraderWorkstation is NULL when @Check finds nothing.
					sql += "FROM ApexFNO.dbo.contractgenerated SG WITH (NOLOCK) \r\n";
					sql += "INNER JOIN [ApexMargin Reports].dbo.tbl_Margin_Details SPAN WITH (NOLOCK) ON SPAN.LoginID = SG.ActSettlorId \r\n";
					sql += "JOIN  tbl_User_Master UM WITH (NOLOCK) ON UM.Login_id = sg.ActSettlorId \r\n";
					sql += "JOIN tbl_broker_master I WITH (NOLOCK) ON I.Short_Name =UM.Broker_ID \r\n";
					sql += "JOIN apexmaster.dbo.client_details A WITH (NOLOCK) on A.party_code = SG.ActSettlorId \r\n";
					sql += "LEFT OUTER JOIN aDIlRegView Z WITH (NOLOCK) ON Z.SYMBOL = @Check \r\n";
					sql += "WHERE ActSettlorId = '" + clientCode + "' \r\n";
					sql += "AND TradeDate = '" + tradeDate + "' \r\n";
					sql += "AND ProductId <> 'IDX' \r\n";
					sql += " \r\n";
					// UNION ALL keeps duplicates and needs both selects to list the same columns
					// in the same order, so a column added to one must be added to the other.
					sql += "UNION ALL \r\n";
					sql += "select 'NSEFO' as Exchange \r\n";
					sql += ",SG.ProductId as InstrumentType \r\n";
					sql += ",LTRIM(RTRIM(SG.ScripId)) as Symbol \r\n";
					sql += ",CONVERT(VARCHAR(11),TransactionDate,106) as ExpiryOrOptionType \r\n";
					sql += ",RTRIM(LTRIM(Z.COMMON )) as TraderWorkstation \r\n";
					sql += ",LTRIM(ActClientTypeId) as BrokerClientType \r\n";
					sql += ",'Mumbai1' as CtclId \r\n";
					sql += ",' ' as BranchCode \r\n";
					sql += ",'*' as PriceModifier \r\n";
					sql += "--,(CASE WHEN SPAN.AllocatedMargin >=  124154 Then 'M' ELSE 'F' END) AS OrderSource \r\n";
					sql += "--,(CASE WHEN SPAN.AllocatedMargin >=  124154 Then 'F' ELSE 'M' END)  AS MarginSource \r\n";
					sql += ",'M' AS OrderSource \r\n";
					sql += ",'F' AS MarginSource \r\n";
					sql += "--,(CASE WHEN SPAN.AllocatedMargin >=  124154 Then ' ' ELSE '*' END) AS PriceModifier \r\n";
					sql += ",' ' as Broadcast \r\n";
					sql += ",' ' MarketType \r\n";
					sql += ",SG.QuantityTrade as NetPosition \r\n";
					sql += ",1 as Auction \r\n";
					sql += ",' ' as PriceIndicator \r\n";
					sql += ",'*' as Instruction \r\n";
					sql += ",' ' as TimeIndicator1 \r\n";
					sql += ",' ' as TimeIndicator2 \r\n";
					sql += ",'*' as AlgoId \r\n";
					sql += "--,replace(rtrim(ltrim(str(AllocatedMargin,15))),'.00','') as Margin \r\n";
					sql += "--,AllocatedMargin as Margin \r\n";
					sql += ",Margin = 0.00 \r\n";
					sql += ",' ' as MarketProctectionAlgorithm \r\n";
					sql += ",'MARGIN' as AuthorityType \r\n";
					sql += ",'*' as RiskPointerid \r\n";
					sql += ",'*' as CounterParty \r\n";
					sql += ",0.00 as StrikePrice1 \r\n";
					sql += ",0.00 as StrikePrice2 \r\n";
					sql += ",NULL as FileName \r\n";
					sql += ",@ORDERNO as OrderNo \r\n";
					sql += ",0 as InBatch \r\n";
					sql += ",0 as TempInBatch \r\n";
					sql += ",0 as OnceExecuted \r\n";
					sql += ",CONVERT(VARCHAR(19),GETDATE(),103) as CreationDate \r\n";
					sql += ",0 as NetBuyQty \r\n";
					sql += ",0 as NetSellQty \r\n";
					sql += ",SPAN.LoginID as Remarks \r\n";
					sql += ",' ' as ReleaseType \r\n";
					sql += ",CONVERT(VARCHAR(19),GETDATE(),103) as DateCreated \r\n";
					sql += ",CASE WHEN @Time <= '16:00' THEN ' ' ELSE '*' END as MultiLegFlag \r\n";
					sql += ",' ' as EDisclosedQty \r\n";
					sql += ",' ' as TrailingStopLoss \r\n";
					sql += ",' ' as BBOProtectionAlgo \r\n";
					sql += ",'*' as MarketUpdate \r\n";
					sql += ",CASE WHEN @Time <= '16:00' THEN ' ' ELSE ' ' END as IsRiskNeutralImoExer \r\n";
					sql += ",CASE WHEN @Time <= '16:00' THEN ' ' ELSE '*' END as RiskNeutralImoExer \r\n";
					sql += ",1 as IsProcessed \r\n";
					sql += ",0 as SERIAL_NO \r\n";
					sql += ",' ' as talkno \r\n";
					sql += ",SPAN.BRANCHCODE as BRANCHCODE \r\n";
					sql += ",GETDATE() as INSERTDATE \r\n";
					sql += ",CASE WHEN @Check = 'X' Then  124154 ELSE SPAN.AllocatedMargin END as AllocatedMargin \r\n";
					sql += "--,*Z.COMMON*,*RTRIM(LTRIM(ActTradeId)) AS COMMON*,*LEN(RTRIM(LTRIM(ActClientTypeId)))*,*Z.COMMON*,*LTRIM(RTRIM(BranchCode))*,*LTRIM(RTRIM(BranchCode))*,*LTRIM(RTRIM(BranchCode))*,*LTRIM(RTRIM(BranchCode))*,*A.UCC_ID*,*LoginID*,*REPLACE(CONVERT(VARCHAR(19),GETDATE(),103),'-','/')*,*REPLACE(CONVERT(VARCHAR(19),GETDATE(),103),'-','/')* \r\n";
					// The second half reads contractgenerated from another database, with the same
					// joins and filters.
					sql += "FROM ApexFNOSim.dbo.contractgenerated SG WITH (NOLOCK) \r\n";
					sql += "INNER JOIN [ApexMargin Reports].dbo.tbl_Margin_Details SPAN WITH (NOLOCK) ON SPAN.LoginID = SG.ActSettlorId \r\n";
					sql += "JOIN  tbl_User_Master UM WITH (NOLOCK) ON UM.Login_id = sg.ActSettlorId \r\n";
					sql += "JOIN tbl_broker_master I WITH (NOLOCK) ON I.Short_Name =UM.Broker_ID \r\n";
					sql += "JOIN apexmaster.dbo.client_details A WITH (NOLOCK) on A.party_code = SG.ActSettlorId \r\n";
					sql += "LEFT OUTER JOIN aDIlRegView Z WITH (NOLOCK) ON Z.SYMBOL = @Check \r\n";
					sql += "WHERE ActSettlorId = '" + clientCode + "' \r\n";
					sql += "AND TradeDate = '" + tradeDate + "' \r\n";
					sql += "AND ProductId <> 'IDX' \r\n";
					DataTable table = new DataTable();
					// Builds the connection text from the converted data string and the
					// credentials; the first argument is the character with code 1 as a string.
					string connection = DataBaseBase.GetApexDataReader(Conversions.ToString('\u0001'), this.DataString, this.UserID, this.Password);
					object source = RuntimeHelpers.GetObjectValue(RowValueReader.Read(sql, connection));
					string Tablename = "SPAN";
					object[] args = new object[]
					{
						table
					};
					bool[] array2 = new bool[]
					{
						true
					};
					// Calls the member named "SPAN" on the reader result at run time, passing the
					// empty table. The true copy-back flag lets the callee's value for that
					// argument come back.
					NewLateBinding.LateCall(source, null, Tablename, args, null, null, array2, true);
					// The flag reports whether the argument was written back. Only then is table
					// replaced by the value from args; otherwise the empty table created above is
					// returned.
					bool flag2 = array2[0];
					if (flag2)
					{
						table = (DataTable)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(DataTable));
					}
					this.dt = table;
					// The fixed success text is set only after the table has been assigned.
					this.MarginCalculatorErrorMessage = ResourceStrings.Get(1031);
					dataTable = this.dt;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				StackTrace stackTrace = new StackTrace(ex2, true);
				int lineNumber = stackTrace.GetFrame(checked(stackTrace.FrameCount - 1)).GetFileLineNumber();
				this.MarginCalculatorErrorMessage = string.Concat(new string[]
				{
					"Method Name: ",
					ex2.Message,
					" -> Error Message: ",
					DateTime.Now.ToString(),
					" -> Error on Line Number: ",
					Conversions.ToString(lineNumber)
				});
				dataTable = null;
				ProjectData.ClearProjectError();
			}
			return dataTable;
		}

		/// <summary>
		/// Thread entry for GetMarginCalc. It converts its single argument, the packed string, back
		/// to text and passes it to the inherited CalculateSpan. The attribute makes the debugger
		/// step over this method.
		/// </summary>
		[DebuggerStepThrough]
		private void InvokeSpancalculator(object SqlFileBasePath)
		{
			this.CalculateSpan(Conversions.ToString(SqlFileBasePath));
		}
	}
}
