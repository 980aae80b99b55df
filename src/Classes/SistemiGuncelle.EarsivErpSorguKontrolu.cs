/*
 * Finds e-archive invoices sent in the last 60 days whose post-send ERP query has not yet
 * succeeded, runs that query against the ERP database and records the outcome on each invoice row.
 * Candidates are read through the entity context, then each one is passed to a single DBHelper
 * that builds and executes the query and can read back the ERP invoice number. Changes are saved
 * after every invoice.
 */
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        public void EarsivGonderildiktenSonraErpdeSorguCalistiMiKontrolu ()
        {
            try
            {

               
                Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString("", false));

                var AktifErpConnection = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 2, 0);
                // Nothing is checked when no active connection is returned for these arguments.
                if (AktifErpConnection != null)
                {
                    // The 60-day cutoff comes from the database's date, not the local clock.
                    var TwoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                    // A null flag counts as 0 and a null attempt counter counts as below five, so
                    // new rows qualify; a row stops qualifying once its counter reaches 5.
                    List<eF_Gonderilen_Faturalar> EarsivFaturalar =
                                lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eArsiv && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0 && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi == null || c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi < 5) && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= TwoMonth).ToList();

                    if (EarsivFaturalar != null && EarsivFaturalar.Count > 0)
                    {
                       
                        // The same helper serves every invoice; only its invoice and query are
                        // replaced per iteration.
                        DBHelper db = new DBHelper();
                        db.lanraVoEnt = lanraVoEnt;
                        db.baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                        db.connectionString = Ayarlar.ErpEarsivSQLConnectionString("");
                        foreach (eF_Gonderilen_Faturalar fatura in EarsivFaturalar)
                        {
                            try
                            {
                                // The counter is raised before the query runs, so failed attempts
                                // also count. If this iteration throws before saving, the change
                                // stays tracked and is written by a later iteration's SaveChanges.
                                fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi = (fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi ?? 0) + 1;

                                db.eArsiv = fatura;
                                db.sorgu = db.eArsivFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
                                int result = db.ErpExecuteNonQuery(false);


                                // Any affected row counts as success. Zero leaves the flag at 0,
                                // so a counter now at 4 is retried once more on the next run.
                                if (result > 0)
                                {
                                    if (Ayarlar.EarsivFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu))
                                    {
                                        db.sorgu = Ayarlar.EarsivErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EarsivFirmaKodu).Replace("#DonemKodu#", Ayarlar.EarsivDonemKodu).Replace("#ErpFaturaId#", fatura.Erp_Fatura_Id);
                                       
                                        object faturaNumarasi = db.ErpExecuteScalar();

                                        // The ERP number is stored only when the scalar's text
                                        // equals the invoice number exactly.
                                        if (faturaNumarasi != null && faturaNumarasi.ToString() == fatura.Fatura_Numarasi)
                                            fatura.Erp_Fatura_Numarasi = fatura.Fatura_Numarasi;
                                    }

                                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 1;
                                }
                                else
                                {
                                    fatura.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = 0;
                                }
                                lanraVoEnt.SaveChanges();

                            }
                            catch (Exception ex)
                            {
                                // Failures are logged with the invoice's ETTN and the loop
                                // continues with the next invoice.
                                Logger.WriteLineError(false, "SendedInvoice - UUID : " + fatura.Ettn_Numarasi, ex, false);
                            }

                        }
                    }
                }

            
            }
            catch (Exception ex)
            {
                // Failures before or outside the per-invoice loop end the whole check for this
                // run.
                Logger.WriteLineError(false, "EarsivGonderildiktenSonraErpdeSorguCalistiMiKontrolu", ex, false);
            }       
           
        }


    }
}
