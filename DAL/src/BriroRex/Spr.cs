/*
 * Holds the Oracle stored procedure names for authorised menus, quick-launch settings and demat
 * delivery and receipt requests as shared string constants.
 */
namespace BriroRex
{
    public static class Spr
    {
        #region Dematerialisation

        public const string GetMenu = "LDBO.SP_GETAUTHORISEDMENU";
        public const string SetQuickLaunch = "LDBO.SP_SETQUICKLAUNCH";
        public const string SetDefaultQuickLaunch = "LDBO.SP_SetDefaultQuickLaunch";
        public const string SetDeliveryRequest = "LDBO.SP_SETDEMATDELIVERYREQUEST";
        public const string SetReceiptRequest = "LDBO.SP_SETRECEIPTREQUEST";

        #endregion

       
    }
}
