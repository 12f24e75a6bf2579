/*
 * Fetches a ledger position table for a list of client IDs in two round trips through the
 * inherited DataTransferServices. After validation, a first request carrying only the opening root
 * tag is sent, and the TIME_LIMIT_CROSSED_DT value in its second row decides whether a time-limit
 * block joins the full request. The full request lists each client ID with the conversion, date,
 * branch and computer details, and its table is returned. Every failure returns null and leaves
 * the reason in ClientLedgerPositionErrorMessage.
 */
using System;
using System.Net.Security;
using System.Security;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace SelleZaDll.Apex.SelleZa.Dll
{
	public class ClientLedgerPosition : ApexClass
	{
		/// <summary>
		/// Empty after a successful call; otherwise holds the validation message, the server error
		/// text or the formatted exception.
		/// </summary>
		public string ClientLedgerPositionErrorMessage;
		private string LoginId;
		private string Password;
		private string DataString;
		private DateTime TransactionDate;
		private string LocalOutPutDirectory;
		private int ConvertTo;
		public ClientLedgerPosition() : base()
		{
			this.ClientLedgerPositionErrorMessage = string.Empty;
		}
		public DataTable ClientLedgerPosiotion(string LoginId, string Password, string DataString, DateTime TransactionDate, int ConvertTo, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ComputerName)
		{
			DataTable ClientLedgerPosiotion = default;
			string[] DataList;
			string XmlString;
			int I;
			int LastIndex;
			XmlString = string.Empty;
			this.ConvertTo = ConvertTo;
			try
			{
				this.ClientLedgerPositionErrorMessage = "";
				this.LoginId = LoginId;
				this.Password = Password;
				// The stored copy has the ChrW(155) separators removed, so "A1", separator, "B2"
				// is kept as "A1B2" and passed that way as the data argument; validation and
				// splitting below still use the original parameter.
				this.DataString = DataString.Replace(Conversions.ToString(Strings.ChrW(155)), "");
				this.LocalOutPutDirectory = LocalOutPutDirectory;
				this.TransactionDate = TransactionDate;
				DataTable dbt;
				
				// LoginAndDataValidate returns true when the input fails validation, so true means
				// abort.
				if (this.LoginAndDataValidate(this.LoginId, this.Password, DataString, this.LocalOutPutDirectory, CalledFrom, BranchCode, ComputerName) == true)
				{
					ClientLedgerPosiotion = null;
					this.ClientLedgerPositionErrorMessage = this.errorMessage;
					return default;
				}

				// Limit -1 keeps every piece, so "A1", separator, "B2" yields two IDs, each
				// becoming one CLIENT element.
				DataList = Strings.Split(DataString, Conversions.ToString(Strings.ChrW(155)), -1, 0);
				XmlString = "";
				XmlString = XmlString + "<CLIENTS_LEDGER_POS>";
				string strServerError = string.Empty;
				dbt = this.DataTransferServices(XmlString, this.LoginId, this.Password, this.DataString, ref strServerError);
				// Any "Y" anywhere in the returned error text counts as a server error.
				if (Strings.InStr(strServerError, "Y", 0) != 0)
				{
					this.ClientLedgerPositionErrorMessage = strServerError;
					ClientLedgerPosiotion = null;
					return default;
				}
				bool SWTD = false;
				// Rows[1] is the second row, so at least two rows are needed before reading it;
				// the value is compared to 1 as an object.
				if (dbt.Rows.Count > 1)
				{
					if (Operators.ConditionalCompareObjectEqual(dbt.Rows[1]["TIME_LIMIT_CROSSED_DT"], 1, false))
						SWTD = true;
				}
				XmlString = "";
				XmlString = XmlString + "<CLIENTS_LEDGER_POS>";
				XmlString = XmlString + " <CONVERTTO text =\"" + Conversions.ToString(this.ConvertTo) + "\" />";
				XmlString = XmlString + " <CLIENTDETAILS text =\"" + StringType.FromDate(this.TransactionDate) + "\" />";
				// CALLEDFROM is always DESKTOP here; the CalledFrom argument only reaches
				// validation.
				XmlString = XmlString + " <CALLEDFROM text =\"DESKTOP\" />";
				// Escaping keeps the attribute well formed when the value holds quotes, ampersands
				// or angle brackets.
				XmlString = XmlString + " <BRANCH text =\"" + SecurityElement.Escape(BranchCode) + "\" />";
				XmlString = XmlString + " <COMPUTERNAME text =\"" + SecurityElement.Escape(ComputerName) + "\" />";
				LastIndex = DataList.Length - 1;
				for (I = 0; I <= LastIndex; I++)
				{
					XmlString = XmlString + "<CLIENT>";
					XmlString = XmlString + " <ID text =\"" + SecurityElement.Escape(Strings.Trim(DataList[I])) + "\" />";
					XmlString = XmlString + "</CLIENT>";
				}
				if (SWTD)
				{
					XmlString = XmlString + "<SWOOSH_TIMELIMIT> ";
					XmlString = XmlString + "   <SWTD text =\"" + StringType.FromDate(this.TransactionDate) + "\" />";
					XmlString = XmlString + "</SWOOSH_TIMELIMIT>";
				}
				XmlString = XmlString + "</CLIENTS_LEDGER_POS>";
				// This result replaces the first call's table and is what the method returns.
				dbt = this.DataTransferServices(XmlString, this.LoginId, this.Password, this.DataString, ref strServerError);
				if (Strings.InStr(strServerError, "Y", 0) != 0)
				{
					this.ClientLedgerPositionErrorMessage = strServerError;
					ClientLedgerPosiotion = null;
					return default;
				}
				ClientLedgerPosiotion = dbt;
				return ClientLedgerPosiotion;
			}
			catch (Exception ex)
			{
				// Any exception, such as a null DataString or a missing TIME_LIMIT_CROSSED_DT
				// column, lands here, and the method returns null.
				ProjectData.SetProjectError(ex);
				Exception ex0 = ex;
				this.ClientLedgerPositionErrorMessage = Core.ExceptionMessageFormatter.Format(ex0);
				ClientLedgerPosiotion = null;
				ProjectData.ClearProjectError();
			}
			return ClientLedgerPosiotion;
		}
	}
}
