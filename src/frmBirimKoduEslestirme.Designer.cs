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
            this.gvListe.Name = "gvListe";
            this.gvListe.SetBounds(10, 240, 760, 320);
            this.Controls.Add(this.gvListe);
            this.gbSelectedDocument.Name = "gbSelectedDocument";
            this.gbSelectedDocument.SetBounds(10, 20, 180, 24);
            this.gbSelectedDocument.Text = "Selected Document";
            this.Controls.Add(this.gbSelectedDocument);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.SetBounds(10, 48, 180, 24);
            this.btnCancel.Text = "Cancel";
            this.Controls.Add(this.btnCancel);
            this.btnOk.Name = "btnOk";
            this.btnOk.SetBounds(10, 76, 180, 24);
            this.btnOk.Text = "Ok";
            this.Controls.Add(this.btnOk);
            // 
            // frmBirimKoduEslestirme
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(800, 650);
            this.Name = "frmBirimKoduEslestirme";
            this.Text = "Birim Kodu Eşleştirme";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
