/*
 * Gathers lookup and check data for client profile changes and returns it in clsZipFile form. Each
 * public method builds a fresh dalProfileChange from DN for every query and turns each returned
 * DataTable into model objects with a private LINQ mapper. Methods that return several lists turn
 * each list into bytes with Compressor.ExeByte, group them with Compressor.AddCollection and
 * return Compressor.Execute's result. Single-result methods pass their list or object straight to
 * Compressor.Execute. The static DataRow helpers further down map one row at a time, and several
 * copy one column into more than one address role.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Model;
using BLL;
using DAL;

namespace BLL
{
    public partial class bllProfileChange
    {
        /// <summary>
        /// Runs four independent queries: form types, filter form types, courier dispatch options
        /// and form numbers. Only the dispatch table is checked for rows. The others go straight to
        /// their mappers, which give an empty list for a table with zero rows.
        /// </summary>
        public clsZipFile GetFormTypeDetails()
        {

            List<ListContainer> LstContainer = new List<ListContainer>();
            // Starts as an empty list so that an empty dispatch table still sends an empty
            // collection rather than null.
            List<ComboDispatchDtls> lstComboDispatchDtls =new List<ComboDispatchDtls>();

            DataTable ldtFormType = new DAL.dalProfileChange(DN).GetFormType();
            DataTable ldtFilterFormType = new DAL.dalProfileChange(DN).GetFilterFormTyp();
            DataTable lDtComboDlts = new DAL.dalProfileChange(DN).getCourierDispatchComboDetails();
            DataTable lDtFormno = new DAL.dalProfileChange(DN).getFormNoDetails();

            if (lDtComboDlts.Rows.Count > 0)
                lstComboDispatchDtls = GetDispatch(lDtComboDlts);

            // The byte blocks go into the container in this sequence: form types, filter form
            // types, dispatch, form numbers. GetFormTypeDetails with a DataTable argument resolves
            // to the private overload below, not to this method.
            LstContainer = Compressor.AddCollection(Compressor.ExeByte(GetFormTypeDetails(ldtFormType)),
                                                    Compressor.ExeByte(GetFilterFormTypeDetails(ldtFilterFormType)), 
                                                    Compressor.ExeByte(lstComboDispatchDtls),Compressor.ExeByte(GetFormNoDetils(lDtFormno)));

            return Compressor.Execute(LstContainer);
        }

        private List<modFormTypeFilterDetails> GetFilterFormTypeDetails(DataTable oUser)
        {
            // The null start value is always replaced, because ToList returns a list even when the
            // table has no rows.
            List<modFormTypeFilterDetails> listmodFormTypeFilterDetails = null;

            // One modFormTypeFilterDetails per row, in table order. Indexing a column name the
            // table lacks throws ArgumentException, so the query must return FilterFormName and
            // FilterFormCode.
            listmodFormTypeFilterDetails = (from DataRow row in oUser.Rows
                                            select new modFormTypeFilterDetails
                                            {
                                                FilterFormName = bllBase.String(row["FilterFormName"]),
                                                FilterFormCode = bllBase.String(row["FilterFormCode"])
                                            }).ToList<modFormTypeFilterDetails>();

            return listmodFormTypeFilterDetails;
        }
       
        /// <summary>
        /// Overload used by the public GetFormTypeDetails. It maps FormName and FormCode from each
        /// row into a list in row order.
        /// </summary>
        private List<modFormTypeDetails> GetFormTypeDetails(DataTable oUser)
        {
            List<modFormTypeDetails> listmodFormTypeDetails = null;

            listmodFormTypeDetails = (from DataRow row in oUser.Rows
                                      select new modFormTypeDetails
                                      {
                                          FormName = bllBase.String(row["FormName"]),
                                          FormCode = bllBase.String(row["FormCode"])
                                      }).ToList<modFormTypeDetails>();

            return listmodFormTypeDetails;
        }

        /// <summary>
        /// Reads only cFormnumber from each row. It builds the same objects as getComboFormNoDlts
        /// and getcCformno, but for a whole table at once.
        /// </summary>
        private List<ComboFormNoDlts> GetFormNoDetils(DataTable oUser)
        {
            List<ComboFormNoDlts> listmodFormTypeDetails = null;

            listmodFormTypeDetails = (from DataRow row in oUser.Rows
                                      select new ComboFormNoDlts
                                      {
                                          cFormnumber = bllBase.String(row["cFormnumber"]),
                                      }).ToList<ComboFormNoDlts>();

            return listmodFormTypeDetails;
        }

        /// <summary>
        /// Fills three combo lists: annual income ranges, RM aliases and dealer codes. The branch
        /// code is used only by the dealer-code query.
        /// </summary>
        public clsZipFile getInnualIncomecomboDetails(String tcBranchCode)
        {
            try
            {
                List<ListContainer> LstContainer = new List<ListContainer>();
                List<ComboAnnualIncomDetails> lstComboAnnualIncome = new List<ComboAnnualIncomDetails>();
                List<ComboRMCode> lstComboRMCodes = new List<ComboRMCode>();
                List<ComboDealerCode> lstComboDealerCode = new List<ComboDealerCode>();
                // One variable is reused for all three queries. Each new DataTable() assignment is
                // overwritten by the DAL result on the next line.
                DataTable lDtAnnualInCom = new DataTable();

                lDtAnnualInCom = new DAL.dalProfileChange(DN).getInnualIncomecomboDetails();
                // A null or empty table leaves the list at its empty start value, so each of the
                // three slots in the container is always filled.
                if (lDtAnnualInCom != null && lDtAnnualInCom.Rows.Count > 0)
                    lstComboAnnualIncome = GetIncomeRange(lDtAnnualInCom);

                lDtAnnualInCom = new DataTable();
                lDtAnnualInCom = new DAL.dalProfileChange(DN).GetRMCode();
                if (lDtAnnualInCom != null && lDtAnnualInCom.Rows.Count > 0)
                    lstComboRMCodes = GetRMCodeFromTable(lDtAnnualInCom);

                lDtAnnualInCom = new DataTable();
                lDtAnnualInCom = new DAL.dalProfileChange(DN).GetDealerCode(tcBranchCode);
                if (lDtAnnualInCom != null && lDtAnnualInCom.Rows.Count > 0)
                    lstComboDealerCode = GetDealerCode(lDtAnnualInCom);

                // Container order: income ranges, RM aliases, dealer codes.
                LstContainer = Compressor.AddCollection(Compressor.ExeByte(lstComboAnnualIncome),
                                                        Compressor.ExeByte(lstComboRMCodes), Compressor.ExeByte(lstComboDealerCode));

                return Compressor.Execute(LstContainer);

            }
            catch (Exception oEx)
            {
                // Callers receive a plain Exception with only the message text. The original
                // exception type, inner exception and stack trace are not carried over.
                throw new Exception(oEx.Message);
            }
        }

        /// <summary>
        /// Dealer codes are read from the cCMClientCategory column. GetIncomeRange reads that same
        /// column into a different type.
        /// </summary>
        private List<ComboDealerCode> GetDealerCode(DataTable oUser)
        {
            List<ComboDealerCode> listmodFormTypeFilterDetails = null;
            listmodFormTypeFilterDetails = (from DataRow row in oUser.Rows
                                      select new ComboDealerCode
                                      {
                                          ddlcDealercode = bllBase.String(row["cCMClientCategory"])
                                      }).ToList<ComboDealerCode>();

            return listmodFormTypeFilterDetails;
        }

        /// <summary>
        /// Each row's Alias becomes the ddlcAlias of a ComboRMCode.
        /// </summary>
        private List<ComboRMCode> GetRMCodeFromTable(DataTable oUser)
        {
            List<ComboRMCode> listmodFormTypeFilterDetails = null;
            listmodFormTypeFilterDetails = (from DataRow row in oUser.Rows
                                      select new ComboRMCode
                                      {
                                          ddlcAlias = bllBase.String(row["Alias"])
                                      }).ToList<ComboRMCode>();
            return listmodFormTypeFilterDetails;
        }

        /// <summary>
        /// Despite its name, it returns only the annual income range list, passed directly to
        /// Compressor.Execute rather than wrapped in a container. Unlike
        /// getInnualIncomecomboDetails, it does not check the table for null before reading Rows.
        /// </summary>
        public clsZipFile GetRMCodeandDealerCode()
        {
            List<ComboAnnualIncomDetails> lstComboAnnualIncome = new List<ComboAnnualIncomDetails>();
            DataTable lDtAnnualInCom = new DAL.dalProfileChange(DN).getInnualIncomecomboDetails();
            if (lDtAnnualInCom.Rows.Count > 0)
                lstComboAnnualIncome = GetIncomeRange(lDtAnnualInCom);

            return Compressor.Execute(lstComboAnnualIncome);
        }

        /// <summary>
        /// To get Annual Income from database query
        /// </summary>
        /// <param name="oUser">The datatable with records from database.</param>
        /// <returns>List of Annual Income object</returns>
        private List<ComboAnnualIncomDetails> GetIncomeRange(DataTable oUser)
        {
            List<ComboAnnualIncomDetails> listmodFormTypeFilterDetails = null;
            // For example, three rows with categories A, B and C give three
            // ComboAnnualIncomDetails whose AnnualIncomeRange values are A, B and C, in that
            // order.
            listmodFormTypeFilterDetails = (from DataRow row in oUser.Rows
                                      select new ComboAnnualIncomDetails
                                      {
                                          AnnualIncomeRange = bllBase.String(row["cCMClientCategory"])
                                      }).ToList<ComboAnnualIncomDetails>();

            return listmodFormTypeFilterDetails;
        }

        /// <summary>
        /// Returns null when there are no rows. Otherwise it returns the first row only, with
        /// ForeignPepDesc as text and ForeignPepCode as an integer.
        /// </summary>
        private modAnnualIncomeDetails GetForeighPEPChange(DataTable oUser)
        {
            modAnnualIncomeDetails modlannualincomDetails = null;

            if (oUser.Rows.Count == 0)
                return null;

            // The projection is lazy, so FirstOrDefault maps only the first row and never reads
            // later rows.
            modlannualincomDetails = (from DataRow row in oUser.Rows
                                      select new modAnnualIncomeDetails
                                      {
                                          ForeignPepDesc = bllBase.String(row["ForeignPepDesc"]),
                                          ForeignPepCode = bllBase.Int32(row["ForeignPepCode"]),
                                      }).FirstOrDefault();

            return modlannualincomDetails;
        }


        /// <summary>
        /// Null for an empty table. Otherwise the first row becomes a modCCMClientlist, using the
        /// same column mapping as getCCMClientlist. A column change has to be made in both places.
        /// </summary>
        private modCCMClientlist getuccidflag(DataTable oUser)
        {
            modCCMClientlist modlccmclstlist = null;

            if (oUser.Rows.Count == 0)
                return null;

            modlccmclstlist = (from DataRow row in oUser.Rows
                                      select new modCCMClientlist
                                      {
                                          CommonClientNo = bllBase.Int32(row["CommonClientNo"]),
                                          ClientCode = bllBase.String(row["ClientCode"]),
                                          ClientName = bllBase.String(row["ClientName"]),
                                          BranchCode = bllBase.String(row["BranchCode"]),
                                          BranchName = bllBase.String(row["BranchName"]),
                                          AccountType = bllBase.Int32(row["AccountType"]),
                                          LDCode = bllBase.String(row["LDCode"]),
                                          FirmNumber =bllBase.String(row["FirmNumber"]),
                                          StatusFlag = string.Empty,
                                          TransDate = string.Empty,
                                          TransNumber = bllBase.Int32(row["TransNumber"]),
                                          DPID = bllBase.String(row["DPID"]),
                                          UpdatedBy = bllBase.String(row["UpdatedBy"]),
                                          RecordStatus = bllBase.String(row["RecordStatus"]),
                                          DPBOID = bllBase.String(row["DPBOID"]),
                                          cAccountType = bllBase.String(row["cAccountType"]),
                                          CPANNUMBER = BLLConverter.GetString(row, "CPANNUMBER")
                                      }).FirstOrDefault();

            return modlccmclstlist;
        }

        /// <summary>
        /// Builds one dispatch option per row, with the description as text and nCMDispatchCode as
        /// an integer.
        /// </summary>
        private List<ComboDispatchDtls> GetDispatch(DataTable oUser)
        {
            List<ComboDispatchDtls> listmodFormTypeFilterDetails = null;
            listmodFormTypeFilterDetails = (from DataRow row in oUser.Rows
                                      select new ComboDispatchDtls
                                      {
                                          cCMDispatchDescription = bllBase.String(row["cCMDispatchDescription"]),
                                          nCMDispatchCode = bllBase.Int32(row["nCMDispatchCode"])
                                      }).ToList<ComboDispatchDtls>();

            return listmodFormTypeFilterDetails;
        }

        /// <summary>
        /// Returns the CommonClientNo of every row the DAL's duplicate-PAN query gives for this
        /// client number and PAN. If there are no rows, an empty list is returned rather than null.
        /// </summary>
        public clsZipFile getDuplicatePANNo(double tnCommonClientNo, string tcPANNo)
        {
            List<modProfilepanupdate> lstduplicatepan = new List<modProfilepanupdate>();
            DataTable lDtduplicatepan = new DataTable();

            lDtduplicatepan = new DAL.dalProfileChange(DN).getDuplicatePANNo(tnCommonClientNo, tcPANNo);
            if (lDtduplicatepan.Rows.Count > 0)
                lstduplicatepan = GetDuplicatePAN(lDtduplicatepan);

            return Compressor.Execute(lstduplicatepan);
        }

        /// <summary>
        /// Each row yields a modProfilepanupdate with only CommonClientNo set.
        /// </summary>
        private List<modProfilepanupdate> GetDuplicatePAN(DataTable oUser)
        {
            List<modProfilepanupdate> listmodFormTypeFilterDetails = null;
            listmodFormTypeFilterDetails = (from DataRow row in oUser.Rows
                                                   select new modProfilepanupdate
                                                   {
                                                       CommonClientNo = bllBase.Int32(row["CommonClientNo"])
                                                   }).ToList<modProfilepanupdate>();

            return listmodFormTypeFilterDetails;
        }

        /// <summary>
        /// Looks up GST state codes for the given service branch and returns them as
        /// modProfileContactChangeCorr objects. If no rows come back, an empty list is returned.
        /// </summary>
        public clsZipFile getServiceBrGSTNo(string tcServiceBranch)
        {
            List<modProfileContactChangeCorr> lstmodContactChangecorr = new List<modProfileContactChangeCorr>();
            DataTable lDtGSTNo = new DataTable();

            lDtGSTNo = new DAL.dalProfileChange(DN).getServiceBrGSTNo(tcServiceBranch);
            if (lDtGSTNo.Rows.Count > 0)
                lstmodContactChangecorr = GetServiceBrGSTNo(lDtGSTNo);

            return Compressor.Execute(lstmodContactChangecorr);
        }

        private List<modProfileContactChangeCorr> GetServiceBrGSTNo(DataTable oUser)
        {
            List<modProfileContactChangeCorr> listmodFormTypeFilterDetails = null;
            listmodFormTypeFilterDetails = (from DataRow row in oUser.Rows
                                            select new modProfileContactChangeCorr
                                      {
                                          // The Stateservicelist column is read as an integer.
                                          // getStateMaster reads the same column into its own
                                          // GSTStateCode.
                                          GSTStateCode = bllBase.Int32(row["Stateservicelist"])
                                      }).ToList<modProfileContactChangeCorr>();

            return listmodFormTypeFilterDetails;
        }

        /// <summary>
        /// Maps the first row of the segment check query. If the query has no rows, getSegmentchk
        /// returns null and that null is what goes to Compressor.Execute.
        /// </summary>
        public clsZipFile SegmentActchk(string tcClientCode)
        {
            DataTable ldt = new DAL.dalProfileChange(DN).SegmentActchk(tcClientCode);
            modProfileSegment _modProfileSegment = getSegmentchk(ldt);

            return Compressor.Execute(_modProfileSegment);
        }

        private modProfileSegment getSegmentchk(DataTable oUser)
        {
            // This new instance is discarded: the method either returns null or replaces it with
            // the query result.
            modProfileSegment lToact = new modProfileSegment();
            if (oUser.Rows.Count == 0)
                return null;

            lToact = (from DataRow row in oUser.Rows
                                      select new modProfileSegment
                                      {
                                          // Convert.ToInt32 throws InvalidCastException on a
                                          // DBNull value, so Flag and RowNo must be non-null in
                                          // the first row.
                                          Flag=Convert.ToInt32(row["Flag"]),
                                          RowNo=Convert.ToInt32(row["RowNo"])
                                      }).FirstOrDefault();

            return lToact;
        }

        /// <summary>
        /// Looks up the bank name for a bank code and account number and returns it as the single
        /// entry of a container.
        /// </summary>
        public clsZipFile GetBankcodeVerification(string cBankcode, string nAccnumber)
        {
           
            List<ListContainer> LstContainer = null;
            string larskinBankname = string.Empty;
            DataTable ldtaskinbankname = new DAL.dalProfileChange(DN).GetBankcodeVerification(cBankcode, nAccnumber);
            // Only the first row's cskinbankname is used. A DBNull value becomes an empty string
            // through ToString, the same result as no rows at all.
            if (ldtaskinbankname.Rows.Count > 0)
                larskinBankname = ldtaskinbankname.Rows[0]["cskinbankname"].ToString();
            else
                larskinBankname = string.Empty;

            LstContainer = Compressor.AddCollection(Compressor.ExeByte(larskinBankname));
            
            return Compressor.Execute(LstContainer);
        }

        /// <summary>
        /// Forwards to the DAL and returns its string result, with the DAL's message passed back
        /// through lcmsg.
        /// </summary>
        public string SendEmailCompleted(EmailParameter _EmailParameter, int tnCommonclientnumber, out string lcmsg)
        {
            string lstrng = string.Empty;
            // An out parameter must be assigned before the method returns. The DAL call replaces
            // this value through its own out argument.
            lcmsg = string.Empty;
            lstrng = new DAL.dalProfileChange(DN).SendEmailCompleted(_EmailParameter, tnCommonclientnumber, out lcmsg);
            return lstrng;
        }

        /// <summary>
        /// Maps one row into a modCCMClientlist. StatusFlag and TransDate are always empty, and
        /// CPANNUMBER is read through BLLConverter.GetString with the row and column name instead
        /// of the indexer.
        /// </summary>
        private static modCCMClientlist getCCMClientlist(DataRow row)
        {
            modCCMClientlist modlccmclstlist = new modCCMClientlist();
            modlccmclstlist.CommonClientNo = bllBase.Int32(row["CommonClientNo"]);
            modlccmclstlist.ClientCode = bllBase.String(row["ClientCode"]);
            modlccmclstlist.ClientName = bllBase.String(row["ClientName"]);
            modlccmclstlist.BranchCode = bllBase.String(row["BranchCode"]);
            modlccmclstlist.BranchName = bllBase.String(row["BranchName"]);
            modlccmclstlist.AccountType = bllBase.Int32(row["AccountType"]);
            modlccmclstlist.LDCode = bllBase.String(row["LDCode"]);
            modlccmclstlist.FirmNumber = bllBase.String(row["FirmNumber"]);
            modlccmclstlist.StatusFlag = string.Empty;
            modlccmclstlist.TransDate = string.Empty;
            modlccmclstlist.TransNumber = bllBase.Int32(row["TransNumber"]);
            modlccmclstlist.DPID = bllBase.String(row["DPID"]);
            modlccmclstlist.UpdatedBy = bllBase.String(row["UpdatedBy"]);
            modlccmclstlist.RecordStatus = bllBase.String(row["RecordStatus"]);
            modlccmclstlist.DPBOID = bllBase.String(row["DPBOID"]);
            modlccmclstlist.cAccountType = bllBase.String(row["cAccountType"]);
            modlccmclstlist.CPANNUMBER = BLLConverter.GetString(row, "CPANNUMBER");
            return modlccmclstlist;
        }

        /// <summary>
        /// True only when BankName has at least one non-whitespace character. Null, an empty string
        /// and spaces-only all give false.
        /// </summary>
        private static bool hasBankName(modProfileBankDetails bankDetails)
        {
            return !string.IsNullOrWhiteSpace(bankDetails.BankName);
        }

        /// <summary>
        /// Most fields use BLLConverter's TryGet helpers. CommonClientNo is read with the indexer,
        /// so that column must be present or ArgumentException is thrown.
        /// </summary>
        private static modProfileAddSearch getProfileAddSearch(DataRow row)
        {
            modProfileAddSearch modlst = new modProfileAddSearch();
            modlst.ClientCode = BLLConverter.TryGetString(row, "ClientCode");
            modlst.LDCode = BLLConverter.TryGetString(row, "LDCode");
            modlst.ClientName = BLLConverter.TryGetString(row, "ClientName");
            modlst.BranchCode = BLLConverter.TryGetString(row, "BranchCode");
            modlst.AccountType = BLLConverter.TryGetInt32(row, "AccountType");
            modlst.PanNumber = BLLConverter.TryGetString(row, "PanNumber");
            modlst.CommonClientNo = bllBase.Int32(row["CommonClientNo"]);
            modlst.cuccclientcategory = BLLConverter.TryGetString(row, "cuccclientcategory");
            return modlst;
        }

        /// <summary>
        /// Gender lookup row: a code and a description, both as text.
        /// </summary>
        private static modKraGender getGenderKraMaster(DataRow row)
        {
            modKraGender modkragender = new modKraGender();
            modkragender.GenderCode = bllBase.String(row["GenderCode"]);
            modkragender.GenderDesc = bllBase.String(row["GenderDesc"]);
            return modkragender;
        }

        /// <summary>
        /// Document submission lookup row, with its code and description as text.
        /// </summary>
        private static modKraDocSubmmission getDocsubmissionKraMaster(DataRow row)
        {
            modKraDocSubmmission modkragender = new modKraDocSubmmission();
            modkragender.DocsubmissionCode = bllBase.String(row["DocsubmissionCode"]);
            modkragender.DocsubmissionDesc = bllBase.String(row["DocsubmissionDesc"]);
            return modkragender;
        }

        /// <summary>
        /// Marital status lookup row, with its code and description as text.
        /// </summary>
        private static modKraMaritailStatus getMaritailStatusKraMaster(DataRow row)
        {
            modKraMaritailStatus modkragender = new modKraMaritailStatus();
            modkragender.MaritalStatusCode = bllBase.String(row["MaritalStatusCode"]);
            modkragender.MaritalStatusDesc = bllBase.String(row["MaritalStatusDesc"]);
            return modkragender;
        }

        /// <summary>
        /// Occupation lookup row, with its code and description as text.
        /// </summary>
        private static modKraOccupation getOccupationKraMaster(DataRow row)
        {
            modKraOccupation modkragender = new modKraOccupation();
            modkragender.OccupationCode = bllBase.String(row["OccupationCode"]);
            modkragender.OccupationDesc = bllBase.String(row["OccupationDesc"]);
            return modkragender;
        }

        /// <summary>
        /// Nationality lookup row, with its code and description as text.
        /// </summary>
        private static modKraNationalityCode getNationalityKraMaster(DataRow row)
        {
            modKraNationalityCode modkragender = new modKraNationalityCode();
            modkragender.NationalityCode = bllBase.String(row["NationalityCode"]);
            modkragender.NationalityDesc = bllBase.String(row["NationalityDesc"]);
            return modkragender;
        }

        /// <summary>
        /// ID proof document lookup row: IDProofDoc is the code and IDProofDesc is the description.
        /// </summary>
        private static modIdProofDoc getIdProofDocKraMaster(DataRow row)
        {
            modIdProofDoc modkragender = new modIdProofDoc();
            modkragender.IDProofDoc = bllBase.String(row["IDProofDoc"]);
            modkragender.IDProofDesc = bllBase.String(row["IDProofDesc"]);
            return modkragender;
        }


        /// <summary>
        /// One country row fills four roles: client, correspondence, nominee and nominee guardian.
        /// For example, a row with clientctrycode X and clientctry Y sets every CountryCode field
        /// to X and every Country field to Y.
        /// </summary>
        private static modCountry getCountryMaster(DataRow row)
        {
            modCountry modkragender = new modCountry();
            modkragender.ClientCountryCode = bllBase.String(row["clientctrycode"]);
            modkragender.ClientCountry = bllBase.String(row["clientctry"]);
            modkragender.CorrosCountryCode = bllBase.String(row["clientctrycode"]);
            modkragender.CorrosCountry = bllBase.String(row["clientctry"]);
            modkragender.NomineeCountryCode = bllBase.String(row["clientctrycode"]);
            modkragender.NomineeCountry = bllBase.String(row["clientctry"]);
            modkragender.NomineeGuardianCountryCode = bllBase.String(row["clientctrycode"]);
            modkragender.NomineeGuardianCountry = bllBase.String(row["clientctry"]);
            return modkragender;
        }

        /// <summary>
        /// The state code and name go into five roles: client, correspondence, nominee, nominee
        /// guardian and service. GSTStateCode is read separately from Stateservicelist as an
        /// integer.
        /// </summary>
        private static modState getStateMaster(DataRow row)
        {
            modState modkragender = new modState();
            modkragender.ClientStateCode = bllBase.String(row["clientstatecode"]);
            modkragender.ClientState = bllBase.String(row["clientstate"]);
            modkragender.CorrossStateCode = bllBase.String(row["clientstatecode"]);
            modkragender.CorrosState = bllBase.String(row["clientstate"]);
            modkragender.NomineeStateCode = bllBase.String(row["clientstatecode"]);
            modkragender.NomineeState = bllBase.String(row["clientstate"]);
            modkragender.NomineeGuardianStateCode = bllBase.String(row["clientstatecode"]);
            modkragender.NomineeGuardianState = bllBase.String(row["clientstate"]);
            modkragender.ServiceStateCode = bllBase.String(row["clientstatecode"]);
            modkragender.ServiceState = bllBase.String(row["clientstate"]);
            modkragender.GSTStateCode = bllBase.Int32(row["Stateservicelist"]);
            return modkragender;
        }

        /// <summary>
        /// The client and correspondence proof fields both get the same ClientProofCode and
        /// ClientProofDesc from the row.
        /// </summary>
        private static modAddressProof getAddressProofMaster(DataRow row)
        {
            modAddressProof modkragender = new modAddressProof();
            modkragender.ClientProofCode = bllBase.String(row["ClientProofCode"]);
            modkragender.ClientProofDesc = bllBase.String(row["ClientProofDesc"]);
            modkragender.CorrosProofCode = bllBase.String(row["ClientProofCode"]);
            modkragender.CorrosProofDesc = bllBase.String(row["ClientProofDesc"]);
            return modkragender;
        }

        /// <summary>
        /// Product master row, with its code and name as text.
        /// </summary>
        private static modProdMast getModProdMasterKraMaster(DataRow row)
        {
            modProdMast modkragender = new modProdMast();
            modkragender.ProdCode = bllBase.String(row["ProdCode"]);
            modkragender.ProdName = bllBase.String(row["ProdName"]);
            return modkragender;
        }

        /// <summary>
        /// BankCode comes from NCMNCHBRCODE, BankName from CBANKNAME and RTGSName from RTGSNAME.
        /// </summary>
        private static modBankMast getBankMasterKraMaster(DataRow row)
        {
            modBankMast modkragender = new modBankMast();
            modkragender.BankCode = bllBase.String(row["NCMNCHBRCODE"]);
            modkragender.BankName = bllBase.String(row["CBANKNAME"]);
            modkragender.RTGSName = bllBase.String(row["RTGSNAME"]);
            return modkragender;
        }


        /// <summary>
        /// Reads the same bank code and name columns as getBankMasterKraMaster, plus MICR and IFSC.
        /// The IFSC code from CIFSCCODE is stored in IfscName.
        /// </summary>
        private static BankDetails getmodBankDetails(DataRow row)
        {
            BankDetails modkragender = new BankDetails();
                modkragender.BankCode = bllBase.String(row["NCMNCHBRCODE"]);
                modkragender.BankName = bllBase.String(row["CBANKNAME"]);
                modkragender.MicrCode = bllBase.String(row["CMICRCODE"]);
                modkragender.IfscName = bllBase.String(row["CIFSCCODE"]);

            return modkragender;
        }

        /// <summary>
        /// Returns BankName as it is, so a null argument throws NullReferenceException.
        /// </summary>
        private static string getBankname(BankDetails lblbank)
        {
            return lblbank.BankName;
        }

        /// <summary>
        /// Reads the BO ID and DP ID through BLLConverter.GetString.
        /// </summary>
        private static modClientBOID getModClientBOIDKraMaster(DataRow row)
        {
            modClientBOID modkragender = new modClientBOID();
                modkragender.CCLIENTBOID = BLLConverter.GetString(row, "CCLIENTBOID");
                modkragender.CDPID = BLLConverter.GetString(row, "CDPID");

            return modkragender;
        }

        /// <summary>
        /// Maps a request check row: transaction number, client number, firm, request code and
        /// type, and status flag.
        /// </summary>
        private static modProfileReqCheck getUpdPanUpdChkMstr(DataRow row)
        {
            modProfileReqCheck modlst = new modProfileReqCheck();
            modlst.TransNumber = bllBase.Int32(row["TransNumber"]);
            modlst.CommonClientNo = bllBase.Int32(row["CommonClientNo"]);
            modlst.FirmNumber = bllBase.String(row["FirmNumber"]);
            modlst.RequestCode = bllBase.Int32(row["RequestCode"]);
            modlst.RequestType = bllBase.String(row["RequestType"]);
            modlst.StatusFlag = bllBase.String(row["StatusFlag"]);
            return modlst;
        }

        /// <summary>
        /// Fits the MatchEvaluator signature. It replaces a match with as many asterisks as it has
        /// characters, so a 10-character match becomes 10 asterisks. getMaskedMatch2 and
        /// getMaskedMatch3 do exactly the same.
        /// </summary>
        private static string getMaskedMatch1(Match match)
        {
            return new string('*', match.Length);
        }

        private static string getMaskedMatch2(Match match)
        {
            return new string('*', match.Length);
        }

        private static string getMaskedMatch3(Match match)
        {
            return new string('*', match.Length);
        }

        /// <summary>
        /// IsReadOnly is set from NN, not from the row. This and the mappers below that do the same
        /// are instance methods, unlike the static ones.
        /// </summary>
        private modProfileThirdpartyAuth getThirdpartyAuth(DataRow row)
        {
            modProfileThirdpartyAuth modkragender = new modProfileThirdpartyAuth();
            modkragender.Auth = bllBase.String(row["Auth"]);
            modkragender.AuthName = bllBase.String(row["AuthName"]);
            modkragender.AuthoRelation = bllBase.String(row["AuthoRelation"]);
            modkragender.AuthMobile = bllBase.String(row["AuthMobile"]);
            modkragender.AuthPan = bllBase.String(row["AuthPan"]);
            modkragender.AuthPhone = bllBase.String(row["AuthPhone"]);
            modkragender.IsReadOnly = NN;
            return modkragender;
        }

        /// <summary>
        /// Maps the ActiveDormant column and sets IsReadOnly from NN.
        /// </summary>
        private modProfileDormantActivation getDormantActivation(DataRow row)
        {
            modProfileDormantActivation modkragender = new modProfileDormantActivation();
            modkragender.ActiveDormant = bllBase.String(row["ActiveDormant"]);
            modkragender.IsReadOnly = NN;
            return modkragender;
        }

        /// <summary>
        /// Maps the PanUpdation column and sets IsReadOnly from NN.
        /// </summary>
        private modProfilepanupdate getPanUpdation(DataRow row)
        {
            modProfilepanupdate modkragender = new modProfilepanupdate();
            modkragender.PanUpdation = bllBase.String(row["PanUpdation"]);
            modkragender.IsReadOnly = NN;
            return modkragender;
        }

        /// <summary>
        /// The DPID column is stored in DpID, along with DPCode and DPName.
        /// </summary>
        private static modProfileDPDetails getDPDetails(DataRow row)
        {
            modProfileDPDetails modkragender = new modProfileDPDetails();
            modkragender.DPCode = bllBase.String(row["DPCode"]);
            modkragender.DpID = bllBase.String(row["DPID"]);
            modkragender.DPName = bllBase.String(row["DPName"]);
            return modkragender;
        }

        /// <summary>
        /// NCOMMONCLIENTNUMBER is read as an integer, while NACCOUNTTYPE, LDCODE and CPANNUMBER are
        /// read as text.
        /// </summary>
        private static POALDCODESC getPOALDCODESCchk(DataRow row)
        {
            POALDCODESC latetbl = new POALDCODESC();
            latetbl.NCOMMONCLIENTNUMBER = bllBase.Int32(row["NCOMMONCLIENTNUMBER"]);
            latetbl.NACCOUNTTYPE = bllBase.String(row["NACCOUNTTYPE"]);
            latetbl.LDCODE = bllBase.String(row["LDCODE"]);
            latetbl.CPANNUMBER = bllBase.String(row["CPANNUMBER"]);
            return latetbl;
        }


        /// <summary>
        /// AuthDateTime is converted with bllBase.DateTime, and AuthType is read as text.
        /// </summary>
        private modAuthorisedType getAuthorisedTypeMasterKraMaster(DataRow row)
        {
            modAuthorisedType modkragender = new modAuthorisedType();

                modkragender.AuthType = bllBase.String(row["AuthType"]);
                modkragender.AuthDateTime = bllBase.DateTime(row["AuthDateTime"]);

            modkragender.IsReadOnly = NN;

            return modkragender;
        }

        /// <summary>
        /// ContractActivation and SegmentActivation always start false. Only EConfirm comes from
        /// the row, from the nEConfirm column.
        /// </summary>
        private modProfileEcontractDiet getEconatractDiet(DataRow row)
        {
            modProfileEcontractDiet modkragender = new modProfileEcontractDiet();

                modkragender.ContractActivation = false;
                modkragender.SegmentActivation = false;
                modkragender.EConfirm = bllBase.Int32(row["nEConfirm"]);
            modkragender.IsReadOnly = NN;

            return modkragender;
        }

        /// <summary>
        /// DietActivation always starts false. The four client-channel values come from the row as
        /// integers, with DietClient read from the CDIETACT column.
        /// </summary>
        private modProfileDietActivation getDietActivation(DataRow row)
        {
            modProfileDietActivation modkragender = new modProfileDietActivation();

            modkragender.DietActivation = false;
            modkragender.DietClient = bllBase.Int32(row["CDIETACT"]);
            modkragender.WebPortalClient = bllBase.Int32(row["WebportalClient"]);
            modkragender.MobileClient = bllBase.Int32(row["MobileClient"]);
            modkragender.TabletClient = bllBase.Int32(row["TabletClient"]);

            modkragender.IsReadOnly = NN;
            return modkragender;
        }

        /// <summary>
        /// SMSTypeActivate always starts false. UccServiceReq comes from the CUCCSERVICEREQ column.
        /// </summary>
        private modProfileSmsType getUccSmsType(DataRow row)
        {
            modProfileSmsType modkragender = new modProfileSmsType();

            modkragender.SMSTypeActivate = false;
            modkragender.UccServiceReq = bllBase.String(row["CUCCSERVICEREQ"]);
            modkragender.IsReadOnly = NN;
            return modkragender;
        }

        /// <summary>
        /// Reads ncntvalue as a double into nCount.
        /// </summary>
        private static modProfileCount getCount(DataRow row)
        {
            modProfileCount mCount = new modProfileCount();
            mCount.nCount = bllBase.Double(row["ncntvalue"]);
            return mCount;
        }

        /// <summary>
        /// Same mapping as getcCformno below and as the projection in GetFormNoDetils.
        /// </summary>
        private static ComboFormNoDlts getComboFormNoDlts(DataRow row)
        {
            ComboFormNoDlts mCount = new ComboFormNoDlts();
            mCount.cFormnumber = bllBase.String(row["cFormnumber"]);
            return mCount;
        }

        private static ComboFormNoDlts getcCformno(DataRow row)
        {
            ComboFormNoDlts mCount = new ComboFormNoDlts();
            mCount.cFormnumber = bllBase.String(row["cFormnumber"]);
            return mCount;
        }

        /// <summary>
        /// Flag is read twice, once through bllBase.Int32 and once through BLLConverter.GetInt32
        /// into Old_cFlag. Both are separate integer fields, so a later change to Flag leaves
        /// Old_cFlag holding the loaded value.
        /// </summary>
        private modProfileSegment getGloSegmenActiv(DataRow row)
        {
            modProfileSegment mCount = new modProfileSegment();
            mCount.RowNo = bllBase.Int32(row["RowNo"]);
            mCount.Exch = bllBase.String(row["Exch"]);
            mCount.SegmentDet = bllBase.String(row["SegmentDet"]);
            mCount.Flag = bllBase.Int32(row["Flag"]);
            mCount.Old_cFlag = BLLConverter.GetInt32(row,"Flag");
            mCount.IsReadOnly = NN;
            return mCount;
        }

        /// <summary>
        /// RealCode is read as an integer and RealName as text.
        /// </summary>
        private static modMobEmailRealMast getModParty(DataRow row)
        {
            modMobEmailRealMast mCount = new modMobEmailRealMast();
            mCount.RealCode = bllBase.Int32(row["RealCode"]);
            mCount.RealName = bllBase.String(row["RealName"]);
            return mCount;
        }

    }
}
