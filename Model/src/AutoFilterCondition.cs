/*
 * Match modes for an auto filter; Like is 0, the default.
 */
namespace Model
{
    public enum AutoFilterCondition
    {
        Like,
        Equals,
        Contains,
        Default
    }
}
