/*
 * Callback signatures for results arriving from the core client. Response handlers receive the
 * result together with core ErrorEventArgs. Order handlers receive the position or pending order,
 * the dealer request id and a failure reason string.
 */
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal
{
    internal delegate void SuccessOrFailHandler(DradaRex.Core.ErrorEventArgs e);

    internal delegate void ResponseBinaryInstrumentHandler(DradaRex.Core.BinaryInstrumentInfo instrument, DradaRex.Core.ErrorEventArgs e);

    internal delegate void ResponseBinaryOpenPositionHandler(DradaRex.Terminal.Model.BinaryPosition position, DradaRex.Core.ErrorEventArgs e);

    internal delegate void ResponseBinaryClosedPositionsHandler(DradaRex.Terminal.Model.BinaryPosition[] positions, DradaRex.Core.ErrorEventArgs e);

    internal delegate void ResponseMatLogHandler(DradaRex.Core.MatLogItem[] logItems, DradaRex.Core.ErrorEventArgs e);

    internal delegate void ResponseBinaryExpirationInfoHandler(DradaRex.Core.BinaryExpirationInfo[] expirations, DradaRex.Core.ErrorEventArgs e);

    /// <summary>
    /// Open, update and close share this shape: position info, the dealer request id, and a failure
    /// reason.
    /// </summary>
    internal delegate void OpenOrderHandler(DradaRex.Core.PositionInfo positionInfo, long dealerRequestId, string failReason);

    internal delegate void PendingOrderHandler(DradaRex.Core.PendingOrderInfo pendingOrderInfo, long dealerRequestId, string failReason);

    internal delegate void UpdatePositionHandler(DradaRex.Core.PositionInfo positionInfo, long dealerRequestId, string failReason);

    internal delegate void CloseOrderHandler(DradaRex.Core.PositionInfo positionInfo, long dealerRequestId, string failReason);

    /// <summary>
    /// Receives only the quotation array, with no error argument.
    /// </summary>
    internal delegate void QuotationHistoryHandler(DradaRex.Core.QuotationInfo[] quotations);

    /// <summary>
    /// Answers a dealer's proposal of new prices for an order request: true accepts them.
    /// </summary>
    internal delegate bool DealerProposalHandler(DradaRex.Core.DealerProposalEventArgs proposal);

    /// <summary>
    /// Receives a single untyped state object.
    /// </summary>
    internal delegate void TriggerCallback(object state);
}

namespace DradaRex.Terminal.Controllers
{
    /// <summary>
    /// Takes the raw response arguments from the core client.
    /// </summary>
    internal delegate void ResponseHandler(DradaRex.Core.ResponseEventArgs e);

    /// <summary>
    /// Reports a checked news feed together with its failure reason text.
    /// </summary>
    internal delegate void ValidateNewsFeedHandler(NewsFeed newsFeed, string failReason);
}
