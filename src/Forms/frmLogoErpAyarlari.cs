/*
 * Builds a settings window with a column of labeled text boxes for ERP fields and a save button,
 * laid out at fixed positions. The constructor runs InitializeComponent, and the text boxes are
 * exposed for other code to read or fill.
 */
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
	public class frmLogoErpAyarlari : RadForm
	{
		private Telerik.WinControls.UI.RadLabel radLabel3;
		private Telerik.WinControls.UI.RadLabel radLabel2;
		private Telerik.WinControls.UI.RadLabel radLabel1;
		private Telerik.WinControls.UI.RadLabel radLabel5;
		private Telerik.WinControls.UI.RadLabel radLabel4;
		private Telerik.WinControls.UI.RadLabel radLabel6;
		private Telerik.WinControls.UI.RadButton btnSave;
		/// <summary>
		/// Public, unlike the labels and button, so code holding the form can prefill or read these
		/// values.
		/// </summary>
		public Telerik.WinControls.UI.RadTextBox txtOzelKod;
		public Telerik.WinControls.UI.RadTextBox txtFabrikaNo;
		public Telerik.WinControls.UI.RadTextBox txtYetkiKodu;
		public Telerik.WinControls.UI.RadTextBox txtTicariIslemGrubu;
		public Telerik.WinControls.UI.RadTextBox txtBolum;
		public Telerik.WinControls.UI.RadTextBox txtIsYeri;
		public Telerik.WinControls.UI.RadTextBox txtPeriodNmbr;
		private Telerik.WinControls.UI.RadLabel radLabel8;
		public Telerik.WinControls.UI.RadTextBox txtFirmaKodu;
		private Telerik.WinControls.UI.RadLabel radLabel7;
		private System.ComponentModel.IContainer components = null;

		public frmLogoErpAyarlari()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the component container only on explicit disposal, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				checked
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creation, then BeginInit and SuspendLayout, property setting, then EndInit and
		/// ResumeLayout, batch layout until all controls are configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtPeriodNmbr = new Telerik.WinControls.UI.RadTextBox();
			this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
			this.txtFirmaKodu = new Telerik.WinControls.UI.RadTextBox();
			this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
			this.btnSave = new Telerik.WinControls.UI.RadButton();
			this.txtTicariIslemGrubu = new Telerik.WinControls.UI.RadTextBox();
			this.txtBolum = new Telerik.WinControls.UI.RadTextBox();
			this.txtIsYeri = new Telerik.WinControls.UI.RadTextBox();
			this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
			this.txtFabrikaNo = new Telerik.WinControls.UI.RadTextBox();
			this.txtYetkiKodu = new Telerik.WinControls.UI.RadTextBox();
			this.txtOzelKod = new Telerik.WinControls.UI.RadTextBox();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			((System.ComponentModel.ISupportInitialize)this.txtPeriodNmbr).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel8).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtFirmaKodu).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel7).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.btnSave).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtTicariIslemGrubu).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtBolum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtIsYeri).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel6).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel5).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel4).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtFabrikaNo).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtYetkiKodu).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtOzelKod).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel3).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			base.SuspendLayout();
			this.txtPeriodNmbr.Location = new System.Drawing.Point(165, 69);
			this.txtPeriodNmbr.Name = "txtPeriodNmbr";
			this.txtPeriodNmbr.Size = new System.Drawing.Size(232, 24);
			this.txtPeriodNmbr.TabIndex = 4;
			this.radLabel8.Location = new System.Drawing.Point(19, 69);
			this.radLabel8.Name = "radLabel8";
			this.radLabel8.Size = new System.Drawing.Size(111, 22);
			this.radLabel8.TabIndex = 1;
			this.radLabel8.Text = "Period Numarası";
			this.txtFirmaKodu.Location = new System.Drawing.Point(165, 27);
			this.txtFirmaKodu.Name = "txtFirmaKodu";
			this.txtFirmaKodu.Size = new System.Drawing.Size(232, 24);
			this.txtFirmaKodu.TabIndex = 14;
			this.radLabel7.Location = new System.Drawing.Point(19, 27);
			this.radLabel7.Name = "radLabel7";
			this.radLabel7.Size = new System.Drawing.Size(105, 22);
			this.radLabel7.TabIndex = 13;
			this.radLabel7.Text = "Firma Numarası";
			this.btnSave.Location = new System.Drawing.Point(287, 356);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(110, 24);
			this.btnSave.TabIndex = 12;
			this.btnSave.Text = "Kaydet";
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.txtTicariIslemGrubu.Location = new System.Drawing.Point(165, 317);
			this.txtTicariIslemGrubu.Name = "txtTicariIslemGrubu";
			this.txtTicariIslemGrubu.Size = new System.Drawing.Size(232, 24);
			this.txtTicariIslemGrubu.TabIndex = 11;
			this.txtBolum.Location = new System.Drawing.Point(165, 276);
			this.txtBolum.Name = "txtBolum";
			this.txtBolum.Size = new System.Drawing.Size(232, 24);
			this.txtBolum.TabIndex = 10;
			this.txtIsYeri.Location = new System.Drawing.Point(165, 236);
			this.txtIsYeri.Name = "txtIsYeri";
			this.txtIsYeri.Size = new System.Drawing.Size(232, 24);
			this.txtIsYeri.TabIndex = 9;
			this.radLabel6.Location = new System.Drawing.Point(19, 319);
			this.radLabel6.Name = "radLabel6";
			this.radLabel6.Size = new System.Drawing.Size(120, 22);
			this.radLabel6.TabIndex = 8;
			this.radLabel6.Text = "Ticari İşlem Grubu";
			this.radLabel5.Location = new System.Drawing.Point(19, 278);
			this.radLabel5.Name = "radLabel5";
			this.radLabel5.Size = new System.Drawing.Size(47, 22);
			this.radLabel5.TabIndex = 7;
			this.radLabel5.Text = "Bölüm";
			this.radLabel4.Location = new System.Drawing.Point(19, 234);
			this.radLabel4.Name = "radLabel4";
			this.radLabel4.Size = new System.Drawing.Size(39, 22);
			this.radLabel4.TabIndex = 6;
			this.radLabel4.Text = "İşyeri";
			this.txtFabrikaNo.Location = new System.Drawing.Point(165, 198);
			this.txtFabrikaNo.Name = "txtFabrikaNo";
			this.txtFabrikaNo.Size = new System.Drawing.Size(232, 24);
			this.txtFabrikaNo.TabIndex = 5;
			this.txtYetkiKodu.Location = new System.Drawing.Point(165, 154);
			this.txtYetkiKodu.Name = "txtYetkiKodu";
			this.txtYetkiKodu.Size = new System.Drawing.Size(232, 24);
			this.txtYetkiKodu.TabIndex = 4;
			this.txtOzelKod.Location = new System.Drawing.Point(165, 110);
			this.txtOzelKod.Name = "txtOzelKod";
			this.txtOzelKod.Size = new System.Drawing.Size(232, 24);
			this.txtOzelKod.TabIndex = 3;
			this.radLabel3.Location = new System.Drawing.Point(19, 200);
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size(75, 22);
			this.radLabel3.TabIndex = 2;
			this.radLabel3.Text = "Fabrika No";
			this.radLabel2.Location = new System.Drawing.Point(19, 158);
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size(74, 22);
			this.radLabel2.TabIndex = 1;
			this.radLabel2.Text = "Yetki Kodu";
			this.radLabel1.Location = new System.Drawing.Point(19, 112);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size(64, 22);
			this.radLabel1.TabIndex = 0;
			this.radLabel1.Text = "Özel Kod";
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(420, 402);
			base.Controls.Add(this.txtPeriodNmbr);
			base.Controls.Add(this.radLabel8);
			base.Controls.Add(this.txtFirmaKodu);
			base.Controls.Add(this.radLabel1);
			base.Controls.Add(this.radLabel7);
			base.Controls.Add(this.radLabel2);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.radLabel3);
			base.Controls.Add(this.txtTicariIslemGrubu);
			base.Controls.Add(this.txtOzelKod);
			base.Controls.Add(this.txtBolum);
			base.Controls.Add(this.txtYetkiKodu);
			base.Controls.Add(this.txtIsYeri);
			base.Controls.Add(this.txtFabrikaNo);
			base.Controls.Add(this.radLabel6);
			base.Controls.Add(this.radLabel4);
			base.Controls.Add(this.radLabel5);
			base.Name = "frmLogoErpAyarlari";
			base.RootElement.ApplyShapeToControl = true;
			base.ShowIcon = false;
			this.Text = "Logo Erp Ayarları";
			base.ThemeName = "ControlDefault";
			((System.ComponentModel.ISupportInitialize)this.txtPeriodNmbr).EndInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel8).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtFirmaKodu).EndInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel7).EndInit();
			((System.ComponentModel.ISupportInitialize)this.btnSave).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtTicariIslemGrubu).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtBolum).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtIsYeri).EndInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel6).EndInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel5).EndInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel4).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtFabrikaNo).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtYetkiKodu).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtOzelKod).EndInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel3).EndInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.radLabel1).EndInit();
			((System.ComponentModel.ISupportInitialize)this).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
