/*
 * Holds a trading instrument's symbol, description, pricing, stop-level, spread, execution and
 * trade-mode settings, copied from constructor arguments into read-only properties. Only the three
 * volume values are adjusted on the way in, by the same rules BinaryInstrumentInfo uses.
 */
namespace DradaRex.Core
{
    /// <summary>
    /// Represents a trading instrument information.
    /// </summary>
    public class InstrumentInfo
    {
        private string _symbol;
        private string _description;
        private bool _longOnly;
        /// <summary>
        /// Kept as a long, matching BinaryInstrumentInfo.Precision.
        /// </summary>
        private long _precision;
        private decimal _tickSize;
        private decimal _tickValue;
        private decimal _minVolume;
        private decimal _maxVolume;
        private decimal _stepVolume;
        /// <summary>
        /// Plain count stored without checks, like SpreadDifference.
        /// </summary>
        private long _limitStopLevel;
        private long _spreadDifference;
        private ExecutionType _executionType;
        private InstrumentTradeMode _tradeMode;

        public string Symbol { get { return _symbol; } }

        public string Description { get { return _description; } }

        public bool LongOnly { get { return _longOnly; } }

        public long Precision { get { return _precision; } }

        public decimal TickSize { get { return _tickSize; } }

        public decimal TickValue { get { return _tickValue; } }

        public long LimitStopLevel { get { return _limitStopLevel; } }

        public long SpreadDifference { get { return _spreadDifference; } }

        public decimal MinVolume { get { return _minVolume; } }

        public decimal MaxVolume { get { return _maxVolume; } }

        public decimal StepVolume { get { return _stepVolume; } }

        public ExecutionType ExecutionType { get { return _executionType; } }

        public InstrumentTradeMode TradeMode { get { return _tradeMode; } }

        public InstrumentInfo(
            string symbol,
            string description,
            bool longOnly,
            long precision,
            decimal tickSize,
            decimal tickValue,
            decimal minVolume,
            decimal maxVolume,
            decimal stepVolume,
            long limitStopLevel,
            long spreadDifference,
            ExecutionType executionType,
            InstrumentTradeMode tradeMode
            )
        {
            // Everything except the volume trio is stored without validation.
            _symbol = symbol;
            _description = description;
            _longOnly = longOnly;
            _precision = precision;
            _tickSize = tickSize;
            _tickValue = tickValue;
            _limitStopLevel = limitStopLevel;
            _spreadDifference = spreadDifference;
            _executionType = executionType;
            _tradeMode = tradeMode;

            // All-zero volume input is treated as unset. For example, (0, 0, 0) becomes min 0.01,
            // max 1000, step 0.01.
            if (minVolume == decimal.Zero && maxVolume == decimal.Zero && stepVolume == decimal.Zero)
            {
                _minVolume = 0.01M;
                _maxVolume = 1000M;
                _stepVolume = 0.01M;
            }
            else
            {
                _minVolume = minVolume;
                _maxVolume = maxVolume;
                // A negative step becomes 0.01. A zero step passes through unchanged, and so does
                // a maximum below the minimum.
                _stepVolume = (stepVolume >= decimal.Zero) ? stepVolume : 0.01M;
            }


            // Applied after either branch, so (0, 200, 0.1) ends with min 0.01, max 200, step 0.1.
            if (_minVolume == decimal.Zero)
                _minVolume = 0.01M;
        }
    }
}
