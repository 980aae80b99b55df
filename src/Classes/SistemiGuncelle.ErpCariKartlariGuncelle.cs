/*
 * Pulls the lists of users registered for e-Fatura and e-Irsaliye, then brings ERP customer
 * records into line with them. Each public method reads the registered list, unless the caller
 * passes a non-empty one. It queries the ERP for its customer cards and joins the two lists on tax
 * number. It hands the matches to a per-product card update, then deletes customers the ERP still
 * flags as registered but that no longer appear on the list. The private helpers first import the
 * XML content into a temp table, convert its text timestamps to datetime values with one UPDATE,
 * and return four columns as a DataTable.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Data;
using selveLin.Tools;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.Remoting;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        /// <summary>
        /// Builds the e-Fatura registered-user table. XmlIcerikGetir must run first so the temp
        /// table holds fresh rows before the timestamp conversion and the read. The returned column
        /// names are the ones the public method joins and filters on.
        /// </summary>
        private DataTable eFaturaKayitliKullanicilarListesiniGetir(Entities lanraVoEnt, RadLabel lblBilgilendirme, ProgressBar pbBilgilendirme)
        {
            XmlIcerikGetir("EFATURA", lblBilgilendirme, pbBilgilendirme);

            var sql = "";
            sql += "update eF_eFatura_Kayitli_Kullanicilar_Temp ";
            sql += "set Kayit_Tarihi = ";
            // Each timestamp text is read as yyyyMMddHHmmss with 1-based SUBSTRING positions. Year
            // is at 1–4, month at 5–6, day at 7–8, hour at 9–10, minute at 11–12 and second at
            // 13–14. The innermost DATEADD starts from datetime 0, whose year is 1900, so adding
            // Y-1900 years gives the first day of year Y. Month-1 and day-1 are then added,
            // followed by the hours, minutes and seconds. The UPDATE has no WHERE clause, so it
            // rewrites every row of the temp table.
            sql += "dateadd(second, cast(substring(Kayit_Tarihi_Tmp, 13, 2) as int), ";
            sql += "dateadd(minute, cast(substring(Kayit_Tarihi_Tmp, 11, 2) as int), ";
            sql += "dateadd(hour, cast(substring(Kayit_Tarihi_Tmp, 9, 2) as int), ";
            sql += "dateadd(day, substring(Kayit_Tarihi_Tmp, 7, 2) - 1, ";
            sql += "dateadd(month, substring(Kayit_Tarihi_Tmp, 5, 2) - 1, ";
            sql += "dateadd(Year, substring(Kayit_Tarihi_Tmp, 1, 4) - 1900, 0)))))) ";
            sql += ",  ";
            sql += "Etiket_Olusturulma_Tarihi =  ";
            sql += "dateadd(second, cast(substring(Etiket_Olusturulma_Tarihi_Tmp, 13, 2) as int), ";
            sql += "dateadd(minute, cast(substring(Etiket_Olusturulma_Tarihi_Tmp, 11, 2) as int), ";
            sql += "dateadd(hour, cast(substring(Etiket_Olusturulma_Tarihi_Tmp, 9, 2) as int), ";
            sql += "dateadd(day, substring(Etiket_Olusturulma_Tarihi_Tmp, 7, 2) - 1, ";
            sql += "dateadd(month, substring(Etiket_Olusturulma_Tarihi_Tmp, 5, 2) - 1, ";
            sql += "dateadd(Year, substring(Etiket_Olusturulma_Tarihi_Tmp, 1, 4) - 1900, 0))))))";
            var result = GenelMethodlar.ExecuteNonQuery(sql);

            if (lblBilgilendirme != null) lblBilgilendirme.Text = "Xml veritabanına kaydedildi, liste alınıyor...";

            // Rows lacking either a tax number or a label are dropped before the projection.
            var eF_eFatura_Kayitli_Kullanicilar_Temps = lanraVoEnt.eF_eFatura_Kayitli_Kullanicilar_Temp.Where(o => !string.IsNullOrEmpty(o.Vkn_Tckn) && !string.IsNullOrEmpty(o.Etiket));

            // Projects exactly Vkn_Tckn, Etiket, Kayit_Tarihi and Etiket_Olusturulma_Tarihi. The
            // callers index rows by these names, so renaming a member breaks them.
            var x = (from eF in eF_eFatura_Kayitli_Kullanicilar_Temps
                     select new
                     {
                         eF.Vkn_Tckn,
                         eF.Etiket,
                         eF.Kayit_Tarihi,
                         eF.Etiket_Olusturulma_Tarihi
                     }).AsQueryable()
            .CopyToDataTable();

            return x;
        }

        /// <summary>
        /// Same pipeline as the e-Fatura helper, but it passes "EIRSALIYE" to the XML import and
        /// converts and reads the e-Irsaliye temp table.
        /// </summary>
        private DataTable eIrsaliyeKayitliKullanicilarListesiniGetir(Entities lanraVoEnt, RadLabel lblBilgilendirme, ProgressBar pbBilgilendirme)
        {
            XmlIcerikGetir("EIRSALIYE", lblBilgilendirme, pbBilgilendirme);

            var sql = "";
            sql += "update eF_eIrsaliye_Kayitli_Kullanicilar_Temp ";
            sql += "set Kayit_Tarihi = ";
            sql += "dateadd(second, cast(substring(Kayit_Tarihi_Tmp, 13, 2) as int), ";
            sql += "dateadd(minute, cast(substring(Kayit_Tarihi_Tmp, 11, 2) as int), ";
            sql += "dateadd(hour, cast(substring(Kayit_Tarihi_Tmp, 9, 2) as int), ";
            sql += "dateadd(day, substring(Kayit_Tarihi_Tmp, 7, 2) - 1, ";
            sql += "dateadd(month, substring(Kayit_Tarihi_Tmp, 5, 2) - 1, ";
            sql += "dateadd(Year, substring(Kayit_Tarihi_Tmp, 1, 4) - 1900, 0)))))) ";
            sql += ",  ";
            sql += "Etiket_Olusturulma_Tarihi =  ";
            sql += "dateadd(second, cast(substring(Etiket_Olusturulma_Tarihi_Tmp, 13, 2) as int), ";
            sql += "dateadd(minute, cast(substring(Etiket_Olusturulma_Tarihi_Tmp, 11, 2) as int), ";
            sql += "dateadd(hour, cast(substring(Etiket_Olusturulma_Tarihi_Tmp, 9, 2) as int), ";
            sql += "dateadd(day, substring(Etiket_Olusturulma_Tarihi_Tmp, 7, 2) - 1, ";
            sql += "dateadd(month, substring(Etiket_Olusturulma_Tarihi_Tmp, 5, 2) - 1, ";
            sql += "dateadd(Year, substring(Etiket_Olusturulma_Tarihi_Tmp, 1, 4) - 1900, 0))))))";
            var result = GenelMethodlar.ExecuteNonQuery(sql);

            if (lblBilgilendirme != null) lblBilgilendirme.Text = "Xml veritabanına kaydedildi, liste alınıyor...";

            var eF_eIrsaliye_Kayitli_Kullanicilar_Temps = lanraVoEnt.eF_eIrsaliye_Kayitli_Kullanicilar_Temp.Where(o => !string.IsNullOrEmpty(o.Vkn_Tckn) && !string.IsNullOrEmpty(o.Etiket));

            var x = (from eF in eF_eIrsaliye_Kayitli_Kullanicilar_Temps
                     select new
                     {
                         eF.Vkn_Tckn,
                         eF.Etiket,
                         eF.Kayit_Tarihi,
                         eF.Etiket_Olusturulma_Tarihi
                     }).AsQueryable()
            .CopyToDataTable();

            return x;
        }

        /// <summary>
        /// Returns the registered list it used, either the argument or the freshly fetched table.
        /// When the web-service check fails, nothing runs and the argument comes back unchanged,
        /// possibly null. Exceptions inside the try are only shown on the label and logged, so
        /// callers get no failure signal.
        /// </summary>
        public DataTable eFaturaErpCariKartlariGuncelle(DataTable mukellefler = null)
        {
            if (WebserviceBaglantisiAktifMi())
            {
                ProgressBar pbBilgilendirme = null;

                RadLabel lblBilgilendirme = null;
                // The status label and progress bar are found by name anywhere under ucMessage.
                // Both stay null when there is no ucMessage, and every later update checks the
                // label for null.
                if (ucMessage != null)
                {
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    pbBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = "";
                    pbBilgilendirme.Value = 0;
                }

                try
                {
                    var lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));

                    if (lblBilgilendirme != null) lblBilgilendirme.Text = "e-Fatura kayıtlı mükellef listesi alınıyor";

                    // A non-empty table supplied by the caller skips the XML import entirely.
                    if (mukellefler == null || mukellefler.Rows.Count == 0)
                    {
                        mukellefler = eFaturaKayitliKullanicilarListesiniGetir(lanraVoEnt, lblBilgilendirme, pbBilgilendirme);
                    }

                    if (lblBilgilendirme != null) lblBilgilendirme.Text = "e-Fatura mükellef listesi alındı, Erp cari kart vkn/tckn listesi alınıyor";

                    var sorgu = "";

                    // belgeListesiTipi selects between the e-Fatura settings and the e-Arsiv
                    // settings. All five values, including the connection string, must come from
                    // the same side.
                    var erpAdi = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpAdi : Ayarlar.EarsivErpAdi;
                    var erpCariEfaturaMukellefiMiKosulu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpCariEfaturaMukellefiMiKosulu : Ayarlar.EarsivErpCariEfaturaMukellefiMiKosulu;
                    var firmaKodu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaFirmaKodu : Ayarlar.EarsivFirmaKodu;
                    var erpBaglantiTipi = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpBaglantiTipi : Ayarlar.EarsivErpBaglantiTipi;
                    var erpConnectionString = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.ErpEfaturaSQLConnectionString() : Ayarlar.ErpEarsivSQLConnectionString();
                    var urunTipi = DosyaIslemleri.UrunTipiniGetir(belgeListesiTipi);
                    // The active connection for the product type holds a setting named
                    // Erp_Cari_Bilgileri_Cekme_Sorgusu. Its value is a SQL template, and the two
                    // placeholders are replaced by plain text substitution.
                    var erpBaglantiAyarlari = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi, 0).eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Cari_Bilgileri_Cekme_Sorgusu");
                    sorgu = erpBaglantiAyarlari.Ayar_Degeri
                                                            .Replace("#ErpCariEfaturaMukellefiMiKosulu#", erpCariEfaturaMukellefiMiKosulu)
                                                            .Replace("#FirmaKodu#", firmaKodu);

                    var DBHelper = new DBHelper();
                    DBHelper.belgeListesiTipi = belgeListesiTipi;
                    DBHelper.baglantiTipi = erpBaglantiTipi;
                    DBHelper.connectionString = erpConnectionString;
                    DBHelper.sorgu = sorgu;

                    // The ERP result must expose VknTckn and eFaturaMukellefiMi columns, because
                    // the join and the filter below index those names.
                    var mevcutCariler = DBHelper.DataTableGetir();

                    // Joins registered rows to ERP cards on Vkn_Tckn = VknTckn using object
                    // equality. A string key therefore matches only another string with the same
                    // text, not a numeric value. Every matching pair yields one row, so a tax
                    // number repeated on either side produces repeated rows.
                    var eFaturaCariBilgileriListesi = mukellefler.AsEnumerable().Join(mevcutCariler.AsEnumerable(), R1 => R1["Vkn_Tckn"], R2 => R2["VknTckn"],
                            (R1, R2) => new
                            {
                                Vkn_Tckn = R1["Vkn_Tckn"],
                                Etiket = R1["Etiket"],
                                Kayit_Tarihi = R1["Kayit_Tarihi"],
                                Etiket_Olusturulma_Tarihi = R1["Etiket_Olusturulma_Tarihi"]
                            }
                        ).CopyToDataTable();

                    // Passes every registered tax number as a string, along with the matched
                    // registration rows, the full ERP card table and the configured helper, to the
                    // e-Fatura card update.
                    eFaturaCariKartlariGuncelle(mukellefler.AsEnumerable().Select(x => x["Vkn_Tckn"].ToString()).ToList(), eFaturaCariBilgileriListesi, mevcutCariler, DBHelper, pbBilgilendirme, lblBilgilendirme);

                    // Collects distinct tax numbers of ERP cards whose flag is exactly "EVET". Any
                    // other text, including a different case, is not counted.
                    var mevcutMukelleflerdenEfaturaMukellefleriOlanlarinListesi = mevcutCariler.AsEnumerable()
                            .Where(x => x["eFaturaMukellefiMi"].ToString() == "EVET")
                            .Select(x => x["VknTckn"].ToString()).Distinct();

                    // Keeps the flagged numbers absent from the registered list. For example, if
                    // ERP flags A and B and the list holds only A, the result is [B].
                    var eFaturaMukellefOlmaktanCikanCarilerListesi = mevcutMukelleflerdenEfaturaMukellefleriOlanlarinListesi
                                .Except<object>(mukellefler.AsEnumerable().Select(x => x["Vkn_Tckn"]).Distinct()).ToList();

                    if (eFaturaMukellefOlmaktanCikanCarilerListesi != null && eFaturaMukellefOlmaktanCikanCarilerListesi.Count > 0)
                    {
                        // Builds a quoted, comma-separated SQL list and doubles any single quote.
                        // For example, values 123 and 4'5 become '123','4''5'.
                        var vknTcknListesi = "'" + string.Join("','", eFaturaMukellefOlmaktanCikanCarilerListesi.Select(v => Convert.ToString(v).Replace("'", "''"))) + "'";
                        // Deletes those numbers from Erp_eFatura_Carileri but keeps rows whose
                        // Fatura_Profili is IHRACAT or YOLCUBERABERFATURA. A pub. schema prefix is
                        // added only when the configured ERP name equals the Uyumsoft member of
                        // ErpTipleri.
                        DBHelper.sorgu = "delete from " + (erpAdi == ErpTipleri.Uyumsoft.ToString() ? "pub." : "") + "Erp_eFatura_Carileri where Vkn_Tckn in (" + vknTcknListesi + ") and (Fatura_Profili is null or Fatura_Profili not in ('" + eFaturaSenaryolari.IHRACAT.ToString() + "', '" + eFaturaSenaryolari.YOLCUBERABERFATURA.ToString() + "'))";
                        DBHelper.ErpExecuteNonQuery();

                        // After the delete, the configured follow-up query for the selected side
                        // runs with the firm code and the same quoted number list substituted in.
                        var cariMukellefOlmaktanCikmissaErpdeCalisacakSorgu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu : Ayarlar.EarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu;
                        DBHelper.sorgu = cariMukellefOlmaktanCikmissaErpdeCalisacakSorgu
                                                                            .Replace("#FirmaKodu#", firmaKodu)
                                                                            .Replace("#VknTckn#", vknTcknListesi);
                        DBHelper.ErpExecuteNonQuery();
                    }
                }
                catch (Exception e)
                {
                    if (lblBilgilendirme != null) lblBilgilendirme.Text = "Hata : " + e.Message;
                    Logger.WriteLineError(false, "SyncCustomers", e, false);
                }
            }

            return mukellefler;
        }

        /// <summary>
        /// The e-Irsaliye counterpart of the e-Fatura method. It returns the argument unchanged
        /// when the web-service check fails and swallows exceptions the same way. The product type
        /// is fixed here rather than taken from belgeListesiTipi, and the helper's belgeListesiTipi
        /// is left unset.
        /// </summary>
        public DataTable eIrsaliyeErpCariKartlariGuncelle(DataTable mukellefler = null)
        {
            if (WebserviceBaglantisiAktifMi())
            {
                ProgressBar pbBilgilendirme = null;
                RadLabel lblBilgilendirme = null;
                if (ucMessage != null)
                {
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    pbBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = "";
                    pbBilgilendirme.Value = 0;
                }

                try
                {
                    var lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));

                    if (lblBilgilendirme != null) lblBilgilendirme.Text = "e-Irsaliye kayıtlı mükellef listesi alınıyor";

                    // A non-empty table from the caller skips the import. Otherwise the list comes
                    // from the e-Irsaliye temp table.
                    if (mukellefler == null || mukellefler.Rows.Count == 0)
                    {
                        mukellefler = eIrsaliyeKayitliKullanicilarListesiniGetir(lanraVoEnt, lblBilgilendirme, pbBilgilendirme);
                    }

                    if (lblBilgilendirme != null) lblBilgilendirme.Text = "e-Irsaliye mükellef listesi alındı, Erp cari kart vkn/tckn listesi alınıyor";

                    var sorgu = "";

                    var urunTipi = (int)UrunTipleri.eIrsaliye;
                    var erpBaglantiAyarlari = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, urunTipi, 0).eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Cari_Bilgileri_Cekme_Sorgusu");
                    // When no e-Irsaliye condition is configured, the literal
                    // "K.#ErpCariEirsaliyeMukellefiMiKosulu#", including its K. prefix, becomes "1
                    // <> '1'", a predicate that is never true. A template that writes the
                    // placeholder with another alias keeps it unreplaced.
                    if (string.IsNullOrEmpty(Ayarlar.EirsaliyeErpCariEirsaliyeMukellefiMiKosulu))
                    {
                        sorgu = erpBaglantiAyarlari.Ayar_Degeri.Replace("K.#ErpCariEirsaliyeMukellefiMiKosulu#", "1 <> '1'")
                            .Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu);
                    }
                    else
                    {
                        sorgu = erpBaglantiAyarlari.Ayar_Degeri.Replace("#ErpCariEirsaliyeMukellefiMiKosulu#", Ayarlar.EirsaliyeErpCariEirsaliyeMukellefiMiKosulu)
                            .Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu);
                    }

                    var DBHelper = new DBHelper();
                    DBHelper.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
                    DBHelper.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString();
                    DBHelper.sorgu = sorgu;

                    // The ERP result must expose VknTckn and eIrsaliyeMukellefiMi columns for the
                    // join and the filter below.
                    var mevcutCariler = DBHelper.DataTableGetir();

                    // Same object-equality join as the e-Fatura path. Duplicated numbers multiply
                    // rows, and keys of different types never match.
                    var eIrsaliyeCariBilgileriListesi = mukellefler.AsEnumerable().Join(mevcutCariler.AsEnumerable(), R1 => R1["Vkn_Tckn"], R2 => R2["VknTckn"],
                                (R1, R2) => new
                                {
                                    Vkn_Tckn = R1["Vkn_Tckn"],
                                    Etiket = R1["Etiket"],
                                    Kayit_Tarihi = R1["Kayit_Tarihi"],
                                    Etiket_Olusturulma_Tarihi = R1["Etiket_Olusturulma_Tarihi"]
                                }
                            ).CopyToDataTable();

                    // Passes all registered numbers as strings, plus the matched rows, the ERP
                    // cards and the helper, to the e-Irsaliye card update.
                    eIrsaliyeCariKartlariGuncelle(mukellefler.AsEnumerable().Select(x => x["Vkn_Tckn"].ToString()).ToList(), eIrsaliyeCariBilgileriListesi, mevcutCariler, DBHelper, pbBilgilendirme, lblBilgilendirme);

                    var mevcutMukelleflerdenEIrsaliyeMukellefleriOlanlarinListesi = mevcutCariler.AsEnumerable()
                            .Where(x => x["eIrsaliyeMukellefiMi"].ToString() == "EVET")
                            .Select(x => x["VknTckn"].ToString()).Distinct();

                    // Numbers the ERP flags "EVET" but the registered list lacks. For example,
                    // flagged A and B with list A gives [B].
                    var eIrsaliyeMukellefOlmaktanCikanCarilerListesi = mevcutMukelleflerdenEIrsaliyeMukellefleriOlanlarinListesi
                                .Except<object>(mukellefler.AsEnumerable().Select(x => x["Vkn_Tckn"]).Distinct()).ToList();

                    if (eIrsaliyeMukellefOlmaktanCikanCarilerListesi != null && eIrsaliyeMukellefOlmaktanCikanCarilerListesi.Count > 0)
                    {
                        // Quotes each number and doubles embedded single quotes before joining
                        // them with commas.
                        var vknTcknListesi = "'" + string.Join("','", eIrsaliyeMukellefOlmaktanCikanCarilerListesi.Select(v => Convert.ToString(v).Replace("'", "''"))) + "'";
                        // Unlike the e-Fatura path, this delete has no schema prefix and no
                        // profile exclusion, so every listed number is removed from
                        // Erp_eIrsaliye_Carileri.
                        DBHelper.sorgu = "delete from Erp_eIrsaliye_Carileri where Vkn_Tckn in (" + vknTcknListesi + ")";
                        DBHelper.ErpExecuteNonQuery();

                        // Runs the configured e-Irsaliye follow-up query with the firm code and
                        // the quoted number list substituted in.
                        DBHelper.sorgu = Ayarlar.EirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu
                                                                            .Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu)
                                                                            .Replace("#VknTckn#", vknTcknListesi);
                        DBHelper.ErpExecuteNonQuery();
                    }
                }
                catch (Exception e)
                {
                    if (lblBilgilendirme != null) lblBilgilendirme.Text = "Hata : " + e.Message;
                    Logger.WriteLineError(false, "SyncCustomers", e, false);
                }
            }

            // Returns the registered list that was used. If an exception occurred after the fetch,
            // that fetched table is still returned.
            return mukellefler;
        }
    }
}
