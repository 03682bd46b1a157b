/*
 * Holds one log entry with an id, a time and a message, each fixed at construction and exposed
 * read-only. The time is stored as given, with no conversion.
 */
using System;

namespace DradaRex.Core
{
    /// <summary>
    /// Represents a MAT log item information.
    /// </summary>
    public class MatLogItem
    {
        private long _id;
        private DateTime _time;
        private string _message;

        public long Id
        {
            get { return this._id; }
        }

        public DateTime Time
        {
            get { return this._time; }
        }

        public string Message
        {
            get { return this._message; }
        }

        public MatLogItem(long id, DateTime time, string message)
        {
            this._id = id;
            this._time = time;
            this._message = message;
        }
    }
}
