/*
 * Lists the active product series of the signed-in user's company in a Telerik grid and lets a
 * user of type 1 add, edit or delete them. The constructor wires events, then PrepareForm loads
 * the grid and adds the Edit and Delete command columns that the click handler and
 * ArrangeColumnWidth look up by name. PopulateGridView is the single reload path and runs after
 * every refresh, dialog close or delete. All queries and deletes go through one Entities context
 * that lives as long as the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin
{
    #pragma warning disable SA1649 // File name should match first type name
    public partial class frmUrunSerileriniYonet : Telerik.WinControls.UI.RadForm
    #pragma warning restore SA1649 // File name should match first type name
    {
        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private Telerik.WinControls.UI.RadGridView gvUrunSerileri;
        private Telerik.WinControls.UI.RadPanel pnlYeniSeri;
        private Telerik.WinControls.UI.RadButton btnYeniUrunSerisi;
        private Telerik.WinControls.UI.RadButton btnYenile;
        /// <summary>
        /// One context for the whole form, so a failed delete left pending here would be retried by
        /// the next SaveChanges; the catch block below resets it for that reason.
        /// </summary>
        private Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
        private System.ComponentModel.IContainer components = null;

        public frmUrunSerileriniYonet()
        {
            this.InitializeComponent();
            // Handlers are attached before PrepareForm so the first load is already formatted and
            // the command columns react to clicks.
            this.EventleriOlustur();
            this.PrepareForm();

            this.ThemeName = Ayarlar.SilverTheme;
            this.pnlYeniSeri.ThemeName = Ayarlar.SilverTheme;
            this.gvUrunSerileri.ThemeName = Ayarlar.SilverTheme;

            // Only direct children of the panel that are RadButtons get the theme; controls nested
            // deeper keep their own.
            foreach (var control in this.pnlYeniSeri.Controls)
            {
                if (control is Telerik.WinControls.UI.RadButton button)
                {
                    button.ThemeName = Ayarlar.SilverTheme;
                }
            }
        }

        private void EventleriOlustur()
        {
            this.btnYeniUrunSerisi.ButtonElement.ShowBorder = false;
            this.btnYenile.ButtonElement.ShowBorder = false;
            // The leave colour is restored on MouseLeave after the move colour is set on
            // MouseMove.
            System.Drawing.Color leave = System.Drawing.Color.FromArgb(0, 27, 88);
            System.Drawing.Color move = System.Drawing.Color.FromArgb(136, 23, 96);

            this.btnYeniUrunSerisi.MouseMove += (s, e) =>
            {
                this.btnYeniUrunSerisi.BackColor = move;
                this.btnYeniUrunSerisi.Cursor = Cursors.Hand;
            };

            this.btnYenile.MouseMove += (s, e) =>
            {
                this.btnYenile.BackColor = move;
                this.btnYenile.Cursor = Cursors.Hand;
            };

            this.btnYeniUrunSerisi.MouseLeave += (s, e) =>
            {
                this.btnYeniUrunSerisi.BackColor = leave;
            };

            this.btnYenile.MouseLeave += (s, e) =>
            {
                this.btnYenile.BackColor = leave;
            };

            this.btnYenile.Click += (s, e) =>
            {
                // The wait form exists only while the grid reloads and is disposed as soon as
                // PopulateGridView returns.
                using (LutfenBekleyiniz frm = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
                {
                    this.PopulateGridView();
                }
            };

            this.gvUrunSerileri.ViewCellFormatting += (s, e) =>
            {
                // The image and display style are set on every formatting pass, because which
                // command column a cell element belongs to is checked each time rather than fixed
                // once.
                if (e.CellElement is Telerik.WinControls.UI.GridCommandCellElement cell)
                {
                    cell.CommandButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
                    if (e.CellElement.ColumnInfo.Name == "EditColumn")
                    {
                        cell.CommandButton.Image = Properties.Resources.Edit;
                    }

                    if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                    {
                        cell.CommandButton.Image = Properties.Resources.Delete;
                    }
                }
            };

            this.gvUrunSerileri.CommandCellClick += (s, e) =>
            {
                Telerik.WinControls.UI.GridCommandCellElement cell = (Telerik.WinControls.UI.GridCommandCellElement)s;
                // Cell 0 is the hidden Id column, which comes first because Id is the first
                // property in PopulateGridView's projection; the id is taken from the selected
                // row, not from the cell that raised the event.
                int urunSeriId = Convert.ToInt32(this.gvUrunSerileri.SelectedRows[0].Cells[0].Value);

                if (cell.ColumnInfo.Name == "EditColumn")
                {
                    // A user type other than 1 gets the warning and the handler returns before
                    // ArrangeColumnWidth runs.
                    if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                    {
                        MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The dialog gets the series id and is disposed by hand after it closes; the
                    // grid is then reloaded to show any saved change.
                    frmUrunSeri frm = new frmUrunSeri(urunSeriId);
                    frm.ShowDialog();
                    frm.Dispose();
                    this.PopulateGridView();
                }
                else if (cell.ColumnInfo.Name == "DeleteColumn")
                {
                    if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                    {
                        MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The confirmation shows the prefix of the selected row; answering No skips
                    // the delete but still reaches ArrangeColumnWidth.
                    if (MessageBox.Show(this.gvUrunSerileri.SelectedRows[0].Cells["UrunOnEki"].Value + " serisi silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        eF_Urun_Serileri urunSeri = this.lanraVoEnt.eF_Urun_Serileri.Where(x => x.Id == urunSeriId).FirstOrDefault();
                        // If the row was already removed from the database, nothing is deleted and
                        // the grid is simply reloaded.
                        if (urunSeri != null)
                        {
                            try
                            {
                                this.lanraVoEnt.eF_Urun_Serileri.Remove(urunSeri);
                                this.lanraVoEnt.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                // A failed delete is logged and undone in the context. The grid
                                // reloads afterwards either way.
                                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                                this.lanraVoEnt.Entry(urunSeri).State = System.Data.Entity.EntityState.Unchanged;
                            }
                        }

                        this.PopulateGridView();
                    }
                }

                // Columns are refitted after edit, delete or a declined delete, since a reload can
                // change content widths.
                this.ArrangeColumnWidth();
            };
        }

        private void PrepareForm()
        {
            this.PopulateGridView();

            // These column names are the property names of the anonymous type built in
            // PopulateGridView, so renaming one there breaks these lookups.
            this.gvUrunSerileri.Columns["Id"].IsVisible = false;
            this.gvUrunSerileri.Columns["Secili"].HeaderText = "Tümünü Seç";
            this.gvUrunSerileri.Columns["ApplicationName"].HeaderText = "Ürün Adı";
            this.gvUrunSerileri.Columns["UrunOnEki"].HeaderText = "Ürün Ön Eki";
            this.gvUrunSerileri.Columns["Yil"].HeaderText = "Yıl";
            this.gvUrunSerileri.Columns["Sayac"].HeaderText = "Sayaç";

            // Every column is locked first and only Secili is reopened, so the checkbox is the
            // sole editable cell.
            foreach (Telerik.WinControls.UI.GridViewDataColumn col in this.gvUrunSerileri.Columns)
            {
                col.ReadOnly = true;
            }

            this.gvUrunSerileri.Columns["Secili"].ReadOnly = false;
            Telerik.WinControls.UI.GridViewCheckBoxColumn col2 = this.gvUrunSerileri.Columns["Secili"] as Telerik.WinControls.UI.GridViewCheckBoxColumn;
            // The header checkbox ticks or clears Secili on all rows; those ticks are lost on
            // every reload because Secili is always rebuilt as false.
            col2.EnableHeaderCheckBox = true;

            Telerik.WinControls.UI.GridViewCommandColumn editColumn = new Telerik.WinControls.UI.GridViewCommandColumn();
            editColumn.Name = "EditColumn";
            editColumn.HeaderText = "Düzenle";
            editColumn.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.gvUrunSerileri.Columns.Add(editColumn);

            Telerik.WinControls.UI.GridViewCommandColumn deleteColumn = new Telerik.WinControls.UI.GridViewCommandColumn();
            deleteColumn.Name = "DeleteColumn";
            deleteColumn.HeaderText = "Sil";
            deleteColumn.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.gvUrunSerileri.Columns.Add(deleteColumn);
            this.ArrangeColumnWidth();
        }

        private void ArrangeColumnWidth()
        {
            // BestFitColumns sizes all columns to content, then the two command columns are pinned
            // to 80 so their icons keep a fixed width.
            this.gvUrunSerileri.MasterTemplate.BestFitColumns();
            this.gvUrunSerileri.Columns["EditColumn"].Width = 80;
            this.gvUrunSerileri.Columns["DeleteColumn"].Width = 80;
        }

        private void PopulateGridView()
        {
            Telerik.WinControls.UI.RadGridView grid = this.gvUrunSerileri;

            // The first projection is filtered by the session's company and the active status code
            // and is materialised into a table; the second projection then runs in memory, where
            // the UrunAdiniGetir method call can be made on each row.
            grid.DataSource = this.lanraVoEnt.eF_Urun_Serileri.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Durum_Kodu == (int)DurumKodu.Aktif).Select(x => new
            {
                Id = x.Id,
                Urun_Id = x.Urun_Id,
                On_Ek = x.On_Ek,
                Yil = x.Yil,
                Sayac = x.Sayac
            }).CopyToDataTable().AsEnumerable().Select(y => new
            {
                Id = (int)y["Id"],
                Secili = false,
                ApplicationName = this.UrunAdiniGetir(((int)y["Urun_Id"])),
                UrunOnEki = y["On_Ek"] as string,
                Yil = (int)y["Yil"],
                Sayac = (int)y["Sayac"]
            }).CopyToDataTable();
        }

        private string UrunAdiniGetir(int EdocumentTypeId)
        {
            // Looks up the UrunTipleri member whose integer value equals the id; with no match
            // FirstOrDefault yields the enum value 0, so an unknown id shows the name of the
            // member equal to 0, or "0" if there is none.
            return Enum.GetValues(typeof(UrunTipleri)).Cast<UrunTipleri>().Where(y => (int)y == EdocumentTypeId).FirstOrDefault().ToString();
        }

        private void btnYeniUrunSeri_Click(object sender, EventArgs e)
        {
            // The same user type check as in the grid handler guards creation.
            if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
            {
                MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Without an id the dialog is opened for a new series; the grid is reloaded after it
            // closes whether or not anything was saved.
            frmUrunSeri frm = new frmUrunSeri();
            frm.ShowDialog();
            frm.Dispose();
            this.PopulateGridView();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is released here before the base form disposes
            // itself.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
