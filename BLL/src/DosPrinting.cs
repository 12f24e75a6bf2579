/*
 * Writes plain-text report files and turns amounts into words. GetOptionSelect chooses printer
 * control strings from tcReportselect, opens the output file under the download path and writes
 * the init strings. GetHeading, GetPageBreak and WritetoFile then append lines through the shared
 * SW writer. WritetoFile counts each full line in lnPlineno, and GetOptionSelect resets that
 * counter, lnPageno and lnPgbreak, so it has to run before the other writers while SW is still
 * null. GetNoInWords and GetDigitInWords separately word an amount by slicing its digits into
 * fixed groups.
 */
using Model;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;


public partial class DosPrinting
{
    //***********************
    //**************       REPORT SELECTION DETAILS  
    //**************        
    //***********************
    string _tcReportselect;
    string _tcIgnoreDecimalPoint;
    public Model.modUser mmodUser = null;

    public DosPrinting()
    {
    }


    /// <summary>
    /// GetOptionSelect compares this against two selection values; any other value, including null,
    /// leaves every control string empty.
    /// </summary>
    public string tcReportselect
    {
        get
        {
            return _tcReportselect;
        }
        set
        {
            _tcReportselect = value;
        }
    }


    public string tcIgnoreDecimalPoint
    {
        get
        {
            return _tcIgnoreDecimalPoint;
        }
        set
        {
            _tcIgnoreDecimalPoint = value;
        }
    }

    /// <summary>
    /// Must be non-null before GetOptionSelect runs, because that method calls Replace on it and
    /// rewrites it in place; the file is created at getDownloadPath() plus this name.
    /// </summary>
    string _tcOutputfile;
    public string tcOutputfile
    {
        get
        {
            return _tcOutputfile;
        }
        set
        {
            _tcOutputfile = value;

        }
    }



    /// <summary>
    /// Always 70, and the setter discards any value, so GetOptionSelect always sets lnPgbreak to
    /// 70.
    /// </summary>
    public int tnPagelength
    {
        get
        {
            return 70;
        }
        set
        {
            //do nothing , as this is a fixed value and cannot be changed.
        }
    }


    int _tnTotcopies;

    public int tnTotcopies
    {
        get
        {
            return _tnTotcopies;
        }
        set
        {
            _tnTotcopies = value;
        }
    }


    DateTime _tdStartdate;

    public DateTime tdStartdate
    {
        get
        {
            return _tdStartdate;
        }
        set
        {
            _tdStartdate = value;

        }
    }

    DateTime _tdEnddate;
    public DateTime tdEnddate
    {
        get
        {
            return _tdEnddate;
        }
        set
        {
            _tdEnddate = value;
        }
    }

    DateTime _tdMarketdate;
    public DateTime tdMarketdate
    {
        get
        {
            return _tdMarketdate;
        }
        set
        {
            _tdMarketdate = value;
        }
    }

    int _tnConfirmation;
    public int tnConfirmation
    {
        get
        {
            return _tnConfirmation;
        }
        set
        {
            _tnConfirmation = value;
        }
    }
    string _tcSpecialmessage;
    public string tcSpecialmessage
    {
        get
        {
            return _tcSpecialmessage;
        }
        set
        {
            _tcSpecialmessage = value;

        }
    }

    bool _tlGroupledger;
    public bool tlGroupledger
    {
        get
        {
            return _tlGroupledger;
        }
        set
        {
            _tlGroupledger = value;
        }
    }

    bool _tlOlereports;
    public bool tlOlereports
    {
        get
        {
            return _tlOlereports;
        }
        set
        {
            _tlOlereports = value;
        }
    }

    string _tcClientcode;
    public string tcClientcode
    {
        get
        {
            return _tcClientcode;
        }
        set
        {
            _tcClientcode = value;

        }
    }

    string _tcClientName;
    public string tcClientName
    {
        get
        {
            return _tcClientName;
        }
        set
        {
            _tcClientName = value;

        }
    }

    string _tcBrCode;
    public string tcBrCode
    {
        get
        {
            return _tcBrCode;
        }
        set
        {
            _tcBrCode = value;

        }
    }


    int _tnSingleline;

    public int tnSingleline
    {
        get
        {
            return _tnSingleline;
        }
        set
        {
            _tnSingleline = value;
        }
    }

    int _tnPrintallacct;
    public int tnPrintallacct
    {
        get
        {
            return _tnPrintallacct;
        }
        set
        {
            _tnPrintallacct = value;

        }
    }


    int _tnSettleFrom;
    public int tnSettleFrom
    {
        get
        {
            return _tnSettleFrom;
        }
        set
        {
            _tnSettleFrom = value;

        }
    }

    int _tnSettleTo;
    public int tnSettleTo
    {
        get
        {
            return _tnSettleTo;
        }
        set
        {
            _tnSettleTo = value;

        }
    }

    int _tnPageskip;
    public int tnPageskip
    {
        get
        {
            return _tnPageskip;
        }
        set
        {
            _tnPageskip = value;

        }
    }

    int _tnEntireexchange;
    public int tnEntireexchange
    {
        get
        {
            return _tnEntireexchange;
        }
        set
        {
            _tnEntireexchange = value;

        }
    }

    string _tcBooktypecode;
    public string tcBooktypecode
    {
        get
        {
            return _tcBooktypecode;
        }
        set
        {
            _tcBooktypecode = value;

        }
    }

    string _tcExchangecode;
    public string tcExchangecode
    {
        get
        {
            return _tcExchangecode;
        }
        set
        {
            _tcExchangecode = value;

        }
    }
    string _tcZonecode;
    public string tcZonecode
    {
        get
        {
            return _tcZonecode;
        }
        set
        {
            _tcZonecode = value;

        }
    }

    string _tcRegioncode;
    public string tcRegioncode
    {
        get
        {
            return _tcRegioncode;
        }
        set
        {
            _tcRegioncode = value;

        }
    }

    string _tcTransactioncode;
    public string tcTransactioncode
    {
        get
        {
            return _tcTransactioncode;
        }
        set
        {
            _tcTransactioncode = value;

        }
    }

    string _tcBranchcode;
    public string tcBranchcode
    {
        get
        {
            return _tcBranchcode;
        }
        set
        {
            _tcBranchcode = value;

        }
    }

    string _tcProductcode;
    public string tcProductcode
    {
        get
        {
            return _tcProductcode;
        }
        set
        {
            _tcProductcode = value;

        }
    }
    string tcFirmCode3;
    public string tcFirmCode
    {
        get
        {
            return tcFirmCode3;
        }
        set
        {
            tcFirmCode3 = value;

        }
    }

    //Global Variables
    string gcFirmname3;
    /// <summary>
    /// Printed alone between lcHeaderstart and lcHeaderend as the second heading line.
    /// </summary>
    public string gcFirmname
    {
        get
        {
            return gcFirmname3;
        }
        set
        {
            gcFirmname3 = value;

        }
    }

    string gcFinancialyear3;
    /// <summary>
    /// Appended after the report heading only when GetHeading is called with ShowFinYear true.
    /// </summary>
    public string gcFinancialyear
    {
        get
        {
            return gcFinancialyear3;
        }
        set
        {
            gcFinancialyear3 = value;

        }
    }
    DateTime ldPagedate3;
    public DateTime ldPagedate
    {
        get
        {
            return ldPagedate3;
        }
        set
        {
            ldPagedate3 = value;

        }
    }
    bool llBottomconfirmation3;
    public bool llBottomconfirmation
    {
        get
        {
            return llBottomconfirmation3;
        }
        set
        {
            llBottomconfirmation3 = value;

        }
    }
    /// <summary>
    /// GetOptionSelect writes this together with lcInitstring2 as the first line of the file.
    /// </summary>
    string _lcInitstring1;
    public string lcInitstring1
    {
        get
        {
            return _lcInitstring1;
        }
        set
        {
            _lcInitstring1 = value;

        }
    }
    string _lcInitstring2;

    public string lcInitstring2
    {
        get
        {
            return _lcInitstring2;
        }
        set
        {
            _lcInitstring2 = value;

        }
    }
    /// <summary>
    /// Set to character code 12 for the two matching selections and to empty otherwise.
    /// </summary>
    string _lcPageeject;
    public string lcPageeject
    {
        get
        {
            return _lcPageeject;
        }
        set
        {
            _lcPageeject = value;

        }
    }

    string _tcSettlementNo;
    public string tcSettlementNo
    {
        get
        {
            return _tcSettlementNo;
        }
        set
        {
            _tcSettlementNo = value;

        }
    }
    /// <summary>
    /// Wraps the firm name, the report heading and the date line in GetHeading; it is paired with
    /// lcHeaderend.
    /// </summary>
    string _lcHeaderstart;
    public string lcHeaderstart
    {
        get
        {
            return _lcHeaderstart;
        }
        set
        {
            _lcHeaderstart = value;

        }
    }
    string _lcHeaderend;
    public string lcHeaderend
    {
        get
        {
            return _lcHeaderend;
        }
        set
        {
            _lcHeaderend = value;

        }
    }
    string _lcNormalmode;
    public string lcNormalmode
    {
        get
        {
            return _lcNormalmode;
        }
        set
        {
            _lcNormalmode = value;

        }
    }
    /// <summary>
    /// Starts the run-date line in GetHeading, and GetHeading also writes it alone on a line when
    /// ShowCondense is true.
    /// </summary>
    string _lcCondensemode;
    public string lcCondensemode
    {
        get
        {
            return _lcCondensemode;
        }
        set
        {
            _lcCondensemode = value;

        }
    }
    string _lcPitch27;
    public string lcPitch27
    {
        get
        {
            return _lcPitch27;
        }
        set
        {
            _lcPitch27 = value;

        }
    }
    string _lcCpi10;
    public string lcCpi10
    {
        get
        {
            return _lcCpi10;
        }
        set
        {
            _lcCpi10 = value;

        }
    }
    string _lcDoubstrikestart;
    public string lcDoubstrikestart
    {
        get
        {
            return _lcDoubstrikestart;
        }
        set
        {
            _lcDoubstrikestart = value;

        }
    }
    string _lcDoubstrikeend;
    public string lcDoubstrikeend
    {
        get
        {
            return _lcDoubstrikeend;
        }
        set
        {
            _lcDoubstrikeend = value;

        }
    }
    /// <summary>
    /// GetOptionSelect clears this only for selections that do not match; the matching branch
    /// leaves its value as it was.
    /// </summary>
    string _lcPrintLine;
    public string lcPrintLine
    {
        get
        {
            return _lcPrintLine;
        }
        set
        {
            _lcPrintLine = value;

        }
    }

    string _lcReportNo;
    public string lcReportNo
    {
        get
        {
            return _lcReportNo;
        }
        set
        {
            _lcReportNo = value;

        }
    }
    string _lcReportHeading;
    public string lcReportHeading
    {
        get
        {
            return _lcReportHeading;
        }
        set
        {
            _lcReportHeading = value;

        }
    }
    string _lcDataTopHeading;
    public string lcDataTopHeading
    {
        get
        {
            return _lcDataTopHeading;
        }
        set
        {
            _lcDataTopHeading = value;

        }
    }
    string _lcDataHeading;
    public string lcDataHeading
    {
        get
        {
            return _lcDataHeading;
        }
        set
        {
            _lcDataHeading = value;

        }
    }
    string _lnVarline;
    public string lnVarline
    {
        get
        {
            return _lnVarline;
        }
        set
        {
            _lnVarline = value;

        }
    }
    string _lcDateFrom;
    public string lcDateFrom
    {
        get
        {
            return _lcDateFrom;
        }
        set
        {
            _lcDateFrom = value;

        }
    }

    string _tcBalanceCheck;
    public string tcBalanceCheck
    {
        get
        {
            return _tcBalanceCheck;
        }
        set
        {
            _tcBalanceCheck = value;

        }
    }

    /// <summary>
    /// Set to tnPagelength, that is 70, by GetOptionSelect; none of the methods here change it
    /// afterwards.
    /// </summary>
    int _lnPgbreak;
    public int lnPgbreak
    {
        get
        {
            return _lnPgbreak;
        }
        set
        {
            _lnPgbreak = value;

        }
    }

    int _lnPlineno;
    /// <summary>
    /// Only WritetoFile with lnNewLine 1 increments this; GetOptionSelect resets it to 0, and
    /// GetHeading and GetPageBreak add to it through WritetoFile.
    /// </summary>
    public int lnPlineno
    {
        get
        {
            return _lnPlineno;
        }
        set
        {
            _lnPlineno = value;

        }
    }

    int _lnPageno;
    /// <summary>
    /// GetOptionSelect sets this to 1, and GetHeading reads it into lcPageno; none of the methods
    /// here advance it.
    /// </summary>
    public int lnPageno
    {
        get
        {
            return _lnPageno;
        }
        set
        {
            _lnPageno = value;

        }
    }


    bool _gcSetUpRunDate;
    /// <summary>
    /// When this is false, GetHeading leaves lcRundate as it was, so an earlier value or one set by
    /// the caller is printed again.
    /// </summary>
    public bool gcSetUpRunDate
    {
        get
        {
            return _gcSetUpRunDate;
        }
        set
        {
            _gcSetUpRunDate = value;

        }
    }
    bool _gcSetUpRunTime;
    /// <summary>
    /// When this is false, GetHeading leaves lcRuntime as it was, with the same reuse as lcRundate.
    /// </summary>
    public bool gcSetUpRunTime
    {
        get
        {
            return _gcSetUpRunTime;
        }
        set
        {
            _gcSetUpRunTime = value;

        }
    }

    /// <summary>
    /// Always 2, and the setter ignores values; WritetoFile treats 2 like every value other than 1,
    /// writing without a newline.
    /// </summary>
    public int lnSameLine
    {
        get
        {
            return 2;
        }
        set
        {
        }
    }

    /// <summary>
    /// GetOptionSelect creates this stream with FileMode.Create and wraps it in SW; output goes
    /// through SW, not straight to this stream.
    /// </summary>
    FileStream _fs;
    public FileStream Fs
    {
        get
        {
            return _fs;
        }
        set
        {
            _fs = value;

        }
    }

    StreamWriter _sw;
    /// <summary>
    /// Every output method writes through this writer; while it is null, WritetoFile throws a
    /// NullReferenceException.
    /// </summary>
    public StreamWriter SW
    {
        get
        {
            return _sw;
        }
        set
        {
            _sw = value;

        }
    }
    string _lcReportnumber;
    /// <summary>
    /// GetHeading prints this property, not its own lcReportNumber argument, at the end of the
    /// first heading line.
    /// </summary>
    public string lcReportnumber
    {
        get
        {
            return _lcReportnumber;
        }
        set
        {
            _lcReportnumber = value;

        }
    }

    string _lcRundate;
    public string lcRundate
    {
        get
        {
            return _lcRundate;
        }
        set
        {
            _lcRundate = value;

        }
    }

    string _lcRuntime;
    public string lcRuntime
    {
        get
        {
            return _lcRuntime;
        }
        set
        {
            _lcRuntime = value;

        }
    }

    string _lcPageno;
    /// <summary>
    /// GetHeading rebuilds this from lnPageno unless it is called with gcSetPageNumber true.
    /// </summary>
    public string lcPageno
    {
        get
        {
            return _lcPageno;
        }
        set
        {
            _lcPageno = value;

        }
    }

    int _lnExtraline;
    /// <summary>
    /// Each GetHeading call resets this to 0 and then raises it to 6, whatever number of lines was
    /// actually written.
    /// </summary>
    public int lnExtraline
    {
        get
        {
            return _lnExtraline;
        }
        set
        {
            _lnExtraline = value;

        }
    }


    string _tcFamilyCode;

    public string tcFamilyCode
    {
        get
        {
            return _tcFamilyCode;
        }
        set
        {
            _tcFamilyCode = value;
        }
    }


    public void GetOptionSelect()
    {
        // Only these two selections get printer control sequences; each one is either character
        // code 27 followed by further text or a single control character.
        if (tcReportselect == BLL.bllBase.NN(7612) || tcReportselect == BLL.bllBase.NN(20408))
        {
            this.lcInitstring1 = Convert.ToChar(27) + BLL.bllBase.NN(20417);
            this.lcInitstring2 = Convert.ToChar(27) + BLL.bllBase.NN(20420);
            this.lcPageeject = Convert.ToChar(12).ToString();
            this.lcHeaderstart = Convert.ToChar(15).ToString() + Convert.ToChar(14);
            this.lcHeaderend = Convert.ToChar(20).ToString() + Convert.ToChar(18);

            this.lcNormalmode = Convert.ToChar(18).ToString();
            this.lcCondensemode = Convert.ToChar(15).ToString();
            this.lcPitch27 = Convert.ToChar(27) + BLL.bllBase.NN(20425);
            this.lcCpi10 = Convert.ToChar(27) + BLL.bllBase.NN(20428);

            this.lcDoubstrikestart = Convert.ToChar(27) + BLL.bllBase.NN(20431);
            this.lcDoubstrikeend = Convert.ToChar(27) + BLL.bllBase.NN(20434);
        }
        else
        {
            // Any other selection empties all the control strings, so the heading and page-break
            // text concatenate them as nothing.
            this.lcPrintLine = "";
            this.lcInitstring1 = "";
            this.lcInitstring2 = "";
            this.lcPageeject = "";
            this.lcHeaderstart = "";
            this.lcHeaderend = "";

            this.lcNormalmode = "";
            this.lcCondensemode = "";
            this.lcPitch27 = "";
            this.lcCpi10 = "";

            this.lcDoubstrikestart = "";
            this.lcDoubstrikeend = "";
        }

        // The name changes in place, so a second call applies the Replace again to the name that
        // was already changed.
        tcOutputfile = tcOutputfile.Replace(BLL.bllBase.NN(7623), BLL.bllBase.getFileName() + BLL.bllBase.NN(7623));
        // An existing file with the same name is deleted before the new one is created.
        if (System.IO.File.Exists(BLL.bllBase.getDownloadPath() + tcOutputfile))
        {
            System.IO.File.Delete(BLL.bllBase.getDownloadPath() + tcOutputfile);
        }

        this.Fs = new FileStream(BLL.bllBase.getDownloadPath() + tcOutputfile, FileMode.Create, FileAccess.Write);
        // StreamWriter built on a stream uses its default UTF-8 encoding here.
        this.SW = new StreamWriter(this.Fs);
        //Move to end of file and append if need be.
        long tnLoop = SW.BaseStream.Seek(0, SeekOrigin.End);

        // This first line raises lnPlineno to 1, and the reset below puts it back to 0, so the
        // page count starts after the init strings.
        this.WritetoFile(1, this.lcInitstring1 + this.lcInitstring2);
        // Page state starts fresh: the break is at 70 lines, the line count is 0 and the page is
        // 1.
        this.lnPgbreak = this.tnPagelength;

        this.lnPlineno = 0;
        this.lnPageno = 1;
        this.tnPageskip = 0;
    }

    /// <summary>
    /// Writes the page heading block. lnRepeatNoOfChracter sets the width of the dash rules: the
    /// default 156 yields 150 dashes and any other value yields that many, so 120 gives 120. A
    /// value of 0 gives an empty line, and a negative value makes new string throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void GetHeading(string lcReportNumber, string lcReportHeading, string lcDataHeading, string lcDateFrom, int lnRepeatNoOfChracter = 156, bool ShowFinYear = true, bool ShowCondense = true, bool gcSetPageNumber = false)
    {
        lnExtraline = 0;

        if (this.gcSetUpRunDate)
        {
            this.lcRundate = BLL.bllBase.NN(20437) + DateTime.Today.Date.ToString(BLL.bllBase.NN(20460));
        }

        if (this.gcSetUpRunTime)
        {
            this.lcRuntime = BLL.bllBase.NN(20481) + DateTime.Now.ToString(BLL.bllBase.NN(20504));
        }
        // With gcSetPageNumber true, the caller's own lcPageno text is printed unchanged.
        if (!gcSetPageNumber)
        {
            this.lcPageno = BLL.bllBase.NN(20521) + this.lnPageno;
        }

        // One line in condensed mode with fixed gaps of 5, 6 and 9 spaces, closed by lcNormalmode;
        // null parts add nothing to the concatenation.
        WritetoFile(1, this.lcCondensemode + this.lcRundate + "".PadLeft(5) + this.lcRuntime + "".PadLeft(6) + this.lcPageno + "".PadLeft(9) + this.lcReportnumber + this.lcNormalmode);

        WritetoFile(1, this.lcHeaderstart + this.gcFirmname + this.lcHeaderend);

        // The report heading shows the financial year only when ShowFinYear is true; both forms
        // end with the same closing text.
        if (ShowFinYear)
        {
            WritetoFile(1, this.lcHeaderstart + lcReportHeading + this.gcFinancialyear + BLL.bllBase.NN(20542) + this.lcHeaderend);
        }
        else
            WritetoFile(1, this.lcHeaderstart + lcReportHeading + BLL.bllBase.NN(20542) + this.lcHeaderend);

        // Only a null lcDateFrom skips this line; an empty string still writes a line wrapped in
        // header codes.
        if (lcDateFrom != null)
        {
            WritetoFile(1, this.lcHeaderstart + lcDateFrom + this.lcHeaderend);
        }
        else
        {
        }

        if (ShowCondense)
            WritetoFile(1, this.lcCondensemode);

        // The block adds 6 to 8 lines to lnPlineno, with 8 when lcDateFrom is non-null and
        // ShowCondense is true, but lnExtraline always ends at 6.
        lnExtraline += 6;

        WritetoFile(1, new string('-', lnRepeatNoOfChracter != 156 ? lnRepeatNoOfChracter : 150));
        WritetoFile(1, lcDataHeading);
        WritetoFile(1, new string('-', lnRepeatNoOfChracter != 156 ? lnRepeatNoOfChracter : 150));

    }

    /// <summary>
    /// Closes a page. A non-empty lcPrintLine with ShowLine true writes a rule, the line, and a
    /// rule ending in character code 12, which is 3 counted lines; every other case writes only
    /// that last rule, 1 line. A null lcPrintLine does not equal string.Empty, so with ShowLine
    /// true it produces an empty line between the rules.
    /// </summary>
    public void GetPageBreak(string lcPrintLine, int lnRepeatNoOfChracter = 156, bool ShowLine = true)
    {
        if (lcPrintLine != string.Empty)
        {
            if (ShowLine)
            {
                WritetoFile(1, new string('-', lnRepeatNoOfChracter != 156 ? lnRepeatNoOfChracter : 150));
                WritetoFile(1, lcPrintLine);
            }
            // Character code 12 goes on the same line as the dashes, before the newline that
            // WriteLine adds.
            WritetoFile(1, new string('-', lnRepeatNoOfChracter != 156 ? lnRepeatNoOfChracter : 150) + Convert.ToChar(12));
        }
        else
            WritetoFile(1, new string('-', lnRepeatNoOfChracter != 156 ? lnRepeatNoOfChracter : 150) + Convert.ToChar(12));
    }

    /// <summary>
    /// Only lnNewLine 1 ends the line and advances lnPlineno; any other value writes without a
    /// newline and without counting, so the next call continues the same line.
    /// </summary>
    public void WritetoFile(int lnNewLine, string tcString)
    {
        if (lnNewLine == 1)
        {
            SW.WriteLine(tcString);
            this.lnPlineno++;

        }
        else
        {
            SW.Write(tcString);
        }
    }

    /// <summary>
    /// Words for the last two digits of i, using the ones table for 0 to 19 and the tens table
    /// indexed by the tens digit, whose entries 0 and 1 are empty; any i below 1 returns an empty
    /// string.
    /// </summary>
    public string GetDigitInWords(int i)
    {

        string tcnumber_words = "";
        string[] ones = {"", BLL.bllBase.NN(20549), BLL.bllBase.NN(20556), BLL.bllBase.NN(20563), BLL.bllBase.NN(20574), BLL.bllBase.NN(20583), BLL.bllBase.NN(20592), BLL.bllBase.NN(20599),
BLL.bllBase.NN(20610),BLL.bllBase.NN(20621),BLL.bllBase.NN(20630),BLL.bllBase.NN(20637),BLL.bllBase.NN(20650),
BLL.bllBase.NN(20663),BLL.bllBase.NN(20680),BLL.bllBase.NN(20697),BLL.bllBase.NN(20712),
BLL.bllBase.NN(20727),BLL.bllBase.NN(20746),BLL.bllBase.NN(20763)};

        string[] tens = { "", "", BLL.bllBase.NN(20780), BLL.bllBase.NN(20793), BLL.bllBase.NN(20806), BLL.bllBase.NN(20817), BLL.bllBase.NN(20828), BLL.bllBase.NN(20839),
BLL.bllBase.NN(20854),BLL.bllBase.NN(20867)};

        if (i < 1)
            return "";
        tcnumber_words = "";
        // Digits beyond the last two are dropped: 345 becomes 45, and 100 becomes 0, which yields
        // ones[0], the empty entry.
        if (i.ToString().Length > 2)
        {
            i = Convert.ToInt32(i.ToString().Substring(i.ToString().Length - 2, 2));
        }

        if (i < 20)
            tcnumber_words = ones[i];
        else
        {
            // For 20 to 99, such as 45, the result is tens[4], then a fixed joining text, then
            // ones[5]; for 40 the ones part is the empty ones[0], so the result ends with the
            // joining text.
            string str1 = i.ToString().Substring(0, 1);
            tcnumber_words = tens[Convert.ToInt32(str1)];
            string str2 = i.ToString().Substring(1, 1);
            tcnumber_words = tcnumber_words + BLL.bllBase.NN(2753) + ones[Convert.ToInt32(str2)];

        }

        return tcnumber_words;
    }



    /// <summary>
    /// Words the whole part of d by cutting it into fixed digit groups and wording each non-zero
    /// group with GetDigitInWords plus a suffix. It then adds the fractional digits and a closing
    /// text that is always appended.
    /// </summary>
    public string GetNoInWords(double d)
    {
        string words = "";

        string paise, cr, lakh, tha, hnd, tns, ons, dec;
        // The cast truncates toward zero, so 99.99 gives "99"; a whole part longer than 13 digits
        // keeps only its last 13.
        string numberstring = ((long)d).ToString();
        int Number;
        if (numberstring.Length > 13)
        {
            numberstring = numberstring.Substring(numberstring.Length - 13, 13);
        }
        // Padding to exactly 13 digits makes the fixed offsets work: 1234567 becomes
        // 0000001234567, giving cr 00, lakh 00, tha 00, hnd 12, tns 34, ons 5 and dec 67.
        if (numberstring.Length < 13) numberstring = numberstring.PadLeft(13, '0');
        cr = numberstring.Substring(0, 2);
        lakh = numberstring.Substring(2, 2);
        tha = numberstring.Substring(4, 2);
        hnd = numberstring.Substring(6, 2);
        tns = numberstring.Substring(8, 2);
        ons = numberstring.Substring(10, 1);
        dec = numberstring.Substring(11, 2);
        // In the first branch the fraction is the text after the first '.' in d.ToString(); for
        // example "12.5" gives "5" and "12.345" gives "345".
        if (d.ToString().Contains(BLL.bllBase.NN(20880)))
            paise = d.ToString().Substring(d.ToString().IndexOf('.') + 1);
        else
            paise = BLL.bllBase.NN(20883);

        // The fraction is cut to two digits by truncation, not rounding, so "345" becomes "34",
        // and a single digit is padded so "5" becomes "50".
        if (paise.Length > 2)
            paise = paise.Substring(0, 2);
        else if (paise.Length == 1)
            paise = paise.PadRight(2, '0');

        // A group is worded only when it is non-zero, and a value above 1 picks a different suffix
        // than exactly 1; zero groups add nothing.
        Number = Convert.ToInt16(cr);
        if (Number > 0)
            words += GetDigitInWords(Number) + (Number > 1 ? BLL.bllBase.NN(20903) : BLL.bllBase.NN(20886));

        Number = Convert.ToInt16(lakh);
        if (Number > 0)
            words += GetDigitInWords(Number) + (Number > 1 ? BLL.bllBase.NN(20935) : BLL.bllBase.NN(20922));

        Number = Convert.ToInt16(tha);
        if (Number > 0)
            words += GetDigitInWords(Number) + (Number > 1 ? BLL.bllBase.NN(20965) : BLL.bllBase.NN(20950));

        Number = Convert.ToInt16(hnd);
        if (Number > 0)
            words += GetDigitInWords(Number) + (Number > 1 ? BLL.bllBase.NN(20993) : BLL.bllBase.NN(20982));

        Number = Convert.ToInt16(tns);
        if (Number > 0)
            words += GetDigitInWords(Number) + (Number > 1 ? BLL.bllBase.NN(21027) : BLL.bllBase.NN(21006));

        Number = Convert.ToInt16(ons);
        if (Number > 0)
            words += GetDigitInWords(Number) + (Number > 1 ? BLL.bllBase.NN(21069) : BLL.bllBase.NN(21050));

        // dec gets no scale suffix, only the same joining text that GetDigitInWords places between
        // the tens and the ones.
        Number = Convert.ToInt16(dec);
        if (Number > 0)
            words += GetDigitInWords(Number) + BLL.bllBase.NN(2753);

        // Fraction words get their own leading and trailing text, and a zero fraction adds
        // nothing.
        Number = Convert.ToInt16(paise);
        if (Number > 0)
            words += BLL.bllBase.NN(21090) + GetDigitInWords(Number) + (Number > 0 ? BLL.bllBase.NN(21116) : BLL.bllBase.NN(21101));

        // Always appended, even when every group is zero, so for d = 0 the result is this text
        // alone.
        words += BLL.bllBase.NN(21133);

        return words;
    }
}
