using Microsoft.UI.Xaml;
using winreg.Helpers;
using System.Diagnostics;
using Windows.Storage;
using Microsoft.UI.Xaml.Navigation;
using WinRT.Interop;
using Microsoft.UI.Windowing;
using System.Text;
using Microsoft.UI.Xaml.Markup;

namespace winreg
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public partial class App : Application
    {
        public static Window m_window;
        /// <summary>
        /// Initializes the singleton application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
           this.InitializeComponent();
           LogMessage.Instance.SaveLogMessage("Info", "App initilized", null);
           // ExcelDataReader needs the legacy code-page encodings, so this provider must be
           // registered before any Excel file is read.
           Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Invoked when the application is launched normally by the end user.  Other entry points
        /// will be used such as when the application is launched to open a specific file.
        /// </summary>
        /// <param name="args">Details about the launch request and process.</param>
        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            LogMessage.Instance.SaveLogMessage("Info", "App OnLaunched", null);
            m_window = new InitWindow();
            // Content can still be null at this point. In that case the Light theme is applied
            // when the window activates instead, and it is set again on every later activation.
            if (m_window.Content is FrameworkElement frameworkElement)
            {
                frameworkElement.RequestedTheme = ElementTheme.Light;
            }
            else
            {
                m_window.Activated += (sender, args) =>
                {
                    if (m_window.Content is FrameworkElement frameworkElement)
                    {
                        frameworkElement.RequestedTheme = ElementTheme.Light;
                    }
                };
            }
            

            // InitWindow subscribed its own Closed handler in its constructor, so that handler
            // (closing DB connections) runs before Window_Closed below.
            m_window.Activate();
            m_window.Closed += Window_Closed;
            LogMessage.Instance.SaveLogMessage("Info", "m_window active", null);
        }
        private void Window_Closed(object sender, WindowEventArgs args)
        {
            // Killing the process ends any background threads or timers that would otherwise keep
            // the app alive after the only window closes.
            Process.GetCurrentProcess().Kill();
        }
    }

}
