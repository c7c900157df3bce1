/*
 * A busy indicator whose IsActive and Text dependency properties can be bound from XAML. The
 * properties only store values, and the control's markup decides how they are shown.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace winreg.Pages.UserControls
{
    public sealed partial class CustomProgressRing : UserControl
    {
        /// <summary>
        /// Defaults to false, so the indicator is inactive until something sets it.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(CustomProgressRing), new PropertyMetadata(false));

        /// <summary>
        /// This default text is shown when Text is never set.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(CustomProgressRing), new PropertyMetadata("Prebieha inštalovanie novej verzie..."));

        /// <summary>
        /// Bindings call GetValue and SetValue directly, so logic added to these wrappers would be
        /// skipped.
        /// </summary>
        public bool IsActive
        {
            get => (bool)GetValue(IsActiveProperty);
            set => SetValue(IsActiveProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public CustomProgressRing()
        {
            this.InitializeComponent();
        }

       
    }
}
