/*
 * Shows a caller-supplied list in a read-only grid as a modal dialog and passes the highlighted
 * row's bound object to OnEvent subscribers. The constructor binds the data and wires the two
 * buttons. Donder then shows the dialog, raises the event only after OK with a current row, and
 * disposes the form.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Lists the records it is given and hands the one the user picks back through OnEvent.
    /// </summary>
    public class frmGenelDonder : RadForm
    {
        private RadGridView gvListe;
        private Panel pnlButtons;
        private RadButton btnSec;
        private RadButton btnCancel;

        /// <summary>
        /// Raised with EventArgType.Success and the chosen record when the user confirms a choice.
        /// </summary>
        public event FormOlayiEventHandler OnEvent;

        public frmGenelDonder(IList kayitlar, string baslik)
        {
            InitializeComponent();
            Text = baslik;
            ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            btnSec.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            gvListe.ReadOnly = true;
            gvListe.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // With an empty list CurrentRow stays null, so pressing Seç only shows the warning
            // below.
            gvListe.DataSource = kayitlar;
            btnSec.Click += (s, e) =>
            {
                if (gvListe.CurrentRow == null)
                {
                    MessageBox.Show("Listeden bir kayıt seçmeniz gerekmektedir!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Setting DialogResult closes the modal dialog and becomes the value ShowDialog
                // returns in Donder.
                DialogResult = DialogResult.OK;
            };
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; };
        }

        /// <summary>
        /// Shows the list; when a record is chosen, OnEvent gets it after the list closes.
        /// </summary>
        public void Donder()
        {
            if (ShowDialog() == DialogResult.OK && gvListe.CurrentRow != null)
            {
                object secilen = gvListe.CurrentRow.DataBoundItem;
                if (OnEvent != null)
                    OnEvent(EventArgType.Success, secilen);
            }
            // The form is disposed on either outcome, so each instance can be shown only once;
            // create a new one for each pick.
            Dispose();
        }

        private void InitializeComponent()
        {
            this.gvListe = new RadGridView();
            this.pnlButtons = new Panel();
            this.btnSec = new RadButton();
            this.btnCancel = new RadButton();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            this.gvListe.Dock = DockStyle.Fill;
            this.gvListe.Name = "gvListe";
            this.pnlButtons.Controls.Add(this.btnSec);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 40;
            this.pnlButtons.Name = "pnlButtons";
            this.btnSec.Name = "btnSec";
            this.btnSec.Text = "Seç";
            this.btnSec.SetBounds(8, 6, 100, 28);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Vazgeç";
            this.btnCancel.SetBounds(116, 6, 100, 28);
            this.ClientSize = new Size(500, 350);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmGenelDonder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
