using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace DradaRex.Terminal.Model.Serialization
{
    /// <summary>
    /// Stores a list of items with all their public properties as XML, in their order.
    /// </summary>
    public class XmlListSerializer<T>
    {
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(List<T>));

        public void Serialize(TextWriter writer, IEnumerable<T> items)
        {
            _serializer.Serialize(writer, items.ToList());
        }

        public IEnumerable<T> Deserialize(TextReader reader)
        {
            return (List<T>)_serializer.Deserialize(reader);
        }
    }
}
