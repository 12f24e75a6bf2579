using System;
using System.Windows;

namespace LoaderDemo
{
    /// <summary>
    /// Start of the updater: LoaderDemo.exe "ZipFileName~FileCount~Url~VersionFolderName" AppToRestart.exe Title
    /// (spaces in the zip name and the title are sent as "Â"). Window4 and VersionDownloader read the
    /// arguments from Args; Window4 sets Args to null when it closes.
    /// </summary>
    public static class Program
    {
        public static string[] Args;

        [STAThread]
        public static void Main( string[] args )
        {
            Args = args;
            new Application().Run( new Window4() );
        }
    }
}
