/*
 * Edits the answer code and the note of an application response. The constructor stores the given
 * note and code and fills the drop-down with every name of eFaturaCevapKodlari. On Load,
 * AlanlariDoldur selects the matching name and copies the note into the text box. btnOk_Click
 * requires both an answer and a non-blank note before it writes the trimmed values back and closes
 * with OK. Cancel leaves the constructor's values in place.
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
    /// Edits an application response: its answer (an eFaturaCevapKodlari name) and its note.
    /// After OK, uygulamaYanitiKodu holds the chosen name.
    /// </summary>
    public partial class frmUygulamaYanitiVer : RadForm
    {
        public string uygulamaYanitiKodu = "";
        public string uygulamaYanitiNotu = "";

        public frmUygulamaYanitiVer(string cevapNotu, string cevapKodu)
        {
            InitializeComponent();
            uygulamaYanitiNotu = cevapNotu;
            uygulamaYanitiKodu = cevapKodu;
            drpCevapKodlari.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // Enum.GetNames returns the names in order of their underlying values, so the list
            // follows that order.
            foreach (string item in Enum.GetNames(typeof(eFaturaCevapKodlari)))
                drpCevapKodlari.Items.Add(item);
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
            for (int i = 0; i < drpCevapKodlari.Items.Count; i++)
                if (!string.IsNullOrEmpty(uygulamaYanitiKodu) && (drpCevapKodlari.Items[i].Text == uygulamaYanitiKodu || drpCevapKodlari.Items[i].Text.StartsWith(uygulamaYanitiKodu + " ")))
                {
                    drpCevapKodlari.SelectedIndex = i;
                    break;
                }
            // A null note is shown as an empty box.
            txtUygulamaYanitiNotu.Text = uygulamaYanitiNotu ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            // The answer is checked first, and while it is missing the note message is not shown,
            // so the user sees one problem at a time.
            if (hata.Length == 0 && drpCevapKodlari.SelectedIndex < 0) hata = "Yanıt seçmelisiniz!";
            if (hata.Length == 0 && txtUygulamaYanitiNotu.Text.Trim().Length == 0) hata = "Not girmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            uygulamaYanitiKodu = drpCevapKodlari.Text.Trim();
            // The note is trimmed, so surrounding spaces and blank lines are not kept.
            uygulamaYanitiNotu = txtUygulamaYanitiNotu.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
