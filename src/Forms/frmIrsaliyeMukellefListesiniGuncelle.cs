/*
 * A dialog that hosts the shared grid control and reuses the grid's own update button to refresh
 * the list shown in that grid. The click handler checks with DBHelper whether a refresh may start
 * and asks for confirmation. It then starts a pool task that writes a start-time setting, runs the
 * update through SistemiGuncelle and writes a finish-time setting. Finally it refills the grid on
 * the UI thread. The mukellefGuncellemeHatasi flag carries the outcome of
 * MukellefListesiniGuncelle back to that task, and the button's Enabled state keeps a second run
 * from starting while one is active.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using selveLin.Tools;

namespace selveLin.Forms
{
    public class frmIrsaliyeMukellefListesiniGuncelle : RadForm
    {
        private RadButton btnKayitlariGuncelle;
        private Tools.ucCommonGrid ucIrsaliyeMukellefListesi;
        /// <summary>
        /// Set by MukellefListesiniGuncelle and read by the click task right after it returns; true
        /// stops the finish-time write, the grid refill and the success message.
        /// </summary>
        private bool mukellefGuncellemeHatasi;

        /// <summary>
        /// The grid is given its list type and prepared before EventleriOlustur runs, because that
        /// method looks up controls inside the grid by name; the theme set last replaces the
        /// ControlDefault theme from InitializeComponent.
        /// </summary>
        public frmIrsaliyeMukellefListesiniGuncelle(int ErpProcessId = 0)
        {
            InitializeComponent();
            ucIrsaliyeMukellefListesi.BelgeListesiTipi = Classes.ListeTipleri.EirsaliyeMukellefListe;
            ucIrsaliyeMukellefListesi.EventleriOlustur();
            ucIrsaliyeMukellefListesi.FormuHazirla();
            EventleriOlustur();
            this.ThemeName = Classes.Ayarlar.SilverTheme;
        }

        private void EventleriOlustur()
        {
            // The lookup goes through the panel named pnlProcessMain; if either name is absent, or
            // the control is not a RadButton, the next line throws a NullReferenceException.
            btnKayitlariGuncelle = ucIrsaliyeMukellefListesi.Controls["pnlProcessMain"].Controls["btnKayitlariGuncelle"] as RadButton;
            btnKayitlariGuncelle.Text = "Mükellef Listesini Güncelle";
            // Widened by 25 pixels so the longer caption fits.
            btnKayitlariGuncelle.Width = btnKayitlariGuncelle.Width + 25;

            ProgressBar pnlPb = ucIrsaliyeMukellefListesi.Controls["pbBilgilendirme"] as ProgressBar;
            pnlPb.Visible = true;
            RadLabel pnlLbl = ucIrsaliyeMukellefListesi.Controls["lblBilgilendirme"] as RadLabel;
            pnlLbl.Visible = true;

            btnKayitlariGuncelle.MouseMove += (s, e) =>
            {
                btnKayitlariGuncelle.Cursor = Cursors.Hand;
            };

            btnKayitlariGuncelle.Click += (s, e) =>
            {
                // The context and the database date are created on the UI thread and captured by
                // the task, so the start time written later is the date at the moment of the
                // click.
                Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                DateTime veritabaniTarihi;
                veritabaniTarihi = GenelMethodlar.VeritabaniTarihiniGetir();

                DBHelper dbhelper = new DBHelper();
                dbhelper.lanraVoEnt = lanraVoEnt;
                dbhelper.veritabaniTarihi = veritabaniTarihi;

                // When this returns false, only the warning is shown and nothing else runs.
                if (dbhelper.MukellefCariKartGuncellemeDurumu())
                {
                    if (MessageBox.Show("Mükellef listesi güncellenecek, emin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            // Left off for code running on this pool thread; the grid refill,
                            // the message box and the button toggling are marshalled through
                            // Invoke.
                            Control.CheckForIllegalCrossThreadCalls = false;
                            // Saved before the update starts, so the start time is stored even
                            // when the update fails.
                            lanraVoEnt.eF_Program_Ayarlari.Where(c => c.Ayar_Adi == "MukellefCariKartSyncLastStartTime").FirstOrDefault().Ayar_Degeri = veritabaniTarihi.ToString(Ayarlar.KonnektorTarihFormati);
                            lanraVoEnt.SaveChanges();

                            MukellefListesiniGuncelle();
                            // After a failed run, the new start time remains without a matching
                            // finish time.
                            if (mukellefGuncellemeHatasi)
                                return;

                            // The finish time is read from the database again rather than reusing
                            // the click-time date.
                            lanraVoEnt.eF_Program_Ayarlari.Where(c => c.Ayar_Adi == "MukellefCariKartSyncLastFinishTime").FirstOrDefault().Ayar_Degeri = Classes.GenelMethodlar.VeritabaniTarihiniGetir().ToString(Ayarlar.KonnektorTarihFormati);
                            lanraVoEnt.SaveChanges();

                            // Invoke waits for the UI thread, so the task does not end until the
                            // modal message box is closed.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                ucIrsaliyeMukellefListesi.GridiDoldur();

                                MessageBox.Show("Mükellef listesi güncellendi", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }));
                        });
                    }
                }
                else
                {
                    MessageBox.Show("Devam eden işlem var!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            };
        }

        public void KayitlariGuncelleButonuAktiflestirme(bool IsEnabled)
        {

            if (!btnKayitlariGuncelle.IsDisposed)
            {
                // Called both from the UI thread and from the pool task; InvokeRequired sends the
                // change onto the UI thread when needed.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => {
                        btnKayitlariGuncelle.Enabled = IsEnabled;
                    }));
                }
                else
                {
                    btnKayitlariGuncelle.Enabled = IsEnabled;//----btnKayitlariGuncelle nesnesi focus almadan dolayı Dispose olabiliyordu, bu sorun çözülmesi için yapıldı.
                }
            }
        }

        public void MukellefListesiniGuncelle()
        {
            // While a run is active the button is disabled, so a second call does nothing and
            // leaves mukellefGuncellemeHatasi as it was.
            if (btnKayitlariGuncelle.Enabled)
            {
                try
                {
                    mukellefGuncellemeHatasi = false;
                    KayitlariGuncelleButonuAktiflestirme(false);

                    selveLin.Classes.SistemiGuncelle sg = new selveLin.Classes.SistemiGuncelle();
                    // The grid control is handed to the updater before the call as its ucMessage
                    // target.
                    sg.ucMessage = ucIrsaliyeMukellefListesi;
                    sg.eIrsaliyeKayitliMükellefleriGuncelle(null);

                    // Reached only on success; if the update throws, the catch logs the error,
                    // marks the run as failed and enables the button again.
                    KayitlariGuncelleButonuAktiflestirme(true);
                }
                catch (Exception fw)
                {
                    mukellefGuncellemeHatasi = true;
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), fw, false);
                    KayitlariGuncelleButonuAktiflestirme(true);
                }
            }
        }

        /// <summary>
        /// Of the grid's optional action buttons only the update button is shown, and
        /// EventleriOlustur later takes it over; the grid fills a fixed 1225 by 739 dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucIrsaliyeMukellefListesi = new Tools.ucCommonGrid();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucIrsaliyeMukellefListesi
            // 
            this.ucIrsaliyeMukellefListesi.BelgeListesiTipi = Classes.ListeTipleri.EirsaliyeMukellefListe;
            this.ucIrsaliyeMukellefListesi.Dock = DockStyle.Fill;
            this.ucIrsaliyeMukellefListesi.Location = new Point(0, 0);
            this.ucIrsaliyeMukellefListesi.Margin = new Padding(3, 2, 3, 2);
            this.ucIrsaliyeMukellefListesi.Name = "ucIrsaliyeMukellefListesi";
            this.ucIrsaliyeMukellefListesi.ShowCancelDocumentContextMenuItem = ElementVisibility.Hidden;
            this.ucIrsaliyeMukellefListesi.ShowCancelDocumentSplitButtonItem = ElementVisibility.Hidden;
            this.ucIrsaliyeMukellefListesi.ShowErpDurumGuncelleButton = false;
            this.ucIrsaliyeMukellefListesi.ShowKayitlariGuncelleButton = true;
            this.ucIrsaliyeMukellefListesi.ShowOkunmamislariGosterCheckBox = false;
            this.ucIrsaliyeMukellefListesi.ShowProcessButton = false;
            this.ucIrsaliyeMukellefListesi.ShowSendDocumentResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucIrsaliyeMukellefListesi.ShowSendToArchiveSplitButtonItem = ElementVisibility.Hidden;
            this.ucIrsaliyeMukellefListesi.ShowSendToErpSplitButtonItem = ElementVisibility.Hidden;
            this.ucIrsaliyeMukellefListesi.ShowYenidenGonderButton = false;
            this.ucIrsaliyeMukellefListesi.Size = new Size(1225, 739);
            this.ucIrsaliyeMukellefListesi.TabIndex = 28;
            // 
            // frmIrsaliyeMukellefListesiniGuncelle
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1225, 739);
            this.Controls.Add(this.ucIrsaliyeMukellefListesi);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmIrsaliyeMukellefListesiniGuncelle";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "e-İrsaliye Mükellef Listesi";
            this.ThemeName = "ControlDefault";
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
