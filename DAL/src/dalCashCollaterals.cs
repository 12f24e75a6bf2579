/*
 * Fetches cash collateral details for a report through an add-on library, passing it the session
 * object that the constructor opened for the current user. The call's error text is read back from
 * that session object. A report history entry is then recorded, and any error is raised as an
 * exception. The session is released in a finally block whether the fetch succeeds or throws.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Velmera;
using Model;

namespace DAL
{
    public class dalCashCollaterals
    {

        private Database m_Database;
        private string gcErrormessage;

        private modUser pCurrUserObj;

        /// <summary>
        /// Session object passed to the add-on call; it is opened by Initconnection in the
        /// constructor and killed at the end of GetCashCollaterals.
        /// </summary>
        Velmera.ldclasslibrary _Velmera=null;
 
        public dalCashCollaterals(modUser vCurrUserObj)
        {

            CurrUserObj = vCurrUserObj;
            m_Database = DBHelper.GetDatabase(CurrUserObj);

            _Velmera= new ldclasslibrary();
            DBConnection.Initconnection( CurrUserObj, _Velmera);
        }

      

        public modUser CurrUserObj
        {
            get { return pCurrUserObj; }
            set { pCurrUserObj = value; }
        }


        public System.Data.DataTable GetCashCollaterals(int tdAngleselection, string tcCollateralstatus,int EntireDates, System.DateTime tdStartdate, System.DateTime tdEnddate)
        {
            System.Data.DataTable result;
            result = new System.Data.DataTable();
            try
            {


                LdAddon.ldclasslibrary _Addon=new  LdAddon.ldclasslibrary();


               
                // Both empty strings are fixed arguments, and the status is trimmed first, so a
                // padded status such as " A " is sent as "A".
                result = _Addon.getCollateraldetails(tdAngleselection, "", "", tcCollateralstatus.Trim(),  EntireDates,  tdStartdate,  tdEnddate, _Velmera);
                gcErrormessage =_Velmera.gcErrormessage;


                string closemsg;
                int menu;
                closemsg="Collateral Summary -- Report Completed";menu=0526;
                dalLDClassLibrary m_eDAL=new dalLDClassLibrary(CurrUserObj);
                // The history entry is written before the error check, so it is recorded even when
                // the fetch reported an error.
                m_eDAL.OptionHistory("ReportMaster",closemsg, menu);

                if ((ErrorHelper.HasError(gcErrormessage)))
                {
                    throw new Exception(gcErrormessage);
                    
                }
                if ((result.Rows.Count <= 0))
                {
                     ErrorHelper.HasError("There is no collaterals data exists for viewing.");
                    
                }
                return result;
            }
            finally
            {
                DBConnection.Kill(_Velmera);
            }
        }
        
    }
}
