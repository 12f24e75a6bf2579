/*
 * Produces a table of instruction rows for one NBFC DP id and depository. It first validates the
 * caller's inputs and the connection held by the Velmera object. It can load a pipe-separated
 * response file into a keyed table of executed quantities. It then builds one Oracle WITH query
 * from branch, family, holding, product and settlement filters, and fills it through Textparameter
 * bind values. Afterwards it reads the firm's group order to choose a text tag, trims each row's
 * quantity against the response totals, and composes the EXEC REF NOW column. Status and errors
 * travel through loVelmera.gcErrormessage, and each exit either closes the shared connection or
 * finds it already not open, so the caller must open it before every call.
 */
using System.Data;
using System;
using System.IO;
using Oracle.ManagedDataAccess.Client;

using System.Linq;

namespace Poatoobligation
{
	public partial class poainstructions
	{
		/// <summary>
		/// Creates a Varchar2 bind parameter; a null string becomes DBNull.Value so the parameter
		/// carries SQL NULL rather than no value.
		/// </summary>
		private static OracleParameter Textparameter(string tcName, string tcValue)
		{
			OracleParameter loParameter=new OracleParameter(tcName, OracleDbType.Varchar2);
			loParameter.Value=(object)tcValue ?? DBNull.Value;
			return loParameter;
		}
		/// <summary>
		/// Returns the filled table, or null on any validation failure, empty result or exception;
		/// gcErrormessage holds the outcome, ending with "Records Found : n" on success. The three
		/// settlement filter strings are pasted into the SQL as raw predicates, so each must be a
		/// complete Oracle condition over the SATM, SATT, TAR and CLASS aliases.
		/// </summary>
		public DataTable NbfcPoatomarketinstruction(int tnDatasessionid, string tcCashsettlementfilter, string tcPhysicalsettlementfilter, string tcDematsettlementfilter, DateTime tdPoadate, string tcDpid, int tnProductpickup, string tcDepository, string tcTransfercritieria, string tcBackend, DateTime tdExecutiondate, Velmera.ldclasslibrary loVelmera, int tnPoainNbfc, string tcSecuritiesFirmnumber, int tnOnlylasclient, int tnSpicepoa, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters, int tnCheckholding, int tnMultidp,string tcResponseFile)
		{
			// On a 64-bit OS the process must also be 64-bit, otherwise it stops here and closes
			// the connection; on a 32-bit OS the check is skipped.
			if(Environment.Is64BitOperatingSystem)
			{
				if(Environment.Is64BitProcess==false)
				{
					loVelmera.gcErrormessage="You cannot execute this function in 32 bit mode. Please change the properties in build configuration to run in 64 bit mode and execute the function from the external application";
					if(loVelmera.gcConn.State==ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
			}
			// The connection belongs to loVelmera and must already be open; this exit leaves it
			// untouched, while every later exit closes it.
			if(loVelmera.gcConn.State != ConnectionState.Open)
			{
				loVelmera.gcErrormessage="Call Connect method of Settlement class";
				return null;
			}
			// Only the exact, case-sensitive values CDSL and NSDL pass; the value is later written
			// straight into the DP_MASTER join and the HAVING clause.
			if(tcDepository != "CDSL" & tcDepository != "NSDL")
			{
				loVelmera.gcErrormessage="Invalid depository passed.Please pass 'CDSL' or 'NSDL'";
				if(loVelmera.gcConn.State == ConnectionState.Open)
				{
					loVelmera.gcConn.Close();
				}
				return null;
			}
			DataTable loBillinstructiondt=new DataTable();
			DataTable loSetupdt=new DataTable();
			// cassettfilter holds whichever SQL text was built last, so the catch block can pass
			// it to the error log.
			StreamReader strread=null;
			string cassettfilter;
			cassettfilter=String.Empty;
			try
			{
				// The id is needed later as an exact value, a LIKE prefix and the source of the
				// two-character prefix and BOID-length rule.
				if(string.IsNullOrEmpty(tcDpid))
				{
					loVelmera.gcErrormessage="NBFC DPID mandatory, cannot be empty";
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				DataTable ldtdpdetails;
				// Quotes in the id are doubled because it is spliced into the filter text. The
				// library reports through gcErrormessage; only a message starting with 2O lets the
				// method go on, and any other message is returned to the caller unchanged.
				ldtdpdetails=loLdmasters.getdpmaster(1, tnDatasessionid, "LFT-TRFCRITERIA", " AND LFT_DPID_CODE ='"+tcDpid.Replace("'","''")+"'","",tcBackend,loVelmera);
				if(loVelmera.gcErrormessage.Substring(0,2)!="2O")
				{
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				if(ldtdpdetails.Rows.Count==0)
				{
					loVelmera.gcErrormessage="NBFC DPID "+ tcDpid + " not found";
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				// Loads the session setup row, checked with the same 2O convention as the DP
				// lookup.
				loSetupdt=loVelmera.getsetupparameters(tnDatasessionid,5);
				if(loVelmera.gcErrormessage.Substring(0,2) != "2O")
				{
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				// The execution date must lie between STP_SESSION_FROM and STP_SESSION_TO of the
				// first setup row, both ends inclusive; it is used nowhere else.
				if(tdExecutiondate<Convert.ToDateTime(loSetupdt.Rows[0]["STP_SESSION_FROM"]) || tdExecutiondate>Convert.ToDateTime(loSetupdt.Rows[0]["STP_SESSION_TO"]))
				{
					loVelmera.gcErrormessage="Execution date has to be between "+ Convert.ToString(Convert.ToDateTime(loSetupdt.Rows[0]["STP_SESSION_FROM"])) + " and " + Convert.ToString(Convert.ToDateTime(loSetupdt.Rows[0]["STP_SESSION_TO"]));
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				// Each settlement filter follows an AND in its own OBLIGATION branch, so an empty
				// one would leave the SQL ending in a bare AND.
				if(string.IsNullOrEmpty(tcCashsettlementfilter))
				{
					loVelmera.gcErrormessage="Cash Settlement filter cannot be empty";
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				if(string.IsNullOrEmpty(tcPhysicalsettlementfilter))
				{
					loVelmera.gcErrormessage="Physical Settlement filter cannot be empty";
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				if(string.IsNullOrEmpty(tcDematsettlementfilter))
				{
					loVelmera.gcErrormessage="DEMAT Settlement filter cannot be empty";
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				bool responsefilerequired;
				responsefilerequired=false;
				DataTable loResponsedt;
				loResponsedt=new DataTable();
				cassettfilter=string.Empty;
				// The query returns no rows (WHERE 1 = 2) and only gives loResponsedt four typed
				// columns; EXEC REF NO1 is reused to hold a running executed quantity.
				cassettfilter="SELECT CAST(NULL AS VARCHAR2(50)) AS \"UCC\", CAST(NULL AS VARCHAR2(20)) AS \"ISIN CODE\", ";
				cassettfilter+=" CAST(NULL AS VARCHAR2(20)) AS \"DPID\", CAST(NULL AS NUMBER) AS \"EXEC REF NO1\" FROM DUAL WHERE 1 = 2 ";
				loVelmera.moDataadapter=new OracleDataAdapter(cassettfilter,loVelmera.gcConn);
				loVelmera.moDataadapter.Fill(loResponsedt);
				// The key on UCC, ISIN CODE and DPID lets Rows.Find merge repeated response lines
				// and later match result rows; the Find before each add keeps a duplicate key from
				// being added.
				loResponsedt.PrimaryKey=new DataColumn[] {loResponsedt.Columns["UCC"],loResponsedt.Columns["ISIN CODE"],loResponsedt.Columns["DPID"]};
				// An empty path means no response file, and quantities then stay as the query
				// returned them.
				if(!string.IsNullOrEmpty(tcResponseFile))
				{
					responsefilerequired=true;
					if(!File.Exists(tcResponseFile))
					{
						loVelmera.gcErrormessage="File "+tcResponseFile.Trim()+" not found";
						if(loVelmera.gcConn.State==ConnectionState.Open)
						{
							loVelmera.gcConn.Close();      
						}
						return null;
					}
					strread=File.OpenText(tcResponseFile);
					// The first line is treated as a header and discarded.
					strread.ReadLine();
					while(strread.Peek()!=-1)
					{
						string strline=strread.ReadLine();
						// Each line must split into exactly 10 pipe-separated fields; a blank line
						// gives one field and also fails. The reader is closed before returning.
						string[] laResponsefields=strline.Split('|');
						if(laResponsefields.Length!=10)
						{
							strread.Close();
							loVelmera.gcErrormessage="Please check the response file. Response file should contain 10 columns seperated by |";
							if(loVelmera.gcConn.State == ConnectionState.Open)
							{
								loVelmera.gcConn.Close();
							}
							return null;
						}
						string clientcode;
						string isin;
						string brokernumber;
						double execqty;
						int cancelstatus;
						// Field 4 is the client code, field 5 the ISIN and field 2 the value
						// stored under DPID. Field 6 must parse as a double and field 8 as an int,
						// otherwise the exception goes to the catch block.
						clientcode=laResponsefields[4];
						isin=laResponsefields[5];
						brokernumber=laResponsefields[2];
						execqty=Convert.ToDouble(laResponsefields[6]);
						cancelstatus=Convert.ToInt32(laResponsefields[8]);
						// Only lines with status 0 count, and quantities for one key are summed:
						// two lines for the same client, ISIN and DPID with 100 and 50 give one
						// row holding 150.
						if(cancelstatus==0)
						{
							DataRow drset;
							DataRow alocdr=loResponsedt.Rows.Find(new object[] {clientcode,isin,brokernumber});
							if(alocdr==null)
							{
								drset=loResponsedt.NewRow();
								drset["UCC"]=clientcode;
								drset["ISIN CODE"]=isin;
								drset["DPID"]=brokernumber;
								drset["EXEC REF NO1"]=execqty;
								loResponsedt.Rows.Add(drset);
							}
							else
							{
								alocdr["EXEC REF NO1"]=Convert.ToDouble(alocdr["EXEC REF NO1"])+execqty;		
							}
						}
					}
					if(strread != null)
					{
						strread.Close();
					}
				}
				// The three branch strings apply the same rule through different aliases:
				// cashbranchfilter on SATM, secbranchfilter on SATT and branchfilter on PFS.
				// familyfilter adds a further PFS restriction. All four stay empty, so no
				// restriction applies, unless gcBranchid starts with B and is not BBRD.
				string branchfilter;
				string secbranchfilter;
				string familyfilter;
				string cashbranchfilter;
				branchfilter=String.Empty;
				secbranchfilter=String.Empty;
				familyfilter=String.Empty;
				cashbranchfilter=String.Empty;
				if(loVelmera.gcBranchid.Substring(0,1)=="B")
				{
					if(loVelmera.gcBranchid!="BBRD")
					{
						// With gnSubho set, each gaSubbranchho entry becomes an OR term on branch
						// code concatenated with sub-branch code. The list stops at the first
						// blank entry after the current one, or at the array end, and the group is
						// closed there. For { A1, A2, "" } the PFS form is AND
						// (PFS.PFT_BRANCH_CODE || PFS.PFT_SUB_BRANCH_CODE = 'A1' OR ... = 'A2').
						if(loVelmera.gnSubho==1)
						{
							int ctr;
							ctr=1;
							cashbranchfilter=" AND (";
							secbranchfilter=" AND (";
							branchfilter=" AND (";
							for(ctr=0; ctr<=loVelmera.gaSubbranchho.Length-1;ctr++)
							{
								cashbranchfilter=cashbranchfilter + "SATM.STT_BRANCH_CODE || SATM.STT_SUB_BRANCH_CODE = '"+loVelmera.gaSubbranchho[ctr]+"'";
								secbranchfilter=secbranchfilter + "SATT.STT_BRANCH_CODE || SATT.STT_SUB_BRANCH_CODE = '"+loVelmera.gaSubbranchho[ctr]+"'";
								branchfilter=branchfilter + "PFS.PFT_BRANCH_CODE || PFS.PFT_SUB_BRANCH_CODE = '"+loVelmera.gaSubbranchho[ctr]+"'";
								if(ctr+1<=loVelmera.gaSubbranchho.Length-1)
								{
									if(loVelmera.gaSubbranchho[ctr+1].Trim()!=string.Empty)
									{
										cashbranchfilter+=" OR ";
										secbranchfilter+=" OR ";
										branchfilter+=" OR ";
									}
									else
									{
										cashbranchfilter+=")";
										secbranchfilter+=")";
										branchfilter+=")";
										break;
									}
								}
								else
								{
									cashbranchfilter+=")";
									secbranchfilter+=")";
									branchfilter+=")";
								}
							}
							// If any of the seven flags is set, gaSubbranchcode becomes OR terms
							// in the same way. The PFS column comes from the first set flag in
							// this order: family, sub-family, dealer, current dealer, team leader,
							// introducer. Relationship is the fallback, reached when only
							// gnRelationshipfilter is set.
							if(loVelmera.gnFamilyfilter==1 || loVelmera.gnSubFamilyfilter==1 || loVelmera.gnDealerfilter==1 || loVelmera.gnTeamleaderfilter==1  || loVelmera.gnIntroducerfilter==1 || loVelmera.gnRelationshipfilter==1 || loVelmera.gnCurDealerfilter==1)
							{
								ctr=0;
								familyfilter+=" AND (";
								ctr=0;
								for(ctr=0; ctr<=loVelmera.gaSubbranchcode.Length-1;ctr++)
								{
									if(loVelmera.gnFamilyfilter==1)
									{
										familyfilter=familyfilter + "PFS.PFT_CFH_FAMILY_CODE = '"+loVelmera.gaSubbranchcode[ctr]+"'";
									}
									else if(loVelmera.gnSubFamilyfilter==1)
									{
										familyfilter=familyfilter + "PFS.PFT_SUB_FAMILY_CODE = '"+loVelmera.gaSubbranchcode[ctr]+"'";
									}
									else if(loVelmera.gnDealerfilter==1)
									{
										familyfilter=familyfilter + "PFS.PFT_DEALER_CODE = '"+loVelmera.gaSubbranchcode[ctr]+"'";
									}
									else if(loVelmera.gnCurDealerfilter==1)
									{
										familyfilter=familyfilter + "PFS.PFT_CUR_DEALER_CODE = '"+loVelmera.gaSubbranchcode[ctr]+"'";
									}
									else if(loVelmera.gnTeamleaderfilter==1)
									{
										familyfilter=familyfilter + "PFS.PFT_TEAM_LEADER_CODE = '"+loVelmera.gaSubbranchcode[ctr]+"'";
									}
									else if(loVelmera.gnIntroducerfilter==1)
									{
										familyfilter=familyfilter + "PFS.PFT_INTRODUCER_CODE = '"+loVelmera.gaSubbranchcode[ctr]+"'";
									}
									else
									{
										familyfilter=familyfilter + "PFS.PFT_RELATIONSHIP_CODE = '"+loVelmera.gaSubbranchcode[ctr]+"'";
									}
									if(ctr+1<=loVelmera.gaSubbranchcode.Length-1)
									{
										if(loVelmera.gaSubbranchcode[ctr+1].Trim()!=string.Empty)
										{
											familyfilter+=" OR ";
										}
										else
										{
											familyfilter+=")";
											break;
										}
									}
									else
									{
										familyfilter+=")";
									}
								}
							}
						}
						else
						{
							// Without gnSubho, one equality on gcBranchcode is used for all three
							// aliases, and no family filter is built.
							cashbranchfilter=" AND SATM.STT_BRANCH_CODE || SATM.STT_SUB_BRANCH_CODE = '"+ loVelmera.gcBranchcode + "'";
							secbranchfilter=" AND SATT.STT_BRANCH_CODE || SATT.STT_SUB_BRANCH_CODE = '"+ loVelmera.gcBranchcode + "'";
							branchfilter=" AND PFS.PFT_BRANCH_CODE || PFS.PFT_SUB_BRANCH_CODE = '"+ loVelmera.gcBranchcode + "'";
						}
					}
				}
				// pAllocFirm is the firm that client, POA, holding and block tables are checked
				// against: loVelmera's own firm when tnPoainNbfc is 1, otherwise
				// tcSecuritiesFirmnumber. Trades in OBLIGATION are always read for
				// tcSecuritiesFirmnumber through pSecFirm.
				string allocfilter;
				allocfilter = tnPoainNbfc==1 ? loVelmera.gcFirmnumber : tcSecuritiesFirmnumber;
				// Each CTE text ends with a comma; OBLIGATION, the last one, ends without one and
				// is followed directly by the main SELECT.
				cassettfilter="WITH ";
				// HOLDING exists only when holdings are checked. It holds free quantity per DP id,
				// BOID and ISIN on tdPoadate, for clients of the allocation firm within the branch
				// and family filters.
				if(tnCheckholding==1)
				{
					cassettfilter+=" HOLDING AS (SELECT HLD.HLD_DPID, HLD.HLD_BOID, HLD.HLD_ISIN_CODE, SUM(HLD.HLD_FREE_QTY) AS HLD_QTY FROM EASILT.DP_HOLDING HLD JOIN EASILT.POA_FAMILY_SUBBRANCH PFS ON PFS.PFT_BOID = HLD.HLD_BOID ";
					// With tnProductpickup 1 the family must have a product row with POA flag Y;
					// otherwise the product join is optional and removes nothing.
					if(tnProductpickup==1)
					{
						cassettfilter+=" JOIN EASILT.CLIENT_PRODUCT CPR ON CPR.CPR_FAMILY_CODE = PFS.PFT_CFH_FAMILY_CODE AND CPR.CPR_POA_FLAG = 'Y' ";
					}
					else
					{
						cassettfilter+=" LEFT JOIN EASILT.CLIENT_PRODUCT CPR ON CPR.CPR_FAMILY_CODE = PFS.PFT_CFH_FAMILY_CODE ";
					}
					cassettfilter+=" WHERE HLD.HLD_FREE_QTY > 0 ";
					cassettfilter=cassettfilter+" AND PFS.PFT_FIRM_NO = :pAllocFirm"+branchfilter+familyfilter;
					// The date goes in as a text literal formatted year, abbreviated month name,
					// day, not as a bind value.
					cassettfilter=cassettfilter+" AND HLD.HLD_HOLDING_DATE = '"+tdPoadate.ToString("yyyy-MMM-dd")+"'";
					// Multi-DP mode matches any DP id starting with the first two characters of
					// tcDpid. Otherwise HOLDING needs the exact id, while POACLIENT treats it as a
					// prefix. The bind parameter added later follows the same tnMultidp test, so
					// the SQL and the bind must change together.
					if(tnMultidp==1)
					{
						cassettfilter=cassettfilter+" AND HLD.HLD_DPID LIKE :pDpidPrefix || '%'";
					}
					else
					{
						cassettfilter=cassettfilter+" AND HLD.HLD_DPID = :pDpid";
					}
					cassettfilter+=" AND HLD.HLD_ISIN_CODE IS NOT NULL ";
					if(tnProductpickup==1)
					{
						cassettfilter+=" AND CPR.CPR_PRODUCT_CODE IS NOT NULL ";
					}
					cassettfilter+=" GROUP BY HLD.HLD_DPID, HLD.HLD_BOID, HLD.HLD_ISIN_CODE), ";
				}
				// POACLIENT lists clients with a current POA (no end date) for ALL instruments
				// with this firm and a BOID, whose family is mapped in POA_FAMILY_SUBBRANCH for
				// the same firm. The GROUP BY collapses rows repeated by the joins.
				cassettfilter+=" POACLIENT AS (SELECT CLP.CLP_CLIENT_CODE, CLP.CLP_FAMILY_CODE, CLP.CLP_SUB_FAMILY_CODE, CLP.CLP_DPID, CLP.CLP_BOID, CLP.CLP_SEGMENT FROM EASILT.CLIENT_POA CLP JOIN EASILT.POA_FAMILY_SUBBRANCH PFS ON PFS.PFT_CFH_FAMILY_CODE = CLP.CLP_FAMILY_CODE ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" JOIN EASILT.CLIENT_PRODUCT CPR ON CPR.CPR_FAMILY_CODE = CLP.CLP_FAMILY_CODE AND CPR.CPR_POA_FLAG = 'Y' ";
				}
				else
				{
					cassettfilter+=" LEFT JOIN EASILT.CLIENT_PRODUCT CPR ON CPR.CPR_FAMILY_CODE = CLP.CLP_FAMILY_CODE ";
				}
				cassettfilter+=" WHERE CLP.CLP_INSTRUMENT_TYPE = 'ALL' AND CLP.CLP_IS_THIS_FIRM = 'Y' AND CLP.CLP_EFF_TO_DATE IS NULL ";
				cassettfilter=cassettfilter+" AND CLP.CLP_FIRM_NAME = :pAllocFirm";
				if(tnMultidp==1)
				{
					cassettfilter=cassettfilter+" AND CLP.CLP_DPID LIKE :pDpidPrefix || '%'";
				}
				else
				{
					cassettfilter=cassettfilter+" AND CLP.CLP_DPID LIKE :pDpid || '%'";
				}
				cassettfilter+=" AND CLP.CLP_BOID IS NOT NULL ";
				cassettfilter=cassettfilter+" AND PFS.PFT_FIRM_NO = CLP.CLP_FIRM_NAME "+branchfilter+familyfilter;
				cassettfilter+=" GROUP BY CLP.CLP_CLIENT_CODE, CLP.CLP_FAMILY_CODE, CLP.CLP_SUB_FAMILY_CODE, CLP.CLP_DPID, CLP.CLP_BOID, CLP.CLP_SEGMENT ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" , CPR.CPR_PRODUCT_CODE ";
				}
				cassettfilter+=" ), ";
				// SPICEPOA holds active SPICE_POA clients of the allocation firm and is used only
				// as an IN filter on client code near the end.
				if(tnSpicepoa==1)
				{
					cassettfilter+=" SPICEPOA AS (SELECT SPC.SPC_CLIENT_CODE, SPC.SPC_BOID FROM EASILT.SPICE_POA SPC ";
					cassettfilter=cassettfilter+" WHERE SPC.SPC_FIRM_NO = :pAllocFirm";
					cassettfilter+=" AND SPC.SPC_ACTIVE = 'Y'), ";
				}
				// FIRMDP holds the firm's active DP accounts. The main query cross joins it, so
				// each obligation row is repeated for every such account that also has
				// FDA_POA_ACCOUNT Y.
				cassettfilter+=" FIRMDP AS (SELECT FDA.FDA_DPID, FDA.FDA_BOID, FDA.FDA_SCHEME FROM EASILT.FIRM_DP_ACCOUNT FDA ";
				cassettfilter=cassettfilter+" WHERE FDA.FDA_FIRM_NO = :pAllocFirm";
				// OBLIGATION unions five trade sets for pSecFirm, each open (STT_OPEN_CLOSE N)
				// with a non-zero rate. This first branch takes trades dated tdPoadate with payout
				// indicator R, within the SATT branch filter.
				cassettfilter+=" AND FDA.FDA_ACTIVE = 'Y'), OBLIGATION AS ( SELECT SATM.STT_SAUDA_DATE AS TRADE_DATE, SATM.STT_PAYOUT_DT AS PAYIN_DATE, SATM.STT_FAMILY_CODE AS FAMILY_CODE, SATM.STT_SUB_FAMILY_CODE AS SUB_FAMILY_CODE, SATM.STT_SUB_BROKER_CODE AS CLIENT_CODE, SATM.STT_EXCHANGE_CODE AS EXCH_CODE, TAR.SEM_EXCH_EXEC_LOT_NO AS EXEC_LOT_NO, SATT.STD_TRD_NO AS TRD_NO, TAR.SEM_SCRIP_CD AS SCRIP_CD, TAR.SEM_ISIN_CODE AS ISIN_CODE, SATT.STD_TRD_QTY AS TRD_QTY, SATT.STT_FAMILY_CODE AS SCHEME FROM EASILT.SETT_AUTO_TRADE_MST SATM JOIN EASILT.SETT_AUTO_TRADE_DTLS SATT ON SATT.STT_TRADE_NO = SATM.STT_TRADE_NO JOIN EASILT.SETT_TRADE_ALLOC_REF TAR ON TAR.SEM_ORDER_NO = SATT.STT_TRADE_NO AND TAR.SEM_SETTLEMENT_NO = SATM.STT_SETTLEMENT_NO ";
				cassettfilter=cassettfilter+" WHERE SATM.STT_FIRM_NAME = :pSecFirm"+secbranchfilter;
				cassettfilter=cassettfilter+" AND SATT.STD_TRD_DATE = '"+tdPoadate.ToString("yyyy-MMM-dd")+"'";
				cassettfilter+=" AND SATM.STT_OPEN_CLOSE = 'N' AND SATT.STD_TRD_RATE <> 0 AND SATT.STD_PAYOUT_REC_IND = 'R' ";
				// EXISTS keeps only trades of families with a POA-flagged product without
				// multiplying rows.
				if(tnProductpickup==1)
				{
					cassettfilter+=" AND EXISTS (SELECT 1 FROM EASILT.CLIENT_PRODUCT CPR WHERE CPR.CPR_FAMILY_CODE = SATM.STT_FAMILY_CODE AND CPR.CPR_POA_FLAG = 'Y') ";
				}
				// The second branch needs detail serial 1 and sub-broker status N. It takes cash
				// instruments, or stock futures whose option type is not PE and that meet
				// tcCashsettlementfilter; the caller's filter sits inside the OR, so it narrows
				// only the FUTSTK part. Same-day payouts and zero quantities are dropped.
				cassettfilter+=" UNION ALL SELECT SATM.STT_SAUDA_DATE, SATM.STT_PAYOUT_DT, SATM.STT_FAMILY_CODE, SATM.STT_SUB_FAMILY_CODE, SATM.STT_SUB_BROKER_CODE, SATM.STT_EXCHANGE_CODE, TAR.SEM_EXCH_EXEC_LOT_NO, SATT.STD_TRD_NO, TAR.SEM_SCRIP_CD, TAR.SEM_ISIN_CODE, SATT.STD_TRD_QTY, SATT.STT_FAMILY_CODE FROM EASILT.SETT_AUTO_TRADE_MST SATM JOIN EASILT.SETT_AUTO_TRADE_DTLS SATT ON SATT.STT_TRADE_NO = SATM.STT_TRADE_NO JOIN EASILT.SETT_TRADE_ALLOC_REF TAR ON TAR.SEM_ORDER_NO = SATT.STT_TRADE_NO AND TAR.SEM_SETTLEMENT_NO = SATM.STT_SETTLEMENT_NO JOIN EASILT.LD_EXCH_CLASS CLASS ON CLASS.LEC_EXCH_CODE = SATM.STT_EXCHANGE_CODE AND CLASS.LEC_SEGMENT = SATM.STT_SEGMENT ";
				cassettfilter=cassettfilter+" WHERE SATM.STT_DETAIL_SR_NO = '1' AND SATM.STT_SB_STATUS = 'N' AND SATM.STT_FIRM_NAME = :pSecFirm";
				cassettfilter+=" AND SATM.STT_OPEN_CLOSE = 'N' AND SATT.STD_TRD_RATE <> 0 AND SATT.STD_PAYOUT_REC_IND = 'R' ";
				cassettfilter=cassettfilter+" AND ((CLASS.LEC_INSTRUMENT_CLASS IN ('CASH')) OR (CLASS.LEC_INSTRUMENT_CLASS IN ('FUTSTK') AND SATT.STD_TRD_OPT_TYPE <> 'PE' AND "+tcCashsettlementfilter;
				cassettfilter+=")) ";
				cassettfilter=cassettfilter+" AND SATT.STD_PAYOUT_DATE <> SATT.STD_TRD_DATE "+cashbranchfilter;
				cassettfilter+=" AND SATT.STD_TRD_QTY <> 0 ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" AND EXISTS (SELECT 1 FROM EASILT.CLIENT_PRODUCT CPR WHERE CPR.CPR_FAMILY_CODE = SATM.STT_FAMILY_CODE AND CPR.CPR_POA_FLAG = 'Y') ";
				}
				// The third and fourth branches take stock futures meeting
				// tcPhysicalsettlementfilter, split by whether the allocation's start and end
				// serial numbers are equal. Both sum quantity per trade and, unlike the first two
				// branches, do not require payout indicator R.
				cassettfilter+=" UNION ALL SELECT SATM.STT_SAUDA_DATE, SATM.STT_PAYOUT_DT, SATM.STT_FAMILY_CODE, SATM.STT_SUB_FAMILY_CODE, SATM.STT_SUB_BROKER_CODE, SATM.STT_EXCHANGE_CODE, TAR.SEM_EXCH_EXEC_LOT_NO, SATT.STD_TRD_NO, TAR.SEM_SCRIP_CD, TAR.SEM_ISIN_CODE, SUM(SATT.STD_TRD_QTY), SATT.STT_FAMILY_CODE FROM EASILT.SETT_AUTO_TRADE_MST SATM JOIN EASILT.SETT_AUTO_TRADE_DTLS SATT ON SATT.STT_TRADE_NO = SATM.STT_TRADE_NO JOIN EASILT.SETT_TRADE_ALLOC_REF TAR ON TAR.SEM_ORDER_NO = SATT.STT_TRADE_NO AND TAR.SEM_SETTLEMENT_NO = SATM.STT_SETTLEMENT_NO JOIN EASILT.LD_EXCH_CLASS CLASS ON CLASS.LEC_EXCH_CODE = SATM.STT_EXCHANGE_CODE AND CLASS.LEC_SEGMENT = SATM.STT_SEGMENT ";
				cassettfilter=cassettfilter+" WHERE SATM.STT_FIRM_NAME = :pSecFirm";
				cassettfilter+=" AND SATM.STT_OPEN_CLOSE = 'N' AND SATT.STD_TRD_RATE <> 0 AND TAR.SEM_START_SERIAL_NOS = TAR.SEM_END_SERIAL_NOS ";
				cassettfilter=cassettfilter+" AND (CLASS.LEC_INSTRUMENT_CLASS IN ('FUTSTK') AND SATT.STD_TRD_OPT_TYPE <> 'PE' AND "+tcPhysicalsettlementfilter;
				cassettfilter+=") ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" AND EXISTS (SELECT 1 FROM EASILT.CLIENT_PRODUCT CPR WHERE CPR.CPR_FAMILY_CODE = SATM.STT_FAMILY_CODE AND CPR.CPR_POA_FLAG = 'Y') ";
				}
				cassettfilter+=" GROUP BY SATM.STT_SAUDA_DATE, SATM.STT_PAYOUT_DT, SATM.STT_FAMILY_CODE, SATM.STT_SUB_FAMILY_CODE, SATM.STT_SUB_BROKER_CODE, SATM.STT_EXCHANGE_CODE, TAR.SEM_EXCH_EXEC_LOT_NO, SATT.STD_TRD_NO, TAR.SEM_SCRIP_CD, TAR.SEM_ISIN_CODE, SATT.STT_FAMILY_CODE UNION ALL SELECT SATM.STT_SAUDA_DATE, SATM.STT_PAYOUT_DT, SATM.STT_FAMILY_CODE, SATM.STT_SUB_FAMILY_CODE, SATM.STT_SUB_BROKER_CODE, SATM.STT_EXCHANGE_CODE, TAR.SEM_EXCH_EXEC_LOT_NO, SATT.STD_TRD_NO, TAR.SEM_SCRIP_CD, TAR.SEM_ISIN_CODE, SUM(SATT.STD_TRD_QTY), SATT.STT_FAMILY_CODE FROM EASILT.SETT_AUTO_TRADE_MST SATM JOIN EASILT.SETT_AUTO_TRADE_DTLS SATT ON SATT.STT_TRADE_NO = SATM.STT_TRADE_NO JOIN EASILT.SETT_TRADE_ALLOC_REF TAR ON TAR.SEM_ORDER_NO = SATT.STT_TRADE_NO AND TAR.SEM_SETTLEMENT_NO = SATM.STT_SETTLEMENT_NO JOIN EASILT.LD_EXCH_CLASS CLASS ON CLASS.LEC_EXCH_CODE = SATM.STT_EXCHANGE_CODE AND CLASS.LEC_SEGMENT = SATM.STT_SEGMENT ";
				cassettfilter=cassettfilter+" WHERE SATM.STT_FIRM_NAME = :pSecFirm";
				cassettfilter+=" AND SATM.STT_OPEN_CLOSE = 'N' AND SATT.STD_TRD_RATE <> 0 AND TAR.SEM_START_SERIAL_NOS <> TAR.SEM_END_SERIAL_NOS ";
				cassettfilter=cassettfilter+" AND (CLASS.LEC_INSTRUMENT_CLASS IN ('FUTSTK') AND SATT.STD_TRD_OPT_TYPE <> 'PE' AND "+tcPhysicalsettlementfilter;
				cassettfilter+=") ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" AND EXISTS (SELECT 1 FROM EASILT.CLIENT_PRODUCT CPR WHERE CPR.CPR_FAMILY_CODE = SATM.STT_FAMILY_CODE AND CPR.CPR_POA_FLAG = 'Y') ";
				}
				// The fifth branch takes DEMAT-class instruments meeting tcDematsettlementfilter,
				// with payout indicator R and a payout date different from the trade date, within
				// the SATT branch filter.
				cassettfilter+=" GROUP BY SATM.STT_SAUDA_DATE, SATM.STT_PAYOUT_DT, SATM.STT_FAMILY_CODE, SATM.STT_SUB_FAMILY_CODE, SATM.STT_SUB_BROKER_CODE, SATM.STT_EXCHANGE_CODE, TAR.SEM_EXCH_EXEC_LOT_NO, SATT.STD_TRD_NO, TAR.SEM_SCRIP_CD, TAR.SEM_ISIN_CODE, SATT.STT_FAMILY_CODE UNION ALL SELECT SATM.STT_SAUDA_DATE, SATM.STT_PAYOUT_DT, SATM.STT_FAMILY_CODE, SATM.STT_SUB_FAMILY_CODE, SATM.STT_SUB_BROKER_CODE, SATM.STT_EXCHANGE_CODE, TAR.SEM_EXCH_EXEC_LOT_NO, SATT.STD_TRD_NO, TAR.SEM_SCRIP_CD, TAR.SEM_ISIN_CODE, SUM(SATT.STD_TRD_QTY), SATT.STT_FAMILY_CODE FROM EASILT.SETT_AUTO_TRADE_MST SATM JOIN EASILT.SETT_AUTO_TRADE_DTLS SATT ON SATT.STT_TRADE_NO = SATM.STT_TRADE_NO JOIN EASILT.SETT_TRADE_ALLOC_REF TAR ON TAR.SEM_ORDER_NO = SATT.STT_TRADE_NO AND TAR.SEM_SETTLEMENT_NO = SATM.STT_SETTLEMENT_NO JOIN EASILT.LD_EXCH_CLASS CLASS ON CLASS.LEC_EXCH_CODE = SATM.STT_EXCHANGE_CODE AND CLASS.LEC_SEGMENT = SATM.STT_SEGMENT ";
				cassettfilter=cassettfilter+" WHERE SATM.STT_FIRM_NAME = :pSecFirm";
				cassettfilter+=" AND SATM.STT_OPEN_CLOSE = 'N' AND SATT.STD_TRD_RATE <> 0 ";
				cassettfilter=cassettfilter+" AND SATT.STD_PAYOUT_DATE <> SATT.STD_TRD_DATE "+secbranchfilter;
				cassettfilter+=" AND SATT.STD_PAYOUT_REC_IND = 'R' ";
				cassettfilter=cassettfilter+" AND CLASS.LEC_INSTRUMENT_CLASS IN ('DEMAT') AND "+tcDematsettlementfilter;
				cassettfilter+=" ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" AND EXISTS (SELECT 1 FROM EASILT.CLIENT_PRODUCT CPR WHERE CPR.CPR_FAMILY_CODE = SATM.STT_FAMILY_CODE AND CPR.CPR_POA_FLAG = 'Y') ";
				}
				cassettfilter+=" GROUP BY SATM.STT_SAUDA_DATE, SATM.STT_PAYOUT_DT, SATM.STT_FAMILY_CODE, SATM.STT_SUB_FAMILY_CODE, SATM.STT_SUB_BROKER_CODE, SATM.STT_EXCHANGE_CODE, TAR.SEM_EXCH_EXEC_LOT_NO, SATT.STD_TRD_NO, TAR.SEM_SCRIP_CD, TAR.SEM_ISIN_CODE, SATT.STT_FAMILY_CODE ) ";
				// The main SELECT sums quantity per obligation, client BOID and firm DP account.
				// EXEC REF NOW starts as a NULL text column of length 500 and is filled in the
				// loop below. PRODUCT and POA FLAG appear only with product pickup, so the column
				// set varies with tnProductpickup.
				cassettfilter+=" SELECT OBL.TRADE_DATE AS \"TRADE DATE\", OBL.PAYIN_DATE AS \"PAY-IN DATE\", CLP.CLP_CLIENT_CODE AS \"UCC\", OBL.EXCH_CODE AS \"EXCHANGE\", OBL.EXEC_LOT_NO AS \"EXEC REF NO1\", OBL.TRD_NO AS \"TRADE NO.\", OBL.ISIN_CODE AS \"ISIN CODE\", SUM(OBL.TRD_QTY) AS \"QUANTITY\", CAST(NULL AS VARCHAR2(500)) AS \"EXEC REF NOW\", FDP.FDA_DPID AS \"DPID\", OBL.SCHEME AS \"SCHEME\", OBL.SCRIP_CD AS \"StkCds\", ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" CPR.CPR_PRODUCT_CODE AS \"PRODUCT\", ";
				}
				cassettfilter+=" FDP.FDA_BOID AS \"ConsBOID\", CLP.CLP_BOID AS \"BOID\", ";
				// SRNO numbers each BOID's rows from 1 in ISIN order and ends up inside EXEC REF
				// NOW.
				cassettfilter+=" ROW_NUMBER() OVER (PARTITION BY CLP.CLP_BOID ORDER BY OBL.ISIN_CODE) AS \"SRNO\" ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" , CPR.CPR_POA_FLAG AS \"POA FLAG\" ";
				}
				cassettfilter+=" FROM OBLIGATION OBL JOIN POACLIENT CLP ON CLP.CLP_CLIENT_CODE = OBL.CLIENT_CODE AND CLP.CLP_FAMILY_CODE = OBL.FAMILY_CODE AND CLP.CLP_SUB_FAMILY_CODE = OBL.SUB_FAMILY_CODE ";
				cassettfilter=cassettfilter+" JOIN EASILT.DP_MASTER DPM ON DPM.DPM_DPID = CLP.CLP_DPID AND DPM.DPM_DEPOSITORY = '"+tcDepository+"' ";
				cassettfilter+=" CROSS JOIN FIRMDP FDP ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" JOIN EASILT.CLIENT_PRODUCT CPR ON CPR.CPR_FAMILY_CODE = CLP.CLP_FAMILY_CODE ";
				}
				// With the holding check, a row needs a HOLDING entry on the same DP id whose free
				// quantity is at least the trade quantity. Without it, holdings are summed across
				// all dates, and only a negative total drops the row.
				if(tnCheckholding==1)
				{
					cassettfilter+=" JOIN HOLDING HLD ON HLD.HLD_BOID = CLP.CLP_BOID AND HLD.HLD_ISIN_CODE = OBL.ISIN_CODE ";
				}
				else
				{
					cassettfilter+=" LEFT JOIN (SELECT HLD_BOID, HLD_ISIN_CODE, SUM(HLD_FREE_QTY) AS HLD_FREE_QTY FROM EASILT.DP_HOLDING GROUP BY HLD_BOID, HLD_ISIN_CODE) HLD ON HLD.HLD_BOID = CLP.CLP_BOID AND HLD.HLD_ISIN_CODE = OBL.ISIN_CODE ";
				}
				cassettfilter+=" JOIN EASILT.POA_FAMILY_SUBBRANCH PFS ON PFS.PFT_CFH_FAMILY_CODE = CLP.CLP_FAMILY_CODE WHERE OBL.TRD_QTY > 0 ";
				if(tnCheckholding==1)
				{
					cassettfilter+=" AND HLD.HLD_QTY > 0 ";
				}
				else
				{
					cassettfilter+=" AND NVL(HLD.HLD_FREE_QTY, 0) >= 0 ";
				}
				if(tnCheckholding==1)
				{
					cassettfilter+=" AND HLD.HLD_DPID = CLP.CLP_DPID ";
				}
				else
				{
					cassettfilter+=" AND 1 = 1 ";
				}
				cassettfilter+=" AND OBL.ISIN_CODE IS NOT NULL ";
				// An id starting with IN selects DP ids starting with IN and 8-character BOIDs.
				// Any other id of two or more characters selects the remaining DP ids with
				// 16-character BOIDs. A shorter id only requires both values to be present.
				if(tcDpid.Trim().Length>=2 && tcDpid.Substring(0,2)=="IN")
				{
					cassettfilter+=" AND CLP.CLP_DPID LIKE 'IN%' ";
					cassettfilter+=" AND LENGTH(CLP.CLP_BOID) = 8 ";
				}
				else if(tcDpid.Trim().Length>=2 && tcDpid.Substring(0,2)!="IN")
				{
					cassettfilter+=" AND CLP.CLP_DPID NOT LIKE 'IN%' ";
					cassettfilter+=" AND LENGTH(CLP.CLP_BOID) = 16 ";
				}
				else
				{
					cassettfilter+=" AND CLP.CLP_DPID IS NOT NULL ";
					cassettfilter+=" AND CLP.CLP_BOID IS NOT NULL ";
				}
				cassettfilter+=" AND CLP.CLP_SEGMENT = 'CAPITAL' ";
				if(tnCheckholding==1)
				{
					cassettfilter+=" AND OBL.TRD_QTY <= HLD.HLD_QTY ";
				}
				if(tnSpicepoa==1)
				{
					cassettfilter+=" AND CLP.CLP_CLIENT_CODE IN (SELECT SPC_CLIENT_CODE FROM SPICEPOA) ";
				}
				// A trade already logged in POA_INSTRUCTION_LOG for the same BOID, ISIN and
				// allocation firm is skipped unless its log status is C.
				cassettfilter+=" AND NOT EXISTS (SELECT 1 FROM EASILT.POA_INSTRUCTION_LOG PIL WHERE PIL.PIL_BOID = CLP.CLP_BOID AND PIL.PIL_ISIN_CODE = OBL.ISIN_CODE AND PIL.PIL_TRD_NO = OBL.TRD_NO ";
				cassettfilter=cassettfilter+" AND PIL.PIL_FIRM_NO = :pAllocFirm";
				cassettfilter+=" AND PIL.PIL_STATUS <> 'C') ";
				cassettfilter=cassettfilter+" AND PFS.PFT_FIRM_NO = :pAllocFirm";
				cassettfilter=cassettfilter+" AND PFS.PFT_ACTIVE = 'Y' "+branchfilter+familyfilter;
				// The exec lot and trade must have allocation details for loVelmera's firm and
				// financial year, of type R or P, with a positive total quantity.
				cassettfilter+=" AND (OBL.EXEC_LOT_NO, OBL.TRD_NO) IN (SELECT SAD.spp_exch_exec_lot_no, SAD.spp_order_no FROM easilt.sett_allocation_dtls SAD ";
				cassettfilter=cassettfilter+" WHERE sad.spp_firm_no = :pFirm";
				cassettfilter+=" AND sad.spp_topay_receipt IN ('R','P') ";
				cassettfilter=cassettfilter+" AND sad.spp_financial_year = :pFinYear";
				cassettfilter+=" GROUP BY SAD.spp_exch_exec_lot_no, SAD.spp_order_no HAVING SUM(SAD.spp_trade_qty) > 0) ";
				// Excludes clients blocked for POA, families that are inactive or (with
				// tnOnlylasclient 1) lack CFM_LAS_CLIENT Y, defaulters under either firm number,
				// and ISINs blocked for the allocation firm.
				cassettfilter=cassettfilter+" AND CLP.CLP_CLIENT_CODE NOT IN (SELECT CBL.CBL_CLIENT_CODE FROM EASILT.CLIENT_BLOCK CBL WHERE CBL.CBL_FIRM_NO = :pFirm";
				cassettfilter+=" AND CBL.CBL_BLOCK_POA = 'Y') ";
				cassettfilter=cassettfilter+" AND CLP.CLP_FAMILY_CODE IN (SELECT CFM.CFM_FAMILY_CODE FROM EASILT.CLIENT_FAMILY_MST CFM WHERE CFM.CFM_FIRM_NO = :pAllocFirm";
				cassettfilter+=" AND CFM.CFM_ACTIVE = 'Y' ";
				if(tnOnlylasclient==1)
				{
					cassettfilter+=" AND CFM.CFM_LAS_CLIENT = 'Y' ";
				}
				cassettfilter+=" ) ";
				cassettfilter=cassettfilter+" AND CLP.CLP_CLIENT_CODE NOT IN (SELECT CDF.CDF_CLIENT_CODE FROM EASILT.CLIENT_DEFAULTER CDF WHERE CDF.CDF_FIRM_NO = :pAllocFirm";
				cassettfilter+=" AND CDF.CDF_ACTIVE = 'Y') ";
				cassettfilter=cassettfilter+" AND CLP.CLP_CLIENT_CODE NOT IN (SELECT CDF.CDF_CLIENT_CODE FROM EASILT.CLIENT_DEFAULTER CDF WHERE CDF.CDF_FIRM_NO = :pFirm";
				cassettfilter+=" AND CDF.CDF_ACTIVE = 'Y') ";
				cassettfilter=cassettfilter+" AND OBL.ISIN_CODE NOT IN (SELECT SBL.SBL_ISIN_CODE FROM EASILT.SCRIP_BLOCK SBL WHERE SBL.SBL_FIRM_NO = :pAllocFirm";
				cassettfilter+=" AND SBL.SBL_ACTIVE = 'Y') ";
				cassettfilter=cassettfilter+" AND FDP.FDA_DPID IN (SELECT FDA_DPID FROM EASILT.FIRM_DP_ACCOUNT WHERE FDA_FIRM_NO = :pAllocFirm";
				cassettfilter+=" AND FDA_POA_ACCOUNT = 'Y') GROUP BY OBL.TRADE_DATE, OBL.PAYIN_DATE, CLP.CLP_CLIENT_CODE, OBL.EXCH_CODE, OBL.EXEC_LOT_NO, OBL.TRD_NO, OBL.ISIN_CODE, FDP.FDA_DPID, OBL.SCHEME, OBL.SCRIP_CD, ";
				if(tnProductpickup==1)
				{
					cassettfilter+=" CPR.CPR_PRODUCT_CODE, CPR.CPR_POA_FLAG, ";
				}
				cassettfilter+=" FDP.FDA_BOID, CLP.CLP_BOID, DPM.DPM_DEPOSITORY ";
				cassettfilter=cassettfilter+" HAVING DPM.DPM_DEPOSITORY = '"+tcDepository+"' ";
				// The loop below consumes response-file quantities in this row order, so earlier
				// trade and pay-in dates are served first.
				cassettfilter+=" ORDER BY OBL.TRADE_DATE, OBL.PAYIN_DATE, CLP.CLP_BOID, OBL.ISIN_CODE ";

				loVelmera.moDataadapter=new OracleDataAdapter(cassettfilter,loVelmera.gcConn);
				// ODP.NET binds by position unless BindByName is set. The SQL repeats pAllocFirm,
				// pSecFirm and pFirm many times, so binding by name lets each name be added once.
				loVelmera.moDataadapter.SelectCommand.BindByName=true;
				if(tnMultidp==1)
				{
					// pDpidPrefix is the first two characters of the trimmed id, matching the LIKE
					// prefix terms.
					loVelmera.moDataadapter.SelectCommand.Parameters.Add(Textparameter("pDpidPrefix",tcDpid.Trim().Substring(0,2)));
				}
				else
				{
					loVelmera.moDataadapter.SelectCommand.Parameters.Add(Textparameter("pDpid",tcDpid.Trim()));
				}
				loVelmera.moDataadapter.SelectCommand.Parameters.Add(Textparameter("pAllocFirm",allocfilter));
				loVelmera.moDataadapter.SelectCommand.Parameters.Add(Textparameter("pSecFirm",tcSecuritiesFirmnumber));
				loVelmera.moDataadapter.SelectCommand.Parameters.Add(Textparameter("pFirm",loVelmera.gcFirmnumber));
				loVelmera.moDataadapter.SelectCommand.Parameters.Add(Textparameter("pFinYear",loVelmera.gcFinancialyear));
				loVelmera.moDataadapter.Fill(loBillinstructiondt);
				if(loBillinstructiondt.Rows.Count==0)
				{
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					loVelmera.gcErrormessage="No bill POA records found";
					return null;
				}
				DataTable lofirmdetails;
				lofirmdetails=new DataTable();
				// Reads the group order for loVelmera's firm and financial year under the alias
				// DP; only the first row is used.
				cassettfilter="SELECT FMH_GR_ORDER DP FROM EASILT.FIRM_MST ";
				cassettfilter+=" JOIN EASILT.GROUP_MST ON FMH_GR_CODE = GRM_GR_CODE ";
				cassettfilter=cassettfilter+" WHERE FMH_FIRM_NO = :pFirm";
				cassettfilter=cassettfilter+" AND FMH_FIRM_FINYR = :pFinYear";
				loVelmera.moDataadapter=new OracleDataAdapter(cassettfilter,loVelmera.gcConn);
				loVelmera.moDataadapter.SelectCommand.BindByName=true;
				loVelmera.moDataadapter.SelectCommand.Parameters.Add(Textparameter("pFirm",loVelmera.gcFirmnumber));
				loVelmera.moDataadapter.SelectCommand.Parameters.Add(Textparameter("pFinYear",loVelmera.gcFinancialyear));
				loVelmera.moDataadapter.Fill(lofirmdetails);
				if(lofirmdetails.Rows.Count==0)
				{
					loVelmera.gcErrormessage="Group code is null";
					if(loVelmera.gcConn.State == ConnectionState.Open)
					{
						loVelmera.gcConn.Close();
					}
					return null;
				}
				string sttbro;
				sttbro=String.Empty;
				// The group order selects the tag placed around the quantity and SRNO in EXEC REF
				// NOW: 5 gives BROK, 2, 6, 7, 10 and 11 give AK, and any other value gives PH. A
				// NULL or non-numeric value makes Convert.ToUInt32 throw, and the catch block
				// reports it.
				switch(Convert.ToUInt32(lofirmdetails.Rows[0]["DP"]))
				{
					case 5:
						sttbro="BROK";
						break;
					case 6:
					case 10:
					case 11:
						sttbro="AK";
						break;
					case 2:
						sttbro="AK";
						break;
                    case 7:
                        sttbro = "AK";
                        break;
						default:
                        sttbro = "PH";
						break;
				}
				int ctr1;
				for(ctr1=0; ctr1<=loBillinstructiondt.Rows.Count-1; ctr1++)
				{
					if(responsefilerequired)
					{
						// Result rows are matched on trimmed UCC, ISIN CODE and DPID. A row
						// without a response entry gets quantity 0 but stays in the table.
						DataRow alocdr=loResponsedt.Rows.Find(new object[] {Convert.ToString(loBillinstructiondt.Rows[ctr1]["UCC"]).Trim(),Convert.ToString(loBillinstructiondt.Rows[ctr1]["ISIN CODE"]).Trim(),Convert.ToString(loBillinstructiondt.Rows[ctr1]["DPID"]).Trim()});
						if(alocdr!=null)
						{
							// The response total is consumed in row order. With 150 for a key and
							// rows of 100, 80 and 30: the first keeps 100 and leaves 50, the
							// second is cut to 50 and leaves 0, and the third becomes 0 because 30
							// >= 0.
							if(Convert.ToDouble(loBillinstructiondt.Rows[ctr1]["QUANTITY"]) >= Convert.ToDouble(alocdr["EXEC REF NO1"])	)
							{
								loBillinstructiondt.Rows[ctr1]["QUANTITY"]=Convert.ToDouble(alocdr["EXEC REF NO1"]);
								alocdr["EXEC REF NO1"]=0;
							}
							else if(Convert.ToDouble(alocdr["EXEC REF NO1"]) !=0)
							{
								alocdr["EXEC REF NO1"] =Convert.ToDouble(alocdr["EXEC REF NO1"])-Convert.ToDouble(loBillinstructiondt.Rows[ctr1]["QUANTITY"]);
							}
						}
						else
						{
							loBillinstructiondt.Rows[ctr1]["QUANTITY"]=0;
						}
					}
					// For rows with a BOID, EXEC REF NOW joins these fields with commas: DPID, tag
					// plus quantity, scheme, EXEC REF NO1, trade no., StkCds, ConsBOID, and SRNO
					// plus tag. With tag AK, quantity 50 and SRNO 3, the second field reads AK50
					// and the last reads 3AK.
					if(!String.IsNullOrEmpty(Convert.ToString(loBillinstructiondt.Rows[ctr1]["BOID"])))
					{
						loBillinstructiondt.Rows[ctr1]["EXEC REF NOW"]=Convert.ToString(loBillinstructiondt.Rows[ctr1]["DPID"])+","+sttbro+Convert.ToString(Convert.ToDouble(loBillinstructiondt.Rows[ctr1]["QUANTITY"])).Trim()+","+Convert.ToString(loBillinstructiondt.Rows[ctr1]["SCHEME"]).Trim()+","+Convert.ToString(loBillinstructiondt.Rows[ctr1]["EXEC REF NO1"]).Trim()+","+Convert.ToString(loBillinstructiondt.Rows[ctr1]["TRADE NO."]).Trim()+","+Convert.ToString(loBillinstructiondt.Rows[ctr1]["StkCds"]).Trim()+","+Convert.ToString(loBillinstructiondt.Rows[ctr1]["ConsBOID"]).Trim()+","+Convert.ToString(Convert.ToInt32(loBillinstructiondt.Rows[ctr1]["SRNO"]))+sttbro;
					}
				}
				// On success the message reports the row count, including rows whose quantity was
				// set to 0.
				loVelmera.gcErrormessage="Records Found : "+ loBillinstructiondt.Rows.Count.ToString();
				if(loVelmera.gcConn.State == ConnectionState.Open)
				{
					loVelmera.gcConn.Close();
				}
				return loBillinstructiondt;
			}
			catch(Exception ex)
			{
				int iLinenumber;
				iLinenumber=0;
				// A line number is reported only when the stack trace matches the sqlcat pattern
				// past its first character. It is then read from the first ":line N" in the trace;
				// otherwise it stays 0.
				if(System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace,"sqlcat[\\\\.\\d+]"))
				{
					if(System.Text.RegularExpressions.Regex.Match(ex.StackTrace,"sqlcat[\\\\.\\d+]").Index > 0)
					{
						iLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace,":line (\\d+)").Groups[1].Value);
					}
				}
				loVelmera.gcErrormessage = "Error : " + ex.Message + System.Environment.NewLine + "Function Name : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line no : " + iLinenumber;
				// The log receives the stack trace, the message, firm, user and the last SQL text
				// built, which is the failing statement when a Fill threw.
				loVelmera.WriteToErrorLog("NseClearing",ex.StackTrace,loVelmera.gcErrormessage,loVelmera.gcFirmnumber,loVelmera.gcUserid,cassettfilter);
				if(loVelmera.gcConn.State == ConnectionState.Open)
				{
					loVelmera.gcConn.Close();
				}
				return null;
			}
		}
	}
}
