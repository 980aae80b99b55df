/*
 * For each row in belgeler, picks an XSLT design, stamps barcodes into it, rebuilds the row's
 * credit note XML through eMMFaturaXmlOlusturXml, stores a zipped copy as an
 * eF_Gonderilen_Faturalar record and passes it to BelgeleriGonder.eMMFaturaGonder. Both methods
 * share instance state: lanraVoEnt as the data context, musteri set during XML building and read
 * when the record is made, and xmlIcerik and exception as outputs. When belgeyiGoster is set, the
 * first row that builds or fails ends the call with null, and nothing is saved. Otherwise a
 * failing row gets its error text written back into the row, and the loop moves on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml;
using selveLin.eMMService;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Document = iTextSharp.text.Document;
using Path = System.IO.Path;
using RelatedLocation = selveLin.eUBLDespatch.RelatedLocation;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// Returns the Id column of each row that was saved and handed to the send step, or null in
        /// preview mode.
        /// </summary>
        public List<int> eMMFaturalariGonderXml(Tools.eF_Erp_Baglantilari aktifBaglanti)
        {
            // Clears the shared outputs so a caller reading them after this call sees only this
            // run's values.
            xmlIcerik  = string.Empty;
            exception  = null;
            // The connection string is kept so the catch block can build a fresh context.
            var connStr = Ayarlar.EntityConnectionString("", false);
            int    sayac =  0;
            List<int> gonderilenBelgeIdleri = new List<int>();
            ProgressBar pbBilgilendirme = null;
            RadLabel    lblBilgilendirme = null;
            // The progress label and bar are optional and are looked up by name anywhere inside
            // frmMessage.
            if (frmMessage != null)
            {
                lblBilgilendirme = frmMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                pbBilgilendirme  = frmMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                lblBilgilendirme.Text = "";
                pbBilgilendirme.Value = 0;
            }
            // Default design from the connection's XSLT file id, used unless a row supplies its
            // own design.
            var xslt = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, aktifBaglanti.Xslt_Dosya_Id.Value);
            foreach (DataRow dr in belgeler)
            {
                // A per-row copy, so barcode replacements made for one row never carry into the
                // next row's template.
                String _xslt = xslt;
                sayac++;
                eF_Gonderilen_Faturalar gidenFatura = null;
                try
                {
                    // eğer eArşive mükellef gönderiliyorsa.
                    if (Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem && GenelMethodlar.eFaturaMukellefiMi(dr["VknTckn"].ToString()) == 1)
                        throw new Exception("e-fatura mükellefine, e-arşiv fatura düzenlenemez!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");

                    if (pbBilgilendirme != null)
                    {
                        // Integer percent: row 3 of 8 gives 300/8 = 37, shown as "%37 faturalar
                        // gönderiliyor 3/8".
                        lblBilgilendirme.Text = @"%" + (sayac*100)/(belgeler.Count) + @" faturalar gönderiliyor " + sayac + @"/" + belgeler.Count();
                        pbBilgilendirme.Value = (sayac*100)/(belgeler.Count);
                    }
                    // A missing or non-DateTime value throws here and is recorded on the row by
                    // the catch block.
                    var faturaTarihi = (DateTime)dr["FaturaTarihi"];
                    #region AlternatifCoklu Dizaynlar

                    // Design order: a file path on the row is read directly; otherwise, with
                    // multi-design on, a rule is found from the row, its date and the series;
                    // otherwise the default stays.
                    var dizaynYolu = dr["XsltDizaynDosyaYolu"].ToString();
                    if (string.IsNullOrEmpty(dizaynYolu))
                    {
                        if (Ayarlar.EmmCokluDizaynKullanimiAktifMi)
                        {
                            // The series is the first three characters of the ERP number, so
                            // "ABC2024000000001" gives "ABC"; a shorter number throws and the row
                            // fails.
                            var seri      = dr["FaturaNumarasi"].ToString().Substring(0, 3);
                            var dizaynRow = eMMFaturaDizaynDosyasiGetir(dr, faturaTarihi, seri);

                            // A matching rule with no file attached stops this row.
                            if (dizaynRow.eF_Dosyalar == null)
                                throw new Exception(
                                    "e-MM fatura dizayn kuralı bulundu fakat dizayn dosyası tanımlı değil!<br/><br/>Ürün dizayn listesinden dizayn tanımlayınız");

                            _xslt = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, dizaynRow.Xslt_Dosya_Id.Value);
                        }
                    }
                    else
                    {
                        _xslt = new StreamReader(dizaynYolu).ReadToEnd();
                    }

                    if (Ayarlar.EmmBarkodlanacakBilgiler.Length > 0)
                    {
                        // Each comma-separated entry names a row column; setting "Tutar" replaces
                        // "#Barcode_Tutar#" with a barcode built from that column's value. An
                        // unknown column name throws and fails the row.
                        foreach (var s in Ayarlar.EmmBarkodlanacakBilgiler.Split(','))
                        {
                            var barkod = GenelMethodlar.BarkodOlustur(dr[s].ToString());
                            _xslt = _xslt.Replace("#Barcode_"+s.ToString()+"#", barkod);
                        }
                    }
                    #endregion
                    string xsltBase64     = GenelMethodlar.Base64OlarakKodla(_xslt);
                    // Cleared so the builder's customer lookup sets it for this row only.
                    musteri               = null;
                    CreditNote model               = null;
                    String                                _xmlIcerik  = string.Empty;
                    // A false result (empty XML) skips the row with no record and no error text.
                    if (eMMFaturaXmlOlusturXml(ref model, dr, xsltBase64, out _xmlIcerik)) // Alertnatif dizayn kısmı işleniyor..
                    {
                        // Preview mode exposes the first built XML and returns before anything is
                        // saved or sent.
                        if (belgeyiGoster)
                        {
                            xmlIcerik = _xmlIcerik;
                            return null;
                        }

                        // Text fields are cut by SubString to fixed lengths; the record starts as
                        // successfully sent and awaiting a status query. PayableAmount is read
                        // without a guard, so a missing total fails the row.
                        gidenFatura = new eF_Gonderilen_Faturalar
                        {
                            Urun_Id                   = (int)UrunTipleri.eMM,
                            Internet_Satis_Faturasi_Mi = (bool)dr["InternetSatisFaturasiMi"],
                            Gonderim_Tipi             = dr["TransferTipi"] as string,
                            Firma_Id = firma.Id,
                            Eklenme_Tarihi = DateTime.Now,
                            eF_Firma_Musterileri = musteri,
                            Durum_Kodu = (int)DurumKodu.Aktif,
                            Para_Birimi  = GenelMethodlar.SubString(model.DocumentCurrencyCode.Name,10),
                            Fatura_Numarasi = GenelMethodlar.SubString(model.ID,100),
                            Irsaliye_Numarasi =
                                model.DespatchDocumentReferences == null
                                    ? ""
                                    : string.Join(",",
                                        model.DespatchDocumentReferences.Where(
                                            x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id))
                                            .Select(x => x.ID.Id)
                                            .ToList()),
                            Erp_Fatura_Numarasi = dr["FaturaNumarasi"] as string,
                            Erp_Fatura_Numarasi_Index = dr["FaturaNumarasi"] as string,
                            Gonderilme_Sayisi = 0,
                            Fatura_Profili               = GenelMethodlar.SubString(model.ProfileID,20),
                            Fatura_Tipi               = GenelMethodlar.SubString(model.CreditNoteTypeCode,20),
                            Odenecek_Tutar                  = Convert.ToDecimal(model.LegalMonetaryTotal.PayableAmount.Value),
                            Ettn_Numarasi                   = GenelMethodlar.SubString(model.UUID.ToString(),100),
                            Kaynak = 5,
                            Fatura_Tarihi                   = Convert.ToDateTime(model.IssueDate),
                            Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor",
                            Gonderilme_Durum_Kodu           = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili,
                            Onaylanma_Tarihi                = DateTime.Now,
                            Erp_Fatura_Id                   = dr["ErpFaturaId"].ToString(),
                            Ortam_Tipi                      = (int) Ayarlar.OrtamTipi
                        };
                        // Year and month come from the model's IssueDate, not from the row's
                        // FaturaTarihi.
                        gidenFatura.Fatura_Yili = gidenFatura.Fatura_Tarihi.Year;
                        gidenFatura.Fatura_Ayi  = gidenFatura.Fatura_Tarihi.Month;
                        // Each of these totals has its own try, so a missing amount or a
                        // non-decimal column leaves that field unset instead of failing the row.
                        try
                        {
                            gidenFatura.Vergi_Tutari = Math.Round((decimal)dr["ToplamVergi"],2);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            gidenFatura.Vergi_Haric_Tutar = Convert.ToDecimal(model.LegalMonetaryTotal.TaxExclusiveAmount.Value);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        { 
                            gidenFatura.Vergi_Dahil_Tutar = Convert.ToDecimal(model.LegalMonetaryTotal.TaxInclusiveAmount.Value); 
                        }
                        catch (Exception) 
                        {}
                        try 
                        {
                            gidenFatura.Iskonto_Tutari = Convert.ToDecimal(model.LegalMonetaryTotal.AllowanceTotalAmount.Value);
                        }
                        catch (Exception)
                        { }

                        // The same UTF-8 bytes are zipped as "<ETTN>.xml" for storage and sent
                        // unzipped.
                        var data = System.Text.UTF8Encoding.UTF8.GetBytes(_xmlIcerik);
                        var file = new eF_Dosyalar();
                        file.Dosya               = GenelMethodlar.XmlDosyasiniZiple(gidenFatura.Ettn_Numarasi + ".xml", data);
                        file.Uzanti              = ".zip";
                        file.Guncellenme_Tarihi  = DateTime.Now;
                        lanraVoEnt.eF_Dosyalar.Add(file);
                        gidenFatura.eF_Dosyalar = file;
                        lanraVoEnt.eF_Gonderilen_Faturalar.Add(gidenFatura);
                        // The record is saved before sending, so an exception from the send step
                        // leaves the saved record and its Id in the result while the row also gets
                        // error text.
                        lanraVoEnt.SaveChanges();
                        gonderilenBelgeIdleri.Add((int)dr["Id"]);
                        BelgeleriGonder.eMMFaturaGonder(lanraVoEnt, eMMService, gidenFatura, data);
                    }
                }
                catch (Exception ex)
                {
                    // A new context drops entities added before a failed save, so the next row's
                    // SaveChanges does not try them again.
                    lanraVoEnt = new Entities(connStr);
                    // In preview mode the error is handed to the caller through exception instead
                    // of being written to the row.
                    if (belgeyiGoster)
                    {
                        exception = ex;
                        return null;
                    }
                    var filePath = "";
                    // A logging failure is ignored so it cannot hide the original error.
                    try
                    {
                        filePath = Logger.WriteLineError(false,"FaturaNumarası : "+dr["FaturaNumarasi"].ToString(), ex, false);
                    }
                    catch
                    {
                    }
                    var stackTrace = "";
                    if (ex.Source != null) stackTrace += "Source : " + ex.Source + "<br/><br/>";
                    if (ex.TargetSite != null) stackTrace = stackTrace + "TargetSite : " + ex.TargetSite + "<br/><br/>";
                    if (ex.StackTrace != null) stackTrace += "StackTrace : " + ex.StackTrace + "<br/><br/>";
                    // HTML text with the ERP identifiers, then the message of every exception in
                    // the inner chain, outermost first.
                    string description = "";
                    description += "Erp Fatura Id : "+dr["ErpFaturaId"]+"<br/>";
                    description += "Erp Belge Numarası : " + dr["ErpBelgeNumarasi"] + "<br/>";
                    description += "Erp Fatura Numarası : " + dr["FaturaNumarasi"] + "<br/>";
                    description += "<br/>";
                    while (ex != null)
                    {
                        description += ex.Message + "<br/><br/>";
                        ex = ex.InnerException;
                    }
                    
                    // Written back so the caller can show why this row was not sent.
                    dr["BelgeDurumAciklamasi"] = description;
                }
            }
            return gonderilenBelgeIdleri;
        }

        /// <summary>
        /// Loads the XML file named by the row, turns it into a CreditNote, makes sure an XSLT
        /// attachment is present, resolves and saves the customer, adds a delivery note and, on the
        /// test system, replaces the buyer. It then writes the model back to XML and reports
        /// whether that produced any text.
        /// </summary>
        public bool eMMFaturaXmlOlusturXml(ref CreditNote model, DataRow fatura,string xslt, out string xmlIcerik)
        {
            xmlIcerik = string.Empty;
            musteri = null;
            var xmlBelgesi = new XmlDocument();
            xmlBelgesi.Load(fatura["XmlDosyaYolu"].ToString());
            model = new MustahsilMakbuzuDonusturucu().XmliModeleCevir(false, xmlBelgesi.InnerXml);

            // The first attachment whose file name contains ".xslt", in any case, counts as the
            // design; the XML's own design is then kept and the xslt argument is not used.
            bool xsltEklenecek = true;
            foreach (var reference in model.AdditionalDocumentReferences ?? new List<DocumentReference>())
            {
                if (reference.Attachment != null && reference.Attachment.EmbeddedDocumentBinaryObject != null && reference.Attachment.EmbeddedDocumentBinaryObject.Filename != null && reference.Attachment.EmbeddedDocumentBinaryObject.Filename.ToLower().Contains(".xslt"))
                {
                    xsltEklenecek = false;
                    if (string.IsNullOrEmpty(reference.DocumentType))
                    {
                        reference.DocumentType = "XSLT";
                    }
                    break;
                }
            }
            if (xsltEklenecek)
            {
                // A model without references skips the loop above and gets a new list here.
                if (model.AdditionalDocumentReferences == null)
                    model.AdditionalDocumentReferences = new List<DocumentReference>();

                // The new attachment carries the invoice ID, a file named "<ID>.xslt" and the
                // Base64 design in Name.
                model.AdditionalDocumentReferences.Add(
                    new DocumentReference
                    {
                        ID = new CombineId() { Id = model.ID },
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

            var model_vknTckn = fatura["VknTckn"].ToString();
            var model_musteriKodu = fatura["MusteriKodu"].ToString();
            // The listed repeated-digit tax numbers never match a stored buyer, so those rows
            // always go to the insert path; the customer code narrows the match only when it is
            // not empty.
            musteri = lanraVoEnt.eF_Firma_Musterileri.Where(c => c.Belge_Tipi_Id == (int)BelgeTipleri.Fatura && model_vknTckn != "11111111111" && model_vknTckn != "1111111111" && model_vknTckn != "00000000000" && model_vknTckn != "0000000000" && model_vknTckn != "22222222222" && model_vknTckn != "2222222222" && c.Vkn_Tckn == model_vknTckn && c.Etiket_Tipi == (int)EtiketTipleri.Alici && (string.IsNullOrEmpty(model_musteriKodu) == false ? c.Musteri_Kodu == model_musteriKodu : true)).FirstOrDefault();
            // Chooses insert or update from the lookup result, and musteri takes the returned
            // entity.
            musteri = MusteriEkleYadaGuncelle(musteri == null ? "Insert" : "Update", fatura, TarifeTipi.Fatura.ToString());

            if (model.Notes == null)
                model.Notes = new List<string>();
            // Added only when no note starts with "Gönderim Şekli:", so an existing note is left
            // as it is.
            if (model.Notes.FirstOrDefault(x => x.StartsWith("Gönderim Şekli:")) == null)
                model.Notes.Add("Gönderim Şekli:ELEKTRONIK");

            #region Test sisteminde gerçek bir vergi numarasına gönderim yapmaya izin verilmemektedir...
            // On the test system the buyer's VKN or TCKN entry is replaced by a fixed VKN, the
            // person block is removed and the party name becomes the stored customer's name.
            if (Ayarlar.OrtamTipi == OrtamTipleri.TestSystem)
            {
                PartyIdentification item = model.AccountingCustomerParty.Party.PartyIdentification.FirstOrDefault(x => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString());
                item.ID.Id = "3250566851";
                item.ID.SchemeId = SchemeIdTipleri.VKN.ToString();
                model.AccountingCustomerParty.Party.Person = null;
                model.AccountingCustomerParty.Party.PartyName =
                    new PartyName
                    {
                        Name = musteri.Adi
                    };
            }

            #endregion

            xmlIcerik = new MustahsilMakbuzuDonusturucu().ModeliXmleCevir(model);
            // True only when writing the model back produced text; the caller skips the row
            // otherwise.
            return !string.IsNullOrEmpty(xmlIcerik);
        }
    }
}
