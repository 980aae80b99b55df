using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    /// <summary>
    /// Picks one of the installed printers; the default printer is preselected. After OK,
    /// secilenYaziciAdi holds its name.
    /// </summary>
    public partial class frmYaziciSec : RadForm
    {
        public string secilenYaziciAdi = "";

        public frmYaziciSec()
        {
            InitializeComponent();
            secilenYaziciAdi = new System.Drawing.Printing.PrinterSettings().PrinterName;
            drpYazicilar.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>())
                drpYazicilar.Items.Add(item);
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
            // The stored value may be the code alone or the whole "code text" entry.
            for (int i = 0; i < drpYazicilar.Items.Count; i++)
                if (!string.IsNullOrEmpty(secilenYaziciAdi) && (drpYazicilar.Items[i].Text == secilenYaziciAdi || drpYazicilar.Items[i].Text.StartsWith(secilenYaziciAdi + " ")))
                {
                    drpYazicilar.SelectedIndex = i;
                    break;
                }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string hata = "";
            if (hata.Length == 0 && drpYazicilar.SelectedIndex < 0) hata = "Yazıcı seçmelisiniz!";
            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            secilenYaziciAdi = drpYazicilar.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
