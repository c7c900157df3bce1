/*
 * Shows the instructions PDF, which sits under Assets in the application's base folder, in the
 * page's PDF viewer.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using winreg.Helpers;

namespace winreg.Pages.Ciselniky;
public sealed partial class Instructions : Page
{
    public Instructions()
    {
        this.InitializeComponent();

        string pdfPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", "pokynyWinreg.pdf");
        PdfViewer.Source = new Uri(pdfPath);
    }
}
