/*
 * Loads the company with the given id into the text boxes through a context owned by the form, or
 * leaves them empty when no such company is found. Saving checks the input in a fixed order, asks
 * for confirmation, creates the company and address entities when they are missing, copies every
 * field with empty optional ones stored as null, and commits with one SaveChanges. The dialog
 * closes with OK only when FirmaKaydet returns true, so a failed check, a No answer or an
 * exception keeps it open. The firma field holds the tracked entity from load to save, so an edit
 * updates that same row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin
{
    /// <summary>
    /// Adds (firmaId 0) or edits a company and its address. The firm type follows the length of
    /// the tax number as in the setup wizard: 10 digits a legal entity, 11 a person.
    /// </summary>
    public partial class frmFirma : RadForm
    {
        /// <summary>
        /// 0, or any id with no matching row, means a new company, because firma then stays null.
        /// </summary>
        private int firmaId = 0;
        /// <summary>
        /// Null until FormuDoldur finds a row or FirmaKaydet creates one. Whether it is null
        /// decides the window title, the confirmation text and whether a new entity is added.
        /// </summary>
        eF_Firmalar firma = null;
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());

        public frmFirma(int firmaId)
        {
            InitializeComponent();
            this.firmaId = firmaId;
            EventleriOlustur();
            FormuDoldur();
            this.ThemeName = Ayarlar.SilverTheme;
            btnKaydet.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        private void EventleriOlustur()
        {
            btnKaydet.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnKaydet.MouseMove += (s, e) => { btnKaydet.BackColor = move; btnKaydet.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnKaydet.MouseLeave += (s, e) => { btnKaydet.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };
            // Only digits are typed into the tax number.
            txtVknTckn.KeyPress += (s, e) => { if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true; };
            btnCancel.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; };
            btnKaydet.Click += (s, e) =>
            {
                // The dialog closes only on a successful save; otherwise the user can correct the
                // input and try again.
                if (FirmaKaydet())
                    this.DialogResult = DialogResult.OK;
            };
        }

        private void FormuDoldur()
        {
            // No query is made for an id of 0 or below, so firma stays null and the form opens in
            // new-company mode.
            if (firmaId > 0)
                firma = lanraVoEnt.eF_Firmalar.FirstOrDefault(x => x.Id == firmaId);
            if (firma == null)
            {
                this.Text = "Yeni firma ekle";
                return;
            }
            this.Text = "Firma düzenle : " + firma.Unvan;
            txtUnvan.Text = firma.Unvan;
            txtSubeUnvani.Text = firma.Sube_Unvani;
            txtVknTckn.Text = firma.Vkn_Tckn;
            txtVergiDairesi.Text = firma.Vergi_Dairesi;
            txtEposta.Text = firma.E_Posta;
            txtWebSitesi.Text = firma.Web_Sitesi;
            txtMersisNumarasi.Text = firma.Mersis_Numarasi;
            txtTicaretSicilNumarasi.Text = firma.Ticaret_Sicil_Numarasi;
            txtBayiNumarasi.Text = firma.Bayi_Numarasi;
            txtSubeNumarasi.Text = firma.Sube_Numarasi;
            txtKasaKodu.Text = firma.Kasa_Kodu;
            eF_Adresler adres = firma.eF_Adresler;
            // A company without an address leaves the address boxes empty; saving then creates an
            // address for it.
            if (adres != null)
            {
                txtCaddeSokak.Text = adres.Cadde_Sokak;
                txtBinaAdi.Text = adres.Bina_Adi;
                txtBinaNumarasi.Text = adres.Bina_Numarasi;
                txtKapiNumarasi.Text = adres.Kapi_Numarasi;
                txtKasabaKoy.Text = adres.Kasaba_Koy;
                txtMahalleSemtIlce.Text = adres.Mahalle_Semt_Ilce;
                txtSehirAdi.Text = adres.Sehir_Adi;
                txtPostaKodu.Text = adres.Posta_Kodu;
                txtUlkeAdi.Text = adres.Ulke_Adi;
                txtTelefonNumarasi.Text = adres.Telefon_Numarasi;
                txtFaksNumarasi.Text = adres.Fax_Numarasi;
            }
        }

        private bool FirmaKaydet()
        {
            try
            {
                string vknTckn = txtVknTckn.Text.Trim();
                string hata = "";
                // The checks stop at the first failure, so only one message is shown. For example,
                // an empty title with a 9-digit number reports only the title. The last check
                // looks for another active company with the same number and branch and excludes
                // this one by Id, so an edit does not clash with itself, while a new company's id
                // of 0 excludes nothing.
                if (txtUnvan.Text.Trim().Length == 0)
                    hata = "Unvan alanı boş geçilemez!";
                else if (vknTckn.Length != 10 && vknTckn.Length != 11)
                    hata = "Vkn/Tckn 10 ya da 11 haneli olmalıdır!";
                else if (txtVergiDairesi.Text.Trim().Length == 0)
                    hata = "Vergi dairesi alanı boş geçilemez!";
                else if (lanraVoEnt.eF_Firmalar.Any(x => x.Durum_Kodu == (int)DurumKodu.Aktif && x.Vkn_Tckn == vknTckn && x.Sube_Numarasi == txtSubeNumarasi.Text.Trim() && x.Id != firmaId))
                    hata = vknTckn + " Vkn/Tckn ve " + txtSubeNumarasi.Text.Trim() + " şube numarası ile kayıtlı firma mevcut!";
                if (hata.Length > 0)
                {
                    MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                string islem = firma == null ? "Firma oluşturulacak" : "Firma bilgileri güncellenecek";
                // Answering No returns false before anything is changed, so the form stays open
                // with nothing saved.
                if (DialogResult.Yes != MessageBox.Show(islem + ", emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return false;

                // A new company is marked active and given an upper-case GUID, and it is added to
                // the context before its fields are set; the context tracks it, so the values set
                // below are still saved.
                if (firma == null)
                {
                    firma = new eF_Firmalar();
                    lanraVoEnt.eF_Firmalar.Add(firma);
                    firma.Durum_Kodu = (int)DurumKodu.Aktif;
                    firma.Firma_Guid = Guid.NewGuid().ToString().ToUpper();
                }
                // An address is created for an existing company as well as a new one whenever it
                // has none, so the address fields below always have a target.
                if (firma.eF_Adresler == null)
                {
                    firma.eF_Adresler = new eF_Adresler();
                    lanraVoEnt.eF_Adresler.Add(firma.eF_Adresler);
                }

                // Validation has already limited the length to 10 or 11, so anything that is not
                // 10 digits is 11. For example, 1234567890 gives Sirket and an 11-digit number
                // gives Sahis.
                firma.Firma_Tipi = vknTckn.Length == 10 ? (int)FirmaTipleri.Sirket : (int)FirmaTipleri.Sahis;
                firma.Unvan = txtUnvan.Text.Trim();
                firma.Sube_Unvani = BosIseNull(txtSubeUnvani.Text);
                firma.Vkn_Tckn = vknTckn;
                firma.Vergi_Dairesi = txtVergiDairesi.Text.Trim();
                firma.E_Posta = BosIseNull(txtEposta.Text);
                firma.Web_Sitesi = BosIseNull(txtWebSitesi.Text);
                firma.Mersis_Numarasi = BosIseNull(txtMersisNumarasi.Text);
                firma.Ticaret_Sicil_Numarasi = BosIseNull(txtTicaretSicilNumarasi.Text);
                firma.Bayi_Numarasi = BosIseNull(txtBayiNumarasi.Text);
                // The wizard gives a new company the branch and till code DFLT.
                firma.Sube_Numarasi = txtSubeNumarasi.Text.Trim().Length > 0 ? txtSubeNumarasi.Text.Trim() : "DFLT";
                firma.Kasa_Kodu = txtKasaKodu.Text.Trim().Length > 0 ? txtKasaKodu.Text.Trim() : "DFLT";

                eF_Adresler adres = firma.eF_Adresler;
                adres.Cadde_Sokak = BosIseNull(txtCaddeSokak.Text);
                adres.Bina_Adi = BosIseNull(txtBinaAdi.Text);
                adres.Bina_Numarasi = BosIseNull(txtBinaNumarasi.Text);
                adres.Kapi_Numarasi = BosIseNull(txtKapiNumarasi.Text);
                adres.Kasaba_Koy = BosIseNull(txtKasabaKoy.Text);
                adres.Mahalle_Semt_Ilce = BosIseNull(txtMahalleSemtIlce.Text);
                adres.Sehir_Adi = BosIseNull(txtSehirAdi.Text);
                adres.Posta_Kodu = BosIseNull(txtPostaKodu.Text);
                // An empty country becomes Türkiye, and only that exact trimmed name sets the code
                // TR; any other country leaves Ulke_Kodu as it was.
                adres.Ulke_Adi = txtUlkeAdi.Text.Trim().Length > 0 ? txtUlkeAdi.Text.Trim() : "Türkiye";
                if (adres.Ulke_Adi == "Türkiye")
                    adres.Ulke_Kodu = "TR";
                adres.Telefon_Numarasi = BosIseNull(txtTelefonNumarasi.Text);
                adres.Fax_Numarasi = BosIseNull(txtFaksNumarasi.Text);

                // The company and its address are written together by this single call.
                lanraVoEnt.SaveChanges();
                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged and false is returned, so the dialog stays open.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                return false;
            }
        }

        private static string BosIseNull(string deger)
        {
            // Null, empty or whitespace-only input gives null; any other input is returned
            // trimmed. For example, " abc " gives "abc" and "   " gives null.
            return deger != null && deger.Trim().Length > 0 ? deger.Trim() : null;
        }
    }
}
