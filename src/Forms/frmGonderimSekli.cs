using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks the transport mode of export invoice lines. After OK, secilenGonderimSekli holds
    /// the chosen "id name" entry.
    /// </summary>
    public partial class frmGonderimSekli : RadForm
    {
        public string secilenGonderimSekli = "";
        public bool tumSatirlaraUygula;
        public bool seciliSatirlaraUygula;

        public frmGonderimSekli()
        {
            InitializeComponent();
            drpGonderimSekilleri.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in GonderimSekilleri.Liste().Select(x => x.Id + " " + x.Name))
                drpGonderimSekilleri.Items.Add(item);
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
            for (int i = 0; i < drpGonderimSekilleri.Items.Count; i++)
                if (!string.IsNullOrEmpty(secilenGonderimSekli) && (drpGonderimSekilleri.Items[i].Text == secilenGonderimSekli || drpGonderimSekilleri.Items[i].Text.StartsWith(secilenGonderimSekli + " ")))
                {
                    drpGonderimSekilleri.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpGonderimSekilleri.SelectedIndex < 0) hata = "Gönderim Şekli seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            secilenGonderimSekli = drpGonderimSekilleri.Text.Trim();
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
