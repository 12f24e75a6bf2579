/*
 * Builds two Oracle reports for the shared genfunction class. One lists customers, co-applicants
 * and corporate directors whose birthday falls on a given day, each with a greeting text filled
 * in. The other gives the latest market rate per scrip and day within a date range. Both public
 * methods take the open connection, firm number and other session values from the passed
 * ldclasslibrary object, check the connection and process bitness first, and bind values through
 * BindValue. After the first check, each exit closes the shared connection, writes a row count or
 * error text to gcErrormessage, and returns null on failure, so the connection must be opened
 * again before the next call.
 */
using System;
using System.Data;
using Velmera;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Reflection;

namespace genericfunctions
{
   public partial class genfunction
    {
        /// <summary>
        /// Names each new parameter after the command's current parameter count, so successive
        /// calls on one command give p0, p1, p2 and so on without clashing. A null value is sent as
        /// DBNull. Returns the placeholder with its leading colon, ready to splice into SQL. The
        /// placeholder must end up in the CommandText of the same command the parameter was added
        /// to, because numbering restarts at p0 for every new command.
        /// </summary>
        private static string BindValue(OracleCommand toCommand, object toValue)
        {
            string lcName = "p" + toCommand.Parameters.Count.ToString();
            toCommand.Parameters.Add(new OracleParameter(lcName, toValue ?? DBNull.Value));
            return ":" + lcName;
        }

        /// <summary>
        /// Returns one row per person whose birth month and day match tdTransactiondate, ignoring
        /// the year. Rows are limited to firms present in oth_financer, and optionally to branch
        /// lists or a list of firms. TRANSFERSTRING holds the message for each row.
        /// tnAngleselection is not read. Returns null if the connection is closed, the process is
        /// 32-bit on a 64-bit OS, the firm has no oth_financer row, no birthday template exists, or
        /// an exception is thrown.
        /// </summary>
        public DataTable Sendbirthdaysms(DateTime tdTransactiondate, int tnAngleselection, ldclasslibrary loVelmera,int tnIgnoreFirmnumber,string tcFirmfilter)
       {
              string lcSqlstring = string.Empty;
              string lcFilter = string.Empty;
              string lcWhere;
              DataTable ldbBirthday = new DataTable();
              lcWhere = string.Empty;  
              try
              {
                // This is the one failure exit that does not close the connection, because the
                // connection is not open at this point.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection with database not established.";
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is rejected; a 32-bit OS passes this check.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                            loVelmera.gcErrormessage = "This application is requires 64 bit Operating system.";

                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                    }
                }
                  

                    lcFilter = string.Empty;
                    ldbBirthday = new DataTable();
                    lcSqlstring = string.Empty;
                    lcFilter = string.Empty;
                    // Every parameter of the birthday query, from both the branch filter and the
                    // firm condition, is bound on this one command. Its p-numbers therefore run on
                    // across both steps, and this must be the command that later runs the
                    // assembled SQL.
                    OracleCommand loBirthdaycmd = new OracleCommand();
                    loBirthdaycmd.BindByName = true;
                  
                    
                    // Branch filtering applies only to ids that start with H and are not exactly
                    // HO. HO, and any id not starting with H, adds no branch condition.
                    if (loVelmera.gcBranchid.Substring(0, 1) == "H")
                    {
                      if(loVelmera.gcBranchid != "HO")
                      {
                          // With gnSubho set to 1, rows are limited to the codes in gaSubbranchho;
                          // otherwise they are limited to the single gcBranchcode.
                          if(loVelmera.gnSubho == 1)
                          {
                              lcFilter = lcFilter + " and a.branch_code in (";
                              // After binding element i, a blank next element closes the list and
                              // breaks, so trailing blank entries are ignored. Example: {B1, B2,
                              // "", ""} gives " and a.branch_code in (:p0,:p1 )". When no blank
                              // follows, the last element closes the list instead.
                              for(int i=0;i<= loVelmera.gaSubbranchho.Length - 1;i++)
                              {
                                  lcFilter = lcFilter + BindValue(loBirthdaycmd, loVelmera.gaSubbranchho[i]);
                                  if (i + 1 <= loVelmera.gaSubbranchho.Length -1)
                                  {
                                      if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                      {
                                          lcFilter = lcFilter + ",";
                                      }
                                      else
                                      {
                                          lcFilter = lcFilter + " )";
                                          break;
                                      }
                                  }
                                  else
                                  {
                                      lcFilter = lcFilter + " )";
                                  }
                              }


                              // If any of these seven filter flags is 1, a second IN condition on
                              // gaSubbranchcode is appended. It is joined to the first with AND,
                              // so a row must match both lists.
                              if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                              {
                                  lcFilter = lcFilter + " and a.branch_code in (";
                                
                                  for (int i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                    {
                                          // Every arm of this chain binds the same gaSubbranchcode
                                          // element, so which flag is set does not change the SQL
                                          // produced.
                                          if (loVelmera.gnFamilyfilter == 1)
                                          {
                                              lcFilter = lcFilter + BindValue(loBirthdaycmd, loVelmera.gaSubbranchcode[i]);
                                          }
                                          else if (loVelmera.gnSubFamilyfilter == 1)
                                          {
                                              lcFilter = lcFilter + BindValue(loBirthdaycmd, loVelmera.gaSubbranchcode[i]);
                                          }
                                          else if (loVelmera.gnDealerfilter == 1)
                                          {
                                              lcFilter = lcFilter + BindValue(loBirthdaycmd, loVelmera.gaSubbranchcode[i]);
                                          }
                                          else if (loVelmera.gnCurDealerfilter == 1)
                                          {
                                              lcFilter = lcFilter + BindValue(loBirthdaycmd, loVelmera.gaSubbranchcode[i]);
                                          }
                                          else if (loVelmera.gnTeamleaderfilter == 1)
                                          {
                                              lcFilter = lcFilter + BindValue(loBirthdaycmd, loVelmera.gaSubbranchcode[i]);
                                          }
                                          else if (loVelmera.gnIntroducerfilter == 1)
                                          {
                                              lcFilter = lcFilter + BindValue(loBirthdaycmd, loVelmera.gaSubbranchcode[i]);
                                          }
                                          else
                                          {
                                              lcFilter = lcFilter + BindValue(loBirthdaycmd, loVelmera.gaSubbranchcode[i]);
                                          }
                                          
                                          // Uses the same blank-terminated list rule as the
                                          // gaSubbranchho loop.
                                          if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                          {
                                              if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                              {
                                                 lcFilter = lcFilter + ",";
                                              }
                                              else
                                              {
                                                 lcFilter = lcFilter + " )";
                                                 break;
                                              }
                                          }  
                                          else
                                          {
                                              lcFilter = lcFilter + " )";
                                          }
                                    }
                                  // An empty gaSubbranchcode skips the loop, so one null parameter
                                  // closes the list. Comparing a column with null matches nothing
                                  // in SQL, so this condition then excludes every row.
                                  if (loVelmera.gaSubbranchcode.Length == 0)
                                  {
                                      lcFilter = lcFilter + BindValue(loBirthdaycmd, null) + " )";
                                  }
                              }
                          }
                          else
                          {
                              // The trailing space keeps the condition apart from lcWhere, which
                              // is appended directly after it.
                              lcFilter = " and a.branch_code =" + BindValue(loBirthdaycmd, loVelmera.gcBranchcode) + " ";
                          }
                          
                      }
                    }

                    lcSqlstring = string.Empty;                    
                    DataTable ldbOthersetting = new DataTable();
                    lcSqlstring = string.Empty;                                     
                    // The firm must have a row in oth_financer. Row 0's YourFirmName later
                    // supplies the sender name for the built-in greeting.
                    lcSqlstring = lcSqlstring + " select * from othersoft.oth_financer";
                    OracleCommand loOthersettingcmd = new OracleCommand();
                    loOthersettingcmd.BindByName = true;
                    lcSqlstring = lcSqlstring + " where Firmnumber = " + BindValue(loOthersettingcmd, loVelmera.gcFirmnumber) + "";
                    loOthersettingcmd.CommandText = lcSqlstring;
                    loOthersettingcmd.Connection = loVelmera.gcConn;
                    // The adapter is kept on the shared object and replaced by each query that
                    // follows.
                    loVelmera.moDataadapter = new OracleDataAdapter(loOthersettingcmd);
                    loVelmera.moDataadapter.Fill(ldbOthersetting);

                    // Stops before the birthday query runs, because row 0 of this table is read
                    // later.
                    if (ldbOthersetting.Rows.Count == 0)
                    {
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        loVelmera.gcErrormessage = "Unable to proceed. Reason : Supported Modes not available.";
                        return null; 
                    }

                    // With tnIgnoreFirmnumber equal to 1, tcFirmfilter is split on semicolons into
                    // quoted literals, with single quotes doubled. Example: "F1;F2" gives in
                    // ('F1','F2'). Any other value binds gcFirmnumber as a single firm instead.
                    if (tnIgnoreFirmnumber == 1)
                    {
                        lcWhere = " Where a.firm_number in ('" + tcFirmfilter.Replace("'", "''").Replace(";", "','") + "') ";
                    }
                    else
                    {
                        lcWhere = " Where a.firm_number= " + BindValue(loBirthdaycmd, loVelmera.gcFirmnumber) + " ";
                    }
                              


                    lcSqlstring = string.Empty;
                    // The inner union gathers six sources, each tagged with a type. Types 1 to 3
                    // are the customer cell, the co-applicant cell (only when cododavail is 1) and
                    // the director mobile. Types 4 to 6 take residence numbers for the same three
                    // groups, but only when their cell or mobile is null. Each source row
                    // therefore yields at most one number per person. RECORD_STATUS 9 rows are
                    // excluded throughout.
                    lcSqlstring = " select a.* from (";
                    lcSqlstring = lcSqlstring + " select firm_number,name,birthdate,cellnum,branch_code,code,emailid,";
                    // Creates an empty TRANSFERSTRING column of up to 2000 characters, which the
                    // loop below fills after the fetch.
                    lcSqlstring = lcSqlstring + " cast(null as varchar2(2000)) transferstring";
                    lcSqlstring = lcSqlstring + " from     (";
                    lcSqlstring = lcSqlstring + " SELECT firm_number,customer_name name,customer_cellnum cellnum,branch_code,";
                    lcSqlstring = lcSqlstring + " '1' customer_type,customer_dateofbirth birthdate,'' code,'' emailid";
                    lcSqlstring = lcSqlstring + " FROM othersoft.oth_customer WHERE RECORD_STATUS <> 9";
                    lcSqlstring = lcSqlstring + " and customer_cellnum is not null";
                    lcSqlstring = lcSqlstring + " union all SELECT firm_number ,coappname name,cocellnum cellnum,branch_code,";
                    lcSqlstring = lcSqlstring + " '2' customer_type,codob birthdate,'' code,'' emailid";
                    lcSqlstring = lcSqlstring + " FROM othersoft.oth_customer WHERE RECORD_STATUS <> 9 and  cododavail = 1";
                    lcSqlstring = lcSqlstring + " and cocellnum is not null";
                    lcSqlstring = lcSqlstring + " union all SELECT firm_number ,directors_name name ,directors_mobilenumber cellnum,branch_code,";
                    lcSqlstring = lcSqlstring + " '3' customer_type,dateofbirth birthdate ,'' code,'' emailid";
                    lcSqlstring = lcSqlstring + " FROM othersoft.Oth_corporatecustdirectors WHERE RECORD_STATUS <> 9";
                    lcSqlstring = lcSqlstring + " and directors_mobilenumber is not null";
                    lcSqlstring = lcSqlstring + " union all SELECT firm_number,customer_name name,customer_phoneres cellnum,branch_code,";
                    lcSqlstring = lcSqlstring + " '4' customer_type,customer_dateofbirth birthdate,'' code,'' emailid ";
                    lcSqlstring = lcSqlstring + " FROM othersoft.oth_customer WHERE RECORD_STATUS <> 9 and customer_cellnum is null";
                    lcSqlstring = lcSqlstring + " and customer_phoneres is not null";
                    lcSqlstring = lcSqlstring + " union all SELECT firm_number ,coappname name,coresnumber cellnum,branch_code,";
                    lcSqlstring = lcSqlstring + " '5' customer_type,codob birthdate,'' code,'' emailid ";
                    lcSqlstring = lcSqlstring + " FROM othersoft.oth_customer WHERE RECORD_STATUS <> 9 and  cododavail = 1 and cocellnum is null";
                    lcSqlstring = lcSqlstring + " and coresnumber is not null";
                    lcSqlstring = lcSqlstring + " union all SELECT firm_number ,directors_name name ,directors_resnumber cellnum,branch_code,";
                    lcSqlstring = lcSqlstring + " '6' customer_type,dateofbirth birthdate ,'' code,'' emailid ";
                    lcSqlstring = lcSqlstring + " FROM othersoft.Oth_corporatecustdirectors WHERE RECORD_STATUS <> 9 and directors_mobilenumber is null";
                    lcSqlstring = lcSqlstring + " and directors_resnumber is not null";
                    // Matches on month and day only: the transaction date is formatted as
                    // yyyymmdd, then reduced to mmdd. A leap-day birthdate therefore matches only
                    // when the transaction date is also a leap day. lcFilter starts with "and"
                    // because it lands in the join's ON clause. lcWhere then opens the WHERE
                    // clause that the following "and" lines extend. The inner join keeps only
                    // firms found in oth_financer.
                    lcSqlstring = lcSqlstring + " ) y where to_char(y.birthdate,'mmdd') = to_char(to_date('" + tdTransactiondate.ToString("yyyyMMdd") + "','yyyymmdd'),'mmdd') ) a inner join (select distinct firm_number from othersoft.oth_financer) z on z.firm_number = a.firm_number" + lcFilter + lcWhere;
                    lcSqlstring = lcSqlstring + " and a.cellnum is not null";
                    lcSqlstring = lcSqlstring + " and a.birthdate is not null";
                    lcSqlstring = lcSqlstring + " and a.name is not null";
                    lcSqlstring = lcSqlstring + " order by";
                    lcSqlstring = lcSqlstring + " a.name";


                    // With BindByName set, the parameters bound during the branch and firm steps
                    // are matched by name, not by the order they were added.
                    loBirthdaycmd.CommandText = lcSqlstring;
                    loBirthdaycmd.Connection = loVelmera.gcConn;
                    loVelmera.moDataadapter = new OracleDataAdapter(loBirthdaycmd);
                    loVelmera.moDataadapter.Fill(ldbBirthday);


                     DataTable ldbtemplate;
                    ldbtemplate = new DataTable();
                    lcSqlstring = string.Empty;

                    // Fetches the birthday template: messagetype 3 for the current firm and
                    // financial year, excluding status 9. Only the first row is used.
                    lcSqlstring = lcSqlstring + " select 'BirthdayReminder' as headername,";
                    lcSqlstring = lcSqlstring + " message transferstring,";
                    lcSqlstring = lcSqlstring + " messageoption";
                    lcSqlstring = lcSqlstring + " from othersoft.oth_commsettdesc ";
                    lcSqlstring = lcSqlstring + " where record_status <> 9";
                    lcSqlstring = lcSqlstring + " and messagetype = 3";
                    OracleCommand loTemplatecmd = new OracleCommand();
                    loTemplatecmd.BindByName = true;
                    lcSqlstring = lcSqlstring + " and firmnumber = " + BindValue(loTemplatecmd, loVelmera.gcFirmnumber) + "";
                    lcSqlstring = lcSqlstring + " and finyear = " + BindValue(loTemplatecmd, loVelmera.gcFinancialyear) + "";


                    loTemplatecmd.CommandText = lcSqlstring;
                    loTemplatecmd.Connection = loVelmera.gcConn;
                    loVelmera.moDataadapter = new OracleDataAdapter(loTemplatecmd);
                    loVelmera.moDataadapter.Fill(ldbtemplate);


                    // A missing template makes the method return null, even though the birthday
                    // rows have already been fetched.
                    if (ldbtemplate.Rows.Count == 0)
                    {
                        loVelmera.gcErrormessage = "Unable to proceed. Reason : Message template not available";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }

                    string lcsmsoption = string.Empty;
                    string lcMessage = string.Empty;
                    // MessageOption chooses the string put into lcsmsoption, and only the built-in
                    // greeting uses it. Convert.ToUInt32 throws on a null or negative value, which
                    // sends control to the catch block.
                    switch(Convert.ToUInt32(ldbtemplate.Rows[0]["MessageOption"]))
                   {
                       case 5: lcsmsoption = "https://" ; break;
                       case 6:
                       case 10:
                       case 11: lcsmsoption = "https://"; break;
                       case 2: lcsmsoption = "https://"; break;
                       case 7: lcsmsoption = "https://"; break;
                       default :lcsmsoption = "https://www."; break;
                   }
                   // Fills TRANSFERSTRING for each birthday row in place. A row with an empty
                   // cellnum keeps its null message.
                   for(int i=0;i <= ldbBirthday.Rows.Count - 1;i++)
                   {
                       if (!String.IsNullOrEmpty( Convert.ToString(ldbBirthday.Rows[i]["cellnum"])))
                       {
                            // A blank template text selects the built-in greeting, built from the
                            // person's trimmed name, lcsmsoption and the firm's YourFirmName. The
                            // marker removals afterwards strip any of those markers the string
                            // happens to contain.
                            if (ldbtemplate.Rows.Count == 0 || String.IsNullOrWhiteSpace( Convert.ToString(ldbtemplate.Rows[0]["TRANSFERSTRING"])))
                            {
                                ldbBirthday.Rows[i]["TRANSFERSTRING"] = ("Dear " + Convert.ToString(ldbBirthday.Rows[i]["name"]).Trim() + lcsmsoption + " Happy birthday to you and many more happy return of the day. Sent from " + Convert.ToString(ldbOthersetting.Rows[0]["YourFirmName"]).Trim() + lcsmsoption).Replace("<< Firm Name >>", "").Replace("<<smsoption>>", "").Replace("<<Login Name>>", "");
                            }
                            else
                            {
                                // Both <<Customer Name>> and <<Financier Shortname>> are replaced
                                // with the person's trimmed name. The firm, sms-option and login
                                // markers are removed, not filled in. Example: "Dear <<Customer
                                // Name>> from << Firm Name >>" with name " N1 " gives "Dear N1
                                // from ".
                                lcMessage = Convert.ToString(ldbtemplate.Rows[0]["TRANSFERSTRING"]).Replace("<<Customer Name>>", Convert.ToString(ldbBirthday.Rows[i]["name"]).Trim());
                                lcMessage = lcMessage.Replace("<<Financier Shortname>>", Convert.ToString(ldbBirthday.Rows[i]["name"]).Trim());
                                ldbBirthday.Rows[i]["TRANSFERSTRING"] = lcMessage.Replace("<< Firm Name >>", "").Replace("<<smsoption>>", "").Replace("<<Login Name>>", "");
                            }
                       }
                   }


              // On success gcErrormessage holds a row count such as "No of rows= 12", not an
              // error.
              loVelmera.gcErrormessage = "No of rows= " + ldbBirthday.Rows.Count.ToString();
              if (loVelmera.gcConn.State == ConnectionState.Open)
              {
                  loVelmera.gcConn.Close();
              }
                return ldbBirthday;

              }


              catch (Exception ex)
              {              
                  // Takes the stack trace from six characters past the first " in ", which skips "
                  // in " and two more characters. lcLinenumber stays empty when the trace has no "
                  // in " or begins with it.
                  string lcLinenumber = string.Empty;
                  if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, " in "))
                  {
                      if(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, " in ").Index > 0)
                      {
                      lcLinenumber = ex.StackTrace.Substring(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, " in ").Index + 6);
                      }
                  }

                  // Combines the exception text, the method name read through reflection, and the
                  // trace tail. lcSqlstring passed to the log holds whatever SQL was assembled
                  // last before the failure.
                  loVelmera.gcErrormessage = "Reason :" + ex.Message + System.Environment.NewLine + " Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + @" --> " + lcLinenumber;
                  loVelmera.WriteToErrorLog("CrediwiseExports/genericfunctions", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "CrediwiseExports", lcSqlstring);
                  if (loVelmera.gcConn.State == ConnectionState.Open)
                  {
                      loVelmera.gcConn.Close();
                  }                 
                   
                  return null;
              }
       }

        /// <summary>
        /// Returns, for the current firm, one row per trimmed scrip code and calendar day from
        /// tdStartdate to tdEnddate inclusive. Each row is the last rate stored that day,
        /// optionally restricted to the codes in tcScripfilter, and results are ordered by status
        /// then code. tnAngleselection is not read. Returns null if the connection is closed, on a
        /// 32-bit process under a 64-bit OS, or on an exception.
        /// </summary>
        public DataTable getMarketrate(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, ldclasslibrary loVelmera,string tcScripfilter)
       {
          string lcSqlstring = string.Empty;
          string lcFilter;
          DataTable ldbMarketrate = new DataTable();
              
              try
             {
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection with database not established.";
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                            loVelmera.gcErrormessage = "This application is requires 64 bit Operating system.";

                            if (loVelmera.gcConn.State == ConnectionState.Open)
                            {
                                loVelmera.gcConn.Close();
                            }
                            return null;
                    }
                }

                    lcFilter = string.Empty;
                  
                    // A semicolon-separated list becomes a quoted IN list compared with the
                    // trimmed CODE, with single quotes doubled. Example: "A;B" gives in ('A','B').
                    // An empty string adds no code filter.
                    if (tcScripfilter != string.Empty)
                    {
                        lcFilter = " and trim(CODE) in ('" + tcScripfilter.Replace("'", "''").Replace(";", "','") + "') ";
                    }

                    ldbMarketrate = new DataTable();
                    lcSqlstring = string.Empty;

                    lcSqlstring = " select  firm_number,BRANCH_CODE,CODE,RATEAS_ON_DATE,NAV,";
                    lcSqlstring = lcSqlstring + " SALE_PUR_RATE,";
                    lcSqlstring = lcSqlstring + " REPURCHASE_RATE,";
                    lcSqlstring = lcSqlstring + " HIGH_PRICE,";
                    lcSqlstring = lcSqlstring + " LOW_PRICE,";
                    lcSqlstring = lcSqlstring + " ISSUE_RATE,";
                    lcSqlstring = lcSqlstring + " REDEMPTION_RATE,";
                    lcSqlstring = lcSqlstring + " status,";
                    lcSqlstring = lcSqlstring + " CLOSE_PRICE,";
                    lcSqlstring = lcSqlstring + " OPEN_PRICE,";
                    lcSqlstring = lcSqlstring + " PERCHANGE ,";
                    lcSqlstring = lcSqlstring + " SHARE_TYPE_CODE ,";
                    lcSqlstring = lcSqlstring + " filename";
                    lcSqlstring = lcSqlstring + " from (";
                    lcSqlstring = lcSqlstring + " select  firm_number,BRANCH_CODE,CODE,RATEAS_ON_DATE,NAV,SALE_PUR_RATE,REPURCHASE_RATE,";
                    lcSqlstring = lcSqlstring + " HIGH_PRICE,LOW_PRICE,ISSUE_RATE,REDEMPTION_RATE,status,";
                    lcSqlstring = lcSqlstring + " CLOSE_PRICE,OPEN_PRICE,PERCHANGE ,SHARE_TYPE_CODE ,filename,";
                    // Ranks the rows within each firm, trimmed code and day (trunc drops the time
                    // part) from newest to oldest. rowno = 1 then keeps only the last rate stored
                    // for that day. Example: rows at 10:00 and 15:30 for the same code and day
                    // leave only the 15:30 row.
                    lcSqlstring = lcSqlstring + " row_number() over (partition by firm_number, trim(CODE), trunc(RATEAS_ON_DATE)";
                    lcSqlstring = lcSqlstring + " order by RATEAS_ON_DATE desc) rowno";
                    lcSqlstring = lcSqlstring + " from othersoft.oth_scripmarketrate ";
                    lcSqlstring = lcSqlstring + " ) z";
                    // The filters are applied outside the ranking. Because firm, trimmed code and
                    // day are all partition keys, filtering afterwards keeps the same winning row
                    // per group as filtering first would.
                    lcSqlstring = lcSqlstring + " where rowno = 1" + lcFilter;
                    OracleCommand loMarketratecmd = new OracleCommand();
                    loMarketratecmd.BindByName = true;
                    lcSqlstring = lcSqlstring + " and firm_number = " + BindValue(loMarketratecmd, loVelmera.gcFirmnumber) + "";
                    // Both bounds compare whole days, so rates stamped at any time on tdEnddate
                    // are included. Any time part of the arguments is dropped by the yyyyMMdd
                    // format.
                    lcSqlstring = lcSqlstring + " and trunc(RATEAS_ON_DATE) >= to_date('" + tdStartdate.ToString("yyyyMMdd") + "','yyyymmdd')";
                    lcSqlstring = lcSqlstring + " and trunc(RATEAS_ON_DATE) <= to_date('" + tdEnddate.ToString("yyyyMMdd") + "','yyyymmdd')";
                    lcSqlstring = lcSqlstring + " order by";
                    lcSqlstring = lcSqlstring + " status,";
                    lcSqlstring = lcSqlstring + " code";


                    loMarketratecmd.CommandText = lcSqlstring;
                    loMarketratecmd.Connection = loVelmera.gcConn;
                    loVelmera.moDataadapter = new OracleDataAdapter(loMarketratecmd);
                    loVelmera.moDataadapter.Fill(ldbMarketrate);


              loVelmera.gcErrormessage = "No of rows= " + ldbMarketrate.Rows.Count.ToString();
              if (loVelmera.gcConn.State == ConnectionState.Open)
              {
                  loVelmera.gcConn.Close();
              }
                return ldbMarketrate;

              }


              catch (Exception ex)
              {              
                  // Trace parsing, message building and logging follow the same steps as the
                  // birthday method's handler, but report this method's name.
                  string lcLinenumber = string.Empty;

                  if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, " in ")){
                      if(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, " in ").Index > 0)
                      {
                      lcLinenumber = ex.StackTrace.Substring(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, " in ").Index + 6);
                      }
                  }

                  loVelmera.gcErrormessage = "Reason :" + ex.Message + System.Environment.NewLine + " Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + @" --> " + lcLinenumber;
                  loVelmera.WriteToErrorLog("CrediwiseExports/genericfunctions", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "CrediwiseExports", lcSqlstring);
                  if (loVelmera.gcConn.State == ConnectionState.Open)
                  {
                      loVelmera.gcConn.Close();
                  }
                   
                  return null;
              }
       }
    }
}
