using System;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The product's report messages (MarketRateWatch and NewClientReport start their error text
    /// with the illegal-user message). Their text is not in the source and none is made up here:
    /// the called member throws NotSupportedException saying so.
    /// </summary>
    internal static class Errors
    {
        internal static string Illegal_User()
        {
            throw new NotSupportedException("Errors.Illegal_User is not in the source: the product's message text is missing.");
        }
    }
}
