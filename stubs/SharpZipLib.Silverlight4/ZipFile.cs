// Stand-in for SharpZipLib.Silverlight4.dll (and its 64-bit build SharpZipLib.Silverlight4_x64.dll),
// the zip assembly that BLL.Compressor (ZipResult, UnZip, createZip, AppendZip) loads by reflection
// from the service host's bin folder. Only the members Compressor finds by name on
// ICSharpCode.SharpZipLib.Zip.ZipFile; the zipping is done by the framework's System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace ICSharpCode.SharpZipLib.Zip
{
    public class ZipFile
    {
        private string mZipFileName;
        private readonly List<string> mFiles = new List<string>();

        /// <summary>The working folder: a file added by a relative name is taken from here.</summary>
        public string ZipFileDrive { get; set; }

        /// <summary>Starts a new set for the archive zipFileName (the callers pass ""); true when that archive does not exist yet.</summary>
        public bool Create(string zipFileName)
        {
            mZipFileName = zipFileName;
            mFiles.Clear();
            return !File.Exists(zipFileName);
        }

        /// <summary>Names the archive to write.</summary>
        public void FileSet(string zipFileName)
        {
            mZipFileName = zipFileName;
        }

        /// <summary>
        /// Adds the file, as an entry under its file name, to the archive that ZipFileClose writes.
        /// The callers' flag (false from ZipResult, true from createZip and AppendZip) changes nothing here.
        /// </summary>
        public void FileAdd(string fileName, bool flag)
        {
            mFiles.Add(Path.Combine(ZipFileDrive ?? string.Empty, fileName));
        }

        /// <summary>Opens an existing archive, to unpack it or to add files to it.</summary>
        public void ZipFileOpen(string zipFileName)
        {
            mZipFileName = zipFileName;
        }

        /// <summary>Unpacks every file of the opened archive into the folder, over files of the same name.</summary>
        public void ZipFileExtract(string folder)
        {
            using (ZipArchive vArchive = System.IO.Compression.ZipFile.OpenRead(mZipFileName))
            {
                foreach (ZipArchiveEntry vEntry in vArchive.Entries)
                {
                    if (vEntry.Name == string.Empty) continue;
                    string vTarget = Path.Combine(folder, vEntry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(vTarget));
                    vEntry.ExtractToFile(vTarget, true);
                }
            }
        }

        /// <summary>Writes the added files into the archive (a new one, or the one opened) and ends the set.</summary>
        public void ZipFileClose()
        {
            if (mFiles.Count > 0)
            {
                using (ZipArchive vArchive = System.IO.Compression.ZipFile.Open(mZipFileName, ZipArchiveMode.Update))
                {
                    foreach (string vFile in mFiles)
                        vArchive.CreateEntryFromFile(vFile, Path.GetFileName(vFile));
                }
            }
            mFiles.Clear();
        }
    }
}
