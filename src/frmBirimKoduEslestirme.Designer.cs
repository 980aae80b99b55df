namespace selveLin
{
    partial class frmBirimKoduEslestirme
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.object_8794e52e_00cf_408c_a8f8_bb4adeee2a04 = new Telerik.WinControls.RootRadElement();
            this.object_da9d4104_aac3_4d42_8ef8_898d9aa8cbd1 = new Telerik.WinControls.RootRadElement();
            this.gvListe = new Telerik.WinControls.UI.RadGridView();
            this.gbSelectedDocument = new Telerik.WinControls.UI.RadGroupBox();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            // The columns the form fills by name; FaturaTuru is a combo box column whose choices
            // PopulateGridView binds, and the "btn" command column opens the ERP unit picker.
            Telerik.WinControls.UI.GridViewDecimalColumn colFaturaTuruId = new Telerik.WinControls.UI.GridViewDecimalColumn("FaturaTuruId");
            colFaturaTuruId.Name = "FaturaTuruId";
            colFaturaTuruId.IsVisible = false;
            Telerik.WinControls.UI.GridViewComboBoxColumn colFaturaTuru = new Telerik.WinControls.UI.GridViewComboBoxColumn("FaturaTuru");
            colFaturaTuru.Name = "FaturaTuru";
            colFaturaTuru.HeaderText = "FaturaTuru";
            this.gvListe.Columns.Add(colFaturaTuruId);
            this.gvListe.Columns.Add(colFaturaTuru);
            foreach (string kolon in new[] { "ErpUrunKodu", "ErpBirimKod", "ErpUrunAdi", "XmlUrunKodu", "XmlBirimKod", "XmlUrunAdi", "XmlUrunAciklama", "XmlUrunMiktari" })
            {
                Telerik.WinControls.UI.GridViewTextBoxColumn col = new Telerik.WinControls.UI.GridViewTextBoxColumn(kolon);
                col.Name = kolon;
                col.HeaderText = kolon;
                this.gvListe.Columns.Add(col);
            }
            Telerik.WinControls.UI.GridViewCommandColumn colBtn = new Telerik.WinControls.UI.GridViewCommandColumn();
            colBtn.Name = "btn";
            colBtn.HeaderText = "Erp Birim Seç";
            this.gvListe.Columns.Add(colBtn);
            this.gvListe.Name = "gvListe";
            this.gvListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvListe.CellClick += this.gvErpBirimKodTanimlari_CellClick;
            this.gvListe.CommandCellClick += this.btn_Click;
            this.gbSelectedDocument.Name = "gbSelectedDocument";
            this.gbSelectedDocument.SetBounds(10, 10, 880, 420);
            this.gbSelectedDocument.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbSelectedDocument.Text = "Selected Document";
            this.gbSelectedDocument.Controls.Add(this.gvListe);
            this.Controls.Add(this.gbSelectedDocument);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.SetBounds(800, 440, 90, 24);
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.btnCancel);
            this.btnOk.Name = "btnOk";
            this.btnOk.SetBounds(704, 440, 90, 24);
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Text = "Ok";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Controls.Add(this.btnOk);
            // 
            // frmBirimKoduEslestirme
            // 
            this.ClientSize = new System.Drawing.Size(900, 474);
            this.Name = "frmBirimKoduEslestirme";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Birim Kodu Eşleştirme";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
