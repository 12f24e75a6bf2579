/*
 * Serves the profile-change screens by turning data-layer results into model lists and packing
 * them with Compressor, and by writing pending change sets to text files in the download folder.
 * Lookups such as fnProfileMastID, getRejectionReason and getUploadedDoc each create a
 * dalProfileChange, map the returned DataTable rows to model objects, and compress the list for
 * return. The f_re* writers all share one plain-text layout: one record per line with fields
 * joined by "###", then a closing "$" line, or only "$" when the input list is empty. Uploaded
 * documents are checked against their declared sizes, and requested documents are fetched into a
 * per-transaction folder, unzipped and listed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Model;
using DAL;
using System.Data;
using System.Linq.Expressions;

namespace BLL
{
    public partial class bllProfileChange
    {

        #region Profile Section

        /// <summary>
        /// This function called by Profile Module
        /// To get the ProfileMast Id to be updated
        /// INPUT :acctype
        /// OPERATION:Getting values to update
        /// CALLED BY:The Function called by Profile Module
        /// </summary>
        /// <param name="acctTpye"></param>
        /// <returns></returns>
        public clsZipFile fnProfileMastID(int acctTpye, string gNdpid)
        {
            List<ListContainer> lstSubCollec = new List<ListContainer>();
            List<modPOAIDMast> lstPOAIDMast = new List<modPOAIDMast>();
            List<modPOAHolderNo> lstmodAccHolderNo = new List<modPOAHolderNo>();
            List<modPOAHolderType> lstmodHolderType = new List<modPOAHolderType>();
            List<modPOAOptionTypeMast> lstModModPOAOptionTypeMast = new List<modPOAOptionTypeMast>();

            // The data-layer table is mapped to POA master rows. The three other lists are fixed
            // in code and do not depend on acctTpye or gNdpid.
            DataTable dtPOAIDMast = new dalProfileChange(DN).ProfileMastID(acctTpye, gNdpid);
            lstPOAIDMast = getModCommon(dtPOAIDMast);
            lstmodAccHolderNo = GetmodAccHolderNo();
            lstmodHolderType = GetmodmodPOAHolderType();
            lstModModPOAOptionTypeMast = GetModModPOAOptionTypeMast();

            // Each list is serialized separately with ExeByte and added to one container in this
            // order (POA masters, holder numbers, holder types, option types), and the whole
            // container is compressed with Execute.
            lstSubCollec = Compressor.AddCollection(Compressor.ExeByte(lstPOAIDMast), Compressor.ExeByte(lstmodAccHolderNo), Compressor.ExeByte(lstmodHolderType), Compressor.ExeByte(lstModModPOAOptionTypeMast));
            return Compressor.Execute(lstSubCollec);
        }

        /// <summary>
        /// Builds the fixed list of two POA holder types, partial and full operation, each with a
        /// hard-coded PoaTypeID string.
        /// </summary>
        private List<modPOAHolderType> GetmodmodPOAHolderType()
        {
            List<modPOAHolderType> lsttempAccHolderType = new List<modPOAHolderType>();
            lsttempAccHolderType.Add(new modPOAHolderType() { PoaTypeID = "51829", PoaType = "Power of attorney which enables to operate the demat account partially" });
            lsttempAccHolderType.Add(new modPOAHolderType() { PoaTypeID = "3682", PoaType = "Power of attorney which enables to operate the demat account fully" });
            return lsttempAccHolderType;
        }

        /// <summary>
        /// Builds the fixed list of two POA option types, debit and credit instruction, which have
        /// text only and no ID.
        /// </summary>
        private List<modPOAOptionTypeMast> GetModModPOAOptionTypeMast()
        {
            List<modPOAOptionTypeMast> lsttempAccHolderType = new List<modPOAOptionTypeMast>();
            lsttempAccHolderType.Add(new modPOAOptionTypeMast() { PoaOptionType = "Power of attorney for debit instruction" });
            lsttempAccHolderType.Add(new modPOAOptionTypeMast() { PoaOptionType = "Power of attorney for Credit instruction" });
            return lsttempAccHolderType;
        }

        /// <summary>
        /// Builds the fixed holder-number choices 1, 2 and 3.
        /// </summary>
        private List<modPOAHolderNo> GetmodAccHolderNo()
        {
            List<modPOAHolderNo> lsttempAccHolderNo = new List<modPOAHolderNo>();
            lsttempAccHolderNo.Add(new modPOAHolderNo() { HolderID = 1 });
            lsttempAccHolderNo.Add(new modPOAHolderNo() { HolderID = 2 });
            lsttempAccHolderNo.Add(new modPOAHolderNo() { HolderID = 3 });
            return lsttempAccHolderNo;
        }


        /// <summary>
        /// Maps every row to a modPOAIDMast. NPOAID and NCOMMONCLIENTNUMBER go through
        /// Convert.ToInt64, which throws on a DBNull value, so those columns must be filled.
        /// ISACTIVE becomes true only for the exact text "T"; any other value, including "t", gives
        /// false.
        /// </summary>
        private List<modPOAIDMast> getModCommon(DataTable dttempModPOAIDMast)
        {
            List<modPOAIDMast> lsttempPOAIDMast = null;
            lsttempPOAIDMast = (from r in dttempModPOAIDMast.Rows.Cast<DataRow>()
                                select new modPOAIDMast
                                {
                                    POAID = Convert.ToInt64(r["NPOAID"]),
                                    cCommonClientno = Convert.ToInt64(r["NCOMMONCLIENTNUMBER"]),
                                    Remarks = r["CREMARKS"].ToString(),
                                    DocumentName = r["CDOCNAME"].ToString(),
                                    DocumentPath = r["CDOCPATH"].ToString(),
                                    IsActive = Convert.ToBoolean(r["ISACTIVE"].ToString() == "T"),
                                    Description = r["CDOCUMENTDESC"].ToString()
                                }).ToList<modPOAIDMast>();

            return lsttempPOAIDMast;
        }

        /// <summary>
        /// Maps rows with "value" and "text" columns to combo-box items. Convert.ToString turns
        /// DBNull into an empty string rather than throwing.
        /// </summary>
        private List<ComboBoxData> getMODCOMBOBOXDATA(DataTable dttempModPOAIDMast)
        {
            List<ComboBoxData> lsttempPOAIDMast = new List<ComboBoxData>();
            try
            {
                // A null or row-less table returns the empty list created above, never null.
                if (dttempModPOAIDMast != null && dttempModPOAIDMast.Rows.Count > 0)
                {
                    lsttempPOAIDMast = (from r in dttempModPOAIDMast.Rows.Cast<DataRow>()
                                        select new ComboBoxData
                                        {
                                            value = Convert.ToString(r["value"]),
                                            text = Convert.ToString(r["text"])
                                        }).ToList<ComboBoxData>();
                }

            }
            finally
            {
            }
            return lsttempPOAIDMast;

        }

        /// <summary>
        /// Maps commodity rows to modClientCommodityDetails. The table must not be null.
        /// EffectiveFrom is kept as the raw text of DEFFECTIVEFROM, while FromDatemilli is
        /// converted to a 64-bit number and must be non-null. ISACTIVE is true only for "T".
        /// </summary>
        private List<modClientCommodityDetails> getClientCommodityDetails(DataTable dttempModPOAIDMast)
        {
            List<modClientCommodityDetails> lstclienComDetails = null;
            try
            {
                lstclienComDetails = (from r in dttempModPOAIDMast.Rows.Cast<DataRow>()
                                      select new modClientCommodityDetails
                                      {
                                          CommodityDescription = r["CCOMMODITYDESCRIPTION"].ToString(),
                                          CommodityID = r["NCOMMODITYID"].ToString(),
                                          CommodityInterfaceCode = r["CCOMMODITYINTERFACECODE"].ToString(),
                                          CommodityName = r["CCOMMODITYNAME"].ToString(),
                                          EffectiveFrom = r["DEFFECTIVEFROM"].ToString(),
                                          ExchangeCode = r["CEXCHANGECODE"].ToString(),
                                          ExchangeId = Convert.ToInt32(r["NEXCHANGEID"]),
                                          FromDatemilli = Convert.ToInt64(r["DFROMDATEMILLI"]),
                                          IsActive = Convert.ToBoolean(r["ISACTIVE"].ToString() == "T"),
                                      }).ToList<modClientCommodityDetails>();
            }
            finally
            {
            }
            return lstclienComDetails;
        }


        /// <summary>
        /// Passes the client code to the data layer's ledger balance check and returns its message
        /// unchanged.
        /// </summary>
        public string LedgBalCheck(string cClientCode)
        {
            string sMsg = new dalProfileChange(DN).LedgerBalanceCheck(cClientCode);
            return sMsg;
        }


        #endregion


        /// <summary>
        /// Delegates to the data layer. The result and ErrorMessage come straight from
        /// ProfileDpBenCheck.
        /// </summary>
        public bool DPProfileDpBenCheck(string DPcode, string DpId, string ClientCode, int CommonNo, out string ErrorMessage)
        {
            bool bresult = new dalProfileChange(DN).ProfileDpBenCheck(DPcode, DpId, ClientCode, CommonNo, out ErrorMessage);
            return bresult;
        }

        /// <summary>
        /// Verifies that each uploaded file on disk has the size the client declared. Paths are the
        /// download path concatenated directly with FileNamePath, so FileNamePath must carry any
        /// separator it needs. FileInfo.Length throws FileNotFoundException for a missing file.
        /// </summary>
        private void ValidateDocument(List<modUploadoption> lstmodUploadoption)
        {
            string sPath = bllBase.getDownloadPath();
            string sMisMatchedFiles = string.Empty;
            for (int i = 0; i < lstmodUploadoption.Count; i++)
            {
                // Every mismatch is collected before failing, so one exception reports all bad
                // files. For example, a.pdf and b.pdf both mismatching gives "a.pdf,b.pdf,".
                if (lstmodUploadoption[i].FileSize != new FileInfo(sPath + lstmodUploadoption[i].FileNamePath).Length)
                {
                    sMisMatchedFiles += lstmodUploadoption[i].FileNamePath + ",";
                }
            }
            // An empty list, or one with no mismatches, returns without error. Substring drops the
            // trailing comma, so the example above is reported as 'a.pdf,b.pdf'.
            if (!String.IsNullOrWhiteSpace(sMisMatchedFiles))
                throw new Exception("Error in file uploading. Malformed content found in the file '" + sMisMatchedFiles.Substring(0, sMisMatchedFiles.Length - 1) + "'. Please try again");
        }

        /// <summary>
        /// Reads a compressed upload from the download folder and applies it as a dispatch update.
        /// The file must deserialize to a List&lt;ListContainer&gt; whose first entry holds a
        /// serialized modCCMClientlist. The returned string is whatever DispatchUpdate returns.
        /// </summary>
        public string SaveDispatchStatus(string SaveFileName)
        {
            string sResult = string.Empty;
            string DownLoadPath = bllBase.getDownloadPath();
            clsZipFile objclsZipFile = new clsZipFile();
            // The file name is resolved through GetPathInDownloadFolder, so a name that escapes
            // the download folder raises ArgumentException before any bytes are read.
            var fileinbytes = Compressor.ConvertFileToByteArr(GetPathInDownloadFolder(DownLoadPath, SaveFileName));
            var bytearry = Compressor.getUncompressByteArray(fileinbytes, "");
            // The 'as' cast yields null if the payload is not a List<ListContainer>, and indexing
            // it on the next line would then throw.
            List<ListContainer> lstCCMDatas = Serialization.Server.Deserialize(bytearry) as List<ListContainer>;
            // Only the first container entry is used, as the header model passed to the data
            // layer. Any further entries are ignored.
            modCCMClientlist ModHeader = Serialization.Server.Deserialize((lstCCMDatas[0]).ListItem) as modCCMClientlist;

            string data = new dalProfileChange(DN).DispatchUpdate(ModHeader);


            return data;


        }

        /// <summary>
        /// Resolves fileName against basePath and rejects any result outside the base folder. For
        /// example, base "D:\dl\" and "a.zip" give "D:\dl\a.zip", while "..\x.zip" resolves to
        /// "D:\x.zip" and throws.
        /// </summary>
        private static string GetPathInDownloadFolder(string basePath, string fileName)
        {
            string sBase = basePath ?? string.Empty;
            // A null or empty base is treated as the current directory.
            string sRoot = Path.GetFullPath(sBase.Length == 0 ? "." : sBase);
            // A trailing separator is added to the root only when the base is empty or already
            // ended with one, so "D:\dl" and "D:\dl2" are not treated as the same prefix in those
            // cases.
            if ((sBase.Length == 0 || sBase.EndsWith(Path.DirectorySeparatorChar.ToString()) || sBase.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                && !sRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                sRoot += Path.DirectorySeparatorChar;
            // With a non-empty base, the name is appended by plain concatenation with no separator
            // inserted, so basePath is expected to end with a separator. GetFullPath collapses any
            // ".." segments before the check.
            string sFull = Path.GetFullPath(sBase.Length == 0 ? Path.Combine(sRoot, fileName ?? string.Empty) : sBase + fileName);
            // The prefix test ignores case, matching file systems where paths are
            // case-insensitive.
            if (!sFull.StartsWith(sRoot, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file name.");
            return sFull;
        }

        /// <summary>
        /// Forwards straight to the data layer, which fills selfORspounse and ClientCode.
        /// </summary>
        public bool RelationSelfActiveCheck(string tcEmailMobilValue, int tnCommonclientNumber, string tcOption,int MobileEmailRelation, out string selfORspounse, out string ClientCode)
        {
            return new dalProfileChange(DN).RelationSelfActiveCheck(tcEmailMobilValue, tnCommonclientNumber, tcOption,MobileEmailRelation, out selfORspounse,out  ClientCode);
           
          
        }

      /// <summary>
      /// Runs the duplicate check for an email when tcOption is exactly "E". Any other value,
      /// including null or "e", runs the mobile check. Both data-layer calls take the out message
      /// before RelationCode.
      /// </summary>
      public bool EmailMonileDuplicate(string tcEmailMobilValue, int tnCommonclientNumber, string tcOwnCode,  int RelationCode, string tcOption, out string ErrorMessage)
        {
            bool result = false;
            if (tcOption == "E")
                result = new dalProfileChange(DN).EmailCheck(tcEmailMobilValue, tnCommonclientNumber, tcOwnCode,out ErrorMessage,RelationCode);
            else
                result = new dalProfileChange(DN).MobileCheck(tcEmailMobilValue, tnCommonclientNumber, tcOwnCode,out ErrorMessage,RelationCode);
            return result;

        }

        /// <summary>
        /// Writes bank rows whose BankStatus equals Status to the file under the download folder,
        /// one "###"-joined line per row followed by a "$" line. FileMode.Create replaces any
        /// existing file. Dates are written as dd-MMM-yyyy.
        /// </summary>
        private bool f_reBankcheck(List<modProfileBankDetails> modsavebankdetails, modBankDetailmodified objbankdetailmodified, string cclientcfilepath, string Status)
        {
            List<modProfileBankDetails> lstbankdetailmodified = new List<modProfileBankDetails>();

            FileStream lfsFileStream = null;
            StreamWriter lswStreamWriter = null;
            string fileContents = string.Empty;
            // An empty input list takes the else branch and writes only "$". A non-empty list with
            // no row matching Status writes a blank line and then "$".
            if (modsavebankdetails.Count > 0)
            {
                fileContents = string.Empty;
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);
                foreach (var item in modsavebankdetails)
                {
                    // When BankCode is empty and CTRADEDPACCOUNT is "n" in any case, a fixed
                    // default bank code is set on the item itself before the rows are filtered.
                    if (String.IsNullOrEmpty(item.BankCode) && item.CTRADEDPACCOUNT.ToLower() == "n")
                    {
                        item.BankCode = "36706";
                    }
                    lstbankdetailmodified.Add(item);
                }

                // Fields are written in a fixed order of 29 columns ending with cBENEFICIARYBIC,
                // and rows are separated by Environment.NewLine. A "###" inside any value would
                // shift the columns.
                fileContents = string.Join(System.Environment.NewLine, lstbankdetailmodified.Where(P => P.BankStatus == Status).Select(P => P.BankStatus + "###" + P.BranchName + "###" + P.ClAcType + "###" + P.BankAdd1 + "###" + P.BankAdd2 +
                               "###" + P.BankAdd3 + "###" + P.BankAdd4 + "###" + P.BankState + "###" + P.BankCity + "###" + P.BankPin + "###" + P.BankCode + "###" + P.AMICCode + "###" + P.MICRlength + "###" + P.BankMICR + "###" + P.BankClngCode + "###" + P.BankIFSCCode +
                               "###" + P.BankAcHolderNames + "###" + P.AccountNo + "###" + P.AccountDisplay + "###" + P.CDPB + "###" + P.CTRADEDPACCOUNT +
                               "###" + P.CBANKMANDATEREF + "###" + P.CDDMANDATEREF + "###" + P.DBANKFROM.ToString("dd-MMM-yyyy") + "###" + P.DBANKTO.ToString("dd-MMM-yyyy") + "###" + P.DDDFROM.ToString("dd-MMM-yyyy") + "###" + P.DDDTO.ToString("dd-MMM-yyyy") +
                                "###" + P.CREMARKS + "###" + P.NFORMNUMBER + "###" + P.cBENEFICIARYBIC).ToArray());
                lswStreamWriter.WriteLine(fileContents);
                // The "$" line closes the record block in every file these writers produce,
                // including the empty case.
                lswStreamWriter.WriteLine("$");
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            else
            {
                // Only the terminator is written, so a reader sees a file with no records.
                fileContents = string.Empty;
                fileContents += "$";
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            return true;

        }

        /// <summary>
        /// Writes segment rows whose tcType equals ctype as six "###"-joined fields, ending with
        /// "$". An empty list writes only "$". If no row matches, a blank line comes before "$".
        /// </summary>
        private bool f_reSegmentcheck(List<modProfileSegment> modprofilesefmentdetail, string cclientcfilepath, string ctype)
        {
            FileStream lfsFileStream = null;
            StreamWriter lswStreamWriter = null;
            string fileContents = string.Empty;
            if (modprofilesefmentdetail.Count > 0)
            {
                fileContents = string.Empty;
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);

                // Column order: type, description, status, segment id, old status, old form
                // number.
                fileContents = string.Join(System.Environment.NewLine, modprofilesefmentdetail.Where(P => P.tcType == ctype).Select(P => P.tcType + "###" + P.tcSegDescription + "###" + P.tcStatus + "###" +
                                    P.tcSegmentId + "###" + P.tcOldStatus + "###" + P.tnOldFormNo).ToArray());
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.WriteLine("$");
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            else
            {
                fileContents = string.Empty;
                fileContents += "$";
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            return true;

        }

        /// <summary>
        /// Writes every change-detail row with no filtering. Status does not affect the output. The
        /// layout, the "$" terminator and the empty-list case match the other writers.
        /// </summary>
        private bool f_reAddetails_text(List<modRequestChangeDtls> modaddetails, string cclientcfilepath, string Status)
        {

            FileStream lfsFileStream = null;
            StreamWriter lswStreamWriter = null;
            string fileContents = string.Empty;
            if (modaddetails.Count > 0)
            {
                fileContents = string.Empty;
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);


                // Each row writes old and new values side by side for name, addresses, phones,
                // email, tax status, occupation and more. One column, between CNEWTAXSTATUS and
                // NSEOCCUPATIONCODE, is always written blank, so the later columns keep fixed
                // positions.
                fileContents = string.Join(System.Environment.NewLine, modaddetails.ToList().Select(P => P.ModifyDate + "###" + P.PanNo + "###" + P.OldName + "###" + P.NewName +
                               "###" + P.OldFatherName + "###" + P.NewFatherName + "###" + P.OldNationality + "###" + P.NewNationality + "###" + P.Passport + "###" + P.OldRes1 + "###" + P.NewRes1 + "###" + P.OldRes2 + "###" + P.NewRes2 + "###" + P.OldRes3 + "###" + P.NewRes3 + "###" + P.OldResState + "###" +
                               P.NewResState + "###" + P.OldResCity + "###" + P.NewResCity + "###" + P.OldResPin + "###" + P.NewResPin + "###" + P.OldOff1 + "###" +
                                P.NewOff1 + "###" + P.OldOff2 + "###" + P.NewOff2 + "###" + P.OldOff3 + "###" + P.NewOff3 + "###" + P.OldOffState + "###" + P.NewOffState
                                + "###" + P.OldOffCity + "###" + P.NewOffCity + "###" + P.OldOffPin + "###" + P.NewOffPin + "###" + P.OldResPhone + "###" + P.NewResPhone + "###" +
                                P.OldOffPhone + "###" + P.NewOffPhone + "###" + P.OldFaxNo + "###" + P.NewFaxNo + "###" + P.OldMobileNo + "###" + P.NewMobileNo + "###" + P.OldEmail + "###" + P.NewEmail + "###" + P.cOLDTAXSTATUS + "###" + P.CNEWTAXSTATUS + "###" + "" + "###" + P.NSEOCCUPATIONCODE + "###" + P.NSEINCOMECODE + "###" + P.NCSTANNUALINCOME + "###" + P.NCSTNETWORTH + "###"  + P.OLDOCCUPATION + "###" + P.NEWOCCUPATION + "###" + P.OLDincome + "###" + P.NEWincome + "###" + P.OLDEMPLOYER_NAME + "###" + P.NEWEMPLOYER_NAME +  "###" + P.NREMARKS + "###" + P.NREFFORMNO + "###" + P.cDpPlaceStatus + "###" + P.NewExchgDPClientId + "###" + P.CNEWRESADR4 + "###" + P.CNEWOFFADR4 + "###" + P.cNewBroDlrId + "###" + P.cNewBroDlrName + "###" + P.cNewBroGrpId + "###" + P.cNewBroGrpTo
                                + "###" + P.cOldAltMailTo + "###" + P.cNewAltMailTo + "###" + P.cNewPanVerifStatus + "###"
                                + P.cNewServBrokerTag + "###" + P.cNewUccModeOfOpr + "###" + P.cNewUccInvstrType + "###" + P.cNewUccCorrAdrType).ToArray());
               
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.WriteLine("$");
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            else
            {
                fileContents = string.Empty;
                fileContents += "$";
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            return true;
        }

        /// <summary>
        /// Writes DP rows whose tcTag equals Status as twelve "###"-joined fields ending with
        /// nFormNumber, followed by "$". An empty list writes only "$".
        /// </summary>
        private bool f_reDpcheck(List<modProfileDPDetails> moddpdetails, modDPDetailmodified objdpdetailmodified, string cclientcfilepath, string Status)
        {
            FileStream lfsFileStream = null;
            StreamWriter lswStreamWriter = null;
            string fileContents = string.Empty;
            if (moddpdetails.Count > 0)
            {
                fileContents = string.Empty;
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);

                // The tag is written first, so every written line begins with the Status value
                // used to filter it.
                fileContents = string.Join(System.Environment.NewLine, moddpdetails.Where(P => P.tcTag == Status).Select(P => P.tcTag + "###" + P.tcCMdpid + "###" + P.tcCMdpName + "###" + P.tcBenId + "###" + P.tcHolderDesc +
                               "###" + P.tcPlace + "###" + P.tcAddr + "###" + P.tcCmBnAddr + "###" + P.tcCmAddr + "###" + P.tcValidUptoRecord + "###" + P.tcRflag + "###" + P.nFormNumber).ToArray());
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.WriteLine("$");
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            else
            {
                fileContents = string.Empty;
                fileContents += "$";
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            return true;

        }
        /// <summary>
        /// Writes POA rows whose POAStatusFlag equals cType, then "$". An empty list writes only
        /// "$".
        /// </summary>
        private bool f_rePOAcheck(List<modProfilePOAActivation> modprofilepoaactivation, string cclientcfilepath, string cType,string optionvalue,string optiontext)
        {
            FileStream lfsFileStream = null;
            StreamWriter lswStreamWriter = null;
            string fileContents = string.Empty;
            if (modprofilepoaactivation.Count > 0)
            {
                fileContents = string.Empty;
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);


                // The fifth column is the optionvalue argument, the same on every line, not a
                // field of the row.
                fileContents = string.Join(System.Environment.NewLine, modprofilepoaactivation.Where(P => P.POAStatusFlag == cType).Select(P => P.POAStatusFlag + "###" + P.PoaHolderNoName + "###" + P.POAHolderName + "###" + P.POAType + "###" + optionvalue +
                               "###" + P.POADocumentPath + "###" + P.POADocumentName + "###" + P.isDataExits + "###" + P.POAStID).ToArray());
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.WriteLine("$");
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }
            else
            {
                fileContents = string.Empty;
                fileContents += "$";
                lfsFileStream = new System.IO.FileStream(bllBase.getDownloadPath() + cclientcfilepath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                lswStreamWriter = new System.IO.StreamWriter(lfsFileStream);
                lswStreamWriter.WriteLine(fileContents);
                lswStreamWriter.Close();
                lfsFileStream.Close();
            }

            return true;

        }

        /// <summary>
        /// Fetches rejection reasons for the client and returns them compressed. The list always
        /// ends with one extra entry that has Option 0 and empty text, so it is never empty.
        /// </summary>
        public clsZipFile getRejectionReason(Model.modCCMClientlist ccmclientlist, string CrudState)
        {
            DataTable dtResult = null;
            List<modProfileRejectReason> lstModProfileRejectReason = new List<modProfileRejectReason>();
            bool boption = false;
            dtResult = new dalProfileChange(DN).ProfileRejectDetails(ccmclientlist, CrudState);
            // The row count decides whether rows are mapped at all. With no rows, only the
            // trailing entry is returned.
            boption = dtResult.Rows.Count > 0;
            lstModProfileRejectReason = addressRejectNew(dtResult, boption);
            return Compressor.Execute(lstModProfileRejectReason);
        }

        /// <summary>
        /// Maps NREFTRANTYPE to both the numeric Option and its label. For example, a row with type
        /// 5 and reason "X" becomes Option 5, "Bank Account", "X"; two such rows give three entries
        /// after the append below.
        /// </summary>
        private List<Model.modProfileRejectReason> addressRejectNew(DataTable drname, bool option)
        {
            List<modProfileRejectReason> objaddressReject = null;
            if (option)
                objaddressReject = (from r in drname.Rows.Cast<DataRow>()
                                    select new modProfileRejectReason
                                    {
                                        Option = Convert.ToInt32(r["NREFTRANTYPE"]),

                                        OptionName = getReftranType(r["NREFTRANTYPE"].ToString()),
                                        RejectReason = r["CREASONNAME"].ToString()

                                    }).ToList<modProfileRejectReason>();
            else
                objaddressReject = new List<modProfileRejectReason>();
            // Unlike a real type-0 row, which gets the label "Address", this appended entry has an
            // empty OptionName.
            objaddressReject.Add(new modProfileRejectReason { Option = 0, OptionName = "", RejectReason = "" });
            return objaddressReject;
        }
        /// <summary>
        /// Turns a transaction-type code string, "0" to "20", into its display label. Any other
        /// value, including "21" or " 5", returns an empty string.
        /// </summary>
        private string getReftranType(string id)
        {
            string swibt = string.Empty;
            switch (id)
            {
                case "0":
                    swibt = "Address";
                    break;
                case "1":
                    swibt = "Client Info";
                    break;
                case "2":
                    swibt = "DP Details";
                    break;
                case "3":
                    swibt = "Static Data";
                    break;
                case "4":
                    swibt = "Switch on/off";
                    break;
                case "5":
                    swibt = "Bank Account";
                    break;
                case "6":
                    swibt = "Power Of Attorney";
                    break;
                case "7":
                    swibt = "Segments";
                    break;
                case "8":
                    swibt = "Form Rejection";
                    break;
                case "9":
                    swibt = "Client Email";
                    break;
                case "10":
                    swibt = "Client Mobile";
                    break;
                case "11":
                    swibt = "Client Cancel";
                    break;
                case "12":
                    swibt = "New Client Mobile";
                    break;
                case "13":
                    swibt = "Change Mobile";
                    break;
                case "14":
                    swibt = "Resend Mobile";
                    break;
                case "15":
                    swibt = "New client Email";
                    break;
                case "16":
                    swibt = "Change Email";
                    break;
                case "17":
                    swibt = "Resend Email";
                    break;
                case "18":
                    swibt = "Backoffice Rejection";
                    break;
                case "19":
                    swibt = "Ledger Rejection";
                    break;
                case "20":
                    swibt = "Auto Activation";
                    break;
                // An unknown code leaves swibt empty.
                default:
                    break;

            }
            return swibt;
        }

        /// <summary>
        /// Appends one line to ProfileProgress.txt in the Log folder under the application base
        /// directory. StreamWriter with append=true creates the file if needed, but the Log folder
        /// must already exist.
        /// </summary>
        public void writeProgresFile(string line)
        {
            // BaseDirectory normally ends with a separator, so the parts are joined by simple
            // formatting.
            string fileName = string.Format("{0}{1}", AppDomain.CurrentDomain.BaseDirectory,@"Log\") + @"ProfileProgress.txt";
            using (StreamWriter writer = new StreamWriter(fileName, true))
            {
                writer.WriteLine(line);
            }
        }

        /// <summary>
        /// Returns the uploaded documents for a client, transaction and form. An empty result is
        /// returned as a compressed empty list.
        /// </summary>
        public clsZipFile getUploadedDoc(string tcClientCode, int vTransNo, string tcFormNumber)
        {
            DataTable dttempModPOAIDMast = null;
            List<modUploadedDataParam> lstTempUploadedDetails = new List<modUploadedDataParam>();
            dttempModPOAIDMast = new dalProfileChange(DN).getUploadedDoc(tcClientCode, vTransNo, tcFormNumber);
            // This guard matters because getUploadedData returns null for an empty table. Without
            // it, Execute would receive null instead of an empty list.
            if ((dttempModPOAIDMast.Rows.Count) > 0)
                lstTempUploadedDetails = getUploadedData(dttempModPOAIDMast);
            return Compressor.Execute(lstTempUploadedDetails);
        }

        /// <summary>
        /// Rebuilds a folder of the form
        /// &lt;download&gt;\Profile\&lt;WithDocuments|OnlyForm&gt;\&lt;tran&gt;\&lt;client&gt;,
        /// deleting any existing copy with its contents, then lets the data layer fill it. The data
        /// layer's return value is passed back.
        /// </summary>
        public string GeDocuments(modUploadedDataParam vmodUploadedDataParam)
        {
            string _DIRNAME = @"{0}Profile\{1}\{2}\{3}";
            // IsDocView selects the view folder name, so the two view types for one transaction
            // never share a folder.
            _DIRNAME = string.Format(_DIRNAME, bllBase.getDownloadPath(),
                                    vmodUploadedDataParam.IsDocView ? "WithDocuments" : "OnlyForm",
                                            vmodUploadedDataParam.NTRANNUMBER,
                                            vmodUploadedDataParam.NCOMMONCLIENTNUMBER);
            // A recursive delete clears files from earlier requests so that only freshly fetched
            // documents are listed later.
            if (Directory.Exists(_DIRNAME))
            {
                Directory.Delete(_DIRNAME, true);
            }
            DirectoryInfo directoryInfo = Directory.CreateDirectory(_DIRNAME);
            // Blocks the calling thread for one second before the data-layer call.
            System.Threading.Thread.Sleep(1000);
            // GetDocDetailsData adds ".zip" to this return value, so it is treated as a path
            // without an extension.
            return new dalProfileChange(DN).GeDocuments(vmodUploadedDataParam, _DIRNAME);
        }

        /// <summary>
        /// Fetches the documents, unzips the archive, and returns one entry per extracted file,
        /// copying the request's identifying fields onto each entry.
        /// </summary>
        public clsZipFile GetDocDetailsData(modUploadedDataParam vmodUploadedDataParam)
        {
            // For example, a returned "…\345\docs" becomes "…\345\docs.zip", which is unzipped in
            // place.
            string _DIRNAME = GeDocuments(vmodUploadedDataParam) + ".zip";
            Compressor.UnZip(_DIRNAME);
            List<string> lstFileName = new List<string>();
            // The folder is found by removing the archive's file name from its path. Files are
            // listed only at the top level, not in subfolders.
            string[] files = Directory.GetFiles(Path.GetFullPath(_DIRNAME.Replace(Path.GetFileName(_DIRNAME), "")));
            foreach (string file in files)
            {
                // Any file whose path contains the archive's name is skipped, which keeps the zip
                // itself out of the list.
                if (!file.Contains(Path.GetFileName(_DIRNAME)))
                {
                    lstFileName.Add(file);
                }
            }
            List<modUploadedDataParam> lstimage = new List<modUploadedDataParam>();
            foreach (var item in lstFileName)
            {
                // CFILENAME is the bare file name. CVIEWTYPE and CFILEPATH use the same
                // WithDocuments/OnlyForm choice as the folder, with CFILEPATH built from a fixed
                // base URL.
                lstimage.Add(new modUploadedDataParam
                {
                    CFILENAME = Path.GetFileName(item),
                    CFIRMNUMBER = vmodUploadedDataParam.CFIRMNUMBER,
                    CREQUESTDESC = vmodUploadedDataParam.CREQUESTDESC,
                    IsDocView = vmodUploadedDataParam.IsDocView,
                    IsFormView = vmodUploadedDataParam.IsFormView,
                    NCOMMONCLIENTNUMBER = vmodUploadedDataParam.NCOMMONCLIENTNUMBER,
                    NOPTIONNO = vmodUploadedDataParam.NOPTIONNO,
                    NTRANNUMBER = vmodUploadedDataParam.NTRANNUMBER,
                    CVIEWTYPE = vmodUploadedDataParam.IsDocView ? "WithDocuments" : "OnlyForm",
                    CFILEPATH = string.Format("http://localhost:8108/Profile/{0}/", vmodUploadedDataParam.IsDocView ? "WithDocuments" : "OnlyForm"),

                });
            }

            return Compressor.Execute(lstimage);
        }

        /// <summary>
        /// Maps uploaded-document rows to modUploadedDataParam, returning null rather than an empty
        /// list when there are no rows.
        /// </summary>
        private List<modUploadedDataParam> getUploadedData(DataTable dttempModPOAIDMast)
        {
            List<modUploadedDataParam> lsttempPOAIDMast = null;
            // Callers must handle this null. getUploadedDoc avoids it by checking the row count
            // first.
            if (dttempModPOAIDMast.Rows.Count == 0)
                return null;
            lsttempPOAIDMast = (from r in dttempModPOAIDMast.Rows.Cast<DataRow>()
                                select new modUploadedDataParam
                                {
                                    // Null numeric columns default to 0 and a null IsFormView
                                    // defaults to true. cClientcode, CFIRMNUMBER and the other
                                    // text columns take ToString of the cell, which is an empty
                                    // string for DBNull.
                                    cClientcode = r["cClientcode"].ToString(),
                                    CCOMMONCLIENTNUMBER = r["CCOMMONCLIENTNUMBER"].ToString(),
                                    CDocPath = r["CDocPath"] == null ? "" : r["CDocPath"].ToString(),
                                    CFIRMNUMBER = r["CFIRMNUMBER"].ToString(),
                                    CFormNumber = r["CFormNumber"].ToString(),
                                    CTRANDATE = r["CTRANDATE"].ToString(),
                                    CUploadedDocName = r["CUploadedDocName"] == null ? "" : r["CUploadedDocName"].ToString(),
                                    IsFormView = r.IsNull("IsFormView") ? true : Convert.ToBoolean(r["IsFormView"]),
                                    NCOMMONCLIENTNUMBER = r.IsNull("NCOMMONCLIENTNUMBER") ? 0 : Convert.ToInt32(r["NCOMMONCLIENTNUMBER"]),
                                    NDOCUMENTTYPE = r.IsNull("NDOCUMENTTYPE") ? 0 : Convert.ToInt32(r["NDOCUMENTTYPE"]),
                                    NOPTIONNO = r.IsNull("NOPTIONNO") ? 0 : Convert.ToInt32(r["NOPTIONNO"]),
                                    NTRANNUMBER = r.IsNull("NTRANNUMBER") ? 0 : Convert.ToInt32(r["NTRANNUMBER"])
                                }).ToList<modUploadedDataParam>();

            return lsttempPOAIDMast;
        }
    }

}
