/*
 * Adds index-search helpers to Collection<T> that test items with a predicate, scanning from the
 * front or from the back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;


namespace AlvaTro.Windows.Stock.Util
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Returns -1 when nothing matches.
        /// </summary>
        public static int FindIndex<T>(this Collection<T> collection, Func<T, bool> predicate)
        {
            // A linear scan from index 0 returns the first match; for [1, 2, 1] with x == 1 the
            // result is 0.
            for (int i = 0; i < collection.Count; i++)
                if (predicate(collection[i]))
                    return i;

            return -1;
        }

        /// <summary>
        /// Also returns -1 when nothing matches.
        /// </summary>
        public static int FindLastIndex<T>(this Collection<T> collection, Func<T, bool> predicate)
        {
            // Scans from the end, so for [1, 2, 1] with x == 1 the result is 2; an empty
            // collection skips the loop and gives -1.
            for (int i = collection.Count - 1; i >= 0; i--)
                if (predicate(collection[i]))
                    return i;

            return -1;
        }
    }
}
