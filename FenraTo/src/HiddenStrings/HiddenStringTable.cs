// The message every hidden-string stand-in throws with: the product's hidden string tables
// and resources are not in the source, so none of their text can be handed out.
namespace Velmera
{
    internal static class HiddenStringTable
    {
        internal static string Message(string tcClass)
        {
            return tcClass + ": the product's hidden string table is not in the source";
        }
    }
}
