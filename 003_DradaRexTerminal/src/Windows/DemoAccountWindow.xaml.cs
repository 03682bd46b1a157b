/*
 * A WPF dialog that creates a demo trading account and then logs into it with the same
 * credentials. The server choices come from logins saved in configuration; if none are saved, they
 * come from the brand's server list, skipping entries that contain "live" or "real". Create checks
 * the fields, disables the inputs and asks TradeManager for the account. The DemoAccountCreated
 * handler then connects, and ConnectionStateChanged either shows the error and re-enables the
 * inputs or saves the login and closes with a true result. The constructor subscribes both
 * handlers and OnClosed removes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;
using DradaRex.Core;
using System.Text;
using DradaRex.Terminal.Model.Serialization;
using System.IO;
using System.Text.RegularExpressions;

namespace DradaRex.Terminal.Windows
{
	/// <summary>
	/// Interaction logic for DemoAccountWindow.xaml
	/// </summary>
	public partial class DemoAccountWindow : Window
	{
		/// <summary>
		/// Known logins, kept newest first by SaveLogins; the constructor reads servers from it and
		/// SaveLogins writes the whole list back.
		/// </summary>
		List<LoginData> _logins = new List<LoginData>();

		public DemoAccountWindow()
		{
			InitializeComponent();

			InitializeLogins();
			TradeManager.Instance.ConnectionStateChanged += TradeManager_ConnectionStateChanged;
			TradeManager.Instance.DemoAccountCreated += TradeManager_DemoAccountCreated;

			// Distinct keeps one combo entry per server, even when several saved logins share that
			// server.
			foreach (var server in _logins.Select((LoginData l) => { return l.Server; }).Distinct())
			{
				comboboxServer.Items.Add(server);
			}

			// Preselects the first login's server; with no entries the text is empty, and Create
			// then returns without doing anything.
			comboboxServer.Text = (_logins.Count > 0) ? _logins[0].Server : "";

			textblockState.Visibility = Visibility.Collapsed;
		}

		void InitializeLogins()
		{
			string logins = ConfigurationController.Instance.GetValue("logins");
			// A stored "logins" value takes precedence, so the brand server list is only used
			// before any login has been saved.
			if (logins != null)
			{
				using (StringReader sr = new StringReader(logins))
				{
					var serializer = new XmlLoginDataSerializer();
					_logins.AddRange(serializer.Deserialize(sr));
				}
			}
			else
			{
				// get servers for demo accounts - ignore server with "live" or "real"
				foreach (var server in BrandingController.CurrentBrand.ServersList.Split('|'))
					if (!server.ToLower().Contains("live") && !server.ToLower().Contains("real"))
						_logins.Add(new LoginData { Server = server });
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			TradeManager.Instance.ConnectionStateChanged -= TradeManager_ConnectionStateChanged;
			TradeManager.Instance.DemoAccountCreated -= TradeManager_DemoAccountCreated;
		}

		void TradeManager_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
		{
			// The wait cursor set by Create is cleared on every state notification, not only on
			// the final ones.
			Cursor = Cursors.Arrow;

			if (e.State == ConnectionState.Failed)
			{
				TradeManager.Instance.Disconnect();
				textblockState.Visibility = Visibility.Visible;
				textblockState.Text = e.Error.Message;

				EnableControls(true);
			}
			if (e.State == ConnectionState.Connected)
			{
				SaveLogins();

				// Setting DialogResult closes the dialog, so the login is saved before this line.
				DialogResult = true;
			}
		}

		void TradeManager_DemoAccountCreated(object sender, ResultEventArgs e)
		{
			if (e.Error == null)
			{
				// The controls have been disabled since Create, so these values match the ones
				// used to create the account.
				TradeManager.Instance.Connect(comboboxServer.Text, textboxLogin.Text, passboxPassword.Password);
			}
			else
			{
				textblockState.Visibility = Visibility.Visible;
				textblockState.Text = e.Error.Message;

				EnableControls(true);
				Cursor = Cursors.Arrow;
			}
		}

		private void buttonCreate_Click(object sender, RoutedEventArgs e)
		{
			// A blank server is rejected silently, while the other fields below show a message.
			if (string.IsNullOrWhiteSpace(comboboxServer.Text))
				return;

			if (string.IsNullOrWhiteSpace(textboxLogin.Text))
			{
				textblockState.Visibility = Visibility.Visible;
				textblockState.Text = Strings.LOGIN_EnterName;
				return;
			}
			if (string.IsNullOrWhiteSpace(passboxPassword.Password))
			{
				textblockState.Visibility = Visibility.Visible;
				textblockState.Text = Strings.LOGIN_EnterPassword;
				return;
			}
			if (string.IsNullOrWhiteSpace(textboxEmail.Text))
			{
				textblockState.Visibility = Visibility.Visible;
				textblockState.Text = Strings.LOGIN_EnterEmail;
				return;
			}
			if (!Regex.IsMatch(textboxEmail.Text, @"^[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,}$", RegexOptions.IgnoreCase))
			{
				textblockState.Visibility = Visibility.Visible;
				textblockState.Text = Strings.LOGIN_EnterValidEmail;
				return;
			}

			Cursor = Cursors.Wait;
			EnableControls(false);
			textblockState.Visibility = Visibility.Collapsed;

			// IsChecked is nullable, so only an explicit true selects the master demo. That case
			// uses the master and sub-account groups; otherwise the plain demo group is used with
			// an empty sub-account group.
			bool createMasterDemo = (checkboxCreateMatDemoAccount.IsChecked == true);

			string groupName = createMasterDemo ? BrandingController.CurrentBrand.CreateMasterDemoGroup : BrandingController.CurrentBrand.CreateDemoGroup;
			string subAccountGroupName = createMasterDemo ? BrandingController.CurrentBrand.CreateSubsDemoGroup : string.Empty;

			TradeManager.Instance.CreateDemoAccount(comboboxServer.Text, textboxLogin.Text, passboxPassword.Password, textboxEmail.Text, groupName, subAccountGroupName, createMasterDemo);
		}

		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void EnableControls(bool enable)
		{
			textboxLogin.IsEnabled = enable;
			passboxPassword.IsEnabled = enable;
			comboboxServer.IsEnabled = enable;
			textboxEmail.IsEnabled = enable;
			buttonCreate.IsEnabled = enable;
			buttonCancel.IsEnabled = enable;
		}

		void SaveLogins()
		{
			// remove existing login
			LoginData login = _logins.FirstOrDefault((LoginData l) =>
			{
				return (l.Login == textboxLogin.Text && l.Server == comboboxServer.Text);
			});
			if (login != null)
				_logins.Remove(login);

			// create new LoginData
			login = new LoginData();
			login.Login = textboxLogin.Text;
			login.Password = passboxPassword.Password;
			login.Server = comboboxServer.Text;

			// add to the beginning
			_logins.Insert(0, login);

			// serializez to string
			StringBuilder sb = new StringBuilder();
			var serializer = new XmlLoginDataSerializer();
			using (StringWriter writer = new StringWriter(sb))
			{
				serializer.Serialize(writer, _logins);
			}

			// save to the config file
			ConfigurationController.Instance.SetValue("logins", sb.ToString());
		}
	}
}
