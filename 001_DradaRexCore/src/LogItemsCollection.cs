using System.Collections.ObjectModel;

namespace DradaRex.Core
{
    /// <summary>
    /// Represents a dynamic data collection of <c>LogItem</c> objects.
    /// </summary>
    public class LogItemsCollection: ObservableCollection<LogItem>
    {
        /// <summary>
        /// ObservableCollection raises CollectionChanged on every add or remove, so bound views
        /// refresh automatically.
        /// </summary>
        public LogItemsCollection()
        {
        }
    }
}
