using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    /// <summary>
    /// Messages of a form's checks.
    /// </summary>
    public static class CheckForm
    {
        /// <summary>
        /// Shows the message with the form's title and an icon for its kind. The panel is the
        /// form's message area; the box is shown on its own, so callers on worker threads can use
        /// it too.
        /// </summary>
        public static void ShowFormMessageBox(ref RadCollapsiblePanel panel, string message, InfoType infoType, string title)
        {
            MessageBoxIcon icon = MessageBoxIcon.Information;
            if (infoType == InfoType.Warning)
                icon = MessageBoxIcon.Warning;
            else if (infoType == InfoType.Error)
                icon = MessageBoxIcon.Error;
            MessageBox.Show(message, title, MessageBoxButtons.OK, icon);
        }
    }
}
