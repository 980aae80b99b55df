using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks a tax exemption reason. After OK, secilenVergiIstisnaMuafiyetKodu holds the chosen
    /// "code text" entry. For line items (kalemIcinMi) the two apply boxes are shown too.
    /// </summary>
    public partial class frmVergiIstisnaMuafiyetSebebi : RadForm
    {
        public string secilenVergiIstisnaMuafiyetKodu = "";
        public bool tumSatirlaraUygula;
        public bool seciliSatirlaraUygula;

        public frmVergiIstisnaMuafiyetSebebi(bool kalemIcinMi)
        {
            InitializeComponent();
            // The apply boxes only mean something when the code goes to invoice lines.
            cbTumunuDegistir.Visible = kalemIcinMi;
            cbSeciliDegistir.Visible = kalemIcinMi;
            drpIstisnaKodlari.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in IstisnaKodlari.Liste().Select(x => x.kodu + " " + x.adi))
                drpIstisnaKodlari.Items.Add(item);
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
            for (int i = 0; i < drpIstisnaKodlari.Items.Count; i++)
                if (!string.IsNullOrEmpty(secilenVergiIstisnaMuafiyetKodu) && (drpIstisnaKodlari.Items[i].Text == secilenVergiIstisnaMuafiyetKodu || drpIstisnaKodlari.Items[i].Text.StartsWith(secilenVergiIstisnaMuafiyetKodu + " ")))
                {
                    drpIstisnaKodlari.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpIstisnaKodlari.SelectedIndex < 0) hata = "İstisna Sebebi seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            secilenVergiIstisnaMuafiyetKodu = drpIstisnaKodlari.Text.Trim();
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
