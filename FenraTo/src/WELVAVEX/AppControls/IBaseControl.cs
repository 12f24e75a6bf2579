/*
 * Declares an empty internal class with no members.
 */
namespace WELVAVEX.AppControls
{
    internal class IBaseControl
    {
    }
}
