/*
 * Turns one invoice row and its line rows into a self-employment receipt (serbestMeslekMakbuz) on
 * the given model, then serializes that model to XML. It validates the header, picks a receipt
 * number, fills in dates, currency and the recipient, and builds each line's tax list: KDV first,
 * then other taxes and a withholding entry when present. It then adds invoice-level totals grouped
 * by tax code and rate. It shares state with the rest of the partial class: the musteri field is
 * reset and then set from a customer lookup plus an insert-or-update, firma supplies the taxpayer
 * identity, and belgeyiGoster decides whether the series counter advances.
 */
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Windows.Forms;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// Returns false with an empty xmlIcerik only when the header is null or there are no line
        /// rows; rule violations throw instead. Otherwise it returns true exactly when the
        /// converter produced non-empty XML. A non-empty faturaNumarasi overrides every other way
        /// of choosing the receipt number.
        /// </summary>
        public bool eSMMFaturaXmlOlustur(eArsivVeri model, DataRow fatura, List<DataRow> faturaDetaylari, eF_Urun_Serileri faturaSeri, out string xmlIcerik,
            eF_Gonderilen_Faturalar pasifFatura, string faturaNumarasi = "")
        {
            xmlIcerik = string.Empty;
            // musteri is a class field, so it is cleared up front; a caller reading it after an
            // early false return sees null rather than the customer from an earlier call.
            musteri = null;

            if (fatura == null || faturaDetaylari == null || faturaDetaylari.Count == 0)
            {
                return false;
            }
            else
            {
                // Header rules checked before anything is built: KDV-inclusive pricing cannot be
                // combined with a positive ÖTV total, every line must carry the same
                // SatirDovizKuru, and an ETTN is required because it also goes into the file name.
                if ((bool)fatura["KdvDahilMi"] && (decimal)fatura["ToplamOtv"] > 0) throw new Exception("KdvDahil fiyat ve ötv aynı faturada olamaz!");
                if (faturaDetaylari.Select(x => (decimal)x["SatirDovizKuru"]).Distinct().Count() > 1) throw new Exception("Faturada bir tane döviz kuru olmalı!");
                if (string.IsNullOrEmpty(fatura["EttnNumarasi"].ToString())) throw new Exception("Ettn numarası boş olamaz!");

                model.serbestMeslekMakbuz = new serbestMeslekMakbuz();

                // Number precedence is: the explicit parameter, then (only when the row already
                // has a FaturaNumarasi) the passive invoice's number or a new series number, then
                // the row's own number. If both the parameter and the row's number are empty,
                // makbuzNo stays unset.
                if (!string.IsNullOrEmpty(faturaNumarasi))
                {
                    model.serbestMeslekMakbuz.makbuzNo = faturaNumarasi;
                }
                else if (!string.IsNullOrEmpty(fatura["FaturaNumarasi"].ToString()))
                {
                    if (faturaSeri != null)
                    {
                        if (pasifFatura != null)
                        {
                            faturaSeri = null;
                            // With a passive invoice its stored number is reused, so the series
                            // counter below is not touched.
                            model.serbestMeslekMakbuz.makbuzNo = pasifFatura.Fatura_Numarasi;
                        }
                        else
                        {
                            // Example: On_Ek "ab" and Sayac 42 give "AB", followed by Yil,
                            // followed by "000000042". The prefix is upper-cased with an invariant
                            // en-US culture so that Turkish casing rules do not change letters
                            // such as 'i'.
                            model.serbestMeslekMakbuz.makbuzNo = faturaSeri.On_Ek.ToUpper(new System.Globalization.CultureInfo("en-US", false)) + faturaSeri.Yil + faturaSeri.Sayac.ToString().PadLeft(9, '0');
                            // The counter is advanced on the passed series object only when
                            // belgeyiGoster is false, so the next call that gets this object
                            // yields the next number.
                            if (!belgeyiGoster) faturaSeri.Sayac += 1;
                        }
                    }
                    else model.serbestMeslekMakbuz.makbuzNo = fatura["FaturaNumarasi"].ToString();
                }

                if (!string.IsNullOrEmpty(fatura["FaturaTarihi"].ToString()))
                {
                    DateTime faturaTarih = (DateTime)fatura["FaturaTarihi"];
                    // The date is always written; the time is added only when the value is not
                    // exactly midnight. For example, a value with hour 0, minute 0 and second 0
                    // gets no belgeZamani.
                    model.serbestMeslekMakbuz.belgeTarihi = faturaTarih.ToString(TarihFormatlari.DateTimeGIBFormatShort);

                    if (faturaTarih.Hour > 0 || faturaTarih.Minute > 0 || faturaTarih.Second > 0)
                    {
                        model.serbestMeslekMakbuz.belgeZamani = faturaTarih.ToString(TarihFormatlari.DateTimeGIBFormatTime);
                    }
                }

                model.serbestMeslekMakbuz.paraBirimi = GenelMethodlar.DovizKodunuGetir(dovizKodlari, SafeVar.GetString(fatura["ParaBirimi"]));
                model.serbestMeslekMakbuz.kur = (decimal)fatura["DovizKuru"];
                model.serbestMeslekMakbuz.ETTN = fatura["EttnNumarasi"].ToString();
                model.serbestMeslekMakbuz.gonderimSekli = fatura["TransferTipi"].ToString();
                // Example: ETTN "e1" and makbuzNo "AB...042" give the file name "e1_AB...042.xml".
                model.serbestMeslekMakbuz.dosyaAdi = model.serbestMeslekMakbuz.ETTN + "_" + model.serbestMeslekMakbuz.makbuzNo + ".xml";

                model.baslik = new baslik();
                // hazirlayan always gets the fixed VKN literal shown, whatever firma holds.
                model.baslik.hazirlayan = new hazirlayan() { vkn = "3250566851" };

                var musteriAnahtari = new { vknTckn = firma?.Vkn_Tckn, musteriKodu = (string)null };

                if (firma != null)
                {
                    // A 10-character identifier fills mukellef.vkn and an 11-character one fills
                    // mukellef.tckn. Any other length, or a null firma, leaves mukellef unset.
                    if (musteriAnahtari.vknTckn.Length == 10)
                    {
                        model.baslik.mukellef = new mukellef() { vkn = musteriAnahtari.vknTckn };
                    }
                    else if (musteriAnahtari.vknTckn.Length == 11)
                    {
                        model.baslik.mukellef = new mukellef() { tckn = musteriAnahtari.vknTckn };
                    }
                }

                // From here on the key is the recipient's identifier and customer code from the
                // invoice row, not the company's.
                musteriAnahtari = new { vknTckn = fatura["VknTckn"].ToString(), musteriKodu = fatura["MusteriKodu"].ToString() };

                // Looks up an existing invoice-type customer either by identifier, or, for records
                // tagged as Alici, by a non-empty customer code. When the identifier equals any of
                // the six repeated-digit literals, the predicate is false for every row, so no
                // match is found and the customer is inserted.
                musteri = lanraVoEnt.eF_Firma_Musterileri.Where(
                    x => x.Belge_Tipi_Id == (int)BelgeTipleri.Fatura
                    && musteriAnahtari.vknTckn != "11111111111" && musteriAnahtari.vknTckn != "1111111111"
                    && musteriAnahtari.vknTckn != "00000000000" && musteriAnahtari.vknTckn != "0000000000"
                    && musteriAnahtari.vknTckn != "22222222222" && musteriAnahtari.vknTckn != "2222222222"
                    && (
                    x.Vkn_Tckn == musteriAnahtari.vknTckn ||
                    x.Etiket_Tipi == (int)EtiketTipleri.Alici && !string.IsNullOrEmpty(musteriAnahtari.musteriKodu) && x.Musteri_Kodu == musteriAnahtari.musteriKodu
                    )).FirstOrDefault();

                // The lookup result only selects the mode ("Insert" when nothing matched,
                // otherwise "Update"). The record returned by MusteriEkleYadaGuncelle replaces
                // musteri and is the one used for the recipient.
                musteri = MusteriEkleYadaGuncelle(musteri == null ? "Insert" : "Update", fatura, "Fatura");

                if (musteri != null)
                {
                    // Recipient address comes from the customer's linked address record. Door
                    // number and village fall back to empty strings; the other fields are copied
                    // as they are.
                    model.serbestMeslekMakbuz.aliciBilgileri = new aliciBilgileri()
                    {
                        adres = new adres()
                        {
                            caddeSokak = musteri.eF_Adresler.Cadde_Sokak,
                            binaAd = musteri.eF_Adresler.Bina_Adi,
                            binaNo = musteri.eF_Adresler.Bina_Numarasi,
                            kapiNo = musteri.eF_Adresler.Kapi_Numarasi ?? "",
                            kasabaKoy = musteri.eF_Adresler.Kasaba_Koy ?? "",
                            semt = musteri.eF_Adresler.Mahalle_Semt_Ilce,
                            sehir = musteri.eF_Adresler.Sehir_Adi,
                            postaKod = musteri.eF_Adresler.Posta_Kodu,
                            ulke = musteri.eF_Adresler.Ulke_Kodu,
                            vDaire = musteri.Vergi_Dairesi
                        }
                    };

                    // The identifier length decides the recipient kind, using the same 10/11 rule
                    // as the taxpayer: 10 gives a legal entity with vkn and title, 11 gives a
                    // person with tckn and name. Any other length sets neither.
                    if (musteriAnahtari.vknTckn.Length == 10)
                    {
                        model.serbestMeslekMakbuz.aliciBilgileri.tuzelKisi = new tuzelKisi()
                        {
                            vkn = musteriAnahtari.vknTckn,
                            unvan = musteri.Adi
                        };
                    }
                    else if (musteriAnahtari.vknTckn.Length == 11)
                    {
                        model.serbestMeslekMakbuz.aliciBilgileri.gercekKisi = new gercekKisi()
                        {
                            tckn = musteriAnahtari.vknTckn,
                            adiSoyadi = musteri.Adi
                        };
                    }
                }

                if (faturaDetaylari.Count > 0)
                {
                    model.serbestMeslekMakbuz.malHizmetBilgisi = new malHizmetBilgisi();
                    model.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler = new List<malHizmet>();

                    foreach (DataRow detay in faturaDetaylari)
                    {
                        // The gross amount is quantity times unit price, before any discount; for
                        // example, 2 × 50 = 100. This becomes burutUcret.
                        decimal detayToplamTutari = (decimal)detay["MalHizmetMiktar"] * (decimal)detay["BirimFiyat"];
                        malHizmet malHizmet = new malHizmet()
                        {
                            ad = detay["MalHizmetAdi"].ToString(),
                            vergiBilgisi = new vergiBilgisi() 
                            {
                                vergiler = new List<vergi>() 
                                { 
                                    new vergi() 
                                    { 
                                        // The KDV entry is always created first in each line's
                                        // list, and later code reads vergiler[0] as the line's
                                        // KDV. Its base is the line amount plus the line's ÖTV
                                        // amount.
                                        matrah = (decimal)detay["MalHizmetTutari"] + (decimal)detay["OtvVergiTutari"], 
                                        vergiKodu = VergiTipleri.kdv0015.kodu,//VergiTipi KDV 
                                        vergiTutari = Math.Round((decimal)detay["VergiTutari"],2),
                                        vergiOrani = (decimal)detay["VergiOrani"] 
                                    } 
                                }
                            },
                            burutUcret = detayToplamTutari
                        };

                        // The gross becomes the net base for the other taxes by subtracting the
                        // six line discounts and the six invoice-level discounts. For example, a
                        // gross of 100 with discounts of 10 leaves 90.
                        detayToplamTutari -= (decimal)detay["IskontoTutari1"] + (decimal)detay["IskontoTutari2"] + (decimal)detay["IskontoTutari3"] + (decimal)detay["IskontoTutari4"] + (decimal)detay["IskontoTutari5"] + (decimal)detay["IskontoTutari6"]
                            + (decimal)detay["FaturaAltiIskontoTutari1"] + (decimal)detay["FaturaAltiIskontoTutari2"] + (decimal)detay["FaturaAltiIskontoTutari3"] + (decimal)detay["FaturaAltiIskontoTutari4"]
                            + (decimal)detay["FaturaAltiIskontoTutari5"] + (decimal)detay["FaturaAltiIskontoTutari6"];

                        // Each extra tax follows the same pattern: look up the line's code among
                        // non-deleted types, and add an entry only when the type is found and its
                        // amount is positive. An unknown code or a zero amount silently omits that
                        // tax.
                        OtvVergiTipleri otvTip = GenelMethodlar.otvVergiTipiListesi.FirstOrDefault(x => x.isDeleted == false && x.kodu == detay["OtvVergiKodu"].ToString());

                        if (otvTip != null)
                        {
                            decimal otvTutar = (decimal)detay["OtvVergiTutari"];

                            if (otvTutar > 0)
                            {
                                vergi vgr = new vergi();
                                // The ÖTV base is the row's own ÖTV base when it is positive;
                                // otherwise it falls back to the discounted net, for example 90.
                                vgr.matrah = (decimal)detay["OtvVergiMatrahi"] > 0 ? (decimal)detay["OtvVergiMatrahi"] : detayToplamTutari;
                                vgr.vergiKodu = otvTip.kodu;
                                vgr.vergiTutari = otvTutar;
                                vgr.vergiOrani = (decimal)detay["OtvVergiOrani"];

                                malHizmet.vergiBilgisi.vergiler.Add(vgr);
                            }
                        }

                        VergiTipleri vergiTip = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.isDeleted == false && x.kodu == detay["StopajVergiKodu"].ToString());

                        if (vergiTip != null)
                        {
                            decimal stopajTutar = (decimal)detay["StopajVergiTutari"];

                            if (stopajTutar > 0)
                            {
                                vergi vgr = new vergi();
                                vgr.matrah = detayToplamTutari;
                                vgr.vergiKodu = vergiTip.kodu;
                                vgr.vergiTutari = stopajTutar;
                                vgr.vergiOrani = (decimal)detay["StopajVergiOrani"];

                                malHizmet.vergiBilgisi.vergiler.Add(vgr);
                            }
                        }

                        VergiTipleri bttVergi = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.isDeleted == false && x.kodu == detay["BorsaTescilUcretKodu"].ToString());

                        if (bttVergi != null)
                        {
                            decimal borsa = (decimal)detay["BorsaTescilUcretTutari"];

                            if (borsa > 0)
                            {
                                vergi vgr = new vergi();
                                // The exchange registration fee is applied to the net base minus
                                // the withholding tax amount. For example, a net of 90 and a
                                // stopaj of 9 give a base of 81.
                                vgr.matrah = detayToplamTutari - (decimal)detay["StopajVergiTutari"];
                                vgr.vergiKodu = bttVergi.kodu;
                                vgr.vergiTutari = borsa;
                                vgr.vergiOrani = (decimal)detay["BorsaTescilUcretOrani"];

                                malHizmet.vergiBilgisi.vergiler.Add(vgr);
                            }
                        }

                        VergiTipleri meraVergi = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.isDeleted == false && x.kodu == detay["MeraFonuKodu"].ToString());

                        if (meraVergi != null)
                        {
                            decimal meraFonuTutari = (decimal)detay["MeraFonuTutari"];

                            if (meraFonuTutari > 0)
                            {
                                vergi vgr = new vergi();
                                vgr.matrah = detayToplamTutari;
                                vgr.vergiKodu = meraVergi.kodu;
                                vgr.vergiTutari = meraFonuTutari;
                                vgr.vergiOrani = (decimal)detay["MeraFonuOrani"];

                                malHizmet.vergiBilgisi.vergiler.Add(vgr);
                            }
                        }

                        VergiTipleri oivVergi = GenelMethodlar.vergiTipiListesi.FirstOrDefault(x => x.isDeleted == false && x.kodu == detay["OivKodu"].ToString());

                        if (oivVergi != null)
                        {
                            decimal oiv = (decimal)detay["OivTutari"];

                            if (oiv > 0)
                            {
                                vergi vgr = new vergi();
                                vgr.matrah = detayToplamTutari;
                                vgr.vergiKodu = oivVergi.kodu;
                                vgr.vergiTutari = oiv;
                                vgr.vergiOrani = (decimal)detay["OivOrani"];

                                malHizmet.vergiBilgisi.vergiler.Add(vgr);
                            }
                        }

                        TevkifatTipleri tevkifatTip = GenelMethodlar.tevkifatListesi.FirstOrDefault(x => x.isDeleted == false && x.kodu == detay["TevkifatKodu"].ToString());

                        decimal tevkifatOrani = (decimal)detay["TevkifatOrani"];
                        decimal tevkifatTutari = (decimal)detay["TevkifatTutari"];

                        // A positive withholding amount or rate without a recognised code throws.
                        // A recognised code with a zero amount adds no withholding entry to the
                        // line.
                        if ((tevkifatTutari > 0 || tevkifatOrani > 0) && tevkifatTip == null)
                        {
                            throw new Exception("Tevkifat tutarı sıfırdan büyük olan kayıtların, tevkifat kodu ve oranı dolu olmalıdır!");
                        }
                        else if (tevkifatTip != null && tevkifatTutari > 0)
                        {
                            tevkifat tevkifat = new tevkifat();
                            tevkifat.tevkifatKodu = tevkifatTip.kodu;
                            tevkifat.tevkifatTutari = tevkifatTutari;
                            tevkifat.tevkifatOrani = tevkifatOrani;

                            malHizmet.vergiBilgisi.tevkifatlar = new List<tevkifat>() { tevkifat };
                        }

                        // The line's total covers every tax entry added above, KDV included;
                        // withholding is not part of it.
                        malHizmet.vergiBilgisi.vergilerToplami = malHizmet.vergiBilgisi.vergiler.Sum(x => x.vergiTutari);

                        model.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler.Add(malHizmet);
                    }

                    decimal vergilerToplamii = (decimal)fatura["ToplamVergi"];

                    // Zero passes this check, so a tax-free invoice still gets an invoice-level
                    // tax block. A negative ToplamVergi skips the block entirely.
                    if (vergilerToplamii >= 0)
                    {
                        List<vergi> vergiler = new List<vergi>();
                        List<decimal> vergiOranlari = new List<decimal>();

                        // Collects the distinct KDV rates in the order they are first seen, read
                        // from each line's first tax entry.
                        foreach (malHizmet m in model.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler)
                        {
                            if (!vergiOranlari.Contains(m.vergiBilgisi.vergiler[0].vergiOrani))
                                vergiOranlari.Add(m.vergiBilgisi.vergiler[0].vergiOrani);
                        }

                        // In ERP mode the KDV breakdown comes from the configured query, with the
                        // company, period and ERP invoice id placeholders replaced. Each returned
                        // row becomes one KDV entry, and the total is recomputed from those rows.
                        // If no table comes back, the list stays empty and the header total is
                        // kept.
                        if ((bool)fatura["ErpdenVergilerCekilecekMi"])
                        {
                            string sorgu = Ayarlar.EsmmErpVergiSorgusu;

                            DataTable dtVergiler = new DBHelper()
                            {
                                belgeListesiTipi = ListeTipleri.EsmmErpListe,
                                baglantiTipi = Ayarlar.EsmmErpBaglantiTipi,
                                connectionString = Ayarlar.ErpEsmmSQLConnectionString(""),
                                sorgu = sorgu.Replace("#FirmaKodu#", Ayarlar.EsmmFirmaKodu).Replace("#DonemKodu#", Ayarlar.EsmmDonemKodu).Replace("#ErpFaturaId#", fatura["ErpFaturaId"].ToString())
                            }.DataTableGetir();

                            if (dtVergiler != null)
                            {
                                foreach (DataRow row in dtVergiler.AsEnumerable())
                                {
                                    vergi vgrlr = new vergi();
                                    vgrlr.matrah = Convert.ToDecimal(row["ToplamKdvMatrahi"]);
                                    vgrlr.vergiKodu = VergiTipleri.kdv0015.kodu;
                                    vgrlr.vergiTutari = Convert.ToDecimal(row["ToplamVergiTutari"]);
                                    vgrlr.vergiOrani = Convert.ToDecimal(row["VergiYuzdesi"]);
                                    vergiler.Add(vgrlr);
                                }
                                vergilerToplamii = vergiler.Sum(x => x.vergiTutari);
                            }
                        }
                        else
                        {
                            // Otherwise lines are grouped by KDV rate and their bases and amounts
                            // are summed. For example, two rate-18 lines with bases 100 and 200
                            // give one entry with base 300.
                            for (int i = 0; i < vergiOranlari.Count; i++)
                            {
                                decimal vergiOrani = vergiOranlari[i];
                                decimal matrah = 0, vt = 0;
                                foreach (malHizmet m in model.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler)
                                {                                    
                                    if (vergiOrani == m.vergiBilgisi.vergiler[0].vergiOrani)
                                    {
                                        decimal satirMatrahi = m.vergiBilgisi.vergiler[0].matrah;
                                        decimal satirVergiTutari = m.vergiBilgisi.vergiler[0].vergiTutari;

                                        matrah += satirMatrahi;
                                        vt += satirVergiTutari; 
                                    }
                                }

                                vergi vgrlr = new vergi();
                                vgrlr.matrah = matrah;
                                vgrlr.vergiKodu = VergiTipleri.kdv0015.kodu;
                                vgrlr.vergiTutari = vt;
                                vgrlr.vergiOrani = vergiOrani;
                                vergiler.Add(vgrlr);
                            }
                        }

                        model.serbestMeslekMakbuz.vergiBilgisi = new vergiBilgisi()
                        {
                            vergilerToplami = Math.Round(vergilerToplamii, 2),
                            vergiler = vergiler
                        };
                    }

                    // The codes for the other-tax summaries are every ÖTV code in the shared list
                    // (it is not filtered by isDeleted) plus the four fixed codes. Their grouped
                    // entries are appended after the KDV entries.
                    List<string> diger = GenelMethodlar.otvVergiTipiListesi.Select(x => x.kodu).ToList();
                    diger.Add(VergiTipleri.stopaj0003.kodu);
                    diger.Add(VergiTipleri.borsaTescilUcreti.kodu);
                    diger.Add(VergiTipleri.meraFonu9040.kodu);
                    diger.Add(VergiTipleri.oiv4080.kodu);

                    foreach (string vergiKodu in diger)
                    {
                        List<vergi> vergiler = new List<vergi>();
                        List<decimal> vergiOranlari = new List<decimal>();

                        foreach (malHizmet mlhzmt in model.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler.Where(x => x.vergiBilgisi != null))
                        {
                            // Only the first entry with the current code on each line counts, both
                            // when collecting rates and when summing by rate.
                            vergi vgr = mlhzmt.vergiBilgisi.vergiler.Where(x => x.vergiKodu == vergiKodu).FirstOrDefault();

                            if (vgr != null && !vergiOranlari.Contains(vgr.vergiOrani))
                                vergiOranlari.Add(vgr.vergiOrani);
                        }

                        for (int i = 0; i < vergiOranlari.Count; i++)
                        {
                            decimal vergiOrani = vergiOranlari[i];
                            decimal matrah = 0, vt = 0;

                            foreach (malHizmet m in model.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler.Where(x => x.vergiBilgisi != null))
                            {
                                vergi vergii = m.vergiBilgisi.vergiler.Where(x => x.vergiKodu == vergiKodu).FirstOrDefault();

                                if (vergii != null && vergiOrani == vergii.vergiOrani)
                                {
                                    decimal satirMatrahi = vergii.matrah;
                                    decimal satirVergiTutari = vergii.vergiTutari;

                                    matrah += satirMatrahi;
                                    vt += satirVergiTutari;
                                }
                            }

                            vergi vgrlr = new vergi();
                            vgrlr.matrah = matrah;
                            vgrlr.vergiKodu = vergiKodu;
                            vgrlr.vergiTutari = vt;
                            vgrlr.vergiOrani = vergiOrani;
                            vergiler.Add(vgrlr);
                        }

                        // A code is added to the invoice-level list only if at least one line
                        // carried it.
                        if (vergiler.Count() > 0)
                        {
                            model.serbestMeslekMakbuz.vergiBilgisi.vergiler.AddRange(vergiler);
                        }
                    }

                    // Withholding is summarised only when the header total is positive. Lines are
                    // grouped by their first withholding whose code is in tevkifatKodlari, keyed
                    // by the (code, rate) pair; for example, two lines with the same code and rate
                    // and amounts 5 and 7 give one entry of 12.
                    if ((decimal)fatura["ToplamTevkifat"] > 0)
                    {
                        List<tevkifat> tevkifatlar = new List<tevkifat>();
                        List<Tuple<string, decimal>> tevkifatKodveOranlari = new List<Tuple<string, decimal>>();

                        foreach (malHizmet m in model.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler.Where(x => x.vergiBilgisi.tevkifatlar != null && x.vergiBilgisi.tevkifatlar.Count > 0))
                        {
                            var txSTotal = m.vergiBilgisi.tevkifatlar.Where(x => GenelMethodlar.tevkifatKodlari.Contains(x.tevkifatKodu)).FirstOrDefault();

                            decimal tevkifatOrani = txSTotal.tevkifatOrani;

                            // A pair is added only when this code has not yet been recorded with
                            // this rate, so the same code with two different rates yields two
                            // entries.
                            if (!tevkifatKodveOranlari.Where(y => y.Item1 == txSTotal.tevkifatKodu).Select(x => x.Item2).Contains(tevkifatOrani))
                                tevkifatKodveOranlari.Add(new Tuple<string, decimal>(txSTotal.tevkifatKodu, tevkifatOrani));
                        }

                        for (int i = 0; i < tevkifatKodveOranlari.Count; i++)
                        {
                            Tuple<string, decimal> txTuple = tevkifatKodveOranlari[i];
                            decimal tutarToplami = 0;

                            foreach (malHizmet m in model.serbestMeslekMakbuz.malHizmetBilgisi.malHizmetler.Where(x => x.vergiBilgisi.tevkifatlar != null && x.vergiBilgisi.tevkifatlar.Count > 0))
                            {
                                var txSTotal = m.vergiBilgisi.tevkifatlar.Where(x => GenelMethodlar.tevkifatKodlari.Contains(x.tevkifatKodu)).FirstOrDefault();

                                if (txTuple.Item1 == txSTotal.tevkifatKodu && txTuple.Item2 == txSTotal.tevkifatOrani)
                                {
                                    tutarToplami += txSTotal.tevkifatTutari;
                                }
                            }

                            tevkifat txSTKM = new tevkifat();
                            txSTKM.tevkifatKodu = txTuple.Item1;
                            txSTKM.tevkifatTutari = tutarToplami;
                            txSTKM.tevkifatOrani = txTuple.Item2;

                            tevkifatlar.Add(txSTKM);
                        }

                        model.serbestMeslekMakbuz.vergiBilgisi.tevkifatlar = tevkifatlar;
                    }

                    // Both totals are set and rounded to two decimals only when the header has a
                    // non-empty OdenecekTutar.
                    if (!string.IsNullOrEmpty(fatura["OdenecekTutar"].ToString()))
                    {
                        model.serbestMeslekMakbuz.toplamTutar = Math.Round((decimal)fatura["MalHizmetToplamTutari"], 2);
                        model.serbestMeslekMakbuz.odenecekTutar = Math.Round((decimal)fatura["OdenecekTutar"], 2);
                    }
                }

                // The completed model is serialized. The method's result depends only on whether
                // this produced any text.
                xmlIcerik = new SerbestMeslekMakbuzuDonusturucu().ModeliXmleCevir(model);

                return !string.IsNullOrEmpty(xmlIcerik);
            }
        }
    }
}
