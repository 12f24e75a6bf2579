namespace OfflineCRM
{
    // Constant strings of the SMS screen (LDSendSMS). Their values are the ones its twin copy
    // (LDSendSMS.2.xaml.cs) writes out at the same places.

    /// <summary>Messages and title of the SMS screen.</summary>
    public static class Strings
    {
        public const string SMSErrorMessage = "Please Select One Record to Send SMS";
        public const string SendSMSErrorMessage = "Report Code is not Defined";
        public const string SendSMSWindow_Title = "SMS Information";
    }

    /// <summary>File name endings: the uploaded list is sent as Text and the service is asked for Xml.</summary>
    public static class FileExtensions
    {
        public const string Text = ".txt";
        public const string Xml = ".xml";
    }

    /// <summary>Uploaded is the state name an uploaded item reports (UploadItemInfo.State.ToString()).</summary>
    public static class UploadState
    {
        public const string Uploaded = "Uploaded";
    }
}
