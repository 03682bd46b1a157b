/*
 * Immutable record of a server's name, version, time and integer time zone. All values are set
 * once in the constructor, with no validation, and exposed through read-only properties.
 */
using System;

namespace DradaRex.Core
{
    public class ServerInfo
    {
        private readonly string _name;
        private readonly string _version;
        private readonly DateTime _time;
        private readonly int _timeZone;

        public ServerInfo(string name, string version, DateTime time, int timeZone)
        {
            _name = name;
            _version = version;
            _time = time;
            _timeZone = timeZone;
        }

        public string Name { get { return _name; } }
        public string Version { get { return _version; } }
        public DateTime Time { get { return _time; } }
        public int TimeZone { get { return _timeZone; } }
    }
}
