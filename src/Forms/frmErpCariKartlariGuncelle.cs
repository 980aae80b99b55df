/*
 * Lets the user pick a product type and update ERP account cards for it. The product types are
 * eFatura (Id 1), eArsiv (2) and eIrsaliye (4), and only those with an ERP connection string
 * configured are offered. The constructor fills the product list and wires the shared grid control
 * before this form's own events. On a click, the form checks a query setting and an in-progress
 * status and asks for confirmation. It then starts a background task that stores a sync start time
 * and runs ErpCariKartlariGuncelle. The shared erpGuncellemeHatasi field tells that task whether
 * the run failed, and so whether to store a finish time and refill the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using selveLin.Classes;
using selveLin.Tools;

namespace selveLin.Forms
{
    public class frmErpCariKartlariGuncelle : RadForm
    {
        private RadButton btnKayitlariGuncelle;
        private ucCommonGrid ucCariKartListesi;
        private RadDropDownList drpUrunTipleri;
        private RadGroupBox gbUrunTipleri;
        private RadLabel radLabel2;
        /// <summary>
        /// Written by ErpCariKartlariGuncelle on the background task and read by that same task
        /// right after the call returns. It is reset to false at the start of each run and set to
        /// true in the catch.
        /// </summary>
        private bool erpGuncellemeHatasi;

        /// <summary>
        /// EventleriOlustur has to run after InitializeComponent because it finds its button and
        /// progress controls inside ucCariKartListesi by name.
        /// </summary>
        public frmErpCariKartlariGuncelle(int ErpProcessId = 0)
        {
            InitializeComponent();

            DropDownListiDoldur();
            ucCariKartListesi.EventleriOlustur();
            EventleriOlustur();

            this.ThemeName = Ayarlar.SilverTheme;
            drpUrunTipleri.ThemeName = Ayarlar.SilverTheme;
            gbUrunTipleri.ThemeName = Ayarlar.SilverTheme;
        }

        private void EventleriOlustur()
        {
            // The update button belongs to the grid user control, reached through its panel by
            // control name. This form only renames it, widens it by 15 pixels and attaches its own
            // handlers.
            btnKayitlariGuncelle = ucCariKartListesi.Controls["pnlProcessMain"].Controls["btnKayitlariGuncelle"] as RadButton;
            btnKayitlariGuncelle.Text = "Erp Cari Kartları Güncelle";
            btnKayitlariGuncelle.Width = btnKayitlariGuncelle.Width + 15;
            // The grid's progress bar and label are shown here; changing the product in
            // drpUrunTipleri resets them to 0 and empty text.
            ProgressBar pbBilgilendirme = ucCariKartListesi.Controls["pbBilgilendirme"] as ProgressBar;
            pbBilgilendirme.Visible = true;
            RadLabel lblBilgilendirme = ucCariKartListesi.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;

            btnKayitlariGuncelle.MouseMove += (s, e) =>
            {
                btnKayitlariGuncelle.Cursor = Cursors.Hand;
            };

            btnKayitlariGuncelle.Click += (object s, EventArgs e) =>
            {
                // One context per click, shared by the setting check, DBHelper and the background
                // task that saves the sync times.
                Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                // SelectedValue is the Id column of the dropdown table: 1, 2 or 4.
                var urun = Convert.ToInt32(drpUrunTipleri.SelectedValue);

                // Only eFatura and eArsiv go through this query check; eIrsaliye (4) skips it.
                if (urun == 1 || urun == 2)
                {
                    var eF_Erp_Baglantilari = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, urun);
                    var eF_Erp_Baglanti_Ayarlari = eF_Erp_Baglantilari.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu");
                    var ihracatOrYolcuEfaturaSorgusu = urun == 1 ? Ayarlar.EfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu :
                                                                   Ayarlar.EarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu;

                    // Warns and stops when the ERP setting has a value and the chosen query lacks
                    // either name. For example, a query containing only IHRACAT gives !true ||
                    // !false, which is true, so the warning shows.
                    if (eF_Erp_Baglanti_Ayarlari != null && !string.IsNullOrEmpty(eF_Erp_Baglanti_Ayarlari.Ayar_Degeri)
                        && (!ihracatOrYolcuEfaturaSorgusu.Contains(eFaturaSenaryolari.IHRACAT.ToString()) || !ihracatOrYolcuEfaturaSorgusu.Contains(eFaturaSenaryolari.YOLCUBERABERFATURA.ToString())))
                    {
                        MessageBox.Show("Ihracat ve Yolcu Beraber carilerinin e-Fatura olarak işaretlenmesi sorgusu dolu iken;\n\nCari mükellef olmaktan çıkmışssa erpde çalışacak sorgusu, IHRACAT ve YOLCUBERABERFATURA tanımlarını içermek zorundadır!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // The database date is read once here, given to DBHelper and later stored as the
                // sync start time.
                var veritabaniTarihi = GenelMethodlar.VeritabaniTarihiniGetir();
                DBHelper dbHelper = new DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.veritabaniTarihi = veritabaniTarihi;

                // A false result means another update is in progress, and the else branch shows
                // that warning.
                if (dbHelper.MukellefCariKartGuncellemeDurumu())
                {
                    if (MessageBox.Show("Erp cari kart listesi güncellenecek, emin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The click handler returns as soon as the task starts; all remaining work
                        // runs on that task.
                        Task.Factory.StartNew(() =>
                        {
                            // This turns off the cross-thread check for the whole process, so
                            // controls touched from this task are not stopped by that check.
                            Control.CheckForIllegalCrossThreadCalls = false;

                            // Expects a program setting row with this exact name to exist already.
                            var eF_Program_Ayarlari = lanraVoEnt.eF_Program_Ayarlari.Where(c => c.Ayar_Adi == "MukellefCariKartSyncLastStartTime").FirstOrDefault();
                            eF_Program_Ayarlari.Ayar_Degeri = veritabaniTarihi.ToString(Ayarlar.KonnektorTarihFormati);

                            lanraVoEnt.SaveChanges();

                            ErpCariKartlariGuncelle();

                            // On failure, the finish time is not written and the grid is not
                            // refilled, so the finish time keeps its previous value. The error was
                            // already logged in the catch.
                            if (erpGuncellemeHatasi)
                            {
                                return;
                            }

                            var eF_Program_Ayarlari1 = lanraVoEnt.eF_Program_Ayarlari.Where(c => c.Ayar_Adi == "MukellefCariKartSyncLastFinishTime").FirstOrDefault();
                            // The finish time is read fresh from the database rather than reusing
                            // veritabaniTarihi, so the two stored times bracket the run.
                            eF_Program_Ayarlari1.Ayar_Degeri = GenelMethodlar.VeritabaniTarihiniGetir().ToString(Ayarlar.KonnektorTarihFormati);

                            lanraVoEnt.SaveChanges();

                            // Grid refill is marshalled to the UI thread, and the task waits until
                            // it completes.
                            this.Invoke(new MethodInvoker(delegate { ucCariKartListesi.GridiDoldur(); }));

                            MessageBox.Show("Erp cari kart listesi güncellendi", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        });
                    }
                }
                else
                {
                    MessageBox.Show("Devam eden işlem var!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            };
        }

        /// <summary>
        /// May be called from any thread; off the UI thread it calls itself again through Invoke.
        /// Nothing happens once the button has been disposed.
        /// </summary>
        public void KayitlariGuncelleNesneleriniAktiflestirme(bool IsEnabled)
        {
            if (!btnKayitlariGuncelle.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        KayitlariGuncelleNesneleriniAktiflestirme(IsEnabled);
                    }));
                }
                else
                {
                    btnKayitlariGuncelle.Enabled = IsEnabled;
                    drpUrunTipleri.Enabled = IsEnabled;
                }
            }
        }

        public void ErpCariKartlariGuncelle()
        {
            // Enabled is read on the UI thread. A disabled button means a run is already active,
            // and then the method returns without touching erpGuncellemeHatasi.
            if ((bool)this.Invoke(new Func<bool>(() => btnKayitlariGuncelle.Enabled)))
            {
                try
                {
                    erpGuncellemeHatasi = false;
                    // Disabling the button and product list blocks a second run or a product
                    // change until this run ends.
                    KayitlariGuncelleNesneleriniAktiflestirme(false);

                    // SistemiGuncelle reports through the grid control and takes its current list
                    // type, which the product selection sets.
                    SistemiGuncelle sistemiGuncelle = new SistemiGuncelle();
                    sistemiGuncelle.ucMessage = ucCariKartListesi;
                    sistemiGuncelle.belgeListesiTipi = ucCariKartListesi.BelgeListesiTipi;

                    var urun = Convert.ToInt32(this.Invoke(new Func<object>(() => drpUrunTipleri.SelectedValue)));

                    // Only Id 4 routes to the eIrsaliye update; any other Id, eArsiv's 2 included,
                    // goes to the eFatura update.
                    if (urun == 4)
                    {
                        sistemiGuncelle.eIrsaliyeErpCariKartlariGuncelle(null);
                    }
                    else
                    {
                        sistemiGuncelle.eFaturaErpCariKartlariGuncelle(null);
                    }

                    // This line is not reached when an exception is thrown; the catch logs the
                    // error and enables the button and product list again.
                    KayitlariGuncelleNesneleriniAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    erpGuncellemeHatasi = true;
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                    KayitlariGuncelleNesneleriniAktiflestirme(true);
                }
            }
        }

        /// <summary>
        /// Builds Id/Name rows only for products whose ERP connection string is non-empty, so the
        /// list can be empty. Id 3 is never used.
        /// </summary>
        private void DropDownListiDoldur()
        {
            DataTable dtListe = new DataTable();
            dtListe.Columns.Add("Id", typeof(int));
            dtListe.Columns.Add("Name", typeof(string));

            if (!string.IsNullOrEmpty(Ayarlar.EfaturaErpSQLConnectionString))
            {
                DataRow dr = dtListe.NewRow();
                dr["Id"] = 1;
                dr["Name"] = UrunTipleri.eFatura.ToString();
                dtListe.Rows.Add(dr);
            }

            if (!string.IsNullOrEmpty(Ayarlar.EarsivErpSQLConnectionString))
            {
                DataRow dr = dtListe.NewRow();
                dr["Id"] = 2;
                dr["Name"] = UrunTipleri.eArsiv.ToString();
                dtListe.Rows.Add(dr);
            }

            if (!string.IsNullOrEmpty(Ayarlar.EirsaliyeErpSQLConnectionString))
            {
                DataRow dr = dtListe.NewRow();
                dr["Id"] = 4;
                dr["Name"] = UrunTipleri.eIrsaliye.ToString();
                dtListe.Rows.Add(dr);
            }

            drpUrunTipleri.ValueMember = "Id";
            drpUrunTipleri.DisplayMember = "Name";
            drpUrunTipleri.DataSource = dtListe;
            // DropDownList style allows choosing only from the bound rows, not typing free text.
            drpUrunTipleri.DropDownStyle = RadDropDownStyle.DropDownList;
        }

        /// <summary>
        /// Any value other than 1, 2 or 4 leaves the grid's list type unchanged.
        /// </summary>
        private void drpUrunTipleri_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (drpUrunTipleri.SelectedIndex >= 0)
            {
                switch (Convert.ToInt32(drpUrunTipleri.SelectedValue))
                {
                    case 1:
                        ucCariKartListesi.BelgeListesiTipi = ListeTipleri.EfaturaErpCariKartListe;
                        break;
                    case 2:
                        ucCariKartListesi.BelgeListesiTipi = ListeTipleri.EarsivErpCariKartListe;
                        break;
                    case 4:
                        ucCariKartListesi.BelgeListesiTipi = ListeTipleri.EirsaliyeErpCariKartListe;
                        break;
                }

                (ucCariKartListesi.Controls["gvListe"] as RadGridView).DataSource = null;
                // Clears filters and sorting so a new list type does not inherit the previous
                // product's query.
                ucCariKartListesi.filtreListesi = new List<KolonAdiFiltre>();
                ucCariKartListesi.genelSiralamaSorgusu = "";

                // The wait dialog is disposed as soon as FormuHazirla returns.
                using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
                    ucCariKartListesi.FormuHazirla();

                (ucCariKartListesi.Controls["pbBilgilendirme"] as ProgressBar).Value = 0;
                ((ucCariKartListesi.Controls["lblBilgilendirme"] as RadLabel)).Text = "";
            }
        }

        /// <summary>
        /// The product group box docks to the top at 40 pixels high, and the grid fills the
        /// remaining 699 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.drpUrunTipleri = new RadDropDownList();
            this.gbUrunTipleri = new RadGroupBox();
            this.radLabel2 = new RadLabel();
            this.ucCariKartListesi = new ucCommonGrid();
            ((ISupportInitialize)(this.drpUrunTipleri)).BeginInit();
            ((ISupportInitialize)(this.gbUrunTipleri)).BeginInit();
            this.gbUrunTipleri.SuspendLayout();
            ((ISupportInitialize)(this.radLabel2)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // drpUrunTipleri
            // 
            this.drpUrunTipleri.Location = new Point(134, 12);
            this.drpUrunTipleri.Name = "drpUrunTipleri";
            this.drpUrunTipleri.Size = new Size(173, 20);
            this.drpUrunTipleri.TabIndex = 32;
            this.drpUrunTipleri.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.drpUrunTipleri_SelectedIndexChanged);
            // 
            // gbUrunTipleri
            // 
            this.gbUrunTipleri.AccessibleRole = AccessibleRole.Grouping;
            this.gbUrunTipleri.Controls.Add(this.radLabel2);
            this.gbUrunTipleri.Controls.Add(this.drpUrunTipleri);
            this.gbUrunTipleri.Dock = DockStyle.Top;
            this.gbUrunTipleri.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.gbUrunTipleri.HeaderText = "";
            this.gbUrunTipleri.Location = new Point(0, 0);
            this.gbUrunTipleri.Name = "gbUrunTipleri";
            this.gbUrunTipleri.Padding = new Padding(10, 17, 10, 10);
            this.gbUrunTipleri.Size = new Size(1060, 40);
            this.gbUrunTipleri.TabIndex = 33;
            this.gbUrunTipleri.ThemeName = "ControlDefault";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new Point(3, 12);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new Size(119, 18);
            this.radLabel2.TabIndex = 34;
            this.radLabel2.Text = "Ürün Erp Bağlantı Adı :";
            // 
            // ucCariKartListesi
            // 
            this.ucCariKartListesi.BelgeListesiTipi = ListeTipleri.TanimsizListe;
            this.ucCariKartListesi.Dock = DockStyle.Fill;
            this.ucCariKartListesi.Location = new Point(0, 40);
            this.ucCariKartListesi.Margin = new Padding(3, 2, 3, 2);
            this.ucCariKartListesi.Name = "ucCariKartListesi";
            this.ucCariKartListesi.ShowCancelDocumentContextMenuItem = ElementVisibility.Hidden;
            this.ucCariKartListesi.ShowCancelDocumentSplitButtonItem = ElementVisibility.Hidden;
            this.ucCariKartListesi.ShowErpDurumGuncelleButton = false;
            this.ucCariKartListesi.ShowKayitlariGuncelleButton = true;
            this.ucCariKartListesi.ShowOkunmamislariGosterCheckBox = false;
            this.ucCariKartListesi.ShowProcessButton = false;
            this.ucCariKartListesi.ShowSendDocumentResponseSplitButtonItem = ElementVisibility.Hidden;
            this.ucCariKartListesi.ShowSendToArchiveSplitButtonItem = ElementVisibility.Hidden;
            this.ucCariKartListesi.ShowSendToErpSplitButtonItem = ElementVisibility.Hidden;
            this.ucCariKartListesi.ShowYenidenGonderButton = false;
            this.ucCariKartListesi.Size = new Size(1060, 699);
            this.ucCariKartListesi.TabIndex = 31;
            // 
            // frmErpCariKartlariGuncelle
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1060, 739);
            this.Controls.Add(this.ucCariKartListesi);
            this.Controls.Add(this.gbUrunTipleri);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmErpCariKartlariGuncelle";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Erp Cari Kart Listesi";
            this.ThemeName = "ControlDefault";
            ((ISupportInitialize)(this.drpUrunTipleri)).EndInit();
            ((ISupportInitialize)(this.gbUrunTipleri)).EndInit();
            this.gbUrunTipleri.ResumeLayout(false);
            this.gbUrunTipleri.PerformLayout();
            ((ISupportInitialize)(this.radLabel2)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
