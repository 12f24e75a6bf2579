/*
 * Runs a client bill report for one exchange and client and returns the rows as a DataTable.
 * ClientBill first checks the login and data string, then builds a command text from resource
 * string pieces with the transaction date, exchange code and client code placed inside it, and
 * passes that text to ReportQueryRunner. The outcome comes back two ways: the returned table,
 * which is null after a failed check or an exception, and the public ClientExchBillErrorMessage
 * field, which every call overwrites. The m-prefixed fields hold one call's inputs, so overlapping
 * calls on one instance share them.
 */
using System;
using System.Linq;
using System.Data;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    /// <summary>
    /// Holds the inputs and the last outcome of ClientBill; create one instance per caller when
    /// calls may overlap.
    /// </summary>
    public sealed class ClientExchangeBill : ApexClass
    {
        /// <summary>
        /// The constructor sets this to empty, and each ClientBill call replaces it with either a
        /// resource string, the runner's output text, the errorMessage value after a failed check,
        /// or an exception message.
        /// </summary>
        public string ClientExchBillErrorMessage;
        /// <summary>
        /// Set at the start of each ClientBill call and passed to both LoginAndDataValidate and
        /// ReportQueryRunner.
        /// </summary>
        private string mLoginId;
        private string mPassword;
        /// <summary>
        /// One element taken from the split data string. It is passed to ReportQueryRunner next to
        /// the login and password.
        /// </summary>
        private string mClientXml;
        private DateTime mTransactionDate;
        private string mLocalOutPutDirectory;

        public ClientExchangeBill()
        {
            ClientExchBillErrorMessage = string.Empty;
        }

        /// <summary>
        /// Returns the table from ReportQueryRunner, or null when the check fails or any step
        /// throws. Callers must read ClientExchBillErrorMessage to tell these cases apart.
        /// LocalOutPutDirectory, CalledFrom, BranchCode and ComputerName reach only the check, and
        /// DataString reaches it whole.
        /// </summary>
        public DataTable ClientBill(string LoginId, string Password, string DataString, DateTime TransactionDate, string LocalOutPutDirectory, string CalledFrom, string BranchCode, string ClientCode, string ExchangeCode, int NCashOrFutures, string ComputerName)
        {
            // These two values are read before the query runs and are later passed as the second
            // and third arguments of StringSlicer.Mid on the runner's output text.
            var CLBRowCount = Core.BlobReader.ReadInt32(4776);
            var CLBRowNumber = Core.BlobReader.ReadInt32(4780);
            var OutputPathString = string.Empty;
            var ClientBillDataTable = new DataTable();
            mLoginId = LoginId;
            mPassword = Password;
            var ClientListParam = DataString;
            // Builds a separator array whose size, slot and character all come from the blob, then
            // splits DataString with it.
            var ClientListSeparators = new char[Core.BlobReader.ReadInt32(4724)];
            ClientListSeparators[Core.BlobReader.ReadInt32(4728)] = (char)Core.BlobReader.ReadInt32(4732);
            // ArrayItemReader.Decode picks one item of the split at a blob-read index. This runs
            // before the check, so a malformed DataString is split before any validation.
            mClientXml = Core.ObjectToString.GetString(Core.ArrayItemReader.Decode(Core.StringSplit.Invoke(ClientListParam, ClientListSeparators), Core.BlobReader.ReadInt32(4736)));
            mTransactionDate = TransactionDate;
            mLocalOutPutDirectory = LocalOutPutDirectory;
            // The check result is turned into 1 (failed) or 0 (passed) and compared with a blob
            // value. A match means no query runs.
            var ret_status = (!LoginAndDataValidate(mLoginId, mPassword, DataString, mLocalOutPutDirectory, CalledFrom, BranchCode, ComputerName) ? 1 : 0) == Core.BlobReader.ReadInt32(4740);
            if (ret_status)
            {
                // The errorMessage value is copied into the public field so the caller sees why
                // null was returned.
                ClientExchBillErrorMessage = errorMessage;
                return null;
            }

            // This is the default message for a run that reaches the query. The same resource
            // string is compared at the end to decide whether the runner's output replaces it.
            ClientExchBillErrorMessage = Core.ResourceStrings.Get(1031);
            try
            {
                // Null becomes empty, and each single quote is doubled so the value can sit inside
                // a single-quoted literal in the assembled text.
                ExchangeCode = (ExchangeCode ?? string.Empty).Replace("'", "''");
                ClientCode = (ClientCode ?? string.Empty).Replace("'", "''");
                // NCashOrFutures is compared with a blob-read value to choose between two
                // different command texts. Any other value takes the else branch.
                if (NCashOrFutures == Core.BlobReader.ReadInt32(4744))
                {
                    // The pieces are appended in order. Some are repeated, such as 49790 twice in
                    // a row, so removing or reordering one changes the text the runner receives.
                    OutputPathString = "";
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49153);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49270);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49353);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49440);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49596);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49663);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49790);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49790);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49887);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50023);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50317);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50449);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50512);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50601);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50712);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50821);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50821);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50898);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(51160);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(51251);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(51362);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(51479);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(51641);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(51760);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(51859);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49270);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49353);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(51976);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49596);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(52134);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(52205);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49790);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49790);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(49887);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(52322);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(52608);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50449);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(52735);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(52824);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(52933);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50821);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(50821);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(53040);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(53294);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(53381);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(53476);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(53563);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(53690);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(53826);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(53923);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(54053);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(54205);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(54332);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(54464);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(54600);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(54732);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(54855);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(54982) + Core.DateFormatter.Format(ref TransactionDate, Core.ResourceStrings.Get(507)) + Core.ResourceStrings.Get(55095);
                    // The already-escaped exchange code is placed between a prefix piece and
                    // resource 945, the same closing piece used after the client code.
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55128) + ExchangeCode + Core.ResourceStrings.Get(945);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55211) + ClientCode + Core.ResourceStrings.Get(945);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55298);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55383);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55470);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55559);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55646);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55735);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55778);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55853);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55922);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(55999);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56131);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56210);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56291);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56370);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56435);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56581);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56650);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56723);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56832);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56943) + Core.DateFormatter.Format(ref TransactionDate, Core.ResourceStrings.Get(507)) + Core.ResourceStrings.Get(55095);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(57000) + ExchangeCode + Core.ResourceStrings.Get(945);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(57101) + ClientCode + Core.ResourceStrings.Get(945);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(57206);
                }
                else
                {
                    // The second command text is built like the first. Its middle part goes
                    // through a string array rather than direct appends.
                    OutputPathString = "";
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(57309);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(57497);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(57729);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(57915);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(58026);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(58127);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(58351);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(58446);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(58700);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(58791);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(58963);
                    // The array's size and each slot index are read from the blob, so those
                    // indices set the order of the pieces. string.Concat treats any slot left
                    // unassigned as empty.
                    var DataStringArray = new string[Core.BlobReader.ReadInt32(4748)];
                    DataStringArray[Core.BlobReader.ReadInt32(4752)] = OutputPathString;
                    DataStringArray[Core.BlobReader.ReadInt32(4756)] = Core.ResourceStrings.Get(59201);
                    DataStringArray[Core.BlobReader.ReadInt32(4760)] = Core.DateFormatter.Format(ref TransactionDate, Core.ResourceStrings.Get(507));
                    DataStringArray[Core.BlobReader.ReadInt32(4764)] = Core.ResourceStrings.Get(59306);
                    DataStringArray[Core.BlobReader.ReadInt32(4768)] = ExchangeCode;
                    DataStringArray[Core.BlobReader.ReadInt32(4772)] = Core.ResourceStrings.Get(59389);
                    OutputPathString = string.Concat(DataStringArray);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(59394) + ClientCode + Core.ResourceStrings.Get(945);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(59481);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(59659);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(59702);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(59892);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(60019);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(56723);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(60229) + Core.DateFormatter.Format(ref TransactionDate, Core.ResourceStrings.Get(507)) + Core.ResourceStrings.Get(60361);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(60402) + ExchangeCode + Core.ResourceStrings.Get(59389);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(60499) + ClientCode + Core.ResourceStrings.Get(945);
                    OutputPathString = OutputPathString + Core.ResourceStrings.Get(60608);
                }

                // The runner fills this by reference. Its text drives the error check that
                // follows.
                string OutputResult = string.Empty;
                // The table returned here becomes the method's result whether or not the output
                // text signals a problem.
                ClientBillDataTable = Core.ReportQueryRunner.Invoke(this, OutputPathString, mLoginId, mPassword, mClientXml, ref OutputResult);
                // A slice of the output text is compared with resource 1031, with a blob-derived
                // flag as the third argument. The result is mapped to 1 or 0 and matched against
                // another blob value. On a match, the whole output text becomes the error message,
                // but the table is still returned.
                if ((Core.StringComparer.Compare(Core.StringSlicer.Mid(OutputResult, CLBRowCount, CLBRowNumber), Core.ResourceStrings.Get(1031), Core.BlobReader.ReadInt32(4784) != 0) == Core.BlobReader.ReadInt32(4788) ? 1 : 0) == Core.BlobReader.ReadInt32(4792))
                {
                    ClientExchBillErrorMessage = OutputResult;
                }

                return ClientBillDataTable;
            }

            catch (Exception ex)
            {
                // The exception is passed to ProjectErrorSetter before the message is built, and
                // ProjectErrorClearer runs only after, so the error is set and then cleared around
                // the message.
                Core.ProjectErrorSetter.Invoke(ex);
                // Prefixes resource 1036 to the formatted exception text. This overwrites the
                // default set before the try block.
                this.ClientExchBillErrorMessage = Core.ResourceStrings.Get(1036) + Core.ExceptionMessageFormatter.Format(ex);
                Core.ProjectErrorClearer.Invoke();
                return null;
            }
        }
    }
}
