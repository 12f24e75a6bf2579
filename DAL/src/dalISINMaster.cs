/*
 * Wraps two master-data lookups, the ISIN master and the company list, for the current user's
 * database. The constructor opens the shared clsLDC connection. Each lookup delegates to a library
 * class with clsLDC and turns clsLDC's error text into an Exception. In a finally block it then
 * hands clsLDC to DBConnection.Kill.
 */
using System;
using System.Data;
using Model;
using DAL;
using LdAddon;

namespace DAL
{
    public class dalISINMaster
    {
        Microsoft.Practices.EnterpriseLibrary.Data.Database vdb;
        string lcErrormessage;
        modUser _CurrUserObj;
         Velmera.ldclasslibrary clsLDC = null;
       
        public dalISINMaster(Model.modUser vCurrUserObj)
        {
            clsLDC = new Velmera.ldclasslibrary();
            CurrUserObj = vCurrUserObj;
            string retValue = DBConnection.Initconnection(CurrUserObj, clsLDC, true);
        }

        private modUser CurrUserObj
        {
            get { return _CurrUserObj; }
            set { _CurrUserObj = value; }
        }
        /// <summary>
        /// Runs the ISIN master query through the Ldmasters library. Only after the error check
        /// passes does it record a "(Company Master) Menu Executed" history entry under option 53,
        /// so a failed query leaves no history entry.
        /// </summary>
        public DataTable getIsinmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, int tnIndexOrder)
        {
            try
            {
                DataTable lcursor1 = new DataTable();
                Ldmasters.ldclasslibrary clsMaster = new Ldmasters.ldclasslibrary();
                lcursor1 = clsMaster.getIsinmaster(tnAngleselection, tnDatasessionid, tcDbfalias, tcMainstring, tcSubstring, tcBackend, tnIndexOrder, clsLDC);
                lcErrormessage = clsLDC.gcErrormessage;
                if (ErrorHelper.HasError(lcErrormessage))
                {
                    throw new Exception(lcErrormessage);
                }
                dalLDClassLibrary _objld = new dalLDClassLibrary(CurrUserObj);
                _objld.OptionHistory("Masters", "(Company Master) Menu Executed", 53);
                return lcursor1;
            }
            finally
            {
                DBConnection.Kill(clsLDC);
            }
            
        }
       
       
        /// <summary>
        /// The error text is read from the shared clsLDC even though the list comes from a separate
        /// LdAddon library object, because that object is given clsLDC to run its query.
        /// </summary>
        public DataTable getcompanylisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria, string tcMainstring, string tcSubstring)
        {
            try
            {
                DataTable lcursor1 = new DataTable();
                ldclasslibrary clsLdc = new LdAddon.ldclasslibrary();
                lcursor1 = clsLdc.getcompanylisttable(tnAngleselection, tnDatasessionid, tcDbfalias, tcOrdercriteria, tcMainstring, tcSubstring, clsLDC);
                lcErrormessage = clsLDC.gcErrormessage;
                if (ErrorHelper.HasError(lcErrormessage))
                {
                    throw new Exception(lcErrormessage);
                }
                return lcursor1;
            }
            finally
            {
                DBConnection.Kill(clsLDC);
            }
        }
       
        

    }
}
