/*
 * Lists the currency codes of the signed-in user's firm in a Telerik grid and lets the user add,
 * edit or delete them. The constructor wires the event handlers, then PrepareForm loads the rows
 * and appends the edit and delete command columns. Adding and editing open frmDovizKodu as a modal
 * dialog, with 0 for a new code or the row's Id for an existing one, and then reload the grid.
 * Deleting goes through the one Entities context that the form holds for its whole lifetime. Each
 * reload is followed by ArrangeColumnWidth, so the widths fit the new rows.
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
using Telerik.WinControls.UI.Docking;

namespace selveLin {
    public partial class frmDovizKodlariniYonet : Telerik.WinControls.UI.RadForm {
        /// <summary>
        /// The same context is used for the initial load, every reload and every delete, so its
        /// tracked entities carry over between these calls.
        /// </summary>
        Entities eFinansEnt = new Entities(selveLin.Classes.Ayarlar.EntityConnectionString("", false));
        public frmDovizKodlariniYonet() {
            InitializeComponent();
            EventleriOlustur();
            PrepareForm();
            // The themes are set after PrepareForm and replace the theme names assigned in
            // InitializeComponent.
            this.ThemeName = Ayarlar.SilverTheme;
            pnlYeniDovizKodu.ThemeName = Ayarlar.SilverTheme;
            gvDovizKodlari.ThemeName = Ayarlar.SilverTheme;

            // Only direct children of the panel that are RadButtons get the theme.
            foreach (Control control in pnlYeniDovizKodu.Controls) {
                RadButton button = control as RadButton;
                if (button != null) {
                    button.ThemeName = Ayarlar.SilverTheme;
                }
            }
        }
        /// <summary>
        /// Hovering turns the add button to (136, 23, 96), and leaving turns it back to (0, 27,
        /// 88), which is the button's starting back colour.
        /// </summary>
        private void EventleriOlustur() {
            btnYeniDovizKodu.ButtonElement.ShowBorder = false;
            var leave = System.Drawing.Color.FromArgb(0, 27, 88);
            var move = System.Drawing.Color.FromArgb(136, 23, 96);
            btnYeniDovizKodu.MouseMove += delegate (object s, MouseEventArgs e) {
                btnYeniDovizKodu.BackColor = move;
                btnYeniDovizKodu.Cursor = Cursors.Hand;
            };
            btnYeniDovizKodu.MouseLeave += delegate (object s, EventArgs e) {
                btnYeniDovizKodu.BackColor = leave;
            };

            // Command cells show only an image, chosen by the column names that PrepareForm gives
            // the two command columns.
            gvDovizKodlari.ViewCellFormatting += delegate (object s, CellFormattingEventArgs e) {
                if (e.CellElement is GridCommandCellElement) {
                    ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = DisplayStyle.Image;
                    if (e.CellElement.ColumnInfo.Name == "EditColumn") {
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = selveLin.Properties.Resources.Edit;
                    }
                    if (e.CellElement.ColumnInfo.Name == "DeleteColumn") {
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = selveLin.Properties.Resources.Delete;
                    }
                }
            };
            gvDovizKodlari.CommandCellClick += new CommandCellClickEventHandler(this.gvDovizKodlari_CommandCellClick);
        }

        /// <summary>
        /// PopulateGridView has to run first, because the columns looked up by name here come from
        /// the fields of the loaded rows.
        /// </summary>
        private void PrepareForm() {
            PopulateGridView();
            gvDovizKodlari.Columns["Id"].IsVisible = false;
            gvDovizKodlari.Columns["Secili"].HeaderText = "Tümünü Seç";
            gvDovizKodlari.Columns["Doviz_Adi"].HeaderText = "Döviz Adı";
            gvDovizKodlari.Columns["Doviz_Kodu"].HeaderText = "Döviz Kodu";
            
            foreach (GridViewDataColumn column in gvDovizKodlari.Columns) {
                column.ReadOnly = true;
            }
            // Every column is made read-only except the Secili checkbox, whose header checkbox
            // ticks or clears all rows.
            gvDovizKodlari.Columns["Secili"].ReadOnly = false;
            GridViewCheckBoxColumn checkBoxColumn = gvDovizKodlari.Columns["Secili"] as GridViewCheckBoxColumn;
            checkBoxColumn.EnableHeaderCheckBox = true;

            GridViewCommandColumn editColumn = new GridViewCommandColumn();
            editColumn.Name = "EditColumn";
            editColumn.HeaderText = "Düzenle";
            editColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gvDovizKodlari.Columns.Add(editColumn);

            GridViewCommandColumn deleteColumn = new GridViewCommandColumn();
            deleteColumn.Name = "DeleteColumn";
            deleteColumn.HeaderText = "Sil";
            deleteColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gvDovizKodlari.Columns.Add(deleteColumn);
            ArrangeColumnWidth();
        }

        /// <summary>
        /// Best-fit sizes the data columns, then both command columns are fixed at 80 pixels.
        /// </summary>
        private void ArrangeColumnWidth() {
            gvDovizKodlari.MasterTemplate.BestFitColumns();
            gvDovizKodlari.Columns["EditColumn"].Width = 80;
            gvDovizKodlari.Columns["DeleteColumn"].Width = 80;
        }

        /// <summary>
        /// Only codes whose Firma_Id matches the session user's firm are loaded, and each row gets
        /// a Secili flag that starts as false.
        /// </summary>
        private void PopulateGridView() {
            gvDovizKodlari.DataSource = (from x in eFinansEnt.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == selveLin.Classes.Ayarlar.SessionUser.Firma_Id)
                                         select new { x.Id, Secili = false, x.Doviz_Adi, x.Doviz_Kodu }).CopyToDataTable();
        }

        /// <summary>
        /// The grid is reloaded once the dialog closes, whatever the user did in it.
        /// </summary>
        private void btnYeniBirimKodu_Click(object sender, EventArgs e) {
            frmDovizKodu frm = new frmDovizKodu(0);
            frm.ShowDialog();
            frm.Dispose();
            PopulateGridView();
            ArrangeColumnWidth();
        }

        private void gvDovizKodlari_CommandCellClick(object s, GridViewCellEventArgs e) {
            // Cells[0] is read as the Id, so Id must stay the first field of the row built in
            // PopulateGridView.
            var dovizKodId = Convert.ToInt32(e.Row.Cells[0].Value);
            var btn = (GridCommandCellElement)s;
            if (btn.ColumnInfo.Name == "EditColumn") {
                frmDovizKodu frm = new frmDovizKodu(dovizKodId);
                frm.ShowDialog();
                frm.Dispose();
                PopulateGridView();
            } else if (btn.ColumnInfo.Name == "DeleteColumn") {
                if (MessageBox.Show(e.Row.Cells["Doviz_Adi"].Value + " birim'i silinecek, emin misiniz?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    // The entity is looked up again by Id, so if it is no longer found, nothing is
                    // removed and the grid is simply reloaded.
                    var dovizKoduSil = eFinansEnt.ef_Firma_Doviz_Kodlari.FirstOrDefault(x => x.Id == dovizKodId);
                    if (dovizKoduSil != null) {
                        try {
                            eFinansEnt.ef_Firma_Doviz_Kodlari.Remove(dovizKoduSil);
                            eFinansEnt.SaveChanges();
                        } catch (Exception ex) {
                            // A failed delete is undone in the context, logged and not rethrown,
                            // and the grid is still reloaded.
                            eFinansEnt.ef_Firma_Doviz_Kodlari.Attach(dovizKoduSil);
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                        }
                    }
                    PopulateGridView();
                }
            }
            // Widths are rearranged after every command click, including a delete that the user
            // cancels.
            ArrangeColumnWidth();
        }
    }
}
