// Value not in the source: the record prefix tnCondition that ClientBillDerivatives.Ledger puts
// before each client data line is defined nowhere and set by no caller. None is invented: it
// throws.
using System;

public partial class ClientBillDerivatives
{
    public partial class Ledger
    {
        static string tnCondition
        {
            get { throw new NotSupportedException("The value of ClientBillDerivatives.Ledger.tnCondition is not in the source."); }
        }
    }
}
