using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;


namespace AlvaTro.Windows.Stock.Util
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Returns -1 when nothing matches or the matched item is null.
        /// </summary>
        public static int FindIndex<T>(this Collection<T> collection, Func<T, bool> predicate)
        {
            var item = collection.FirstOrDefault(predicate);
            if (item != null)
                return collection.IndexOf(item);

            return -1;
        }

        /// <summary>
        /// Also returns -1 when nothing matches or the match is null.
        /// </summary>
        public static int FindLastIndex<T>(this Collection<T> collection, Func<T, bool> predicate)
        {
            var item = collection.LastOrDefault(predicate);
            if (item != null)
                return collection.IndexOf(item);

            return -1;
        }
    }
}
