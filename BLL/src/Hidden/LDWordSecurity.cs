// Hidden strings: files that write `using QW = LDWordSecurity.Data;` read the product's string
// table through QW.NN, which is not in the source; this hands on to A.QW.NN, which throws.
namespace LDWordSecurity
{
    internal static class Data
    {
        internal static string NN(int n)
        {
            return global::A.QW.NN(n);
        }
    }
}
