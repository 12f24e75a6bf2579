/*
 * Uploads a file to a WCF service in pieces. The file is read fully into chunks of at most
 * 20,000,000 bytes and recorded by name in a shared list, then the chunks are sent one request at
 * a time. Each successful reply triggers the next chunk with the append flag set, and when no
 * chunks remain the file leaves the list and UploadCompleted fires. The endpoint is the app's Host
 * string followed by the service name, with transport security when Host contains "https". An
 * upload whose name is already in the list is not started again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using FenraTo.UploadProxy;
using BriroRex;

namespace FenraTo
{
    public class LdUpload
    {
        #region Fields
        /// <summary>
        /// Files being uploaded, looked up by Name; both entry points and the completion handler
        /// search it.
        /// </summary>
        readonly ObservableCollection<UploadFile> _objLdFileList = new ObservableCollection<UploadFile>();
        int _iPageTotal = 0;
        /// <summary>
        /// Largest chunk in bytes; e.g. a 45,000,000-byte file becomes chunks of 20,000,000,
        /// 20,000,000 and 5,000,000.
        /// </summary>
        readonly int _iMaxChunkSize = 20000000;
        string _vServiceName = string.Empty;
        #endregion Fields

        public delegate void _UploadEventArgs(object sender, UploadEventArgs e);

        public event _UploadEventArgs UploadCompleted;
        /// <summary>
        /// An empty or whitespace service name is replaced with "LdUploadServiceUploadFile" on the
        /// first send.
        /// </summary>
        public LdUpload(string vUploadServiceName)
        {
            _vServiceName = vUploadServiceName;
        }

        public void UploadFileChunk(Stream vFileStream, string vFileName)
        {
            // If a name is still in the list, the call does nothing. A name is removed from the
            // list after the last chunk of its upload succeeds or any chunk fails. SingleOrDefault
            // throws if the name appears twice.
            UploadFile Attchment = _objLdFileList.SingleOrDefault(objFile => objFile.Name == vFileName);

            if (Attchment == null)
            {
                Attchment = new UploadFile();
                Attchment.Name = vFileName;
                Stream objStream = vFileStream;
                // Size is Length / 1000 in integer arithmetic, so 1,500 bytes gives 1.
                Attchment.Size = objStream.Length / 1000;
                int iChunkSize = (int)objStream.Length;
                Attchment.Contents = new List<byte[]>();

                // Reading starts at the stream's current position, so a stream that has already
                // been partly read is chunked only from there onward.
                while (objStream.Position > -1 && objStream.Position < objStream.Length)
                {

                    if (objStream.Length - objStream.Position >= _iMaxChunkSize) iChunkSize = _iMaxChunkSize;
                    else iChunkSize = (int)(objStream.Length - objStream.Position);

                    byte[] Chunk = new byte[iChunkSize];
                    int i = objStream.Read(Chunk, 0, iChunkSize);

                    Attchment.Contents.Add(Chunk);
                }
                // The caller's stream is closed here, so it cannot be reused after this call.
                objStream.Close();

                _objLdFileList.Add(Attchment);
                _iPageTotal = Attchment.Contents.Count;
                // The first chunk is sent with IsAppend false; later chunks are sent from the
                // completion handler with true.
                UploadCurrentFile(Attchment, false);
            }
        }

        /// <summary>
        /// Same as the stream overload, but opens the file itself and keys the list by the file's
        /// name without its directory.
        /// </summary>
        public void UploadFileChunk(FileInfo vFileInfo)
        {
            UploadFile Attchment = _objLdFileList.SingleOrDefault(objFile => objFile.Name == vFileInfo.Name);

            if (Attchment == null)
            {
                Attchment = new UploadFile();
                Attchment.Name = vFileInfo.Name;
                Stream objStream = vFileInfo.OpenRead();
                Attchment.Size = objStream.Length / 1000;
                int iChunkSize = (int)objStream.Length;
                Attchment.Contents = new List<byte[]>();

                while (objStream.Position > -1 && objStream.Position < objStream.Length)
                {

                    if (objStream.Length - objStream.Position >= _iMaxChunkSize) iChunkSize = _iMaxChunkSize;
                    else iChunkSize = (int)(objStream.Length - objStream.Position);

                    byte[] Chunk = new byte[iChunkSize];
                    int i = objStream.Read(Chunk, 0, iChunkSize);

                    Attchment.Contents.Add(Chunk);
                }
                objStream.Close();

                _objLdFileList.Add(Attchment);
                _iPageTotal = Attchment.Contents.Count;
                UploadCurrentFile(Attchment, false);
            }
        }

        void UploadCurrentFile(UploadFile objFile, bool IsAppend)
        {
            // With this service name the first chunk is dropped and nothing is sent, so no
            // completion follows and UploadCompleted is not raised for the file.
            if (_vServiceName == "CfUploadServiceUploadFile") { objFile.Contents.RemoveAt(0); return; }
            if (string.IsNullOrWhiteSpace(_vServiceName)) _vServiceName = "LdUploadServiceUploadFile";
            BasicHttpBinding objWcfBinding = new BasicHttpBinding();
            // Both limits are raised to Int32.MaxValue so that the binding's default size limits
            // do not reject large messages.
            objWcfBinding.MaxReceivedMessageSize = Int32.MaxValue;
            objWcfBinding.MaxBufferSize = Int32.MaxValue;

            if (((App)App.Current).Host.ToLower().Contains("https"))
            {

                // The callback is created once and kept in a static field. It is added to the
                // process-wide ServicePointManager handler, so it applies to every HTTPS
                // connection made through that manager.
                if (_activeCallback == null) _activeCallback = new RemoteCertificateValidationCallback(ValidateCertificate);

                ServicePointManager.ServerCertificateValidationCallback += _activeCallback;
                objWcfBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            }

            // Host and the service name are joined with no separator, so any slash between them
            // must already be at the end of Host.
            EndpointAddress objEndPoint = new EndpointAddress(new Uri(((App)App.Current).Host + _vServiceName));

            LdUploadServiceClient Proxy = new LdUploadServiceClient(objWcfBinding, objEndPoint);

            // A new proxy and handler are created for each chunk, so each handler sees only the
            // reply for its own chunk.
            Proxy.DoUploadCompleted += (objSender, objArgs) =>
            {
                // On a transport or service error the file leaves the list first, so the same name
                // can be uploaded again from the start.
                if (objArgs.Error != null || !string.IsNullOrEmpty(objArgs.vErrorSC)) _objLdFileList.Remove(objFile);
                Proxy_DoUploadCompleted(objSender, objArgs);
            };
            // The call is asynchronous, so the chunk below is removed before the reply arrives;
            // Contents.Count is already reduced when the completion handler checks it.
            Proxy.DoUploadAsync(objFile.Name, objFile.Contents[0], IsAppend);
            // remove the chunk no matter if the upload worked or not to prevent
            // endless loops....
            objFile.Contents.RemoveAt(0);
        }


        /// <summary>
        /// On success, this either sends the next chunk or, when none remain, removes the file from the list and
        /// raises UploadCompleted(true, name). Service error text raises UploadCompleted(false,
        /// text). A transport error only shows a message box and raises no event.
        /// </summary>
        void Proxy_DoUploadCompleted(object sender, DoUploadCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                if (!string.IsNullOrEmpty(e.vErrorSC))
                {
                    if (UploadCompleted != null) UploadCompleted(false, new UploadEventArgs(false, e.vErrorSC));
                }
                else
                {
                    LdUploadServiceUploadFile objFileProxy = e.Result;
                    // Single finds the entry by the name the service sends back, and throws if
                    // that name is not in the list.
                    UploadFile objFile = _objLdFileList.Single(objFileTemp => objFileTemp.Name == objFileProxy.Name);
                    if (objFile.Contents.Count == 0)
                    {
                        _objLdFileList.Remove(objFile);
                        if (UploadCompleted != null) UploadCompleted(true, new UploadEventArgs(true, objFileProxy.Name));
                    }
                    else
                        UploadCurrentFile(objFile, true);
                    // The URL from each reply is stored. After the last chunk it holds the final
                    // reply's FileStoreUrl, which is set after UploadCompleted has already fired.
                    objFile.FileStoreUrl = objFileProxy.FileStoreUrl;
                }

            }
            else
            {

                // The proxy's handler has already removed the file from the list, so a retry with
                // the same name is accepted.
                if (e.Error != null) System.Windows.MessageBox.Show(e.Error.Message + "\n" + e.Error.StackTrace);
            }
        }
        #region Security

        static RemoteCertificateValidationCallback _activeCallback;

        /// <summary>
        /// Accepts a server certificate only when no SSL policy errors are reported; a name
        /// mismatch or a broken chain returns false and fails the connection.
        /// </summary>
        private static bool ValidateCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors ssl)
        {

            return ssl == SslPolicyErrors.None;


        }
        #endregion Security
    }


}
