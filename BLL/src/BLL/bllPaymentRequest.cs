/*
 * Business-layer access to payment requests. Each public method builds a dalPaymentRequest with
 * the stored current user, maps the returned DataSet or DataTable rows into Model entities, and
 * packs the result with Compressor.Execute into a clsZipFile. GetClientDebarred and
 * GetPaymentrelease first serialize several entities one by one with Compressor.ExeByte into
 * ListContainer items, so callers depend on the item order. GetPaymentrelease and getGridData
 * share GetGridLoadValue for payment rows. PaymentReq_Save goes the other way: it takes a
 * serialized entity and raises an exception when the DAL result carries an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using System.Data;
using Model;

namespace BLL
{
    public class bllPaymentRequest
    {
        #region Declaration
        /// <summary>
        /// Set once in the constructor. It is passed to every dalPaymentRequest created here, and
        /// its FinancialYear is read by the grid and update mappers.
        /// </summary>
        private Model.modUser CurrUserObj { get; set; }

        public bllPaymentRequest(Model.modUser currUserObj)
        {
            this.CurrUserObj = currUserObj;
        }
        #endregion

        #region GetAllRecord
        /// <summary>
        /// Get all record collection  
        /// </summary>
        /// <param name="tcClientcode"></param>
        /// <returns>collections</returns>
        public Model.clsZipFile GetClientDebarred(string tcClientcode, out Boolean ReplyMessage, out Boolean ClinetinSameBr)
        {
            DataSet lookupDs = new DataSet();
            ReplyMessage = true;
            ClinetinSameBr = true;

            List<ListContainer> LstCont = new List<ListContainer>();
            lookupDs = new dalPaymentRequest(CurrUserObj).GetAllRecord(tcClientcode);
            // The loop stops one short of Tables.Count, so the last table is never mapped. With
            // five tables, indexes 0 to 3 produce four ListContainer items.
            for (int i = 0; i < lookupDs.Tables.Count-1; i++)
            {
                // ClientStatus looks only at the first row of each table, so every table shares
                // the same mapper whatever its columns.
                Model.PayReqClientStatusCheck ob = ClientStatus(lookupDs.Tables[i]);
                LstCont.Add(new ListContainer() { ListItem = Compressor.ExeByte(ob) });
            }
            // Both flags start true and are cleared only when their table is empty. Tables[3] and
            // Tables[4] are read by fixed index, so the DataSet must hold at least five tables.
            if (lookupDs.Tables[3].Rows.Count == 0) ReplyMessage = false;
            if (lookupDs.Tables[4].Rows.Count == 0) ClinetinSameBr = false;
            return Compressor.Execute(LstCont);
        }

        /// <summary>
        /// Each field falls back to an empty string when its column is absent, which lets tables
        /// with different shapes use one mapper. FirstOrDefault returns null for a table with no
        /// rows, and the instance created first is then overwritten.
        /// </summary>
        private PayReqClientStatusCheck ClientStatus(DataTable dt)
        {
            PayReqClientStatusCheck NloAuditorenity = new PayReqClientStatusCheck();
            return NloAuditorenity = (from DataRow x in dt.Rows
                               select new PayReqClientStatusCheck()
                               {
                                   ClDetailActive = (dt.Columns.Contains("ClientActive")) ? bllBase.String(x["ClientActive"]) : "",
                                   AcctgencStatus = (dt.Columns.Contains("AccountDetailsStatus")) ? bllBase.String(x["AccountDetailsStatus"]) : "",
                                   DebarredUser18 = (dt.Columns.Contains("ClientDebarred")) ? bllBase.String(x["ClientDebarred"]) : "",
                                   AccountdetailsPan = (dt.Columns.Contains("AccountDetails_Pan")) ? bllBase.String(x["AccountDetails_Pan"]) : "",
                                   PayReqCSTATUS = (dt.Columns.Contains("Status")) ? bllBase.String(x["Status"]) : "",
                                   PayReqENTRYDONEAT = (dt.Columns.Contains("ENTRYDONEAT")) ? bllBase.String(x["ENTRYDONEAT"]) : "",
                               }).FirstOrDefault();
        }
        #endregion


        #region GetPaymentRelease
        /// <summary>
        /// This method for PaymentRelease purpose
        /// </summary>
        /// <param name="tcClientcode"></param>       
        /// <returns>collections</returns>
        public Model.clsZipFile GetPaymentrelease(string tcClientcode, string tcPannumber, string tcFormstatus)
        {
            // Tables[0] holds the client summary and Tables[1] holds the client's banks. Only the
            // first two tables are used.
            DataSet lookupDs = new dalPaymentRequest(CurrUserObj).GetPaymentrelease(tcClientcode, tcPannumber);

            List<ListContainer> LstCont = new List<ListContainer>();
            // The container items are built in a fixed order: client entity, bank list, then
            // previous payments.
            Model.PaymentRequestEntity ob = Client_N(lookupDs.Tables[0], tcPannumber);
            LstCont.Add(new ListContainer() { ListItem = Compressor.ExeByte(ob) });

            // ClientBank returns null, not an empty list, when the bank table has no rows.
            LstCont.Add(new ListContainer() { ListItem = Compressor.ExeByte(ClientBank(lookupDs.Tables[1])) });

            // Previous payments come from a separate DAL call that is filtered by form status.
            DataTable dt = new dalPaymentRequest(CurrUserObj).GetPreviousPayDetails(tcClientcode, tcFormstatus);
                    int count = dt.Rows.Count;
                    // The history is capped at ten rows through the Take count. For example, 25
                    // rows give a count of 10 and 4 rows give 4.
                    if (count > 10) count = 10;
            List<Model.PayReqCliBank> ob1 = GetGridLoadValue(dt, count, tcPannumber);
            LstCont.Add(new ListContainer() { ListItem = Compressor.ExeByte(ob1) });

            return Compressor.Execute(LstCont);
        }

        /// <summary>
        /// Maps every row of the bank table. It returns null for an empty table, so callers must
        /// allow for a null item.
        /// </summary>
        private List<PayClientBank> ClientBank(DataTable dt)
        {
            List<PayClientBank> LstClientNSE = new List<PayClientBank>();

            if (dt.Rows.Count == 0)
                return null;

            LstClientNSE = (from DataRow x in dt.Rows
                            select new PayClientBank()
                            {
                                ClientCode = bllBase.String(x["ClientCode"]),
                                BankCode = bllBase.String(x["BankCode"]),
                                BankName = bllBase.String(x["BankName"]),
                                PaymentMode = bllBase.String(x["PaymentMode"]),
                                BankAccountNumber = bllBase.String(x["BankAccountNumber"]),
                                IFSCCode = bllBase.String(x["IFSCCode"]),
                                BankAccNumberName = bllBase.String(x["BankAccountNumber"]) + " - " + bllBase.String(x["BankName"])
                            }).ToList();
            return LstClientNSE;
        }

        /// <summary>
        /// Maps only the first row. Token and the three balances drop to 0 when their columns are
        /// missing. PanNumber comes from the caller, not from the table, and an empty table yields
        /// null.
        /// </summary>
        private PaymentRequestEntity Client_N(DataTable dt, string PanNumber)
        {
            PaymentRequestEntity NloAuditorenity = new PaymentRequestEntity();

            if (dt.Rows.Count == 0)
                return null;

            return NloAuditorenity = (from DataRow x in dt.Rows
                               select new PaymentRequestEntity()
                               {
                                   Token = (dt.Columns.Contains("AuditorSeq")) ? bllBase.Int32(x["AuditorSeq"]) : 0,
                                   Clientcode = bllBase.String(x["ClientCode"]),
                                   ClientName = bllBase.String(x["ClientName"]),
                                   MaxPayout = (dt.Columns.Contains("NNSEEOD")) ? bllBase.Double(x["NNSEEOD"]) : 0.0,
                                   LedgerBal = (dt.Columns.Contains("NNSELOD")) ? bllBase.Double(x["NNSELOD"]) : 0.0,
                                   ClearBalance = (dt.Columns.Contains("NNSECLRBAL")) ? bllBase.Double(x["NNSECLRBAL"]) : 0.0,
                                   PanNumber = PanNumber,

                               }).FirstOrDefault();
        }
        #endregion


        #region Save Payment Release Details    
        ///<summary>
        /// This method for save data fore Payment Relaease 
        /// </summary>
        /// <param name="PayReq"></param>
        /// <returns>Count</returns>
        public string PaymentReq_Save(byte[] PayReq)
        {
            string tcErrorMsg = string.Empty, tcResult = string.Empty;
            // Rebuilds the entity from the caller's bytes. The `as` cast gives null when the
            // object is not a PaymentRequestEntity.
            Model.PaymentRequestEntity NloAuditor = Serialization.Server.Deserialize(PayReq) as Model.PaymentRequestEntity;
            tcResult = new dalPaymentRequest(CurrUserObj).PaymentRequest_Save(NloAuditor);
            // HasError inspects the DAL result string. On an error, the extracted message becomes
            // the exception text; otherwise the raw result string is returned to the caller.
            if (DAL.ErrorHelper.HasError(tcResult, out tcErrorMsg))
                throw new Exception(tcErrorMsg);
            return tcResult;
        }
        #endregion


        #region LoadGrid Payment Release Details      
        ///<summary>
        /// This method for load data fore LoadGrid Paymentrelaease 
        /// </summary>
        /// <param name="FrmDate,ToDate,PendingStatus,tcMainString,tnEntirerefno,tcReferencenumber"></param>
        /// <returns>List of GridLoadData</returns>

        public Model.clsZipFile getGridData(DateTime FrmDate, DateTime ToDate, string PendingStatus, string tcMainString, int tnEntirerefno, string tcReferencenumber)
        {
            DataTable OPController_Dt;
            int count;
            List<Model.PayReqCliBank> OPController = new List<Model.PayReqCliBank>();

            // The literal "No Data" skips the database altogether. An empty table goes to
            // GetGridLoadValue, which returns the single placeholder row.
            if (tcMainString == "No Data")
            {
                OPController_Dt = new DataTable();
                count = 0;
                OPController = GetGridLoadValue(OPController_Dt, count);
                return Compressor.Execute(OPController);
            }
            else
            {
                OPController_Dt = new dalPaymentRequest(CurrUserObj).GridLoad(FrmDate, ToDate, PendingStatus, tcMainString, tnEntirerefno, tcReferencenumber);
                OPController = new List<Model.PayReqCliBank>();
                count = 0;
                // A null table leaves the empty list, so the caller gets zero items. A non-null
                // empty table gives the one placeholder row instead.
                if (OPController_Dt != null)
                {
                    // Unlike GetPaymentrelease, no cap applies here, so every row returned by the
                    // search is mapped.
                    if (OPController_Dt.Rows.Count > 0)
                        count = OPController_Dt.Rows.Count;
                  
                    OPController = GetGridLoadValue(OPController_Dt, count);
                }
                return Compressor.Execute(OPController);
            }
        }

        /// <summary>
        /// For an empty table it returns one placeholder item with zero balance and null token and
        /// dates, so the result is never empty in that case. Otherwise it maps each row and keeps
        /// the first Count items. A Count of 0 with rows present would give an empty list.
        /// </summary>
        private List<Model.PayReqCliBank> GetGridLoadValue(DataTable dt, int Count, string PanNumber = "")
        {
            List<Model.PayReqCliBank> OPController = new List<Model.PayReqCliBank>();

            // These null values replace database zeros and DateTime.MinValue in the mapped rows,
            // so missing values reach the grid as null.
            int? Token = null;
            DateTime? minDateUllable = null;

            if (dt.Rows.Count == 0)
            {
                OPController.Add(new Model.PayReqCliBank()
                {
                    ClearBalance = 0,
                    Token = Token,
                    RequestedDate = minDateUllable,
                    ApprovedDate = minDateUllable,
                });
                return OPController;
            }

            OPController = (from DataRow row in dt.Rows
                               select new Model.PayReqCliBank()
                               {
                                   AcceptedMode = bllBase.String(row["ACCEPTEDMODE"]),
                                   Clientcode = bllBase.String(row["ClientCode"]),
                                   ClientName = bllBase.String(row["ClientName"]),
                                   FinYear = Convert.ToInt32(CurrUserObj.FinancialYear.Substring(0, 4)),
                                   ReceivedAmt = bllBase.Double(row["RECBAMT"]),
                                   Remark = bllBase.String(row["REMARK"]),
                                   RequestedDate = (bllBase.DateTime(row["DOREQ"]) == DateTime.MinValue) ? minDateUllable : bllBase.DateTime(row["DOREQ"]),
                                   Status = bllBase.String(row["STATUS"]),
                                   Token = (bllBase.Int32(row["TOKEN"]) == 0) ? Token : bllBase.Int32(row["TOKEN"]),
                                   UserID = bllBase.String(row["USERID"]),
                                   BankCode = bllBase.String(row["BCODE"]),
                                   BankName = bllBase.String(row["BankName"]),
                                   PaymentMode = bllBase.String(row["PAYMODE"]),
                                   BankAccountNumber = bllBase.String(row["BANKAC"]),
                                   IFSCCode = bllBase.String(row["IFSCCODE"]),
                                   PanNumber = PanNumber,
                                   VoucherNumber = bllBase.String(row["VNO"]),
                                   RealizationStatus = bllBase.String(row["REALISATION"]),
                                   Entrydoneat = bllBase.String(row["ENTRYDONEAT"]),
                                   AcceptedAmount = bllBase.Double(row["ACCEPTEDAMT"]),
                                   ApprovedBy = bllBase.String(row["APPROVEDBY"]),
                                   ApprovedDate = (bllBase.DateTime(row["APPROVEDON"]) != DateTime.MinValue) ? bllBase.DateTime(row["APPROVEDON"]) : minDateUllable,

                                   BranchCode = bllBase.String(row["BranchCode"]),
                               }).Take(Count).ToList();

            return OPController;
        }
        #endregion

        #region UpdateQuery Payment Release Details
        ///<summary>
        /// This method for load data fore UpdateQuery For Paymentrelaease 
        /// </summary>
        /// <param name="tcClientCode"></param>
        /// <returns>List of UpdateQuery</returns>
        public Model.clsZipFile UpdateQuery(string tcClientCode)
        {
            // Maps only the first row of the client's update query into a single entity. When
            // there are no rows, null is what gets compressed.
            DataTable dt = new dalPaymentRequest(CurrUserObj).UpdateQuery(tcClientCode);
            Model.PayReqCliBank ob = GetUpdate(dt);
            return Compressor.Execute(ob);
        }
        /// <summary>
        /// Unlike GetGridLoadValue, this keeps a zero Token and DateTime.MinValue as they are
        /// rather than turning them into null. AcceptedMode is read from PAYMODE while PaymentMode
        /// comes from PAYMODENSE.
        /// </summary>
        private Model.PayReqCliBank GetUpdate(DataTable dt)
        {
            Model.PayReqCliBank NloAuditorenity = new Model.PayReqCliBank();
            if (dt.Rows.Count == 0)
                return null;

            return NloAuditorenity = (from DataRow x in dt.Rows
                               select new Model.PayReqCliBank()
                               {
                                   AcceptedMode = bllBase.String(x["PAYMODE"]),
                                   Clientcode = bllBase.String(x["ClientCode"]),
                                   ClientName = bllBase.String(x["ClientName"]),
                                   FinYear = Convert.ToInt32(CurrUserObj.FinancialYear.Substring(0, 4)),
                                   ReceivedAmt = bllBase.Double(x["RECBAMT"]),
                                   Remark = bllBase.String(x["REMARK"]),
                                   RequestedDate = bllBase.DateTime(x["DOREQ"]),
                                   Status = bllBase.String(x["STATUS"]),
                                   Token = bllBase.Int32(x["TOKEN"]),
                                   UserID = bllBase.String(x["USERID"]),
                                   BankCode = bllBase.String(x["BCODE"]),
                                   PaymentMode = bllBase.String(x["PAYMODENSE"]),
                                   BankAccountNumber = bllBase.String(x["BANKAC"]),
                                   IFSCCode = bllBase.String(x["IFSCCODE"])
                               }).FirstOrDefault();
        }
        #endregion    
    }
}
