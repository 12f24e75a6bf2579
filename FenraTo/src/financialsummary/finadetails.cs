/*
 * Gives the partial class finadetails a public parameterless constructor that does nothing.
 */
namespace financialsummary
{
    public partial class finadetails
    {
        public finadetails() { }
    }
}
