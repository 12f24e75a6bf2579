/*
 * Describes one row of an NSDL demat tab in the same pattern as ModDematCDSLTab1. It derives from
 * ModelBase with itself as the type argument, and each property only stores and returns a private
 * field. Display attributes set captions for data-bound controls. NFLAG, CPREFIX, EXCHCODE,
 * GROUPCODE, NALLAN, errorflag and Flag set AutoGenerateField = false, so generated columns omit
 * them. NTOTENTRIES, declared among them, stays visible. Two flags coexist, NFLAG as double and
 * Flag as int, and nothing in the class links their values.
 */
using System;




using System.ComponentModel.DataAnnotations;



namespace Model

{
    /// <summary>
    /// No constructor or logic of its own. Instances start with null strings and zero numbers, and
    /// the setters accept any value.
    /// </summary>
    public class ModDematNSDLTab1 : ModelBase<ModDematNSDLTab1>

    {

        /// <summary>
        /// Named ISIN here while the CDSL models use ISINCODE, so code mapping between them must
        /// pair the two names explicitly.
        /// </summary>
        private string isin;



        /// <summary>

        /// Parameter

        /// </summary>

        [Display(Name = "ISIN Code")]

        public string ISIN

        {

            get { return isin; }

            set { isin = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string shortScrip;

        [Display(Name = "Scrip Name")]

        public string SHORTSCRIP

        {

            get { return shortScrip; }

            set { shortScrip = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string clientName;

        [Display(Name = "Client Name")]

        public string CLIENTNAME

        {

            get { return clientName; }

            set { clientName = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double transaction;

        [Display(Name = "Transaction")]

        public double TRANSACTION

        {

            get { return transaction; }

            set { transaction = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double subTrans;

        [Display(Name = "Sub Trans.")]

        public double SUBTRANS

        {

            get { return subTrans; }

            set { subTrans = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double recType;

        /// <summary>
        /// RECTYPE is a double, while DELTYPE further down is a string. Copying one into the other
        /// needs conversion.
        /// </summary>
        [Display(Name = "Rec. Type")]

        public double RECTYPE

        {

            get { return recType; }

            set { recType = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double chequeNo;

        /// <summary>
        /// Kept as double, so leading zeros do not survive. A cheque number written 000123 is
        /// stored and returned as 123.
        /// </summary>
        [Display(Name = "Cheque")]

        public double CHEQUENO

        {

            get { return chequeNo; }

            set { chequeNo = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double cheqSrlN;

        [Display(Name = "Cheque Serial No.")]

        public double CHEQ_SRL_N

        {

            get { return cheqSrlN; }

            set { cheqSrlN = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string settNo;

        /// <summary>
        /// The settlement is text here, while NALLAN below holds a settlement as double. Relating
        /// the two requires parsing.
        /// </summary>
        [Display(Name = "Settlement")]

        public string SETT_NO

        {

            get { return settNo; }

            set { settNo = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double mktType;

        [Display(Name = "Mkt. Type")]

        public double MKT_TYPE

        {

            get { return mktType; }

            set { mktType = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string recSettl;

        [Display(Name = "Rec. Settle")]

        public string REC_SETTL

        {

            get { return recSettl; }

            set { recSettl = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double recMktTp;

        [Display(Name = "Rec. Mkt. Typ")]

        public double REC_MKT_TP

        {

            get { return recMktTp; }

            set { recMktTp = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double recCliId;

        [Display(Name = "Rec. Cli. ID")]

        public double RECCLIID

        {

            get { return recCliId; }

            set { recCliId = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string othDpId;

        [Display(Name = "Oth. Dp ID")]

        public string OTHDPID

        {

            get { return othDpId; }

            set { othDpId = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double delQty;

        [Display(Name = "Del. Qty.")]

        public double DELQTY

        {

            get { return delQty; }

            set { delQty = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string iExecDate;

        /// <summary>
        /// Held as text, not DateTime, so no parsing or range check happens here. Sorting by this
        /// property orders characters, which matches date order only when the text uses a layout
        /// such as yyyyMMdd.
        /// </summary>
        [Display(Name = "Iexec. Date")]

        public string IEXECDATE

        {

            get { return iExecDate; }

            set { iExecDate = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string delType;

        [Display(Name = "Rec. Type")]

        public string DELTYPE

        {

            get { return delType; }

            set { delType = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string batchNum;

        [Display(Name = "Batch No.")]

        public string BATCHNUM

        {

            get { return batchNum; }

            set { batchNum = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nFlag;

        /// <summary>
        /// Hidden from generated columns but still settable. It is independent of Flag, and setting
        /// one leaves the other unchanged.
        /// </summary>
        [Display(Name = "Flag", AutoGenerateField = false)]

        public double NFLAG

        {

            get { return nFlag; }

            set { nFlag = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string cPrefix;

        [Display(Name = "Prifix", AutoGenerateField = false)]

        public string CPREFIX

        {

            get { return cPrefix; }

            set { cPrefix = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nTotEntries;

        /// <summary>
        /// The only property after NFLAG that keeps auto-generation on, so it shows as a column
        /// with this caption among otherwise hidden members.
        /// </summary>
        [Display(Name = "Tot. Entries")]

        public double NTOTENTRIES

        {

            get { return nTotEntries; }

            set { nTotEntries = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string exchCode;

        [Display(Name = "Exchange", AutoGenerateField = false)]

        public string EXCHCODE

        {

            get { return exchCode; }

            set { exchCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string groupCode;

        [Display(Name = "BookType", AutoGenerateField = false)]

        public string GROUPCODE

        {

            get { return groupCode; }

            set { groupCode = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private double nAllan;

        [Display(Name = "Settlement", AutoGenerateField = false)]

        public double NALLAN

        {

            get { return nAllan; }

            set { nAllan = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private string errorFlag;

        [Display(Name = "errorflag", AutoGenerateField = false)]

        public string errorflag

        {

            get { return errorFlag; }

            set { errorFlag = value; }

        }



        /// <summary>

        /// Parameter

        /// </summary>

        private int flag;

        /// <summary>
        /// Int, while NFLAG above is double. Each keeps whatever value was last assigned to it
        /// alone.
        /// </summary>
        [Display(Name = "Flag", AutoGenerateField = false)]

        public int Flag

        {

            get { return flag; }

            set { flag = value; }

        }

    }

}
