// Values not in the source: the column names, file name and extension that bllPoaMarginPledgeRequest
// reads from C are not in the source and the code does not show them. None is invented: each
// member throws.
using System;

namespace BLL
{
    /// <summary>
    /// Column, file-name and extension keys that bllPoaMarginPledgeRequest reads. Every property
    /// goes through Hidden, so reading any of them throws NotSupportedException. No caller ever
    /// gets a string back, and any code path that reaches one of these reads fails at that point.
    /// </summary>
    internal static class C
    {
        /// <summary>
        /// Returns string so each getter can stay a single expression, but it never returns: every
        /// call ends in the throw. The message carries the member name, for example "C.Status", so
        /// a failure points at the exact key that was read.
        /// </summary>
        static string Hidden(string name)
        {
            throw new NotSupportedException("The values of C are not in the source (C." + name + ").");
        }

        /// <summary>
        /// Nothing is cached. Every read calls Hidden again, so retrying a read throws again.
        /// </summary>
        internal static string Acceptedqty { get { return Hidden("Acceptedqty"); } }
        internal static string Branchcode { get { return Hidden("Branchcode"); } }
        internal static string CDPCODE { get { return Hidden("CDPCODE"); } }
        internal static string CDPID { get { return Hidden("CDPID"); } }
        internal static string CPLEDGEEDPID { get { return Hidden("CPLEDGEEDPID"); } }
        internal static string CPLEDGEENAME { get { return Hidden("CPLEDGEENAME"); } }
        internal static string CPLEDGORDPCODE { get { return Hidden("CPLEDGORDPCODE"); } }
        internal static string Clientcode { get { return Hidden("Clientcode"); } }
        internal static string Clientname { get { return Hidden("Clientname"); } }
        internal static string Closuredate { get { return Hidden("Closuredate"); } }
        internal static string Companycode { get { return Hidden("Companycode"); } }
        internal static string Companyname { get { return Hidden("Companyname"); } }
        internal static string Compulsorydemat { get { return Hidden("Compulsorydemat"); } }
        internal static string DENTRYDONEDATE { get { return Hidden("DENTRYDONEDATE"); } }
        internal static string DREQUESTDATE { get { return Hidden("DREQUESTDATE"); } }
        internal static string Entrydoneat { get { return Hidden("Entrydoneat"); } }
        internal static string Errorcode { get { return Hidden("Errorcode"); } }
        internal static string Errormessage { get { return Hidden("Errormessage"); } }
        internal static string Expirydate { get { return Hidden("Expirydate"); } }
        internal static string FreeQty { get { return Hidden("FreeQty"); } }
        internal static string Internalcode { get { return Hidden("Internalcode"); } }
        internal static string Isincode { get { return Hidden("Isincode"); } }
        internal static string MachineIP { get { return Hidden("MachineIP"); } }
        internal static string PoaDpCode { get { return Hidden("PoaDpCode"); } }
        internal static string PoaDpid { get { return Hidden("PoaDpid"); } }
        internal static string Prfnumber { get { return Hidden("Prfnumber"); } }
        internal static string ProdctCode { get { return Hidden("ProdctCode"); } }
        internal static string Requestedqty { get { return Hidden("Requestedqty"); } }
        internal static string Scripcode { get { return Hidden("Scripcode"); } }
        internal static string Scripname { get { return Hidden("Scripname"); } }
        internal static string Segmenttype { get { return Hidden("Segmenttype"); } }
        internal static string Status { get { return Hidden("Status"); } }
        internal static string Symbol { get { return Hidden("Symbol"); } }
        internal static string Terminalcode { get { return Hidden("Terminalcode"); } }
        internal static string Transactiondate { get { return Hidden("Transactiondate"); } }
        internal static string Username { get { return Hidden("Username"); } }
        internal static string Xml { get { return Hidden("Xml"); } }
        internal static string XmlFile { get { return Hidden("XmlFile"); } }
        internal static string nAllowable { get { return Hidden("nAllowable"); } }
        internal static string nEarMarkedQuantity { get { return Hidden("nEarMarkedQuantity"); } }
        internal static string nEarmarkValue { get { return Hidden("nEarmarkValue"); } }
        internal static string nFreeQty { get { return Hidden("nFreeQty"); } }
        internal static string nMarketRate { get { return Hidden("nMarketRate"); } }
        internal static string nValFactor { get { return Hidden("nValFactor"); } }
    }
}
