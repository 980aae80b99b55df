namespace selveLin.eDefter
{
    partial class frmEdefterErp
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadPanel pnlInfo;
        private Telerik.WinControls.UI.RadGroupBox gbTarih;
        private Telerik.WinControls.UI.RadLabel lblBaslangicTarihi;
        private Telerik.WinControls.UI.RadDateTimePicker dtpBaslangicTarihi;
        private Telerik.WinControls.UI.RadLabel lblBitisTarihi;
        private Telerik.WinControls.UI.RadDateTimePicker dtpBitisTarihi;
        private Telerik.WinControls.UI.RadButton btnAra;
        private Telerik.WinControls.UI.RadButton btnDefterGonder;
        private Telerik.WinControls.UI.RadButton btnDefterHatalariniGoster;
        private Telerik.WinControls.UI.RadButton btnCsv;
        private Telerik.WinControls.UI.RadButton btnExcel;
        private Telerik.WinControls.UI.RadButton btnDefterErpKalanMB;
        private Telerik.WinControls.UI.RadLabel lblDokumanAciklamasi;
        private Telerik.WinControls.UI.RadTextBox txtDokumanAciklamasi;
        private Telerik.WinControls.UI.RadLabel lblDebitTotal;
        private Telerik.WinControls.UI.RadLabel lblCreditTotal;
        private Telerik.WinControls.UI.RadLabel lblSatirSayisi;
        private selveLin.Classes.GenisletilebilirRadGridView gvListe;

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
            this.pnlInfo = new Telerik.WinControls.UI.RadPanel();
            this.gbTarih = new Telerik.WinControls.UI.RadGroupBox();
            this.lblBaslangicTarihi = new Telerik.WinControls.UI.RadLabel();
            this.dtpBaslangicTarihi = new Telerik.WinControls.UI.RadDateTimePicker();
            this.lblBitisTarihi = new Telerik.WinControls.UI.RadLabel();
            this.dtpBitisTarihi = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btnAra = new Telerik.WinControls.UI.RadButton();
            this.btnDefterGonder = new Telerik.WinControls.UI.RadButton();
            this.btnDefterHatalariniGoster = new Telerik.WinControls.UI.RadButton();
            this.btnCsv = new Telerik.WinControls.UI.RadButton();
            this.btnExcel = new Telerik.WinControls.UI.RadButton();
            this.btnDefterErpKalanMB = new Telerik.WinControls.UI.RadButton();
            this.lblDokumanAciklamasi = new Telerik.WinControls.UI.RadLabel();
            this.txtDokumanAciklamasi = new Telerik.WinControls.UI.RadTextBox();
            this.lblDebitTotal = new Telerik.WinControls.UI.RadLabel();
            this.lblCreditTotal = new Telerik.WinControls.UI.RadLabel();
            this.lblSatirSayisi = new Telerik.WinControls.UI.RadLabel();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            this.SuspendLayout();
            this.gbTarih.Name = "gbTarih";
            this.gbTarih.Text = "Dönem";
            this.gbTarih.SetBounds(10, 6, 560, 58);
            this.lblBaslangicTarihi.Name = "lblBaslangicTarihi";
            this.lblBaslangicTarihi.Text = "Başlangıç :";
            this.lblBaslangicTarihi.SetBounds(10, 26, 65, 18);
            this.dtpBaslangicTarihi.Name = "dtpBaslangicTarihi";
            this.dtpBaslangicTarihi.SetBounds(80, 23, 160, 24);
            this.lblBitisTarihi.Name = "lblBitisTarihi";
            this.lblBitisTarihi.Text = "Bitiş :";
            this.lblBitisTarihi.SetBounds(250, 26, 45, 18);
            this.dtpBitisTarihi.Name = "dtpBitisTarihi";
            this.dtpBitisTarihi.SetBounds(300, 23, 160, 24);
            this.btnAra.Name = "btnAra";
            this.btnAra.Text = "Ara";
            this.btnAra.SetBounds(470, 20, 80, 30);
            this.gbTarih.Controls.Add(this.lblBaslangicTarihi);
            this.gbTarih.Controls.Add(this.dtpBaslangicTarihi);
            this.gbTarih.Controls.Add(this.lblBitisTarihi);
            this.gbTarih.Controls.Add(this.dtpBitisTarihi);
            this.gbTarih.Controls.Add(this.btnAra);
            this.btnDefterGonder.Name = "btnDefterGonder";
            this.btnDefterGonder.Text = "Defteri Gönder";
            this.btnDefterGonder.Visible = false;
            this.btnDefterGonder.SetBounds(580, 26, 150, 30);
            this.btnDefterHatalariniGoster.Name = "btnDefterHatalariniGoster";
            this.btnDefterHatalariniGoster.Text = "Defter Hatalarını Göster";
            this.btnDefterHatalariniGoster.Visible = false;
            this.btnDefterHatalariniGoster.SetBounds(580, 26, 150, 30);
            this.btnCsv.Name = "btnCsv";
            this.btnCsv.Text = "Csv";
            this.btnCsv.SetBounds(740, 26, 80, 30);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Text = "Excel";
            this.btnExcel.SetBounds(830, 26, 80, 30);
            this.btnDefterErpKalanMB.Name = "btnDefterErpKalanMB";
            this.btnDefterErpKalanMB.Text = "Kalan MB";
            this.btnDefterErpKalanMB.SetBounds(920, 26, 130, 30);
            this.lblDokumanAciklamasi.Name = "lblDokumanAciklamasi";
            this.lblDokumanAciklamasi.Text = "Doküman Açıklaması :";
            this.lblDokumanAciklamasi.SetBounds(10, 75, 125, 18);
            this.txtDokumanAciklamasi.Name = "txtDokumanAciklamasi";
            this.txtDokumanAciklamasi.SetBounds(140, 72, 430, 24);
            this.lblDebitTotal.Name = "lblDebitTotal";
            this.lblDebitTotal.SetBounds(580, 75, 200, 18);
            this.lblCreditTotal.Name = "lblCreditTotal";
            this.lblCreditTotal.SetBounds(790, 75, 200, 18);
            this.lblSatirSayisi.Name = "lblSatirSayisi";
            this.lblSatirSayisi.SetBounds(10, 102, 300, 18);
            foreach (Telerik.WinControls.UI.RadButton btn in new[] { this.btnAra, this.btnDefterGonder, this.btnDefterHatalariniGoster, this.btnCsv, this.btnExcel, this.btnDefterErpKalanMB })
            {
                btn.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
                btn.ForeColor = System.Drawing.Color.White;
            }
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Height = 126;
            this.pnlInfo.Controls.Add(this.gbTarih);
            this.pnlInfo.Controls.Add(this.btnDefterGonder);
            this.pnlInfo.Controls.Add(this.btnDefterHatalariniGoster);
            this.pnlInfo.Controls.Add(this.btnCsv);
            this.pnlInfo.Controls.Add(this.btnExcel);
            this.pnlInfo.Controls.Add(this.btnDefterErpKalanMB);
            this.pnlInfo.Controls.Add(this.lblDokumanAciklamasi);
            this.pnlInfo.Controls.Add(this.txtDokumanAciklamasi);
            this.pnlInfo.Controls.Add(this.lblDebitTotal);
            this.pnlInfo.Controls.Add(this.lblCreditTotal);
            this.pnlInfo.Controls.Add(this.lblSatirSayisi);
            this.gvListe.Name = "gvListe";
            this.gvListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(1060, 627);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlInfo);
            this.Name = "frmEdefterErp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Erp'den e-Defter";
            this.ResumeLayout(false);
        }
    }
}
