/*
 * Turns ERP invoice rows from belgeler into UBL e-invoice XML, records each one, and sends it.
 * eFaturalariGonderXml walks the rows, validates the recipient, picks an XSLT design, and calls
 * eFaturaXmlOlusturXml to load the row's XML file into an Invoice model and serialize it back.
 * eFaturaXmlOlusturXml also sets the shared musteri field, which the caller then links to the
 * record. Both methods read the shared belgeyiGoster flag: when it is set, the first successful
 * row's XML is left in xmlIcerik (or its error in exception) and nothing is saved. Otherwise each
 * invoice and its zipped XML are saved through eFinansEnt before they are passed to
 * BelgeleriGonder.eFaturaGonder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Data;
using selveLin.eFaturaService;
using selveLin.eArsivService;
using System.Data.SqlClient;
using Telerik.WinControls.Primitives;
using System.Diagnostics;
using selveLin.Tools;
using System.Xml;
using Telerik.WinControls.UI.Export;
using System.Windows.Forms;
using System.Globalization;
using System.Data.Entity;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// Returns the Id of every row whose record was saved, in row order; returns null in
        /// preview mode. A failing row does not stop the loop: its error goes into the row's
        /// BelgeDurumAciklamasi column, and its Id is left out of the list.
        /// </summary>
        public List<int> eFaturalariGonderXml(eF_Erp_Baglantilari aktifBaglanti)
        {
            xmlIcerik = string.Empty;
            exception = null;
            // Kept so the catch block can build a fresh context after a failed row.
            string connectionString = Ayarlar.EntityConnectionString();
            int i = 0;
            List<int> ids = new List<int>();
            ProgressBar progressBar = null;
            RadLabel lblBilgilendirme = null;
            // The progress label and bar are looked up by control name on frmMessage; with no form
            // open, no progress is shown.
            if (frmMessage != null)
            {
                lblBilgilendirme = frmMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                progressBar = frmMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;

                lblBilgilendirme.Text = "";
                progressBar.Value = 0;
            }

            // The connection's default design; Xslt_Dosya_Id.Value throws if the connection has no
            // design id.
            string ActiveXsltContent = GenelMethodlar.XsltDosyasiniGetir(eFinansEnt, aktifBaglanti.Xslt_Dosya_Id.Value);

            foreach (DataRow item in belgeler)
            {
                // Every row starts again from the default, so a design chosen for one row never
                // carries over to the next.
                string tmpXsltContent = ActiveXsltContent;
                i++;
                eF_Urun_Serileri faturaSeri = null;
                eF_Gonderilen_Faturalar pasifFatura = null;
                Tools.eF_Gonderilen_Faturalar fatura0 = null;
                try
                {
                    eFaturaKullaniciTipleri? kullaniciTipi = null;
                    // Recipient checks run only on the live system, and not for IHRACAT or
                    // YOLCUBERABERFATURA profiles.
                    if (Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem && item["FaturaProfili"].ToString() != eFaturaSenaryolari.IHRACAT.ToString() && item["FaturaProfili"].ToString() != eFaturaSenaryolari.YOLCUBERABERFATURA.ToString())
                    {
                        // When both automatic-sending settings are true, the tag and registration
                        // checks below are skipped and kullaniciTipi stays null.
                        if ((Ayarlar.eFaturalariOtomatikGondermeAktifMi == true) && (Ayarlar.eFaturalariOtomatikGonderebilirMi == true))
                        {
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(item["Etiket"].ToString()))
                            {
                                throw new Exception($"{item["FaturaNumarasi"]} nolu faturanın alıcı etiketi boş olamaz (PK)!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");
                            }
                            // Days counts whole days only, so the registration date is checked
                            // only when the tag was created at least one full day after the
                            // invoice date.
                            if (((DateTime)item["EtiketOlusturulmaTarihi"] - (DateTime)item["FaturaTarihi"]).Days > 0)
                            {
                                if ((GenelMethodlar.eFaturaMukellefKayitTarihiGetir(item["VknTckn"].ToString()) - (DateTime)item["FaturaTarihi"]).Days > 0)
                                {
                                    throw new Exception("eFatura mükellef tarihinden öncesine fatura düzenlenemez!<br/><br/>Fatura numarası : " + item["FaturaNumarasi"]);
                                }
                            }
                            // The lookup result holds ';'-separated tags, then '|', then the user
                            // type. For example, "PK1;GB1|Kamu" gives the tags PK1 and GB1, with
                            // PK1 as the PK tag and the type Kamu. With no '|' in the value, index
                            // 1 throws and the row fails.
                            string pk = GenelMethodlar.eFaturaMukellefEtiketleriKullaniciTipi(item["VknTckn"].ToString());
                            string mukellefTipleri = pk.Split('|')[0];
                            if (string.IsNullOrEmpty(mukellefTipleri))
                                throw new Exception($"Cari, e-fatura mükellefi değildir!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");
                            string[] mukellefTiplerArr = mukellefTipleri.Split(';');
                            string mukellefEtiket = mukellefTiplerArr.Where(x => x.StartsWith("PK")).FirstOrDefault();
                            if (string.IsNullOrEmpty(mukellefEtiket))
                                throw new Exception($"Cari etiket adresi geçersiz!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");
                            string userType = pk.Split('|')[1];
                            // Any user type other than "Özel" or "Kamu" leaves kullaniciTipi null.
                            switch (userType)
                            {
                                case "Özel":
                                    kullaniciTipi = eFaturaKullaniciTipleri.Ozel;
                                    break;
                                case "Kamu":
                                    kullaniciTipi = eFaturaKullaniciTipleri.Kamu;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    if (progressBar != null)
                    {
                        // Integer division truncates: row 3 of 8 shows 300/8 = 37 percent.
                        lblBilgilendirme.Text = "%" + i * 100 / belgeler.Count + " faturalar gönderiliyor " + i + "/" + belgeler.Count();
                        progressBar.Value = i * 100 / belgeler.Count;
                    }
                    DateTime faturaTarihi = (DateTime)item["FaturaTarihi"];
                    // A number series, or an earlier passive invoice whose number is reused, is
                    // fetched only when the connector assigns invoice numbers; both stay null
                    // otherwise.
                    if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin)
                    {
                        var seriveyaPasif = GenelMethodlar.eFaturaSeriVeyaPasifFaturaGetir(eFinansEnt, item, faturaTarihi);
                        faturaSeri = seriveyaPasif.Item1;
                        pasifFatura = seriveyaPasif.Item2;
                    }

                    string dosyaYolu = item["XsltDizaynDosyaYolu"].ToString();

                    // Design precedence: the row's own XSLT file path, then a multi-design rule
                    // keyed on a three-character prefix, then the connection default.
                    if (string.IsNullOrEmpty(dosyaYolu))
                    {
                        if (Ayarlar.EfaturaCokluDizaynKullanimiAktifMi)
                        {
                            // The prefix comes from the passive invoice number, else the series
                            // On_Ek as it stands (not cut to three characters), else the ERP
                            // invoice number. Substring throws for numbers shorter than three
                            // characters, which fails the row.
                            string firstThree = pasifFatura != null ? pasifFatura.Fatura_Numarasi.Substring(0, 3) : (faturaSeri != null ? faturaSeri.On_Ek : item["FaturaNumarasi"].ToString().Substring(0, 3));
                            var urunDizayn = eFaturaDizaynDosyasiGetir(item, faturaTarihi, firstThree);

                            if (urunDizayn.eF_Dosyalar == null)
                            {
                                throw new Exception($"e-Fatura dizayn kuralı bulundu fakat dizayn dosyası tanımlı değil!<br/><br/>Ürün dizayn listesinden dizayn tanımlayınız");
                            }

                            tmpXsltContent = GenelMethodlar.XsltDosyasiniGetir(eFinansEnt, urunDizayn.Xslt_Dosya_Id.Value);
                        }
                    }
                    else
                    {
                        StreamReader sr = new StreamReader(dosyaYolu);
                        tmpXsltContent = sr.ReadToEnd();
                    }

                    // Each comma-separated column name replaces a placeholder with a barcode of
                    // that column's value. For example, the setting "FaturaNumarasi" replaces
                    // "#Barcode_FaturaNumarasi#" with the barcode of the row's FaturaNumarasi.
                    if(Ayarlar.EfaturaBarkodlanacakBilgiler.Length > 0)
                    {
                        var bilgiler = Ayarlar.EfaturaBarkodlanacakBilgiler;
                        var bilgilerArr = bilgiler.Split(',');
                        foreach (var bilgiAdi in bilgilerArr)
                        {
                            var barkod = GenelMethodlar.BarkodOlustur(item[bilgiAdi].ToString());
                            tmpXsltContent = tmpXsltContent.Replace("#Barcode_"+ bilgiAdi.ToString()+"#", barkod);
                        }
                    }


                    // The design is embedded in the invoice as Base64 text.
                    string xslt = GenelMethodlar.Base64OlarakKodla(tmpXsltContent);
                    // Cleared here because eFaturaXmlOlusturXml sets it and it is linked to the
                    // record below.
                    musteri = null;
                    Invoice model = null;
                    string xml = string.Empty;

                    // A false result (empty XML) skips the row silently: nothing is saved, no Id
                    // is added and no error is recorded.
                    if (eFaturaXmlOlusturXml(ref model, item, xslt, faturaSeri, out xml, pasifFatura, kullaniciTipi))
                    {
                        // Preview mode stops at the first converted row and returns its XML
                        // through the xmlIcerik field.
                        if (belgeyiGoster)
                        {
                            xmlIcerik = xml;
                            return null;
                        }
                        fatura0 = new Tools.eF_Gonderilen_Faturalar();
                        fatura0.Urun_Id = (int)UrunTipleri.eFatura;
                        fatura0.Firma_Id = firma.Id;
                        fatura0.Eklenme_Tarihi = DateTime.Now;
                        fatura0.eF_Firma_Musterileri = musteri;
                        fatura0.Durum_Kodu = (int)DurumKodu.Aktif;
                        fatura0.Para_Birimi = GenelMethodlar.SubString(model.DocumentCurrencyCode.Name, 10);
                        fatura0.Fatura_Numarasi = GenelMethodlar.SubString(model.ID, 100);
                        // Non-empty despatch reference IDs are joined with commas, for example
                        // "A1" and "A2" give "A1,A2"; with none, the field is an empty string.
                        fatura0.Irsaliye_Numarasi = model.DespatchDocumentReferences != null && model.DespatchDocumentReferences.Count(x => x.ID != null && string.IsNullOrEmpty(x.ID.Id)==false) > 0 ? string.Join(",", model.DespatchDocumentReferences.Where(x => x.ID != null && string.IsNullOrEmpty(x.ID.Id) == false).Select(x => x.ID.Id).ToList()) : "";
                        fatura0.Erp_Fatura_Numarasi = item["FaturaNumarasi"] as string;
                        fatura0.Erp_Fatura_Numarasi_Index = item["FaturaNumarasi"] as string;
                        fatura0.Gonderilme_Sayisi = 0;
                        fatura0.Fatura_Profili = GenelMethodlar.SubString(model.ProfileID, 20);
                        fatura0.Fatura_Tipi = GenelMethodlar.SubString(model.InvoiceTypeCode, 20);
                        fatura0.Odenecek_Tutar = model.LegalMonetaryTotal.PayableAmount.Value;
                        // Only the first tax total is stored as the tax amount.
                        fatura0.Vergi_Tutari = model.TaxTotals[0].TaxAmount.Value;
                        // If reading one of these amounts throws, that field keeps its earlier
                        // value and the record is still built.
                        try
                        {
                            fatura0.Vergi_Haric_Tutar = model.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            fatura0.Vergi_Dahil_Tutar = model.LegalMonetaryTotal.TaxInclusiveAmount.Value;
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            fatura0.Iskonto_Tutari = model.LegalMonetaryTotal.AllowanceTotalAmount != null ? model.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                        }
                        catch (Exception)
                        {
                        }
                        fatura0.Ettn_Numarasi = GenelMethodlar.SubString(model.UUID.ToString(), 100);
                        fatura0.Kaynak = 2;
                        fatura0.Fatura_Tarihi = Convert.ToDateTime(model.IssueDate);
                        fatura0.Fatura_Yili = fatura0.Fatura_Tarihi.Year;
                        fatura0.Fatura_Ayi = fatura0.Fatura_Tarihi.Month;
                        fatura0.Cevap_Kodu = 0;
                        fatura0.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                        fatura0.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                        fatura0.Onaylanma_Tarihi = DateTime.Now;
                        fatura0.Erp_Fatura_Id = item["ErpFaturaId"].ToString();
                        fatura0.Ortam_Tipi = (int)Ayarlar.OrtamTipi;

                        // The serialized XML is zipped under the name "<ETTN>.xml", and the same
                        // unzipped bytes are later handed to the sender.
                        byte[] Dosya = Encoding.UTF8.GetBytes(xml);
                        Tools.eF_Dosyalar dosya = new Tools.eF_Dosyalar();
                        dosya.Dosya = GenelMethodlar.XmlDosyasiniZiple(fatura0.Ettn_Numarasi + ".xml", Dosya);
                        dosya.Uzanti = ".zip";
                        dosya.Guncellenme_Tarihi = DateTime.Now;
                        eFinansEnt.eF_Dosyalar.Add(dosya);
                        fatura0.eF_Dosyalar = dosya;
                        eFinansEnt.eF_Gonderilen_Faturalar.Add(fatura0);
                        // With the e-archive web-service setting on and the row not marked as
                        // cancelled, the original document is cancelled on the e-archive service
                        // by its ETTN. An empty resultText fails the row before anything is saved.
                        if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek && (bool)item["IptalEdilmisMi"] == false)
                        {
                            var cevap = eArsivService.faturaIptalEt("{\"vkn\":\"" + fatura0.eF_Firmalar.Vkn_Tckn + "\", \"faturaUuid\":\"" + item["EttnNumarasi"] + "\"}");
                            if (string.IsNullOrEmpty(cevap.resultText))
                            {
                                throw new Exception("Fatura eFinans'tan iptal edilemedi!");
                            }
                        }
                        // The record is saved before sending, so it stays stored, and its Id stays
                        // in the result, even if eFaturaGonder then throws and the catch block
                        // logs the row as failed.
                        eFinansEnt.SaveChanges();

                        ids.Add((int)item["Id"]);
                        BelgeleriGonder.eFaturaGonder(eFinansEnt, eFaturaService, fatura0, Dosya);
                    }
                }
                catch (Exception ex)
                {
                    // A new context discards entities added but not saved for the failed row, so
                    // the next row's SaveChanges does not persist them.
                    eFinansEnt = new Entities(connectionString);
                    // In preview mode the error is handed back through the exception field instead
                    // of being logged.
                    if (belgeyiGoster)
                    {
                        exception = ex;
                        return null;
                    }
                    string response = "";
                    try
                    {
                        // Logging failures are swallowed; the text returned by the logger is
                        // reused as the e-mail body.
                        response = Logger.WriteLineError(false, "FaturaNumarası : " + item["FaturaNumarasi"].ToString(), ex, false);
                    }
                    catch { }
                    string exAcikla = "";
                    if (ex.Source != null)
                    {
                        exAcikla += "Source : " + ex.Source + "<br/><br/>";
                    }
                    if (ex.TargetSite != null)
                    {
                        exAcikla += "TargetSite : " + ex.TargetSite + "<br/><br/>";
                    }
                    if (ex.StackTrace != null)
                    {
                        exAcikla += "StackTrace : " + ex.StackTrace + "<br/><br/>";
                    }

                    string acıklama = "";
                    acıklama += "Erp Fatura Id : " + item["ErpFaturaId"] + "<br/>";
                    acıklama += "Erp Belge Numarası : " + item["ErpBelgeNumarasi"] + "<br/>";
                    acıklama += "Erp Fatura Numarası : " + item["FaturaNumarasi"] + "<br/>";
                    acıklama += "<br/>";
                    // Messages are joined outer to inner, for example "A" wrapping "B" gives
                    // "A<br/><br/>B<br/><br/>".
                    while (ex != null)
                    {
                        acıklama += ex.Message + "<br/><br/>";
                        ex = ex.InnerException;
                    }
                    // Writes the HTML error text into the row itself, so the caller's table
                    // carries the failure reason.
                    item["BelgeDurumAciklamasi"] = acıklama;

                    if (Ayarlar.eFaturalariOtomatikGondermeAktifMi == true)
                    {
                        var baglantiTmp = GenelMethodlar.AktifBaglantiyiGetir(eFinansEnt, (int)UrunTipleri.eFatura);
                        var otomatikBilgilendirme = baglantiTmp.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Email_Bilgilendirme_Aktif_Mi");
                        // E-mail is sent only when the active connection has the setting
                        // "Email_Bilgilendirme_Aktif_Mi" with a value bool.Parse reads as true.
                        bool otomatikEpostaBilgilendirmeAktifMi = otomatikBilgilendirme != null && string.IsNullOrEmpty(otomatikBilgilendirme.Ayar_Degeri) == false ? bool.Parse(otomatikBilgilendirme.Ayar_Degeri) : false;
                        if (otomatikEpostaBilgilendirmeAktifMi)
                        {
                            string epostaMesaj = "eFinans Hata Bilgilendirme [ Fatura Numarası : " + item["FaturaNumarasi"] + " ]";
                            MailHelper.MailGonder(response, epostaMesaj, eFinansEnt, baglantiTmp);
                        }
                    }
                }
            }

            return ids;
        }
        /// <summary>
        /// Loads the XML file at the row's XmlDosyaYolu, turns it into model, adjusts it, and
        /// serializes it into xmlIcerik. It returns true when the output is non-empty. As a side
        /// effect it inserts or updates the recipient and stores it in the musteri field.
        /// </summary>
        public bool eFaturaXmlOlusturXml(ref Invoice model, DataRow fatura, string xslt, Tools.eF_Urun_Serileri faturaSeri, out string xmlIcerik, Tools.eF_Gonderilen_Faturalar pasifFatura, eFaturaKullaniciTipleri? kullaniciTipi = null)
        {
            xmlIcerik = string.Empty;
            musteri = null;
            XmlDocument xml = new XmlDocument();
            xml.Load(fatura["XmlDosyaYolu"].ToString());
            UrunTipleri tip = UrunTipleri.eFatura;
            // The model is read and written as e-archive only when the web-service setting and
            // preview mode are both on; otherwise it uses the e-invoice type.
            if(Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek && belgeyiGoster)
                tip = UrunTipleri.eArsiv;
            // Outside preview with the web-service setting on, the source e-archive document is
            // reissued as a TEMELFATURA e-invoice. The number is cleared, a new UUID is set, the
            // first "Gönderim Şekli:" note and the first .xslt attachment are removed, and the
            // signatures are dropped.
            if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek && belgeyiGoster == false)
            {
                model = new FaturaDonusturucu().XmliModeleCevir(false, UrunTipleri.eArsiv, xml.InnerXml);
                model.ProfileID = eFaturaSenaryolari.TEMELFATURA.ToString();
                model.ID = null;
                model.UUID = Guid.NewGuid().ToString();
                model.Notes.Remove(model.Notes.FirstOrDefault(x => x.Contains("Gönderim Şekli:")));
                model.AdditionalDocumentReferences.Remove(model.AdditionalDocumentReferences.FirstOrDefault(x => x.Attachment != null && x.Attachment.EmbeddedDocumentBinaryObject != null && x.Attachment.EmbeddedDocumentBinaryObject.Filename != null && x.Attachment.EmbeddedDocumentBinaryObject.Filename.ToLower().Contains(".xslt")));
                model.Signatures = null;
                // A reused passive invoice number takes precedence over drawing a new number from
                // the series; with no series, ID stays null.
                if (faturaSeri != null)
                {
                    if (pasifFatura != null)
                    {
                        // Only this method's parameter is cleared, so the series counter below is
                        // not advanced for a reused number.
                        faturaSeri = null;
                        model.ID = pasifFatura.Fatura_Numarasi;
                    }
                    else
                    {
                        // The number is prefix plus Yil plus the counter padded to nine digits,
                        // for example prefix "abc" and counter 42 give "ABC" + Yil + "000000042".
                        // en-US casing keeps "i" from becoming the Turkish dotted capital.
                        model.ID = faturaSeri.On_Ek.ToUpper(new System.Globalization.CultureInfo("en-US", false)) + faturaSeri.Yil + faturaSeri.Sayac.ToString().PadLeft(9, '0'); ;
                        // The counter is advanced in memory on the series object once its value is
                        // used.
                        faturaSeri.Sayac += 1;
                    }
                }
            }
            else
            {
                model = new FaturaDonusturucu().XmliModeleCevir(false, tip, xml.InnerXml);
            }

            model.schemaLocation = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2 UBL-Invoice-2.1.xsd";
            // The flag stays true only when no attachment file name contains ".xslt", and in that
            // case the chosen design is attached below.
            bool xsltEkieVarMi = true;
            foreach (var item in model.AdditionalDocumentReferences ?? new List<DocumentReference>())
            {
                if (item.Attachment != null && item.Attachment.EmbeddedDocumentBinaryObject != null && item.Attachment.EmbeddedDocumentBinaryObject.Filename != null && item.Attachment.EmbeddedDocumentBinaryObject.Filename.ToLower().Contains(".xslt"))
                {
                    xsltEkieVarMi = false;
                    break;
                }
            }
            if (xsltEkieVarMi)
            {
                if (model.AdditionalDocumentReferences == null)
                    model.AdditionalDocumentReferences = new List<DocumentReference>();

                // The attachment uses the invoice ID as its ID and file name, and carries the
                // Base64 design in Name.
                model.AdditionalDocumentReferences.Add(new DocumentReference()
                {
                    ID = new CombineId()
                    {
                        Id = model.ID
                    },
                    IssueDate = DateTime.Now.ToString(TarihFormatlari.DateTimeGIBFormatShort),
                    DocumentType = "XSLT",
                    Attachment = new Attachment()
                    {
                        EmbeddedDocumentBinaryObject = new EmbeddedDocumentBinaryObject()
                        {
                            CharacterSetCode = "UTF-8",
                            EncodingCode = "Base64",
                            Filename = model.ID + ".xslt",
                            MimeCode = "application/xml",
                            Name = xslt
                        }
                    }
                });
            }

            var profile = fatura["FaturaProfili"].ToString();
            var ihracat = eFaturaSenaryolari.IHRACAT.ToString();
            var yolcuBeraberFatura = eFaturaSenaryolari.YOLCUBERABERFATURA.ToString();
            // Export and passenger profiles look up the recipient under this fixed tax number
            // rather than the row's VknTckn.
            string vkntckn = (profile == ihracat || profile == yolcuBeraberFatura) ? "1460415308" : fatura["VknTckn"].ToString();
            var musteriKodu = fatura["MusteriKodu"].ToString();
            // The customer code is used as a filter only when the row has one; otherwise the first
            // matching recipient by tax number is taken.
            musteri = eFinansEnt.eF_Firma_Musterileri.Where(c => c.Belge_Tipi_Id == (int)BelgeTipleri.Fatura && c.Vkn_Tckn == vkntckn && c.Etiket_Tipi == (int)EtiketTipleri.Alici && (string.IsNullOrEmpty(musteriKodu) == false ? c.Musteri_Kodu == musteriKodu : true)).FirstOrDefault();

            // An existing match is updated, otherwise a new one is inserted. The result is what
            // the caller links to the saved record.
            musteri = MusteriEkleYadaGuncelle(musteri == null ? "Insert" : "Update", fatura, "Fatura");

            #region e-fatura virtual fatura testi
            // On the test system, for non-SGK invoices that are not export or passenger profiles,
            // the buyer's first VKN or TCKN identification is replaced with a fixed VKN. The
            // person details are dropped and the party name becomes the recipient's name.
            if(model.InvoiceTypeCode != FaturaTipleri.SGK.ToString())
            {
                if (Ayarlar.OrtamTipi == OrtamTipleri.TestSystem && profile != ihracat && profile != yolcuBeraberFatura)
                {
                    var accountingCustumerPartyRef = model.AccountingCustomerParty.Party.PartyIdentification.FirstOrDefault(x => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString());
                    accountingCustumerPartyRef.ID.Id = "3250566851";
                    accountingCustumerPartyRef.ID.SchemeId = SchemeIdTipleri.VKN.ToString();
                    model.AccountingCustomerParty.Party.Person = null;
                    model.AccountingCustomerParty.Party.PartyName = new PartyName()
                    {
                        Name = musteri.Adi
                    };
                }
            }
            #endregion

            // Extensions are removed before serializing, which also drops any signature block they
            // held.
            model.UBLExtensions = null;

            // The user type found by the caller, or null, is passed to the serializer along with
            // the chosen document type.
            xmlIcerik = new FaturaDonusturucu().ModeliXmleCevir(tip, model, kullaniciTipi);

            return !string.IsNullOrEmpty(xmlIcerik);
        }
    }
}
