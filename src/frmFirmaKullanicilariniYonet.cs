/*
 * Shows company user accounts from an Entity Framework context in a Telerik grid and lets
 * administrators add, edit or delete them. The constructor wires the event handlers first, then
 * PrepareForm binds the data and configures the generated columns, then the theme is applied.
 * PopulateGridView projects the users into display rows, copies them to a DataTable and rebinds
 * the grid; every add, edit, delete or refresh ends by calling it again. The add, edit and delete
 * actions share a role check on Kullanici_Tipi == 1, and all queries and the delete go through the
 * one lanraVoEnt context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Tools;
using selveLin.Classes;
using Telerik.WinControls.Data;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using selveLin.Forms;

namespace selveLin
{
    public partial class frmFirmaKullanicilariniYonet : RadForm
    {
        private RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private GenisletilebilirRadGridView gvListe;
        private RadPanel pnlNewAccountUser;
        private RadButton btnYeniFirmaKullanici;
        private RadButton btnYenile;

        /// <summary>
        /// One context lives as long as the form and serves every reload and delete below, so
        /// entities it has loaded stay tracked between calls.
        /// </summary>
        private selveLin.Tools.Entities lanraVoEnt = new selveLin.Tools.Entities(Ayarlar.EntityConnectionString("", false));
        private IContainer components = null;

        public frmFirmaKullanicilariniYonet()
        {
            InitializeComponent();
            EventleriOlustur();
            // PrepareForm looks columns up by the names of the projected fields, so it loads the
            // data before it touches any column.
            PrepareForm();
            SetLanguage();
            ThemeName = Ayarlar.SilverTheme;
            pnlNewAccountUser.ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            // Only the panel's RadButton children get the theme; any other control in the panel
            // keeps its own.
            foreach (object ctrl in pnlNewAccountUser.Controls)
            {
                var btn = ctrl as RadButton;
                if (btn != null)
                {
                    btn.ThemeName = Ayarlar.SilverTheme;
                }
            }
        }

        private void EventleriOlustur()
        {
            btnYeniFirmaKullanici.ButtonElement.ShowBorder = false;
            btnYenile.ButtonElement.ShowBorder = false;
            // The move colour is set while the pointer is over a button, and MouseLeave puts the
            // leave colour back.
            Color leave = Color.FromArgb(0, 27, 88), move = Color.FromArgb(136, 23, 96);

            btnYeniFirmaKullanici.MouseMove += (s, e) => { btnYeniFirmaKullanici.BackColor = move; btnYeniFirmaKullanici.Cursor = Cursors.Hand; };
            btnYenile.MouseMove += (s, e) => { btnYenile.BackColor = move; btnYenile.Cursor = Cursors.Hand; };
            btnYeniFirmaKullanici.MouseLeave += (s, e) => { btnYeniFirmaKullanici.BackColor = leave; };
            btnYenile.MouseLeave += (s, e) => { btnYenile.BackColor = leave; };
            // The wait dialog stays open until the reload returns, and the using block closes it
            // even if the reload throws.
            btnYenile.Click += (s, e) => { using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null)) { PopulateGridView(); } };

            // This runs as each cell is formatted. Command cells show only an image, and the
            // column name picks which one.
            gvListe.ViewCellFormatting += (s, e) =>
            {
                if (e.CellElement is GridCommandCellElement)
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = DisplayStyle.Image;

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

            gvListe.CommandCellClick += (s, e) =>
            {
                // Cell 0 is the hidden Id column, because Id is the first field of the projection
                // in PopulateGridView.
                int AccountUserId = Convert.ToInt32(gvListe.SelectedRows[0].Cells[0].Value);
                GridCommandCellElement cmdElement = (GridCommandCellElement)s;
                if (cmdElement.ColumnInfo.Name == "EditColumn")
                {

                    // Kullanici_Tipi 1 is the value PopulateGridView shows as "Admin". Any other
                    // value gets the warning and returns before ArrangeColumnWidth runs.
                    if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                    {
                        MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    frmFirmaKullanici fk = new frmFirmaKullanici(AccountUserId);
                    fk.ShowDialog();
                    fk.Dispose();
                    // The grid is reloaded however the dialog closed, so any change saved there
                    // shows up.
                    PopulateGridView();
                }
                else if (cmdElement.ColumnInfo.Name == "DeleteColumn")
                {

                    if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                    {
                        MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (MessageBox.Show(gvListe.SelectedRows[0].Cells["NameSurName"].Value + " kullanıcısı silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The entity is looked up again by id. If it is already gone, nothing is
                        // removed, but the grid is still reloaded.
                        var query = lanraVoEnt.eF_Firma_Kullanicilari.FirstOrDefault(x => x.Id == AccountUserId);

                        if (query != null)
                        {
                            try
                            {
                                lanraVoEnt.eF_Firma_Kullanicilari.Remove(query);
                                lanraVoEnt.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                // A failed delete is logged and undone in the context, and the
                                // list below is still reloaded.
                                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                                // Without this the entity would stay marked Deleted in the shared
                                // context, and the next SaveChanges on it would try the delete
                                // again.
                                lanraVoEnt.Entry(query).State = System.Data.Entity.EntityState.Unchanged;
                            }
                        }
                        PopulateGridView();
                    }

                }
                // Refits the widths after the rows change. Because this line comes after the rest
                // of the handler, a role-check return skips it.
                ArrangeColumnWidth();
            };
        }

        private void PrepareForm()
        {
            PopulateGridView();
            // Id is hidden rather than removed, because CommandCellClick still reads it from cell
            // 0.
            gvListe.Columns["Id"].IsVisible = false;
            gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
            gvListe.Columns["Unvan"].HeaderText = "Firma Ünvanı";
            gvListe.Columns["SubeUnvani"].HeaderText = "Şube Ünvanı";
            gvListe.Columns["KasaKodu"].HeaderText = "Kasa Kodu";
            gvListe.Columns["UserType"].HeaderText = "Tipi";
            gvListe.Columns["NameSurName"].HeaderText = "Adı Soyadı";
            gvListe.Columns["Username"].HeaderText = "Kullanıcı Adı";
            gvListe.Columns["UserStatus"].HeaderText = "Durumu";
            // Every column is made read-only first, and then Secili is opened again, so it is the
            // only column the user can edit.
            foreach (var item in gvListe.Columns)
            {
                item.ReadOnly = true;
            }
            gvListe.Columns["Secili"].ReadOnly = false;
            // Secili is a bool field, so the grid generates a checkbox column for it, and the
            // header checkbox toggles every row.
            GridViewCheckBoxColumn hasInternetCheckBoxColumn = (gvListe.Columns["Secili"] as GridViewCheckBoxColumn);
            hasInternetCheckBoxColumn.EnableHeaderCheckBox = true;
            GridViewCommandColumn EditCommand = new GridViewCommandColumn();
            EditCommand.Name = "EditColumn";
            EditCommand.HeaderText = "Düzenle";
            EditCommand.ImageAlignment = ContentAlignment.MiddleCenter;
            // The command columns are added after binding, so they hold no data. Their names must
            // match the ones tested in ViewCellFormatting and CommandCellClick.
            gvListe.Columns.Add(EditCommand);

            GridViewCommandColumn DeleteCommand = new GridViewCommandColumn();
            DeleteCommand.Name = "DeleteColumn";
            DeleteCommand.HeaderText = "Sil";
            DeleteCommand.ImageAlignment = ContentAlignment.MiddleCenter;
            gvListe.Columns.Add(DeleteCommand);
            ArrangeColumnWidth();
        }

        private void ArrangeColumnWidth()
        {
            // Best-fit sizes every column to its content, including the command columns, so their
            // fixed 80-pixel width has to be set afterwards.
            gvListe.MasterTemplate.BestFitColumns();
            gvListe.Columns["EditColumn"].Width = 80;
            gvListe.Columns["DeleteColumn"].Width = 80;
        }

        private void PopulateGridView()
        {
            // Lists the users of the session user's company together with users whose Firma_Id is
            // null. Kullanici_Tipi maps 1 to "Admin", 0 to "Standart User" and anything else, for
            // example 2, to "Tanımsız". Status reads "Aktif" only when Durum_Kodu equals
            // DurumKodu.Aktif and "Pasif" otherwise.
            var list1 = lanraVoEnt.eF_Firma_Kullanicilari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id || x.Firma_Id == null).Select(x => new
            {
                Id = x.Id,
                Secili = false,
                Unvan = x.eF_Firmalar.Unvan,
                SubeUnvani = x.eF_Firmalar.Sube_Unvani,
                KasaKodu = x.eF_Firmalar.Kasa_Kodu,
                UserType = x.Kullanici_Tipi == 1 ? "Admin" : (x.Kullanici_Tipi == 0 ? "Standart User" : "Tanımsız"),
                NameSurName = x.Adi + " " + x.Soyadi,
                Username = x.Kullanici_Adi,
                UserStatus = x.Durum_Kodu == (int)DurumKodu.Aktif ? "Aktif" : "Pasif"
            });
            // The query runs when it is copied here. Each call sets a new DataSource, so every
            // Secili checkbox goes back to false.
            var dataTable = list1.CopyToDataTable();
            gvListe.DataSource = dataTable;
        }

        private void SetLanguage()
        {
            // The title is set in code rather than through a resource lookup.
            Text = "Kullanıcı Ayarları";
        }

        private void btnNewAccountUser_Click(object sender, EventArgs e)
        {
            // This uses the same administrator check as the edit and delete commands.
            if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
            {
                MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Passes 0 where the edit command passes the selected user's id.
            frmFirmaKullanici fk = new frmFirmaKullanici(0);
            fk.ShowDialog();
            fk.Dispose();
            PopulateGridView();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components are disposed here before the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
