/*
 * Dialog that collects one text value and a choice of scope. The user types into the text box and
 * may tick at most one of the two scope checkboxes. On OK the text and both check states are
 * copied into the public properties and DialogResult becomes OK. The caller reads those properties
 * after an OK result; on Cancel they keep their earlier values, which are null and false on a new
 * form.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;

namespace selveLin.Forms
{
    public partial class frmEsyaKapNumarasi : RadForm
    {
        private string _esyaKapNo;
        private bool _tumSatirlaraUygula;
        private bool _seciliSatirlaraUygula;

        public string esyaKapNo
        {
            get => _esyaKapNo;
            set => _esyaKapNo = value;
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

        public frmEsyaKapNumarasi()
        {
            // InitializeComponent must run first, because CreateEvents and the theme lines use the
            // controls it creates; the theme set here replaces the designer's ControlDefault.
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
                // does nothing and no loop arises; both boxes may still end up unchecked.
                if (cbTumunuDegistir.Checked) cbSeciliDegistir.Checked = false;
            };
            cbSeciliDegistir.CheckStateChanged += (s, e) =>
            {
                if (cbSeciliDegistir.Checked) cbTumunuDegistir.Checked = false;
            };
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            esyaKapNo = rdPackageNo.Text;
            tumSatirlaraUygula = cbTumunuDegistir.IsChecked;
            seciliSatirlaraUygula = cbSeciliDegistir.IsChecked;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
