/*
 * Looks up display details for one cash-segment settlement. The constructor creates the LD
 * connection object, stores the user, resolves the database and calls DBConnection.Initconnection.
 * Olebilldisplay queries Exch_mst joined to Excsg_mst through dalLDClassLibrary.LD_DataTable,
 * fills its two out parameters from the first row, and passes LD to DBConnection.Kill in its
 * finally block.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Model;

namespace DAL
{
    public class dalClientBillZoom
    {
        #region Private Members
        private Microsoft.Practices.EnterpriseLibrary.Data.Database _DB;
        private string gcErrormessage;
        /// <summary>
        /// Connection object opened in the constructor and passed to DBConnection.Kill when
        /// Olebilldisplay finishes.
        /// </summary>
        private Velmera.ldclasslibrary LD = null;
        private modUser _CurrentUser = null;
        #endregion;

        public dalClientBillZoom(Model.modUser currUser)
        {

            LD= new Velmera.ldclasslibrary();
            _CurrentUser = currUser;
            _DB = DBHelper.GetDatabase(_CurrentUser);
            string a = DBConnection.Initconnection(currUser, LD, true, "");
        }

        /// <summary>
        /// For Client Bill Zoom Cash Segment Sett.mst table. 
        /// </summary>
        /// <returns></returns>
        public DataSet Olebilldisplay(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode,
           int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid,
            string tcBackend, string tcDbfalias, string tcMainstring, int tnIgnoreexchange, bool tlJustdownload, bool tlFullscripname,
           string tcClientcode, string tcOperationtype, string tcFirmValue, out string tcBookTypeName, out DateTime tcSettleDate)
        {
            // The out parameters are given defaults (an empty name and today's date) before the
            // query runs.
            try
            {
                string[] strValue;
                strValue = tcFirmValue.Split(',');
                string firmStr = string.Empty;
                for (int i = 0; i < strValue.Length; i++)
                {
                    firmStr = firmStr + @"'" + strValue[i].Replace("'", "''") + @""",";
                }
                if (firmStr.Length > 3)
                {
                    firmStr = firmStr.Substring(0, firmStr.Length - 3);
                }
                firmStr = @"""" + firmStr + @"""";
                DataSet gaoleBilletails = new DataSet();
                string gcOlebill = string.Empty;
                string gcOlebill1 = string.Empty;
                tcBookTypeName = string.Empty;
                tcSettleDate = DateTime.Today;

                // Selects the exchange name and long name, the Excsg_mst name and the end date for
                // segment code '001', filtered by exchange, firm list, settlement number
                // (excsgshort) and book type. Single quotes in the exchange and book type codes
                // are doubled before they are embedded.
                gcOlebill = string.Format(@"select Exch.name,Exch.longname,excsg.tcName,");
                gcOlebill += string.Format(@" excsg.enddate");
                gcOlebill += string.Format(@" from Exch_mst Exch");
                gcOlebill += string.Format(@" INNER JOIN Excsg_mst excsg ON Exch.CMCode=excsg.tcexchange");
                gcOlebill += string.Format(@" where excsg.Tccode = '001'");
                gcOlebill += string.Format(@" and excsg.tcexchange in ('{0}')", (tcExchangecode ?? string.Empty).Replace("'", "''"));
                gcOlebill += string.Format(@" and excsg.firmnumber in ({0})", firmStr.ToString());
                gcOlebill += string.Format(@" and excsg.excsgshort = '{0}'", tnStartsettlement);
                gcOlebill += string.Format(@" and excsg.bookType = '{0}'", (tcBooktypecode ?? string.Empty).Replace("'", "''"));
                // Newest end date first, so row 0 is the latest matching settlement.
                gcOlebill += string.Format(@" order by excsg.enddate desc");

                DataTable objTrader = new dalLDClassLibrary(_CurrentUser).LD_DataTable(gcOlebill);

                // With no matching rows, Rows[0] throws here.
                string ExchangeFullname = objTrader.Rows[0][0].ToString().Trim();
                string ExchangeLongname = objTrader.Rows[0][1].ToString().Trim();
                tcBookTypeName = objTrader.Rows[0][2].ToString().Trim();
                // Convert.ToDateTime throws InvalidCastException if the end-date column is DBNull.
                tcSettleDate = Convert.ToDateTime(objTrader.Rows[0][3]);


                Billdetails.clientbill _Billdetails = new Billdetails.clientbill();

                LdAddon.ldclasslibrary lob = new LdAddon.ldclasslibrary();

                Ldmasters.ldclasslibrary localmast = new Ldmasters.ldclasslibrary();


                
                throw new Exception(CommonLogic.MSG_NOTSUPPORTED);
            }
            finally
            {
                DBConnection.Kill(LD);
            }
        }
    }
}
