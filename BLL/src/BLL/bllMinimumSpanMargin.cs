/*
 * Serves two lookups from dalMinimumSpanMargin, each returned compressed as a clsZipFile: the
 * exchanges as value/display pairs for a combo box, and minimum span and exposure margins per
 * symbol and expiry. Each public method builds its own DAL object from the user set in the
 * constructor, checks the result, maps rows to model objects and hands them to Compressor.Execute.
 * A null or table-less exchange DataSet, or an empty margin table, is reported through
 * DALException.SendMessage.
 */
using System;
using System.Collections.Generic;
using Model;
using System.Data;
using System.Linq;
namespace BLL
{
    public class bllMinimumSpanMargin
    {
        private modUser _CurrUserObj;
        public bllMinimumSpanMargin(Model.modUser currUserObj) 
        {
            _CurrUserObj = currUserObj; 
        }

        public  clsZipFile getAllExchange()
        {
            ComboBoxSource _ComboBoxSource = null;
            DAL.dalMinimumSpanMargin _objListLibrary = new DAL.dalMinimumSpanMargin(_CurrUserObj);
            DataSet gDataSet = _objListLibrary.getAllExchange();
            // Only Tables[0] is read. In the error branch _ComboBoxSource stays null, and that
            // null is what gets compressed if SendMessage returns.
            if (!(gDataSet == null || gDataSet.Tables.Count == 0))
                _ComboBoxSource = FillExchange(gDataSet.Tables[0]);
            else
                DAL.DALException.SendMessage("Error in getting all exchange, try again!");
            return (Compressor.Execute(_ComboBoxSource));
        }

        /// <summary>
        /// Builds the combo source from any table that has cValueMember and DisplayMember columns,
        /// adding one item per row in table order. A table with no rows returns null, not an empty
        /// ComboBoxSource, and getAllExchange then compresses that null without a message.
        /// </summary>
        public ComboBoxSource FillExchange(DataTable vDataTable)
        {
            ComboBoxSource ColComboBoxData = new ComboBoxSource();
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                var ListItems = from DataRow gRow in vDataTable.Rows
                                select new ComboBoxData
                                {
                                    CValueMember = bllBase.String(gRow["cValueMember"]),
                                    DisplayMember = bllBase.String(gRow["DisplayMember"])
                                };
                ColComboBoxData.AddRange(ListItems);
                return ColComboBoxData;
            }
        }

        /// <summary>
        /// All arguments pass straight to the DAL query, including EntireExpiry and
        /// LocalOutputDirectory, which are not read here. A null or empty table is reported as "No
        /// transactions found!" and null is returned.
        /// </summary>
        public clsZipFile getMinimumSpanMargin(string UserID, string Password, string DataString, string Exchange, DateTime TransactionDate, bool EntireExpiry, string BranchCode, string ComputerName, string Called, string LocalOutputDirectory) 
        {
            DAL.dalMinimumSpanMargin _dalMinimumSpanMargin = new DAL.dalMinimumSpanMargin(_CurrUserObj);
            DataTable dt = _dalMinimumSpanMargin.getMinimumSpanMargin(UserID, Password, DataString, Exchange, TransactionDate, EntireExpiry, BranchCode, ComputerName, Called, LocalOutputDirectory);
            if (!(dt == null || dt.Rows.Count <= 0))
            {
                List<MinimumSpanMarginEntity> _MinimumSpanMargin = fnMSMDetails(dt);
                return (Compressor.Execute(_MinimumSpanMargin));
            }
            else
            {
                DAL.DALException.SendMessage("No transactions found!");
                return (null);
            }
        }

        /// <summary>
        /// Maps each margin row to a MinimumSpanMarginEntity. ExpiryDate stays text, Mlot goes
        /// through bllBase.Int32 and the margin amounts through ModelConverters.Double. Per-lot and
        /// per-unit figures are copied from the table, not derived here.
        /// </summary>
        private List<MinimumSpanMarginEntity> fnMSMDetails(DataTable gDataTable)
        {
            List<MinimumSpanMarginEntity> _ColMsm = null;
            // getMinimumSpanMargin checks the row count before calling, so this null return is not
            // reached from that path.
            if (gDataTable.Rows.Count == 0) return null;
            else
            {
                _ColMsm = (from DataRow gRow1 in gDataTable.Rows
                           select new MinimumSpanMarginEntity()
                            {
                                Symbol = bllBase.String(gRow1["Symbol"]),
                                ExpiryDate = bllBase.String(gRow1["ExpiryDate"]),
                                SpanMargin = ModelConverters.Double(gRow1["SpanMargin"]),
                                ExposureMargin = ModelConverters.Double(gRow1["ExposureMargin"]),
                                Mlot = bllBase.Int32(gRow1["Mlot"]),
                                SpanMarginPerLot = ModelConverters.Double(gRow1["SpanMarginPerLot"]),
                                ExposureMarginPerLot = ModelConverters.Double(gRow1["ExposureMarginPerLot"]),
                                SpanMarginPerUnit = ModelConverters.Double(gRow1["SpanMarginPerUnit"]),
                                ExposureMarginPerUnit = ModelConverters.Double(gRow1["ExposureMarginPerUnit"]),
                                TotalMargin = ModelConverters.Double(gRow1["TotalMargin"]),
                                TotalMarginPerLot = ModelConverters.Double(gRow1["TotalMarginPerLot"]),
                                TotalMarginPerUnit = ModelConverters.Double(gRow1["TotalMarginPerUnit"])
                            }).ToList();
                return _ColMsm;
            }
        }
    }
}
