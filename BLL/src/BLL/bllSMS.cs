/*
 * Sends a batch of SMS messages, read from a compressed serialized file in the download folder,
 * through an HTTP provider configured in the data layer, and returns the batch compressed again
 * with statuses filled in. bllSMSSENDZIP drives the path: it unpacks the file, writes an XML copy,
 * loads the provider rows, checks the link with ValidateSMSAddress, builds a URL template with
 * ManipulateSMSURL and makes one GET request per message. Each reply is classified by provider id,
 * and the collected log lines are written to a file and handed to UploadLogFiletoSMSserver.
 * Configuration problems found by its checks are reported through ErrorMsg and
 * DALException.SendMessage rather than by an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using Model;
using System.Data;

namespace BLL
{
    /// <summary>
    /// Keeps only the current user between calls, so one instance can process several batches in
    /// turn.
    /// </summary>
    public class bllSMS
    {
        private Model.modUser mvarUser;
        public bllSMS(Model.modUser vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Passed to every data-layer object created in this class.
        /// </summary>
        private Model.modUser CurrUserObj
        {
            get { return mvarUser; }
            set { mvarUser = value; }
        }

        /// <summary>
        /// nReportCode is only written into each log line. ErrorMsg starts empty and ends with the
        /// last configuration or upload message set, so a later message replaces an earlier one.
        /// The returned archive holds the same list that was read, with CSTATUS and NSelect changed
        /// only on messages whose reply was classified.
        /// </summary>
        public Model.clsZipFile bllSMSSENDZIP(int nReportCode, string SMSFileName, out string ErrorMsg)
        {
            // The file is looked up under a name with one substring replaced, and
            // GetDownloadFilePath throws ArgumentException if the resolved path would lie outside
            // the download folder.
            byte[] data = Compressor.ConvertFileToByteArr(GetDownloadFilePath(SMSFileName.Replace(A.QW.NN(14381), A.QW.NN(7623))));
            byte[] uncompressedBytes = Compressor.getUncompressByteArray(data, string.Empty);
            List<Model.SMSSEND> llsmsSend = (List<Model.SMSSEND>)Serialization.Server.Deserialize(uncompressedBytes);
            // The XML copy is named after SMSFileName with its last extension cut, so
            // "batch.sms.zip" becomes "batch.sms"; a name with no dot makes LastIndexOf return -1
            // and Remove throw.
            XmlFileWriter.ListToXml(llsmsSend, SMSFileName.Remove(SMSFileName.LastIndexOf('.')));
            ErrorMsg = string.Empty;
            string lcResponse = string.Empty;
            int lnResponsecode = 0;
            string lcResponsemsg = string.Empty;
            string lcFileName = A.QW.NN(45385);
            // The log file name is fixed and the StreamWriter below replaces any existing file, so
            // each run overwrites the previous run's log.
            string lcFilePath = bllBase.getDownloadPath() + lcFileName;
            StreamWriter lswSMSLog = null;
            string lcPhoneNo = string.Empty;
            List<Model.SMSSEND> llstSMSSendRes = new List<Model.SMSSEND>();
            int vnummsg = 0;

            // This is the same list object as llsmsSend, so the status updates made in the loop
            // are what the final Compressor.Execute call returns.
            List<Model.SMSSEND> llstSMSSend = llsmsSend;

            vnummsg = llstSMSSend.Count;

            DataSet lds = new DAL.dalSendSMS(CurrUserObj).SMSProviderIDCreation();

            // Provider rows are expected in table 0, the mobile number in the first cell of table
            // 1 and the provider id in table 2; only an empty dataset is checked, so fewer than
            // three tables, or an empty table 1 or 2, throws.
            if (lds.Tables.Count > 0)
            {
                DataTable ldt = lds.Tables[0];
                string lcmobileno = lds.Tables[1].Rows[0][0].ToString();
                int SMSproviderId = Convert.ToInt32(lds.Tables[2].Rows[0][A.QW.NN(45416)].ToString());
                // An empty mobile number is reported but does not stop sending; it is still passed
                // on to the log upload.
                if (lcmobileno == null || lcmobileno == "")
                {
                    ErrorMsg = A.QW.NN(45441);
                    DAL.DALException.SendMessage(ErrorMsg);
                }

                // With no provider rows the block below is skipped, so the batch is returned
                // without any status change.
                if (ldt == null || ldt.Rows.Count == 0)
                {

                    ErrorMsg = A.QW.NN(45536);
                    DAL.DALException.SendMessage(ErrorMsg);
                }

                if (ldt != null && ldt.Rows.Count > 0)
                {

                    List<Model.SMSModel> llstSMSDetails = GetSMSDetails(ldt);

                    // Only the first provider row is used, both for this check and for the URL; if
                    // the link fails the check nothing is sent and no log file is written.
                    bool isOKSMSAddress = ValidateSMSAddress(llstSMSDetails[0].cSmsproviderlink);

                    if (isOKSMSAddress)
                    {
                        // The template is built once; each message gets its own string in which
                        // one marker is replaced by the escaped mobile number and another by the
                        // escaped message, leaving the template unchanged.
                        string lcSMSUrl = ManipulateSMSURL(SMSproviderId, llstSMSDetails);

                        llstSMSSend.ForEach(sms =>
                        {
                            // A null mobile number is sent as an empty value, while a null
                            // CMESSAGE throws before any request is made.
                            string lcSMSRequestUrl = lcSMSUrl.Replace(A.QW.NN(3728), Uri.EscapeDataString(sms.CMOBILE ?? string.Empty));
                            // A character in the message is swapped before it goes into the URL,
                            // and the text is then escaped for the query.
                            lcSMSRequestUrl = lcSMSRequestUrl.Replace(A.QW.NN(109385), Uri.EscapeDataString(sms.CMESSAGE.Replace(A.QW.NN(45858), A.QW.NN(2753))));

                            var request = (HttpWebRequest)WebRequest.Create(lcSMSRequestUrl);
                            // GetResponse throws WebException on connection failures and HTTP
                            // error statuses; that ends the ForEach, so later messages are not
                            // sent and no log file is written.
                            var response = (HttpWebResponse)request.GetResponse();
                            StreamReader respStreamReader = new StreamReader(response.GetResponseStream());
                            lcResponse = respStreamReader.ReadToEnd();

                            // Every branch sets both lcResponsemsg and lnResponsecode, so values
                            // never carry over from the previous message even though these
                            // variables are shared by all iterations. Providers 2, 3 and 4 look
                            // for one success marker each and keep the whole reply on failure; 6
                            // and 7 keep at most 60 characters, so a 75-character failure reply is
                            // cut to 60.
                            switch (SMSproviderId)
                            {
                                case 2:
                                    if (lcResponse.Contains(A.QW.NN(109388)))
                                    {
                                        lcResponsemsg = A.QW.NN(109393);
                                        lnResponsecode = 0;
                                    }

                                    else
                                    {
                                        lcResponsemsg = A.QW.NN(109444) + lcResponse;
                                        lnResponsecode = 1;
                                    }
                                    break;

                                case 3:

                                    if (lcResponse.Contains(A.QW.NN(109461)))
                                    {
                                        lcResponsemsg = A.QW.NN(109393);
                                        lnResponsecode = 0;
                                    }
                                    else
                                    {
                                        lcResponsemsg = A.QW.NN(109444) + lcResponse;
                                        lnResponsecode = 1;
                                    }

                                    break;

                                case 4:

                                    if (lcResponse.Contains(A.QW.NN(109470)))
                                    {
                                        lcResponsemsg = A.QW.NN(109393);
                                        lnResponsecode = 0;
                                    }
                                    else
                                    {
                                        lcResponsemsg = A.QW.NN(109444) + lcResponse;
                                        lnResponsecode = 1;
                                    }
                                    break;

                                case 6:

                                    if (lcResponse.Contains(A.QW.NN(109481)))
                                    {
                                        lcResponsemsg = A.QW.NN(109393);
                                        lnResponsecode = 0;
                                    }
                                    else
                                    {
                                        if (lcResponse.Length < 60)
                                        {
                                            lcResponsemsg = A.QW.NN(109444) + lcResponse;
                                        }
                                        else
                                        {
                                            lcResponsemsg = A.QW.NN(109444) + lcResponse.Substring(0, 60);
                                        }
                                        lnResponsecode = 1;
                                    }
                                    break;
                                case 7:

                                    if (lcResponse.Contains(A.QW.NN(109506)))
                                    {
                                        lcResponsemsg = A.QW.NN(109393);
                                        lnResponsecode = 0;
                                    }
                                    else
                                    {
                                        if (lcResponse.Length < 60)
                                        {
                                            lcResponsemsg = A.QW.NN(109444) + lcResponse;
                                        }
                                        else
                                        {
                                            lcResponsemsg = A.QW.NN(109444) + lcResponse.Substring(0, 60);
                                        }
                                        lnResponsecode = 1;
                                    }
                                    break;
                                // Providers without their own case map three markers to codes 50,
                                // 200 and 400, tested in that order, so a reply holding the first
                                // marker is classed 50 even if it also holds another.
                                default:
                                    if (lcResponse.Contains(A.QW.NN(109557)))
                                    {
                                        lcResponsemsg = A.QW.NN(109393);
                                        lnResponsecode = 50;
                                    }
                                    else if (lcResponse.Contains(A.QW.NN(109576)))
                                    {
                                        lcResponsemsg = A.QW.NN(109393);
                                        lnResponsecode = 200;
                                    }
                                    else if (lcResponse.Contains(A.QW.NN(109597)))
                                    {
                                        lcResponsemsg = A.QW.NN(109646);
                                        lnResponsecode = 400;
                                    }
                                    else
                                    {
                                        // Only the first 32 characters of the response are kept in
                                        // the message, but the full response is converted to the
                                        // numeric code, or 1 when it is not a number.
                                        lcResponsemsg = A.QW.NN(109444) + (lcResponse.Length < 32 ? lcResponse : lcResponse.Substring(0, 32));
                                        // TryParse leaves the code at 0 when it fails, so it is
                                        // reset to 1; a reply "123" gives code 123, while "abc"
                                        // gives 1.
                                        if (!int.TryParse(lcResponse, out lnResponsecode))
                                        {
                                            lnResponsecode = 1;
                                        }
                                    }
                                    break;
                            }
                            sms.CSTATUS = lcResponsemsg;
                            // NSelect is cleared on each message once its reply is classified,
                            // whatever the outcome.
                            sms.NSelect = false;
                            // Each message adds one log line of seven fields, namely client code,
                            // client name, report code, mobile, message, numeric code and status
                            // text, joined by one separator string and ended by another.
                            lcPhoneNo = lcPhoneNo + sms.CCLIENTCODE + A.QW.NN(20367) + sms.CCLIENTNAME + A.QW.NN(20367) + nReportCode + A.QW.NN(20367) + sms.CMOBILE + A.QW.NN(20367) + sms.CMESSAGE + A.QW.NN(20367) + lnResponsecode + A.QW.NN(20367) + lcResponsemsg + A.QW.NN(21284);
                        });
                        //////creation of static file for SMS log
                        lswSMSLog = new StreamWriter(lcFilePath);
                        byte[] bytes = Encoding.UTF8.GetBytes(lcPhoneNo);
                        // The writer is closed before the upload so the whole log is on disk when
                        // UploadLogFiletoSMSserver reads it.
                        lswSMSLog.Write(lcPhoneNo);
                        lswSMSLog.Close();
                        if (!string.IsNullOrWhiteSpace(lcFilePath))
                        {
                            string lcUploadStatus = UploadLogFiletoSMSserver(SMSproviderId, lcFilePath, lcFileName, lcmobileno);
                            // Only one particular status from the log write is turned into an
                            // error message; any other result leaves ErrorMsg as it was.
                            if (lcUploadStatus == A.QW.NN(45641))
                            {
                                ErrorMsg = A.QW.NN(45678);
                            }
                        }
                    }
                }
            }
            
            // The full list is compressed and returned whether or not anything was sent; on the
            // paths that skip sending it matches the input.
            return Compressor.Execute<List<Model.SMSSEND>>(llsmsSend);
        }

        /// <summary>
        /// Joins the download path and fileName by plain concatenation and throws ArgumentException
        /// unless the resolved path starts, ignoring case, with the folder that concatenation lands
        /// in. A null download path counts as empty and resolves against the current directory. For
        /// "/data/dl/" and "a.zip" the result is "/data/dl/a.zip", while "../x.zip" resolves to
        /// "/data/x.zip" and is rejected.
        /// </summary>
        private static string GetDownloadFilePath(string fileName)
        {
            string basePath = bllBase.getDownloadPath() ?? string.Empty;
            string separator = Path.DirectorySeparatorChar.ToString();
            string baseDir = Path.GetFullPath(basePath.Length == 0 ? "." : basePath);
            // Without a trailing separator the concatenation joins names, so "/data/dl" plus
            // "a.zip" becomes "/data/dla.zip"; the allowed folder is then cut back to the parent
            // "/data/", and for an empty path the current directory just gets a separator
            // appended.
            if (!baseDir.EndsWith(separator))
            {
                baseDir = basePath.Length == 0 ? baseDir + separator : baseDir.Substring(0, baseDir.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            }
            string fullPath = Path.GetFullPath(basePath + fileName);
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("File name is outside the download folder.", "fileName");
            }
            return fullPath;
        }

        /// <summary>
        /// Builds the request template for a provider id from the first row's fields, each trimmed,
        /// by appending fixed fragments, captions, the user id and the password to the provider
        /// link. Providers 3 and 4 get identical templates, as do 6 and 7; any other id uses the
        /// default layout. bllSMSSENDZIP then replaces two markers in the result for each message.
        /// </summary>
        private string ManipulateSMSURL(int nProviderID, List<Model.SMSModel> llstSMSDetails)
        {
            string finalValue = string.Empty;
            string lcSMSApiLink = llstSMSDetails[0].cSmsproviderlink.Trim();
            string lcSmsUserIDCaption = llstSMSDetails[0].cSmsuseridcaption.Trim();
            string lcSmsUserId = llstSMSDetails[0].cSmsuserid.Trim();
            string lcSmsUserPasswordCaption = llstSMSDetails[0].cSmsuserpwdcaption.Trim();
            string lcSmsUserPassword = llstSMSDetails[0].cSmsuserpwd.Trim();
            string lcPhoneNoCaption = llstSMSDetails[0].cPhonenocaption.Trim();
            string lcTextCaption = llstSMSDetails[0].cTextcaption.Trim();
            string lcMessageSender = llstSMSDetails[0].cMessagesender.Trim();
            // The feed id and the date are used only by provider 2.
            string lcFeedID = llstSMSDetails[0].nFeedid.ToString().Trim();
            string date = DateTime.Today.ToString(A.QW.NN(45824));

            switch (nProviderID)
            {
                case 2:
                    // Provider 2 also appends the date in a fixed format followed by the current
                    // hour and minute without padding, so 9:05 adds "95" and 14:30 adds "1430".
                    finalValue = lcSMSApiLink
                                + A.QW.NN(45841) + lcFeedID
                                + A.QW.NN(45858) + lcSmsUserIDCaption
                                + A.QW.NN(45861) + lcSmsUserId
                                + A.QW.NN(45858) + lcSmsUserPasswordCaption
                                + A.QW.NN(45861) + lcSmsUserPassword
                                + A.QW.NN(45858) + lcPhoneNoCaption
                                + A.QW.NN(45864) + lcTextCaption
                                + A.QW.NN(45875) + date
                                + DateTime.Now.TimeOfDay.Hours
                                + DateTime.Now.TimeOfDay.Minutes + A.QW.NN(45892) + lcMessageSender;
                    break;

                case 3:

                    finalValue = lcSMSApiLink
                                + A.QW.NN(45913) + lcSmsUserIDCaption
                                + A.QW.NN(45861) + lcSmsUserId
                                + A.QW.NN(45858) + lcSmsUserPasswordCaption
                                + A.QW.NN(45861) + lcSmsUserPassword
                                + A.QW.NN(45858) + lcPhoneNoCaption
                                + A.QW.NN(45916) + lcTextCaption
                                + A.QW.NN(45923) + lcMessageSender;

                    break;
                case 4:

                    finalValue = lcSMSApiLink
                                + A.QW.NN(45913) + lcSmsUserIDCaption
                                + A.QW.NN(45861) + lcSmsUserId
                                + A.QW.NN(45858) + lcSmsUserPasswordCaption
                                + A.QW.NN(45861) + lcSmsUserPassword
                                + A.QW.NN(45858) + lcPhoneNoCaption
                                + A.QW.NN(45916) + lcTextCaption
                                + A.QW.NN(45923) + lcMessageSender;

                    break;
                case 6:

                    finalValue = lcSMSApiLink
                               + A.QW.NN(45913) + lcSmsUserIDCaption
                               + A.QW.NN(45861) + lcSmsUserId
                               + A.QW.NN(45858) + lcSmsUserPasswordCaption
                               + A.QW.NN(45861) + lcSmsUserPassword
                               + A.QW.NN(45858) + lcPhoneNoCaption
                               + A.QW.NN(45940) + lcMessageSender
                               + A.QW.NN(45858) + lcTextCaption
                               + A.QW.NN(45961);

                    break;
                case 7:

                    finalValue = lcSMSApiLink
                               + A.QW.NN(45913) + lcSmsUserIDCaption
                               + A.QW.NN(45861) + lcSmsUserId
                               + A.QW.NN(45858) + lcSmsUserPasswordCaption
                               + A.QW.NN(45861) + lcSmsUserPassword
                               + A.QW.NN(45858) + lcPhoneNoCaption
                               + A.QW.NN(45940) + lcMessageSender
                               + A.QW.NN(45858) + lcTextCaption
                               + A.QW.NN(45961);

                    break;


                default:
                    finalValue = lcSMSApiLink
                                + A.QW.NN(45913) + lcSmsUserIDCaption
                                + A.QW.NN(45861) + lcSmsUserId
                                + A.QW.NN(45858) + lcSmsUserPasswordCaption
                                + A.QW.NN(45861) + lcSmsUserPassword
                                + A.QW.NN(45858) + lcPhoneNoCaption
                                + A.QW.NN(45916) + lcTextCaption
                                + A.QW.NN(45966) + lcMessageSender
                                + A.QW.NN(45981);
                    break;
            }
            return finalValue;
        }

        /// <summary>
        /// Accepts the link when it contains any one of five fixed substrings; each Contains result
        /// is turned into upper-case text and compared with the same constant, so one match is
        /// enough and a link with none returns false.
        /// </summary>
        private bool ValidateSMSAddress(string bllSMSAPIAddress)
        {
            bool isOKSMSAddress = false;
            string lcIsPhoneNoCaption = bllSMSAPIAddress.Contains(A.QW.NN(46014)).ToString().ToUpper();
            string lcIsTextCaption = bllSMSAPIAddress.Contains(A.QW.NN(46029)).ToString().ToUpper();
            string lcIsMessageSender = bllSMSAPIAddress.Contains(A.QW.NN(46044)).ToString().ToUpper();
            string lcIsSmsUserId = bllSMSAPIAddress.Contains(A.QW.NN(46065)).ToString().ToUpper();
            string lcIsSmsUserPassword = bllSMSAPIAddress.Contains(A.QW.NN(46080)).ToString().ToUpper();

            if (lcIsPhoneNoCaption == A.QW.NN(891) || lcIsTextCaption == A.QW.NN(891) || lcIsMessageSender == A.QW.NN(891) || lcIsSmsUserId == A.QW.NN(891) || lcIsSmsUserPassword == A.QW.NN(891)) isOKSMSAddress = true;

            return isOKSMSAddress;
        }

        /// <summary>
        /// Uploads the written log file through the data layer, then records it with SMSLogWrite,
        /// passing the provider id, file name, 0 and the configured mobile number; the log-write
        /// result is returned for the caller to compare.
        /// </summary>
        private string UploadLogFiletoSMSserver(int SMSproviderId, string lcFilePath, string lcFileName, String lcmobileno)
        {
            new DAL.dalSendSMS(CurrUserObj).dalUploadDataServer("", lcFilePath, lcFileName);
            return new DAL.dalSendSMS(CurrUserObj).SMSLogWrite(SMSproviderId, lcFileName, 0, lcmobileno);
        }

        /// <summary>
        /// Maps each configuration row to an SMSModel through the bllBase converters, keeping row
        /// order; an empty table gives an empty list, which the caller avoids by checking the row
        /// count first.
        /// </summary>
        private List<Model.SMSModel> GetSMSDetails(DataTable dtSMS)
        {
            List<Model.SMSModel> llstSMSModel = null;

            llstSMSModel = dtSMS.Rows.Cast<System.Data.DataRow>().Select((System.Data.DataRow row) =>
            {
                var smsModel = new Model.SMSModel();
                smsModel.cSmsproviderlink = bllBase.String(row[A.QW.NN(46097)]);
                smsModel.cSmsuseridcaption = bllBase.String(row[A.QW.NN(46130)]);
                smsModel.cSmsuserid = bllBase.String(row[A.QW.NN(46165)]);
                smsModel.cSmsuserpwdcaption = bllBase.String(row[A.QW.NN(46186)]);
                smsModel.cSmsuserpwd = bllBase.String(row[A.QW.NN(46223)]);
                smsModel.cPhonenocaption = bllBase.String(row[A.QW.NN(46246)]);
                smsModel.cTextcaption = bllBase.String(row[A.QW.NN(46277)]);
                smsModel.cMessagesender = bllBase.String(row[A.QW.NN(46302)]);
                smsModel.nFeedid = bllBase.Int32(row[A.QW.NN(46331)]);
                return smsModel;
            }).ToList();

            return llstSMSModel;
        }
    }
}
