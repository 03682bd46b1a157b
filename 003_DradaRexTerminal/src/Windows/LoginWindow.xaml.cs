/*
 * Runs the login dialog. It loads saved logins from the configuration under "logins", falling back
 * to the brand's server list, and fills the login and server combo boxes, pre-selecting the first
 * entry. Clicking Login disables the inputs and calls TradeManager.Connect. The result arrives
 * later through the ConnectionStateChanged event, which either re-enables the form with an error
 * or saves the logins and closes the dialog with true. The handler is attached in the constructor
 * and detached in OnClosed. A demo mode swaps the form's labels and only checks that a password
 * was entered.
 */
namespace DradaRex.Terminal.Windows
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DradaRex.Core;
    using DradaRex.Terminal.Controllers;
    using DradaRex.Terminal.Localization;
    using DradaRex.Terminal.Model;
    using DradaRex.Terminal.Model.Serialization;

    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Set by the Create Demo button and cleared by Cancel. It changes what the Login button
        /// and Cancel button do.
        /// </summary>
        private bool _createDemoAccountMode;
        private List<String> _servers = new List<String>();
        /// <summary>
        /// The first entry is treated as the most recent login. The constructor pre-fills from it,
        /// and SaveLogins moves the used login to the front.
        /// </summary>
        private List<LoginData> _logins = new List<LoginData>();

        public LoginWindow()
        {
            InitializeComponent();

            this.InitializeLogins();

            // The singleton keeps this handler until OnClosed removes it, so events stop reaching
            // the window once it is closed.
            TradeManager.Instance.ConnectionStateChanged += TradeManager_ConnectionStateChanged;

            foreach (var s in _logins.Select(l => l.Server).Distinct())
            {
                this.comboboxServer.Items.Add(s);
            }

            foreach (var s in _logins.Select(l => l.Login).Distinct().Where(l => !String.IsNullOrEmpty(l)))
            {
                this.comboboxLogin.Items.Add(s);
            }

            // _logins is never empty here, because InitializeLogins adds at least one entry. Split
            // always returns at least one element.
            this.comboboxLogin.Text = _logins[0].Login;
            this.passboxPassword.Password = _logins[0].Password;
            this.comboboxServer.Text = _logins[0].Server;
        }

        private void InitializeLogins()
        {
            var strLogins = ConfigurationController.Instance.GetValue("logins");
            if (strLogins != null)
            {
                using (StringReader reader = new StringReader(strLogins))
                {
                    XmlLoginDataSerializer serializer = new XmlLoginDataSerializer();
                    _logins.AddRange(serializer.Deserialize(reader));
                }
            }
            // A saved list may be empty; the brand's servers are offered then as well.
            if (_logins.Count == 0)
            {
                // ServersList is '|'-separated. For example, "a|b" gives two entries that have a
                // server but no login or password.
                string[] defaultServers = BrandingController.CurrentBrand.ServersList.Split('|');
                foreach (string defaultServer in defaultServers)
                {
                    _logins.Add(new LoginData { Server = defaultServer });
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // This is the counterpart of the subscription made in the constructor.
            TradeManager.Instance.ConnectionStateChanged -= TradeManager_ConnectionStateChanged;
        }

        private void LoginWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.comboboxLogin.Focus();
        }

        private void comboboxLogin_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The first saved entry whose login matches the typed text supplies the password and
            // server. Typing a login that is not saved leaves both fields unchanged.
            var login = _logins.FirstOrDefault(l => l.Login == this.comboboxLogin.Text);
            if (login != null)
            {
                this.passboxPassword.Password = login.Password;
                this.comboboxServer.Text = login.Server;
            }
        }

        private void buttonLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Wait;

                // In demo mode the click only warns when the password is blank, and then returns
                // without connecting.
                if (_createDemoAccountMode)
                {
                    if (String.IsNullOrWhiteSpace(this.passboxPassword.Password))
                    {
                        this.Cursor = Cursors.Arrow;
                        App.ShowMessageBoxError(this, Strings.LOGIN_EnterPassword);
                    }
                    return;
                }

                // The inputs stay disabled while the connection is pending. They are re-enabled
                // only on a Failed event or if Connect throws.
                this.EnableControls(false);
                TradeManager.Instance.Connect(this.comboboxServer.Text, comboboxLogin.Text, passboxPassword.Password);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Arrow;
                App.ShowMessageBoxError(this, ex.Message);
                this.EnableControls(true);
            }
        }

        private void buttonCreateDemo_Click(object sender, RoutedEventArgs e)
        {
            _createDemoAccountMode = true;

            this.comboboxLogin.Text = "A new login number will be created";
            this.comboboxLogin.IsEnabled = false;
            this.comboboxServer.IsEnabled = false;
            this.buttonLogin.Content = Strings.GEN_Create;
            this.checkboxCreateMatDemoAccount.Visibility = Visibility.Visible;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            if (_createDemoAccountMode)
            {
                _createDemoAccountMode = false;

                this.comboboxLogin.Text = String.Empty;
                this.comboboxLogin.IsEnabled = true;
                this.comboboxServer.IsEnabled = true;
                this.buttonLogin.Content = Strings.GEN_Login;
                this.checkboxCreateMatDemoAccount.Visibility = Visibility.Hidden;

                return;
            }

            this.DialogResult = false;
        }

        private void TradeManager_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            this.Cursor = Cursors.Arrow;

            if (e.State == ConnectionState.Failed)
            {
                // The failed attempt is torn down before the form is re-enabled, so the next click
                // starts a fresh Connect.
                TradeManager.Instance.Disconnect();
                App.ShowMessageBoxError(this, e.Error.Message);
                this.EnableControls(true);
            }
            if (e.State == ConnectionState.Connected)
            {
                // Logins are saved only after a successful connection. Setting DialogResult then
                // closes the dialog.
                this.SaveLogins();
                this.DialogResult = true;
            }
        }

        private void EnableControls(Boolean enable)
        {
            this.comboboxLogin.IsEnabled = enable;
            this.passboxPassword.IsEnabled = enable;
            this.comboboxServer.IsEnabled = enable;
            this.checkboxSaveAccountInfo.IsEnabled = enable;
            this.buttonCancel.IsEnabled = enable;
            this.buttonLogin.IsEnabled = enable;
        }

        private void SaveLogins()
        {
            // When saving is checked, the entry for this login and server is replaced by a new one
            // holding the current password. That entry is placed first, and the whole list is
            // rewritten to the configuration.
            if (this.checkboxSaveAccountInfo.IsChecked == true)
            {
                var login = _logins.FirstOrDefault(l => l.Login == this.comboboxLogin.Text && l.Server == this.comboboxServer.Text);
                if (login != null)
                    _logins.Remove(login);
                login = new LoginData();
                login.Login = this.comboboxLogin.Text;
                login.Password = this.passboxPassword.Password;
                login.Server = this.comboboxServer.Text;
                _logins.Insert(0, login);

                StringBuilder builder = new StringBuilder();
                XmlLoginDataSerializer serializer = new XmlLoginDataSerializer();
                using (StringWriter writer = new StringWriter(builder))
                {
                    serializer.Serialize(writer, _logins);
                }

                ConfigurationController.Instance.SetValue("logins", builder.ToString());
            }
            else
            {
                // Without saving, a stored entry is used only if login, server and password all
                // match. If it is not already first, it is moved to the front and the list is
                // rewritten, so the next start pre-fills it. Otherwise nothing is written.
                var login = _logins.FirstOrDefault(l => l.Login == this.comboboxLogin.Text && l.Server == this.comboboxServer.Text && l.Password == this.passboxPassword.Password);
                if (login != null && _logins.IndexOf(login) != 0)
                {
                    _logins.Remove(login);
                    _logins.Insert(0, login);

                    StringBuilder builder = new StringBuilder();
                    XmlLoginDataSerializer serializer = new XmlLoginDataSerializer();
                    using (StringWriter writer = new StringWriter(builder))
                    {
                        serializer.Serialize(writer, _logins);
                    }

                    ConfigurationController.Instance.SetValue("logins", builder.ToString());
                }
            }
        }
    }
}
