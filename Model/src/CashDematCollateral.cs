/*
 * Collateral kinds; CASHEQUIVALENTS is 0, the value an unset field holds.
 */
namespace Model
{
    public enum CashDematCollateral
    {
        CASHEQUIVALENTS,
        DEMATSHARES, 
        brcoleqca526
    }
}
