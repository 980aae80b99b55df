/*
 * Loads each product's active ERP connection from the settings database and copies its named
 * settings into static fields of Ayarlar. There is one block per product, and each block first
 * resets that product's fields to defaults. Products that read an embedded per-ERP SQL script
 * split it into numbered pieces. Some pieces fill query settings that have no stored value, and
 * each such piece is also written back through ErpBaglantiAyariEkleYadaGuncelle. Five of the six
 * blocks then call a cari-table helper and, for Mikro or Netsis, a trigger helper. One Entities
 * context serves every lookup, every write-back and the two taxpayer table updates at the end.
 */
#region Using
using selveLin.Tools;
using Ionic.Zip;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO.Ports;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;
using Telerik.WinControls;
using System.ServiceModel.Channels;
using ToggleSwitch;
using NReco.PdfGenerator;
#endregion

namespace selveLin.Classes
{
    public static partial class Ayarlar
    {
        /// <summary>
        /// Loads the ERP connection and behaviour settings of every product into static fields, at
        /// startup. The products run in a fixed order: eFatura, eArsiv, eMM, eSMM, eDefter,
        /// eIrsaliye. Each product has its own try/catch. A failure in one product leaves its
        /// remaining fields at the values its DefaultDegerler call set, and the next product still
        /// runs. Each product's catch logs its own failure. Only failures outside those blocks reach
        /// the outer catch and its log: creating the
        /// context, or the two taxpayer table updates at the end.
        /// </summary>
        public static void UrunErpAyarlariniYukle()
        {
            // If anything before the first product block throws, such as building the context two
            // lines below, no DefaultDegerler method runs at all. Every product's static fields
            // then keep whatever values they held before this call, whether from an earlier load
            // or from their declarations.
            try
            {
                //Ürünlere Ait Erp Bağlantı Ayarları
                eF_Erp_Baglanti_Ayarlari ayar;
                // One decryptor instance is shared by every Decrypt call in the method. Each
                // product that is loaded decrypts two values with it: the database user password
                // and the ERP user password.
                AESSifreleyici aesSifreleyici = new AESSifreleyici();
                // The context built here is passed to AktifBaglantiyiGetir for all six products,
                // to every ErpBaglantiAyariEkleYadaGuncelle write-back and to both final taxpayer
                // updates. Any rows those calls add or change go through this one instance.
                Entities entities = new Entities(EntityConnectionString("", false));
                //eFatura Erp Bağlantı Ayarları
                try
                {
                    // The defaults are set before the connection lookup. When no active eFatura
                    // connection is found, the fields are still reset, and the method moves on to
                    // eArsiv without logging anything.
                    eFaturaDefaultDegerler();

                    // Only a non-null result enters the block below. A null result leaves every
                    // eFatura field at its default and is not treated as an error.
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, (int)UrunTipleri.eFatura, 0);
                    if (baglanti != null)
                    {
                        // The numeric Erp_Id is matched against each ErpTipleri value, and the
                        // name of the matching member becomes EfaturaErpAdi. If no member matches,
                        // FirstOrDefault yields default(ErpTipleri). That value prints as the name
                        // of the member whose value is 0 if one exists, otherwise as "0". The
                        // resource name below is then built from that text.
                        EfaturaErpAdi = Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>().Where(x => Convert.ToInt32(x) == baglanti.Erp_Id).FirstOrDefault().ToString();
                        // The version is stored unchanged and becomes the third dotted part of the
                        // script's resource name. It must match the embedded file's name exactly
                        // for the script to be found.
                        EfaturaErpVersiyon = baglanti.Erp_Versiyon;
                        // Both variables only receive values inside the reader branch below. Later
                        // code indexes EfaturaSelectQuery only when a stored query setting is
                        // empty.
                        string EfaturaSelectQueriesText = "";
                        string[] EfaturaSelectQuery = null;
                        //Burada EFatura işlemlerinde kullanacağımız SELECT Sorgularını READ ONLY olarak dosya olarak okuyoruz.
                        Assembly txtAssembly = Assembly.GetExecutingAssembly();
                        // The resource name is built as
                        // "selveLin.Resources.SelectQueries.<ErpName>.<Version>.sql". If no
                        // resource has that name, GetManifestResourceStream returns null and the
                        // StreamReader constructor throws. The product's catch then stops
                        // everything after this point, including the settings that do not depend
                        // on the script.
                        StreamReader reader = new StreamReader(txtAssembly.GetManifestResourceStream("selveLin.Resources.SelectQueries." + EfaturaErpAdi + "." + EfaturaErpVersiyon + ".sql"));
                        // A constructor call cannot produce null, so this branch runs whenever the
                        // StreamReader line did not throw. The split array is therefore set before
                        // any later Skip call reads it.
                        if (reader != null)
                        {
                            // The whole script is read into memory as one string before splitting.
                            // The rest of the block works only on the resulting array.
                            EfaturaSelectQueriesText = reader.ReadToEnd();
                            // The split matches case-sensitively and anywhere in the text, and it
                            // drops only zero-length pieces. For example, "A\r\nGO\r\nB" gives two
                            // pieces, "A\r\n" and "B". A lowercase "go", or a final "GO" with
                            // nothing after it, does not split. Pieces keep their surrounding
                            // whitespace. Every match shifts the numbering, and the fixed
                            // positions used below rely on that numbering.
                            EfaturaSelectQuery = EfaturaSelectQueriesText.Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // Each string setting follows the same rule. FirstOrDefault takes the
                        // first row with the given name, and a missing row, a null value or an
                        // empty value all give "". When two rows share a name, only the first one
                        // in the collection counts.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Dsn_Driver").FirstOrDefault();
                        EfaturaDsnDriver = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Sunucu_Adresi").FirstOrDefault();
                        // Server address, database name and port are kept as raw strings. Nothing
                        // here checks their format, so an invalid port text is stored as written.
                        EfaturaSunucuAdresi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Adi").FirstOrDefault();
                        EfaturaVeritabaniAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Port_Numarasi").FirstOrDefault();
                        // The port stays a string rather than being parsed. A non-numeric value
                        // therefore cannot stop this block.
                        EfaturaPortNumarasi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Ag_Kitapligi").FirstOrDefault();
                        EfaturaAgKitapligi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Guvenlik_Turu").FirstOrDefault();
                        EfaturaGuvenlikTuru = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Adi").FirstOrDefault();
                        // The database user name is stored as plain text. The matching password on
                        // the next lookup goes through the decryptor.
                        EfaturaVeritabaniKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Sifre").FirstOrDefault();
                        // Decrypt runs even when no password row exists, and it then receives the
                        // fallback text. If Decrypt throws on a stored value, the exception leaves
                        // the eFatura block. Every setting after this line then keeps its default,
                        // and only the catch at the end of the block logs it.
                        EfaturaVeritabaniKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Firma_Kodu").FirstOrDefault();
                        EfaturaFirmaKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Donem_Kodu").FirstOrDefault();
                        // Company and period codes are copied unchanged, with "" as the fallback
                        // like the other text settings.
                        EfaturaDonemKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kodu").FirstOrDefault();
                        EfaturaErpKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tarih_Formati").FirstOrDefault();
                        // Unlike most text settings, a missing or empty date format falls back to
                        // a fixed pattern instead of "". With the fallback, a date of 5 March 2024
                        // at 14:07:09 formats as "2024-03-05 14:07:09".
                        EfaturaErpTarihFormati = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "yyyy-MM-dd HH:mm:ss";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gonderilecek_Fatura_Xml_Klasor_Yolu").FirstOrDefault();
                        // The folder path is stored as text. Nothing here checks that the folder
                        // exists.
                        EfaturaGonderilecekFaturaXmlKlasorYolu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Baglanti_Tipi").FirstOrDefault();
                        // When no connection type is stored, the text "SqlConnection" is used. So
                        // an empty setting still yields a non-empty connection type for code that
                        // reads EfaturaErpBaglantiTipi.
                        EfaturaErpBaglantiTipi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "SqlConnection";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Adi").FirstOrDefault();
                        EfaturaErpKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Sifre").FirstOrDefault();
                        // This is the second decrypted value of the block, and it follows the same
                        // rule as the database password above. A Decrypt failure here skips
                        // everything after it in the eFatura block.
                        EfaturaErpKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        // Each boolean flag gets its own try, so one unparseable value cannot stop
                        // the flags after it. bool.Parse accepts "true" or "false" in any letter
                        // case, with surrounding whitespace. A value such as "1" or "yes" throws,
                        // the empty catch swallows the error, and the flag keeps its value from
                        // eFaturaDefaultDegerler.
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Numaralarini_Konnektor_Ayarlasin").FirstOrDefault();
                            // A missing row, or one with an empty value, gives false without
                            // calling bool.Parse. Only a stored non-empty value can reach the
                            // swallowed exception.
                            EfaturaFaturaNumaralariniKonnektorAyarlasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Seri_Takibi_Erpden_Alinsin").FirstOrDefault();
                            EfaturaSeriTakibiErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi").FirstOrDefault();
                            EfaturaGecmiseDonukFaturaNumarasiVermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            // Two separate flags are read for design usage, one plain and one with
                            // the Gecmise_Donuk prefix. Each is parsed on its own, so they can
                            // hold different values.
                            EfaturaCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            EfaturaGecmiseDonukCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Indirimleri_Konnektor_Hesaplasin").FirstOrDefault();
                            EfaturaIndirimleriKonnektorHesaplasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Vergiler_Erpden_Alinsin").FirstOrDefault();
                            EfaturaVergilerErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Mal_Hizmet_Tutari_Erpden_Alinsin").FirstOrDefault();
                            // This flag and the three that follow are independent booleans.
                            // Turning one on has no effect here on the values of the others.
                            EfaturaMalHizmetTutariErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin").FirstOrDefault();
                            EfaturaMalHizmetToplamTutariErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Toplam_Iskonto_Erpden_Alinsin").FirstOrDefault();
                            EfaturaToplamIskontoErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin").FirstOrDefault();
                            EfaturaVergilerDahilToplamTutarErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Odenecek_Tutar_Erpden_Alinsin").FirstOrDefault();
                            EfaturaOdenecekTutarErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Faturalari_Otomatik_Gonderme_Aktif_Mi").FirstOrDefault();
                            // This assignment targets a field whose name starts with a lowercase
                            // e, unlike its neighbours. Any code that reads the flag must use that
                            // exact name.
                            eFaturalariOtomatikGondermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Red_Edilen_Faturalar_Erpye_Alinsin").FirstOrDefault();
                            EfaturaRedEdilenFaturalarErpyeAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi").FirstOrDefault();
                            // A missing or empty value turns the ERP transfer flag off (false).
                            // The archive flag on the next lookup defaults the other way.
                            EfaturalarinErpyeAktarilmasiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi").FirstOrDefault();
                            // This is the first flag in the block whose default for a missing or
                            // empty value is true. With no stored row,
                            // EfaturalarAktarildiktanSonraArsiveKaldirilsinMi becomes true, while
                            // the transfer flag above stays false.
                            EfaturalarAktarildiktanSonraArsiveKaldirilsinMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Kayitli_Faturalari_Cikar").FirstOrDefault();
                            EfaturaKayitliFaturalariCikar = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Indirimler_Not_Alanina_Yazilsin").FirstOrDefault();
                            EfaturaIndirimlerNotAlaninaYazilsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin").FirstOrDefault();
                            EfaturaNotAlaninaDovizliFaturalarinTlTutariYazilsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "eFaturalar_eArsiv_Webserviceden_Mi_Getirilecek").FirstOrDefault();
                            // Only the eFatura block reads this flag. The other products have no
                            // matching lookup.
                            EfaturalarEarsivWebservicedenMiGetirilecek = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }

                        // After the flags come more text settings read outside any try. An
                        // exception in any of them ends the eFatura block and skips everything
                        // after that point, including the cari-table and trigger calls.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Proje_Kodu").FirstOrDefault();
                        EfaturaErpProjeKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Dekont_Seri_Numarasi").FirstOrDefault();
                        EfaturaErpDekontSeriNumarasi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Barkodlanacak_Bilgiler").FirstOrDefault();
                        EfaturaBarkodlanacakBilgiler = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tutar_Kontrol_Edilmeyecek_VknTcknler").FirstOrDefault();
                        // The list of exempt VKN/TCKN values is kept as one raw string. It is not
                        // split or checked here.
                        EfaturaTutarKontrolEdilmeyecekVknTcknler = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        // The post-send and post-cancel queries are stored exactly as entered,
                        // with no default taken from the script.
                        EfaturaGonderildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EfaturaIptalEdildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Fatura_Numarasi_Cekme_Sorgusu").FirstOrDefault();
                        // When this stored value is empty, the code below takes a default from the
                        // split script.
                        EfaturaErpFaturaNumarasiCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EfaturaErpFaturaNumarasiCekmeSorgusu))
                        {
                            // Skip(24).Take(1).FirstOrDefault() returns the piece at index 24, or
                            // null when there are fewer than 25 pieces. For example, a script
                            // split into 22 pieces gives null, the condition below fails, the
                            // field stays "" and nothing is written back.
                            string Erp_Fatura_Numarasi_Cekme_Sorgusu = EfaturaSelectQuery.Skip(24).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Fatura_Numarasi_Cekme_Sorgusu))
                            {
                                // The static field gets the piece untrimmed, with its newlines.
                                // The stored value is trimmed, so the two texts can differ in
                                // leading or trailing whitespace until the next load.
                                EfaturaErpFaturaNumarasiCekmeSorgusu = Erp_Fatura_Numarasi_Cekme_Sorgusu;

                                // The write-back receives the row found by the lookup above, which
                                // is null when no row had this name. The value passed is the
                                // trimmed piece, under the same setting name that was looked up.
                                // If it throws, the eFatura block ends and its catch logs the
                                // error.
                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Fatura_Numarasi_Cekme_Sorgusu", Erp_Fatura_Numarasi_Cekme_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Pay_Payda_Cekme_Sorgusu").FirstOrDefault();
                        EfaturaErpPayPaydaCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Varsayilan_Depo_Adi").FirstOrDefault();
                        EfaturaErpVarsayilanDepoAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Listesi_Sorgusu").FirstOrDefault();
                        // This setting uses the same empty-value fallback, taking the piece at
                        // index 21 as its default.
                        EfaturaErpCariKartListesiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EfaturaErpCariKartListesiSorgusu))
                        {
                            // Index 21 means the script must split into at least 22 pieces for a
                            // default to exist. With fewer pieces the result is null and the
                            // customer list query stays "".
                            string Erp_Cari_Kart_Listesi_Sorgusu = EfaturaSelectQuery.Skip(21).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Kart_Listesi_Sorgusu))
                            {
                                EfaturaErpCariKartListesiSorgusu = Erp_Cari_Kart_Listesi_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Kart_Listesi_Sorgusu", Erp_Cari_Kart_Listesi_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Bilgileri_Cekme_Sorgusu").FirstOrDefault();
                        // For the customer detail query, the default comes from the piece at index
                        // 20 of the same split array.
                        EfaturaErpCariBilgileriCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EfaturaErpCariBilgileriCekmeSorgusu))
                        {
                            // The piece at index 20 needs at least 21 pieces. Indices 20, 21 and
                            // 24 all come from one split, so one extra or missing "GO" separator
                            // before them moves all three defaults.
                            string Erp_Cari_Bilgileri_Cekme_Sorgusu = EfaturaSelectQuery.Skip(20).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Bilgileri_Cekme_Sorgusu))
                            {
                                EfaturaErpCariBilgileriCekmeSorgusu = Erp_Cari_Bilgileri_Cekme_Sorgusu;

                                // The written value is trimmed, while
                                // EfaturaErpCariBilgileriCekmeSorgusu keeps the raw piece.
                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Bilgileri_Cekme_Sorgusu", Erp_Cari_Bilgileri_Cekme_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }                        

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa").FirstOrDefault();
                        // The two customer update queries, for one match and for several matches,
                        // have no script default. They stay "" when not stored.
                        EfaturaErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa").FirstOrDefault();
                        EfaturaErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        // This text is stored unchanged with "" as the fallback, and nothing here
                        // substitutes a default.
                        EfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";                       

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu").FirstOrDefault();
                        // The taxpayer condition uses the lowest script position of the block,
                        // index 10. It needs only 11 pieces for a default to be found.
                        EfaturaErpCariEfaturaMukellefiMiKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EfaturaErpCariEfaturaMukellefiMiKosulu))
                        {
                            // If the script has 11 to 20 pieces, only this default can be filled.
                            // The index 20, 21 and 24 lookups above then returned null and left
                            // their fields "".
                            string Erp_Cari_Efatura_Mukellefi_Mi_Kosulu = EfaturaSelectQuery.Skip(10).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Efatura_Mukellefi_Mi_Kosulu))
                            {
                                EfaturaErpCariEfaturaMukellefiMiKosulu = Erp_Cari_Efatura_Mukellefi_Mi_Kosulu;

                                // Like the other write-backs, this one can run while eFatura
                                // loads. It writes into the same context that the final taxpayer
                                // updates use later.
                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", Erp_Cari_Efatura_Mukellefi_Mi_Kosulu.Trim(), ayar, baglanti, false);
                            }
                        }

                        // The call comes after every customer query and condition field of this
                        // block has its final value for this load, and before the tax and branch
                        // queries are read. It runs only when an active eFatura connection was
                        // found.
                        ErpEfaturaCariTablosuIslemleri(UrunTipleri.eFatura);

                        // ErpAdi came from the enum's ToString above, so this plain string
                        // comparison succeeds exactly when Erp_Id mapped to the Mikro or Netsis
                        // member. Any other ERP skips the trigger step.
                        if (EfaturaErpAdi == ErpTipleri.Mikro.ToString() || EfaturaErpAdi == ErpTipleri.Netsis.ToString())
                        {
                            MikroNetsisUniqueDegerTabloTriggerOlusturma(UrunTipleri.eFatura, EfaturaErpAdi);
                        }

                        // Tax, branch and company-branch queries are read after the helper calls.
                        // If one of those calls throws, the three queries keep their defaults.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Vergi_Sorgusu").FirstOrDefault();
                        EfaturaErpVergiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sube_Sorgusu").FirstOrDefault();
                        // Of the five products that read these queries, only the eFatura block
                        // reads a separate Erp_Sube_Sorgusu setting.
                        EfaturaErpSubeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Firma_Sube_Sorgusu").FirstOrDefault();
                        EfaturaErpFirmaSubeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sql_Uyari_Kosulu").FirstOrDefault();
                        // The warning condition and warning message are separate settings. Each
                        // falls back to "" on its own, so one can be set while the other is empty.
                        EfaturaErpSqlUyariKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sql_Uyari_Mesaji").FirstOrDefault();
                        EfaturaErpSqlUyariMesaji = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Muhasebe_Referans_Kodu_Secimi_Aktif_Mi").FirstOrDefault();
                            // From here on, most flags default to true when missing or empty: this
                            // one and the next four, but not the workflow flag. A stored value
                            // that cannot be parsed is swallowed, and the flag keeps its
                            // DefaultDegerler value rather than the true fallback.
                            EfaturaMuhasebeReferansKoduSecimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gelen_Fatura_Erpye_Aktarilirken_Irsaliye_Aranacak_Mi").FirstOrDefault();
                            EfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Belgeler_Erpye_Aktarilirken_Belge_Tipi_Aranacak_Mi").FirstOrDefault();
                            // The belge tipi and depo checks on the next lookups are independent
                            // flags, and each defaults to true when absent.
                            EfaturaErpyeAktarilirkenBelgeTipiAranacakMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Belgeler_Erpye_Aktarilirken_Depo_Aranacak_Mi").FirstOrDefault();
                            EfaturaErpyeAktarilirkenDepoAranacakMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Belgeler_Erpye_Dekont_Olarak_Aktarilirken_Muhasebe_Referans_Kodu_Aranacak_Mi").FirstOrDefault();
                            EfaturaErpyeAktarilirkenMuhasebeReferansKoduAranacakMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gelen_Belgeler_Icin_Is_Akisi_Kullanilsin_Mi").FirstOrDefault();
                            // Among the last group of flags, only the workflow flag defaults to
                            // false when missing or empty.
                            EfaturaGelenFaturalarIcinIsAkisiKullanilsinMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Xmllerine_Doviz_Kuru_Eklenecek_Mi").FirstOrDefault();
                            // The exchange-rate flag is the last eFatura setting. Reaching this
                            // point means no exception ended the block early.
                            EfaturaFaturaXmllerineDovizKuruEklenecekMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                    }
                }
                catch (System.Exception ex)
                {
                    // Settings assigned before the failing step keep their newly loaded values,
                    // and later ones keep defaults. A partial failure can therefore leave eFatura
                    // with a mix of loaded and default values.
                    Logger.WriteLineError(false, "eFatura Erp ayarları yüklenemedi!", ex, false);
                }

                //eArsiv Erp Bağlantı Ayarları
                try
                {
                    // This resets only the eArsiv fields, which are separate statics from
                    // eFatura's. A failure in the eFatura block does not affect them.
                    eArsivDefaultDegerler();

                    // The eArsiv connection is looked up by its own product type, so it can point
                    // to a different ERP and version than eFatura.
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, (int)UrunTipleri.eArsiv, 0);
                    if (baglanti != null)
                    {
                        // The same enum mapping as in the eFatura block applies. An Erp_Id with no
                        // matching member yields the text of default(ErpTipleri).
                        EarsivErpAdi = Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>().Where(x => Convert.ToInt32(x) == baglanti.Erp_Id).FirstOrDefault().ToString();
                        EarsivErpVersiyon = baglanti.Erp_Versiyon;
                        string EfaturaSelectQueriesText = "";
                        string[] EfaturaSelectQuery = null;
                        //Burada EFatura işlemlerinde kullanacağımız SELECT Sorgularını READ ONLY olarak dosya olarak okuyoruz.
                        Assembly txtAssembly = Assembly.GetExecutingAssembly();
                        // The script is loaded again for eArsiv. When both products use the same
                        // ERP and version, the same resource is read and split a second time. A
                        // missing resource throws here and skips every eArsiv setting below.
                        StreamReader reader = new StreamReader(txtAssembly.GetManifestResourceStream("selveLin.Resources.SelectQueries." + EarsivErpAdi + "." + EarsivErpVersiyon + ".sql"));
                        if (reader != null)
                        {
                            EfaturaSelectQueriesText = reader.ReadToEnd();
                            // The split array keeps the eFatura variable names but lives only
                            // inside this block, so the eArsiv positions below come from this
                            // product's script.
                            EfaturaSelectQuery = EfaturaSelectQueriesText.Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Dsn_Driver").FirstOrDefault();
                        // The eArsiv block reads Dsn_Driver, as the eFatura block does.
                        EarsivDsnDriver = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Sunucu_Adresi").FirstOrDefault();
                        EarsivSunucuAdresi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Adi").FirstOrDefault();
                        EarsivVeritabaniAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Port_Numarasi").FirstOrDefault();
                        EarsivPortNumarasi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Ag_Kitapligi").FirstOrDefault();
                        EarsivAgKitapligi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Guvenlik_Turu").FirstOrDefault();
                        EarsivGuvenlikTuru = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Adi").FirstOrDefault();
                        EarsivVeritabaniKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Sifre").FirstOrDefault();
                        // Decrypt failures here end the eArsiv block only. The eMM block still
                        // runs afterwards.
                        EarsivVeritabaniKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Firma_Kodu").FirstOrDefault();
                        EarsivFirmaKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Donem_Kodu").FirstOrDefault();
                        EarsivDonemKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kodu").FirstOrDefault();
                        EarsivErpKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tarih_Formati").FirstOrDefault();
                        // The same fixed date pattern serves as the fallback when no format is
                        // stored.
                        EarsivErpTarihFormati = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "yyyy-MM-dd HH:mm:ss";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gonderilecek_Fatura_Xml_Klasor_Yolu").FirstOrDefault();
                        EarsivGonderilecekFaturaXmlKlasorYolu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Baglanti_Tipi").FirstOrDefault();
                        // The connection type falls back to "SqlConnection", as in the other
                        // products.
                        EarsivErpBaglantiTipi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "SqlConnection";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Adi").FirstOrDefault();
                        EarsivErpKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Sifre").FirstOrDefault();
                        EarsivErpKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");
                        // Each flag is wrapped on its own, so an unparseable value only leaves
                        // that one flag at its eArsiv default.
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Numaralarini_Konnektor_Ayarlasin").FirstOrDefault();
                            EarsivFaturaNumaralariniKonnektorAyarlasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Seri_Takibi_Erpden_Alinsin").FirstOrDefault();
                            EarsivSeriTakibiErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi").FirstOrDefault();
                            EarsivGecmiseDonukFaturaNumarasiVermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            EarsivCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            EarsivGecmiseDonukCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Indirimleri_Konnektor_Hesaplasin").FirstOrDefault();
                            EarsivIndirimleriKonnektorHesaplasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Vergiler_Erpden_Alinsin").FirstOrDefault();
                            EarsivVergilerErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Mal_Hizmet_Tutari_Erpden_Alinsin").FirstOrDefault();
                            EarsivMalHizmetTutariErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin").FirstOrDefault();
                            EarsivMalHizmetToplamTutariErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Toplam_Iskonto_Erpden_Alinsin").FirstOrDefault();
                            EarsivToplamIskontoErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin").FirstOrDefault();
                            EarsivVergilerDahilToplamTutarErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Odenecek_Tutar_Erpden_Alinsin").FirstOrDefault();
                            EarsivOdenecekTutarErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi").FirstOrDefault();
                            // This reads the same setting name as the eFatura transfer flag, but
                            // from the eArsiv connection's rows, so the two can differ.
                            EarsivlerinErpyeAktarilmasiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi").FirstOrDefault();
                            // This flag defaults to true when no value is stored, matching the
                            // eFatura archive flag.
                            EarsivlerAktarildiktanSonraArsiveKaldirilsinMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Faturalari_Otomatik_Gonderme_Aktif_Mi").FirstOrDefault();
                            // As with eFatura, the target field name starts with a lowercase e.
                            eArsivFaturalariOtomatikGondermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Kayitli_Faturalari_Cikar").FirstOrDefault();
                            EarsivKayitliFaturalariCikar = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Indirimler_Not_Alanina_Yazilsin").FirstOrDefault();
                            EarsivIndirimlerNotAlaninaYazilsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin").FirstOrDefault();
                            EarsivNotAlaninaDovizliFaturalarinTlTutariYazilsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        // Barcode, exempt-VKN and post-send settings are plain text lookups
                        // outside any try.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Barkodlanacak_Bilgiler").FirstOrDefault();
                        EarsivBarkodlanacakBilgiler = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tutar_Kontrol_Edilmeyecek_VknTcknler").FirstOrDefault();
                        EarsivTutarKontrolEdilmeyecekVknTcknler = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EarsivFaturaGonderildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        // Only the eArsiv block fills the post-cancel query from the script when
                        // it is empty. The other products leave it "".
                        EarsivFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EarsivFaturaIptalEdildiktenSonraErpdeCalisacakSorgu))
                        {
                            // The cancel query default is the piece at index 13, so it needs at
                            // least 14 pieces. With fewer, the field stays "" and nothing is
                            // written.
                            string Erp_Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu = EfaturaSelectQuery.Skip(13).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu))
                            {
                                EarsivFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = Erp_Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu;

                                // The setting name written here is
                                // Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu, the same
                                // name looked up above. The Erp_-prefixed local variable name has
                                // no effect on what is stored.
                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu", Erp_Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Fatura_Numarasi_Cekme_Sorgusu").FirstOrDefault();
                        EarsivErpFaturaNumarasiCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EarsivErpFaturaNumarasiCekmeSorgusu))
                        {
                            // The invoice-number default comes from index 24, as in eFatura, but
                            // from the eArsiv connection's script.
                            string Erp_Fatura_Numarasi_Cekme_Sorgusu = EfaturaSelectQuery.Skip(24).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Fatura_Numarasi_Cekme_Sorgusu))
                            {
                                EarsivErpFaturaNumarasiCekmeSorgusu = Erp_Fatura_Numarasi_Cekme_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Fatura_Numarasi_Cekme_Sorgusu", Erp_Fatura_Numarasi_Cekme_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Listesi_Sorgusu").FirstOrDefault();
                        EarsivErpCariKartListesiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EarsivErpCariKartListesiSorgusu))
                        {
                            // The customer list default uses index 21 of this product's script.
                            string Erp_Cari_Kart_Listesi_Sorgusu = EfaturaSelectQuery.Skip(21).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Kart_Listesi_Sorgusu))
                            {
                                EarsivErpCariKartListesiSorgusu = Erp_Cari_Kart_Listesi_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Kart_Listesi_Sorgusu", Erp_Cari_Kart_Listesi_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Bilgileri_Cekme_Sorgusu").FirstOrDefault();
                        EarsivErpCariBilgileriCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EarsivErpCariBilgileriCekmeSorgusu))
                        {
                            // The customer detail default uses index 20.
                            string Erp_Cari_Bilgileri_Cekme_Sorgusu = EfaturaSelectQuery.Skip(20).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Bilgileri_Cekme_Sorgusu))
                            {
                                EarsivErpCariBilgileriCekmeSorgusu = Erp_Cari_Bilgileri_Cekme_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Bilgileri_Cekme_Sorgusu", Erp_Cari_Bilgileri_Cekme_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa").FirstOrDefault();
                        // The customer update queries for one match and for several matches have
                        // no script default in eArsiv either.
                        EarsivErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa").FirstOrDefault();
                        EarsivErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";                       

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu").FirstOrDefault();
                        EarsivErpCariEfaturaMukellefiMiKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EarsivErpCariEfaturaMukellefiMiKosulu))
                        {
                            // The taxpayer condition default comes from index 10. It uses the
                            // eFatura setting name, because eArsiv reads no separate condition
                            // setting.
                            string Erp_Cari_Efatura_Mukellefi_Mi_Kosulu = EfaturaSelectQuery.Skip(10).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Efatura_Mukellefi_Mi_Kosulu))
                            {
                                EarsivErpCariEfaturaMukellefiMiKosulu = Erp_Cari_Efatura_Mukellefi_Mi_Kosulu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", Erp_Cari_Efatura_Mukellefi_Mi_Kosulu.Trim(), ayar, baglanti, false);
                            }
                        }

                        // The same helper as in eFatura is called, with the eArsiv product type.
                        // It runs only after all eArsiv customer fields are final.
                        ErpEfaturaCariTablosuIslemleri(UrunTipleri.eArsiv);

                        // The Mikro/Netsis check uses the eArsiv ERP name, so eArsiv can get
                        // triggers even when eFatura uses another ERP.
                        if (EarsivErpAdi == ErpTipleri.Mikro.ToString() || EarsivErpAdi == ErpTipleri.Netsis.ToString())
                        {
                            MikroNetsisUniqueDegerTabloTriggerOlusturma(UrunTipleri.eArsiv, EarsivErpAdi);
                        }

                        // eArsiv reads no Erp_Sube_Sorgusu, only the tax and company-branch
                        // queries.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Vergi_Sorgusu").FirstOrDefault();
                        EarsivErpVergiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Firma_Sube_Sorgusu").FirstOrDefault();
                        EarsivErpFirmaSubeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sql_Uyari_Kosulu").FirstOrDefault();
                        EarsivErpSqlUyariKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sql_Uyari_Mesaji").FirstOrDefault();
                        EarsivErpSqlUyariMesaji = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                    }
                }
                catch (System.Exception ex)
                {
                    // The error is logged under the eArsiv message. The eMM block below still runs
                    // with the same context.
                    Logger.WriteLineError(false, "eArsiv Erp ayarları yüklenemedi!", ex, false);
                }

                //eMM Erp Bağlantı Ayarları
                try
                {
                    // The eMM defaults are set before its connection is looked up, with the same
                    // null-connection behaviour as the other products.
                    eMMDefaultDegerler();

                    // The connection is found by the eMM product type.
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, (int)UrunTipleri.eMM, 0);
                    if (baglanti != null)
                    {
                        EmmErpAdi = Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>().Where(x => Convert.ToInt32(x) == baglanti.Erp_Id).FirstOrDefault().ToString();
                        EmmErpVersiyon = baglanti.Erp_Versiyon;
                        string EfaturaSelectQueriesText = "";
                        string[] EfaturaSelectQuery = null;
                        //Burada EFatura işlemlerinde kullanacağımız SELECT Sorgularını READ ONLY olarak dosya olarak okuyoruz.
                        Assembly txtAssembly = Assembly.GetExecutingAssembly();
                        // eMM needs its script only for the defaults at indices 24 and 10, but the
                        // read comes first. A missing resource therefore also skips every
                        // connection setting below.
                        StreamReader reader = new StreamReader(txtAssembly.GetManifestResourceStream("selveLin.Resources.SelectQueries." + EmmErpAdi + "." + EmmErpVersiyon + ".sql"));
                        if (reader != null)
                        {
                            EfaturaSelectQueriesText = reader.ReadToEnd();
                            EfaturaSelectQuery = EfaturaSelectQueriesText.Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // eMM reads no Dsn_Driver setting. Its lookups start at the server
                        // address.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Sunucu_Adresi").FirstOrDefault();
                        EmmSunucuAdresi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Adi").FirstOrDefault();
                        EmmVeritabaniAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Port_Numarasi").FirstOrDefault();
                        EmmPortNumarasi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Ag_Kitapligi").FirstOrDefault();
                        EmmAgKitapligi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Guvenlik_Turu").FirstOrDefault();
                        EmmGuvenlikTuru = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Adi").FirstOrDefault();
                        EmmVeritabaniKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Sifre").FirstOrDefault();
                        EmmVeritabaniKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Firma_Kodu").FirstOrDefault();
                        EmmFirmaKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Donem_Kodu").FirstOrDefault();
                        EmmDonemKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kodu").FirstOrDefault();
                        EmmErpKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tarih_Formati").FirstOrDefault();
                        // The date format falls back to the fixed pattern, as elsewhere.
                        EmmErpTarihFormati = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "yyyy-MM-dd HH:mm:ss";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gonderilecek_Fatura_Xml_Klasor_Yolu").FirstOrDefault();
                        EmmGonderilecekFaturaXmlKlasorYolu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Baglanti_Tipi").FirstOrDefault();
                        EmmErpBaglantiTipi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "SqlConnection";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Adi").FirstOrDefault();
                        EmmErpKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Sifre").FirstOrDefault();
                        // The ERP user password is decrypted like the other products' passwords.
                        EmmErpKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        // The eMM flags follow the same per-flag try pattern, and each defaults to
                        // false except the archive flag.
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Numaralarini_Konnektor_Ayarlasin").FirstOrDefault();
                            EmmFaturaNumaralariniKonnektorAyarlasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Seri_Takibi_Erpden_Alinsin").FirstOrDefault();
                            EmmSeriTakibiErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi").FirstOrDefault();
                            EmmGecmiseDonukFaturaNumarasiVermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            EmmCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            EmmGecmiseDonukCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Indirimleri_Konnektor_Hesaplasin").FirstOrDefault();
                            EmmIndirimleriKonnektorHesaplasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Vergiler_Erpden_Alinsin").FirstOrDefault();
                            EmmVergilerErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Mal_Hizmet_Tutari_Erpden_Alinsin").FirstOrDefault();
                            EmmMalHizmetTutariErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin").FirstOrDefault();
                            EmmMalHizmetToplamTutariErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Toplam_Iskonto_Erpden_Alinsin").FirstOrDefault();
                            EmmToplamIskontoErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin").FirstOrDefault();
                            EmmVergilerDahilToplamTutarErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Odenecek_Tutar_Erpden_Alinsin").FirstOrDefault();
                            EmmOdenecekTutarErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi").FirstOrDefault();
                            EmmlerinErpyeAktarilmasiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi").FirstOrDefault();
                            // The archive flag defaults to true when missing, as in eFatura and
                            // eArsiv.
                            EmmlerAktarildiktanSonraArsiveKaldirilsinMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Faturalari_Otomatik_Gonderme_Aktif_Mi").FirstOrDefault();
                            // The target field here starts with a lowercase e, as in the eFatura
                            // and eArsiv blocks.
                            emmFaturalariOtomatikGondermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Kayitli_Faturalari_Cikar").FirstOrDefault();
                            EmmKayitliFaturalariCikar = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Indirimler_Not_Alanina_Yazilsin").FirstOrDefault();
                            EmmIndirimlerNotAlaninaYazilsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Not_Alanina_Dovizli_Faturalarin_Tl_Tutari_Yazilsin").FirstOrDefault();
                            EmmNotAlaninaDovizliFaturalarinTlTutariYazilsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        // eMM reads the barcode setting as plain text with an empty fallback.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Barkodlanacak_Bilgiler").FirstOrDefault();
                        EmmBarkodlanacakBilgiler = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tutar_Kontrol_Edilmeyecek_VknTcknler").FirstOrDefault();
                        EmmTutarKontrolEdilmeyecekVknTcknler = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EmmFaturaGonderildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        // The post-cancel query has no script fallback in eMM. It stays "" if not
                        // stored.
                        EmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Fatura_Numarasi_Cekme_Sorgusu").FirstOrDefault();
                        EmmErpFaturaNumarasiCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EmmErpFaturaNumarasiCekmeSorgusu))
                        {
                            // The invoice-number default uses index 24 of the eMM script.
                            string Erp_Fatura_Numarasi_Cekme_Sorgusu = EfaturaSelectQuery.Skip(24).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Fatura_Numarasi_Cekme_Sorgusu))
                            {
                                EmmErpFaturaNumarasiCekmeSorgusu = Erp_Fatura_Numarasi_Cekme_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Fatura_Numarasi_Cekme_Sorgusu", Erp_Fatura_Numarasi_Cekme_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Listesi_Sorgusu").FirstOrDefault();
                        // eMM fills no default for the customer list query, and it reads no
                        // customer detail query at all.
                        EmmErpCariKartListesiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa").FirstOrDefault();
                        EmmErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa").FirstOrDefault();
                        EmmErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu").FirstOrDefault();
                        EmmErpCariEfaturaMukellefiMiKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EmmErpCariEfaturaMukellefiMiKosulu))
                        {
                            // The taxpayer condition default uses index 10, the only other script
                            // position that eMM uses.
                            string Erp_Cari_Efatura_Mukellefi_Mi_Kosulu = EfaturaSelectQuery.Skip(10).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Efatura_Mukellefi_Mi_Kosulu))
                            {
                                EmmErpCariEfaturaMukellefiMiKosulu = Erp_Cari_Efatura_Mukellefi_Mi_Kosulu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", Erp_Cari_Efatura_Mukellefi_Mi_Kosulu.Trim(), ayar, baglanti, false);
                            }
                        }

                        // The customer table helper is called with the eMM product type, after the
                        // condition field is final.
                        ErpEfaturaCariTablosuIslemleri(UrunTipleri.eMM);

                        // Triggers are created only when the eMM ERP maps to Mikro or Netsis.
                        if (EmmErpAdi == ErpTipleri.Mikro.ToString() || EmmErpAdi == ErpTipleri.Netsis.ToString())
                        {
                            MikroNetsisUniqueDegerTabloTriggerOlusturma(UrunTipleri.eMM, EmmErpAdi);
                        }

                        // eMM reads tax, company-branch and SQL warning settings, but no
                        // Erp_Sube_Sorgusu.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Vergi_Sorgusu").FirstOrDefault();
                        EmmErpVergiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Firma_Sube_Sorgusu").FirstOrDefault();
                        EmmErpFirmaSubeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sql_Uyari_Kosulu").FirstOrDefault();
                        EmmErpSqlUyariKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sql_Uyari_Mesaji").FirstOrDefault();
                        EmmErpSqlUyariMesaji = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure is logged under the eMM message, and eSMM loading continues.
                    Logger.WriteLineError(false, "eMM Erp ayarları yüklenemedi!", ex, false);
                }

                //eSMM Erp Bağlantı Ayarları
                try
                {
                    // The eSMM defaults are set first, so a missing connection leaves them as set
                    // here.
                    eSMMDefaultDegerler();

                    // The connection is found by the eSMM product type.
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, (int)UrunTipleri.eSMM, 0);
                    if (baglanti != null)
                    {
                        EsmmErpAdi = Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>().Where(x => Convert.ToInt32(x) == baglanti.Erp_Id).FirstOrDefault().ToString();
                        EsmmErpVersiyon = baglanti.Erp_Versiyon;
                        string EfaturaSelectQueriesText = "";
                        string[] EfaturaSelectQuery = null;
                        //Burada EFatura işlemlerinde kullanacağımız SELECT Sorgularını READ ONLY olarak dosya olarak okuyoruz.
                        Assembly txtAssembly = Assembly.GetExecutingAssembly();
                        // eSMM uses its script only for the defaults at indices 24 and 10, and a
                        // missing resource ends the block at this line.
                        StreamReader reader = new StreamReader(txtAssembly.GetManifestResourceStream("selveLin.Resources.SelectQueries." + EsmmErpAdi + "." + EsmmErpVersiyon + ".sql"));
                        if (reader != null)
                        {
                            EfaturaSelectQueriesText = reader.ReadToEnd();
                            EfaturaSelectQuery = EfaturaSelectQueriesText.Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // Like eMM, eSMM has no Dsn_Driver lookup.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Sunucu_Adresi").FirstOrDefault();
                        EsmmSunucuAdresi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Adi").FirstOrDefault();
                        EsmmVeritabaniAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Port_Numarasi").FirstOrDefault();
                        EsmmPortNumarasi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Ag_Kitapligi").FirstOrDefault();
                        EsmmAgKitapligi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Guvenlik_Turu").FirstOrDefault();
                        EsmmGuvenlikTuru = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Adi").FirstOrDefault();
                        EsmmVeritabaniKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Sifre").FirstOrDefault();
                        EsmmVeritabaniKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Firma_Kodu").FirstOrDefault();
                        EsmmFirmaKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Donem_Kodu").FirstOrDefault();
                        EsmmDonemKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kodu").FirstOrDefault();
                        EsmmErpKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tarih_Formati").FirstOrDefault();
                        EsmmErpTarihFormati = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "yyyy-MM-dd HH:mm:ss";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gonderilecek_Fatura_Xml_Klasor_Yolu").FirstOrDefault();
                        EsmmGonderilecekFaturaXmlKlasorYolu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Baglanti_Tipi").FirstOrDefault();
                        EsmmErpBaglantiTipi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "SqlConnection";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Adi").FirstOrDefault();
                        EsmmErpKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Sifre").FirstOrDefault();
                        // A decrypt failure here ends the eSMM block and skips every flag below.
                        EsmmErpKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        // The eSMM flags use the same per-flag try pattern.
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Numaralarini_Konnektor_Ayarlasin").FirstOrDefault();
                            EsmmFaturaNumaralariniKonnektorAyarlasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Seri_Takibi_Erpden_Alinsin").FirstOrDefault();
                            EsmmSeriTakibiErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Fatura_Numarasi_Verme_Aktif_Mi").FirstOrDefault();
                            EsmmGecmiseDonukFaturaNumarasiVermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        // eSMM reads only the Gecmise_Donuk design flag, not the plain
                        // Coklu_Dizayn_Kullanimi_Aktif_Mi setting that the other invoice products
                        // read.
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            EsmmGecmiseDonukCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Indirimleri_Konnektor_Hesaplasin").FirstOrDefault();
                            EsmmIndirimleriKonnektorHesaplasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Vergiler_Erpden_Alinsin").FirstOrDefault();
                            EsmmVergilerErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Mal_Hizmet_Tutari_Erpden_Alinsin").FirstOrDefault();
                            EsmmMalHizmetTutariErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Mal_Hizmet_Toplam_Tutari_Erpden_Alinsin").FirstOrDefault();
                            EsmmMalHizmetToplamTutariErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Toplam_Iskonto_Erpden_Alinsin").FirstOrDefault();
                            EsmmToplamIskontoErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Vergiler_Dahil_Toplam_Tutar_Erpden_Alinsin").FirstOrDefault();
                            EsmmVergilerDahilToplamTutarErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Odenecek_Tutar_Erpden_Alinsin").FirstOrDefault();
                            EsmmOdenecekTutarErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Belgelerin_Erpye_Aktarilmasi_Aktif_Mi").FirstOrDefault();
                            EsmmlerinErpyeAktarilmasiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erpye_Belge_Aktarildiktan_Sonra_Arsive_Kaldirilsin_Mi").FirstOrDefault();
                            // The archive flag defaults to true when missing, as in the other
                            // invoice products.
                            EsmmlerAktarildiktanSonraArsiveKaldirilsinMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Faturalari_Otomatik_Gonderme_Aktif_Mi").FirstOrDefault();
                            // The target field here also starts with a lowercase e.
                            esmmFaturalariOtomatikGondermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Kayitli_Faturalari_Cikar").FirstOrDefault();
                            EsmmKayitliFaturalariCikar = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        // eSMM reads neither the barcode setting nor the two note-field flags, so
                        // those eSMM fields, if any, keep whatever eSMMDefaultDegerler set.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tutar_Kontrol_Edilmeyecek_VknTcknler").FirstOrDefault();
                        EsmmTutarKontrolEdilmeyecekVknTcknler = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EsmmFaturaGonderildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Fatura_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EsmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Fatura_Numarasi_Cekme_Sorgusu").FirstOrDefault();
                        EsmmErpFaturaNumarasiCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EsmmErpFaturaNumarasiCekmeSorgusu))
                        {
                            // The invoice-number default uses index 24 of the eSMM script.
                            string Erp_Fatura_Numarasi_Cekme_Sorgusu = EfaturaSelectQuery.Skip(24).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Fatura_Numarasi_Cekme_Sorgusu))
                            {
                                EsmmErpFaturaNumarasiCekmeSorgusu = Erp_Fatura_Numarasi_Cekme_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Fatura_Numarasi_Cekme_Sorgusu", Erp_Fatura_Numarasi_Cekme_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Listesi_Sorgusu").FirstOrDefault();
                        // Like eMM, eSMM has no script default for the customer list query and no
                        // customer detail query.
                        EsmmErpCariKartListesiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa").FirstOrDefault();
                        EsmmErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa").FirstOrDefault();
                        EsmmErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu").FirstOrDefault();
                        EsmmErpCariEfaturaMukellefiMiKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EsmmErpCariEfaturaMukellefiMiKosulu))
                        {
                            // The taxpayer condition default uses index 10 of the eSMM script.
                            string Erp_Cari_Efatura_Mukellefi_Mi_Kosulu = EfaturaSelectQuery.Skip(10).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Efatura_Mukellefi_Mi_Kosulu))
                            {
                                EsmmErpCariEfaturaMukellefiMiKosulu = Erp_Cari_Efatura_Mukellefi_Mi_Kosulu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Efatura_Mukellefi_Mi_Kosulu", Erp_Cari_Efatura_Mukellefi_Mi_Kosulu.Trim(), ayar, baglanti, false);
                            }
                        }

                        // The customer table helper is called with the eSMM product type.
                        ErpEfaturaCariTablosuIslemleri(UrunTipleri.eSMM);

                        // The trigger step depends only on the eSMM ERP name.
                        if (EsmmErpAdi == ErpTipleri.Mikro.ToString() || EsmmErpAdi == ErpTipleri.Netsis.ToString())
                        {
                            MikroNetsisUniqueDegerTabloTriggerOlusturma(UrunTipleri.eSMM, EsmmErpAdi);
                        }

                        // The last eSMM settings are the tax, company-branch and SQL warning
                        // queries.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Vergi_Sorgusu").FirstOrDefault();
                        EsmmErpVergiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Firma_Sube_Sorgusu").FirstOrDefault();
                        EsmmErpFirmaSubeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sql_Uyari_Kosulu").FirstOrDefault();
                        EsmmErpSqlUyariKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Sql_Uyari_Mesaji").FirstOrDefault();
                        EsmmErpSqlUyariMesaji = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure is logged under the eSMM message, and eDefter loading continues.
                    Logger.WriteLineError(false, "eSMM Erp ayarları yüklenemedi!", ex, false);
                }

                //eDefter Erp Bağlantı Ayarları
                try
                {
                    // eDefter defaults are set before its connection lookup.
                    eDefterDefaultDegerler();

                    // The connection is found by the eDefter product type.
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, (int)UrunTipleri.eDefter, 0);
                    if (baglanti != null)
                    {
                        // eDefter reads no embedded script. A missing resource for its ERP and
                        // version cannot stop this block.
                        EdefterErpAdi = Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>().Where(x => Convert.ToInt32(x) == baglanti.Erp_Id).FirstOrDefault().ToString();
                        EdefterErpVersiyon = baglanti.Erp_Versiyon;

                        // eDefter reads only connection and credential settings: no flags, no
                        // query settings and no write-backs.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Dsn_Driver").FirstOrDefault();
                        EdefterDsnDriver = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Sunucu_Adresi").FirstOrDefault();
                        EdefterSunucuAdresi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Adi").FirstOrDefault();
                        EdefterVeritabaniAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Port_Numarasi").FirstOrDefault();
                        EdefterPortNumarasi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Ag_Kitapligi").FirstOrDefault();
                        EdefterAgKitapligi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Guvenlik_Turu").FirstOrDefault();
                        EdefterGuvenlikTuru = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Adi").FirstOrDefault();
                        EdefterVeritabaniKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Sifre").FirstOrDefault();
                        EdefterVeritabaniKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Firma_Kodu").FirstOrDefault();
                        EdefterFirmaKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Donem_Kodu").FirstOrDefault();
                        EdefterDonemKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kodu").FirstOrDefault();
                        EdefterErpKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tarih_Formati").FirstOrDefault();
                        // The date format falls back to the fixed pattern.
                        EdefterErpTarihFormati = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "yyyy-MM-dd HH:mm:ss";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Baglanti_Tipi").FirstOrDefault();
                        // The connection type falls back to "SqlConnection".
                        EdefterErpBaglantiTipi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "SqlConnection";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Adi").FirstOrDefault();
                        EdefterErpKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Sifre").FirstOrDefault();
                        // This decrypt is the last step of the eDefter block. eDefter calls
                        // neither the customer table helper nor the trigger helper.
                        EdefterErpKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure is logged under the eDefter message, and eIrsaliye loading still
                    // runs.
                    Logger.WriteLineError(false, "eDefter Erp ayarları yüklenemedi!", ex, false);
                }

                //eİrsaliye Erp Bağlantı Ayarları
                try
                {
                    // eIrsaliye defaults are set first, with the same null-connection rule.
                    eIrsaliyeDefaultDegerler();

                    // The connection is found by the eIrsaliye product type.
                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, (int)UrunTipleri.eIrsaliye, 0);
                    if (baglanti != null)
                    {
                        // The ERP name is built with the same enum mapping and decides both the
                        // script name and the trigger check.
                        EirsaliyeErpAdi = Enum.GetValues(typeof(ErpTipleri)).Cast<ErpTipleri>().Where(x => Convert.ToInt32(x) == baglanti.Erp_Id).FirstOrDefault().ToString();
                        EirsaliyeErpVersiyon = baglanti.Erp_Versiyon;
                        string EirsaliyeSelectQueriesText = "";
                        string[] EirsaliyeSelectQuery = null;
                        //Burada EIRSALİYE işlemlerinde kullanacağımız SELECT Sorgularını READ ONLY olarak dosya olarak okuyoruz.
                        Assembly txtAssembly = Assembly.GetExecutingAssembly();
                        // The eIrsaliye script is read under the same name pattern as the invoice
                        // products. If it is missing, this line throws and ends the block.
                        StreamReader reader = new StreamReader(txtAssembly.GetManifestResourceStream("selveLin.Resources.SelectQueries." + EirsaliyeErpAdi + "." + EirsaliyeErpVersiyon + ".sql"));
                        if (reader != null)
                        {
                            EirsaliyeSelectQueriesText = reader.ReadToEnd();
                            // The same separators split the eIrsaliye text, so its piece numbering
                            // follows the same rules as in the other blocks.
                            EirsaliyeSelectQuery = EirsaliyeSelectQueriesText.Split(new string[] { "GO\r\n", "GO ", "GO\t" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // Unlike eMM and eSMM, eIrsaliye reads Dsn_Driver.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Dsn_Driver").FirstOrDefault();
                        EirsaliyeDsnDriver = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Sunucu_Adresi").FirstOrDefault();
                        EirsaliyeSunucuAdresi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Adi").FirstOrDefault();
                        EirsaliyeVeritabaniAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Port_Numarasi").FirstOrDefault();
                        EirsaliyePortNumarasi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Ag_Kitapligi").FirstOrDefault();
                        EirsaliyeAgKitapligi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Guvenlik_Turu").FirstOrDefault();
                        EirsaliyeGuvenlikTuru = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Adi").FirstOrDefault();
                        EirsaliyeVeritabaniKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Veritabani_Kullanici_Sifre").FirstOrDefault();
                        EirsaliyeVeritabaniKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Firma_Kodu").FirstOrDefault();
                        EirsaliyeFirmaKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Donem_Kodu").FirstOrDefault();
                        EirsaliyeDonemKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kodu").FirstOrDefault();
                        EirsaliyeErpKodu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Tarih_Formati").FirstOrDefault();
                        EirsaliyeErpTarihFormati = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "yyyy-MM-dd HH:mm:ss";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Baglanti_Tipi").FirstOrDefault();
                        EirsaliyeErpBaglantiTipi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "SqlConnection";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Adi").FirstOrDefault();
                        EirsaliyeErpKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Kullanici_Sifre").FirstOrDefault();
                        // The ERP user password is decrypted here, and a failure ends the
                        // eIrsaliye block.
                        EirsaliyeErpKullaniciSifre = aesSifreleyici.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                        // eIrsaliye flags use Irsaliye_-named settings where the invoice products
                        // use Fatura_ names. Copying a flag between blocks means changing the
                        // setting name as well.
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Irsaliye_Numaralarini_Konnektor_Ayarlasin").FirstOrDefault();
                            EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Seri_Takibi_Erpden_Alinsin").FirstOrDefault();
                            EirsaliyeSeriTakibiErpdenAlinsin = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            // The retroactive-number flag uses
                            // Gecmise_Donuk_Irsaliye_Numarasi_Verme_Aktif_Mi, the irsaliye version
                            // of the invoice setting name.
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Irsaliye_Numarasi_Verme_Aktif_Mi").FirstOrDefault();
                            EirsaliyeGecmiseDonukIrsaliyeNumarasiVermeAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            EirsaliyeCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Gecmise_Donuk_Coklu_Dizayn_Kullanimi_Aktif_Mi").FirstOrDefault();
                            EirsaliyeGecmiseDonukCokluDizaynKullanimiAktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }
                        try
                        {
                            // Kayitli_Irsaliyeleri_Cikar is the irsaliye version of
                            // Kayitli_Faturalari_Cikar, and it defaults to false.
                            ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Kayitli_Irsaliyeleri_Cikar").FirstOrDefault();
                            EirsaliyeKayitliIrsaliyeleriCikar = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        }
                        catch { }

                        // Barcode and the post-send and post-cancel queries are plain text lookups
                        // without script defaults.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Barkodlanacak_Bilgiler").FirstOrDefault();
                        EirsaliyeBarkodlanacakBilgiler = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Irsaliye_Gonderildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EirsaliyeGonderildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Irsaliye_Iptal_Edildikten_Sonra_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Irsaliye_Numarasi_Cekme_Sorgusu").FirstOrDefault();
                        // The number query is read under Erp_Irsaliye_Numarasi_Cekme_Sorgusu. Its
                        // default and write-back use that same name.
                        EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu))
                        {
                            // The number default uses index 24 of the eIrsaliye script, which
                            // needs at least 25 pieces.
                            string Erp_Irsaliye_Numarasi_Cekme_Sorgusu = EirsaliyeSelectQuery.Skip(24).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Irsaliye_Numarasi_Cekme_Sorgusu))
                            {
                                EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu = Erp_Irsaliye_Numarasi_Cekme_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Irsaliye_Numarasi_Cekme_Sorgusu", Erp_Irsaliye_Numarasi_Cekme_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Listesi_Sorgusu").FirstOrDefault();
                        // For eIrsaliye, the customer list default comes from index 23, not 21.
                        EirsaliyeErpCariKartListesiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EirsaliyeErpCariKartListesiSorgusu))
                        {
                            // This index is 23, while the invoice blocks use 21 for this setting
                            // name, so each script's piece order has to match the block that reads
                            // it.
                            string Erp_Cari_Kart_Listesi_Sorgusu = EirsaliyeSelectQuery.Skip(23).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Kart_Listesi_Sorgusu))
                            {
                                EirsaliyeErpCariKartListesiSorgusu = Erp_Cari_Kart_Listesi_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Kart_Listesi_Sorgusu", Erp_Cari_Kart_Listesi_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Bilgileri_Cekme_Sorgusu").FirstOrDefault();
                        EirsaliyeErpCariBilgileriCekmeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EirsaliyeErpCariBilgileriCekmeSorgusu))
                        {
                            // The customer detail default uses index 22, where the invoice blocks
                            // use 20.
                            string Erp_Cari_Bilgileri_Cekme_Sorgusu = EirsaliyeSelectQuery.Skip(22).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Bilgileri_Cekme_Sorgusu))
                            {
                                EirsaliyeErpCariBilgileriCekmeSorgusu = Erp_Cari_Bilgileri_Cekme_Sorgusu;

                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Bilgileri_Cekme_Sorgusu", Erp_Cari_Bilgileri_Cekme_Sorgusu.Trim(), ayar, baglanti, false);
                            }
                        }

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Bir_Kayit_Eslesiyorsa").FirstOrDefault();
                        // The customer update queries have no script default here either.
                        EirsaliyeErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Kart_Guncelleme_Sorgusu_Birden_Fazla_Kayit_Eslesiyorsa").FirstOrDefault();
                        EirsaliyeErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Cari_Mukellef_Olmaktan_Cikmissa_Erpde_Calisacak_Sorgu").FirstOrDefault();
                        EirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu").FirstOrDefault();
                        // The taxpayer condition uses its own setting name,
                        // Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu, so it is stored apart from the
                        // eFatura condition.
                        EirsaliyeErpCariEirsaliyeMukellefiMiKosulu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                        //Bu kolon eklemesi eFatura Servisi'nin EriFatura İşlemleri Ana Formu sayesinde son kullanıcının Ayarlar Ekranında görecek.
                        if (string.IsNullOrEmpty(EirsaliyeErpCariEirsaliyeMukellefiMiKosulu))
                        {
                            // The default comes from index 10, the same position the invoice
                            // blocks use for their condition.
                            string Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu = EirsaliyeSelectQuery.Skip(10).Take(1).FirstOrDefault();
                            if (!string.IsNullOrEmpty(Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu))
                            {
                                EirsaliyeErpCariEirsaliyeMukellefiMiKosulu = Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu;

                                // The write-back uses the irsaliye condition name and the row
                                // found by the lookup just above.
                                ErpBaglantiAyariEkleYadaGuncelle(entities, "Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu", Erp_Cari_Eirsaliye_Mukellefi_Mi_Kosulu.Trim(), ayar, baglanti, false);
                            }
                        }

                        // This helper takes no product argument, unlike the one called in the
                        // invoice blocks.
                        ErpEIrsaliyeCariTablosuIslemleri();

                        // The trigger step for eIrsaliye is passed the irsaliye product type and
                        // its own ERP name.
                        if (EirsaliyeErpAdi == ErpTipleri.Mikro.ToString() || EirsaliyeErpAdi == ErpTipleri.Netsis.ToString())
                        {
                            MikroNetsisUniqueDegerTabloTriggerOlusturma(UrunTipleri.eIrsaliye, EirsaliyeErpAdi);
                        }

                        // eIrsaliye reads only the tax and company-branch queries, with no SQL
                        // warning settings.
                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Vergi_Sorgusu").FirstOrDefault();
                        EirsaliyeErpVergiSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                        ayar = baglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi == "Erp_Firma_Sube_Sorgusu").FirstOrDefault();
                        EirsaliyeErpFirmaSubeSorgusu = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure is logged under the eIrsaliye message, and the final updates still
                    // run.
                    Logger.WriteLineError(false, "eİrsaliye Erp ayarları yüklenemedi!", ex, false);
                }

                // Every product block catches its own errors, so the code reaches this point
                // whatever happened in the six blocks.
                SistemiGuncelle sistemiGuncelle = new SistemiGuncelle();
                // The eFatura taxpayer table update runs after all product settings and
                // write-backs, using the same context.
                sistemiGuncelle.ErpEfaturaMukellefleriTablosunuGuncelle(entities, null, false);
                // The eIrsaliye update runs second. If the eFatura update above throws, this call
                // is skipped and the outer catch logs the error.
                sistemiGuncelle.ErpEirsaliyeMukellefleriTablosunuGuncelle(entities, null, false);
            }
            catch (System.Exception ex)
            {
                // Only failures outside the per-product blocks are logged here. Errors inside a
                // product block are logged by that block's catch.
                Logger.WriteLineError(false, "Ürün-Erp ayarları yüklenemedi!", ex, false);
            }
        }
    }
}
