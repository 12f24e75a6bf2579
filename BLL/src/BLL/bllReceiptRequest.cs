/*
 * Turns receipt-request data from the DAL layer into entity lists and packs them into a
 * Model.clsZipFile for the caller. Each public method creates a new dalReceiptRequest with the
 * stored user and maps the DataTables it returns through private row-mapping helpers. Each list is
 * turned to bytes with Compressor.ExeByte and gathered with Compressor.AddCollection, and
 * Compressor.Execute builds the returned package. SetReceiptRequest goes the other way: it
 * decompresses and deserializes an incoming entity before passing it to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace BLL
{
    public class bllReceiptRequest
    {
        /// <summary>
        /// User context passed to every dalReceiptRequest this class creates; set once in the
        /// constructor.
        /// </summary>
        Model.modUser CurrUserObj;
        public bllReceiptRequest(Model.modUser currUserObj)
        { CurrUserObj = currUserObj; }
        public Model.clsZipFile GetBankAccount(string ClientCode, out string ClientName, out string PanNo, out string Branchcode)
        {
            // Both out values start empty so they stay empty when the second result table has no
            // rows.
            ClientName = string.Empty;
            Branchcode = string.Empty;
            // The DAL fills PanNo directly. Tables[0] holds the client's bank accounts and
            // Tables[1] the client's name and branch.
            DataSet dsTable = new DAL.dalReceiptRequest(CurrUserObj).GetBankAccount(ClientCode, out PanNo);
            var vData = new List<Model.ListContainer>();
            // An empty account table makes FillClientAccount return null rather than an empty
            // list, so null is what gets serialized.
            vData = Compressor.AddCollection(Compressor.ExeByte(FillClientAccount(dsTable.Tables[0])));
            if (!(dsTable == null || dsTable.Tables[1].Rows.Count <= 0))
            {
                // Column 0 of the first row is the client name and column 1 is the branch code;
                // any further rows are ignored.
                ClientName = bllBase.String(dsTable.Tables[1].Rows[0][0]);
                Branchcode = bllBase.String(dsTable.Tables[1].Rows[0][1]);
            }
            return Compressor.Execute(vData);
        }
        public Model.clsZipFile GetReceiptRequest(DateTime FromDate, DateTime ToDate, string tcReceiptstatus, string tcMainString, int tnEntirerefno, string tcReferencenumber)
        {
            var vList = new List<Model.ListContainer>();
            DataTable dtData = new DataTable();
            // For "Administrator" no query runs. The empty DataTable makes GetReceiptRequestData
            // return one placeholder entity with token 0 and amount 0.
            if (tcMainString == "Administrator")
            { vList = Compressor.AddCollection(Compressor.ExeByte(GetReceiptRequestData(dtData))); }
            else
            {
                dtData = new DAL.dalReceiptRequest(CurrUserObj).GetReceiptRequest(FromDate, ToDate, tcReceiptstatus, tcMainString, tnEntirerefno, tcReferencenumber);
                vList = Compressor.AddCollection(Compressor.ExeByte(GetReceiptRequestData(dtData)));
            }
            return Compressor.Execute(vList);

        }
        public Model.clsZipFile GetReceiptRequestInitialData(DateTime FromDate, DateTime ToDate, string tcReceiptstatus, string tcMainString)
        {
            DataTable dtData = new DataTable();
            // Only the first table of the setup result is used, mapped into combo-box entries.
            DataSet vDataTable = new DAL.dalReceiptRequest(CurrUserObj).GetSetupAccount();
            var vList = new List<Model.ListContainer>();
            vList = Compressor.AddCollection(Compressor.ExeByte(GetAccountSetupData(vDataTable.Tables[0])));
            return Compressor.Execute(vList);
        }

        public Model.clsZipFile getImage(string ClientCode, DateTime Requestdate, int token)
        {
            string folderName = string.Empty;
            // Builds a folder path of the form \dd\MM\yyyy from the request date by splitting on
            // "/" and prefixing each part with a backslash.
            string[] date = Requestdate.ToString("dd/MM/yyyy").Split(new string[] { "/" }, StringSplitOptions.None);
            foreach (string day in date) { folderName = folderName + "\\" + day; }
            var vList = new List<Model.ListContainer>();
            // Appends the computed folder path to imagepath.txt in the download directory on each
            // call, without a newline, so the file grows with every request.
            System.IO.File.AppendAllText(bllBase.getDownloadPath() + "\\" + "imagepath.txt", folderName);
            // Tries the same token under three extensions (.jpg, .tiff, .tif) in the dated folder.
            // The three results are packed in that order, so the caller reads them by position.
            vList = Compressor.AddCollection(
                    new DAL.dalReceiptRequest(CurrUserObj).FTPfileDownload(folderName, bllBase.getDownloadPath(), string.Format("{0}{1}", token, ".jpg")),
                    new DAL.dalReceiptRequest(CurrUserObj).FTPfileDownload(folderName, bllBase.getDownloadPath(), string.Format("{0}{1}", token, ".tiff")),
                    new DAL.dalReceiptRequest(CurrUserObj).FTPfileDownload(folderName, bllBase.getDownloadPath(), string.Format("{0}{1}", token, ".tif"))
                    );
            return Compressor.Execute(vList);
        }

        public void UpdateStatus(string StatusCond, string StatusUpdate, string Clientcode, int TokenNo)
        {
            // Passes straight through to the DAL; StatusCond and StatusUpdate are handed on
            // unchanged.
            new DAL.dalReceiptRequest(CurrUserObj).UpdateStatus(StatusCond, StatusUpdate, Clientcode, TokenNo);
        }

        public Model.clsZipFile GetClientReceiptRequestDetails(string ClientCode, int token)
        {
            var vdTable = new DAL.dalReceiptRequest(CurrUserObj).GetClientReceiptRequestDetails(ClientCode, token);
            var vCollection = new List<Model.ListContainer>();
            // Packs four items in a fixed order: the account list, then columns 0, 1 and 2 of the
            // first row of Tables[1]. Each image is null when that table is empty.
            vCollection = Compressor.AddCollection(Compressor.ExeByte(FillClientAccount(vdTable.Tables[0])), GetImage(vdTable.Tables[1], 0), GetImage(vdTable.Tables[1], 1), GetImage(vdTable.Tables[1], 2));
            return Compressor.Execute(vCollection);
        }

        #region ---Initial Data---

        /// <summary>
        /// Maps setup-account rows to combo-box entries. accode is the value, CMSText is the
        /// display text, and CMSType is read as an integer.
        /// </summary>
        List<Model.ComboBoxDataEntity> GetAccountSetupData(DataTable vDataTable)
        {
            List<Model.ComboBoxDataEntity> vListComboBoxData = new List<Model.ComboBoxDataEntity>();
            // An empty table returns null, not an empty list, so the list created above is
            // discarded.
            if (vDataTable.Rows.Count == 0) return null;

            vListComboBoxData = (from DataRow dr in vDataTable.Rows
                                 select new Model.ComboBoxDataEntity
                                 {
                                     CValueMember = bllBase.String(dr["accode"]),
                                     DisplayMember = bllBase.String(dr["CMSText"]),
                                     AccountNumber = bllBase.String(dr["BankAcCode"]),
                                     nCmsType = bllBase.Int32(dr["CMSType"]),
                                     CMSBank = bllBase.String(dr["Actualbank"]),
                                 }).ToList();
            return vListComboBoxData;

        }

        /// <summary>
        /// Maps client bank-account rows. BankNameAcNo joins name and number with a hyphen, so bank
        /// name "X" and number "123" give "X-123".
        /// </summary>
        public List<Model.ClintBankAccountEnityty> FillClientAccount(DataTable vDataTable)
        {
            List<Model.ClintBankAccountEnityty> vListClientBankAccount = new List<Model.ClintBankAccountEnityty>();
            // Like GetAccountSetupData, an empty table yields null; GetReceiptRequestData yields a
            // placeholder row instead.
            if (vDataTable.Rows.Count == 0) return null;

            vListClientBankAccount = (from DataRow dr in vDataTable.Rows
                                      select new Model.ClintBankAccountEnityty
                                      {
                                          BankCode = bllBase.String(dr["bankcode"]),
                                          BankAccountNumber = bllBase.String(dr["bankacno"]),
                                          BankName = bllBase.String(dr["bank_name"]),
                                          AccountType = bllBase.String(dr["accounttype"]),
                                          BankNameAcNo = string.Format("{0}-{1}", bllBase.String(dr["bank_name"]), bllBase.String(dr["bankacno"])),
                                          ValueMember = bllBase.String(dr["ValueMember"])
                                      }).ToList();
            return vListClientBankAccount;
        }
        /// <summary>
        /// Get Receipt Request Enity collction from the Datatable
        /// </summary>
        /// <param name="DataTable">Datatable to collection nas to be converted</param>
        /// <returns>Receipt Request Entity collection</returns>
        List<Model.ReceiptRequestEntity> GetReceiptRequestData(DataTable DataTable)
        {
            List<Model.ReceiptRequestEntity> vListReceiptrequestdata = new List<Model.ReceiptRequestEntity>();
            // A null or empty table falls through to the placeholder branch, so the result always
            // has at least one element.
            if (DataTable != null && DataTable.Rows.Count > 0)
            {
                vListReceiptrequestdata = (from DataRow dr in DataTable.Rows
                                           select new Model.ReceiptRequestEntity
                                           {
                                               Tokennumber = bllBase.Int32(dr["tokenno"]),
                                               Requestdate = bllBase.DateTime(dr["reqdate"]),
                                               Clientcode = bllBase.String(dr["clcode"]),
                                               ClientName = bllBase.String(dr["clname"]),
                                               Reqcode = bllBase.Int32(dr["reqcode"]),
                                               Request = bllBase.String(dr["request"]),
                                               Depositmode = bllBase.String(dr["depmode"]),
                                               Chequeno = bllBase.String(dr["chqno"]),
                                               Pifno = bllBase.String(dr["pifdrno"]),
                                               Amountrequested = bllBase.Double(dr["rqdamt"]),
                                               Bankcode = bllBase.String(dr["bankcode"]),
                                               BankName = bllBase.String(dr["bank_name"]),
                                               BankAccountNumber = bllBase.String(dr["bankacno"]),
                                               AccountType = bllBase.String(dr["accounttype"]),
                                               Firmbank = bllBase.String(dr["firmbank"]),
                                               FirmbankName = bllBase.String(dr["actualbank"]),
                                               Remark = bllBase.String(dr["remark"]),
                                               DrawnOnValue = string.Format("{0}-{1}", Convert.ToString(dr["bank_name"]).Trim(), Convert.ToString(dr["bankacno"]).Trim()),
                                               ImageStatus = bllBase.String(dr["Imagestatus"]),
                                               ImageRemark = bllBase.String(dr["imageremark"]),
                                               ImageCheckedby = bllBase.String(dr["Image_Checkedby"]),
                                               ImageCheckedon = bllBase.String(dr["Image_Checkedon"]),
                                               Entrydoneon = bllBase.DateTime(dr["EntryDoneOn"]),
                                               Checkedby = bllBase.String(dr["checkedby"]),
                                               Checkedon = bllBase.String(dr["Deleted"]) == "D" ? "" : TimeZone(bllBase.String(dr["phyCheckedon"])),
                                               Entrydoneby = bllBase.String(dr["EntryDoneby"]),
                                               DeletedDate = bllBase.String(dr["Deleted"]) == "D" ? TimeZone(bllBase.String(dr["phyCheckedon"])) : "",
                                               BankReco = bllBase.String(dr["breco"]),
                                               voucher = bllBase.String(dr["vrno"]),
                                               Branchcode = bllBase.String(dr["checker_code"]),
                                               Entrydoneat = bllBase.String(dr["entryDoneat"]),
                                               Status = bllBase.String(dr["Deleted"]),
                                           }).ToList();
            }
            else
            {
                // A single zero-valued entity stands in for an empty result, so callers get a
                // non-empty list.
                vListReceiptrequestdata.Add(new Model.ReceiptRequestEntity { Tokennumber = 0, Amountrequested = 0 });
            }
            return vListReceiptrequestdata;
        }

        /// <summary>
        /// Reformats a date string as day/month/year with a 12-hour time and AM/PM marker. For
        /// example, 14:05:09 on a given day becomes "dd/MM/yyyy 02:05:09 PM". Null, empty or
        /// whitespace input is returned unchanged.
        /// </summary>
        string TimeZone(string dateActual)
        {
            if (!string.IsNullOrWhiteSpace(dateActual))
                return string.Format("{0} {1}", Convert.ToDateTime(dateActual).ToString("dd/MM/yyyy"), Convert.ToDateTime(dateActual).ToString("hh:mm:ss tt"));
            else
                return dateActual;
        }

        /// <summary>
        /// Reads one column of the first row as a byte array. The result is null when the table has
        /// no rows or the cell is not a byte[], for example DBNull.
        /// </summary>
        byte[] GetImage(DataTable dt, int index)
        {
            if (dt.Rows.Count == 0) return null;
            return dt.Rows[0][index] as byte[];
        }

        #endregion
        public int SetReceiptRequest(byte[] zipFile, out string EntryDate)
        {
            // The incoming payload must be compressed bytes of a serialized ReceiptRequestEntity.
            byte[] vReturnByte = Compressor.getUncompressByteArray(zipFile);
            // The "as" cast yields null if the deserialized object is of another type, and that
            // null is passed on to the DAL.
            var vRequestEntry = Serialization.Server.Deserialize(vReturnByte) as Model.ReceiptRequestEntity;
            // The DAL supplies both the integer result and EntryDate.
            return new DAL.dalReceiptRequest(CurrUserObj).SetReceiptRequest(vRequestEntry, out EntryDate);
        }
    }
}
