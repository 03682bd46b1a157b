// Stand-in for the Extended WPF Toolkit package (not served by any registry here): the colour picker
// of the terminal's options window and robot-property editor. A drop-down of the named colours with
// a swatch each; a colour set from code that has no name is added to the list as #AARRGGBB.
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Xceed.Wpf.Toolkit
{
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(nameof(SelectedColor), typeof(Color), typeof(ColorPicker),
            new PropertyMetadata(Colors.Black, (d, e) => ((ColorPicker)d).ShowColor()));

        public ColorPicker()
        {
            foreach (var property in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
                Items.Add(ColorItem((Color)property.GetValue(null), property.Name));
            ShowColor();
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var item = SelectedItem as ComboBoxItem;
            if (item != null)
                SelectedColor = (Color)item.Tag;
        }

        void ShowColor()
        {
            var item = Items.Cast<ComboBoxItem>().FirstOrDefault(i => (Color)i.Tag == SelectedColor);
            if (item == null)
                Items.Add(item = ColorItem(SelectedColor, SelectedColor.ToString()));
            SelectedItem = item;
        }

        static ComboBoxItem ColorItem(Color color, string name)
        {
            var swatch = new Rectangle { Width = 24, Height = 12, Margin = new Thickness(0, 0, 4, 0), Fill = new SolidColorBrush(color), Stroke = Brushes.Gray };
            return new ComboBoxItem { Tag = color, Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { swatch, new TextBlock { Text = name } } } };
        }
    }
}
