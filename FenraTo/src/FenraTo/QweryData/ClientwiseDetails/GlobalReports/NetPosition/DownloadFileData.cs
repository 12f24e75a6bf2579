using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using AppControls;

namespace FenraTo.QweryData.ClientwiseDetails.GlobalReports.NetPosition
{
    /// <summary>
    /// Opens the CSV file that the server wrote for a report (CashSegCumulative's global
    /// transactions, "Export to Csv"). A file the client can reach is opened as it is; a file
    /// named by an address is first fetched into the download folder.
    /// </summary>
    public static class DownloadFileData
    {
        public static void DownloadFilename(BaseControl vOwner, string vFileName)
        {
            try
            {
                string lcLocalFile = vFileName;
                Uri loUri;
                if (!File.Exists(lcLocalFile) && Uri.TryCreate(vFileName, UriKind.Absolute, out loUri) && !loUri.IsFile)
                {
                    lcLocalFile = Path.Combine(Helper.getDownloadPath(), Path.GetFileName(loUri.LocalPath));
                    using (WebClient loClient = new WebClient())
                    {
                        loClient.DownloadFile(loUri, lcLocalFile);
                    }
                }
                if (!File.Exists(lcLocalFile))
                {
                    MyMessageHelper.ShowError("File " + vFileName + " was not found.");
                    return;
                }
                Process.Start(lcLocalFile);
            }
            catch (Exception ex)
            {
                if (vOwner != null)
                    vOwner.ShowError(ex);
                else
                    MyMessageHelper.ShowError(ex);
            }
        }
    }
}
