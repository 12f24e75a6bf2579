using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Model;
using Model.Authentication;
using Xunit;

namespace BriroRex.Tests
{
    public class PayloadTests
    {
        // The menu reply (getMenuListWithVersionNo) is read by position: menus, setup, company,
        // sender address, firms; each part must come back as the type the login casts it to.
        [Fact]
        public void MenuReplyIsReadBackByPosition()
        {
            ListContainerObj reply = new ListContainerObj();
            reply.AddCollection(
                new List<MenuSC> { new MenuSC { ID = "12", MenuCaption = "Client Master", IcommandName = "IClientMaster", ParentID = 3, IsQuickLaunch = true } },
                new SetupParameters(), new CompanyDetails(), "FIRM01",
                new List<AllCompanies>());

            ListContainerObj read = (ListContainerObj)Serialization.Client.Deserialize(Serialization.Client.Serialize(reply));

            List<MenuSC> menus = (List<MenuSC>)read[0];
            Assert.Equal("IClientMaster", menus[0].IcommandName);
            Assert.Equal(3, menus[0].ParentID);
            Assert.True(menus[0].IsQuickLaunch);
            Assert.IsType<SetupParameters>(read[1]);
            Assert.IsType<CompanyDetails>(read[2]);
            Assert.Equal("FIRM01", read[3] as string);
            Assert.IsType<List<AllCompanies>>(read[4]);
        }

        // What the client uploads (ExecuteCompressInByte) is one zip entry holding the serialized data.
        [Fact]
        public void UploadIsOneZipEntryOfTheSerializedData()
        {
            List<ListContainer> data = new List<ListContainer> { new ListContainer { ListItem = new byte[] { 1, 2, 3 } } };
            byte[] zipped = FenraTo.DeCompressor.ExecuteCompressInByte(data);

            using (ZipFile zip = new ZipFile(new MemoryStream(zipped)))
            {
                Assert.Equal(1, zip.Count);
                MemoryStream content = new MemoryStream();
                zip.GetInputStream(zip[0]).CopyTo(content);
                List<ListContainer> read = (List<ListContainer>)Serialization.Client.Deserialize(content.ToArray());
                Assert.Equal(new byte[] { 1, 2, 3 }, read[0].ListItem);
            }
        }

        // A zipped reply holds its file under ZipName (as BLL.ServerZip packs it); UnZipData reads
        // that entry out of the bytes it is given.
        [Fact]
        public void UnZipDataReadsTheNamedEntryOfTheGivenZip()
        {
            byte[] content = new byte[] { 1, 2, 3 };
            MemoryStream zipped = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(zipped))
            {
                zip.PutNextEntry(new ZipEntry("ClientList.txt"));
                zip.Write(content, 0, content.Length);
            }

            byte[] read = FenraTo.DeCompressor.UnZipData(new clsZipFile { ZipName = "ClientList.txt", ZipStream = zipped.ToArray() });

            Assert.Equal(content, read);
        }
    }
}
