using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace DradaRex.Terminal.Model.Serialization
{
    /// <summary>
    /// Stores the news feeds, name and URL, as XML.
    /// </summary>
    public class XmlNewsFeedSerializer
    {
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(List<NewsFeed>));

        public void Serialize(TextWriter writer, IEnumerable<NewsFeed> newsFeeds)
        {
            _serializer.Serialize(writer, newsFeeds.ToList());
        }

        public IEnumerable<NewsFeed> Deserialize(TextReader reader)
        {
            return (List<NewsFeed>)_serializer.Deserialize(reader);
        }
    }
}
