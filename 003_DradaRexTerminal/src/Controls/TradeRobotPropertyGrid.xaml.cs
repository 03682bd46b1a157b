/*
 * Builds a two-column form from an array of trade-robot properties: a label and an editor per
 * property, separated by thin gray rows. Setting TradeRobotProperties rebuilds the grid. Reading
 * it first copies editor values back into the same property objects, so reading the property is
 * how edits are collected. The editor control is chosen by exact PropertyType, and the dictionary
 * from property to editor links the two steps; read-only rows have no entry and are never written
 * back.
 */
using DradaRex.Terminal.TradeRobots;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Xceed.Wpf.Toolkit;

namespace DradaRex.Terminal.Controls
{
    /// <summary>
    /// Interaction logic for TradeRobotPropertyGrid.xaml
    /// </summary>
    public partial class TradeRobotPropertyGrid : UserControl
    {        
        TradeRobotProperty[] _tradeRobotProperties;
        /// <summary>
        /// Keyed by the property objects themselves; a property listed twice in the array makes Add
        /// throw an ArgumentException during CreateControls.
        /// </summary>
        Dictionary<TradeRobotProperty, Control> _propertyEditor;

        public TradeRobotPropertyGrid()
        {
            InitializeComponent();
            _propertyEditor = new Dictionary<TradeRobotProperty, Control>();
        }

        public TradeRobotProperty[] TradeRobotProperties
        {
            // The getter has a side effect: each read overwrites the property values with what the
            // editors currently hold.
            get 
            {
                UpdateProperties();
                return _tradeRobotProperties; 
            }
            set
            {
                // Null is accepted and leaves an empty grid.
                _tradeRobotProperties = value;
                CreateControls();
            }            
        }

        void CreateControls()
        {
            _propertyEditor.Clear();
            // Clearing Children also removes the XAML-declared gridSplitter, which is why it is
            // added back below before any rows.
            gridControl.Children.Clear();
            gridControl.RowDefinitions.Clear();
            if (_tradeRobotProperties == null)
                return;
                       
            // Column definitions are left as declared in XAML; labels default to column 0 and
            // editors go to column 2.
            gridControl.Children.Add(gridSplitter);            
            foreach (TradeRobotProperty property in _tradeRobotProperties)
            {
                // Each property takes two rows, a 27-pixel content row and a 1-pixel separator, so
                // the third property uses rows 4 and 5.
                gridControl.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(27)});
                int rowIndex = gridControl.RowDefinitions.Count - 1;
                TextBlock propertyText = new TextBlock();
                propertyText.Text = property.DisplayName;
                propertyText.VerticalAlignment = VerticalAlignment.Center;                
                propertyText.Margin = new Thickness(1, 0, 0, 0);
                propertyText.SetValue(Grid.RowProperty, rowIndex);
                gridControl.Children.Add(propertyText);
                // Types are compared exactly, so any type not listed here, nullable ones included,
                // falls to a read-only text box.
                if (property.PropertyType == typeof(Int32))
                {
                    CreateInt32Editor(rowIndex, property);
                }
                else if (property.PropertyType == typeof(Boolean))
                {
                    CreateBooleanEditor(rowIndex, property);
                }
                else if (property.PropertyType == typeof(Double))
                {
                    CreateDoubleEditor(rowIndex, property);
                }
                else if (property.PropertyType == typeof(String))
                {
                    CreateStringEditor(rowIndex, property);
                }
                else if (property.PropertyType == typeof(DradaRex.TradeRobots.Api.Color))
                {
                    CreateColorEditor(rowIndex, property);
                }
                else 
                {
                    CreateReadOnlyEditor(rowIndex, property);
                }

                // The separator spans three columns, so its line runs under every column of the
                // row.
                gridControl.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1) });
                Rectangle rect = new Rectangle();
                rect.Fill = Brushes.Gray;
                rect.Height = 1;
                rect.SetValue(Grid.RowProperty, rowIndex + 1);
                rect.SetValue(Grid.ColumnSpanProperty, 3);
                gridControl.Children.Add(rect);
            }

            // With two properties, four rows exist and the span is set to five; a Grid limits a
            // span to the rows it has.
            gridSplitter.SetValue(Grid.RowSpanProperty, gridControl.RowDefinitions.Count + 1);            
        }

        /// <summary>
        /// The five editor builders share a layout: row rowIndex, column 2, vertically centred, a
        /// right margin of 1 and a fixed height (22 for the color picker, none for the check box).
        /// Each one except the read-only builder registers its control in _propertyEditor.
        /// </summary>
        void CreateInt32Editor(int rowIndex, TradeRobotProperty property)
        {
            IntegerUpDown textBox = new IntegerUpDown();
            // The cast unboxes, so Value must hold a boxed Int32; a null or differently typed
            // value throws.
            textBox.Value = (Int32)property.Value;
            textBox.VerticalAlignment = VerticalAlignment.Center;
            textBox.VerticalContentAlignment = VerticalAlignment.Center;
            textBox.Height = 21;
            textBox.Margin = new Thickness(0, 0, 1, 0);
            textBox.SetValue(Grid.ColumnProperty, 2);
            textBox.SetValue(Grid.RowProperty, rowIndex);
            gridControl.Children.Add(textBox);
            _propertyEditor.Add(property, textBox);
        }

        void CreateBooleanEditor(int rowIndex, TradeRobotProperty property)
        {
            CheckBox checkBox = new CheckBox();
            // The same rule as the integer editor applies: Value must hold a boxed Boolean.
            checkBox.IsChecked = (Boolean)property.Value;          
            checkBox.VerticalAlignment = VerticalAlignment.Center;
            checkBox.HorizontalAlignment = HorizontalAlignment.Left;            
            checkBox.SetValue(Grid.ColumnProperty, 2);
            checkBox.SetValue(Grid.RowProperty, rowIndex);
            gridControl.Children.Add(checkBox);
            _propertyEditor.Add(property, checkBox);
        }

        void CreateDoubleEditor(int rowIndex, TradeRobotProperty property)
        {
            DoubleUpDown textBox = new DoubleUpDown();
            textBox.Value = (Double)property.Value;
            textBox.VerticalAlignment = VerticalAlignment.Center;
            textBox.VerticalContentAlignment = VerticalAlignment.Center;
            textBox.Height = 21;
            textBox.Margin = new Thickness(0, 0, 1, 0);
            textBox.SetValue(Grid.ColumnProperty, 2);
            textBox.SetValue(Grid.RowProperty, rowIndex);
            gridControl.Children.Add(textBox);
            _propertyEditor.Add(property, textBox);
        }

        void CreateStringEditor(int rowIndex, TradeRobotProperty property)
        {
            TextBox textBox = new TextBox();
            // A null string is accepted here, unlike the unboxing casts of the other editors.
            textBox.Text = (String)property.Value;
            textBox.VerticalAlignment = VerticalAlignment.Center;
            textBox.VerticalContentAlignment = VerticalAlignment.Center;
            textBox.Height = 21;
            textBox.Margin = new Thickness(0, 0, 1, 0);
            textBox.SetValue(Grid.ColumnProperty, 2);
            textBox.SetValue(Grid.RowProperty, rowIndex);
            gridControl.Children.Add(textBox);
            _propertyEditor.Add(property, textBox);
        }

        void CreateColorEditor(int rowIndex, TradeRobotProperty property)
        {
            DradaRex.TradeRobots.Api.Color tradeRobotColor = (DradaRex.TradeRobots.Api.Color)property.Value;

            ColorPicker colorEditor = new ColorPicker();
            // Channels are copied one by one into a WPF Color, and UpdateProperties reverses this
            // conversion.
            colorEditor.SelectedColor = Color.FromArgb(tradeRobotColor.A, tradeRobotColor.R, tradeRobotColor.G, tradeRobotColor.B);
            colorEditor.VerticalAlignment = VerticalAlignment.Center;
            colorEditor.Height = 22;
            colorEditor.Margin = new Thickness(0, 0, 1, 0);
            colorEditor.SetValue(Grid.ColumnProperty, 2);
            colorEditor.SetValue(Grid.RowProperty, rowIndex);
            gridControl.Children.Add(colorEditor);
            _propertyEditor.Add(property, colorEditor);
        }

        void CreateReadOnlyEditor(int rowIndex, TradeRobotProperty property)
        {
            TextBox textBox = new TextBox();
            // Shows only the text of Value, and a null Value throws here. No entry is added to
            // _propertyEditor, so the value is never written back.
            textBox.Text = property.Value.ToString();
            textBox.IsReadOnly = true;
            textBox.VerticalAlignment = VerticalAlignment.Center;
            textBox.VerticalContentAlignment = VerticalAlignment.Center;
            textBox.Height = 21;
            textBox.Margin = new Thickness(0, 0, 1, 0);
            textBox.SetValue(Grid.ColumnProperty, 2);
            textBox.SetValue(Grid.RowProperty, rowIndex);
            gridControl.Children.Add(textBox);
        }

        /// <summary>
        /// Copies editor values back into the property objects. An up-down box the user has
        /// cleared keeps the property's previous value, and IsChecked.Value throws if the check
        /// box is in the indeterminate state.
        /// </summary>
        void UpdateProperties()
        {
            if (_tradeRobotProperties == null)
                return;

            foreach (TradeRobotProperty property in _tradeRobotProperties)
            {
                // Properties without an editor, the read-only rows, are skipped.
                if (_propertyEditor.ContainsKey(property))
                {
                    Control editor = _propertyEditor[property];
                    if (property.PropertyType == typeof(Int32))
                    {
                        property.Value = ((IntegerUpDown)editor).Value ?? (Int32)property.Value;
                    }
                    else if (property.PropertyType == typeof(Boolean))
                    {
                        property.Value = ((CheckBox)editor).IsChecked.Value;
                    }
                    else if (property.PropertyType == typeof(Double))
                    {
                        property.Value = ((DoubleUpDown)editor).Value ?? (Double)property.Value;
                    }
                    else if (property.PropertyType == typeof(String))
                    {
                        // The text is taken as typed, with no trimming or validation.
                        property.Value = ((TextBox)editor).Text;
                    }
                    else if (property.PropertyType == typeof(DradaRex.TradeRobots.Api.Color))
                    {
                        // SelectedColor is read as a non-nullable Color and converted channel by
                        // channel into the robot API's color.
                        Color color = ((ColorPicker)editor).SelectedColor;
                        property.Value = DradaRex.TradeRobots.Api.Color.FromArgb(color.A, color.R, color.G, color.B);
                    }
                }
            }
        }
    }
}
