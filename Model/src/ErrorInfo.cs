/*
 * Defines a method attribute that holds one error message, readable through ErrorMessage, and a
 * plain pair of error text and ErrorType.
 */
using System;

namespace Model
{
    /// <summary>
    /// AllowMultiple = false permits at most one ErrorHelper on each method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ErrorHelper : Attribute
    {
        protected string Description;

        public ErrorHelper(string vMessage)
        {
            this.Description = vMessage;
        }

        public String ErrorMessage
        {
            get { return Description; }
        }
    }

    public class ErrorInfo
    {
        string _ErrorText_;
        ErrorType _ErrorType_;

        public string ErrorText
        {
            get { return _ErrorText_; }
            set { _ErrorText_ = value; }
        }

        public ErrorType ErrorType
        {
            get { return _ErrorType_; }
            set { _ErrorType_ = value; }
        }
    }
}
