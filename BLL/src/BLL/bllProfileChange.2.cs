/*
 * Gathers the data for client profile changes: Profilestatus reads profile counts, the current
 * mode, pending-request flags, the client's BOID list and entity codes through
 * DAL.dalProfileChange, and packs them with Compressor into one clsZipFile. GetBankDetails follows
 * the same read, map and pack path for a bank list. The private helpers turn DataTables into Model
 * objects. Most take only the first row, and when data is flagged unavailable they fall back to an
 * empty model whose IsReadOnly is copied from NN. Some helpers mask mobile numbers, email local
 * parts and AADHAAR proof IDs for specific firm numbers, and a role lookup decides whether the
 * contact masking applies.
 */
using Model;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace BLL
{
    public partial class bllProfileChange
    {
        #region Public section

        /// <summary>
        /// Runs five DAL reads in sequence, each on a new dalProfileChange built with DN, and
        /// returns nine values packed in a fixed order. Missing data becomes defaults instead of
        /// errors: "NEWLY" for the mode and entity code, empty strings for the counts, and an empty
        /// request list.
        /// </summary>
        public clsZipFile Profilestatus(int CommonNumber, string FirmNumber, string CurrCRUDState,string vPanNumber,int AcctCode)
        {
            List<ListContainer> objListContainer = null;

            List<modClientBOID> objClientBOIDList = new List<modClientBOID>();
            // The DataSet is expected to hold at least three tables: index 0 carries
            // Profileclosed, 1 ProfileActive and 2 ProfileDormant, each read from its first row
            // only.
            DataSet objProfileActiveCount = new DAL.dalProfileChange(DN).ProfileClosedActive(CommonNumber);

            string vProflieClosed = string.Empty;
            string vProflieActive = string.Empty;
            string vProflieDormant = string.Empty;

            // A null DataSet and an empty table give different results. Null sets all three values
            // to "0", while a table with no rows leaves its value as an empty string.
            if (objProfileActiveCount != null)
            {
                if (objProfileActiveCount.Tables[0].Rows.Count > 0)
                    vProflieClosed = objProfileActiveCount.Tables[0].Rows[0]["Profileclosed"].ToString().ToUpper().Trim();

                if (objProfileActiveCount.Tables[1].Rows.Count > 0)
                    vProflieActive = objProfileActiveCount.Tables[1].Rows[0]["ProfileActive"].ToString().ToUpper().Trim().ToString();

                if (objProfileActiveCount.Tables[2].Rows.Count > 0)
                    vProflieDormant = objProfileActiveCount.Tables[2].Rows[0]["ProfileDormant"].ToString().ToUpper().Trim();
            }
            else
            {
                vProflieClosed = "0";
                vProflieActive = "0";
                vProflieDormant = "0";
            }



            string vProfileStatus = string.Empty;

            List<modProfileReqCheck> vProfileReqCheckList = new List<modProfileReqCheck>();

            // Only the first row's ModeType is used. With no rows the status becomes "NEWLY", the
            // same marker used for vEntityNameCode below.
            DataTable   dtProfileSTatus = new DAL.dalProfileChange(DN).Profilestatus(CommonNumber, FirmNumber, CurrCRUDState);
            if (dtProfileSTatus.Rows.Count > 0)
                vProfileStatus = dtProfileSTatus.Rows[0]["ModeType"].ToString();
            else
                vProfileStatus = "NEWLY";

            // IsAvailable repeats the row-count test so GetProfileReqCheck gets a true flag.
            // Without rows the helper is never called and the list stays the empty one created
            // above.
            DataTable dtProfileRequestCheck = new DAL.dalProfileChange(DN).ProfileRequestCheck(CommonNumber, FirmNumber, CurrCRUDState);
            bool IsAvailable = dtProfileRequestCheck.Rows.Count > 0 ? true : false;

            if (dtProfileRequestCheck.Rows.Count > 0)
                vProfileReqCheckList = GetProfileReqCheck(dtProfileRequestCheck, IsAvailable);

            // GetClientBOIDList returns null, not an empty list, when GetBoID yields no rows, so
            // objClientBOIDList can be packed as null.
            objClientBOIDList = GetClientBOIDList(new DAL.dalProfileChange(DN).GetBoID(vPanNumber,AcctCode));

            // The "--Select--" entry is added at index 0 only when real BOIDs exist. For two BOIDs
            // the packed list has three items, with the placeholder first and CWITHPAN left at its
            // default.
            if (objClientBOIDList !=null && objClientBOIDList.Count !=0)
                objClientBOIDList.Insert(0,new  modClientBOID { CCLIENTBOID="--Select--",CDPID="--Select--"});
            string vEntityNameCode = string.Empty;
            string vEntityDpCode = string.Empty;
            string vGstCode = string.Empty;

            // Only the first row counts, and each code is upper-cased and trimmed. When the table
            // is null or empty, only vEntityNameCode becomes "NEWLY", and vEntityDpCode and
            // vGstCode stay empty strings.
            DataTable dtEntityCode = new DAL.dalProfileChange(DN).ProfileEntityCodeCheck(CommonNumber, FirmNumber);

            if (dtEntityCode != null && dtEntityCode.Rows.Count > 0)
            {
                vEntityNameCode = dtEntityCode.Rows[0]["ENTITYCODE"].ToString().ToUpper().Trim();
                vEntityDpCode = dtEntityCode.Rows[0]["DPCODE"].ToString().ToUpper().Trim();
                vGstCode = dtEntityCode.Rows[0]["GSTCODE"].ToString().ToUpper().Trim();
            }
            else
                vEntityNameCode = "NEWLY";

    
            // The items have no names here, only positions 0 to 8: mode, request list, closed,
            // BOID list, active, dormant, entity code, DP code and GST code. Reordering or
            // inserting changes which value sits at each index of the packed collection.
            objListContainer = Compressor.AddCollection(new byte[][] {
                Compressor.ExeByte(vProfileStatus),
                Compressor.ExeByte(vProfileReqCheckList),
                Compressor.ExeByte(vProflieClosed),
                Compressor.ExeByte(objClientBOIDList),
                Compressor.ExeByte(vProflieActive),
                Compressor.ExeByte(vProflieDormant),
                Compressor.ExeByte(vEntityNameCode),
                Compressor.ExeByte(vEntityDpCode),
                Compressor.ExeByte(vGstCode) });
            return Compressor.Execute(objListContainer);
        }

        /// <summary>
        /// Takes OptionType straight to the DAL query and packs the resulting bank list as the only
        /// item of the archive.
        /// </summary>
        public clsZipFile GetBankDetails(string OptionType)
        {
            List<ListContainer> objListContainer = new List<ListContainer>();

            List<BankDetails> objBankDetails =null;

            DataTable objBankDetailsData = new DAL.dalProfileChange(DN).GetBankDetails(OptionType);

            // A null list is passed because GetBankDetailsList ignores its second argument and
            // builds a new list.
            objBankDetails = GetBankDetailsList(objBankDetailsData, objBankDetails);

            objListContainer = Compressor.AddCollection(new byte[][] { Compressor.ExeByte(objBankDetails) });
            return Compressor.Execute(objListContainer);
        }

        #endregion

        #region Private Section
        
        /// <summary>
        /// Whatever FlatPanData holds on entry is replaced, so the parameter only serves as a
        /// return slot. Each row becomes a BankDetails with BankCode and BankName, ordered by
        /// BankName with the default string comparer.
        /// </summary>
        private List<BankDetails> GetBankDetailsList(DataTable p, List<BankDetails> FlatPanData)
        {
            FlatPanData = new List<BankDetails>();

            // An empty table gives an empty list. Field<string> returns null for a DBNull cell,
            // and OrderBy places null names before any text.
            FlatPanData = p.Rows.Cast<DataRow>().Select(r => new BankDetails
            {
                BankCode = r.Field<string>("BankCode"),
                BankName = r.Field<string>("BankName"),
            }).OrderBy(r=>r.BankName).ToList();

            return FlatPanData;
            
        }

        /// <summary>
        /// Maps every row to a modClientBOID with its DP ID, BOID and CWITHPAN value.
        /// </summary>
        private List<modClientBOID> GetClientBOIDList(DataTable p)
        {
            List<Model.modClientBOID> objModClientBOIDList = null;
            // An empty table returns null, and Profilestatus tests for null before inserting its
            // placeholder.
            if (p.Rows.Count == 0)
                return null;

            // CWITHPAN is read as non-nullable decimal, so a DBNull in that column makes
            // Field<decimal> throw InvalidCastException, while the string columns come back as
            // null.
            objModClientBOIDList = p.Rows.Cast<DataRow>().Select(r => new Model.modClientBOID
            {
                CDPID = r.Field<string>("CDPID"),
                CCLIENTBOID = r.Field<string>("CCLIENTBOID"),
                CWITHPAN=r.Field<decimal>("CWITHPAN"),
                
            }).ToList();

            return objModClientBOIDList;
        }

        /// <summary>
        /// When IsAvailable is true, every row maps to one modProfileReqCheck. Each *id field and
        /// each IsReq_ flag is read as a nullable int, so DBNull cells become null rather than
        /// failing.
        /// </summary>
        private List<modProfileReqCheck> GetProfileReqCheck(DataTable p, bool IsAvailable)
        {
            List<modProfileReqCheck> objProfileReqCheck = null;
            if (IsAvailable)
            {
                // allowCREupdate is set to true for every mapped row regardless of the data. It is
                // the only field not read from a column.
                objProfileReqCheck = p.Rows.Cast<DataRow>().Select(r => new modProfileReqCheck
                {
                    ProfileContactChangeid = r.Field<int?>("ProfileContactChangeid"),
                    ProfileContactChangeOverseasid = r.Field<int?>("ProfileContactChangeOverseasid"),

                    allowCREupdate = true,
                    ProfileBankdetailsid = r.Field<int?>("ProfileBankdetailsid"),
                    ProfileExecutionAuthorityid = r.Field<int?>("ProfileExecutionAuthorityid"),
                    ProfileExposureSchemeMarginid = r.Field<int?>("ProfileExposureSchemeMarginid"),
                    ProfileKRADetailsid = r.Field<int?>("ProfileKRADetailsid"),
                    ProfileNominationDpChangeid = r.Field<int?>("ProfileNominationDpChangeid"),
                    ProfileNominationDpChangeMinorid = r.Field<int?>("ProfileNominationDpChangeMinorid"),
                    ProfileNominationDpChangeMinorDetailsid = r.Field<int?>("ProfileNominationDpChangeMinorDetailsid"),
                    ProfileNominationDpGuardianid = r.Field<int?>("ProfileNominationDpGuardianid"),
                    OtherLinks_ProfileNominationDpChangeid = r.Field<int?>("OtherLinks_ProfileNominationDpChangeid"),
                    OtherLinks_ProfileNominationDpChangeMinorid = r.Field<int?>("OtherLinks_ProfileNominationDpChangeMinorid"),
                    OtherLinks_ProfileNominationDpChangeMinorDetailsid = r.Field<int?>("OtherLinks_ProfileNominationDpChangeMinorDetailsid"),
                    OtherLinks_ProfileNominationDpGuardianid = r.Field<int?>("OtherLinks_ProfileNominationDpGuardianid"),


                    ProfileNominationChangeid = r.Field<int?>("ProfileNominationChangeid"),
                    ProfileNominationChangeMinorid = r.Field<int?>("ProfileNominationChangeMinorid"),
                    ProfileNominationChangeMinorDetailsid = r.Field<int?>("ProfileNominationChangeMinorDetailsid"),
                    ProfileNominationGuardianid = r.Field<int?>("ProfileNominationGuardianid"),
                    ProfilePOAActivationid = r.Field<int?>("ProfilePOAActivationid"),
                    ProfileTradingDPActivationid = r.Field<int?>("ProfileTradingDPActivationid"),
                    ProfileValuationSchemeid = r.Field<int?>("ProfileValuationSchemeid"),

                    IsReq_tProfileBankdetails = r.Field<int?>("IsReq_tProfileBankdetails"),
                    IsReq_tProfileContactChange = r.Field<int?>("IsReq_tProfileContactChange"),

                    IsReq_tProfileContactChangeOverseas = r.Field<int?>("IsReq_tProfileContactChangeOverseas"),
                    IsReq_tProfileExecutionAuthority = r.Field<int?>("IsReq_tProfileExecutionAuthority"),
                    IsReq_tProfileExposureSchemeMargin = r.Field<int?>("IsReq_tProfileExposureSchemeMargin"),
                    IsReq_tProfileKRADetails = r.Field<int?>("IsReq_tProfileKRADetails"),
                    IsReq_tProfileNominationChange = r.Field<int?>("IsReq_tProfileNominationChange"),
                    IsReq_tProfileNominationChangeMinor = r.Field<int?>("IsReq_tProfileNominationChangeMinor"),
                    IsReq_tProfileNominationChangeMinorDetails = r.Field<int?>("IsReq_tProfileNominationChangeMinorDetails"),
                    IsReq_tProfileNominationGuardian = r.Field<int?>("IsReq_tProfileNominationGuardian"),
                    IsReq_tProfileNominationDpChange = r.Field<int?>("IsReq_tProfileNominationDpChange"),
                    IsReq_tProfileNominationDpChangeMinor = r.Field<int?>("IsReq_tProfileNominationDpChangeMinor"),
                    IsReq_tProfileNominationDpChangeMinorDetails = r.Field<int?>("IsReq_tProfileNominationDpChangeMinorDetails"),
                    IsReq_tProfileNominationDpGuardian = r.Field<int?>("IsReq_tProfileNominationDpGuardian"),
                    IsReq_tProfilePOAActivation = r.Field<int?>("IsReq_tProfilePOAActivation"),
                    IsReq_tProfileTradingDPActivation = r.Field<int?>("IsReq_tProfileTradingDPActivation"),
                    IsReq_tProfileValuationScheme = r.Field<int?>("IsReq_tProfileValuationScheme"),

                }).ToList();
            }
            else
            {
                // An unavailable result is an empty list, never null, so callers can count or
                // iterate it without a null check.
                objProfileReqCheck = new List<modProfileReqCheck>();
            }
            return objProfileReqCheck;
        }
        
        /// <summary>
        /// Replaces a whole short digit string with asterisks. The regex needs the entire input to
        /// be digits and between 2 and GroupLen + MaxGroup characters long. Any other input comes
        /// back unchanged.
        /// </summary>
        private string ApplyMaskMobilenumber(string strMobilenumber, int GroupLen = 1, int MaxGroup = 2)
        {

            if (string.IsNullOrWhiteSpace(strMobilenumber))
                return string.Empty;


            // Out-of-range arguments are clamped before they go into the pattern. GroupLen below 1
            // becomes 1, but MaxGroup below 1 becomes 2, not 1.
            if (GroupLen < 1)
                GroupLen = 1;

            if (MaxGroup < 1)
                MaxGroup = 2;
            // With the defaults the pattern is (^[0-9]{1,1})([0-9]{1,2}$). Because it is anchored
            // at both ends, "123" matches as "1" plus "23", while a ten-digit value finds no
            // match.
            string strPattern = @"(^[0-9]{1," + GroupLen + "})([0-9]{1," + MaxGroup + "}$)";

            // "*".PadLeft(n, '*') yields n asterisks for n of at least 1, and "".PadLeft(m, '*')
            // yields m, so the match becomes one asterisk per digit. For example, "123" becomes
            // "***".
            string res = Regex.Replace(strMobilenumber, strPattern, m => "*".PadLeft(m.Groups[1].Length, '*') + "".PadLeft(m.Groups[2].Length, '*'));

            return res;

        }

        /// <summary>
        /// Same logic and clamping as ApplyMaskMobilenumber with larger defaults of 2 and 3. Called
        /// with those values, only all-digit inputs of 2 to 5 characters match and are fully
        /// starred.
        /// </summary>
        private string ApplyMaskMobilenumber2(string strMobilenumber, int GroupLen = 2, int MaxGroup = 3)
        {

            if (string.IsNullOrWhiteSpace(strMobilenumber))
                return string.Empty;


            if (GroupLen < 1)
                GroupLen = 1;

            if (MaxGroup < 1)
                MaxGroup = 2;
            string strPattern = @"(^[0-9]{1," + GroupLen + "})([0-9]{1," + MaxGroup + "}$)";

            string res = Regex.Replace(strMobilenumber, strPattern, m => "*".PadLeft(m.Groups[1].Length, '*') + "".PadLeft(m.Groups[2].Length, '*'));

            return res;

        }

        /// <summary>
        /// Hides everything before the '@' and keeps the '@' and the domain. Blank input gives an
        /// empty string, and input without an '@' is returned unchanged because the lookahead never
        /// succeeds.
        /// </summary>
        private string ApplyMaskEmail(string strMail)
        {
            if (string.IsNullOrWhiteSpace(strMail))
                return string.Empty;

            // The greedy .* runs to the end and backtracks to the last position followed by '@',
            // so with several '@' signs everything before the last one is covered. A local part of
            // three characters becomes "***".
            string strPattern = @"([^\s]|^).*(?=@)";

            // Each match is replaced by as many asterisks as it has characters, so the masked text
            // keeps its original length.
            string res = Regex.Replace(strMail, strPattern, m => "*".PadLeft(m.Length, '*'));

            return res;

        }

        /// <summary>
        /// Returns true when mstrole has at least one row whose crolecode is in the four listed
        /// codes. The query has no other filter, so the answer depends only on the table's
        /// contents.
        /// </summary>
        private bool GetrolePAN()
        {
            // The query is a fixed literal with no parameters, so string.Format changes nothing
            // here.
            string lstrquery = string.Format(@"select * from mstrole where crolecode in ('D015','D016','D017','D018')");

            DataTable dt = new DAL.dalLDClassLibrary(DN).LD_DataTable(lstrquery);

            if (dt.Rows.Count > 0)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Maps the first contact row into a modProfileContactChange, or builds an empty one when
        /// IsAvailable is false. It then decides whether mobiles and emails are masked and sets
        /// Unmaskroles to match.
        /// </summary>
        private modProfileContactChange GetProfileContactChange(DataTable p, bool IsAvailable, string FirmNumber)
        {
            modProfileContactChange objStatus = null;

            if (IsAvailable)
            {
                // Only the first row is used. upddt is read as a non-nullable DateTime, so a
                // DBNull there throws, while the string columns become null.
                objStatus = p.Rows.Cast<DataRow>().Select(r => new modProfileContactChange
                {

                    IsReadOnly = this.NN,
                    Address1 = r.Field<string>("CCADDR1"),
                    Address2 = r.Field<string>("CCADDR2"),
                    Address3 = r.Field<string>("CCADDR3"),
                    ResidenceType = r.Field<string>("cresidencetype"),
                    City = r.Field<string>("CCCITY"),
                    State = r.Field<string>("CCSTATE"),
                    Country = r.Field<string>("CCCOUNTRY"),
                    StateCode = r.Field<string>("CCSTATECode"),
                    CountryCode = r.Field<string>("CCCOUNTRYCode"),
                    Pincode = r.Field<string>("CCPINCODE"),
                    STDPager = r.Field<string>("CRESPAGER"),
                    Email = r.Field<string>("CEMAIL"),
                    EmailCC = r.Field<string>("CCOMNUMBER"),
                    Phone = r.Field<string>("CRESPHONE"),
                    MobileNumber = r.Field<string>("CCOMMOBILE"),
                    MobileNumber2 = r.Field<string>("cCCOMMOBILE2"),
                    UpdDate = r.Field<DateTime>("upddt"),
                    UpdUser = r.Field<string>("updusr"),

                    Unmaskroles = false,
                }).FirstOrDefault();


            }
            else
            {
                // The empty fallback carries only IsReadOnly, so later masking works on null
                // fields. The mask helpers return empty strings for those nulls.
                objStatus = new modProfileContactChange();
                objStatus.IsReadOnly = this.NN;
            }

            // The && short-circuits, so GetrolePAN runs its database query only for this one firm
            // number. For every other firm the data stays unmasked and Unmaskroles becomes true.
            if (FirmNumber == "00114451" && !GetrolePAN())
            {

                // Each contact value uses its own mask helper. Both mobiles use digit-group sizes
                // of 1 and 2, and both email fields keep their domain.
                objStatus.MobileNumber = ApplyMaskMobilenumber(objStatus.MobileNumber, 1, 2);
                objStatus.MobileNumber2 = ApplyMaskMobilenumber(objStatus.MobileNumber2, 1, 2);
                objStatus.Email = ApplyMaskEmail(objStatus.Email);
                objStatus.EmailCC = ApplyMaskEmail(objStatus.EmailCC);
                objStatus.Unmaskroles = false;
            }
            else
                objStatus.Unmaskroles = true;

            return objStatus;
        }

        /// <summary>
        /// Maps the first permanent-address proof row, or builds an empty model. For the two listed
        /// firm numbers it then partly masks an AADHAAR proof ID.
        /// </summary>
        private modProfileContactChangePer GetProfileContactChangePer(DataTable p, bool IsAvailable, string FirmNumber)
        {
            modProfileContactChangePer objStatus = null;

            if (IsAvailable)
            {


                objStatus = p.Rows.Cast<DataRow>().Select(r => new modProfileContactChangePer
                {
                    PerProofType = r.Field<string>("PROOFTYPE"),
                    PerProofID = r.Field<string>("PROOFID"),
                    PerProofDesc = r.Field<string>("PROOFDESC"),
                    PerProofDtlsId = r.Field<int?>("CPROOFDTLSID"),
                    PerIssueDate=r.Field<DateTime?>("dissuingdt"),
                    IsReadOnly = this.NN,
                }
                ).FirstOrDefault();

            }
            else
            {
                objStatus = new modProfileContactChangePer();
                objStatus.IsReadOnly = this.NN;

            }
            // The description is trimmed before the exact, case-sensitive comparison with
            // "AADHAAR". Blank or other descriptions skip masking.
            if ((FirmNumber == "00114451" || FirmNumber == "00000011") && !string.IsNullOrWhiteSpace(objStatus.PerProofDesc) && objStatus.PerProofDesc.Trim() == "AADHAAR")
            {
                // IDs shorter than 12 characters are returned as they are, because the
                // Substring(8, 4) below needs at least 12.
                if (objStatus.PerProofID.Length < 12)
                    return objStatus;

                // The first 2 characters are kept, 6 asterisks are added and the characters at
                // indexes 8 to 11 are appended, so "123456789012" becomes "12******9012". Anything
                // past index 11 is dropped.
                objStatus.PerProofID = objStatus.PerProofID.Substring(0, 2).PadRight(8, '*') + objStatus.PerProofID.Substring(8, 4);
            }



            return objStatus;
        }

        /// <summary>
        /// Does the same as GetProfileContactChangePer for the correspondence proof. It also copies
        /// the three correspondence address lines and dCorrIssuingdt.
        /// </summary>
        private modProfileContactChangeCorr GetProfileContactChangeCorr(DataTable p, bool IsAvailable, string FirmNumber)
        {
            modProfileContactChangeCorr objStatus = null;
            if (IsAvailable)
            {
                objStatus = p.Rows.Cast<DataRow>().Select(r => new modProfileContactChangeCorr
                {
                    CorrAddr1 = r.Field<string>("CorrAddr1"),
                    CorrAddr2 = r.Field<string>("CorrAddr2"),
                    CorrAddr3 = r.Field<string>("CorrAddr3"),
                    CorrProofType = r.Field<string>("PROOFTYPE"),
                    CorrProofID = r.Field<string>("PROOFID"),
                    CorrProofDesc = r.Field<string>("PROOFDESC"),
                    CorrProofDtlsId = r.Field<int?>("CPROOFDTLSID"),
                    CorrIssueDate=r.Field<DateTime?>("dCorrIssuingdt"),
                    IsReadOnly = this.NN,

                }
                ).FirstOrDefault();

            }
            else
            {
                objStatus = new modProfileContactChangeCorr();
                objStatus.IsReadOnly = this.NN;
            }

            // Uses the same firm list, the same trimmed "AADHAAR" test and the same 12-character
            // minimum as the permanent proof. A valid ID keeps its first 2 and characters 8 to 11.
            if ((FirmNumber == "00114451" || FirmNumber == "00000011") && !string.IsNullOrWhiteSpace(objStatus.CorrProofDesc) && objStatus.CorrProofDesc.Trim() == "AADHAAR")
            {
                if (objStatus.CorrProofID.Length < 12)
                    return objStatus;

                objStatus.CorrProofID = objStatus.CorrProofID.Substring(0, 2).PadRight(8, '*') + objStatus.CorrProofID.Substring(8, 4);
            }

            return objStatus;
        }

        /// <summary>
        /// Maps the first ID-proof row into modProfileIDProof, including its address lines and
        /// location codes. When isAvailble is false it returns an empty model with IsReadOnly only.
        /// </summary>
        private modProfileIDProof GetIDProofChange(DataTable dt, bool isAvailble)
        {
            modProfileIDProof objModel = null;

            DateTime vDateTime = DateTime.Today;
            if (isAvailble)
            {
                // All dates are nullable, so DBNull becomes null. If the flag is true but the
                // table has no rows, FirstOrDefault returns null.
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileIDProof
                {

                    IDProofId = r.Field<int?>("idproofid"),
                    IDProofType = r.Field<string>("cidproof"),
                    IDProofAccNo = r.Field<string>("cidactnumber"),
                    ProfileIDProofName = r.Field<string>("cidproofname"),
                    ProfileIDProofIssuedate = r.Field<DateTime?>("didexpirydt"),
                    IDProofAddress1 = r.Field<string>("caddline1"),
                    IDProofAddress2 = r.Field<string>("caddline2"),
                    IDProofAddress3 = r.Field<string>("caddline3"),
                    SBCity = r.Field<string>("CCCITY"),
                    SBCountry = r.Field<string>("CCCOUNTRY"),
                    SBState = r.Field<string>("CCSTATE"),
                    SBCountryCode = r.Field<string>("CCCOUNTRYCode"),
                    SBStateCode = r.Field<string>("CCSTATECODE"),
                    SBCityCode = r.Field<string>("CCITYCODE"),
                    SBPincode = r.Field<string>("CCPINCODE"),

                    IsReadOnly = this.NN,

                    IDUpdDate = r.Field<DateTime?>("dupddt"),
                    IDUpdUser = r.Field<string>("cupduser"),
                    ClientProofID = r.Field<string>("IDPROOFCODE")
                }).FirstOrDefault();


            }
            else
            {
                objModel = new modProfileIDProof();
                objModel.IsReadOnly = this.NN;

            }
            return objModel;
        }

        /// <summary>
        /// Maps the first KRA row, including risk category, status, scheme code and KRA dates.
        /// Unlike the contact helpers, FirmNumber is not used to mask anything here.
        /// </summary>
        private modProfileKRADetails GetKRADetails(DataTable dt, bool IsAvailble, string FirmNumber)
        {
            modProfileKRADetails objModel = null;

            DateTime vDateTime = DateTime.Today;
            if (IsAvailble)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileKRADetails
                {

                    KRAId = r.Field<int?>("KRAId"),
                    KRASBCity =r.Field<string>("CCCITY"),
                    KRASBCountry =r.Field<string>("CCCOUNTRY"),
                    KRASBState = r.Field<string>("CCSTATE"),
                    KRASBCountryCode =r.Field<string>("CCCOUNTRYCODE"),
                    KRASBStateCode =r.Field<string>("CCSTATECODE"),
                    KRASBCityCode = r.Field<string>("CCITYCODE"),
                    KRASBPincode =r.Field<string>("ccPINCODE"),
                    KRARiskCat = r.Field<string>("cKRARISKCAT"),
                    KRAPermanentAccNo = r.Field<string>("cKRAPAN"),
                    KRAAddl1 = r.Field<string>("cGEN_NAME"),
                    KRAAddl51 = r.Field<DateTime?>("kraindt"),
                    KRAAddStatus = r.Field<string>("cKRARESSTATUS"),
                    KRAAddl5 = r.Field<DateTime?>("dkraupdt"),
                    KRASchemeCode = r.Field<string>("cSCHEMECODE"),
                    IsReadOnly = this.NN,
                    KRAUpdDate = r.Field<DateTime?>("upddt"),
                    KRAUpdUser = r.Field<string>("updusr"),

                }).FirstOrDefault();


            }
            else
            {
                objModel = new modProfileKRADetails();
                objModel.IsReadOnly = this.NN;
            }
            return objModel;
        }

        /// <summary>
        /// Despite its name, isReadOnly acts as the availability flag: true maps the first
        /// nomination row and false returns an empty model.
        /// </summary>
        private modProfileNominationChange GetNominationChange(DataTable dt, bool isReadOnly)
        {
            // This first instance is replaced on both branches. When the flag is true but the
            // table has no rows, the method returns null.
            modProfileNominationChange objModel = new modProfileNominationChange();
            if (isReadOnly)
            {
                // The nominee and guardian details come from one row. The relationship fields are
                // fixed to "1", while dates, percentage and ages are nullable.
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileNominationChange
                {
                    IsReadOnly = this.NN,

                    NomineeRegDate = r.Field<DateTime?>("dregdt"),
                    NomineeName = r.Field<string>("CNOMINEE"),
                    NomineePerAddress = r.Field<string>("CPERMADDR"),
                    NomineeCorrAddress = r.Field<string>("CCORRADDR"),
                    NomineeStatus = r.Field<string>("cstatus"),
                    NomineeGuardian = r.Field<string>("CGUARDIAN"),
                    NomineePerc = r.Field<int?>("NPERC"),
                    NomineeCMaker = r.Field<string>("CMAKER"),
                    NomineeCChecker = r.Field<string>("CCHECKER"),
                    NomineeDActiveDate = r.Field<DateTime?>("DACTIVEDT"),
                    NomineeAttested = r.Field<string>("CATTESTED"),
                    NomineeAttestorCode = r.Field<string>("CATTESTORCODE"),
                    NomineeHolder = r.Field<string>("CHOLDER"),
                    NomineeReason = r.Field<string>("CREASON"),
                    NomineeCRelationShip = "1",//No Fields in database
                    NomineeEmail = r.Field<string>("CEMAIL"),
                    NomineeMobileNumber = r.Field<string>("cmobnumber"),
                    NomineeCity = r.Field<string>("CCITY"),
                    NomineeState = r.Field<string>("CSTATE"),
                    NomineeStateCode = r.Field<string>("CSTATECODE"),
                    NomineeCityCode = r.Field<string>("CCITYCODE"),
                    NomineeCountry = r.Field<string>("CCOUNTRY"),
                    NomineeCountryCode = r.Field<string>("CCOUNTRYCODE"),
                    NomineePincode = r.Field<string>("CPINCODE"),
                    NomineeGuardRegDate = r.Field<DateTime?>("dguardregdt"),
                    NomineeGuardName = r.Field<string>("CGUARDNAME"),
                    NomineeGuardPerAddress = r.Field<string>("CGUARDPERMADDR"),
                    NomineeGuardCorrAddress = r.Field<string>("CGUARDCORRADDR"),
                    NomineeGuardStatus = r.Field<string>("CGUARDSTATUS"),
                    NomineeGuardHolder = r.Field<string>("CGUARDHOLDER"),
                    NomineeGuardReason = r.Field<string>("CGUARDREASON"),
                    NomineeGuardCRelationShip = "1",//No Fields in database
                    NomineeGuardEmail = r.Field<string>("CGUARDEMAIL"),
                    NomineeGuardMobileNumber = r.Field<string>("cguardmobnumber"),
                    NomineeGuardCity = r.Field<string>("CGUARDCITY"),
                    NomineeGuardState = r.Field<string>("CGUARDSTATE"),
                    NomineeGuardStateCode = r.Field<string>("CGUARDSTATECODE"),
                    NomineeGuardCityCode = r.Field<string>("CGUARDCITYCODE"),
                    NomineeGuardCountry = r.Field<string>("CGUARDCOUNTRY"),
                    NomineeGuardCountryCode = r.Field<string>("CGUARDCOUNTRYCODE"),
                    NomineeGuardPincode = r.Field<string>("CGUARDPINCODE"),
                    NomineeGuardDob = r.Field<DateTime?>("cGuardDob"),
                     NomineeDob = r.Field<DateTime?>("cNomineeDob"),
                    NomineeGuardAge = r.Field<int?>("CGUARDAGE"),
                    NomineeAge = r.Field<int?>("NAGE"),

                }).FirstOrDefault();
            }
            else
            {
                objModel = new modProfileNominationChange();
                objModel.IsReadOnly = this.NN;
            }


            return objModel;
        }

        /// <summary>
        /// Sets only IsReadOnly, from the first row when the flag is true. A true flag with an
        /// empty table therefore gives null, not an empty model.
        /// </summary>
        private modProfileNominationGuardian GetNominationGuardian(DataTable dt, bool isReadOnly)
        {
            modProfileNominationGuardian objModel = null;
            if (isReadOnly)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileNominationGuardian
                {
                    IsReadOnly = this.NN,
                }).FirstOrDefault();
            }
            else
            {
                objModel = new modProfileNominationGuardian();
                objModel.IsReadOnly = this.NN;
            }

            return objModel;
        }

        /// <summary>
        /// Same column mapping as GetNominationChange, returned as a modProfileNominationDpChange.
        /// It also returns null when the flag is true and the table is empty.
        /// </summary>
        private modProfileNominationDpChange GetNominationDpChange(DataTable dt, bool isReadOnly)
        {
            modProfileNominationDpChange objModel = new modProfileNominationDpChange();

            DateTime vDateTime = DateTime.Today;
            if (isReadOnly)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileNominationDpChange
                {
                    IsReadOnly = this.NN,
                    NomineeRegDate = r.Field<DateTime?>("dregdt"),
                    NomineeName = r.Field<string>("CNOMINEE"),
                    NomineePerAddress = r.Field<string>("CPERMADDR"),
                    NomineeCorrAddress = r.Field<string>("CCORRADDR"),
                    NomineeStatus = r.Field<string>("cstatus"),
                    NomineeGuardian = r.Field<string>("CGUARDIAN"),
                    NomineePerc = r.Field<int?>("NPERC"),
                    NomineeCMaker = r.Field<string>("CMAKER"),
                    NomineeCChecker = r.Field<string>("CCHECKER"),
                    NomineeDActiveDate = r.Field<DateTime?>("DACTIVEDT"),
                    NomineeAttested = r.Field<string>("CATTESTED"),
                    NomineeAttestorCode = r.Field<string>("CATTESTORCODE"),
                    NomineeHolder = r.Field<string>("CHOLDER"),
                    NomineeReason = r.Field<string>("CREASON"),
                    NomineeCRelationShip = "1",//No Fields in database
                    NomineeEmail = r.Field<string>("CEMAIL"),
                    NomineeMobileNumber = r.Field<string>("cmobnumber"),
                    NomineeCity = r.Field<string>("CCITY"),
                    NomineeState = r.Field<string>("CSTATE"),
                    NomineeStateCode = r.Field<string>("CSTATECODE"),
                    NomineeCityCode = r.Field<string>("CCITYCODE"),
                    NomineeCountry = r.Field<string>("CCOUNTRY"),
                    NomineeCountryCode = r.Field<string>("CCOUNTRYCODE"),
                    NomineePincode = r.Field<string>("CPINCODE"),
                    NomineeGuardRegDate = r.Field<DateTime?>("dguardregdt"),
                    NomineeGuardName = r.Field<string>("CGUARDNAME"),
                    NomineeGuardPerAddress = r.Field<string>("CGUARDPERMADDR"),
                    NomineeGuardCorrAddress = r.Field<string>("CGUARDCORRADDR"),
                    NomineeGuardStatus = r.Field<string>("CGUARDSTATUS"),
                    NomineeGuardHolder = r.Field<string>("CGUARDHOLDER"),
                    NomineeGuardReason = r.Field<string>("CGUARDREASON"),
                    NomineeGuardCRelationShip = "1",//No Fields in database
                    NomineeGuardEmail = r.Field<string>("CGUARDEMAIL"),
                    NomineeGuardMobileNumber = r.Field<string>("cguardmobnumber"),
                    NomineeGuardCity = r.Field<string>("CGUARDCITY"),
                    NomineeGuardState = r.Field<string>("CGUARDSTATE"),
                    NomineeGuardStateCode = r.Field<string>("CGUARDSTATECODE"),
                    NomineeGuardCityCode = r.Field<string>("CGUARDCITYCODE"),
                    NomineeGuardCountry = r.Field<string>("CGUARDCOUNTRY"),
                    NomineeGuardCountryCode = r.Field<string>("CGUARDCOUNTRYCODE"),
                    NomineeGuardPincode = r.Field<string>("CGUARDPINCODE"),
                    NomineeGuardDob = r.Field<DateTime?>("cGuardDob"),
                    NomineeGuardAge = r.Field<int?>("CGUARDAGE"),
                    NomineeDob = r.Field<DateTime?>("cNomineeDob"),
                    NomineeAge = r.Field<int?>("NAGE"),

                }).FirstOrDefault();

            }
            else
            {
                objModel = new modProfileNominationDpChange();
                objModel.IsReadOnly = this.NN;
            }


            return objModel;
        }

        /// <summary>
        /// Reads the same nominee and guardian columns as GetNominationDpChange into a
        /// modProfileNominationDpGuardian.
        /// </summary>
        private modProfileNominationDpGuardian GetNominationDpGuardian(DataTable dt, bool isReadOnly)
        {
            modProfileNominationDpGuardian objModel = null;

            DateTime vDateTime = DateTime.Today;
            if (isReadOnly)
            {

                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileNominationDpGuardian
                {
                    IsReadOnly = this.NN,
                    NomineeRegDate = r.Field<DateTime?>("dregdt"),
                    NomineeName = r.Field<string>("CNOMINEE"),
                    NomineePerAddress = r.Field<string>("CPERMADDR"),
                    NomineeCorrAddress = r.Field<string>("CCORRADDR"),
                    NomineeStatus = r.Field<string>("cstatus"),
                    NomineeGuardian = r.Field<string>("CGUARDIAN"),
                    NomineePerc = r.Field<int?>("NPERC"),
                    NomineeCMaker = r.Field<string>("CMAKER"),
                    NomineeCChecker = r.Field<string>("CCHECKER"),
                    NomineeDActiveDate = r.Field<DateTime?>("DACTIVEDT"),
                    NomineeAttested = r.Field<string>("CATTESTED"),
                    NomineeAttestorCode = r.Field<string>("CATTESTORCODE"),
                    NomineeHolder = r.Field<string>("CHOLDER"),
                    NomineeReason = r.Field<string>("CREASON"),
                    NomineeCRelationShip = "1",//No Fields in database
                    NomineeEmail = r.Field<string>("CEMAIL"),
                    NomineeMobileNumber = r.Field<string>("cmobnumber"),
                    NomineeCity = r.Field<string>("CCITY"),
                    NomineeState = r.Field<string>("CSTATE"),
                    NomineeStateCode = r.Field<string>("CSTATECODE"),
                    NomineeCityCode = r.Field<string>("CCITYCODE"),
                    NomineeCountry = r.Field<string>("CCOUNTRY"),
                    NomineeCountryCode = r.Field<string>("CCOUNTRYCODE"),
                    NomineePincode = r.Field<string>("CPINCODE"),
                    NomineeGuardRegDate = r.Field<DateTime?>("dguardregdt"),
                    NomineeGuardName = r.Field<string>("CGUARDNAME"),
                    NomineeGuardPerAddress = r.Field<string>("CGUARDPERMADDR"),
                    NomineeGuardCorrAddress = r.Field<string>("CGUARDCORRADDR"),
                    NomineeGuardStatus = r.Field<string>("CGUARDSTATUS"),
                    NomineeGuardHolder = r.Field<string>("CGUARDHOLDER"),
                    NomineeGuardReason = r.Field<string>("CGUARDREASON"),
                    NomineeGuardCRelationShip = "1",//No Fields in database
                    NomineeGuardEmail = r.Field<string>("CGUARDEMAIL"),
                    NomineeGuardMobileNumber = r.Field<string>("cguardmobnumber"),
                    NomineeGuardCity = r.Field<string>("CGUARDCITY"),
                    NomineeGuardState = r.Field<string>("CGUARDSTATE"),
                    NomineeGuardStateCode = r.Field<string>("CGUARDSTATECODE"),
                    NomineeGuardCityCode = r.Field<string>("CGUARDCITYCODE"),
                    NomineeGuardCountry = r.Field<string>("CGUARDCOUNTRY"),
                    NomineeGuardCountryCode = r.Field<string>("CGUARDCOUNTRYCODE"),
                    NomineeGuardPincode = r.Field<string>("CGUARDPINCODE"),
                    NomineeGuardDob = r.Field<DateTime?>("cGuardDob"),
                    NomineeGuardAge = r.Field<int?>("CGUARDAGE"),
                    NomineeDob = r.Field<DateTime?>("cNomineeDob"),
                    NomineeAge = r.Field<int?>("NAGE"),

                }).FirstOrDefault();


            }
            else
            {
                objModel = new modProfileNominationDpGuardian();
                objModel.IsReadOnly = this.NN;
            }

            return objModel;
        }

        /// <summary>
        /// Whether or not data is available, only IsReadOnly is set. The single difference is that
        /// a true flag with no rows returns null.
        /// </summary>
        private modProfileThirdpartyAuth GetThirdpartyAuth(DataTable dt, bool isAvailble)
        {
            modProfileThirdpartyAuth objModel = null;

            DateTime vDateTime = DateTime.Today;

            if (isAvailble)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileThirdpartyAuth
                {
                    IsReadOnly = this.NN,
                }).FirstOrDefault();
            }
            else
            {
                objModel = new modProfileThirdpartyAuth();
                objModel.IsReadOnly = this.NN;
            }

            return objModel;
        }

        /// <summary>
        /// Maps the first row's location fields, the update stamp and CSBADDR into
        /// modProfileTradingDPActivation, or returns an empty model with IsReadOnly.
        /// </summary>
        private modProfileTradingDPActivation GetTradingDPActivation(DataTable dt, bool isAvailble)
        {
            modProfileTradingDPActivation objModel = null;

            DateTime vDateTime = DateTime.Today;
            if (isAvailble)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r =>
                    new modProfileTradingDPActivation
                    {
                        SBCity = r.Field<string>("CCCITY"),
                        SBCountry = r.Field<string>("CCCOUNTRY"),
                        SBState = r.Field<string>("CCSTATE"),
                        SBCountryCode = r.Field<string>("CCOUNTRYCODE"),
                        SBStateCode = r.Field<string>("CCSTATECODE"),
                        SBCityCode = r.Field<string>("CCITYCODE"),
                        SBPincode = r.Field<string>("CCPINCODE"),     
                        IsReadOnly=this.NN,
                        TrdDPUpdDate = r.Field<DateTime?>("upddt"),
                        TrdDPUpdUser = r.Field<string>("updusr"),
                        TrdDpSBAddress = r.Field<string>("CSBADDR")
                    }).FirstOrDefault();
            }
            else
            {
                objModel = new modProfileTradingDPActivation();
                objModel.IsReadOnly = this.NN;
            }


            return objModel;
        }

        /// <summary>
        /// Like GetThirdpartyAuth, it only sets IsReadOnly, and FirstOrDefault gives null when the
        /// flag is true but no rows exist.
        /// </summary>
        private modProfileDormantActivation GetDormanActivation(DataTable dt, bool isAvailble)
        {

            modProfileDormantActivation objModel = null;

            DateTime vDateTime = DateTime.Today;

            if (isAvailble)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileDormantActivation
                {
                    IsReadOnly = this.NN,
                }).FirstOrDefault();


            }
            else
            {
                objModel = new modProfileDormantActivation();

                objModel.IsReadOnly = this.NN;
            }
            return objModel;
        }

        /// <summary>
        /// Reads Panupdation from the first row. For one firm number it then masks that value with
        /// ApplyMaskMobilenumber2 unless GetrolePAN finds a listed role.
        /// </summary>
        private modProfilepanupdate GetProfilepanupdate(DataTable dt, bool isAvailble , string FirmNumber)
        {

            modProfilepanupdate objModel = null;

            DateTime vDateTime = DateTime.Today;

            if (isAvailble)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfilepanupdate
                {
                    IsReadOnly = this.NN,
                    PanUpdation = r.Field<string>("Panupdation"),
                }).FirstOrDefault();


            }
            else
            {
                objModel = new modProfilepanupdate();

                objModel.IsReadOnly = this.NN;
            }

            // The short-circuit skips the role query for every other firm number. Values that are
            // not all digits, or are longer than 5 characters, pass through the mask unchanged.
            if (FirmNumber == "00114451" && !GetrolePAN())
            {

                objModel.PanUpdation = ApplyMaskMobilenumber2 (objModel.PanUpdation, 2, 3);
            }

            return objModel;
        }

        /// <summary>
        /// Maps every row, not just the first, to one POA entry each. The code fields read the same
        /// CCSTATE, CCCITY and CCCOUNTRY columns as the name fields.
        /// </summary>
        private List<modProfilePOAActivation> GetPOAActivation(DataTable dt, bool isAvailble)
        {
            List<modProfilePOAActivation> objModel = null;

            DateTime vDateTime = DateTime.Today;
            if (isAvailble)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfilePOAActivation
                {
                    POARegdDate = r.Field<DateTime?>("dregdt"),
                    POAName = r.Field<string>("CNAME"),
                    POAPerAddress = r.Field<string>("CPERADD"),
                    POACorrAddress = r.Field<string>("CCORADD"),
                    POAStatus = r.Field<string>("CSTATUS"),
                    POAHolder = r.Field<string>("CHOLDER"),
                    POAReason = r.Field<string>("CREASON"),
                    POACRelationShip = "1",//No Fields in database
                    POAEmail = r.Field<string>("CEMAIL"),
                    POAMobileNumber = r.Field<string>("CMOBNUM"),


                    POASBState = r.Field<string>("CCSTATE"),
                    POASBCity = r.Field<string>("CCCITY"),
                    POASBCountry = r.Field<string>("CCCOUNTRY"),
                    POASBPincode = r.Field<string>("CCPINCODE"),
                    POASBStateCode = r.Field<string>("CCSTATE"),
                    POASBCityCode = r.Field<string>("CCCITY"),
                    POASBCountryCode = r.Field<string>("CCCOUNTRY"),

                }).ToList();
            }
            // When isAvailble is false this returns null rather than an empty list, unlike
            // GetProfileReqCheck and GetBankDetails.
            return objModel;
        }

        /// <summary>
        /// Maps every row to a modProfilePOAActivation holding only CTYPE and DVALIDDATE. There is
        /// no availability flag, so an empty table gives an empty list.
        /// </summary>
        private List<modProfilePOAActivation> GetPOAType(DataTable dt)
        {
            List<modProfilePOAActivation> objModel = null;


                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfilePOAActivation
                {
                    POACTYPE = r.Field<string>("CTYPE"),
                    POAValidDate = r.Field<DateTime?>("DVALIDDATE")
                }).ToList();
            
            return objModel;
        }

        /// <summary>
        /// Maps each row to a modProfilePOAActivation that carries only CSTATUS, keeping the
        /// table's row order.
        /// </summary>
        private List<modProfilePOAActivation> GetPOAStatus(DataTable dt)
        {
            List<modProfilePOAActivation> objModel = null;


            objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfilePOAActivation
            {                
                POAStatus = r.Field<string>("CSTATUS")               
            }).ToList();

            return objModel;
        }

        /// <summary>
        /// Maps each row to a modProfileDPDetails. NALLOWED and NCOUNT are nullable decimals, so
        /// DBNull cells become null.
        /// </summary>
        private List<modProfileDPDetails> GetDPType(DataTable dt)
        {
            List<modProfileDPDetails> objModel = null;


            objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileDPDetails
            {
                DDATE = r.Field<DateTime?>("DDATE"),
                CDESCRIPTION = r.Field<string>("CDESCRIPTION"),
                NALLOWED = r.Field<decimal?>("NALLOWED"),
                NCOUNT = r.Field<decimal?>("NCOUNT")
                
            }).ToList();

            return objModel;
        }

        /// <summary>
        /// Turns each row into a code and description pair: CLDNAME goes to LDCODE and CDESCRIPTION
        /// to LDDESC.
        /// </summary>
        private List<POALDCODESC> GetLDCODE(DataTable dt)
        {
            List<POALDCODESC> objModel = null;


            objModel = dt.Rows.Cast<DataRow>().Select(r => new POALDCODESC
            {
                LDCODE = r.Field<string>("CLDNAME"),
                LDDESC = r.Field<string>("CDESCRIPTION")

            }).ToList();

            return objModel;
        }
        /// <summary>
        /// Sets only IsReadOnly. A true flag maps the first row, giving null for an empty table,
        /// and a false flag builds a new model.
        /// </summary>
        private modAuthorisedType GetAthorised(DataTable dt, bool isReadOnly)
        {
            modAuthorisedType objModel = null;

            DateTime vDateTime = DateTime.Today;
            if (isReadOnly)
            {
                objModel = dt.Rows.Cast<DataRow>().Select(r => new modAuthorisedType
                {
                    IsReadOnly = this.NN,
                }).FirstOrDefault();


            }
            else
            {
                objModel = new modAuthorisedType();
                objModel.IsReadOnly = this.NN;

            }
            return objModel;
        }

        /// <summary>
        /// Returns a modProfileExposureScheme with only IsReadOnly set. A true flag takes the first
        /// row, or null when there are no rows, and a false flag gives a new instance.
        /// </summary>
        private modProfileExposureScheme GetExecutionAuthority(DataTable dt, bool isReadOnly)
        {
            modProfileExposureScheme objModel = null;
            if (isReadOnly)
            {

                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileExposureScheme
                {
                    IsReadOnly = this.NN,
                }).FirstOrDefault();
            }
            else
            {
                objModel = new modProfileExposureScheme();
                objModel.IsReadOnly = this.NN;
            }

            return objModel;
        }

        /// <summary>
        /// This overload takes a DataTable and flag, unlike the public GetBankDetails(string). A
        /// true flag maps every row to modProfileBankDetails with branch address fields and the
        /// nullable DEFAULTACCT value.
        /// </summary>
        private List<modProfileBankDetails> GetBankDetails(DataTable dt, bool isAvailble)
        {


            List<modProfileBankDetails> objModel = null;
            if (isAvailble)
            {

                objModel = dt.Rows.Cast<DataRow>().Select(r => new modProfileBankDetails
                {

                    BankCode = r.Field<string>("CBANKCODE"),
                    BankName = r.Field<string>("BANKNAME"),
                    BranchCode = r.Field<string>("BRCODE"),
                    AccountNo = r.Field<string>("ACCTNO"),
                    MicrCode = r.Field<string>("MICRCODE"),
                    RtgsName = r.Field<string>("RTGSNAME"),
                    IfscName = r.Field<string>("IFSCNAME"),
                    DefaultBank = r.Field<decimal?>("DEFAULTACCT"),
                    PVADDRESS=r.Field<string>("pvaddress"),
                    AcctType = r.Field<string>("cacctType"),
                    SwiftCode = r.Field<string>("swiftCode"),

                    BRADDRESS = r.Field<string>("braddress"),
                    BRCITY = r.Field<string>("brcity"),
                    BRSTATE = r.Field<string>("brstate"),
                    BRCOUNTRY = r.Field<string>("brcountry"),
                    BRPINCODE = r.Field<string>("brpincode"),
                    IsReadOnly = this.NN,
                }).ToList();
            }
            else
            {
                // When no data is available the list still holds exactly one blank bank entry,
                // with empty strings and DefaultBank 0, so callers always get at least one row.
                objModel = new List<modProfileBankDetails>();
                objModel.Add(new modProfileBankDetails
                {
                    BankCode = "",
                    BankName = "",
                    AccountNo = "",
                    BrCode = "",
                    MicrCode = "",
                    RtgsName = "",
                    IfscName = "",
                    DefaultBank = 0,
                    IsReadOnly = this.NN,
                });

            }

            return objModel;
        }



        #endregion
    }
}
