/*
 * Holds setup parameters as one mutable object that protobuf-net can serialize and a UI can bind
 * to. Each notifying property wraps a public backing field with the same name plus a leading
 * underscore. Its setter stores the value and then calls OnChanegd with the property name as a
 * string literal, which raises PropertyChanged when a handler is attached. Writing a backing field
 * directly changes the value without any notification. cFirmnumber and cFirmname are
 * auto-properties and raise nothing when set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Model
{
    /// <summary>
    /// AllPublic makes every public field and public property eligible for serialization, so each
    /// setting is exposed both as its underscore field and as its property. Tags are inferred from
    /// the member list rather than written out, so adding, renaming or removing a public member can
    /// shift tags and break data written earlier.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GetSetupParameters : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after a notifying setter stores its value; not raised for cFirmnumber, cFirmname
        /// or direct writes to underscore fields.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with this instance as sender and p as the property name, and does
        /// nothing when no handler is attached. p is not checked against real properties, so a
        /// mistyped literal in a setter sends a name that matches no property.
        /// </summary>
        private void OnChanegd(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        /// <summary>
        /// Public backing field; any code, protobuf-net included, can write it directly and so skip
        /// the notification raised by CBackupDrive.
        /// </summary>
        public string _CBackupDrive;      
        public string CBackupDrive
        {
            get 
            {
                return _CBackupDrive;
            }
            set
            {
                // The value is stored before OnChanegd runs, so a handler that reads CBackupDrive
                // during the event already sees the new value.
                _CBackupDrive = value;
                // The old value is not compared, so assigning the same string again still raises
                // PropertyChanged.
                OnChanegd("CBackupDrive");
            }
        }
        //CPathForCams
        public string _CPathForCams;
        /// <summary>
        /// Same pattern as CBackupDrive: store to _CPathForCams, then notify as "CPathForCams";
        /// null and empty strings are stored unchanged.
        /// </summary>
        public string CPathForCams
        {
            get
            {
                return _CPathForCams;
            }
            set
            {
                _CPathForCams = value;
                OnChanegd("CPathForCams");
            }
        }

        public string _CRunDate;
        /// <summary>
        /// Kept as a string, not a DateTime; nothing here parses or checks its format, so any text,
        /// null included, is accepted.
        /// </summary>
        public string CRunDate
        {
            get
            {
                return _CRunDate;
            }
            set
            {
                _CRunDate = value;
                OnChanegd("CRunDate");
            }
        }

        public string _CRunTime;
        /// <summary>
        /// Like CRunDate, an unchecked string; no link between the two is enforced.
        /// </summary>
        public string CRunTime
        {
            get
            {
                return _CRunTime;
            }
            set
            {
                _CRunTime = value;
                OnChanegd("CRunTime");
            }
        }

        public string _CHelpOn;
        /// <summary>
        /// Notifies under the literal "CHelpOn"; renaming the property without changing this
        /// literal would stop bound views from refreshing.
        /// </summary>
        public string CHelpOn
        {
            get
            {
                return _CHelpOn;
            }
            set
            {
                _CHelpOn = value;
                OnChanegd("CHelpOn");
            }
        }

        public string _CCity;
        /// <summary>
        /// Plain string setting with change notification; null is stored as given.
        /// </summary>
        public string CCity
        {
            get
            {
                return _CCity;
            }
            set
            {
                _CCity = value;
                OnChanegd("CCity");
            }
        }

        public string _CJurisdiction;
        /// <summary>
        /// Stored and announced like the other string settings, with no validation.
        /// </summary>
        public string CJurisdiction
        {
            get
            {
                return _CJurisdiction;
            }
            set
            {
                _CJurisdiction = value;
                OnChanegd("CJurisdiction");
            } 
        }

        public string _CContractBillHeader;
        /// <summary>
        /// Any text is accepted and kept exactly, with no trimming or length limit.
        /// </summary>
        public string CContractBillHeader
        {
            get
            {
                return _CContractBillHeader;
            }
            set
            {
                _CContractBillHeader = value;
                OnChanegd("CContractBillHeader");
            }
        }

        public string _CTradeTimePrint;
        /// <summary>
        /// Held as a string, so the class puts no format on the value.
        /// </summary>
        public string CTradeTimePrint
        {
            get
            {
                return _CTradeTimePrint;
            }
            set
            {
                _CTradeTimePrint = value;
                OnChanegd("CTradeTimePrint");
            }
        }

        public DateTime _DFinancialStartDate;
        /// <summary>
        /// Until assigned, this and the other DateTime settings hold default(DateTime), which is
        /// DateTime.MinValue, because the type is not nullable.
        /// </summary>
        public DateTime DFinancialStartDate
        {
            get
            {
                return _DFinancialStartDate;
            }
            set
            {
                _DFinancialStartDate = value;
                OnChanegd("DFinancialStartDate");
            }
        }

        public DateTime _DFinancialEndDate;
        /// <summary>
        /// Nothing ties this to DFinancialStartDate; an end earlier than the start is accepted, so
        /// callers must check the order themselves.
        /// </summary>
        public DateTime DFinancialEndDate
        {
            get
            {
                return _DFinancialEndDate;
            }
            set
            {
                _DFinancialEndDate = value;
                OnChanegd("DFinancialEndDate");
            }
        }

        public string _CPrt80132;
        /// <summary>
        /// The name is kept as it stands, and the notification literal "CPrt80132" must stay
        /// identical to it.
        /// </summary>
        public string CPrt80132
        {
            get
            {
                return _CPrt80132;
            }
            set
            {
                _CPrt80132 = value;
                OnChanegd("CPrt80132");
            }
        }

        public DateTime _DLDStartDate;
        /// <summary>
        /// DLDStartDate and DLDEndDate form another independent pair; setting one never adjusts or
        /// validates the other.
        /// </summary>
        public DateTime DLDStartDate
        {
            get
            {
                return _DLDStartDate;
            }
            set
            {
                _DLDStartDate = value;
                OnChanegd("DLDStartDate");
            }
        }

        public DateTime _DLDEndDate;
        /// <summary>
        /// Each assignment raises PropertyChanged for "DLDEndDate" only, never for DLDStartDate.
        /// </summary>
        public DateTime DLDEndDate
        {
            get
            {
                return _DLDEndDate;
            }
            set
            {
                _DLDEndDate = value;
                OnChanegd("DLDEndDate");
            }
        }

        public string _CDosPrintout;
        /// <summary>
        /// String setting; a repeated assignment of the same value notifies again.
        /// </summary>
        public string CDosPrintout
        {
            get
            {
                return _CDosPrintout;
            }
            set
            {
                _CDosPrintout = value;
                OnChanegd("CDosPrintout");
            }
        }

        public string _CFaYear;
        /// <summary>
        /// Held as text rather than a number or date, so no range is enforced.
        /// </summary>
        public string CFaYear
        {
            get
            {
                return _CFaYear;
            }
            set
            {
                _CFaYear = value;
                OnChanegd("CFaYear");
            }
        }

        public string _CPangir;
        /// <summary>
        /// Stored unchecked; an empty or null value is kept as is.
        /// </summary>
        public string CPangir
        {
            get
            {
                return _CPangir;
            }
            set
            {
                _CPangir = value;
                OnChanegd("CPangir");
            }
        }

        public string _CLastPage;
        /// <summary>
        /// String value with the standard store-then-notify setter.
        /// </summary>
        public string CLastPage
        {
            get
            {
                return _CLastPage;
            }
            set
            {
                _CLastPage = value;
                OnChanegd("CLastPage");
            }
        }

        /// <summary>
        /// CFinStatement1 to CFinStatement8 are separate properties rather than a collection, so
        /// code that handles all of them must name each one; numbers 6 to 8 are declared further
        /// down, after CNewVersion.
        /// </summary>
        public string _CFinStatement1;
        public string CFinStatement1
        {
            get
            {
                return _CFinStatement1;
            }
            set
            {
                _CFinStatement1 = value;
                OnChanegd("CFinStatement1");
            }
        }

        /// <summary>
        /// Second of the CFinStatement strings, notified as "CFinStatement2".
        /// </summary>
        public string _CFinStatement2;
        public string CFinStatement2
        {
            get
            {
                return _CFinStatement2;
            }
            set
            {
                _CFinStatement2 = value;
                OnChanegd("CFinStatement2");
            }
        }

        /// <summary>
        /// Third of the series; it is independent of the others.
        /// </summary>
        public string _CFinStatement3;
        public string CFinStatement3
        {
            get
            {
                return _CFinStatement3;
            }
            set
            {
                _CFinStatement3 = value;
                OnChanegd("CFinStatement3");
            }
        }

        /// <summary>
        /// Fourth of the series; a change here notifies only "CFinStatement4".
        /// </summary>
        public string _CFinStatement4;
        public string CFinStatement4
        {
            get
            {
                return _CFinStatement4;
            }
            set
            {
                _CFinStatement4 = value;
                OnChanegd("CFinStatement4");
            }
        }

        /// <summary>
        /// Fifth of the series; numbering resumes at CFinStatement6 below CNewVersion.
        /// </summary>
        public string _CFinStatement5;
        public string CFinStatement5
        {
            get
            {
                return _CFinStatement5;
            }
            set
            {
                _CFinStatement5 = value;
                OnChanegd("CFinStatement5");
            }
        }

        public string _CSpecial;
        /// <summary>
        /// Free-form string; the setter applies no rule to its content.
        /// </summary>
        public string CSpecial
        {
            get
            {
                return _CSpecial;
            }
            set
            {
                _CSpecial = value;
                OnChanegd("CSpecial");
            }
        }

        public string _CASPEmail;
        /// <summary>
        /// Any string is accepted; no address format is checked here.
        /// </summary>
        public string CASPEmail
        {
            get
            {
                return _CASPEmail;
            }
            set
            {
                _CASPEmail = value;
                OnChanegd("CASPEmail");
            }
        }

        public string _CNewVersion;
        /// <summary>
        /// Kept as a string, so comparing two values is plain text comparison, not numeric.
        /// </summary>
        public string CNewVersion
        {
            get
            {
                return _CNewVersion;
            }
            set
            {
                _CNewVersion = value;
                OnChanegd("CNewVersion");
            }
        }

        public string _CFinStatement6;
        /// <summary>
        /// Continues the CFinStatement series from CFinStatement5 above and notifies as
        /// "CFinStatement6".
        /// </summary>
        public string CFinStatement6
        {
            get
            {
                return _CFinStatement6;
            }
            set
            {
                _CFinStatement6 = value;
                OnChanegd("CFinStatement6");
            }
        }

        public string _CFinStatement7;
        /// <summary>
        /// Seventh of the series, with its own field and notification.
        /// </summary>
        public string CFinStatement7
        {
            get
            {
                return _CFinStatement7;
            }
            set
            {
                _CFinStatement7 = value;
                OnChanegd("CFinStatement7");
            }
        }

        public string _CFinStatement8;
        /// <summary>
        /// Last of the CFinStatement series.
        /// </summary>
        public string CFinStatement8
        {
            get
            {
                return _CFinStatement8;
            }
            set
            {
                _CFinStatement8 = value;
                OnChanegd("CFinStatement8");
            }
        }

        public string _CDMarkSame;
        /// <summary>
        /// String setting; nothing restricts it to particular values.
        /// </summary>
        public string CDMarkSame
        {
            get
            {
                return _CDMarkSame;
            }
            set
            {
                _CDMarkSame = value;
                OnChanegd("CDMarkSame");
            }
        }

        public string _CRoundOffNetAmount;
        /// <summary>
        /// Stored as a string, so any interpretation as yes/no or a number happens outside this
        /// class.
        /// </summary>
        public string CRoundOffNetAmount
        {
            get
            {
                return _CRoundOffNetAmount;
            }
            set
            {
                _CRoundOffNetAmount = value;
                OnChanegd("CRoundOffNetAmount");
            }
        }

        public string _CTurnOverBrokJV;
        /// <summary>
        /// Standard string setting with notification.
        /// </summary>
        public string CTurnOverBrokJV
        {
            get
            {
                return _CTurnOverBrokJV;
            }
            set
            {
                _CTurnOverBrokJV = value;
                OnChanegd("CTurnOverBrokJV");
            }
        }

        public string _CExcludeAuction;
        /// <summary>
        /// Stored as text; null and empty are both kept unchanged.
        /// </summary>
        public string CExcludeAuction
        {
            get
            {
                return _CExcludeAuction;
            }
            set
            {
                _CExcludeAuction = value;
                OnChanegd("CExcludeAuction");
            }
        }

        public string _CContractGenerationAttend;
        /// <summary>
        /// String setting notified under "CContractGenerationAttend".
        /// </summary>
        public string CContractGenerationAttend
        {
            get
            {
                return _CContractGenerationAttend;
            }
            set
            {
                _CContractGenerationAttend = value;
                OnChanegd("CContractGenerationAttend");
            }
        }

        public string _CHDFCepay;
        /// <summary>
        /// Stored as given; the literal "CHDFCepay" must keep matching the property name.
        /// </summary>
        public string CHDFCepay
        {
            get
            {
                return _CHDFCepay;
            }
            set
            {
                _CHDFCepay = value;
                OnChanegd("CHDFCepay");
            }
        }

        public string _CIgnoreProDR;
        /// <summary>
        /// String value with no validation or default.
        /// </summary>
        public string CIgnoreProDR
        {
            get
            {
                return _CIgnoreProDR;
            }
            set
            {
                _CIgnoreProDR = value;
                OnChanegd("CIgnoreProDR");
            }
        }

        public string _CMarginAcrossCompanies;
        /// <summary>
        /// Defaults to null until set, like every string setting here.
        /// </summary>
        public string CMarginAcrossCompanies
        {
            get
            {
                return _CMarginAcrossCompanies;
            }
            set
            {
                _CMarginAcrossCompanies = value;
                OnChanegd("CMarginAcrossCompanies");
            }
        }

        public string _CHyperThreadedMode;
        /// <summary>
        /// Held as a string; nothing here reads it or acts on it.
        /// </summary>
        public string CHyperThreadedMode
        {
            get
            {
                return _CHyperThreadedMode;
            }
            set
            {
                _CHyperThreadedMode = value;
                OnChanegd("CHyperThreadedMode");
            }
        }


        public string _CWebsite;
        /// <summary>
        /// Any text is stored; no URL format is enforced.
        /// </summary>
        public string CWebsite
        {
            get
            {
                return _CWebsite;
            }
            set
            {
                _CWebsite = value;
                OnChanegd("CWebsite");
            }
        }

        public string _CAllowSpecialJV;
        /// <summary>
        /// String setting with the usual store-then-notify order.
        /// </summary>
        public string CAllowSpecialJV
        {
            get
            {
                return _CAllowSpecialJV;
            }
            set
            {
                _CAllowSpecialJV = value;
                OnChanegd("CAllowSpecialJV");
            }
        }

        public string _CPoaStockAcrossCompanies;
        /// <summary>
        /// Stored unchecked and announced as "CPoaStockAcrossCompanies".
        /// </summary>
        public string CPoaStockAcrossCompanies
        {
            get
            {
                return _CPoaStockAcrossCompanies;
            }
            set
            {
                _CPoaStockAcrossCompanies = value;
                OnChanegd("CPoaStockAcrossCompanies");
            }
        }

        public string _CPartnerShipFirm;
        /// <summary>
        /// String value; a repeated identical assignment still notifies.
        /// </summary>
        public string CPartnerShipFirm
        {
            get
            {
                return _CPartnerShipFirm;
            }
            set
            {
                _CPartnerShipFirm = value;
                OnChanegd("CPartnerShipFirm");
            }
        }

        public string _CLDCdslBackOffice;
        /// <summary>
        /// CLDCdslBackOffice and CLDNsdlBackOffice are separate strings that do not affect each
        /// other.
        /// </summary>
        public string CLDCdslBackOffice
        {
            get
            {
                return _CLDCdslBackOffice;
            }
            set
            {
                _CLDCdslBackOffice = value;
                OnChanegd("CLDCdslBackOffice");
            }
        }

        public string _CLDNsdlBackOffice;
        /// <summary>
        /// Second of the pair; it notifies only under its own name.
        /// </summary>
        public string CLDNsdlBackOffice
        {
            get
            {
                return _CLDNsdlBackOffice;
            }
            set
            {
                _CLDNsdlBackOffice = value;
                OnChanegd("CLDNsdlBackOffice");
            }
        }

        public string _CBillAbove10000;
        /// <summary>
        /// A string, not a number, despite the digits in its name; no numeric check is made.
        /// </summary>
        public string CBillAbove10000
        {
            get
            {
                return _CBillAbove10000;
            }
            set
            {
                _CBillAbove10000 = value;
                OnChanegd("CBillAbove10000");
            }
        }

        public string _CDemStatement1;
        /// <summary>
        /// CDemStatement1 to CDemStatement4 form another fixed set of separate string properties,
        /// each with its own notification.
        /// </summary>
        public string CDemStatement1
        {
            get
            {
                return _CDemStatement1;
            }
            set
            {
                _CDemStatement1 = value;
                OnChanegd("CDemStatement1");
            }
        }

        public string _CDemStatement2;
        /// <summary>
        /// Second of the CDemStatement set.
        /// </summary>
        public string CDemStatement2
        {
            get
            {
                return _CDemStatement2;
            }
            set
            {
                _CDemStatement2 = value;
                OnChanegd("CDemStatement2");
            }
        }

        public string _CDemStatement3;
        /// <summary>
        /// Third of the CDemStatement set.
        /// </summary>
        public string CDemStatement3
        {
            get
            {
                return _CDemStatement3;
            }
            set
            {
                _CDemStatement3 = value;
                OnChanegd("CDemStatement3");
            }
        }

        public string _CDemStatement4;
        /// <summary>
        /// Last of the CDemStatement set.
        /// </summary>
        public string CDemStatement4
        {
            get
            {
                return _CDemStatement4;
            }
            set
            {
                _CDemStatement4 = value;
                OnChanegd("CDemStatement4");
            }
        }

        public string _CProductSeperateBrokerage;
        /// <summary>
        /// The name is kept as spelled, and the literal "CProductSeperateBrokerage" must match it
        /// exactly.
        /// </summary>
        public string CProductSeperateBrokerage
        {
            get
            {
                return _CProductSeperateBrokerage;
            }
            set
            {
                _CProductSeperateBrokerage = value;
                OnChanegd("CProductSeperateBrokerage");
            }
        }

        public double _NNbfcNetWorth;
        /// <summary>
        /// Double that starts at 0 and accepts any value, negatives and NaN included, since the
        /// setter checks no range.
        /// </summary>
        public double NNbfcNetWorth
        {
            get
            {
                return _NNbfcNetWorth;
            }
            set
            {
                _NNbfcNetWorth = value;
                OnChanegd("NNbfcNetWorth");
            }
        }

        public int _NNbfcClientLimit;
        /// <summary>
        /// Int defaulting to 0; stored without bounds checking.
        /// </summary>
        public int NNbfcClientLimit
        {
            get
            {
                return _NNbfcClientLimit;
            }
            set
            {
                _NNbfcClientLimit = value;
                OnChanegd("NNbfcClientLimit");
            }
        }

        public long _NNbfcMinimumBalance;
        /// <summary>
        /// Held as a long, so values beyond the int range fit; defaults to 0.
        /// </summary>
        public long NNbfcMinimumBalance
        {
            get
            {
                return _NNbfcMinimumBalance;
            }
            set
            {
                _NNbfcMinimumBalance = value;
                OnChanegd("NNbfcMinimumBalance");
            }
        }

        public long _NNbfcBreakupValue;
        /// <summary>
        /// Another long that starts at 0 and is stored without validation.
        /// </summary>
        public long NNbfcBreakupValue
        {
            get
            {
                return _NNbfcBreakupValue;
            }
            set
            {
                _NNbfcBreakupValue = value;
                OnChanegd("NNbfcBreakupValue");
            }
        }

        public string _CNFDStartTime;
        /// <summary>
        /// Held as a string with no format check, so nothing ensures a start comes before
        /// CNFDEndTime.
        /// </summary>
        public string CNFDStartTime
        {
            get
            {
                return _CNFDStartTime;
            }
            set
            {
                _CNFDStartTime = value;
                OnChanegd("CNFDStartTime");
            }
        }

        public string _CNFDEndTime;
        /// <summary>
        /// Independent of CNFDStartTime; setting it notifies only "CNFDEndTime".
        /// </summary>
        public string CNFDEndTime
        {
            get
            {
                return _CNFDEndTime;
            }
            set
            {
                _CNFDEndTime = value;
                OnChanegd("CNFDEndTime");
            }
        }

        public DateTime _DGlobalStartDate;
        /// <summary>
        /// A third start/end pair of DateTime values; as with the financial and DLD pairs, no order
        /// between DGlobalStartDate and DGlobalEndDate is enforced.
        /// </summary>
        public DateTime DGlobalStartDate
        {
            get
            {
                return _DGlobalStartDate;
            }
            set
            {
                _DGlobalStartDate = value;
                OnChanegd("DGlobalStartDate");
            }
        }

        public DateTime _DGlobalEndDate;
        /// <summary>
        /// DateTime.MinValue until assigned; any DateTime is accepted.
        /// </summary>
        public DateTime DGlobalEndDate
        {
            get
            {
                return _DGlobalEndDate;
            }
            set
            {
                _DGlobalEndDate = value;
                OnChanegd("DGlobalEndDate");
            }
        }

        public string _CAsianSegmentAccount;
        /// <summary>
        /// One of three segment account strings, with CAsianFOSegmentAccount and
        /// CAsianCurSegmentAccount declared below.
        /// </summary>
        public string CAsianSegmentAccount
        {
            get
            {
                return _CAsianSegmentAccount;
            }
            set
            {
                _CAsianSegmentAccount = value;
                OnChanegd("CAsianSegmentAccount");
            }
        }

        public string _CChangeMasterAcctPosting;
        /// <summary>
        /// String setting; the class gives no meaning to its values.
        /// </summary>
        public string CChangeMasterAcctPosting
        {
            get
            {
                return _CChangeMasterAcctPosting;
            }
            set
            {
                _CChangeMasterAcctPosting = value;
                OnChanegd("CChangeMasterAcctPosting");
            }
        }

        public string _CMaintainScripwiseCharges;
        /// <summary>
        /// Stored as text with change notification.
        /// </summary>
        public string CMaintainScripwiseCharges
        {
            get
            {
                return _CMaintainScripwiseCharges;
            }
            set
            {
                _CMaintainScripwiseCharges = value;
                OnChanegd("CMaintainScripwiseCharges");
            }
        }

        public string _CEmailId;
        /// <summary>
        /// Any string is stored; no email format is checked.
        /// </summary>
        public string CEmailId
        {
            get
            {
                return _CEmailId;
            }
            set
            {
                _CEmailId = value;
                OnChanegd("CEmailId");
            }
        }

        public string _CInstitutionBrokerCode;
        /// <summary>
        /// String value, null until set.
        /// </summary>
        public string CInstitutionBrokerCode
        {
            get
            {
                return _CInstitutionBrokerCode;
            }
            set
            {
                _CInstitutionBrokerCode = value;
                OnChanegd("CInstitutionBrokerCode");
            }
        }

        public string _CSTPPathForFT;
        /// <summary>
        /// CSTPPathForFT, CSTPPathForNsdl and CStpPathForNseIT are plain strings; no path is
        /// checked for existence or format here.
        /// </summary>
        public string CSTPPathForFT
        {
            get
            {
                return _CSTPPathForFT;
            }
            set
            {
                _CSTPPathForFT = value;
                OnChanegd("CSTPPathForFT");
            }
        }

        public string _CSTPPathForNsdl;
        /// <summary>
        /// Second of the three path strings, notified as "CSTPPathForNsdl".
        /// </summary>
        public string CSTPPathForNsdl
        {
            get
            {
                return _CSTPPathForNsdl;
            }
            set
            {
                _CSTPPathForNsdl = value;
                OnChanegd("CSTPPathForNsdl");
            }
        }

        public string _CStpPathForNseIT;
        /// <summary>
        /// Its casing differs from the two paths above, and the notification literal follows that
        /// casing, so both must change together.
        /// </summary>
        public string CStpPathForNseIT
        {
            get
            {
                return _CStpPathForNseIT;
            }
            set
            {
                _CStpPathForNseIT = value;
                OnChanegd("CStpPathForNseIT");
            }
        }

        public string _CCountryNname;
        /// <summary>
        /// The doubled n is part of both the property name and its literal, so correcting one
        /// without the other breaks notification.
        /// </summary>
        public string CCountryNname
        {
            get
            {
                return _CCountryNname;
            }
            set
            {
                _CCountryNname = value;
                OnChanegd("CCountryNname");
            }
        }

        public int _NAllowMultiLogin;
        /// <summary>
        /// An int rather than a bool: any integer is stored and 0 holds until set, and this class
        /// gives no meaning to particular values.
        /// </summary>
        public int NAllowMultiLogin
        {
            get
            {
                return _NAllowMultiLogin;
            }
            set
            {
                _NAllowMultiLogin = value;
                OnChanegd("NAllowMultiLogin");
            }
        }

        public int _NAllowSingleSession;
        /// <summary>
        /// Same int form as NAllowMultiLogin; the setters keep no consistency between these
        /// settings.
        /// </summary>
        public int NAllowSingleSession
        {
            get
            {
                return _NAllowSingleSession;
            }
            set
            {
                _NAllowSingleSession = value;
                OnChanegd("NAllowSingleSession");
            }
        }

        public int _NAllowSingleSignOn;
        /// <summary>
        /// Independent int; setting it does not touch NAllowMultiLogin or NAllowSingleSession.
        /// </summary>
        public int NAllowSingleSignOn
        {
            get
            {
                return _NAllowSingleSignOn;
            }
            set
            {
                _NAllowSingleSignOn = value;
                OnChanegd("NAllowSingleSignOn");
            }
        }

        public int _NSMSProvider;
        /// <summary>
        /// Int with default 0; any number is stored as given.
        /// </summary>
        public int NSMSProvider
        {
            get
            {
                return _NSMSProvider;
            }
            set
            {
                _NSMSProvider = value;
                OnChanegd("NSMSProvider");
            }
        }

        public string _CAsianFOSegmentAccount;
        /// <summary>
        /// Works like CAsianSegmentAccount, with its own field and notification.
        /// </summary>
        public string CAsianFOSegmentAccount
        {
            get
            {
                return _CAsianFOSegmentAccount;
            }
            set
            {
                _CAsianFOSegmentAccount = value;
                OnChanegd("CAsianFOSegmentAccount");
            }
        }

        public string _CAsianCurSegmentAccount;
        /// <summary>
        /// Third segment account string; each of the three is set on its own.
        /// </summary>
        public string CAsianCurSegmentAccount
        {
            get
            {
                return _CAsianCurSegmentAccount;
            }
            set
            {
                _CAsianCurSegmentAccount = value;
                OnChanegd("CAsianCurSegmentAccount");
            }
        }

        public string _CKraCompanyCode;
        /// <summary>
        /// String code stored unchecked; CNsdlKRACompanyCode and CDotExKRACompanyCode below are
        /// separate values.
        /// </summary>
        public string CKraCompanyCode
        {
            get
            {
                return _CKraCompanyCode;
            }
            set
            {
                _CKraCompanyCode = value;
                OnChanegd("CKraCompanyCode");
            }
        }

        public string _CMarStatement1;
        /// <summary>
        /// CMarStatement1 to CMarStatement5 are five independent strings; a change to one raises
        /// PropertyChanged for that one only.
        /// </summary>
        public string CMarStatement1
        {
            get
            {
                return _CMarStatement1;
            }
            set
            {
                _CMarStatement1 = value;
                OnChanegd("CMarStatement1");
            }
        }

        public string _CMarStatement2;
        /// <summary>
        /// Second of the CMarStatement set.
        /// </summary>
        public string CMarStatement2
        {
            get
            {
                return _CMarStatement2;
            }
            set
            {
                _CMarStatement2 = value;
                OnChanegd("CMarStatement2");
            }
        }

        public string _CMarStatement3;
        /// <summary>
        /// Third of the CMarStatement set.
        /// </summary>
        public string CMarStatement3
        {
            get
            {
                return _CMarStatement3;
            }
            set
            {
                _CMarStatement3 = value;
                OnChanegd("CMarStatement3");
            }
        }

        public string _CMarStatement4;
        /// <summary>
        /// Fourth of the CMarStatement set.
        /// </summary>
        public string CMarStatement4
        {
            get
            {
                return _CMarStatement4;
            }
            set
            {
                _CMarStatement4 = value;
                OnChanegd("CMarStatement4");
            }
        }

        public string _CMarStatement5;
        /// <summary>
        /// Last of the CMarStatement set.
        /// </summary>
        public string CMarStatement5
        {
            get
            {
                return _CMarStatement5;
            }
            set
            {
                _CMarStatement5 = value;
                OnChanegd("CMarStatement5");
            }
        }

        public string _COmgeoBrokerAcronym;
        /// <summary>
        /// String setting, null until set.
        /// </summary>
        public string COmgeoBrokerAcronym
        {
            get
            {
                return _COmgeoBrokerAcronym;
            }
            set
            {
                _COmgeoBrokerAcronym = value;
                OnChanegd("COmgeoBrokerAcronym");
            }
        }

        public string _CSTPPathForDerFT;
        /// <summary>
        /// The three CSTPPathForDer strings mirror the path trio above, each with its own field and
        /// notification.
        /// </summary>
        public string CSTPPathForDerFT
        {
            get
            {
                return _CSTPPathForDerFT;
            }
            set
            {
                _CSTPPathForDerFT = value;
                OnChanegd("CSTPPathForDerFT");
            }
        }

        public string _CSTPPathForDerNsdl;
        /// <summary>
        /// Stored as given; no link to CSTPPathForNsdl is enforced.
        /// </summary>
        public string CSTPPathForDerNsdl
        {
            get
            {
                return _CSTPPathForDerNsdl;
            }
            set
            {
                _CSTPPathForDerNsdl = value;
                OnChanegd("CSTPPathForDerNsdl");
            }
        }

        public string _CSTPPathForDerNseIT;
        /// <summary>
        /// Uses upper-case "NseIT" in its name and literal, unlike CStpPathForNseIT.
        /// </summary>
        public string CSTPPathForDerNseIT
        {
            get
            {
                return _CSTPPathForDerNseIT;
            }
            set
            {
                _CSTPPathForDerNseIT = value;
                OnChanegd("CSTPPathForDerNseIT");
            }
        }

        public string _CSTPPathForOmgeoCash;
        /// <summary>
        /// CSTPPathForOmgeoCash and CSTPPathForOmgeoDer are two more unchecked path strings.
        /// </summary>
        public string CSTPPathForOmgeoCash
        {
            get
            {
                return _CSTPPathForOmgeoCash;
            }
            set
            {
                _CSTPPathForOmgeoCash = value;
                OnChanegd("CSTPPathForOmgeoCash");
            }
        }

        public string _CSTPPathForOmgeoDer;
        /// <summary>
        /// Second of the pair, notified as "CSTPPathForOmgeoDer".
        /// </summary>
        public string CSTPPathForOmgeoDer
        {
            get
            {
                return _CSTPPathForOmgeoDer;
            }
            set
            {
                _CSTPPathForOmgeoDer = value;
                OnChanegd("CSTPPathForOmgeoDer");
            }
        }

        public string _COmgeoMachineID;
        /// <summary>
        /// Any string is accepted as the ID; nothing checks it against the machine.
        /// </summary>
        public string COmgeoMachineID
        {
            get
            {
                return _COmgeoMachineID;
            }
            set
            {
                _COmgeoMachineID = value;
                OnChanegd("COmgeoMachineID");
            }
        }

        public string _CNsdlKRACompanyCode;
        /// <summary>
        /// Separate from CKraCompanyCode; setting it leaves that value untouched.
        /// </summary>
        public string CNsdlKRACompanyCode
        {
            get
            {
                return _CNsdlKRACompanyCode;
            }
            set
            {
                _CNsdlKRACompanyCode = value;
                OnChanegd("CNsdlKRACompanyCode");
            }
        }

        public string _CDotExKRACompanyCode;
        /// <summary>
        /// Third company code string, stored and announced on its own.
        /// </summary>
        public string CDotExKRACompanyCode
        {
            get
            {
                return _CDotExKRACompanyCode;
            }
            set
            {
                _CDotExKRACompanyCode = value;
                OnChanegd("CDotExKRACompanyCode");
            }
        }

        public string _CChargeCode;
        /// <summary>
        /// String code with the standard setter.
        /// </summary>
        public string CChargeCode
        {
            get
            {
                return _CChargeCode;
            }
            set
            {
                _CChargeCode = value;
                OnChanegd("CChargeCode");
            }
        }

        public string _CExtracChgDescription;
        /// <summary>
        /// The name is kept as spelled, and its literal must match it exactly.
        /// </summary>
        public string CExtracChgDescription
        {
            get
            {
                return _CExtracChgDescription;
            }
            set
            {
                _CExtracChgDescription = value;
                OnChanegd("CExtracChgDescription");
            }
        }

        public string _Ccinnumber;
        /// <summary>
        /// Mixed-case name; the literal "Ccinnumber" follows the same casing.
        /// </summary>
        public string Ccinnumber
        {
            get
            {
                return _Ccinnumber;
            }
            set
            {
                _Ccinnumber = value;
                OnChanegd("Ccinnumber");
            }
        }

        public string _CDelRequestEndTime;
        /// <summary>
        /// A time held as an unchecked string, like CRunTime.
        /// </summary>
        public string CDelRequestEndTime
        {
            get
            {
                return _CDelRequestEndTime;
            }
            set
            {
                _CDelRequestEndTime = value;
                OnChanegd("CDelRequestEndTime");
            }
        }

        public string _CChequePath;
        /// <summary>
        /// CChequePath, CNeftPath and CTransferPath are three unchecked path strings.
        /// </summary>
        public string CChequePath
        {
            get
            {
                return _CChequePath;
            }
            set
            {
                _CChequePath = value;
                OnChanegd("CChequePath");
            }
        }

        public string _CNeftPath;
        /// <summary>
        /// Second of the three; it notifies only for itself.
        /// </summary>
        public string CNeftPath
        {
            get
            {
                return _CNeftPath;
            }
            set
            {
                _CNeftPath = value;
                OnChanegd("CNeftPath");
            }
        }

        public string _CTransferPath;
        /// <summary>
        /// Last of the three path strings.
        /// </summary>
        public string CTransferPath
        {
            get
            {
                return _CTransferPath;
            }
            set
            {
                _CTransferPath = value;
                OnChanegd("CTransferPath");
            }
        }

        /// <summary>
        /// An auto-property with a hidden backing field, so unlike the settings above, setting it
        /// raises no PropertyChanged and bound views do not refresh.
        /// </summary>
        public string cFirmnumber { get; set; }

        /// <summary>
        /// Also an auto-property without notification; as a public property it is still taken up by
        /// protobuf-net's implicit inference.
        /// </summary>
        public string cFirmname { get; set; }
        /// <summary>
        /// From here the names start with lower-case c, and each notification literal uses the same
        /// casing, such as "cFicode".
        /// </summary>
        public string _cFicode;
        public string cFicode
        {
            get
            {
                return _cFicode;
            }
            set
            {
                _cFicode = value;
                OnChanegd("cFicode");
            }
        }
        /// <summary>
        /// String setting with notification under "cRegioncode".
        /// </summary>
        public string _cRegioncode;
        public string cRegioncode
        {
            get
            {
                return _cRegioncode;
            }
            set
            {
                _cRegioncode = value;
                OnChanegd("cRegioncode");
            }
        }
        /// <summary>
        /// Stored as given; null is kept.
        /// </summary>
        public string _cBranchcode;
        public string cBranchcode
        {
            get
            {
                return _cBranchcode;
            }
            set
            {
                _cBranchcode = value;
                OnChanegd("cBranchcode");
            }
        }
        /// <summary>
        /// Name kept as it stands; the literal must stay identical.
        /// </summary>
        public string _cIpvorgcode;
        public string cIpvorgcode
        {
            get
            {
                return _cIpvorgcode;
            }
            set
            {
                _cIpvorgcode = value;
                OnChanegd("cIpvorgcode");
            }
        }
        /// <summary>
        /// String setting, the last of the lower-case group.
        /// </summary>
        public string _cEmpCode;
        public string cEmpCode
        {
            get
            {
                return _cEmpCode;
            }
            set
            {
                _cEmpCode = value;
                OnChanegd("cEmpCode");
            }
        }

        public double _NSEBIMTFNETWORTH;
        /// <summary>
        /// Double defaulting to 0, notified under the upper-case literal "NSEBIMTFNETWORTH".
        /// </summary>
        public double NSEBIMTFNETWORTH
        {
            get
            {
                return _NSEBIMTFNETWORTH;
            }
            set
            {
                _NSEBIMTFNETWORTH = value;
                OnChanegd("NSEBIMTFNETWORTH");
            }
        }

        public string _CIGNOREPANVERIFICATION;
        /// <summary>
        /// Last notifying setting; its upper-case name and literal must keep matching exactly.
        /// </summary>
        public string CIGNOREPANVERIFICATION
        {
            get
            {
                return _CIGNOREPANVERIFICATION;
            }
            set
            {
                _CIGNOREPANVERIFICATION = value;
                OnChanegd("CIGNOREPANVERIFICATION");
            }
        }
    }
}
