/*
 * Exports the incoming e-invoices selected in a grid into the Netsis ERP through the NetOpenX50
 * COM API. Each invoice is recorded either as an accounting voucher or as a purchase invoice,
 * depending on the mode the matching step returns. Login builds the Kernel and Sirket pair that
 * FaturalariAktar needs. FaturalariAktar reads each invoice's UBL XML and resolves account,
 * warehouse and item mappings, then writes the ERP record and checks its totals with SQL against
 * the ERP tables. Each invoice runs in its own SqlTransaction on one shared connection.
 * DekontKalemBilgileriniDoldur fills voucher lines, and MuhasebeReferansKoduSecimi asks the user
 * to pick an accounting reference code per item line.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Telerik.WinControls.UI;
using selveLin.Forms;
using System.Windows.Forms;
using selveLin.Tools;
using System.Linq;
using System.Xml;
using selveLin.Classes;
using System.Runtime.InteropServices;
using NetOpenX50;
namespace selveLin.ErpClasses
{
    /// <summary>
    /// Holds no state; every call gets its ERP session objects, EF context and UI controls as
    /// parameters.
    /// </summary>
    public class Netsis
    {
        /// <summary>
        /// Transfers the selected incoming invoices to the ERP one at a time, with its own SQL
        /// transaction, progress messages and error log entry per invoice. A failure in one invoice
        /// rolls back only that invoice and the loop moves on. A successful one is flagged as
        /// transferred in the local database and, if the setting says so, archived. The kernel and
        /// sirket must come from Login; a null sirket makes the method return after the
        /// confirmation prompt without doing anything. The grid is refreshed at the end whether or
        /// not anything was transferred.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucInvoiceSeller, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList, Kernel kernel, Sirket sirket)
        {
            // Collects the Id of every grid row that is ticked in Secili and whose
            // ErpyeAktarildiMi text is not "EVET". Unless rejected invoices may be transferred,
            // rows whose CevapKodu equals the Red answer type are also dropped. The casts assume
            // CevapKodu holds an int and Secili a bool in every row.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => ((Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin ? true : (int)c.Cells["CevapKodu"].Value != (int)CevapTipleri.Red)) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            // An empty selection only shows a warning; nothing is opened or disabled yet, so there
            // is nothing to undo.
            if (faturaIdleri == null || faturaIdleri.Count == 0) { MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                if (sirket != null)
                {
                    // Counts invoices whose XML parsed into an Invoice; it drives the progress
                    // text and percentage.
                    int i = 0;
                    // The calling form stays disabled for the whole run and is re-enabled in the
                    // outer finally block, even after an error.
                    form.Enabled = false;
                    frmIslemBilgisi frmIslemBilgisi = new frmIslemBilgisi();
                    frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
                    // Cleared by the outer catch after it has already disposed the progress form,
                    // so the finally block does not dispose it a second time.
                    bool frmIslemBilgisiDispose = true;
                    // Gathers the Ids of invoices committed in this run, added after each
                    // successful SaveChanges.
                    List<int> eAktarilansFaturaIdleri = new List<int>();
                    #region Gelen Faturalar
                    // One connection, built from the configured ERP connection string, serves
                    // every invoice; the per-invoice transactions and all total-check queries run
                    // on it.
                    SqlConnection connection = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
                        try
                        {
                            connection.Open();
                            // Loads the local invoice entities whose Id was selected in the grid;
                            // their order follows the query, not the grid.
                            var gonderilecekFaturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();

                            foreach (eF_Gelen_Faturalar item in gonderilecekFaturalar)
                            {
                                string vknTckn = "";
                                // A fresh transaction per invoice. Each exit path either commits
                                // it or rolls it back before the next iteration, because the
                                // connection can hold only one pending transaction at a time.
                                SqlTransaction transaction = connection.BeginTransaction();

                                try
                                {
                                    var xDoc = new XmlDocument();
                                    #region Xml Documenti Dosya okuyarak al
                                    // Uses the stored file path first. If it is empty but a
                                    // positive file id exists, XmlDosyalariniGetir resolves the
                                    // file from that id and the ETTN, and the path of the first
                                    // returned pair is used.
                                    string GidilecekYer = item.Xml_Dosya_Yolu;
                                    if (string.IsNullOrEmpty(GidilecekYer) && item.Xml_Dosya_Id > 0 && item.Xml_Dosya_Id != null)
                                    {
                                        var islenecekXmlDosyalari = new List<Tuple<int, string>> { new Tuple<int, string>(item.Xml_Dosya_Id.Value, item.Ettn_Numarasi) };
                                        var islenecekXmlDosyalariGecici = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, islenecekXmlDosyalari);

                                        GidilecekYer = islenecekXmlDosyalariGecici[0].Item2;
                                    }

                                    // A missing or unreadable file throws here; the per-invoice
                                    // catch logs it with the ETTN and the invoice stays unmarked.
                                    xDoc.Load(GidilecekYer); //XmlDocument'i yükle
                                    #endregion
                                    // A null result means the XML did not map to an invoice; that
                                    // case only rolls back and leaves the record untouched.
                                    Invoice invoice = XmliModeleDonustur.FaturayaDonustur(xDoc);

                                    if (invoice != null)
                                    {
                                        // The supplier identifier drives the mapping lookup, the
                                        // voucher description, the special-case supplier branch
                                        // and the skip list for total checks.
                                        vknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(invoice);

                                        i++;
                                        // The percentage uses integer division, so the 3rd of 8
                                        // invoices shows 3*100/8 = 37.
                                        frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + item.Fatura_Numarasi + "  " + i + "/" + gonderilecekFaturalar.Count(), i * 100 / gonderilecekFaturalar.Count(), true);

                                        bool isCanceled;
                                        // Resolves, inside the open transaction, the mapped item
                                        // lines, account code, warehouse code, invoice type,
                                        // export mode and series for this supplier and invoice. It
                                        // may ask the user, in which case isCanceled reports a
                                        // cancel.
                                        var eslestirmeler = OrtakMethodlar.EslestirmeleriAyarla(Classes.ErpTipleri.Netsis, lanraVoEnt, vknTckn, invoice, connection, transaction, frmIslemBilgisi, false, out isCanceled);
                                        // On cancel the progress form is shown again, the
                                        // transaction is rolled back and the invoice is skipped
                                        // without being marked, so it can be selected again later.
                                        if (isCanceled)
                                        {
                                            frmIslemBilgisi.Show();
                                            transaction.Rollback();
                                            transaction.Dispose();
                                            continue;
                                        }
                                        DataTable tumAlisFaturaCarileri = eslestirmeler.Item1;
                                        string cariKodu = eslestirmeler.Item2;
                                        string depoKodu = eslestirmeler.Item3;
                                        int faturaTipi = eslestirmeler.Item4;
                                        string alisFaturasiMi = eslestirmeler.Item5;
                                        string faturaSerisi = eslestirmeler.Item6;
                                        // A missing warehouse mapping falls back to warehouse "1";
                                        // the value is only used when warehouse search is switched
                                        // on.
                                        if (string.IsNullOrEmpty(depoKodu)) depoKodu = "1";

                                        // Set when the user cancels a serial or reference-code
                                        // dialog for any line, which aborts this invoice before
                                        // the ERP record is saved.
                                        bool faturaFaturayatamiYadaSupphareketmi = false;

                                        #region 2 = Alış Faturası Direk Muhasebe Fişine Dönüştürme
                                        // Mode "2" books the invoice straight as an accounting
                                        // voucher; every other value goes to the purchase invoice
                                        // branch below.
                                        if (alisFaturasiMi == 2.ToString())
                                        {
                                            List<eF_Erp_Baglanti_Ayarlari> mallarinAlisMuhasebeHesaplari = null;
                                            List<eF_Erp_Baglanti_Ayarlari> vergilerininMuhasebeHesaplari = null;
                                            // Lookup of fixed accounts as (kind, tax rate, account
                                            // code). Rates 0, 1, 8 and 18 exist for the
                                            // "IndirilecekKdv" and "MalAlis" kinds, and -1 marks
                                            // the rate-less discount account. A setting that is
                                            // missing or empty gives an empty code, not a missing
                                            // entry.
                                            List<Tuple<string, int, string>> sabitAlisMuhasebeHesaplari = new List<Tuple<string, int, string>>();

                                            // The list stays empty and the two rule lists stay
                                            // null when no active connection record is found. A
                                            // later rate lookup on the empty list then throws on
                                            // the null tuple, and another tax code throws "list is
                                            // empty", so the invoice is rolled back.
                                            var erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 1, 0);
                                            if (erpBaglanti != null)
                                            {
                                                //İNDİRİLECEK KDV
                                                var indirilecekKdv0 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Indirilecek_Kdv0");
                                                var indirilecekKdv0Value = indirilecekKdv0 != null && !string.IsNullOrEmpty(indirilecekKdv0.Ayar_Degeri) ? indirilecekKdv0.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("IndirilecekKdv", 0, indirilecekKdv0Value));

                                                var indirilecekKdv1 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Indirilecek_Kdv1");
                                                var indirilecekKdv1Value = indirilecekKdv1 != null && !string.IsNullOrEmpty(indirilecekKdv1.Ayar_Degeri) ? indirilecekKdv1.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("IndirilecekKdv", 1, indirilecekKdv1Value));

                                                var indirilecekKdv8 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Indirilecek_Kdv8");
                                                var indirilecekKdv8Value = indirilecekKdv8 != null && !string.IsNullOrEmpty(indirilecekKdv8.Ayar_Degeri) ? indirilecekKdv8.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("IndirilecekKdv", 8, indirilecekKdv8Value));

                                                var indirilecekKdv18 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Indirilecek_Kdv18");
                                                var indirilecekKdv18Value = indirilecekKdv18 != null && !string.IsNullOrEmpty(indirilecekKdv18.Ayar_Degeri) ? indirilecekKdv18.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("IndirilecekKdv", 18, indirilecekKdv18Value));

                                                //MALLARIN ALIŞ BEDELİ
                                                var malAlisHesabi0 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Mal_Alis0");
                                                var malAlisHesabi0Value = malAlisHesabi0 != null && !string.IsNullOrEmpty(malAlisHesabi0.Ayar_Degeri) ? malAlisHesabi0.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("MalAlis", 0, malAlisHesabi0Value));

                                                var malAlisHesabi1 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Mal_Alis1");
                                                var malAlisHesabi1Value = malAlisHesabi1 != null && !string.IsNullOrEmpty(malAlisHesabi1.Ayar_Degeri) ? malAlisHesabi1.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("MalAlis", 1, malAlisHesabi1Value));

                                                var malAlisHesabi8 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Mal_Alis8");
                                                var malAlisHesabi8Value = malAlisHesabi8 != null && !string.IsNullOrEmpty(malAlisHesabi8.Ayar_Degeri) ? malAlisHesabi8.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("MalAlis", 8, malAlisHesabi8Value));

                                                var malAlisHesabi18 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Mal_Alis18");
                                                var malAlisHesabi18Value = malAlisHesabi18 != null && !string.IsNullOrEmpty(malAlisHesabi18.Ayar_Degeri) ? malAlisHesabi18.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("MalAlis", 18, malAlisHesabi18Value));

                                                //TOPLAM İSKONTO HESABI
                                                var toplamIskontoHesabiAlis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Toplam_Iskonto_Hesabi_Alis");
                                                var toplamIskontoHesabiAlisValue = toplamIskontoHesabiAlis != null && !string.IsNullOrEmpty(toplamIskontoHesabiAlis.Ayar_Degeri) ? toplamIskontoHesabiAlis.Ayar_Degeri : "";
                                                sabitAlisMuhasebeHesaplari.Add(new Tuple<string, int, string>("ToplamIskontoHesabiAlis", -1, toplamIskontoHesabiAlisValue));

                                                //ÖZEL KODLAR
                                                vergilerininMuhasebeHesaplari = erpBaglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi.StartsWith("Vergi_Alis_#")).ToList();
                                                // Item account rules; each value is a '|'-separated
                                                // pair of '#'-separated parts, read below.
                                                mallarinAlisMuhasebeHesaplari = erpBaglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi.StartsWith("#Kural_Alis_")).ToList();
                                            }

                                            Dekont dekont = null;
                                            // Creates the voucher header and takes the next number
                                            // from the configured series; an empty series setting
                                            // throws first so no number is drawn for nothing.
                                            Dekomas dekomas = kernel.yeniDekomas(sirket);
                                            if (string.IsNullOrEmpty(Ayarlar.EfaturaErpDekontSeriNumarasi)) throw new Exception("Dekont seri numarası boş olamaz!");
                                            dekomas.YeniNumaraAl(Ayarlar.EfaturaErpDekontSeriNumarasi);
                                            decimal vergilerToplami = 0;
                                            // IssueDate is parsed with the current culture and
                                            // used as the date of every voucher line.
                                            DateTime faturaTarihi = DateTime.Parse(invoice.IssueDate);
                                            string faturaNumarasi = invoice.ID;
                                            // Description is the invoice number plus the supplier
                                            // name. A 10-character identifier uses the party name;
                                            // any other length uses the person's first and family
                                            // names.
                                            string faturaAciklamasi = String.Concat(faturaNumarasi, " ", vknTckn.Length == 10 ? invoice.AccountingSupplierParty.Party.PartyName.Name : invoice.AccountingSupplierParty.Party.Person.FirstName + " " + invoice.AccountingSupplierParty.Party.Person.FamilyName);
                                            #region Mallar İçin Kalem Oluşturma

                                            // Only the first TaxTotals entry is read, and only
                                            // subtotals with both amounts present and a positive
                                            // taxable amount. Each qualifying subtotal adds its
                                            // own voucher lines on the B side.
                                            foreach (var taxSub in invoice.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxableAmount != null && x.TaxableAmount.Value > 0))
                                            {
                                                #region 0015
                                                // The KDV subtotal gives two lines: the goods amount
                                                // on the goods-purchase account and, for a positive
                                                // rate, the tax amount on the matching tax account.
                                                if (taxSub.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                {
                                                    string indirilecekKdv = "";
                                                    decimal vergiOrani = 0;
                                                    // Without a stated percent the rate is derived from
                                                    // the amounts, e.g. TaxAmount 18 and TaxableAmount
                                                    // 100 give 18 * 100 / 100 = 18.
                                                    if (taxSub.Percent == null)
                                                    {
                                                        if (taxSub.TaxableAmount != null && taxSub.TaxableAmount.Value > 0)
                                                        {
                                                            vergiOrani = taxSub.TaxAmount.Value * 100 / taxSub.TaxableAmount.Value;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        vergiOrani = taxSub.Percent.Value;
                                                    }
                                                    decimal taxToplam = 0;
                                                    if (taxSub.TaxableAmount == null)
                                                    {
                                                        if (taxSub.Percent != null && taxSub.Percent.Value > 0)
                                                        {
                                                            taxToplam = (taxSub.TaxAmount.Value * 100 / taxSub.Percent.Value);
                                                            vergilerToplami = invoice.LegalMonetaryTotal.LineExtensionAmount.Value - taxToplam;
                                                        }
                                                        else
                                                        {
                                                            taxToplam = vergilerToplami;
                                                        }
                                                    }
                                                    else if (vknTckn == "8770013406")
                                                    {
                                                        taxToplam = invoice.LegalMonetaryTotal.LineExtensionAmount.Value;
                                                        if (invoice.LegalMonetaryTotal.ChargeTotalAmount != null)
                                                        {
                                                            taxToplam = taxToplam + invoice.LegalMonetaryTotal.ChargeTotalAmount.Value;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        taxToplam = taxSub.TaxableAmount.Value;
                                                    }

                                                    // Looks for a rule whose value names the supplier
                                                    // identifier, the goods account for this rate
                                                    // truncated to int, and an equality test. The rule
                                                    // matches when the third '#' token of its first '|'
                                                    // part equals the supplier identifier.
                                                    if (mallarinAlisMuhasebeHesaplari != null && mallarinAlisMuhasebeHesaplari.Count > 0)
                                                    {
                                                        var hesap = mallarinAlisMuhasebeHesaplari.FirstOrDefault(x =>
                                                        {
                                                            if (x.Ayar_Degeri.Contains("Gonderen_Vkn_Tckn") && x.Ayar_Degeri.Contains("Erp_Mal_Alis" + (int)vergiOrani) && x.Ayar_Degeri.Contains("Esit"))
                                                            {
                                                                var degeri = x.Ayar_Degeri.Split('|').FirstOrDefault().Split('#').Skip(2).FirstOrDefault();
                                                                return degeri == vknTckn;
                                                            }
                                                            return false;
                                                        });
                                                        if (hesap != null)
                                                        {
                                                            var temp1 = hesap.Ayar_Degeri.Split('|').Skip(1).FirstOrDefault();
                                                            // Takes the third '#' token of the second '|' part
                                                            // as the account; for a value shaped "a#b#c|d#e#f"
                                                            // the supplier is "c" and the account "f".
                                                            indirilecekKdv = temp1.Split('#').Skip(2).FirstOrDefault();
                                                        }
                                                    }

                                                    if (string.IsNullOrEmpty(indirilecekKdv))
                                                    {
                                                        // With no matching rule the fixed goods account for
                                                        // the rate is used. The int rate is compared to the
                                                        // decimal rate, so 18.00 matches 18, but a rate
                                                        // outside 0, 1, 8 and 18 finds no tuple and reading
                                                        // Item3 throws, rolling back the invoice.
                                                        indirilecekKdv = sabitAlisMuhasebeHesaplari.FirstOrDefault(x => x.Item1 == "MalAlis" && x.Item2 == vergiOrani).Item3;
                                                    }

                                                    // Goods line: side code "B", line type "M", amount
                                                    // converted to double.
                                                    dekont = dekomas.KalemEkle(TDekontTip.dekMuhasebe);
                                                    this.DekontKalemBilgileriniDoldur(dekont, faturaNumarasi, faturaAciklamasi, Convert.ToDouble(taxToplam), indirilecekKdv, "B", "M", faturaTarihi, faturaSerisi);

                                                    if (vergiOrani > 0)
                                                    {
                                                        // Tax line for the same rate; like the goods
                                                        // fallback, a rate with no tuple throws on Item3.
                                                        string hesap2 = sabitAlisMuhasebeHesaplari.FirstOrDefault(x => x.Item1 == "IndirilecekKdv" && x.Item2 == vergiOrani).Item3; dekont = dekomas.KalemEkle(TDekontTip.dekMuhasebe);
                                                        this.DekontKalemBilgileriniDoldur(dekont, faturaNumarasi, faturaAciklamasi, Convert.ToDouble(taxSub.TaxAmount.Value), hesap2, "B", "M", faturaTarihi, faturaSerisi);
                                                    }
                                                }
                                                #endregion
                                                else if (taxSub.TaxCategory.TaxScheme.TaxTypeCode != "8006" && taxSub.TaxCategory.TaxScheme.TaxTypeCode != "8007")
                                                {
                                                    if (vergilerininMuhasebeHesaplari == null || vergilerininMuhasebeHesaplari.Count == 0)
                                                    {
                                                        throw new Exception("Diğer vergi kodları tanım listesi boş");
                                                    }
                                                    string muhakodu = "";
                                                    var ozelmuhKodu = vergilerininMuhasebeHesaplari.FirstOrDefault(x => x.Ayar_Adi == "Vergi_Alis_#" + taxSub.TaxCategory.TaxScheme.TaxTypeCode);

                                                    if (ozelmuhKodu != null)
                                                    {
                                                        muhakodu = ozelmuhKodu.Ayar_Degeri.ToString();
                                                        dekont = dekomas.KalemEkle(TDekontTip.dekMuhasebe);
                                                        this.DekontKalemBilgileriniDoldur(dekont, faturaNumarasi, faturaAciklamasi, Convert.ToDouble(taxSub.TaxAmount.Value), muhakodu, "B", "M", faturaTarihi, faturaSerisi);
                                                    }
                                                    else if (string.IsNullOrEmpty(muhakodu))
                                                    {
                                                        // Stops the whole invoice so a voucher is never
                                                        // completed without a line for this tax.
                                                        throw new Exception("Sistemde," + taxSub.TaxCategory.TaxScheme.TaxTypeCode + " vergi kodu tanımı bulunamadı");
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Cari Kalem Oluştur
                                            // Balancing line: the payable total on the mapped
                                            // account with side code "A" and line type "C".
                                            dekont = dekomas.KalemEkle(TDekontTip.dekCari);
                                            decimal tutar = invoice.LegalMonetaryTotal.PayableAmount.Value;
                                            this.DekontKalemBilgileriniDoldur(dekont, faturaNumarasi, faturaAciklamasi, Convert.ToDouble(tutar), cariKodu, "A", "C", faturaTarihi, faturaSerisi);
                                            #endregion

                                            // Finishes the voucher in the ERP before the totals
                                            // are read back from TBLDEKOTRA below.
                                            dekomas.Tamamla();

                                            #region Control tutar
                                            // Suppliers listed in the comma-separated skip setting
                                            // bypass the check; the test is exact string equality
                                            // on each list entry.
                                            if (!Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(vknTckn))
                                            {
                                                decimal dekonttanGelenBorclarToplami = 0, dekonttanGelenAlacaklarToplam = 0;
                                                SqlCommand dekontCommand = connection.CreateCommand();
                                                dekontCommand.CommandType = CommandType.Text;
                                                // Reads back the B-side total of this voucher number
                                                // and invoice number, inside the transaction on the
                                                // shared connection.
                                                dekontCommand.CommandText = "select sum(TUTAR) from TBLDEKOTRA with (nolock) where DEKONT_NO = @dekontNo and FISNO = @fisNo and B_A = 'B'";
                                                dekontCommand.Parameters.AddWithValue("@dekontNo", dekomas.Dekont_No);
                                                dekontCommand.Parameters.AddWithValue("@fisNo", invoice.ID ?? "");
                                                dekontCommand.Transaction = transaction;
                                                // SUM over no rows gives NULL, which reaches
                                                // Convert.ToDecimal as DBNull and throws; the catch
                                                // then rolls back the invoice.
                                                dekonttanGelenBorclarToplami = Convert.ToDecimal(dekontCommand.ExecuteScalar());
                                                dekontCommand.Dispose();

                                                SqlCommand dekontCommand_ = connection.CreateCommand();
                                                dekontCommand_.CommandType = CommandType.Text;
                                                dekontCommand_.CommandText = "select sum(TUTAR) from TBLDEKOTRA with (nolock) where DEKONT_NO = @dekontNo and FISNO = @fisNo and B_A = 'A'";
                                                dekontCommand_.Parameters.AddWithValue("@dekontNo", dekomas.Dekont_No);
                                                dekontCommand_.Parameters.AddWithValue("@fisNo", invoice.ID ?? "");
                                                dekontCommand_.Transaction = transaction;
                                                dekonttanGelenAlacaklarToplam = Convert.ToDecimal(dekontCommand_.ExecuteScalar());
                                                dekontCommand_.Dispose();

                                                decimal faturadanGelenToplam = invoice.LegalMonetaryTotal.PayableAmount.Value;

                                                // All three differences must stay within 0.5. For
                                                // example, B 118.00, A 118.30 and payable 118.00
                                                // give 0.30, 0.00 and 0.30 and pass, while A 118.60
                                                // would fail.
                                                decimal deBorcToAl = Math.Abs(dekonttanGelenBorclarToplami - dekonttanGelenAlacaklarToplam);
                                                decimal deBorcToEr = Math.Abs(dekonttanGelenBorclarToplami - faturadanGelenToplam);
                                                decimal deAlacToEr = Math.Abs(dekonttanGelenAlacaklarToplam - faturadanGelenToplam);

                                                if (deBorcToAl > (decimal)0.5 || deBorcToEr > (decimal)0.5 || deAlacToEr > (decimal)0.5)
                                                {
                                                    // The voucher is deleted in the ERP before throwing,
                                                    // because the transaction rollback in the catch does
                                                    // not reach what the COM API wrote.
                                                    dekomas.kayitSil();
                                                    // The message reports the first difference over the
                                                    // limit, in the order B-to-A, B-to-invoice,
                                                    // A-to-invoice.
                                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(invoice.ID, deBorcToAl > (decimal)0.5 ? deBorcToAl : deBorcToEr > (decimal)0.5 ? deBorcToEr : deAlacToEr));
                                                }
                                            }
                                            #endregion

                                            dekont = null;
                                            dekomas = null;
                                        }
                                        #endregion
                                        #region Fatura Fişi Olarak Aktarılacak
                                        else
                                        {
                                            NetOpenX50.Fatura frm = null;
                                            FatUst fatUst = null;
                                            FatKalem fatKalem = null;
                                            // Purchase invoice branch: a new invoice of type
                                            // ftAFat; return invoice type codes become ft_Iade,
                                            // all others ft_Acik.
                                            frm = kernel.yeniFatura(sirket, TFaturaTip.ftAFat);
                                            fatUst = frm.Ust();
                                            if (invoice.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                                fatUst.TIPI = TFaturaTipi.ft_Iade;
                                            else
                                                fatUst.TIPI = TFaturaTipi.ft_Acik;

                                            fatUst.GIB_FATIRS_NO = invoice.ID;
                                            // Builds the ERP number from the 16-character invoice
                                            // ID by dropping the first '0' in characters 8 to 16.
                                            // "ABC1234000000567" keeps "ABC1234", and "000000567"
                                            // loses its index-0 zero, giving "ABC123400000567". A
                                            // shorter ID, or a tail without any '0', makes
                                            // Substring throw and the invoice is rolled back.
                                            string number = invoice.ID.Substring(7, 9);
                                            var osTimes = number.IndexOf('0');
                                            string ilkKisim = number.Substring(0, osTimes);
                                            string sonKisim = number.Substring(osTimes + 1);
                                            fatUst.FATIRS_NO = invoice.ID.Substring(0, 7) + ilkKisim + sonKisim;
                                            fatUst.CariKod = cariKodu;
                                            fatUst.CARI_KOD2 = cariKodu;
                                            fatUst.Proje_Kodu = Ayarlar.EfaturaErpProjeKodu;
                                            // FIYATTARIHI gets today at midnight; the other dates
                                            // all copy the invoice issue date.
                                            DateTime x2 = DateTime.Today;
                                            x2 = new DateTime(x2.Year, x2.Month, x2.Day, 0, 0, 0);
                                            fatUst.Tarih = DateTime.Parse(invoice.IssueDate);
                                            fatUst.FIYATTARIHI = x2;
                                            fatUst.FiiliTarih = fatUst.Tarih;
                                            fatUst.ENTEGRE_TRH = fatUst.Tarih;
                                            fatUst.SIPARIS_TEST = fatUst.Tarih;
                                            fatUst.EXFIILITARIH = fatUst.Tarih;

                                            #region Vergi Toplamı
                                            // The header KDV is the sum of every KDV subtotal in
                                            // every TaxTotals entry, unlike the voucher branch,
                                            // which reads only the first entry.
                                            decimal vergiToplami = 0;
                                            foreach (var tax in invoice.TaxTotals)
                                            {
                                                if (tax.TaxSubtotals.Any(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                                                    foreach (var taxSub in tax.TaxSubtotals)
                                                    {
                                                        if (taxSub.TaxAmount != null && taxSub.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                            vergiToplami += taxSub.TaxAmount.Value;
                                                    }
                                            }
                                            fatUst.KDV = Convert.ToDouble(vergiToplami);
                                            #endregion

                                            // Line prices below are entered without tax.
                                            fatUst.KDV_DAHILMI = false;

                                            Doviz doviz = null;
                                            // For any currency other than the three Turkish lira
                                            // names, the currency record is found by its name,
                                            // with single quotes doubled for the filter. Its order
                                            // number becomes the header currency type. doviz stays
                                            // null for lira invoices, and the lines only use it in
                                            // the foreign branch.
                                            if (invoice.DocumentCurrencyCode.Name != ParaBirimleri._tl.adi &&
                                               invoice.DocumentCurrencyCode.Name != ParaBirimleri._trl.adi &&
                                               invoice.DocumentCurrencyCode.Name != ParaBirimleri._try.adi)
                                            {
                                                doviz = kernel.yeniDoviz(sirket);
                                                // otAc opens the filtered set and otIlk moves to its
                                                // first record; if no record matches, Sira is read
                                                // from wherever the API leaves it.
                                                doviz.kayitOku(TOkumaTipi.otAc, "ISIM = '" + (invoice.DocumentCurrencyCode.Name ?? "").Replace("'", "''") + "'");
                                                doviz.kayitOku(TOkumaTipi.otIlk, "");
                                                fatUst.DOVIZTIP = doviz.Sira;
                                            }

                                            // Each invoice-level discount rate comes from the
                                            // first mapped row with a positive value in that
                                            // column, so rows with differing rates yield only the
                                            // first one found.
                                            var iskontoOrani = tumAlisFaturaCarileri.AsEnumerable().Select(x => x).FirstOrDefault(x => (decimal)x["XmlFaturaAltiIskontoOrani1"] > 0);
                                            if (iskontoOrani != null)
                                            {
                                                fatUst.GEN_ISK1O = double.Parse(iskontoOrani["XmlFaturaAltiIskontoOrani1"].ToString());
                                            }

                                            iskontoOrani = tumAlisFaturaCarileri.AsEnumerable().Select(x => x).FirstOrDefault(x => (decimal)x["XmlFaturaAltiIskontoOrani2"] > 0);
                                            if (iskontoOrani != null)
                                            {
                                                fatUst.GEN_ISK2O = double.Parse(iskontoOrani["XmlFaturaAltiIskontoOrani2"].ToString());
                                            }

                                            iskontoOrani = tumAlisFaturaCarileri.AsEnumerable().Select(x => x).FirstOrDefault(x => (decimal)x["XmlFaturaAltiIskontoOrani3"] > 0);
                                            if (iskontoOrani != null)
                                            {
                                                fatUst.GEN_ISK3O = double.Parse(iskontoOrani["XmlFaturaAltiIskontoOrani3"].ToString());
                                            }

                                            int malSatirSayisi = 0;
                                            // One invoice line per mapped row, numbered by
                                            // malSatirSayisi for the despatch link.
                                            foreach (DataRow roww in tumAlisFaturaCarileri.AsEnumerable())
                                            {
                                                malSatirSayisi++;

                                                fatKalem = frm.kalemYeni(roww["ErpUrunKodu"].ToString());
                                                fatKalem.MuhasebeKodu = roww["ErpUrunMuhasebeKodu"].ToString().Trim();
                                                // The unit code is the part after the first '_', so
                                                // "A_2" gives 2; a value without '_' throws.
                                                fatKalem.Olcubr = Convert.ToInt32(roww["ErpBirimKod"].ToString().Split('_')[1]);

                                                if (invoice.DespatchDocumentReferences != null && invoice.DespatchDocumentReferences.Count > 0)
                                                {
                                                    // Every despatch reference ID is joined with commas,
                                                    // and the date comes from the first reference that
                                                    // has one. If none has a date, FirstOrDefault
                                                    // returns null and reading IssueDate throws.
                                                    fatKalem.Irsaliyeno = invoice.DespatchDocumentReferences != null ? string.Join(",", invoice.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList()) : "";
                                                    fatKalem.Irsaliyetar = Convert.ToDateTime(invoice.DespatchDocumentReferences.Where(x => x.IssueDate != null).FirstOrDefault().IssueDate);
                                                    fatKalem.Stra_IrsKont = malSatirSayisi;
                                                }

                                                if (Ayarlar.EfaturaMuhasebeReferansKoduSecimiAktifMi)
                                                {
                                                    // Prompts for a reference code per line. The
                                                    // selection method hides the progress form and does
                                                    // not show it again on cancel, so it is shown here
                                                    // before the loop breaks.
                                                    isCanceled = false;
                                                    string referansKodu = MuhasebeReferansKoduSecimi("[ Kodu : " + roww["ErpUrunKodu"].ToString() + " ] - [ Adı : " + roww["ErpUrunAdi"].ToString() + " ]", Classes.ErpTipleri.Netsis, connection, transaction, frmIslemBilgisi, out isCanceled);
                                                    if (isCanceled)
                                                    {
                                                        frmIslemBilgisi.Show();
                                                        faturaFaturayatamiYadaSupphareketmi = true;
                                                        break;
                                                    }
                                                    else
                                                        fatKalem.ReferansKodu = referansKodu;
                                                }

                                                #region Depo
                                                if (Ayarlar.EfaturaErpyeAktarilirkenDepoAranacakMi)
                                                {
                                                    // Throws on a warehouse code that is not an integer;
                                                    // the code stays unset when warehouse search is off.
                                                    fatKalem.DEPO_KODU = Convert.ToInt32(depoKodu);
                                                }
                                                #endregion

                                                double stra_gcmik = double.Parse(roww["XmlUrunMiktari"].ToString());
                                                double stra_bf = double.Parse(roww["XmlBirimFiyat"].ToString());

                                                #region StokSeriTakibiAktifMi
                                                // Serial-tracked items open a dialog while the
                                                // progress form is hidden. OK adds each entered
                                                // serial and quantity, and cancel aborts the invoice
                                                // like the reference-code cancel.
                                                if (Convert.ToBoolean(roww["ErpStokSeriTakibiAktifMi"]))
                                                {
                                                    frmIslemBilgisi.Hide();
                                                    var frmStokSeriTakip = new frmStokSeriTakibi("[ Miktar : " + stra_gcmik.ToString() + " ] - [ Kodu : " + roww["ErpUrunKodu"].ToString() + " ] - [ Adı : " + roww["ErpUrunAdi"].ToString() + " ]");
                                                    if (frmStokSeriTakip.ShowDialog() == DialogResult.OK)
                                                    {
                                                        foreach (DataRow item2 in frmStokSeriTakip.data.Rows)
                                                        {
                                                            fatKalem.SeriEkle(item2["SeriNo"].ToString(), "", "", "", Convert.ToDouble(item2["Miktar"]));
                                                        }
                                                        frmStokSeriTakip.Dispose();
                                                        frmIslemBilgisi.Show();
                                                    }
                                                    else
                                                    {
                                                        frmStokSeriTakip.Dispose();
                                                        frmIslemBilgisi.Show();
                                                        faturaFaturayatamiYadaSupphareketmi = true;
                                                        break;
                                                    }
                                                }
                                                #endregion
                                                #region PayPayda Sorgu
                                                // For a unit number above 1 the configured query is
                                                // filled in with the item code, quotes doubled, and
                                                // the unit number. Its single Pay and Payda row
                                                // rescales quantity and price.
                                                if (fatKalem.Olcubr > 1 && !string.IsNullOrEmpty(Ayarlar.EfaturaErpPayPaydaCekmeSorgusu))
                                                {
                                                    DataTable odemeplani = new DataTable();
                                                    SqlCommand command = connection.CreateCommand();
                                                    command.CommandType = CommandType.Text;
                                                    command.CommandText = Ayarlar.EfaturaErpPayPaydaCekmeSorgusu.Replace("#ErpUrunKodu#", roww["ErpUrunKodu"].ToString().Replace("'", "''")).Replace("#OlcuBirimi#", fatKalem.Olcubr.ToString());
                                                    command.Transaction = transaction;
                                                    var dataAdapterGelen = new SqlDataAdapter(command);
                                                    dataAdapterGelen.Fill(odemeplani);
                                                    command.Dispose();
                                                    // Two or more rows throw; an empty result makes
                                                    // Rows[0] throw as well, so the invoice is rolled
                                                    // back either way.
                                                    if (odemeplani.Rows.Count > 1)
                                                        throw new Exception("Erp de " + roww["ErpUrunKodu"].ToString() + " kodlu ürün birden fazla tanımlanmış");

                                                    // Quantity is multiplied by Payda/Pay and price by
                                                    // Pay/Payda, so their product stays the same. For
                                                    // example, Pay 1 and Payda 12 turn 10 at 24 into 120
                                                    // at 2.
                                                    stra_gcmik = (stra_gcmik * Convert.ToDouble(odemeplani.Rows[0]["Payda"])) / Convert.ToDouble(odemeplani.Rows[0]["Pay"]);
                                                    stra_bf = stra_bf * Convert.ToDouble(odemeplani.Rows[0]["Pay"]) / Convert.ToDouble(odemeplani.Rows[0]["Payda"]);


                                                }
                                                #endregion
                                                fatKalem.STra_GCMIK = stra_gcmik;

                                                // Lira lines keep the unit price as-is; foreign
                                                // lines keep it as the currency price and store the
                                                // lira price from the invoice's pricing exchange
                                                // rate, e.g. 10 * 30 = 300.
                                                if (invoice.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi ||
                                                   invoice.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi ||
                                                   invoice.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                                {
                                                    fatKalem.STra_BF = stra_bf;
                                                }
                                                else
                                                {
                                                    fatKalem.STra_DOVTIP = doviz.Sira;
                                                    fatKalem.STra_DOVFIAT = stra_bf;
                                                    fatKalem.STra_BF = stra_bf * invoice.PricingExchangeRate.CalculationRate;
                                                }

                                                // Return invoices also carry the unit price in
                                                // STra_IAF.
                                                if (invoice.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                                    fatKalem.STra_IAF = stra_bf;

                                                // Tax rate and the six line discount rates come
                                                // straight from the mapped row; a non-numeric value
                                                // makes double.Parse throw.
                                                fatKalem.STra_KDV = double.Parse(roww["XmlVergiOrani"].ToString());
                                                fatKalem.STra_SatIsk = double.Parse(roww["XmlIskontoOrani1"].ToString());
                                                fatKalem.STra_SatIsk2 = double.Parse(roww["XmlIskontoOrani2"].ToString());
                                                fatKalem.STra_SatIsk3 = double.Parse(roww["XmlIskontoOrani3"].ToString());
                                                fatKalem.STra_SatIsk4 = double.Parse(roww["XmlIskontoOrani4"].ToString());
                                                fatKalem.STra_SatIsk5 = double.Parse(roww["XmlIskontoOrani5"].ToString());
                                                fatKalem.STra_SatIsk6 = double.Parse(roww["XmlIskontoOrani6"].ToString());
                                            }

                                            // A cancelled dialog aborts before kayitYeni, so the
                                            // invoice record has not been saved yet; only the SQL
                                            // transaction is rolled back and the invoice stays
                                            // unmarked.
                                            if (faturaFaturayatamiYadaSupphareketmi)
                                            {
                                                transaction.Rollback();
                                                transaction.Dispose();
                                                continue;
                                            }

                                            // Saves the header and all lines in the ERP; the
                                            // checks below read the saved rows by FATIRS_NO.
                                            frm.kayitYeni();

                                            #region Fatura Tutar Kontrolü

                                            // The same skip list as the voucher branch; otherwise
                                            // four totals are compared with a 0.5 limit each.
                                            if (!Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(vknTckn))
                                            {
                                                decimal erpdekiBrutToplam = 0, erpdekiUstIskontoToplami = 0, erpdekiGenelToplam = 0, erpdekiKallemIskontoToplami = 0, kesintiler = 0;
                                                decimal faturaBrutToplam, faturaAltIskontoToplami, faturaGenelToplam, faturaKalemIskontoToplams = 0;


                                                SqlCommand erpdenGonderilenler = connection.CreateCommand();
                                                erpdenGonderilenler.CommandType = CommandType.Text;
                                                // Gross total of the saved lines, with foreign lines
                                                // divided by STHAR_BF / STHAR_DOVFIAT to bring them
                                                // back into document currency. It is compared with
                                                // the invoice LineExtensionAmount.
                                                erpdenGonderilenler.CommandText = "SELECT isnull((SELECT sum(isnull((STHAR_BF * STHAR_GCMIK) / (case when STHAR_DOVTIP > 0 then STHAR_BF / STHAR_DOVFIAT else 1 end),0)) FROM TBLSTHAR with (nolock) WHERE FISNO = @fatirsNo),0)";
                                                erpdenGonderilenler.Parameters.AddWithValue("@fatirsNo", fatUst.FATIRS_NO);
                                                erpdenGonderilenler.Transaction = transaction;
                                                erpdekiBrutToplam = Convert.ToDecimal(erpdenGonderilenler.ExecuteScalar());
                                                erpdenGonderilenler.Dispose();

                                                faturaBrutToplam = invoice.LegalMonetaryTotal.LineExtensionAmount.Value;


                                                SqlCommand erpdenGonderilenler2 = connection.CreateCommand();
                                                erpdenGonderilenler2.CommandType = CommandType.Text;
                                                // Discount total: header discounts scaled by
                                                // GENELTOPLAM / DOVIZTUT for foreign invoices, plus
                                                // the six line discounts. Each later line discount
                                                // is applied to what remains after the earlier ones.
                                                erpdenGonderilenler2.CommandText = "select isnull(( " +
                                                "isnull((select (GEN_ISK1T + GEN_ISK2T + GEN_ISK3T) / (case when DOVIZTUT > 0 then (GENELTOPLAM / DOVIZTUT) else 1 end) from TBLFATUIRS with (nolock) where FATIRS_NO = @fatirsNo),0) + " +
                                                "(select " +
                                                "sum(isnull(((case when STHAR_DOVTIP > 0 then STHAR_DOVFIAT else STHAR_BF end) * STHAR_GCMIK) * STHAR_SATISK * 1000,0)) + " +
                                                "sum(isnull(((case when STHAR_DOVTIP > 0 then STHAR_DOVFIAT else STHAR_BF end) * STHAR_GCMIK) * (1 - STHAR_SATISK * 1000) * STHAR_SATISK2 / 100,0)) + " +
                                                "sum(isnull(((case when STHAR_DOVTIP > 0 then STHAR_DOVFIAT else STHAR_BF end) * STHAR_GCMIK) * (1 - STHAR_SATISK * 1000) * (1 - STHAR_SATISK2 / 100) * STRA_SATISK3 / 100,0)) + " +
                                                "sum(isnull(((case when STHAR_DOVTIP > 0 then STHAR_DOVFIAT else STHAR_BF end) * STHAR_GCMIK) * (1 - STHAR_SATISK * 1000) * (1 - STHAR_SATISK2 / 100) * (1 - STRA_SATISK3 / 100) * STRA_SATISK4 / 100,0)) + " +
                                                "sum(isnull(((case when STHAR_DOVTIP > 0 then STHAR_DOVFIAT else STHAR_BF end) * STHAR_GCMIK) * (1 - STHAR_SATISK * 1000) * (1 - STHAR_SATISK2 / 100) * (1 - STRA_SATISK3 / 100) * (1 - STRA_SATISK4 / 100) * STRA_SATISK5 / 100,0)) + " +
                                                "sum(isnull(((case when STHAR_DOVTIP > 0 then STHAR_DOVFIAT else STHAR_BF end) * STHAR_GCMIK) * (1 - STHAR_SATISK * 1000) * (1 - STHAR_SATISK2 / 100) * (1 - STRA_SATISK3 / 100) * (1 - STRA_SATISK4 / 100) * (1 - STRA_SATISK5 / 100) * STRA_SATISK6 / 100,0)) " +
                                                "from TBLSTHAR with (nolock) where FISNO = @fatirsNo) " +
                                                "),0)";
                                                erpdenGonderilenler2.Parameters.AddWithValue("@fatirsNo", fatUst.FATIRS_NO);
                                                erpdenGonderilenler2.Transaction = transaction;
                                                erpdekiUstIskontoToplami = Convert.ToDecimal(erpdenGonderilenler2.ExecuteScalar());
                                                erpdenGonderilenler2.Dispose();

                                                // Invoice-side line discounts are the amounts of the
                                                // first six allowance entries of every line, each
                                                // summed over lines that have that entry.
                                                faturaAltIskontoToplami = invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value)
                                                                                + invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value)
                                                                                + invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value)
                                                                                + invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value)
                                                                                + invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value)
                                                                                + invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);


                                                decimal faturaUstAltFarkıToplam = invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.AllowanceTotalAmount != null ? invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;

                                                decimal faturaUstAltFarkıToplamDDVli = invoice.AllowanceCharges != null && invoice.AllowanceCharges.Count > 0 ? invoice.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;

                                                if (faturaUstAltFarkıToplam > 0 &&
                                                    faturaUstAltFarkıToplamDDVli > 0 && faturaUstAltFarkıToplam - faturaUstAltFarkıToplamDDVli > 0)
                                                    faturaAltIskontoToplami += faturaUstAltFarkıToplamDDVli;
                                                if (faturaAltIskontoToplami == 0)
                                                    faturaAltIskontoToplami = faturaUstAltFarkıToplam;

                                                SqlCommand erpdenGonderilenler4 = connection.CreateCommand();
                                                erpdenGonderilenler4.CommandType = CommandType.Text;
                                                // Tax of the saved lines: net price times quantity
                                                // times rate / 100, converted back to document
                                                // currency, compared with the KDV subtotals summed
                                                // below.
                                                erpdenGonderilenler4.CommandText = "SELECT isnull((SELECT sum(isnull((((STHAR_NF / (case when STHAR_DOVTIP > 0 then STHAR_BF / STHAR_DOVFIAT else 1 end)) * STHAR_GCMIK) * STHAR_KDV) / 100,0)) FROM TBLSTHAR with (nolock) WHERE FISNO = @fatirsNo),0)";
                                                erpdenGonderilenler4.Parameters.AddWithValue("@fatirsNo", fatUst.FATIRS_NO);
                                                erpdenGonderilenler4.Transaction = transaction;
                                                erpdekiKallemIskontoToplami = Convert.ToDecimal(erpdenGonderilenler4.ExecuteScalar());
                                                erpdenGonderilenler4.Dispose();


                                                foreach (var tax in invoice.TaxTotals)
                                                {
                                                    if (tax.TaxSubtotals.Any(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                                                        foreach (var taxSub in tax.TaxSubtotals)
                                                        {
                                                            if (taxSub.TaxAmount != null && taxSub.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                                faturaKalemIskontoToplams += taxSub.TaxAmount.Value;
                                                        }
                                                }



                                                // ERP grand total is gross minus discounts plus tax,
                                                // compared with the invoice PayableAmount.
                                                erpdekiGenelToplam = erpdekiBrutToplam - erpdekiUstIskontoToplami + erpdekiKallemIskontoToplami - kesintiler;
                                                faturaGenelToplam = invoice.LegalMonetaryTotal.PayableAmount.Value;

                                                decimal brutToplamFark = Math.Abs(erpdekiBrutToplam - faturaBrutToplam);
                                                decimal altIskToplamFark = Math.Abs(erpdekiUstIskontoToplami - faturaAltIskontoToplami);
                                                decimal kalemIskToplamFark = Math.Abs(erpdekiKallemIskontoToplami - faturaKalemIskontoToplams);
                                                decimal toplamlarFark = Math.Abs(erpdekiGenelToplam - faturaGenelToplam);

                                                if (brutToplamFark > (decimal)0.5 || altIskToplamFark > (decimal)0.5 || kalemIskToplamFark > (decimal)0.5 || toplamlarFark > (decimal)0.5)
                                                {
                                                    // The saved ERP invoice is deleted before throwing,
                                                    // so a mismatched invoice does not remain in the ERP
                                                    // once the transaction is rolled back.
                                                    frm.kayitSil();
                                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(invoice.ID, altIskToplamFark, brutToplamFark, kalemIskToplamFark, toplamlarFark));
                                                }
                                            }
                                            #endregion
                                            frm = null;
                                            fatKalem = null;
                                            fatUst = null;
                                        }
                                        #endregion
                                        // Commit comes before the local flags are saved. If
                                        // SaveChanges then fails, the ERP record stays while the
                                        // local row is not marked, and the catch logs the error.
                                        transaction.Commit();
                                        transaction.Dispose();
                                        item.Erpye_Aktarildi_Mi = true;
                                        if (selveLin.Classes.Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                                        {
                                            item.Arsivlendi_Mi = true;
                                        }
                                        item.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                                        lanraVoEnt.SaveChanges();
                                        // Recorded only after the local save succeeded.
                                        eAktarilansFaturaIdleri.Add(item.Id);
                                    }
                                    else
                                    {
                                        // An XML that maps to no invoice is left unmarked and
                                        // unlogged.
                                        transaction.Rollback();
                                        transaction.Dispose();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // SqlTransaction.Connection becomes null once the transaction
                                    // is committed or rolled back. The check therefore rolls back
                                    // only a transaction still pending, such as one that failed
                                    // after commit during SaveChanges.
                                    if (transaction.Connection != null)
                                        transaction.Rollback();
                                    transaction.Dispose();
                                    // The setting decides only whether the logged error also pops
                                    // up a message; the loop then continues with the next invoice.
                                    if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                                        Logger.WriteLineError(true, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + vknTckn + "", ex, false);
                                    else
                                        Logger.WriteLineError(false, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + vknTckn + "", ex, false);
                                }
                            }
                            // Reached after the loop, even if every invoice failed; failures are
                            // visible only in the log.
                            frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                            MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            // Errors outside the per-invoice try, such as a failed Open or the
                            // entity query, end the whole run.
                            frmIslemBilgisi.Dispose();
                            frmIslemBilgisiDispose = false;
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                        }
                        finally
                        {
                            // Runs on every path: closes the shared connection, disposes the
                            // progress form unless already done, re-enables the caller and reloads
                            // the grid behind a wait dialog.
                            if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                            {
                                connection.Close();
                            }
                            connection = null;
                            if (frmIslemBilgisiDispose)
                            {
                                frmIslemBilgisi.Dispose();
                            }
                            form.Enabled = true;
                            using (var loading = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                            {
                                ucInvoiceSeller.GridiDoldur();
                            }
                        }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Fills one voucher line for the voucher branch: invoice number, description, amount,
        /// account code, side code, line type, a fixed "T" currency code, date and project. Every
        /// call above passes the invoice series as the last argument, so it lands in Referans.
        /// </summary>
        private void DekontKalemBilgileriniDoldur(Dekont dekont, string faturaNumarasi, string aciklama, double tutar, string muhasebeKodu, string borcAlacakKodu, string dekontKalemTipi, DateTime faturaTarihi, string erpMuhasebeReferansKodu)
        {
            dekont.Fisno = faturaNumarasi;
            dekont.Aciklama1 = aciklama;
            dekont.Belge_Tipi = "Fatura";
            dekont.Tutar = tutar;
            dekont.Kod = muhasebeKodu;
            dekont.B_A = borcAlacakKodu;
            dekont.C_M = dekontKalemTipi;
            dekont.DovTL = "T";
            dekont.Tarih = faturaTarihi;
            dekont.Proje_Kodu = Ayarlar.EfaturaErpProjeKodu;
            dekont.Referans = erpMuhasebeReferansKodu;
        }

        /// <summary>
        /// Shows the reference codes from TBLMUHAREF in a pick dialog, inside the caller's
        /// transaction, with the item text as caption. It returns the chosen code, null with
        /// islemIptalEdildiMi set on cancel, or an empty string for ERP types without a query. On
        /// cancel it returns while the progress form frm is still hidden, so callers show it
        /// themselves.
        /// </summary>
        public static string MuhasebeReferansKoduSecimi(string muhRefKoduAdi, ErpTipleri erpTipi, SqlConnection connection, SqlTransaction transaction, selveLin.Forms.frmIslemBilgisi frm, out bool islemIptalEdildiMi)
        {
            islemIptalEdildiMi = false;
            string erpMuhasebeReferansKodu = "", secimSorgu = "";

            // Only Netsis has a query; for any other type secimSorgu stays empty and the dialog is
            // skipped.
            if (erpTipi == ErpTipleri.Netsis) secimSorgu = "SELECT GRUP_KOD as Kod, dbo.trk(GRUP_ISIM) as MuhRefAdi FROM TBLMUHAREF WITH(NOLOCK)";

            if (secimSorgu.Trim().Length > 0)
            {
                DataTable selectionData = new DataTable();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = secimSorgu;
                command.Transaction = transaction;
                var dataAdapterGelen = new SqlDataAdapter(command);
                dataAdapterGelen.Fill(selectionData);

                frmMuhRefKodSec frmMuhRefSecimi = new frmMuhRefKodSec(selectionData, muhRefKoduAdi);
                frm.Hide();
                if (frmMuhRefSecimi.ShowDialog() == DialogResult.Cancel)
                {
                    islemIptalEdildiMi = true;
                    return null;
                }
                else
                    erpMuhasebeReferansKodu = frmMuhRefSecimi.erpMuhRefKod.ToString();
                // After a pick the dialog is disposed and the progress form, hidden before the
                // dialog opened, is shown again.
                frmMuhRefSecimi.Dispose(); frm.Show();
            }
            return erpMuhasebeReferansKodu;
        }

        /// <summary>
        /// Opens the ERP session. The COM component registered under the fixed CLSID is created,
        /// then a company is opened on MSSQL with the configured database, user and password and
        /// the "TEMELSET" argument. Any failure is logged, and a pair of nulls is returned instead
        /// of throwing. FaturalariAktar takes this pair and does nothing for a null Sirket.
        /// </summary>
        public Tuple<Kernel, Sirket> Login()
        {
            Sirket sirket = null;
            try
            {
                // GetTypeFromCLSID resolves the registered COM class; if it is not registered,
                // CreateInstance below throws and the catch logs it.
                Type erpType = Marshal.GetTypeFromCLSID(new Guid("65EB3876-89FF-459F-BF24-02E8DD7F2DB2"));
                NetOpenX50.Kernel kernel = (NetOpenX50.Kernel)Activator.CreateInstance(erpType);
                // A failed company login throws here; the kernel already created is not returned
                // and the caller gets the null pair.
                sirket = kernel.yeniSirket(TVTTipi.vtMSSQL, Ayarlar.EfaturaVeritabaniAdi, "TEMELSET", "", Ayarlar.EfaturaErpKullaniciAdi, Ayarlar.EfaturaErpKullaniciSifre, 0);
                Logger.WriteLineHistory("Netsis erp'ye login başarılı...", "");
                return new Tuple<Kernel, Sirket>(kernel, sirket);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, "Netsis erp'ye login olunamadı!", ex, false);
            }

            return new Tuple<Kernel, Sirket>(null, null);
        }
    }
}
