/*
 * Appends error reports to a text file in the application's isolated storage for the current user.
 * WriteToErrorLog makes sure the Error folder exists, then creates or opens the user's file and
 * hands the stream to WriteFile. WriteFile writes one framed block with session details from
 * BriroRex.User._Current, the caller's title, message and stack trace, and the local time. Any
 * exception during logging is caught and shown to the user, so logging never throws back to the
 * caller.
 */
using System;
using System.Linq;
using System.IO.IsolatedStorage;
using System.IO;
using AppControls;

namespace FenraTo.LDErrorWriter
{
    public class LDErrorWriter
    {
        public static void WriteToErrorLog(string message, string stackTrace,string title)
        {
            try
            {
                // The store is scoped to the user and the application, so each Windows account has
                // its own error files.
                using (IsolatedStorageFile ISOFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (!ISOFile.DirectoryExists("Error"))
                        ISOFile.CreateDirectory("Error");

                    // One file per user name, under Error, e.g.
                    // Error\BriroRexErrorFile<UserName>.txt; the first write creates it and
                    // later writes append.
                    if (!ISOFile.FileExists((Path.Combine("Error", string.Format("BriroRexErrorFile{0}.txt", BriroRex.User._Current.UserName)))))
                    {
                        using (IsolatedStorageFileStream ISOFileStream = ISOFile.CreateFile(Path.Combine("Error", string.Format("BriroRexErrorFile{0}.txt", BriroRex.User._Current.UserName))))
                        {
                            WriteFile(ISOFileStream, message, stackTrace, title);
                        }
                    }
                    else
                    {
                        using (IsolatedStorageFileStream ISOFileStream = new IsolatedStorageFileStream(Path.Combine("Error",
                            string.Format("BriroRexErrorFile{0}.txt", BriroRex.User._Current.UserName)), FileMode.Append, ISOFile))
                        {
                            WriteFile(ISOFileStream, message, stackTrace, title);
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // A failure to log, for example when no current user is set, is reported through a
                // message box rather than rethrown.
                MyMessageHelper.ShowError(ex.Message);
            }
        }

        private static void WriteFile(IsolatedStorageFileStream ISOFileStream, string message, string stackTrace,string title)
        {
            // Disposing the writer flushes the block and also closes the stream it wraps.
            using (StreamWriter sw = new StreamWriter(ISOFileStream))
            {
                sw.WriteLine("--------------------------------------- Begin ----------------------------------------------");
                // Client code, database string, firm and financial year all come from the current
                // user session at write time.
                sw.WriteLine(string.Format("Client code      : {0} --- {1}", BriroRex.User._Current.UserName, BriroRex.User._Current.BranchID));
                sw.WriteLine(string.Format("Version No.      : {0}", AppResources.SoftwareVersion));
                sw.WriteLine(string.Format("DataBase String  : {0}", BriroRex.User._Current.DataString));
                sw.WriteLine(string.Format("Title            : {0}", title));
                sw.WriteLine(string.Format("Firm Number      : {0}", BriroRex.User._Current.FirmNumber));
                sw.WriteLine(string.Format("Fiancial Year    : {0}", BriroRex.User._Current.FinancialYear));
                sw.WriteLine(string.Format("Message          : {0}", message));
                sw.WriteLine(string.Format("StackTrace       : {0}", stackTrace));
                sw.WriteLine(string.Format("Username         : {0}", BriroRex.User._Current.UserName));
                sw.WriteLine(string.Format("Date/Time        : {0}", DateTime.Now));
                sw.WriteLine("---------------------------------------End--------------------------------------------------");
            }
        }
    }
}
