using System.ComponentModel;
using System.Windows.Input;

namespace DradaRex.Terminal
{
    /// <summary>
    /// Routed command with a check state, set by its CanExecute handler, that menu items can
    /// bind to.
    /// </summary>
    public class RoutedCheckableCommand : RoutedUICommand, INotifyPropertyChanged
    {
        private bool _isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                    return;

                _isChecked = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsChecked"));
            }
        }
    }
}
