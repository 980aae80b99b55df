/*
 * Edits an order number and an order date in a modal dialog. The caller sets the public fields,
 * and Load copies them into the controls. OK requires a non-blank number and then writes back the
 * trimmed number and the picker's date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Asks for the order number and order date of an invoice.
    /// </summary>
    public partial class frmSiparisNumarasiVeTarihiDegistir : RadForm
    {
        public string siparisNumarasi = "";
        /// <summary>
        /// Left at its default of DateTime.MinValue, this counts as "not set".
        /// </summary>
        public DateTime siparisTarihi;

        public frmSiparisNumarasiVeTarihiDegistir()
        {
            InitializeComponent();
            // Today is the starting date, which stays in place when the caller gives no date.
            dtpSiparisTarihi.Value = DateTime.Today;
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
            txtSiparisNumarasi.Text = siparisNumarasi ?? "";
            // Only a date later than MinValue replaces today's default in the picker.
            if (siparisTarihi > DateTime.MinValue) dtpSiparisTarihi.Value = siparisTarihi;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && txtSiparisNumarasi.Text.Trim().Length == 0) hata = "Sipariş Numarası girmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            siparisNumarasi = txtSiparisNumarasi.Text.Trim();
            // .Date drops the time of day, so a picked value with a time becomes that day at
            // midnight.
            siparisTarihi = dtpSiparisTarihi.Value.Date;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
