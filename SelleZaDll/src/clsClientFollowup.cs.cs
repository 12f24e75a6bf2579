/*
 * Builds a client follow-up table: after a login and data check, it formats report options into a
 * request for BuildFollowupMessage, then shapes accountTable by keying it and adding columns whose
 * values come from DataTable expressions picked by the caller's flags. A null return means
 * failure, and ClientFollowupErrorMessage then holds the reason. The inherited errorMessage and
 * the private errorDetails carry failures from the validation and build steps back into this
 * method.
 */
using System;
using System.Data;
using System.IO;

namespace SelleZaDll.Apex.SelleZa.Dll
{
	public sealed partial class clsClientFollowup : ApexClass
	{
		public string ClientFollowupErrorMessage = string.Empty;
		public string ClientFollowupSquqreOffErrorMessage = string.Empty;
		public DataTable ClientFollowupZoom = new DataTable();
		private string loginId;
		private string password;
		private string decodedData;
		private DataTable accountTable = new DataTable();
		private string outputDirectory;
		private string errorDetails = string.Empty;
		private int convertTo;

		public DataTable ClientFollowup(string LoginId, string Password, string DataString, string LocalOutPutDirectory, string CalledFrom, string BranchCode, bool IgnoreFO, bool InclFOMTMInND, bool IncludeTodaysCr, bool IgnoreHairCut, string ComputerName, bool IncludeSpanOnNetDebit, decimal SQOFFPrecentage, bool OnlyTraded, decimal OutShortPenalty, int Convertto)
		{
			this.loginId = LoginId;
			this.password = Password;
			// The fifth piece of DataString, stripped of folder and extension, becomes
			// decodedData. This runs before the try block, so a DataString with fewer than five
			// pieces throws to the caller instead of returning null.
			string[] pPath = DataString.Split("".ToCharArray());
			this.decodedData = Path.GetFileNameWithoutExtension(pPath[4]);
			this.outputDirectory = LocalOutPutDirectory;
			this.convertTo = Convertto;
			try {
				// A true result here means the login and data check refused the call, so its
				// message is returned and no table.
				if (this.LoginAndDataValidate(this.loginId, this.password, DataString, this.outputDirectory, CalledFrom, BranchCode, ComputerName)) {
					this.ClientFollowupErrorMessage = this.errorMessage;
					return null;
				}
				string strRptName = Core.ResourceStrings.GetString(60786);
				// Seven slots are made but only indexes 1 to 5 are filled, so indexes 0 and 6
				// reach the format call as null.
				object[] ReportPara = new object[6 + 1];
				ReportPara[1] = IgnoreFO;
				ReportPara[2] = IncludeTodaysCr;
				ReportPara[3] = IgnoreHairCut;
				ReportPara[4] = OnlyTraded;
				ReportPara[5] = OutShortPenalty;
				string ClientFollowupInput = string.Format(strRptName, ReportPara);
				this.BuildFollowupMessage(ClientFollowupInput);
				// The message is reset and then takes any errorDetails text. Because of the Trim,
				// text that is only whitespace counts as no error.
				this.ClientFollowupErrorMessage = string.Empty;
				this.ClientFollowupErrorMessage += this.errorDetails;
				if (this.ClientFollowupErrorMessage.Trim() != string.Empty) {
					return null;
				}
				// The key column is looked up, not added, so accountTable must already hold it at
				// this point.
				this.accountTable.PrimaryKey = new DataColumn[] { this.accountTable.Columns[Core.ResourceStrings.GetString(549)] };
				this.accountTable.Columns.Add(Core.ResourceStrings.GetString(627), typeof(string));
				this.accountTable.Columns.Add(Core.ResourceStrings.GetString(646), typeof(decimal));
				this.accountTable.Columns.Add(Core.ResourceStrings.GetString(60825), typeof(decimal));
				this.accountTable.Columns.Add(Core.ResourceStrings.GetString(60842), typeof(decimal));
				this.accountTable.Columns.Add(Core.ResourceStrings.GetString(60877), typeof(decimal));
				this.accountTable.Columns.Add(Core.ResourceStrings.GetString(60896), typeof(decimal));
				this.accountTable.Columns.Add(Core.ResourceStrings.GetString(60919), typeof(decimal));
				this.accountTable.Columns.Add(Core.ResourceStrings.GetString(60948), typeof(decimal));

				// Expressions are set only after every column exists, because DataTable checks the
				// columns an expression names when it is assigned.
				this.accountTable.Columns[Core.ResourceStrings.GetString(646)].DefaultValue = 0;
				this.accountTable.Columns[Core.ResourceStrings.GetString(627)].DefaultValue = 0;
				this.accountTable.Columns[Core.ResourceStrings.GetString(60825)].DefaultValue = 0;
				this.accountTable.Columns[Core.ResourceStrings.GetString(60842)].DefaultValue = 0;
				this.accountTable.Columns[Core.ResourceStrings.GetString(60877)].DefaultValue = 0;
				this.accountTable.Columns[Core.ResourceStrings.GetString(60896)].DefaultValue = 0;
				this.accountTable.Columns[Core.ResourceStrings.GetString(60919)].DefaultValue = 0;
				this.accountTable.Columns[Core.ResourceStrings.GetString(60948)].DefaultValue = 0;

				// Two flags pick one of four expressions for this column. For example,
				// InclFOMTMInND true with IncludeSpanOnNetDebit false uses string 718, and both
				// false uses string 832.
				if(InclFOMTMInND){
					if (IncludeSpanOnNetDebit) {
						this.accountTable.Columns[Core.ResourceStrings.GetString(646)].Expression = Core.ResourceStrings.GetString(60985);
					} else {
						this.accountTable.Columns[Core.ResourceStrings.GetString(646)].Expression = Core.ResourceStrings.GetString(718);
					}
				} else {
					if (IncludeSpanOnNetDebit) {
						this.accountTable.Columns[Core.ResourceStrings.GetString(646)].Expression = Core.ResourceStrings.GetString(61058);
					} else {
						this.accountTable.Columns[Core.ResourceStrings.GetString(646)].Expression = Core.ResourceStrings.GetString(832);
					}
				}

				// Squre off 
				if (SQOFFPrecentage > 0) {
					// A positive percentage such as 20 becomes the first format argument of the
					// template. Zero or a negative value uses a fixed expression instead.
					string strSQOFFPrecentage = string.Format(Core.ResourceStrings.GetString(61161), SQOFFPrecentage);
					this.accountTable.Columns[Core.ResourceStrings.GetString(60896)].Expression = strSQOFFPrecentage;
				} else {
					this.accountTable.Columns[Core.ResourceStrings.GetString(60896)].Expression = Core.ResourceStrings.GetString(61645);
				}
				this.accountTable.Columns[Core.ResourceStrings.GetString(60948)].Expression = Core.ResourceStrings.GetString(61867);
				this.accountTable.Columns[Core.ResourceStrings.GetString(60825)].Expression = Core.ResourceStrings.GetString(61986);
				this.accountTable.Columns[Core.ResourceStrings.GetString(60842)].Expression = Core.ResourceStrings.GetString(62085);
				this.accountTable.Columns[Core.ResourceStrings.GetString(60919)].Expression = Core.ResourceStrings.GetString(62190);
				this.accountTable.Columns[Core.ResourceStrings.GetString(627)].Expression = Core.ResourceStrings.GetString(62307);
				this.accountTable.Columns[Core.ResourceStrings.GetString(60877)].Expression = Core.ResourceStrings.GetString(62553);
				// On success the message is set to fixed text rather than cleared, so callers
				// should test the returned table for null.
				this.ClientFollowupErrorMessage = Core.ResourceStrings.GetString(1031);
				return this.accountTable;

			} catch (Exception ex) {
				// Any exception becomes a message built from its text, another resource text and
				// the local time, and the method returns null.
				this.ClientFollowupErrorMessage = string.Format(Core.ResourceStrings.GetString(63139), ex.Message, Core.ResourceStrings.GetString(35170), DateTime.Now);
				return null;
			}
		} // function
	} // class
}
