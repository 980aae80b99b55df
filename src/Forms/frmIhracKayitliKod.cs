/*
 * Lists the export-registered exemption codes from IhracKayitliKodlari.Liste() as "code text"
 * entries, preselects the entry matching secilenIhracKayitliKod on Load, and on OK writes the
 * chosen entry back into that field.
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
    /// Picks an export-registered exemption code. After OK, secilenIhracKayitliKod holds the
    /// chosen "code text" entry.
    /// </summary>
    public partial class frmIhracKayitliKod : RadForm
    {
        public string secilenIhracKayitliKod = "";

        public frmIhracKayitliKod()
        {
            InitializeComponent();
            // DropDownList style blocks typing, so a selected item's text is always one of the
            // listed entries.
            drpIhracKayitliKodlari.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in IhracKayitliKodlari.Liste().Select(x => x.kodu + " " + x.adi))
                drpIhracKayitliKodlari.Items.Add(item);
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
            for (int i = 0; i < drpIhracKayitliKodlari.Items.Count; i++)
                if (!string.IsNullOrEmpty(secilenIhracKayitliKod) && (drpIhracKayitliKodlari.Items[i].Text == secilenIhracKayitliKod || drpIhracKayitliKodlari.Items[i].Text.StartsWith(secilenIhracKayitliKod + " ")))
                {
                    // Matching on the code plus a space keeps a stored "12" from selecting "123
                    // text"; when nothing matches, no entry is selected and OK asks for one.
                    drpIhracKayitliKodlari.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            // A selection is the only check made before accepting.
            if (hata.Length == 0 && drpIhracKayitliKodlari.SelectedIndex < 0) hata = "İhraç Kayıtlı Kod seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The whole "code text" entry is kept, not just the code before the first space as
            // frmOzelMatrah does.
            secilenIhracKayitliKod = drpIhracKayitliKodlari.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the dialog and leaves secilenIhracKayitliKod at its earlier value.
            DialogResult = DialogResult.Cancel;
        }
    }
}
