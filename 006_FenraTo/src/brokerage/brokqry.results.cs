using System.Data;

namespace brokerage
{
    /// <summary>
    /// The result tables that brokqry's queries keep (set in brokqry, brokqry.2, .4 and .6): the
    /// current-year and previous-year rows of the last run.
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
