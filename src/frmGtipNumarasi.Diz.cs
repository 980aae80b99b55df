/*
 * Dialog that collects a digits-only number and a choice of scope, where the user may tick at most
 * one of two checkboxes. The KeyPress filter on the text box drops typed non-digit characters. On
 * OK the text and both check states are copied into the public properties and DialogResult becomes
 * OK. The caller reads those properties after an OK result; on Cancel they keep their earlier
 * values, which are null and false on a new form.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin
{
    public partial class frmGtipNumarasi : RadForm
    {
        private string _gtipNumarasi;
        private bool _tumSatirlaraUygula;
        private bool _seciliSatirlaraUygula;

        public string gtipNumarasi
        {
            get => _gtipNumarasi;
            set => _gtipNumarasi = value;
        }

        public bool tumSatirlaraUygula
        {
            get => _tumSatirlaraUygula;
            set => _tumSatirlaraUygula = value;
        }

        public bool seciliSatirlaraUygula
        {
            get => _seciliSatirlaraUygula;
            set => _seciliSatirlaraUygula = value;
        }

        public frmGtipNumarasi()
        {
            InitializeComponent();
            CreateEvents();
            ThemeName = Ayarlar.SilverTheme;
            cbTumunuDegistir.ThemeName = Ayarlar.SilverTheme;
            cbSeciliDegistir.ThemeName = Ayarlar.SilverTheme;
            btnOk.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
        }

        private void CreateEvents()
        {
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };

            // ✅ Checkbox davranışı
            cbTumunuDegistir.CheckStateChanged += (s, e) =>
            {
                // Only a box that turns checked clears the other, so the cleared box's handler
                // does nothing and no loop arises; neither box is required.
                if (cbTumunuDegistir.Checked) cbSeciliDegistir.Checked = false;
            };
            cbSeciliDegistir.CheckStateChanged += (s, e) =>
            {
                if (cbSeciliDegistir.Checked) cbTumunuDegistir.Checked = false;
            };
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing checks the text here, so an empty box yields an empty string.
            gtipNumarasi = rdGtipNumarasi.Text;
            tumSatirlaraUygula = cbTumunuDegistir.IsChecked;
            seciliSatirlaraUygula = cbSeciliDegistir.IsChecked;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void rdGtipNumarasi_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace are let through so that editing still works;
            // char.IsDigit also accepts Unicode decimal digits from other scripts, not only 0 to
            // 9.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }
    }
}
