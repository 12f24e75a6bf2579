using System;
using System.Diagnostics;
using System.IO;

namespace AppControls
{
    /// <summary>
    /// Starts the updater (LoaderDemo.exe beside the application) that downloads a new version and
    /// restarts the application, and ends helper programs when the application quits.
    /// </summary>
    public static class AppAutoUpdate
    {
        /// <summary>Ends every running process of the program named fileName ("x.exe" or "x").</summary>
        public static void TerminateApplication(string fileName)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            foreach (var process in Process.GetProcessesByName(name))
            {
                using (process)
                {
                    try
                    {
                        process.Kill();
                    }
                    catch (InvalidOperationException)
                    {
                        // it has already ended
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        // not ours to end
                    }
                }
            }
        }

        /// <summary>
        /// Starts the updater for appName: it downloads zipName from host + folderName, unpacks it
        /// over the application and starts it again. The updater reads its arguments as
        /// "zip~file count~host~folder", the program to restart, and the title it shows (spaces
        /// travel as 'Â'). False when the updater is not there or does not start.
        /// </summary>
        public static bool UpdateApplication(string host, string appName, string newVersionNo, string zipName, string folderName, string noOfFiles, string title)
        {
            var updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoaderDemo.exe");
            if (!File.Exists(updater) || string.IsNullOrWhiteSpace(zipName))
                return false;
            var program = appName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? appName : appName + ".exe";
            var arguments = string.Join(" ",
                Argument(string.Join("~", zipName, noOfFiles, host, folderName)),
                Argument(program),
                Argument(string.IsNullOrWhiteSpace(title) ? appName + " " + newVersionNo : title));
            try
            {
                return Process.Start(new ProcessStartInfo(updater, arguments) { UseShellExecute = false }) != null;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }

        static string Argument(string value)
        {
            return "\"" + (value ?? string.Empty).Replace(" ", "Â").Replace("\"", string.Empty) + "\"";
        }
    }
}
