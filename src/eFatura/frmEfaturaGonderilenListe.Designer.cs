using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Editors = Telerik.WinControls.UI.Editors;
using selveLin.Tools;
using selveLin.Classes;
using selveLin.ErpClasses;

namespace selveLin.eFatura
{
    public partial class frmEfaturaGonderilenListe : RadForm
    {
        #region Properties
        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));
        RadButton btnErpDurumGuncelle;
        private ucCommonGrid ucGonderilenFatura;
        private IContainer components = null;
        private volatile bool erpDurumGuncelleniyor = false;
        #endregion
        #region Methods

        private void EventleriOlustur()
        {
            var gvDocumentList = ucGonderilenFatura.Controls["gvListe"] as RadGridView;


            var btnIslemler = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            btnErpDurumGuncelle = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;

            btnErpDurumGuncelle.Click += (s, e) => ErpDurumGuncelle();

            var rmiSendToErp = btnIslemler.Items["rmiSendToErp"] as RadMenuItem;
            rmiSendToErp.Shortcuts.Clear();
            rmiSendToErp.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));
            rmiSendToErp.Click += (s, e) =>
            {
                if (!Ayarlar.EfaturalarinErpyeAktarilmasiAktifMi)
                {
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Luca.ToString())
                {
                    var drpDonem = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;
                    if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                    {
                        MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    Luca luca = new Luca();
                    luca.SatisMuhasebeFisleriniAktar(ucGonderilenFatura, lanraVoEnt, this, gvDocumentList, drpDonem.SelectedValue.ToString(), UrunTipleri.eFatura);
                }
                else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikrokom.ToString())
                {
                    Mikrokom mikrokom = new Mikrokom();
                    mikrokom.SatisMuhasebeFisleriniAktar(ucGonderilenFatura, lanraVoEnt, this, gvDocumentList, "E-FATURA", UrunTipleri.eFatura);
                }
                else
                {
                    MessageBox.Show("Erp gönderim fonksiyonu henüz tamamlanmamıştır.", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            };

            var sbBilgilendirme = ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar;
            sbBilgilendirme.Visible = true;
            var lblBilgilendirme = ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel;
            lblBilgilendirme.Visible = true;
        }

        private void ErpDurumGuncelle()
        {
            if (erpDurumGuncelleniyor)
                return;
            if (MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                erpDurumGuncelleniyor = true;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        Control.CheckForIllegalCrossThreadCalls = false;
                        ErpFaturaDurumlariniGuncelle();
                        this.ArayuzdeCalistir(() => ucGonderilenFatura.GridiDoldur());
                        MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    finally
                    {
                        erpDurumGuncelleniyor = false;
                    }
                });
            }
        }
        public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
        {
            if (!btnErpDurumGuncelle.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    Action d = delegate
                    {
                        ErpDurumGuncelleButonuAktiflestirme(IsEnabled);
                    };
                    this.Invoke(d);
                }
                else
                {
                    btnErpDurumGuncelle.Enabled = IsEnabled;
                }
            }
        }
        public void ErpFaturaDurumlariniGuncelle()
        {
            if (btnErpDurumGuncelle.Enabled)
            {
                try
                {
                    ErpDurumGuncelleButonuAktiflestirme(false);
                    var lblBilgilendirme = ucGonderilenFatura.Controls["lblBilgilendirme"] as RadLabel;
                    var pbBilgilendirme = ucGonderilenFatura.Controls["pbBilgilendirme"] as ProgressBar;
                    this.ArayuzdeCalistir(() =>
                    {
                        lblBilgilendirme.Text = "İşlem başlıyor";
                        pbBilgilendirme.Value = 0;
                    });
                    try
                    {
                        List<int> idListesi = null;
                        this.ArayuzdeCalistir(() => idListesi = (ucGonderilenFatura.Controls["gvListe"] as RadGridView).Rows.Where(c => (bool)c.Cells["Secili"].Value).Select(x => (int)x.Cells["Id"].Value).ToList());
                        List<eF_Gonderilen_Faturalar> eFaturalar = null;
                        int sayac = 0;
                        Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));
                        if (idListesi != null && idListesi.Count() > 0)
                            eFaturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => idListesi.Contains(c.Id)).ToList();
                        else
                        {
                            var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                            eFaturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == 1 && c.Durum_Kodu == 1 && c.Eklenme_Tarihi >= TwoMonth &&
                                (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList();
                        }


                        DBHelper dbHelper = new DBHelper();
                        dbHelper.belgeListesiTipi = ucGonderilenFatura.BelgeListesiTipi;
                        dbHelper.lanraVoEnt = lanraVoEnt;
                        dbHelper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                        dbHelper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString("");
                        foreach (var eFatura in eFaturalar)
                        {
                            try
                            {
                                sayac++;
                                dbHelper.eFatura = eFatura;
                                dbHelper.sorgu = dbHelper.eFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                if (dbHelper.ErpExecuteNonQuery(false) > 0)
                                {
                                    #region Erpde ayarlanmışsa numara çekmece sorgusu çalışsın
                                    //Erpde fatura Numara oluşturulsun ve Id main kaydına kaydedilsin şartıyla numarayı cekiyoruz
                                    if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu))
                                    {
                                        dbHelper.sorgu = Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu
                                                                                .Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu)
                                                                                .Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu)
                                                                                .Replace("#ErpFaturaId#", eFatura.Erp_Fatura_Id);
                                        var erpFaturaNumarasi = dbHelper.ErpExecuteScalar();
                                        if (erpFaturaNumarasi != null && erpFaturaNumarasi.ToString() == eFatura.Fatura_Numarasi)
                                            eFatura.Erp_Fatura_Numarasi = eFatura.Fatura_Numarasi;
                                    }
                                    #endregion

                                    eFatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                    eFatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                            }
                            catch (Exception ex)
                            {
                                if (eFatura != null)
                                {
                                    eFatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                                }
                            }
                            lanraVoEnt.SaveChanges();
                            this.ArayuzdeCalistir(() =>
                            {
                                lblBilgilendirme.Text = "%" + (sayac * 100 / eFaturalar.Count).ToString();
                                pbBilgilendirme.Value = sayac * 100 / eFaturalar.Count;
                            });
                        }
                        this.ArayuzdeCalistir(() =>
                        {
                            lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            pbBilgilendirme.Value = 100;
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                    }
                    ErpDurumGuncelleButonuAktiflestirme(true);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                }
            }
        }

        #endregion
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucGonderilenFatura = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGonderilenFatura
            // 
            this.ucGonderilenFatura.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaGonderilenListe;
            this.ucGonderilenFatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGonderilenFatura.Location = new System.Drawing.Point(0, 0);
            this.ucGonderilenFatura.Margin = new System.Windows.Forms.Padding(2);
            this.ucGonderilenFatura.Name = "ucGonderilenFatura";
            this.ucGonderilenFatura.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowErpDurumGuncelleButton = true;
            this.ucGonderilenFatura.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowKayitlariGuncelleButton = true;
            this.ucGonderilenFatura.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowOkunmamislariGosterCheckBox = false;
            this.ucGonderilenFatura.ShowProcessButton = true;
            this.ucGonderilenFatura.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucGonderilenFatura.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucGonderilenFatura.ShowYenidenGonderButton = true;
            this.ucGonderilenFatura.Size = new System.Drawing.Size(1358, 570);
            this.ucGonderilenFatura.TabIndex = 0;
            // 
            // frmEfaturaGonderilenListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 570);
            this.Controls.Add(this.ucGonderilenFatura);
            this.KeyPreview = true;
            this.Name = "frmEfaturaGonderilenListe";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Gönderilen e-Faturalar";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
