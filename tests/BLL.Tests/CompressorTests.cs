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
        public void ZippedModelListComesBackThroughClsZipFile()
        {
            var settlements = new List<SettleDtsSC>
            {
                new SettleDtsSC { Settlement = 2024101 },
                new SettleDtsSC { Settlement = 2024102 },
                new SettleDtsSC { Settlement = 2024103 }
            };
            // The server packs a serialized list into a file of the download folder and zips it.
            string fileName = bllBase.getFileName() + ".dat";
            File.WriteAllBytes(bllBase.getDownloadPath() + fileName, Compressor.ExeByte(settlements));
            clsZipFile zip = ServerZip.fnZipData(fileName);

            Assert.Equal(fileName, zip.ZipName);
            List<SettleDtsSC> back = Compressor.DeSerializeLarge<SettleDtsSC>(new List<clsZipFile> { zip, zip });

            Assert.Equal(new[] { 2024101, 2024102, 2024103, 2024101, 2024102, 2024103 }, back.Select(s => s.Settlement));
        }

        [Fact]
        public void SplitIntoChunksKeepsOrderAndRejectsZeroSize()
        {
            var chunks = Compressor.SplitIntoChunks(Enumerable.Range(1, 10).ToList(), 4);

            Assert.Equal(new[] { 4, 4, 2 }, chunks.Select(c => c.Count));
            Assert.Equal(new[] { 9, 10 }, chunks[2]);
            Assert.Throws<ArgumentException>(() => Compressor.SplitIntoChunks(new List<int> { 1 }, 0));
        }

        [Fact]
        public void ExecuteReportsTheMissingZipAssembly()
        {
            // Execute zips through an assembly loaded by reflection from the web host's bin folder,
            // which is not there: the caller gets the wrapped "Zip internal error".
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory);
            var error = Assert.Throws<Exception>(() => Compressor.Execute(new List<SettleDtsSC>()));

            Assert.StartsWith("Zip internal error: Missing Zip assembly DLL!", error.Message);
        }
    }
}
