using System;
using System.IO;
using System.Net;

namespace ftpservertransfer
{
    /// <summary>
    /// The product's file transfer to the database server, written from its callers (tranposplus.CopyTradeFiletoServer,
    /// genfunction.CopyFiletoServer, DAL): the file is PUT by a WebRequest to tcOutputlocation (a URL or folder;
    /// when blank, the session's server directory gcOracledmpdir) under tcServerfilename, where the
    /// server-side procedures then read it. The outcome is left in the session's gcErrormessage:
    /// "OK ..." on success, "ERROR     : ..." on failure.
    /// </summary>
    public class WebRequestput
    {
        public static void Serverfileupload(string tcOutputlocation, string tcSourcefile, string tcServerfilename, Velmera.ldclasslibrary loVelmera)
        {
            try
            {
                string lcLocation = string.IsNullOrWhiteSpace(tcOutputlocation) ? loVelmera.gcOracledmpdir : tcOutputlocation;
                if (string.IsNullOrWhiteSpace(lcLocation))
                {
                    loVelmera.gcErrormessage = "ERROR     : No server location to upload " + tcSourcefile + " to";
                    return;
                }
                Uri loTarget = new Uri(new Uri(lcLocation.TrimEnd('/', '\\') + "/"), tcServerfilename);
                WebRequest loRequest = WebRequest.Create(loTarget);
                loRequest.Method = "PUT";
                byte[] laContent = File.ReadAllBytes(tcSourcefile);
                loRequest.ContentLength = laContent.Length;
                using (Stream loStream = loRequest.GetRequestStream())
                {
                    loStream.Write(laContent, 0, laContent.Length);
                }
                using (WebResponse loResponse = loRequest.GetResponse())
                {
                }
                loVelmera.gcErrormessage = "OK " + tcServerfilename + " uploaded";
            }
            catch (Exception ex)
            {
                loVelmera.gcErrormessage = "ERROR     : " + ex.Message;
            }
        }
    }
}
