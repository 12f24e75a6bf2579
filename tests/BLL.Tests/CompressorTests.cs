using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BLL;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class CompressorTests
    {
        [Fact]
        public void ExecuteZipsAModelListThatBLLReadsBack()
        {
            // Compressor loads its zip assembly from the service host's bin folder. A host gives the
            // domain its application folder (".appPath"); here that is the test folder, and the
            // stand-in that the build put there goes where the code looks, the same way.
            string appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            AppDomain.CurrentDomain.SetData(".appPath", appPath);
            foreach (string name in new[] { "SharpZipLib.Silverlight4.dll", "SharpZipLib.Silverlight4_x64.dll" })
                File.Copy(appPath + name, appPath + @"bin\" + name, true);
            var settlements = new List<SettleDtsSC>
            {
                new SettleDtsSC { Settlement = 2024101 },
                new SettleDtsSC { Settlement = 2024102 }
            };

            clsZipFile zip = Compressor.Execute(settlements);
            List<SettleDtsSC> back = Compressor.DecompExecute<List<SettleDtsSC>>(Compressor.getUncompressByteArray(zip.ZipStream));

            Assert.Equal(new[] { 2024101, 2024102 }, back.Select(s => s.Settlement));
        }

        [Fact]
        public void ZipResultLeavesNoTempOrZipFileBehind()
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            AppDomain.CurrentDomain.SetData(".appPath", appPath);
            foreach (string name in new[] { "SharpZipLib.Silverlight4.dll", "SharpZipLib.Silverlight4_x64.dll" })
                File.Copy(appPath + name, appPath + @"bin\" + name, true);

            clsZipFile zip = Compressor.ZipResult(new byte[] { 1, 2, 3 });

            // The temp file is named by ZipName (a GUID and .tmp), the archive by the same GUID and .zip.
            string drive = AppDomain.CurrentDomain.BaseDirectory + @"bin\ClassFactoryItems\";
            Assert.NotEmpty(zip.ZipStream);
            Assert.False(File.Exists(drive + zip.ZipName));
            Assert.False(File.Exists(drive + Path.ChangeExtension(zip.ZipName, ".zip")));
        }

        [Fact]
        public void SplitIntoChunksKeepsOrderAndRejectsZeroSize()
        {
            var chunks = Compressor.SplitIntoChunks(Enumerable.Range(1, 10).ToList(), 4);

            Assert.Equal(new[] { 4, 4, 2 }, chunks.Select(c => c.Count));
            Assert.Equal(new[] { 9, 10 }, chunks[2]);
            Assert.Throws<ArgumentException>(() => Compressor.SplitIntoChunks(new List<int> { 1 }, 0));
        }
    }
}
