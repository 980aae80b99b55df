/*
 * Handles the command cells of two product series grids, one for the eMM product type and one for
 * eSMM. An administrator can delete a series from the database or edit it in a dialog, and each
 * action ends by reloading that grid through PopulateSeriGridView. Both grid handlers follow the
 * same steps: read the id from the first selected row, check the session user's role, act, then
 * reload and resize the grid columns. A button opens the same editor with an id of 0 for the eSMM
 * type, and cell formatting swaps the command buttons for edit and delete images. Small helpers
 * read a row's Secili flag and mark a connection setting for removal in the shared lanraVoEnt
 * context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using System.Xml.Linq;
using NReco.PdfGenerator;
using System.Data.Entity;
using Telerik.WinControls.UI.Localization;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;
using Ionic.Zip;
using FirebirdSql.Data.FirebirdClient;
using System.Management;
using System.Configuration.Install;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        #region Events and Delegates
        
        private void gvEmmSerileri_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            GridCommandCellElement senedor = (GridCommandCellElement)sender;
            // The id comes from cell 0 of the first selected row, not from the clicked row in e.
            // The handler needs a selected row whose first cell converts to an int, and it reads
            // the id before it checks which column was clicked.
            int tId = Convert.ToInt32(gvEmmSerileri.SelectedRows[0].Cells[0].Value);
            /*Silme*/
            if (senedor.ColumnInfo.Name == "DeleteColumn")
            {
                // Only users whose Kullanici_Tipi equals YoneticiTipleri.Yonetici may delete.
                // Anyone else sees a warning, and the method returns before ArrangeColumnWidth
                // runs.
                if (Ayarlar.SessionUser.Kullanici_Tipi != (int)YoneticiTipleri.Yonetici)
                {
                    MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The confirmation text uses the row's UrunOnEki value, and only a Yes answer goes
                // on to the delete.
                if (System.Windows.Forms.MessageBox.Show(gvEmmSerileri.SelectedRows[0].Cells["UrunOnEki"].Value + " serisi silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // If no entity has this id, FirstOrDefault returns null. Nothing is removed,
                    // but the grid is still reloaded.
                    eF_Urun_Serileri s = lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id == tId);
                    if (s != null)
                    {
                        // A failed save is logged and undone in the context. The grid is
                        // reloaded either way, so it shows what the database holds.
                        try
                        {
                            lanraVoEnt.eF_Urun_Serileri.Remove(s);
                            lanraVoEnt.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                            // Setting the state back to Unchanged drops the pending delete from
                            // the shared context. Without this, the next SaveChanges on lanraVoEnt
                            // would try the failed delete again.
                            lanraVoEnt.Entry(s).State = System.Data.Entity.EntityState.Unchanged;
                        }
                    }
                    PopulateSeriGridView(gvEmmSerileri, UrunTipleri.eMM);
                }
            }
            else if (senedor.ColumnInfo.Name == "EditColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != (int)YoneticiTipleri.Yonetici)
                {
                    MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                /*Ekle ve güncelle*/
                frmUrunSeri newForm = new frmUrunSeri(tId, (int)UrunTipleri.eMM);
                // ShowDialog blocks until the editor closes. A form shown this way is not disposed
                // when it closes, so Dispose is called explicitly, and then the grid is reloaded
                // to pick up any saved edits.
                newForm.ShowDialog();
                newForm.Dispose();
                PopulateSeriGridView(gvEmmSerileri, UrunTipleri.eMM);
            }
            // This also runs after a cancelled delete and after clicks on any other command
            // column.
            ArrangeColumnWidth(gvEmmSerileri);
        }


        /// <summary>
        /// Same flow as gvEmmSerileri_CommandCellClick, but for gvEsmmSerileri and the eSMM type.
        /// </summary>
        private void gvEsmmSerileri_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            GridCommandCellElement senedor = (GridCommandCellElement)sender;
            int tId = Convert.ToInt32(gvEsmmSerileri.SelectedRows[0].Cells[0].Value);
            /*Silme*/
            if (senedor.ColumnInfo.Name == "DeleteColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != (int)YoneticiTipleri.Yonetici)
                {
                    MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (System.Windows.Forms.MessageBox.Show(gvEsmmSerileri.SelectedRows[0].Cells["UrunOnEki"].Value + " serisi silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    eF_Urun_Serileri s = lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id == tId);
                    if (s != null)
                    {
                        try
                        {
                            lanraVoEnt.eF_Urun_Serileri.Remove(s);
                            lanraVoEnt.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                            lanraVoEnt.Entry(s).State = System.Data.Entity.EntityState.Unchanged;
                        }
                    }
                    PopulateSeriGridView(gvEsmmSerileri, UrunTipleri.eSMM);
                }
            }
            else if (senedor.ColumnInfo.Name == "EditColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != (int)YoneticiTipleri.Yonetici)
                {
                    MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                /*Ekle ve güncelle*/
                frmUrunSeri newForm = new frmUrunSeri(tId, (int)UrunTipleri.eSMM);
                newForm.ShowDialog();
                newForm.Dispose();
                PopulateSeriGridView(gvEsmmSerileri, UrunTipleri.eSMM);
            }
            ArrangeColumnWidth(gvEsmmSerileri);
        }

        private void btnYeniEsmmSerisi_Click(object sender, EventArgs e)
        {
            // The role check comes before the editor opens, so a non-administrator never sees the
            // dialog.
            if (Ayarlar.SessionUser.Kullanici_Tipi != (int)YoneticiTipleri.Yonetici)
            {
                MessageBox.Show("Yönetici rolüne sahip değilsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            /*Ekle ve güncelle*/
            frmUrunSeri newForm = new frmUrunSeri(0, (int)UrunTipleri.eSMM);
            newForm.ShowDialog();
            newForm.Dispose();
            PopulateSeriGridView(gvEsmmSerileri, UrunTipleri.eSMM);
        }
        
        /// <summary>
        /// Every command cell is set to show its image only. Only the EditColumn and DeleteColumn
        /// cells get an image, so any other command column would show an empty button.
        /// </summary>
        private static void gvEsmmSerileri_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridCommandCellElement)
            {
                RadButtonItem item1 = ((GridCommandCellElement)e.CellElement).CommandButton;
                item1.DisplayStyle = DisplayStyle.Image;
                if (e.CellElement.ColumnInfo.Name == "EditColumn")
                {
                    item1.Image = selveLin.Properties.Resources.Edit;
                }
                if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                {
                    item1.Image = selveLin.Properties.Resources.Delete;
                }
            }
        }

        #endregion

        #region Methods

        private static bool IsRowSelected(GridViewRowInfo x)
        {
            // The cell value is unboxed straight to bool. A null or non-boolean Secili value
            // throws instead of counting as unselected.
            return (bool) (x.Cells["Secili"].Value);
        }

        /// <summary>
        /// Same body as IsRowSelected.
        /// </summary>
        private static bool IsRowSelected1(GridViewRowInfo x)
        {
            return (bool) (x.Cells["Secili"].Value);
        }

        /// <summary>
        /// Same body as IsRowSelected.
        /// </summary>
        private static bool IsRowSelected2(GridViewRowInfo x)
        {
            return (bool) (x.Cells["Secili"].Value);
        }

        /// <summary>
        /// This only marks the entity for removal in lanraVoEnt. The row is deleted when
        /// SaveChanges is called later.
        /// </summary>
        private void RemoveErpBaglantiAyari(eF_Erp_Baglanti_Ayarlari x)
        {
            lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Remove(x);

        }

        #endregion
    }
}
