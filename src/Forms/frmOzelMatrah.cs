using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Asks for the special tax base of an OZELMATRAH invoice: its code, the VAT on it
    /// (matrahTutari), the rate and the base amount (matrah), as the invoice builders write them
    /// into the special-base subtotal's tax and taxable amounts.
    /// </summary>
    public partial class frmOzelMatrah : RadForm
    {
        public string matrahKodu = "";
        public decimal matrahTutari;
        public decimal matrahOrani;
        public decimal matrah;

        public frmOzelMatrah()
        {
            InitializeComponent();
            drpOzelMatrahKodlari.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in OzelMatrahKodlari.Liste().Select(x => x.kodu + " " + x.adi))
                drpOzelMatrahKodlari.Items.Add(item);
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
            for (int i = 0; i < drpOzelMatrahKodlari.Items.Count; i++)
                if (!string.IsNullOrEmpty(matrahKodu) && (drpOzelMatrahKodlari.Items[i].Text == matrahKodu || drpOzelMatrahKodlari.Items[i].Text.StartsWith(matrahKodu + " ")))
                {
                    drpOzelMatrahKodlari.SelectedIndex = i;
                    break;
                }
            txtMatrahTutari.Text = matrahTutari.ToString();
            txtMatrahOrani.Text = matrahOrani.ToString();
            txtMatrah.Text = matrah.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpOzelMatrahKodlari.SelectedIndex < 0) hata = "Özel Matrah Kodu seçmelisiniz!";
            decimal txtMatrahTutariDegeri = 0;
            if (hata.Length == 0 && txtMatrahTutari.Text.Trim().Length > 0 && !decimal.TryParse(txtMatrahTutari.Text.Trim(), out txtMatrahTutariDegeri)) hata = "KDV Tutarı sayı olmalıdır!";
            decimal txtMatrahOraniDegeri = 0;
            if (hata.Length == 0 && txtMatrahOrani.Text.Trim().Length > 0 && !decimal.TryParse(txtMatrahOrani.Text.Trim(), out txtMatrahOraniDegeri)) hata = "KDV Oranı sayı olmalıdır!";
            decimal txtMatrahDegeri = 0;
            if (hata.Length == 0 && txtMatrah.Text.Trim().Length > 0 && !decimal.TryParse(txtMatrah.Text.Trim(), out txtMatrahDegeri)) hata = "Matrah Tutarı sayı olmalıdır!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            matrahTutari = txtMatrahTutariDegeri;
            matrahOrani = txtMatrahOraniDegeri;
            matrah = txtMatrahDegeri;
            // Only the code before the first space is kept, for example "801 text" gives "801".
            matrahKodu = drpOzelMatrahKodlari.Text.Split(' ')[0];
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
