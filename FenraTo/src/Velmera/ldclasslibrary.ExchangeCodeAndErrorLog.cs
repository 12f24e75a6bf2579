/*
 * Maps an operation type code to a short exchange code string, and appends a diagnostic block to a
 * text log next to the executable when something fails. getStockexchangecode does the lookup with
 * a switch. On an exception it builds a message carrying a line number taken from the stack trace,
 * stores it in gcErrormessage, closes gcConn if it is open and passes the details to
 * WriteToErrorLog. WriteToErrorLog creates the ErrorLog folder and file if needed, then appends
 * user, machine, memory and registry details; its own failures only reach gcErrormessage.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Net.NetworkInformation;
using System.Reflection;

using System.ServiceProcess;
using Microsoft.Win32;

using Oracle.ManagedDataAccess.Client;

namespace Velmera 
{
    public partial class ldclasslibrary
    {

        /// <summary>
        /// Returns the mapped code on success, String.Empty for codes with no mapping, and null
        /// only when an exception was caught, so callers can tell a failed lookup from an unmapped
        /// one.
        /// </summary>
        public String getStockexchangecode(String tcOperationtype) { ////-------- Added 09-Jan-2018
            String result;
            Int32 parseError = 0;
            // Starts empty so any code that matches no case, for example "99", falls through the
            // switch and returns "".
            String fcResult = String.Empty;

            try
            {
                // Trimming lets padded input such as " 33 " match "33" and return "41"; a null
                // argument throws here, which the catch turns into a null result.
                switch (tcOperationtype.Trim())
                {
                    // These three operation codes all map to the same result, "40".
                    case "30":
                    case "31":
                    case "32":
                        {
                            fcResult = "40"; //---- NSE
                            break;
                        }
                    case "33":
                        {
                            fcResult = "41";  //---- MCXSX
                            break;
                        }
                    case "34":
                        {
                            fcResult = "21";  //---- NMCE
                            break;
                        }
                    case "35":
                        {
                            fcResult = "22";  //---- ICEX (MCX)
                            break;
                        }
                    case "36":
                        {
                            fcResult = "12"; //---- NCDEX(MCX)
                            break;
                        }
                    case "44":
                        {
                            fcResult = "23"; //---- DGCX
                            break;
                        }
                    case "45":    
                        {
                            fcResult = "42"; //---- NSECUR
                            break;
                        }
                    case "46":
                        {
                            fcResult = "50"; //---- NSENSE
                            break;
                        }
                    case "48":
                        {
                            fcResult = "18"; //---- SMART
                            break;
                        }
                    case "49":
                        {
                            fcResult = "24"; //---- CSECS
                            break;
                        }
                    case "50":
                        {
                            fcResult = "38";  //---- ACE
                            break;
                        }
                    case "51":
                        {
                            fcResult = "44";  //---- ACECMDTY
                            break;
                        }
                    case "53":
                        {
                            fcResult = "43"; //---- NIH
                            break;
                        }
                    case "54":
                        {
                            fcResult = "34"; //---- OTCDER
                            break;
                        }
                    case "80":
                        {
                            fcResult = "10"; //---- EQUITY
                            break;
                        }
                    case "85":
                        {
                            fcResult = "15";  //---- SLBM
                            break;
                        }
                    case "88":
                        {
                            fcResult = "05"; //---- NSDL / CDSL
                            break;
                        }
                    case "89":
                        {
                            fcResult = "11"; //---- CDGLBLS
                            break;
                        }
                    case "90":
                        {
                            fcResult = "35";  //---- NCLEAR
                            break;
                        }
                    case "95":
                        {
                            fcResult = "19"; //---- CLEARING
                            break;
                        }
                    case "96":
                        {
                            fcResult = "13";  //---- OFFMARKET
                            break;
                        }
                    case "97":
                        {
                            // Mapped explicitly to an empty string, which gives the same result as
                            // an unmatched code.
                            fcResult = ""; //---- EXBSEETC
                            break;
                        }
                    // The match is exact and case-sensitive, so "commodity" falls through to the
                    // default empty result, just like this case does.
                    case "Commodity":
                        {
                            fcResult = "";
                            break;
                        }
                }
                result = fcResult;
            }
            catch (Exception ex)
            {
                parseError = 0;
                if (Regex.IsMatch(ex.StackTrace, @"\.cs:line"))
                {
                    Match a = Regex.Match(ex.StackTrace, @"\.cs:line");
                    if (a.Index > 0)
                    {
                        parseError = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line", 0) + 6));
                    }

                }
                this.gcErrormessage = "ERROR     : " + ex.Message + Environment.NewLine + "FUNCTION  : " + MethodBase.GetCurrentMethod().Name + "     LINE NO : " + parseError;
                // Closes the shared connection so an error in the lookup does not leave it open
                // for later calls.
                if (this.gcConn.State == System.Data.ConnectionState.Open) { this.gcConn.Close(); };
                // Passes the method name as the message, the built text as the title, and user id
                // joined directly to the login IP address as the login value; the SQL argument is
                // empty because no query is involved.
                WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, gcErrormessage, gcFirmnumber, (gcUserid + gcLoginipaddress), "");
                // A null result marks failure, as distinct from the empty string returned for
                // unmapped codes.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Appends one block of diagnostics per call to ErrorLog\ErrorLog.txt under the application
        /// base directory. It never throws to the caller: any failure is only recorded in
        /// gcErrormessage.
        /// </summary>
        public void WriteToErrorLog(String tcMessage, String tcStkTrace, String tcTitle, String tcFirmnumber, String tcUserlogin, String tcSqlquery)
        {
            try
            {
                // BaseDirectory ends with a separator, so plain concatenation gives the ErrorLog
                // subfolder.
                if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"ErrorLog"))
                {
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"ErrorLog");
                }

                // OpenOrCreate followed by an immediate close makes sure the file exists before
                // the append below; FileShare.ReadWrite lets other handles keep the file open at
                // the same time.
                FileStream fs1 = new FileStream(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"ErrorLog\ErrorLog.txt", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter m_streamWriter1 = new StreamWriter(fs1);

                m_streamWriter1.Close();
                fs1.Close();

                String tcPcname, tcUsername, tcOsversion, tcIsonline;
                Int32 tcNoprocessors;
                long tcProcmemory;

                tcPcname = Environment.MachineName;
                tcNoprocessors = Environment.ProcessorCount;
                tcOsversion = System.Environment.OSVersion.ToString();
                tcProcmemory = Environment.WorkingSet;
                // Reports "No" once runtime shutdown has begun and "Yes" otherwise.
                tcIsonline = Environment.HasShutdownStarted ? "No" : "Yes";
                tcUsername = Environment.UserName;

                // Read from the current Process object and written as a second memory line after
                // the one taken from Environment.WorkingSet.
                long memorySize = Process.GetCurrentProcess().WorkingSet64;

                // Append mode adds each block to the end of the file, so earlier entries are kept.
                FileStream lcErrorlog = new FileStream(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"ErrorLog\ErrorLog.txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                StreamWriter m_streamWriter = new StreamWriter(lcErrorlog);
                // The dashed line separates this entry from the previous one in the file.
                m_streamWriter.WriteLine("--------------------------------------");
                m_streamWriter.WriteLine("Login Name" + " : " + tcUserlogin);
                m_streamWriter.WriteLine("Title" + " : " + tcTitle);
                m_streamWriter.WriteLine("Message" + " : " + tcMessage);
                m_streamWriter.WriteLine("StackTrace" + " : " + tcStkTrace);
                m_streamWriter.WriteLine("Pc Name" + " : " + tcPcname);
                m_streamWriter.WriteLine("No.Processors" + " : " + tcNoprocessors);
                m_streamWriter.WriteLine("OS Version" + " : " + tcOsversion);
                m_streamWriter.WriteLine("Proc. Memory" + " : " + tcProcmemory);
                m_streamWriter.WriteLine("Is Online" + " : " + (tcIsonline == "No" ? "No" : "Yes"));
                m_streamWriter.WriteLine("Login user" + " : " + tcUsername);
                m_streamWriter.WriteLine("SQL Query" + " : " + tcSqlquery);
                m_streamWriter.WriteLine("Proc. Memory" + " : " + memorySize.ToString());


                //'---------- 10/01/2020 Added some more windows configuration on error file '-------------


                RegistryKey localMachineX86 = Registry.LocalMachine;
                // The native registry key is opened without a null check, so if it is missing the
                // next call throws and the outer catch takes over.
                localMachineX86 = localMachineX86.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
                object keyValue = localMachineX86.GetValue("CurrentBuildNumber");

                // Uses the WriteLine overload that takes a format string and one argument, passing
                // the registry value along with the label.
                m_streamWriter.WriteLine("CurrentBuildNumber [SOFTWARE Hive 64]:", keyValue);


                RegistryKey localMachineX86_1 = Registry.LocalMachine;
                localMachineX86_1 = localMachineX86_1.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
                object keyValue1 = localMachineX86_1.GetValue("ReleaseId");

                m_streamWriter.WriteLine("ReleaseId [SOFTWARE Hive 64]:", keyValue1);


                RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey sk1 = LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows NT\\CurrentVersion");

                // The WOW6432Node path may be absent, so this key and its value are checked for
                // null and their lines are skipped when either is missing.
                if (sk1 != null)
                {
                    Object productName = sk1.GetValue("CurrentBuildNumber");
                    if (productName != null)
                    {
                        m_streamWriter.WriteLine("CurrentBuildNumber [SOFTWARE Hive 32] :", productName);
                    }
                }

                RegistryKey LocalMachine_1 = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey sk1_1 = LocalMachine_1.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows NT\\CurrentVersion");

                if (sk1_1 != null)
                {
                    Object productName_1 = sk1_1.GetValue("ReleaseId");
                    if (productName_1 != null)
                    {
                        m_streamWriter.WriteLine("ReleaseId [SOFTWARE Hive 32] :", productName_1);
                    }
                }


                // The timestamp and the ENDS HERE marker are written only when this 32-bit key and
                // its CurrentBuildNumber value both exist, so some entries have no closing marker.
                RegistryKey sk2 = LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows NT\\CurrentVersion");
                if (sk2 != null)
                {
                    Object productName = sk2.GetValue("CurrentBuildNumber");
                    if (productName != null)
                    {
                        m_streamWriter.WriteLine("1. System OS Version String :", productName);
                        m_streamWriter.WriteLine("2. Date and time error simulated :" + System.DateTime.Now.ToString());
                        m_streamWriter.WriteLine("-----------------------------ENDS HERE--------------------------------"); ;
                    }
                }

                // Closing the writer flushes its buffer to the file before the stream itself is
                // closed.
                m_streamWriter.Close();
                lcErrorlog.Close();
            }
            catch (Exception ex)
            {
                // Kept as a string here, so the text after ":line " is stored as it is rather than
                // converted to a number.
                String tcLineno = String.Empty;
                if (Regex.IsMatch(ex.StackTrace, @"\.cs:line"))
                {
                    Match a = Regex.Match(ex.StackTrace, @"\.cs:line");
                    if (a.Index > 0)
                    {
                        tcLineno = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(":line", 0) + 6));
                    }
                }
                // Only gcErrormessage is updated: nothing is written to the log and the exception
                // is not rethrown, so a caller such as getStockexchangecode continues normally.
                this.gcErrormessage = "ERROR     : " + ex.Message + Environment.NewLine + "FUNCTION  : " + MethodBase.GetCurrentMethod().Name + "     LINE NO : " + tcLineno;
            }
        }

    }  //--- End of class
}   //-- End of Namespace
