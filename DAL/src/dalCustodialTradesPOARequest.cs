/*
 * Data access for custodial trade POA instructions. It fetches company lists, builds offer-for-buy
 * or offer-for-sell instruction tables, saves the offer-for-buy result, exports offer-for-sell
 * data and adds, changes or removes single offer-for-sale rows. Most calls hand the work to a
 * poainstructions object along with the shared clsLDC library instance. They then read
 * clsLDC.gcErrormessage and throw it as an Exception when ErrorHelper.HasError reports a problem.
 * The offer-for-buy refresh first checks the database server clock against a configured cut-off.
 * Only setOfferForSaleRequest opens its own Oracle connection and transaction from the user's
 * credentials instead of using clsLDC.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using Genericfunctions = genericfunctions;
using Poatoobligation;
using Velmera;
using Oracle.ManagedDataAccess.Client;


namespace DAL
{
     public class dalCustodialTradesPOARequest
     {
         Microsoft.Practices.EnterpriseLibrary.Data.Database vdb;
         /// <summary>
         /// Holds the last error text read back from clsLDC, so each method checks it right after
         /// its own library call.
         /// </summary>
         string lcErrormessage;
         Model.modUser _CurrUserObj;
         /// <summary>
         /// Shared library instance whose connection (gcConn) and error text (gcErrormessage) are
         /// passed into each poainstructions call and read back afterwards.
         /// </summary>
         ldclasslibrary clsLDC = null;
         /// <summary>
         /// The user is stored first because both DBHelper.GetDatabase and
         /// DBConnection.Initconnection read CurrUserObj.
         /// </summary>
         public dalCustodialTradesPOARequest(Model.modUser vCurrUserObj)     
         {
             CurrUserObj = vCurrUserObj;
             vdb = DBHelper.GetDatabase(CurrUserObj);
             clsLDC = new ldclasslibrary();
             string retValue = DBConnection.Initconnection(CurrUserObj, clsLDC, true);
         }

         public Model.modUser CurrUserObj
         {
             get { return _CurrUserObj; }
             set { _CurrUserObj = value; }
         }

         /// <summary>
         /// Returns the company list for the given selection and search strings as of
         /// tdTransactiondate. Any error text left in clsLDC becomes an Exception rather than a
         /// returned table.
         /// </summary>
         public DataTable getCompanyList(int tnAngleselection, string tcMainstring, string tcSubstring, DateTime tdTransactiondate)
         {
             DataTable lcursor1 = new DataTable();
             poainstructions objPoaAutoMation = new poainstructions();
             lcursor1 = objPoaAutoMation.getCompanyListtable(tnAngleselection, 0, tcMainstring, tcSubstring, clsLDC, tdTransactiondate);
             lcErrormessage = clsLDC.gcErrormessage;
             if (ErrorHelper.HasError(lcErrormessage))
             {

                 throw new Exception(lcErrormessage);
             }
             return lcursor1 ;
         }

         

         /// <summary>
         /// The exact text "Offer For Buy" takes the buy path with the finance date. Every other
         /// option takes the sell path with vExchangeCode, whose default is a single space. Only
         /// the buy path is guarded by the cut-off, and only when a cut-off other than blank or
         /// "Nill" is given.
         /// </summary>
         public DataTable getCustodialTradesPOARequest(DateTime dPOADate, string cScripfilter, DateTime tdFinancedate, string cCutOffTime, string OptionName, string vExchangeCode = " ")
         {
           
             if (OptionName == "Offer For Buy" && !string.IsNullOrWhiteSpace(cCutOffTime) && cCutOffTime != "Nill")
             {
                 DateTime serverDateTime;
                 // The server time arrives as 12-hour text with AM/PM, for example "02:30:00 PM".
                 // Parsing it with the invariant culture and taking TimeOfDay gives 14:30:00,
                 // which can be compared with a 24-hour cut-off.
                 bool isServerTimeConverted = DateTime.TryParse(GetServerTime(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out serverDateTime);
                 TimeSpan heureservertime = serverDateTime.TimeOfDay;

                 TimeSpan cfgcutofftime;
                 // A cut-off of "14:00" parses to 14:00:00, so the example server time above is
                 // later and the refresh is refused. If parsing fails the cut-off stays at zero.
                 TimeSpan.TryParse(cCutOffTime,out cfgcutofftime);

                 if (heureservertime > cfgcutofftime)
                     throw new Exception("Can not refresh instruction for scrip" + cScripfilter + ". Cut off time is over.Please contact settlement");
             }

             // GetServerTime ends by passing clsLDC to DBConnection.Kill, so the connection is
             // reopened here when it reports Closed, before the instruction query runs.
             if (clsLDC.gcConn.State == ConnectionState.Closed)
             {
                 string retValue = DBConnection.Initconnection(CurrUserObj, clsLDC, true);
                
             }

             DataTable dtbl = new DataTable();
             poainstructions objPoaAutoMation = new poainstructions();
             if (OptionName == "Offer For Buy")
                 dtbl = objPoaAutoMation.Offerforbuymarketinstruction(dPOADate, cScripfilter, clsLDC, tdFinancedate);

             else
             {
                 //OfferForSell New
                 dtbl = objPoaAutoMation.Offerforsellmarketinstruction(dPOADate, cScripfilter, clsLDC, vExchangeCode);
             }

             lcErrormessage = clsLDC.gcErrormessage;
             if (ErrorHelper.HasError(lcErrormessage))
             {
                 throw new Exception(lcErrormessage);
             }
             return dtbl;
         }

         /// <summary>
         /// Reads the database server's clock rather than the local machine's, formatted as
         /// hh:mi:ss with AM/PM. Returns an empty string when no row comes back.
         /// </summary>
         public string GetServerTime()
         {
             DataTable _dt = new DataTable();
             string lcserverdatetime = string.Empty;
             StringBuilder sb = new StringBuilder();
             try
             {
                 sb.Append("select to_char(sysdate,'HH:MI:SS AM') from  all_tables where table_name='ALL_TABLES'");
                 
                 _dt = clsLDC.Ld_Datatable(sb.ToString());
                 lcErrormessage = clsLDC.gcErrormessage;
                 if (ErrorHelper.HasError(lcErrormessage))
                 {       
                     throw new Exception(lcErrormessage);
                 }

                 if (_dt != null && _dt.Rows.Count > 0)
                 {
                     lcserverdatetime = Convert.ToString(_dt.Rows[0][0]);

                 }
             }
             finally
             {
                 // The connection is handed to DBConnection.Kill whether the query succeeds or
                 // throws. This is why callers that keep using clsLDC check its state first.
                 DBConnection.Kill(clsLDC);
             }
             return lcserverdatetime;
         }
         
         /// <summary>
         /// Saves the offer-for-buy instructions from the XML file for the POA date. A success
         /// message is returned only when the library returns true and its message contains "OK";
         /// otherwise the result is an empty string. vError receives clsLDC's message, and an error
         /// message is thrown instead of returned.
         /// </summary>
         public string setCustodialTradesPOARequest(string tcPoaxmlfile, DateTime tdPoadate,bool IsNonPOA,out string vError)
         {
             
             poainstructions objPoaAutoMation = new poainstructions();
             string lcretValue=string.Empty;

             bool lcinsertstatus =  objPoaAutoMation.setOfferforbuyupdate(tcPoaxmlfile, clsLDC, tdPoadate, IsNonPOA);
             vError = clsLDC.gcErrormessage;

             if (ErrorHelper.HasError(vError))
             {
                 throw new Exception(vError);
             }

             if (lcinsertstatus && vError.Contains("OK"))
                 lcretValue = "Value Saved Successfully in Offer For Buy";

            return lcretValue;
         }


         /// <summary>
         /// Produces the offer-for-sell export for the date, scrip, exchange and operation under
         /// vFilePath. The library reports the output file name through vOutPutFile and the rows
         /// through the returned table.
         /// </summary>
         public DataTable OfferForSellExport(DateTime dPOADate, string cScripfilter, 
                                            string vExchangeCode, string vExchangeOperation,
                                            string vFilePath, out string vOutPutFile)
         {
             DataTable _dt = new DataTable();
             vOutPutFile = string.Empty;
             poainstructions objPoaAutoMation = new poainstructions();
             _dt = objPoaAutoMation.Offerforsellexport(dPOADate, cScripfilter, clsLDC, vExchangeCode, vExchangeOperation, vFilePath,out vOutPutFile);
             lcErrormessage = clsLDC.gcErrormessage;
             if (ErrorHelper.HasError(lcErrormessage))
                    throw new Exception(lcErrormessage);
          
             return _dt;
         }

         
        /// <summary>
        /// Applies one offer-for-sale change in its own transaction. IsDeletedRecord selects a
        /// DELETE; otherwise IsExitingRecord false selects an INSERT and true selects an UPDATE.
        /// Rows are keyed by firm, client, scrip, ISIN and POA date. On failure the transaction is
        /// rolled back and a new Exception carrying only the original message is thrown.
        /// </summary>
        public string setOfferForSaleRequest(DateTime vPOADate, string vExchangeCode, modCstdlTrdPOAReq vOfferForSaleData, out string vError)
        {
            string retValue = string.Empty;
            vError = string.Empty;

            // Uses the user's own data source, user name and password rather than the shared
            // clsLDC connection, so this write does not depend on the library's connection state.
            string connStr = @"Data Source=" + CurrUserObj.DataString + ";User Id=" + CurrUserObj.UserName + ";Password=" + CurrUserObj.Password + ";";
            OracleTransaction vTran = null;
            var sb = new StringBuilder();
            OracleConnection con = null;
            OracleCommand cmd = null;
            try
            {
                try
                {
                    con = new OracleConnection(connStr);
                    con.Open();
                    vTran = con.BeginTransaction();
                    cmd = con.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = vTran;
                    cmd.BindByName = true;

                    if (vOfferForSaleData != null)
                    {
                        // Delete Logic
                        if (vOfferForSaleData.IsDeletedRecord == true)
                        {
                            sb.Append(@"DELETE FROM TBL_POAOFRSEL ");
                            sb.AppendFormat(@" WHERE firmnumber = '{0}' AND clientcode = '{1}'", SqlText(CurrUserObj.FirmNumber), SqlText(vOfferForSaleData.cClientcode));
                            // Dates are written as dd/MM/yyyy text and read back with the matching
                            // to_date mask, so the stored value does not depend on the session's
                            // date format.
                            sb.AppendFormat(@" AND scripcode = '{0}' AND isin = '{1}' AND poafdate = to_date('{2}','dd/MM/yyyy')", SqlText(vOfferForSaleData.cScripcode), SqlText(vOfferForSaleData.cIsincode), vPOADate.ToString(@"dd/MM/yyyy"));
                        }
                        else
                        {
                            // Insert Logic
                            if (vOfferForSaleData.IsExitingRecord == false)
                            {
                                // The insert stores cCategory in minmarketrate and the exchange
                                // code in excode. Stock and price are written unquoted, as
                                // numbers.
                                sb.Append(@"INSERT INTO TBL_POAOFRSEL(firmnumber, clientcode, scripcode, isin, poafdate, minstock, minprice, minmarketrate, excode)");
                                sb.Append(@" VALUES ");
                                sb.AppendFormat(@"('{0}', '{1}', '{2}', '{3}', to_date('{4}','dd/MM/yyyy'), {5}, {6}, '{7}', '{8}')",
                                                SqlText(CurrUserObj.FirmNumber),
                                                SqlText(vOfferForSaleData.cClientcode),
                                                SqlText(vOfferForSaleData.cScripcode),
                                                SqlText(vOfferForSaleData.cIsincode),
                                                vPOADate.ToString(@"dd/MM/yyyy"),
                                                vOfferForSaleData.nStkpickup,
                                                vOfferForSaleData.nBidRate,
                                                SqlText(vOfferForSaleData.cCategory),
                                                SqlText(vExchangeCode));
                            }
                            // Update Logic
                            else
                            {
                                sb.Append(@"UPDATE TBL_POAOFRSEL ");
                                // Only stock and price change on update; category and exchange
                                // code keep the values they were inserted with.
                                sb.AppendFormat(@"SET minstock = {0}, minprice = {1}", vOfferForSaleData.nStkpickup, vOfferForSaleData.nBidRate);
                                sb.AppendFormat(@" WHERE firmnumber = '{0}' AND clientcode = '{1}'", SqlText(CurrUserObj.FirmNumber), SqlText(vOfferForSaleData.cClientcode));
                                sb.AppendFormat(@" AND scripcode = '{0}' AND isin = '{1}' AND poafdate = to_date('{2}','dd/MM/yyyy')", SqlText(vOfferForSaleData.cScripcode), SqlText(vOfferForSaleData.cIsincode), vPOADate.ToString(@"dd/MM/yyyy"));
                            }
                        }

                    }

                    cmd.CommandText = sb.ToString();
                    int numberOfRowsAffected = cmd.ExecuteNonQuery();
                    vTran.Commit();

                    // The message follows the same flag order as the statement choice above,
                    // giving for example "The Data Deleted Sucessfully. ".
                    var operationString = "Saved Successfully.";
                    if (vOfferForSaleData.IsDeletedRecord == true)
                        operationString = "Deleted Sucessfully.";
                    else if (vOfferForSaleData.IsExitingRecord == true)
                        operationString = "Updated Sucessfully.";

                    retValue = "The Data " + operationString + " ";
                }
                catch (Exception Exc)
                {
                    // vTran is still null when the failure happens before BeginTransaction, so
                    // rollback is attempted only once a transaction exists.
                    if (vTran != null)
                        vTran.Rollback();
                    retValue = Exc.Message;
                    throw new Exception(retValue);

                }
            }
            finally
            {
                // Command and connection are disposed on every path, including the rethrow above.
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                if (con != null)
                    con.Dispose();
            }
            return retValue;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// AB'C becomes AB''C. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Lists exchange codes and names from a firm-prefixed schema, so firm number 01 reads
        /// 01CSGDPSLIVE.POA_EXCHANGE.
        /// </summary>
        public DataTable GetExchangeList(string mFilterString, string vOptionType)
        { 
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            sb.Append(@"SELECT EXCODE, NAME FROM ");
            sb.AppendFormat("{0}CSGDPSLIVE.POA_EXCHANGE ", CurrUserObj.FirmNumber);
            dt = clsLDC.Ld_Datatable(sb.ToString());
            lcErrormessage = clsLDC.gcErrormessage;
                if (ErrorHelper.HasError(lcErrormessage))
                {
                    throw new Exception(lcErrormessage);
                }
                return dt;
        }

    }
}
