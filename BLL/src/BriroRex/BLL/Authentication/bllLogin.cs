/*
 * Handles the business side of login: it checks a remote service's reply before decrypting
 * credentials, builds the firm and menu data sent to the client after login, and forwards
 * quick-launch, connection-check and audit calls to the data layer. The constructor stores the
 * current user in a per-thread static field. The static methods getFirmList, getMenuList and
 * FillMenuList read that field, so a bllLogin must be built on the same thread before they run.
 * Decrypt calls ConnectionHttp, which builds its request URL through CallConnectionHttp and
 * GetCallConnectionHttpURL. The Fill* methods turn DataTable rows into model objects, which are
 * then serialized and, for the firm list, compressed.
 */
using FenraTo;
using Model;
using Model.Authentication;
using BriroRex.DAL.Authentication;
using Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using DAL;
using BLL;
using LDCrypto;

namespace BriroRex.BLL.Authentication
{
    public class bllLogin
    {
        /// <summary>
        /// Each thread has its own copy of this field. The constructor sets it for the calling
        /// thread and the static methods read it. On a thread where no bllLogin was constructed it
        /// stays null, so reading UserName from it throws NullReferenceException.
        /// </summary>
        [ThreadStatic]
        static modUser vModUser = null;

        /// <summary>
        /// Replaces the stored user for every later call on this thread, including static ones, not
        /// just for this instance.
        /// </summary>
        public bllLogin(modUser currentUser)
        {
            vModUser = currentUser;
        }

        /// <summary>
        /// Sends an HTTP GET to the address plus an encoded query, using the process's default
        /// credentials, and returns the whole response body. It returns an empty string when the
        /// URL comes back blank or when any step throws, so callers see failure only as an empty
        /// result.
        /// </summary>
        private string ConnectionHttp(string webrefaddress, string NewDomain, string UserName, string Password, string NewUserID)
        {
            try
            {
                LDException.WriteErrorLog("ConnectionHttp Call Service");
                LDException.WriteErrorLog("ConnectionHttp:URL:" + webrefaddress);
                string RakshakURL = CallConnectionHttp(webrefaddress, NewDomain, UserName, Password, NewUserID);
                // CallConnectionHttp returns empty if building the URL failed, so no request is
                // made.
                if (string.IsNullOrWhiteSpace(RakshakURL))
                {
                    return string.Empty;
                }
                WebRequest request = WebRequest.Create(RakshakURL);
                request.Credentials = CredentialCache.DefaultCredentials;
                // GetResponse throws WebException for non-success status codes, which the catch
                // below turns into an empty string.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                LDException.WriteErrorLog(response.StatusDescription);
                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();
                LDException.WriteErrorLog(responseFromServer);
                LDException.WriteErrorLog("ConnectionHttp End");
                return responseFromServer;
            }
            catch (Exception ex)
            {
                LDException.WriteErrorLog("ConnectionHttp:" + ex.Message);
                return string.Empty;
            }
        }


        /// <summary>
        /// Builds only the query part, starting with "?", so the base address passed on must not
        /// already contain a query. UserName, Password and NewUserID are URL-encoded but NewDomain
        /// is inserted as is. For example, a UserName of "a b" becomes "a+b".
        /// </summary>
        private string GetCallConnectionHttpURL(string NewDomain, string UserName, string Password, string NewUserID)
        {
            LDException.WriteErrorLog("GetCallConnectionHttpURL Call");
            string strRakshakURL = "?NewDomain={0}&UserName={1}&Passwroad={2}&NewUserID={3}";
            string URL = string.Format(strRakshakURL, NewDomain, WebUtility.UrlEncode(UserName), WebUtility.UrlEncode(Password), WebUtility.UrlEncode(NewUserID));  
            LDException.WriteErrorLog("GetCallConnectionHttpURL End");
            return URL;
        }


        /// <summary>
        /// Joins the base address and the query built from the credentials. Any exception gives an
        /// empty string, and ConnectionHttp treats that as "skip the request".
        /// </summary>
        private string CallConnectionHttp(string webrefaddress, string NewDomain, string UserName, string Password, string NewUserID)
        {
            LDException.WriteErrorLog("CallConnectionHttp call");
            try
            {
                string responseFromServer = webrefaddress + GetCallConnectionHttpURL(NewDomain, UserName, Password, NewUserID);
                LDException.WriteErrorLog("CallConnectionHttp:Decrypting Password,");
                return responseFromServer;
            }
            catch (Exception ex)
            {
                LDException.WriteErrorLog("CallConnectionHttp:" + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks the remote service's reply before trusting the credentials, then decrypts them.
        /// It fetches the reply, drops its first 44 characters and decrypts the rest with a key
        /// derived from the decrypted NewUserID. That result must match a fixed marker string,
        /// compared without regard to case. Only then are UserName and Password decrypted with the
        /// same key. They are stored on the thread's current user and returned through the out
        /// parameters. Reaching the end always returns true.
        /// </summary>
        public bool Decrypt(string UserName, string Password, string NewUserID, string URL, string Domain, out string NewUserName, out string NewPassword)
        {
            FenraTo.LDException.WriteErrorLog("Decrypt Call");
            //function to Decrypt Username and password
            BriroRex.DAL.Authentication.DALLogin vDALLogin = new BriroRex.DAL.Authentication.DALLogin(vModUser);
            string strNew = string.Empty;

            strNew = ConnectionHttp(URL, Domain, UserName, Password, NewUserID);
            FenraTo.LDException.WriteErrorLog("Decrypt:strRakshakXml," + strNew);
            // Only replies longer than 44 characters are trimmed. A 50-character reply keeps its
            // last 6 characters, while one of exactly 44 characters goes to the else branch and
            // stays as it is.
            if (!string.IsNullOrWhiteSpace(strNew) && strNew.Length > 44)
            {
                strNew = strNew.Substring(44);
                FenraTo.LDException.WriteErrorLog("final string to decrept:" + strNew);
            }
            else
            {
                FenraTo.LDException.WriteErrorLog("invalid string=str:" + strNew);
                // Reports access denied through the data layer's exception helper whenever the
                // reply is empty or too short.
                global::DAL.DALException.SendException("", "AccessDeniedNoRights");
            }
            string strUseObjectFlag = "KzA7Id4ssag";
            // Key is set on the EncryptDecrypt type itself, so the value is shared by every caller
            // of that type, not only this method.
            EncryptDecrypt.Key = "ENCRYPTION_KEY";
            string decrypNewUserID = EncryptDecrypt.UsernameDecrypt(NewUserID);
            FenraTo.LDException.WriteErrorLog("decrypted username for key:" + decrypNewUserID);
            // The key used for the later decryptions comes from the decrypted user ID, so a
            // different NewUserID gives a different key for the reply, UserName and Password.
            string Key = EncryptDecrypt.IntializeKey(decrypNewUserID);
            FenraTo.LDException.WriteErrorLog("decrypted key:");
            string actualStingToDecrypt = EncryptDecrypt.M_DecryptData(Key, strNew);
            FenraTo.LDException.WriteErrorLog("actual string to decrept:" + actualStingToDecrypt);
            // flag holds the same result as the test below and is only written to the log.
            bool flag = actualStingToDecrypt.ToUpperInvariant() == strUseObjectFlag.ToUpperInvariant();
            if (actualStingToDecrypt.ToUpperInvariant() != strUseObjectFlag.ToUpperInvariant())
            {
                FenraTo.LDException.WriteErrorLog("invalid string=str:" + flag);
                global::DAL.DALException.SendException("", "AccessDeniedNoRights");
            }

            string _UserName;
            // Stores the decrypted name on the shared per-thread user as well as in the out
            // parameter, so later calls on this thread see it.
            vModUser.UserName = _UserName = EncryptDecrypt.M_DecryptData(Key, UserName);
            NewUserName = _UserName;
            FenraTo.LDException.WriteErrorLog("UserName:encrypt" + vModUser.UserName);
            //Send password
            string _Password;
            vModUser.Password = _Password = EncryptDecrypt.M_DecryptData(Key, Password);
            NewPassword = _Password;
            FenraTo.LDException.WriteErrorLog("UserName:encrypt");
            FenraTo.LDException.WriteErrorLog("Decrypt End");
            return true;
        }

        /// <summary>
        /// Loads a DataTable saved as XML at the given path, maps each row to a FirmEntity and
        /// returns the serialized list.
        /// </summary>
        public static byte[] GetLoginFirm(String DataTablePath)
        {

            //Datatable is stored in XML format
            DataTable vDataTable = new DataTable();
            vDataTable.ReadXml(DataTablePath);

            return Server.Serialize(FillFirmDetails(vDataTable));
        }

        /// <summary>
        /// Gets the firm rows and a menu user from the data layer, then serializes them into a
        /// two-slot array. Slot 0 holds the firm list and slot 1 holds the menu user. The array is
        /// compressed as one collection. The client must read the slots in that order.
        /// </summary>
        public static clsZipFile getFirmList(String Financialyear, bool SingleSignOn, bool Gmaillogin, String vVersionFolderName)
        {
            LDException.WriteErrorLog(string.Format("getFirmList Call:For Username {0}", vModUser.UserName));

            // This instance is replaced by the out argument of getFirmList below.
            modUser vMenuModUser = new modUser();
            BriroRex.DAL.Authentication.DALLogin vDALLogin = new BriroRex.DAL.Authentication.DALLogin(vModUser);
            DataTable vDataTable = vDALLogin.getFirmList(Financialyear, SingleSignOn, Gmaillogin, vVersionFolderName, out vMenuModUser);

            if (vDataTable == null || vDataTable.Rows.Count == 0)
            {
                LDException.WriteErrorLog(string.Format("UserAccountSetupFailMsg:For Username {0}", vModUser.UserName));
                // An empty or missing firm table is reported as a setup failure message for this
                // user.
                global::DAL.DALException.SendMessage("UserAccountSetupFailMsg");
            }

            List<ListContainer> vMultiList = new List<ListContainer>();

            byte[][] list = new byte[2][];
            list[0] = Server.Serialize(FillFirmList(vDataTable));
            list[1] = Server.Serialize(vMenuModUser);

            //Compress the Data in server Itself, so we can reduce network traffic of sending the huge amout of data from Server to client
            vMultiList = Compressor.AddCollection(list);

            //Send only that vMultiList
            LDException.WriteErrorLog(string.Format("getFirmList End:For Username {0}", vModUser.UserName));
            return Compressor.Execute<List<ListContainer>>(vMultiList);

        }

        /// <summary>
        /// Collects everything the client needs after login and merges it into one serialized
        /// object. This covers the menu list, the setup parameters, the company details, the user's
        /// firm folder and the company list. The menu list and company details are required and
        /// reported through the data layer's exception helper when empty. The setup parameters are
        /// optional and stay null when absent. The firm folder falls back to an empty string.
        /// </summary>
        public static byte[] getMenuList()
        {
            LDException.WriteErrorLog(string.Format("getMenuList Call:For Username {0}", vModUser.UserName));
            BriroRex.DAL.Authentication.DALLogin vDALLogin = new BriroRex.DAL.Authentication.DALLogin(vModUser);

            //Check that the menu list is not empty, else throw error
            DataTable vDataTable = vDALLogin.getMenu();
            List<MenuSC> vMenuList = new List<MenuSC>();
            if (vDataTable != null && vDataTable.Rows.Count > 0)
                vMenuList = FillMenuList(vDataTable);
            else
                global::DAL.DALException.SendException("MenuListEmptyMsg", "JobTypeNotAssignToDBMsg");

            LDException.WriteErrorLog(string.Format("getMenuList 1:For Username {0}", vModUser.UserName));

            LDException.WriteErrorLog(string.Format("getMenuList 1:For Username {0}", vModUser.UserName));

            DataSet vDataSetSetupPara = vDALLogin.getSetupParameters();
            SetupParameters vSetupParameters = null;

            // Only the first table of the returned set is read. If it has no rows,
            // vSetupParameters stays null and is merged as null.
            if (vDataSetSetupPara != null && vDataSetSetupPara.Tables[0] != null && vDataSetSetupPara.Tables[0].Rows.Count > 0)
                vSetupParameters = FillSetupParameters(vDataSetSetupPara.Tables[0]);

            LDException.WriteErrorLog(string.Format(" for Username:{0}", vModUser.UserName));
            LDException.WriteErrorLog(string.Format("getMenuList 1:For Username {0}", vModUser.UserName));


            //get Company Details 
            DataSet vDataSetCompDetails = vDALLogin.getCompanyDetails();

            CompanyDetails vCompanyDetails = null;

            if (vDataSetCompDetails != null && vDataSetCompDetails.Tables[0] != null && vDataSetCompDetails.Tables[0].Rows.Count > 0)
                vCompanyDetails = FillCompanyDetails(vDataSetCompDetails.Tables[0]);

            else
                global::DAL.DALException.SendException("MenuListEmptyMsg", "CompDetailsEmptyMsg");


            LDException.WriteErrorLog(string.Format("getMenuList 1:For Username {0}", vModUser.UserName));

            LDException.WriteErrorLog(string.Format("getMenuList 1:For Username {0}", vModUser.UserName));

            //Get UserProfile Details
            DataSet vDataSetUserProfDetails = vDALLogin.getUserProfileDetails();

            string UserProfileDetails = string.Empty;

            // Only the first profile row's FirmFolder column is used. Any further rows are
            // ignored.
            if (vDataSetUserProfDetails != null && vDataSetUserProfDetails.Tables[0] != null && vDataSetUserProfDetails.Tables[0].Rows.Count > 0)
                UserProfileDetails = vDataSetUserProfDetails.Tables[0].Rows[0]["FirmFolder"].ToString();

            LDException.WriteErrorLog(string.Format("getMenuList 1:For Username {0}", vModUser.UserName));

            LDException.WriteErrorLog(string.Format("getMenuList 1:For Username {0}", vModUser.UserName));
            //get CompanyList
            bllBeneficiaryPOAStock vbllBeneficiaryPOAStock = new bllBeneficiaryPOAStock(vModUser);
            DataTable vDataTableCompany = vbllBeneficiaryPOAStock.getCompony();
            List<AllCompanies> listCompanies = vbllBeneficiaryPOAStock.FillCompanies(vDataTableCompany);

            LDException.WriteErrorLog(string.Format("getMenuList 1:For Username {0}", vModUser.UserName));

            //Merging all in one
            ListContainerObj vMergeList = new ListContainerObj();
            // The argument order here fixes how the merged container is laid out for the client.
            vMergeList.AddCollection(vMenuList, vSetupParameters, vCompanyDetails, UserProfileDetails, listCompanies);

            return Server.Serialize(vMergeList);
        }

        public void SetQuickLaunch(string UID, bool IsPined)
        {
            // Builds a data-layer object for the current thread's user and passes the pin state
            // through unchanged.
            BriroRex.DAL.Authentication.DALLogin vDALLogin = new BriroRex.DAL.Authentication.DALLogin(vModUser);
            vDALLogin.SetQuickLaunch(UID, IsPined);
        }

        /// <summary>
        /// Maps each row to one MenuSC, with the user name taken from the thread's current user
        /// rather than from the row. It needs bllLogin to have been constructed on this thread. The
        /// column names come from DALBase constants or are written here directly.
        /// </summary>
        public static List<MenuSC> FillMenuList(DataTable vDataTable)
        {
            List<MenuSC> vMenuList = null;
            vMenuList = (from DataRow drw in vDataTable.Rows
                         select new MenuSC()
                         {
                             ID = bllBase.String(drw[DALBase.SysMenuId]),
                             IsAuthorized = bllBase.Boolean(drw[DALBase.Authorized]),
                             canCreate = bllBase.Boolean(drw[DALBase.CanCreate]),
                             canDelete = bllBase.Boolean(drw[DALBase.CanDelete]),
                             canUpdate = bllBase.Boolean(drw[DALBase.CanModify]),
                             COPERATORNAME = vModUser.UserName,
                             IsQuickLaunch = bllBase.Boolean(drw[DALBase.Qlaunch]),
                             MenuCaption = bllBase.String(drw[DALBase.MenuCaption]),
                             MenuName = bllBase.String(drw[DALBase.MenuName]),
                             ParentID = bllBase.Int32(drw[DALBase.ParentID]),
                             Size = bllBase.String(drw[DALBase.Size]),
                             Order = bllBase.Int32(drw[DALBase.SortOrder]),
                             Description = bllBase.String(drw["Description"]),
                             ImageName = bllBase.String(drw["ImageName"]),
                             IcommandName = bllBase.String(drw["IcommandName"]),
                         }).ToList();

            return vMenuList;

        }

        /// <summary>
        /// Maps each firm row to a FirmListEntity, keeping the rows in table order.
        /// </summary>
        public static List<FirmListEntity> FillFirmList(DataTable vDataTable)
        {
            List<FirmListEntity> vFirmList = null;
            vFirmList = (from DataRow drw in vDataTable.Rows
                         select new FirmListEntity()
                         {
                             FirmName = bllBase.String(drw[DALBase.FirmName]),
                             FirmNumber = bllBase.String(drw[DALBase.FirmNumber]),
                             BranchCode = bllBase.String(drw[DALBase.BranchCode]),
                             isCommodityFirm = bllBase.Boolean(drw[DALBase.b_isCommodityFirm])
                         }).ToList();
            return vFirmList;

        }

        /// <summary>
        /// FinancialYearService joins the year and service name with a pipe. A year "FY1" and
        /// service "SvcA" give "FY1|SvcA".
        /// </summary>
        public static List<FirmEntity> FillFirmDetails(DataTable vDataTable)
        {
            List<FirmEntity> vFirmDetails = null;
            vFirmDetails = (from DataRow drw in vDataTable.Rows
                            select new FirmEntity()
                            {
                                FinancialYear = bllBase.String(drw[DALBase.FinancialYear]),
                                ServiceName = bllBase.String(drw[DALBase.ServiceName]),
                                FinancialYearService = bllBase.String(drw[DALBase.FinancialYear]) + "|" + bllBase.String(drw[DALBase.ServiceName])
                            }).ToList();
            return vFirmDetails;
        }

        /// <summary>
        /// Maps every row but returns only the first. An empty table gives null.
        /// </summary>
        public static CompanyDetails FillCompanyDetails(DataTable vDataTable)
        {
            CompanyDetails vCompDetails = null;
            vCompDetails = (from DataRow drw in vDataTable.Rows
                            select new CompanyDetails()
                            {
                                address1 = bllBase.String(drw[DALBase.address1]),
                                address2 = bllBase.String(drw[DALBase.address2]),
                                address3 = bllBase.String(drw[DALBase.address3]),
                                emailID = bllBase.String(drw[DALBase.emailID]),
                                telephoneNo = bllBase.String(drw[DALBase.telephoneNo]),
                                faxNumber = bllBase.String(drw[DALBase.faxNumber]),
                                regAddress1 = bllBase.String(drw[DALBase.regAddress1]),
                                regAddress2 = bllBase.String(drw[DALBase.regAddress2]),
                                regAddress3 = bllBase.String(drw[DALBase.regAddress3]),
                                techTelephone = bllBase.String(drw[DALBase.techTelephone]),
                                techEmailID = bllBase.String(drw[DALBase.techEmailID]),
                                custTelephone = bllBase.String(drw[DALBase.custTelephone]),
                                custEmailID = bllBase.String(drw[DALBase.custEmailID]),
                                complianceOfficer = bllBase.String(drw[DALBase.complianceOfficer]),
                                complianceEmailID = bllBase.String(drw[DALBase.complianceEmailID]),
                                complianceContact = bllBase.String(drw[DALBase.complianceContact])

                            }).ToList().FirstOrDefault() ;
            return vCompDetails;
        }

        /// <summary>
        /// Returns the first row's parameters, or null for an empty table. runDate and runTime both
        /// come from the "runningDate" column and are true only for an exact, case-sensitive "Y".
        /// For example, "y" gives false.
        /// </summary>
        public static SetupParameters FillSetupParameters(DataTable vDataTable)
        {
            SetupParameters vSetupParameters = null;
            vSetupParameters = (from DataRow drw in vDataTable.Rows
                                select new SetupParameters()
                                {
                                    startDate = bllBase.String(drw["startDate"]),
                                    endDate = bllBase.String(drw["endDate"]),
                                    globalStartDate = bllBase.String(drw["globalStartDate"]),
                                    globalEndDate = bllBase.String(drw["globalEndDate"]),
                                    finStartDate = bllBase.String(drw["finStartDate"]),
                                    finEndDate = bllBase.String(drw["finEndDate"]),
                                    runDate = (bllBase.String(drw["runningDate"]) == "Y") ? true : false,
                                    runTime = (bllBase.String(drw["runningDate"]) == "Y") ? true : false,
                                }).ToList().FirstOrDefault();

            return vSetupParameters;
        }

        /// <summary>
        /// Passes the connection check straight to the data layer with the current thread's user
        /// and returns its result.
        /// </summary>
        public bool CheckRakshakConnection(string UserName, string Password, string DataSource)
        {
            BriroRex.DAL.Authentication.DALLogin vDALLogin = new BriroRex.DAL.Authentication.DALLogin(vModUser);
            return vDALLogin.CheckRakshakConnection(UserName, Password, DataSource);
        }

        /// <summary>
        /// Writes a refresh audit entry through the shared data-layer helper for the current
        /// thread's user.
        /// </summary>
        public void InsertRefreshAudit(string LevelName, string MenuName)
        {
            dalCommon vDALCommon = new dalCommon(vModUser);
            vDALCommon.InsertRefreshAudit(LevelName, MenuName);
        }
    }
}
