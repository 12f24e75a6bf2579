/*
 * Reads client profile data for maintenance and lookup screens and turns it into the Model objects
 * those screens bind to. Nearly every method makes one GetData call, naming a stored procedure
 * from enumSPNames with named filter arguments, then maps each returned DataRow into a model
 * through the bllBase, BLLConverter or ToString converters. The profile section getters (name,
 * contact, permanent and correspondence address, proof, KRA, nomination) all query
 * Profilemaint_GetUpdatedClientDetails with a transaction number and the calling screen name, and
 * each picks its own columns from the result. Those getters share two pieces of instance state:
 * blnReadOnly, which is copied into every model's IsReadOnly, and strChangeFlagScreen, which
 * decides whether a section's change flag is read from the row. GetAllClientList also depends on
 * gobjmoduser, which must hold a user before that call.
 */
using System;
using System.Data;
using DAL;
using System.Data.Common;
using Model;
using System.Data.Sql;
using Microsoft.ApplicationBlocks.Data;
using System.Security.Cryptography;
using System.Security;
using System.Collections.Generic;
using System.ServiceModel.Configuration;
using System.Xml.Schema;
using System.Xml.Serialization;
using LDCrypto;
using ComponentFactory.Krypton.Toolkit;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Linq;
namespace BLL
{
    public partial class bllProfileChange
    {
        #region "Profile Maintenance"

        /// <summary>
        /// Screen name that unlocks the change flags: the contact, both address and KRA getters
        /// read their b...Change column only when sourceScreen equals this value, and otherwise
        /// report false without touching the column.
        /// </summary>
        private const string strChangeFlagScreen = "SCREEN_NAME";

        /// <summary>
        /// User context whose menu_name GetAllClientList passes to the procedure; it starts as
        /// null, so it must be assigned before that method runs or the member access throws
        /// NullReferenceException.
        /// </summary>
        Model.modUser gobjmoduser = null;

        /// <summary>
        /// Copied into IsReadOnly on every profile model built below, so each section a screen
        /// loads shares one read-only state; it starts as false.
        /// </summary>
        bool blnReadOnly = false;

        /// <summary>
        /// Sets nothing up; the fields keep their declared defaults until something else in the
        /// class changes them.
        /// </summary>
        public bllProfileChange()
        {

        }
        /// <summary>
        /// Builds one client list entry per row of the display procedure, so an empty result gives
        /// an empty list rather than null. TransDate is converted through bllBase.DateTime and then
        /// formatted as day/month/four-digit year text for the grid.
        /// </summary>
        public List<modCCMClientlist> GetAllClientProfileList()
        {
            DataTable dtbl = new DataTable();
            List<modCCMClientlist> lstclintList = new List<modCCMClientlist>();

            // Uses the procedure with no filter arguments, so which rows appear depends entirely
            // on the procedure.
            dtbl = GetData(enumSPNames.Generic_GetClientDetails_Display);
            // Columns read with the plain indexer must be present, because DataRow throws
            // ArgumentException for an unknown column name. PCRRequestNo is the one value guarded
            // with Columns.Contains, and it falls back to an empty string both when the column is
            // missing and when the converter returns null.
            lstclintList = dtbl.AsEnumerable().Select(x => new modCCMClientlist
            {
                PCRRequestNo= dtbl.Columns.Contains("PCRRequestNo") ? (bllBase.String(x["PCRRequestNo"]) ?? "") : "",
                ClientCode = bllBase.String(x["CCLIENTCODE"]),
                ClientName = bllBase.String(x["CCLIENTNAME"]),
                BranchCode = bllBase.String(x["CBRANCHCODE"]),
                CommonClientNo = bllBase.Int32(x["NCOMMONCLIENTNUMBER"]),
                AccountType = bllBase.Int32(x["NACCOUNTTYPE"]),
                LDCode = bllBase.String(x["CLDCODE"]),
                FirmNumber = bllBase.String(x["CFIRMNUMBER"]),
                StatusFlag = bllBase.String(x["LCSTATUSFLAG"]),
                TransDate = bllBase.DateTime(x["TRANSDATE"]).ToString("dd/MM/yyyy"),
                TransNumber = bllBase.Int32(x["NTRANNUMBER"]),
                DPID = bllBase.String(x["CDPID"]),
                UpdatedBy = bllBase.String(x["CUPDATEDBY"]),
                RecordStatus = bllBase.String(x["CRECORDSTATUS"]),
                DPBOID = bllBase.String(x["CDPBOID"]),
                lcFlagBankRequest = bllBase.String(x["LCFlagBankRequest"]),
                cAccountType = bllBase.String(x["CACCOUNTTYPE"]),
                CCALLSTATUS = BLLConverter.TryGetString(x, "CCALLSTATUS"),
                GridCFormNo = BLLConverter.GetString(x, "cFormNo"),
                GridFormType = BLLConverter.GetInt32(x, "cFormType"),
                cAllpanenable = BLLConverter.GetBoolean(x, "cAllpanenable"),
            }).ToList();
            return lstclintList;
        }



        /// <summary>
        /// Looks up the transaction id string for a client and screen. It returns CTRANID from the
        /// first row, or "0" when no row comes back or when anything in the query or conversion
        /// throws, because the catch block discards the exception and leaves the default in place.
        /// </summary>
        public string GetTransNumberOfClient(string strName, int intValue, int intCommonClntNo,
            string ClientStatus, string sourceScreen, string strdpid, string strbooid)
        {
            // Start value that is returned unchanged if GetData or the conversion throws before a
            // real id is assigned.
            string txnNo = "0";
            GenericFunctions gen = new GenericFunctions();
            DataTable dtbl = new DataTable();
            try
            {              
                // Arguments map by name: strName becomes pCode, intValue pTransNo, ClientStatus
                // ptype, sourceScreen pmenu_name, and strdpid and strbooid the DP code and DP BO
                // code.
                dtbl = GetData(enumSPNames.GetTranNumberOfClient,
                 pCode: strName, pTransNo: intValue, pCommonClientCode: intCommonClntNo, ptype: ClientStatus,
                 pmenu_name: sourceScreen, pDPCode: strdpid, pDPBOCode: strbooid);
                // No row means no transaction exists yet for these filters. When several rows come
                // back only the first is used.
                if (dtbl.Rows.Count == 0)
                {
                    txnNo = "0";
                }
                else
                {

                    txnNo = gen.ConvertString(dtbl.Rows[0]["CTRANID"]);
                }

            }
            catch (Exception ex)
            {

            }
            return txnNo;
        }


        #region"Profile Name Change"

        /// <summary>
        /// Returns the name section of a pending change for one transaction. FirstOrDefault
        /// replaces the instance created at the declaration, so an empty result gives the type's
        /// default and not an empty model. ProfileNameChange is always false here and does not
        /// depend on the screen. The second- and third-holder middle and last names, DpID and
        /// ClientBoid are read only when their columns exist, and otherwise default to "" or 0.
        /// </summary>
        public Model.modProfilechangeCriteria GetProfileDetails(int TransNumber, bool IsVerification, string sourceScreen)
        {
            DataTable dtbl = new DataTable();
            modProfilechangeCriteria lstProfileList = new modProfilechangeCriteria();


            // Same procedure and argument shape as the other section getters: only the transaction
            // number and screen name filter, and the code, client number, type and DP arguments
            // are sent blank or zero.
            dtbl = GetData(enumSPNames.Profilemaint_GetUpdatedClientDetails, pCode: string.Empty, pTransNo: TransNumber, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: sourceScreen, pDPCode: string.Empty, pDPBOCode: string.Empty);
            lstProfileList = dtbl.AsEnumerable().Select(x => new modProfilechangeCriteria
            {
                ProfileNameChange = false,
                FirstName = bllBase.String(x["CFIRSTNAME"]),
                FMiddleName = bllBase.String(x["CMIDDLENAME"]),
                FLastName = bllBase.String(x["CLASTNAME"]),
                SecondName = bllBase.String(x["CTHIRDNAME"]),
                SMiddleName = dtbl.Columns.Contains("CSMIDDLENAME") ? bllBase.String(x["CSMIDDLENAME"]) : "",
                SLastName = dtbl.Columns.Contains("CSLASTNAME") ? bllBase.String(x["CSLASTNAME"]) : "",
                ThirdName = bllBase.String(x["CFOURTHNAME"]),
                TMiddleName = dtbl.Columns.Contains("CTMIDDLENAME") ? bllBase.String(x["CTMIDDLENAME"]) : "",
                TLastName = dtbl.Columns.Contains("CTLASTNAME") ? bllBase.String(x["CTLASTNAME"]) : "",
                DpID = dtbl.Columns.Contains("NDPID") ? bllBase.Int32(x["NDPID"]) : 0,
                ClientBoid = dtbl.Columns.Contains("CDPBOID") ? bllBase.String(x["CDPBOID"]) : "",
                AccountType = bllBase.String(x["CACCOUNTTYPE"]),
                IsReadOnly = blnReadOnly,

            }).FirstOrDefault();
            return lstProfileList;
        }
        #endregion


        # region "Contact Details Change"

        /// <summary>
        /// Returns the contact section as a list, one model per returned row, or an empty list when
        /// nothing is found. NoMobile and NoEmail become 1 only when the column exists and its text
        /// is exactly "1"; for example "Y", "0" or a missing column all give 0.
        /// </summary>
        public List<Model.modProfileContactChange> GetProfileContactDetails(int TransNumber, string sourceScreen)
        {
            DataTable dtbl = new DataTable();
            List<Model.modProfileContactChange> lstProfileList = new List<modProfileContactChange>();


            dtbl = GetData(enumSPNames.Profilemaint_GetUpdatedClientDetails, pCode: string.Empty, pTransNo: TransNumber, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: sourceScreen, pDPCode: string.Empty, pDPBOCode: string.Empty);
            lstProfileList = dtbl.AsEnumerable().Select(x => new modProfileContactChange
            {
                bContactChange = sourceScreen == strChangeFlagScreen ? bllBase.Boolean(x["bContactChange"]) : false,
                ResNumber = bllBase.String(x["CCLIENTRESNO"]),
                OffNumber = bllBase.String(x["CCLIENTOFFNO"]),
                MobileNumber = bllBase.String(x["CCLIENTMOBILE"]),
                cuccclientcategory = bllBase.String(x["CUCCCLIENTCATEGORY"]),
                FaxNumber = bllBase.String(x["CCLIENTFAX"]),
                StdIsdNumber = bllBase.String(x["CSTDISDCODE"]),
                Email = bllBase.String(x["CCLIENTEMAIL"]),
                EmailCC = bllBase.String(x["CEMAILCC"]),
                MobileNumber2 = bllBase.String(x["CCLIENTMOBILE2"]),
                MobileRelation = bllBase.Int32(x["cMobileNomRelation"]),
                EmailRelation = bllBase.Int32(x["cEmailNomRelation"]),
                NoMobile = dtbl.Columns.Contains("NOMOBILE") ? (bllBase.String(x["NOMOBILE"]) == "1" ? 1 : 0) : 0,
                NoEmail = dtbl.Columns.Contains("NOEMAIL") ? (bllBase.String(x["NOEMAIL"]) == "1" ? 1 : 0) : 0,
                csubcontactdetails = dtbl.Columns.Contains("csubcontactdetails") ? bllBase.String(x["csubcontactdetails"]) : "",
                IsReadOnly = blnReadOnly,
            }).ToList();
            return lstProfileList;
        }
        # endregion

        # region "Permanent Address Details Change"

        /// <summary>
        /// Returns the permanent address section from the first row of the shared procedure, or the
        /// default when there is no row. Proof and closure dates go through bllBase.DateTime, so
        /// whatever that helper returns for a null database value ends up in the model.
        /// </summary>
        public Model.modProfileContactChangePer GetProfilePerAdsDetails(int TransNumber, string sourceScreen)
        {
            DataTable dtbl = new DataTable();
            modProfileContactChangePer lstProfileList = new modProfileContactChangePer();

            dtbl = GetData(enumSPNames.Profilemaint_GetUpdatedClientDetails, pCode: string.Empty, pTransNo: TransNumber, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: sourceScreen, pDPCode: string.Empty, pDPBOCode: string.Empty);
            lstProfileList = dtbl.AsEnumerable().Select(x => new modProfileContactChangePer
            {
                AddressChangePer = sourceScreen == strChangeFlagScreen ? bllBase.Boolean(x["bAddressChange"]) : false,
                ClientAddress1 = bllBase.String(x["CCLIENTADD1"]),
                ClientAddress2 = bllBase.String(x["CCLIENTADD2"]),
                ClientAddress3 = bllBase.String(x["CCLIENTADD3"]),
                ClientCountry = bllBase.String(x["CCOUNTRYCODE"]),
                ClientState = bllBase.String(x["CSTATECODE"]),
                ClientCity = bllBase.String(x["CCITYCODE"]),
                ClientPin = bllBase.String(x["CPINCODE"]),
                ClientProofCode = bllBase.String(x["CCLIENTPROOFCODE"]),
                ClientProofDesc = bllBase.String(x["CRESPROOFNAME"]),
                ClientProofID = bllBase.String(x["CCLIENTADDPROOF"]),
                ClientProofDate = bllBase.DateTime(x["DCLIENTPROOFDATE"]),
                ClientClosureProofDate = bllBase.DateTime(x["dClientClosureDate"]),
                IsReadOnly = blnReadOnly,

            }).FirstOrDefault();
            return lstProfileList;
        }
        # endregion

        # region "Correspondant Address Details Change"

        /// <summary>
        /// Returns the correspondence address section in the same way as the permanent one. It
        /// reads the COR-prefixed columns plus the GST number and GST state code, and it also uses
        /// bAddressChange as its flag, so both address sections show the same change state.
        /// </summary>
        public Model.modProfileContactChangeCorr GetProfileCorrsAdsDetails(int TransNumber, string sourceScreen)
        {
            DataTable dtbl = new DataTable();
           modProfileContactChangeCorr lstProfileList = new modProfileContactChangeCorr();

            dtbl = GetData(enumSPNames.Profilemaint_GetUpdatedClientDetails, pCode: string.Empty, pTransNo: TransNumber, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: sourceScreen, pDPCode: string.Empty, pDPBOCode: string.Empty);
            lstProfileList = dtbl.AsEnumerable().Select(x => new modProfileContactChangeCorr
            {
                AddressChangeCorr = sourceScreen == strChangeFlagScreen ? bllBase.Boolean(x["bAddressChange"]) : false,
                CorrosAddress1 = bllBase.String(x["CCLIENTCORADD1"]),
                CorrosAddress2 = bllBase.String(x["CCLIENTCORADD2"]),
                CorrosAddress3 = bllBase.String(x["CCLIENTCORADD3"]),
                CorrosCountry = bllBase.String(x["CCORCOUNTRYCODE"]),
                CorrosState = bllBase.String(x["CCORSTATECODE"]),
                CorrosCity = bllBase.String(x["CCORCITYCODE"]),
                CorrosPin = bllBase.String(x["CCORPINCODE"]),
                GSTNumber = bllBase.String(x["CGSTNo"]),
                ServiceState = bllBase.String(x["CSTATEGSTCODE"]),
                CorrosProofCode = bllBase.String(x["CCLIENTCORPROOFCODE"]),
                CorrosProofDesc = bllBase.String(x["CCORRESPROOFNAME"]),
                CorrosProofID = bllBase.String(x["CCLIENTCORADDPROOF"]),
                CorrosProofDate = bllBase.DateTime(x["DCLIENTCORPROOFDATE"]),
                CorrosClosureProofDate = bllBase.DateTime(x["dClientClosureDateCorr"]),
                IsReadOnly = blnReadOnly,
            }).FirstOrDefault();
            return lstProfileList;
        }
        # endregion

        #region" Proof Details Change"

        /// <summary>
        /// Returns the ID proof section from the first row. bProofChange is always false here,
        /// unlike the sections whose flag depends on the screen. Every column is guarded, so a
        /// result lacking proof columns still maps, yielding empty strings and DateTime.MinValue
        /// dates.
        /// </summary>
        public Model.modProfileIDProof GetProfileProofDetails(int TransNumber, string sourceScreen)
        {
            // new DateTime() equals DateTime.MinValue and acts as the "no date" value for missing
            // date columns.
            DateTime nulldt = new DateTime();
            DataTable dtbl = new DataTable();
            modProfileIDProof lstProfileList = new modProfileIDProof();
            dtbl = GetData(enumSPNames.Profilemaint_GetUpdatedClientDetails, pCode: string.Empty, pTransNo: TransNumber, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: sourceScreen, pDPCode: string.Empty, pDPBOCode: string.Empty);
            lstProfileList = dtbl.AsEnumerable().Select(x => new modProfileIDProof
            {
                bProofChange = false,
                IDProofDoc = dtbl.Columns.Contains("CIDPROOFDOCCODE") ? bllBase.String(x["CIDPROOFDOCCODE"]) : "",
                IDProofNo = dtbl.Columns.Contains("CIDPROOFNO") ? bllBase.String(x["CIDPROOFNO"]) : "",
                IDProofDesc = dtbl.Columns.Contains("PRO_DESC") ? bllBase.String(x["PRO_DESC"]) : "",
                IDPlaceofIssue = dtbl.Columns.Contains("CIDPLACEOFISSUE") ? bllBase.String(x["CIDPLACEOFISSUE"]) : "",
                IDDateofissue = dtbl.Columns.Contains("DIDDATEOFISSUE") ? bllBase.DateTime(x["DIDDATEOFISSUE"]) : nulldt,
                IDDateofExpiry = dtbl.Columns.Contains("DIDDATEOFEXPIRY") ? bllBase.DateTime(x["DIDDATEOFEXPIRY"]) : nulldt,
                IsReadOnly = blnReadOnly,
            }).FirstOrDefault();
            return lstProfileList;
        }
        #endregion

        #region "KRA Details change"

        /// <summary>
        /// Returns the KRA and personal details section from the first row. Most columns are
        /// guarded with Columns.Contains and fall back to "" or DateTime.MinValue, while
        /// CENTITYCODE and cIncorporationPlace go through BLLConverter.TryGetString instead.
        /// </summary>
        public modProfileKRADetails GetProfileKRADetails(int TransNumber, string sourceScreen)
        {
            // DateTime.MinValue placeholder used for BirthDate and IncorporationDate when their
            // columns are absent.
            DateTime nulldt = new DateTime();
            DataTable dtbl = new DataTable();
            modProfileKRADetails lstProfileList = new modProfileKRADetails();

            dtbl = GetData(enumSPNames.Profilemaint_GetUpdatedClientDetails, pCode: string.Empty, pTransNo: TransNumber, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: sourceScreen, pDPCode: string.Empty, pDPBOCode: string.Empty);
            lstProfileList = dtbl.AsEnumerable().Select(x => new modProfileKRADetails
            {
                KRAChange = sourceScreen == strChangeFlagScreen ? bllBase.Boolean(x["bKRAChange"]) : false,
                FatherHusbandName = dtbl.Columns.Contains("CFATHERHUSNAME") ? bllBase.String(x["CFATHERHUSNAME"]) : "",
                NationalityCode = dtbl.Columns.Contains("CNATIONALITYCODE") ? bllBase.String(x["CNATIONALITYCODE"]) : "",
                NationalityOthers = dtbl.Columns.Contains("CNATIONALITYOTH") ? bllBase.String(x["CNATIONALITYOTH"]) : "",
                BirthDate = dtbl.Columns.Contains("DBIRTHDATE") ? bllBase.DateTime(x["DBIRTHDATE"]) : nulldt,
                OccupationCode = dtbl.Columns.Contains("COCCUPATIONCODE") ? bllBase.String(x["COCCUPATIONCODE"]) : "",
                OccupationOthers = dtbl.Columns.Contains("COCCUPATIONOTH") ? bllBase.String(x["COCCUPATIONOTH"]) : "",
                DocSubmissionCode = dtbl.Columns.Contains("CDOCSUBMITCODE") ? bllBase.String(x["CDOCSUBMITCODE"]) : "",
                NameofPersondoingipv = dtbl.Columns.Contains("CPERSONDOINGIPV") ? bllBase.String(x["CPERSONDOINGIPV"]) : "",
                Ipvpersondesignation = dtbl.Columns.Contains("CPERSONDESIGNATION") ? bllBase.String(x["CPERSONDESIGNATION"]) : "",
                Orgpersonipv = dtbl.Columns.Contains("CORGPERSONIPV") ? bllBase.String(x["CORGPERSONIPV"]) : "",
                Gender = dtbl.Columns.Contains("CGENDER") ? bllBase.String(x["CGENDER"]) : "",
                MaritalStatus = dtbl.Columns.Contains("CMARITALSTATUS") ? bllBase.String(x["CMARITALSTATUS"]) : "",
                CENTITYCODE = BLLConverter.TryGetString(x, "CENTITYCODE"),
                IncorporationDate = dtbl.Columns.Contains("dIncorporationDate") ? bllBase.DateTime(x["dIncorporationDate"]) : nulldt,
                IncorporationPlace = BLLConverter.TryGetString(x, "cIncorporationPlace"),
                IsReadOnly = blnReadOnly,
            }).FirstOrDefault();
            return lstProfileList;
        }
        #endregion

        #region "Nomination Change"
        /// <summary>
        /// Returns the nominees for a transaction, one per row, each carrying the rows of a second
        /// query, GetNomineeAid, for the same transaction and screen. The list always has at least
        /// one element, because an empty result is padded with a blank model for the screen to bind
        /// to.
        /// </summary>
        public List<Model.modProfileNominationChange> GetProfileNominationChange(int TransNumber, string sourceScreen)
        {
            // Null int used to turn a zero pin code or zero ULIN into "no value" instead of 0.
            int? defval = null;
            DataTable dtbl = new DataTable();
            DataTable dtblAid = new DataTable();
            List <modProfileNominationChange> lstProfileList = new List<modProfileNominationChange>();
            dtbl = GetData(enumSPNames.Profilemaint_GetUpdatedClientDetails, pCode: string.Empty, pTransNo: TransNumber, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: sourceScreen, pDPCode: string.Empty, pDPBOCode: string.Empty);

            // Both queries run before any mapping, and they use identical arguments apart from the
            // procedure name.
            dtblAid = GetData(enumSPNames.GetNomineeAid, pCode: string.Empty, pTransNo: TransNumber, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: sourceScreen, pDPCode: string.Empty, pDPBOCode: string.Empty);
       
            lstProfileList = dtbl.AsEnumerable().Select(x => new modProfileNominationChange
            {
                NomineeChange = false,
                NomineeName = bllBase.String(x["CNOMINEENAME"]),
                NomineeRelationShip = bllBase.String(x["CNOMRELATIONSHIP"]),
                NomineePan = bllBase.String(x["CNOMPAN"]),
                NomineeDate = bllBase.DateTime(x["DNOMDATEOFBIRTH"]),
                NomineeAddress1 = bllBase.String(x["CNOMADD1"]),
                NomineeAddress2 = bllBase.String(x["CNOMADD2"]),
                NomineeAddress3 = bllBase.String(x["CNOMADD3"]),
                NomineeCountry = bllBase.String(x["CNOMCOUNTRYCODE"]),
                NomineeState = bllBase.String(x["CNOMSTATECODE"]),
                NomineeCity = bllBase.String(x["CNOMCITYCODE"]),
                NomineePinCode = (bllBase.Int32(x["CNOMPINCODE"]) == 0) ?  defval : bllBase.Int32(x["CNOMPINCODE"]),
                NomineeResi = bllBase.String(x["CNOMRESI"]),
                NomineeFax = bllBase.String(x["CNOMFAX"]),
                NomineeMobile = bllBase.String(x["CNOMMOBILE"]),
                NomineeMinor = bllBase.Int32(x["CNOMPROPMINOR"]),
                primaryEmail = dtbl.Columns.Contains("primaryEmail") ? bllBase.String(x["primaryEmail"]) : "",
                IsReadOnly = dtbl.Rows.Count.Equals(0) ? blnReadOnly : blnReadOnly,
                NomineePrefix = dtbl.Columns.Contains("CNOMPREFIXCD") ? bllBase.String(x["CNOMPREFIXCD"]) : "",
                NomineeUID = bllBase.Int32(x["ULIN"]) != 0 ? (long?)bllBase.Int32(x["ULIN"]) : defval,
                NomineeVID = dtbl.Columns.Contains("VALIDITY") ? bllBase.String(x["VALIDITY"]) : "",
                NomineeSharePer = dtbl.Columns.Contains("CNOMOINATIONSHARE") ? bllBase.String(x["CNOMOINATIONSHARE"]) : ""
            }).ToList();

            // Every nominee receives a list built from all aid rows; the rows are not matched to
            // individual nominees, so each one gets an identical aid list.
            foreach (modProfileNominationChange nom in lstProfileList)
            {
                nom.ListofNomineeAid = dtblAid.AsEnumerable().Select(x => new cNomNomAid
                {

                    nNomChngNo = bllBase.Int32(x["NNOMCHARNGENO"]),
                    cAddLinNum = bllBase.Int32(x["CNOMADDLINENO"]),
                    cNomAddOne = bllBase.String(x["CNOMADD1"]),
                    cNomAddTwo = bllBase.String(x["CNOMADD2"]),
                    cNomAddThree = bllBase.String(x["CNOMADD3"]),
                    cNomCounCode = bllBase.String(x["CNOMCOUNTRYCODE"]),
                    cNomStateCode = bllBase.String(x["CNOMSTATECODE"]),
                    cNomCityCode = bllBase.String(x["CNOMCITYCODE"]),
                    cNomPinCode = bllBase.String(x["CNOMPINCODE"]),
                    cNomResINo = bllBase.String(x["CNOMRESI"]),
                    cNomFaxNo = bllBase.String(x["CNOMFAX"]),
                    cNomMobileNo = bllBase.String(x["CNOMMOBILE"]),
                    dDatOfUpdate = bllBase.DateTime(x["DNOMDATEOFBIRTH"]),
                    IsReadOnly = nom.NomineeChange? blnReadOnly : !nom.NomineeChange
                }).ToList();
            }
            // Padding happens after the aid loop, so the blank nominee has no aid list assigned.
            if (lstProfileList.Count < 1)
            {
                modProfileNominationChange nom = new modProfileNominationChange();
                lstProfileList.Add(nom);
            }
            return lstProfileList;
        }
        #endregion
        #endregion
      
        #region "Common"

        /// <summary>
        /// Looks up a DP by id and returns its company serial number and name from the first row,
        /// or the default when the id matches nothing.
        /// </summary>
        public modDpDetails bllDPDetails(string dpid)
        {

            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.Common_GetDPDetails, pCode: dpid);
            
            return dtbl.AsEnumerable().Select(x => new modDpDetails
            {
                DpID = bllBase.String(x["NCOMPANYSLNO"]),
                DPName = bllBase.String(x["CCOMPANYNAME"]),
            }).FirstOrDefault();
        }


        /// <summary>
        /// Fetches one POA master record. Unlike the other calls, it sends an explicit
        /// DynamicParameters set containing a single input parameter.
        /// </summary>
        public modPOAIDMast GetPoaMaster(string PoaId)
        {
            var p = new DynamicParameters();
            // The POA id string is converted by DefaultColumnNames.Numeric.Convert before being
            // passed as @pnPOA.
            p.Add("@pnPOA",DefaultColumnNames.Numeric.Convert(PoaId), direction: ParameterDirection.Input);
            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.Common_GetPOAMaster, p);
            return dtbl.AsEnumerable().Select(x => new modPOAIDMast
            {
                PoaID = bllBase.String(x["nDpPoaId"]),
                PoaName = bllBase.String(x["cDpPoaName"]),
            }).FirstOrDefault();

        }
        #endregion
        #region "ComboBox"
        /// <summary>
        /// Loads lookup code and description pairs for a combo box; intVal is passed as pType and
        /// selects which lookup the procedure returns.
        /// </summary>
        public List<ComboBoxData> BindLookupData(int intVal)
        {
            UserDataAccess udal = new UserDataAccess();
            DataTable dtbl = new DataTable();


            dtbl = GetData(enumSPNames.ComboBoxInfo, pType: intVal);
            return dtbl.AsEnumerable().Select(x => new Model.ComboBoxData
            {
                CValueMember = bllBase.String(x["LookupCode"]),
                DisplayMember = bllBase.String(x["LookupDescription"]),
            }).ToList();
        }
        /// <summary>
        /// Loads the upload options for a combo box, sorted by description and with duplicate
        /// option numbers removed. An empty result is padded with one blank option so the list is
        /// never empty.
        /// </summary>
        public List<modUploadoption> GetComboUploadOptions()
        {

            List<modUploadoption> ilstuploadOption = new List<modUploadoption>();
            DataTable dtbl = new DataTable();


            dtbl = GetData(enumSPNames.Generic_GetUpdatedOptionDescription, pCode: string.Empty);
            ilstuploadOption = dtbl.AsEnumerable().Select(x => new Model.modUploadoption
            {
                OptionCode = Int32.Parse(x["NOPTIONNO"].ToString()),
                OptionType = x["COPTIONDESC"].ToString(),
            }).OrderBy(d => d.OptionType).Distinct(new ListComparer()).ToList();
            if (ilstuploadOption.Count < 1)
            {
                modUploadoption mod = new modUploadoption();
                ilstuploadOption.Add(mod);
            }
            return ilstuploadOption;
        }
        /// <summary>
        /// Treats two upload options as equal when their OptionCode matches, whatever their
        /// descriptions. The hash comes from OptionCode alone, which keeps it consistent with
        /// Equals. A null argument throws NullReferenceException.
        /// </summary>
        public class ListComparer : IEqualityComparer<modUploadoption>
        {
            public bool Equals(modUploadoption obj1, modUploadoption obj2)
            {
                if (obj1.OptionCode == obj2.OptionCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            public int GetHashCode(modUploadoption obj1)
            {
                return obj1.OptionCode.GetHashCode();
            }
        }
      
     
      

        /// <summary>
        /// Returns the main client's bank accounts for the DP selected in the given combo box.
        /// dpid.SelectedValue must not be null, or the ToString call throws. Text columns use
        /// ToString, so DBNull becomes "". Iscancelled and ISUAN are true only when the text is
        /// exactly "1".
        /// </summary>
        public List<modProfileBankDetails> GetBankDetForMainClient(ComboBox dpid, int commonClientNo)
        {
            DataTable dtbl = new DataTable();


            dtbl = GetData(enumSPNames.GetClientBankMICRDetails, pCode: dpid.SelectedValue.ToString(), pCommonClientCode: commonClientNo);
            return dtbl.AsEnumerable().Select(x => new modProfileBankDetails
            {
                BankCode = x["CBANKCODE"].ToString(),
                BankDesc = x["CBANKDESC"].ToString(),
                AcctNo = x["CACCOUNTNUMBER"].ToString(),
                MICRCode = x["CMICRNO"].ToString(),
                IFSCCode = x["CIFSCCODE"].ToString(),
                BENIDCode = x["CACCOUNTBENFCODE"].ToString(),
                AccType = x["CACCOUNTTYPE"].ToString(),
                AcctTypeValue = x["CACCOUNTTYPEDESC"].ToString(),
                MakeDefBank = bllBase.Int32(x["NDEFAULTBANK"]),
                RowStatus = x["CROWSTATUS"].ToString(),
                UID = bllBase.Int32(x["ULIN"]),
                Iscancelled = x["Active"].ToString() == "1" ? true : false,
                ISUAN = x["UANInd"].ToString() == "1" ? true : false

            }).ToList();

        }

        /// <summary>
        /// Returns the segment rows (own code, exchange, beneficiary account) for a common client
        /// number and account type. It sends an empty code, and no DP value is passed to the
        /// procedure.
        /// </summary>
        public List<modProfileSegment> BindSegmentDetails(int pClient, int aType, ComboBox pDPID)
        {
            DataTable dtbl = new DataTable();


            dtbl = GetData(enumSPNames.SegmentMaint_GetSegmentDetails, pCode: string.Empty, pCommonClientCode: pClient, pAccountType: aType);

            return dtbl.AsEnumerable().Select(x => new modProfileSegment
            {
                NCOMMONCLIENTNUMBER = bllBase.Int32(x["NCOMMONCLIENTNUMBER"]),
                COWNCODE = bllBase.String(x["COWNCODE"]),
                CEXCHANGECODE = bllBase.String(x["CEXCHANGECODE"]),
                CBENACCOUNT = bllBase.String(x["CBENACCOUNT"])

            }).ToList();
        }

        /// <summary>
        /// Returns segment rows from the duration-code procedure, filtered by common client number
        /// and transaction number, and maps them to the same fields as BindSegmentDetails.
        /// </summary>
        public List<modProfileSegment> BindSegmentDetWithCM(int intTransNum, int pClient, string poaflag
            , int aType)
        {
            DataTable dtbl = new DataTable();


            dtbl = GetData(enumSPNames.SegmentMaint_GetDurationCodeIDs, pCode: string.Empty, pCommonClientCode: pClient, pTransNo: intTransNum);

            return dtbl.AsEnumerable().Select(x => new modProfileSegment
            {
                NCOMMONCLIENTNUMBER = bllBase.Int32(x["NCOMMONCLIENTNUMBER"]),
                COWNCODE = bllBase.String(x["COWNCODE"]),
                CEXCHANGECODE = bllBase.String(x["CEXCHANGECODE"]),
                CBENACCOUNT = bllBase.String(x["CBENACCOUNT"])

            }).ToList();
        }

        /// <summary>
        /// Same mapping as GetBankDetForMainClient, but from the online-verification procedure,
        /// with the extra Bankflag taken from the NoBank column. The selected DP must be non-null
        /// here as well.
        /// </summary>
        public List<modProfileBankDetails> GetBankOnlineVerify(ComboBox dpid, int commonClientNo)
        {
            DataTable dtbl = new DataTable();


            dtbl = GetData(enumSPNames.GetClientBankOnlineVerify, pCode: dpid.SelectedValue.ToString(), pCommonClientCode: commonClientNo);
            return dtbl.AsEnumerable().Select(x => new modProfileBankDetails
            {
                BankCode = x["CBANKCODE"].ToString(),
                BankDesc = x["CBANKDESC"].ToString(),
                AcctNo = x["CACCOUNTNUMBER"].ToString(),
                MICRCode = x["CMICRNO"].ToString(),
                IFSCCode = x["CIFSCCODE"].ToString(),
                BENIDCode = x["CACCOUNTBENFCODE"].ToString(),
                AccType = x["CACCOUNTTYPE"].ToString(),
                AcctTypeValue = x["CACCOUNTTYPEDESC"].ToString(),
                MakeDefBank = bllBase.Int32(x["NDEFAULTBANK"]),
                RowStatus = x["CROWSTATUS"].ToString(),
                UID = bllBase.Int32(x["ULIN"]),
                Iscancelled = x["ACTIVE"].ToString() == "1" ? true : false,
                ISUAN = x["UANIND"].ToString() == "1" ? true : false,
                Bankflag = x["NoBank"].ToString()

            }).ToList();
        }

        /// <summary>
        /// Returns bank accounts for a joint holder, identified by DP id and BO id, without the
        /// UID, cancelled and UAN fields that the main-client version fills.
        /// </summary>
        public List<modProfileBankDetails> GetBankDetForJoint(string dpid, string boid)
        {
            List<modProfileBankDetails> lstBankList = new List<modProfileBankDetails>();
            DataTable dtbl = GetData(enumSPNames.GetJointBankMICRDetails, pDPCode: dpid, pDPBOCode: boid);

            lstBankList = dtbl.AsEnumerable().Select(x => new modProfileBankDetails
            {
                BankCode = x["CBANKCODE"].ToString(),
                BankDesc = x["CBANKDESC"].ToString(),
                AcctNo = x["CACCOUNTNUMBER"].ToString(),
                MICRCode = x["CMICRNO"].ToString(),
                IFSCCode = x["CIFSCCODE"].ToString(),
                BENIDCode = x["CACCOUNTBENFCODE"].ToString(),
                AccType = x["CACCOUNTTYPE"].ToString(),
                AcctTypeValue = x["CACCOUNTTYPEDESC"].ToString(),
                MakeDefBank = bllBase.Int32(x["NDEFAULTBANK"]),
                RowStatus = x["CROWSTATUS"].ToString()

            }).ToList();
            return lstBankList;
        }
  
        /// <summary>
        /// Lists the client's DP accounts; DPCodeValue joins the DP id and account number for
        /// display, so "12" and "34" become "12 - 34".
        /// </summary>
        public List<modProfileDPDetails> GetAllDPDetails(int commonClientNo)
        {
            DataTable dtbl = new DataTable();
          

            dtbl = GetData(enumSPNames.GetClientDP1, pCommonClientCode: (int)commonClientNo);
            return dtbl.AsEnumerable().Select(x => new Model.modProfileDPDetails
            {
                DPCode = x["cDpId"].ToString(),
                DPCodeValue = x["cDpId"].ToString() + " - " + x["cDpAcctNo"].ToString()
            }).ToList();
        }

        /// <summary>
        /// Returns the net worth and income details from the first row, or the default when there
        /// is none. icannualincomeflag is always set to "I" regardless of the data.
        /// </summary>
        public Model.modAnnualIncomeDetails GetClientNetworthdetails(int commonClientNo)
        {
            DataTable dtbl = new DataTable();
            modAnnualIncomeDetails lstProfileList = new modAnnualIncomeDetails();

            dtbl = GetData(enumSPNames.Generic_GetClientNetworthdings, pCode: string.Empty, pCommonClientCode: commonClientNo);
           
            lstProfileList = dtbl.AsEnumerable().Select(x => new modAnnualIncomeDetails
            {
                icannualincomeflag = "I",
                CDEALERCODE = BLLConverter.GetString(x,"cDealerCode"),
                CRMCODE = BLLConverter.GetString(x, "cRMCode"),
                DNETWORTHDATE = BLLConverter.GetDateTime(x, "dNetWorthDate"),
                NANNUALINCOME = BLLConverter.GetString(x, "cAnnualIncome"),
                NNETWORTHAMT = BLLConverter.GetDouble(x, "cNetWorthAmt"),
                IsReadOnly = blnReadOnly,
            }).FirstOrDefault();

            return lstProfileList;
        }
        /// <summary>
        /// Reads POA activation details for a DP and client id. The mode text and command number
        /// choose the procedure's account-details path. Every field is kept as text, and both
        /// FirstHolderPAN and PHPan come from PANINDIVIDUAL.
        /// </summary>
        public List<modProfilePOAActivation> GetPOAActivationDetails(string strdpid, string strclientid)
        {
            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.POA_ModifyPOAActivation, 
                pDPCode: strdpid, pDPBOCode: strclientid,
                PocMode: "GETACCOUNTDETS", PocCmd: 22);
            return dtbl.AsEnumerable().Select(x => new Model.modProfilePOAActivation
            {
                ClientName =x["CCLIENTNAME"].ToString(), 
                dateofbirth = x["DDATEOFBIRTH"].ToString(),
                PoaName = x["CDPPOANAME"].ToString(),
                PoaID = x["POAID"].ToString(),
                ClientCommonClientNo = x["NCOMMONCLIENTNUMBER"].ToString(),
                BankDetails = x["CDPPOABANKDETAILS"].ToString(),
                BoAdressCode = x["CDPPOAADDTYPE"].ToString(),
                BoactivationFlag = x["BOActiveFlag"].ToString(),
                FirstHolderPAN = x["PANINDIVIDUAL"].ToString(),
                PHPan = x["PANINDIVIDUAL"].ToString(),
                NationalityList= x["NATIONALITYLIST"].ToString(),
                LoginNation= x["LOGINNATIONALITY"].ToString(),
                LoginCountry= x["LOGINCOUNTRY"].ToString(),
                CLIENTSETTING= x["CLIENTSETTING"].ToString(),
                cFlagBankRequest= x["CFLAGBANKREQUEST"].ToString(),
                CCLIENTNEWINDORGSL = x["CCLIENTNEWINDORGSL"].ToString(),
                Mod_Disable = x["Mod_Disable"].ToString()

            }).ToList();

        }
        /// <summary>
        /// Loads the reject reasons, with ptype fixed to "V", and returns one entry per option row
        /// along with its comments, status and remarks.
        /// </summary>
        public List<Model.modProfileRejectReason> GetRejectReasons()
        {
            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.GetRejectReasons, ptype:"V");
            return dtbl.AsEnumerable().Select(x => new Model.modProfileRejectReason
            {
                Option = bllBase.Int32(x["nOptionNo"]),
                OptionName = bllBase.String(x["cOptionDesc"]),
                RejectReason = bllBase.String(x["COMMENTS"]),
                RecordStatus = bllBase.String(x["CRECORDSTATUS"]),
                CREJECTREMARK = BLLConverter.GetString(x,"CREJECTREMARKS"),
            }).ToList();

        }

        /// <summary>
        /// Returns the request description and identifiers for one transaction from the first row,
        /// or the default when the transaction has no row.
        /// </summary>
        public Model.modUploadedDataParam GetStatusReason(int tran)
        {
            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.GetStatusReason, pTransNo: tran);
            return dtbl.AsEnumerable().Select(x => new Model.modUploadedDataParam
            {
                NTRANNUMBER = BLLConverter.GetInt32(x, "NTRANNUMBER"),
                NCOMMONCLIENTNUMBER = BLLConverter.GetInt32(x, "NCOMMONCLIENTNUMBER"),
                CFIRMNUMBER = BLLConverter.GetString(x, "CFIRMNUMBER"),
                NOPTIONNO = BLLConverter.GetInt32(x, "NOPTIONNO"),
                CREQUESTDESC = BLLConverter.GetString(x, "CREQUESTDESC"),
            }).FirstOrDefault();
        }

        /// <summary>
        /// Returns only the exchange codes for the given account type, type code and POA DP/client
        /// pair; every other segment field is left unset.
        /// </summary>
        public List<modProfileSegment> GetAllWithPoaParameter1(string aType, string type, string poaDpid, string poaClientid)
        {
            DataTable dtbl = new DataTable();

            dtbl = GetData(enumSPNames.GetAllWithPoaParameter1, pAccountType: aType, pCode: type, pDPCode: poaDpid, pDPBOCode: poaClientid);
            return dtbl.AsEnumerable().Select(x => new modProfileSegment
            {
                CEXCHANGECODE = x["CEXCHANGECODE"].ToString()

            }).ToList();

        }

        /// <summary>
        /// Same as GetAllWithPoaParameter1 but from GetAllWithPoaParameter, with pClient sent as
        /// the code. dpPOAFlag is not passed to the procedure.
        /// </summary>
        public List<modProfileSegment> DisplaySegmentDetailsWithPOA(string cAccountType, string pClient, string dpPOAFlag
            , string strdpid, string strCltId)
        {
            DataTable dtbl = new DataTable();


            dtbl = GetData(enumSPNames.GetAllWithPoaParameter, pAccountType: cAccountType, pCode: pClient, pDPCode: strdpid, pDPBOCode: strCltId);
            return dtbl.AsEnumerable().Select(x => new modProfileSegment
            {
                CEXCHANGECODE = x["CEXCHANGECODE"].ToString()

            }).ToList();
        }

        /// <summary>
        /// Loads the form filter entries (description, form number, request number) for a filter
        /// combo.
        /// </summary>
        public List<modFormTypeFilterDetails> GetFormFilter()
        {

            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.Generic_GetFilteredForm);
            return dtbl.AsEnumerable().Select(x => new modFormTypeFilterDetails
            {
                CREQUESTDESC = BLLConverter.GetString(x, "CREQUESTDESC"),
                NFORMNO = BLLConverter.GetInt32(x, "NFORMNO"),
                NREQUESTNO = BLLConverter.GetInt32(x, "NREQUESTNO")
            }).ToList();
        }

        /// <summary>
        /// Loads the form types and their numbers.
        /// </summary>
        public List<modFormTypeDetails> GetFormType()
        {

            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.GetFormTypeDetails);
            return dtbl.AsEnumerable().Select(x => new modFormTypeDetails
            {
                CFORMTYPE = BLLConverter.GetString(x,"CFORMTYPE"),
                NFORMNO = BLLConverter.GetInt32(x,"NFORMNO")
            }).ToList();
        }

        /// <summary>
        /// Loads the form numbers as text for a combo box.
        /// </summary>
        public List<ComboFormNoDlts> GetFormNo()
        {

            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.GetFormNoDetails);
            return dtbl.AsEnumerable().Select(x => new ComboFormNoDlts
            {
                cFormnumber = BLLConverter.GetString(x, "CFORMNO")
            }).ToList();
        }
        /// <param name="pCOde">Dealer Code</param>
        public List<ComboDealerCode> GetDealerCode(string pCOde)
        {

            // pCOde is passed as the code filter, and the matching dealer codes and names come
            // back one per row.
            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.Generic_GetDealerCodes, pCode: pCOde);
            return dtbl.AsEnumerable().Select(x => new ComboDealerCode
            {
                CDEALERCODE = BLLConverter.GetString(x, "CDEALERCODE"),
                CDEALERNAME = BLLConverter.GetString(x,"CDEALERNAME")
            }).ToList();
        }

        /// <summary>
        /// Loads the relationship manager codes and names.
        /// </summary>
        public List<ComboRMCode> GetRMCode()
        {

            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.Generic_GetRelationshipManager);
            return dtbl.AsEnumerable().Select(x => new ComboRMCode
            {
                RelationshipCode = BLLConverter.GetString(x, "RELATIONSHIP_CODE"),
                RelationshipName = BLLConverter.GetString(x, "RELATIONSHIP_NAME"),
            }).ToList();
        }
        /// <summary>
        /// Loads the annual income codes and descriptions through GetStringWithoutTrim for both
        /// values, unlike the other combo loaders, which use BLLConverter.GetString.
        /// </summary>
        public List<ComboAnnualIncomDetails> GetAnnualIncome()
        {

            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.Generic_GetAnnualIncome);
            return dtbl.AsEnumerable().Select(x => new ComboAnnualIncomDetails
            {
                CAICODE = BLLConverter.GetStringWithoutTrim(x, "CAICODE"),
                CAIDESC = BLLConverter.GetStringWithoutTrim(x, "CAIDESC")
            }).ToList();
        }




        #endregion


        #region "Clientmaint for Dealer"

        /// <summary>
        /// Lists clients for the dealer screen, filtered by the current user's menu name, so
        /// gobjmoduser must be set first. PCRRequestNo goes through BLLConverter.GetString instead
        /// of the guarded indexer used in GetAllClientProfileList.
        /// </summary>
        public List<modCCMClientlist> GetAllClientList()
        {
            DataTable dtbl = new DataTable();
            List<modCCMClientlist> lstclintList = new List<modCCMClientlist>();


            dtbl = GetData(enumSPNames.ClientMaint_GetClientDetails, pCode: string.Empty, pTransNo: 0, pCommonClientCode: 0, ptype: string.Empty, pmenu_name: gobjmoduser.menu_name, pDPCode: string.Empty, pDPBOCode: string.Empty);
            lstclintList = dtbl.AsEnumerable().Select(x => new modCCMClientlist
            {
                PCRRequestNo = BLLConverter.GetString(x,"PCRRequestNo"),
                ClientCode = bllBase.String(x["CCLIENTCODE"]),
                ClientName = bllBase.String(x["CCLIENTNAME"]),
                BranchCode = bllBase.String(x["CBRANCHCODE"]),
                CommonClientNo = bllBase.Int32(x["NCOMMONCLIENTNUMBER"]),
                AccountType = bllBase.Int32(x["NACCOUNTTYPE"]),
                LDCode = bllBase.String(x["CLDCODE"]),
                FirmNumber = bllBase.String(x["CFIRMNUMBER"]),
                StatusFlag = bllBase.String(x["LCSTATUSFLAG"]),
                TransDate = bllBase.DateTime(x["TRANSDATE"]).ToString("dd/MM/yyyy"),
                TransNumber = bllBase.Int32(x["NTRANNUMBER"]),
                DPID = bllBase.String(x["CDPID"]),
                UpdatedBy = bllBase.String(x["CUPDATEDBY"]),
                RecordStatus = bllBase.String(x["CRECORDSTATUS"]),
                DPBOID = bllBase.String(x["CDPBOID"]),
                cAccountType = bllBase.String(x["cAccountType"])
            }).ToList();

            return lstclintList;
        }

        /// <summary>
        /// Returns only branch and LD codes per row; the other list fields stay at their defaults.
        /// </summary>
        public List<modCCMClientlist> GetAllClientWithCategory()
        {
            DataTable dtbl = new DataTable();
            List<modCCMClientlist> lstclintList = new List<modCCMClientlist>();
            dtbl = GetData(enumSPNames.GetAllConnterDPWithCate);

            lstclintList = dtbl.AsEnumerable().Select(x => new modCCMClientlist
            {
                BranchCode = BLLConverter.GetString(x, "cBranchCode"),
                LDCode = BLLConverter.GetString(x, "cLdCode"),
            }).ToList();

            return lstclintList;
        }

        #endregion

        #region timeoutmaintenance

        /// <summary>
        /// Reads the NIDLECOUNTRECOUNT setting and passes its value, as text, to the hold-flag
        /// update, whose result is ignored. The two calls must run in this order because the update
        /// takes its argument from the first query. If the setting has no row, Rows[0] throws
        /// IndexOutOfRangeException and the update never runs.
        /// </summary>
        public void UpdateHoldflag()
        {
            int NIDLECOUNTRECOUNT = 0;
            DataTable dtbl = new DataTable();
            dtbl = GetData(enumSPNames.GetSettingsParameters, pCode: "NIDLECOUNTRECOUNT");
            // COPTIONDESC holds the setting's value and is converted with Param.Int32 before being
            // turned back into a string for the update call.
            NIDLECOUNTRECOUNT = Param.Int32(dtbl.Rows[0]["COPTIONDESC"]);
            GetData(enumSPNames.Generic_UpdateHoldflag, pCode: (NIDLECOUNTRECOUNT).ToString());
        }

        #endregion
    }
}
