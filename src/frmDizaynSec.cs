/*
 * Modal dialog that lets the user pick one design file from the Xslt folder under the application
 * folder. On Load the drop-down gets a placeholder entry at index 0, then each file's name without
 * its extension. The Seç click rejects the placeholder, asks for confirmation, then stores the
 * chosen name in xsltDosyaAdi and closes with OK. Cancel closes with Cancel and leaves
 * xsltDosyaAdi empty.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin
{
  public class frmDizaynSec : RadForm
  {
    public RadButton btnCancel;
    private Panel pnlButton;
    public RadButton btnDizaynSec;
    private RadSeparator radSeparator2;
    private RadSeparator radSeparator1;
    private RadDropDownList drpDizaynSec;
    /// <summary>
    /// Holds only the name shown in the list, without folder or extension; for example, a file
    /// named Fatura.xslt gives "Fatura".
    /// </summary>
    public string xsltDosyaAdi = "";
    private IContainer components = null;

    public frmDizaynSec()
    {
      InitializeComponent();
      EventleriOlustur();
      MaximizeBox = false;
      ThemeName = Ayarlar.SilverTheme;
      btnDizaynSec.ThemeName = Ayarlar.SilverTheme;
      btnCancel.ThemeName = Ayarlar.SilverTheme;
      // The DropDownList style blocks typing, so Text can only be one of the listed names.
      drpDizaynSec.DropDownStyle = RadDropDownStyle.DropDownList;
    }
    private void EventleriOlustur()
    {
      btnDizaynSec.ButtonElement.ShowBorder = false;
      btnCancel.ButtonElement.ShowBorder = false;
      Color leave = Color.FromArgb(0, 27, 88);
      Color move = Color.FromArgb(136, 23, 96);

      btnDizaynSec.MouseMove += (s, e) => { btnDizaynSec.BackColor = move; btnDizaynSec.Cursor = Cursors.Hand; };
      btnCancel.MouseMove  += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
      btnDizaynSec.MouseLeave += (s, e) => { btnDizaynSec.BackColor = leave; };
      btnCancel.MouseLeave  += (s, e) => { btnCancel.BackColor = leave; };
      this.btnDizaynSec.Click += (s,e) => {
        // Index 0 is the placeholder added first in Load, so choosing it counts as no selection.
        if (drpDizaynSec.Items == null || drpDizaynSec.Items.Count == 0 || drpDizaynSec.SelectedIndex == 0)
        {
          MessageBox.Show("Dizayn dosyası seçmeniz gerekmektedir!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else if(DialogResult.Yes == MessageBox.Show("Dizayn dosyası seçilecek, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
          xsltDosyaAdi = drpDizaynSec.Text;
          DialogResult = DialogResult.OK;
        }
      };
      this.btnCancel.Click += (s,e) => { DialogResult = DialogResult.Cancel; };
      this.Load += (s, e) => {
        drpDizaynSec.Items.Add("Dizayn Seçiniz...");
        // Directory.GetFiles with no pattern returns every file in the folder, whatever its
        // extension, and throws if the folder does not exist.
        string[] dosyalar = Directory.GetFiles(Ayarlar.uygulamaKlasorYolu +  "\\Xslt");
        foreach (string dosyaAdi in dosyalar)
          drpDizaynSec.Items.Add(Path.GetFileNameWithoutExtension(dosyaAdi));
        drpDizaynSec.SelectedIndex = 0;
      };
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.btnCancel = new RadButton();
      this.pnlButton = new Panel();
      this.btnDizaynSec = new RadButton();
      this.radSeparator2 = new RadSeparator();
      this.radSeparator1 = new RadSeparator();
      this.drpDizaynSec = new RadDropDownList();
      ((ISupportInitialize)(this.btnCancel)).BeginInit();
      this.pnlButton.SuspendLayout();
      ((ISupportInitialize)(this.btnDizaynSec)).BeginInit();
      ((ISupportInitialize)(this.radSeparator2)).BeginInit();
      ((ISupportInitialize)(this.radSeparator1)).BeginInit();
      ((ISupportInitialize)(this.drpDizaynSec)).BeginInit();
      ((ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      //
      // btnCancel
      //
      this.btnCancel.BackColor = Color.FromArgb(0, 27, 88);
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Dock = DockStyle.Right;
      this.btnCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
      this.btnCancel.ForeColor = Color.White;
      this.btnCancel.Location = new Point(404, 0);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(90, 24);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "İptal";
      //
      // pnlButton
      //
      this.pnlButton.Controls.Add(this.btnDizaynSec);
      this.pnlButton.Controls.Add(this.radSeparator2);
      this.pnlButton.Controls.Add(this.radSeparator1);
      this.pnlButton.Controls.Add(this.btnCancel);
      this.pnlButton.Dock = DockStyle.Bottom;
      this.pnlButton.Location = new Point(0, 34);
      this.pnlButton.Name = "pnlButton";
      this.pnlButton.Size = new Size(494, 24);
      this.pnlButton.TabIndex = 8;
      //
      // btnDizaynSec
      //
      this.btnDizaynSec.BackColor = Color.FromArgb(0, 27, 88);
      this.btnDizaynSec.Dock = DockStyle.Right;
      this.btnDizaynSec.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
      this.btnDizaynSec.ForeColor = Color.White;
      this.btnDizaynSec.Location = new Point(304, 0);
      this.btnDizaynSec.Name = "btnDizaynSec";
      this.btnDizaynSec.Size = new Size(90, 24);
      this.btnDizaynSec.TabIndex = 3;
      this.btnDizaynSec.Text = "Seç";
      //
      // radSeparator2
      //
      this.radSeparator2.Dock = DockStyle.Right;
      this.radSeparator2.Location = new Point(394, 0);
      this.radSeparator2.Name = "radSeparator2";
      this.radSeparator2.Orientation = Orientation.Vertical;
      this.radSeparator2.Size = new Size(5, 24);
      this.radSeparator2.TabIndex = 56;
      this.radSeparator2.Visible = false;
      //
      // radSeparator1
      //
      this.radSeparator1.Dock = DockStyle.Right;
      this.radSeparator1.Location = new Point(399, 0);
      this.radSeparator1.Name = "radSeparator1";
      this.radSeparator1.Orientation = Orientation.Vertical;
      this.radSeparator1.Size = new Size(5, 24);
      this.radSeparator1.TabIndex = 55;
      //
      // drpDizaynSec
      //
      this.drpDizaynSec.Dock = DockStyle.Fill;
      this.drpDizaynSec.Location = new Point(0, 0);
      this.drpDizaynSec.Name = "drpDizaynSec";
      this.drpDizaynSec.Size = new Size(494, 20);
      this.drpDizaynSec.TabIndex = 9;
      //
      // frmDizaynSec
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(494, 58);
      this.Controls.Add(this.drpDizaynSec);
      this.Controls.Add(this.pnlButton);
      this.Name = "frmDizaynSec";
      this.RootElement.ApplyShapeToControl = true;
      this.ShowIcon = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Dizayn Seç";
      this.ThemeName = "ControlDefault";
      ((ISupportInitialize)(this.btnCancel)).EndInit();
      this.pnlButton.ResumeLayout(false);
      ((ISupportInitialize)(this.btnDizaynSec)).EndInit();
      ((ISupportInitialize)(this.radSeparator2)).EndInit();
      ((ISupportInitialize)(this.radSeparator1)).EndInit();
      ((ISupportInitialize)(this.drpDizaynSec)).EndInit();
      ((ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
