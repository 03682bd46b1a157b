// Stand-in for the trading server, which is not part of this project: it listens on loopback and
// answers the terminal's protocol (4-byte big-endian frames of protobuf Request/Response, AES from
// START_ENCRYPTION on) from one State read from TradeServerData.txt beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using com.solralio.tradeplatform.commons.protobufs;
using DradaRex.Net.Tcp;

namespace TradeServer
{
    public static class Program
    {
        /// <summary>
        /// Usage: TradeServer.exe [port], 4522 by default; runs until the process is ended.
        /// </summary>
        public static void Main(string[] args)
        {
            var server = new Server();
            Console.WriteLine("Trade server stand-in listening on 127.0.0.1:{0}", server.Start(args.Length > 0 ? int.Parse(args[0]) : 4522));
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// Start(port) listens on 127.0.0.1 (port 0 takes a free one) and returns the port; Dispose stops.
    /// </summary>
    public class Server : IDisposable
    {
        public const int TickMilliseconds = 500;

        readonly State _state;
        readonly List<Session> _sessions = new List<Session>();
        TcpListener _listener;
        Timer _timer;

        public Server() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TradeServerData.txt"))
        {
        }

        public Server(string dataFile)
        {
            _state = new State(File.ReadAllLines(dataFile), Push);
        }

        public int Port { get; private set; }

        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
            _timer = new Timer(_ => { lock (_state) _state.Tick(); }, null, TickMilliseconds, TickMilliseconds);
            return Port;
        }

        public void Dispose()
        {
            _timer?.Dispose();
            _listener?.Stop();
            lock (_sessions)
                _sessions.ForEach(s => s.Close());
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var session = new Session(_listener.AcceptSocket(), _state);
                    lock (_sessions)
                        _sessions.Add(session);
                    new Thread(() => { session.Run(); lock (_sessions) _sessions.Remove(session); }) { IsBackground = true }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Sends a push (request_id 0) to every logged-in session, or only to those of one account.
        /// </summary>
        void Push(Account account, Response response)
        {
            Session[] sessions;
            lock (_sessions)
                sessions = _sessions.ToArray();
            foreach (var session in sessions)
                if (session.Account != null && (account == null || session.Account == account))
                    session.Send(response);
        }
    }

    class Session
    {
        // The same salt and derivation as TcpConnector.SetCryptPassword on the client.
        static readonly byte[] Salt = Encoding.UTF8.GetBytes(Guid.Empty.ToString("B"));

        readonly Socket _socket;
        readonly State _state;
        readonly object _sendLock = new object();
        AesManaged _aes;

        public Session(Socket socket, State state)
        {
            _socket = socket;
            _socket.SendTimeout = 10000;
            _state = state;
        }

        public Account Account { get; set; }

        public void Run()
        {
            var buffer = new ChunkBuffer();
            try
            {
                int received;
                while ((received = _socket.Receive(buffer.RecieveBuffer, buffer.FillOffset, buffer.FreeSize, SocketFlags.None)) > 0)
                {
                    buffer.FillOffset += received;
                    for (var frame = buffer.ExtractChunk(); frame != null; frame = buffer.ExtractChunk())
                        Process(ProtoBufSerializer.FromByteArray<Request>(Crypt(frame, false)));
                }
            }
            catch (Exception e) when (!(e is SocketException || e is ObjectDisposedException))
            {
                Console.WriteLine("Session dropped: " + e.Message);
            }
            catch (Exception)
            {
            }
            Close();
        }

        public void Close()
        {
            _socket.Close();
        }

        public void Send(Response response)
        {
            var data = ProtoBufSerializer.ToByteArray(response);
            lock (_sendLock)
            {
                try
                {
                    _socket.Send(ChunkBuffer.CreateChunk(Crypt(data, true)));
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>
        /// The answer carries the request's id and type. START_ENCRYPTION is answered in clear, and
        /// every later frame, both ways, is encrypted with the key it hands out.
        /// </summary>
        void Process(Request request)
        {
            var response = new Response { request_id = request.request_id, response_type = request.request_type };
            if (request.request_type == RequestResponseType.START_ENCRYPTION)
            {
                var key = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                response.response_start_encryption = new ResponseStartEncryption
                {
                    type = ResponseStartEncryption.StartEncryptionResponseType.OK,
                    encryption_parameters = new EncryptionParameters { server_key = key },
                };
                lock (_sendLock)
                {
                    Send(response);
                    SetCryptPassword(key);
                }
                return;
            }

            Response push;
            try
            {
                lock (_state)
                    push = _state.Handle(this, request, response);
            }
            catch (Exception e)
            {
                response = new Response { request_id = request.request_id, response_type = request.request_type };
                response.response_error = new Response.ResponseError { error_id = 1, error_description = e.Message };
                push = null;
            }
            Send(response);
            if (push != null)
                Send(push);
        }

        void SetCryptPassword(string password)
        {
            var rfc = new Rfc2898DeriveBytes(password, Salt);
            var aes = new AesManaged { BlockSize = 128, KeySize = 256 };
            aes.Key = rfc.GetBytes(aes.KeySize / 8);
            aes.IV = rfc.GetBytes(aes.BlockSize / 8);
            _aes = aes;
        }

        /// <summary>
        /// Each frame is encrypted on its own (CBC, PKCS7, the same IV each time), as the client does.
        /// </summary>
        byte[] Crypt(byte[] data, bool encrypt)
        {
            if (_aes == null)
                return data;
            using (var transform = encrypt ? _aes.CreateEncryptor() : _aes.CreateDecryptor())
                return transform.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
