// Stand-in for the Extended WPF Toolkit package (not served by any registry here): the numeric
// up-downs that the terminal's order, deposit and robot-property editors use. A text box with two
// spin buttons; arrow keys and the mouse wheel spin too.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A nullable number kept between Minimum and Maximum. ValueChanged is raised for every change,
    /// from the user or from code. Typed text is taken on Enter, on losing focus and before a spin;
    /// text that does not parse is put back, and empty text clears the value.
    /// </summary>
    public abstract class UpDownBase<T> : UserControl where T : struct, IComparable<T>, IFormattable
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(T?), typeof(UpDownBase<T>),
            new PropertyMetadata(null, OnValueChanged, Coerce));
        /// <summary>
        /// In this stub Minimum and Maximum default to null, which sets no limit, and Coerce clamps
        /// only against a limit that is set. The toolkit's numeric up-downs instead default these
        /// to the type's smallest and largest values.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = RegisterLimit(nameof(Minimum));
        public static readonly DependencyProperty MaximumProperty = RegisterLimit(nameof(Maximum));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(nameof(Increment), typeof(T?), typeof(UpDownBase<T>),
            new PropertyMetadata(Convert.ChangeType(1, typeof(T))));
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(nameof(FormatString), typeof(string), typeof(UpDownBase<T>),
            new PropertyMetadata(null, (d, e) => ((UpDownBase<T>)d).ShowValue()));
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(nameof(ValueChanged), RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));

        readonly TextBox text = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };

        protected UpDownBase()
        {
            var grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto } },
                RowDefinitions = { new RowDefinition(), new RowDefinition() },
                Children = { text, SpinButton("\u25B2", 1, 0), SpinButton("\u25BC", -1, 1) }
            };
            Grid.SetRowSpan(text, 2);
            Content = grid;
            text.LostKeyboardFocus += (s, e) => Commit();
            text.PreviewKeyDown += Text_PreviewKeyDown;
            text.PreviewMouseWheel += (s, e) =>
            {
                if (text.IsKeyboardFocused)
                {
                    Spin(Math.Sign(e.Delta));
                    e.Handled = true;
                }
            };
        }

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public T? Minimum
        {
            get { return (T?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public T? Maximum
        {
            get { return (T?)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public T? Increment
        {
            get { return (T?)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>Returns value plus direction (1 or -1) times step.</summary>
        protected abstract T Add(T value, T step, int direction);

        protected abstract bool TryParse(string text, out T value);

        static DependencyProperty RegisterLimit(string name)
        {
            return DependencyProperty.Register(name, typeof(T?), typeof(UpDownBase<T>),
                new PropertyMetadata(null, (d, e) => d.CoerceValue(ValueProperty)));
        }

        static object Coerce(DependencyObject d, object baseValue)
        {
            var upDown = (UpDownBase<T>)d;
            var value = (T?)baseValue;
            if (value.HasValue && upDown.Minimum.HasValue && value.Value.CompareTo(upDown.Minimum.Value) < 0)
                return upDown.Minimum.Value;
            if (value.HasValue && upDown.Maximum.HasValue && value.Value.CompareTo(upDown.Maximum.Value) > 0)
                return upDown.Maximum.Value;
            return baseValue;
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (UpDownBase<T>)d;
            upDown.ShowValue();
            upDown.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        RepeatButton SpinButton(string glyph, int direction, int row)
        {
            var button = new RepeatButton { Content = glyph, FontSize = 7, Width = 16, Padding = new Thickness(0), Focusable = false };
            Grid.SetColumn(button, 1);
            Grid.SetRow(button, row);
            button.Click += (s, e) => Spin(direction);
            return button;
        }

        void Text_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                Commit();
            else if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Spin(e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
            }
        }

        void Spin(int direction)
        {
            Commit();
            Value = Add(Value ?? default(T), Increment ?? default(T), direction);
        }

        string Format(T? value)
        {
            return value.HasValue ? value.Value.ToString(FormatString, CultureInfo.CurrentCulture) : "";
        }

        void Commit()
        {
            if (text.Text == Format(Value))
                return;
            T value;
            if (string.IsNullOrWhiteSpace(text.Text))
                Value = null;
            else if (TryParse(text.Text.Trim(), out value))
                Value = value;
            ShowValue();
        }

        void ShowValue()
        {
            text.Text = Format(Value);
        }
    }

    public class DecimalUpDown : UpDownBase<decimal>
    {
        protected override decimal Add(decimal value, decimal step, int direction)
        {
            return value + direction * step;
        }

        protected override bool TryParse(string text, out decimal value)
        {
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
        }
    }

    public class IntegerUpDown : UpDownBase<int>
    {
        protected override int Add(int value, int step, int direction)
        {
            return value + direction * step;
        }

        protected override bool TryParse(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
        }
    }

    public class DoubleUpDown : UpDownBase<double>
    {
        protected override double Add(double value, double step, int direction)
        {
            return value + direction * step;
        }

        protected override bool TryParse(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
        }
    }
}
