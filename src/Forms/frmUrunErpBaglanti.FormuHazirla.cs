/*
 * Copies a stored ERP connection into the connection form. FormuHazirla first fills the four
 * automatic-sending lists. When baglanti is set, it then sets the ref flags from the connection's
 * product, hooks a Load handler for edit mode and copies each setting into its control. The shared
 * connection fields come first; then a switch on Urun_Id fills that product's tab only. Every
 * setting is looked up by key through AyarDegeri, which reads baglanti's setting list. Encrypted
 * values pass through one AESSifreleyici, flags are compared as text, and stored list choices are
 * selected by SecimiAyarla.
 */
using System;
using System.Globalization;
using System.Linq;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Prepares the form: fills the automatic sending mode lists and, for a stored connection,
        /// puts its name, state and settings into the controls, the inverse of what
        /// ErpBaglantiEkleYadaGuncelle writes (passwords are decrypted). It runs while formLoad is
        /// false. The flags tell DropDownListleriDoldur which products' voucher rule and tax grids
        /// to prepare: every product for a new connection, only the stored one's product
        /// otherwise.
        /// </summary>
        private void FormuHazirla(ref bool eFaturaMevcutmu, ref bool eArsivMevcutmu, ref bool eMmMevcutmu, ref bool eSmmMevcutmu)
        {
            // The lists are filled before the null check, so a new connection has them too. They
            // are also filled before the product cases, whose SecimiAyarla calls can only select
            // an item that is already in the list.
            OtomatikGondermeSekilleriDropDownListleriDoldur(drpEfaturaOtomatikGondermeSekilleri);
            OtomatikGondermeSekilleriDropDownListleriDoldur(drpEarsivOtomatikGondermeSekilleri);
            OtomatikGondermeSekilleriDropDownListleriDoldur(drpEmmOtomatikGondermeSekilleri);
            OtomatikGondermeSekilleriDropDownListleriDoldur(drpEsmmOtomatikGondermeSekilleri);

            // A new connection returns here and no setting is read. AyarDegeri is therefore never
            // called with a null baglanti, the controls keep their designer values, and the
            // edit-mode Load handler below is not attached.
            if (baglanti == null)
            {
                eFaturaMevcutmu = eArsivMevcutmu = eMmMevcutmu = eSmmMevcutmu = true;
                return;
            }
            // The switch below compiles only with distinct case values, so the six product values
            // differ and at most one of these flags is true. An eDefter or eIrsaliye connection
            // sets all four to false, and so does a product value that has no case in the switch.
            eFaturaMevcutmu = baglanti.Urun_Id == (int)UrunTipleri.eFatura;
            eArsivMevcutmu = baglanti.Urun_Id == (int)UrunTipleri.eArsiv;
            eMmMevcutmu = baglanti.Urun_Id == (int)UrunTipleri.eMM;
            eSmmMevcutmu = baglanti.Urun_Id == (int)UrunTipleri.eSMM;

            // DropDownListleriDoldur selects the stored ERP and connection type after this; their
            // handlers enable Add, disable Update and show both. The form then opens in edit mode:
            // Add hidden (SayfaDiliniAyarla), Update enabled.
            Load += delegate
            {
                // This handler is attached on this path only, so only a stored connection hides
                // Add and enables Update.
                btnAddErp.Visible = false;
                btnUpdateErp.Enabled = true;
            };
            // The name is copied as stored, without the ?? fallback used for settings, because it
            // is a property of baglanti itself rather than an entry of its setting list.
            txtConnectionName.Text = baglanti.Baglanti_Adi;
            // The switch is on only when Durum_Kodu equals DurumKodu.Aktif; any other status code
            // shows it off.
            tsErpProcessIsActive.Checked = baglanti.Durum_Kodu == (int)DurumKodu.Aktif;

            // One instance decrypts every stored password below: database, ERP and the product's
            // SMTP one. A password is decrypted only when its stored value is non-empty, so a
            // missing or blank one gives an empty box and Decrypt is not called.
            var sifreleyici = new AESSifreleyici();
            // Each ?? "" turns a missing key into empty text, so the box is cleared rather than
            // left with whatever it held. The key strings must match the saved ones letter for
            // letter: a misspelt key raises no error here and simply loads as empty.
            txtDsnDriver.Text = AyarDegeri("Dsn_Driver") ?? "";
            // This is the box that the txtDatabaseAddress property returns, so code using either
            // name sees the loaded address.
            txtErpDatabaseServerAddress.Text = AyarDegeri("Sunucu_Adresi") ?? "";
            txtErpDatabasePort.Text = AyarDegeri("Port_Numarasi") ?? "";
            txtVeritabani.Text = AyarDegeri("Veritabani_Adi") ?? "";
            txtErpDatabaseNetworkLibrary.Text = AyarDegeri("Ag_Kitapligi") ?? "";
            // The user name and password boxes are the ones behind txtUserName and txtPassword, so
            // those names read the values loaded here.
            txtErpVeritabaniKullaniciAdi.Text = AyarDegeri("Veritabani_Kullanici_Adi") ?? "";
            // AyarDegeri runs twice here, once for the test and once for the value. Each call
            // searches the setting list again, and both return the same entry because nothing
            // changes the list in between.
            txtErpVeritabaniKullaniciSifre.Text = !string.IsNullOrEmpty(AyarDegeri("Veritabani_Kullanici_Sifre")) ? sifreleyici.Decrypt(AyarDegeri("Veritabani_Kullanici_Sifre")) : "";
            // The sign-in choice comes after the server and the credentials, because checking it
            // loads the database list with them.
            if (AyarDegeri("Guvenlik_Turu") == true.ToString())
                rbWindowsAuth.IsChecked = true;
            else
                rbSqlServerAuth.IsChecked = true;
            // The ERP application's own sign-in, separate from the database user above. Its
            // password goes through the same decrypt-if-present step.
            txtErpKullaniciAdi.Text = AyarDegeri("Erp_Kullanici_Adi") ?? "";
            txtErpKullaniciSifre.Text = !string.IsNullOrEmpty(AyarDegeri("Erp_Kullanici_Sifre")) ? sifreleyici.Decrypt(AyarDegeri("Erp_Kullanici_Sifre")) : "";
            txtFirmaKodu.Text = AyarDegeri("Firma_Kodu") ?? "";
            txtDonemKodu.Text = AyarDegeri("Donem_Kodu") ?? "";
            txtErpKodu.Text = AyarDegeri("Erp_Kodu") ?? "";
            // The date format is copied as plain text; nothing here checks that it is a valid
            // format string.
            txtErpTarihFormati.Text = AyarDegeri("Tarih_Formati") ?? "";
            txtGonderilecekFaturaXmlKlasorYolu.Text = AyarDegeri("Gonderilecek_Fatura_Xml_Klasor_Yolu") ?? "";
            // Only the case of the connection's product runs, so every other product tab keeps its
            // designer values. The same key names, such as eBelge_Sorgusu or Smtp_Sunucu_Adresi,
            // are read into a different tab in each case, because a connection's settings belong
            // to its one product. A product value with no case fills the shared fields only.
            switch (baglanti.Urun_Id)
            {
                case (int)UrunTipleri.eFatura:
                    // Detail and header queries are loaded as text. The _TL pair of queries exists
                    // only in the eFatura and eArsiv cases.
                    txtEfaturaDetayQuery.Text = AyarDegeri("eBelge_Sorgusu") ?? "";
                    txtEfaturaHeaderQuery.Text = AyarDegeri("eBelge_Header_Sorgusu") ?? "";
                    txtEfaturaDetayQueryTL.Text = AyarDegeri("eBelge_Sorgusu_TL") ?? "";
                    txtEfaturaHeaderQueryTL.Text = AyarDegeri("eBelge_Header_Sorgusu_TL") ?? "";
                    // A flag is on only when its stored text equals true.ToString(), which is
                    // "True". The comparison is exact, so "true", "1", an empty value or a missing
                    // key (null) all leave the switch off. The sign-in choice above follows the
                    // same rule: anything but "True" selects SQL Server sign-in.
                    tsEfaturaHeaderVeKalemBilgileriAyriSorgulardanAlinsin.Checked = AyarDegeri("Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin") == true.ToString();
                    tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked = AyarDegeri("Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin") == true.ToString();
                    tsEfaturaFaturaNumaralariniKonnektorAyarlasin.Checked = AyarDegeri("Fatura_Numaralarini_Konnektor_Ayarlasin") == true.ToString();
                    tsEfaturaSeriTakibiErpdenAlinsin.Checked = AyarDegeri("Seri_Takibi_Erpden_Alinsin") == true.ToString();
                    tsEfaturaGecmiseDonukFaturaNumarasiVermeAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi") == true.ToString();
                    // The sending switch, the mode and the timer are each read on their own, so
                    // the mode and timer load even when this switch is off.
                    tsEfaturaFaturalariOtomatikGondermeAktifMi.Checked = AyarDegeri("Faturalari_Otomatik_Gonderme_Aktif_Mi") == true.ToString();
                    // Selects the stored sending mode by its text, in the list filled at the top.
                    // A missing key, or a text that is not in the list, leaves the list's current
                    // selection.
                    SecimiAyarla(drpEfaturaOtomatikGondermeSekilleri, AyarDegeri("Otomatik_Gonderme_Sekli"));
                    // The timer is stored as number text. decimal.Parse uses the current culture
                    // and throws FormatException on text that is not a number, which ends
                    // FormuHazirla before the remaining fields are filled. An empty or missing
                    // value keeps the box's current value; a stored "60" sets 60.
                    if (!string.IsNullOrEmpty(AyarDegeri("Otomatik_Gonderme_Timer_In_Seconds"))) nudEfaturaTimerInSeconds.Value = decimal.Parse(AyarDegeri("Otomatik_Gonderme_Timer_In_Seconds"));
                    tsEfaturaEmailBilgilendirmeAktifMi.Checked = AyarDegeri("Email_Bilgilendirme_Aktif_Mi") == true.ToString();
                    // The address list and the SMTP server fields are copied as plain text. The
                    // port stays text here and is not parsed.
                    txtEfaturaAliciMailAdresleri.Text = AyarDegeri("Alici_Mail_Adresleri") ?? "";
                    txtEfaturaSmtpSunucuAdresi.Text = AyarDegeri("Smtp_Sunucu_Adresi") ?? "";
                    txtEfaturaSmtpPortNumarasi.Text = AyarDegeri("Smtp_Port_Numarasi") ?? "";
                    txtEfaturaSmtpKullaniciAdi.Text = AyarDegeri("Smtp_Kullanici_Adi") ?? "";
                    txtEfaturaSmtpKullaniciSifre.Text = !string.IsNullOrEmpty(AyarDegeri("Smtp_Kullanici_Sifre")) ? sifreleyici.Decrypt(AyarDegeri("Smtp_Kullanici_Sifre")) : "";
                    // The SSL box follows the "True" text rule, so a missing key leaves it
                    // unticked.
                    cbEfaturaSmtpSslGerekliMi.Checked = AyarDegeri("Smtp_Ssl_Gerekli_Mi") == true.ToString();
                    tsEfaturaCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    tsEfaturaGecmiseDonukCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    tsEfaturaIndirimleriKonnektorHesaplasin.Checked = AyarDegeri("Indirimleri_Konnektor_Hesaplasin") == true.ToString();
                    tsEfaturaVergilerErpdenAlinsin.Checked = AyarDegeri("Vergiler_Erpden_Alinsin") == true.ToString();
                    tsEfaturaMalHizmetTutariErpdenAlinsin.Checked = AyarDegeri("Mal_Hizmet_Tutari_Erpden_Alinsin") == true.ToString();
                    tsEfaturaMalHizmetToplamTutariErpdenAlinsin.Checked = AyarDegeri("Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin") == true.ToString();
                    tsEfaturaToplamIskontoErpdenAlinsin.Checked = AyarDegeri("Toplam_Iskonto_Erpden_Alinsin") == true.ToString();
                    tsEfaturaVergilerDahilToplamTutarErpdenAlinsin.Checked = AyarDegeri("Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin") == true.ToString();
                    tsEfaturaOdenecekTutarErpdenAlinsin.Checked = AyarDegeri("Odenecek_Tutar_Erpden_Alinsin") == true.ToString();
                    tsEfaturaErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi.Checked = AyarDegeri("Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi") == true.ToString();
                    tsEfaturaRedEdilenFaturalarErpyeAlinsin.Checked = AyarDegeri("Red_Edilen_Faturalar_Erpye_Alinsin") == true.ToString();
                    tsEfaturaErpyeAktarilmaAktifMi.Checked = AyarDegeri("Belgelerin_Erpye_Aktarilmasi_Aktif_Mi") == true.ToString();
                    tsEfaturaFaturalariMukellefListesineGoreAyir.Checked = AyarDegeri("Faturalari_Mukellef_Listesine_Gore_Ayir") == true.ToString();
                    tsEfaturaMuhasebeFisAktarimiAktifMi.Checked = AyarDegeri("Muhasebe_Fis_Aktarimi_Aktif_Mi") == true.ToString();
                    tsEfaturalarEarsivWebservicedenMiGetirilecek.Checked = AyarDegeri("eFaturalar_eArsiv_Webserviceden_Mi_Getirilecek") == true.ToString();
                    tsEfaturaKayitliFaturalariCikar.Checked = AyarDegeri("Kayitli_Faturalari_Cikar") == true.ToString();
                    tsEfaturaGelenTicariFaturalarinUygulamaYanitlariOtomatikGonderilsin.Checked = AyarDegeri("Gelen_Ticari_Faturalarin_Uygulama_Yanitlari_Otomatik_Gonderilsin") == true.ToString();
                    tsEfaturaIndirimlerNotAlaninaYazilsin.Checked = AyarDegeri("Indirimler_Not_Alanina_Yazilsin") == true.ToString();
                    tsEfaturaNotAlaninaDovizliFaturalarinTlTutariYazilsin.Checked = AyarDegeri("Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin") == true.ToString();
                    // The project code and receipt series number have no counterpart in the other
                    // product cases; only eFatura reads them.
                    txtEfaturaErpProjeKodu.Text = AyarDegeri("Erp_Proje_Kodu") ?? "";
                    txtEfaturaErpDekontSeriNumarasi.Text = AyarDegeri("Erp_Dekont_Seri_Numarasi") ?? "";
                    txtEfaturaBarkodlanacakBilgiler.Text = AyarDegeri("Barkodlanacak_Bilgiler") ?? "";
                    txtEfaturaTutarKontrolEdilmeyecekVknTcknler.Text = AyarDegeri("Tutar_Kontrol_Edilmeyecek_VknTcknler") ?? "";
                    tsEfaturaErpyeAktarildiktanSonraArsiveKaldirilsinMi.Checked = AyarDegeri("Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi") == true.ToString();
                    tsEfaturaMuhasebeReferansKoduSecimiAktifMi.Checked = AyarDegeri("Muhasebe_Referans_Kodu_Secimi_Aktif_Mi") == true.ToString();
                    tsEfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi.Checked = AyarDegeri("Gelen_Fatura_Erpye_Aktarilirken_Irsaliye_Aranacak_Mi") == true.ToString();
                    tsBelgelerErpyeAktarilirkenBelgeTipiAranacakMi.Checked = AyarDegeri("Belgeler_Erpye_Aktarilirken_Belge_Tipi_Aranacak_Mi") == true.ToString();
                    tsBelgelerErpyeAktarilirkenDepoAranacakMi.Checked = AyarDegeri("Belgeler_Erpye_Aktarilirken_Depo_Aranacak_Mi") == true.ToString();
                    tsBelgelerErpyeDekontOlarakAktarilirkenMuhasebeReferansKoduAranacakMi.Checked = AyarDegeri("Belgeler_Erpye_Dekont_Olarak_Aktarilirken_Muhasebe_Referans_Kodu_Aranacak_Mi") == true.ToString();
                    tsEfaturaGelenFaturalarIcinIsAkisiKullanilsinMi.Checked = AyarDegeri("Gelen_Belgeler_Icin_Is_Akisi_Kullanilsin_Mi") == true.ToString();
                    tsEfaturaAktarimSirasindaTutarKontrolüAktifMi.Checked = AyarDegeri("Aktarim_Sirasinda_Tutar_Kontrolu_Aktif_Mi") == true.ToString();
                    tsEfaturaFaturaXmllerineDovizKuruEklenecekMi.Checked = AyarDegeri("Fatura_Xmllerine_Doviz_Kuru_Eklenecek_Mi") == true.ToString();
                    tsEfaturalarSorgudanMiFiltrelenecek.Checked = AyarDegeri("eFaturalar_Sorgudan_Mi_Filtrelenecek") == true.ToString();
                    // Queries for after sending and after cancelling are separate keys. Both are
                    // copied without any check of their content.
                    txtEfaturaGonderildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEfaturaIptalEdildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEfaturaErpFaturaNumarasiCekmeSorgusu.Text = AyarDegeri("Erp_Fatura_Numarasi_Cekme_Sorgusu") ?? "";
                    // Erp_Pay_Payda_Cekme_Sorgusu, Erp_Varsayilan_Depo_Adi and Erp_Sube_Sorgusu
                    // are read in this case alone. The other cases read Erp_Firma_Sube_Sorgusu but
                    // not the plain branch query.
                    txtEfaturaErpPayPaydaCekmeSorgusu.Text = AyarDegeri("Erp_Pay_Payda_Cekme_Sorgusu") ?? "";
                    txtEfaturaErpVarsayilanDepoAdi.Text = AyarDegeri("Erp_Varsayilan_Depo_Adi") ?? "";
                    txtEfaturaErpCariKartListesiSorgusu.Text = AyarDegeri("Erp_Cari_Kart_Listesi_Sorgusu") ?? "";
                    txtEfaturaSqlRowNumberSorgusu.Text = AyarDegeri("Sql_Row_Number_Sorgusu") ?? "";
                    txtEfaturaErpCariBilgileriCekmeSorgusu.Text = AyarDegeri("Erp_Cari_Bilgileri_Cekme_Sorgusu") ?? "";
                    txtEfaturaErpBelgeNumarasiDegistirmeSorgusu.Text = AyarDegeri("Erp_Belge_Numarasi_Degistirme_Sorgusu") ?? "";
                    // The card update query has two keys, one for a single matching record and one
                    // for several, each going into its own box. The same pair is read in every
                    // product case except eDefter.
                    txtEfaturaErpCariKartBirKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa") ?? "";
                    txtEfaturaErpCariKartBirdenFazlaKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa") ?? "";
                    // This key contains "eFatura" in its name, yet the eArsiv, eMM and eSMM cases
                    // read the same key text into their own boxes.
                    txtEfaturaIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text = AyarDegeri("Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu") ?? "";
                    txtEfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text = AyarDegeri("Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu") ?? "";
                    txtEfaturaErpCariEfaturaMukellefiMiKosulu.Text = AyarDegeri("Erp_Cari_Efatura_Mukellefi_Mi_Kosulu") ?? "";
                    txtEfaturaErpVergiSorgusu.Text = AyarDegeri("Erp_Vergi_Sorgusu") ?? "";
                    txtEfaturaErpSubeSorgusu.Text = AyarDegeri("Erp_Sube_Sorgusu") ?? "";
                    txtEfaturaErpFirmaSubeSorgusu.Text = AyarDegeri("Erp_Firma_Sube_Sorgusu") ?? "";
                    // The warning condition and its message are a pair of plain-text settings. All
                    // four invoice cases read them; eIrsaliye reads neither.
                    txtEfaturaErpSqlUyariKosulu.Text = AyarDegeri("Erp_Sql_Uyari_Kosulu") ?? "";
                    txtEfaturaErpSqlUyariMesaji.Text = AyarDegeri("Erp_Sql_Uyari_Mesaji") ?? "";
                    // Account codes are grouped per KDV rate, with four boxes per group whose keys
                    // end in 0, 1, 8 and 18. Only eFatura has the purchase-side groups
                    // (Indirilecek_Kdv and Mal_Alis) besides the sales-side ones.
                    txtEfaturaIndirilecekKdv0.Text = AyarDegeri("Erp_Indirilecek_Kdv0") ?? "";
                    txtEfaturaIndirilecekKdv1.Text = AyarDegeri("Erp_Indirilecek_Kdv1") ?? "";
                    txtEfaturaIndirilecekKdv8.Text = AyarDegeri("Erp_Indirilecek_Kdv8") ?? "";
                    txtEfaturaIndirilecekKdv18.Text = AyarDegeri("Erp_Indirilecek_Kdv18") ?? "";
                    txtEfaturaMalAlis0.Text = AyarDegeri("Erp_Mal_Alis0") ?? "";
                    txtEfaturaMalAlis1.Text = AyarDegeri("Erp_Mal_Alis1") ?? "";
                    txtEfaturaMalAlis8.Text = AyarDegeri("Erp_Mal_Alis8") ?? "";
                    txtEfaturaMalAlis18.Text = AyarDegeri("Erp_Mal_Alis18") ?? "";
                    // The purchase-side discount account has its own key, and the sales side
                    // follows as Erp_Toplam_Iskonto_Hesabi_Satis. The other invoice cases read a
                    // single Erp_Toplam_Iskonto_Hesabi instead, and these keys are not
                    // interchangeable.
                    txtEfaturaToplamIskontoHesabiAlis.Text = AyarDegeri("Erp_Toplam_Iskonto_Hesabi_Alis") ?? "";
                    txtEfaturaHesaplananKdv0.Text = AyarDegeri("Erp_Hesaplanan_Kdv0") ?? "";
                    txtEfaturaHesaplananKdv1.Text = AyarDegeri("Erp_Hesaplanan_Kdv1") ?? "";
                    txtEfaturaHesaplananKdv8.Text = AyarDegeri("Erp_Hesaplanan_Kdv8") ?? "";
                    txtEfaturaHesaplananKdv18.Text = AyarDegeri("Erp_Hesaplanan_Kdv18") ?? "";
                    txtEfaturaYurticiSatislar0.Text = AyarDegeri("Erp_Yurtici_Satislar0") ?? "";
                    txtEfaturaYurticiSatislar1.Text = AyarDegeri("Erp_Yurtici_Satislar1") ?? "";
                    txtEfaturaYurticiSatislar8.Text = AyarDegeri("Erp_Yurtici_Satislar8") ?? "";
                    txtEfaturaYurticiSatislar18.Text = AyarDegeri("Erp_Yurtici_Satislar18") ?? "";
                    txtEfaturaToplamIskontoHesabiSatis.Text = AyarDegeri("Erp_Toplam_Iskonto_Hesabi_Satis") ?? "";
                    break;
                // eArsiv reads a subset of the eFatura keys, under the same key names, into its
                // own tab. It has the _TL queries and the foreign-currency switch. It has none of
                // the incoming-invoice, project, receipt, warehouse or purchase-account settings.
                case (int)UrunTipleri.eArsiv:
                    txtEarsivDetayQuery.Text = AyarDegeri("eBelge_Sorgusu") ?? "";
                    txtEarsivHeaderQuery.Text = AyarDegeri("eBelge_Header_Sorgusu") ?? "";
                    txtEarsivDetayQueryTL.Text = AyarDegeri("eBelge_Sorgusu_TL") ?? "";
                    txtEarsivHeaderQueryTL.Text = AyarDegeri("eBelge_Header_Sorgusu_TL") ?? "";
                    tsEarsivHeaderVeKalemBilgileriAyriSorgulardanAlinsin.Checked = AyarDegeri("Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin") == true.ToString();
                    tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked = AyarDegeri("Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin") == true.ToString();
                    tsEarsivFaturaNumaralariniKonnektorAyarlasin.Checked = AyarDegeri("Fatura_Numaralarini_Konnektor_Ayarlasin") == true.ToString();
                    tsEarsivSeriTakibiErpdenAlinsin.Checked = AyarDegeri("Seri_Takibi_Erpden_Alinsin") == true.ToString();
                    tsEarsivGecmiseDonukFaturaNumarasiVermeAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi") == true.ToString();
                    tsEarsivFaturalariOtomatikGondermeAktifMi.Checked = AyarDegeri("Faturalari_Otomatik_Gonderme_Aktif_Mi") == true.ToString();
                    SecimiAyarla(drpEarsivOtomatikGondermeSekilleri, AyarDegeri("Otomatik_Gonderme_Sekli"));
                    if (!string.IsNullOrEmpty(AyarDegeri("Otomatik_Gonderme_Timer_In_Seconds"))) nudEarsivTimerInSeconds.Value = decimal.Parse(AyarDegeri("Otomatik_Gonderme_Timer_In_Seconds"));
                    tsEarsivEmailBilgilendirmeAktifMi.Checked = AyarDegeri("Email_Bilgilendirme_Aktif_Mi") == true.ToString();
                    txtEarsivAliciMailAdresleri.Text = AyarDegeri("Alici_Mail_Adresleri") ?? "";
                    txtEarsivSmtpSunucuAdresi.Text = AyarDegeri("Smtp_Sunucu_Adresi") ?? "";
                    txtEarsivSmtpPortNumarasi.Text = AyarDegeri("Smtp_Port_Numarasi") ?? "";
                    txtEarsivSmtpKullaniciAdi.Text = AyarDegeri("Smtp_Kullanici_Adi") ?? "";
                    // The same decrypt-if-present step as the database password. The SMTP password
                    // key is the same in every invoice case.
                    txtEarsivSmtpKullaniciSifre.Text = !string.IsNullOrEmpty(AyarDegeri("Smtp_Kullanici_Sifre")) ? sifreleyici.Decrypt(AyarDegeri("Smtp_Kullanici_Sifre")) : "";
                    cbEarsivSmtpSslGerekliMi.Checked = AyarDegeri("Smtp_Ssl_Gerekli_Mi") == true.ToString();
                    tsEarsivCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    tsEarsivGecmiseDonukCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    // The keys come in a different order than in the eFatura case, which does not
                    // matter because each line looks its key up by name.
                    tsEarsivMuhasebeFisAktarimiAktifMi.Checked = AyarDegeri("Muhasebe_Fis_Aktarimi_Aktif_Mi") == true.ToString();
                    tsEarsivIndirimleriKonnektorHesaplasin.Checked = AyarDegeri("Indirimleri_Konnektor_Hesaplasin") == true.ToString();
                    tsEarsivVergilerErpdenAlinsin.Checked = AyarDegeri("Vergiler_Erpden_Alinsin") == true.ToString();
                    tsEarsivMalHizmetTutariErpdenAlinsin.Checked = AyarDegeri("Mal_Hizmet_Tutari_Erpden_Alinsin") == true.ToString();
                    tsEarsivMalHizmetToplamTutariErpdenAlinsin.Checked = AyarDegeri("Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin") == true.ToString();
                    tsEarsivToplamIskontoErpdenAlinsin.Checked = AyarDegeri("Toplam_Iskonto_Erpden_Alinsin") == true.ToString();
                    tsEarsivVergilerDahilToplamTutarErpdenAlinsin.Checked = AyarDegeri("Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin") == true.ToString();
                    tsEarsivOdenecekTutarErpdenAlinsin.Checked = AyarDegeri("Odenecek_Tutar_Erpden_Alinsin") == true.ToString();
                    tsEarsivErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi.Checked = AyarDegeri("Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi") == true.ToString();
                    tsEarsivFaturalariMukellefListesineGoreAyir.Checked = AyarDegeri("Faturalari_Mukellef_Listesine_Gore_Ayir") == true.ToString();
                    tsEarsivErpyeAktarilmaAktifMi.Checked = AyarDegeri("Belgelerin_Erpye_Aktarilmasi_Aktif_Mi") == true.ToString();
                    tsEarsivKayitliFaturalariCikar.Checked = AyarDegeri("Kayitli_Faturalari_Cikar") == true.ToString();
                    tsEarsivIndirimlerNotAlaninaYazilsin.Checked = AyarDegeri("Indirimler_Not_Alanina_Yazilsin") == true.ToString();
                    tsEarsivNotAlaninaDovizliFaturalarinTlTutariYazilsin.Checked = AyarDegeri("Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin") == true.ToString();
                    txtEarsivBarkodlanacakBilgiler.Text = AyarDegeri("Barkodlanacak_Bilgiler") ?? "";
                    txtEarsivTutarKontrolEdilmeyecekVknTcknler.Text = AyarDegeri("Tutar_Kontrol_Edilmeyecek_VknTcknler") ?? "";
                    txtEarsivGonderildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEarsivIptalEdildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEarsivErpFaturaNumarasiCekmeSorgusu.Text = AyarDegeri("Erp_Fatura_Numarasi_Cekme_Sorgusu") ?? "";
                    txtEarsivErpCariKartListesiSorgusu.Text = AyarDegeri("Erp_Cari_Kart_Listesi_Sorgusu") ?? "";
                    txtEarsivSqlRowNumberSorgusu.Text = AyarDegeri("Sql_Row_Number_Sorgusu") ?? "";
                    txtEarsivErpCariBilgileriCekmeSorgusu.Text = AyarDegeri("Erp_Cari_Bilgileri_Cekme_Sorgusu") ?? "";
                    tsEarsivErpyeAktarildiktanSonraArsiveKaldirilsinMi.Checked = AyarDegeri("Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi") == true.ToString();
                    txtEarsivErpBelgeNumarasiDegistirmeSorgusu.Text = AyarDegeri("Erp_Belge_Numarasi_Degistirme_Sorgusu") ?? "";
                    txtEarsivErpCariKartBirKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa") ?? "";
                    txtEarsivErpCariKartBirdenFazlaKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa") ?? "";
                    txtEarsivIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text = AyarDegeri("Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu") ?? "";
                    txtEarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text = AyarDegeri("Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu") ?? "";
                    txtEarsivErpCariEfaturaMukellefiMiKosulu.Text = AyarDegeri("Erp_Cari_Efatura_Mukellefi_Mi_Kosulu") ?? "";
                    txtEarsivErpVergiSorgusu.Text = AyarDegeri("Erp_Vergi_Sorgusu") ?? "";
                    txtEarsivErpFirmaSubeSorgusu.Text = AyarDegeri("Erp_Firma_Sube_Sorgusu") ?? "";
                    txtEarsivErpSqlUyariKosulu.Text = AyarDegeri("Erp_Sql_Uyari_Kosulu") ?? "";
                    txtEarsivErpSqlUyariMesaji.Text = AyarDegeri("Erp_Sql_Uyari_Mesaji") ?? "";
                    txtEarsivHesaplananKdv0.Text = AyarDegeri("Erp_Hesaplanan_Kdv0") ?? "";
                    txtEarsivHesaplananKdv1.Text = AyarDegeri("Erp_Hesaplanan_Kdv1") ?? "";
                    txtEarsivHesaplananKdv8.Text = AyarDegeri("Erp_Hesaplanan_Kdv8") ?? "";
                    txtEarsivHesaplananKdv18.Text = AyarDegeri("Erp_Hesaplanan_Kdv18") ?? "";
                    txtEarsivYurticiSatislar0.Text = AyarDegeri("Erp_Yurtici_Satislar0") ?? "";
                    txtEarsivYurticiSatislar1.Text = AyarDegeri("Erp_Yurtici_Satislar1") ?? "";
                    txtEarsivYurticiSatislar8.Text = AyarDegeri("Erp_Yurtici_Satislar8") ?? "";
                    txtEarsivYurticiSatislar18.Text = AyarDegeri("Erp_Yurtici_Satislar18") ?? "";
                    // A single discount account key, unlike the Alis and Satis pair of eFatura.
                    txtEarsivToplamIskontoHesabi.Text = AyarDegeri("Erp_Toplam_Iskonto_Hesabi") ?? "";
                    break;
                // eMM reads the eArsiv set of keys into the eMm controls, without the _TL queries
                // and without the foreign-currency-to-TL switch.
                case (int)UrunTipleri.eMM:
                    txtEmmDetayQuery.Text = AyarDegeri("eBelge_Sorgusu") ?? "";
                    txtEmmHeaderQuery.Text = AyarDegeri("eBelge_Header_Sorgusu") ?? "";
                    tsEmmHeaderVeKalemBilgileriAyriSorgulardanAlinsin.Checked = AyarDegeri("Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin") == true.ToString();
                    tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked = AyarDegeri("Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin") == true.ToString();
                    tsEmmFaturaNumaralariniKonnektorAyarlasin.Checked = AyarDegeri("Fatura_Numaralarini_Konnektor_Ayarlasin") == true.ToString();
                    tsEmmSeriTakibiErpdenAlinsin.Checked = AyarDegeri("Seri_Takibi_Erpden_Alinsin") == true.ToString();
                    tsEmmGecmiseDonukFaturaNumarasiVermeAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi") == true.ToString();
                    tsEmmFaturalariOtomatikGondermeAktifMi.Checked = AyarDegeri("Faturalari_Otomatik_Gonderme_Aktif_Mi") == true.ToString();
                    SecimiAyarla(drpEmmOtomatikGondermeSekilleri, AyarDegeri("Otomatik_Gonderme_Sekli"));
                    // Same parse rule as the eFatura timer: non-numeric stored text throws here.
                    if (!string.IsNullOrEmpty(AyarDegeri("Otomatik_Gonderme_Timer_In_Seconds"))) nudEmmTimerInSeconds.Value = decimal.Parse(AyarDegeri("Otomatik_Gonderme_Timer_In_Seconds"));
                    tsEmmEmailBilgilendirmeAktifMi.Checked = AyarDegeri("Email_Bilgilendirme_Aktif_Mi") == true.ToString();
                    txtEmmAliciMailAdresleri.Text = AyarDegeri("Alici_Mail_Adresleri") ?? "";
                    txtEmmSmtpSunucuAdresi.Text = AyarDegeri("Smtp_Sunucu_Adresi") ?? "";
                    txtEmmSmtpPortNumarasi.Text = AyarDegeri("Smtp_Port_Numarasi") ?? "";
                    txtEmmSmtpKullaniciAdi.Text = AyarDegeri("Smtp_Kullanici_Adi") ?? "";
                    txtEmmSmtpKullaniciSifre.Text = !string.IsNullOrEmpty(AyarDegeri("Smtp_Kullanici_Sifre")) ? sifreleyici.Decrypt(AyarDegeri("Smtp_Kullanici_Sifre")) : "";
                    cbEmmSmtpSslGerekliMi.Checked = AyarDegeri("Smtp_Ssl_Gerekli_Mi") == true.ToString();
                    tsEmmCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    tsEmmGecmiseDonukCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    tsEmmMuhasebeFisAktarimiAktifMi.Checked = AyarDegeri("Muhasebe_Fis_Aktarimi_Aktif_Mi") == true.ToString();
                    tsEmmIndirimleriKonnektorHesaplasin.Checked = AyarDegeri("Indirimleri_Konnektor_Hesaplasin") == true.ToString();
                    tsEmmVergilerErpdenAlinsin.Checked = AyarDegeri("Vergiler_Erpden_Alinsin") == true.ToString();
                    tsEmmMalHizmetTutariErpdenAlinsin.Checked = AyarDegeri("Mal_Hizmet_Tutari_Erpden_Alinsin") == true.ToString();
                    tsEmmMalHizmetToplamTutariErpdenAlinsin.Checked = AyarDegeri("Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin") == true.ToString();
                    tsEmmToplamIskontoErpdenAlinsin.Checked = AyarDegeri("Toplam_Iskonto_Erpden_Alinsin") == true.ToString();
                    tsEmmVergilerDahilToplamTutarErpdenAlinsin.Checked = AyarDegeri("Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin") == true.ToString();
                    tsEmmOdenecekTutarErpdenAlinsin.Checked = AyarDegeri("Odenecek_Tutar_Erpden_Alinsin") == true.ToString();
                    tsEmmFaturalariMukellefListesineGoreAyir.Checked = AyarDegeri("Faturalari_Mukellef_Listesine_Gore_Ayir") == true.ToString();
                    tsEmmErpyeAktarilmaAktifMi.Checked = AyarDegeri("Belgelerin_Erpye_Aktarilmasi_Aktif_Mi") == true.ToString();
                    tsEmmKayitliFaturalariCikar.Checked = AyarDegeri("Kayitli_Faturalari_Cikar") == true.ToString();
                    tsEmmIndirimlerNotAlaninaYazilsin.Checked = AyarDegeri("Indirimler_Not_Alanina_Yazilsin") == true.ToString();
                    tsEmmNotAlaninaDovizliFaturalarinTlTutariYazilsin.Checked = AyarDegeri("Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin") == true.ToString();
                    txtEmmBarkodlanacakBilgiler.Text = AyarDegeri("Barkodlanacak_Bilgiler") ?? "";
                    txtEmmTutarKontrolEdilmeyecekVknTcknler.Text = AyarDegeri("Tutar_Kontrol_Edilmeyecek_VknTcknler") ?? "";
                    txtEmmGonderildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEmmErpFaturaNumarasiCekmeSorgusu.Text = AyarDegeri("Erp_Fatura_Numarasi_Cekme_Sorgusu") ?? "";
                    txtEmmErpCariKartListesiSorgusu.Text = AyarDegeri("Erp_Cari_Kart_Listesi_Sorgusu") ?? "";
                    txtEmmSqlRowNumberSorgusu.Text = AyarDegeri("Sql_Row_Number_Sorgusu") ?? "";
                    txtEmmErpCariBilgileriCekmeSorgusu.Text = AyarDegeri("Erp_Cari_Bilgileri_Cekme_Sorgusu") ?? "";
                    tsEmmErpyeAktarildiktanSonraArsiveKaldirilsinMi.Checked = AyarDegeri("Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi") == true.ToString();
                    txtEmmErpBelgeNumarasiDegistirmeSorgusu.Text = AyarDegeri("Erp_Belge_Numarasi_Degistirme_Sorgusu") ?? "";
                    txtEmmErpCariKartBirKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa") ?? "";
                    txtEmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa") ?? "";
                    txtEmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text = AyarDegeri("Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu") ?? "";
                    txtEmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text = AyarDegeri("Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu") ?? "";
                    txtEmmErpCariEfaturaMukellefiMiKosulu.Text = AyarDegeri("Erp_Cari_Efatura_Mukellefi_Mi_Kosulu") ?? "";
                    txtEmmErpVergiSorgusu.Text = AyarDegeri("Erp_Vergi_Sorgusu") ?? "";
                    txtEmmErpFirmaSubeSorgusu.Text = AyarDegeri("Erp_Firma_Sube_Sorgusu") ?? "";
                    txtEmmErpSqlUyariKosulu.Text = AyarDegeri("Erp_Sql_Uyari_Kosulu") ?? "";
                    txtEmmErpSqlUyariMesaji.Text = AyarDegeri("Erp_Sql_Uyari_Mesaji") ?? "";
                    txtEmmHesaplananKdv0.Text = AyarDegeri("Erp_Hesaplanan_Kdv0") ?? "";
                    txtEmmHesaplananKdv1.Text = AyarDegeri("Erp_Hesaplanan_Kdv1") ?? "";
                    txtEmmHesaplananKdv8.Text = AyarDegeri("Erp_Hesaplanan_Kdv8") ?? "";
                    txtEmmHesaplananKdv18.Text = AyarDegeri("Erp_Hesaplanan_Kdv18") ?? "";
                    txtEmmYurticiSatislar0.Text = AyarDegeri("Erp_Yurtici_Satislar0") ?? "";
                    txtEmmYurticiSatislar1.Text = AyarDegeri("Erp_Yurtici_Satislar1") ?? "";
                    txtEmmYurticiSatislar8.Text = AyarDegeri("Erp_Yurtici_Satislar8") ?? "";
                    txtEmmYurticiSatislar18.Text = AyarDegeri("Erp_Yurtici_Satislar18") ?? "";
                    txtEmmToplamIskontoHesabi.Text = AyarDegeri("Erp_Toplam_Iskonto_Hesabi") ?? "";
                    break;
                // eSMM reads the same keys as the eMM case, into the eSmm controls.
                case (int)UrunTipleri.eSMM:
                    txtEsmmDetayQuery.Text = AyarDegeri("eBelge_Sorgusu") ?? "";
                    txtEsmmHeaderQuery.Text = AyarDegeri("eBelge_Header_Sorgusu") ?? "";
                    tsEsmmHeaderVeKalemBilgileriAyriSorgulardanAlinsin.Checked = AyarDegeri("Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin") == true.ToString();
                    tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked = AyarDegeri("Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin") == true.ToString();
                    tsEsmmFaturaNumaralariniKonnektorAyarlasin.Checked = AyarDegeri("Fatura_Numaralarini_Konnektor_Ayarlasin") == true.ToString();
                    tsEsmmSeriTakibiErpdenAlinsin.Checked = AyarDegeri("Seri_Takibi_Erpden_Alinsin") == true.ToString();
                    tsEsmmGecmiseDonukFaturaNumarasiVermeAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi") == true.ToString();
                    tsEsmmFaturalariOtomatikGondermeAktifMi.Checked = AyarDegeri("Faturalari_Otomatik_Gonderme_Aktif_Mi") == true.ToString();
                    SecimiAyarla(drpEsmmOtomatikGondermeSekilleri, AyarDegeri("Otomatik_Gonderme_Sekli"));
                    if (!string.IsNullOrEmpty(AyarDegeri("Otomatik_Gonderme_Timer_In_Seconds"))) nudEsmmTimerInSeconds.Value = decimal.Parse(AyarDegeri("Otomatik_Gonderme_Timer_In_Seconds"));
                    tsEsmmEmailBilgilendirmeAktifMi.Checked = AyarDegeri("Email_Bilgilendirme_Aktif_Mi") == true.ToString();
                    txtEsmmAliciMailAdresleri.Text = AyarDegeri("Alici_Mail_Adresleri") ?? "";
                    txtEsmmSmtpSunucuAdresi.Text = AyarDegeri("Smtp_Sunucu_Adresi") ?? "";
                    txtEsmmSmtpPortNumarasi.Text = AyarDegeri("Smtp_Port_Numarasi") ?? "";
                    txtEsmmSmtpKullaniciAdi.Text = AyarDegeri("Smtp_Kullanici_Adi") ?? "";
                    txtEsmmSmtpKullaniciSifre.Text = !string.IsNullOrEmpty(AyarDegeri("Smtp_Kullanici_Sifre")) ? sifreleyici.Decrypt(AyarDegeri("Smtp_Kullanici_Sifre")) : "";
                    cbEsmmSmtpSslGerekliMi.Checked = AyarDegeri("Smtp_Ssl_Gerekli_Mi") == true.ToString();
                    tsEsmmCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    tsEsmmGecmiseDonukCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    tsEsmmMuhasebeFisAktarimiAktifMi.Checked = AyarDegeri("Muhasebe_Fis_Aktarimi_Aktif_Mi") == true.ToString();
                    tsEsmmIndirimleriKonnektorHesaplasin.Checked = AyarDegeri("Indirimleri_Konnektor_Hesaplasin") == true.ToString();
                    tsEsmmVergilerErpdenAlinsin.Checked = AyarDegeri("Vergiler_Erpden_Alinsin") == true.ToString();
                    tsEsmmMalHizmetTutariErpdenAlinsin.Checked = AyarDegeri("Mal_Hizmet_Tutari_Erpden_Alinsin") == true.ToString();
                    tsEsmmMalHizmetToplamTutariErpdenAlinsin.Checked = AyarDegeri("Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin") == true.ToString();
                    tsEsmmToplamIskontoErpdenAlinsin.Checked = AyarDegeri("Toplam_Iskonto_Erpden_Alinsin") == true.ToString();
                    tsEsmmVergilerDahilToplamTutarErpdenAlinsin.Checked = AyarDegeri("Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin") == true.ToString();
                    tsEsmmOdenecekTutarErpdenAlinsin.Checked = AyarDegeri("Odenecek_Tutar_Erpden_Alinsin") == true.ToString();
                    tsEsmmFaturalariMukellefListesineGoreAyir.Checked = AyarDegeri("Faturalari_Mukellef_Listesine_Gore_Ayir") == true.ToString();
                    tsEsmmErpyeAktarilmaAktifMi.Checked = AyarDegeri("Belgelerin_Erpye_Aktarilmasi_Aktif_Mi") == true.ToString();
                    tsEsmmKayitliFaturalariCikar.Checked = AyarDegeri("Kayitli_Faturalari_Cikar") == true.ToString();
                    tsEsmmIndirimlerNotAlaninaYazilsin.Checked = AyarDegeri("Indirimler_Not_Alanina_Yazilsin") == true.ToString();
                    tsEsmmNotAlaninaDovizliFaturalarinTlTutariYazilsin.Checked = AyarDegeri("Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin") == true.ToString();
                    txtEsmmBarkodlanacakBilgiler.Text = AyarDegeri("Barkodlanacak_Bilgiler") ?? "";
                    txtEsmmTutarKontrolEdilmeyecekVknTcknler.Text = AyarDegeri("Tutar_Kontrol_Edilmeyecek_VknTcknler") ?? "";
                    txtEsmmGonderildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEsmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEsmmErpFaturaNumarasiCekmeSorgusu.Text = AyarDegeri("Erp_Fatura_Numarasi_Cekme_Sorgusu") ?? "";
                    txtEsmmErpCariKartListesiSorgusu.Text = AyarDegeri("Erp_Cari_Kart_Listesi_Sorgusu") ?? "";
                    txtEsmmSqlRowNumberSorgusu.Text = AyarDegeri("Sql_Row_Number_Sorgusu") ?? "";
                    txtEsmmErpCariBilgileriCekmeSorgusu.Text = AyarDegeri("Erp_Cari_Bilgileri_Cekme_Sorgusu") ?? "";
                    tsEsmmErpyeAktarildiktanSonraArsiveKaldirilsinMi.Checked = AyarDegeri("Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi") == true.ToString();
                    txtEsmmErpBelgeNumarasiDegistirmeSorgusu.Text = AyarDegeri("Erp_Belge_Numarasi_Degistirme_Sorgusu") ?? "";
                    txtEsmmErpCariKartBirKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa") ?? "";
                    txtEsmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa") ?? "";
                    txtEsmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text = AyarDegeri("Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu") ?? "";
                    txtEsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text = AyarDegeri("Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu") ?? "";
                    txtEsmmErpCariEfaturaMukellefiMiKosulu.Text = AyarDegeri("Erp_Cari_Efatura_Mukellefi_Mi_Kosulu") ?? "";
                    txtEsmmErpVergiSorgusu.Text = AyarDegeri("Erp_Vergi_Sorgusu") ?? "";
                    txtEsmmErpFirmaSubeSorgusu.Text = AyarDegeri("Erp_Firma_Sube_Sorgusu") ?? "";
                    txtEsmmErpSqlUyariKosulu.Text = AyarDegeri("Erp_Sql_Uyari_Kosulu") ?? "";
                    txtEsmmErpSqlUyariMesaji.Text = AyarDegeri("Erp_Sql_Uyari_Mesaji") ?? "";
                    txtEsmmHesaplananKdv0.Text = AyarDegeri("Erp_Hesaplanan_Kdv0") ?? "";
                    txtEsmmHesaplananKdv1.Text = AyarDegeri("Erp_Hesaplanan_Kdv1") ?? "";
                    txtEsmmHesaplananKdv8.Text = AyarDegeri("Erp_Hesaplanan_Kdv8") ?? "";
                    txtEsmmHesaplananKdv18.Text = AyarDegeri("Erp_Hesaplanan_Kdv18") ?? "";
                    txtEsmmYurticiSatislar0.Text = AyarDegeri("Erp_Yurtici_Satislar0") ?? "";
                    txtEsmmYurticiSatislar1.Text = AyarDegeri("Erp_Yurtici_Satislar1") ?? "";
                    txtEsmmYurticiSatislar8.Text = AyarDegeri("Erp_Yurtici_Satislar8") ?? "";
                    txtEsmmYurticiSatislar18.Text = AyarDegeri("Erp_Yurtici_Satislar18") ?? "";
                    txtEsmmToplamIskontoHesabi.Text = AyarDegeri("Erp_Toplam_Iskonto_Hesabi") ?? "";
                    break;
                // eDefter has no switches and no queries besides eBelge_Sorgusu. Its ledger fields
                // are plain text except the two fiscal-year dates.
                case (int)UrunTipleri.eDefter:
                    txtEdefterQuery.Text = AyarDegeri("eBelge_Sorgusu") ?? "";
                    txtDefterSubeKodu.Text = AyarDegeri("Defter_Sube_Kodu") ?? "";
                    txtDefteriHazirlayan.Text = AyarDegeri("Defteri_Hazirlayan_Adi") ?? "";
                    txtYevmiyeDefterDili.Text = AyarDegeri("Yevmiye_Defterinin_Dili") ?? "";
                    txtYevmiyeDefterParaBirimi.Text = AyarDegeri("Yevmiye_Defterinin_Para_Birimi") ?? "";
                    // Dates are parsed with ParseExact in the invariant culture, so the stored
                    // text must be exactly in yyyy-MM-dd HH:mm:ss form. Any other text throws
                    // FormatException, while an empty or missing value keeps the picker's current
                    // date.
                    if (!string.IsNullOrEmpty(AyarDegeri("Dokuman_Mali_Yil_Baslangic_Tarihi"))) dtpDokumanMaliYilBaslangic.Value = DateTime.ParseExact(AyarDegeri("Dokuman_Mali_Yil_Baslangic_Tarihi"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    if (!string.IsNullOrEmpty(AyarDegeri("Dokuman_Mali_Yil_Bitis_Tarihi"))) dtpDokumanMaliYilBitis.Value = DateTime.ParseExact(AyarDegeri("Dokuman_Mali_Yil_Bitis_Tarihi"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    // Setting Text from code does not raise KeyPress, so the digit filter of this
                    // box does not apply here and the stored count is shown as it is.
                    txtParcalananDefterlerdekiKayitSayisi.Text = AyarDegeri("Parcalanan_Defterler_Icerisindeki_Kayit_Sayisi") ?? "";
                    break;
                // eIrsaliye has its own numbering, back-dating, after-send and after-cancel keys,
                // with Irsaliye in their names. It reads Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu in
                // place of the e-invoice condition. It has no automatic sending, e-mail or account
                // settings.
                case (int)UrunTipleri.eIrsaliye:
                    txtEirsaliyeQuery.Text = AyarDegeri("eBelge_Sorgusu") ?? "";
                    tsEirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin.Checked = AyarDegeri("Irsaliye_Numaralarini_Konnektor_Ayarlasin") == true.ToString();
                    tsEirsaliyeSeriTakibiErpdenAlinsin.Checked = AyarDegeri("Seri_Takibi_Erpden_Alinsin") == true.ToString();
                    tsEirsaliyeGecmiseDonukIrsaliyeNumarasiVermeAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Irsaliye_Numarasi_Verme_Aktif_Mi") == true.ToString();
                    tsEirsaliyeCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    tsEirsaliyeGecmiseDonukCokluDizaynKullanimiAktifMi.Checked = AyarDegeri("Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi") == true.ToString();
                    // Kayitli_Irsaliyeleri_Cikar takes the place of the invoice cases'
                    // Kayitli_Faturalari_Cikar key.
                    tsEirsaliyeKayitliIrsaliyeleriCikar.Checked = AyarDegeri("Kayitli_Irsaliyeleri_Cikar") == true.ToString();
                    txtEirsaliyeBarkodlanacakBilgiler.Text = AyarDegeri("Barkodlanacak_Bilgiler") ?? "";
                    txtEirsaliyeErpIrsaliyeNumarasiCekmeSorgusu.Text = AyarDegeri("Erp_Irsaliye_Numarasi_Cekme_Sorgusu") ?? "";
                    txtEirsaliyeErpCariBilgileriCekmeSorgusu.Text = AyarDegeri("Erp_Cari_Bilgileri_Cekme_Sorgusu") ?? "";
                    txtEirsaliyeErpCariKartListesiSorgusu.Text = AyarDegeri("Erp_Cari_Kart_Listesi_Sorgusu") ?? "";
                    txtEirsaliyeGonderildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Irsaliye_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu.Text = AyarDegeri("Irsaliye_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu") ?? "";
                    txtEirsaliyeErpCariKartBirKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa") ?? "";
                    txtEirsaliyeErpCariKartBirdenFazlaKayitEslesiyorsa.Text = AyarDegeri("Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa") ?? "";
                    txtEirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text = AyarDegeri("Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu") ?? "";
                    txtEirsaliyeErpCariEirsaliyeMukellefiMiKosulu.Text = AyarDegeri("Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu") ?? "";
                    txtEirsaliyeErpVergiSorgusu.Text = AyarDegeri("Erp_Vergi_Sorgusu") ?? "";
                    txtEirsaliyeErpFirmaSubeSorgusu.Text = AyarDegeri("Erp_Firma_Sube_Sorgusu") ?? "";
                    break;
            }
        }

        /// <summary>
        /// The stored value of the connection's setting, or null when it has none.
        /// </summary>
        private string AyarDegeri(string ayarAdi)
        {
            // Searches the connection's setting list by exact, case-sensitive key; with duplicate
            // keys the first one wins. baglanti must not be null, which FormuHazirla ensures by
            // calling this only after its null check.
            eF_Erp_Baglanti_Ayarlari ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == ayarAdi);
            // A setting that exists with an empty value returns "". The callers' IsNullOrEmpty and
            // ?? steps treat that the same as a missing one.
            return ayar != null ? ayar.Ayar_Degeri : null;
        }

        /// <summary>
        /// Selects the list item whose text was stored; a missing value leaves the list as it is.
        /// </summary>
        private static void SecimiAyarla(RadDropDownList drp, string metin)
        {
            // Matches the item text exactly. No match, including a null metin against items that
            // have text, leaves the current selection untouched. Being static, it uses only its
            // arguments and can serve any of the lists.
            RadListDataItem item = drp.Items.FirstOrDefault(x => x.Text == metin);
            if (item != null)
                item.Selected = true;
        }
    }
}
