/*
 * Sends one plain-text email over SMTP for the current user. SendEmailOption first reads the
 * sender address from the company master table in Oracle, using a connection built from the user's
 * own data source, user name and password. It then fills To, CC and BCC from semicolon-separated
 * strings, adds the fixed footer from GetMailContent to the body, attaches one file and sends.
 * Every exception inside the method is caught and its message returned, so an empty string means
 * the send call finished without error.
 */
using System;
using System.Linq;
using System.Net.Mail;
using Oracle.ManagedDataAccess.Client;
using Model;
using System.Web.Configuration;
using System.Net.Configuration;
using System.Net.NetworkInformation;
namespace DAL
{
    public class SendEmail
    {
        public SendEmail()
        {
        }
        /// <summary>
        /// Returns an empty string on success, otherwise the exception message, so callers must
        /// check the returned text instead of catching.
        /// </summary>
        public string SendEmailOption(EmailParameter _EmailParam, modUser _CurrentUser)
        {
            string functionReturnValue = string.Empty;
            string sMailFrom = string.Empty;
            try
            {
                SmtpClient smtpEmailClient = new SmtpClient();
                // Uses the current request's application path, so it needs an HttpContext; outside
                // a web request this throws and the method returns that error text.
                System.Configuration.Configuration Conf = WebConfigurationManager.OpenWebConfiguration(System.Web.HttpContext.Current.Request.ApplicationPath);
                SmtpSection SmtpSect = (SmtpSection)Conf.GetSectionGroup("system.net").SectionGroups[0].Sections[0];
                MailMessage emailMsg = new MailMessage();
                // Asks the server for a delivery-status notice only when delivery fails.
                emailMsg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                string sqlCste;
                string connStrG;
                Attachment data;
                
                // The table is qualified with the user name as schema; only the firm number is
                // bound as a parameter.
                sqlCste = "Select PR_DATASTRING as Email,SuperDataString,AppPath,Cm_company as Company from " + _CurrentUser.UserName + ".Pw_Companymaster where PR_FIRM_NUMBER =:FirmNumber";
                 
                connStrG = "DATA SOURCE=" + _CurrentUser.DataString + ";" + "PASSWORD=" + _CurrentUser.Password + ";PERSIST SECURITY INFO=True;USER ID=" + _CurrentUser.UserName + ";";
                
                OracleConnection connG = new OracleConnection(connStrG);
                connG.Open();
                OracleCommand cmdG = connG.CreateCommand();
                cmdG.CommandText = sqlCste;
                // A null firm number is sent as DBNull, and "= NULL" matches no row, so the sender
                // stays empty and the "update email" error is returned.
                cmdG.Parameters.Add(new OracleParameter("FirmNumber", (object)_CurrentUser.FirmNumber ?? DBNull.Value));
                int ugh = cmdG.ExecuteNonQuery();
                OracleDataReader rstG = cmdG.ExecuteReader();
                // If several rows match, the first column of the last row wins; with no rows
                // sMailFrom stays empty.
                while (rstG.Read())
                {
                    sMailFrom = Convert.ToString(rstG[0]);     
                }
                // A missing sender stops the method before any recipient is added, and its message
                // becomes the return value.
                if (string.IsNullOrEmpty(sMailFrom))
                {
                    throw new Exception("Please update User Email Account");
                }
                else
                {
                    emailMsg.From = new MailAddress(sMailFrom.Trim(), _CurrentUser.FromEmailDisplayName);
                }
                
                cmdG.Dispose();
                cmdG = null;
                connG.Close();
                connStrG = sMailFrom = sqlCste = string.Empty;

                string[] StrSpliteMail = new string[0];
                string[] StrSpliteCcMail = new string[0];
                string[] StrSpliteAttachment = new string[0];

                if (_EmailParam.ToAddress != null)
                {
                    if (_EmailParam.ToAddress.Contains(';'))
                    {
                        StrSpliteMail = _EmailParam.ToAddress.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                        foreach (string Mail in StrSpliteMail)
                        {
                            emailMsg.To.Add(new MailAddress(Mail));
                        }
                    }
                    else
                        emailMsg.To.Add(new MailAddress(_EmailParam.ToAddress));
                }


                // CC follows the same rules as To, and a null value adds nothing.
                if (_EmailParam.CcAddress != null)
                {
                    if (_EmailParam.CcAddress.Contains(';'))
                    {
                        StrSpliteCcMail = _EmailParam.CcAddress.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                        foreach (string Mail in StrSpliteCcMail)
                        {
                            emailMsg.CC.Add(new MailAddress(Mail));
                        }
                    }
                    else
                    {
                        emailMsg.CC.Add(new MailAddress(_EmailParam.CcAddress));
                    }
                }

                // BCC follows the same splitting rules, reusing the attachment-named array and
                // loop variable for addresses.
                if (_EmailParam.BccAddress != null)
                {
                    if (_EmailParam.BccAddress.Contains(';'))
                    {
                        StrSpliteAttachment = _EmailParam.BccAddress.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                        foreach (string Attachment in StrSpliteAttachment)
                        {
                            emailMsg.Bcc.Add(new MailAddress(Attachment));
                        }
                    }
                    else
                    {
                        emailMsg.Bcc.Add(new MailAddress(_EmailParam.BccAddress));
                    }
                }
               
                emailMsg.Priority = MailPriority.High;
                emailMsg.Subject = _EmailParam.Subject;
                // The caller's message comes first, then the footer.
                emailMsg.Body = _EmailParam.Message + GetMailContent();
                emailMsg.IsBodyHtml = false;


                smtpEmailClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                // The attachment path is used unconditionally, so a null path or a missing file
                // throws and nothing is sent.
                data = new System.Net.Mail.Attachment(_EmailParam.AttachmentPath);
                emailMsg.Attachments.Add(data);

                // Host, port and credentials come from the SmtpClient defaults read from
                // configuration.
                smtpEmailClient.Send(emailMsg);
            }

            catch (Exception ex)
            {
                functionReturnValue = ex.Message;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Builds four blank lines followed by fixed support lines, with no newline after the last
        /// one.
        /// </summary>
        public string GetMailContent()
        {
            string strMailContent = System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine;
            strMailContent = strMailContent + "Do not reply this mail." + System.Environment.NewLine;
            strMailContent = strMailContent + "For Any Queries Please Contact Support Desk @ 0000000000" + System.Environment.NewLine;
            strMailContent = strMailContent + "E-Mail At : support@vendor.example" + System.Environment.NewLine;
            strMailContent = strMailContent + "                Support Team " + System.Environment.NewLine;
            strMailContent += "                 www.vendor.example";
            return strMailContent;
        }
    }
}
