/*
 * Carries an upload outcome to UploadCompleted handlers: a success flag plus one string, which the
 * constructor copies into both ErrorText and Message.
 */
using System;

namespace FenraTo
{
    public class UploadEventArgs : EventArgs
    {

        #region Fields
        bool _IsUploaded;
        string _ErrorText;
        string _Message;
        #endregion Fields

        #region Properties

        public bool IsFileUploaded
        {
            get
            {
                return _IsUploaded;
            }
            set
            {
                _IsUploaded = value;
            }
        }

        public string ErrorText
        {
            get
            {
                return _ErrorText;
            }
            set
            {
                _ErrorText = value;
            }
        }

        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// LdUpload passes the file name here on success and the service's error text on failure,
        /// so after a successful upload ErrorText holds a file name.
        /// </summary>
        public UploadEventArgs(bool IsUploaded, string ErrorText)
        {
            this.IsFileUploaded = IsUploaded;
            this.ErrorText = ErrorText;
            this.Message = ErrorText;
        }

        #endregion Constructor
    }
}
