/*
 * Keeps the list of RSS feeds and the news items read from them as observable collections that
 * views can bind to. The feed list is stored as XML under the "newsfeeds" configuration key and
 * rewritten whenever a feed is added or removed. Start loads the feeds and starts a two-minute
 * timer; each tick starts an asynchronous download for every feed. The completed handler parses
 * the RSS items into the shared item list and skips titles already present. ValidateNewsFeed uses
 * a separate download path that reads only the channel title and reports back through a callback.
 */
namespace DradaRex.Terminal.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Threading;
    using System.Xml;
    using System.Xml.Linq;
    using DradaRex.Core;
    using DradaRex.Terminal.Localization;
    using DradaRex.Terminal.Model;
    using DradaRex.Terminal.Model.Serialization;

    internal class NewsController
    {
        private ObservableCollection<NewsFeed> _newsFeeds;
        private ObservableCollection<NewsItem> _newsItems;
        private DispatcherTimer _refreshTimer;

        /// <summary>
        /// Created by the static initializer; the private constructor keeps this the only instance.
        /// </summary>
        private static NewsController _instance = new NewsController();
        public static NewsController Instance
        {
            get
            {
                return _instance;
            }
        }

        private NewsController()
        {
            _newsFeeds = new ObservableCollection<NewsFeed>();
            _newsItems = new ObservableCollection<NewsItem>();

            _refreshTimer = new DispatcherTimer();
            // Two minutes. Feeds loaded from configuration are first downloaded at the first tick,
            // because Start does not download them itself.
            _refreshTimer.Interval = new TimeSpan(0, 2, 0);
            _refreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
        }

        public ObservableCollection<NewsFeed> NewsFeeds
        {
            get
            {
                return _newsFeeds;
            }
        }

        public ObservableCollection<NewsItem> NewsItems
        {
            get
            {
                return _newsItems;
            }
        }

        public void Start()
        {
            // Feeds are loaded before the timer starts, so the first tick has them to refresh.
            LoadFeeds();
            _refreshTimer.Start();
        }

        public void AddNewsFeed(NewsFeed newsFeed)
        {
            _newsFeeds.Add(newsFeed);
            // The feed is saved before its download starts, so it stays in the configuration even
            // if the download fails.
            SaveFeeds();
            UpdateNewsFeed(newsFeed);
        }

        public void UpdateNewsFeed(NewsFeed newsFeed)
        {
            // Errors thrown while starting the download, such as a malformed URL, are logged as
            // the completed handler logs the errors after that.
            try
            {
                WebClient wc = new WebClient();
                wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClient_DownloadStringCompleted);
                // The feed is passed as the user state so the completed handler can tag each item
                // with it and name it in log messages. A new WebClient is created for each call,
                // so downloads for several feeds can run at the same time.
                wc.DownloadStringAsync(new Uri(newsFeed.Url), newsFeed);
            }
            catch (Exception ex)
            {
                Logger.Write(LogItemType.Error, "News feed \"" + newsFeed.Name + "\": " + ex.Message);
            }
        }

        public void RemoveNewsFeed(NewsFeed newsFeed)
        {
            _newsFeeds.Remove(newsFeed);
            SaveFeeds();
            // ToArray takes a snapshot first, because removing from _newsItems while Where still
            // enumerates it would throw InvalidOperationException. Items are matched to the feed
            // with ==.
            foreach (var news in _newsItems.Where(item => item.Feed == newsFeed).ToArray())
            {
                _newsItems.Remove(news);
            }
        }

        public void ValidateNewsFeed(string url, ValidateNewsFeedHandler callbackHandler)
        {
            try
            {
                WebClient wc = new WebClient();
                wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(WebClientValidate_DownloadStringCompleted);
                // The callback itself is the user state; the validate handler casts it back and
                // reports the result through it.
                wc.DownloadStringAsync(new Uri(url), callbackHandler);
            }
            catch (Exception e)
            {
                // A failure before the download starts, such as new Uri rejecting a malformed URL,
                // reaches the caller at once with a null feed and the exception message.
                callbackHandler(null, e.Message);
            }
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            foreach (var newsFeed in _newsFeeds)
            {
                UpdateNewsFeed(newsFeed);
            }
        }

        private void LoadFeeds()
        {
            string newsFeeds = ConfigurationController.Instance.GetValue("newsfeeds");
            // A null value means no feed list was ever saved. A saved empty list is still a
            // non-null string and loads no feeds.
            if (newsFeeds != null)
            {
                using (StringReader configReader = new System.IO.StringReader(newsFeeds))
                {
                    XmlNewsFeedSerializer serializer = new XmlNewsFeedSerializer();
                    _newsFeeds.AddRange(serializer.Deserialize(configReader));
                }
            }
            else
            {
                // AddNewsFeed saves the default feed at once, so later starts take the other
                // branch. It also downloads the feed immediately instead of waiting for the timer.
                AddNewsFeed(new NewsFeed { Name = "Bitcoin News", Url = @"https://news.bitcoin.com/feed/" });
            }
        }

        private void SaveFeeds()
        {
            StringBuilder sb = new StringBuilder();
            XmlNewsFeedSerializer serializer = new XmlNewsFeedSerializer();

            using (StringWriter configWriter = new StringWriter(sb))
            {
                // The whole collection is written each time and replaces the stored value.
                serializer.Serialize(configWriter, _newsFeeds);
            }

            ConfigurationController.Instance.SetValue("newsfeeds", sb.ToString());
        }

        private void WebClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            (sender as WebClient).DownloadStringCompleted -= WebClient_DownloadStringCompleted;
            // UserState is the feed passed by UpdateNewsFeed.
            NewsFeed newsFeed = e.UserState as NewsFeed;

            if (e.Error == null)
            {
                try
                {
                    using (StringReader sr = new StringReader(e.Result))
                    {
                        XDocument xdoc = XDocument.Load(sr);
                        // reBr matches any br tag, such as <br/> or <BR />. reTag then removes
                        // every other tag; its lazy match ends each tag at the first '>'.
                        Regex reBr = new Regex(@"<br.*?>", RegexOptions.IgnoreCase);
                        Regex reTag = new Regex(@"<.*?>");

                        // Items are built lazily as the loop runs, so an exception on one item,
                        // such as an unparsable pubDate, ends the loop with the earlier items
                        // already added. The description is cleaned in order: newlines dropped, br
                        // tags turned into newlines, other tags stripped, a few entities decoded,
                        // then trimmed. For example, "a\n<br/>b <i>c</i> &amp;d" ends as "a\nb c
                        // &d". Because &amp; is decoded last, "&amp;nbsp;" yields "&nbsp;", not a
                        // space.
                        foreach (NewsItem newsItem in
                            xdoc.ElementEx("rss").ElementEx("channel").Elements("item").Select(item => new NewsItem
                        {
                            Feed = newsFeed,
                            Time = DateTimeOffset.Parse(item.ElementEx("pubDate").Value).LocalDateTime,
                            Title = item.ElementEx("title").Value.Trim(),
                            Description = reTag.Replace(reBr.Replace(item.ElementEx("description").Value.Replace("\n", ""), "\n"), "")
                            .Replace("&nbsp;", " ").Replace("&#160;", " ").Replace("&#8217;", "'").Replace("&amp;", "&").Trim(),
                            Uri = new Uri(item.ElementEx("link").Value)
                        }))
                        {
                            // Titles are compared across all feeds. A repeated refresh adds only
                            // new items, and an item whose title matches any existing one, even
                            // from another feed, is skipped.
                            if (!_newsItems.Any(n => n.Title == newsItem.Title))
                            {
                                _newsItems.Add(newsItem);
                            }
                        }
                    }
                }
                catch (XmlException)
                {
                    // Raised by XDocument.Load when the downloaded text is not well-formed XML.
                    Logger.Write(LogItemType.Error, "News feed \"" + newsFeed.Name + "\" contains invalid data.");
                }
                catch (Exception ex)
                {
                    Logger.Write(LogItemType.Error, ex.Message);
                }
            }
            else
            {
                // Security errors get a short message; any other error is logged through its full
                // ToString, which includes the stack trace.
                if (e.Error is System.Security.SecurityException)
                {
                    Logger.Write(LogItemType.Error, "Get the data for news feed \"" + newsFeed.Name + "\" failed: Security error.");
                }
                else
                {
                    Logger.Write(LogItemType.Error, e.Error.ToString());
                }
            }
        }
            
        private void WebClientValidate_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            (sender as WebClient).DownloadStringCompleted -= WebClientValidate_DownloadStringCompleted;
            ValidateNewsFeedHandler callbackHandler = e.UserState as ValidateNewsFeedHandler;

            if (e.Error == null)
            {
                try
                {
                    using (StringReader sr = new StringReader(e.Result))
                    {
                        XDocument xdoc = XDocument.Load(sr);

                        // Only the channel title is read; Url is left empty, and no items are
                        // parsed or added.
                        NewsFeed newsFeed = new NewsFeed
                        {
                            Name = xdoc.ElementEx("rss").ElementEx("channel").ElementEx("title").Value,
                            Url = string.Empty
                        };

                        callbackHandler(newsFeed, null);
                    }
                }
                catch (XmlException)
                {
                    // Malformed XML reports the localized invalid-data message instead of the
                    // parser's own text.
                    callbackHandler(null, Strings.MSG_NewsFeedInvalidData);
                }
                catch (Exception ex)
                {
                    callbackHandler(null, ex.Message);
                }
            }
            else
            {
                if (e.Error is System.Security.SecurityException)
                {
                    callbackHandler(null, "Get the news data failed: Security error.");
                }
                else
                {
                    callbackHandler(null, e.Error.Message);
                }
            }
        }
    }
}
