/*
 * Helps the user point the terminal at the SharpDevelop executable used as the trade robot
 * developer. A hyperlink opens its download address, and Close returns false. Browse asks for a
 * folder and looks for SharpDevelop.exe first in that folder and then in its bin subfolder. A
 * match is stored in SharpDevelopFilePath and closes the dialog with true. If neither file exists,
 * an error is shown and the window stays open for another try.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using DradaRex.Terminal.Localization;
using System.IO;
using System.Diagnostics;
using static DradaRex.Terminal.Localization.Strings;
using WinForms = System.Windows.Forms;

namespace DradaRex.Terminal.Windows
{
    /// <summary>
    /// Interaction logic for TradeRobotsDeveloperNotFoundWindow.xaml
    /// </summary>
    public partial class TradeRobotsDeveloperNotFoundWindow : Window
    {
        public TradeRobotsDeveloperNotFoundWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filled only by a successful Browse, so it is unset whenever the dialog result is not
        /// true.
        /// </summary>
        public string SharpDevelopFilePath { get; private set; }

        private void downloadlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Any exception from starting the process is swallowed, which leaves e.Handled
                // false.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
                e.Handled = true;
            }
            catch
            {
            }
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            using (var dialog = new WinForms.FolderBrowserDialog())
            {
                dialog.Description = "Please choose the folder where the Trade Robot Developer is installed.";
                // The folder picker starts in the 32-bit Program Files folder.
                dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                dialog.ShowNewFolderButton = false;

                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    var path = Path.Combine(dialog.SelectedPath, @"SharpDevelop.exe");
                    var binPath = Path.Combine(dialog.SelectedPath, @"bin\SharpDevelop.exe");

                    // The folder root is tested before bin, so if both copies exist the root one
                    // is chosen.
                    if (File.Exists(path))
                    {
                        SharpDevelopFilePath = path;
                        DialogResult = true;
                        return;
                    }
                    else if(File.Exists(binPath))
                    {
                        SharpDevelopFilePath = binPath;
                        DialogResult = true;
                        return;
                    }
                    else
                    {
                        // Shown only when the user confirmed a folder containing neither file.
                        // Cancelling the picker simply returns.
                        App.ShowMessageBoxError(this, "The Trade Robot Developer application not found.");
                    }
                }
            }
        }
    }
}
