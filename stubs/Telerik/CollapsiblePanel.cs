// Stand-in for Telerik UI for WinForms: RadCollapsiblePanel, a panel whose content can be
// expanded. Written from selveLin's callers only.
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadCollapsiblePanel : Panel
    {
        /// <summary>Whether Expand animates; the stand-in always shows the content at once.</summary>
        public bool ExpandAnimationEnabled { get; set; }

        /// <summary>Shows the panel's content (the argument is the animation time in ms).</summary>
        public void Expand(int animationTime)
        {
            foreach (Control control in Controls)
                control.Visible = true;
        }
    }
}
