using System.Data;

namespace brokerage
{
    /// <summary>
    /// The result tables that brokqry's queries keep (set by getTurninclbrok, getTurnoverrefund,
    /// getcashbrokdatecompare and getfobrokdatecompare): the current-year and previous-year rows of
    /// the last run.
    /// </summary>
    public partial class brokqry
    {
        public DataTable loAngletable;
        public DataTable testExec;
        public DataTable dtbrokrowdata;
        public DataTable dtPreviousyearrowdata;
        public DataTable moDatatable;
        public DataTable moDatatableprev;
        public DataTable godbdbf;
        public DataTable godbpreviousyeardbf;
    }
}
