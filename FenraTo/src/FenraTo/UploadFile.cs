/*
 * Holds one file's upload state: its name, its size in thousands of bytes, the queue of byte
 * chunks that LdUpload consumes from the front, and the URL the server returns. Only FileStoreUrl
 * and Loaded raise PropertyChanged; changes to Name, Size and Contents are not announced.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace FenraTo
{
    public class UploadFile : INotifyPropertyChanged
    {
        #region Fields
        private string _FileStoreUrl;
        bool _Loaded;
        string _Name;
        double _Size;
        List<byte[]> _Contents;
        #endregion Fields

        #region Properties
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public double Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
        public string FileStoreUrl
        {
            get
            {
                return _FileStoreUrl;
            }
            set
            {
                _FileStoreUrl = value;
                NotifyChange("FileStoreUrl");
            }
        }
        /// <summary>
        /// LdUpload removes index 0 after each send, so Count is the number of chunks not yet sent,
        /// and zero means the last chunk has gone.
        /// </summary>
        public List<byte[]> Contents
        {
            get { return _Contents; }
            set { _Contents = value; }
        }
        public bool Loaded
        {
            get
            {
                return _Loaded;
            }
            set
            {
                _Loaded = value;
                NotifyChange("Loaded");
            }
        }


        #endregion Properties

        /// <summary>
        /// Raises one PropertyChanged event per name given, and does nothing when there are no
        /// subscribers.
        /// </summary>
        protected void NotifyChange(params string[] properties)
        {
            if (this.PropertyChanged != null)
                foreach (string property in properties)
                {
                    // Raise the event for every property that changed
                    this.PropertyChanged(this, new PropertyChangedEventArgs(property));
                }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

    }
}
