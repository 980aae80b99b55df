/*
 * Dialog for creating or editing one product series record (prefix, year, counter) and the rule
 * that decides which documents it applies to. The constructor loads the record by id through an
 * entity context kept for the form's whole life. It then fills the product dropdown and, in edit
 * mode, copies the stored values into the controls. The scenario and type grids are rebuilt from
 * static lists whenever a product is chosen. Both action buttons run the same save routine, which
 * validates input, rejects conflicts with the firm's other series for the same product and year,
 * then inserts or updates through the shared context.
 */
using selveLin.Classes;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin
{
    public partial class frmUrunSeri : RadForm
    {
        /// <summary>
        /// Id of the record being edited; 0 means the form runs in new-record mode, which
        /// SayfaDiliniAyarla, GridleriAyarla and the save routine all test.
        /// </summary>
        int urunSeriId;
        /// <summary>
        /// Stays false while the constructor fills the dropdown, so the SelectedIndexChanged
        /// handler does not rebuild the grids before the record is loaded; it is set true once
        /// setup is done.
        /// </summary>
        bool formLoad;
        /// <summary>
        /// Entity being edited, tracked by lanraVoEnt; null in new mode until a save attempt
        /// creates one.
        /// </summary>
        eF_Urun_Serileri urunSeri;
        /// <summary>
        /// One context serves the whole form: the initial lookup, every conflict query and
        /// SaveChanges go through it, which is how edits to urunSeri reach the database without an
        /// explicit attach.
        /// </summary>
        Entities lanraVoEnt;
        /// <summary>
        /// Either argument may be 0. A nonzero urunSeriId that matches no row falls back to new
        /// mode; a nonzero urunTipiId limits the dropdown to that single product.
        /// </summary>
        public frmUrunSeri(int urunSeriId = 0, int urunTipiId = 0)
        {
            formLoad = false;
            urunSeri = null;
            lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
            InitializeComponent();
            // Handlers are wired before the dropdown is filled, but formLoad is still false, so
            // filling and selecting in it does not trigger GridleriAyarla.
            EventleriOlustur();

            this.urunSeriId = urunSeriId;
            // If no row has this id, urunSeri stays null and both the field and the parameter are
            // reset to 0, so every step below treats the form as a new record.
            urunSeri = lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id == urunSeriId);
            if (urunSeri == null)
                this.urunSeriId = urunSeriId = 0;

            // Must run before AyarlariGetir: it selects the stored product, and AyarlariGetir only
            // builds the grids when that selection is past the placeholder row.
            DropDownListiDoldur(urunTipiId);
            if (urunSeriId > 0)
            {
                AyarlariGetir();
            }
            SayfaDiliniAyarla();

            drpUrunTipleri.DropDownStyle = RadDropDownStyle.DropDownList;

            this.ThemeName = Ayarlar.SilverTheme;
            btnUrunSeriEkle.ThemeName = Ayarlar.SilverTheme;
            btnUrunSerisiniGuncelle.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            gvUrunSenaryo.ThemeName = Ayarlar.SilverTheme;
            gvUrunTipi.ThemeName = Ayarlar.SilverTheme;

            // From here on, a product change in the dropdown rebuilds the grids.
            formLoad = true;

            // Title bar text is bold and centred across the full width of the bar.
            this.FormElement.TitleBar.Font = new Font("Arial", 10, FontStyle.Bold);
            FormElement.TitleBar.TitlePrimitive.StretchHorizontally = true;
            FormElement.TitleBar.TitlePrimitive.TextAlignment = ContentAlignment.MiddleCenter;
            this.lblUrunSeciniz.Select();
        }
        /// <summary>
        /// Sets hover colours on the three buttons, restricts typing in the header text boxes, and
        /// wires the controls that enable or disable the rule and backdating group boxes; runs once
        /// from the constructor.
        /// </summary>
        void EventleriOlustur()
        {
            btnUrunSeriEkle.ButtonElement.ShowBorder = false;
            btnUrunSerisiniGuncelle.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            // leave matches the designer's back colour for these buttons, so leaving restores the
            // original look; move is the hover colour.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnUrunSeriEkle.MouseMove += (s, e) =>
            {
                btnUrunSeriEkle.BackColor = move;
                btnUrunSeriEkle.Cursor = Cursors.Hand;
            };
            btnUrunSerisiniGuncelle.MouseMove += (s, e) =>
            {
                btnUrunSerisiniGuncelle.BackColor = move;
                btnUrunSerisiniGuncelle.Cursor = Cursors.Hand;
            };
            btnCancel.MouseMove += (s, e) =>
            {
                btnCancel.BackColor = move;
                btnCancel.Cursor = Cursors.Hand;
            };
            btnUrunSeriEkle.MouseLeave += (s, e) =>
            {
                btnUrunSeriEkle.BackColor = leave;
            };
            btnUrunSerisiniGuncelle.MouseLeave += (s, e) =>
            {
                btnUrunSerisiniGuncelle.BackColor = leave;
            };
            btnCancel.MouseLeave += (s, e) =>
            {
                btnCancel.BackColor = leave;
            };

            // Height grows by 35 pixels once, when the form is first loaded.
            Load += (s, e) =>
            {
                Height = Height + 35;
            };
            // Each typed character is replaced with its upper-case form before it reaches the box.
            txtUrunOnEk.KeyPress += (s, e) => { e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0]; };
            // Only digits and backspace (char 8) are accepted; any other key is swallowed by
            // setting Handled.
            this.txtYil.KeyPress += (s, e) =>
            {
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8) e.Handled = true;
            };
            // Same digit-only filter as the year box.
            this.txtSayac.KeyPress += (s, e) =>
            {
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8) e.Handled = true;
            };

            // Index 0 is the placeholder row, so choosing it leaves the grids as they are.
            drpUrunTipleri.SelectedIndexChanged += (s, e) =>
            {
                if (formLoad && drpUrunTipleri.SelectedIndex > 0)
                {
                    GridleriAyarla();
                }
            };
            // Each radio handler acts only when its own button becomes checked, so one set of
            // enable states applies at a time. All-documents mode: rule group off, backdating
            // group on.
            this.rbTumFaturalarIcinMi.ToggleStateChanged += (s, e) =>
            {
                if (rbTumFaturalarIcinMi.IsChecked)
                {
                    gbKuralaGore.Enabled = false;
                    gbGecmiseDonuk.Enabled = true;
                }
            };
            // ERP mode: both groups off, since the save routine stores neither rules nor
            // backdating for it.
            this.rbSeriTakibiErpdenAlinsin.ToggleStateChanged += (s, e) =>
            {
                if (rbSeriTakibiErpdenAlinsin.IsChecked)
                {
                    gbKuralaGore.Enabled = false;
                    gbGecmiseDonuk.Enabled = false;
                }
            };
            // Rule mode: both the rule group and the backdating group are on.
            this.rbKuralaGore.ToggleStateChanged += (s, e) =>
            {
                if (rbKuralaGore.IsChecked)
                {
                    gbKuralaGore.Enabled = true;
                    gbGecmiseDonuk.Enabled = true;
                }
            };
            // The day-count box is usable only while the backdating switch is on; the save routine
            // reads it only in that case too.
            this.tsSeriGecmiseDonukFaturalarIcinKullanilsin.CheckedChanged += (s, e) =>
            {
                if (tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked)
                {
                    gbGunFarki.Enabled = true;
                }
                else
                {
                    gbGunFarki.Enabled = false;
                }
            };
        }
        /// <summary>
        /// Binds the dropdown to a DataTable of enum values (Id is the integer value, Name the enum
        /// name) with a placeholder row at index 0 whose Id is -1. The save routine's SelectedIndex
        /// == 0 test depends on that placeholder being first.
        /// </summary>
        private void DropDownListiDoldur(int urunTipiId)
        {
            drpUrunTipleri.ValueMember = "Id";
            drpUrunTipleri.DisplayMember = "Name";
            DataTable dt = null;
            if (urunTipiId > 0)
            {
                // A specific product type was requested: list only the enum value whose integer
                // equals urunTipiId.
                dt = Enum.GetValues(typeof(UrunTipleri)).Cast<UrunTipleri>().Where(x => (int)x == urunTipiId).Select(x => new { Id = (int)x, Name = x.ToString() }).CopyToDataTable();
            }
            else
            {
                // Otherwise list the five product types this form handles.
                dt = Enum.GetValues(typeof(UrunTipleri)).Cast<UrunTipleri>().Where(x => x == UrunTipleri.eFatura || x == UrunTipleri.eArsiv || x == UrunTipleri.eMM || x == UrunTipleri.eSMM || x == UrunTipleri.eIrsaliye).Select(x => new { Id = (int)x, Name = x.ToString() }).CopyToDataTable();
            }
            DataRow row = dt.NewRow();
            row["Id"] = -1;
            row["Name"] = "Ürün Seçiniz...";
            dt.Rows.InsertAt(row, 0);
            drpUrunTipleri.DataSource = dt;

            // In edit mode, select the stored product; this runs while formLoad is false, so it
            // does not build the grids.
            if (urunSeri != null) drpUrunTipleri.SelectedValue = urunSeri.Urun_Id;
        }
        /// <summary>
        /// Copies the loaded record into the controls. Only called when urunSeri was found, so it
        /// reads urunSeri without a null check.
        /// </summary>
        private void AyarlariGetir()
        {
            txtUrunOnEk.Text = urunSeri.On_Ek;
            txtYil.Text = urunSeri.Yil.ToString();
            txtSayac.Text = urunSeri.Sayac.ToString();
            // Grids are built here explicitly because the dropdown selection made earlier was
            // suppressed by formLoad; GridleriAyarla then ticks the stored scenarios and types.
            if (drpUrunTipleri.SelectedIndex > 0)
            {
                GridleriAyarla();
            }
            txtVknTckn.Text = urunSeri.Vkn_Tckn;
            // Flags are tested in order, so a record with both the all-documents and the ERP flag
            // set opens as all-documents, and a record with neither opens in rule mode. The enable
            // states repeat those of the radio handlers.
            if (urunSeri.Tum_Faturalar_Icin_Mi == 1)
            {
                rbTumFaturalarIcinMi.IsChecked = true;
                gbKuralaGore.Enabled = false;
                gbGecmiseDonuk.Enabled = true;
            }
            else if (urunSeri.Seri_Takibi_Erpden_Alinsin == 1)
            {
                rbSeriTakibiErpdenAlinsin.IsChecked = true;
                gbKuralaGore.Enabled = false;
                gbGecmiseDonuk.Enabled = false;
            }
            else
            {
                rbKuralaGore.IsChecked = true;
                gbKuralaGore.Enabled = true;
                gbGecmiseDonuk.Enabled = true;
            }
            // Backdating is restored only when its flag is 1; otherwise the switch and day box
            // keep their designer defaults.
            if (urunSeri.Gecmise_Donuk_Faturalar_Icin_Mi == 1)
            {
                tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked = true;
                txtGecmiseDonukGunSayisi.Text = urunSeri.Gecmise_Donuk_Gun_Sayisi.ToString();
            }
        }
        /// <summary>
        /// Rebinds both grids to the scenario and type lists of the selected product, then, when
        /// editing that same product, ticks the rows stored on the record. Each list becomes rows
        /// with a Secili flag, an Id and a name; the column names used below and in the save
        /// routine must match these property names.
        /// </summary>
        private void GridleriAyarla()
        {
            // Cases are the integer values of the product enum carried by the dropdown's Id
            // column. A value with no case leaves both grids bound to whatever they had before.
            switch ((int)drpUrunTipleri.SelectedValue)
            {
                case 1:
                    // For this product only two scenarios are offered, picked by comparing Id()
                    // with those of the two named entries.
                    gvUrunSenaryo.DataSource = eFaturaSenaryolari.Liste2.Where(x => x.Id() == eFaturaSenaryolari.IHRACAT.Id() || x.Id() == eFaturaSenaryolari.YOLCUBERABERFATURA.Id()).Select(x => new { Secili = false, Id = x.Id(), Senaryo = x.Adi() }).CopyToDataTable();
                    gvUrunTipi.DataSource = FaturaTipleri.eFaturaListe.Select(x => new { Secili = false, Id = x.Id(), UrunTipi = x.Adi() }).CopyToDataTable();
                    break;
                case 2:
                    gvUrunSenaryo.DataSource = eArsivSenaryolari.Liste2.Select(x => new { Secili = false, Id = x.Id(), Senaryo = x.Adi() }).CopyToDataTable();
                    // Uses the same type list as case 1.
                    gvUrunTipi.DataSource = FaturaTipleri.eFaturaListe.Select(x => new { Secili = false, Id = x.Id(), UrunTipi = x.Adi() }).CopyToDataTable();
                    break;
                case 5:
                    gvUrunSenaryo.DataSource = eMMSenaryolari.Liste2.Select(x => new { Secili = false, Id = x.Id(), Senaryo = x.Adi() }).CopyToDataTable();
                    gvUrunTipi.DataSource = eMMFaturaTipleri.Liste.Select(x => new { Secili = false, Id = x.Id(), UrunTipi = x.Adi() }).CopyToDataTable();
                    break;
                case 6:
                    gvUrunSenaryo.DataSource = eSMMSenaryolari.Liste2.Select(x => new { Secili = false, Id = x.Id(), Senaryo = x.Adi() }).CopyToDataTable();
                    gvUrunTipi.DataSource = eSMMFaturaTipleri.Liste.Select(x => new { Secili = false, Id = x.Id(), UrunTipi = x.Adi() }).CopyToDataTable();
                    break;
                case 4:
                    gvUrunSenaryo.DataSource = eIrsaliyeSenaryolari.Liste2.Select(x => new { Secili = false, Id = x.Id(), Senaryo = x.Adi() }).CopyToDataTable();
                    gvUrunTipi.DataSource = IrsaliyeTipleri.Liste.Select(x => new { Secili = false, Id = x.Id(), UrunTipi = x.Adi() }).CopyToDataTable();
                    break;

            }
            // Stored ticks are restored only when the selected product equals the record's
            // product; after switching to another product all rows start unticked.
            if (urunSeriId > 0 && urunSeri.Urun_Id == (int)drpUrunTipleri.SelectedValue)
            {
                List<int> EskiUrunSenaryolari = new List<int>();
                List<int> EskiUrunTipleri = new List<int>();
                if (!string.IsNullOrEmpty(urunSeri.Urun_Senaryolari))
                {
                    // Stored lists are comma-separated integer ids: "3,7" becomes [3, 7], and the
                    // rows with Id 3 and 7 get ticked below.
                    EskiUrunSenaryolari = urunSeri.Urun_Senaryolari.Split(',').Select(x => Convert.ToInt32(x)).ToList();
                }
                if (!string.IsNullOrEmpty(urunSeri.Urun_Tipleri))
                {
                    EskiUrunTipleri = urunSeri.Urun_Tipleri.Split(',').Select(x => Convert.ToInt32(x)).ToList();
                }
                foreach (var item in EskiUrunSenaryolari)
                {
                    gvUrunSenaryo.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == item).Cells["Secili"].Value = true;
                }
                foreach (var item in EskiUrunTipleri)
                {
                    gvUrunTipi.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == item).Cells["Secili"].Value = true;
                }
            }
            // Id stays as a hidden column because the save routine reads it to build the stored id
            // lists; the name is read-only so only the tick column can be edited.
            gvUrunSenaryo.Columns["Id"].IsVisible = false;
            gvUrunSenaryo.Columns["Senaryo"].ReadOnly = true;
            gvUrunSenaryo.Columns["Senaryo"].HeaderText = "Ürün Senaryo";

            GridViewCheckBoxColumn col2 = gvUrunSenaryo.Columns["Secili"] as GridViewCheckBoxColumn;
            // A header check box lets the user tick or clear every row at once.
            col2.EnableHeaderCheckBox = true;
            gvUrunSenaryo.Columns["Secili"].HeaderText = "Tümünü Seç";

            // Column widths are refitted because the row set changes with each product.
            gvUrunSenaryo.BestFitColumns();

            gvUrunTipi.Columns["Id"].IsVisible = false;
            gvUrunTipi.Columns["UrunTipi"].ReadOnly = true;
            gvUrunTipi.Columns["UrunTipi"].HeaderText = "Ürün Tipi";

            GridViewCheckBoxColumn col1 = gvUrunTipi.Columns["Secili"] as GridViewCheckBoxColumn;
            col1.EnableHeaderCheckBox = true;
            gvUrunTipi.Columns["Secili"].HeaderText = "Tümünü Seç";

            gvUrunTipi.BestFitColumns();
        }
        /// <summary>
        /// Sets the caption and shows only the button that fits the mode.
        /// </summary>
        private void SayfaDiliniAyarla()
        {
            if (urunSeriId == 0)
            {
                this.Text = "Yeni Seri";
                this.btnUrunSerisiniGuncelle.Visible = false;
                // In new mode the add button takes the update button's slot, so the single visible
                // button sits where the update button would be.
                this.btnUrunSeriEkle.Location = this.btnUrunSerisiniGuncelle.Location;
            }
            else
            {
                // Edit mode shows the record's prefix in the caption.
                this.Text = "Seri Düzenle - " + urunSeri.On_Ek;
                this.btnUrunSeriEkle.Visible = false;
            }
        }
        /// <summary>
        /// Runs the shared save routine; OK closes the modal dialog and reports success to the
        /// caller.
        /// </summary>
        private void btnUrunSeriEkle_Click(object sender, EventArgs e)
        {
            if (UrunSerisiniGuncelleYadaEkle())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // After a failed insert, the next attempt must start from a fresh entity. The
                // failed attempt may have filled fields on an object, or added it to the context,
                // so an added one is detached here.
                if (urunSeri != null && lanraVoEnt.Entry(urunSeri).State == EntityState.Added)
                {
                    lanraVoEnt.Entry(urunSeri).State = EntityState.Detached;
                }
                urunSeri = null;
            }
        }
        /// <summary>
        /// Same save routine as the add button. On failure the loaded entity stays in urunSeri, so
        /// the next attempt again targets the same row.
        /// </summary>
        private void btnUrunSerisiniGuncelle_Click(object sender, EventArgs e)
        {
            if (UrunSerisiniGuncelleYadaEkle())
            {
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Returns true only after SaveChanges succeeds. Validation errors, a declined confirmation
        /// and every conflict check return false, as does any exception. Order: field checks,
        /// duplicate prefix check, confirmation, reset of the rule fields, mode-specific conflict
        /// checks, then save.
        /// </summary>
        bool UrunSerisiniGuncelleYadaEkle()
        {
            bool Guncellendi = false;
            try
            {
                #region Hata Kontrolleri
                string hata = "";
                // Checks run in order and only the first failing message is shown. SelectedIndex 0
                // is the placeholder row, so it counts as no product chosen.
                if (drpUrunTipleri.DataSource == null || drpUrunTipleri.Items == null || drpUrunTipleri.Items.Count == 0 || drpUrunTipleri.SelectedIndex == 0)
                {
                    hata = "Ürün Seçmelisiniz!";
                }
                else if (txtUrunOnEk.Text.Trim().Length == 0)
                {
                    hata = "Ön Ek Girmelisiniz!";
                }
                else if (txtUrunOnEk.Text.Contains(" "))
                {
                    // The space test runs on the untrimmed text, so a leading or trailing space is
                    // reported here before the length check; " AB" gives this message.
                    hata = "Ön Ek Boşluk İçermemelidir!";
                }
                else if (txtUrunOnEk.Text.Trim().Length != 3)
                {
                    // The prefix must be exactly three characters: "ABC" passes, "AB" or "ABCD"
                    // fail.
                    hata = "Ön Ek 3 Karakterden Oluşmalıdır!";
                }
                else if (txtYil.Text.Trim().Length == 0)
                {
                    hata = "Yıl Girmelisiniz!";
                }
                else if (txtSayac.Text.Trim().Length == 0)
                {
                    hata = "Sayaç Girmelisiniz!";
                }
                else if (tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked && txtGecmiseDonukGunSayisi.Text.Length == 0)
                {
                    // The day count is needed only with the backdating switch on; the next check
                    // compares the text with "0".
                    hata = "Geçmişe dönük gün sayısı girmelisiniz!";
                }
                else if (tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked && txtGecmiseDonukGunSayisi.Text == "0")
                {
                    hata = "Geçmişe dönük gün sayısı sıfırdan büyük olmalıdır!";
                }
                if (hata.Length > 0)
                {
                    MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                hata = "";
                // SelectedValue is the Id column of the chosen dropdown row; the year box accepts
                // only typed digits.
                var urunId = Convert.ToInt32(drpUrunTipleri.SelectedValue);
                var yil = Convert.ToInt32(txtYil.Text);
                // Looks for a series of the same firm with the same product, prefix and year; if
                // several exist, the one with the highest Id is taken.
                var eFUrunSeri = lanraVoEnt.eF_Urun_Serileri.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                                            && x.Urun_Id == urunId
                                                            && x.On_Ek == txtUrunOnEk.Text
                                                            && x.Yil == yil)
                                                            .OrderByDescending(x => x.Id).FirstOrDefault();
                // A match is a conflict unless it is the record being edited, so saving an
                // unchanged record passes this check.
                if (eFUrunSeri != null && (urunSeri == null || eFUrunSeri.Id != urunSeri.Id))
                {
                    hata = $"Ürün {drpUrunTipleri.SelectedItem.Text}, ön eki {eFUrunSeri.On_Ek} ve yılı {eFUrunSeri.Yil} olan seri sistemde mevcut, farklı bir ürün, ön ek ve yıl deneyin!";
                }
                if (hata.Length > 0)
                {
                    MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                #endregion
                // The confirmation text depends on the mode; answering No skips the save and
                // returns false without another message.
                string hataneDemek = urunSeriId == 0 ? "Seri oluşturulacak" : "Seri bilgileri güncellenecek";
                if (DialogResult.Yes == MessageBox.Show(hataneDemek + ", emin misiniz ?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    bool yeniKayit = false;
                    // urunSeri is null in new mode, including after a failed add attempt reset it.
                    if (urunSeri == null)
                    {
                        yeniKayit = true;
                        urunSeri = new eF_Urun_Serileri();
                    }
                    urunSeri.Durum_Kodu = 1;
                    urunSeri.Firma_Id = Ayarlar.SessionUser.Firma_Id.Value;
                    urunSeri.Urun_Id = (int)drpUrunTipleri.SelectedValue;
                    if (yeniKayit)
                    {
                        // Creation time is set only for a new record, so updates keep the original
                        // value.
                        urunSeri.Eklenme_Tarihi = DateTime.Now;
                    }
                    urunSeri.On_Ek = txtUrunOnEk.Text;
                    urunSeri.Yil = Convert.ToInt32(txtYil.Text);
                    urunSeri.Sayac = Convert.ToInt32(txtSayac.Text);
                    // Every mode-specific field is cleared first so that switching mode leaves no
                    // stale rules; the chosen branch below sets only its own fields. A rule-based
                    // record saved in ERP mode thus loses its scenario, type and Vkn/Tckn lists.
                    urunSeri.Tum_Faturalar_Icin_Mi = 0;
                    urunSeri.Urun_Senaryolari = null;
                    urunSeri.Urun_Tipleri = null;
                    urunSeri.Vkn_Tckn = null;
                    urunSeri.Gecmise_Donuk_Faturalar_Icin_Mi = 0;
                    urunSeri.Gecmise_Donuk_Gun_Sayisi = 0;
                    urunSeri.Seri_Takibi_Erpden_Alinsin = 0;


                    // ERP mode: any other series for the same firm, product and year that is not
                    // ERP-driven blocks it.
                    if (rbSeriTakibiErpdenAlinsin.IsChecked)
                    {
                        urunSeri.Seri_Takibi_Erpden_Alinsin = 1;
                        var eFUrunSeriErpdenAlinsin = lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id != urunSeri.Id
                                                                        && x.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                                                        && x.Urun_Id == urunId
                                                                        && x.Yil == yil
                                                                        && x.Seri_Takibi_Erpden_Alinsin == 0
                                                                        );
                        if (eFUrunSeriErpdenAlinsin != null)
                        {
                            MessageBox.Show($"Sistemde, {(eFUrunSeriErpdenAlinsin.Tum_Faturalar_Icin_Mi == 1 ? "seri tüm faturalar için geçerli olsun ayarına sahip " : "kurala göre çalışan ")}seri mevcut iken\nseri takibi erpden alınsın serisi eklenemez!\n\nMevcut seri : {eFUrunSeriErpdenAlinsin.On_Ek}", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                    else
                    {
                        // All-documents and rule modes share this branch; the flag is 1 only for
                        // all-documents.
                        urunSeri.Tum_Faturalar_Icin_Mi = rbTumFaturalarIcinMi.IsChecked ? 1 : 0;
                        // The reverse of the ERP check: an existing ERP series for the same firm,
                        // product and year blocks any other mode, so the two kinds never share a
                        // product and year.
                        var eFUrunSeriTumFaturalar = lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id != urunSeri.Id
                                                                        && x.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                                                        && x.Urun_Id == urunId
                                                                        && x.Yil == yil
                                                                        && x.Seri_Takibi_Erpden_Alinsin == 1
                                                                        );
                        if (eFUrunSeriTumFaturalar != null)
                        {
                            MessageBox.Show($"Sistemde, seri takibi erpden alınsın serisi mevcut iken\ntüm faturalar için geçerli olan veya kurala göre çalışan bir seri eklenemez!\n\nMevcut seri : {eFUrunSeriTumFaturalar.On_Ek}", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        // The day count stays 0 when backdating is off; when on, its text has
                        // already passed the empty and "0" checks.
                        int gecmiseDonukGunSayisi = 0;
                        if (tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked)
                        {
                            gecmiseDonukGunSayisi = Convert.ToInt32(txtGecmiseDonukGunSayisi.Text);
                            urunSeri.Gecmise_Donuk_Faturalar_Icin_Mi = 1;
                            urunSeri.Gecmise_Donuk_Gun_Sayisi = gecmiseDonukGunSayisi;
                        }
                        else
                        {
                            urunSeri.Gecmise_Donuk_Faturalar_Icin_Mi = 0;
                            urunSeri.Gecmise_Donuk_Gun_Sayisi = gecmiseDonukGunSayisi;
                        }
                        // Rejects if another all-documents series exists with the same backdating
                        // setting: both not backdated, or both backdated with the same day count.
                        // An existing one backdated 5 days blocks a new one backdated 5 days, but
                        // not one backdated 7 days or not backdated. This check runs in rule mode
                        // too.
                        var eFUrunSeriTumFaturalar2 = lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id != urunSeri.Id
                                                                        && x.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                                                        && x.Urun_Id == urunId
                                                                        && x.Yil == yil
                                                                        && x.Tum_Faturalar_Icin_Mi == 1
                                                                        && (tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked ? x.Gecmise_Donuk_Faturalar_Icin_Mi == 1 && x.Gecmise_Donuk_Gun_Sayisi == gecmiseDonukGunSayisi : x.Gecmise_Donuk_Faturalar_Icin_Mi == 0)
                                                                        );
                        if (eFUrunSeriTumFaturalar2 != null)
                        {
                            MessageBox.Show($"Sistemde, seri{(tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked ? $" ( geçmişe dönük {txtGecmiseDonukGunSayisi.Text} gün )" : "")} tüm faturalar için geçerli olsun ayarına sahip seri mevcut!\n\nMevcut seri : {eFUrunSeriTumFaturalar2.On_Ek}", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        // Rule mode: ticked scenarios, ticked types and typed Vkn/Tckn values are
                        // each stored as a comma-separated list; a list left empty keeps its field
                        // null.
                        if (rbKuralaGore.IsChecked)
                        {
                            // Ids are kept as strings because they are compared with the split
                            // stored strings below.
                            List<string> SenaryoRows = gvUrunSenaryo.Rows.Where(x => (bool)x.Cells["Secili"].Value).Select(x => x.Cells["Id"].Value.ToString()).ToList();
                            if (SenaryoRows.Count > 0)
                            {
                                urunSeri.Urun_Senaryolari = string.Join(",", SenaryoRows);
                            }
                            List<string> UrunTipRows = gvUrunTipi.Rows.Where(x => (bool)x.Cells["Secili"].Value).Select(x => x.Cells["Id"].Value.ToString()).ToList();
                            if (UrunTipRows.Count > 0)
                            {
                                urunSeri.Urun_Tipleri = string.Join(",", UrunTipRows);
                            }
                            // Quotes, spaces, tabs and line breaks are removed before splitting on
                            // commas, so values must be comma-separated: "123, 456\r\n,789" yields
                            // 123, 456 and 789, while "123\n456" without a comma becomes the
                            // single value 123456.
                            List<string> VknTCKN = txtVknTckn.Text.Replace("'", "").Replace("\"", "").Replace("\n", "").Replace("\r", "").Replace(" ", "").Replace("\t", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            if (VknTCKN.Count > 0)
                            {
                                urunSeri.Vkn_Tckn = String.Join(",", VknTCKN);
                            }
                            // At least one of the three rule kinds must be given, otherwise the
                            // save is refused.
                            if (SenaryoRows.Count == 0 && UrunTipRows.Count == 0 && VknTCKN.Count == 0)
                            {
                                MessageBox.Show("En az bir tane kural belirlemeniz gerekmektedir!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                            // Overlap check: other series of the same firm, product and year that
                            // store scenarios and have the same backdating setting as in the
                            // all-documents check.
                            var eFUrunSeriRow = lanraVoEnt.eF_Urun_Serileri.Where(x => x.Id != urunSeri.Id
                                                                        && x.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                                                        && x.Urun_Id == urunId
                                                                        && x.Yil == yil
                                                                        && !String.IsNullOrEmpty(x.Urun_Senaryolari)
                                                                        && (tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked ? x.Gecmise_Donuk_Faturalar_Icin_Mi == 1 && x.Gecmise_Donuk_Gun_Sayisi == gecmiseDonukGunSayisi : x.Gecmise_Donuk_Faturalar_Icin_Mi == 0)
                                                                        ).ToList();
                            foreach (var item in eFUrunSeriRow)
                            {
                                // Any scenario id shared with another series rejects the save; the
                                // message takes the scenario name from this form's grid row with
                                // that id.
                                foreach (string senaryoId in item.Urun_Senaryolari.Split(','))
                                {
                                    if (SenaryoRows.Contains(senaryoId))
                                    {
                                        hata = "";
                                        hata += gvUrunSenaryo.Rows.FirstOrDefault(x => x.Cells["Id"].Value.ToString() == senaryoId).Cells["Senaryo"].Value.ToString() + " ürün senaryosu,\n";
                                        hata += $"Önek'i : {item.On_Ek}\nYılı : {item.Yil}";
                                        hata += tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked ? $" ( geçmişe dönük {txtGecmiseDonukGunSayisi.Text} gün )" : "";
                                        hata += " olan seri kuralında\nmevcut olduğu için eklenemez!";
                                        // The list just set on the entity is cleared before
                                        // returning, and the save is abandoned.
                                        urunSeri.Urun_Senaryolari = null;
                                        MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return false;
                                    }
                                }
                            }
                            // Same overlap rule for product types: one shared type id with a
                            // matching series rejects the save.
                            var eFUrunSeriRowTip = lanraVoEnt.eF_Urun_Serileri.Where(x => x.Id != urunSeri.Id
                                                                        && x.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                                                        && x.Urun_Id == urunId
                                                                        && x.Yil == yil
                                                                        && (tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked ? x.Gecmise_Donuk_Faturalar_Icin_Mi == 1 && x.Gecmise_Donuk_Gun_Sayisi == gecmiseDonukGunSayisi : x.Gecmise_Donuk_Faturalar_Icin_Mi == 0)
                                                                        && !String.IsNullOrEmpty(x.Urun_Tipleri)).ToList();
                            foreach (var item in eFUrunSeriRowTip)
                            {
                                foreach (string urunTipiId in item.Urun_Tipleri.Split(','))
                                {
                                    if (UrunTipRows.Contains(urunTipiId))
                                    {
                                        hata = "";
                                        hata += gvUrunTipi.Rows.FirstOrDefault(x => x.Cells["Id"].Value.ToString() == urunTipiId).Cells["UrunTipi"].Value.ToString() + " ürün tipi,\n";
                                        hata += $"Önek'i : {item.On_Ek}\nYılı : {item.Yil}";
                                        hata += tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked ? $" ( geçmişe dönük {txtGecmiseDonukGunSayisi.Text} gün )" : "";
                                        hata += " olan seri kuralında\nmevcut olduğu için eklenemez!";
                                        urunSeri.Urun_Tipleri = null;
                                        MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return false;
                                    }
                                }
                            }
                            // Same overlap rule for Vkn/Tckn values; matching is exact string
                            // equality after the cleaning done above.
                            var eFUrunSeriRowVknTckn = lanraVoEnt.eF_Urun_Serileri.Where(x => x.Id != urunSeri.Id
                                                                        && x.Firma_Id == Ayarlar.SessionUser.Firma_Id
                                                                        && x.Urun_Id == urunId
                                                                        && x.Yil == yil
                                                                        && (tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked ? x.Gecmise_Donuk_Faturalar_Icin_Mi == 1 && x.Gecmise_Donuk_Gun_Sayisi == gecmiseDonukGunSayisi : x.Gecmise_Donuk_Faturalar_Icin_Mi == 0)
                                                                        && !String.IsNullOrEmpty(x.Vkn_Tckn)).ToList();
                            foreach (var item in eFUrunSeriRowVknTckn)
                            {
                                foreach (string vknTckn in item.Vkn_Tckn.Split(','))
                                {
                                    if (VknTCKN.Contains(vknTckn))
                                    {
                                        hata = "";
                                        hata += vknTckn + " Vkn/Tckn si,\n";
                                        hata += $"Önek'i : {item.On_Ek}\nYılı : {item.Yil}";
                                        hata += tsSeriGecmiseDonukFaturalarIcinKullanilsin.Checked ? $" ( geçmişe dönük {txtGecmiseDonukGunSayisi.Text} gün )" : "";
                                        hata += " olan seri kuralında\nmevcut olduğu için eklenemez!";
                                        urunSeri.Vkn_Tckn = null;
                                        MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    // Only a new entity is added; an edited one is already tracked by the context,
                    // so SaveChanges writes its changes as an update.
                    if (yeniKayit)
                    {
                        lanraVoEnt.eF_Urun_Serileri.Add(urunSeri);
                    }
                    lanraVoEnt.SaveChanges();
                    Guncellendi = true;
                    MessageBox.Show("İşlem başarılı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation, the queries or SaveChanges is passed to the
                // logger, and the method returns false.
                Classes.Logger.WriteLineError(true, Classes.Resource.Get("HaveAnError"), ex);
            }
            return Guncellendi;
        }
        /// <summary>
        /// Same result as the designer's DialogResult.Cancel on this button; closes the modal
        /// dialog without saving.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
