using System;
using System.Windows.Forms;

namespace selveLin.Forms
{
    /// <summary>
    /// frmGelenBelgeBaslangic class.
    /// </summary>
    public partial class frmGelenBelgeBaslangic : Telerik.WinControls.UI.RadForm
    {
        #region Controls
        /// <summary>
        /// pnlButton control.
        /// </summary>
        private System.Windows.Forms.Panel pnlButton;
        /// <summary>
        /// btnOk control.
        /// </summary>
        public Telerik.WinControls.UI.RadButton btnOk;
        /// <summary>
        /// btnCancel control.
        /// </summary>
        public Telerik.WinControls.UI.RadButton btnCancel;
        /// <summary>
        /// gbFaturaCekmeTarihi control.
        /// </summary>
        private Telerik.WinControls.UI.RadGroupBox gbFaturaCekmeTarihi;
        /// <summary>
        /// rbFaturaTarihineGore control.
        /// </summary>
        private Telerik.WinControls.UI.RadRadioButton rbFaturaTarihineGore;
        /// <summary>
        /// rbGelisTarihineGore control.
        /// </summary>
        private Telerik.WinControls.UI.RadRadioButton rbGelisTarihineGore;
        /// <summary>
        /// dtpFaturaCekmeTarihi control.
        /// </summary>
        private Telerik.WinControls.UI.RadDateTimePicker dtpFaturaCekmeTarihi;
        /// <summary>
        /// rbBelgeSiraNumarasinaGore control.
        /// </summary>
        private Telerik.WinControls.UI.RadRadioButton rbBelgeSiraNumarasinaGore;
        /// <summary>
        /// rbTariheGore control.
        /// </summary>
        private Telerik.WinControls.UI.RadRadioButton rbTariheGore;
        /// <summary>
        /// txtBelgeSiraNumarasi control.
        /// </summary>
        private Telerik.WinControls.UI.RadMaskedEditBox txtBelgeSiraNumarasi;
        /// <summary>
        /// rsOk control.
        /// </summary>
        private Telerik.WinControls.UI.RadSeparator rsOk;
        #endregion

        #region Fields

        #endregion

        #region Constructors

        /// <summary>
        /// frmGelenBelgeBaslangic constructor.
        /// </summary>
        public frmGelenBelgeBaslangic()
        {
            InitializeComponent();
            EventleriOlustur();
            ThemeName = Classes.Ayarlar.SilverTheme;
            btnOk.ThemeName = Classes.Ayarlar.SilverTheme;
            btnCancel.ThemeName = Classes.Ayarlar.SilverTheme;
            gbFaturaCekmeTarihi.ThemeName = Classes.Ayarlar.SilverTheme;
        }
        #endregion

        #region Methods
        /// <summary>
        /// EventleriOlustur event's.
        /// </summary>
        private void EventleriOlustur()
        {
            btnOk.MouseMove += (s, e) => { btnOk.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.Cursor = Cursors.Hand; };
            rbBelgeSiraNumarasinaGore.ToggleStateChanged += (s, e) =>
            {
                gbFaturaCekmeTarihi.Enabled = false;
                txtBelgeSiraNumarasi.Enabled = true;
            };
            rbTariheGore.ToggleStateChanged += (s, e) =>
            {
                gbFaturaCekmeTarihi.Enabled = true;
                txtBelgeSiraNumarasi.Enabled = false;
            };
        }

        /// <summary>
        /// btnOk_Click event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (!rbBelgeSiraNumarasinaGore.IsChecked && !rbTariheGore.IsChecked)
            { MessageBox.Show("İşlem tipi seçmelisiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
            else if (rbBelgeSiraNumarasinaGore.IsChecked && Convert.ToDecimal(txtBelgeSiraNumarasi.Text) < 0)
            { MessageBox.Show("Belge sıra numarası sıfır veya sıfırdan büyük büyük olmalıdır!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
            else
            {
                if (rbTariheGore.IsChecked)
                {
                    if (!rbGelisTarihineGore.IsChecked && !rbFaturaTarihineGore.IsChecked)
                    {
                        MessageBox.Show("Tarih tipi seçmelisiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (string.IsNullOrEmpty(dtpFaturaCekmeTarihi.Text))
                    {
                        MessageBox.Show("Tarih seçmelisiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                if (rbBelgeSiraNumarasinaGore.IsChecked)
                {
                    belgeSiraNumarasi = txtBelgeSiraNumarasi.Text;
                    belgeCekmeTarihi = DateTime.MinValue;
                }
                else if (rbTariheGore.IsChecked)
                {
                    belgeSiraNumarasi = "";
                    belgeCekmeTarihi = dtpFaturaCekmeTarihi.Value;
                    if (rbFaturaTarihineGore.IsChecked)
                    { tarihTipi = BelgeCekmeTarihiTipi.BelgeTarihi; }
                    else if (rbGelisTarihineGore.IsChecked)
                    { tarihTipi = BelgeCekmeTarihiTipi.BelgeGelisTarihi; }
                }

                if (MessageBox.Show((belgeSiraNumarasi.Length > 0 ? "Belge sıra numarası " + belgeSiraNumarasi + " ve bu sayıdan\n" : (tarihTipi == BelgeCekmeTarihiTipi.BelgeGelisTarihi ? "Geliş tarihi " : "Fatura tarihi ") + belgeCekmeTarihi.ToString() + " ve bu tarihten\n") + "büyük olan faturalar çekilecektir, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    DialogResult = DialogResult.OK;
                else
                    DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// btnCancel_Click event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region enum BelgeCekmeTarihiTipi
        /// <summary>
        /// BelgeCekmeTarihiTipi enum.
        /// </summary>
        public enum BelgeCekmeTarihiTipi
        {
            BelgeTarihi = 1,
            BelgeGelisTarihi = 2,
        }
        #endregion
    }
}
