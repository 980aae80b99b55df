using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks the country the goods are delivered to. After OK, secilenTeslimUlkesi holds the
    /// chosen "code name" entry from the company's country codes.
    /// </summary>
    public partial class frmTeslimEdilecekUlke : RadForm
    {
        public string secilenTeslimUlkesi = "";
        public bool tumSatirlaraUygula;
        public bool seciliSatirlaraUygula;

        public frmTeslimEdilecekUlke()
        {
            InitializeComponent();
            drpUlkeler.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in GenelMethodlar.ulkeListesi.Select(x => x.kodu + " " + x.adi))
                drpUlkeler.Items.Add(item);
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
            // The stored value may be the code alone or the whole "code text" entry.
            for (int i = 0; i < drpUlkeler.Items.Count; i++)
                if (!string.IsNullOrEmpty(secilenTeslimUlkesi) && (drpUlkeler.Items[i].Text == secilenTeslimUlkesi || drpUlkeler.Items[i].Text.StartsWith(secilenTeslimUlkesi + " ")))
                {
                    drpUlkeler.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpUlkeler.SelectedIndex < 0) hata = "Ülke seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            secilenTeslimUlkesi = drpUlkeler.Text.Trim();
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
