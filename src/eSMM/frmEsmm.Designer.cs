namespace selveLin.eSMM
{
    partial class frmEsmm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rcmFaturaIslemleri = new Telerik.WinControls.UI.RadContextMenu();
            this.rcmFaturaDetayIslemleri = new Telerik.WinControls.UI.RadContextMenu();
            this.btnFaturalariGonder = new Telerik.WinControls.UI.RadButton();
            this.gbErpDocument = new Telerik.WinControls.UI.RadGroupBox();
            this.btnAra = new Telerik.WinControls.UI.RadButton();
            this.dtpIssueDateEndTime = new Telerik.WinControls.UI.RadDateTimePicker();
            this.lblOrderShipmentEndDate = new Telerik.WinControls.UI.RadLabel();
            this.lblOrderShipmentStartDate = new Telerik.WinControls.UI.RadLabel();
            this.dtpIssueDateStartTime = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btnGorunumuKaydet = new Telerik.WinControls.UI.RadButton();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            this.pnlKayitBilgisi = new Telerik.WinControls.UI.RadPanel();
            this.lblBilgilendirme = new Telerik.WinControls.UI.RadLabel();
            this.pbBilgilendirme = new System.Windows.Forms.ProgressBar();
            this.cbTumunuSec = new Telerik.WinControls.UI.RadCheckBox();
            this.btnEsmmKalanKontor = new Telerik.WinControls.UI.RadButton();
            this.rmiFaturayiAc = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiVergiIstisnaMuafiyetKoduGir = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiOtvVergiTipiniDegistir = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiKalemVergiIstisnaMuafiyetKoduGir = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiIhracKayitliKodGir = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiDizaynSec = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiFaturaDurumunuGoster = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiFaturayiAc.Text = "Faturayi Ac";
            this.rmiFaturayiAc.Name = "rmiFaturayiAc";
            this.rcmFaturaIslemleri.Items.Add(this.rmiFaturayiAc);
            this.rmiVergiIstisnaMuafiyetKoduGir.Text = "Vergi Istisna Muafiyet Kodu Gir";
            this.rmiVergiIstisnaMuafiyetKoduGir.Name = "rmiVergiIstisnaMuafiyetKoduGir";
            this.rcmFaturaIslemleri.Items.Add(this.rmiVergiIstisnaMuafiyetKoduGir);
            this.rmiOtvVergiTipiniDegistir.Text = "Otv Vergi Tipini Degistir";
            this.rmiOtvVergiTipiniDegistir.Name = "rmiOtvVergiTipiniDegistir";
            this.rcmFaturaDetayIslemleri.Items.Add(this.rmiOtvVergiTipiniDegistir);
            this.rmiKalemVergiIstisnaMuafiyetKoduGir.Text = "Kalem Vergi Istisna Muafiyet Kodu Gir";
            this.rmiKalemVergiIstisnaMuafiyetKoduGir.Name = "rmiKalemVergiIstisnaMuafiyetKoduGir";
            this.rcmFaturaDetayIslemleri.Items.Add(this.rmiKalemVergiIstisnaMuafiyetKoduGir);
            this.rmiIhracKayitliKodGir.Text = "Ihrac Kayitli Kod Gir";
            this.rmiIhracKayitliKodGir.Name = "rmiIhracKayitliKodGir";
            this.rcmFaturaIslemleri.Items.Add(this.rmiIhracKayitliKodGir);
            this.rmiDizaynSec.Text = "Dizayn Sec";
            this.rmiDizaynSec.Name = "rmiDizaynSec";
            this.rcmFaturaIslemleri.Items.Add(this.rmiDizaynSec);
            this.rmiFaturaDurumunuGoster.Text = "Fatura Durumunu Goster";
            this.rmiFaturaDurumunuGoster.Name = "rmiFaturaDurumunuGoster";
            this.rcmFaturaIslemleri.Items.Add(this.rmiFaturaDurumunuGoster);
            this.SuspendLayout();
            this.btnFaturalariGonder.Name = "btnFaturalariGonder";
            this.btnFaturalariGonder.SetBounds(610, 20, 140, 30);
            this.btnFaturalariGonder.Text = "Faturalari Gonder";
            this.gbErpDocument.Controls.Add(this.btnFaturalariGonder);
            this.gbErpDocument.Name = "gbErpDocument";
            this.gbErpDocument.SetBounds(10, 4, 1100, 62);
            this.gbErpDocument.Text = "Erp Document";
            this.Controls.Add(this.gbErpDocument);
            this.btnAra.Name = "btnAra";
            this.btnAra.SetBounds(500, 20, 100, 30);
            this.btnAra.Text = "Ara";
            this.gbErpDocument.Controls.Add(this.btnAra);
            this.dtpIssueDateEndTime.Name = "dtpIssueDateEndTime";
            this.dtpIssueDateEndTime.SetBounds(330, 23, 160, 24);
            this.gbErpDocument.Controls.Add(this.dtpIssueDateEndTime);
            this.lblOrderShipmentEndDate.Name = "lblOrderShipmentEndDate";
            this.lblOrderShipmentEndDate.SetBounds(255, 26, 70, 18);
            this.lblOrderShipmentEndDate.Text = "Order Shipment End Date";
            this.gbErpDocument.Controls.Add(this.lblOrderShipmentEndDate);
            this.lblOrderShipmentStartDate.Name = "lblOrderShipmentStartDate";
            this.lblOrderShipmentStartDate.SetBounds(10, 26, 70, 18);
            this.lblOrderShipmentStartDate.Text = "Order Shipment Start Date";
            this.gbErpDocument.Controls.Add(this.lblOrderShipmentStartDate);
            this.dtpIssueDateStartTime.Name = "dtpIssueDateStartTime";
            this.dtpIssueDateStartTime.SetBounds(85, 23, 160, 24);
            this.gbErpDocument.Controls.Add(this.dtpIssueDateStartTime);
            this.btnGorunumuKaydet.Name = "btnGorunumuKaydet";
            this.btnGorunumuKaydet.SetBounds(760, 20, 130, 30);
            this.btnGorunumuKaydet.Text = "Gorunumu Kaydet";
            this.gbErpDocument.Controls.Add(this.btnGorunumuKaydet);
            this.gvListe.Name = "gvListe";
            this.gvListe.SetBounds(10, 96, 1100, 440);
            this.Controls.Add(this.gvListe);
            this.pnlKayitBilgisi.Name = "pnlKayitBilgisi";
            this.pnlKayitBilgisi.SetBounds(10, 542, 700, 24);
            this.Controls.Add(this.pnlKayitBilgisi);
            this.lblBilgilendirme.Name = "lblBilgilendirme";
            this.lblBilgilendirme.SetBounds(720, 545, 200, 18);
            this.lblBilgilendirme.Text = "Bilgilendirme";
            this.Controls.Add(this.lblBilgilendirme);
            this.pbBilgilendirme.Name = "pbBilgilendirme";
            this.pbBilgilendirme.SetBounds(925, 544, 185, 20);
            this.Controls.Add(this.pbBilgilendirme);
            this.cbTumunuSec.Name = "cbTumunuSec";
            this.cbTumunuSec.SetBounds(10, 72, 120, 20);
            this.cbTumunuSec.Text = "Tumunu Sec";
            this.Controls.Add(this.cbTumunuSec);
            this.btnEsmmKalanKontor.Name = "btnEsmmKalanKontor";
            this.btnEsmmKalanKontor.SetBounds(900, 20, 190, 30);
            this.btnEsmmKalanKontor.Text = "Esmm Kalan Kontor";
            this.gbErpDocument.Controls.Add(this.btnEsmmKalanKontor);
            // 
            // frmEsmm
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1120, 576);
            this.Name = "frmEsmm";
            this.Text = "e-Serbest Meslek Makbuzu";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
