/*
 * A one-way WPF converter that turns an operations-log entry into text. By default it gives the
 * localized name of the entry's kind. With the parameter "Details" it gives a space-joined summary
 * instead. The switch picks the case by the entry's runtime type. The two Describe overloads build
 * the summary: the first takes the symbol, command and volume from a position, while its caller
 * picks which price to show.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DradaRex.Core;
using DradaRex.Terminal.Localization;

namespace DradaRex.Terminal.Converters
{
    /// <summary>
    /// Names the kind of an operations-log entry, or with the parameter "Details" tells what it was
    /// about: the symbol, command, volume and price of its position or order, the deposit's amount
    /// and comment, or the log entry.
    /// </summary>
    public class OperationInfoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an exact match with the string "Details" selects the summary. Null or any other
            // parameter gives the kind's name.
            bool details = "Details".Equals(parameter);
            // Type patterns are tried in order. An entry that matches none of them, or a null
            // value, falls through to the null at the end.
            switch (value)
            {
                case OperationDepositInfo deposit:
                    return details ? deposit.Deposit + " " + deposit.Comment : Strings.HIS_Deposit;
                case OperationOpenOrderInfo open:
                    return details ? Describe(open.PositionInfo, open.PositionInfo.OpenPrice) : Strings.HIS_PositionOpened;
                case OperationUpdateOrderInfo update:
                    return details ? Describe(update.PositionInfo, update.PositionInfo.OpenPrice) : Strings.HIS_PositionModified;
                case OperationCloseOrderInfo close:
                    // A closed position shows its close price, while opened and modified positions
                    // show their open price.
                    return details ? Describe(close.PositionInfo, close.ClosePrice) : Strings.HIS_CloseOrder;
                case OperationPendingOrderInfo pending:
                    PendingOrderInfo order = pending.PendingOrderInfo;
                    return details ? Describe(order.Symbol, order.Command, order.Volume, order.OpenPrice) : Strings.HIS_PendingOrder;
                case OperationOpenBinaryPositionInfo openBinary:
                    BinaryPositionInfo opened = openBinary.PositionInfo;
                    return details ? Describe(opened.Symbol, opened.Command, opened.Volume, opened.OpenPrice) : Strings.HIS_BinaryPositionOpened;
                case OperationCloseBinaryPositionInfo closeBinary:
                    BinaryPositionInfo closed = closeBinary.PositionInfo;
                    return details ? Describe(closed.Symbol, closed.Command, closed.Volume, closed.ClosePrice) : Strings.HIS_BinaryPositionClosed;
                case OperationBinaryOptionInfo binary:
                    return details ? binary.LogEntry : Strings.HIS_BinaryOption;
                case OperationClientLogEntryInfo entry:
                    return details ? entry.LogEntry : Strings.HIS_OrderOperation;
            }
            // An unknown entry type shows as nothing in the bound view.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Log entries are only displayed here, so converting back is not supported.
            throw new NotSupportedException();
        }

        private static string Describe(PositionInfo position, decimal price)
        {
            return Describe(position.Symbol, position.Command, position.Volume, price);
        }

        private static string Describe(string symbol, TradeCommand command, decimal volume, decimal price)
        {
            // Volume and price are formatted by their default ToString in the current culture, not
            // by the symbol's PriceFormat. For example, "EURUSD", volume 1.5 and price 1.10250
            // give "EURUSD", the command's description, "1.5" and "1.10250", joined by spaces.
            return string.Join(" ", symbol, CustomEnumTypeConverter<TradeCommand>.GetDescription(command), volume, price);
        }
    }
}
