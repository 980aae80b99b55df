/*
 * Exports checked incoming and outgoing e-invoices to an ERP SQL Server database as accounting
 * voucher lines. Each public method collects the selected grid ids and builds an account lookup
 * from the active ERP connection's settings. For each invoice it then loads the UBL XML into an
 * Invoice model and picks the ERP current account. Inside one transaction per invoice it calls
 * sp_Fatura_Kayit once, then MatrahVeVergileriDByeKaydet for each base, tax and payable row. A
 * tolerance check against the written voucher lines decides commit or rollback, and only committed
 * invoices are flagged locally as exported.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using selveLin.Tools;
using System.Data;
using Telerik.WinControls.UI;
using System.Xml;
using selveLin.Classes;
using System.Windows.Forms;
using selveLin.Forms;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Holds no fields. Each export method keeps its state in locals and shares one SqlConnection
    /// across its invoice loop. It opens a fresh SqlTransaction for each invoice, so a failing
    /// invoice rolls back only its own rows and earlier commits stay in place.
    /// </summary>
    public class Mikrokom
    {
        #region Alış

        /// <summary>
        /// Purchase side. Reads the ids to export from gvDocumentList, asks for confirmation and
        /// builds the account lookup, then walks the matching eF_Gelen_Faturalar entities. For each
        /// one it writes the header, one or two rows per VAT subtotal, one row per mapped other tax
        /// and a closing payable row, checks the totals and commits. faturaTuru is passed unchanged
        /// to every detail row, and ucGelenFatura is refilled when everything ends.
        /// </summary>
        public void AlisMuhasebeFisleriniAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList, string faturaTuru)
        {
            // A row qualifies when Secili is true and ErpyeAktarildiMi is not "EVET". It must also
            // have CevapKodu different from 4, unless EfaturaRedEdilenFaturalarErpyeAlinsin is
            // set, in which case that test is dropped. The Id cells of qualifying rows become the
            // entity keys queried below.
            var model = new
            {
                faturaIdleri = gvDocumentList.Rows.Where(c => (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin ? true : ((int)(object)c.Cells["CevapKodu"].Value) != 4) && ((bool)(object)c.Cells["Secili"].Value) && ((object)c.Cells["ErpyeAktarildiMi"].Value).ToString() != "EVET").Select(c => (int)(object)c.Cells["Id"].Value).ToList()
            };

            // With no qualifying row the method warns and stops before the form is disabled or a
            // connection exists, so nothing needs restoring.
            if (model.faturaIdleri == null || (model.faturaIdleri.Count == 0))
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Answering No also returns before any state change.
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // index counts only invoices whose XML produced a model and drives the progress text.
            // The form stays disabled until the finally block re-enables it.
            var index = 0;
            form.Enabled = false;
            // The progress window is disposed once, either by the outer catch on a general failure
            // or in finally according to cont.
            var fIslemBilgisi = new frmIslemBilgisi();
            fIslemBilgisi.SetValues("İşlem başlıyor", 0, true);

            // Both lists stay null when no active ERP connection exists; the VAT and other-tax
            // branches below then fail the invoice instead of writing rows.
            List<eF_Erp_Baglanti_Ayarlari> alisKurali = null;
            List<eF_Erp_Baglanti_Ayarlari> digerVergiKodlariAlis = null;

            // Maps (kind, VAT rate) to an account code: "IndirilecekKdv" and "MalAlis" for rates
            // 0, 1, 8 and 18, plus "ToplamIskontoHesabiAlis" under -1. A missing or empty setting
            // stores "", so each of these keys exists whenever a connection was found.
            List<Tuple<string, int, string>> ayarlarListesi = new List<Tuple<string, int, string>>();

            // Purchases look up the connection with type 1, while the sales method passes the
            // product type instead.
            eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 1, 0);
            if (erpBaglanti != null)
            {
                // Each block reads one named setting. FirstOrDefault gives null when the name is
                // absent, and the ternary turns that, or an empty value, into "".
                var iHKdv0Alis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Indirilecek_Kdv0");
                string hKdv0Alis = (iHKdv0Alis != null && !string.IsNullOrEmpty(iHKdv0Alis.Ayar_Degeri)) ? iHKdv0Alis.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("IndirilecekKdv", 0, hKdv0Alis));

                var iHKdv1Alis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Indirilecek_Kdv1");
                string hKdv1Alis = (iHKdv1Alis != null && !string.IsNullOrEmpty(iHKdv1Alis.Ayar_Degeri)) ? iHKdv1Alis.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("IndirilecekKdv", 1, hKdv1Alis));

                var iHKdv8Alis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Indirilecek_Kdv8");
                string hKdv8Alis = (iHKdv8Alis != null && !string.IsNullOrEmpty(iHKdv8Alis.Ayar_Degeri)) ? iHKdv8Alis.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("IndirilecekKdv", 8, hKdv8Alis));

                var iHKdv18Alis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Indirilecek_Kdv18");
                string hKdv18Alis = (iHKdv18Alis != null && !string.IsNullOrEmpty(iHKdv18Alis.Ayar_Degeri)) ? iHKdv18Alis.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("IndirilecekKdv", 18, hKdv18Alis));

                var iMAlis0 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Mal_Alis0");
                string mAlis0 = (iMAlis0 != null && !string.IsNullOrEmpty(iMAlis0.Ayar_Degeri)) ? iMAlis0.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("MalAlis", 0, mAlis0));

                var iMAlis1 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Mal_Alis1");
                string mAlis1 = (iMAlis1 != null && !string.IsNullOrEmpty(iMAlis1.Ayar_Degeri)) ? iMAlis1.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("MalAlis", 1, mAlis1));

                var iMAlis8 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Mal_Alis8");
                string mAlis8 = (iMAlis8 != null && !string.IsNullOrEmpty(iMAlis8.Ayar_Degeri)) ? iMAlis8.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("MalAlis", 8, mAlis8));

                var iMAlis18 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Mal_Alis18");
                string mAlis18 = (iMAlis18 != null && !string.IsNullOrEmpty(iMAlis18.Ayar_Degeri)) ? iMAlis18.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("MalAlis", 18, mAlis18));

                var iTToplamIskontoHesabiAlis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Toplam_Iskonto_Hesabi_Alis");
                string tToplamIskontoHesabiAlis = (iTToplamIskontoHesabiAlis != null && !string.IsNullOrEmpty(iTToplamIskontoHesabiAlis.Ayar_Degeri)) ? iTToplamIskontoHesabiAlis.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("ToplamIskontoHesabiAlis", -1, tToplamIskontoHesabiAlis));

                // Every setting whose name starts with "Vergi_Alis_#" maps one non-VAT tax type
                // code to an account. The code follows the "#", so a setting named Vergi_Alis_#X
                // serves TaxTypeCode X.
                digerVergiKodlariAlis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi.StartsWith("Vergi_Alis_#")).ToList();
                // Matching rules named with the "#Kural_Alis_" prefix. Their values are parsed per
                // VAT subtotal in the loop below.
                alisKurali = erpBaglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi.StartsWith("#Kural_Alis_")).ToList();
            }

            // cont turns false only in the outer catch, which has already disposed the progress
            // window, so finally does not dispose it a second time.
            var cont = true;
            var faturaIdleri = new List<int>();
            // One connection serves the whole batch. It is opened inside the try, so an open
            // failure reaches the outer catch and finally still re-enables the form.
            SqlConnection connection = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
            try
            {
                connection.Open();

                // Loads only the selected entities. Their order follows the query, not the grid.
                var faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => model.faturaIdleri.Contains(c.Id)).ToList();
                foreach (var fatura in faturalar)
                {
                    // Declared outside the inner try so the catch can log the tax number. It stays
                    // "" when the failure happens before the XML is parsed.
                    var frm = new
                    {
                        vknTckn = ""
                    };
                    // Each invoice gets its own transaction on the shared connection. Every path
                    // below ends it by Commit, by Rollback, or in the catch.
                    var transaction = connection.BeginTransaction();
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        string path = fatura.Xml_Dosya_Yolu;
                        // When no file path is stored but a positive Xml_Dosya_Id is, the path is
                        // fetched by (id, ETTN) and the first entry's Item2 is used. An empty or
                        // null path makes Load throw, and the catch rolls the invoice back.
                        if (string.IsNullOrEmpty(path) && fatura.Xml_Dosya_Id > 0 && fatura.Xml_Dosya_Id != null)
                        {

                            var l = new List<Tuple<int, string>>();
                            l.Add(new Tuple<int, string>((int)fatura.Xml_Dosya_Id, fatura.Ettn_Numarasi));
                            var dosyaListesi = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, l);
                            path = dosyaListesi[0].Item2;
                        }
                        doc.Load(path);

                        // A null model skips the invoice with a rollback and without advancing
                        // index.
                        var faturaModel = XmliModeleDonustur.FaturayaDonustur(doc);
                        if (faturaModel != null)
                        {
                            // Anonymous types are read-only, so frm is replaced rather than
                            // edited. From here on the supplier party's tax number is used in the
                            // SQL text, in rule matching, in the special cases and in logging.
                            frm = new
                            {
                                vknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(faturaModel)
                            };
                            DataTable dt = new DataTable();

                            index = index + 1;
                            // The percent uses integer division: the 1st of 3 invoices shows
                            // 1*100/3 = 33.
                            fIslemBilgisi.SetValues("Erp'ye aktarılıyor " + fatura.Fatura_Numarasi + "  " + index + "/" + faturalar.Count(), index * 100 / faturalar.Count, true);

                            {
                                bool cariSecimi = false;
                                // Looks for accounts under 320 whose TCK_VKN equals the supplier
                                // tax number. When none exists, it returns a single fallback row
                                // with the tax number, code '100.00' and the supplier name;
                                // otherwise it returns every matching row. SqlMetni doubles quotes
                                // so each value fits inside a T-SQL string literal.
                                var scriptCariSecim = "IF NOT EXISTS (SELECT * FROM #FirmaKodu#_#DonemKodu#_T_BIL_HESAP_PLAN with (nolock) where KOD LIKE '320%' AND TCK_VKN = '" + SqlMetni(frm.vknTckn) + "') ";
                                scriptCariSecim += "begin ";
                                scriptCariSecim += "select '" + SqlMetni(frm.vknTckn) + "' as RegisterNumber, '100.00' as ErpCariKodu, '" + SqlMetni(faturaModel.AccountingSupplierParty.Party.PartyName.Name) + "' as ErpCariAdi ";
                                scriptCariSecim += "end ";
                                scriptCariSecim += "else ";
                                scriptCariSecim += "begin ";

                                scriptCariSecim += "SELECT TCK_VKN as RegisterNumber, KOD as ErpCariKodu, HESAP_ADI as ErpCariAdi FROM #FirmaKodu#_#DonemKodu#_T_BIL_HESAP_PLAN with (nolock) where KOD LIKE '320%' AND TCK_VKN = '" + SqlMetni(frm.vknTckn) + "' ";

                                scriptCariSecim += "end";

                                // #FirmaKodu# and #DonemKodu# become EfaturaFirmaKodu and
                                // EfaturaDonemKodu to form the table name. The same substitution
                                // is applied to every query in this file.
                                scriptCariSecim = scriptCariSecim.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                scriptCariSecim = scriptCariSecim.Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);

                                // CariSecimi runs the script on this transaction and returns the
                                // chosen account code and name as Item1 and Item2. Its out flag
                                // decides whether the invoice is skipped.
                                var cariSecimiResult = OrtakMethodlar.CariSecimi(scriptCariSecim, faturaModel, connection, transaction, fIslemBilgisi, false, out cariSecimi);

                                // When the flag is set, the progress window is shown again and the
                                // transaction is rolled back before the header procedure runs. The
                                // loop then moves to the next invoice.
                                if (cariSecimi == true)
                                {
                                    fIslemBilgisi.Show();
                                    transaction.Rollback();
                                    transaction.Dispose();
                                    continue;
                                }

                                var erpCariKodu = cariSecimiResult.Item1;
                                var erpCariAdi = cariSecimiResult.Item2;

                                // The header procedure gets only the UUID and issue date, with
                                // null values sent as DBNull. It runs before any detail row of the
                                // same transaction.
                                var command = connection.CreateCommand();
                                command.CommandType = CommandType.StoredProcedure;
                                command.CommandTimeout = 60;
                                command.CommandText = "sp_Fatura_Kayit";
                                command.Transaction = transaction;
                                command.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = (object)faturaModel.UUID ?? DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = (object)faturaModel.IssueDate ?? DBNull.Value;
                                command.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                command.ExecuteNonQuery();
                                command.Parameters.Clear();
                                command.Dispose();

                                // Numbers the detail rows from 1 in write order. Example:
                                // subtotals at 18% and 8% plus one mapped other tax give rows 1–2
                                // (18% base and tax), 3–4 (8%), 5 (other tax) and 6 (payable).
                                // vergiMatrahi carries a leftover base from one VAT subtotal to a
                                // later one.
                                int siraNumarasi = 1;
                                decimal vergiMatrahi = 0;
                                // Reads only the first TaxTotal and skips subtotals without a
                                // TaxAmount.
                                foreach (var taxSub in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null))
                                {
                                    // A VAT subtotal (code VergiTipleri.kdv0015.kodu) yields a
                                    // base row and, at a positive rate, a tax row. Other codes go
                                    // to the else branch.
                                    if (taxSub.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                    {
                                        // eslesme kuralının sorgulancağı alan
                                        List<eF_Erp_Baglanti_Ayarlari> KuralErpGonderilenAlis = null;

                                        string aListeMuhesapAlis = "";

                                        decimal vergiOrani = 0;

                                        // Without Percent, the rate is derived from the amounts:
                                        // tax 80 on taxable 1000 gives 80*100/1000 = 8. With no
                                        // positive taxable amount it stays 0, which routes the
                                        // subtotal to the rate-0 accounts.
                                        if (taxSub.Percent == null)
                                        {
                                            if (taxSub.TaxableAmount != null && taxSub.TaxableAmount.Value > 0)
                                                vergiOrani = (taxSub.TaxAmount.Value * 100) / taxSub.TaxableAmount.Value;
                                        }
                                        else
                                        {
                                            vergiOrani = taxSub.Percent.Value;
                                        }

                                        // The base normally comes from TaxableAmount. Without it,
                                        // a positive Percent lets the base be derived back from
                                        // the tax: 180 at 18% gives 1000.
                                        decimal matrah = 0;
                                        if (taxSub.TaxableAmount == null)
                                        {
                                            if (taxSub.Percent != null && taxSub.Percent.Value > 0)
                                            {
                                                matrah = (taxSub.TaxAmount.Value * 100) / taxSub.Percent.Value;
                                                // Keeps whatever part of LineExtensionAmount this
                                                // base does not cover, for a later subtotal lacking
                                                // both TaxableAmount and Percent. Example: line
                                                // total 1500 and tax 180 at 18% give base 1000 and
                                                // leftover 500, so a following 0% subtotal with no
                                                // taxable amount gets base 500.
                                                vergiMatrahi = faturaModel.LegalMonetaryTotal.LineExtensionAmount.Value - matrah;
                                            }
                                            else
                                                matrah = vergiMatrahi;
                                        }
                                        else
                                        {
                                            // For these two supplier tax numbers the base ignores
                                            // the subtotal. It is the invoice line total, minus
                                            // PayableRoundingAmount and plus ChargeTotalAmount,
                                            // each applied only when present. Example: 1000 line
                                            // total, 2 rounding and 50 charges give 1048.
                                            if (frm.vknTckn == "8770013406" || frm.vknTckn == "8760052205")
                                            {
                                                matrah = faturaModel.LegalMonetaryTotal.LineExtensionAmount.Value;

                                                if (faturaModel.LegalMonetaryTotal.PayableRoundingAmount != null)
                                                    matrah -= faturaModel.LegalMonetaryTotal.PayableRoundingAmount.Value;

                                                if (faturaModel.LegalMonetaryTotal.ChargeTotalAmount != null)
                                                    matrah += faturaModel.LegalMonetaryTotal.ChargeTotalAmount.Value;
                                            }
                                            else if (frm.vknTckn == "8590491872")
                                            {
                                                // For this tax number the base starts from
                                                // TaxExclusiveAmount, with the same rounding and
                                                // charge adjustments.
                                                matrah = faturaModel.LegalMonetaryTotal.TaxExclusiveAmount.Value;

                                                if (faturaModel.LegalMonetaryTotal.PayableRoundingAmount != null)
                                                    matrah -= faturaModel.LegalMonetaryTotal.PayableRoundingAmount.Value;

                                                if (faturaModel.LegalMonetaryTotal.ChargeTotalAmount != null)
                                                    matrah += faturaModel.LegalMonetaryTotal.ChargeTotalAmount.Value;
                                            }
                                            else if (frm.vknTckn == "8590380323")
                                            {
                                                // For this tax number the subtotal's base is raised
                                                // by every tax code 8006 amount on the invoice.
                                                // Example: 1000 plus an 8006 tax of 20 gives 1020.
                                                matrah = taxSub.TaxableAmount.Value;
                                                foreach (var tax in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode == "8006"))
                                                {
                                                    matrah = matrah + tax.TaxAmount.Value;
                                                }
                                            }
                                            else
                                            {
                                                // Any other supplier uses the subtotal's own
                                                // TaxableAmount.
                                                matrah = taxSub.TaxableAmount.Value;
                                            }
                                        }

                                        //cari hesabın eslesme kuralına göre muhasebe hesapları çekilecek
                                        if (alisKurali != null)
                                        {
                                            // Rules are tried only when some "#Kural_Alis_"
                                            // setting exists. A rule qualifies when its value
                                            // contains "Gonderen_Vkn_Tckn", "Esit" and
                                            // "Erp_Mal_Alis" followed by the rate cast to int. A
                                            // rate of 18.00 therefore looks for "Erp_Mal_Alis18".
                                            if (alisKurali.Count > 0)
                                            {
                                                //müşteriye göre eşleşme kuralını kontrol et
                                                KuralErpGonderilenAlis = alisKurali.Where(z => z.Ayar_Degeri.Contains("Gonderen_Vkn_Tckn") && z.Ayar_Degeri.Contains("Erp_Mal_Alis" + (int)vergiOrani) && z.Ayar_Degeri.Contains("Esit")).ToList();

                                                if (KuralErpGonderilenAlis != null)
                                                {
                                                    // A rule value is split into segments at '|' and
                                                    // then into parts at '#'. For a value shaped
                                                    // "A#B#X|C#D#Y", the first rule whose X equals the
                                                    // supplier tax number wins. Its Y becomes the base
                                                    // account.
                                                    var KuralErpGonderilenAlis1 = KuralErpGonderilenAlis.FirstOrDefault(z => z.Ayar_Degeri.Split('|').FirstOrDefault().Split('#').Skip(2).FirstOrDefault() == frm.vknTckn);

                                                    if (KuralErpGonderilenAlis1 != null)
                                                    {
                                                        aListeMuhesapAlis = KuralErpGonderilenAlis1.Ayar_Degeri.Split('|').Skip(1).FirstOrDefault().Split('#').Skip(2).FirstOrDefault();
                                                    }
                                                }

                                            }

                                        }


                                        // With no winning rule, the base account falls back to the
                                        // "MalAlis" entry for the same rate. The int key is
                                        // compared with the decimal rate, so 18.00 matches 18, but
                                        // a rate such as 18.5 finds no entry. The Item3 access
                                        // then throws and the catch rolls the invoice back. The
                                        // same happens when no ERP connection was found and the
                                        // list is empty.
                                        if (string.IsNullOrEmpty(aListeMuhesapAlis))
                                        {
                                            aListeMuhesapAlis = ayarlarListesi.Where(z => z.Item1 == "MalAlis" && z.Item2 == vergiOrani).FirstOrDefault().Item3;
                                        }


                                        // The base row carries the base, rate, tax amount and base
                                        // account, an empty tax account and zero payable.
                                        MatrahVeVergileriDByeKaydet(connection, transaction, faturaModel, erpCariKodu, erpCariAdi, frm.vknTckn, faturaTuru, siraNumarasi, "GELEN", matrah, vergiOrani, taxSub.TaxAmount.Value, aListeMuhesapAlis, "", 0);
                                        siraNumarasi++;

                                        // At rate 0 no tax row is written. Otherwise the
                                        // "IndirilecekKdv" account for the same rate receives the
                                        // tax amount on its own row, looked up the same way as the
                                        // base account.
                                        if (vergiOrani > 0)
                                        {
                                            string hKoduAlis0 = ayarlarListesi.Where(z => z.Item1 == "IndirilecekKdv" && z.Item2 == vergiOrani).FirstOrDefault().Item3;

                                            MatrahVeVergileriDByeKaydet(connection, transaction, faturaModel, erpCariKodu, erpCariAdi, frm.vknTckn, faturaTuru, siraNumarasi, "GELEN", 0, 0, taxSub.TaxAmount.Value, "", hKoduAlis0, 0);
                                            siraNumarasi++;
                                        }
                                    }
                                    else if (frm.vknTckn != "8560366451" && taxSub.TaxCategory.TaxScheme.TaxTypeCode != "8006")
                                    {
                                        // Non-VAT subtotals are written, except that supplier tax
                                        // number 8560366451 and tax code 8006 write nothing here.
                                        // Any written subtotal needs a non-empty "Vergi_Alis_#"
                                        // list, otherwise the invoice fails with this message.
                                        if (digerVergiKodlariAlis == null || digerVergiKodlariAlis.Count == 0)
                                        {
                                            throw new Exception("Diğer vergi kodları tanım listesi boş");
                                        }

                                        string hKodu = "";

                                        // The setting named "Vergi_Alis_#" plus the tax code gives
                                        // the account for a tax-only row. A code without such a
                                        // setting throws with that code in the message, which
                                        // rolls back the whole invoice.
                                        var ayar = digerVergiKodlariAlis.FirstOrDefault(x => x.Ayar_Adi == "Vergi_Alis_#" + taxSub.TaxCategory.TaxScheme.TaxTypeCode);
                                        if (ayar != null)
                                        {
                                            hKodu = ayar.Ayar_Degeri.ToString();
                                            MatrahVeVergileriDByeKaydet(connection, transaction, faturaModel, erpCariKodu, erpCariAdi, frm.vknTckn, faturaTuru, siraNumarasi, "GELEN", 0, 0, taxSub.TaxAmount.Value, "", hKodu, 0);
                                            siraNumarasi++;
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(hKodu))
                                            {
                                                throw new Exception("Sistemde," + taxSub.TaxCategory.TaxScheme.TaxTypeCode + " vergi kodu tanımı bulunamadı");
                                            }
                                        }
                                    }
                                }

                                // The payable amount comes from LegalMonetaryTotal.PayableAmount.
                                // When it is missing, Convert.ToDecimal receives DBNull and
                                // throws, so the invoice is rolled back.
                                decimal odenecekTutar = Convert.ToDecimal(faturaModel.LegalMonetaryTotal == null || faturaModel.LegalMonetaryTotal.PayableAmount == null ? DBNull.Value : faturaModel.LegalMonetaryTotal.PayableAmount.Value);
                                // The closing row carries only the payable amount and takes the
                                // next sequence number.
                                MatrahVeVergileriDByeKaydet(connection, transaction, faturaModel, erpCariKodu, erpCariAdi, frm.vknTckn, faturaTuru, siraNumarasi, "GELEN", 0, 0, 0, "", "", odenecekTutar);


                                // Skips the balance check for tax numbers in
                                // EfaturaTutarKontrolEdilmeyecekVknTcknler. That setting is split
                                // on commas and each piece is compared exactly, with no trimming.
                                if (!Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(frm.vknTckn))
                                {
                                    // Three differences are checked, each against a 0.5 tolerance.
                                    // The first compares ERP rate lines with the expected base
                                    // total, the second compares ERP lines with rate -1 against
                                    // the expected tax total, and the third compares both ERP sums
                                    // together with the payable amount.
                                    decimal xBorcSql = 0;
                                    decimal xAlacakSql = 0;
                                    decimal xBorcTutar = 0;
                                    decimal xAlacakTutar = 0;
                                    decimal fark1Erp = 0;
                                    decimal fark2Erp = 0;
                                    decimal fark3Erp = 0;
                                    // borç ve alacak tarafına göre hesap yapılmalı
                                    var commandSql = connection.CreateCommand();
                                    commandSql.CommandType = CommandType.Text;
                                    // Sums this invoice's voucher lines (FIS_ID equals the UUID)
                                    // whose KDV_ORAN is not -1. Each line counts its credit amount
                                    // when positive and its debit amount otherwise, and the outer
                                    // ISNULL gives 0 when no line exists. Running on the same
                                    // transaction lets it see rows this transaction wrote before
                                    // commit.
                                    commandSql.CommandText = "SELECT isnull((SELECT sum(CASE WHEN isnull(ALACAK_TUTARI,0)> 0 THEN ALACAK_TUTARI ELSE ISNULL(BORC_TUTARI,0) END ) FROM #FirmaKodu#_#DonemKodu#_T_BIL_FIS_SATIR with (nolock) WHERE FIS_ID = @FisId AND KDV_ORAN <> -1 ),0)";
                                    commandSql.CommandText = commandSql.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                    commandSql.CommandText = commandSql.CommandText.Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);
                                    // A null UUID is sent as "", so the query finds no lines and
                                    // returns 0.
                                    commandSql.Parameters.Add(new SqlParameter("@FisId", SqlDbType.NVarChar)).Value = (object)faturaModel.UUID ?? "";
                                    commandSql.Transaction = transaction;
                                    xBorcSql = Convert.ToDecimal(commandSql.ExecuteScalar());
                                    commandSql.Dispose();

                                    // The expected base total mirrors the special cases used for
                                    // matrah above, so the same supplier numbers are compared
                                    // against the same figures.
                                    if (frm.vknTckn == "8770013406" || frm.vknTckn == "8760052205")
                                    {
                                        xAlacakTutar = faturaModel.LegalMonetaryTotal.LineExtensionAmount.Value;

                                        if (faturaModel.LegalMonetaryTotal.PayableRoundingAmount != null)
                                            xAlacakTutar -= faturaModel.LegalMonetaryTotal.PayableRoundingAmount.Value;

                                        if (faturaModel.LegalMonetaryTotal.ChargeTotalAmount != null)
                                            xAlacakTutar += faturaModel.LegalMonetaryTotal.ChargeTotalAmount.Value;
                                    }
                                    else if (frm.vknTckn == "8590491872")
                                    {
                                        // Same rounding and charge adjustments as for the base of
                                        // this tax number.
                                        xAlacakTutar = faturaModel.LegalMonetaryTotal.TaxExclusiveAmount.Value;

                                        if (faturaModel.LegalMonetaryTotal.PayableRoundingAmount != null)
                                            xAlacakTutar -= faturaModel.LegalMonetaryTotal.PayableRoundingAmount.Value;

                                        if (faturaModel.LegalMonetaryTotal.ChargeTotalAmount != null)
                                            xAlacakTutar += faturaModel.LegalMonetaryTotal.ChargeTotalAmount.Value;
                                    }
                                    else if (frm.vknTckn == "8590380323")
                                    {
                                        // TaxExclusiveAmount plus the code 8006 taxes, matching
                                        // the raised base above.
                                        xAlacakTutar = faturaModel.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                                        foreach (var tax in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode == "8006"))
                                        {
                                            xAlacakTutar = xAlacakTutar + tax.TaxAmount.Value;
                                        }
                                    }
                                    else
                                    {
                                        // Default: TaxExclusiveAmount plus every non-VAT tax
                                        // amount. Example: 1000 exclusive plus a 50 other tax
                                        // gives an expected 1050.
                                        xAlacakTutar = faturaModel.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                                        foreach (var tax in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode.ToString() != VergiTipleri.kdv0015.kodu))
                                        {
                                            xAlacakTutar = xAlacakTutar + tax.TaxAmount.Value;
                                        }
                                    }

                                    var commandSql1 = connection.CreateCommand();
                                    commandSql1.CommandType = CommandType.Text;
                                    // Sums lines with KDV_ORAN = -1 and KDVSIZ_TUTAR = 0, using
                                    // the same credit-or-debit rule. This is the ERP figure
                                    // compared with the invoice tax total.
                                    commandSql1.CommandText = "SELECT isnull((SELECT sum(CASE WHEN isnull(ALACAK_TUTARI,0)> 0 THEN ALACAK_TUTARI ELSE ISNULL(BORC_TUTARI,0) END) FROM #FirmaKodu#_#DonemKodu#_T_BIL_FIS_SATIR with (nolock) WHERE FIS_ID = @FisId AND KDV_ORAN = -1  AND KDVSIZ_TUTAR = 0),0)";
                                    commandSql1.CommandText = commandSql1.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                    commandSql1.CommandText = commandSql1.CommandText.Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);
                                    commandSql1.Parameters.Add(new SqlParameter("@FisId", SqlDbType.NVarChar)).Value = (object)faturaModel.UUID ?? "";
                                    commandSql1.Transaction = transaction;
                                    xAlacakSql = Convert.ToDecimal(commandSql1.ExecuteScalar());
                                    commandSql1.Dispose();


                                    // For other suppliers the expected tax total counts every tax
                                    // except code 8006. For 8560366451, whose other taxes were not
                                    // written above, it counts VAT only.
                                    if (frm.vknTckn != "8560366451")
                                    {
                                        foreach (var tax in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode != "8006"))
                                        {
                                            xBorcTutar += tax.TaxAmount.Value;
                                        }
                                    }
                                    else
                                    {
                                        foreach (var tax in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                                        {
                                            xBorcTutar += tax.TaxAmount.Value;
                                        }
                                    }


                                    // Example: TaxExclusive 1000, VAT 180 and payable 1180, with
                                    // ERP sums 1000 and 180, give three zero differences and the
                                    // invoice commits. With payable 1181 the third difference is
                                    // 1, which exceeds 0.5 and throws.
                                    fark1Erp = Math.Abs(xBorcSql - xAlacakTutar);
                                    fark2Erp = Math.Abs(xAlacakSql - xBorcTutar);
                                    fark3Erp = Math.Abs((xAlacakSql + xBorcSql) - odenecekTutar);

                                    // The message from TutarHataMesaji reaches the inner catch,
                                    // which rolls back every row written for this invoice.
                                    if (fark1Erp > 0.5m || fark2Erp > 0.5m || fark3Erp > 0.5m)
                                        throw new Exception(OrtakMethodlar.TutarHataMesaji(faturaModel.ID, 0, fark1Erp, fark2Erp, fark3Erp));
                                }

                                // The ERP commit comes before the local flags are saved. If
                                // SaveChanges then throws, the catch finds transaction.Connection
                                // null and skips the rollback.
                                transaction.Commit();
                                transaction.Dispose();

                                // Only committed invoices get Erpye_Aktarildi_Mi, so a rolled-back
                                // invoice stays selectable for a later run.
                                fatura.Erpye_Aktarildi_Mi = true;
                                // Archiving after export depends on
                                // EfaturalarAktarildiktanSonraArsiveKaldirilsinMi.
                                if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi == true)
                                {
                                    fatura.Arsivlendi_Mi = true;
                                }
                                fatura.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                                // Saved per invoice, so flags of invoices already exported persist
                                // even if a later invoice fails.
                                lanraVoEnt.SaveChanges();

                                faturaIdleri.Add(fatura.Id);
                            }
                        }
                        else
                        {
                            // No model was built from the XML: the invoice is rolled back and
                            // nothing is written.
                            transaction.Rollback();
                            transaction.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A committed or rolled-back transaction has a null Connection, so this
                        // test avoids a second Rollback, while Dispose runs either way. The error
                        // is logged with the ETTN and tax number, and the loop continues with the
                        // next invoice.
                        if (transaction.Connection != null)
                            transaction.Rollback();
                        transaction.Dispose();

                        // ShowMessageBoxWhileInvoiceSellerSync is passed as the logger's first
                        // flag. The two calls log the same text otherwise.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync == true)
                            Logger.WriteLineError(true, "Ettn Numarası : " + fatura.Ettn_Numarasi + " -- VknTckn : " + frm.vknTckn, ex, false);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + fatura.Ettn_Numarasi + " -- VknTckn : " + frm.vknTckn, ex, false);
                    }
                }

                // Reached after the loop even when some invoices failed, because those failures
                // were caught per invoice.
                fIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Classes.Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Only errors outside the inner try land here, such as opening the connection or
                // querying the entities. The completion message is then not shown.
                fIslemBilgisi.Dispose();
                cont = false;

                Logger.WriteLineError(true, Classes.Resource.Get("HaveAnError"), ex, false);
            }
            finally
            {
                // Closes the connection when it is open, whichever path ended the try.
                if (connection != null && connection.State != ConnectionState.Closed)
                    connection.Close();
                connection = null;

                // Disposes the progress window unless the outer catch already did.
                if (cont)
                    fIslemBilgisi.Dispose();

                // The form is re-enabled on every path, including after a general failure.
                form.Enabled = true;

                // The grid is refilled under a wait dialog whatever the outcome, so exported rows
                // show their new status.
                using (var frm = new selveLin.Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                {
                    ucGelenFatura.GridiDoldur();
                }
            }
        }

        #endregion

        #region Satış

        /// <summary>
        /// Sales side for e-invoices and e-archive invoices, with the same flow as the purchase
        /// method. It works on eF_Gonderilen_Faturalar, the customer party, accounts under 120, and
        /// "Vergi_Satis_#" and "#Kural_Satis_" settings. urunTipi selects the ERP connection, the
        /// connection string, the unchecked tax number list and the archive setting.
        /// </summary>
        public void SatisMuhasebeFisleriniAktar(ucCommonGrid ucGonderilenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList, string faturaTuru, UrunTipleri urunTipi)
        {
            // For e-archive invoices CevapKodu is not checked at all. For other types the test
            // matches the purchase side: Secili true, not already "EVET", and CevapKodu other than
            // 4 unless the setting admits it.
            var model = new
            {
                faturaIdleri = gvDocumentList.Rows.Where(c => ((urunTipi == UrunTipleri.eArsiv ? true : (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin ? true : ((int)(object)c.Cells["CevapKodu"].Value) != 4)) && ((bool)(object)c.Cells["Secili"].Value)) && ((object)c.Cells["ErpyeAktarildiMi"].Value).ToString() != "EVET").Select(c => (int)(object)c.Cells["Id"].Value).ToList()
            };

            if (model.faturaIdleri == null || (model.faturaIdleri.Count == 0))
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            var index = 0;
            form.Enabled = false;
            var fIslemBilgisi = new frmIslemBilgisi();
            fIslemBilgisi.SetValues("İşlem başlıyor", 0, true);

            List<eF_Erp_Baglanti_Ayarlari> hesapKurali = null;
            List<eF_Erp_Baglanti_Ayarlari> digerVergiKodlariSatis = null;

            List<Tuple<string, int, string>> ayarlarListesi = new List<Tuple<string, int, string>>();

            // The active connection is looked up with the product type's int value.
            eF_Erp_Baglantilari erpBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi, 0);
            if (erpBaglanti != null)
            {
                // Same lookup as on purchases, keyed "HesaplananKdv" and "YurticiSatislar" for
                // rates 0, 1, 8 and 18, plus "ToplamIskontoHesabiSatis" under -1. A missing or
                // empty value stores "".
                var iHKdv0 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Hesaplanan_Kdv0");
                string hKdv0 = (iHKdv0 != null && !string.IsNullOrEmpty(iHKdv0.Ayar_Degeri)) ? iHKdv0.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("HesaplananKdv", 0, hKdv0));

                var iHKdv1 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Hesaplanan_Kdv1");
                string hKdv1 = (iHKdv1 != null && !string.IsNullOrEmpty(iHKdv1.Ayar_Degeri)) ? iHKdv1.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("HesaplananKdv", 1, hKdv1));

                var iHKdv8 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Hesaplanan_Kdv8");
                string hKdv8 = (iHKdv8 != null && !string.IsNullOrEmpty(iHKdv8.Ayar_Degeri)) ? iHKdv8.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("HesaplananKdv", 8, hKdv8));

                var iHKdv18 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Hesaplanan_Kdv18");
                string hKdv18 = (iHKdv18 != null && !string.IsNullOrEmpty(iHKdv18.Ayar_Degeri)) ? iHKdv18.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("HesaplananKdv", 18, hKdv18));

                var iYurticiSatislar0 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Yurtici_Satislar0");
                string tYurticiSatislar0 = (iYurticiSatislar0 != null && !string.IsNullOrEmpty(iYurticiSatislar0.Ayar_Degeri)) ? iYurticiSatislar0.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("YurticiSatislar", 0, tYurticiSatislar0));

                var iYurticiSatislar1 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Yurtici_Satislar1");
                string tYurticiSatislar1 = (iYurticiSatislar1 != null && !string.IsNullOrEmpty(iYurticiSatislar1.Ayar_Degeri)) ? iYurticiSatislar1.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("YurticiSatislar", 1, tYurticiSatislar1));

                var iYurticiSatislar8 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Yurtici_Satislar8");
                string tYurticiSatislar8 = (iYurticiSatislar8 != null && !string.IsNullOrEmpty(iYurticiSatislar8.Ayar_Degeri)) ? iYurticiSatislar8.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("YurticiSatislar", 8, tYurticiSatislar8));

                var iYurticiSatislar18 = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Yurtici_Satislar18");
                string tYurticiSatislar18 = (iYurticiSatislar18 != null && !string.IsNullOrEmpty(iYurticiSatislar18.Ayar_Degeri)) ? iYurticiSatislar18.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("YurticiSatislar", 18, tYurticiSatislar18));


                var iTToplamIskontoHesabiSatis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Erp_Toplam_Iskonto_Hesabi_Satis");
                string tToplamIskontoHesabiSatis = (iTToplamIskontoHesabiSatis != null && !string.IsNullOrEmpty(iTToplamIskontoHesabiSatis.Ayar_Degeri)) ? iTToplamIskontoHesabiSatis.Ayar_Degeri : "";
                ayarlarListesi.Add(new Tuple<string, int, string>("ToplamIskontoHesabiSatis", -1, tToplamIskontoHesabiSatis));

                // Each "Vergi_Satis_#" setting maps the tax type code after the "#" to an account.
                // The "#Kural_Satis_" settings hold the matching rules.
                digerVergiKodlariSatis = erpBaglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi.StartsWith("Vergi_Satis_#")).ToList();
                hesapKurali = erpBaglanti.eF_Erp_Baglanti_Ayarlari.Where(x => x.Ayar_Adi.StartsWith("#Kural_Satis_")).ToList();
            }

            var cont = true;
            var faturaIdleri = new List<int>();
            // E-archive uses ErpEarsivSQLConnectionString, and every other product type uses the
            // e-invoice string.
            SqlConnection connection = new SqlConnection(urunTipi == UrunTipleri.eArsiv ? Ayarlar.ErpEarsivSQLConnectionString("") : Ayarlar.ErpEfaturaSQLConnectionString(""));
            try
            {
                connection.Open();

                // Loads only the selected outgoing invoices, in query order.
                var faturalar = lanraVoEnt.eF_Gonderilen_Faturalar.Where(c => model.faturaIdleri.Contains(c.Id)).ToList();
                foreach (var fatura in faturalar)
                {
                    var frm = new
                    {
                        vknTckn = ""
                    };
                    // One transaction per invoice, ended by Commit, Rollback or the catch, exactly
                    // as on purchases.
                    var transaction = connection.BeginTransaction();
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        string path = fatura.Xml_Dosya_Yolu;
                        // A stored path wins; otherwise a positive Xml_Dosya_Id fetches it by (id,
                        // ETTN). An empty path makes Load throw into the catch.
                        if (string.IsNullOrEmpty(path) && fatura.Xml_Dosya_Id > 0 && fatura.Xml_Dosya_Id != null)
                        {

                            var l = new List<Tuple<int, string>>();
                            l.Add(new Tuple<int, string>((int)fatura.Xml_Dosya_Id, fatura.Ettn_Numarasi));
                            var dosyaListesi = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, l);
                            path = dosyaListesi[0].Item2;
                        }
                        doc.Load(path);

                        var faturaModel = XmliModeleDonustur.FaturayaDonustur(doc);
                        if (faturaModel != null)
                        {
                            // The customer party's tax number is used for account selection, rules
                            // and logging.
                            frm = new
                            {
                                vknTckn = OrtakMethodlar.VknTcknGetirCustomerParty(faturaModel)
                            };
                            DataTable dt = new DataTable();

                            index = index + 1;
                            // Integer percent, e.g. the 2nd of 3 invoices shows 66.
                            fIslemBilgisi.SetValues("Erp'ye aktarılıyor " + fatura.Fatura_Numarasi + "  " + index + "/" + faturalar.Count(), index * 100 / faturalar.Count, true);

                            // Unlike the purchase query there is no fallback row. Only accounts
                            // under 120 whose TCK_VKN equals the customer tax number are returned,
                            // and CariSecimi decides from that result.
                            string scriptCariSecim = "SELECT TCK_VKN as RegisterNumber, KOD as ErpCariKodu, HESAP_ADI as ErpCariAdi FROM #FirmaKodu#_#DonemKodu#_T_BIL_HESAP_PLAN with (nolock) where KOD LIKE '120%' AND TCK_VKN = '" + SqlMetni(frm.vknTckn) + "'";
                            scriptCariSecim = scriptCariSecim.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                            scriptCariSecim = scriptCariSecim.Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);

                            bool cariSecimi = false;
                            var cariSecimiResult = OrtakMethodlar.CariSecimi(scriptCariSecim, faturaModel, connection, transaction, fIslemBilgisi, false, out cariSecimi);

                            // A set flag shows the progress window again, rolls back and skips to
                            // the next invoice.
                            if (cariSecimi == true)
                            {
                                fIslemBilgisi.Show();
                                transaction.Rollback();
                                transaction.Dispose();
                                continue;
                            }

                            var erpCariKodu = cariSecimiResult.Item1;
                            var erpCariAdi = cariSecimiResult.Item2;

                            // The header procedure runs once with UUID and issue date before any
                            // detail row.
                            var command = connection.CreateCommand();
                            command.CommandType = CommandType.StoredProcedure;
                            command.CommandTimeout = 60;
                            command.CommandText = "sp_Fatura_Kayit";
                            command.Transaction = transaction;
                            command.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = (object)faturaModel.UUID ?? DBNull.Value;
                            command.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = (object)faturaModel.IssueDate ?? DBNull.Value;
                            command.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                            command.Dispose();

                            // Numbering works as on purchases. No leftover base is carried between
                            // subtotals here.
                            int siraNumarasi = 1;

                            // Only the first TaxTotal is read, and subtotals without TaxAmount are
                            // skipped.
                            foreach (var taxSub in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null))
                            {
                                if (taxSub.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                {
                                    // eslesme kuralının sorgulancağı alan
                                    List<eF_Erp_Baglanti_Ayarlari> KuralErpGonderilenSatis = null;

                                    string sListeMuhesapSatis = "";

                                    decimal vergiOrani = 0;
                                    // Without Percent the rate is tax*100/taxable, e.g. 36 on 200
                                    // gives 18. It stays 0 when no positive taxable amount exists.
                                    if (taxSub.Percent == null)
                                    {
                                        if (taxSub.TaxableAmount != null && taxSub.TaxableAmount.Value > 0)
                                            vergiOrani = (taxSub.TaxAmount.Value * 100) / taxSub.TaxableAmount.Value;
                                    }
                                    else
                                    {
                                        vergiOrani = taxSub.Percent.Value;
                                    }

                                    // Takes the base from TaxableAmount, otherwise tax*100/Percent
                                    // when Percent is positive, otherwise 0. There are no
                                    // per-customer special cases.
                                    decimal matrah = 0;
                                    if (taxSub.TaxableAmount == null)
                                    {
                                        if (taxSub.Percent != null && taxSub.Percent.Value > 0)
                                            matrah = (taxSub.TaxAmount.Value * 100) / taxSub.Percent.Value;
                                    }
                                    else
                                    {
                                        matrah = taxSub.TaxableAmount.Value;
                                    }


                                    //cari hesabın eslesme kuralına göre muhasebe hesapları çekilecek
                                    if (hesapKurali != null)
                                    {
                                        // A rule qualifies when its value contains
                                        // "Alici_Vkn_Tckn", "Esit" and "Erp_Yurtici_Satislar" plus
                                        // the rate cast to int. The winner is the first rule whose
                                        // X in "A#B#X|C#D#Y" equals the customer tax number, and
                                        // its Y becomes the base account.
                                        if (hesapKurali.Count > 0)
                                        {
                                            //müşteriye göre eşleşme kuralını kontrol et
                                            KuralErpGonderilenSatis = hesapKurali.Where(z => z.Ayar_Degeri.Contains("Alici_Vkn_Tckn") && z.Ayar_Degeri.Contains("Erp_Yurtici_Satislar" + (int)vergiOrani) && z.Ayar_Degeri.Contains("Esit")).ToList();

                                            if (KuralErpGonderilenSatis != null)
                                            {
                                                var KuralErpGonderilenSatis1 = KuralErpGonderilenSatis.FirstOrDefault(z => z.Ayar_Degeri.Split('|').FirstOrDefault().Split('#').Skip(2).FirstOrDefault() == frm.vknTckn);
                                                if (KuralErpGonderilenSatis1 != null)
                                                {
                                                    sListeMuhesapSatis = KuralErpGonderilenSatis1.Ayar_Degeri.Split('|').Skip(1).FirstOrDefault().Split('#').Skip(2).FirstOrDefault();
                                                }
                                            }

                                        }

                                    }


                                    // Falls back to the "YurticiSatislar" entry for the rate. A
                                    // rate outside 0, 1, 8 and 18, or no connection, throws at
                                    // Item3 and rolls the invoice back.
                                    if (string.IsNullOrEmpty(sListeMuhesapSatis))
                                    {
                                        sListeMuhesapSatis = ayarlarListesi.Where(z => z.Item1 == "YurticiSatislar" && z.Item2 == vergiOrani).FirstOrDefault().Item3;
                                    }


                                    // Base row with the base, rate, tax amount and base account,
                                    // marked "GONDERILEN".
                                    MatrahVeVergileriDByeKaydet(connection, transaction, faturaModel, erpCariKodu, erpCariAdi, frm.vknTckn, faturaTuru, siraNumarasi, "GONDERILEN", matrah, vergiOrani, taxSub.TaxAmount.Value, sListeMuhesapSatis, "", 0);
                                    siraNumarasi++;

                                    //ORANI 0'DAN BÜYÜKSE MUHASEBE KODUNA EŞLEŞTİR
                                    if (vergiOrani > 0)
                                    {
                                        // A positive rate adds a tax-only row on the
                                        // "HesaplananKdv" account for the same rate.
                                        string sMahsuptanDususHesabi = ayarlarListesi.Where(z => z.Item1 == "HesaplananKdv" && z.Item2 == vergiOrani).FirstOrDefault().Item3;

                                        MatrahVeVergileriDByeKaydet(connection, transaction, faturaModel, erpCariKodu, erpCariAdi, frm.vknTckn, faturaTuru, siraNumarasi, "GONDERILEN", 0, 0, taxSub.TaxAmount.Value, "", sMahsuptanDususHesabi, 0);
                                        siraNumarasi++;
                                    }

                                }
                                else
                                {
                                    // On sales every non-VAT subtotal, code 8006 included, needs a
                                    // "Vergi_Satis_#" setting. An empty list or a missing code
                                    // throws and rolls back the invoice.
                                    if (digerVergiKodlariSatis == null || digerVergiKodlariSatis.Count == 0)
                                    {
                                        throw new Exception("Diğer vergi kodları tanım listesi boş");
                                    }

                                    string hKodu = "";

                                    var ayar = digerVergiKodlariSatis.FirstOrDefault(x => x.Ayar_Adi == "Vergi_Satis_#" + taxSub.TaxCategory.TaxScheme.TaxTypeCode);
                                    if (ayar != null)
                                    {
                                        hKodu = ayar.Ayar_Degeri.ToString();
                                        MatrahVeVergileriDByeKaydet(connection, transaction, faturaModel, erpCariKodu, erpCariAdi, frm.vknTckn, faturaTuru, siraNumarasi, "GONDERILEN", 0, 0, taxSub.TaxAmount.Value, "", hKodu, 0);
                                        siraNumarasi++;
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(hKodu))
                                        {
                                            throw new Exception("Sistemde," + taxSub.TaxCategory.TaxScheme.TaxTypeCode + " vergi kodu tanımı bulunamadı");
                                        }
                                    }
                                }
                            }

                            // A missing PayableAmount makes Convert.ToDecimal receive DBNull and
                            // throw, rolling the invoice back.
                            decimal odenecekTutar = Convert.ToDecimal(faturaModel.LegalMonetaryTotal == null || faturaModel.LegalMonetaryTotal.PayableAmount == null ? DBNull.Value : faturaModel.LegalMonetaryTotal.PayableAmount.Value);
                            // Closing row with only the payable amount.
                            MatrahVeVergileriDByeKaydet(connection, transaction, faturaModel, erpCariKodu, erpCariAdi, frm.vknTckn, faturaTuru, siraNumarasi, "GONDERILEN", 0, 0, 0, "", "", odenecekTutar);


                            // The list of tax numbers exempt from the balance check depends on
                            // urunTipi: the e-archive list for e-archive, the e-invoice list
                            // otherwise.
                            if ((urunTipi == UrunTipleri.eArsiv ? !Ayarlar.EarsivTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(frm.vknTckn) : !Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(frm.vknTckn)))
                            {
                                decimal xBorcSql = 0;
                                decimal xAlacakSql = 0;
                                decimal xBorcTutar = 0;
                                decimal xAlacakTutar = 0;
                                decimal fark1Erp = 0;
                                decimal fark2Erp = 0;
                                decimal fark3Erp = 0;
                                // borç ve alacak tarafına göre hesap yapılmalı
                                var commandSql = connection.CreateCommand();
                                commandSql.CommandType = CommandType.Text;
                                // Same credit-or-debit sum over this invoice's lines with KDV_ORAN
                                // not -1, read inside the open transaction.
                                commandSql.CommandText = "SELECT isnull((SELECT sum(CASE WHEN isnull(ALACAK_TUTARI,0)> 0 THEN ALACAK_TUTARI ELSE ISNULL(BORC_TUTARI,0) END ) FROM #FirmaKodu#_#DonemKodu#_T_BIL_FIS_SATIR with (nolock) WHERE FIS_ID = @FisId AND KDV_ORAN <> -1 ),0)";
                                commandSql.CommandText = commandSql.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                commandSql.CommandText = commandSql.CommandText.Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);
                                commandSql.Parameters.Add(new SqlParameter("@FisId", SqlDbType.NVarChar)).Value = (object)faturaModel.UUID ?? "";
                                commandSql.Transaction = transaction;
                                xBorcSql = Convert.ToDecimal(commandSql.ExecuteScalar());
                                commandSql.Dispose();


                                //karşılıklı cari olan şirketlerde alacak ile borç tutarları farklı girilebiliyor bu yüzden ikisini ayrı kontrol ettim
                                xAlacakTutar = faturaModel.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                                // Expected base total is TaxExclusiveAmount plus every non-VAT
                                // tax, with no per-customer cases. Example: 1000 plus a 20 other
                                // tax gives 1020.
                                foreach (var tax in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode.ToString() != VergiTipleri.kdv0015.kodu))
                                    xAlacakTutar = xAlacakTutar + tax.TaxAmount.Value;

                                // borç ve alacak tarafına göre hesap yapılmalı
                                var commandSql1 = connection.CreateCommand();
                                commandSql1.CommandType = CommandType.Text;
                                // Unlike purchases, the ERP tax figure here is the sum of
                                // KDV_TUTARI over lines whose KDV_ORAN is not -1.
                                commandSql1.CommandText = "SELECT isnull((SELECT sum(isnull((KDV_TUTARI),0)) FROM #FirmaKodu#_#DonemKodu#_T_BIL_FIS_SATIR with (nolock) WHERE FIS_ID = @FisId AND KDV_ORAN <> -1 ),0)";
                                commandSql1.CommandText = commandSql1.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                commandSql1.CommandText = commandSql1.CommandText.Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);
                                commandSql1.Parameters.Add(new SqlParameter("@FisId", SqlDbType.NVarChar)).Value = (object)faturaModel.UUID ?? "";
                                commandSql1.Transaction = transaction;
                                xAlacakSql = Convert.ToDecimal(commandSql1.ExecuteScalar());
                                commandSql1.Dispose();

                                // The expected tax total counts VAT only.
                                foreach (var tax in faturaModel.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                                    xBorcTutar = xBorcTutar + tax.TaxAmount.Value;


                                // Same three differences and 0.5 tolerance. Example: ERP 1000 and
                                // 180 against payable 1180 pass; a payable of 1179 gives a third
                                // difference of 1 and throws.
                                fark1Erp = Math.Abs(xBorcSql - xAlacakTutar);
                                fark2Erp = Math.Abs(xAlacakSql - xBorcTutar);
                                fark3Erp = Math.Abs((xAlacakSql + xBorcSql) - odenecekTutar);


                                if (fark1Erp > 0.5m || fark2Erp > 0.5m || fark3Erp > 0.5m)
                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(faturaModel.ID, 0, fark1Erp, fark2Erp, fark3Erp));
                            }

                            // Commit precedes the local save, so an error in SaveChanges finds a
                            // finished transaction and the catch skips the rollback.
                            transaction.Commit();
                            transaction.Dispose();

                            fatura.Erpye_Aktarildi_Mi = true;
                            // Archiving uses EarsivlerAktarildiktanSonraArsiveKaldirilsinMi for
                            // e-archive and EfaturalarAktarildiktanSonraArsiveKaldirilsinMi
                            // otherwise.
                            if (urunTipi == UrunTipleri.eArsiv ? Ayarlar.EarsivlerAktarildiktanSonraArsiveKaldirilsinMi == true : Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi == true)
                            {
                                fatura.Arsivlendi_Mi = true;
                            }
                            fatura.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                            // Saved per invoice, so earlier exports stay flagged if a later
                            // invoice fails.
                            lanraVoEnt.SaveChanges();

                            faturaIdleri.Add(fatura.Id);
                        }
                        else
                        {
                            transaction.Rollback();
                            transaction.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rolls back only while the transaction is still active, then logs the
                        // ETTN and customer tax number and continues the loop.
                        if (transaction.Connection != null)
                            transaction.Rollback();
                        transaction.Dispose();

                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync == true)
                            Logger.WriteLineError(true, "Ettn Numarası : " + fatura.Ettn_Numarasi + " -- VknTckn : " + frm.vknTckn, ex, false);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + fatura.Ettn_Numarasi + " -- VknTckn : " + frm.vknTckn, ex, false);
                    }
                }

                fIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Classes.Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Only failures outside the per-invoice try arrive here. The progress window is
                // disposed now and cont keeps finally from disposing it again.
                fIslemBilgisi.Dispose();
                cont = false;

                Logger.WriteLineError(true, Classes.Resource.Get("HaveAnError"), ex, false);
            }
            finally
            {
                // Closes the connection whichever way the try ended.
                if (connection != null && connection.State != ConnectionState.Closed)
                    connection.Close();
                connection = null;

                if (cont)
                    fIslemBilgisi.Dispose();

                // The form is re-enabled on every path.
                form.Enabled = true;

                // Refills the grid under a wait dialog so exported rows show their new status.
                using (var frm = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                {
                    ucGonderilenFatura.GridiDoldur();
                }
            }

        }

        #endregion

        #region Yardımcı Metodlar

        /// <summary>
        /// Writes one voucher detail row through sp_Fatura_Detay_Kayit on the caller's transaction.
        /// The caller picks the row kind by which arguments it fills: a base row (base, rate, tax,
        /// base account), a tax row (tax amount and tax account) or a payable row (odenecekTutar
        /// only). The invoice header values are taken from the model on every call, so each row
        /// repeats the UUID, type, number, date, party and currency. No CommandTimeout is set, so
        /// the SqlCommand default of 30 seconds applies.
        /// </summary>
        private void MatrahVeVergileriDByeKaydet(SqlConnection connection, SqlTransaction transaction, Invoice model, string erpCariKodu, string erpCariAdi, string vknTckn, string faturaTuru, int siraNumarasi, string belgeYonu, decimal vergiMatrahi, decimal vergiOrani, decimal vergiTutari, string vergiMatrahiMuhasebeHesapKodu, string vergiMuhasebeHesapKodu, decimal odenecekTutar)
        {

            var command = connection.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "sp_Fatura_Detay_Kayit";
            command.Transaction = transaction;
            // Null model fields are sent as DBNull so the procedure receives SQL NULL.
            command.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = (object)model.UUID ?? DBNull.Value;
            command.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = (object)model.InvoiceTypeCode ?? DBNull.Value;
            command.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = (object)model.ID ?? DBNull.Value;
            command.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = (object)model.IssueDate ?? DBNull.Value;
            // Null account code, account name or tax number strings are likewise sent as DBNull.
            command.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = (erpCariKodu == null) ? DBNull.Value : erpCariKodu;
            command.Parameters.Add(new SqlParameter("@erpCariAdi", SqlDbType.NVarChar)).Value = (erpCariAdi == null) ? DBNull.Value : erpCariAdi;
            command.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = (vknTckn == null) ? DBNull.Value : vknTckn;
            // DocumentCurrencyCode.Name is read directly from the model.
            command.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = (object)model.DocumentCurrencyCode.Name ?? DBNull.Value;
            // Without a PricingExchangeRate the rate is sent as 0.
            command.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = model.PricingExchangeRate != null ? model.PricingExchangeRate.CalculationRate : 0d;

            command.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.NVarChar)).Value = faturaTuru;
            // belgeYonu is "GELEN" from the purchase method and "GONDERILEN" from the sales
            // method.
            command.Parameters.Add(new SqlParameter("@SiraNumarasi", SqlDbType.Int)).Value = siraNumarasi;
            command.Parameters.Add(new SqlParameter("@BelgeYonu", SqlDbType.NVarChar)).Value = belgeYonu;
            command.Parameters.Add(new SqlParameter("@VergiMatrahi", SqlDbType.Decimal)).Value = vergiMatrahi;
            command.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = vergiOrani;
            command.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = vergiTutari;
            // The caller passes "" for whichever account kind the row does not use.
            command.Parameters.Add(new SqlParameter("@VergiMatrahiMuhasebeHesapKodu", SqlDbType.NVarChar)).Value = vergiMatrahiMuhasebeHesapKodu;
            command.Parameters.Add(new SqlParameter("@VergiMuhasebeHesapKodu", SqlDbType.NVarChar)).Value = vergiMuhasebeHesapKodu;
            command.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = odenecekTutar;
            command.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
            command.ExecuteNonQuery();
            // A new command is created on each call and disposed after the row is written.
            command.Parameters.Clear();
            command.Dispose();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in T-SQL: "a'b" becomes
        /// "a''b". A null value becomes "", so the query compares TCK_VKN with an empty string.
        /// </summary>
        private static string SqlMetni(string deger)
        {
            return deger == null ? "" : deger.Replace("'", "''");
        }

        #endregion

    }
}
