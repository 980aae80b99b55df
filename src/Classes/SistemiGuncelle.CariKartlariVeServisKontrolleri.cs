/*
 * Synchronises ERP customer cards with matched taxpayer rows, probes the web service connections,
 * and resolves company customers for invoice parties. The two CariKartlariGuncelle methods walk
 * the matched taxpayer table row by row and look each VKN/TCKN up in the ERP data table. For every
 * matching CariKodu they run a settings-defined add-or-update statement through the Erp...Calistir
 * helpers. They then run a label-update statement whose affected-row count feeds the success and
 * failure totals that are logged and shown. The e-Fatura path reads the shared belgeListesiTipi
 * field to choose between e-Fatura and e-Arşiv settings, while the e-İrsaliye path always uses
 * e-İrsaliye settings. The ...AktifMi methods store the fetched service client in a class field
 * and report whether fetching it threw, and the two ...MusteriGetir methods look up an active
 * company customer for a party and hand it by ref to MusteriEkle before returning it.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using selveLin.eArsivService;
using selveLin.eFaturaService;
using selveLin.eMMService;
using selveLin.eSMMService;
using Telerik.WinControls.UI;
using TelerikData;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        /// <summary>
        /// Progress is written to pbBilgilendirme and lblBilgilendirme only when pbBilgilendirme is
        /// non-null, while the closing summary needs only lblBilgilendirme.
        /// </summary>
        public void eFaturaCariKartlariGuncelle(List<string> vknTcknListesi, DataTable eslesenMukellefler, DataTable data, DBHelper helper, ProgressBar pbBilgilendirme, RadLabel lblBilgilendirme)
        {
            int basariliSayisi = 0;
            int basarisizSayisi = 0;
            int sayac = 0;
            string cariEklemeYadaGuncellemeSorgusu;
            List<string> bulunanMukellefler;
            List<DataRow> tekMukellef;
            DataRow[] dtFound;
            string firmaKodu;

            // When either table is null or empty, no row is processed and both counters stay 0,
            // but the history log line below is still written.
            if (data != null && data.Rows.Count > 0 && eslesenMukellefler != null && eslesenMukellefler.Rows != null && eslesenMukellefler.Rows.Count > 0)
            {
                sayac = 0;
                foreach (DataRow mukellef in eslesenMukellefler.AsEnumerable())
                {
                    sayac++;
                    cariEklemeYadaGuncellemeSorgusu = "";
                    // Occurrences of this VKN/TCKN in vknTcknListesi; the multiple-match branch
                    // runs the ERP add/update only when this count is exactly 1.
                    bulunanMukellefler = vknTcknListesi.Where(x => x == mukellef["Vkn_Tckn"].ToString()).ToList();
                    // All matched rows sharing this VKN/TCKN, the current one included; a VKN
                    // present in three rows takes the multiple-match branch three times, once per
                    // row with that row's Etiket.
                    tekMukellef = eslesenMukellefler.AsEnumerable().Where(x => x["Vkn_Tckn"].ToString() == mukellef["Vkn_Tckn"].ToString()).ToList();
                    // Single quotes are doubled so the value stays inside the DataTable.Select
                    // filter literal; each returned row supplies one CariKodu.
                    dtFound = data.Select("VknTckn = '" + mukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "'");
                    // With no ERP row for this VKN/TCKN the query string stays empty, so neither
                    // the add/update nor the label update runs and neither counter changes.
                    if (dtFound.Count() > 0 && tekMukellef != null)
                    {
                        if (tekMukellef.Count == 1)
                        {
                            // Any list type other than EfaturaErpCariKartListe falls back to the
                            // e-Arşiv setting.
                            cariEklemeYadaGuncellemeSorgusu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa : Ayarlar.EarsivErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa;

                            // An empty setting skips both the ERP add/update and the label update
                            // for this row.
                            if (cariEklemeYadaGuncellemeSorgusu.Length > 0)
                            {
                                ErpEfaturaCariEklemeYadaGuncellemeSorgusunuCalistir(helper, mukellef, dtFound.Select(x => x["CariKodu"].ToString()).ToList());
                            }
                        }
                        else
                        {
                            cariEklemeYadaGuncellemeSorgusu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa : Ayarlar.EarsivErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa;

                            // If the VKN is not exactly once in vknTcknListesi the add/update is
                            // skipped, but the non-empty query string still lets the label update
                            // below run.
                            if (cariEklemeYadaGuncellemeSorgusu.Length > 0 && bulunanMukellefler.Count == 1)
                            {
                                ErpEfaturaCariEklemeYadaGuncellemeSorgusunuCalistir(helper, mukellef, dtFound.Select(x => x["CariKodu"].ToString()).ToList());
                            }
                        }
                    }

                    //Mükellef Etiketi Güncelleme
                    if (cariEklemeYadaGuncellemeSorgusu.Length > 0)
                    {
                        firmaKodu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaFirmaKodu : Ayarlar.EarsivFirmaKodu;
                        // Placeholders are replaced literally; VknTckn and Etiket get their single
                        // quotes doubled for SQL string literals, while FirmaKodu is inserted as
                        // stored.
                        helper.sorgu = cariEklemeYadaGuncellemeSorgusu.Replace("#FirmaKodu#", firmaKodu).Replace("#VknTckn#", mukellef["Vkn_Tckn"].ToString().Replace("'", "''")).Replace("#Etiket#", mukellef["Etiket"].ToString().Replace("'", "''"));
                        // Only this label update is counted: zero affected rows counts as a
                        // failure, and the results of the add/update calls are never checked.
                        if (helper.ErpExecuteNonQuery() > 0) basariliSayisi++;
                        else basarisizSayisi++;
                    }

                    if (pbBilgilendirme != null)
                    {
                        // Integer division truncates: row 3 of 7 gives 300 / 7 = 42, and the last
                        // row always gives exactly 100.
                        lblBilgilendirme.Text = "%" + ((sayac * 100) / eslesenMukellefler.Rows.Count).ToString();
                        pbBilgilendirme.Value = (sayac * 100) / eslesenMukellefler.Rows.Count;
                    }
                }
                if (pbBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "%" + 100 + " cari kart güncelleme tamamlandı";
                    pbBilgilendirme.Value = 100;
                }
            }

            // Written even when nothing was processed; the heading carries the current list type.
            Logger.WriteLineHistory("Erp cari kart listesi güncelleme [ " + belgeListesiTipi + " ]", "Güncellenen Cari Kart Sayısı : " + basariliSayisi + "; Güncellenemeyen Cari Kart Sayısı : " + basarisizSayisi);

            if (lblBilgilendirme != null) lblBilgilendirme.Text = "Güncellenen Cari Kart Sayısı : " + basariliSayisi + "; Güncellenemeyen Cari Kart Sayısı : " + basarisizSayisi;
        }
        /// <summary>
        /// Same flow as eFaturaCariKartlariGuncelle, except that the queries and FirmaKodu always
        /// come from the e-İrsaliye settings, whatever belgeListesiTipi holds.
        /// </summary>
        public void eIrsaliyeCariKartlariGuncelle(List<string> vknTcknListesi, DataTable eslesenMukellefler, DataTable data, DBHelper helper, ProgressBar pbBilgilendirme, RadLabel lblBilgilendirme)
        {
            int basariliSayisi = 0;
            int basarisizSayisi = 0;
            int sayac = 0;
            string cariEklemeYadaGuncellemeSorgusu;
            List<string> bulunanMukellefler;
            List<DataRow> tekMukellef;
            DataRow[] dtFound;

            if (data != null && data.Rows.Count > 0 && eslesenMukellefler != null && eslesenMukellefler.Rows != null && eslesenMukellefler.Rows.Count > 0)
            {
                sayac = 0;
                foreach (DataRow mukellef in eslesenMukellefler.AsEnumerable())
                {
                    sayac++;
                    cariEklemeYadaGuncellemeSorgusu = "";
                    bulunanMukellefler = vknTcknListesi.Where(x => x == mukellef["Vkn_Tckn"].ToString()).ToList();
                    tekMukellef = eslesenMukellefler.AsEnumerable().Where(x => x["Vkn_Tckn"].ToString() == mukellef["Vkn_Tckn"].ToString()).ToList();
                    dtFound = data.Select("VknTckn = '" + mukellef["Vkn_Tckn"].ToString().Replace("'", "''") + "'");
                    if (dtFound.Count() > 0 && tekMukellef != null)
                    {
                        if (tekMukellef.Count == 1)
                        {
                            cariEklemeYadaGuncellemeSorgusu = Ayarlar.EirsaliyeErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa;

                            if (cariEklemeYadaGuncellemeSorgusu.Length > 0)
                            {
                                ErpEirsaliyeCariEklemeYadaGuncellemeSorgusunuCalistir(helper, mukellef, dtFound.Select(x => x["CariKodu"].ToString()).ToList());
                            }
                        }
                        else
                        {
                            cariEklemeYadaGuncellemeSorgusu = Ayarlar.EirsaliyeErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa;

                            if (cariEklemeYadaGuncellemeSorgusu.Length > 0 && bulunanMukellefler.Count == 1)
                            {
                                ErpEirsaliyeCariEklemeYadaGuncellemeSorgusunuCalistir(helper, mukellef, dtFound.Select(x => x["CariKodu"].ToString()).ToList());
                            }
                        }
                    }

                    //Mükellef Etiketi Güncelleme
                    if (cariEklemeYadaGuncellemeSorgusu.Length > 0)
                    {
                        helper.sorgu = cariEklemeYadaGuncellemeSorgusu.Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu).Replace("#VknTckn#", mukellef["Vkn_Tckn"].ToString().Replace("'", "''")).Replace("#Etiket#", mukellef["Etiket"].ToString().Replace("'", "''"));
                        if (helper.ErpExecuteNonQuery() > 0) basariliSayisi++;
                        else basarisizSayisi++;
                    }

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%" + ((sayac * 100) / eslesenMukellefler.Rows.Count).ToString();
                        pbBilgilendirme.Value = (sayac * 100) / eslesenMukellefler.Rows.Count;
                    }
                }
                if (pbBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "%" + 100 + " cari kart güncelleme tamamlandı";
                    pbBilgilendirme.Value = 100;
                }
            }

            // The log heading still shows belgeListesiTipi, even though it played no part in the
            // choices above.
            Logger.WriteLineHistory("Erp cari kart listesi güncelleme [ " + belgeListesiTipi + " ]", "Güncellenen Cari Kart Sayısı : " + basariliSayisi + "; Güncellenemeyen Cari Kart Sayısı : " + basarisizSayisi);

            if (lblBilgilendirme != null) lblBilgilendirme.Text = "Güncellenen Cari Kart Sayısı : " + basariliSayisi + "; Güncellenemeyen Cari Kart Sayısı : " + basarisizSayisi;
        }

        /// <summary>
        /// Runs one add-or-update statement per CariKodu; the ErpExecuteNonQuery results are
        /// discarded, so failures here never reach the caller's counters.
        /// </summary>
        void ErpEfaturaCariEklemeYadaGuncellemeSorgusunuCalistir(DBHelper helper, DataRow mukellef, List<string> cariKoduList)
        {
            string firmaKodu;
            string tarihFormati;
            string cariEklemeYadaGuncellemeSorgusu;
            string baglantiTipi;
            string erpAdi;
            int cariId;

            foreach (string cariKodu in cariKoduList)
            {
                // Settings are re-read for each code: EfaturaErpCariKartListe selects the e-Fatura
                // values, and any other list type selects e-Arşiv.
                firmaKodu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaFirmaKodu : Ayarlar.EarsivFirmaKodu;
                tarihFormati = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpTarihFormati : Ayarlar.EarsivErpTarihFormati;
                cariEklemeYadaGuncellemeSorgusu = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpCariEklemeYadaGuncellemeSorgusu : Ayarlar.EarsivErpCariEklemeYadaGuncellemeSorgusu;
                // Connection type and ERP name use a three-way choice that also covers e-İrsaliye
                // and yields an empty string for any other list type.
                baglantiTipi = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpBaglantiTipi : belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe ? Ayarlar.EarsivErpBaglantiTipi : belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe ? Ayarlar.EirsaliyeErpBaglantiTipi : "";
                erpAdi = belgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe ? Ayarlar.EfaturaErpAdi : belgeListesiTipi == ListeTipleri.EarsivErpCariKartListe ? Ayarlar.EarsivErpAdi : belgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe ? Ayarlar.EirsaliyeErpAdi : "";
                // The ERP-side id found for this VKN/TCKN and code is passed on to
                // CariEklemeYadaGuncellemeSorgusunuBelirle, which returns the template that is
                // then filled.
                cariId = helper.ErpEfaturaCariIdGetir(erpAdi, mukellef["Vkn_Tckn"].ToString(), cariKodu);

                cariEklemeYadaGuncellemeSorgusu = helper.CariEklemeYadaGuncellemeSorgusunuBelirle(erpAdi, cariEklemeYadaGuncellemeSorgusu, cariKodu, mukellef, cariId);
                // helper.sorgu is set immediately before each ErpExecuteNonQuery call, as every
                // execution in this file does.
                helper.sorgu = helper.CariEklemeYadaGuncellemeSorgusunuDuzenle(erpAdi, mukellef, firmaKodu, cariKodu, tarihFormati, cariEklemeYadaGuncellemeSorgusu, baglantiTipi);
                helper.ErpExecuteNonQuery();
            }
        }
        /// <summary>
        /// Unlike the e-Fatura variant, there is no cari id lookup and no template selection: the
        /// configured e-İrsaliye template is filled directly for each CariKodu.
        /// </summary>
        void ErpEirsaliyeCariEklemeYadaGuncellemeSorgusunuCalistir(DBHelper helper, DataRow mukellef, List<string> cariKoduList)
        {
            string cariEklemeYadaGuncellemeSorgusu;

            foreach (string cariKodu in cariKoduList)
            {
                cariEklemeYadaGuncellemeSorgusu = Ayarlar.EirsaliyeErpCariEklemeYadaGuncellemeSorgusu;
                helper.sorgu = helper.CariEklemeYadaGuncellemeSorgusunuDuzenle(Ayarlar.EirsaliyeErpAdi, mukellef, Ayarlar.EirsaliyeFirmaKodu, cariKodu, Ayarlar.EirsaliyeErpTarihFormati, cariEklemeYadaGuncellemeSorgusu, Ayarlar.EirsaliyeErpBaglantiTipi);
                helper.ErpExecuteNonQuery();
            }
        }

        /// <summary>
        /// E-Arşiv webserivice bağlanılabiliyorsa 'True' döndürür yoksa hatayı loglayıp 'False' döndürür.
        /// </summary>
        public bool eArsivWebserviceBaglantisiAktifMi()
        {
            bool sonuc = false;

            try
            {
                // The client is kept in csEarsiv; sonuc becomes true only if eArsivServisGetir
                // returns without throwing.
                csEarsiv = GenelMethodlar.eArsivServisGetir();
                sonuc = true;
            }
            catch (Exception excp)
            {
                // The exception is logged and not rethrown, and csEarsiv keeps whatever value it
                // held before.
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), excp);
            }
            return sonuc;
        }
        /// <summary>
        /// e-Serbest Meslek Mükellefi webserivice bağlanılabiliyorsa 'True' döndürür yoksa hatayı loglayıp 'False' döndürür.
        /// </summary>
        public bool eSMMWebserviceBaglantisiAktifMi()
        {
            bool sonuc = false;

            try
            {
                // Stored in csEsmm; sonuc stays false if eSMMServisGetir throws.
                csEsmm = GenelMethodlar.eSMMServisGetir();
                sonuc = true;
            }
            catch (Exception excp)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), excp);
            }
            return sonuc;
        }
        /// <summary>
        /// e-Müstahsil webserivice bağlanılabiliyorsa 'True' döndürür yoksa hatayı loglayıp 'False' döndürür.
        /// </summary>
        public bool eMMWebserviceBaglantisiAktifMi()
        {
            bool sonuc = false;

            try
            {
                // Stored in csEmm; sonuc stays false if eMMServisGetir throws.
                csEmm = GenelMethodlar.eMMServisGetir();
                sonuc = true;
            }
            catch (Exception excp)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), excp);
            }
            return sonuc;
        }
        /// <summary>
        /// e-Fatura webserivice bağlanılabiliyorsa 'True' döndürür yoksa hatayı loglayıp 'False' döndürür.
        /// </summary>
        public bool WebserviceBaglantisiAktifMi()
        {
            bool sonuc = false;

            try
            {
                // Both arguments are empty strings here; the client is kept in cs.
                cs = GenelMethodlar.eFaturaServisGetir("", "");
                sonuc = true;
            }
            catch (Exception excp)
            {
                Logger.WriteLineError(false, Resource.Get("HaveAnError"), excp);
            }
            return sonuc;
        }

        /// <summary>
        /// Returns null when gonderenBilgileri is null or firmaId is not positive; otherwise
        /// returns whatever MusteriEkle leaves in sendeMusteri.
        /// </summary>
        selveLin.Tools.eF_Firma_Musterileri SupplierPartyMusteriGetir(string gonderenEtiket, SupplierParty gonderenBilgileri, int firmaId, selveLin.Tools.Entities lanraVoEnt, int belgeTipiId)
        {
            if (gonderenBilgileri == null || firmaId <= 0) return null;

            // Takes the first party identification whose scheme is VKN or TCKN; First throws
            // InvalidOperationException when none exists.
            string sendeRegisterNumber = gonderenBilgileri.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;
            // A match needs an active record of the same company, document type, label and GB
            // label type; when none is found, null is what MusteriEkle receives.
            selveLin.Tools.eF_Firma_Musterileri sendeMusteri = lanraVoEnt.eF_Firma_Musterileri.FirstOrDefault(o => o.Vkn_Tckn == sendeRegisterNumber && o.Durum_Kodu == (int)DurumKodu.Aktif && o.Firma_Id == firmaId && o.Etiket_Tipi == (int)EtiketTipleri.GbEtiket && o.Etiket == gonderenEtiket && o.Belge_Tipi_Id == belgeTipiId);

            // Passed by ref, so MusteriEkle can assign a different record to sendeMusteri before
            // it is returned.
            MusteriEkle(lanraVoEnt, sendeRegisterNumber, gonderenBilgileri.Party, firmaId, gonderenEtiket, belgeTipiId, (int)EtiketTipleri.GbEtiket, ref sendeMusteri);
            return sendeMusteri;
        }
        /// <summary>
        /// Same contract as SupplierPartyMusteriGetir, but for the receiving party with label type
        /// Alici and a branch on the invoice profile.
        /// </summary>
        selveLin.Tools.eF_Firma_Musterileri CustomerPartyMusteriGetir(string faturaProfili, string aliciEtiket, CustomerParty aliciBilgileri, int firmaId, selveLin.Tools.Entities lanraVoEnt, int belgeTipiId)
        {
            if (aliciBilgileri == null || firmaId <= 0) return null;

            selveLin.Tools.eF_Firma_Musterileri fatMusteri;
            string customerRegisterNumber = "";
            fatMusteri = null;
            // IHRACAT and YOLCUBERABERFATURA use fixed register numbers and skip the database
            // lookup, so MusteriEkle receives null for them.
            if (faturaProfili == eFaturaSenaryolari.IHRACAT.ToString())
            {
                customerRegisterNumber = "1111111111";
            }
            else if (faturaProfili == eFaturaSenaryolari.YOLCUBERABERFATURA.ToString())
            {
                customerRegisterNumber = "11111111111";
            }
            else
            {
                // Other profiles read the register number as the supplier side does; First throws
                // when the party has no VKN or TCKN identification.
                customerRegisterNumber = aliciBilgileri.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;
                fatMusteri = lanraVoEnt.eF_Firma_Musterileri.FirstOrDefault(o => o.Vkn_Tckn == customerRegisterNumber && o.Durum_Kodu == (int)DurumKodu.Aktif && o.Firma_Id == firmaId && o.Etiket_Tipi == (int)EtiketTipleri.Alici && o.Etiket == aliciEtiket && o.Belge_Tipi_Id == belgeTipiId);
            }

            // fatMusteri goes in by ref, so the returned value is whatever MusteriEkle leaves
            // there.
            MusteriEkle(lanraVoEnt, customerRegisterNumber, aliciBilgileri.Party, firmaId, aliciEtiket, belgeTipiId, (int)EtiketTipleri.Alici, ref fatMusteri);
            return fatMusteri;

        }
    }
}
