/*
 * Describes a fault as data-contract members so that DataContractSerializer can carry it. Only the
 * [DataMember] properties are serialized; the string constants are not part of the data.
 */
using System;
using System.Runtime.Serialization;

namespace Model
{
    [DataContract]
    public class FaultDetail
    {
        public const string ErrorDetailsSeperator = "##Details##";

        /// <summary>
        /// These constants are plain strings and are separate from the ExceptionType enum member of
        /// the same name that CustomException uses.
        /// </summary>
        public const string UnHandledOracleException = "UnHandled OracleException";

        public const string UnHandledExceptionInDAL = "UnHandled Exception in DAL";

        public const string HandledExceptionInBLL = "Handled Exception in BLL";

        public const string DefaultHeader = "Default";

        private ExceptionType _ExceptionType;
        private string _Header;
        private string _Details;
        private string _LogError;
        private string _ExceptionDetails;
        private string _ExceptionMessage;
        private string _ExceptionStackTrace;

        /// <summary>
        /// CustomException sets ExceptionType in every constructor. It fills Header and Details
        /// when built from texts, and the three Exception* members when wrapping another exception.
        /// </summary>
        [DataMember]
        public ExceptionType ExceptionType
        {
            get { return _ExceptionType; }
            set { _ExceptionType = value; }
        }

        [DataMember]
        public string Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        [DataMember]
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        [DataMember]
        public string LogError
        {
            get { return _LogError; }
            set { _LogError = value; }
        }

        /// <summary>
        /// Holds the wrapped exception's ToString output, which includes its type, message, inner
        /// exceptions and stack trace.
        /// </summary>
        [DataMember]
        public string ExceptionDetails
        {
            get { return _ExceptionDetails; }
            set { _ExceptionDetails = value; }
        }

        [DataMember]
        public string ExceptionMessage
        {
            get { return _ExceptionMessage; }
            set { _ExceptionMessage = value; }
        }

        [DataMember]
        public string ExceptionStackTrace
        {
            get { return _ExceptionStackTrace; }
            set { _ExceptionStackTrace = value; }
        }
    }
}
