using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin
{
    /// <summary>
    /// Edits one serial number of a stock line and its quantity. Id 0 means a new entry.
    /// </summary>
    public partial class frmStokSeri : RadForm
    {
        /// <summary>
        /// Read back by the caller after the dialog closes with OK. Both keep the values they were
        /// given unless OK passes the checks.
        /// </summary>
        public string seriNo = "";
        public int miktar;

        public frmStokSeri(int id, string seriNo, int miktar)
        {
            InitializeComponent();
            this.seriNo = seriNo;
            this.miktar = miktar;
            Text = id == 0 ? "Yeni seri numarası" : "Seri numarası düzenle : " + seriNo;
            txtMiktar.MaskType = MaskType.NumericMask;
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
            txtSeriNo.Text = seriNo ?? "";
            txtMiktar.Text = miktar.ToString();
        }

        /// <summary>
        /// Checks run in order and only the first failure is shown. Any whole number passes, zero
        /// and negative ones included.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && txtSeriNo.Text.Trim().Length == 0) hata = "Seri No girmelisiniz!";
            int txtMiktarDegeri = 0;
            // TryParse runs only on non-empty text, so blank or spaces-only input falls through to
            // the next check with the value still 0.
            if (hata.Length == 0 && txtMiktar.Text.Trim().Length > 0 && !int.TryParse(txtMiktar.Text.Trim(), out txtMiktarDegeri)) hata = "Miktar sayı olmalıdır!";
            if (hata.Length == 0 && txtMiktar.Text.Trim().Length == 0) hata = "Miktar girmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            seriNo = txtSeriNo.Text.Trim();
            miktar = txtMiktarDegeri;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
