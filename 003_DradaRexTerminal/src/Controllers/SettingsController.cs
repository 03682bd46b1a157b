/*
 * Holds the UI settings objects as a single shared instance and persists them as one XML document
 * under the "uisettings" configuration key. Every object that Serialize writes has its
 * PropertyChanged event wired to Save, so any change rewrites the whole document. Serialize writes
 * one element per section under a UISettings root and leaves the content of each section to that
 * object's WriteXml. Deserialize walks the same elements in the same fixed order and hands each
 * one to ReadXml. Load replaces the constructor defaults with the saved values when a saved value
 * exists.
 */
namespace DradaRex.Terminal.Controllers
{
    using System.IO;
    using System.Text;
    using System.Xml;
    using DradaRex.Terminal.Model.Settings;

    internal class SettingsController
    {
        /// <summary>
        /// Created by the static initializer; the private constructor keeps this the only instance.
        /// </summary>
        private static SettingsController _instance = new SettingsController();
        public static SettingsController Instance
        {
            get
            {
                return _instance;
            }
        }

        private SettingsController()
        {
            GlobalSettings = new GlobalSettings();
            GlobalSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);

            SymbolsViewSettings = new SymbolsViewSettings();
            // GridVisible is set before the handler is attached, so setting the default does not
            // trigger a Save from the constructor; the same order holds for each view below.
            SymbolsViewSettings.GridVisible = true;
            SymbolsViewSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);

            BinarySymbolsViewSettings = new BinarySymbolsViewSettings();
            BinarySymbolsViewSettings.GridVisible = true;
            BinarySymbolsViewSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);
            
            TradeViewSettings = new TradeViewSettings();
            TradeViewSettings.GridVisible = true;
            TradeViewSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);

            BinaryPositionsViewSettings = new BinaryPositionsViewSettings();
            BinaryPositionsViewSettings.GridVisible = true;
            BinaryPositionsViewSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);

            SubAccountsViewSettings = new SubAccountsViewSettings();
            SubAccountsViewSettings.GridVisible = true;
            SubAccountsViewSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);

            MatLogViewSettings = new MatLogViewSettings();
            MatLogViewSettings.GridVisible = true;
            MatLogViewSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);

            TradeRobotsLogViewSettings = new TradeRobotsLogViewSettings();
            TradeRobotsLogViewSettings.GridVisible = true;
            TradeRobotsLogViewSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);

            TradeHistoryViewSettings = new TradeHistoryViewSettings();
            TradeHistoryViewSettings.GridVisible = true;
            TradeHistoryViewSettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);

            BinaryPositionWindowSettings = new BinaryPositionWindowSettings();
        }

        /// <summary>
        /// Each settings object is set only in the constructor and is afterwards changed in place,
        /// never replaced, so the event subscriptions stay attached.
        /// </summary>
        public GlobalSettings GlobalSettings
        {
            get;
            private set;
        }

        public SymbolsViewSettings SymbolsViewSettings
        {
            get;
            private set;
        }

        public BinarySymbolsViewSettings BinarySymbolsViewSettings
        {
            get;
            private set;
        }

        public TradeViewSettings TradeViewSettings
        {
            get;
            private set;
        }

        public BinaryPositionsViewSettings BinaryPositionsViewSettings
        {
            get;
            private set;
        }

        public SubAccountsViewSettings SubAccountsViewSettings
        {
            get;
            private set;
        }

        public MatLogViewSettings MatLogViewSettings
        {
            get;
            private set;
        }

        public TradeHistoryViewSettings TradeHistoryViewSettings
        {
            get;
            private set;
        }

        public TradeRobotsLogViewSettings TradeRobotsLogViewSettings
        {
            get;
            private set;
        }

        public BinaryPositionWindowSettings BinaryPositionWindowSettings
        {
            get;
            private set;
        }

        /// <summary>
        /// There is no batching, so a burst of property changes saves the whole document once for
        /// each change.
        /// </summary>
        private void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Save();
        }

        public void Save()
        {
            // Overwrites the stored value with the complete current state; no section is updated
            // on its own.
            ConfigurationController.Instance.SetValue("uisettings", Serialize());
        }

        public string Serialize()
        {
            StringBuilder sb = new StringBuilder();
            // Indentation puts whitespace between elements, which Deserialize skips with
            // MoveToContent.
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { Indent = true };

            // Disposing the writer at the end of the using block flushes it; reading sb before
            // that could miss buffered output.
            using (XmlWriter w = XmlWriter.Create(sb, xmlWriterSettings))
            {
                // These element names are the ones Deserialize tests for, and their order must
                // match the order of its checks.
                w.WriteStartElement("UISettings");

                w.WriteStartElement("GlobalSettings");
                GlobalSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteStartElement("SymbolsView");
                SymbolsViewSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteStartElement("BinarySymbolsView");
                BinarySymbolsViewSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteStartElement("TradeView");
                TradeViewSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteStartElement("BinaryPositionsView");
                BinaryPositionsViewSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteStartElement("SubAccountsView");
                SubAccountsViewSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteStartElement("MatLogView");
                MatLogViewSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteStartElement("TradeHistoryView");
                TradeHistoryViewSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteStartElement("TradeRobotsLogView");
                TradeRobotsLogViewSettings.WriteXml(w);
                w.WriteEndElement();

                w.WriteEndElement();
            }

            return sb.ToString();
        }

        public void Load()
        {
            string settings = ConfigurationController.Instance.GetValue("uisettings");

            // A null value means nothing was saved, so the constructor defaults stay in place.
            if (settings == null)
            {
                return;
            }

            Deserialize(settings);
        }

        public void Deserialize(string settingsString)
        {
            using (StringReader sr = new StringReader(settingsString))
            {
                using (XmlReader r = XmlReader.Create(sr))
                {
                    // Throws XmlException if the root element is not UISettings, and then no
                    // section is read.
                    r.ReadStartElement("UISettings");

                    // MoveToContent skips whitespace so that r.Name is the name of the next
                    // element. Each check below runs once, in a fixed order, and relies on ReadXml
                    // leaving the reader past its own element. A missing section is skipped, but a
                    // section out of order is not read. For example, if TradeView comes before
                    // SymbolsView, TradeView is read at its own check, and SymbolsView then fails
                    // every later check and keeps its default.
                    r.MoveToContent();
                    if (r.Name == "GlobalSettings")
                    {
                        GlobalSettings.ReadXml(r);
                        r.MoveToContent();
                    }

                    if (r.Name == "SymbolsView")
                    {
                        SymbolsViewSettings.ReadXml(r);
                        r.MoveToContent();
                    }

                    if (r.Name == "BinarySymbolsView")
                    {
                        BinarySymbolsViewSettings.ReadXml(r);
                        r.MoveToContent();
                    }

                    if (r.Name == "TradeView")
                    {
                        TradeViewSettings.ReadXml(r);
                        r.MoveToContent();
                    }

                    if (r.Name == "BinaryPositionsView")
                    {
                        BinaryPositionsViewSettings.ReadXml(r);
                        r.MoveToContent();
                    }

                    if (r.Name == "SubAccountsView")
                    {
                        SubAccountsViewSettings.ReadXml(r);
                        r.MoveToContent();
                    }

                    if (r.Name == "MatLogView")
                    {
                        MatLogViewSettings.ReadXml(r);
                        r.MoveToContent();
                    }

                    if (r.Name == "TradeHistoryView")
                    {
                        TradeHistoryViewSettings.ReadXml(r);
                        r.MoveToContent();
                    }

                    if (r.Name == "TradeRobotsLogView")
                    {
                        TradeRobotsLogViewSettings.ReadXml(r);
                        // Any element after TradeRobotsLogView is left unread, and the reader is
                        // disposed without reaching the end of UISettings.
                        r.MoveToContent();
                    }
                }
            }
        }
    }
}
