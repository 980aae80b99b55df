using selveLin.Classes;
using selveLin.Properties;
using selveLin.Tools;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace selveLin
{
    /// <summary>
    /// Every change path repeats the same Kullanici_Tipi == 1 check before opening a dialog or
    /// deleting.
    /// </summary>
    public class frmUrunDizaynlariniYonet : RadForm
    {
        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private Telerik.WinControls.UI.RadGridView gvUrunDizaynlari;
        private Telerik.WinControls.UI.RadPanel pnlYeniDizayn;
        private Telerik.WinControls.UI.RadButton btnYeniUrunDizayni;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This context lives as long as the form, so entities it loads stay tracked across
        /// refreshes.
        /// </summary>
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));

        public frmUrunDizaynlariniYonet()
        {
            InitializeComponent();
            EventleriOlustur();
            // PrepareForm must follow InitializeComponent, since it indexes grid columns that
            // exist only after PopulateGridView binds data.
            PrepareForm();
            this.ThemeName = Ayarlar.SilverTheme;
            this.pnlYeniDizayn.ThemeName = Ayarlar.SilverTheme;
            this.gvUrunDizaynlari.ThemeName = Ayarlar.SilverTheme;
            // Only RadButtons that sit directly in the panel get the theme; nested controls are
            // not visited.
            foreach (Control u in this.pnlYeniDizayn.Controls)
            {
                RadButton h = u as RadButton;
                if (h != null)
                {
                    h.ThemeName = Ayarlar.SilverTheme;
                }
            }
        }

        private void EventleriOlustur()
        {
            btnYeniUrunDizayni.ButtonElement.ShowBorder = false;
            // The leave colour equals the button's designer BackColor, so leaving restores its
            // starting look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnYeniUrunDizayni.MouseMove += delegate (object s, MouseEventArgs e)
            {
                btnYeniUrunDizayni.BackColor = move;
                btnYeniUrunDizayni.Cursor = Cursors.Hand;
            };
            btnYeniUrunDizayni.MouseLeave += delegate (object s, EventArgs e)
            {
                btnYeniUrunDizayni.BackColor = leave;
            };
            gvUrunDizaynlari.ViewCellFormatting += delegate (object s, CellFormattingEventArgs e)
            {
                // Only command cells are changed: their text is hidden and the image is chosen by
                // column name.
                GridCommandCellElement gridCommandCellElement = e.CellElement as GridCommandCellElement;
                if (gridCommandCellElement != null)
                {
                    gridCommandCellElement.CommandButton.DisplayStyle = DisplayStyle.Image;
                    if (e.CellElement.ColumnInfo.Name == "EditColumn")
                    {
                        gridCommandCellElement.CommandButton.Image = Resources.Edit;
                    }
                    if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                    {
                        gridCommandCellElement.CommandButton.Image = Resources.Delete;
                    }
                }
            };
            gvUrunDizaynlari.CommandCellClick += delegate (object s, GridViewCellEventArgs e)
            {
                // The id comes from the clicked cell's row.
                // Cells[0] is the hidden Id column because the projected table puts Id first.
                var urunDizaynId = Convert.ToInt32(e.Row.Cells[0].Value);
                // The sender is cast straight to a command cell element, so this handler relies on
                // the grid raising it with that element.
                GridCommandCellElement gridCommandCellElement = (GridCommandCellElement)s;
                if (gridCommandCellElement.ColumnInfo.Name == "EditColumn")
                {
                    if (!(Ayarlar.SessionUser.Kullanici_Tipi == 1))
                    {
                        MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The dialog gets the row's Id; the new-design button passes 0 instead.
                    frmUrunDizayn urunDizayn = new frmUrunDizayn(urunDizaynId);
                    urunDizayn.ShowDialog();
                    urunDizayn.Dispose();
                    PopulateGridView();
                }
                else
                {
                    // A click in any other command column returns here, so column widths are left
                    // as they are.
                    if (!(gridCommandCellElement.ColumnInfo.Name == "DeleteColumn"))
                    {
                        return;
                    }
                    if (!(Ayarlar.SessionUser.Kullanici_Tipi == 1))
                    {
                        MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (MessageBox.Show(e.Row.Cells["UrunDizaynDosyaAdi"].Value + " dizaynı silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The entity is looked up again by Id. If the row is already gone, nothing
                        // is removed, but the grid is still refreshed.
                        eF_Urun_Dizaynlari urunDizayn = lanraVoEnt.eF_Urun_Dizaynlari.FirstOrDefault((eF_Urun_Dizaynlari x) => x.Id == urunDizaynId);
                        if (urunDizayn != null)
                        {
                            try
                            {
                                lanraVoEnt.eF_Urun_Dizaynlari.Remove(urunDizayn);
                                lanraVoEnt.SaveChanges();
                            }
                            catch (Exception error)
                            {
                                // A failed delete is logged and its pending removal is undone,
                                // and the grid is refreshed anyway.
                                Logger.WriteLineError(true, Resource.Get("HaveAnError"), error, false);
                                // Marking the entity Unchanged stops a later SaveChanges on the
                                // shared context from retrying this removal.
                                lanraVoEnt.Entry(urunDizayn).State = System.Data.Entity.EntityState.Unchanged;
                            }
                        }
                        PopulateGridView();
                    }
                }
                // Runs after an edit, and after a delete prompt whether or not the user confirmed,
                // so widths are refit after each rebind.
                ArrangeColumnWidth();
            };
        }

        private void PrepareForm()
        {
            PopulateGridView();
            // The Id column stays in the grid but hidden, which keeps Cells[0] valid for the click
            // handler.
            this.gvUrunDizaynlari.Columns["Id"].IsVisible = false;
            this.gvUrunDizaynlari.Columns["Secili"].HeaderText = "Tümünü Seç";
            this.gvUrunDizaynlari.Columns["ApplicationName"].HeaderText = "Ürün Adı";
            this.gvUrunDizaynlari.Columns["UrunDizaynDosyaAdi"].HeaderText = "Ürün Dizayn Dosya Adı";
            // All columns are locked first and then Secili alone is reopened, so the checkbox is
            // the only editable cell.
            foreach (GridViewDataColumn column in this.gvUrunDizaynlari.Columns)
            {
                column.ReadOnly = true;
            }
            this.gvUrunDizaynlari.Columns["Secili"].ReadOnly = false;
            // The boolean Secili field becomes a checkbox column; its header checkbox toggles
            // every row.
            GridViewCheckBoxColumn radCheckBox = this.gvUrunDizaynlari.Columns["Secili"] as GridViewCheckBoxColumn;
            radCheckBox.EnableHeaderCheckBox = true;
            // Command columns are added after binding, so they sit to the right of the data
            // columns.
            GridViewCommandColumn gridCommandColumn = new GridViewCommandColumn();
            gridCommandColumn.Name = "EditColumn";
            gridCommandColumn.HeaderText = "Düzenle";
            gridCommandColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            this.gvUrunDizaynlari.Columns.Add(gridCommandColumn);
            GridViewCommandColumn gridCommandColumn2 = new GridViewCommandColumn();
            gridCommandColumn2.Name = "DeleteColumn";
            gridCommandColumn2.HeaderText = "Sil";
            gridCommandColumn2.ImageAlignment = ContentAlignment.MiddleCenter;
            this.gvUrunDizaynlari.Columns.Add(gridCommandColumn2);
            ArrangeColumnWidth();
        }

        private void ArrangeColumnWidth()
        {
            // BestFitColumns sizes columns to their content. The two command columns are then
            // fixed at 80 pixels, because they show only an image.
            this.gvUrunDizaynlari.MasterTemplate.BestFitColumns();
            this.gvUrunDizaynlari.Columns["EditColumn"].Width = 80;
            this.gvUrunDizaynlari.Columns["DeleteColumn"].Width = 80;
        }

        private void PopulateGridView()
        {
            // Only rows whose Firma_Id matches the session user and whose Durum_Kodu equals
            // DurumKodu.Aktif are read. The first projection goes through a DataTable, so the
            // second one reads fields by column name. It swaps Urun_Id for a display name and adds
            // Secili set to false. The result is turned back into a DataTable for binding.
            var urunDizaynlari = (from x in lanraVoEnt.eF_Urun_Dizaynlari
                                  where x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Durum_Kodu == (int)DurumKodu.Aktif
                                  select new
                                  {
                                      x.Id,
                                      x.Urun_Id,
                                      x.Xslt_Dosya_Adi
                                  }).CopyToDataTable().AsEnumerable().Select(y => new
                                     {
                                         Id = (int)y["Id"],
                                         Secili = false,
                                         ApplicationName = this.UrunAdiniGetir((int)y["Urun_Id"]),
                                         UrunDizaynDosyaAdi = (y["Xslt_Dosya_Adi"] as string)
                                     }).CopyToDataTable();
            // Rebinding swaps in a fresh table, so checkbox selections are lost on every refresh.
            this.gvUrunDizaynlari.DataSource = urunDizaynlari;
        }

        /// <summary>
        /// Finds the UrunTipleri member whose integer value equals the argument and returns its
        /// name. For example, a value of 3 yields the name of the member defined as 3. If nothing
        /// matches, FirstOrDefault returns default(UrunTipleri), so the result is the zero member's
        /// name, or "0" if there is none.
        /// </summary>
        private string UrunAdiniGetir(int EdocumentTypeId)
        {
            return Enum.GetValues(typeof(UrunTipleri)).Cast<UrunTipleri>()
                       .Where(y => (int)y == EdocumentTypeId)
                       .FirstOrDefault().ToString();
        }

        private void btnYeniUrunDizayn_Click(object sender, EventArgs e)
        {
            if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
            {
                MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Id 0 opens the design dialog for a new record. The grid is reloaded only after the
            // modal dialog closes.
            frmUrunDizayn frmUrunDizayn = new frmUrunDizayn(0);
            frmUrunDizayn.ShowDialog();
            frmUrunDizayn.Dispose();
            this.PopulateGridView();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel docks to the top at 53 pixels high with the new-design button. The grid fills
        /// the rest, which is why it starts at y = 53.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvUrunDizaynlari = new Telerik.WinControls.UI.RadGridView();
            this.pnlYeniDizayn = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniUrunDizayni = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunDizaynlari)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunDizaynlari.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniDizayn)).BeginInit();
            this.pnlYeniDizayn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniUrunDizayni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // object_8794e52e_00cf_408c_a8f8_bb4adeee2a04
            // 
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.Name = "object_8794e52e_00cf_408c_a8f8_bb4adeee2a04";
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchHorizontally = true;
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchVertically = true;
            // 
            // object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1
            // 
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.Name = "object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1";
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchHorizontally = true;
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchVertically = true;
            // 
            // gvUrunDizaynlari
            // 
            this.gvUrunDizaynlari.AutoGenerateHierarchy = true;
            this.gvUrunDizaynlari.AutoScroll = true;
            this.gvUrunDizaynlari.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.gvUrunDizaynlari.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvUrunDizaynlari.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvUrunDizaynlari.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvUrunDizaynlari.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvUrunDizaynlari.ForeColor = System.Drawing.Color.Black;
            this.gvUrunDizaynlari.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvUrunDizaynlari.Location = new System.Drawing.Point(0, 53);
            // 
            // 
            // 
            this.gvUrunDizaynlari.MasterTemplate.AllowAddNewRow = false;
            this.gvUrunDizaynlari.MasterTemplate.AllowCellContextMenu = false;
            this.gvUrunDizaynlari.MasterTemplate.AllowDeleteRow = false;
            this.gvUrunDizaynlari.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gvUrunDizaynlari.MasterTemplate.EnableFiltering = true;
            this.gvUrunDizaynlari.MasterTemplate.EnableGrouping = false;
            this.gvUrunDizaynlari.MasterTemplate.MultiSelect = true;
            this.gvUrunDizaynlari.MasterTemplate.ShowGroupedColumns = true;
            this.gvUrunDizaynlari.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvUrunDizaynlari.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvUrunDizaynlari.Name = "gvUrunDizaynlari";
            this.gvUrunDizaynlari.ShowCellErrors = false;
            this.gvUrunDizaynlari.ShowItemToolTips = false;
            this.gvUrunDizaynlari.ShowRowErrors = false;
            this.gvUrunDizaynlari.Size = new System.Drawing.Size(1433, 726);
            this.gvUrunDizaynlari.TabIndex = 21;
            this.gvUrunDizaynlari.ThemeName = "ControlDefault";
            this.gvUrunDizaynlari.UseCompatibleTextRendering = false;
            // 
            // pnlYeniDizayn
            // 
            this.pnlYeniDizayn.Controls.Add(this.btnYeniUrunDizayni);
            this.pnlYeniDizayn.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYeniDizayn.Location = new System.Drawing.Point(0, 0);
            this.pnlYeniDizayn.Name = "pnlYeniDizayn";
            this.pnlYeniDizayn.Size = new System.Drawing.Size(1433, 53);
            this.pnlYeniDizayn.TabIndex = 22;
            this.pnlYeniDizayn.ThemeName = "ControlDefault";
            // 
            // btnYeniUrunDizayni
            // 
            this.btnYeniUrunDizayni.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYeniUrunDizayni.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnYeniUrunDizayni.ForeColor = System.Drawing.Color.White;
            this.btnYeniUrunDizayni.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniUrunDizayni.Location = new System.Drawing.Point(12, 14);
            this.btnYeniUrunDizayni.Name = "btnYeniUrunDizayni";
            this.btnYeniUrunDizayni.Size = new System.Drawing.Size(175, 24);
            this.btnYeniUrunDizayni.TabIndex = 0;
            this.btnYeniUrunDizayni.Text = "Yeni Ürün Dizaynı";
            this.btnYeniUrunDizayni.Click += new System.EventHandler(this.btnYeniUrunDizayn_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniUrunDizayni.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Add;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniUrunDizayni.GetChildAt(0))).Text = "Yeni Ürün Dizaynı";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniUrunDizayni.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 1);
            // 
            // frmUrunDizaynlariniYonet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1433, 779);
            this.Controls.Add(this.gvUrunDizaynlari);
            this.Controls.Add(this.pnlYeniDizayn);
            this.KeyPreview = true;
            this.Name = "frmUrunDizaynlariniYonet";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Ürün Dizayn Listesi";
            this.ThemeName = "Office2010Silver";
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunDizaynlari.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUrunDizaynlari)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniDizayn)).EndInit();
            this.pnlYeniDizayn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniUrunDizayni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
