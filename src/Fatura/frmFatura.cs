using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin.Fatura
{
    /// <summary>
    /// The combined invoice send page of the Fatura menu: the e-Fatura and the e-Arşiv send pages
    /// side by side as pages of one window. A product gets its page only when the company has an
    /// active connection for it, as the Fatura menu itself follows e-Fatura or e-Arşiv.
    /// </summary>
    public partial class frmFatura : RadForm
    {
        private eFatura.frmEfatura frmEfatura;
        private eArsiv.frmEarsiv frmEarsiv;

        public frmFatura()
        {
            InitializeComponent();
            SayfalariOlustur();
            this.ThemeName = Ayarlar.SilverTheme;
            rpvFatura.ThemeName = Ayarlar.SilverTheme;
        }

        private void SayfalariOlustur()
        {
            bool eFaturaAktif, eArsivAktif;
            using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
            {
                eFaturaAktif = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eFatura, 0) != null;
                eArsivAktif = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eArsiv, 0) != null;
            }

            if (eFaturaAktif)
            {
                frmEfatura = new eFatura.frmEfatura();
                SayfayaYerlestir(frmEfatura, pvpEfatura);
            }
            else
                rpvFatura.Pages.Remove(pvpEfatura);

            if (eArsivAktif)
            {
                frmEarsiv = new eArsiv.frmEarsiv();
                SayfayaYerlestir(frmEarsiv, pvpEarsiv);
            }
            else
                rpvFatura.Pages.Remove(pvpEarsiv);

            if (!eFaturaAktif && !eArsivAktif)
                this.Text = "Gönderilecek Faturalar (aktif e-Fatura / e-Arşiv bağlantısı bulunamadı)";
        }

        /// <summary>
        /// Shows a send page inside a page of this window instead of as its own window.
        /// </summary>
        private static void SayfayaYerlestir(Form form, RadPageViewPage sayfa)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            sayfa.Controls.Add(form);
            form.Show();
        }
    }
}
