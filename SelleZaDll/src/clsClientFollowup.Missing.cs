using System;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// The member of clsClientFollowup that ClientFollowup calls and no file held.
    /// </summary>
    public sealed partial class clsClientFollowup : ApexClass
    {
        /// <summary>
        /// Builds the follow-up report for the given report parameters into accountTable and
        /// leaves its errors in errorDetails. Its logic is not in the source: this throws
        /// NotSupportedException saying so.
        /// </summary>
        private void BuildFollowupMessage(string reportInput)
        {
            throw new NotSupportedException("clsClientFollowup.BuildFollowupMessage is not in the source: the product's follow-up report is missing.");
        }
    }
}
