/*
 * Declares an empty public class in the BriroRex.DAL namespace.
 */
namespace BriroRex.DAL
{
    public class Class1
    {
    }
}
