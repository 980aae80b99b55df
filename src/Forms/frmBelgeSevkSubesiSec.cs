/*
 * Shows a dialog listing the other firm records that share the session firm's tax number, lets the
 * user tick one, and moves the given incoming invoices to it. The constructor binds the grid from
 * the caller's Entities context, then wires the handlers. The grid handler keeps at most one tick,
 * and the dispatch button reassigns each invoice, stores its XML file zipped in the database,
 * saves, and deletes the file from disk. A failed invoice has the context's pending changes
 * reverted and is logged.
 */
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace selveLin.Forms
{
    public class frmBelgeSevkSubesiSec : Telerik.WinControls.UI.RadForm
    {
        #region Private Degiskenler

        private Telerik.WinControls.UI.RadPanel pnlButtons;
        private Telerik.WinControls.UI.RadButton btnSevkEt;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadSeparator rsIptal;
        private Telerik.WinControls.UI.RadGridView gvSubeler;

        /// <summary>
        /// Context passed in by the caller; SaveChanges only writes the invoices if this same
        /// context tracks them.
        /// </summary>
        private Entities lanraVoEnt = null;

        #endregion

        #region Contructors
        /// <summary>
        /// The context must be assigned before FormuHazirla, which queries it, and the grid must be
        /// bound before the handlers read its DataTable.
        /// </summary>
        public frmBelgeSevkSubesiSec(List<selveLin.Tools.eF_Gelen_Faturalar> faturalar , Entities lanraVoEnt)
        {
            InitializeComponent();
            this.lanraVoEnt = lanraVoEnt;

            #region Theme Ayarlari
            this.ThemeName = Classes.Ayarlar.SilverTheme;
            gvSubeler.ThemeName = Classes.Ayarlar.SilverTheme;
            btnSevkEt.ThemeName = Classes.Ayarlar.SilverTheme;
            btnCancel.ThemeName = Classes.Ayarlar.SilverTheme;
            #endregion

            FormuHazirla();
            EventleriOlustur(faturalar);
        }
        #endregion

      
        #region FormuHazirla

        public void FormuHazirla()
        {
            // Excludes the session user's own firm and keeps firms with the same Vkn_Tckn; the
            // grid's source must be a DataTable because the ValueChanging handler casts it to one.
            gvSubeler.DataSource = lanraVoEnt.eF_Firmalar
             .Where(x => x.Id != Classes.Ayarlar.SessionUser.Firma_Id
                    && x.Vkn_Tckn == Classes.Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn)
               .Select(x => new
               {
                    Secili = false,
                    Id = x.Id,
                    Sube_Unvani = x.Sube_Unvani
                }).ToList().CopyToDataTable();

            // Id stays hidden but is read to find the target firm, and Secili is left as the only
            // editable column.
            gvSubeler.Columns["Id"].IsVisible = false;
            gvSubeler.Columns["Sube_Unvani"].ReadOnly = true;
            gvSubeler.Columns["Sube_Unvani"].HeaderText = "Ünvan";
            gvSubeler.Columns["Sube_Unvani"].Width = 378;
        }

        #endregion

        private void EventleriOlustur(List<selveLin.Tools.eF_Gelen_Faturalar> faturalar)
        {
            #region Button Events

            btnSevkEt.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;

            // The leave color matches the designer BackColor, so leaving restores the resting
            // look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            btnSevkEt.MouseMove += (s, e) => { btnSevkEt.BackColor = move; btnSevkEt.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };

            btnSevkEt.MouseLeave += (s, e) => { btnSevkEt.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };

            #endregion

            gvSubeler.ValueChanging += (s, e) => {

                // Index -1 marks a row that is not a data row, so only real rows change the ticks.
                if (gvSubeler.CurrentColumn.FieldName == "Secili" && gvSubeler.CurrentRow.Index != -1)
                {
                    DataTable dt = gvSubeler.DataSource as DataTable;
                    // Clears every tick first, then sets the new value on the row whose Id matches
                    // the current row, so at most one firm is ticked.
                    dt.AsEnumerable().ToList().ForEach(x => x["Secili"] = false);
                    dt.AsEnumerable().Where(c => (int)c["Id"] == (int)gvSubeler.CurrentRow.Cells["Id"].Value).FirstOrDefault()["Secili"] = (bool)e.NewValue;
                }
            };

            btnSevkEt.Click += (s, e) =>
            {
                // The tick must be on the current row; a tick on another row still gets the
                // warning.
                if (gvSubeler.CurrentRow == null || !(bool)gvSubeler.CurrentRow.Cells["Secili"].Value)
                {
                    MessageBox.Show("Sevk edilecek firma seçiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show("Faturalar " + gvSubeler.CurrentRow.Cells["Sube_Unvani"].Value.ToString() + " birimine sevk edilecektir. Emin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    int firma_id = (int)gvSubeler.CurrentRow.Cells["Id"].Value;
                    string xmlktasifadres = null;

                    foreach (var item in faturalar)
                    {
                        try
                        {
                            item.Firma_Id = firma_id;
                            item.eF_Firma_Musterileri.Firma_Id = firma_id;
                            item.Okundu_Mu = false;
                            xmlktasifadres = item.Xml_Dosya_Yolu;

                            // Path and name are cleared because the file's content is moved into
                            // eF_Dosyalar and the disk file is deleted after the save.
                            item.Xml_Dosya_Yolu = null;
                            item.Xml_Dosya_Adi = null;

                            // Only files with a path and no Xml_Dosya_Id yet are stored; the zip
                            // entry is named from the ETTN, e.g. "X" gives "X.xml".
                            if (!string.IsNullOrEmpty(xmlktasifadres) && !item.Xml_Dosya_Id.HasValue)
                            {
                                byte[] bytes = System.IO.File.ReadAllBytes(xmlktasifadres);

                                eF_Dosyalar dosya = new eF_Dosyalar();

                                dosya.Dosya = Classes.GenelMethodlar.XmlDosyasiniZiple(item.Ettn_Numarasi + ".xml", bytes);
                                dosya.Uzanti = ".zip";
                                dosya.Guncellenme_Tarihi = DateTime.Now;

                                lanraVoEnt.eF_Dosyalar.Add(dosya);

                                item.eF_Dosyalar1 = dosya;
                            }

                            // Saving per invoice limits a failure to that invoice; the loop
                            // continues with the next.
                            lanraVoEnt.SaveChanges();

                            // Reached only after a successful save, since an exception skips to
                            // the catch; it also runs when no file record was created.
                            if (System.IO.File.Exists(xmlktasifadres))
                                System.IO.File.Delete(xmlktasifadres);
                        }
                        catch (Exception ex)
                        {
                            BekleyenDegisiklikleriGeriAl(item);
                            Classes.Logger.WriteLineError(false, "Fatura xmli kopyalanırken hata oluştu - UUID : " + item.Ettn_Numarasi, ex, false);
                        }
                    }

                    // Set after the loop even if some invoices failed; failures appear only in the
                    // log.
                    DialogResult = DialogResult.OK;
                }
            };

            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; };
        }

        // Drops the pending edits of an invoice that could not be saved, so a later save does
        // not write them.
        private void BekleyenDegisiklikleriGeriAl(selveLin.Tools.eF_Gelen_Faturalar fatura)
        {
            // The list is built first so state changes do not alter the entries while they are
            // being enumerated. Every Added entry is detached, and the invoice's link to a new
            // file record is cleared first.
            foreach (var entry in lanraVoEnt.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added).ToList())
            {
                if (entry.Entity is eF_Dosyalar && fatura.eF_Dosyalar1 == entry.Entity)
                    fatura.eF_Dosyalar1 = null;
                entry.State = System.Data.Entity.EntityState.Detached;
            }
            // Copying original values back restores Firma_Id, Okundu_Mu and the XML path on every
            // modified entity.
            foreach (var entry in lanraVoEnt.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Modified).ToList())
            {
                entry.CurrentValues.SetValues(entry.OriginalValues);
                entry.State = System.Data.Entity.EntityState.Unchanged;
            }
        }

        /// <summary>
        /// Lays out the grid filling the form above a bottom panel holding the dispatch button, a
        /// separator and the cancel button; the grid allows no adding, deleting, sorting or
        /// grouping.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlButtons = new Telerik.WinControls.UI.RadPanel();
            this.btnSevkEt = new Telerik.WinControls.UI.RadButton();
            this.rsIptal = new Telerik.WinControls.UI.RadSeparator();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.gvSubeler = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSevkEt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rsIptal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubeler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubeler.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSevkEt);
            this.pnlButtons.Controls.Add(this.rsIptal);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 243);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(435, 30);
            this.pnlButtons.TabIndex = 34;
            // 
            // btnSevkEt
            // 
            this.btnSevkEt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnSevkEt.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSevkEt.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnSevkEt.ForeColor = System.Drawing.Color.White;
            this.btnSevkEt.Location = new System.Drawing.Point(173, 0);
            this.btnSevkEt.Name = "btnSevkEt";
            this.btnSevkEt.Size = new System.Drawing.Size(123, 30);
            this.btnSevkEt.TabIndex = 57;
            this.btnSevkEt.Text = "SEVK ET";
            // 
            // rsIptal
            // 
            this.rsIptal.Dock = System.Windows.Forms.DockStyle.Right;
            this.rsIptal.Location = new System.Drawing.Point(296, 0);
            this.rsIptal.Name = "rsIptal";
            this.rsIptal.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.rsIptal.Size = new System.Drawing.Size(15, 30);
            this.rsIptal.TabIndex = 60;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(311, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(124, 30);
            this.btnCancel.TabIndex = 55;
            this.btnCancel.Text = "İPTAL";
            // 
            // gvSubeler
            // 
            this.gvSubeler.AutoGenerateHierarchy = true;
            this.gvSubeler.AutoScroll = true;
            this.gvSubeler.BackColor = System.Drawing.Color.White;
            this.gvSubeler.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvSubeler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvSubeler.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextCell;
            this.gvSubeler.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvSubeler.ForeColor = System.Drawing.Color.Black;
            this.gvSubeler.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvSubeler.Location = new System.Drawing.Point(0, 0);
            // 
            // gvSubeler
            // 
            this.gvSubeler.MasterTemplate.AllowAddNewRow = false;
            this.gvSubeler.MasterTemplate.AllowCellContextMenu = false;
            this.gvSubeler.MasterTemplate.AllowDeleteRow = false;
            this.gvSubeler.MasterTemplate.AllowRowResize = false;
            this.gvSubeler.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.Cells;
            this.gvSubeler.MasterTemplate.EnableGrouping = false;
            this.gvSubeler.MasterTemplate.EnableSorting = false;
            this.gvSubeler.MasterTemplate.ShowGroupedColumns = true;
            this.gvSubeler.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvSubeler.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.gvSubeler.Name = "gvSubeler";
            this.gvSubeler.ShowCellErrors = false;
            this.gvSubeler.ShowItemToolTips = false;
            this.gvSubeler.ShowRowErrors = false;
            this.gvSubeler.Size = new System.Drawing.Size(435, 243);
            this.gvSubeler.TabIndex = 124;
            this.gvSubeler.ThemeName = "ControlDefault";
            this.gvSubeler.UseCompatibleTextRendering = false;
            // 
            // frmBelgeSevkSubesiSec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(435, 273);
            this.Controls.Add(this.gvSubeler);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmBelgeSevkSubesiSec";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSevkEt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rsIptal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubeler.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubeler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
