/*
 * Runs one TCP client connection on SocketAsyncEventArgs. Connect starts an asynchronous connect,
 * and its completion raises Connected and starts the receive loop. Each outgoing payload is
 * AES-encrypted when a password is set, then length-framed by ChunkBuffer. Each received block is
 * appended to the shared ChunkBuffer, and every whole frame is decrypted and raised through
 * DataReceived before the next receive is posted. Disconnect closes the socket, drops the cipher
 * and resets the byte counters, so SetCryptPassword must be called again for an encrypted next
 * connection.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

using DradaRex.Core;

using DradaRex.Net.Tcp.Localization;

namespace DradaRex.Net.Tcp
{
    internal class TcpConnector
    {
        Socket _socket;
        /// <summary>
        /// Reused by every Connect call on this instance.
        /// </summary>
        SocketAsyncEventArgs _socketConnectEventArgs;
        /// <summary>
        /// Reused for the whole receive loop and bound once to the ChunkBuffer array.
        /// </summary>
        SocketAsyncEventArgs _socketReceiveEventArgs;

        /// <summary>
        /// Shared by receive completions and locked while frames are extracted.
        /// </summary>
        ChunkBuffer _chunkRecieveBuffer;
        string _serverName;
        object _userToken;

        long _totalBytesSent;
        long _totalBytesRecieved;

        /// <summary>
        /// Constant salt built once from a fixed string, so a given password always derives the
        /// same key and IV.
        /// </summary>
        byte[] _salt;
        AesManaged _aes;
        ICryptoTransform _encryptor;
        ICryptoTransform _decryptor;

        public TcpConnector()
        {
            _socketConnectEventArgs = new SocketAsyncEventArgs();
            _socketReceiveEventArgs = new SocketAsyncEventArgs();
            _chunkRecieveBuffer = new ChunkBuffer();

            // Binds the receive args to the ChunkBuffer's own array; later SetBuffer(offset,
            // count) calls only move the window within that same array.
            _socketReceiveEventArgs.SetBuffer(_chunkRecieveBuffer.RecieveBuffer, 0, _chunkRecieveBuffer.FreeSize);

            _socketConnectEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(SocketConnect_Completed);
            _socketReceiveEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(SocketReceive_Completed);

            string[] saltArray = new string[] { "00000000", "0000", "0000", "0000", "000000000000" };
            _salt = Encoding.UTF8.GetBytes("{" + string.Join("-", saltArray) + "}");
        }

        public event EventHandler<DataReceivedEventArgs> DataReceived;
        public event EventHandler<ResultEventArgs> Connected;
        public event EventHandler<ResultEventArgs> Failed;
        public event EventHandler<EventArgs> Disconnected;

        public string ServerName
        {
            get { return _serverName; }
        }

        public object UserToken
        {
            get { return _userToken; }
        }

        public bool IsConnected
        {
            get { return _socket != null && _socket.Connected; }
        }

        public long TotalBytesSent
        {
            get { return _totalBytesSent; }
        }

        public long TotalBytesRecieved
        {
            get { return _totalBytesRecieved; }
        }

        /// <summary>
        /// Null turns encryption off. Otherwise one PBKDF2 stream yields 32 key bytes and then the
        /// next 16 bytes as the IV, so the IV is fixed per password and reused for every frame.
        /// </summary>
        public void SetCryptPassword(string password)
        {
            if (password == null)
            {
                _aes = null;
                _encryptor = null;
                _decryptor = null;
                return;
            }

            Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(password, _salt);
            _aes = new AesManaged();
            _aes.BlockSize = 128;
            _aes.KeySize = 256;
            _aes.Key = rfc.GetBytes(_aes.KeySize / 8);
            _aes.IV = rfc.GetBytes(_aes.BlockSize / 8);

            _encryptor = _aes.CreateEncryptor();
            _decryptor = _aes.CreateDecryptor();
        }

        /// <summary>
        /// Opens an IPv4-only socket, and DnsEndPoint resolves the host name during the connect. A
        /// false return from ConnectAsync means it finished synchronously and Completed will not
        /// fire, so the handler is called directly; send and receive follow the same pattern.
        /// </summary>
        public void Connect(string server, int port, object userToken)
        {
            _serverName = server;
            _userToken = userToken;
            _socket = new Socket(
                AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp);

            _socketConnectEventArgs.RemoteEndPoint = new DnsEndPoint(server, port);

            try
            {
                if (!_socket.ConnectAsync(_socketConnectEventArgs))
                    SocketConnect_Completed(_socket, _socketConnectEventArgs);
            }
            catch (Exception ex)
            {
                // A synchronous throw is reported through Connected with a failure result, not
                // through Failed.
                _socket.Close();
                _socket = null;
                _serverName = null;

                OnConnected(new ResultEventArgs(ex));
            }
        }

        /// <summary>
        /// Disconnected is raised only when a socket existed, but the cipher and counters are
        /// cleared in every case.
        /// </summary>
        public void Disconnect()
        {
            if (_socket != null)
            {
                _socket.Close();
                _socket = null;
                _serverName = null;
                _userToken = null;

                OnDisconnected();
            }

            if (_aes != null)
            {
                _aes.Clear();
                _aes = null;
                _encryptor = null;
                _decryptor = null;
            }

            _totalBytesSent = 0;
            _totalBytesRecieved = 0;
        }


        /// <summary>
        /// Does nothing when not connected. Each send gets fresh SocketAsyncEventArgs, which
        /// SocketSend_Completed disposes, so several sends can be outstanding at once.
        /// </summary>
        public void SendData(byte[] data)
        {
            if (IsConnected)
            {
                byte[] chunk = ChunkBuffer.CreateChunk(Encrypt(data));
                SocketAsyncEventArgs eventArgs = new SocketAsyncEventArgs();

                eventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(SocketSend_Completed);
                eventArgs.SetBuffer(chunk, 0, chunk.Length);

                try
                {
                    if (!_socket.SendAsync(eventArgs))
                        SocketSend_Completed(_socket, eventArgs);
                }
                catch (Exception ex)
                {
                    // No completion will follow a throw, so the handler is detached here.
                    eventArgs.Completed -= new EventHandler<SocketAsyncEventArgs>(SocketSend_Completed);
                    OnFailed(new ResultEventArgs(ex));
                }
            }
        }

        /// <summary>
        /// Closing the CryptoStream writes the final padded block, and ToArray still works on the
        /// closed MemoryStream. With the default PKCS7 padding, 20 bytes encrypt to 32 and 16 bytes
        /// encrypt to 32.
        /// </summary>
        private byte[] Encrypt(byte[] data)
        {
            if (_aes == null)
                return data;

            using (MemoryStream ms = new MemoryStream())
            {
                CryptoStream cs = new CryptoStream(ms, _encryptor, CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.Flush();
                cs.Close();

                return ms.ToArray();
            }
        }

        /// <summary>
        /// A wrong key or corrupt frame makes the padding check throw CryptographicException on
        /// Close, which SocketSend_Completed's counterpart, SocketReceive_Completed, reports as
        /// wrong data.
        /// </summary>
        private byte[] Decrypt(byte[] data)
        {
            if (_aes == null)
                return data;

            using (MemoryStream ms = new MemoryStream())
            {
                CryptoStream cs = new CryptoStream(ms, _decryptor, CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.Flush();
                cs.Close();

                return ms.ToArray();
            }
        }

        private void OnConnected(ResultEventArgs e)
        {
            if (Connected != null)
                Connected(this, e);
        }

        private void OnFailed(ResultEventArgs e)
        {
            if (Failed != null)
                Failed(this, e);
        }

        private void OnDisconnected()
        {
            if (Disconnected != null)
                Disconnected(this, EventArgs.Empty);
        }


        /// <summary>
        /// OperationAborted ends silently, and AccessDenied gets a localized message. Other errors
        /// prefer ConnectByNameError, which carries name-resolution failures, and otherwise build a
        /// SocketException from the code.
        /// </summary>
        private void SocketConnect_Completed(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success)
            {
                if (_socket != null)
                {
                    _socket.Close();
                    _socket = null;
                }

                _serverName = null;

                if (e.SocketError == SocketError.OperationAborted)
                    return;

                if (e.SocketError == SocketError.AccessDenied)
                    OnConnected(new ResultEventArgs(new Exception(Strings.MSG_ServiceUnreachable)));
                else
                    OnConnected(new ResultEventArgs(e.ConnectByNameError ?? new SocketException((int)e.SocketError)));
            }
            else
            {
                // Connected is raised before the first receive is posted, and the receive window
                // is reset to the whole buffer.
                OnConnected(new ResultEventArgs());

                try
                {
                    _chunkRecieveBuffer.FillOffset = 0;
                    _socketReceiveEventArgs.SetBuffer(_chunkRecieveBuffer.FillOffset, _chunkRecieveBuffer.FreeSize);
                    if (!_socket.ReceiveAsync(_socketReceiveEventArgs))
                        SocketReceive_Completed(_socket, _socketReceiveEventArgs);
                }
                catch (Exception)
                {
                    Disconnect();
                }
            }
        }

        private void SocketReceive_Completed(object sender, SocketAsyncEventArgs e)
        {
            // Reset, abort and timeout close the connection and raise Disconnected.
            if (e.SocketError == System.Net.Sockets.SocketError.ConnectionReset ||
                e.SocketError == System.Net.Sockets.SocketError.ConnectionAborted ||
                e.SocketError == System.Net.Sockets.SocketError.TimedOut)
            {
                Disconnect();
                return;
            }

            if (e.SocketError != System.Net.Sockets.SocketError.Success)
            {
                // These codes end the loop silently, with no event.
                if (e.SocketError == SocketError.Shutdown)
                    return;
                if (e.SocketError == SocketError.NotConnected)
                    return;
                if (e.SocketError == SocketError.OperationAborted)
                    return;

                OnFailed(new ResultEventArgs(new Exception("Data receive failed: " + e.SocketError.ToString())));
                return;
            }

            // Counts raw wire bytes, including frame headers and encryption padding.
            _totalBytesRecieved += e.BytesTransferred;

            // Socket connection was closed if no bytes are transferred !!!
            if (e.BytesTransferred == 0)
            {
                Disconnect();
                return;
            }

            // A negative length header makes new byte[length] in ExtractChunk throw
            // OverflowException, which is caught below.
            try
            {
                // Serializes extraction with any other completion that touches the same buffer.
                lock (_chunkRecieveBuffer)
                {
                    // This snapshot lets the loop notice that a DataReceived handler called
                    // Disconnect or Connect.
                    Socket socket = _socket;
                    _chunkRecieveBuffer.FillOffset += e.BytesTransferred;
                    byte[] bytes = _chunkRecieveBuffer.ExtractChunk();

                    while (bytes != null)
                    {
                        bytes = Decrypt(bytes);
                        if (DataReceived != null)
                            DataReceived(this, new DataReceivedEventArgs(bytes));
                        if (_socket != socket)
                            return; // a handler closed this connection, and maybe opened the next one
                        bytes = _chunkRecieveBuffer.ExtractChunk();
                    }

                    // The next receive writes after any leftover partial frame; with 11 leftover
                    // bytes the window is offset 11, count 1048565.
                    e.SetBuffer(_chunkRecieveBuffer.FillOffset, _chunkRecieveBuffer.FreeSize);
                    if (!_socket.ReceiveAsync(_socketReceiveEventArgs))
                        SocketReceive_Completed(_socket, _socketReceiveEventArgs);
                }
            }
            catch (CryptographicException)
            {
                OnFailed(new ResultEventArgs(new Exception(Strings.MSG_WrongDataReceived)));
                Disconnect();
            }
            catch (OverflowException)
            {
                OnFailed(new ResultEventArgs(new Exception(Strings.MSG_WrongDataReceived)));
                Disconnect();
            }
            catch (Exception)
            {
                Disconnect();
            }
        }

        /// <summary>
        /// The handler is detached first, and every path disposes the args. OperationAborted takes
        /// the success path and only adds BytesTransferred to the total.
        /// </summary>
        private void SocketSend_Completed(object sender, SocketAsyncEventArgs e)
        {
            e.Completed -= new EventHandler<SocketAsyncEventArgs>(SocketSend_Completed);

            if (e.SocketError == SocketError.ConnectionReset || e.SocketError == SocketError.ConnectionAborted)
            {
                Disconnect();
                e.Dispose();
                return;
            }

            // A send whose socket was closed meanwhile (by Disconnect) is no failure of the current connection.
            if (e.SocketError != SocketError.Success && e.SocketError != SocketError.OperationAborted)
            {
                // Problem should be reported using OnFailed handler
                OnFailed(new ResultEventArgs(new Exception("Data send failed: " + e.SocketError.ToString())));
                e.Dispose();
                return;
            }

            _totalBytesSent += e.BytesTransferred;
            e.Dispose();
        }
    }
}
