/*
 * Carries one payload raised by the connector's DataReceived event; the array is stored and
 * returned as given.
 */
using System;

namespace DradaRex.Net.Tcp
{
    /// <summary>
    /// Defines data received event arguments.
    /// </summary>
    internal class DataReceivedEventArgs : EventArgs
    {
        private byte[] _data;

        public DataReceivedEventArgs(byte[] data)
        {
            _data = data;
        }

        public byte[] Data
        {
            get { return _data; }
        }
    }
}
