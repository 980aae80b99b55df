using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin
{
    /// <summary>
    /// Edits one additional document reference: number, date, type and file path. Id 0 means a
    /// new entry.
    /// </summary>
    public partial class frmIlaveDokuman : RadForm
    {
        public int belgeNo;
        public DateTime belgeTarihi;
        public string belgeTipi = "";
        public string belgeYolu = "";

        public frmIlaveDokuman(int id, int belgeNo, DateTime? belgeTarihi, string belgeTipi, string belgeYolu)
        {
            InitializeComponent();
            this.belgeNo = belgeNo;
            this.belgeTarihi = belgeTarihi ?? DateTime.Today;
            this.belgeTipi = belgeTipi;
            this.belgeYolu = belgeYolu;
            Text = id == 0 ? "Yeni döküman" : "Döküman düzenle : " + belgeNo;
            // Double-clicking the path box opens a file picker.
            txtBelgeYolu.DoubleClick += (s, e) =>
            {
                using (OpenFileDialog dosyaAc = new OpenFileDialog())
                {
                    if (dosyaAc.ShowDialog() == DialogResult.OK)
                        txtBelgeYolu.Text = dosyaAc.FileName;
                }
            };
            txtBelgeNo.MaskType = MaskType.NumericMask;
            dtpBelgeTarihi.Value = DateTime.Today;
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
            txtBelgeNo.Text = belgeNo.ToString();
            if (belgeTarihi > DateTime.MinValue) dtpBelgeTarihi.Value = belgeTarihi;
            txtBelgeTipi.Text = belgeTipi ?? "";
            txtBelgeYolu.Text = belgeYolu ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            int txtBelgeNoDegeri = 0;
            if (hata.Length == 0 && txtBelgeNo.Text.Trim().Length > 0 && !int.TryParse(txtBelgeNo.Text.Trim(), out txtBelgeNoDegeri)) hata = "Belge No sayı olmalıdır!";
            if (hata.Length == 0 && txtBelgeNo.Text.Trim().Length == 0) hata = "Belge No girmelisiniz!";
            if (hata.Length == 0 && txtBelgeTipi.Text.Trim().Length == 0) hata = "Belge Tipi girmelisiniz!";
            if (hata.Length == 0 && txtBelgeYolu.Text.Trim().Length == 0) hata = "Belge Yolu girmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            belgeNo = txtBelgeNoDegeri;
            belgeTarihi = dtpBelgeTarihi.Value.Date;
            belgeTipi = txtBelgeTipi.Text.Trim();
            belgeYolu = txtBelgeYolu.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
