namespace DradaRex.Terminal.Model.Serialization
{
    /// <summary>
    /// Stores the news feeds, name and URL.
    /// </summary>
    public class XmlNewsFeedSerializer : XmlListSerializer<NewsFeed>
    {
    }
}
