/*
 * Manages the document series shown on the product/ERP connection form, one grid per product type.
 * The product-type dropdown decides which tab page is visible. For each type, an add button or the
 * grid's edit and delete command cells opens the modal frmUrunSeri or removes the row through the
 * shared entity context lanraVoEnt, and then reloads that type's grid with PopulateSeriGridView.
 * Each add, edit and delete handler here first checks that the session user's Kullanici_Tipi is 1;
 * otherwise it shows a warning and returns before doing anything. The design buttons pass the enum
 * name of their type to DizaynDosyasiDegistir, and the folder buttons call DizaynDosyasiIndir with
 * no argument.
 */
namespace selveLin.Forms
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using Classes;

    using selveLin.Properties;
    using selveLin.Tools;

    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    using MessageBox = System.Windows.Forms.MessageBox;

    /// <summary>
    /// The form urun erp baglanti.
    /// </summary>
    public partial class frmUrunErpBaglanti : RadForm
    {
        /// <summary>
        /// Shows the tab page that matches the selected product type and resets the ERP dropdown to
        /// its first entry.
        /// </summary>
        private void drpUrunTipleri_SelectedValueChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // When SelectedValue is null, nothing runs, and the ERP dropdown keeps its current
            // selection.
            if (drpUrunTipleri.SelectedValue != null)
            {
                // Any non-null product selection, including the first entry, resets the ERP
                // dropdown to its first entry, so an ERP choice made for the previous type is not
                // carried over.
                this.drpErpTipleri.SelectedIndex = 0;

                // With the first entry selected, all six series pages are collapsed. The
                // MuhasebeFisi pages are not touched in this branch, so they keep whatever
                // visibility they had.
                if (this.drpUrunTipleri.SelectedIndex == 0)
                {
                    this.pvpEfatura.Item.Visibility = ElementVisibility.Collapsed;
                    this.pvpEarsiv.Item.Visibility = ElementVisibility.Collapsed;
                    this.pvpEdefter.Item.Visibility = ElementVisibility.Collapsed;
                    this.pvpEirsaliye.Item.Visibility = ElementVisibility.Collapsed;
                    this.pvpEmm.Item.Visibility = ElementVisibility.Collapsed;
                    this.pvpEsmm.Item.Visibility = ElementVisibility.Collapsed;
                }
                else
                    if (this.drpUrunTipleri.SelectedIndex > 0)
                    {
                        // SelectedValue is unboxed as int, so the bound value type must be int.
                        // Values 1 through 6 map to pvpEfatura, pvpEarsiv, pvpEdefter,
                        // pvpEirsaliye, pvpEmm and pvpEsmm in that order. Any other value matches
                        // no case and leaves every page as it was.
                        switch ((int)this.drpUrunTipleri.SelectedValue)
                        {
                            // In each of cases 1, 2, 5 and 6, one series page is shown, the other
                            // five are collapsed, and only that type's own MuhasebeFisi page is
                            // collapsed. For example, value 1 collapses pvpEfaturaMuhasebeFisi but
                            // leaves pvpEarsivMuhasebeFisi unchanged.
                            case 1:
                                this.pvpEfatura.Item.Visibility = ElementVisibility.Visible;
                                this.pvpEarsiv.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEmm.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEsmm.Item.Visibility = ElementVisibility.Collapsed;

                                this.pvpEdefter.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEirsaliye.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEfaturaMuhasebeFisi.Item.Visibility = ElementVisibility.Collapsed;
                                break;

                            case 2:
                                this.pvpEfatura.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEarsiv.Item.Visibility = ElementVisibility.Visible;
                                this.pvpEmm.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEsmm.Item.Visibility = ElementVisibility.Collapsed;

                                this.pvpEdefter.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEirsaliye.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEarsivMuhasebeFisi.Item.Visibility = ElementVisibility.Collapsed;
                                break;

                            case 5:
                                this.pvpEfatura.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEarsiv.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEmm.Item.Visibility = ElementVisibility.Visible;
                                this.pvpEsmm.Item.Visibility = ElementVisibility.Collapsed;

                                this.pvpEdefter.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEirsaliye.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEmmMuhasebeFisi.Item.Visibility = ElementVisibility.Collapsed;
                                break;

                            case 6:
                                this.pvpEfatura.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEarsiv.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEmm.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEsmm.Item.Visibility = ElementVisibility.Visible;

                                this.pvpEdefter.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEirsaliye.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEsmmMuhasebeFisi.Item.Visibility = ElementVisibility.Collapsed;
                                break;

                            // Cases 3 and 4 switch only the six series pages and collapse no
                            // MuhasebeFisi page.
                            case 3:
                                this.pvpEfatura.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEarsiv.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEmm.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEsmm.Item.Visibility = ElementVisibility.Collapsed;

                                this.pvpEdefter.Item.Visibility = ElementVisibility.Visible;
                                this.pvpEirsaliye.Item.Visibility = ElementVisibility.Collapsed;
                                break;

                            case 4:
                                this.pvpEfatura.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEarsiv.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEmm.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEsmm.Item.Visibility = ElementVisibility.Collapsed;

                                this.pvpEdefter.Item.Visibility = ElementVisibility.Collapsed;
                                this.pvpEirsaliye.Item.Visibility = ElementVisibility.Visible;
                                break;
                        }
                    }
            }

        }

        /// <summary>
        /// Accepts only digits and control characters such as Backspace. Setting Handled to true
        /// drops every other key, but text pasted into the box does not pass through this check.
        /// </summary>
        private static void txtDescription_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Creates a series for the e-fatura type after the role check. The editor gets 0 as the
        /// series id and the type's numeric value.
        /// </summary>
        private void btnEfaturaAdd_Click(object sender, System.EventArgs e)
        {
            if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
            {
                MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmUrunSeri frm = new frmUrunSeri(0, (int)UrunTipleri.eFatura);
            // ShowDialog blocks until the editor closes. A form shown this way is not disposed
            // when it closes, which is why Dispose follows.
            frm.ShowDialog();
            frm.Dispose();

            // The grid is reloaded whatever the dialog result, so a cancelled editor still
            // triggers a reload.
            PopulateSeriGridView(this.gvEfaturaSerileri, UrunTipleri.eFatura);
        }

        private void btnEfaturaDizayn_Click(object sender, System.EventArgs e)
        {
            this.DizaynDosyasiDegistir(UrunTipleri.eFatura.ToString());
        }

        private void btnEfaturaKlasorAc_Click(object sender, System.EventArgs e)
        {
            this.DizaynDosyasiIndir();
        }

        /// <summary>
        /// Sets the command-cell buttons of this grid to image-only and picks the icon by column
        /// name. The columns must be named exactly "EditColumn" and "DeleteColumn" to get an icon.
        /// The handler runs on every formatting pass, so cell elements that the grid reuses get
        /// their image set again each time.
        /// </summary>
        private static void gvEfaturaSerileri_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridCommandCellElement)
            {
                ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = DisplayStyle.Image;
                if (e.CellElement.ColumnInfo.Name == "EditColumn")
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.Image = Resources.Edit;
                }

                if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.Image = Resources.Delete;
                }
            }
        }

        /// <summary>
        /// Dispatches the command cells of the e-fatura series grid, edit or delete, by the name of
        /// the clicked column.
        /// </summary>
        private void gvEfaturaSerileri_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            // The sender is expected to be the clicked command cell. With any other sender, cell
            // is null and the column-name check fails.
            var cell = sender as GridCommandCellElement;

            // The series id is read from column 0 of the first selected row, not from the event's
            // row. That column must hold the Id, and a row must be selected when the button is
            // clicked.
            int urunSeriId = Convert.ToInt32(this.gvEfaturaSerileri.SelectedRows[0].Cells[0].Value);

            // Edit reopens the modal editor with the existing id, then reloads the grid the same
            // way as the add handler.
            if (cell.ColumnInfo.Name == "EditColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                {
                    MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmUrunSeri frm = new frmUrunSeri(urunSeriId, (int)UrunTipleri.eFatura);
                frm.ShowDialog();
                frm.Dispose();

                PopulateSeriGridView(this.gvEfaturaSerileri, UrunTipleri.eFatura);
            }
            else if (cell.ColumnInfo.Name == "DeleteColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                {
                    MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The prompt shows the row's UrunOnEki value. Only a Yes answer deletes the series
                // and reloads the grid.
                if (MessageBox.Show(this.gvEfaturaSerileri.SelectedRows[0].Cells["UrunOnEki"].Value + @" serisi silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The series is looked up again through the context. If it no longer exists,
                    // Urn is null, nothing is removed, and the grid is still reloaded.
                    eF_Urun_Serileri Urn = this.lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id == urunSeriId);
                    if (Urn != null)
                    {
                        try
                        {
                            // Remove marks the entity as Deleted in lanraVoEnt, and SaveChanges
                            // sends the delete to the database.
                            this.lanraVoEnt.eF_Urun_Serileri.Remove(Urn);
                            this.lanraVoEnt.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            // A failed save is logged, undone in the context and not rethrown, so
                            // the handler goes on to reload the grid.
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                            this.lanraVoEnt.Entry(Urn).State = System.Data.Entity.EntityState.Unchanged;
                        }
                    }

                    PopulateSeriGridView(this.gvEfaturaSerileri, UrunTipleri.eFatura);
                }
            }

            // Column widths are rearranged after every click, including a "No" answer or an
            // unmatched column. They are not rearranged when the role check returns early.
            this.ArrangeColumnWidth(this.gvEfaturaSerileri);
        }

        /// <summary>
        /// Same add flow as the e-fatura handler, using the eArsiv type and gvEarsivSerileri.
        /// </summary>
        private void btnEarsivAdd_Click(object sender, System.EventArgs e)
        {
            if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
            {
                MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmUrunSeri frm = new frmUrunSeri(0, (int)UrunTipleri.eArsiv);
            frm.ShowDialog();
            frm.Dispose();

            PopulateSeriGridView(this.gvEarsivSerileri, UrunTipleri.eArsiv);
        }

        private void btnEarsivDizayn_Click(object sender, System.EventArgs e)
        {
            this.DizaynDosyasiDegistir(UrunTipleri.eArsiv.ToString());
        }

        private void btnEarsivKlasorAc_Click(object sender, System.EventArgs e)
        {
            this.DizaynDosyasiIndir();
        }

        /// <summary>
        /// Same icon setup as the e-fatura grid. It depends on the same two column names.
        /// </summary>
        private static void gvEarsivSerileri_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridCommandCellElement)
            {
                ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = DisplayStyle.Image;
                if (e.CellElement.ColumnInfo.Name == "EditColumn")
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.Image = Resources.Edit;
                }

                if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.Image = Resources.Delete;
                }
            }
        }

        /// <summary>
        /// Same edit and delete dispatch as the e-fatura grid, using the eArsiv type. The id again
        /// comes from column 0 of the first selected row of gvEarsivSerileri.
        /// </summary>
        private void gvEarsivSerileri_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            var cell = sender as GridCommandCellElement;

            int urunSeriId = Convert.ToInt32(this.gvEarsivSerileri.SelectedRows[0].Cells[0].Value);

            if (cell.ColumnInfo.Name == "EditColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                {
                    MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmUrunSeri frm = new frmUrunSeri(urunSeriId, (int)UrunTipleri.eArsiv);
                frm.ShowDialog();
                frm.Dispose();

                PopulateSeriGridView(this.gvEarsivSerileri, UrunTipleri.eArsiv);
            }
            else if (cell.ColumnInfo.Name == "DeleteColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                {
                    MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Deletion goes ahead only after Yes, and the prompt names the series by its
                // UrunOnEki cell.
                if (MessageBox.Show(this.gvEarsivSerileri.SelectedRows[0].Cells["UrunOnEki"].Value + @" serisi silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    eF_Urun_Serileri Urn = this.lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id == urunSeriId);
                    if (Urn != null)
                    {
                        try
                        {
                            this.lanraVoEnt.eF_Urun_Serileri.Remove(Urn);
                            this.lanraVoEnt.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                            // Setting the entity back to Unchanged means a later SaveChanges on
                            // the shared context does not try this failed delete again. The error
                            // is logged and not rethrown.
                            this.lanraVoEnt.Entry(Urn).State = System.Data.Entity.EntityState.Unchanged;
                        }
                    }

                    // The grid is reloaded after any Yes answer, whether the delete succeeded,
                    // failed or found no row.
                    PopulateSeriGridView(this.gvEarsivSerileri, UrunTipleri.eArsiv);
                }
            }

            this.ArrangeColumnWidth(this.gvEarsivSerileri);
        }

        /// <summary>
        /// Same add flow for the eIrsaliye type. The editor opens with id 0, and
        /// gvEirsaliyeSerileri is reloaded after the dialog closes.
        /// </summary>
        private void btnEirsaliyeAdd_Click(object sender, System.EventArgs e)
        {
            if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
            {
                MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmUrunSeri frm = new frmUrunSeri(0, (int)UrunTipleri.eIrsaliye);
            frm.ShowDialog();
            frm.Dispose();

            PopulateSeriGridView(this.gvEirsaliyeSerileri, UrunTipleri.eIrsaliye);
        }

        /// <summary>
        /// Passes the enum name of eIrsaliye to DizaynDosyasiDegistir, so the handler follows that
        /// member's name.
        /// </summary>
        private void btnEirsaliyeDizayn_Click(object sender, System.EventArgs e)
        {
            this.DizaynDosyasiDegistir(UrunTipleri.eIrsaliye.ToString());
        }

        private void btnEirsaliyeKlasorAc_Click(object sender, System.EventArgs e)
        {
            this.DizaynDosyasiIndir();
        }

        /// <summary>
        /// Image-only edit and delete buttons for the e-irsaliye grid, chosen by column name.
        /// </summary>
        private static void gvEirsaliyeSerileri_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridCommandCellElement)
            {
                ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = DisplayStyle.Image;
                if (e.CellElement.ColumnInfo.Name == "EditColumn")
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.Image = Resources.Edit;
                }

                if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.Image = Resources.Delete;
                }
            }
        }

        /// <summary>
        /// Edit or delete for the e-irsaliye grid. The series id is read from column 0 of the first
        /// selected row before the column name is checked.
        /// </summary>
        private void gvEirsaliyeSerileri_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            var cell = sender as GridCommandCellElement;

            int urunSeriId = Convert.ToInt32(this.gvEirsaliyeSerileri.SelectedRows[0].Cells[0].Value);

            if (cell.ColumnInfo.Name == "EditColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                {
                    MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmUrunSeri frm = new frmUrunSeri(urunSeriId, (int)UrunTipleri.eIrsaliye);
                frm.ShowDialog();
                frm.Dispose();

                PopulateSeriGridView(this.gvEirsaliyeSerileri, UrunTipleri.eIrsaliye);
            }
            else if (cell.ColumnInfo.Name == "DeleteColumn")
            {
                if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
                {
                    MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only a Yes answer reaches the lookup and removal, and the reload follows it.
                if (MessageBox.Show(this.gvEirsaliyeSerileri.SelectedRows[0].Cells["UrunOnEki"].Value + @" serisi silinecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    eF_Urun_Serileri Urn = this.lanraVoEnt.eF_Urun_Serileri.FirstOrDefault(x => x.Id == urunSeriId);
                    if (Urn != null)
                    {
                        try
                        {
                            this.lanraVoEnt.eF_Urun_Serileri.Remove(Urn);
                            this.lanraVoEnt.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            // A failed e-waybill delete is logged and undone in the context, and
                            // the grid is reloaded anyway.
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                            this.lanraVoEnt.Entry(Urn).State = System.Data.Entity.EntityState.Unchanged;
                        }
                    }

                    PopulateSeriGridView(this.gvEirsaliyeSerileri, UrunTipleri.eIrsaliye);
                }
            }

            // Runs after both branches, so widths are recalculated even when no change was made.
            this.ArrangeColumnWidth(this.gvEirsaliyeSerileri);
        }

        /// <summary>
        /// Same add flow for the eMM type. After the role check, it opens the editor with id 0 and
        /// reloads gvEmmSerileri.
        /// </summary>
        private void btnEmmAdd_Click(object sender, EventArgs e)
        {
            if (Ayarlar.SessionUser.Kullanici_Tipi != 1)
            {
                MessageBox.Show(@"Yönetici rolüne sahip değilsiniz!", @"Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmUrunSeri frm = new frmUrunSeri(0, (int)UrunTipleri.eMM);
            frm.ShowDialog();
            frm.Dispose();

            PopulateSeriGridView(this.gvEmmSerileri, UrunTipleri.eMM);
        }

        /// <summary>
        /// The enum name of eMM is the key passed to DizaynDosyasiDegistir.
        /// </summary>
        private void btnEmmDizayn_Click(object sender, EventArgs e)
        {
            this.DizaynDosyasiDegistir(UrunTipleri.eMM.ToString());
        }

        /// <summary>
        /// Like the other folder buttons, this calls DizaynDosyasiIndir with no type, so all four
        /// buttons run the same action.
        /// </summary>
        private void btnEmmKlasorAc_Click(object sender, EventArgs e)
        {
            this.DizaynDosyasiIndir();
        }

        /// <summary>
        /// Image-only command buttons for the eMM grid. Icons appear only on columns named
        /// "EditColumn" and "DeleteColumn".
        /// </summary>
        private static void gvEmmSerileri_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridCommandCellElement)
            {
                ((GridCommandCellElement)e.CellElement).CommandButton.DisplayStyle = DisplayStyle.Image;
                if (e.CellElement.ColumnInfo.Name == "EditColumn")
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.Image = Resources.Edit;
                }

                if (e.CellElement.ColumnInfo.Name == "DeleteColumn")
                {
                    ((GridCommandCellElement)e.CellElement).CommandButton.Image = Resources.Delete;
                }
            }
        }
    }
}
