// Stand-in for the Extended WPF Toolkit package (not served by any registry here): the date-and-time
// picker of the terminal's order window and consolidated log. A date picker with a time box
// (HH:mm:ss) beside it.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Value is the picked date plus the typed time of day, or null while no date is picked.
    /// ValueChanged is raised for every change, from the user or from code.
    /// </summary>
    public class DateTimePicker : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(DateTime?), typeof(DateTimePicker),
            new PropertyMetadata(null, OnValueChanged));
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(nameof(ValueChanged), RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>), typeof(DateTimePicker));

        const string TimeFormat = "HH:mm:ss";
        readonly DatePicker date = new DatePicker();
        readonly TextBox time = new TextBox { Width = 60, VerticalContentAlignment = VerticalAlignment.Center };
        bool showing;

        public DateTimePicker()
        {
            DockPanel.SetDock(time, Dock.Right);
            Content = new DockPanel { Children = { time, date } };
            date.SelectedDateChanged += (s, e) => Commit();
            time.LostKeyboardFocus += (s, e) => Commit();
            time.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter)
                    Commit();
            };
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (DateTimePicker)d;
            picker.ShowValue();
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        void Commit()
        {
            if (showing || (date.SelectedDate == Value?.Date && time.Text == (Value?.ToString(TimeFormat, CultureInfo.InvariantCulture) ?? "")))
                return;
            TimeSpan timeOfDay = TimeSpan.Zero;
            if (date.SelectedDate == null)
                Value = null;
            else if (string.IsNullOrWhiteSpace(time.Text) || (TimeSpan.TryParse(time.Text, CultureInfo.InvariantCulture, out timeOfDay) && timeOfDay >= TimeSpan.Zero && timeOfDay.Days == 0))
                Value = date.SelectedDate.Value.Date + timeOfDay;
            ShowValue();
        }

        void ShowValue()
        {
            showing = true;
            date.SelectedDate = Value?.Date;
            time.Text = Value?.ToString(TimeFormat, CultureInfo.InvariantCulture) ?? "";
            showing = false;
        }
    }
}
