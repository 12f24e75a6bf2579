/*
 * Wraps an error in an exception that carries a FaultDetail, filled either from header and details
 * texts or from another exception.
 */
using System;

namespace Model
{
    public class CustomException:Exception
    {
        private FaultDetail _FaultContract;

        public FaultDetail FaultContract
        {
            get { return _FaultContract; }
            set { _FaultContract = value; }
        }

        public CustomException(string vHeader, string vDetails, ExceptionType vExceptionType)
          : base(vDetails)
        {
            FaultContract = new FaultDetail() { Details = vDetails, ExceptionType = vExceptionType, Header = vHeader };
        }

        /// <summary>
        /// Without an explicit type, the fault is recorded as
        /// ExceptionType.UnHandledOracleException.
        /// </summary>
        public CustomException(string vHeader, string vDetails)
            : base(vDetails)
        {
            FaultContract = new FaultDetail() { Details = vDetails, ExceptionType = ExceptionType.UnHandledOracleException, Header = vHeader };
        }

        /// <summary>
        /// The base constructor gets no message here, so Message is the default text. The wrapped
        /// exception's full text, message and stack trace go into the fault, while Header and
        /// Details stay null.
        /// </summary>
        public CustomException(Exception vException)
        {
            FaultContract = new FaultDetail()
            {
                ExceptionType = ExceptionType.UnHandled, 
                ExceptionDetails = Convert.ToString(vException), 
                ExceptionMessage = vException.Message, 
                ExceptionStackTrace = vException.StackTrace
            };
        }
    }
}
