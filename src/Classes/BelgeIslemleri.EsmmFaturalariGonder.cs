/*
 * Sends each row of belgeler as a self-employment receipt (serbest meslek makbuzu). For each row
 * it checks that the row's detail lines are consistent and, on the live system, refuses registered
 * e-fatura taxpayers. It then builds the XML with eSMMFaturaXmlOlustur, saves a tracking record
 * with the zipped XML, and hands both to BelgeleriGonder.eSMMFaturaGonder. Fields shared with the
 * rest of the partial class carry the inputs and outputs: belgeler, belgeDetaylari, lanraVoEnt,
 * musteri, xmlIcerik, makbuzNo and exception. In preview mode (belgeyiGoster) it stops at the
 * first row and returns null; otherwise each failure is written into that row's
 * BelgeDurumAciklamasi and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Telerik.WinControls.UI;
using selveLin.Tools;
using selveLin.eSMMService;
using System.Windows.Forms;
using System.Data;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        #region e-arşiv faturaları gönder
        /// <summary>
        /// Returns the Id of every row that was saved and passed on for sending, or null in preview
        /// mode; faturaNumarasi is only forwarded to the XML builder.
        /// </summary>
        public List<int> eSMMFaturalariGonder(string faturaNumarasi = "")
        {
            // Both outputs are cleared first so a caller reads only what this run set.
            xmlIcerik = string.Empty;
            exception = null;
            // Kept so a fresh context can be built after a failed row.
            string EntityConnectionString = Ayarlar.EntityConnectionString();

            int i = 0;
            List<int> faturaIdler = new List<int>();
            ProgressBar pbBilgilendirme = null;
            RadLabel lblBilgilendirme = null;
            if (frmMessage != null)
            {
                // Both controls are searched by name through nested child controls as well.
                lblBilgilendirme = frmMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                pbBilgilendirme = frmMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;

                lblBilgilendirme.Text = "";
                pbBilgilendirme.Value = 0;
            }

            foreach (DataRow belge in belgeler)
            {
                try
                {
                    i++;
                    eF_Urun_Serileri urunSeri = null;
                    eF_Gonderilen_Faturalar faturaTakibi = null;

                    // Detail lines belong to a header row when their ErpFaturaId values match as
                    // strings.
                    EnumerableRowCollection<DataRow> fatura = belgeDetaylari.AsEnumerable().Where(x => Convert.ToString(x["ErpFaturaId"]) == Convert.ToString(belge["ErpFaturaId"]));
                    List<DataRow> belgeDetay = fatura.ToList();
                    // Every detail line repeats the expected item count, so all lines must agree
                    // and the count must equal the number of matched lines; three lines each
                    // saying 3 pass, two lines saying 3 fail. With no matched lines, belgeDetay[0]
                    // throws and the row ends in the catch block.
                    if (belgeDetay.Select(x => (int)x["ErpFaturaKalemSayisi"]).Distinct().Count() != 1 || belgeDetay.Count() != (int)belgeDetay[0]["ErpFaturaKalemSayisi"])
                        throw new Exception(belge["FaturaNumarasi"] + " nolu faturanın kalem sayıları tutarsız, tekrar deneyiniz!");

                    // Checked only on the live system and only when eFaturaMukellefiMi returns 1.
                    if (Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem && GenelMethodlar.eFaturaMukellefiMi(belge["VknTckn"].ToString()) == 1)
                    {
                        // Days counts whole days, so the send is refused only when the receipt
                        // date is at least one full day after the registration date. A receipt
                        // dated on the registration day still passes.
                        if (((DateTime)belge["FaturaTarihi"] - GenelMethodlar.eFaturaMukellefKayitTarihiGetir(belge["VknTckn"].ToString())).Days > 0)
                        {
                            throw new Exception("e-fatura mükellefine, e-arşiv fatura düzenlenemez!<br/><br/>Erp cari kart güncellemesi yapmanız gerekmektedir.");
                        }
                    }

                    if (pbBilgilendirme != null)
                    {
                        // Integer arithmetic: the first of three rows shows 33, the second 66, the
                        // last 100.
                        lblBilgilendirme.Text = "%" + i * 100 / belgeler.Count + " faturalar gönderiliyor " + i + "/" + belgeler.Count();
                        pbBilgilendirme.Value = i * 100 / belgeler.Count;
                    }
                    eF_Gonderilen_Faturalar belgenin_gonderim_bilgisi = null;
                    DateTime evrakTarihi = (DateTime)belge["FaturaTarihi"];
                    // When this setting is off, both the series and the earlier send record stay
                    // null for the XML builder.
                    if (Ayarlar.EsmmFaturaNumaralariniKonnektorAyarlasin)
                    {
                        //eSMM fatura veya irsaliye serisi, pasif fatura veya irsaliye bilgisi
                        Tuple<eF_Urun_Serileri, eF_Gonderilen_Faturalar> eSMMFaturaSeriVeyaPasifFaturaGetir = GenelMethodlar.eSMMFaturaSeriVeyaPasifFaturaGetir(lanraVoEnt, belge, evrakTarihi);
                        urunSeri = eSMMFaturaSeriVeyaPasifFaturaGetir.Item1;
                        belgenin_gonderim_bilgisi = eSMMFaturaSeriVeyaPasifFaturaGetir.Item2;
                    }

                    // Reset per row so a value left from an earlier row is not linked to this
                    // row's tracking record.
                    musteri = null;

                    eArsivVeri eArsivVeri = new eArsivVeri();
                    string xmlString = string.Empty;
                    // When the builder returns false, nothing is stored or sent for this row and
                    // the loop moves on.
                    if (eSMMFaturaXmlOlustur(eArsivVeri, belge, belgeDetay, urunSeri, out xmlString, belgenin_gonderim_bilgisi, faturaNumarasi))
                    {
                        // Preview keeps the XML and receipt number of the first row built and
                        // returns without saving anything.
                        if (belgeyiGoster)
                        {
                            xmlIcerik = xmlString;
                            makbuzNo = eArsivVeri.serbestMeslekMakbuz.makbuzNo;
                            return null;
                        }

                        // The record is filled from the built receipt rather than the ERP row, so
                        // the number, ETTN and amounts match what is sent.
                        faturaTakibi = new eF_Gonderilen_Faturalar();
                        faturaTakibi.Urun_Id = (int)UrunTipleri.eSMM;
                        faturaTakibi.Internet_Satis_Faturasi_Mi = (bool?)belge["InternetSatisFaturasiMi"];
                        faturaTakibi.Gonderim_Tipi = belge["TransferTipi"] as string;
                        faturaTakibi.Firma_Id = firma.Id;
                        faturaTakibi.Eklenme_Tarihi = DateTime.Now;
                        faturaTakibi.eF_Firma_Musterileri = musteri;
                        faturaTakibi.Durum_Kodu = (int)DurumKodu.Aktif;

                        // Strings are cut to 10 and 100 characters to fit the stored columns.
                        faturaTakibi.Para_Birimi = GenelMethodlar.SubString(eArsivVeri.serbestMeslekMakbuz.paraBirimi, 10);
                        faturaTakibi.Fatura_Numarasi = GenelMethodlar.SubString(eArsivVeri.serbestMeslekMakbuz.makbuzNo, 100);
                        faturaTakibi.Irsaliye_Numarasi = "";
                        faturaTakibi.Erp_Fatura_Numarasi = belge["FaturaNumarasi"] as string;
                        faturaTakibi.Erp_Fatura_Numarasi_Index = belge["FaturaNumarasi"] as string;
                        faturaTakibi.Gonderilme_Sayisi = 0;
                        faturaTakibi.Fatura_Profili = "EARSIVBELGE";
                        faturaTakibi.Fatura_Tipi = "SERBESTMESLEKMAKBUZ";
                        faturaTakibi.Odenecek_Tutar = eArsivVeri.serbestMeslekMakbuz.odenecekTutar;
                        faturaTakibi.Vergi_Tutari = eArsivVeri.serbestMeslekMakbuz.vergiBilgisi.vergilerToplami;
                        faturaTakibi.Vergi_Haric_Tutar = 0;
                        faturaTakibi.Vergi_Dahil_Tutar = 0;
                        faturaTakibi.Iskonto_Tutari = 0;
                        faturaTakibi.Ettn_Numarasi = GenelMethodlar.SubString(eArsivVeri.serbestMeslekMakbuz.ETTN, 100);
                        faturaTakibi.Kaynak = 5;
                        // Year and month are taken from the receipt date as parsed here.
                        faturaTakibi.Fatura_Tarihi = Convert.ToDateTime(eArsivVeri.serbestMeslekMakbuz.belgeTarihi);
                        faturaTakibi.Fatura_Yili = faturaTakibi.Fatura_Tarihi.Year;
                        faturaTakibi.Fatura_Ayi = faturaTakibi.Fatura_Tarihi.Month;
                        faturaTakibi.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                        faturaTakibi.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                        faturaTakibi.Onaylanma_Tarihi = DateTime.Now;
                        // The detail lines were filtered by a single ErpFaturaId, so this list
                        // normally holds one value; several would be stored comma-joined.
                        List<string> erpFaturaIdleri = belgeDetay.Select(x => Convert.ToString(x["ErpFaturaId"])).Distinct().ToList();
                        if (erpFaturaIdleri != null && erpFaturaIdleri.Count > 1)
                            faturaTakibi.Erp_Fatura_Id = String.Join(",", erpFaturaIdleri);
                        else
                            faturaTakibi.Erp_Fatura_Id = erpFaturaIdleri.FirstOrDefault();
                        faturaTakibi.Ortam_Tipi = (int)Ayarlar.OrtamTipi;

                        // The same UTF-8 bytes are zipped for storage and passed to the sender.
                        byte[] arsivData = Encoding.UTF8.GetBytes(xmlString);

                        eF_Dosyalar dosya = new eF_Dosyalar();
                        // The zip entry is named after the ETTN, for example ETTN + ".xml".
                        dosya.Dosya = GenelMethodlar.XmlDosyasiniZiple(faturaTakibi.Ettn_Numarasi + ".xml", arsivData);
                        dosya.Uzanti = ".zip";
                        dosya.Guncellenme_Tarihi = DateTime.Now;
                        lanraVoEnt.eF_Dosyalar.Add(dosya);

                        faturaTakibi.eF_Dosyalar = dosya;
                        lanraVoEnt.eF_Gonderilen_Faturalar.Add(faturaTakibi);
                        // The record and its file are saved before sending, so they exist even if
                        // the send then throws.
                        lanraVoEnt.SaveChanges();

                        // The Id is recorded before sending, so it stays in the result even when
                        // the send call fails.
                        faturaIdler.Add((int)belge["Id"]);
                        BelgeleriGonder.eSMMFaturaGonder(lanraVoEnt, eSMMService, faturaTakibi, arsivData);
                    }
                }
                catch (Exception ex)
                {
                    // A new context holds none of the failed row's unsaved entities, so the next
                    // row's SaveChanges does not try to write them again.
                    lanraVoEnt = new Entities(EntityConnectionString);

                    // In preview mode the error is handed back through exception instead of being
                    // written to the row.
                    if (belgeyiGoster)
                    {
                        exception = ex;
                        return null;
                    }

                    // Logging errors are swallowed so they cannot stop the remaining rows.
                    try
                    {
                        Logger.WriteLineError(false, "FaturaNumarası : " + belge["FaturaNumarasi"].ToString(), ex);
                    }
                    catch
                    { }

                    string exceptionAciklama = "";

                    if (ex.Source != null)
                    {
                        exceptionAciklama += "Source : " + ex.Source + "<br/><br/>";
                    }
                    if (ex.TargetSite != null)
                    {
                        exceptionAciklama += "TargetSite : " + ex.TargetSite + "<br/><br/>";
                    }
                    if (ex.StackTrace != null)
                    {
                        exceptionAciklama += "StackTrace : " + ex.StackTrace + "<br/><br/>";
                    }

                    // The text uses HTML line breaks because it is shown as HTML.
                    string belgeBilgileri = "";
                    belgeBilgileri += "Erp Fatura Id : " + belge["ErpFaturaId"] + "<br/>";
                    belgeBilgileri += "Erp Belge Numarası : " + belge["ErpBelgeNumarasi"] + "<br/>";
                    belgeBilgileri += "Erp Fatura Numarası : " + belge["FaturaNumarasi"] + "<br/>";
                    belgeBilgileri += "<br/>";

                    // Walks the inner exception chain so that each nested message is appended in
                    // turn.
                    for (; ex != null; ex = ex.InnerException)
                    {
                        belgeBilgileri += ex.Message + "<br/><br/>";
                    }

                    // The message is stored on the row itself, and the loop continues with the
                    // next row.
                    belge["BelgeDurumAciklamasi"] = belgeBilgileri;

                }
            }

            // Rows that failed or that the builder rejected are not in this list.
            return faturaIdler;
        }
        #endregion
    }
}
