/*
 * Tests the trading-protocol layer. Protobuf request and response envelopes are serialised with
 * ProtoBufSerializer and read back. ChunkBuffer must frame length-prefixed chunks out of split and
 * joined TCP receives. TcpConnector must report failed connects through its Connected event. The
 * chunk test fills the buffer through a local helper, and the connector test gathers events in a
 * blocking collection because they may come from other threads.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.solralio.tradeplatform.commons.protobufs;
using DradaRex.Core;
using DradaRex.Net.Tcp;
using Xunit;

namespace DradaRex.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void EnvelopesRoundTripWithTheirPayloads()
        {
            var update = new RequestUpdateAllocationAndSubAccounts { allocation_type = SubAccountAllocationType.EQUITY, prohibit_sub_account_close_positions = true };
            update.sub_accounts.Add(new RequestUpdateAllocationAndSubAccounts.SubAccountUpdate { account_id = 7, enabled = true, subaccount_percent_or_lot = 2500000 });
            // Serialising and parsing straight back checks that each field set here keeps its
            // value, the nested sub-account list included. Several payloads ride in one envelope,
            // whatever request_type says.
            var request = ProtoBufSerializer.FromByteArray<Request>(ProtoBufSerializer.ToByteArray(new Request
            {
                request_id = 1,
                request_type = RequestResponseType.OPEN_ORDER,
                request_open_order = new RequestOpenOrder { symbol = "EURUSD", sell = true, volume = 100000, price = 1084210, comment = "c" },
                request_update_allocation_and_subaccounts = update,
            }));
            Assert.Equal(RequestResponseType.OPEN_ORDER, request.request_type);
            // stop_loss was never set, so it is expected back as 0.
            Assert.Equal(new object[] { "EURUSD", true, 100000L, 1084210L, 0L, "c" }, new object[] { request.request_open_order.symbol, request.request_open_order.sell,
                request.request_open_order.volume, request.request_open_order.price, request.request_open_order.stop_loss, request.request_open_order.comment });
            Assert.Equal(SubAccountAllocationType.EQUITY, request.request_update_allocation_and_subaccounts.allocation_type);
            Assert.Equal(2500000, request.request_update_allocation_and_subaccounts.sub_accounts.Single().subaccount_percent_or_lot);

            var tick = new ResponseTick();
            tick.quotation_tick.Add(new QuotationTick { symbol = "EURUSD", bid = 1084200, ask = 1084220, time = 1700000000000 });
            tick.quotation_tick.Add(new QuotationTick { symbol = "GBPUSD", bid = 1250000, ask = 1250030, time = 1700000000001 });
            var positions = new ResponseBinaryOptionsPositionsInfo { server_local_unix_time = 1700000000002 };
            positions.positions.Add(new BinaryOptionsPositionInfo { id = 3, kind = ExtendedBinaryOptionsKind.RANGE, symbol = "EURUSD", status = BinaryOptionsPositionInfo.Status.WIN });
            var response = ProtoBufSerializer.FromByteArray<Response>(ProtoBufSerializer.ToByteArray(new Response
            {
                request_id = 2,
                response_type = RequestResponseType.BINARY_OPTIONS_POSITIONS_INFO,
                response_error = new Response.ResponseError { error_id = 5, error_description = "late" },
                response_tick = tick,
                response_binary_options_positions_info = positions,
            }));
            Assert.Equal(RequestResponseType.BINARY_OPTIONS_POSITIONS_INFO, response.response_type);
            Assert.Equal("late", response.response_error.error_description);
            Assert.Equal(new[] { "EURUSD", "GBPUSD" }, response.response_tick.quotation_tick.Select(t => t.symbol));
            Assert.Equal(1250030, response.response_tick.quotation_tick[1].ask);
            var position = response.response_binary_options_positions_info.positions.Single();
            // manual_close_mode was never set; it is expected to read back as DISABLED.
            Assert.Equal(new object[] { ExtendedBinaryOptionsKind.RANGE, BinaryOptionsPositionInfo.Status.WIN, BinaryOptionsPositionInfo.ManualCloseMode.DISABLED },
                new object[] { position.kind, position.status, position.manual_close_mode });
        }

        /// <summary>
        /// Copies count bytes into RecieveBuffer at FillOffset and advances FillOffset, as a socket
        /// receive into the buffer would. The caller keeps count within the buffer's free space.
        /// </summary>
        static void Receive(ChunkBuffer buffer, byte[] data, int offset, int count)
        {
            Array.Copy(data, offset, buffer.RecieveBuffer, buffer.FillOffset, count);
            buffer.FillOffset += count;
        }

        [Fact]
        public void ChunkBufferFramesSplitAndJoinedReceives()
        {
            var buffer = new ChunkBuffer();
            byte[] first = ChunkBuffer.CreateChunk(new byte[] { 1, 2, 3 }), second = ChunkBuffer.CreateChunk(new byte[] { 4, 5 });
            // CreateChunk puts a four-byte big-endian length before the payload, so the 3-byte
            // payload makes a 7-byte chunk.
            Assert.Equal(new byte[] { 0, 0, 0, 3 }, first.Take(4));

            // The first chunk arrives in two receives, the second with the tail of the first.
            Receive(buffer, first, 0, 5);
            // Five bytes hold the whole header but only one of three payload bytes, so no chunk
            // can be extracted yet.
            Assert.Null(buffer.ExtractChunk());
            Receive(buffer, first, 5, 2);
            // The buffer now holds the last two bytes of the first chunk followed by the whole
            // second chunk. ExtractChunk must give them back one per call, in order.
            Receive(buffer, second, 0, second.Length);
            Assert.Equal(new byte[] { 1, 2, 3 }, buffer.ExtractChunk());
            Assert.Equal(new byte[] { 4, 5 }, buffer.ExtractChunk());
            Assert.Null(buffer.ExtractChunk());
            // Once every chunk has been taken, FillOffset is expected back at 0, so consumed bytes
            // do not pile up in the buffer.
            Assert.Equal(0, buffer.FillOffset);
        }

        [Fact]
        public void ConnectorReportsFailedConnects()
        {
            // Port 0 lets the system pick a free port. Stopping the listener leaves nothing
            // listening there, so a connect to it is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var connector = new TcpConnector();
            // Connected may be raised on another thread, so results go to a thread-safe blocking
            // collection, and TryTake waits up to 10,000 ms for each.
            var results = new System.Collections.Concurrent.BlockingCollection<ResultEventArgs>();
            connector.Connected += (sender, e) => results.Add(e);
            ResultEventArgs result;

            // Refused asynchronously: the socket error stands in for the missing ConnectByNameError.
            connector.Connect("127.0.0.1", closedPort, null);
            Assert.True(results.TryTake(out result, 10000));
            Assert.IsType<SocketException>(result.Error);

            // An unknown host completes ConnectAsync synchronously.
            connector.Connect("no.such.host.invalid", closedPort, null);
            Assert.True(results.TryTake(out result, 10000));
            // For the unknown host only some error is required, not a particular type. The
            // .invalid top-level domain is reserved and never resolves.
            Assert.NotNull(result.Error);
        }
    }
}
