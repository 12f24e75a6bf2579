/*
 * Lists the kinds of exception a caller can tag a failure with, from plain handled or unhandled
 * cases to custom ones and SQL errors.
 */
using System;

namespace Model
{
    public enum ExceptionType
    {
        /// <summary>
        /// UnHandled is 0, so an ExceptionType field that was never assigned reads as UnHandled.
        /// </summary>
        UnHandled,
        /// <summary>
        /// Handled
        /// </summary>
        Handled,
        /// <summary>
        /// UnHandled Oracle Exception
        /// </summary>
        UnHandledOracleException,
        /// <summary>
        /// Message
        /// </summary>
        Message,
        Custom,
        BusinessRuleException,
        DeadlockException,
        Error,
        Exception,
        InformationException,
        PopupException,
        ProgrammerError,
        SaftyNetException,
        SignalException,
        SqlError,
    }
}
