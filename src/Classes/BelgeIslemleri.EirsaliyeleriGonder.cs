/*
 * Turns each ERP despatch row in belgeler into an e-despatch (e-irsaliye) XML, using its matching
 * detail rows from belgeDetaylari, and either returns that XML for preview or stores and sends it.
 * The XSLT template is loaded once and given per-document barcode images, then Base64-encoded and
 * passed with the row to eIrsaliyeXmlOlustur. In send mode each built document gets an
 * eF_Gonderilen_Irsaliyeler record with the zipped XML attached, is saved through the shared
 * lanraVoEnt context and is handed to BelgeleriGonder.eIrsaliyeGonder. A failure on one document
 * replaces the context, writes an HTML error text into that row's BelgeDurumAciklamasi column, and
 * moves on to the next document. The fields xmlIcerik and exception carry preview output and
 * preview errors back to the caller.
 */
using selveLin.eFaturaService;
using selveLin.Properties;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Migrations;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

using System.Text;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using System.Management;
using FirebirdSql.Data.FirebirdClient;
using NReco.PdfGenerator;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        public List<int> eIrsaliyeleriGonder(eF_Erp_Baglantilari aktifBaglanti)
        {
            // Both output fields are cleared first, so after the call the caller sees only this
            // run's preview XML or preview error.
            xmlIcerik = string.Empty;
            exception = null;
            // Kept so the catch block can build a fresh context after a failed save.
            string entitiyConnection = Ayarlar.EntityConnectionString("");
            int i = 0;
            List<int> gonderilebilecekBelgeIdleri = new List<int>();
            IrsaliyeDonusturucu irsaliyeDonusturucu = new IrsaliyeDonusturucu();

            ProgressBar pbBilgilendirme = null;
            RadLabel lblBilgilendirme = null;
            // Progress controls are looked up by name anywhere under frmMessage. When no form is
            // set, both stay null and every progress update below is skipped.
            if (frmMessage != null)
            {
                lblBilgilendirme = frmMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                pbBilgilendirme = frmMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                lblBilgilendirme.Text = "";
                pbBilgilendirme.Value = 0;
            }



            // Loaded once for the whole batch. Each document then starts from this text with its
            // barcode placeholders still in place.
            string xsltDosyasi = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, aktifBaglanti.Xslt_Dosya_Id.Value);

            foreach (var belge in belgeler)
            {
                // Strings are immutable, so barcode replacements made for one document never reach
                // the template used by the next.
                string xsltDosyasiContent = xsltDosyasi;
                i++;

                eF_Urun_Serileri aktifUrunSeri = null;
                eF_Gonderilen_Irsaliyeler pasifIrsaliye = null;

                try
                {
                    // All detail rows whose IrsaliyeID equals this document's Id.
                    List<DataRow> irsaliyeDetaylari = belgeDetaylari.AsEnumerable().Where(x => (int?)x["IrsaliyeID"] == (int?)belge["Id"]).ToList();
                    // Every detail row must report the same ERP line count, and that count must
                    // equal the number of rows found. For example, three rows each saying 3 pass,
                    // while two rows saying 3 throw. With no rows at all, Distinct().Count() is 0,
                    // so the check throws before rows[0] is read.
                    if (irsaliyeDetaylari.Select(x => (int)x["ErpIrsaliyeKalemSayisi"]).Distinct().Count() != 1 || irsaliyeDetaylari.Count() != (int)irsaliyeDetaylari[0]["ErpIrsaliyeKalemSayisi"])
                        throw new Exception(belge["IrsaliyeNumarasi"] + " nolu irsaliyenin kalem sayıları tutarsız, tekrar deneyiniz!");

                    if (pbBilgilendirme != null)
                    {
                        // Integer percentage. With 3 documents, i = 1 gives 33, i = 2 gives 66 and
                        // i = 3 gives 100.
                        lblBilgilendirme.Text = "%" + ((i * 100) / belgeler.Count()).ToString() + " irsaliyeler gönderiliyor " + i + "/" + belgeler.Count();
                        pbBilgilendirme.Value = (i * 100) / belgeler.Count();
                    }

                    // The setting is a comma-separated list of column names. For each one, the
                    // placeholder "#Barcode_<column>#" in the template is replaced with a barcode
                    // built from that column's value. A name that is not a column of the row
                    // throws, and the catch block handles the document as a failure.
                    if (Ayarlar.EirsaliyeBarkodlanacakBilgiler.Length > 0)
                    {
                        foreach (string bilgi in Ayarlar.EirsaliyeBarkodlanacakBilgiler.Split(','))
                        {
                            string barcodedContent = GenelMethodlar.BarkodOlustur(belge[bilgi].ToString());
                            xsltDosyasiContent = xsltDosyasiContent.Replace("#Barcode_" + bilgi.ToString() + "#", barcodedContent);
                        }
                    }
                    // The XML builder receives the customised template in Base64 form.
                    string base64EncodeXslt = GenelMethodlar.Base64OlarakKodla(xsltDosyasiContent);

                    // Reset per document so the record built below does not carry a customer left
                    // over from an earlier iteration.
                    musteri = null;
                    string guId = string.Empty;


                    eF_Gonderilen_Irsaliyeler aktifIrsaliye = null;
                    DateTime tarih = (DateTime)belge["IrsaliyeTarihi"];

                    // Seri Alma İşlemi
                    if (Ayarlar.EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin)
                    {
                        // Only when the connector assigns numbers is a product series looked up
                        // for the document date. Otherwise aktifUrunSeri stays null when the XML
                        // is built.
                        Tuple<eF_Urun_Serileri, eF_Gonderilen_Irsaliyeler> serSecimResult = GenelMethodlar.eIrsaliyeSeriVeyaPasifIrsaliyeGetir(lanraVoEnt, belge, tarih);
                        aktifUrunSeri = serSecimResult.Item1; pasifIrsaliye = serSecimResult.Item2;
                    }


                    DespatchAdvice despatchAdvice = new DespatchAdvice();
                    // The XML text comes back in guId. When the builder returns false, nothing is
                    // saved, no error text is written and the id is not returned, so the loop
                    // simply moves on.
                    bool xmlOlusti = eIrsaliyeXmlOlustur(despatchAdvice, belge, irsaliyeDetaylari, base64EncodeXslt, aktifUrunSeri, out guId);

                    if (xmlOlusti)
                    {
                        // In preview mode the method stops at the first document whose XML builds,
                        // and hands that XML to the caller through xmlIcerik.
                        if (belgeyiGoster)
                        {
                            xmlIcerik = guId;
                            return gonderilebilecekBelgeIdleri;
                        }

                        aktifIrsaliye = new eF_Gonderilen_Irsaliyeler();
                        aktifIrsaliye.Firma_Id = firma.Id;
                        aktifIrsaliye.Eklenme_Tarihi = DateTime.Now;
                        aktifIrsaliye.eF_Firma_Musterileri = musteri;
                        aktifIrsaliye.Durum_Kodu = (int)DurumKodu.Aktif;
                        // Currency and goods total are taken from the first goods item, so the
                        // built shipment must have at least one.
                        aktifIrsaliye.Para_Birimi = despatchAdvice.Shipment.GoodsItems[0].ValueAmount.CurrencyID;
                        // Values passed through SubString here are capped at the given length (100
                        // or 20) to fit the record's columns.
                        aktifIrsaliye.Irsaliye_Numarasi = GenelMethodlar.SubString(despatchAdvice.ID, 100);
                        aktifIrsaliye.Erp_Irsaliye_Numarasi = belge["IrsaliyeNumarasi"] as string;
                        aktifIrsaliye.Erp_Irsaliye_Numarasi_Index = belge["IrsaliyeNumarasi"] as string;
                        aktifIrsaliye.Gonderilme_Sayisi = 0;
                        aktifIrsaliye.Irsaliye_Profili = GenelMethodlar.SubString(despatchAdvice.ProfileID, 20);
                        aktifIrsaliye.Irsaliye_Tipi = GenelMethodlar.SubString(despatchAdvice.DespatchAdviceTypeCode, 20);
                        aktifIrsaliye.Mal_Hizmet_Toplam_Tutari = despatchAdvice.Shipment.GoodsItems[0].ValueAmount.Value;
                        aktifIrsaliye.Ettn_Numarasi = GenelMethodlar.SubString(despatchAdvice.UUID.ToString(), 100);
                        aktifIrsaliye.Kaynak = 2;
                        aktifIrsaliye.Irsaliye_Tarihi = Convert.ToDateTime(despatchAdvice.IssueDate);
                        aktifIrsaliye.Cevap_Kodu = 1;
                        aktifIrsaliye.Irsaliye_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                        aktifIrsaliye.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                        aktifIrsaliye.Onaylanma_Tarihi = DateTime.Now;

                        // Detail rows can come from several ERP despatches. For example, distinct
                        // ids 12 and 15 are stored as "12,15", while a single id 12 is stored as
                        // "12".
                        var erpIrsaliyeIds = irsaliyeDetaylari.Select(x => Convert.ToString(x["ErpIrsaliyeId"])).Distinct().ToList();
                        if (erpIrsaliyeIds != null && erpIrsaliyeIds.Count > 1)
                            aktifIrsaliye.Erp_Irsaliye_Id = string.Join(",", erpIrsaliyeIds);
                        else
                            aktifIrsaliye.Erp_Irsaliye_Id = erpIrsaliyeIds.FirstOrDefault();


                        // Each address, tax and contact column of the three parties (_AS, _AA,
                        // _IBA) is stored as null when its value is empty. A DBNull value also
                        // gives an empty string from ToString(), so it is stored as null too.
                        aktifIrsaliye.Vkn_Tckn_AS = !string.IsNullOrEmpty(belge["VknTckn_AS"].ToString()) ? belge["VknTckn_AS"].ToString() : null;
                        aktifIrsaliye.Unvan_AS = !string.IsNullOrEmpty(belge["Unvan_AS"].ToString()) ? belge["Unvan_AS"].ToString() : null;
                        aktifIrsaliye.Cadde_Sokak_AS = !string.IsNullOrEmpty(belge["CaddeSokak_AS"].ToString()) ? belge["CaddeSokak_AS"].ToString() : null;
                        aktifIrsaliye.Bina_Adi_AS = !string.IsNullOrEmpty(belge["BinaAdi_AS"].ToString()) ? belge["BinaAdi_AS"].ToString() : null;
                        aktifIrsaliye.Bina_Numarasi_AS = !string.IsNullOrEmpty(belge["BinaNumarasi_AS"].ToString()) ? belge["BinaNumarasi_AS"].ToString() : null;
                        aktifIrsaliye.Mahalle_Semt_Ilce_AS = !string.IsNullOrEmpty(belge["MahalleSemtIlce_AS"].ToString()) ? belge["MahalleSemtIlce_AS"].ToString() : null;
                        aktifIrsaliye.Sehir_AS = !string.IsNullOrEmpty(belge["Sehir_AS"].ToString()) ? belge["Sehir_AS"].ToString() : null;
                        aktifIrsaliye.Posta_Kodu_AS = !string.IsNullOrEmpty(belge["PostaKodu_AS"].ToString()) ? belge["PostaKodu_AS"].ToString() : null;
                        aktifIrsaliye.Telefon_Numarasi_AS = !string.IsNullOrEmpty(belge["TelefonNumarasi_AS"].ToString()) ? belge["TelefonNumarasi_AS"].ToString() : null;
                        aktifIrsaliye.Faks_Numarasi_AS = !string.IsNullOrEmpty(belge["FaksNumarasi_AS"].ToString()) ? belge["FaksNumarasi_AS"].ToString() : null;
                        aktifIrsaliye.E_Posta_AS = !string.IsNullOrEmpty(belge["Eposta_AS"].ToString()) ? belge["Eposta_AS"].ToString() : null;
                        aktifIrsaliye.Vergi_Dairesi_AS = !string.IsNullOrEmpty(belge["VergiDairesi_AS"].ToString()) ? belge["VergiDairesi_AS"].ToString() : null;

                        aktifIrsaliye.Vkn_Tckn_AA = !string.IsNullOrEmpty(belge["VknTckn_AA"].ToString()) ? belge["VknTckn_AA"].ToString() : null;
                        aktifIrsaliye.Unvan_AA = !string.IsNullOrEmpty(belge["Unvan_AA"].ToString()) ? belge["Unvan_AA"].ToString() : null;
                        aktifIrsaliye.Cadde_Sokak_AA = !string.IsNullOrEmpty(belge["CaddeSokak_AA"].ToString()) ? belge["CaddeSokak_AA"].ToString() : null;
                        aktifIrsaliye.Bina_Adi_AA = !string.IsNullOrEmpty(belge["BinaAdi_AA"].ToString()) ? belge["BinaAdi_AA"].ToString() : null;
                        aktifIrsaliye.Bina_Numarasi_AA = !string.IsNullOrEmpty(belge["BinaNumarasi_AA"].ToString()) ? belge["BinaNumarasi_AA"].ToString() : null;
                        aktifIrsaliye.Mahalle_Semt_Ilce_AA = !string.IsNullOrEmpty(belge["MahalleSemtIlce_AA"].ToString()) ? belge["MahalleSemtIlce_AA"].ToString() : null;
                        aktifIrsaliye.Sehir_AA = !string.IsNullOrEmpty(belge["Sehir_AA"].ToString()) ? belge["Sehir_AA"].ToString() : null;
                        aktifIrsaliye.Posta_Kodu_AA = !string.IsNullOrEmpty(belge["PostaKodu_AA"].ToString()) ? belge["PostaKodu_AA"].ToString() : null;
                        aktifIrsaliye.Telefon_Numarasi_AA = !string.IsNullOrEmpty(belge["TelefonNumarasi_AA"].ToString()) ? belge["TelefonNumarasi_AA"].ToString() : null;
                        aktifIrsaliye.Faks_Numarasi_AA = !string.IsNullOrEmpty(belge["FaksNumarasi_AA"].ToString()) ? belge["FaksNumarasi_AA"].ToString() : null;
                        aktifIrsaliye.E_Posta_AA = !string.IsNullOrEmpty(belge["Eposta_AA"].ToString()) ? belge["Eposta_AA"].ToString() : null;
                        aktifIrsaliye.Vergi_Dairesi_AA = !string.IsNullOrEmpty(belge["VergiDairesi_AA"].ToString()) ? belge["VergiDairesi_AA"].ToString() : null;

                        aktifIrsaliye.Vkn_Tckn_IBA = !string.IsNullOrEmpty(belge["VknTckn_IBA"].ToString()) ? belge["VknTckn_IBA"].ToString() : null;
                        aktifIrsaliye.Unvan_IBA = !string.IsNullOrEmpty(belge["Unvan_IBA"].ToString()) ? belge["Unvan_IBA"].ToString() : null;
                        aktifIrsaliye.Cadde_Sokak_IBA = !string.IsNullOrEmpty(belge["CaddeSokak_IBA"].ToString()) ? belge["CaddeSokak_IBA"].ToString() : null;
                        aktifIrsaliye.Bina_Adi_IBA = !string.IsNullOrEmpty(belge["BinaAdi_IBA"].ToString()) ? belge["BinaAdi_IBA"].ToString() : null;
                        aktifIrsaliye.Bina_Numarasi_IBA = !string.IsNullOrEmpty(belge["BinaNumarasi_IBA"].ToString()) ? belge["BinaNumarasi_IBA"].ToString() : null;
                        aktifIrsaliye.Mahalle_Semt_Ilce_IBA = !string.IsNullOrEmpty(belge["MahalleSemtIlce_IBA"].ToString()) ? belge["MahalleSemtIlce_IBA"].ToString() : null;
                        aktifIrsaliye.Sehir_IBA = !string.IsNullOrEmpty(belge["Sehir_IBA"].ToString()) ? belge["Sehir_IBA"].ToString() : null;
                        aktifIrsaliye.Posta_Kodu_IBA = !string.IsNullOrEmpty(belge["PostaKodu_IBA"].ToString()) ? belge["PostaKodu_IBA"].ToString() : null;
                        aktifIrsaliye.Telefon_Numarasi_IBA = !string.IsNullOrEmpty(belge["TelefonNumarasi_IBA"].ToString()) ? belge["TelefonNumarasi_IBA"].ToString() : null;
                        aktifIrsaliye.Faks_Numarasi_IBA = !string.IsNullOrEmpty(belge["FaksNumarasi_IBA"].ToString()) ? belge["FaksNumarasi_IBA"].ToString() : null;
                        aktifIrsaliye.E_Posta_IBA = !string.IsNullOrEmpty(belge["Eposta_IBA"].ToString()) ? belge["Eposta_IBA"].ToString() : null;
                        aktifIrsaliye.Vergi_Dairesi_IBA = !string.IsNullOrEmpty(belge["VergiDairesi_IBA"].ToString()) ? belge["VergiDairesi_IBA"].ToString() : null;
                        // The record is tagged with the configured environment type.
                        aktifIrsaliye.Ortam_Tipi = (int)Ayarlar.OrtamTipi;

                        // These UTF-8 bytes of the XML are used twice: zipped for storage, and
                        // unzipped for the send call.
                        byte[] file = Encoding.UTF8.GetBytes(guId);


                        eF_Dosyalar gonderilecekXmlFile = new eF_Dosyalar();
                        // The archive holds one entry named after the ETTN, for example
                        // "<ETTN>.xml", and is stored with a .zip extension.
                        gonderilecekXmlFile.Dosya = GenelMethodlar.XmlDosyasiniZiple(aktifIrsaliye.Ettn_Numarasi + ".xml", file);
                        gonderilecekXmlFile.Uzanti = ".zip";
                        gonderilecekXmlFile.Guncellenme_Tarihi = DateTime.Now;
                        lanraVoEnt.eF_Dosyalar.Add(gonderilecekXmlFile);
                        aktifIrsaliye.eF_Dosyalar1 = gonderilecekXmlFile;

                        lanraVoEnt.eF_Gonderilen_Irsaliyeler.Add(aktifIrsaliye);
                        // The file and the record are written in one SaveChanges call.
                        // Duplicate-key or truncation errors raised by SQL Server surface here and
                        // are decoded in the catch block.
                        lanraVoEnt.SaveChanges();



                        // The id is added after the save and before the send. If eIrsaliyeGonder
                        // throws, the record is already stored and the id is already in the
                        // result, and the catch block also writes an error text to the row.
                        gonderilebilecekBelgeIdleri.Add((int)belge["Id"]);
                        BelgeleriGonder.eIrsaliyeGonder(lanraVoEnt, this.eFaturaService , aktifIrsaliye, file);
                    }
                }
                catch (Exception e)
                {
                    // A fresh context drops the entities still tracked from the failed attempt.
                    // Without it, the next document's SaveChanges would try to insert them again.
                    lanraVoEnt = new Entities(entitiyConnection);

                    // In preview mode the error is returned to the caller through the exception
                    // field, and no row text is written.
                    if (belgeyiGoster)
                    {
                        this.exception = e;
                        return gonderilebilecekBelgeIdleri;
                    }

                    // A logging failure is swallowed so it cannot stop the error text from being
                    // written to the row.
                    try
                    {
                        Logger.WriteLineError(false, "IrsaliyeNumarası : " + belge["IrsaliyeNumarasi"].ToString(), e);
                    }
                    catch { }

                    string errorMessage = "";

                    if (e.Source != null)
                    {
                        errorMessage = errorMessage + "Source : " + e.Source + "<br/><br/>";
                    }

                    if (e.TargetSite != null)
                    {
                        errorMessage += "TargetSite : " + e.TargetSite + "<br/><br/>";
                    }

                    if (e.StackTrace != null)
                    {
                        errorMessage = errorMessage + "StackTrace : " + e.StackTrace + "<br/><br/>";
                    }


                    string errors = "";

                    int? exceptionNumber = null;

                    // Walks the inner-exception chain and stops at the first SqlException, keeping
                    // its error number. 2601 and 2627 are SQL Server unique index and unique
                    // constraint violations, and they share the "already sent" guidance with 547.
                    // 8152 is string truncation, which gets the field-length guidance.
                    for (Exception currentEx = e; currentEx != null; currentEx = currentEx.InnerException)
                    {
                        if (currentEx as SqlException != null)
                        {
                            SqlException sqlEx = currentEx as SqlException;
                            exceptionNumber = sqlEx.Number;
                            switch (exceptionNumber)
                            {
                                case 547:
                                case 2601:
                                case 2627:
                                    errors += "Bu İrsaliye daha önceden gönderilmiştir<br/>";
                                    errors += "İrsaliyenin durumunu, <b>Gönderilen İrsaliyeler</b> ya da <b>Hatalı İrsaliyeler</b> ekranından kontrol ediniz<br/>";
                                    errors += "İrsaliye, <b>Gönderilen İrsaliyeler</b> alanındaysa ve <b>Erp İşaretlendi Mi</b> kolonunda <b>HAYIR</b> yazıyorsa irsaliyeyi seçip <b>Erp Durum Güncelle</b> düğmesine basınız<br/>";
                                    errors += "Bu işlem irsaliyeyi, <b>Gönderilecek irsaliyeler</b> ekranından kaldırarak sadece <b>Gönderilen irsaliyeler</b> sekmesinde görünmesini sağlayacaktır<br/>";
                                    break;
                                case 8152:
                                    errors += "Cari veya irsaliye bilgilerinde karakter uzunluğu fazla olan bilgiler var<br/>";
                                    errors += "Bu bilgileri, erp'nizden uygun karakter sınırına göre güncelleyiniz<br/>";
                                    errors += "Karakter sınırı aşılan muhtemel alanlar genellikle <b>e-mail, telefon veya posta kodu</b> gibi bilgilerdir<br/>";
                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                    }

                    // Any SQL error number, including ones with no specific text, leaves
                    // exceptionNumber set. That adds a separator here and moves the exception
                    // messages after the ERP numbers.
                    if (exceptionNumber != null)
                    {
                        errors += "<br/>";
                    }

                    // Inner exceptionların mesajlarını olduğu kısım
                    if (exceptionNumber == null)
                    {
                        // This loop runs e down to null, so when no SqlException was found the
                        // messages appear before the ERP numbers, and the later loop adds nothing.
                        for (; e != null; e = e.InnerException)
                        {
                            errors = errors + e.Message + "<br/><br/>";
                        }
                    }

                    // The user-facing text combines the guidance or messages with the document's
                    // ERP document number and despatch number.
                    errorMessage = errors + "Erp Belge Numarası : " + belge["ErpBelgeNumarasi"] + "<br/>" + "Erp İrsaliye Numarası : " + belge["IrsaliyeNumarasi"] + "<br/>" + "<br/>";

                    // Reached with e still set only when a SqlException was found, so each message
                    // in the chain is listed once, after the ERP numbers.
                    for (; e != null; e = e.InnerException)
                    {
                        errorMessage = errorMessage + e.Message + "<br/><br/>";
                    }

                    // The error HTML is stored on the ERP row itself, and this document's id is
                    // left out of the returned list.
                    belge["BelgeDurumAciklamasi"] = errorMessage;
                }
            }
            // Ids of documents whose record was saved and whose send was attempted. In preview
            // mode the list is returned earlier and is always empty.
            return gonderilebilecekBelgeIdleri;
        }
    }
}
