/*
 * Collects a support request from four text fields, posts it as a URL-encoded form to a Google
 * Forms response endpoint and shows the outcome in a modal message. The hosting Window comes in as
 * the navigation parameter and is kept so the close button can close it. The submit handler
 * disables its button for the whole attempt and re-enables it in finally, so a validation failure,
 * an HTTP error or an exception still leaves it usable. One shared HttpClient serves every
 * submission.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace winreg.Services
{
    public sealed partial class SupportTicket : Page
    {
        // HttpClient je odporúčané držať ako statický (jedna inštancia)
        private static readonly HttpClient _http = new HttpClient();

        private Window _window;

        public SupportTicket()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The as cast leaves _window null when the parameter is not a Window, and the close
            // handler then does nothing.
            _window = e.Parameter as Window;
        }

        private async void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // Disabling the button first stops a second click from sending a duplicate request
            // while the post is awaited.
            SubmitButton.IsEnabled = false;

            try
            {
                // Each field is trimmed and null becomes empty, so a field holding only spaces
                // fails the check below.
                string email = EmailTextBox.Text?.Trim() ?? "";
                string firstName = FirstNameTextBox.Text?.Trim() ?? "";
                string phone = PhoneTextBox.Text?.Trim() ?? "";
                string problem = ProblemDescriptionTextBox.Text?.Trim() ?? "";

                if (string.IsNullOrWhiteSpace(email) ||
                    string.IsNullOrWhiteSpace(firstName) ||
                    string.IsNullOrWhiteSpace(phone) ||
                    string.IsNullOrWhiteSpace(problem))
                {
                    await ShowMessageAsync("Chýbajú údaje", "Vyplňte prosím všetky polia.");
                    return;
                }

                // Google Forms endpoint (NIE /viewform)
                const string formResponseUrl =
                    "https://docs.google.com/forms/d/e/YOUR_FORM_ID/formResponse";

                // The keys are the form's field identifiers, and the email goes under emailAddress
                // rather than an entry key.
                var fields = new Dictionary<string, string>
                {
                    ["entry.18309185"] = firstName,
                    ["entry.1175148777"] = phone,
                    ["entry.1196981266"] = problem,

                    ["emailAddress"] = email
                };


                using var content = new FormUrlEncodedContent(fields);

                // The user agent is added only once because the client is static and its default
                // headers persist across submissions.
                if (_http.DefaultRequestHeaders.UserAgent.Count == 0)
                    _http.DefaultRequestHeaders.UserAgent.TryParseAdd("WinUI3-SupportApp/1.0");

                using var response = await _http.PostAsync(formResponseUrl, content);

                // Google Forms príde ako 200 alebo 302 v závislosti od toho, ako submission prebehne.
                if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Found)
                {
                    await ShowMessageAsync("Odoslané", "Ďakujeme. Požiadavka bola odoslaná.");
                }
                else
                {
                    string body = await response.Content.ReadAsStringAsync();
                    await ShowMessageAsync("Chyba", $"Odoslanie zlyhalo (HTTP {(int)response.StatusCode}).");
                }
            }
            catch (Exception ex)
            {
                // Network failures and other exceptions are caught here and shown as their
                // message.
                await ShowMessageAsync("Chyba", ex.Message);
            }
            finally
            {
                SubmitButton.IsEnabled = true;
            }
        }

        private async Task ShowMessageAsync(string title, string message)
        {
            // XamlRoot ties the dialog to this page's visual tree, which a ContentDialog needs in
            // WinUI 3 before it can be shown.
            var dialog = new ContentDialog
            {
                Title = title,
                Content = message,
                CloseButtonText = "OK",
                XamlRoot = this.Content.XamlRoot
            };
            await dialog.ShowAsync();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            _window?.Close();
        }
    }
}
