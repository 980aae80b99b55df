/*
 * Reads the invoices for the current product type (eFatura, eArsiv, eMM or eSMM) from the ERP
 * database and turns them into two tables: one header row per invoice number and one detail row
 * per ERP line. ErpdenFaturalariAl takes a query template from the active connection's settings
 * and adds a series-prefix filter, a date range and an optional invoice-number list. It fills in
 * the placeholders, runs the query through DBHelper and, when the settings ask for it, runs a
 * separate header query whose invoice ids must match the detail ids. The rows are then copied into
 * template tables, each line's discounts and taxes are recomputed, and the line figures are summed
 * into header totals. The two private helpers escape single quotes and build the quoted list for
 * the IN clause.
 */
using selveLin.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using selveLin.Tools;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {

        /// <summary>
        /// Depends on class state set before the call: urunTipi, baslangicZamani, bitisZamani and
        /// the optional frmPleaseWait and frmMessage forms. A non-empty erpFaturaNumaralari
        /// (comma-separated) does two things: it picks the "_TL" query templates and it narrows
        /// both queries with an IN list. eFaturalarSorgudanMiFiltrelenecek is only passed on to
        /// BirTaneEtiketiOlanlariGuncelle. The first table of the returned pair holds the headers
        /// and the second the lines. When the ERP returns no rows, both are empty template tables.
        /// </summary>
        public Tuple<DataTable, DataTable> ErpdenFaturalariAl(bool eFaturalarSorgudanMiFiltrelenecek = false, string erpFaturaNumaralari = null)
        {
            // This stays empty unless the current product type has a series list other than "*".
            // When it is empty, the date filter is the only thing appended below and no series
            // clause is added.
            var seriKosulu = "";

            #region Seri kosulları

            // The else-if chain means that at most one product type builds a clause, and any other
            // product type leaves the filter empty. A value of "*" or an empty setting disables
            // series filtering. Each comma-separated item is a prefix matched with LIKE 'prefix%',
            // and the items are ORed together inside one pair of parentheses. For example, "AB,CD"
            // becomes ("Data"."FaturaNumarasi" like 'AB%' OR "Data"."FaturaNumarasi" like 'CD%').
            // The items are not trimmed, so text between the commas is matched exactly as written.
            if (urunTipi == UrunTipleri.eFatura && Ayarlar.eFaturaSerileri.Length > 0 && Ayarlar.eFaturaSerileri.ToString() != "*")
            {
                seriKosulu += "(";

                var seriler = Ayarlar.eFaturaSerileri.Split(',').ToList();

                for (int i = 0; i < seriler.Count; i++)
                {
                    // When series tracking is taken from the ERP, the prefixes are matched against
                    // the ERP's own document number (ErpBelgeNumarasi). Otherwise they are matched
                    // against FaturaNumarasi.
                    if (Ayarlar.EfaturaSeriTakibiErpdenAlinsin)
                    {
                        // The " OR " separator is added after every item except the last one, so
                        // the clause never ends with a dangling operator. The prefix goes through
                        // SqlMetniKacisla, which doubles any single quote so it cannot close the
                        // string literal early.
                        seriKosulu +=
                            "\"Data\".\"ErpBelgeNumarasi\" like '" + SqlMetniKacisla(seriler[i]) + "%'" + ((i != seriler.Count - 1) ? " OR " : "");
                    }
                    else
                    {
                        seriKosulu +=
                            "\"Data\".\"FaturaNumarasi\" like '" + SqlMetniKacisla(seriler[i]) + "%'" + ((i != seriler.Count - 1) ? " OR " : "");
                    }


                }

                seriKosulu += ")";
            }
            else if (urunTipi == UrunTipleri.eArsiv && Ayarlar.eArsivFaturaSerileri.Length > 0 && Ayarlar.eArsivFaturaSerileri.ToString() != "*")
            {
                seriKosulu += "(";

                var seriler = Ayarlar.eArsivFaturaSerileri.Split(',').ToList();

                for (int i = 0; i < seriler.Count; i++)
                {
                    if (Ayarlar.EarsivSeriTakibiErpdenAlinsin)
                    {
                        seriKosulu +=
                            "\"Data\".\"ErpBelgeNumarasi\" like '" + SqlMetniKacisla(seriler[i]) + "%'" + ((i != seriler.Count - 1) ? " OR " : "");
                    }
                    else
                    {
                        seriKosulu +=
                            "\"Data\".\"FaturaNumarasi\" like '" + SqlMetniKacisla(seriler[i]) + "%'" + ((i != seriler.Count - 1) ? " OR " : "");
                    }


                }
                seriKosulu += ")";
            }
            else if (urunTipi == UrunTipleri.eMM && Ayarlar.eMMFaturaSerileri.Length > 0 && Ayarlar.eMMFaturaSerileri.ToString() != "*")
            {
                seriKosulu += "(";

                var seriler = Ayarlar.eMMFaturaSerileri.Split(',').ToList();

                for (int i = 0; i < seriler.Count; i++)
                {
                    if (Ayarlar.EmmSeriTakibiErpdenAlinsin)
                    {
                        seriKosulu +=
                            "\"Data\".\"ErpBelgeNumarasi\" like '" + SqlMetniKacisla(seriler[i]) + "%'" + ((i != seriler.Count - 1) ? " OR " : "");
                    }
                    else
                    {
                        seriKosulu +=
                            "\"Data\".\"FaturaNumarasi\" like '" + SqlMetniKacisla(seriler[i]) + "%'" + ((i != seriler.Count - 1) ? " OR " : "");
                    }
                }

                seriKosulu += ")";
            }
            else if (urunTipi == UrunTipleri.eSMM && Ayarlar.eSMMFaturaSerileri.Length > 0 && Ayarlar.eSMMFaturaSerileri.ToString() != "*")
            {
                seriKosulu += "(";

                var seriler = Ayarlar.eSMMFaturaSerileri.Split(',').ToList();

                for (int i = 0; i < seriler.Count; i++)
                {
                    if (Ayarlar.EsmmSeriTakibiErpdenAlinsin)
                    {
                        seriKosulu +=
                            "\"Data\".\"ErpBelgeNumarasi\" like '" + SqlMetniKacisla(seriler[i]) + "%'" + ((i != seriler.Count - 1) ? " OR " : "");
                    }
                    else
                    {
                        seriKosulu +=
                            "\"Data\".\"FaturaNumarasi\" like '" + SqlMetniKacisla(seriler[i]) + "%'" + ((i != seriler.Count - 1) ? " OR " : "");
                    }


                }
                seriKosulu += ")";
            }
            #endregion

            var searchCondition = "";
            // This is the stored connection record for the current product type. Its
            // eF_Erp_Baglanti_Ayarlari collection holds named settings, and the query templates
            // are among them. When no connection is found, searchCondition stays empty, and the
            // final SQL is just the filter text that begins with " AND".
            var connection = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi);

            if (connection != null)
            {
                // When specific invoice numbers are requested, the "_TL" variant of the detail
                // template is used instead of the general one.
                if (!String.IsNullOrEmpty(erpFaturaNumaralari))
                {
                    searchCondition = connection.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "eBelge_Sorgusu_TL").Ayar_Degeri;
                }
                else
                {
                    searchCondition = connection.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "eBelge_Sorgusu").Ayar_Degeri;
                }

            }

            // The date format must match what the ERP's date column accepts as a string literal.
            // Product types other than the four listed fall back to "yyyy-MM-dd HH:mm:ss".
            var timeFormat = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaErpTarihFormati : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivErpTarihFormati : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmErpTarihFormati : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmErpTarihFormati : "yyyy-MM-dd HH:mm:ss";

            // The date range is half-open: it includes the start time and excludes the end time. A
            // range from midnight to the next midnight therefore covers exactly one day. The
            // template must end where appending " AND ..." is valid SQL, for example after a WHERE
            // clause. This same text is appended to the header query later, so the header and
            // detail queries cover the same invoices.
            var searchInvoice = " AND \"Data\".\"FaturaTarihi\" >= '" + baslangicZamani.ToString(timeFormat) + "' AND \"Data\".\"FaturaTarihi\" < '" + bitisZamani.ToString(timeFormat) + "'" + (seriKosulu.Length > 0 ? " AND " + seriKosulu : "");
            searchCondition += searchInvoice;

            //Erp dene göndereceğimiz fatura numaraları virgülle ayrılmış olduğu için FaturaNumarasi İn (...) kısmında her numara ayrı ayrı tırnak içine alınıyor
            if (!String.IsNullOrEmpty(erpFaturaNumaralari))
            {
                // FaturaNumaralariListesi turns the raw comma list into quoted, escaped literals.
                // For example, "A1,B2" becomes 'A1','B2'.
                searchCondition = searchCondition + " and FaturaNumarasi in ( " + FaturaNumaralariListesi(erpFaturaNumaralari) + " )";
            }

            // Each of these nested conditionals selects the per-product setting. A product type
            // outside the four known ones gets a default or empty value.
            var listeTipi = urunTipi == UrunTipleri.eFatura ? ListeTipleri.eFatura : urunTipi == UrunTipleri.eArsiv ? ListeTipleri.eArsiv : urunTipi == UrunTipleri.eMM ? ListeTipleri.eMM : urunTipi == UrunTipleri.eSMM ? ListeTipleri.eSMM : default(ListeTipleri);
            var baglantiTipi = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaErpBaglantiTipi : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivErpBaglantiTipi : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmErpBaglantiTipi : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmErpBaglantiTipi : "";
            var connectionString = urunTipi == UrunTipleri.eFatura ? Ayarlar.ErpEfaturaSQLConnectionString("") : urunTipi == UrunTipleri.eArsiv ? Ayarlar.ErpEarsivSQLConnectionString("") : urunTipi == UrunTipleri.eMM ? Ayarlar.ErpEmmSQLConnectionString("") : urunTipi == UrunTipleri.eSMM ? Ayarlar.ErpEsmmSQLConnectionString("") : "";
            var firmaKodu = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaFirmaKodu : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivFirmaKodu : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmFirmaKodu : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmFirmaKodu : "";
            var donemKodu = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaDonemKodu : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivDonemKodu : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmDonemKodu : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmDonemKodu : "";

            // A single DBHelper is configured here and reused. It runs the detail query and the
            // optional header query, and it is later passed to BirTaneEtiketiOlanlariGuncelle.
            var db = new DBHelper();
            db.belgeListesiTipi = listeTipi;
            db.baglantiTipi = baglantiTipi;
            db.connectionString = connectionString;
            var erpAdi = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaErpAdi : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivErpAdi : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmErpAdi : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmErpAdi : "";
            // This extra step runs only for the two ERP types checked here, and only when the wait
            // form is shown. It receives the same date range as the main query. The wait label's
            // text is saved first and put back afterwards, so the form shows its earlier message
            // once the step returns.
            if (frmPleaseWait != null && (erpAdi == ErpTipleri.Mikro.ToString() || erpAdi == ErpTipleri.Netsis.ToString()))
            {
                var eskiDeger = frmPleaseWait.lblInfo.Text;
                GenelMethodlar.FaturaMikroNetsisUniqueDegerOlusturma(db, erpAdi, frmPleaseWait, baslangicZamani, bitisZamani);
                frmPleaseWait.SetValues(eskiDeger);
            }

            // The #KullaniciAdi# placeholder is replaced only when a session user exists. Without
            // a user, the placeholder is left in the SQL text.
            if (Ayarlar.SessionUser != null)
            {
                searchCondition = searchCondition.Replace("#KullaniciAdi#", Ayarlar.SessionUser.Kullanici_Adi);

            }

            // The company and period placeholders are replaced after all filter text has been
            // appended, so they may appear in the template itself. The final SQL is written to the
            // history log before it is executed.
            db.sorgu = searchCondition.Replace("#FirmaKodu#", firmaKodu).Replace("#DonemKodu#", donemKodu);
            Logger.WriteLineHistory("Query\n" + db.sorgu);
            var erpTable = db.DataTableGetir();
            // The sort requires the ErpFaturaId, FaturaNumarasi and SatirNumarasi columns whenever
            // the query returns rows. ToTable copies the rows in sorted order. That order decides
            // the order of the invoice numbers, the header Ids and the detail rows built below.
            if (erpTable != null && erpTable.Rows.Count > 0)
            {
                erpTable.DefaultView.Sort = "ErpFaturaId ASC, FaturaNumarasi ASC, SatirNumarasi ASC";
                erpTable = erpTable.DefaultView.ToTable();
            }


            //Üstünde hata alınca burası da değiştiriliyor,header kalem ayrı dene alınıyorsa die değer de tablolara yansıtılacak
            var headerTable = new DataTable();
            // This setting decides whether the header fields come from a separate query. Its value
            // goes through Boolean.Parse, so only "true" or "false" (in any case) is accepted, and
            // other text throws. A missing or empty value means false, and then the header fields
            // are read from the detail rows.
            var headerDetailCheck = connection?.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Fatura_Header_Ve_Kalem_Bilgileri_Ayri_Sorgulardan_Alinsin");
            var isHeaderDetailCheck = (headerDetailCheck != null && !String.IsNullOrEmpty(headerDetailCheck.Ayar_Degeri)) ? Boolean.Parse(headerDetailCheck.Ayar_Degeri) : false;
            if (isHeaderDetailCheck)
            {
                // As with the detail query, a "_TL" header template is chosen when specific
                // invoice numbers are requested.
                if (!String.IsNullOrEmpty(erpFaturaNumaralari))
                {
                    headerDetailCheck = connection.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "eBelge_Header_Sorgusu_TL");
                }
                else
                {
                    headerDetailCheck = connection.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "eBelge_Header_Sorgusu");
                }
                
                // When the header template is missing or empty, the query is only the appended
                // filter text. The date and series filter is then appended so that the header
                // query covers the same range as the detail query.
                var headerSorgu = (headerDetailCheck != null && !String.IsNullOrEmpty(headerDetailCheck.Ayar_Degeri)) ? headerDetailCheck.Ayar_Degeri : "";
                headerSorgu += searchInvoice;

                //Erp dene göndereceğimiz fatura numaraları virgülle ayrılmış olduğu için FaturaNumarasi İn (...) kısmında her numara ayrı ayrı tırnak içine alınıyor
                if (!String.IsNullOrEmpty(erpFaturaNumaralari))
                {
                    headerSorgu = headerSorgu + " and FaturaNumarasi in ( " + FaturaNumaralariListesi(erpFaturaNumaralari) + " )";
                }

                if (Ayarlar.SessionUser != null)
                {
                    headerSorgu = headerSorgu.Replace("#KullaniciAdi#", Ayarlar.SessionUser.Kullanici_Adi);
                }

                // The same helper is reused, so its sorgu is overwritten here; the detail rows
                // were already fetched above. The header query gets the same placeholder
                // replacements as the detail query.
                db.sorgu = headerSorgu.Replace("#FirmaKodu#", firmaKodu).Replace("#DonemKodu#", donemKodu);
                headerTable = db.DataTableGetir();


                //if erp mikro ise, check if mikroerpfaturaid exists in tables, if exists, compare header and detail 
                // get mikroerpfatura values in tables, sort ascending and compare with eachother

                if (headerTable.Columns.Contains("MikroErpFaturaId") || erpTable.Columns.Contains("MikroErpFaturaId"))
                {
                    // The ids in the header and detail results must match. If either table has a
                    // MikroErpFaturaId column, both must have it, and that column is compared
                    // instead of ErpFaturaId. If only one table has it, the exception names the
                    // query that is missing the alias.
                    if (!headerTable.Columns.Contains("MikroErpFaturaId"))
                    {
                        throw new Exception("Header sorgusunda MikroErpFaturaId alias'ı olmak zorunda!");
                    }

                    if (!erpTable.Columns.Contains("MikroErpFaturaId"))
                    {
                        throw new Exception("Kalem sorgusunda MikroErpFaturaId alias'ı olmak zorunda!");
                    }

                    // The header ids are sorted without removing duplicates, while the detail ids
                    // are reduced to distinct values before sorting, because one invoice has many
                    // lines. Both lists are joined into one string and compared. For example,
                    // header ids 1,2 and detail ids 1,1,2 match. A header result with id 1 twice
                    // does not match, and an extra or missing invoice on either side also fails.
                    var mikroHeaderIds = headerTable.AsEnumerable().Select(x => new { ErpFaturaId = x["MikroErpFaturaId"].ToString() }).OrderBy(x => x.ErpFaturaId).ToList();
                    var mikroDetailIds = erpTable.AsEnumerable().Select(x => new { ErpFaturaId = x["MikroErpFaturaId"].ToString() }).Distinct().OrderBy(x => x.ErpFaturaId).ToList();
                    if (String.Join(",", mikroHeaderIds) != String.Join(",", mikroDetailIds))
                    {
                        throw new Exception("Header ve kalem sorgularından dönen değerler birbirine eşit değildir!<br/>Lütfen bu iki sorgunun join ve where conditionlarını kontrol ediniz!");
                    }
                }
                else
                {
                    // This is the same comparison on ErpFaturaId, used when neither table has the
                    // MikroErpFaturaId column.
                    var erpHeaderIds = headerTable.AsEnumerable().Select(x => new { ErpFaturaId = x["ErpFaturaId"].ToString() }).OrderBy(x => x.ErpFaturaId).ToList();
                    var erpDetailIds = erpTable.AsEnumerable().Select(x => new { ErpFaturaId = x["ErpFaturaId"].ToString() }).Distinct().OrderBy(x => x.ErpFaturaId).ToList();
                    if (String.Join(",", erpHeaderIds) != String.Join(",", erpDetailIds))
                    {
                        throw new Exception("Header ve kalem sorgularından dönen değerler birbirine eşit değildir!<br/>Lütfen bu iki sorgunun join ve where conditionlarını kontrol ediniz!");
                    }
                }

            }

            // These template tables define every output column. Each assignment below must name a
            // column that exists in them.
            var ftTable = GenelMethodlar.FaturaSablonuOlustur();
            var fkTable = GenelMethodlar.FaturaDetaySablonuOlustur();


            #region SQL Uyarı Kontrolü

            // The warning condition is a DataTable.Select filter expression, written in DataColumn
            // expression syntax rather than SQL. An empty setting becomes "false", which matches
            // no row and so disables the check.
            var erpSqlUyari = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaErpSqlUyariKosulu : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivErpSqlUyariKosulu : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmErpSqlUyariKosulu : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmErpSqlUyariKosulu : "";
            if (String.IsNullOrEmpty(erpSqlUyari)) erpSqlUyari = "false";

            // The condition is tested against the header rows when a separate header query
            // returned data, and against the detail rows otherwise. Only the first matching row is
            // used.
            DataRow sqlUyariDonenSatir = null;
            if (isHeaderDetailCheck && headerTable != null && headerTable.Rows.Count > 0)
                sqlUyariDonenSatir = headerTable.Select(erpSqlUyari).FirstOrDefault();
            else if (erpTable != null && erpTable.Rows.Count > 0)
                sqlUyariDonenSatir = erpTable.Select(erpSqlUyari).FirstOrDefault();
            if (sqlUyariDonenSatir != null)
            {
                // If the warning message is empty, a matching row does not stop processing.
                // Otherwise the #FaturaNumarasi# and #ErpBelgeNumarasi# placeholders are filled
                // from the matching row, and the import is aborted by the exception.
                var hata = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaErpSqlUyariMesaji : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivErpSqlUyariMesaji : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmErpSqlUyariMesaji : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmErpSqlUyariMesaji : "false";
                if (!String.IsNullOrEmpty(hata))
                {
                    throw new Exception(hata.Replace("#FaturaNumarasi#", sqlUyariDonenSatir["FaturaNumarasi"].ToString()).Replace("#ErpBelgeNumarasi#", sqlUyariDonenSatir["ErpBelgeNumarasi"].ToString()));
                }
            }

            #endregion

            //We are checking if second invokation is needed for another process, 
            //because of that, we are looking if these above forms exists.
            var lblBilgilendirme = frmPleaseWait == null && frmMessage != null ? frmMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel : null;
            // Both controls are looked up only when no wait form exists but a message form does.
            // They receive progress text here and are passed on for the eFatura step at the end.
            var pbBilgilendirme = frmPleaseWait == null && frmMessage != null ? frmMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar : null;
            // All row building and calculation happens only when the detail query returned rows.
            // Otherwise the empty templates fall through to the numbering and the final steps.
            if (erpTable != null && erpTable.Rows.Count > 0)
            {
                List<string> faturaNumaralari;

                // Each "Al" flag below means the ERP value is trusted. When a flag is false, that
                // field is stored as 0 or kept as is, and is recomputed in the calculation
                // sections below. When indirimleriHesapla is true, the line discount amounts are
                // derived from the rates instead of being taken from the ERP.
                var erpAdi2 = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaErpAdi : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivErpAdi : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmErpAdi : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmErpAdi : "";
                var indirimleriHesapla = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaIndirimleriKonnektorHesaplasin : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivIndirimleriKonnektorHesaplasin : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmIndirimleriKonnektorHesaplasin : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmIndirimleriKonnektorHesaplasin : false;
                var vergileriAl = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaVergilerErpdenAlinsin : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivVergilerErpdenAlinsin : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmVergilerErpdenAlinsin : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmVergilerErpdenAlinsin : false;
                var malHizmetAl = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaMalHizmetTutariErpdenAlinsin : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivMalHizmetTutariErpdenAlinsin : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmMalHizmetTutariErpdenAlinsin : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmMalHizmetTutariErpdenAlinsin : false;
                var toplamMalHizmetAl = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaMalHizmetToplamTutariErpdenAlinsin : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivMalHizmetToplamTutariErpdenAlinsin : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmMalHizmetToplamTutariErpdenAlinsin : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmMalHizmetToplamTutariErpdenAlinsin : false;
                var toplamIskontoAl = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaToplamIskontoErpdenAlinsin : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivToplamIskontoErpdenAlinsin : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmToplamIskontoErpdenAlinsin : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmToplamIskontoErpdenAlinsin : false;
                var vergiDahilToplamTutarAl = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaVergilerDahilToplamTutarErpdenAlinsin : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivVergilerDahilToplamTutarErpdenAlinsin : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmVergilerDahilToplamTutarErpdenAlinsin : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmVergilerDahilToplamTutarErpdenAlinsin : false;
                var odenecekTutarAl = urunTipi == UrunTipleri.eFatura ? Ayarlar.EfaturaOdenecekTutarErpdenAlinsin : urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivOdenecekTutarErpdenAlinsin : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmOdenecekTutarErpdenAlinsin : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmOdenecekTutarErpdenAlinsin : false;

                // The status text goes to the wait form when there is one, and otherwise to the
                // message form's label.
                if (frmPleaseWait != null)
                    frmPleaseWait.SetValues("Erp'den faturalar alındı, liste hazırlanıyor...");
                else if (lblBilgilendirme != null)
                    lblBilgilendirme.Text = "Erp'den faturalar alındı, liste hazırlanıyor...";

                // FaturaNumarasi must be a non-null string column, because the cast fails on
                // DBNull. The numbers come out in the sorted row order from above.
                faturaNumaralari = erpTable.AsEnumerable().GroupBy(c => new { FaturaNumarasi = (String)c["FaturaNumarasi"] }).Select(c => c.Key.FaturaNumarasi).Distinct().ToList();

                #region Header kolonları sabitlendi
                // Each invoice number produces exactly one header row. Its Id is the loop index,
                // so the header Ids run from 0 to n-1 in invoice-number order.
                for (int i = 0; i < faturaNumaralari.Count; i++)
                {

                    // The header fields come from the matching header-query row when the separate
                    // header query is used. Otherwise they come from the first detail line of the
                    // invoice.
                    DataRow dr = null;

                    if (isHeaderDetailCheck)
                    {
                        dr = headerTable.AsEnumerable().Where(x => (String)x["FaturaNumarasi"] == faturaNumaralari[i]).FirstOrDefault();

                    }
                    else
                    {
                        dr = erpTable.AsEnumerable().Where(x => (String)x["FaturaNumarasi"] == faturaNumaralari[i]).FirstOrDefault();

                    }

                    var newRow = ftTable.NewRow();
                    newRow["Id"] = i;
                    newRow["Secili"] = false;
                    newRow["ErpFaturaId"] = dr["ErpFaturaId"];
                    newRow["ErpBelgeNumarasi"] = dr["ErpBelgeNumarasi"];
                    newRow["Etiket"] = dr["Etiket"];
                    // Spaces, double quotes and line breaks are stripped from the tax id. For
                    // example, " 123 456\n" becomes "123456".
                    newRow["VknTckn"] = dr["VknTckn"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    // Free-text fields are passed through GenelMethodlar.MSTurkce together with
                    // the ERP name. Codes, numbers and dates are copied unchanged.
                    newRow["MusteriAdi"] = GenelMethodlar.MSTurkce(dr["MusteriAdi"] as String, erpAdi2).Trim(' ');
                    newRow["PasaportNumarasi"] = dr["PasaportNumarasi"];
                    // An empty passport date is stored as DBNull rather than as an empty string in
                    // a date column.
                    newRow["PasaportTarihi"] = String.IsNullOrEmpty(dr["PasaportTarihi"].ToString()) ? DBNull.Value : dr["PasaportTarihi"];
                    newRow["CaddeSokak"] = GenelMethodlar.MSTurkce(dr["CaddeSokak"] as String, erpAdi2);
                    newRow["BinaAdi"] = GenelMethodlar.MSTurkce(dr["BinaAdi"] as String, erpAdi2);
                    newRow["BinaNumarasi"] = GenelMethodlar.MSTurkce(dr["BinaNumarasi"] as String, erpAdi2);
                    newRow["MahalleSemtIlce"] = GenelMethodlar.MSTurkce(dr["MahalleSemtIlce"] as String, erpAdi2);
                    newRow["Sehir"] = GenelMethodlar.MSTurkce(dr["Sehir"] as String, erpAdi2);
                    newRow["Ulke"] = GenelMethodlar.MSTurkce(dr["Ulke"] as String, erpAdi2);
                    newRow["PostaKodu"] = dr["PostaKodu"];
                    newRow["TelefonNumarasi"] = dr["TelefonNumarasi"];
                    newRow["FaksNumarasi"] = dr["FaksNumarasi"];
                    newRow["Eposta"] = dr["Eposta"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    newRow["VergiDairesi"] = GenelMethodlar.MSTurkce(dr["VergiDairesi"] as String, erpAdi2);
                    newRow["FaturaTipi"] = dr["FaturaTipi"];

                    if (newRow["FaturaTipi"].ToString() == FaturaTipleri.IADE.ToString())
                    {
                        newRow["FaturaProfili"] = eFaturaSenaryolari.TEMELFATURA.ToString(); //Giden fatura profili iade ise TEMELFATURA kullanıyoruz
                    }
                    else
                    {
                        newRow["FaturaProfili"] = dr["FaturaProfili"];
                    }

                    newRow["FaturaNumarasi"] = dr["FaturaNumarasi"];
                    newRow["FaturaTarihi"] = dr["FaturaTarihi"];
                    // When the optional FaturaZamani column is present, its time part is added to
                    // FaturaTarihi. This requires FaturaTarihi to be a DateTime and FaturaZamani a
                    // TimeSpan. For example, a date at midnight plus 14:30:00 becomes that date at
                    // 14:30.
                    if (dr.Table.Columns.Contains("FaturaZamani"))
                    {
                        newRow["FaturaZamani"] = dr["FaturaZamani"];
                        newRow["FaturaTarihi"] = (DateTime)newRow["FaturaTarihi"] + (TimeSpan)newRow["FaturaZamani"];
                    }
                    newRow["IrsaliyeNumarasi"] = dr["IrsaliyeNumarasi"];
                    newRow["IrsaliyeTarihi"] = dr["IrsaliyeTarihi"];
                    newRow["SiparisNumarasi"] = dr["SiparisNumarasi"];
                    newRow["SiparisTarihi"] = dr["SiparisTarihi"];
                    newRow["VadeTarihi"] = dr["VadeTarihi"];
                    newRow["OdemeSekliKodu"] = dr["OdemeSekliKodu"];
                    // These header totals hold 0 when they are not taken from the ERP, and the
                    // totals section fills them in later.
                    newRow["MalHizmetToplamTutari"] = toplamMalHizmetAl ? dr["MalHizmetToplamTutari"] : 0;
                    newRow["ToplamIskonto"] = toplamIskontoAl ? dr["ToplamIskonto"] : 0;
                    // ToplamArttirim is optional. When present it must be decimal, and it is
                    // stored as an absolute value, so -12.5 becomes 12.5.
                    if (dr.Table.Columns.Contains("ToplamArttirim")) newRow["ToplamArttirim"] = Math.Abs((decimal)dr["ToplamArttirim"]);
                    else newRow["ToplamArttirim"] = 0;
                    newRow["VergiDahilToplamTutar"] = vergiDahilToplamTutarAl ? dr["VergiDahilToplamTutar"] : 0;
                    newRow["OdenecekTutar"] = odenecekTutarAl ? dr["OdenecekTutar"] : 0;
                    newRow["KdvDahilMi"] = dr["KdvDahilMi"];
                    // These three totals are always overwritten from the line sums in the totals
                    // section.
                    newRow["ToplamTevkifat"] = 0;
                    newRow["ToplamOtv"] = 0;
                    newRow["ToplamVergi"] = 0;
                    newRow["OzelMatrahKodu"] = dr["OzelMatrahKodu"];
                    newRow["OzelMatrahKdv"] = dr["OzelMatrahKdv"];
                    newRow["OzelMatrahOran"] = dr["OzelMatrahOran"];
                    newRow["OzelMatrahTutar"] = dr["OzelMatrahTutar"];
                    newRow["Not1"] = GenelMethodlar.MSTurkce(dr["Not1"] as String, erpAdi2);
                    newRow["Not2"] = GenelMethodlar.MSTurkce(dr["Not2"] as String, erpAdi2);
                    newRow["Not3"] = GenelMethodlar.MSTurkce(dr["Not3"] as String, erpAdi2);
                    newRow["Not4"] = GenelMethodlar.MSTurkce(dr["Not4"] as String, erpAdi2);
                    newRow["Not5"] = GenelMethodlar.MSTurkce(dr["Not5"] as String, erpAdi2);
                    newRow["IhracKayitliKod"] = GenelMethodlar.MSTurkce(dr["IhracKayitliKod"] as String, erpAdi2);
                    newRow["VergiIstisnaMuafiyetKodu"] = GenelMethodlar.MSTurkce(dr["VergiIstisnaMuafiyetKodu"] as String, erpAdi2);
                    // When the header carries no exemption code, the first line of the same
                    // invoice that has one supplies it. This search always uses the detail rows,
                    // even when the header comes from the separate header query.
                    if (String.IsNullOrEmpty(newRow["VergiIstisnaMuafiyetKodu"].ToString()))
                    {
                        var newRow2 = erpTable.AsEnumerable().Where(x => (String)x["FaturaNumarasi"] == faturaNumaralari[i]).Where(x => !String.IsNullOrEmpty(x["VergiIstisnaMuafiyetKodu"].ToString())).FirstOrDefault();
                        if (newRow2 != null)
                        {
                            newRow["VergiIstisnaMuafiyetKodu"] = GenelMethodlar.MSTurkce(newRow2["VergiIstisnaMuafiyetKodu"] as String, erpAdi2);
                        }
                    }
                    newRow["ParaBirimi"] = dr["ParaBirimi"];
                    newRow["MusteriNumarasi"] = dr["MusteriNumarasi"];
                    newRow["DovizKuru"] = dr["DovizKuru"];
                    newRow["BayiNumarasi"] = dr["BayiNumarasi"];
                    newRow["MusteriKodu"] = dr["MusteriKodu"];
                    // The optional columns follow one rule from here on. If the query returns the
                    // column, its value is copied. Otherwise a default is used: "" for text, 0 for
                    // flags and amounts, and DBNull for dates. This lets a query omit any of these
                    // columns.
                    if (dr.Table.Columns.Contains("EtiketOlusturulmaTarihi")) newRow["EtiketOlusturulmaTarihi"] = String.IsNullOrEmpty(dr["EtiketOlusturulmaTarihi"].ToString()) ? DBNull.Value : dr["EtiketOlusturulmaTarihi"];
                    else newRow["EtiketOlusturulmaTarihi"] = DBNull.Value;

                    if (dr.Table.Columns.Contains("SaticiMusteriNumarasi")) newRow["SaticiMusteriNumarasi"] = dr["SaticiMusteriNumarasi"];
                    else newRow["SaticiMusteriNumarasi"] = "";

                    if (dr.Table.Columns.Contains("MalVerenKabulNo")) newRow["MalVerenKabulNo"] = dr["MalVerenKabulNo"];
                    else newRow["MalVerenKabulNo"] = "";

                    if (dr.Table.Columns.Contains("FaturaKodList")) newRow["FaturaKodList"] = dr["FaturaKodList"];
                    else newRow["FaturaKodList"] = "";

                    // When the query has no TransferTipi column, the transfer type defaults to
                    // "ELEKTRONIK".
                    if (dr.Table.Columns.Contains("TransferTipi")) newRow["TransferTipi"] = dr["TransferTipi"];
                    else newRow["TransferTipi"] = "ELEKTRONIK";

                    if (dr.Table.Columns.Contains("InternetSatisFaturasiMi")) newRow["InternetSatisFaturasiMi"] = dr["InternetSatisFaturasiMi"];
                    else newRow["InternetSatisFaturasiMi"] = 0;

                    if (dr.Table.Columns.Contains("InternetWebAdresi")) newRow["InternetWebAdresi"] = dr["InternetWebAdresi"];
                    else newRow["InternetWebAdresi"] = "";

                    if (dr.Table.Columns.Contains("InternetOdemeSekli")) newRow["InternetOdemeSekli"] = dr["InternetOdemeSekli"];
                    else newRow["InternetOdemeSekli"] = "";

                    if (dr.Table.Columns.Contains("InternetOdemeAracisi")) newRow["InternetOdemeAracisi"] = dr["InternetOdemeAracisi"];
                    else newRow["InternetOdemeAracisi"] = "";

                    if (dr.Table.Columns.Contains("InternetOdemeTarihi")) newRow["InternetOdemeTarihi"] = dr["InternetOdemeTarihi"];
                    else newRow["InternetOdemeTarihi"] = DBNull.Value;

                    if (dr.Table.Columns.Contains("InternetGonderimTarihi")) newRow["InternetGonderimTarihi"] = dr["InternetGonderimTarihi"];
                    else newRow["InternetGonderimTarihi"] = DBNull.Value;

                    if (dr.Table.Columns.Contains("InternetGonderiTasiyanTuru")) newRow["InternetGonderiTasiyanTuru"] = dr["InternetGonderiTasiyanTuru"];
                    else newRow["InternetGonderiTasiyanTuru"] = "";

                    if (dr.Table.Columns.Contains("InternetGonderiTasiyanKimlikNo")) newRow["InternetGonderiTasiyanKimlikNo"] = dr["InternetGonderiTasiyanKimlikNo"];
                    else newRow["InternetGonderiTasiyanKimlikNo"] = "";

                    if (dr.Table.Columns.Contains("InternetGonderiTasiyanAd")) newRow["InternetGonderiTasiyanAd"] = dr["InternetGonderiTasiyanAd"];
                    else newRow["InternetGonderiTasiyanAd"] = "";

                    if (dr.Table.Columns.Contains("HksMasrafBilgileri")) newRow["HksMasrafBilgileri"] = dr["HksMasrafBilgileri"];
                    else newRow["HksMasrafBilgileri"] = "";

                    //Konnektorden vergilerin tekrar cekilip cekilmeyecegini belirten alan
                    if (dr.Table.Columns.Contains("ErpdenVergilerCekilecekMi")) newRow["ErpdenVergilerCekilecekMi"] = dr["ErpdenVergilerCekilecekMi"];
                    else newRow["ErpdenVergilerCekilecekMi"] = 0;

                    //Konnektorden subelerin tekrar cekilip cekilmeyecegini belirten alan
                    if (dr.Table.Columns.Contains("ErpdenSubeBilgisiCekilecekMi")) newRow["ErpdenSubeBilgisiCekilecekMi"] = dr["ErpdenSubeBilgisiCekilecekMi"];
                    else newRow["ErpdenSubeBilgisiCekilecekMi"] = 0;

                    //Konnektorden subelerin tekrar cekilip cekilmeyecegini belirten alan
                    if (dr.Table.Columns.Contains("ErpdenFirmaSubeBilgisiCekilecekMi")) newRow["ErpdenFirmaSubeBilgisiCekilecekMi"] = dr["ErpdenFirmaSubeBilgisiCekilecekMi"];
                    else newRow["ErpdenFirmaSubeBilgisiCekilecekMi"] = 0;

                    //Xslt dizayn dosyasının command line adresi
                    if (dr.Table.Columns.Contains("XsltDizaynDosyaYolu")) newRow["XsltDizaynDosyaYolu"] = dr["XsltDizaynDosyaYolu"];
                    else newRow["XsltDizaynDosyaYolu"] = "";

                    // Without an EttnNumarasi column, a new GUID is generated on every call.
                    // Repeated imports of the same invoice therefore get different values.
                    if (dr.Table.Columns.Contains("EttnNumarasi")) newRow["EttnNumarasi"] = dr["EttnNumarasi"];
                    else newRow["EttnNumarasi"] = Guid.NewGuid().ToString();

                    //Ihracat 
                    if (dr.Table.Columns.Contains("NavlunTutari")) newRow["NavlunTutari"] = dr["NavlunTutari"];
                    else newRow["NavlunTutari"] = 0;

                    if (dr.Table.Columns.Contains("SigortaTutari")) newRow["SigortaTutari"] = dr["SigortaTutari"];
                    else newRow["SigortaTutari"] = 0;

                    if (dr.Table.Columns.Contains("IlaveDokuman")) newRow["IlaveDokuman"] = dr["IlaveDokuman"];
                    else newRow["IlaveDokuman"] = "";

                    if (dr.Table.Columns.Contains("FaturaTuru")) newRow["FaturaTuru"] = dr["FaturaTuru"];
                    else newRow["FaturaTuru"] = "";

                    if (dr.Table.Columns.Contains("DigerOdemeBilgileri")) newRow["DigerOdemeBilgileri"] = dr["DigerOdemeBilgileri"];
                    else newRow["DigerOdemeBilgileri"] = "";

                    if (dr.Table.Columns.Contains("BankaAdi")) newRow["BankaAdi"] = dr["BankaAdi"];
                    else newRow["BankaAdi"] = "";

                    if (dr.Table.Columns.Contains("Uyruk")) newRow["Uyruk"] = dr["Uyruk"];
                    else newRow["Uyruk"] = "";

                    // The header row is added before its lines. The lines are linked to it through
                    // ErpFaturaId, which the totals loop matches on.
                    ftTable.Rows.Add(newRow);

                    // Every ERP line of this invoice, taken in the sorted order, becomes one
                    // detail row. When the optional SatirNumarasi, IrsaliyeNumarasi and
                    // IrsaliyeTarihi columns are missing, they keep the template's default.
                    foreach (DataRow row in erpTable.AsEnumerable().Where(x => (String)x["FaturaNumarasi"] == faturaNumaralari[i]))
                    {
                        var newRow2 = fkTable.NewRow();
                        newRow2["ErpFaturaId"] = row["ErpFaturaId"];

                        if (row.Table.Columns.Contains("SatirNumarasi"))
                        {
                            newRow2["SatirNumarasi"] = row["SatirNumarasi"];
                        }

                        newRow2["FaturaNumarasi"] = row["FaturaNumarasi"];

                        if (row.Table.Columns.Contains("IrsaliyeNumarasi"))
                        {
                            newRow2["IrsaliyeNumarasi"] = row["IrsaliyeNumarasi"];
                        }

                        if (row.Table.Columns.Contains("IrsaliyeTarihi"))
                        {
                            newRow2["IrsaliyeTarihi"] = row["IrsaliyeTarihi"];
                        }

                        newRow2["MalHizmetAdi"] = GenelMethodlar.MSTurkce(row["MalHizmetAdi"] as String, erpAdi2);
                        newRow2["MalHizmetMiktar"] = row["MalHizmetMiktar"];
                        newRow2["BirimKodu"] = row["BirimKodu"];
                        newRow2["BirimFiyat"] = row["BirimFiyat"];
                        newRow2["IskontoOrani1"] = row["IskontoOrani1"];
                        newRow2["IskontoOrani2"] = row["IskontoOrani2"];
                        newRow2["IskontoOrani3"] = row["IskontoOrani3"];
                        newRow2["IskontoOrani4"] = row["IskontoOrani4"];
                        newRow2["IskontoOrani5"] = row["IskontoOrani5"];
                        newRow2["IskontoOrani6"] = row["IskontoOrani6"];
                        newRow2["IskontoTutari1"] = row["IskontoTutari1"];
                        newRow2["IskontoTutari2"] = row["IskontoTutari2"];
                        newRow2["IskontoTutari3"] = row["IskontoTutari3"];
                        newRow2["IskontoTutari4"] = row["IskontoTutari4"];
                        newRow2["IskontoTutari5"] = row["IskontoTutari5"];
                        newRow2["IskontoTutari6"] = row["IskontoTutari6"];
                        // The increase (arttırım) rate and amount are optional. When present they
                        // must be decimal, and they are stored as absolute values, like the header
                        // total.
                        if (row.Table.Columns.Contains("ArttirimOrani")) newRow2["ArttirimOrani"] = Math.Abs((decimal)row["ArttirimOrani"]);
                        else newRow2["ArttirimOrani"] = 0;
                        if (row.Table.Columns.Contains("ArttirimTutari")) newRow2["ArttirimTutari"] = Math.Abs((decimal)row["ArttirimTutari"]);
                        else newRow2["ArttirimTutari"] = 0;
                        newRow2["FaturaAltiIskontoOrani1"] = row["FaturaAltiIskontoOrani1"];
                        newRow2["FaturaAltiIskontoOrani2"] = row["FaturaAltiIskontoOrani2"];
                        newRow2["FaturaAltiIskontoOrani3"] = row["FaturaAltiIskontoOrani3"];
                        newRow2["FaturaAltiIskontoOrani4"] = row["FaturaAltiIskontoOrani4"];
                        newRow2["FaturaAltiIskontoOrani5"] = row["FaturaAltiIskontoOrani5"];
                        newRow2["FaturaAltiIskontoOrani6"] = row["FaturaAltiIskontoOrani6"];
                        newRow2["FaturaAltiIskontoTutari1"] = row["FaturaAltiIskontoTutari1"];
                        newRow2["FaturaAltiIskontoTutari2"] = row["FaturaAltiIskontoTutari2"];
                        newRow2["FaturaAltiIskontoTutari3"] = row["FaturaAltiIskontoTutari3"];
                        newRow2["FaturaAltiIskontoTutari4"] = row["FaturaAltiIskontoTutari4"];
                        newRow2["FaturaAltiIskontoTutari5"] = row["FaturaAltiIskontoTutari5"];
                        newRow2["FaturaAltiIskontoTutari6"] = row["FaturaAltiIskontoTutari6"];
                        newRow2["VergiOrani"] = row["VergiOrani"];
                        // When the line VAT is not taken from the ERP, it is stored as 0 and
                        // recomputed from the net amount in the next section.
                        newRow2["VergiTutari"] = vergileriAl ? row["VergiTutari"] : 0;
                        newRow2["TevkifatKodu"] = row["TevkifatKodu"];
                        newRow2["TevkifatOrani"] = row["TevkifatOrani"];
                        newRow2["TevkifatTutari"] = row["TevkifatTutari"];
                        if (row.Table.Columns.Contains("OtvVergiMatrahi")) newRow2["OtvVergiMatrahi"] = row["OtvVergiMatrahi"];
                        else newRow2["OtvVergiMatrahi"] = 0;
                        newRow2["OtvVergiKodu"] = row["OtvVergiKodu"];
                        newRow2["OtvVergiOrani"] = row["OtvVergiOrani"];
                        newRow2["OtvVergiTutari"] = row["OtvVergiTutari"];
                        newRow2["StopajVergiKodu"] = row["StopajVergiKodu"];
                        newRow2["StopajVergiOrani"] = row["StopajVergiOrani"];
                        newRow2["StopajVergiTutari"] = row["StopajVergiTutari"];
                        if (row.Table.Columns.Contains("BorsaTescilUcretKodu")) newRow2["BorsaTescilUcretKodu"] = row["BorsaTescilUcretKodu"];
                        else newRow2["BorsaTescilUcretKodu"] = "";
                        if (row.Table.Columns.Contains("BorsaTescilUcretOrani")) newRow2["BorsaTescilUcretOrani"] = row["BorsaTescilUcretOrani"];
                        else newRow2["BorsaTescilUcretOrani"] = 0;
                        if (row.Table.Columns.Contains("BorsaTescilUcretTutari")) newRow2["BorsaTescilUcretTutari"] = row["BorsaTescilUcretTutari"];
                        else newRow2["BorsaTescilUcretTutari"] = 0;
                        newRow2["MeraFonuKodu"] = row["MeraFonuKodu"];
                        newRow2["MeraFonuOrani"] = row["MeraFonuOrani"];
                        newRow2["MeraFonuTutari"] = row["MeraFonuTutari"];
                        newRow2["OivKodu"] = row["OivKodu"];
                        newRow2["OivOrani"] = row["OivOrani"];
                        newRow2["OivTutari"] = row["OivTutari"];
                        if (row.Table.Columns.Contains("SgkPrimKodu")) newRow2["SgkPrimKodu"] = row["SgkPrimKodu"];
                        else newRow2["SgkPrimKodu"] = "";
                        if (row.Table.Columns.Contains("SgkPrimOrani")) newRow2["SgkPrimOrani"] = row["SgkPrimOrani"];
                        else newRow2["SgkPrimOrani"] = 0;
                        if (row.Table.Columns.Contains("SgkPrimTutari")) newRow2["SgkPrimTutari"] = row["SgkPrimTutari"];
                        else newRow2["SgkPrimTutari"] = 0;
                        // When the line goods/service amount is not taken from the ERP, it is
                        // stored as 0 and later set to the net amount after discounts.
                        newRow2["MalHizmetTutari"] = malHizmetAl ? row["MalHizmetTutari"] : 0;
                        // The line exchange rate is copied from the same DovizKuru column that
                        // feeds the header's rate.
                        newRow2["SatirDovizKuru"] = row["DovizKuru"];
                        newRow2["VergiIstisnaMuafiyetKodu"] = GenelMethodlar.MSTurkce(row["VergiIstisnaMuafiyetKodu"] as String, erpAdi2);
                        newRow2["SatirNotu"] = GenelMethodlar.MSTurkce(row["SatirNotu"] as String, erpAdi2);
                        newRow2["SatirAciklamasi"] = GenelMethodlar.MSTurkce(row["SatirAciklamasi"] as String, erpAdi2);
                        newRow2["SaticiSatirAciklamasi"] = GenelMethodlar.MSTurkce(row["SaticiSatirAciklamasi"] as String, erpAdi2);
                        newRow2["UreticiSatirAciklamasi"] = GenelMethodlar.MSTurkce(row["UreticiSatirAciklamasi"] as String, erpAdi2);
                        newRow2["AliciSatirAciklamasi"] = GenelMethodlar.MSTurkce(row["AliciSatirAciklamasi"] as String, erpAdi2);
                        newRow2["MalTeslimUlke"] = row["MalTeslimUlke"];
                        newRow2["TeslimBedelOdemeYeri"] = GenelMethodlar.MSTurkce(row["TeslimBedelOdemeYeri"] as String, erpAdi2);
                        newRow2["TeslimSarti"] = row["TeslimSarti"];
                        newRow2["GtipNumarasi"] = row["GtipNumarasi"];
                        newRow2["GonderilmeSekli"] = row["GonderilmeSekli"];
                        newRow2["KapNumarasi"] = row["KapNumarasi"];
                        newRow2["KapAdet"] = row["KapAdet"];
                        newRow2["EsyaKapCinsi"] = row["EsyaKapCinsi"];
                        newRow2["ErpFaturaKalemSayisi"] = row["ErpFaturaKalemSayisi"];

                        if (row.Table.Columns.Contains("HksKunyeNumarasi")) newRow2["HksKunyeNumarasi"] = row["HksKunyeNumarasi"];
                        else newRow2["HksKunyeNumarasi"] = "";

                        if (row.Table.Columns.Contains("MarkaAdi")) newRow2["MarkaAdi"] = row["MarkaAdi"];
                        else newRow2["MarkaAdi"] = "";

                        if (row.Table.Columns.Contains("ModelAdi")) newRow2["ModelAdi"] = row["ModelAdi"];
                        else newRow2["ModelAdi"] = "";

                        if (row.Table.Columns.Contains("IskontoNedeni")) newRow2["IskontoNedeni"] = row["IskontoNedeni"];
                        else newRow2["IskontoNedeni"] = "";

                        if (row.Table.Columns.Contains("MenseiSiniflandirmaKodu")) newRow2["MenseiSiniflandirmaKodu"] = row["MenseiSiniflandirmaKodu"];
                        else newRow2["MenseiSiniflandirmaKodu"] = "";



                        fkTable.Rows.Add(newRow2);
                    }
                }
                #endregion

                #region Vergileri hesapla
                // This loop runs once for every detail row. All six discount rates and all six
                // invoice-level (fatura altı) discount rates, plus MalHizmetMiktar and BirimFiyat,
                // must be non-null decimals, because they are unboxed directly. The quantity ×
                // price base is reduced by each discount in turn, so each discount applies to what
                // is left after the previous one.
                foreach (DataRow dr in fkTable.AsEnumerable())
                {
                    var dIskontoOrani1 = (Decimal)dr["IskontoOrani1"];
                    var dIskontoOrani2 = (Decimal)dr["IskontoOrani2"];
                    var dIskontoOrani3 = (Decimal)dr["IskontoOrani3"];
                    var dIskontoOrani4 = (Decimal)dr["IskontoOrani4"];
                    var dIskontoOrani5 = (Decimal)dr["IskontoOrani5"];
                    var dIskontoOrani6 = (Decimal)dr["IskontoOrani6"];
                    var dFaturaAltiIskontoOrani1 = (Decimal)dr["FaturaAltiIskontoOrani1"];
                    var dFaturaAltiIskontoOrani2 = (Decimal)dr["FaturaAltiIskontoOrani2"];
                    var dFaturaAltiIskontoOrani3 = (Decimal)dr["FaturaAltiIskontoOrani3"];
                    var dFaturaAltiIskontoOrani4 = (Decimal)dr["FaturaAltiIskontoOrani4"];
                    var dFaturaAltiIskontoOrani5 = (Decimal)dr["FaturaAltiIskontoOrani5"];
                    var dFaturaAltiIskontoOrani6 = (Decimal)dr["FaturaAltiIskontoOrani6"];

                    var dBaslangicTutari = (Decimal)dr["MalHizmetMiktar"] * (Decimal)dr["BirimFiyat"]; //Xml'den tutarlar alındıysa her zaman bu bilgi miktarXfiyat olarak dönüyor

                    // In this branch the discount rates are multipliers, not percentages; for
                    // example 0.10 means ten percent, whereas the tax rates below are divided by
                    // 100. A positive rate replaces the ERP amount. For example, a base of 100
                    // with rate 0.10 gives 10 and leaves 90, and a second rate of 0.05 then gives
                    // 4.5 and leaves 85.5. A zero rate keeps the ERP amount and derives the rate
                    // from it.
                    if (indirimleriHesapla)
                    {
                        var d1 = (dIskontoOrani1 > 0 ? (dBaslangicTutari * dIskontoOrani1) : (Decimal)dr["IskontoTutari1"]);
                        dr["IskontoTutari1"] = d1;
                        // The derived rate divides by the base before the current discount is
                        // subtracted. For example, a base of 200 with an ERP amount of 20 gives a
                        // rate of 0.1. A base of zero or less gives a rate of 0 and avoids
                        // division by zero.
                        dr["IskontoOrani1"] = dIskontoOrani1 > 0 ? dIskontoOrani1 : (dBaslangicTutari > 0 ? d1 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d1;

                        var d2 = (dIskontoOrani2 > 0 ? (dBaslangicTutari * dIskontoOrani2) : (Decimal)dr["IskontoTutari2"]);
                        dr["IskontoTutari2"] = d2;
                        dr["IskontoOrani2"] = dIskontoOrani2 > 0 ? dIskontoOrani2 : (dBaslangicTutari > 0 ? d2 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d2;

                        var d3 = (dIskontoOrani3 > 0 ? (dBaslangicTutari * dIskontoOrani3) : (Decimal)dr["IskontoTutari3"]);
                        dr["IskontoTutari3"] = d3;
                        dr["IskontoOrani3"] = dIskontoOrani3 > 0 ? dIskontoOrani3 : (dBaslangicTutari > 0 ? d3 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d3;

                        var d4 = (dIskontoOrani4 > 0 ? (dBaslangicTutari * dIskontoOrani4) : (Decimal)dr["IskontoTutari4"]);
                        dr["IskontoTutari4"] = d4;
                        dr["IskontoOrani4"] = dIskontoOrani4 > 0 ? dIskontoOrani4 : (dBaslangicTutari > 0 ? d4 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d4;

                        var d5 = (dIskontoOrani5 > 0 ? (dBaslangicTutari * dIskontoOrani5) : (Decimal)dr["IskontoTutari5"]);
                        dr["IskontoTutari5"] = d5;
                        dr["IskontoOrani5"] = dIskontoOrani5 > 0 ? dIskontoOrani5 : (dBaslangicTutari > 0 ? d5 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d5;

                        var d6 = (dIskontoOrani6 > 0 ? (dBaslangicTutari * dIskontoOrani6) : (Decimal)dr["IskontoTutari6"]);
                        dr["IskontoTutari6"] = d6;
                        dr["IskontoOrani6"] = dIskontoOrani6 > 0 ? dIskontoOrani6 : (dBaslangicTutari > 0 ? d6 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d6;
                    }
                    else
                    {
                        // In this branch the ERP discount amounts are always kept. Rates are
                        // derived only where the ERP rate is 0, and the base is still reduced by
                        // each amount in turn.
                        var d1 = (Decimal)dr["IskontoTutari1"];
                        dr["IskontoTutari1"] = d1;
                        dr["IskontoOrani1"] = dIskontoOrani1 > 0 ? dIskontoOrani1 : (dBaslangicTutari > 0 ? d1 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d1;

                        var d2 = (Decimal)dr["IskontoTutari2"];
                        dr["IskontoTutari2"] = d2;
                        dr["IskontoOrani2"] = dIskontoOrani2 > 0 ? dIskontoOrani2 : (dBaslangicTutari > 0 ? d2 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d2;

                        var d3 = (Decimal)dr["IskontoTutari3"];
                        dr["IskontoTutari3"] = d3;
                        dr["IskontoOrani3"] = dIskontoOrani3 > 0 ? dIskontoOrani3 : (dBaslangicTutari > 0 ? d3 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d3;

                        var d4 = (Decimal)dr["IskontoTutari4"];
                        dr["IskontoTutari4"] = d4;
                        dr["IskontoOrani4"] = dIskontoOrani4 > 0 ? dIskontoOrani4 : (dBaslangicTutari > 0 ? d4 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d4;

                        var d5 = (Decimal)dr["IskontoTutari5"];
                        dr["IskontoTutari5"] = d5;
                        dr["IskontoOrani5"] = dIskontoOrani5 > 0 ? dIskontoOrani5 : (dBaslangicTutari > 0 ? d5 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d5;

                        var d6 = (Decimal)dr["IskontoTutari6"];
                        dr["IskontoTutari6"] = d6;
                        dr["IskontoOrani6"] = dIskontoOrani6 > 0 ? dIskontoOrani6 : (dBaslangicTutari > 0 ? d6 / dBaslangicTutari : 0);
                        dBaslangicTutari -= d6;
                    }

                    // The six invoice-level (fatura altı) discounts are calculated the same way as
                    // the first branch, whatever the flag says. They are applied after all line
                    // discounts, so they work on the line's remaining net amount.
                    var d7 = (dFaturaAltiIskontoOrani1 > 0 ? (dBaslangicTutari * dFaturaAltiIskontoOrani1) : (Decimal)dr["FaturaAltiIskontoTutari1"]);
                    dr["FaturaAltiIskontoTutari1"] = d7;
                    dr["FaturaAltiIskontoOrani1"] = dFaturaAltiIskontoOrani1 > 0 ? dFaturaAltiIskontoOrani1 : (dBaslangicTutari > 0 ? d7 / dBaslangicTutari : 0);
                    dBaslangicTutari -= d7;

                    var d8 = (dFaturaAltiIskontoOrani2 > 0 ? (dBaslangicTutari * dFaturaAltiIskontoOrani2) : (Decimal)dr["FaturaAltiIskontoTutari2"]);
                    dr["FaturaAltiIskontoTutari2"] = d8;
                    dr["FaturaAltiIskontoOrani2"] = dFaturaAltiIskontoOrani2 > 0 ? dFaturaAltiIskontoOrani2 : (dBaslangicTutari > 0 ? d8 / dBaslangicTutari : 0);
                    dBaslangicTutari -= d8;

                    var d9 = (dFaturaAltiIskontoOrani3 > 0 ? (dBaslangicTutari * dFaturaAltiIskontoOrani3) : (Decimal)dr["FaturaAltiIskontoTutari3"]);
                    dr["FaturaAltiIskontoTutari3"] = d9;
                    dr["FaturaAltiIskontoOrani3"] = dFaturaAltiIskontoOrani3 > 0 ? dFaturaAltiIskontoOrani3 : (dBaslangicTutari > 0 ? d9 / dBaslangicTutari : 0);
                    dBaslangicTutari -= d9;

                    var d10 = (dFaturaAltiIskontoOrani4 > 0 ? (dBaslangicTutari * dFaturaAltiIskontoOrani4) : (Decimal)dr["FaturaAltiIskontoTutari4"]);
                    dr["FaturaAltiIskontoTutari4"] = d10;
                    dr["FaturaAltiIskontoOrani4"] = dFaturaAltiIskontoOrani4 > 0 ? dFaturaAltiIskontoOrani4 : (dBaslangicTutari > 0 ? d10 / dBaslangicTutari : 0);
                    dBaslangicTutari -= d10;

                    var d11 = (dFaturaAltiIskontoOrani5 > 0 ? (dBaslangicTutari * dFaturaAltiIskontoOrani5) : (Decimal)dr["FaturaAltiIskontoTutari5"]);
                    dr["FaturaAltiIskontoTutari5"] = d11;
                    dr["FaturaAltiIskontoOrani5"] = dFaturaAltiIskontoOrani5 > 0 ? dFaturaAltiIskontoOrani5 : (dBaslangicTutari > 0 ? d11 / dBaslangicTutari : 0);
                    dBaslangicTutari -= d11;

                    var d12 = (dFaturaAltiIskontoOrani6 > 0 ? (dBaslangicTutari * dFaturaAltiIskontoOrani6) : (Decimal)dr["FaturaAltiIskontoTutari6"]);
                    dr["FaturaAltiIskontoTutari6"] = d12;
                    dr["FaturaAltiIskontoOrani6"] = dFaturaAltiIskontoOrani6 > 0 ? dFaturaAltiIskontoOrani6 : (dBaslangicTutari > 0 ? d12 / dBaslangicTutari : 0);
                    dBaslangicTutari -= d12;

                    // From here on, dBaslangicTutari is the line's net amount after all twelve
                    // discounts. The tax rates are percentages: a net of 85.5 at rate 20 gives a
                    // VAT of 17.1.
                    if (!vergileriAl)
                        dr["VergiTutari"] = dBaslangicTutari * (Decimal)dr["VergiOrani"] / 100;

                    // ÖTV is recomputed only when its code is in otvVergiTipiListesi, its rate is
                    // positive and the ERP amount is zero. The VAT is then recomputed on the net
                    // plus the ÖTV, even when the VAT came from the ERP. For example, a net of 100
                    // with ÖTV 10 and VAT 20 gives an ÖTV of 10 and a VAT of 22.
                    var otv = GenelMethodlar.otvVergiTipiListesi.FirstOrDefault(x => x.Kodu == dr["OtvVergiKodu"] as String);

                    if (otv != null)
                    {
                        var OtvVergiOrani = (decimal)dr["OtvVergiOrani"];
                        if (OtvVergiOrani > 0 && (decimal)dr["OtvVergiTutari"] == 0)
                        {
                            var OtvTutari = (dBaslangicTutari * OtvVergiOrani) / 100;
                            dr["OtvVergiTutari"] = OtvTutari;
                            dr["VergiTutari"] = (((dBaslangicTutari + OtvTutari) * (decimal)dr["VergiOrani"]) / 100);
                        }
                    }

                    // ÖİV, SGK, stopaj, mera fonu and borsa tescil all follow the same pattern. A
                    // code found in vergiTipiListesi makes the amount 0, and then net × rate / 100
                    // if the rate is positive. An unknown or empty code keeps whatever the ERP
                    // sent.
                    var oiv = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.Kodu == dr["OivKodu"] as String);
                    if (oiv != null)
                    {
                        dr["OivTutari"] = 0;
                        var OivVergiOrani = (decimal)dr["OivOrani"];
                        if (OivVergiOrani > 0)
                            dr["OivTutari"] = (dBaslangicTutari * OivVergiOrani) / 100;
                    }

                    var sgk = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.Kodu == dr["SgkPrimKodu"] as String);
                    if (sgk != null)
                    {
                        dr["SgkPrimTutari"] = 0;
                        var SgkVergiOrani = (decimal)dr["SgkPrimOrani"];
                        if (SgkVergiOrani > 0)
                            dr["SgkPrimTutari"] = (dBaslangicTutari * SgkVergiOrani) / 100;
                    }

                    // Tevkifat is taken from the VAT, not from the net, so it must run after the
                    // VAT and ÖTV steps have settled the VAT. For example, a VAT of 18 with rate
                    // 50 gives 9.
                    var tevkifat = GenelMethodlar.tevkifatListesi.Where(x => x.Kodu == dr["TevkifatKodu"] as String).FirstOrDefault();
                    if (tevkifat != null)
                    {
                        dr["TevkifatTutari"] = 0;
                        var TevOrani = (decimal)dr["TevkifatOrani"];
                        if (TevOrani > 0)
                            dr["TevkifatTutari"] = ((decimal)dr["VergiTutari"] * TevOrani) / 100;
                    }

                    var stopaj = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.Kodu == dr["StopajVergiKodu"] as String);
                    if (stopaj != null)
                    {
                        dr["StopajVergiTutari"] = 0;
                        var StopajOrani = (decimal)dr["StopajVergiOrani"];
                        if (StopajOrani > 0)
                            dr["StopajVergiTutari"] = (dBaslangicTutari * StopajOrani) / 100;
                    }

                    var mera = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.Kodu == dr["MeraFonuKodu"] as String);
                    if (mera != null)
                    {
                        dr["MeraFonuTutari"] = 0;
                        var MeraOrani = (decimal)dr["MeraFonuOrani"];
                        if (MeraOrani > 0)
                            dr["MeraFonuTutari"] = (dBaslangicTutari * MeraOrani) / 100;
                    }

                    // For eMM, the borsa tescil base is the net minus stopaj and SGK, which is why
                    // this runs after those two. For example, a net of 1000 with stopaj 20, SGK 10
                    // and rate 0.2 gives 970 × 0.2 / 100 = 1.94.
                    var borsa = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.Kodu == dr["BorsaTescilUcretKodu"] as String);
                    if (borsa != null)
                    {
                        dr["BorsaTescilUcretTutari"] = 0;
                        var BorsaOrani = (decimal)dr["BorsaTescilUcretOrani"];
                        if (BorsaOrani > 0)
                        {
                            if (urunTipi == UrunTipleri.eMM)
                            {
                                dr["BorsaTescilUcretTutari"] = ((dBaslangicTutari - (decimal)dr["StopajVergiTutari"] - (decimal)dr["SgkPrimTutari"]) * BorsaOrani) / 100;
                            }
                            else
                            {
                                dr["BorsaTescilUcretTutari"] = (dBaslangicTutari * BorsaOrani) / 100;
                            }
                        }
                    }

                    // When not taken from the ERP, the line amount becomes the net after every
                    // discount.
                    if (!malHizmetAl)
                        dr["MalHizmetTutari"] = dBaslangicTutari;
                }
                #endregion

                #region Toplamları hesapla
                // Each header sums its lines by comparing ErpFaturaId as strings. Each of the sums
                // below scans all detail rows again.
                foreach (DataRow dr in ftTable.AsEnumerable())
                {
                    var toplamIslIsk = fkTable.AsEnumerable().Where(c => c["ErpFaturaId"].ToString() == dr["ErpFaturaId"].ToString()).Sum(c => c.Field<Decimal>("IskontoTutari1") + c.Field<Decimal>("IskontoTutari2") + c.Field<Decimal>("IskontoTutari3") + c.Field<Decimal>("IskontoTutari4") + c.Field<Decimal>("IskontoTutari5") + c.Field<Decimal>("IskontoTutari6") + c.Field<Decimal>("FaturaAltiIskontoTutari1") + c.Field<Decimal>("FaturaAltiIskontoTutari2") + c.Field<Decimal>("FaturaAltiIskontoTutari3") + c.Field<Decimal>("FaturaAltiIskontoTutari4") + c.Field<Decimal>("FaturaAltiIskontoTutari5") + c.Field<Decimal>("FaturaAltiIskontoTutari6"));
                    var toplamMalHizmet = fkTable.AsEnumerable().Where(c => c["ErpFaturaId"].ToString() == dr["ErpFaturaId"].ToString()).Sum(c => c.Field<Decimal>("MalHizmetTutari"));
                    var toplamVergi = fkTable.AsEnumerable().Where(c => c["ErpFaturaId"].ToString() == dr["ErpFaturaId"].ToString()).Sum(c => c.Field<Decimal>("VergiTutari"));
                    var toplamTev = fkTable.AsEnumerable().Where(c => c["ErpFaturaId"].ToString() == dr["ErpFaturaId"].ToString()).Sum(c => c.Field<Decimal>("TevkifatTutari"));
                    var toplamOtv = fkTable.AsEnumerable().Where(c => c["ErpFaturaId"].ToString() == dr["ErpFaturaId"].ToString()).Sum(c => c.Field<Decimal>("OtvVergiTutari"));
                    // The stopaj total here is summed from StopajVergiTutari.
                    // It is subtracted in the payable amount below.
                    var toplamStopaj = fkTable.AsEnumerable().Where(c => c["ErpFaturaId"].ToString() == dr["ErpFaturaId"].ToString()).Sum(c => c.Field<Decimal>("StopajVergiTutari"));
                    var toplamOiv = fkTable.AsEnumerable().Where(c => c["ErpFaturaId"].ToString() == dr["ErpFaturaId"].ToString()).Sum(c => c.Field<Decimal>("OivTutari"));

                    // Adding the discounts back makes the goods/service total the gross amount
                    // before discounts. For example, lines netting 85.5 with 14.5 of discounts
                    // give 100. The formulas below subtract the discounts again to return to the
                    // net.
                    toplamMalHizmet += toplamIslIsk;
                    if (!toplamMalHizmetAl) dr["MalHizmetToplamTutari"] = toplamMalHizmet;
                    if (!toplamIskontoAl) dr["ToplamIskonto"] = toplamIslIsk;
                    dr["ToplamVergi"] = toplamVergi;
                    dr["ToplamTevkifat"] = toplamTev;
                    dr["ToplamOtv"] = toplamOtv;

                    // For an ordinary invoice, the payable amount is net + VAT − tevkifat − stopaj
                    // + ÖTV + ÖİV. For example, a net of 100 with VAT 20 and tevkifat 10 gives
                    // 110. For an IHRACKAYITLI invoice, VAT, stopaj and ÖİV are left out, so the
                    // same figures give 90.
                    if (!odenecekTutarAl)
                    {
                        if (dr["FaturaTipi"].ToString() == FaturaTipleri.IHRACKAYITLI.ToString())
                        {
                            dr["OdenecekTutar"] = toplamMalHizmet - toplamIslIsk - toplamTev + toplamOtv;
                        }
                        else
                        {
                            dr["OdenecekTutar"] = toplamMalHizmet - toplamIslIsk + toplamVergi - toplamTev - toplamStopaj + toplamOtv + toplamOiv;
                        }
                    }

                    // When there is any ÖTV, ÖİV or tevkifat, the tax-included total is net + VAT
                    // + ÖTV + ÖİV, without any deduction. Otherwise it is taken from
                    // OdenecekTutar, which may be the ERP value. IHRACKAYITLI invoices add the VAT
                    // back, so a net of 100 with VAT 20 gives a payable of 100 and a tax-included
                    // total of 120.
                    if (!vergiDahilToplamTutarAl)
                    {
                        if (toplamOtv > 0 || toplamOiv > 0 || toplamTev > 0)
                        {
                            dr["VergiDahilToplamTutar"] = toplamMalHizmet - toplamIslIsk + toplamVergi + toplamOtv + toplamOiv;
                        }
                        else
                        {
                            if (dr["FaturaTipi"].ToString() == FaturaTipleri.IHRACKAYITLI.ToString())
                            {
                                dr["VergiDahilToplamTutar"] = ((decimal)dr["OdenecekTutar"] + toplamVergi);
                            }
                            else
                            {
                                dr["VergiDahilToplamTutar"] = dr["OdenecekTutar"];
                            }
                        }
                    }

                }
                #endregion
            }

            // The detail Ids are numbered from 0 in the order the rows were added, invoice by
            // invoice, after all calculations are done.
            if (fkTable != null && fkTable.Rows.Count > 0)
            {
                int id = 0;
                foreach (var row in fkTable.AsEnumerable())
                {
                    row["Id"] = id;
                    id++;
                }
            }

            // Only eFatura runs the follow-up update, passing the headers, the helper and the
            // progress controls. eArsiv only reports completion on the message label, and eMM and
            // eSMM do nothing further.
            if (urunTipi == UrunTipleri.eFatura)
            {
                BirTaneEtiketiOlanlariGuncelle(ftTable, db, eFaturalarSorgudanMiFiltrelenecek, frmPleaseWait, pbBilgilendirme, lblBilgilendirme);
            }
            else if (urunTipi == UrunTipleri.eArsiv)
            {
                if (lblBilgilendirme != null)
                    lblBilgilendirme.Text = "Erp'den fatura alma işlemi tamamlandı.";
            }

            // The headers are the first item and the lines the second. They are linked by
            // ErpFaturaId.
            return new Tuple<DataTable, DataTable>(ftTable, fkTable);
        }

        /// <summary>
        /// A null input becomes an empty string. Every single quote is doubled so the value can sit
        /// inside a SQL string literal; for example O'NEIL becomes O''NEIL.
        /// </summary>
        private static string SqlMetniKacisla(string deger)
        {
            return (deger ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Callers pass only non-empty input. Each item is trimmed of whitespace and then of
        /// surrounding single quotes, empty items are dropped, and the rest are escaped and quoted.
        /// For example, " A1 ,'B2',," becomes 'A1','B2'.
        /// </summary>
        private static string FaturaNumaralariListesi(string faturaNumaralari)
        {
            return String.Join(",", faturaNumaralari.Split(',')
                .Select(x => x.Trim().Trim('\''))
                .Where(x => x.Length > 0)
                .Select(x => "'" + SqlMetniKacisla(x) + "'"));
        }
    }
}
