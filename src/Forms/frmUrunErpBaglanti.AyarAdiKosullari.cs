/*
 * Static predicates that each test one settings record, an eF_Erp_Baglanti_Ayarlari, by comparing
 * its Ayar_Adi with a single fixed key string using C# string ==, which is ordinal and
 * case-sensitive. They hold no state and touch no form members, so they can be passed as method
 * groups wherever a Func<eF_Erp_Baglanti_Ayarlari, bool> or Predicate<eF_Erp_Baglanti_Ayarlari> is
 * expected. The members come in numbered sets with suffix 1, 2 and 3, and a predicate in one set
 * tests exactly the same key string as its namesake in the others, so the copies return identical
 * results for any record. A record whose Ayar_Adi is null makes every predicate return false,
 * while a null record throws NullReferenceException on the property read.
 */
using selveLin.Tools;
using System.Windows.Forms;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Match is on the whole string: "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin"
        /// returns true, but the same text in lower case, or with a trailing space, returns false,
        /// because == compares char by char with no trimming or case folding.
        /// </summary>
        private static bool IsNotAlaninaDovizliFaturalarinTlTutariYazilsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin";
        /// <summary>
        /// Returns true only for the exact key "Barkodlanacak_Bilgiler"; the record's other
        /// properties are never read, so two records carrying this key both match.
        /// </summary>
        private static bool IsBarkodlanacakBilgiler1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Barkodlanacak_Bilgiler";
        /// <summary>
        /// The mixed-case "VknTcknler" segment must match character for character; a stored key
        /// spelled "Vkntcknler" would make this return false.
        /// </summary>
        private static bool IsTutarKontrolEdilmeyecekVknTcknler1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Tutar_Kontrol_Edilmeyecek_VknTcknler";
        /// <summary>
        /// If this key text is edited, the copies with suffix 2 and 3 must be edited identically,
        /// or the sets would start matching different records.
        /// </summary>
        private static bool IsFaturaGonderildiktenSonraErpdeCalisacakSorgu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu";
        private static bool IsFaturaIptalEdildiktenSonraErpdeCalisacakSorgu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu";
        /// <summary>
        /// Shares the "Erp_" prefix with many keys here, but that prefix alone never matches:
        /// "Erp_Fatura_Numarasi" is shorter than the literal and compares unequal.
        /// </summary>
        private static bool IsErpFaturaNumarasiCekmeSorgusu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Fatura_Numarasi_Cekme_Sorgusu";
        private static bool IsErpCariKartListesiSorgusu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Kart_Listesi_Sorgusu";
        /// <summary>
        /// Pure function of its argument: calling it repeatedly on the same record always gives the
        /// same answer, so callers may evaluate it in any order or more than once.
        /// </summary>
        private static bool IsSqlRowNumberSorgusu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Sql_Row_Number_Sorgusu";
        private static bool IsErpCariBilgileriCekmeSorgusu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Bilgileri_Cekme_Sorgusu";
        private static bool IsErpBelgeNumarasiDegistirmeSorgusu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Belge_Numarasi_Degistirme_Sorgusu";
        /// <summary>
        /// This key and the next differ only after "Erp_Cari_Kart_Guncelleme_Sorgusu_", with
        /// "Bir_Kayit" here against "Birden_Fazla_Kayit" next, so a record matches at most one of
        /// the two.
        /// </summary>
        private static bool IsErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa";
        /// <summary>
        /// Compared with the previous key, the extra "den_Fazla" makes the strings unequal in
        /// length, so == rejects the other key without any prefix ambiguity.
        /// </summary>
        private static bool IsErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa";
        /// <summary>
        /// The lower-case "e" in "eFatura" is part of the key; a record stored with "EFatura"
        /// returns false here.
        /// </summary>
        private static bool IsIhracatVeYolcuBeraberCarilerininEFaturaOlarakIsaretlenmesiSorgusu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu";
        private static bool IsCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu";
        /// <summary>
        /// Here "Efatura" is spelled with a capital E followed by lower case, unlike the "eFatura"
        /// segment of the previous key, and each literal matches only its own spelling.
        /// </summary>
        private static bool IsErpCariEfaturaMukellefiMiKosulu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu";
        private static bool IsErpVergiSorgusu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Vergi_Sorgusu";
        private static bool IsErpFirmaSubeSorgusu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Firma_Sube_Sorgusu";
        /// <summary>
        /// This key and the next share "Erp_Sql_Uyari_" and differ only in "Kosulu" versus
        /// "Mesaji", so one record cannot satisfy both.
        /// </summary>
        private static bool IsErpSqlUyariKosulu1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Sql_Uyari_Kosulu";
        private static bool IsErpSqlUyariMesaji1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Sql_Uyari_Mesaji";
        /// <summary>
        /// The 0 is part of the key, "Erp_Hesaplanan_Kdv0"; the trailing _1 in the method name is
        /// only the set suffix, and IsErpHesaplananKdv0_2 tests the identical string.
        /// </summary>
        private static bool IsErpHesaplananKdv0_1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Hesaplanan_Kdv0";
        /// <summary>
        /// Exact equality keeps this apart from the Kdv18 key: "Erp_Hesaplanan_Kdv1" has 19
        /// characters and "Erp_Hesaplanan_Kdv18" has 20, so a Kdv18 record returns false here even
        /// though it starts with this text.
        /// </summary>
        private static bool IsErpHesaplananKdv1_1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Hesaplanan_Kdv1";
        private static bool IsErpHesaplananKdv8_1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Hesaplanan_Kdv8";
        /// <summary>
        /// Returns true only for "Erp_Hesaplanan_Kdv18"; a record with "Erp_Hesaplanan_Kdv1" or
        /// "Erp_Hesaplanan_Kdv8" returns false.
        /// </summary>
        private static bool IsErpHesaplananKdv18_1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Hesaplanan_Kdv18";
        /// <summary>
        /// Same 0, 1, 8, 18 pattern as the Kdv keys above, with "Erp_Yurtici_Satislar" as the stem;
        /// the digits belong to the key and the _1 to the set.
        /// </summary>
        private static bool IsErpYurticiSatislar0_1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Yurtici_Satislar0";
        private static bool IsErpYurticiSatislar1_1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Yurtici_Satislar1";
        private static bool IsErpYurticiSatislar8_1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Yurtici_Satislar8";
        /// <summary>
        /// "Erp_Yurtici_Satislar18" is matched only in full; the shorter "Erp_Yurtici_Satislar1"
        /// fails on length, and so does this key when tested by the Satislar1 predicate.
        /// </summary>
        private static bool IsErpYurticiSatislar18_1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Yurtici_Satislar18";
        private static bool IsErpToplamIskontoHesabi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Toplam_Iskonto_Hesabi";
        /// <summary>
        /// The embedded English word "Header" is part of the literal, so only that exact mixed
        /// spelling is accepted.
        /// </summary>
        private static bool IsFaturaHeaderVeKalemBilgileriAyriSorgulardanAlinsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin";
        /// <summary>
        /// This key contains every character of the next key's stem,
        /// "Fatura_Numaralarini_Konnektor_", but continues with "Yazdirma_Aninda_Ayarlasin", so it
        /// and the next predicate never both return true.
        /// </summary>
        private static bool IsFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin";
        private static bool IsFaturaNumaralariniKonnektorAyarlasin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Numaralarini_Konnektor_Ayarlasin";
        private static bool IsSeriTakibiErpdenAlinsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Seri_Takibi_Erpden_Alinsin";
        private static bool IsGecmiseDonukFaturaNumarasiVermeAktifMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi";
        /// <summary>
        /// Key names ending in "_Mi" keep that suffix in the literal; a stored
        /// "Faturalari_Otomatik_Gonderme_Aktif" without it returns false.
        /// </summary>
        private static bool IsFaturalariOtomatikGondermeAktifMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Faturalari_Otomatik_Gonderme_Aktif_Mi";
        private static bool IsOtomatikGondermeSekli1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Otomatik_Gonderme_Sekli";
        /// <summary>
        /// Only the key string is tested here; the record's value is not read or parsed, so a
        /// record matches whether its value is numeric or not.
        /// </summary>
        private static bool IsOtomatikGondermeTimerInSeconds1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Otomatik_Gonderme_Timer_In_Seconds";
        private static bool IsEmailBilgilendirmeAktifMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Email_Bilgilendirme_Aktif_Mi";
        private static bool IsAliciMailAdresleri1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Alici_Mail_Adresleri";
        /// <summary>
        /// The SMTP-related keys from here through the Ssl key each test one distinct literal, so
        /// any one record matches at most one of them in a set.
        /// </summary>
        private static bool IsSmtpSunucuAdresi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Sunucu_Adresi";
        private static bool IsSmtpPortNumarasi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Port_Numarasi";
        private static bool IsSmtpKullaniciAdi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Kullanici_Adi";
        private static bool IsSmtpKullaniciSifre1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Kullanici_Sifre";
        private static bool IsSmtpSslGerekliMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Ssl_Gerekli_Mi";
        /// <summary>
        /// This key is a suffix of the next one: "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi"
        /// ends with "Coklu_Dizayn_Kullanimi_Aktif_Mi", but == needs the whole string, so that
        /// longer key returns false here.
        /// </summary>
        private static bool IsCokluDizaynKullanimiAktifMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Coklu_Dizayn_Kullanimi_Aktif_Mi";
        private static bool IsGecmiseDonukCokluDizaynKullanimiAktifMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi";
        private static bool IsMuhasebeFisAktarimiAktifMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Muhasebe_Fis_Aktarimi_Aktif_Mi";
        private static bool IsIndirimleriKonnektorHesaplasin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Indirimleri_Konnektor_Hesaplasin";
        /// <summary>
        /// The Erpden keys from here through the Odenecek key differ in their first words, so exact
        /// comparison keeps them mutually exclusive.
        /// </summary>
        private static bool IsVergilerErpdenAlinsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Vergiler_Erpden_Alinsin";
        private static bool IsMalHizmetTutariErpdenAlinsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Mal_Hizmet_Tutari_Erpden_Alinsin";
        private static bool IsMalHizmetToplamTutariErpdenAlinsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin";
        private static bool IsToplamIskontoErpdenAlinsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Toplam_Iskonto_Erpden_Alinsin";
        /// <summary>
        /// "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin" starts like "Vergiler_Erpden_Alinsin" but
        /// differs at its ninth character, so neither key matches the other's predicate.
        /// </summary>
        private static bool IsVergilerDahilToplamTutarErpdenAlinsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin";
        private static bool IsOdenecekTutarErpdenAlinsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Odenecek_Tutar_Erpden_Alinsin";
        private static bool IsBelgelerinErpyeAktarilmasiAktifMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi";
        /// <summary>
        /// The key begins with "Erpye_" and the previous one with "Belgelerin_Erpye_", so neither
        /// is a prefix of the other and each predicate rejects the other's key.
        /// </summary>
        private static bool IsErpyeBelgeAktarildiktanSonraArsiveKaldirilsinMi1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi";
        private static bool IsFaturalariMukellefListesineGoreAyir1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Faturalari_Mukellef_Listesine_Gore_Ayir";
        private static bool IsKayitliFaturalariCikar1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Kayitli_Faturalari_Cikar";
        /// <summary>
        /// Last member of set 1; set 2 follows and restarts the same sequence of keys, so a
        /// predicate here and its _2 namesake always agree.
        /// </summary>
        private static bool IsIndirimlerNotAlaninaYazilsin1(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Indirimler_Not_Alanina_Yazilsin";
        /// <summary>
        /// Set 2 opens here with the same literal as
        /// IsNotAlaninaDovizliFaturalarinTlTutariYazilsin1, so for any record the two return the
        /// same value.
        /// </summary>
        private static bool IsNotAlaninaDovizliFaturalarinTlTutariYazilsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin";
        private static bool IsBarkodlanacakBilgiler2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Barkodlanacak_Bilgiler";
        private static bool IsTutarKontrolEdilmeyecekVknTcknler2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Tutar_Kontrol_Edilmeyecek_VknTcknler";
        private static bool IsFaturaGonderildiktenSonraErpdeCalisacakSorgu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu";
        private static bool IsFaturaIptalEdildiktenSonraErpdeCalisacakSorgu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu";
        private static bool IsErpFaturaNumarasiCekmeSorgusu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Fatura_Numarasi_Cekme_Sorgusu";
        private static bool IsErpCariKartListesiSorgusu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Kart_Listesi_Sorgusu";
        private static bool IsSqlRowNumberSorgusu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Sql_Row_Number_Sorgusu";
        /// <summary>
        /// Tests "Erp_Cari_Bilgileri_Cekme_Sorgusu", identical to the _1 copy; any record that one
        /// accepts, this one accepts too.
        /// </summary>
        private static bool IsErpCariBilgileriCekmeSorgusu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Bilgileri_Cekme_Sorgusu";
        private static bool IsErpBelgeNumarasiDegistirmeSorgusu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Belge_Numarasi_Degistirme_Sorgusu";
        private static bool IsErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa";
        private static bool IsErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa";
        /// <summary>
        /// Same case-sensitive "eFatura" spelling as the _1 copy; the copies stay interchangeable
        /// only while both literals keep that spelling.
        /// </summary>
        private static bool IsIhracatVeYolcuBeraberCarilerininEFaturaOlarakIsaretlenmesiSorgusu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Ihracat_Ve_Yolcu_Beraber_Carilerinin_eFatura_Olarak_Isaretlenmesi_Sorgusu";
        private static bool IsCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu";
        private static bool IsErpCariEfaturaMukellefiMiKosulu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu";
        private static bool IsErpVergiSorgusu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Vergi_Sorgusu";
        private static bool IsErpFirmaSubeSorgusu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Firma_Sube_Sorgusu";
        private static bool IsErpSqlUyariKosulu2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Sql_Uyari_Kosulu";
        private static bool IsErpSqlUyariMesaji2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Sql_Uyari_Mesaji";
        private static bool IsErpHesaplananKdv0_2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Hesaplanan_Kdv0";
        /// <summary>
        /// Set 2 copy of the Kdv1 test; like the _1 copy it rejects "Erp_Hesaplanan_Kdv18", which
        /// is one character longer.
        /// </summary>
        private static bool IsErpHesaplananKdv1_2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Hesaplanan_Kdv1";
        private static bool IsErpHesaplananKdv8_2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Hesaplanan_Kdv8";
        private static bool IsErpHesaplananKdv18_2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Hesaplanan_Kdv18";
        private static bool IsErpYurticiSatislar0_2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Yurtici_Satislar0";
        private static bool IsErpYurticiSatislar1_2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Yurtici_Satislar1";
        private static bool IsErpYurticiSatislar8_2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Yurtici_Satislar8";
        /// <summary>
        /// Accepts only "Erp_Yurtici_Satislar18"; the name's _2 is the set suffix, not part of the
        /// key.
        /// </summary>
        private static bool IsErpYurticiSatislar18_2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Yurtici_Satislar18";
        private static bool IsErpToplamIskontoHesabi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Toplam_Iskonto_Hesabi";
        private static bool IsFaturaHeaderVeKalemBilgileriAyriSorgulardanAlinsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin";
        private static bool IsFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Numaralarini_Konnektor_Yazdirma_Aninda_Ayarlasin";
        private static bool IsFaturaNumaralariniKonnektorAyarlasin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Numaralarini_Konnektor_Ayarlasin";
        private static bool IsSeriTakibiErpdenAlinsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Seri_Takibi_Erpden_Alinsin";
        private static bool IsGecmiseDonukFaturaNumarasiVermeAktifMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi";
        private static bool IsFaturalariOtomatikGondermeAktifMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Faturalari_Otomatik_Gonderme_Aktif_Mi";
        private static bool IsOtomatikGondermeSekli2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Otomatik_Gonderme_Sekli";
        /// <summary>
        /// Like its _1 copy, this reads only Ayar_Adi, so it matches regardless of the record's
        /// stored value.
        /// </summary>
        private static bool IsOtomatikGondermeTimerInSeconds2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Otomatik_Gonderme_Timer_In_Seconds";
        private static bool IsEmailBilgilendirmeAktifMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Email_Bilgilendirme_Aktif_Mi";
        private static bool IsAliciMailAdresleri2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Alici_Mail_Adresleri";
        private static bool IsSmtpSunucuAdresi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Sunucu_Adresi";
        private static bool IsSmtpPortNumarasi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Port_Numarasi";
        private static bool IsSmtpKullaniciAdi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Kullanici_Adi";
        private static bool IsSmtpKullaniciSifre2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Kullanici_Sifre";
        private static bool IsSmtpSslGerekliMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Smtp_Ssl_Gerekli_Mi";
        private static bool IsCokluDizaynKullanimiAktifMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Coklu_Dizayn_Kullanimi_Aktif_Mi";
        /// <summary>
        /// As in set 1, the longer "Gecmise_Donuk_..." key is kept apart from the plain
        /// Coklu_Dizayn key by whole-string equality.
        /// </summary>
        private static bool IsGecmiseDonukCokluDizaynKullanimiAktifMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi";
        private static bool IsMuhasebeFisAktarimiAktifMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Muhasebe_Fis_Aktarimi_Aktif_Mi";
        private static bool IsIndirimleriKonnektorHesaplasin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Indirimleri_Konnektor_Hesaplasin";
        private static bool IsVergilerErpdenAlinsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Vergiler_Erpden_Alinsin";
        private static bool IsMalHizmetTutariErpdenAlinsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Mal_Hizmet_Tutari_Erpden_Alinsin";
        private static bool IsMalHizmetToplamTutariErpdenAlinsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin";
        private static bool IsToplamIskontoErpdenAlinsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Toplam_Iskonto_Erpden_Alinsin";
        /// <summary>
        /// Mirrors the set 1 test: starting with "Vergiler_" is not enough, because the full
        /// literal must match.
        /// </summary>
        private static bool IsVergilerDahilToplamTutarErpdenAlinsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin";
        private static bool IsOdenecekTutarErpdenAlinsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Odenecek_Tutar_Erpden_Alinsin";
        private static bool IsBelgelerinErpyeAktarilmasiAktifMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi";
        private static bool IsErpyeBelgeAktarildiktanSonraArsiveKaldirilsinMi2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi";
        private static bool IsFaturalariMukellefListesineGoreAyir2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Faturalari_Mukellef_Listesine_Gore_Ayir";
        private static bool IsKayitliFaturalariCikar2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Kayitli_Faturalari_Cikar";
        /// <summary>
        /// Last member of set 2; set 3 restarts the sequence with suffix 3 and the same literals.
        /// </summary>
        private static bool IsIndirimlerNotAlaninaYazilsin2(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Indirimler_Not_Alanina_Yazilsin";
        /// <summary>
        /// Set 3 begins with the same key as the first predicates of sets 1 and 2, giving an
        /// identical result for any record.
        /// </summary>
        private static bool IsNotAlaninaDovizliFaturalarinTlTutariYazilsin3(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin";
        private static bool IsBarkodlanacakBilgiler3(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Barkodlanacak_Bilgiler";
        private static bool IsTutarKontrolEdilmeyecekVknTcknler3(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Tutar_Kontrol_Edilmeyecek_VknTcknler";
        /// <summary>
        /// Identical literal to the _1 and _2 copies; an edit to any one of the three copies must
        /// be repeated in the other two to keep them equal.
        /// </summary>
        private static bool IsFaturaGonderildiktenSonraErpdeCalisacakSorgu3(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu";
        private static bool IsFaturaIptalEdildiktenSonraErpdeCalisacakSorgu3(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu";
        private static bool IsErpFaturaNumarasiCekmeSorgusu3(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Fatura_Numarasi_Cekme_Sorgusu";
        /// <summary>
        /// Last predicate of set 3, and its literal matches IsErpCariKartListesiSorgusu1 and
        /// IsErpCariKartListesiSorgusu2, so all three agree on every record that has a non-null
        /// Ayar_Adi.
        /// </summary>
        private static bool IsErpCariKartListesiSorgusu3(eF_Erp_Baglanti_Ayarlari x) => x.Ayar_Adi == "Erp_Cari_Kart_Listesi_Sorgusu";
    }
}
