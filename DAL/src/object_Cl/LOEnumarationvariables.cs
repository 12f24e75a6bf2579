namespace object_Cl
{
    /// <summary>
    /// Names shared by the finance screens.
    /// </summary>
    public class LOEnumarationvariables
    {
        /// <summary>
        /// Orders of the client grid that dalFinanceScreen.getClientList sorts by: the caller's
        /// OrderCriteria is compared with these names.
        /// </summary>
        public enum GridClientcriteria
        {
            OrderbyClientcode,
            OrderbyClientname
        }
    }
}
