/*
 * Turns zip payloads received as clsZipFile objects (a ZipName plus ZipStream bytes) into XML or
 * deserialised objects, and zips serialised data for sending. There are two unzip routes. The
 * Chilkat route writes the zip into the download folder, drives Chilkat through reflection to
 * extract it there, then reads the extracted file and deletes both files. The SharpZipLib route
 * reads an entry straight from memory. The Execute overloads first reject a passed exception, or a
 * ZipName starting with 01~, which is shown as the error text, before unzipping and deserialising.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using AppControls;
using Model;

namespace FenraTo
{
    public static class DeCompressor
    {

        #region ZIP xml
        /// <summary>
        /// UnZip an  Xml File and Returns it as XElement
        /// </summary>
        internal static bool Execute(clsZipFile vZipFile, Exception exception, out XElement vXElement)
        {
            // The Substring(0, 3) checks in these methods throw when ZipName is shorter than three
            // characters, or null. The last Execute overload guards against null before its check;
            // this one and the next guard against null and short names.
            vXElement = null;
            if (exception != null)
            {
                MyMessageHelper.ShowError(exception);
                return false;
            }
            else
            {
                if (vZipFile.ZipName == null || vZipFile.ZipName.Length < 3) return false;
                if (vZipFile.ZipName.Substring(0, 3) == "01~")
                {
                    MyMessageHelper.ShowError(vZipFile.ZipName);//server Error
                    return false;
                }
                // With one argument, this call binds to the UnZipFile overload without Ext,
                // because a candidate needing no default value is preferred. This path therefore
                // reads the entry from memory with SharpZipLib rather than through Chilkat, and a
                // missing entry throws.
                var ls = DeCompressor.UnZipFile(vZipFile);
                vXElement = XDocument.Load(ls).Root;
            }
            return true;
        }

        public static byte[] ExecuteCompressInByte<T>(T mData)
        {
            byte[] arr;
            byte[] mResult = Serialization.Client.Serialize(mData);
            arr = DeCompressor.GetCompressedByteArray(mResult);
            return arr; 
        }


        /// <summary>
        /// UnZip an  Xml File and Returns it as Deserialized Object
        /// </summary>
        internal static bool Execute<T>(clsZipFile vZipFile, Exception exception, out T vData)
        {
            vData = default(T);
            if (exception != null)
            {
                MyMessageHelper.ShowError(exception);
                return false;
            }
            else
            {
                if (vZipFile.ZipName == null || vZipFile.ZipName.Length < 3) return false;
                if (vZipFile.ZipName.Substring(0, 3) == "01~")
                {
                    MyMessageHelper.ShowError(vZipFile.ZipName);//server Error
                    return false;
                }

                // UnZip returns null when Chilkat extraction produced no file named ZipName, which
                // makes this overload return false without a message.
                byte[] mResult = UnZip(vZipFile);
                if (mResult == null) return false;
                MemoryStream memoryStream = new MemoryStream();
                memoryStream.Write(mResult, 0, mResult.Length);
                // The stream is rewound after writing; otherwise the deserialiser would start at
                // the end and find no data.
                memoryStream.Seek(0, SeekOrigin.Begin);
                vData = ServerSerialisation.DeSerialize<T>(memoryStream);
                
            }

            return true;
        }

        /// <summary>
        /// Chilkat is loaded from the application folder at run time and its members are found by
        /// name, so a member that is not found leaves Array.Find returning null and the following
        /// Invoke throwing.
        /// </summary>
        public static void UnZipFile(clsZipFile oZipClass,string Ext=".txt")
        {
            bool tempResult = false;

            var aos = "ChilkatDotNet2.dll";
            // The .NET 4 build is used only when both the operating system and the process are
            // 64-bit; a 32-bit process on a 64-bit system still loads ChilkatDotNet2.dll.
            if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess) aos = "ChilkatDotNet4.dll";
            var mDll = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, aos);
            if (!System.IO.File.Exists(mDll)) throw new Exception("Chilkat dll does not exist in bin folder");
            var ass = Assembly.LoadFile(mDll);
            var instance = Activator.CreateInstance(ass.GetType("Chilkat.Zip"));
            var memberInfos = instance.GetType().GetMethods();
            var propertyInfos = instance.GetType().GetProperties();
            var unlockItem = Array.Find(memberInfos, item => item.Name == "UnlockComponent");
                        // The unlock result decides only whether extraction runs; the zip file
                        // below is written either way.
                        tempResult = (bool)unlockItem.Invoke(instance, new object[] { "<chilkat-unlock-code>" });

                        // Every occurrence of Ext in ZipName is replaced, so with the default Ext
                        // the name data.txt is written as data.zip in the download folder.
                        var lZipPath = GetDownloadFilePath(oZipClass.ZipName.Replace(Ext,".zip"));
                        System.IO.File.WriteAllBytes(lZipPath, oZipClass.ZipStream);
                        if (tempResult)
                        {
                        var tempItem = Array.Find(propertyInfos, item => item.Name == "TempDir");
                        tempItem.SetValue(instance,AppDomain.CurrentDomain.BaseDirectory, null);
                        var openZipUnder= Array.Find(memberInfos, item => item.Name == "OpenZip");
                        openZipUnder.Invoke(instance, new object[] { lZipPath });
                        var unZipitem = Array.Find(memberInfos, item => item.Name == "Unzip");
                        // Entries are extracted under their own names, so UnZip finds a result
                        // only when the archive holds an entry named exactly ZipName.
                        unZipitem.Invoke(instance, new object[] { Helper.getDownloadPath() });
                        var closeZipItem = Array.Find(memberInfos, item => item.Name == "CloseZip");
                        closeZipItem.Invoke(instance, null);
                        }
            return;
        }

        /// <summary>
        /// Returns the download base plus the name, rejecting names that resolve outside the base
        /// folder. With base C:\dl\, the name ..\a.txt resolves to C:\a.txt, which does not start
        /// with C:\dl\, so it throws; data.txt resolves to C:\dl\data.txt and passes. Appending x
        /// before GetDirectoryName yields the base folder whether or not the base ends in a
        /// separator. A null base counts as empty.
        /// </summary>
        private static string GetDownloadFilePath(string vFileName)
        {
            string lBase = Helper.getDownloadPath() ?? string.Empty;
            string lBaseDir = Path.GetDirectoryName(Path.GetFullPath(lBase + "x"));
            if (!lBaseDir.EndsWith(Path.DirectorySeparatorChar.ToString())) lBaseDir += Path.DirectorySeparatorChar;
            string lFull = Path.GetFullPath(lBase + vFileName);
            if (!lFull.StartsWith(lBaseDir, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("Invalid file name: " + vFileName);
            return lBase + vFileName;
        }

        /// <summary>
        /// Delete, on by default, removes both the written zip and the extracted file once the
        /// bytes are read; when no extracted file exists, nothing is deleted and null is returned.
        /// </summary>
        public static byte[] UnZip(clsZipFile oZipClass,bool Delete =true,string Ext=".txt")
        {
            // The target path is computed and checked before extraction, so a ZipName that escapes
            // the download folder throws before any file is written.
            string lFilePath = GetDownloadFilePath(oZipClass.ZipName);
            UnZipFile(oZipClass, Ext);
            if (System.IO.File.Exists(lFilePath))
            {
                byte[] tempData = System.IO.File.ReadAllBytes(lFilePath);
                if (Delete)
                {
                    System.IO.File.Delete(GetDownloadFilePath(oZipClass.ZipName.Replace(Ext, ".zip")));
                    System.IO.File.Delete(lFilePath);
                }
                return tempData;

            }
            else
                return null;
        }




        // OverLoaded to Give Flexibility of ZIP have no Data at all
        internal static bool Execute<T>(clsZipFile vZipFile, out T vData,bool Message=true)
        {
            try
            {
                vData = default(T);
                if (vZipFile.ZipName==null)
                {
                    if (Message) MyMessageHelper.ShowError("Details does not exist");
                    
                    return false;
                }
                if (vZipFile.ZipName.Substring(0, 3) == "01~")
                {
                    if (Message) MyMessageHelper.ShowError(vZipFile.ZipName);//server Error
                    return false;
                }
                byte[] mResult = UnZip(vZipFile);
                // An empty byte array counts as no data, the same as a missing file.
                if (mResult == null || mResult.Length==0)
                {
                    if (Message) MyMessageHelper.ShowError("Details does not Exist for Criteria Selected by you");
                    return false;
                }

                MemoryStream memoryStream = new MemoryStream();
                memoryStream.Write(mResult, 0, mResult.Length);
                memoryStream.Seek(0, SeekOrigin.Begin);
                vData = ServerSerialisation.DeSerialize<T>(memoryStream);
                
                return true;
            }
            catch (Exception ex)
            {
                if (Message) MyMessageHelper.ShowError("Execute Eror" + ex.Message);
                vData = default(T);
                return false;
            }
        }

        /// <summary>
        /// Each chunk is unzipped and deserialised on its own, and the lists are concatenated in
        /// input order. A failed chunk leaves mData null and is skipped, so the result can be
        /// partial but is never null.
        /// </summary>
        public static List<T> DeSerializeLarge<T>(List<clsZipFile> LargeData, bool Message = true)
        {
            List<T> CompleteData = new List<T>();
            List<T> mData;
            foreach (var item in LargeData)
            {
                // This list is always replaced through the out parameter, which Execute sets to
                // default, that is null, on any failure.
                mData = new List<T>();
                Execute(item, out mData, Message);
                if (mData != null) CompleteData.AddRange(mData);
            }
            return CompleteData;
        }

        /// <summary>
        /// A null or undeserialisable array is reported in a message box and yields default(T)
        /// instead of throwing.
        /// </summary>
        internal static T Execute<T>(byte[] mResult)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                memoryStream.Write(mResult, 0, mResult.Length);
                memoryStream.Seek(0, SeekOrigin.Begin);
                return ServerSerialisation.DeSerialize<T>(memoryStream);
            }
            catch(Exception ex)
            {
                MyMessageHelper.ShowError(ex.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Bytes come from the entry named by ZipName in the zip held in ZipStream. Null is
        /// returned when the zip has no such entry.
        /// </summary>
        public static byte[] UnZipData(clsZipFile oZipClass)
        {
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(oZipClass.ZipStream);
            ICSharpCode.SharpZipLib.Zip.ZipFile zipInfo = new ICSharpCode.SharpZipLib.Zip.ZipFile(memoryStream);
            ICSharpCode.SharpZipLib.Zip.ZipEntry fileInfo = zipInfo.GetEntry(oZipClass.ZipName);
            if (fileInfo == null) return null;
            StreamReader stream = new StreamReader(zipInfo.GetInputStream(fileInfo));
            byte[] result = null;
            using (MemoryStream ms = new MemoryStream())
            {
                // Copying from BaseStream returns the entry's raw bytes without any text decoding
                // by the StreamReader.
                stream.BaseStream.CopyTo(ms);
                result = ms.ToArray();
            }
            return result;
        }

        /// <summary>
        /// Same lookup as UnZipData but without the null check, so a missing entry throws an
        /// ArgumentNullException. The caller owns the returned reader.
        /// </summary>
        public static StreamReader UnZipFile(clsZipFile oZipClass)
        {
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(oZipClass.ZipStream);
            ICSharpCode.SharpZipLib.Zip.ZipFile zipInfo = new ICSharpCode.SharpZipLib.Zip.ZipFile(memoryStream);
            ICSharpCode.SharpZipLib.Zip.ZipEntry fileInfo = zipInfo.GetEntry(oZipClass.ZipName);
            StreamReader stream = new StreamReader(zipInfo.GetInputStream(fileInfo));
            return stream;
        }

        #endregion


        #region Error Handle
        /// <summary>
        /// Handle to Handle Exception and retunrs True If Not Exception Inside class (generic)
        /// </summary>
        public static bool ErrorHandle(Exception exception ,string Header="")
        {
            return ErrorHandle(null,exception,Header);
        }
        /// <summary>
        /// Handle to Handle Exception and retunrs True If Not Exception Inside class (generic)
        /// </summary>
        public static bool ErrorHandle(this BaseControl vBaseControl, Exception exception, string Header = "")
        {
            if (exception != null)
            {
                if (vBaseControl != null)
                {
                    MyMessageHelperEx.ShowServiceError(vBaseControl, exception);
                }
                else
                {
                    MyMessageHelperEx.ShowServiceError(exception);
                }
                return false;
            }
            return true;
        }

        internal static string ErrorHandleMessage(Exception exception)
        {
            
            if (exception != null)
            {
                return exception.Message;
             }
            return "";


        }
        #endregion

        public static byte[] GetCompressedByteArray(byte[] content)
        {
            byte[] arr;
            using (MemoryStream ms = new MemoryStream())
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(ms))
                {
                    // Level 9 is SharpZipLib's highest compression setting.
                    zip.SetLevel(9);
                    byte[] data;
                    using (MemoryStream mm = new MemoryStream(content))
                    {
                        data = new byte[mm.Length];
                        mm.Read(data, 0, data.Length);
                    }
                    // Each archive holds exactly this one entry under a fixed name, whatever the
                    // content.
                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry("C://test.xml");
                    zip.PutNextEntry(entry);
                    zip.Write(data, 0, data.Length);
                    // Finish writes the zip's central directory; ToArray still works on the
                    // MemoryStream after the disposed zip stream has closed it.
                    zip.Finish();
                }
                arr = ms.ToArray();
                return arr;
            }
        }
    }
    #region Disable Controls textBlock
    /// <summary>
    /// Holds no state; constructing one changes the layout of the given grid.
    /// </summary>
    public class DisableInfoData
    {
        public DisableInfoData(Grid grid, params string[] ControlTextBlocks)
        {
            for (int i = 0; i < ControlTextBlocks.Length; i++)
            {
                // For each name, the element with that name and those named name+Key and name+Desc
                // are collapsed, so Pan hides Pan, PanKey and PanDesc. A null lookup is skipped,
                // but an element of another type makes the TextBlock cast throw.
                TextBlock textblockControl = (TextBlock)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(grid, ControlTextBlocks[i].ToString());
                if (textblockControl != null) textblockControl.Visibility = Visibility.Collapsed;
                TextBlock textblockControl1 = (TextBlock)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(grid, ControlTextBlocks[i].ToString() + "Key");
                if (textblockControl1 != null) textblockControl1.Visibility = Visibility.Collapsed;
                TextBlock textblockControl2 = (TextBlock)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(grid, ControlTextBlocks[i].ToString() + "Desc");
                if (textblockControl2 != null) textblockControl2.Visibility = Visibility.Collapsed;

            }
        }
        public DisableInfoData(Grid gridRowDifinition, params int[] RowDefinitionsPar)
        {
            List<RowDefinition> lRows = new List<RowDefinition>();
            for (int i = 0; i < RowDefinitionsPar.Length; i++)
            {
                // The rows are looked up by the values passed in before any is removed, so the
                // removals do not shift the indexes.
                lRows.Add(gridRowDifinition.RowDefinitions[RowDefinitionsPar[i]]);
            }
            // A duplicated index removes its row once and the second Remove does nothing; an index
            // out of range throws while collecting, before any row is removed.
            foreach (RowDefinition lRow in lRows) gridRowDifinition.RowDefinitions.Remove(lRow);
        }
    }
    #endregion
}
