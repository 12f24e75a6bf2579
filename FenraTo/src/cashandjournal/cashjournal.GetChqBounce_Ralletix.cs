/*
 * Builds and runs one Oracle query that returns master records of branch type 3 whose transfer
 * date falls in a given date range. The results are limited to the session's firm and financial
 * year and, for some branch ids, to a list of sub-branch or hierarchy codes. getChqBounce_Ralletix
 * reads all its settings from the loVelmera session object, which must hold an already open
 * connection, and on failure returns null with the reason left in loVelmera.gcErrormessage. The
 * filter clause is assembled first and the large query text after it, and AddChqBounceBind
 * supplies every bound value through one shared parameter list so bind names stay unique across
 * both parts. After the fill, four text columns of each row are either passed through
 * BF_Encyrption or copied, then trimmed and written back into the same table.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Velmera;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Client;
namespace cashandjournal
{
    public partial class cashjournal
    {
        #region "Chqs bounce"

        /// <summary>
        /// Returns the filled table, possibly with zero rows, on success and null on any failure,
        /// with loVelmera.gcErrormessage set. Both dates are cut to whole days and both ends are
        /// inclusive: a range from the 1st to the 31st of a month keeps every record transferred on
        /// any day from the 1st through the 31st. The caller must open loVelmera.gcConn beforehand;
        /// on success the connection is left open, and only the refusal and exception paths close
        /// it.
        /// </summary>
        public DataTable getChqBounce_Ralletix(DateTime tdStartdate, DateTime tdEnddate, ldclasslibrary loVelmera)
        {
            string lcSQL = string.Empty;
            DataTable dt = new DataTable();

            string lcFilter;
            // Collects every bind value for the whole statement, from the filter and from the main
            // query alike. AddChqBounceBind names each new parameter after this list's current
            // count, so sharing one list is what keeps the names b0, b1, b2 and so on from
            // repeating.
            List<OracleParameter> loParams = new List<OracleParameter>();
            int i;
            // Passed to BF_Encyrption for each row; it is set to 0 before the row loop and nothing
            // here changes it.
            int ln_SlNo;
            String strBF_Name, strBF_ShortName, strBF_IntCode, strS_Name;

            try
            {
                // A 32-bit process running on a 64-bit operating system is refused before any
                // query is built; the message is stored for the caller and the method returns null
                // instead of a table.
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    
                        loVelmera.gcErrormessage = "32 bit install is not suported on 64 bit OS";
                        {
                            // The session connection is closed here if it is open, so after this
                            // refusal the caller finds it closed and must reopen it before any
                            // further use.
                            if (loVelmera.gcConn.State == ConnectionState.Open)
                                loVelmera.gcConn.Close();
                            
                        }
                        return null;
                        }
 
                // No query is attempted without an open connection. The method does not try to
                // open it; it only records the reason and returns null, leaving the connection
                // state as it was.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection to server not found";
                    return null;
                }

                // An empty filter adds no restriction. It stays empty when the branch id does not
                // begin with 3 or is exactly 3101, and the query then returns every matching
                // record of the firm and financial year in the date range.
                lcFilter = string.Empty;
                // Only the first character of gcBranchid decides whether scoping applies. An empty
                // or null branch id makes this call throw, which lands in the catch block and
                // makes the method return null.
                if (loVelmera.gcBranchid.Substring(0,1)  == "3")
                {
                    // Branch id 3101 is left out of scoping even though it starts with 3, so it
                    // keeps the empty filter and sees every record in the range.
                    if (loVelmera.gcBranchid != "3101")
                    {
                        // When gnSubho is 1, the scope is a list of sub-branches read from
                        // gaSubbranchho, optionally narrowed further by one hierarchy column.
                        // Otherwise the scope is the single branch in gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            i = 0;
                            // The bracket opened here is closed inside the loop, either at the
                            // first blank entry or after the last array element.
                            lcFilter = " and ( ";
                            // Each entry becomes an OR term with its own bind. For gaSubbranchho
                            // holding '31', '32' and a blank, the loop yields ' and (
                            // emt_branchcode=:b0  or emt_branchcode=:b1 )' and stops at the blank
                            // entry.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                lcFilter = lcFilter + " emt_branchcode=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchho[i]) + " ";
                                // The loop looks one entry ahead to decide how the current term
                                // ends. A non-blank next entry adds ' or', a blank one closes the
                                // group, and the last array element closes it through the else
                                // branch.
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcFilter += " or";
                                    }
                                    else
                                    {
                                        lcFilter += ")";
                                        // The first blank entry ends the list, so codes placed
                                        // after a blank are never added to the filter.
                                        break;
                                    }
                                }
                                else
                                {
                                    lcFilter += ")";
                                }
                            }

                           // This second group is appended only when at least one hierarchy filter
                           // flag is 1. It is joined to the sub-branch group with AND, so a record
                           // must match both a listed sub-branch and a listed code.
                           if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                i = 0;
                                lcFilter += " and ( ";
                                // This loop follows the same look-ahead rules as the sub-branch
                                // loop above, this time over gaSubbranchcode. Terms are joined by
                                // OR, and the group closes at the first blank entry or at the end
                                // of the array.
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {

                                    // The flags are tested in a fixed order: family, sub-family,
                                    // dealer, current dealer, cross dealer, team leader,
                                    // introducer. The first flag that is set chooses the column
                                    // for every code in the list, so if several flags are 1, only
                                    // the first in that order takes effect.
                                    if (loVelmera.gnFamilyfilter == 1) //-- FAMILY CODE
                                    {
                                        lcFilter = lcFilter + " emm_Famcode=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " ";

                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)//-- SubFamily CODE
                                    {
                                        lcFilter = lcFilter + " emm_SubFamcode=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " ";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)//-- DEALER CODE
                                    {
                                        lcFilter = lcFilter + " emm_cdlrcode=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " ";

                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)//-- Current DEALER CODE
                                    {
                                        // Current-dealer codes are compared with EMM_SBRCODE, not
                                        // with a dealer column.
                                        lcFilter = lcFilter + " EMM_SBRCODE=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " ";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)//-- Cross DEALER CODE
                                    {
                                        // Cross-dealer matching adds two binds for the same code,
                                        // one for each dealer column, so each code here uses up
                                        // two parameter names. The two comparisons become separate
                                        // OR terms inside the group.
                                        lcFilter = lcFilter + " emm_cdlrcode=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " or emm_cdlrcode2= " + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " ";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1) //-- TL CODE
                                    {
                                        lcFilter = lcFilter + " emm_tl=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " ";

                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)//-- INTRO CODE
                                    {
                                        lcFilter = lcFilter + " emm_intcode=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " ";
                                    }
                                    else//-- RSM CODE
                                    {
                                        // This branch is reached only when the relationship flag
                                        // is the one set, because every other flag that opens this
                                        // group is tested above. Codes are then compared with
                                        // EMM_RSMEMP.
                                        lcFilter = lcFilter + " EMM_RSMEMP=" + AddChqBounceBind(loParams, loVelmera.gaSubbranchcode[i]) + " ";

                                    }

                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcFilter += " or";
                                        }
                                        else
                                        {
                                            lcFilter += ")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcFilter += ")";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without sub-branch mode the filter covers one branch: branch type 3
                            // and the session's gcBranchcode, bound as a single parameter.
                            lcFilter = " and emm_branchtype=3 and emt_branchcode=" + AddChqBounceBind(loParams, loVelmera.gcBranchcode) + " ";
                        }

                    }
                    
                }

                // The inner query X joins master tables A and B with lookup tables for names,
                // types, regions and approval counts. It derives SalesType as '0' for category 2
                // or 4 or a 'B.O' or 'TL' description, '1' for category 6, '2' for 'Branch', and
                // otherwise '3'. SalestypeCOmpare1 joins six looked-up names with ' / '; Oracle's
                // || treats a NULL operand as empty text, so a missing name leaves an empty slot
                // rather than nulling the whole value. The text stays open after the FROM so that
                // the WHERE added next lands inside X.
                lcSQL = @"  select 
                              ((select u.emp_name from empmst u where u.emp_ecode=x.emm_Famcode and u.emt_code=x.emm_Famtype and u.emc_code=x.emt_code and u.fmm_Code=x.fmm_Code)||' / '|| 
                                (select u.emp_name from empmst u where u.emp_ecode=x.emm_SubFamcode and u.emt_code=x.emm_SubFamtype and u.emc_code=x.emt_code and u.fmm_Code=x.fmm_Code)||' / '|| 
                                (select u.emp_name from empmst u where u.emp_ecode=x.emm_cdlrcode and u.emt_code=x.emm_cdlrtype and u.emc_code=x.emt_code and u.fmm_Code=x.fmm_Code)||' / '|| 
                                (select u.emp_name from empmst u where u.emp_ecode=x.emm_pdlrcode and u.emt_code=x.emm_pdlrtype and u.emc_code=x.emt_code and u.fmm_Code=x.fmm_Code)||' / '|| 
                                (select u.emp_name from empmst u where u.emp_ecode=x.emm_tl  and u.emt_code=x.emm_tltype and u.emc_code=x.emt_code and u.fmm_Code=x.fmm_Code)||' / '|| 
                                (select u.emp_name from empmst u where u.emp_ecode=x.emm_intcode and u.emt_code=x.emm_inttype and u.emc_code=x.emt_code and u.fmm_Code=x.fmm_Code) ) SalestypeCOmpare1, 
                                                (select emt_name from emptypetbl where emt_code=x.emt_code) Branch,
                                                 x.emm_Famcode lcFamilyCode, x.emm_Famtype lcFamilyType ,x.emm_SubFamcode lcSubFamcode,x.emm_SubFamtype lcSubFamtype ,x.emm_cdlrcode lcDealercode,x.emm_cdlrtype lcdealertype,
                                                x.emm_pdlrcode lcPrevDealercode,x.emm_pdlrtype lcPrevDealertype,x.emm_tl lcTlCode,x.emm_tltype lcTlType,x.emm_intcode lcIntroducerCode,x.emm_inttype lcIntroducerType,
                                                x.emm_sbrcode lcEmpCode,x.emt_code lcEmpType,Emm_branchtype   lcbrancode ,
                                             (select emt_name from emptypetbl where emt_code=Emm_branchtype) branchName,
                                           (select emt_name from emptypetbl where emt_code=x.emm_Famtype)Salestype1,(select emp_name from empmst where emp_ecode=x.emm_Famcode and emt_code=x.emm_Famtype and emc_code=x.emt_code and fmm_code=x.fmm_Code) Salestype1Name,
                                           (select emt_name from emptypetbl where emt_code=x.emm_SubFamtype )Salestype1a ,(select emp_name from empmst where emp_ecode=x.emm_SubFamcode and emt_code=x.emm_SubFamtype and emc_code=x.emt_code and fmm_code=x.fmm_Code) Salestype1aName,
                                           (select emt_name from emptypetbl where emt_code=x.emm_cdlrtype )Salestype2 ,(select emp_name from empmst where emp_ecode=x.emm_cdlrcode and emt_code=x.emm_cdlrtype and emc_code=x.emt_code and fmm_code=x.fmm_Code) Salestype2Name,
                                           (select emt_name from emptypetbl where emt_code=x.emm_pdlrtype )Salestype3,(select emp_name from empmst where emp_ecode=x.emm_pdlrcode and emt_code=x.emm_pdlrtype and emc_code=x.emt_code and fmm_code=x.fmm_Code) Salestype3Name,
                                           (select emt_name from emptypetbl where emt_code=x.emm_tltype )Salestype4,(select emp_name from empmst where emp_ecode=x.emm_tl and emt_code=x.emm_tltype and emc_code=x.emt_code and fmm_code=x.fmm_Code) Salestype4Name,
                                           (select emt_name from emptypetbl where emt_code=x.emm_inttype)Salestype5,(select emp_name from empmst where emp_ecode=x.emm_intcode and emt_code=x.emm_inttype and emc_code=x.emt_code and fmm_code=x.fmm_Code) Salestype5Name,
                                           (SELECT emp_name FROM empmst WHERE emp_ecode=x.emp2_bank_code AND emc_code=x.emp2_bank_type AND emt_code=x.emt_code AND fmm_code=x.fmm_Code) emp2_bankName,
                                          
                                           x.emp2_bank_type,
                                           x.emp2_bank_code,
                                          
                                           x.BANK,
                                           x.emp1_bank_code,
                                           x.emp1_bank_type,
                                           x.EMM_RSMTYPE, 
                                           x.EMM_RSMEMP, 
                                           x.fmm_Code,
                                           x.fmm_Code,
                                           x.fmm_name,
                                           x.SalesTypeName,
                                           x.SalesType,
                                           x.emm_ecode lcEmployeecode,
                                           x.emm_name lcEmployeename,
                                           x.empcode lcEmpOldCode,
                                           x.SBRCODE,
                                           x.BRDESC,
                                           x.EMT_CODE BRNCH,
                                           x.EMT_NAME BRDESCRIPT,
                                           x.ecode lcSBID,
                                           x.empname lcSBDESC,
                                           x.JOIN_DATE,
                                           x.TERM_DATE,
                                           x.REGNO,
                                           x.TMPNO,
                                           x.BRFYDATE,
                                           x.BRLDATE,
                                           x.PHONE,
                                           x.RESPHONE,
                                           x.OFFICE,
                                           x.FAX,
                                           x.PAGER,
                                           x.MOBILE,
                                           x.SP_PIN,
                                           x.BIRTH_DATE,
                                           x.INT_CODE,
                                           x.INT_DESC,
                                           x.EMP_HRMSCODE,
                                           x.EMP_CREDITOR,
                                           x.EMP_PHOTOPATH,
                                           x.Emt_GENPASSYN,
                                           x.Emt_GENPASSALL,
                                           x.EMT_RINGREFUSAL,
                                           x.EMT_SMSREFUSAL,
                                           x.TEAMNO,
                                           x.DIVISION,
                                           x.Fld_Desc   EMP_AREAWORK,
                                           x.EMM_WEBACCESS,
                                           x.Emm_Allowordercancel,
                                           x.Emm_Allowtarget,
                                           x.empfin1name,
                                           x.empfin2name,
                                           x.emp1_bank_type1,
                                           x.emp1_bank_code1,
                                           x.empfin3name,
                                           x.emp2_bank_type1,
                                           x.emp2_bank_code1,
                                           x.emp3_bank_type1,
                                           x.emp3_bank_code1,
                                           x.empfin4name,
                                           x.emp1_bank_type2,
                                           x.emp1_bank_code2,
                                           x.empfin5name,
                                           x.emp2_bank_type2,
                                           x.emp2_bank_code2,
                                           x.emp3_bank_type2,
                                           x.emp3_bank_code2,
                                           x.Emm_RelDealer,
                                           x.Emm_OfflineAdvisor,
                                           x.Emm_Japanapproval,
                                           x.Emm_Japanenable,
                                           x.Emm_smsenable,
                      x.BRAN_DESC DCODE, x.BRAN_NAME  DDESC, x.REG_NAME RCODE, x.REG_DESC RDESC, x.ZON_NAME  ZCODE, x.ZON_DESC  ZDESC, x.LOC_NAME LCODE, x.LOC_DESC LDESC,
                   (SELECT count(comm_REFERENCE_CODE) from empfooterbank where comm_type=56 and comm_category in(1,2,3,4) and emc_code='2' and FMM_CODE=x.FMM_CODE and EMC_CODE=x.EMC_CODE and COMM_REFERENCE_SUB_TYPE=59 and COMM_REFERENCE_CODE=comm_REFERENCE_CODE)  BRANCHNO,
                   (SELECT count(comm_REFERENCE_CODE) from empfooterbank where comm_type=56 and fmm_code='01' and emc_code='2' and comm_category in(1,2,3,4) and COMM_REFERENCE_SUB_TYPE=59 and substr(comm_REFERENCE_CODE,1,1)=(select substr(comm_REFERENCE_CODE,1,1) from empfooterbank where comm_type=56 and emc_code='2' and COMM_REFERENCE_SUB_TYPE=59 and COMM_REFERENCE_CODE=BRANCHOFFICEID))  histconnections

                            from  
                           ( 
                          SELECT            
                           CASE 
                                    WHEN A.cat          =2 OR (A.cat=4 AND substr(A.ecode,1  ,1)='2') THEN 
                                    'H.O' 
                                    ELSE 
                                    CASE 
                                      WHEN A.cat        =1 OR (A.cat=4 AND substr(A.ecode,1  ,1)='3')THEN 
                                      'B.O' 
                                      ELSE 
                                      ETB2.esb_desc 
                                    END 
                           END             AS Regndesc ,                            
                           emt_cdlr emm_cdlrtype,
                           emt_intro emm_inttype,
                           emt_br emm_branchtype,
                           emt_rsm emm_famtype,
                          registbl.esb_desc Formname,
                          c.fmm_name,
                          A.ecode Ecode,                           
                          e.emt_desc ldesc,
                          e.emt_code lcode,
                          f.emt_desc zdesc,
                          f.emt_code zcode,
                          g.emt_desc regdesc,
                          g.emt_code regcode,
                          h.emt_desc bradesc,
                          h.emt_code bracode,
                       COMM_REFERENCE_CODE SBRCODE_SB,
                       SBRCODE,     
                       empcode,
                       DESIG,                      
                       DIVISION,
                       BRDESC,
                       BRCODE,
                       TEAMNO,
                       INT_DESC_ROWSPAN_helper,
                       INT_DESC_ROWSPAN,
                       A.EMM_WEBACCESS,
                       A.Emm_Allowordercancel,
                       A.Emm_Allowtarget,
                       empfin1name,
                       empfin2name,
                       emp1_bank_type1,
                       emp1_bank_code1,
                       empfin3name,
                       emp2_bank_type1,
                       emp2_bank_code1,
                       emp3_bank_type1,
                       emp3_bank_code1,
                       empfin4name,
                       emp1_bank_type2,
                       emp1_bank_code2,
                       empfin5name,
                       emp2_bank_type2,
                       emp2_bank_code2,
                       emp3_bank_type2,
                       emp3_bank_code2,
                       Emm_RelDealer,
                      Emm_OfflineAdvisor,
                      Emm_PortalConsent,
                      Emm_KYCVERIFIED,
                      Emm_DECLARATION,
                      Emm_PORTALSMSACK,
                      Emm_PORTALEMAILACK,
                      Emm_DealerNetworkAddress,
                      Emm_OtherFirmSchemes,
                      Emm_Japanapproval,
                      B.EMM_Japanenable,
                      B.Emm_smsenable,
                                         
             ETB11.ESB_DESC EMC_NAME,
            ETB2.ESB_DESC EMT_NAME,
             ETB3.ESB_DESC FMM_NAME,
        CASE WHEN A.cat in( 2,4,7) THEN 'H.O' ELSE case when ETB2.ESB_DESC in('B.O','TL') THEN 'H.O' else 
        CASE WHEN A.cat=6 THEN ETB2.ESB_DESC ELSE 
        CASE WHEN ETB2.ESB_DESC='Branch' THEN 'B.O' ELSE 'H.O' END END END END SalesTypeName,
        CASE WHEN A.cat = 2 or cat=4 THEN '0' ELSE case when ETB2.ESB_DESC in('B.O','TL') THEN '0' ELSE CASE WHEN A.cat =6 THEN '1' ELSE CASE WHEN ETB2.ESB_DESC='Branch' THEN '2' ELSE '3' END END END END SalesType,          
            A.emm_name,
            A.emp_hrmscode,
            A.emm_name empname,
            A.emm_ecode   EDIT_CODE_SB,
            A.emm_ecode EDIT_CODE_EMP,
            emp1_ecode,
           A.fmm_code,   
                emp_name,
             B.emm_trfdate,
             b.emm_ldate,
             Fld_Desc,
             Fld_Help,
             B.EMM_REGNO,
             B.EMM_TEMPNO,
             B.EMM_JOINDATE,
             B.EMM_LEAVEDATE,
             B.EMM_CONTACTNO,
             B.EMM_RESIDENCENO,
             B.EMM_OFFICENO,
             B.EMM_FAX,
             B.EMM_PAGERNO,   
             B.EMM_MOBILENO,  
             B.EMM_SP_CODE,
             B.EMM_DOB,
             B.EMM_CREDITOR,
             B.EMM_PHOTOPATH,
             B.Emt_RINGREFUSAL,
            B.EMT_SMSREFUSAL,
            B.EMM_TL,B.EMM_INTCODE,B.FAM EMM_FAMCODE,B.SFAM EMM_SUBFAMCODE,B.DLR EMM_CDLRCODE,B.DLR2 EMM_PDLRCODE,
                                   A.EMT_CODE EMT_CODE,
            ETB2.EMT_NAME EMT_EMPSB,
            B.EMM_CDLRCODE,B.EMM_RSMEMP,B.EMM_FAMCODE,B.EMM_SUBFAMCODE,B.EMM_PDLRCODE,B.EMM_INTcode,ETB2.EMT_CDLR INTRO_CHK,PDLR.EMP_NAME PDLRNAME    ,
                    NVL(B.EMM_BANKPAY,1) EMT_REGTYPESB,
                    B.EMM_BANKPAY EMT_REGTYPESB2,emm_enetid,
                    B.emm_regyn,emm_smsyn,emm_eqyn,PDLR.EMM_BANKPAY BANK,
                    PDLR.EMM_PANNO,PDLR.EMM_ADVALLOW,PDLR.EMM_TINNO,PDLR.EMM_CSTNO,PDLR.EMM_MTNAME,PDLR.EMM_TRADEDESC,PDLR.EMM_LOCALPHONE,PDLR.EMM_LOCALADDR,PDLR.EMM_LOCALAREA,PDLR.EMM_LOCALTOWN,PDLR.EMM_LOCALPIN,
                    PDLR.EMM_PERPHONE1,  PDLR.EMM_PERADDRESS1, PDLR.EMM_PERAREA1,PDLR.EMM_PERTOWN1, PDLR.EMM_PERPIN1, PDLR.EMM_EMERPHONE,PDLR.EMM_EMERADDRESS,PDLR.EMM_EMERAREA,
                    PDLR.EMM_EMERTOWN,PDLR.EMM_EMERPIN,EMM_MAILID,PDLR.EMM_PERMAIL,PDLR.Emm_EMERMAIL,
                    PDLR.emp1_bank_name,
                    PDLR.emp1_bank_code,PDLR.emp3_bank_name,
                    PDLR.emp1_bank_type,
                    PDLR.emp3_bank_code,PDLR.emp3_bank_name2,
                    PDLR.emp3_bank_type,
                    PDLR.emp5_bank_code,PDLR.emp4_bank_name,
                    PDLR.emp4_bank_code,
                        PDLR.EMP_CDSLYN,
                        PDLR.EMP_NSDLYN,
                        PDLR.EMP_NSEYN,
                        PDLR.EMP_BSEYN,
                        PDLR.EMP_MFYN,
                        PDLR.EMP_MCXYN,
                        PDLR.EMP_NCDEXYN,
                        PDLR.EMP_EXISTYN,
                        PDLR.EMP_COMPANYNAME,
                        PDLR.EMP_COMPANYNAME2,
                        PDLR.EMP_NATURE,MANDPAY,
             (SELECT SUBSTR(COMM_REFERENCE_CODE,3,length(COMM_REFERENCE_CODE)) FROM EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=1 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode ) regno,
             (SELECT COUNT(COMM_REFERENCE_CODE) FROM EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=1 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode ) nameapproved,
             (SELECT SUBSTR(COMM_REFERENCE_CODE,3,length(COMM_REFERENCE_CODE)) FROM EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=2 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode ) PAN,
            (SELECT COUNT(COMM_REFERENCE_CODE) FROM EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=2 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode ) PANAPPROVED,
             (SELECT   SUBSTR( COMM_REFERENCE_CODE ,3,length(COMM_REFERENCE_CODE)) FROM EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=3 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode ) EMAIL,
            (SELECT   COUNT(COMM_REFERENCE_CODE) FROM EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=3 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode ) EMAILAPPROVED,
             (SELECT   SUBSTR(COMM_REFERENCE_CODE ,3,length(COMM_REFERENCE_CODE)) FROM EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=20 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode ) Aadhar,
            (SELECT   COUNT(COMM_REFERENCE_CODE) FROM EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=20 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode ) AadharAPPROVED,
            (SELECT COMM_REFERENCE_CODE FROM  EMPFOOTERBANK WHERE COMM_TYPE=56 AND COMM_CATEGORY=23 AND emc_code=Emc_code AND COMM_REFERENCE_SUB_TYPE=1 AND comm_reference_sub_type2=1 AND FMM_CODE=A.FMM_CODE AND EMC_CODE=A.EMC_CODE AND COMM_REFERENCE_SUB_TYPE=A.EMT_CODE AND COMM_REFERENCE_CODE=A.emm_ecode )DIVACTIVATE 
             from EMPMSTTBL B,         
         MvEmpMstBaseMain1 A 
         LEFT JOIN emptypecodebasetbl C ON (A.FMM_CODE=C.FMM_CODE)
         LEFT OUTER JOIN setuptbl L on(  substr(b.Emm_pincode,1,3)=L.esb_code and l.esb_type=78 and l.fmm_code=B.FMM_CODE and l.EMC_CODE=B.EMC_CODE ) 
         LEFT OUTER JOIN fieldsettbl on (FLD_CODE=13 and FLD_CAT=18 and A.FMM_CODE=fieldsettbl.FMM_CODE)
    LEFT JOIN EMPMSTTBLBASE PDLR ON (B.EMP1_ECODE=PDLR.EMM_ECODE AND B.FMM_CODE=PDLR.FMM_CODE AND b.EMM_PDLRCODE=PDLR.EMT_CODE) 
    LEFT JOIN empeducationtbl R ON (A.EMM_ECODE=R.EMC_ECODE AND A.FMM_CODE=R.FMM_CODE AND R.EMC_EDUTYPE='2' AND R.EMC_NAME LIKE '%RE%') 
    LEFT JOIN empeducationtbl EDU ON (B.EMM_ECODE=EDU.EMC_ECODE AND B.FMM_CODE=EDU.FMM_CODE AND EDU.EMC_EDUTYPE='2' AND B.EMT_CODE=EDU.EMT_CODE AND EDU.EMC_NAME LIKE '%B.%') 
     LEFT JOIN emptypetbl e ON (a.emc_code=e.emc_code and b.emm_BRANCHTYPE=e.emt_code)
    LEFT JOIN emptypetbl f ON (a.emc_code=f.emc_code and b.emm_region=f.emt_code)
    LEFT JOIN emptypetbl g ON (a.emc_code=g.emc_code and b.emm_zone=g.emt_code)
    LEFT JOIN emptypetbl h ON (a.emc_code=h.emc_code and b.emm_location =h.emt_code)
    LEFT JOIN SETUPTBL registbl ON (a.Emt_Code=registbl.esb_code AND a.Emc_Code=registbl.Emc_Code AND registbl.Esb_Type=3 AND a.fmm_code=registbl.FMM_CODE)
 LEFT JOIN SETUPTBL ETB11 ON ( A.fmm_code = ETB11.fmm_code AND A.emc_code=ETB11.esb_code AND ETB11.esb_type=1 ) 
      LEFT JOIN SETUPTBL ETB2 ON ( A.fmm_code=ETB2.fmm_code AND A.emc_code=ETB2.emc_code AND ETB2.esb_code=A.emt_code AND ETB2.esb_type=78 ) 
      LEFT JOIN SETUPTBL ETB3 ON ( A.fmm_code=ETB3.fmm_code AND ETB3.esb_code=A.fmm_code AND ETB3.esb_type=104 ) 
LEFT JOIN (SELECT DISTINCT SUBBR.emm_ecode SBCODE,SUBBR.emm_name SBNAME ,NVL(DESGMST.emp_DESIG,'') DESIG ,NVL(DESGMST.emp_Branch,'') BRCODE, NVL(DESGMST.emp_Branch_name,'') BRDESC
 ,NVL(DESGMST.teamno,'') TEAMNO, NVL(DESGMST.emp_INT,'') INTCODE, NVL(DESGMST.emp_intdesg,'') INT_DESC ,CASE WHEN NVL(DESGMST.emp_INT,'-1')='-1' THEN 0 ELSE 1 END INT_DESC_ROWSPAN_helper
 ,0 INT_DESC_ROWSPAN ,NVL(DESGMST.DIVISION,'') DIVISION , NVL(DESGMST.emp_Branch,'') BRFYDATE, NVL(DESGMST.emp_Branch,'') BRLDATE
FROM EMPMSTTBL SUBBR
LEFT JOIN
(SELECT DISTINCT QRY1.EMM_BRANCHTYPE, QRY1.COMM_REFERENCE_CODE SBRCODE,QRY1.BRCODE emp_Branch,
QRY1.BRDESC emp_Branch_name,QRY1.COMM_TEMP_DESC3 BRDIVISION ,EMMIN.EMM_NAME emp_INT,MIN(QRY2.emt_name) emp_intdesg,QRY1.desg emp_DESIG, QRY2.COMM_TEMP_DESC3 DIVISION, QRY2.COMM_TEMP_DESC2 teamno 
 ,CASE WHEN (SELECT fld_Desc from fieldsettbl where fld_code=13 and fld_cat=18 and fld_help=QRY1.BRCODE and FMM_CODE = QRY1.FMM_CODE)='WOEBA' THEN (QRY1.BRCODE || 'Z') ELSE'' END BranchWoeba
FROM
(
 select QRY11.EMM_BRANCHTYPE,QRY11.BRCODE,QRY11.BRDESC, QRY11.desg,QRY11.COMM_REFERENCE_CODE, QRY11.COMM_TEMP_DESC3 ,MIN(QRY12.END_DT) ED ,QRY11.FMM_CODE,QRY11.EMC_CODE
  FROM ( 
select empmst.FMM_CODE,empmst.EMC_CODE,empmst.EMM_BRANCHTYPE,EMM_BRANCH BRCODE,EMM_ECODE,EMM_NAME ename,st1.esb_desc BRDESC,empmst.EMT_CODE desg, emm_enetid,comm_reference_code,COMM_TEMP_DESC3,trunc(COMM_REFERENCE_SUB_TYPE) START_DT, trunc(COMM_REFERENCE_SUB_TYPE2) END_DT from empmst
LEFT JOIN SETUPTBL st1 ON (empmst.emm_BRANCHTYPE=st1.esb_code AND empmst.FMM_CODE=st1.FMM_CODE AND empmst.EMC_CODE=st1.EMC_CODE AND st1.ESB_TYPE=78)
INNER join empfootercodebasetbl on( EMM_ECODE=comm_reference_code and COMM_TYPE=56 and COMM_CATEGORY=8 and empfootercodebasetbl.FMM_CODE=empmst.FMM_CODE and empfootercodebasetbl.EMC_CODE=empmst.EMC_CODE
      AND (trunc(COMM_REFERENCE_SUB_TYPE)=trunc(EMM_TRFDATE) or trunc(COMM_REFERENCE_SUB_TYPE2)+1=trunc(EMM_TRFDATE)) )
where trunc(emm_trfdate)<=trunc(sysdate))QRY11
INNER JOIN (select EMM_ECODE,EMM_NAME ename,to_date(trunc(COMM_REFERENCE_SUB_TYPE2+1)) END_DT from empmst
INNER join empfootercodebasetbl on( EMM_ECODE=comm_reference_code and COMM_TYPE=56 and COMM_CATEGORY=8 and empfootercodebasetbl.FMM_CODE=empmst.FMM_CODE and empfootercodebasetbl.EMC_CODE=empmst.EMC_CODE
      AND (trunc(COMM_REFERENCE_SUB_TYPE)=trunc(EMM_TRFDATE) or trunc(COMM_REFERENCE_SUB_TYPE2)+1=trunc(EMM_TRFDATE)) )
where trunc(emm_trfdate)<=trunc(sysdate))QRY12 
ON (QRY11.EMM_ECODE=QRY12.EMM_ECODE)GROUP BY QRY11.EMM_BRANCHTYPE,QRY11.FMM_CODE,QRY11.EMC_CODE,QRY11.BRCODE,QRY11.BRDESC, QRY11.desg,QRY11.COMM_REFERENCE_CODE, QRY11.COMM_TEMP_DESC3)QRY1
  LEFT JOIN EMPMST EMMIN ON(QRY1.COMM_REFERENCE_CODE=EMMIN.EMM_ECODE AND QRY1.desg=EMMIN.EMT_CODE AND QRY1.BRCODE=EMMIN.EMM_BRANCH AND QRY1.FMM_CODE=EMMIN.FMM_CODE AND QRY1.EMC_CODE=EMMIN.EMC_CODE) 
   LEFT JOIN empfootercodebasetbl QRY2 ON (QRY1.COMM_REFERENCE_CODE=QRY2.COMM_REFERENCE_CODE AND QRY2.COMM_TYPE=56 AND QRY2.COMM_CATEGORY=8)  
   LEFT JOIN SETUPTBL QRY3 ON (EMMIN.EMT_CODE=QRY3.esb_code AND QRY3.esb_type=78 AND EMMIN.FMM_CODE=QRY3.FMM_CODE AND EMMIN.EMC_CODE=QRY3.EMC_CODE) 
GROUP BY QRY1.EMM_BRANCHTYPE, QRY1.COMM_REFERENCE_CODE,QRY1.BRCODE,QRY1.FMM_CODE ,QRY1.BRDESC,EMMIN.EMM_NAME ,COMM_TEMP_DESC3 ,QRY1.desg,QRY2.COMM_TEMP_DESC3,QRY2.COMM_TEMP_DESC2)DESGMST
ON(SUBBR.emm_ecode=DESGMST.SBRCODE AND SUBBR.EMM_BRANCHTYPE=DESGMST.EMM_BRANCHTYPE)
   LEFT JOIN empfootercodebasetbl QQQRY2 ON (DESGMST.SBRCODE=QQQRY2.COMM_REFERENCE_CODE AND QQQRY2.COMM_TYPE=56 AND QQQRY2.COMM_CATEGORY=8)  
   LEFT JOIN SETUPTBL QQQRY3 ON (DESGMST.emp_Branch=QQQRY3.esb_code AND QQQRY3.esb_type=78 AND QQQRY3.fmm_code=SUBBR.FMM_CODE AND QQQRY3.EMC_CODE=SUBBR.EMC_CODE) 
GROUP BY SUBBR.emm_ecode,SUBBR.emm_name,DESGMST.DIVISION ,DESGMST.emp_Branch,DESGMST.emp_DESIG,DESGMST.teamno,DESGMST.teamno,DESGMST.emp_Branch_name,DESGMST.emp_INT,DESGMST.emp_intdesg
,DESGMST.BranchWoeba,DESGMST.emp_Branch_name,DESGMST.emp_Branch_name,DESGMST.emp_Branch_name
)INFO12  ON (B.EMM_ECODE=INFO12.SBCODE)";
                // These conditions belong to the inner query X, before it is closed. They keep
                // only records whose A side has branch type 3, with the firm number passed as a
                // named bind rather than written into the text.
                lcSQL = lcSQL + " WHERE A.emm_BRANCHTYPE=3   and B.fmm_code=" + AddChqBounceBind(loParams, loVelmera.gcFirmnumber) + " ";
                // B and A rows are paired only when their transfer dates print as the same day,
                // month and year. Formatting both through TO_CHAR drops the time of day, so two
                // timestamps on the same date still match.
                lcSQL = lcSQL + "AND B.EMC_CODE=" + AddChqBounceBind(loParams, loVelmera.gnFinancialyear) + " AND TO_CHAR(B.emm_trfdate,'dd/MON/yy')=TO_CHAR(A.emm_trfdate,'dd/MON/yy') ";
                // Closes the inner query and names it X, which the date-range condition and the
                // filter below refer to.
                lcSQL += @"
                 )X";
                // The dates are inserted as text literals, formatted by .NET with the current
                // culture's month abbreviation, and Oracle converts them back using the session's
                // date format. The comparison therefore depends on those two formats agreeing on
                // the day, month and two-digit-year pattern.
                lcSQL = lcSQL + " where trunc(x.emm_trfdate)>=('" + tdStartdate.ToString("dd/MMM/yy") + "') ";
                lcSQL = lcSQL + " AND TRUNC(x.emm_trfdate)<=('" + tdEnddate.ToString("dd/MMM/yy") + "') ";
                // The filter goes last because each of its forms starts with ' and', so it simply
                // extends the outer WHERE on X. An empty filter leaves that WHERE with the date
                // range alone.
                lcSQL += lcFilter;
                OracleDataAdapter loAdapter = new OracleDataAdapter(lcSQL, loVelmera.gcConn);
                // Binding by name is needed because the parameters were added in a different order
                // from where their placeholders appear. With two sub-branch codes, the filter
                // takes :b0 and :b1 and the firm and year take :b2 and :b3, yet :b2 and :b3 come
                // first in the text.
                loAdapter.SelectCommand.BindByName = true;
                loAdapter.SelectCommand.Parameters.AddRange(loParams.ToArray());
                // The adapter is kept on loVelmera for the caller, replacing any adapter held
                // there before.
                loVelmera.moDataadapter = loAdapter;
                // The connection is already open, so Fill runs the query and leaves it open; the
                // returned count is the number of rows added to dt.
                int x=loVelmera.moDataadapter.Fill(dt);

                // An empty result skips the row pass and is returned as an empty table, not as
                // null.
                if (dt.Rows.Count > 0)
                {
                    ln_SlNo = 0;
                    strBF_Name = string.Empty;
                    strBF_ShortName = string.Empty;
                    strBF_IntCode = string.Empty;
                    strS_Name = string.Empty;

                    // Each row is handled on its own, and the four values are chosen, trimmed and
                    // stored before the next row starts.
                    for (i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        // INTRO_CHK decides for each row: 1 sends the four values through
                        // BF_Encyrption, and any other number copies them unchanged. A DBNull in
                        // this column makes Convert.ToInt32 throw, and the whole call then ends in
                        // the catch block with null.
                        if (Convert.ToInt32(dt.Rows[i]["INTRO_CHK"]) == 1)
                        {
                            // All four values of the row go through BF_Encyrption with the same
                            // ln_SlNo and session object, and whatever comes back replaces the
                            // original text.
                            strBF_Name = BF_Encyrption(dt.Rows[i]["EMM_NAME"].ToString(), ln_SlNo, loVelmera);
                            strBF_ShortName = BF_Encyrption(dt.Rows[i]["EMM_ALIAS"].ToString(), ln_SlNo, loVelmera);
                            strBF_IntCode = BF_Encyrption(dt.Rows[i]["EMM_SBRCODE"].ToString(), ln_SlNo, loVelmera);
                            strS_Name = BF_Encyrption(dt.Rows[i]["EDIT_CODE_EMP"].ToString(), ln_SlNo, loVelmera);
                        }
                        else
                        {
                            // Convert.ToString turns a DBNull cell into an empty string, so on
                            // this branch the Trim calls below never receive null.
                            strBF_Name = Convert.ToString(dt.Rows[i]["EMM_NAME"]);
                            strBF_ShortName = Convert.ToString(dt.Rows[i]["EMM_ALIAS"]);
                            strBF_IntCode = Convert.ToString(dt.Rows[i]["EMM_SBRCODE"]);
                            strS_Name = Convert.ToString(dt.Rows[i]["EDIT_CODE_EMP"]);
                        }
                        // The processed values are written back into the same columns of the same
                        // row, so the caller receives the transformed table rather than the raw
                        // query output.
                        dt.Rows[i]["EMM_NAME"] = strBF_Name.Trim();
                        dt.Rows[i]["EMM_ALIAS"] = strBF_ShortName.Trim();
                        dt.Rows[i]["EMM_SBRCODE"] = strBF_IntCode.Trim();
                        dt.Rows[i]["EDIT_CODE_EMP"] = strS_Name.Trim();
                    }
                }
                // Success returns dt and leaves loVelmera.gcConn open for the caller's later work.
                return dt;
                
            }
            catch (Exception ex)
            {
                // This stays 0 when no line number can be read from the stack trace, and that 0 is
                // what the message then reports.
                int ln_linenumber = 0;
                // The line number is read only when the stack trace contains the text ' line '
                // somewhere after its first character.
                if (Regex.IsMatch(ex.StackTrace, " line "))
                {
                    if (Regex.Match(ex.StackTrace, " line ").Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(" line ", 0) + 6), @"^\d+").Value, out ln_linenumber);
                    }
                }

                // The message joins the exception text with the method name and the parsed number.
                // For example, it reads 'Error : ' plus the exception message, then on a new line
                // 'Procedure : getChqBounce_Ralletix at line number : 0' when no number was found.
                loVelmera.gcErrormessage = "Error : " + ex.Message + System.Environment.NewLine + "Procedure : " + MethodBase.GetCurrentMethod().Name + " at line number : " + ln_linenumber;
                // The connection is closed on every exception, so after a failure the caller must
                // reopen it before the next query.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The log entry receives the method name, the raw stack trace, the built message,
                // the firm number, and the user id with the login IP address appended directly
                // after it.
                loVelmera.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, "");
                // Null, not an empty table, signals failure, so a caller tells failure from an
                // empty result by checking for null.
                return null;
            }
        }

        /// <summary>
        /// Registers one bind value and returns the placeholder to splice into the SQL text. The
        /// caller still builds the query by string concatenation, but the value itself never enters
        /// the statement as literal text.
        /// </summary>
        private static string AddChqBounceBind(List<OracleParameter> loParams, object loValue)
        {
            // The name comes from the list's current count, so an empty list gives b0, the next
            // call b1, and so on. Two calls with the same value still create two separate
            // parameters.
            string lcName = "b" + loParams.Count;
            loParams.Add(new OracleParameter(lcName, loValue));
            // The colon is Oracle's bind-variable marker. The parameter itself is stored without
            // it, and BindByName matches the two by name.
            return ":" + lcName;
        }
       
        #endregion
    }
}
