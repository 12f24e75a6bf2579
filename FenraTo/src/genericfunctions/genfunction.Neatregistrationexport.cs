/*
 * Builds an Oracle query over client records from the caller's filters, fills the out table
 * `tblNeatclient` with the result, writes its rows into three text files in one folder, and
 * returns a table listing those file paths. State is shared through `loVelmera`: its open
 * connection, its data adapter (replaced for each query) and `gcErrormessage`, which carries the
 * outcome text for both success and failure. Control runs in this order: environment checks,
 * building WHERE fragments, making sure the folder exists, a schema-only query for the file list,
 * the main query, writing the files, and recording import statistics. After the initial connection
 * check, the connection is closed before every return, including the catch path.
 */
using System;
using System.Data;
using Velmera;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns null with `gcErrormessage` set on any failure. Precondition: `loVelmera.gcConn`
        /// must already be open. `tcFirmfilter` and `tcFilepath` are trimmed without a null check,
        /// so a null value ends up in the catch block.
        /// </summary>
        public DataTable Neatregistrationexport(int tnEntireclients, string tcClientcode, string tcExportdatafor, int tnIgnoreFirmnumber, int tnTimeselection,
            string tcExportcriteria, DateTime tdStartdate, DateTime tdEnddate, string tcFilepath, string tcFilename, string tcSecondFilename, ldclasslibrary loVelmera, 
            string tcThirdFilename, string tcFirmfilter, int tnExportactiveclients, string tcVersioncontrol, out DataTable tblNeatclient)
        {
            // Nothing has been built yet, so the out table is set to null before leaving.
            if (loVelmera.gcConn.State != ConnectionState.Open) {
                loVelmera.gcErrormessage = "Connection Failed!";
                tblNeatclient = null;
                return null;
            }

            // Refuses to run as a 32-bit process on a 64-bit OS, and closes the connection before
            // returning null.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                loVelmera.gcErrormessage = "Exe is running 32-bit";
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                tblNeatclient = null;
                return null;
            }

            // Declared outside the try with null so the catch block can close whichever writers
            // were actually opened.
            StreamWriter tcFile = null;
            StreamWriter tcSecondFile = null;
            StreamWriter tcThirdFile = null;
            tblNeatclient = new DataTable();
            DataTable tblFiles = new DataTable();
            string lcSql = string.Empty;
            string lcFilepath, lcFolder, lcFirmwhere, lcFirmfilter, lcFile, lcSecondFile, lcThirdFile;
            DataRow loNewRow;

            long lnRowsProcessed, lnTotalRows;
            int lnCount;
            int lnLineNumber;

            try
            {
                // `lcFilepath` holds a SQL filter fragment, not a path, and is appended last to
                // the main query. Example: with `tnEntireclients` 0 and client code "O'B", the
                // quote is doubled, giving " And a.cCneviomgrnr = 'O''B'".
                lcFilepath = string.Empty;
                if (tnEntireclients == 0)
                {
                    lcFilepath = " And a.cCneviomgrnr = '"  + tcClientcode.Trim().Replace("'", "''") + "'";
                }

                // The date range applies to dcNevdate only when time selection is 1 and no export
                // criteria are set. With criteria, the same dates instead bound the hardprint
                // subquery further down.
                if (tnTimeselection == 1)
                {
                    if (tcExportcriteria == "None")
                    {
                        lcFilepath = lcFilepath + " And a.dcNevdate >= to_date('"  + tdStartdate.ToString("yyyy-MM-dd")  + "','yyyy-mm-dd')";

                        lcFilepath = lcFilepath + " And a.dcNevdate <= to_date('"  + tdEnddate.ToString("yyyy-MM-dd")  + "','yyyy-mm-dd')"; 
                    }
                }

                // A blank path falls back to the user's temp folder.
                if (tcFilepath.Trim() == "")
                {
                    lcFolder = Path.GetTempPath();
                }
                else
                {
                    lcFolder = tcFilepath.Trim();
                }

                // If creation fails, the error is logged with the still-empty `lcSql`, the
                // connection is closed and null is returned.
                if (!System.IO.Directory.Exists(lcFolder))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(lcFolder);
                    }
                    catch (Exception edir)
                    {
                        loVelmera.gcErrormessage = "Error Creating the directory : " + lcFolder + "\r\nDo you have permissions to if so contact your System Administrator!";
                        loVelmera.WriteToErrorLog("SYSTEM", edir.StackTrace, loVelmera.gcErrormessage, "", "", lcSql);
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        tblNeatclient = null;
                        tblFiles = null;
                        return null;
                    }
                }

                // `Where 1 = 0` returns no rows, so `Fill` only creates the two columns, a text
                // "file" and a numeric "FileID", into which the output paths are later added.
                lcSql = "Select Cast(Null As varchar2(1000)) As \"file\", ";
                lcSql += "Cast(0 As number(2)) As \"FileID\" ";
                lcSql += "From dual ";
                lcSql += "Where 1 = 0";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(tblFiles);

                // Two versions of the same firm-name test: one refers to the main query's alias
                // `a`, the other uses the bare column for the hardprint subquery, which has no
                // alias.
                lcFirmwhere = string.Empty;
                lcFirmfilter = string.Empty;
                if (!string.IsNullOrEmpty(tcFirmfilter.Trim()))
                {
                    lcFirmwhere = lcFirmwhere + " And (Select namenormal From brirorex.NEATFIRM Where FIRMNUMBER = a.NCNEVIOMFIRM) = '" + tcFirmfilter.Replace("'", "''") + "'";
                    lcFirmfilter = lcFirmfilter + " And (Select namenormal From brirorex.NEATFIRM Where FIRMNUMBER = nCneviomfirm) = '" + tcFirmfilter.Replace("'", "''") + "'";
                }

                lcSql = string.Empty;
                // Builds a CTE of distinct client numbers with print records for the listed report
                // names or queue within the date range. The clients are limited to those with a
                // non-null cCneclascr, and to either the session firm number (when
                // `tnIgnoreFirmnumber` is 0) or the firm-name filter. The closing "))" ends both
                // the In subquery and the With clause.
                if (tcExportcriteria != "None")
                {
                    lcSql += "With hardprint As (";
                    lcSql += Environment.NewLine;
                    lcSql += "Select Distinct ncClienum From neathardprint ";
                    lcSql += @"Where (There In ('g_Reg_Print_help_form_xrep',
'gxReportThermometerLabels',
'gxReportAppointmentCard',
'gxReportLetter',
'gxReportConfirmationLetter',
'gxReportVoucher') or cqueue = 'Examine_Reporting_Queue')";
                    lcSql = lcSql + " And dcCStamp >= to_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
                    lcSql = lcSql + " And dcCStamp <= to_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','yyyy-mm-dd')";
                    lcSql += " And ncClienum In (Select ncClientNum From neatclient";
                    lcSql += " Where cCneclascr Is Not Null";
                    if (tnIgnoreFirmnumber == 0)
                    {
                        lcSql = lcSql + " And nCneviomfirm = " + loVelmera.gcFirmnumber + " ";
                    }
                    else
                    {
                        lcSql += lcFirmfilter;
                    }
                    lcSql += "))";
                }

                // nvl supplies defaults so that most text columns are never null. Categorie is
                // GOLD only when nneclvlm is 0; a null is treated as 4 and so becomes SILVER.
                // Telefoon is null when the trimmed, upper-cased cCneckfpc is 'N'. Markeren is 0
                // only when the trimmed CTAXABLE equals 'ClientDossierInfo'. Card counts the
                // client's 'PAYMENT CARD' contracts that have a matching contact person.
                lcSql += @"Select distinct 
		a.cCneviomgrnr as Klientnr,
        (select namenormal from brirorex.NEATFIRM where FIRMNUMBER = a.NCNEVIOMFIRM) as Firmnr,
        nvl(a.cCnecontact, ' ') As Voornaam, 
        nvl(a.cCnelastnm, ' ') As Achternaam,
        nvl(a.cCneclascr, ' ') As Email,
		nvl(a.cCnebladr1, ' ') As Straat,
        nvl(a.cCnebladr2, ' ') As Toevoeging,
        (Case when Length(Trim(a.cCnebladr1)) - Trim(Length(REPLACE(TRANSLATE(trim(a.cCnebladr1),'0123456789','0'*10), '0', ' '))) Is Not Null Then 
        Trim(REPLACE(TRANSLATE(trim(a.cCnebladr1),'0123456789','0'*10), '0', ' ')) Else 
        trim(REPLACE(TRANSLATE(trim(a.cCnebladr1),'0123456789','0'*10), '0', ' '))  End) As Huisnr,
	    nvl(a.cCnebldescr, ' ') As Descr,
	    nvl(a.cCnezip, ' ') As PC,
	    nvl(a.cCnecpl, ' ') As Plaats,
	    nvl(a.mclaanhef, ' ') As Memo_Notities,  
	    nvl(a.mclcopdr, ' ') As Memo_Copdr,
	    nvl(a.nneclvlm, 2) As Actief,
	    Case nvl(a.nneclvlm, 4) When 0 Then 'GOLD' Else 'SILVER' End As Categorie,	    
	    case when upper(Trim(a.cCneckfpc))='N' Then null Else a.cCnebltel End As Telefoon,
	    nvl(a.cCnecurr, ' ') As Taal,
	    nvl(a.cCneviomgrnr, ' ') As UniqueID,
	    nvl(a.cCneclacod, ' ') As C父ID,
		a.cCnemgrtyp As CRM_Contact_Type,
		a.cCnemgrstr As CRM_Setting,
		nvl(cCnecntref, ' ') As FileNumber,
	    nvl(a.mclaatnr, 0) As AantalNotities,
        CASE 
            WHEN Upper(a.dCnevocc) in ('67world','Hair Octagon') THEN 1
            ELSE 0
        END As Blokkeren,
	    nvl(a.mclcopdr, ' ') As Memo_Copdr2,
		(case 
            when Trim(a.CTAXABLE)='ClientDossierInfo' 
            then 0 
            else 1 end) As Markeren,
            nvl(a.cCnebltel, ' ') As Phone2, 
        CASE WHEN DECODE(type, NULL, 0, 1) = 1 THEN
           
           NVL((SELECT
            NVL(LENGTH(cDescript), 0)
            FROM neatfilepath
            WHERE cOrighnr = UPPER(TRIM(type))
            AND ncLink1upt = a.ncClientNum  
            AND cMemodescr = 10),0)       
        ELSE
            trim(a.mclaanhef)
        END AS GlashusCRM_Notes,
        CASE
            WHEN UPPER(a.dCnehediext) in ('67world','Hair Octagon') THEN 1
            ELSE 0
         END as ChooseStyle, 
        a.dcNevtxdt as ImportDate,
        a.tcTimestamp,
	    '' as MSTR,	
		(SELECT COUNT(*) FROM NEATCONTRA b INNER JOIN neatcontactperson c ON 
			b.ncCConNum = c.ncNeConNum WHERE UPPER(TRIM(b.cCconclasf)) = 'PAYMENT CARD' 
			AND b.ncClienum = a.nCNeinteln) as Card,
      nvl(a.cCnename, ' ') As Firstname,
      nvl(a.ccamail, ' ') As secondEmail,
      nvl(a.tcSynTimeStamp, '') As SyncTimeStamp,
      nvl(a.ccnename, '') As AAAfirstName,
      nvl(a.ccnemiddlenm, '') As AAAlastName,
      nvl(a.cccvnonfin, '') As Gender,
      nvl(a.ndcvpfpta, 0) As appShare,
       (case when type = 'NEAT-CCDETAILS' then            
            (SELECT (SELECT last_day(ADD_MONTHS(last_day(to_date(SUBSTR(YEXTRACTVALUE(XmlType(ctxt),'/'||type||'/Datum/node() '), 1, 10), 'mm/dd/yyyy')) + 1, Months_Between(to_date(SUBSTR(a.dCNCCARLAST, 1, 10), 'mm/dd/yyyy'), to_date(SUBSTR(YEXTRACTVALUE(XmlType(ctxt),'/'||type||'/Datum/node() '), 1, 10), 'mm/dd/yyyy'))))  As neatNextAppt2 
                FROM neatfilepath
                WHERE cOrighnr = UPPER(TRIM(type)) 
                AND ncLink1upt = a.ncClientNum AND cMemodescr = 1)
        Else 
            CONVERT(a.dcNCCARLAST,'DD/MM/YYYY')
        End) As neatNextAppt,      
      
        a.dcNCCARLAST As neatNextAppt2,
		a.dminsertd ";
                lcSql += Environment.NewLine;
                lcSql += @"FROM neatclient a";
                lcSql += Environment.NewLine;
                // A left join keeps clients that have no user link row.
                lcSql += @"left join
		NEATUSERLINK n On n.cKC_UID = a.cCneviomgrnr";
                lcSql += Environment.NewLine;
                lcSql += @"WHERE (DECODE(TYPE, NULL, 0, 1) <> 1) AND
	a.cCneviomgrnr IN ( 
		Select Distinct 
					cCneviomgrnr
				From
					neatclient
				Where
						trim(cCnebldescr) Is Null
					And
						(Trim(mclcopdr) Is Not Null)
					UNION
		Select Distinct 
					cCneviomgrnr
				From
					neatclient
				Where
						trim(cCnebldescr) Is Null
					And
						(Trim(cCnebladr1) Is Not Null)
					UNION
		Select Distinct 
					cCneviomgrnr
				From
					neatclient
				Where
						trim(cCnebldescr) Is Null
					And
						(Trim(cCnebltel) Is Not Null)
						)
	AND NOT(a.cCnename = 'Demo Neat' 
		AND 
	a.cCnelastnm in ('Medewerker', 'Chef-Chef')
		AND (a.creremail like '%demo.user01%' or a.CREREMAIL like '%demo.user02%' or  
a.CREREMAIL like '%demo.user03%' or a.CREREMAIL like '%demo.user04%' or a.CREREMAIL like '%demo.user05%' or 
a.creremail like '%demo.user06%' or a.creremail like '%demo.user07%' or a.creremail like '%demo.user08%'
                                OR a.creremail like '%demo.user09%' 
                                OR a.creremail like '%demo.user10%'
OR a.CREREMAIL like '%demo.user11%'
OR a.CREREMAIL like '%demo.user12%'
OR a.CREREMAIL like '%demo.user13%'
OR a.CREREMAIL like '%demo.user14%'))			";
                lcSql += Environment.NewLine;
                // The Case evaluates to 0 only for cCnevalst = 'V', so only those clients are
                // exported.
                lcSql += " And (Case When a.cCnevalst = 'V' Then 0 Else 1 End) = 0 ";
                lcSql += Environment.NewLine;
                // Keeps only e-mail values containing an @.
                lcSql += "And a.cCneclascr Is Not Null And a.cCneclascr Like '%@%' ";
                lcSql += Environment.NewLine;

                // Uses the hardprint CTE to exclude clients who already have matching print
                // records in the period.
                if (tcExportcriteria != "None")
                {
                    lcSql += " And a.ncClientNum Not In (";
                    lcSql += "Select ncClienum From hardprint)";
                }

                // This condition is added unconditionally, whether or not a firm filter was
                // supplied.
                lcSql = lcSql + " and a.cCnetxtnm= '" + tcFirmfilter.Replace("'", "''") + "'";

                // When 1, a further condition on cCneclastnm restricts the export.
                if (tnExportactiveclients == 1)
                {
                    lcSql += " AND (Case When a.cCneclastnm = '' Then 0 Else 1 End) = 1 ";    
                }

                // The firm and client/date fragments are appended last, after all the fixed
                // conditions.
                lcSql = lcSql + " " + lcFirmwhere;
                lcSql = lcSql + " " + lcFilepath;

                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(tblNeatclient);

                // On zero rows the out table is left filled but empty, and only the return value
                // is null.
                if (tblNeatclient.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    loVelmera.gcErrormessage = "NO DATA AVAILABLE!";
                    tblFiles = null;
                    return null;
                }

                // Paths are joined with a backslash. `StreamWriter` creates each file or
                // overwrites an existing one.
                lcFile = lcFolder + @"\" + tcFilename;
                tcFile = new StreamWriter(lcFile);

                lcSecondFile = lcFolder + @"\" + tcSecondFilename;
                tcSecondFile = new StreamWriter(lcSecondFile);

                lcThirdFile = lcFolder + @"\" + tcThirdFilename;
                tcThirdFile = new StreamWriter(lcThirdFile);

                // Records the three output paths in order: the first with FileID 0, the second and
                // third with FileID 1.
                loNewRow = tblFiles.NewRow();
                loNewRow["file"] = lcFile;
                loNewRow["FileID"] = 0;
                tblFiles.Rows.Add(loNewRow);

                loNewRow = tblFiles.NewRow();
                loNewRow["file"] = lcSecondFile;
                loNewRow["FileID"] = 1;
                tblFiles.Rows.Add(loNewRow);

                loNewRow = tblFiles.NewRow();
                loNewRow["file"] = lcThirdFile;
                loNewRow["FileID"] = 1;
                tblFiles.Rows.Add(loNewRow);

                tblNeatclient.TableName = "neatregistrationexport";

                lnTotalRows = tblNeatclient.Rows.Count;
                lnRowsProcessed = 0;
                
                // Sends each row to a file by two columns. When lWritefile (trimmed) is "TRUE",
                // cFileNumber "Saved" goes to the first file and "Sent" to the second. When
                // lWritefile is "FALSE", "UnSaved" goes to the third file. Any other combination
                // is counted but not written. The line format is recordline~|Categorie~|Card; for
                // example, "X", "GOLD" and 2 give "X~|GOLD~|2".
                for (lnCount = 0; lnCount <= tblNeatclient.Rows.Count - 1; lnCount++)
                {
                    if (Convert.ToString(tblNeatclient.Rows[lnCount]["lWritefile"]).Trim() == "TRUE")
                    {
                        if (Convert.ToString(tblNeatclient.Rows[lnCount]["cFileNumber"]) == "Saved")
                        {
                            tcFile.WriteLine(Convert.ToString(tblNeatclient.Rows[lnCount]["recordline"]).Trim()+ "~|" + Convert.ToString(tblNeatclient.Rows[lnCount]["Categorie"]).Trim() + "~|" + Convert.ToString(tblNeatclient.Rows[lnCount]["Card"]));
                        }
                    }

                    if (Convert.ToString(tblNeatclient.Rows[lnCount]["lWritefile"]).Trim() == "TRUE")
                    {
                        if (Convert.ToString(tblNeatclient.Rows[lnCount]["cFileNumber"]) == "Sent")
                        {
                            tcSecondFile.WriteLine(Convert.ToString(tblNeatclient.Rows[lnCount]["recordline"]).Trim() + "~|" + Convert.ToString(tblNeatclient.Rows[lnCount]["Categorie"]).Trim() + "~|" + Convert.ToString(tblNeatclient.Rows[lnCount]["Card"]));
                        }
                    }

                    if (Convert.ToString(tblNeatclient.Rows[lnCount]["lWritefile"]).Trim() == "FALSE")
                    {
                        if (Convert.ToString(tblNeatclient.Rows[lnCount]["cFileNumber"]) == "UnSaved")
                        {
                            tcThirdFile.WriteLine(Convert.ToString(tblNeatclient.Rows[lnCount]["recordline"]).Trim() + "~|" + Convert.ToString(tblNeatclient.Rows[lnCount]["Categorie"]).Trim() + "~|" + Convert.ToString(tblNeatclient.Rows[lnCount]["Card"]));
                        }
                    }

                    // Counts every row, written or not, so at the end it equals `lnTotalRows`.
                    lnRowsProcessed++;
                }
           
                // Closing flushes buffered output, so the size and write time read below reflect
                // the finished first file.
                if (tcFile != null)
                {
                    tcFile.Close();
                }

                if (tcSecondFile != null)
                {
                    tcSecondFile.Close();
                }

                if (tcThirdFile != null)
                {
                    tcThirdFile.Close();
                }

                // Logs the import run with the start date, the first file's path joined to the
                // version text by "-", the row totals, and that file's size and write time. The
                // returned value replaces `lcFile` but is not used afterwards.
                lcFile = loVelmera.setUserImportFilesstat(tdStartdate, "Neat Registration Export", lcFile+@"-"+tcVersioncontrol, "", "", 0, lnTotalRows, lnRowsProcessed, new FileInfo(lcFile).Length, System.IO.File.GetLastWriteTime(lcFile));
                // Even on success, `gcErrormessage` carries a status text with the row count.
                loVelmera.gcErrormessage = "DataSource has " + tblNeatclient.Rows.Count.ToString();

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The caller receives the path table, and the client rows through the out
                // parameter.
                return tblFiles;

            }
            catch (System.Exception loerr)
            {
                // Pulls the number after the first "line " in the stack trace. It stays 0 when
                // there is no such match or when the match sits at the very start of the trace.
                lnLineNumber = 0;

                if (Regex.IsMatch(loerr.StackTrace, "(line )([0-9]+)"))
                {
                    if (Regex.Match(loerr.StackTrace, "(line )([0-9]+)").Index > 0)
                    {
                        lnLineNumber = System.Convert.ToInt32(Regex.Match(loerr.StackTrace, "(line )([0-9]+)").Groups[2].Value);
                    }
                }

                // The message combines the exception text, the current method's name and the
                // extracted number. It is logged together with whatever query text `lcSql` held
                // when the failure happened.
                loVelmera.gcErrormessage = "ERROR ON:\r\n" + loerr.Message + Environment.NewLine +
                 "Method Name:" + MethodBase.GetCurrentMethod().Name + "\r\nAT: Line NUMBER:" + lnLineNumber;
                loVelmera.WriteToErrorLog("SYSTEM", loerr.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSql);

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // Closes only writers that were created before the exception, so partly written
                // files keep what was flushed.
                if (tcFile != null)
                {
                    tcFile.Close();
                }

                if (tcSecondFile != null)
                {
                    tcSecondFile.Close();
                }

                if (tcThirdFile != null)
                {
                    tcThirdFile.Close();
                }

                // Returns null. The out table keeps whatever the main query had filled before the
                // error.
                tcFilename = null;
                return null;
            }
        }
    }
}
