/*
 * Shows a small dialog for entering or editing a three-character series number and returns it
 * through the public seriNo field. The constructor fills the text box from its argument, wires the
 * hover, key and OK handlers, then sets the title by whether seriId is positive. The OK handler
 * trims and checks the text. Only when exactly three characters remain does it write seriNo and
 * set DialogResult to OK; otherwise it shows a warning and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin
{
    public class frmUrunDizaynSeri : RadForm
    {
        public RadButton btnCancel;
        private Panel pnlButton;
        public RadButton btnOk;
        private RadSeparator radSeparator1;
        private RadSeparator radSeparator2;
        /// <summary>
        /// Zero means a new entry; any positive value switches the title to edit mode.
        /// </summary>
        public int seriId = 0;
        /// <summary>
        /// Stays empty until OK succeeds; the constructor argument only pre-fills the text box and
        /// is not copied here.
        /// </summary>
        public string seriNo = "";
        private RadTextBox txtSeriNumarasi;
        private RadLabel radLabel1;
        private System.ComponentModel.IContainer components = null;

        public frmUrunDizaynSeri(int seriId = 0, string seriNo = "")
        {
            InitializeComponent();
            
            this.seriId = seriId;
            txtSeriNumarasi.Text = seriNo;
            EventleriOlustur();
            SayfaDiliniAyarla(seriNo);
            
            this.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;

        }

        private void SayfaDiliniAyarla(string seriNo)
        {
            // The title depends only on seriId, so passing a seriNo with seriId 0 still shows the
            // "new" title.
            if (seriId > 0)
            {
                this.Text = "Seri no düzenle : " + seriNo;
            }
            else
            {
                this.Text = "Yeni seri no ekle";
            }
        }

        private void EventleriOlustur()
        {
            btnOk.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;

            // The leave color equals the designer BackColor of both buttons, so MouseLeave
            // restores their original look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnOk.MouseMove += (s, e) => { btnOk.BackColor = move; btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnOk.MouseLeave += (s, e) => { btnOk.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };
            // Typed spaces are swallowed and every other typed character is upper-cased before it
            // reaches the box, so typing a gives A.
            txtSeriNumarasi.KeyPress += (s, e) => { if (e.KeyChar == ' ') e.Handled = true; e.KeyChar = e.KeyChar.ToString().ToUpper().ToCharArray()[0]; };

            btnOk.Click += (s, e) =>
            {
                string hata = "";
                // Trim runs before both checks, so "  AB " counts as 2 characters and is rejected,
                // while " ABC " passes and is stored as ABC.
                if (txtSeriNumarasi.Text.Trim().Length == 0)
                {
                    hata = "Seri Numarası Girmelisiniz!";
                }
                else if (!(txtSeriNumarasi.Text.Trim().Length == 3))
                {
                    hata = "Seri Numarası 3 Karakterden Oluşmalıdır!";
                }

                if (hata.Length > 0)
                {
                    MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    seriNo = txtSeriNumarasi.Text.Trim();
                    // Setting DialogResult closes a dialog shown with ShowDialog and reports OK to
                    // the caller.
                    this.DialogResult = DialogResult.OK;
                }
            };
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
        /// btnCancel carries DialogResult.Cancel itself, and radSeparator1 is hidden, so only
        /// radSeparator2 leaves a 5-pixel gap between the right-docked buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new RadButton();
            this.pnlButton = new Panel();
            this.btnOk = new RadButton();
            this.radSeparator1 = new RadSeparator();
            this.radSeparator2 = new RadSeparator();
            this.txtSeriNumarasi = new RadTextBox();
            this.radLabel1 = new RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeriNumarasi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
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
            this.btnCancel.Location = new Point(208, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnOk);
            this.pnlButton.Controls.Add(this.radSeparator1);
            this.pnlButton.Controls.Add(this.radSeparator2);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = DockStyle.Bottom;
            this.pnlButton.Location = new Point(0, 99);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size(298, 24);
            this.pnlButton.TabIndex = 8;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(0, 27, 88);
            this.btnOk.Dock = DockStyle.Right;
            this.btnOk.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(108, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(90, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Tamam";
            // 
            // radSeparator1
            // 
            this.radSeparator1.Dock = DockStyle.Right;
            this.radSeparator1.Location = new Point(198, 0);
            this.radSeparator1.Name = "radSeparator1";
            this.radSeparator1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator1.Size = new Size(5, 24);
            this.radSeparator1.TabIndex = 58;
            this.radSeparator1.Visible = false;
            // 
            // radSeparator2
            // 
            this.radSeparator2.Dock = DockStyle.Right;
            this.radSeparator2.Location = new Point(203, 0);
            this.radSeparator2.Name = "radSeparator2";
            this.radSeparator2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator2.Size = new Size(5, 24);
            this.radSeparator2.TabIndex = 57;
            // 
            // txtSeriNumarasi
            // 
            this.txtSeriNumarasi.Location = new Point(78, 32);
            this.txtSeriNumarasi.Name = "txtSeriNumarasi";
            this.txtSeriNumarasi.Size = new Size(145, 24);
            this.txtSeriNumarasi.TabIndex = 2;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new Point(101, 8);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new Size(93, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "SERİ NUMARASI :";
            // 
            // frmUrunDizaynSeri
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(298, 123);
            this.Controls.Add(this.txtSeriNumarasi);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.pnlButton);
            this.Name = "frmUrunDizaynSeri";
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
            ((System.ComponentModel.ISupportInitialize)(this.txtSeriNumarasi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
