/*
 * Loads a firm's contract logo for a financial year from the data layer and returns its bytes in a
 * MemoryStream, passing the company details back through the out parameter. A missing or empty
 * image value gives null.
 */
using System;
using System.IO;
using Model;
using System.Data;

namespace BLL
{
    public class bllContractLogo
    {
        private Model.modUser mvarUser;
        public bllContractLogo(Model.modUser currUser)
        {
            CurrUserObj = currUser;
        }

        private Model.modUser CurrUserObj
        {
            get { return mvarUser; }
            set { mvarUser = value; }
        }

        public MemoryStream GetContractLogo(string lcFirmNumber, string lcFinancialYear, out string loCompanyDetails)
        {
            String rsPath = String.Empty;
            loCompanyDetails = A.QW.NN(45311);
            System.Data.DataTable ldt = null;
            ldt = new DAL.dalCommon(CurrUserObj).GetContractLogo(lcFirmNumber, lcFinancialYear, out loCompanyDetails);
            // The table must hold at least one row; with none, Rows[0] throws before the null
            // check is reached.
            byte[] byteBLOBData = ldt.Rows[0][A.QW.NN(45348)] as byte[];
            if (byteBLOBData != null && byteBLOBData.Length > 0)
            {
                MemoryStream stmBLOBData = new System.IO.MemoryStream();
                stmBLOBData.Write(byteBLOBData, 0, byteBLOBData.Length);

                return stmBLOBData;
            }
            else
                return null;
         
        }
    }
}
