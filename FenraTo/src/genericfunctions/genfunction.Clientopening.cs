using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Runtime.CompilerServices;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
	/// <summary>
	/// Api to process different funcatnlties
	/// </summary>
	/// <remarks></remarks>
	public partial class genfunction
	{
		/// <summary>
		/// Start, End date and 
		/// </summary>
		/// <param name="tdStartdate"></param>
		/// <param name="tdEnddate"></param>
		/// <param name="tcStatus"></param>
		/// <param name="loVelmera">Handling variables for comman function</param>
		/// <param name="tlMobile">Whether mobile version or nor</param>
		/// <param name="tcClientcode">Client code can be passed</param>
		/// <param name="tnAngleselection">Type of customn</param>
		/// <remarks></remarks>
		public DataTable Clientopening(DateTime tdStartdate, DateTime tdEnddate, string tcStatus, Velmera.ldclasslibrary loVelmera, bool tlMobile, string tcClientcode, int tnAngleselection)
		{
			// Every failure path stores a message in gcErrormessage and returns null, so callers
			// must test for null before reading the table. The connection in loVelmera must
			// already be open, and it is closed on every exit, including success.
			var lcsqlcmd = string.Empty;
			DataTable loClient;
			string lcClientwhere;
			int lnI;
			DataTable loFirm;
			string lcAllopenstatus;
			DataTable goCompcode;
			string lcRetstring;
			int lnJ;
			string lcSourcecode;
			int lnClientlength;
			DataTable ldtRet;
			int lnErrorlinenumber;
			try
			{
				// A 32-bit process on a 64-bit system is turned away before any database work, and
				// the open connection is closed first.
				if (Environment.Is64BitOperatingSystem == true & Environment.Is64BitProcess == false)
				{
					// If 32 Bit process on a 64 Bit system, shows message
					loVelmera.gcErrormessage = "Allow 32 Bit" + Environment.NewLine +
					"To Enable Set Rule For Executable" + "\r\n" +
					"If Problem Persists Contact Torrito";

					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					ldtRet = null;
					return ldtRet;
				}
				// This method never opens the connection itself. If the connection is not open, it
				// returns null and leaves the connection state unchanged.
				if (loVelmera.gcConn.State != ConnectionState.Open)
				{
					// If Check error message in object
					loVelmera.gcErrormessage = "Connect to Connection to the Connection properly";
					ldtRet = null;
					return ldtRet;
				}

				loClient = new DataTable();
				lcClientwhere = string.Empty;

				// Validate and build where clause for reflecting branch wise Client grid.
				if (loVelmera.gcBranchid.Substring(0, 1) == "9")
				{
					// If Different company login, then no conditions applied for the company.
					if (loVelmera.gcBranchid != "9999")
					{
						// Use Subbranch code for HO Users
						if (loVelmera.gnSubho == 1)
						{
							// If HO-user, build condition to show all clients of the HO
							lcClientwhere = " and (";
							// Branch ids starting with "9", other than "9999", get a branch
							// restriction. Any other id, or exactly "9999", leaves lcClientwhere
							// empty, so all branches of the firm are listed. An empty gcBranchid
							// makes Substring throw, which ends in the catch block with a null
							// result.
							for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
							{
								// Convert.ToChar(39) is the single quote around each code, and
								// Sqlvalue doubles any quote inside it. For example, O'Neil
								// becomes 'O''Neil'.
								lcClientwhere = lcClientwhere + "  dscdetails.otherbranch = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gaSubbranchho[lnI]) + Convert.ToChar(39).ToString() + " ";
								// If Maximum 'Sub Branch limit is reached
								if (lnI + 1 <= loVelmera.gaSubbranchho.Length - 1)
								{
									// The sub-branch list ends at the first blank entry after the
									// current one. That closes the group, and any entries after
									// the blank are ignored.
									if (loVelmera.gaSubbranchho[lnI + 1].Trim() != string.Empty)
									{
										lcClientwhere += " or ";
									}
									else
									{
										lcClientwhere += " ) ";
										break;
									}
								}
								else
								{
									lcClientwhere += " ) ";
								}
							}


							// Only one column is used for this second group. The first flag found
							// set decides it, in this order: family, sub-family, first dealer,
							// current dealer, team leader, introducer, and otherwise relationship
							// manager.
							if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
							{
								lcClientwhere += " and (";
								// The same blank-entry rule ends this list. The group is ANDed
								// with the sub-branch group above.
								for (lnI = 0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
								{
									if (loVelmera.gnFamilyfilter == 1)
									{
										lcClientwhere = lcClientwhere + " dscdetails.FAMILY = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gaSubbranchcode[lnI]) + Convert.ToChar(39).ToString() + " ";
									}
									else if (loVelmera.gnSubFamilyfilter == 1)
									{
										lcClientwhere = lcClientwhere + " dscdetails.subfamily = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gaSubbranchcode[lnI]) + Convert.ToChar(39).ToString() + " ";
									}
									else if (loVelmera.gnDealerfilter == 1)
									{
										lcClientwhere = lcClientwhere + " dscdetails.firstdealerid = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gaSubbranchcode[lnI]) + Convert.ToChar(39).ToString() + " ";
									}
									else if (loVelmera.gnCurDealerfilter == 1)
									{
										lcClientwhere = lcClientwhere + " dscdetails.curdealerid = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gaSubbranchcode[lnI]) + Convert.ToChar(39).ToString() + " ";
									}
									else if (loVelmera.gnTeamleaderfilter == 1)
									{
										lcClientwhere = lcClientwhere + " dscdetails.teamleader = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gaSubbranchcode[lnI]) + Convert.ToChar(39).ToString() + " ";
									}
									else if (loVelmera.gnIntroducerfilter == 1)
									{
										lcClientwhere = lcClientwhere + " dscdetails.INTRODUCER = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gaSubbranchcode[lnI]) + Convert.ToChar(39).ToString() + " ";
									}
									else
									{
										lcClientwhere = lcClientwhere + " dscdetails.relationshipmgr = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gaSubbranchcode[lnI]) + Convert.ToChar(39).ToString() + " ";
									}
									//--If Maximum Sub Branch limit is reached
									if (lnI + 1 <= loVelmera.gaSubbranchcode.Length - 1)
									{
										if (loVelmera.gaSubbranchcode[lnI + 1].Trim() != string.Empty)
										{
											lcClientwhere += " or ";
										}
										else
										{
											lcClientwhere += " ) ";
											break;
										}
									}
									else
									{
										lcClientwhere += " ) ";
									}
								}
							}
						}
						else
						{
							// If not HO user, then process with the branch code
							lcClientwhere = " and dscdetails.otherbranch = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcBranchcode) + Convert.ToChar(39).ToString() + " ";
						}
					}
				}

				goCompcode = new DataTable();
				lcsqlcmd = string.Empty;
				lcsqlcmd += "Select first 1 * from frmcomp where dscs.code =" + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcFirmnumber) + Convert.ToChar(39).ToString();
				loVelmera.moDataadapter = new OracleDataAdapter(lcsqlcmd, loVelmera.gcConn);
				loVelmera.moDataadapter.Fill(goCompcode);

				loFirm = new DataTable();
				lcRetstring = string.Empty;
				// If No records found in main table, then exit out of the function.
				if (goCompcode.Rows.Count == 0)
				{
					// This exit must come before the report query. The display-text loop later
					// reads firmname from row 0 of goCompcode, so that row has to exist.
					if (loVelmera.gcConn.State == ConnectionState.Open)
						loVelmera.gcConn.Close();
					loVelmera.gcErrormessage = "Product(dev) not properly configured.";
					ldtRet = null;
					return ldtRet;
				}

				// Convert displays all open status as original code. This part identifies the requested
				// items.  Assign the code.
				lcAllopenstatus = string.Empty;
				// The match is exact and case-sensitive. "All Status" adds no filter and "As On"
				// keeps rows with clencdate up to today. Any other text, including an empty one,
				// keeps only status 'O'. A null tcStatus throws and ends in the catch block. The
				// status filter is applied only in the mode 1 and 2 query.
				switch (tcStatus.Trim())
				{
					case "All Status":
						lcAllopenstatus = string.Empty;
						break;
					case "As On":
						lcAllopenstatus = " AND dscdetails.Clencdate  <= SYSDATE ";
						break;
					default:
						lcAllopenstatus = " AND dscdetails.Actofstaion = 'O' ";
						break;
				}

				// For Angle Selection version use updted field list with distribution layer also.
				if (tnAngleselection == 1 || tnAngleselection == 2)
				{
					// Modes 1 and 2 list clients by opening date (clencdate) alone. Any other mode
					// value takes the union query further down.
					lcsqlcmd = " SELECT dscdetails.accno,dscdetails.refno,dscdetails.form2no,dscdetails.staffcode,dscdetails.otherbranch,dscdetails.FAMILY,dscdetails.member,dscdetails.name00,dscdetails.name01,dscdetails.clencdate,dscdetails.firstdealerid,dscdetails.curdealerid, dscdetails.teamleader,dscdetails.introducer,dscdetails.relationshipmgr,dscdetails.pan_num,dscdetails.ckitcode,dscdetails.actofstaion,dscdetails.spcl_code,dscdetails.amcdetails,dscdetails.amount,dscdetails.refdate, dscdetails.pnoname,dscdetails.address00,dscdetails.address01,dscdetails.address02,dscdetails.cityname,dscdetails.cscode,dscdetails.city,dscdetails.zipcode,dscdetails.mobile,dscdetails.EMAIL,dscdetails.segmentcode,dscdetails.filler43,dscdetails.exclcode,dscdetails.birthdate,dscdetails.LCSDATE1,dscdetails.procdate,dscdetails.depchqamt,dscdetails.postoffice,dscdetails.dsccode,dscdetails.cscode getcsccode, familyhead.name00 familyhead, dscdetails.nominee,dscdetails.prexmode,subbr.pnoname branchname, brokinfo.pnoname dealername, teamldr.pnoname teamleadername,exclude.pnoname exclusionname, accdormant.pnoname dormantname, sigbo.pnoname bankname ";
					// IFB6 distrbution layer is also fetched.
					lcsqlcmd += ", distribution.pnoname ifb6, '' vchrnum, segment.pnoname segmentname,follow.pnoname followupname, places.pnoname placename,placesstate.pnoname occupationname, placesstate.pnoname broker, case when to_char(accounts.pnoname) is not null then to_char(accounts.pnoname) else to_char(dscdetails.chqnobr) END chqname, accounts.cashadd caddress00,accounts.cashadd caddress01,accounts.cashadd caddress02 ,accounts.cashcity ccity, dscdetails.Sblname id, banksbl.pnoname iname, signmst.pnoname FirmName, signmst.address address95,signmst.address firmaddress00,signmst.pntel firmaddress01,signmst.pntel firmaddress02, dscdetails.fileno, dscdetails.Ifsc, anaact.filler23 angletotalholdings, dscdetails.lastname,signmst.CVCODE,CASE WHEN signmst.door_no <> '' THEN (SELECT pnoname  FROM signmst WHERE code = signmst.door_no)END  City_code ,ANAACT.FULLNAME ";
					// Profession field is fetched from db.
					lcsqlcmd += ", anaact.FILLER27 profession ";
					// Only mode 1 selects the empty compname column. The display-text loop after
					// the fill writes into that column, and it runs only for mode 1.
					if (tnAngleselection == 1)
					{
						// Angle Selection
						// Added for Angle Selection from 20121212 for displaying holding records
						lcsqlcmd = lcsqlcmd + "  ,DSCDETAILS.ISSUEBANKPREFIX FOLIODTLS,'' PMSCTR,'' PMSDTR,'' OLDBALAMT,'' OLDJRNDATE,'' LASTMOVDONE,'' LASTQTMPTIONS,'' ETURNLASTDONE,'' EXCESSCERT,'' compname " +
							   ", dscdetails.subfamily,dscdetails.sbcode,dscdetails.leadno ,dscdetails.fillername mutual_gujarat_id,familyhead1.pnoname frimmanagercode,dscdetails.EXCLMOB,";
						lcsqlcmd = lcsqlcmd + " accdormant.PNONAME1 branchregion, subbr.FILLERNAME branchcategory,subbr.ADDRESS00 PROCEEDSCREDITFLDR,subbr.ADDRESS01 PROCEEDSDEBITFLDR,subbr.ADDRESS02 DIVIDENDCREDITFLDR,subbr.PNOS DIVIDENDDEBITFLDR,subbr.CITYNAME MANDATEFLDR,subbr.CITY FOLIODTLSFLDR,anaact.FILLER16 MANDATESTATUS, ";
						lcsqlcmd = lcsqlcmd + " subbr.ADDRESS04 DESPSTATES,signmst.REPEMP CLIENTLOGINENABLED,signmst.BANK2CD CLIENTLOGINENABLEDFLDR,banksbl.PNOS1 CRCURRESIDSTATUS,banksbl.PNOS RESIDENCESTATUS,banksbl.FAX1 PREFERREDDEMAT,banksbl.FAX2 STLECDPDPSTAT,banksbl.ADDRESS02 HOLDINGRECSTATUS";
						// Added for Applicant Age
						lcsqlcmd = lcsqlcmd + " ,dscdetails.CLTAGEGRP SEARCHGROUP ";
						// Applicant Age Ends here
						// Added for Occupation Code
						lcsqlcmd = lcsqlcmd + " ,anaact.FILLER27 OCCUPATIONCODE";
						// Occupation Code Ends here
						// Added for Google Map link to Client Code
						lcsqlcmd = lcsqlcmd + " , CASE WHEN substr(dscdetails.ACCNO,0,2)=58 THEN  'https://investor.dorteren.in/client-investor-tab?recordId='|| nvl(signmst.WELCOMEPROC,'') ELSE 'https://investors.dorteren.in/client-investor-tab?recordId='|| nvl(signmst.WELCOMEPROC,'') END GOOGLELINKCLIENTCODE";
					}
					lcsqlcmd = lcsqlcmd + " ,Upper(CASE WHEN instr(DSCDETAILS.PNONEF,'Functional') > 0 AND substr(instr(DSCDETAILS.PNONEF,'Functional'),0,9) = 1 THEN 'Y' ELSE 'N' END) FUNCTIONALUNIT";
					lcsqlcmd = lcsqlcmd + " ,dscdetails.code dscdetails_code ";
					lcsqlcmd = lcsqlcmd + " ,RELATIONS.FIELD2 RELATIONSHIP ";
					// Each part is joined with '-'. A null mob_ilfo_no becomes 00000, and 42
					// becomes 00042. form2no is padded to 25 characters the same way.
					lcsqlcmd = lcsqlcmd + " ,to_char(to_char(dscdetails.procdate,'YYYYMMDD')||'-'||to_char(dscdetails.amcdetails,'YYYYMMDD')||'-'||dscdetails.pnpsano||'-'||lpad(nvl(dscdetails.mob_ilfo_no,0),5,0)||'-'||lpad(nvl(to_char(dscdetails.form2no),0),25,0))  dscdetails# ";
					lcsqlcmd = lcsqlcmd + " ,SIGNMST.VCRREGNO KARVYSC ";
					lcsqlcmd = lcsqlcmd + " from dscdetails";
					//-- Join with from table
					lcsqlcmd += " INNER JOIN segment ON (dscdetails.segment = segment.code)";
					// segment is inner-joined just above, so a client whose segment code has no
					// match is left out entirely. The joins that follow are LEFT JOINs, so a
					// missing master row only leaves that name column null.
					lcsqlcmd += " LEFT JOIN accounts ON (dscdetails.brokid = accounts.code)";
					lcsqlcmd += " LEFT JOIN accdormant on (accdormant.field101 = dscdetails.accno) ";
					// Holds mandate status as a hold record against each account.  This is required to validate correctly
					// this does not require multiple account compatibility.  FILLER16 is the field to store it.
					lcsqlcmd += " LEFT JOIN anaact ON (anaact.autocounter = DSCDETAILS.autocounter2 and anaact.firmnum = DSCDETAILS.firmnum and anaact.unitholder = 'H')";

					lcsqlcmd += " LEFT JOIN anaact ANAACT1 ON (ANAACT1.autocounter = DSCDETAILS.autocounter2 and ANAACT1.firmnum = DSCDETAILS.firmnum and ANAACT1.unitholder = 'H') ";

					// LIST ALL REQUIRED TABLES FOR JOINING.  THIS IS FASTER RETRIVAL THAN ONE OF INDIVIDUAL ADD QUERIES.
					// THIS DOES NOT SEEM TO AFFECT THE PERFORMANCE EVEN WITH THOUSANDS OF RECORDS.
					// --In Below line, earlier [e.signcode] is used. But i dont understand anypoint why this old field with master table join should be used.
					lcsqlcmd += " JOIN signmst ON DSCDETAILS.Autocounter2 = (case when DSCDETAILS.acrule ='A' then   (select CHARAO1 from REDIRECTEDCODE where CODE = DSCDETAILS.Autocounter2  )  else   DSCDETAILS.Autocounter2   end) ";

					lcsqlcmd += " LEFT JOIN signmst as subbr ON (subbr.code = dscdetails.otherbranch)";
					lcsqlcmd += " LEFT JOIN signmst as brokinfo ON (brokinfo.code = dscdetails.firstdealerid)";

					lcsqlcmd += " LEFT JOIN reversepayoutmst as rev ON (rev.code = dscdetails.brokid and rev.firmnum=dscdetails.firmnum)";

					lcsqlcmd += " LEFT JOIN signmst as teamldr ON (teamldr.code = dscdetails.teamleader)";
					lcsqlcmd += " LEFT JOIN signmst as familyhead ON (familyhead.code = dscdetails.FAMILY)";

					// Angle selection
					lcsqlcmd += " LEFT JOIN  signmst as familyhead1 ON (familyhead1.code = signmst.repemp)";
					// Join with distribution master
					lcsqlcmd += " LEFT JOIN masters as distribution ON (distribution.code = anaact.filler21 AND distribution.firmnum = anaact.firmnum and distribution.sourcecode ='162')";
					// Left join with relations master
					lcsqlcmd += " LEFT JOIN masters as relations ON (relations.code = anaact.filler34 AND relations.firmnum = anaact.firmnum and relations.sourcecode =134)";

					lcsqlcmd += " LEFT JOIN signmst as exclude ON (exclude.code = dscdetails.exclcode)";
					lcsqlcmd += " LEFT JOIN signmst as follow ON (follow.code = dscdetails.filler43)";
					// SIGHUMANUM is trimmed on both sides so that padded codes still match
					// signmst.code.
					lcsqlcmd += " LEFT JOIN signmst as sigbo ON (sigbo.code = ltrim(rtrim(dscdetails.SIGHUMANUM)))";
					lcsqlcmd += " LEFT JOIN places ON (places.code = dscdetails.city and places.sourcecode = '160')";
					// placesstate is reached through places.filler16, so it is null whenever the
					// city lookup finds no row.
					lcsqlcmd += " LEFT JOIN places as placesstate ON (places.filler16 = placesstate.code and placesstate.sourcecode = '100')";
					// --to get nominee bank account number masters
					lcsqlcmd += " LEFT JOIN masters banksbl ON (dscdetails.Sblname = banksbl.code and banksbl.sourcecode = '02')";
					// The firm number goes in as a quoted literal. Every condition appended later
					// starts with " and", so lcAllopenstatus and lcClientwhere can be added
					// directly.
					lcsqlcmd += " where dscdetails.firmnum = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcFirmnumber) + Convert.ToChar(39).ToString() + " ";
					// Only the date part of each parameter is kept, as a 'yyyy-MM-dd' text
					// literal. BETWEEN includes both ends.
					lcsqlcmd = lcsqlcmd + " and (  dscdetails.clencdate between" + " " + "'" + tdStartdate.ToString("yyyy-MM-dd") + "' ";
					lcsqlcmd = lcsqlcmd + "  and" + " " + "'" + tdEnddate.ToString("yyyy-MM-dd") + "' ";
					lcsqlcmd += " )";
					// Status goes before the branch conditions. Both are empty strings when no
					// filter applies.
					lcsqlcmd = lcsqlcmd + " " + lcAllopenstatus + lcClientwhere + " ";
					// Applicant age query
					lcsqlcmd = lcsqlcmd + " ORDER BY dscdetails.CLTAGEGRP";
				}
				else
				{
					// The client list is the union of three sets: clients opened in the period,
					// clients closed in the period, and clients processed in the period. UNION
					// removes duplicates, so a client found in more than one set appears once.
					lcsqlcmd = string.Empty;
					// Clients opened within the period
					lcsqlcmd += " WITH clientlist AS (";
					lcsqlcmd += " SELECT dscdetails.accno, dscdetails.firmnum";
					lcsqlcmd += " from dscdetails";
					// The branch conditions are written with the "dscdetails." prefix. The two
					// other arms below swap that prefix for their own alias, so the prefix must
					// stay exactly as written.
					lcsqlcmd = lcsqlcmd + " where dscdetails.firmnum = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcFirmnumber) + Convert.ToChar(39).ToString() + " " + lcClientwhere + " ";
					lcsqlcmd = lcsqlcmd + " and dscdetails.clencdate between" + " " + "'" + tdStartdate.ToString("yyyy-MM-dd") + "' ";
					lcsqlcmd = lcsqlcmd + "  and" + " " + "'" + tdEnddate.ToString("yyyy-MM-dd") + "' ";
					// Clients closed within the period
					lcsqlcmd += " UNION";
					lcsqlcmd += " SELECT dsccloser.accno, dsccloser.firmnum";
					lcsqlcmd += " from dscdetails dsccloser";
					// Only rows flagged as closed and carrying a status date count as closures.
					lcsqlcmd += " where dsccloser.closeclient = 1";
					lcsqlcmd += " and dsccloser.dateofstatus is not null";
					lcsqlcmd = lcsqlcmd + " and dsccloser.firmnum = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcFirmnumber) + Convert.ToChar(39).ToString() + " " + lcClientwhere.Replace("dscdetails.", "dsccloser.");
					// "dd-MMM-yyyy" takes the month abbreviation from the current thread culture,
					// not from the Oracle session.
					lcsqlcmd = lcsqlcmd + " and (dsccloser.dateofstatus between '" + tdStartdate.ToString("dd-MMM-yyyy") + "'";
					lcsqlcmd = lcsqlcmd + " and '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
					lcsqlcmd += " )";
					// Clients processed within the period
					lcsqlcmd += " UNION";
					lcsqlcmd += " SELECT dscproc.accno, dscproc.firmnum";
					lcsqlcmd += " from dscdetails dscproc";
					// Rows with no process date or no account number are never counted as
					// processed.
					lcsqlcmd += " where dscproc.procdate is not null";
					lcsqlcmd += " and dscproc.accno is not null";
					lcsqlcmd = lcsqlcmd + " and dscproc.firmnum = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcFirmnumber) + Convert.ToChar(39).ToString() + " " + lcClientwhere.Replace("dscdetails.", "dscproc.");
					lcsqlcmd = lcsqlcmd + " and (dscproc.procdate between '" + tdStartdate.ToString("dd-MMM-yyyy") + "'";
					lcsqlcmd = lcsqlcmd + " and '" + tdEnddate.ToString("dd-MMM-yyyy") + "'";
					lcsqlcmd += " )";
					lcsqlcmd += " )";
					lcsqlcmd += " SELECT dscdetails.accno,dscdetails.refno,dscdetails.form2no,dscdetails.staffcode,dscdetails.otherbranch,dscdetails.FAMILY,dscdetails.member,dscdetails.name00,dscdetails.name01,dscdetails.clencdate,dscdetails.firstdealerid,dscdetails.curdealerid, dscdetails.teamleader,dscdetails.introducer,dscdetails.relationshipmgr,dscdetails.pan_num,dscdetails.ckitcode,dscdetails.actofstaion,dscdetails.spcl_code,dscdetails.amcdetails,dscdetails.amount,dscdetails.refdate, dscdetails.pnoname,dscdetails.address00,dscdetails.address01,dscdetails.address02,dscdetails.cityname,dscdetails.cscode,dscdetails.city,dscdetails.zipcode,dscdetails.mobile,dscdetails.EMAIL,dscdetails.segmentcode,dscdetails.filler43,dscdetails.exclcode,dscdetails.birthdate,dscdetails.LCSDATE1,dscdetails.procdate,dscdetails.depchqamt,dscdetails.postoffice,dscdetails.dsccode,dscdetails.cscode getcsccode, familyhead.name00 familyhead, dscdetails.nominee,dscdetails.prexmode,subbr.pnoname branchname, brokinfo.pnoname dealername, teamldr.pnoname teamleadername,exclude.pnoname exclusionname, accdormant.pnoname dormantname, sigbo.pnoname bankname ";
					// IFB6 distrbution layer is also fetched.
					lcsqlcmd += ", distribution.pnoname ifb6, '' vchrnum, segment.pnoname segmentname,follow.pnoname followupname, places.pnoname placename,placesstate.pnoname occupationname, placesstate.pnoname broker, case when to_char(accounts.pnoname) is not null then to_char(accounts.pnoname) else to_char(dscdetails.chqnobr) END chqname, accounts.cashadd caddress00,accounts.cashadd caddress01,accounts.cashadd caddress02 ,accounts.cashcity ccity, dscdetails.Sblname id, banksbl.pnoname iname, signmst.pnoname FirmName, signmst.address address95,signmst.address firmaddress00,signmst.pntel firmaddress01,signmst.pntel firmaddress02, dscdetails.fileno, dscdetails.Ifsc, anaact.filler23 angletotalholdings, dscdetails.lastname,signmst.CVCODE,CASE WHEN signmst.door_no <> '' THEN (SELECT pnoname  FROM signmst WHERE code = signmst.door_no)END  City_code ";
					lcsqlcmd += " from dscdetails";
					//-- Join with from table
					lcsqlcmd += " INNER JOIN clientlist ON (clientlist.accno = dscdetails.accno and clientlist.firmnum = dscdetails.firmnum)";
					lcsqlcmd += " INNER JOIN segment ON (dscdetails.segment = segment.code)";

					lcsqlcmd += " LEFT JOIN accounts ON (dscdetails.brokid = accounts.code)";

					// Holds mandate status as a hold record against each account.  This is required to validate correctly
					// this does not require multiple account compatibility.  FILLER16 is the field to store it.
					lcsqlcmd += " LEFT JOIN anaact ON (anaact.autocounter = DSCDETAILS.autocounter2 and anaact.firmnum = DSCDETAILS.firmnum and anaact.unitholder = 'H')";

					// LIST ALL REQUIRED TABLES FOR JOINING.  THIS IS FASTER RETRIVAL THAN ONE OF INDIVIDUAL ADD QUERIES.
					// THIS DOES NOT SEEM TO AFFECT THE PERFORMANCE EVEN WITH THOUSANDS OF RECORDS.
					// --In Below line, earlier [e.signcode] is used. But i dont understand anypoint why this old field with master table join should be used.
					lcsqlcmd += " JOIN signmst ON DSCDETAILS.Autocounter2 = (case when DSCDETAILS.acrule ='A' then   (select CHARAO1 from REDIRECTEDCODE where CODE = DSCDETAILS.Autocounter2  )  else   DSCDETAILS.Autocounter2   end) ";
					lcsqlcmd += " LEFT JOIN signmst as subbr ON (subbr.code = dscdetails.otherbranch)";
					lcsqlcmd += " LEFT JOIN signmst as brokinfo ON (brokinfo.code = dscdetails.firstdealerid)";

					lcsqlcmd += " LEFT JOIN reversepayoutmst as rev ON (rev.code = dscdetails.brokid and rev.firmnum=dscdetails.firmnum)";

					lcsqlcmd += " LEFT JOIN signmst as teamldr ON (teamldr.code = dscdetails.teamleader)";
					lcsqlcmd += " LEFT JOIN signmst as familyhead ON (familyhead.code = dscdetails.FAMILY)";
					// Join with distribution master
					lcsqlcmd += " LEFT JOIN masters as distribution ON (distribution.code = anaact.filler21 AND distribution.firmnum = anaact.firmnum and distribution.sourcecode ='162')";

					lcsqlcmd += " LEFT JOIN signmst as exclude ON (exclude.code = dscdetails.exclcode)";
					lcsqlcmd += " LEFT JOIN signmst as follow ON (follow.code = dscdetails.filler43)";
					lcsqlcmd += " LEFT JOIN signmst as sigbo ON (sigbo.code = ltrim(rtrim(dscdetails.SIGHUMANUM)))";
					lcsqlcmd += " LEFT JOIN places ON (places.code = dscdetails.city and places.sourcecode = '160')";
					lcsqlcmd += " LEFT JOIN places as placesstate ON (places.filler16 = placesstate.code and placesstate.sourcecode = '100')";
					// --to get nominee bank account number masters
					lcsqlcmd += " LEFT JOIN masters banksbl ON (dscdetails.Sblname = banksbl.code and banksbl.sourcecode = '02')";
					// Here the dormant match also requires the same firm, so a dormant row from
					// another firm is not attached.
					lcsqlcmd += " LEFT JOIN accdormant ON (accdormant.FIELD101 = dscdetails.accno  AND ACCDORMANT.FIRMNUM=DSCDETAILS.FIRMNUM)";

					// The outer query filters only on firm. The branch and date conditions are
					// already applied inside clientlist.
					lcsqlcmd += " where dscdetails.firmnum = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcFirmnumber) + Convert.ToChar(39).ToString() + " ";
					lcsqlcmd += " ORDER BY dscdetails.accno";
				}

				// lcsqlcmd keeps the last statement built, so the catch block can log the exact
				// text that failed.
				loVelmera.moDataadapter = new OracleDataAdapter(lcsqlcmd, loVelmera.gcConn);
				loVelmera.moDataadapter.Fill(loClient);
				// angle selection 
				if (tnAngleselection == 1)
				{
					// Added for Angle Selection from 20121212 for displaying holding records
					lcsqlcmd = " SELECT cmplocation, compname FROM signmst WHERE code = " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcFirmnumber) + Convert.ToChar(39).ToString() + "";
					// The firm's display row is looked up by firm number as code and financial
					// year as firmnum. If no row is found, the method ends with "Configuration
					// Error" and returns null.
					lcsqlcmd += " AND firmnum =  " + Convert.ToChar(39).ToString() + Sqlvalue(loVelmera.gcFinancialyear) + Convert.ToChar(39).ToString() + "";

					loVelmera.moDataadapter = new OracleDataAdapter(lcsqlcmd, loVelmera.gcConn);
					loVelmera.moDataadapter.Fill(loFirm);

					if (loFirm.Rows.Count == 0)
					{
						loVelmera.gcErrormessage = "Configuration Error";
						if (loVelmera.gcConn.State == ConnectionState.Open)
							loVelmera.gcConn.Close();
						ldtRet = null;
						return ldtRet;
					}


					lcSourcecode = string.Empty;
					// parameterize source code for masters
					var lnCmplocation = System.Convert.ToUInt32(loFirm.Rows[0]["cmplocation"]);
					// cmplocation picks the source code: 5 gives P02, while 2, 6, 7, 10 and 11
					// give P01, and everything else gives P06. A null cmplocation makes
					// Convert.ToUInt32 throw, which ends in the catch block.
					if (lnCmplocation == 5)
					{
						lcSourcecode = "P02";
					}
					else if (lnCmplocation == 6 || lnCmplocation == 10 || lnCmplocation == 11)
					{
						lcSourcecode = "P01";
					}
					else if (lnCmplocation == 2)
					{
						lcSourcecode = "P01";
					}
					else if (lnCmplocation == 7)
					{
						lcSourcecode = "P01";
					}
					else
					{
						lcSourcecode = "P06";
					} // for all others

					// use the loop length of loclient table
					lnClientlength = loClient.Rows.Count - 1;

					// Rows with a blank accno keep their empty compname.
					lnJ = 0;
					while (lnJ <= lnClientlength)
					{

						// this if loop checking primary additional fields are empty. if  both are empty assigning ' shows in grid
						if (!string.IsNullOrEmpty(Convert.ToString(loClient.Rows[lnJ]["accno"])))
						{
							// if fetching as a blank then also assigning ' shows in grid
							if (loFirm.Rows.Count == 0 || string.IsNullOrWhiteSpace(Convert.ToString(loFirm.Rows[0]["compname"])))
							{
								// With no template, the text is built from fixed parts. For accno
								// A1, source P01, firm F and name N, it gives 'A1P01','F',
								// 'A1','NP01. The same replacements are then applied.
								loClient.Rows[lnJ]["compname"] = ("'" + Convert.ToString(loClient.Rows[lnJ]["accno"]).Trim() +
							   lcSourcecode + "','" + Convert.ToString(goCompcode.Rows[0]["firmname"]).Trim() + "', '" +
							   Convert.ToString(loClient.Rows[lnJ]["accno"]).Trim() +
							   "','" + Convert.ToString(loClient.Rows[lnJ]["name00"]).Trim() +
							   lcSourcecode)
							   .Replace("{_", Convert.ToChar(39).ToString()).Replace(" _", "{".ToString()).Replace("__", "}".ToString());
							}
							else
							{
								// The placeholders are case-sensitive. {Firm Name} receives
								// name00, and {Exchange} receives name01 followed directly by
								// address00 with no separator.
								lcRetstring = Convert.ToString(loFirm.Rows[0]["compname"]).Replace("{AccNo}", Convert.ToString(loClient.Rows[lnJ]["accno"]).Trim());
								lcRetstring = lcRetstring.Replace("{Firm Name}", Convert.ToString(loClient.Rows[lnJ]["name00"]).Trim());
								lcRetstring = lcRetstring.Replace("{Exchange}", Convert.ToString(loClient.Rows[lnJ]["name01"]).Trim() + Convert.ToString(loClient.Rows[lnJ]["address00"]).Trim());
								// The replacements run in order, each on the result of the one
								// before. "{_" becomes a quote, " _" becomes "{", and "__" becomes
								// "}". For example, a{_b _c__ turns into a'b{c}.
								loClient.Rows[lnJ]["compname"] = lcRetstring.Replace("{_", Convert.ToChar(39).ToString()).Replace(" _", "{".ToString()).Replace("__", "}".ToString());
							}
						}

						lnJ++;
					}
				}


				// On success gcErrormessage holds the row count rather than an error, so only the
				// null return marks a failure.
				loVelmera.gcErrormessage = "No of records extracted: " + loClient.Rows.Count.ToString();
				if (loVelmera.gcConn.State == ConnectionState.Open)
					loVelmera.gcConn.Close();
				ldtRet = loClient;
			}
			catch (Exception exception)
			{
				// The line number stays 0 when the stack trace contains no "line" text.
				lnErrorlinenumber = 0;
				if (Regex.IsMatch(exception.StackTrace, "line"))
				{
					if (Microsoft.VisualBasic.Conversion.Val(Regex.Match(exception.StackTrace, "line").Index.ToString()) > 0)
					{
						int.TryParse(Regex.Match(exception.StackTrace, "line (\\d+)").Groups[1].Value, out lnErrorlinenumber);
					}
				}
				loVelmera.gcErrormessage = "Error: " + exception.Message + Environment.NewLine + "Location: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "Linenumber: " + lnErrorlinenumber;

				if (loVelmera.gcConn.State == ConnectionState.Open)
					loVelmera.gcConn.Close();
				// The log entry receives the user id and IP joined together, plus the last SQL
				// text built, which may be the firm lookup rather than the report query.
				loVelmera.WriteToErrorLog("ClientOpeningCls", exception.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcsqlcmd);
				ldtRet = null;
			}

			return ldtRet;
		}

		/// <summary>
		/// Doubles single quotes so that a value can sit inside an SQL string literal.
		/// </summary>
		private static string Sqlvalue(string tcValue)
		{
			// null is returned as null. Concatenating it with quotes then gives an empty literal
			// ''.
			return tcValue == null ? tcValue : tcValue.Replace("'", "''");
		}
	}
}
