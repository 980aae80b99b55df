namespace selveLin {
    partial class frmDovizKodlariniYonet {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvDovizKodlari = new Telerik.WinControls.UI.RadGridView();
            this.pnlYeniDovizKodu = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniDovizKodu = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvDovizKodlari)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDovizKodlari.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniDovizKodu)).BeginInit();
            this.pnlYeniDovizKodu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniDovizKodu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // object_8794e52e_00cf_408c_a8f8_bb4adeee2a04
            // 
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.Name = "object_8794e52e_00cf_408c_a8f8_bb4adeee2a04";
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchHorizontally = true;
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchVertically = true;
            // 
            // object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1
            // 
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.Name = "object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1";
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchHorizontally = true;
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchVertically = true;
            // 
            // gvDovizKodlari
            // 
            this.gvDovizKodlari.AutoGenerateHierarchy = true;
            this.gvDovizKodlari.AutoScroll = true;
            this.gvDovizKodlari.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvDovizKodlari.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvDovizKodlari.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvDovizKodlari.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvDovizKodlari.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvDovizKodlari.ForeColor = System.Drawing.Color.Black;
            this.gvDovizKodlari.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvDovizKodlari.Location = new System.Drawing.Point(0, 53);
            // 
            // 
            // 
            this.gvDovizKodlari.MasterTemplate.AllowAddNewRow = false;
            this.gvDovizKodlari.MasterTemplate.AllowCellContextMenu = false;
            this.gvDovizKodlari.MasterTemplate.AllowDeleteRow = false;
            this.gvDovizKodlari.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.gvDovizKodlari.MasterTemplate.EnableFiltering = true;
            this.gvDovizKodlari.MasterTemplate.EnableGrouping = false;
            this.gvDovizKodlari.MasterTemplate.MultiSelect = true;
            this.gvDovizKodlari.MasterTemplate.ShowGroupedColumns = true;
            this.gvDovizKodlari.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvDovizKodlari.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvDovizKodlari.Name = "gvDovizKodlari";
            this.gvDovizKodlari.ShowCellErrors = false;
            this.gvDovizKodlari.ShowItemToolTips = false;
            this.gvDovizKodlari.ShowRowErrors = false;
            this.gvDovizKodlari.Size = new System.Drawing.Size(1433, 726);
            this.gvDovizKodlari.TabIndex = 21;
            this.gvDovizKodlari.ThemeName = "ControlDefault";
            this.gvDovizKodlari.UseCompatibleTextRendering = false;
            // 
            // pnlYeniDovizKodu
            // 
            this.pnlYeniDovizKodu.Controls.Add(this.btnYeniDovizKodu);
            this.pnlYeniDovizKodu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYeniDovizKodu.Location = new System.Drawing.Point(0, 0);
            this.pnlYeniDovizKodu.Name = "pnlYeniDovizKodu";
            this.pnlYeniDovizKodu.Size = new System.Drawing.Size(1433, 53);
            this.pnlYeniDovizKodu.TabIndex = 22;
            this.pnlYeniDovizKodu.ThemeName = "ControlDefault";
            // 
            // btnYeniDovizKodu
            // 
            this.btnYeniDovizKodu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnYeniDovizKodu.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnYeniDovizKodu.ForeColor = System.Drawing.Color.White;
            this.btnYeniDovizKodu.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniDovizKodu.Location = new System.Drawing.Point(12, 14);
            this.btnYeniDovizKodu.Name = "btnYeniDovizKodu";
            this.btnYeniDovizKodu.Size = new System.Drawing.Size(175, 24);
            this.btnYeniDovizKodu.TabIndex = 0;
            this.btnYeniDovizKodu.Text = "Yeni Döviz Kodu";
            this.btnYeniDovizKodu.Click += new System.EventHandler(this.btnYeniBirimKodu_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniDovizKodu.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Add;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniDovizKodu.GetChildAt(0))).Text = "Yeni Döviz Kodu";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniDovizKodu.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 1);
            // 
            // frmDovizKodlariniYonet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1433, 779);
            this.Controls.Add(this.gvDovizKodlari);
            this.Controls.Add(this.pnlYeniDovizKodu);
            this.KeyPreview = true;
            this.Name = "frmDovizKodlariniYonet";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Doviz Kodları Listesi";
            this.ThemeName = "Office2010Silver";
            ((System.ComponentModel.ISupportInitialize)(this.gvDovizKodlari.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDovizKodlari)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniDovizKodu)).EndInit();
            this.pnlYeniDovizKodu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniDovizKodu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private Telerik.WinControls.UI.RadGridView gvDovizKodlari;
        private Telerik.WinControls.UI.RadPanel pnlYeniDovizKodu;
        private Telerik.WinControls.UI.RadButton btnYeniDovizKodu;
    }
}
