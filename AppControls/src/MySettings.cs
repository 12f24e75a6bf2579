using System;
using System.Windows;

namespace AppControls
{
    /// <summary>
    /// The settings of the session that the screens share: the company and financial year worked
    /// on, the sender of e-mails, the separator of error texts, the module that opened a screen,
    /// and the audit hook the shell sets. The client's BriroRex.MySettings derives from it.
    /// </summary>
    public class MySettings
    {
        public static string CurrCompany;

        public static string CurrFinancialYear;

        public static string FromEmailAddress;

        /// <summary>Put between a heading and the message in error texts.</summary>
        public static string ErrorSeperator = Environment.NewLine;

        /// <summary>The name of the module that opened the current screen.</summary>
        public static string CallingAssembly;

        /// <summary>Called by a screen after a change that must be audited.</summary>
        public static Action<object, RoutedEventArgs> AuditFired;
    }
}
