/*
 * Moves the invoices the user ticked in a grid into the ERP database through stored procedures,
 * then checks the written amounts against the invoice XML. The selected grid rows give entity Ids,
 * and each entity's XML file is loaded, parsed into an invoice model and matched to ERP account,
 * warehouse and line data by OrtakMethodlar.EslestirmeleriAyarla. All invoices share one
 * SqlConnection, but each gets its own SqlTransaction, so a failing invoice is rolled back and
 * logged while the loop goes on with the next one. Per invoice, the order is: header procedure,
 * one detail call per matched row, totals procedure, optional rounding record, then total checks
 * that throw and roll back on mismatch. Only after commit is the entity marked as transferred and
 * saved, and the grid is always reloaded at the end.
 */
using selveLin.Classes;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Holds only the ERP transfer routine; it keeps no fields, so every call works only from its
    /// arguments and the Ayarlar settings.
    /// </summary>
    public class Eta
    {
        /// <summary>
        /// Drives the whole transfer: it filters gvDocumentList, asks for confirmation, shows
        /// frmIslemBilgisi as a progress form, writes each invoice through eFinansEnt and the ERP
        /// connection, and in finally re-enables form and refreshes ucGelenFatura. It returns
        /// early, with no database work, when nothing qualifies or the user does not answer Yes.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucGelenFatura, Entities eFinansEnt, RadForm form, RadGridView gvDocumentList)
        {
            #region
            // Counts the invoices that got past XML parsing; it feeds the progress text and
            // percent and is never reset inside the loop.
            int faturaAktarmaSayacı = 0;

            #region Fatura Id leri bul
            // A row qualifies when Secili is true, ErpyeAktarildiMi is not the text "EVET", and
            // CevapKodu is not 4 unless Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin is set. The
            // casts need non-null int and bool cell values in CevapKodu, Secili and Id.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c =>
                                                       (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin
                                                       || (int)c.Cells["CevapKodu"].Value != 4)
                                                       && ((bool)c.Cells["Secili"].Value) &&
                                                       c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET"
                                                       )
                                                       .Select(c => (int)c.Cells["Id"].Value)
                                                       .ToList();
            #endregion

            // The warning is shown before any connection is opened, so an empty selection costs
            // nothing but this message.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A No answer returns here, before the form is disabled, so no finally block is needed
            // for this exit.
            if (
                MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?",
                    Resource.Get("Warning"), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes
                )
                return;

            // The calling form stays disabled for the whole run; the finally block is the only
            // place that enables it again, whatever happens.
            form.Enabled = false;
            // Progress form fed by SetValues; kapatilsinMi below decides whether finally still has
            // to dispose it.
            Forms.frmIslemBilgisi frmIslemBilgisi = new Forms.frmIslemBilgisi();
            frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
            // Cleared only in the outer catch, which disposes the progress form itself, so finally
            // does not dispose it a second time.
            bool kapatilsinMi = true;
            // Collects the Ids of invoices that were committed and saved.
            List<int> basariliListe = new List<int>();
            // One connection, built from the ERP connection string setting, is opened once and
            // shared by every invoice; each invoice's commands are tied to that invoice's
            // transaction.
            var vtPath = Ayarlar.ErpEfaturaSQLConnectionString("");
            SqlConnection conn = new SqlConnection(vtPath);


            try
            {
                #region işlem

                // Opening inside the outer try means a connection failure lands in the outer
                // catch, which logs it and still runs finally.
                conn.Open();
                // Reloads the selected invoices as entities from eFinansEnt; the loop follows the
                // order of this query, not the grid order.
                var itemList = eFinansEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                foreach (var item in itemList)
                {
                    // Declared outside the inner try so the catch can log it; it stays empty when
                    // the failure comes before the supplier lookup.
                    string vknTckn = "";
                    // Every path through the body must end this transaction: commit on success,
                    // rollback when no account match is found, when parsing gives null, or in the
                    // catch.
                    SqlTransaction myTrans = conn.BeginTransaction();
                    try
                    {
                        #region faturaislemleri
                        //İlgili Faturayı XML e çevir
                        XmlDocument ettnFile = new XmlDocument();

                        // Xml_Dosya_Yolu is used directly when it holds a path; otherwise the file
                        // is fetched below.
                        string ettnFileName = item.Xml_Dosya_Yolu;

                        // With no stored path but a positive Xml_Dosya_Id,
                        // GenelMethodlar.XmlDosyalariniGetir is given a one-item list of (file Id,
                        // Ettn number) pairs, and Item2 of its first result is used as the path to
                        // load.
                        if (string.IsNullOrEmpty(ettnFileName) && item.Xml_Dosya_Id.HasValue && item.Xml_Dosya_Id.Value > 0)
                        {
                            List<Tuple<int, string>> okunmasiGuncellenecekListesi;
                            List<Tuple<int, string>> liste = new List<Tuple<int, string>>();
                            liste.Add(new Tuple<int, string>(item.Xml_Dosya_Id.Value, item.Ettn_Numarasi));

                            okunmasiGuncellenecekListesi = GenelMethodlar.XmlDosyalariniGetir(eFinansEnt, liste);
                            ettnFileName = okunmasiGuncellenecekListesi[0].Item2;
                        }

                        // XmlDocument.Load reads from the path or URI; a missing file throws, and
                        // the catch rolls back and logs this invoice.
                        ettnFile.Load(ettnFileName);

                        // A null result takes the else branch at the end, which rolls back
                        // silently: nothing is logged and the entity is left untouched.
                        var invoice = XmliModeleDonustur.FaturayaDonustur(ettnFile);
                        if (invoice != null)
                        {

                            #region eta xml bölümleri

                            // These accumulators are declared inside the loop, so every invoice
                            // starts them at 0. vergiTutari1 is also used as the fallback tax for
                            // lines with zero tax.
                            decimal vergiTutari1 = 0;
                            decimal vergiTutari2 = 0, özelKdvTutari1 = 0, özelKdvTutari2 = 0, otvTutari = 0, otvTutari2 = 0;

                            #endregion
                            //Vkn yi bul
                            vknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(invoice);
                            DataTable dt = new DataTable();
                            // The counter is raised before account matching, so invoices later
                            // skipped or rolled back still advance the progress. The percent uses
                            // integer division: the 3rd of 8 invoices shows 300 / 8 = 37.
                            faturaAktarmaSayacı++;
                            frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + item.Fatura_Numarasi + "  " + faturaAktarmaSayacı + "/" + itemList.Count, faturaAktarmaSayacı * 100 / itemList.Count, true);

                            // Set by EslestirmeleriAyarla through its out parameter; the call gets
                            // the open connection and this invoice's transaction, so any database
                            // work it does belongs to this invoice's transaction.
                            bool cariBulunamadiDbIslemi;
                            var eslestirmeler = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Eta, eFinansEnt, vknTckn, invoice, conn, myTrans, frmIslemBilgisi, false, out cariBulunamadiDbIslemi);
                            // When the flag is set, the progress form is shown again, the
                            // transaction is rolled back and the loop moves on; the invoice is not
                            // marked transferred and does not reach basariliListe.
                            if (cariBulunamadiDbIslemi)
                            {
                                frmIslemBilgisi.Show();
                                myTrans.Rollback();
                                myTrans.Dispose();
                                continue;
                            }

                            // From the matching tuple only Item1 (detail rows), Item2 (ERP account
                            // code), Item3 (warehouse code) and Item5 (ERP invoice type) are used.
                            DataTable dtDetay = eslestirmeler.Item1;
                            string ErpCariKodu = eslestirmeler.Item2;
                            string ErpDepoKodu = eslestirmeler.Item3;
                            string ErpFaturaTipi = eslestirmeler.Item5;

                            #region Tutarlar
                            // Both reference numbers stay 0 when the header procedure below is not
                            // run; the detail, totals and check steps then receive 0 as their
                            // reference.
                            int IntFATHARREFNO = 0;
                            int STKFISREFNO = 0;
                            #endregion

                            //toplam tutarları hesapla
                            if (dtDetay != null && dtDetay.Rows.Count > 0)
                            {
                                #region txtXmlTable kaydetme
                                // The header command is the only one given a 60 second timeout;
                                // the later commands keep the default.
                                SqlCommand command = conn.CreateCommand();
                                command.CommandType = CommandType.StoredProcedure;
                                command.CommandTimeout = 60;
                                command.CommandText = "sp_Fatura_Kayit";
                                command.Transaction = myTrans;

                                #region alanları birleştir
                                // Sent as @VergiIstisnaMuafiyetSebebi; it stays an empty string,
                                // not DBNull, when no subtotal matches.
                                string vergiMuafiyetSebebi = "";
                                if (invoice.TaxTotals != null)
                                {
                                    foreach (var item2 in invoice.TaxTotals)
                                    {
                                        if (item2.TaxSubtotals != null && item2.TaxSubtotals.Count > 0)
                                        {
                                            foreach (var item3 in item2.TaxSubtotals)
                                            {
                                                // Takes the reason from a KDV subtotal with a zero
                                                // tax amount and a non-empty exemption reason. The
                                                // break only leaves the inner loop, so a match in a
                                                // later TaxTotal overwrites an earlier one.
                                                if (item3.TaxAmount != null && item3.TaxAmount.Value == 0 && item3.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(item3.TaxCategory.TaxExemptionReason))
                                                {
                                                    vergiMuafiyetSebebi = item3.TaxCategory.TaxExemptionReason;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }


                                // The first payment means with a non-empty due date wins; with
                                // none, the due date parameter gets DBNull.
                                var paymentMess = invoice.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();
                                object vadeTarihi = paymentMess == null ? DBNull.Value : paymentMess.PaymentDueDate;

                                #region carilere göre özelliklere müdahale
                                // For this vknTckn, a note starting with "#ODE_ME " overrides the
                                // due date with the 10 characters right after that 8-character
                                // prefix. The string is passed as is to the DateTime parameter,
                                // and the note must be at least 18 characters long for Substring
                                // to succeed.
                                if (vknTckn == "1190051027")
                                {
                                    string vadeStr = invoice.Notes.FirstOrDefault(x => x.StartsWith("#ODE_ME "));
                                    if (!string.IsNullOrEmpty(vadeStr))
                                        vadeTarihi = vadeStr.Substring(8, 10);
                                }
                                else if (vknTckn == "6440009046")
                                {
                                    // For this vknTckn, the last 10 characters of the note that
                                    // starts with the given prefix replace the due date.
                                    string vadeStr = invoice.Notes.FirstOrDefault(x => x.StartsWith("vade günü / tarihi :"));
                                    if (!string.IsNullOrEmpty(vadeStr))
                                        vadeTarihi = vadeStr.Substring(vadeStr.Length - 10, 10);
                                }
                                #endregion

                                #endregion

                                #region Parameters

                                // Each nullable value is turned into DBNull with ??, because
                                // SqlParameter needs DBNull rather than null to send SQL NULL.
                                command.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = ErpCariKodu ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@ErpDepoKodu", SqlDbType.NVarChar)).Value = ErpDepoKodu ?? (object)DBNull.Value;
                                // The connector user comes from the session, so SessionUser must
                                // be set before this method runs.
                                command.Parameters.Add(new SqlParameter("@KonnektorKullaniciAdi", SqlDbType.NVarChar)).Value = Ayarlar.SessionUser.Kullanici_Adi;
                                command.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = vknTckn ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = invoice.ProfileID ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = invoice.InvoiceTypeCode ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@ErpFaturaTipi", SqlDbType.NVarChar)).Value = ErpFaturaTipi ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = invoice.ID ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = invoice.IssueDate ?? (object)DBNull.Value;
                                // Joins the non-empty despatch document IDs with commas, for
                                // example "A1,A2"; a null list sends an empty string.
                                command.Parameters.Add(new SqlParameter("@IrsaliyeNumaralari", SqlDbType.NVarChar)).Value = invoice.DespatchDocumentReferences != null ? string.Join(",", invoice.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList()) : "";

                                command.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = vadeTarihi;
                                decimal malHizmetToplam = 0;
                                // The goods total has three sources. For the first special
                                // vknTckn, it is the sum of each line's first KDV taxable amount.
                                // For the second, it is the sum of line extension amounts, with
                                // null ones left out. For everyone else, it is the document
                                // LineExtensionAmount, or 0 when that is missing.
                                if (vknTckn == "1190051027")
                                    malHizmetToplam = invoice.InvoiceLines.Sum(x => x.TaxTotal.TaxSubtotals.Where(y => y.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).FirstOrDefault().TaxableAmount.Value);
                                else if (vknTckn == "6440009046")
                                    malHizmetToplam = invoice.InvoiceLines.Where(x=> x.LineExtensionAmount!=null).Sum(x => x.LineExtensionAmount.Value);
                                else
                                    malHizmetToplam = invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.LineExtensionAmount != null ? invoice.LegalMonetaryTotal.LineExtensionAmount.Value : 0;

                                command.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = malHizmetToplam;

                                decimal toplamIskonto = 0;
                                // For every vknTckn other than the two special ones, the first six
                                // allowance charges of each line are summed. For example, lines
                                // with charges [10, 5] and [3] give 10 + 3 + 5 = 18; a seventh
                                // charge on a line is not counted. The two special ones send 0.
                                if (vknTckn != "6440009046" && vknTckn != "1190051027")
                                {
                                    toplamIskonto +=
                                                    invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0
                                                    && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value) +
                                                    invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0
                                                    && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value) +
                                                    invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0
                                                    && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value) +
                                                    invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0
                                                    && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value) +
                                                    invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0
                                                    && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value) +
                                                    invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0
                                                    && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);

                                    // Only when the lines carry no allowance amounts is the
                                    // document AllowanceTotalAmount used, and only if it is
                                    // positive; otherwise 0 is sent.
                                    if (toplamIskonto == 0)
                                        toplamIskonto = invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.AllowanceTotalAmount != null && invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                }

                                command.Parameters.Add(new SqlParameter("@ToplamIskonto", SqlDbType.Decimal)).Value = toplamIskonto;
                                // The header tax rate is always sent as 0; rates travel per line
                                // in the detail calls.
                                command.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;

                                // KDV (0015) subtotals are bucketed by percent 0, 1, 8/10 and
                                // 18/20. A subtotal with any other percent is not added to
                                // @VergiTutari.
                                foreach (var taxTotal in invoice.TaxTotals)
                                {
                                    var taxSubtotalList = taxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                    if (taxSubtotalList != null && taxSubtotalList.Count > 0)
                                    {
                                        foreach (var add in taxSubtotalList)
                                        {
                                            vergiTutari1 += add.Percent == 0 ? add.TaxAmount.Value : 0;
                                            vergiTutari2 += add.Percent == 1 ? add.TaxAmount.Value : 0;
                                            özelKdvTutari1 += add.Percent == 8 || add.Percent == 10 ? add.TaxAmount.Value : 0;
                                            özelKdvTutari2 += add.Percent == 18 || add.Percent == 20 ? add.TaxAmount.Value : 0;
                                        }
                                    }
                                }

                                string tevkifatKodu = "";
                                decimal tevkifatorani = 0;
                                decimal tevfakturatutari = 0;
                                List<TaxSubtotal> taxSubTotalList;
                                // Code and percent come only from the first subtotal of the first
                                // withholding total, while the amount sums TaxAmount over all
                                // withholding totals, with null amounts counting as 0.
                                if ( invoice.WithholdingTaxTotals!=null && invoice.WithholdingTaxTotals.Count > 0 )
                                {
                                    tevkifatKodu = invoice.WithholdingTaxTotals[0].TaxSubtotals != null && invoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory != null && invoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme != null? invoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode : "";
                                    tevkifatorani = invoice.WithholdingTaxTotals[0].TaxSubtotals != null && invoice.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.HasValue ? invoice.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.Value : 0;
                                    tevfakturatutari = invoice.WithholdingTaxTotals.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                }

                                // When the withholding section yields no amount, subtotals with
                                // the tevkifat9015 code are collected from every TaxTotal. If any
                                // exist, the code becomes tevkifat650, the rate is taken from the
                                // first one that has a percent, and the amount is their sum.
                                if (tevfakturatutari == 0 && invoice.TaxTotals != null && invoice.TaxTotals.Count > 0)
                                {
                                    taxSubTotalList = new List<TaxSubtotal>();
                                    invoice.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && y.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu)));
                                    if (taxSubTotalList.Count > 0)
                                    {
                                        tevkifatKodu = TevkifatTipleri.tevkifat650.kodu;
                                        tevkifatorani = taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue).Percent.Value;
                                        tevfakturatutari = taxSubTotalList.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                    }
                                }


                                // Collects subtotals whose code is in
                                // GenelMethodlar.otvVergiKodlari, across all TaxTotals. For every
                                // vknTckn except the first special one, otvTutari receives the
                                // percent of the first such subtotal (0 if none has a percent) and
                                // otvTutari2 receives the summed amounts.
                                taxSubTotalList = new List<TaxSubtotal>();
                                invoice.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && GenelMethodlar.otvVergiKodlari.Contains(y.TaxCategory.TaxScheme.TaxTypeCode))));
                                if (taxSubTotalList.Count > 0 && vknTckn != "1190051027")
                                {
                                    var otvTaxSubtotal = taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue);
                                    otvTutari = (decimal)(otvTaxSubtotal == null ? 0 : otvTaxSubtotal.Percent);
                                    otvTutari2 = taxSubTotalList.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                }

                                // Only otvTutari2, the summed ÖTV amount, goes to the header.
                                // otvTutari is kept for the per-line rate fallback in the detail
                                // loop.
                                command.Parameters.Add(new SqlParameter("@TevkifatKodu", SqlDbType.NVarChar)).Value = tevkifatKodu;
                                command.Parameters.Add(new SqlParameter("@TevkifatOrani", SqlDbType.Decimal)).Value = tevkifatorani;
                                command.Parameters.Add(new SqlParameter("@TevkifatTutar", SqlDbType.Decimal)).Value = tevfakturatutari;
                                command.Parameters.Add(new SqlParameter("@OtvTutar", SqlDbType.Decimal)).Value = otvTutari2;
                                // The exchange rate is the CalculationRate of PricingExchangeRate,
                                // or 0 when the invoice has none.
                                command.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = invoice.PricingExchangeRate != null ? invoice.PricingExchangeRate.CalculationRate : 0;

                                // The header tax is the sum of the four KDV buckets. For example,
                                // 0 + 0 + 8 + 36 = 44; amounts at any other percent are not
                                // included.
                                command.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = vergiTutari1 + vergiTutari2 + özelKdvTutari1 + özelKdvTutari2;

                                // PayableAmount goes through unchanged; the same value is later
                                // the target of the total check.
                                command.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.PayableAmount != null ? invoice.LegalMonetaryTotal.PayableAmount.Value : DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = invoice.DocumentCurrencyCode.Name ?? (object)DBNull.Value;
                                // The first three notes fill Not1 to Not3 in order; positions that
                                // are missing get DBNull.
                                command.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = invoice.Notes != null && invoice.Notes.Count > 0 && invoice.Notes.ElementAtOrDefault(0) != null ? invoice.Notes[0] : DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = invoice.Notes != null && invoice.Notes.Count > 0 && invoice.Notes.ElementAtOrDefault(1) != null ? invoice.Notes[1] : DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = invoice.Notes != null && invoice.Notes.Count > 0 && invoice.Notes.ElementAtOrDefault(2) != null ? invoice.Notes[2] : DBNull.Value;
                                #region XML alanları birleştiriliyor
                                command.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = vergiMuafiyetSebebi ?? (object)DBNull.Value;
                                #endregion

                                // The stock-slip totals use only detail rows with FaturaTuru 1,
                                // whereas the detail loop below writes every row. Each cast needs
                                // a non-null decimal column; a DBNull makes the cast throw, and
                                // the catch then rolls back this invoice.
                                List<DataRow> dtFilter = dtDetay.Select("FaturaTuru = " + 1).ToList();
                                // Worked example with one type-1 row of quantity 2, price 50,
                                // discounts adding to 10 and tax 18. The gross total is 100, the
                                // discount total 10, the net 90, the tax 18, the net plus tax 108,
                                // and STKFISTOPOTUT is again 90.
                                decimal eftAraToplam = dtFilter.Sum(x => (decimal)x["XmlUrunMiktari"] * (decimal)x["XmlBirimFiyat"]);
                                decimal eftKdvDahil = dtFilter.Sum(x => (decimal)x["XmlIskontoTutari1"] + (decimal)x["XmlIskontoTutari2"] + (decimal)x["XmlIskontoTutari3"] + (decimal)x["XmlIskontoTutari4"] + (decimal)x["XmlIskontoTutari5"] + (decimal)x["XmlIskontoTutari6"]
                                                                                    + (decimal)x["XmlFaturaAltiIskontoTutari1"] + (decimal)x["XmlFaturaAltiIskontoTutari2"] + (decimal)x["XmlFaturaAltiIskontoTutari3"] + (decimal)x["XmlFaturaAltiIskontoTutari4"] + (decimal)x["XmlFaturaAltiIskontoTutari5"] + (decimal)x["XmlFaturaAltiIskontoTutari6"]);
                                // A row whose XML tax is 0 contributes vergiTutari1, the invoice's
                                // percent-0 KDV sum, once per such row. For example, rows with 18
                                // and 0 and vergiTutari1 = 5 give 23.
                                decimal eftKdvTutar = dtFilter.Sum(x => (decimal)x["XmlVergiTutari"] == 0 ? vergiTutari1 : (decimal)x["XmlVergiTutari"]);
                                command.Parameters.Add(new SqlParameter("@STKFISTOPBTUT", SqlDbType.Decimal)).Value = eftAraToplam;
                                command.Parameters.Add(new SqlParameter("@STKFISTOPISK", SqlDbType.Decimal)).Value = eftKdvDahil;
                                command.Parameters.Add(new SqlParameter("@STKFISTOPNTUT", SqlDbType.Decimal)).Value = eftAraToplam - eftKdvDahil;
                                command.Parameters.Add(new SqlParameter("@STKFISTOPKDV", SqlDbType.Decimal)).Value = eftKdvTutar;
                                command.Parameters.Add(new SqlParameter("@STKFISTOPKTUT", SqlDbType.Decimal)).Value = eftAraToplam - eftKdvDahil + eftKdvTutar;
                                command.Parameters.Add(new SqlParameter("@STKFISTOPOTUT", SqlDbType.Decimal)).Value = eftAraToplam - eftKdvDahil;

                                // All procedures here declare @ErrorMessage as the return value.
                                // The code never reads it, so a procedure error reaches the catch
                                // only when it is raised as a SQL exception.
                                command.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                // The two output parameters carry the reference numbers created by
                                // the header procedure; the detail, totals and check steps depend
                                // on them.
                                SqlParameter param1 = new SqlParameter("@DonusDegeri1", SqlDbType.Int);
                                param1.Direction = ParameterDirection.Output;
                                command.Parameters.Add(param1);
                                SqlParameter param2 = new SqlParameter("@DonusDegeri2", SqlDbType.Int);
                                param2.Direction = ParameterDirection.Output;
                                command.Parameters.Add(param2);

                                #endregion
                                command.ExecuteNonQuery();
                                // DonusDegeri1 becomes the header reference used by every later
                                // step; DonusDegeri2 is only passed to the detail rows.
                                IntFATHARREFNO = (int?)command.Parameters["@DonusDegeri1"].Value ?? 0;
                                STKFISREFNO = (int?)command.Parameters["@DonusDegeri2"].Value ?? 0;

                                // Parameters are cleared before dispose, so the command keeps no
                                // references to the values after this point.
                                command.Parameters.Clear();
                                command.Dispose();

                            }
                            #endregion

                            #region txtXmlDetailTable kaydetme
                            // The sequence number starts at 1 and advances for every row,
                            // including the ones that are skipped.
                            int sayac = 1;
                            foreach (DataRow dr in dtDetay.AsEnumerable())
                            {

                                if (dt == null || dt.Rows.Count == 0)
                                {
                                    //bir solda duran rakam sayacı kaçırmasın kontrol
                                    if ((decimal)dr["XmlUrunMiktari"] == 0)
                                    {
                                        // A zero-quantity row is not written but still uses up a
                                        // number. For example, quantities 5, 0 and 3 are written
                                        // with SiraNumarasi 1 and 3.
                                        sayac++;
                                        continue;
                                    }

                                    #region sp_Fatura_Detay_Kayit
                                    SqlCommand command2 = conn.CreateCommand();
                                    command2.CommandType = CommandType.StoredProcedure;
                                    command2.CommandText = "sp_Fatura_Detay_Kayit";
                                    command2.Transaction = myTrans;

                                    // Each detail row is tied to the header through IntFATHARREFNO
                                    // and STKFISREFNO and runs on the same transaction, so a later
                                    // failure also removes the rows already written.
                                    command2.Parameters.Add(new SqlParameter("@FatFisRefNo", SqlDbType.Int)).Value = IntFATHARREFNO;
                                    command2.Parameters.Add(new SqlParameter("@StokFisRefNo", SqlDbType.Int)).Value = STKFISREFNO;
                                    command2.Parameters.Add(new SqlParameter("@SiraNumarasi", SqlDbType.Int)).Value = sayac;
                                    // FaturaTuru is sent per row, so rows of every type are
                                    // written here, even though the header stock totals counted
                                    // only type 1 rows.
                                    command2.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.Int)).Value = dr["FaturaTuru"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = invoice.IssueDate ?? (object)DBNull.Value;
                                    command2.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = ErpCariKodu ?? (object)DBNull.Value;
                                    command2.Parameters.Add(new SqlParameter("@ErpDepoKodu", SqlDbType.NVarChar)).Value = ErpDepoKodu ?? (object)DBNull.Value;
                                    command2.Parameters.Add(new SqlParameter("@ErpFaturaTipi", SqlDbType.NVarChar)).Value = ErpFaturaTipi ?? (object)DBNull.Value;
                                    command2.Parameters.Add(new SqlParameter("@KonnektorKullaniciAdi", SqlDbType.NVarChar)).Value = Ayarlar.SessionUser.Kullanici_Adi;

                                    // Product, unit, price and the twelve discount rate and amount
                                    // columns are passed straight from the matched row, so a
                                    // DBNull in the row becomes SQL NULL.
                                    command2.Parameters.Add(new SqlParameter("@ErpUrunKodu", SqlDbType.NVarChar)).Value = dr["ErpUrunKodu"];
                                    command2.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = dr["XmlUrunMiktari"];
                                    command2.Parameters.Add(new SqlParameter("@BirimKodu", SqlDbType.NVarChar)).Value = dr["ErpBirimKod"];
                                    command2.Parameters.Add(new SqlParameter("@BirimFiyat", SqlDbType.Decimal)).Value = dr["XmlBirimFiyat"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoOrani1", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani1"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoOrani2", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani2"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoOrani3", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani3"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoOrani4", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani4"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoOrani5", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani5"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoOrani6", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani6"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari1"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari2"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari3"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari4"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari5"];
                                    command2.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari6"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani1", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani1"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani2", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani2"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani3", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani3"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani4", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani4"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani5", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani5"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani6", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani6"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari1", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari1"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari2", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari2"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari3", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari3"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari4", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari4"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari5", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari5"];
                                    command2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari6", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari6"];
                                    command2.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = dr["XmlVergiOrani"];
                                    // A line with zero XML tax is sent vergiTutari1 instead, the
                                    // same fallback used for the header KDV total.
                                    command2.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = (decimal)dr["XmlVergiTutari"] == 0 ? vergiTutari1 : dr["XmlVergiTutari"];
                                    // A zero line ÖTV rate falls back to the invoice-level ÖTV
                                    // percent. The first line with a zero ÖTV amount falls back to
                                    // the invoice-level ÖTV sum; later such lines get 0.
                                    command2.Parameters.Add(new SqlParameter("@OtvOrani", SqlDbType.Decimal)).Value = (decimal)dr["XmlOtvOrani"] == 0 ? otvTutari : dr["XmlOtvOrani"];
                                    command2.Parameters.Add(new SqlParameter("@OtvTutari", SqlDbType.Decimal)).Value = (decimal)dr["XmlOtvTutari"] == 0 ? otvTutari2 : dr["XmlOtvTutari"];
                                    if ((decimal)dr["XmlOtvTutari"] == 0) otvTutari2 = 0;
                                    command2.Parameters.Add(new SqlParameter("@SatirNotu", SqlDbType.NVarChar)).Value = dr["XmlSatirNot1"];
                                    command2.Parameters.Add(new SqlParameter("@SatirAciklamasi", SqlDbType.NVarChar)).Value = dr["XmlUrunAciklama"];
                                    command2.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                    // A SQL error raised by the detail procedure throws here and
                                    // rolls back the whole invoice, header included.
                                    command2.ExecuteNonQuery();
                                    command2.Parameters.Clear();
                                    command2.Dispose();
                                    #endregion
                                }
                                sayac++;
                            }
                            #endregion

                            #region sp_FatFisToplam_Kayit
                            // The totals procedure is called once, after the detail loop, on the
                            // same transaction and with the header reference, so it runs after
                            // every detail row of this invoice is in place.
                            SqlCommand command3 = conn.CreateCommand();
                            command3.CommandType = CommandType.StoredProcedure;
                            command3.CommandText = "sp_FatFisToplam_Kayit";
                            command3.Transaction = myTrans;
                            command3.Parameters.Add(new SqlParameter("@FatFisRefNo", SqlDbType.Int)).Value = IntFATHARREFNO;//Aktarimdan Gelen FatharRefno
                            command3.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                            command3.ExecuteNonQuery();
                            command3.Parameters.Clear();
                            command3.Dispose();
                            #endregion

                            //bazı cariler için fatura tutar yuvarlamalarını kontrol etmeyelim
                            if (Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(vknTckn) == false)
                            {
                                #region toplam kontrolleri

                                #region Kdv Tutar Kontrol

                                // This check is skipped for every vknTckn listed in the
                                // comma-separated setting
                                // EfaturaTutarKontrolEdilmeyecekVknTcknler; entries must match
                                // exactly, with no surrounding spaces. Here the sum of FATHARTUTAR
                                // over the rows just written is read back, and 0 is used when
                                // there are none.
                                SqlCommand commandSatirTutar = conn.CreateCommand();
                                commandSatirTutar.CommandType = CommandType.Text;
                                commandSatirTutar.CommandText = "SELECT isnull((SELECT sum(isnull(FATHARTUTAR,0)) FROM FATHAR with (nolock) WHERE FATHARREFNO = @FatFisRefNo),0)";
                                commandSatirTutar.Transaction = myTrans;
                                commandSatirTutar.Parameters.Add(new SqlParameter("@FatFisRefNo", SqlDbType.Int)).Value = IntFATHARREFNO;
                                decimal aktarimda_eklenen_satir_tutarı = Convert.ToDecimal(commandSatirTutar.ExecuteScalar());//TOPLAM
                                commandSatirTutar.Dispose();


                                decimal hesaplananKdvHaricTutar;

                                // The expected pre-tax total depends on vknTckn. The first special
                                // value sums line extension amounts, and the second sums the first
                                // KDV taxable amount of each line. The third uses
                                // TaxExclusiveAmount, and the fourth uses LineExtensionAmount
                                // minus the KDV amounts in the first TaxTotal. Any other uses
                                // LineExtensionAmount.
                                if (vknTckn == "6440009046")
                                    hesaplananKdvHaricTutar = invoice.InvoiceLines.Where(x => x.LineExtensionAmount != null).Sum(x => x.LineExtensionAmount.Value);
                                else if (vknTckn == "1190051027")
                                    hesaplananKdvHaricTutar = invoice.InvoiceLines.Sum(x => x.TaxTotal.TaxSubtotals.Where(y => y.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).FirstOrDefault().TaxableAmount.Value);
                                else if (vknTckn == "8330030866")
                                    hesaplananKdvHaricTutar = invoice.LegalMonetaryTotal.TaxExclusiveAmount.Value;
                                else if (vknTckn == "1790617537")
                                    hesaplananKdvHaricTutar = invoice.LegalMonetaryTotal.LineExtensionAmount.Value - invoice.TaxTotals[0].TaxSubtotals.Where(x => x.TaxAmount != null && x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).Sum(x => x.TaxAmount.Value);
                                else
                                    hesaplananKdvHaricTutar = invoice.LegalMonetaryTotal.LineExtensionAmount.Value;
                                //TOPLAM
                                decimal faturadanGelenKdvHaricTutar = hesaplananKdvHaricTutar; //TOPLAM



                                decimal aktarimda_eklenen_satir_KDV_tutar;
                                decimal faturadanGelenKdvTutar;
                                // The discount comparison runs for every vknTckn except the two
                                // special ones; for those, both sides are set to 0, so their
                                // discount difference is always 0.
                                if (vknTckn != "6440009046" && vknTckn != "1190051027")
                                {
                                    // Reads back the summed FATHARTOPLAMIND of the written rows,
                                    // which is compared with the discounts taken from the XML.
                                    SqlCommand commandIndirim = conn.CreateCommand();
                                    commandIndirim.CommandType = CommandType.Text;
                                    commandIndirim.CommandText = "SELECT isnull((SELECT sum(isnull(FATHARTOPLAMIND,0)) FROM FATHAR with (nolock) WHERE FATHARREFNO = @FatFisRefNo),0)";
                                    commandIndirim.Transaction = myTrans;
                                    commandIndirim.Parameters.Add(new SqlParameter("@FatFisRefNo", SqlDbType.Int)).Value = IntFATHARREFNO;
                                    aktarimda_eklenen_satir_KDV_tutar = Convert.ToDecimal(commandIndirim.ExecuteScalar());//TOPLAMİND
                                    commandIndirim.Dispose();


                                    // The XML side starts from the first six allowance charges of
                                    // each line, summed the same way as toplamIskonto above.
                                    faturadanGelenKdvTutar = invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0
                                       && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) +
                                       invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0
                                       && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) +
                                       invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0
                                       && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) +
                                       invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0
                                       && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) +
                                       invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0
                                       && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) +
                                       invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0
                                       && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);
                                    // Document-level allowances are added only when both totals
                                    // are positive and AllowanceTotalAmount is larger. For
                                    // example, line discounts 30, document charges 20 and
                                    // allowance total 50 give 30 + 20 = 50.
                                    decimal toptutar = invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.AllowanceTotalAmount != null ? invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                    decimal istustopjtutar = invoice.AllowanceCharges != null && invoice.AllowanceCharges.Count > 0 ? invoice.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                    if (toptutar > 0 && istustopjtutar > 0 && toptutar - istustopjtutar > 0)
                                        faturadanGelenKdvTutar = faturadanGelenKdvTutar + istustopjtutar;

                                    // When neither the lines nor the document-level charges supply
                                    // any discount, the allowance total itself becomes the
                                    // expected figure.
                                    if (faturadanGelenKdvTutar == 0)
                                        faturadanGelenKdvTutar = toptutar; //TOPLAMİND
                                }
                                else
                                {
                                    aktarimda_eklenen_satir_KDV_tutar = 0;
                                    faturadanGelenKdvTutar = 0;

                                }


                                // The summed FATHARKDVTUTAR of the written rows is compared with
                                // every non-null KDV TaxAmount in the XML, across all TaxTotals.
                                SqlCommand commandKdv = conn.CreateCommand();
                                commandKdv.CommandType = CommandType.Text;
                                commandKdv.CommandText = "SELECT isnull((SELECT sum(isnull(FATHARKDVTUTAR,0)) FROM FATHAR with (nolock) WHERE FATHARREFNO = @FatFisRefNo),0)";
                                commandKdv.Transaction = myTrans;
                                commandKdv.Parameters.Add(new SqlParameter("@FatFisRefNo", SqlDbType.Int)).Value = IntFATHARREFNO;
                                decimal aktarimda_eklenen_satir_KDV_tutar2 = Convert.ToDecimal(commandKdv.ExecuteScalar());//"TOPLAMKDV"
                                commandKdv.Dispose();

                                decimal faturadanGelenKdvTutar1 = 0;
                                foreach (var item2 in invoice.TaxTotals)
                                {
                                    var taxSubtotals = item2.TaxSubtotals;
                                    foreach (var item3 in taxSubtotals)
                                    {
                                        if (item3.TaxAmount != null && item3.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                            faturadanGelenKdvTutar1 += item3.TaxAmount.Value;
                                    }
                                }

                                // Reads the withholding amount from the FATFIS header. If no
                                // header row exists, ExecuteScalar returns null and
                                // Convert.ToDecimal turns that into 0.
                                SqlCommand commandTevkifat = conn.CreateCommand();
                                commandTevkifat.CommandType = CommandType.Text;
                                commandTevkifat.CommandText = "SELECT isnull(FATFISTEVTUTAR, 0) FROM FATFIS with (nolock) WHERE FATFISREFNO = @FatFisRefNo";
                                commandTevkifat.Transaction = myTrans;
                                commandTevkifat.Parameters.Add(new SqlParameter("@FatFisRefNo", SqlDbType.Int)).Value = IntFATHARREFNO;
                                decimal tevkifatToplamTutari = Convert.ToDecimal(commandTevkifat.ExecuteScalar());//TEVKIFATTUTAR
                                commandTevkifat.Dispose();

                                // Sums FATHARTOPOTV over the written rows; the result is added
                                // back in the payable amount formula below.
                                SqlCommand commandOtv = conn.CreateCommand();
                                commandOtv.CommandType = CommandType.Text;
                                commandOtv.CommandText = "SELECT isnull((SELECT sum(isnull(FATHARTOPOTV,0)) FROM FATHAR with (nolock) WHERE FATHARREFNO = @FatFisRefNo),0)";
                                commandOtv.Transaction = myTrans;
                                commandOtv.Parameters.Add(new SqlParameter("@FatFisRefNo", SqlDbType.Int)).Value = IntFATHARREFNO;
                                decimal aktarimda_eklenen_satir_tevkifat_tutar = Convert.ToDecimal(commandOtv.ExecuteScalar());
                                commandOtv.Dispose();


                                // Rebuilds the payable amount from what was written. For example,
                                // rows 1000, discounts 100, KDV 162, header withholding 0 and row
                                // total 0 give 1000 - 100 + 162 - 0 + 0 = 1062.
                                decimal hesaplanan_fatura_KDV_dahil_tutar = aktarimda_eklenen_satir_tutarı - aktarimda_eklenen_satir_KDV_tutar + aktarimda_eklenen_satir_KDV_tutar2 - tevkifatToplamTutari + aktarimda_eklenen_satir_tevkifat_tutar;


                                decimal fatura_tutar_kontrol = invoice.LegalMonetaryTotal.PayableAmount.Value;

                                // A rounding record is allowed for only two vknTckn values: within
                                // 0.5 for one and within 0.9 for the other. For every other
                                // vknTckn, any gap goes straight to the check below.
                                bool yuvarlamaYapilsinMi = false;
                                if (vknTckn == "6440009046")
                                {
                                    if (Math.Abs(fatura_tutar_kontrol - hesaplanan_fatura_KDV_dahil_tutar) <= 0.5m)
                                        yuvarlamaYapilsinMi = true;
                                }
                                else if (vknTckn == "1790617537")
                                {
                                    if (Math.Abs(fatura_tutar_kontrol - hesaplanan_fatura_KDV_dahil_tutar) <= 0.9m)
                                        yuvarlamaYapilsinMi = true;
                                }

                                // The gap is booked as a bottom-of-invoice addition when the
                                // invoice payable is higher and as a reduction when it is lower.
                                // For example, 1062.40 against 1062.00 sends KdvAltiIlave 0.40 and
                                // KdvAltiIndirim 0.
                                if ((Math.Abs(fatura_tutar_kontrol - hesaplanan_fatura_KDV_dahil_tutar) > 0) && yuvarlamaYapilsinMi)
                                {
                                    //Yuvarlama işlemi
                                    decimal kdvAlttaYuvarlama = fatura_tutar_kontrol - hesaplanan_fatura_KDV_dahil_tutar;

                                    SqlCommand commandyuvarlama = conn.CreateCommand();
                                    commandyuvarlama.CommandType = CommandType.StoredProcedure;
                                    commandyuvarlama.CommandText = "sp_Yuvarlama_Kayit";
                                    commandyuvarlama.Transaction = myTrans;

                                    commandyuvarlama.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = invoice.IssueDate ?? (object)DBNull.Value;
                                    commandyuvarlama.Parameters.Add(new SqlParameter("@FatFisRefNo", SqlDbType.Int)).Value = IntFATHARREFNO;
                                    commandyuvarlama.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = ErpCariKodu ?? (object)DBNull.Value;
                                    commandyuvarlama.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = invoice.ID ?? (object)DBNull.Value;
                                    commandyuvarlama.Parameters.Add(new SqlParameter("@KdvAltiIlave", SqlDbType.Decimal)).Value = fatura_tutar_kontrol > hesaplanan_fatura_KDV_dahil_tutar ? Math.Abs(kdvAlttaYuvarlama) : 0;
                                    commandyuvarlama.Parameters.Add(new SqlParameter("@KdvAltiIndirim", SqlDbType.Decimal)).Value = fatura_tutar_kontrol < hesaplanan_fatura_KDV_dahil_tutar ? Math.Abs(kdvAlttaYuvarlama) : 0;
                                    commandyuvarlama.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                    commandyuvarlama.ExecuteNonQuery();
                                    commandyuvarlama.Parameters.Clear();
                                    commandyuvarlama.Dispose();


                                    // The computed total is moved onto the invoice payable, so the
                                    // payable difference below becomes 0 after a rounding record.
                                    hesaplanan_fatura_KDV_dahil_tutar = hesaplanan_fatura_KDV_dahil_tutar + kdvAlttaYuvarlama;
                                }

                                // Four absolute differences are compared with a fixed 0.5 limit.
                                // For example, rows 1000 against XML 1000.70 gives 0.70, which
                                // throws; the catch then rolls back every write of this invoice
                                // and logs the message from TutarHataMesaji.
                                decimal fatura_tutar_fark = Math.Abs(aktarimda_eklenen_satir_tutarı - faturadanGelenKdvHaricTutar);
                                decimal fatura_kdv_tutar_fark = Math.Abs(aktarimda_eklenen_satir_KDV_tutar - faturadanGelenKdvTutar);
                                decimal fatura_kdv_tutar_fark1 = Math.Abs(aktarimda_eklenen_satir_KDV_tutar2 - faturadanGelenKdvTutar1);
                                decimal fatura_kdv_toplam_tutar_fark = Math.Abs(hesaplanan_fatura_KDV_dahil_tutar - fatura_tutar_kontrol);

                                if (fatura_tutar_fark > 0.5m || fatura_kdv_tutar_fark > 0.5m || fatura_kdv_tutar_fark1 > 0.5m || fatura_kdv_toplam_tutar_fark > 0.5m)
                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(invoice.ID, fatura_kdv_tutar_fark, fatura_tutar_fark, fatura_kdv_tutar_fark1, fatura_kdv_toplam_tutar_fark));
                                #endregion
                                #endregion
                            }

                            // The ERP transaction is committed first; only then are the entity
                            // flags set and saved, so the grid refresh in finally shows the
                            // invoice as transferred.
                            myTrans.Commit();
                            myTrans.Dispose();
                            item.Erpye_Aktarildi_Mi = true;
                            // Archiving on transfer follows the
                            // EfaturalarAktarildiktanSonraArsiveKaldirilsinMi setting; otherwise
                            // Arsivlendi_Mi is left as it was.
                            if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                            {
                                item.Arsivlendi_Mi = true;
                            }
                            item.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                            // SaveChanges runs once per committed invoice and persists the flags
                            // and the user name for this item.
                            eFinansEnt.SaveChanges();
                            basariliListe.Add(item.Id);
                        }
                        else
                        {
                            // A null parse result ends the invoice here with a rollback and no log
                            // entry, and the invoice stays unmarked.
                            myTrans.Rollback();
                            myTrans.Dispose();
                        }
                        #endregion
                    }
                    catch (Exception exception)
                    {
                        // A committed or rolled-back SqlTransaction has a null Connection, so this
                        // check keeps Rollback from being called on a transaction that has already
                        // ended, for example when SaveChanges throws after Commit.
                        if (myTrans.Connection != null)
                            myTrans.Rollback();
                        myTrans.Dispose();

                        // The setting only decides the first argument passed to
                        // Logger.WriteLineError; in both cases the log line carries the Ettn
                        // number and vknTckn, and the loop continues with the next invoice.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                            Logger.WriteLineError(true, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + vknTckn, exception);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + vknTckn, exception);
                    }
                }
                // Reached after every invoice has been tried, whether each one succeeded or not;
                // failures appear only in the log, not in this message.
                frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);

                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                #endregion
            }
            catch (Exception exception)
            {
                // Failures outside the per-invoice try land here: opening the connection, querying
                // the entities, or an error while showing progress. The progress form is disposed
                // here and kapatilsinMi is cleared to match.
                frmIslemBilgisi.Dispose();
                kapatilsinMi = false;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception);
            }
            finally
            {
                // The shared connection is closed whatever happened, and the form is enabled
                // again.
                if (conn != null && conn.State != ConnectionState.Closed)
                    conn.Close();
                conn = null;
                if (kapatilsinMi) frmIslemBilgisi.Dispose();
                form.Enabled = true;
                // The grid is refilled inside the LutfenBekleyiniz scope, which is disposed when
                // the using block ends, so the user sees the new transfer flags of the committed
                // invoices.
                using (new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucGelenFatura.GridiDoldur();
                }
            }

            #endregion
        }
    }
}
