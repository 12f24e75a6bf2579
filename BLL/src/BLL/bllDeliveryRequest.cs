/*
 * Builds the delivery-request screens' data: branch lists, client lookups, a client's DP codes and
 * the request grid itself. Each public method queries through a DAL object, maps the resulting
 * DataTable or DataSet rows into model entities with the private Fill helpers, and returns them
 * packed by Compressor. Free-text arguments are quote-doubled by EscapeSql before they are
 * concatenated into SQL filter fragments. Saving goes the other way: InsertUpdateDeliveryRequest
 * passes entities straight to the DAL and turns a non-"0" error code into an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Sql;

using DAL;
using Model;

namespace BLL
{
    public class bllDeliveryRequest
    {

        /// <summary>
        /// The current user, handed to every DAL object the class creates; FirmNumber and
        /// FinancialYear are also read from it to build queries.
        /// </summary>
        private modUser CurrUserObj;

        public bllDeliveryRequest(modUser currUserObj)
        {

            this.CurrUserObj = currUserObj;

        }

        public clsZipFile getBranchList()
        {

            dalLDClassLibrary dalObj = new dalLDClassLibrary(CurrUserObj);
            // The fixed arguments, including the "--ALL--" filter, go straight to the DAL; the
            // resulting rows are mapped by bllCommon.FillGetBranchMasterSC and then compressed.
            System.Data.DataTable dtTable = dalObj.GetBranchMaster(1, 0, string.Empty, string.Empty, string.Empty,"--ALL--");
            List<GetBranchMaster> lstObj = bllCommon.FillGetBranchMasterSC(dtTable);

            return Compressor.Execute<List<GetBranchMaster>>(lstObj);
        }

        /// <param name="BranchCode"></param>
        public clsZipFile getClientList(string ClientName, string BranchCode)
        {
            System.Data.DataTable dtRAW = null;
            dalLDClassLibrary dalObj = new dalLDClassLibrary(CurrUserObj);

            // Picks one of four filters from which arguments are blank. Neither set means no
            // filter. BranchCode alone gives an exact branchstatus match. ClientName alone gives
            // an exact ucc match on the upper-cased name. With both set, BranchCode is ignored and
            // the name is matched as a substring of the trimmed short name plus name1, so "ram"
            // becomes like '%RAM%'.
            if (string.IsNullOrWhiteSpace(BranchCode) && string.IsNullOrWhiteSpace(ClientName))
                dtRAW = dalObj.getClientList(1, string.Empty, string.Empty);

            else if (!string.IsNullOrWhiteSpace(BranchCode) && string.IsNullOrWhiteSpace(ClientName))
               
                dtRAW = dalObj.getClientList(1, string.Empty, " and branchstatus='" + EscapeSql(BranchCode) + "'");

            else if (string.IsNullOrWhiteSpace(BranchCode) && !string.IsNullOrWhiteSpace(ClientName))
                dtRAW = dalObj.getClientList(1, string.Empty, " and ucc = '" + EscapeSql(ClientName.ToUpperInvariant()) + "'");
            else
               dtRAW = dalObj.getClientList(1, string.Empty, " and  LTRIM(RTRIM(cd_short_name)) + ' '+ LTRIM(RTRIM(cm_name1)) like '%"+EscapeSql(ClientName.ToUpperInvariant())+"%'");


            // An empty result is reported through DALException.SendMessage before mapping.
            if (dtRAW == null || dtRAW.Rows.Count ==0)
            {
                DAL.DALException.SendMessage("No Recod Found");
            }

            List<ClientListEntity> lstObj = FillClients(dtRAW);

            return Compressor.Execute<List<ClientListEntity>>(lstObj);

        }

        /// <summary>
        /// Runs up to four lookups in order and returns the first value that passes its check, or
        /// an empty string if none does.
        /// </summary>
        private string GetTransDateCheck()
        {
            System.Data.DataTable dtTable = new dalLDClassLibrary(CurrUserObj).LD_DataTable("" + CurrUserObj.FirmNumber + "");

            // A row from the firm-number query leads to a second query, whose first cell is
            // returned if it has any rows.
            if (dtTable != null && dtTable.Rows.Count > 0)
            {
                dtTable = new dalLDClassLibrary(CurrUserObj).LD_DataTable("");
                if (dtTable != null && dtTable.Rows.Count > 0)
                    return Convert.ToString(dtTable.Rows[0][0]);
            }

            dtTable = new dalLDClassLibrary(CurrUserObj).LD_DataTable(string.Format("", CurrUserObj.FirmNumber, CurrUserObj.FinancialYear));

            // Needs at least two rows and a non-blank first date. When row 1's date is later than
            // row 0's, the third column of row 1 is returned.
            if (dtTable != null && dtTable.Rows.Count > 1 && !string.IsNullOrWhiteSpace(Convert.ToString(dtTable.Rows[0][0])))
            {
                if (Convert.ToDateTime(dtTable.Rows[1][0]) > Convert.ToDateTime(dtTable.Rows[0][0]))
                    return Convert.ToString(dtTable.Rows[1][2]);
            }

            dtTable = new dalLDClassLibrary(CurrUserObj).LD_DataTable("");

            if (dtTable != null && dtTable.Rows.Count > 0)
            {
                // The first cell is returned only when it differs from today's date as formatted
                // by this call.
                if (Convert.ToString(dtTable.Rows[0][0]) != DateTime.Today.ToString(""))
                    return Convert.ToString(dtTable.Rows[0][0]);
            }

            return "";
        }

        /// <param name="ClientCode"></param>
        public clsZipFile getClient(string ClientCode, string BranchCode, string Option, out string ClientExistMessage, out string TransDateCheck)
        {
           

            System.Data.DataTable dtRAW = null;
            ClientExistMessage = string.Empty;
            // Computed before the client lookup, so the out value is set even when no client is
            // found.
            TransDateCheck = GetTransDateCheck();
            string PanNumber;
            dalLDClassLibrary dalObj = new dalLDClassLibrary(CurrUserObj);

            // A blank BranchCode matches ClientCode against the first character of entityid. A
            // blank ClientCode filters by branch only. With both given, a formatted filter built
            // from the escaped client code is used.
            if (string.IsNullOrWhiteSpace(BranchCode))
                dtRAW = dalObj.getClientList(1, string.Empty, " and LEFT(entityid,1) = '" + EscapeSql(ClientCode) + "' ");
            else if (string.IsNullOrWhiteSpace(ClientCode))
                dtRAW = dalObj.getClientList(1, string.Empty, " and branchstatus='" + EscapeSql(BranchCode) + "'");
            else
                dtRAW = dalObj.getClientList(1, string.Empty, string.Format("", EscapeSql(ClientCode)));

            if (dtRAW == null || dtRAW.Rows.Count == 0)
            {
                // Option must not be null here. For the one Option value checked, a missing client
                // is not treated as an error: the PAN number fetched for ClientCode is appended to
                // ClientExistMessage instead.
                if (Option.Equals(""))
                {
                    ClientExistMessage = "";
                    dalDeliveryRequest dalDeliveryObj = new dalDeliveryRequest(CurrUserObj);
                    PanNumber = dalDeliveryObj.getPanNumber(ClientCode);
                    ClientExistMessage = ClientExistMessage + "" + PanNumber;
                }
                else
                {
                    DAL.DALException.SendMessage("No Recod Found");
                }
            }

            List<ClientListEntity> lstObj = FillClients(dtRAW);
            if (lstObj != null && lstObj.Count >0)
            {
                return Compressor.Execute<List<ClientListEntity>>(lstObj);
            }

            return Compressor.Execute<List<ClientListEntity>>(lstObj);

        }

        public clsZipFile getDPCodes(string ClientCode)
        {

            List<DPEntity> lstObj = null;
            dalDeliveryRequest dalObj = new dalDeliveryRequest(CurrUserObj);
            System.Data.DataTable dtTable = dalObj.getDPCodes(ClientCode);

            // Null and empty tables both take the else branch, leaving lstObj null, and that null
            // is what gets compressed.
            if (!((dtTable==null)? true: dtTable.Rows.Count==0) )
                lstObj = FillDPCodes(dtTable);
            else
                 DAL.DALException.SendMessage("No Recod Found");
                

            return Compressor.Execute<List<DPEntity>>(lstObj);
        }

        public clsZipFile getDeliveryRequest(string ClientCode, DateTime transactiondate, String PanNumber, int tnEntirerefno, string tcReferencenumber)
        {
            string strQuery = "";
            // The pre-check query embeds the firm number and the escaped client code. The three
            // tests below each inspect a different column of its first row and raise a message
            // through DALException.SendMessage.
            strQuery = strQuery + "" + CurrUserObj.FirmNumber + "" + EscapeSql(ClientCode) + "";
            strQuery += "";
            strQuery += "";

            System.Data.DataTable dtCheck = new dalLDClassLibrary(CurrUserObj).LD_DataTable(strQuery);

            if (dtCheck != null && dtCheck.Rows.Count > 0 && dtCheck.Rows[0][0].ToString().Trim().ToUpper().Contains(""))
                DAL.DALException.SendMessage("");

            // A "Y" in the second column of the first row raises a message before any request data
            // is loaded.
            if (dtCheck != null && dtCheck.Rows.Count > 0 && dtCheck.Rows[0][1].ToString() == "Y")
                DAL.DALException.SendMessage("");

            if (dtCheck != null && dtCheck.Rows.Count > 0 && dtCheck.Rows[0][2].ToString().Trim() == "")
                DAL.DALException.SendMessage("");

            dalDeliveryRequest dalObj = new dalDeliveryRequest(CurrUserObj);
            DataSet ds = dalObj.getDeliveryRequest(ClientCode, transactiondate, PanNumber, tnEntirerefno, tcReferencenumber);
            // Every call writes the fetched DataSet, with its schema, to a new GUID-named XML file
            // in the download folder.
            ds.WriteXml(bllBase.getDownloadPath() + @"getDeliveryRequest" + Guid.NewGuid().ToString() + ".xml", XmlWriteMode.WriteSchema); 

            // When Request.txt exists in the download folder, its XML content replaces the data
            // just fetched from the database.
            if(System.IO.File.Exists(bllBase.getDownloadPath()  + @"Request.txt") )
            {
                ds = new DataSet();
                ds.ReadXml(bllBase.getDownloadPath() + @"Request.txt");
            }

            
            if (ds != null)
            {
                // The DataSet is expected to carry "Table" with the request rows and "Table1" with
                // the margin formula rows.
                List<DeliveryRequestEntity> lstObj = FillDeliveryRequest(ds.Tables["Table"]);
                List<DeliveryRequestFormula> lstFormulas = FillDeliveryRequestFormula(ds.Tables["Table1"]);
                if (lstObj == null)
                    DAL.DALException.SendMessage("No Recod Found");
                         

                //Fetch DP Codes from DB.
                List<DPEntity> lstDPObj = null;
                System.Data.DataTable dt = dalObj.getDPCodes(ClientCode);

                if (dt == null || dt.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Recod Found");
                else
                    lstDPObj = FillDPCodes(dt);


                string CLDPID = string.Empty;
               

                if (lstDPObj.Where(x => x.IsDefault).ToList().Count > 0)
                    CLDPID = lstDPObj.Where(x => x.IsDefault).SingleOrDefault().CLDPID;
                else
                    CLDPID = lstDPObj[0].CLDPID;


                // The three byte arrays are packed in a fixed order (request rows, formulas, DP
                // codes), and the caller unpacks them by that position.
                List<ListContainer> lstContainer = Compressor.AddCollection(Compressor.ExeByte<List<DeliveryRequestEntity>>(lstObj), Compressor.ExeByte<List<DeliveryRequestFormula>>(lstFormulas), Compressor.ExeByte<List<DPEntity>>(lstDPObj));





                return Compressor.Execute<List<ListContainer>>(lstContainer);
            }
            else
            {
                DAL.DALException.SendMessage("No Recod Found");
                return null;
            }
        }

        public string InsertUpdateDeliveryRequest(List<DeliveryRequestEntity> deliveryList, DeliveryRequestEntity deliveryRequest)
        {


            string ErrCode = string.Empty;
            string ErrorMessage = string.Empty;


            dalDeliveryRequest dalObj = new dalDeliveryRequest(CurrUserObj);
            ErrCode = dalObj.InsertUpdateDeliveryRequest(deliveryList, deliveryRequest);

            //If a non zero value then Check for error
            if(ErrCode != "0")
            {
                if (DAL.ErrorHelper.HasError(ErrCode, out ErrorMessage))
                    throw new Exception(ErrorMessage);
            }

          



            return ErrCode;
        }

        private List<DeliveryRequestFormula> FillDeliveryRequestFormula(System.Data.DataTable DT)
        {
            List<DeliveryRequestFormula> lstSegOut = null;

            // Callers get null, not an empty list, for a table with no rows. DT itself must not be
            // null.
            if (DT.Rows.Count == 0)
                return null;


            // Maps each row by column name, so every listed column must exist in the table.
            // Numeric values are converted through bllBase.Double.
            lstSegOut = DT.Rows
                           .Cast<System.Data.DataRow>()
                           .Select(DR => new DeliveryRequestFormula()
                           {
                               CCLIENTCODE = bllBase.String(DR["cclientcode"]),
                               NFINANCEAMOUNT = bllBase.Double(DR["nfinanceamount"]),
                               NADDDEBIT = bllBase.Double(DR["naddebit"]),
                               NNETMARGIN = bllBase.Double(DR["nnetmargin"]),
                               NOVERALLPOSITION = bllBase.Double(DR["noverallposition"]),
                               NREDOVERALL = bllBase.Double(DR["nredoverall"]),
                               NAVLBAL = bllBase.Double(DR["navlbal"]),
                               NMARGINPERCENTAGE = bllBase.Double( DR["nMarginPercentage"])
                           }).ToList();



            return lstSegOut;
        }

        private List<DeliveryRequestEntity> FillDeliveryRequest(DataTable DT)
        {
            List<DeliveryRequestEntity> lstSegOut = null;

            if (DT.Rows.Count == 0)
                return null;

            // One entity per row. NewMarketValue is derived rather than read: RequestQty 10 at
            // MarketRate 125.5 gives 1255. CombineDP joins the trimmed CLDPCode and CLDPID, so "AB
            // " and " 123" become "AB123".
            lstSegOut = DT.Rows
                           .Cast<DataRow>()
                           .Select(DR => new DeliveryRequestEntity()
                           {
                               TokenNo = bllBase.Int32(DR["TokenNo"]),
                               ClientCode = bllBase.String(DR["ClientCode"]),
                               ScripCode = bllBase.String(DR["ScripCode"]),
                               ScripName = bllBase.String(DR["ScripName"]),
                               ActiveFlag = GetActiveFlag(bllBase.Int32(DR["ClCode"]), bllBase.String(DR["Status"])),
                               ProductCode = bllBase.Int32(DR["ProductCode"]),
                               AvailableQty = bllBase.Int32(DR["AvailableQty"]),
                               RequestQty = bllBase.Int32(DR["RequestQty"]),
                               MarketRate = bllBase.Double(DR["MarketRate"]),
                               NewMarketValue = bllBase.Int32(DR["RequestQty"]) * bllBase.Double(DR["MarketRate"]),
                               dpcode = bllBase.String(DR["dpcode"]),
                               dpid = bllBase.String(DR["dpid"]),
                               CLDPCode = bllBase.String(DR["CLDPCode"]),
                               CLDPID = bllBase.String(DR["CLDPID"]),
                               Remark = bllBase.String(DR["Remark"]),
                               CombineDP = String.Format("{0}{1}",DR["CLDPCode"].ToString().Trim(), DR["CLDPID"].ToString().Trim()),
                               Status = GetStatus(bllBase.String(DR["Status"]))
                           }).ToList();



            return lstSegOut;
        }

        private string GetStatus(string Status)
        {
            // A blank or whitespace status is shown as "PENDING"; any other value passes through
            // unchanged.
            return string.IsNullOrWhiteSpace(Status) ? "PENDING" : Status;
        }

        private string GetActiveFlag(int ClCode, string Status)
        {
            string ActiveFlag = "N";

            // A row is editable ("Y") only when its status is blank or exactly "PENDING" and
            // ClCode is 0. For example, status "PENDING" with ClCode 5 gives "N".
            if ((string.IsNullOrWhiteSpace(Status) || Status == "PENDING") && ClCode == 0)
                ActiveFlag = "Y";

            return ActiveFlag;
        }

        private List<ClientListEntity> FillClients(DataTable DT)
        {
            List<ClientListEntity> lstSegOut = null;

            if (DT.Rows.Count == 0)
                return null;

            // Used for both client-list and single-client results. InternalCode is filled only
            // when the table has a ScRipcode column and is empty otherwise.
            lstSegOut = DT.Rows
                           .Cast<DataRow>()
                           .Select(DR => new ClientListEntity()
                           {
                               ClientCode = bllBase.String(DR["oowncode"]),
                               ClientName = bllBase.String(DR["ClientName"]),
                               InternalCode = (DT.Columns.Contains("ScRipcode") ? bllBase.String(DR["ScRipcode"]) : string.Empty) // Return Empty,Only for DP's
                           }).ToList();



            return lstSegOut;
        }


        private List<DPEntity> FillDPCodes(DataTable DT)
        {

            List<DPEntity> lstSegOut = null;

            if (DT.Rows.Count == 0)
                return null;

            // CLDPID joins the trimmed dpcode and dpid. IsDefault is true only when IsDefaultDp is
            // exactly "Y".
            lstSegOut = DT.Rows
                           .Cast<DataRow>()
                           .Select(DR => new DPEntity()
                           {
                               oowncode = bllBase.String(DR["oowncode"]),
                               dpcode = bllBase.String(DR["dpcode"]),
                               dpid = bllBase.String(DR["dpid"]),
                               CLDPID = String.Format("{0}{1}",DR["dpcode"].ToString().Trim(), DR["dpid"].ToString().Trim())
                    ,
                               IsDefault = (Convert.ToString(DR["IsDefaultDp"])== "Y")? true:false,
                               IsPowerOfAttorney = (Convert.ToString(DR["IsPowerOfAttorney"]) == "Y")? false:true
                           }).ToList();



            return lstSegOut;
        }

        private static string EscapeSql(string Value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal, so
            // "O'Neil" becomes "O''Neil". Null is returned as null.
            return Value == null ? null : Value.Replace("'", "''");
        }

    }
}
