// Stand-in for Telerik UI for WinForms: RadForm over System.Windows.Forms.Form, with the form
// element and title bar the program styles. Written from selveLin's callers only.
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public class RadTitleBarElement : LightVisualElement
    {
        public RadTitleBarElement()
        {
            TitlePrimitive = AddChild(new TextPrimitive());
        }

        public TextPrimitive TitlePrimitive { get; }
    }

    public class RadFormElement : LightVisualElement
    {
        public RadFormElement()
        {
            TitleBar = AddChild(new RadTitleBarElement());
        }

        public RadTitleBarElement TitleBar { get; }
    }

    /// <summary>A Form with a theme name and an element tree; the caption follows the title bar text.</summary>
    public class RadForm : Form, ISupportInitialize
    {
        public RadForm()
        {
            RootElement = new RootRadElement();
            FormElement = RootElement.AddChild(new RadFormElement());
        }

        public RootRadElement RootElement { get; }

        public RadFormElement FormElement { get; }

        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            if (FormElement == null)
                return;
            FormElement.TitleBar.Text = Text;
            FormElement.TitleBar.TitlePrimitive.Text = Text;
        }
    }
}
