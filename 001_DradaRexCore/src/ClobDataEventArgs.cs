/*
 * Carries one stored text item for a request: the key it was looked up by and its string data.
 */
namespace DradaRex.Core
{
    public class ClobDataEventArgs : ResponseEventArgs
    {
        private readonly string _key;
        private readonly string _data;

        public ClobDataEventArgs(long requestId, string key, string data)
            : base(requestId)
        {
            _key = key;
            _data = data;
        }

        public string Key { get { return _key; } }
        public string Data { get { return _data; } }
    }
}
