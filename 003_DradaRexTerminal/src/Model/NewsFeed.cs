using System;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// An RSS feed the news view reads.
    /// </summary>
    public class NewsFeed : ModelBase
    {
        private string _name;
        private string _url;

        public string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        public string Url
        {
            get { return _url; }
            set { SetValue(ref _url, value); }
        }
    }

    /// <summary>
    /// A headline read from a news feed.
    /// </summary>
    public class NewsItem
    {
        public NewsFeed Feed { get; set; }
        public DateTime Time { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public Uri Uri { get; set; }
    }
}
