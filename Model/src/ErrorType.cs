/*
 * Error levels; None is 0, the value an unset field holds.
 */
namespace Model
{
    public enum ErrorType
    {
        None,
        Default,
        Information,
        Warning,
        Critical
    }
}
