namespace selveLin.eIrsaliye
{
    partial class frmEirsaliye
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rcmIrsaliyeIslemleri = new Telerik.WinControls.UI.RadContextMenu();
            this.rcmIrsaliyeDetayIslemleri = new Telerik.WinControls.UI.RadContextMenu();
            this.pnlKayitBilgisi = new Telerik.WinControls.UI.RadPanel();
            this.btnIrsaliyeleriGonder = new Telerik.WinControls.UI.RadButton();
            this.gbErpDocument = new Telerik.WinControls.UI.RadGroupBox();
            this.btnAra = new Telerik.WinControls.UI.RadButton();
            this.dtpIssueDateEndTime = new Telerik.WinControls.UI.RadDateTimePicker();
            this.lblOrderShipmentEndDate = new Telerik.WinControls.UI.RadLabel();
            this.lblOrderShipmentStartDate = new Telerik.WinControls.UI.RadLabel();
            this.dtpIssueDateStartTime = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btnGorunumuKaydet = new Telerik.WinControls.UI.RadButton();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            this.lblBilgilendirme = new Telerik.WinControls.UI.RadLabel();
            this.pbBilgilendirme = new System.Windows.Forms.ProgressBar();
            this.cbTumunuSec = new Telerik.WinControls.UI.RadCheckBox();
            this.btnIrsaliyeKalanKontor = new Telerik.WinControls.UI.RadButton();
            this.rmiAsilAliciDegistir = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiIslemleriBaslatanAliciDegistir = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiAsilSaticiDegistir = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiIrsaliyeyiAc = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiIrsaliyeDurumunuGoster = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiHksKunyeNumarasi = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiChangeProfilId = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiAciklamaEkle = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiChangeDespatchTypeCode = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiAsilAliciDegistir.Text = "Asil Alici Degistir";
            this.rmiAsilAliciDegistir.Name = "rmiAsilAliciDegistir";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiAsilAliciDegistir);
            this.rmiIslemleriBaslatanAliciDegistir.Text = "Islemleri Baslatan Alici Degistir";
            this.rmiIslemleriBaslatanAliciDegistir.Name = "rmiIslemleriBaslatanAliciDegistir";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiIslemleriBaslatanAliciDegistir);
            this.rmiAsilSaticiDegistir.Text = "Asil Satici Degistir";
            this.rmiAsilSaticiDegistir.Name = "rmiAsilSaticiDegistir";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiAsilSaticiDegistir);
            this.rmiIrsaliyeyiAc.Text = "Irsaliyeyi Ac";
            this.rmiIrsaliyeyiAc.Name = "rmiIrsaliyeyiAc";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiIrsaliyeyiAc);
            this.rmiIrsaliyeDurumunuGoster.Text = "Irsaliye Durumunu Goster";
            this.rmiIrsaliyeDurumunuGoster.Name = "rmiIrsaliyeDurumunuGoster";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiIrsaliyeDurumunuGoster);
            this.rmiHksKunyeNumarasi.Text = "Hks Kunye Numarasi";
            this.rmiHksKunyeNumarasi.Name = "rmiHksKunyeNumarasi";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiHksKunyeNumarasi);
            this.rmiChangeProfilId.Text = "Change Profil Id";
            this.rmiChangeProfilId.Name = "rmiChangeProfilId";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiChangeProfilId);
            this.rmiAciklamaEkle.Text = "Aciklama Ekle";
            this.rmiAciklamaEkle.Name = "rmiAciklamaEkle";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiAciklamaEkle);
            this.rmiChangeDespatchTypeCode.Text = "Change Despatch Type Code";
            this.rmiChangeDespatchTypeCode.Name = "rmiChangeDespatchTypeCode";
            this.rcmIrsaliyeIslemleri.Items.Add(this.rmiChangeDespatchTypeCode);
            this.SuspendLayout();
            this.pnlKayitBilgisi.Name = "pnlKayitBilgisi";
            this.pnlKayitBilgisi.SetBounds(10, 20, 180, 24);
            this.Controls.Add(this.pnlKayitBilgisi);
            this.btnIrsaliyeleriGonder.Name = "btnIrsaliyeleriGonder";
            this.btnIrsaliyeleriGonder.SetBounds(10, 48, 180, 24);
            this.btnIrsaliyeleriGonder.Text = "Irsaliyeleri Gonder";
            this.Controls.Add(this.btnIrsaliyeleriGonder);
            this.gbErpDocument.Name = "gbErpDocument";
            this.gbErpDocument.SetBounds(10, 76, 180, 24);
            this.gbErpDocument.Text = "Erp Document";
            this.Controls.Add(this.gbErpDocument);
            this.btnAra.Name = "btnAra";
            this.btnAra.SetBounds(10, 104, 180, 24);
            this.btnAra.Text = "Ara";
            this.Controls.Add(this.btnAra);
            this.dtpIssueDateEndTime.Name = "dtpIssueDateEndTime";
            this.dtpIssueDateEndTime.SetBounds(10, 132, 180, 24);
            this.Controls.Add(this.dtpIssueDateEndTime);
            this.lblOrderShipmentEndDate.Name = "lblOrderShipmentEndDate";
            this.lblOrderShipmentEndDate.SetBounds(10, 160, 180, 24);
            this.lblOrderShipmentEndDate.Text = "Order Shipment End Date";
            this.Controls.Add(this.lblOrderShipmentEndDate);
            this.lblOrderShipmentStartDate.Name = "lblOrderShipmentStartDate";
            this.lblOrderShipmentStartDate.SetBounds(10, 188, 180, 24);
            this.lblOrderShipmentStartDate.Text = "Order Shipment Start Date";
            this.Controls.Add(this.lblOrderShipmentStartDate);
            this.dtpIssueDateStartTime.Name = "dtpIssueDateStartTime";
            this.dtpIssueDateStartTime.SetBounds(10, 216, 180, 24);
            this.Controls.Add(this.dtpIssueDateStartTime);
            this.btnGorunumuKaydet.Name = "btnGorunumuKaydet";
            this.btnGorunumuKaydet.SetBounds(10, 244, 180, 24);
            this.btnGorunumuKaydet.Text = "Gorunumu Kaydet";
            this.Controls.Add(this.btnGorunumuKaydet);
            this.gvListe.Name = "gvListe";
            this.gvListe.SetBounds(10, 315, 760, 320);
            this.Controls.Add(this.gvListe);
            this.lblBilgilendirme.Name = "lblBilgilendirme";
            this.lblBilgilendirme.SetBounds(10, 272, 180, 24);
            this.lblBilgilendirme.Text = "Bilgilendirme";
            this.Controls.Add(this.lblBilgilendirme);
            this.pbBilgilendirme.Name = "pbBilgilendirme";
            this.pbBilgilendirme.SetBounds(10, 300, 180, 24);
            this.Controls.Add(this.pbBilgilendirme);
            this.cbTumunuSec.Name = "cbTumunuSec";
            this.cbTumunuSec.SetBounds(10, 328, 180, 24);
            this.cbTumunuSec.Text = "Tumunu Sec";
            this.Controls.Add(this.cbTumunuSec);
            this.btnIrsaliyeKalanKontor.Name = "btnIrsaliyeKalanKontor";
            this.btnIrsaliyeKalanKontor.SetBounds(10, 356, 180, 24);
            this.btnIrsaliyeKalanKontor.Text = "Irsaliye Kalan Kontor";
            this.Controls.Add(this.btnIrsaliyeKalanKontor);
            // 
            // frmEirsaliye
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(800, 650);
            this.Name = "frmEirsaliye";
            this.Text = "e-İrsaliye";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
