/*
 * Loads a cash/bank voucher by number for zoom display and returns it as a compressed bundle of
 * two separately serialised lists. GetCashBankRecPayZoom acts only for the option "CAJA": it gets
 * a DataSet from dalCashBankRecPayZoom, maps table 0 to voucher header rows and table 1 to posting
 * lines through toRolls, serialises each list with Compressor.ExeByte and compresses the pair with
 * Compressor.Execute. Position in the container list is what identifies each list, so a reader
 * must take header bytes first and line bytes second.
 */
using Model;
using DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Data.OleDb;
using A;

namespace BLL
{
    public class bllCashBankRecPayZoom
    {
        /// <summary>
        /// User context given at construction and forwarded to the DAL.
        /// </summary>
        modUser CurrUserObj;

        private modUser oFN = null;        
        string accessPath = string.Empty;
        string AccessConnection = string.Empty;

        public bllCashBankRecPayZoom(modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Any option other than "CAJA" (case-sensitive comparison) returns null without calling
        /// the DAL. The DataSet must carry at least two tables, or Tables[1] throws.
        /// </summary>
        public clsZipFile GetCashBankRecPayZoom(string tcVoucherno, string tcOptionName)
        {
            if (tcOptionName == "CAJA")
            {
                dalCashBankRecPayZoom oUser = new dalCashBankRecPayZoom(CurrUserObj);
                DataSet tables = oUser.GetCashBankRecPayZoom(tcVoucherno, tcOptionName);

                // toRolls returns object; these as-casts rely on each case string producing
                // exactly this list type, and would yield null otherwise.
                List<modCashBankRecPayZoom> ByteDataMod = toRolls(tables.Tables[0], "ByteDataMod") as List<modCashBankRecPayZoom>;
                List<CashrepaZoom> ByteDataMod2 = toRolls(tables.Tables[1], "ByteDataMod2") as List<CashrepaZoom>;

                List<ListContainer> list = new List<ListContainer>();

                // Header list goes in at index 0 and lines at index 1; the entries carry only
                // bytes, so they are told apart by position alone.
                list.Add(new ListContainer { ListItem = Compressor.ExeByte<List<modCashBankRecPayZoom>>(ByteDataMod) });
                list.Add(new ListContainer { ListItem = Compressor.ExeByte<List<CashrepaZoom>>(ByteDataMod2) });
                return Compressor.Execute<List<ListContainer>>(list);
            }
            return null;
        }
        /// <summary>
        /// Picks the mapping by casetype; an unrecognised casetype returns null.
        /// </summary>
        private object toRolls(DataTable dt, string casetype)
        {
            switch (casetype)
            {
                case "ByteDataMod":
                    // modCashBankRecPayZoom
                    return (from DataRow dr in dt.Rows
                            select new modCashBankRecPayZoom
                            {
                                // CBDATE is read unguarded, so the header table must contain it;
                                // every other column is optional and falls back to "" for text or
                                // 0 for numbers when the query leaves it out.
                                CBDATE = bllBase.DateTime(dr["CBDATE"]),
                                CBNUMBER = dt.Columns.Contains("CBNUMBER") ? bllBase.String(dr["CBNUMBER"]) : "",
                                BRANCHCODE = dt.Columns.Contains("BRANCHCODE") ? bllBase.String(dr["BRANCHCODE"]) : "",
                                EXCHANGE = dt.Columns.Contains("EXCHANGE") ? bllBase.String(dr["EXCHANGE"]) : "",
                                CBOOWNCODE = dt.Columns.Contains("CBOOWNCODE") ? bllBase.String(dr["CBOOWNCODE"]) : "",
                                CBANKNAME = dt.Columns.Contains("CBANKNAME") ? bllBase.String(dr["CBANKNAME"]) : "",
                                CBAMOUNT = dt.Columns.Contains("CBAMOUNT") ? bllBase.Double(dr["CBAMOUNT"]) : 0,
                                CHEQUE = dt.Columns.Contains("CHEQUE") ? bllBase.String(dr["CHEQUE"]) : "",

                            }).ToList();
                case "ByteDataMod2":
                    // CashrepaZoom
                    List<CashrepaZoom> lstJda = null;
                    lstJda = (from DataRow dr in dt.Rows
                              select new CashrepaZoom()
                              {
                                  // All line columns are optional, with the same "" or 0 defaults
                                  // when a column is absent.
                                  CBOOWNCODE = dt.Columns.Contains("CBOOWNCODE") ? bllBase.String(dr["CBOOWNCODE"]) : "",
                                  CBNAME = dt.Columns.Contains("CBNAME") ? bllBase.String(dr["CBNAME"]) : "",
                                  CBPOS = dt.Columns.Contains("CBPOS") ? bllBase.String(dr["CBPOS"]) : "",
                                  CBDEBIT = dt.Columns.Contains("CBDEBIT") ? bllBase.Double(dr["CBDEBIT"]) : 0,
                                  CBCREDIT = dt.Columns.Contains("CBCREDIT") ? bllBase.Double(dr["CBCREDIT"]) : 0,
                                  BANKNAME = dt.Columns.Contains("BANKNAME") ? bllBase.String(dr["BANKNAME"]) : "",
                                  BANKACCOUNTNUMBER = dt.Columns.Contains("BANKACCOUNTNUMBER") ? bllBase.String(dr["BANKACCOUNTNUMBER"]) : "",
                                  CHEQUE = dt.Columns.Contains("CHEQUE") ? bllBase.String(dr["CHEQUE"]) : "",

                                  NARRATION1 = dt.Columns.Contains("NARRATION1") ? bllBase.String(dr["NARRATION1"]) : "",
                                  NARRATION2 = dt.Columns.Contains("NARRATION2") ? bllBase.String(dr["NARRATION2"]) : "",
                                  NARRATION3 = dt.Columns.Contains("NARRATION3") ? bllBase.String(dr["NARRATION3"]) : "",
                                  NARRATION4 = dt.Columns.Contains("NARRATION4") ? bllBase.String(dr["NARRATION4"]) : "",
                                  JORDER = dt.Columns.Contains("JORDER") ? bllBase.Double(dr["JORDER"]) : 0,
                                  CASHBANKTYPE = dt.Columns.Contains("CASHBANKTYPE") ? bllBase.Double(dr["CASHBANKTYPE"]) : 0,
                              }).ToList();
                    // Lines are sorted ascending by JORDER; OrderBy is stable, so equal JORDER
                    // values keep table order, and when the column is absent every value is 0 and
                    // the table order stands.
                    return lstJda.OrderBy(a => a.JORDER).ToList(); ;
            }
            return null;
        }
    }
}
