namespace selveLin
{
    partial class frmErpCariSec
    {
        private Telerik.WinControls.RootRadElement object_8794e52e_00cf_408c_a8f8_bb4adeee2a04;
        private Telerik.WinControls.RootRadElement object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1;
        private Telerik.WinControls.UI.RadGroupBox gbSelectedDocument;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadGridView gvListe;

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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gbSelectedDocument = new Telerik.WinControls.UI.RadGroupBox();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.gvListe = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gbSelectedDocument)).BeginInit();
            this.gbSelectedDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // object_8794e52e_00cf_408c_a8f8_bb4adeee2a04
            // 
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.Name = "object_8794e52e_00cf_408c_a8f8_bb4adeee2a04";
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchHorizontally = true;
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.StretchVertically = true;
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1
            // 
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.Name = "object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1";
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchHorizontally = true;
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.StretchVertically = true;
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // gbSelectedDocument
            // 
            this.gbSelectedDocument.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbSelectedDocument.Controls.Add(this.btnCancel);
            this.gbSelectedDocument.Controls.Add(this.btnOk);
            this.gbSelectedDocument.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbSelectedDocument.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gbSelectedDocument.HeaderText = "";
            this.gbSelectedDocument.Location = new System.Drawing.Point(0, 527);
            this.gbSelectedDocument.Name = "gbSelectedDocument";
            this.gbSelectedDocument.Padding = new System.Windows.Forms.Padding(10, 17, 10, 10);
            this.gbSelectedDocument.Size = new System.Drawing.Size(743, 43);
            this.gbSelectedDocument.TabIndex = 4;
            this.gbSelectedDocument.ThemeName = "ControlDefault";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(629, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "İptal";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(513, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Tamam";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // gvListe
            // 
            this.gvListe.AutoGenerateHierarchy = true;
            this.gvListe.AutoScroll = true;
            this.gvListe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvListe.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvListe.ForeColor = System.Drawing.Color.Black;
            this.gvListe.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvListe.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.gvListe.MasterTemplate.AllowAddNewRow = false;
            this.gvListe.MasterTemplate.AllowCellContextMenu = false;
            this.gvListe.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvListe.MasterTemplate.AllowDeleteRow = false;
            this.gvListe.MasterTemplate.EnableFiltering = true;
            this.gvListe.MasterTemplate.EnableGrouping = false;
            this.gvListe.MasterTemplate.ShowGroupedColumns = true;
            this.gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvListe.Name = "gvListe";
            this.gvListe.ShowCellErrors = false;
            this.gvListe.ShowItemToolTips = false;
            this.gvListe.ShowRowErrors = false;
            this.gvListe.Size = new System.Drawing.Size(743, 527);
            this.gvListe.TabIndex = 1;
            this.gvListe.ThemeName = "ControlDefault";
            this.gvListe.UseCompatibleTextRendering = false;
            this.gvListe.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvErpCariSec_CellClick);
            this.gvListe.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvErpCariSec_CellDoubleClick);
            this.gvListe.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvErpCariSec_KeyDown);
            // 
            // frmErpCariSec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 570);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.gbSelectedDocument);
            this.KeyPreview = true;
            this.Name = "frmErpCariSec";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cari Seç";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.gbSelectedDocument)).EndInit();
            this.gbSelectedDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
