/*
 * Sends today's e-Fatura and e-Arşiv invoices without user interaction, as two parallel entry
 * points on the partial SistemiGuncelle class. Each method builds a BelgeIslemleri from a fresh
 * Entities context, the session user's firm and a one-day time window. It fetches invoice header
 * and detail tables, wires in the service clients and firm code lists, and hands over to the
 * matching send routine. Failures are logged, and an error email may be sent through the active
 * ERP connection when its settings allow.
 */
using selveLin.eArsivService;
using selveLin.eFaturaService;
using selveLin.eMMService;
using selveLin.eSMMService;
using selveLin.Forms;
using selveLin.Tools;
using Ionic.Zip;
using NReco.PdfGenerator;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using selveLin.Properties;
using Telerik.WinControls.UI.Dock;
using Telerik.WinControls.UI.Cells;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {

        /// <summary>
        /// Public list that starts as null; nothing in these two methods reads or writes it.
        /// </summary>
        public List<int> secilenBelgeIdListesi = null;

        eArsivService.EarsivWebService csEarsiv = null;
        eSMMService.SerbestMeslekWebService csEsmm = null;
        eMMService.MustahsilWebService csEmm = null;

        /// <summary>
        /// Picks one of three fetch/send paths from settings, and only calls the send step when at
        /// least one invoice row was fetched.
        /// </summary>
        public void eFaturalariOtomatikGonder()
        {
            // Declared outside the try so the catch can reuse it for the connection lookup and the
            // email. It is still null there if the Entities constructor itself failed.
            Entities ent = null;
            try
            {
                Logger.WriteLineHistory("eFaturalariOtomatikGonder fonksiyonu tetiklendi.");

                ent = new Entities(Ayarlar.EntityConnectionString());
                BelgeIslemleri bi = new BelgeIslemleri();
                bi.lanraVoEnt = ent;

                bi.firma = ent.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                bi.urunTipi = UrunTipleri.eFatura;

                // The window covers all of today. For example, a run at 14:30 gets 00:00:00.000 as
                // the start and 23:59:59.999 of the same day as the end, because one millisecond
                // is subtracted from the next midnight.
                bi.baslangicZamani = DateTime.Now.Date;
                bi.bitisZamani = bi.baslangicZamani.Date.AddDays(1).AddMilliseconds(-1);
                bi.frmMessage = null;

                Tuple<DataTable, DataTable> erpBelgeBilgileri = null;
                // Source choice: the web service flag wins. Without it, an empty XML folder path
                // means ERP tables and a set path means ERP XML. The same decision is repeated
                // before sending so each fetch path is paired with its send routine.
                if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek)
                    erpBelgeBilgileri = bi.WebservicedenEfaturalariAlXml();
                else
                {
                    if (string.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
                        erpBelgeBilgileri = bi.ErpdenFaturalariAl();
                    else
                        erpBelgeBilgileri = bi.ErpdenFaturalariAlXml();
                }

                // A null result, a null header table or zero rows ends the run quietly with no
                // error and no email.
                if (erpBelgeBilgileri != null && erpBelgeBilgileri.Item1 != null && erpBelgeBilgileri.Item1.Rows.Count > 0)
                {
                    eFaturaService.connectorService cs = GenelMethodlar.eFaturaServisGetir();

                    // This local hides the class field of the same name, so the field is not set
                    // here. The e-Arşiv client is only created in web service mode and stays null
                    // otherwise.
                    eArsivService.EarsivWebService csEarsiv = null;
                    if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek)
                    {
                        csEarsiv = GenelMethodlar.eArsivServisGetir();
                    }

                    bi.eFaturaService = cs;
                    bi.eArsivService = csEarsiv;
                    // Unit and currency code mappings are limited to the session user's firm, the
                    // same firm loaded above.
                    bi.birimKodlari = ent.eF_Firma_Birim_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();
                    bi.dovizKodlari = ent.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();
                    bi.belgeler = erpBelgeBilgileri.Item1.AsEnumerable().ToList();
                    bi.belgeDetaylari = erpBelgeBilgileri.Item2;
                    bi.belgeyiGoster = false;
                    eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(ent, (int)EntegratorTipleri.EfaturaKisitlilari, (int)FaturaTurleri.Fatura);
                    // Only a found connection without a design file throws here. A null connection
                    // is passed on to the send routine unchanged. The thrown message goes to the
                    // catch below, so it is logged and may be emailed.
                    if (erpBaglanti != null && erpBaglanti.eF_Dosyalar == null)
                    {
                        throw new Exception("e-Fatura dizayn dosyası tanımlı değil!<br/><br/>Ürün erp ayarları sekmesinden dizayn tanımlayınız");
                    }
                    if (Ayarlar.EfaturalarEarsivWebservicedenMiGetirilecek)
                        bi.eFaturalariGonderXml(erpBaglanti);
                    else
                    {
                        if (string.IsNullOrEmpty(Ayarlar.EfaturaGonderilecekFaturaXmlKlasorYolu))
                            bi.eFaturalariGonder(erpBaglanti);
                        else
                            bi.eFaturalariGonderXml(erpBaglanti);
                    }
                }
            }
            catch (Exception ex)
            {
                // The logged error text becomes the email body. Mail goes out only when automatic
                // sending is enabled, an active e-Fatura connection exists, and its
                // Email_Bilgilendirme_Aktif_Mi setting is present, non-empty and true.
                string hataMesaji = Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);

                if (Ayarlar.eFaturalariOtomatikGondermeAktifMi)
                {
                    eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(ent, (int)EntegratorTipleri.EfaturaKisitlilari, (int)FaturaTurleri.Fatura);

                    if (erpBaglanti != null)
                    {
                        var mailBilgilendirmeAktifMi = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Email_Bilgilendirme_Aktif_Mi");
                        // bool.Parse accepts only true or false in any letter case. Any other
                        // stored value throws from inside this catch, and that exception leaves
                        // the method.
                        bool emailBilgilendirmeAktifMi = (mailBilgilendirmeAktifMi != null && !String.IsNullOrEmpty(mailBilgilendirmeAktifMi.Ayar_Degeri) ? bool.Parse(mailBilgilendirmeAktifMi.Ayar_Degeri) : false);

                        if (emailBilgilendirmeAktifMi)
                        {
                            string mailKonu = "lanraVo Hata Bilgilendirme";
                            MailHelper.MailGonder(hataMesaji, mailKonu, ent, erpBaglanti, false, "", "", -1, "", "", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the e-Fatura method, but it has a single source, uses the e-Arşiv
        /// connection type, and sets no e-Fatura service client.
        /// </summary>
        public void eArsivFaturalariOtomatikGonder()
        {
            Entities ent = null;
            try
            {
                Logger.WriteLineHistory("eArsivFaturalariOtomatikGonder fonksiyonu tetiklendi.");

                ent = new Entities(Ayarlar.EntityConnectionString());
                BelgeIslemleri bi = new BelgeIslemleri();
                bi.lanraVoEnt = ent;

                bi.firma = ent.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                bi.urunTipi = UrunTipleri.eArsiv;

                bi.baslangicZamani = DateTime.Now.Date;
                bi.bitisZamani = bi.baslangicZamani.Date.AddDays(1).AddMilliseconds(-1);
                bi.frmMessage = null;
                // Always reads from the ERP tables, whatever the XML folder or web service
                // settings say.
                Tuple<DataTable, DataTable> erpBelgeBilgileri = erpBelgeBilgileri = bi.ErpdenFaturalariAl();

                if (erpBelgeBilgileri != null && erpBelgeBilgileri.Item1 != null && erpBelgeBilgileri.Item1.Rows.Count > 0)
                {
                    // Again a local that hides the class field. Here the client is created
                    // whenever rows were fetched.
                    eArsivService.EarsivWebService csEarsiv = GenelMethodlar.eArsivServisGetir();

                    bi.eArsivService = csEarsiv;
                    bi.birimKodlari = ent.eF_Firma_Birim_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();
                    bi.dovizKodlari = ent.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();
                    bi.belgeler = erpBelgeBilgileri.Item1.AsEnumerable().ToList();
                    bi.belgeDetaylari = erpBelgeBilgileri.Item2;
                    bi.belgeyiGoster = false;
                    eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(ent, (int)EntegratorTipleri.EarsivKisitlilari, (int)FaturaTurleri.Fatura);
                    // A connection missing its design file aborts before any invoice is sent.
                    if (erpBaglanti != null && erpBaglanti.eF_Dosyalar == null)
                    {
                        throw new Exception("e-Arşiv fatura dizayn dosyası tanımlı değil!<br/><br/>Ürün erp ayarları sekmesinden dizayn tanımlayınız");
                    }
                    bi.eArsivFaturalariGonder(erpBaglanti);
                }
            }
            catch (Exception ex)
            {
                // Same logging and optional email as the e-Fatura catch, gated by the e-Arşiv
                // automatic-send flag and the e-Arşiv connection.
                string hataMesaji = Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);

                if (Ayarlar.eArsivFaturalariOtomatikGondermeAktifMi)
                {
                    eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(ent, (int)EntegratorTipleri.EarsivKisitlilari, (int)FaturaTurleri.Fatura);

                    if (erpBaglanti != null)
                    {
                        var mailBilgilendirmeAktifMi = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Email_Bilgilendirme_Aktif_Mi");
                        bool emailBilgilendirmeAktifMi = (mailBilgilendirmeAktifMi != null && !String.IsNullOrEmpty(mailBilgilendirmeAktifMi.Ayar_Degeri) ? bool.Parse(mailBilgilendirmeAktifMi.Ayar_Degeri) : false);

                        if (emailBilgilendirmeAktifMi)
                        {
                            string mailKonu = "lanraVo Hata Bilgilendirme";
                            MailHelper.MailGonder(hataMesaji, mailKonu, ent, erpBaglanti, false, "", "", -1, "", "", false);
                        }
                    }
                }
            }
        }
    }
}
