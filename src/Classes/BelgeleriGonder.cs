/*
 * Sends prepared outgoing documents (invoices, archive invoices, producer receipts, freelance
 * receipts and dispatch notes) to their web services, and fetches freelance receipt previews as
 * PDF files. Each send method works in the same order. It first resets the envelope and status
 * fields on the tracked entity. It then runs an ERP follow-up query through DBHelper, may copy the
 * ERP's number back, and saves through the Entities context. Only after that does it call the
 * service. Errors in the ERP step are logged and the send still goes ahead, while errors from the
 * service call reach the caller. All ERP codes, connection data and query templates come from the
 * static Ayarlar settings.
 */
using System;
using System.Linq;
using selveLin.Tools;
using selveLin.eFaturaService;
using System.IO;

namespace selveLin.Classes
{
    public static class BelgeleriGonder
    {
        /// <summary>
        /// Sends an invoice through connectorService.belgeGonderExt after the ERP step. Only the
        /// request is built and sent, and the reply is not read, so the saved status stays at the
        /// waiting text set below.
        /// </summary>
        public static void eFaturaGonder(Tools.Entities lanraVoEnt,connectorService cs, Tools.eF_Gonderilen_Faturalar fatura, byte[] giden)
        {
            try
            {
                // Clears the envelope number, date and result fields so the record does not keep
                // the outcome of an earlier envelope while it waits to be queried again.
                fatura.Zarf_Gib_Sonuc_Aciklamasi = null;
                fatura.Zarf_Gib_Sonuc_Kodu = null;
                fatura.Zarf_Eklenme_Tarihi = null;
                fatura.Zarf_Numarasi = null;
                fatura.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                // The status is set to EFaturaOrtamiGonderimBasarili and saved by the SaveChanges
                // call below, before the document is actually handed to the service.
                fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                #region Erp'ye Post işlemi

                // The helper gets the context, the invoice, the connection type and the ERP
                // connection string from Ayarlar, and then the query text that runs after sending.
                DBHelper dbHelper = new DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.eFatura = fatura;
                dbHelper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                dbHelper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString("");
                dbHelper.sorgu = dbHelper.eFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                // The affected row count decides the flag below. For example, an update touching 1
                // row gives 1 and sets the flag to 1, while 0 rows sets it to 0.
                int etkilenenKayit = dbHelper.ErpExecuteNonQuery(false);
                
                if (etkilenenKayit > 0)
                {
                    //Erp de daha önceden numara üretmiş belgenin sisteme henüz kaydetmemişsek işlem yapmıyoruz
                    if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin == true && String.IsNullOrEmpty(Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu) == false)
                    {
                        // Fills the configured template by plain text replacement of #FirmaKodu#,
                        // #DonemKodu# and #ErpFaturaId#. For example, "...Id='#ErpFaturaId#'" with
                        // Erp_Fatura_Id "123" becomes "...Id='123'". A null value removes its
                        // token.
                        dbHelper.sorgu = Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#",Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#",Ayarlar.EfaturaDonemKodu).Replace("#ErpFaturaId#",fatura.Erp_Fatura_Id);
                        Object erpfaturaNumarasi = dbHelper.ErpExecuteScalar(); 
                        // The number is copied only when the ERP's scalar, as a string, equals
                        // Fatura_Numarasi exactly. If the ERP returns null, no row or a different
                        // number, Erp_Fatura_Numarasi is left as it was.
                        if (erpfaturaNumarasi != null && erpfaturaNumarasi.ToString() == fatura.Fatura_Numarasi)
                        {
                            fatura.Erp_Fatura_Numarasi = fatura.Fatura_Numarasi;
                        }
                    }
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                }
                else
                {
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                }

            
            
                #endregion
                // Persists the reset fields, the status and the ERP flag in one save. If anything
                // above throws, this line is skipped and the changes stay only on the tracked
                // entity.
                lanraVoEnt.SaveChanges();

            }
            catch (Exception ex)
            {
                // The exception is only logged with the invoice number, and the method then goes
                // on to send the document anyway.
                Logger.WriteLineError(false, "FaturaNumarası : " + fatura.Fatura_Numarasi, ex, false);
            }


            // The MD5 hash of the exact bytes sent is placed in belgeHash next to veri, so both
            // must come from the same array.
            string gidenBelgeHash = GenelMethodlar.GetMD5Hash(giden);
            gidenBelgeParametreleri belge = new gidenBelgeParametreleri();
            belge.mimeType = "application/xml";
            belge.vergiTcKimlikNo = fatura.eF_Firmalar.Vkn_Tckn;
            belge.belgeTuru = "FATURA_UBL";
            // The document is identified to the service by its ETTN, not by the invoice number.
            belge.belgeNo = fatura.Ettn_Numarasi;
            belge.belgeVersiyon = "1.0";
            belge.belgeHash = gidenBelgeHash;
            belge.veri = giden;
            belge.erpKodu = Ayarlar.EfaturaErpKodu;
            // Chooses the receiver label. An IHRACAT or YOLCUBERABERFATURA profile gets its own
            // fixed label in every environment. Any other profile gets the customer's Etiket only
            // on LiveSystem, and null otherwise.
            belge.alanEtiket = fatura.Fatura_Profili == eFaturaSenaryolari.IHRACAT.ToString() ? "urn:mail:ihracatpk@gtb.gov.tr"
                : fatura.Fatura_Profili == eFaturaSenaryolari.YOLCUBERABERFATURA.ToString() ? "urn:mail:yolcuberaberpk@gtb.gov.tr"
                : Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem ? fatura.eF_Firma_Musterileri.Etiket : null;
            cs.belgeGonderExt(belge);
        }

        
        /// <summary>
        /// Sends an e-archive invoice through faturaOlusturExt after the same ERP step. Unlike the
        /// e-invoice send, it reads the service reply to set the final status.
        /// </summary>
        public static void eArsivFaturaGonder(Tools.Entities lanraVoEnt, eArsivService.EarsivWebService cs, Tools.eF_Gonderilen_Faturalar fatura, byte[] giden)
        {
            try
            {
                fatura.Zarf_Gib_Sonuc_Aciklamasi = null;
                fatura.Zarf_Gib_Sonuc_Kodu = null;
                fatura.Zarf_Eklenme_Tarihi = null;
                fatura.Zarf_Numarasi = null;
                fatura.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                #region Erp'ye Post işlemi

                DBHelper dbHelper = new DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.eArsiv = fatura;
                dbHelper.baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                dbHelper.connectionString = Ayarlar.ErpEarsivSQLConnectionString("");
                dbHelper.sorgu = dbHelper.eArsivFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                int etkilenenKayit = dbHelper.ErpExecuteNonQuery(false);
                if (etkilenenKayit > 0)
                {
                    //Erp de daha önceden numara üretmiş belgenin sisteme henüz kaydetmemişsek işlem yapmıyoruz
                    if (Ayarlar.EarsivFaturaNumaralariniKonnektorAyarlasin == true && String.IsNullOrEmpty(Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu) == false)
                    {
                        dbHelper.sorgu = Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#",Ayarlar.EarsivFirmaKodu).Replace("#DonemKodu#",Ayarlar.EarsivDonemKodu).Replace("#ErpFaturaId#",fatura.Erp_Fatura_Id);
                        Object erpfaturaNumarasi = dbHelper.ErpExecuteScalar();
                        if (erpfaturaNumarasi != null && erpfaturaNumarasi.ToString() == fatura.Fatura_Numarasi)
                        {
                            fatura.Erp_Fatura_Numarasi = fatura.Fatura_Numarasi;
                        }
                    }
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                }
                else
                {
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;

                }
               #endregion
                lanraVoEnt.SaveChanges();

            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, "FaturaNumarası : " + fatura.Fatura_Numarasi, ex, false);
            }
            // The Specified flag must be true alongside belgeFormati, or the XML serializer leaves
            // the UBL format out of the request.
            eArsivService.belge giden_belge = new eArsivService.belge();
            giden_belge.belgeFormati = eArsivService.belgeFormatiEnum.UBL;
            giden_belge.belgeFormatiSpecified = true;
            giden_belge.belgeIcerigi = giden;
            eArsivService.earsivServiceResult mukellefArsivResult = new eArsivService.earsivServiceResult();
            // JSON parameter template whose @-tokens are replaced as plain text. islemId and
            // faturaUuid both receive the ETTN, and donenBelgeFormati is fixed at "9".
            string gonderilenBelgeParametreleri = @"{""erpKodu"":""@erpKodu"",""islemId"":""@islemId"",""sube"":""@sube"",""kasa"":""@kasa"",""donenBelgeFormati"":""9"",""faturaNo"":""@faturaNo"",""faturaUuid"":""@faturaUuid"",""vkn"":""@vkn""}";
            gonderilenBelgeParametreleri = gonderilenBelgeParametreleri.Replace("@erpKodu",Ayarlar.EarsivErpKodu)
                .Replace("@islemId",fatura.Ettn_Numarasi).Replace("@sube",fatura.eF_Firmalar.Sube_Numarasi).Replace("@kasa",fatura.eF_Firmalar.Kasa_Kodu)
                .Replace("@faturaNo",fatura.Fatura_Numarasi).Replace("@faturaUuid",fatura.Ettn_Numarasi).Replace("@vkn",fatura.eF_Firmalar.Vkn_Tckn);
            // The service fills mukellefArsivResult through the out parameter, replacing the
            // instance created above.
            cs.faturaOlusturExt(gonderilenBelgeParametreleri, giden_belge, out mukellefArsivResult);
            // Status is updated only when a result with non-empty resultText comes back. Otherwise
            // the record keeps the waiting text and code saved earlier.
            if (mukellefArsivResult != null && string.IsNullOrEmpty(mukellefArsivResult.resultText) == false)
            {
                fatura.Fatura_Durum_Aciklamasi = mukellefArsivResult.resultText;
                // A non-empty resultExtra means success (Gonderildi). A null or empty one means
                // GonderimHatasi, even though resultText is still stored as the description.
                if (mukellefArsivResult.resultExtra != null && mukellefArsivResult.resultExtra.Count() > 0)
                {
                    fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                }  
                else //resultextra null ise
                {
                    fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                }
                // This second save stores the service outcome. It also stores any changes left
                // unsaved when the ERP step threw.
                lanraVoEnt.SaveChanges();
            }
            
        }



        /// <summary>
        /// Sends a producer receipt through mustahsilMakbuzOlustur. It follows the same flow as
        /// eArsivFaturaGonder, with the Emm settings and the eMM slot of DBHelper.
        /// </summary>
        public static void eMMFaturaGonder(Tools.Entities lanraVoEnt,eMMService.MustahsilWebService cs, Tools.eF_Gonderilen_Faturalar fatura, byte[] giden)
        {
            try
            {
                fatura.Zarf_Gib_Sonuc_Aciklamasi = null;
                fatura.Zarf_Gib_Sonuc_Kodu = null;
                fatura.Zarf_Eklenme_Tarihi = null;
                fatura.Zarf_Numarasi = null;
                fatura.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                #region Erp'ye Post işlemi

                DBHelper dbHelper = new DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.eMM = fatura;
                dbHelper.baglantiTipi = Ayarlar.EmmErpBaglantiTipi;
                dbHelper.connectionString = Ayarlar.ErpEmmSQLConnectionString("");
                dbHelper.sorgu = dbHelper.eMMFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                int etkilenenKayit = dbHelper.ErpExecuteNonQuery(false);
                if (etkilenenKayit > 0)
                {
                    //Erp de daha önceden numara üretmiş belgenin sisteme henüz kaydetmemişsek işlem yapmıyoruz
                    if (Ayarlar.EmmFaturaNumaralariniKonnektorAyarlasin == true && String.IsNullOrEmpty(Ayarlar.EmmErpFaturaNumarasiCekmeSorgusu) == false)
                    {
                        dbHelper.sorgu = Ayarlar.EmmErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EmmFirmaKodu).Replace("#DonemKodu#", Ayarlar.EmmDonemKodu).Replace("#ErpFaturaId#", fatura.Erp_Fatura_Id);
                        Object erpfaturaNumarasi = dbHelper.ErpExecuteScalar();
                        if (erpfaturaNumarasi != null && erpfaturaNumarasi.ToString() == fatura.Fatura_Numarasi)
                        {
                            fatura.Erp_Fatura_Numarasi = fatura.Fatura_Numarasi;
                        }
                    }
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                }
                else
                {
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;

                }
                #endregion
                lanraVoEnt.SaveChanges();

            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, "FaturaNumarası : " + fatura.Fatura_Numarasi, ex, false);
            }
            eMMService.belge giden_belge = new eMMService.belge();
            giden_belge.belgeFormati = eMMService.belgeFormatiEnum.UBL;
            giden_belge.belgeFormatiSpecified = true;
            giden_belge.belgeIcerigi = giden;
            // The result type lives in eMMService and is separate from the e-archive one, even
            // though it has the same name.
            eMMService.earsivServiceResult mukellefArsivResult = new eMMService.earsivServiceResult();
            // Same template as the e-archive send except that the number and ETTN keys are belgeNo
            // and uuid instead of faturaNo and faturaUuid.
            string gonderilenBelgeParametreleri = @"{""erpKodu"":""@erpKodu"",""islemId"":""@islemId"",""sube"":""@sube"",""kasa"":""@kasa"",""donenBelgeFormati"":""9"",""belgeNo"":""@belgeNo"",""uuid"":""@uuid"",""vkn"":""@vkn""}";
            gonderilenBelgeParametreleri = gonderilenBelgeParametreleri.Replace("@erpKodu",Ayarlar.EmmErpKodu)
                 .Replace("@islemId", fatura.Ettn_Numarasi).Replace("@sube",fatura.eF_Firmalar.Sube_Numarasi).Replace("@kasa",fatura.eF_Firmalar.Kasa_Kodu)
                 .Replace("@belgeNo",fatura.Fatura_Numarasi).Replace("@uuid",fatura.Ettn_Numarasi).Replace("@vkn",fatura.eF_Firmalar.Vkn_Tckn);
            // Like faturaOlusturExt, the reply is returned through the out parameter and checked
            // the same way below.
            cs.mustahsilMakbuzOlustur(gonderilenBelgeParametreleri, giden_belge, out mukellefArsivResult);
            if (mukellefArsivResult != null && string.IsNullOrEmpty(mukellefArsivResult.resultText) == false)
            {
                fatura.Fatura_Durum_Aciklamasi = mukellefArsivResult.resultText;
                if (mukellefArsivResult.resultExtra != null && mukellefArsivResult.resultExtra.Count() > 0)
                {
                    fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;  
                }
                else  //resultextra null ise
                {
                    fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                }
                lanraVoEnt.SaveChanges();
            }
        }



        /// <summary>
        /// Sends a freelance receipt through smMakbuzOlustur, following the same ERP-then-service
        /// flow with the Esmm settings.
        /// </summary>
        public static void eSMMFaturaGonder(Tools.Entities lanraVoEnt, eSMMService.SerbestMeslekWebService cs, Tools.eF_Gonderilen_Faturalar fatura, byte[] giden)
        {
            try
            {
                fatura.Zarf_Gib_Sonuc_Aciklamasi = null;
                fatura.Zarf_Gib_Sonuc_Kodu = null;
                fatura.Zarf_Eklenme_Tarihi = null;
                fatura.Zarf_Numarasi = null;
                fatura.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                #region Erp'ye Post işlemi

                DBHelper dbHelper = new DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.eSMM = fatura;
                dbHelper.baglantiTipi = Ayarlar.EsmmErpBaglantiTipi;
                dbHelper.connectionString = Ayarlar.ErpEsmmSQLConnectionString("");
                dbHelper.sorgu = dbHelper.eSMMFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                int etkilenenKayit = dbHelper.ErpExecuteNonQuery(false);
                if (etkilenenKayit > 0)
                {
                    //Erp de daha önceden numara üretmiş belgenin sisteme henüz kaydetmemişsek işlem yapmıyoruz
                    if (Ayarlar.EsmmFaturaNumaralariniKonnektorAyarlasin == true && String.IsNullOrEmpty(Ayarlar.EsmmErpFaturaNumarasiCekmeSorgusu) == false)
                    {
                        dbHelper.sorgu = Ayarlar.EsmmErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EsmmFirmaKodu).Replace("#DonemKodu#", Ayarlar.EsmmDonemKodu).Replace("#ErpFaturaId#", fatura.Erp_Fatura_Id);
                        Object erpfaturaNumarasi = dbHelper.ErpExecuteScalar();
                        if (erpfaturaNumarasi != null && erpfaturaNumarasi.ToString() == fatura.Fatura_Numarasi)
                        {
                            fatura.Erp_Fatura_Numarasi = fatura.Fatura_Numarasi;
                        }
                    }
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                }
                else
                {
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;

                }
                #endregion
                lanraVoEnt.SaveChanges();

            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, "FaturaNumarası : " + fatura.Fatura_Numarasi, ex, false);
            }
            // This service takes belgeSmm with its own format enum and sends the content as XML
            // rather than UBL, again with its Specified flag set.
            eSMMService.belgeSmm giden_belge = new eSMMService.belgeSmm();
            giden_belge.belgeFormatiEnumSmm = eSMMService.belgeFormatiEnumSmm.XML;
            giden_belge.belgeFormatiEnumSmmSpecified = true;
            giden_belge.belgeIcerigi = giden;
            eSMMService.earsivServiceResult mukellefArsivResult = new eSMMService.earsivServiceResult();
            // Adds an aliciEposta key, filled from the customer's E_Posta, to the parameters the
            // other archive sends use.
            string gonderilenBelgeParametreleri = @"{""erpKodu"":""@erpKodu"",""islemId"":""@islemId"",""sube"":""@sube"",""aliciEposta"":""@aliciEposta"",""kasa"":""@kasa"",""donenBelgeFormati"":""9"",""belgeNo"":""@belgeNo"",""uuid"":""@uuid"",""vkn"":""@vkn""}";
            gonderilenBelgeParametreleri = gonderilenBelgeParametreleri.Replace("@erpKodu",Ayarlar.EsmmErpKodu)
                .Replace("@islemId",fatura.Ettn_Numarasi).Replace("@sube",fatura.eF_Firmalar.Sube_Numarasi).Replace("@aliciEposta",fatura.eF_Firma_Musterileri.E_Posta)
                .Replace("@kasa",fatura.eF_Firmalar.Kasa_Kodu).Replace("@belgeNo",fatura.Fatura_Numarasi).Replace("@uuid",fatura.Ettn_Numarasi).Replace("@vkn",fatura.eF_Firmalar.Vkn_Tckn);
            cs.smMakbuzOlustur(gonderilenBelgeParametreleri, giden_belge, out mukellefArsivResult);
            // Same outcome rule as the other archive sends: a non-empty resultExtra means
            // Gonderildi, anything else means GonderimHatasi, and the status changes only when
            // resultText is present.
            if (mukellefArsivResult != null && string.IsNullOrEmpty(mukellefArsivResult.resultText) == false)
            {
                fatura.Fatura_Durum_Aciklamasi = mukellefArsivResult.resultText;
                if (mukellefArsivResult.resultExtra != null && mukellefArsivResult.resultExtra.Count() > 0)
                {
                    fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                }
                else//resultextra null ise
                {
                    fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                }
                lanraVoEnt.SaveChanges();
            }
        }

        /// <summary>
        /// Sends a dispatch note through belgeGonderExt, mirroring eFaturaGonder with the Irsaliye
        /// fields, the Eirsaliye settings and the #ErpIrsaliyeId# token.
        /// </summary>
        public static void eIrsaliyeGonder(Tools.Entities lanraVoEnt, connectorService cs, Tools.eF_Gonderilen_Irsaliyeler irsaliye, byte[] giden)
        {


            try
            {
                irsaliye.Zarf_Gib_Sonuc_Aciklamasi = null;
                irsaliye.Zarf_Gib_Sonuc_Kodu = null;
                irsaliye.Zarf_Eklenme_Tarihi = null;
                irsaliye.Zarf_Numarasi = null;
                irsaliye.Irsaliye_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                irsaliye.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                #region Erp'ye Post işlemi

                DBHelper dbHelper = new DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.eIrsaliye = irsaliye;
                dbHelper.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
                dbHelper.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString("");
                dbHelper.sorgu = dbHelper.eIrsaliyeGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                int etkilenenKayit = dbHelper.ErpExecuteNonQuery(false);

                if (etkilenenKayit > 0)
                {
                    //Erp de daha önceden numara üretmiş belgenin sisteme henüz kaydetmemişsek işlem yapmıyoruz
                    if (Ayarlar.EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin == true && String.IsNullOrEmpty(Ayarlar.EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu) == false)
                    {
                        // Fills the dispatch note template. The id token here is #ErpIrsaliyeId#,
                        // not #ErpFaturaId#, so a template written for invoices would keep its
                        // token unreplaced.
                        dbHelper.sorgu = Ayarlar.EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu.Replace("#FirmaKodu#",Ayarlar.EirsaliyeFirmaKodu).Replace("#DonemKodu#",Ayarlar.EirsaliyeDonemKodu).Replace("#ErpIrsaliyeId#",irsaliye.Erp_Irsaliye_Id);
                        Object erpIrsaliyeNumarasi = dbHelper.ErpExecuteScalar();
                        // Erp_Irsaliye_Numarasi is set only when the ERP value matches
                        // Irsaliye_Numarasi exactly.
                        if (erpIrsaliyeNumarasi != null && erpIrsaliyeNumarasi.ToString() == irsaliye.Irsaliye_Numarasi)
                        {
                            irsaliye.Erp_Irsaliye_Numarasi = irsaliye.Irsaliye_Numarasi;
                        }
                    }
                    irsaliye.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                }
                else
                {
                    irsaliye.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                }




                #endregion
                lanraVoEnt.SaveChanges();

            }
            catch (Exception ex)
            {
                // Logs with the dispatch note number and continues to the send.
                Logger.WriteLineError(false, "IrsaliyeNumarası : " + irsaliye.Irsaliye_Numarasi, ex, false);
            }


            string gidenBelgeHash = GenelMethodlar.GetMD5Hash(giden);
            gidenBelgeParametreleri belge = new gidenBelgeParametreleri();
            belge.mimeType = "application/xml";
            belge.vergiTcKimlikNo = irsaliye.eF_Firmalar.Vkn_Tckn;
            // Type IRSALIYE_UBL, with the ETTN as belgeNo and the MD5 of the same bytes as the
            // hash.
            belge.belgeTuru = "IRSALIYE_UBL";
            belge.belgeNo = irsaliye.Ettn_Numarasi;
            belge.belgeVersiyon = "1.0";
            belge.belgeHash = gidenBelgeHash;
            belge.veri = giden;
            belge.erpKodu = Ayarlar.EirsaliyeErpKodu;
            // Dispatch notes have no profile-based fixed labels: only the environment decides
            // between the customer's Etiket and null.
            belge.alanEtiket = Ayarlar.OrtamTipi == OrtamTipleri.LiveSystem ? irsaliye.eF_Firma_Musterileri.Etiket : null;
            cs.belgeGonderExt(belge);
        }



        /// <summary>
        /// Resends an invoice already held by the service. No document bytes are passed: after the
        /// same reset, ERP step and save, it asks belgeleriTekrarGonder to resend by ETTN.
        /// </summary>
        public static void eFaturaYenidenGonder(Tools.Entities lanraVoEnt, connectorService cs, Tools.eF_Gonderilen_Faturalar fatura)
        {
            try
            {
                fatura.Zarf_Gib_Sonuc_Aciklamasi = null;
                fatura.Zarf_Gib_Sonuc_Kodu = null;
                fatura.Zarf_Eklenme_Tarihi = null;
                fatura.Zarf_Numarasi = null;
                fatura.Fatura_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                fatura.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                #region Erp'ye Post işlemi

                DBHelper dbHelper = new DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.eFatura = fatura;
                dbHelper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                dbHelper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString("");
                // The same post-send ERP query as the first send runs again on resend, so the ERP
                // flag is recomputed from this run's affected row count.
                dbHelper.sorgu= dbHelper.eFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                int etkilenenKayit = dbHelper.ErpExecuteNonQuery(false);

                if (etkilenenKayit > 0)
                {
                    //Erp de daha önceden numara üretmiş belgenin sisteme henüz kaydetmemişsek işlem yapmıyoruz
                    if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin == true && String.IsNullOrEmpty(Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu) == false)
                    {
                        dbHelper.sorgu = Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#",Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#",Ayarlar.EfaturaDonemKodu).Replace("#ErpFaturaId#",fatura.Erp_Fatura_Id);
                        Object erpfaturaNumarasi = dbHelper.ErpExecuteScalar();
                        if (erpfaturaNumarasi != null && erpfaturaNumarasi.ToString() == fatura.Fatura_Numarasi)
                        {
                            fatura.Erp_Fatura_Numarasi = fatura.Fatura_Numarasi;
                        }
                    }
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                }
                else
                {
                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;

                }
                #endregion
                lanraVoEnt.SaveChanges();
            }
            catch (Exception ex)
            {
                // A failure in the ERP step is logged, and the resend request below is still made.
                Logger.WriteLineError(false, "FaturaNumarası : " + fatura.Fatura_Numarasi, ex, false);
            }
            //Faturalar Tekrar Yeniden Gönderiliyor.
            cs.belgeleriTekrarGonder(fatura.eF_Firmalar.Vkn_Tckn, new string[] { fatura.Ettn_Numarasi }, "FATURA_UBL");
        }

        /// <summary>
        /// Resends a dispatch note by ETTN with type IRSALIYE_UBL, after the same reset, ERP query
        /// and save as eIrsaliyeGonder.
        /// </summary>
        public static void eIrsaliyeYenidenGonder(Tools.Entities lanraVoEnt, connectorService cs, Tools.eF_Gonderilen_Irsaliyeler irsaliye)
        {
            try
            {
                irsaliye.Zarf_Gib_Sonuc_Aciklamasi = null;
                irsaliye.Zarf_Gib_Sonuc_Kodu = null;
                irsaliye.Zarf_Eklenme_Tarihi = null;
                irsaliye.Zarf_Numarasi = null;
                irsaliye.Irsaliye_Durum_Aciklamasi = "Sorgulanmayı Bekliyor";
                irsaliye.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                #region Erp'ye Post işlemi

                DBHelper dbHelper = new DBHelper();
                dbHelper.lanraVoEnt = lanraVoEnt;
                dbHelper.eIrsaliye = irsaliye;
                dbHelper.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
                dbHelper.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString("");
                dbHelper.sorgu = dbHelper.eIrsaliyeGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                int etkilenenKayit = dbHelper.ErpExecuteNonQuery(false);

                if (etkilenenKayit > 0)
                {
                    //Erp de daha önceden numara üretmiş belgenin sisteme henüz kaydetmemişsek işlem yapmıyoruz
                    if (Ayarlar.EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin == true && String.IsNullOrEmpty(Ayarlar.EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu) == false)
                    {
                        // Uses the dispatch note template and the #ErpIrsaliyeId# token, as in the
                        // first send.
                        dbHelper.sorgu = Ayarlar.EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu.Replace("#FirmaKodu#",Ayarlar.EirsaliyeFirmaKodu).Replace("#DonemKodu#",Ayarlar.EirsaliyeDonemKodu).Replace("#ErpIrsaliyeId#",irsaliye.Erp_Irsaliye_Id);
                        Object erpIrsaliyeNumarasi = dbHelper.ErpExecuteScalar();
                        if (erpIrsaliyeNumarasi != null && erpIrsaliyeNumarasi.ToString() == irsaliye.Irsaliye_Numarasi)
                        {
                            irsaliye.Erp_Irsaliye_Numarasi = irsaliye.Irsaliye_Numarasi;
                        }
                    }
                    irsaliye.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                }
                else
                {
                    irsaliye.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;

                }





                #endregion
                lanraVoEnt.SaveChanges();
            }
            catch (Exception ex)
            {
                // Logs and continues, so the resend request goes out even when the ERP step
                // failed.
                Logger.WriteLineError(false, "IrsaliyeNumarası : " + irsaliye.Irsaliye_Numarasi, ex, false);
            }
            //İrsaliyeler Tekrar Yeniden Gönderiliyor.
            cs.belgeleriTekrarGonder(irsaliye.eF_Firmalar.Vkn_Tckn, new string[] { irsaliye.Ettn_Numarasi }, "IRSALIYE_UBL");
        }

        /// <summary>
        /// Builds a preview of a freelance receipt that has not been sent yet and returns the path
        /// of the temporary PDF it writes. Company data comes from Ayarlar.SessionUser rather than
        /// from a stored record.
        /// </summary>
        public static string eSMMGonderilecekFaturaOnizleme(Tools.Entities lanraVoEnt, eSMMService.SerbestMeslekWebService cs, string xmlDosyaYolu, string makbuzNo, String ettnNumarasi, String aliciEposta)
        {
            String pdfDosyaYolu = "";
            
            // Reads the whole XML file into memory. A missing path throws from File.ReadAllBytes
            // before any service call.
            byte[] xmlByteDizi = System.IO.File.ReadAllBytes(xmlDosyaYolu);
            eSMMService.belgeSmm belgeIcerigi = new eSMMService.belgeSmm();
            belgeIcerigi.belgeFormatiEnumSmm = eSMMService.belgeFormatiEnumSmm.XML;
            belgeIcerigi.belgeFormatiEnumSmmSpecified = true;
            belgeIcerigi.belgeIcerigi = xmlByteDizi;
            eSMMService.earsivServiceResult mukellefArsivResult = new eSMMService.earsivServiceResult();
            // Same keys as the eSMM send, but donenBelgeFormati is "3" here instead of "9".
            string gonderilenBelgeParametreleri = @"{""erpKodu"":""@erpKodu"",""islemId"":""@islemId"",""sube"":""@sube"",""aliciEposta"":""@aliciEposta"",""kasa"":""@kasa"",""donenBelgeFormati"":""3"",""belgeNo"":""@belgeNo"",""uuid"":""@uuid"",""vkn"":""@vkn""}";
            gonderilenBelgeParametreleri = gonderilenBelgeParametreleri.Replace("@erpKodu",Ayarlar.EsmmErpKodu)
                .Replace("@islemId",ettnNumarasi).Replace("@sube",Ayarlar.SessionUser.eF_Firmalar.Sube_Numarasi).Replace("@aliciEposta",aliciEposta)
                .Replace("@kasa",Ayarlar.SessionUser.eF_Firmalar.Kasa_Kodu).Replace("@belgeNo",makbuzNo).Replace("@uuid",ettnNumarasi).Replace("@vkn",Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn);
            // smMakbuzOnizleme returns the preview document directly, and its belgeIcerigi is
            // written out below. A null reply would make that property access throw before any
            // file is written.
            eSMMService.belgeSmm onizlemeBelgesi = cs.smMakbuzOnizleme(gonderilenBelgeParametreleri, belgeIcerigi, out mukellefArsivResult);
            // A new Guid in each file name keeps repeated previews from overwriting each other
            // under the Tmp folder. The folder must already exist, because File.WriteAllBytes does
            // not create directories.
            pdfDosyaYolu = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + Guid.NewGuid().ToString() + ".pdf";
            System.IO.File.WriteAllBytes(pdfDosyaYolu, onizlemeBelgesi.belgeIcerigi);
            return pdfDosyaYolu;
        }

        /// <summary>
        /// Fetches a freelance receipt already sent, by receipt number and ETTN, through
        /// smMakbuzSorgula and writes the returned content to a new temporary PDF whose path is
        /// returned.
        /// </summary>
        public static string eSMMGonderilenFaturaOnizleme(Tools.Entities lanraVoEnt, eSMMService.SerbestMeslekWebService cs, string makbuzNo, String ettnNumarasi)
        {
            String pdfDosyaYolu = "";
            eSMMService.earsivServiceResult getResult = new eSMMService.earsivServiceResult();
            // This lookup omits aliciEposta and requests donenBelgeFormati "3", the same value the
            // preview uses.
            string gonderilenBelgeParametreleri = @"{""erpKodu"":""@erpKodu"",""islemId"":""@islemId"",""sube"":""@sube"",""kasa"":""@kasa"",""donenBelgeFormati"":""3"",""belgeNo"":""@belgeNo"",""uuid"":""@uuid"",""vkn"":""@vkn""}";
            gonderilenBelgeParametreleri = gonderilenBelgeParametreleri.Replace("@erpKodu",Ayarlar.EsmmErpKodu)
                .Replace("@islemId",ettnNumarasi).Replace("@sube",Ayarlar.SessionUser.eF_Firmalar.Sube_Numarasi).Replace("@kasa",Ayarlar.SessionUser.eF_Firmalar.Kasa_Kodu)
                .Replace("@belgeNo",makbuzNo).Replace("@uuid",ettnNumarasi).Replace("@vkn",Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn);
            // The query call returns the document itself, and the result status comes back through
            // getResult without being checked before the write.
            eSMMService.belgeSmm donenBelge = cs.smMakbuzSorgula(gonderilenBelgeParametreleri, out getResult);
            pdfDosyaYolu = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + Guid.NewGuid().ToString() + ".pdf";
            System.IO.File.WriteAllBytes(pdfDosyaYolu, donenBelge.belgeIcerigi);
            return pdfDosyaYolu;
        }
    }
}
