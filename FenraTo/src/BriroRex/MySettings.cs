using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Windows;
using Model.Authentication;

namespace BriroRex
{
    /// <summary>
    /// The client's settings. It derives from AppControls.MySettings, so the shared members
    /// (CurrCompany, CallingAssembly, AuditFired, ...) are the same static values under both names,
    /// and adds what only the program holds: the menu forms, the versions and the report paths.
    /// </summary>
    public class MySettings : AppControls.MySettings
    {
        /// <summary>The forms of the menu, as the menu service returns them at login.</summary>
        public static List<MenuSC> FormCollection = new List<MenuSC>();

        /// <summary>The forms opened in this session, the latest first (the menu's recent tab).</summary>
        public static List<MenuSC> RecentFormCollection = new List<MenuSC>();

        /// <summary>The version of the server libraries, as GetFirmDetails reports it.</summary>
        public static string DLLVersionNo = string.Empty;

        /// <summary>The version of this program.</summary>
        public static string VersionNO = string.Empty;

        /// <summary>Full address of the report service; blank derives it from the host.</summary>
        public static string ReportServicePath = string.Empty;

        /// <summary>Full address of the report data service; blank derives it from the host.</summary>
        public static string ReportWCFPath = string.Empty;

        /// <summary>
        /// Names the program that hosts the shared screens; screens compare CallingAssembly with it.
        /// </summary>
        public static void Register(string vCallingAssembly)
        {
            CallingAssembly = vCallingAssembly;
        }

        /// <summary>
        /// Reads the program version and the optional report paths (appSettings ReportServicePath
        /// and ReportWCFPath) once the application has started.
        /// </summary>
        public static void Inialize()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            VersionNO = entry.GetName().Version.ToString();
            ReportServicePath = Convert.ToString(ConfigurationManager.AppSettings["ReportServicePath"]) ?? string.Empty;
            ReportWCFPath = Convert.ToString(ConfigurationManager.AppSettings["ReportWCFPath"]) ?? string.Empty;
        }

        /// <summary>
        /// A screen reports that it was opened; the audit hook (AuditFired), when one is set, gets it.
        /// </summary>
        public static void Audit(object sender, RoutedEventArgs e = null)
        {
            if (AuditFired != null)
                AuditFired(sender, e);
        }
    }
}
