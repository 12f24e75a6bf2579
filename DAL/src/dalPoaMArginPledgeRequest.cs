/*
 * Data access for turning POA holdings into margin pledges. It looks up pledgee depository
 * details, searches the company master, reads the pledge execution time, builds the
 * POA-to-margin-pledge table and saves the pledge update. The constructor opens the shared clsLDC
 * connection, and every public method passes clsLDC to DBConnection.Kill in a finally block. Most
 * methods also write an option-history entry under option 2883 first. Errors from clsLDC are
 * thrown directly in some methods, while the pledge fetch and update route them to DALException.
 */
using System;
using System.Data;
using genericfunctions;
using Velmera;
using Model;
using Poatoobligation;

namespace DAL
{
    public class dalPoaMArginPledgeRequest
    {

        string lcErrormessage;
        Microsoft.Practices.EnterpriseLibrary.Data.Database vdb;
        Model.modUser _currentUser;
        Velmera.ldclasslibrary clsLDC = null;
        public dalPoaMArginPledgeRequest(Model.modUser currUser)
        {
            // The user is stored before Initconnection, which reads it through _CurrentUser.
            _CurrentUser = currUser;               
            clsLDC = new ldclasslibrary();
	        string retValue = DBConnection.Initconnection(_CurrentUser, clsLDC, true);
        }
        private modUser _CurrentUser
        {
            get { return _currentUser; }
            set { _currentUser = value; }
        }

        /// <summary>
        /// A non-null tcMainstring, empty included, returns dp_id and dp_address for that one DP ID
        /// from the firm's master schema, with single quotes doubled. A null argument falls to the
        /// last branch, which lists every pledgee of the firm except DP_ID 'EMPTY' under the
        /// aliases DpId and DpAddress.
        /// </summary>
        public DataTable GetPledgeeDetails(string tcMainstring)
        {
            try
            {
              System.Data.DataTable cursor1;
              string lcquerystring = "select * from LD_PAYINSLIPMASTER";
              int lnSessionid = 2883;
              dalLDClassLibrary _objld = new dalLDClassLibrary(_CurrentUser);
              // The history entry records the fixed payment-slip query text and session 2883, not
              // the query actually run below.
              _objld.OptionHistory("Margin Pledge", lcquerystring, lnSessionid);
              string pcstr;
              if (tcMainstring != null)
              {
                pcstr = string.Empty;
                pcstr += "select dp_id, dp_address ";
                pcstr = pcstr + "from " + _CurrentUser.FirmNumber + "master.tbl_pledgee_info where dp_id = '" + tcMainstring.Replace("'", "''") + "'";
                pcstr += " ";
                cursor1 = clsLDC.Ld_Datatable(pcstr);
              }
              else
              {
                  if (tcMainstring == "")
                  {
                    pcstr = string.Empty;
                    pcstr += "select dp_id, dp_address ";
                    pcstr = pcstr + "from " + _CurrentUser.FirmNumber + "master.tbl_pledgee_info where dp_id = '" + tcMainstring.Replace("'", "''") + "'";
                    pcstr += " ";
                    cursor1 = clsLDC.Ld_Datatable(pcstr);
                  }
                  else
                  {

                      string lcstr;
                      lcstr = "";
                      lcstr += "select DP_ID as DpId, DP_Address as DpAddress ";
                      lcstr += "from Tbl_Pledgee_Info ";
                      lcstr = lcstr+"where FirmNumber='" + _CurrentUser.FirmNumber +"' and DP_ID <> 'EMPTY'";
                      cursor1 = clsLDC.Ld_Datatable(lcstr);
                  }

              }
              
              // Every branch runs through clsLDC, so its error text covers whichever query ran.
              lcErrormessage = clsLDC.gcErrormessage;
              if (ErrorHelper.HasError(lcErrormessage)) throw new Exception(lcErrormessage);
              return cursor1;
            }
            finally
            {
				DBConnection.Kill(clsLDC);
			}

        }

        public System.Data.DataTable SearchCashCompanyMaster(string lcSearchstring, string lcSubString)
        {
            DataTable dt = null;

            // Requires FinancialYear to begin with four digits; otherwise int.Parse throws before
            // any query is built.
            int lnYear = int.Parse(_CurrentUser.FinancialYear.Substring(0, 4));
            string lcQuery = "";
            // Any search mode other than "Like", including null or empty, uses the union form. It
            // combines companies with a non-blank BSE code and companies with a non-blank NSE
            // code, each half de-duplicated by GROUP BY, so a company with both codes appears once
            // in each half.
            if ((string.IsNullOrEmpty(lcSearchstring)) || (lcSearchstring != "Like"))
            {
                lcQuery += "   select BSECODE, CMP_NAME, CMP_HEADER_A, CMP_DETAIL_A, NSECODE,ISINCODE,PHYSICAL,DEMATBSE,DEMATNSE ";
                lcQuery += "   from ";
                lcQuery += "   ( ";
                lcQuery += "     select CD.BSECODE, CD.CMP_NAME, CD.CMP_HEADER_A, CD.CMP_DETAIL_A,CD.NSECODE,CD.ISINCODE, ";
                lcQuery = lcQuery + "     CD.PHYSICAL,CD.DEMATBSE,CD.DEMATNSE from " + _CurrentUser.FirmNumber + "master.COMPANY_MASTER_View CD ";
                lcQuery += "     WHERE (NVL(CD.BSECODE,' '))<>' ' ";
                lcQuery += "     GROUP BY CD.BSECODE, CD.CMP_NAME, CD.CMP_HEADER_A, CD.CMP_DETAIL_A, CD.NSECODE, CD.ISINCODE, ";
                lcQuery += "     CD.PHYSICAL,CD.DEMATBSE,CD.DEMATNSE ";
                lcQuery += "     UNION ALL ";
                lcQuery += "     select CD.BSECODE, CD.CMP_NAME, CD.CMP_HEADER_A, CD.CMP_DETAIL_A,CD.NSECODE,CD.ISINCODE, ";
                lcQuery = lcQuery + "     CD.PHYSICAL,CD.DEMATBSE, CD.DEMATNSE from " + _CurrentUser.FirmNumber + "master.COMPANY_MASTER_View CD ";
                lcQuery += "     WHERE (Nvl(CD.NSECODE, ' '))<>' ' ";
                lcQuery += "     GROUP BY CD.BSECODE, CD.CMP_NAME, CD.CMP_HEADER_A, CD.CMP_DETAIL_A,Nvl(CD.NSECODE, ' '),CD.ISINCODE, ";
                lcQuery += "     CD.PHYSICAL,CD.DEMATBSE,CD.DEMATNSE ) ";
                if (!string.IsNullOrWhiteSpace(lcSubString))
                    lcQuery += " where " + lcSubString.Replace("Rec.", "");
                lcQuery += "  ORDER BY CMP_NAME ";
            }
            else
            {
                lcQuery += "select CD.BSECODE, CD.CMP_NAME, CD.CMP_HEADER_A, CD.CMP_DETAIL_A,CD.NSECODE,CD.ISINCODE, ";
                lcQuery += "CD.PHYSICAL,CD.DEMATBSE,CD.DEMATNSE ";
                lcQuery = lcQuery + "from " + _CurrentUser.FirmNumber + "master.COMPANY_MASTER_VIEW CD  ";
                if (!string.IsNullOrWhiteSpace(lcSubString))
                    lcQuery += " where " + lcSubString;
                lcQuery += "  ORDER BY CMP_NAME ";
            }
            try
            {
                // The query runs through a fresh dalLDClassLibrary rather than clsLDC, yet clsLDC
                // is still handed to Kill afterwards.
                dt = new dalLDClassLibrary(_CurrentUser).LD_DataTable(lcQuery);
            }
            finally
            {
                DBConnection.Kill(clsLDC);
            }
            return dt;
        }

        public string getPledgeExecutiondt()
        {
            string lcPledgeExecutionTime = string.Empty;
            try
            {
                genfunction objData = new genfunction();
                lcPledgeExecutionTime = objData.getPledgeExecutiondt(clsLDC);
                lcErrormessage = clsLDC.gcErrormessage;
                // The out overload of HasError supplies the message text that is thrown.
                if (ErrorHelper.HasError(lcErrormessage, out lcErrormessage)) throw new Exception(lcErrormessage);
            }
            finally
            {
                DBConnection.Kill(clsLDC);
            }
            return lcPledgeExecutionTime;
        }
        public DataTable getPoatoMarginPledge(DateTime tdPoadate, string tcScripfilter, string tcClientfilter,
                                              DateTime tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid,
                                              int tnAngleselection, string tcPanNumber)
        {
            try
            {
                DataTable resultTable = new DataTable();

                    string _SqlString;
                    // This string is only a history label. Client and scrip filters are appended
                    // as text, so a client filter 'C1' gives "getPoatoMarginPledge : resultTable
                    // and Rec.dpclientcode = 'C1'".
                    _SqlString = "getPoatoMarginPledge : resultTable";
                    if (!string.IsNullOrWhiteSpace(tcClientfilter))
                    _SqlString = _SqlString + " and Rec.dpclientcode = " + tcClientfilter;

                    if (!string.IsNullOrWhiteSpace(tcScripfilter))
                        _SqlString = _SqlString + " and scrip_cd = " + tcScripfilter;

                    const int vOptionID = 2883;
            
                    new dalLDClassLibrary(_CurrentUser).OptionHistory("Margin Pledge", _SqlString, vOptionID);

                    Poatoobligation.poainstructions objpoaautomationdata = new Poatoobligation.poainstructions();

                    // When a PAN number is supplied, clsLDC's connection is initialised again,
                    // with the third argument false, before the fetch.
                    if (!string.IsNullOrWhiteSpace(tcPanNumber))
                    {
                        DBConnection.Initconnection(_CurrentUser, clsLDC, false);
                    }

                    resultTable = objpoaautomationdata.PoatoMarginPledge(tdPoadate, tcScripfilter, tcClientfilter,
                                                                         clsLDC, tdMarketdate, tcPledgeedpcode,
                                                                         tcPledgeedpid, tnAngleselection, "");

                    lcErrormessage = clsLDC.gcErrormessage;

                    // For selection 2, an error text containing "SAME" is treated as an empty
                    // result: a blank table is returned instead of passing the message to
                    // DALException.
                    if (tnAngleselection == 2 && lcErrormessage.Contains("SAME"))
                        return new DataTable();

                    if (ErrorHelper.HasError(lcErrormessage)) DALException.SendMessage(lcErrormessage);

                    return resultTable;
                
            }
            finally
            {
                DBConnection.Kill(clsLDC);
            }
        }

        /// <summary>
        /// Saves the pledge request file for the pledgee DP code and ID, together with the machine
        /// IP, entry point and execution date, and returns whatever the library returns. An error
        /// message goes to DALException.SendException with the prefix "POA To Margin Pledge Fetch :
        /// ".
        /// </summary>
        public string UpdatePoatoMarginPledge(string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, string tcMachinIP, string tcEntryDoneAt, DateTime tdExecutiondate)
        {
            string lcRetVal=string.Empty;
            string lcMessage = string.Empty;

            try
            {
                string _SqlString = "getPoatoMarginPledge : Update Margin Pledge";

                const int vOptionID = 2883;
                new dalLDClassLibrary(_CurrentUser).OptionHistory("Margin Pledge", _SqlString, vOptionID);

                poainstructions objPoInstruction = new poainstructions();
                lcRetVal = objPoInstruction.UpdatePoatoMarginPledge(clsLDC, tcPledgeeDpcode, tcPledgeeDpid, tcMarginreqfile,tcMachinIP, tcEntryDoneAt, false, tdExecutiondate);
                lcMessage = clsLDC.gcErrormessage;

                if (ErrorHelper.HasError(lcMessage, out lcMessage))
                    DALException.SendException("POA To Margin Pledge Fetch : ", lcMessage);
            
                return lcRetVal;
            }
            finally
            {
                DBConnection.Kill(clsLDC);
            }
        }

        
    }
}
