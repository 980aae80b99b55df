using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Asks for a note text. The caller may pre-fill aciklama before showing it.
    /// </summary>
    public partial class frmAciklamaEkle : RadForm
    {
        public string aciklama = "";

        public frmAciklamaEkle()
        {
            InitializeComponent();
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
            txtAciklama.Text = aciklama ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            aciklama = txtAciklama.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
