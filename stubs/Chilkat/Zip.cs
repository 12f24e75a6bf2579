// Stand-in for Chilkat's Zip class, which LoaderDemo's VersionDownloader.UnzipFile and the client's
// DeCompressor.UnZipFile load by reflection from ChilkatDotNet4.dll (64-bit process) or
// ChilkatDotNet2.dll: only the members they reach. UnlockComponent is the vendor's licence check:
// its unlock code can't be had, so it refuses every code and the component stays locked. While
// locked, OpenZip, Unzip and UnzipMatching fail as a locked Chilkat Zip does (false, -1) and
// write no file.
namespace Chilkat
{
    public class Zip
    {
        /// <summary>The vendor's licence check: no unlock code is accepted here.</summary>
        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public string TempDir { get; set; }

        public bool OpenZip(string zipPath)
        {
            return false;
        }

        public int Unzip(string dirPath)
        {
            return -1;
        }

        public int UnzipMatching(string dirPath, string pattern, bool verbose)
        {
            return -1;
        }

        public void CloseZip()
        {
        }
    }
}
