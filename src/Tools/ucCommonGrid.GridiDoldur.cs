/*
 * Loads one page of documents or account records into the gvListe grid for the list type in
 * BelgeListesiTipi. It builds a filter from filtreListesi and the unread checkbox, then asks one
 * DBHelper for the matching record count and afterwards for the rows between baslangic and bitis.
 * The count gives the page total that drives bsDocumentList and lblPageInfo. The raw rows are
 * reshaped per list type into a DataTable and loaded into the grid on the UI thread, and rows
 * marked EVET in ErpyeAktarildiMi may then be painted green. The method reads and may rewrite the
 * fields sayfaNumarasi, baslangic, bitis and sayfaKapasitesi, so callers see the corrected page
 * afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using FirebirdSql.Data.FirebirdClient;
using System.Linq;
using System.Reflection;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        public void GridiDoldur()
        {
            #region FiltreOlustur
            // Only filters with a non-empty ExpressionOfFilter are joined, with " AND " between
            // them, so an empty or all-blank list gives an empty string. Under C# precedence the
            // suffix test is the negation of (not a mükellef list) || (column is neither Etiket
            // nor Unvan). So " COLLATE Turkish_CI_AS" is appended only when the list is
            // EfaturaMukellefListe or EirsaliyeMukellefListe and the filter's column is Etiket or
            // Unvan. Example: on EfaturaMukellefListe, filters on Unvan and VknTckn give "<Unvan
            // expression> COLLATE Turkish_CI_AS AND <VknTckn expression>". The same filters on any
            // other list get no suffix.
            var filtre = String.Join(" AND ", filtreListesi.Where(F => F.ExpressionOfFilter.Length > 0).Select(F => F.ExpressionOfFilter + (!(BelgeListesiTipi != ListeTipleri.EfaturaMukellefListe && BelgeListesiTipi != ListeTipleri.EirsaliyeMukellefListe || F.FilterColumnName != "Etiket" && F.FilterColumnName != "Unvan") ? " COLLATE Turkish_CI_AS" : "")));
            // The unread-only checkbox adds its condition after the column filters, so it narrows
            // them rather than replacing them. The text is added whatever BelgeListesiTipi is.
            if (cbOkunmamislariGoster.Checked)
            {
                // The ternary avoids a leading " AND " when no column filter was set. An empty
                // filtre becomes "OkunduMu = 0", while "X = 1" becomes "X = 1 AND OkunduMu = 0".
                filtre += filtre.Length > 0 ? " AND OkunduMu = 0" : "OkunduMu = 0";
            }
            #endregion
            // One DBHelper serves both queries. It is configured once and called in count mode to
            // size the pager. It is then switched to row mode, given a possibly corrected window
            // and called again. Because the instance is shared, the filter, ordering and list type
            // are identical for the count and the rows, so the page count matches the rows that
            // can be fetched.
            var dbHelper = new DBHelper();
            // lanraVoEnt is handed to the helper as it stands; this method neither reads nor
            // changes it.
            dbHelper.lanraVoEnt = lanraVoEnt;
            // The helper gets the same list type the switch below branches on, so the rows it
            // returns must carry the column names that branch reads.
            dbHelper.belgeListesiTipi = BelgeListesiTipi;
            // The window set here only accompanies the count query. After the page number is
            // clamped, the helper receives the window again before the row query, so these two
            // values may still describe a page that no longer exists.
            dbHelper.baslangic = baslangic;
            dbHelper.bitis = bitis;
            // An empty genelSiralamaSorgusu falls back to ordering by Id ascending, so the helper
            // never gets empty ordering text. A non-empty value is passed through unchanged and
            // must carry its own order by, as the default does.
            dbHelper.genelSiralamaSorgusu = genelSiralamaSorgusu.Length > 0 ? genelSiralamaSorgusu : " order by \"Id\" asc";
            // The joined filter goes in as genelSorgu. When no column filter is set and the unread
            // option is off, it is the empty string.
            dbHelper.genelSorgu = filtre;
            // In count mode the call's Item1 carries the number of matching records. The rows are
            // fetched by a second call after this flag is set to false.
            dbHelper.kayitSayisiniGetir = true;

            // Item1 is the total across all pages, not the size of one page. kayitSayisi first
            // holds this total and is then overwritten with the number of pages.
            var kayitSayisi = dbHelper.KayitListesiniGetir().Item1;

            // kayitAdet keeps the record total for the label, because kayitSayisi is turned into a
            // page count a few steps later. With 45 matches and 20 per page, kayitAdet stays 45
            // while kayitSayisi becomes 3.
            int kayitAdet = kayitSayisi;
            // Only the three ERP account-card lists pick an ERP name from Ayarlar, each from its
            // own setting. Every other list type gets an empty string, which cannot equal the
            // Uyumsoft name compared next, so their paging stays with the current sayfaKapasitesi.
            string erpTip = BelgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpAdi : BelgeListesiTipi == ListeTipleri.EarsivErpCariKartListe ? Ayarlar.EarsivErpAdi : BelgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe ? Ayarlar.EirsaliyeErpAdi : "";
            // For the Uyumsoft ERP with at least one record, all records go on a single page. The
            // kayitSayisi > 0 guard keeps sayfaKapasitesi from becoming zero, which would make the
            // modulo below throw DivideByZeroException.
            if (erpTip == ErpTipleri.Uyumsoft.ToString() && kayitSayisi > 0)
            {
                // sayfaKapasitesi is a field, so the new capacity stays in place after this call
                // and is used by the clamp below and by later calls. Example: 45 records set it to
                // 45, which gives one page. If a higher page was selected, the window becomes 0 to
                // 45.
                sayfaKapasitesi = kayitSayisi;
            }
            // This is ceiling division of records by page size. For 45 records at 20 per page the
            // remainder is 5, so there are 45 / 20 + 1 = 3 pages. 40 records divide exactly into 2
            // pages, and 0 records give 0 pages. sayfaKapasitesi must be non-zero here.
            if (kayitSayisi % sayfaKapasitesi == 0)
                kayitSayisi /= sayfaKapasitesi;
            else
                kayitSayisi = kayitSayisi / sayfaKapasitesi + 1;
            
            // The pager is bound to an int array with one slot per page. The values are all zero
            // and unused; only the item count and the current Position matter. With 3 pages the
            // pager holds items 0, 1 and 2, and with no records it holds none.
            bsDocumentList.DataSource = new int[kayitSayisi];
            // Shows the record total and the page count, for example "45 Kayıt, 3 Sayfa". The text
            // is built from kayitAdet and the page count, not from the rows actually fetched.
            lblPageInfo.Text = kayitAdet + " Kayıt, " + kayitSayisi + " Sayfa";

            // A saved page number past the last page is pulled back to the last page, and the
            // window is rebuilt from it. This can happen when a narrower filter shrinks the
            // result. The Count > 0 guard leaves sayfaNumarasi untouched when nothing matched,
            // where Count - 1 would be -1.
            if (bsDocumentList.Count > 0 && sayfaNumarasi > bsDocumentList.Count - 1)
            {
                // Example: sayfaNumarasi 4 with 3 pages gives sayfaNumarasi 2.
                sayfaNumarasi = bsDocumentList.Count - 1;
                // baslangic is the zero-based offset of the page's first record. Page 2 at 20 per
                // page starts at 2 * 20 = 40.
                baslangic = sayfaNumarasi * sayfaKapasitesi;
                // bitis is one page width past baslangic, so 60 in that example, covering records
                // 40 to 44 of 45.
                bitis = baslangic + sayfaKapasitesi;
            }
            
            // Moves the pager to the current page so that it agrees with the window about to be
            // fetched.
            bsDocumentList.Position = sayfaNumarasi;

            // result starts as an empty table with no columns. A list type that no case below
            // handles leaves it that way, so the grid ends up with no rows.
            var result = new DataTable();

            // The window is passed to the helper again after the clamp, so the row query uses the
            // corrected page. Without these assignments, an out-of-range page would fetch with the
            // window set before the clamp.
            dbHelper.baslangic = baslangic;
            dbHelper.bitis = bitis;
            // Turning count mode off makes the next call return the page's rows in Item2.
            dbHelper.kayitSayisiniGetir = false;

            // dtFatura holds the raw rows of the current page. Its column names must match the
            // names the chosen projection reads.
            var dtFatura = dbHelper.KayitListesiniGetir().Item2;
            // Each case turns the raw rows into anonymous objects and copies them into result, so
            // the properties chosen decide which columns reach the grid. A column read with as
            // string becomes null when it holds DBNull. A column guarded by a DBNull.Value check
            // becomes a nullable value. A direct cast such as (int), (decimal) or (DateTime)
            // throws InvalidCastException on DBNull or on a differently typed boxed value, such as
            // a long where int is expected. A column name missing from dtFatura makes the indexer
            // throw ArgumentException.
            switch (BelgeListesiTipi)
            {
                // The e-fatura and e-arşiv ERP account lists share one projection because they
                // read the same columns. The e-irsaliye ERP list has its own, because its flag
                // column and field set differ.
                case ListeTipleri.EfaturaErpCariKartListe:
                case ListeTipleri.EarsivErpCariKartListe:
                    result = dtFatura.AsEnumerable().Select(c =>
                    {
                        // as string turns a DBNull VknTckn or CariKod into null rather than an
                        // exception.
                        var vknTckn = c["VknTckn"] as string;
                        var cariKod = c["CariKod"] as string;
                        // Only the ERP account-card projections pass Unvan through
                        // GenelMethodlar.MSTurkce, with an empty string as second argument. The
                        // mükellef projections copy Unvan as read.
                        var unvan = GenelMethodlar.MSTurkce(c["Unvan"] as string, "");
                        var etiket = c["Etiket"] as string;
                        // eFaturaMukellefiMi is trimmed, so every row needs a non-null string
                        // here. A DBNull makes as string yield null, and the Trim call then throws
                        // NullReferenceException.
                        var eFaturaMukellefiMi = (c["eFaturaMukellefiMi"] as string).Trim();
                        // A DBNull KayitTarihi becomes a null DateTime? instead of failing the
                        // cast.
                        DateTime? kayitTarihi = c["KayitTarihi"] != DBNull.Value ? (DateTime?)c["KayitTarihi"] : null;
                        var faturaProfili = c["FaturaProfili"] as string;
                        // This shape has seven columns. Unlike the e-irsaliye variant, it carries
                        // FaturaProfili and the trimmed e-fatura flag.
                        return new { VknTckn = vknTckn, CariKod = cariKod, Unvan = unvan, Etiket = etiket, eFaturaMukellefiMi = eFaturaMukellefiMi, KayitTarihi = kayitTarihi, FaturaProfili = faturaProfili };
                    }).CopyToDataTable();
                    break;
                // The e-irsaliye ERP account list reads eIrsaliyeMukellefiMi instead of
                // eFaturaMukellefiMi and has no FaturaProfili, giving six columns.
                case ListeTipleri.EirsaliyeErpCariKartListe:
                    result = dtFatura.AsEnumerable().Select(c =>
                    {
                        var vknTckn = c["VknTckn"] as string;
                        var cariKod = c["CariKod"] as string;
                        var unvan = GenelMethodlar.MSTurkce(c["Unvan"] as string, "");
                        var etiket = c["Etiket"] as string;
                        // Unlike the e-fatura flag, this value is not trimmed, so a DBNull simply
                        // becomes null.
                        var eIrsaliyeMukellefiMi = c["eIrsaliyeMukellefiMi"] as string;
                        DateTime? kayitTarihi = c["KayitTarihi"] != DBNull.Value ? (DateTime?)c["KayitTarihi"] : null;
                        return new { VknTckn = vknTckn, CariKod = cariKod, Unvan = unvan, Etiket = etiket, eIrsaliyeMukellefiMi = eIrsaliyeMukellefiMi, KayitTarihi = kayitTarihi };
                    }).CopyToDataTable();
                    break;
                // EfaturaMukellefListe keeps both EtiketOlusturulmaTarihi and KayitTarihi as
                // nullable dates, so rows missing either date still load. The two mükellef lists
                // are the ones whose Etiket and Unvan filters get the collation suffix.
                case ListeTipleri.EfaturaMukellefListe:
                    result = dtFatura.AsEnumerable().Select(c =>
                    {
                        var vknTckn = c["VknTckn"] as string;
                        var etiket = c["Etiket"] as string;
                        var unvan = c["Unvan"] as string;
                        var kullaniciTipi = c["KullaniciTipi"] as string;
                        DateTime? etiketOlusturulmaTarihi = c["EtiketOlusturulmaTarihi"] != DBNull.Value ? (DateTime?)c["EtiketOlusturulmaTarihi"] : null;
                        DateTime? kayitTarihi = c["KayitTarihi"] != DBNull.Value ? (DateTime?)c["KayitTarihi"] : null;
                        return new { VknTckn = vknTckn, Etiket = etiket, Unvan = unvan, KullaniciTipi = kullaniciTipi, EtiketOlusturulmaTarihi = etiketOlusturulmaTarihi, KayitTarihi = kayitTarihi };
                    }).CopyToDataTable();
                    break;
                // The e-irsaliye mükellef list has the same columns as EfaturaMukellefListe except
                // KayitTarihi, which it does not read.
                case ListeTipleri.EirsaliyeMukellefListe:
                    result = dtFatura.AsEnumerable().Select(c =>
                    {
                        var vknTckn = c["VknTckn"] as string;
                        var etiket = c["Etiket"] as string;
                        var unvan = c["Unvan"] as string;
                        var kullaniciTipi = c["KullaniciTipi"] as string;
                        DateTime? etiketOlusturulmaTarihi = c["EtiketOlusturulmaTarihi"] != DBNull.Value ? (DateTime?)c["EtiketOlusturulmaTarihi"] : null;
                        return new { VknTckn = vknTckn, Etiket = etiket, Unvan = unvan, KullaniciTipi = kullaniciTipi, EtiketOlusturulmaTarihi = etiketOlusturulmaTarihi };
                    }).CopyToDataTable();
                    break;
                #region Fatura
                // FaturaGonderilenListe, FaturaHataliListe and FaturaGonderilenListeArsiv project
                // exactly the same columns in the same order. A column added to one is not seen in
                // the other two unless it is copied there too.
                case ListeTipleri.FaturaGonderilenListe:
                    // In every document list, Secili (the selection checkbox) starts false. The stored
                    // read flag appears only in the incoming lists, as OkunduMu.
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTuru = c["FaturaTuru"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        FaturaYili = (int)c["FaturaYili"],
                        FaturaAyi = c["FaturaAyi"] as string,
                        CevapKodu = c["CevapKodu"] != DBNull.Value ? (int?)c["CevapKodu"] : null,
                        GtbFiiliIhtacatTarihi = c["GtbFiiliIhtacatTarihi"] != DBNull.Value ? (DateTime?)c["GtbFiiliIhtacatTarihi"] : null,
                        GtbGcbTescilNo = c["GtbGcbTescilNo"] as string,
                        GtbRefNo = c["GtbRefNo"] as string,
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // Same shape as FaturaGonderilenListe. CevapKodu is read as int?, and FaturaTuru
                // and IptalEdildiMi are carried, so a row without a response code still loads.
                case ListeTipleri.FaturaHataliListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTuru = c["FaturaTuru"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        FaturaYili = (int)c["FaturaYili"],
                        FaturaAyi = c["FaturaAyi"] as string,
                        CevapKodu = c["CevapKodu"] != DBNull.Value ? (int?)c["CevapKodu"] : null,
                        GtbFiiliIhtacatTarihi = c["GtbFiiliIhtacatTarihi"] != DBNull.Value ? (DateTime?)c["GtbFiiliIhtacatTarihi"] : null,
                        GtbGcbTescilNo = c["GtbGcbTescilNo"] as string,
                        GtbRefNo = c["GtbRefNo"] as string,
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // The archive variant here repeats the sent shape column for column, including
                // BelgeDurumAciklamasi, the envelope columns and IptalEdildiMi.
                case ListeTipleri.FaturaGonderilenListeArsiv:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTuru = c["FaturaTuru"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        FaturaYili = (int)c["FaturaYili"],
                        FaturaAyi = c["FaturaAyi"] as string,
                        CevapKodu = c["CevapKodu"] != DBNull.Value ? (int?)c["CevapKodu"] : null,
                        GtbFiiliIhtacatTarihi = c["GtbFiiliIhtacatTarihi"] != DBNull.Value ? (DateTime?)c["GtbFiiliIhtacatTarihi"] : null,
                        GtbGcbTescilNo = c["GtbGcbTescilNo"] as string,
                        GtbRefNo = c["GtbRefNo"] as string,
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EfaturaGonderilenListe drops FaturaTuru and IptalEdildiMi and adds
                // IrsaliyeNumarasi plus the address and contact columns from CaddeSokak to
                // VergiDairesi. It reads CevapKodu with a plain (int) cast, so a DBNull CevapKodu
                // in any row of the page makes the projection throw.
                case ListeTipleri.EfaturaGonderilenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        FaturaYili = (int)c["FaturaYili"],
                        FaturaAyi = c["FaturaAyi"] as string,
                        CevapKodu = (int)c["CevapKodu"],
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        GtbFiiliIhtacatTarihi = c["GtbFiiliIhtacatTarihi"] != DBNull.Value ? (DateTime?)c["GtbFiiliIhtacatTarihi"] : null,
                        GtbGcbTescilNo = c["GtbGcbTescilNo"] as string,
                        GtbRefNo = c["GtbRefNo"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EfaturaHataliListe matches EfaturaGonderilenListe column for column, except that
                // it has no IrsaliyeNumarasi. CevapKodu is again a plain int cast.
                case ListeTipleri.EfaturaHataliListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        FaturaYili = (int)c["FaturaYili"],
                        FaturaAyi = c["FaturaAyi"] as string,
                        CevapKodu = (int)c["CevapKodu"],
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        GtbFiiliIhtacatTarihi = c["GtbFiiliIhtacatTarihi"] != DBNull.Value ? (DateTime?)c["GtbFiiliIhtacatTarihi"] : null,
                        GtbGcbTescilNo = c["GtbGcbTescilNo"] as string,
                        GtbRefNo = c["GtbRefNo"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // The e-fatura sent archive keeps the amount, response and Gtb columns. It has no
                // GonderildiktenSonraErpdeSorguCalistiMi, no ZarfNumarasi or ZarfEklenmeTarihi,
                // and no FaturaYili or FaturaAyi.
                case ListeTipleri.EfaturaGonderilenListeArsiv:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        CevapKodu = (int)c["CevapKodu"],
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        GtbFiiliIhtacatTarihi = c["GtbFiiliIhtacatTarihi"] != DBNull.Value ? (DateTime?)c["GtbFiiliIhtacatTarihi"] : null,
                        GtbGcbTescilNo = c["GtbGcbTescilNo"] as string,
                        GtbRefNo = c["GtbRefNo"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // Incoming e-fatura rows read the five amount columns as decimal?, so an incoming
                // document without totals still loads, while the sent lists cast the same columns
                // to decimal and need a value. This list adds FaturaKalemSayisi and EklenmeTarihi.
                // It has no Kaynak, BelgeDurumAciklamasi, ErpFaturaNumarasi or ErpFaturaId. It
                // keeps ErpyeAktarildiMi, which the green highlighting reads for this list.
                case ListeTipleri.EfaturaGelenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        FaturaKalemSayisi = (int)c["FaturaKalemSayisi"],
                        VknTckn = c["VknTckn"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = c["MalHizmetToplamTutari"] != DBNull.Value ? (decimal?)c["MalHizmetToplamTutari"] : null,
                        IskontoTutari = c["IskontoTutari"] != DBNull.Value ? (decimal?)c["IskontoTutari"] : null,
                        VergiTutari = c["VergiTutari"] != DBNull.Value ? (decimal?)c["VergiTutari"] : null,
                        VergiDahilTutar = c["VergiDahilTutar"] != DBNull.Value ? (decimal?)c["VergiDahilTutar"] : null,
                        OdenecekTutar = c["OdenecekTutar"] != DBNull.Value ? (decimal?)c["OdenecekTutar"] : null,
                        FaturaYili = (int)c["FaturaYili"],
                        FaturaAyi = c["FaturaAyi"] as string,
                        CevapKodu = (int)c["CevapKodu"],
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        OkunduMu = (bool)c["OkunduMu"],
                        EklenmeTarihi = (DateTime)c["EklenmeTarihi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EfaturaUygulamaYanitlariGidenListe is the narrowest invoice shape. It holds
                // identifiers, response texts, both XML paths and XmlDosyaId, with no amounts,
                // ErpyeAktarildiMi or address columns. Unlike the e-irsaliye counterpart, it has
                // CevapSonucAciklamasi but no CevapXmlDosyaId.
                case ListeTipleri.EfaturaUygulamaYanitlariGidenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        CevapXmlDosyaYolu = c["CevapXmlDosyaYolu"] as string,
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaTipi = c["FaturaTipi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        CevapEttnNumarasi = c["CevapEttnNumarasi"] as string,
                        CevapSonucAciklamasi = c["CevapSonucAciklamasi"] as string,
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // The incoming e-fatura archive matches EfaturaGelenListe, except that it reads
                // neither FaturaYili, FaturaAyi nor GonderilmeDurumKodu.
                case ListeTipleri.EfaturaGelenListeArsiv:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        FaturaKalemSayisi = (int)c["FaturaKalemSayisi"],
                        VknTckn = c["VknTckn"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = c["MalHizmetToplamTutari"] != DBNull.Value ? (decimal?)c["MalHizmetToplamTutari"] : null,
                        IskontoTutari = c["IskontoTutari"] != DBNull.Value ? (decimal?)c["IskontoTutari"] : null,
                        VergiTutari = c["VergiTutari"] != DBNull.Value ? (decimal?)c["VergiTutari"] : null,
                        VergiDahilTutar = c["VergiDahilTutar"] != DBNull.Value ? (decimal?)c["VergiDahilTutar"] : null,
                        OdenecekTutar = c["OdenecekTutar"] != DBNull.Value ? (decimal?)c["OdenecekTutar"] : null,
                        CevapKodu = (int)c["CevapKodu"],
                        CevapKoduAciklama = c["CevapKoduAciklama"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        OkunduMu = (bool)c["OkunduMu"],
                        EklenmeTarihi = (DateTime)c["EklenmeTarihi"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // The e-arşiv sent list has no Etiket, envelope, Cevap, Gtb, FaturaYili or
                // FaturaAyi columns, but it keeps IptalEdildiMi and ErpFaturaId. Its
                // ErpyeAktarildiMi column is read by the green highlighting when the e-arşiv
                // archive setting is off.
                case ListeTipleri.EarsivGonderilenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EarsivHataliListe repeats the EarsivGonderilenListe shape exactly.
                case ListeTipleri.EarsivHataliListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // The e-arşiv archive drops GonderildiktenSonraErpdeSorguCalistiMi and
                // IptalEdildiMi from the sent shape but still carries BelgeDurumAciklamasi.
                case ListeTipleri.EarsivGonderilenListeArsiv:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EmmGonderilenListe reuses the EarsivGonderilenListe shape column for column.
                case ListeTipleri.EmmGonderilenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EmmHataliListe has the same columns as EmmGonderilenListe.
                case ListeTipleri.EmmHataliListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EmmGonderilenListeArsiv differs from the e-arşiv archive by also lacking
                // BelgeDurumAciklamasi, besides GonderildiktenSonraErpdeSorguCalistiMi and
                // IptalEdildiMi.
                case ListeTipleri.EmmGonderilenListeArsiv:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EsmmGonderilenListe again uses the EarsivGonderilenListe shape.
                case ListeTipleri.EsmmGonderilenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EsmmHataliListe has the same columns as EsmmGonderilenListe.
                case ListeTipleri.EsmmHataliListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        GonderildiktenSonraErpdeSorguCalistiMi = c["GonderildiktenSonraErpdeSorguCalistiMi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        IptalEdildiMi = (int)c["IptalEdildiMi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EsmmGonderilenListeArsiv matches EmmGonderilenListeArsiv, so it has no
                // BelgeDurumAciklamasi.
                case ListeTipleri.EsmmGonderilenListeArsiv:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        FaturaTarihi = (DateTime)c["FaturaTarihi"],
                        FaturaNumarasi = c["FaturaNumarasi"] as string,
                        ErpFaturaNumarasi = c["ErpFaturaNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        FaturaProfili = c["FaturaProfili"] as string,
                        FaturaTipi = c["FaturaTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        IskontoTutari = (decimal)c["IskontoTutari"],
                        VergiTutari = (decimal)c["VergiTutari"],
                        VergiDahilTutar = (decimal)c["VergiDahilTutar"],
                        OdenecekTutar = (decimal)c["OdenecekTutar"],
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        ErpFaturaId = c["ErpFaturaId"] as string,
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                #endregion
                #region İrsaliye
                // The e-irsaliye lists use IrsaliyeTarihi and IrsaliyeNumarasi in place of the
                // invoice columns, and MalHizmetToplamTutari is their only amount. They add
                // CevapEttnNumarasi, CevapXmlDosyaYolu and a nullable CevapXmlDosyaId next to
                // XmlDosyaId. CevapKodu is a plain (int) cast, so it must be present in every row.
                case ListeTipleri.EirsaliyeGonderilenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        IrsaliyeTarihi = (DateTime)c["IrsaliyeTarihi"],
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        CevapEttnNumarasi = c["CevapEttnNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        VknTckn = c["VknTckn"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        IrsaliyeProfili = c["IrsaliyeProfili"] as string,
                        IrsaliyeTipi = c["IrsaliyeTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        CevapXmlDosyaYolu = c["CevapXmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        CevapKodu = (int)c["CevapKodu"],
                        ErpIrsaliyeId = c["ErpIrsaliyeId"] as string,
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null,
                        CevapXmlDosyaId = c["CevapXmlDosyaId"] != DBNull.Value ? (int?)c["CevapXmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EirsaliyeHataliListe matches EirsaliyeGonderilenListe column for column.
                case ListeTipleri.EirsaliyeHataliListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        BelgeDurumAciklamasi = c["BelgeDurumAciklamasi"] as string,
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        IrsaliyeTarihi = (DateTime)c["IrsaliyeTarihi"],
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        CevapEttnNumarasi = c["CevapEttnNumarasi"] as string,
                        Etiket = c["Etiket"] as string,
                        VknTckn = c["VknTckn"] as string,
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        MusteriAdi = c["MusteriAdi"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        IrsaliyeProfili = c["IrsaliyeProfili"] as string,
                        IrsaliyeTipi = c["IrsaliyeTipi"] as string,
                        MalHizmetToplamTutari = (decimal)c["MalHizmetToplamTutari"],
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        CevapXmlDosyaYolu = c["CevapXmlDosyaYolu"] as string,
                        YazdirilmaSayisi = (int)c["YazdirilmaSayisi"],
                        CevapKodu = (int)c["CevapKodu"],
                        ErpIrsaliyeId = c["ErpIrsaliyeId"] as string,
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null,
                        CevapXmlDosyaId = c["CevapXmlDosyaId"] != DBNull.Value ? (int?)c["CevapXmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // The sent e-irsaliye archive reads MalHizmetToplamTutari as decimal? and adds
                // IrsaliyeKalemSayisi and EklenmeTarihi. It leaves out BelgeDurumAciklamasi,
                // Etiket, the envelope columns, YazdirilmaSayisi, ErpIrsaliyeId and
                // GonderilmeDurumKodu.
                case ListeTipleri.EirsaliyeGonderilenListeArsiv:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        Kaynak = c["Kaynak"] as string,
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        IrsaliyeTarihi = (DateTime)c["IrsaliyeTarihi"],
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        CevapEttnNumarasi = c["CevapEttnNumarasi"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        IrsaliyeProfili = c["IrsaliyeProfili"] as string,
                        IrsaliyeKalemSayisi = (int)c["IrsaliyeKalemSayisi"],
                        VknTckn = c["VknTckn"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        IrsaliyeTipi = c["IrsaliyeTipi"] as string,
                        MalHizmetToplamTutari = c["MalHizmetToplamTutari"] != DBNull.Value ? (decimal?)c["MalHizmetToplamTutari"] : null,
                        CevapNotu = c["CevapNotu"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        CevapXmlDosyaYolu = c["CevapXmlDosyaYolu"] as string,
                        CevapKodu = (int)c["CevapKodu"],
                        EklenmeTarihi = (DateTime)c["EklenmeTarihi"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null,
                        CevapXmlDosyaId = c["CevapXmlDosyaId"] != DBNull.Value ? (int?)c["CevapXmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // Incoming e-irsaliye rows read OkunduMu with a (bool) cast, so every row must
                // carry a boolean there. They keep the envelope columns and GonderilmeDurumKodu,
                // and they have no Kaynak.
                case ListeTipleri.EirsaliyeGelenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        IrsaliyeTarihi = (DateTime)c["IrsaliyeTarihi"],
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        CevapEttnNumarasi = c["CevapEttnNumarasi"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        IrsaliyeProfili = c["IrsaliyeProfili"] as string,
                        IrsaliyeKalemSayisi = (int)c["IrsaliyeKalemSayisi"],
                        ZarfNumarasi = c["ZarfNumarasi"] as string,
                        ZarfEklenmeTarihi = c["ZarfEklenmeTarihi"] != DBNull.Value ? (DateTime?)c["ZarfEklenmeTarihi"] : null,
                        VknTckn = c["VknTckn"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        IrsaliyeTipi = c["IrsaliyeTipi"] as string,
                        MalHizmetToplamTutari = c["MalHizmetToplamTutari"] != DBNull.Value ? (decimal?)c["MalHizmetToplamTutari"] : null,
                        CevapNotu = c["CevapNotu"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        CevapXmlDosyaYolu = c["CevapXmlDosyaYolu"] as string,
                        CevapKodu = (int)c["CevapKodu"],
                        OkunduMu = (bool)c["OkunduMu"],
                        EklenmeTarihi = (DateTime)c["EklenmeTarihi"],
                        GonderilmeDurumKodu = (int)c["GonderilmeDurumKodu"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null,
                        CevapXmlDosyaId = c["CevapXmlDosyaId"] != DBNull.Value ? (int?)c["CevapXmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // EirsaliyeUygulamaYanitlariGidenListe has no amounts or address columns. It
                // carries both XML paths and both nullable XML ids.
                case ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        IrsaliyeTarihi = (DateTime)c["IrsaliyeTarihi"],
                        IrsaliyeTipi = c["IrsaliyeTipi"] as string,
                        VknTckn = c["VknTckn"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        CevapEttnNumarasi = c["CevapEttnNumarasi"] as string,
                        IrsaliyeProfili = c["IrsaliyeProfili"] as string,
                        CevapNotu = c["CevapNotu"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        CevapXmlDosyaYolu = c["CevapXmlDosyaYolu"] as string,
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null,
                        CevapXmlDosyaId = c["CevapXmlDosyaId"] != DBNull.Value ? (int?)c["CevapXmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                // The incoming e-irsaliye archive equals EirsaliyeGelenListe without ZarfNumarasi,
                // ZarfEklenmeTarihi and GonderilmeDurumKodu.
                case ListeTipleri.EirsaliyeGelenListeArsiv:
                    result = dtFatura.AsEnumerable().Select(c => new
                    {
                        Id = (int)c["Id"],
                        Secili = default(bool),
                        ErpyeAktarildiMi = c["ErpyeAktarildiMi"] as string,
                        IrsaliyeTarihi = (DateTime)c["IrsaliyeTarihi"],
                        IrsaliyeNumarasi = c["IrsaliyeNumarasi"] as string,
                        EttnNumarasi = c["EttnNumarasi"] as string,
                        CevapEttnNumarasi = c["CevapEttnNumarasi"] as string,
                        MusteriAdi = c["MusteriAdi"] as string,
                        IrsaliyeProfili = c["IrsaliyeProfili"] as string,
                        IrsaliyeKalemSayisi = (int)c["IrsaliyeKalemSayisi"],
                        VknTckn = c["VknTckn"] as string,
                        CaddeSokak = c["CaddeSokak"] as string,
                        BinaAdi = c["BinaAdi"] as string,
                        BinaNumarasi = c["BinaNumarasi"] as string,
                        MahalleSemtIlce = c["MahalleSemtIlce"] as string,
                        SehirAdi = c["SehirAdi"] as string,
                        PostaKodu = c["PostaKodu"] as string,
                        TelefonNumarasi = c["TelefonNumarasi"] as string,
                        FaksNumarasi = c["FaksNumarasi"] as string,
                        EPosta = c["EPosta"] as string,
                        VergiDairesi = c["VergiDairesi"] as string,
                        IrsaliyeTipi = c["IrsaliyeTipi"] as string,
                        MalHizmetToplamTutari = c["MalHizmetToplamTutari"] != DBNull.Value ? (decimal?)c["MalHizmetToplamTutari"] : null,
                        CevapNotu = c["CevapNotu"] as string,
                        CevapDurumAciklamasi = c["CevapDurumAciklamasi"] as string,
                        XmlDosyaYolu = c["XmlDosyaYolu"] as string,
                        CevapXmlDosyaYolu = c["CevapXmlDosyaYolu"] as string,
                        CevapKodu = (int)c["CevapKodu"],
                        OkunduMu = (bool)c["OkunduMu"],
                        EklenmeTarihi = (DateTime)c["EklenmeTarihi"],
                        XmlDosyaId = c["XmlDosyaId"] != DBNull.Value ? (int?)c["XmlDosyaId"] : null,
                        CevapXmlDosyaId = c["CevapXmlDosyaId"] != DBNull.Value ? (int?)c["CevapXmlDosyaId"] : null
                    }).CopyToDataTable();
                    break;
                #endregion
            }
            // When called off the UI thread, the grid is updated through Invoke. Invoke blocks
            // until the UI thread has run the block, so the grid already holds the new rows when
            // the highlighting step starts.
            if (gvListe.InvokeRequired)
                gvListe.Invoke(new MethodInvoker(() => 
                {
                    // BeginUpdate and EndUpdate bracket the whole swap, so the grid refreshes once
                    // after the rows are replaced and the columns sized, rather than for each
                    // cleared or merged row.
                    gvListe.BeginUpdate();
                    // The first load binds result itself. Later loads keep the already bound
                    // DataTable: its rows are cleared and result is merged in, so the grid stays
                    // bound to the same table object. With its defaults, DataTable.Merge adds
                    // columns that exist only in result, while columns that exist only in the
                    // bound table stay and hold null for the new rows.
                    if (gvListe.DataSource == null)
                    {
                        // Binding a DataTable here is what lets later calls cast DataSource back
                        // to DataTable.
                        gvListe.DataSource = result;
                    }
                    else
                    {
                        ((DataTable) gvListe.DataSource).Rows.Clear();
                        ((DataTable)gvListe.DataSource).Merge(result);
                    }
                    // BestFitColumns resizes the columns to the new content once all rows are in.
                    gvListe.MasterTemplate.BestFitColumns();
                    gvListe.EndUpdate();
                }));
            else
            {
                // These are the same steps as the invoked block, run directly when already on the
                // UI thread. A change to one copy has to be mirrored in the other.
                gvListe.BeginUpdate();
                if (gvListe.DataSource == null)
                {
                    gvListe.DataSource = result;
                }
                else
                {
                    ((DataTable)gvListe.DataSource).Rows.Clear();
                    ((DataTable)gvListe.DataSource).Merge(result);
                }
                // Sizing runs before EndUpdate, so it happens inside the suspended update, as in
                // the invoked copy.
                gvListe.MasterTemplate.BestFitColumns();
                gvListe.EndUpdate();
            }

            // The highlighting applies to EfaturaGonderilenListe and EfaturaGelenListe only when
            // EfaturalarAktarildiktanSonraArsiveKaldirilsinMi is off. It applies to
            // EarsivGonderilenListe only when EarsivlerAktarildiktanSonraArsiveKaldirilsinMi is
            // off. For every other combination this step does nothing.
            if ((!Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi && (BelgeListesiTipi == ListeTipleri.EfaturaGonderilenListe || BelgeListesiTipi == ListeTipleri.EfaturaGelenListe)) || (!Ayarlar.EarsivlerAktarildiktanSonraArsiveKaldirilsinMi && BelgeListesiTipi == ListeTipleri.EarsivGonderilenListe))
            {
                // The painting is wrapped in one delegate so the same code can run either through
                // Invoke or directly, like the grid refresh.
                MethodInvoker yesilBoya = () =>
                {
                    // A row qualifies when the text of its ErpyeAktarildiMi cell is exactly "EVET"
                    // (an ordinal, case-sensitive comparison) and that cell is not already green.
                    // The second test skips rows painted earlier. All three lists that reach this
                    // step project an ErpyeAktarildiMi column.
                    foreach (var r in gvListe.Rows.Where(R => R.Cells["ErpyeAktarildiMi"].Value.ToString() == "EVET" && R.Cells["ErpyeAktarildiMi"].Style.BackColor != Color.Green))
                    {
                        // Every cell of a qualifying row is styled, not only ErpyeAktarildiMi, so
                        // the whole row shows green. The ErpyeAktarildiMi cell turning green is
                        // also what the row test checks on the next pass.
                        foreach (GridViewCellInfo cell in r.Cells)
                        {
                            // DrawFill and CustomizeFill turn on the cell's own fill so that the
                            // BackColor set next takes effect. White text is set alongside so it
                            // contrasts with the green fill.
                            cell.Style.DrawFill = true;
                            cell.Style.CustomizeFill = true;
                            cell.Style.BackColor = Color.Green;
                            cell.Style.ForeColor = Color.White;
                        }
                    }
                };
                // Uses Invoke off the UI thread for the same reason as the refresh, so the
                // painting finishes before the method returns.
                if (gvListe.InvokeRequired)
                    gvListe.Invoke(yesilBoya);
                else
                    yesilBoya();
            }
        }
    }
}
