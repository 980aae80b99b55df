using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks the INCOTERMS delivery term of export invoice lines. After OK, secilenTeslimSekli
    /// holds the chosen code.
    /// </summary>
    public partial class frmTeslimSarti : RadForm
    {
        public string secilenTeslimSekli = "";
        public bool tumSatirlaraUygula;
        public bool seciliSatirlaraUygula;

        public frmTeslimSarti()
        {
            InitializeComponent();
            drpTeslimSartlari.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in GenelMethodlar.teslimatKodlari)
                drpTeslimSartlari.Items.Add(item);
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
            for (int i = 0; i < drpTeslimSartlari.Items.Count; i++)
                if (!string.IsNullOrEmpty(secilenTeslimSekli) && (drpTeslimSartlari.Items[i].Text == secilenTeslimSekli || drpTeslimSartlari.Items[i].Text.StartsWith(secilenTeslimSekli + " ")))
                {
                    drpTeslimSartlari.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpTeslimSartlari.SelectedIndex < 0) hata = "Teslim Şartı seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            secilenTeslimSekli = drpTeslimSartlari.Text.Trim();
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
