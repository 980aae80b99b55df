using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks the document type offered for the product: invoice types for e-Fatura and e-Arşiv,
    /// despatch types for e-İrsaliye, the receipt types for e-MM and e-SMM. After OK, faturaTipi
    /// holds the chosen code.
    /// </summary>
    public partial class frmUrunTipleri : RadForm
    {
        public string faturaTipi = "";

        public frmUrunTipleri(UrunTipleri urunTipi)
        {
            InitializeComponent();
            drpTipler.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in TipleriGetir(urunTipi))
                drpTipler.Items.Add(item);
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
            for (int i = 0; i < drpTipler.Items.Count; i++)
                if (!string.IsNullOrEmpty(faturaTipi) && (drpTipler.Items[i].Text == faturaTipi || drpTipler.Items[i].Text.StartsWith(faturaTipi + " ")))
                {
                    drpTipler.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpTipler.SelectedIndex < 0) hata = "Tip seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            faturaTipi = drpTipler.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private static IEnumerable<string> TipleriGetir(UrunTipleri urunTipi)
        {
            switch (urunTipi)
            {
                case UrunTipleri.eArsiv:
                    return FaturaTipleri.eArsivListe.Select(x => x.Adi());
                case UrunTipleri.eIrsaliye:
                    return IrsaliyeTipleri.Liste.Select(x => x.Adi());
                case UrunTipleri.eMM:
                    return eMMFaturaTipleri.Liste.Select(x => x.Adi());
                case UrunTipleri.eSMM:
                    return eSMMFaturaTipleri.Liste.Select(x => x.Adi());
                default:
                    return FaturaTipleri.eFaturaListe.Select(x => x.Adi());
            }
        }
    }
}
