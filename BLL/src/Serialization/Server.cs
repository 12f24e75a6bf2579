namespace Serialization
{
    /// <summary>
    /// The server side of the service payloads: the same job as Model's Serialization.Client
    /// (an object graph to bytes and back, the types carried in the bytes), so it hands on to it
    /// and both sides read each other's bytes.
    /// </summary>
    public static class Server
    {
        public static byte[] Serialize(object vData)
        {
            return Client.Serialize(vData);
        }

        public static object Deserialize(byte[] vData)
        {
            return Client.Deserialize(vData);
        }
    }
}
