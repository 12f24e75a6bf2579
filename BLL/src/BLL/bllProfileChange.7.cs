/*
 * Maps database rows into profile-change model objects, and runs downloaded response files through
 * file readers and callback helpers. Each single-object Bind method reads only the first row of a
 * DataTable. Optional columns the table lacks get a default, and caller-supplied read-only flags
 * are copied onto the result. The ValidateDownloadedFile methods take each supplied path in turn:
 * they parse the file into a modNomineeEntities, pass its header and detail lists to a callback
 * helper, and gather every returned error into one list. The Upload methods in bllInterface read a
 * file, validate it, apply activation or status changes, and report the outcome as a numeric
 * status string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using Model;

namespace BLL
{
    public partial class bllProfileChange
    {
        /// <summary>
        /// Builds the nominee guardian block from the table's first row. The name, PAN, birth date,
        /// three address lines, country, state, city, pin code, phone, fax, mobile and UID columns
        /// are read without a Columns.Contains check, so a table missing any of them makes the
        /// DataRow indexer throw an ArgumentException. Relation, prefix, VID, share percentage and
        /// email are optional and become "" when absent. A stored pin code that converts to 0 is
        /// replaced by Pin: with Pin = 123456, a 0 in the row gives 123456, while 654321 in the row
        /// stays 654321. UID uses the same fallback, so any nonzero stored UID wins over the
        /// parameter.
        /// </summary>
        public modProfileNominationGuardian BindNomineeGours(DataTable dt, int? Pin,bool CheckRead,int? UID)
        {
            // Select is deferred, so FirstOrDefault projects only the first row and later rows are
            // never read. An empty table yields the type's default (null for a class), so
            // CheckRead never reaches the caller in that case.
            return dt.AsEnumerable().Select<DataRow, modProfileNominationGuardian>(n => new modProfileNominationGuardian
            {
                NomineeGuardianChange = false,
                NomineeGuardianName = bllBase.String(n["NomineeGuardianName"]),
                NomineeGuardianPan = bllBase.String(n["NomineeGuardianPan"]),
                NomineeGuardianBirthDate = bllBase.DateTime(n["NomineeGuardianBirthDate"]),
                NomineeGuardianAddress1 = bllBase.String(n["NomineeGuardianAddress1"]),
                NomineeGuardianAddress2 = bllBase.String(n["NomineeGuardianAddress2"]),
                NomineeGuardianAddress3 = bllBase.String(n["NomineeGuardianAddress3"]),
                NomineeGuardianCountry = bllBase.String(n["NomineeGuardianCountry"]),
                NomineeGuardianState = bllBase.String(n["NomineeGuardianState"]),
                NomineeGuardianCity = bllBase.String(n["NomineeGuardianCity"]),
                NomineeGuardianPinCode = bllBase.Int32(n["NomineeGuardianPinCode"]) == 0 ? Pin : bllBase.Int32(n["NomineeGuardianPinCode"]),
                NomineeGuardianResi = bllBase.String(n["NomineeGuardianResi"]),
                NomineeGuardianFax = bllBase.String(n["NomineeGuardianFax"]),
                NomineeGuardianMobile = bllBase.String(n["NomineeGuardianMobile"]),
                NomineeGuardianRelation = dt.Columns.Contains("NomineeGuardianRelation") ? bllBase.String(n["NomineeGuardianRelation"]) : "",
                IsReadOnly = CheckRead,
                NomineeGuardianPrefix = dt.Columns.Contains("NomineeGuardianPrefix") ? bllBase.String(n["NomineeGuardianPrefix"]) : "",
                NomineeGuardianUID = bllBase.Int32(n["NomineeGuardianUID"]) != 0 ? bllBase.Int32(n["NomineeGuardianUID"]) : UID,
                NomineeGuardianVID = dt.Columns.Contains("NomineeGuardianVID") ? bllBase.String(n["NomineeGuardianVID"]) : "",
                NomineeGuardianSharePer = dt.Columns.Contains("NomineeGuardianSharePer") ? bllBase.String(n["NomineeGuardianSharePer"]) : "",
                primaryEmail = dt.Columns.Contains("NomineeGuardianEmail") ? bllBase.String(n["NomineeGuardianEmail"]) : ""
            }).FirstOrDefault();
        }
        /// <summary>
        /// Builds the depository nominee block from the first row. Only the NomineeDpPinCode and
        /// NomineeDpUID columns are read unconditionally, so the table must carry at least those
        /// two. Every other column is optional: strings fall back to "", NomineeDpMinor falls back
        /// to 0 and the nominee date falls back to the caller's Dt. A zero pin code or zero UID
        /// falls back to Pin or UID, as in the guardian mapping. The primary email is always set to
        /// an empty string rather than read from the row, and IsReadOnly ends up equal to
        /// CheckRead.
        /// </summary>
        public modProfileNominationDpChange BindNomineeDpChange(DataTable dt, int? Pin, int? UID, DateTime Dt,bool CheckRead)
        {
            // Only the first row is projected. When the table has no rows the result is the
            // default value, so callers must handle a missing object instead of an object with
            // defaults.
            return dt.AsEnumerable().Select<DataRow, modProfileNominationDpChange>(n => new modProfileNominationDpChange
            {
                NomineeDpChange = false,
                NomineeDpName = dt.Columns.Contains("NomineeDpName") ? bllBase.String(n["NomineeDpName"]) : "",
                NomineeDpRelationShip = dt.Columns.Contains("NomineeDpRelationShip") ? bllBase.String(n["NomineeDpRelationShip"]) : "",
                NomineeDpPan = dt.Columns.Contains("NomineeDpName") ? bllBase.String(n["NomineeDpPan"]) : "",
                NomineeDpDate = dt.Columns.Contains("NomineeDpDate") ? bllBase.DateTime(n["NomineeDpDate"]) : Dt,
                NomineeDpAddress1 = dt.Columns.Contains("NomineeDpAddress1") ? bllBase.String(n["NomineeDpAddress1"]) : "",
                NomineeDpAddress2 = dt.Columns.Contains("NomineeDpAddress2") ? bllBase.String(n["NomineeDpAddress2"]) : "",
                NomineeDpAddress3 = dt.Columns.Contains("NomineeDpAddress3") ? bllBase.String(n["NomineeDpAddress3"]) : "",
                NomineeDpCountry = dt.Columns.Contains("NomineeDpCountry") ? bllBase.String(n["NomineeDpCountry"]) : "",
                NomineeDpState = dt.Columns.Contains("NomineeDpState") ? bllBase.String(n["NomineeDpState"]) : "",
                NomineeDpCity = dt.Columns.Contains("NomineeDpCity") ? bllBase.String(n["NomineeDpCity"]) : "",
                NomineeDpPinCode = bllBase.Int32(n["NomineeDpPinCode"]) != 0 ? bllBase.Int32(n["NomineeDpPinCode"]) : Pin,
                NomineeDpResi = dt.Columns.Contains("NomineeDpResi") ? bllBase.String(n["NomineeDpResi"]) : "",
                NomineeDpFax = dt.Columns.Contains("NomineeDpFax") ? bllBase.String(n["NomineeDpFax"]) : "",
                NomineeDpMobile = dt.Columns.Contains("NomineeDpMobile") ? bllBase.String(n["NomineeDpMobile"]) : "",
                NomineeDpMinor = dt.Columns.Contains("NomineeDpMinor") ? bllBase.Int32(n["NomineeDpMinor"]) : 0,
                NomineeDpPrimaryEmail = string.Empty,
                IsReadOnly = dt.Rows.Count.Equals(0) ? CheckRead : CheckRead,
                NomineeDpPrefix = dt.Columns.Contains("NomineeDpPrefix") ? bllBase.String(n["NomineeDpPrefix"]) : "",
                NomineeDpUID = bllBase.Int32(n["NomineeDpUID"]) != 0 ? bllBase.Int32(n["NomineeDpUID"]) : UID,
                NomineeDpVID = dt.Columns.Contains("NomineeDpVID") ? bllBase.String(n["NomineeDpVID"]) : "",
                NomineeDpSharePer = dt.Columns.Contains("NomineeDpSharePer") ? bllBase.String(n["NomineeDpSharePer"]) : ""
            }).FirstOrDefault();
        }
        /// <summary>
        /// Builds the depository guardian block from the first row. NomineeDpGuardianPinCode and
        /// NomineeDpGuardianUID are the only columns read without a presence check. Both fall back
        /// to the Pin and UID arguments when their stored value converts to 0. A missing birth date
        /// column yields the caller's Dt, and every other absent column yields "".
        /// NomineeDpPrimaryEmail is read from its own column here and left empty when that column
        /// is absent.
        /// </summary>
        public modProfileNominationDpGuardian BindDpGuardianNominee(DataTable dt, int? Pin, int? UID, DateTime Dt, bool CheckRead)
        {
            // An empty table gives the default value rather than a guardian object carrying
            // CheckRead.
            return dt.AsEnumerable().Select<DataRow, modProfileNominationDpGuardian>(n => new modProfileNominationDpGuardian
            {
                NomineeDpGuardianChange = false,
                NomineeDpGuardianName = dt.Columns.Contains("NomineeDpGuardianName") ? bllBase.String(n["NomineeDpGuardianName"]) : "",
                NomineeDpGuardianPan = dt.Columns.Contains("NomineeDpGuardianPan") ? bllBase.String(n["NomineeDpGuardianPan"]) : "",
                NomineeDpGuardianBirthDate = dt.Columns.Contains("NomineeDpGuardianBirthDate") ? bllBase.DateTime(n["NomineeDpGuardianBirthDate"]) : Dt,
                NomineeDpGuardianAddress1 = dt.Columns.Contains("NomineeDpGuardianAddress1") ? bllBase.String(n["NomineeDpGuardianAddress1"]) : "",
                NomineeDpGuardianAddress2 = dt.Columns.Contains("NomineeDpGuardianAddress2") ? bllBase.String(n["NomineeDpGuardianAddress2"]) : "",
                NomineeDpGuardianAddress3 = dt.Columns.Contains("NomineeDpGuardianAddress3") ? bllBase.String(n["NomineeDpGuardianAddress3"]) : "",
                NomineeDpGuardianCountry = dt.Columns.Contains("NomineeDpGuardianCountry") ? bllBase.String(n["NomineeDpGuardianCountry"]) : "",
                NomineeDpGuardianState = dt.Columns.Contains("NomineeDpGuardianState") ? bllBase.String(n["NomineeDpGuardianState"]) : "",
                NomineeDpGuardianCity = dt.Columns.Contains("NomineeDpGuardianCity") ? bllBase.String(n["NomineeDpGuardianCity"]) : "",
                NomineeDpGuardianPinCode = bllBase.Int32(n["NomineeDpGuardianPinCode"]) != 0 ? bllBase.Int32(n["NomineeDpGuardianPinCode"]) : Pin,
                NomineeDpGuardianResi = dt.Columns.Contains("NomineeDpGuardianResi") ? bllBase.String(n["NomineeDpGuardianResi"]) : "",
                NomineeDpGuardianFax = dt.Columns.Contains("NomineeDpGuardianFax") ? bllBase.String(n["NomineeDpGuardianFax"]) : "",
                NomineeDpGuardianMobile = dt.Columns.Contains("NomineeDpGuardianMobile") ? bllBase.String(n["NomineeDpGuardianMobile"]) : "",
                NomineeDpGuardianRelation = dt.Columns.Contains("NomineeDpGuardianRelation") ? bllBase.String(n["NomineeDpGuardianRelation"]) : "",
                IsReadOnly = CheckRead,
                NomineeDpGuardianPrefix = dt.Columns.Contains("NomineeDpGuardianPrefix") ? bllBase.String(n["NomineeDpGuardianPrefix"]) : "",
                NomineeDpGuardianUID = bllBase.Int32(n["NomineeDpGuardianUID"]) != 0 ? bllBase.Int32(n["NomineeDpGuardianUID"]) : UID,
                NomineeDpGuardianSharePer = dt.Columns.Contains("NomineeDpGuardianSharePer") ? bllBase.String(n["NomineeDpGuardianSharePer"]) : "",
                NomineeDpGuardianVID = dt.Columns.Contains("NomineeDpGuardianVID") ? bllBase.String(n["NomineeDpGuardianVID"]) : "",
                NomineeDpPrimaryEmail = dt.Columns.Contains("NomineeDpPrimaryEmail") ? bllBase.String(n["NomineeDpPrimaryEmail"]) : ""
            }).FirstOrDefault();
        }

        /// <summary>
        /// Builds the trading and DP closure/activation view from the first row. Both activation
        /// flags always start false, so the caller sets them only after a user action. Each closure
        /// date comes from its column when present and otherwise from Dt. The trading and DP
        /// read-only states are kept apart as IsReadOnly and IsDPReadOnly, so one side can be
        /// locked while the other stays editable.
        /// </summary>
        public modProfileTradingDPActivation BindTradingDpActivation(DataTable dt,DateTime Dt,bool CheckReadTrd, bool CheckReadDp)
        {
            // Only the first row counts; an empty table produces the default value and both
            // read-only flags are lost.
            return dt.AsEnumerable().Select<DataRow, modProfileTradingDPActivation>(n => new modProfileTradingDPActivation
            {
                TrdActivation = false,
                DpActivation = false,
                TradingDtClousre = dt.Columns.Contains("TradingDtClousre") ? bllBase.DateTime(n["TradingDtClousre"]) : Dt,
                DPDtClousre = dt.Columns.Contains("DPDtClousre") ? bllBase.DateTime(n["DPDtClousre"]) : Dt,
                IsReadOnly =  CheckReadTrd,
                IsDPReadOnly = CheckReadDp
            }).FirstOrDefault();
        }
        /// <summary>
        /// Maps a POA record from the first row, with every column optional. HolderID defaults to 1
        /// when the Holder column is absent. Both activation and deactivation timestamps fall back
        /// to Dt. DeletePOA is 1 only when IsDeleted converts to exactly "Y", so "Yes" or "y" gives
        /// 0, as does a missing column. MobileNoDP is held as a double and is 0 when absent.
        /// ClientBOId is taken from the CTradeDPAccount column.
        /// </summary>
        public modProfilePOAActivation BindPoaActivation(DataTable dt, DateTime Dt)
        {
            // The nested conditional for DeletePOA reads as: column present, then test for "Y";
            // column absent, then 0.
            return dt.AsEnumerable().Select<DataRow, modProfilePOAActivation>(n => new modProfilePOAActivation
            {
                HolderID = dt.Columns.Contains("Holder") ? bllBase.Int32(n["Holder"]) : 1,
                PoaType = dt.Columns.Contains("POAType") ? bllBase.String(n["POAType"]) : "",
                PoaOptionType = dt.Columns.Contains("OptionType") ? bllBase.String(n["OptionType"]) : "",
                PoaID = dt.Columns.Contains("POAId") ? bllBase.String(n["POAId"]) : "",
                ActDateTime = dt.Columns.Contains("ActDTM") ? bllBase.DateTime(n["ActDTM"]) : Dt,
                DeActDateTime = dt.Columns.Contains("DeActDTM") ? bllBase.DateTime(n["DeActDTM"]) : Dt,
                DeletePOA = dt.Columns.Contains("IsDeleted") ? bllBase.String(n["IsDeleted"]).Equals("Y") ? 1 : 0 : 0,
                MobileNoDP = dt.Columns.Contains("MobileNoDP") ? bllBase.Double(n["MobileNoDP"]) : 0,
                SMSFlagDP = dt.Columns.Contains("SMSFlagDP") ? bllBase.String(n["SMSFlagDP"]) : "",
                ClientBOId = dt.Columns.Contains("CTradeDPAccount") ? bllBase.String(n["CTradeDPAccount"]) : ""
            }).FirstOrDefault();
        }

        /// <summary>
        /// Fills just the POA type and POA id from the first row. No other property of
        /// modProfilePOAActivation is assigned here, so they keep whatever the type gives them on
        /// construction.
        /// </summary>
        public modProfilePOAActivation BindPoaActivationAccount(DataTable dt)
        {
            // An empty table returns the default value rather than an object with empty strings.
            return dt.AsEnumerable().Select<DataRow, modProfilePOAActivation>(n => new modProfilePOAActivation
            {
                PoaType = dt.Columns.Contains("POAType") ? bllBase.String(n["POAType"]) : "",
                PoaID = dt.Columns.Contains("POAId") ? bllBase.String(n["POAId"]) : ""
            }).FirstOrDefault();
        }
        /// <summary>
        /// Fills only the depository side of a POA record from the first row: account from
        /// CTradeDPAccount, DP mobile number as a double (0 when the column is absent) and the SMS
        /// flag ("" when absent).
        /// </summary>
        public modProfilePOAActivation BindPoaActivationAccountDp(DataTable dt)
        {
            return dt.AsEnumerable().Select<DataRow, modProfilePOAActivation>(n => new modProfilePOAActivation
            {
                ClientBOId = dt.Columns.Contains("CTradeDPAccount") ? bllBase.String(n["CTradeDPAccount"]) : "",
                MobileNoDP = dt.Columns.Contains("MobileNoDP") ? bllBase.Double(n["MobileNoDP"]) : 0,
                SMSFlagDP = dt.Columns.Contains("SMSFlagDP") ? bllBase.String(n["SMSFlagDP"]) : ""
            }).FirstOrDefault();
        }
        /// <summary>
        /// Maps exposure scheme settings from the first row, with every column optional. The three
        /// numeric options default to 0 and the two scheme codes default to "".
        /// ExposureSchemeActivated always starts false, and IsRead is copied to IsReadOnly.
        /// </summary>
        public modProfileExposureScheme BindExposureScheme(DataTable dt, bool IsRead)
        {
            // An empty table yields the default value, not a scheme with zeros.
            return dt.AsEnumerable().Select<DataRow, modProfileExposureScheme>(n => new modProfileExposureScheme
            {
                ExposureSchemeActivated = false,
                HighMultiplier = dt.Columns.Contains("HighMultiplier") ? bllBase.Int32(n["HighMultiplier"]) : 0,
                Marginplus = dt.Columns.Contains("Marginplus") ? bllBase.Int32(n["Marginplus"]) : 0,
                PTSTClient = dt.Columns.Contains("PTSTClient") ? bllBase.Int32(n["PTSTClient"]) : 0,
                ProdSchmCode = dt.Columns.Contains("ProdSchmCode") ? bllBase.String(n["ProdSchmCode"]) : "",
                RelSchmCode = dt.Columns.Contains("RelSchmCode") ? bllBase.String(n["RelSchmCode"]) : "",
                IsReadOnly = IsRead
            }).FirstOrDefault();
        }
        /// <summary>
        /// Maps one bank account from the first row. Every bank column except IsUpdate is read
        /// without a presence check, so a table lacking any of them throws. RtgsName and IfscName
        /// are filled from the RtgsCode and IfscCode columns. IsUpdate is true only when the column
        /// exists and its value is exactly "Yes" under the ordinal, case-sensitive string.Equals;
        /// "yes", "Y" or a missing column all give false.
        /// </summary>
        public modProfileBankDetails BindBankDetails(DataTable dt, bool IsRead)
        {
            // CTRADEDPACCOUNT is the only field read through BLLConverter.GetString with the row
            // and column name; every other field is indexed directly and converted by bllBase.
            return dt.AsEnumerable().Select<DataRow, modProfileBankDetails>(n => new modProfileBankDetails
            {
                CTRADEDPACCOUNT = BLLConverter.GetString(n, "CTRADEDPACCOUNT"),
                BankCode = bllBase.String(n["BankCode"]),
                BankName = bllBase.String(n["BankName"]),
                AccountNo = bllBase.String(n["AccountNo"]),
                AcctType = bllBase.String(n["AcctType"]),
                BrCode = bllBase.String(n["BrCode"]),
                MicrCode = bllBase.String(n["MicrCode"]),
                RtgsName = bllBase.String(n["RtgsCode"]),
                IfscName = bllBase.String(n["IfscCode"]),
                DefaultBank = bllBase.Int32(n["DefaultBank"]),
                IsUpdate = dt.Columns.Contains("IsUpdate") ?  bllBase.String(n["IsUpdate"]).ToString().Equals("Yes") ? true : false : false,
                IsReadOnly = IsRead
            }).FirstOrDefault();
        }
        /// <summary>
        /// Maps which bank proof documents apply, using the first row. Each document count defaults
        /// to 0 when its column is missing, and BankClicked always starts false. The update mode
        /// defaults to "S" when the table has no BankTradingUpdateMode column.
        /// </summary>
        public modBankDetailmodified BindChangeBankDetails(DataTable dt, bool IsRead)
        {
            // An empty table yields the default value, so the "S" default applies only when a row
            // exists.
            return dt.AsEnumerable().Select<DataRow, modBankDetailmodified>(n => new modBankDetailmodified
            {
                BankClicked = false,
                BankStatement = dt.Columns.Contains("BankStatement") ? bllBase.Int32(n["BankStatement"]) : 0,
                CancelledLeafChq = dt.Columns.Contains("CancelledLeafChq") ? bllBase.Int32(n["CancelledLeafChq"]) : 0,
                PassBook = dt.Columns.Contains("PassBook") ? bllBase.Int32(n["PassBook"]) : 0,
                IsBankReadOnly = IsRead,
                BankTradingUpdateMode = dt.Columns.Contains("BankTradingUpdateMode") ? bllBase.String(n["BankTradingUpdateMode"]) : "S"// Change Type: S for Segment or A for Account.
            }).FirstOrDefault();
        }
        /// <summary>
        /// Maps which DP documents apply, using the first row. DPClMast, HoldStatement and
        /// TranStatement each default to 0 when missing, DPClicked always starts false and IsRead
        /// becomes IsReadOnly.
        /// </summary>
        public modDPDetailmodified BindChangeDpDetails(DataTable dt, bool IsRead)
        {
            return dt.AsEnumerable().Select<DataRow, modDPDetailmodified>(n => new modDPDetailmodified
            {
                DPClicked = false,
                DPClMast = dt.Columns.Contains("DPClMast") ? bllBase.Int32(n["DPClMast"]) : 0,
                HoldStatement = dt.Columns.Contains("HoldStatement") ? bllBase.Int32(n["HoldStatement"]) : 0,
                TranStatement = dt.Columns.Contains("TranStatement") ? bllBase.Int32(n["TranStatement"]) : 0,
                IsReadOnly = IsRead

            }).FirstOrDefault();
        }

        /// <summary>
        /// Maps one depository participant from the first row. DPCode, CDSLBenificiaryAccountNo,
        /// DPName and DefaultDP are required columns. DeleteDP is 1 only when IsDeleted is exactly
        /// "Yes"; the POA mapping instead tests for "Y", so the two delete columns use different
        /// literals. IsUpdate is likewise true only for exact "Yes". cddpiflag defaults to "N" and
        /// cPoaGiven to an empty string when their columns are absent.
        /// </summary>
        public modProfileDPDetails BindDpDetails(DataTable dt, bool IsRead)
        {
            return dt.AsEnumerable().Select<DataRow, modProfileDPDetails>(n => new modProfileDPDetails
            {
                DPCode = bllBase.String(n["DPCode"]),
                DpID = bllBase.String(n["CDSLBenificiaryAccountNo"]),
                //DPID only for CDSL otherwise it will be maintained in ACCOUNT
                DPName = bllBase.String(n["DPName"]),
                DefaultDP = bllBase.Int32(n["DefaultDP"]),
                cPoaGiven = dt.Columns.Contains("cPoaGiven") ? bllBase.String(n["cPoaGiven"]) : string.Empty,
                DeleteDP = dt.Columns.Contains("IsDeleted") ? bllBase.String(n["IsDeleted"]).Equals("Yes") ? 1 : 0 : 0,
                IsReadOnly = IsRead,
                IsUpdate = dt.Columns.Contains("IsUpdate") ? bllBase.String(n["IsUpdate"]).ToString().Equals("Yes") ? true : false : false,
                cddpiflag = dt.Columns.Contains("cddpiflag") ? bllBase.String(n["cddpiflag"]) : "N"
            }).FirstOrDefault();
        }
        /// <summary>
        /// Maps commodity segment settings from the first row. cCommItem is "N" when the column is
        /// absent or bllBase.String returns null. cFlag inverts the stored value: a stored "S"
        /// becomes "N", any other value including "" becomes "Y", and a missing column gives "".
        /// For example, a stored "A" gives "Y". cExchangeCode is "" when the column is absent or
        /// the converted value is null.
        /// </summary>
        public modClientCommodityDetails BindCommodityDetails(DataTable dt)
        {
            // Only the first row is used, and an empty table returns the default value.
            return dt.AsEnumerable().Select<DataRow, modClientCommodityDetails>(n => new modClientCommodityDetails
            {
                cCommItem = dt.Columns.Contains("CommItem") ? bllBase.String(n["CommItem"]) ?? "N" : "N",
                cFlag = dt.Columns.Contains("Flag") ? bllBase.String(n["Flag"]) == "S" ? "N" : "Y" : "",
                cExchangeCode = dt.Columns.Contains("ExchangeCode") ? bllBase.String(n["ExchangeCode"]) ?? "" : ""
            }).FirstOrDefault();
        }

        /// <summary>
        /// Runs up to nine downloaded response files through the nominee file reader and callback
        /// helper, and returns every validation error found. File.Exists returns false for a null,
        /// empty or missing path, so any path can be omitted without failing the method. Each file
        /// sits in its own try block, so a failure in one file drops only that file's errors and
        /// the remaining files are still processed. The same uploadNodel and Error_Prefix go to
        /// every helper, so all errors in the list share one prefix. The Upload methods, by
        /// contrast, pass a different literal per file kind.
        /// </summary>
        public List<Model.modProfileNomineeErrors> ValidateDownloadedFile(string TPSFilePath, string TPS_UNSFilePath, string TradingUpdFilePath, string TPSUNS_DP_UpdFilePath
            , string DPFilePath, string DP_UNSFilePath, string POAFilePath, string PIDataFilePath, string PIUNSFilePath, Model.modNSEUploadFileDowload uploadNodel, string Error_Prefix)
        {

            // Each block replaces this variable with its reader's result, so a block only ever
            // sees the file it just read.
            modNomineeEntities objNomineeEntities = new modNomineeEntities(); 
            // One callback helper instance serves every block.
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            // Errors are appended in block order: TPS, TPS UNS, trading update, DP TPS, DP UNS, DP
            // update, POA, pledge invocation, then pledge invocation UNS.
            List<modProfileNomineeErrors> objError = new List<modProfileNomineeErrors>();
            #region Check if TPS File Exists
            // If the reader or helper throws, AddRange never runs. Errors gathered from earlier
            // files remain, and none are added for this one.
            try
            {
                if (System.IO.File.Exists(TPSFilePath))
                {
                    // The primary TPS file is read and validated with the flag set to true; the
                    // UNS file in the next block goes through the same reader with false.
                    objNomineeEntities = objConverter.ReadTpsFile(TPSFilePath);
                    // The helper's result is appended rather than assigned, so errors from earlier
                    // files are kept.
                    objError.AddRange(objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, true, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region Check If TPS UNS File Exists
            try
            {
                if (System.IO.File.Exists(TPS_UNSFilePath))
                {
                    // Uses the same reader as the primary TPS file; only the boolean passed to the
                    // helper differs.
                    objNomineeEntities = objConverter.ReadTpsFile(TPS_UNSFilePath);
                    objError.AddRange(objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region Trading Details Updation File
            try
            {
                if (System.IO.File.Exists(TradingUpdFilePath))
                {
                    // Trading update files have their own reader and their own header and detail
                    // lists, validated by GetTradingNomineeUpdation with the flag false.
                    objNomineeEntities = objConverter.ReadTradingUpdateData(TradingUpdFilePath);
                    objError.AddRange(objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region DP TPS File Exists
            try
            {
                if (System.IO.File.Exists(DPFilePath))
                {
                    // DP TPS data arrives as a DPHeader with a Nominee list and is validated with
                    // the flag true.
                    objNomineeEntities = objConverter.ReadDPTPSFile(DPFilePath);
                    objError.AddRange(objCallBack.GetDPNominee(objNomineeEntities.DPHeader, objNomineeEntities.Nominee, true, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region DP TPS UNS File Exists
            try
            {
                if (System.IO.File.Exists(DP_UNSFilePath))
                {
                    // The DP UNS file reuses ReadDPTPSFile and differs from the previous block
                    // only in passing false.
                    objNomineeEntities = objConverter.ReadDPTPSFile(DP_UNSFilePath);
                    objError.AddRange(objCallBack.GetDPNominee(objNomineeEntities.DPHeader, objNomineeEntities.Nominee, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region DP TPSDP-UNS File Exists
            try
            {
                if (System.IO.File.Exists(TPSUNS_DP_UpdFilePath))
                {
                    // This DP update file is parsed by ReadDPUpdateTPSDPUNSFile.
                    // UploadDPUpdateTPSDPSUNS parses the same kind of file with ReadDPUpdateFile
                    // instead.
                    objNomineeEntities = objConverter.ReadDPUpdateTPSDPUNSFile(TPSUNS_DP_UpdFilePath);
                    objError.AddRange(objCallBack.GetDPNomineeUpdation(objNomineeEntities.DPUpdationHeader, objNomineeEntities.DPUpdateDetails, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region POA File Exists
            try
            {
                if (System.IO.File.Exists(POAFilePath))
                {
                    objNomineeEntities = objConverter.ReadPOADataFile(POAFilePath);
                    // POA validation takes only the parsed POA records, with no header or boolean
                    // flag.
                    objError.AddRange(objCallBack.GetPoaDetails(objNomineeEntities.Poa, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion
            #region Pledge Invocation Reguisition File
            try
            {
                if (System.IO.File.Exists(PIDataFilePath))
                {
                    // Pledge invocation files are parsed by ReadPIData and validated by GetNominee
                    // with the flag true; the UNS block after it passes false.
                    objNomineeEntities = objConverter.ReadPIData(PIDataFilePath);
                    objError.AddRange(objCallBack.GetNominee(objNomineeEntities.PIHeader, objNomineeEntities.PINomini, true, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region Pledge Invocation Reguisition UNS File
            try
            {
                if (System.IO.File.Exists(PIUNSFilePath))
                {
                    objNomineeEntities = objConverter.ReadPIData(PIUNSFilePath);
                    objError.AddRange(objCallBack.GetNominee(objNomineeEntities.PIHeader, objNomineeEntities.PINomini, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            // An empty list comes back both when every file passed and when no file existed or
            // every block threw, so callers cannot tell these apart from the list alone.
            return objError;
        }

        /// <summary>
        /// Validates up to five BSE trading update files with the BSE reader and returns the
        /// combined error list. Only the first path is checked by BSEGetTradingNomineeUpdation; the
        /// other four go through the general GetTradingNomineeUpdation. Each block is isolated by
        /// an empty catch, so a bad file skips only its own errors.
        /// </summary>
        public List<Model.modProfileNomineeErrors> ValidateDownloadedFile(string TradingUpdFilePath, string BSEBINUpdFilePath, string BSEBINFilePath, string BSEBINUpdSamePANFilePath, string BSEUNSFilePath, string DPDataFilePath, Model.modNSEUploadFileDowload uploadNodel, string Error_Prefix)
        {

            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            // This overload reads through modBSECommiUCCModelTemp instead of modNomineeFileData,
            // although it calls the same reader method name.
            modBSECommiUCCModelTemp objConverter = new modBSECommiUCCModelTemp();
            List<modProfileNomineeErrors> objError = new List<modProfileNomineeErrors>();

            #region Trading Details Updation File 
            // File.Exists guards each block, so null, empty or missing paths are skipped quietly.
            try
            {
                if (System.IO.File.Exists(TradingUpdFilePath))
                {
                    objNomineeEntities = objConverter.ReadTradingUpdateData(TradingUpdFilePath);
                    // The BSE-specific helper is used only for this first file.
                    objError.AddRange(objCallBack.BSEGetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion
            #region Trading Details Updation File BSE
            try
            {
                // The remaining BSE files all share one reader and one helper, and differ only in
                // which path they open.
                if (System.IO.File.Exists(BSEBINUpdFilePath))
                {
                    objNomineeEntities = objConverter.ReadTradingUpdateData(BSEBINUpdFilePath);
                    // Every block passes false, uploadNodel and the caller's Error_Prefix
                    // unchanged.
                    objError.AddRange(objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion
            #region Trading Details Updation File BSE
            try
            {
                if (System.IO.File.Exists(BSEBINFilePath))
                {
                    objNomineeEntities = objConverter.ReadTradingUpdateData(BSEBINFilePath);
                    objError.AddRange(objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion
            #region Trading Details Updation File BSE
            try
            {
                if (System.IO.File.Exists(BSEBINUpdSamePANFilePath))
                {
                    objNomineeEntities = objConverter.ReadTradingUpdateData(BSEBINUpdSamePANFilePath);
                    objError.AddRange(objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion
            #region Trading Details Updation File BSE
            try
            {
                if (System.IO.File.Exists(BSEUNSFilePath))
                {
                    objNomineeEntities = objConverter.ReadTradingUpdateData(BSEUNSFilePath);
                    objError.AddRange(objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion


            // The list holds errors from whichever of the five files were found and processed
            // without throwing.
            return objError;
        }

    }
    /// <summary>
    /// Holds bank and DP detail mappings separate from bllProfileChange. Its three single-row
    /// methods follow the same column rules as their bllProfileChange counterparts, and it adds a
    /// list form that maps every row. BindChangeBankDetails and BindChangeDpDetails read only the
    /// first row, default missing counts to 0 and default the update mode to "S". BindBankDetails
    /// and BindListBankDetails need all bank columns except IsUpdate, which is true only for an
    /// exact "Yes".
    /// </summary>
    public class bllBankDetail
    {
        public modBankDetailmodified BindChangeBankDetails(DataTable dt, bool IsRead)
        {
            // Only the first row is projected; an empty table gives the default value.
            return dt.AsEnumerable().Select<DataRow, modBankDetailmodified>(n => new modBankDetailmodified
            {
                BankClicked = false,
                BankStatement = dt.Columns.Contains("BankStatement") ? bllBase.Int32(n["BankStatement"]) : 0,
                CancelledLeafChq = dt.Columns.Contains("CancelledLeafChq") ? bllBase.Int32(n["CancelledLeafChq"]) : 0,
                PassBook = dt.Columns.Contains("PassBook") ? bllBase.Int32(n["PassBook"]) : 0,
                IsBankReadOnly = IsRead,
                BankTradingUpdateMode = dt.Columns.Contains("BankTradingUpdateMode") ? bllBase.String(n["BankTradingUpdateMode"]) : "S"// Change Type: S for Segment or A for Account.
            }).FirstOrDefault();
        }
        public modDPDetailmodified BindChangeDpDetails(DataTable dt, bool IsRead)
        {
            // Missing DPClMast, HoldStatement or TranStatement columns become 0, and DPClicked
            // always starts false.
            return dt.AsEnumerable().Select<DataRow, modDPDetailmodified>(n => new modDPDetailmodified
            {
                DPClicked = false,
                DPClMast = dt.Columns.Contains("DPClMast") ? bllBase.Int32(n["DPClMast"]) : 0,
                HoldStatement = dt.Columns.Contains("HoldStatement") ? bllBase.Int32(n["HoldStatement"]) : 0,
                TranStatement = dt.Columns.Contains("TranStatement") ? bllBase.Int32(n["TranStatement"]) : 0,
                IsReadOnly = IsRead

            }).FirstOrDefault();
        }

        /// <summary>
        /// The (DataRow) cast has no effect because the lambda parameter is already a DataRow.
        /// Required columns match bllProfileChange.BindBankDetails.
        /// </summary>
        public modProfileBankDetails BindBankDetails(DataTable dt, bool IsRead)
        {
            return dt.AsEnumerable().Select<DataRow, modProfileBankDetails>(n => new modProfileBankDetails
            {
                CTRADEDPACCOUNT = BLLConverter.GetString((DataRow)n, "CTRADEDPACCOUNT"),
                BankCode = bllBase.String(n["BankCode"]),
                BankName = bllBase.String(n["BankName"]),
                AccountNo = bllBase.String(n["AccountNo"]),
                AcctType = bllBase.String(n["AcctType"]),
                BrCode = bllBase.String(n["BrCode"]),
                MicrCode = bllBase.String(n["MicrCode"]),
                RtgsName = bllBase.String(n["RtgsCode"]),
                IfscName = bllBase.String(n["IfscCode"]),
                DefaultBank = bllBase.Int32(n["DefaultBank"]),
                IsUpdate = dt.Columns.Contains("IsUpdate") ? bllBase.String(n["IsUpdate"]).ToString().Equals("Yes") ? true : false : false,
                IsReadOnly = IsRead
            }).FirstOrDefault();
        }

        /// <summary>
        /// Maps every row into its own bank detail object and stamps each one with the same
        /// HolderID. For example, a three-row table with HolderID 2 gives three items, each with
        /// HolderID 2. An empty table yields an empty list rather than null, unlike the single-row
        /// Bind methods.
        /// </summary>
        public List<modProfileBankDetails> BindListBankDetails(DataTable dt, int HolderID, bool IsRead)
        {
            // ToList forces the projection immediately, so a row missing a required column throws
            // here and not later.
            return dt.AsEnumerable().Select<DataRow, modProfileBankDetails>(n => new modProfileBankDetails
            {
                CTRADEDPACCOUNT = BLLConverter.GetString((DataRow)n, "CTRADEDPACCOUNT"),
                BankCode = bllBase.String(n["BankCode"]),
                BankName = bllBase.String(n["BankName"]),
                AccountNo = bllBase.String(n["AccountNo"]),
                AcctType = bllBase.String(n["AcctType"]),
                BrCode = bllBase.String(n["BrCode"]),
                MicrCode = bllBase.String(n["MicrCode"]),
                RtgsName = bllBase.String(n["RtgsCode"]),
                IfscName = bllBase.String(n["IfscCode"]),
                DefaultBank = bllBase.Int32(n["DefaultBank"]),
                HolderID = HolderID,
                IsUpdate = dt.Columns.Contains("IsUpdate") ? bllBase.String(n["IsUpdate"]).ToString().Equals("Yes") ? true : false : false,
                IsReadOnly = IsRead
            }).ToList();
        }

    }
    public partial class bllInterface
    {
        /// <summary>
        /// Processes a TPS file in two independent passes over the same path. The first pass reads
        /// it as a TPS file, validates with flag true and prefix "1", then applies active and
        /// inactive states. The second pass reads the same file as a TPS delivery file, validates
        /// with prefix "2" and applies states with false. The status comes from the first pass: "1"
        /// means no errors, n errors give "-" followed by n + 1 (for example 2 errors give "-3"),
        /// and an exception gives "-1". The second pass changes the result only when it throws,
        /// which replaces the status with "-2".
        /// </summary>
        public string UploadTPSNSC(string filePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            // Each try block assigns objError before reading it.
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;
            try
            {
                // Every path through this block overwrites "0", so "0" is never returned.
                noSuccessUpload = "0";
                objNomineeEntities = objConverter.ReadTpsFile(filePath);
                objError = objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, true, uploadNodel, "1");
                // Activation runs after validation and regardless of how many errors validation
                // reported.
                objCallBack.GetActiveDeactiveTpsNominee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, true);
                // Status rule for this pass: 0 errors give "1", and 4 errors give "-5" because one
                // is added to the count.
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count + 1).ToString();
            }
            catch
            {
                noSuccessUpload = "-1";
            }

            // This pass runs even when the first pass failed, so a "-1" can still be replaced by
            // "-2".
            try
            {
                objNomineeEntities = objConverter.ReadTPS_Delivery_File(filePath);
                objError = objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false, uploadNodel, "2");
                objCallBack.GetActiveDeactiveTpsNominee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false);
            }
            catch
            {
                noSuccessUpload = "-2";
            }
            return noSuccessUpload;
        }
        /// <summary>
        /// Validates and applies a trading update file with prefix "3". There is no try block, so a
        /// reader or helper exception goes straight to the caller instead of becoming a status
        /// code. The count is not adjusted here: 0 errors give "1" and 2 errors give "-2".
        /// </summary>
        public string UploadTradingUpdateSRIJ(string filePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;

            noSuccessUpload = "0";
            objNomineeEntities = objConverter.ReadTradingUpdateData(filePath);
            objError = objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, "3");
            // Active and inactive trading details are applied after validation, whatever errors it
            // found.
            objCallBack.GetActiveDeactiveTradingDetails(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails);
            if (objError.Count == 0)
                noSuccessUpload = "1";
            else
                noSuccessUpload = "-" + (objError.Count).ToString();

            return noSuccessUpload;
        }

        /// <summary>
        /// Processes up to five BSE trading update files plus an optional DP data file, each
        /// through validate, apply and then ReadTradingUpdation_BSE. The tags passed to
        /// ReadTradingUpdation_BSE are string.Empty, "NSU", "BIN", "S" and "SUNS", in parameter
        /// order. The five trading paths are checked only against null, not for existence. Each
        /// processed file overwrites the status, so only the last one counts. For example, a first
        /// file with 3 errors followed by a clean BIN file returns "1". With no paths at all the
        /// result stays "0". There is no try block, so exceptions reach the caller.
        /// </summary>
        public string UploadBSEUCC(string TradingUpdFilePath, string BSEBINUpdFilePath, string BSEBINFilePath, string BSEBINUpdSamePANFilePath, string BSEUNSFilePath, string DPDataFilePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modBSECommiUCCModelTemp objConverter = new modBSECommiUCCModelTemp();
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;
            // Every ReadTradingUpdation_BSE call in this method receives true for IsBSE.
            bool IsBSE = true;
            noSuccessUpload = "0";
            if (TradingUpdFilePath != null)
            {
                objNomineeEntities = objConverter.ReadTradingUpdateData(TradingUpdFilePath);

                // Only this first file uses the BSE-specific validation and activation helpers;
                // the other four use the general ones.
                objError = objCallBack.BSEGetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, "3");
                objCallBack.BSEActiveDeactiveTradingDetails(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails);
                // The BSE-side update runs after local activation, with an empty tag for this file
                // kind.
                objConverter.ReadTradingUpdation_BSE(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, IsBSE, string.Empty);

                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count).ToString();
            }
            // Same sequence as above but with the general helpers and the "NSU" tag.
            if (BSEBINUpdFilePath != null)
            {
                objNomineeEntities = objConverter.ReadTradingUpdateData(BSEBINUpdFilePath);

                objError = objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, "3");
                objCallBack.GetActiveDeactiveTradingDetails(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails);
                objConverter.ReadTradingUpdation_BSE(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, IsBSE, "NSU");
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count).ToString();
            }
            // The BIN file follows the same sequence with the "BIN" tag.
            if (BSEBINFilePath != null)
            {
                objNomineeEntities = objConverter.ReadTradingUpdateData(BSEBINFilePath);

                objError = objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, "3");
                objCallBack.GetActiveDeactiveTradingDetails(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails);
                objConverter.ReadTradingUpdation_BSE(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, IsBSE, "BIN");
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count).ToString();
            }
            // The same-PAN file follows the same sequence with the "S" tag.
            if (BSEBINUpdSamePANFilePath != null)
            {
                objNomineeEntities = objConverter.ReadTradingUpdateData(BSEBINUpdSamePANFilePath);

                objError = objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, "3");
                objCallBack.GetActiveDeactiveTradingDetails(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails);
                objConverter.ReadTradingUpdation_BSE(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, IsBSE, "S");
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count).ToString();
            }
            // The UNS file follows the same sequence with the "SUNS" tag.
            if (BSEUNSFilePath != null)
            {
                objNomineeEntities = objConverter.ReadTradingUpdateData(BSEUNSFilePath);

                objError = objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, "3");
                objCallBack.GetActiveDeactiveTradingDetails(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails);
                objConverter.ReadTradingUpdation_BSE(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, IsBSE, "SUNS");
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count).ToString();
            }
            // Unlike the trading paths, the DP data path must be non-blank and must exist before
            // it is read. The DP step never changes the returned status.
            if (!string.IsNullOrWhiteSpace(DPDataFilePath) && File.Exists(DPDataFilePath))
            {
                objNomineeEntities = objConverter.ReadDPTradingData(DPDataFilePath);
                // The whole parsed entity set is handed to the DP update along with the BSE flag.
                objConverter.ReadTradingUpdation_BSE_DP(objNomineeEntities, IsBSE);
            }
            return noSuccessUpload;
        }

        /// <summary>
        /// Processes a TPS SUNS file in two passes, following the UploadTPSNSC pattern. In the
        /// first pass, validation runs with flag false and prefix "7" while activation receives
        /// true. The second pass reads the same path with ReadTPS_Delivery_File_SUNS and prefix
        /// "2". The first pass sets the status ("1", "-" with the error count plus one, or "-1" on
        /// an exception), and an exception in the second pass replaces it with "-2".
        /// </summary>
        public string UploadTPSSUNS(String filePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;
            try
            {
                noSuccessUpload = "0";
                objNomineeEntities = objConverter.ReadTpsFile(filePath);
                objError = objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false, uploadNodel, "7");
                objCallBack.GetActiveDeactiveTpsNominee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, true);

                // Worked example: 1 error gives "-2".
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count + 1).ToString();
            }
            catch
            {
                noSuccessUpload = "-1";
            }
            // Runs even after a first-pass failure; only an exception here changes the result.
            try
            {
                objNomineeEntities = objConverter.ReadTPS_Delivery_File_SUNS(filePath);
                objError = objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false, uploadNodel, "2");
                objCallBack.GetActiveDeactiveTpsNominee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false);
            }
            catch
            {
                noSuccessUpload = "-2";
            }
            return noSuccessUpload;
        }

        /// <summary>
        /// Processes a DP TPS file, then reprocesses the same path as a TPS delivery file. The DP
        /// pass validates with flag true and prefix "4", then applies DP nominee states. Its status
        /// is "1" for no errors, "-" with the count plus one for errors, and "-3" on an exception.
        /// The delivery pass uses prefix "2" and replaces the status with "-4" only when it throws.
        /// </summary>
        public string UploadDPNSC(String filePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;
            try
            {
                noSuccessUpload = "0";
                // The DP file yields a DPHeader and a Nominee list, which are passed to both
                // validation and activation.
                objNomineeEntities = objConverter.ReadDPTPSFile(filePath);
                objError = objCallBack.GetDPNominee(objNomineeEntities.DPHeader, objNomineeEntities.Nominee, true, uploadNodel, "4");
                objCallBack.GetActiveDeactiveDpNominee(objNomineeEntities.DPHeader, objNomineeEntities.Nominee, true);
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count + 1).ToString();
            }
            catch
            {
                noSuccessUpload = "-3";
            }

            // The second pass uses the TPS delivery reader on the same DP file path, so its
            // exception code "-4" is distinct from the "-2" used by the TPS uploads.
            try
            {
                objNomineeEntities = objConverter.ReadTPS_Delivery_File(filePath);
                objError = objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false, uploadNodel, "2");
                objCallBack.GetActiveDeactiveTpsNominee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false);
            }
            catch
            {
                noSuccessUpload = "-4";
            }
            return noSuccessUpload;
        }

        /// <summary>
        /// Processes a DP SUNS file in two passes. First it validates with flag false and prefix
        /// "8" and activates with true, returning "-5" on an exception. Then it rereads the path
        /// with ReadTPS_Delivery_File_SUNS and prefix "2", replacing the status with "-6" if that
        /// pass throws. Error counts are reported as "-" followed by the count plus one, for
        /// example 3 errors give "-4".
        /// </summary>
        public string UploadDPSUNS(String filePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;
            try
            {
                noSuccessUpload = "0";
                objNomineeEntities = objConverter.ReadDPTPSFile(filePath);
                objError = objCallBack.GetDPNominee(objNomineeEntities.DPHeader, objNomineeEntities.Nominee, false, uploadNodel, "8");
                objCallBack.GetActiveDeactiveDpNominee(objNomineeEntities.DPHeader, objNomineeEntities.Nominee, true);

                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count + 1).ToString();
            }
            catch
            {
                noSuccessUpload = "-5";
            }
            try
            {
                // Only an exception from this second pass changes the status already set.
                objNomineeEntities = objConverter.ReadTPS_Delivery_File_SUNS(filePath);
                objError = objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false, uploadNodel, "2");
                objCallBack.GetActiveDeactiveTpsNominee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false);
            }
            catch
            {
                noSuccessUpload = "-6";
            }
            return noSuccessUpload;
        }

        /// <summary>
        /// Processes a DP update file. It reads the file, validates with prefix "8" while
        /// collecting the failing records, applies DP file states, exports the failing records, and
        /// then sets the status. The status is "1" for no errors, "-" with the count plus one for
        /// errors, or "-7" on any exception.
        /// </summary>
        public string UploadDPUpdateTPSDPSUNS(String filePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;
            // The callee must assign an out argument, so this empty list is replaced by whatever
            // GetDPNomineeUpdation returns.
            List<modDPUpdateFile> errorRecords = new List<modDPUpdateFile>();
            try
            {
                noSuccessUpload = "0";
                objNomineeEntities = objConverter.ReadDPUpdateFile(filePath);
                objError = objCallBack.GetDPNomineeUpdation(objNomineeEntities.DPUpdationHeader, objNomineeEntities.DPUpdateDetails, false, uploadNodel, "8", out errorRecords);
                objCallBack.GetActiveDeactiveDPFile(objNomineeEntities.DPUpdationHeader, objNomineeEntities.DPUpdateDetails);
                // The export runs before the status is set. If it throws, the result is "-7" even
                // though activation has already been applied.
                ExportDPUpdationData(uploadNodel, errorRecords);
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count + 1).ToString();
            }
            catch
            {
                noSuccessUpload = "-7";
            }

            return noSuccessUpload;
        }

        /// <summary>
        /// Validates POA records from the file with prefix "5", then updates POA status from the
        /// same path if it still exists. Errors give "-" followed by the count plus one, and an
        /// exception gives "-7", the same code UploadDPUpdateTPSDPSUNS uses for its failures.
        /// </summary>
        public string UploadPOA(String filePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;
            try
            {
                noSuccessUpload = "0";
                objNomineeEntities = objConverter.ReadPOADataFile(filePath);
                objError = objCallBack.GetPoaDetails(objNomineeEntities.Poa, uploadNodel, "5");
                // The status update reads from the path itself and runs only while the file
                // exists. It runs after validation and regardless of the error count.
                if (File.Exists(filePath))
                {
                    objCallBack.UpdateBCPOAStatus(filePath);
                }
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count + 1).ToString();
            }
            catch
            {
                noSuccessUpload = "-7";
            }

            return noSuccessUpload;
        }

        /// <summary>
        /// Pledge invocation callback upload
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="uploadNodel"></param>
        /// <returns></returns>
        public string UploadPI(String filePath, Model.modNSEUploadFileDowload uploadNodel)
        {
            // Reads pledge invocation data, validates it with flag true and prefix "9", then
            // applies the invocation data. The status is "1" for no errors, "-" with the count
            // plus one for errors (2 errors give "-3"), or "-8" if any step throws.
            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            modNomineNCallBackHelper objCallBack = new modNomineNCallBackHelper();
            modNomineeFileData objConverter = new modNomineeFileData();
            List<modProfileNomineeErrors> objError;
            string noSuccessUpload;
            try
            {
                noSuccessUpload = "0";
                objNomineeEntities = objConverter.ReadPIData(filePath);
                objError = objCallBack.GetNominee(objNomineeEntities.PIHeader, objNomineeEntities.PINomini, true, uploadNodel, "9");
                // Applying the invocation data happens after validation, whatever errors
                // validation found.
                objCallBack.GetPledgeInvocationData(objNomineeEntities.PIHeader, objNomineeEntities.PINomini);
                if (objError.Count == 0)
                    noSuccessUpload = "1";
                else
                    noSuccessUpload = "-" + (objError.Count + 1).ToString();
            }
            catch
            {
                noSuccessUpload = "-8";
            }

            return noSuccessUpload;
        }


    }
    /// <summary>
    /// Repeats the bllProfileChange file validation sequence with modNomineNCallBackHelper2,
    /// forwarding caller-chosen column indices to the helpers, and adds an NSURemap file after the
    /// primary TPS file. Nominee checks receive three indices, and the trading and DP update checks
    /// also receive cmbBeneIndex. POA and pledge invocation checks receive no indices. As in the
    /// other class, each file is skipped when absent, and its exceptions are swallowed so the
    /// remaining files still run.
    /// </summary>
    public class bllProfileChange2
    {

        /// <summary>
        /// The four index parameters describe the layout of the columns the helper reads. Only the
        /// updation helpers use cmbBeneIndex.
        /// </summary>
        public List<modProfileNomineeErrors> ValidateDownloadedFile(string TPSFilePath,string NSURemap, string TPS_UNSFilePath, string TradingUpdFilePath, string TPSUNS_DP_UpdFilePath
        , string DPFilePath, string DP_UNSFilePath, string POAFilePath, string PIDataFilePath, string PIUNSFilePath, Model.modNSEUploadFileDowload uploadNodel, string Error_Prefix, int cmbFolioNoColIndex, int cmbACCOUNTIDIndex, int cmbBenBrokerIdIndex, int cmbBeneIndex)
        {

            modNomineeEntities objNomineeEntities = new modNomineeEntities();
            // The second helper's TPS, DP and updation methods take the extra column index
            // arguments.
            modNomineNCallBackHelper2 objCallBack = new modNomineNCallBackHelper2();
            modNomineeFileData objConverter = new modNomineeFileData();
            List<modProfileNomineeErrors> objError = new List<modProfileNomineeErrors>();
            #region Check if TPS File Exists
            try
            {
                if (System.IO.File.Exists(TPSFilePath))
                {
                    objNomineeEntities = objConverter.ReadTpsFile(TPSFilePath);
                    // The primary TPS file uses the caller's three indices.
                    objError.AddRange(objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, true, uploadNodel, Error_Prefix, cmbFolioNoColIndex, cmbACCOUNTIDIndex, cmbBenBrokerIdIndex));
                }
            }
            catch { }
            #endregion

            #region Check If NSURemap File Exists
            try
            {
                if (System.IO.File.Exists(NSURemap))
                {
                    objNomineeEntities = objConverter.ReadTpsFile(NSURemap);
                    // The NSURemap file ignores the caller's indices. It always passes 1, 6, 12
                    // and 13, four values where the other TPS blocks pass three.
                    objError.AddRange(objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, true, uploadNodel, Error_Prefix, 1, 6, 12,13));
                }
            }
            catch { }
            #endregion

            #region Check If TPS UNS File Exists
            try
            {
                if (System.IO.File.Exists(TPS_UNSFilePath))
                {
                    objNomineeEntities = objConverter.ReadTpsFile(TPS_UNSFilePath);
                    // The TPS UNS file uses the same reader and indices as the primary TPS file,
                    // with the flag false.
                    objError.AddRange(objCallBack.GetTradingNomienee(objNomineeEntities.TpsHeader, objNomineeEntities.TPSNomineeDetails, false, uploadNodel, Error_Prefix, cmbFolioNoColIndex, cmbACCOUNTIDIndex, cmbBenBrokerIdIndex));
                }
            }
            catch { }
            #endregion

            #region Trading Details Updation File
            try
            {
                if (System.IO.File.Exists(TradingUpdFilePath))
                {
                    objNomineeEntities = objConverter.ReadTradingUpdateData(TradingUpdFilePath);
                    // Trading updation validation is the first call to receive cmbBeneIndex as
                    // well as the three shared indices.
                    objError.AddRange(objCallBack.GetTradingNomineeUpdation(objNomineeEntities.TradingUpdateHeader, objNomineeEntities.TradingUpdationDetails, false, uploadNodel, Error_Prefix, cmbFolioNoColIndex, cmbACCOUNTIDIndex, cmbBenBrokerIdIndex, cmbBeneIndex));
                }
            }
            catch { }
            #endregion

            #region DP TPS File Exists
            try
            {
                if (System.IO.File.Exists(DPFilePath))
                {
                    objNomineeEntities = objConverter.ReadDPTPSFile(DPFilePath);
                    // DP TPS validation takes the three shared indices and the flag true.
                    objError.AddRange(objCallBack.GetDPNominee(objNomineeEntities.DPHeader, objNomineeEntities.Nominee, true, uploadNodel, Error_Prefix, cmbFolioNoColIndex, cmbACCOUNTIDIndex, cmbBenBrokerIdIndex));
                }
            }
            catch { }
            #endregion

            #region DP TPS UNS File Exists
            try
            {
                if (System.IO.File.Exists(DP_UNSFilePath))
                {
                    objNomineeEntities = objConverter.ReadDPTPSFile(DP_UNSFilePath);
                    objError.AddRange(objCallBack.GetDPNominee(objNomineeEntities.DPHeader, objNomineeEntities.Nominee, false, uploadNodel, Error_Prefix, cmbFolioNoColIndex, cmbACCOUNTIDIndex, cmbBenBrokerIdIndex));
                }
            }
            catch { }
            #endregion

            #region DP TPSDP-UNS File Exists
            try
            {
                if (System.IO.File.Exists(TPSUNS_DP_UpdFilePath))
                {
                    objNomineeEntities = objConverter.ReadDPUpdateTPSDPUNSFile(TPSUNS_DP_UpdFilePath);
                    // DP updation validation receives all four caller indices.
                    objError.AddRange(objCallBack.GetDPNomineeUpdation(objNomineeEntities.DPUpdationHeader, objNomineeEntities.DPUpdateDetails, false, uploadNodel, Error_Prefix, cmbFolioNoColIndex, cmbACCOUNTIDIndex, cmbBenBrokerIdIndex, cmbBeneIndex));
                }
            }
            catch { }
            #endregion

            #region POA File Exists
            try
            {
                if (System.IO.File.Exists(POAFilePath))
                {
                    objNomineeEntities = objConverter.ReadPOADataFile(POAFilePath);
                    // POA validation uses the same signature as in bllProfileChange, without
                    // column indices.
                    objError.AddRange(objCallBack.GetPoaDetails(objNomineeEntities.Poa, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region Pledge Invocation Reguisition File
            try
            {
                if (System.IO.File.Exists(PIDataFilePath))
                {
                    objNomineeEntities = objConverter.ReadPIData(PIDataFilePath);
                    // Pledge invocation validation also takes no indices, only the flag, the
                    // upload model and the prefix.
                    objError.AddRange(objCallBack.GetNominee(objNomineeEntities.PIHeader, objNomineeEntities.PINomini, true, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            #region Pledge Invocation Reguisition UNS File
            try
            {
                if (System.IO.File.Exists(PIUNSFilePath))
                {
                    objNomineeEntities = objConverter.ReadPIData(PIUNSFilePath);
                    objError.AddRange(objCallBack.GetNominee(objNomineeEntities.PIHeader, objNomineeEntities.PINomini, false, uploadNodel, Error_Prefix));
                }
            }
            catch { }
            #endregion

            // Errors appear in block order, with NSURemap errors placed straight after the primary
            // TPS file's errors.
            return objError;
        }

    }
}
