/*
 * Acts on a server payload according to a numeric option: 2 asks for confirmation and, if
 * confirmed, lets the user save the raw bytes as a PDF; 4 and 1 first get a document path from
 * WriteTextFile. With option 4 that file is made read-only and opened; with option 1 a
 * confirmation is asked and its lines are then printed page by page. Each confirmation works by
 * attaching a one-shot handler to MyMessageHelper.Closed before the dialog is shown, then reading
 * CloseFlag when the handler runs.
 */
using AppControls;
using Model;
using System;
using System.IO;
using System.Drawing.Printing;
using System.Reflection;
using Microsoft.Win32;

namespace FenraTo
{
    public class PrintFactory
    {
        /// <summary>
        /// Every value is a distinct single bit, from 1 up to 4194304, so states combine with
        /// bitwise OR; for example Paused | PaperOut is 17.
        /// </summary>
        [System.Flags]
        public enum PrinterStatus
        {
            Busy = 512, // 0x00000200
            DoorOpen = 4194304, // 0x00400000
            Error = 2,
            Initializing = 32768, // 0x00008000
            IOActive = 256, // 0x00000100
            ManualFeed = 32, // 0x00000020
            NoToner = 262144, // 0x00040000
            NotAvailable = 4096, // 0x00001000
            Offline = 128, // 0x00000080
            OutOfMemory = 2097152, // 0x00200000
            OutputBinFull = 2048, // 0x00000800
            PagePunt = 524288, // 0x00080000
            PaperJam = 8,
            PaperOut = 16, // 0x00000010
            PaperProblem = 64, // 0x00000040
            Paused = 1,
            PendingDeletion = 4,
            Printing = 1024, // 0x00000400
            Processing = 16384, // 0x00004000
            TonerLow = 131072, // 0x00020000
            UserIntervention = 1048576, // 0x00100000
            Waiting = 8192, // 0x00002000
            WarmingUp = 65536 // 0x00010000
        }
        /// <summary>
        /// Only OptionSelect values 1, 2 and 4 lead to any action; any other value returns after
        /// the null check without doing anything.
        /// </summary>
        public static void PrintData(string fileName, byte[] ZipStream, int OptionSelect,string service="", string reportName="")
        {
            try
            {
                // Only a null payload is caught here; an empty array goes on to the option
                // handling.
                if (ZipStream == null)
                {
                    MyMessageBox msb = MyMessageHelper.ShowMessage("No Data Found From Server", null);
                    return;
                }
               
                string FilePath = string.Empty;
                string strDocName = "";
                if (OptionSelect == 2) // Print_View
                {
                    // The handler is first declared as null so the delegate can refer to itself
                    // and detach. It then runs once for this confirmation and does not fire again
                    // when later dialogs close.
                    EventHandler previewClosed = null;
                    previewClosed = delegate {
                        MyMessageHelper.Closed -= previewClosed;
                        if (MyMessageHelper.CloseFlag == true)
                        {
                            byte[] ZipStrm = ZipStream;
                            FilePath = fileName;
                            SaveFileDialog saveFileDialog = new SaveFileDialog();
                            saveFileDialog.DefaultExt = ".pdf";
                            saveFileDialog.Filter = "PDF (*.pdf)|*.pdf";
                            // For example, "sales.pdf" becomes "sales_report_1", and DefaultExt
                            // then supplies the ".pdf" extension.
                            saveFileDialog.FileName = fileName.Replace(".pdf", "_report_1");
                            saveFileDialog.FilterIndex = 1;

                            // ShowDialog returns a nullable bool, so a cancelled dialog or a null
                            // result writes nothing.
                            if (saveFileDialog.ShowDialog() == true)
                            {
                                // The bytes are written exactly as received, without passing
                                // through WriteTextFile.
                                BinaryWriter Writer = new System.IO.BinaryWriter(saveFileDialog.OpenFile());
                                Writer.Write(ZipStrm);
                                Writer.Close();
                                MyMessageBox msb = MyMessageHelper.ShowMessage("File Created Successfully", null);
                                return;
                            }
                        }
                    };
                    MyMessageHelper.Closed += previewClosed;
                    MyMessageHelper.ShowConfirmation("For Print Preview Additional PDF Viewer is Required."
                            + Environment.NewLine + "Click \"Yes\" to Download PDF Viewer.");
                }
                if (OptionSelect == 4 || OptionSelect == 1)
                {
                    strDocName = WriteTextFile(ZipStream, fileName);
                    if (!string.IsNullOrWhiteSpace(strDocName))
                    {
                        if (OptionSelect == 4)
                        {
                            System.IO.File.SetAttributes(strDocName, System.IO.FileAttributes.ReadOnly);
                            System.Diagnostics.Process.Start(strDocName);
                            return;
                        }
                        if (OptionSelect == 1)
                        {
                             EventHandler printClosed = null;
                             printClosed = delegate {
                            MyMessageHelper.Closed -= printClosed;
                            if (MyMessageHelper.CloseFlag ==true)
                            {
                                PrintDocument pd = new PrintDocument();
                                // Each page draws the next lines of the report file in a fixed-width
                                // font, so its columns stay aligned; a line holding a form feed
                                // (char 12) ends its page.
                                string[] lines = File.ReadAllLines(strDocName);
                                // nextLine is captured by the PrintPage handler and keeps its
                                // value between calls. Each new page therefore starts at the line
                                // where the previous page stopped.
                                int nextLine = 0;
                                pd.PrintPage += (senders, pe) =>
                                {
                                    System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 7);
                                    float lineTop = pe.MarginBounds.Top;
                                    // A line is drawn only if its full height fits above the
                                    // bottom margin. For example, with the top margin at 100, the
                                    // bottom at 1000 and a line height of 10, lines start at 100
                                    // through 990, which gives 90 lines per page.
                                    while (nextLine < lines.Length && lineTop + font.GetHeight(pe.Graphics) <= pe.MarginBounds.Bottom)
                                    {
                                        string line = lines[nextLine++];
                                        pe.Graphics.DrawString(line.Replace("\f", ""), font, System.Drawing.Brushes.Black, pe.MarginBounds.Left, lineTop);
                                        lineTop += font.GetHeight(pe.Graphics);
                                        // A line with a form feed is still drawn, minus that
                                        // character, before the page is ended.
                                        if (line.Contains("\f")) break;
                                    }
                                    font.Dispose();
                                    // While this is true, PrintDocument raises PrintPage again for
                                    // another page.
                                    pe.HasMorePages = nextLine < lines.Length;
                                };
                                // EndPrint runs once, after the last page has been handled, so the
                                // message appears only after the whole document has gone out.
                                pd.EndPrint += (senders, ex) =>
                                {
                                MyMessageBox msb = MyMessageHelper.ShowMessage("Please check printer for Print output.", null);
                                };
                                pd.DocumentName = strDocName;
                                pd.Print();
                            }
                        };
                            // The handler is attached before the confirmation is shown, so it is
                            // already in place when that dialog closes.
                            MyMessageHelper.Closed += printClosed;

                            MyMessageBox msg = MyMessageHelper.ShowConfirmation("This file will print through Crystal Report. "
                            + Environment.NewLine + "Click \"Yes\" to Continue.");
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Failures are logged with the exception message, its stack trace and the name of
                // the current method, and are not passed on. This includes anything thrown by
                // WriteTextFile.
                LDErrorWriter.LDErrorWriter.WriteToErrorLog(Ex.Message, Ex.StackTrace, MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Gives DeCompressor.UnZip the zip name and bytes. If UnZip returns non-null, it returns
        /// the download folder joined to the zip name with a backslash, for example "C:\Down" plus
        /// "r.txt" gives "C:\Down\r.txt"; otherwise it returns an empty string.
        /// </summary>
        public static string WriteTextFile(byte[] zipStream, string zipFileName)
        {
            try
            {
                string strDocPath = Helper.getDownloadPath();
                clsZipFile objZipFile = new clsZipFile();
                objZipFile.ZipName = zipFileName;
                objZipFile.ZipStream = zipStream;
                byte[] documentBytes = DeCompressor.UnZip(objZipFile, false, "");
                if (documentBytes != null)
                {
                    return strDocPath + @"\" + zipFileName;
                }
                return "";
            }
            catch (Exception e)
            {
                // Any failure is passed on to the caller, and PrintData logs it.
                throw e;
            }

            }
    
}
}
