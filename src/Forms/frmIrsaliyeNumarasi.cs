/*
 * Modal prompt with one text field. The OK handler, which Enter also reaches through AcceptButton,
 * rejects blank input with a warning and keeps the dialog open. Otherwise it stores the trimmed
 * text in IrsaliyeNumarasi and sets DialogResult to OK, which closes a dialog shown with
 * ShowDialog. Cancel and Esc close the dialog without touching the property.
 */
using System;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Asks for the number of the despatch note an incoming invoice belongs to, when the one named
    /// in the invoice was not found in the ERP. After OK, IrsaliyeNumarasi holds the trimmed text.
    /// </summary>
    public class frmIrsaliyeNumarasi : RadForm
    {
        private RadLabel lblIrsaliyeNumarasi;
        private RadTextBox txtIrsaliyeNumarasi;
        private RadButton btnOk;
        private RadButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Written only by a successful OK click; after Cancel it keeps its initial value.
        /// </summary>
        public string IrsaliyeNumarasi { get; private set; } = "";

        public frmIrsaliyeNumarasi()
        {
            InitializeComponent();
            // Themes are applied after InitializeComponent because the buttons exist only from
            // then on.
            this.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// An empty number is not accepted; the dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, so "   " is refused instead of being stored as
            // an empty number after Trim.
            if (string.IsNullOrWhiteSpace(txtIrsaliyeNumarasi.Text))
            {
                MessageBox.Show("İrsaliye numarası giriniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            IrsaliyeNumarasi = txtIrsaliyeNumarasi.Text.Trim();
            // Setting DialogResult closes the modal form, so this line is reached only once the
            // text has passed the check above.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblIrsaliyeNumarasi = new RadLabel();
            this.txtIrsaliyeNumarasi = new RadTextBox();
            this.btnOk = new RadButton();
            this.btnCancel = new RadButton();
            this.SuspendLayout();
            // 
            // lblIrsaliyeNumarasi
            // 
            this.lblIrsaliyeNumarasi.Location = new System.Drawing.Point(12, 15);
            this.lblIrsaliyeNumarasi.Name = "lblIrsaliyeNumarasi";
            this.lblIrsaliyeNumarasi.Size = new System.Drawing.Size(110, 18);
            this.lblIrsaliyeNumarasi.Text = "İrsaliye Numarası";
            // 
            // txtIrsaliyeNumarasi
            // 
            this.txtIrsaliyeNumarasi.Location = new System.Drawing.Point(128, 13);
            this.txtIrsaliyeNumarasi.Name = "txtIrsaliyeNumarasi";
            this.txtIrsaliyeNumarasi.Size = new System.Drawing.Size(220, 20);
            this.txtIrsaliyeNumarasi.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(122, 48);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Tamam";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(238, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmIrsaliyeNumarasi
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(362, 84);
            this.Controls.Add(this.lblIrsaliyeNumarasi);
            this.Controls.Add(this.txtIrsaliyeNumarasi);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIrsaliyeNumarasi";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "İrsaliye Numarası";
            this.ResumeLayout(false);
        }
    }
}
