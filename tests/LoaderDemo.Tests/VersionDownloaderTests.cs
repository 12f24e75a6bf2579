using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using LoaderDemo;
using Xunit;

namespace LoaderDemo.Tests
{
    // VersionDownloader reads Program.Args and works in the test's base folder, so these tests run one at a time.
    [Collection( "Program.Args" )]
    public class VersionDownloaderTests : IDisposable
    {
        readonly string work = Path.Combine( Path.GetTempPath(), "loaderdemo-" + Guid.NewGuid().ToString( "N" ) );
        readonly string baseDir = AppDomain.CurrentDomain.BaseDirectory;

        public VersionDownloaderTests()
        {
            Directory.CreateDirectory( work );
        }

        public void Dispose()
        {
            Program.Args = null;
            Directory.Delete( work, true );
            foreach( var dir in Directory.GetDirectories( baseDir, "TestApp*" ) )
                Directory.Delete( dir, true );
            File.Delete( Path.Combine( baseDir, "update-note.txt" ) );
        }

        static void MakeZip( string path, params string[] namesAndTexts )
        {
            using( var zip = ZipFile.Open( path, ZipArchiveMode.Create ) )
                for( int i = 0; i < namesAndTexts.Length; i += 2 )
                    using( var w = new StreamWriter( zip.CreateEntry( namesAndTexts[i] ).Open() ) )
                        w.Write( namesAndTexts[i + 1] );
        }

        [Fact]
        public void GetAppName_DropsExe_AndFallsBackToOwnAssembly()
        {
            Program.Args = new[] { "v.zip~80~http://127.0.0.1/~1", "BriroRex.exe", "Title" };
            Assert.Equal( "BriroRex", VersionDownloader.GetAppName() );

            Program.Args = new[] { "v.zip~80~http://127.0.0.1/~1", "", "Title" };
            Assert.Equal( "LoaderDemo", VersionDownloader.GetAppName() );
        }

        [Fact]
        public void ExecuteVersionUpdation_DownloadsTheZip_AndStopsAtChilkatsRefusedUnlock_KeepingTheOldFiles()
        {
            // "ZipFileName~FileCount~Url~VersionFolderName": the zip is read from Url + VersionFolderName,
            // and a space in its name comes as "Â". It is unpacked by Chilkat's Zip from the
            // ChilkatDotNet dll beside the program, whose unlock (a licence check) is refused: nothing
            // is unpacked, so nothing is installed.
            Directory.CreateDirectory( Path.Combine( work, "2.0.1" ) );
            MakeZip( Path.Combine( work, "2.0.1", "new version.zip" ), "update-note.txt", "version 2.0.1" );
            File.WriteAllText( Path.Combine( baseDir, "update-note.txt" ), "version 2.0.0" );
            // VersionDownloader adds file names to the program's base folder, which ends in a separator
            // in the program's own domain (not in the test host's): the update runs in a domain set up so.
            var domain = AppDomain.CreateDomain( "LoaderDemo", null, new AppDomainSetup { ApplicationBase = baseDir.TrimEnd( Path.DirectorySeparatorChar ) + Path.DirectorySeparatorChar } );
            domain.SetData( "Args", new[] { "newÂversion.zip~80~" + new Uri( work + "/" ).AbsoluteUri + "~2.0.1", "TestApp.exe", "Updater" } );
            domain.DoCallBack( RunUpdate );
            AppDomain.Unload( domain );

            Assert.Equal( "version 2.0.0", File.ReadAllText( Path.Combine( baseDir, "update-note.txt" ) ) );
            // The update stops at the failed unzip: the download folder keeps the zip, and no folder for
            // replaced files is made.
            Assert.Equal( new[] { "new version.zip" }, Directory.GetFileSystemEntries( Assert.Single( Directory.GetDirectories( baseDir, "TestApp*" ) ) ).Select( Path.GetFileName ) );
        }

        static void RunUpdate()
        {
            Program.Args = (string[])AppDomain.CurrentDomain.GetData( "Args" );
            VersionDownloader.ExecuteVersionUpdation( new BackgroundWorker { WorkerReportsProgress = true } );
        }

        [Fact]
        public void ExecuteVersionUpdation_WithFewerThanFourParts_DoesNothing()
        {
            Program.Args = new[] { "v.zip~80~http://127.0.0.1/", "TestApp.exe", "Updater" };

            VersionDownloader.ExecuteVersionUpdation( new BackgroundWorker { WorkerReportsProgress = true } );

            Assert.Empty( Directory.GetDirectories( baseDir, "TestApp*" ) );
        }
    }
}
