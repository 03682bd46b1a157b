/*
 * Edits a news feed's name and URL in a dialog. The URL must pass NewsController validation before
 * OK can be used. _validatedUrl holds the last URL accepted by a check or taken from an assigned
 * feed, and OK is enabled only while the URL text equals it. Clicking OK writes the name and
 * validated URL back into the same NewsFeed object.
 */
namespace DradaRex.Terminal.Windows
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using DradaRex.Terminal.Controllers;
    using DradaRex.Terminal.Model;

    public partial class NewsFeedWindow : Window
    {
        private NewsFeed _newsFeed;
        /// <summary>
        /// This is null for a new feed. A TextBox's text is never null, so OK cannot be enabled by
        /// the comparison until a check succeeds.
        /// </summary>
        private String _validatedUrl;

        public NewsFeedWindow()
        {
            InitializeComponent();
            _newsFeed = new NewsFeed();
        }

        public NewsFeed NewsFeed
        {
            get { return _newsFeed; }
            set
            {
                _newsFeed = value;
                // An assigned feed's existing URL counts as already validated, so an unchanged URL
                // can be saved without a new check.
                _validatedUrl = _newsFeed.Url;

                this.buttonOk.IsEnabled = true;
                this.textboxFeedName.IsEnabled = true;

                this.textboxFeedUrl.Text = _newsFeed.Url;
                this.textboxFeedName.Text = _newsFeed.Name;
            }
        }

        private void textboxFeedUrl_TextChanged(object sender, TextChangedEventArgs e)
        {
            // TextChanged can fire while the XAML is still loading, before buttonOk has been
            // assigned.
            if (this.buttonOk != null)
            {
                this.buttonOk.IsEnabled = (this.textboxFeedUrl.Text == _validatedUrl);
            }
        }

        private void buttonCheck_Click(object sender, RoutedEventArgs e)
        {
            String url = this.textboxFeedUrl.Text;
            if (!String.IsNullOrWhiteSpace(url))
            {
                // Disabling Check prevents a second validation from starting until the callback
                // re-enables the button.
                this.buttonCheck.IsEnabled = false;
                NewsController.Instance.ValidateNewsFeed(url, delegate(NewsFeed newsFeed, String failReason)
                {
                    this.buttonCheck.IsEnabled = true;
                    if (failReason == null)
                    {
                        // The callback records the URL captured at click time. If the text was
                        // edited while the check was running, the comparison below keeps OK
                        // disabled.
                        _validatedUrl = url;

                        this.buttonOk.IsEnabled = (this.textboxFeedUrl.Text == _validatedUrl);
                        this.textboxFeedName.IsEnabled = true;
                        this.textboxFeedName.Text = newsFeed.Name;
                    }
                    else
                    {
                        App.ShowMessageBoxError(failReason);
                    }
                });
            }
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            _newsFeed.Name = this.textboxFeedName.Text;
            // The validated URL is stored rather than the current text, although OK can only be
            // clicked while the two are equal.
            _newsFeed.Url = _validatedUrl;
            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
