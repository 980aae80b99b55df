/*
 * A dialog for entering up to ten expense rows in a grid. Each row has an expense code picked from
 * a dropdown filled from GenelMethodlar.halTipiFaturaMasraflari, plus deduction and VAT rates and
 * amounts. The add button appends a default row and rebuilds the dropdown source, and the delete
 * button removes the checked rows. Save runs MasraflariKontrolEt first, and only when it returns
 * an empty string are the rows serialized into hksMasrafBilgileri and the dialog closed with OK.
 * The caller reads that field after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin
{
    public class frmHalTipiFaturaMasraflariniGir : RadForm
    {
        /// <summary>
        /// Rows are joined by "#", and each row is "code|rate|amount". Codes other than
        /// HKSGVTEVKIFAT and HKSBAGKURTEVKIFAT are followed by "#kdvKodu|vatRate|vatAmount". For
        /// example, code A with rate 2 and amount 10, then VAT 18 and 1.8, gives
        /// "A|2|10#&lt;kdvKodu of A&gt;|18|1.8".
        /// </summary>
        public string hksMasrafBilgileri;
        /// <summary>
        /// The save handler appends to this text and then copies it into hksMasrafBilgileri.
        /// </summary>
        private string masraf = "";

        public frmHalTipiFaturaMasraflariniGir()
        {
            // The controls are created here, so this must run before the theme and event wiring
            // below touch them.
            InitializeComponent();
            this.ThemeName = Ayarlar.SilverTheme;
            gvHalTipiFaturaMasraflari.ThemeName = Ayarlar.SilverTheme;
            EventleriOlustur();
        }

        private void EventleriOlustur()
        {
            // This matches the BackColor the designer gives all four buttons, so MouseLeave
            // restores the original look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            btnHksMasrafKaydet.ButtonElement.ShowBorder = false;
            btnHksMasrafIptal.ButtonElement.ShowBorder = false;
            btnHksMasraflariSatirEkle.ButtonElement.ShowBorder = false;
            btnHksMasraflariSatirSil.ButtonElement.ShowBorder = false;

            btnHksMasrafKaydet.MouseMove += (object s, MouseEventArgs e) =>
            {
                btnHksMasrafKaydet.BackColor = move;
                btnHksMasrafKaydet.Cursor = Cursors.Hand;
            };

            btnHksMasrafIptal.MouseMove += (object s, MouseEventArgs e) =>
            {
                btnHksMasrafIptal.BackColor = move;
                btnHksMasrafIptal.Cursor = Cursors.Hand;
            };

            btnHksMasrafKaydet.MouseLeave += (object s, EventArgs e) =>
            {
                btnHksMasrafKaydet.BackColor = leave;
            };

            btnHksMasrafIptal.MouseLeave += (object s, EventArgs e) =>
            {
                btnHksMasrafIptal.BackColor = leave;
            };

            btnHksMasrafKaydet.Click += (object s, EventArgs e) =>
            {
                // A non-empty message means some row failed validation, so nothing is serialized
                // and the dialog stays open.
                string ret = MasraflariKontrolEt(gvHalTipiFaturaMasraflari);
                if (ret.Length > 0)
                {
                    MessageBox.Show(ret, "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (gvHalTipiFaturaMasraflari != null)
                {
                    foreach (var row in gvHalTipiFaturaMasraflari.Rows)
                    {
                        // The "#" goes before every row except the first, which is why Index 0
                        // gets no separator.
                        if (row.Index > 0)
                        {
                            masraf += "#";
                        }
                        masraf += row.Cells["Masraf"].Value.ToString() + "|";
                        // An empty rate cell is written as "0" so the field count per segment
                        // stays fixed.
                        masraf += (row.Cells["KesintiOrani"].Value == null ? "0" : row.Cells["KesintiOrani"].Value.ToString()) + "|";
                        masraf += row.Cells["KesintiTutari"].Value.ToString();

                        // The two withholding codes get no VAT segment, so their row contributes
                        // only three fields.
                        if (row.Cells["Masraf"].Value.ToString() != "HKSGVTEVKIFAT" && row.Cells["Masraf"].Value.ToString() != "HKSBAGKURTEVKIFAT")
                        {
                            // kdvKodu is looked up in the catalog by the selected code. If no
                            // entry matches, FirstOrDefault yields null and the segment starts
                            // with an empty field before "|".
                            masraf += "#" + GenelMethodlar.halTipiFaturaMasraflari.Where(x => x.kodu == row.Cells["Masraf"].Value.ToString()).Select(x => x.kdvKodu.ToString()).FirstOrDefault() + "|";
                            masraf += (row.Cells["KDVOrani"].Value == null ? "0" : row.Cells["KDVOrani"].Value.ToString()) + "|";
                            masraf += row.Cells["KDVTutari"].Value == null ? "0" : row.Cells["KDVTutari"].Value.ToString();
                        }
                    }
                }

                hksMasrafBilgileri = masraf;
                // Setting DialogResult closes the form when it is shown modally.
                DialogResult = DialogResult.OK;
            };

            btnHksMasrafIptal.Click += (object s, EventArgs e) =>
            {
                DialogResult = DialogResult.Cancel;
            };

            btnHksMasraflariSatirEkle.MouseMove += (object s, MouseEventArgs e) =>
            {
                btnHksMasraflariSatirEkle.BackColor = move;
                btnHksMasraflariSatirEkle.Cursor = Cursors.Hand;
            };

            btnHksMasraflariSatirSil.MouseMove += (object s, MouseEventArgs e) =>
            {
                btnHksMasraflariSatirSil.BackColor = move;
                btnHksMasraflariSatirSil.Cursor = Cursors.Hand;
            };

            btnHksMasraflariSatirEkle.MouseLeave += (object s, EventArgs e) =>
            {
                btnHksMasraflariSatirEkle.BackColor = leave;
            };

            btnHksMasraflariSatirSil.MouseLeave += (object s, EventArgs e) =>
            {
                btnHksMasraflariSatirSil.BackColor = leave;
            };

            btnHksMasraflariSatirEkle.Click += (object s, EventArgs e) =>
            {
                YeniMasrafEkle(gvHalTipiFaturaMasraflari);
                // The combo column's data source is rebuilt on every add, so the new row's "-1"
                // value maps to the placeholder item.
                HksMasrafDropdownListDoldur(gvHalTipiFaturaMasraflari);
            };

            btnHksMasraflariSatirSil.Click += (object s, EventArgs e) =>
            {
                SatirSil(gvHalTipiFaturaMasraflari);
            };

            gvHalTipiFaturaMasraflari.CellEndEdit += (object s, GridViewCellEventArgs e) =>
            {
                // Any cell left empty after editing is set to 0, so validation and serialization
                // read zero instead of null.
                if (gvHalTipiFaturaMasraflari.CurrentCell.Value == null)
                {
                    gvHalTipiFaturaMasraflari.CurrentCell.Value = 0;
                }
            };
        }

        /// <summary>
        /// Builds a table with Id = kodu and Name = adi, then inserts a "Seçiniz..." row with Id -1
        /// at the top. That -1 pairs with the "-1" YeniMasrafEkle puts in new rows and with the
        /// check in MasraflariKontrolEt that rejects it.
        /// </summary>
        private void HksMasrafDropdownListDoldur(RadGridView gvMasraf)
        {
            if (gvMasraf != null)
            {
                GridViewComboBoxColumn column = gvMasraf.Columns["Masraf"] as GridViewComboBoxColumn;
                column.ValueMember = "Id";
                column.DisplayMember = "Name";
                DataTable table = GenelMethodlar.halTipiFaturaMasraflari.Select(x => new { Id = x.kodu, Name = x.adi }).CopyToDataTable();
                DataRow emptyRow = table.NewRow();
                emptyRow["Id"] = -1;
                emptyRow["Name"] = "Seçiniz...";
                table.Rows.InsertAt(emptyRow, 0);
                column.DataSource = table;
            }
        }

        /// <summary>
        /// The limit is checked before adding: with 9 rows a tenth is added, and with 10 the
        /// warning is shown. New rows start unchecked, with the placeholder code and all amounts at
        /// 0.
        /// </summary>
        private void YeniMasrafEkle(RadGridView gvMasraf)
        {
            GridViewRowInfo row = gvMasraf.Rows.NewRow();
            if (gvMasraf.RowCount < 10)
            {
                row.Cells["Secili"].Value = 0;
                row.Cells["Masraf"].Value = "-1";
                row.Cells["KesintiOrani"].Value = 0;
                row.Cells["KesintiTutari"].Value = 0;
                row.Cells["KDVOrani"].Value = 0;
                row.Cells["KDVTutari"].Value = 0;
                gvMasraf.Rows.Add(row);
            }
            else
            {
                MessageBox.Show("Maksimum 10 satır eklenebilmektedir.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns the first problem found as a message, or an empty string when all rows pass. A
        /// row fails when its code is "-1", its deduction amount is null or "0", or its VAT rate is
        /// non-zero while its VAT amount is null or "0". The message uses 1-based numbering, so
        /// Index 2 reports "3.". Next, rows are grouped by code, and the first row holding the
        /// first repeated code is reported. With codes A, B, A, row "1." is named.
        /// </summary>
        private string MasraflariKontrolEt(RadGridView gvMasraf)
        {
            string sonuc = "";
            var hatalimi = gvMasraf.Rows.FirstOrDefault(x => (x.Cells["Masraf"].Value.ToString() == "-1" || (x.Cells["KesintiTutari"].Value == null || x.Cells["KesintiTutari"].Value.ToString() == "0")) || (x.Cells["KDVOrani"].Value != null && x.Cells["KDVOrani"].Value.ToString() != "0" && (x.Cells["KDVTutari"].Value == null || x.Cells["KDVTutari"].Value.ToString() == "0")));
            if (hatalimi != null)
            {
                sonuc = (hatalimi.Index + 1) + ". satırdaki Masraf değerleri boş geçilemez!";
                return sonuc;
            }

            var grups = gvMasraf.Rows.GroupBy(x => new { Masraf = x.Cells["Masraf"].Value.ToString() }).Where(x => x.Count() > 1).ToList();
            if (grups != null && grups.Count > 0)
            {
                sonuc = (gvMasraf.Rows.FirstOrDefault(x => x.Cells["Masraf"].Value.ToString() == grups[0].Key.Masraf).Index + 1) + ". satırdaki Masraf birden fazla tanımlanmış!";
                return sonuc;
            }

            return sonuc;
        }

        private void SatirSil(RadGridView gvMasraf)
        {
            // The checked rows are copied to a list first, so removing them does not change the
            // collection being enumerated.
            var row = gvMasraf.Rows.Where(x => Convert.ToBoolean(x.Cells["Secili"].Value)).ToList();
            if (row == null || row.Count == 0)
            {
                MessageBox.Show("Seçili Masraf satırı bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (var item in row)
            {
                gvMasraf.Rows.Remove(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is the designer layout. The grid column names Secili, Masraf, KesintiOrani,
        /// KesintiTutari, KDVOrani and KDVTutari are the cell keys used by every handler above. The
        /// two rate columns are bounded 0–100 and all decimal columns have a minimum of 0.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlButton1 = new System.Windows.Forms.Panel();
            this.btnHksMasraflariSatirSil = new Telerik.WinControls.UI.RadButton();
            this.btnHksMasraflariSatirEkle = new Telerik.WinControls.UI.RadButton();
            this.gvHalTipiFaturaMasraflari = new Telerik.WinControls.UI.RadGridView();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnHksMasrafKaydet = new Telerik.WinControls.UI.RadButton();
            this.btnHksMasrafIptal = new Telerik.WinControls.UI.RadButton();
            this.pnlButton1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHksMasraflariSatirSil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHksMasraflariSatirEkle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHalTipiFaturaMasraflari)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHalTipiFaturaMasraflari.MasterTemplate)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHksMasrafKaydet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHksMasrafIptal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButton1
            // 
            this.pnlButton1.Controls.Add(this.btnHksMasraflariSatirSil);
            this.pnlButton1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton1.Location = new System.Drawing.Point(0, 0);
            this.pnlButton1.Name = "pnlButton1";
            this.pnlButton1.Size = new System.Drawing.Size(866, 42);
            this.pnlButton1.TabIndex = 4;
            // 
            // btnHksMasraflariSatirSil
            // 
            this.btnHksMasraflariSatirSil.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnHksMasraflariSatirSil.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnHksMasraflariSatirSil.ForeColor = System.Drawing.Color.White;
            this.btnHksMasraflariSatirSil.Image = global::selveLin.Properties.Resources.Delete;
            this.btnHksMasraflariSatirSil.Location = new System.Drawing.Point(158, 12);
            this.btnHksMasraflariSatirSil.Name = "btnHksMasraflariSatirSil";
            this.btnHksMasraflariSatirSil.Size = new System.Drawing.Size(140, 24);
            this.btnHksMasraflariSatirSil.TabIndex = 120;
            this.btnHksMasraflariSatirSil.Text = "Satır Sil";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHksMasraflariSatirSil.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Delete;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHksMasraflariSatirSil.GetChildAt(0))).Text = "Satır Sil";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHksMasraflariSatirSil.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 1);
            // 
            // btnHksMasraflariSatirEkle
            // 
            this.btnHksMasraflariSatirEkle.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnHksMasraflariSatirEkle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnHksMasraflariSatirEkle.ForeColor = System.Drawing.Color.White;
            this.btnHksMasraflariSatirEkle.Image = global::selveLin.Properties.Resources.Add;
            this.btnHksMasraflariSatirEkle.Location = new System.Drawing.Point(12, 12);
            this.btnHksMasraflariSatirEkle.Name = "btnHksMasraflariSatirEkle";
            this.btnHksMasraflariSatirEkle.Size = new System.Drawing.Size(140, 24);
            this.btnHksMasraflariSatirEkle.TabIndex = 119;
            this.btnHksMasraflariSatirEkle.Text = "Satır Ekle";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHksMasraflariSatirEkle.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Add;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHksMasraflariSatirEkle.GetChildAt(0))).Text = "Satır Ekle";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnHksMasraflariSatirEkle.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 1);
            // 
            // gvHalTipiFaturaMasraflari
            // 
            this.gvHalTipiFaturaMasraflari.AutoGenerateHierarchy = true;
            this.gvHalTipiFaturaMasraflari.AutoScroll = true;
            this.gvHalTipiFaturaMasraflari.BackColor = System.Drawing.Color.White;
            this.gvHalTipiFaturaMasraflari.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvHalTipiFaturaMasraflari.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvHalTipiFaturaMasraflari.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gvHalTipiFaturaMasraflari.ForeColor = System.Drawing.Color.Black;
            this.gvHalTipiFaturaMasraflari.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvHalTipiFaturaMasraflari.Location = new System.Drawing.Point(0, 47);
            // 
            // 
            // 
            this.gvHalTipiFaturaMasraflari.MasterTemplate.AllowAddNewRow = false;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.AllowCellContextMenu = false;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.AllowDeleteRow = false;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.AllowRowResize = false;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            gridViewCheckBoxColumn1.EnableExpressionEditor = false;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.HeaderText = "Tümünü Seç";
            gridViewCheckBoxColumn1.MinWidth = 20;
            gridViewCheckBoxColumn1.Name = "Secili";
            gridViewCheckBoxColumn1.Width = 90;
            gridViewComboBoxColumn1.EnableExpressionEditor = false;
            gridViewComboBoxColumn1.HeaderText = "Masraf";
            gridViewComboBoxColumn1.Name = "Masraf";
            gridViewComboBoxColumn1.Width = 180;
            gridViewDecimalColumn1.EnableExpressionEditor = false;
            gridViewDecimalColumn1.HeaderText = "Kesinti Oranı (%)";
            gridViewDecimalColumn1.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            gridViewDecimalColumn1.MaxWidth = 100;
            gridViewDecimalColumn1.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            gridViewDecimalColumn1.MinWidth = 0;
            gridViewDecimalColumn1.Name = "KesintiOrani";
            gridViewDecimalColumn1.Width = 100;
            gridViewDecimalColumn2.EnableExpressionEditor = false;
            gridViewDecimalColumn2.HeaderText = "Kesinti Tutarı";
            gridViewDecimalColumn2.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            gridViewDecimalColumn2.Name = "KesintiTutari";
            gridViewDecimalColumn2.Width = 150;
            gridViewDecimalColumn3.EnableExpressionEditor = false;
            gridViewDecimalColumn3.HeaderText = "KDV Oranı (%)";
            gridViewDecimalColumn3.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            gridViewDecimalColumn3.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            gridViewDecimalColumn3.Name = "KDVOrani";
            gridViewDecimalColumn3.Width = 150;
            gridViewDecimalColumn4.EnableExpressionEditor = false;
            gridViewDecimalColumn4.HeaderText = "KDV Tutarı";
            gridViewDecimalColumn4.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            gridViewDecimalColumn4.Name = "KDVTutari";
            gridViewDecimalColumn4.Width = 150;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewComboBoxColumn1,
            gridViewDecimalColumn1,
            gridViewDecimalColumn2,
            gridViewDecimalColumn3,
            gridViewDecimalColumn4});
            this.gvHalTipiFaturaMasraflari.MasterTemplate.EnableGrouping = false;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.EnableSorting = false;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.MultiSelect = true;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.ShowGroupedColumns = true;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvHalTipiFaturaMasraflari.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvHalTipiFaturaMasraflari.Name = "gvHalTipiFaturaMasraflari";
            this.gvHalTipiFaturaMasraflari.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gvHalTipiFaturaMasraflari.ShowCellErrors = false;
            this.gvHalTipiFaturaMasraflari.ShowItemToolTips = false;
            this.gvHalTipiFaturaMasraflari.ShowRowErrors = false;
            this.gvHalTipiFaturaMasraflari.Size = new System.Drawing.Size(866, 176);
            this.gvHalTipiFaturaMasraflari.TabIndex = 121;
            this.gvHalTipiFaturaMasraflari.ThemeName = "ControlDefault";
            this.gvHalTipiFaturaMasraflari.UseCompatibleTextRendering = false;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnHksMasrafKaydet);
            this.pnlButton.Controls.Add(this.btnHksMasrafIptal);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 226);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(866, 42);
            this.pnlButton.TabIndex = 122;
            // 
            // btnHksMasrafKaydet
            // 
            this.btnHksMasrafKaydet.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnHksMasrafKaydet.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnHksMasrafKaydet.ForeColor = System.Drawing.Color.White;
            this.btnHksMasrafKaydet.Location = new System.Drawing.Point(637, 3);
            this.btnHksMasrafKaydet.Name = "btnHksMasrafKaydet";
            this.btnHksMasrafKaydet.Size = new System.Drawing.Size(110, 33);
            this.btnHksMasrafKaydet.TabIndex = 4;
            this.btnHksMasrafKaydet.Text = "Kaydet";
            // 
            // btnHksMasrafIptal
            // 
            this.btnHksMasrafIptal.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnHksMasrafIptal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnHksMasrafIptal.ForeColor = System.Drawing.Color.White;
            this.btnHksMasrafIptal.Location = new System.Drawing.Point(753, 3);
            this.btnHksMasrafIptal.Name = "btnHksMasrafIptal";
            this.btnHksMasrafIptal.Size = new System.Drawing.Size(110, 33);
            this.btnHksMasrafIptal.TabIndex = 3;
            this.btnHksMasrafIptal.Text = "İptal";
            // 
            // frmHalTipiFaturaMasraflariniGir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(866, 268);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.gvHalTipiFaturaMasraflari);
            this.Controls.Add(this.btnHksMasraflariSatirEkle);
            this.Controls.Add(this.pnlButton1);
            this.Name = "frmHalTipiFaturaMasraflariniGir";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hal Tipi Fatura Masraflarını Gir";
            this.ThemeName = "ControlDefault";
            this.pnlButton1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnHksMasraflariSatirSil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHksMasraflariSatirEkle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHalTipiFaturaMasraflari.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHalTipiFaturaMasraflari)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnHksMasrafKaydet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHksMasrafIptal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlButton1;
        private Telerik.WinControls.UI.RadButton btnHksMasraflariSatirSil;
        private Telerik.WinControls.UI.RadButton btnHksMasraflariSatirEkle;
        private Telerik.WinControls.UI.RadGridView gvHalTipiFaturaMasraflari;
        private System.Windows.Forms.Panel pnlButton;
        private Telerik.WinControls.UI.RadButton btnHksMasrafKaydet;
        private Telerik.WinControls.UI.RadButton btnHksMasrafIptal;
    }
}
