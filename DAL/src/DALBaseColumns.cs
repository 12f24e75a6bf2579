namespace DAL
{
    /// <summary>
    /// Column names of the login replies (menu, firm list, firm years, company details) that
    /// BriroRex.BLL.Authentication.bllLogin reads. Where DALLogin's own queries name a column
    /// (GetFirm, getFirmList, getCompanyDetails), the constant holds that name; the others hold
    /// the name the reader uses.
    /// </summary>
    public partial class DALBase
    {
        // Menu (LDINV_VMWARE.SP_GetMenu).
        public const string SysMenuId = "SysMenuId";
        public const string Authorized = "Authorized";
        public const string CanCreate = "CanCreate";
        public const string CanDelete = "CanDelete";
        public const string CanModify = "CanModify";
        public const string Qlaunch = "Qlaunch";
        public const string MenuCaption = "MenuCaption";
        public const string MenuName = "MenuName";
        public const string ParentID = "ParentID";
        public const string Size = "Size";
        public const string SortOrder = "SortOrder";

        // Firm list and firm years.
        public const string FirmName = "FIRMNAME";
        public const string FirmNumber = "FIRMNUMBER";
        public const string BranchCode = "BranchID";
        public const string b_isCommodityFirm = "b_isCommodityFirm";
        public const string FinancialYear = "FinancialYear";
        public const string ServiceName = "ServiceName";

        // Company details (SCM_FIRMMASTER).
        public const string address1 = "ADDRESS1";
        public const string address2 = "ADDRESS2";
        public const string address3 = "address3";
        public const string emailID = "EMAIL";
        public const string telephoneNo = "TEL";
        public const string faxNumber = "FAX";
        public const string regAddress1 = "regAddress1";
        public const string regAddress2 = "regAddress2";
        public const string regAddress3 = "regAddress3";
        public const string techTelephone = "techTelephone";
        public const string techEmailID = "techEmailID";
        public const string custTelephone = "custTelephone";
        public const string custEmailID = "custEmailID";
        public const string complianceOfficer = "complianceOfficer";
        public const string complianceEmailID = "complianceEmailID";
        public const string complianceContact = "complianceContact";
    }
}
