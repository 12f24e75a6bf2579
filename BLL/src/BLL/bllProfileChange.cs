/*
 * Backs a client profile-change screen. It reads client data through dalProfileChange, maps
 * DataTable rows to model objects by column position, and packs the results with Compressor into a
 * clsZipFile. LoadCCMClList picks its data source from the form state. getClientDetails dispatches
 * on a tab name, and for TradingDPDetails it also runs the Profile branch. It serializes every
 * model into a fixed slot of a 38-slot array, so callers must unpack by those same indexes.
 * getAddSearchDetails packs three slots the same way, and the isReadOnly field is shared state
 * that getClientDetails resets before any converter copies it.
 */
using DAL;
using LDCrypto;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace BLL
{
    public partial class bllProfileChange
    {
        /// <summary>
        /// User context handed to every dalProfileChange created in this class; the constructor
        /// only stores it and does not check it for null.
        /// </summary>
        modUser CurrentUser = null;  
        /// <summary>
        /// Instance-wide read-only marker. getClientDetails sets it to true on each call and
        /// ConvertToProfileChange copies it into the criteria model; no code here sets it to false.
        /// </summary>
        bool isReadOnly = true;
        public bllProfileChange(modUser currentUser)
        {
            CurrentUser = currentUser;            
        }       

        /// <summary>
        /// Function to check whether the client is eligible or not for Profile Change
        /// </summary>
        /// <param name="crdState">Denotes the State of the form(ADD/VIEW/EDIT)</param>
        /// <param name="tnCommonClientNum">Denotes the ClientCode</param>
        /// <param name="tcOptionType">Denotes the action taken</param>
        /// <param name="tcMainString">Denotes the MainString</param>
        /// <returns>Returns a zip file containing serialized form of the DataTable</returns>
        #region Client Details
        public clsZipFile LoadCCMClList(string crdState, int tnCommonClientNum, string tcOptionType, string tcMainString)
        {
            DataTable dtbl = new DataTable();
            List<modCCMClientlist> listCCMAllDataTable;
            // The comparison with "ADD" is exact and case-sensitive, so "VIEW", "EDIT" or even
            // "add" all take this branch. A null crdState throws a NullReferenceException here.
            if (!crdState.Equals("ADD")) //if the form mode is view/edit
            {
                // View/edit mode loads the client list from the main string alone; the option type
                // and client number are ignored on this path.
                dtbl = new dalProfileChange(CurrentUser).LoadCCMClient(tcMainString);
            }
            else //if the form mode is add
            {
                // Add mode is the only path that passes the option type and common client number
                // to the data layer.
                if (crdState.Equals("ADD"))
                    dtbl = new dalProfileChange(CurrentUser).AddDataList(tcMainString, tcOptionType, tnCommonClientNum);
            }
            // The converter returns null instead of an empty list when the table has no rows, so
            // that null is what gets compressed.
            listCCMAllDataTable = ConvertToCCMModelList(dtbl, crdState); //Convert DataTable to ModelList
            return Compressor.Execute(listCCMAllDataTable);
        }
        /// <summary>
        /// Maps each row to modCCMClientlist by column ordinal, not by name. ADD tables must supply
        /// columns 0–7; any other state also reads columns 8–11 (change flag, operator, modified
        /// date, pan update). A DBNull in an int, byte or date column makes Convert throw, while a
        /// DBNull in a string column becomes an empty string.
        /// </summary>
        private List<modCCMClientlist> ConvertToCCMModelList(DataTable dtt, string CrudState)
        {
            List<modCCMClientlist> objCCMClientLists = null;
            // An empty table yields null rather than an empty list; a null table throws here.
            if (dtt.Rows.Count == 0)
                return null;
            else
            {
                // The state must match the one used in LoadCCMClList, otherwise an ADD table with
                // only eight columns would be read as if it had twelve and throw on rw[8].
                if (CrudState.Equals("ADD"))
                {
                    objCCMClientLists = (from rw in dtt.Rows.Cast<DataRow>()
                                         select new modCCMClientlist()
                                         {
                                             CommonClientNum = Convert.ToInt32(rw[0]),
                                             subClientName = Convert.ToString(rw[1]),
                                             cUSTODYCLINO = Convert.ToString(rw[2]),
                                             dateOfBirth = Convert.ToDateTime(rw[3]),
                                             email = Convert.ToString(rw[4]),
                                             pANNO = Convert.ToString(rw[5]),
                                             sUBPAN = Convert.ToString(rw[6]),
                                             BOID12 = Convert.ToString(rw[7]),
                                       }).ToList();
                }
                else
                {
                    // Edit/view rows carry the audit columns. For example, a row whose column 8
                    // holds 1 gets ChangeFlag 1, and column 10 must be a convertible date.
                    objCCMClientLists = (from rw in dtt.Rows.Cast<DataRow>()
                                         select new modCCMClientlist()
                                         {
                                             CommonClientNum = Convert.ToInt32(rw[0]),
                                             subClientName = Convert.ToString(rw[1]),
                                             cUSTODYCLINO = Convert.ToString(rw[2]),
                                             dateOfBirth = Convert.ToDateTime(rw[3]),
                                             email = Convert.ToString(rw[4]),
                                             pANNO = Convert.ToString(rw[5]),
                                             sUBPAN = Convert.ToString(rw[6]),
                                             BOID12 = Convert.ToString(rw[7]),
                                             ChangeFlag = Convert.ToByte(rw[8]),
                                             operatorModifeid = Convert.ToString(rw[9]),
                                             lDModifiedDt = Convert.ToDateTime(rw[10]),
                                             panUpdate = Convert.ToByte(rw[11]),
                                         }).ToList();
                }
                return objCCMClientLists;
            }
        }
        /// <summary>
        /// Loads the models for one tab of the profile screen and returns them all in one
        /// compressed container. Every model starts as a new instance or empty list, so a slot the
        /// chosen tab never touches is still serialized from a default object rather than left
        /// unset.
        /// </summary>
        public clsZipFile getClientDetails(modCCMClientlist ccmclientlist, string TabOption, string CrudState)
        {
            // Reset before any converter runs, so each criteria model produced by this call is
            // marked read-only whatever an earlier call left in the field.
            isReadOnly = true;
            List<ListContainer> listCollection = null;
            modProfilechangeCriteria profileChangeCriteria = new modProfilechangeCriteria();
            modProfileContactChange profileContactChange = new modProfileContactChange();
            modProfileContactChangePer profilecontactchangePer = new modProfileContactChangePer();
            modProfileContactChangeCorr profilecontactchangeCorr = new modProfileContactChangeCorr();
            modProfileIDProof profileIdProof = new modProfileIDProof();
            modProfileKRADetails profileKraDetails = new modProfileKRADetails();
           
            modProfileNominationChange profileNominationDetails = new modProfileNominationChange();
            modProfileNominationGuardian profilenominationGuardian = new modProfileNominationGuardian();
            modProfileNominationDpChange profileNominationDpDetails = new modProfileNominationDpChange();
            modProfileNominationDpGuardian profilenominationDpGuardian = new modProfileNominationDpGuardian();
            modProfileThirdpartyAuth profilethirdpartyauth = new modProfileThirdpartyAuth();
            modProfileTradingDPActivation profiletradingDPActivation = new modProfileTradingDPActivation();
            modProfileDormantActivation profileDormantActivation = new modProfileDormantActivation();
            modProfilepanupdate profilePanupdate = new modProfilepanupdate();
            List<modProfilePOAActivation> ProfilePoaActivation = new List<modProfilePOAActivation>();
            List<modProfilePOAActivation> ProfilePoaActivationBo = new List<modProfilePOAActivation>();
            List<modProfilePOAActivation> ProfilePoaActivationUnits = new List<modProfilePOAActivation>();
            List<modProfileDPDetails> ProfileDPDetails = new List<modProfileDPDetails>();
            List<POALDCODESC> POALDCODESC = new List<POALDCODESC>();
            modProfileExposureScheme exposureScheme = new modProfileExposureScheme();
            List<modProfileBankDetails> profilebankDetails = new List<modProfileBankDetails>();
            modBankDetailmodified modbankDetailmodified = new modBankDetailmodified();
            List<modProfileDPDetails> profileDpdetails = new List<modProfileDPDetails>();
            modDPDetailmodified modDPdetails = new modDPDetailmodified();
            modProfileEcontractDiet eContractDiet = new modProfileEcontractDiet();
            modProfileDietActivation DietActivation = new modProfileDietActivation();
            modProfileSmsType SmsType = new modProfileSmsType();
            modAnnualIncomeDetails IncomeDetails = new modAnnualIncomeDetails();
            modCCMClientlist profilemodCCMClientlist = new modCCMClientlist();
            List<modProfileSegment> ProfileSegment = new List<modProfileSegment>();
            List<modUploadoption> Uploadoption = new List<modUploadoption>();
            modAuthorisedType AuthorisedType = new modAuthorisedType();
            modProfileCount ProfileCount = new modProfileCount();
            List<ComboFormNoDlts> FormNoDlts = new List<ComboFormNoDlts>();
            ComboFormNoDlts obj = new ComboFormNoDlts();

            DataTable dt = null;
            // IsRecord is reused by every branch and recomputed before each converter call;
            // IsRecord1 covers a second table in the Bank and TradingDPDetails branches.
            bool IsRecord = false; bool IsRecord1 = false;
            List<ComboBoxData> listCategory = new List<ComboBoxData>();
            List<modClientCommodityDetails> deliveryComodity = new List<modClientCommodityDetails>();
            List<tblld> lstRejectRemarks = new List<tblld>();
            // Runs once for every tab except TradingDPDetails. That tab runs its own branch, then
            // switches TabOption to "Profile" and runs a second pass, so the Profile slots are
            // filled as well.
            while (true)
            {
                // Tab names match exactly and case-sensitively. An unknown or null name falls to
                // default, the loop exits, and all 38 slots hold their default objects.
                switch (TabOption)
                {
                    case "ProfileChangeCriteria":
                        dt = new dalProfileChange(CurrentUser).ProfileDataView(ccmclientlist, CrudState);
                        // The converters use this flag to decide whether to map row data or return
                        // an empty model.
                        IsRecord = dt.Rows.Count > 0 ? true : false;
                        profileChangeCriteria = ConvertToProfileChange(dt, IsRecord);
                        break;
                    case "Profile":
                        dt = new dalProfileChange(CurrentUser).ProfileContactView(ccmclientlist, CrudState);
                        IsRecord = dt.Rows.Count > 0 ? true : false;
                        // Contact, permanent address, correspondence address, ID proof and KRA
                        // models are all taken from the same contact table.
                        profileContactChange = ConverToContactModel(dt, IsRecord, CrudState);
                        profilecontactchangePer = ConvertToContactPerModel(dt, IsRecord, CrudState);
                        profilecontactchangeCorr = ConvertToContactCorrModel(dt, IsRecord, CrudState);
                        profileIdProof = ConvertToIdProofModel(dt, IsRecord);
                        profileKraDetails = ConvertToProfileKrModel(dt, IsRecord, CrudState);

                        DataTable dtThirdparty = new dalProfileChange(CurrentUser).ProfileThirdParty(ccmclientlist, CrudState);
                        // The dormant-activation model is built only when third-party rows exist.
                        // The flag passed in is still the one computed from the contact table.
                        if (!(dtThirdparty == null || dtThirdparty.Rows.Count == 0))
                            profileDormantActivation = ConvertToProfileDormantActivationModel(dtThirdparty, IsRecord);
                        DataSet contract = new DataSet();
                        contract = new dalProfileChange(CurrentUser).ProfileEcontracttActivation(ccmclientlist, CrudState);
                        if (!(contract == null || contract.Tables.Count == 0))
                        {
                            // Table 0 of the e-contract set feeds both the e-contract model (slot
                            // 17) and the SMS type model (slot 18).
                            eContractDiet = EContractDietModel(contract.Tables[0], IsRecord);
                            SmsType = SmsTypeModel(contract.Tables[0], IsRecord);
                            if (contract.Tables.Count > 5)
                            {
                                // Fills obj (slot 34) from table 6 of the set. On a
                                // TradingDPDetails call this overwrites the value that branch read
                                // earlier, because the Profile pass runs second.
                                obj = FormNoFlagModel(contract.Tables[6]);
                            }
                        }
                        //Getting the flag for ADD/Search
                        DataTable dtFlag = new dalProfileChange(CurrentUser).getAddPreferenceFlagDtls(ccmclientlist, CrudState);
                        // The third-party table is read again here and IsRecord is recomputed from
                        // it, so the PAN update model depends on third-party rows, not contact
                        // rows.
                        dt = new dalProfileChange(CurrentUser).ProfileThirdParty(ccmclientlist, CrudState);
                        IsRecord = dt.Rows.Count > 0 ? true : false;
                        profilePanupdate = ConvertToPanUpdateModel(dt, IsRecord, CrudState);
                        break;
                    case "Nomination":
                        dt = new dalProfileChange(CurrentUser).ProfileNominationView(ccmclientlist, CrudState);
                        IsRecord = dt.Rows.Count > 0 ? true : false;
                        // The trading nominee and its guardian come from the same table, so both
                        // see the same IsRecord.
                        profileNominationDetails = ConvertToProfileNomineeModel(dt, IsRecord);
                        profilenominationGuardian = ConvertToProfileNomineeGuardianModel(dt, IsRecord);
                        // Clear runs only after both converters have read the rows. Moving it
                        // above them would hand them an empty table while IsRecord is still true.
                        dt.Clear();

                        dt = new dalProfileChange(CurrentUser).ProfileNominationViewDp(ccmclientlist, CrudState);
                        IsRecord = dt.Rows.Count > 0 ? true : false;
                        // DP nominee and DP guardian models go to slots 22 and 23, separate from
                        // the trading nominee slots 5 and 6.
                        profileNominationDpDetails = ConvertToProfileDpNomineeModel(dt, IsRecord);
                        profilenominationDpGuardian = ConvertToProfileDpNomineeGuardianModel(dt, IsRecord);
                        dt.Clear();

                        dt = new dalProfileChange(CurrentUser).ProfileContactView(ccmclientlist, CrudState);
                        // IsRecord is recomputed from the contact rows just loaded.
                        IsRecord = dt.Rows.Count > 0 ? true : false;
                        // The contact models are refreshed on the Nomination tab too, but ID proof
                        // (slot 4) is not loaded here.
                        profileContactChange = ConverToContactModel(dt, IsRecord, CrudState);
                        profilecontactchangePer = ConvertToContactPerModel(dt, IsRecord, CrudState);
                        profilecontactchangeCorr = ConvertToContactCorrModel(dt, IsRecord, CrudState);
                        profileKraDetails = ConvertToProfileKrModel(dt, IsRecord, CrudState);
                        break;
                    case "Others":
                        dt = new dalProfileChange(CurrentUser).ProfileThirdParty(ccmclientlist, CrudState);
                        IsRecord = dt.Rows.Count > 0 ? true : false;
                        // One third-party table drives four models: authorised person, trading/DP
                        // activation, PAN update and authorised type.
                        profilethirdpartyauth = ConvertToAuthorisedPersonModel(dt, IsRecord);
                        profiletradingDPActivation = ConvertToProfileTradingActivationModel(dt, IsRecord);
                        profilePanupdate = ConvertToPanUpdateModel(dt, IsRecord, CrudState);
                        AuthorisedType = ConvertToAuthorisedType(dt, IsRecord);
                        DataSet dt1 = new DataSet();
                        dt = null;
                        dt1 = new dalProfileChange(CurrentUser).ProfilePoaDetails(ccmclientlist, CrudState);
                        // Reset so that a POA set with no tables leaves IsRecord false instead of
                        // keeping the third-party result.
                        IsRecord = false;
                        if(dt1.Tables.Count > 0)
                        {
                            IsRecord = dt1.Tables[0].Rows.Count > 0 ? true : false;
                            // Table 0 holds POA activation rows. When more tables exist, tables
                            // 1–4 are read in fixed order as BO rows, unit rows, DP details and
                            // code descriptions (slots 27–30).
                            ProfilePoaActivation = ConvertToPoaDetails(dt1.Tables[0], IsRecord);
                            if (dt1.Tables.Count > 1)
                            {
                                ProfilePoaActivationBo = ConvertToPoaBoDetails(dt1.Tables[1]);
                                ProfilePoaActivationUnits = ConvertToPoaUnitsDetails(dt1.Tables[2]);
                                ProfileDPDetails = ConvertToPoaDPDetails(dt1.Tables[3]);
                                POALDCODESC = ConvertToPoaLdCodesc(dt1.Tables[4]);
                            }
                        }
                        break;
                    case "Bank":
                        var dt2 = new DataSet();
                        dt2 = new dalProfileChange(CurrentUser).ProfileBankDetails(ccmclientlist, CrudState);
                        // A null or table-less result leaves every bank and DP slot at its
                        // default.
                        if (!(dt2 == null || dt2.Tables.Count == 0))
                        {
                            IsRecord = dt2.Tables[0].Rows.Count > 0 ? true : false;
                            IsRecord1 = dt2.Tables[1].Rows.Count > 0 ? true : false;
                            // Keeps a bank row unless it is both deleted and has a non-zero
                            // ChangFlag. For example, ChangFlag 1 with isDeleted true is dropped,
                            // while ChangFlag 0 with isDeleted true is kept.
                            profilebankDetails = ConvertToBankDetailsModel(dt2.Tables[0], IsRecord).Where(x=> (x.ChangFlag == 0 || !x.isDeleted)).ToList<modProfileBankDetails>();
                            // The modified-bank model and the exposure scheme are read from the
                            // unfiltered table 0, so deleted rows can still affect them.
                            modbankDetailmodified = ConvertToBankDetailsModifiedModel(dt2.Tables[0], IsRecord);
                            profileDpdetails = ConvertToDpDetailsModel(dt2.Tables[1], IsRecord1);
                            modDPdetails = ConvertToDpDetailsModifiedModel(dt2.Tables[1], IsRecord1);
                            exposureScheme = ConvertToExposureSchemeModel(dt2.Tables[0], IsRecord);
                        }
                        break;
                    case "TradingDPDetails":
                        var dt3 = new DataSet();
                        dt3 = new dalProfileChange(CurrentUser).ProfileEcontracttActivation(ccmclientlist, CrudState);
                        if (!(dt3 == null || dt3.Tables.Count == 0))
                        {
                            // Tables 0 and 1 get separate record flags; table 2 (annual income) is
                            // converted without one.
                            IsRecord = dt3.Tables[0].Rows.Count > 0 ? true : false;
                            IsRecord1 = dt3.Tables[1].Rows.Count > 0 ? true : false;
                            DietActivation = ConvertPerOrderCircToModel(dt3.Tables[0], IsRecord);
                            ProfileSegment = ConvertSegmentModel(dt3.Tables[1], IsRecord1);
                            IncomeDetails = ConvertAnnualIncomeModel(dt3.Tables[2]);
                            if (dt3.Tables.Count > 3)
                            {
                                // The layout after table 2 depends on the state. Outside ADD,
                                // table 3 is commodities and table 4 is the rejection remark. In
                                // ADD, tables 3–7 are client, counts, form numbers, form flag and
                                // commodities, and table 8 is the remark.
                                if (!(CrudState.Equals("ADD")))
                                {
                                    deliveryComodity = ConvertClientCommodityModel(dt3.Tables[3]);
                                    if (dt3.Tables.Count > 4)
                                    {
                                        if (!(dt3.Tables[4] == null || dt3.Tables[4].Rows.Count == 0))
                                        {
                                            // Only the REJECTED column of the first row is kept,
                                            // so lstRejectRemarks holds at most one entry.
                                            lstRejectRemarks.Add(new tblld
                                            {
                                                Str1 = Convert.ToString(dt3.Tables[4].Rows[0]["REJECTED"])
                                            });
                                        }
                                    }
                                }
                                else
                                {
                                    profilemodCCMClientlist = ConvertToCcmCliModel(dt3.Tables[3]);
                                    // Table 4 means something different here than in the non-ADD
                                    // path: counts for a new client profile, not rejection
                                    // remarks.
                                    ProfileCount = New_Client_Profile(dt3.Tables[4]);
                                    FormNoDlts = FormNoModel(dt3.Tables[5]);
                                    obj = FormNoFlagModel(dt3.Tables[6]);
                                    deliveryComodity = ConvertClientCommodityModel(dt3.Tables[7]);
                                    if (dt3.Tables.Count > 8)
                                    {
                                        if (!(dt3.Tables[8] == null || dt3.Tables[8].Rows.Count == 0))
                                        {
                                            lstRejectRemarks.Add(new tblld
                                            {
                                                Str1 = Convert.ToString(dt3.Tables[8].Rows[0]["REJECTED"])
                                            });
                                        }
                                    }
                                }
                            }
                            // The contact models loaded here are recomputed by the Profile pass
                            // that follows, which overwrites them.
                            dt = new dalProfileChange(CurrentUser).ProfileContactView(ccmclientlist, CrudState);
                            IsRecord = dt.Rows.Count > 0 ? true : false;
                            profileContactChange = ConverToContactModel(dt, IsRecord, CrudState);
                            profilecontactchangePer = ConvertToContactPerModel(dt, IsRecord, CrudState);
                            profilecontactchangeCorr = ConvertToContactCorrModel(dt, IsRecord, CrudState);
                            profileIdProof = ConvertToIdProofModel(dt, IsRecord);
                            profileKraDetails = ConvertToProfileKrModel(dt, IsRecord, CrudState);
                        }
                        else
                            DAL.DALException.SendMessage("Error Occured During the Loading");
                        // The commodity category list is loaded on every TradingDPDetails call,
                        // whether or not the trading set loaded.
                        DataTable dtCommodity = new dalProfileChange(CurrentUser).getCommodityCategory();
                        if (!(dtCommodity == null || dtCommodity.Rows.Count == 0))
                            listCategory = ConvertToCommodityCategory(dtCommodity);
                        break;
                    case "Upload":
                        // The Upload tab reads nothing from the database and only fills slot 21.
                        Uploadoption = GetUploadOptions();
                        break;
                    default:
                        break;
                }

                // Every tab but TradingDPDetails leaves the loop after one pass.
                if (TabOption != "TradingDPDetails")
                    break;

                // On the second pass the switch takes the Profile branch, so this line is reached
                // only once per call.
                TabOption = "Profile";
            }
            // Slot positions are the contract with whoever unpacks the container; for example,
            // slot 12 is the filtered bank list and slot 34 is the form-number flag. A new model
            // needs a new index and a larger array; reordering breaks readers.
            byte[][] objContainer = new byte[38][];
            objContainer[0] = Compressor.ExeByte(profileChangeCriteria);
            objContainer[1] = Compressor.ExeByte(profileContactChange);
            objContainer[2] = Compressor.ExeByte(profilecontactchangePer);
            objContainer[3] = Compressor.ExeByte(profilecontactchangeCorr);
            objContainer[4] = Compressor.ExeByte(profileIdProof);
            objContainer[5] = Compressor.ExeByte(profileNominationDetails);
            objContainer[6] = Compressor.ExeByte(profilenominationGuardian);
            objContainer[7] = Compressor.ExeByte(profilethirdpartyauth);
            objContainer[8] = Compressor.ExeByte(profiletradingDPActivation);
            objContainer[9] = Compressor.ExeByte(profileDormantActivation);
            objContainer[10] = Compressor.ExeByte(profilePanupdate);
            objContainer[11] = Compressor.ExeByte(ProfilePoaActivation);
            objContainer[12] = Compressor.ExeByte(profilebankDetails);
            objContainer[13] = Compressor.ExeByte(modbankDetailmodified);
            objContainer[14] = Compressor.ExeByte(profileDpdetails);
            objContainer[15] = Compressor.ExeByte(modDPdetails);
            objContainer[16] = Compressor.ExeByte(exposureScheme);
            objContainer[17] = Compressor.ExeByte(eContractDiet);
            objContainer[18] = Compressor.ExeByte(SmsType);
            objContainer[19] = Compressor.ExeByte(DietActivation);
            objContainer[20] = Compressor.ExeByte(ProfileSegment);
            objContainer[21] = Compressor.ExeByte(Uploadoption);
            objContainer[22] = Compressor.ExeByte(profileNominationDpDetails);
            objContainer[23] = Compressor.ExeByte(profilenominationDpGuardian);
            objContainer[24] = Compressor.ExeByte(AuthorisedType);
            objContainer[25] = Compressor.ExeByte(profileKraDetails);
            objContainer[26] = Compressor.ExeByte(IncomeDetails);
            objContainer[27] = Compressor.ExeByte(ProfilePoaActivationBo);
            objContainer[28] = Compressor.ExeByte(ProfilePoaActivationUnits);
            objContainer[29] = Compressor.ExeByte(ProfileDPDetails);
            objContainer[30] = Compressor.ExeByte(POALDCODESC);
            objContainer[31] = Compressor.ExeByte(profilemodCCMClientlist);
            objContainer[32] = Compressor.ExeByte(ProfileCount);
            objContainer[33] = Compressor.ExeByte(FormNoDlts);
            objContainer[34] = Compressor.ExeByte(obj);
            objContainer[35] = Compressor.ExeByte(listCategory);
            objContainer[36] = Compressor.ExeByte(deliveryComodity);            
            objContainer[37] = Compressor.ExeByte(lstRejectRemarks);            
            // The byte arrays are wrapped into a ListContainer list in slot order, and then the
            // whole list is compressed into the returned file.
            listCollection = Compressor.AddCollection(objContainer);                        
            return Compressor.Execute(listCollection);
        }
        #endregion

        #region AddSearch

        /// <summary>
        /// Function to check whether the inputed code is added or not
        /// </summary>
        /// <param name="tcClientCode">Denotes the inputed code</param>
        /// <returns>Returns a zip file containing serialized form of the DataTable(containing whether the client is added or not depending upon the form mode</returns>
        public clsZipFile getAddSearchDetails(string tcClientCode, string CalledFrom)
        {
            DataSet ds = new DataSet();
            bool flag = false;
            string msg = string.Empty;

            ds = new dalProfileChange(CurrentUser).AddSearchCode(tcClientCode, CalledFrom);
            List<ListContainer> listCollection = new List<ListContainer>();
            modProfileAddSearch profileAddSearch = new modProfileAddSearch();
            // Only the first row of table 0 is mapped, and a failed mapping leaves slot 0 null.
            profileAddSearch = ConvertToProfileAddSearchDetails(ds.Tables[0]);
            // The flag is true as soon as table 1 has any row at all; its contents are not read.
            if (ds.Tables[1].Rows.Count > 0)
            {
                flag = true;
            }
            if ((ds.Tables[2].Rows.Count > 0))
            {
                // The message is the first cell of the first row of table 2 and stays empty when
                // that table has no rows.
                msg = ds.Tables[2].Rows[0][0].ToString();
            }

            // Three slots in fixed order: search model, flag, message.
            byte[][] objContainer = new byte[3][];
            objContainer[0] = Compressor.ExeByte(profileAddSearch);
            objContainer[1] = Compressor.ExeByte(flag);
            objContainer[2] = Compressor.ExeByte(msg);
            listCollection = Compressor.AddCollection(objContainer);
            return Compressor.Execute(listCollection);
        }

        /// <summary>
        /// Function to convert a DataTable to modProfileAddSearch
        /// </summary>
        /// <param name="dt">Denotes the DataTable that is to be converted</param>
        /// <returns>Returns a modProfileAddSearch object</returns>
        private modProfileAddSearch ConvertToProfileAddSearchDetails(DataTable dt)
        {
            modProfileAddSearch profileAddSearch = null;
            try
            {
                profileAddSearch = (from rw in dt.Rows.Cast<DataRow>()
                                    select new modProfileAddSearch()
                                    {
                                        AcCode = Convert.ToString(rw[0]),
                                        FirstName = Convert.ToString(rw[1]),
                                        MiddleName = Convert.ToString(rw[2]),
                                        LastName = Convert.ToString(rw[3]),
                                        CommwandType = Convert.ToString(rw[4]),
                                        ActType = Convert.ToString(rw[5]),

                                    }).FirstOrDefault();
            }
            catch (Exception)
            {

            }
            return profileAddSearch;
        }
        #endregion


        #region Profile Change 

        // Profile Change Criteria
        /// <summary>
        /// Function to convert DataTable to modProfilechangeCriteria
        /// </summary>
        /// <param name="dt">Denotes the DataTable to be converted</param>
        /// <param name="flag">Denotes is the condition for checking wether there are no records present or not</param>
        /// <returns>Returns a modProfilechangeCriteria object</returns>
        private modProfilechangeCriteria ConvertToProfileChange(DataTable dt, bool flag)
        {
            modProfilechangeCriteria profileCriteria;
            if (flag)
            {
                profileCriteria = (from rw in dt.Rows.Cast<DataRow>()
                                   select new modProfilechangeCriteria()
                                   {
                                       BranchCode = Convert.ToString(rw[0]),
                                       RMCode = Convert.ToString(rw[1]),
                                       DealerCode = Convert.ToString(rw[2]),
                                       startDate = Convert.ToDateTime(rw[3]),
                                       endDate = Convert.ToDateTime(rw[4]),
                                       Comments = Convert.ToString(rw[5]),
                                       StatusCD = Convert.ToString(rw[6]),
                                       GroupHouseCode = Convert.ToString(rw[7]),
                                       IsReadOnly = isReadOnly,
                                   }).FirstOrDefault();
            }
            else
            {
                // Returning a new object instead of null keeps slot 0 serializable even when the
                // criteria query finds no row.
                profileCriteria = new modProfilechangeCriteria();
                profileCriteria.IsReadOnly = this.isReadOnly;
            }
            return profileCriteria;
        }           

        #endregion
    }
}
