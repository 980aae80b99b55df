/*
 * Hosts a shared grid control in e-invoice taxpayer list mode and turns its update button into a
 * trigger for refreshing that list. A click asks DBHelper whether a sync may start and asks the
 * user to confirm. A background task then saves the start time setting, runs
 * MukellefListesiniGuncelle, saves the finish time and refills the grid on the UI thread.
 * MukellefListesiniGuncelle disables the button while SistemiGuncelle runs and sets the
 * mukellefListesiGuncellendi flag, which the task reads afterwards.
 */
using selveLin.Classes;
using selveLin.Tools;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Telerik.WinControls.UI;


namespace selveLin.Forms
{
    public class frmMukellefListesiniGuncelle : RadForm
    {
        private RadButton btnKayitlariGuncelle;
        private selveLin.Tools.ucCommonGrid ucMukellefListesi;
        /// <summary>
        /// Reset to false at the start of each run and set to true only after the service update
        /// returns, so false also covers a run that was skipped.
        /// </summary>
        private bool mukellefListesiGuncellendi;

        public frmMukellefListesiniGuncelle(int ErpProcessId = 0)
        {
            this.InitializeComponent();

            this.ucMukellefListesi.BelgeListesiTipi = ListeTipleri.EfaturaMukellefListe;
            this.ucMukellefListesi.EventleriOlustur();
            this.ucMukellefListesi.FormuHazirla();

            // Looks up controls by name inside the grid, so it has to run after
            // InitializeComponent has created the grid and after the grid has been prepared.
            this.EventleriOlustur();
            this.ThemeName = Ayarlar.SilverTheme;
        }

        private void EventleriOlustur()
        {
            // The button is found through the name path pnlProcessMain then btnKayitlariGuncelle;
            // if either name is missing, the cast gives null and the next line throws a
            // NullReferenceException.
            btnKayitlariGuncelle = ucMukellefListesi.Controls["pnlProcessMain"].Controls["btnKayitlariGuncelle"] as RadButton;
            btnKayitlariGuncelle.Text = "Mükellef Listesini Güncelle";
            // Widened by 25 pixels to make room for the longer caption.
            btnKayitlariGuncelle.Width = btnKayitlariGuncelle.Width + 25;

            ProgressBar pbBilgilendirme = (ucMukellefListesi.Controls["pbBilgilendirme"] as ProgressBar);
            pbBilgilendirme.Visible = true;

            RadLabel lblBilgilendirme = (ucMukellefListesi.Controls["lblBilgilendirme"] as RadLabel);
            lblBilgilendirme.Visible = true;

            btnKayitlariGuncelle.MouseMove += (s, e) =>
            {
                btnKayitlariGuncelle.Cursor = Cursors.Hand;
            };

            btnKayitlariGuncelle.Click += (s, e) =>
            {
                // Each click gets a new context and a database date, which DBHelper and the
                // background task then share.
                selveLin.Tools.Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                DateTime veritabaniTarihi = GenelMethodlar.VeritabaniTarihiniGetir();

                selveLin.Classes.DBHelper dbHelper = new selveLin.Classes.DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.veritabaniTarihi = veritabaniTarihi;

                // When this returns false, nothing starts and the user is told that an operation
                // is still in progress.
                if (dbHelper.MukellefCariKartGuncellemeDurumu())
                {
                    if (MessageBox.Show("Mükellef listesi güncellenecek, emin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            // The button state and the grid refill go to the UI thread through
                            // ArayuzdeCalistir and Invoke; the cross-thread check stays off for the
                            // progress SistemiGuncelle writes to the list's label and bar.
                            Control.CheckForIllegalCrossThreadCalls = false;

                            /*İşme baştaki tarih ayarlanıyor*/
                            eF_Program_Ayarlari eski = lanraVoEnt.eF_Program_Ayarlari.Where(c => c.Ayar_Adi == "MukellefCariKartSyncLastStartTime").FirstOrDefault();
                            // The start time is the database date taken at the click, formatted
                            // with KonnektorTarihFormati; if the setting row is missing,
                            // FirstOrDefault gives null and this line throws.
                            eski.Ayar_Degeri = veritabaniTarihi.ToString(Ayarlar.KonnektorTarihFormati);
                            lanraVoEnt.SaveChanges();

                            /*eFatura mükellef listesi servisten çekilip ekranımızda list olarak dolduruyoruz*/
                            MukellefListesiniGuncelle();
                            // On failure, or when the run was skipped because the button was
                            // disabled, the finish time is left unchanged.
                            if (!this.mukellefListesiGuncellendi)
                            {
                                MessageBox.Show(Resource.Get("HaveAnError"), "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                            /*İşme sonundaki tarih ayarlanıyor*/
                            eF_Program_Ayarlari yeni = lanraVoEnt.eF_Program_Ayarlari.Where(c => c.Ayar_Adi == "MukellefCariKartSyncLastFinishTime").FirstOrDefault();
                            // The database date is read again here, so the finish time marks the
                            // end of the run rather than the moment of the click.
                            yeni.Ayar_Degeri = GenelMethodlar.VeritabaniTarihiniGetir().ToString(Ayarlar.KonnektorTarihFormati);
                            lanraVoEnt.SaveChanges();

                            // The grid is refilled on the UI thread, and the task waits for this
                            // to finish before showing the success message.
                            this.Invoke(new MethodInvoker(() => ucMukellefListesi.GridiDoldur()));
                            MessageBox.Show("Mükellef listesi güncellendi", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        });
                    }
                }
                else
                {
                    MessageBox.Show("Devam eden işlem var!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            };
        }

        /// <summary>
        /// Calls itself again through Invoke when on a worker thread, so Enabled is always set on
        /// the UI thread; a disposed button is left alone.
        /// </summary>
        public void KayitlariGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            if (!this.btnKayitlariGuncelle.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.KayitlariGuncelleButonuAktiflestirme(IsEnabled);
                    }));
                }
                else
                {
                    this.btnKayitlariGuncelle.Enabled = IsEnabled;
                }
            }
        }

        public void MukellefListesiniGuncelle()
        {
            this.mukellefListesiGuncellendi = false;
            bool butonAktif = false;
            this.ArayuzdeCalistir(() => butonAktif = this.btnKayitlariGuncelle.Enabled);
            // A disabled button means another run is in progress, so the method returns with the
            // flag still false.
            if (butonAktif)
            {
                try
                {
                    this.KayitlariGuncelleButonuAktiflestirme(false);
                    selveLin.Classes.SistemiGuncelle sistemiGuncelle = new selveLin.Classes.SistemiGuncelle();
                    sistemiGuncelle.ucMessage = this.ucMukellefListesi;
                    // Called with a null argument; progress goes to the grid, which is set as
                    // ucMessage.
                    sistemiGuncelle.eFaturaKayitliMükellefleriGuncelle(null);
                    this.mukellefListesiGuncellendi = true;
                    // On an exception this line is skipped; the catch logs the error and
                    // re-enables the button.
                    this.KayitlariGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                    this.KayitlariGuncelleButonuAktiflestirme(true);
                }
            }
        }

        /// <summary>
        /// Designer layout: a fixed, centred 1225x739 dialog whose client area the grid fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucMukellefListesi = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucMukellefListesi
            // 
            this.ucMukellefListesi.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaMukellefListe;
            this.ucMukellefListesi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucMukellefListesi.Location = new System.Drawing.Point(0, 0);
            this.ucMukellefListesi.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ucMukellefListesi.Name = "ucMukellefListesi";
            this.ucMukellefListesi.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucMukellefListesi.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucMukellefListesi.ShowErpDurumGuncelleButton = false;
            this.ucMukellefListesi.ShowKayitlariGuncelleButton = true;
            this.ucMukellefListesi.ShowOkunmamislariGosterCheckBox = false;
            this.ucMukellefListesi.ShowProcessButton = false;
            this.ucMukellefListesi.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucMukellefListesi.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucMukellefListesi.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucMukellefListesi.ShowYenidenGonderButton = false;
            this.ucMukellefListesi.Size = new System.Drawing.Size(1225, 739);
            this.ucMukellefListesi.TabIndex = 28;
            // 
            // frmMukellefListesiniGuncelle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1225, 739);
            this.Controls.Add(this.ucMukellefListesi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmMukellefListesiniGuncelle";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "e-Fatura Mükellef Listesi";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
