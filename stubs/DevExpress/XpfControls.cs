// Stand-in for the upload event arguments of the DevExpress WPF controls (namespace
// DevExpress.Xpf.Controls), which no registry serves. Written from this project's callers only:
// the client's FenraTo.Uploader raises these when a file has reached the server or failed.
using System;

namespace DevExpress.Xpf.Controls
{
    /// <summary>States of an uploaded item; callers compare State.ToString() with "Uploaded".</summary>
    public enum UploadItemState { Uploaded }

    /// <summary>The item an upload event is about: the name the server stored it under and its state.</summary>
    public class UploadItemInfo
    {
        public UploadItemInfo(string name, UploadItemState state)
        {
            Name = name;
            State = state;
        }

        public string Name { get; private set; }
        public UploadItemState State { get; private set; }
    }

    public class UploadItemEventArgs : EventArgs
    {
        public UploadItemEventArgs(UploadItemInfo itemInfo)
        {
            ItemInfo = itemInfo;
        }

        public UploadItemInfo ItemInfo { get; private set; }
    }

    public class UploadErrorEventArgs : EventArgs
    {
        public UploadErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
