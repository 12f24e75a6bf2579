/*
 * Builds digital contract data for clients and returns it as compressed payloads, and turns a
 * saved contract list back into a generated PDF. Each public method reads rows through the DAL
 * objects and maps them into Model.ClientEntity or Model.DigitalContract lists. It then serializes
 * the lists through Compressor.ExeByte, wraps them with AddCollection and packs them with Execute.
 * The save path runs the other way: it reads a file under the download folder, uncompresses and
 * deserializes it, then has the DAL write the PDF and zip it. All DAL instances are built from the
 * one CurrUserObj, whose BranchID can be switched for a single call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Data;
using System.Globalization;
using System.Linq;
using LDCrypto;

namespace BLL
{
    public class bllDigitalContract
    {
        #region Private Declaration

        /// <summary>
        /// The user passed to every DAL object built here; getDigitalContractUpmapped changes its
        /// BranchID for one query, so the caller's object sees that change while the query runs.
        /// </summary>
        Model.modUser CurrUserObj;

        #endregion

        #region Public Constructor

        public bllDigitalContract(Model.modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Method

        //Get client of Digital Contract unmapped
        public Model.clsZipFile getDigitalContractUpmappedClient(String tcClientCode, DateTime StartDate, DateTime EndDate)
        {
            DataTable loClientObj = new DataTable();
            String lcSQL = string.Empty;
            List<Model.ListContainer> collectClientLC = new List<Model.ListContainer>();
            List<Model.ClientEntity> collectClientEntity = new List<Model.ClientEntity>();

            // Builds a raw SQL filter: single quotes are doubled (O'Neil becomes O''Neil) and a
            // null code becomes empty. The start date is written as invariant yyyy-MM-dd HH:mm:ss
            // to match CONVERT style 120. Only owner codes starting with Z pass the filter.
            lcSQL = "b.OOWNCODE in (select cClientCode from CLIENTbkupupdate Where cTablename ='CLIENT6' and cClientCode = '" +
                    (tcClientCode ?? string.Empty).Replace("'", "''") + "' and updateddate> = CONVERT(DATETIME,'" +
                    StartDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + @"',120)) and b.OOWNCODE like 'Z%'";
            
            loClientObj = new DAL.dalDigitalContract(CurrUserObj).getDigitalContractClient(StartDate,
                                                                                            EndDate,
                                                                                            lcSQL,
                                                                                            "");
           string fibsAcct = string.Empty;
            string brCode = string.Empty;
            if (loClientObj != null && loClientObj.Rows.Count > 0)
            {
                // When the filter matched rows but the client table has nothing for this code, a
                // single entity is built from the PAN lookup instead of from the matched rows.
                DataTable loClientTable = new DAL.dalDigitalContract(CurrUserObj).getClient(tcClientCode);

                if (loClientTable == null || loClientTable.Rows.Count == 0)
                {
                    string panNo = new DAL.dalReceiptRequest(CurrUserObj).getPanNo(tcClientCode, out fibsAcct, out brCode, 0);

                    collectClientEntity.Add(new Model.ClientEntity()
                    {
                        PANNumber = panNo,
                        OOWNCODE = tcClientCode,
                        FIBSACCT = fibsAcct,
                        BRCODE = brCode,
                    });
                }

                else
                    collectClientEntity = getClientDetails(loClientObj);
            }

            else
            {
                // When no rows matched, the PAN lookup result is only used to decide whether "Data
                // Not Found" goes to DALException.SendMessage; if that call returns, an empty
                // entity list is packed.
                string panNo = new DAL.dalReceiptRequest(CurrUserObj).getPanNo(tcClientCode, out fibsAcct, out brCode, 0);

                if (!string.IsNullOrWhiteSpace(panNo))
                    DAL.DALException.SendMessage("Data Not Found");
            }

            // ExeByte serializes the list, and AddCollection wraps the serialized bytes as one
            // entry before Execute packs them into the returned clsZipFile.
            collectClientLC = Compressor.AddCollection(Compressor.ExeByte(collectClientEntity));
            return Compressor.Execute(collectClientLC);
        }

        //to get Digital Contract of particular unmapped client
        public Model.clsZipFile getDigitalContractUpmapped(String tcClientCode, 
            DateTime StartDate, 
            DateTime EndDate, 
            string tcPANNumber, 
            string tcBranchCode)
        {
            String lcBranchID = string.Empty;
            DataTable loContObj = new DataTable();
            List<Model.DigitalContract> collectDigitalContract = new List<Model.DigitalContract>();
            string userDealerCode = string.Empty;
            #region Single client download
            // A non-blank PAN marks a single-client download: the user's BranchID is saved and
            // replaced by tcBranchCode, so the DAL object created next is queried under that
            // branch.
            if (!string.IsNullOrWhiteSpace(tcPANNumber))
            {
                userDealerCode = CurrUserObj.BranchID;
                CurrUserObj.BranchID = tcBranchCode;
            }
            #endregion
            loContObj = new DAL.dalDigitalContract(CurrUserObj).getDigitalContract(tcClientCode, StartDate, EndDate);
            #region Single client download
            // Puts the saved BranchID back after the query, so later calls on the shared user
            // object see the caller's own branch again.
            if (!string.IsNullOrWhiteSpace(tcPANNumber))
            {
                CurrUserObj.BranchID = userDealerCode;
            }
            #endregion

            List<Model.ListContainer> collectContractLC = new List<Model.ListContainer>();
            collectDigitalContract = getDigitalContractDetails(loContObj);
            collectContractLC = Compressor.AddCollection(Compressor.ExeByte(collectDigitalContract));
            return Compressor.Execute(collectContractLC);
          
        }

        public Model.clsZipFile getDigitalContract(String Clientcode, DateTime StartDate, DateTime EndDate)
        {
            DataTable loContObj = new DAL.dalDigitalContract(CurrUserObj).getDigitalContract(Clientcode, StartDate, EndDate);
            // Passes the contract list straight to Compressor.Execute, without the
            // ExeByte/AddCollection wrapping the other methods use.
            return Compressor.Execute(getDigitalContractDetails(loContObj));
        }

        public Model.clsZipFile getDigitalContractClient(DateTime StartDate, DateTime EndDate)
        {
            DataTable loClientObj = new DAL.dalDigitalContract(CurrUserObj).getDigitalContractClient(StartDate, EndDate, String.Empty, "");
            List<Model.DigitalContract> loContracts = new List<Model.DigitalContract>();
            // Column 0 of each client row is used as the client code for a separate contract
            // query; a client with no contracts adds nothing to loContracts.
            foreach (DataRow loClientRow in loClientObj.Rows)
            {
                DataTable loContObj = new DAL.dalDigitalContract(CurrUserObj).getDigitalContract(Convert.ToString(loClientRow[0]), StartDate, EndDate);
                loContracts.AddRange(getDigitalContractDetails(loContObj));
            }

            List<Model.ListContainer> collection = new List<Model.ListContainer>();

            // Two payloads are packed in this order, client entities first and then the contracts
            // of all clients.
            collection = Compressor.AddCollection(Compressor.ExeByte(getClientDetails(loClientObj)),
                                       Compressor.ExeByte(loContracts));
            return Compressor.Execute(collection);
        }
        #endregion

        #region Private Method

        private String createPDF(List<Model.DigitalContract> _DigCont)
        {
            bool boolVal = FenraTo.LDException.WriteErrorLog("createPDF - 1");

            // PDFs are written to a Download subfolder of the configured download path, which is
            // created if it does not exist yet.
            String g_Path = bllBase.getDownloadPath() + @"\Download";
            
            if (!Directory.Exists(g_Path))
                Directory.CreateDirectory(g_Path);

            FenraTo.LDException.WriteErrorLog("createPDF - complete df method");
            
           return new DAL.dalDigitalContract(CurrUserObj, true).DigtalContract(_DigCont, g_Path);
        }

        /// <summary>
        /// Same folder setup as createPDF, but asks the DAL for GetContract and returns the file
        /// name it produces.
        /// </summary>
        private String getPdf(List<Model.DigitalContract> _DigCont)
        {
            String g_Path = bllBase.getDownloadPath() + @"\Download";

            if (!Directory.Exists(g_Path))
            {
                DirectoryInfo directoryInfo = Directory.CreateDirectory(g_Path);
            }

            return new DAL.dalDigitalContract(CurrUserObj, true).GetContract(_DigCont, g_Path);
        }

        public Model.clsZipFile DigtalContract(List<Model.DigitalContract> _DigCont)
        {
            // The name returned by getPdf is unzipped in place, and the .txt in its name is then
            // swapped for .pdf to find the extracted file. Note that Replace changes every
            // occurrence of the text.
            string FileName = getPdf(_DigCont);
            Compressor.UnZip(FileName);

            FileName = FileName.Replace(".txt", ".pdf");

            // For example, a name ...\Download\abc.txt becomes abc.pdf. If that PDF is missing,
            // only the name abc.zip is returned with no bytes. Otherwise the PDF's bytes are
            // returned in ZipStream.
            if (!File.Exists(FileName))
            {
                FileName = FileName.Replace(".pdf", ".zip");
                return new Model.clsZipFile()
                {
                    ZipName = Path.GetFileName(FileName)                    
                };
            }
            else
            {
                Byte[] fileBytes = File.ReadAllBytes(FileName);
                string str = File.ReadAllText(FileName);
                return new Model.clsZipFile()
                {
                    ZipStream = fileBytes
                };
            }
          
        }

        
        public Model.clsZipFile DigtalContractSave(String FileName)
        {
            List<Model.DigitalContract> _DigCont = new List<Model.DigitalContract>();

            // The file name is resolved against the download path and checked so it cannot point
            // outside it.
            string path = getDownloadFilePath(FileName);
            Byte[] bytes = Compressor.ConvertFileToByteArr(path);
            // The bytes are uncompressed with an empty string as the second argument, then
            // deserialized and cast with as, which gives null if the payload is not a
            // List<Model.DigitalContract>.
            Byte[] uncompressedBytes = Compressor.getUncompressByteArray(bytes, "");

            _DigCont = (Serialization.Server.Deserialize(uncompressedBytes)) as List<Model.DigitalContract>;
            FenraTo.LDException.WriteErrorLog("2 - DigtalContractSave");

            FileName = createPDF(_DigCont);

            // The zip key comes from the first contract only, as DC_{Clientcode}_{ContDate as
            // ddMMyyyy}. An empty list makes the index [0] throw.
            String Key = String.Format("DC_{0}_{1}", _DigCont[0].Clientcode, _DigCont[0].ContDate.ToString("ddMMyyyy"));

            bool boolval = FenraTo.LDException.WriteErrorLog("3 - File Is Not Generated. ");

            // The generated PDF path is split on backslashes into its segments before being handed
            // to createZip with the key.
            return Compressor.createZip(Key, FileName.Split(new string[] { "\\" }, StringSplitOptions.None));
        }

        private static String getDownloadFilePath(String tcFileName)
        {
            String lcBasePath = bllBase.getDownloadPath();
            // The file name is appended directly to the base, with no separator added, so the base
            // is expected to end with one.
            String lcPath = lcBasePath + tcFileName;
            // The base is normalized to a full path ending in exactly one separator, and an empty
            // base means the current directory. The trailing separator stops a sibling folder such
            // as C:\dataX from passing a check against C:\data.
            String lcBaseFull = Path.GetFullPath(String.IsNullOrEmpty(lcBasePath) ? "." : lcBasePath)
                                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            String lcFullPath = Path.GetFullPath(lcPath);

            // Relative parts are resolved before the comparison. With base C:\data\ and name ..\x
            // the full path is C:\x, which fails the prefix test and throws. The unnormalized
            // lcPath is returned when the test passes.
            if (!lcFullPath.StartsWith(lcBaseFull, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file name.", "FileName");

            return lcPath;
        }

        private List<Model.ClientEntity> getClientDetails(DataTable DT)
        {
            List<Model.ClientEntity> collection = null;
            // Maps each row column by column through the bllBase converters. An empty table gives
            // an empty list, and a missing column makes the DataRow indexer throw.
            collection = (from DataRow dr in DT.Rows
                          select new Model.ClientEntity
                          {
                              OOWNCODE = bllBase.String(dr["OOWNCODE"]),
                              FIBSACCT = bllBase.String(dr["FIBSACCT"]),
                              BRCODE = bllBase.String(dr["BRCODE"]),
                              FAMILY = bllBase.String(dr["FAMILY"]),
                              SUBFAMILY = bllBase.String(dr["SUBFAMILY"]),
                              SUBCODE = bllBase.String(dr["SUBCODE"]),
                              DEALERCODE = bllBase.String(dr["DEALERCODE"]),
                              CTERMCODE = bllBase.String(dr["CTERMCODE"]),
                              CINTRODUCERCODE = bllBase.String(dr["CINTRODUCERCODE"]),
                              CRELATIONSHIPCODE = bllBase.String(dr["CRELATIONSHIPCODE"])
                          }).ToList();
            return collection;
        }

        private List<Model.DigitalContract> getDigitalContractDetails(DataTable DT)
        {
            List<Model.DigitalContract> collection = null;
            // SERIESID is read as Settle, NVALID as Contract (a double), and LPRODCODE as Product.
            // As with client rows, every named column must exist in the table.
            collection = (from DataRow dr in DT.Rows
                          select new Model.DigitalContract
                          {
                              Clientcode = bllBase.String(dr["OOWNCODE"]),
                              Exchange = bllBase.String(dr["EXCHANGE"]),
                              BookType = bllBase.String(dr["BOOKTYPE"]),
                              Settle = bllBase.Int32(dr["SERIESID"]),
                              Contract = bllBase.Double(dr["NVALID"]),
                              ContDate = bllBase.DateTime(dr["CONTDATE"]),
                              Product = bllBase.Int32(dr["LPRODCODE"]),
                              ProdDescription = bllBase.String(dr["PRODESC"])
                          }).ToList();
            return collection;
        }
        #endregion
    }
}
