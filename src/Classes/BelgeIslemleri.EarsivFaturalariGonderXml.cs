/*
 * Sends the loaded invoice rows as e-Arşiv invoices. For each DataRow in belgeler, it picks an
 * XSLT design and embeds it in a UBL invoice built from the row's XML file. It then saves a zipped
 * copy and a sent-invoice record, and passes both to BelgeleriGonder for sending.
 * eArsivFaturalariGonderXml runs the loop and the progress display, while
 * eArsivFaturaXmlOlusturXml builds the XML and sets the shared musteri field that the caller
 * stores on the record. In preview mode (belgeyiGoster), the first row's XML or error is left in
 * xmlIcerik or exception and null is returned without sending anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using selveLin.Tools;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Telerik.WinControls.UI;
using selveLin.Properties;
using System.ServiceModel;
using selveLin.eArsivService;
using System.Data.Entity;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// Returns the Ids of rows whose record was saved, or null in preview mode. A row that
        /// fails at any step is logged, gets an error text in its BelgeDurumAciklamasi column, and
        /// the loop carries on with the next row.
        /// </summary>
        public List<int> eArsivFaturalariGonderXml(eF_Erp_Baglantilari aktifBaglanti)
        {
            // Clears the class-level outputs so a preview run never reports XML or an error left
            // over from an earlier call.
            xmlIcerik = string.Empty;
            exception = null;
            // Kept so the entity context can be rebuilt in the catch block after a failed row.
            var SqlConstr = Ayarlar.EntityConnectionString("", false);
            int belgeSayac = 0;
            List<int> sonuc = new List<int>();
            ProgressBar pb = null;
            RadLabel lbl = null;
            if (frmMessage != null)
            {
                lbl = frmMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                pb = frmMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                lbl.Text = "";
                pb.Value = 0;
            }

            // The connection's default design is loaded once, and every row starts from it.
            var varsayilanXslt = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, aktifBaglanti.Xslt_Dosya_Id.Value);
            foreach (var dr in belgeler)
            {
                // Each row works on its own copy, so a row-specific design or barcode replacement
                // does not carry over to the next row.
                var xslt = varsayilanXslt;
                belgeSayac++;
                eF_Gonderilen_Faturalar mdl = null;
                try
                {

                    // Only checked on the live system; eFaturaMukellefiMi returning 1 throws,
                    // which sends the row down the logging path in the catch block.
                    if (Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem && GenelMethodlar.eFaturaMukellefiMi(dr["VknTckn"].ToString()) == 1)
                        throw new Exception("e-fatura mükellefine, e-arşiv fatura düzenlenemez!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");

                    if (null != pb)
                    {
                        // Integer percentage: the 3rd of 8 rows gives 3*100/8 = 37.
                        lbl.Text = "%" + (belgeSayac * 100 / belgeler.Count) + " faturalar gönderiliyor " + belgeSayac + "/" + "" + belgeler.Count();
                        pb.Value = belgeSayac * 100 / belgeler.Count;
                    }

                    #region Xslt

                    DateTime faturaTarihi = (DateTime)dr["FaturaTarihi"];
                    var dizaynDosyaYolu = dr["XsltDizaynDosyaYolu"].ToString();

                    // Design priority: a file path on the row wins; otherwise, when multi-design
                    // is enabled, a rule is matched by invoice date and the first three characters
                    // of the invoice number; otherwise the default stays.
                    if (string.IsNullOrEmpty(dizaynDosyaYolu))
                    {
                        if (Ayarlar.EarsivCokluDizaynKullanimiAktifMi)
                        {
                            // Substring(0, 3) throws on an invoice number shorter than three
                            // characters, failing that row.
                            var faturaNumarasi = dr["FaturaNumarasi"].ToString().Substring(0, 3);
                            var dizayn = eArsivFaturaDizaynDosyasiGetir(dr, faturaTarihi, faturaNumarasi);
                            if (dizayn.eF_Dosyalar == null)
                            {
                                throw new Exception("e-Arşiv fatura dizayn kuralı bulundu fakat dizayn dosyası tanımlı değil!<br/><br/>Ürün dizayn listesinden dizayn tanımlayınız");
                            }
                            xslt = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, dizayn.Xslt_Dosya_Id.Value);
                        }
                    }
                    else
                    {
                        var fileStream = new StreamReader(dizaynDosyaYolu);
                        xslt = fileStream.ReadToEnd();
                    }

                    // The setting is a comma-separated list of column names. For the field
                    // FaturaNumarasi, the placeholder #Barcode_FaturaNumarasi# in the XSLT is
                    // replaced with the barcode result built from that column's value.
                    if (Ayarlar.EarsivBarkodlanacakBilgiler.Length > 0)
                    {
                        foreach (var field in Ayarlar.EarsivBarkodlanacakBilgiler.Split(','))
                        {
                            var barcodeUrl = GenelMethodlar.BarkodOlustur(dr[field].ToString());
                            xslt = xslt.Replace("#Barcode_" + field.ToString() + "#", barcodeUrl);
                        }
                    }

                    // Encoded as Base64 because it is embedded as attachment content inside the
                    // invoice.
                    var xsltContent = GenelMethodlar.Base64OlarakKodla(xslt);

                    #endregion

                    #region Fatura

                    // Cleared here because eArsivFaturaXmlOlusturXml sets it, and the record below
                    // attaches whatever it holds.
                    musteri = null;
                    Invoice model = null;
                    var xmlData = string.Empty;
                    // A false return (empty XML) skips saving without throwing, so the row is
                    // neither in the result nor marked as failed.
                    if (eArsivFaturaXmlOlusturXml(ref model, dr, xsltContent, out xmlData))
                    {
                        // Preview stops at the first row that builds successfully, before anything
                        // is saved or sent.
                        if (belgeyiGoster)
                        {
                            xmlIcerik = xmlData;
                            return null;
                        }

                        mdl = new eF_Gonderilen_Faturalar();
                        mdl.Urun_Id = (int)UrunTipleri.eArsiv;
                        mdl.Internet_Satis_Faturasi_Mi = (bool)dr["InternetSatisFaturasiMi"];
                        mdl.Gonderim_Tipi = dr["TransferTipi"] as string;
                        mdl.Firma_Id = firma.Id;
                        mdl.Eklenme_Tarihi = DateTime.Now;
                        mdl.eF_Firma_Musterileri = musteri;
                        mdl.Durum_Kodu = (int)DurumKodu.Aktif;
                        mdl.Para_Birimi = GenelMethodlar.SubString(model.DocumentCurrencyCode.Name, 10);
                        mdl.Fatura_Numarasi = GenelMethodlar.SubString(model.ID, 100);
                        // Joins the non-empty despatch ids with commas, for example "IRS1,IRS2";
                        // with no references the field is an empty string.
                        mdl.Irsaliye_Numarasi = model.DespatchDocumentReferences != null ? string.Join(",", model.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList()) : "";
                        mdl.Erp_Fatura_Numarasi = dr["FaturaNumarasi"] as string;
                        mdl.Erp_Fatura_Numarasi_Index = mdl.Erp_Fatura_Numarasi;
                        mdl.Gonderilme_Sayisi = 0;
                        mdl.Fatura_Profili = GenelMethodlar.SubString(model.ProfileID, 20);
                        mdl.Fatura_Tipi = GenelMethodlar.SubString(model.InvoiceTypeCode, 20);
                        mdl.Odenecek_Tutar = model.LegalMonetaryTotal.PayableAmount.Value;
                        // Each optional amount is wrapped in its own try, so a missing total or a
                        // non-decimal ToplamVergi leaves only that field unset instead of failing
                        // the row.
                        try
                        {
                            mdl.Vergi_Tutari = Math.Round((decimal)dr["ToplamVergi"], 2);
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            mdl.Vergi_Haric_Tutar = model.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            mdl.Vergi_Dahil_Tutar = model.LegalMonetaryTotal.TaxInclusiveAmount.Value;
                        }
                        catch (Exception)
                        {

                        }

                        try
                        {
                            mdl.Iskonto_Tutari = model.LegalMonetaryTotal.AllowanceTotalAmount.Value;
                        }
                        catch (Exception)
                        {
                        }

                        // The ETTN comes from the invoice UUID and also names the XML entry inside
                        // the zip.
                        mdl.Ettn_Numarasi = GenelMethodlar.SubString(model.UUID.ToString(), 100);
                        mdl.Kaynak = 5;
                        mdl.Fatura_Tarihi = Convert.ToDateTime(model.IssueDate);
                        mdl.Fatura_Yili = mdl.Fatura_Tarihi.Year;
                        mdl.Fatura_Ayi = mdl.Fatura_Tarihi.Month;
                        mdl.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                        // The record is stored as sent and awaiting query before the actual send
                        // call below.
                        mdl.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                        mdl.Onaylanma_Tarihi = DateTime.Now;
                        mdl.Erp_Fatura_Id = dr["ErpFaturaId"].ToString();
                        mdl.Ortam_Tipi = (int)Ayarlar.OrtamTipi;

                        // The same UTF-8 bytes are used for the zipped copy and for the send.
                        var data = System.Text.Encoding.UTF8.GetBytes(xmlData);

                        var dosya = new eF_Dosyalar();
                        dosya.Dosya = GenelMethodlar.XmlDosyasiniZiple(mdl.Ettn_Numarasi + ".xml", data);
                        dosya.Uzanti = ".zip";
                        dosya.Guncellenme_Tarihi = DateTime.Now;
                        lanraVoEnt.eF_Dosyalar.Add(dosya);

                        mdl.eF_Dosyalar = dosya;
                        lanraVoEnt.eF_Gonderilen_Faturalar.Add(mdl);
                        // The record is saved and the Id added to the result before sending, so if
                        // the send throws, the record stays saved and the Id stays in the list
                        // while the catch block still logs the row.
                        lanraVoEnt.SaveChanges();
                        sonuc.Add((int)dr["Id"]);

                        BelgeleriGonder.eArsivFaturaGonder(lanraVoEnt, eArsivService, mdl, data);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Replacing the context discards entities added during the failed attempt, so
                    // a later row's SaveChanges does not save them.
                    lanraVoEnt = new Entities(SqlConstr);
                    if (belgeyiGoster)
                    {
                        exception = ex;
                        return null;
                    }

                    string logKlasorYolu = "";
                    // Errors from logging are swallowed; logKlasorYolu then stays empty and is
                    // passed to the mail as is.
                    try
                    {
                        logKlasorYolu = Logger.WriteLineError(false, "FaturaNumarası : " + dr["FaturaNumarasi"].ToString(), ex, false);
                    }
                    catch
                    {
                    }

                    var msg = "";
                    if (ex.Source != null)
                    {
                        msg += "Source : " + ex.Source + "<br/><br/>";
                    }

                    if (ex.TargetSite != null)
                    {
                        msg += "TargetSite : " + ex.TargetSite + "<br/><br/>";
                    }

                    if (ex.StackTrace != null)
                    {
                        msg += "StackTrace : " + ex.StackTrace + "<br/><br/>";
                    }
                    var faturaId = "";
                    faturaId += "Erp Fatura Id : " + dr["ErpFaturaId"] + "<br/>";
                    faturaId += "Erp Belge Numarası : " + dr["ErpBelgeNumarasi"] + "<br/>";
                    faturaId += "Erp Fatura Numarası : " + dr["FaturaNumarasi"] + "<br/>";
                    faturaId += "<br/>";
                    // Walks the inner-exception chain, adding each message, outermost first.
                    while (ex != null)
                    {
                        faturaId += ex.Message + "<br/><br/>";
                        ex = ex.InnerException;
                    }
                    dr["BelgeDurumAciklamasi"] = faturaId;

                    #region MailGonder
                    // Mail is sent only when automatic sending is on and the connection setting
                    // Email_Bilgilendirme_Aktif_Mi holds true; a missing or empty setting counts
                    // as off.
                    if (Ayarlar.eArsivFaturalariOtomatikGondermeAktifMi)
                    {
                        var baglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 2, 0);

                        var ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Email_Bilgilendirme_Aktif_Mi");
                        var aktifMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : false;
                        if (aktifMi)
                        {
                            var konu = "lanraVo Hata Bilgilendirme [ Fatura Numarası : " + dr["FaturaNumarasi"] + " ]";
                            MailHelper.MailGonder(logKlasorYolu, konu, lanraVoEnt, baglanti, false);
                        }
                    }
                    #endregion
                }
            }
            return sonuc;
        }
           
        /// <summary>
        /// Loads the row's XML file into an Invoice and makes sure it carries an XSLT attachment.
        /// It then matches the customer and inserts or updates it, adds a delivery note, and
        /// serialises the result. Returns true when the produced XML is non-empty; model and
        /// xmlIcerik are both outputs.
        /// </summary>
        public bool eArsivFaturaXmlOlusturXml(ref Invoice model, DataRow fatura, string xslt, out  string xmlIcerik)
        {
            xmlIcerik = string.Empty;
            musteri = null;
            XmlDocument xmlDo = new XmlDocument();
            xmlDo.Load((fatura["XmlDosyaYolu"]).ToString());
            model = new FaturaDonusturucu().XmliModeleCevir(false, UrunTipleri.eArsiv, xmlDo.InnerXml);
            model.schemaLocation = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2 UBL-Invoice-2.1.xsd";

            // If an attachment's file name contains ".xslt" (case-insensitive), that attachment is
            // kept and the passed XSLT is not added; only an empty DocumentType on it is filled
            // in.
            bool xslt_Ekle = true;
            foreach (var item in model.AdditionalDocumentReferences)
            {
                if (item.Attachment != null && item.Attachment.EmbeddedDocumentBinaryObject != null
                    && item.Attachment.EmbeddedDocumentBinaryObject.Filename != null
                    && item.Attachment.EmbeddedDocumentBinaryObject.Filename.ToLower().Contains(".xslt"))
                {
                    xslt_Ekle = false;
                    if (string.IsNullOrEmpty(item.DocumentType))
                    {
                        item.DocumentType = "XSLT";
                    }
                    break;
                }
            }

            if (xslt_Ekle)
            {
                if (model.AdditionalDocumentReferences == null)
                    model.AdditionalDocumentReferences = new List<DocumentReference>();

                // The new attachment is keyed by the invoice ID, so ID "ABC001" gives file name
                // "ABC001.xslt", and the Base64 XSLT text goes into Name.
                model.AdditionalDocumentReferences.Add(new DocumentReference
                {
                    ID = new CombineId { Id = model.ID },
                    IssueDate = DateTime.Now.ToString(TarihFormatlari.DateTimeGIBFormatShort),
                    DocumentType = "XSLT",
                    Attachment = new Attachment
                    {
                        EmbeddedDocumentBinaryObject = new EmbeddedDocumentBinaryObject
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
            // Looks for a Fatura-type customer by VKN/TCKN, or by customer code when one is given.
            // When VknTckn equals one of the listed values, the query matches nothing and the
            // customer is inserted.
            var vknTckn = fatura["VknTckn"].ToString();
            var musteriKodu = fatura["MusteriKodu"].ToString();
            musteri = lanraVoEnt.eF_Firma_Musterileri
                .Where(c => c.Belge_Tipi_Id == (int)BelgeTipleri.Fatura
                                && vknTckn != "11111111111"
                                && vknTckn != "1111111111" && vknTckn != "00000000000" && vknTckn != "0000000000" && vknTckn != "22222222222" && vknTckn != "2222222222"
            && (c.Vkn_Tckn == vknTckn
            || (!string.IsNullOrEmpty(musteriKodu)
            && c.Musteri_Kodu == musteriKodu)
             )).FirstOrDefault();

            // Chooses Insert when no customer matched and Update otherwise; the result is kept in
            // musteri for the caller's record.
            musteri = MusteriEkleYadaGuncelle(musteri == null ? "Insert" : "Update", fatura, "Fatura");

            if (model.Notes == null) model.Notes = new List<string>();
            // The delivery note is added only when no note already starts with "Gönderim Şekli:".
            if (model.Notes.FirstOrDefault(x => x.StartsWith("Gönderim Şekli:")) == null) model.Notes.Add("Gönderim Şekli:ELEKTRONIK");

            // On the test system, the buyer's VKN/TCKN identification is replaced with a fixed
            // VKN, the person block is removed, and the party name is set from the saved customer.
            if (Ayarlar.OrtamTipi == OrtamTipleri.TestSystem)
            {
                PartyIdentification tag = model.AccountingCustomerParty.Party.PartyIdentification.FirstOrDefault(x => x.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || x.ID.SchemeId == SchemeIdTipleri.TCKN.ToString());
                tag.ID.Id = "3250566851";
                tag.ID.SchemeId = SchemeIdTipleri.VKN.ToString();
                model.AccountingCustomerParty.Party.Person = null;

                model.AccountingCustomerParty.Party.PartyName = new PartyName()
                {
                    Name = musteri.Adi
                };
            }

            // Extensions are cleared before serialising the model back to XML.
            model.UBLExtensions = null;
            xmlIcerik = new FaturaDonusturucu().ModeliXmleCevir(UrunTipleri.eArsiv, model);


            return !string.IsNullOrEmpty(xmlIcerik);
        }
    }
}
