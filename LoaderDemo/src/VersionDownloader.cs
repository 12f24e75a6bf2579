/*
 * Downloads a zip archive named in the first command-line argument, extracts it with the Chilkat
 * zip library loaded by reflection, and copies the extracted files over the application's own
 * folder, reporting progress through a BackgroundWorker. ExecuteVersionUpdation drives the whole
 * path: it parses the argument, fetches the zip into a timestamped folder, calls UnzipFile, moves
 * any file it is about to replace into a second timestamped folder, copies the new one in and
 * removes the download folder. GetAppName supplies the prefix for both folder names from
 * Program.Args[1]. WriteContent, getLogFilePath and getLogFileName append dated entries to text
 * files under an Errors folder, and ShowMessage carries every message box in this class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows;

namespace LoaderDemo
{
    public static class VersionDownloader
    {
        #region Main Process 
        /// <summary>
        /// Talks to the caller only through vBackgroundWorker.ReportProgress, which throws
        /// InvalidOperationException unless the worker has WorkerReportsProgress set to true.
        /// </summary>
        public static void ExecuteVersionUpdation( BackgroundWorker vBackgroundWorker )
        {
            // Any exception from parsing, the download or the file copies ends in the catch below,
            // which shows it instead of passing it on.
            try
            {
                //Started

                if( Program.Args[0] == null )
                    return;

                //ZipFileName~FileCount~Url~VersionFolderName

                string[] lTemp = Program.Args[0].Split( new string[] { "~" }, StringSplitOptions.None );

                // With fewer than four parts nothing is downloaded and the method returns quietly;
                // parts after the fourth are ignored.
                if( lTemp != null && lTemp.Length >= 4 )
                {
                    //Variable declaration for Parameter
                    var lZipFileName = Convert.ToString( lTemp[0] ).Replace( "Â", " " ); //Need to find other solution instate of replacing space

                    // Convert.ToInt32 throws FormatException for a non-numeric count, which the
                    // outer catch reports before any folder is created.
                    var lFileCount = Convert.ToInt32( lTemp[1] );
                    var lUrl = Convert.ToString( lTemp[2] );
                    var lVersionFolderName = Convert.ToString( lTemp[3] );

                    var appname = Convert.ToString( Program.Args[1] );
                    //Variable Declaration
                    var lBakupPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, string.Format( GetAppName() + $"{DateTime.Now.Ticks}" ) );

                    // The download folder sits in the base directory, named by GetAppName plus the
                    // current tick count, so prefix Tool and ticks T give a folder ToolT.
                    Directory.CreateDirectory( lBakupPath );

                    //WebClient Declaration
                    var vWebClient = new WebClient();

                    vBackgroundWorker.ReportProgress( 0, "Connecting . . ." );
                    System.Threading.Thread.Sleep( 100 );

                    vBackgroundWorker.ReportProgress( 0, "Initializing . . ." );
                    System.Threading.Thread.Sleep( 100 );

                    int lTotalDownloaded = 0;

                    // The progress denominator starts at 101 units per expected file: each copied
                    // file later counts 100, and the unzip step and the final launch report count
                    // 1 each. With 3 files it starts at 303, and the zip's size in KB is added
                    // once the zip is downloaded.
                    int iExeFileSize = lFileCount * 100 + lFileCount;

                    vBackgroundWorker.ReportProgress( 0, "Preparing for Download . . ." );
                    System.Threading.Thread.Sleep( 100 );

                    // The first part ends in "//", so Path.Combine joins the zip name without
                    // adding a separator: Url U, folder F and zip Z give UF//Z, so the Url needs
                    // its own trailing slash.
                    WebRequest vWebRequest = WebRequest.Create( Path.Combine( lUrl + lVersionFolderName + "//", lZipFileName ) );

                    // GetResponse blocks until the server answers and throws WebException on an
                    // HTTP error status.
                    WebResponse vWebResponse = vWebRequest.GetResponse();

                    #region Download Zip

                    using( Stream lResponseStream = vWebResponse.GetResponseStream() )
                    using( MemoryStream lTemSTrm = new MemoryStream() )
                    {
                        long lFileSize = 0;

                        vBackgroundWorker.ReportProgress( 0, "Downloading . . ." );
                        System.Threading.Thread.Sleep( 100 );

                        // The whole zip is buffered in memory before writing, so its size is known
                        // before any percentage is reported; Position is reset to read it back
                        // from the start.
                        lResponseStream.CopyTo( lTemSTrm );
                        lTemSTrm.Position = 0;
                        // Size is in whole kilobytes, truncated: 40960 bytes give 40, 1500 bytes
                        // give 1.
                        lFileSize = lTemSTrm.Length / 1024;

                        #region Total Size Calculation
                        //Total Size Calculation

                        iExeFileSize = iExeFileSize + Convert.ToInt32( lFileSize );

                        #endregion

                        using( System.IO.Stream lFile = System.IO.File.OpenWrite( System.IO.Path.Combine( lBakupPath, lZipFileName ) ) )
                        {
                            Byte[] buffer = new Byte[4096];

                            int bytesRead = lTemSTrm.Read( buffer, 0, 4096 );

                            while( bytesRead > 0 )
                            {
                                //Write the chuck of buffer in the file system
                                lFile.Write( buffer, 0, bytesRead );
                                // Each full 4096-byte chunk counts 4; a final chunk under 1024
                                // bytes counts 0. For a 40960-byte zip and 3 expected files: 10
                                // chunks give 40, the denominator is 303 + 40 = 343, and progress
                                // is 40 * 100 / 343 = 11.
                                lTotalDownloaded = lTotalDownloaded + ( bytesRead / 1024 );
                                vBackgroundWorker.ReportProgress( ( lTotalDownloaded * 100 / iExeFileSize ), "Downloading . . ." );
                                System.Threading.Thread.Sleep( 1 );
                                bytesRead = lTemSTrm.Read( buffer, 0, 4096 );
                            }
                        }

                    }

                    #endregion

                    #region Winzip Unzip Engine

                    // Extraction goes into the same download folder; if it fails the method stops
                    // here, leaving that folder and the zip in place, and UnzipFile has already
                    // shown why.
                    if( !UnzipFile( lBakupPath, lZipFileName, "" ) )
                        return;

                    #endregion

                    // One unit for the finished extraction: continuing the example, 41 * 100 / 343
                    // = 11.
                    lTotalDownloaded = lTotalDownloaded + 1;
                    vBackgroundWorker.ReportProgress( ( lTotalDownloaded * 100 / iExeFileSize ), "Downloading . . ." );
                    System.Threading.Thread.Sleep( 100 );
                    //Delete object
                    File.Delete( Path.Combine( lBakupPath, lZipFileName ) );

                    #region New Logic

                    var dir = new DirectoryInfo( lBakupPath );

                    // A second timestamped folder keeps the files about to be replaced; several
                    // 100 ms sleeps lie between the two tick readings, so its name differs from
                    // the download folder's, and it is not deleted afterwards.
                    var lMasterBackupPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, string.Format( GetAppName() + $"{DateTime.Now.Ticks}" ) );

                    Directory.CreateDirectory( lMasterBackupPath );

                    // Only files at the top of the download folder are copied; any subfolders from
                    // the archive are deleted with it at the end without being copied.
                    foreach( FileInfo file in dir.GetFiles() )
                    {
                        //Get the path
                        var lpath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, file.Name );

                        //if the file already Exist then uodate the old one too
                        if( File.Exists( lpath ) )
                            File.Move( lpath, Path.Combine( lMasterBackupPath, file.Name ) );

                        //Copy the new file
                        File.Copy( file.FullName, Path.Combine( AppDomain.CurrentDomain.BaseDirectory, file.Name ), true );

                        // Each copied file counts 100: three files take the example from 41 to
                        // 341, which reports 99.
                        lTotalDownloaded = lTotalDownloaded + 100;
                        vBackgroundWorker.ReportProgress( ( lTotalDownloaded * 100 / iExeFileSize ), "Updating . . ." );
                        System.Threading.Thread.Sleep( 100 );
                    }
                     // The assignment inside the call adds the last unit first, so 342 * 100 / 343
                     // = 99 is reported.
                     vBackgroundWorker.ReportProgress( ( lTotalDownloaded = lTotalDownloaded + 1 ) * 100 / iExeFileSize, "Launching Application Please Wait. . ." );
                    System.Threading.Thread.Sleep( 1000 );

                    // Deleted recursively only after the loop, since the loop reads the new files
                    // from it.
                    Directory.Delete( lBakupPath, true );
                    // Logs the launch message to the day's Message file under Errors.
                    WriteContent( "Launching Application Please Wait. . .", "" );
                    #endregion

                }
            }
            catch( Exception vException )
            {
                // Frame 0 is the deepest captured frame of the exception; GetFileLineNumber gives
                // 0 when no debug symbols are available, so the message can read "Line No. 0".
                var trace = new StackTrace( vException, true );

                var frame = trace.GetFrame( 0 );

                var line = frame.GetFileLineNumber();

                ShowMessage( "Line No. " + Convert.ToString( line ) + " - " + vException.Message );
            }
        }
        #endregion

        #region File & Assembly Level Functions   

        /// <summary>
        /// Returns Program.Args[1] with every ".exe" removed, or the executing assembly's name when
        /// that argument is null or empty; "Tool.exe" gives "Tool".
        /// </summary>
        public static string GetAppName()
        {
            string sPath = string.Empty;
            sPath = Program.Args[1] != null ? Program.Args[1] : string.Empty;
            if( string.IsNullOrEmpty( sPath ) )
                sPath = Assembly.GetExecutingAssembly().GetName().Name;

            return sPath.Replace( ".exe", "" );
        }

        /// <summary>
        /// Extracts vZipFileName from vZipFilePath back into vZipFilePath through Chilkat.Zip,
        /// loaded by reflection, taking all entries or only those matching vSelectiveFile. Returns
        /// true only when every step succeeded; a failed existence check clears the result and
        /// shows a message but does not stop the later steps, whose exceptions are caught, logged
        /// and shown.
        /// </summary>
        public static bool UnzipFile( string vZipFilePath, string vZipFileName, string vSelectiveFile )
        {
            bool vStatus = true;

            try
            {
                string vFilePath = Path.Combine( vZipFilePath, vZipFileName );

                //Check Zip Path
                if( !File.Exists( vFilePath ) )
                {
                    vStatus = false;
                    ShowMessage( "Zip File does not exist" );
                }

                //Check Orginal dll too
                string vOrignalAssemblyName = "ChilkatDotNet2.dll";

                // ChilkatDotNet4.dll is chosen only when both the OS and this process are 64-bit;
                // a 32-bit process on a 64-bit OS takes ChilkatDotNet2.dll.
                if( Environment.Is64BitOperatingSystem && Environment.Is64BitProcess )
                    vOrignalAssemblyName = "ChilkatDotNet4.dll";


                // Plain string concatenation, so this path depends on BaseDirectory ending in a
                // separator.
                if( !File.Exists( AppDomain.CurrentDomain.BaseDirectory + vOrignalAssemblyName ) )
                {
                    vStatus = false;
                    ShowMessage( "Chilkat dll does not exist in folder. (" + AppDomain.CurrentDomain.BaseDirectory + vOrignalAssemblyName + ")" );
                }

                //Check Main dll file
                Assembly lAssembly = Assembly.LoadFile( AppDomain.CurrentDomain.BaseDirectory + vOrignalAssemblyName );

                //t will give type of Chilkat.Zip class
                var type = lAssembly.GetType( "Chilkat.Zip" );

                //Create instance
                var instance = Activator.CreateInstance( type );

                // Methods and properties are found by name with Array.Find, which returns the
                // first match, so with overloads the first listed one is used; a missing name
                // gives null and a NullReferenceException that the catch handles.
                MethodInfo[] methodInfos = instance.GetType().GetMethods();

                var top_m = Array.Find( methodInfos, item => item.Name == "UnlockComponent" );

                // UnlockComponent runs before TempDir is set and before the archive is opened.
                bool res = (bool)top_m.Invoke( instance, new object[] { "CHILKAT_UNLOCK_CODE_PLACEHOLDER" } );
                PropertyInfo[] properties = instance.GetType().GetProperties();

                var prop_tempDir = Array.Find( properties, item => item.Name == "TempDir" );
                // The library's TempDir is pointed at the application folder before OpenZip.
                prop_tempDir.SetValue( instance, AppDomain.CurrentDomain.BaseDirectory, null );

                var View_OpenZip = Array.Find( methodInfos, item => item.Name == "OpenZip" );

                // OpenZip returning false clears the result, but extraction is still attempted.
                if( !(bool)View_OpenZip.Invoke( instance, new object[] { vFilePath } ) )
                    vStatus = false;

                // A non-blank vSelectiveFile selects UnzipMatching with that pattern and a third
                // argument of true; otherwise Unzip extracts everything. Either call returning a
                // negative number counts as failure.
                if( !string.IsNullOrWhiteSpace( vSelectiveFile ) )
                {
                    var ViewUnzipMatching = Array.Find( methodInfos, item => item.Name == "UnzipMatching" );
                    if( Convert.ToInt32( ViewUnzipMatching.Invoke( instance, new object[] { Path.GetDirectoryName( vFilePath ), vSelectiveFile, true } ) ) < 0 )
                        vStatus = false;
                }
                else
                {
                    var ViewUnzip = Array.Find( methodInfos, item => item.Name == "Unzip" );
                    if( Convert.ToInt32( ViewUnzip.Invoke( instance, new object[] { Path.GetDirectoryName( vFilePath ) } ) ) < 0 )
                        vStatus = false;
                }

                var View_CloseZip = Array.Find( methodInfos, item => item.Name == "CloseZip" );
                // CloseZip runs whether or not extraction succeeded, but is skipped when an
                // earlier call throws.
                View_CloseZip.Invoke( instance, new object[] { } );
            }
            catch( Exception vException )
            {
                // Any reflection or library exception turns into false, a log entry and a message
                // box.
                vStatus = false;
                WriteContent( "Error while Unzip", "" );
                ShowMessage( vException.Message );
            }

            return vStatus;
        }

        /// <summary>
        /// The one place that shows a message box, so that the download, unzip and path code also runs
        /// where WPF is missing (the tests under Mono).
        /// </summary>
        private static void ShowMessage( string vMessage )
        {
            MessageBox.Show( vMessage );
        }

        /// <summary>
        /// Returns the version of the named assembly in the base directory as text, or "01~" plus
        /// the name and a not-found note when the file is missing; load failures reach the caller.
        /// </summary>
        private static string getAssemblyVersion( string vAssemblyName )
        {
            string vVersion = string.Empty;

            try
            {
                string vPath = AppDomain.CurrentDomain.BaseDirectory + vAssemblyName;

                if( File.Exists( vPath ) )
                {
                    Assembly lAssembly = Assembly.LoadFile( vPath );
                    vVersion = Convert.ToString( lAssembly.GetName().Version );
                }
                else
                    vVersion = "01~" + vAssemblyName + " File Not Found.";
            }
            catch( Exception ex )
            {
                throw ex;
            }

            return vVersion;
        }

        /// <summary>
        /// Kills every process with this name; GetProcessesByName compares without the .exe
        /// extension, so "Tool" matches Tool.exe.
        /// </summary>
        private static void TerminateApplication( string vApplicationName )
        {
            Process[] localByName = null;
            localByName = Process.GetProcessesByName( vApplicationName );

            foreach( var p in localByName )
                p.Kill();
        }
        #endregion


        #region Log
        /// <summary>
        /// Write the content to the logfile placed in a folder named "Errors".
        /// </summary>
        static public bool WriteContent( string Comment, string username = "" )
        {
            StringBuilder sb = new StringBuilder();

            bool isWrote = false;

            String response = string.Empty;

            try
            {
                // Each call appends a five-line block (date, time, comment, username, divider) to
                // the day's Message file; any failure, including creating the folder or file,
                // returns false instead of throwing.
                var LogPath = getLogFilePath( false, true );
                sb.AppendLine( string.Format( "Date          : {0}", DateTime.Now.ToShortDateString() ) );
                sb.AppendLine( string.Format( "Time          : {0}", DateTime.Now.ToLongTimeString() ) );
                sb.AppendLine( string.Format( "Commment      : {0}", Comment ) );
                sb.AppendLine( string.Format( "Username      : {0}", username ) );
                sb.AppendLine( "^^-------------------------------------------------------------------^^" );

                System.IO.File.AppendAllText( LogPath, sb.ToString() );
                isWrote = true;
                sb = new StringBuilder();
            }
            catch( Exception )
            {
                isWrote = false;
            }

            return isWrote;
        }

        /// <summary>
        /// Creates the Errors folder under the base directory when missing; both branches end in
        /// the same getLogFileName call.
        /// </summary>
        public static string getLogFilePath( bool WriteEmailLog = false, bool WriteContent = false )
        {
            string path = string.Empty;
            string DirectoryPath = AppDomain.CurrentDomain.BaseDirectory + @"Errors\";
            bool exists = System.IO.Directory.Exists( DirectoryPath );

            if( exists )
            {
                return getLogFileName( DirectoryPath, WriteEmailLog, WriteContent );
            }
            else
            {
                System.IO.Directory.CreateDirectory( DirectoryPath );
                return getLogFileName( DirectoryPath, WriteEmailLog, WriteContent );
            }
        }

        private static string getLogFileName( string DirectoryPath, bool WriteEmailLog = false, bool WriteContent = false )
        {
            try
            {
                string filepath = string.Empty;

                // WriteEmailLog wins over WriteContent: the name is EmailLog, Message or nothing,
                // then today's date as dd-MMM-yyyy and ".txt"; MMM follows the current culture.
                if( WriteEmailLog )
                    filepath = string.Format( "{0}EmailLog{1:dd-MMM-yyyy}.txt", DirectoryPath, DateTime.Now );
                else if( WriteContent )
                    filepath = string.Format( "{0}Message{1:dd-MMM-yyyy}.txt", DirectoryPath, DateTime.Now );
                else
                    filepath = string.Format( "{0}{1:dd-MMM-yyyy}.txt", DirectoryPath, DateTime.Now );

                // An empty file is created when missing, so the returned path names an existing
                // file.
                if( !System.IO.File.Exists( filepath ) )
                {
                    System.IO.FileStream fs = new System.IO.FileStream( filepath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite );
                    fs.Close();
                }

                return filepath;
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }
        #endregion
    }
}
