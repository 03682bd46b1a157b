/*
 * Two tests of the terminal's robot and chart code. The first compiles a small robot from source
 * into a temporary folder and reads its description with TradeRobotLoader in one AppDomain. It
 * then runs the robot with TradeRobotHost in a second domain and checks its settings and the
 * failure on a type that is not a robot. The second test pushes ticks into the TradeManager
 * singleton and checks that ChartBars mirrors a chart's bars, clears them when the period changes,
 * and stops following once the chart is disposed.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DradaRex.Core;
using DradaRex.Net.Tcp;
using DradaRex.Terminal;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.TradeRobots;
using DradaRex.TradeRobots.Api;
using Microsoft.CSharp;
using Xunit;

namespace DradaRex.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, which matters because the chart test
    /// drives the process-wide TradeManager.Instance.
    /// </summary>
    [Collection("TradeManager")]
    public class TradeRobotTests
    {
        /// <summary>
        /// Helper has no TradeRobot base or attribute, so it is used later as a type the host must
        /// refuse. TwiceStarts has only a getter.
        /// </summary>
        const string RobotSource = @"
using System.ComponentModel;
using DradaRex.TradeRobots.Api;
namespace Robots
{
    public class Helper { }
    [TradeRobot(Name = ""Counter"")]
    public class CounterRobot : TradeRobot
    {
        [Description(""Starts so far"")]
        public int Starts { get; set; }
        public double LastBid { get; set; }
        public int TwiceStarts { get { return Starts * 2; } }
        public override void Start(double Bid, double Ask) { Starts++; LastBid = Bid; }
    }
}";

        [Fact]
        public void LoaderFindsARobotInItsFolderAndTheHostRunsIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Counter.dll");
            // System.dll supplies DescriptionAttribute and the second reference supplies
            // TradeRobot. The compiled assembly is written to the given file.
            var parameters = new CompilerParameters(new[] { "System.dll", typeof(TradeRobot).Assembly.Location }, file);
            // An empty error list means the dll exists for the loader to read.
            Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(parameters, RobotSource).Errors);

            // As the controller does: the folder is read in one domain, the robot runs in another;
            // both start where the terminal is, as they do beside the terminal's program.
            string terminal = typeof(TradeRobotLoader).Assembly.FullName;
            // Both domains use the terminal assembly's folder as their base, so the terminal and
            // API assemblies resolve in each.
            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(TradeRobotLoader).Assembly.Location) };
            AppDomain scan = AppDomain.CreateDomain("Temp", null, setup), run = AppDomain.CreateDomain(Guid.NewGuid().ToString(), null, setup);
            try
            {
                var loader = (TradeRobotLoader)scan.CreateInstanceAndUnwrap(terminal, typeof(TradeRobotLoader).FullName);
                TradeRobotDescription description = loader.GetTradeRobotDescription(file);
                // One array comparison checks all four description fields at once.
                Assert.Equal(new object[] { "Counter", "Robots.CounterRobot", file, false },
                    new object[] { description.Name, description.TypeName, description.FileName, description.IsIndicator });

                var host = (TradeRobotHost)run.CreateInstanceAndUnwrap(terminal, typeof(TradeRobotHost).FullName);
                host.CreateTradeRobot(description);
                // Starts is set to 10 before Init, so the two starts below bring it to 12, and
                // LastBid ends at the second bid, 1.3.
                host.SetTradeRobotProperty("Starts", 10);
                host.TradeRobotInit();
                host.TradeRobotStart(1.25, 1.2502);
                host.TradeRobotStart(1.3, 1.3002);

                // The get-only TwiceStarts is no setting.
                TradeRobotProperty[] properties = host.GetTradeRobotProperties();
                // Starts is listed under its Description text; LastBid has none and keeps its
                // name.
                Assert.Equal(new[] { "Starts so far", "LastBid" }, properties.Select(p => p.DisplayName));
                Assert.Equal(new object[] { 12, 1.3 }, properties.Select(p => p.Value));
                Assert.False(host.IsIndicator);

                description.TypeName = "Robots.Helper";
                // Pointing the description at Helper must make creation fail with
                // TradeRobotLoadException.
                Assert.Throws<TradeRobotLoadException>(() => host.CreateTradeRobot(description));
            }
            finally
            {
                // Unloading both domains releases the compiled dll so the folder can be deleted.
                AppDomain.Unload(scan);
                AppDomain.Unload(run);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ChartBarsFollowTheBarsTheTicksMake()
        {
            // The ticks bypass the network and go straight to Client_Tick with a null sender.
            TradeManager.Create(new TcpTradeClient());
            TradeManager manager = TradeManager.Instance;
            DateTime start = new DateTime(2024, 1, 2, 10, 0, 0);
            // The ask is always the bid plus 0.0002, and the time is the given number of seconds
            // after 10:00.
            Action<int, decimal> tick = (seconds, bid) =>
                manager.Client_Tick(null, new TickEventArgs("EURUSD", bid, bid + 0.0002m, start.AddSeconds(seconds)));

            var chart = new ChartViewModel { Symbol = "EURUSD", Period = HistoryPeriod.M5 };
            tick(60, 1.1m);
            tick(90, 1.05m);
            var bars = new ChartBars(chart);
            int cleared = 0;
            var added = new List<int>();
            bars.BarsCleared += (s, e) => cleared++;
            bars.BarsAdded += (s, e) => added.Add(e.Bars.Length);

            // The bar that was forming when the bars were taken goes on following its ticks; a
            // tick on its end still belongs to it, a tick seconds past the end opens the next bar.
            tick(120, 1.2m);
            tick(300, 1.1m);
            tick(330, 1.0m);
            tick(400, 1.3m);
            // A tick for another symbol, even later, leaves the EURUSD bars unchanged.
            manager.Client_Tick(null, new TickEventArgs("GBPUSD", 2m, 2m, start.AddSeconds(900)));

            Assert.Equal(0, cleared);
            // Only the bar opened at 330 s raises BarsAdded, carrying one bar. Ticks into the
            // existing bar raise nothing.
            Assert.Equal(new[] { 1 }, added);
            IBarInfo[] mirrored = bars.Bars;
            // Bars are stamped with their end and listed newest first. The 10:05 bar holds ticks
            // 60–300, and the 10:10 bar holds 330 and 400.
            Assert.Equal(new[] { start.AddMinutes(10), start.AddMinutes(5) }, mirrored.Select(b => b.Time));
            Assert.Equal(new[] { 1.1, 1.2, 1.05, 1.1 }, new[] { mirrored[1].Open, mirrored[1].High, mirrored[1].Low, mirrored[1].Close });
            Assert.Equal(new[] { 1.0, 1.3, 1.0, 1.3 }, new[] { mirrored[0].Open, mirrored[0].High, mirrored[0].Low, mirrored[0].Close });

            // Another period takes the bars away; the ticks then build them anew. An H4 bar ends
            // on a multiple of four hours.
            chart.Period = HistoryPeriod.H4;
            Assert.Equal(1, cleared);
            Assert.Empty(bars.Bars);
            tick(420, 1.4m);
            // A tick at 10:07 falls in the H4 bar ending 12:00.
            Assert.Equal(start.AddHours(2), bars.Bars.Single().Time);

            // A weekly bar, stamped with its first day, takes the ticks of the days after it.
            chart.Period = HistoryPeriod.W1;
            tick(420, 1.4m);
            tick(86400 * 3, 1.6m);
            tick(86400 * 7, 1.5m);
            // The day-3 tick joins the bar stamped start.Date and raises its High to 1.6; the
            // day-7 tick opens the next bar.
            Assert.Equal(new[] { start.Date.AddDays(7), start.Date }, bars.Bars.Select(b => b.Time));
            Assert.Equal(1.6, bars.Bars[1].High);

            chart.Dispose();
            tick(86400 * 14, 1.5m);
            // After Dispose, the day-14 tick adds no bar.
            Assert.Equal(2, bars.Bars.Length);
            Assert.Equal(2, chart.Quotations.Count);
        }
    }
}
