using System;
using System.IO;
using DevExpress.Xpf.Controls;

namespace FenraTo
{
    /// <summary>
    /// Sends one file, given as its name and bytes, to the upload service through LdUpload, and
    /// reports the outcome as FileUploadCompleted (with the name the service stored it under) or
    /// UploadError (with the service's error text).
    /// </summary>
    public class Uploader
    {
        readonly string _FileName;
        readonly byte[] _Content;
        LdUpload _LdUpload;

        public event EventHandler<UploadItemEventArgs> FileUploadCompleted;
        public event EventHandler<UploadErrorEventArgs> UploadError;

        public Uploader(string vFileName, byte[] vContent)
        {
            _FileName = vFileName;
            _Content = vContent;
        }

        public void StartUpload()
        {
            // An empty service name makes LdUpload use its default upload endpoint.
            _LdUpload = new LdUpload(string.Empty);
            _LdUpload.UploadCompleted += LdUpload_UploadCompleted;
            _LdUpload.UploadFileChunk(new MemoryStream(_Content), _FileName);
        }

        void LdUpload_UploadCompleted(object sender, UploadEventArgs e)
        {
            _LdUpload.UploadCompleted -= LdUpload_UploadCompleted;
            if (e.IsFileUploaded)
            {
                if (FileUploadCompleted != null) FileUploadCompleted(this, new UploadItemEventArgs(new UploadItemInfo(e.Message, UploadItemState.Uploaded)));
            }
            else if (UploadError != null) UploadError(this, new UploadErrorEventArgs(e.ErrorText));
        }
    }
}
