/*
 * Creates or edits one unit-code record (a name and a code) for the session user's company, using
 * an Entity Framework context that lives as long as the form. The constructor looks up the record
 * by id, and if none is found the form falls back to create mode. SetLanguage then hides whichever
 * of the add or update buttons does not apply. Both buttons call the same save routine, which
 * validates the fields, rejects a duplicate name within the company, asks for confirmation and
 * saves. DialogResult is set to OK only when that routine succeeds.
 */
using System.Linq;
using System;
using System.Drawing;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using selveLin.Tools;
using selveLin.Classes;

namespace selveLin
{
    public partial class frmBirimKodu : RadForm
    {
        /// <summary>
        /// Id of the record being edited; 0 means create mode, and is also forced when no row
        /// matches the given id.
        /// </summary>
        int BirimKodId;
        /// <summary>
        /// Entity tracked by eFinansEnt, so assigning its properties and calling SaveChanges
        /// updates the row; null in create mode until the first successful save.
        /// </summary>
        eF_Firma_Birim_Kodlari birimKodu;
        Entities eFinansEnt;
        
        public frmBirimKodu(int BirimKodId = 0)
        {
            birimKodu = null;
            eFinansEnt = new Entities(Ayarlar.EntityConnectionString());
            InitializeComponent();
            EventleriOlustur();
            this.BirimKodId = BirimKodId;
            birimKodu = eFinansEnt.eF_Firma_Birim_Kodlari.Where(x => x.Id == this.BirimKodId).FirstOrDefault();
            // An id with no matching row, for example 42, resets both the field and the parameter
            // to 0, so the next check and SetLanguage treat the form as a new record.
            if (birimKodu == null)
                this.BirimKodId = BirimKodId = 0;
            if (BirimKodId > 0)
            {
                BirimKodunuGetir();
            }
            // Must run after the lookup, because it reads both BirimKodId and birimKodu.
            SetLanguage();
            MaximizeBox = false;
            ThemeName = Ayarlar.SilverTheme;
            btnBirimKoduEkle.ThemeName = Ayarlar.SilverTheme;
            btnBirimKodunuGuncelle.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        void BirimKodunuGetir()
        {
            txtBirimAdi.Text = birimKodu.Birim_Adi;
            txtBirimKodu.Text = birimKodu.Birim_Kodu;
        }

        void SetLanguage()
        {
            if (BirimKodId == 0)
            {
                this.Text = "Yeni Birim Kodu";
                btnBirimKodunuGuncelle.Visible = false;
            }
            else
            {
                // birimKodu cannot be null here, since a non-zero id survives only when the lookup
                // found a row.
                this.Text = "Birim Kodu Düzenle - " + birimKodu.Birim_Adi;
                btnBirimKoduEkle.Visible = false;
            }
        }


        void EventleriOlustur()
        {
            // Chained assignment turns off the border on all three buttons at once.
            btnBirimKoduEkle.ButtonElement.ShowBorder =
            btnBirimKodunuGuncelle.ButtonElement.ShowBorder =
            btnCancel.ButtonElement.ShowBorder = false;

            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnBirimKoduEkle.MouseMove += (s, e) => { btnBirimKoduEkle.BackColor = move; btnBirimKoduEkle.Cursor = Cursors.Hand; };
            btnBirimKodunuGuncelle.MouseMove += (s, e) => { btnBirimKodunuGuncelle.BackColor = move; btnBirimKodunuGuncelle.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };

            btnBirimKoduEkle.MouseLeave += (s, e) => btnBirimKoduEkle.BackColor = leave;
            btnBirimKodunuGuncelle.MouseLeave += (s, e) => btnBirimKodunuGuncelle.BackColor = leave;
            btnCancel.MouseLeave += (s, e) => btnCancel.BackColor = leave;

            // Replaces each typed character with its upper-case form, so entered names and codes
            // come out upper-case.
            txtBirimAdi.KeyPress += (s, e) => { e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0]; };
            txtBirimKodu.KeyPress += (s, e) => { e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0]; };
        }

        private void btnBirimKoduEkle_Click(object sender, EventArgs e)
        {
            if (birimKodunuGuncelleYadaEkle())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnBirimKodunuGuncelle_Click(object sender, EventArgs e)
        {
            if (birimKodunuGuncelleYadaEkle())
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        bool birimKodunuGuncelleYadaEkle()
        {
            bool result = false;
            try
            {
                string msg = "";
                // Checks run in order, and the duplicate message overwrites an empty-field
                // message; only the last message set is shown.
                if (txtBirimAdi.Text.Trim().Length == 0)
                {
                    msg = "Birim Adı Girmelisiniz!";
                }
                else if (txtBirimKodu.Text.Trim().Length == 0)
                {
                    msg = "Birim Kodu Girmelisiniz!";
                }
                // Compares the untrimmed name text, and only against rows of the session user's
                // company.
                eF_Firma_Birim_Kodlari bkod = eFinansEnt.eF_Firma_Birim_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Birim_Adi==txtBirimAdi.Text).FirstOrDefault();
                // A match counts as a duplicate only if it is a different row, so saving an edited
                // record under its own unchanged name passes.
                if (bkod != null && (birimKodu == null || bkod.Id != birimKodu.Id))
                {
                    msg = "Birim adı " + bkod.Birim_Adi + " ve birim Kodu " + bkod.Birim_Kodu + " olan birim sistemde mevcut, farklı bir birim adı ve kodu deneyin!";
                }
                if (msg.Length > 0)
                {
                    MessageBox.Show(msg, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                string sorgutext = birimKodu == null ? "Birim kodu oluşturulacak" : "Birim kodu bilgileri güncellenecek";
                // Answering No returns false without saving; DialogResult stays unset, so the
                // dialog stays open.
                if (DialogResult.Yes == MessageBox.Show(sorgutext + ", emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    bool yeniEkleme = false;
                    if (birimKodu == null)
                    {
                        yeniEkleme = true;
                        // The new entity is kept in birimKodu, so pressing a button again after a
                        // successful add updates this row instead of inserting a second one.
                        birimKodu = new eF_Firma_Birim_Kodlari();
                    }
                    birimKodu.Firma_Id = Ayarlar.SessionUser.Firma_Id.Value;
                    birimKodu.Birim_Adi = txtBirimAdi.Text;
                    birimKodu.Birim_Kodu = txtBirimKodu.Text;
                    birimKodu.Guncellenme_Tarihi = DateTime.Now;
                    if (yeniEkleme == true)
                    {
                        eFinansEnt.eF_Firma_Birim_Kodlari.Add(birimKodu);
                    }
                    // Exceptions from the query or from saving reach the catch block, which logs
                    // them and leaves result false.
                    eFinansEnt.SaveChanges();
                    result = true;
                    MessageBox.Show("İşlem başarılı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Classes.Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
            return result;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form and reports Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
