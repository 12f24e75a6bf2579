namespace FenraTo.DayToDay
{
    /// <summary>
    /// Messages of the payment-request screen (PaymentRequest.xaml.cs). Each text is the one its
    /// twin PaymentRequest.2.xaml.cs shows at the same place.
    /// </summary>
    internal static class Messages
    {
        public const string PleaseChkPan = "Client does not exist to your Branch. Please Enter Pan Number";
        public const string PleaseChkPanDB = "Pan Number Incorrect";
        public const string ERR9894 = "Client does not exist in the Database";
        public const string SameFirmValidation = "Online Firm change has been taken place Please perform Again";
    }
}
