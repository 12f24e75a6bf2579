using System.IO;
using System.IO.Compression;

namespace FenraTo
{
    /// <summary>
    /// Zips a stream in memory (the error log that Login sends with SendErrorMail).
    /// </summary>
    public class Wrapper
    {
        /// <summary>
        /// Returns a zip holding one entry, vEntryName, with the content of vSource; the returned
        /// stream stands at its start.
        /// </summary>
        public MemoryStream CreateToMemoryStream(string vEntryName, Stream vSource)
        {
            MemoryStream zipStream = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zipStream, ZipArchiveMode.Create, true))
            {
                using (Stream entryStream = archive.CreateEntry(vEntryName).Open())
                    vSource.CopyTo(entryStream);
            }
            zipStream.Position = 0;
            return zipStream;
        }
    }
}
