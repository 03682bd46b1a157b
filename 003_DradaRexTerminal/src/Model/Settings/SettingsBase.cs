using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace DradaRex.Terminal.Model.Settings
{
    /// <summary>
    /// Settings that SettingsController stores as one section of its XML. Any change raises
    /// PropertyChanged, on which SettingsController saves.
    /// </summary>
    public abstract class SettingsBase : ModelBase
    {
        /// <summary>
        /// Reads the section element the reader is on, up to and including its end tag. A value
        /// the section lacks keeps its current one.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Read((XElement)XNode.ReadFrom(reader));
        }

        /// <summary>
        /// Writes the content of the section; the caller writes the section element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            foreach (XElement element in Write())
                element.WriteTo(writer);
        }

        protected abstract void Read(XElement section);

        protected abstract IEnumerable<XElement> Write();
    }

    /// <summary>
    /// Settings of a view with a grid.
    /// </summary>
    public abstract class ViewSettingsBase : SettingsBase
    {
        private bool _gridVisible;

        public bool GridVisible
        {
            get { return _gridVisible; }
            set { SetValue(ref _gridVisible, value); }
        }

        protected override void Read(XElement section)
        {
            GridVisible = (bool?)section.Element("GridVisible") ?? GridVisible;
        }

        protected override IEnumerable<XElement> Write()
        {
            yield return new XElement("GridVisible", GridVisible);
        }
    }

    public class TradeViewSettings : ViewSettingsBase
    {
    }

    public class BinaryPositionsViewSettings : ViewSettingsBase
    {
    }

    public class SubAccountsViewSettings : ViewSettingsBase
    {
    }

    public class MatLogViewSettings : ViewSettingsBase
    {
    }

    public class TradeHistoryViewSettings : ViewSettingsBase
    {
    }

    public class TradeRobotsLogViewSettings : ViewSettingsBase
    {
    }
}
