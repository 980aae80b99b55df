namespace selveLin
{
    partial class frmStokSeriTakibi : Telerik.WinControls.UI.RadForm
    {
        private System.ComponentModel.IContainer components = null; public System.Data.DataTable data;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvSeriNolari = new Telerik.WinControls.UI.RadGridView();
            this.pnlYeniSeri = new Telerik.WinControls.UI.RadPanel();
            this.btnYeniSeri = new Telerik.WinControls.UI.RadButton();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.radSeparator1 = new Telerik.WinControls.UI.RadSeparator();
            this.radSeparator2 = new Telerik.WinControls.UI.RadSeparator();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvSeriNolari)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSeriNolari.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniSeri)).BeginInit();
            this.pnlYeniSeri.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniSeri)).BeginInit();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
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
            // gvSeriNolari
            // 
            this.gvSeriNolari.AutoGenerateHierarchy = true;
            this.gvSeriNolari.AutoScroll = true;
            this.gvSeriNolari.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.gvSeriNolari.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvSeriNolari.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvSeriNolari.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.gvSeriNolari.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvSeriNolari.ForeColor = System.Drawing.Color.Black;
            this.gvSeriNolari.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvSeriNolari.Location = new System.Drawing.Point(0, 53);
            // 
            // 
            // 
            this.gvSeriNolari.MasterTemplate.AllowAddNewRow = false;
            this.gvSeriNolari.MasterTemplate.AllowCellContextMenu = false;
            this.gvSeriNolari.MasterTemplate.AllowDeleteRow = false;
            this.gvSeriNolari.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gvSeriNolari.MasterTemplate.EnableFiltering = true;
            this.gvSeriNolari.MasterTemplate.EnableGrouping = false;
            this.gvSeriNolari.MasterTemplate.MultiSelect = true;
            this.gvSeriNolari.MasterTemplate.ShowGroupedColumns = true;
            this.gvSeriNolari.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvSeriNolari.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvSeriNolari.Name = "gvSeriNolari";
            this.gvSeriNolari.ShowCellErrors = false;
            this.gvSeriNolari.ShowItemToolTips = false;
            this.gvSeriNolari.ShowRowErrors = false;
            this.gvSeriNolari.Size = new System.Drawing.Size(652, 371);
            this.gvSeriNolari.TabIndex = 21;
            this.gvSeriNolari.ThemeName = "ControlDefault";
            this.gvSeriNolari.UseCompatibleTextRendering = false;
            // 
            // pnlYeniSeri
            // 
            this.pnlYeniSeri.Controls.Add(this.btnYeniSeri);
            this.pnlYeniSeri.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYeniSeri.Location = new System.Drawing.Point(0, 0);
            this.pnlYeniSeri.Name = "pnlYeniSeri";
            this.pnlYeniSeri.Size = new System.Drawing.Size(652, 53);
            this.pnlYeniSeri.TabIndex = 22;
            this.pnlYeniSeri.ThemeName = "ControlDefault";
            // 
            // btnYeniSeri
            // 
            this.btnYeniSeri.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnYeniSeri.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnYeniSeri.ForeColor = System.Drawing.Color.White;
            this.btnYeniSeri.Image = global::selveLin.Properties.Resources.Add;
            this.btnYeniSeri.Location = new System.Drawing.Point(12, 14);
            this.btnYeniSeri.Name = "btnYeniSeri";
            this.btnYeniSeri.Size = new System.Drawing.Size(175, 24);
            this.btnYeniSeri.TabIndex = 0;
            this.btnYeniSeri.Text = "Seri No Ekle";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniSeri.GetChildAt(0))).Image = global::selveLin.Properties.Resources.Add;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniSeri.GetChildAt(0))).Text = "Seri No Ekle";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnYeniSeri.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 1);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnOk);
            this.pnlButton.Controls.Add(this.radSeparator1);
            this.pnlButton.Controls.Add(this.radSeparator2);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 424);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(652, 34);
            this.pnlButton.TabIndex = 23;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(462, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 34);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Tamam";
            // 
            // radSeparator1
            // 
            this.radSeparator1.Dock = System.Windows.Forms.DockStyle.Right;
            this.radSeparator1.Location = new System.Drawing.Point(552, 0);
            this.radSeparator1.Name = "radSeparator1";
            this.radSeparator1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator1.Size = new System.Drawing.Size(5, 34);
            this.radSeparator1.TabIndex = 58;
            this.radSeparator1.Visible = false;
            // 
            // radSeparator2
            // 
            this.radSeparator2.Dock = System.Windows.Forms.DockStyle.Right;
            this.radSeparator2.Location = new System.Drawing.Point(557, 0);
            this.radSeparator2.Name = "radSeparator2";
            this.radSeparator2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.radSeparator2.Size = new System.Drawing.Size(5, 34);
            this.radSeparator2.TabIndex = 57;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(562, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 34);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            // 
            // frmStokSeriTakibi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(652, 458);
            this.Controls.Add(this.gvSeriNolari);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlYeniSeri);
            this.KeyPreview = true;
            this.Name = "frmStokSeriTakibi";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seri Takibi";
            this.ThemeName = "Office2010Silver";
            ((System.ComponentModel.ISupportInitialize)(this.gvSeriNolari.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSeriNolari)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlYeniSeri)).EndInit();
            this.pnlYeniSeri.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnYeniSeri)).EndInit();
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private Telerik.WinControls.UI.RadGridView gvSeriNolari;
        private Telerik.WinControls.UI.RadPanel pnlYeniSeri;
        private Telerik.WinControls.UI.RadButton btnYeniSeri;
        private System.Windows.Forms.Panel pnlButton;
        public Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadSeparator radSeparator1;
        private Telerik.WinControls.UI.RadSeparator radSeparator2;
        public Telerik.WinControls.UI.RadButton btnCancel;
    }
}
