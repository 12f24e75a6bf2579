using System;
using System.IO;
using System.IO.IsolatedStorage;

namespace AppControls
{
    /// <summary>
    /// Appends trace and error entries (time, title, text) to Error\AppErrorLog.txt in the user's
    /// isolated storage, so that the course of service calls can be followed afterwards.
    /// </summary>
    public static class AppErrorWriter
    {
        static readonly object Gate = new object();

        /// <summary>Writes one entry; isError marks it as an error rather than a trace. False when it could not be written.</summary>
        public static bool WriteContent(string content, string title = "", bool isError = true)
        {
            try
            {
                lock (Gate)
                {
                    using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
                    {
                        if (!store.DirectoryExists("Error"))
                            store.CreateDirectory("Error");
                        using (var stream = new IsolatedStorageFileStream(Path.Combine("Error", "AppErrorLog.txt"), FileMode.Append, FileAccess.Write, store))
                        using (var writer = new StreamWriter(stream))
                        {
                            writer.WriteLine("{0:dd/MM/yyyy HH:mm:ss.fff}\t{1}\t{2}\t{3}", DateTime.Now, isError ? "ERROR" : "TRACE", title, content);
                        }
                    }
                }
                return true;
            }
            catch (IsolatedStorageException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
