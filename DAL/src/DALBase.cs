/*
 * Holds the user a data-access object acts for, set by the constructor, with a public Database
 * field and a delegate type for callbacks that are given a DbDataReader.
 */
using System.Data.Common;
using Model;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL
{
    public partial class DALBase
    {
        public Database currentDatabase;
        private modUser _CurrUserObj;
        public modUser curUserSC { get { return _CurrUserObj; } set { _CurrUserObj = value; } }
        public DALBase(modUser vCurrUserObj)
        {
            curUserSC = vCurrUserObj;
        }
        public delegate void BorrowReader(DbDataReader reader);
    }
}
