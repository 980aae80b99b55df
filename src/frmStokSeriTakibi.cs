/*
 * Shows a grid of serial numbers and quantities for one stock line and lets the user add, edit and
 * delete entries before confirming. The constructor builds the controls, wires every handler, then
 * creates the empty Id/SeriNo/Miktar table that the grid binds to. Adds and edits go through a
 * modal frmStokSeri dialog, and deletes ask for confirmation; all of them change the bound
 * DataTable through the grid. On OK the table is exposed through the public data field for the
 * caller to read after the dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;
namespace selveLin
{
    public partial class frmStokSeriTakibi : Telerik.WinControls.UI.RadForm
    {
        #region CtorFields

        /// <summary>
        /// The text passed in is only appended to the window title.
        /// </summary>
        public frmStokSeriTakibi(string koduAdiMiktar)
        {
            InitializeComponent();
            EventleriOlustur();
            PrepareForm(koduAdiMiktar);
            // Themes are applied after PrepareForm, so they also cover the command columns it adds
            // to the grid.
            ThemeName = Classes.Ayarlar.SilverTheme;
            pnlYeniSeri.ThemeName = Classes.Ayarlar.SilverTheme;
            gvSeriNolari.ThemeName = Classes.Ayarlar.SilverTheme;

            // Only RadButton children of the top panel are themed; other control types are
            // skipped.
            foreach (var item in pnlYeniSeri.Controls)
            {
                RadButton btn = item as RadButton;
                if (btn != null)
                {
                    btn.ThemeName = Classes.Ayarlar.SilverTheme;
                }
            }
        }

        #endregion CtorFields

        #region private

        private void EventleriOlustur()
        {
            btnYeniSeri.ButtonElement.ShowBorder = false;
            btnOk.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;

            Color move = Color.FromArgb(136, 23, 96);
            // Same colour as the designer's button BackColor, so leaving a button restores its
            // original look.
            Color leave = Color.FromArgb(0, 27, 88);

            btnYeniSeri.MouseMove += (s, e) =>
            {
                btnYeniSeri.BackColor = move;
                btnYeniSeri.Cursor = Cursors.Hand;
            };
            btnOk.MouseMove += (s, e) =>
            {
                btnOk.BackColor = move;
                btnOk.Cursor = Cursors.Hand;
            };
            btnCancel.MouseMove += (s, e) =>
            {
                btnCancel.BackColor = move;
                btnCancel.Cursor = Cursors.Hand;
            };
            btnYeniSeri.MouseLeave += (s, e) =>
            {
                btnYeniSeri.BackColor = leave;
            };
            btnOk.MouseLeave += (s, e) =>
            {
                btnOk.BackColor = leave;
            };
            btnCancel.MouseLeave += (s, e) =>
            {
                btnCancel.BackColor = leave;
            };

            btnYeniSeri.Click += (s, e) =>
            {
                // Id 0 and empty values open the dialog blank for a new entry.
                frmStokSeri frm = new frmStokSeri(0, "", 0);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = gvSeriNolari.DataSource as DataTable;
                    DataRow dr = dt.NewRow();
                    // The new Id is one above the largest Id in the grid, or 1 when the grid is
                    // empty. For example, with Ids 1 and 3 the new row gets 4; if 3 was deleted
                    // first, it gets 2.
                    dr["Id"] = gvSeriNolari.Rows.Count == 0 ? 1 : gvSeriNolari.Rows.Max(x => (int)x.Cells["Id"].Value) + 1;
                    dr["SeriNo"] = frm.seriNo;
                    dr["Miktar"] = frm.miktar;
                    dt.Rows.Add(dr);
                }
                frm.Dispose();
            };
            // Command cells show only an image, chosen by column name. The image is set each time
            // a cell is formatted, because cell elements are reused as the grid scrolls.
            gvSeriNolari.ViewCellFormatting += (s, e) =>
            {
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

            gvSeriNolari.CommandCellClick += (s, e) =>
            {
                // Edit and delete both act on the clicked row, found again by its Id.
                int seriId = Convert.ToInt32(e.Row.Cells["Id"].Value);
                // The sender is the command cell element, so its column name tells edit apart from
                // delete.
                GridCommandCellElement btn = (GridCommandCellElement)s;
                if (btn.ColumnInfo.Name == "EditColumn")
                {
                    // Opens the dialog filled with the row's current serial and quantity. The
                    // (int) cast needs Miktar to hold an int, which the table schema enforces.
                    frmStokSeri frm = new frmStokSeri(seriId, e.Row.Cells["SeriNo"].Value.ToString(), (int)e.Row.Cells["Miktar"].Value);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Ids come from the max-plus-one rule, so they are unique and this finds
                        // the clicked row.
                        var gvRw = gvSeriNolari.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == seriId);
                        gvRw.Cells["SeriNo"].Value = frm.seriNo;
                        gvRw.Cells["Miktar"].Value = frm.miktar;
                    }
                    frm.Dispose();
                }
                else if (btn.ColumnInfo.Name == "DeleteColumn")
                {
                    if (MessageBox.Show(e.Row.Cells["SeriNo"].Value + " seri numarası silinecek, emin misiniz?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        var gvRw = gvSeriNolari.Rows.FirstOrDefault(x => (int)x.Cells["Id"].Value == seriId);
                        gvSeriNolari.Rows.Remove(gvRw);
                    }
                }
                // Refits the columns after any edit or delete, because content widths may have
                // changed.
                ArrangeColumnWidth();
            };

            btnOk.Click += (s, e) =>
            {
                // Confirming with an empty grid is refused, so a caller that gets OK always has at
                // least one row.
                if (gvSeriNolari.Rows.Count == 0)
                {
                    MessageBox.Show("Seri No girmeniz gerekmektedir!");
                    return;
                }
                else
                {
                    data = gvSeriNolari.DataSource as DataTable;
                    // Setting DialogResult closes the modal form; the caller then reads data.
                    DialogResult = DialogResult.OK;
                }
            };
        }

        private void PrepareForm(string koduAdiMiktar)
        {
            Text = "Seri Takibi : " + koduAdiMiktar;
            FormElement.TitleBar.ForeColor = Color.Red;
            FormElement.TitleBar.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
            // The grid columns come from this table's schema, so handlers use these names and
            // types for every cell lookup and cast.
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("SeriNo", typeof(string));
            dt.Columns.Add("Miktar", typeof(int));
            gvSeriNolari.DataSource = dt;
            gvSeriNolari.Columns["Id"].IsVisible = false;

            gvSeriNolari.Columns["SeriNo"].HeaderText = "Seri No";
            gvSeriNolari.Columns["Miktar"].HeaderText = "Miktar";
            // This runs before the command columns are added, so it makes only the three data
            // columns read-only; values change only through the dialog.
            foreach (GridViewDataColumn item in gvSeriNolari.Columns)
            {
                item.ReadOnly = true;
            }

            GridViewCommandColumn btnEditColumn = new GridViewCommandColumn();
            btnEditColumn.Name = "EditColumn";
            btnEditColumn.HeaderText = "Düzenle";
            btnEditColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gvSeriNolari.Columns.Add(btnEditColumn);

            GridViewCommandColumn btnDeleteColumn = new GridViewCommandColumn();
            btnDeleteColumn.Name = "DeleteColumn";
            btnDeleteColumn.HeaderText = "Sil";
            btnDeleteColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gvSeriNolari.Columns.Add(btnDeleteColumn);

            ArrangeColumnWidth();
        }

        private void ArrangeColumnWidth()
        {
            // BestFit sizes every column to its content, then the two command columns are fixed at
            // 80 pixels.
            gvSeriNolari.MasterTemplate.BestFitColumns();

            gvSeriNolari.Columns["EditColumn"].Width = 80;
            gvSeriNolari.Columns["DeleteColumn"].Width = 80;
        }

        #endregion private
    }
}
