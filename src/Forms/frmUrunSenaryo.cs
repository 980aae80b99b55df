/*
 * Lets the user pick one profile from a list that depends on the product type. The constructor
 * fills the drop-down from SenaryolariGetir, and the Load handler preselects the entry matching
 * urunSenaryo. btnOk_Click then writes the chosen entry back to urunSenaryo and closes with OK.
 * Cancel closes without touching the field, so callers should read it only after an OK result.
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
    /// Picks the profile (scenario) offered for the product. After OK, urunSenaryo holds the
    /// chosen code.
    /// </summary>
    public partial class frmUrunSenaryo : RadForm
    {
        public string urunSenaryo = "";

        public frmUrunSenaryo(UrunTipleri urunTipi)
        {
            InitializeComponent();
            // DropDownList style blocks free typing, so the Text read on OK is the selected
            // entry's text.
            drpSenaryolar.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in SenaryolariGetir(urunTipi))
                drpSenaryolar.Items.Add(item);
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
            for (int i = 0; i < drpSenaryolar.Items.Count; i++)
                if (!string.IsNullOrEmpty(urunSenaryo) && (drpSenaryolar.Items[i].Text == urunSenaryo || drpSenaryolar.Items[i].Text.StartsWith(urunSenaryo + " ")))
                {
                    // The first match wins. With urunSenaryo "A", an entry "A B" matches but "AB"
                    // does not, because of the added space. An empty value selects nothing.
                    drpSenaryolar.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            // Each check runs only while hata is still empty, so only the first failure is
            // reported.
            if (hata.Length == 0 && drpSenaryolar.SelectedIndex < 0) hata = "Profil seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here leaves the dialog open and urunSenaryo unchanged.
                return;
            }
            urunSenaryo = drpSenaryolar.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private static IEnumerable<string> SenaryolariGetir(UrunTipleri urunTipi)
        {
            // Any UrunTipleri value other than the four named cases gets the default list. Some
            // lists are mapped through Adi(), and the others are used as strings as they stand.
            switch (urunTipi)
            {
                case UrunTipleri.eArsiv:
                    return eArsivSenaryolari.Liste2.Select(x => x.Adi());
                case UrunTipleri.eIrsaliye:
                    return eIrsaliyeSenaryolari.Liste1;
                case UrunTipleri.eMM:
                    return eMMSenaryolari.Liste2.Select(x => x.Adi());
                case UrunTipleri.eSMM:
                    return eSMMSenaryolari.Liste1;
                default:
                    return eFaturaSenaryolari.Liste1;
            }
        }
    }
}
