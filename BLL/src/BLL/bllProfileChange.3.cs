/*
 * Turns DataTables from dalProfileChange into model objects and lists for the profile-change
 * screens. It also packs groups of these lists through Compressor into a clsZipFile. Each private
 * fill method maps one table. In edit mode it reads rows by column key, and single-object models
 * take only the first row. In non-edit mode it builds placeholder objects with zero counts and
 * empty strings. AddCountryStateAddProof and fnProfileBankMast call the data layer, run the
 * matching fill method on each result table by index, and pass the lists to
 * Compressor.AddCollection and Compressor.Execute. UccRequired packs a list that is built in code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using DAL;

namespace BLL
{
    public partial class bllProfileChange
    {
        #region CommonProfile

        #region BankDetail
        /// <summary>
        /// Builds the bank-detail model. In edit mode it maps the first row of tblBank and ignores
        /// any later rows. An empty table makes FirstOrDefault return null, so the caller gets null
        /// rather than a blank model. In the other mode it returns a new model with the three
        /// document counts at 0 and BankClicked false. Both branches set IsBankReadOnly and
        /// BankTradingUpdateMode in the same way, so those two values never depend on the table.
        /// </summary>
        Model.modBankDetailmodified filltblBank(System.Data.DataTable tblBank, bool Isedit)
        {
            Model.modBankDetailmodified modBankDetailmodified = null;
            if (Isedit)
            {
                // Columns read as non-nullable types make Field throw InvalidCastException when
                // the cell is DBNull: BankClicked, Defaultbank and myTradingDefaultbank as bool,
                // and scflag as int. The int? and string fields accept nulls and keep them as
                // null.
                modBankDetailmodified = tblBank.Rows.Cast<System.Data.DataRow>()
                                            .Select(a => new Model.modBankDetailmodified()
                                            {                                                
                                                tnbankid = a.Field<int?>(A.QW.NN(15107)),
                                                snbankcode = a.Field<string>(A.QW.NN(15290)),
                                                snbankname = a.Field<string>(A.QW.NN(15250)),
                                                snbankacno = a.Field<string>(A.QW.NN(25218)),
                                                snbankacode = a.Field<int?>(A.QW.NN(13646)),
                                                snbankbranchcode = a.Field<string>(A.QW.NN(26188)),
                                                snbankacnotrad = a.Field<string>(A.QW.NN(52465)),
                                                BankClicked=a.Field<bool>(A.QW.NN(52506)),
                                                snbankacnodefault = a.Field<string>(A.QW.NN(52515)),                                                
                                                Defaultbank=a.Field<bool>(A.QW.NN(16035)),
                                                myTradingDefaultbank=a.Field<bool>(A.QW.NN(30780)),
                                                snbankbranchname = a.Field<string>(A.QW.NN(52538)),
                                                scflag = a.Field<int>(A.QW.NN(3652)),
                                                BankStatement=a.Field<int?>(A.QW.NN(52547)),
                                                PassBook=a.Field<int?>(A.QW.NN(52558)),
                                                CancelledLeafChq=a.Field<int?>(A.QW.NN(52573)),
                                                IsBankReadOnly = NN,
                                                BankTradingUpdateMode = A.QW.NN(20883)
                                            }).FirstOrDefault();
            }
            else
            {
                modBankDetailmodified = new modBankDetailmodified();
                // Non-edit defaults: BankStatement, PassBook and CancelledLeafChq are set to 0
                // rather than left null, and BankClicked is false. The bank code, name and account
                // fields are not set here, so they keep whatever the model gives them on
                // construction.
                modBankDetailmodified = new modBankDetailmodified()
                {                    
                    BankClicked=false,                    
                    BankStatement=0,
                    CancelledLeafChq=0,
                    PassBook=0,
                    IsBankReadOnly=NN,
                    BankTradingUpdateMode = A.QW.NN(20883)
                };
            }
            // Null is returned only in edit mode when tblBank has no rows.
            return modBankDetailmodified;
        }
        #endregion

        #region DP Details

        /// <summary>
        /// Builds the single DP-detail model in the same way as filltblBank. Edit mode uses only
        /// the first row and gives null for an empty table; otherwise the model gets zeroed
        /// defaults.
        /// </summary>
        Model.modDPDetailmodified filltblDPDet(System.Data.DataTable tblDPDet, bool Isedit)
        {
            Model.modDPDetailmodified modDPdetmodel = null;
            if (Isedit)
            {
                // DPClicked and DefaultDP are read as non-nullable bool and throw on DBNull.
                // cddpiflag is byte?, so a null flag survives as null.
                modDPdetmodel = tblDPDet.Rows.Cast<System.Data.DataRow>()
                                        .Select(a => new Model.modDPDetailmodified()
                                        {
                                            DPClMast= a.Field<int?>(A.QW.NN(15743)),
                                            DPClicked= a.Field<bool>(A.QW.NN(52588)),
                                            DPcode= a.Field<string>(A.QW.NN(15861)),
                                            DPId= a.Field<string>(A.QW.NN(10913)),
                                            DPName= a.Field<string>(A.QW.NN(15853)),
                                            DefaultDP= a.Field<bool>(A.QW.NN(31064)),
                                            cddpiflag= a.Field<byte?>(A.QW.NN(3674)),
                                            HoldStatement=a.Field<int?>(A.QW.NN(52597)),
                                            TranStatement=a.Field<int?>(A.QW.NN(52613)),
                                            IsReadOnly=NN,
                                        }).FirstOrDefault();
            }
            else
            {
                modDPdetmodel = new modDPDetailmodified();
                // Defaults set DPClMast and both statement counts to 0 and DPClicked to false.
                // DPcode, DPId and DPName are not assigned.
                modDPdetmodel = new modDPDetailmodified()
                {
                    DPClicked=false,
                    DPClMast=0,
                    HoldStatement=0,
                    TranStatement=0,
                    IsReadOnly=NN,
                };
            }
            return modDPdetmodel;
        }
        /// <summary>
        /// Builds the DP rows as a list rather than a single model. Edit mode maps every row in
        /// table order, so an empty table gives an empty list, not null. Non-edit mode returns a
        /// list holding one blank placeholder row, so outside edit mode the result always has
        /// exactly one entry.
        /// </summary>
        List<modProfileDPDetails> filltblDPDetails(System.Data.DataTable tblDPDet,bool Isedit)
        {
            List<Model.modProfileDPDetails> modDPdetmodel = null;
            if (Isedit)
            {
                // cddpiflag is read as a non-nullable byte and then turned into text, so a stored
                // 1 becomes "1" and a DBNull flag throws. DefaultDP is read here as int?, so a
                // null cell stays null.
                modDPdetmodel = tblDPDet.Rows.Cast<System.Data.DataRow>()
                                            .Select(a => new Model.modProfileDPDetails()
                                            {
                                                DPCode = a.Field<string>(A.QW.NN(15861)),
                                                DpID = a.Field<string>(A.QW.NN(10913)),
                                                DPName = a.Field<string>(A.QW.NN(15853)),
                                                DefaultDP = a.Field<int?>(A.QW.NN(31064)),
                                                cddpiflag = a.Field<byte>(A.QW.NN(3674)).ToString(),
                                                IsReadOnly = NN,
                                            }).ToList();
            } 
            else
            {
                modDPdetmodel = new List<Model.modProfileDPDetails>();
                // The placeholder uses empty strings instead of nulls for the text fields and sets
                // DefaultDP to 0. Its cddpiflag text comes from an A.QW.NN key rather than from a
                // number.
                modDPdetmodel.Add(new Model.modProfileDPDetails()
                {
                    DPCode = "",
                    DpID = "",
                    DPName = "",
                    DefaultDP = 0,
                    cddpiflag = A.QW.NN(3674),
                    IsReadOnly = NN,
                });
            }
            return modDPdetmodel;
        }
        
        #endregion

        #region Econtract/Diet Activation

        /// <summary>
        /// In edit mode only IsReadOnly is set and no column of the row is read. The table
        /// therefore affects the result only through its row count: zero rows gives null, and one
        /// or more rows gives a model carrying just the read-only flag. Non-edit mode always
        /// returns a model with that flag.
        /// </summary>
        Model.modProfileEcontractDiet fillEContact(System.Data.DataTable tblEcontract, bool IsEdit)
        {
            Model.modProfileEcontractDiet modpecmdl = null;
            if(IsEdit)
            {
                modpecmdl = tblEcontract.Rows.Cast<System.Data.DataRow>()
                                         .Select(a => new Model.modProfileEcontractDiet()
                                         {
                                             IsReadOnly = NN,
                                         }).FirstOrDefault();
            }
            else
            {
                modpecmdl = new Model.modProfileEcontractDiet();
                modpecmdl.IsReadOnly = NN;
            }
            return modpecmdl;
        }

        /// <summary>
        /// Follows the same shape as fillEContact. The row contents are not read, an empty table in
        /// edit mode yields null, and any returned model has only IsReadOnly set, taken from NN.
        /// </summary>
        Model.modProfileDietActivation fillDiet(System.Data.DataTable tblDiet, bool IsEdit)
        {
            Model.modProfileDietActivation modpdietmdl = null;
            if(IsEdit)
            {
                modpdietmdl = tblDiet.Rows.Cast<System.Data.DataRow>()
                                        .Select(a => new Model.modProfileDietActivation()
                                        {
                                            IsReadOnly = NN,
                                        }).FirstOrDefault();
            }
            else
            {
                modpdietmdl = new Model.modProfileDietActivation();
                modpdietmdl.IsReadOnly = NN;
            }
            return modpdietmdl;
        }
        #endregion

        #region SmsType

        /// <summary>
        /// Follows the fillEContact pattern. An empty table in edit mode gives null; otherwise the
        /// model's only assigned field is IsReadOnly.
        /// </summary>
        Model.modProfileSmsType fillSmsType(System.Data.DataTable tblSms,bool IsEdit)
        {
            Model.modProfileSmsType modpsmscmd = null;
            if(IsEdit)
            {
                modpsmscmd = tblSms.Rows.Cast<System.Data.DataRow>()
                                        .Select(a => new Model.modProfileSmsType()
                                        {
                                            IsReadOnly=NN,
                                        }).FirstOrDefault();
            }
            else
            {

                modpsmscmd = new Model.modProfileSmsType();
                modpsmscmd.IsReadOnly=NN;
            }
            return modpsmscmd;
        }
        #endregion

        #region  Profile Change

        /// <summary>
        /// Maps the first row of tblProfileChange into a modProfileCount and returns null when the
        /// table is empty. There is no edit flag, so both modes use it the same way. Columns are
        /// addressed by literal names, so renaming a column in the query means changing the string
        /// here. var_chr is filled from the column named version. Every field is read as a nullable
        /// type or a string, so null cells do not throw.
        /// </summary>
        Model.modProfileCount filltblProfileChange(System.Data.DataTable tblProfileChange)
        {
            Model.modProfileCount modTradingCounts = null;
            modTradingCounts = tblProfileChange.Rows.Cast<System.Data.DataRow>()
                                      .Select(a => new Model.modProfileCount()
                                      {
                                          NumSegmentRowBase = a.Field<int?>("NumSegmentRowBase"),
                                          NomBankrowbase = a.Field<int?>("NomBankrowbase"),
                                          NumDpRowbase = a.Field<int?>("NumDpRowbase"),
                                          NumbaseBasic = a.Field<int?>("NumbaseBasic"),
                                          TradingMaster = a.Field<int?>("TradingMaster"),
                                          StrTCode = a.Field<string>("StrTCode"),
                                          NumInvestorType = a.Field<int?>("NumInvestorType"),
                                          ContractAgreeFlag = a.Field<bool?>("ContractAgreeFlag"),
                                          PanEntryFlag = a.Field<bool?>("PanEntryFlag"),
                                          var_chr = a.Field<string>("version"),
                                          strLogin = a.Field<string>("strLogin"),
                                          StrSmsCtl = a.Field<string>("StrSmsCtl"),
                                          strSynchFromFlag = a.Field<string>("strSynchFromFlag"),
                                          strSynchToFlag = a.Field<string>("strSynchToFlag"),
                                          strLongName = a.Field<string>("strLongName"),
                                          ViewCmDetails = a.Field<string>("ViewCmDetails"),
                                          strBranchCode = a.Field<string>("strBranchCode"),
                                          eProfileformflag = a.Field<bool?>("eProfileformflag"),

                                      }).FirstOrDefault();
            return modTradingCounts;
        }

        #endregion

        /// <summary>
        /// Maps every row of tblFormDetails into a ComboFormNoDlts with form number, user name and
        /// form type, keeping the table's row order. An empty table gives an empty list. All three
        /// fields are strings, so null cells stay null.
        /// </summary>
        List<ComboFormNoDlts> fillComboFormId(System.Data.DataTable tblFormDetails)
        {
            List<Model.ComboFormNoDlts> cformid = null;
            cformid = tblFormDetails.Rows.Cast<System.Data.DataRow>()
                                                .Select(a => new Model.ComboFormNoDlts()
                                                {
                                                    cformno=a.Field<string>("cformno"),
                                                    cusername=a.Field<string>("cusername"),
                                                    cformtype=a.Field<string>("cformtype"),
                                                }).ToList();
            return cformid;
        }

        #region Transfer Id

        /// <summary>
        /// Returns a ComboFormNoDlts holding only the cformno of the first row, or null when the
        /// table has no rows. All other columns and rows are ignored.
        /// </summary>
        Model.ComboFormNoDlts fillTransferid(System.Data.DataTable tblTransferid)
        {
            Model.ComboFormNoDlts forNo = null;
            forNo= tblTransferid.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.ComboFormNoDlts()
                                    {
                                        cformno=a.Field<string>("cformno")
                                    }).FirstOrDefault();
            return forNo;
        }

        #endregion

        #region Segment

        /// <summary>
        /// Edit mode maps every segment row. Non-edit mode returns one placeholder with RowNo 0,
        /// empty texts and Flag 0, so outside edit mode the list always has exactly one entry.
        /// </summary>
        List<Model.modProfileSegment> fillSegment(System.Data.DataTable tblsegment,bool Isedit)
        {
            List<Model.modProfileSegment> SegmentList = null;            
            if (Isedit)
            { 
                // RowNo (int) and Flag (byte) are non-nullable and throw on DBNull. Exch and
                // SegmentDet are prefixed with "", so a null cell becomes an empty string: a
                // DBNull Exch gives Exch equal to "".
                SegmentList = tblsegment.Rows.Cast<System.Data.DataRow>()
                                        .Select(a => new Model.modProfileSegment()
                                        {
                                            RowNo=a.Field<int>("RowNo"),
                                            Exch=""+a.Field<string>("Exch"),
                                            SegmentDet=""+a.Field<string>("SegmentDet"),
                                            Flag=a.Field<byte>("Flag"),
                                            IsReadOnly = NN,
                                        }).ToList();
            }
            else
            {
                SegmentList = new List<modProfileSegment>();
                SegmentList.Add(new Model.modProfileSegment()
                {
                    RowNo = 0,
                    Exch = "",
                    SegmentDet = "",
                    Flag = 0,
                    IsReadOnly = NN,
                });
            }
            return SegmentList;
        }

        #endregion

        /// <summary>
        /// Returns a one-item list with OptionCode 0 and an empty FileNamePath. No table is read,
        /// so every call gives the same content.
        /// </summary>
        List<Model.modUploadoption> fillUploadOption()
        {
            List<Model.modUploadoption> lstUploadOption = new List<modUploadoption>();
            lstUploadOption.Add(new modUploadoption()
            {
                OptionCode = 0,
                FileNamePath = ""
            });
            return lstUploadOption;
        }
        #endregion

        #region Data for Contact & Follow Up
        /// <summary>
        /// Loads the lookup data for one client number in a single data-layer call and packs ten
        /// lists. The returned DataSet must hold at least ten tables in the order used below,
        /// because each table is fetched by index and a missing index throws. Every list starts
        /// empty and is replaced only when its table has rows. Each of the ten slots therefore
        /// holds a list, possibly empty, and never null.
        /// </summary>
        public clsZipFile AddCountryStateAddProof(int tnCommonclientNumber)
        {
            DataSet dsResult = new DataSet();
            List<Model.ListContainer> lstOutPut = new List<ListContainer>();

            List<Model.modCountry> lstCountry = new List<Model.modCountry>();
            List<Model.modState> lststate = new List<Model.modState>();
            List<Model.modAddressProof> lstAddProof = new List<Model.modAddressProof>();
            List<Model.modIdProofDoc> lstIDProof = new List<Model.modIdProofDoc>();
            List<Model.modKraNationalityCode> lstNationalityCode = new List<Model.modKraNationalityCode>();
            List<Model.modKraOccupation> lstOccupation = new List<Model.modKraOccupation>();
            List<Model.modKraDocSubmmission> lstDocSubmission = new List<Model.modKraDocSubmmission>();
            List<Model.modKraGender> lstGender = new List<Model.modKraGender>();
            List<Model.modKraMaritailStatus> lstMaritalStatus = new List<Model.modKraMaritailStatus>();
            List<Model.modMobEmailRealMast> lstMobmailreal = new List<Model.modMobEmailRealMast>();
                        
            // The DataSet created above is discarded; only the result of ContactCountryStateProof
            // is used.
            dsResult = new DAL.dalProfileChange(DN).ContactCountryStateProof(tnCommonclientNumber);

            // Table index maps to list as follows: 0 country, 1 state, 2 address proof, 3 ID
            // proof, 4 nationality, 5 occupation, 6 marital status, 7 document submission, 8
            // gender, 9 mobile and email. The Rows.Count check keeps the pre-built empty list when
            // a table has no rows.
            if (dsResult.Tables[0] != null && dsResult.Tables[0].Rows.Count > 0)
                lstCountry = CountryFill(dsResult.Tables[0]);

            if (dsResult.Tables[1] != null && dsResult.Tables[1].Rows.Count > 0)
                lststate = StateFill(dsResult.Tables[1]);

            if (dsResult.Tables[2] != null && dsResult.Tables[2].Rows.Count > 0)
                lstAddProof = fillAddProof(dsResult.Tables[2]);

            if (dsResult.Tables[3] != null && dsResult.Tables[3].Rows.Count > 0)
                lstIDProof = fillIDProof(dsResult.Tables[3]);

            if (dsResult.Tables[4] != null && dsResult.Tables[4].Rows.Count > 0)
                lstNationalityCode = fillNationalityCode(dsResult.Tables[4]);

            if (dsResult.Tables[5] != null && dsResult.Tables[5].Rows.Count > 0)
                lstOccupation = fillOccupationCode(dsResult.Tables[5]);

            if (dsResult.Tables[6] != null && dsResult.Tables[6].Rows.Count > 0)
                lstMaritalStatus = fillMaritalStatusCode(dsResult.Tables[6]);

            if (dsResult.Tables[7] != null && dsResult.Tables[7].Rows.Count > 0)
                lstDocSubmission = fillDocSubmission(dsResult.Tables[7]);

            if (dsResult.Tables[8] != null && dsResult.Tables[8].Rows.Count > 0)
                lstGender = fillGender(dsResult.Tables[8]);

            if (dsResult.Tables[9] != null && dsResult.Tables[9].Rows.Count > 0)
                lstMobmailreal = fillMobilerealmail(dsResult.Tables[9]);

            // The arguments follow table indexes 0 to 9 in sequence. When adding a lookup, keep
            // this sequence in step with the order of the DAL tables so that positions still
            // match.
            var outcome = Compressor.AddCollection(
                              Compressor.ExeByte(lstCountry),
                              Compressor.ExeByte(lststate),
                              Compressor.ExeByte(lstAddProof),
                              Compressor.ExeByte(lstIDProof),
                              Compressor.ExeByte(lstNationalityCode),
                              Compressor.ExeByte(lstOccupation),
                              Compressor.ExeByte(lstMaritalStatus),
                              Compressor.ExeByte(lstDocSubmission),
                              Compressor.ExeByte(lstGender),
                              Compressor.ExeByte(lstMobmailreal)
                              );

            // Execute turns the combined collection into the clsZipFile returned to the caller.
            return Compressor.Execute(outcome);
        }

        /// <summary>
        /// Maps each row of the mobile and email table. Both checkbox columns are read as
        /// non-nullable bool and throw on DBNull. The three mobile numbers, the email and the PAN
        /// text stay null when their cells are null, because they get no "" prefix.
        /// </summary>
        List<Model.modMobEmailRealMast> fillMobilerealmail(System.Data.DataTable tblData)
        {

            List<Model.modMobEmailRealMast> InputCountry = null;
            InputCountry = tblData.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.modMobEmailRealMast()
                                    {
                                        mobilecheckbox = a.Field<bool>(A.QW.NN(13043)),
                                        mobileno1 = a.Field<string>(A.QW.NN(15579)),
                                        mobileno2 = a.Field<string>(A.QW.NN(15586)),
                                        mobileno3 = a.Field<string>(A.QW.NN(15593)),
                                        emailcheckbox = a.Field<bool>(A.QW.NN(13568)),
                                        emailid = a.Field<string>(A.QW.NN(15607)),
                                        pannumber = a.Field<string>(A.QW.NN(15619)),
                                    }).ToList();


            return InputCountry;
        }


        /// <summary>
        /// Maps gender rows. GENCODE and GENDESC get a "" prefix, so null cells become empty
        /// strings. GENORGCODE is left as read and may be null.
        /// </summary>
        List<Model.modKraGender> fillGender(System.Data.DataTable tblData)
        {
            List<Model.modKraGender> InputCountry = null;
            InputCountry = tblData.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.modKraGender()
                                    {
                                        GENORGCODE = a.Field<string>(A.QW.NN(43295)),
                                        GENCODE = "" + a.Field<string>(A.QW.NN(22969)),
                                        GENDESC = "" + a.Field<string>(A.QW.NN(43266)),

                                    }).ToList();
            return InputCountry;
        }

        /// <summary>
        /// Maps document-submission rows. Every text field except KRAFieldCode is prefixed with "",
        /// so its nulls become empty strings; KRAFieldCode keeps a null as null.
        /// </summary>
        List<Model.modKraDocSubmmission> fillDocSubmission(System.Data.DataTable tblData)
        {
            List<Model.modKraDocSubmmission> InputCountry = null;
            InputCountry = tblData.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.modKraDocSubmmission()
                                    {

                                        DocumentCode = "" + a.Field<string>(A.QW.NN(52613)),
                                        KRAFieldCode = a.Field<string>(A.QW.NN(52619)),
                                        KRADocCode = "" + a.Field<string>(A.QW.NN(52630)),
                                        KRADocDescription = "" + a.Field<string>(A.QW.NN(52640)),
                                        CydatroDocCode = "" + a.Field<string>(A.QW.NN(43296)),
                                        CydatroDocDescription = "" + a.Field<string>(A.QW.NN(43282)),
                                    }).ToList();
            return InputCountry;
        }

        /// <summary>
        /// Maps marital-status rows. All three fields get the "" prefix, so a null cell yields an
        /// empty string rather than null.
        /// </summary>
        List<Model.modKraMaritailStatus> fillMaritalStatusCode(System.Data.DataTable tblData)
        {

            List<Model.modKraMaritailStatus> InputCountry = null;
            InputCountry = tblData.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.modKraMaritailStatus()
                                    {

                                        MARCODE = "" + a.Field<string>(A.QW.NN(36069)),
                                        MARORGCODE = "" + a.Field<string>(A.QW.NN(43310)),
                                        MARDESC = "" + a.Field<string>(A.QW.NN(43304)),
                                    }).ToList();


            return InputCountry;
        }

        /// <summary>
        /// Maps occupation rows, turning null cells in all three fields into empty strings; an
        /// empty table gives an empty list.
        /// </summary>
        List<Model.modKraOccupation> fillOccupationCode(System.Data.DataTable tblData)
        {
            List<Model.modKraOccupation> InputCountry = null;
            InputCountry = tblData.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.modKraOccupation()
                                    {
                                        OCCCODE = "" + a.Field<string>(A.QW.NN(32207)),
                                        OCCORGCODE = "" + a.Field<string>(A.QW.NN(43325)),
                                        OCCDESC = "" + a.Field<string>(A.QW.NN(43316)),

                                    }).ToList();


            return InputCountry;
        }

        /// <summary>
        /// Maps nationality rows, turning null cells in all three fields into empty strings; an
        /// empty table gives an empty list.
        /// </summary>
        List<Model.modKraNationalityCode> fillNationalityCode(System.Data.DataTable tblData)
        {
            List<Model.modKraNationalityCode> InputCountry = null;
            InputCountry = tblData.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.modKraNationalityCode()
                                    {
                                        NATCODE = "" + a.Field<string>(A.QW.NN(27287)),
                                        NATORGCODE = "" + a.Field<string>(A.QW.NN(43338)),
                                        NATDESC = "" + a.Field<string>(A.QW.NN(43330)),
                                    }).ToList();


            return InputCountry;
        }

        /// <summary>
        /// Maps ID-proof rows. The code, description and type become empty strings when null. The
        /// key for the code column is FW.BW instead of a numeric literal.
        /// </summary>
        List<Model.modIdProofDoc> fillIDProof(System.Data.DataTable tblData)
        {
            List<Model.modIdProofDoc> InputCountry = null;
            InputCountry = tblData.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.modIdProofDoc()
                                    {
                                        IDProofCode = "" + a.Field<string>(A.QW.NN(FW.BW)),
                                        IDProofdesc = "" + a.Field<string>(A.QW.NN(52668)),
                                        IDProofType = "" + a.Field<string>(A.QW.NN(52682)),
                                    }).ToList();


            return InputCountry;
        }

        /// <summary>
        /// Maps country rows into code and name pairs, with nulls turned into empty strings. An
        /// empty table gives an empty list.
        /// </summary>
        List<Model.modCountry> CountryFill(System.Data.DataTable tblData)
        {
            List<Model.modCountry> InputCountry = null;
            InputCountry = tblData.Rows.Cast<System.Data.DataRow>()
                                    .Select(a => new Model.modCountry()
                                    {
                                        CountryCode = "" + a.Field<string>(A.QW.NN(39734)),
                                        CountryName = "" + a.Field<string>(A.QW.NN(39749)),
                                    }).ToList();


            return InputCountry;
        }

        /// <summary>
        /// Maps state rows. Unlike CountryFill, these fields get no "" prefix, so null cells stay
        /// null. countrycode is read with the same A.QW.NN key as CountryFill's CountryCode.
        /// </summary>
        List<Model.modState> StateFill(System.Data.DataTable tblData)
        {
            List<Model.modState> inputstate = null;
            inputstate = tblData.Rows.Cast<System.Data.DataRow>()
                            .Select(a => new Model.modState()
                            {
                                StateCode = a.Field<string>(A.QW.NN(34083)),
                                StateName = a.Field<string>(A.QW.NN(42520)),
                                countrycode = a.Field<string>(A.QW.NN(39734)),
                            }).ToList();
            return inputstate;
        }

        /// <summary>
        /// Maps address-proof rows. Code, description and type become empty strings when their
        /// cells are null.
        /// </summary>
        List<Model.modAddressProof> fillAddProof(DataTable tblData)
        {
            List<Model.modAddressProof> inputAddproof = null;
            inputAddproof = tblData.Rows.Cast<System.Data.DataRow>()
                                .Select(a => new Model.modAddressProof()
                                {
                                    AddproofCode = "" + a.Field<string>(A.QW.NN(31800)),
                                    AddproofDesc = "" + a.Field<string>(A.QW.NN(52697)),
                                    AddproofType = "" + a.Field<string>(A.QW.NN(52713)),
                                }).ToList();
            return inputAddproof;
        }

        #endregion

        #region UCC Request  
        /// <summary>
        /// Packs the fixed UCC service-request entries from ListUccServiceReq through
        /// Compressor.Execute. Nothing is read from the database, so each call returns the same
        /// content.
        /// </summary>
        public clsZipFile UccRequired()
        {
            List<Model.modUccServiceReq> lists = new List<Model.modUccServiceReq>();
            lists = ListUccServiceReq();
            return Compressor.Execute(lists);
        }
        /// <summary>
        /// Builds four entries in a fixed order, with texts from A.QW.NN keys. Adding or removing a
        /// request type means editing this list.
        /// </summary>
        List<modUccServiceReq> ListUccServiceReq()
        {
            var listReqUCC = new List<Model.modUccServiceReq>();
            listReqUCC.Add(new modUccServiceReq()
            {
                UccServiceReq = A.QW.NN(52226)
            });
            listReqUCC.Add(new modUccServiceReq()
            {
                UccServiceReq = A.QW.NN(52235)
            });
            listReqUCC.Add(new modUccServiceReq()
            {
                UccServiceReq = A.QW.NN(52242)
            });
            listReqUCC.Add(new modUccServiceReq()
            {
                UccServiceReq = A.QW.NN(52253)
            });
            return listReqUCC;
        }
        #endregion

        /// <summary>
        /// Gathers bank, DP, account-type, combo and product-scheme data in two data-layer calls
        /// and packs seven items into one clsZipFile. All of this runs inside a try block. On any
        /// exception the message is written to a new file named with a fresh GUID, so earlier logs
        /// are not overwritten. The method then still returns, packing lstOutput, which is still
        /// the initial empty list because it is assigned only after AddCollection succeeds.
        /// </summary>
        public clsZipFile fnProfileBankMast()
        {
            List<Model.ListContainer> lstOutput = new List<Model.ListContainer>();
            List<Model.modBankMast> lstBank = new List<modBankMast>();
            List<Model.modAcctType> lstTradAccType = new List<Model.modAcctType>();
            List<Model.modAcctType> lstProdAccType = new List<Model.modAcctType>();
            List<Model.modDpDetails> lstDp = new List<Model.modDpDetails>();
            List<Model.modProdMast> lstProduct = new List<modProdMast>();
            List<Model.modProdMast> tblPanPMAST = new List<modProdMast>();

            try
            {
                // The combo source is fixed in code with three display and value pairs. The value
                // keys of the second and third pairs are the same keys used as AccCode for the
                // first two trading account types in FilltblTradAccType.
                var cbSource = new Model.ComboBoxSource();

                cbSource.Add(new Model.ComboBoxData()
                {
                    DisplayMember = A.QW.NN(3583),
                    CValueMember = A.QW.NN(20883),
                });

                cbSource.Add(new Model.ComboBoxData()
                {
                    DisplayMember = A.QW.NN(52272),
                    CValueMember = A.QW.NN(9193),
                });
                cbSource.Add(new Model.ComboBoxData()
                {
                    DisplayMember = A.QW.NN(52297),
                    CValueMember = A.QW.NN(52318),
                });
                DataSet dsResult;
                dsResult = new DAL.dalProfileChange(DN).ProfileBankMaster();

                // Table 0 of the first result is mapped as bank master rows and table 1 as DP
                // rows. If the dataset is null or has no tables, both lists stay empty.
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    lstBank = FilltblBankMast(dsResult.Tables[0]);
                    lstDp = FilltblDpdetails(dsResult.Tables[1]);
                }
                // Both account-type lists are built in code and do not depend on either query.
                lstTradAccType = FilltblTradAccType();
                lstProdAccType = filltblProdAccType();

                // A second, separate call loads product schemes. Its two tables are read with the
                // same column keys, since both go through filltblPprodmast.
                dsResult = new DAL.dalProfileChange(DN).ProfileProductScheme();
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    lstProduct = filltblPprodmast(dsResult.Tables[0]);
                    tblPanPMAST = filltblPprodmast(dsResult.Tables[1]);
                }
                // The packing sequence differs from the order the lists were built in: bank,
                // trading account types, DP, combo source, products, second product table, product
                // account types. Reordering these arguments changes which item sits at each
                // position.
                var outcome = Compressor.AddCollection(
                                Compressor.ExeByte(lstBank),
                                Compressor.ExeByte(lstTradAccType),
                                Compressor.ExeByte(lstDp),
                                Compressor.ExeByte(cbSource),
                                Compressor.ExeByte(lstProduct),
                                Compressor.ExeByte(tblPanPMAST),
                                Compressor.ExeByte(lstProdAccType)
                                );
                lstOutput = outcome;
            }
            catch (Exception ex)
            {
                // The path is the application base directory plus an A.QW.NN prefix, a new GUID
                // and an A.QW.NN suffix. Only ex.Message is written, not the stack trace.
                System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + A.QW.NN(52321) + Guid.NewGuid().ToString() + A.QW.NN(7623), ex.Message);
            }


            return Compressor.Execute(lstOutput);
        }

        /// <summary>
        /// Maps product-scheme rows into one nullable flag per column. All flags are bool?, so a
        /// null cell stays null instead of throwing. An empty table gives an empty list.
        /// </summary>
        List<Model.modProdMast> filltblPprodmast(System.Data.DataTable tblData)
        {
            List<Model.modProdMast> InputPprodMast = null;

            InputPprodMast = tblData.Rows.Cast<System.Data.DataRow>()
                .Select(a => new Model.modProdMast()
                {
                    NIFITY = a.Field<bool?>(A.QW.NN(52887)),
                    CDSL = a.Field<bool?>(A.QW.NN(52893)),
                    NSEEQ = a.Field<bool?>(A.QW.NN(52899)),
                    NSEDD = a.Field<bool?>(A.QW.NN(52905)),
                    NSECUR = a.Field<bool?>(A.QW.NN(52912)),
                    NSECOMM = a.Field<bool?>(A.QW.NN(52919)),
                    BSEEQ = a.Field<bool?>(A.QW.NN(52925)),
                    BSEDD = a.Field<bool?>(A.QW.NN(52931)),
                    BSECUR = a.Field<bool?>(A.QW.NN(52938)),
                    BSECOMM = a.Field<bool?>(A.QW.NN(52945)),
                    MCDXSX = a.Field<bool?>(A.QW.NN(52952)),
                    NCDEX = a.Field<bool?>(A.QW.NN(52959)),
                    MCDXUK = a.Field<bool?>(A.QW.NN(52964)),
                    MCDXSS = a.Field<bool?>(A.QW.NN(52971)),
                    MCDXAK = a.Field<bool?>(A.QW.NN(52978)),
                    MCDXAS = a.Field<bool?>(A.QW.NN(52985)),
                    ISDXSX = a.Field<bool?>(A.QW.NN(52992)),
                    ISDXSS = a.Field<bool?>(A.QW.NN(52999)),
                    ISDXAK = a.Field<bool?>(A.QW.NN(53006)),
                    ISDXAS = a.Field<bool?>(A.QW.NN(53013)),
                    ISDXUK = a.Field<bool?>(A.QW.NN(53020)),

                }).ToList();
            return InputPprodMast;
        }
        /// <summary>
        /// Returns three fixed trading account types. Each pairs an AccCode with an AcctType text,
        /// both taken from A.QW.NN keys.
        /// </summary>
        List<Model.modAcctType> FilltblTradAccType()
        {
            List<Model.modAcctType> lstAccType = new List<modAcctType>();
            lstAccType.Add(new modAcctType()
            {
                AccCode = A.QW.NN(9193),
                AcctType = A.QW.NN(52376)
            });
            lstAccType.Add(new modAcctType()
            {
                AccCode = A.QW.NN(52318),
                AcctType = A.QW.NN(52391)
            });
            lstAccType.Add(new modAcctType()
            {
                AccCode = A.QW.NN(52406),
                AcctType = A.QW.NN(52409)
            });
            return lstAccType;
        }
        /// <summary>
        /// Returns four fixed product account types. The first two reuse the AcctType keys of the
        /// first two trading types but pair them with different AccCode keys.
        /// </summary>
        List<Model.modAcctType> filltblProdAccType()
        {
            List<Model.modAcctType> lstAccType = new List<modAcctType>();
            lstAccType.Add(new modAcctType()
            {
                AccCode = A.QW.NN(52422),
                AcctType = A.QW.NN(52376)
            });
            lstAccType.Add(new modAcctType()
            {
                AccCode = A.QW.NN(52427),
                AcctType = A.QW.NN(52391)
            });
            lstAccType.Add(new modAcctType()
            {
                AccCode = A.QW.NN(52432),
                AcctType = A.QW.NN(52437)
            });
            lstAccType.Add(new modAcctType()
            {
                AccCode = A.QW.NN(52456),
                AcctType = A.QW.NN(52461)
            });
            return lstAccType;
        }
        /// <summary>
        /// Maps bank master rows. Every field is a string except scflag1, which is int?, so no
        /// field here throws on DBNull. snstate and sncountry use the same keys as StateName in
        /// StateFill and CountryName in CountryFill.
        /// </summary>
        List<Model.modBankMast> FilltblBankMast(System.Data.DataTable tblData)
        {
            List<Model.modBankMast> InputBankDetails = null;

            InputBankDetails = tblData.Rows.Cast<System.Data.DataRow>()
                .Select(a => new Model.modBankMast()
                {
                    snBankCode = a.Field<string>(A.QW.NN(15250)),
                    snlocation = a.Field<string>(A.QW.NN(53125)),
                    snstate = a.Field<string>(A.QW.NN(42520)),
                    sndefbank = a.Field<string>(A.QW.NN(53134)),
                    sncountry = a.Field<string>(A.QW.NN(39749)),
                    snisactive = a.Field<string>(A.QW.NN(53145)),
                    Branchcode = a.Field<string>(A.QW.NN(53156)),
                    bankmicrcode = a.Field<string>(A.QW.NN(53170)),
                    Rbidate = a.Field<string>(A.QW.NN(53183)),
                    RbiStatus = a.Field<string>(A.QW.NN(53192)),
                    Branch_add1 = a.Field<string>(A.QW.NN(53204)),
                    Branch_add2 = a.Field<string>(A.QW.NN(53216)),
                    Branch_add3 = a.Field<string>(A.QW.NN(53228)),
                    Branch_add4 = a.Field<string>(A.QW.NN(53240)),
                    SNADDRESS1 = a.Field<string>(A.QW.NN(53100)),
                    sn_add2 = a.Field<string>(A.QW.NN(53110)),
                    sn_add3 = a.Field<string>(A.QW.NN(53111)),
                    sn_add4 = a.Field<string>(A.QW.NN(53112)),
                    scflag1 = a.Field<int?>(A.QW.NN(53252)),
                    ifsccode = a.Field<string>(A.QW.NN(53258)),


                }).ToList();
            return InputBankDetails;
        }

        /// <summary>
        /// Keeps only the DP name and the nullable cddpiflag from each row. Unlike
        /// filltblDPDetails, the flag stays a byte? and is not turned into text.
        /// </summary>
        List<Model.modDpDetails> FilltblDpdetails(System.Data.DataTable tblData)
        {
            List<Model.modDpDetails> InputBankDetails = null;

            InputBankDetails = tblData.Rows.Cast<System.Data.DataRow>()
                .Select(a => new Model.modDpDetails()
                {
                    dpname = a.Field<string>(A.QW.NN(15853)),
                    cddpiflag = a.Field<byte?>(A.QW.NN(3674)),


                }).ToList();
            return InputBankDetails;
        }

        

    }
}
