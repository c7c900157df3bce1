/*
 * Shows modal WinUI ContentDialogs as extension methods on any FrameworkElement, placing each
 * dialog in that element's XamlRoot and turning the button pressed into a simple return value.
 * Every method sets the shared static flag bIsOpened before awaiting ShowAsync, then clears it and
 * raises OnModalClosed once the dialog returns. The flag is cleared before the event fires, so
 * handlers already see it as false. The flag is a single bool, not a counter, so it does not track
 * more than one open dialog at a time.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Threading.Tasks;

namespace winreg.Services
{
    public static class ModalView
    {
        /// <summary>
        /// Takes no arguments, so subscribers learn only that some dialog from this class closed,
        /// not which one or what was chosen.
        /// </summary>
        public delegate void ModalClosed();
        /// <summary>
        /// Static event: handlers stay attached until they are removed explicitly.
        /// </summary>
        public static event ModalClosed OnModalClosed;

        /// <summary>
        /// Public and writable. It is true from just before a dialog is shown until ShowAsync
        /// returns.
        /// </summary>
        public static bool bIsOpened = false;

        /// <summary>
        /// The null check skips the call when nobody has subscribed, avoiding a
        /// NullReferenceException.
        /// </summary>
        private static void doModalClosed()
        {
            if (OnModalClosed != null) OnModalClosed();
        }

        /// <summary>
        /// Convenience overload that passes "OK" as the only button's text.
        /// </summary>
        public static async Task MessageDialogAsync(this Microsoft.UI.Xaml.FrameworkElement element, string title, string message)
        {
            await  MessageDialogAsync(element, title, message,"OK");
        }

        /// <summary>
        /// Shows only a close button, so the dialog result is ignored.
        /// </summary>
        public static async Task MessageDialogAsync(this Microsoft.UI.Xaml.FrameworkElement element, string title, string message,string buttonText)
        {
            // Any exception from building or showing the dialog is caught and discarded, so the
            // returned Task always completes without faulting.
            try
            {
                ModalView.bIsOpened = true;
                // Taking XamlRoot from the calling element puts the dialog in that element's
                // window. WinUI 3 needs this set before ShowAsync.
                var dialog = new Microsoft.UI.Xaml.Controls.ContentDialog()
                {
                    Title = title,
                    Content = message,
                    CloseButtonText = buttonText,
                    XamlRoot = element.XamlRoot
                };
                await dialog.ShowAsync();
                // The flag is reset before the event is raised, so handlers that read bIsOpened
                // see false.
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true only for the primary "Ok" button. The secondary button or any other
        /// dismissal, which gives ContentDialogResult.None, returns false.
        /// </summary>
        public static async Task<bool> LoginMessageDialogAsync(this Microsoft.UI.Xaml.FrameworkElement element, string title, string message)
        {
            ModalView.bIsOpened = true;
            var dialog = new Microsoft.UI.Xaml.Controls.ContentDialog()
            {
                Title = title,
                Content = message,
                IsSecondaryButtonEnabled = true,
                PrimaryButtonText = "Ok",
                SecondaryButtonText = "Zrušiť",
                XamlRoot = element.XamlRoot,
                Width = 550
            };
            var result = await dialog.ShowAsync();
            if (result == Microsoft.UI.Xaml.Controls.ContentDialogResult.Primary)
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return true;
            }
            else
            {
                ModalView.bIsOpened=false;
                ModalView.doModalClosed();
                return false;
            }
        }

        /// <summary>
        /// Returns the typed text on "Ok" and an empty string otherwise. A caller therefore cannot
        /// tell a cancel from a confirmed empty input.
        /// </summary>
        public static async Task<string> InputTextDialogAsync(this Microsoft.UI.Xaml.FrameworkElement element, string title)
        {
            ModalView.bIsOpened = true;
            TextBox inputTextBox = new TextBox();
            // With AcceptsReturn false the box stays single-line, so pressing Enter inserts no
            // newline.
            inputTextBox.AcceptsReturn = false;
            inputTextBox.VerticalAlignment = Microsoft.UI.Xaml.VerticalAlignment.Bottom;
            ContentDialog dialog = new ContentDialog()
            {
                Content = inputTextBox,
                Title = title,
                IsSecondaryButtonEnabled = true,
                PrimaryButtonText = "Ok",
                SecondaryButtonText = "Zrušiť",
                XamlRoot = element.XamlRoot
            };

            if (await dialog.ShowAsync() == Microsoft.UI.Xaml.Controls.ContentDialogResult.Primary)
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                // The TextBox still holds the user's text after the dialog closes, so it is read
                // here, after ShowAsync returns.
                return inputTextBox.Text;
            }
            else
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return "";
            }
        }

        /// <summary>
        /// Has no Content, only a title, and maps "Ok" to true and everything else to false.
        /// </summary>
        public static async Task<bool> PromptDialogAsync(this Microsoft.UI.Xaml.FrameworkElement element, string title)
        {
            ModalView.bIsOpened = true;
            var dialog = new Microsoft.UI.Xaml.Controls.ContentDialog()
            {
                Title = title,
                IsSecondaryButtonEnabled = true,
                PrimaryButtonText = "Ok",
                SecondaryButtonText = "Zrušiť",
                XamlRoot = element.XamlRoot
            };
            var result = await dialog.ShowAsync();
            if (result == Microsoft.UI.Xaml.Controls.ContentDialogResult.Primary)
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return true;
            }
            else
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return false;
            }
        }

        /// <summary>
        /// Works like PromptDialogAsync but shows a message and uses "Áno" and "Nie" as the button
        /// texts.
        /// </summary>
        public static async Task<bool> PromptAnoNieDialogAsync(this Microsoft.UI.Xaml.FrameworkElement element, string title,string message)
        {
            ModalView.bIsOpened = true;
            var dialog = new Microsoft.UI.Xaml.Controls.ContentDialog()
            {
                Title = title,
                Content= message,
                IsSecondaryButtonEnabled = true,
                PrimaryButtonText = "Áno",
                SecondaryButtonText = "Nie",
                XamlRoot = element.XamlRoot
            };
            var result = await dialog.ShowAsync();
            if (result == Microsoft.UI.Xaml.Controls.ContentDialogResult.Primary)
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return true;
            }
            else
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return false;
            }
        }


        /// <summary>
        /// A three-way choice: the primary button maps to Leave, the secondary to Delete, and the
        /// close button (result None) to Cancel.
        /// </summary>
        public static async Task<DialogDeleteCEHZReportHDResult> PromptDialogDeleteCEHZReportHD(this Microsoft.UI.Xaml.FrameworkElement element, string title, string message)
        {
            ModalView.bIsOpened = true;
            var dialog = new Microsoft.UI.Xaml.Controls.ContentDialog()
            {
                Title = title,
                Content = message,
                IsSecondaryButtonEnabled = true,
                PrimaryButtonText = "Ponechať neodoslané",
                SecondaryButtonText = "Zmazať",
                CloseButtonText="Zrušiť",
                XamlRoot = element.XamlRoot,
                Width=800
            };
            var result = await dialog.ShowAsync();
            if (result == Microsoft.UI.Xaml.Controls.ContentDialogResult.Primary)
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return DialogDeleteCEHZReportHDResult.Leave;
            }
            else if (result==Microsoft.UI.Xaml.Controls.ContentDialogResult.Secondary)
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return DialogDeleteCEHZReportHDResult.Delete;
            }
            else
            {
                ModalView.bIsOpened = false;
                ModalView.doModalClosed();
                return DialogDeleteCEHZReportHDResult.Cancel;
            }
        }
    }
}
