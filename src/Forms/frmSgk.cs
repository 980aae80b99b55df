/*
 * Collects the details of an invoice in a modal dialog whose public string fields act as both
 * input and output. The constructor fills the two drop-down lists in their source list order, and
 * Load copies the fields into the controls. OK checks the four required entries, then writes the
 * trimmed control text back into every field. Cancel sets only DialogResult, so the fields keep
 * whatever the caller put in them.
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
    /// Asks for the details of an SGK invoice. The sub type and period unit are returned as
    /// their descriptions (Aciklamasi), the dates as typed text.
    /// </summary>
    public partial class frmSgk : RadForm
    {
        /// <summary>
        /// Callers set these before showing the form and read them back after an OK result.
        /// </summary>
        public string faturaAltTipi = "";
        public string mukellefKodu = "";
        public string mukellefAdi = "";
        public string dosyaNumarasi = "";
        public string donemBaslangicTarihi = "";
        public string donemBitisTarihi = "";
        public string donemPeriyodu = "";
        public string suresi = "";
        public string aciklama = "";

        public frmSgk()
        {
            InitializeComponent();
            // DropDownList style blocks free typing, so each list's Text is either one of its
            // items or empty, and the SelectedIndex checks in btnOk_Click catch a missing choice.
            drpFaturaAltTipi.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in FaturaAltTipleri.Liste.Select(x => x.Aciklamasi()))
                drpFaturaAltTipi.Items.Add(item);
            drpDonemPeriyodu.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in DonemPeriyodlari.Liste.Select(x => x.Aciklamasi()))
                drpDonemPeriyodu.Items.Add(item);
            // Callers set the public fields after construction, so the boxes are filled on Load.
            Load += (s, e) => AlanlariDoldur();
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
            ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// Copies the fields into the controls. A list stays unselected when its stored value is
        /// empty or matches no item, and the first matching item wins. The trailing space in the
        /// prefix test keeps "12" from matching "123 Y" while still matching "12 X".
        /// </summary>
        private void AlanlariDoldur()
        {
            // The stored value may be the code alone or the whole "code text" entry.
            for (int i = 0; i < drpFaturaAltTipi.Items.Count; i++)
                if (!string.IsNullOrEmpty(faturaAltTipi) && (drpFaturaAltTipi.Items[i].Text == faturaAltTipi || drpFaturaAltTipi.Items[i].Text.StartsWith(faturaAltTipi + " ")))
                {
                    drpFaturaAltTipi.SelectedIndex = i;
                    break;
                }
            // A null field shows as an empty box instead of reaching Text as null.
            txtMukellefKodu.Text = mukellefKodu ?? "";
            txtMukellefAdi.Text = mukellefAdi ?? "";
            txtDosyaNumarasi.Text = dosyaNumarasi ?? "";
            txtDonemBaslangicTarihi.Text = donemBaslangicTarihi ?? "";
            txtDonemBitisTarihi.Text = donemBitisTarihi ?? "";
            // The stored value may be the code alone or the whole "code text" entry.
            for (int i = 0; i < drpDonemPeriyodu.Items.Count; i++)
                if (!string.IsNullOrEmpty(donemPeriyodu) && (drpDonemPeriyodu.Items[i].Text == donemPeriyodu || drpDonemPeriyodu.Items[i].Text.StartsWith(donemPeriyodu + " ")))
                {
                    drpDonemPeriyodu.SelectedIndex = i;
                    break;
                }
            txtSuresi.Text = suresi ?? "";
            txtAciklama.Text = aciklama ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            // Each check runs only while hata is still empty, so only the first failing rule is
            // reported. The file number, the dates, the duration and the note are not checked at
            // all.
            if (hata.Length == 0 && drpFaturaAltTipi.SelectedIndex < 0) hata = "Fatura Alt Tipi seçmelisiniz!";
            if (hata.Length == 0 && txtMukellefKodu.Text.Trim().Length == 0) hata = "Mükellef Kodu girmelisiniz!";
            if (hata.Length == 0 && txtMukellefAdi.Text.Trim().Length == 0) hata = "Mükellef Adı girmelisiniz!";
            if (hata.Length == 0 && drpDonemPeriyodu.SelectedIndex < 0) hata = "Dönem Periyodu seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Text holds the whole item text, so passing this value back in later matches through
            // the equality branch in AlanlariDoldur.
            faturaAltTipi = drpFaturaAltTipi.Text.Trim();
            mukellefKodu = txtMukellefKodu.Text.Trim();
            mukellefAdi = txtMukellefAdi.Text.Trim();
            dosyaNumarasi = txtDosyaNumarasi.Text.Trim();
            donemBaslangicTarihi = txtDonemBaslangicTarihi.Text.Trim();
            donemBitisTarihi = txtDonemBitisTarihi.Text.Trim();
            donemPeriyodu = drpDonemPeriyodu.Text.Trim();
            suresi = txtSuresi.Text.Trim();
            aciklama = txtAciklama.Text.Trim();
            // Setting DialogResult closes the modal dialog, and ShowDialog then returns OK.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
