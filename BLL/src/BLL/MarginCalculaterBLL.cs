/*
 * Converts margin-calculator data loaded through MarginCalculaterDAL into compressed clsZipFile
 * payloads. Each public method creates a DAL with the modUser given to the constructor and gets a
 * DataTable or DataSet from it. It maps the rows to model lists with the private fill methods,
 * serialises them with Compressor.ExeByte, groups them with Compressor.AddCollection and returns
 * the result of Compressor.Execute. The net-position and span-recalculation methods pack their
 * lists in a fixed order that readers must follow. The three Rakshak lookups pass a single list
 * straight to Execute, and that list is null when the query returns no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.LiveMarginReport;
using DAL;
using System.Data;
using FenraTo;

namespace BLL
{
   public class MarginCalculaterBLL
   {
       /// <summary>
       /// User configuration handed to every MarginCalculaterDAL this class creates; it is set only
       /// by the constructor.
       /// </summary>
       modUser _usrConfig = null;


       public MarginCalculaterBLL(modUser mUser)
       {
           this._usrConfig = mUser;
       }

       /// <summary>
       /// The flag chooses the payload shape. When true, reverse entries are packed as one list of
       /// modMrgnCalcAddPstn. When false, two items are packed in order: the net positions first,
       /// then combo data built from the scrip table, so consumers must unpack by position.
       /// </summary>
       public clsZipFile GetMarginCalculatorNetPosition(string UserId, string UserPass, string DataString,
                                                          DateTime TransactionDate, string ClientCode,
                                                          string Exchange, string BranchCode,bool  blrevereseentry)
       {
           DataTable dt = new DataTable();
           List<ListContainer> tmpLstCollection = new List<ListContainer>(); 
           if (blrevereseentry == true)
           {
               dt = (new MarginCalculaterDAL(_usrConfig).getreverseentry(UserId, UserPass, DataString, TransactionDate,
                                                          ClientCode,
                                                          Exchange, BranchCode));
               tmpLstCollection = new List<ListContainer>();
               tmpLstCollection = Compressor.AddCollection(Compressor.ExeByte(DrToModMrgnCalcAddPstn(dt)));
                       
                   }
                    
           else
           {
               dt = (new MarginCalculaterDAL(_usrConfig).GetMarginCalculatorNetPosition(UserId, UserPass, DataString, TransactionDate,
                                                        ClientCode,
                                                        Exchange, BranchCode));
               // Assumes GetScrip returns a DataSet with at least one table, because Tables[0] is
               // read without a check.
               DataSet dsScrip=new DAL.MarginCalculaterDAL(_usrConfig).GetScrip(Exchange,UserId,UserPass,DataString);
               tmpLstCollection = new List<ListContainer>();
               tmpLstCollection = Compressor.AddCollection(Compressor.ExeByte(DrToMarginValculaterEntity(dt)),
                       Compressor.ExeByte(BLLHelper.FillComboBoxSource(dsScrip.Tables[0],1,0)));
           }
           return Compressor.Execute(tmpLstCollection);
       }

       /// <summary>
       /// Runs the DAL's SLMarginReCalculate and packs two span lists from its first two tables; if
       /// the DataSet is null or has no tables, an empty collection is compressed instead.
       /// </summary>
       public clsZipFile SLMarginReCalculate(string p_UserId, string p_UserPass, string p_DataString,
                                                         DateTime p_TransactionDate, string p_Query,
                                                         string p_ClientCode, string p_CalledType,
                                                         string p_Exchange, string p_BranchCode, string ComputerName,
                                                         string p_Called, bool IsReCall,bool ConsideredComQty)
       {
           // Progress markers go to the error log before and after the DAL call, and again after
           // packing.
           bool Flag = LDException.WriteErrorLog("in BLL stored proc");
           DataSet tds = (new MarginCalculaterDAL(_usrConfig).SLMarginReCalculate(p_UserId, p_UserPass, p_DataString, p_TransactionDate,
                                                         p_Query,
                                                         p_ClientCode, p_CalledType,
                                                         p_Exchange, p_BranchCode, string.Empty,
                                                         p_Called, IsReCall,ConsideredComQty));
           Flag = LDException.WriteErrorLog("sp DS:");
           List<ListContainer> lstCollection = new List<ListContainer>();
           // Once any table is present, both Tables[0] and Tables[1] are read, so a one-table
           // result would throw here.
           if (tds != null && tds.Tables.Count > 0)
           {
              LDException.WriteErrorLog("sp tables count ::"+ tds.Tables.Count);
               // Type 2 tags rows from the first table and type 3 tags rows from the second, so
               // the items stay distinguishable after compression.
               lstCollection = Compressor.AddCollection(Compressor.ExeByte(FillSPanCalculaterList(tds.Tables[0],2)),
                   Compressor.ExeByte(FillSPanCalculaterList(tds.Tables[1], 3)));
               }
           Flag = LDException.WriteErrorLog("added to collection");
           return Compressor.Execute(lstCollection);
       }

       /// <summary>
       /// Maps each row to a SpanCalculater, stamping every item with the supplied type tag.
       /// </summary>
       private List<SpanCalculater> FillSPanCalculaterList(DataTable dt, int type)
       {

           var _list = from x in dt.Rows.Cast<System.Data.DataRow>()
                       select new SpanCalculater
                       {
                           Symbol = bllBase.String(x["scripcode"]),
                           Span = bllBase.Double(x["spanmrgn"]),
                           MVM = bllBase.Double(x["mvm"]),
                           TotalSpan = bllBase.Double(x["SPANTOTAL"]) == 0d ? bllBase.Double(x["spanmrgn"]) + bllBase.Double(x["mvm"]) : bllBase.Double(x["SPANTOTAL"]),
                           Type = type
                       };

                       // ToList runs the query now, so any conversion error surfaces inside this
                       // method rather than during compression.
                       return _list.ToList();
       }

       /// <summary>
       /// Packs one list of MarginVariablesEntity from the first table; when the DataSet is null or
       /// empty, an empty collection is compressed.
       /// </summary>
       public clsZipFile GetSPanVariables(string UserName, string Password, string DataString,
           string ExchangeCode, string ScripCOde, DateTime Tranate)
       {
           DataSet ds = new DAL.MarginCalculaterDAL(_usrConfig)
               .GetSPanVariables(UserName, Password, DataString, ExchangeCode, ScripCOde, Tranate);
           List<ListContainer> lstCollection = new List<ListContainer>();
           if (ds != null && ds.Tables.Count > 0)
           {
               lstCollection = Compressor.AddCollection(
                   Compressor.ExeByte(FillMarginVariablesList(ds.Tables[0])));
           }
           return Compressor.Execute(lstCollection);
       }
       /// <summary>
       /// vError is cleared first and then set by the DAL through its out parameter. When the table
       /// has no rows, lstCollection stays null and Execute receives null.
       /// </summary>
       public clsZipFile GetRakshakExpiryDates(string UserName, string Password, string DataString,
           string vExchangeCode, DateTime vTransactionDate, string vScripCode, out string vError)
       {
           vError = string.Empty;
           List<modAdndPstnCmbData> lstCollection = null;
           
           DataTable dt = (new MarginCalculaterDAL(_usrConfig)).GetRakshakExpiryDates(UserName, Password, DataString, vExchangeCode, vTransactionDate, vScripCode, out vError);
           // A null table is handled as a failed call to the data server and raised as a plain
           // Exception with this message.
           if(dt==null) throw new Exception(@"Able to contact to data server.");
           if(dt.Rows.Count>0) lstCollection = FillRakshakContract(dt);
           return Compressor.Execute(lstCollection);
       }
       public clsZipFile GetRakshakStrikePrice(string UserName, string Password, string DataString,
          string vExchangeCode, DateTime vTransactionDate, DateTime vExpiryDate, string vOptionType, string vScripCode, out string vError)
       {
           vError = string.Empty;
           List<modAdndPstnCmbData> lstCollection = null;
           List<ListContainer> tmpLstCollection = new List<ListContainer>();
           DataTable dt = (new MarginCalculaterDAL(_usrConfig)).GetRakshakStrikePrice(UserName, Password, DataString, vExchangeCode, vTransactionDate, vExpiryDate, vOptionType, vScripCode, out vError);
           if (dt == null) throw new Exception(@"Able to contact to data server.");
           // Same pattern as the expiry lookup: an exception when the table is null, and a null
           // list when it has no rows.
           if (dt.Rows.Count > 0) lstCollection = FillRakshakStrikePrice(dt);
           return Compressor.Execute(lstCollection);
       }
       public clsZipFile GetRakshakMarketLot(string UserName, string Password, string DataString,
         string vExchangeCode, DateTime vExpiryDate, string vScripCode, out string vError)
       {
           vError = string.Empty;
           List<modAdndPstnCmbData> lstCollection = null;
           DataTable dt = (new MarginCalculaterDAL(_usrConfig)).GetRakshakMarketLot(UserName, Password, DataString, vExchangeCode, vExpiryDate, vScripCode, out vError);
           // Same pattern as the other Rakshak lookups.
           if (dt == null) throw new Exception(@"Able to contact to data server.");
           if (dt.Rows.Count > 0) lstCollection = FillRakshakMarketLot(dt);
           return Compressor.Execute(lstCollection);
       }
       #region Fill Model List
       /// <summary>
       /// Each row becomes one MarginVariablesEntity. The expiry is kept as a ComboBoxData pair
       /// built from two separate columns, so the display text and the value can differ.
       /// </summary>
       private List<MarginVariablesEntity> FillMarginVariablesList(DataTable dt)
       {
           var lstCollection = from x in dt.Rows.Cast<DataRow>()
                               select new MarginVariablesEntity
                               {
                                   StrikePrice = bllBase.Double(x[@"STRIKE_PRICE"]),
                                   OptionType = bllBase.StringWithoutTrim(x[@"OPTION_TYPE"]),
                                   Expiry = new ComboBoxData
                                   {
                                       DisplayMember = bllBase.String(x[@"DISPLAY_EXPIRYDATE"]),
                                       CValueMember = bllBase.String(x[@"VALUE_EXPIRYDATE"])
                                   },
                                   MarketLot = bllBase.Int32(x[@"MARKETLOT"])
                               };
           return lstCollection.ToList();
       }

       /// <summary>
       /// Maps reverse-entry rows by column name; a missing column throws when the list is built.
       /// </summary>
       private List<modMrgnCalcAddPstn> DrToModMrgnCalcAddPstn(DataTable dt)
       {
           var _list = from x in dt.Rows.Cast<DataRow>()
                       select new modMrgnCalcAddPstn
                       {
                           CSCRIPTCODE = bllBase.String(x[@"CSCRIPTCODE"]),
                           NSTRIKEPRICE = bllBase.Double(x[@"NSTRIKEPRICE"]),
                           COPTIONTYPE = bllBase.String(x[@"COPTIONTYPE"]),
                           DEXPIRYDATE = bllBase.String(x[@"DEXPIRYDATE"]),
                           NQUANTITY = bllBase.Double(x[@"NQUANTITY"])
                       };
           return _list.ToList();
       }

       /// <summary>
       /// Maps net-position rows. Quantities go through Int32 and amounts through Double, so
       /// quantity columns must hold whole numbers that fit in Int32.
       /// </summary>
       private List<MarginValculaterEntity> DrToMarginValculaterEntity(DataTable dt)
       {
           var _list = from x in dt.Rows.Cast<DataRow>()
                       select new MarginValculaterEntity
                       {
                           Scripcode = bllBase.String(x["scripcode"]),
                           Strikeprice = bllBase.Double(x["strikeprice"]),
                           Ot = bllBase.String(x["ot"]),
                           Expdate = DateTime.ParseExact(bllBase.String(x["Expdate"]).Replace("-", " "), "dd MMM yyyy", null),
                           Netqty = bllBase.Int32(x["netqty"]),
                           Netval = bllBase.Double(x["netval"]),
                           Comqty = bllBase.Int32(x["comqty"]),
                           Mktrt = bllBase.Double(x["mktrt"]),
                           Bod = bllBase.Double(x["bod"]),
                           Bodval = bllBase.Double(x["bodval"]),
                           Buyqty = bllBase.Int32(x["buyqty"]),
                           Buyval = bllBase.Double(x["buyval"]),
                           Sellqty = bllBase.Int32(x["sellqty"]),
                           Sellval = bllBase.Double(x["sellval"]),
                           Spanmrgn = bllBase.Double(x["spanmrgn"]),
                           Mvm = bllBase.Double(x["mvm"]),
                           Mtm = bllBase.Double(x["mtm"])
                       };

           return _list.ToList();
       }

        private List<modAdndPstnCmbData> FillRakshakContract(DataTable dt)
        {
            // Returns null for an empty table, matching the caller, which also leaves its list
            // null in that case.
            if (dt.Rows.Count == 0) return null;
            // Iterating with "from DataRow x in dt.Rows" casts each row, which has the same effect
            // as the Cast<DataRow>() calls used above.
            var lstCollection = from DataRow x in dt.Rows
                                select new modAdndPstnCmbData
                                {
                                    // Value and display both hold the same dd-MMM-yyyy text. The
                                    // format call does not name a culture, so the current culture
                                    // supplies the month abbreviation.
                                    StringValueMember =BLLConverter.GetDateTime(x,"EXPIRYDATE").ToString("dd-MMM-yyyy"),
                                    StringDisplayMember =BLLConverter.GetDateTime(x,"EXPIRYDATE").ToString("dd-MMM-yyyy")
                                    
                                };
            return lstCollection.ToList();
        }
        private List<modAdndPstnCmbData> FillRakshakStrikePrice(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;
            var lstCollection = from DataRow x in dt.Rows
                                select new modAdndPstnCmbData
                                {
                                    // Each entry carries the strike as the display number, the
                                    // option type as the string value and the expiry as the date
                                    // value, so one row keeps all three together.
                                    DoubleDisplayMember = BLLConverter.GetDouble(x,"NSTRIKEPRICE"),
                                    StringValueMember = BLLConverter.TryGetString(x,"OPTION_TYPE"),
                                    DateValueMember=BLLConverter.GetDateTime(x, "EXPIRYDATE")

                                };
            return lstCollection.ToList();
        }

        private List<modAdndPstnCmbData> FillRakshakMarketLot(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;
            var lstCollection = from DataRow x in dt.Rows
                                select new modAdndPstnCmbData
                                {
                                    // The market lot fills both the display and value members,
                                    // with the row's expiry kept alongside as the date value.
                                    DoubleDisplayMember = BLLConverter.GetDouble(x, "MARKETLOT"),
                                    DoubleValueMember = BLLConverter.GetDouble(x, "MARKETLOT"),
                                    DateValueMember = BLLConverter.GetDateTime(x, "EXPIRYDATE")

                                };
            return lstCollection.ToList();
        }
        #endregion
   }
}
