/*
 * Loads exchange turnover figures for one transaction date from the data layer, maps each row to
 * an ExchangeTurnoverEntity and returns the list compressed into a clsZipFile. The user object
 * from the constructor is given to the DAL object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Model;
using System.Data;

namespace BLL
{
    public class bllExchangeTurnover
    {
        private modUser _CurrUserObj;
        public bllExchangeTurnover(modUser vCurrUserObj)
        {
            _CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// Maps every row to an entity, with text through bllBase.String and counts and turnovers
        /// through bllBase.Decimal; cTurnOver stays text. An empty table gives an empty list, not
        /// null, unlike the mappers in the snapshot and span-margin classes.
        /// </summary>
        private List<ExchangeTurnoverEntity> fnExchangeTurnover(DataTable gDataTable)
        {

            List<ExchangeTurnoverEntity> _ColExchangeTurnover = null;

            _ColExchangeTurnover = (from DataRow gRow1 in gDataTable.Rows
                                    select new ExchangeTurnoverEntity()
                                    {
                                        cExchange = bllBase.String(gRow1["cExchange"]),
                                        cTurnOver = bllBase.String(gRow1["cTurnOver"]),
                                        nNoOfTrades = bllBase.Decimal(gRow1["nNoOfTrades"]),
                                        nTradedClients = bllBase.Decimal(gRow1["nTradedClients"]),
                                        nSegment = bllBase.Decimal(gRow1["nSegment"]),
                                        nTurnoverOnline = bllBase.Decimal(gRow1["nTurnoverOnline"]),
                                        nTurnoverOffline = bllBase.Decimal(gRow1["nTurnoverOffline"]),
                                        nFutureTurnover = bllBase.Decimal(gRow1["nFutureTurnover"]),
                                        nOptionTurnover = bllBase.Decimal(gRow1["nOptionTurnover"])

                                    }).ToList();
            return _ColExchangeTurnover;
        }

        /// <summary>
        /// Credentials, data string and date pass straight to DalExchangeTurnOver. The returned
        /// table is mapped without a row-count check, so an empty result still produces a
        /// compressed empty list.
        /// </summary>
        public clsZipFile getExchangeturnover(string _UserID, string _PassWord, string _DatString, DateTime _TransactionDate) 
        {
            DataTable _DataTable = null;
            DAL.DalExchangeTurnOver _objExchangeturnover = new DAL.DalExchangeTurnOver(_CurrUserObj);
            _DataTable = _objExchangeturnover.getExchangeTurnover(_UserID, _PassWord, _DatString, _TransactionDate);
            List<ExchangeTurnoverEntity> ExchangeTurnover = fnExchangeTurnover(_DataTable);           
            return (Compressor.Execute(ExchangeTurnover));

        }
    }
}
