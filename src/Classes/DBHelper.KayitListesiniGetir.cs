/*
 * Builds one SQL text for the list chosen by belgeListesiTipi, runs it, and returns either a row
 * count or one page of rows. The text is built in layers. An outer wrapper either counts or pages,
 * an optional ROW_NUMBER layer follows, then a list-specific inner SELECT with its own WHERE, and
 * last the caller's filter (genelSorgu) and ordering (genelSiralamaSorgusu). The connection type
 * changes those layers: the default SQL path pages by a ROWNUMBER column, Firebird pages with
 * FIRST/SKIP, and an ERP named Uyumsoft gets neither the ROW_NUMBER layer nor the closing ") AS
 * Data". The finished query, connection string and connection type go into instance fields before
 * an argument-less execute call. Any exception is logged with whatever query text existed at that
 * moment.
 */
using System;
using System.Data;
using System.Linq;

namespace selveLin.Classes
{
    public partial class DBHelper
    {
        /// <summary>
        /// Takes no parameters; all inputs are instance state. belgeListesiTipi picks the list,
        /// kayitSayisiniGetir switches between count and page mode, baslangic and bitis bound the
        /// page, and genelSorgu and genelSiralamaSorgusu carry the filter and ordering. Count mode
        /// returns (count, empty DataTable) and page mode returns (0, rows), so a total and a page
        /// take two calls with kayitSayisiniGetir changed between them. If an exception occurs, the
        /// tuple holds whatever was assigned before it, normally (0, empty table).
        /// </summary>
        public Tuple<int, DataTable> KayitListesiniGetir()
        {
            // Declared outside the try and grown only by appending, so the catch block can log
            // exactly as much of the query as had been assembled when something failed.
            string sorguMetni = "";
            // Stays 0 unless count mode runs and the scalar comes back non-null. Page mode never
            // assigns it, so a page result always carries 0 in the first tuple slot.
            int kayitSayisi = 0;
            // Created before anything can fail, so the count path and the failure path both return
            // an empty, column-less table instead of null.
            DataTable dt = new DataTable();
            // Everything that can fail runs inside this block: the settings lookups, the ERP
            // connection lookup, string building and both execute calls. Any exception ends up in
            // the single catch at the bottom.
            try
            {
                // Holds an optional parenthesised OR-group of LIKE prefix tests on the document
                // number. It stays empty unless one of the five series blocks below matches the
                // current list type. Cases that use it add " AND " plus the group only when its
                // length is above zero.
                string seriSorgusu;
                seriSorgusu = "";

                // Series filter for the sent e-invoice list. All four conditions must hold: the
                // setting flag is on, the list type matches, the series setting is not "*", and it
                // is not empty. Either "*" or "" therefore means no series restriction. Because
                // the blocks form an else-if chain and each checks a different list type, at most
                // one of the five can run.
                if (Ayarlar.GonderilenFaturaSekmesindenTanimliEfaturaSerileriniGorebilsin && belgeListesiTipi == ListeTipleri.EfaturaGonderilenListe && Ayarlar.eFaturaSerileri != "*" && Ayarlar.eFaturaSerileri.Length > 0)
                {
                    seriSorgusu += "(";
                    // Splits on commas without trimming. A setting of "ABC, XYZ" gives the second
                    // prefix " XYZ" with a leading space, which must then match literally. An
                    // empty entry, such as one from a trailing comma, produces like '%', which
                    // matches every non-null number.
                    var serilerList = Ayarlar.eFaturaSerileri.Split(',').ToList();
                    for (int i = 0; i < serilerList.Count; i++)
                    {
                        // Each series becomes one prefix test. With "ABC,XYZ", i=0 appends
                        // "SI.Fatura_Numarasi like 'ABC%' OR ". i=1 appends "SI.Fatura_Numarasi
                        // like 'XYZ%'" with no separator, because it is the last index. A single
                        // quote inside a series is doubled, so A'B becomes 'A''B%' and stays
                        // within the SQL string literal.
                        seriSorgusu += "SI.Fatura_Numarasi like '" + serilerList[i].Replace("'", "''") + "%'" + (i != serilerList.Count - 1 ? " OR " : "");
                    }
                    // The closing bracket completes "(… OR …)" so the group binds as one condition
                    // when joined with AND. Without the brackets, "x AND a OR b" would return rows
                    // matching b even when x fails, because AND binds tighter than OR.
                    seriSorgusu += ")";
                }

                else if (Ayarlar.GonderilenFaturaSekmesindenTanimliEarsivFaturaSerileriniGorebilsin && belgeListesiTipi == ListeTipleri.EarsivGonderilenListe && Ayarlar.eArsivFaturaSerileri != "*" && Ayarlar.eArsivFaturaSerileri.Length > 0)
                {
                    // Same construction as the e-invoice block. It uses the e-archive series
                    // setting and runs only for the sent e-archive list, and it still tests
                    // SI.Fatura_Numarasi.
                    seriSorgusu += "(";
                    var serilerList = Ayarlar.eArsivFaturaSerileri.Split(',').ToList();
                    for (int i = 0; i < serilerList.Count; i++)
                    {
                        seriSorgusu += "SI.Fatura_Numarasi like '" + serilerList[i].Replace("'", "''") + "%'" + (i != serilerList.Count - 1 ? " OR " : "");
                    }
                    seriSorgusu += ")";
                }

                else if (Ayarlar.GonderilenIrsaliyeSekmesindenTanimliEirsaliyeSerileriniGorebilsin && belgeListesiTipi == ListeTipleri.EirsaliyeGonderilenListe && Ayarlar.eIrsaliyeSerileri != "*" && Ayarlar.eIrsaliyeSerileri.Length > 0)
                {
                    // Waybill variant with the same shape. The prefix test is on
                    // SI.Irsaliye_Numarasi rather than Fatura_Numarasi, matching the number column
                    // of the sent waybill table used by that list.
                    seriSorgusu += "(";
                    var serilerList = Ayarlar.eIrsaliyeSerileri.Split(',').ToList();
                    for (int i = 0; i < serilerList.Count; i++)
                    {
                        seriSorgusu += "SI.Irsaliye_Numarasi like '" + serilerList[i].Replace("'", "''") + "%'" + (i != serilerList.Count - 1 ? " OR " : "");
                    }
                    seriSorgusu += ")";
                }

                else if (Ayarlar.GonderilenEmmSekmesindenTanimliEmmSerileriniGorebilsin && belgeListesiTipi == ListeTipleri.EmmGonderilenListe && Ayarlar.eMMFaturaSerileri != "*" && Ayarlar.eMMFaturaSerileri.Length > 0)
                {
                    // eMM variant, filtering Fatura_Numarasi by the eMM series setting. It applies
                    // only to EmmGonderilenListe, which reads the same sent-invoice table as the
                    // e-invoice lists.
                    seriSorgusu += "(";
                    var serilerList = Ayarlar.eMMFaturaSerileri.Split(',').ToList();
                    for (int i = 0; i < serilerList.Count; i++)
                    {
                        seriSorgusu += "SI.Fatura_Numarasi like '" + serilerList[i].Replace("'", "''") + "%'" + (i != serilerList.Count - 1 ? " OR " : "");
                    }
                    seriSorgusu += ")";
                }

                else if (Ayarlar.GonderilenEsmmSekmesindenTanimliEsmmSerileriniGorebilsin && belgeListesiTipi == ListeTipleri.EsmmGonderilenListe && Ayarlar.eSMMFaturaSerileri != "*" && Ayarlar.eSMMFaturaSerileri.Length > 0)
                {
                    // eSMM variant of the same pattern, keyed on the eSMM series setting and on
                    // EsmmGonderilenListe.
                    seriSorgusu += "(";
                    var serilerList = Ayarlar.eSMMFaturaSerileri.Split(',').ToList();
                    for (int i = 0; i < serilerList.Count; i++)
                    {
                        seriSorgusu += "SI.Fatura_Numarasi like '" + serilerList[i].Replace("'", "''") + "%'" + (i != serilerList.Count - 1 ? " OR " : "");
                    }
                    seriSorgusu += ")";
                }

                // Only the three ERP customer-card lists take their connection type from settings;
                // every other list uses the SqlConnection name. The later tests compare strings,
                // so an ERP setting must equal the enum name text exactly for the Firebird
                // branches to trigger. As a result, Firebird paging can only occur for those three
                // ERP lists.
                var aktifBaglantiTipi = (belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpBaglantiTipi :
                                   (belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe ? Ayarlar.EarsivErpBaglantiTipi :
                                   (belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe ? Ayarlar.EirsaliyeErpBaglantiTipi : BaglantiTipleri.SqlConnection.ToString())));
                // Count mode wraps the whole query so the database returns one number. Count("Id")
                // uses a double-quoted identifier, so the inner layers must expose a column named
                // Id. Every built-in list case selects one, and a stored ERP query needs one as
                // well for counting to work.
                if (kayitSayisiniGetir)
                {
                    // Closed later by the ") AS Data" appended after the filter, except on the
                    // Uyumsoft ERP path, which appends no closing bracket.
                    sorguMetni += "SELECT Count(\"Id\") FROM (";
                }
                else
                {
                    // The page-mode opening depends on the connection. Firebird limits rows up
                    // front with FIRST. Every other connection opens a plain SELECT * wrapper that
                    // is filtered on ROWNUMBER at the end.
                    if (aktifBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) //Firebird
                    {
                        // Page size is bitis - baslangic; with baslangic 20 and bitis 40 this
                        // emits "select first 20 * from (". This text must stay identical to the
                        // search string in the later Replace that inserts SKIP, because that
                        // Replace rebuilds the same expression to find it.
                        sorguMetni += "select first " + (bitis - baslangic) + " * from (";
                    }
                    else //Firebird Dışındakiler
                    {
                        // For the default path this wrapper later receives ") AS Data" and then "
                        // WHERE ROWNUMBER > … AND ROWNUMBER <= …", which is what cuts out the
                        // page.
                        sorguMetni += "SELECT * FROM (";
                    }
                }

                #region Zorunlu Olması Gereken Sorgu Parçaları

                // ERP name, company code and period code are read only for the three ERP
                // customer-card lists. For every other list all three are empty strings, so ERPAdi
                // never equals the Uyumsoft name and those lists always take the non-Uyumsoft
                // path.
                string ERPAdi = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpAdi :
                                (belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe ? Ayarlar.EarsivErpAdi :
                                (belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe ? Ayarlar.EirsaliyeErpAdi : ""));
                // Substituted for #FirmaKodu# in both the stored row-number text and the stored
                // customer-card query. An empty value simply deletes the placeholder from the
                // text.
                string FirmaKodu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaFirmaKodu :
                                   (belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe ? Ayarlar.EarsivFirmaKodu :
                                   (belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe ? Ayarlar.EirsaliyeFirmaKodu : ""));
                // Substituted for #DonemKodu# in the same two stored texts. For non-ERP lists it
                // is empty, but those lists never reach a Replace that uses it.
                string DonemKodu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaDonemKodu :
                                   (belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe ? Ayarlar.EarsivDonemKodu :
                                   (belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe ? Ayarlar.EirsaliyeDonemKodu : ""));
                // Adds the ROW_NUMBER paging layer for every case except Firebird and an ERP named
                // Uyumsoft. Those two produce no ROWNUMBER column, and the page-filter code at the
                // end repeats the same two tests, so the ROWNUMBER range is never applied where
                // the column does not exist.
                if (ERPAdi != ErpTipleri.Uyumsoft.ToString() && aktifBaglantiTipi != BaglantiTipleri.FirebirdConnection.ToString()) //Uyumsoft
                {
                    // Default layer: numbers every inner row in the caller's order.
                    // genelSiralamaSorgusu sits inside OVER (…), so it must be a full ORDER BY
                    // clause, for example "ORDER BY FaturaTarihi DESC". Its brackets are not
                    // converted here. The cast turns SQL Server's bigint ROW_NUMBER into an
                    // INTEGER column.
                    string SqlStr = "SELECT CAST(ROW_NUMBER() OVER (" + genelSiralamaSorgusu + ") AS INTEGER) AS ROWNUMBER, * FROM (SELECT ";

                    // Only the ERP customer-card lists can replace the default numbering
                    // expression with a stored one from the active connection's settings. Built-in
                    // lists always keep the text above.
                    if (belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe || belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe || belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe)
                    {
                        // Maps the list type to a product type. Its Value is cast to int and used
                        // on the next line to pick the active connection record.
                        var urunTipi = DosyaIslemleri.UrunTipiniGetir(belgeListesiTipi);

                        // Fetches the active connection for that product, with 0 as the third
                        // argument, and takes its ERP connection settings collection, which the
                        // next line searches by setting name.
                        var baglantiAyarlari = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi.Value, 0).eF_Erp_Baglanti_Ayarlari;
                        // Looks up one setting by exact name. FirstOrDefault yields null when the
                        // name is absent and the first match if it is stored more than once.
                        var aktifBaglantiRowNumber = baglantiAyarlari.FirstOrDefault(x => x.Ayar_Adi == "Sql_Row_Number_Sorgusu");
                        // No such setting: the default ROW_NUMBER text built above stays in
                        // SqlStr.
                        if (aktifBaglantiRowNumber != null)
                        {
                            // A present but empty value also keeps the default text; only a
                            // non-empty stored value replaces it.
                            if (!String.IsNullOrEmpty(aktifBaglantiRowNumber.Ayar_Degeri))
                            {
                                // The stored value supplies everything up to and including the
                                // ROWNUMBER expression, and the code appends ", * FROM (SELECT "
                                // so the inner query still follows. The stored text must yield a
                                // column named ROWNUMBER, because the page filter at the end tests
                                // that name. genelSiralamaSorgusu is not used anywhere in this
                                // replacement.
                                SqlStr = aktifBaglantiRowNumber.Ayar_Degeri
                                                  .Replace("#FirmaKodu#", FirmaKodu)
                                                  .Replace("#DonemKodu#", DonemKodu) + ", * FROM (SELECT ";
                                // #WhereCondition# passes the caller's filter into the stored
                                // text. With genelSorgu "VknTckn = '1'" it becomes "and VknTckn =
                                // '1'", so the stored text needs a WHERE before the placeholder.
                                // With no filter the placeholder is deleted. Unlike the outer
                                // filter, brackets are not turned into double quotes here.
                                if (genelSorgu.Length > 0) SqlStr = SqlStr.Replace("#WhereCondition#", "and " + genelSorgu);
                                else SqlStr = SqlStr.Replace("#WhereCondition#", "");
                            }
                        }
                    }
                    // For the default path the text now reads "SELECT * FROM (SELECT
                    // CAST(ROW_NUMBER() OVER (…) AS INTEGER) AS ROWNUMBER, * FROM (SELECT ",
                    // waiting for a column list.
                    sorguMetni += SqlStr;
                }

                // Appends the list-specific inner query. Built-in cases only run on the default
                // path, because Firebird and the Uyumsoft name are possible only for ERP lists.
                // Their bare column lists therefore always follow the "SELECT " emitted above, and
                // each closes with ") AS Data". A list type with no case appends nothing here.
                switch (belgeListesiTipi)
                {
                    // Both ERP invoice customer-card types share this block; the inner tests
                    // choose the stored query that matches the current type.
                    case ListeTipleri.EfaturaErpCariKartListe:
                    case ListeTipleri.EarsivErpCariKartListe:
                        // The stored e-invoice customer-card query gets three substitutions: the
                        // taxpayer condition text, the company code and the period code. If the
                        // stored query is empty, nothing at all is appended for this list.
                        if (belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe && !String.IsNullOrEmpty(Ayarlar.EfaturaErpCariKartListesiSorgusu))
                        {
                            sorguMetni += Ayarlar.EfaturaErpCariKartListesiSorgusu
                                .Replace("#ErpCariEfaturaMukellefiMiKosulu#", Ayarlar.EfaturaErpCariEfaturaMukellefiMiKosulu)
                                .Replace("#FirmaKodu#", FirmaKodu)
                                .Replace("#DonemKodu#", DonemKodu);
                        }
                        else if (belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe && !String.IsNullOrEmpty(Ayarlar.EarsivErpCariKartListesiSorgusu))
                        {
                            // E-archive variant. It also replaces
                            // #ErpCariEfaturaMukellefiMiKosulu#, filling it from the e-archive
                            // condition setting, so both stored queries use the same placeholder
                            // name.
                            sorguMetni += Ayarlar.EarsivErpCariKartListesiSorgusu
                                .Replace("#ErpCariEfaturaMukellefiMiKosulu#", Ayarlar.EarsivErpCariEfaturaMukellefiMiKosulu)
                                .Replace("#FirmaKodu#", FirmaKodu)
                                .Replace("#DonemKodu#", DonemKodu);
                        }
                        break;
                    // Waybill customer cards have their own case because an empty taxpayer
                    // condition needs special handling.
                    case ListeTipleri.EirsaliyeErpCariKartListe:
                        if (belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe && !String.IsNullOrEmpty(Ayarlar.EirsaliyeErpCariKartListesiSorgusu))
                        {
                            // When the waybill taxpayer condition is empty, the placeholder and
                            // its "K." prefix are replaced together with 1 <> '1'. That comparison
                            // is false wherever the database converts '1' to the number 1, and no
                            // stray "K." is left behind. Only the exact text
                            // "K.#ErpCariEirsaliyeMukellefiMiKosulu#" is matched, so a placeholder
                            // written without the prefix stays unreplaced.
                            if (String.IsNullOrEmpty(Ayarlar.EirsaliyeErpCariEirsaliyeMukellefiMiKosulu))
                            {
                                sorguMetni += Ayarlar.EirsaliyeErpCariKartListesiSorgusu
                                    .Replace("K.#ErpCariEirsaliyeMukellefiMiKosulu#", "1 <> '1'")
                                    .Replace("#FirmaKodu#", FirmaKodu)
                                    .Replace("#DonemKodu#", DonemKodu);
                            }
                            else
                            {
                                // With a non-empty condition only the bare placeholder is
                                // replaced. Any "K." before it in the stored query remains, and
                                // the condition text lands directly after it.
                                sorguMetni += Ayarlar.EirsaliyeErpCariKartListesiSorgusu
                                    .Replace("#ErpCariEirsaliyeMukellefiMiKosulu#", Ayarlar.EirsaliyeErpCariEirsaliyeMukellefiMiKosulu)
                                    .Replace("#FirmaKodu#", FirmaKodu)
                                    .Replace("#DonemKodu#", DonemKodu);
                            }
                        }
                        break;
                    // Registered e-invoice users. This inner query has no company or environment
                    // filter of its own, so only genelSorgu narrows the rows.
                    case ListeTipleri.EfaturaMukellefListe:
                        sorguMetni += "K.Id";
                        // Spaces are stripped from the tax number, so "123 456" becomes "123456".
                        // A filter or ordering on VknTckn then works on the compact form.
                        sorguMetni += ",REPLACE(K.Vkn_Tckn,' ','') as VknTckn";
                        sorguMetni += ",K.Etiket";
                        sorguMetni += ",K.Unvan";
                        sorguMetni += ",K.Kullanici_Tipi as KullaniciTipi";
                        sorguMetni += ",K.Etiket_Olusturulma_Tarihi as EtiketOlusturulmaTarihi";
                        sorguMetni += ",K.Kayit_Tarihi as KayitTarihi ";
                        // Closes the inner SELECT as the derived table Data. This ")" matches the
                        // "* FROM (" of the row-number layer.
                        sorguMetni += "from eF_eFatura_Kayitli_Kullanicilar AS K) AS Data";
                        break;
                    // Same shape as the e-invoice registered list but from the waybill users
                    // table. It has no KayitTarihi column, so a filter or ordering naming that
                    // alias cannot be used with this list.
                    case ListeTipleri.EirsaliyeMukellefListe:
                        sorguMetni += "K.Id";
                        sorguMetni += ",REPLACE(K.Vkn_Tckn,' ','') as VknTckn";
                        sorguMetni += ",K.Etiket";
                        sorguMetni += ",K.Unvan";
                        sorguMetni += ",K.Kullanici_Tipi as KullaniciTipi";
                        sorguMetni += ",K.Etiket_Olusturulma_Tarihi as EtiketOlusturulmaTarihi ";
                        sorguMetni += "from eF_eIrsaliye_Kayitli_Kullanicilar AS K) AS Data";
                        break;
                    // Combined sent list covering both e-invoice and e-archive rows that are not
                    // archived.
                    case ListeTipleri.FaturaGonderilenListe:
                        sorguMetni += "SI.Id";
                        // Turns the product id into a label. eFatura gives 'E-FATURA', and any
                        // other id gives 'E-ARSIV FATURA'; the WHERE admits only eFatura and
                        // eArsiv.
                        sorguMetni += ",case SI.Urun_Id when " + (int)UrunTipleri.eFatura + " then 'E-FATURA' else 'E-ARSIV FATURA' end as FaturaTuru";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        // Stored flags become 'EVET' only for 1. Both 0 and NULL show 'HAYIR'.
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",SI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        // Goods/services total is the pre-tax amount plus the discount: 900 + 100
                        // gives 1000. If either column is NULL the sum is NULL.
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        // Tax falls back to payable minus pre-tax when the stored tax is not
                        // positive. With Vergi_Tutari 0, Odenecek_Tutar 1180 and Vergi_Haric_Tutar
                        // 1000 the column shows 180. A NULL Vergi_Tutari also fails "> 0" and
                        // takes the fallback.
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        // The tax-inclusive total shows the payable amount when the stored value
                        // is zero, negative or NULL.
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        // The status text prefers the envelope result description once an envelope
                        // number exists; before that it shows the invoice's own status
                        // description.
                        sorguMetni += ",case when SI.Zarf_Numarasi is not null then SI.Zarf_Gib_Sonuc_Aciklamasi else SI.Fatura_Durum_Aciklamasi end as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Kodu as CevapKodu";
                        // Response code rendered as KABUL or RED using the two enum values written
                        // into the text. Any other code, including NULL, gives an empty string.
                        sorguMetni += ",case SI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        // Only TICARIFATURA invoices get a response-status text, and only for
                        // sending status 16 or 64. Every other profile or status gives ''.
                        sorguMetni += ",case when SI.Fatura_Profili = 'TICARIFATURA' then (case when SI.Gonderilme_Durum_Kodu = 16 then 'Cevap bekliyor' when SI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else '' end) else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",SI.Gtb_Fiili_Ihtacat_Tarihi as GtbFiiliIhtacatTarihi";
                        sorguMetni += ",SI.Gtb_Gcb_Tescil_No as GtbGcbTescilNo";
                        sorguMetni += ",SI.Gtb_Ref_No as GtbRefNo";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        // A NULL cancel flag reads as 0, so the column holds only stored values or
                        // 0.
                        sorguMetni += ",isnull(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",SI.Fatura_Yili as FaturaYili";
                        // Month number to Turkish month name. The CASE has no ELSE, so NULL or any
                        // value outside 1–12 gives NULL.
                        sorguMetni += ",case SI.Fatura_Ayi when 1 then 'OCAK' when 2 then 'ŞUBAT' when 3 then 'MART' when 4 then 'NİSAN' when 5 then 'MAYIS' when 6 then 'HAZİRAN' when 7 then 'TEMMUZ' when 8 then 'AĞUSTOS' when 9 then 'EYLÜL' when 10 then 'EKİM' when 11 then 'KASIM' when 12 then 'ARALIK' end as FaturaAyi";
                        // The source label depends on the product. eFatura rows map through the
                        // Kaynak enum values, while eArsiv rows use the literal codes 3, 0 and 5,
                        // so changing the enum alters only the eFatura mapping. Codes matching
                        // neither list give 'TANIMSIZ'.
                        sorguMetni += ",case SI.Urun_Id when " + (int)UrunTipleri.eFatura + " then (case SI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end) when " + (int)UrunTipleri.eArsiv + " then (case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end) end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        // Both joins are inner joins. An invoice whose customer row, or that
                        // customer's address row, is absent drops out of both the page and the
                        // count.
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Limits rows to the session user's company, not archived, the current
                        // environment type, the two products, sending status above 4 and
                        // Durum_Kodu 1. The series group is ANDed on only when it was built.
                        // Company id and enum casts are written into the text as numbers.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 0 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id in (" + (int)UrunTipleri.eFatura + "," + (int)UrunTipleri.eArsiv + ") and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Failed-send counterpart of the combined list, with the same columns and the
                    // same label logic.
                    case ListeTipleri.FaturaHataliListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",case SI.Urun_Id when " + (int)UrunTipleri.eFatura + " then 'E-FATURA' else 'E-ARSIV FATURA' end as FaturaTuru";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",SI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",case when SI.Zarf_Numarasi is not null then SI.Zarf_Gib_Sonuc_Aciklamasi else SI.Fatura_Durum_Aciklamasi end as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",case SI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        sorguMetni += ",case when SI.Fatura_Profili = 'TICARIFATURA' then (case when SI.Gonderilme_Durum_Kodu = 16 then 'Cevap bekliyor' when SI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else '' end) else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",SI.Gtb_Fiili_Ihtacat_Tarihi as GtbFiiliIhtacatTarihi";
                        sorguMetni += ",SI.Gtb_Gcb_Tescil_No as GtbGcbTescilNo";
                        sorguMetni += ",SI.Gtb_Ref_No as GtbRefNo";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",isnull(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",SI.Fatura_Yili as FaturaYili";
                        sorguMetni += ",case SI.Fatura_Ayi when 1 then 'OCAK' when 2 then 'ŞUBAT' when 3 then 'MART' when 4 then 'NİSAN' when 5 then 'MAYIS' when 6 then 'HAZİRAN' when 7 then 'TEMMUZ' when 8 then 'AĞUSTOS' when 9 then 'EYLÜL' when 10 then 'EKİM' when 11 then 'KASIM' when 12 then 'ARALIK' end as FaturaAyi";
                        sorguMetni += ",case SI.Urun_Id when " + (int)UrunTipleri.eFatura + " then (case SI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end) when " + (int)UrunTipleri.eArsiv + " then (case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end) end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Failed rows have a sending status equal to the Hatali code. Rows whose
                        // envelope result code is '1200' are excluded, and ISNULL turns a NULL
                        // code into 0, so those rows stay in.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 0 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id in (" + (int)UrunTipleri.eFatura + "," + (int)UrunTipleri.eArsiv + ") and SI.Gonderilme_Durum_Kodu = " + (int)GonderilmeDurumKodu.Hatali + " and ISNULL(SI.Zarf_Gib_Sonuc_Kodu,0) <> '1200' and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Archived counterpart of the combined sent list, with identical columns.
                    case ListeTipleri.FaturaGonderilenListeArsiv:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",case SI.Urun_Id when " + (int)UrunTipleri.eFatura + " then 'E-FATURA' else 'E-ARSIV FATURA' end as FaturaTuru";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",SI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",case when SI.Zarf_Numarasi is not null then SI.Zarf_Gib_Sonuc_Aciklamasi else SI.Fatura_Durum_Aciklamasi end as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",case SI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        sorguMetni += ",case when SI.Fatura_Profili = 'TICARIFATURA' then (case when SI.Gonderilme_Durum_Kodu = 16 then 'Cevap bekliyor' when SI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else '' end) else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",SI.Gtb_Fiili_Ihtacat_Tarihi as GtbFiiliIhtacatTarihi";
                        sorguMetni += ",SI.Gtb_Gcb_Tescil_No as GtbGcbTescilNo";
                        sorguMetni += ",SI.Gtb_Ref_No as GtbRefNo";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",isnull(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",SI.Fatura_Yili as FaturaYili";
                        sorguMetni += ",case SI.Fatura_Ayi when 1 then 'OCAK' when 2 then 'ŞUBAT' when 3 then 'MART' when 4 then 'NİSAN' when 5 then 'MAYIS' when 6 then 'HAZİRAN' when 7 then 'TEMMUZ' when 8 then 'AĞUSTOS' when 9 then 'EYLÜL' when 10 then 'EKİM' when 11 then 'KASIM' when 12 then 'ARALIK' end as FaturaAyi";
                        sorguMetni += ",case SI.Urun_Id when " + (int)UrunTipleri.eFatura + " then (case SI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end) when " + (int)UrunTipleri.eArsiv + " then (case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end) end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Differs from the non-archived WHERE only in Arsivlendi_Mi = 1; changes
                        // to one filter usually need mirroring in the other.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 1 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id in (" + (int)UrunTipleri.eFatura + "," + (int)UrunTipleri.eArsiv + ") and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // E-invoice-only sent list. Compared with the combined list it adds customer
                    // e-mail, tax office, address fields and IrsaliyeNumarasi, and it drops
                    // FaturaTuru and IptalEdildiMi.
                    case ListeTipleri.EfaturaGonderilenListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",SI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        // Same envelope-first status rule as the combined list: the envelope
                        // result once an envelope number exists, otherwise the invoice status
                        // description.
                        sorguMetni += ",case when SI.Zarf_Numarasi is not null then SI.Zarf_Gib_Sonuc_Aciklamasi else SI.Fatura_Durum_Aciklamasi end as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",case SI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        sorguMetni += ",case when SI.Fatura_Profili = 'TICARIFATURA' then (case when SI.Gonderilme_Durum_Kodu = 16 then 'Cevap bekliyor' when SI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else '' end) else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",SI.Gtb_Fiili_Ihtacat_Tarihi as GtbFiiliIhtacatTarihi";
                        sorguMetni += ",SI.Gtb_Gcb_Tescil_No as GtbGcbTescilNo";
                        sorguMetni += ",SI.Gtb_Ref_No as GtbRefNo";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",SI.Fatura_Yili as FaturaYili";
                        sorguMetni += ",case SI.Fatura_Ayi when 1 then 'OCAK' when 2 then 'ŞUBAT' when 3 then 'MART' when 4 then 'NİSAN' when 5 then 'MAYIS' when 6 then 'HAZİRAN' when 7 then 'TEMMUZ' when 8 then 'AĞUSTOS' when 9 then 'EYLÜL' when 10 then 'EKİM' when 11 then 'KASIM' when 12 then 'ARALIK' end as FaturaAyi";
                        // Every row here is eFatura, so the source label uses only the Kaynak enum
                        // mapping.
                        sorguMetni += ",case SI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Restricted to eFatura by product id. This is the list that the e-invoice
                        // series block at the top can narrow, through the trailing AND.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 0 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id = " + (int)UrunTipleri.eFatura + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Failed e-invoice sends, with the same columns as the sent e-invoice list
                    // minus IrsaliyeNumarasi.
                    case ListeTipleri.EfaturaHataliListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",SI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",case when SI.Zarf_Numarasi is not null then SI.Zarf_Gib_Sonuc_Aciklamasi else SI.Fatura_Durum_Aciklamasi end as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",case SI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        sorguMetni += ",case when SI.Fatura_Profili = 'TICARIFATURA' then (case when SI.Gonderilme_Durum_Kodu = 16 then 'Cevap bekliyor' when SI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else '' end) else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",SI.Gtb_Fiili_Ihtacat_Tarihi as GtbFiiliIhtacatTarihi";
                        sorguMetni += ",SI.Gtb_Gcb_Tescil_No as GtbGcbTescilNo";
                        sorguMetni += ",SI.Gtb_Ref_No as GtbRefNo";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",SI.Fatura_Yili as FaturaYili";
                        sorguMetni += ",case SI.Fatura_Ayi when 1 then 'OCAK' when 2 then 'ŞUBAT' when 3 then 'MART' when 4 then 'NİSAN' when 5 then 'MAYIS' when 6 then 'HAZİRAN' when 7 then 'TEMMUZ' when 8 then 'AĞUSTOS' when 9 then 'EYLÜL' when 10 then 'EKİM' when 11 then 'KASIM' when 12 then 'ARALIK' end as FaturaAyi";
                        sorguMetni += ",case SI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Hatali status only, excluding envelope result '1200' and keeping NULL
                        // results, for eFatura rows that are not archived.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 0 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id = " + (int)UrunTipleri.eFatura + " and SI.Gonderilme_Durum_Kodu = " + (int)GonderilmeDurumKodu.Hatali + " and ISNULL(SI.Zarf_Gib_Sonuc_Kodu,0) <> '1200' and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Archived e-invoices. Unlike the live list it selects no envelope number or
                    // date, no IrsaliyeNumarasi, no after-send ERP flag and no year or month,
                    // although the status CASE still reads Zarf_Numarasi.
                    case ListeTipleri.EfaturaGonderilenListeArsiv:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",case when SI.Zarf_Numarasi is not null then SI.Zarf_Gib_Sonuc_Aciklamasi else SI.Fatura_Durum_Aciklamasi end as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",case SI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        sorguMetni += ",case when SI.Fatura_Profili = 'TICARIFATURA' then (case when SI.Gonderilme_Durum_Kodu = 16 then 'Cevap bekliyor' when SI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else '' end) else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",SI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",SI.Gtb_Fiili_Ihtacat_Tarihi as GtbFiiliIhtacatTarihi";
                        sorguMetni += ",SI.Gtb_Gcb_Tescil_No as GtbGcbTescilNo";
                        sorguMetni += ",SI.Gtb_Ref_No as GtbRefNo";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case SI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Same conditions as the live e-invoice list except Arsivlendi_Mi = 1.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 1 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id = " + (int)UrunTipleri.eFatura + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Incoming e-invoices, read from eF_Gelen_Faturalar under the alias PI. No
                    // series group is added to this list.
                    case ListeTipleri.EfaturaGelenListe:
                        sorguMetni += "PI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",case when PI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",PI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",PI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",PI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",PI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",PI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",PI.Etiket";
                        sorguMetni += ",PI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",PI.Fatura_Tarihi as FaturaTarihi";
                        // A NULL line count reads as 0.
                        sorguMetni += ",ISNULL(PI.Fatura_Kalem_Sayisi, 0) as FaturaKalemSayisi";
                        sorguMetni += ",PI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",PI.Vergi_Haric_Tutar + PI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",PI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when PI.Vergi_Tutari > 0 then PI.Vergi_Tutari else (PI.Odenecek_Tutar - PI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when PI.Vergi_Dahil_Tutar > 0 then PI.Vergi_Dahil_Tutar else PI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",PI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",PI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",case PI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        // Incoming commercial invoices show text for status 1, 4, 16 and 64. Any
                        // other status shows the response envelope result description.
                        // Non-TICARIFATURA rows get ''.
                        sorguMetni += ",case when PI.Fatura_Profili = 'TICARIFATURA' then (case when PI.Gonderilme_Durum_Kodu = 1 then 'Cevap verilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 4 then 'Cevap gönderilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 16 then 'Cevap gönderildi sorgulanmayı bekliyor' when PI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else PI.Cevap_Zarf_Gib_Sonuc_Aciklamasi end) else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",PI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",PI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",PI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",PI.Okundu_Mu as OkunduMu";
                        sorguMetni += ",PI.Eklenme_Tarihi as EklenmeTarihi";
                        sorguMetni += ",PI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",PI.Fatura_Yili as FaturaYili";
                        sorguMetni += ",case PI.Fatura_Ayi when 1 then 'OCAK' when 2 then 'ŞUBAT' when 3 then 'MART' when 4 then 'NİSAN' when 5 then 'MAYIS' when 6 then 'HAZİRAN' when 7 then 'TEMMUZ' when 8 then 'AĞUSTOS' when 9 then 'EYLÜL' when 10 then 'EKİM' when 11 then 'KASIM' when 12 then 'ARALIK' end as FaturaAyi";
                        sorguMetni += ",PI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gelen_Faturalar AS PI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = PI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // The WHERE is split over two appends. The "and " at the end of this piece
                        // joins to the archived-flag condition on the next line.
                        sorguMetni += "WHERE PI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and PI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and PI.Durum_Kodu = 1 and ";
                        // Live incoming list: only rows not yet archived.
                        sorguMetni += "PI.Arsivlendi_Mi = 0) AS Data ";
                        break;
                    // Response list built from incoming invoices at status 4 or 32. It carries
                    // both the invoice and the response file path, ETTN and file id, and it has no
                    // address join, so a missing address row does not hide an entry.
                    case ListeTipleri.EfaturaUygulamaYanitlariGidenListe:
                        sorguMetni += "PI.Id";
                        sorguMetni += ",PI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",PI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",PI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",PI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",case PI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        sorguMetni += ",PI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",PI.Xml_Dosya_Yolu as XmlDosyaYolu ";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Yolu as CevapXmlDosyaYolu";
                        sorguMetni += ",PI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",PI.Cevap_Ettn_Numarasi as CevapEttnNumarasi ";
                        // Status 32 shows the response envelope result text. Status 4, the only
                        // other value the WHERE admits, shows 'Gönderilmeyi bekliyor'.
                        sorguMetni += ",case when PI.Gonderilme_Durum_Kodu = 32 then PI.Cevap_Zarf_Gib_Sonuc_Aciklamasi else 'Gönderilmeyi bekliyor' end as CevapSonucAciklamasi";
                        sorguMetni += ",PI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gelen_Faturalar AS PI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = PI.Firma_Musteri_Id ";
                        // The status codes are written as quoted strings '4' and '32'. The IN test
                        // relies on the database converting them to the column's type.
                        sorguMetni += "WHERE PI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and PI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and PI.Gonderilme_Durum_Kodu in ('4','32') and PI.Durum_Kodu = 1) AS Data ";
                        break;
                    // Archived incoming e-invoices. Same as the live incoming list minus the
                    // sending status, year and month columns, and filtered on Arsivlendi_Mi = 1.
                    case ListeTipleri.EfaturaGelenListeArsiv:
                        sorguMetni += "PI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",case when PI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",PI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",PI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",PI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",PI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",PI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",PI.Etiket";
                        sorguMetni += ",PI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",PI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",ISNULL(PI.Fatura_Kalem_Sayisi, 0) as FaturaKalemSayisi";
                        sorguMetni += ",PI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",PI.Vergi_Haric_Tutar + PI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",PI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when PI.Vergi_Tutari > 0 then PI.Vergi_Tutari else (PI.Odenecek_Tutar - PI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when PI.Vergi_Dahil_Tutar > 0 then PI.Vergi_Dahil_Tutar else PI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",PI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",PI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",case PI.Cevap_Kodu when " + (int)CevapTipleri.Kabul + " then 'KABUL' when " + (int)CevapTipleri.Red + " then 'RED' else '' end as CevapKoduAciklama";
                        sorguMetni += ",case when PI.Fatura_Profili = 'TICARIFATURA' then (case when PI.Gonderilme_Durum_Kodu = 1 then 'Cevap verilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 4 then 'Cevap gönderilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 16 then 'Cevap gönderildi sorgulanmayı bekliyor' when PI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else PI.Cevap_Zarf_Gib_Sonuc_Aciklamasi end) else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",PI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",PI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",PI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",PI.Okundu_Mu as OkunduMu";
                        sorguMetni += ",PI.Eklenme_Tarihi as EklenmeTarihi";
                        sorguMetni += ",PI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gelen_Faturalar AS PI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = PI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        sorguMetni += "WHERE PI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and PI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and PI.Durum_Kodu = 1 and ";
                        sorguMetni += "PI.Arsivlendi_Mi = 1) AS Data ";
                        break;
                    // Sent e-archive list. It has no envelope or response columns, and its status
                    // text is Fatura_Durum_Aciklamasi directly, without the envelope-first rule of
                    // the e-invoice lists.
                    case ListeTipleri.EarsivGonderilenListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Fatura_Durum_Aciklamasi as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",ISNULL(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        // The e-archive, eMM and eSMM lists map the source with the literal codes
                        // 3, 0 and 5 rather than the Kaynak enum.
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // The conditions are those of the e-invoice lists with product eArsiv,
                        // written in a different order. The e-archive series group is ANDed on
                        // when it was built.
                        sorguMetni += "WHERE SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Urun_Id = " + (int)UrunTipleri.eArsiv + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1 and SI.Arsivlendi_Mi = 0" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Failed e-archive sends, with the same columns as the sent e-archive list.
                    case ListeTipleri.EarsivHataliListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Fatura_Durum_Aciklamasi as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",ISNULL(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Hatali status with the '1200' exclusion, for eArsiv rows that are not
                        // archived.
                        sorguMetni += "WHERE SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Urun_Id = " + (int)UrunTipleri.eArsiv + " and SI.Gonderilme_Durum_Kodu = " + (int)GonderilmeDurumKodu.Hatali + " and ISNULL(SI.Zarf_Gib_Sonuc_Kodu,0) <> '1200' and SI.Durum_Kodu = 1 and SI.Arsivlendi_Mi = 0" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Archived e-archive list. Unlike the live one it includes CST.Etiket and
                    // omits IptalEdildiMi and the after-send ERP flag.
                    case ListeTipleri.EarsivGonderilenListeArsiv:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Fatura_Durum_Aciklamasi as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Same conditions as the live e-archive list except Arsivlendi_Mi = 1.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 1 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id = " + (int)UrunTipleri.eArsiv + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Sent eMM list, with the same columns as the sent e-archive list but filtered
                    // to product eMM.
                    case ListeTipleri.EmmGonderilenListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Fatura_Durum_Aciklamasi as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",ISNULL(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Product eMM, sending status above 4, not archived. The eMM series group,
                        // when built, is ANDed on.
                        sorguMetni += "WHERE SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Urun_Id = " + (int)UrunTipleri.eMM + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1 and SI.Arsivlendi_Mi = 0" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Failed eMM sends, with the same column list as the sent eMM list.
                    case ListeTipleri.EmmHataliListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Fatura_Durum_Aciklamasi as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",ISNULL(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Hatali status with the '1200' exclusion, for eMM rows that are not
                        // archived.
                        sorguMetni += "WHERE SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Urun_Id = " + (int)UrunTipleri.eMM + " and SI.Gonderilme_Durum_Kodu = " + (int)GonderilmeDurumKodu.Hatali + " and ISNULL(SI.Zarf_Gib_Sonuc_Kodu,0) <> '1200' and SI.Durum_Kodu = 1 and SI.Arsivlendi_Mi = 0" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Archived eMM. Besides the differences of the archived e-archive list, it
                    // selects no BelgeDurumAciklamasi column.
                    case ListeTipleri.EmmGonderilenListeArsiv:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Archived filter for product eMM.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 1 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id = " + (int)UrunTipleri.eMM + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Sent eSMM list, with the same columns as the sent eMM list but product eSMM.
                    case ListeTipleri.EsmmGonderilenListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Fatura_Durum_Aciklamasi as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",ISNULL(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Product eSMM, sending status above 4, not archived. The eSMM series
                        // group, when built, is ANDed on.
                        sorguMetni += "WHERE SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Urun_Id = " + (int)UrunTipleri.eSMM + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1 and SI.Arsivlendi_Mi = 0" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Failed eSMM sends.
                    case ListeTipleri.EsmmHataliListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Fatura_Durum_Aciklamasi as BelgeDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",ISNULL(SI.Iptal_Edildi_Mi, 0) as IptalEdildiMi";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case when SI.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1 then 'EVET' else 'HAYIR' end as GonderildiktenSonraErpdeSorguCalistiMi";
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Hatali status with the '1200' exclusion, for eSMM rows that are not
                        // archived.
                        sorguMetni += "WHERE SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Urun_Id = " + (int)UrunTipleri.eSMM + " and SI.Gonderilme_Durum_Kodu = " + (int)GonderilmeDurumKodu.Hatali + " and ISNULL(SI.Zarf_Gib_Sonuc_Kodu,0) <> '1200' and SI.Durum_Kodu = 1 and SI.Arsivlendi_Mi = 0" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Archived eSMM, with the same columns as archived eMM, including the absence
                    // of BelgeDurumAciklamasi.
                    case ListeTipleri.EsmmGonderilenListeArsiv:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Fatura_Profili as FaturaProfili";
                        sorguMetni += ",SI.Fatura_Tipi as FaturaTipi";
                        sorguMetni += ",SI.Fatura_Numarasi as FaturaNumarasi";
                        sorguMetni += ",SI.Erp_Fatura_Numarasi as ErpFaturaNumarasi";
                        sorguMetni += ",SI.Fatura_Tarihi as FaturaTarihi";
                        sorguMetni += ",SI.Vergi_Haric_Tutar + SI.Iskonto_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",SI.Iskonto_Tutari as IskontoTutari";
                        sorguMetni += ",case when SI.Vergi_Tutari > 0 then SI.Vergi_Tutari else (SI.Odenecek_Tutar - SI.Vergi_Haric_Tutar) end as VergiTutari";
                        sorguMetni += ",case when SI.Vergi_Dahil_Tutar > 0 then SI.Vergi_Dahil_Tutar else SI.Odenecek_Tutar end as VergiDahilTutar";
                        sorguMetni += ",SI.Odenecek_Tutar as OdenecekTutar";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Fatura_Id as ErpFaturaId";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case SI.Kaynak when 3 then 'PORTAL' when 0 then 'WEBSERVICE' when 5 then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Faturalar as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Archived filter for product eSMM.
                        sorguMetni += "WHERE SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Arsivlendi_Mi = 1 and SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Urun_Id = " + (int)UrunTipleri.eSMM + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Sent waybills from eF_Gonderilen_Irsaliyeler. The goods/services total is
                    // read from a stored column rather than summed from pre-tax amount and
                    // discount.
                    case ListeTipleri.EirsaliyeGonderilenListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",SI.Cevap_Ettn_Numarasi as CevapEttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Irsaliye_Profili as IrsaliyeProfili";
                        sorguMetni += ",SI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",SI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",SI.Irsaliye_Tipi as IrsaliyeTipi";
                        sorguMetni += ",SI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",SI.Irsaliye_Tarihi as IrsaliyeTarihi";
                        sorguMetni += ",SI.Mal_Hizmet_Toplam_Tutari as MalHizmetToplamTutari";
                        // For waybills the status text prefers the envelope result whenever that
                        // text itself is non-null, rather than testing for an envelope number.
                        sorguMetni += ",case when SI.Zarf_Gib_Sonuc_Aciklamasi is not null then SI.Zarf_Gib_Sonuc_Aciklamasi else SI.Irsaliye_Durum_Aciklamasi end as BelgeDurumAciklamasi";
                        // This CASE spans six appends, so the trailing spaces in each piece
                        // matter. At status 64 with Cevap_Kodu equal to TümKalemlerin_Kabulu it
                        // yields 'Cevap işlemleri tamamlandı - TÜM KALEMLER KABUL'. A NULL
                        // Cevap_Kodu matches no WHEN and gives '… - Tanimsiz'.
                        sorguMetni += ",case when SI.Gonderilme_Durum_Kodu = 16 then 'Cevap bekliyor' when SI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı - ' + ";
                        sorguMetni += "(case when SI.Cevap_Kodu = " + (int)CevapTipleri.TümKalemlerin_Kabulu + " then 'TÜM KALEMLER KABUL' ";
                        sorguMetni += "when SI.Cevap_Kodu = " + (int)CevapTipleri.TümKalemlerin_Reddi + " then 'TÜM KALEMLER RED' ";
                        sorguMetni += "when SI.Cevap_Kodu = " + (int)CevapTipleri.Kalemlerin_Kismi_Kabulu + " then 'KALEMLER KISMEN KABUL' ";
                        sorguMetni += "else 'Tanimsiz' end)";
                        sorguMetni += " else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Cevap_Xml_Dosya_Yolu as CevapXmlDosyaYolu";
                        sorguMetni += ",SI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Irsaliye_Id as ErpIrsaliyeId";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        // Waybill source labels use the Kaynak enum.
                        sorguMetni += ",case SI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId";
                        sorguMetni += ",SI.Cevap_Xml_Dosya_Id as CevapXmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Irsaliyeler as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // No product id condition here. The waybill series group, built on
                        // SI.Irsaliye_Numarasi, is ANDed on when present.
                        sorguMetni += "WHERE SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Gonderilme_Durum_Kodu > 4 and SI.Durum_Kodu = 1 and SI.Arsivlendi_Mi = 0" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Failed waybill sends, with the same columns and the same response-status
                    // CASE as the sent waybill list.
                    case ListeTipleri.EirsaliyeHataliListe:
                        sorguMetni += "SI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Etiket";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",SI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",SI.Cevap_Ettn_Numarasi as CevapEttnNumarasi";
                        sorguMetni += ",case when SI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",SI.Irsaliye_Profili as IrsaliyeProfili";
                        sorguMetni += ",SI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",SI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",SI.Irsaliye_Tipi as IrsaliyeTipi";
                        sorguMetni += ",SI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",SI.Irsaliye_Tarihi as IrsaliyeTarihi";
                        sorguMetni += ",SI.Mal_Hizmet_Toplam_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",case when SI.Zarf_Gib_Sonuc_Aciklamasi is not null then SI.Zarf_Gib_Sonuc_Aciklamasi else SI.Irsaliye_Durum_Aciklamasi end as BelgeDurumAciklamasi";
                        sorguMetni += ",case when SI.Gonderilme_Durum_Kodu = 16 then 'Cevap bekliyor' when SI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı - ' + ";
                        sorguMetni += "(case when SI.Cevap_Kodu = " + (int)CevapTipleri.TümKalemlerin_Kabulu + " then 'TÜM KALEMLER KABUL' ";
                        sorguMetni += "when SI.Cevap_Kodu = " + (int)CevapTipleri.TümKalemlerin_Reddi + " then 'TÜM KALEMLER RED' ";
                        sorguMetni += "when SI.Cevap_Kodu = " + (int)CevapTipleri.Kalemlerin_Kismi_Kabulu + " then 'KALEMLER KISMEN KABUL' ";
                        sorguMetni += "else 'Tanimsiz' end)";
                        sorguMetni += " else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",SI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",SI.Cevap_Xml_Dosya_Yolu as CevapXmlDosyaYolu";
                        sorguMetni += ",SI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",SI.Yazdirilma_Sayisi as YazdirilmaSayisi";
                        sorguMetni += ",SI.Erp_Irsaliye_Id as ErpIrsaliyeId";
                        sorguMetni += ",SI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",case SI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",SI.Xml_Dosya_Id as XmlDosyaId";
                        sorguMetni += ",SI.Cevap_Xml_Dosya_Id as CevapXmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Irsaliyeler as SI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = SI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        // Hatali status with the '1200' exclusion, for waybills that are not
                        // archived.
                        sorguMetni += "WHERE SI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and SI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and SI.Gonderilme_Durum_Kodu = " + (int)GonderilmeDurumKodu.Hatali + " and ISNULL(SI.Zarf_Gib_Sonuc_Kodu,0) <> '1200' and SI.Durum_Kodu = 1 and SI.Arsivlendi_Mi = 0" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ") AS Data ";
                        break;
                    // Archived sent waybills, read under the alias PI. Its response-status texts
                    // use the same 1/4/16/64 wording as the incoming lists, with '' for other
                    // codes.
                    case ListeTipleri.EirsaliyeGonderilenListeArsiv:
                        sorguMetni += "PI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",PI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",PI.Cevap_Ettn_Numarasi as CevapEttnNumarasi";
                        sorguMetni += ",case when PI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",PI.Irsaliye_Profili as IrsaliyeProfili";
                        sorguMetni += ",PI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",PI.Irsaliye_Tarihi as IrsaliyeTarihi";
                        sorguMetni += ",ISNULL(PI.Irsaliye_Kalem_Sayisi, 0) as IrsaliyeKalemSayisi";
                        sorguMetni += ",PI.Irsaliye_Tipi as IrsaliyeTipi";
                        sorguMetni += ",PI.Mal_Hizmet_Toplam_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",PI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",case when PI.Gonderilme_Durum_Kodu = 1 then 'Cevap verilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 4 then 'Cevap gönderilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 16 then 'Cevap gönderildi sorgulanmayı bekliyor' when PI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",PI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Yolu as CevapXmlDosyaYolu";
                        sorguMetni += ",PI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",PI.Eklenme_Tarihi as EklenmeTarihi";
                        sorguMetni += ",case PI.Kaynak when " + (int)Kaynak.Portal + " then 'PORTAL' when " + (int)Kaynak.WebService + " then 'WEBSERVICE' when " + (int)Kaynak.Efe + " then 'EFE' else 'TANIMSIZ' end as Kaynak";
                        sorguMetni += ",PI.Xml_Dosya_Id as XmlDosyaId";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Id as CevapXmlDosyaId ";
                        sorguMetni += "from eF_Gonderilen_Irsaliyeler AS PI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = PI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        sorguMetni += "WHERE PI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and PI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and PI.Durum_Kodu = 1 and ";
                        // Archived flag, then the optional series group, then the closing bracket
                        // of the inner SELECT.
                        sorguMetni += "PI.Arsivlendi_Mi = 1" + (seriSorgusu.Length > 0 ? " AND " + seriSorgusu : "") + ")  AS Data ";
                        break;
                    // Incoming waybills from eF_Gelen_Irsaliyeler, not archived.
                    case ListeTipleri.EirsaliyeGelenListe:
                        sorguMetni += "PI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",PI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",PI.Cevap_Ettn_Numarasi as CevapEttnNumarasi";
                        sorguMetni += ",case when PI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",PI.Irsaliye_Profili as IrsaliyeProfili";
                        sorguMetni += ",PI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",PI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",PI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",PI.Irsaliye_Tarihi as IrsaliyeTarihi";
                        sorguMetni += ",ISNULL(PI.Irsaliye_Kalem_Sayisi, 0) as IrsaliyeKalemSayisi";
                        sorguMetni += ",PI.Irsaliye_Tipi as IrsaliyeTipi";
                        sorguMetni += ",PI.Mal_Hizmet_Toplam_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",PI.Cevap_Notu as CevapNotu";
                        // Status 1, 4, 16 and 64 have fixed texts. Any other status shows the
                        // response envelope result description.
                        sorguMetni += ",case when PI.Gonderilme_Durum_Kodu = 1 then 'Cevap verilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 4 then 'Cevap gönderilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 16 then 'Cevap gönderildi sorgulanmayı bekliyor' when PI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else PI.Cevap_Zarf_Gib_Sonuc_Aciklamasi end as CevapDurumAciklamasi";
                        sorguMetni += ",PI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Yolu as CevapXmlDosyaYolu";
                        sorguMetni += ",PI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",PI.Okundu_Mu as OkunduMu";
                        sorguMetni += ",PI.Eklenme_Tarihi as EklenmeTarihi";
                        sorguMetni += ",PI.Gonderilme_Durum_Kodu as GonderilmeDurumKodu";
                        sorguMetni += ",PI.Xml_Dosya_Id as XmlDosyaId";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Id as CevapXmlDosyaId ";
                        sorguMetni += "from eF_Gelen_Irsaliyeler AS PI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = PI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        sorguMetni += "WHERE PI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and PI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and PI.Durum_Kodu = 1 and ";
                        sorguMetni += "PI.Arsivlendi_Mi = 0) AS Data ";
                        break;
                    // Waybill response list: incoming waybills at status 4 with their response
                    // ETTN and file fields. There is no address join.
                    case ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe:
                        sorguMetni += "PI.Id";
                        sorguMetni += ",PI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",PI.Irsaliye_Tarihi as IrsaliyeTarihi";
                        sorguMetni += ",PI.Irsaliye_Tipi as IrsaliyeTipi";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",PI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",PI.Cevap_Ettn_Numarasi as CevapEttnNumarasi";
                        sorguMetni += ",PI.Irsaliye_Profili as IrsaliyeProfili";
                        sorguMetni += ",PI.Cevap_Notu as CevapNotu";
                        sorguMetni += ",PI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Yolu as CevapXmlDosyaYolu";
                        sorguMetni += ",PI.Xml_Dosya_Id as XmlDosyaId";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Id as CevapXmlDosyaId ";
                        sorguMetni += "from eF_Gelen_Irsaliyeler AS PI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = PI.Firma_Musteri_Id ";
                        // Only status 4 is admitted here, while the e-invoice response list also
                        // admits 32.
                        sorguMetni += "WHERE PI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and PI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and PI.Gonderilme_Durum_Kodu = 4 and PI.Durum_Kodu = 1) AS Data ";
                        break;
                    // Archived incoming waybills, with the same columns as the live list minus the
                    // sending status.
                    case ListeTipleri.EirsaliyeGelenListeArsiv:
                        sorguMetni += "PI.Id";
                        sorguMetni += ",CST.E_Posta as Eposta";
                        sorguMetni += ",CST.Vergi_Dairesi as VergiDairesi";
                        sorguMetni += ",CST.Adi as MusteriAdi";
                        sorguMetni += ",CST.Vkn_Tckn as VknTckn";
                        sorguMetni += ",ADR.Cadde_Sokak as CaddeSokak";
                        sorguMetni += ",ADR.Bina_Adi as BinaAdi";
                        sorguMetni += ",ADR.Bina_Numarasi as BinaNumarasi";
                        sorguMetni += ",ADR.Mahalle_Semt_Ilce as MahalleSemtIlce";
                        sorguMetni += ",ADR.Sehir_Adi as SehirAdi";
                        sorguMetni += ",ADR.Posta_Kodu as PostaKodu";
                        sorguMetni += ",ADR.Telefon_Numarasi as TelefonNumarasi";
                        sorguMetni += ",ADR.Fax_Numarasi as FaksNumarasi";
                        sorguMetni += ",PI.Ettn_Numarasi as EttnNumarasi";
                        sorguMetni += ",PI.Cevap_Ettn_Numarasi as CevapEttnNumarasi";
                        sorguMetni += ",case when PI.Erpye_Aktarildi_Mi = 1 then 'EVET' else 'HAYIR' end as ErpyeAktarildiMi";
                        sorguMetni += ",PI.Irsaliye_Profili as IrsaliyeProfili";
                        sorguMetni += ",PI.Zarf_Numarasi as ZarfNumarasi";
                        sorguMetni += ",PI.Zarf_Eklenme_Tarihi as ZarfEklenmeTarihi";
                        sorguMetni += ",PI.Irsaliye_Numarasi as IrsaliyeNumarasi";
                        sorguMetni += ",PI.Irsaliye_Tarihi as IrsaliyeTarihi";
                        sorguMetni += ",ISNULL(PI.Irsaliye_Kalem_Sayisi, 0) as IrsaliyeKalemSayisi";
                        sorguMetni += ",PI.Irsaliye_Tipi as IrsaliyeTipi";
                        sorguMetni += ",PI.Mal_Hizmet_Toplam_Tutari as MalHizmetToplamTutari";
                        sorguMetni += ",PI.Cevap_Notu as CevapNotu";
                        // Unlike the live incoming list, unknown statuses give '' here instead of
                        // the envelope result text.
                        sorguMetni += ",case when PI.Gonderilme_Durum_Kodu = 1 then 'Cevap verilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 4 then 'Cevap gönderilmeyi bekliyor' when PI.Gonderilme_Durum_Kodu = 16 then 'Cevap gönderildi sorgulanmayı bekliyor' when PI.Gonderilme_Durum_Kodu = 64 then 'Cevap işlemleri tamamlandı' else '' end as CevapDurumAciklamasi";
                        sorguMetni += ",PI.Xml_Dosya_Yolu as XmlDosyaYolu";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Yolu as CevapXmlDosyaYolu";
                        sorguMetni += ",PI.Cevap_Kodu as CevapKodu";
                        sorguMetni += ",PI.Okundu_Mu as OkunduMu";
                        sorguMetni += ",PI.Eklenme_Tarihi as EklenmeTarihi";
                        sorguMetni += ",PI.Xml_Dosya_Id as XmlDosyaId";
                        sorguMetni += ",PI.Cevap_Xml_Dosya_Id as CevapXmlDosyaId ";
                        sorguMetni += "from eF_Gelen_Irsaliyeler AS PI ";
                        sorguMetni += "inner join eF_Firma_Musterileri as CST on CST.Id = PI.Firma_Musteri_Id ";
                        sorguMetni += "inner join eF_Adresler AS ADR on ADR.Id = CST.Adres_Id ";
                        sorguMetni += "WHERE PI.Ortam_Tipi = " + (int)Ayarlar.OrtamTipi + " and PI.Firma_Id = " + Ayarlar.SessionUser.Firma_Id + " and PI.Durum_Kodu = 1 and ";
                        sorguMetni += "PI.Arsivlendi_Mi = 1) AS Data ";
                        break;
                }
                #endregion

                // Default and Uyumsoft paths: the filter goes after the inner derived table Data,
                // so it can only name output aliases such as VknTckn, not SI. or PI. columns. On
                // the default path ROW_NUMBER then numbers only the filtered rows. Brackets become
                // double quotes: [VknTckn] = '1' becomes "VknTckn" = '1'. A whitespace-only filter
                // counts as none.
                if (aktifBaglantiTipi != BaglantiTipleri.FirebirdConnection.ToString())
                {
                    sorguMetni += genelSorgu.Trim().Length > 0 ? " WHERE " + genelSorgu.Replace("[", "\"").Replace("]", "\"") : "";
                }

                // Firebird and Uyumsoft have no OVER (…) to carry the ordering, so it is appended
                // raw here. Uyumsoft puts it after the filter, and Firebird puts it inside the
                // inner query before ") AS Data". Count mode skips it. Brackets are converted to
                // double quotes as for the filter.
                if ((ERPAdi == ErpTipleri.Uyumsoft.ToString() || aktifBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString()) && !kayitSayisiniGetir)
                {
                    sorguMetni += genelSiralamaSorgusu.Trim().Length > 0 ? genelSiralamaSorgusu.Replace("[", "\"").Replace("]", "\"") : "";
                }
                // Closes the count or page wrapper opened at the start. On the Uyumsoft ERP path
                // nothing here closes it.
                if (ERPAdi != ErpTipleri.Uyumsoft.ToString())
                {
                    sorguMetni += ") AS Data";
                }

                // Firebird puts the filter outside the closed derived table, after ") AS Data",
                // because the ordering already sits inside it. The result looks like "select first
                // 20 * from (<ERP query> ORDER BY …) AS Data WHERE …".
                if (aktifBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                {
                    sorguMetni += genelSorgu.Trim().Length > 0 ? " WHERE " + genelSorgu.Replace("[", "\"").Replace("]", "\"") : "";
                }

                // The connection string is chosen by list type alone. Each ERP customer-card list
                // uses its own ERP connection string, and every other list uses the connector
                // database.
                var baglantiCumlesi = "";
                if (belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe)
                {
                    baglantiCumlesi = Ayarlar.ErpEfaturaSQLConnectionString();
                }
                else if (belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe)
                {
                    baglantiCumlesi = Ayarlar.ErpEarsivSQLConnectionString();
                }
                else if (belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe)
                {
                    baglantiCumlesi = Ayarlar.ErpEirsaliyeSQLConnectionString();
                }
                else
                {
                    baglantiCumlesi = Ayarlar.ConnectorSQLConnectionString();
                }

                // Count mode runs the text as a scalar query; the DataTable stays empty.
                if (kayitSayisiniGetir)
                {
                    // The execute call takes no arguments, so the connection type, connection
                    // string and query for this run are placed in these fields first, and always
                    // right before the call.
                    baglantiTipi = aktifBaglantiTipi;
                    connectionString = baglantiCumlesi;
                    sorgu = sorguMetni;

                    // A null result leaves the count at 0. Otherwise Convert.ToInt32 turns the
                    // boxed number, for example a long 57, into 57.
                    var sayi = ErpExecuteScalar();
                    if (sayi != null) kayitSayisi = Convert.ToInt32(sayi);
                }
                else
                {
                    // Firebird paging: the first page (baslangic 0) keeps plain FIRST, and later
                    // pages get a SKIP.
                    if (aktifBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                    {
                        if (baslangic > 0)
                        {
                            // Rebuilds the exact prefix emitted earlier and replaces it with one
                            // that includes SKIP. With baslangic 20 and bitis 40, "select first 20
                            // * from (" becomes "select first 20 skip 20 * from (", returning rows
                            // 21 to 40.
                            sorguMetni = sorguMetni.Replace("select first " + (bitis - baslangic) + " * from (", "select first " + (bitis - baslangic) + " skip " + (baslangic) + " * from (");
                        }
                    }
                    else if (ERPAdi != ErpTipleri.Uyumsoft.ToString()) //Uyumsoft
                    {
                        // Default path: with baslangic 20 and bitis 40 this keeps ROWNUMBER 21
                        // through 40, one page of 20 rows. The Uyumsoft path gets no range, so its
                        // full result comes back.
                        sorguMetni += " WHERE ROWNUMBER > " + baslangic + " AND ROWNUMBER <= " + bitis;
                    }


                    // The same three fields as in count mode, set from the final paged text just
                    // before the table is fetched.
                    baglantiTipi = aktifBaglantiTipi;
                    connectionString = baglantiCumlesi;
                    sorgu = sorguMetni;

                    // The only assignment of dt. The count path and the failure path both keep the
                    // empty table created at the start.
                    dt = DataTableGetir();
                }

            }
            catch (Exception ex)
            {
                // Logs the list type and the query text as far as it was built. The exception is
                // not rethrown, so the caller receives the tuple below either way.
                Logger.WriteLineError(false, "İşlem sırasında hata meydana geldi! " + belgeListesiTipi + " Sorgu: " + sorguMetni, ex, false);
            }
            // Tuple order is (count, table). Exactly one of the two carries data, depending on
            // kayitSayisiniGetir.
            var rtn = new Tuple<int, DataTable>(kayitSayisi, dt);
            return rtn;
        }
    }
}
