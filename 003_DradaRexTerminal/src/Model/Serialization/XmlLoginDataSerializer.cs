using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace DradaRex.Terminal.Model.Serialization
{
    /// <summary>
    /// Stores the saved logins as XML, in their order: the first is the last one used.
    /// </summary>
    public class XmlLoginDataSerializer
    {
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(List<LoginData>));

        public void Serialize(TextWriter writer, IEnumerable<LoginData> logins)
        {
            _serializer.Serialize(writer, logins.ToList());
        }

        public IEnumerable<LoginData> Deserialize(TextReader reader)
        {
            return (List<LoginData>)_serializer.Deserialize(reader);
        }
    }
}
