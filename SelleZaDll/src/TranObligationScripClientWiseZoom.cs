/*
 * Builds one large SQL query from numbered resource fragments, runs it and returns the rows as a
 * DataTable for a client-wise obligation report on one scrip. FetchZoomReport copies its arguments
 * into instance fields and checks login and input through the inherited LoginAndDataValidate. It
 * then appends fragments carrying the business date, scrip code and series, plus strike price,
 * option type and expiry date when NCashOrFuturez is 102, in two separate blocks of the query. The
 * query runs through the inherited GetDataTable, and failures are reported through the public
 * error message field rather than by thrown exceptions, while the connection is closed on every
 * exit.
 */
using System;
using System.Data;
using Core;


namespace SelleZaDll.Apex.SelleZa.Dll
{
//PUPOSE : GENERATE CLIENT WISE OBLIGATION REPOR

public sealed class TranObligationScripClientWiseZoom : ApexClass
{
	
	/// <summary>
	/// Public error text that callers read after FetchZoomReport. It is reset at the start of each
	/// call to the resource 1031 value, the same value the status check after the query compares
	/// against, and replaced on a failed check, a query error or an exception.
	/// </summary>
	public string TranObligationScripClientWiseZoomErrorMessage;
	#region   Private Variables

	/// <summary>
	/// Per-call copies of FetchZoomReport's arguments. Every call overwrites them, so they hold
	/// only the latest call's values, and the SQL building reads these fields rather than the
	/// parameters.
	/// </summary>
	private string LoginId;
	private string PWD;
	private string XMLstring;
	private DateTime BusinessDate;
	private string ReportPath;
	private string ScripCode;
	private string ScripSeries;
	private DateTime ExpiryDate;
	private string OptionType;
	private decimal StrikePrice;
	private string ExchangeCode;

	#endregion
	/// <summary>
	/// Returns null when the check at the start or the query status check fails, and the filled
	/// table on success. On an exception it returns whatever table was held at that point, so
	/// callers must read the error message field to tell the cases apart.
	/// </summary>
	public DataTable FetchZoomReport( string LoginId, string Password, string DataString, DateTime TransactionDate, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ExchangeCode, string ScripCode, string ScripSeries, DateTime ExpiryDate, string OptionType, decimal StrikePrice, int NCashOrFuturez, bool TurnoverOnStrikePrice, string ComputerName )
	{
		String SQL = String.Empty;
		// Starts as an empty table so the exception path still returns a non-null object when
		// GetDataTable was never reached.
		DataTable dtbl = new DataTable( );
		try
		{
			// A stale message from an earlier call never survives a successful one, because every
			// call starts from this value.
			TranObligationScripClientWiseZoomErrorMessage = ResourceStrings.Get( 1031 );
			//Assinging values to all global variable
			this.LoginId = LoginId;
			this.PWD = Password;
			// Each ampersand is spliced out as an Oracle CHR(38) concatenation, so "A&B" becomes
			// "A'||CHR(38)||'B". The text is only well formed once it sits inside a single-quoted
			// SQL literal.
			this.XMLstring = DataString.Replace("&","'||CHR(38)||'");
			this.ReportPath = LocalOutPutDirectory;
			this.BusinessDate = TransactionDate;
			this.ScripCode = ScripCode;
			this.ScripSeries = ScripSeries;
			this.ExpiryDate = ExpiryDate;
			this.OptionType = OptionType;
			this.StrikePrice = StrikePrice;
			this.ExchangeCode = ExchangeCode;
						
			//check all parameter validate or not
			if ( !LoginAndDataValidate( LoginId, PWD, DataString, ReportPath, CalledFrom, BranchCode, ComputerName ) == false )
			{
				TranObligationScripClientWiseZoomErrorMessage = errorMessage;
				return null;
			}
			SQL = "";
			SQL += ResourceStrings.Get( 1318337 );
			SQL += ResourceStrings.Get( 1318467 );
			// These extra fragments are added only when NCashOrFuturez equals exactly 102, and any
			// other value leaves them out.
			if ( NCashOrFuturez == 102 )
			{
				SQL += ResourceStrings.Get( 1318597 );
				SQL += ResourceStrings.Get( 1318727 );
				SQL += ResourceStrings.Get( 1318859 );
			}
			SQL += ResourceStrings.Get( 1318972 );
			SQL += ResourceStrings.Get( 1319104 );
			SQL += ResourceStrings.Get( 1319240 );
			SQL += ResourceStrings.Get( 1319363 );
			SQL += ResourceStrings.Get( 1319490 );
			SQL += ResourceStrings.Get( 1319626 );
			SQL += ResourceStrings.Get( 1319764 );
			SQL += ResourceStrings.Get( 1319906 );
			SQL += ResourceStrings.Get( 1320056 );
			SQL += ResourceStrings.Get( 1320206 );
			SQL += ResourceStrings.Get( 1320360 );
			SQL += ResourceStrings.Get( 1320510 );
			SQL += ResourceStrings.Get( 727877 );
			SQL += ResourceStrings.Get( 728013 );
			SQL += ResourceStrings.Get( 1320664 );
			SQL += ResourceStrings.Get( 1320802 );
			SQL += ResourceStrings.Get( 727877 );
			SQL += ResourceStrings.Get( 728013 );
			SQL += ResourceStrings.Get( 1320915 );
			SQL += ResourceStrings.Get( 1321175 );
			SQL += ResourceStrings.Get( 1321317 );
			SQL += ResourceStrings.Get( 727877 );
			SQL += ResourceStrings.Get( 728013 );
			SQL += ResourceStrings.Get( 1217196 );
			SQL += ResourceStrings.Get( 1321434 );
			SQL += ResourceStrings.Get( 727877 );
			SQL += ResourceStrings.Get( 728013 );
			SQL += ResourceStrings.Get( 1217196 );
			SQL += ResourceStrings.Get( 1320915 );
			SQL += ResourceStrings.Get( 1321610 );
			SQL += ResourceStrings.Get( 727877 );
			SQL += ResourceStrings.Get( 728013 );
			SQL += ResourceStrings.Get( 1320664 );
			SQL += ResourceStrings.Get( 1321794 );
			SQL += ResourceStrings.Get( 727877 );
			SQL += ResourceStrings.Get( 728013 );
			SQL += ResourceStrings.Get( 1320915 );
			SQL += ResourceStrings.Get( 1321175 );
			SQL += ResourceStrings.Get( 1320915 );
			SQL += ResourceStrings.Get( 1321982 );
			SQL += ResourceStrings.Get( 1322162 );
			SQL += ResourceStrings.Get( 730116 );
			// The business date is formatted with the pattern stored in resource 507 and wrapped
			// by resources 31303 and 128209. The same pattern and closing fragment are reused for
			// the expiry date below.
			SQL += ResourceStrings.Get( 31303 ) + this.BusinessDate.ToString( ResourceStrings.Get( 507 ) ) + ResourceStrings.Get( 128209 );
			SQL += ResourceStrings.Get( 1322289 );
			// Scrip code and series pass through QuoteSafe before being placed between resource
			// fragments, with resource 945 closing each one.
			SQL += ResourceStrings.Get( 1322459 ) + QuoteSafe( this.ScripCode ) + ResourceStrings.Get( 945 );
			SQL += ResourceStrings.Get( 1322582 ) + QuoteSafe( this.ScripSeries ) + ResourceStrings.Get( 945 );
			// The 102 case adds strike price, option type and expiry date. StrikePrice.ToString()
			// formats with the current culture's number format.
			if ( NCashOrFuturez == 102 )
			{
				SQL += ResourceStrings.Get( 1322709 ) + this.StrikePrice.ToString( );
				SQL += ResourceStrings.Get( 1322834 ) + QuoteSafe( this.OptionType ) + ResourceStrings.Get( 945 );
				SQL += ResourceStrings.Get( 1322959 );
				SQL += ResourceStrings.Get( 31303 ) + this.ExpiryDate.ToString( ResourceStrings.Get( 507 ) ) + ResourceStrings.Get( 128209 );
			}
			// BranchList is inherited from the base class and is appended as it stands. An empty
			// or null list adds nothing to the query.
			if ( !string.IsNullOrEmpty( BranchList ) )
			{
				SQL += ResourceStrings.Get( 1253498 ) + BranchList + ResourceStrings.Get( 32944 );
			}
			SQL += ResourceStrings.Get( 1323080 );
			SQL += ResourceStrings.Get( 730934 );
			SQL += ResourceStrings.Get( 1323220 );
			SQL += ResourceStrings.Get( 1323345 );
			SQL += ResourceStrings.Get( 1323470 );
			SQL += ResourceStrings.Get( 1323597 );
			SQL += ResourceStrings.Get( 1323722 );
			SQL += ResourceStrings.Get( 1323847 );
			SQL += ResourceStrings.Get( 1323912 );
			SQL += ResourceStrings.Get( 1324039 );
			SQL += ResourceStrings.Get( 1324144 );
			SQL += ResourceStrings.Get( 1324280 );
			SQL += ResourceStrings.Get( 1324420 );
			SQL += ResourceStrings.Get( 1324556 );
			SQL += ResourceStrings.Get( 1324696 );
			SQL += ResourceStrings.Get( 1324826 );
			SQL += ResourceStrings.Get( 1324964 );
			SQL += ResourceStrings.Get( 1325098 );
			SQL += ResourceStrings.Get( 1325240 );
			SQL += ResourceStrings.Get( 1325398 );
			SQL += ResourceStrings.Get( 1325644 );
			SQL += ResourceStrings.Get( 1325782 );
			SQL += ResourceStrings.Get( 1325897 );
			SQL += ResourceStrings.Get( 1326039 );
			SQL += ResourceStrings.Get( 1326185 );
			SQL += ResourceStrings.Get( 1326335 );
			SQL += ResourceStrings.Get( 1326481 );
			SQL += ResourceStrings.Get( 1326631 );
			SQL += ResourceStrings.Get( 1326771 );
			SQL += ResourceStrings.Get( 1326919 );
			SQL += ResourceStrings.Get( 1327063 );
			SQL += ResourceStrings.Get( 1327215 );
			SQL += ResourceStrings.Get( 1258183 );
			SQL += ResourceStrings.Get( 1258349 );
			SQL += ResourceStrings.Get( 1258535 );
			SQL += ResourceStrings.Get( 165400 );
			SQL += ResourceStrings.Get( 1258703 );
			SQL += ResourceStrings.Get( 1258855 );
			SQL += ResourceStrings.Get( 1259099 );
			SQL += ResourceStrings.Get( 1327369 );
			SQL += ResourceStrings.Get( 1327549 );
			SQL += ResourceStrings.Get( 1327751 );
			SQL += ResourceStrings.Get( 1327925 );
			SQL += ResourceStrings.Get( 1328107 );
			SQL += ResourceStrings.Get( 1328285 );
			SQL += ResourceStrings.Get( 1328467 );
			SQL += ResourceStrings.Get( 1328653 );
			SQL += ResourceStrings.Get( 1328835 );
			SQL += ResourceStrings.Get( 1329021 );
			SQL += ResourceStrings.Get( 1329189 );
			SQL += ResourceStrings.Get( 1329021 );
			SQL += ResourceStrings.Get( 1329449 );
			SQL += ResourceStrings.Get( 1329572 );
			SQL += ResourceStrings.Get( 1329744 );
			SQL += ResourceStrings.Get( 1329021 );
			SQL += ResourceStrings.Get( 1329449 );
			SQL += ResourceStrings.Get( 1329892 );
			SQL += ResourceStrings.Get( 1330080 );
			SQL += ResourceStrings.Get( 1330224 );
			SQL += ResourceStrings.Get( 1330358 );
			SQL += ResourceStrings.Get( 1330544 );
			SQL += ResourceStrings.Get( 1330732 );
			SQL += ResourceStrings.Get( 1330930 );
			SQL += ResourceStrings.Get( 1331120 );
			SQL += ResourceStrings.Get( 1329021 );
			SQL += ResourceStrings.Get( 1329449 );
			SQL += ResourceStrings.Get( 165400 );
			SQL += ResourceStrings.Get( 1331270 );
			SQL += ResourceStrings.Get( 1331448 );
			SQL += ResourceStrings.Get( 1329021 );
			SQL += ResourceStrings.Get( 1329449 );
			SQL += ResourceStrings.Get( 165400 );
			SQL += ResourceStrings.Get( 1329892 );
			SQL += ResourceStrings.Get( 1330080 );
			SQL += ResourceStrings.Get( 1330224 );
			SQL += ResourceStrings.Get( 1330358 );
			SQL += ResourceStrings.Get( 1331594 );
			SQL += ResourceStrings.Get( 1330732 );
			SQL += ResourceStrings.Get( 1331792 );
			SQL += ResourceStrings.Get( 1329021 );
			SQL += ResourceStrings.Get( 1329449 );
			SQL += ResourceStrings.Get( 1332024 );
			SQL += ResourceStrings.Get( 1331270 );
			SQL += ResourceStrings.Get( 1332194 );
			SQL += ResourceStrings.Get( 1329021 );
			SQL += ResourceStrings.Get( 1329449 );
			SQL += ResourceStrings.Get( 1329892 );
			SQL += ResourceStrings.Get( 1330080 );
			SQL += ResourceStrings.Get( 1330224 );
			SQL += ResourceStrings.Get( 1330358 );
			SQL += ResourceStrings.Get( 1330544 );
			SQL += ResourceStrings.Get( 1330732 );
			SQL += ResourceStrings.Get( 1330930 );
			SQL += ResourceStrings.Get( 1329892 );
			SQL += ResourceStrings.Get( 1330080 );
			SQL += ResourceStrings.Get( 1330224 );
			SQL += ResourceStrings.Get( 1330358 );
			SQL += ResourceStrings.Get( 1331594 );
			SQL += ResourceStrings.Get( 1330732 );
			SQL += ResourceStrings.Get( 1332338 );
			SQL += ResourceStrings.Get( 1332566 );
			SQL += ResourceStrings.Get( 1332726 );
			// This second block repeats the date, scrip, series, 102-only and branch additions
			// with different surrounding fragments. A change to either block has to be mirrored in
			// the other, or the two parts of the query will filter differently.
			SQL += ResourceStrings.Get( 1332890 ) + this.BusinessDate.ToString( ResourceStrings.Get( 507 ) ) + ResourceStrings.Get( 128209 );
			SQL += ResourceStrings.Get( 1333001 );
			SQL += ResourceStrings.Get( 1333173 );
			SQL += ResourceStrings.Get( 1333343 );
			SQL += ResourceStrings.Get( 1333513 );
			SQL += ResourceStrings.Get( 1333683 );
			SQL += ResourceStrings.Get( 1333853 );
			SQL += ResourceStrings.Get( 1334023 );
			SQL += ResourceStrings.Get( 1334193 );
			SQL += ResourceStrings.Get( 1334359 ) + QuoteSafe( this.ScripCode ) + ResourceStrings.Get( 945 );
			SQL += ResourceStrings.Get( 1334515 ) + QuoteSafe( this.ScripSeries ) + ResourceStrings.Get( 945 );
			if ( NCashOrFuturez == 102 )
			{
				SQL += ResourceStrings.Get( 1334675 ) + this.StrikePrice.ToString( );
				SQL += ResourceStrings.Get( 1334833 ) + QuoteSafe( this.OptionType ) + ResourceStrings.Get( 945 );
				SQL += ResourceStrings.Get( 1334991 );
				SQL += ResourceStrings.Get( 1332890 ) + this.ExpiryDate.ToString( ResourceStrings.Get( 507 ) ) + ResourceStrings.Get( 128209 );
			}
			if ( !string.IsNullOrEmpty( BranchList ) )
			{
				SQL += ResourceStrings.Get( 1253498 ) + BranchList + ResourceStrings.Get( 32944 );
			}
			SQL += ResourceStrings.Get( 1335145 );
			SQL += ResourceStrings.Get( 1335299 );
			SQL += ResourceStrings.Get( 1335457 );
			SQL += ResourceStrings.Get( 1335613 );
			SQL += ResourceStrings.Get( 1335771 );
			SQL += ResourceStrings.Get( 1335931 );
			SQL += ResourceStrings.Get( 1336099 );
			SQL += ResourceStrings.Get( 1336333 );
			SQL += ResourceStrings.Get( 1336456 );
			SQL += ResourceStrings.Get( 1336620 );
			SQL += ResourceStrings.Get( 1336747 );
			SQL += ResourceStrings.Get( 1336887 );
			SQL += ResourceStrings.Get( 1337055 );
			SQL += ResourceStrings.Get( 1337227 );
			SQL += ResourceStrings.Get( 1337403 );
			SQL += ResourceStrings.Get( 1337575 );
			SQL += ResourceStrings.Get( 1337692 );
			SQL += ResourceStrings.Get( 1337813 );
			SQL += ResourceStrings.Get( 1337932 );
			SQL += ResourceStrings.Get( 1338053 );
			SQL += ResourceStrings.Get( 1338176 );
			SQL += ResourceStrings.Get( 1338358 );
			SQL += ResourceStrings.Get( 1338465 );
			SQL += ResourceStrings.Get( 1338576 );
			SQL += ResourceStrings.Get( 1338687 );
			SQL += ResourceStrings.Get( 1338800 );
			SQL += ResourceStrings.Get( 1338980 );
			SQL += ResourceStrings.Get( 1339073 );
			SQL += ResourceStrings.Get( 1339172 );
			// The exchange code is added only once, near the end of the query, after QuoteSafe.
			SQL += ResourceStrings.Get( 1339318 ) + QuoteSafe( this.ExchangeCode ) + ResourceStrings.Get( 945 );
			SQL += ResourceStrings.Get( 1339409 );
			SQL += ResourceStrings.Get( 1339551 );

			// GetDataTable writes its status text here through the ref argument.
			string strErrMsg = string.Empty;
			dtbl = GetDataTable( SQL, this.LoginId, PWD, XMLstring, ref strErrMsg );
			// A slice of the status, with bounds read from BlobReader, is compared to resource
			// 1031, and any other value counts as failure. In that case the part of the status
			// from a further BlobReader offset becomes the error message, and null is returned.
			if ( StringSlicer.Slice( strErrMsg, BlobReader.ReadInt32( 63208 ), BlobReader.ReadInt32( 63212 ) ) != ResourceStrings.Get( 1031 ) )
			{
				TranObligationScripClientWiseZoomErrorMessage = StringMid.Slice( strErrMsg, BlobReader.ReadInt32( 63228 ) );
				return null;
			}
		}
		catch( Exception exp )
		{
			// The exception text is prefixed with resource 1036. Execution then falls through to
			// return dtbl rather than null.
			TranObligationScripClientWiseZoomErrorMessage = ResourceStrings.Get( 1036 ) + exp.Message;
		}
		finally
		{
			// This runs on every exit from the try block, including both early null returns.
			CloseConnection( );
		}
		return dtbl;
	}

	/// <summary>
	/// Doubles each single quote, so O'Neil becomes O''Neil and the value stays inside one SQL
	/// literal. A null value is returned as null, which the string concatenation then treats as an
	/// empty string.
	/// </summary>
	private static string QuoteSafe( string value )
	{
		return value == null ? null : value.Replace( "'", "''" );
	}
}
}
