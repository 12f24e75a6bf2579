/*
 * Computes per-client margin shortfall figures on top of the SPAN calculation base class, using
 * DataTables and SQL sent through the base class's data helpers. MarginShortfall logs in and runs
 * Calculate_Span over the shared ExcelDT table. It then reloads ExcelDT with trade data and builds
 * a result table whose margin columns are added as DataTable expressions and also filled row by
 * row, with each new column name mirrored onto ExcelDT. MarginShortfallPrev logs in and calls
 * LoadPrevMarginShortfall, which assembles a long SQL batch from the option fields and, when the
 * batch runs without error, replaces ExcelDT with the result that is returned. Errors go into the
 * two public message fields rather than being thrown, and most failure exits return null. Settings
 * pass between the methods through fields: LoadPrevMarginShortfall reads option fields that only
 * MarginShortfall assigns, and MarginShortfall reads TransactionDate and SequenceNo, which only
 * MarginShortfallPrev assigns.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Microsoft.VisualBasic.CompilerServices;
using System.Reflection;
using Microsoft.VisualBasic;

namespace SelleZaDll.Apex.SelleZa.Dll
{
/// <summary>
/// Holds login details, option flags and the working ExcelDT between calls, so values stored by one
/// public method stay in place for the next call on the same instance.
/// </summary>
public class clsMarginShortfall : SpanCalculate
{
/// <summary>
/// Result message of MarginShortfall: empty after a clean run, otherwise login, span, trade-load,
/// column-lookup or exception text; on the column-lookup exit and after the final sequence check it
/// comes back alongside a returned table rather than null.
/// </summary>
public string MarginShortfallErrorMessage;
/// <summary>
/// Result message of MarginShortfallPrev, left empty only when every check in that method passes.
/// </summary>
public string MarginShortfallPrevErrorMessage;
/// <summary>
/// Stored from the call arguments so the trade-loading helpers, which take the credentials again,
/// get the same login that LoginCheck accepted.
/// </summary>
private string LoginId;
private string Password;
/// <summary>
/// Folder part of the connection string, taken as the text between "Data Source=" and "\Apex.mdb";
/// passed to UpdateDataTableWithTrade as the database location.
/// </summary>
private string strDataBasePath;
/// <summary>
/// Caller label handed to LoginCheck; MarginShortfall rewrites one specific label before the login
/// check and also quotes it in the trade-load error text.
/// </summary>
private string CalledFrom;
/// <summary>
/// Selects the margin variant and is compared against CONST_PremiumExposureMargin,
/// CONST_PremiumMargin, Show_Peak_Span_Data and the ExpectedMargin constants to choose columns,
/// formulas and SQL text. Only MarginShortfall assigns it, so LoadPrevMarginShortfall sees the
/// value from the last MarginShortfall call on this instance, or null on a fresh instance.
/// </summary>
private string ShowSpan_PremiumValue;
/// <summary>
/// Option flags copied from MarginShortfall's arguments; Calculate_Span and LoadPrevMarginShortfall
/// read them from these fields rather than from parameters, so on a fresh instance they are all
/// false.
/// </summary>
private bool InclMvmNSEF;
private bool InclMTMLoss;
private bool ExclLasClient;
private bool InclVar;
private bool InclPeakMargin;
/// <summary>
/// Date and sequence that filter MarginShortfall rows in SQL. Only MarginShortfallPrev assigns
/// them, so until it runs they hold DateTime.MinValue and 0.
/// </summary>
private DateTime TransactionDate;
/// <summary>
/// Shared working table. Calculate_Span iterates its rows. MarginShortfall replaces it with the
/// span table, then with trade data, and adds output columns to it. LoadPrevMarginShortfall
/// replaces it with its query result on success.
/// </summary>
private DataTable ExcelDT;
private int SequenceNo;
/// <summary>
/// Collects span error text across steps; a non-empty value after Calculate_Span or
/// LoadPrevMarginShortfall makes the public method stop with a "Span Values updated failed"
/// message. It is cleared on the success branches and at the start of LoadPrevMarginShortfall.
/// </summary>
private string SpanError;
/// <summary>
/// Name of the margin column that the available-margin figures subtract from; set in
/// MarginShortfall from ShowSpan_PremiumValue and later checked with GetProperSelectColName.
/// </summary>
private string ColName;
/// <summary>
/// Output directory argument, forwarded to LoginCheck.
/// </summary>
private string LocalOutPutDirectory;

    /// <summary>
    /// Starts the message and text fields as empty strings and ExcelDT as an empty table, so the
    /// first call appends to and iterates defined values rather than null.
    /// </summary>
    public clsMarginShortfall()
    {
	    MarginShortfallErrorMessage = string.Empty;
	    MarginShortfallPrevErrorMessage = string.Empty;
	    ExcelDT = new DataTable();
	    SpanError = string.Empty;
	    ColName = string.Empty;
	    LocalOutPutDirectory = string.Empty;
    }

    /// <summary>
    /// Returns the result table of margin figures per row, or null on login failure, span failure,
    /// trade-load failure, a per-row query error or an exception, with the reason in
    /// MarginShortfallErrorMessage. The steps run in a fixed order: store the arguments, log in,
    /// compute span over ExcelDT, reload ExcelDT, add the columns, fill the rows in two passes,
    /// check the premium column, run the per-row query, then record the sequence result.
    /// </summary>
    public DataTable MarginShortfall(string LoginId, string Password, string DataString, string ShowSpan_PremiumValue, bool InclMvmNSEF, bool InclMTMLoss, bool ExclLasClient, bool InclVar, bool InclPeakMargin, string LocalOutPutDirectory, string CalledFrom = "Manual", string BranchCode = "", string ComputerName = "")
	{
		// Stays null until the last assignment in the try block, so every early return and the
		// catch path hand back null.
		DataTable MarginShortfall = default(DataTable);
		DataColumn AveVar1 = null;
		DataColumn AveVar1AddOn = null;
		DataColumn ExpVar1 = null;
		DataColumn ExpVar1AddOn = null;
		DataColumn PremExpVar1AddOn = null;
		DataColumn PremExpVar1AddOnPNL = null;
		DataColumn PremiumExpVar1AddOn = null;
		DataColumn PremiumVar1AddOn = null;
		DataColumn ExpectedMargin = null;
		DataColumn ExpectedMarginPNL = null;
		DataColumn ExpectedMarginPNLPMVAR = null;
		DataColumn ExpectedMarginMvmNSEF = null;
		DataColumn ExpectedMarginPMVAR = null;
		DataColumn ExpectedMarginPNLPMVAR_NSEF = null;
		DataColumn ExpectedMargin_MvmNSEF = null;
		DataColumn PremiumExpposureMargin = null;
		DataColumn PremiumMargin = null;
		DataColumn PremiumMarginPNL = null;
		DataColumn PremiumMarginPNLPMVar_NSEF = null;
		DataColumn PremiumMarginPNLPMVAR = null;
		DataColumn PremiumMargin_MvmNSEF = null;
		DataColumn PremiumMarginPMVAR = null;
		DataColumn AvailableMargin_ADM = null;
		DataColumn AvailableMargin_ADM_MvmNSEF = null;
		DataColumn AvailableMargin_ADM_MTMLossMvmNSEF = null;
		DataColumn AvailableMargin_ADM_MTMLoss = null;
		DataColumn AvailableMargin_ADM_PNLMTMLossMvmNSEF = null;
		DataColumn AvailableMargin_ADM_PNLMTMLoss = null;
		DataColumn AvailableMargin_ADM_PMVARMTMLossMvmNSEF = null;
		DataColumn AvailableMargin_ADM_PMVARMTMLoss = null;
		DataColumn AvailableMargin_ADM_PNLPMVARMTMLossMvmNSEF = null;
		DataColumn AvailableMargin_ADM_PNLPMVARMTMLoss = null;
		DataColumn AvailableMargin_ADM_PMVAR = null;
		DataColumn AvailableMargin_ADM_PNLPMVAR_NSEF = null;
		DataColumn AvailableMargin_ADM_PNLPMVAR = null;
		DataTable MarginShortfallDT = null;
		object MarginShortfallString = null;
		string SQL = string.Empty;
		StackTrace EX = null;
		Exception ex = default(Exception);
		int LinNo = 0;

		try
		{
			this.LoginId = LoginId;
			this.Password = Password;
			// Takes the text between "Data Source=" and "\Apex.mdb". For "Provider=X;Data
			// Source=C:\Trade\Apex.mdb" the start lies past the 12 characters of "Data Source=",
			// and the result is "C:\Trade". If "\Apex.mdb" is missing, its IndexOf is -1 and the
			// length turns negative. Substring then throws ArgumentOutOfRangeException, and the
			// catch turns that into the error message.
			this.strDataBasePath = Convert.ToString(DataString.Substring((DataString.IndexOf("Data Source=") + "Data Source=".Length), DataString.IndexOf(@"\Apex.mdb") - (DataString.IndexOf("Data Source=") + "Data Source=".Length)));
			this.LocalOutPutDirectory = LocalOutPutDirectory;
			this.ShowSpan_PremiumValue = ShowSpan_PremiumValue;
			this.InclMvmNSEF = InclMvmNSEF;
			this.InclMTMLoss = InclMTMLoss;
			this.ExclLasClient = ExclLasClient;
			this.InclVar = InclVar;
			this.InclPeakMargin = InclPeakMargin;
			this.CalledFrom = CalledFrom;

			// A caller label of "Manual AMSInfos", in any letter case, is replaced by this class's
			// upper-cased label before LoginCheck sees it; other labels pass through unchanged.
			if (Strings.UCase(Conversions.ToString(this.CalledFrom)) == Strings.StrConv("MANUAL AMSINFOS", VbStrConv.Uppercase))
			{
				this.CalledFrom = Strings.StrConv("Manual clsMarginShortfall", VbStrConv.Uppercase);
			}


            // A failed login returns before any span work, copying the base class's
            // LoginErrorMessage into the result message.
            if ((this.LoginCheck(this.LoginId, this.Password, DataString, this.LocalOutPutDirectory, this.CalledFrom, BranchCode, ComputerName)) == this.TradeConnectFail)
			{
				this.MarginShortfallErrorMessage = Conversions.ToString(this.LoginErrorMessage);
				return MarginShortfall;
			}

			// Calculate_Span walks the rows ExcelDT holds at this moment, which come from the
			// constructor's empty table or from an earlier call on this instance, since ExcelDT is
			// reloaded only after this step.
			this.Calculate_Span();

			// Appends the base class's SpanErrorMessage to any text already in SpanError, so text
			// left from an earlier failed call on this instance is reported again.
			this.SpanError = Conversions.ToString(Operators.ConcatenateObject(this.SpanError, this.SpanErrorMessage));

			if (Conversions.ToString(this.SpanError).Trim() != "")
			{
				// The message stacks the fixed heading, the span errors and the base class's
				// ErroMessage, separated by blank lines.
				this.MarginShortfallErrorMessage = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.AddObject("Span Values updated failed.\r\n\r\n", this.SpanError), "\r\n\r\n\r\n"), this.ErroMessage));
				return MarginShortfall;
			}
			else
			{
				// SpanError is cleared only on this success branch, so it starts the later steps
				// empty.
				this.SpanError = string.Empty;
			}


            LinNo = 0;

            // Replaces ExcelDT with a fresh table from SpanDataTable. The next statement fills it
            // with trade rows from the "MarginTable" source and writes any error straight into
            // MarginShortfallErrorMessage by reference.
            this.ExcelDT = this.SpanDataTable();

			ExcelDT = this.UpdateDataTableWithTrade(this.ExcelDT, "MarginTable", this.LoginId, this.Password, this.strDataBasePath, ref this.MarginShortfallErrorMessage);

			// A load error keeps the load text and prefixes the caller label, so the message shows
			// which entry point triggered the load.
			if (Conversions.ToString(this.MarginShortfallErrorMessage).Trim() != "")
			{
				this.MarginShortfallErrorMessage = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.AddObject("Margin Shortfall is called from " + this.CalledFrom + "\r\n\r\n\r\n", this.MarginShortfallErrorMessage), "\r\n\r\n\r\n"), this.ErroMessage));
				return MarginShortfall;
			}

			// Cleared before the column work so that only later failures fill the message.
			this.MarginShortfallErrorMessage = string.Empty;
			MarginShortfallDT = new DataTable();
			MarginShortfallDT = this.MarginShortfallDataTable();

			// Columns are added in same-named pairs: one on MarginShortfallDT, mostly with a
			// DataTable expression computed from other columns of the same row, and a plain one on
			// ExcelDT. An expression may name only columns MarginShortfallDT already holds, and a
			// name already present makes Columns.Add throw DuplicateNameException, so the order
			// and names of these adds must stay consistent. The data type comes from the base
			// class's Numeric_Dtype name through Type.GetType.
			AveVar1 = MarginShortfallDT.Columns.Add(this.AveVar1Param, Type.GetType(this.Numeric_Dtype));
			ExcelDT.Columns.Add(this.AveVar1Param, Type.GetType(this.Numeric_Dtype));

			ExcelDT.Columns.Add(this.AveVar1BankGuaranteeParam, Type.GetType(this.Numeric_Dtype));
			// On MarginShortfallDT this expression column takes the AveVar1BankGuarantee name,
			// while ExcelDT gets that name and also a separate AddOn column.
			AveVar1AddOn = MarginShortfallDT.Columns.Add(this.AveVar1BankGuaranteeParam, Type.GetType(this.Numeric_Dtype), this.AveVar1Param + " + " + this.BankGuaranteeParam);
			ExcelDT.Columns.Add(this.AveVar1AddOnParam, Type.GetType(this.Numeric_Dtype));

			ExpVar1 = MarginShortfallDT.Columns.Add(this.ExpVar1Param, Type.GetType(this.Numeric_Dtype));
			ExcelDT.Columns.Add(this.ExpVar1Param, Type.GetType(this.Numeric_Dtype));

			ExcelDT.Columns.Add(this.ExpVar1BankGuaranteeParam, Type.GetType(this.Numeric_Dtype));
			ExpVar1AddOn = MarginShortfallDT.Columns.Add(this.ExpVar1BankGuaranteeParam, Type.GetType(this.Numeric_Dtype), this.ExpVar1Param + " + " + this.BankGuaranteeParam);
			ExcelDT.Columns.Add(this.ExpVar1AddOnParam, Type.GetType(this.Numeric_Dtype));

			PremExpVar1AddOn = MarginShortfallDT.Columns.Add(this.PremExpVar1AddOnParam, Type.GetType(this.Numeric_Dtype), this.ExpVar1Param + " + " + this.PremiumParam);
			ExcelDT.Columns.Add(this.PremExpVar1AddOnParam, Type.GetType(this.Numeric_Dtype));

			PremiumExpVar1AddOn = MarginShortfallDT.Columns.Add(this.PremiumExpVar1AddOnParam, Type.GetType(this.Numeric_Dtype), this.ExpVar1Param + " + " + this.BankGuaranteeParam + " + " + this.PremiumParam);
			ExcelDT.Columns.Add(this.PremiumExpVar1AddOnParam, Type.GetType(this.Numeric_Dtype));

			PremExpVar1AddOnPNL = MarginShortfallDT.Columns.Add(this.PremExpVar1AddOnPNLParam, Type.GetType(this.Numeric_Dtype), this.ExpVar1Param + " + " + this.PremiumParam + " + " + this.PNLParam);
			ExcelDT.Columns.Add(this.PremExpVar1AddOnPNLParam, Type.GetType(this.Numeric_Dtype));

			PremiumVar1AddOn = MarginShortfallDT.Columns.Add(this.PremiumVar1AddOnParam, Type.GetType(this.Numeric_Dtype), this.AveVar1Param + " + " + this.PremiumParam);
			ExcelDT.Columns.Add(this.PremiumVar1AddOnParam, Type.GetType(this.Numeric_Dtype));

			// Expected margin is the exposure add-on plus twice the position value: with
			// ExpVar1AddOnFor1 at 1000 and PositionValue at 250 the expression gives 1000 + 2*250
			// = 1500.
			ExpectedMargin = MarginShortfallDT.Columns.Add(this.ExpectedMarginParam, Type.GetType(this.Numeric_Dtype), this.ExpVar1AddOnFor1 + " + 2*" + this.PositionValueParam);
			ExcelDT.Columns.Add(this.ExpectedMarginParam, Type.GetType(this.Numeric_Dtype));

			ExpectedMarginPNL = MarginShortfallDT.Columns.Add(this.ExpectedMarginPNLParam, Type.GetType(this.Numeric_Dtype), this.ExpVar1AddOnFor1 + " + 2*" + this.PositionValueParam + " + " + this.PNLParam);
			ExcelDT.Columns.Add(this.ExpectedMarginPNLParam, Type.GetType(this.Numeric_Dtype));

			ExpectedMarginPNLPMVAR = MarginShortfallDT.Columns.Add(this.ExpectedMarginPNLParam + "PMVAR", Type.GetType(this.Numeric_Dtype), this.ExpectedMarginPNLParam + " + " + this.PMVARParam);
			ExcelDT.Columns.Add(this.ExpectedMarginPNLParam + "PMVAR", Type.GetType(this.Numeric_Dtype));

			ExpectedMarginMvmNSEF = MarginShortfallDT.Columns.Add(this.ExpectedMarginMvmNSEFParam, Type.GetType(this.Numeric_Dtype), this.ExpVar1AddOnFor1 + " + 2*" + this.PositionValueParam + " + " + this.NSEFMarginParam);
			ExcelDT.Columns.Add(this.ExpectedMarginMvmNSEFParam, Type.GetType(this.Numeric_Dtype));

			ExpectedMarginPMVAR = MarginShortfallDT.Columns.Add(this.ExpectedMarginPMVARParam, Type.GetType(this.Numeric_Dtype), this.ExpectedMarginParam + " + " + this.PMVARParam);
			ExcelDT.Columns.Add(this.ExpectedMarginPMVARParam, Type.GetType(this.Numeric_Dtype));

			// The expression text depends on InclMvmNSEF. When it is set, the full sum including
			// NSEF margin and PMVAR is written out; otherwise the PNL expected-margin name plus
			// NSEF margin is used. Either text follows the ExpectedMarginPNLPMVARParam text.
			ExpectedMarginPNLPMVAR_NSEF = MarginShortfallDT.Columns.Add(this.ExpectedMarginPNLParam + "PMVAR_" + this.NSEFMarginParam, Type.GetType(this.Numeric_Dtype), this.ExpectedMarginPNLPMVARParam + (InclMvmNSEF ? this.ExpVar1AddOnFor1 + " + 2*" + this.PositionValueParam + " + " + this.PNLParam + " + " + this.NSEFMarginParam + " + " + this.PMVARParam : this.ExpectedMarginPNLParam + " + " + this.NSEFMarginParam));
			ExcelDT.Columns.Add(this.ExpectedMarginPNLParam + "PMVAR_" + this.NSEFMarginParam, Type.GetType(this.Numeric_Dtype));

			// Replace("Mvm_", "") derives a second name from the MvmNSEF one so both columns can
			// coexist; NSEF margin is added to expected margin only when InclMvmNSEF is set.
			ExpectedMargin_MvmNSEF = MarginShortfallDT.Columns.Add(this.ExpectedMarginMvmNSEFParam.Replace("Mvm_", ""), Type.GetType(this.Numeric_Dtype), this.ExpectedMarginParam + (InclMvmNSEF ? " + " + this.NSEFMarginParam : ""));
			ExcelDT.Columns.Add(this.ExpectedMarginMvmNSEFParam.Replace("Mvm_", ""), Type.GetType(this.Numeric_Dtype));

            // Both recognised premium options create a column under the
            // CONST_PremiumExposureMargin name: the exposure option bases it on ExpVar1AddOnFor1,
            // the premium-margin option on AveVar1. Any other option adds no such column here.
            if (this.ShowSpan_PremiumValue == this.CONST_PremiumExposureMargin)
			{
				PremiumExpposureMargin = MarginShortfallDT.Columns.Add(this.CONST_PremiumExposureMargin, Type.GetType(this.Numeric_Dtype), this.ExpVar1AddOnFor1 + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam);
				ExcelDT.Columns.Add(this.CONST_PremiumExposureMargin, Type.GetType(this.Numeric_Dtype));
			}
			else
			{
            	if (this.ShowSpan_PremiumValue == this.CONST_PremiumMargin)
				{
					PremiumExpposureMargin = MarginShortfallDT.Columns.Add(this.CONST_PremiumExposureMargin, Type.GetType(this.Numeric_Dtype), this.AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam);
					ExcelDT.Columns.Add(this.CONST_PremiumExposureMargin, Type.GetType(this.Numeric_Dtype));
				}
			}


			// Premium margin is AveVar1 plus twice the position value plus premium, for example
			// 400 + 2*250 + 50 = 950.
			PremiumMargin = MarginShortfallDT.Columns.Add(this.PremiumMarginParam, Type.GetType(this.Numeric_Dtype), this.AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam);
			ExcelDT.Columns.Add(this.PremiumMarginParam, Type.GetType(this.Numeric_Dtype));

			PremiumMarginPNL = MarginShortfallDT.Columns.Add(this.PremiumMarginPNLParam, Type.GetType(this.Numeric_Dtype), this.AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " + " + this.PNLParam);
			ExcelDT.Columns.Add(this.PremiumMarginPNLParam, Type.GetType(this.Numeric_Dtype));

			// Same InclMvmNSEF switch as the expected-margin NSEF column, with premium included in
			// the set case.
			PremiumMarginPNLPMVar_NSEF = MarginShortfallDT.Columns.Add(this.PremiumMarginPNLParam + "PMVAR_" + this.NSEFMarginParam, Type.GetType(this.Numeric_Dtype), this.PremiumMarginPNLPMVARParam + (InclMvmNSEF ? this.ExpVar1AddOnFor1 + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " + " + this.PNLParam + " + " + this.NSEFMarginParam + " + " + this.PMVARParam : this.PremiumMarginPNLParam + " + " + this.NSEFMarginParam));
			ExcelDT.Columns.Add(this.PremiumMarginPNLParam + "PMVAR_" + this.NSEFMarginParam, Type.GetType(this.Numeric_Dtype));

			// The expression names PMVAR literally, so MarginShortfallDT needs a column called
			// exactly PMVAR; the ExcelDT twin is named with PMVARParam, so the two names agree
			// only while PMVARParam is "PMVAR".
			PremiumMarginPNLPMVAR = MarginShortfallDT.Columns.Add(this.PremiumMarginPNLParam + "PMVAR", Type.GetType(this.Numeric_Dtype), this.PremiumMarginPNLParam + " + PMVAR");
			ExcelDT.Columns.Add(this.PremiumMarginPNLParam + this.PMVARParam, Type.GetType(this.Numeric_Dtype));


			PremiumMargin_MvmNSEF = MarginShortfallDT.Columns.Add(this.PremiumMarginMvmNSEFParam.Replace("Mvm_", ""), Type.GetType(this.Numeric_Dtype), this.PremiumMarginParam + (InclMvmNSEF ? " + " + this.NSEFMarginParam : ""));
			ExcelDT.Columns.Add(this.PremiumMarginMvmNSEFParam.Replace("Mvm_", ""), Type.GetType(this.Numeric_Dtype));

			// The row loop writes PremiumMarginMvmNSEFParam on MarginShortfallDT, so that table
			// must already hold a column of this unstripped name.
			ExcelDT.Columns.Add(this.PremiumMarginMvmNSEFParam, Type.GetType(this.Numeric_Dtype));
			PremiumMarginPMVAR = MarginShortfallDT.Columns.Add(this.PremiumMarginPMVARParam, Type.GetType(this.Numeric_Dtype), this.PremiumMarginParam + " + " + this.PMVARParam);
			ExcelDT.Columns.Add(this.PremiumMarginPMVARParam, Type.GetType(this.Numeric_Dtype));

            // ColName picks the column that available margin is measured from. Both premium
            // options point at the CONST_PremiumExposureMargin column added above. Any other
            // option uses CONST_PremiumMargin, which must already be a column of MarginShortfallDT
            // because the next expression refers to it.
            if (this.ShowSpan_PremiumValue == this.CONST_PremiumExposureMargin) ColName = this.CONST_PremiumExposureMargin;
            else if (this.ShowSpan_PremiumValue == this.CONST_PremiumMargin) ColName = this.CONST_PremiumExposureMargin;
            else ColName = this.CONST_PremiumMargin;

			// Available margin is the chosen margin column minus AveVar1: a ColName value of 1500
			// with AveVar1 at 400 gives 1100.
			AvailableMargin_ADM = MarginShortfallDT.Columns.Add(this.AvailableMarginADMParam, Type.GetType(this.Numeric_Dtype), ColName + " - " + this.AveVar1Param);
			ExcelDT.Columns.Add(this.AvailableMarginADMParam, Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_MvmNSEF = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam, Type.GetType(this.Numeric_Dtype), ColName + " - (" + this.AveVar1Param + " + " + this.NSEFMarginParam + ")");
			ExcelDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam, Type.GetType(this.Numeric_Dtype));

			// These expressions refer to a column literally named MTML, so MarginShortfallDT must
			// carry one.
			AvailableMargin_ADM_MTMLossMvmNSEF = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "MTML", Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMMvmNSEFParam + " - MTML");
			ExcelDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "MTML", Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_MTMLoss = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMTMLParam, Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - MTML");
			ExcelDT.Columns.Add(this.AvailableMarginADMParam + "MTML", Type.GetType(this.Numeric_Dtype));

			// Each variant subtracts a different mix of NSEF margin, MTML, PMVAR and PNL from the
			// base available margin; with available margin 1100, NSEF margin 100 and MTML 50, this
			// one gives 1100 - (100 + 50) = 950.
			AvailableMargin_ADM_PNLMTMLossMvmNSEF = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "PNLMTML", Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - (" + this.NSEFMarginParam + " + MTML)");
			ExcelDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "PNLMTML", Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_PNLMTMLoss = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMTMLParam + "PNL", Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - MTML");
			ExcelDT.Columns.Add(this.AvailableMarginADMMTMLParam + "PNL", Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_PMVARMTMLossMvmNSEF = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + this.PMVARParam + "MTML", Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - (" + this.NSEFMarginParam + " + MTML + " + this.PMVARParam + ")");
			ExcelDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + this.PMVARParam + "MTML", Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_PMVARMTMLoss = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMTMLParam + this.PMVARParam, Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - (MTML + " + this.PMVARParam + ")");
			ExcelDT.Columns.Add(this.AvailableMarginADMMTMLParam + this.PMVARParam, Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_PNLPMVARMTMLossMvmNSEF = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "PNLPMVARMTML", Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - (" + this.NSEFMarginParam + " + MTML + " + this.PMVARParam +" + PNL)");
			ExcelDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "PNLPMVARMTML", Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_PNLPMVARMTMLoss = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMTMLParam + "PNLPMVAR", Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - (MTML + " + this.PMVARParam + " + PNL)");
			ExcelDT.Columns.Add(this.AvailableMarginADMMTMLParam + "PNLPMVAR", Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_PMVAR = MarginShortfallDT.Columns.Add(this.AvailableMarginADMPMVARParam, Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - " + this.PMVARParam);
			ExcelDT.Columns.Add(this.AvailableMarginADMPMVARParam, Type.GetType(this.Numeric_Dtype));

			// Built on the PMVAR-reduced available-margin column added just above, so it must come
			// after it.
			AvailableMargin_ADM_PNLPMVAR_NSEF = MarginShortfallDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "PMVAR" + "PNL", Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMPMVARParam + " - (" + this.NSEFMarginParam + " + PNL)");
			ExcelDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "PMVAR" + "PNL", Type.GetType(this.Numeric_Dtype));

			AvailableMargin_ADM_PNLPMVAR = MarginShortfallDT.Columns.Add(this.AvailableMarginADMParam + this.PMVARParam + "PNL", Type.GetType(this.Numeric_Dtype), this.AvailableMarginADMParam + " - (" + this.PMVARParam + " + PNL)");
			ExcelDT.Columns.Add(this.AvailableMarginADMParam + this.PMVARParam + "PNL", Type.GetType(this.Numeric_Dtype));

			// The first pass writes every derived value explicitly through Visual Basic's
			// late-bound Operators.AddObject and SubtractObject on the boxed cell values. Later
			// statements read cells written earlier in the same iteration, so their order inside
			// the loop matters.
			foreach (DataRow DR in MarginShortfallDT.Rows)
			{
				// AddOn values: AveVar1 at 400 plus bank guarantee at 100 gives 500, and the
				// ExpVar1 variant works the same way.
				DR[this.AveVar1AddOnParam] = Operators.AddObject(DR[this.AveVar1Param], DR[this.BankGuaranteeParam]);
				DR[this.ExpVar1AddOnParam] = Operators.AddObject(DR[this.ExpVar1Param], DR[this.BankGuaranteeParam]);
				DR[this.PremExpVar1AddOnParam] = Operators.AddObject(DR[this.ExpVar1Param], DR[this.PremiumParam]);
				DR[this.PremiumExpVar1AddOnParam] = Operators.AddObject(Operators.AddObject(DR[this.ExpVar1Param], DR[this.BankGuaranteeParam]), DR[this.PremiumParam]);
				DR[this.PremExpVar1AddOnPNLParam] = Operators.AddObject(Operators.AddObject(DR[this.ExpVar1Param], DR[this.PremiumParam]), DR[this.PNLParam]);
				DR[this.PremiumVar1AddOnParam] = Operators.AddObject(DR[this.AveVar1Param], DR[this.PremiumParam]);

				// The position value is added twice, so the result equals ExpVar1AddOn +
				// 2*PositionValue: 500 + 250 + 250 = 1000.
				DR[this.ExpectedMarginParam] = Operators.AddObject(Operators.AddObject(DR[this.ExpVar1AddOnParam], DR[this.PositionValueParam]), DR[this.PositionValueParam]);

				// The trailing 0 leaves the sum unchanged, so this cell is expected margin plus
				// PNL.
				DR[this.ExpectedMarginPNLParam] = Operators.AddObject(Operators.AddObject(DR[this.ExpectedMarginParam], DR[this.PNLParam]), 0);

				DR[this.ExpectedMarginPNLParam + "PMVAR"] = Operators.AddObject(DR[this.ExpectedMarginPNLParam], DR[this.PMVARParam]);
				// Expected margin goes through GiveInclMvmNSEF with true, and NSEF margin is added
				// to whatever that call returns.
				DR[this.ExpectedMarginMvmNSEFParam] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.ExpectedMarginParam], true), DR[this.NSEFMarginParam]);
				DR[this.ExpectedMarginPMVARParam] = Operators.AddObject(DR[this.ExpectedMarginParam], DR[this.PMVARParam]);
				// These two cells are addressed through the DataColumn objects kept from the adds
				// above, which ties them to those exact columns even though their names are built
				// from several parts.
				DR[ExpectedMarginPNLPMVAR_NSEF] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.ExpectedMarginPNLPMVARParam], true), DR[this.NSEFMarginParam]);
				DR[ExpectedMargin_MvmNSEF] = Operators.AddObject(DR[this.ExpectedMarginParam], this.GiveInclMvmNSEF(DR[this.NSEFMarginParam]));

				// The CONST_PremiumExposureMargin cell depends on the option. The exposure option
				// uses adjusted expected margin plus premium. The premium-margin option uses
				// adjusted AveVar1 plus twice the position value. Any other option goes through
				// the expiry test below, and since no such column was added above in that case,
				// MarginShortfallDT must already have it.
				if (this.ShowSpan_PremiumValue == this.CONST_PremiumExposureMargin)
				{
					DR[this.CONST_PremiumExposureMargin] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.ExpectedMarginParam], true), DR[this.PremiumParam]);
				}
				else
				{
					if (this.ShowSpan_PremiumValue == this.CONST_PremiumMargin)
					{
						DR[this.CONST_PremiumExposureMargin] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param], true), Operators.MultiplyObject(DR[this.PositionValueParam], 2));
					}
					else
					{
						// True when the row's settlement date is on or after ExpirySettDate and
						// ExpirySettDate is neither today nor CONST_DateNull. With ExpirySettDate
						// two days ahead and settlement three days ahead, the test holds and
						// expected margin is used; with ExpirySettDate set to today it fails and
						// AveVar1 is used.
						if ((DateTime.Compare(Conversions.ToDate(DR[this.SettlementParam]), this.ExpirySettDate) >= 0 && this.ExpirySettDate != DateTime.Now.Date && this.ExpirySettDate != this.CONST_DateNull))
						{
							DR[this.CONST_PremiumExposureMargin] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.ExpectedMarginParam], true), DR[this.PremiumMarginParam]);
						}
						else
						{
							DR[this.CONST_PremiumExposureMargin] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param], true), DR[this.PremiumMarginParam]);
						}
					}
				}

				// The same expiry test decides the premium family. When it holds, each premium
				// cell copies its expected-margin counterpart. Otherwise each is rebuilt from
				// adjusted AveVar1 plus twice the position value, for example 400 + 2*250 = 900 if
				// the helper returns AveVar1 unchanged.
				if ((DateTime.Compare(Conversions.ToDate(DR[this.SettlementParam]), this.ExpirySettDate) >= 0 && this.ExpirySettDate != DateTime.Now.Date) && this.ExpirySettDate != this.CONST_DateNull)
				{
					DR[this.PremiumMarginParam] = DR[this.ExpectedMarginParam];
					DR[this.PremiumMarginPNLParam] = DR[this.ExpectedMarginPNLParam];
					DR[this.PremiumMarginPNLPMVARParam] = DR[this.ExpectedMarginPNLPMVARParam];
					DR[this.PremiumMarginMvmNSEFParam] = DR[this.ExpectedMarginMvmNSEFParam];
					DR[this.PremiumMarginPMVARParam] = DR[this.ExpectedMarginPMVARParam];
					DR[PremiumMarginPNLPMVar_NSEF] = DR[ExpectedMarginPNLPMVAR_NSEF];
					// Addressed by literal names, so these must match the names produced by
					// Replace("Mvm_", "") when the columns were added.
					DR["PremiumMargin_MvmNSEF"] = DR["ExpectedMargin_MvmNSEF"];
				}
				else
				{
					DR[this.PremiumMarginParam] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param], true), Operators.MultiplyObject(DR[this.PositionValueParam], 2));
					DR[this.PremiumMarginPNLParam] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param], true), Operators.MultiplyObject(DR[this.PositionValueParam], 2));
					DR[this.PremiumMarginPNLPMVARParam] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param], true), Operators.MultiplyObject(DR[this.PositionValueParam], 2));
					// The MvmNSEF variants call GiveInclMvmNSEF without the true argument, unlike
					// the other cells in this branch.
					DR[this.PremiumMarginMvmNSEFParam] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param]), Operators.MultiplyObject(DR[this.PositionValueParam], 2));
					DR[this.PremiumMarginPMVARParam] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param], true), Operators.MultiplyObject(DR[this.PositionValueParam], 2));
					DR[PremiumMarginPNLPMVar_NSEF] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param], true), Operators.MultiplyObject(DR[this.PositionValueParam], 2));
					DR["PremiumMargin_MvmNSEF"] = Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param]), Operators.MultiplyObject(DR[this.PositionValueParam], 2));
				}

				// Adding 0 leaves the premium PNL value as the branch above set it.
				DR[this.PremiumMarginPNLParam] = Operators.AddObject(DR[this.PremiumMarginPNLParam], 0);

				// PMVAR is added on top of whatever the branch above left in this cell, in both
				// the expiry and non-expiry cases.
				DR[this.PremiumMarginPNLPMVARParam] = Operators.AddObject(DR[this.PremiumMarginPNLPMVARParam], DR[this.PMVARParam]);

				// Must run after the premium cell is filled, since it reads DR[ColName]; available
				// margin is that value minus AveVar1, for example 900 - 400 = 500.
				DR[this.AvailableMarginADMParam] = Operators.SubtractObject(DR[ColName], DR[this.AveVar1Param]);
				DR[this.AvailableMarginADMMvmNSEFParam] = Operators.SubtractObject(DR[ColName], Operators.AddObject(this.GiveInclMvmNSEF(DR[this.AveVar1Param], true), DR[this.NSEFMarginParam]));
				DR[this.AvailableMarginADMMvmNSEFParam + "MTML"] = Operators.SubtractObject(Operators.AddObject(GiveInclMvmNSEF(DR[this.AveVar1Param], true), DR[this.NSEFMarginParam]), 0);
				// Subtracting 0 makes this cell, and the PNL MTML cell two statements later, equal
				// to the available margin just computed.
				DR[this.AvailableMarginADMMTMLParam] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], 0);
				DR[this.AvailableMarginADMMvmNSEFParam + "PNLMTML"] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], Operators.AddObject(Operators.AddObject(GiveInclMvmNSEF(DR[this.AveVar1Param], true), DR[this.NSEFMarginParam]), 0));
				DR[this.AvailableMarginADMMTMLParam + "PNL"] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], 0);


				// Subtracts adjusted AveVar1 plus NSEF margin plus PMVAR from available margin;
				// 500 - (400 + 100 + 30) = -30, and negative results are stored as they are.
				DR[this.AvailableMarginADMMvmNSEFParam + this.PMVARParam + "MTML"] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], Operators.AddObject(Operators.AddObject(Operators.AddObject(GiveInclMvmNSEF(DR[this.AveVar1Param], true), DR[this.NSEFMarginParam]), DR[this.PMVARParam]), 0));
				DR[this.AvailableMarginADMMTMLParam + this.PMVARParam] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], Operators.AddObject(DR[this.PMVARParam], 0));
				DR[this.AvailableMarginADMMvmNSEFParam + "PNLPMVARMTML"] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], Operators.AddObject(Operators.AddObject(Operators.AddObject(Operators.AddObject(GiveInclMvmNSEF(DR[this.AveVar1Param], true), DR[this.NSEFMarginParam]), DR[this.PMVARParam]), 0), DR[this.PNLParam]));
				DR[this.AvailableMarginADMMTMLParam + "PNLPMVAR"] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], Operators.AddObject(Operators.AddObject(DR[this.PMVARParam], 0), DR[this.PNLParam]));

				// Computed before the NSEF-PNL variant on the next statement, which reads it: 500
				// - 30 = 470, then 470 - (100 + 20) = 350.
				DR[this.AvailableMarginADMPMVARParam] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], DR[this.PMVARParam]);
				DR[this.AvailableMarginADMMvmNSEFParam + "PMVAR" + "PNL"] = Operators.SubtractObject(DR[this.AvailableMarginADMPMVARParam], Operators.AddObject(DR[this.NSEFMarginParam], DR[this.PNLParam]));
				DR[this.AvailableMarginADMParam + this.PMVARParam + "PNL"] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], Operators.AddObject(Operators.AddObject(DR[this.PMVARParam], 0), DR[this.PNLParam]));
			}

            // Runs after the first pass. When GetProperSelectColName gives a blank for ColName,
            // the method returns the filled MarginShortfallDT with the error message set. Unlike
            // the other error exits this one does not return null, so callers must check the
            // message and not only a null result.
            if (Strings.Trim(Conversions.ToString(ColName)) != "")
			{
				if (Strings.Trim(Conversions.ToString(this.GetProperSelectColName(ColName))) == "")
				{
					this.MarginShortfallErrorMessage = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject("Error while trying to get Margin Shortfall data.\r\n\r\n\r\n", ColName), "Column not found in DataRow. Please do the Updation Software again and try!"));
                    return MarginShortfallDT;
				}
			}

			// The second pass derives the PNL-based figures. It needs the available-margin cells
			// from the first pass, and MarginShortfallDT must have columns with these names.
			foreach (DataRow DR in MarginShortfallDT.Rows)
			{
				// Written first because a later statement in this loop reads it: with available
				// margin 500 and PNL 20 it holds 480, and the P_PMVAR variant becomes 480 - (NSEF
				// 100 + PMVAR 30) = 350.
				DR[this.AvailableMarginADMPNLParam] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], DR[this.PNLParam]);
				DR[this.AvailableMarginADMMvmNSEFParam + "PNLP"] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], Operators.AddObject(DR[this.NSEFMarginParam], DR[this.PNLParam]));

				DR[this.AvailableMarginADMMvmNSEFParam + "P_PMVAR" + "PNL"] = Operators.SubtractObject(DR[this.AvailableMarginADMPNLParam], Operators.AddObject(DR[this.NSEFMarginParam], DR[this.PMVARParam]));
				DR[this.AvailableMarginADMParam + "P" + this.PMVARParam + "PNL"] = Operators.SubtractObject(DR[this.AvailableMarginADMParam], Operators.AddObject(Operators.AddObject(DR[this.PMVARParam], 0), DR[this.PNLParam]));
			}

			// ExcelDT gains the names of the second-pass columns only now, after the loop.
			ExcelDT.Columns.Add(this.AvailableMarginADMPNLParam, Type.GetType(this.Numeric_Dtype));
			ExcelDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "P", Type.GetType(this.Numeric_Dtype));

			ExcelDT.Columns.Add(this.AvailableMarginADMMvmNSEFParam + "P" + this.PMVARParam + "PNL", Type.GetType(this.Numeric_Dtype));
			ExcelDT.Columns.Add(this.AvailableMarginADMParam + "P" + this.PMVARParam + "PNL", Type.GetType(this.Numeric_Dtype));

			// The query text does not depend on the current row, so every iteration makes the same
			// call. The first error ends the method, and an empty ExcelDT makes no call at all.
			DataRow DR1 = null;
			foreach (DataRow DR1_loopVariable in ExcelDT.Rows)
			{
				DR1 = DR1_loopVariable;
				SQL = "Select " + this.Top_Clause + " * From MarginShortfall";
				// Filters on the TransactionDate and SequenceNo fields, with the date written as
				// dd/MM/yyyy between # marks, the date literal form used by the .mdb database's
				// SQL.
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " Where TransactionDate = #" + Strings.Format(this.TransactionDate, "dd/MM/yyyy") + "# And SequenceNo = " + SequenceNo + ";"));
				MarginShortfallString = this.GetStrFromExcelDT(this.ExcelDT, SQL, "MarginShortfall");

				// An error is a one-element array whose element is non-empty: {"load failed"} has
				// UBound 0, so the method returns null with that text. A result that is not an
				// array makes the cast throw, which lands in the catch.
				if ((Information.UBound((Array)MarginShortfallString) == 0 && Conversions.ToString(((Array)MarginShortfallString).GetValue(0)) != ""))
				{
					this.MarginShortfallErrorMessage = Conversions.ToString(Operators.ConcatenateObject(((Array)MarginShortfallString).GetValue(0), ""));
					return MarginShortfall;
				}
			}

			// The sequence check's text becomes the final message, and the table is returned
			// whether or not that text is empty.
			this.MarginShortfallErrorMessage = this.MarginShortfallSequenceResult(Strings.Format(this.TransactionDate, "dd/MM/yyyy"), this.SequenceNo);
			MarginShortfall = MarginShortfallDT;
		}
		catch (Exception ex1)
		{
			// Logs the exception, then builds the message from a stack trace that skips one frame
			// when DEBUG_INFO is set. The last frame (index FrameCount - 1) supplies the class and
			// method named in the text, and TargetSite supplies the name shown after "Error Line
			// No.".
			Logger.LogError(ex1);
			ex = ex1;
			EX = new StackTrace(ex, (this.DEBUG_INFO ? 1 : 0));
			int Ex1Check = EX.FrameCount - 1;
			this.MarginShortfallErrorMessage = Microsoft.VisualBasic.Conversion.ErrorToString(1 + ex.HResult) + @"

Error Line No.= " + ex.TargetSite.Name + @"

Error in " + this.GetType().Name + " ==> " + Microsoft.VisualBasic.Information.Err().Description + @"

Error Class Source => " + Conversions.ToString(EX.GetFrame(Ex1Check).GetMethod().DeclaringType) + @"

Error Function NAME => " + Conversions.ToString(EX.GetFrame(Ex1Check).GetMethod());
		}

		return MarginShortfall;
	}

    /// <summary>
    /// Reloads stored margin shortfall rows for a given TransactionDate and SequenceNo and returns
    /// them as ExcelDT. It returns null on login failure, load failure, missing columns or an
    /// exception, with the reason in MarginShortfallPrevErrorMessage. It stores TransactionDate and
    /// SequenceNo but not the option fields, which LoadPrevMarginShortfall reads as the last
    /// MarginShortfall call left them.
    /// </summary>
    public DataTable MarginShortfallPrev(string LoginId, string Password, string DataString, DateTime TransactionDate,
        int SequenceNo, string LocalOutPutDirectory, string CalledFrom = "Manual", string BranchCode = "",
        string ComputerName = "")
    {
        // Stays null until the last step of the try, so every early exit and the catch return
        // null.
        DataTable MarginShortfallPrev = default(DataTable);
        StackTrace EX = null;
        Exception ex = default(Exception);
        int LinNo = 0;

        try
        {
            this.LoginId = LoginId;
            this.Password = Password;
            // Same folder extraction as in MarginShortfall, with the same exception when
            // "\Apex.mdb" is missing.
            this.strDataBasePath =
                Conversions.ToString(DataString.Substring((DataString.IndexOf("Data Source=") + "Data Source=".Length),
                    DataString.IndexOf(@"\Apex.mdb") - (DataString.IndexOf("Data Source=") + "Data Source=".Length)));
            this.LocalOutPutDirectory = LocalOutPutDirectory;
            // Stored before loading because the SQL in LoadPrevMarginShortfall filters on these
            // fields, and a later MarginShortfall call on this instance reads them as well.
            this.TransactionDate = TransactionDate;
            this.SequenceNo = SequenceNo;

            if ((this.LoginCheck(this.LoginId, this.Password, DataString, this.LocalOutPutDirectory, CalledFrom,
                    BranchCode, ComputerName)) == this.TradeConnectFail)
            {
                this.MarginShortfallPrevErrorMessage = Conversions.ToString(this.LoginErrorMessage);
                return MarginShortfallPrev;
            }

            // Any load failure shows up only through SpanError, which the next check turns into
            // the error message.
            this.LoadPrevMarginShortfall();

            // The base class's SpanErrorMessage is appended after the load's own error text.
            this.SpanError =
                Conversions.ToString(Operators.ConcatenateObject(this.SpanError, this.SpanErrorMessage));


            if (Conversions.ToString(this.SpanError).Trim() != "")
            {
                this.MarginShortfallPrevErrorMessage =
                    Conversions.ToString(Operators.ConcatenateObject(
                        Operators.ConcatenateObject(Operators.AddObject("Span Values updated failed.\r\n\r\n",
                            this.SpanError), "\r\n\r\n\r\n"), this.ErroMessage));
                return MarginShortfallPrev;
            }
            else
            {
                this.SpanError = string.Empty;
            }

            LinNo = 1;

            // LinNo marks progress for the catch: it appears in the message and, with DEBUG_INFO,
            // sets how many frames the stack trace skips. A value of 2 means the load and span
            // checks have passed.
            LinNo = 2;

            // Fails only when neither the exposure-margin nor the premium-margin column can be
            // resolved; either one is enough to continue.
            if ((Strings.Trim(Conversions.ToString(this.GetProperSelectColName(this.CONST_PremiumExposureMargin))) == "" &&
                    Strings.Trim(Conversions.ToString(this.GetProperSelectColName(this.CONST_PremiumMargin))) == ""))
            {
                this.MarginShortfallPrevErrorMessage =
                    Conversions.ToString(
                        Operators.ConcatenateObject(
                            Operators.AddObject("Error while trying to get Margin Shortfall data.\r\n\r\n\r\n",
                                "Column not found in DataRow. Please do the Updation Software again and try!"),
                            this.CONST_PremiumExposureMargin));
                return MarginShortfallPrev;
            }

            LinNo = 3;

            this.MarginShortfallPrevErrorMessage = string.Empty;

            // Reached only when the load set no error, so ExcelDT is the table
            // LoadPrevMarginShortfall just assigned.
            MarginShortfallPrev = this.ExcelDT;
        }
        catch (Exception ex1)
        {
            Logger.LogError(ex1);
            ex = ex1;
            // The message combines HResult, the exception text, LinNo and the stack trace, then
            // the runtime type name of the first stack frame object and that frame's method name.
            EX = new StackTrace(ex, (this.DEBUG_INFO ? LinNo : 0));
            int Ex1Check = EX.FrameCount - 1;
            this.MarginShortfallPrevErrorMessage =
                Conversions.ToString(
                    Operators.ConcatenateObject(
                        Operators.ConcatenateObject(
                            Operators.AddObject(Conversions.ToString((int)ex.HResult) + " : ", ex.Message),
                            "\r\n\r\nLin No." + Conversions.ToString(LinNo)), "\r\n\r\nStack Trace = " + ex.StackTrace)) +
                Conversions.ToString(
                    Operators.ConcatenateObject("\r\n\r\n\r\nError in =>" + EX.GetFrames().FirstOrDefault().GetType().FullName,
                        "\r\n\r\nError Description" +
                        EX.GetFrames().FirstOrDefault().GetMethod().Name));
        }

        return MarginShortfallPrev;
    }

    /// <summary>
    /// Runs the per-client span computation for every row of ExcelDT and writes results back
    /// through base-class helpers. An error inside one row is logged and the loop moves on, so only
    /// the two lookups before the loop can send an exception to the caller.
    /// </summary>
    private void Calculate_Span()
    {
        bool ExpVar1 = default(bool);
        bool ExpVar1ANDPremium = default(bool);
        bool AveVar1 = default(bool);
        bool AveVar1ANDPremium = default(bool);
        bool AveVar1ANDBG = default(bool);
        object TmpStr = string.Empty;
        DataTable @GetStrDT = ExcelDT;
        // IIf evaluates both arguments. A zero Field_Used_For_Cri gives " Where ValidFrom", and a
        // non-zero value is placed after " Where " as its own text. The result goes unchanged to
        // the variance routines.
        var Field = " Where " + Interaction.IIf(this.Field_Used_For_Cri != 0, this.Field_Used_For_Cri, "ValidFrom");
        // Takes the flag from the first parameter row whose ASPS name is the peak process (when
        // peak data is shown) or the final process, for the physical product code. If no row
        // matches, indexing [0] throws IndexOutOfRangeException outside the per-row try, and the
        // exception reaches MarginShortfall's catch.
        int Field1 = (ShowSpan_PremiumValue == this.Show_Peak_Span_Data)
            ? Conversions.ToInteger(this.Datatable_Span_Param_Value_Prod.Select(this.Span_Param_Value_Prod_ASPSName + "=\'" + this.ASPS_Process_Span_Peak + "\' AND " + this.Span_Param_Value_Prod_ProductCode + "=\'" + this.Product_PHY + "\'")[0][this.Span_Param_Value_Prod_Flag])
            : Conversions.ToInteger(this.Datatable_Span_Param_Value_Prod.Select(this.Span_Param_Value_Prod_ASPSName + "=\'" + this.ASPS_Process_Span_Final + "\' AND " + this.Span_Param_Value_Prod_ProductCode + "=\'" + this.Product_PHY + "\'")[0][this.Span_Param_Value_Prod_Flag]);
        DataRow DR = null;
        foreach (DataRow DR_loopVariable in GetStrDT.Rows)
        {
            DR = DR_loopVariable;
            var ContractKey = DR[this.Record_ContractKey];
            // Per-row try: a failing row is logged and skipped, and the loop continues with the
            // next row.
            try
            {
                // Rows that the record check accepts under IsUPL_Only only get their span column
                // updated and skip the rest of the computation.
                if (this.Calculate_Span_RecordCheck(this.SpanError, ref DR, this.IsUPL_Only))
                { this.UpdateSpanColumn(this.SpanError, DR, this.dt_Span_Details, SPAN_Only); continue; }
                // Clears the shared position arrays and amount fields so totals from the previous
                // row do not carry into this one; these base-class fields are filled by the
                // calculation routines.
                Array.Clear(this.ClientPosition, 0, this.ClientPosition.Length);
                Array.Clear(this.SPAN_CompltedPositions, 0, this.SPAN_CompltedPositions.Length);
                this.Clear_ClientPosition_360_2(this.ClientPosition);
                this.Clear_ClientPosition_360_2(this.SPAN_CompltedPositions);
                // Computed_Rates and PayisNonFno both start empty; PayisNonFno is then passed by
                // reference to ClientPosition_Calculation.
                var Computed_Rates = string.Empty;
                var PayisNonFno = Computed_Rates;
                this.BuyCallAmt = this.BuyPutAmt = this.SellCallAmt = this.SellPutAmt = 0;
                this.NetValueLong = this.NetValueShort = this.PremiumAmtLong = this.PremiumAmtShort = 0;
                this.PremiumAmtLong = this.PremiumAmtShort = this.PMVar1Temp = this.NetValueLong = this.NetValueShort = this.ExpVar1FP = this.ExpVar1CP = 0;
                ExpVar1 = AveVar1 = ExpVar1ANDPremium = AveVar1ANDPremium = AveVar1ANDBG = false;
                // When the row's ANON_EOD value equals its contract key, that value becomes the
                // computed rates and position calculation is skipped. Otherwise positions are
                // calculated for the contract with the InclMTMLoss and ExclLasClient options.
                if (Conversions.ToString(DR[this.Record_ANON_EOD]) == ContractKey.ToString().Trim()) Computed_Rates = Conversions.ToString(DR[this.Record_ANON_EOD]);
                else
                { TmpStr = this.ClientPosition_Calculation(ContractKey.ToString().Trim(), ref PayisNonFno, InclMTMLoss, ExclLasClient, "", this.UDF_TRX_DATE); }
                // The exposure routine runs only when InclVar is set and the row is either its own
                // EOD entry or has an ExpVar1 value other than the default null, and that value is
                // not AVARsdm_Nill. Its results go into ExpVar1FP and ExpVar1CP by reference.
                if (InclVar && (Conversions.ToString(DR[this.Record_ANON_EOD]) == ContractKey.ToString().Trim() || Conversions.ToString(DR[this.Record_ExpVar1]) != this.CONST_DefaultNull.ToString()) && Conversions.ToString(DR[this.Record_ExpVar1])!=this.AVARsdm_Nill)
                {
                    ExpVar1 = true;
                    string xAND = Conversions.ToString(DR[this.Record_ANON_EOD]);

                    // Prefers the sdm length column and falls back to the ExpVar1 text when the
                    // length holds the default null marker.
                    string sdmOrSpan = Convert.ToString(Convert.ToString(DR[this.Record_sdmlength]) != this.CONST_DefaultNull.ToString() ? DR[this.Record_sdmlength] : Convert.ToString(DR[this.Record_ExpVar1]));

                    // Gives "A" when the value matches the login's SDM mode or the row is its own
                    // EOD entry, otherwise "AEOD".
                    string YValue = Conversions.ToString(Interaction.IIf(sdmOrSpan != Info.TF_Span_SDM_Login && xAND != ContractKey.ToString().Trim(), "AEOD", "A"));
                        this.Phy_ExpVarCalcRoutine(DR, xAND, YValue, sdmOrSpan, ref this.ExpVar1FP, ref this.ExpVar1CP, Field, Field1);}
               // Runs independently of the exposure block, under the same InclVar and EOD
               // conditions but testing AveVar1 and without the AVARsdm_Nill check; both routines
               // receive the same ExpVar1FP and ExpVar1CP fields by reference.
               if (InclVar && (Conversions.ToString(DR[this.Record_ANON_EOD]) == ContractKey.ToString().Trim() || Conversions.ToString(DR[this.Record_AveVar1]) != this.CONST_DefaultNull.ToString()) )
                        {
                            AveVar1 = true;
                            string xAND = Conversions.ToString(DR[this.Record_ANON_EOD]);
                            string xOr = Conversions.ToString(DR[this.Record_AVARsdmlength]);

                            // AVARsdmlength is used unless it holds the default null marker, in
                            // which case AveVar1 is used; the "A" or "AEOD" choice follows the
                            // same rule as in the exposure block.
                            string XValue = Conversions.ToString(Interaction.IIf(xOr != this.CONST_DefaultNull.ToString(), DR[this.Record_AVARsdmlength], DR[this.Record_AveVar1]));
                            string YValue = Conversions.ToString(Interaction.IIf(XValue != Info.TF_Span_SDM_Login && xAND != ContractKey.ToString().Trim(), "AEOD", "A"));
                            Phy_Ave_ExpVarCalcRoutine(DR,xAND,YValue,XValue,ref this.ExpVar1FP, ref this.ExpVar1CP,Field,Field1);
                        }
                        // Stores the position description, then sets SPAN_PNL from the peak or
                        // final pay-in/pay-out setting and the computed rates.
                        SetClientPosDesc(Computed_Rates, "", DR, SPAN_Only);
                        this.SPAN_PNL = this.GetValueOfSPANPNL(SPAN_Only, this.PayIn_Or_PayOut_Peak_Final, Computed_Rates);

                        if (ShowSpan_PremiumValue == Show_Peak_Span_Data)
                        {
                            this.Phy_TRXTable_UpdateTable(ref DR, Computed_Rates, this.PayIn_Or_PayOut_Peak_Final);
                        }
                        else
                        {
                            this.Phy_TRXTable_UpdateTable(ref DR, Computed_Rates, this.PayIn_Or_PayOut_Peak_Final);
                        }

                        // Runs the record check again against the updated row, this time with
                        // SPAN_Only.
                        this.Calculate_Span_RecordCheck(this.SpanError, ref DR, SPAN_Only);

                        // A non-empty SpanError sends the row to UpdateSpanColumn before moving
                        // on.
                        if (this.SpanError.Trim() != "" )
                        {
                        this.UpdateSpanColumn(this.SpanError, DR, this.dt_Span_Details, SPAN_Only);
                        continue;
                        }
                    
                }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
    }

    /// <summary>
    /// Builds one SQL batch from the option fields and runs it through UpdateDataTableWithTrade.
    /// Success replaces ExcelDT with the result; an error or exception leaves ExcelDT alone and
    /// puts the text into SpanError. Statements before the try, including the expiry-date lookup,
    /// can throw straight to MarginShortfallPrev.
    /// </summary>
    private void LoadPrevMarginShortfall()
	{
		string SQL = string.Empty;
		DataTable PrevDT = new DataTable();
		// 1 when the login's SDM mode is AMSINFOS_LITE, else 0. With 0 the SQL is later replaced
		// by a new Select; with 1 expressions are appended to the column list instead.
		int M = (Info.TF_Span_SDM_Login == this.Calculate_Span_Mode.AMSINFOS_LITE) ? 1 : 0;
		bool SPAN_ML = (this.ShowSpan_PremiumValue == this.CONST_PremiumMargin);
		bool SPAN_MPL = (ShowSpan_PremiumValue == this.CONST_ExpectedMargin_MarginPNL);
		bool SPAN_MPLL = (ShowSpan_PremiumValue == this.CONST_ExpectedMargin_MarginPNLLoss);
		bool SPAN_MPLPMVAR = (ShowSpan_PremiumValue == this.CONST_ExpectedMargin_MarginPNL_PMVAR);
		bool SPAN_MPLLPMVAR = (ShowSpan_PremiumValue == this.CONST_ExpectedMargin_MarginPNLLoss_PMVAR);
		bool AveVar1 = (this.InclVar);
		bool PeakMargin = (this.InclPeakMargin);
		bool SPAN_PremiumExposureMargin = (this.ShowSpan_PremiumValue == this.CONST_PremiumExposureMargin);
		// The premium-margin option counts only on an expiry day, meaning the TRXFOEQ expiry date
		// is today or ExpirySettDate equals TransactionDate.
		SPAN_ML = SPAN_ML && (Procedures.Find_ExpiryDate(this.parEquDBConnection, "TRXFOEQ", this.Record_Expiry_DT) == DateTime.Now.Date || this.ExpirySettDate == this.TransactionDate);
		// Cleared before the try so any error text seen afterwards comes from this load.
		this.SpanError = "";
		try
		{
			string ErrorText = string.Empty;
			SQL = "";
			// The column list grows in groups chosen by the option fields, and each fragment ends
			// with a comma so the next one can follow directly.
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "Insert IntO MarginShortfall (MaxSequenceNo, INT_PHY_Margin, TransactionDate, SequenceNo,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " ClientCode, SessionShortName, Settlement, SettlementPayIn, UserId,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " CollateralType, DefModFlag, Family, GroupId, ClientType, ClientLimit,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " IntLimit, ClientAccessMargin, IntAccessMargin,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " BankGuarantee,ADM,TotalCollateralMargin,UncollateralizedExposure,"));

			// Cash and non-cash collateral come from the MvmNSEF columns when InclMvmNSEF is set,
			// otherwise from the plain columns.
			if ((InclMvmNSEF))
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "TotalCashCollateral_MvmNSEF,TotalNonCashCollateral_MvmNSEF,"));
			}

			else
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "TotalCashCollateral,TotalNonCashCollateral,"));
			}


			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "LongCollateral, ShortCollateral, NetCollateral,"));

			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "ExclLongCollateral, ExclShortCollateral, ExclNetCollateral,"));

			// Option amounts, net values and premium amounts are listed only for the
			// exposure-margin option. Otherwise, peak margin writes "Peak" immediately followed by
			// "CollateralMargin", giving PeakCollateralMargin,IM,ELM,ExcMarMar,MTML,.
			if ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "BuyCallAmt, BuyPutAmt, SellCallAmt, SellPutAmt,"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "NetValueLong, NetValueShort,PremiumAmtLong, PremiumAmtShort,"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "IM,ELM,ExcMarMar,MTML,"));
			}


			else if (PeakMargin)
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "Peak"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "CollateralMargin,IM,ELM,ExcMarMar,MTML,"));
			}


            // "Peak" prefixes join the next fragment without a separator. With peak margin and the
            // exposure option the text gains PeakEPM,PMVAR,PNL, and with a SPAN_* flag also
            // PeakML,Peak, whose trailing Peak joins the first column of the following group.
            if (PeakMargin && (ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "Peak"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "EPM,PMVAR,PNL,"));
				if ((SPAN_ML || SPAN_MPL || SPAN_MPLL || SPAN_MPLPMVAR || SPAN_MPLLPMVAR))
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "Peak"));
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "ML,Peak"));
				}

			}

			else if ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "EPM,PMVAR,PNL,"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				if ((SPAN_ML || SPAN_MPL || SPAN_MPLL || SPAN_MPLPMVAR || SPAN_MPLLPMVAR))
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "ML,"));
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				}

			}

			else if (PeakMargin)
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "Peak"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "PMVAR,PNL,"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				if ((SPAN_ML || SPAN_MPL || SPAN_MPLL || SPAN_MPLPMVAR || SPAN_MPLLPMVAR))
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				}
			}

			else
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "PMVAR,PNL,"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				if ((SPAN_ML || SPAN_MPL || SPAN_MPLL || SPAN_MPLPMVAR || SPAN_MPLLPMVAR))
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				}
			}


			// The EOBM group is listed in both branches. Only with InclMvmNSEF set can EPM_MvmNSEF
			// (exposure option) or ML_MvmNSEF (InclVar set) follow it.
			if ((this.InclMvmNSEF))
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "EOBM,EPOM,EPRM,PMEOBM,"));
				if (this.InclMvmNSEF && SPAN_PremiumExposureMargin)
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "EPM_MvmNSEF, "));
				}

				else
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
					if (AveVar1)
					{
						SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "ML_MvmNSEF, "));
					}

					else
					{
						SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
					}
				}
			}

			else
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "EOBM,EPOM,EPRM,PMEOBM,"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
			}


			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "PMEPM,"));

			// The exposure option lists two EPM NSEF columns; other options list MMvmNSEF.
			if ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "EPML_MvmNSEF,"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "EPMPMVAR_MvmNSEF,"));
			}

			else
			{
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "MMvmNSEF,"));
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, ""));
			}


			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "MPMVAR,PMPMVAR,PMPML_MvmNSEF, PMPMVAR_MvmNSEF, PMML_MvmNSEF, PMM_MvmNSEF,PMPMVAR,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "AMTG,Delivery_Underlying_DueMargin,physical_Warn,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "AMM,AMM_MvmNSEF, AMM_MTMLoss_MvmNSEF, AMM_MTMLoss, AMM_PNLMTMLoss_MvmNSEF,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "AMML,AMM_MTMLoss_MvmNSEF_PMVAR, AMM_MTMLoss_PMVAR, AMM_PNLMTMLoss_MvmNSEF_PMVAR, AMM_PNLMTMLoss_PMVAR,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "AMM_PMVAR, AMM_PNLMTMLoss_MvmNSEF, AMM_PNLMTMLoss_PMVAR, AMM_PMVAR_MvmNSEF_PNL, AMM_PMVAR_PNL,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "AMPNL,AMM_MvmNSEFP,AMP_PMVARPNL_MvmNSEF,AMP_PMVARPNL,"));
			SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "Login_Type"));

			// With M = 0, SQL is reassigned here to a Select of AveVar1 and bank guarantee. With
			// InclVar set, their sum takes the AveVar1BankGuarantee alias; otherwise bank
			// guarantee takes that alias and a constant 0 takes the AveVar1 name.
			if (M == 0)
			{
				bool AveVar1ANDBG = AveVar1;
				if ((AveVar1ANDBG))
				{
					SQL = "Select " + Top_Clause + " " + this.AveVar1Param + ", " + BankGuaranteeParam + ",[" + this.AveVar1Param + "] + [" + BankGuaranteeParam + "] as [" + this.AveVar1BankGuaranteeParam + "], ";
				}

				else
				{
					SQL = "Select " + Top_Clause + " " + this.AveVar1Param + ", " + BankGuaranteeParam + " as [" + this.AveVar1BankGuaranteeParam + "], " + 0 + " as [" + this.AveVar1Param + "]";
				}


				SQL = SQL + " , " + this.ExpVar1Param + ", " + BankGuaranteeParam + " , " + this.BankGuaranteeParam + " as [" + this.ExpVar1BankGuaranteeParam + "], ";

				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, "  " + this.ExpVar1Param + " as [" + this.ExpVar1Param + "],"));
				// Peak margin adds exposure plus guarantee under the ExpVar1BankGuarantee alias.
				// Without peak margin, only the premium-margin option adds AveVar1 +
				// 2*PositionValue + Premium under that same alias.
				if (InclPeakMargin)
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " " + this.ExpVar1Param + " +  " + BankGuaranteeParam + " as [" + this.ExpVar1BankGuaranteeParam + "], "));
				}

				else
				{
					if ((ShowSpan_PremiumValue == CONST_PremiumMargin))
					{
						SQL = SQL + " " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " as [" + this.ExpVar1BankGuaranteeParam + "]";
						if ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
						{
							SQL = SQL + " " + ExpVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " as [" + this.ExpVar1BankGuaranteeParam + "]";
						}

						else
						{
							SQL = SQL + " " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " as [" + this.ExpVar1BankGuaranteeParam + "]";
						}
					}
				}

				// The same sums as the matching DataTable expressions in MarginShortfall, computed
				// here by the database: ExpVar1 + Premium, ExpVar1 + BG + Premium, ExpVar1 +
				// Premium + PNL, and AveVar1 + Premium.
				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " , " + this.ExpVar1Param + " +  " + this.PremiumParam + " as [" + this.PremExpVar1AddOnParam + "], "));

				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " " + this.ExpVar1Param + " +  " + BankGuaranteeParam + " +  " + this.PremiumParam + " as [" + this.PremiumExpVar1AddOnParam + "], "));

				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " " + this.ExpVar1Param + " +  " + this.PremiumParam + " + " + this.PNLParam + " as [" + this.PremExpVar1AddOnPNLParam + "], "));

				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " " + AveVar1Param + " +  " + this.PremiumParam + " as [" + this.PremiumVar1AddOnParam + "], "));

				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " + " + PMVARParam + " as [" + this.ExpectedMarginPNLParam + PMVARParam + "], "));

				// The NSEF expected-margin aliases depend first on InclMvmNSEF, then on
				// IsUPL_Only.
				if ((InclMvmNSEF))
				{
					SQL = SQL + " + " + this.NSEFMarginParam + " as [" + this.ExpectedMarginMvmNSEFParam + "], " + " + " + PMVARParam + " as [" + this.ExpectedMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + "], ";
				}

				else if (IsUPL_Only)
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " as [" + this.ExpectedMarginMvmNSEFParam + "], "));
				}

				else
				{
					SQL = SQL + " as [" + this.ExpectedMarginMvmNSEFParam + "], " + " as [" + this.ExpectedMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + "], ";
				}

				// The final group is chosen in this order: exposure option, then the expiry-day
				// premium-margin case (SPAN_ML), then IsUPL_Only, then InclMvmNSEF.
				if ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
				{
					if ((InclMvmNSEF))
					{
						SQL = SQL + " + " + this.NSEFMarginParam + " as [" + ExpectedMargin_MvmNSEFParam + "], " + " as [" + this.CONST_PremiumExposureMargin + "] ";
					}

					else
					{
						SQL = SQL + " as [" + ExpectedMargin_MvmNSEFParam + "], " + " as [" + this.CONST_PremiumExposureMargin + "] ";
					}
				}

				else if (SPAN_ML)
				{
					if (this.InclMvmNSEF)
					{
						// The Case test moves a weekend TransactionDate back to Friday before
						// comparing it with Settlement. Datepart("w") gives 1 for Sunday and 7 for
						// Saturday by default, so Switch subtracts 2 days on Sunday, 1 on Saturday
						// and 0 otherwise. A Sunday date two days after a Friday settlement
						// therefore matches and uses expected margin; a non-match uses AveVar1 +
						// 2*PositionValue + Premium plus the listed extras.
						SQL = SQL + "Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginParam + " + " + this.NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " + " + this.NSEFMarginParam + " End as [" + PremiumMarginMvmNSEFParam + "], "
							+ "Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + " + " + PMVARParam + " + " + this.NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " + " + this.PNLParam + " + " + PMVARParam + " + " + this.NSEFMarginParam + " End as [" + PremiumMarginPNLPMVAR_NSEFParam + "] ";
					}

					SQL = SQL + "Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginParam + " Else " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " End as [" + PremiumMarginParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + " Else " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " + " + this.PNLParam + " End as [" + PremiumMarginPNLParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + PMVARParam + " Else " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " + " + this.PNLParam + " + " + PMVARParam + " End as [" + PremiumMarginParam + PMVARParam + "]";
				}

				else if (IsUPL_Only)
				{
					if (InclMvmNSEF)
					{
						SQL = SQL + "Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginParam + " + " + this.NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + this.NSEFMarginParam + " End as [" + PremiumMarginMvmNSEFParam
							+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " End as [" + PremiumMarginPNLParam
							+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + PMVARParam + " + " + NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " + " + this.PNLParam + " + " + this.NSEFMarginParam + " End as [" + this.PremiumMarginPNLPMVAR_NSEFParam + PMVARParam
							+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + "+ " + MVARParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " + " + MVARParam + " End as [" + this.PremiumMarginPNLParam + this.PMVARParam + "] ";
					}

					SQL = SQL + "Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginParam + " + " + this.NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " + " + this.NSEFMarginParam + " End as [" + PremiumMarginMvmNSEFParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " End as [" + PremiumMarginPNLParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + PMVARParam + " + " + NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " + " + NSEFMarginParam + " End as [" + this.PremiumMarginPNLPMVAR_NSEFParam + PMVARParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + "+ " + MVARParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " + " + MVARParam + " End as [" + this.PremiumMarginPNLParam + this.PMVARParam + "] ";
				}

				else if (InclMvmNSEF)
				{
					SQL = SQL + "Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginParam + " + " + this.NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + NSEFMarginParam + " End as [" + PremiumMarginMvmNSEFParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginParam + PMVARParam + " + " + NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " + " + NSEFMarginParam + " End as [" + PremiumMarginPNLPMVAR_NSEFParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginParam + "+ " + MVARParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " + " + MVARParam + " End as [" + this.PremiumMarginPNLParam + PMVARParam + "] ";
				}

				else
				{
					SQL = SQL + "Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginParam + " + " + this.NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + NSEFMarginParam + " End as [" + PremiumMarginMvmNSEFParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " End as [" + PremiumMarginPNLParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + PMVARParam + " + " + this.NSEFMarginParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " + " + NSEFMarginParam + " End as [" + this.PremiumMarginPNLPMVAR_NSEFParam + PMVARParam
						+ "], Case When TransactionDate - Switch(Datepart(\"w\",TransactionDate) = 1,2,Datepart(\"w\",TransactionDate) = 7,1,True,0) = Settlement Then " + ExpectedMarginPNLParam + "+ " + MVARParam + " Else " + AveVar1Param + " + 2*" + PositionValueParam + " + " + PremiumParam + " + " + PNLParam + " + " + MVARParam + " End as [" + this.PremiumMarginPNLParam + PMVARParam + "] ";
				}
			}

			else
			{

				// With M = 1, SQL is not reset, so these expressions follow the column list built
				// above, and the exposure figures are given as constant 0.
				SQL = SQL + " " + AveVar1Param + " +  " + this.BankGuaranteeParam + " as [" + this.AveVar1BankGuaranteeParam + "], " + " " + AveVar1Param + " as [" + this.AveVar1Param + "], " + " " + AveVar1Param + " as [" + this.AveVar1BankGuaranteeParam + "], " + 0 + " as [" + this.ExpVar1Param + "], " + 0 + " as [" + this.ExpVar1BankGuaranteeParam + "], ";

				if ((SPAN_PremiumExposureMargin))
				{
					// Replace works on the whole SQL text, so every ExpVarABGParam occurrence so
					// far, not only the one just appended, becomes PremiumExpposureMarginParam.
					SQL = (SQL + " " + AveVar1Param + " + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " as [" + PremiumExpposureMarginParam + "], " + "as [" + this.ExpVarABGParam).Replace(ExpVarABGParam, PremiumExpposureMarginParam);
				}

				else
				{
					SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " 0 as [" + this.ExpVarABGParam + "]," + " 0 as [" + this.PremExpVar1AddOnParam + "], " + " 0 as [" + this.PremiumExpVar1AddOnParam + "], " + " 0 as [" + this.PremExpVar1AddOnPNLParam + "], "));
				}

				SQL = Conversions.ToString(Operators.ConcatenateObject(SQL, " " + AveVar1Param + " +  " + this.PremiumParam + " as [" + this.PremiumVar1AddOnParam + "], "));

				if ((InclMvmNSEF))
				{
					// Expected margin here is AveVar1 plus the position value twice, with NSEF
					// margin or PMVAR added in the NSEF variants; for example 400 + 250 + 250 +
					// 100 = 1000.
					SQL = SQL + " " + AveVar1Param + " +  " + this.PositionValueParam + " + " + PositionValueParam + " + " + this.NSEFMarginParam + " as [" + this.ExpectedMarginMvmNSEFParam + "], " + " " + AveVar1Param + " +  " + PositionValueParam + " + " + PositionValueParam + " as [" + this.ExpectedMarginPNLParam + PMVARParam + "], " + " " + AveVar1Param + " +  " + this.PositionValueParam + " + " + PositionValueParam + " + " + this.NSEFMarginParam + " + " + PMVARParam + " as [" + this.ExpectedMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + "], ";
				}

				else if (IsUPL_Only)
				{
					SQL = SQL + " 0" + " " + "as [" + this.ExpectedMarginMvmNSEFParam + "], " + AveVar1Param + " +  " + this.PositionValueParam + " + " + PositionValueParam + " as [" + this.ExpectedMarginPNLParam + PMVARParam + "], ";
				}

				else
				{
					SQL = SQL + " 0 " + " " + "as [" + this.ExpectedMarginMvmNSEFParam + "], " + "0" + " " + "as [" + this.ExpectedMarginPNLParam + PMVARParam + "], " + " ," + " " + "0" + " " + "as [" + ExpectedMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + "], ";
				}

				if ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
				{
					if ((InclMvmNSEF))
					{
						SQL = SQL + " " + AveVar1Param + " + " + this.PositionValueParam + " + " + this.PositionValueParam + " + " + NSEFMarginParam + " as [" + ExpectedMargin_MvmNSEFParam + "], " + " " + AveVar1Param + "  + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " as [" + this.CONST_PremiumExposureMargin + "] ";
					}

					else
					{
						SQL = SQL + AveVar1Param + " + " + this.PositionValueParam + " + " + this.PositionValueParam + " as [" + ExpectedMargin_MvmNSEFParam + "], " + " " + AveVar1Param + "  + 2*" + this.PositionValueParam + " + " + this.PremiumParam + " as [" + this.CONST_PremiumExposureMargin + "] ";
					}
				}

				else if (InclMvmNSEF)
				{
					SQL = SQL + " " + AveVar1Param + " + " + this.PositionValueParam + " +" + this.PositionValueParam + " + " + this.NSEFMarginParam + " as [" + this.ExpectedMargin_MvmNSEFParam + "], " + " " + AveVar1Param + " + " + PositionValueParam + " + " + PositionValueParam + " as [" + this.ExpectedMarginParam + "], " + " " + AveVar1Param + " + " + PositionValueParam + " + " + PositionValueParam + " + " + this.NSEFMarginParam + " as [" + this.ExpectedMargin_MvmNSEFParam + "] ";
				}

				else
				{
					SQL = SQL + " " + AveVar1Param + " + " + PositionValueParam + " + " + PositionValueParam + " as [" + this.ExpectedMargin_MvmNSEFParam + "], " + " " + AveVar1Param + " + " + PositionValueParam + " + " + PositionValueParam + " as [" + this.CONST_PremiumExposureMargin + "], " + AveVar1Param + "+ " + PositionValueParam + " + " + PositionValueParam + " as [" + this.ExpectedMargin_MvmNSEFParam + "] ";
				}
			}


			// The exposure option writes FileChange in its default string form; other options
			// format it as dd/MM/yyyy inside # marks.
			if ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
			{
				SQL = SQL + ".FileChange = #" + FileChange + "#; ";
			}

			else
			{
				SQL = SQL + ".FileChange = #" + Strings.Format(FileChange, "dd/MM/yyyy") + "#; ";
			}

			// Adds a second statement for the TransactionDate field's date. It selects account
			// class, client code, the expected margin columns, PMVAR with nulls read as 0 through
			// Nz, and the position value rounded to whole units with nulls as 0.
			SQL = SQL + "Select " + Top_Clause + " " + this.AccClass_DataBase_FieldName + ", " + this.ClientCode_DataBase_FieldName + " , " + Conversions.ToString(Interaction.IIf(this.InclMvmNSEF, this.ExpectedMarginMvmNSEFParam, this.ExpectedMarginParam)) + this.ExpectedMarginParam + "," + this.ExpectedMarginPNLParam + ", Nz(" + this.PMVARParam + ", 0), " + this.ExpectedMarginPNLParam + PMVARParam + ", Round(Iif(IsNull(" + this.PositionValueParam + "), 0, " + PositionValueParam + "), 0)  " + " as ['" + this.PositionValueParam + "] From MarginShortfall" + " " + "Where TransactionDate = #" + Strings.Format(TransactionDate, "dd/MM/yyyy") + "# And" + " ";

			// The ratio column is Sum(PositionValue) / Sum(ExpectedMargin) rounded to 2 places,
			// and NULL when either sum is 0, which avoids dividing by zero: 500 / 2000 gives 0.25.
			// The Insert that follows lists the target columns and reads nullable source columns
			// as 0 through IIf(IsNull(...)).
			SQL = SQL + "Isnull(Sum(PositionValue),0) AS [" + PositionValueParam + "]," + " "
				+ "Iif(Sum(IIf(IsNull(" + PositionValueParam + "), 0, " + PositionValueParam + ")) <> 0,Iif(Sum(IIf(IsNull(" + this.ExpectedMarginParam + "), 0, " + this.ExpectedMarginParam + ")) <> 0, Round(Sum(" + PositionValueParam + ")/Sum(" + this.ExpectedMarginParam + "), 2),  NULL), NULL) AS [" + PositionValuesPnl_MarPcnt_To_TotSum_Param + "] From MarginShortfall" + " "
				+ "Where TransactionDate = #" + Strings.Format(TransactionDate, "dd/MM/yyyy") + "# Group By FileName)" + "));"
				+ "Insert Into MarginShortfall" + " (" + "TransactionDate," + " SequenceNo," + " ClientCode," + " BuyCallAmt," + " BuyPutAmt," + " SellCallAmt," + " SellPutAmt," + " NetValueLong," + " NetValueShort," + " PremiumAmtLong," + " PremiumAmtShort,"
				+ "Family," + "GroupID, " + "SessionShortName," + "Settlement," + "SettlementPayIn," + "UserId," + "CollateralType," + "DefModFlag," + "ClientType," + "ClientLimit," + "IntLimit," + "ClientAccessMargin," + "IntAccessMargin," + "TotalCollateralMargin," + "UncollateralizedExposure," + "CashCollateral," + "NonCashCollateral," + "LongCollateral," + "ShortCollateral," + "NetCollateral," + "ExclLongCollateral," + "ExclShortCollateral," + "ExclNetCollateral," + "ADM,"
				+ "IIf(IsNull(IM), 0, IM) As InitialMargin," + "IIf(IsNull(ELM), 0, ELM) As ExposureMargin," + "IIf(IsNull(ExcMarMar), 0, ExcMarMar) As ExtremeMarketMargin," + "IIf(IsNull(MTML), 0, MTML) As MarktoMarketMargin," + "IIf(IsNull(MTMLP), 0, MTMLP) As PNL";

			// Peak margin adds peak, transfer-in and transfer-out versions of each margin
			// component, each with null read as 0.
			if ((PeakMargin))
			{
				SQL = SQL + ", IIf(IsNull(PMVAR), 0, PMVAR) As PeakMargin"
					+ ", IIf(IsNull(IMPeak), 0, IMPeak) As PeakIM"
					+ ", IIf(IsNull(ELMPeak), 0, ELMPeak) As PeakELM"
					+ ", IIf(IsNull(ExcMarMarPeak), 0, ExcMarMarPeak) As PeakExtremeMarketMargin"
					+ ", IIf(IsNull(MTMLPeak), 0, MTMLPeak) As PeakMarktoMarketMargin"
					+ ", IIf(IsNull(MTMLPPeak), 0, MTMLPPeak) As PeakPNL"
					+ ", IIf(IsNull(IM_TI), 0, IM_TI) As InitialMargin_TransferIn"
					+ ", IIf(IsNull(ELM_TI), 0, ELM_TI) As ExposureMargin_TransferIn"
					+ ", IIf(IsNull(ExcMarMar_TI), 0, ExcMarMar_TI) As ExtremeMarketMargin_TransferIn"
					+ ", IIf(IsNull(MTML_TI), 0, MTML_TI) As MarktoMarketMargin_TransferIn"
					+ ", IIf(IsNull(MTMLP_TI), 0, MTMLP_TI) As PNL_TransferIn"
					+ ", IIf(IsNull(IMPeak_TI), 0, IMPeak_TI) As PeakIM_TransferIn"
					+ ", IIf(IsNull(ELMPeak_TI), 0, ELMPeak_TI) As PeakELM_TransferIn"
					+ ", IIf(IsNull(ExcMarMarPeak_TI), 0, ExcMarMarPeak_TI) As PeakExtremeMarketMargin_TransferIn"
					+ ", IIf(IsNull(MTMLPeak_TI), 0, MTMLPeak_TI) As PeakMarktoMarketMargin_TransferIn"
					+ ", IIf(IsNull(MTMLPPeak_TI), 0, MTMLPPeak_TI) As PeakPNL_TransferIn"
					+ ", IIf(IsNull(IM_TO), 0, IM_TO) As InitialMargin_TransferOut"
					+ ", IIf(IsNull(ELM_TO), 0, ELM_TO) As ExposureMargin_TransferOut"
					+ ", IIf(IsNull(ExcMarMar_TO), 0, ExcMarMar_TO) As ExtremeMarketMargin_TransferOut"
					+ ", IIf(IsNull(MTML_TO), 0, MTML_TO) As MarktoMarketMargin_TransferOut"
					+ ", IIf(IsNull(MTMLP_TO), 0, MTMLP_TO) As PNL_TransferOut"
					+ ", IIf(IsNull(IMPeak_TO), 0, IMPeak_TO) As PeakIM_TransferOut"
					+ ", IIf(IsNull(ELMPeak_TO), 0, ELMPeak_TO) As PeakELM_TransferOut"
					+ ", IIf(IsNull(ExcMarMarPeak_TO), 0, ExcMarMarPeak_TO) As PeakExtremeMarketMargin_TransferOut"
					+ ", IIf(IsNull(MTMLPeak_TO), 0, MTMLPeak_TO) As PeakMarktoMarketMargin_TransferOut"
					+ ", IIf(IsNull(MTMLPPeak_TO), 0, MTMLPPeak_TO) As PeakPNL_TransferOut";
			}


			// The PremiumExposureMargin column is included only for the exposure option.
			SQL = SQL + ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin) ? ", IIf(IsNull(EPM), 0, Iif(IsNull(PMVAR),0,PMVAR)) As PremiumExposureMargin" : "") + ", IIf(IsNull(PPM), 0, PPM) As PremiumMargin, IIf(IsNull(PNL), 0, PNL) As PremiumMarginPNL, " + "IIf(IsNull(" + this.ExpectedMarginPNLParam + PMVARParam + "), 0, " + PMVARParam + ") As " + PMVARParam + ",";

			if ((InclMvmNSEF))
			{
				// Each offset or debit figure is the smaller of the amount and the expected
				// margin, and 0 when the amount is null. With expected margin 1000, an
				// Exp_Credit_Amt of 1500 gives 1000 and one of 600 gives 600. This NSEF variant
				// compares against the MvmNSEF expected margin.
				SQL = SQL + " IIf(IsNull(" + ExpectedMarginMvmNSEFParam + "), 0, " + NSEFMarginParam + ") As NSEFMargin,"
					+ " IIf(IsNull(Exp_Credit_Amt), 0, iif(" + ExpectedMarginMvmNSEFParam + " >= Exp_Credit_Amt, Exp_Credit_Amt, " + ExpectedMarginMvmNSEFParam + ")) As ExpectedOffsetMargin,"
					+ " IIf(IsNull(Post_Credit_Amt), 0, iif(" + ExpectedMarginMvmNSEFParam + " >= Post_Credit_Amt, Post_Credit_Amt, " + ExpectedMarginMvmNSEFParam + ")) As ExpectedPostOffsetMargin,"
					+ " IIf(IsNull(Exp_Debit_Amt), 0, iif(" + ExpectedMarginMvmNSEFParam + " >= Exp_Debit_Amt, Exp_Debit_Amt, " + ExpectedMarginMvmNSEFParam + ")) As ExpectedDebitMargin, "
					+ " IIf(IsNull(Exp_Debit_Amt), 0, iif(" + ExpectedMarginMvmNSEFParam + " >= Exp_Debit_Amt, Exp_Debit_Amt, " + ExpectedMarginMvmNSEFParam + ")) As ExpectedPostDebitMargin, ";
			}

			else
			{
				SQL = SQL + " IIf(IsNull(NSEFMargin), 0, NSEFMargin) As NSEFMargin, "
					+ " IIf(IsNull(Exp_Credit_Amt), 0, iif(" + this.ExpectedMarginParam + " >= Exp_Credit_Amt, Exp_Credit_Amt, " + this.ExpectedMarginParam + ")) As ExpectedOffsetMargin,"
					+ " IIf(IsNull(Post_Credit_Amt), 0, iif(" + this.ExpectedMarginParam + " >= Post_Credit_Amt, Post_Credit_Amt, " + this.ExpectedMarginParam + ")) As ExpectedPostOffsetMargin,"
					+ " IIf(IsNull(Exp_Debit_Amt), 0, iif(" + this.ExpectedMarginParam + " >= Exp_Debit_Amt, Exp_Debit_Amt, " + this.ExpectedMarginParam + ")) As ExpectedDebitMargin, "
					+ " IIf(IsNull(Exp_Debit_Amt), 0, iif(" + this.ExpectedMarginParam + " >= Exp_Debit_Amt, Exp_Debit_Amt, " + this.ExpectedMarginParam + ")) As ExpectedPostDebitMargin, ";
			}


			// Closing select, filtered by the TransactionDate and SequenceNo fields. The exposure
			// option returns expected and premium columns under the PremiumExposureMarginAdd
			// names; the other options also return the MvmNSEF and PNL-PMVAR variants.
			if ((ShowSpan_PremiumValue == CONST_PremiumExposureMargin))
			{
				if ((InclMvmNSEF))
				{
					SQL = SQL + " IIf(IsNull(" + this.ExpectedMarginMvmNSEFParam + "), 0, " + this.ExpectedMarginMvmNSEFParam + ") AS ExpectedMargin," + " IIf(IsNull(" + PMVARParam + "), 0, " + this.PMVARParam + ") As " + this.PMVARParam + ", " + " IIf(IsNull(" + ExpectedMarginPNLParam + PMVARParam + "), 0, " + ExpectedMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + ") AS ExpectedMarginPNLPMVAR" + ", IIf(IsNull(" + PremiumMarginMvmNSEFParam + "), 0, " + PremiumMarginMvmNSEFParam + ") AS PremiumExposureMarginAddP, " + "IIf(IsNull(" + PremiumMarginPNLParam + PMVARParam + "), 0, " + PremiumMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + ") AS PremiumExposureMarginAddPPNL " + ", IIf(IsNull(" + Exp_Credit_Amt_Long_Param + "), 0, " + Exp_Credit_Amt_Long_Param + ") As " + Exp_Credit_Amt_Long_Param + ", " + " IIf(IsNull(" + Exp_Credit_Amt_Short_Param + "), 0, " + Exp_Credit_Amt_Short_Param + ") As " + Exp_Credit_Amt_Short_Param + " From MarginShortfall " + " Where TransactionDate = #" + Strings.Format(this.TransactionDate, "dd/MM/yyyy") + "# And" + " SequenceNo = " + this.SequenceNo + " ;";
				}

				else
				{
					SQL = SQL + " IIf(IsNull(" + this.ExpectedMarginParam + "), 0, " + this.ExpectedMarginParam + ") AS ExpectedMargin," + " IIf(IsNull(" + PMVARParam + "), 0, " + this.PMVARParam + ") As " + this.PMVARParam + ", " + " IIf(IsNull(" + ExpectedMarginPNLParam + PMVARParam + "), 0, " + ExpectedMarginPNLParam + PMVARParam + ") AS ExpectedMarginPNLPMVAR" + ", IIf(IsNull(" + PremiumMarginParam + "), 0, " + PremiumMarginParam + ") AS PremiumExposureMarginAddP, " + "IIf(IsNull(" + PremiumMarginPNLParam + PMVARParam + "), 0, " + PremiumMarginPNLParam + PMVARParam + ") AS PremiumExposureMarginAddPPNL " + ", IIf(IsNull(" + Exp_Credit_Amt_Long_Param + "), 0, " + Exp_Credit_Amt_Long_Param + ") As " + Exp_Credit_Amt_Long_Param + ", " + " IIf(IsNull(" + Exp_Credit_Amt_Short_Param + "), 0, " + Exp_Credit_Amt_Short_Param + ") As " + Exp_Credit_Amt_Short_Param + " From MarginShortfall " + " Where TransactionDate = #" + Strings.Format(this.TransactionDate, "dd/MM/yyyy") + "# And" + " SequenceNo = " + this.SequenceNo + " ;";
				}
			}

			else if ((InclMvmNSEF))
			{
				SQL = SQL + " IIf(IsNull(" + ExpectedMarginParam + "), 0, " + ExpectedMarginParam + ") AS ExpectedMargin," + " IIf(IsNull(" + PMVARParam + "), 0, " + PMVARParam + ") As " + PMVARParam + ", " + " IIf(IsNull(" + ExpectedMarginPNLParam + PMVARParam + "), 0, " + ExpectedMarginPNLParam + PMVARParam + ") AS ExpectedMarginPNLPMVAR" + ", IIf(IsNull(" + ExpectedMarginMvmNSEFParam + "), 0, " + ExpectedMarginMvmNSEFParam + ") AS ExpectedMarginMvmNSEF" + ", IIf(IsNull(" + this.ExpectedMarginPNLParam + "PMVAR_" + this.NSEFMarginParam + "), 0, " + ExpectedMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + ") AS ExpectedMarginPNLPMVAR_NSEF" + ", IIf(IsNull(" + ExpectedMargin_MvmNSEFParam + "), 0, " + ExpectedMargin_MvmNSEFParam + ") As ExpectedMargin_MvmNSEF"
					+ ", IIf(IsNull(NSEFMargin), 0, NSEFMargin) As NSEFMargin, IIf(IsNull(Exp_Credit_Amt), 0, iif(" + ExpectedMarginMvmNSEFParam + " >= Exp_Credit_Amt, Exp_Credit_Amt, " + ExpectedMarginMvmNSEFParam + ")) As ExpectedOffsetMargin, IIf(IsNull(Post_Credit_Amt), 0, iif(" + ExpectedMarginMvmNSEFParam + " >= Post_Credit_Amt, Post_Credit_Amt, " + ExpectedMarginMvmNSEFParam + ")) As ExpectedPostOffsetMargin, IIf(IsNull(Exp_Debit_Amt), 0, iif(" + ExpectedMarginMvmNSEFParam + " >= Exp_Debit_Amt, Exp_Debit_Amt, " + ExpectedMarginMvmNSEFParam + ")) As ExpectedDebitMargin, IIf(IsNull(Post_Debit_Amt), 0, iif(" + ExpectedMarginMvmNSEFParam + " >= Post_Debit_Amt, Post_Debit_Amt, " + ExpectedMarginMvmNSEFParam + ")) As ExpectedPostDebitMargin, IIf(IsNull(" + PremiumMarginParam + "), 0, " + PremiumMarginParam + ") AS PremiumExposureMarginAddP, "
					+ "IIf(IsNull(" + PremiumMarginPNLParam + "), 0, " + PremiumMarginPNLParam + ") AS PremiumExposureMarginAddPPNL" + ", IIf(IsNull(" + PremiumMarginPNLParam + PMVARParam + "), 0, " + PremiumMarginPNLParam + PMVARParam + ") AS PremiumExposureMarginAddPPNLPMVAR" + ", IIf(IsNull(" + PremiumMarginPNLParam + "PMVAR_" + this.NSEFMarginParam + "), 0, " + PremiumMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + ") AS PremiumExposureMarginAddPPNLPMVAR_NSEF" + ", IIf(IsNull(" + this.PremiumMarginMvmNSEFParam + "), 0, " + PremiumMarginMvmNSEFParam + ") AS PremiumExposureMarginAddPMvmNSEF" + ", IIf(IsNull(" + this.Exp_Credit_Amt_Long_Param + "), 0, " + Exp_Credit_Amt_Long_Param + ") As " + Exp_Credit_Amt_Long_Param + ", " + " IIf(IsNull(" + this.Exp_Credit_Amt_Short_Param + "), 0, " + Exp_Credit_Amt_Short_Param + ") As " + Exp_Credit_Amt_Short_Param + " From MarginShortfall " + " Where TransactionDate = #" + Strings.Format(this.TransactionDate, "dd/MM/yyyy") + "# And" + " SequenceNo = " + this.SequenceNo + " ;";
			}

			else
			{
				// Without InclMvmNSEF, the two NSEF expected-margin columns are constant 0.
				SQL = SQL + " IIf(IsNull(" + this.ExpectedMarginParam + "), 0, " + this.ExpectedMarginParam + ") AS ExpectedMargin," + " IIf(IsNull(" + this.PMVARParam + "), 0, " + this.PMVARParam + ") As " + this.PMVARParam + ", " + " IIf(IsNull(" + ExpectedMarginPNLParam + PMVARParam + "), 0, " + ExpectedMarginPNLParam + PMVARParam + ") AS ExpectedMarginPNLPMVAR" + ", 0 As ExpectedMarginMvmNSEF" + ", 0 As ExpectedMarginPNLPMVAR_NSEF" + ", IIf(IsNull(" + this.ExpectedMargin_MvmNSEFParam + "), 0, " + ExpectedMargin_MvmNSEFParam + ") As ExpectedMargin_MvmNSEF"
					+ ", IIf(IsNull(NSEFMargin), 0, NSEFMargin) As NSEFMargin, IIf(IsNull(Exp_Credit_Amt), 0, iif(" + this.ExpectedMarginParam + " >= Exp_Credit_Amt, Exp_Credit_Amt, " + this.ExpectedMarginParam + ")) As ExpectedOffsetMargin, IIf(IsNull(Post_Credit_Amt), 0, iif(" + this.ExpectedMarginParam + " >= Post_Credit_Amt, Post_Credit_Amt, " + this.ExpectedMarginParam + ")) As ExpectedPostOffsetMargin, IIf(IsNull(Exp_Debit_Amt), 0, iif(" + this.ExpectedMarginParam + " >= Exp_Debit_Amt, Exp_Debit_Amt, " + this.ExpectedMarginParam + ")) As ExpectedDebitMargin, IIf(IsNull(Post_Debit_Amt), 0, iif(" + this.ExpectedMarginParam + " >= Post_Debit_Amt, Post_Debit_Amt, " + this.ExpectedMarginParam + ")) As ExpectedPostDebitMargin, IIf(IsNull(" + PremiumMarginParam + "), 0, " + PremiumMarginParam + ") AS PremiumExposureMarginAddP, "
					+ "IIf(IsNull(" + PremiumMarginPNLParam + "), 0, " + PremiumMarginPNLParam + ") AS PremiumExposureMarginAddPPNL" + ", IIf(IsNull(" + PremiumMarginPNLParam + PMVARParam + "), 0, " + PremiumMarginPNLParam + PMVARParam + ") AS PremiumExposureMarginAddPPNLPMVAR" + ", IIf(IsNull(" + this.PremiumMarginPNLParam + "PMVAR_" + this.NSEFMarginParam + "), 0, " + PremiumMarginPNLParam + PMVARParam + "_" + this.NSEFMarginParam + ") AS PremiumExposureMarginAddPPNLPMVAR_NSEF" + ", IIf(IsNull(" + this.PremiumMarginMvmNSEFParam + "), 0, " + PremiumMarginMvmNSEFParam + ") AS PremiumExposureMarginAddPMvmNSEF" + ", IIf(IsNull(" + this.Exp_Credit_Amt_Long_Param + "), 0, " + Exp_Credit_Amt_Long_Param + ") As " + Exp_Credit_Amt_Long_Param + ", " + " IIf(IsNull(" + this.Exp_Credit_Amt_Short_Param + "), 0, " + Exp_Credit_Amt_Short_Param + ") As " + Exp_Credit_Amt_Short_Param + " From MarginShortfall " + " Where TransactionDate = #" + Strings.Format(this.TransactionDate, "dd/MM/yyyy") + "# And" + " SequenceNo = " + this.SequenceNo + " ;";
			}

			// Runs the whole batch; errors come back in ErrorText by reference rather than as an
			// exception.
			PrevDT = this.UpdateDataTableWithTrade(PrevDT, SQL, this.LoginId, this.Password, this.strDataBasePath, ref ErrorText);

			// Only an error-free load replaces ExcelDT, so a failed load leaves ExcelDT as it was.
			if (Conversions.ToString(ErrorText).Trim() != "")
			{
				this.SpanError = ErrorText;
			}
			else
			{
				this.ExcelDT = PrevDT;
			}
		}
		catch (Exception ex)
		{
			Logger.LogError(ex);
			// The exception text goes into SpanError, which MarginShortfallPrev reports under its
			// "Span Values updated failed" heading.
			this.SpanError = ex.Message;
		}
	}
    }
}
