using System;
using System.Xml;
using System.Xml.Linq;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// Names a trade robot or indicator found in a robots folder. It is passed by value between
    /// application domains.
    /// </summary>
    [Serializable]
    public class TradeRobotDescription
    {
        public string Name { get; set; }
        public string TypeName { get; set; }
        public string FileName { get; set; }
        public bool IsIndicator { get; set; }
        /// <summary>
        /// Set when another robot has the same name.
        /// </summary>
        public bool IsDuplicated { get; set; }

        /// <summary>
        /// Reads the element the reader is on, up to and including its end tag.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            XElement element = (XElement)XNode.ReadFrom(reader);
            Name = (string)element.Element("Name");
            TypeName = (string)element.Element("TypeName");
            FileName = (string)element.Element("FileName");
            IsIndicator = (bool)element.Element("IsIndicator");
            IsDuplicated = (bool)element.Element("IsDuplicated");
        }

        /// <summary>
        /// Writes the content only; the caller writes the enclosing element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("Name", Name);
            writer.WriteElementString("TypeName", TypeName);
            writer.WriteElementString("FileName", FileName);
            writer.WriteElementString("IsIndicator", XmlConvert.ToString(IsIndicator));
            writer.WriteElementString("IsDuplicated", XmlConvert.ToString(IsDuplicated));
        }
    }
}
