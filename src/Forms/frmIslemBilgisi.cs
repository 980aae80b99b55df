/*
 * Shows a small always-on-top window with a title, a percentage label and a progress bar. Callers
 * on any thread update it through SetValues, which moves the call onto the UI thread with Invoke
 * and then pumps the message loop for about a second so the change is painted. Show(owner) centres
 * the window over its owner once it is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    public class frmIslemBilgisi : RadForm
    {
        public ProgressBar progressBar;
        private Label lblPercentage;
        private System.ComponentModel.IContainer components = null;
        public delegate void Function(string Text, int Progress, bool IsShown);

        public frmIslemBilgisi()
        {
            InitializeComponent();
            this.ThemeName = Ayarlar.SilverTheme;
            this.FormElement.TitleBar.Font = new Font("Arial", 8, FontStyle.Bold);
            this.FormElement.TitleBar.TitlePrimitive.StretchHorizontally = true; // for center the title
            this.FormElement.TitleBar.TitlePrimitive.TextAlignment = ContentAlignment.MiddleCenter;
        }

        public void SetValues(string Text, int ProgressPercentage, bool IsShown = true)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run SetValues with the
                // same three arguments, which is why the Function delegate mirrors its signature.
                this.Invoke(new Function(SetValues), new object[] { Text, ProgressPercentage, IsShown });
            }
            else
            {
                this.Text = Text;
                this.lblPercentage.Text = "%" + ProgressPercentage.ToString();
                // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum and
                // Maximum, which keep their defaults of 0 and 100 here, so ProgressPercentage must
                // stay within 0 to 100.
                progressBar.Value = ProgressPercentage;

                if (IsShown)
                {
                    if (this.Visible == false)
                        this.Visible = true;
                }
                else
                {
                    this.Visible = false;
                    //if visible wait to finish any pending invokes
                    if (this.Visible == true)
                    {
                        DateTime dt = DateTime.Now.AddSeconds(1);
                        while (dt > DateTime.Now) Application.DoEvents();
                        this.Visible = false;
                    }
                }

                // Every call, whether it shows or hides, then spends about one second processing
                // messages in 50 ms sleeps so the form repaints. A worker thread calling through
                // Invoke waits out that second too.
                DateTime dt1 = DateTime.Now.AddSeconds(1);
                while (dt1 > DateTime.Now)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        public new void Show(IWin32Window owner)
        {
            base.Show(owner);

            // Centring runs after base.Show so that Owner is set. For example, an owner at X 100
            // and 800 wide with a form 452 wide gives X = 100 + 400 - 226 = 274.
            if (this.Owner != null)
                this.Location = new Point(this.Owner.Location.X + this.Owner.Width / 2 - this.Width / 2, this.Owner.Location.Y + this.Owner.Height / 2 - this.Height / 2);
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
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblPercentage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.progressBar.Location = new System.Drawing.Point(5, 22);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(443, 15);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 5;
            // 
            // lblPercentage
            // 
            this.lblPercentage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPercentage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblPercentage.Location = new System.Drawing.Point(185, 3);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Size = new System.Drawing.Size(74, 14);
            this.lblPercentage.TabIndex = 6;
            this.lblPercentage.Text = "Percentage";
            this.lblPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmIslemBilgisi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(452, 44);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblPercentage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmIslemBilgisi";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
