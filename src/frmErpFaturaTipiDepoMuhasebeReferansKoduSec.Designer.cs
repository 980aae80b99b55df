namespace selveLin
{
    partial class frmErpFaturaTipiDepoMuhasebeReferansKoduSec
    {
        private System.ComponentModel.IContainer components = null;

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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition3 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvDepo = new Telerik.WinControls.UI.RadGridView();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.lblDepo = new Telerik.WinControls.UI.RadLabel();
            this.lblFaturaTipi = new Telerik.WinControls.UI.RadLabel();
            this.gvFaturaTipi = new Telerik.WinControls.UI.RadGridView();
            this.pnlDepo = new Telerik.WinControls.UI.RadPanel();
            this.pnlFaturaTipi = new Telerik.WinControls.UI.RadPanel();
            this.pnlMuhasebeReferansKodu = new Telerik.WinControls.UI.RadPanel();
            this.gvMuhasebeReferansKodu = new Telerik.WinControls.UI.RadGridView();
            this.lblMuhasebeReferansKodu = new Telerik.WinControls.UI.RadLabel();
            this.pnlOkCancel = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gvDepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDepo.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFaturaTipi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturaTipi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturaTipi.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDepo)).BeginInit();
            this.pnlDepo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFaturaTipi)).BeginInit();
            this.pnlFaturaTipi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMuhasebeReferansKodu)).BeginInit();
            this.pnlMuhasebeReferansKodu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMuhasebeReferansKodu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMuhasebeReferansKodu.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMuhasebeReferansKodu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDepo
            // 
            this.gvDepo.AutoGenerateHierarchy = true;
            this.gvDepo.AutoScroll = true;
            this.gvDepo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvDepo.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvDepo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvDepo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvDepo.ForeColor = System.Drawing.Color.Black;
            this.gvDepo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvDepo.Location = new System.Drawing.Point(0, 20);
            // 
            // 
            // 
            this.gvDepo.MasterTemplate.AllowAddNewRow = false;
            this.gvDepo.MasterTemplate.AllowCellContextMenu = false;
            this.gvDepo.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvDepo.MasterTemplate.AllowDeleteRow = false;
            this.gvDepo.MasterTemplate.EnableFiltering = true;
            this.gvDepo.MasterTemplate.EnableGrouping = false;
            this.gvDepo.MasterTemplate.ShowGroupedColumns = true;
            this.gvDepo.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvDepo.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvDepo.Name = "gvDepo";
            this.gvDepo.ShowCellErrors = false;
            this.gvDepo.ShowItemToolTips = false;
            this.gvDepo.ShowRowErrors = false;
            this.gvDepo.Size = new System.Drawing.Size(492, 120);
            this.gvDepo.TabIndex = 1;
            this.gvDepo.ThemeName = "ControlDefault";
            this.gvDepo.UseCompatibleTextRendering = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(252, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(140, 5);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Tamam";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblDepo
            // 
            this.lblDepo.AutoSize = false;
            this.lblDepo.BorderVisible = true;
            this.lblDepo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDepo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblDepo.ForeColor = System.Drawing.Color.Black;
            this.lblDepo.Location = new System.Drawing.Point(0, 0);
            this.lblDepo.Margin = new System.Windows.Forms.Padding(4);
            this.lblDepo.Name = "lblDepo";
            this.lblDepo.Size = new System.Drawing.Size(492, 20);
            this.lblDepo.TabIndex = 33;
            this.lblDepo.Text = "DEPO SEÇİNİZ";
            this.lblDepo.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblDepo.GetChildAt(0))).BorderVisible = true;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblDepo.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblDepo.GetChildAt(0))).Text = "DEPO SEÇİNİZ";
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblDepo.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(0);
            // 
            // lblFaturaTipi
            // 
            this.lblFaturaTipi.AutoSize = false;
            this.lblFaturaTipi.BorderVisible = true;
            this.lblFaturaTipi.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFaturaTipi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblFaturaTipi.ForeColor = System.Drawing.Color.Black;
            this.lblFaturaTipi.Location = new System.Drawing.Point(0, 0);
            this.lblFaturaTipi.Margin = new System.Windows.Forms.Padding(4);
            this.lblFaturaTipi.Name = "lblFaturaTipi";
            this.lblFaturaTipi.Size = new System.Drawing.Size(492, 20);
            this.lblFaturaTipi.TabIndex = 34;
            this.lblFaturaTipi.Text = "FATURA TİPİ SEÇİNİZ";
            this.lblFaturaTipi.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblFaturaTipi.GetChildAt(0))).BorderVisible = true;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblFaturaTipi.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblFaturaTipi.GetChildAt(0))).Text = "FATURA TİPİ SEÇİNİZ";
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblFaturaTipi.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(0);
            // 
            // gvFaturaTipi
            // 
            this.gvFaturaTipi.AutoGenerateHierarchy = true;
            this.gvFaturaTipi.AutoScroll = true;
            this.gvFaturaTipi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvFaturaTipi.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvFaturaTipi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvFaturaTipi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvFaturaTipi.ForeColor = System.Drawing.Color.Black;
            this.gvFaturaTipi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvFaturaTipi.Location = new System.Drawing.Point(0, 20);
            // 
            // 
            // 
            this.gvFaturaTipi.MasterTemplate.AllowAddNewRow = false;
            this.gvFaturaTipi.MasterTemplate.AllowCellContextMenu = false;
            this.gvFaturaTipi.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvFaturaTipi.MasterTemplate.AllowDeleteRow = false;
            this.gvFaturaTipi.MasterTemplate.EnableFiltering = true;
            this.gvFaturaTipi.MasterTemplate.EnableGrouping = false;
            this.gvFaturaTipi.MasterTemplate.ShowGroupedColumns = true;
            this.gvFaturaTipi.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvFaturaTipi.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.gvFaturaTipi.Name = "gvFaturaTipi";
            this.gvFaturaTipi.ShowCellErrors = false;
            this.gvFaturaTipi.ShowItemToolTips = false;
            this.gvFaturaTipi.ShowRowErrors = false;
            this.gvFaturaTipi.Size = new System.Drawing.Size(492, 120);
            this.gvFaturaTipi.TabIndex = 35;
            this.gvFaturaTipi.ThemeName = "ControlDefault";
            this.gvFaturaTipi.UseCompatibleTextRendering = false;
            // 
            // pnlDepo
            // 
            this.pnlDepo.Controls.Add(this.gvDepo);
            this.pnlDepo.Controls.Add(this.lblDepo);
            this.pnlDepo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDepo.Location = new System.Drawing.Point(0, 140);
            this.pnlDepo.Name = "pnlDepo";
            this.pnlDepo.Size = new System.Drawing.Size(492, 140);
            this.pnlDepo.TabIndex = 36;
            // 
            // pnlFaturaTipi
            // 
            this.pnlFaturaTipi.Controls.Add(this.gvFaturaTipi);
            this.pnlFaturaTipi.Controls.Add(this.lblFaturaTipi);
            this.pnlFaturaTipi.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFaturaTipi.Location = new System.Drawing.Point(0, 0);
            this.pnlFaturaTipi.Name = "pnlFaturaTipi";
            this.pnlFaturaTipi.Size = new System.Drawing.Size(492, 140);
            this.pnlFaturaTipi.TabIndex = 37;
            // 
            // pnlMuhasebeReferansKodu
            // 
            this.pnlMuhasebeReferansKodu.Controls.Add(this.gvMuhasebeReferansKodu);
            this.pnlMuhasebeReferansKodu.Controls.Add(this.lblMuhasebeReferansKodu);
            this.pnlMuhasebeReferansKodu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMuhasebeReferansKodu.Location = new System.Drawing.Point(0, 280);
            this.pnlMuhasebeReferansKodu.Name = "pnlMuhasebeReferansKodu";
            this.pnlMuhasebeReferansKodu.Size = new System.Drawing.Size(492, 140);
            this.pnlMuhasebeReferansKodu.TabIndex = 38;
            // 
            // gvMuhasebeReferansKodu
            // 
            this.gvMuhasebeReferansKodu.AutoGenerateHierarchy = true;
            this.gvMuhasebeReferansKodu.AutoScroll = true;
            this.gvMuhasebeReferansKodu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvMuhasebeReferansKodu.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvMuhasebeReferansKodu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvMuhasebeReferansKodu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvMuhasebeReferansKodu.ForeColor = System.Drawing.Color.Black;
            this.gvMuhasebeReferansKodu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvMuhasebeReferansKodu.Location = new System.Drawing.Point(0, 20);
            // 
            // 
            // 
            this.gvMuhasebeReferansKodu.MasterTemplate.AllowAddNewRow = false;
            this.gvMuhasebeReferansKodu.MasterTemplate.AllowCellContextMenu = false;
            this.gvMuhasebeReferansKodu.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvMuhasebeReferansKodu.MasterTemplate.AllowDeleteRow = false;
            this.gvMuhasebeReferansKodu.MasterTemplate.EnableFiltering = true;
            this.gvMuhasebeReferansKodu.MasterTemplate.EnableGrouping = false;
            this.gvMuhasebeReferansKodu.MasterTemplate.ShowGroupedColumns = true;
            this.gvMuhasebeReferansKodu.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvMuhasebeReferansKodu.MasterTemplate.ViewDefinition = tableViewDefinition3;
            this.gvMuhasebeReferansKodu.Name = "gvMuhasebeReferansKodu";
            this.gvMuhasebeReferansKodu.ShowCellErrors = false;
            this.gvMuhasebeReferansKodu.ShowItemToolTips = false;
            this.gvMuhasebeReferansKodu.ShowRowErrors = false;
            this.gvMuhasebeReferansKodu.Size = new System.Drawing.Size(492, 120);
            this.gvMuhasebeReferansKodu.TabIndex = 1;
            this.gvMuhasebeReferansKodu.ThemeName = "ControlDefault";
            this.gvMuhasebeReferansKodu.UseCompatibleTextRendering = false;
            // 
            // lblMuhasebeReferansKodu
            // 
            this.lblMuhasebeReferansKodu.AutoSize = false;
            this.lblMuhasebeReferansKodu.BorderVisible = true;
            this.lblMuhasebeReferansKodu.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMuhasebeReferansKodu.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblMuhasebeReferansKodu.ForeColor = System.Drawing.Color.Black;
            this.lblMuhasebeReferansKodu.Location = new System.Drawing.Point(0, 0);
            this.lblMuhasebeReferansKodu.Margin = new System.Windows.Forms.Padding(4);
            this.lblMuhasebeReferansKodu.Name = "lblMuhasebeReferansKodu";
            this.lblMuhasebeReferansKodu.Size = new System.Drawing.Size(492, 20);
            this.lblMuhasebeReferansKodu.TabIndex = 33;
            this.lblMuhasebeReferansKodu.Text = "MUHASEBE REFERANS KODU SEÇİNİZ";
            this.lblMuhasebeReferansKodu.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblMuhasebeReferansKodu.GetChildAt(0))).BorderVisible = true;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblMuhasebeReferansKodu.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblMuhasebeReferansKodu.GetChildAt(0))).Text = "MUHASEBE REFERANS KODU SEÇİNİZ";
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblMuhasebeReferansKodu.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(0);
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Controls.Add(this.btnOk);
            this.pnlOkCancel.Controls.Add(this.btnCancel);
            this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 420);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.Size = new System.Drawing.Size(492, 39);
            this.pnlOkCancel.TabIndex = 39;
            // 
            // frmErpFaturaTipiDepoMuhasebeReferansKoduSec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(492, 459);
            this.Controls.Add(this.pnlOkCancel);
            this.Controls.Add(this.pnlMuhasebeReferansKodu);
            this.Controls.Add(this.pnlDepo);
            this.Controls.Add(this.pnlFaturaTipi);
            this.KeyPreview = true;
            this.Name = "frmErpFaturaTipiDepoMuhasebeReferansKoduSec";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.gvDepo.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFaturaTipi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturaTipi.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturaTipi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDepo)).EndInit();
            this.pnlDepo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFaturaTipi)).EndInit();
            this.pnlFaturaTipi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMuhasebeReferansKodu)).EndInit();
            this.pnlMuhasebeReferansKodu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvMuhasebeReferansKodu.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMuhasebeReferansKodu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMuhasebeReferansKodu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadGridView gvDepo;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadLabel lblDepo;
        private Telerik.WinControls.UI.RadLabel lblFaturaTipi;
        private Telerik.WinControls.UI.RadGridView gvFaturaTipi;
        private Telerik.WinControls.UI.RadPanel pnlDepo;
        private Telerik.WinControls.UI.RadPanel pnlFaturaTipi;
        private Telerik.WinControls.UI.RadPanel pnlMuhasebeReferansKodu;
        private Telerik.WinControls.UI.RadGridView gvMuhasebeReferansKodu;
        private Telerik.WinControls.UI.RadLabel lblMuhasebeReferansKodu;
        private Telerik.WinControls.UI.RadPanel pnlOkCancel;
    }
}
