/*
 * Displays a PDF preview of a document in an embedded Acrobat viewer and lets the user save a copy
 * of its XML file. The caller sets pdfDosyaYolu and xmlDosyaYolu after construction and before the
 * form loads. The Load handler reads the PDF path and the download button reads the XML path. The
 * constructor builds the controls, wires hover and click handlers, and applies the silver theme to
 * the form and to each button in the bottom panel.
 */
using selveLin.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eSMM
{
    public class frmEsmmyiGoster : RadForm
    {
        public selveLin.Tools.Entities lanraVoEnt;

        private RadPanel pnlViewInvoiceButtons;
        private RadButton btnKapat;
        private RadButton btnXmlIndir;
        private AxAcroPDFLib.AxAcroPDF pdfViewer;

        public string xmlDosyaYolu = "";
        public string pdfDosyaYolu = "";

        private System.ComponentModel.IContainer components = null;

        public frmEsmmyiGoster()
        {
            InitializeComponent();
            EventleriOlustur();

            ThemeName = Classes.Ayarlar.SilverTheme;

            // Only direct children of the panel are themed; controls that are not RadButtons are
            // skipped by the null check after the as-cast.
            foreach (Control control in pnlViewInvoiceButtons.Controls)
            {
                RadButton button = control as RadButton;
                if (button != null)
                {
                    button.ThemeName = Classes.Ayarlar.SilverTheme;
                }
            }
        }

        private void EventleriOlustur()
        {
            btnXmlIndir.ButtonElement.ShowBorder = false;
            btnKapat.ButtonElement.ShowBorder = false;

            // leave matches the BackColor both buttons get in InitializeComponent, so MouseLeave
            // restores the starting look while MouseMove swaps in the highlight.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);

            btnXmlIndir.MouseMove += (s, e) =>
            {
                btnXmlIndir.BackColor = move;
                btnXmlIndir.Cursor = Cursors.Hand;
            };

            btnKapat.MouseMove += (s, e) =>
            {
                btnKapat.BackColor = move;
                btnKapat.Cursor = Cursors.Hand;
            };

            btnXmlIndir.MouseLeave += (s, e) =>
            {
                btnXmlIndir.BackColor = leave;
            };

            btnKapat.MouseLeave += (s, e) =>
            {
                btnKapat.BackColor = leave;
            };

            btnXmlIndir.Click += (s, e) =>
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Xml Dosyaları|*.xml";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Overwrite is allowed, so choosing an existing file replaces it; xmlDosyaYolu
                    // must name an existing file or File.Copy throws.
                    File.Copy(xmlDosyaYolu, saveFileDialog.FileName, true);
                    MessageBox.Show("Xml indirme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };

            btnKapat.Click += (s, e) =>
            {
                this.Close();
            };
        }

        private void frmFaturayiGoster_Load(object sender, EventArgs e)
        {
            // görsel gösterimi yapılacak kısım
            if (System.IO.File.Exists(pdfDosyaYolu))
            {
                // Reached only when the file exists; otherwise the viewer stays blank and no
                // message is shown.
                pdfViewer.src = pdfDosyaYolu;
                pdfViewer.setShowToolbar(true);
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEsmmyiGoster));
            pnlViewInvoiceButtons = new Telerik.WinControls.UI.RadPanel();
            btnXmlIndir = new Telerik.WinControls.UI.RadButton();
            btnKapat = new Telerik.WinControls.UI.RadButton();
            pdfViewer = new AxAcroPDFLib.AxAcroPDF();
            ((System.ComponentModel.ISupportInitialize)(pnlViewInvoiceButtons)).BeginInit();
            pnlViewInvoiceButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(btnXmlIndir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnKapat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pdfViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // pnlViewInvoiceButtons
            // 
            pnlViewInvoiceButtons.Controls.Add(btnXmlIndir);
            pnlViewInvoiceButtons.Controls.Add(btnKapat);
            pnlViewInvoiceButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlViewInvoiceButtons.Location = new System.Drawing.Point(0, 651);
            pnlViewInvoiceButtons.Name = "pnlViewInvoiceButtons";
            pnlViewInvoiceButtons.Size = new System.Drawing.Size(992, 47);
            pnlViewInvoiceButtons.TabIndex = 1;
            // 
            // btnXmlIndir
            // 
            btnXmlIndir.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnXmlIndir.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            btnXmlIndir.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            btnXmlIndir.ForeColor = System.Drawing.Color.White;
            btnXmlIndir.Image = Resources.Xml;
            btnXmlIndir.Location = new System.Drawing.Point(9, 7);
            btnXmlIndir.Name = "btnXmlIndir";
            btnXmlIndir.Size = new System.Drawing.Size(110, 33);
            btnXmlIndir.TabIndex = 4;
            btnXmlIndir.Text = "Xml İndir";
            ((Telerik.WinControls.UI.RadButtonElement)(btnXmlIndir.GetChildAt(0))).Image = Resources.Xml;
            ((Telerik.WinControls.RadItem)(btnXmlIndir.GetChildAt(0))).Text = "Xml İndir";
            btnXmlIndir.GetChildAt(0).Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            // 
            // btnKapat
            // 
            btnKapat.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btnKapat.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            btnKapat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            btnKapat.ForeColor = System.Drawing.Color.White;
            btnKapat.Location = new System.Drawing.Point(870, 7);
            btnKapat.Name = "btnKapat";
            btnKapat.Size = new System.Drawing.Size(110, 33);
            btnKapat.TabIndex = 1;
            btnKapat.Text = "Kapat";
            // 
            // pdfViewer
            // 
            pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            pdfViewer.Enabled = true;
            pdfViewer.Location = new System.Drawing.Point(0, 0);
            pdfViewer.Name = "pdfViewer";
            pdfViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pdfViewer.OcxState")));
            pdfViewer.Size = new System.Drawing.Size(992, 651);
            pdfViewer.TabIndex = 2;
            // 
            // frmEsmmyiGoster
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(992, 698);
            Controls.Add(pdfViewer);
            Controls.Add(pnlViewInvoiceButtons);
            Name = "frmEsmmyiGoster";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Belge Önizleme";
            ThemeName = "ControlDefault";
            Load += new System.EventHandler(frmFaturayiGoster_Load);
            ((System.ComponentModel.ISupportInitialize)(pnlViewInvoiceButtons)).EndInit();
            pnlViewInvoiceButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(btnXmlIndir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnKapat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pdfViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);

        }
    }
}
