/*
 * Code-behind for a PIN keypad page: keypad buttons append their caption to a password box, delete
 * trims the last character, submit navigates back, and a toggle shows or hides an email box with
 * its submit button.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml.Input;
using WinRT.Interop;
using Newtonsoft.Json;

namespace winreg;

public sealed partial class PIN : global::Microsoft.UI.Xaml.Controls.Page
{
    public PIN()
    {
        this.InitializeComponent();
    }
    AppWindow GetAppWindowForCurrentWindow()
    {
        IntPtr hWnd = WindowNative.GetWindowHandle(this);
        WindowId wndId = Win32Interop.GetWindowIdFromWindow(hWnd);
        return AppWindow.GetFromWindowId(wndId);
    }
    private void Button_Click(object sender, RoutedEventArgs e)
    {

        // Each keypad button's Content text is what gets appended.
        var content = (sender as Button).Content;
        var cont = content.ToString();
        PINBox.Password = PINBox.Password + cont.ToString();
        
    }
    private void Button_Click_Submit(object sender, RoutedEventArgs e)
    {
        // With no back stack, submit does nothing.
        if (Frame != null && Frame.CanGoBack)
        {
            Frame.GoBack();
        }
    }
    private void Button_Click_Delete(object sender, RoutedEventArgs e)
    {
        int indx = PINBox.Password.Length;
        // Returns early on an empty box, since Remove at index -1 would throw.
        if (indx == 0)
        {
            return;
        }
        int repalceCharAt = indx - 1;
        string pass = PINBox.Password.Remove(repalceCharAt, 1);
        PINBox.Password = pass;
    }
    private void Button_Click_1(object sender, RoutedEventArgs e)
    {

    }
    private void Button_Click_ShowForgotEmail(object sender, RoutedEventArgs e)
    {

      
        TextBoxEmail.Visibility = TextBoxEmail.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
        // Mirrors the box's new visibility so both controls toggle together.
        SumbitEmail.Visibility = TextBoxEmail.Visibility;
        
    }
  
}
