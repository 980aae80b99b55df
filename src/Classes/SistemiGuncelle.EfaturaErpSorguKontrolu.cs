/*
 * Retries a follow-up ERP query for the session company's recently sent e-invoices and records on
 * each invoice whether the query affected any rows. Invoices qualify if they are from the last 60
 * days, still active, not yet marked done and tried fewer than 5 times. One DBHelper is configured
 * once and reused for every invoice. Each invoice is saved on its own, and a failure on one is
 * logged before moving on to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using selveLin.Classes;
using selveLin.Tools;
using System.Data;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        public void EfaturaGonderildiktenSonraErpdeSorguCalistiMiKontrolu()
        {
            try
            {
                Entities entities = new Entities(Ayarlar.EntityConnectionString());
                // When no active connection comes back for 1, nothing is selected or run.
                eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(entities, 1);
                if (erpBaglanti != null)
                {
                    // The cutoff comes from the database's date, not the local clock, and the >=
                    // below keeps a row added exactly at the cutoff.
                    DateTime TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                    // A null done flag counts as not yet run, and a null try count counts as zero
                    // tries.
                    List<eF_Gonderilen_Faturalar> EfaturaGonderilenFaturalar = entities.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eFatura &&(c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0 && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi == null || c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi < 5) && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth).ToList();
                    if (EfaturaGonderilenFaturalar != null && EfaturaGonderilenFaturalar.Count > 0)
                    {
                        DBHelper dBHelper = new DBHelper();
                        dBHelper.lanraVoEnt = entities;
                        dBHelper.baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                        dBHelper.connectionString = Ayarlar.ErpEfaturaSQLConnectionString();
                        foreach (eF_Gonderilen_Faturalar item in EfaturaGonderilenFaturalar)
                        {
                            try
                            {
                                // The count rises before the query runs: null becomes 1, 4 becomes
                                // 5, and at 5 the selection no longer picks the invoice.
                                item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi = (item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi == null ? 0 : item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi) + 1;

                                #region Erp Efatura Query

                                // The query is built with no arguments, so the current invoice is
                                // placed on the helper first.
                                dBHelper.eFatura = item;
                                dBHelper.sorgu = dBHelper.eFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                // Zero affected rows leaves the flag at 0, so the invoice is
                                // picked again later.
                                if (dBHelper.ErpExecuteNonQuery() > 0)
                                {
                                    if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu))
                                    {
                                        // Single quotes in the ERP id are doubled so they stay
                                        // inside the SQL literal, and a null id becomes empty.
                                        dBHelper.sorgu = Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu).Replace("#ErpFaturaId#", (item.Erp_Fatura_Id ?? "").Replace("'", "''"));
                                        var scalar = dBHelper.ErpExecuteScalar();
                                        // The ERP number is stored only when the returned value's
                                        // text exactly equals the invoice number.
                                        if (scalar != null && scalar.ToString() == item.Fatura_Numarasi)
                                            item.Erp_Fatura_Numarasi = item.Fatura_Numarasi;
                                    }

                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                {
                                    item.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                }
                                #endregion

                                // Saving after each invoice keeps its try count and flag.
                                entities.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteLineError(false, "SendedInvoice - UUID : " + item.Ettn_Numarasi, ex);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Connection or selection errors are logged and not rethrown.
                Logger.WriteLineError(false, "EfaturaGonderildiktenSonraErpdeSorguCalistiMiKontrolu", ex);
            }
        }
    }
}
