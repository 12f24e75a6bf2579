/*
 * Builds one Oracle query over xytbl to compare brokerage trade rows between two date windows,
 * runs it and stores the filled DataTable in one of two class fields. Session state is read from
 * loVelmera: the open connection, branch identity, sub-branch arrays, eight filter flags and the
 * firm number. The parameters become SQL fragments that each start with " and ": branch scope,
 * exchange and book-type lists, angle range, firm, saudatype, date window and exclusions. These
 * are appended after a two-part union, where the first part covers exchanges other than SEGZA and
 * the second covers SEGZA. tnPreviousyear picks the spec column, an extra validation clause and
 * the target field. Success and failure are both reported only through loVelmera.gcErrormessage;
 * failures also close the connection and write an error log entry.
 */
using System;
using Microsoft.VisualBasic;
namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// tcExchangecode, tcBooktypecode and tcFirmFilter are comma lists spliced into IN clauses
        /// by turning each comma into "','", so the caller supplies the outer quotes: "'A,B'"
        /// becomes in('A','B'). tcMainstring and tcSubstring are appended to the outer WHERE clause
        /// as they are, so each must be empty or start with " and ". Nothing is returned; the
        /// caller reads gcErrormessage and then godbdbf or godbpreviousyeardbf.
        /// </summary>
        public void getfobrokdatecompare(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, System.DateTime tdPrevstartdate, System.DateTime tdPrevenddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcSaudatype, string tcMethodofdisplay, 
        int tnDeductSubbrokerage, int tnPreviousyear, Velmera.ldclasslibrary loVelmera, string tcFirmFilter)
        {
            // Declared outside the try so the catch block can pass whatever query text was built
            // before the failure to the error log.
            string lcQuerystr = String.Empty;



            try
            {
                // The connection must already be open, because this method never opens it. On an
                // early return the result fields keep whatever an earlier call stored.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open) {
                    loVelmera.gcErrormessage = "- DATABASE CONNECTION NOT OPEN!! Please advise management.";
                    return;
                }
                // An empty filter means no branch restriction. That is the case when the branch id
                // does not start with "R", or when it equals the root branch id.
                string lcFilter = String.Empty;
                if (loVelmera.gcBranchid.Substring(0, 1) == "R") {
                    if (loVelmera.gcBranchid != loVelmera.gcRootbranchid) {
                        // With gnSubho set, the allowed branch codes come from gaSubbranchho;
                        // otherwise only the session's own gcBranchcode is allowed.
                        if (loVelmera.gnSubho == 1) {
                            int i = 0;
                            lcFilter = " and a.branchcode in ( ";
                            i = 0;
                            // UBound gives the highest index, so the loop visits every slot but
                            // stops at the first blank one. Each code is quoted, and a comma is
                            // added only when the next slot is non-blank. For {"B1","B2",""} the
                            // filter becomes " and a.branchcode in ( 'B1','B2') ". A full array
                            // closes the parenthesis after its last element instead.
                            for (; i <= Information.UBound(loVelmera.gaSubbranchho, 1); i++) {
                                lcFilter = lcFilter + "'" + loVelmera.gaSubbranchho[i] + "'";
                                if (i + 1 <= Information.UBound(loVelmera.gaSubbranchho, 1)) {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != String.Empty) {
                                        lcFilter = lcFilter + ",";
                                    } else {
                                        lcFilter = lcFilter + ") ";
                                        break;
                                    }
                                } else {
                                    lcFilter = lcFilter + ") ";
                                }
                            }
                            // When any of the eight flags is 1, a second parenthesized OR group
                            // over gaSubbranchcode is appended. The flags are checked in a fixed
                            // priority order, which differs from the order in this condition:
                            // family, subfamily, dealer, current dealer, cross dealer, team
                            // leader, introducer, and relationship as the fallback.
                            if (loVelmera.gnFamilyfilter == 1 
                            || loVelmera.gnSubFamilyfilter == 1 
                            || loVelmera.gnDealerfilter == 1 
                            || loVelmera.gnTeamleaderfilter == 1 
                            || loVelmera.gnIntroducerfilter == 1 
                            || loVelmera.gnRelationshipfilter == 1 
                            || loVelmera.gnCurDealerfilter == 1 
                            || loVelmera.gnCrossdealerfilter == 1) {
                                i = 0;
                                lcFilter = lcFilter + " and ( ";
                                i = 0;
                                // The list is joined the same way as the branch list, but with "
                                // or ", and it stops at the first blank element. With the dealer
                                // flag and codes {"C1","C2"}, it appends " and ( a.branchcode='C1'
                                // or a.branchcode='C2') ".
                                for (; i <= Information.UBound(loVelmera.gaSubbranchcode, 1); i++) {
                                    if (loVelmera.gnFamilyfilter == 1) {
                                        lcFilter = lcFilter + " d.familycode='" + loVelmera.gaSubbranchcode[i] + "'";
                                    } else {
                                        if (loVelmera.gnSubFamilyfilter == 1) {
                                            lcFilter = lcFilter + " d.subfamilycode='" + loVelmera.gaSubbranchcode[i] + "'";
                                        } else {
                                            if (loVelmera.gnDealerfilter == 1) {
                                                lcFilter = lcFilter + " a.branchcode='" + loVelmera.gaSubbranchcode[i] + "'";
                                            } else {
                                                if (loVelmera.gnCurDealerfilter == 1) {
                                                    lcFilter = lcFilter + " a.curbranchcode='" + loVelmera.gaSubbranchcode[i] + "'";
                                                } else {
                                                    if (loVelmera.gnCrossdealerfilter == 1) {
                                                        // Cross dealer matches a code in either the branch
                                                        // column or the current-branch column. The enclosing
                                                        // parenthesis keeps this inner or from escaping the
                                                        // surrounding and conditions.
                                                        lcFilter = lcFilter + " a.branchcode='" + loVelmera.gaSubbranchcode[i] + "' or " + " a.curbranchcode='" + loVelmera.gaSubbranchcode[i] + "'";
                                                    } else {
                                                        if (loVelmera.gnTeamleaderfilter == 1) {
                                                            lcFilter = lcFilter + " a.teamleader='" + loVelmera.gaSubbranchcode[i] + "'";
                                                        } else {
                                                            if (loVelmera.gnIntroducerfilter == 1) {
                                                                lcFilter = lcFilter + " a.indirect='" + loVelmera.gaSubbranchcode[i] + "'";
                                                            } else {
                                                                lcFilter = lcFilter + " a.relationship='" + loVelmera.gaSubbranchcode[i] + "'";
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (i + 1 <= Information.UBound(loVelmera.gaSubbranchcode, 1)) {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != String.Empty) {
                                            lcFilter = lcFilter + " or ";
                                        } else {
                                            lcFilter = lcFilter + ") ";
                                            break;
                                        }
                                    } else {
                                        lcFilter = lcFilter + ") ";
                                    }
                                }
                            }
                        } else {
                            // Without gnSubho, a non-root "R" branch sees only rows for its own
                            // branch code.
                            lcFilter = " and a.branchcode='" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }
                string lcExchangefilter = String.Empty;
                string lcExchangestr = String.Empty;
                // The exchange list applies only when tnEntireexchange is 0; a blank code or a
                // nonzero flag leaves exchanges unrestricted.
                if (!String.IsNullOrWhiteSpace(tcExchangecode)) {
                    lcExchangefilter  = tnEntireexchange == 0 ? " and b.exnamecode in(" + tcExchangecode.Replace(",", "','") + ") " : "";
                }
                if (!String.IsNullOrWhiteSpace(tcBooktypecode)) {
                    // The book-type list needs both tnEntireexchange and tnEntirebooktype to be 0.
                    // Choosing the entire exchange therefore also drops any book-type restriction.
                    lcExchangestr = tnEntireexchange == 0 && tnEntirebooktype == 0 ? " and b.bookcode in(" + tcBooktypecode.Replace(",", "','") + ") " : "";
                }

                string angleRestriction = "";
                // The angle range applies only when the exchange is restricted and the absolute
                // value of tnAngleselection is not 6. Equal bounds give an equality test: for
                // example, 3 and 3 give " and a.angle = 3 ", while 1 and 5 give "between 1 and 5".
                if(tnEntireexchange == 0 && System.Math.Abs(tnAngleselection) != 6) {
                    if (tnStartsettlement == tnEndsettlement) {
                        angleRestriction = " and a.angle = " + tnStartsettlement + " ";
                    } else {
                        angleRestriction = " and a.angle between " + tnStartsettlement + " and " + tnEndsettlement + " ";
                    }
                }
                string lcLoodcodeFilter = " and ( (a.exch != 'SEGZA' and a.loodcode like '****')  or a.exch = 'SEGZA' )";
                string lcFirmnumberstr = string.Empty;
                // With tnIgnorefirmnumber 0, rows must carry the session firm number. Otherwise
                // the restriction depends on the book type: for the single book-type code "102"
                // chosen with tnEntirebooktype 0, no firm restriction applies. In every other
                // case, the exchange code joined with the firm number must appear in tcFirmFilter,
                // which uses the same quoting convention as the other lists.
                if(tnEntirebooktype == 0 && tcBooktypecode == "102") {
                    lcFirmnumberstr = tnIgnorefirmnumber == 0 ? " and a.firmnumber = '" + loVelmera.gcFirmnumber + "'" : "";
                } else {
                    lcFirmnumberstr = tnIgnorefirmnumber == 0 ? " and a.firmnumber = '" + loVelmera.gcFirmnumber + "'" : " and a.exch || a.firmnumber in(" + tcFirmFilter.Replace(",", "','") + ") ";
                }

                string saudatypestr = string.Empty;
                // This default restricts rows to saudatype 'R'. The branch below replaces it
                // whenever the absolute value of tnAngleselection is not 1.
                string lcSaudatype = " and a.saudatype = 'R' ";
                string lcSaudatypename = string.Empty;
                // The input is trimmed before matching, so " X " still selects CROSS. Any other
                // value, including blank, leaves saudatypestr empty and applies no saudaname
                // restriction. A null value throws here and is handled by the catch block.
                switch(tcSaudatype.Trim()) {
                    case "X" :
                        lcSaudatypename = "CROSS";
                        saudatypestr = " and c.saudaname = '" + lcSaudatypename + "'";
                        break;
                    case "R" :
                        lcSaudatypename = "REGULAR";
                        saudatypestr = " and c.saudaname = '" + lcSaudatypename + "'";
                        break;
                    case "D" :
                        lcSaudatypename = "DELIVERY";
                        saudatypestr = " and c.saudaname = '" + lcSaudatypename + "'";
                        break;
                    case "T" :
                        lcSaudatypename = "AUCTION";
                        saudatypestr = " and c.saudaname = '" + lcSaudatypename + "'";
                        break;
                }



                string lcAngleselection = String.Empty;
                string lcCurdatrestriction = String.Empty;
                string lcDatestring = string.Empty;
                string lcSettlementrestriction = String.Empty;
                // For an absolute angle selection of 1, only regular trades are kept, and a row
                // needs miscdate1 on or after its saudadate, or a null miscdate1. Other selections
                // also admit 'D' trades and additionally require until to be null or later than
                // saudadate. Both forms bound saudadate inclusively by the previous-period dates.
                if(System.Math.Abs(tnAngleselection) == 1) {
                    lcAngleselection = " case when angle > 999999 then angle else 0 end as ";
                    lcCurdatrestriction = " and ( to_date(zzz.miscdate1,'YYYYMMDD') >= a.saudadate ";
                    lcCurdatrestriction += " or zzz.miscdate1 is null ) ";
                    // Dates are sent as text literals formatted with the current culture's month
                    // abbreviation, so the database must be able to convert this text form to a
                    // date.
                    lcDatestring = " and a.saudadate between '" + tdPrevstartdate.ToString("dd-MMM-yyyy") + "' ";
                    lcDatestring += " and '" + tdPrevenddate.ToString("dd-MMM-yyyy") + "' ";
                } else {
                    lcSaudatype = " and a.saudatype in ('R','D') ";
                    lcAngleselection = " case when angle > 999999 then angle when angle > 3 then 1 else 0 end as ";
                    lcCurdatrestriction = " and ( to_date(zzz.miscdate1,'YYYYMMDD') >= a.saudadate ";
                    lcCurdatrestriction += " or zzz.miscdate1 is null ) ";
                    lcCurdatrestriction += " and ( until is null ";
                    lcCurdatrestriction += " or until > a.saudadate ) ";
                    lcDatestring = " and a.saudadate >= '" + tdPrevstartdate.ToString("dd-MMM-yyyy") + "' ";
                    lcDatestring += " and a.saudadate <= '" + tdPrevenddate.ToString("dd-MMM-yyyy") + "' ";
                }

                // This exclusion is always applied. It drops three exact angle values and any
                // angle whose text ends in "77" or "66".
                lcSettlementrestriction = " and ( angle != 99999.99 ";
                lcSettlementrestriction += " and angle != 99999999 ";
                lcSettlementrestriction += " and angle != 999.25)";
                lcSettlementrestriction += " and substr( a.angle,-2) != '77' ";
                lcSettlementrestriction += " and substr( a.angle,-2) != '66' ";

                // This filter is always applied. It keeps only rows where deductsubbrok is 'N',
                // the rate is nonzero and orderno is not '-1'.
                string deductsubbrokerfilter = " and d.deductsubbrok = 'N' ";
                deductsubbrokerfilter += " and a.rate != 0 ";
                deductsubbrokerfilter += " and a.orderno != '-1' ";
                // A fresh table is created on every call, so the stored field never shares rows
                // with a table from an earlier call. Only one of the two tables is filled,
                // depending on tnPreviousyear.
                System.Data.DataTable loData = new System.Data.DataTable();
                System.Data.DataTable loData1 = new System.Data.DataTable();


                string lcValidationqry = String.Empty;
                lcQuerystr = String.Empty;
                // In previous-year mode, an absolute angle selection of 1 keeps only specs 101,
                // 102 and 103. Any other selection excludes those specs before the fixed cutoff
                // date and keeps all rows on or after it.
                if(tnPreviousyear == 1) {
                    if(System.Math.Abs(tnAngleselection) == 1) {
                        lcValidationqry = "and a.spec in(101,102,103) ";
                    } else {
                        lcValidationqry = "and ( ( a.spec not in(101,102,103) and a.saudadate < to_date('19-MAY-2017','DD-MON-YYYY') ) " + "or a.saudadate >= to_date('19-MAY-2017','DD-MON-YYYY') ) ";
                    }
                    // In both parts of the union, the "res", "deliveryf", "exp" and "expiry"
                    // columns are constants, so both parts return the same column layout. The
                    // first part takes non-SEGZA rows whose exchange appears in a set built from
                    // two sources. One source is exchanges with regular trades between tdStartdate
                    // and tdEnddate that join to the division and saudatype masters. The other is
                    // exchanges linked through xtble rows named 'CA' whose dummy field has 'Y' in
                    // its first two positions.
                    lcQuerystr = lcQuerystr + " select * from ( select distinct a.rrnno,a.exchmappedspeccode as spec,1 as res,'' as deliveryf,'' as exp,'' as expiry,a.exch as exnamecode,a.orderno,a.angle,a.rate,a.saudadate from xytbl a where 1=1 " + lcSaudatype + lcSettlementrestriction;
                    lcQuerystr += " and a.exch in ( select distinct x.exch from xytbl x,spormaster.exdiviontable b,spormaster.exsaudatype c,wtbl d";
                    lcQuerystr = lcQuerystr + " where x.saudadate between '" + tdStartdate.ToString("dd-MMM-yyyy") + "' ";
                    lcQuerystr = lcQuerystr + " and '" + tdEnddate.ToString("dd-MMM-yyyy") + "' and 1=1 ";
                    lcQuerystr += " and x.saudatype = 'R' ";
                    lcQuerystr += " and x.exch != 'SEGZA' ";
                    lcQuerystr += " and x.exch=b.exnamecode ";
                    lcQuerystr += " and d.zcode=x.xcode ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and b.exchange=c.exchange ";
                    lcQuerystr += " and b.segment=c.segment ";
                    lcQuerystr += " and b.division=c.division ";
                    lcQuerystr += " and b.sarea=c.sarea ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and b.exchange=c.exchange ";
                    lcQuerystr += " and d.aa='Z' ";
                    lcQuerystr += " and b.division=c.division ";
                    lcQuerystr += " and x.branchcode = d.zcode ";
                    lcQuerystr += " and x.magicid<>55722 ";
                    lcQuerystr += " and x.loodcode like '****' ";
                    lcQuerystr += " union select distinct x.exch from xtble zzz,xytbl x,spormaster.exdiviontable b,spormaster.exsaudatype c,wtbl d where x.magicid = zzz.magicid ";
                    lcQuerystr += " and x.exch=b.exnamecode ";
                    lcQuerystr += " and d.zcode=x.xcode ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and zzz.miscname = 'CA' ";
                    lcQuerystr += " and b.segment=c.segment ";
                    lcQuerystr += " and substr(zzz.dummy,1,1) = 'Y' ";
                    lcQuerystr += " and b.sarea=c.sarea ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and substr(zzz.dummy,2,1)='Y' ";
                    lcQuerystr += " and d.aa='Z' ";
                    lcQuerystr += " and x.saudatype=c.saudatypecode ";
                    lcQuerystr += " and x.branchcode = d.zcode ";
                    lcQuerystr += " and x.magicid<>55722 ";
                    lcQuerystr += " and x.juris=b.division ";
                    lcQuerystr += " ) ";
                    lcQuerystr += " and a.loodcode like '****' ";
                    lcQuerystr += " and a.exch != 'SEGZA' ";
                    // The second part takes SEGZA rows with a different loodcode pattern. Its
                    // exchange subquery uses the previous-period window rather than the current
                    // one.
                    lcQuerystr += " union select distinct a.rrnno,a.exchmappedspeccode as spec,1 as res,'' as deliveryf,'' as exp,'' as expiry,a.exch as exnamecode,a.orderno,a.angle,a.rate,a.saudadate from xytbl a where 1=1 ";
                    lcQuerystr += " and a.exch in ( select distinct x.exch from xytbl x,spormaster.exdiviontable b,spormaster.exsaudatype c,wtbl d";
                    lcQuerystr = lcQuerystr + " where x.saudadate between '" + tdPrevstartdate.ToString("dd-MMM-yyyy") + "' ";
                    lcQuerystr = lcQuerystr + " and '" + tdPrevenddate.ToString("dd-MMM-yyyy") + "' and 1=1 ";
                    lcQuerystr += " and x.saudatype = 'R' ";
                    lcQuerystr += " and x.exch != 'SEGZA' ";
                    lcQuerystr += " and x.exch=b.exnamecode ";
                    lcQuerystr += " and d.zcode=x.xcode ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and b.exchange=c.exchange ";
                    lcQuerystr += " and b.segment=c.segment ";
                    lcQuerystr += " and b.division=c.division ";
                    lcQuerystr += " and b.sarea=c.sarea ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and b.exchange=c.exchange ";
                    lcQuerystr += " and d.aa='Z' ";
                    lcQuerystr += " and b.division=c.division ";
                    lcQuerystr += " and x.branchcode = d.zcode ";
                    lcQuerystr += " and x.magicid<>55722 ";
                    lcQuerystr += " and x.loodcode like '****' ";
                    lcQuerystr += " union select distinct x.exch from xtble zzz,xytbl x,spormaster.exdiviontable b,spormaster.exsaudatype c,wtbl d where x.magicid = zzz.magicid ";
                    lcQuerystr += " and x.exch=b.exnamecode ";
                    lcQuerystr += " and d.zcode=x.xcode ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and zzz.miscname = 'CA' ";
                    lcQuerystr += " and b.segment=c.segment ";
                    lcQuerystr += " and substr(zzz.dummy,1,1) = 'Y' ";
                    lcQuerystr += " and b.sarea=c.sarea ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and substr(zzz.dummy,2,1)='Y' ";
                    lcQuerystr += " and d.aa='Z' ";
                    lcQuerystr += " and x.saudatype=c.saudatypecode ";
                    lcQuerystr += " and x.branchcode = d.zcode ";
                    lcQuerystr += " and x.magicid<>55722 ";
                    lcQuerystr += " and x.juris=b.division ";
                    lcQuerystr += " ) ";
                    lcQuerystr += " and a.exch = 'SEGZA' ";
                    lcQuerystr += " and a.loodcode like '**' ";
                    // Every remaining filter is applied to the union result aliased as a. Because
                    // each fragment begins with " and ", the order in which they are concatenated
                    // does not change which rows match.
                    lcQuerystr += " ) a where 1=1 ";
                    lcQuerystr = lcQuerystr + " and a.angle is not null " + lcValidationqry + lcDatestring;
                    lcQuerystr += " and a.orderno is not null ";
                    lcQuerystr = lcQuerystr + lcCurdatrestriction + lcExchangefilter + lcExchangestr + angleRestriction + lcFirmnumberstr + tcMainstring + tcSubstring;
                    lcQuerystr = lcQuerystr + saudatypestr + lcFilter + deductsubbrokerfilter;
                } else {
                    // The current-year query has the same union shape, but its first part reads
                    // a.spec directly instead of the mapped spec code. Its outer clause requires a
                    // non-null rate and has no spec validation clause.
                    lcQuerystr = lcQuerystr + " select * from ( select distinct a.rrnno,a.spec,1 as res,'' as deliveryf,'' as exp,'' as expiry,a.exch as exnamecode,a.orderno,a.angle,a.rate,a.saudadate from xytbl a where 1=1 " + lcSaudatype + lcSettlementrestriction;
                    lcQuerystr += " and a.exch in ( select distinct x.exch from xytbl x,spormaster.exdiviontable b,spormaster.exsaudatype c,wtbl d";
                    lcQuerystr = lcQuerystr + " where x.saudadate between '" + tdStartdate.ToString("dd-MMM-yyyy") + "' ";
                    lcQuerystr = lcQuerystr + " and '" + tdEnddate.ToString("dd-MMM-yyyy") + "' and 1=1 ";
                    lcQuerystr += " and x.saudatype = 'R' ";
                    lcQuerystr += " and x.exch != 'SEGZA' ";
                    lcQuerystr += " and x.exch=b.exnamecode ";
                    lcQuerystr += " and d.zcode=x.xcode ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and b.exchange=c.exchange ";
                    lcQuerystr += " and b.segment=c.segment ";
                    lcQuerystr += " and b.division=c.division ";
                    lcQuerystr += " and b.sarea=c.sarea ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and b.exchange=c.exchange ";
                    lcQuerystr += " and d.aa='Z' ";
                    lcQuerystr += " and b.division=c.division ";
                    lcQuerystr += " and x.branchcode = d.zcode ";
                    lcQuerystr += " and x.magicid<>55722 ";
                    lcQuerystr += " and x.loodcode like '****' ";
                    lcQuerystr += " union select distinct x.exch from xtble zzz,xytbl x,spormaster.exdiviontable b,spormaster.exsaudatype c,wtbl d where x.magicid = zzz.magicid ";
                    lcQuerystr += " and x.exch=b.exnamecode ";
                    lcQuerystr += " and d.zcode=x.xcode ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and zzz.miscname = 'CA' ";
                    lcQuerystr += " and b.segment=c.segment ";
                    lcQuerystr += " and substr(zzz.dummy,1,1) = 'Y' ";
                    lcQuerystr += " and b.sarea=c.sarea ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and substr(zzz.dummy,2,1)='Y' ";
                    lcQuerystr += " and d.aa='Z' ";
                    lcQuerystr += " and x.saudatype=c.saudatypecode ";
                    lcQuerystr += " and x.branchcode = d.zcode ";
                    lcQuerystr += " and x.magicid<>55722 ";
                    lcQuerystr += " and x.juris=b.division ";
                    lcQuerystr += " ) ";
                    lcQuerystr += " and a.loodcode like '****' ";
                    lcQuerystr += " and a.exch != 'SEGZA' ";
                    lcQuerystr += " union select distinct a.rrnno,a.exchmappedspeccode as spec,1 as res,'' as deliveryf,'' as exp,'' as expiry,a.exch as exnamecode,a.orderno,a.angle,a.rate,a.saudadate from xytbl a where 1=1 ";
                    lcQuerystr += " and a.exch in ( select distinct x.exch from xytbl x,spormaster.exdiviontable b,spormaster.exsaudatype c,wtbl d";
                    lcQuerystr = lcQuerystr + " where x.saudadate between '" + tdPrevstartdate.ToString("dd-MMM-yyyy") + "' ";
                    lcQuerystr = lcQuerystr + " and '" + tdPrevenddate.ToString("dd-MMM-yyyy") + "' and 1=1 ";
                    lcQuerystr += " and x.saudatype = 'R' ";
                    lcQuerystr += " and x.exch != 'SEGZA' ";
                    lcQuerystr += " and x.exch=b.exnamecode ";
                    lcQuerystr += " and d.zcode=x.xcode ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and b.exchange=c.exchange ";
                    lcQuerystr += " and b.segment=c.segment ";
                    lcQuerystr += " and b.division=c.division ";
                    lcQuerystr += " and b.sarea=c.sarea ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and b.exchange=c.exchange ";
                    lcQuerystr += " and d.aa='Z' ";
                    lcQuerystr += " and b.division=c.division ";
                    lcQuerystr += " and x.branchcode = d.zcode ";
                    lcQuerystr += " and x.magicid<>55722 ";
                    lcQuerystr += " and x.loodcode like '****' ";
                    lcQuerystr += " union select distinct x.exch from xtble zzz,xytbl x,spormaster.exdiviontable b,spormaster.exsaudatype c,wtbl d where x.magicid = zzz.magicid ";
                    lcQuerystr += " and x.exch=b.exnamecode ";
                    lcQuerystr += " and d.zcode=x.xcode ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and zzz.miscname = 'CA' ";
                    lcQuerystr += " and b.segment=c.segment ";
                    lcQuerystr += " and substr(zzz.dummy,1,1) = 'Y' ";
                    lcQuerystr += " and b.sarea=c.sarea ";
                    lcQuerystr += " and b.exsegcomcode=c.exsegcomcode ";
                    lcQuerystr += " and substr(zzz.dummy,2,1)='Y' ";
                    lcQuerystr += " and d.aa='Z' ";
                    lcQuerystr += " and x.saudatype=c.saudatypecode ";
                    lcQuerystr += " and x.branchcode = d.zcode ";
                    lcQuerystr += " and x.magicid<>55722 ";
                    lcQuerystr += " and x.juris=b.division ";
                    lcQuerystr += " ) ";
                    lcQuerystr += " and a.exch = 'SEGZA' ";
                    lcQuerystr += " and a.loodcode like '**' ";
                    lcQuerystr += " ) a where 1=1 ";
                    lcQuerystr = lcQuerystr + " and a.rate is not null " + lcDatestring;
                    lcQuerystr += " and a.angle is not null ";
                    lcQuerystr = lcQuerystr + lcCurdatrestriction + lcExchangefilter + lcExchangestr + angleRestriction + lcFirmnumberstr;
                    lcQuerystr = lcQuerystr + tcMainstring + tcSubstring + saudatypestr + lcFilter + deductsubbrokerfilter;
                }
                // The adapter is stored on loVelmera, so it stays reachable after this call. It
                // runs on gcConn, which was checked as open at entry.
                loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcQuerystr, loVelmera.gcConn);
                // tnPreviousyear decides which class field receives the result. The other field is
                // left unchanged by this call.
                if(tnPreviousyear == 1) {
                    loVelmera.moDataadapter.Fill(loData1);
                    godbpreviousyeardbf = loData1;
                    // Success is reported in the same field used for errors, so callers must
                    // inspect the text itself. For example, 42 rows give "- Adapter filled
                    // successfully! Row count = 42".
                    loVelmera.gcErrormessage = "- Adapter filled successfully! Row count = " + loData1.Rows.Count.ToString();
                } else {
                    loVelmera.moDataadapter.Fill(loData);
                    godbdbf = loData;
                    loVelmera.gcErrormessage = "- Adapter filled successfully! Row count = " + loData.Rows.Count.ToString();
                }
            }

            catch (Exception ex)
            {
                Int64 lnLinenumber;
                lnLinenumber = 0;
                var myRegex = new System.Text.RegularExpressions.Regex("(<.*>)");
                if (myRegex.IsMatch(ex.StackTrace))
                {
                    if (Conversion.Val(myRegex.Match(ex.StackTrace).Index) > 0)
                    {
                        long.TryParse(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s*(\d+)").Groups[1].Value, out lnLinenumber);
                    }
                }
                // Any failure closes the shared connection. Later calls with the same loVelmera
                // then stop at the open-connection check until the caller reopens it.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }

                // The message combines the exception text, this method's name and the parsed line
                // number, which is 0 when none was found.
                loVelmera.gcErrormessage = "Error = " + ex.Message + System.Environment.NewLine + "Error Method = " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " line " + lnLinenumber;

                // The user id and login IP address are joined with no separator. The query text is
                // logged so the failing SQL can be rerun; it is empty when the failure came before
                // the query was built.
                loVelmera.WriteToErrorLog("Brok-Dt-Cmp",  ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber,loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcQuerystr);
            }
        }
    }
}
