/*
 * Handles a client's delivery requests. It fetches the holdings a request can draw on, reads the
 * three address fields the code treats as PAN details, reads the client's DP accounts, and saves a
 * batch of request rows inside one database transaction. Each instance keeps the current user and
 * one Ldclass object, and the constructor opens a connection on Ldclass through
 * DBConnection.Initconnection. The three read methods close that connection with DBConnection.Kill
 * in their finally blocks. The reads through the Enterprise Library Database object build SQL text
 * with single quotes doubled, while the save uses the stored procedure proc_deliveryrequestentry
 * with bound parameters.
 */
#region using namespace

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Velmera;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Msg = DAL.DALException;
using Oracle.ManagedDataAccess.Client;
#endregion

namespace DAL
{
    public class dalDeliveryRequest
    {
        #region global variables

        /// <summary>
        /// Enterprise Library database handle, assigned from DBHelper.GetDatabase at the start of
        /// each method that queries through it rather than in the constructor.
        /// </summary>
        Database db;
        private Model.modUser currUser;
        /// <summary>
        /// Created once per instance and passed to the connection helpers and to Stockrelease;
        /// after those calls its gcErrormessage is tested with ErrorHelper.HasError to detect a
        /// failure.
        /// </summary>
        private Velmera.ldclasslibrary Ldclass = null;

        #endregion

        #region constructor

        public dalDeliveryRequest(Model.modUser currUser)
        {
            _CurrentUser = currUser;
            Ldclass = new Velmera.ldclasslibrary();
            // Opens the connection for this user on Ldclass with true as the third argument; the
            // returned message is kept in a local and not checked here.
            String errorMsg = DBConnection.Initconnection(_CurrentUser, Ldclass, true);

        }

        private Model.modUser _CurrentUser
        {
            get { return currUser; }
            set { currUser = value; }
        }


        #endregion
        #region public methods

        /// <summary>
        /// method to get delivery list
        /// </summary>
        /// <param name="ClientCode"></param>
        /// <returns></returns>
        public DataSet getDeliveryRequest(string ClientCode, DateTime transactiondate, string PanNumber ,int tnEntirerefno,string tcReferencenumber)
        {
            DataSet dt = null;
            try
            {
                dalvezo.rel Savedeliveryreq = new dalvezo.rel();
                // When a PAN number is supplied, the connection on Ldclass is initialised again
                // with false as the third argument before Stockrelease runs; with a blank or null
                // PAN the constructor's connection is used as it is.
                if (!string.IsNullOrWhiteSpace(PanNumber))
                {
                    String errorMsg = DBConnection.Initconnection(_CurrentUser, Ldclass, false);
                }

                // Stockrelease receives the date, client code, Ldclass, the constant 1 and the two
                // reference arguments, and its DataSet is returned to the caller unchanged.
                dt = Savedeliveryreq.Stockrelease(transactiondate, ClientCode, Ldclass, 1, tnEntirerefno,tcReferencenumber);
                string havingstring = "get Delivery Client";
                int moduleid = 3;
                new dalLDClassLibrary(_CurrentUser).OptionHistory("DeliveryRequest", havingstring, moduleid);
                // The error text on Ldclass is checked only after the history entry is written, so
                // an entry is recorded even when Stockrelease reported an error without throwing.
                if (ErrorHelper.HasError(Ldclass.gcErrormessage))
                    Msg.SendException("Error in getting delivery details", Ldclass.gcErrormessage);
            }
            catch (Exception ex)
            {
                // Any exception from the block above is handed to Msg.SendException together with
                // its message.
                Msg.SendException(ex, ex.Message);
            }
            finally
            {
                // Closes the Ldclass connection whether the fetch succeeded or failed.
                DBConnection.Kill(Ldclass);
            }

            return dt;
        }

        /// <summary>
        /// method to get pan number
        /// </summary>
        /// <param name="tcClientcode"></param>
        /// <returns></returns>
        public string getPanNumber(string tcClientcode)
        {
            DataSet Result = null;
            StringBuilder query = new StringBuilder();
            string PanNumber = string.Empty;
            System.Data.Common.DbCommand DBCursor = null;

            try
            {
                //connect to database
                db = DBHelper.GetDatabase(_CurrentUser);

                // Reads the active address row of type 4 for a client of type 1 in the current
                // user's firm. Quotes in the firm number and client code are doubled so they stay
                // inside the SQL literals, and a null value becomes an empty string.
                query.Append("SELECT ad.address1, ad.address4, ad.address5 ");
                query.Append("FROM   dmat_mst_taddress ad ");
                query.Append(String.Format("WHERE  ad.firmnumber = '{0}' ", (_CurrentUser.FirmNumber ?? string.Empty).Replace("'", "''")));
                query.Append(String.Format("AND    ad.clientcode = '{0}' ", (tcClientcode ?? string.Empty).Replace("'", "''")));
                query.Append("AND    ad.clienttype = 1 ");
                query.Append("AND    ad.addresstype = 4 ");
                query.Append("AND    ad.activeflag = 0 ");

                //execute query
                string cSqlcommand = Convert.ToString(query);
                DBCursor = db.GetSqlStringCommand(Convert.ToString(query));
                Result = db.ExecuteDataSet(DBCursor);
                string havingstring = "get Pan number";
                int moduleid = 3;
                new dalLDClassLibrary(_CurrentUser).OptionHistory("DeliveryRequest", havingstring, moduleid);
                // Only the first row is used: address1, address4 and address5 are each trimmed and
                // joined with semicolons, so "ABC ", " 12" and "" give "ABC;12;". When no row
                // matches, the user is asked to update the client master and PanNumber keeps its
                // empty initial value.
                if (Result != null && Result.Tables[0].Rows.Count > 0)
                    PanNumber = Result.Tables[0].Rows[0]["address1"].ToString().Trim() + ";" +
                    Result.Tables[0].Rows[0]["address4"].ToString().Trim() + ";" +
                    Result.Tables[0].Rows[0]["address5"].ToString().Trim();
                else
                    Msg.SendMessage("Client PAN details not found. Please update client pan details in client master before sending request");

            }
            catch (OracleException ox)
            {
                // Only OracleException is caught here; any other exception leaves the method after
                // the finally block runs.
                Msg.SendException(ox, ox.Message);
            }
            finally
            {
                DBCursor.Dispose();
                DBConnection.Kill(Ldclass);
            }

            return PanNumber;
        }

        /// <summary>
        /// function for delivery request
        /// </summary>
        /// <param name="deliveryList"></param>
        /// <param name="deliveryRequest"></param>
        /// <returns></returns>
        public string InsertUpdateDeliveryRequest(List<DeliveryRequestEntity> deliveryList, Model.DeliveryRequestEntity deliveryRequest)
        {
            // Ends as an empty string when every row was saved and the batch committed, or holds
            // an exception message when the batch was rolled back.
            string result = string.Empty;
            try
            {
                //connect to database
                db = DBHelper.GetDatabase(_CurrentUser);
                // All rows share one connection and one transaction, so the batch is committed or
                // rolled back as a whole.
                using (System.Data.Common.DbConnection con = db.CreateConnection())
                {
                    con.Open();
                    System.Data.Common.DbTransaction tran = con.BeginTransaction();
                    try
                    {
                        foreach (DeliveryRequestEntity drlist in deliveryList)
                        {
                            // CombineDP must hold at least two semicolon-separated parts:
                            // "B01;12345" gives bank code "B01" and account number "12345". With
                            // fewer parts the index 1 access throws, and the catch below rolls
                            // back the whole batch.
                            string[] tdClientDetail = drlist.CombineDP.Split(';');
                            // Only the text before the first "@" of the user's sender address is
                            // sent as tcEmail.
                            string[] splitHeader = _CurrentUser.FromEmailAddress.Split('@');

                            System.Data.Common.DbCommand cmd = db.GetStoredProcCommand("proc_deliveryrequestentry");

                            db.AddInParameter(cmd, "tcfirmnumber", DbType.AnsiString, _CurrentUser.FirmNumber);
                            db.AddInParameter(cmd, "tcfinyear", DbType.AnsiString, _CurrentUser.FinancialYear);

                            db.AddInParameter(cmd, "tcTokenNo", DbType.Int32, drlist.TokenNo);
                            // The date is sent as text in dd-MMM-yyyy form rather than as a date
                            // value, and the month abbreviation follows the current culture.
                            db.AddInParameter(cmd, "tnTransactiondate", DbType.AnsiString, deliveryRequest.TransactionDate.ToString("dd-MMM-yyyy"));
                            db.AddInParameter(cmd, "tcClientcode", DbType.AnsiString, deliveryRequest.ClientCode);
                            db.AddInParameter(cmd, "tcScripcode", DbType.AnsiString, drlist.ScripCode);
                            // tnCurdelyqty is always 0, while tnCurrdelyratio carries the row's
                            // AvailableQty.
                            db.AddInParameter(cmd, "tnCurdelyqty", DbType.Int32, 0);
                            db.AddInParameter(cmd, "tnCurrdelyratio", DbType.Int32, drlist.AvailableQty);
                            db.AddInParameter(cmd, "tnRequestqty", DbType.Double, drlist.RequestQty);
                            db.AddInParameter(cmd, "tnMarketRate", DbType.Double, drlist.MarketRate);

                            db.AddInParameter(cmd, "tcDPCode", DbType.AnsiString, drlist.dpcode);
                            db.AddInParameter(cmd, "tcDPID", DbType.AnsiString, drlist.dpid);
                            db.AddInParameter(cmd, "tcClientBankCode", DbType.AnsiString, tdClientDetail[0]);
                            db.AddInParameter(cmd, "tcClientAccNo", DbType.AnsiString, tdClientDetail[1]);

                            // User "0" and group "DALVEZO" are fixed values for every row.
                            db.AddInParameter(cmd, "tcUser", DbType.AnsiString, "0");
                            db.AddInParameter(cmd, "tcEmail", DbType.AnsiString, splitHeader[0]);
                            db.AddInParameter(cmd, "tcGroup", DbType.AnsiString, "DALVEZO");
                            db.AddInParameter(cmd, "tcRemark", DbType.AnsiString, drlist.Remark);

                            // Status is upper-cased before it is sent; a null Status throws and
                            // the batch is rolled back.
                            db.AddInParameter(cmd, "tcStatus", DbType.AnsiString, drlist.Status.ToUpper());
                            // tnIgnoreDate is 0 only when ActiveFlag equals "Ignore" exactly
                            // (case-sensitive), and 1 for any other value, including null.
                            db.AddInParameter(cmd, "tnIgnoreDate", DbType.Int16, drlist.ActiveFlag == "Ignore" ? 0 : 1);
                            db.AddOutParameter(cmd, "tcNewEntryNo", DbType.AnsiString, 50);

                            int iResult = db.ExecuteNonQuery(cmd, tran);
                            result = Convert.ToString(db.GetParameterValue(cmd, "tcNewEntryNo"));
                            // The procedure signals success by returning a new entry number that
                            // starts with "C". Any other value rolls the transaction back, closes
                            // the connection and reports the save error through Msg.SendMessage.
                            if (!result.StartsWith("C"))
                            {
                                tran.Rollback();
                                con.Close();
                                Msg.SendMessage("Error saving data.Please Inform Admin");
                            }
                            else
                            {
                                // Entry numbers are not passed back; result is cleared so that an
                                // empty string means the row was saved.
                                result = "";
                            }
                        }
                        // Commit runs once after the loop, so rows saved earlier stay uncommitted
                        // until every row has been processed.
                        tran.Commit();
                        string havingstring = "Insert Delivery Request";
                        int moduleid = 3;
                        new dalLDClassLibrary(_CurrentUser).OptionHistory("DeliveryRequest", havingstring, moduleid);

                    }
                    catch (Exception vEx)
                    {
                        // Any exception in the loop or the commit rolls the batch back, and its
                        // message becomes the return value instead of being raised.
                        tran.Rollback();
                        result = vEx.Message.ToString();
                    }
                    finally
                    {
                        con.Close();
                    }
                }
                return result;
            }
            catch (Exception vEx)
            {
                // Reached for failures outside the transaction block, such as getting the database
                // or opening the connection.
                Msg.SendException(vEx, vEx.Message);
            }
            return result;

        }
        /// <summary>
        /// method to fetch DP code
        /// </summary>
        /// <returns></returns>
        public DataTable getDPCodes(string ClientCode)
        {
            DataSet Result = null;
            StringBuilder query = new StringBuilder();
            try
            {
                //connect to database
                db = DBHelper.GetDatabase(_CurrentUser);
                //query string

                query.AppendLine(@"SELECT db.dpid dp_code, 
       db.clientacno acc_no 
FROM   dmat_mst_tdp ds 
       INNER JOIN dmat_mst_tbanks db ON db.dpid = ds.dpid 
WHERE  db.activeflag = 0 
AND    ds.activeflag = 0 ");

                // Selects dp_code and acc_no pairs from the client's active bank rows in the
                // current firm whose DP record is also active. Quotes in both values are doubled.
                query.AppendLine(String.Format(@"AND    db.firmnumber = '{0}' 
AND    db.clientcode = '{1}' ", (_CurrentUser.FirmNumber ?? string.Empty).Replace("'", "''"), (ClientCode ?? string.Empty).Replace("'", "''")));


                //execute query
                string cSqlcommand = Convert.ToString(query);

                System.Data.Common.DbCommand DBCursor = db.GetSqlStringCommand(Convert.ToString(query));
                Result = db.ExecuteDataSet(DBCursor);
                DBCursor.Dispose();
            }

            catch (OracleException ox)
            {
                Msg.SendException(ox, ox.Message);
            }

            finally
            {
                // Closes the Ldclass connection even though this query ran through db.
                DBConnection.Kill(Ldclass);
            }

            // The caller receives only the first table of the result.
            return Result.Tables[0];
        }
    }

    #endregion
}
