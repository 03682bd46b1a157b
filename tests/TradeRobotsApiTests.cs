using DradaRex.TradeRobots.Api;
using Xunit;

namespace DradaRex.Tests
{
    public class TradeRobotsApiTests
    {
        // Index 0 is the newest value.
        static readonly double[] Series = { 10, 4, 3, 2, 1 };

        [Fact]
        public void MovingAveragesOverTheNewestWindow()
        {
            Assert.Equal(17.0 / 3, TechnicalAnalysis.iMAOnArray(Series, 3, 0, MovingAverageMode.SMA, 0), 10);
            // Seeded with (3+2+1)/3 = 2, then alpha 0.5: 3, then 6.5.
            Assert.Equal(6.5, TechnicalAnalysis.iMAOnArray(Series, 3, 0, MovingAverageMode.EMA, 0), 10);
            // Seeded with 2, then (2*2+4)/3 = 8/3, then (16/3+10)/3 = 46/9.
            Assert.Equal(46.0 / 9, TechnicalAnalysis.iMAOnArray(Series, 3, 0, MovingAverageMode.SMMA, 0), 10);
            Assert.Equal(41.0 / 6, TechnicalAnalysis.iMAOnArray(Series, 3, 0, MovingAverageMode.LWMA, 0), 10);
            // The MA shift moves the window one value older.
            Assert.Equal(3.0, TechnicalAnalysis.iMAOnArray(Series, 3, 1, MovingAverageMode.SMA, 0), 10);
            Assert.True(double.IsNaN(TechnicalAnalysis.iMAOnArray(Series, 5, 0, MovingAverageMode.SMA, 0)));
        }

        [Fact]
        public void DeviationRsiAndExtremes()
        {
            // Window 4, 3, 2 around 3: sqrt(2/3).
            Assert.Equal(System.Math.Sqrt(2.0 / 3), TechnicalAnalysis.iStdDevOnArray(Series, 3, 0, MovingAverageMode.SMA, 1), 10);
            // Gains only, no losses: the code returns 0.
            Assert.Equal(0, TechnicalAnalysis.iRSIOnArray(Series, 2, 0));
            Assert.Equal(0, TechnicalAnalysis.iHighestOnArray(Series, 3, 0));
            Assert.Equal(4, TechnicalAnalysis.iLowestOnArray(Series, 10, 2));
        }
    }
}
