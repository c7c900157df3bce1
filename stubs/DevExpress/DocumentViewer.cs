// Stand-in for the DevExpress WinUI DocumentViewer (DevExpress.WinUI.DocumentViewer), a paid report renderer that is
// not served here. A plain WinUI control that holds the document (the report) the report pages bind to it, and
// renders nothing.
using Microsoft.UI.Xaml.Controls;

namespace DevExpress.WinUI.DocumentViewer
{
    public class DocumentViewer : Control
    {
        public object DocumentSource { get; set; }
    }
}
