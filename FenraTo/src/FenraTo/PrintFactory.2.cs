/*
 * Takes a zipped byte array and, depending on an integer option, offers to save it to disk, opens
 * its extracted text in Notepad as read-only, or sends a print job after confirmation. Saving and
 * printing register a one-shot handler on the static MyMessageHelper.Closed event, then show a
 * confirmation, and act only if CloseFlag is true when that event fires. Viewing and printing
 * first go through WriteTextFile, which unzips through DeCompressor and returns a path in the
 * download folder, or an empty string when the unzip yields null. Exceptions thrown by PrintData's
 * own statements are written to the error log.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows;
using System.Linq;
using Model;

namespace FenraTo
{
    public class PrintFactory
    {
        /// <summary>
        /// Each member is a single distinct bit, so states combine, e.g. Paused (1) | PaperJam (8)
        /// gives 9.
        /// </summary>
        [Flags]
        public enum PrinterStatus
        {
            Busy = 0x200,
            DoorOpen = 0x400000,
            Error = 2,
            Initializing = 0x8000,
            IOActive = 0x100,
            ManualFeed = 0x20,
            NoToner = 0x40000,
            NotAvailable = 0x1000,
            Offline = 0x80,
            OutOfMemory = 0x200000,
            OutputBinFull = 0x800,
            PagePunt = 0x80000,
            PaperJam = 8,
            PaperOut = 0x10,
            PaperProblem = 0x40,
            Paused = 1,
            PendingDeletion = 4,
            Printing = 0x400,
            Processing = 0x4000,
            TonerLow = 0x20000,
            UserIntervention = 0x100000,
            Waiting = 0x2000,
            WarmingUp = 0x10000,
        }

        /// <summary>
        /// OptionSelect 2 offers a save, 4 opens in Notepad, 1 prints; any other value does nothing
        /// after the null check.
        /// </summary>
        public static void PrintData(string fileName, byte[] ZipStream, int OptionSelect, string service = "", string reportName = "")
        {
            try
            {
                // Only null is rejected here; an empty array continues to the chosen option.
                if (ZipStream == null)
                {

                    AppControls.MyMessageHelper.ShowMessage("Data not found for printing");
                    return;
                }
                string filePath = string.Empty;
                string gcFileName = string.Empty;
                // The handler below captures ZipStream and fileName, so the bytes saved are the
                // ones passed to this call.
                if (OptionSelect == 2)
                {
                    byte[] gcFileStream;
                    // The save runs only when the confirmation closes with CloseFlag true; the
                    // handler removes itself, so it acts on that first close only.
                    EventHandler saveClosed = null;
                    saveClosed = delegate (object src, EventArgs res)
                    {
                        AppControls.MyMessageHelper.Closed -= saveClosed;
                        if (AppControls.MyMessageHelper.CloseFlag == true)
                        {
                            gcFileStream = ZipStream;
                            gcFileName = fileName;
                            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                            dlg.DefaultExt = "*.zip";
                            dlg.Filter = "All files (*.Zip)|*.Zip";
                            // Every "txt" substring is replaced, so "report.txt" suggests
                            // "report.zip" and "txtlog.txt" suggests "ziplog.zip".
                            dlg.FileName = fileName.Replace("txt", "zip");
                            dlg.FilterIndex = 1;

                            if (dlg.ShowDialog() == true)
                            {
                                // The zipped bytes are written unchanged; closing the writer also
                                // closes the stream from OpenFile.
                                System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(dlg.OpenFile());
                                Writer.Write(gcFileStream);
                                Writer.Close();
                                AppControls.MyMessageHelper.ShowMessage("File Saved Successfully");
                            }
                        }
                    };
                    AppControls.MyMessageHelper.Closed += saveClosed;
                    AppControls.MyMessageHelper.ShowConfirmation("Would you like to Download File ?");
                }
                // Both options need the extracted file first; option 2 never reaches this block,
                // since the values differ.
                if (OptionSelect == 4 || OptionSelect == 1)
                {
                    filePath = WriteTextFile(ZipStream, fileName);

                    // An empty path means UnZip returned null, and nothing is opened or printed.
                    if (!string.IsNullOrWhiteSpace(filePath))
                    {
                        if (OptionSelect == 4)
                        {
                            // The read-only attribute stays on the file after Notepad is launched.
                            File.SetAttributes(filePath, FileAttributes.ReadOnly);
                            Process.Start(@"C:\windows\notepad.exe", filePath);
                        }
                        else if (OptionSelect == 1)
                        {
                            EventHandler eh = null;
                            // eh is declared as null first so the anonymous handler can refer to
                            // its own variable and remove itself when the dialog closes.
                            eh = delegate (object src, EventArgs res)
                            {
                                AppControls.MyMessageHelper.Closed -= eh;
                                if (AppControls.MyMessageHelper.CloseFlag == true)
                                {
                                    PrintDocument pd = new PrintDocument();

                                    pd.EndPrint += delegate (object s, PrintEventArgs e)
                                    {
                                        AppControls.MyMessageHelper.ShowMessage("File Printing Completed.");
                                    };
                                    // The job takes the full file path as its document name.
                                    pd.DocumentName = filePath;
                                    pd.Print();
                                }
                            };
                            AppControls.MyMessageHelper.Closed += eh;
                            AppControls.MyMessageHelper.ShowConfirmation("Do you want to print?");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from WriteTextFile arrive here as well and are logged together with
                // this method's name.
                FenraTo.LDErrorWriter.LDErrorWriter.WriteToErrorLog(ex.Message, ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Builds the path from the download folder and the zip name, e.g. "D:\Down" and "a.txt"
        /// give "D:\Down\a.txt".
        /// </summary>
        public static string WriteTextFile(byte[] zipStream, string zipFileName)
        {
            try
            {
                string filePath = Helper.getDownloadPath();
                var zb = DeCompressor.UnZip(new clsZipFile { ZipName = zipFileName, ZipStream = zipStream }, false, ".txt");
                if (zb != null) return filePath + "\\" + zipFileName;
                return "";
            }
            catch (Exception ex)
            {
                // Errors pass to the caller, where PrintData logs them.
                throw ex;
            }
        }
    }
}
