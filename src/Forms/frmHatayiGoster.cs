/*
 * Modal error viewer that shows a message string as the body of an HTML page in an embedded
 * WebBrowser, with a single Close button below it. The constructor passes the message to
 * EventleriOlustur, whose Load handler builds the page, so the content only appears once the form
 * has loaded.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
  public class frmHatayiGoster : RadForm
  {
    private WebBrowser wbHata;
    private RadPanel pnlButton;
    private RadButton btnKapat;
    private IContainer components = null;

    public frmHatayiGoster(string hataMesaji)
    {
      InitializeComponent();
      EventleriOlustur(hataMesaji);
      ThemeName = Ayarlar.SilverTheme;
      foreach (Control c in pnlButton.Controls)
        if (c is RadButton)
          (c as RadButton).ThemeName = Ayarlar.SilverTheme;
      this.FormElement.TitleBar.TitlePrimitive.StretchHorizontally = true;
      this.FormElement.TitleBar.TitlePrimitive.TextAlignment = ContentAlignment.MiddleCenter;
    }
    private void EventleriOlustur(string hataMesaji)
    {
      btnKapat.ButtonElement.ShowBorder = false;
      // The leave colour is the same BackColor set in InitializeComponent, so moving the mouse
      // away restores the button's starting look.
      Color leave = Color.FromArgb(0, 27, 88);
      Color move = Color.FromArgb(136, 23, 96);

      btnKapat.MouseMove += (s,e)=> { btnKapat.BackColor = move; btnKapat.Cursor = Cursors.Hand; };
      btnKapat.MouseLeave += (s,e)=> { btnKapat.BackColor = leave; };
      btnKapat.Click += (s,e) => { Close(); };
      Load += (s,e)=> {
        wbHata.Refresh();
        // The message goes into the body unchanged, so any markup it contains is rendered as HTML.
        wbHata.DocumentText = "<html><head></head><body>" + hataMesaji + "</body></html>";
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
      this.wbHata = new WebBrowser();
      this.pnlButton = new RadPanel();
      this.btnKapat = new RadButton();
      ((ISupportInitialize)(this.pnlButton)).BeginInit();
      this.pnlButton.SuspendLayout();
      ((ISupportInitialize)(this.btnKapat)).BeginInit();
      ((ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      //
      // wbHata
      //
      this.wbHata.Dock = DockStyle.Fill;
      this.wbHata.Location = new Point(0, 0);
      this.wbHata.MinimumSize = new Size(20, 20);
      this.wbHata.Name = "wbHata";
      this.wbHata.Size = new Size(866, 478);
      this.wbHata.TabIndex = 0;
      //
      // pnlButton
      //
      this.pnlButton.Controls.Add(this.btnKapat);
      this.pnlButton.Dock = DockStyle.Bottom;
      this.pnlButton.Location = new Point(0, 478);
      this.pnlButton.Name = "pnlButton";
      this.pnlButton.Size = new Size(866, 40);
      this.pnlButton.TabIndex = 1;
      //
      // btnKapat
      //
      this.btnKapat.Anchor = AnchorStyles.Right;
      this.btnKapat.BackColor = Color.FromArgb(0, 27, 88);
      this.btnKapat.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
      this.btnKapat.ForeColor = Color.White;
      this.btnKapat.Location = new Point(744, 4);
      this.btnKapat.Name = "btnKapat";
      this.btnKapat.Size = new Size(110, 33);
      this.btnKapat.TabIndex = 1;
      this.btnKapat.Text = "Kapat";
      //
      // frmHatayiGoster
      //
      this.AutoScaleMode = AutoScaleMode.None;
      this.ClientSize = new Size(866, 518);
      this.Controls.Add(this.wbHata);
      this.Controls.Add(this.pnlButton);
      this.Name = "frmHatayiGoster";
      this.RootElement.ApplyShapeToControl = true;
      this.ShowIcon = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Hata Bilgilendirme";
      this.ThemeName = "ControlDefault";
      ((ISupportInitialize)(this.pnlButton)).EndInit();
      this.pnlButton.ResumeLayout(false);
      ((ISupportInitialize)(this.btnKapat)).EndInit();
      ((ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
