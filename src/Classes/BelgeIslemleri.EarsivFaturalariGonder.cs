/*
 * Sends each pending ERP invoice row as an e-Archive invoice, one at a time, and returns the Ids
 * of the rows it recorded and handed to the sending service. For each row it checks that its
 * detail lines agree and that the buyer may receive e-Archive invoices. It then picks and prepares
 * an XSLT design, builds the UBL invoice XML and saves a record with the zipped XML before the
 * send call. In preview mode it stops at the first built XML and only keeps it. Errors are caught
 * per invoice: the entity context is rebuilt and an HTML explanation is written back into the
 * row's status column, so one bad invoice does not stop the rest.
 */
using selveLin.eArsivService;
using selveLin.eFaturaService;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {

        /// <summary>
        /// Returns the Ids of the recorded rows, or null in preview mode. The optional invoice
        /// number is passed through unchanged to the XML builder.
        /// </summary>
        public List<int> eArsivFaturalariGonder(selveLin.Tools.eF_Erp_Baglantilari aktifBaglanti, string faturaNumarasi = "")
        {
            // Clears the preview XML and captured exception, so callers never see values left from
            // an earlier run.
            xmlIcerik = string.Empty;
            exception = null;
            // Kept so the catch block can build a fresh entity context after a failure.
            var entityConnectionString = Ayarlar.EntityConnectionString(string.Empty, false);
            int sayac = 0;
            List<int> Belgeler = new List<int>();
            ProgressBar pbBilgilendirme = null;
            RadLabel lblBilgilendirme = null;
            // The progress controls are looked up by name on the message form and used only when
            // the form exists. Both lookups are dereferenced at once, so the form must contain
            // both controls.
            if (frmMessage != null)
            {
                
                lblBilgilendirme = frmMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                pbBilgilendirme = frmMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                lblBilgilendirme.Text = "";
                pbBilgilendirme.Value = 0;
            }
            // The connection's default design is read once, before the loop and outside the
            // per-invoice try. A connection without an XSLT file id throws from .Value here and
            // sends nothing.
            var xsltContent = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, aktifBaglanti.Xslt_Dosya_Id.Value);
            foreach (var belge in belgeler)
            {
                // Starts from the default design on each pass, so one invoice's own design or
                // barcode substitutions never carry into the next.
                string xsltNew = xsltContent;
                sayac++;

                eF_Urun_Serileri serie = null;
                eF_Gonderilen_Faturalar gonderilenFatura = null;

                // Everything for one invoice runs inside this try. The detail rows are matched on
                // ERP id and on the first three characters of the invoice number, and they must
                // all report the same line count and match it in number. For example, a declared
                // count of 3 with only 2 matching rows throws.
                try
                {
                    // bu numara alanı e-arşiv Connect de kullanılmıyor ama Connect çoklu kullanıma elverişli olduğu için çokluya göre kontrol sağlanmalı
                    var belgeAlanlari = belgeDetaylari.AsEnumerable().Where(x => x["ErpFaturaId"].ToString() == belge["ErpFaturaId"].ToString() && x.Field<string>("FaturaNumarasi").StartsWith(belge["FaturaNumarasi"].ToString().Substring(0, 3))).ToList();

                    //saçma ama herşey veritabanın dan kontrol edildiği için bu geliyor

                    if (belgeAlanlari.Select(x => (int)x["ErpFaturaKalemSayisi"]).Distinct().Count() != 1 || belgeAlanlari.Count() != (Int32)belgeAlanlari[0]["ErpFaturaKalemSayisi"])
                        throw new Exception(belge["FaturaNumarasi"] + " nolu faturanın kalem sayıları tutarsız, tekrar deneyiniz!");

                    // Only in the live environment, and only when the tax number is registered as
                    // an e-Invoice taxpayer, is the registration date checked.
                    if (Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem && GenelMethodlar.eFaturaMukellefiMi(belge["VknTckn"].ToString()) == 1)
                    {
                        // TimeSpan.Days counts whole days only, so the invoice is refused only
                        // when its date is at least a full day after registration. An invoice
                        // dated 23 hours after registration gives Days 0 and passes.
                        if (((DateTime)belge["FaturaTarihi"] - GenelMethodlar.eFaturaMukellefKayitTarihiGetir(belge["VknTckn"].ToString())).Days > 0)
                        {
                            throw new Exception("e-fatura mükellefine, e-arşiv fatura düzenlenemez!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");
                        }
                    }
                    if (pbBilgilendirme != null)
                    {
                        // Integer percentage of rows handled so far. For the 3rd row of 8, 3 * 100
                        // / 8 gives 37.
                        lblBilgilendirme.Text = "%" + (sayac * 100 / belgeler.Count) + " faturalar gönderiliyor " + sayac + "/" + belgeler.Count(); ;
                        pbBilgilendirme.Value = sayac * 100 / belgeler.Count;
                    }

                    gonderilenFatura = null;
                    var faturaTarihi = (DateTime)belge["FaturaTarihi"];
                    // When the connector sets the numbers, a number series and possibly an
                    // existing sent invoice record are fetched. Both feed the design prefix below
                    // and the XML builder.
                    if (Ayarlar.EarsivFaturaNumaralariniKonnektorAyarlasin)
                    {
                        var result = GenelMethodlar.eArsivFaturaSeriVeyaPasifFaturaGetir(lanraVoEnt, belge, faturaTarihi);
                        serie = result.Item1; gonderilenFatura = result.Item2;
                    }




                    // Design order: a path on the row is read from disk first. Without one, a
                    // multi-design rule may replace the connection default. Otherwise the default
                    // from before the loop stays.
                    var dizaynYolu = belge["XsltDizaynDosyaYolu"].ToString();
                    if (string.IsNullOrEmpty(dizaynYolu))
                    {
                        if (Ayarlar.EarsivCokluDizaynKullanimiAktifMi)
                        {
                            // The three-character prefix comes from the fetched invoice number if
                            // there is one, else from the series prefix, else from the ERP invoice
                            // number.
                            string faturaOnEki = gonderilenFatura != null ? gonderilenFatura.Fatura_Numarasi.Substring(0, 3) : serie != null ? serie.On_Ek : belge["FaturaNumarasi"].ToString().Substring(0, 3);
                            var urun = eArsivFaturaDizaynDosyasiGetir(belge, faturaTarihi, faturaOnEki);
                            // A design rule that matches but has no file attached counts as an
                            // error for this invoice.
                            if (urun.eF_Dosyalar == null)
                            {
                                throw new Exception("e-Arşiv fatura dizayn kuralı bulundu fakat dizayn dosyası tanımlı değil!<br/><br/>Ürün dizayn listesinden dizayn tanımlayınız");
                            }
                            xsltNew = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, urun.Xslt_Dosya_Id.Value);
                        }
                    }
                    else
                    {
                        xsltNew = new StreamReader(dizaynYolu).ReadToEnd();
                    }


                    // Each comma-separated entry names a column of the row. Its value is turned
                    // into a barcode and replaces the matching placeholder, for example
                    // "#Barcode_FaturaNumarasi#" for the FaturaNumarasi column.
                    if (Ayarlar.EarsivBarkodlanacakBilgiler.Length > 0)
                    {
                        foreach (var item in Ayarlar.EarsivBarkodlanacakBilgiler.Split(','))
                        {
                            var barkod = GenelMethodlar.BarkodOlustur(belge[item].ToString());
                            xsltNew = xsltNew.Replace("#Barcode_" + item.ToString() + "#", barkod);
                        }
                    }

                    // The finished design is passed to the XML builder Base64-encoded.
                    string xslt = GenelMethodlar.Base64OlarakKodla(xsltNew);

                    musteri = null;
                    Invoice invoice = new Invoice();
                    string xmlIcerik = string.Empty;
                    // The builder fills invoice and returns its XML through the local xmlIcerik,
                    // which hides the field of the same name. When it returns false, nothing is
                    // recorded and the row gets no status message.
                    if (eArsivFaturaXmlOlustur(invoice, belge, belgeAlanlari, xslt, serie, out xmlIcerik, gonderilenFatura, faturaNumarasi))
                    {
                        // Preview mode stores the first built XML in the field and returns null at
                        // once, so later rows are not handled.
                        if (belgeyiGoster)
                        {
                            this.xmlIcerik = xmlIcerik;
                            return null;
                        }
                        else
                        {

                            #region Gönderilen Faturaya yaz

                            //faturayı gönderilen faturalara yaz
                            gonderilenFatura = new eF_Gonderilen_Faturalar();
                            // A new record is always created here. Any record fetched earlier was
                            // only used while building the XML.
                            gonderilenFatura.Urun_Id = (int)UrunTipleri.eArsiv;
                            gonderilenFatura.Internet_Satis_Faturasi_Mi = (bool)belge["InternetSatisFaturasiMi"];
                            gonderilenFatura.Gonderim_Tipi = belge["TransferTipi"] as string;

                            gonderilenFatura.Firma_Id = firma.Id;
                            gonderilenFatura.Eklenme_Tarihi = DateTime.Now;
                            gonderilenFatura.eF_Firma_Musterileri = musteri;

                            gonderilenFatura.Durum_Kodu = (int)FaturaGonderimDurumKodlari.Hazirlandi;
                            gonderilenFatura.Para_Birimi = GenelMethodlar.SubString(invoice.DocumentCurrencyCode.Name, 10);
                            gonderilenFatura.Fatura_Numarasi = GenelMethodlar.SubString(invoice.ID, 100);
                            // Joins the despatch reference ids, skipping null or empty ones.
                            // References "I1", empty and "I2" give "I1,I2". With no reference list
                            // the result is "".
                            gonderilenFatura.Irsaliye_Numarasi =
                                                invoice.DespatchDocumentReferences != null ? string.Join(",", invoice.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList()) : "";

                            // The same ERP number is stored in both the number column and its
                            // index column.
                            gonderilenFatura.Erp_Fatura_Numarasi = belge["FaturaNumarasi"] as string;
                            gonderilenFatura.Erp_Fatura_Numarasi_Index = belge["FaturaNumarasi"] as string;
                            gonderilenFatura.Gonderilme_Sayisi = 0;
                            gonderilenFatura.Fatura_Profili = GenelMethodlar.SubString(invoice.ProfileID, 20);
                            gonderilenFatura.Fatura_Tipi = GenelMethodlar.SubString(invoice.InvoiceTypeCode, 20);
                            gonderilenFatura.Odenecek_Tutar = invoice.LegalMonetaryTotal.PayableAmount.Value;
                            // Only the first tax total is recorded.
                            gonderilenFatura.Vergi_Tutari = invoice.TaxTotals[0].TaxAmount.Value;

                            // The three optional totals may be missing on the invoice. A failure
                            // while reading one is swallowed, and that column is left unset.
                            try
                            {
                                gonderilenFatura.Vergi_Haric_Tutar = invoice.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                            }
                            catch (Exception) { }

                            try
                            {
                                gonderilenFatura.Vergi_Dahil_Tutar = invoice.LegalMonetaryTotal.TaxInclusiveAmount.Value;
                            }
                            catch (Exception) { }

                            try
                            {
                                gonderilenFatura.Iskonto_Tutari = invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value;
                            }
                            catch (Exception) { }

                            gonderilenFatura.Ettn_Numarasi = GenelMethodlar.SubString(invoice.UUID.ToString(), 100);
                            gonderilenFatura.Kaynak = (int)EntegrasyonFaturaKaynakKodlari.ERP_XML;
                            gonderilenFatura.Fatura_Tarihi = Convert.ToDateTime(invoice.IssueDate);
                            // Year and month come from the parsed issue date, not from the ERP
                            // row.
                            gonderilenFatura.Fatura_Yili = gonderilenFatura.Fatura_Tarihi.Year;
                            gonderilenFatura.Fatura_Ayi = gonderilenFatura.Fatura_Tarihi.Month;
                            gonderilenFatura.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                            gonderilenFatura.Gonderilme_Durum_Kodu = (int)DurumKodlari.Basarili;
                            gonderilenFatura.Onaylanma_Tarihi = DateTime.Now;
                            //faturanın birden fazla ErpId'si olabilir. Erp_Invoice de liste olarak alınıyor. tavsiyemiz list işlmemesidir.
                            var erppIDs = belgeAlanlari.Select(x => Convert.ToString(x["ErpFaturaId"])).Distinct().ToList();
                            // An invoice built from several ERP ids stores them comma-joined after
                            // removing duplicates. Ids "A", "A", "B" give "A,B", and a single id
                            // is stored as is.
                            if (erppIDs != null && erppIDs.Count > 1)
                                gonderilenFatura.Erp_Fatura_Id = string.Join(",", erppIDs);
                            else
                                gonderilenFatura.Erp_Fatura_Id = erppIDs.FirstOrDefault();
                            gonderilenFatura.Ortam_Tipi = (int)Ayarlar.OrtamTipi;
                            var xmlBaytlari = Encoding.UTF8.GetBytes(xmlIcerik);
                            var xmlDosyaKaydi = new eF_Dosyalar();
                            // The XML is zipped as an entry named after the ETTN, and the record
                            // is linked to that file.
                            xmlDosyaKaydi.Dosya = GenelMethodlar.XmlDosyasiniZiple(gonderilenFatura.Ettn_Numarasi + ".xml", xmlBaytlari);
                            xmlDosyaKaydi.Uzanti = ".zip";
                            xmlDosyaKaydi.Guncellenme_Tarihi = DateTime.Now;
                            lanraVoEnt.eF_Dosyalar.Add(xmlDosyaKaydi);
                            gonderilenFatura.eF_Dosyalar = xmlDosyaKaydi;
                            lanraVoEnt.eF_Gonderilen_Faturalar.Add(gonderilenFatura);
                            // The record and the file are saved with status Hazirlandi before the
                            // send call, so the invoice exists in the database even if sending
                            // fails.
                            lanraVoEnt.SaveChanges();

                            #endregion

                            // The Id is added before the send call, so it stays in the returned
                            // list even if that call throws.
                            Belgeler.Add((int)belge["Id"]);
                            BelgeleriGonder.eArsivFaturaGonder(lanraVoEnt, eArsivService, gonderilenFatura, xmlBaytlari);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A new context drops whatever the failed pass added or changed, so the next
                    // invoice's SaveChanges does not try to write it again.
                    lanraVoEnt = new Entities(entityConnectionString);
                    //uygulamanın bilerek çağırdığı, Dump_Hatalari.exe çalışmasın, bırak hata fırlatsın..
                    if (belgeyiGoster) { exception = ex; return null; }

                    try
                    {
                        // A failure while logging is ignored, so the status message below is still
                        // written.
                        Logger.WriteLineError(false, "FaturaNumarası : " + belge["FaturaNumarasi"].ToString(), ex, false);
                    }
                    catch
                    { }

                    string hata = "";
                    if (ex.Source != null)
                    {
                        hata += "Source : " + ex.Source + "<br/><br/>";
                    }

                    if (ex.TargetSite != null)
                    {
                        hata += "TargetSite : " + ex.TargetSite + "<br/><br/>";
                    }
                    if (ex.StackTrace != null)
                    {
                        hata += "StackTrace : " + ex.StackTrace + "<br/><br/>";
                    }
                    string message = "";
                    int? errorID = null;
                    // Walks the inner-exception chain and stops at the first SqlException, whether
                    // or not its number is one handled below.
                    Exception e = ex;
                    while (e != null)
                    {
                        SqlException sqlExp = e as SqlException;
                        if (sqlExp != null)
                        {
                            errorID = sqlExp.Number;
                            switch (errorID)
                            {
                                // Duplicate-key and constraint errors (2601, 2627, 547) are
                                // reported as an invoice that was already sent, with steps to fix
                                // its ERP status.
                                case 2601:
                                case 2627:
                                case 547:
                                    message += "Bu fatura daha önceden gönderilmiştir<br/>";
                                    message += "Faturanın durumunu, <b>Gönderilen Faturalar</b> ya da <b>Hatalı Faturalar</b> ekranından kontrol ediniz<br/>";
                                    message += "fatura, <b>Gönderilen Faturalar</b> ekranındaysa ve <b>Erp İşaretlendi Mi</b> kolonunda <b>HAYIR</b> yazıyorsa faturayı seçip <b>Erp Durum Güncelle</b> düğmesine basınız<br/>";
                                    message += "Bu işlem faturayı, <b>Gönderilecek Faturalar</b> ekranından kaldırarak sadece <b>Gönderilen Faturalar</b> sekmesinde görünmesini sağlayacaktır<br/>";
                                    break;
                                // Error 8152 is reported as ERP data longer than a database column
                                // allows.
                                case 8152:
                                    message += "Cari veya fatura bilgilerinde karakter uzunluğu fazla olan bilgiler var<br/>";
                                    message += "Bu bilgileri, erp'nizden uygun karakter sınırına göre güncelleyiniz<br/>";
                                    message += "Karakter sınırı aşılan muhtemel alanlar genellikle <b>e-mail, telefon veya posta kodu</b> gibi bilgilerdir<br/>";
                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                        e = e.InnerException;
                    }
                    if (errorID != null)
                    {
                        message += "<br/>";
                    }
                    //veri tabanı kontrollerini yaptıysak hatalı kısmı geç
                    if (errorID == null)
                    {
                        while (ex != null)
                        {
                            message += ex.Message + "<br/><br/>";
                            ex = ex.InnerException;
                        }
                    }
                    message += "Erp Fatura Id : " + belge["ErpFaturaId"] + "<br/>";
                    message += "Erp Belge Numarası : " + belge["ErpBelgeNumarasi"] + "<br/>";
                    message += "Erp Fatura Numarası : " + belge["FaturaNumarasi"] + "<br/>";
                    message += "<br/>";

                    // The HTML message goes into the row itself, where the caller can show it next
                    // to that invoice.
                    belge["BelgeDurumAciklamasi"] = message;
                }
            }
            // Ids of the rows that reached the send step, in processing order.
            return Belgeler;
        }
    }
}
