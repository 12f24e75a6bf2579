/*
 * Turns client bill queries into results for callers. DAL classes return DataTables, the Fill
 * methods map the rows into model lists with a default for each missing column, and the results
 * are compressed, returned raw, or printed to text files and zipped. getClientBill and
 * getClientBillReport pair the bill table with an exchange list built by FillExchangemaster, and
 * then overwrite its jurisdiction, CIN and PAN values from the first setup-parameter row.
 * getClientBillDosFile chains the bill query, the client list, the exchange list and per-client
 * bill summary lookups, then hands everything to a derivative printer and a cash printer. Every
 * DAL call receives the user object held by the instance, and getClientBill changes that object
 * for the length of its queries when a PAN is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Model;
using ExcelFiles;
  
namespace BLL
{
    /// <summary>
    /// Business layer for client bills. Each instance is bound to one user object, which every DAL
    /// call built here receives.
    /// </summary>
    public class bllClientBill 
    {
        Model.NotionalPrfLossFilterCriteria _objLossFilterCriteria = new Model.NotionalPrfLossFilterCriteria();  
        string lcLedgerBillClearingNo = String.Empty;
        string lcLedgerExchangeCode = String.Empty;
        List<Model.NotionalProfitLossDerEntity> lstClientBillDerivative = new List<Model.NotionalProfitLossDerEntity>();
        List<Model.TransactionEntity> ltrnTransaction = new List<Model.TransactionEntity>();
        List<Model.ConfirmStatementEntity> confirmstatement = new List<Model.ConfirmStatementEntity>();
        /// <summary>
        /// Holds the bill table from the most recent getClientBill call, so it stays on the
        /// instance after that call returns. getClientBillDosFile declares a local with the same
        /// name, which hides this field inside that method.
        /// </summary>
        System.Data.DataTable tbGetClientBill = null;

        /// <summary>
        /// Stores the user object without checking it. Every DAL class built later in this class is
        /// constructed with it.
        /// </summary>
        public bllClientBill(Model.modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// getClientBill assigns BranchID, UserName and Password through this property, so the user
        /// object must be a reference type. Those temporary changes are therefore seen by any other
        /// holder of the same object until they are restored.
        /// </summary>
        Model.modUser CurrUserObj
        {
            get;
            set;
        }

        /// <summary>
        /// Loads the client list and returns it compressed as a list of ClientEntity.
        /// </summary>
        public Model.clsZipFile getClientList(int _Angleselection, string _Ordercriteria,string tcBillFilter,string tcStartclientcode,string tcEndclientcode,string tcStartclientname,string tcEndclientname,string tcClientfilter)
      {
          // All eight filter arguments go to the DAL unchanged. No validation or defaulting
          // happens in this layer.
          System.Data.DataTable vDataTable = new DAL.dalClientBill(CurrUserObj).getClientList(
                _Angleselection, _Ordercriteria,tcBillFilter,tcStartclientcode,tcEndclientcode,tcStartclientname,tcEndclientname,tcClientfilter);
            // FillAccounts returns null for a null table, so in that case null is what gets
            // compressed.
            return Compressor.Execute<List<Model.ClientEntity>>(FillAccounts(vDataTable));
        }
        /// <summary>
        /// Builds one ClientEntity per row, in table order. Column presence is tested for each
        /// field on each row, so a table that lacks a column gives that field's default on every
        /// row. RECORDNUMBER is the row's 1-based position, found with Rows.IndexOf, so the third
        /// row gets 3. Code columns are read with bllBase.StringWithoutTrim, while the three mail
        /// columns use bllBase.String. TOTALRECORDS is read as Int64 and is 0 when its column is
        /// absent.
        /// </summary>
        public List<Model.ClientEntity> FillAccounts(System.Data.DataTable vDataTable)
        {
            List<Model.ClientEntity> info = null;
            // A null table yields a null list, not an empty one, so callers must check for null.
            if (vDataTable != null)
                info = (from DataRow dr in vDataTable.Rows
                        select new Model.ClientEntity()
                        {
                            // Two source shapes are accepted: "Client_Code"/"Client_Name" or
                            // "cclientcode"/"cclientname". When neither column exists the field is
                            // empty rather than an error.
                            OOWNCODE = vDataTable.Columns.Contains("Client_Code") ? bllBase.StringWithoutTrim(dr["Client_Code"]) : vDataTable.Columns.Contains("cclientcode") ? bllBase.StringWithoutTrim(dr["cclientcode"]) : string.Empty,
                            FIBSACCT = vDataTable.Columns.Contains("Client_Name") ? bllBase.StringWithoutTrim(dr["Client_Name"]) : vDataTable.Columns.Contains("cclientname") ? bllBase.StringWithoutTrim(dr["cclientname"]) : string.Empty,
                            BRCODE = vDataTable.Columns.Contains("Branchcode") ? bllBase.StringWithoutTrim(dr["Branchcode"]) : "",
                            CTERMCODE = vDataTable.Columns.Contains("ctermcode") ? bllBase.StringWithoutTrim(dr["ctermcode"]) : "",
                            FIBSTYPE = vDataTable.Columns.Contains("fibstype") ? bllBase.StringWithoutTrim(dr["fibstype"]) : "",
                            CODE = vDataTable.Columns.Contains("ccode") ? bllBase.StringWithoutTrim(dr["ccode"]) : "",
                            FAMILY = vDataTable.Columns.Contains("cfamilycode") ? bllBase.StringWithoutTrim(dr["cfamilycode"]) : "",
                            SUBCODE = vDataTable.Columns.Contains("csubcode") ? bllBase.StringWithoutTrim(dr["csubcode"]) : "",
                            GROUPCODE = vDataTable.Columns.Contains("Groupcode") ? bllBase.StringWithoutTrim(dr["Groupcode"]) : "",
                            SUBFAMILY = vDataTable.Columns.Contains("csubfamilycode") ? bllBase.StringWithoutTrim(dr["csubfamilycode"]) : "",
                            CINTRODUCERCODE = vDataTable.Columns.Contains("cintroducercode") ? bllBase.StringWithoutTrim(dr["cintroducercode"]) : "",
                            CRELATIONSHIPCODE = vDataTable.Columns.Contains("crelationshipcode") ? bllBase.StringWithoutTrim(dr["crelationshipcode"]) : "",
                            DEALERCODE = vDataTable.Columns.Contains("cdealercode") ? bllBase.StringWithoutTrim(dr["cdealercode"]) : "",
                            TOTALRECORDS=vDataTable.Columns.Contains("TotalRecord")?bllBase.Int64(dr["TotalRecord"]):0,
                            TOMailAddress = vDataTable.Columns.Contains("cto_maiL_address") ? bllBase.String(dr["cto_maiL_address"]) : "",
                            CCMailAddress = vDataTable.Columns.Contains("ccc_mail_address") ? bllBase.String(dr["ccc_mail_address"]) : "",
                            BCCMailAddress = vDataTable.Columns.Contains("cbcc_mail_address") ? bllBase.String(dr["cbcc_mail_address"]) : "",
                            RECORDNUMBER= vDataTable.Rows.IndexOf(dr) + 1
                        }).ToList();
            // A null table gives null here, and a table with no rows gives an empty list.
            return info;
        }
        /// <summary>
        /// Loads bill rows and returns them compressed. lstSebiRegino always comes back non-null
        /// and holds one entry per exchange, with firm details from setup parameters laid over it.
        /// </summary>
        public Model.clsZipFile getClientBill(int tnEntireexchange,string tcExchangecode,int tnEntirebooktype,string tcBooktypecode ,int tnStartsettlement,int tnEndSettlement,int tnIgnorefirmnumber,int tnAngleselection,
        int tnDatasessionid,string tcClientcode,string tcClientFilter,string tcStartclientname,string tcEndclientname,bool tlStockexchange,string tcDbillCashsettlementfilter,string tcDbillFosettlementfilter,string tcCbillCashsettlementfilter,string tcCbillFosettlementfilter,
         int tnEntireDates, DateTime tdStartDate, DateTime tdEndDate,string tcPANNo,string tcBranchCode,out List<Model.GetSebiRegJurisdiction> lstSebiRegino,bool tlBrowsedata)
        {
            // Given a value before any query runs, so the out parameter is set on every normal
            // return. The FillExchangemaster result replaces this empty list later.
            lstSebiRegino = new List<Model.GetSebiRegJurisdiction>();
            // These hold the values to restore. They only matter when a PAN is given. Otherwise
            // the finally block skips the restore and the "NOTHING" defaults are never read.
            string branchcode = string.Empty;
            string lclogInuser = "NOTHING"; string lcloggedInPassword ="NOTHING";
            // When a PAN is given, the user's branch is switched to tcBranchCode and the user name
            // and password are set to "NOTHING". This lasts for the bill, exchange and setup
            // queries below.
            if (!string.IsNullOrWhiteSpace(tcPANNo))
            {
                branchcode = CurrUserObj.BranchID;
                // tcBranchCode is applied even when it is empty. Only the PAN decides whether the
                // switch happens.
                CurrUserObj.BranchID = tcBranchCode;
                lclogInuser = CurrUserObj.UserName;
                lcloggedInPassword = CurrUserObj.Password;
                CurrUserObj.UserName ="NOTHING";
                CurrUserObj.Password ="NOTHING";
				 
            }
            // Declared outside the try so the overlay step after the finally block can read it.
            System.Data.DataTable tbsetupparameters = null;
            try
            {
                // The result goes into the instance field, not a local, and FillClientBill maps it
                // after the user object has been restored. tlBrowsedata is passed through from the
                // caller here, whereas getClientBillReport and getClientBillDosFile always pass
                // false.
                tbGetClientBill = new DAL.dalClientBill(CurrUserObj).getClientBill(tnEntireexchange, tcExchangecode, tnEntirebooktype,tcBooktypecode,
                    tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter,
                   tnEntireDates, tdStartDate, tdEndDate,tlBrowsedata);
                // The angle selection here is always 1, whatever tnAngleselection was passed in.
                System.Data.DataTable tbGetexchangemaster = new DAL.dalLDClassLibrary(CurrUserObj).getExchangeparameter(1, tnDatasessionid, string.Empty, string.Empty, "EXCHANGE");
                // A null exchange table makes FillExchangemaster throw. The finally block below
                // still restores the user object before that exception leaves this method.
                lstSebiRegino = FillExchangemaster(tbGetexchangemaster);         
                // The setup table may come back null or empty. Both cases are tested before it is
                // used below.
                tbsetupparameters = new DAL.dalLDClassLibrary(CurrUserObj).getsetupparameters(0, 1);
            }
            finally
            {
                // Restores the branch, user name and password saved above, also when one of the
                // three DAL calls throws. It must run after all three, because they read the user
                // object while it is in its switched state.
                if (!string.IsNullOrWhiteSpace(tcPANNo))
                {
                    CurrUserObj.BranchID = branchcode;
                    CurrUserObj.UserName = lclogInuser;
                    CurrUserObj.Password = lcloggedInPassword;
                }
            }

            // With no setup rows, each exchange keeps the jurisdiction, CIN and PAN that
            // FillExchangemaster read from its own optional columns, or empty strings if those
            // columns were absent.
            if (tbsetupparameters != null && tbsetupparameters.Rows.Count > 0)
            {
                // Every exchange entry gets the same jurisdiction, CIN and PAN from the first
                // setup row. This replaces any per-exchange values read by FillExchangemaster.
                lstSebiRegino.ForEach(DN => DN.JURIDICATION = tbsetupparameters.Rows[0]["cjurisdiction"].ToString());
                lstSebiRegino.ForEach(DN => DN.CCINNUMBER = tbsetupparameters.Rows[0]["cin_numb"].ToString());
                lstSebiRegino.ForEach(DN => DN.PANGIR=tbsetupparameters.Rows[0]["cpan_no"].ToString());
            }
            // Mapping happens after the user object is restored and reads the field set above.
            // FillClientBill enumerates rows without a null check, so a null bill table throws
            // here.
            List<Model.GetClientBill> lstClientBill = FillClientBill(tbGetClientBill);

            // Only the bill list is compressed. The exchange data reaches the caller uncompressed,
            // through the out parameter.
            return Compressor.Execute<List<Model.GetClientBill>>(lstClientBill);

        }

        /// <summary>
        /// vDataTable must not be null because its rows are enumerated directly. A missing column
        /// falls back to a default. Dates default to DateTime.Now, numbers to 0 and codes to "NA"
        /// or "".
        /// </summary>
        public List<Model.GetClientBill> FillClientBill(System.Data.DataTable vDataTable)
        {
            List<Model.GetClientBill> info = null;
            // Stays null, so an amount that is zero or has no column becomes null, not 0.
            double? lsBussinessincome= null;
            // Credit and debit amounts each follow one rule. When the marker column (ccrmarker or
            // cdrmarker) contains "B/return", the amount is recomputed as rate times quantity, and
            // the quantity and rate fields are set to 0. For example, rate 12.5 and quantity 40
            // give an amount of 500 with quantity 0 and rate 0. Otherwise a stored amount of 0
            // becomes null and any other value is kept. The amount branch reads the marker, rate
            // and quantity columns directly, so a table with ncramount or ndramount must also have
            // the matching columns, or the DataRow indexer throws ArgumentException.
            info = (from DataRow dr in vDataTable.Rows
                    select new Model.GetClientBill()
                    {
                         // A missing date column falls back to DateTime.Now. It is evaluated
                         // separately for each field and row, so these values can differ slightly.
                         // Number fields default to 0, most code and name fields to "NA", and the
                         // hierarchy head and manager fields to "". Fields written with ?? also
                         // turn a null result from bllBase.String into "NA". CBOOKTYPECODE comes
                         // from the cclienttype column, and getClientBillDosFile uses that value
                         // to choose between the derivative and cash printers.
                         DCREDITDATE= vDataTable.Columns.Contains("ddatetime") ? bllBase.DateTime(dr["ddatetime"]) : System.DateTime.Now,
                         DEXPIRYDATE = vDataTable.Columns.Contains("closure_date") ? bllBase.DateTime(dr["closure_date"]) : System.DateTime.Now,
                         DDREDITDATE = vDataTable.Columns.Contains("dactiondatetime") ? bllBase.DateTime(dr["dactiondatetime"]) : System.DateTime.Now,
                         NSETTLEMENT = vDataTable.Columns.Contains("nsettno") ? bllBase.Double(dr["nsettno"]) : 0,
                         NMULTIPLY = vDataTable.Columns.Contains("nmultiply") ? bllBase.Double(dr["nmultiply"]) : 0,
                         NSTRIKPRICE = vDataTable.Columns.Contains("nstrikeprice") ? bllBase.Double(dr["nstrikeprice"]) : 0,
                         NCRTRANSNO = vDataTable.Columns.Contains("ncrtransno") ? bllBase.Double(dr["ncrtransno"]) : 0,
                         NDRTRANSNO = vDataTable.Columns.Contains("ndrtransno") ? bllBase.Double(dr["ndrtransno"]) : 0,
                         NCRNOTINCL = vDataTable.Columns.Contains("ncrnotincl") ? bllBase.String(dr["ncrnotincl"]) : "",
                         NDRNOTINCL = vDataTable.Columns.Contains("ndrnotincl") ? bllBase.String(dr["ndrnotincl"]) : "",
                         NCRBROK = vDataTable.Columns.Contains("ncr_brok") ? bllBase.Double(dr["ncr_brok"]) : 0,
                         NDRBROK = vDataTable.Columns.Contains("ndr_brok") ? bllBase.Double(dr["ndr_brok"]) : 0,
                         NCRAMOUNT = vDataTable.Columns.Contains("ncramount") ? bllBase.String(dr["ccrmarker"]).Contains("B/return") ? ((double?)(bllBase.Double(dr["nsettrate"]) * bllBase.Double(dr["ncrquantity"]))) : (bllBase.Double(dr["ncramount"]) == 0d ? lsBussinessincome : bllBase.Double(dr["ncramount"])) : lsBussinessincome,
                         NCRQTY = vDataTable.Columns.Contains("ncrquantity") ? (bllBase.String(dr["ccrmarker"]).Contains("B/return") ? 0 : bllBase.Double(dr["ncrquantity"])) : 0,
                         NCRRATE = vDataTable.Columns.Contains("nsettrate") ? (bllBase.String(dr["ccrmarker"]).Contains("B/return") ? 0 : bllBase.Double(dr["nsettrate"])) : 0,
                         NDRAMOUNT = vDataTable.Columns.Contains("ndramount") ? bllBase.String(dr["cdrmarker"]).Contains("B/return") ? ((double?)(bllBase.Double(dr["ndrquantity"]) * bllBase.Double(dr["ndrrate"]))) : (bllBase.Double(dr["ndramount"]) == 0d ? lsBussinessincome : bllBase.Double(dr["ndramount"])) : lsBussinessincome,
                         NDRQTY = vDataTable.Columns.Contains("ndrquantity") ? (bllBase.String(dr["cdrmarker"]).Contains("B/return") ? 0 : bllBase.Double(dr["ndrquantity"])) : 0,
                         NDRRATE = vDataTable.Columns.Contains("ndrrate") ? (bllBase.String(dr["cdrmarker"]).Contains("B/return") ? 0 : bllBase.Double(dr["ndrrate"])) : 0,
                         CEXCH = vDataTable.Columns.Contains("cexch") ? bllBase.String(dr["cexch"]) : "NA",//Exchange code
                         CBOOKTYPE = vDataTable.Columns.Contains("cbooktype") ? bllBase.String(dr["cbooktype"]) : "NA",//Booktype
                         CCRMARKER = vDataTable.Columns.Contains("ccrmarker") ? bllBase.String(dr["ccrmarker"]) : "NA",
                         CSCRIPCODE =vDataTable.Columns.Contains("cscripcode") ? bllBase.String(dr["cscripcode"]) : "NA",
                         CSCRIPNAME =vDataTable.Columns.Contains("cscripname") ? bllBase.String(dr["cscripname"]) : "NA",
                         COPTIONTYPE = vDataTable.Columns.Contains("coptiontype") ? bllBase.String(dr["coptiontype"]) : "NA",
                         CBOOKTYPECODE = vDataTable.Columns.Contains("cclienttype") ? bllBase.String(dr["cclienttype"]) : "NA",
                         CCLIENTCODE =vDataTable.Columns.Contains("client_code") ? bllBase.String(dr["client_code"]) : "NA",
                         CCLIENTNAME =vDataTable.Columns.Contains("client_name") ? bllBase.String(dr["client_name"]) : "NA",
                         CDRMARKER = vDataTable.Columns.Contains("cdrmarker") ? bllBase.String(dr["cdrmarker"]) : "NA",
                         CBUYINDICATOR=vDataTable.Columns.Contains("cbuyindicator")?bllBase.String(dr["cbuyindicator"]):"NA",
                         CSELLINDICATOR=vDataTable.Columns.Contains("csellindicator")?bllBase.String(dr["csellindicator"]):"NA",
                         NPRODUCTCODE = vDataTable.Columns.Contains("cproductcode") ? bllBase.Double(dr["cproductcode"]) : 0,
                         NSELLMARKET = vDataTable.Columns.Contains("nsellmarket") ? bllBase.Double(dr["nsellmarket"]) : 0,
                         NBUYMARKET = vDataTable.Columns.Contains("nbuymarket") ? bllBase.Double(dr["nbuymarket"]) : 0,
                         NSELLDELQTY = vDataTable.Columns.Contains("nselldelqty") ? bllBase.Double(dr["nselldelqty"]) : 0,
                         NBUYDELQTY = vDataTable.Columns.Contains("nbuydelqty") ? bllBase.Double(dr["nbuydelqty"]) : 0,
                         PCSCRIPNAME = vDataTable.Columns.Contains("pscripname") ? bllBase.String(dr["pscripname"]) : "NA",
                         NSPECPROLOSS = vDataTable.Columns.Contains("ncrprofitloss") ? bllBase.Double(dr["ncrprofitloss"]) : 0,
                         Ctermcode = vDataTable.Columns.Contains("ctermcode") ? bllBase.String(dr["ctermcode"])??"NA" : "NA",
                         Cfamily =vDataTable.Columns.Contains("cfamilycode") ? bllBase.String(dr["cfamilycode"]) ??"NA" :"NA",
                         Cbranchcode= vDataTable.Columns.Contains("cbranchcode") ? bllBase.String(dr["cbranchcode"]) ??"NA" :"NA",
                         Csubfamily = vDataTable.Columns.Contains("csubfamilycode") ? bllBase.String(dr["csubfamilycode"]) ??"NA" :"NA",
                         Cdealercode= vDataTable.Columns.Contains("cdealercode") ? bllBase.String(dr["cdealercode"])??"NA" :"NA",
                         Cteamleader = vDataTable.Columns.Contains("cteamcode")? bllBase.String(dr["cteamcode"]) ??"NA" :"NA",
                         Cintroducercode= vDataTable.Columns.Contains("cintroducercode") ? bllBase.String(dr["cintroducercode"]) ??"NA" :"NA",
                         Crelationshipcode= vDataTable.Columns.Contains("crelationshipcode") ? bllBase.String(dr["crelationshipcode"])??"NA" :"NA",
                         Cregioncode= vDataTable.Columns.Contains("cregioncode") ? bllBase.String(dr["cregioncode"]) ??"NA" :"NA",
                         Czonalcode =vDataTable.Columns.Contains("czonalcode") ? bllBase.String(dr["czonalcode"]) ??"NA" :"NA",
                         Cregionname = vDataTable.Columns.Contains("cregionname") ? bllBase.String(dr["cregionname"]) ??"NA" :"NA",
                         Czonalname = vDataTable.Columns.Contains("czonalname") ? bllBase.String(dr["czonalname"]) ??"NA" :"NA",
                         Cbranchname = vDataTable.Columns.Contains("cbranchname") ? bllBase.String(dr["cbranchname"]) ??"NA" :"NA",
                         Cfamilyname = vDataTable.Columns.Contains("cfamilyname") ? bllBase.String(dr["cfamilyname"]) ??"NA" :"NA",
                         Csubfamilyname= vDataTable.Columns.Contains("csubfamilyname") ? bllBase.String(dr["csubfamilyname"]) ??"NA" :"NA",
                         Cteamleadername = vDataTable.Columns.Contains("cteamleadername") ? bllBase.String(dr["cteamleadername"]) ??"NA" :"NA",
                         Cintroducername = vDataTable.Columns.Contains("cintroducername") ? bllBase.String(dr["cintroducername"]) ??"NA" :"NA",
                         Crelationshipname = vDataTable.Columns.Contains("crelationshipname") ? bllBase.String(dr["crelationshipname"]) ??"NA" :"NA",
                         Cdealername = vDataTable.Columns.Contains("dealername") ? bllBase.String(dr["dealername"]) ??"NA" :"NA",
                         Cnationalheadcode = vDataTable.Columns.Contains("cnationalheadcode")? bllBase.String(dr["cnationalheadcode"]):"",
                         Cnationalheadname= vDataTable.Columns.Contains("cnationalheadname") ? bllBase.String(dr["cnationalheadname"]):"",
                         Cregionalheadcode= vDataTable.Columns.Contains("cregionalheadcode") ? bllBase.String(dr["cregionalheadcode"]):"",
                         Cregionalheadname= vDataTable.Columns.Contains("cregionalheadname") ? bllBase.String(dr["cregionalheadname"]):"",
                         Cregionalmanagercode= vDataTable.Columns.Contains("cregionalmanagercode") ? bllBase.String(dr["cregionalmanagercode"]):"",
                         Cregionalmanagername= vDataTable.Columns.Contains("cregionalmanagername") ? bllBase.String(dr["cregionalmanagername"]):"",
                         Careamanagercode= vDataTable.Columns.Contains("careamanagercode") ? bllBase.String(dr["careamanagercode"]):"",
                         Careamanagername= vDataTable.Columns.Contains("careamanagername") ? bllBase.String(dr["careamanagername"]):"",
                         Cbranchmanagercode= vDataTable.Columns.Contains("cbranchmanagercode") ? bllBase.String(dr["cbranchmanagercode"]):"",
                         Cbranchmanagername= vDataTable.Columns.Contains("cbranchmanagername") ? bllBase.String(dr["cbranchmanagername"]):"",
                         Cclusterheadcode= vDataTable.Columns.Contains("cclusterheadcode") ? bllBase.String(dr["cclusterheadcode"]):"",
                         Cclusterheadname= vDataTable.Columns.Contains("cclusterheadname") ? bllBase.String(dr["cclusterheadname"]):"",
                         Cteammanagercode= vDataTable.Columns.Contains("cteammanagercode") ? bllBase.String(dr["cteammanagercode"]):"",
                         Cteammanagername= vDataTable.Columns.Contains("cteammanagername") ? bllBase.String(dr["cteammanagername"]):"",                         
                    }).ToList();
            
            // A table with no rows gives an empty list.
            return info;

        }

        /// <summary>
        /// Same bill query as getClientBill, but with browse mode off and the caller's angle
        /// selection. The raw table is returned without mapping or compression.
        /// </summary>
        public System.Data.DataTable getClientBillReport(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection,
        int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter,
         int tnEntireDates, DateTime tdStartDate, DateTime tdEndDate, out List<Model.GetSebiRegJurisdiction> lstSebiRegNo)
        {
            // Set first, then replaced by the FillExchangemaster result. If a query throws, the
            // caller gets the exception instead of this list.
            lstSebiRegNo = new List<Model.GetSebiRegJurisdiction>();
            bool tlBrowsedata = false;
            System.Data.DataTable tbClientBill = new System.Data.DataTable();
            // Unlike getClientBill, the user object is not switched here. The result is kept in a
            // local rather than the instance field, so this method leaves tbGetClientBill as it
            // was.
            tbClientBill = new DAL.dalClientBill(CurrUserObj).getClientBill(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode,
                tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter,
               tnEntireDates, tdStartDate, tdEndDate, tlBrowsedata);
            // The caller's angle selection is passed here, while getClientBill always passes 1, so
            // the exchange query in this method depends on tnAngleselection.
            System.Data.DataTable tbGetexchangemaster = new DAL.dalLDClassLibrary(CurrUserObj).getExchangeparameter(tnAngleselection, tnDatasessionid, string.Empty, string.Empty, "EXCHANGE");
            lstSebiRegNo = FillExchangemaster(tbGetexchangemaster);
            // Same first-row overlay as in getClientBill. When setup rows exist, every exchange
            // ends up with identical jurisdiction, CIN and PAN values.
            System.Data.DataTable tbsetupparameters = new DAL.dalLDClassLibrary(CurrUserObj).getsetupparameters(0, 1);
            if (tbsetupparameters != null && tbsetupparameters.Rows.Count > 0)
            {
                lstSebiRegNo.ForEach(DN => DN.JURIDICATION = tbsetupparameters.Rows[0]["cjurisdiction"].ToString());
                lstSebiRegNo.ForEach(DN => DN.CCINNUMBER = tbsetupparameters.Rows[0]["cin_numb"].ToString());
                lstSebiRegNo.ForEach(DN => DN.PANGIR = tbsetupparameters.Rows[0]["cpan_no"].ToString());
            }
            // The bill table is returned exactly as the DAL gave it. Only the exchange list passes
            // through a Fill method.
            return tbClientBill;
        }

        /// <summary>
        /// cexchcode and csebiregno are required columns. The other columns are optional and
        /// default to empty or 0. NPrintLedgerBalance decides later whether ledger balances are
        /// looked up for that exchange.
        /// </summary>
        public List<Model.GetSebiRegJurisdiction> FillExchangemaster(System.Data.DataTable vDataTable)
        {
            // ToList runs the query at once. A null table therefore throws NullReferenceException,
            // and a missing cexchcode or csebiregno column throws ArgumentException, inside this
            // try. Nothing catches them, so they reach the caller. A table with no rows gives an
            // empty list.
            List<Model.GetSebiRegJurisdiction> info = null;
            try
            {
                info = (from DataRow dr in vDataTable.Rows
                        select new Model.GetSebiRegJurisdiction()
                        {
                            // CEXCHCODE is the key that getClientBillDosFile compares, after
                            // trimming, with each bill row's CEXCH. NPrintLedgerBalance defaults
                            // to 0 when its column is missing, and that turns off the ledger
                            // lookup for every exchange, because the lookup needs the value 1.
                            CEXCHCODE = bllBase.String(dr["cexchcode"]),
                            CSEBIREGNO = bllBase.String(dr["csebiregno"]),
                            JURIDICATION = vDataTable.Columns.Contains("cj") ? bllBase.String(dr["cj"]) : string.Empty,
                            CCINNUMBER = vDataTable.Columns.Contains("cin_no") ? bllBase.String(dr["cin_no"]) : string.Empty,
                            PANGIR = vDataTable.Columns.Contains("cpan_gir_no") ? bllBase.String(dr["cpan_gir_no"]) : string.Empty,
                            CLEARINGNO=vDataTable.Columns.Contains("cclearingno") ? bllBase.String(dr["cclearingno"]) : string.Empty,
                            NPrintLedgerBalance = vDataTable.Columns.Contains("nprint_Ledger_Balance") ? bllBase.Int32(dr["nprint_Ledger_Balance"]) : 0,
                        }).ToList();
            }
            finally
            {
            }
            return info;
        }
        /// <summary>
        /// FillAccounts is run, but the raw table is what gets returned.
        /// </summary>
        public System.Data.DataTable getClientListRpt(int _Angleselection, string _Ordercriteria, string tcBillFilter, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname, string tcClientfilter)
        {
            // Same DAL call and arguments as getClientList.
            System.Data.DataTable vDataTable = new DAL.dalClientBill(CurrUserObj).getClientList(
                  _Angleselection, _Ordercriteria, tcBillFilter, tcStartclientcode, tcEndclientcode, tcStartclientname, tcEndclientname, tcClientfilter);
            List<Model.ClientEntity> listClientEntity = new bllClientBill(CurrUserObj).FillAccounts(vDataTable);
            // The caller receives the DataTable from the DAL, including any columns that
            // FillAccounts does not map.
            return vDataTable;
        }

        /// <summary>
        /// Pass-through to the bill summary DAL. getClientBillDosFile calls the same DAL method
        /// directly, once per selected client, with the fixed arguments "EXCHANGE", "VAL" and 0.
        /// </summary>
        public System.Data.DataTable BillsummaryInformation(string tcBackend, int tnDatasessionid, string tcDbfalias, int tnIncludejv, int tnAngleselection,string tcBillsumfilter,string tcLedgersumfilter,DateTime tdLedgerdate,int tnClearbalance,DateTime tdTransactiondate)
        {
            System.Data.DataTable vDataTable = new DAL.dalBillSummary(CurrUserObj).Billsummary(tcBackend, tnDatasessionid, tcDbfalias, tnIncludejv, tnAngleselection, 
                 tcBillsumfilter,tcLedgersumfilter,tdLedgerdate,tnClearbalance,tdTransactiondate);
           
            return vDataTable;
        }

        /// <summary>
        /// Pass-through to the cash segment DAL. The settlement range and MainString are not
        /// checked in this layer.
        /// </summary>
        public System.Data.DataTable getBillsummaryInformation(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartvallan,int tnEndvallan,string MainString,DateTime tdStartDate,DateTime tdEndDate)
        {          
            System.Data.DataTable vDataTable = new DAL.dalCashSegmentCumulative(CurrUserObj).getBillsummaryInformation(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode,tnStartvallan,tnEndvallan,MainString,tdStartDate,tdEndDate);
           
            return vDataTable;
        }
        public System.Data.DataTable getBranchAddress()
        {
            System.Data.DataTable vDataTable = new System.Data.DataTable();
            // The caller receives whatever the DAL returns, null included. No mapping happens
            // here, because FillBranchAddress is a separate step.
            vDataTable = new DAL.dalClientBill(CurrUserObj).getBranchAddress();
            return vDataTable;
        }
        /// <summary>
        /// Maps only the branch name and address lines. A null table gives a null list.
        /// </summary>
        public List<Model.GetClientBill> FillBranchAddress(System.Data.DataTable vDataTable)
        {
            List<Model.GetClientBill> info = null;
            try
            {
                // Only the four branch fields are set. An absent column gives an empty string, and
                // every other GetClientBill field keeps its initial value.
                if (vDataTable != null)
                    info = (from DataRow dr in vDataTable.Rows
                            select new Model.GetClientBill()
                            {
                                CBranchName = vDataTable.Columns.Contains("cbranchname") ? bllBase.String(dr["cbranchname"]) : "",
                                CBranchAddress1 = vDataTable.Columns.Contains("caddress1") ? bllBase.String(dr["caddress1"]) : "",
                                CBranchAddress2 = vDataTable.Columns.Contains("caddress2") ? bllBase.String(dr["caddress2"]) : "",
                                CBranchAddress3 = vDataTable.Columns.Contains("caddress3") ? bllBase.String(dr["caddress3"]) : "",
                            }).ToList();
            }
            finally
            {
            }
            return info;
        }
        /// <summary>
        /// Resolves the download path plus the file name and rejects any result outside the
        /// download folder. For example, a name like "..\x.txt" climbs out of the folder and
        /// throws. An empty download path is treated as the current directory.
        /// </summary>
        private static void EnsureInDownloadPath(string fileName)
        {
            // The download path is read again for each check. The resolved names are compared, not
            // the raw strings, so relative segments are collapsed before the test.
            string basePath = bllBase.getDownloadPath();
            // The base is made absolute in the same way as the target, so the two strings can be
            // compared.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." + Path.DirectorySeparatorChar : basePath);
            // Plain concatenation is used, so the download path is expected to end in a separator.
            string fullPath = Path.GetFullPath(basePath + fileName);
            // The test is a case-insensitive prefix comparison. With a download path of C:\dl\,
            // the name sub\a.txt resolves to C:\dl\sub\a.txt and passes.
            if (!fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The output file name must stay within the download folder.", "fileName");
        }
        /// <summary>
        /// Writes the bill text files into the download folder and returns them zipped. Rows with
        /// book type "V5" go through the derivative ledger printer into ctxtFilename.txt. Rows with
        /// any other book type except "I0" go through the cash printer into ctxtFilenamecash.txt.
        /// </summary>
        public Model.clsZipFile getClientBillDosFile(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, int tnIgnorefirmnumber, int tnAngleselection,
       int tnDatasessionid, string tcClientcode, string tcClientFilter, string tcStartclientname, string tcEndclientname, bool tlStockexchange,string tcBillFilter, string tcDbillCashsettlementfilter, string tcDbillFosettlementfilter, string tcCbillCashsettlementfilter, string tcCbillFosettlementfilter,
        string ctxtFilename, int tnCopies, string gcCompanyName,string lcReportSelect, bool gcSetupDate, bool gcSetupTime, string lcReportNo, string lcReportType, List<Model.NotionalProfitLossDerEntity> _listGetClientBillDerEntity, Model.NotionalPrfLossFilterCriteria objClientBillFilterCriteria,
       int tnEntireDates, DateTime tdStartDate, DateTime tdEndDate, int tnEntireAccounts, int tnClearbalance, DateTime tdTransactiondate)
        {
            // The whole method runs inside this try, so any failure, including the
            // ArgumentException from the name checks, goes through the catch below.
            try
            {
                // Both output names are checked before any query runs, so a bad name fails without
                // touching the database.
                EnsureInDownloadPath(ctxtFilename + ".txt");
                EnsureInDownloadPath(ctxtFilename + "cash.txt");
                System.Data.DataTable tbGetClientBill;
                List<Model.GetClientBill> lstGetClientBill;
                System.Data.DataTable tbClients;
                List<Model.ClientEntity> lstClientEntity;

                // Browse mode is always off for the printed files, as it is in
                // getClientBillReport.
                bool tlBrowsedata = false;
                tbGetClientBill = new System.Data.DataTable();

                // This bill table is the local declared above, not the instance field. It is
                // mapped below and is also passed raw to each printer.
                tbGetClientBill = new DAL.dalClientBill(CurrUserObj).getClientBill(tnEntireexchange, tcExchangecode, tnEntirebooktype, tcBooktypecode,
                    tnStartsettlement, tnEndSettlement, tnIgnorefirmnumber, tnAngleselection, tnDatasessionid, tcClientcode, tcClientFilter, tcStartclientname, tcEndclientname, tlStockexchange, tcDbillCashsettlementfilter, tcDbillFosettlementfilter, tcCbillCashsettlementfilter, tcCbillFosettlementfilter,
                   tnEntireDates, tdStartDate, tdEndDate,tlBrowsedata);

                lstClientEntity = new List<Model.ClientEntity>();
                lstGetClientBill = new List<Model.GetClientBill>();

                // The client list is ordered by name and filtered by the same bill filter and
                // client range as the bills, so bill rows can be matched to clients.
                tbClients = new DAL.dalClientBill(CurrUserObj).getClientList(1, "Client_Name",tcBillFilter,string.Empty,string.Empty,tcStartclientname,tcEndclientname,tcClientcode);
                // A separate instance is built with the same user object, so the mapping runs
                // under the same user context.
                lstClientEntity = new bllClientBill(CurrUserObj).FillAccounts(tbClients);
                lstGetClientBill = FillClientBill(tbGetClientBill);
                lstGetClientBill = FillClientBill(tbGetClientBill);
                // Matching uses trimmed client codes. Bill rows with no matching client keep the
                // name from the bill query and get no address.
                lstGetClientBill.ForEach(GRL =>
                {
                    // OOWNCODE holds Client_Code or cclientcode, as set by FillAccounts. When
                    // several clients share a trimmed code, the first in the list is used, and the
                    // list was requested ordered by Client_Name.
                    Model.ClientEntity dtrow = lstClientEntity.Where(DRC => DRC.OOWNCODE.Trim().Equals(GRL.CCLIENTCODE.Trim())).FirstOrDefault();
                    // Returning from the lambda skips only the current bill row. ForEach carries
                    // on with the next one.
                    if (dtrow == null) { return; }
                    GRL.CCLIENTNAME = dtrow.FIBSACCT;
                    GRL.CAddress1 = dtrow.Address1;
                    // Address lines are joined with ",\n" so they print on separate lines, e.g.
                    // "Address2,\nAddress3" and "City-Pin,\nCountry".
                    GRL.CAddress2 = dtrow.Address2 + ",\n" + dtrow.Address3;
                    GRL.City = dtrow.CityName + "-" + dtrow.PinCode + ",\n" + dtrow.Country;
                });
                List<Model.GetSebiRegJurisdiction> lstSebiRegino;

                // The exchange list is built the same way as in getClientBillReport, using the
                // caller's angle selection.
                System.Data.DataTable tbGetexchangemaster = new DAL.dalLDClassLibrary(CurrUserObj).getExchangeparameter(tnAngleselection, tnDatasessionid, string.Empty, string.Empty, "EXCHANGE");
                lstSebiRegino = FillExchangemaster(tbGetexchangemaster);
                System.Data.DataTable tbsetupparameters = new DAL.dalLDClassLibrary(CurrUserObj).getsetupparameters(0, 1);
                if (tbsetupparameters != null && tbsetupparameters.Rows.Count > 0)
                {
                    lstSebiRegino.ForEach(DN => DN.JURIDICATION = tbsetupparameters.Rows[0]["cjurisdiction"].ToString());
                    lstSebiRegino.ForEach(DN => DN.CCINNUMBER = tbsetupparameters.Rows[0]["cin_numb"].ToString());
                    lstSebiRegino.ForEach(DN => DN.PANGIR = tbsetupparameters.Rows[0]["cpan_no"].ToString());
                }
                // Exchanges are visited in the order the exchange table returned them. An exchange
                // whose NPrintLedgerBalance is not 1 yields an empty client list and runs no
                // queries.
                foreach (var item in lstSebiRegino)
                {
                    // Only exchanges with NPrintLedgerBalance equal to 1 contribute, and each
                    // client code is taken once, using its first bill row. The balance lookup
                    // below therefore runs once per client per such exchange.
                    var lstBillClients = lstGetClientBill.Where(DN => DN.CEXCH.Trim()==item.CEXCHCODE.Trim() && item.NPrintLedgerBalance==1).GroupBy(DN => DN.CCLIENTCODE.Trim()).Select(DN => DN.First()).Where(DN => DN.CEXCH.Trim()==item.CEXCHCODE.Trim() && item.NPrintLedgerBalance==1).ToList();
                    // Each selected bill row is the first row for its client. Bill number, bill
                    // date and ledger balance are therefore set on that row only, not on the
                    // client's other rows.
                    lstBillClients.ForEach(DN => {
                        // The filters are joined in the order tcDbillCashsettlementfilter,
                        // tcCbillCashsettlementfilter, tcDbillFosettlementfilter,
                        // tcCbillFosettlementfilter. Then SETTLEMENT_FILTER_1 through _4 are
                        // renamed SETTLEMENT_FILTER_R, and SETTLEMENT_FILTER_5 becomes
                        // SETTLEMENT_FILTER_6. For example, "x SETTLEMENT_FILTER_2 y" becomes "x
                        // SETTLEMENT_FILTER_R y". objClientBillFilterCriteria.FinEndDate is passed
                        // as the ledger date, and the ledger summary filter is empty.
                        DataTable Tbdataclients = new DAL.dalBillSummary(CurrUserObj).Billsummary("EXCHANGE", tnDatasessionid, "VAL", 0, tnAngleselection,
                 (tcDbillCashsettlementfilter + tcCbillCashsettlementfilter + tcDbillFosettlementfilter + tcCbillFosettlementfilter).Replace("SETTLEMENT_FILTER_1", "SETTLEMENT_FILTER_R").Replace("SETTLEMENT_FILTER_2", "SETTLEMENT_FILTER_R").Replace("SETTLEMENT_FILTER_3", "SETTLEMENT_FILTER_R").Replace("SETTLEMENT_FILTER_4", "SETTLEMENT_FILTER_R").Replace("SETTLEMENT_FILTER_5", "SETTLEMENT_FILTER_6"),
                 string.Empty, objClientBillFilterCriteria.FinEndDate, tnClearbalance, tdTransactiondate);
                        // Summary rows must match the client code, exchange and client type of the
                        // bill row. The client code on the summary side is trimmed, but the bill
                        // side is not.
                        foreach (var item1 in Tbdataclients.AsEnumerable().Where(DRL => DRL.Field<String>("Client_Code").Trim()==DN.CCLIENTCODE && DRL.Field<String>("cexch").ToString().Trim()==DN.CEXCH.Trim() && DRL.Field<String>("cclienttype").ToString().Trim()==DN.CBOOKTYPECODE.Trim()))
                        {
                            // Only the summary row for the bill's own settlement sets bill number,
                            // date and closing balance. If several rows match, the last one wins.
                            if (Convert.ToInt64(item1["nsettno"]) == DN.NSETTLEMENT)
                            {
                                // The summary's nsettno is converted to Int64 before it is
                                // compared with the double NSETTLEMENT from FillClientBill, so a
                                // row for settlement 105 matches only a bill row holding exactly
                                // 105. CBillnumber comes from the summary's ccrmarker column and
                                // the balance from nclosebal.
                                DN.CBillnumber = item1["ccrmarker"].ToString();
                                DN.CBillDate =Convert.ToDateTime(item1["cDATETIME"]);
                                DN.NLedgerBalance= Convert.ToDouble(item1["nclosebal"]) ;
                            }
                        }
                    });
                }
                // These copies only feed the two Count checks below.
                List<Model.GetClientBill> LstrecordedClients = new List<Model.GetClientBill>();
                List<Model.GetClientBill> Lstbillclients = new List<Model.GetClientBill>();
                // These two lists decide which printer runs. "I0" rows fall into neither, but the
                // full list is still passed to each printer.
                List<Model.GetClientBill> lstCashBills = lstGetClientBill.Where(DN => DN.CBOOKTYPECODE == "V5").ToList();
                List<Model.GetClientBill> lstCashBillDOS = lstGetClientBill.Where(DN => DN.CBOOKTYPECODE != "V5" && DN.CBOOKTYPECODE != "I0").ToList(); // cash bill dos file
                LstrecordedClients.AddRange(lstCashBills);
                Lstbillclients.AddRange(lstCashBillDOS);

                string lcfilenamecash = string.Empty; string lcfilenamederivative = string.Empty; string trnfilename = string.Empty;
                // The derivative file is written only when there are "V5" rows. Otherwise
                // trnfilename stays empty.
                if (LstrecordedClients.Count > 0)
                {
                    // The printer is given a relative output name, ctxtFilename plus ".txt", which
                    // is the name EnsureInDownloadPath checked earlier. The financial year comes
                    // from the user object, not from a parameter.
                    ClientBillDerivatives.Ledger objbillledg = new ClientBillDerivatives.Ledger(CurrUserObj);
                    string _lcReportSelect = lcReportSelect;
                    objbillledg.lcReportNo = lcReportNo;
                    objbillledg.tcOutputfile = ctxtFilename  + ".txt";
                    objbillledg.tnTotcopies = tnCopies;
                    objbillledg.tcReportselect = lcReportSelect;
                    objbillledg.tcExchangecode = tcExchangecode;
                    objbillledg.gcSetUpRunDate = gcSetupDate;
                    objbillledg.gcSetUpRunTime = gcSetupTime;
                    objbillledg.gcFinancialyear = CurrUserObj.FinancialYear;
                    objbillledg.gcFirmname = gcCompanyName;
                    // lstGetClientBill now carries the client names, addresses and bill summary
                    // values set above, so all of those steps must run before this call.
                    objbillledg.PrintBody( _listGetClientBillDerEntity, objClientBillFilterCriteria, lstGetClientBill ,tbGetClientBill,lstSebiRegino);
                    // The full path is rebuilt by putting the download path in front of the name,
                    // the same concatenation the name check resolved.
                    trnfilename = bllBase.getDownloadPath() + objbillledg.tcOutputfile;
                }
                // The cash file is written only when there are rows of another book type.
                // Otherwise lcfilenamecash stays empty.
                if (Lstbillclients.Count > 0)
                {
                    // Set up the same way as the derivative printer, but "cash.txt" is appended to
                    // the file name so the two outputs do not overwrite each other.
                    ClientBillCashDos.Ledger objbillledgDos = new ClientBillCashDos.Ledger(CurrUserObj);
                    string _lcReportSelectcash = lcReportSelect;
                    objbillledgDos.lcReportNo = lcReportNo;
                    objbillledgDos.tcOutputfile = ctxtFilename  + "cash.txt";
                    objbillledgDos.tnTotcopies = tnCopies;
                    objbillledgDos.tcReportselect = lcReportSelect;
                    objbillledgDos.tcExchangecode = tcExchangecode;
                    objbillledgDos.gcSetUpRunDate = gcSetupDate;
                    objbillledgDos.gcSetUpRunTime = gcSetupTime;
                    objbillledgDos.gcFinancialyear = CurrUserObj.FinancialYear;
                    objbillledgDos.gcFirmname = gcCompanyName;
                    objbillledgDos.PrintBody(_listGetClientBillDerEntity, objClientBillFilterCriteria, lstGetClientBill, tbGetClientBill, lstSebiRegino);
                    lcfilenamecash = bllBase.getDownloadPath() + objbillledgDos.tcOutputfile ;
                }
                // For these two report selections, the cash file and then the derivative file are
                // appended into one text file, which is zipped. Any other selection zips the two
                // files side by side.
                if (lcReportSelect == bllBase.gcDerevativeCashBill || lcReportSelect == bllBase.gcCashBill)
                {
                    // getFileName supplies the base name for the combined file. File.Create below
                    // overwrites any existing file with that name.
                    string downloadpath = bllBase.getDownloadPath();
                    string lcCompFileName = bllBase.getFileName();
                    // The destination stream stays open across both copies. The cash text comes
                    // first, and the derivative text follows right after it with no separator.
                    using (var destStream = File.Create(downloadpath +lcCompFileName+ ".txt"))
                        foreach (string currentFile in new[] { lcfilenamecash, trnfilename })
                        {
                            // Empty names mark a file that was not written, and these are skipped.
                            // An empty output file is still created and zipped when neither was
                            // written.
                            if (currentFile != string.Empty)
                                using (var srcStream = File.OpenRead(currentFile))
                                    srcStream.CopyTo(destStream);
                        }
                    // The zip helper is given the bare name, without the download path the file
                    // was written under.
                    return ServerZip.fnZipData(lcCompFileName + ".txt");
                }
                else
                {
                    // Both paths are passed even when empty, so createZip receives an empty string
                    // for any file that was not written.
                    string lcCompFileName = bllBase.getFileName();
                    return Compressor.createZip(lcCompFileName, lcfilenamecash, trnfilename);
                }

            }

            catch (Exception exd)
            {
                // Every exception leaves the method through this rethrow. Nothing is handled here
                // for recovery.
                throw exd;
            }
        }
    }
}
