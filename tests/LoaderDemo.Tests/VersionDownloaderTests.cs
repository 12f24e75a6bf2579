using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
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
        public void UnzipFile_UnpacksEveryEntryBesideTheZip_OverwritingOldFiles()
        {
            MakeZip( Path.Combine( work, "v 2.zip" ), "a.dll", "new a", "sub/b.txt", "new b" );
            File.WriteAllText( Path.Combine( work, "a.dll" ), "old a" );

            Assert.True( VersionDownloader.UnzipFile( work, "v 2.zip", "" ) );

            Assert.Equal( "new a", File.ReadAllText( Path.Combine( work, "a.dll" ) ) );
            Assert.Equal( "new b", File.ReadAllText( Path.Combine( work, "sub", "b.txt" ) ) );
        }

        [Fact]
        public void UnzipFile_WithSelectiveFile_UnpacksOnlyMatchingEntries()
        {
            MakeZip( Path.Combine( work, "v.zip" ), "a.dll", "a", "b.txt", "b" );

            Assert.True( VersionDownloader.UnzipFile( work, "v.zip", "*.DLL" ) );

            Assert.True( File.Exists( Path.Combine( work, "a.dll" ) ) );
            Assert.False( File.Exists( Path.Combine( work, "b.txt" ) ) );
        }

        [Fact]
        public void ExecuteVersionUpdation_DownloadsTheZipNamedByTheArguments_AndInstallsItsFiles()
        {
            // "ZipFileName~Port~Url~VersionFolderName": the zip is read from Url + VersionFolderName,
            // and a space in its name comes as "Â".
            Directory.CreateDirectory( Path.Combine( work, "2.0.1" ) );
            MakeZip( Path.Combine( work, "2.0.1", "new version.zip" ), "update-note.txt", "version 2.0.1" );
            Program.Args = new[] { "newÂversion.zip~80~" + new Uri( work + "/" ).AbsoluteUri + "~2.0.1", "TestApp.exe", "Updater" };

            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            VersionDownloader.ExecuteVersionUpdation( worker );

            Assert.Equal( "version 2.0.1", File.ReadAllText( Path.Combine( baseDir, "update-note.txt" ) ) );
            // The download folder is removed; the folder that keeps replaced files stays.
            Assert.Single( Directory.GetDirectories( baseDir, "TestApp*" ) );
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
