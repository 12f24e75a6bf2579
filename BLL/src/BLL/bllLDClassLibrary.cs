/*
 * Business methods over dalLDClassLibrary that all run as the user given to the constructor. They
 * cover option history, the setup logo, settlement master, firm and setup parameters, contract
 * logos, email and saved form layouts. Results go back as raw tables, byte arrays, streams or
 * Compressor packages. The layout queries are built as SQL text, and every string value goes
 * through SqlText.
 */
using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Model;
using System.Linq;
using System.Collections.Generic;

namespace BLL
{
    public class bllLDClassLibrary
    {

        #region Private Data

        /// <summary>
        /// User passed to the constructor. Each method creates a fresh DAL object with it, and the
        /// layout queries filter on its UserName.
        /// </summary>
        private Model.modUser mCurrUserobj;

        #endregion Private Data


        #region Constructor

        public bllLDClassLibrary(Model.modUser vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor

        #region Private and Protected Properties

        private Model.modUser CurrUserObj
        {
            get { return mCurrUserobj; }
            set { mCurrUserobj = value; }
        }

        #endregion Private and Protected Properties


        #region Methods

        public void OptionHistory(string MainMenu, string MenuName, int nAspUniqueid)
        {
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            objLDClassLibrary.OptionHistory(MainMenu, MenuName, nAspUniqueid);
        }

        #region Logo
        /// <summary>
        /// Reads the cTextFile bytes from the first matching setup row and resizes them to 76 by 56
        /// with ImageEditor. Returns null when no row matches.
        /// </summary>
        public byte[] GetLogo()
        {
            byte[] bufLogo = null;
            string sqlCommand = "SELECT * FROM lDSETUP WHERE COPERATION= 'SP' AND CNODE = 'LOGO'";
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            DataTable tenTable = objLDClassLibrary.LD_DataTable(sqlCommand);

            if ((tenTable != null && tenTable.Rows.Count > 0))
            {
                // 'as' yields null instead of throwing when the column holds DBNull or a non-byte
                // value.
                byte[] result = tenTable.Rows[0]["cTextFile"] as byte[];
                bufLogo = ImageEditor.getResizeImageInBytes(result, 76, 56);
            }

            return bufLogo;
        }


        #endregion

        #region contract, logo and settings

        public Model.clsZipFile getSettlementmaster(int tnAngleSelection, string tcExchangecode, string tcBooktypecode, int tnSettlement, DateTime tdTranDate)
        {
            DataTable dt = null;
            Model.ListContainer itemList = new Model.ListContainer();
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            dt = objLDClassLibrary.getSettlementmaster(0, tnAngleSelection, tcExchangecode, tcBooktypecode, tnSettlement, tdTranDate, true);
            List<Model.SettlementMasterEntity> list = bllCommon.FillSettlementMasterSC(dt);
            return Compressor.Execute(list);
        }

        public DataTable getFirmCreationMaster()
        {
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            return objLDClassLibrary.getFirmCreationMaster();
        }

        public DataTable getsetupparameters(int tnDatasessionid, int tnAngleselection)
        {
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            return objLDClassLibrary.getsetupparameters(tnDatasessionid, tnAngleselection);
        }

        #region contract report


        /// <summary>
        /// Returns the first row's logo bytes in a MemoryStream, together with company details from
        /// the DAL through loCompanyDetails. Returns null when there is no row or the logo is
        /// empty.
        /// </summary>
        public MemoryStream GetContractLogo(string lcFirmNumber, string lcFinancialYear, out string loCompanyDetails)
        {
            string lcErrorMessage = string.Empty;
            DataTable dt = null;
            BLL.bllCommon comn = new bllCommon();
            try
            {
                DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
                dt = objLDClassLibrary.GetContractLogo(lcFirmNumber, lcFinancialYear, out loCompanyDetails);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // A DBNull value makes this cast throw, which lands in the catch block and
                    // returns null.
                    byte[] result = (byte[])dt.Rows[0]["cTextFile"];
                    if (result.Length > 0)
                    {
                        // After Write, the stream's position sits at its end, so a reader must
                        // seek back to 0 before reading the logo.
                        MemoryStream ms = new MemoryStream();
                        ms.Write(result, 0, result.Length);
                        return ms;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // The out parameter is overwritten with this message on any exception, including
                // one raised inside the DAL call.
                loCompanyDetails = "Invalid logo file...";
                return null;
            }
        }

        #endregion


        /// <summary>
        /// Sends the email through DAL.SendEmail and returns its result string unchanged.
        /// </summary>
        public string SendEmail(Model.EmailParameter _EmailParam)
        {
            string sErrorMsg = string.Empty;
                DAL.SendEmail objSendMail = new DAL.SendEmail();
                string result = objSendMail.SendEmailOption(_EmailParam,CurrUserObj);
                if (result != string.Empty && DAL.ErrorHelper.HasError(result, out sErrorMsg))
                {
                   
                }

            return result;

        }
        #region Layout

        public string SaveLaoyout(Model.LayoutSC layout)
        {
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            return objLDClassLibrary.InsertLayout(layout);
        }




        /// <summary>
        /// Returns all of the current user's layouts for reportCode, compressed. The name filter is
        /// added only when reportName is non-empty, and rows are ordered by NLAYOUTSR, with null
        /// treated as 0.
        /// </summary>
        public Model.clsZipFile ExecuteGetLayout(string reportCode, string reportName)
        {
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            BLL.bllCommon blCommon = new BLL.bllCommon();
            DataTable tenTable = new DataTable();
            string sqlCommand = "SELECT * FROM LDFORMLAYOUT WHERE CUSERID = " + SqlText(CurrUserObj.UserName) + " AND CREPORTCODE=" + SqlText(reportCode) + "  ";
            if (!string.IsNullOrEmpty(reportName))
            {
                sqlCommand += " AND CREPORTNAME=" + SqlText(reportName);
            }
            // For example, with reportCode R1 and no name, the query ends with "CREPORTCODE='R1'
            // ORDER BY ISNULL(NLAYOUTSR,0)".
            sqlCommand += "  ORDER BY ISNULL(NLAYOUTSR,0) ";
            tenTable = objLDClassLibrary.LD_DataTable(sqlCommand);
            List<Model.LayoutSC> list = blCommon.FillLayout(tenTable);
            return Compressor.Execute(list);
        }


        /// <summary>
        /// Returns the BFILE bytes of one layout row, or null when nothing matches.
        /// </summary>
        public byte[] GetLayoutStream(string reportCode, string reportName)
        {
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            BLL.bllCommon blCommon = new BLL.bllCommon();
            DataTable tenTable = new DataTable();
            string sqlCommand = "SELECT * FROM LDFORMLAYOUT WHERE CUSERID = " + SqlText(CurrUserObj.UserName) + " AND CREPORTCODE=" + SqlText(reportCode) + "  ";
            if (!string.IsNullOrEmpty(reportName))
            {
                sqlCommand += " AND CREPORTNAME=" + SqlText(reportName);
            }
            else
            {
                // An empty reportName matches only rows whose CREPORTNAME is null or empty, not
                // every layout for the code.
                sqlCommand += " AND ISNULL(CREPORTNAME,'') =''";
            }
            tenTable = objLDClassLibrary.LD_DataTable(sqlCommand);
            // With no ORDER BY, which row comes first when several match is left to the database.
            if (tenTable.Rows.Count < 1)
            {
                return null;
            }
            else
            {
                return tenTable.Rows[0]["BFILE"] as byte[];
            }
        }


        public string DeleteLayout(Model.LayoutSC layout)
        {
            DAL.dalLDClassLibrary objLDClassLibrary = new DAL.dalLDClassLibrary(CurrUserObj);
            return objLDClassLibrary.DeleteLayout(layout);
        }

        /// <summary>
        /// Quotes a value as a SQL string literal by doubling any embedded single quote. For
        /// example, a'b becomes 'a''b', and null becomes ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
        #endregion
        #endregion contract, logo and settings

        #endregion Methods
    }
}
