/*
 * Lists the active firms in a grid and lets an administrator add, edit or delete them. The
 * constructor wires the events, loads and shapes the grid with headers, read-only flags and edit
 * and delete command columns, and then applies the theme. PopulateGridView rebinds the grid from
 * the form's single Entities context whenever the data may have changed. Adding and editing open
 * frmFirma modally and reload afterwards, while deleting removes the record through the same
 * context, and each of these paths first checks that the session user is an administrator.
 */
using selveLin.Classes;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin
{
    public partial class frmFirmalariYonet : RadForm
    {
        #region Variables
        /// <summary>
        /// One context serves the form for its whole life, so every query and every delete share
        /// its tracked entities. A delete that fails must therefore be reset on this context, as
        /// the catch block below does.
        /// </summary>
        Entities eFinansEnt = new Entities(Ayarlar.EntityConnectionString(string.Empty, false));
        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private GenisletilebilirRadGridView gvListe;
        private RadPanel pnlNewAccount;
        private RadButton btnYeniFirma;
        private RadButton btnYenile;
        private System.ComponentModel.IContainer components = null;
        #endregion //Variables

        #region Constructors
        /// <summary>
        /// PrepareForm needs the controls created by InitializeComponent and relies on the cell
        /// formatting handler wired in EventleriOlustur to give the command columns their images.
        /// Theming runs last.
        /// </summary>
        public frmFirmalariYonet()
        {
            InitializeComponent();
            EventleriOlustur();
            PrepareForm();
            SetLanguage();
            this.ThemeName = Ayarlar.SilverTheme;
            this.pnlNewAccount.ThemeName = Ayarlar.SilverTheme;
            this.gvListe.ThemeName = Ayarlar.SilverTheme;
            // Only direct RadButton children of pnlNewAccount get the theme here; buttons nested
            // inside other containers are skipped.
            foreach (var item in this.pnlNewAccount.Controls)
            {
                var button = item as RadButton;
                if (button != null)
                {
                    button.ThemeName = Ayarlar.SilverTheme;
                }
            }
        }

        private void EventleriOlustur()
        {
            btnYeniFirma.ButtonElement.ShowBorder = false;
            btnYenile.ButtonElement.ShowBorder = false;
            // These two colours are captured by the hover handlers below: move while the pointer
            // is over a button and leave after it exits.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            btnYeniFirma.MouseMove += (s, e) =>
            {
                this.btnYeniFirma.BackColor = move;
                this.btnYeniFirma.Cursor = Cursors.Hand;
            };

            btnYenile.MouseMove += (s, e) =>
            {
                this.btnYenile.BackColor = move;
                this.btnYenile.Cursor = Cursors.Hand;
            };

            btnYeniFirma.MouseLeave += (s, e) =>
            {
                this.btnYeniFirma.BackColor = leave;
            };

            btnYenile.MouseLeave += (s, e) =>
            {
                this.btnYenile.BackColor = leave;
            };

            this.btnYenile.Click += (s, e) =>
            {
                // PopulateGridView runs inside the using block, so the LutfenBekleyiniz instance
                // is disposed as soon as the reload ends, even if the reload throws.
                using (LutfenBekleyiniz lutfenBekleyiniz = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
                {
                    PopulateGridView();
                }
            };

            gvListe.ViewCellFormatting += (s, e) =>
            {
                // The image is assigned on every formatting pass of a command cell. A command cell
                // in a column other than EditColumn or DeleteColumn gets image-only display with
                // no image.
                if (e.CellElement is GridCommandCellElement)
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;

                    if (e.CellElement.ColumnInfo.Name == "EditColumn")
                    {
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = Properties.Resources.Edit;
                    }

                    if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                    {
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = Properties.Resources.Delete;
                    }
                }
            };

            // Clicks on both command columns go to one handler, which picks the action from the
            // column name.
            gvListe.CommandCellClick += new CommandCellClickEventHandler(Acc_Edit_Delete);
        }
        #endregion //Constructors

        #region Methods
        /// <summary>
        /// Form başarıyla yüklenince gridview başlıklarını Türkçeleştirir
        /// </summary>
        private void PrepareForm()
        {
            //Bağlantı girişlerine göre firma bilgilerini sorguluyorum ve gridviewe ekliyorum
            PopulateGridView();

            //Id alanını gizliyorum
            gvListe.Columns["Id"].IsVisible = false;

            //Kolonların başlıklarını (HeaderText) Türkçeleştirme
            gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";

            // These column names are the property names of the anonymous projection in
            // PopulateGridView, so renaming a property there breaks its lookup here.
            gvListe.Columns["Unvan"].HeaderText = "Firma Ünvanı";

            gvListe.Columns["SubeUnvani"].HeaderText = "Şube Ünvanı";

            gvListe.Columns["KasaKodu"].HeaderText = "Kasa Kodu";

            gvListe.Columns["IsCorporate"].HeaderText = "Tipi";

            gvListe.Columns["VknTckn"].HeaderText = "Vergi Kimlik / TC Kimlik No";

            // Kolonların hepsini okuma modunda yapıyorum
            foreach (var item in gvListe.Columns)
            {
                item.ReadOnly = true;
            }
            // Sadece secili kolonunu okuma modundan çıkartıyorum kullanıcı işaretlemeyi yapabilsin
            gvListe.Columns["Secili"].ReadOnly = false;
            // The cast gives null, and the next line then throws, unless the grid generated a
            // checkbox column for Secili. The literal false in the projection is what makes that
            // column boolean.
            GridViewCheckBoxColumn cbColumn = gvListe.Columns["Secili"] as GridViewCheckBoxColumn;
            cbColumn.EnableHeaderCheckBox = true;

            #region Action Columns

            // The command columns are not part of the bound data. Their cells get icons in
            // ViewCellFormatting, and their clicks reach Acc_Edit_Delete.
            GridViewCommandColumn actionEditColumn = new GridViewCommandColumn();
            actionEditColumn.Name = "EditColumn";
            actionEditColumn.HeaderText = "Düzenle";
            actionEditColumn.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gvListe.Columns.Add(actionEditColumn);

            GridViewCommandColumn actionDeleteColumn = new GridViewCommandColumn();
            actionDeleteColumn.Name = "DeleteColumn";
            actionDeleteColumn.HeaderText = "Sil";
            actionDeleteColumn.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gvListe.Columns.Add(actionDeleteColumn);
            #endregion

            ArrangeColumnWidth();
        }

        /// <summary>
        /// Kolulardaki tüm girdilerin sığacağı şekilde hepsinin boyanını ayarlıyor
        /// </summary>
        private void ArrangeColumnWidth()
        {
            // BestFitColumns sizes every column to its content. The two command columns are then
            // fixed at 80 pixels because they hold only an icon.
            gvListe.MasterTemplate.BestFitColumns();

            gvListe.Columns["EditColumn"].Width = 80;
            gvListe.Columns["DeleteColumn"].Width = 80;
		}

        /// <summary>
        /// Firmaları sorgulayıp gridviewe ekliyor 
        /// </summary>
        private void PopulateGridView()
        {
            // Only firms whose Durum_Kodu equals Aktif are listed. Firma_Tipi becomes Tüzel or
            // Gerçek, and any other code, for example one that matches neither enum value, shows
            // as Tanımsız. The result of CopyToDataTable replaces the grid's data source on each
            // call.
            gvListe.DataSource = eFinansEnt.eF_Firmalar.Where(x=>x.Durum_Kodu == (int)DurumKodu.Aktif).Select(s => new
            {
                Id = s.Id,
                Secili = false, //Bu olmazsa boolean veri tipinde kaydı nedense hata veriyor. Şirketlerde Secili diye bir kolon yok diye
                Unvan = s.Unvan,
                SubeUnvani = s.Sube_Unvani,
                KasaKodu = s.Kasa_Kodu,
                IsCorporate = s.Firma_Tipi == (int)eF_Enums.FirmaTipi.Tuzel ? "Tüzel" : s.Firma_Tipi == ((int)eF_Enums.FirmaTipi.Gercek) ? "Gerçek" : "Tanımsız",
                VknTckn = s.Vkn_Tckn
            }).CopyToDataTable();
        }

        /// <summary>
        /// Form dili seçili dile göre çevrilir
        /// </summary>
        private void SetLanguage()
        {
            this.Text = "Firma Ayarları";
        }

        /// <summary>
        /// Yeni firma ekle butonu
        /// </summary>
        private void btnNewAccount_Click(object sender, EventArgs e)
        {

            // Non-administrators are stopped here, before any form opens or any reload runs.
            if (Ayarlar.SessionUser.Kullanici_Tipi != (int)eF_Enums.KullaniciTipi.Yonetici)
            {
                MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Form firma eklemek için açılıyor
            frmFirma frmFirma = new frmFirma(0);
            // ShowDialog blocks until frmFirma closes, so the reload below sees anything saved
            // there. A form shown with ShowDialog is not disposed when it closes, hence the
            // explicit Dispose.
            frmFirma.ShowDialog();
            frmFirma.Dispose();
            PopulateGridView(); //Firma ekledikten sonra yeni bilgileri sorgulayıp ekliyorum
        }

        /// <summary>
        /// Gridview button click event'i
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Acc_Edit_Delete(object sender, GridViewCellEventArgs e)
        {
            // The id comes from the first cell of the first selected row, which is the hidden Id
            // column as long as Id stays first in the projection. With no selected row,
            // SelectedRows[0] throws. This read happens before the column check, so it runs for a
            // click on either command column.
            int accountId = Convert.ToInt32(gvListe.SelectedRows[0].Cells[0].Value);
            // sender is the clicked command cell element, and its ColumnInfo.Name chooses between
            // edit and delete.
            GridCommandCellElement di = (GridCommandCellElement)sender;

            //Düzenle column'una tıklanınca
            if (di.ColumnInfo.Name == "EditColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != (int)eF_Enums.KullaniciTipi.Yonetici)
                {
                    MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Form açılıyor
                // Değiştirmek için seçili firmanın Id bilgisini direk Form'a gönderiyorum
                frmFirma frmFirma = new frmFirma(accountId);
                frmFirma.ShowDialog();
                frmFirma.Dispose();
                PopulateGridView(); //Değişiklik işlemini tamamlayınca gerekli sorguyu baştan atıyorum
            }
            //Sil column'una tıklanınca
            else if (di.ColumnInfo.Name == "DeleteColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != (int)eF_Enums.KullaniciTipi.Yonetici)
                {
                    MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The firm name in the prompt is taken from the selected row's Unvan cell, and
                // nothing changes unless the user answers Yes.
                if (MessageBox.Show(gvListe.SelectedRows[0].Cells["Unvan"].Value + " firması silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The firm is looked up again by Id in the context. If no such row exists,
                    // nothing is removed, but the grid is still reloaded.
                    eF_Firmalar firma = eFinansEnt.eF_Firmalar.FirstOrDefault(x => x.Id == accountId);

                    if (firma != null)
                    {
                        // If SaveChanges fails, the error is logged and the removal is undone in
                        // the shared context.
                        try
                        {
                            eFinansEnt.eF_Firmalar.Remove(firma);
                            eFinansEnt.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                            // Resetting the entry from Deleted to Unchanged keeps any later
                            // SaveChanges on this shared context from retrying the failed removal.
                            eFinansEnt.Entry(firma).State = System.Data.Entity.EntityState.Unchanged;
                        }

                    }

                    PopulateGridView(); //Silme işlemini tamamlayınca gerekli sorguyu baştan atıyorum
                }
            }
            // The early returns for non-administrators skip this resize, as they skip every
            // reload.
            ArrangeColumnWidth(); //Eklenen ve eksilen columnlara göre gridview'ın boyutlarını ayarlıyorum
        }
        #endregion //Methods

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion //Dispose
    }
}
