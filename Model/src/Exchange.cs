/*
 * Exchange codes; NSEC is 0, so an unset Exchange value means NSEC.
 */
namespace Model
{
    public enum Exchange
    {
        NSEC, MCX, MCXC, NCDX
    }
}
