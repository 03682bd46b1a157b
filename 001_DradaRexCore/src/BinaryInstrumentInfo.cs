/*
 * Holds a binary option instrument's symbol, precision, volume limits and allowed commands. The
 * constructor normalizes the volume limits; everything else is stored as given.
 */
namespace DradaRex.Core
{
    /// <summary>
    /// Represents a binary option instrument information.
    /// </summary>
    public class BinaryInstrumentInfo
    {
        private string _symbol;
        private long _precision;
        private decimal _minVolume;
        private decimal _maxVolume;
        private decimal _stepVolume;
        private TradeCommand[] _enabledCommands;

        public string Symbol { get { return _symbol; } }

        public long Precision { get { return _precision; } }

        public decimal MinVolume { get { return _minVolume; } }

        public decimal MaxVolume { get { return _maxVolume; } }

        public decimal StepVolume { get { return _stepVolume; } }

        public TradeCommand[] EnabledCommands { get { return _enabledCommands; } }

        public BinaryInstrumentInfo(
            string symbol,
            long precision,
            decimal minVolume,
            decimal maxVolume,
            decimal stepVolume,
            TradeCommand[] enabledCommands
            )
        {
            _symbol = symbol;
            _precision = precision;
            // The array is stored by reference, and EnabledCommands hands out that same array.
            _enabledCommands = enabledCommands;

            // All three volumes at zero is read as "not set" and replaced with a 0.01 minimum, a
            // 1000 maximum and a 0.01 step.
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
                // Only a negative step falls back to 0.01. A step of zero is kept.
                _stepVolume = (stepVolume >= decimal.Zero) ? stepVolume : 0.01M;
            }


            // Runs after both branches, so input of min 0, max 500, step 0.1 still ends with a
            // 0.01 minimum.
            if (_minVolume == decimal.Zero)
                _minVolume = 0.01M;
        }
    }
}
