/*
 * Lets the user pick a tax code from a drop-down and enter an accounting code, then hands both
 * back through the public vergiKodu and muhasebeKodu fields. The constructor stores the incoming
 * tax code first, because DropDownListiDoldur reads it to choose between showing a prompt row and
 * preselecting that code. The list comes from GenelMethodlar.VergiListesiniGetir, with a row
 * inserted at index 0 that the OK handler treats as no selection. OK validates the selection and
 * the accounting code, copies them out and sets DialogResult to OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin
{
    public class frmVergiSec : RadForm
    {
        public RadButton btnCancel;
        private Panel pnlButton;
        private RadLabel radLabel2;
        public RadButton btnOk;
        private RadDropDownList drpVergiTipleri;
        private RadLabel radLabel4;
        private RadSeparator radSeparator1;
        private RadSeparator radSeparator2;
        private Panel panel1;
        private RadTextBox txtMuhasebeKodu;
        /// <summary>
        /// Empty means a new entry; a non-empty value is selected in the list and the form is
        /// titled for editing.
        /// </summary>
        public string vergiKodu = "";
        public string muhasebeKodu = "";
        private System.ComponentModel.IContainer components = null;

        public frmVergiSec(string vergiKodu = "", string muhasebeKodu = "")
        {
            InitializeComponent();
            
            this.vergiKodu = vergiKodu;
            txtMuhasebeKodu.Text = muhasebeKodu;
            EventleriOlustur();
            DropDownListiDoldur();
            SayfaDiliniAyarla(vergiKodu);
            // DropDownList style blocks free typing, and Contains suggestions match a typed
            // fragment anywhere in an item's text.
            drpVergiTipleri.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            drpVergiTipleri.DropDownListElement.AutoCompleteSuggest.SuggestMode = Telerik.WinControls.UI.SuggestMode.Contains;
            
            this.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;

        }

        private void SayfaDiliniAyarla(string vergiKodu)
        {
            if (string.IsNullOrEmpty(vergiKodu))
            {
                this.Text = "Yeni vergi kodu ekle";
            }
            else
            {
                this.Text = "Vergi kodu düzenle : " + vergiKodu;
            }
        }

        private void EventleriOlustur()
        {
            btnOk.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;

            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnOk.MouseMove += (s, e) => { btnOk.BackColor = move; btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnOk.MouseLeave += (s, e) => { btnOk.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };

            btnOk.Click += (s, e) =>
            {
                string hata = "";
                // Index 0 is the inserted row in both modes, so choosing it is rejected just like
                // having no data or no selected value.
                if (drpVergiTipleri.DataSource == null || drpVergiTipleri.Items == null || drpVergiTipleri.Items.Count == 0 || drpVergiTipleri.SelectedIndex == 0 || drpVergiTipleri.SelectedValue == null)
                {
                    hata = "Vergi Seçmelisiniz!";
                }
                else if (txtMuhasebeKodu.Text.Trim().Length == 0)
                {
                    hata = "Muhasebe Kodunu Girmelisiniz!";
                }

                if (hata.Length > 0)
                {
                    MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // SelectedValue comes from the row's Id column because ValueMember is "Id".
                    vergiKodu = drpVergiTipleri.SelectedValue.ToString();
                    muhasebeKodu = txtMuhasebeKodu.Text;
                    this.DialogResult = DialogResult.OK;
                }
            };
        }

        private void DropDownListiDoldur()
        {
            DataTable dataTable = GenelMethodlar.VergiListesiniGetir();
            drpVergiTipleri.ValueMember = "Id";
            drpVergiTipleri.DisplayMember = "Name";
            // The table must have Id and Name columns to match ValueMember and DisplayMember.
            DataRow drYeni = dataTable.NewRow();
            if (string.IsNullOrEmpty(vergiKodu))
            {
                // In new mode the top row is a visible prompt with Id -1, and the SelectedIndex
                // check in the OK handler rejects it.
                drYeni["Id"] = -1;
                drYeni["Name"] = "Vergi Kodu Seçiniz...";
                dataTable.Rows.InsertAt(drYeni, 0);
                drpVergiTipleri.DataSource = dataTable;
            }
            else
            {
                // In edit mode the top row stays blank, which pushes the real codes to later
                // indexes so the existing code can be selected by value.
                dataTable.Rows.InsertAt(drYeni, 0);
                drpVergiTipleri.DataSource = dataTable;
                drpVergiTipleri.SelectedValue = vergiKodu;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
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
        /// ControlBox is off, so the title bar has no close box; btnCancel gets DialogResult.Cancel
        /// here, so it closes the dialog without a click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new RadButton();
            this.pnlButton = new Panel();
            this.btnOk = new RadButton();
            this.radSeparator1 = new RadSeparator();
            this.radSeparator2 = new RadSeparator();
            this.radLabel2 = new RadLabel();
            this.drpVergiTipleri = new RadDropDownList();
            this.radLabel4 = new RadLabel();
            this.panel1 = new Panel();
            this.txtMuhasebeKodu = new RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drpVergiTipleri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMuhasebeKodu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(0, 27, 88);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(563, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnOk);
            this.pnlButton.Controls.Add(this.radSeparator1);
            this.pnlButton.Controls.Add(this.radSeparator2);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = DockStyle.Bottom;
            this.pnlButton.Location = new Point(0, 71);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size(653, 30);
            this.pnlButton.TabIndex = 8;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(0, 27, 88);
            this.btnOk.Dock = DockStyle.Right;
            this.btnOk.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(463, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(90, 30);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Tamam";
            // 
            // radSeparator1
            // 
            this.radSeparator1.Dock = DockStyle.Right;
            this.radSeparator1.Location = new Point(553, 0);
            this.radSeparator1.Name = "radSeparator1";
            this.radSeparator1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator1.Size = new Size(5, 30);
            this.radSeparator1.TabIndex = 58;
            this.radSeparator1.Visible = false;
            // 
            // radSeparator2
            // 
            this.radSeparator2.Dock = DockStyle.Right;
            this.radSeparator2.Location = new Point(558, 0);
            this.radSeparator2.Name = "radSeparator2";
            this.radSeparator2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator2.Size = new Size(5, 30);
            this.radSeparator2.TabIndex = 57;
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new Point(3, 41);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new Size(88, 18);
            this.radLabel2.TabIndex = 0;
            this.radLabel2.Text = "Muhasebe Kodu";
            // 
            // drpVergiTipleri
            // 
            this.drpVergiTipleri.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.drpVergiTipleri.Location = new Point(94, 14);
            this.drpVergiTipleri.Name = "drpVergiTipleri";
            this.drpVergiTipleri.Size = new Size(547, 20);
            this.drpVergiTipleri.TabIndex = 1;
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new Point(3, 14);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new Size(70, 18);
            this.radLabel4.TabIndex = 0;
            this.radLabel4.Text = "Vergi Seçiniz";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.txtMuhasebeKodu);
            this.panel1.Controls.Add(this.radLabel4);
            this.panel1.Controls.Add(this.drpVergiTipleri);
            this.panel1.Controls.Add(this.radLabel2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(653, 71);
            this.panel1.TabIndex = 88;
            // 
            // txtMuhasebeKodu
            // 
            this.txtMuhasebeKodu.Location = new Point(94, 39);
            this.txtMuhasebeKodu.Name = "txtMuhasebeKodu";
            this.txtMuhasebeKodu.Size = new Size(279, 20);
            this.txtMuhasebeKodu.TabIndex = 3;
            // 
            // frmVergiSec
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(653, 101);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlButton);
            this.MinimizeBox = false;
            this.Name = "frmVergiSec";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drpVergiTipleri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMuhasebeKodu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
