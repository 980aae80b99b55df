/*
 * Turns the checked invoices of a sent or received invoice list into journal entries for the
 * offline accounting program. The two public methods filter the grid rows, ask for confirmation,
 * load the invoice records and the active ERP connection, and wrap each record in a Belge whose
 * action marks it as transferred. FisleriAktar then reads the account plan, has FisOlustur build
 * one entry per invoice and writes them all into one new file. Records are marked and saved only
 * after that file is written. An invoice that fails or is cancelled is left out without stopping
 * the others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using Telerik.WinControls.UI;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Hands the checked invoices of a list to the offline accounting program as journal entries.
    /// The program works from the local folder C:\Luca_Offline_Yerel: SD.xml lists the companies and
    /// their periods (read by the list pages), hp + company code + period id + .xml is the account
    /// plan of a period, and the entries are written there as an "all" document of f_section
    /// elements, one file per transfer. Each invoice gives one entry: the customer (120) or supplier
    /// (320) account against the sales or purchase account and the VAT account of each VAT rate,
    /// taken from the ERP connection's account settings. The customer or supplier account is picked
    /// from the account plan with frmLucaCariSec.
    /// </summary>
    public class Luca
    {
        /// <summary>
        /// Paths are built by plain concatenation onto this value, so it must keep its trailing
        /// backslash.
        /// </summary>
        private const string LucaKlasoru = "C:\\Luca_Offline_Yerel\\";

        public void SatisMuhasebeFisleriniAktar(ucCommonGrid ucGonderilenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList, string donemId, UrunTipleri urunTipi)
        {
            // Rejected e-invoices are left out unless the setting lets them in; other products
            // have no answer code to check.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET"
                && (urunTipi != UrunTipleri.eFatura || Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4))
                .Select(c => (int)c.Cells["Id"].Value).ToList();
            // Nothing is read from the database until the user confirms.
            if (!AktarimOnaylandiMi(faturaIdleri))
                return;

            // eArsiv, eMM and eSMM each have their own company code. eFatura and any other product
            // type use the e-invoice code.
            string firmaKodu = urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivFirmaKodu
                : urunTipi == UrunTipleri.eMM ? Ayarlar.EmmFirmaKodu
                : urunTipi == UrunTipleri.eSMM ? Ayarlar.EsmmFirmaKodu
                : Ayarlar.EfaturaFirmaKodu;
            // HesapAyari reads the sales, purchase and VAT account codes from this connection's
            // settings.
            eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi, 0);
            List<eF_Gonderilen_Faturalar> faturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();

            // Each action runs only for an invoice that made it into the written file. It changes
            // the tracked entity, and FisleriAktar saves the change.
            FisleriAktar(ucGonderilenFatura, lanraVoEnt, form, firmaKodu, donemId, erpBaglanti, true,
                faturalar.Select(f => new Belge(f.Fatura_Numarasi, f.Ettn_Numarasi, f.Xml_Dosya_Yolu, f.Xml_Dosya_Id, () =>
                {
                    f.Erpye_Aktarildi_Mi = true;
                    // The archive flag follows the e-Arşiv setting for eArsiv and the e-invoice
                    // setting for every other product.
                    if (urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivlerAktarildiktanSonraArsiveKaldirilsinMi : Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                        f.Arsivlendi_Mi = true;
                    f.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                })).ToList());
        }

        /// <summary>
        /// Received invoices always use the e-invoice connection and company code. The answer code
        /// of every row is checked unless the setting admits rejected invoices.
        /// </summary>
        public void AlisMuhasebeFisleriniAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList, string donemId)
        {
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET"
                && (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4))
                .Select(c => (int)c.Cells["Id"].Value).ToList();
            if (!AktarimOnaylandiMi(faturaIdleri))
                return;

            eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)UrunTipleri.eFatura, 0);
            List<eF_Gelen_Faturalar> faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();

            FisleriAktar(ucGelenFatura, lanraVoEnt, form, Ayarlar.EfaturaFirmaKodu, donemId, erpBaglanti, false,
                faturalar.Select(f => new Belge(f.Fatura_Numarasi, f.Ettn_Numarasi, f.Xml_Dosya_Yolu, f.Xml_Dosya_Id, () =>
                {
                    f.Erpye_Aktarildi_Mi = true;
                    if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                        f.Arsivlendi_Mi = true;
                    f.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                })).ToList());
        }

        /// <summary>What the transfer needs of a stored invoice, sent or received.</summary>
        private class Belge
        {
            /// <summary>
            /// xmlDosyaYolu can be empty; in that case FisOlustur looks up the file by xmlDosyaId.
            /// </summary>
            public readonly string faturaNumarasi, ettnNumarasi, xmlDosyaYolu;
            public readonly int? xmlDosyaId;
            /// <summary>
            /// The action closes over the entity this Belge was made from, so calling it flags that
            /// same record.
            /// </summary>
            public readonly Action aktarildiOlarakIsaretle;

            public Belge(string faturaNumarasi, string ettnNumarasi, string xmlDosyaYolu, int? xmlDosyaId, Action aktarildiOlarakIsaretle)
            {
                this.faturaNumarasi = faturaNumarasi;
                this.ettnNumarasi = ettnNumarasi;
                this.xmlDosyaYolu = xmlDosyaYolu;
                this.xmlDosyaId = xmlDosyaId;
                this.aktarildiOlarakIsaretle = aktarildiOlarakIsaretle;
            }
        }

        /// <summary>
        /// An empty selection only shows a warning and returns false without asking. Otherwise the
        /// Yes/No answer decides.
        /// </summary>
        private static bool AktarimOnaylandiMi(List<int> faturaIdleri)
        {
            if (faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void FisleriAktar(ucCommonGrid uc, Entities lanraVoEnt, RadForm form, string firmaKodu, string donemId, eF_Erp_Baglantilari erpBaglanti, bool satis, List<Belge> belgeler)
        {
            // For example, company code 01 and period 5 give C:\Luca_Offline_Yerel\hp015.xml,
            // because the parts are joined with no separator.
            string hesapPlaniYolu = LucaKlasoru + "hp" + firmaKodu + donemId + ".xml";
            if (!File.Exists(hesapPlaniYolu))
            {
                MessageBox.Show("Şirket : " + firmaKodu + "\nDönem : " + donemId + "\n\nBilgilerine sahip hesap planı bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The form stays disabled for the whole run. It is enabled again in finally, also
            // after an error.
            form.Enabled = false;
            frmIslemBilgisi fIslemBilgisi = new frmIslemBilgisi();
            fIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
            try
            {
                List<hp> hesapPlani;
                // The account plan is read with the system default code page, while the entry file
                // is written as UTF-8. A plan with no hp elements gives an empty list.
                using (StreamReader okuyucu = new StreamReader(hesapPlaniYolu, Encoding.Default))
                    hesapPlani = ((all)new XmlSerializer(typeof(all)).Deserialize(okuyucu)).hps ?? new List<hp>();

                // Customers are followed on 120 accounts, suppliers on 320 accounts.
                DataTable cariHesaplar = new DataTable();
                cariHesaplar.Columns.Add("HesapKodu", typeof(string));
                cariHesaplar.Columns.Add("HesapAdi", typeof(string));
                // Accounts without an id are skipped. Those starting with 120 for sales or 320 for
                // purchases fill the table that frmLucaCariSec offers.
                foreach (hp hesap in hesapPlani.Where(x => x.id != null && x.id.StartsWith(satis ? "120" : "320")))
                    cariHesaplar.Rows.Add(hesap.id, hesap.Name);

                // One document collects the entries of every invoice in this run and is tagged
                // with the period.
                all fisler = new all { donemId = donemId, f_sections = new List<f_section>() };
                List<Belge> aktarilanlar = new List<Belge>();
                int index = 0;
                foreach (Belge belge in belgeler)
                {
                    index++;
                    // Progress is an integer percent: the third of eight invoices gives 3 * 100 /
                    // 8 = 37.
                    fIslemBilgisi.SetValues("Erp'ye aktarılıyor " + belge.faturaNumarasi + "  " + index + "/" + belgeler.Count, index * 100 / belgeler.Count, true);
                    try
                    {
                        f_section fis = FisOlustur(lanraVoEnt, belge, erpBaglanti, satis, cariHesaplar, hesapPlani);
                        // A null entry means the user cancelled the account choice or the xml is
                        // not an Invoice. The invoice is then skipped without a log line.
                        if (fis == null)
                            continue;
                        fisler.f_sections.Add(fis);
                        aktarilanlar.Add(belge);
                    }
                    catch (Exception ex)
                    {
                        // An error on one invoice, such as a missing account setting or unbalanced
                        // totals, is logged with its ETTN, and the loop moves on to the next
                        // invoice.
                        Logger.WriteLineError(Ayarlar.ShowMessageBoxWhileInvoiceSellerSync, "Ettn Numarası : " + belge.ettnNumarasi, ex, false);
                    }
                }

                // With no entries, no file is written and nothing is marked or saved.
                if (fisler.f_sections.Count > 0)
                {
                    // The current time is part of the name, so runs at different times write
                    // separate files.
                    string fisDosyasi = LucaKlasoru + "fis" + firmaKodu + donemId + "_" + DateTime.Now.ToString(TarihFormatlari.DateTimeUniqueFormat) + ".xml";
                    using (StreamWriter yazici = new StreamWriter(fisDosyasi, false, Encoding.UTF8))
                        new XmlSerializer(typeof(all)).Serialize(yazici, fisler);
                    // Marking comes after the write. If serializing throws, the outer catch is
                    // reached before any record is marked or saved.
                    aktarilanlar.ForEach(x => x.aktarildiOlarakIsaretle());
                    lanraVoEnt.SaveChanges();
                }

                fIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Classes.Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Errors outside the per-invoice step, such as an unreadable account plan or a
                // failed write, are shown to the user.
                Logger.WriteLineError(true, Classes.Resource.Get("HaveAnError"), ex, false);
            }
            finally
            {
                fIslemBilgisi.Dispose();
                form.Enabled = true;
                // The grid is refilled in every case, so it shows the saved transfer flags.
                using (new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                {
                    uc.GridiDoldur();
                }
            }
        }

        /// <summary>
        /// Builds the entry of one invoice; null when the user cancels the account choice.
        /// b_a is 0 for a debit line and 1 for a credit line.
        /// </summary>
        private f_section FisOlustur(Entities lanraVoEnt, Belge belge, eF_Erp_Baglantilari erpBaglanti, bool satis, DataTable cariHesaplar, List<hp> hesapPlani)
        {
            string path = belge.xmlDosyaYolu;
            // With no stored path, the file is fetched by its id, and the first result's path is
            // used. A null id fails the > 0 test.
            if (string.IsNullOrEmpty(path) && belge.xmlDosyaId > 0)
                path = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> { new Tuple<int, string>((int)belge.xmlDosyaId, belge.ettnNumarasi) })[0].Item2;
            XmlDocument doc = new XmlDocument();
            // A load error goes up to FisleriAktar, which logs it and skips this invoice.
            doc.Load(path);
            Invoice faturaModel = XmliModeleDonustur.FaturayaDonustur(doc);
            // The model is null when the xml is not an Invoice or cannot be read.
            if (faturaModel == null)
                return null;

            // Sales entries are made for the customer and purchase entries for the supplier. A
            // missing party leaves the title empty.
            Party taraf = satis ? faturaModel.AccountingCustomerParty?.Party : faturaModel.AccountingSupplierParty?.Party;
            string vknTckn = satis ? OrtakMethodlar.VknTcknGetirCustomerParty(faturaModel) : OrtakMethodlar.VknTcknGetirSupplierParty(faturaModel);
            string unvan = taraf?.PartyName?.Name ?? "";
            string cariKodu, cariAdi;
            using (frmLucaCariSec frm = new frmLucaCariSec(vknTckn, unvan, cariHesaplar))
            {
                // Cancelling or closing the dialog gives null, so this invoice is left out of the
                // file.
                if (frm.ShowDialog() != DialogResult.OK)
                    return null;
                cariKodu = frm.erpCariKodu;
                cariAdi = frm.erpCariAdi;
            }

            string tarih = faturaModel.IssueDate;
            string aciklama = (satis ? "Satış Faturası " : "Alış Faturası ") + faturaModel.ID + " " + unvan;
            List<det> satirlar = new List<det>();
            // The payable total becomes the counter account's amount, or 0 when it is missing.
            decimal odenecekTutar = faturaModel.LegalMonetaryTotal?.PayableAmount?.Value ?? 0;
            // Sales debit the customer (b_a 0) and purchases credit the supplier (b_a 1). Only
            // this line carries vknTckn in carikd.
            satirlar.Add(Satir(cariKodu, cariAdi, aciklama, satis ? 0 : 1, odenecekTutar, faturaModel.ID, tarih, vknTckn));

            // Only the subtotals of the first TaxTotal are used. With none, the entry has just the
            // counter line, and the balance check below throws unless the payable amount is at
            // most 0.5.
            foreach (TaxSubtotal vergi in faturaModel.TaxTotals != null && faturaModel.TaxTotals.Count > 0 ? faturaModel.TaxTotals[0].TaxSubtotals : new List<TaxSubtotal>())
            {
                decimal matrah = vergi.TaxableAmount?.Value ?? 0;
                decimal vergiTutari = vergi.TaxAmount?.Value ?? 0;
                // The rate comes from Percent, or else from the amounts: a base of 1000 with tax
                // of 180 gives 18, which on sales selects the settings Erp_Yurtici_Satislar18 and
                // Erp_Hesaplanan_Kdv18. Math.Round rounds halves to the even number.
                int oran = (int)Math.Round(vergi.Percent ?? (matrah > 0 ? vergiTutari * 100 / matrah : 0));
                string anaHesap = HesapAyari(erpBaglanti, (satis ? "Erp_Yurtici_Satislar" : "Erp_Mal_Alis") + oran);
                string vergiHesabi = HesapAyari(erpBaglanti, (satis ? "Erp_Hesaplanan_Kdv" : "Erp_Indirilecek_Kdv") + oran);
                // A base account is always required, but a VAT account only when there is tax. The
                // exception makes FisleriAktar skip this invoice.
                if (string.IsNullOrEmpty(anaHesap) || (vergiTutari != 0 && string.IsNullOrEmpty(vergiHesabi)))
                    throw new Exception("%" + oran + " KDV oranı için erp bağlantı ayarlarında hesap kodu tanımlı değil!");
                // Base and VAT go on the side opposite the counter line: credit for sales, debit
                // for purchases.
                satirlar.Add(Satir(anaHesap, HesapAdi(hesapPlani, anaHesap), aciklama, satis ? 1 : 0, matrah, faturaModel.ID, tarih, ""));
                // A zero-tax subtotal adds only its base line.
                if (vergiTutari != 0)
                    satirlar.Add(Satir(vergiHesabi, HesapAdi(hesapPlani, vergiHesabi), aciklama, satis ? 1 : 0, vergiTutari, faturaModel.ID, tarih, ""));
            }

            // Satir has already rounded every amount to two places. For example, a payable of
            // 1180.00 against a base of 1000.00 and VAT of 180.00 balances; a gap above 0.5 throws
            // and the invoice is skipped.
            decimal borc = satirlar.Where(x => x.b_a == 0).Sum(x => x.adt);
            decimal alacak = satirlar.Where(x => x.b_a == 1).Sum(x => x.adt);
            if (Math.Abs(borc - alacak) > 0.5m)
                throw new Exception("Fatura " + faturaModel.ID + " : borç (" + borc + ") ve alacak (" + alacak + ") toplamları tutmuyor!");

            // tip is 1 for sales and 2 for purchases. The totals use the invariant culture, so
            // 1180.00 is written with a dot.
            return new f_section
            {
                id = belge.ettnNumarasi,
                tar = tarih,
                tip = satis ? 1 : 2,
                ack = aciklama,
                bt = borc.ToString(CultureInfo.InvariantCulture),
                at = alacak.ToString(CultureInfo.InvariantCulture),
                dets = satirlar
            };
        }

        private static det Satir(string hesapKodu, string hesapAdi, string aciklama, int borcAlacak, decimal tutar, string belgeNo, string belgeTarihi, string vknTckn)
        {
            // Amounts are rounded to two places, with halves going to even: 10.005 becomes 10.00.
            return new det { hno = hesapKodu, had = hesapAdi, ack = aciklama, b_a = borcAlacak, adt = Math.Round(tutar, 2), evno = belgeNo, evtar = belgeTarihi, carikd = vknTckn };
        }

        private static string HesapAyari(eF_Erp_Baglantilari erpBaglanti, string ayarAdi)
        {
            // A null connection, no setting of that name, or an empty value gives an empty string,
            // which callers treat as missing.
            eF_Erp_Baglanti_Ayarlari ayar = erpBaglanti?.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == ayarAdi);
            return ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";
        }

        private static string HesapAdi(List<hp> hesapPlani, string hesapKodu)
        {
            // A code not found in the account plan gets an empty name.
            hp hesap = hesapPlani.FirstOrDefault(x => x.id == hesapKodu);
            return hesap != null ? hesap.Name : "";
        }
    }
}
