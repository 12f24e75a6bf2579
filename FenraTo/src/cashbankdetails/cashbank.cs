/*
 * Reads cash and bank voucher data from Oracle for the firm and financial year held on the shared
 * ldclasslibrary object: one voucher as a head-and-body DataSet, a single amount for a cash/bank
 * code, and a filtered summary table in one of four layouts. Each public method needs
 * loVelmera.gcConn already open and refuses a 32-bit process on a 64-bit system. Each builds its
 * SQL as text, writing the firm number and year into it and binding most caller values by name,
 * and fills through an adapter stored back on loVelmera.moDataadapter. Outcomes are reported in
 * loVelmera.gcErrormessage; an exception is logged through WriteToErrorLog, closes gcConn and
 * yields null or 0. showcash and getCashbanksummary close gcConn after their queries, so a caller
 * must reopen it before the next call, while getCashbankrecpayzoom leaves it open on success.
 */
namespace cashbankdetails
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Linq;

	using Microsoft.VisualBasic;
	using System.Text.RegularExpressions;
	using Oracle.ManagedDataAccess.Client;
	
	using Velmera;
	
	/// <summary>
	/// Holds no state of its own; every method works only through the ldclasslibrary instance
	/// passed to it, which carries the connection, firm, year and branch settings.
	/// </summary>
	public class cashbank
	{
		public cashbank()
		{
		}
	
		/// <summary>
		/// Turns list text such as ('Z1','Z2') into a bind-variable list and adds one
		/// OracleParameter per item to loParameters. With tcPrefix "zonefilter" that input returns
		/// "(:zonefilter0,:zonefilter1)" and adds zonefilter0 = Z1 and zonefilter1 = Z2. Names are
		/// the prefix plus the item index, so a prefix must not be used twice with the same list.
		/// </summary>
		private static string BuildInList(string tcList, string tcPrefix, List<OracleParameter> loParameters)
		{
			// Quotes are removed anywhere in the text, every leading '(' and trailing ')' is
			// trimmed, and items are split on commas and trimmed one by one below. An empty string
			// still splits into one empty item, giving "(:prefix0)" bound to an empty string; a
			// null tcList throws NullReferenceException here.
			string[] laValues = tcList.Replace(@"'", "").Trim().TrimStart('(').TrimEnd(')').Split(',');
			string lcList = "(";
			for (int lnPos = 0; lnPos < laValues.Length; lnPos++) {
				string lcName = tcPrefix + lnPos;
				// The comma goes before every item but the first, so no separator is left before
				// the closing parenthesis.
				if (lnPos > 0) {
					lcList += ",";
				}
				lcList += ":" + lcName;
				loParameters.Add(new OracleParameter(lcName, laValues[lnPos].Trim()));
			}
			return lcList + ")";
		}
	
		/// <summary>
		/// Rewrites an account code character by character against the key string, using the first
		/// character of tcColumntext only to choose where the lookup in the key starts; that first
		/// character is not part of the result. On any exception it logs, closes the shared
		/// connection and returns null instead of throwing.
		/// </summary>
		private string TakesEncrptText(string tcColumntext, int tnNoEncrpyt, ldclasslibrary loVelmera)
		{
			try
			{
				string lcKeyMatrix, lcAlphaSet;
				string lcTokenvalue = null;
				int lnSeperatorPostion;
				int lnStrCount, lnCount;
				string lnCurrentAlphabet1;
				int lnIndex;
				string lnAplhaDiaplay;
				
				lcKeyMatrix = "jtyqigkmvwzdreupbxhlcofsnaj";
				lcAlphaSet = "abcdefghijklmnopqrstuvwxyz";
				
				// InStr is 1-based and returns 0 when the character is not in the key. An empty
				// tcColumntext makes Substring(0, 1) throw, which ends in the catch with a null
				// result.
				lnSeperatorPostion = Strings.InStr(lcKeyMatrix, tcColumntext.Substring(0, 1), CompareMethod.Binary);
				lcKeyMatrix = lcKeyMatrix + lcKeyMatrix;
				// When the first character is not in the key, lnSeperatorPostion is 0, no cut is
				// made, and the lookups below read the doubled key from its start.
				if ((lnSeperatorPostion > 0)) {
					lcKeyMatrix = lcKeyMatrix.Substring(lnSeperatorPostion - 1, 59);
				}
				lcTokenvalue = "";
				
				// The loop covers positions 1 to Len - 1, that is every character after the first:
				// a four-character input reads positions 1, 2 and 3.
				lnStrCount = Strings.Len(tcColumntext) - 1;
				lnCount = 1;
				while (((lnCount <= lnStrCount))) {
					// Each character is upper-cased before the lookup, and InStr with
					// CompareMethod.Binary matches case exactly.
					lnCurrentAlphabet1 = Strings.UCase(tcColumntext.Substring(lnCount, 1));
					lnIndex = Strings.InStr(lcAlphaSet, lnCurrentAlphabet1, CompareMethod.Binary);
					// A nonzero lnIndex n selects the character at offset n - 1 of lcKeyMatrix; a
					// character with no match, such as a digit, is copied through unchanged.
					if ((lnIndex != 0)) {
						lnAplhaDiaplay = lcKeyMatrix.Substring(lnIndex - 1, 1);
					} else {
						lnAplhaDiaplay = lnCurrentAlphabet1;
					}
					lcTokenvalue += lnAplhaDiaplay;
					lnCount++;
				}
				
				// ProperCase lowers the text and then capitalises the first letter of each word,
				// so the returned code always comes back in that casing.
				lcTokenvalue= Strings.StrConv(lcTokenvalue, VbStrConv.ProperCase, 0);

				return lcTokenvalue;
			}
			catch (Exception ex)
			{
				int lnErrorline = 0;
				
				if ((Regex.IsMatch(ex.StackTrace, @":line") == true)) {
					if ((Regex.Match(ex.StackTrace, @":line").Index) > 0) {
						// Takes the digits after the first ":line " as the line number reported
						// in the error message.
						int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorline);
					}
				}
				
				loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine +"Function : " + System.Reflection.MethodBase.GetCurrentMethod().Name + ".ERROR AT LINE NUMBER : " + lnErrorline;
				
				// Any failure here closes the connection that callers share through loVelmera.
				if (loVelmera.gcConn.State == ConnectionState.Open) {
					loVelmera.gcConn.Close();
				}
				
				loVelmera.WriteToErrorLog("TakesEncrptText()", ex.StackTrace, loVelmera.gcErrormessage, "", "", "");
				// The caller receives only null here; the details are left in gcErrormessage and
				// the error log.
				return null;
			}
		}
		
		/// <summary>
		/// Loads one voucher as a DataSet with a 'head' table (firm, company, branch, address and
		/// tax details from txn_cashbankmaster) and a 'body' table (its voucher_details lines),
		/// both limited to the voucher number and loVelmera.gnFinancialyear. It returns null with
		/// gcErrormessage set when the connection is not open, when a 32-bit process runs on a
		/// 64-bit system, or when any step throws.
		/// </summary>
		public DataSet getCashbankrecpayzoom(string tcVoucherNo, ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon)
		{
			string lcSqlStatement = string.Empty;
			
			string lcMemberfilter, lcmemberJoin, lcFilter;
			string lcTablename;
			DataTable lodthead = new DataTable();
			DataTable lodtbody = new DataTable();
			DataSet lodsMain = new DataSet();
			int lnRowpos;
			OracleCommand loCommand;
			try {
				lcMemberfilter = string.Empty;
				lcmemberJoin = string.Empty;
				lcFilter = string.Empty;
				lcTablename = string.Empty;
				lodthead = new DataTable();
				lodtbody = new DataTable();
				lodsMain = new DataSet();
				//Connectivity check
				if (loVelmera.gcConn.State != ConnectionState.Open) {
					loVelmera.gcErrormessage = "Connecton Not Found!";
					return null;
				}
				if (Environment.Is64BitOperatingSystem) {
					if (!Environment.Is64BitProcess) {
						loVelmera.gcErrormessage = "Please Change Target Platform to x64 Architecture";
						if (loVelmera.gcConn.State == ConnectionState.Open) {
							loVelmera.gcConn.Close();
						}
						return null;
					}
				}

				// Both outcomes set TXN_CASHBANKMASTER, so every later lcTablename test takes its
				// TXN_CASHBANKMASTER branch. A voucher number shorter than two characters makes
				// Substring throw, and the method returns null through the catch.
				if (tcVoucherNo.Substring(0, 2) == "JN") {
					lcTablename = "TXN_CASHBANKMASTER";
				} else {
					lcTablename = "TXN_CASHBANKMASTER";
				}
				// These append gcFirmnumber to form per-firm table names: firm number 3 gives
				// wucustomer_firm3, WBACCOUNTS_FIRM3 and WDMEMBERSHIPINFO_FIRM3. The names are
				// appended to the statements exactly as built here.
				lcMemberfilter = lcMemberfilter + "wucustomer_firm" + loVelmera.gcFirmnumber + "";
				lcFilter = lcFilter + "WBACCOUNTS_FIRM" + loVelmera.gcFirmnumber + "";
				lcmemberJoin = lcmemberJoin + "WDMEMBERSHIPINFO_FIRM" + loVelmera.gcFirmnumber + "";

				//new format
				lcSqlStatement = " SELECT WS.VOUCHERNO as VOUCHERNO, WS.VOUCHERDATE as VOUCHERDATE, WS.FIRMNAME as FIRMNAME, WS.COMPANYNAME as COMPANYNAME  ";
				lcSqlStatement = lcSqlStatement + " ,WS.BRANCHNAME as BRANCHNAME, WS.BRANCHADDRESS as BRANCHADDRESS ,WS.FIRMADDRESS as FIRMADDRESS  ,WS.EMAILADDRESS as EMAILADDRESS  ";
				lcSqlStatement = lcSqlStatement + " ,WS.PHONENUMBER as PHONENUMBER ,WS.PANNUMBER as PANNUMBER  ,WS.GSTNUMBER as GSTNUMBER ";
				lcSqlStatement = lcSqlStatement + " ,WS.USERLEVEL as USERLEVEL ,WS.COMPANYGSTNNUMBER as COMPANYGSTNNUMBER  ,WS.COMPANYADDRESS as COMPANYADDRESS ,WS.COMPANYSTATE as COMPANYSTATE ";
				lcSqlStatement = lcSqlStatement + " ,WS.LOGO as LOGO,WS.STATENAME as STATENAME,WS.ACTIVATESTATECODE as ACTIVATESTATECODE,WS.STATECODE as STATECODE  , WS.PHOTO AS PHOTO, WS.COMPANYCODE as COMPANYCODE,WS.CITYNAME as CITYNAME";
				lcSqlStatement = lcSqlStatement + " ,WS.COUNTRYNAME as COUNTRYNAME,WS.CINNO as CINNO ,WS.BRANCHCODE as BRANCHCODE ";
				lcSqlStatement = lcSqlStatement + " from (  ";
				// The inner query reads the master row and its related rows; the outer select
				// passes the columns through under the aliases listed above.
				lcSqlStatement = lcSqlStatement + "Select c.voucherno as voucherno,c.voucherdate as voucherdate,e.companyabbr as firmname ,e.company as companyname ,b.branch as branchname ,b.print_address as branchaddress ,a.print_address as firmaddress ,d.email as emailaddress ,d.telephone as phonenumber ";
				lcSqlStatement = lcSqlStatement + " , d.pan as pannumber ,d.gstnnumber as gstnnumber,d.userlevel as userlevel,h.gst_no as companygstnnumber ";
				lcSqlStatement = lcSqlStatement + " ,h.address as companyaddress,h.state_name as companystate,e.logo as logo,d.state_name as statename,d.activatestatecode as activatestatecode,d.state_code as statecode,d.photo AS PHOTO";
				lcSqlStatement = lcSqlStatement + " ,d.firmname as companycode,c.namec as cityname,d.countryc as countryname,h.cinno as cinno ,b.branchcode as branchcode ";
				lcSqlStatement = lcSqlStatement + " From txn_cashbankmaster c ";
				// admmriadmin is joined on the fixed row id=1, which supplies the same company
				// abbreviation, name and logo to every result row.
				lcSqlStatement = lcSqlStatement + " join admmriadmin e on e.id=1 ";
				lcSqlStatement = lcSqlStatement + " join itm_cityview f on c.cityc=f.city  ";
				// Only the voucher number is a bind; the table name and the financial year are
				// written into the text.
				lcSqlStatement = lcSqlStatement + " where c.voucherno =:voucherno ";
				lcSqlStatement = lcSqlStatement + "and c.tablename ='" + lcTablename + "' ";
				lcSqlStatement = lcSqlStatement + "and c.finid=" + loVelmera.gnFinancialyear + " ) WS ";
				lcSqlStatement = lcSqlStatement + lcMemberfilter;
				lcSqlStatement = lcSqlStatement + lcmemberJoin;
				
				loCommand = new OracleCommand(lcSqlStatement, loVelmera.gcConn);
				// ODP.NET binds parameters by position unless BindByName is set; with it, the
				// 'voucherno' parameter is matched to :voucherno by name.
				loCommand.BindByName = true;
				loCommand.Parameters.Add(new OracleParameter("voucherno", tcVoucherNo));
				// The adapter is stored on loVelmera, replacing whatever adapter an earlier query
				// left there.
				loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
				((DbDataAdapter)loVelmera.moDataadapter).Fill(lodthead);
				
				lodthead.TableName = "head";
				lcSqlStatement = string.Empty;
				// ROW_NUMBER over tran_cd numbers the detail lines; rowpos later breaks ties after
				// the cheque number in the sort.
				lcSqlStatement = lcSqlStatement + "Select ROW_NUMBER() Over(order by a.tran_cd) as rowpos ";
				lcSqlStatement = lcSqlStatement + ", a.tran_cd as tran_cd, a.amt_type as drcr , main.accoid as accode, led.aliasname as aliasname, cast('' as varchar(1)) as contrac ";
				lcSqlStatement = lcSqlStatement + ",a.trandate as trandate,cast(round(a.narration,2) as numeric(15,2)) as narration,cast(a.reference  as varchar) as reference,cast(a.invno as varchar) as invno ";
				lcSqlStatement = lcSqlStatement + ",a.basic_value as basicvalue ,a.additional1 as additional1 ,a.additional2 as additional2 ,a.add_less as addless,a.parentac as parentac  ";
				lcSqlStatement = lcSqlStatement + ",a.taxac as taxac,a.taxamount as taxamount,a.affpercent as affpercent,a.colheader as colheader,a.targross as targross,a.targrossacct as targrossacct ";
				lcSqlStatement = lcSqlStatement + ",a.excise_per as excisepercentage,a.excise_value as excisevalue,a.excise_base as exciseassessable,a.pack_per as packpercentage ";
				lcSqlStatement = lcSqlStatement + ",a.pack_value as packvalue,a.tds_per as tdspercentage,a.tds_base as tdsbase ,a.tds_value as tdsvalue ";
				lcSqlStatement = lcSqlStatement + ",a.user_created as usercreated,a.user_modified as usermodified,a.user_verified as userverified ,a.app_value as appvalue ";
				lcSqlStatement = lcSqlStatement + ",coalesce(a.create_date,getdate()) as createdate,coalesce(a.modified_date,getdate()) as modifieddate,coalesce(a.verify_date,getdate()) as verifydate ";
				lcSqlStatement = lcSqlStatement + ",cast(UPPER(a.chq_no)  as varchar) as instno ,a.chq_date as instdate ,a.exc_code as exccode,a.cess_per as cessper,a.insured as insured ";
				lcSqlStatement = lcSqlStatement + ",a.cess_value as cessvalue,a.sheno as sheno,a.shedate as shedate,a.agnstgrno1 as agnstgrno1,a.agnstgrdt1 as agnstgrdt1 ";
				lcSqlStatement = lcSqlStatement + ",a.agnstgrno2 as agnstgrno2,a.agnstgrdt2 as agnstgrdt2,a.namount as namt, a.adj_tds_value as adjtdsvalue, a.app_yesno as appyesno ";
				// The first branch keeps dramount and cramount under their own names; the second
				// swaps them, reporting cramount as dramount and dramount as cramount.
				if (lcTablename == "TXN_CASHBANKMASTER") {
					lcSqlStatement = lcSqlStatement + ",a.ac_user1 as acccode1, a.ac_user2 as acccode2,a.ac_narr as accnarration,a.ac_stax as accstax,a.ac_hedu as acchedu , a.ac_edu as accedu ";
					lcSqlStatement = lcSqlStatement + ",cast(round(a.dramount,2) as numeric(15,2)) as dramount,cast(round(a.cramount,2) as numeric(15,2)) as cramount,cast(round(a.openvalue,2) as numeric(15,2)) as openvalue ";
					// Accgroup is 'Dr' when the parent account's opgroup_cd is WBAC021 and 'Cr'
					// for every other group, including a parent missing from the outer join, whose
					// group is null.
					lcSqlStatement = lcSqlStatement + ",cast('' as varchar(100)) as rptbillamount , (case when main.opgroup_cd ='WBAC021' then 'Dr' else 'Cr' end) as Accgroup  ";
				} else {
					lcSqlStatement = lcSqlStatement + ",a.ac_user1 as acccode1, a.ac_user2 as acccode2,a.ac_narr as accnarration,a.ac_stax as accstax,a.ac_hedu as acchedu , a.ac_edu as accedu ";
					lcSqlStatement = lcSqlStatement + ",cast(round(a.cramount,2) as numeric(15,2)) as dramount,cast(round(a.dramount,2) as numeric(15,2)) as cramount,cast(round(a.openvalue,2) as numeric(15,2)) as openvalue ";
					lcSqlStatement = lcSqlStatement + ",cast('' as varchar(100)) as rptbillamount , (case when main.opgroup_cd ='WBAC021' then 'Dr' else 'Cr' end) as Accgroup ";
				}
				lcSqlStatement = lcSqlStatement + ",0 as gstgoodstype, cast('' as varchar(20)) as particularinchar ";
				if (lcTablename == "TXN_CASHBANKMASTER") {
					// acccode3 exists only when this branch runs; the loop below reads it from
					// every row, so it depends on this column being selected.
					lcSqlStatement = lcSqlStatement + ",a.ac_user3 as acccode3 ";
				}
				lcSqlStatement = lcSqlStatement + "from voucher_details a left outer join ledger led on led.ac_code = a.ac_code left outer join accounts main on main.ac_code = a.parentac ";
				lcSqlStatement = lcSqlStatement + "where a.tran_cd= :voucherno ";
				lcSqlStatement = lcSqlStatement + "and a.tablename= '" + lcTablename + "' ";
				lcSqlStatement = lcSqlStatement + "and a.finid= " + loVelmera.gnFinancialyear + " ";
				lcSqlStatement = lcSqlStatement + lcFilter;
				lcSqlStatement = lcSqlStatement + lcmemberJoin;
				
				if (lcTablename == "TXN_CASHBANKMASTER")
				{
					// Lines are ordered by cheque number, then by rowpos among lines that share a
					// cheque number.
					lcSqlStatement = lcSqlStatement + "order by a.chq_no ";
					lcSqlStatement = lcSqlStatement + ", rowpos ";
				}
				loCommand = new OracleCommand(lcSqlStatement, loVelmera.gcConn);
				loCommand.BindByName = true;
				loCommand.Parameters.Add(new OracleParameter("voucherno", tcVoucherNo));
				loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
				int lnrecordlength = ((DbDataAdapter)loVelmera.moDataadapter).Fill(lodtbody);
			
				// Each row whose exccode is 1 has its four account-code columns passed through
				// TakesEncrptText; other rows keep their values, with Convert.ToString turning
				// DBNull into an empty string. A DBNull exccode makes Convert.ToInt32 throw, and
				// the whole method then returns null.
				for (lnRowpos = 0; lnRowpos <= lodtbody.Rows.Count - 1; lnRowpos++) {
					string accoid;
					string accode;
					string lcAcccode2;
					string lcAcccode3;
					if ((Convert.ToInt32(lodtbody.Rows[lnRowpos]["exccode"]) == 1)) {
						accoid = TakesEncrptText(lodtbody.Rows[lnRowpos]["accode"].ToString(), 1, loVelmera);
						accode = TakesEncrptText(lodtbody.Rows[lnRowpos]["acccode1"].ToString(), 1, loVelmera);
						lcAcccode2 = TakesEncrptText(lodtbody.Rows[lnRowpos]["acccode2"].ToString(), 1, loVelmera);
						lcAcccode3 = TakesEncrptText(lodtbody.Rows[lnRowpos]["acccode3"].ToString(), 1, loVelmera);
					} else {
						accoid = Convert.ToString(lodtbody.Rows[lnRowpos]["accode"]);
						accode = Convert.ToString(lodtbody.Rows[lnRowpos]["acccode1"]);
						lcAcccode2 = Convert.ToString(lodtbody.Rows[lnRowpos]["acccode2"]);
						lcAcccode3 = Convert.ToString(lodtbody.Rows[lnRowpos]["acccode3"]);
					}
					
					// The values are written back trimmed, overwriting the fetched columns in
					// place.
					lodtbody.Rows[lnRowpos]["accode"] = accoid.Trim();
					lodtbody.Rows[lnRowpos]["acccode1"] = accode.Trim();
					lodtbody.Rows[lnRowpos]["acccode2"] = lcAcccode2.Trim();
					lodtbody.Rows[lnRowpos]["acccode3"] = lcAcccode3.Trim();
				}
				
				lodtbody.TableName = "body";
				// The row count is appended with no space, so three lines give 'No of Rows
				// Found3'. gcErrormessage is set on success as well, so afterwards it holds this
				// text rather than an error.
				loVelmera.gcErrormessage = "No of Rows Found" + lodtbody.Rows.Count.ToString();
				// Tables are added head first, so callers can read them as Tables[0] and Tables[1]
				// or by the names 'head' and 'body'.
				lodsMain.Tables.Add(lodthead);
				lodsMain.Tables.Add(lodtbody);
				return lodsMain;
			} catch (Exception ex) {
				string lnErrorline = string.Empty;
				if ((Regex.IsMatch(ex.StackTrace, @":line") == true)) {
					if ((Regex.Match(ex.StackTrace, @":line").Index) > 0) {
						lnErrorline = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(@":line", 0) + 6));
					}
				}
				loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "Function : " + System.Reflection.MethodBase.GetCurrentMethod().Name + ".ERROR AT LINE NUMBER : " + lnErrorline;
				// The statement being built or run when the failure happened goes to the log as
				// the last argument.
				loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, "", " ", lcSqlStatement);
				if (loVelmera.gcConn.State == ConnectionState.Open) {
					loVelmera.gcConn.Close();
				}
				return null;
			}
		}
		/// <summary>
		/// Returns one amount for a cash/bank code, or 0 when nothing is found or any step fails.
		/// It first sums amt_type times amount from the firm's voucher_details table for the
		/// operator and cash/bank code. When that query returns no rows, it falls back to summing
		/// dramount for the code over the allowed bank branches in the current financial year.
		/// </summary>
		public double showcash(string tcOperator, string tcCashbankcode, ldclasslibrary loVelmera )
		{
			string lcSqlStatement = string.Empty;

			DataTable lodthead = new DataTable();
			
			string lcCashbank, lcCashbank1;
			int lnRowpos;
			double lnAmount;
			OracleCommand loCommand;
			try {
				//Connectivity check
				if (loVelmera.gcConn.State != ConnectionState.Open) {
					loVelmera.gcErrormessage = "Connecton Not Found!";
					return 0;
				}
				// On a 32-bit process this returns 0 and leaves gcConn as it is, unlike the other
				// two public methods, which close it first.
				if (Environment.Is64BitOperatingSystem) {
					if (!Environment.Is64BitProcess) {
						loVelmera.gcErrormessage = "Please Change Target Platform to x64 Architecture";
						if (loVelmera.gcConn.State != ConnectionState.Open) {
							loVelmera.gcErrormessage = "Connecton Not Found!";
							return 0;
						}
						return 0;
					}
				}
				lodthead = new DataTable();
				lcSqlStatement = "select amount from ( ";
				// amt_type multiplies each amount, so it acts as a sign: with amt_type values of 1
				// and -1, rows of 100 and 40 give 100 - 40 = 60.
				lcSqlStatement = lcSqlStatement + "Select sum(a.amt_type*amount) as amount ";
				lcSqlStatement = lcSqlStatement + "from voucher_details_firm" + loVelmera.gcFirmnumber + " a ";
				lcSqlStatement = lcSqlStatement + "where voucher_cd=:operatorcode ";
				lcSqlStatement = lcSqlStatement + "and tran_cd=:cashbankcode ";
				lcSqlStatement = lcSqlStatement + ") WS ";
				loCommand = new OracleCommand(lcSqlStatement, loVelmera.gcConn);
				loCommand.BindByName = true;
				loCommand.Parameters.Add(new OracleParameter("operatorcode", tcOperator));
				loCommand.Parameters.Add(new OracleParameter("cashbankcode", tcCashbankcode));
				loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
				// Both codes are bound by name, while the table name carries the firm number as
				// text.
				int lnrecordlength = ((DbDataAdapter)loVelmera.moDataadapter).Fill(lodthead);
			
				// The fallback runs only when the first query returns no rows at all.
				if (lodthead.Rows.Count == 0) {
					lcSqlStatement = string.Empty;
					lcCashbank = string.Empty;
					lcCashbank1 = string.Empty;
					// gcBranchid must be non-empty, or Substring throws and the method returns 0
					// through the catch.
					if ((loVelmera.gcBranchid.Substring(0, 1) == "*")) {
						if ((loVelmera.gcBranchid != "1")) {
							if ((loVelmera.gnSubho == 1)) {
								// Builds a quoted list from gaSubbranchho that stops at the first
								// blank entry: {"B1","B2"," "} gives ('B1','B2'), and {"B1","B2"}
								// gives the same through the last-item branch. The first entry is
								// quoted even when blank, and an empty array leaves just "(".
								lcCashbank = "(";
								for (lnRowpos = 0; lnRowpos <= loVelmera.gaSubbranchho.Length - 1; lnRowpos++) {
									lcCashbank = lcCashbank + "'" + loVelmera.gaSubbranchho[lnRowpos] + "'";
									if (((lnRowpos + 1) <= loVelmera.gaSubbranchho.Length - 1)) {
										if (((loVelmera.gaSubbranchho[lnRowpos + 1]).Trim() != string.Empty)) {
											lcCashbank += ",";
										} else {
											lcCashbank += ")";
											break;
										}
									} else {
										lcCashbank += ")";
									}
								}
								if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1) {
									lcCashbank1 = lcCashbank1 + "(";
									for (lnRowpos = 0; lnRowpos <= loVelmera.gaSubbranchcode.Length - 1; lnRowpos++) {
										if ((loVelmera.gnFamilyfilter == 1)) {
											lcCashbank1 = lcCashbank1 + "'" + loVelmera.gaSubbranchcode[lnRowpos] + "'";
										} else if ((loVelmera.gnSubFamilyfilter == 1)) {
											lcCashbank1 = lcCashbank1 + "'" + loVelmera.gaSubbranchcode[lnRowpos] + "'";
										} else if ((loVelmera.gnDealerfilter == 1)) {
											lcCashbank1 = lcCashbank1 + "'" + loVelmera.gaSubbranchcode[lnRowpos] + "'";
										} else if ((loVelmera.gnCurDealerfilter == 1)) {
											lcCashbank1 = lcCashbank1 + "'" + loVelmera.gaSubbranchcode[lnRowpos] + "'";
										} else if ((loVelmera.gnCrossdealerfilter == 1)) {
											lcCashbank1 = lcCashbank1 + "'" + loVelmera.gaSubbranchcode[lnRowpos] + "' or introducerid= '" + loVelmera.gaSubbranchcode[lnRowpos] + "'";
										} else if ((loVelmera.gnTeamleaderfilter == 1)) {
											lcCashbank1 = lcCashbank1 + "'" + loVelmera.gaSubbranchcode[lnRowpos] + "'";
										} else if ((loVelmera.gnIntroducerfilter == 1)) {
											lcCashbank1 = lcCashbank1 + "'" + loVelmera.gaSubbranchcode[lnRowpos] + "'";
										} else
										{
											lcCashbank1 = lcCashbank1 + "'" + loVelmera.gaSubbranchcode[lnRowpos] + "'";
										}
										if (((lnRowpos + 1) <= loVelmera.gaSubbranchcode.Length - 1)) {
											if (((loVelmera.gaSubbranchcode[lnRowpos + 1]).Trim() != string.Empty)) {
												lcCashbank1 += ",";
											} else {
												lcCashbank1 += ")";
												break;
											}
										}
									}
								}
							} else {
								// Without the sub-head-office setting, the list holds only the
								// user's own branch code, for example ('B7').
								lcCashbank = "('" + loVelmera.gcBranchcode + "')";
							}	
						}
					}
					// The fallback groups the code's rows by amt_type and rounds each group's
					// dramount total to two places. Only the first returned row's amount is used.
					lcSqlStatement = " select	cast(round(dramount,2) as numeric(15,2)) as amount from( ";
					lcSqlStatement = lcSqlStatement + "select l.amt_type,sum(l.dramount) as dramount from ( ";
					lcSqlStatement = lcSqlStatement + "Select a.amt_type,cast(a.dramount as numeric(15,2)) as dramount ";
					lcSqlStatement = lcSqlStatement + "from voucher_details_firm"+ loVelmera.gcFirmnumber  +" a ";
					// The branch list goes in as text after IN, while the cash/bank code is bound.
					lcSqlStatement = lcSqlStatement + "where a.tran_cd=:cashbankcode and bankbranchcode in " + lcCashbank + " ";
					lcSqlStatement = lcSqlStatement + "and finid="+ loVelmera.gnFinancialyear+" )l group by L.amt_type ) v ";
					loCommand = new OracleCommand(lcSqlStatement, loVelmera.gcConn);
					loCommand.BindByName = true;
					loCommand.Parameters.Add(new OracleParameter("cashbankcode", tcCashbankcode));
					loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
					int lnrecordlength1 = ((DbDataAdapter)loVelmera.moDataadapter).Fill(lodthead);
				
					if (lodthead.Rows.Count != 0) {
						lnAmount = Convert.ToDouble(lodthead.Rows[0]["amount"]);
						// The connection is closed before the amount is returned, so the next call
						// that needs gcConn must open it again.
						if (loVelmera.gcConn.State == ConnectionState.Open) {
							loVelmera.gcConn.Close();
						}
						return lnAmount;
					}
					loVelmera.gcErrormessage = "No Rows Found";
					if (loVelmera.gcConn.State == ConnectionState.Open) {
						loVelmera.gcConn.Close();
					}
					return 0;
				} else
				{
					// This path also closes gcConn, so every path that ran a query ends with the
					// connection closed.
					loVelmera.gcErrormessage = "No Rows Found";
					if (loVelmera.gcConn.State == ConnectionState.Open) {
						loVelmera.gcConn.Close();
					}
					return 0;
				}
			} catch (Exception ex) {
				int lnErrorline = 0;
				if ((Regex.IsMatch(ex.StackTrace, @":line") == true)) {
					// Conversion.Val only turns the match index into a double, so this test is the
					// same as index > 0.
					if ((Conversion.Val((Regex.Match(ex.StackTrace, @":line")).Index) > 0.0)) {
						int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorline);
					}
				}

				loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "Function : " + System.Reflection.MethodBase.GetCurrentMethod().Name + ".ERROR AT LINE NUMBER : " + lnErrorline;
				if (loVelmera.gcConn.State == ConnectionState.Open) {
					loVelmera.gcConn.Close();
				}
				// Beyond the message and the SQL text, this log call passes the firm number, and
				// the user id joined directly to the login IP address with no separator.
				loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlStatement);
				return 0;
			}
		}
		/// <summary>
		/// Returns a 'summary' table of voucher_details rows for cash/bank ledgers (opgroup_cd
		/// WBAC036 or WBAC032) in the current financial year. tnAngleselection picks one of four
		/// layouts, each a union of rows before the start date with rows inside the date range.
		/// Zone, region, branch, product and exchange settings add joins and conditions, list
		/// values enter as binds from BuildInList, and gcConn is closed on both success and
		/// failure.
		/// </summary>
		public DataTable getCashbanksummary(string tcCashbankcode, DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, int tnDatasessionid, string tcBackend, int tnParticularexchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, int tnProductcode, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, ldclasslibrary loVelmera)
		{
			string lcSqlStatement = string.Empty;
			
			string lcZonefilter, lcregionfilter, lcbranchfilter, lccompanyfilter, lccompanyfilter1;
			string lcSubbranchho, lcSubbranch;
			string lcDatefilter, lcProductcode;
			string lcfilter2;
			DataTable lodtbody = new DataTable();
			OracleCommand loCommand;
			// Collects the bind parameters that BuildInList creates; only those whose names appear
			// in the final SQL are attached to the command.
			List<OracleParameter> loFilterparams = new List<OracleParameter>();

			try {
				// Here the platform check comes before the connection check, so a 32-bit process
				// is refused even when the connection is closed.
				if (System.Environment.Is64BitOperatingSystem) 
				{
					if ( !System.Environment.Is64BitProcess ) 
					{
						loVelmera.gcErrormessage = "Please Change Target Platform to x64 Architecture";
						if (loVelmera.gcConn.State == ConnectionState.Open) {
							loVelmera.gcConn.Close();
						}
						return null;
					}
				}
				if (loVelmera.gcConn.State != ConnectionState.Open) {
					loVelmera.gcErrormessage = "Connecton Not Found!";
					return null;
				}
				lodtbody = new DataTable();
				lodtbody.TableName = "summary";
				
				lcSqlStatement = string.Empty;
				lcbranchfilter = string.Empty;
				lccompanyfilter = string.Empty;
				lccompanyfilter1 = string.Empty;
				lcZonefilter = string.Empty;
				lcregionfilter = string.Empty;
				// A flag of 0 means "restrict". tnEntireZone 0 adds the wdbranch join as z, the
				// company joins as c (inner for the main selects, left outer for the subqueries,
				// matched on firmcode and branchcode cast to text and concatenated), and a zone
				// list. For example, tcZonefilter "('Z1','Z2')" gives "and z.zonecode IN
				// (:zonefilter0,:zonefilter1) ".
				if (((tnEntireZone == 0))) {
					lcbranchfilter += "inner join wdbranch z on z.branchcode= a.branchcode ";
					lccompanyfilter += "Inner Join company c  ";
					lccompanyfilter += "on cast(c.firmcode as varchar)||";
					lccompanyfilter += "cast(c.branchcode as varchar) = ";
					lccompanyfilter += "cast(a.firmcode as varchar)||cast(a.branchcode as varchar) ";
					lccompanyfilter1 += "Left Outer Join company c  ";
					lccompanyfilter1 += "on cast(c.firmcode as varchar)||";
					lccompanyfilter1 += "cast(c.branchcode as varchar) = ";
					lccompanyfilter1 += "cast(a.firmcode as varchar)||cast(a.branchcode as varchar) ";
					lcZonefilter = "and z.zonecode IN  " + BuildInList(tcZonefilter, "zonefilter", loFilterparams) + " ";
				}
				// A region list needs the same joins; they are added here only when the zone block
				// above did not already add them.
				if ((tnEntireregion == 0)) {
					if ((tnEntireZone == 0)) {
						lcregionfilter = "and c.branchregion IN  " + BuildInList(tcRegionfilter, "regionfilter", loFilterparams) + " ";
					} else {
						lcbranchfilter += "inner join wdbranch z on z.branchcode= a.branchcode ";
						lccompanyfilter += "Inner Join company c  ";
						lccompanyfilter += "on cast(c.firmcode as varchar)||";
						lccompanyfilter += "cast(c.branchcode as varchar) = ";
						lccompanyfilter += "cast(a.firmcode as varchar)||cast(a.branchcode as varchar) ";
						lccompanyfilter1 += "Left Outer Join company c  ";
						lccompanyfilter1 += "on cast(c.firmcode as varchar)||";
						lccompanyfilter1 += "cast(c.branchcode as varchar) = ";
						lccompanyfilter1 += "cast(a.firmcode as varchar)||cast(a.branchcode as varchar) ";
						lcregionfilter = "and c.branchregion IN  " + BuildInList(tcRegionfilter, "regionfilter", loFilterparams) + " ";
					}
				}
				// A branch selection adds the joins only when zone and region are both 1, then
				// assigns lcregionfilter, which replaces any region clause built above. Region
				// parameters already in loFilterparams are then left unbound, because their names
				// no longer appear in the SQL.
				if(tnEntirebranch == 0)
				{
					if ((tnEntireZone == 1 && tnEntireregion == 1)) {
						lcbranchfilter += "inner join wdbranch z on z.branchcode= a.branchcode ";
						lccompanyfilter += "Inner Join company c  ";
						lccompanyfilter += "on cast(c.firmcode as varchar)||";
						lccompanyfilter += "cast(c.branchcode as varchar) = ";
						lccompanyfilter += "cast(a.firmcode as varchar)||cast(a.branchcode as varchar) ";
						lccompanyfilter1 += "Left Outer Join company c  ";
						lccompanyfilter1 += "on cast(c.firmcode as varchar)||";
						lccompanyfilter1 += "cast(c.branchcode as varchar) = ";
						lccompanyfilter1 += "cast(a.firmcode as varchar)||cast(a.branchcode as varchar) ";
					}
					lcregionfilter = "and z.branchcode IN  " + BuildInList(tcBranchcode, "branchfilter", loFilterparams) + " ";
				}
				lcSubbranchho = string.Empty;
				lcSubbranch = string.Empty;
				// Builds the same quoted branch list into lcSubbranchho and lcSubbranch, stopping
				// at the first blank entry as in showcash. lcSubbranch goes into the subqueries
				// and lcSubbranchho into the main selects.
				if ((loVelmera.gcBranchid.Substring(0, 1) == "*")) {
					if ((loVelmera.gcBranchid != "1")) {
						if ((loVelmera.gnSubho == 1)) {
							int lnCount = 0;
							lcSubbranchho = "(";
							lcSubbranch = "(";
							
							for (lnCount = 0; lnCount <= loVelmera.gaSubbranchho.Length - 1; lnCount++) {
								lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchho[lnCount] + "'";
								lcSubbranch = lcSubbranch + "'" + loVelmera.gaSubbranchho[lnCount] + "'";
								if (((lnCount + 1) <= loVelmera.gaSubbranchho.Length - 1)) {
									if (((loVelmera.gaSubbranchho[lnCount + 1]).Trim() != string.Empty)) {
										lcSubbranchho += ",";
										lcSubbranch += ",";
									} else {
										lcSubbranchho += ")";
										lcSubbranch += ")";
										break;
									}
								} else {
									lcSubbranchho += ")";
									lcSubbranch += ")";
								}
							}
							// When any listed filter flag is 1, a second parenthesised list from
							// gaSubbranchcode is appended right after the first, with the same
							// blank-entry stop. The cross-dealer case adds an introducerid
							// alternative after each item.
							if ((loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)) {
								lcSubbranchho += "(";
								for (lnCount = 0; lnCount <= loVelmera.gaSubbranchcode.Length - 1; lnCount++) {
									if ((loVelmera.gnFamilyfilter == 1)) {
										lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchcode[lnCount] + "'";
									} else if ((loVelmera.gnSubFamilyfilter == 1)) {
										lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchcode[lnCount] + "'";
									} else if ((loVelmera.gnDealerfilter == 1)) {
										lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchcode[lnCount] + "'";
									} else if ((loVelmera.gnCurDealerfilter == 1)) {
										lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchcode[lnCount] + "'";
									} else if ((loVelmera.gnCrossdealerfilter == 1)) {
										lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchcode[lnCount] + "' or introducerid= '" + loVelmera.gaSubbranchcode[lnCount] + "'";
									} else if ((loVelmera.gnTeamleaderfilter == 1)) {
										lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchcode[lnCount] + "'";
									} else if ((loVelmera.gnIntroducerfilter == 1)) {
										lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchcode[lnCount] + "'";
									} else {
										lcSubbranchho = lcSubbranchho + "'" + loVelmera.gaSubbranchcode[lnCount] + "'";
									}
									
									if (((lnCount + 1) <= loVelmera.gaSubbranchcode.Length - 1)) {
										if (((loVelmera.gaSubbranchcode[lnCount + 1]).Trim() != string.Empty)) {
											lcSubbranchho += ",";
										} else {
											lcSubbranchho += ")";
											break;
										}
									} else {
										lcSubbranchho += ")";
									}
								}
							}
						} else {
							// Without the sub-head-office setting, the main selects get a
							// branchcode equality and the subqueries a one-item list, for example
							// (a.branchcode= 'B7') and ('B7').
							lcSubbranchho = "(a.branchcode= '" + loVelmera.gcBranchcode + "')";
							lcSubbranch = lcSubbranch + "('" + loVelmera.gcBranchcode + "')";
						}
					}
				}
				lcDatefilter = string.Empty;
				// Both ends of the range are inclusive, and the dates are bound as parameters.
				lcDatefilter = "and a.trandate between :startdate ";
				lcDatefilter = lcDatefilter + "and :enddate ";
				
				// -1 means no product filter; any other value is written into the text as an
				// integer, so 5 gives "and c.prefix_cd= 5". lcfilter2 makes the same test for the
				// subqueries under the x alias.
				lcProductcode = (tnProductcode == -1) ? "" : "and c.prefix_cd= " + tnProductcode + "";
				lcfilter2 = (tnProductcode == -1) ? "" : "and x.prefix_cd= " + tnProductcode + "";
				// Math.Abs makes -2 behave like 2, and values outside 1 to 4 match no case and
				// leave lcSqlStatement empty. int.MinValue makes Math.Abs throw OverflowException,
				// which ends in the catch with null.
				switch (Math.Abs(tnAngleselection)) {
					case 1:
						// Layout 1 unions rows dated before the start date with rows inside the
						// range. Each select numbers its own rows from 1, so rowpos values repeat
						// across the two parts, and ordering by rowpos interleaves them.
						lcSqlStatement += "select tran_cd,dr_amount,cr_amount,narration,invno,voucher_no,voucherdate, ";
						lcSqlStatement += "ac_code,billvalue,inst_no,inst_date,weekdays,markstatus,lastdate,tag,mode, ";
						lcSqlStatement += "proccount,posreverse,drcr,users,instrument_no,acctbalance,dramount,cramount, ";
						lcSqlStatement += "denominationfivehundred,denominationonethousand,VoucherType,paybacklastdate, ";
						lcSqlStatement += "ctbfactivestatus,expirystatus,aliasname,reportvouchertype,exchageremarks,pendingvalue ";
						lcSqlStatement += "from ( ";
						lcSqlStatement += "Select  ROW_NUMBER() OVER (ORDER BY a.tran_cd) AS rowpos, ";
						lcSqlStatement += "a.tran_cd,a.dramount as dr_amount,a.cramount as cr_amount,cast(a.narration as varchar(50)) as narration,cast(a.invno as varchar(50)) as invno, ";
						lcSqlStatement += "a.trandate as voucherdate,p.ac_code as ac_code,a.basic_value as billvalue,a.chq_no as inst_no,a.namount as inst_date ";
						lcSqlStatement = lcSqlStatement + "From voucher_details a " + lcbranchfilter;
						lcSqlStatement = lcSqlStatement + "join ledger_firm" + loVelmera.gcFirmnumber + " p on p.ac_code = a.ac_code ";
						lcSqlStatement = lcSqlStatement + "where a.finid= " + loVelmera.gnFinancialyear + " ";
						// The cash/bank condition is added only when a code is given; without one,
						// every ledger in the two groups within the other filters is included.
						if ((!string.IsNullOrEmpty(tcCashbankcode))) {
							lcSqlStatement = lcSqlStatement + "and a.tran_cd= :cashbankcode ";
						}
						if ((tnParticularexchange == 1)) {
							lcSqlStatement = lcSqlStatement + "and a.ref_date= :exchangecode ";
						}
						lcSqlStatement += "and p.opgroup_cd in ('WBAC036','WBAC032') ";
						// The subquery limits earlier rows to transactions that pass the zone,
						// region, branch and product filters. Replace turns every "c." in the
						// region clause into "x.", matching the alias lcfilter2 uses.
						lcSqlStatement = lcSqlStatement + "and a.tran_cd in (select a.tran_cd from voucher_details a " + lccompanyfilter1;
						lcSqlStatement = lcSqlStatement + lcZonefilter + lcregionfilter.Replace("c.", "x.") + lcSubbranch + lcfilter2;
						lcSqlStatement += ") ";
						// The comparison is strictly before the start date, so rows dated on it
						// fall to the range part instead.
						lcSqlStatement = lcSqlStatement + "and a.trandate < :startdate ";
						lcSqlStatement += "union all ";
						lcSqlStatement += "Select  ROW_NUMBER() OVER (ORDER BY a.tran_cd) AS rowpos, ";
						lcSqlStatement += "a.tran_cd,a.dramount as dr_amount,a.cramount as cr_amount,cast(a.narration as varchar(50)) as narration,cast(a.invno as varchar(50)) as invno, ";
						lcSqlStatement += "case when a.drccheck='1' then 'Cleared' when a.chqcheck='1' then 'Cleared' else 'In Process' end as markstatus,a.additional2 as lastdate,a.chq_no as tag,'' as mode, ";
						lcSqlStatement += "'' as proccount,'0' as posreverse,(a.dramount-a.cramount) as drcr, loginname as users,a.chq_no as instrument_no, 0.0 as acctbalance,a.dramount as dramount,a.cramount as cramount, ";
						lcSqlStatement += "0.0 as denominationfivehundred,0.0 as denominationonethousand,0 as VoucherType,a.additional2 as paybacklastdate, ";
						lcSqlStatement += "'0' as ctbfactivestatus,'0' as expirystatus,p.aliasname as aliasname,exchangeremarks as exchageremarks,'0.0' as pendingvalue ";
						lcSqlStatement = lcSqlStatement + "From voucher_details a " + lcbranchfilter;
						lcSqlStatement = lcSqlStatement + "join ledger_firm" + loVelmera.gcFirmnumber + " p on p.ac_code = a.ac_code ";
						lcSqlStatement = lcSqlStatement + lccompanyfilter + lcDatefilter + lcZonefilter + lcregionfilter + lcSubbranchho + lcProductcode;
						lcSqlStatement += "and p.opgroup_cd in ('WBAC036','WBAC032') ";
						lcSqlStatement = lcSqlStatement + "and a.finid= " + loVelmera.gnFinancialyear + " ";
						if ((tnParticularexchange == 1)) {
							lcSqlStatement = lcSqlStatement + "and a.ref_date= :exchangecode ";
						}
						if ((!string.IsNullOrEmpty(tcCashbankcode))) {
							lcSqlStatement = lcSqlStatement + "and a.tran_cd= :cashbankcode ";
						}
						lcSqlStatement += ") WS ";
						lcSqlStatement += "order by rowpos";
						break;
					// Layout 2 compares the earlier part with <= and writes the start date into
					// the text for openingdate, balancedate and the range rows' voucherdate.
					case 2:
						lcSqlStatement += "select tran_cd,dr_amount,cr_amount,narration,invno,voucher_no,voucherdate, ";
						lcSqlStatement += "ac_code,billvalue,inst_no,inst_date,weekdays,markstatus,lastdate,tag,mode, ";
						lcSqlStatement += "proccount,posreverse,drcr,users,instrument_no,acctbalance,dramount,cramount, ";
						// MM/dd/yyyy puts the month first, so the seventh of March is written
						// 03/07 followed by the year. The '/' in a custom format is the current
						// culture's date separator, so it can come out differently under other
						// cultures.
						lcSqlStatement = lcSqlStatement + "'" + tdStartdate.ToString("MM/dd/yyyy") + "' as openingdate, ";
						lcSqlStatement = lcSqlStatement + "'" + tdStartdate.ToString("MM/dd/yyyy") + "' as balancedate ";
						lcSqlStatement += "from ( ";
						lcSqlStatement += "Select  ROW_NUMBER() OVER (ORDER BY a.tran_cd) AS rowpos, ";
						lcSqlStatement += "a.tran_cd,a.dramount as dr_amount,a.cramount as cr_amount,cast(a.narration as varchar(50)) as narration,cast(a.invno as varchar(50)) as invno, ";
						lcSqlStatement += "a.trandate as voucherdate,p.ac_code as ac_code ";
						lcSqlStatement = lcSqlStatement + "From voucher_details a " + lcbranchfilter;
						lcSqlStatement = lcSqlStatement + "join ledger_firm" + loVelmera.gcFirmnumber + " p on p.ac_code = a.ac_code ";
						lcSqlStatement = lcSqlStatement + "where a.finid= " + loVelmera.gnFinancialyear + " ";
						if ((!string.IsNullOrEmpty(tcCashbankcode))) {
							lcSqlStatement = lcSqlStatement + "and a.tran_cd= :cashbankcode ";
						}
						lcSqlStatement += "and p.opgroup_cd in ('WBAC036','WBAC032') ";
						lcSqlStatement = lcSqlStatement + "and a.tran_cd in (select a.tran_cd from voucher_details a " + lccompanyfilter1;
						lcSqlStatement = lcSqlStatement + lcZonefilter + lcregionfilter.Replace("c.", "x.") + lcSubbranch + lcfilter2;
						lcSqlStatement += ") ";
						lcSqlStatement = lcSqlStatement + "and a.trandate <= :startdate ";
						if ((tnParticularexchange == 1)) {
							lcSqlStatement = lcSqlStatement + "and a.ref_date= :exchangecode ";
						}
						lcSqlStatement += "union all ";
						lcSqlStatement += "Select  ROW_NUMBER() OVER (ORDER BY a.tran_cd) AS rowpos, ";
						lcSqlStatement += "a.tran_cd,a.dramount as dr_amount,a.cramount as cr_amount,cast(a.narration as varchar(50)) as narration,cast(a.invno as varchar(50)) as invno, ";
						lcSqlStatement = lcSqlStatement + "'" + tdStartdate.ToString("MM/dd/yyyy") + "' as voucherdate, ";
						lcSqlStatement += "p.ac_code as ac_code,a.basic_value as billvalue,a.chq_no as inst_no,a.namount as inst_date,'' as weekdays, ";
						lcSqlStatement += "case when a.drccheck='1' then 'Cleared' when a.chqcheck='1' then 'Cleared' else 'In Process' end as markstatus,a.additional2 as lastdate,a.chq_no as tag,'' as mode, ";
						lcSqlStatement += "'' as proccount,'0' as posreverse,(a.dramount-a.cramount) as drcr, loginname as users,a.chq_no as instrument_no, 0.0 as acctbalance,a.dramount as dramount,a.cramount as cramount ";
						lcSqlStatement = lcSqlStatement + "From voucher_details a " + lcbranchfilter;
						lcSqlStatement = lcSqlStatement + "join ledger_firm" + loVelmera.gcFirmnumber + " p on p.ac_code = a.ac_code ";
						lcSqlStatement = lcSqlStatement + lccompanyfilter + lcDatefilter + lcZonefilter + lcregionfilter + lcSubbranchho + lcProductcode;
						lcSqlStatement = lcSqlStatement + "and a.finid= " + loVelmera.gnFinancialyear + " ";
						lcSqlStatement += "and p.opgroup_cd in ('WBAC036','WBAC032') ";
						if ((!string.IsNullOrEmpty(tcCashbankcode))) {
							lcSqlStatement = lcSqlStatement + "and a.tran_cd= :cashbankcode ";
						}
						// Only layout 2's range part adds this class-code condition, which refers
						// to the company alias c.
						lcSqlStatement += "and c.classcode_cd ='WACL00000001' ";
						if ((tnParticularexchange == 1)) {
							lcSqlStatement = lcSqlStatement + "and a.ref_date= :exchangecode ";
						}
						lcSqlStatement += ") WS ";
						lcSqlStatement += "order by rowpos";
						break;
					// Layouts 3 and 4 add GROUP BY a.tran_cd to both parts of the union.
					case 3:
						lcSqlStatement += "select tran_cd,dr_amount,cr_amount,narration,invno,voucher_no,voucherdate, ";
						lcSqlStatement += "ac_code,billvalue,inst_no,inst_date,drcr,users,dramount,cramount,VoucherType, ";
						lcSqlStatement += "ctbfactivestatus,expirystatus,aliasname,reportvouchertype,exchageremarks,pendingvalue ";
						lcSqlStatement += "from ( ";
						lcSqlStatement += "Select  ROW_NUMBER() OVER (ORDER BY a.tran_cd) AS rowpos, ";
						lcSqlStatement += "a.tran_cd,a.dramount as dr_amount,a.cramount as cr_amount,cast(a.narration as varchar(50)) as narration,cast(a.invno as varchar(50)) as invno, ";
						lcSqlStatement += "a.trandate as voucherdate,p.ac_code as ac_code,a.basic_value as billvalue,a.chq_no as inst_no,a.namount as inst_date ";
						lcSqlStatement = lcSqlStatement + "From voucher_details a " + lcbranchfilter;
						lcSqlStatement = lcSqlStatement + "join ledger_firm" + loVelmera.gcFirmnumber + " p on p.ac_code = a.ac_code ";
						lcSqlStatement = lcSqlStatement + "where a.finid= " + loVelmera.gnFinancialyear + " ";
						if ((tnParticularexchange == 1)) {
							lcSqlStatement = lcSqlStatement + "and a.ref_date= :exchangecode ";
						}
						lcSqlStatement += "and p.opgroup_cd in ('WBAC036','WBAC032') ";
						lcSqlStatement = lcSqlStatement + "and a.tran_cd in (select a.tran_cd from voucher_details a " + lccompanyfilter1;
						lcSqlStatement = lcSqlStatement + lcZonefilter + lcregionfilter.Replace("c.", "x.") + lcSubbranch + lcfilter2;
						lcSqlStatement += ") ";
						lcSqlStatement = lcSqlStatement + "and a.trandate < :startdate ";
						lcSqlStatement += "group by a.tran_cd ";
						lcSqlStatement += "union all ";
						lcSqlStatement += "Select  ROW_NUMBER() OVER (ORDER BY a.tran_cd) AS rowpos, ";
						lcSqlStatement += "a.tran_cd,a.dramount as dr_amount,a.cramount as cr_amount,cast(a.narration as varchar(50)) as narration,cast(a.invno as varchar(50)) as invno, ";
						lcSqlStatement += "a.trandate as voucherdate,p.ac_code as ac_code,a.basic_value as billvalue,a.chq_no as inst_no,a.namount as inst_date, ";
						lcSqlStatement += "(a.dramount-a.cramount) as drcr, loginname as users,a.dramount as dramount,a.cramount as cramount,0 as VoucherType, ";
						lcSqlStatement += "'0' as ctbfactivestatus,'0' as expirystatus,p.aliasname as aliasname,exchangeremarks as exchageremarks,'0.0' as pendingvalue ";
						lcSqlStatement = lcSqlStatement + "From voucher_details a " + lcbranchfilter;
						lcSqlStatement = lcSqlStatement + "join ledger_firm" + loVelmera.gcFirmnumber + " p on p.ac_code = a.ac_code ";
						lcSqlStatement = lcSqlStatement + lccompanyfilter + lcDatefilter + lcZonefilter + lcregionfilter + lcSubbranchho + lcProductcode;
						lcSqlStatement += "and p.opgroup_cd in ('WBAC036','WBAC032') ";
						lcSqlStatement = lcSqlStatement + "and a.finid= " + loVelmera.gnFinancialyear + " ";
						if ((tnParticularexchange == 1)) {
							lcSqlStatement = lcSqlStatement + "and a.ref_date= :exchangecode ";
						}
						lcSqlStatement += "group by a.tran_cd ";
						lcSqlStatement += ") WS ";
						lcSqlStatement += "order by rowpos";
						break;
					// Layout 4 sums dramount and cramount per tran_cd in its range part, and
					// repeats the inlined start date as voucherdate there.
					case 4:
						lcSqlStatement += "select tran_cd,dr_amount,cr_amount,narration,invno,voucher_no,voucherdate, ";
						lcSqlStatement = lcSqlStatement + "'" + tdStartdate.ToString("MM/dd/yyyy") + "' as openingdate, ";
						lcSqlStatement = lcSqlStatement + "'" + tdStartdate.ToString("MM/dd/yyyy") + "' as balancedate ";
						lcSqlStatement += "from ( ";
						lcSqlStatement += "Select  ROW_NUMBER() OVER (ORDER BY a.tran_cd) AS rowpos, ";
						lcSqlStatement += "a.tran_cd,a.dramount as dr_amount,a.cramount as cr_amount,cast(a.narration as varchar(50)) as narration,cast(a.invno as varchar(50)) as invno, ";
						lcSqlStatement += "a.trandate as voucherdate,p.ac_code as ac_code ";
						lcSqlStatement = lcSqlStatement + "From voucher_details a " + lcbranchfilter;
						lcSqlStatement = lcSqlStatement + "join ledger_firm" + loVelmera.gcFirmnumber + " p on p.ac_code = a.ac_code ";
						lcSqlStatement = lcSqlStatement + "where a.finid= " + loVelmera.gnFinancialyear + " ";
						lcSqlStatement += "and p.opgroup_cd in ('WBAC036','WBAC032') ";
						lcSqlStatement = lcSqlStatement + "and a.tran_cd in (select a.tran_cd from voucher_details a " + lccompanyfilter1;
						lcSqlStatement = lcSqlStatement + lcZonefilter + lcregionfilter.Replace("c.", "x.") + lcSubbranch + lcfilter2;
						lcSqlStatement += ") ";
						lcSqlStatement = lcSqlStatement + "and a.trandate <= :startdate ";
						if ((tnParticularexchange == 1)) {
							lcSqlStatement = lcSqlStatement + "and a.ref_date= :exchangecode ";
						}
						lcSqlStatement += "group by a.tran_cd ";
						lcSqlStatement += "union all ";
						lcSqlStatement += "Select  ROW_NUMBER() OVER (ORDER BY a.tran_cd) AS rowpos, ";
						lcSqlStatement += "a.tran_cd,sum(a.dramount) as dr_amount,sum(a.cramount) as cr_amount, ";
						lcSqlStatement = lcSqlStatement + "'" + tdStartdate.ToString("MM/dd/yyyy") + "' as voucherdate, ";
						lcSqlStatement += "p.ac_code as ac_code,a.basic_value as billvalue,a.chq_no as inst_no,a.namount as inst_date,'' as weekdays, ";
						lcSqlStatement += "case when a.drccheck='1' then 'Cleared' when a.chqcheck='1' then 'Cleared' else 'In Process' end as markstatus,a.additional2 as lastdate,a.chq_no as tag,'' as mode, ";
						lcSqlStatement += "'' as proccount,'0' as posreverse,(a.dramount-a.cramount) as drcr, loginname as users,a.chq_no as instrument_no, 0.0 as acctbalance,a.dramount as dramount,a.cramount as cramount ";
						lcSqlStatement = lcSqlStatement + "From voucher_details a " + lcbranchfilter;
						lcSqlStatement = lcSqlStatement + "join ledger_firm" + loVelmera.gcFirmnumber + " p on p.ac_code = a.ac_code ";
						lcSqlStatement = lcSqlStatement + lccompanyfilter + lcDatefilter + lcZonefilter + lcregionfilter + lcSubbranchho + lcProductcode;
						lcSqlStatement = lcSqlStatement + "and a.finid= " + loVelmera.gnFinancialyear + " ";
						lcSqlStatement += "and p.opgroup_cd in ('WBAC036','WBAC032') ";
						if ((tnParticularexchange == 1)) {
							lcSqlStatement = lcSqlStatement + "and a.ref_date= :exchangecode ";
						}
						lcSqlStatement += "group by a.tran_cd ";
						lcSqlStatement += ") WS ";
						lcSqlStatement += "order by rowpos";
						break;
				}
				loCommand = new OracleCommand(lcSqlStatement, loVelmera.gcConn);
				loCommand.BindByName = true;
				// Each parameter is added only when its placeholder occurs in the final text,
				// because the layout and the flags decide which placeholders exist. Single quotes
				// in the code are turned into double quotes before binding, so A'B binds as A"B.
				if (lcSqlStatement.Contains(":cashbankcode")) {
					loCommand.Parameters.Add(new OracleParameter("cashbankcode", tcCashbankcode.Replace(@"'", @"""")));
				}
				// A null tcExchangecode with tnParticularexchange set to 1 throws here, and the
				// method returns null through the catch.
				if (lcSqlStatement.Contains(":exchangecode")) {
					loCommand.Parameters.Add(new OracleParameter("exchangecode", tcExchangecode.Replace(@"'", @"""")));
				}
				if (lcSqlStatement.Contains(":startdate")) {
					// .Date drops the time of day, so an end value at 14:30 binds as midnight of
					// that day.
					loCommand.Parameters.Add(new OracleParameter("startdate", tdStartdate.Date));
				}
				if (lcSqlStatement.Contains(":enddate")) {
					loCommand.Parameters.Add(new OracleParameter("enddate", tdEnddate.Date));
				}
				foreach (OracleParameter loFilterparam in loFilterparams) {
					// The \b after the name stops a short name from matching a longer one:
					// :regionfilter1 is not found inside :regionfilter10, because the 0 that
					// follows is a word character.
					if (Regex.IsMatch(lcSqlStatement, ":" + loFilterparam.ParameterName + @"\b")) {
						loCommand.Parameters.Add(loFilterparam);
					}
				}
				loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
				// The DataTable is filled before the connection is closed; it holds disconnected
				// data, so it stays usable after the close.
				int lnrecordlength = ((DbDataAdapter)loVelmera.moDataadapter).Fill(lodtbody);
			
				if (loVelmera.gcConn.State == ConnectionState.Open) {
					loVelmera.gcConn.Close();
				}
				// This uses the same message format as the other methods, so twelve rows give 'No
				// of Rows Found12'.
				loVelmera.gcErrormessage = "No of Rows Found" + lodtbody.Rows.Count.ToString();
				return lodtbody;
				
			} catch (Exception ex) {
				// As in showcash, lnErrorline stays 0 when the trace has no ':line' digits.
				int lnErrorline = 0;
				if ((Regex.IsMatch(ex.StackTrace, @":line") == true)) {
					if ((Conversion.Val((Regex.Match(ex.StackTrace, @":line")).Index) > 0.0)) {
						int.TryParse(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrorline);
					}
				}
				loVelmera.gcErrormessage = "Error :" + ex.Message + Environment.NewLine + "Function : " + System.Reflection.MethodBase.GetCurrentMethod().Name + ".ERROR AT LINE NUMBER : " + lnErrorline;
				if (loVelmera.gcConn.State == ConnectionState.Open) {
					loVelmera.gcConn.Close();
				}
				// This logs the firm number, the user id joined to the login IP address, and the
				// SQL text, then returns null.
				loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlStatement);
				return null;
			}
		}
	}
}
