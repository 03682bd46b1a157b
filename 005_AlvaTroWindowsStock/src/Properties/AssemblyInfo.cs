using System.Windows;

// Default styles of the templated controls (LegendItem, PeriodSelector, DataSetSelector) are in
// this assembly's Themes/generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
