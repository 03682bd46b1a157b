using System.Collections.Generic;

namespace DradaRex.Terminal.Model.Settings
{
    /// <summary>
    /// The game, investment and expiry period last used to open a binary position, by symbol.
    /// </summary>
    public class BinaryPositionWindowSettings
    {
        private readonly Dictionary<string, BinaryPositionSettings> _lastPositionSettings = new Dictionary<string, BinaryPositionSettings>();

        /// <summary>
        /// Returns null when no position has been opened on the symbol yet.
        /// </summary>
        public BinaryPositionSettings GetLastPositionSettings(string symbol)
        {
            BinaryPositionSettings settings;
            _lastPositionSettings.TryGetValue(symbol, out settings);
            return settings;
        }

        public void SetLastPositionSettings(string symbol, BinaryGameType gameType, decimal investment, long periodSeconds)
        {
            _lastPositionSettings[symbol] = new BinaryPositionSettings(gameType, investment, periodSeconds);
        }
    }

    public class BinaryPositionSettings
    {
        public BinaryPositionSettings(BinaryGameType gameType, decimal investment, long periodSeconds)
        {
            GameType = gameType;
            Investment = investment;
            PeriodSeconds = periodSeconds;
        }

        public BinaryGameType GameType { get; private set; }
        public decimal Investment { get; private set; }
        public long PeriodSeconds { get; private set; }
    }
}
