/*
 * A WPF window runs the same update, splitting the work between a BackgroundWorker and an
 * asynchronous WebClient download. On load it fills the labels from Program.Args, ends running
 * processes named after Args[1] and starts the worker; DoWork only parses Args[0] into the mUrl,
 * mVerionFolderName, mZipFileName and mBakupPath fields and creates the download folder.
 * RunWorkerCompleted then starts the download, and its completion handler extracts the zip with
 * VersionDownloader.UnzipFile, backs up and replaces files in the application folder, launches
 * Args[1] and closes the window. These fields carry state from the worker thread to later handlers
 * on the UI thread.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Gauges;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows;

namespace LoaderDemo
{
    /// <summary>
    /// Interaction logic for Window4.xaml
    /// </summary>
    public partial class Window4 : Window
    {
        #region Class Variable Declarations

        string mUrl;
        string mVerionFolderName;
        string mZipFileName;
        string mBakupPath;
        string _BackupPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, string.Format( VersionDownloader.GetAppName() + $"{DateTime.Now.Ticks}" ) );

        BackgroundWorker _bw = null;
        WebClient _WebClient = null;
        int totalfilescount = 2;

        #endregion

        #region Constructor
        /// <summary>
        /// Subscribing to Loaded is what starts the update; the gauge gets its own generator,
        /// started here apart from the update.
        /// </summary>
        public Window4()
        {
            InitializeComponent();
            Loaded += MainWindow_Loaded;
            Unloaded += MainWindow_Unloaded;

            GaugeRandomDataGenerator random = new GaugeRandomDataGenerator( -100, 100, 1500 );
            gauge.DataContext = random;
            random.Start();
        }

        /// <summary>
        /// Releases the worker created in MainWindow_Loaded when the window is unloaded.
        /// </summary>
        private void MainWindow_Unloaded( object sender, RoutedEventArgs e )
        {
            _BackupPath = null;
            _bw.Dispose();
            _bw = null;
        }

        #endregion

        #region Process Updation
        private void MainWindow_Loaded( object sender, RoutedEventArgs e )
        {
            TxtProgress.Text = "0%";

            try
            {
                // Args[2] gives the displayed name, with each "Â" turned into a space.
                txtSoftwareName.Text = Program.Args[2] != null ? Program.Args[2].Replace( "Â", " " ) : "Northwind New Version Updator Engine";

                //To Check the Version of component and its available version
                string lCurrentVersionOfsoftware = Program.Args[2] != null ? Program.Args[2].Replace( "Â", " " ).Replace( ".exe", " " ) : "Northwind";

                // The ".exe" in Args[1] becomes a space for the label.
                lblAppName.Content = Program.Args[1].Replace( ".exe", " " );

                //For Alert
                if( Program.Args[1] != null )
                {   //Find Process
                    // Every running process named after Args[1] up to its first dot is ended and
                    // its handle released before the worker starts, so "Tool.exe" ends all Tool
                    // processes before their files are replaced.
                    foreach( Process p in Process.GetProcessesByName( Program.Args[1].Split( '.' )[0] ) )
                    {
                        using( p )
                        {
                            p.Kill();
                            p.Close();

                        }

                    }
                }

                //Intialize BackgroundWorker
                _bw = new BackgroundWorker();

                // Needed for the ReportProgress calls in DoWork, which otherwise throw
                // InvalidOperationException.
                _bw.WorkerReportsProgress = true;

                _bw.RunWorkerCompleted += _bw_RunWorkerCompleted;

                _bw.ProgressChanged += _bw_ProgressChanged;
                _bw.DoWork += _bw_DoWork;

                // RunWorkerAsync returns at once; DoWork runs on a pool thread, while
                // ProgressChanged and RunWorkerCompleted come back on this UI thread.
                _bw.RunWorkerAsync();
            }
            catch( Exception vException )
            {
                MessageBox.Show( vException.Message );
            }

        }

        /// <summary>
        /// Parses Args[0] on the worker thread and stores its parts in fields for
        /// RunWorkerCompleted; with fewer than four "~" parts mUrl stays null and no download
        /// happens.
        /// </summary>
        private void _bw_DoWork( object sender, DoWorkEventArgs e )
        {
            try
            {
                //Started

                if( Program.Args[0] == null )
                    return;

                //ZipFileName~FileCount~Url~VersionFolderName
                
                string[] lTemp = Program.Args[0].Split( new string[] { "~" }, StringSplitOptions.None );

                if( lTemp != null && lTemp.Length >= 4 )
                {
                    //Variable declaration for Parameter
                    mZipFileName = Convert.ToString( lTemp[0] ).Replace( "Â", " " ); //Need to find other solution instate of replacing space
                    // A non-numeric count throws FormatException here, before mUrl is set, so the
                    // download is skipped after the catch reports it.
                    var lFileCount = Convert.ToInt32( lTemp[1] );

                    //To allocate in class variable
                    mUrl = Convert.ToString( lTemp[2] );
                    mVerionFolderName = Convert.ToString( lTemp[3] );

                    var appname = Convert.ToString( Program.Args[1] );
                    //Variable Declaration
                    mBakupPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, string.Format( VersionDownloader.GetAppName() + $"{DateTime.Now.Ticks}" ) );

                    // Named like VersionDownloader's folder: GetAppName plus the current tick
                    // count.
                    Directory.CreateDirectory( mBakupPath );
                    #region Prerequisites

                    // These three status messages at 0% are all the worker reports; later
                    // percentages come from the WebClient.
                    _bw.ReportProgress( 0, "Connecting . . ." );
                    Thread.Sleep( 100 );

                    _bw.ReportProgress( 0, "Initializing . . ." );
                    Thread.Sleep( 100 );

                    _bw.ReportProgress( 0, "Preparing for Download . . ." );
                    Thread.Sleep( 100 );

                    #endregion
                }
            }
            catch( Exception vException )
            {
                // The line number comes from the deepest captured frame and is 0 without debug
                // symbols.
                var trace = new StackTrace( vException, true );

                var frame = trace.GetFrame( 0 );

                var line = frame.GetFileLineNumber();

                MessageBox.Show( "Line No. " + Convert.ToString( line ) + " - " + vException.Message );
            }

        }

        /// <summary>
        /// Runs on the UI thread, so it can set the text blocks directly; UserState carries the
        /// status text.
        /// </summary>
        private void _bw_ProgressChanged( object sender, ProgressChangedEventArgs e )
        {
            TxtDownloadtext.Text = Convert.ToString( e.UserState );

            TxtProgress.Text = e.ProgressPercentage.ToString() + "%";

        }

        private void _bw_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            // After this the worker keeps only its ProgressChanged handler.
            _bw.RunWorkerCompleted -= _bw_RunWorkerCompleted;
            _bw.DoWork -= _bw_DoWork;

            #region File Downloader

            // mUrl is null when DoWork returned early or failed before setting it; the window then
            // stays open with no download.
            if( mUrl == null )
                return;

            _WebClient = new WebClient();

            if( mUrl.ToLower().Contains( "https" ) )
            {
                // The setting is process-wide in ServicePointManager and must be set before the
                // request; a URL containing "https" in any letter case enables TLS 1.0, 1.1 and
                // 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                    | SecurityProtocolType.Tls11
                    | SecurityProtocolType.Tls12;
            }

            _WebClient.DownloadProgressChanged += _WebClient_DownloadProgressChanged;
            _WebClient.DownloadFileCompleted += _WebClient_DownloadFileCompleted;

            // Downloads straight to a file in mBakupPath; the URL is built as in
            // VersionDownloader, so Url U, folder F and zip Z give UF//Z. The call returns at once
            // and both handlers run on the UI thread.
            _WebClient.DownloadFileAsync( new Uri( Path.Combine( mUrl + mVerionFolderName + "//", mZipFileName ) ), Path.Combine( mBakupPath, mZipFileName ) );

            #endregion
        }

        private void _WebClient_DownloadProgressChanged( object sender, DownloadProgressChangedEventArgs e )
        {
            TxtDownloadtext.Text = "Downloading . . .";

            // Shows WebClient's own percentage of the bytes received.
            TxtProgress.Text = e.ProgressPercentage.ToString() + "%";


        }

        private void _WebClient_DownloadFileCompleted( object sender, System.ComponentModel.AsyncCompletedEventArgs e )
        {
            // Handlers come off first, so this WebClient raises nothing more into the window.
            _WebClient.DownloadFileCompleted -= _WebClient_DownloadFileCompleted;
            _WebClient.DownloadProgressChanged -= _WebClient_DownloadProgressChanged;

            // A failed or cancelled download stops here with a message, leaving the download
            // folder in place.
            if( e.Error != null || e.Cancelled )
            {
                MessageBox.Show( e.Error != null ? e.Error.Message : "Download cancelled" );
                return;
            }

            TxtDownloadtext.Text = "Please wait Installing updates . . .";
            Thread.Sleep( 100 );

            // UnzipFile extracts into mBakupPath and has already shown any error; on failure the
            // zip and folder stay as they are.
            if( !VersionDownloader.UnzipFile( mBakupPath, mZipFileName, "" ) )
                return;

            File.Delete( Path.Combine( mBakupPath, mZipFileName ) );

            #region New Logic

            var dir = new DirectoryInfo( mBakupPath );

            // Replaced files go into a second timestamped folder that is kept; only top-level
            // files of the download folder are copied over the application folder.
            var lMasterBackupPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, string.Format( VersionDownloader.GetAppName() + $"{DateTime.Now.Ticks}" ) );

            Directory.CreateDirectory( lMasterBackupPath );

            foreach( FileInfo file in dir.GetFiles() )
            {
                //Get the path
                var lpath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, file.Name );

                //if the file already Exist then uodate the old one too
                if( File.Exists( lpath ) )
                    File.Move( lpath, Path.Combine( lMasterBackupPath, file.Name ) );

                //Copy the new file
                File.Copy( file.FullName, Path.Combine( AppDomain.CurrentDomain.BaseDirectory, file.Name ), true );
            }
            // Set to 100% only after every file is copied.
            TxtProgress.Text = "100%";
            TxtDownloadtext.Text = "Launching Application Please Wait. . .";

            Thread.Sleep( 1000 );
            // The download folder, with any subfolders from the archive, is deleted only after the
            // copy loop.
            Directory.Delete( mBakupPath, true );

            #region Run Software UpdateApplication.exe

            try
            {
                // The updated application is started from the base directory by the file name in
                // Args[1].
                var lStartup = new ProcessStartInfo( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, Program.Args[1] ) );
                
                // If the start fails, the catch shows the message and the window stays open.
                Process.Start( lStartup );

                //Close the main window
                this.Dispatcher.BeginInvoke( new Action( () =>
                {
                    //Stop Automatic Loader Program
                    Program.Args = null;
                    // Runs later through BeginInvoke, after this handler returns, with
                    // Program.Args already null.
                    Close();

                } ) );
            }
            catch( Exception vException )
            {
                MessageBox.Show( vException.Message );
            }

            #endregion
            #endregion
        }

        #endregion
    }
}
