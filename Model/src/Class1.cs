/*
 * Declares an empty public class with no members or behavior.
 */
namespace Model
{
   public class Class1
    {
   }
}
