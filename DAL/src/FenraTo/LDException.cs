using System;
using System.IO;

namespace FenraTo
{
    /// <summary>
    /// The server's error log, written by DAL and BLL. It does the job of the client's
    /// FenraTo.LDErrorWriter.LDErrorWriter (one Begin to End block a report, appended to a text
    /// file under Error), which lives in the WPF program and reads the signed-in client user, so the
    /// server cannot call it. Here the file sits under the host's base directory.
    /// </summary>
    public static class LDException
    {
        private static readonly object FileLock = new object();

        /// <summary>
        /// Appends the message; true when it was written. Any failure is swallowed and gives false,
        /// so logging never brings down the caller.
        /// </summary>
        public static bool WriteErrorLog(string message)
        {
            return Write(string.Format("Message          : {0}", message));
        }

        /// <summary>
        /// Appends the exception's message and stack trace for the given user.
        /// </summary>
        public static bool WriteErrorLog(Exception exception, string userName)
        {
            return Write(string.Format("Username         : {0}", userName),
                string.Format("Message          : {0}", exception.Message),
                string.Format("StackTrace       : {0}", exception.StackTrace));
        }

        private static bool Write(params string[] lines)
        {
            try
            {
                string lcDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error");
                lock (FileLock)
                {
                    Directory.CreateDirectory(lcDirectory);
                    using (StreamWriter sw = File.AppendText(Path.Combine(lcDirectory, "BriroRexErrorFile.txt")))
                    {
                        sw.WriteLine("--------------------------------------- Begin ----------------------------------------------");
                        foreach (string line in lines)
                            sw.WriteLine(line);
                        sw.WriteLine(string.Format("Date/Time        : {0}", DateTime.Now));
                        sw.WriteLine("---------------------------------------End--------------------------------------------------");
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
