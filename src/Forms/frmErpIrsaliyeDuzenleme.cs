/*
 * Shows despatch lines loaded from a DataTable in an editable grid, recalculates their discounts
 * and totals after each edit, and closes with OK once the user confirms saving. The constructor
 * copies each row into the grid, computes totals and then hooks the save button. The grid's
 * CellEndEdit handler, wired in InitializeComponent, reruns RefreshTotals after every cell edit.
 * All working state lives in the grid cells: RefreshTotals reads and rewrites the discount rate
 * and amount cells, so each pass feeds the next. In the grid, only quantity, unit price and the
 * six discount rates can be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Properties;
namespace selveLin.Forms
{
    public class frmErpIrsaliyeDuzenleme : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Public, unlike the other controls; after RefreshTotals its cells hold the recalculated
        /// discounts and line amounts.
        /// </summary>
        public Telerik.WinControls.UI.RadGridView gvInvoice;
        private Telerik.WinControls.UI.RadGroupBox radGroupBoxCustomerInformation;
        private Telerik.WinControls.UI.RadPanel pnlBottom;
        private Telerik.WinControls.UI.RadTextBox txtMalHizmetToplamTutari;
        private Telerik.WinControls.UI.RadTextBox txtOdenecekTutar;
        private Telerik.WinControls.UI.RadTextBox txtVergiTutariIncludeTax;
        private Telerik.WinControls.UI.RadTextBox txtToplamVergi;
        private Telerik.WinControls.UI.RadLabel lblToplamVergi;
        private Telerik.WinControls.UI.RadTextBox txtToplamIskonto;
        private Telerik.WinControls.UI.RadDateTimePicker dtpIrsaliyeTarihi;
        private Telerik.WinControls.UI.RadLabel lblExpeditionDate;
        private Telerik.WinControls.UI.RadTextBox txtIrsaliyeNumarasi;
        private Telerik.WinControls.UI.RadLabel lblRelatedDocNo;
        private Telerik.WinControls.UI.RadButton btnSaveDespatch;
        private Telerik.WinControls.UI.RadLabel lblToplamIskonto;
        private Telerik.WinControls.UI.RadLabel lblVatTotal;
        private Telerik.WinControls.UI.RadLabel lblOdenecekTutar;
        private Telerik.WinControls.UI.RadLabel lblMalHizmetToplamTutari;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each row of IrsaliyeData becomes one grid line, so the table needs every column that
        /// PrepareForm reads.
        /// </summary>
        public frmErpIrsaliyeDuzenleme(DataTable IrsaliyeData)
        {
            this.InitializeComponent();
            PrepareForm(IrsaliyeData);
            // Must follow PrepareForm, because it reads the cells seeded there. With no rows it
            // returns early and leaves the bottom boxes empty.
            this.RefreshTotals();
            this.CreateEvents();
            this.SetLanguage();

        }

        /// <summary>
        /// Copies rows into the grid and unlocks the editable columns. The header shows every
        /// distinct despatch number joined by commas and the first row's date. The number cast runs
        /// on every row and the date cast only on the first, so those values must not be DBNull.
        /// </summary>
        private void PrepareForm(DataTable IrsaliyeData)
        {
            // Detayları ekrana yaz.
            foreach (DataRow sto in IrsaliyeData.AsEnumerable())
            {
                GridViewRowInfo gvrw = gvInvoice.Rows.AddNew();
                gvrw.Cells["ID"].Value = sto["SthRecNo"];
                gvrw.Cells["EXT_CODE"].Value = sto["ErpUrunKodu"];
                gvrw.Cells["MalHizmetAdi"].Value = sto["StoIsim"];
                gvrw.Cells["MalHizmetMiktar"].Value = sto["ErpUrunMiktari"];
                gvrw.Cells["BirimKodu"].Value = sto["ErpBirimKod"];
                gvrw.Cells["BirimFiyat"].Value = sto["SthFiyat"];
                gvrw.Cells["VergiOrani"].Value = sto["SthVergiOrani"];
                gvrw.Cells["VergiTutari"].Value = sto["SthVergiTutari"];
                gvrw.Cells["MalHizmetTutari"].Value = sto["SthTutar"];
                // Rates are seeded as decimal zero because RefreshTotals unboxes them with a
                // (decimal) cast, and a zero rate makes it keep the loaded discount amount and
                // derive the rate from it.
                gvrw.Cells["IskontoOrani1"].Value = 0m;
                gvrw.Cells["IskontoOrani2"].Value = 0m;
                gvrw.Cells["IskontoOrani3"].Value = 0m;
                gvrw.Cells["IskontoOrani4"].Value = 0m;
                gvrw.Cells["IskontoOrani5"].Value = 0m;
                gvrw.Cells["IskontoOrani6"].Value = 0m;
                gvrw.Cells["IskontoTutari1"].Value = sto["sth_iskonto1"];
                gvrw.Cells["IskontoTutari2"].Value = sto["sth_iskonto2"];
                gvrw.Cells["IskontoTutari3"].Value = sto["sth_iskonto3"];
                gvrw.Cells["IskontoTutari4"].Value = sto["sth_iskonto4"];
                gvrw.Cells["IskontoTutari5"].Value = sto["sth_iskonto5"];
                gvrw.Cells["IskontoTutari6"].Value = sto["sth_iskonto6"];
            }

            // Runs after InitializeComponent, so it overrides the designer's ReadOnly flags.
            // Everything is locked first, then only the eight columns below are reopened,
            // including IskontoOrani1, which the designer marks read-only.
            foreach (GridViewDataColumn col in gvInvoice.Columns)
            {
                col.ReadOnly = true;
            }

            gvInvoice.MasterTemplate.Columns["MalHizmetMiktar"].ReadOnly = false;
            gvInvoice.MasterTemplate.Columns["BirimFiyat"].ReadOnly = false;
            gvInvoice.MasterTemplate.Columns["IskontoOrani1"].ReadOnly = false;
            gvInvoice.MasterTemplate.Columns["IskontoOrani2"].ReadOnly = false;
            gvInvoice.MasterTemplate.Columns["IskontoOrani3"].ReadOnly = false;
            gvInvoice.MasterTemplate.Columns["IskontoOrani4"].ReadOnly = false;
            gvInvoice.MasterTemplate.Columns["IskontoOrani5"].ReadOnly = false;
            gvInvoice.MasterTemplate.Columns["IskontoOrani6"].ReadOnly = false;
            // İrsaliye no
            this.txtIrsaliyeNumarasi.Text = String.Join(",", IrsaliyeData.AsEnumerable().Select(x => (string)x["IrsaliyeNumarasi"]).Distinct().ToList());
            // İrsaliye tarihi
            this.dtpIrsaliyeTarihi.Value = IrsaliyeData.AsEnumerable().Select(x => (DateTime)x["IrsaliyeTarihi"]).FirstOrDefault();

        }

        /// <summary>
        /// Recomputes each line's six chained discounts and net amount from quantity times unit
        /// price, then sums all lines into the bottom boxes.
        /// </summary>
        private void RefreshTotals()
        {
            if (gvInvoice.Rows.Count == 0)
            {
                return;
            }

            // Each stage discounts what the previous stages left, not the gross amount.
            foreach (GridViewRowInfo rw in this.gvInvoice.Rows)
            {
                var isk1 = (decimal)rw.Cells["IskontoOrani1"].Value;
                var isk2 = (decimal)rw.Cells["IskontoOrani2"].Value;
                var isk3 = (decimal)rw.Cells["IskontoOrani3"].Value;
                var isk4 = (decimal)rw.Cells["IskontoOrani4"].Value;
                var isk5 = (decimal)rw.Cells["IskontoOrani5"].Value;
                var isk6 = (decimal)rw.Cells["IskontoOrani6"].Value;

                // amt shrinks stage by stage while iskontsuzTutar keeps the gross value for the
                // final line amount.
                var amt = Convert.ToDecimal(rw.Cells["MalHizmetMiktar"].Value) * Convert.ToDecimal(rw.Cells["BirimFiyat"].Value);
                // Toplam Tutar ile hesaplanan toplam vergi tutarı karşılaştırılmalı. Bu kütüphanedeki iskonto hesabı, ERP'deki iskonto hesabı ile aynı değil.
                // Herhangi bir ürünün hesaplanan tutarı, kalem tutarından yüksekse, ödenecek tutarın yüksek çıkmasının önüne geçmek için geçici olarak aşağıdaki gibi bir eklenti yapıldı.
                var iskontsuzTutar = amt;

                // A positive rate gives amount = remaining × rate / 100. Otherwise the stored
                // amount is kept and its rate is derived from the remaining value. Example: qty 2,
                // price 50 gives 100; isk1 = 10 gives aa = 10 and leaves 90; isk2 = 0 with a
                // stored amount of 9 gives rate 9 / 90 × 100 = 10 and leaves 81.
                var aa = (isk1 > 0) ? amt * isk1 / 100 : Convert.ToDecimal(rw.Cells["IskontoTutari1"].Value);
                rw.Cells["IskontoTutari1"].Value = aa;
                // A derived rate is written back, so from the next pass on it is positive and the
                // amount is recomputed from it. Loaded amounts thus become fixed percentages that
                // follow quantity and price edits. When nothing remains (amt ≤ 0), the rate is 0
                // and the amount stays as stored.
                rw.Cells["IskontoOrani1"].Value = isk1 > 0 ? isk1 : (amt>0? aa / amt * 100 : 0);
                amt -= aa;
                var bb = (isk2 > 0) ? amt * isk2 / 100 : Convert.ToDecimal(rw.Cells["IskontoTutari2"].Value);
                rw.Cells["IskontoTutari2"].Value = bb;
                rw.Cells["IskontoOrani2"].Value = isk2 > 0 ? isk2 : (amt > 0 ? bb / amt * 100 : 0); ;
                amt -= bb;
                var cc = (isk3 > 0) ? amt * isk3 / 100 : Convert.ToDecimal(rw.Cells["IskontoTutari3"].Value);
                rw.Cells["IskontoTutari3"].Value = cc;
                rw.Cells["IskontoOrani3"].Value = isk3 > 0 ? isk3 : (amt > 0 ? cc / amt * 100 : 0);
                amt -= cc;
                var dd = (isk4 > 0) ? amt * isk4 / 100 : Convert.ToDecimal(rw.Cells["IskontoTutari4"].Value);
                rw.Cells["IskontoTutari4"].Value = dd;
                rw.Cells["IskontoOrani4"].Value = isk4 > 0 ? isk4 : (amt > 0 ? dd / amt * 100 : 0);
                amt -= dd;
                var ee = (isk5 > 0) ? amt * isk5 / 100 : Convert.ToDecimal(rw.Cells["IskontoTutari5"].Value);
                rw.Cells["IskontoTutari5"].Value = ee;
                rw.Cells["IskontoOrani5"].Value = isk5 > 0 ? isk5 : (amt > 0 ? ee / amt * 100 : 0);
                amt -= ee;
                var ff = (isk6 > 0) ? amt * isk6 / 100 : Convert.ToDecimal(rw.Cells["IskontoTutari6"].Value);
                rw.Cells["IskontoTutari6"].Value = ff;
                rw.Cells["IskontoOrani6"].Value = isk6 > 0 ? isk6 : (amt > 0 ? ff / amt * 100 : 0);
                amt -= ff;

                // Gross minus the discounted total, which equals the final amt; 81 in the example
                // above.
                rw.Cells["MalHizmetTutari"].Value = (Convert.ToDecimal(rw.Cells["MalHizmetMiktar"].Value) * Convert.ToDecimal(rw.Cells["BirimFiyat"].Value)) - (iskontsuzTutar - amt);

            }

            // "N2" prints two decimals with group separators in the current culture.
            var per = "N" + 2;

            var totalDiscount = this.gvInvoice.Rows.Sum(c =>
            (decimal)c.Cells["IskontoTutari1"].Value +
            (decimal)c.Cells["IskontoTutari2"].Value +
            (decimal)c.Cells["IskontoTutari3"].Value +
            (decimal)c.Cells["IskontoTutari4"].Value +
            (decimal)c.Cells["IskontoTutari5"].Value +
            (decimal)c.Cells["IskontoTutari6"].Value
            );

            // Adding the discounts back to the summed net line amounts gives the gross total
            // before discounts.
            var totalAmount = this.gvInvoice.Rows.Sum(c => (decimal)c.Cells["MalHizmetTutari"].Value) + totalDiscount; 

            // VAT comes straight from the loaded VergiTutari cells, which nothing here
            // recalculates, so edits to quantity, price or discounts leave it unchanged.
            var totalVat = this.gvInvoice.Rows.Sum(c => (decimal)c.Cells["VergiTutari"].Value);

            this.txtMalHizmetToplamTutari.Text = totalAmount.ToString(per);
            this.txtToplamIskonto.Text = totalDiscount.ToString(per);
            this.txtToplamVergi.Text = totalVat.ToString(per);

            // Net amount plus VAT. Both boxes receive the same value.
            this.txtVergiTutariIncludeTax.Text = (totalAmount - totalDiscount + totalVat).ToString(per);
            this.txtOdenecekTutar.Text = (totalAmount - totalDiscount + totalVat).ToString(per);
        }

        private void CreateEvents()
        {
            // Sets the hand cursor on every mouse move over the button.
            btnSaveDespatch.MouseMove += (sender, e) =>
            {
                btnSaveDespatch.Cursor = Cursors.Hand;
            };
            btnSaveDespatch.Click += (sender, e) =>
            {
                SaveDespatches();
            };

        }

        private void SaveDespatches()
        {
            // Only Yes sets DialogResult to OK, which closes a form shown with ShowDialog and
            // returns OK to the caller. No leaves the form open and unchanged.
            if (DialogResult.Yes ==
                MessageBox.Show("İrsaliye(ler) kaydedilecek, emin misiniz ?", selveLin.Classes.Resource.Get("Warning"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void SetLanguage()
        {
            this.Text = "İrsaliye Düzenleme";
        }

        // Close the form.
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gvInvoice_CellEndEdit(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // 15-01-2016 this.CurrentRow null check eklendi.
            if (this.gvInvoice.CurrentRow == null || this.gvInvoice.CurrentRow.Index == -1)
            {
                return;
            }

            // Recomputes every row, not only the edited one, because the totals depend on all
            // lines.
            this.RefreshTotals();
        }

        private void gvInvoice_CellEditorInitialized(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // The same cap applies to every spin-edited cell, whichever column it belongs to.
            if (e.ActiveEditor is GridSpinEditor spinEditor)
            {
                spinEditor.MaxValue = new decimal(new int[] { 999999, 0, 0, 131072 });
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, then lets
            // the base form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn188 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn189 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn114 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn115 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn190 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn27 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn191 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn192 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn193 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn194 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn195 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn196 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn197 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn198 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn199 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn200 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn201 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn202 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn203 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn204 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn205 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn206 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition27 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvInvoice = new Telerik.WinControls.UI.RadGridView();
            this.radGroupBoxCustomerInformation = new Telerik.WinControls.UI.RadGroupBox();
            this.btnSaveDespatch = new Telerik.WinControls.UI.RadButton();
            this.dtpIrsaliyeTarihi = new Telerik.WinControls.UI.RadDateTimePicker();
            this.lblExpeditionDate = new Telerik.WinControls.UI.RadLabel();
            this.txtIrsaliyeNumarasi = new Telerik.WinControls.UI.RadTextBox();
            this.lblRelatedDocNo = new Telerik.WinControls.UI.RadLabel();
            this.pnlBottom = new Telerik.WinControls.UI.RadPanel();
            this.txtMalHizmetToplamTutari = new Telerik.WinControls.UI.RadTextBox();
            this.txtOdenecekTutar = new Telerik.WinControls.UI.RadTextBox();
            this.lblMalHizmetToplamTutari = new Telerik.WinControls.UI.RadLabel();
            this.lblOdenecekTutar = new Telerik.WinControls.UI.RadLabel();
            this.txtVergiTutariIncludeTax = new Telerik.WinControls.UI.RadTextBox();
            this.lblVatTotal = new Telerik.WinControls.UI.RadLabel();
            this.lblToplamIskonto = new Telerik.WinControls.UI.RadLabel();
            this.txtToplamIskonto = new Telerik.WinControls.UI.RadTextBox();
            this.txtToplamVergi = new Telerik.WinControls.UI.RadTextBox();
            this.lblToplamVergi = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gvInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInvoice.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBoxCustomerInformation)).BeginInit();
            this.radGroupBoxCustomerInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveDespatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpIrsaliyeTarihi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpeditionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIrsaliyeNumarasi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRelatedDocNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMalHizmetToplamTutari)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdenecekTutar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMalHizmetToplamTutari)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOdenecekTutar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVergiTutariIncludeTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVatTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblToplamIskonto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToplamIskonto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToplamVergi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblToplamVergi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvInvoice
            // 
            this.gvInvoice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvInvoice.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvInvoice.EnableHotTracking = false;
            this.gvInvoice.EnableKeyMap = true;
            this.gvInvoice.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.gvInvoice.ForeColor = System.Drawing.Color.Black;
            this.gvInvoice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvInvoice.Location = new System.Drawing.Point(0, 77);
            // 
            // gvInvoice.MasterTemplate
            // 
            this.gvInvoice.MasterTemplate.AllowAddNewRow = false;
            this.gvInvoice.MasterTemplate.AllowCellContextMenu = false;
            this.gvInvoice.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvInvoice.MasterTemplate.AllowDeleteRow = false;
            this.gvInvoice.MasterTemplate.AllowDragToGroup = false;
            this.gvInvoice.MasterTemplate.AllowRowResize = false;
            this.gvInvoice.MasterTemplate.AutoExpandGroups = true;
            this.gvInvoice.MasterTemplate.AutoGenerateColumns = false;
            gridViewDecimalColumn188.EnableExpressionEditor = false;
            gridViewDecimalColumn188.HeaderText = "ID";
            gridViewDecimalColumn188.IsVisible = false;
            gridViewDecimalColumn188.Name = "ID";
            gridViewDecimalColumn188.ReadOnly = true;
            gridViewDecimalColumn188.VisibleInColumnChooser = false;
            gridViewDecimalColumn189.DecimalPlaces = 0;
            gridViewDecimalColumn189.EnableExpressionEditor = false;
            gridViewDecimalColumn189.HeaderText = "REFERENCE_ID";
            gridViewDecimalColumn189.IsVisible = false;
            gridViewDecimalColumn189.Maximum = new decimal(new int[] {
            1215752191,
            23,
            0,
            0});
            gridViewDecimalColumn189.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            gridViewDecimalColumn189.Name = "REFERENCE_ID";
            gridViewDecimalColumn189.ReadOnly = true;
            gridViewDecimalColumn189.VisibleInColumnChooser = false;
            gridViewTextBoxColumn114.AcceptsReturn = true;
            gridViewTextBoxColumn114.AcceptsTab = true;
            gridViewTextBoxColumn114.AllowGroup = false;
            gridViewTextBoxColumn114.EnableExpressionEditor = false;
            gridViewTextBoxColumn114.HeaderText = "Kodu";
            gridViewTextBoxColumn114.Name = "EXT_CODE";
            gridViewTextBoxColumn114.Width = 148;
            gridViewTextBoxColumn115.EnableExpressionEditor = false;
            gridViewTextBoxColumn115.HeaderText = "İsmi";
            gridViewTextBoxColumn115.Name = "MalHizmetAdi";
            gridViewTextBoxColumn115.Width = 200;
            gridViewDecimalColumn190.EnableExpressionEditor = false;
            gridViewDecimalColumn190.HeaderText = "Miktar";
            gridViewDecimalColumn190.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            gridViewDecimalColumn190.MaxWidth = 100;
            gridViewDecimalColumn190.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            gridViewDecimalColumn190.Name = "MalHizmetMiktar";
            gridViewDecimalColumn190.Width = 60;
            gridViewComboBoxColumn27.AutoEllipsis = false;
            gridViewComboBoxColumn27.EnableExpressionEditor = false;
            gridViewComboBoxColumn27.HeaderText = "Birim";
            gridViewComboBoxColumn27.MaxWidth = 100;
            gridViewComboBoxColumn27.Name = "BirimKodu";
            gridViewComboBoxColumn27.Width = 87;
            gridViewDecimalColumn191.EnableExpressionEditor = false;
            gridViewDecimalColumn191.HeaderText = "Birim Fiyat";
            gridViewDecimalColumn191.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            gridViewDecimalColumn191.MaxWidth = 130;
            gridViewDecimalColumn191.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            gridViewDecimalColumn191.Name = "BirimFiyat";
            gridViewDecimalColumn191.Width = 86;
            gridViewDecimalColumn192.EnableExpressionEditor = false;
            gridViewDecimalColumn192.HeaderText = "Kdv Oranı %";
            gridViewDecimalColumn192.Name = "VergiOrani";
            gridViewDecimalColumn192.Width = 104;
            gridViewDecimalColumn193.EnableExpressionEditor = false;
            gridViewDecimalColumn193.HeaderText = "Kdv Tutarı";
            gridViewDecimalColumn193.Name = "VergiTutari";
            gridViewDecimalColumn193.Width = 84;
            gridViewDecimalColumn194.EnableExpressionEditor = false;
            gridViewDecimalColumn194.HeaderText = "Tutarı";
            gridViewDecimalColumn194.Name = "MalHizmetTutari";
            gridViewDecimalColumn194.ReadOnly = true;
            gridViewDecimalColumn194.Width = 86;
            gridViewDecimalColumn195.EnableExpressionEditor = false;
            gridViewDecimalColumn195.HeaderText = "İsk1%";
            gridViewDecimalColumn195.MaxWidth = 60;
            gridViewDecimalColumn195.Name = "IskontoOrani1";
            gridViewDecimalColumn195.ReadOnly = true;
            gridViewDecimalColumn195.VisibleInColumnChooser = false;
            gridViewDecimalColumn195.Width = 55;
            gridViewDecimalColumn196.EnableExpressionEditor = false;
            gridViewDecimalColumn196.HeaderText = "İsk1";
            gridViewDecimalColumn196.Name = "IskontoTutari1";
            gridViewDecimalColumn196.ReadOnly = true;
            gridViewDecimalColumn196.VisibleInColumnChooser = false;
            gridViewDecimalColumn196.Width = 40;
            gridViewDecimalColumn197.EnableExpressionEditor = false;
            gridViewDecimalColumn197.HeaderText = "İsk2%";
            gridViewDecimalColumn197.Name = "IskontoOrani2";
            gridViewDecimalColumn197.Width = 55;
            gridViewDecimalColumn198.EnableExpressionEditor = false;
            gridViewDecimalColumn198.HeaderText = "İsk2";
            gridViewDecimalColumn198.Name = "IskontoTutari2";
            gridViewDecimalColumn198.Width = 40;
            gridViewDecimalColumn199.EnableExpressionEditor = false;
            gridViewDecimalColumn199.HeaderText = "İsk3%";
            gridViewDecimalColumn199.Name = "IskontoOrani3";
            gridViewDecimalColumn199.Width = 55;
            gridViewDecimalColumn200.EnableExpressionEditor = false;
            gridViewDecimalColumn200.HeaderText = "İsk3";
            gridViewDecimalColumn200.Name = "IskontoTutari3";
            gridViewDecimalColumn201.EnableExpressionEditor = false;
            gridViewDecimalColumn201.HeaderText = "İsk4%";
            gridViewDecimalColumn201.Name = "IskontoOrani4";
            gridViewDecimalColumn201.Width = 55;
            gridViewDecimalColumn202.EnableExpressionEditor = false;
            gridViewDecimalColumn202.HeaderText = "İsk4";
            gridViewDecimalColumn202.Name = "IskontoTutari4";
            gridViewDecimalColumn203.EnableExpressionEditor = false;
            gridViewDecimalColumn203.HeaderText = "İsk5%";
            gridViewDecimalColumn203.Name = "IskontoOrani5";
            gridViewDecimalColumn203.Width = 54;
            gridViewDecimalColumn204.EnableExpressionEditor = false;
            gridViewDecimalColumn204.HeaderText = "İsk5";
            gridViewDecimalColumn204.Name = "IskontoTutari5";
            gridViewDecimalColumn205.EnableExpressionEditor = false;
            gridViewDecimalColumn205.HeaderText = "İsk6%";
            gridViewDecimalColumn205.Name = "IskontoOrani6";
            gridViewDecimalColumn205.Width = 55;
            gridViewDecimalColumn206.EnableExpressionEditor = false;
            gridViewDecimalColumn206.HeaderText = "İsk6";
            gridViewDecimalColumn206.Name = "IskontoTutari6";
            this.gvInvoice.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDecimalColumn188,
            gridViewDecimalColumn189,
            gridViewTextBoxColumn114,
            gridViewTextBoxColumn115,
            gridViewDecimalColumn190,
            gridViewComboBoxColumn27,
            gridViewDecimalColumn191,
            gridViewDecimalColumn192,
            gridViewDecimalColumn193,
            gridViewDecimalColumn194,
            gridViewDecimalColumn195,
            gridViewDecimalColumn196,
            gridViewDecimalColumn197,
            gridViewDecimalColumn198,
            gridViewDecimalColumn199,
            gridViewDecimalColumn200,
            gridViewDecimalColumn201,
            gridViewDecimalColumn202,
            gridViewDecimalColumn203,
            gridViewDecimalColumn204,
            gridViewDecimalColumn205,
            gridViewDecimalColumn206});
            this.gvInvoice.MasterTemplate.EnableAlternatingRowColor = true;
            this.gvInvoice.MasterTemplate.EnableGrouping = false;
            this.gvInvoice.MasterTemplate.EnableSorting = false;
            this.gvInvoice.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.CellSelect;
            this.gvInvoice.MasterTemplate.ShowFilteringRow = false;
            this.gvInvoice.MasterTemplate.ShowHeaderCellButtons = true;
            this.gvInvoice.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvInvoice.MasterTemplate.ViewDefinition = tableViewDefinition27;
            this.gvInvoice.Name = "gvInvoice";
            this.gvInvoice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gvInvoice.ShowGroupPanel = false;
            this.gvInvoice.ShowHeaderCellButtons = true;
            this.gvInvoice.ShowItemToolTips = false;
            this.gvInvoice.Size = new System.Drawing.Size(1258, 547);
            this.gvInvoice.StandardTab = true;
            this.gvInvoice.TabIndex = 2;
            this.gvInvoice.UseScrollbarsInHierarchy = true;
            this.gvInvoice.CellEditorInitialized += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvInvoice_CellEditorInitialized);
            this.gvInvoice.CellEndEdit += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvInvoice_CellEndEdit);
            // 
            // radGroupBoxCustomerInformation
            // 
            this.radGroupBoxCustomerInformation.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBoxCustomerInformation.Controls.Add(this.btnSaveDespatch);
            this.radGroupBoxCustomerInformation.Controls.Add(this.dtpIrsaliyeTarihi);
            this.radGroupBoxCustomerInformation.Controls.Add(this.lblExpeditionDate);
            this.radGroupBoxCustomerInformation.Controls.Add(this.txtIrsaliyeNumarasi);
            this.radGroupBoxCustomerInformation.Controls.Add(this.lblRelatedDocNo);
            this.radGroupBoxCustomerInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.radGroupBoxCustomerInformation.HeaderText = "";
            this.radGroupBoxCustomerInformation.Location = new System.Drawing.Point(0, 0);
            this.radGroupBoxCustomerInformation.Name = "radGroupBoxCustomerInformation";
            this.radGroupBoxCustomerInformation.Padding = new System.Windows.Forms.Padding(10);
            this.radGroupBoxCustomerInformation.Size = new System.Drawing.Size(1258, 77);
            this.radGroupBoxCustomerInformation.TabIndex = 3;
            // 
            // btnSaveDespatch
            // 
            this.btnSaveDespatch.Anchor = AnchorStyles.Right;
            this.btnSaveDespatch.Location = new System.Drawing.Point(1137, 16);
            this.btnSaveDespatch.Name = "btnSaveDespatch";
            this.btnSaveDespatch.Size = new System.Drawing.Size(111, 42);
            this.btnSaveDespatch.TabIndex = 26;
            this.btnSaveDespatch.Text = "Kaydet";
            // 
            // dtpIrsaliyeTarihi
            // 
            this.dtpIrsaliyeTarihi.Culture = new System.Globalization.CultureInfo("tr");
            this.dtpIrsaliyeTarihi.CustomFormat = "dd-MM-yyyy HH:mm:ss";
            this.dtpIrsaliyeTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpIrsaliyeTarihi.Location = new System.Drawing.Point(139, 42);
            this.dtpIrsaliyeTarihi.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpIrsaliyeTarihi.Name = "dtpIrsaliyeTarihi";
            this.dtpIrsaliyeTarihi.NullDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpIrsaliyeTarihi.Size = new System.Drawing.Size(175, 24);
            this.dtpIrsaliyeTarihi.TabIndex = 11;
            this.dtpIrsaliyeTarihi.TabStop = false;
            this.dtpIrsaliyeTarihi.Text = "08-03-2011 18:17:25";
            this.dtpIrsaliyeTarihi.Value = new System.DateTime(2011, 3, 8, 18, 17, 25, 685);
            // 
            // lblExpeditionDate
            // 
            this.lblExpeditionDate.Location = new System.Drawing.Point(6, 42);
            this.lblExpeditionDate.Name = "lblExpeditionDate";
            this.lblExpeditionDate.Size = new System.Drawing.Size(77, 18);
            this.lblExpeditionDate.TabIndex = 13;
            this.lblExpeditionDate.Text = "İrsaliye Tarihi :";
            // 
            // txtIrsaliyeNumarasi
            // 
            this.txtIrsaliyeNumarasi.Location = new System.Drawing.Point(139, 10);
            this.txtIrsaliyeNumarasi.MaxLength = 50;
            this.txtIrsaliyeNumarasi.Name = "txtIrsaliyeNumarasi";
            this.txtIrsaliyeNumarasi.Size = new System.Drawing.Size(175, 24);
            this.txtIrsaliyeNumarasi.TabIndex = 12;
            // 
            // lblRelatedDocNo
            // 
            this.lblRelatedDocNo.Location = new System.Drawing.Point(6, 12);
            this.lblRelatedDocNo.Name = "lblRelatedDocNo";
            this.lblRelatedDocNo.Size = new System.Drawing.Size(97, 18);
            this.lblRelatedDocNo.TabIndex = 14;
            this.lblRelatedDocNo.Text = "İrsaliye Numarası :";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.txtMalHizmetToplamTutari);
            this.pnlBottom.Controls.Add(this.txtOdenecekTutar);
            this.pnlBottom.Controls.Add(this.lblMalHizmetToplamTutari);
            this.pnlBottom.Controls.Add(this.lblOdenecekTutar);
            this.pnlBottom.Controls.Add(this.txtVergiTutariIncludeTax);
            this.pnlBottom.Controls.Add(this.lblVatTotal);
            this.pnlBottom.Controls.Add(this.lblToplamIskonto);
            this.pnlBottom.Controls.Add(this.txtToplamIskonto);
            this.pnlBottom.Controls.Add(this.txtToplamVergi);
            this.pnlBottom.Controls.Add(this.lblToplamVergi);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 624);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.pnlBottom.Size = new System.Drawing.Size(1258, 143);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.TabStop = false;
            // 
            // txtMalHizmetToplamTutari
            // 
            this.txtMalHizmetToplamTutari.Anchor = AnchorStyles.Right;
            this.txtMalHizmetToplamTutari.Location = new System.Drawing.Point(1173, 6);
            this.txtMalHizmetToplamTutari.Name = "txtMalHizmetToplamTutari";
            this.txtMalHizmetToplamTutari.ReadOnly = true;
            this.txtMalHizmetToplamTutari.Size = new System.Drawing.Size(80, 24);
            this.txtMalHizmetToplamTutari.TabIndex = 5;
            this.txtMalHizmetToplamTutari.TabStop = false;
            this.txtMalHizmetToplamTutari.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOdenecekTutar
            // 
            this.txtOdenecekTutar.Anchor = AnchorStyles.Right;
            this.txtOdenecekTutar.Location = new System.Drawing.Point(1173, 114);
            this.txtOdenecekTutar.Name = "txtOdenecekTutar";
            this.txtOdenecekTutar.ReadOnly = true;
            this.txtOdenecekTutar.Size = new System.Drawing.Size(80, 24);
            this.txtOdenecekTutar.TabIndex = 9;
            this.txtOdenecekTutar.TabStop = false;
            this.txtOdenecekTutar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMalHizmetToplamTutari
            // 
            this.lblMalHizmetToplamTutari.Anchor = AnchorStyles.Right;
            this.lblMalHizmetToplamTutari.Location = new System.Drawing.Point(1000, 8);
            this.lblMalHizmetToplamTutari.Name = "lblMalHizmetToplamTutari";
            this.lblMalHizmetToplamTutari.Size = new System.Drawing.Size(136, 18);
            this.lblMalHizmetToplamTutari.TabIndex = 0;
            this.lblMalHizmetToplamTutari.Text = "Mal Hizmet Toplam Tutarı";
            // 
            // lblOdenecekTutar
            // 
            this.lblOdenecekTutar.Anchor = AnchorStyles.Right;
            this.lblOdenecekTutar.Location = new System.Drawing.Point(1000, 114);
            this.lblOdenecekTutar.Name = "lblOdenecekTutar";
            this.lblOdenecekTutar.Size = new System.Drawing.Size(85, 18);
            this.lblOdenecekTutar.TabIndex = 4;
            this.lblOdenecekTutar.Text = "Ödenecek Tutar";
            // 
            // txtVergiTutariIncludeTax
            // 
            this.txtVergiTutariIncludeTax.Anchor = AnchorStyles.Right;
            this.txtVergiTutariIncludeTax.Location = new System.Drawing.Point(1173, 88);
            this.txtVergiTutariIncludeTax.Name = "txtVergiTutariIncludeTax";
            this.txtVergiTutariIncludeTax.ReadOnly = true;
            this.txtVergiTutariIncludeTax.Size = new System.Drawing.Size(80, 24);
            this.txtVergiTutariIncludeTax.TabIndex = 8;
            this.txtVergiTutariIncludeTax.TabStop = false;
            this.txtVergiTutariIncludeTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblVatTotal
            // 
            this.lblVatTotal.Anchor = AnchorStyles.Right;
            this.lblVatTotal.Location = new System.Drawing.Point(1000, 88);
            this.lblVatTotal.Name = "lblVatTotal";
            this.lblVatTotal.Size = new System.Drawing.Size(143, 18);
            this.lblVatTotal.TabIndex = 3;
            this.lblVatTotal.Text = "Vergiler Dahil Toplam Tutar";
            // 
            // lblToplamIskonto
            // 
            this.lblToplamIskonto.Anchor = AnchorStyles.Right;
            this.lblToplamIskonto.Location = new System.Drawing.Point(1000, 32);
            this.lblToplamIskonto.Name = "lblToplamIskonto";
            this.lblToplamIskonto.Size = new System.Drawing.Size(84, 18);
            this.lblToplamIskonto.TabIndex = 1;
            this.lblToplamIskonto.Text = "Toplam İskonto";
            // 
            // txtToplamIskonto
            // 
            this.txtToplamIskonto.Anchor = AnchorStyles.Right;
            this.txtToplamIskonto.Location = new System.Drawing.Point(1173, 34);
            this.txtToplamIskonto.Name = "txtToplamIskonto";
            this.txtToplamIskonto.ReadOnly = true;
            this.txtToplamIskonto.Size = new System.Drawing.Size(80, 24);
            this.txtToplamIskonto.TabIndex = 6;
            this.txtToplamIskonto.TabStop = false;
            this.txtToplamIskonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtToplamVergi
            // 
            this.txtToplamVergi.Anchor = AnchorStyles.Right;
            this.txtToplamVergi.Location = new System.Drawing.Point(1173, 62);
            this.txtToplamVergi.Name = "txtToplamVergi";
            this.txtToplamVergi.ReadOnly = true;
            this.txtToplamVergi.Size = new System.Drawing.Size(80, 24);
            this.txtToplamVergi.TabIndex = 7;
            this.txtToplamVergi.TabStop = false;
            this.txtToplamVergi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblToplamVergi
            // 
            this.lblToplamVergi.Anchor = AnchorStyles.Right;
            this.lblToplamVergi.Location = new System.Drawing.Point(1000, 62);
            this.lblToplamVergi.Name = "lblToplamVergi";
            this.lblToplamVergi.Size = new System.Drawing.Size(65, 18);
            this.lblToplamVergi.TabIndex = 2;
            this.lblToplamVergi.Text = "Toplam Kdv";
            // 
            // frmErpIrsaliyeDuzenleme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1258, 767);
            this.Controls.Add(this.gvInvoice);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.radGroupBoxCustomerInformation);
            this.Name = "frmErpIrsaliyeDuzenleme";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "İrsaliye Düzenleme";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.gvInvoice.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBoxCustomerInformation)).EndInit();
            this.radGroupBoxCustomerInformation.ResumeLayout(false);
            this.radGroupBoxCustomerInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveDespatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpIrsaliyeTarihi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpeditionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIrsaliyeNumarasi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRelatedDocNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMalHizmetToplamTutari)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdenecekTutar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMalHizmetToplamTutari)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOdenecekTutar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVergiTutariIncludeTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVatTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblToplamIskonto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToplamIskonto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToplamVergi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblToplamVergi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
