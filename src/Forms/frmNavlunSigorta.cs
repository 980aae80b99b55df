/*
 * Edits freight and insurance amounts and an add-to-payable flag. The caller sets the three public
 * fields, shows the dialog and reads them back after OK. Load formats the decimals into the text
 * boxes, OK parses them back, and the fields change only when both boxes parse.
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
    /// Asks for the freight and insurance amounts of an export invoice, and whether they are
    /// added to the amount payable.
    /// </summary>
    public partial class frmNavlunSigorta : RadForm
    {
        public decimal navlunTutari;
        public decimal sigortaTutari;
        public bool odenecekTutaraEklenecekMi;

        public frmNavlunSigorta()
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
            // decimal.ToString uses the current culture, the same culture decimal.TryParse reads
            // with in btnOk_Click, so an unchanged value parses back to itself.
            txtNavlunTutari.Text = navlunTutari.ToString();
            txtSigortaTutari.Text = sigortaTutari.ToString();
            cbOdenecekTutaraEkle.Checked = odenecekTutaraEklenecekMi;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            decimal txtNavlunTutariDegeri = 0;
            // A blank box leaves the value at 0, and text that fails to parse sets the message.
            // The hata.Length test means only the first failing box is reported.
            if (hata.Length == 0 && txtNavlunTutari.Text.Trim().Length > 0 && !decimal.TryParse(txtNavlunTutari.Text.Trim(), out txtNavlunTutariDegeri)) hata = "Navlun Tutarı sayı olmalıdır!";
            decimal txtSigortaTutariDegeri = 0;
            if (hata.Length == 0 && txtSigortaTutari.Text.Trim().Length > 0 && !decimal.TryParse(txtSigortaTutari.Text.Trim(), out txtSigortaTutariDegeri)) hata = "Sigorta Tutarı sayı olmalıdır!";
            // On a failed parse the dialog stays open and the public fields keep their earlier
            // values.
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // For example, a blank freight box and an insurance box of "150" give navlunTutari 0
            // and sigortaTutari 150.
            navlunTutari = txtNavlunTutariDegeri;
            sigortaTutari = txtSigortaTutariDegeri;
            odenecekTutaraEklenecekMi = cbOdenecekTutaraEkle.Checked;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
