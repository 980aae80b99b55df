/*
 * Sends the e-invoices read from the ERP and builds the document lists for the XML-folder and
 * web-service send paths. For listing, ErpdenFaturalariAlXml or WebservicedenEfaturalariAlXml
 * turns each XML into a row with XmlFaturaSatiriOlustur. That row keeps only documents dated
 * within baslangicZamani..bitisZamani whose ETTN is not yet stored as sent.
 * BirTaneEtiketiOlanlariGuncelle then fills missing receiver labels. For sending,
 * eFaturalariGonder walks the shared belgeler and belgeDetaylari tables, picks a design per row
 * (UrunDizayniGetir for series rules) and builds the UBL. It saves the zipped XML with a sent
 * record through lanraVoEnt before handing it to the connector. The methods share the lanraVoEnt
 * context, which is replaced after a failed row, and the preview outputs xmlIcerik and exception.
 */
using selveLin.Forms;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// The older name of lanraVoEnt, still used by the e-Fatura and e-Irsaliye parts.
        /// </summary>
        public Entities eFinansEnt
        {
            // Both property names read and write the same field, so assigning either one changes
            // the context used by every method here.
            get { return lanraVoEnt; }
            set { lanraVoEnt = value; }
        }

        #region Dizayn kuralları
        /// <summary>
        /// The design rule of a series when several designs are in use: the company's active
        /// design of the product whose name begins with the series prefix (the first three
        /// characters of the document number). No rule for the prefix is an error.
        /// </summary>
        eF_Urun_Dizaynlari UrunDizayniGetir(int urunId, string onEk, string belgeAdi)
        {
            // A session user with no company id searches with 0.
            int firmaId = Ayarlar.SessionUser.Firma_Id ?? 0;
            // Company, product and active state are filtered in the database. ToList then brings
            // the rows into memory for the prefix test. For example, prefix "ABC" matches
            // "abc_tasarim.xslt" because case is ignored. When several designs match, the first
            // one in list order wins. An empty prefix never matches, so it ends in the exception
            // below.
            eF_Urun_Dizaynlari dizayn = lanraVoEnt.eF_Urun_Dizaynlari
                .Where(x => x.Firma_Id == firmaId && x.Urun_Id == urunId && x.Durum_Kodu == (int)DurumKodu.Aktif)
                .ToList()
                .FirstOrDefault(x => !string.IsNullOrEmpty(x.Xslt_Dosya_Adi) && !string.IsNullOrEmpty(onEk) && x.Xslt_Dosya_Adi.StartsWith(onEk, StringComparison.OrdinalIgnoreCase));
            if (dizayn == null)
                throw new Exception(belgeAdi + " dizayn kuralı bulunamadı! Seri : " + onEk + "<br/><br/>Ürün dizayn listesinden dizayn tanımlayınız");
            return dizayn;
        }

        /// <summary>
        /// The row and date parameters are not read. These three helpers differ only in the product
        /// type and in the document name used in the error text.
        /// </summary>
        eF_Urun_Dizaynlari eFaturaDizaynDosyasiGetir(DataRow belge, DateTime faturaTarihi, string onEk)
        {
            return UrunDizayniGetir((int)UrunTipleri.eFatura, onEk, "e-Fatura");
        }

        eF_Urun_Dizaynlari eArsivFaturaDizaynDosyasiGetir(DataRow belge, DateTime faturaTarihi, string onEk)
        {
            return UrunDizayniGetir((int)UrunTipleri.eArsiv, onEk, "e-Arşiv fatura");
        }

        eF_Urun_Dizaynlari eMMFaturaDizaynDosyasiGetir(DataRow belge, DateTime faturaTarihi, string onEk)
        {
            return UrunDizayniGetir((int)UrunTipleri.eMM, onEk, "e-MM fatura");
        }
        #endregion

        /// <summary>
        /// Fills the receiver label of the listed e-invoices whose tax number has exactly one
        /// label in the registered user list (and its creation date); rows with a label, or with
        /// none or several labels, are left as they are.
        /// </summary>
        void BirTaneEtiketiOlanlariGuncelle(DataTable ftTable, DBHelper db, bool eFaturalarSorgudanMiFiltrelenecek, LutfenBekleyiniz frmPleaseWait, ProgressBar pbBilgilendirme, RadLabel lblBilgilendirme)
        {
            // A null or empty table returns before any status text is changed.
            if (ftTable == null || ftTable.Rows.Count == 0)
                return;
            if (frmPleaseWait != null)
                frmPleaseWait.SetValues("Alıcı etiketleri güncelleniyor...");
            if (lblBilgilendirme != null)
                lblBilgilendirme.Text = "Alıcı etiketleri güncelleniyor...";

            // Only tax numbers of rows without a label are collected, each once. When every row
            // already has a label, the database is not queried.
            List<string> vknler = ftTable.AsEnumerable().Where(x => string.IsNullOrEmpty(x["Etiket"].ToString())).Select(x => x["VknTckn"].ToString()).Distinct().ToList();
            if (vknler.Count > 0)
            {
                // A separate context, disposed when the block ends. lanraVoEnt is left untouched.
                using (Entities ent = new Entities(Ayarlar.EntityConnectionString()))
                {
                    // Grouping by tax number keeps only numbers with exactly one registered
                    // record. This guarantees unique dictionary keys. Example: a number with two
                    // label records is dropped, and its rows stay empty.
                    var etiketler = ent.eF_eFatura_Kayitli_Kullanicilar.Where(x => vknler.Contains(x.Vkn_Tckn)).ToList()
                        .GroupBy(x => x.Vkn_Tckn).Where(x => x.Count() == 1).ToDictionary(x => x.Key, x => x.First());
                    int sayac = 0;
                    foreach (DataRow dr in ftTable.Rows)
                    {
                        sayac++;
                        eF_eFatura_Kayitli_Kullanicilar kayit;
                        // The empty-label test is repeated for each row because labelled rows
                        // share the table with the ones to fill.
                        if (string.IsNullOrEmpty(dr["Etiket"].ToString()) && etiketler.TryGetValue(dr["VknTckn"].ToString(), out kayit))
                        {
                            dr["Etiket"] = kayit.Etiket;
                            // A missing creation date is written as DBNull.Value, because a
                            // DataRow column takes DBNull for no value.
                            dr["EtiketOlusturulmaTarihi"] = kayit.Etiket_Olusturulma_Tarihi.HasValue ? kayit.Etiket_Olusturulma_Tarihi.Value : DBNull.Value;
                        }
                        // Every row advances the bar, filled or not. Integer division means 3 rows
                        // of 8 show 37.
                        if (pbBilgilendirme != null)
                            pbBilgilendirme.Value = sayac * 100 / ftTable.Rows.Count;
                    }
                }
            }
            if (lblBilgilendirme != null)
                lblBilgilendirme.Text = "Erp'den fatura alma işlemi tamamlandı.";
        }

        /// <summary>
        /// Sends the e-invoices read from the ERP (belgeler, with their lines in belgeDetaylari):
        /// builds each UBL with the connection's design (or the series' design rule), stores it
        /// as sent and hands it to the connector. Returns the ids of the rows sent; a failed row
        /// gets its error in BelgeDurumAciklamasi. In preview mode the first XML is left in
        /// xmlIcerik and null is returned.
        /// </summary>
        public List<int> eFaturalariGonder(eF_Erp_Baglantilari aktifBaglanti)
        {
            // Preview outputs are cleared first, so a caller never sees the XML or error of an
            // earlier call.
            xmlIcerik = string.Empty;
            exception = null;
            // The connection string is kept so the catch block can open a fresh context after a
            // failed row.
            string connectionString = Ayarlar.EntityConnectionString();
            int i = 0;
            List<int> ids = new List<int>();
            ProgressBar progressBar = null;
            RadLabel lblBilgilendirme = null;
            if (frmMessage != null)
            {
                // The label and bar are found by name anywhere in the message form's control tree.
                lblBilgilendirme = frmMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                progressBar = frmMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                lblBilgilendirme.Text = "";
                progressBar.Value = 0;
            }

            // The connection's design is loaded once. Each row starts from it and may replace it
            // with its own file or a series rule.
            string aktifXslt = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, aktifBaglanti.Xslt_Dosya_Id.Value);

            foreach (DataRow item in belgeler)
            {
                string xsltIcerigi = aktifXslt;
                i++;
                eF_Urun_Serileri faturaSeri = null;
                eF_Gonderilen_Faturalar pasifFatura = null, fatura = null;
                try
                {
                    // A row's lines are those whose ErpFaturaId text equals the row's.
                    List<DataRow> kalemler = belgeDetaylari.AsEnumerable().Where(x => x["ErpFaturaId"].ToString() == item["ErpFaturaId"].ToString()).ToList();

                    // Stays null when the check below is skipped.
                    eFaturaKullaniciTipleri? kullaniciTipi = null;
                    // As on the XML path: checked on the live system, except for export and
                    // passenger invoices and while automatic sending is on and allowed.
                    if (Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem && item["FaturaProfili"].ToString() != eFaturaSenaryolari.IHRACAT.ToString() && item["FaturaProfili"].ToString() != eFaturaSenaryolari.YOLCUBERABERFATURA.ToString()
                        && !(Ayarlar.eFaturalariOtomatikGondermeAktifMi && Ayarlar.eFaturalariOtomatikGonderebilirMi))
                    {
                        if (string.IsNullOrEmpty(item["Etiket"].ToString()))
                            throw new Exception($"{item["FaturaNumarasi"]} nolu faturanın alıcı etiketi boş olamaz (PK)!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");
                        // The answer is split on '|'. An empty first part means the buyer is not a
                        // registered e-invoice user. A second part of "Özel" or "Kamu" sets the
                        // user type, and any other text leaves it null.
                        string[] pk = GenelMethodlar.eFaturaMukellefEtiketleriKullaniciTipi(item["VknTckn"].ToString()).Split('|');
                        if (string.IsNullOrEmpty(pk[0]))
                            throw new Exception("Cari, e-fatura mükellefi değildir!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");
                        if (pk[1] == "Özel")
                            kullaniciTipi = eFaturaKullaniciTipleri.Ozel;
                        else if (pk[1] == "Kamu")
                            kullaniciTipi = eFaturaKullaniciTipleri.Kamu;
                    }

                    // Example: the first of 3 rows shows "%33 faturalar gönderiliyor 1/3".
                    if (progressBar != null)
                    {
                        lblBilgilendirme.Text = "%" + i * 100 / belgeler.Count + " faturalar gönderiliyor " + i + "/" + belgeler.Count();
                        progressBar.Value = i * 100 / belgeler.Count;
                    }
                    DateTime faturaTarihi = (DateTime)item["FaturaTarihi"];
                    // Only when the connector assigns invoice numbers is a series, or an earlier
                    // passive invoice, looked up. Otherwise both stay null.
                    if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin)
                    {
                        var seriveyaPasif = GenelMethodlar.eFaturaSeriVeyaPasifFaturaGetir(lanraVoEnt, item, faturaTarihi);
                        faturaSeri = seriveyaPasif.Item1;
                        pasifFatura = seriveyaPasif.Item2;
                    }

                    // Design precedence: the row's own XSLT file path first, then the series
                    // design rule when multiple designs are on, else the connection's design.
                    string dosyaYolu = item["XsltDizaynDosyaYolu"].ToString();
                    if (string.IsNullOrEmpty(dosyaYolu))
                    {
                        if (Ayarlar.EfaturaCokluDizaynKullanimiAktifMi)
                        {
                            // The series prefix comes from the passive invoice's number, else the
                            // series' On_Ek, else the ERP number. Example: "ABC2024000000123"
                            // gives "ABC". Any number shorter than three characters throws and
                            // fails the row.
                            string onEk = pasifFatura != null ? pasifFatura.Fatura_Numarasi.Substring(0, 3) : (faturaSeri != null ? faturaSeri.On_Ek : item["FaturaNumarasi"].ToString().Substring(0, 3));
                            var urunDizayn = eFaturaDizaynDosyasiGetir(item, faturaTarihi, onEk);
                            if (urunDizayn.eF_Dosyalar == null)
                                throw new Exception("e-Fatura dizayn kuralı bulundu fakat dizayn dosyası tanımlı değil!<br/><br/>Ürün dizayn listesinden dizayn tanımlayınız");
                            xsltIcerigi = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, urunDizayn.Xslt_Dosya_Id.Value);
                        }
                    }
                    else
                    {
                        // The whole file is read. A missing or unreadable path throws into the
                        // row's catch, so only that row fails.
                        using (StreamReader sr = new StreamReader(dosyaYolu))
                            xsltIcerigi = sr.ReadToEnd();
                    }

                    // Each comma-separated name in the setting is a row column. Its placeholder
                    // "#Barcode_name#" in the design is replaced by a barcode of that column's
                    // value. A name that is not a column throws and fails the row.
                    if (Ayarlar.EfaturaBarkodlanacakBilgiler.Length > 0)
                    {
                        foreach (var bilgiAdi in Ayarlar.EfaturaBarkodlanacakBilgiler.Split(','))
                            xsltIcerigi = xsltIcerigi.Replace("#Barcode_" + bilgiAdi + "#", GenelMethodlar.BarkodOlustur(item[bilgiAdi].ToString()));
                    }

                    // The design text is Base64-encoded before it is passed to the UBL builder.
                    string xslt = GenelMethodlar.Base64OlarakKodla(xsltIcerigi);
                    // The customer is cleared before each build, so the sent record takes only
                    // what this row's build leaves in musteri.
                    musteri = null;
                    Invoice model = new Invoice();
                    string xml;
                    if (eFaturaXmlOlustur(model, item, kalemler, xslt, faturaSeri, out xml, pasifFatura, "", kullaniciTipi))
                    {
                        // Preview stops at the first XML built. Nothing is stored or sent.
                        if (belgeyiGoster)
                        {
                            xmlIcerik = xml;
                            return null;
                        }
                        fatura = new eF_Gonderilen_Faturalar();
                        fatura.Urun_Id = (int)UrunTipleri.eFatura;
                        fatura.Firma_Id = firma.Id;
                        fatura.Eklenme_Tarihi = DateTime.Now;
                        fatura.eF_Firma_Musterileri = musteri;
                        fatura.Durum_Kodu = (int)DurumKodu.Aktif;
                        fatura.Para_Birimi = GenelMethodlar.SubString(model.DocumentCurrencyCode.Name, 10);
                        fatura.Fatura_Numarasi = GenelMethodlar.SubString(model.ID, 100);
                        // Despatch references with an id are joined with commas. With no
                        // references the field is empty text.
                        fatura.Irsaliye_Numarasi = model.DespatchDocumentReferences != null ? string.Join(",", model.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList()) : "";
                        fatura.Erp_Fatura_Numarasi = item["FaturaNumarasi"] as string;
                        fatura.Erp_Fatura_Numarasi_Index = item["FaturaNumarasi"] as string;
                        fatura.Gonderilme_Sayisi = 0;
                        fatura.Fatura_Profili = GenelMethodlar.SubString(model.ProfileID, 20);
                        fatura.Fatura_Tipi = GenelMethodlar.SubString(model.InvoiceTypeCode, 20);
                        fatura.Odenecek_Tutar = model.LegalMonetaryTotal.PayableAmount.Value;
                        // Only the first tax total is stored as the tax amount.
                        fatura.Vergi_Tutari = model.TaxTotals[0].TaxAmount.Value;
                        if (model.LegalMonetaryTotal.TaxExclusiveAmount != null)
                            fatura.Vergi_Haric_Tutar = model.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                        if (model.LegalMonetaryTotal.TaxInclusiveAmount != null)
                            fatura.Vergi_Dahil_Tutar = model.LegalMonetaryTotal.TaxInclusiveAmount.Value;
                        // A missing discount is stored as 0. The tax-excluded and tax-inclusive
                        // amounts above are simply left unset when missing.
                        fatura.Iskonto_Tutari = model.LegalMonetaryTotal.AllowanceTotalAmount != null ? model.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                        fatura.Ettn_Numarasi = GenelMethodlar.SubString(model.UUID.ToString(), 100);
                        fatura.Kaynak = (int)Kaynak.Efe;
                        fatura.Fatura_Tarihi = Convert.ToDateTime(model.IssueDate);
                        // Year and month are taken from the UBL issue date, not from the ERP row's
                        // date.
                        fatura.Fatura_Yili = fatura.Fatura_Tarihi.Year;
                        fatura.Fatura_Ayi = fatura.Fatura_Tarihi.Month;
                        fatura.Cevap_Kodu = 0;
                        fatura.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                        // The record is saved as sent and waiting for its status query before the
                        // connector is called. If the call fails, the catch block marks it failed.
                        fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                        fatura.Onaylanma_Tarihi = DateTime.Now;
                        List<string> erpIdleri = kalemler.Select(x => x["ErpFaturaId"].ToString()).Distinct().ToList();
                        fatura.Erp_Fatura_Id = erpIdleri.Count > 1 ? string.Join(",", erpIdleri) : item["ErpFaturaId"].ToString();
                        fatura.Ortam_Tipi = (int)Ayarlar.OrtamTipi;

                        // The same UTF-8 bytes go into the stored zip and to the connector.
                        byte[] veri = Encoding.UTF8.GetBytes(xml);
                        eF_Dosyalar dosya = new eF_Dosyalar();
                        // The zip entry is named after the ETTN, for example "<ettn>.xml".
                        dosya.Dosya = GenelMethodlar.XmlDosyasiniZiple(fatura.Ettn_Numarasi + ".xml", veri);
                        dosya.Uzanti = ".zip";
                        dosya.Guncellenme_Tarihi = DateTime.Now;
                        lanraVoEnt.eF_Dosyalar.Add(dosya);
                        fatura.eF_Dosyalar = dosya;
                        lanraVoEnt.eF_Gonderilen_Faturalar.Add(fatura);
                        // Saving before sending gives fatura an Id. The catch block relies on that
                        // Id to find the record when sending fails.
                        lanraVoEnt.SaveChanges();

                        BelgeleriGonder.eFaturaGonder(lanraVoEnt, eFaturaService, fatura, veri);
                        // The returned ids are the list rows' Id values, not database record ids.
                        ids.Add((int)item["Id"]);
                    }
                    else
                        throw new Exception(item["FaturaNumarasi"] + " nolu faturanın xml'i oluşturulamadı!");
                }
                catch (Exception ex)
                {
                    // A fresh context drops whatever the failed row left added or changed but
                    // unsaved, so the next row's SaveChanges does not retry it.
                    lanraVoEnt = new Entities(connectionString);
                    // In preview the first error is handed to the caller, and no row text or
                    // record is changed.
                    if (belgeyiGoster)
                    {
                        exception = ex;
                        return null;
                    }
                    // A logging failure is swallowed so the row's error text is still written.
                    try
                    {
                        Logger.WriteLineError(false, "FaturaNumarası : " + item["FaturaNumarasi"].ToString(), ex, false);
                    }
                    catch { }
                    string aciklama = "Erp Fatura Id : " + item["ErpFaturaId"] + "<br/>";
                    aciklama += "Erp Belge Numarası : " + item["ErpBelgeNumarasi"] + "<br/>";
                    aciklama += "Erp Fatura Numarası : " + item["FaturaNumarasi"] + "<br/><br/>";
                    // The whole inner-exception chain is appended. An outer "A" with inner "B"
                    // adds "A<br/><br/>B<br/><br/>".
                    while (ex != null)
                    {
                        aciklama += ex.Message + "<br/><br/>";
                        ex = ex.InnerException;
                    }
                    item["BelgeDurumAciklamasi"] = aciklama;
                    // A document stored before the integrator refused it is kept as failed.
                    if (fatura != null && fatura.Id > 0)
                    {
                        // The record is loaded again through the fresh context by its saved Id.
                        var hatali = lanraVoEnt.eF_Gonderilen_Faturalar.Find(fatura.Id);
                        hatali.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Hatali;
                        hatali.Fatura_Durum_Aciklamasi = aciklama;
                        lanraVoEnt.SaveChanges();
                    }
                }
            }
            return ids;
        }

        #region Xml klasöründen ve web servisten belge alma
        /// <summary>
        /// The list table with the columns the XML send path reads besides the ERP ones: the path
        /// of the document's XML, the send result text and whether the source was cancelled.
        /// </summary>
        static DataTable XmlFaturaTablosuOlustur()
        {
            // The two extra columns are appended after the standard template's columns, so every
            // template column is still present.
            DataTable dt = GenelMethodlar.FaturaSablonuOlustur();
            dt.Columns.Add("XmlDosyaYolu", typeof(string));
            dt.Columns.Add("IptalEdilmisMi", typeof(bool));
            return dt;
        }

        /// <summary>
        /// One list row from a UBL invoice (or producer receipt) file; null when the file is not
        /// such a document or its date is outside baslangicZamani..bitisZamani.
        /// </summary>
        DataRow XmlFaturaSatiriOlustur(DataTable dt, string dosyaYolu)
        {
            XmlDocument doc = new XmlDocument();
            // A file that is not well-formed XML throws here. Both callers log it and go on with
            // the next file.
            doc.Load(dosyaYolu);
            string id, uuid, issueDate, profil, tip, paraBirimi;
            CustomerParty alici;
            MonetaryTotal toplam;
            List<TaxTotal> vergiler;
            // e-MM files are read as producer receipts (CreditNote), all others as invoices. When
            // the conversion yields null, the file is skipped.
            if (urunTipi == UrunTipleri.eMM)
            {
                CreditNote makbuz = XmliModeleDonustur.MustahsilMakbuzunaDonustur(doc);
                if (makbuz == null) return null;
                id = makbuz.ID; uuid = makbuz.UUID; issueDate = makbuz.IssueDate; profil = makbuz.ProfileID; tip = makbuz.CreditNoteTypeCode;
                paraBirimi = makbuz.DocumentCurrencyCode != null ? makbuz.DocumentCurrencyCode.Name : null;
                alici = makbuz.AccountingCustomerParty; toplam = makbuz.LegalMonetaryTotal; vergiler = makbuz.TaxTotals;
            }
            else
            {
                Invoice fatura = XmliModeleDonustur.FaturayaDonustur(doc);
                if (fatura == null) return null;
                id = fatura.ID; uuid = fatura.UUID; issueDate = fatura.IssueDate; profil = fatura.ProfileID; tip = fatura.InvoiceTypeCode;
                paraBirimi = fatura.DocumentCurrencyCode != null ? fatura.DocumentCurrencyCode.Name : null;
                alici = fatura.AccountingCustomerParty; toplam = fatura.LegalMonetaryTotal; vergiler = fatura.TaxTotals;
            }
            // Only whole days are compared. A document dated on the end day is kept whatever its
            // time.
            DateTime tarih = Convert.ToDateTime(issueDate);
            if (tarih.Date < baslangicZamani.Date || tarih.Date > bitisZamani.Date)
                return null;

            DataRow dr = dt.NewRow();
            // Id is the number of rows already in the table, so added rows get 0, 1, 2 in order. A
            // row built but not added leaves its number to the next one.
            dr["Id"] = dt.Rows.Count;
            dr["Secili"] = false;
            // The UUID fills both id columns and the ID both number columns, because an XML
            // document has no separate ERP values.
            dr["ErpFaturaId"] = uuid;
            dr["ErpBelgeNumarasi"] = id;
            dr["FaturaNumarasi"] = id;
            dr["EttnNumarasi"] = uuid;
            dr["FaturaTarihi"] = tarih;
            dr["FaturaProfili"] = profil;
            dr["FaturaTipi"] = tip;
            dr["ParaBirimi"] = paraBirimi;
            if (alici != null && alici.Party != null)
            {
                // The first party identification with a VKN or TCKN scheme gives the tax number,
                // or empty text when none exists. Without a party, both columns are left unset.
                var kimlik = alici.Party.PartyIdentification == null ? null : alici.Party.PartyIdentification.FirstOrDefault(x => x.ID != null && (x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()));
                dr["VknTckn"] = kimlik != null ? kimlik.ID.Id : "";
                dr["MusteriAdi"] = alici.Party.PartyName != null ? alici.Party.PartyName.Name : "";
            }
            if (toplam != null)
            {
                dr["MalHizmetToplamTutari"] = toplam.LineExtensionAmount != null ? toplam.LineExtensionAmount.Value : 0m;
                dr["ToplamIskonto"] = toplam.AllowanceTotalAmount != null ? toplam.AllowanceTotalAmount.Value : 0m;
                dr["VergiDahilToplamTutar"] = toplam.TaxInclusiveAmount != null ? toplam.TaxInclusiveAmount.Value : 0m;
                dr["OdenecekTutar"] = toplam.PayableAmount != null ? toplam.PayableAmount.Value : 0m;
            }
            // Like the send path, only the first tax total is used. It falls back to 0 when
            // absent.
            dr["ToplamVergi"] = vergiler != null && vergiler.Count > 0 && vergiler[0].TaxAmount != null ? vergiler[0].TaxAmount.Value : 0m;
            // Labels start empty so BirTaneEtiketiOlanlariGuncelle can fill them.
            dr["Etiket"] = "";
            dr["EtiketOlusturulmaTarihi"] = DBNull.Value;
            dr["XsltDizaynDosyaYolu"] = "";
            dr["InternetSatisFaturasiMi"] = false;
            dr["XmlDosyaYolu"] = dosyaYolu;
            dr["BelgeDurumAciklamasi"] = "";
            dr["IptalEdilmisMi"] = false;
            return dr;
        }

        /// <summary>
        /// The documents to send from the product's XML folder (e-Fatura, e-Arsiv or e-MM), dated
        /// within baslangicZamani..bitisZamani. Item2 is an empty line table: the XML path sends
        /// each file as it is.
        /// </summary>
        public Tuple<DataTable, DataTable> ErpdenFaturalariAlXml()
        {
            // e-Arsiv and e-MM have their own folders. Any other product type reads the e-Fatura
            // folder.
            string klasor = urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu
                : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmGonderilecekFaturaXmlKlasorYolu
                : Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu;
            DataTable ftTable = XmlFaturaTablosuOlustur();
            DataTable fkTable = GenelMethodlar.FaturaDetaySablonuOlustur();
            if (string.IsNullOrEmpty(klasor) || !Directory.Exists(klasor))
                throw new Exception("Gönderilecek fatura xml klasörü bulunamadı : " + klasor);

            // Files are read in path order. A file that fails is logged and the rest go on.
            foreach (string dosya in Directory.GetFiles(klasor, "*.xml").OrderBy(x => x))
            {
                try
                {
                    DataRow dr = XmlFaturaSatiriOlustur(ftTable, dosya);
                    // Each file is checked against the stored sent documents by ETTN. Two files
                    // with the same ETTN in the folder are both listed.
                    string ettn = dr == null ? null : dr["EttnNumarasi"].ToString();
                    if (dr != null && !lanraVoEnt.eF_Gonderilen_Faturalar.Any(x => x.Ettn_Numarasi == ettn))
                        ftTable.Rows.Add(dr);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, "Xml dosyası okunamadı : " + dosya, ex, false);
                }
            }
            if (frmPleaseWait != null)
                frmPleaseWait.SetValues("Xml'den faturalar alındı, liste hazırlanıyor...");
            // Receiver labels are looked up only for e-Fatura.
            if (urunTipi == UrunTipleri.eFatura)
                BirTaneEtiketiOlanlariGuncelle(ftTable, null, false, frmPleaseWait, null, null);
            return new Tuple<DataTable, DataTable>(ftTable, fkTable);
        }

        /// <summary>
        /// e-Invoices to send that were created on the integrator's e-Arsiv web service within
        /// baslangicZamani..bitisZamani for a registered e-invoice user: each one's XML is fetched
        /// into the temporary folder and listed; IptalEdilmisMi tells whether the e-Arsiv copy is
        /// already cancelled. Documents already stored as sent are skipped.
        /// </summary>
        public Tuple<DataTable, DataTable> WebservicedenEfaturalariAlXml()
        {
            DataTable ftTable = XmlFaturaTablosuOlustur();
            DataTable fkTable = GenelMethodlar.FaturaDetaySablonuOlustur();
            // The existing service field is reused when set.
            selveLin.eArsivService.EarsivWebService servis = eArsivService ?? GenelMethodlar.eArsivServisGetir();
            // Without a company object, the session user's company tax number is used.
            string vkn = firma != null ? firma.Vkn_Tckn : Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
            // The query asks for the company's documents created within the date range, oldest
            // first.
            string girdi = "{\"mukellefVkn\":\"" + vkn + "\", \"siralamaAlani\":\"creationTime\", \"siralamaYonu\":\"ASC\", \"creationTimeBaslangic\":\"" + baslangicZamani.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\",\"creationTimeBitis\":\"" + bitisZamani.ToString(TarihFormatlari.DateTimeUniqueFormat) + "\"}";
            selveLin.eArsivService.faturaDTO[] liste;
            servis.faturaListeSorgula(girdi, out liste);
            // No answer from the service gives two empty tables.
            if (liste == null)
                return new Tuple<DataTable, DataTable>(ftTable, fkTable);

            string klasor = Path.Combine(Path.GetTempPath(), "lanraVo", "WebserviceFaturalari");
            // CreateDirectory does nothing when the folder already exists. Each document
            // overwrites any earlier file with the same UUID name.
            Directory.CreateDirectory(klasor);
            foreach (var dto in liste.Where(x => !string.IsNullOrEmpty(x.uuid)))
            {
                try
                {
                    string uuid = dto.uuid;
                    // Documents already stored as sent are skipped before their content is
                    // fetched.
                    if (lanraVoEnt.eF_Gonderilen_Faturalar.Any(x => x.Ettn_Numarasi == uuid))
                        continue;
                    selveLin.eArsivService.earsivServiceResult sonuc;
                    selveLin.eArsivService.belge belge = servis.faturaSorgulaExt("{\"vkn\":\"" + vkn + "\",\"faturaUuid\":\"" + uuid + "\",\"donenBelgeFormati\":\"0\"}", out sonuc);
                    if (belge == null || belge.belgeIcerigi == null)
                        continue;
                    string dosya = Path.Combine(klasor, uuid + ".xml");
                    File.WriteAllBytes(dosya, belge.belgeIcerigi);
                    DataRow dr = XmlFaturaSatiriOlustur(ftTable, dosya);
                    // Only documents whose buyer check returns 1 are listed. Rows that cannot be
                    // read or fall outside the dates are dropped.
                    if (dr == null || GenelMethodlar.eFaturaMukellefiMi(dr["VknTckn"].ToString()) != 1)
                        continue;
                    // The row counts as cancelled when any extra result key contains "iptal". The
                    // match is case-sensitive.
                    dr["IptalEdilmisMi"] = sonuc != null && sonuc.resultExtra != null && sonuc.resultExtra.Any(x => x.key != null && x.key.ToString().Contains("iptal"));
                    ftTable.Rows.Add(dr);
                }
                catch (Exception ex)
                {
                    // A failure on one document is logged under its UUID, and the loop continues.
                    Logger.WriteLineError(false, "Web servisten fatura alınamadı : " + dto.uuid, ex, false);
                }
            }
            // Unlike the folder path, labels are filled whatever the product type.
            BirTaneEtiketiOlanlariGuncelle(ftTable, null, false, frmPleaseWait, null, null);
            return new Tuple<DataTable, DataTable>(ftTable, fkTable);
        }
        #endregion
    }
}
