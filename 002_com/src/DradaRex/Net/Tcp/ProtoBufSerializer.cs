/*
 * Converts protobuf-net contract objects to and from byte arrays or Base64 text, each through a
 * short-lived MemoryStream. Deserializing needs a parameterless constructor on T. The Base64 pair
 * is the byte-array pair wrapped in Convert, so FromBase64String throws FormatException on text
 * that is not valid Base64.
 */
using System.IO;

using ProtoBuf;

namespace DradaRex.Net.Tcp
{
    internal static class ProtoBufSerializer
    {
        public static string ToBase64String<T>(T item)
            where T : IExtensible
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, item);
                // ToArray copies the written bytes out, so the string stays valid after the stream
                // is disposed.
                return System.Convert.ToBase64String(stream.ToArray());
            }
        }

        public static T FromBase64String<T>(string str)
            where T : IExtensible, new()
        {
            using (MemoryStream stream = new MemoryStream(System.Convert.FromBase64String(str)))
            {
                return Serializer.Deserialize<T>(stream);
            }
        }

        public static byte[] ToByteArray<T>(T item)
            where T : IExtensible
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, item);
                return stream.ToArray();
            }
        }

        public static T FromByteArray<T>(byte[] data)
            where T : IExtensible, new()
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                return Serializer.Deserialize<T>(stream);
            }
        }
    }
}
