/*
 * Wraps protobuf-net to write an object into a caller-supplied MemoryStream and read one back from
 * it.
 */
using System.IO;
using ProtoBuf;
using Model;

namespace Model
{
    public class ServerSerialisation
    {
        #region Serialize

        public static void Serialize<T>(MemoryStream MemoryStream, T Data)
        {
            Serializer.Serialize(MemoryStream,Data);
        }

        #endregion

        #region DeSerialize

        /// <summary>
        /// Reads from the stream's current Position, so rewind after Serialize before reading the
        /// same stream.
        /// </summary>
        public static T DeSerialize<T>(MemoryStream MemoryStream)
        {
            return Serializer.Deserialize<T>(MemoryStream);
        }

        #endregion
    }
}
