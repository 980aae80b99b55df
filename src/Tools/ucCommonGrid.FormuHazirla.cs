/*
 * Sets up the shared grid gvListe for whichever list BelgeListesiTipi selects. FormuHazirla builds
 * a new data context into lanraVoEnt and lets GridiDoldur fill the grid. It then adds one filter
 * entry per column to filtreListesi and locks every column. Next, a switch relabels, formats and
 * hides columns for the chosen list. Every list type except the two Mukellef lists and the three
 * ErpCariKart lists then gets a Secili checkbox column with a header select-all box,
 * EfaturaGelenListe and EirsaliyeGelenListe gain an image column, widths are fitted, and
 * GridKolonAyarlari receives the finished grid with the list type's name.
 */
using System.Data.SqlClient;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Xml.Serialization;
using selveLin.Classes;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds the whole grid state for one list type in a single pass. BelgeListesiTipi must
        /// hold the intended value before the call, because the switch, the checkbox setup and the
        /// image-column check all read it. The method returns nothing. Its results are the changed
        /// fields gvListe, filtreListesi, cbKolon and lanraVoEnt. Each step depends on the columns
        /// the earlier steps left behind, so the order of the blocks below matters.
        /// </summary>
        public void FormuHazirla()
        {
            // A new Entities instance is built on every call from the string
            // Ayarlar.EntityConnectionString() returns, and it replaces whatever lanraVoEnt
            // referenced before. It is assigned before GridiDoldur runs, so any use of lanraVoEnt
            // inside that call sees this new instance rather than an earlier one.
            lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());

            // GridiDoldur must leave gvListe with its columns in place. Both loops below and every
            // lookup by name in the switch work only on the columns that exist once it returns. A
            // column name a case expects but that is not there makes that lookup fail instead of
            // being skipped.
            GridiDoldur();
            // Appends one KolonAdiFiltre entry per column, with the column's Name and an empty
            // expression. With 20 columns from GridiDoldur the list grows by exactly 20. The image
            // column is inserted further down, after this loop, so ImageColumn gets no entry.
            // filtreListesi is not cleared here, so what it holds afterwards also depends on what
            // it held before the call.
            foreach (GridViewDataColumn item in gvListe.Columns)
            {
                // item.Name is read before any HeaderText is changed. The entry stores the
                // internal column name, which the switch below never alters, not the Turkish
                // caption a user will see.
                filtreListesi.Add(new KolonAdiFiltre
                {
                    FilterColumnName = item.Name,
                    ExpressionOfFilter = ""
                });
            }

            // Locks every column present at this point, so the grid opens as a read-only list. The
            // cases below then unlock only Secili. This loop has to run before the switch; run
            // after it, it would set the Secili column back to read-only.
            foreach (GridViewDataColumn item in gvListe.Columns)
            {
                item.ReadOnly = true;
            }
            // Each case captions, formats and hides columns for one list type, always addressing
            // columns by their Name. The switch has no default, so a ListeTipleri value not listed
            // here leaves every column read-only with whatever header GridiDoldur gave it. Several
            // groups of cases have identical bodies, noted at each case, so a change meant for a
            // whole group must be repeated in every member.
            switch (BelgeListesiTipi)
            {
                // EfaturaErpCariKartListe and EarsivErpCariKartListe share this body, which
                // captions seven columns including eFaturaMukellefiMi and FaturaProfili. No column
                // is hidden and Secili is not touched. These types are also excluded from the
                // checkbox setup after the switch, so all their columns stay read-only.
                case ListeTipleri.EfaturaErpCariKartListe:
                case ListeTipleri.EarsivErpCariKartListe:

                    // VknTckn keeps its internal name as its caption in the ErpCariKart and
                    // Mukellef lists, while the invoice and İrsaliye lists label the same column
                    // "Müşteri Vkn/Tckn".
                    gvListe.Columns["VknTckn"].HeaderText = "VknTckn";
                    gvListe.Columns["CariKod"].HeaderText = "Cari Kodu";
                    gvListe.Columns["Unvan"].HeaderText = "Ünvan";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["eFaturaMukellefiMi"].HeaderText = "eFatura Mükellefi Mi";
                    gvListe.Columns["KayitTarihi"].HeaderText = "Kayıt Tarihi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    break;

                // Differs from the shared case above in two ways: it captions eIrsaliyeMukellefiMi
                // instead of eFaturaMukellefiMi, and it sets no FaturaProfili caption. A
                // FaturaProfili column in this grid would therefore keep its default header. Like
                // that case, it hides nothing and leaves everything read-only.
                case ListeTipleri.EirsaliyeErpCariKartListe:

                    gvListe.Columns["VknTckn"].HeaderText = "VknTckn";
                    gvListe.Columns["CariKod"].HeaderText = "Cari Kodu";
                    gvListe.Columns["Unvan"].HeaderText = "Ünvan";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["eIrsaliyeMukellefiMi"].HeaderText = "eİrsaliye Mükellefi Mi";
                    gvListe.Columns["KayitTarihi"].HeaderText = "Kayıt Tarihi";
                    break;

                // Captions six columns, including KullaniciTipi and EtiketOlusturulmaTarihi, and
                // hides nothing. Secili is not mentioned, and this type is excluded after the
                // switch, so the list stays fully read-only and has no header checkbox.
                case ListeTipleri.EfaturaMukellefListe:

                    gvListe.Columns["VknTckn"].HeaderText = "VknTckn";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["Unvan"].HeaderText = "Ünvan";
                    gvListe.Columns["KullaniciTipi"].HeaderText = "Kullanıcı Tipi";
                    gvListe.Columns["EtiketOlusturulmaTarihi"].HeaderText = "Etiket Oluşturulma Tarihi";
                    gvListe.Columns["KayitTarihi"].HeaderText = "Kayıt Tarihi";
                    break;

                // Matches EfaturaMukellefListe except that KayitTarihi is not captioned. That
                // column, if the grid has it, shows its default header.
                case ListeTipleri.EirsaliyeMukellefListe:

                    gvListe.Columns["VknTckn"].HeaderText = "VknTckn";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["Unvan"].HeaderText = "Ünvan";
                    gvListe.Columns["KullaniciTipi"].HeaderText = "Kullanıcı Tipi";
                    gvListe.Columns["EtiketOlusturulmaTarihi"].HeaderText = "Etiket Oluşturulma Tarihi";
                    break;

                // First of three cases, with FaturaHataliListe and FaturaGonderilenListeArsiv,
                // whose bodies are identical line for line. It unlocks Secili, hides key and path
                // columns, and captions the remaining columns. It also formats five amount columns
                // with two decimals. This group alone captions FaturaTuru, so a change here has to
                // be copied to both siblings to keep the three lists alike.
                case ListeTipleri.FaturaGonderilenListe:

                    // Secili is unlocked through MasterTemplate.Columns after the loop above
                    // locked everything, making it the only editable column in this list. The
                    // checkbox setup after the switch also expects this column to exist and to be
                    // a GridViewCheckBoxColumn.
                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    // IsVisible = false only takes a column out of view. Id, XmlDosyaYolu and
                    // CevapKodu stay in the column collection and can still be looked up by name.
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;

                    // FaturaTuru is captioned only in this case and its two identical siblings.
                    // The e-Fatura, Earsiv, Emm, Esmm and İrsaliye cases never mention it.
                    gvListe.Columns["FaturaTuru"].HeaderText = "Fatura Türü";
                    // The caption "Tümünü Seç" matches the header checkbox this column gets after
                    // the switch. That checkbox sets or clears Secili in all rows at once.
                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    // "{0:F2}" formats argument 0 as fixed-point with exactly two decimals, no
                    // thousands separators, and the culture's decimal separator. For example,
                    // 1234.5 shows as 1234.50 and 7 as 7.00. Only the displayed text changes; the
                    // cell value keeps its full precision. The same format is repeated for each
                    // amount column below.
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    // CevapKoduAciklama gets the caption "Cevap Kodu", while the column actually
                    // named CevapKodu was hidden above. The visible "Cevap Kodu" header therefore
                    // belongs to CevapKoduAciklama.
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["GtbFiiliIhtacatTarihi"].HeaderText = "Gtb Fiili Ihtacat Tarihi";
                    gvListe.Columns["GtbGcbTescilNo"].HeaderText = "Gtb Gcb Tescil No";
                    gvListe.Columns["GtbRefNo"].HeaderText = "Gtb Ref No";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";
                    // FaturaYili and FaturaAyi are captioned only in this group, in
                    // EfaturaGonderilenListe and EfaturaHataliListe, and in EfaturaGelenListe. In
                    // the other cases these columns, if present, keep their default headers.
                    gvListe.Columns["FaturaYili"].HeaderText = "Fatura Yılı";
                    gvListe.Columns["FaturaAyi"].HeaderText = "Fatura Ayı";

                    // These four columns are hidden after the caption block rather than with the
                    // hidden columns at the top. The position makes no difference, because
                    // visibility and header text are independent properties of the column.
                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Body identical to FaturaGonderilenListe above, column for column and caption for
                // caption.
                case ListeTipleri.FaturaHataliListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;

                    gvListe.Columns["FaturaTuru"].HeaderText = "Fatura Türü";
                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["GtbFiiliIhtacatTarihi"].HeaderText = "Gtb Fiili Ihtacat Tarihi";
                    gvListe.Columns["GtbGcbTescilNo"].HeaderText = "Gtb Gcb Tescil No";
                    gvListe.Columns["GtbRefNo"].HeaderText = "Gtb Ref No";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";
                    gvListe.Columns["FaturaYili"].HeaderText = "Fatura Yılı";
                    gvListe.Columns["FaturaAyi"].HeaderText = "Fatura Ayı";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Also identical to FaturaGonderilenListe, including FaturaYili, FaturaAyi and the
                // GonderildiktenSonraErpdeSorguCalistiMi caption. The Arsiv cases of the e-Fatura,
                // Earsiv, Emm and Esmm groups leave out the last of these.
                case ListeTipleri.FaturaGonderilenListeArsiv:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;

                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;
                    gvListe.Columns["FaturaTuru"].HeaderText = "Fatura Türü";
                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["GtbFiiliIhtacatTarihi"].HeaderText = "Gtb Fiili Ihtacat Tarihi";
                    gvListe.Columns["GtbGcbTescilNo"].HeaderText = "Gtb Gcb Tescil No";
                    gvListe.Columns["GtbRefNo"].HeaderText = "Gtb Ref No";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";
                    gvListe.Columns["FaturaYili"].HeaderText = "Fatura Yılı";
                    gvListe.Columns["FaturaAyi"].HeaderText = "Fatura Ayı";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Shares its body with EfaturaHataliListe. Unlike the FaturaGonderilenListe group,
                // it leaves FaturaTuru alone and captions ten contact columns from CaddeSokak to
                // VergiDairesi. It also spells the GtbGcbTescilNo caption with "Gçb" and does not
                // hide IptalEdildiMi.
                case ListeTipleri.EfaturaGonderilenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;

                    // Secili is captioned here right after the hidden columns, since this group
                    // has no FaturaTuru caption to come first. The caption order has no effect on
                    // column order in the grid.
                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    // CaddeSokak shows as "Sokak", MahalleSemtIlce as "İlçe" and SehirAdi as "İl".
                    // This block of ten contact captions repeats unchanged in every case below
                    // that shows a customer address.
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["GtbFiiliIhtacatTarihi"].HeaderText = "Gtb Fiili Ihtacat Tarihi";
                    // This caption is "Gtb Gçb Tescil No", with "ç", while the
                    // FaturaGonderilenListe group writes "Gcb". The same column therefore carries
                    // slightly different header text depending on the list.
                    gvListe.Columns["GtbGcbTescilNo"].HeaderText = "Gtb Gçb Tescil No";
                    gvListe.Columns["GtbRefNo"].HeaderText = "Gtb Ref No";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";
                    gvListe.Columns["FaturaYili"].HeaderText = "Fatura Yılı";
                    gvListe.Columns["FaturaAyi"].HeaderText = "Fatura Ayı";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    // IptalEdildiMi is not hidden in this case. If the grid has that column, it
                    // stays visible under its default header.
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Same body as EfaturaGonderilenListe, including the visible IptalEdildiMi column
                // and the "Gçb" spelling.
                case ListeTipleri.EfaturaHataliListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["GtbFiiliIhtacatTarihi"].HeaderText = "Gtb Fiili Ihtacat Tarihi";
                    gvListe.Columns["GtbGcbTescilNo"].HeaderText = "Gtb Gçb Tescil No";
                    gvListe.Columns["GtbRefNo"].HeaderText = "Gtb Ref No";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";
                    gvListe.Columns["FaturaYili"].HeaderText = "Fatura Yılı";
                    gvListe.Columns["FaturaAyi"].HeaderText = "Fatura Ayı";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Compared with EfaturaGonderilenListe, this case captions no ZarfNumarasi or
                // ZarfEklenmeTarihi. It also sets no caption for
                // GonderildiktenSonraErpdeSorguCalistiMi, FaturaYili or FaturaAyi, so those
                // columns, if present, keep their default headers. The hidden columns match
                // EfaturaGonderilenListe.
                case ListeTipleri.EfaturaGonderilenListeArsiv:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["GtbFiiliIhtacatTarihi"].HeaderText = "Gtb Fiili Ihtacat Tarihi";
                    gvListe.Columns["GtbGcbTescilNo"].HeaderText = "Gtb Gçb Tescil No";
                    gvListe.Columns["GtbRefNo"].HeaderText = "Gtb Ref No";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Hides six columns up front, among them OkunduMu, GonderilmeDurumKodu and
                // ZarfEklenmeTarihi. It adds captions for IrsaliyeNumarasi, FaturaKalemSayisi and
                // EklenmeTarihi. It has no ErpFaturaNumarasi, BelgeDurumAciklamasi or Gtb
                // captions. After the switch this list also receives the inserted image column.
                case ListeTipleri.EfaturaGelenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["OkunduMu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    // ZarfEklenmeTarihi is hidden here, yet it still receives the caption "Zarf
                    // Tarihi" a few lines below. The caption is stored on the column and only
                    // appears if the column becomes visible.
                    gvListe.Columns["ZarfEklenmeTarihi"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    // IrsaliyeNumarasi is one of the columns this case expects by name. Together
                    // with FaturaKalemSayisi, it does not appear in the EfaturaGonderilenListe
                    // group, so those grids need not have it.
                    gvListe.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    // FaturaKalemSayisi gets a caption but no format string. In this case only the
                    // five amount columns get "{0:F2}".
                    gvListe.Columns["FaturaKalemSayisi"].HeaderText = "Kalem Sayısı";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    // EklenmeTarihi is captioned "Kayıt Tarihi", the same caption the ErpCariKart
                    // and Mukellef lists give KayitTarihi. Two differently named fields thus
                    // appear under one label across lists.
                    gvListe.Columns["EklenmeTarihi"].HeaderText = "Kayıt Tarihi";
                    gvListe.Columns["FaturaYili"].HeaderText = "Fatura Yılı";
                    gvListe.Columns["FaturaAyi"].HeaderText = "Fatura Ayı";

                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Captions eleven columns and hides five, including EttnNumarasi, which
                // EfaturaGonderilenListe captions and shows, and CevapXmlDosyaYolu. Hiding and
                // captioning are interleaved here; their order does not matter because each line
                // touches a different property or column. CevapSonucAciklamasi is captioned "Cevap
                // Durumu", the caption other cases give CevapDurumAciklamasi.
                case ListeTipleri.EfaturaUygulamaYanitlariGidenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["EttnNumarasi"].IsVisible = false;
                    // CevapEttnNumarasi is shown here with a caption, whereas
                    // EirsaliyeUygulamaYanitlariGidenListe hides its CevapEttnNumarasi.
                    gvListe.Columns["CevapEttnNumarasi"].HeaderText = "Cevap Ettn Numarası";
                    gvListe.Columns["CevapSonucAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Compared with EfaturaGelenListe, this case leaves GonderilmeDurumKodu and
                // ZarfEklenmeTarihi visible and shows ZarfEklenmeTarihi as "Zarf Tarihi". It sets
                // no FaturaYili or FaturaAyi captions. It gets no image column after the switch,
                // because that check names only EfaturaGelenListe and EirsaliyeGelenListe.
                case ListeTipleri.EfaturaGelenListeArsiv:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["OkunduMu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaKalemSayisi"].HeaderText = "Kalem Sayısı";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["CevapKoduAciklama"].HeaderText = "Cevap Kodu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["EklenmeTarihi"].HeaderText = "Kayıt Tarihi";

                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Five more cases share this exact body: EarsivHataliListe, EmmGonderilenListe,
                // EmmHataliListe, EsmmGonderilenListe and EsmmHataliListe. Unlike the e-Fatura
                // cases, it hides only Id and XmlDosyaYolu at the top and leaves CevapKodu
                // untouched. It sets no Zarf, Etiket or Cevap captions, but does caption the ten
                // contact columns.
                case ListeTipleri.EarsivGonderilenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    // YazdirilmaSayisi and GonderildiktenSonraErpdeSorguCalistiMi are the last two
                    // captions in this body. The Arsiv variants of this pattern stop before the
                    // second one.
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Same body as EarsivGonderilenListe.
                case ListeTipleri.EarsivHataliListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Compared with EarsivGonderilenListe, this case sets no caption for
                // GonderildiktenSonraErpdeSorguCalistiMi and does not hide IptalEdildiMi.
                // Otherwise it matches, including the BelgeDurumAciklamasi caption.
                case ListeTipleri.EarsivGonderilenListeArsiv:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Same body as EarsivGonderilenListe.
                case ListeTipleri.EmmGonderilenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Same body as EarsivGonderilenListe.
                case ListeTipleri.EmmHataliListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Compared with EmmGonderilenListe, the captions stop at YazdirilmaSayisi, so
                // BelgeDurumAciklamasi and GonderildiktenSonraErpdeSorguCalistiMi get none.
                // IptalEdildiMi is not hidden. EsmmGonderilenListeArsiv below repeats this body
                // exactly.
                case ListeTipleri.EmmGonderilenListeArsiv:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Same body as EarsivGonderilenListe and EmmGonderilenListe.
                case ListeTipleri.EsmmGonderilenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Same body as EarsivGonderilenListe and EmmGonderilenListe.
                case ListeTipleri.EsmmHataliListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "Fatura Durumu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";
                    gvListe.Columns["GonderildiktenSonraErpdeSorguCalistiMi"].HeaderText = "Erp İşaretlendi Mi";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["IptalEdildiMi"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Same body as EmmGonderilenListeArsiv, with no BelgeDurumAciklamasi caption and
                // IptalEdildiMi left visible.
                case ListeTipleri.EsmmGonderilenListeArsiv:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
                    gvListe.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
                    gvListe.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
                    gvListe.Columns["ErpFaturaNumarasi"].HeaderText = "Erp Fatura Numarası";
                    gvListe.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["IskontoTutari"].HeaderText = "Toplam İskonto";
                    gvListe.Columns["IskontoTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiTutari"].HeaderText = "Hesaplanan KDV Tutar";
                    gvListe.Columns["VergiTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["VergiDahilTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
                    gvListe.Columns["VergiDahilTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
                    gvListe.Columns["OdenecekTutar"].FormatString = "{0:F2}";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";

                    gvListe.Columns["ErpFaturaId"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    break;

                // Shares its body with EirsaliyeHataliListe. Along with the usual key columns,
                // these cases hide CevapXmlDosyaYolu, CevapEttnNumarasi and CevapXmlDosyaId. They
                // hide ErpIrsaliyeId where the invoice cases hide ErpFaturaId. Irsaliye columns
                // stand in for the Fatura ones, and only one amount column is formatted.
                case ListeTipleri.EirsaliyeGonderilenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapEttnNumarasi"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["IrsaliyeProfili"].HeaderText = "İrsaliye Profili";
                    gvListe.Columns["IrsaliyeTipi"].HeaderText = "İrsaliye Tipi";
                    gvListe.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
                    gvListe.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
                    // MalHizmetToplamTutari is captioned "Toplam Tutar" here, but "Mal Hizmet
                    // Toplam Tutarı" in EirsaliyeGonderilenListeArsiv and in the invoice cases. It
                    // is the only column given "{0:F2}" in this case.
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Toplam Tutar";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    // BelgeDurumAciklamasi is captioned "İrsaliye Durumu". In
                    // EirsaliyeGonderilenListeArsiv and the two EirsaliyeGelen cases, the same
                    // caption goes to CevapNotu instead.
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "İrsaliye Durumu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";

                    // ErpIrsaliyeId is hidden in this case and in EirsaliyeHataliListe. The
                    // İrsaliye Arsiv and Gelen cases do not mention it.
                    gvListe.Columns["ErpIrsaliyeId"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaId"].IsVisible = false;
                    break;

                // Same body as EirsaliyeGonderilenListe.
                case ListeTipleri.EirsaliyeHataliListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapEttnNumarasi"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["Etiket"].HeaderText = "Etiket";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["IrsaliyeProfili"].HeaderText = "İrsaliye Profili";
                    gvListe.Columns["IrsaliyeTipi"].HeaderText = "İrsaliye Tipi";
                    gvListe.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
                    gvListe.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Toplam Tutar";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["BelgeDurumAciklamasi"].HeaderText = "İrsaliye Durumu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["YazdirilmaSayisi"].HeaderText = "Yazdırıldı";

                    gvListe.Columns["ErpIrsaliyeId"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaId"].IsVisible = false;
                    break;

                // Compared with EirsaliyeGonderilenListe, this case also hides CevapKodu and drops
                // the Zarf and Etiket captions. It adds IrsaliyeKalemSayisi and EklenmeTarihi and
                // sets no YazdirilmaSayisi caption. It does not hide ErpIrsaliyeId or
                // GonderilmeDurumKodu. EirsaliyeGelenListeArsiv repeats this body and also hides
                // OkunduMu.
                case ListeTipleri.EirsaliyeGonderilenListeArsiv:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapEttnNumarasi"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
                    gvListe.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["IrsaliyeProfili"].HeaderText = "İrsaliye Profili";
                    gvListe.Columns["IrsaliyeTipi"].HeaderText = "İrsaliye Tipi";
                    // IrsaliyeKalemSayisi is captioned "Kalem Sayısı", the same caption
                    // FaturaKalemSayisi gets in the EfaturaGelen cases.
                    gvListe.Columns["IrsaliyeKalemSayisi"].HeaderText = "Kalem Sayısı";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    // CevapNotu carries the caption "İrsaliye Durumu" here. In the invoice cases
                    // and in EirsaliyeUygulamaYanitlariGidenListe it is "Cevap Notu".
                    gvListe.Columns["CevapNotu"].HeaderText = "İrsaliye Durumu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["EklenmeTarihi"].HeaderText = "Kayıt Tarihi";

                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaId"].IsVisible = false;
                    break;

                // Hides more columns than any other case: eight before the captions and two after,
                // including OkunduMu, GonderilmeDurumKodu and ZarfEklenmeTarihi. Its captions
                // match EirsaliyeGonderilenListeArsiv plus ZarfNumarasi and ZarfEklenmeTarihi.
                // After the switch it is one of the two lists that receive the image column.
                case ListeTipleri.EirsaliyeGelenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["OkunduMu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapEttnNumarasi"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;
                    gvListe.Columns["GonderilmeDurumKodu"].IsVisible = false;
                    gvListe.Columns["ZarfEklenmeTarihi"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["ZarfNumarasi"].HeaderText = "Zarf Numarası";
                    // ZarfEklenmeTarihi was hidden above, so this caption only shows if the column
                    // is made visible again, as in EfaturaGelenListe.
                    gvListe.Columns["ZarfEklenmeTarihi"].HeaderText = "Zarf Tarihi";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
                    gvListe.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["IrsaliyeProfili"].HeaderText = "İrsaliye Profili";
                    gvListe.Columns["IrsaliyeTipi"].HeaderText = "İrsaliye Tipi";
                    gvListe.Columns["IrsaliyeKalemSayisi"].HeaderText = "Kalem Sayısı";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["CevapNotu"].HeaderText = "İrsaliye Durumu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["EklenmeTarihi"].HeaderText = "Kayıt Tarihi";

                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaId"].IsVisible = false;
                    break;

                // Follows EfaturaUygulamaYanitlariGidenListe with Irsaliye columns. It hides
                // EttnNumarasi and also CevapEttnNumarasi, which that case shows, plus
                // CevapXmlDosyaId. It sets no caption for CevapKoduAciklama or for any
                // response-status column.
                case ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
                    gvListe.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
                    gvListe.Columns["IrsaliyeTipi"].HeaderText = "İrsaliye Tipi";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["EttnNumarasi"].IsVisible = false;
                    gvListe.Columns["CevapEttnNumarasi"].IsVisible = false;
                    gvListe.Columns["IrsaliyeProfili"].HeaderText = "İrsaliye Profili";
                    gvListe.Columns["CevapNotu"].HeaderText = "Cevap Notu";
                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaId"].IsVisible = false;
                    break;

                // Same captions and hidden columns as EirsaliyeGonderilenListeArsiv, with OkunduMu
                // hidden as well. It gets no image column after the switch.
                case ListeTipleri.EirsaliyeGelenListeArsiv:

                    gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
                    gvListe.Columns["Id"].IsVisible = false;
                    gvListe.Columns["OkunduMu"].IsVisible = false;
                    gvListe.Columns["XmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaYolu"].IsVisible = false;
                    gvListe.Columns["CevapEttnNumarasi"].IsVisible = false;
                    gvListe.Columns["CevapKodu"].IsVisible = false;

                    gvListe.Columns["Secili"].HeaderText = "Tümünü Seç";
                    gvListe.Columns["EttnNumarasi"].HeaderText = "Ettn Numarası";
                    gvListe.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
                    gvListe.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
                    gvListe.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
                    gvListe.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
                    gvListe.Columns["CaddeSokak"].HeaderText = "Sokak";
                    gvListe.Columns["BinaAdi"].HeaderText = "Bina Adı";
                    gvListe.Columns["BinaNumarasi"].HeaderText = "Bina No";
                    gvListe.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
                    gvListe.Columns["SehirAdi"].HeaderText = "İl";
                    gvListe.Columns["PostaKodu"].HeaderText = "Posta Kodu";
                    gvListe.Columns["TelefonNumarasi"].HeaderText = "Telefon";
                    gvListe.Columns["FaksNumarasi"].HeaderText = "Faks";
                    gvListe.Columns["EPosta"].HeaderText = "Eposta";
                    gvListe.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
                    gvListe.Columns["IrsaliyeProfili"].HeaderText = "İrsaliye Profili";
                    gvListe.Columns["IrsaliyeTipi"].HeaderText = "İrsaliye Tipi";
                    gvListe.Columns["IrsaliyeKalemSayisi"].HeaderText = "Kalem Sayısı";
                    gvListe.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
                    gvListe.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
                    gvListe.Columns["CevapNotu"].HeaderText = "İrsaliye Durumu";
                    gvListe.Columns["CevapDurumAciklamasi"].HeaderText = "Cevap Durumu";
                    gvListe.Columns["EklenmeTarihi"].HeaderText = "Kayıt Tarihi";

                    gvListe.Columns["XmlDosyaId"].IsVisible = false;
                    gvListe.Columns["CevapXmlDosyaId"].IsVisible = false;

                    break;

            }

            // Five list types are excluded: EfaturaMukellefListe, EirsaliyeMukellefListe and the
            // three ErpCariKart lists, none of whose cases touch Secili. Every other value takes
            // this branch, including any value the switch does not handle. Those list types
            // therefore need a Secili column of checkbox type.
            if (BelgeListesiTipi != ListeTipleri.EfaturaMukellefListe && BelgeListesiTipi != ListeTipleri.EirsaliyeMukellefListe
                && BelgeListesiTipi != ListeTipleri.EfaturaErpCariKartListe && BelgeListesiTipi != ListeTipleri.EarsivErpCariKartListe
                && BelgeListesiTipi != ListeTipleri.EirsaliyeErpCariKartListe)
            {
                // The as cast yields null when Secili is not a GridViewCheckBoxColumn, and the
                // next line would then fail on it. cbKolon is a field, so the column stays
                // reachable from the control's other members. For the five excluded list types it
                // is not reassigned here and keeps its earlier value.
                cbKolon = gvListe.Columns["Secili"] as GridViewCheckBoxColumn;
                // EnableHeaderCheckBox puts a checkbox in the Secili header that checks or clears
                // the column in all rows. This is what the "Tümünü Seç" caption set in the switch
                // refers to.
                cbKolon.EnableHeaderCheckBox = true;
                // Filtering and sorting are turned off for Secili only. Other columns keep
                // whatever GridiDoldur or the grid's defaults set for them.
                cbKolon.AllowFiltering = false;
                cbKolon.AllowSort = false;
            }

            // Only EfaturaGelenListe and EirsaliyeGelenListe get the image column. Their Arsiv
            // counterparts, which also hide OkunduMu, do not.
            if (BelgeListesiTipi == ListeTipleri.EfaturaGelenListe || BelgeListesiTipi == ListeTipleri.EirsaliyeGelenListe)
            {
                // The column is created after the read-only loop and after filtreListesi was
                // built. It is therefore neither locked by that loop nor given a filter entry, and
                // its ReadOnly stays at the GridViewImageColumn default.
                GridViewImageColumn imageCellElementKolonu = new GridViewImageColumn();
                // "ImageColumn" is the name under which this column can later be found in
                // gvListe.Columns. No case in the switch uses it, because it does not exist yet
                // when the switch runs.
                imageCellElementKolonu.Name = "ImageColumn";
                // FieldName binds the column to the data field named Photo, so its cells take
                // their values from that field of each row.
                imageCellElementKolonu.FieldName = "Photo";
                imageCellElementKolonu.HeaderText = "Okunma Durumu";
                // Zoom scales each image to fit the cell while keeping its aspect ratio. A picture
                // larger than the cell is shrunk rather than cropped.
                imageCellElementKolonu.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                // Insert(3) puts the column at index 3, the fourth position, and shifts the former
                // fourth column and every later one right by one. The index counts hidden columns
                // such as Id and OkunduMu, so among visible columns it can appear earlier. The
                // collection must already hold at least three columns for index 3 to be valid.
                gvListe.MasterTemplate.Columns.Insert(3, imageCellElementKolonu);
            }
            // BestFitColumns runs after all captions, formats and the inserted image column are
            // set, so the fitting sees the grid as it will be shown. Moved earlier, it would size
            // columns before those changes were made.
            gvListe.MasterTemplate.BestFitColumns();
            // colskirilmissayisi only receives the out value of the call below. Nothing in this
            // method reads it afterward.
            int colskirilmissayisi;

            // Runs last so it works on the fully prepared grid. BelgeListesiTipi.ToString() gives
            // the enum member's name, for example "EfaturaGelenListe", so each list type passes
            // its own string along with the fixed "OpenDocument". gvListe is passed by ref, so the
            // called method may assign a different grid to the field.
            GridKolonAyarlari.SaveAndGetColumnArrangementXmlFile("OpenDocument", out colskirilmissayisi, ref gvListe, BelgeListesiTipi.ToString());
        }
    }
}
