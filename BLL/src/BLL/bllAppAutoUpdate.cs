/*
 * Packages an application update when the installed build differs from the version the caller
 * names. The file version of the main executable in the `bin` folder under the application base
 * directory is read and compared, as a string, with `vVersionFolderName`. If they differ, a fixed
 * list of files is checked for existence, zipped through `Compressor.createZip`, and the zip name
 * and file count go back through the out parameters. The installed version string is returned in
 * every case where no error occurs. Any failure is appended to `ServiceLog.txt` in the download
 * path and then rethrown.
 */
using System;
using System.IO;
using System.Diagnostics;
using Model;

namespace BLL
{
    public static class bllAppAutoUpdate
    {
        public static String GetNewVersionNo(String vApplicationName, String vVersionFolderName, out String vVersionZipName, out int vNoOfFilesInZip)
        {
            String VersionNumber = String.Empty;
            vVersionZipName = String.Empty;
            vNoOfFilesInZip = 0;
            try
            {
                //Get the folder
                String root = AppDomain.CurrentDomain.BaseDirectory + @"bin\";

                // If the executable is absent, the method returns an empty string, the zip name
                // stays empty and the count stays 0, so the caller gets no package.
                if (File.Exists(root + @"ValenceCRM.exe"))
                {
                    var versionInfo = FileVersionInfo.GetVersionInfo(root + @"ValenceCRM.exe");
                    VersionNumber = versionInfo.FileVersion;
                    //Compare the Folder names
                    if (vVersionFolderName != VersionNumber)
                    {

                        vVersionZipName = vApplicationName + Guid.NewGuid();

                        String files = root + @"Crypto.dll|" +
                            root + @"Modactiva.dll|" +
                            root + @"ModalBL.dll|" +
                            root + @"ModalDL.dll|" +
                            root + @"modelB2C.dll|" +
                            root + @"Model.dll|" +
                            root + @"modupd.dll|" +
                            root + @"WhatsApp.dll|" +
                            root + @"LDCrypto.dll|" +
                            root + @"LDDAL.dll|" +
                            root + @"LDBLL.dll|" +
                            root + @"LDModel.dll|" +
                            root + @"A.dll|" +
                            root + @"ValenceCRMB2C.exe|" +
                            root + @"ValenceCRMB2C.exe.config|" +
                            root + @"ValenceCRM.exe|" +
                            root + @"ValenceCRM.exe.config|" +
                            root + @"ValenceCRM.pdb|" +
                            root + @"ValenceCRM.Updater2.exe|" +
                            root + @"ValenceCRM.Updater2.exe.config|" +
                            root + @"bean-bank.png|" +
                            root + @"Fingerprint.exe|" +
                            root + @"Fingerprint.exe.config|" +
                            root + @"Valence.Openunix.dll|" +
                            root + @"Abtl.DataConnectSdk.dll|" +
                            root + @"AbtlRestLib.dll|" +
                            root + @"System.Buffers.dll|" +
                            root + @"System.Memory.dll|" +
                            root + @"System.Numerics.Vectors.dll|" +
                            root + @"System.Readable-Stream-Pipelines.dll|" +
                            root + @"System.Runtime.CompilerServices.Unsafe.dll|" +
                            root + @"System.Text.Encodings.Web.dll|" +
                            root + @"System.Text.Json.dll|" +
                            root + @"System.Threading.Tasks.Extensions.dll";

                        // The string has no trailing separator, so splitting yields exactly 34
                        // paths with no empty entry, and 34 is what `vNoOfFilesInZip` receives.
                        String[] Files = files.Split('|');
                        // Every path is checked before any zipping starts, so one missing file
                        // aborts the whole package and the message names that file.
                        foreach (String F in Files) if (!File.Exists(F)) throw new Exception("File (" + F + ") doesnt exist !");

                        clsZipFile cz = Compressor.createZip(vVersionZipName, Files);

                        vVersionZipName = cz.ZipName;
                        // Reports the number of files packed into the zip.
                        vNoOfFilesInZip = Files.Length;
                    }
                }
            }
            catch (Exception ex)
            {
                File.AppendAllText(bllBase.getDownloadPath() + "ServiceLog.txt", ex.Message + " - " + ex.StackTrace + "\n");
                // Only the message is carried forward; the stack trace survives only in the log
                // line written above.
                throw new Exception(ex.Message);
            }
            return VersionNumber;
        }
    }
}
