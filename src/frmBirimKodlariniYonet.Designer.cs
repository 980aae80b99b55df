namespace selveLin
{
    partial class frmBirimKodlariniYonet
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvBirimKodlari = new Telerik.WinControls.UI.RadGridView();
            this.pnlYeniBirimKodu = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniBirimKodu = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvBirimKodlari)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBirimKodlari.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniBirimKodu)).BeginInit();
            this.pnlYeniBirimKodu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniBirimKodu)).BeginInit();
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
            // gvBirimKodlari
            // 
            this.gvBirimKodlari.AutoGenerateHierarchy = true;
            this.gvBirimKodlari.AutoScroll = true;
            this.gvBirimKodlari.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvBirimKodlari.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvBirimKodlari.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvBirimKodlari.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvBirimKodlari.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvBirimKodlari.ForeColor = System.Drawing.Color.Black;
            this.gvBirimKodlari.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvBirimKodlari.Location = new System.Drawing.Point(0, 53);
            // 
            // 
            // 
            this.gvBirimKodlari.MasterTemplate.AllowAddNewRow = false;
            this.gvBirimKodlari.MasterTemplate.AllowCellContextMenu = false;
            this.gvBirimKodlari.MasterTemplate.AllowDeleteRow = false;
            this.gvBirimKodlari.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.gvBirimKodlari.MasterTemplate.EnableFiltering = true;
            this.gvBirimKodlari.MasterTemplate.EnableGrouping = false;
            this.gvBirimKodlari.MasterTemplate.MultiSelect = true;
            this.gvBirimKodlari.MasterTemplate.ShowGroupedColumns = true;
            this.gvBirimKodlari.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvBirimKodlari.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvBirimKodlari.Name = "gvBirimKodlari";
            this.gvBirimKodlari.ShowCellErrors = false;
            this.gvBirimKodlari.ShowItemToolTips = false;
            this.gvBirimKodlari.ShowRowErrors = false;
            this.gvBirimKodlari.Size = new System.Drawing.Size(1433, 726);
            this.gvBirimKodlari.TabIndex = 21;
            this.gvBirimKodlari.ThemeName = "ControlDefault";
            this.gvBirimKodlari.UseCompatibleTextRendering = false;
            // 
            // pnlYeniBirimKodu
            // 
            this.pnlYeniBirimKodu.Controls.Add(this.btnYeniBirimKodu);
            this.pnlYeniBirimKodu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYeniBirimKodu.Location = new System.Drawing.Point(0, 0);
            this.pnlYeniBirimKodu.Name = "pnlYeniBirimKodu";
            this.pnlYeniBirimKodu.Size = new System.Drawing.Size(1433, 53);
            this.pnlYeniBirimKodu.TabIndex = 22;
            this.pnlYeniBirimKodu.ThemeName = "ControlDefault";
            // 
            // btnYeniBirimKodu
            // 
            this.btnYeniBirimKodu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(27)))), ((int)(((byte)(88)))));
            this.btnYeniBirimKodu.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnYeniBirimKodu.ForeColor = System.Drawing.Color.White;
            this.btnYeniBirimKodu.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniBirimKodu.Location = new System.Drawing.Point(12, 14);
            this.btnYeniBirimKodu.Name = "btnYeniBirimKodu";
            this.btnYeniBirimKodu.Size = new System.Drawing.Size(175, 24);
            this.btnYeniBirimKodu.TabIndex = 0;
            this.btnYeniBirimKodu.Text = "Yeni Birim Kodu";
            this.btnYeniBirimKodu.Click += new System.EventHandler(this.btnYeniBirimKodu_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniBirimKodu.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Add;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniBirimKodu.GetChildAt(0))).Text = "Yeni Birim Kodu";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniBirimKodu.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 1);
            // 
            // frmBirimKodlariniYonet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1433, 779);
            this.Controls.Add(this.gvBirimKodlari);
            this.Controls.Add(this.pnlYeniBirimKodu);
            this.KeyPreview = true;
            this.Name = "frmBirimKodlariniYonet";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Birim Kodları Listesi";
            this.ThemeName = "Office2010Silver";
            ((System.ComponentModel.ISupportInitialize)(this.gvBirimKodlari.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBirimKodlari)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniBirimKodu)).EndInit();
            this.pnlYeniBirimKodu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniBirimKodu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private Telerik.WinControls.UI.RadGridView gvBirimKodlari;
        private Telerik.WinControls.UI.RadPanel pnlYeniBirimKodu;
        private Telerik.WinControls.UI.RadButton btnYeniBirimKodu;
    }
}
