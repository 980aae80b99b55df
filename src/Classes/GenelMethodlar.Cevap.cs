/*
 * Turns user answers to incoming invoices into stored responses and sends them, and checks, packs,
 * exports and sends the accounting journal. FaturaCevabiOlustur, FaturaCevabiniDüzenle and
 * FaturaCevabiniSil only change the tracked invoice entities and save. CevabiYaz is the shared
 * writer, and each answer it writes gets a fresh response ETTN. CevabiGonder later reads that
 * stored answer back, builds the UBL document with UygulamaYanitiOlustur and sends it. For the
 * journal, Control validates the loaded DataTable, and DefterGonder writes it through
 * YevmiyeCsvZipOlustur and CsvDegeri into a zip that it reads back and sends, with
 * yevmiyeKolonlari fixing the CSV columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using selveLin.eFaturaService;
using selveLin.Forms;
using selveLin.Tools;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    /// <summary>
    /// Application responses to incoming invoices and the e-Defter journal: checking, CSV zip,
    /// Excel export and sending.
    /// </summary>
    public static partial class GenelMethodlar
    {
        #region Uygulama yanıtları
        /// <summary>
        /// Records the answer (KABUL or RED with the note) and a response ETTN for each incoming
        /// invoice; the invoice then waits in the application response list to be sent. The responses
        /// are sent from the application response list, so otomatikGonder is false.
        /// </summary>
        public static void FaturaCevabiOlustur(Entities lanraVoEnt, List<eF_Gelen_Faturalar> faturalar, eFaturaCevapKodlari cevapKodu, string uygulamaYanitiNotu, frmIslemBilgisi frmIslemBilgisi, out bool otomatikGonder)
        {
            // The out flag is assigned first so it is set even when the list is empty; no path in
            // this method sets it to true.
            otomatikGonder = false;
            // i counts from 1 for the progress text. With 8 invoices the third gives "3/8" and 3 *
            // 100 / 8 = 37 in integer division, and the last gives 100. An empty list never enters
            // the loop, so there is no division by zero.
            int i = 0;
            foreach (eF_Gelen_Faturalar fatura in faturalar)
            {
                i++;
                if (frmIslemBilgisi != null)
                    frmIslemBilgisi.SetValues("Cevap oluşturuluyor " + fatura.Fatura_Numarasi + " " + i + "/" + faturalar.Count, i * 100 / faturalar.Count, true);
                // Changes are only tracked here; nothing reaches the database until the single
                // SaveChanges after the loop, so one save covers the whole batch.
                CevabiYaz(lanraVoEnt, fatura, cevapKodu, uygulamaYanitiNotu);
            }
            lanraVoEnt.SaveChanges();
        }

        /// <summary>
        /// Replaces the unsent responses of the invoices with a new answer and note.
        /// </summary>
        public static void FaturaCevabiniDüzenle(Entities lanraVoEnt, List<eF_Gelen_Faturalar> faturalar, eFaturaCevapKodlari cevapKodu, string uygulamaYanitiNotu)
        {
            // Each call to CevabiYaz gives the invoice a new response ETTN, so an edited answer is
            // later sent under a different document number than the one it had before.
            foreach (eF_Gelen_Faturalar fatura in faturalar)
                CevabiYaz(lanraVoEnt, fatura, cevapKodu, uygulamaYanitiNotu);
            lanraVoEnt.SaveChanges();
        }

        /// <summary>
        /// Drops the unsent responses; the invoices wait for an answer again.
        /// </summary>
        public static void FaturaCevabiniSil(Entities lanraVoEnt, List<eF_Gelen_Faturalar> faturalar)
        {
            foreach (eF_Gelen_Faturalar fatura in faturalar)
            {
                // Clearing the note and the response ETTN matters because CevabiGonder refuses an
                // invoice without a response ETTN. A dropped answer therefore cannot be sent until
                // it is answered again.
                fatura.Cevap_Kodu = 1;
                fatura.Gonderilme_Durum_Kodu = 1;
                fatura.Cevap_Notu = null;
                fatura.Cevap_Ettn_Numarasi = null;
            }
            lanraVoEnt.SaveChanges();
        }

        /// <summary>
        /// Writes the response of an incoming invoice (KABUL or RED with its note, under the
        /// response ETTN given when it was answered), sends it to the integrator and marks it sent.
        /// </summary>
        public static void CevabiGonder(int faturaId, Entities lanraVoEnt, connectorService cs)
        {
            // The invoice is loaded through the given context, so the status change below is
            // tracked there and written by its SaveChanges.
            eF_Gelen_Faturalar fatura = lanraVoEnt.eF_Gelen_Faturalar.FirstOrDefault(x => x.Id == faturaId);
            // Only an invoice answered Kabul or Red and carrying a response ETTN can be sent. A
            // missing invoice, an unanswered one or one whose answer was dropped all end here with
            // the same exception.
            if (fatura == null || (fatura.Cevap_Kodu != (int)CevapTipleri.Kabul && fatura.Cevap_Kodu != (int)CevapTipleri.Red) || string.IsNullOrEmpty(fatura.Cevap_Ettn_Numarasi))
                throw new Exception("Gönderilecek uygulama yanıtı bulunamadı!");

            // The issue date and time written into the response come from VeritabaniTarihiniGetir,
            // not from the local clock.
            byte[] belgeBytes = UygulamaYanitiOlustur(fatura, VeritabaniTarihiniGetir());
            // The document number sent is the response ETTN, the same value written as ID and UUID
            // in the XML. The hash is computed over exactly the bytes passed in veri.
            gidenBelgeParametreleri p = new gidenBelgeParametreleri()
            {
                mimeType = "application/xml",
                vergiTcKimlikNo = fatura.eF_Firmalar.Vkn_Tckn,
                belgeTuru = "UYGULAMA_YANITI_UBL",
                belgeNo = fatura.Cevap_Ettn_Numarasi,
                belgeVersiyon = "1.0",
                belgeHash = GetMD5Hash(belgeBytes),
                veri = belgeBytes
            };
            // The send runs before the status change. If it throws, the invoice keeps its waiting
            // status and its ETTN, so it can be sent again.
            cs.belgeGonderExt(p);

            // The sent status and SaveChanges are reached only after a send that returned without
            // throwing.
            fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
            lanraVoEnt.SaveChanges();
        }

        /// <summary>
        /// Cevap_Kodu: 2 accepted and 4 rejected; Gonderilme_Durum_Kodu 4 waits to be sent (16 once
        /// sent, until the status sync sees it delivered).
        /// </summary>
        static void CevabiYaz(Entities lanraVoEnt, eF_Gelen_Faturalar fatura, eFaturaCevapKodlari cevapKodu, string not)
        {
            // Any code other than KabulEdildi is stored as Red.
            fatura.Cevap_Kodu = cevapKodu == eFaturaCevapKodlari.KabulEdildi ? (int)CevapTipleri.Kabul : (int)CevapTipleri.Red;
            fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodlari.Gonderilecek;
            fatura.Cevap_Notu = not;
            // An upper-case GUID, 36 characters with hyphens, becomes the response's own ETTN. It
            // is separate from the invoice's Ettn_Numarasi, which the response refers to.
            fatura.Cevap_Ettn_Numarasi = Guid.NewGuid().ToString().ToUpper();
        }

        /// <summary>
        /// The UBL application response of an answered incoming invoice.
        /// </summary>
        static byte[] UygulamaYanitiOlustur(eF_Gelen_Faturalar fatura, DateTime simdi)
        {
            // Anything other than Kabul is written as RED; CevabiGonder only lets Kabul and Red
            // through.
            bool kabul = fatura.Cevap_Kodu == (int)CevapTipleri.Kabul;
            string not = fatura.Cevap_Notu;
            string ettn = fatura.Cevap_Ettn_Numarasi;
            // The sender party is the company that received the invoice, read through the
            // invoice's company.
            string vkn = fatura.eF_Firmalar.Vkn_Tckn;

            XNamespace ns = "urn:oasis:names:specification:ubl:schema:xsd:ApplicationResponse-2";
            XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
            XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
            // LINQ to XML ignores null content, so an empty note drops both Note and Description
            // rather than writing empty elements. A 10-character number is tagged VKN, and any
            // other length, such as 11 digits, is tagged TCKN.
            XDocument xml = new XDocument(new XDeclaration("1.0", "UTF-8", null),
                new XElement(ns + "ApplicationResponse",
                    new XAttribute(XNamespace.Xmlns + "cac", cac.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "cbc", cbc.NamespaceName),
                    new XElement(cbc + "UBLVersionID", "2.1"),
                    new XElement(cbc + "CustomizationID", "TR1.2"),
                    new XElement(cbc + "ProfileID", "TICARIFATURA"),
                    new XElement(cbc + "ID", ettn),
                    new XElement(cbc + "UUID", ettn),
                    new XElement(cbc + "IssueDate", simdi.ToString(TarihFormatlari.DateTimeGIBFormatShort)),
                    new XElement(cbc + "IssueTime", simdi.ToString(TarihFormatlari.DateTimeGIBFormatTime)),
                    string.IsNullOrEmpty(not) ? null : new XElement(cbc + "Note", not),
                    new XElement(cac + "SenderParty",
                        new XElement(cac + "PartyIdentification", new XElement(cbc + "ID", new XAttribute("schemeID", vkn.Length == 10 ? "VKN" : "TCKN"), vkn))),
                    new XElement(cac + "DocumentResponse",
                        new XElement(cac + "Response",
                            new XElement(cbc + "ReferenceID", fatura.Ettn_Numarasi),
                            new XElement(cbc + "ResponseCode", kabul ? "KABUL" : "RED"),
                            string.IsNullOrEmpty(not) ? null : new XElement(cbc + "Description", not)),
                        new XElement(cac + "DocumentReference",
                            new XElement(cbc + "ID", fatura.Ettn_Numarasi),
                            new XElement(cbc + "IssueDate", fatura.Fatura_Tarihi.ToString(TarihFormatlari.DateTimeGIBFormatShort)),
                            new XElement(cbc + "DocumentTypeCode", "FATURA")))));

            // The document is written to memory and returned as bytes so it can be hashed and sent
            // without a file.
            using (MemoryStream ms = new MemoryStream())
            {
                xml.Save(ms);
                return ms.ToArray();
            }
        }
        #endregion

        #region e-Defter
        /// <summary>
        /// These are the CSV header and the field order of every data line, 21 names in all. A
        /// source table may lack some of them, but each line still gets 21 fields.
        /// </summary>
        static readonly string[] yevmiyeKolonlari =
        {
            "ORDER_NO", "ENTERED_BY", "ENTERED_DATE", "ENTRY_NUMBER", "ENTRY_COMMENT", "TOTAL_DEBIT", "TOTAL_CREDIT",
            "ACCOUNT_MAIN_ID", "ACCOUNT_MAIN_DESCRIPTION", "ACCOUNT_SUB_DESCRIPTION", "ACCOUNT_SUB_ID", "AMOUNT",
            "DEBIT_CREDIT_CODE", "POSTING_DATE", "DOCUMENT_REFERENCE", "DETAIL_COMMENT", "DOCUMENT_TYPE",
            "DOCUMENT_TYPE_DESCRIPTION", "DOCUMENT_NUMBER", "DOCUMENT_DATE", "PAYMENT_METHOD"
        };

        /// <summary>
        /// Checks the journal: every entry needs a number, a date and an account, amounts must be
        /// numbers, and each entry's debits must equal its credits. Returns one row per error
        /// (ENTRY_NUMBER, HATA), or null when there is none.
        /// </summary>
        public static DataTable Control(DataTable dt)
        {
            // Errors collect in their own two-column table, so each message stays tied to its
            // entry number.
            DataTable hatalar = new DataTable();
            hatalar.Columns.Add("ENTRY_NUMBER", typeof(string));
            hatalar.Columns.Add("HATA", typeof(string));

            // The first pass checks each row on its own, and a row can add several errors, one per
            // failed rule. Reading a column the table does not have throws, so dt must contain
            // every column named here.
            foreach (DataRow satir in dt.Rows)
            {
                string fisNo = satir["ENTRY_NUMBER"].ToString();
                if (string.IsNullOrWhiteSpace(fisNo))
                    hatalar.Rows.Add(fisNo, "Yevmiye numarası boş olamaz!");
                DateTime tarih;
                // The date is tried in the current culture first, then in the exact SQL short
                // format with the invariant culture. It is an error only when both fail.
                if (!DateTime.TryParse(satir["ENTERED_DATE"].ToString(), out tarih) && !DateTime.TryParseExact(satir["ENTERED_DATE"].ToString(), TarihFormatlari.DateTimeSQLFormatShort, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out tarih))
                    hatalar.Rows.Add(fisNo, "[ " + satir["ENTERED_DATE"] + " ] yevmiye tarihi geçersiz!");
                if (string.IsNullOrWhiteSpace(satir["ACCOUNT_MAIN_ID"].ToString()))
                    hatalar.Rows.Add(fisNo, "Ana hesap kodu boş olamaz!");
                decimal tutar;
                // decimal.TryParse uses the current culture, so the decimal separator it accepts
                // depends on the machine's settings.
                if (!decimal.TryParse(satir["AMOUNT"].ToString(), out tutar))
                    hatalar.Rows.Add(fisNo, "[ " + satir["AMOUNT"] + " ] tutar geçersiz!");
                // The code is upper-cased before the test, so "d" and "c" are accepted too.
                string kod = satir["DEBIT_CREDIT_CODE"].ToString().ToUpperInvariant();
                if (kod != "D" && kod != "C")
                    hatalar.Rows.Add(fisNo, "[ " + satir["DEBIT_CREDIT_CODE"] + " ] borç/alacak kodu D veya C olmalıdır!");
            }

            // The second pass balances each entry by grouping rows on entry number; all rows with
            // a blank number fall into one group with an empty key. Example: D 100, C 60, C 40
            // gives 100 on both sides and passes, while D 100, C 90 adds the "Borç toplamı (100)
            // alacak toplamına (90)" error.
            foreach (IGrouping<string, DataRow> fis in dt.AsEnumerable().GroupBy(x => x["ENTRY_NUMBER"].ToString()))
            {
                // Rows with any code other than D or C count on neither side. An unreadable amount
                // counts as 0 through Tutar, so its row is reported in the first pass and may also
                // unbalance its entry.
                decimal borc = fis.Where(x => x["DEBIT_CREDIT_CODE"].ToString().ToUpperInvariant() == "D").Sum(x => Tutar(x["AMOUNT"]));
                decimal alacak = fis.Where(x => x["DEBIT_CREDIT_CODE"].ToString().ToUpperInvariant() == "C").Sum(x => Tutar(x["AMOUNT"]));
                if (borc != alacak)
                    hatalar.Rows.Add(fis.Key, "Borç toplamı (" + borc + ") alacak toplamına (" + alacak + ") eşit değildir!");
            }
            // An empty error table is not returned; null means the journal passed every check.
            return hatalar.Rows.Count > 0 ? hatalar : null;
        }

        /// <summary>
        /// Parses an amount for summing. Null, DBNull, or text that does not parse gives 0 instead
        /// of failing.
        /// </summary>
        static decimal Tutar(object deger)
        {
            decimal tutar;
            return decimal.TryParse(deger == null ? "" : deger.ToString(), out tutar) ? tutar : 0;
        }

        /// <summary>
        /// Writes the journal rows as a ';'-separated CSV named after the company's VKN, the period
        /// and the part number, zips it into the folder and gives the zip's path in dosya. A
        /// failure is given in hata instead of being thrown.
        /// </summary>
        public static void YevmiyeCsvZipOlustur(LutfenBekleyiniz bekle, List<DataRow> satirlar, DateTime baslangicTarihi, DateTime bitisTarihi, string dokumanAciklamasi, string klasor, int parcaNumarasi, eF_Erp_Baglantilari erpBaglanti, ref string hata, ref string dosya)
        {
            try
            {
                // The company VKN comes from the session user, not from a parameter.
                string vkn = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                // The name joins the VKN, the start and end dates in the SQL short format, and the
                // part number, as in VKN_start_end_1. The same name is used for the .csv inside
                // and the .zip outside, and DefterGonder sends it as the document number.
                string ad = vkn + "_" + baslangicTarihi.ToString(TarihFormatlari.DateTimeSQLFormatShort) + "_" + bitisTarihi.ToString(TarihFormatlari.DateTimeSQLFormatShort) + "_" + parcaNumarasi;
                if (bekle != null)
                    bekle.SetValues(ad + ".csv hazırlanıyor...");

                StringBuilder csv = new StringBuilder();
                if (!string.IsNullOrEmpty(dokumanAciklamasi))
                    csv.AppendLine("#" + dokumanAciklamasi.Replace("\r", " ").Replace("\n", " "));
                csv.AppendLine(string.Join(";", yevmiyeKolonlari));
                foreach (DataRow satir in satirlar)
                {
                    // A column missing from the row's table is written as an empty field, which
                    // keeps each line aligned with the header.
                    csv.AppendLine(string.Join(";", yevmiyeKolonlari.Select(k =>
                        satir.Table.Columns.Contains(k) ? CsvDegeri(satir[k]) : "")));
                }

                if (!Directory.Exists(klasor))
                    Directory.CreateDirectory(klasor);
                dosya = Path.Combine(klasor, ad + ".zip");
                // Encoding.UTF8.GetBytes writes no byte order mark. Ziple packs the bytes under
                // the .csv name, and an existing zip with the same name is overwritten.
                File.WriteAllBytes(dosya, Ziple(ad + ".csv", Encoding.UTF8.GetBytes(csv.ToString())));
            }
            catch (Exception ex)
            {
                // The message is copied into hata and the exception is then rethrown, so the
                // caller gets both.
                hata = ex.Message;
                throw;
            }
        }

        static string CsvDegeri(object deger)
        {
            // Null and DBNull become empty fields.
            if (deger == null || deger == DBNull.Value)
                return "";
            // Dates use the GIB short format. Every other value is converted with the invariant
            // culture, so 1234.5 is written as "1234.5" whatever the machine's separator.
            string metin = deger is DateTime ? ((DateTime)deger).ToString(TarihFormatlari.DateTimeGIBFormatShort) : Convert.ToString(deger, System.Globalization.CultureInfo.InvariantCulture);
            // A value containing ';', '"' or a line feed is wrapped in quotes with its inner
            // quotes doubled, so a"b;c becomes "a""b;c".
            if (metin.Contains(";") || metin.Contains("\"") || metin.Contains("\n"))
                metin = "\"" + metin.Replace("\"", "\"\"") + "\"";
            return metin;
        }

        /// <summary>
        /// Saves the grid's visible columns and rows as a tab-separated sheet Excel opens.
        /// </summary>
        public static void YevmiyeExcelIndir(RadGridView gvListe)
        {
            // The dialog is disposed by the using block, and cancelling returns before anything is
            // written.
            using (SaveFileDialog kaydet = new SaveFileDialog())
            {
                kaydet.Filter = "Excel Dosyaları|*.xls";
                kaydet.FileName = "Yevmiye.xls";
                if (kaydet.ShowDialog() != DialogResult.OK)
                    return;
                // Only visible columns are written, in the grid's column order, under their header
                // texts.
                List<GridViewDataColumn> kolonlar = gvListe.Columns.Where(x => x.IsVisible).ToList();
                StringBuilder metin = new StringBuilder();
                metin.AppendLine(string.Join("\t", kolonlar.Select(x => x.HeaderText)));
                foreach (GridViewRowInfo satir in gvListe.Rows)
                    metin.AppendLine(string.Join("\t", kolonlar.Select(x => Convert.ToString(satir.Cells[x.Name].Value).Replace("\t", " ").Replace("\r", " ").Replace("\n", " "))));
                // The text is saved as UTF-16 (Encoding.Unicode) under the chosen file name.
                File.WriteAllText(kaydet.FileName, metin.ToString(), Encoding.Unicode);
                MessageBox.Show("Excel'e aktarma işlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Zips the loaded journal and sends it to the integrator as an e-Defter document.
        /// </summary>
        public static void DefterGonder(RadGridView gvListe, DateTime? baslangicTarihi, DateTime? bitisTarihi, RadTextBox txtDokumanAciklamasi)
        {
            // The journal is taken from the grid's DataSource, so a grid bound to anything other
            // than a DataTable counts as having no records.
            DataTable dt = gvListe.DataSource as DataTable;
            // Both dates are required because they form the file name and the document number.
            if (dt == null || dt.Rows.Count == 0 || baslangicTarihi == null || bitisTarihi == null)
            {
                MessageBox.Show("Gönderilecek kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Defter gönderilecek, emin misiniz?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            LutfenBekleyiniz bekle = null;
            try
            {
                // The wait window is created inside try, so a later failure still reaches the
                // catch that disposes it.
                bekle = new LutfenBekleyiniz("Defter hazırlanıyor, lütfen bekleyiniz...");
                string hata = "", dosya = "";
                eF_Erp_Baglantilari erpBaglanti;
                // The context is opened only to read the active e-Defter connection, and it is
                // disposed before the long zip and send work starts.
                using (Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString()))
                    erpBaglanti = AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eDefter);
                // The zip goes into the Tmp folder under efeSistemKlasorYolu as part 1.
                // YevmiyeCsvZipOlustur fills dosya, and any exception it throws goes straight to
                // the catch below.
                YevmiyeCsvZipOlustur(bekle, dt.AsEnumerable().ToList(), baslangicTarihi.Value, bitisTarihi.Value, txtDokumanAciklamasi.Text, Path.Combine(Ayarlar.efeSistemKlasorYolu, "Tmp"), 1, erpBaglanti, ref hata, ref dosya);

                bekle.SetValues("Defter gönderiliyor, lütfen bekleyiniz...");
                // The zip is read back from disk, so the bytes hashed are the same bytes sent.
                byte[] veri = File.ReadAllBytes(dosya);
                // belgeNo is the zip name without its extension, the same name as the CSV inside
                // it.
                gidenBelgeParametreleri p = new gidenBelgeParametreleri()
                {
                    mimeType = "application/zip",
                    vergiTcKimlikNo = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn,
                    belgeTuru = "EDEFTER_CSV",
                    belgeNo = Path.GetFileNameWithoutExtension(dosya),
                    belgeVersiyon = "1.0",
                    belgeHash = GetMD5Hash(veri),
                    veri = veri
                };
                eFaturaServisGetir().belgeGonderExt(p);
                // The wait window is closed before the message box so the two do not overlap.
                bekle.Dispose();
                MessageBox.Show("Defter gönderildi", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (bekle != null) bekle.Dispose();
                // Failures from reading the connection, building the zip or sending are logged and
                // reported here rather than thrown to the caller.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
        }
        #endregion
    }
}
