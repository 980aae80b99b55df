// Stand-in for the Adobe Reader ActiveX control (AxAcroPDFLib.AxAcroPDF). There is no PDF viewer
// control here: the stand-in is a plain control that holds the document path it is given and
// shows it as text, so the forms that host it open and run.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Label, ISupportInitialize
    {
        private string belge;

        public AxHost.State OcxState { get; set; }

        public string src
        {
            get { return belge; }
            set { belge = value; Text = value; }
        }

        public void setShowToolbar(bool goster) { }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
