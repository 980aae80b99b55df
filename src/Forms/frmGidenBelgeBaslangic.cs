/*
 * Modal dialog that asks the user for a starting send date and time, which the caller reads from
 * baslangicGonderimTarihi once ShowDialog returns OK. The OK click checks that the picker has
 * text, copies its value into the field and asks for a Yes/No confirmation before closing with OK
 * or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
  public class frmGidenBelgeBaslangic : RadForm
  {
    /// <summary>
    /// Chosen starting date; it is set before the confirmation, so it still holds the picked value
    /// when the user answers No and the dialog returns Cancel.
    /// </summary>
    public DateTime baslangicGonderimTarihi;
    private Panel pnlButton;
    public RadButton btnOk;
    public RadButton btnCancel;
    private RadDateTimePicker dtpBaslangicGonderimTarihi;
    private RadSeparator rsOk;
    private RadLabel radLabel1;
    private IContainer components = null;

    public frmGidenBelgeBaslangic()
    {
      InitializeComponent();
      EventleriOlustur();
      this.ThemeName = Ayarlar.SilverTheme;
      btnOk.ThemeName = Ayarlar.SilverTheme;
      btnCancel.ThemeName = Ayarlar.SilverTheme;
      dtpBaslangicGonderimTarihi.ThemeName = Ayarlar.SilverTheme;
    }
    /// <summary>
    /// Only changes the cursor over the buttons; their Click handlers are wired in
    /// InitializeComponent.
    /// </summary>
    private void EventleriOlustur()
    {
      btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
      btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
    }
    private void btnOk_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(dtpBaslangicGonderimTarihi.Text))
      {
        MessageBox.Show("Tarih seçmelisiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      this.baslangicGonderimTarihi = dtpBaslangicGonderimTarihi.Value;

      DialogResult dialogResult =
      MessageBox.Show("Gönderilme tarihi " + this.baslangicGonderimTarihi.ToString() + " ten büyük olan faturalar çekilecektir, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      // Setting DialogResult on a form shown modally closes it, so either branch ends the dialog.
      if (dialogResult == DialogResult.Yes)
      {
        DialogResult = DialogResult.OK;
        return;
      }
      DialogResult = DialogResult.Cancel;

    }
    private void btnCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.pnlButton = new Panel();
      this.btnOk = new RadButton();
      this.rsOk = new RadSeparator();
      this.btnCancel = new RadButton();
      this.dtpBaslangicGonderimTarihi = new RadDateTimePicker();
      this.radLabel1 = new RadLabel();
      this.pnlButton.SuspendLayout();
      ((ISupportInitialize)(this.btnOk)).BeginInit();
      ((ISupportInitialize)(this.rsOk)).BeginInit();
      ((ISupportInitialize)(this.btnCancel)).BeginInit();
      ((ISupportInitialize)(this.dtpBaslangicGonderimTarihi)).BeginInit();
      ((ISupportInitialize)(this.radLabel1)).BeginInit();
      ((ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      //
      // pnlButton
      //
      this.pnlButton.Controls.Add(this.btnOk);
      this.pnlButton.Controls.Add(this.rsOk);
      this.pnlButton.Controls.Add(this.btnCancel);
      this.pnlButton.Dock = DockStyle.Bottom;
      this.pnlButton.Location = new Point(0, 74);
      this.pnlButton.Name = "pnlButton";
      this.pnlButton.Size = new Size(405, 30);
      this.pnlButton.TabIndex = 6;
      //
      // btnOk
      //
      this.btnOk.Dock = DockStyle.Right;
      this.btnOk.Location = new Point(210, 0);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new Size(90, 30);
      this.btnOk.TabIndex = 1;
      this.btnOk.Text = "Tamam";
      this.btnOk.Click += new EventHandler(this.btnOk_Click);
      //
      // rsOk
      //
      this.rsOk.Dock = DockStyle.Right;
      this.rsOk.Location = new Point(300, 0);
      this.rsOk.Name = "rsOk";
      this.rsOk.Orientation = Orientation.Vertical;
      this.rsOk.Size = new Size(15, 30);
      this.rsOk.TabIndex = 61;
      //
      // btnCancel
      //
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Dock = DockStyle.Right;
      this.btnCancel.Location = new Point(315, 0);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(90, 30);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "İptal";
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      //
      // dtpBaslangicGonderimTarihi
      //
      this.dtpBaslangicGonderimTarihi.Culture = new CultureInfo("tr");
      this.dtpBaslangicGonderimTarihi.CustomFormat = "dd-MM-yyyy HH:mm:ss";
      this.dtpBaslangicGonderimTarihi.Format = DateTimePickerFormat.Custom;
      this.dtpBaslangicGonderimTarihi.Location = new Point(164, 26);
      this.dtpBaslangicGonderimTarihi.Name = "dtpBaslangicGonderimTarihi";
      this.dtpBaslangicGonderimTarihi.Size = new Size(235, 24);
      this.dtpBaslangicGonderimTarihi.TabIndex = 94;
      this.dtpBaslangicGonderimTarihi.TabStop = false;
      this.dtpBaslangicGonderimTarihi.Value = new DateTime(0L);
      //
      // radLabel1
      //
      this.radLabel1.Location = new Point(17, 26);
      this.radLabel1.Name = "radLabel1";
      this.radLabel1.Size = new Size(142, 18);
      this.radLabel1.TabIndex = 95;
      this.radLabel1.Text = "Başlangıç Gönderim Tarihi :";
      //
      // frmGidenBelgeBaslangic
      //
      this.AutoScaleDimensions = new SizeF(8F, 16F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(405, 104);
      this.Controls.Add(this.radLabel1);
      this.Controls.Add(this.dtpBaslangicGonderimTarihi);
      this.Controls.Add(this.pnlButton);
      this.Name = "frmGidenBelgeBaslangic";
      this.RootElement.ApplyShapeToControl = true;
      this.ShowIcon = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Giden fatura başlangıç ayarları";
      this.ThemeName = "ControlDefault";
      this.pnlButton.ResumeLayout(false);
      ((ISupportInitialize)(this.btnOk)).EndInit();
      ((ISupportInitialize)(this.rsOk)).EndInit();
      ((ISupportInitialize)(this.btnCancel)).EndInit();
      ((ISupportInitialize)(this.dtpBaslangicGonderimTarihi)).EndInit();
      ((ISupportInitialize)(this.radLabel1)).EndInit();
      ((ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
