/*
 * Loads turnover figures for a user and transaction date from the data layer, maps each row to a
 * TurnoverDashBoardEnity and passes the list to Compressor.Execute to produce the returned
 * clsZipFile. The public method runs the DAL query first and then the private mapper, which only
 * reads the table it is given. The user object given to the constructor is the only state, and it
 * is forwarded to the DAL on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using Model;
namespace BLL
{

    public class bllTurnoverDashboard
    {
        /// <summary>
        /// User context supplied at construction; this class uses it only to build the DAL object
        /// for each query.
        /// </summary>
        modUser _CurrUserObj;
        public bllTurnoverDashboard(modUser vCurrUserObj)
        {
            _CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Credentials, date string, transaction date, StrikePremiun and IsDealer go to the DAL
        /// unchanged, so no filtering happens here. When the query returns no rows, the mapper
        /// yields null and that null is what reaches Compressor.Execute.
        /// </summary>
        public clsZipFile getTurnoverDashBoard(string _UserID, string _PassWord, string _DatString, DateTime _TransactionDate, bool StrikePremiun, int IsDealer)
        {
            DataTable _tblTurnOverDashBoard = new DAL.DALTurnoverDashboard(_CurrUserObj).getTurnoverDashBoard(_UserID, _PassWord, _DatString, _TransactionDate, StrikePremiun, IsDealer);
           
            List<TurnoverDashBoardEnity> ListTurnoverDashboard = GetCollectionTurnoverDashBoard(_tblTurnOverDashBoard);
            return Compressor.Execute(ListTurnoverDashboard);
        }
        private List<Model.TurnoverDashBoardEnity> GetCollectionTurnoverDashBoard(DataTable tblTurnoverDashBoard)
        {
            List<TurnoverDashBoardEnity> TurnoverDashBoardCollection = null;
            // An empty table yields null rather than an empty list.
            if (tblTurnoverDashBoard.Rows.Count == 0) return null;
            else
            {
                // Each numeric column is copied into both its field and the matching TEMP field,
                // so a row with NJOBBINGTURN 1200 starts with NJOBBINGTURN and NJOBBINGTURNTEMP
                // both at 1200. ClientCode and DealerCode are both filled from CDEALERCODE, and
                // ClientName and DealerName are both filled from CDEALERNAME.
                TurnoverDashBoardCollection = (from DataRow p in tblTurnoverDashBoard.Rows
                                               select new TurnoverDashBoardEnity
                                               {
                                                   // CROCODE, CBRANCHCODE, CFAMILYCODE and every
                                                   // numeric column are read without a Columns.Contains
                                                   // check, so the DataRow indexer throws if the query
                                                   // omits any of them. Only the dealer columns are
                                                   // optional, and they fall back to String.Empty when
                                                   // absent.
                                                   CROCODE = ModelConverters.String(p["CROCODE"]),
                                                   CBRANCHCODE = ModelConverters.String(p["CBRANCHCODE"]),
                                                   CFAMILYCODE = ModelConverters.String(p["CFAMILYCODE"]),
                                                   ClientCode = tblTurnoverDashBoard.Columns.Contains("CDEALERCODE") ? bllBase.String(p["CDEALERCODE"]) : String.Empty,
                                                   ClientName = tblTurnoverDashBoard.Columns.Contains("CDEALERNAME") ? bllBase.String(p["CDEALERNAME"]) : String.Empty,
                                                   DealerCode = tblTurnoverDashBoard.Columns.Contains("CDEALERCODE") ? bllBase.String(p["CDEALERCODE"]) : String.Empty,
												   DealerName= tblTurnoverDashBoard.Columns.Contains("CDEALERNAME") ? bllBase.String(p["CDEALERNAME"]) : String.Empty,
                                                   NJOBBINGTURN = ModelConverters.Double(p["NJOBBINGTURN"]),
                                                   NJOBBINGTURNTEMP = ModelConverters.Double(p["NJOBBINGTURN"]),
                                                   NDELIVERYTURN = ModelConverters.Double(p["NDELIVERYTURN"]),
                                                   NDELIVERYTURNTEMP = ModelConverters.Double(p["NDELIVERYTURN"]),
                                                   NFUTTOTAL = ModelConverters.Double(p["NFUTTOTAL"]),
                                                   NFUTTOTALTEMP = ModelConverters.Double(p["NFUTTOTAL"]),
                                                   NOPTTOTAL = ModelConverters.Double(p["NOPTTOTAL"]),
                                                   NOPTTOTALTEMP = ModelConverters.Double(p["NOPTTOTAL"]),
                                                   NCURFUTTOTAL = ModelConverters.Double(p["NCURFUTTOTAL"]),
                                                   NCURFUTTOTALTEMP = ModelConverters.Double(p["NCURFUTTOTAL"]),
                                                   NCUROPTTOTAL = ModelConverters.Double(p["NCUROPTTOTAL"]),
                                                   NCUROPTTOTALTEMP = ModelConverters.Double(p["NCUROPTTOTAL"]),
                                                   NCOMFUTTOTAL = ModelConverters.Double(p["NCOMFUTTOTAL"]),
                                                   NCOMFUTTOTALTEMP = ModelConverters.Double(p["NCOMFUTTOTAL"]),
                                                   NCOMOPTTOTAL = ModelConverters.Double(p["NCOMOPTTOTAL"]),
                                                   NCOMOPTTOTALTEMP = ModelConverters.Double(p["NCOMOPTTOTAL"]),
                                                   NTOTALTURN = ModelConverters.Double(p["NTOTALTURN"]),
                                                   NTOTALTURNTEMP = ModelConverters.Double(p["NTOTALTURN"]),
                                               }).ToList();
            }

            return TurnoverDashBoardCollection;
        }
    }
}
