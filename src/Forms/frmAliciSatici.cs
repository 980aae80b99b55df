/*
 * A dialog for one party's identity and address. When the form loads, it copies twelve public
 * string fields into matching text boxes. On OK, it writes the trimmed box contents back into
 * those fields. Cancel closes the dialog and leaves the fields untouched.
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
    /// Edits the identity and address of a despatch party (buyer, seller or the like). The caller
    /// pre-fills the fields for a single note and reads them back after OK.
    /// </summary>
    public partial class frmAliciSatici : RadForm
    {
        /// <summary>
        /// These fields are both the dialog's input and its output, so callers read them only after
        /// an OK result.
        /// </summary>
        public string vknTckn = "";
        public string unvan = "";
        public string caddeSokak = "";
        public string binaAdi = "";
        public string binaNumarasi = "";
        public string semtIlce = "";
        public string sehir = "";
        public string postaKodu = "";
        public string telefonNumarasi = "";
        public string faksNumarasi = "";
        public string ePosta = "";
        public string vergiDairesi = "";

        public frmAliciSatici(string formBasligi)
        {
            InitializeComponent();
            // The caller's title becomes the window caption, so one dialog serves each party role.
            Text = formBasligi;
            // Callers set the public fields after construction, so the boxes are filled on Load.
            Load += (s, e) => AlanlariDoldur();
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
            // The theme is set on the form and on each button separately.
            ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// A null field shows as an empty box instead of failing.
        /// </summary>
        private void AlanlariDoldur()
        {
            txtVknTckn.Text = vknTckn ?? "";
            txtUnvan.Text = unvan ?? "";
            txtCaddeSokak.Text = caddeSokak ?? "";
            txtBinaAdi.Text = binaAdi ?? "";
            txtBinaNumarasi.Text = binaNumarasi ?? "";
            txtSemtIlce.Text = semtIlce ?? "";
            txtSehir.Text = sehir ?? "";
            txtPostaKodu.Text = postaKodu ?? "";
            txtTelefonNumarasi.Text = telefonNumarasi ?? "";
            txtFaksNumarasi.Text = faksNumarasi ?? "";
            txtEposta.Text = ePosta ?? "";
            txtVergiDairesi.Text = vergiDairesi ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Each value is trimmed before it is stored, so " 1234567890 " is kept as
            // "1234567890".
            vknTckn = txtVknTckn.Text.Trim();
            unvan = txtUnvan.Text.Trim();
            caddeSokak = txtCaddeSokak.Text.Trim();
            binaAdi = txtBinaAdi.Text.Trim();
            binaNumarasi = txtBinaNumarasi.Text.Trim();
            semtIlce = txtSemtIlce.Text.Trim();
            sehir = txtSehir.Text.Trim();
            postaKodu = txtPostaKodu.Text.Trim();
            telefonNumarasi = txtTelefonNumarasi.Text.Trim();
            faksNumarasi = txtFaksNumarasi.Text.Trim();
            ePosta = txtEposta.Text.Trim();
            vergiDairesi = txtVergiDairesi.Text.Trim();
            // When the form is shown with ShowDialog, setting DialogResult closes it and returns
            // OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This closes the dialog and leaves every field as the caller set it.
            DialogResult = DialogResult.Cancel;
        }
    }
}
