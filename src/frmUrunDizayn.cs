using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin
{
    /// <summary>
    /// Adds (id 0) or edits a product design: the product it is for and its XSLT file, stored
    /// zipped in eF_Dosyalar the way the setup wizard stores the default designs. A new design
    /// needs a file; an edit keeps the stored file unless another one is chosen.
    /// </summary>
    public partial class frmUrunDizayn : RadForm
    {
        private int urunDizaynId = 0;
        eF_Urun_Dizaynlari urunDizayn = null;
        /// <summary>
        /// The file chosen with btnDosyaSec; empty while none is chosen.
        /// </summary>
        string secilenDosyaYolu = "";
        /// <summary>
        /// The design loaded in FormuDoldur and the rows Kaydet adds are all saved through this one
        /// instance, which lives as long as the form.
        /// </summary>
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));

        public frmUrunDizayn(int urunDizaynId)
        {
            InitializeComponent();
            this.urunDizaynId = urunDizaynId;
            EventleriOlustur();
            FormuDoldur();
            this.ThemeName = Ayarlar.SilverTheme;
            btnDosyaSec.ThemeName = Ayarlar.SilverTheme;
            btnKaydet.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        private void EventleriOlustur()
        {
            btnDosyaSec.ButtonElement.ShowBorder = false;
            btnKaydet.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            // This is the colour the designer gives the buttons, so MouseLeave puts back the
            // starting look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnDosyaSec.MouseMove += (s, e) => { btnDosyaSec.BackColor = move; btnDosyaSec.Cursor = Cursors.Hand; };
            btnKaydet.MouseMove += (s, e) => { btnKaydet.BackColor = move; btnKaydet.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnDosyaSec.MouseLeave += (s, e) => { btnDosyaSec.BackColor = leave; };
            btnKaydet.MouseLeave += (s, e) => { btnKaydet.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };
            btnCancel.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; };
            btnDosyaSec.Click += (s, e) =>
            {
                using (OpenFileDialog dosyaAc = new OpenFileDialog())
                {
                    dosyaAc.Filter = "Xslt Dosyaları|*.xslt";
                    if (dosyaAc.ShowDialog() == DialogResult.OK)
                    {
                        secilenDosyaYolu = dosyaAc.FileName;
                        // The full path is kept for reading the file. The box gets only the name,
                        // which Kaydet stores and zips as name + ".xslt". For C:\d\fatura.xslt the
                        // box shows fatura, and the user may still edit it.
                        txtXsltDosyaAdi.Text = Path.GetFileNameWithoutExtension(dosyaAc.FileName);
                    }
                }
            };
            btnKaydet.Click += (s, e) =>
            {
                // The dialog closes only once the design is saved. A failed check or an exception
                // leaves it open.
                if (Kaydet())
                    this.DialogResult = DialogResult.OK;
            };
        }

        private void FormuDoldur()
        {
            DataTable urunler = new DataTable();
            urunler.Columns.Add("Id", typeof(int));
            urunler.Columns.Add("Adi", typeof(string));
            // Id is the enum's int value, the same number Kaydet writes to Urun_Id.
            foreach (UrunTipleri urun in new[] { UrunTipleri.eFatura, UrunTipleri.eArsiv, UrunTipleri.eIrsaliye, UrunTipleri.eMM, UrunTipleri.eSMM })
                urunler.Rows.Add((int)urun, urun.ToString());
            drpUrunTipleri.DisplayMember = "Adi";
            drpUrunTipleri.ValueMember = "Id";
            drpUrunTipleri.DataSource = urunler;

            // An id of 0 or less, or one with no row, gives a new-design form, and saving then
            // adds a row.
            if (urunDizaynId > 0)
                urunDizayn = lanraVoEnt.eF_Urun_Dizaynlari.FirstOrDefault(x => x.Id == urunDizaynId);
            if (urunDizayn == null)
            {
                this.Text = "Yeni ürün dizaynı ekle";
                return;
            }
            this.Text = "Ürün dizaynı düzenle : " + urunDizayn.Xslt_Dosya_Adi;
            drpUrunTipleri.SelectedValue = urunDizayn.Urun_Id;
            txtXsltDosyaAdi.Text = urunDizayn.Xslt_Dosya_Adi;
        }

        private bool Kaydet()
        {
            try
            {
                string hata = "";
                if (drpUrunTipleri.SelectedValue == null)
                    hata = "Ürün seçmelisiniz!";
                else if (urunDizayn == null && secilenDosyaYolu.Length == 0)
                    hata = "Dizayn dosyası seçmelisiniz!";
                else if (txtXsltDosyaAdi.Text.Trim().Length == 0)
                    hata = "Dizayn dosya adı boş geçilemez!";
                if (hata.Length > 0)
                {
                    MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // After a failed SaveChanges the added row stays in the context and urunDizayn
                // stays set, so another try saves that row instead of adding a second.
                if (urunDizayn == null)
                {
                    urunDizayn = new eF_Urun_Dizaynlari();
                    lanraVoEnt.eF_Urun_Dizaynlari.Add(urunDizayn);
                    urunDizayn.Firma_Id = (int)Ayarlar.SessionUser.Firma_Id;
                    urunDizayn.Durum_Kodu = 1;
                }
                urunDizayn.Urun_Id = Convert.ToInt32(drpUrunTipleri.SelectedValue);
                urunDizayn.Xslt_Dosya_Adi = txtXsltDosyaAdi.Text.Trim();

                // With no new file the stored zip is left as it is, so a changed name does not
                // rename the entry inside it.
                if (secilenDosyaYolu.Length > 0)
                {
                    // Re-encoded as UTF-8 before zipping, as the wizard does for its designs.
                    byte[] xslt = System.Text.Encoding.UTF8.GetBytes(File.ReadAllText(secilenDosyaYolu));
                    // An existing file row is overwritten in place. A new one is added only when
                    // the design has none.
                    eF_Dosyalar dosya = urunDizayn.eF_Dosyalar;
                    if (dosya == null)
                    {
                        dosya = new eF_Dosyalar();
                        lanraVoEnt.eF_Dosyalar.Add(dosya);
                        urunDizayn.eF_Dosyalar = dosya;
                    }
                    dosya.Dosya = GenelMethodlar.XsltDosyasiniZiple(urunDizayn.Xslt_Dosya_Adi + ".xslt", xslt);
                    dosya.Uzanti = ".zip";
                    dosya.Guncellenme_Tarihi = DateTime.Now;
                }

                lanraVoEnt.SaveChanges();
                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                return false;
            }
        }
    }
}
