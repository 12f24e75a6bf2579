/*
 * Carries a zip file's name and raw bytes for protobuf-net serialization; ZipName and ZipStream
 * store their values in m_PictureName and m_PictureStream.
 */
using System;

namespace Model
{
    using ProtoBuf;
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class clsZipFile
    {
        #region Declaration
        private String m_PictureName;
        public string ZipName
        {
            get { return m_PictureName; }
            set { m_PictureName = value; }
        }
        private Byte[] m_PictureStream;
        public Byte[] ZipStream
        {
            get { return m_PictureStream; }
            set { m_PictureStream = value; }
        }
        #endregion
    }
}
