using selveLin.Classes;
using selveLin.Tools;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Ionic.Zip;
using System.IO.Compression;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : RadForm
    {
        #region Functions

        /// <summary>
        /// Gönderme Şekillerini Belirler.
        /// </summary>
        /// <param name="drp">Dropdownlist</param>
        private void OtomatikGondermeSekilleriDropDownListleriDoldur(RadDropDownList drp)
        {
            drp.ValueMember = "Id";
            drp.DisplayMember = "Name";
            // The enum is turned into rows of Id (the numeric value) and Name (the member name),
            // so new enum members appear automatically in the list order of Enum.GetValues.
            DataTable dt = Enum.GetValues(typeof(OtomatikGondermeSekilleri)).Cast<OtomatikGondermeSekilleri>().Select(x => new
            {
                Id = (int)x,
                Name = x.ToString()
            }).CopyToDataTable();
            // A placeholder row with Id -1 is put at index 0. -1 marks "nothing chosen", and
            // handlers that cast the value to the enum treat it as no known mode.
            DataRow newRow = dt.NewRow();
            newRow["Id"] = -1;
            newRow["Name"] = "Seçiniz...";
            dt.Rows.InsertAt(newRow, 0);
            drp.DataSource = dt;
        }
        /// <summary>
        /// Event leri oluşturur.
        /// </summary>
        private void EventleriOlustur()
        {
            // leave and move are the two colours handed to the hover style; ButtonNormalStyle on
            // MouseLeave restores each button.
            Color leave, move;
            leave = System.Drawing.Color.FromArgb(0, 27, 88);
            move = System.Drawing.Color.FromArgb(136, 23, 96);
            //Button'ların Border'ını Başlangıçta Yok yapıyorum.
            this.btnDllLisansiniTestEt.ButtonElement.ShowBorder = false;
            this.btnTestConnection.ButtonElement.ShowBorder = false;
            this.btnAddErp.ButtonElement.ShowBorder = false;
            this.btnUpdateErp.ButtonElement.ShowBorder = false;
            this.btnCancel.ButtonElement.ShowBorder = false;
            this.btnYeniEfaturaSerisi.ButtonElement.ShowBorder = false;
            this.btnEfaturaDizaynDosyasiDegistir.ButtonElement.ShowBorder = false;
            this.btnEfaturaDizaynDosyasiIndir.ButtonElement.ShowBorder = false;
            this.btnYeniEarsivSerisi.ButtonElement.ShowBorder = false;
            this.btnEarsivDizaynDosyasiDegistir.ButtonElement.ShowBorder = false;
            this.btnEarsivDizaynDosyasiIndir.ButtonElement.ShowBorder = false;
            this.btnYeniEirsaliyeSerisi.ButtonElement.ShowBorder = false;
            this.btnEirsaliyeDizaynDosyasiDegistir.ButtonElement.ShowBorder = false;
            this.btnEirsaliyeDizaynDosyasiIndir.ButtonElement.ShowBorder = false;
            this.btnYeniEmmSerisi.ButtonElement.ShowBorder = false;
            this.btnEmmDizaynDosyasiDegistir.ButtonElement.ShowBorder = false;
            this.btnEmmDizaynDosyasiIndir.ButtonElement.ShowBorder = false;
            this.btnYeniEsmmSerisi.ButtonElement.ShowBorder = false;
            this.btnEfaturaDetayCalistir.ButtonElement.ShowBorder = false;
            this.btnEfaturaHeaderCalistir.ButtonElement.ShowBorder = false;
            this.btnEfaturaDetayCalistirTL.ButtonElement.ShowBorder = false;
            this.btnEfaturaHeaderCalistirTL.ButtonElement.ShowBorder = false;
            this.btnEarsivDetayCalistir.ButtonElement.ShowBorder = false;
            this.btnEarsivHeaderCalistir.ButtonElement.ShowBorder = false;
            this.btnEarsivDetayCalistirTL.ButtonElement.ShowBorder = false;
            this.btnEarsivHeaderCalistirTL.ButtonElement.ShowBorder = false;
            this.btnEdefterCalistir.ButtonElement.ShowBorder = false;
            this.btnEirsaliyeCalistir.ButtonElement.ShowBorder = false;
            //Kurallar
            this.btnEfaturaYeniKuralAlis.ButtonElement.ShowBorder = false;
            this.btnEfaturaKuralSilAlis.ButtonElement.ShowBorder = false;
            this.btnEfaturaYeniKuralSatis.ButtonElement.ShowBorder = false;
            this.btnEfaturaKuralSilSatis.ButtonElement.ShowBorder = false;

            this.btnEarsivYeniKuralSatis.ButtonElement.ShowBorder = false;
            this.btnEarsivKuralSilSatis.ButtonElement.ShowBorder = false;
            //Vergiler
            this.btnEfaturaYeniVergiAlis.ButtonElement.ShowBorder = false;
            this.btnEfaturaYeniVergiSatis.ButtonElement.ShowBorder = false;
            this.btnEarsivYeniVergiSatis.ButtonElement.ShowBorder = false;



            // Each lambda captures its own button, so the hover style always applies to the
            // control that raised the event.
            this.btnDllLisansiniTestEt.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnDllLisansiniTestEt, leave, move);
            this.btnTestConnection.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnTestConnection, leave, move);
            this.btnAddErp.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnAddErp, leave, move);
            this.btnUpdateErp.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnUpdateErp, leave, move);
            this.btnCancel.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnCancel, leave, move);

            this.btnYeniEfaturaSerisi.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnYeniEfaturaSerisi, leave, move);
            this.btnEfaturaDizaynDosyasiDegistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaDizaynDosyasiDegistir, leave, move);
            this.btnEfaturaDizaynDosyasiIndir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaDizaynDosyasiIndir, leave, move);
            this.btnYeniEarsivSerisi.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnYeniEarsivSerisi, leave, move);
            this.btnEarsivDizaynDosyasiDegistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivDizaynDosyasiDegistir, leave, move);
            this.btnEarsivDizaynDosyasiIndir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivDizaynDosyasiIndir, leave, move);
            this.btnYeniEirsaliyeSerisi.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnYeniEirsaliyeSerisi, leave, move);
            this.btnEirsaliyeDizaynDosyasiDegistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEirsaliyeDizaynDosyasiDegistir, leave, move);
            this.btnEirsaliyeDizaynDosyasiIndir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEirsaliyeDizaynDosyasiIndir, leave, move);
            this.btnYeniEmmSerisi.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnYeniEmmSerisi, leave, move);
            this.btnEmmDizaynDosyasiDegistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEmmDizaynDosyasiDegistir, leave, move);
            this.btnEmmDizaynDosyasiIndir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEmmDizaynDosyasiIndir, leave, move);
            this.btnYeniEsmmSerisi.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnYeniEsmmSerisi, leave, move);
            //Kurallar
            this.btnEfaturaYeniKuralAlis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaYeniKuralAlis, leave, move);
            this.btnEfaturaKuralSilAlis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaKuralSilAlis, leave, move);
            this.btnEfaturaYeniKuralSatis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaYeniKuralSatis, leave, move);
            this.btnEfaturaKuralSilSatis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaKuralSilSatis, leave, move);

            this.btnEarsivYeniKuralSatis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivYeniKuralSatis, leave, move);
            this.btnEarsivKuralSilSatis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivKuralSilSatis, leave, move);
            //Vergiler
            this.btnEfaturaYeniVergiAlis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaYeniVergiAlis, leave, move);
            this.btnEfaturaYeniVergiSatis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaYeniVergiSatis, leave, move);
            this.btnEarsivYeniVergiSatis.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivYeniVergiSatis, leave, move);



            this.btnTestConnection.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnTestConnection);
            this.btnAddErp.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnAddErp);
            this.btnUpdateErp.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnUpdateErp);
            this.btnCancel.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnCancel);
            this.btnDllLisansiniTestEt.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnDllLisansiniTestEt);
            this.btnYeniEfaturaSerisi.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnYeniEfaturaSerisi);
            this.btnEfaturaDizaynDosyasiDegistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaDizaynDosyasiDegistir);
            this.btnEfaturaDizaynDosyasiIndir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaDizaynDosyasiIndir);
            this.btnYeniEarsivSerisi.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnYeniEarsivSerisi);
            this.btnEarsivDizaynDosyasiDegistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivDizaynDosyasiDegistir);
            this.btnEarsivDizaynDosyasiIndir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivDizaynDosyasiIndir);
            this.btnYeniEirsaliyeSerisi.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnYeniEirsaliyeSerisi);
            this.btnEirsaliyeDizaynDosyasiDegistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEirsaliyeDizaynDosyasiDegistir);
            this.btnEirsaliyeDizaynDosyasiIndir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEirsaliyeDizaynDosyasiIndir);
            this.btnYeniEmmSerisi.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnYeniEmmSerisi);
            this.btnEmmDizaynDosyasiDegistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEmmDizaynDosyasiDegistir);
            this.btnEmmDizaynDosyasiIndir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEmmDizaynDosyasiIndir);
            this.btnYeniEsmmSerisi.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnYeniEsmmSerisi);
            //Kurallar
            this.btnEfaturaYeniKuralAlis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaYeniKuralAlis);
            this.btnEfaturaKuralSilAlis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaKuralSilAlis);
            this.btnEfaturaYeniKuralSatis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaYeniKuralSatis);
            this.btnEfaturaKuralSilSatis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaKuralSilSatis);
            this.btnEarsivYeniKuralSatis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivYeniKuralSatis);
            this.btnEarsivKuralSilSatis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivKuralSilSatis);
            //Vergiler
            this.btnEfaturaYeniVergiAlis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaYeniVergiAlis);
            this.btnEfaturaYeniVergiSatis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaYeniVergiSatis);
            this.btnEarsivYeniVergiSatis.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivYeniVergiSatis);

            this.btnEfaturaDetayCalistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaDetayCalistir, leave, move);
            this.btnEfaturaHeaderCalistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaHeaderCalistir, leave, move);
            this.btnEfaturaDetayCalistirTL.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaDetayCalistirTL, leave, move);
            this.btnEfaturaHeaderCalistirTL.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEfaturaHeaderCalistirTL, leave, move);

            this.btnEarsivDetayCalistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivDetayCalistir, leave, move);
            this.btnEarsivHeaderCalistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivHeaderCalistir, leave, move);
            this.btnEarsivDetayCalistirTL.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivDetayCalistirTL, leave, move);
            this.btnEarsivHeaderCalistirTL.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEarsivHeaderCalistirTL, leave, move);

            this.btnEdefterCalistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEdefterCalistir, leave, move);
            this.btnEirsaliyeCalistir.MouseMove += (e, o) => ToggleSwitchClass.ButtonStyle(btnEirsaliyeCalistir, leave, move);

            this.btnEfaturaDetayCalistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaDetayCalistir);
            this.btnEfaturaHeaderCalistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaHeaderCalistir);
            this.btnEfaturaDetayCalistirTL.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaDetayCalistirTL);
            this.btnEfaturaHeaderCalistirTL.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEfaturaHeaderCalistirTL);

            this.btnEarsivDetayCalistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivDetayCalistir);
            this.btnEarsivHeaderCalistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivHeaderCalistir);
            this.btnEarsivDetayCalistirTL.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivDetayCalistirTL);
            this.btnEarsivHeaderCalistirTL.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEarsivHeaderCalistirTL);

            this.btnEdefterCalistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEdefterCalistir);
            this.btnEirsaliyeCalistir.MouseLeave += (e, o) => ToggleSwitchClass.ButtonNormalStyle(btnEirsaliyeCalistir);

            //Efaturalar Efatura

            this.tsEfaturaErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi.CheckedChanged += delegate
            {
                // The TL-conversion handlers get the connection controls and write their result
                // back through ref into efaturaTLBasina and earsivTLBasina. What they enable or
                // require is decided inside ToggleSwitchClass.
                ToggleSwitchClass.EfaturaTLBasina(tsEfaturaErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi, rbWindowsAuth, rbSqlServerAuth, txtUserName, txtPassword, txtDatabaseAddress, drpBaglantiTipleri, cbPricesIncludesTax, chkEncryptDb, lblTlBasinaEfaturaAyarlarininSecilmesiGerekiyor, ref efaturaTLBasina);
            };

            this.tsEarsivErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EarsivTLBasina(tsEarsivErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi, rbWindowsAuth, rbSqlServerAuth, txtUserName, txtPassword, txtDatabaseAddress, drpBaglantiTipleri, cbPricesIncludesTax, chkEncryptDb, lblTlbasinaEarsivAyarlarininSecilmesiGerekiyor, ref earsivTLBasina);
            };

            this.tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.CheckedChanged += delegate
            {
                // Each numbering pair passes both switches so the handler can set the partner
                // switch when one changes. The partner's own CheckedChanged may then run in turn.
                ToggleSwitchClass.EfaturaFaturaNumarasinaGoreSiralansin(tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin, tsEfaturaFaturaNumaralariniKonnektorAyarlasin);
            };

            this.tsEfaturaFaturaNumaralariniKonnektorAyarlasin.CheckedChanged += delegate
            {
                ToggleSwitchClass.EfaturaKonnektordeFaturaNumarasiniAyarla(tsEfaturaFaturaNumaralariniKonnektorAyarlasin, tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin);
            };


            this.tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.CheckedChanged += delegate
            {
                ToggleSwitchClass.EarsivFaturaNumarasinaGoreSiralansin(tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin, tsEarsivFaturaNumaralariniKonnektorAyarlasin);
            };

            this.tsEarsivFaturaNumaralariniKonnektorAyarlasin.CheckedChanged += delegate
            {
                ToggleSwitchClass.EArsivKonnektordeFaturaNumarasiniAyarla(tsEarsivFaturaNumaralariniKonnektorAyarlasin, tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin);
            };

            this.tsEirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin.CheckedChanged += delegate
            {
                ToggleSwitchClass.IrsaliyeIrsaliyeNumarasiniAyarla(tsEirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin);
            };

            this.tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.CheckedChanged += delegate
            {
                ToggleSwitchClass.EmmFaturaNumarasinaGoreSiralansin(tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin, tsEmmFaturaNumaralariniKonnektorAyarlasin);
            };

            this.tsEmmFaturaNumaralariniKonnektorAyarlasin.CheckedChanged += delegate
            {
                ToggleSwitchClass.EmmKonnektordeFaturaNumarasiniAyarla(tsEmmFaturaNumaralariniKonnektorAyarlasin, tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin);
            };

            this.tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.CheckedChanged += delegate
            {
                ToggleSwitchClass.EsmmFaturaNumarasinaGoreSiralansin(tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin, tsEsmmFaturaNumaralariniKonnektorAyarlasin);
            };

            this.tsEsmmFaturaNumaralariniKonnektorAyarlasin.CheckedChanged += delegate
            {
                ToggleSwitchClass.EsmmKonnektordeFaturaNumarasiniAyarla(tsEsmmFaturaNumaralariniKonnektorAyarlasin, tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin);
            };

            tsEfaturaFaturalariOtomatikGondermeAktifMi.CheckedChanged += delegate
            {
                // Turning automatic sending on or off also drives the e-mail notification switch,
                // the timing label and the mode list passed in here.
                ToggleSwitchClass.EfaturaFaturalariOtomatikGondermekAktifMi(tsEfaturaFaturalariOtomatikGondermeAktifMi, tsEfaturaEmailBilgilendirmeAktifMi, lblEfaturaGondermeZaamani, drpEfaturaOtomatikGondermeSekilleri);
            };

            tsEfaturaEmailBilgilendirmeAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EFaturaEmailBilgilendirmeAktifMi(tsEfaturaEmailBilgilendirmeAktifMi, rbEfaturaHerGondermeyeMailAt, rbEfaturaSadeceHataliOlanlaraMailAt);
            };

            tsEarsivFaturalariOtomatikGondermeAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EarsivFaturalariOtomatikGondermekAktifMi(tsEarsivFaturalariOtomatikGondermeAktifMi, tsEarsivEmailBilgilendirmeAktifMi, lblEarsivBelgeGondermeZamani, drpEarsivOtomatikGondermeSekilleri);
            };

            tsEarsivEmailBilgilendirmeAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EarsivEmailBilgilendirmeAktifMi(tsEarsivEmailBilgilendirmeAktifMi, rbEarsivHerGondermeyeMailAt, rbEarsivSadeceHataliOlanlaraMailAt);
            };
            tsEmmFaturalariOtomatikGondermeAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EmmFaturalariOtomatikGondermekAktifMi(tsEmmFaturalariOtomatikGondermeAktifMi, tsEmmEmailBilgilendirmeAktifMi, lblMaliyetBedeliGondermeZamani, drpEmmOtomatikGondermeSekilleri);
            };

            tsEmmEmailBilgilendirmeAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EmmEmailBilgilendirmeAktifMi(tsEmmEmailBilgilendirmeAktifMi, rbEmmHerGondermeyeMailAt, rbEmmSadeceHataliOlanlaraMailAt);
            };
            tsEsmmFaturalariOtomatikGondermeAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EsmmFaturalariOtomatikGondermekAktifMi(tsEsmmFaturalariOtomatikGondermeAktifMi, tsEsmmEmailBilgilendirmeAktifMi, lblSmmmBelgeGondermeZamani, drpEsmmOtomatikGondermeSekilleri);
            };

            tsEsmmEmailBilgilendirmeAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EsmmEmailBilgilendirmeAktifMi(tsEsmmEmailBilgilendirmeAktifMi, rbEsmmHerGondermeyeMailAt, rbEsmmSadeceHataliOlanlaraMailAt);
            };

            // This block rests on another product's forms, tables and REST library, which this program does not have; it stays out of the build (see README).
#if DIS_URUN_KUTUPHANELERI
            //Efaturalar - Kurallar
            this.btnEfaturaYeniKuralAlis.Click += delegate
            {
                // The bool picks sale (true) or purchase (false) for both the form and the record.
                // The ERP type comes from drpErpTipleri and goes through Convert.ToInt32, so a
                // non-numeric selected value throws.
                frmEFaturaBelgeKurali frmEFaturaBelgeKurali = new frmEFaturaBelgeKurali(false);
                frmEFaturaBelgeKurali.Kayit(Convert.ToInt32(drpErpTipleri.SelectedValue), false);
            };
            this.btnEfaturaYeniKuralSatis.Click += delegate
            {
                frmEFaturaBelgeKurali frmEFaturaBelgeKurali = new frmEFaturaBelgeKurali(true);
                frmEFaturaBelgeKurali.Kayit(Convert.ToInt32(drpErpTipleri.SelectedValue), true);
            };
            this.btnEarsivYeniKuralSatis.Click += delegate
            {
                frmEArsivBelgeKurali frmEArsivBelgeKurali = new frmEArsivBelgeKurali();
                frmEArsivBelgeKurali.Kayit(Convert.ToInt32(drpErpTipleri.SelectedValue));
            };
            //Efaturalar - Vergi

            this.btnEfaturaYeniVergiAlis.Click += delegate
            {
                frmUrunErpVergi frmUrunErpVergi = new frmUrunErpVergi(false);
                frmUrunErpVergi.Kayit(Convert.ToInt32(drpErpTipleri.SelectedValue), false);
            };
            this.btnEfaturaYeniVergiSatis.Click += delegate
            {
                frmUrunErpVergi frmUrunErpVergi = new frmUrunErpVergi(true);
                frmUrunErpVergi.Kayit(Convert.ToInt32(drpErpTipleri.SelectedValue), true);
            };
            this.btnEarsivYeniVergiSatis.Click += delegate
            {
                frmEArsivUrunErpVergi frmEArsivUrunErpVergi = new frmEArsivUrunErpVergi();
                frmEArsivUrunErpVergi.Kayit(Convert.ToInt32(drpErpTipleri.SelectedValue));
            };
#endif

            this.btnEfaturaKuralSilAlis.Click += delegate
            {
                // The message refers to adding, but this handler deletes. Either way, rules
                // require a saved connection first.
                if (baglanti == null)
                {
                    CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Önce ürün erp bağlantısı kaydı yapılmalı, ardından kural(lar) eklenebilir!", selveLin.Classes.InfoType.Warning, this.Text);
                    return;
                }
                var kurallar = lanraVoEnt.eF_BelgeKurali.ToList();
                // All rules are loaded and then filtered in memory. BelgeTipi 0 selects e-Fatura
                // rules and 1 selects e-Arşiv rules; Satis false means purchase and true means
                // sale.
                kurallar = kurallar.Where(x => x.BelgeTipi == 0 && x.Satis == false).ToList();
                frmGenelDonder frmGenelDonder = new frmGenelDonder(kurallar, "Silinecek kuralı seçiniz!");
                frmGenelDonder.OnEvent += (bTip, secilen) =>
                {
                    // A rule whose eF_Bankalar reference is set is treated as in use and cannot be
                    // deleted. The other delete handlers below make the same check.
                    if (((eF_BelgeKurali)secilen).eF_Bankalar != null)
                    {
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Kullanımda olan kural silinemez!", selveLin.Classes.InfoType.Error, Text);
                        return;
                    }
                    lanraVoEnt.eF_BelgeKurali.Attach(((eF_BelgeKurali)secilen));
                    lanraVoEnt.eF_BelgeKurali.Remove(((eF_BelgeKurali)secilen));
                    if (lanraVoEnt.SaveChanges() > 0)
                        Log.WriteDbSuccessResult(this.Name, "Ürün erp bağlantılarından efatura/earşiv/edefter: " + ((eF_BelgeKurali)secilen).KuralAdi + " isimli belge kuralı lanraVoEnt üzerinden silindi!");
                    else
                    {
                        Log.WriteDbErrorResult(this.Text, "efatura/earşiv/edefter belge kuralı silinemedi!");
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme işlemi başarısız o!", selveLin.Classes.InfoType.Error, this.Text);
                        return;
                    }
                    // OnEvent is raised and the form closes only after the save succeeds; on
                    // failure the form stays open.
                    this.OnEvent(EventArgType.Success, secilen);
                    CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme işlemi başarılı!", selveLin.Classes.InfoType.Success, this.Text);
                    Close();
                };
                frmGenelDonder.Donder();
            };
            this.btnEfaturaKuralSilSatis.Click += delegate
            {
                if (baglanti == null)
                {
                    CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Önce ürün erp bağlantısı kaydı yapılmalı, ardından kural(lar) eklenebilir!", selveLin.Classes.InfoType.Warning, this.Text);
                    return;
                }
                var kurallar = lanraVoEnt.eF_BelgeKurali.ToList();
                kurallar = kurallar.Where(x => x.BelgeTipi == 0 && x.Satis == true).ToList();
                frmGenelDonder frmGenelDonder = new frmGenelDonder(kurallar, "Silinecek kuralı seçiniz!");
                frmGenelDonder.OnEvent += (bTip, secilen) =>
                {
                    if (((eF_BelgeKurali)secilen).eF_Bankalar != null)
                    {
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Kullanımda olan kural silinemez!", selveLin.Classes.InfoType.Error, Text);
                        return;
                    }
                    lanraVoEnt.eF_BelgeKurali.Attach(((eF_BelgeKurali)secilen));
                    lanraVoEnt.eF_BelgeKurali.Remove(((eF_BelgeKurali)secilen));
                    if (lanraVoEnt.SaveChanges() > 0)
                        Log.WriteDbSuccessResult(this.Name, "Ürün erp bağlantılarından efatura/earşiv/edefter: " + ((eF_BelgeKurali)secilen).KuralAdi + " isimli belge kuralı lanraVoEnt üzerinden silindi!");
                    else
                    {
                        Log.WriteDbErrorResult(this.Text, "efatura/earşiv/edefter belge kuralı silinemedi!");
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme işlemi başarısız o!", selveLin.Classes.InfoType.Error, this.Text);
                        return;
                    }
                    this.OnEvent(EventArgType.Success, secilen);
                    CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme işlemi başarılı!", selveLin.Classes.InfoType.Success, this.Text);
                    Close();
                };
                frmGenelDonder.Donder();
            };
            this.btnEarsivKuralSilSatis.Click += delegate
            {
                if (baglanti == null)
                {
                    CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Önce ürün erp bağlantısı kaydı yapılmalı, ardından kural(lar) eklenebilir!", selveLin.Classes.InfoType.Warning, this.Text);
                    return;
                }
                var kurallar = lanraVoEnt.eF_BelgeKurali.ToList();
                kurallar = kurallar.Where(x => x.BelgeTipi == 1 && x.Satis == true).ToList();
                frmGenelDonder frmGenelDonder = new frmGenelDonder(kurallar, "Silinecek kuralı seçiniz!");
                frmGenelDonder.OnEvent += (bTip, secilen) =>
                {
                    if (((eF_BelgeKurali)secilen).eF_Bankalar != null)
                    {
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Kullanımda olan kural silinemez!", selveLin.Classes.InfoType.Error, Text);
                        return;
                    }
                    lanraVoEnt.eF_BelgeKurali.Attach(((eF_BelgeKurali)secilen));
                    lanraVoEnt.eF_BelgeKurali.Remove(((eF_BelgeKurali)secilen));
                    if (lanraVoEnt.SaveChanges() > 0)
                        Log.WriteDbSuccessResult(this.Name, "Ürün erp bağlantılarından efatura/earşiv/edefter: " + ((eF_BelgeKurali)secilen).KuralAdi + " isimli belge kuralı lanraVoEnt üzerinden silindi!");
                    else
                    {
                        Log.WriteDbErrorResult(this.Text, "efatura/earşiv/edefter belge kuralı silinemedi!");
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme işlemi başarısız o!", selveLin.Classes.InfoType.Error, this.Text);
                        return;
                    }
                    this.OnEvent(EventArgType.Success, secilen);
                    CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme işlemi başarılı!", selveLin.Classes.InfoType.Success, this.Text);
                    Close();
                };
                frmGenelDonder.Donder();
            };
            //DLL LİSANSI TEST ET!
            this.btnDllLisansiniTestEt.Click += delegate
            {
                // The license check runs on a thread-pool thread through a one-shot timer: a due
                // time of 0 fires it at once and a period of -1 stops it from repeating. The timer
                // object is held only in this local variable.
                System.Threading.Timer t = new System.Threading.Timer(delegate (object o)
                {
                    // txtDllLisansKey.Text is read from the timer thread, not from the UI thread
                    // that owns the control.
                    ZalleRia.Lisans.Load(txtDllLisansKey.Text);
                    if (ZalleRia.Lisans.Lisansizmi)
                    {
                        Log.WriteDbErrorResult(this.Text, this.GlobalResMan.lanraVoResMan.GetString("DLLKeyTest"));
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, this.GlobalResMan.lanraVoResMan.GetString("DLLKeyTest"), selveLin.Classes.InfoType.Error, this.Text);
                        return;
                    }
                    CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, this.GlobalResMan.lanraVoResMan.GetString("DLLKeyTestSuccessfull"), selveLin.Classes.InfoType.Success, this.Text);
                    Log.WriteDbSuccessResult(this.Name, this.GlobalResMan.lanraVoResMan.GetString("DLLKeyTestSuccessfull"));
                }, null, 0, -1);
            };
            this.rbWindowsAuth.ToggleStateChanged += delegate (object sender, StateChangedEventArgs args)
                {
                    if (this.rbWindowsAuth.IsChecked)
                    {
                        this.lblUserName.Visible = (this.lblPassword.Visible = false);
                        this.txtUserName.Visible = (this.txtPassword.Visible = false);
                    }
                };
            this.rbSqlServerAuth.ToggleStateChanged += delegate (object sender, StateChangedEventArgs args)
            {
                if (this.rbSqlServerAuth.IsChecked)
                {
                    this.lblUserName.Visible = (this.lblPassword.Visible = true);
                    this.txtUserName.Visible = (this.txtPassword.Visible = true);
                }
            };
            this.drpBaglantiTipleri.SelectedIndexChanged += delegate (object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs args)
            {
                lblTlBasinaEfaturaAyarlarininSecilmesiGerekiyor.Visible = false;
                lblTlbasinaEarsivAyarlarininSecilmesiGerekiyor.Visible = false;
                UrunErpBaglantiTipi urunErpBaglantiTipi;
                // When the selected value does not parse as a connection type, nothing changes:
                // the TL warning labels are hidden above, but the panel layout stays as it was.
                if (EnumHelper.TryParse<UrunErpBaglantiTipi>(this.drpBaglantiTipleri.SelectedValue.ToString(), out urunErpBaglantiTipi))
                {
                    switch (urunErpBaglantiTipi)
                    {
                        case UrunErpBaglantiTipi.Rest:
                            this.RadCollapsiblePanel1.Size = new Size(this.RadCollapsiblePanel1.Size.Width, 500);
                            rcpVersion.Visible = true;
                            this.RadCollapsiblePanel1.Enabled = true;
                            this.RadCollapsiblePanel1.Visible = true;
                            rcpVersion.Visible = true;
                            this.RadCollapsiblePanel1.ExpandAnimationEnabled = true;
                            this.RadCollapsiblePanel1.Expand(250);
                            this.RadCollapsiblePanel1.TabIndex = 74;
                            this.RadCollapsiblePanel1.Text = "Erp";
                            lblErpTipi.Visible = true;
                            drpErpTipleri.Visible = true;
                            btnAddErp.Visible = true;
                            btnUpdateErp.Visible = true;
                            btnTestConnection.Visible = true;
                            btnRefreshErpTipi.Visible = true;
                            btnRefreshErpTipi.Refresh();
                            if (!drpErpTipleri.Enabled)
                            {
                                drpErpTipleri.Enabled = true;
                                btnAddErp.Visible = true;
                            }
                            // The chained assignment sets every control in the chain to the
                            // innermost value, here true. Controls left out of a chain keep their
                            // previous visibility, so the lists differ between branches on
                            // purpose, for example in whether lblCekFaturaTipleriDegeri and
                            // lblCekKeyAdiDegeri are included.
                            this.txtUserName.Visible = (this.lblUserName.Visible = (this.lblPassword.Visible = (this.txtPassword.Visible = (this.txtDatabaseAddress.Visible = (this.lblDbBaskaPortlarda.Visible = (this.lblDatabaseAddress.Visible = (this.rbWindowsAuth.Visible = (this.lblWindowsAuth.Visible = (this.lblSqlServerAuth.Visible = (this.rbSqlServerAuth.Visible = (this.lblCekFaturaTipleriDegeri.Visible = (this.lblCekKeyAdiDegeri.Visible = (this.lblCekKeyAdi.Visible = (this.lblCekFaturaTipi.Visible = (this.lblFaturalarinHangiTipteCekilecegi.Visible = (this.lblAktariminHangiKeyildenYapilacagi.Visible = (this.ckbFaturalarinHangiTipteCekilecegi.Visible = (this.ckbAktariminHangiKeyildenYapilacagi.Visible = (this.rcpIpBilgilendirmesi.Visible = (this.rcpResultinCalismaSekli.Visible = (this.rcpKodlamalar.Visible = true)))))))))))))))))))));
                            this.btnTestConnection.Visible = true;
                            break;
                        case UrunErpBaglantiTipi.WebService:
                            this.RadCollapsiblePanel1.Size = new Size(this.RadCollapsiblePanel1.Size.Width, 450);
                            this.RadCollapsiblePanel1.Enabled = true;
                            this.RadCollapsiblePanel1.Visible = true;
                            this.RadCollapsiblePanel1.ExpandAnimationEnabled = true;
                            this.RadCollapsiblePanel1.Expand(250);
                            this.RadCollapsiblePanel1.TabIndex = 74;
                            this.RadCollapsiblePanel1.Text = "Webservis";
                            rcpVersion.Visible = false;
                            this.txtUserName.Visible = (this.lblUserName.Visible = (this.lblPassword.Visible = (this.txtPassword.Visible = (this.txtDatabaseAddress.Visible = (this.lblDbBaskaPortlarda.Visible = (this.lblDatabaseAddress.Visible = (this.rbWindowsAuth.Visible = (this.lblWindowsAuth.Visible = (this.lblSqlServerAuth.Visible = (this.rbSqlServerAuth.Visible = (this.lblCekKeyAdi.Visible = (this.lblCekFaturaTipi.Visible = (this.lblFaturalarinHangiTipteCekilecegi.Visible = (this.lblAktariminHangiKeyildenYapilacagi.Visible = (this.ckbFaturalarinHangiTipteCekilecegi.Visible = (this.ckbAktariminHangiKeyildenYapilacagi.Visible = (this.rcpIpBilgilendirmesi.Visible = (this.rcpResultinCalismaSekli.Visible = (this.rcpKodlamalar.Visible = false)))))))))))))))))));
                            lblErpTipi.Visible = false;
                            drpErpTipleri.Visible = false;
                            btnAddErp.Visible = false;
                            btnUpdateErp.Visible = false;
                            btnTestConnection.Visible = false;
                            btnRefreshErpTipi.Visible = false;
                            // The WebService layout hides the database and ERP controls but shows
                            // the two value labels that the chain above left out.
                            this.lblCekFaturaTipleriDegeri.Visible = (this.lblCekKeyAdiDegeri.Visible = true);
                            break;
                        case UrunErpBaglantiTipi.Default:
                            this.RadCollapsiblePanel1.Size = new Size(this.RadCollapsiblePanel1.Size.Width, 450);
                            rcpVersion.Visible = false;
                            this.RadCollapsiblePanel1.Visible = false;
                            this.txtUserName.Visible = (this.lblUserName.Visible = (this.lblPassword.Visible = (this.txtPassword.Visible = (this.txtDatabaseAddress.Visible = (this.lblDbBaskaPortlarda.Visible = (this.lblDatabaseAddress.Visible = (this.rbWindowsAuth.Visible = (this.lblWindowsAuth.Visible = (this.lblSqlServerAuth.Visible = (this.rbSqlServerAuth.Visible = (this.lblCekFaturaTipleriDegeri.Visible = (this.lblCekKeyAdiDegeri.Visible = (this.lblCekKeyAdi.Visible = (this.lblCekFaturaTipi.Visible = (this.lblFaturalarinHangiTipteCekilecegi.Visible = (this.lblAktariminHangiKeyildenYapilacagi.Visible = (this.ckbFaturalarinHangiTipteCekilecegi.Visible = (this.ckbAktariminHangiKeyildenYapilacagi.Visible = (this.rcpIpBilgilendirmesi.Visible = (this.rcpResultinCalismaSekli.Visible = (this.rcpKodlamalar.Visible = false)))))))))))))))))))));
                            lblErpTipi.Visible = false;
                            drpErpTipleri.Visible = false;
                            btnAddErp.Visible = false;
                            btnUpdateErp.Visible = false;
                            btnTestConnection.Visible = false;
                            btnRefreshErpTipi.Visible = false;
                            break;
                        // Any connection type not named above gets the ERP layout with its
                        // database fields visible, but with the two value labels hidden.
                        default:
                            this.RadCollapsiblePanel1.Size = new Size(this.RadCollapsiblePanel1.Size.Width, 500);
                            this.RadCollapsiblePanel1.Enabled = true;
                            this.RadCollapsiblePanel1.Visible = true;
                            rcpVersion.Visible = true;
                            this.RadCollapsiblePanel1.ExpandAnimationEnabled = true;
                            this.RadCollapsiblePanel1.Expand(250);
                            this.RadCollapsiblePanel1.TabIndex = 74;
                            this.RadCollapsiblePanel1.Text = "Erp";
                            lblErpTipi.Visible = true;
                            drpErpTipleri.Visible = true;
                            btnAddErp.Visible = true;
                            btnUpdateErp.Visible = true;
                            btnTestConnection.Visible = true;
                            btnRefreshErpTipi.Visible = true;
                            btnRefreshErpTipi.Refresh();
                            if (!drpErpTipleri.Enabled)
                            {
                                drpErpTipleri.Enabled = true;
                                btnAddErp.Visible = true;
                            }
                            lblCekFaturaTipleriDegeri.Visible = false;
                            lblCekKeyAdiDegeri.Visible = false;
                            this.txtUserName.Visible = (this.lblUserName.Visible = (this.lblPassword.Visible = (this.txtPassword.Visible = (this.txtDatabaseAddress.Visible = (this.lblDbBaskaPortlarda.Visible = (this.lblDatabaseAddress.Visible = (this.rbWindowsAuth.Visible = (this.lblWindowsAuth.Visible = (this.lblSqlServerAuth.Visible = (this.rbSqlServerAuth.Visible = (this.lblCekKeyAdi.Visible = (this.lblCekFaturaTipi.Visible = (this.lblFaturalarinHangiTipteCekilecegi.Visible = (this.lblAktariminHangiKeyildenYapilacagi.Visible = (this.ckbFaturalarinHangiTipteCekilecegi.Visible = (this.ckbAktariminHangiKeyildenYapilacagi.Visible = (this.rcpIpBilgilendirmesi.Visible = (this.rcpResultinCalismaSekli.Visible = (this.rcpKodlamalar.Visible = true)))))))))))))))))));
                            this.btnTestConnection.Visible = true;
                            break;
                    }
                }
            };

            this.tsEfaturaMuhasebeFisAktarimiAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EfaturaMuhasebeFisAktarimiAktifMi(tsEfaturaMuhasebeFisAktarimiAktifMi,
                    rpnlEfaturaMuhasebeFisVarsayilanKayitDegerleri);
            };

            this.tsEarsivMuhasebeFisAktarimiAktifMi.CheckedChanged += delegate
            {
                ToggleSwitchClass.EarsivMuhasebeFisAktarimiAktifMi(tsEarsivMuhasebeFisAktarimiAktifMi,
                    rpnlEarsivMuhasebeFisVarsayilanKayitDegerleri);
            };

            drpEfaturaOtomatikGondermeSekilleri.SelectedIndexChanged += delegate (object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs args)
            {
                // The selected item's Value is cast straight to the enum. The "Seçiniz..." row
                // holds -1, which matches no named value and falls to the else branch, hiding both
                // the interval list and the service panel.
                if ((OtomatikGondermeSekilleri)((((RadDropDownList)sender)).SelectedItem).Value ==
                    OtomatikGondermeSekilleri.Zamanlanmis)
                {
                    drpEfaturaZamanlanmisAraliklar.Visible = true;
                    drpEfaturaZamanlanmisAraliklar.Enabled = true;
                    // Choosing the scheduled mode always resets the interval list to its first
                    // entry, so a previously chosen interval is not kept when the mode is
                    // re-selected.
                    drpEfaturaZamanlanmisAraliklar.SelectedIndex = 0;
                    pnlEfaturaIssAyarlari.Visible = false;
                }
                else if ((OtomatikGondermeSekilleri)((((RadDropDownList)sender)).SelectedItem).Value ==
                    OtomatikGondermeSekilleri.IntegrationServices)
                {
                    pnlEfaturaIssAyarlari.Visible = true;
                    drpEfaturaZamanlanmisAraliklar.Visible = false;
                }
                else
                {
                    drpEfaturaZamanlanmisAraliklar.Visible = false;
                    pnlEfaturaIssAyarlari.Visible = false;
                }
            };

            drpEarsivOtomatikGondermeSekilleri.SelectedIndexChanged += delegate (object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs args)
            {
                if ((OtomatikGondermeSekilleri)((((RadDropDownList)sender)).SelectedItem).Value ==
                    OtomatikGondermeSekilleri.Zamanlanmis)
                {
                    drpEarsivZamanlanmisAraliklar.Visible = true;
                    drpEarsivZamanlanmisAraliklar.Enabled = true;
                    drpEarsivZamanlanmisAraliklar.SelectedIndex = 0;
                    pnlEarsivIssAyarlari.Visible = false;
                }
                else if ((OtomatikGondermeSekilleri)((((RadDropDownList)sender)).SelectedItem).Value ==
                    OtomatikGondermeSekilleri.IntegrationServices)
                {
                    pnlEarsivIssAyarlari.Visible = true;
                    drpEarsivZamanlanmisAraliklar.Visible = false;
                }
                else
                {
                    drpEarsivZamanlanmisAraliklar.Visible = false;
                    pnlEarsivIssAyarlari.Visible = false;
                }
            };
            drpEmmOtomatikGondermeSekilleri.SelectedIndexChanged += delegate (object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs args)
            {
                if ((OtomatikGondermeSekilleri)((((RadDropDownList)sender)).SelectedItem).Value ==
                    OtomatikGondermeSekilleri.Zamanlanmis)
                {
                    drpEmmZamanlanmisAraliklar.Visible = true;
                    drpEmmZamanlanmisAraliklar.Enabled = true;
                    drpEmmZamanlanmisAraliklar.SelectedIndex = 0;
                    pnlEmmIssAyarlari.Visible = false;
                }
                else if ((OtomatikGondermeSekilleri)((((RadDropDownList)sender)).SelectedItem).Value ==
                    OtomatikGondermeSekilleri.IntegrationServices)
                {
                    pnlEmmIssAyarlari.Visible = true;
                    drpEmmZamanlanmisAraliklar.Visible = false;
                }
                else
                {
                    drpEmmZamanlanmisAraliklar.Visible = false;
                    pnlEmmIssAyarlari.Visible = false;
                }
            };

            drpEsmmOtomatikGondermeSekilleri.SelectedIndexChanged += delegate (object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs args)
            {
                if ((OtomatikGondermeSekilleri)((((RadDropDownList)sender)).SelectedItem).Value ==
                    OtomatikGondermeSekilleri.Zamanlanmis)
                {
                    drpEsmmZamanlanmisAraliklar.Visible = true;
                    drpEsmmZamanlanmisAraliklar.Enabled = true;
                    drpEsmmZamanlanmisAraliklar.SelectedIndex = 0;
                    pnlEsmmIssAyarlari.Visible = false;
                }
                else if ((OtomatikGondermeSekilleri)((((RadDropDownList)sender)).SelectedItem).Value ==
                    OtomatikGondermeSekilleri.IntegrationServices)
                {
                    pnlEsmmIssAyarlari.Visible = true;
                    drpEsmmZamanlanmisAraliklar.Visible = false;
                }
                else
                {
                    drpEsmmZamanlanmisAraliklar.Visible = false;
                    pnlEsmmIssAyarlari.Visible = false;
                }
            };

            gvEfaturaVergilerAlis.ViewCellFormatting += delegate (object sender, CellFormattingEventArgs args)
            {
                if (args.Column.Name == "BakiyeAyrimHesabi")
                {
                    // Only cells of the BakiyeAyrimHesabi column drive this. Odd-indexed rows set
                    // a Gainsboro fill, and even ones reset the local values so the theme colour
                    // comes back. The settings go on the table's shared row element, not on the
                    // row of the cell being formatted.
                    if (args.CellElement.RowInfo.Index % 2 != 0)
                    {
                        this.gvEfaturaVergilerAlis.TableElement.RowElement.BackColor = Color.Gainsboro;
                        this.gvEfaturaVergilerAlis.TableElement.RowElement.DrawFill = true;
                        this.gvEfaturaVergilerAlis.TableElement.RowElement.NumberOfColors = 1;
                        return;
                    }
                    this.gvEfaturaVergilerAlis.TableElement.RowElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                    this.gvEfaturaVergilerAlis.TableElement.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                    this.gvEfaturaVergilerAlis.TableElement.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                }
            };

            gvEfaturaVergilerSatis.ViewCellFormatting += delegate (object sender, CellFormattingEventArgs args)
            {
                if (args.Column.Name == "BakiyeAyrimHesabi")
                {
                    if (args.CellElement.RowInfo.Index % 2 != 0)
                    {
                        this.gvEfaturaVergilerSatis.TableElement.RowElement.BackColor = Color.Gainsboro;
                        this.gvEfaturaVergilerSatis.TableElement.RowElement.DrawFill = true;
                        this.gvEfaturaVergilerSatis.TableElement.RowElement.NumberOfColors = 1;
                        return;
                    }
                    this.gvEfaturaVergilerSatis.TableElement.RowElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                    this.gvEfaturaVergilerSatis.TableElement.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                    this.gvEfaturaVergilerSatis.TableElement.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                }
            };

            gvEarsivVergilerSatis.ViewCellFormatting += delegate (object sender, CellFormattingEventArgs args)
            {
                if (args.Column.Name == "BakiyeAyrimHesabi")
                {
                    if (args.CellElement.RowInfo.Index % 2 != 0)
                    {
                        this.gvEarsivVergilerSatis.TableElement.RowElement.BackColor = Color.Gainsboro;
                        this.gvEarsivVergilerSatis.TableElement.RowElement.DrawFill = true;
                        this.gvEarsivVergilerSatis.TableElement.RowElement.NumberOfColors = 1;
                        return;
                    }
                    this.gvEarsivVergilerSatis.TableElement.RowElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                    this.gvEarsivVergilerSatis.TableElement.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                    this.gvEarsivVergilerSatis.TableElement.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                }
            };

            // This block rests on another product's forms, tables and REST library, which this program does not have; it stays out of the build (see README).
#if DIS_URUN_KUTUPHANELERI
            gvEfaturaVergilerAlis.CommandCellClick += delegate (object sender, GridViewCellEventArgs args)
            {
                // The row counts as a delete command when its first cell's text contains "sil" in
                // any letter case. The record removed is SelectedRows[0]; it is not taken from the
                // clicked row, and an empty selection throws before the null check.
                if (((GridViewRowInfo)sender).Cells[0].FormattedValue.ToString().ToLower().Contains("sil"))
                {
                    UrunErpVergi urunErpVergi = (UrunErpVergi)gvEfaturaVergilerAlis.SelectedRows[0].DataBoundItem;
                    if (urunErpVergi == null)
                    {
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme hatası!", InfoType.Error, this.Text);
                        return;
                    }
                    // Attach is needed because the bound item may come from a different query than
                    // this context's tracking. Attaching an entity that is already tracked throws.
                    lanraVoEnt.UrunErpVergi.Attach(urunErpVergi);
                    lanraVoEnt.UrunErpVergi.Remove(urunErpVergi);
                    if (lanraVoEnt.SaveChanges() > 0)
                    {
                        Log.WriteDbSuccessResult(this.Name, "Ürün Erp Bağlantısından Satır Vergisi: " + urunErpVergi.VergiTipiId + " isimli kayıt lanraVoEnt üzerinden silindi!");
                        // After a successful delete, the in-memory rows for the tax (matched by
                        // key) and its rates (matched by master) are taken out of the Tag table so
                        // it stays consistent with the database. ToList snapshots the matches
                        // first, because removing rows while the query is being enumerated would
                        // break it.
                        EnumerableRowCollection<DataRow> silinecekRows = drpErpTipleri.Tag.To<DataTable>().AsEnumerable().Where(x => x.Field<string>(T.Name) == "UrunErpVergi" && x.Field<string>(T.KeyFieldName) == urunErpVergi.Id.ToString());
                        if (silinecekRows.Any())
                        {
                            foreach (DataRow silinecekRow in silinecekRows.ToList())
                            {
                                drpErpTipleri.Tag.To<DataTable>().Rows.Remove(silinecekRow);
                            }
                        }
                        EnumerableRowCollection<DataRow> silinecekRows2 = drpErpTipleri.Tag.To<DataTable>().AsEnumerable().Where(x => x.Field<string>(T.Name) == "UrunErpVergiOran" && x.Field<string>(T.MasterFieldName) == urunErpVergi.Id.ToString());
                        if (silinecekRows2.Any())
                        {
                            foreach (DataRow silinecekRow2 in silinecekRows2.ToList())
                            {
                                drpErpTipleri.Tag.To<DataTable>().Rows.Remove(silinecekRow2);
                            }
                        }
                    }
                    else
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme hatası!", InfoType.Error, this.Text);
                }
            };

            gvEfaturaVergilerSatis.CommandCellClick += delegate (object sender, GridViewCellEventArgs args)
            {
                if (((GridViewRowInfo)sender).Cells[0].FormattedValue.ToString().ToLower().Contains("sil"))
                {
                    UrunErpVergi urunErpVergi = (UrunErpVergi)gvEfaturaVergilerSatis.SelectedRows[0].DataBoundItem;
                    if (urunErpVergi == null)
                    {
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme hatası!", InfoType.Error, this.Text);
                        return;
                    }
                    lanraVoEnt.UrunErpVergi.Attach(urunErpVergi);
                    lanraVoEnt.UrunErpVergi.Remove(urunErpVergi);
                    if (lanraVoEnt.SaveChanges() > 0)
                    {
                        Log.WriteDbSuccessResult(this.Name, "Ürün Erp Bağlantısından Satır Vergisi: " + urunErpVergi.VergiTipiId + " isimli kayıt lanraVoEnt üzerinden silindi!");
                        EnumerableRowCollection<DataRow> silinecekRows = drpErpTipleri.Tag.To<DataTable>().AsEnumerable().Where(x => x.Field<string>(T.Name) == "UrunErpVergi" && x.Field<string>(T.KeyFieldName) == urunErpVergi.Id.ToString());
                        if (silinecekRows.Any())
                        {
                            foreach (DataRow silinecekRow in silinecekRows.ToList())
                            {
                                drpErpTipleri.Tag.To<DataTable>().Rows.Remove(silinecekRow);
                            }
                        }
                        EnumerableRowCollection<DataRow> silinecekRows2 = drpErpTipleri.Tag.To<DataTable>().AsEnumerable().Where(x => x.Field<string>(T.Name) == "UrunErpVergiOran" && x.Field<string>(T.MasterFieldName) == urunErpVergi.Id.ToString());
                        if (silinecekRows2.Any())
                        {
                            foreach (DataRow silinecekRow2 in silinecekRows2.ToList())
                            {
                                drpErpTipleri.Tag.To<DataTable>().Rows.Remove(silinecekRow2);
                            }
                        }
                    }
                    else
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme hatası!", InfoType.Error, this.Text);
                }
            };

            gvEarsivVergilerSatis.CommandCellClick += delegate (object sender, GridViewCellEventArgs args)
            {
                if (((GridViewRowInfo)sender).Cells[0].FormattedValue.ToString().ToLower().Contains("sil"))
                {
                    EArsivUrunErpVergi urunErpVergi = (EArsivUrunErpVergi)gvEarsivVergilerSatis.SelectedRows[0].DataBoundItem;
                    if (urunErpVergi == null)
                    {
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme hatası!", InfoType.Error, this.Text);
                        return;
                    }
                    lanraVoEnt.EArsivUrunErpVergi.Attach(urunErpVergi);
                    lanraVoEnt.EArsivUrunErpVergi.Remove(urunErpVergi);
                    if (lanraVoEnt.SaveChanges() > 0)
                    {
                        Log.WriteDbSuccessResult(this.Name, "Ürün Erp Bağlantısından Satır Vergisi: " + urunErpVergi.VergiTipiId + " isimli kayıt lanraVoEnt üzerinden silindi!");
                        EnumerableRowCollection<DataRow> silinecekRows = drpErpTipleri.Tag.To<DataTable>().AsEnumerable().Where(x => x.Field<string>(T.Name) == "EArsivUrunErpVergi" && x.Field<string>(T.KeyFieldName) == urunErpVergi.Id.ToString());
                        if (silinecekRows.Any())
                        {
                            foreach (DataRow silinecekRow in silinecekRows.ToList())
                            {
                                drpErpTipleri.Tag.To<DataTable>().Rows.Remove(silinecekRow);
                            }
                        }
                        EnumerableRowCollection<DataRow> silinecekRows2 = drpErpTipleri.Tag.To<DataTable>().AsEnumerable().Where(x => x.Field<string>(T.Name) == "EArsivUrunErpVergiOran" && x.Field<string>(T.MasterFieldName) == urunErpVergi.Id.ToString());
                        if (silinecekRows2.Any())
                        {
                            foreach (DataRow silinecekRow2 in silinecekRows2.ToList())
                            {
                                drpErpTipleri.Tag.To<DataTable>().Rows.Remove(silinecekRow2);
                            }
                        }
                    }
                    else
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Silme hatası!", InfoType.Error, this.Text);
                }
            };
#endif
            this.drpErpTipleri.SelectedIndexChanged += delegate
            {
                // The placeholder is detected by its display text. Any real choice enables adding,
                // while updating is always disabled here.
                if (this.drpErpTipleri.Text == "Seçiniz...")
                {
                    radNumericUpDown1.Enabled = false;
                    btnAddErp.Enabled = false;
                    btnUpdateErp.Enabled = false;
                }
                else
                {
                    radNumericUpDown1.Enabled = true;
                    btnAddErp.Enabled = true;
                    btnUpdateErp.Enabled = false;
                }
            };

            // This block rests on another product's forms, tables and REST library, which this program does not have; it stays out of the build (see README).
#if DIS_URUN_KUTUPHANELERI
            gvVersion.ValueChanging += delegate (object sender, Telerik.WinControls.UI.ValueChangingEventArgs args)
            {
                string s = gvVersion.ActiveEditor.ActiveDataItem["Name"].ToString();
                string s2 = Convert.ToString(args.NewValue);
                bool flag = s.ToLower() == "token";
                if (flag)
                {
                    string text = drpUrunTipleri.SelectedValue.ToString();
                    int num = Convert.ToInt32(drpErpTipleri.SelectedValue);
                    EndpointIds endpointId;
                    // Exact names are tested before substring matches, so a name such as "İDEAL
                    // YAZILIM" resolves on its exact test and the Contains checks only catch other
                    // spellings. Comparisons use ToLower with the current culture, which affects
                    // characters such as "İ" and "I". Any name matched by none of the tests throws
                    // NotSupportedException out of the event handler. The resolved endpointId is
                    // not used later in this handler.
                    bool flag2 = this.drpErpTipleri.Text.ToLower() == "logo";
                    if (flag2)
                    {
                        endpointId = EndpointIds.LOGO;
                    }
                    else
                    {
                        bool flag3 = this.drpErpTipleri.Text.ToLower() == "netsis";
                        if (flag3)
                        {
                            endpointId = EndpointIds.NETSIS;
                        }
                        else
                        {
                            bool flag4 = this.drpErpTipleri.Text.ToLower() == "mikro";
                            if (flag4)
                            {
                                endpointId = EndpointIds.ETA;
                            }
                            else
                            {
                                bool flag5 = this.drpErpTipleri.Text.ToLower() == "KOÇ YAZILIM".ToLower();
                                if (flag5)
                                {
                                    endpointId = EndpointIds.KOCYAZILIM;
                                }
                                else
                                {
                                    bool flag6 = this.drpErpTipleri.Text.ToLower() == "LUCA".ToLower();
                                    if (flag6)
                                    {
                                        endpointId = EndpointIds.LUCA;
                                    }
                                    else
                                    {
                                        bool flag7 = this.drpErpTipleri.Text.ToLower() == "İDEAL YAZILIM".ToLower();
                                        if (flag7)
                                        {
                                            endpointId = EndpointIds.IDEAL;
                                        }
                                        else
                                        {
                                            bool flag8 = this.drpErpTipleri.Text.ToLower() == "ENUCA INFORMATIVE EBİLANCE E-DEFTER".ToLower();
                                            if (flag8)
                                            {
                                                endpointId = EndpointIds.ENUCA;
                                            }
                                            else
                                            {
                                                bool flag9 = this.drpErpTipleri.Text.ToLower().Contains("ideal");
                                                if (flag9)
                                                {
                                                    endpointId = EndpointIds.IDEAL;
                                                }
                                                else
                                                {
                                                    bool flag10 = this.drpErpTipleri.Text.ToLower().Contains("mikro");
                                                    if (flag10)
                                                    {
                                                        endpointId = EndpointIds.ETA;
                                                    }
                                                    else
                                                    {
                                                        bool flag11 = this.drpErpTipleri.Text.ToLower().Contains("luca");
                                                        if (flag11)
                                                        {
                                                            endpointId = EndpointIds.LUCA;
                                                        }
                                                        else
                                                        {
                                                            bool flag12 = this.drpErpTipleri.Text.ToLower().Contains("koç");
                                                            if (flag12)
                                                            {
                                                                endpointId = EndpointIds.KOCYAZILIM;
                                                            }
                                                            else
                                                            {
                                                                bool flag13 = this.drpErpTipleri.Text.ToLower().Contains("enuca");
                                                                if (flag13)
                                                                {
                                                                    endpointId = EndpointIds.ENUCA;
                                                                }
                                                                else
                                                                {
                                                                    throw new NotSupportedException("Bu erp için bu işlem henüz yapılamıyor! " + this.drpErpTipleri.Text + " ");
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // An empty or whitespace token value cancels the edit, so the grid keeps its
                    // old value. Otherwise the typed value is written back as NewValue unchanged.
                    args.Cancel = string.IsNullOrWhiteSpace(s2);
                    bool cancel = args.Cancel;
                    if (cancel)
                    {
                        CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Token alınamadı token kısmı boş bırakılamaz!", InfoType.Warning, Text);
                        Log.WriteDbErrorResult(Name, "(GetHttpToken isimli method) Token alınamadı token kısmı boş bırakılamaz!", false);
                    }
                    else
                    {
                        args.NewValue = s2;
                    }
                }
            };
#endif

            // This block rests on another product's forms, tables and REST library, which this program does not have; it stays out of the build (see README).
#if DIS_URUN_KUTUPHANELERI
            drpUrunTipleri.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler((sender, args) =>
            {
                bool hasError = false;
                // The returned tuple pairs the versioned API address with the Kayit record whose
                // PortalUrl becomes the global base address. This assignment changes
                // RestHelpers.ApiBaseAdress for every later call made through it, not just for
                // this form.
                Tuple<string, Kayit> tup = UrunErpParametreClass.GetUriByParameter(drpUrunTipleri.SelectedValue.To<string>(), Convert.ToInt32(drpErpTipleri.SelectedValue), out hasError);
                Y.ApiAdresiVersiyonlu = tup.Item1;
                Kayit kayit = tup.Item2;
                RestHelpers.ApiBaseAdress = kayit.PortalUrl;
                RestService restService = new RestService(RestHelpers.ApiBaseAdress);
                // Only the host of the portal URL is checked. When it has none, the handler stops
                // before the version grid's columns are cleared.
                if (!restService.HasHost)
                {
                    CheckForm.ShowFormMessageBox(ref RadCollapsiblePanel1, "Url adresi uymuyor lütfen önce erp ekleme formu üzerinden url adresiniz doğrulayın sonrasında bundan devam ediniz ", InfoType.Error, Text);
                    return;
                }
                gvVersion.Columns.Clear();
                int num = this.drpErpTipleri.SelectedValue.To<int>();
                // Every lookup below works on the DataTable held in drpErpTipleri.Tag, which
                // serves as an in-memory store of rows told apart by their Name, key and master
                // columns.
                DataRow currentRow = this.drpErpTipleri.Tag.To<DataTable>().GetCurrentRow(gvModuls);
                if (currentRow != null)
                {
                    ERPs.EndpointIds endpointId;
                    // This is the same name-to-endpoint mapping as in the token handler. Both must
                    // stay in step when an ERP is added, or one screen resolves a name the other
                    // rejects.
                    bool flag2 = this.drpErpTipleri.Text.ToLower() == "logo";
                    if (flag2)
                    {
                        endpointId = ERPs.EndpointIds.LOGO;
                    }
                    else
                    {
                        bool flag3 = this.drpErpTipleri.Text.ToLower() == "netsis";
                        if (flag3)
                        {
                            endpointId = ERPs.EndpointIds.NETSIS;
                        }
                        else
                        {
                            bool flag4 = this.drpErpTipleri.Text.ToLower() == "mikro";
                            if (flag4)
                            {
                                endpointId = ERPs.EndpointIds.ETA;
                            }
                            else
                            {
                                bool flag5 = this.drpErpTipleri.Text.ToLower() == "KOÇ YAZILIM".ToLower();
                                if (flag5)
                                {
                                    endpointId = ERPs.EndpointIds.KOCYAZILIM;
                                }
                                else
                                {
                                    bool flag6 = this.drpErpTipleri.Text.ToLower() == "LUCA".ToLower();
                                    if (flag6)
                                    {
                                        endpointId = ERPs.EndpointIds.LUCA;
                                    }
                                    else
                                    {
                                        bool flag7 = this.drpErpTipleri.Text.ToLower() == "İDEAL YAZILIM".ToLower();
                                        if (flag7)
                                        {
                                            endpointId = ERPs.EndpointIds.IDEAL;
                                        }
                                        else
                                        {
                                            bool flag8 = this.drpErpTipleri.Text.ToLower() == "ENUCA INFORMATIVE EBİLANCE E-DEFTER".ToLower();
                                            if (flag8)
                                            {
                                                endpointId = ERPs.EndpointIds.ENUCA;
                                            }
                                            else
                                            {
                                                bool flag9 = this.drpErpTipleri.Text.ToLower().Contains("ideal");
                                                if (flag9)
                                                {
                                                    endpointId = ERPs.EndpointIds.IDEAL;
                                                }
                                                else
                                                {
                                                    bool flag10 = this.drpErpTipleri.Text.ToLower().Contains("mikro");
                                                    if (flag10)
                                                    {
                                                        endpointId = ERPs.EndpointIds.ETA;
                                                    }
                                                    else
                                                    {
                                                        bool flag11 = this.drpErpTipleri.Text.ToLower().Contains("luca");
                                                        if (flag11)
                                                        {
                                                            endpointId = ERPs.EndpointIds.LUCA;
                                                        }
                                                        else
                                                        {
                                                            bool flag12 = this.drpErpTipleri.Text.ToLower().Contains("koç");
                                                            if (flag12)
                                                            {
                                                                endpointId = ERPs.EndpointIds.KOCYAZILIM;
                                                            }
                                                            else
                                                            {
                                                                bool flag13 = this.drpErpTipleri.Text.ToLower().Contains("enuca");
                                                                if (flag13)
                                                                {
                                                                    endpointId = ERPs.EndpointIds.ENUCA;
                                                                }
                                                                else
                                                                {
                                                                    throw new NotSupportedException("Bu erp için bu işlem henüz yapılamıyor! " + this.drpErpTipleri.Text + " ");
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Filter strings are built by concatenation, so a quote inside any of the
                    // values would change the filter expression that DataTable.Select parses.
                    DataRow[] array = this.drpErpTipleri.Tag.To<DataTable>().Select(String.Concat(new object[]
                    {
                        "Name = '",
                        T.UrunErpEndpointler,
                        "' AND MasterId = '",
                        this.drpErpTipleri.SelectedValue.ToString(),
                        "' AND Endpoint_ID = ",
                        endpointId
                    }));
                    foreach (DataRow dataRow in array)
                    {
                        // FirstOrDefault on the Select result gives null when no row matches, so
                        // the null check that follows skips such a row.
                        DataRow dataRow2 = this.drpErpTipleri.Tag.To<DataTable>().Select(String.Concat(new string[]
                        {
                            T.KeyFieldName,
                            "=",
                            dataRow[T.Id].ToString(),
                            " AND Field_Value_Text='",
                            this.drpUrunTipleri.SelectedValue.ToString(),
                            "' AND ",
                            T.MasterRecordID,
                            "=",
                            dataRow[T.Id].ToString(),
                            " AND KeyFieldValue=",
                            dataRow[T.Id].ToString()
                        })).FirstOrDefault();
                        if (dataRow2 != null)
                        {
                            // The Tag is replaced with an anonymous object that holds the matched
                            // key value and the endpoint row's Id.
                            this.drpUrunTipleri.Tag = new
                            {
                                KeyFieldValue = dataRow2[T.KeyFieldValue],
                                Id = dataRow[T.Id]
                            };
                            DataRow[] array2 = this.drpErpTipleri.Tag.To<DataTable>().Select(String.Concat(new string[]
                            {
                                T.MasterFieldName,
                                "=",
                                T.Id,
                                " AND KeyFieldValue=",
                                T.UrunErpBaglantilari
                            }));
                            int num2;
                            DataRow[] rows = array2;
                            for (num2 = 0; num2 < rows.Length; num2++)
                            {
                                DataRow dr = rows[num2];
                                DataRow dataRow3 = this.drpErpTipleri.Tag.To<DataTable>().Select(String.Concat(new string[]
                                {
                                    T.MasterFieldName,
                                    "='",
                                    T.Id,
                                    "' AND KeyFieldValue=",
                                    dr[T.Id].ToString(),
                                    " AND Field_Value_Text='",
                                    this.drpUrunTipleri.Text,
                                    "' AND ",
                                    T.MasterRecordID,
                                    "=",
                                    dr[T.Id].ToString()
                                })).FirstOrDefault();
                                if (dataRow3 != null)
                                {
                                    // The first row of the connection set that matches the chosen
                                    // product text is overwritten in place with the values of the
                                    // row keyed to the current module row. The loop stops after
                                    // this one copy.
                                    dr.ItemArray = this.drpErpTipleri.Tag.To<DataTable>().Select(String.Concat(new object[]
                                    {
                                        T.MasterFieldName,
                                        "=",
                                        dr[T.Id].ToString(),
                                        " AND KeyFieldValue=",
                                        currentRow[T.Id]
                                    }))[0].ItemArray;
                                    break;
                                }
                            }
                            // The second pass goes over the same rows again, fetching a design for
                            // each according to the product type. Product types other than
                            // e-Fatura, e-Arşiv and e-İrsaliye leave flag false and the design
                            // unset.
                            for (num2 = 0; num2 < rows.Length; num2++)
                            {
                                DataRow dataRow4 = rows[num2];
                                Bnz bnz = dataRow4.To<Bnz>();
                                bnz.lanraVoVersion = this.drpUrunTipleri.SelectedValue.To<object>().ToString();
                                ventities ventities = new ventities();
                                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                                ventities.eF_BelgeDizayn eF_BelgeDizayn = new ventities.eF_BelgeDizayn();
                                bool flag = false;
                                if (drpUrunTipleri.SelectedValue.ToString() == eDonusumTipi.eEFatura.ToString())
                                {
                                    ventities.Data.Invoice invoice = new ventities.Data.Invoice();
                                    eF_BelgeDizayn.Dosya = new WSEFaturaMethods().GetInvoiceDesign(invoice, out string hataDetay, out flag, stringBuilder, true);
                                }
                                else if (drpUrunTipleri.SelectedValue.ToString() == eDonusumTipi.eArsiv.ToString())
                                {
                                    ventities.Data.Invoice invoice = new ventities.Data.Invoice();
                                    eF_BelgeDizayn.Dosya = new WSEArchiveInvoiceMethods().GetEarsivDesign(invoice, out string hataDetay, out flag, stringBuilder, true);
                                }
                                else if (drpUrunTipleri.SelectedValue.ToString() == eDonusumTipi.eIrsaliye.ToString())
                                {
                                    ventities.Data.Despatch despatch = new ventities.Data.Despatch();
                                    eF_BelgeDizayn.Dosya = new WSEDespatchMethods().GetIrsaliyeDesignXml(despatch, out string hataDetay, out flag, stringBuilder, true);
                                }
                                // The methods report failure through flag and write their detail
                                // into stringBuilder. A failure is logged, and the row is still
                                // serialised below.
                                if (flag)
                                {
                                    Log.WriteDbErrorResult(Name, stringBuilder.ToString(), false);
                                }
                                // Each pass writes to the same endpoint row's Field_Value_Text, so
                                // after the loop that field holds the serialisation of the last
                                // row only.
                                dataRow[T.Field_Value_Text] = ventities.ModelMethodHelpers.ObjToString(dataRow4, 0, false, false);
                            }
                        }
                    }
                }
            });
#endif

            // The event wiring below links each document family (e-Fatura, e-Arşiv, e-İrsaliye,
            // Emm, Esmm) to its own handlers. Esmm has no design buttons.
            this.txtParcalananDefterlerdekiKayitSayisi.KeyPress += txtParcalananDefterlerdekiKayitSayisi_KeyPress;
            //Efatura Serileri
            this.btnYeniEfaturaSerisi.Click += btnEfaturaAdd_Click;
            this.btnEfaturaDizaynDosyasiDegistir.Click += btnEfaturaDizayn_Click;
            this.btnEfaturaDizaynDosyasiIndir.Click += btnEfaturaKlasorAc_Click;
            this.gvEfaturaSerileri.ViewCellFormatting += gvEfaturaSerileri_CellFormatting;
            this.gvEfaturaSerileri.CommandCellClick += gvEfaturaSerileri_CommandCellClick;
            //Earşiv Serileri
            this.btnYeniEarsivSerisi.Click += btnEarsivAdd_Click;
            this.btnEarsivDizaynDosyasiDegistir.Click += btnEarsivDizayn_Click;
            this.btnEarsivDizaynDosyasiIndir.Click += btnEarsivKlasorAc_Click;
            this.gvEarsivSerileri.ViewCellFormatting += gvEarsivSerileri_CellFormatting;
            this.gvEarsivSerileri.CommandCellClick += gvEarsivSerileri_CommandCellClick;
            //Eirsaliye Serileri
            this.btnYeniEirsaliyeSerisi.Click += btnEirsaliyeAdd_Click;
            this.btnEirsaliyeDizaynDosyasiDegistir.Click += btnEirsaliyeDizayn_Click;
            this.btnEirsaliyeDizaynDosyasiIndir.Click += btnEirsaliyeKlasorAc_Click;
            this.gvEirsaliyeSerileri.ViewCellFormatting += gvEirsaliyeSerileri_CellFormatting;
            this.gvEirsaliyeSerileri.CommandCellClick += gvEirsaliyeSerileri_CommandCellClick;
            //Emm Serileri
            this.btnYeniEmmSerisi.Click += btnEmmAdd_Click;
            this.btnEmmDizaynDosyasiDegistir.Click += btnEmmDizayn_Click;
            this.btnEmmDizaynDosyasiIndir.Click += btnEmmKlasorAc_Click;
            this.gvEmmSerileri.ViewCellFormatting += gvEmmSerileri_CellFormatting;
            this.gvEmmSerileri.CommandCellClick += gvEmmSerileri_CommandCellClick;
            //Esmm Serileri
            this.btnYeniEsmmSerisi.Click += btnYeniEsmmSerisi_Click;
            this.gvEsmmSerileri.ViewCellFormatting += gvEsmmSerileri_CellFormatting;
            this.gvEsmmSerileri.CommandCellClick += gvEsmmSerileri_CommandCellClick;
        }
        /// <summary>
        /// Xslt Dosyasını değiştirir
        /// </summary>
        /// <param name="urunTipi">Ürün Tipi</param>
        private void DizaynDosyasiDegistir(string urunTipi)
        {
            // A design can only be attached to a connection that already exists, because the file
            // record is linked through baglanti.
            if (baglanti == null)
            {
                MessageBox.Show("Ürün erp bağlantısını kaydettikten sonra xslt dizayn dosyasını ekleyip değiştirebilirsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            OpenFileDialog open = new OpenFileDialog();
            // The filter only narrows the dialog. The content is not checked to be XSLT before it
            // is stored.
            open.Filter = "Geçerli Dosyalar|*.xslt";
            if (open.ShowDialog() == DialogResult.OK)
            {
                StreamReader reader = new StreamReader(open.FileName);
                // The whole file is read as text and re-encoded as UTF-8 before zipping. Whatever
                // encoding the reader detects, the stored entry is always UTF-8, which the
                // download path relies on when it decodes.
                byte[] bytedata = Encoding.UTF8.GetBytes(reader.ReadToEnd());
                eF_Dosyalar file = new eF_Dosyalar();
                // The entry inside the zip is named after urunTipi plus ".xslt", so each product
                // type stores its design under its own entry name even though one record holds it.
                file.Dosya = GenelMethodlar.XsltDosyasiniZiple(urunTipi + ".xslt", bytedata);
                file.Uzanti = ".zip";
                file.Guncellenme_Tarihi = DateTime.Now;
                // The new file record is only added to the context and linked to baglanti here.
                // Nothing is written until SaveChanges runs elsewhere, so closing the form without
                // saving discards the chosen design.
                lanraVoEnt.eF_Dosyalar.Add(file);
                // Assigning replaces the connection's design reference. The previous eF_Dosyalar
                // row, if any, is not removed in this method.
                baglanti.eF_Dosyalar = file;
            }
            open.Dispose();
        }
        /// <summary>
        /// Xslt Dosyasını İndirir.
        /// </summary>
        private void DizaynDosyasiIndir()
        {
            if (baglanti == null)
            {
                MessageBox.Show("Ürün erp bağlantısını kaydettikten sonra xslt dizayn dosyasını indirebilirsiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "Xslt Dosyaları|*.xslt";
            if (save.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Entities db1 = new Tools.Entities(Ayarlar.EntityConnectionString());
                    // A fresh context built from the configured connection string is used instead
                    // of lanraVoEnt, so the bytes come from what is stored in the database, not
                    // from a design that is attached to baglanti but not yet saved.
                    eF_Dosyalar file = db1.eF_Dosyalar.FirstOrDefault(x => x.Id == baglanti.eF_Dosyalar.Id);
                    MemoryStream ms = new MemoryStream(file.Dosya);
                    // The second argument leaves the underlying memory stream open after the zip
                    // reader is done with it. GetNextEntry must run before any read, because the
                    // reader returns no data until it is positioned on an entry; only the first
                    // entry is read, matching the single entry written on upload.
                    ZipInputStream input = new ZipInputStream(ms, true);
                    // navigate to the file entry
                    input.GetNextEntry();

                    MemoryStream outStream = new MemoryStream();

                    input.CopyTo(outStream);

                    XmlDocument xDoc = new XmlDocument();
                    // The bytes are decoded as UTF-8 to mirror the upload path, which encoded the
                    // file text as UTF-8 before zipping. Loading through XmlDocument means the
                    // saved file is re-serialised XML, not a byte-for-byte copy of the stored
                    // entry, and content that does not parse as XML ends in the catch below.
                    xDoc.InnerXml = Encoding.UTF8.GetString(outStream.ToArray());
                    xDoc.Save(save.FileName);
                    MessageBox.Show("Xslt dosyası indirme işlemi tamamlandı", Classes.Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exp)
                {
                    // Any failure, such as a missing stored file, a bad archive or text that is
                    // not XML, is logged and not shown to the user beyond what the logger does.
                    // The dialog is still disposed.
                    Logger.WriteLineError(true, Classes.Resource.Get("HaveAnError"), exp);
                }
            }
            save.Dispose();
        }
        #endregion
    }
}
