using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Model;

namespace BLL
{
    /// <summary>
    /// Packs a report or XML file that the server wrote into a clsZipFile for the client: the zip
    /// holds the file under its own name, and ZipName carries that name (the client unzips
    /// ZipName with its extension changed to .zip).
    /// </summary>
    public static class ServerZip
    {
        /// <summary>Zips a file of the download folder (bllBase.getDownloadPath()).</summary>
        public static clsZipFile fnZipData(string fileName)
        {
            return fnZipData(fileName, bllBase.getDownloadPath(), string.Empty);
        }

        /// <summary>
        /// Zips the file fileName of the folder filePath; a non-empty password encrypts the entry.
        /// </summary>
        public static clsZipFile fnZipData(string fileName, string filePath, string password)
        {
            string fullPath = Path.Combine(filePath ?? string.Empty, fileName);
            using (MemoryStream output = new MemoryStream())
            {
                using (ZipOutputStream zip = new ZipOutputStream(output))
                {
                    zip.IsStreamOwner = false;
                    if (!string.IsNullOrEmpty(password))
                        zip.Password = password;
                    ZipEntry entry = new ZipEntry(ZipEntry.CleanName(Path.GetFileName(fileName)));
                    entry.DateTime = File.GetLastWriteTime(fullPath);
                    zip.PutNextEntry(entry);
                    using (FileStream input = File.OpenRead(fullPath))
                    {
                        input.CopyTo(zip);
                    }
                    zip.CloseEntry();
                }
                return new clsZipFile { ZipName = Path.GetFileName(fileName), ZipStream = output.ToArray() };
            }
        }
    }
}
