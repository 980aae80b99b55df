/*
 * Holds the designer-managed part of the setup form: the component container, its disposal, and
 * the control fields that the form's handlers read and write.
 */
namespace selveLin.Forms
{
    partial class frmKolayKurulum
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The connection text boxes are public, so code holding the form can read or preset them.
        /// The OK handler copies them into the ERP fields.
        /// </summary>
        public Telerik.WinControls.UI.RadTextBox txtSunucuAdresi;
        private Telerik.WinControls.UI.RadLabel radLabel11;
        public Telerik.WinControls.UI.RadTextBox txtVeritabaniKullaniciSifre;
        private Telerik.WinControls.UI.RadLabel lblUserPassword;
        public Telerik.WinControls.UI.RadTextBox txtVeritabaniKullaniciAdi;
        private Telerik.WinControls.UI.RadLabel lblUserName;
        private Telerik.WinControls.UI.RadLabel radLabel13;
        private Telerik.WinControls.UI.RadGroupBox gbVeritabaniBaglantiBilgileri;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.LinkLabel lblGelismisAyarlar;
        private Telerik.WinControls.UI.RadButton btnSunucuAra;
        public Telerik.WinControls.UI.RadTextBox txtVeritabani;
        private Telerik.WinControls.UI.RadButton btnVeritabaniAra;
        private Telerik.WinControls.UI.RadGroupBox gbPortalBilgileri;
        public Telerik.WinControls.UI.RadTextBox txtVknTckn;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        public Telerik.WinControls.UI.RadTextBox txtPortalKullaniciAdi;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        public Telerik.WinControls.UI.RadTextBox txtPortalKullaniciSifre;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        /// <summary>
        /// Every product checked here becomes one ERP connection during setup.
        /// </summary>
        private Telerik.WinControls.UI.RadCheckedDropDownList drpUrunTipleri;
        /// <summary>
        /// A single-choice ERP list bound to the version table; its value is the ERP type number.
        /// </summary>
        private Telerik.WinControls.UI.RadDropDownList drpErpTipleri;
        private Telerik.WinControls.UI.RadLabel lblErp;
    }
}
