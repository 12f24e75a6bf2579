using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;

namespace genericfunctions
{
    public partial class genfunction
    {
        // Function For Add new RewardPoints Referral
        public string Updatereferraldetails(Velmera.ldclasslibrary loVelmera, string tcReferralname, string tcMobilenumber, string tcInterestedin, int tnChooseyourrewards, string tcRefClientcode)
        {
            string Updatereferraldetails = string.Empty;
            string lcSqlcommand = string.Empty;
            OracleCommand oCommand = loVelmera.gcConn.CreateCommand();
            OracleTransaction oTran = null;
            DataTable oDatataable = new DataTable();

            try
            {
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
#if (Export)
               loVelmera.gcErrormessage = "2CDA00B9C8B770DCD5219B3CD012F20E2";
#else
                    loVelmera.gcErrormessage = "Error in DB Connection";
#endif
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
#if (Export)
                   loVelmera.gcErrormessage = "6B6C44E18D5B45C348AA835EE52F44841";
#else
                        loVelmera.gcErrormessage = "Application Not running in Framework 64 Bit";
#endif
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                if (string.IsNullOrWhiteSpace(tcReferralname))
                {
#if (Export)
               loVelmera.gcErrormessage = "2C20CC8C7720F510DA29218334C45E8E2";
#else
#if (Lsoft || Beta || MobileApp)
                    loVelmera.gcErrormessage = "2C20CC8C7720F510DA29218334C45E8E2";
#else
                    loVelmera.gcErrormessage = "Please give Referralname";
#endif  
#endif
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrWhiteSpace(tcMobilenumber))
                {
#if (Export)
               loVelmera.gcErrormessage = "AF3391215B2003E83D972DF708B870A62";
#else
#if (Lsoft || Beta || MobileApp)
                    loVelmera.gcErrormessage = "AF3391215B2003E83D972DF708B870A62";
#else
                    loVelmera.gcErrormessage = "Please give Mobilenumber";
#endif
#endif
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                if (!tcMobilenumber.All(char.IsDigit))
                {
#if (Export)
               loVelmera.gcErrormessage = "1FE3FEAF3C9EF9844708EB2C966B39172";
#else
#if (Lsoft || Beta || MobileApp)
                    loVelmera.gcErrormessage = "1FE3FEAF3C9EF9844708EB2C966B39172";
#else
                    loVelmera.gcErrormessage = "Please enter a valid Mobilenumber";
#endif
#endif
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                if (tcMobilenumber.Trim().Length < 10)
                {
#if (Export)
               loVelmera.gcErrormessage = "6C2916F66E97E4B1F8AC84C4BF8C8D91C2";
#else
#if (Lsoft || Beta || MobileApp)
                    loVelmera.gcErrormessage = "2C2916F66E97E4B1F8AC84C4BF8C8D91C2";
#else
                    loVelmera.gcErrormessage = "Please enter a 10 digits Mobilenumber";
#endif
#endif
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrWhiteSpace(tcInterestedin))
                {
#if (Export)
               loVelmera.gcErrormessage = "775C6BB253E5CDAAB77103EB748223A42";
#else
#if (Lsoft || Beta || MobileApp)
                    loVelmera.gcErrormessage = "775C6BB253E5CDAAB77103EB748223A42";
#else
                    loVelmera.gcErrormessage = "Please Choose Interested In";
#endif
#endif
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                oDatataable = new DataTable();
                lcSqlcommand = string.Empty;
                lcSqlcommand = "SELECT Count(Mobile) AS Count,Mobile ";
                lcSqlcommand = lcSqlcommand + " FROM ldRefferal";
                lcSqlcommand = lcSqlcommand + " WHERE FIRM_NUM = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + " GROUP BY  Mobile HAVING Mobile = '" + tcMobilenumber.Trim() + "'";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(oDatataable);
                if (oDatataable.Rows.Count > 0 && Convert.ToInt32(oDatataable.Rows[0]["Count"]) != 0)
                {
#if (Export)
               loVelmera.gcErrormessage = "F338C5418233AF72CFA1CAD2EF93BFA6D4E429BA6C8B3530C28F8064790E8FC9BA";
#else
#if (Lsoft || Beta || MobileApp)
                    loVelmera.gcErrormessage = "F338C5418233AF72CFA1CAD2EF93BFA6D4E429BA6C8B3530C28F8064790E8FC9BA";
#else
                    loVelmera.gcErrormessage = "The given "+ tcMobilenumber.Trim() + " Mobilenumber is already exists";
#endif
#endif
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                DataTable dvalid;
                dvalid = new DataTable();
                lcSqlcommand = "Select *";
                lcSqlcommand = lcSqlcommand + " FROM clientfile";
                lcSqlcommand = lcSqlcommand + " WHERE FIRM_NUM = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + " and ";
                lcSqlcommand = lcSqlcommand + "clientcode = :refclientcode";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("refclientcode", (object)tcRefClientcode ?? DBNull.Value));
                loVelmera.moDataadapter.Fill(dvalid);
                if (dvalid.Rows.Count == 0)
                {
#if (Export)
               loVelmera.gcErrormessage = "9BA1958F21070FA8DBE4240B4831F57236F1E53801!.";
#else
#if (Lsoft || Beta || MobileApp)
                    loVelmera.gcErrormessage = "9BA1958F21070FA8DBE4240B4831F57236F1E53801!.";
#else
                    loVelmera.gcErrormessage = "Sorry! Entered Client code " + tcRefClientcode + " is not Valid. Please give the Valid Client Code";
#endif
#endif
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                oDatataable = new DataTable();
                lcSqlcommand = string.Empty;
                lcSqlcommand = "SELECT Count(mobilephn1) AS Cnt";
                lcSqlcommand = lcSqlcommand + " FROM clientfile";
                lcSqlcommand = lcSqlcommand + " WHERE FIRM_NUM = '" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + " and mobilephn1 ='" + tcMobilenumber.Trim() + "'";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(oDatataable);
                if (Convert.ToInt32(oDatataable.Rows[0]["Cnt"]) != 0)
                {
#if (Export)
               loVelmera.gcErrormessage = "FD97BB01AF07E2BEDC326E6123FA54E7D4E429BA6C8B3530C28F8064790E8FC9BA";
#else
#if (Lsoft || Beta || MobileApp)
                    loVelmera.gcErrormessage = "FD97BB01AF07E2BEDC326E6123FA54E7D4E429BA6C8B3530C28F8064790E8FC9BA";
#else
                    loVelmera.gcErrormessage = "The given " + tcMobilenumber.Trim() + " Mobilenumber is already exists";
#endif
#endif
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                oCommand.CommandType = CommandType.Text;
                oTran = loVelmera.gcConn.BeginTransaction();
                oCommand.Transaction = oTran;
                oCommand.CommandText = "DECLARE";
                oCommand.CommandText += "  ln_curid VARCHAR2(32);";
                oCommand.CommandText += "BEGIN";
                oCommand.CommandText = oCommand.CommandText + "  pkgclients.uspaddrefclient('" + loVelmera.gcFirmnumber + "'" + ",:referralname" + ",'" + tcMobilenumber.Trim() + "'" + ",:interestedin" + "," + tnChooseyourrewards + ",:refclientcode" + ");end;";
                oCommand.CommandType = CommandType.Text;
                oCommand.BindByName = true;
                oCommand.ArrayBindCount = 0;
                oCommand.Parameters.Clear();
                oCommand.Parameters.Add(new OracleParameter("referralname", tcReferralname.Trim()));
                oCommand.Parameters.Add(new OracleParameter("interestedin", tcInterestedin));
                oCommand.Parameters.Add(new OracleParameter("refclientcode", (object)tcRefClientcode ?? DBNull.Value));
                int nRowaffected = oCommand.ExecuteNonQuery();
                oTran.Commit();
                Updatereferraldetails = "1E988222E9DFE73D6E821B80C5FD24134";
            }
            catch (Exception ex)
            {
                int LN_ErrorLine = 0;
                if (Regex.IsMatch(ex.StackTrace, "line [0-9]+"))
                {
                    if (Regex.Match(ex.StackTrace, "line [0-9]+").Index > 0)
                        LN_ErrorLine = Convert.ToInt32(Regex.Match(ex.StackTrace, "line [0-9]+").Value.Substring(5));
                }
                loVelmera.gcErrormessage = "1FF9E3099682992FE9FD126066BB6046B4D195370D8BDB5429A394201495A63FD0" + ex.Message + Environment.NewLine + "2A5C2313C3B594B93F824C0D26EC54F93F93BE6A6" + System.Reflection.MethodBase.GetCurrentMethod().Name + "1CD2313C3B594B7B45CAA13CE1D83C36CA16" + LN_ErrorLine;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "A4550065C3B7180DF96E0E435F3157009", lcSqlcommand);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
            return Updatereferraldetails;
        }

        public string getLoginmessage(Velmera.ldclasslibrary loVelmera, DateTime tdLogindate)
        {
            string lcSqlcommand = "";
            string lclogmess = string.Empty;
            DataTable oDatatable = new DataTable();
            try
            {

                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
#if (Export)
                     loVelmera.gcErrormessage = "2CDA00B9C8B770DCD5219B3CD012F20E2";
#else
                    loVelmera.gcErrormessage = "Error in DB Connection";
#endif
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
#if (Export)
                        loVelmera.gcErrormessage = "6B6C44E18D5B45C348AA835EE52F44841";
#else
                        loVelmera.gcErrormessage = "Application Not running in Framework 64 Bit";
#endif
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                lcSqlcommand = "SELECT logindiary.message as msg";
                lcSqlcommand = lcSqlcommand + " FROM  logindiary";
                lcSqlcommand = lcSqlcommand + " WHERE logindiary.firm_num='" + loVelmera.gcFirmnumber + "'";
                lcSqlcommand = lcSqlcommand + " AND TO_date(logindiary.login_date,'YYYY-MM-DD') between TO_date(:logindate, 'YYYY-MM-DD') AND TO_date('" + tdLogindate.ToString("yyyy-MM-dd") + "', 'YYYY-MM-DD')";
                lcSqlcommand = lcSqlcommand + " AND TO_date('" + tdLogindate.ToString("yyyy-MM-dd") + "', 'YYYY-MM-DD') between startdate AND enddate";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcommand, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("logindate", tdLogindate.ToString("yyyy-MM-dd")));
                loVelmera.moDataadapter.Fill(oDatatable);
                if (oDatatable.Rows.Count > 0)
                {
                    lclogmess = Convert.ToString(oDatatable.Rows[0]["msg"]);
                }


                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return lclogmess;
            }
            catch (Exception ex)
            {
                int LN_ErrorLine = 0;
                if (Regex.IsMatch(ex.StackTrace, "line [0-9]+"))
                {
                    if (Regex.Match(ex.StackTrace, "line [0-9]+").Index > 0)
                        LN_ErrorLine = Convert.ToInt32(Regex.Match(ex.StackTrace, "line [0-9]+").Value.Substring(5));
                }
                loVelmera.gcErrormessage = "1FF9E3099682992FE9FD126066BB6046B4D195370D8BDB5429A394201495A63FD0" + ex.Message + Environment.NewLine + "2A5C2313C3B594B93F824C0D26EC54F93F93BE6A6" + System.Reflection.MethodBase.GetCurrentMethod().Name + "1CD2313C3B594B7B45CAA13CE1D83C36CA16" + LN_ErrorLine;
                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "A4550065C3B7180DF96E0E435F3157009", lcSqlcommand);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
