namespace selveLin.eIrsaliye
{
    partial class frmEirsaliye
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Telerik.WinControls.UI.RadPanel pnlKayitBilgisi;
        private Telerik.WinControls.UI.RadButton btnIrsaliyeleriGonder;
        private Telerik.WinControls.UI.RadGroupBox gbErpDocument;
        private Telerik.WinControls.UI.RadButton btnAra;
        private Telerik.WinControls.UI.RadDateTimePicker dtpIssueDateEndTime;
        private Telerik.WinControls.UI.RadLabel lblOrderShipmentEndDate;
        private Telerik.WinControls.UI.RadLabel lblOrderShipmentStartDate;
        private Telerik.WinControls.UI.RadDateTimePicker dtpIssueDateStartTime;
        private Telerik.WinControls.UI.RadButton btnGorunumuKaydet;
        private Telerik.WinControls.UI.RadContextMenu rcmIrsaliyeIslemleri;
        private Telerik.WinControls.UI.RadMenuItem rmiAsilAliciDegistir;
        private selveLin.Classes.GenisletilebilirRadGridView gvListe;
        private Telerik.WinControls.UI.RadMenuItem rmiIslemleriBaslatanAliciDegistir;
        private Telerik.WinControls.UI.RadLabel lblBilgilendirme;
        private System.Windows.Forms.ProgressBar pbBilgilendirme;
        private Telerik.WinControls.UI.RadMenuItem rmiAsilSaticiDegistir;
        private Telerik.WinControls.UI.RadMenuItem rmiIrsaliyeyiAc;
        private Telerik.WinControls.UI.RadMenuItem rmiIrsaliyeDurumunuGoster;
        private Telerik.WinControls.UI.RadContextMenu rcmIrsaliyeDetayIslemleri;
        private Telerik.WinControls.UI.RadMenuItem rmiHksKunyeNumarasi;
        private Telerik.WinControls.UI.RadCheckBox cbTumunuSec;
        private Telerik.WinControls.UI.RadButton btnIrsaliyeKalanKontor;
        private Telerik.WinControls.UI.RadMenuItem rmiChangeProfilId;
        private Telerik.WinControls.UI.RadMenuItem rmiAciklamaEkle;
        private Telerik.WinControls.UI.RadMenuItem rmiChangeDespatchTypeCode;
    }
}
