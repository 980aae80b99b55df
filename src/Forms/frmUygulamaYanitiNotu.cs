using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Asks for the note sent with an application response (accept or reject). It starts with the
    /// given default text.
    /// </summary>
    public partial class frmUygulamaYanitiNotu : RadForm
    {
        public string uygulamaYanitiNotu = "";

        public frmUygulamaYanitiNotu(string varsayilanNot)
        {
            InitializeComponent();
            uygulamaYanitiNotu = varsayilanNot;
            // Callers set the public fields after construction, so the boxes are filled on Load.
            Load += (s, e) => AlanlariDoldur();
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
            ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        private void AlanlariDoldur()
        {
            txtUygulamaYanitiNotu.Text = uygulamaYanitiNotu ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && txtUygulamaYanitiNotu.Text.Trim().Length == 0) hata = "Not girmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            uygulamaYanitiNotu = txtUygulamaYanitiNotu.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
