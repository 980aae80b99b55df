/*
 * Shows a fixed window with no close box, holding a bold step label and a progress bar. The caller
 * shows it, then calls UpdateStatusText between the steps of its work until it closes the window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Progress window shown over a long job run on the calling thread (setup, saving an ERP
    /// connection). UpdateStatusText repaints it at once, because the caller's thread is busy.
    /// </summary>
    public class frmProgramAcilis : RadForm
    {
        private RadLabel lblDurum;
        private ProgressBar pbDurum;
        private IContainer components = null;

        public frmProgramAcilis()
        {
            InitializeComponent();
            ThemeName = Ayarlar.SilverTheme;
        }

        /// <summary>
        /// Shows the step text and the progress in percent (0-100).
        /// </summary>
        public void UpdateStatusText(string text, int yuzde)
        {
            lblDurum.Text = text;
            // Clamps the percent to the bar's range, because ProgressBar.Value throws outside it.
            // With the default 0-100 range, 120 becomes 100 and -5 becomes 0.
            pbDurum.Value = yuzde < pbDurum.Minimum ? pbDurum.Minimum : yuzde > pbDurum.Maximum ? pbDurum.Maximum : yuzde;
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDurum = new RadLabel();
            this.pbDurum = new ProgressBar();
            this.SuspendLayout();
            //
            // lblDurum
            //
            this.lblDurum.AutoSize = false;
            this.lblDurum.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.lblDurum.Location = new Point(12, 12);
            this.lblDurum.Name = "lblDurum";
            this.lblDurum.Size = new Size(456, 40);
            this.lblDurum.TabIndex = 0;
            this.lblDurum.Text = "Lütfen bekleyiniz...";
            //
            // pbDurum
            //
            this.pbDurum.Location = new Point(12, 58);
            this.pbDurum.Name = "pbDurum";
            this.pbDurum.Size = new Size(456, 20);
            this.pbDurum.TabIndex = 1;
            //
            // frmProgramAcilis
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 92);
            this.ControlBox = false;
            this.Controls.Add(this.lblDurum);
            this.Controls.Add(this.pbDurum);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmProgramAcilis";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Lütfen Bekleyiniz";
            this.ResumeLayout(false);
        }
    }
}
