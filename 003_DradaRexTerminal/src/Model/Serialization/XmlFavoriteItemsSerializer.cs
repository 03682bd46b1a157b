/*
 * Writes favourites as a Favorites root with one Favorite element of five children each, and reads
 * the same layout back; Deserialize depends on the element names Serialize writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DradaRex.Terminal.Model.Serialization
{
    /// <summary>
    /// Stores what the user chose for each favourite. Prices, the symbol object and the expiry
    /// periods come from the server again after the next login.
    /// </summary>
    public class XmlFavoriteItemsSerializer
    {
        public void Serialize(TextWriter writer, IEnumerable<FavoriteItem> favorites)
        {
            // The game type is written as its enum name, which Deserialize turns back with
            // Enum.Parse.
            new XElement("Favorites", favorites.Select(favorite => new XElement("Favorite",
                new XElement("Symbol", favorite.Symbol),
                new XElement("IsBO", favorite.IsBO),
                new XElement("BOGameType", favorite.BOGameType),
                new XElement("PeriodSeconds", favorite.PeriodSeconds),
                new XElement("Volume", favorite.Volume)))).Save(writer);
        }

        public IEnumerable<FavoriteItem> Deserialize(TextReader reader)
        {
            // ToList reads the whole document here, so a Favorite missing IsBO, BOGameType,
            // PeriodSeconds or Volume throws inside Deserialize rather than on later enumeration.
            return XElement.Load(reader).Elements("Favorite").Select(favorite => new FavoriteItem
            {
                Symbol = (string)favorite.Element("Symbol"),
                IsBO = (bool)favorite.Element("IsBO"),
                BOGameType = (BinaryGameType)Enum.Parse(typeof(BinaryGameType), (string)favorite.Element("BOGameType")),
                PeriodSeconds = (long)favorite.Element("PeriodSeconds"),
                Volume = (decimal)favorite.Element("Volume")
            }).ToList();
        }
    }
}
