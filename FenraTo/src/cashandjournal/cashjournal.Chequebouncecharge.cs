/*
 * Builds one Oracle query that lists cheque-bounce charge rows for the session's firm and returns
 * them as a DataTable named cheque_bounce_charge. Each row carries the charge amount and its GST
 * split. The method first checks the shared connection on loVelmera, the process bitness, the
 * charge amount, the four GST codes and the output folder. It then builds branch filter text from
 * loVelmera's session fields, joins it into the SQL, fills the table through an adapter kept on
 * loVelmera, and decrypts the flagged table-name columns row by row through getdecrpt. Each exit
 * closes the connection if it is open and reports through loVelmera.gcErrormessage; failures
 * return null.
 */
using System;
using System.Data;
using Velmera;
using Oracle.ManagedDataAccess.Client;

namespace cashandjournal
{

	public partial class cashjournal
	{
		/// <summary>
		/// Needs loVelmera.gcConn already open and tcFilepath non-null. The query itself uses the
		/// dates, tnChargeamount and tnSeperateentry, and tnDatasessionid is passed to getdecrpt.
		/// Any thrown exception ends in the catch block, which logs it and returns null.
		/// </summary>
		public DataTable Chequebouncecharge(DateTime tdStartdate, DateTime tdEnddate, ldclasslibrary loVelmera, int tnDatasessionid, double tnChargeamount, string tcFilepath, string tcSeriescode, string tcSeriestag, string tcExchcode, string tcNarrationline1, string tcNarrationline2, string tcNarrationline3, string tcNarrationline4, string tcSpecialjv, string tcOffsetaccount, DateTime tdJournaldate, string tcSpecialbooktypecode, int tnSpecialvallan, string tcCgstchargecode, string tcSgstchargecode, string tcIgstchargecode, string tcUgstchargecode, int tnUseChqbouncenarration, int tnSeperateentry)
		{
			string lcSqlstring = string.Empty;
			DataTable loDatatable;
			string lcPath;
			bool llFoldercreate;
			string lcBrancheelimsql;
			string lcBranchsubbroelimsql;
			string lcBranchsubbroelimsql2;
			int NumVar;
			int i;
			string lcMainswetablename;
			string lcSelfswetablename;
			string lcErrplacing;
			string lcSelferrplacing;
			loDatatable = new DataTable();
			// The try also covers slips in setup: Trim on a null tcFilepath, or Substring on an
			// empty gcBranchid, both throw and reach the catch.
			try
			{
				//Connection
				if (loVelmera.gcConn.State != ConnectionState.Open)
				{
					// The connection is never opened here, so the caller must open it first; there
					// is nothing to close on this path.
					loVelmera.gcErrormessage = "ERROR- "+ "Unable to connect the server";
					return null;
				}
				// The bitness check runs only on a 64-bit OS, where a 32-bit process is turned
				// away; on a 32-bit OS it is skipped.
				if (Environment.Is64BitOperatingSystem)
				{
					if (!Environment.Is64BitProcess)
					{
						loVelmera.gcErrormessage = "ERROR- " + "OS is 64 bit then mengrp.exe should be compiled for x64 bit proccessor. Please contact EDP";
						if (loVelmera.gcConn.State == ConnectionState.Open)
						{
							loVelmera.gcConn.Close();
						}
						return null;
					}
				}
				//Parameter check
				if (tnChargeamount <= 0)
				{
					// Zero or negative amounts stop here, because the amount is later written into
					// the SQL as the charge and as the base for every GST amount.
					loVelmera.gcErrormessage = "Cheque Bounce Charge amount was not found";
					if (loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				// The four GST codes are checked in the order CGST, SGST, IGST, UGST, so the
				// message names the first one that is null or empty. A code made only of spaces
				// passes.
				if (string.IsNullOrEmpty(tcCgstchargecode))
				{
					loVelmera.gcErrormessage = "CGST charge code was not found";
					if (loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				if (string.IsNullOrEmpty(tcSgstchargecode))
				{
					loVelmera.gcErrormessage = "SGST charge code was not found";
					if (loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				if (string.IsNullOrEmpty(tcIgstchargecode))
				{
					loVelmera.gcErrormessage = "IGST charge code was not found";
					if (loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				if (string.IsNullOrEmpty(tcUgstchargecode))
				{
					loVelmera.gcErrormessage = "UGST charge code was not found";
					if (loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				// A blank or all-space path falls back to the system temp folder.
				if (tcFilepath.Trim() == "")
				{
					lcPath = System.IO.Path.GetTempPath();
				}
				else
				{
					lcPath = tcFilepath.Trim();
				}
				//Create folder
				llFoldercreate = loVelmera.Createdirectory(lcPath);
				// On this failure path the method sets no message of its own before returning
				// null.
				if (llFoldercreate==false)
				{
					if (loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				// Empty fragments mean no branch restriction. They stay empty when gcBranchid does
				// not start with "B" or equals "BR00".
				lcBrancheelimsql = "";
				lcBranchsubbroelimsql = "";
				lcBranchsubbroelimsql2 = "";
				//Security and field restriction start
				if (loVelmera.gcBranchid.Substring(0, 1) == "B")
				{
					if (loVelmera.gcBranchid != "BR00")
					{
						// With gnSubho set to 1 the filter comes from the sub-branch list or from
						// the current user; otherwise it is the single branch in gcBranchcode.
						if (loVelmera.gnSubho == 1)
						{
							NumVar = 0;
							// The OR list is built when the sub-branch array has at most 75
							// entries or the login is individual. Otherwise the filter falls back
							// to vouchers created by this user in this firm.
							if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
							{
								lcBranchsubbroelimsql = " and (vouchermst.branchid='BR') ";
								lcBranchsubbroelimsql2 = " and (vch.branchid='BR') ";
								// Two fragments grow side by side with the same branch codes, one
								// using the vouchermst alias and one using vch. Only the vch one
								// is joined into the query below.
								for (NumVar = 0; NumVar <= loVelmera.gaSubbranchho.Length - 1; NumVar++)
								{
									lcBranchsubbroelimsql = lcBranchsubbroelimsql + " or (vouchermst.branchid='" + Sqltext(loVelmera.gaSubbranchho[NumVar]) + "') ";
									lcBranchsubbroelimsql2 = lcBranchsubbroelimsql2 + " or (vch.branchid='" + Sqltext(loVelmera.gaSubbranchho[NumVar]) + "') ";
									// This look-ahead ends the list at the first blank entry. For
									// ["B1","B2",""], clauses are added for B1 and B2, and the
									// loop breaks while on B2 because the entry after it is blank.
									if (NumVar + 1 <= loVelmera.gaSubbranchho.Length - 1)
									{
										if (loVelmera.gaSubbranchho[NumVar + 1].Trim() != string.Empty)
										{
											lcBranchsubbroelimsql += ") ";
											lcBranchsubbroelimsql2 += ") ";
										}
										else
										{
											lcBranchsubbroelimsql += ") ";
											lcBranchsubbroelimsql2 += ") ";
											break;
										}
									}
								}
								// Any one of the eight flags turns on the account filter. Each
								// entry then adds one subquery, chosen in the order family,
								// sub-family, dealer, current dealer, cross dealer, team leader,
								// introducer; any other flag, the relationship filter included,
								// falls to the SPONSORID form.
								if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
								{
									NumVar = 0;
									// The clause is seeded with the always-false "(1=2)" so that
									// every later " or ..." only adds alternatives.
									lcBrancheelimsql += " and ((1=2) ";
									for (NumVar = 0; NumVar <= loVelmera.gaSubbranchcode.Length - 1; NumVar++)
									{
										if (loVelmera.gnFamilyfilter == 1)
										{
											lcBrancheelimsql = lcBrancheelimsql + " or billtomst.acctcode in ( select accode from mbr where contactnum='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "') ";
										}
										else
											if (loVelmera.gnSubFamilyfilter == 1)
											{
												lcBrancheelimsql = lcBrancheelimsql + " or billtomst.acctcode in ( select accode from mbr where contactnum='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "') ";
											}
											else
												if (loVelmera.gnDealerfilter == 1)
												{
													lcBrancheelimsql = lcBrancheelimsql + " or billtomst.acctcode in ( select accode from mbr where dealercode='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "') ";
												}
												else
													if (loVelmera.gnCurDealerfilter == 1)
													{
														lcBrancheelimsql = lcBrancheelimsql + " or billtomst.acctcode in ( select accode from mbr where  CURRENTELO ='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "') ";
													}
													else
														if (loVelmera.gnCrossdealerfilter == 1)
														{
															lcBrancheelimsql = lcBrancheelimsql + " or billtomst.acctcode in ( select accode from mbr where dealercode='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "' and curelo!='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "') ";
														}
														else
															if (loVelmera.gnTeamleaderfilter == 1)
															{
																lcBrancheelimsql = lcBrancheelimsql + " or billtomst.acctcode in ( select accode from mbr where dealercode in (select dealercode from mbr where accode='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "') ";
															}
															else
																if (loVelmera.gnIntroducerfilter == 1)
																{
																	lcBrancheelimsql = lcBrancheelimsql + " or billtomst.acctcode in ( select accode from mbr where contactnum in ( select contactnum from mbr where accode='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "') ";
																}
																else
																	lcBrancheelimsql = lcBrancheelimsql + " or billtomst.acctcode in ( select accode from mbr where SPONSORID='" + Sqltext(loVelmera.gaSubbranchcode[NumVar]) + "') ";
										// Same blank-entry look-ahead as the branch list: the loop
										// stops after the last non-blank code.
										if (NumVar + 1 <= loVelmera.gaSubbranchcode.Length - 1)
										{
											if (loVelmera.gaSubbranchcode[NumVar + 1].Trim() != string.Empty)
											{
												lcBrancheelimsql = lcBrancheelimsql + ") ";
											}
											else
											{
												lcBrancheelimsql = lcBrancheelimsql + ") ";
												break;
											}
										}
									}
								}
							}
							else
							{
								// For a long sub-branch list without individual login, rows are
								// limited to branch 'BR' vouchers of this firm that were created
								// by the current user.
								lcBranchsubbroelimsql2 = "  and (vch.branchid='BR' ";
								lcBranchsubbroelimsql2 = lcBranchsubbroelimsql2 + " and vch.firmnumber='" + Sqltext(loVelmera.gcFirmnumber) + "' and vch.createdby='" + Sqltext(loVelmera.gcUserid) + "') ";
								lcBranchsubbroelimsql2 += ") ";
								lcBranchsubbroelimsql = " and (vouchermst.branchid='BR' ";
								lcBranchsubbroelimsql = lcBranchsubbroelimsql + " and vouchermst.firmnumber='" + Sqltext(loVelmera.gcFirmnumber) + "' and vouchermst.createdby='" + Sqltext(loVelmera.gcUserid) + "') ";
								lcBranchsubbroelimsql += ") ";
							}
						}
						else
						{
							// Outside sub-HO mode a single branch is allowed; Sqltext doubles any
							// quote in its code.
							lcBranchsubbroelimsql = " and (vouchermst.branchid='" + Sqltext(loVelmera.gcBranchcode) + "') ";
							lcBranchsubbroelimsql2 = " and (vch.branchid='" + Sqltext(loVelmera.gcBranchcode) + "') ";
						}
					}
				}
				// The outer select wraps a UNION ALL of voucher rows and bounced-cheque rows. That
				// union is cross-joined with one row of charge and GST figures and sorted by
				// firmnumber.
				lcSqlstring += "select * from (";
				// A value of 0 wraps each narration column in decode, giving the narration when
				// tgl.glcode is not null and an empty string otherwise. Any other value reads the
				// narration columns directly.
				if (tnSeperateentry == 0)
				{
					lcSqlstring += "select tcse.firmnumber,";
					lcSqlstring += "tcse.acctcode,tcse.description,tcse.vouchernumber,tcse.bookid,tcse.fileid,tcse.saleid,tcse.dispid,";
					lcSqlstring += "decode(case when tgl.glcode is null then 0 else 1 end,1,tgl.CHEQUEBOUNCERNARRATION1,'') as details,";
					lcSqlstring += "decode(case when tgl.glcode is null then 0 else 1 end,1,tgl.CHEQUEBOUNCERNARRATION2,'') as details2,";
					lcSqlstring += "decode(case when tgl.glcode is null then 0 else 1 end,1,tgl.CHEQUEBOUNCERNARRATION3,'') as details3,";
					lcSqlstring += "decode(case when tgl.glcode is null then 0 else 1 end,1,tgl.CHEQUEBOUNCERNARRATION4,'') as details4 ";
					lcSqlstring += " from (";
					// The inner voucher query ties vouchers to bill-to, service charge, service
					// detail, case and account tables. It then filters by firm, non-adjustment
					// vouchers, the branch fragment, the date range and the financial year.
					lcSqlstring += "SELECT vch.firmnumber,accountmst.acctcode,accountmst.description,trim ( vch.vouchernumber ) as vouchernumber,  vch.bookid,     caseinfo.fileid as fileid,     caseinfo.sale_id as saleid,  caseinfo.disp_id as dispid     FROM vouchermst vch";
					lcSqlstring += " JOIN billtomst ON  billtomst.acctcode        =vch.billtopartycode AND billtomst.companyid       = vch.companyid JOIN serchg ON serchg.submitted= 'Y' and serchg.rowslno  =vch.childslno AND serchg.vouchernumber=vch.vouchernumber AND serchg.companyid      = vch.companyid AND TRUNC(serchg.vouchdate)      = vch.vouchdate AND serchg.bookid           = vch.bookid AND serchg.financialyear   = vch.financialyear";
					lcSqlstring += " JOIN servicedtl cld ON serchg.financialyear  = cld.financialyear AND serchg.vouchernumber    = cld.vouchernumber AND serchg.vouchdate         = cld.vouchdate AND serchg.bookid              = cld.bookid AND serchg.companyid         = cld.companyid AND cld.rowslno           = serchg.rowslno";
					lcSqlstring += " JOIN lgemst ON cld.ssivslno         = lgemst.rowslno JOIN newcasehd ON serchg.ssivno          = newcasehd.rowslno JOIN caseinfo ON caseinfo.rowslno         = serchg.ssivno";
					lcSqlstring += " JOIN eventsmst ON eventsmst.eventid        = serchg.refrowslno AND eventsmst.companyid       = serchg.companyid join accountmst on vch.accode=accountmst.acctcode and vch.companyid=accountmst.companyid";
					lcSqlstring = lcSqlstring + " WHERE (vch.firmnumber='" + Sqltext(loVelmera.gcFirmnumber) + "') ";
					lcSqlstring = lcSqlstring + " and vch.isgsttaxadjustmentvoucher = 'N' " + lcBranchsubbroelimsql2;
					// Dates go in as dd-MMM-yyyy text with the matching DD-MON-YYYY mask. The
					// Oracle session's date language must therefore accept the English month
					// abbreviation of the invariant culture.
					// BETWEEN includes both ends.
					lcSqlstring = lcSqlstring + " and  to_date(vch.vouchdate)  between to_date('" + tdStartdate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY')";
					lcSqlstring = lcSqlstring + " and to_date('" + tdEnddate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
					// The financial year is appended as an unquoted number.
					lcSqlstring = lcSqlstring + " AND vch.financialyear    = " + loVelmera.gnFinancialyear + "";
					// rownum<=1 lets at most one voucher row out of the inner query, before the
					// join to tally_gl. So this part of the union yields only the tally_gl rows
					// that match that one voucher.
					lcSqlstring += " AND rownum<=1";
					lcSqlstring += ") tcse JOIN tally_gl tgl ON tcse.vouchernumber=tgl.VOUCHERNUMBER AND tcse.firmnumber=tgl.firmnumber";
				}
				else
				{
					lcSqlstring += "select tcse.firmnumber,";
					lcSqlstring += "tcse.acctcode,tcse.description,tcse.vouchernumber,tcse.bookid,tcse.fileid,tcse.saleid,tcse.dispid,";
					lcSqlstring += "tgl.CHEQUEBOUNCERNARRATION1 as details,tgl.CHEQUEBOUNCERNARRATION2 as details2,";
					lcSqlstring += "tgl.CHEQUEBOUNCERNARRATION3 as details3,tgl.CHEQUEBOUNCERNARRATION4 as details4 ";
					lcSqlstring += " from (";
					lcSqlstring += "SELECT vch.firmnumber,accountmst.acctcode,accountmst.description,trim ( vch.vouchernumber ) as vouchernumber,  vch.bookid,     caseinfo.fileid as fileid,     caseinfo.sale_id as saleid,  caseinfo.disp_id as dispid     FROM vouchermst vch";
					lcSqlstring += " JOIN billtomst ON  billtomst.acctcode        =vch.billtopartycode AND billtomst.companyid       = vch.companyid JOIN serchg ON serchg.submitted= 'Y' and serchg.rowslno  =vch.childslno AND serchg.vouchernumber=vch.vouchernumber AND serchg.companyid      = vch.companyid AND TRUNC(serchg.vouchdate)      = vch.vouchdate AND serchg.bookid           = vch.bookid AND serchg.financialyear   = vch.financialyear";
					lcSqlstring += " JOIN servicedtl cld ON serchg.financialyear  = cld.financialyear AND serchg.vouchernumber    = cld.vouchernumber AND serchg.vouchdate         = cld.vouchdate AND serchg.bookid              = cld.bookid AND serchg.companyid         = cld.companyid AND cld.rowslno           = serchg.rowslno";
					lcSqlstring += " JOIN lgemst ON cld.ssivslno         = lgemst.rowslno JOIN newcasehd ON serchg.ssivno          = newcasehd.rowslno JOIN caseinfo ON caseinfo.rowslno         = serchg.ssivno";
					lcSqlstring += " JOIN eventsmst ON eventsmst.eventid        = serchg.refrowslno AND eventsmst.companyid       = serchg.companyid join accountmst on vch.accode=accountmst.acctcode and vch.companyid=accountmst.companyid";
					lcSqlstring = lcSqlstring + " WHERE (vch.firmnumber='" + Sqltext(loVelmera.gcFirmnumber) + "') ";
					lcSqlstring = lcSqlstring + " and vch.isgsttaxadjustmentvoucher = 'N' " + lcBranchsubbroelimsql2;
					lcSqlstring = lcSqlstring + " and  to_date(vch.vouchdate)  between to_date('" + tdStartdate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY')";
					lcSqlstring = lcSqlstring + " and to_date('" + tdEnddate.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD-MON-YYYY') ";
					lcSqlstring = lcSqlstring + " AND vch.financialyear    = " + loVelmera.gnFinancialyear + "";
					lcSqlstring += " AND rownum<=1) tcse JOIN tally_gl tgl ON tcse.vouchernumber=tgl.VOUCHERNUMBER AND tcse.firmnumber=tgl.firmnumber";
				}
				// UNION ALL keeps duplicate rows. Both branches must list twelve columns in the
				// same order, and the result takes its column names from the first branch.
				lcSqlstring += " UNION all";
				// Bounced-cheque rows get firmnumber '0', bookid 'N', and a vouchernumber made of
				// '000' followed by refno.
				lcSqlstring += " select '0' as firmnumber,trim(meminfo.memberid) as acctcode,accountmst.description as description,trim('000'||refno) as vouchernumber,trim('N') as bookid,inv.accode as fileid, trim(refno) as saleid,'' as dispid,";
				// DETAILS reads 'Cheque Bounce Charge-' followed by the bounce date as dd/mm/rrrr.
				lcSqlstring += "trim('Cheque Bounce Charge-' || to_char(cb.bounced_date,'dd/mm/rrrr')) as DETAILS,";
				// DETAILS2 joins the account number, a bank name and a branch name. The bank name
				// appears only when the trimmed BANKBRANDET.BANKCODE is a single digit from 1 to 9
				// and the name is not 'NONE'; banks.name is preferred over banktype.bankname.
				lcSqlstring += "'BANK A/C.No. '|| customers.accno|| ', '|| CASE WHEN UPPER(TRIM(BANKBRANDET.BANKCODE)) IN ('1','2','3','4','5','6','7','8','9')";
				lcSqlstring += "THEN (CASE WHEN TRIM(nvl(banks.name,banktype.bankname)) = 'NONE' THEN '' ELSE nvl(banks.name,banktype.bankname)";
				// The branch name comes from customers.branch_name, or from the trimmed
				// Others.Branchname when that is null.
				lcSqlstring += "END) ELSE '' END|| ' ' || case when customers.branch_name is null then trim(Others.Branchname) else customers.branch_name end as DETAILS2,";
				lcSqlstring += "'Cheque No: ' || cb.cheque_no || ' Bounced Amt : ' || cb.Bounced_Amount as DETAILS3,'' as DETAILS4";
				lcSqlstring += " from chequebounced cb";
				lcSqlstring += " left outer join ptvmst m on m.mptvmstno = cb.mvoucherrowslno and m.companyid=cb.companyid";
				lcSqlstring += " left outer join ptvted d on d.mptvted = cb.vmrowslno and d.companyid = cb.companyid";
				lcSqlstring += " left outer join rytinvhd inv on inv.rowslno = cb.invrowslno and inv.companyid = cb.companyid";
				lcSqlstring += " left outer join daybookhd on daybookhd.rowslno = cb.daybookrowslno and daybookhd.companyid = cb.companyid";
				lcSqlstring += " left outer join daybooked on daybooked.mdaybookhd = cb.dbrowslno and daybooked.companyid = cb.companyid";
				lcSqlstring += " left outer join customers on customers.customer_id = d.reference and customers.companyid = cb.companyid";
				lcSqlstring += " left outer join banks on customers.cheq_bank_name = banks.id and customers.companyid = banks.companyid";
				lcSqlstring += " left outer join banktype on banktype.id = customers.bank_acct_type and customers.companyid = banktype.companyid";
				lcSqlstring += " left outer join accountmst on cb.accode = accountmst.acctcode and cb.companyid = accountmst.companyid";
				// The trailing comma switches to comma-listed tables. Their links are made in the
				// WHERE clause, some with Oracle's (+) outer-join marker.
				lcSqlstring += " left outer join memberinfo meminfo on meminfo.membersegmentslno = cb.idrowslno and meminfo.companyid = cb.companyid,";
				lcSqlstring += "BANKBRANCHMST, others,BANKBRANCHDET,BANKNAMEMST,BANKBRANDET ";
				// cb.submitted = 'Y' appears again below; both copies only limit rows to submitted
				// bounces of this firm.
				lcSqlstring = lcSqlstring + " Where (cb.submitted = 'Y') and (cb.firmnumber = '" + Sqltext(loVelmera.gcFirmnumber) + "') ";
				lcSqlstring += " and Customers.CHEQ_BRANCH_CODE=BankBranchMst.Code(+)         ";
				lcSqlstring += "and upper(TRIM(others.Gencd)) = 'CHEQUE BANKCODE' and UPPER(customers.cheq_bank_name)=UPPER(TRIM(BankBranchDet.BranchCode)) and UPPER(customers.cheq_bank_name)=UPPER(TRIM(BankNameMst.Code(+)))           ";
				lcSqlstring += "and upper(TRIM(BankNameMst.BANKCODE))=upper(trim(BankBrandet.BankCode(+))) and trim(upper(others.gencode)) != '99' and upper(customers.psrefno) = 'BA' ";
				lcSqlstring += " and cb.generated ='R' and cb.submitted = 'Y'";
				// The literal '2000-01-01' is converted with the session's default date format,
				// since no mask is given.
				lcSqlstring += " and to_date(cb.chargevaliddate) > to_date('2000-01-01') ";
				// Because the conditions on d and m sit in WHERE, rows whose outer joins to those
				// tables found no match drop out.
				lcSqlstring += " and cb.schemerowslno=-1 and cb.successful_coll is null and id_type = 'MP' and d.modeofoccurance = 'R'";
				lcSqlstring += " and to_date(m.vouchdate) <= to_date(cb.vouchdate) and d.modeofpayment='D'";
				// The cross join gives every row the same charge figures from one swetablemst row.
				// If the firm has no such row, the whole result is empty and the method reports
				// "No data found".
				lcSqlstring += ") cbd cross join (";
				// The amount is written into the SQL as text. Each GST amount is the charge times
				// the rate over 100, rounded to 2 places, with a missing rate counted as 0. For
				// example, 118 at a CGST rate of 9 gives round(10.62,2) = 10.62.
				lcSqlstring = lcSqlstring + "select " + tnChargeamount + " as chargeamount,";
				lcSqlstring = lcSqlstring + "round(" + tnChargeamount + "*nvl(gst.cgstrate,0)/100,2) as cgstamount,";
				lcSqlstring = lcSqlstring + "round(" + tnChargeamount + "*nvl(gst.sgstrate,0)/100,2) as sgstamount,";
				lcSqlstring = lcSqlstring + "round(" + tnChargeamount + "*nvl(gst.igstrate,0)/100,2) as igstamount,";
				lcSqlstring = lcSqlstring + "round(" + tnChargeamount + "*nvl(gst.ugstrate,0)/100,2) as ugstamount,";
				// 'Y' is written only for 1, so a value such as 2 reads narrations directly above
				// but is still marked 'N' here.
				if (tnSeperateentry == 1)
				{
					lcSqlstring += "'Y' as seperateentry,";
				}
				else
				{
					lcSqlstring += "'N' as seperateentry,";
				}
				// These table-name columns may be stored encrypted, as encryptedstatus shows; they
				// are decoded after the fill.
				lcSqlstring += "gst.encryptedstatus,gst.mainswetablename,gst.selfswetablename,gst.errplacing,gst.selferrplacing";
				lcSqlstring += " from swetablemst gst";
				lcSqlstring = lcSqlstring + " where (gst.firmnumber='" + Sqltext(loVelmera.gcFirmnumber) + "') ";
				lcSqlstring += " and rownum<=1) chg order by firmnumber ";
				// The adapter is kept on loVelmera, replacing any earlier one.
				loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
				NumVar = loVelmera.moDataadapter.Fill(loDatatable);
				// An empty result is an error, whether no rows matched or the firm has no
				// swetablemst row.
				if (loDatatable.Rows.Count==0)
				{
					loVelmera.gcErrormessage = "No data found";
					if (loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				//New table name
				loDatatable.TableName = "cheque_bounce_charge";
				lcMainswetablename = string.Empty;
				lcSelfswetablename = string.Empty;
				lcErrplacing = string.Empty;
				lcSelferrplacing = string.Empty;
				// The loop writes the plain values back into each row. Rows with encryptedstatus 1
				// go through getdecrpt with the session id; others are copied as they are. All
				// four values are trimmed either way. A null encryptedstatus makes Convert.ToInt32
				// throw, which leads to the catch.
				for (i = 0; i <= loDatatable.Rows.Count - 1; i++)
				{
					if (System.Convert.ToInt32(loDatatable.Rows[i]["encryptedstatus"]) == 1)
					{
						lcMainswetablename = getdecrpt(loDatatable.Rows[i]["mainswetablename"].ToString(), tnDatasessionid, loVelmera);
						lcSelfswetablename = getdecrpt(loDatatable.Rows[i]["selfswetablename"].ToString(), tnDatasessionid, loVelmera);
						lcErrplacing = getdecrpt(loDatatable.Rows[i]["errplacing"].ToString(), tnDatasessionid, loVelmera);
						lcSelferrplacing = getdecrpt(loDatatable.Rows[i]["selferrplacing"].ToString(), tnDatasessionid, loVelmera);
					}
					else
					{
						lcMainswetablename = System.Convert.ToString(loDatatable.Rows[i]["mainswetablename"]);
						lcSelfswetablename = System.Convert.ToString(loDatatable.Rows[i]["selfswetablename"]);
						lcErrplacing = System.Convert.ToString(loDatatable.Rows[i]["errplacing"]);
						lcSelferrplacing = System.Convert.ToString(loDatatable.Rows[i]["selferrplacing"]);
					}
					loDatatable.Rows[i]["mainswetablename"] = lcMainswetablename.Trim();
					loDatatable.Rows[i]["selfswetablename"] = lcSelfswetablename.Trim();
					loDatatable.Rows[i]["errplacing"] = lcErrplacing.Trim();
					loDatatable.Rows[i]["selferrplacing"] = lcSelferrplacing.Trim();
				}
				//Closing the connection
				if (loVelmera.gcConn.State == ConnectionState.Open)
				{
					loVelmera.gcConn.Close();
				}
				// Success also writes gcErrormessage, with the row count and without the "ERROR- "
				// prefix.
				loVelmera.gcErrormessage = "Record count: " + loDatatable.Rows.Count;
				// The caller gets a copy made through DefaultView. No sort or filter is set on the
				// view here, so the copy keeps the query's order.
				return loDatatable.DefaultView.ToTable();
			}
			catch (Exception exceptionObject)
			{
				var loError = exceptionObject;
				var loErrorcode = string.Empty;
				// The error code is cut from the stack trace, starting six characters after the
				// first "#". If the trace has no "#", IndexOf returns -1 and the cut starts at
				// index 5.
				if (System.Text.RegularExpressions.Regex.IsMatch(loError.StackTrace, "line"))
				{
					if (System.Text.RegularExpressions.Regex.Match(loError.StackTrace, "line").Index > 0)
					{
						loErrorcode = System.Convert.ToString(loError.StackTrace.Substring(loError.StackTrace.IndexOf("#", 0, StringComparison.Ordinal) + 6));
					}
				}
				// The message joins the exception text, this method's name and the extracted code.
				loVelmera.gcErrormessage = "ERROR- " + loError.Message + Environment.NewLine + "METHOD- " + System.Reflection.MethodBase.GetCurrentMethod().Name + "> " + loErrorcode;
				//Log
				loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loError.StackTrace, loVelmera.gcErrormessage, "", "", lcSqlstring);
				if (loVelmera.gcConn.State == ConnectionState.Open)
				{
					loVelmera.gcConn.Close();
				}
				return null;
			}
		}

		/// <summary>
		/// Doubles every single quote so the value stays inside a quoted SQL literal; for example,
		/// O'Neil becomes O''Neil. A null comes back as null, and C# concatenation turns it into an
		/// empty string.
		/// </summary>
		private static string Sqltext(string tcValue)
		{
			if (tcValue == null)
			{
				return null;
			}
			return tcValue.Replace("'", "''");
		}
	}
}
