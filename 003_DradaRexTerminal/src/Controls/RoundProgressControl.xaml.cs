/*
 * Draws a countdown ring. Setting TotalSeconds or CurrentSeconds calls RefreshData, which sets the
 * arc's start angle from the remaining share of the total and writes that remaining time into the
 * text block as mm:ss, hh:mm:ss or dd:hh:mm:ss.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DradaRex.Terminal.Controls
{
    /// <summary>
    /// Interaction logic for RoundProgressControl.xaml
    /// </summary>
    public partial class RoundProgressControl : UserControl
    {
        /// <summary>
        /// These defaults reach the arc and the text only once a setter runs.
        /// </summary>
        private double _totalSeconds = 60;
        private double _currentSeconds = 15;

        public RoundProgressControl()
        {
            InitializeComponent();
        }

        public double TotalSeconds
        {
            get { return _totalSeconds; }
            set { 
                // Zero and negative totals are ignored, which keeps the division in RefreshData
                // from dividing by zero.
                if (value > 0.0)
                {
                    _totalSeconds = value;
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Values above TotalSeconds are clamped to it when read, so a later TotalSeconds applies;
        /// negative values are accepted as they are.
        /// </summary>
        public double CurrentSeconds
        {
            get { return Math.Min(_currentSeconds, _totalSeconds); }
            set {
                _currentSeconds = value;
                RefreshData(); 
            }
        }

        private void RefreshData()
        {
            // With 60 total and 15 current, 45 s remain and the angle is 45 / 60 * 360 = 270; a
            // negative current pushes the angle past 360.
            this.fillArc.StartAngle = ((_totalSeconds - CurrentSeconds) / _totalSeconds) * 360.0;

            TimeSpan time = TimeSpan.FromSeconds(_totalSeconds - CurrentSeconds);
            // Fractions of a second are dropped; 3725 s shows as 01:02:05, and 45 s as 00:45.
            if (time.Days > 0)
            {
                this.timeTextBlock.Text = String.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", time.Days, time.Hours, time.Minutes, time.Seconds);
            }
            else if (time.Hours > 0)
            {
                this.timeTextBlock.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
            }
            else
            {
                this.timeTextBlock.Text = String.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
            }


        }

        public string Text
        {
            // Text written here lasts only until the next RefreshData.
            get { return this.timeTextBlock.Text; }
            set 
            { 
                this.timeTextBlock.Text = value; 
            }
        }

        public Brush TextForeground
        {
            get { return this.timeTextBlock.Foreground; }
            set
            {
                this.timeTextBlock.Foreground = value;
            }
        }
    }
}
