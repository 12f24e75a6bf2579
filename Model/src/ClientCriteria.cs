/*
 * Client grouping criteria; Empty is 0, the value an unset field holds.
 */
namespace Model
{
    public enum ClientCriteria
    {
        Empty,
        Family,
        SubGroup,
        Introducer,
        Dealer,
    }
}
