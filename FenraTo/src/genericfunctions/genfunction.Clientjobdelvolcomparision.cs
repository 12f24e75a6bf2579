/*
 * Builds and runs an Oracle report of completed delivery jobs, with rows keyed by completion month
 * that carry distinct job counts and summed new, cancel and amend figures from the service log. It
 * first checks the connection, the process bitness and the date order. It then turns loVelmera's
 * branch, sub-branch and filter settings into parameterised WHERE fragments, and joins them into a
 * UNION of three SELECTs that differ in which job date is matched to the service log and which
 * permit pattern they accept. Parameters are bound by name, and the result is filled into a
 * DataTable. Every exit after the first check leaves gcConn closed and puts a status or error text
 * in gcErrormessage, and exceptions are logged together with the command text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

//Namespace declarations
namespace genericfunctions
{
    /// <summary>
    /// This class holds report queries that run on the connection and state carried by loVelmera.
    /// </summary>
    public partial class genfunction
    {
        /// <summary>
        /// Returns null whenever it stops early or fails, with the reason in
        /// loVelmera.gcErrormessage, so callers must test for null before reading rows. gcConn must
        /// already be open, because this method never opens it.
        /// </summary>
        public DataTable Clientjobdelvolcomparision(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, Velmera.ldclasslibrary loVelmera)
        {
            //--------------------------------------------------
            //Local variable declarations
            //--------------------------------------------------
            string lcCommand = string.Empty;

            // lcWhere ends up only in the second union part, where it may hold the sub-branch
            // group followed by the filter-code group.
            string lcWhere;
            DataTable loDataTable;
            // lcMlmWhere ends up only in the first union part and never receives the filter-code
            // group; the third part takes neither fragment.
            string lcMlmWhere;

            // Filled in the catch block with the stack-trace text found after the first match of
            // "line".
            string lcErrorMsg;
            int lnJ;

            // Collects the parameters for the placeholders inside the fragments; they are added
            // after the three fixed ones, and with name binding their order does not matter.
            List<OracleParameter> laParameters = new List<OracleParameter>();
            OracleDataAdapter loAdapter;

            //--------------------------------------------------

            try
            {

                //--------------------------------------------------
                //Check database connection open, if not return
                //--------------------------------------------------
                if ((loVelmera.gcConn.State != ConnectionState.Open))
                {
                    // The connection is not touched on this path; the null return and this message
                    // are the only signal to the caller.
                    loVelmera.gcErrormessage = "System Error : Database connection";

                    return null;
                }
                //--------------------------------------------------

                if ((Environment.Is64BitOperatingSystem))
                {
                    // Only a 32-bit process on a 64-bit OS is rejected; on a 32-bit OS this check
                    // is skipped.
                    if ((Environment.Is64BitProcess == false))
                    {
                        //	Application is running in 32-bit mode
                        loVelmera.gcErrormessage = "System Error : 32Bit-Host";

                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }

                lcWhere = string.Empty;
                loDataTable = new DataTable();

                //--------------------------------------------------
                //Check Start date > End date then validate
                //--------------------------------------------------
                if ((tdStartdate > tdEnddate))
                {
                    // Equal dates pass and give a one-day range; only a start date later than the
                    // end date is refused.
                    loVelmera.gcErrormessage = "From-Date Should Be Less Than To-Date";

                    if ((loVelmera.gcConn.State == ConnectionState.Open))
                    {
                        loVelmera.gcConn.Close();
                    }

                    return null;
                }
                //--------------------------------------------------
                lcWhere = string.Empty;
                lcMlmWhere = string.Empty;

                // Fragments are built only for branch ids starting with M other than MK; any other
                // id leaves both fragments empty, so the rows are limited only by firm number,
                // dates and the fixed job conditions. A null or empty gcBranchid makes Substring
                // throw, which goes to the catch block and returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == "M")
                {
                    if ((loVelmera.gcBranchid != "MK"))
                    {
                        // A gnSubho of 1 selects the sub-branch list; any other value restricts to
                        // the single branch code in the else branch.
                        if ((loVelmera.gnSubho == 1))
                        {
                            lnJ = 0;
                            lcWhere = loVelmera.gaSubbranchho.Length > 0 ? " And    (" : " And    1=0 ";
                            lcMlmWhere = loVelmera.gaSubbranchho.Length > 0 ? " And    (" : " And    1=0 ";

                            // Each entry adds Vc_Refranc6 = :pcSubhoN to both fragments, joined by
                            // OR. The closing parenthesis is added after the last entry, or when the
                            // next entry is blank, and the loop then stops, so entries after the
                            // first blank are never bound. Entries "B1", "B2", "" give
                            // ( A.Vc_Refranc6 = :pcSubho0 OR A.Vc_Refranc6 = :pcSubho1 ); an empty
                            // list gives And 1=0, which lets no row through.
                            for (lnJ = 0; lnJ <= loVelmera.gaSubbranchho.Length - 1; lnJ++)
                            {
                                // Placeholders are numbered by list index and match the parameter
                                // added below with the same index.
                                lcWhere = lcWhere + "    A.Vc_Refranc6 = :pcSubho" + lnJ.ToString() + " ";
                                lcMlmWhere = lcMlmWhere = lcMlmWhere + "    u.Vc_Refranc6 = :pcSubho" + lnJ.ToString() + " ";
                                // One pcSubhoN parameter serves both fragments, because with name
                                // binding every occurrence of a name takes the same value.
                                laParameters.Add(new OracleParameter("pcSubho" + lnJ.ToString(), loVelmera.gaSubbranchho[lnJ]));

                                if (lnJ + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnJ + 1].Trim() != string.Empty)
                                    {
                                        lcWhere = lcWhere + " OR   ";
                                        lcMlmWhere = lcMlmWhere + " OR   ";
                                    }
                                    else {
                                        lcWhere = lcWhere + " )     ";
                                        lcMlmWhere = lcMlmWhere + " )     ";
                                        break;
                                    }
                                }
                                else {
                                    lcWhere = lcWhere + " )     ";
                                    lcMlmWhere = lcMlmWhere + " )     ";
                                }
                            }

                            // The code group is added only to lcWhere, only when at least one of
                            // the seven filter flags is 1, and it is ANDed after the sub-branch
                            // group. It uses gaSubbranchcode and pcSubcodeN names, so its
                            // parameters never share a name with the pcSubhoN ones.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1
                                || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1
                                || loVelmera.gnCurDealerfilter == 1)
                            {
                                lnJ = 0;
                                // An empty code list appends And 1=0, so the second union part
                                // returns no rows while the first and third still do.
                                lcWhere = lcWhere + (loVelmera.gaSubbranchcode.Length > 0 ? " And    (" : " And    1=0 ");

                                for (lnJ = 0; lnJ <= loVelmera.gaSubbranchcode.Length - 1; lnJ++)
                                {
                                    // The flags are tested in a fixed priority that differs from
                                    // the order in the guard above: family, sub-family, dealer,
                                    // current dealer, team leader, introducer, then relationship.
                                    // With dealer and team leader both 1 and family and sub-family
                                    // 0, every entry compares vc_refranc12. The flags do not
                                    // change inside the loop, so all entries use one column.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcWhere = lcWhere + "    A.vc_refranc8 = :pcSubcode" + lnJ.ToString() + " ";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcWhere = lcWhere + "    A.vc_refranc10 = :pcSubcode" + lnJ.ToString() + " ";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcWhere = lcWhere + "    A.vc_refranc12 = :pcSubcode" + lnJ.ToString() + " ";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcWhere = lcWhere + "    A.vc_refranc15 = :pcSubcode" + lnJ.ToString() + " ";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcWhere = lcWhere + "    A.vc_refranc14 = :pcSubcode" + lnJ.ToString() + " ";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcWhere = lcWhere + "    A.vc_refranc18 = :pcSubcode" + lnJ.ToString() + " ";
                                    }
                                    else
                                    {
                                        // Reached only when the relationship flag is the one that
                                        // passed the guard, since each of the other six flags is
                                        // tested above.
                                        lcWhere = lcWhere + "    A.vc_refranc19 = :pcSubcode" + lnJ.ToString() + " ";
                                    }
                                    laParameters.Add(new OracleParameter("pcSubcode" + lnJ.ToString(), loVelmera.gaSubbranchcode[lnJ]));

                                    // This uses the same closing rule as the sub-branch loop: the
                                    // group closes after the last entry or before a blank entry.
                                    if (lnJ + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnJ + 1].Trim() != string.Empty)
                                        {
                                            lcWhere = lcWhere + " OR   ";
                                        }
                                        else {
                                            lcWhere = lcWhere + " )     ";
                                            break;
                                        }
                                    }
                                    else {
                                        lcWhere = lcWhere + " )     ";
                                    }
                                }
                            }

                        }
                        else {
                            // Without the sub-branch list, M-branches get one equality on
                            // Vc_Refranc6, bound to gcBranchcode and added to both fragments.
                            lcWhere = " And    A.Vc_Refranc6 = :pcBranchcode ";
                            lcMlmWhere = " And    u.Vc_Refranc6 = :pcBranchcode ";
                            laParameters.Add(new OracleParameter("pcBranchcode", loVelmera.gcBranchcode));
                        }

                    }
                }

                //----------------------------------------------------
                // tnAngleselection - 1 - Clientjobdelvolcomparision
                //----------------------------------------------------
                if ((tnAngleselection == 1))
                {
                    // First union part: jobs whose Dt_Permit starts with 99-MON, with log rows
                    // matched on Vc_Yearmonth. Its sums have no Nvl, so a month whose jobs have no
                    // log rows gets null sums and Jobs 0, while the other parts give 0 in that
                    // case.
                    lcCommand += " Select  To_Char(J.Dt_Completed,'MON-YY') Mon, ";
                    // Counts distinct job numbers from the log side, so a completed job without a
                    // matching log row adds nothing to Jobs, even though the outer join keeps it.
                    lcCommand += "         Count(Distinct L.Iv_Jobnumber) Jobs, ";
                    lcCommand += "         Sum(L.Nv_Newaddition) New, ";
                    lcCommand += "         Sum(L.Nv_Clientcancel) Ccancel, ";
                    lcCommand += "         Sum(L.Nv_Intcancel) Icancel, ";
                    lcCommand += "         Sum(L.Nv_Clientamend) Camend, ";
                    lcCommand += "         Sum(L.Nv_Intamend) Iamend, ";
                    // Srt is the eighth select column, which the final Order by 8 sorts on.
                    lcCommand += "         To_Char(J.Dt_Completed,'MM-YY') Srt ";
                    lcCommand += " From    Client_JobTbl J Left Outer Join Client_ServicelogTbl L On(   J.Vc_Branchid = L.Vc_Branchid ";
                    lcCommand += "                                                             And     J.Vc_Jobnumber = L.Iv_Jobnumber ";
                    lcCommand += "                                                             And     J.Vc_Yearmonth = L.Dt_Busdate ";
                    lcCommand += "                                                             ) ";
                    // The claim join adds no selected or filtered column. It reads distinct claim
                    // keys, so a log row matches at most one claim row and every Sum counts it
                    // once.
                    lcCommand += " Left Outer Join (Select Distinct Vc_Branchid, Iv_Jobnumber, Dt_Busdate From Prh_Financialclaim) P On(   J.Vc_Branchid = P.Vc_Branchid ";
                    lcCommand += "                                       And  J.Vc_Jobnumber =  P.Iv_Jobnumber ";
                    lcCommand += "                                       And  J.Vc_Yearmonth =  P.Dt_Busdate ";
                    lcCommand += "                                       ) ";
                    lcCommand += " Left Outer Join Client_ClientTbl A On(    J.Vc_Branchid = A.Vc_Branchid ";
                    lcCommand += "                                      and  J.Vc_Accountno = A.Vc_Accountno ";
                    lcCommand += "                                      ) ";
                    // pcFirmnumber occurs once in each part, and name binding lets the single
                    // parameter fill all three.
                    lcCommand += " Where   J.Vc_Branchid = :pcFirmnumber ";
                    // Empty unless the branch rules above built the sub-branch group.
                    lcCommand += lcMlmWhere;
                    lcCommand += " And     J.Vc_Jobtype = 'DELIVERY' ";
                    lcCommand += " And     J.Vc_Status = 'COMPLETED' ";
                    lcCommand += " And     J.Vc_Vehregnumber1 Is Not Null ";
                    lcCommand += " And     J.Dt_Permit Like '99-MON%' ";
                    // Nvl turns a null invoice amount into 0, so jobs without an amount are
                    // excluded by the > 0 test.
                    lcCommand += " And     Nvl(J.Nv_Invoiceamount,0) > 0 ";
                    // Trunc drops the time of day, and the bound dates carry no time, so both end
                    // days are fully included: a job completed at 23:59 on the end date is
                    // counted.
                    lcCommand += " And     Trunc(J.Dt_Completed) Between :pdStartdate";
                    lcCommand += "         And :pdEnddate";
                    // Both month strings are grouped because both are selected; they name the same
                    // month and year, so each part gives one row per month.
                    lcCommand += " GROUP BY To_Char(J.Dt_Completed,'MON-YY'),To_Char(J.Dt_Completed,'MM-YY') ";
                    // UNION removes identical rows across the parts, so if two parts give exactly
                    // the same values for a month, only one row remains.
                    lcCommand += " Union ";
                    // Second part: permits starting with 1-, with log rows matched on
                    // Dt_Holdingperiodfrom. New is fixed at 0, and Nvl inside each Sum makes a
                    // month whose values are all null total 0.
                    lcCommand += " Select  To_Char(J.Dt_Completed,'MON-YY') Mon, ";
                    lcCommand += "         Count(Distinct L.Iv_Jobnumber) Jobs, ";
                    lcCommand += "         0 New, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Clientcancel,0)) Ccancel, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Intcancel,0)) Icancel, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Clientamend,0)) Camend, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Intamend,0)) Iamend, ";
                    lcCommand += "         To_Char(J.Dt_Completed,'MM-YY') Srt ";
                    lcCommand += " From    Client_JobTbl J Left Outer Join Client_ServicelogTbl L On(   J.Vc_Branchid = L.Vc_Branchid ";
                    lcCommand += "                                                             And     J.Vc_Jobnumber = L.Iv_Jobnumber ";
                    lcCommand += "                                                             And     J.Dt_Holdingperiodfrom = L.Dt_Busdate ";
                    lcCommand += "                                                             ) ";
                    lcCommand += " Left Outer Join (Select Distinct Vc_Branchid, Iv_Jobnumber, Dt_Busdate From Prh_Financialclaim) P On(   J.Vc_Branchid = P.Vc_Branchid ";
                    lcCommand += "                                       And  J.Vc_Jobnumber =  P.Iv_Jobnumber ";
                    lcCommand += "                                       And  J.Dt_Holdingperiodfrom =  P.Dt_Busdate ";
                    lcCommand += "                                       ) ";
                    // A is left-joined, so a job without a client row has null A columns, and any
                    // equality in lcWhere then drops that job.
                    lcCommand += " Left Outer Join Client_ClientTbl A On(    J.Vc_Branchid = A.Vc_Branchid ";
                    lcCommand += "                                      and  J.Vc_Accountno = A.Vc_Accountno ";
                    lcCommand += "                                      ) ";
                    lcCommand += " Where   J.Vc_Branchid = :pcFirmnumber ";
                    // Only this part takes lcWhere, so the sub-branch and filter-code settings on
                    // A columns narrow just these rows.
                    lcCommand += lcWhere;
                    lcCommand += " And     J.Vc_Jobtype = 'DELIVERY' ";
                    lcCommand += " And     J.Vc_Status = 'COMPLETED' ";
                    lcCommand += " And     J.Vc_Vehregnumber1 Is Not Null ";
                    lcCommand += " And     J.Dt_Permit Like '1-%' ";
                    lcCommand += " And     Nvl(J.Nv_Invoiceamount,0) > 0 ";
                    lcCommand += " And     Trunc(J.Dt_Completed) Between :pdStartdate";
                    lcCommand += "         And :pdEnddate";
                    lcCommand += " GROUP BY To_Char(J.Dt_Completed,'MON-YY'),To_Char(J.Dt_Completed,'MM-YY') ";
                    lcCommand += " Union ";
                    // Third part: same columns and permit pattern as the second, but log rows are
                    // matched on Dt_Vehregdatetime and no fragment is appended, so branch,
                    // sub-branch and filter settings never narrow it.
                    lcCommand += " Select  To_Char(J.Dt_Completed,'MON-YY') Mon, ";
                    lcCommand += "         Count(Distinct L.Iv_Jobnumber) Jobs, ";
                    lcCommand += "         0 New, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Clientcancel,0)) Ccancel, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Intcancel,0)) Icancel, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Clientamend,0)) Camend, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Intamend,0)) Iamend, ";
                    lcCommand += "         To_Char(J.Dt_Completed,'MM-YY') Srt ";
                    lcCommand += " From    Client_JobTbl J Left Outer Join Client_ServicelogTbl L On(   J.Vc_Branchid = L.Vc_Branchid ";
                    lcCommand += "                                                             And     J.Vc_Jobnumber = L.Iv_Jobnumber ";
                    lcCommand += "                                                             And     J.Dt_Vehregdatetime = L.Dt_Busdate ";
                    lcCommand += "                                                             ) ";
                    lcCommand += " Left Outer Join (Select Distinct Vc_Branchid, Iv_Jobnumber, Dt_Busdate From Prh_Financialclaim) P On(   J.Vc_Branchid = P.Vc_Branchid ";
                    lcCommand += "                                       And  J.Vc_Jobnumber =  P.Iv_Jobnumber ";
                    lcCommand += "                                       And  J.Dt_Vehregdatetime =  P.Dt_Busdate ";
                    lcCommand += "                                       ) ";
                    lcCommand += " Left Outer Join Client_ClientTbl A On(    J.Vc_Branchid = A.Vc_Branchid ";
                    lcCommand += "                                      and  J.Vc_Accountno = A.Vc_Accountno ";
                    lcCommand += "                                      ) ";
                    lcCommand += " Where   J.Vc_Branchid = :pcFirmnumber ";
                    lcCommand += " And     J.Vc_Jobtype = 'DELIVERY' ";
                    lcCommand += " And     J.Vc_Status = 'COMPLETED' ";
                    lcCommand += " And     J.Vc_Vehregnumber1 Is Not Null ";
                    lcCommand += " And     J.Dt_Permit Like '1-%' ";
                    lcCommand += " And     Nvl(J.Nv_Invoiceamount,0) > 0 ";
                    lcCommand += " And     Trunc(J.Dt_Completed) Between :pdStartdate";
                    lcCommand += "         And :pdEnddate";
                    lcCommand += " GROUP BY To_Char(J.Dt_Completed, 'MON-YY'), ";
                    // Order by 8 applies to the whole union and sorts the MM-YY text, so the month
                    // number orders before the year: 01-24 sorts ahead of 12-23.
                    lcCommand += "          To_Char(J.Dt_Completed, 'MM-YY') Order by 8";
                }
                else {
                    // Builds the same text as the angle-1 branch, part for part, so any value of
                    // tnAngleselection other than 1 gives the same rows as 1.
                    lcCommand += " Select  To_Char(J.Dt_Completed,'MON-YY') Mon, ";
                    lcCommand += "         Count(Distinct L.Iv_Jobnumber) Jobs, ";
                    lcCommand += "         Sum(L.Nv_Newaddition) New, ";
                    lcCommand += "         Sum(L.Nv_Clientcancel) Ccancel, ";
                    lcCommand += "         Sum(L.Nv_Intcancel) Icancel, ";
                    lcCommand += "         Sum(L.Nv_Clientamend) Camend, ";
                    lcCommand += "         Sum(L.Nv_Intamend) Iamend, ";
                    lcCommand += "         To_Char(J.Dt_Completed,'MM-YY') Srt ";
                    lcCommand += " From    Client_JobTbl J Left Outer Join Client_ServicelogTbl L On(   J.Vc_Branchid = L.Vc_Branchid ";
                    lcCommand += "                                                             And     J.Vc_Jobnumber = L.Iv_Jobnumber ";
                    lcCommand += "                                                             And     J.Vc_Yearmonth = L.Dt_Busdate ";
                    lcCommand += "                                                             ) ";
                    lcCommand += " Left Outer Join (Select Distinct Vc_Branchid, Iv_Jobnumber, Dt_Busdate From Prh_Financialclaim) P On(   J.Vc_Branchid = P.Vc_Branchid ";
                    lcCommand += "                                       And  J.Vc_Jobnumber =  P.Iv_Jobnumber ";
                    lcCommand += "                                       And  J.Vc_Yearmonth =  P.Dt_Busdate ";
                    lcCommand += "                                       ) ";
                    lcCommand += " Left Outer Join Client_ClientTbl A On(    J.Vc_Branchid = A.Vc_Branchid ";
                    lcCommand += "                                      and  J.Vc_Accountno = A.Vc_Accountno ";
                    lcCommand += "                                      ) ";
                    lcCommand += " Where   J.Vc_Branchid = :pcFirmnumber ";
                    lcCommand += lcMlmWhere;
                    lcCommand += " And     J.Vc_Jobtype = 'DELIVERY' ";
                    lcCommand += " And     J.Vc_Status = 'COMPLETED' ";
                    lcCommand += " And     J.Vc_Vehregnumber1 Is Not Null ";
                    lcCommand += " And     J.Dt_Permit Like '99-MON%' ";
                    lcCommand += " And     Nvl(J.Nv_Invoiceamount,0) > 0 ";
                    lcCommand += " And     Trunc(J.Dt_Completed) Between :pdStartdate";
                    lcCommand += "         And :pdEnddate";
                    lcCommand += " GROUP BY To_Char(J.Dt_Completed,'MON-YY'),To_Char(J.Dt_Completed,'MM-YY') ";
                    lcCommand += " Union ";
                    lcCommand += " Select  To_Char(J.Dt_Completed,'MON-YY') Mon, ";
                    lcCommand += "         Count(Distinct L.Iv_Jobnumber) Jobs, ";
                    lcCommand += "         0 New, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Clientcancel,0)) Ccancel, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Intcancel,0)) Icancel, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Clientamend,0)) Camend, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Intamend,0)) Iamend, ";
                    lcCommand += "         To_Char(J.Dt_Completed,'MM-YY') Srt ";
                    lcCommand += " From    Client_JobTbl J Left Outer Join Client_ServicelogTbl L On(   J.Vc_Branchid = L.Vc_Branchid ";
                    lcCommand += "                                                             And     J.Vc_Jobnumber = L.Iv_Jobnumber ";
                    lcCommand += "                                                             And     J.Dt_Holdingperiodfrom = L.Dt_Busdate ";
                    lcCommand += "                                                             ) ";
                    lcCommand += " Left Outer Join (Select Distinct Vc_Branchid, Iv_Jobnumber, Dt_Busdate From Prh_Financialclaim) P On(   J.Vc_Branchid = P.Vc_Branchid ";
                    lcCommand += "                                       And  J.Vc_Jobnumber =  P.Iv_Jobnumber ";
                    lcCommand += "                                       And  J.Dt_Holdingperiodfrom =  P.Dt_Busdate ";
                    lcCommand += "                                       ) ";
                    lcCommand += " Left Outer Join Client_ClientTbl A On(    J.Vc_Branchid = A.Vc_Branchid ";
                    lcCommand += "                                      and  J.Vc_Accountno = A.Vc_Accountno ";
                    lcCommand += "                                      ) ";
                    lcCommand += " Where   J.Vc_Branchid = :pcFirmnumber ";
                    lcCommand += lcWhere;
                    lcCommand += " And     J.Vc_Jobtype = 'DELIVERY' ";
                    lcCommand += " And     J.Vc_Status = 'COMPLETED' ";
                    lcCommand += " And     J.Vc_Vehregnumber1 Is Not Null ";
                    lcCommand += " And     J.Dt_Permit Like '1-%' ";
                    lcCommand += " And     Nvl(J.Nv_Invoiceamount,0) > 0 ";
                    lcCommand += " And     Trunc(J.Dt_Completed) Between :pdStartdate";
                    lcCommand += "         And :pdEnddate";
                    lcCommand += " GROUP BY To_Char(J.Dt_Completed,'MON-YY'),To_Char(J.Dt_Completed,'MM-YY') ";
                    lcCommand += " Union ";
                    lcCommand += " Select  To_Char(J.Dt_Completed,'MON-YY') Mon, ";
                    lcCommand += "         Count(Distinct L.Iv_Jobnumber) Jobs, ";
                    lcCommand += "         0 New, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Clientcancel,0)) Ccancel, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Intcancel,0)) Icancel, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Clientamend,0)) Camend, ";
                    lcCommand += "         Sum(Nvl(L.Nv_Intamend,0)) Iamend, ";
                    lcCommand += "         To_Char(J.Dt_Completed,'MM-YY') Srt ";
                    lcCommand += " From    Client_JobTbl J Left Outer Join Client_ServicelogTbl L On(   J.Vc_Branchid = L.Vc_Branchid ";
                    lcCommand += "                                                             And     J.Vc_Jobnumber = L.Iv_Jobnumber ";
                    lcCommand += "                                                             And     J.Dt_Vehregdatetime = L.Dt_Busdate ";
                    lcCommand += "                                                             ) ";
                    lcCommand += " Left Outer Join (Select Distinct Vc_Branchid, Iv_Jobnumber, Dt_Busdate From Prh_Financialclaim) P On(   J.Vc_Branchid = P.Vc_Branchid ";
                    lcCommand += "                                       And  J.Vc_Jobnumber =  P.Iv_Jobnumber ";
                    lcCommand += "                                       And  J.Dt_Vehregdatetime =  P.Dt_Busdate ";
                    lcCommand += "                                       ) ";
                    lcCommand += " Left Outer Join Client_ClientTbl A On(    J.Vc_Branchid = A.Vc_Branchid ";
                    lcCommand += "                                      and  J.Vc_Accountno = A.Vc_Accountno ";
                    lcCommand += "                                      ) ";
                    lcCommand += " Where   J.Vc_Branchid = :pcFirmnumber ";
                    lcCommand += " And     J.Vc_Jobtype = 'DELIVERY' ";
                    lcCommand += " And     J.Vc_Status = 'COMPLETED' ";
                    lcCommand += " And     J.Vc_Vehregnumber1 Is Not Null ";
                    lcCommand += " And     J.Dt_Permit Like '1-%' ";
                    lcCommand += " And     Nvl(J.Nv_Invoiceamount,0) > 0 ";
                    lcCommand += " And     Trunc(J.Dt_Completed) Between :pdStartdate";
                    lcCommand += "         And :pdEnddate";
                    lcCommand += " GROUP BY To_Char(J.Dt_Completed, 'MON-YY'), ";
                    lcCommand += "          To_Char(J.Dt_Completed, 'MM-YY') Order by 8";
                }

                //--------------------------------------------------
                //Get the list of records from the database into 
                //the dataadapter
                //--------------------------------------------------
                loAdapter = new OracleDataAdapter(lcCommand, loVelmera.gcConn);
                // Name binding is needed because each fixed placeholder occurs three times and
                // pcSubhoN may occur twice; positional binding would instead pair parameters with
                // placeholders by order.
                loAdapter.SelectCommand.BindByName = true;
                loAdapter.SelectCommand.Parameters.Add("pcFirmnumber", OracleDbType.Varchar2).Value = loVelmera.gcFirmnumber;
                // Date strips the time part so that Between compares whole days against the
                // truncated completion date.
                loAdapter.SelectCommand.Parameters.Add("pdStartdate", OracleDbType.Date).Value = tdStartdate.Date;
                loAdapter.SelectCommand.Parameters.Add("pdEnddate", OracleDbType.Date).Value = tdEnddate.Date;
                // The fragment parameters go last, and under name binding their position has no
                // effect.
                loAdapter.SelectCommand.Parameters.AddRange(laParameters.ToArray());
                // The adapter stays on loVelmera after return, but its connection is closed
                // below, so reuse needs the connection reopened.
                loVelmera.moDataadapter = loAdapter;

                //--------------------------------------------------
                //Fill the dataadapter results into the Datatable
                //--------------------------------------------------
                loVelmera.moDataadapter.Fill(loDataTable);
                //--------------------------------------------------
                loVelmera.gcErrormessage = "Rec count Info: " + loDataTable.Rows.Count.ToString();



                //--------------------------------------------------
                //Check database connection open, then close
                //--------------------------------------------------
                if ((loVelmera.gcConn.State == ConnectionState.Open))
                {
                    // The success path closes the connection as well, and gcErrormessage now holds
                    // the row-count text rather than an error, so callers must reopen gcConn
                    // before the next call.
                    loVelmera.gcConn.Close();
                }
                //--------------------------------------------------

                return loDataTable;
            }

            //--------------------------------------------------
            //Exception handling
            //--------------------------------------------------
            catch (Exception ex)
            {
                //------------------------------------------------
                //Identify the error Line number
                //------------------------------------------------
                lcErrorMsg = string.Empty;

                // A match at index 0, or no match at all, leaves lcErrorMsg empty.
                if ((Regex.IsMatch(ex.StackTrace, "line")))
                {
                    if (((Regex.Match(ex.StackTrace, "line")).Index > 0))
                    {
                        // Takes everything from six characters past the first match to the end of
                        // the trace. This text feeds the logged message together with lcCommand,
                        // which is empty or partial if the exception came before or during query
                        // building.
                        lcErrorMsg = ex.StackTrace.Substring((Regex.Match(ex.StackTrace, "line")).Index + 6);
                    }
                }
                //------------------------------------------------

                //------------------------------------------------
                //Append Error Message to existing message
                //-----------------------------------------------
                loVelmera.gcErrormessage = "Exception --> " + ex.Message + Environment.NewLine + "Function --> " + MethodBase.GetCurrentMethod().Name + " --> " + lcErrorMsg;
                //------------------------------------------------

                //------------------------------------------------
                //Trace information into the Error Log file
                //------------------------------------------------
                loVelmera.WriteToErrorLog("genericfunctions.cs",
                                                    ex.StackTrace,
                                                    loVelmera.gcErrormessage,
                                                    loVelmera.gcFirmnumber,
                                                    "GENERIC",
                                                    lcCommand);
                //------------------------------------------------

                //------------------------------------------------
                //Check database connection open, then close
                //------------------------------------------------
                if ((loVelmera.gcConn.State == ConnectionState.Open))
                {
                    // The catch closes an open connection too, so gcConn ends closed after any
                    // exception raised past the first check.
                    loVelmera.gcConn.Close();
                }
                //------------------------------------------------

                return null;

            }
            //--------------------------------------------------
        }

    }
}
