using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using System.Data;

namespace selveLin.Forms
{
    /// <summary>
    /// Changes the invoice profile of an ERP customer card. Whether the customer is a registered
    /// e-Fatura user is looked up again; a registered one gets the e-Fatura profiles, any other the
    /// e-Arşiv profile. After OK, eFaturaMukellefiMi is "EVET" or "HAYIR" and faturaProfili the
    /// chosen profile.
    /// </summary>
    public partial class frmCariFaturaProfiliDegistir : RadForm
    {
        public string faturaProfili = "";
        public string eFaturaMukellefiMi = "";

        public frmCariFaturaProfiliDegistir(DataRow cari, ListeTipleri belgeListesiTipi)
        {
            InitializeComponent();
            Text = "Fatura Profili Değiştir : " + cari["CariKod"] + " - " + cari["VknTckn"];
            eFaturaMukellefiMi = GenelMethodlar.eFaturaMukellefiMi(cari["VknTckn"].ToString()) == 1 ? "EVET" : "HAYIR";
            txtEfaturaMukellefi.Text = eFaturaMukellefiMi;
            faturaProfili = cari["FaturaProfili"].ToString();
            drpFaturaProfili.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in (eFaturaMukellefiMi == "EVET" ? eFaturaSenaryolari.Liste1 : eArsivSenaryolari.Liste1))
                drpFaturaProfili.Items.Add(item);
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
            for (int i = 0; i < drpFaturaProfili.Items.Count; i++)
                if (!string.IsNullOrEmpty(faturaProfili) && (drpFaturaProfili.Items[i].Text == faturaProfili || drpFaturaProfili.Items[i].Text.StartsWith(faturaProfili + " ")))
                {
                    drpFaturaProfili.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpFaturaProfili.SelectedIndex < 0) hata = "Fatura Profili seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            faturaProfili = drpFaturaProfili.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
