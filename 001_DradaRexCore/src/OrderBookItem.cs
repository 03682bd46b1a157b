/*
 * One order book entry with side, price and volume, fixed at construction.
 */
namespace DradaRex.Core
{
    /// <summary>
    /// Side of an entry; with no explicit values, Sell is 0 and Buy is 1.
    /// </summary>
    public enum BookItemType
    {
        Sell,
        Buy
    }

    public class OrderBookItem
    {
        private readonly BookItemType _itemType;
        private readonly decimal _price;
        private readonly long _volume;

        /// <summary>
        /// No checks are made, so zero or negative price or volume is stored as given.
        /// </summary>
        public OrderBookItem(BookItemType itemType, decimal price, long volume)
        {
            _itemType = itemType;
            _price = price;
            _volume = volume;
        }

        public BookItemType ItemType
        {
            get
            {
                return _itemType;
            }
        }

        public decimal Price
        {
            get
            {
                return _price;
            }
        }

        public long Volume
        {
            get
            {
                return _volume;
            }
        }
    }
}
