/*
 * Serializes objects, packs the bytes into zip archives and unpacks them again, passing results
 * around as clsZipFile values that carry a name and the archive bytes. Serialization goes through
 * Model.ServerSerialisation, except in ExecuteOld and Serialize, which use Serialization.Server.
 * Packing in ZipResult, createZip and AppendZip goes through a ZipFile type loaded by reflection
 * from a SharpZipLib DLL in the application's bin folder, while getUncompressByteArray unpacks
 * with the referenced SharpZipLib ZipFile directly. Every reflection path runs Create, sets
 * ZipFileDrive, opens or sets the archive, adds files and calls ZipFileClose, and then the archive
 * is read back from disk. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Web.Hosting;
using Model;
using System.Reflection;

namespace BLL
{
    public class Compressor
    {
        /// <summary>
        /// Turns each clsZipFile back into a List&lt;T&gt; and joins them in input order; an empty
        /// input gives an empty list.
        /// </summary>
        public static List<T> DeSerializeLarge<T>(List<clsZipFile> LargeData)
        {
            List<T> vReturn = new List<T>();
            foreach (clsZipFile vZipFile in LargeData)
            {
                // Each archive is first extracted to a file by getUncompressByteArray and read
                // back as raw bytes, and those bytes are then deserialized as a whole List<T>.
                List<T> vCollection = DecompExecute<List<T>>(getUncompressByteArray(vZipFile.ZipStream));
                vReturn.AddRange(vCollection);
            }


            return vReturn;
        }

        /// <summary>
        /// Produces one archive per element, so a list of n items gives n clsZipFile entries in the
        /// same order; vTarget is only read, never reassigned.
        /// </summary>
        public static List<clsZipFile> SerializeLargeData<T>(ref List<T> vTarget)
        {
            List<clsZipFile> vReturn = new List<clsZipFile>();
            byte[] VResult = null;

            foreach (T vItem in vTarget)
            {
                clsZipFile vZipFile = new clsZipFile();
                MemoryStream vMemoryStream = new MemoryStream();
                // Each item is serialized on its own into a fresh stream, so archives never share
                // bytes.
                Model.ServerSerialisation.Serialize<T>(vMemoryStream, vItem);

                VResult = vMemoryStream.ToArray();

                vZipFile = ZipResult(VResult);
                vReturn.Add(vZipFile);
            }

            return vReturn;
        }

        /// <summary>
        /// Splits a list into consecutive pieces of at most chunkSize items, for example 7 items
        /// with chunkSize 3 give pieces of 3, 3 and 1; an empty list gives no pieces.
        /// </summary>
        public static List<List<T>> SplitIntoChunks<T>(List<T> list, int chunkSize)
        {
            if (chunkSize <= 0)
            {
                throw new ArgumentException("chunkSize must be greater than 0.");
            }

            List<List<T>> vReturn = new List<List<T>>();
            for (int i = 0; i < list.Count; i += chunkSize)
            {
                // The last piece takes only what is left, so GetRange never runs past the end of
                // the list.
                int realSize = list.Count - i > chunkSize ? chunkSize : list.Count - i;
                vReturn.Add(list.GetRange(i, realSize));
            }

            return vReturn;
        }

        /// <summary>
        /// Serializes mData with Model.ServerSerialisation and zips the bytes through ZipResult,
        /// which writes and deletes temporary files on disk.
        /// </summary>
        public static clsZipFile Execute<T>(T mData)
        {
            clsZipFile mDB = null;

            Type mType = typeof(T);
            byte[] mResult = null;
            MemoryStream mStream = new MemoryStream();
            Model.ServerSerialisation.Serialize<T>(mStream, mData);
            mResult = mStream.ToArray();

            mStream.Close();

            mDB = ZipResult(mResult);

            return mDB;
        }

        /// <summary>
        /// Same serialization as Execute but returns the raw bytes without zipping them.
        /// </summary>
        public static byte[] ExeByte<T>(T mData)
        {
            byte[] mResult = null;
            MemoryStream mStream = new MemoryStream();
            Model.ServerSerialisation.Serialize<T>(mStream, mData);
            mStream.Position = 0;
            mResult = mStream.ToArray();
            mStream.Close();

            return mResult;
        }

        /// <summary>
        /// Serializes with Serialization.Server instead of Model.ServerSerialisation, then zips the
        /// result the same way as Execute.
        /// </summary>
        public static clsZipFile ExecuteOld<T>(T mData)
        {
            clsZipFile mDB = null;

            byte[] mResult = null;
            mResult = Serialization.Server.Serialize(mData);

            mDB = ZipResult(mResult);


            return mDB;
        }


        /// <summary>
        /// Reads a T from bytes written by Model.ServerSerialisation; a null array throws when its
        /// Length is read.
        /// </summary>
        public static T DecompExecute<T>(byte[] mResult)
        {
            T mReturn = default(T);
            MemoryStream mStream = new MemoryStream();
            mStream.Write(mResult, 0, mResult.Length);
            // Writing leaves the position at the end, so the stream is rewound before
            // deserializing or the reader would start past the data.
            mStream.Seek(0, SeekOrigin.Begin);
            mReturn = Model.ServerSerialisation.DeSerialize<T>(mStream);
            return mReturn;
        }

        /// <summary>
        /// Zips the given bytes through the ZipFile methods of the SharpZipLib DLL,
        /// which are reached by reflection.
        /// </summary>
        /// <param name="vResult"></param>
        /// <returns></returns>
        public static clsZipFile ZipResult(byte[] vResult)
        {
            // All temporary files for this method go into bin\ClassFactoryItems\ under the
            // application base directory, and the error log is written there as well.
            string mDrive = AppDomain.CurrentDomain.BaseDirectory + @"bin\ClassFactoryItems\";
            try
            {
                // A new GUID names both the .tmp input and the .zip output, so calls running at
                // the same time do not share files.
                string mFolder = Guid.NewGuid().ToString();
                string mExtention = @".tmp";
                string mTmpFileName = mDrive + mFolder + mExtention;
                string mZipFile = string.Format(@"{0}{1}.zip", mDrive, mFolder);


                /*【Begin】write down temp file with from byte[]*/
                if (System.IO.File.Exists(mTmpFileName))
                {
                    System.IO.File.Delete(mTmpFileName);
                }

                // The input bytes are staged as a file because the reflected zip API adds files by
                // path, not from memory.
                System.IO.File.WriteAllBytes(mTmpFileName, vResult);
                /*【END】write down temp file with from byte[]*/   

                string vReflectionDLL = "SharpZipLib.Silverlight4.dll";
                // The x64 build of the DLL is chosen only when both the OS and the current process
                // are 64-bit; otherwise the 32-bit build is loaded.
                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
                {
                    vReflectionDLL = "SharpZipLib.Silverlight4_x64.dll";
                }

                // The DLL is looked up under the hosting environment's physical path, which may
                // differ from the base directory used for the temp files.
                if (!System.IO.File.Exists(HostingEnvironment.ApplicationPhysicalPath + @"bin\" + vReflectionDLL))
                    throw new Exception("Missing Zip assembly DLL!");
		
                        // The ZipFile type is created from the loaded assembly and all later calls
                        // are matched by name; Array.Find takes the first public method with that
                        // name, and a missing name leaves null, which throws on Invoke.
                        Assembly vZipAssembly = Assembly.LoadFile(HostingEnvironment.ApplicationPhysicalPath + @"bin\" + vReflectionDLL);
                        object vZipInstance = Activator.CreateInstance(vZipAssembly.GetType("ICSharpCode.SharpZipLib.Zip.ZipFile"));
                        var vZipInstanceMethods = vZipInstance.GetType().GetMethods();
                        var vZipInstanceProperties = vZipInstance.GetType().GetProperties();
 
                        // First call static method, create dynamic type
                        MethodInfo vZipFileCreate = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "Create");
                        // Create must run before the other calls, which all work on this same
                        // instance.
                        object vIsZipNew = vZipFileCreate.Invoke(vZipInstance, new object[] { "" });
 
                        // Set property data
                        PropertyInfo vZipProperty = Array.Find<PropertyInfo>(vZipInstanceProperties, x => x.Name == "ZipFileDrive");
                        // ZipFileDrive is set to the temp folder before the archive path is set.
                        vZipProperty.SetValue(vZipInstance, mDrive, null);
 
                        // Call method to zip file wiht given file
                        MethodInfo vZipFileByteSet = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "FileSet");
                        // FileSet names the output archive that the following FileAdd writes into.
                        object vTmpResult = vZipFileByteSet.Invoke(vZipInstance, new object[] { mZipFile });
 
                        // Call method to add file to zip set
                        MethodInfo vZipFileSet = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "FileAdd");
                        // The staged temp file is added with false as the second argument, while
                        // createZip and AppendZip pass true.
                        object vFileObject = vZipFileSet.Invoke(vZipInstance, new object[] { mTmpFileName, false });
 
                        // Close zip instance
                        MethodInfo vZipFileClose = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "ZipFileClose");
                        // The archive is closed before it is read back, so its bytes are complete
                        // on disk.
                        object vCloseResult = vZipFileClose.Invoke(vZipInstance, new object[] { });
 
                        clsZipFile mDB = null;
                        // If no archive was produced the method returns null rather than throwing.
                        if (File.Exists(mZipFile))
                        {
                            using (FileStream fs = new FileStream(mZipFile, FileMode.Open, FileAccess.Read))
                            using (BinaryReader br = new BinaryReader(fs))
                            {
                                // Convert.ToInt32 throws OverflowException for an archive larger
                                // than int.MaxValue bytes.
                                byte[] mZipResult = br.ReadBytes(Convert.ToInt32(fs.Length));
 
                                clsZipFile mZipFileFinal = new clsZipFile();
                                // The returned name is the GUID with the .tmp extension, the name
                                // of the staged input file, not of the .zip file.
                                mZipFileFinal.ZipName = mFolder + mExtention;
                                mZipFileFinal.ZipStream = mZipResult;
 
                                mDB = mZipFileFinal;
                            }
                        }

                        // Both temp files are removed after a successful read; if an exception is
                        // thrown first, they stay on disk.
                        if (File.Exists(mTmpFileName))
                        {
                            File.Delete(mTmpFileName);
                        }
                        if (File.Exists(mZipFile))
                        {
                            File.Delete(mZipFile);
                        }
 

                        return mDB;
                
	
            }
            catch (Exception ex)
            {   
                var vStackString = string.Empty;
                // The message keeps the tail of the stack trace after the first "line " match,
                // which is not done when the match is at index 0 or missing.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line ") && System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index > 0)
                {
                    vStackString = ex.StackTrace.Substring(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line ").Index + 6);
                }
                var vMsg = string.Concat("Zip internal error: ", ex.Message, Environment.NewLine, "at method: ",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    " on line:", vStackString);
                // The log file has a fixed name and WriteAllText replaces it, so it holds only the
                // latest failure.
                System.IO.File.WriteAllText(mDrive + @"err_ZipResult.log", vMsg);
                // The new exception carries only the message text; the original exception is not
                // attached as its inner exception.
                throw new Exception(vMsg);
            }
        }
        /// <summary>
        /// Serializes this Compressor instance with Serialization.Server.
        /// </summary>
        public byte[] Serialize()
        {
            return Serialization.Server.Serialize(this);
        }

        /// <summary>
        /// Extracts the file entries of an in-memory archive to a file on disk and returns that
        /// file's bytes; FileName, when not empty, replaces the default name under
        /// bllBase.getDownloadPath().
        /// </summary>
        public static byte[] getUncompressByteArray(byte[] bufferZipFile, string FileName = "")
        {
            string newFilePathName = bllBase.getDownloadPath(bllBase.getFileName());
            if (FileName != "") newFilePathName = bllBase.getDownloadPath() + FileName;

            using (MemoryStream msInner = new MemoryStream(bufferZipFile))
            {
                ZipInputStream zipInputStream = new ZipInputStream(msInner);
                ZipFile zipFile = new ZipFile(msInner);
                foreach (ZipEntry zipEntry in zipFile)
                {
                    // Directory entries carry no data and are skipped.
                    if (!zipEntry.IsFile)
                    {
                        continue; // ignore directories
                    }

                    string entryFileName = zipEntry.Name;

                    byte[] buffer = new byte[4096];     // 4K is optimum
                    Stream zipStream = zipFile.GetInputStream(zipEntry);

                    string[] subDir = { newFilePathName };
                    // Path.Combine with one element returns it unchanged, so every file entry is
                    // written to the same path and the file read back holds the last entry
                    // written.
                    String fullZipToPath = Path.Combine(subDir);

                    // Unzip file in buffered chunks. This is just as fast as unpacking
                    // to a buffer the full size of the file, but does not waste memory.
                    // The "using" will close the stream even if an exception occurs.
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        // The entry is copied through a 4096-byte buffer, so large entries never
                        // have to be held fully in memory.
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }

            // If the archive had no file entries, nothing was written here, and reading a path
            // that does not exist throws.
            return ConvertFileToByteArr(newFilePathName);

        }

        /// <summary>
        /// Reads a whole file into a new array; a zero-length file gives an empty array because the
        /// first Read returns 0.
        /// </summary>
        public static byte[] ConvertFileToByteArr(string path)
        {

            System.IO.Stream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] fileContents = new byte[fs.Length];

            using (MemoryStream ms = new MemoryStream())
            {
                    int count;
                    // Read may return fewer bytes than asked, so the loop keeps copying into the
                    // memory stream until Read returns 0.
                    while ((count = fs.Read(fileContents, 0, fileContents.Length)) > 0)
                    {
                        ms.Write(fileContents, 0, count);
                    }

                    fileContents = ms.ToArray();
            }
                fs.Dispose();
        return fileContents;
        }


        /// <summary>
        /// Wraps each byte array in its own ListContainer in argument order; calling it with no
        /// arguments gives an empty list.
        /// </summary>
        public static List<ListContainer> AddCollection(params byte[][] vData)
        {
            List<ListContainer> vReturn = new List<ListContainer>();

            foreach (byte[] vItem in vData)
            {
                vReturn.Add(new ListContainer() { ListItem = vItem });
            }

            return vReturn;
        }

        /// <summary>
        /// Extracts the given zip file into its own folder through the ZipFile methods
        /// of the SharpZipLib DLL, which are reached by reflection.
        /// </summary>
        /// <param name="mZipFileLocation"></param>
        public static void UnZip(string mZipFileLocation)
        {
            // The archive must already exist; the entries are extracted next to it, into the
            // folder that holds the zip file.
            if (!File.Exists(mZipFileLocation))
                throw new Exception("Zip file not found!");

            string vReflectionDLL = "SharpZipLib.Silverlight4.dll";
            if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
            {
                vReflectionDLL = "SharpZipLib.Silverlight4_x64.dll";
            }

            if (!File.Exists(HostingEnvironment.ApplicationPhysicalPath + @"bin\" + vReflectionDLL))
                throw new Exception("Missing Zip assembly DLL!");

            Assembly vZipAssembly = Assembly.LoadFile(HostingEnvironment.ApplicationPhysicalPath + @"bin\" + vReflectionDLL);
            object vZipInstance = Activator.CreateInstance(vZipAssembly.GetType("ICSharpCode.SharpZipLib.Zip.ZipFile"));
            var vZipInstanceMethods = vZipInstance.GetType().GetMethods();
            var vZipInstanceProperties = vZipInstance.GetType().GetProperties();

            // First call static method, create dynamic type
            MethodInfo vZipFileCreate = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "Create");
            // Here the result of Create is cast to bool, so a different return type would throw
            // InvalidCastException.
            bool vIsZipNew = (bool)vZipFileCreate.Invoke(vZipInstance, new object[] { "" });

            // Set property data
            PropertyInfo vZipProperty = Array.Find<PropertyInfo>(vZipInstanceProperties, x => x.Name == "ZipFileDrive");
            // ZipFileDrive points at the download folder, while extraction targets the zip file's
            // own folder.
            vZipProperty.SetValue(vZipInstance, bllBase.getDownloadPath(), null);

            // Open the zip file
            MethodInfo vZipFileOpen = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "ZipFileOpen");
            object vFile = vZipFileOpen.Invoke(vZipInstance, new object[] { mZipFileLocation });

            // Extract into the zip file's folder
            MethodInfo vZipFileExtract = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "ZipFileExtract");
            // The target passed to ZipFileExtract is the directory part of the zip path.
            object vExtractResult = vZipFileExtract.Invoke(vZipInstance, new object[] { Path.GetDirectoryName(mZipFileLocation) });

            // Close zip instance
            MethodInfo vZipFileClose = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "ZipFileClose");
            object vCloseResult = vZipFileClose.Invoke(vZipInstance, new object[] { });
        }

        /// <summary>
        /// Creates a new zip file through the ZipFile methods of the SharpZipLib DLL,
        /// which are reached by reflection.
        /// </summary>
        /// <param name="ZipName"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public static clsZipFile createZip(string ZipName, params string[] vFileName)
        {
            // ".zip" is appended to ZipName, and the archive is built in the download folder.
            string __ZipFileName = string.Format("{0}{1}.zip", bllBase.getDownloadPath(), ZipName);
            if (File.Exists(__ZipFileName))
            {
                // Any earlier archive of that name is removed so the result holds only the files
                // passed in.
                File.Delete(__ZipFileName);
            }

            string vReflectionDLL = "SharpZipLib.Silverlight4.dll";
            if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
            {
                vReflectionDLL = "SharpZipLib.Silverlight4_x64.dll";
            }

            if (!File.Exists(HostingEnvironment.ApplicationPhysicalPath + @"bin\" + vReflectionDLL))
                throw new Exception("Missing Zip assembly DLL!");

            Assembly vZipAssembly = Assembly.LoadFile(HostingEnvironment.ApplicationPhysicalPath + @"bin\" + vReflectionDLL);
            object vZipInstance = Activator.CreateInstance(vZipAssembly.GetType("ICSharpCode.SharpZipLib.Zip.ZipFile"));
            var vZipInstanceMethods = vZipInstance.GetType().GetMethods();
            var vZipInstanceProperties = vZipInstance.GetType().GetProperties();

            // First call static method, create dynamic type
            MethodInfo vZipFileCreate = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "Create");
            bool vIsZipNew = (bool)vZipFileCreate.Invoke(vZipInstance, new object[] { "" });

            // Set property data
            PropertyInfo vZipProperty = Array.Find<PropertyInfo>(vZipInstanceProperties, x => x.Name == "ZipFileDrive");
            vZipProperty.SetValue(vZipInstance, bllBase.getDownloadPath(), null);

            // Call method to zip file wiht given file
            MethodInfo vZipFileSet = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "FileSet");
            object vFileObject = vZipFileSet.Invoke(vZipInstance, new object[] { __ZipFileName });

            foreach (string file in vFileName)
            {
                // Null or empty file names are skipped; other paths are added with true as the
                // second FileAdd argument.
                if (!string.IsNullOrEmpty(file))
                {
                    // Call method to add file to zip set
                    MethodInfo vZipFileAdd = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "FileAdd");
                    object vAddFile = vZipFileAdd.Invoke(vZipInstance, new object[] { file, true });
                }
            }

            // Close zip instance
            MethodInfo vZipFileClose = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "ZipFileClose");
            object vCloseResult = vZipFileClose.Invoke(vZipInstance, new object[] { });

            clsZipFile mDB = null;
            // Returns null if the archive is not on disk after closing; unlike ZipResult, the
            // archive is left in place.
            if (File.Exists(__ZipFileName))
            {
                using (FileStream fs = new FileStream(__ZipFileName, FileMode.Open, FileAccess.Read))
                using (BinaryReader br = new BinaryReader(fs))
                {
                    byte[] mZipResult = br.ReadBytes(Convert.ToInt32(fs.Length));

                    clsZipFile mZipFileFinal = new clsZipFile();
                    // The returned name is ZipName with ".zip" appended, matching the file on
                    // disk.
                    mZipFileFinal.ZipName = string.Format("{0}.zip", ZipName);
                    mZipFileFinal.ZipStream = mZipResult;

                    mDB = mZipFileFinal;
                }
            }

            return mDB;
        }

        /// <summary>
        /// Opens an existing zip file, or creates it, and adds the given files through
        /// the ZipFile methods of the SharpZipLib DLL, which are reached by reflection.
        /// </summary>
        /// <param name="ZipName"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public static clsZipFile AppendZip(string ZipName, params string[] vFileName)
        {
            // Here ZipName is used as given, without adding ".zip", to locate or create the
            // archive.
            string __ZipFileName = string.Format("{0}{1}", bllBase.getDownloadPath(), ZipName);

            string vReflectionDLL = "SharpZipLib.Silverlight4.dll";
            if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
            {
                vReflectionDLL = "SharpZipLib.Silverlight4_x64.dll";
            }

            if (!File.Exists(HostingEnvironment.ApplicationPhysicalPath + @"bin\" + vReflectionDLL))
                throw new Exception("Missing Zip assembly DLL!");

            Assembly vZipAssembly = Assembly.LoadFile(HostingEnvironment.ApplicationPhysicalPath + @"bin\" + vReflectionDLL);
            object vZipInstance = Activator.CreateInstance(vZipAssembly.GetType("ICSharpCode.SharpZipLib.Zip.ZipFile"));
            var vZipInstanceMethods = vZipInstance.GetType().GetMethods();
            var vZipInstanceProperties = vZipInstance.GetType().GetProperties();

            // First call static methods, create dynamic type
            MethodInfo vZipFileCreate = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "Create");
            bool vIsZipNew = (bool)vZipFileCreate.Invoke(vZipInstance, new object[] { "" });

            // Set properties value
            PropertyInfo vZipProperty = Array.Find<PropertyInfo>(vZipInstanceProperties, x => x.Name == "ZipFileDrive");
            vZipProperty.SetValue(vZipInstance, bllBase.getDownloadPath(), null);
            
            // Call instance methods
            if (File.Exists(__ZipFileName))
            {
                // An existing archive is opened so the new files are added to its entries.
                MethodInfo vZipFile = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "ZipFileOpen");
                object vFile = vZipFile.Invoke(vZipInstance, new object[] { __ZipFileName });
            }
            else
            {
                // Without an existing archive, FileSet creates a new one at that path.
                MethodInfo vZipFileByteSet = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "FileSet");
                object vFileObject = vZipFileByteSet.Invoke(vZipInstance, new object[] { __ZipFileName });
            }

            foreach (string file in vFileName)
            {
                if (!string.IsNullOrEmpty(file))
                {
                    MethodInfo vZipFileAdd = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "FileAdd");
                    object vAddFile = vZipFileAdd.Invoke(vZipInstance, new object[] { file, true });
                }
            }

            // Close zip instance
            MethodInfo vZipFileClose = Array.Find<MethodInfo>(vZipInstanceMethods, x => x.Name == "ZipFileClose");
            object vCloseResult = vZipFileClose.Invoke(vZipInstance, new object[] { });

            clsZipFile mDB = null;
            if (File.Exists(__ZipFileName))
            {
                using (FileStream fs = new FileStream(__ZipFileName, FileMode.Open, FileAccess.Read))
                using (BinaryReader br = new BinaryReader(fs))
                {
                    byte[] mZipResult = br.ReadBytes(Convert.ToInt32(fs.Length));

                    clsZipFile mZipFileFinal = new clsZipFile();
                    // The returned name gets ".zip" appended even though the path on disk used
                    // ZipName unchanged, so "a.zip" is found on disk but returned as "a.zip.zip".
                    mZipFileFinal.ZipName = string.Format("{0}.zip", ZipName);
                    mZipFileFinal.ZipStream = mZipResult;

                    mDB = mZipFileFinal;
                }
            }

            return mDB;
        }
    }
}
