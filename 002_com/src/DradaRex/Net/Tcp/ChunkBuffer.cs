/*
 * Frames byte payloads with a 4-byte big-endian length header and rebuilds them from a 1 MiB
 * buffer that a socket fills in place. A caller writes received bytes into RecieveBuffer starting
 * at FillOffset, for at most FreeSize bytes. It then advances FillOffset and calls ExtractChunk
 * until it returns null. Each extraction copies out one payload and shifts any leftover bytes to
 * the start of the buffer.
 */
using System;

namespace DradaRex.Net.Tcp
{
    internal class ChunkBuffer
    {
        private const int BUFFERSIZE = 1 * 1024 * 1024;

        byte[] _buffer = new byte[BUFFERSIZE];
        /// <summary>
        /// Scratch array reused by GetInt32 to reverse the header bytes without allocating on each
        /// call.
        /// </summary>
        byte[] _int32 = new byte[4];
        /// <summary>
        /// Count of valid bytes at the start of _buffer, which always begin with a frame header
        /// once four bytes have arrived.
        /// </summary>
        int _offset;

        /// <summary>
        /// A 5-byte payload becomes 9 bytes, 00 00 00 05 followed by the payload; the header is
        /// reversed on little-endian hosts so it is always big-endian on the wire.
        /// </summary>
        public static byte[] CreateChunk(byte[] data)
        {
            byte[] header = BitConverter.GetBytes(data.Length);
            byte[] result = new byte[header.Length + data.Length];

            if (BitConverter.IsLittleEndian)
                System.Array.Reverse(header);
            System.Array.Copy(header, 0, result, 0, header.Length);
            System.Array.Copy(data, 0, result, header.Length, data.Length);

            return result;
        }

        public byte[] RecieveBuffer
        {
            get { return _buffer; }
            set { _buffer = value; }
        }

        public int FillOffset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public int FreeSize
        {
            get { return _buffer.Length - _offset; }
        }

        /// <summary>
        /// Returns null while the header or the payload is still incomplete, leaving the buffer
        /// untouched.
        /// </summary>
        public byte[] ExtractChunk()
        {
            if (IsChunkReceived())
            {
                int length = GetInt32(_buffer);
                byte[] result = new byte[length];
                System.Array.Copy(_buffer, 4, result, 0, length);

                AdjustRecieveBuffer();

                return result;
            }
            else
                return null;
        }

        private void AdjustRecieveBuffer()
        {
            int length = GetInt32(_buffer);
            // With _offset 20 and length 5, the 11 bytes after the frame move from index 9 to
            // index 0 and _offset becomes 11.
            int leftBytes = _offset - 4 - length;

            System.Array.Copy(_buffer, length + 4, _buffer, 0, leftBytes);
            _offset = leftBytes;
        }

        private bool IsChunkReceived()
        {
            if (_offset < 4) // size
                return false;

            int length = GetInt32(_buffer);

            // With _offset 7 and length 5, only 3 payload bytes are present, so the frame is not
            // complete yet.
            if (_offset - 4 < length)
                return false;

            return true;
        }

        /// <summary>
        /// Reads the first four bytes of the buffer as a big-endian Int32.
        /// </summary>
        private int GetInt32(byte[] data)
        {
            if (BitConverter.IsLittleEndian)
            {
                System.Array.Copy(data, _int32, 4);
                Array.Reverse(_int32);
                return BitConverter.ToInt32(_int32, 0);
            }
            else
                return BitConverter.ToInt32(_buffer, 0);
        }

        public override string ToString()
        {
            var strb = new System.Text.StringBuilder();
            for (int i = 0; i < _offset; i++)
            {
                strb.AppendFormat("{0} ", _buffer[i]);
            }
            return strb.ToString();
        }
    }
}
