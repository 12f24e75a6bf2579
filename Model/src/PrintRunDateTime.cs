/*
 * Holds print options: whether the run date and run time are shown, plus an IgnoreDecimal setting.
 */
namespace Model
{
    public class PrintRunDateTime
    {
        private bool _ShowRunDate;
        private bool _ShowRunTime;
        private string _IgnoreDecimal;

        public bool ShowRunDate
        {
            get { return _ShowRunDate; }
            set { _ShowRunDate = value; }
        }

        public bool ShowRunTime
        {
            get { return _ShowRunTime; }
            set { _ShowRunTime = value; }
        }

        /// <summary>
        /// Kept as a string, not a bool, so any value is accepted here. Unset, it stays null.
        /// </summary>
        public string IgnoreDecimal
        {
            get { return _IgnoreDecimal; }
            set { _IgnoreDecimal = value; }
        }
    }
}
