using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Asks for the market-hall (HKS) tag number of invoice or despatch lines.
    /// </summary>
    public partial class frmHksKunyeNumarasi : RadForm
    {
        public string hksKunyeNumarasi = "";
        public bool tumSatirlaraUygula;
        public bool seciliSatirlaraUygula;

        public frmHksKunyeNumarasi()
        {
            InitializeComponent();
            // Ticking one of the two boxes clears the other; both may stay unticked.
            cbTumunuDegistir.CheckStateChanged += (s, e) => { if (cbTumunuDegistir.Checked) cbSeciliDegistir.Checked = false; };
            cbSeciliDegistir.CheckStateChanged += (s, e) => { if (cbSeciliDegistir.Checked) cbTumunuDegistir.Checked = false; };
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
            txtHksKunyeNumarasi.Text = hksKunyeNumarasi ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            hksKunyeNumarasi = txtHksKunyeNumarasi.Text.Trim();
            tumSatirlaraUygula = cbTumunuDegistir.IsChecked;
            seciliSatirlaraUygula = cbSeciliDegistir.IsChecked;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
