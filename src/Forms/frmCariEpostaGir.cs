using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Asks for the e-mail address of a customer, shown with its tax number and code. After OK,
    /// cariEposta holds the typed address.
    /// </summary>
    public partial class frmCariEpostaGir : RadForm
    {
        public string cariEposta = "";

        public frmCariEpostaGir(string vknTckn, string cariKodu, string eposta)
        {
            InitializeComponent();
            txtVknTckn.Text = vknTckn;
            txtCariKodu.Text = cariKodu;
            cariEposta = eposta;
            // Callers set the public fields after construction, so the boxes are filled on Load.
            Load += (s, e) => AlanlariDoldur();
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
            ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        private void AlanlariDoldur()
        {
            txtCariEposta.Text = cariEposta ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && txtCariEposta.Text.Trim().Length == 0) hata = "E-Posta girmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            cariEposta = txtCariEposta.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
