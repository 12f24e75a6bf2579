/*
 * Reads the branch address, a client list and client bill data for the current user, all through
 * one shared session object. The constructor opens the session. Each method reopens it with
 * Initconnection before querying and kills it in its finally block, so the methods can be called
 * repeatedly and in any order on one instance. After each call the session's gcErrormessage is
 * read and, if it holds an error, rethrown as an exception. Bill generation also records a report
 * history entry.
 */
using System;
using Model;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Ldmasters;

using System.Data.SqlClient;
using Velmera;


using LdAddon;
using System.Xml.Serialization;
using System.Data.OleDb;

namespace DAL
{
    public class dalClientBill
    {  
        private modUser pCurrUserObj;

        /// <summary>
        /// Session object reused by every method; each method reopens it and kills it in its
        /// finally block.
        /// </summary>
        Velmera.ldclasslibrary _Local = null;

     
  


        /// <summary>
        /// Holds the last error text read from the session by getClientBill.
        /// </summary>
        string gcErrormessage = string.Empty;


        public dalClientBill(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
            _Local = new Velmera.ldclasslibrary();
            string cConnstr = DBConnection.Initconnection(CurrUserObj, _Local);
        }


        public modUser CurrUserObj
        {
            get { return pCurrUserObj; }
            set { pCurrUserObj = value; }
        }

        /// <summary>
        /// Returns the FMBRANCH address and tax details for the user's firm number and branch,
        /// throwing if the session reports an error.
        /// </summary>
        public System.Data.DataTable getBranchAddress()
        {
            System.Data.DataTable tbBranchaddress = null;
         
            try
            {
                tbBranchaddress = new System.Data.DataTable();
              
                string tcSQLSelect=string.Empty;
                tcSQLSelect = "Select  FirmNumber,BranchID,Add1,Add2,PanNo,Add3,TinNo,PhoneNo,FaxNo,ServiceTax,EducationalCess,bankfirmnumber,bankbranch,LogoImage,LogoImage1 ";
                tcSQLSelect += " From FMBRANCH  ";
                // The firm number is appended unquoted. The branch ID is quoted, with embedded
                // single quotes doubled, so a branch of A'B becomes 'A''B'. Appending an empty
                // string turns a null branch ID into ''.
                tcSQLSelect = tcSQLSelect + " Where firmnumber=" + CurrUserObj.FirmNumber + " ";
                tcSQLSelect = tcSQLSelect + " And  Branchid='" + (CurrUserObj.BranchID + "").Replace("'", "''") + "' ";

                {
                    // Reopened before querying, because an earlier call on this instance may have
                    // killed the session.
                    string cConnstr = DBConnection.Initconnection(CurrUserObj, _Local);


                    tbBranchaddress = _Local.Ld_Datatable(tcSQLSelect);
                    
                    if ((ErrorHelper.HasError(_Local.gcErrormessage)))
                    {
                        throw new Exception(_Local.gcErrormessage);
                        
                    }
                }

                return tbBranchaddress;

            }
            finally
            {

                  DBConnection.Kill(_Local);

            }
        }


        /// <summary>
        /// Delegates the client list query to the bill details component with a zero session id and
        /// an empty product code, then throws if the session carries an error.
        /// </summary>
        public System.Data.DataTable getClientList(int _Angleselection, string _Ordercriteria, string tcBillfilter, 

            string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter)
        {
            
            System.Data.DataTable m_Data;
            
            string lcprodcode = string.Empty;

           
         

            m_Data = null;

            try
            {
                int _datasessionid=0;

                Billdetails.clientbill _objbilldetials = new Billdetails.clientbill();


                // Reopened here because each method kills the session in its finally block.
                string cConnstr = DBConnection.Initconnection(CurrUserObj, _Local);

                m_Data = _objbilldetials.getClientlisttable(_Angleselection, 0,  "", _Ordercriteria, tcBillfilter, "", _Local,

                                                                  tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname,

                                                                           tcClientfilter, _datasessionid, 0, lcprodcode, false);
                
                string lcErrorMsg = _Local.gcErrormessage;
                if ((ErrorHelper.HasError(lcErrorMsg)))
                {
                    throw new Exception(lcErrorMsg);
                }

                return m_Data;

            }
            finally
            {

                 DBConnection.Kill(_Local);
            }

        }



        /// <summary>
        /// Builds client bill data by handing the session, add-on and masters library objects to
        /// the bill details component. It records a report history entry and then throws on error.
        /// </summary>
        public System.Data.DataTable getClientBill(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype,

                  string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection,

                                        int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname,

                                            bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter,

                                                string tcCbillFosettlementfilter, int tnEntireDates, System.DateTime tdStartDate, System.DateTime tdEndDate, bool tlBrowsedata)
        {

            try
            {


                System.Data.DataTable tbBilldata;

                tbBilldata = new System.Data.DataTable();


                Billdetails.clientbill _lBillData = new Billdetails.clientbill();
                LdAddon.ldclasslibrary _lLdAddon = new LdAddon.ldclasslibrary();
                Ldmasters.ldclasslibrary _lLdMasters = new Ldmasters.ldclasslibrary();
    


                // With angle selection 1 and no client code (null, empty or whitespace), browse
                // mode is forced on. For example, 1 with "  " sets tlBrowsedata to true regardless
                // of the caller's value.
                if ((tnAngleselection == 1 & string.IsNullOrWhiteSpace(tcClientcode)))
                {

                    tlBrowsedata = true;
                   

                }
                
                // Reopened here because each method kills the session in its finally block.
                string cConnstr = DBConnection.Initconnection(CurrUserObj, _Local);

                tbBilldata = _lBillData.getBilldata(tnEntireexchange,tcExchangecode,tnEntirebooktype,tcBooktypecode,

                                        tnStartsettlement,tnEndSettlement,tnIgnorefirmnumber,tnAngleselection,tnDatasessionid,

                    tcClientcode, _Local, _lLdAddon, _lLdMasters,  tcClientFilter,  tcStartclientname,  tcEndclientname,

                             tlStockexchange,  tcDbillCashsettlementfilter,  tcDbillFosettlementfilter,  tcCbillCashsettlementfilter,

                             tcCbillFosettlementfilter,  tnEntireDates,  tdStartDate,  tdEndDate, 0, tlBrowsedata,-1, false,"", "", "", "");

                // The error is captured right after the bill call but checked only after the
                // history entry is written, so history is recorded even for a failed report.
                gcErrormessage = (_Local.gcErrormessage);


                string closemsg;
                int menu;

                closemsg = "Client Bill Report  - Generated";
                menu = 513;

                dalLDClassLibrary m_eDAL = new dalLDClassLibrary(CurrUserObj);
                m_eDAL.OptionHistory("ReportMaster",closemsg, menu);


                if ((ErrorHelper.HasError(gcErrormessage)))
                {
                    throw new Exception(gcErrormessage);
                   
                }


                return tbBilldata;

            }
            finally
            {
                // Releases the session even when the bill call or the history write throws.
                DBConnection.Kill(_Local);
            }

        }



      
    }

}
