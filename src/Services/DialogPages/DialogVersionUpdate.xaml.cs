/*
 * A page that shows version notes. The constructor hands the given lines to a helper that turns
 * them into paragraphs, and each paragraph is appended to txtDescription. A null array skips this
 * and leaves the description empty.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Collections.Generic;
using winreg.Helpers;

namespace winreg.Services.DialogPages
{
    public sealed partial class DialogVersionUpdate : Page
    {
        public DialogVersionUpdate(string[] description)
        {
            this.InitializeComponent();
            if (description != null)
            {
                populateDescription(description);
            }
        }

        private void populateDescription(string[] description)
        {
            List<Microsoft.UI.Xaml.Documents.Paragraph> lstParagraph = Utils.generateVersionDescription(description);
            // The helper may return null or an empty list, and either leaves the description
            // unchanged.
            if (lstParagraph != null && lstParagraph.Count > 0)
            {
                foreach (var paragraph in lstParagraph)
                {
                    this.txtDescription.Blocks.Add(paragraph);
                }     
            }
        }
    }
}
