using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks one of the labels (mailbox aliases) registered for a customer's tax number, from the
    /// registered e-Fatura users or, for despatch lists, the registered e-İrsaliye users. After
    /// OK, etiket holds the label and kayitTarihi / etiketOlusturulmaTarihi its registration and
    /// label creation dates.
    /// </summary>
    public partial class frmErpEtiketSec : RadForm
    {
        public string etiket = "";
        public DateTime? kayitTarihi;
        public DateTime? etiketOlusturulmaTarihi;
        
        /// <summary>One row of a registered user list, read with its own parametrised query.</summary>
        private class EtiketKaydi
        {
            public string Etiket { get; set; }
            public DateTime? Kayit_Tarihi { get; set; }
            public DateTime? Etiket_Olusturulma_Tarihi { get; set; }
        }
        private List<EtiketKaydi> kayitlar = new List<EtiketKaydi>();

        public frmErpEtiketSec(string cariKod, string vknTckn, ListeTipleri belgeListesiTipi)
        {
            InitializeComponent();
            Text = "Etiket Seç : " + cariKod + " - " + vknTckn;
            string tablo = belgeListesiTipi.ToString().StartsWith("Eirsaliye") ? "eF_eIrsaliye_Kayitli_Kullanicilar" : "eF_eFatura_Kayitli_Kullanicilar";
            using (Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString()))
            {
                kayitlar = lanraVoEnt.Database.SqlQuery<EtiketKaydi>("select Etiket, Kayit_Tarihi, Etiket_Olusturulma_Tarihi from " + tablo + " where Vkn_Tckn = @p0", vknTckn)
                    .Where(x => !string.IsNullOrEmpty(x.Etiket)).ToList();
            }
            drpEtiketler.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in kayitlar.Select(x => x.Etiket).Distinct())
                drpEtiketler.Items.Add(item);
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
            for (int i = 0; i < drpEtiketler.Items.Count; i++)
                if (!string.IsNullOrEmpty(etiket) && (drpEtiketler.Items[i].Text == etiket || drpEtiketler.Items[i].Text.StartsWith(etiket + " ")))
                {
                    drpEtiketler.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpEtiketler.SelectedIndex < 0) hata = "Etiket seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            etiket = drpEtiketler.Text.Trim();
            EtiketKaydi kayit = kayitlar.First(x => x.Etiket == etiket);
            kayitTarihi = kayit.Kayit_Tarihi;
            etiketOlusturulmaTarihi = kayit.Etiket_Olusturulma_Tarihi;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
