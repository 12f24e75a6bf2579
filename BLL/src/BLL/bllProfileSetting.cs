/*
 * Business-layer access to one user's profile settings. Each call creates a new dalProfileSetting
 * from the user given to the constructor. A call can return the settings table unchanged, return
 * its rows mapped to ProfileSettingSC objects and passed through Compressor.Execute, or send three
 * new values for storage.
 */
#region INCLUDES

using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using Model;

#endregion

namespace BLL
{
    public class bllProfileSetting
    {
        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Performs necessary initialisation steps for the <b>bllProfileSetting</b> class.
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public bllProfileSetting(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        /// <summary>
        /// Set once in the constructor and passed to every dalProfileSetting this class creates.
        /// </summary>
        private modUser CurrUserObj { get; set; }

        #region PUBLIC METHODS



        /// <summary>
        /// <c>Get The Data From Database based on user Id</c>.
        /// </summary>
        /// <returns>
        /// <para>DataTable containing the results</para>
        /// </returns>
        public DataTable getProfileSettingDetails(string str)
        {
            return new dalProfileSetting(CurrUserObj).getProfileSettingDetails();
        }

        public clsZipFile getProfileSettingDetails()
        {
            DataTable dt = new DataTable();
            dt = new dalProfileSetting(CurrUserObj).getProfileSettingDetails();

            // Rows are mapped to objects first, and that list, not the DataTable, is what
            // Compressor.Execute receives.
            return (Compressor.Execute(GetProfieSetting(dt)));

        }

        /// <summary>
        /// Produces one ProfileSettingSC per row, and an empty list for an empty table. A column
        /// missing from the table gives "" for that property instead of an error.
        /// </summary>
        private static List<ProfileSettingSC> GetProfieSetting(DataTable dt)
        {
            List<ProfileSettingSC> ObjInfo =
                new List<ProfileSettingSC>();
            ObjInfo =
               dt.Rows.Cast<DataRow>().Select(
                   DRInfo => new ProfileSettingSC
                   {
                       CGLOBALONMARKET = dt.Columns.Contains("cGlobalOnMarket") ? bllBase.String(DRInfo["cGlobalOnMarket"]) : ("")
                       ,
                       CGLOBALOSONLY = dt.Columns.Contains("cGlobalOSOnly") ? bllBase.String(DRInfo["cGlobalOSOnly"]) : ("")
                       ,
                       CEMAILADDRESS = dt.Columns.Contains("cEmailAddress") ? bllBase.String(DRInfo["cEmailAddress"]) : ("")

                   }).ToList();



            return ObjInfo;
        }


        public int UpdateProfileSettingDetails(string tcGlobalosonly, string tcGlobalonmarket, string tcemail)
        {
            int TRES = 0;
            // The arguments are passed on in the same order: OS-only, on-market, then email.
            TRES = new dalProfileSetting(CurrUserObj).UpdateProfileSettingDetails( tcGlobalosonly, tcGlobalonmarket, tcemail);

            return TRES;
        }

        #endregion
    }
}
