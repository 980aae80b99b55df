/*
 * Shows the session user's company's unit codes in a grid with a selection checkbox column plus
 * edit and delete command columns. The constructor wires events first, then fills the grid, adds
 * the command columns and applies the theme. The new button and the edit command open frmBirimKodu
 * as a modal dialog, passing 0 or the row's Id, and re-query the grid when it closes. The delete
 * command asks for confirmation, removes the record through the same context and reloads. One
 * entity context field is shared by every query and delete for the form's lifetime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using selveLin.Tools;

namespace selveLin
{
    public partial class frmBirimKodlariniYonet : RadForm
    {
        #region GLOBALS

        /// <summary>
        /// The single context serves every reload, lookup and delete made by this form.
        /// </summary>
        Entities eFinansEnt = new Entities(Classes.Ayarlar.EntityConnectionString());

        #endregion GLOBALS

        #region CONSTRUCTOR

        public frmBirimKodlariniYonet()
        {
            InitializeComponent();
            // The formatting handler is subscribed before PrepareForm adds the command columns, so
            // their cells get images as soon as they are first drawn.
            EventleriOlustur();
            PrepareForm();

            this.ThemeName = Classes.Ayarlar.SilverTheme;
            pnlYeniBirimKodu.ThemeName = Classes.Ayarlar.SilverTheme;
            gvBirimKodlari.ThemeName = Classes.Ayarlar.SilverTheme;
            // Only RadButton children of the panel get the theme; other control types are skipped.
            foreach (Control ctl in pnlYeniBirimKodu.Controls)
            {
                RadButton btn = ctl as RadButton;
                if (btn != null)
                {
                    btn.ThemeName = Classes.Ayarlar.SilverTheme;
                }
            }
        }

        #endregion CONSTRUCTOR

        #region EVENTS

        private void EventleriOlustur()
        {
            // Yeni Birim Kodu butonu için event'lar
            btnYeniBirimKodu.ButtonElement.ShowBorder = false;
            // The leave colour equals the BackColor set in the designer, so MouseLeave restores
            // the button's starting look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnYeniBirimKodu.MouseMove += (s, e) =>
            {
                btnYeniBirimKodu.BackColor = move;
                btnYeniBirimKodu.Cursor = Cursors.Hand;
            };
            btnYeniBirimKodu.MouseLeave += (s, e) => { btnYeniBirimKodu.BackColor = leave; };

            // Command cells show only an image, and the column name picks Edit or Delete; other
            // cells are left unchanged.
            gvBirimKodlari.ViewCellFormatting += (s, e) =>
            {
                if (e.CellElement is GridCommandCellElement)
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
                    if (e.CellElement.ColumnInfo.Name == "EditColumn")
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = Properties.Resources.Edit;
                    if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                        ((GridCommandCellElement)e.CellElement).CommandButton.Image = Properties.Resources.Delete;
                }
            };

            gvBirimKodlari.CommandCellClick += gvBirimKodlari_CommandCellClick;
        }

        #endregion EVENTS

        #region METHODS

        private void PrepareForm()
        {
            PopulateGridView();
            // These names must match the fields projected in PopulateGridView, or the indexer
            // finds no column and the property access throws.
            gvBirimKodlari.Columns["Id"].IsVisible = false;
            gvBirimKodlari.Columns["Secili"].HeaderText = "Tümünü Seç";
            gvBirimKodlari.Columns["Birim_Adi"].HeaderText = "Birim Adı";
            gvBirimKodlari.Columns["Birim_Kodu"].HeaderText = "Birim Kodu";

            // Every data column is made read-only and then Secili alone is reopened, so the
            // checkbox is the only editable cell; the command columns added below are outside this
            // loop.
            foreach (GridViewDataColumn col in gvBirimKodlari.Columns)
            {
                col.ReadOnly = true;
            }
            gvBirimKodlari.Columns["Secili"].ReadOnly = false;
            // The as-cast relies on Secili being bound as a checkbox column; otherwise checkCol is
            // null and the next line throws.
            GridViewCheckBoxColumn checkCol = gvBirimKodlari.Columns["Secili"] as GridViewCheckBoxColumn;
            checkCol.EnableHeaderCheckBox = true;

            GridViewCommandColumn commandColumn1 = new GridViewCommandColumn();
            commandColumn1.Name = "EditColumn";
            commandColumn1.HeaderText = "Düzenle";
            commandColumn1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.gvBirimKodlari.Columns.Add(commandColumn1);

            GridViewCommandColumn commandColumn2 = new GridViewCommandColumn();
            commandColumn2.Name = "DeleteColumn";
            commandColumn2.HeaderText = "Sil";
            commandColumn2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.gvBirimKodlari.Columns.Add(commandColumn2);

            ArrangeColumnWidth();
        }

        private void ArrangeColumnWidth()
        {
            // Best fit sizes every column to its content first, then the two command columns are
            // fixed at 80 over that result.
            gvBirimKodlari.MasterTemplate.BestFitColumns();
            gvBirimKodlari.Columns["EditColumn"].Width = 80;
            gvBirimKodlari.Columns["DeleteColumn"].Width = 80;
        }

        private void PopulateGridView()
        {
            // The data source is replaced on every call and Secili starts false for every row, so
            // checkbox ticks do not survive a reload.
            gvBirimKodlari.DataSource = eFinansEnt.eF_Firma_Birim_Kodlari.Where(x => x.Firma_Id == Classes.Ayarlar.SessionUser.Firma_Id).Select(x => new
            {
                Id = x.Id,
                Secili = false,
                Birim_Adi = x.Birim_Adi,
                Birim_Kodu = x.Birim_Kodu
            }).CopyToDataTable();
        }


        private void btnYeniBirimKodu_Click(object sender, EventArgs e)
        {
            frmBirimKodu frmBirimKodu = new frmBirimKodu(0);
            frmBirimKodu.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here;
            // the grid reloads whatever the dialog result was.
            frmBirimKodu.Dispose();
            PopulateGridView();
        }

        #endregion METHODS

        private void gvBirimKodlari_CommandCellClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // Cells[0] is the hidden Id column because the projection in PopulateGridView lists Id
            // first. The row is the one whose command cell was clicked, taken from e.
            var BirimKodId = Convert.ToInt32(e.Row.Cells[0].Value);

            GridCommandCellElement element = (GridCommandCellElement)sender;
            if (element.ColumnInfo.Name == "EditColumn")
            {
                frmBirimKodu frmBirimKodu = new frmBirimKodu(BirimKodId);
                frmBirimKodu.ShowDialog();
                frmBirimKodu.Dispose();
                PopulateGridView();
            }
            else if (element.ColumnInfo.Name == "DeleteColumn")
            {
                if (MessageBox.Show(e.Row.Cells["Birim_Adi"].Value + " birim'i silinecek, emin misiniz?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The record is fetched again by Id; if it no longer exists nothing is
                    // removed, but the grid is still reloaded.
                    var birimKod = eFinansEnt.eF_Firma_Birim_Kodlari.FirstOrDefault(x => x.Id == BirimKodId);
                    if (birimKod != null)
                    {
                        try
                        {
                            eFinansEnt.eF_Firma_Birim_Kodlari.Remove(birimKod);
                            eFinansEnt.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            // When the save fails, the entity is attached to the context again and
                            // the error is logged instead of thrown.
                            eFinansEnt.eF_Firma_Birim_Kodlari.Attach(birimKod);
                            Classes.Logger.WriteLineError(true, Classes.Resource.Get("HaveAnError"), ex, false);
                        }
                    }
                    PopulateGridView();
                }
            }
            // Column widths are recalculated after every command click, because the edit and
            // delete branches may have replaced the data source.
            ArrangeColumnWidth();
        }
    }
}
