/*
 * Builds, stores and submits a credit-note XML for each row in belgeler, using the matching rows
 * of belgeDetaylari as its lines. For each row it checks the line counts and, on the live system,
 * the VknTckn registration date. It then picks a series or pasif record and the XSLT text, fills
 * barcode placeholders, builds the XML through eMMFaturaXmlOlustur, saves it zipped in an
 * eF_Gonderilen_Faturalar record and passes it to BelgeleriGonder.eMMFaturaGonder. When
 * belgeyiGoster is set, the first built XML goes to xmlIcerik, or the first error to exception,
 * and the method returns null. Otherwise errors are written to the row's BelgeDurumAciklamasi, and
 * the ids of saved rows are returned.
 */
using selveLin.eMMService;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        public List<int> eMMFaturalariGonder(eF_Erp_Baglantilari aktifBaglanti, String faturaNumarasi = "")
        {
            // Clears the preview outputs so a caller never reads an XML or exception left from an
            // earlier call.
            xmlIcerik = string.Empty;
            exception = null;
            // Kept so the catch block can replace lanraVoEnt with a fresh context after a failed
            // row.
            String ConnectionStr = Ayarlar.EntityConnectionString("");
            int sayac = 0;
            List<int> gonderilenler = new List<int>();
            ProgressBar pbBilgilendirme = null;
            RadLabel lblBilgilendirme = null;
            if (frmMessage != null)
            {
                // Searches frmMessage and all its nested controls by name; the label and progress
                // bar stay null when no form is set.
                Control[] findControl = frmMessage.Controls.Find("lblBilgilendirme", true);
                lblBilgilendirme = findControl.FirstOrDefault() as RadLabel;

                findControl = frmMessage.Controls.Find("pbBilgilendirme", true);
                pbBilgilendirme = findControl.FirstOrDefault() as ProgressBar;

                lblBilgilendirme.Text = "";
                pbBilgilendirme.Value = 0;
            }

            // The connection's XSLT is loaded once; each row starts from this text in _xslttext,
            // so a design override or barcode replacement affects only that row.
            String xslttext = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt,aktifBaglanti.Xslt_Dosya_Id.Value);

            foreach (DataRow belge in belgeler)
            {
                string _xslttext = xslttext;

                sayac++;
                eF_Urun_Serileri belgeSeri = null;
                try
                {

                    // Detail rows are matched by comparing ErpFaturaId as strings, so number and
                    // string column types still match.
                    List<DataRow> satirlar = belgeDetaylari.AsEnumerable().Where(x => x["ErpFaturaId"].ToString() == belge["ErpFaturaId"].ToString()).ToList();

                    // Every matched line must report the same ErpFaturaKalemSayisi, and that value
                    // must equal the number of lines. For example, 3 lines each reporting 4
                    // throws. With no lines, the distinct count is 0, so the row throws before
                    // satirlar[0] is read.
                    if (satirlar.Select(x => (int)x["ErpFaturaKalemSayisi"]).Distinct().Count() != 1 || satirlar.Count() != (int)satirlar[0]["ErpFaturaKalemSayisi"])
                        throw new Exception(belge["FaturaNumarasi"] + " nolu faturanın kalem sayıları tutarsız, tekrar deneyiniz!");



                    if (Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem)
                    {
                        if (GenelMethodlar.eFaturaMukellefiMi(belge["VknTckn"].ToString()) == 1)
                        {
                            // Throws only when the document date is at least one whole day after
                            // the registration date GenelMethodlar returns. For example, 10 days
                            // later throws, while the same day passes.
                            if (((DateTime)belge["FaturaTarihi"] - GenelMethodlar.eFaturaMukellefKayitTarihiGetir(belge["VknTckn"].ToString())).Days > 0)
                            {
                                throw new Exception("e-fatura mükellefine, e-arşiv fatura düzenlenemez!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");
                            }
                        }
                    }

                    if (pbBilgilendirme != null)
                    {
                        // Uses integer percentages: the 3rd of 8 rows shows %37.
                        lblBilgilendirme.Text = "%" + sayac * 100 / belgeler.Count + " faturalar gönderiliyor " + sayac + "/" + belgeler.Count();

                        pbBilgilendirme.Value = sayac * 100 / belgeler.Count;
                    }

                    // seri veya fatura numara bilgisi
                    eF_Gonderilen_Faturalar pasifFatura = null;
                    DateTime faturaTarihi = (DateTime)belge["FaturaTarihi"];
                    if (Ayarlar.EmmFaturaNumaralariniKonnektorAyarlasin)
                    {
                        // Only when this setting is on does the row get a series or a pasif
                        // record; otherwise both stay null and eMMFaturaXmlOlustur gets nulls.
                        Tuple<eF_Urun_Serileri, eF_Gonderilen_Faturalar> seriVeyaPasifFatura = GenelMethodlar.eMMFaturaSeriVeyaPasifFaturaGetir(lanraVoEnt, belge, faturaTarihi);
                        belgeSeri = seriVeyaPasifFatura.Item1;
                        pasifFatura = seriVeyaPasifFatura.Item2;
                    }

                    // A per-row file path replaces the XSLT text outright. Without a path, the
                    // shared text is kept unless multi-design is enabled.
                    string xsltDosyaYolu = belge["XsltDizaynDosyaYolu"].ToString();
                    if (string.IsNullOrEmpty(xsltDosyaYolu))
                    {
                        if (Ayarlar.EmmCokluDizaynKullanimiAktifMi)
                        {
                            string fYonu = "";
                            if (pasifFatura != null)
                                fYonu = pasifFatura.Fatura_Numarasi.Substring(0, 3);
                            else if (belgeSeri != null)
                                fYonu = belgeSeri.On_Ek;
                            else
                                fYonu = belge["FaturaNumarasi"].ToString().Substring(0, 3);

                            eF_Urun_Dizaynlari dizanYonu = eMMFaturaDizaynDosyasiGetir(belge, faturaTarihi, fYonu);
                            // A design rule that has no file attached stops the row with an error
                            // instead of falling back to the shared XSLT.
                            if (dizanYonu.eF_Dosyalar == null)
                            {
                                throw new Exception("e-MM fatura dizayn kuralı bulundu fakat dizayn dosyası tanımlı değil!<br/><br/>Ürün dizayn listesinden dizayn tanımlayınız");
                            }


                            _xslttext = GenelMethodlar.XsltDosyasiniGetir(lanraVoEnt, dizanYonu.Xslt_Dosya_Id.Value);
                        }
                    }
                    else
                    {
                        StreamReader sr = new StreamReader(xsltDosyaYolu);
                        _xslttext = sr.ReadToEnd();
                    }

                    if (Ayarlar.EmmBarkodlanacakBilgiler.Length > 0)
                    {
                        // EmmBarkodlanacakBilgiler lists column names separated by commas. Each
                        // named column of the row is turned into a barcode value that replaces
                        // "#Barcode_<name>#". For example, FaturaNumarasi fills
                        // "#Barcode_FaturaNumarasi#".
                        foreach (var item in Ayarlar.EmmBarkodlanacakBilgiler.Split(','))
                        {
                            string barkodDegeri = GenelMethodlar.BarkodOlustur(belge[item].ToString());
                            _xslttext = _xslttext.Replace("#Barcode_" + item.ToString() + "#", barkodDegeri);
                        }
                    }

                    // The XSLT is passed to the XML builder as Base64 text, not as raw markup.
                    string xsltText = GenelMethodlar.Base64OlarakKodla(_xslttext);

                    // Reset before building, so the row's record stores only the musteri value set
                    // while its own XML is built, not one left from the previous row.
                    musteri = null;
                    CreditNote faturaXml = new CreditNote();
                    String xmlDocument = string.Empty;

                    // When the builder returns false, the row is skipped silently: nothing is
                    // saved, sent or added to the result.
                    if (eMMFaturaXmlOlustur(faturaXml, belge, satirlar, xsltText, belgeSeri, out xmlDocument, pasifFatura, faturaNumarasi))
                    {
                        if (belgeyiGoster)
                        {
                            xmlIcerik = xmlDocument;
                            return null;
                        }

                        eF_Gonderilen_Faturalar gonderilenBelge = new eF_Gonderilen_Faturalar();

                        #region VERİTABANINA KAYIT EDİLİYOR
                        gonderilenBelge.Urun_Id = (int)UrunTipleri.eMM; // E-mm
                        gonderilenBelge.Internet_Satis_Faturasi_Mi = (bool)belge["InternetSatisFaturasiMi"];
                        gonderilenBelge.Gonderim_Tipi = belge["TransferTipi"] as string;
                        gonderilenBelge.Firma_Id = this.firma.Id;
                        gonderilenBelge.Eklenme_Tarihi = DateTime.Now;
                        gonderilenBelge.eF_Firma_Musterileri = musteri;
                        gonderilenBelge.Durum_Kodu = (int)GonderilenBelgeDurumlari.SORGULANMAYI_BEKLIYOR;
                        gonderilenBelge.Para_Birimi = GenelMethodlar.SubString(faturaXml.DocumentCurrencyCode.Name, 10);
                        gonderilenBelge.Fatura_Numarasi = GenelMethodlar.SubString(faturaXml.ID, 100);
                        // Despatch reference ids are joined with commas, skipping empty ones; with
                        // no reference list, the value is an empty string.
                        gonderilenBelge.Irsaliye_Numarasi = faturaXml.DespatchDocumentReferences != null ? String.Join(",", faturaXml.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList()) : "";
                        gonderilenBelge.Erp_Fatura_Numarasi = belge["FaturaNumarasi"] as string;
                        gonderilenBelge.Erp_Fatura_Numarasi_Index = belge["FaturaNumarasi"] as string;
                        gonderilenBelge.Gonderilme_Sayisi = 0;
                        gonderilenBelge.Fatura_Profili = GenelMethodlar.SubString(faturaXml.ProfileID, 20);
                        gonderilenBelge.Fatura_Tipi = GenelMethodlar.SubString(faturaXml.CreditNoteTypeCode, 20);
                        gonderilenBelge.Odenecek_Tutar = faturaXml.LegalMonetaryTotal.PayableAmount.Value;
                        gonderilenBelge.Vergi_Tutari = faturaXml.TaxTotals[0].TaxAmount.Value;
                        // Optional totals are each read in their own try block, so a missing
                        // amount leaves only that property unset and does not fail the row.
                        try
                        {
                            gonderilenBelge.Vergi_Haric_Tutar = faturaXml.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            gonderilenBelge.Vergi_Dahil_Tutar = faturaXml.LegalMonetaryTotal.TaxInclusiveAmount.Value;
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            gonderilenBelge.Iskonto_Tutari = faturaXml.LegalMonetaryTotal.AllowanceTotalAmount.Value;
                        }
                        catch (Exception)
                        {
                        }

                        gonderilenBelge.Ettn_Numarasi = GenelMethodlar.SubString(faturaXml.UUID.ToString(), 100);
                        gonderilenBelge.Kaynak = 5; // e-MM
                        // Year and month are derived from the XML issue date, not from the row's
                        // FaturaTarihi.
                        gonderilenBelge.Fatura_Tarihi = Convert.ToDateTime(faturaXml.IssueDate);
                        gonderilenBelge.Fatura_Yili = gonderilenBelge.Fatura_Tarihi.Year;
                        gonderilenBelge.Fatura_Ayi = gonderilenBelge.Fatura_Tarihi.Month;
                        gonderilenBelge.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                        gonderilenBelge.Gonderilme_Durum_Kodu = (int)eMMGonderilenBelgeKodlari.SORGULANMAYI_BEKLIYOR;
                        gonderilenBelge.Onaylanma_Tarihi = DateTime.Now;
                        List<string> erpFaturaIdleri = satirlar.Select(x => Convert.ToString(x["ErpFaturaId"])).Distinct().ToList();
                        // Several distinct ERP ids are stored as one comma-joined string; a single
                        // id is stored as it is.
                        if (erpFaturaIdleri != null && erpFaturaIdleri.Count > 1)
                            gonderilenBelge.Erp_Fatura_Id = string.Join(",", erpFaturaIdleri);
                        else
                            gonderilenBelge.Erp_Fatura_Id = erpFaturaIdleri.FirstOrDefault();

                        gonderilenBelge.Ortam_Tipi = (int)Ayarlar.OrtamTipi;

                        byte[] xmlbytes = Encoding.UTF8.GetBytes(xmlDocument);

                        // faturaya ait xml dosyası;
                        eF_Dosyalar xmlDosyasi = new eF_Dosyalar();
                        // The UTF-8 XML is zipped under an entry named after the ETTN, such as
                        // "<ETTN>.xml", and stored with a .zip extension.
                        xmlDosyasi.Dosya = GenelMethodlar.XmlDosyasiniZiple(gonderilenBelge.Ettn_Numarasi + ".xml", xmlbytes);
                        xmlDosyasi.Uzanti = ".zip";
                        xmlDosyasi.Guncellenme_Tarihi = DateTime.Now;
                        lanraVoEnt.eF_Dosyalar.Add(xmlDosyasi);

                        gonderilenBelge.eF_Dosyalar = xmlDosyasi;
                        lanraVoEnt.eF_Gonderilen_Faturalar.Add(gonderilenBelge);
                        // The record is saved with a waiting status before the send. If the send
                        // then throws, the record stays saved and the row id is already in the
                        // result, while the catch block still writes the error to the row.
                        lanraVoEnt.SaveChanges();
                        #endregion

                        gonderilenler.Add((int)belge["Id"]);

                        BelgeleriGonder.eMMFaturaGonder(lanraVoEnt, eMMService, gonderilenBelge, xmlbytes);
                    }
                }
                catch (Exception Exc)
                {
                    // A fresh context replaces lanraVoEnt, so entities added to the old one before
                    // the failure are not carried into the next row's SaveChanges.
                    lanraVoEnt = new Tools.Entities(ConnectionStr);
                    if (belgeyiGoster)
                    {
                        exception = Exc;
                        return null;
                    }
                    try
                    {

                        // Logging is wrapped so a logging failure cannot stop the error text from
                        // reaching the row.
                        Logger.WriteLineError(false, "FaturaNumarası : " + belge["FaturaNumarasi"].ToString(), Exc, false);
                    }
                    catch { }

                    String exstr = "";
                    if (Exc.Source != null)
                    {
                        exstr = exstr + "Source : " + Exc.Source + "<br/><br/>";
                    }
                    if (Exc.TargetSite != null)
                    {
                        exstr = exstr + "TargetSite : " + Exc.TargetSite + "<br/><br/>";
                    }
                    if (Exc.StackTrace != null)
                    {
                        exstr = exstr + "StackTrace : " + Exc.StackTrace + "<br/><br/>";
                    }
                    String strAlan = "";
                    strAlan = strAlan + "Erp Fatura Id : " + belge["ErpFaturaId"] + "<br/>";
                    strAlan = strAlan + "Erp Belge Numarası : " + belge["ErpBelgeNumarasi"] + "<br/>";
                    strAlan = strAlan + "Erp Fatura Numarası : " + belge["FaturaNumarasi"] + "<br/>";
                    strAlan += "<br/>";
                    // Walks the whole inner-exception chain, adding each message followed by two
                    // breaks, so the root cause appears after the outer message.
                    while (Exc != null)
                    {
                        strAlan = strAlan + Exc.Message + "<br/><br/>";
                        Exc = Exc.InnerException;
                    }
                    // The error text goes into the row itself, so the caller can show each failed
                    // document's reason while the loop continues with the next row.
                    belge["BelgeDurumAciklamasi"] = strAlan;
                }
            }
            return gonderilenler;
        }
    }
}
