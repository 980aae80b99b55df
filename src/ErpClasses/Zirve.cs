/*
 * Moves the selected incoming e-invoices from a grid into an ERP SQL Server database. For each
 * chosen Id it loads the entity record, reads and parses the invoice XML, and resolves seller and
 * item mappings through OrtakMethodlar.EslestirmeleriAyarla. It then writes, inside one SQL
 * transaction per invoice, a header through sp_Fatura_Kayit, the lines through
 * sp_Fatura_Detay_Kayit, an optional payment-instruction update, and an optional comparison of the
 * written totals against the XML totals. A successful invoice is committed and flagged as
 * transferred in the entity context. A failing one is rolled back and logged, and the loop
 * continues. One SQL connection serves the whole run, the calling form stays disabled until the
 * finally block, and the grid is refreshed at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Data.SqlClient;
using selveLin.Tools;
using selveLin.Classes;
using selveLin.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Keeps no fields, so each call works only on its arguments, the Ayarlar settings and the
    /// databases they reach.
    /// </summary>
    public class Zirve
    {

        /// <summary>
        /// Runs the whole transfer on the UI thread and blocks while it runs. gvDocumentList
        /// supplies the selection, lanraVoEnt is used for reads and for the SaveChanges after each
        /// committed invoice, form is disabled for the duration, and ucGelenFatura.GridiDoldur
        /// reloads the list at the end so new statuses appear.
        /// </summary>
        public void FaturalariAktar(Tools.ucCommonGrid ucGelenFatura, Tools.Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList)
        {
            // A row qualifies only when its Secili cell is true and its ErpyeAktarildiMi text is
            // not "EVET". When EfaturaRedEdilenFaturalarErpyeAlinsin is off, its CevapKodu must
            // also differ from 4. Because of short-circuiting, CevapKodu is not read while that
            // setting is on. The casts require Secili to hold a bool and Id and CevapKodu to hold
            // ints.
            var faturaIdleri = (from c in gvDocumentList.Rows where (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET" select (int)c.Cells["Id"].Value).ToList();

            // ToList never returns null, so in practice this branch fires only when no grid row
            // qualified. It then warns and returns before anything is opened or disabled.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Any answer other than Yes leaves the method without touching the form or either
            // database.
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // sayac counts only the invoices whose XML parsed, and it drives the progress text
                // and percentage.
                int sayac = 0;
                // The form is re-enabled in the finally block, so every exit path after this point
                // restores it.
                form.Enabled = false;
                var frmIslemBilgisi = new frmIslemBilgisi();
                frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
                // Cleared only by the outer catch, which has already disposed the progress form.
                // The finally block then knows not to dispose it a second time.
                bool hataYok = true;

                // Receives the Id of each invoice after its transaction commits and its entity
                // changes are saved.
                var donecekListe = new List<int>();
                // A single connection is shared by every invoice in this run. Each invoice gets
                // its own transaction on it.
                SqlConnection connection = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
                try
                {
                    // If opening fails, the outer catch logs the error and no invoice is
                    // processed.
                    connection.Open();
                    // No ordering is applied, so invoices are processed in the order the query
                    // returns them, not the grid order. The Count of this list is the denominator
                    // of the progress bar.
                    var gelenFaturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                    foreach (eF_Gelen_Faturalar rowG in gelenFaturalar)
                    {
                        // Declared outside the try block so the catch can include it in the log.
                        // It is still "" when the failure happens before the XML is parsed.
                        string sellerVknTckn = "";
                        // One transaction per invoice means a failure rolls back only that
                        // invoice's ERP rows. Invoices committed earlier stay in place.
                        var trans = connection.BeginTransaction();
                        try
                        {
                            XmlDocument xDoc = new XmlDocument();
                            // The stored file path is preferred.
                            string xmlYolu = rowG.Xml_Dosya_Yolu;                            
                            // Used only when no path is stored but a positive Xml_Dosya_Id exists.
                            // One (Xml_Dosya_Id, Ettn_Numarasi) pair is passed to
                            // GenelMethodlar.XmlDosyalariniGetir, and Item2 of the first result is
                            // taken as the path.
                            if (string.IsNullOrEmpty(xmlYolu) && rowG.Xml_Dosya_Id != null && rowG.Xml_Dosya_Id.Value > 0)
                            {
                                var i = new List<Tuple<int, String>>() { new Tuple<int,string>(rowG.Xml_Dosya_Id.Value, rowG.Ettn_Numarasi) };
                                var l = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, i);
                                xmlYolu = l[0].Item2;
                            }
                            // A missing file, an empty path or malformed XML throws here. The
                            // inner catch then rolls back and logs the invoice.
                            xDoc.Load(xmlYolu);
                            var currentInvoice = XmliModeleDonustur.FaturayaDonustur(xDoc);
                            // A null result commits nothing, marks nothing and logs nothing. The
                            // invoice stays selectable on the next run, and its transaction is
                            // rolled back and disposed.
                            if (currentInvoice != null)
                            {
                                // The seller's identifier drives the mapping lookup, the
                                // seller-specific branches below, the totals-check exclusion list
                                // and the log text.
                                sellerVknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(currentInvoice);
                                // temp is never filled in this method, so every detail row passes
                                // the check in the line loop. Only the zero-quantity test filters
                                // rows.
                                DataTable temp = new DataTable();
                                sayac++;
                                // The percentage uses integer division. Example: the 3rd parsed
                                // invoice of 4 loaded gives 3*100/4 = 75. Invoices that fail to
                                // parse are not counted, so the bar may stay below 100 until the
                                // final "İşlem tamamlandı" update.
                                frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + rowG.Fatura_Numarasi + "  " + sayac + "/" + gelenFaturalar.Count(), sayac * 100 / gelenFaturalar.Count, true);
                                var hataOlustuMu = false;
                                // Mapping runs on the same connection and transaction, so anything
                                // it writes is undone by a rollback of this invoice. From the
                                // returned tuple, Item1 is the detail table, Item2 the seller's
                                // ERP account code and Item5 the payment instruction.
                                var sellerResult = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Zirve, lanraVoEnt, sellerVknTckn, currentInvoice, connection, trans, frmIslemBilgisi, false, out hataOlustuMu);
                                // A mapping error shows the progress form, rolls back and moves to
                                // the next invoice. Nothing is logged here, and the record stays
                                // unmarked so it can be selected again.
                                if (hataOlustuMu)
                                {
                                    frmIslemBilgisi.Show();
                                    trans.Rollback();
                                    trans.Dispose();
                                    continue;
                                }
                                var dtInvoiceDetail = sellerResult.Item1;
                                var sellerErpAccountCode = sellerResult.Item2;
                                var odemeTalimati = sellerResult.Item5;

                                // siraNo stays 0 when the header is not written, that is, when the
                                // detail table is null or has no rows.
                                int siraNo = 0;
                                decimal otv01 = 0;
                                decimal otv10 = 0;
                                decimal otv80 = 0;
                                decimal otv180 = 0;
                                decimal otvMTutar = 0;
                                decimal otvPoset = 0;
                                // otvM will hold the first non-null rate among subtotals whose
                                // type is in GenelMethodlar.otvVergiKodlari. otvMT will hold the
                                // summed amount of those subtotals.
                                decimal otvM = 0;
                                decimal otvMT = 0;
                                // The header is written only when mapping produced at least one
                                // detail row.
                                if (dtInvoiceDetail != null && dtInvoiceDetail.Rows.Count > 0)
                                {
                                    SqlCommand cmd = connection.CreateCommand();
                                    cmd.CommandType = CommandType.StoredProcedure;
                                    cmd.CommandTimeout = 60;
                                    cmd.CommandText = "sp_Fatura_Kayit";
                                    // SqlClient rejects commands on a connection with a pending
                                    // local transaction unless the command is given that
                                    // transaction. Every command in this loop therefore sets it.
                                    cmd.Transaction = trans;
                                    // Takes the TaxExemptionReason of a kdv0015 subtotal that has
                                    // a zero amount and a non-empty reason. The break leaves only
                                    // the inner loop, so a qualifying subtotal in a later TaxTotal
                                    // overwrites an earlier one. Example: reasons A then B in two
                                    // TaxTotals gives B.
                                    string iskonto0015Kodu = "";

                                    foreach (TaxTotal TaxTotals in currentInvoice.TaxTotals)
                                    {
                                        foreach (TaxSubtotal TaxSubTotals in TaxTotals.TaxSubtotals)
                                        {
                                            if (TaxSubTotals.TaxAmount != null && TaxSubTotals.TaxAmount.Value == 0 && TaxSubTotals.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(TaxSubTotals.TaxCategory.TaxExemptionReason))
                                            {
                                                iskonto0015Kodu = TaxSubTotals.TaxCategory.TaxExemptionReason;
                                                break;
                                            }
                                        }
                                    }

                                    // Picks the first payment means that has a due date. Its
                                    // PaymentDueDate string goes into a DateTime parameter, so
                                    // SqlClient converts it at execution, and text that cannot be
                                    // converted fails the invoice.
                                    var pm = currentInvoice.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                    // The ?? DBNull.Value pattern sends SQL NULL instead of
                                    // omitting the parameter when a model value is null.
                                    cmd.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = sellerErpAccountCode ?? (object)DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = currentInvoice.UUID ?? (object)DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = sellerVknTckn ?? (object)DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = currentInvoice.ProfileID ?? (object)DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = currentInvoice.InvoiceTypeCode ?? (object)DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = currentInvoice.ID ?? (object)DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = currentInvoice.IssueDate ?? (object)DBNull.Value; ;
                                    cmd.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = pm != null ? pm.PaymentDueDate : DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = currentInvoice.LegalMonetaryTotal != null && currentInvoice.LegalMonetaryTotal.LineExtensionAmount != null ? currentInvoice.LegalMonetaryTotal.LineExtensionAmount.Value : DBNull.Value;
                                    // Sums line-level allowance amounts at positions 0 through 5
                                    // of each line's AllowanceCharges, one query per position.
                                    // Entries beyond the sixth are not counted. Example: one line
                                    // with amounts 5 and 3 and another with 2 gives 10.
                                    decimal iskonto = 0;
                                    iskonto += currentInvoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                    iskonto += currentInvoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                    iskonto += currentInvoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                    iskonto += currentInvoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                    iskonto += currentInvoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                    iskonto += currentInvoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);
                                    // Used only when no line allowance was found. The document's
                                    // AllowanceTotalAmount is then taken if it is positive,
                                    // otherwise 0.
                                    if (iskonto == 0)
                                        iskonto = currentInvoice.LegalMonetaryTotal != null && currentInvoice.LegalMonetaryTotal.AllowanceTotalAmount != null && currentInvoice.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? currentInvoice.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                    cmd.Parameters.Add(new SqlParameter("@ToplamIskonto", SqlDbType.Decimal)).Value = iskonto;
                                    // The header rate is sent as a fixed 0. Per-line rates travel
                                    // with the detail rows.
                                    cmd.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;
                                    foreach (TaxTotal vergiToplam in currentInvoice.TaxTotals)
                                    {
                                        // Sorts VAT amounts into buckets by exact rate 0, 1, 8/10
                                        // or 18/20. VAT at any other rate is left out of
                                        // @VergiTutari.
                                        // TaxAmount must be non-null here, unlike the checks used
                                        // elsewhere.
                                        List<TaxSubtotal> kdvList = vergiToplam.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                        if (kdvList != null && kdvList.Count > 0)
                                        {
                                            foreach (TaxSubtotal row in kdvList)
                                            {
                                                otv01 += row.Percent == 0 ? row.TaxAmount.Value : 0;
                                                otv10 += row.Percent == 1 ? row.TaxAmount.Value : 0;
                                                otv80 += row.Percent == 8 || row.Percent == 10 ? row.TaxAmount.Value : 0;
                                                otv180 += row.Percent == 18 || row.Percent == 20 ? row.TaxAmount.Value : 0;
                                            }
                                        }
                                    }
                                    // Withholding defaults are an empty code, rate 0 and amount 0
                                    // when the invoice carries none.
                                    string tevTipi = "";
                                    decimal tevOran = 0, tutar = 0;
                                    if (currentInvoice.WithholdingTaxTotals != null && currentInvoice.WithholdingTaxTotals.Count > 0)
                                    {
                                        // The code and rate come only from the first subtotal of
                                        // the first WithholdingTaxTotal.
                                        tevTipi = currentInvoice.WithholdingTaxTotals[0].TaxSubtotals != null && currentInvoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory != null && currentInvoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme != null ? currentInvoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode : "";
                                        tevOran = currentInvoice.WithholdingTaxTotals[0].TaxSubtotals != null && currentInvoice.WithholdingTaxTotals[0].TaxSubtotals[0].Percent != null ? currentInvoice.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.Value : 0;
                                        // The amount is summed over every WithholdingTaxTotal,
                                        // treating a missing TaxAmount as 0.
                                        tutar = currentInvoice.WithholdingTaxTotals.Sum(x => (x.TaxAmount != null ? x.TaxAmount.Value : 0));
                                    }
                                    // Fallback when no withholding amount was found. Regular
                                    // TaxTotals are searched for subtotals of type
                                    // TevkifatTipleri.tevkifat9015 and reported under code
                                    // tevkifat650, with the first non-null percent as the rate and
                                    // the summed amounts as the total.
                                    if (tutar == 0 && currentInvoice.TaxTotals != null && currentInvoice.TaxTotals.Count > 0)
                                    {
                                        List<TaxSubtotal> taxSubTotalList = new List<TaxSubtotal>();
                                        currentInvoice.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && y.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu)));
                                        if (taxSubTotalList.Count > 0)
                                        {
                                            tevTipi = TevkifatTipleri.tevkifat650.kodu;
                                            tevOran = taxSubTotalList.FirstOrDefault(x => x.Percent != null).Percent.Value;
                                            tutar = taxSubTotalList.Sum(x => (x.TaxAmount != null ? x.TaxAmount.Value : 0));
                                        }
                                    }
                                    List<TaxSubtotal> taxSuptotalOtvList = new List<TaxSubtotal>();
                                    // Collects every subtotal, across all TaxTotals, whose tax
                                    // type code is listed in GenelMethodlar.otvVergiKodlari.
                                    currentInvoice.TaxTotals.ForEach(x => taxSuptotalOtvList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && GenelMethodlar.otvVergiKodlari.Contains(y.TaxCategory.TaxScheme.TaxTypeCode))));
                                    // Reads 0 when no such subtotal exists or none has a percent.
                                    otvM = taxSuptotalOtvList.Count > 0 ? taxSuptotalOtvList.FirstOrDefault(x => x.Percent != null) is null ? 0 : taxSuptotalOtvList.FirstOrDefault(x => x.Percent != null).Percent.Value : 0;
                                    otvMT = taxSuptotalOtvList.Count > 0 ? taxSuptotalOtvList.Sum(x => (x.TaxAmount != null ? x.TaxAmount.Value : 0)) : 0;
                                    
                                    cmd.Parameters.Add(new SqlParameter("@TevkifatKodu", SqlDbType.NVarChar)).Value = tevTipi;
                                    cmd.Parameters.Add(new SqlParameter("@TevkifatOrani", SqlDbType.Decimal)).Value = tevOran;
                                    cmd.Parameters.Add(new SqlParameter("@TevkifatTutar", SqlDbType.Decimal)).Value = tutar;
                                    // Sends 0 when the invoice has no PricingExchangeRate. The
                                    // same rule is repeated for every line.
                                    cmd.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = currentInvoice.PricingExchangeRate != null ? currentInvoice.PricingExchangeRate.CalculationRate : 0;
                                    // The header tax amount is the sum of the four rate buckets
                                    // built above.
                                    cmd.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = otv01 + otv10 + otv80 + otv180;
                                    cmd.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = currentInvoice.LegalMonetaryTotal != null && currentInvoice.LegalMonetaryTotal.PayableAmount != null ? currentInvoice.LegalMonetaryTotal.PayableAmount.Value : DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = currentInvoice.DocumentCurrencyCode.Name ?? (object)DBNull.Value; ;
                                    // Only the first three invoice notes are sent, and each
                                    // missing one becomes NULL.
                                    cmd.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = (currentInvoice.Notes != null && currentInvoice.Notes.Count > 0 && currentInvoice.Notes.ElementAtOrDefault(0) != null) ? currentInvoice.Notes[0] : DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = (currentInvoice.Notes != null && currentInvoice.Notes.Count > 0 && currentInvoice.Notes.ElementAtOrDefault(1) != null) ? currentInvoice.Notes[1] : DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = (currentInvoice.Notes != null && currentInvoice.Notes.Count > 0 && currentInvoice.Notes.ElementAtOrDefault(2) != null) ? currentInvoice.Notes[2] : DBNull.Value;
                                    // Receives "" when no exemption reason was found, because the
                                    // ?? only catches null.
                                    cmd.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = iskonto0015Kodu ?? (object)DBNull.Value;
                                    cmd.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                    // The procedure returns the new header's number through
                                    // @DonusDegeri. That number links the lines and is the key of
                                    // the later FATURA and FATURA_ALT queries.
                                    SqlParameter outputIdParam = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                    outputIdParam.Direction = ParameterDirection.Output;
                                    cmd.Parameters.Add(outputIdParam);
                                    cmd.ExecuteNonQuery();
                                    // siraNo is read after execution and used both as @FatSiraNo
                                    // for each line and as SIRANO or FATREF in the follow-up SQL.
                                    siraNo = (int)(cmd.Parameters["@DonusDegeri"].Value ?? 0);
                                    cmd.Parameters.Clear();
                                    cmd.Dispose();
                                }

                                // Incremented for every detail row, including skipped
                                // zero-quantity ones, so line numbers can have gaps. Example:
                                // quantities 2, 0, 5 are written with @SiraNumarasi 1 and 3.
                                int detaySiraNo = 1;
                                // Declared per invoice, so the full-ÖTV assignment described below
                                // can happen once for each invoice.
                                bool otvMTAtandi = false;
                                foreach (DataRow itemRow in dtInvoiceDetail.AsEnumerable())
                                {
                                    if (temp == null || temp.Rows.Count == 0)
                                    {
                                        // The quantity column must hold a decimal. Rows with
                                        // quantity 0 are not written, but they still consume a
                                        // line number.
                                        if ((decimal)itemRow["XmlUrunMiktari"] != 0)
                                        {
                                            SqlCommand cmd2 = connection.CreateCommand();
                                            cmd2.CommandType = CommandType.StoredProcedure;
                                            cmd2.CommandText = "sp_Fatura_Detay_Kayit";
                                            cmd2.Transaction = trans;
                                            // Ties each line to the header created by
                                            // sp_Fatura_Kayit in the same transaction.
                                            cmd2.Parameters.Add(new SqlParameter("@FatSiraNo", SqlDbType.Int)).Value = siraNo;
                                            cmd2.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = currentInvoice.UUID ?? (object)DBNull.Value;
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = currentInvoice.InvoiceTypeCode ?? (object)DBNull.Value;
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = currentInvoice.ID ?? (object)DBNull.Value;
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = currentInvoice.IssueDate ?? (object)DBNull.Value;
                                            cmd2.Parameters.Add(new SqlParameter("@SiraNumarasi", SqlDbType.Int)).Value = detaySiraNo;
                                            // Line values such as FaturaTuru, ErpUrunKodu and
                                            // ErpBirimKod come from the mapping table rather than
                                            // from the parsed invoice.
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.Int)).Value = (int)itemRow["FaturaTuru"];
                                            cmd2.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = sellerErpAccountCode ?? (object)DBNull.Value;
                                            cmd2.Parameters.Add(new SqlParameter("@ErpUrunKodu", SqlDbType.NVarChar)).Value = itemRow["ErpUrunKodu"];
                                            cmd2.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = itemRow["XmlUrunMiktari"];
                                            cmd2.Parameters.Add(new SqlParameter("@BirimKodu", SqlDbType.NVarChar)).Value = itemRow["ErpBirimKod"];
                                            cmd2.Parameters.Add(new SqlParameter("@BirimFiyat", SqlDbType.Decimal)).Value = itemRow["XmlBirimFiyat"];
                                            // The six discount rates and amounts, at line and at
                                            // invoice-bottom level, are passed straight from the
                                            // mapping table columns.
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoOrani1", SqlDbType.Decimal)).Value = itemRow["XmlIskontoOrani1"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoOrani2", SqlDbType.Decimal)).Value = itemRow["XmlIskontoOrani2"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoOrani3", SqlDbType.Decimal)).Value = itemRow["XmlIskontoOrani3"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoOrani4", SqlDbType.Decimal)).Value = itemRow["XmlIskontoOrani4"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoOrani5", SqlDbType.Decimal)).Value = itemRow["XmlIskontoOrani5"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoOrani6", SqlDbType.Decimal)).Value = itemRow["XmlIskontoOrani6"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = itemRow["XmlIskontoTutari1"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = itemRow["XmlIskontoTutari2"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = itemRow["XmlIskontoTutari3"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = itemRow["XmlIskontoTutari4"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = itemRow["XmlIskontoTutari5"];
                                            cmd2.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = itemRow["XmlIskontoTutari6"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani1", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoOrani1"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani2", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoOrani2"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani3", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoOrani3"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani4", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoOrani4"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani5", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoOrani5"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani6", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoOrani6"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari1", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoTutari1"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari2", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoTutari2"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari3", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoTutari3"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari4", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoTutari4"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari5", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoTutari5"];
                                            cmd2.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari6", SqlDbType.Decimal)).Value = itemRow["XmlFaturaAltiIskontoTutari6"];
                                            cmd2.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = itemRow["XmlVergiOrani"];
                                            // For the seller whose identifier equals this literal,
                                            // each line's tax amount is replaced by otv01, the
                                            // rate-0 bucket total, whatever the line's own value.
                                            if (sellerVknTckn == "1790617537")
                                                cmd2.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = otv01;
                                            else
                                                cmd2.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = itemRow["XmlVergiTutari"] == null ? otv01 : itemRow["XmlVergiTutari"];
                                            // A line with a zero ÖTV rate inherits the
                                            // invoice-level rate otvM.
                                            cmd2.Parameters.Add(new SqlParameter("@OtvOrani", SqlDbType.Decimal)).Value = (decimal)itemRow["XmlOtvOrani"] == 0 ? otvM : itemRow["XmlOtvOrani"];
                                            decimal otvMR = (decimal)itemRow["XmlOtvTutari"];
                                            // When the line carries no ÖTV, the invoice total ÖTV
                                            // is used. For most suppliers only the first such line
                                            // receives the full otvMT, so the line totals match the
                                            // invoice's ÖTV.
                                            if (otvMR == 0)
                                            {
                                                // For the seller with this literal identifier,
                                                // invoice ÖTV is spread over 'LT' lines in
                                                // proportion to their quantity. Example: otvMT 100
                                                // with LT lines of 30 and 70 gives 30 and 70. Lines
                                                // in other units get 0, and topLit 0 gives 0
                                                // everywhere.
                                                if (sellerVknTckn == "8590539021")
                                                {
                                                    decimal topLit = dtInvoiceDetail.Select("ErpBirimKod = 'LT'").Sum(x => (decimal)x["XmlUrunMiktari"]);
                                                    otvMR = itemRow["ErpBirimKod"].ToString() == "LT" && topLit > 0 ? otvMT / topLit * (decimal)itemRow["XmlUrunMiktari"] : 0;
                                                }
                                                else
                                                {
                                                    otvMR = otvMTAtandi ? 0 : otvMT;
                                                    otvMTAtandi = true;
                                                }
                                            }
                                            cmd2.Parameters.Add(new SqlParameter("@OtvTutari", SqlDbType.Decimal)).Value = otvMR;
                                            // Line-level withholding is always sent empty.
                                            // Withholding is reported only on the header.
                                            cmd2.Parameters.Add(new SqlParameter("@SatirTevkifatOrani", SqlDbType.Decimal)).Value = 0;
                                            cmd2.Parameters.Add(new SqlParameter("@SatirTevkifatKodu", SqlDbType.NVarChar)).Value = "";
                                            cmd2.Parameters.Add(new SqlParameter("@SatirTevkifatTutar", SqlDbType.Decimal)).Value = 0;
                                            cmd2.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = currentInvoice.DocumentCurrencyCode.Name ?? (object)DBNull.Value; ;
                                            cmd2.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = currentInvoice.PricingExchangeRate != null ? currentInvoice.PricingExchangeRate.CalculationRate : 0;
                                            // Note and description text are passed as stored in
                                            // the mapping table.
                                            cmd2.Parameters.Add(new SqlParameter("@SatirNotu", SqlDbType.NVarChar)).Value = itemRow["XmlSatirNot1"];
                                            cmd2.Parameters.Add(new SqlParameter("@SatirAciklamasi", SqlDbType.NVarChar)).Value = itemRow["XmlUrunAciklama"];
                                            cmd2.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                            cmd2.ExecuteNonQuery();
                                            cmd2.Parameters.Clear();
                                            cmd2.Dispose();
                                        }
                                    }
                                    detaySiraNo++;
                                }
                                // Runs only when mapping supplied a payment instruction. Its
                                // description is looked up in ISLEMKOD for module 61, then written
                                // with the code to the header row by SIRANO and to its lines
                                // through the header's P_ID. With no matching ISLEMKOD row, @TURAC
                                // is NULL.
                                if (!string.IsNullOrEmpty(odemeTalimati))
                                {
                                    SqlCommand cmd3 = connection.CreateCommand();
                                    cmd3.CommandType = CommandType.Text;
                                    cmd3.CommandTimeout = 60;
                                    string sqlCmd = "";
                                    sqlCmd += "DECLARE @TURAC NVARCHAR(100)";
                                    sqlCmd += " SET @TURAC = (SELECT TOP 1 ACIKLAMA FROM ISLEMKOD WHERE ISLEMKODU = @OdemeTalimati AND MODULKODU = 61)";
                                    // The @SiraNo and @OdemeTalimati values are passed as
                                    // parameters rather than joined into the SQL text.
                                    sqlCmd += @" UPDATE FATURA SET TURAC = @TURAC, TUR = @OdemeTalimati WHERE SIRANO = @SiraNo";
                                    sqlCmd += @" UPDATE FATURA_ALT SET TURAC = @TURAC, TUR = @OdemeTalimati WHERE P_ID = (SELECT P_ID FROM FATURA WHERE SIRANO = @SiraNo)";
                                    cmd3.CommandText = sqlCmd;
                                    cmd3.Parameters.Add(new SqlParameter("@OdemeTalimati", SqlDbType.NVarChar)).Value = odemeTalimati;
                                    cmd3.Parameters.Add(new SqlParameter("@SiraNo", SqlDbType.Int)).Value = siraNo;
                                    cmd3.Transaction = trans;
                                    cmd3.ExecuteNonQuery();
                                    cmd3.Dispose();
                                }
                                // The setting is a comma-separated list. Split does not trim, so
                                // an entry counts only when it matches the seller's identifier
                                // exactly, spaces included.
                                var erpAltTutarKontrol = Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',');
                                if (!erpAltTutarKontrol.Contains(sellerVknTckn))
                                {
                                    // The check also depends on a per-connection setting. A
                                    // missing row or empty value turns the check on, while any
                                    // other value goes through bool.Parse, which throws for text
                                    // other than true or false and so fails the invoice.
                                    var baglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 1, 0);
                                    var erpBaglantiAyar = lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Where(s => s.Erp_Baglanti_Id == baglanti.Id && s.Ayar_Adi == "Aktarim_Sirasinda_Tutar_Kontrolu_Aktif_Mi").FirstOrDefault();
                                    bool erpAltTutarKontrolUygula = erpBaglantiAyar != null && !string.IsNullOrEmpty(erpBaglantiAyar.Ayar_Degeri) ? bool.Parse(erpBaglantiAyar.Ayar_Degeri) : true;
                                    if (erpAltTutarKontrolUygula)
                                    {
                                        decimal toplamIskontoTutar = 0, toplamIskontoKalemTutar = 0, toplamKdvTutar = 0, invoiceToplamKdvTutar = 0, toplamOtvTutar = 0;
                                        decimal invoiceIskontoToplamTutar = 0, invoiceGenelToplam = 0;
                                        decimal invoiceIskontoToplam = 0, amountDiff = 0, toplamIskontoDiff = 0, toplamKdvDiff = 0, totalDiff = 0;
                                        SqlCommand cmd4 = connection.CreateCommand();
                                        cmd4.CommandType = CommandType.Text;
                                        // Reads back the line amounts just written for this
                                        // header. The query runs inside the transaction, so the
                                        // uncommitted rows are visible. For each row it takes the
                                        // TL column when DOVIZC is 1 and the other column
                                        // otherwise.
                                        cmd4.CommandText = "SELECT isnull((SELECT sum(isnull((case when DOVIZC = 1 then TUTARTL else TUTARD end),0)) FROM FATURA_ALT with (nolock) WHERE FATREF = " + siraNo + "),0)";
                                        cmd4.Transaction = trans;
                                        toplamIskontoTutar = Convert.ToDecimal(cmd4.ExecuteScalar());
                                        cmd4.Dispose();
                                        // The written line amount total is compared with the
                                        // invoice's LineExtensionAmount.
                                        invoiceIskontoToplamTutar = currentInvoice.LegalMonetaryTotal.LineExtensionAmount.Value;
                                        // For these two literal seller identifiers the
                                        // line-discount comparison is skipped.
                                        // toplamIskontoKalemTutar and invoiceIskontoToplam both
                                        // stay 0, so their difference is 0.
                                        if (sellerVknTckn != "6440009046" && sellerVknTckn != "1190051027") 
                                        {
                                            SqlCommand cmd5 = connection.CreateCommand();
                                            cmd5.CommandType = CommandType.Text;
                                            cmd5.CommandText = "SELECT isnull((SELECT sum(isnull((case when DOVIZC = 1 then INDTL else INDD end),0)) FROM FATURA_ALT with (nolock) WHERE FATREF = " + siraNo + "),0)";
                                            cmd5.Transaction = trans;
                                            toplamIskontoKalemTutar = Convert.ToDecimal(cmd5.ExecuteScalar());
                                            cmd5.Dispose();
                                            // Rebuilds the invoice-side line discount with the
                                            // same first-six-positions rule used for
                                            // @ToplamIskonto.
                                            invoiceIskontoToplam = currentInvoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value)
                                                               + currentInvoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value)
                                                               + currentInvoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value)
                                                               + currentInvoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value)
                                                               + currentInvoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value)
                                                               + currentInvoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);
                                            decimal invseLNMonIskTotalAmt = currentInvoice.LegalMonetaryTotal != null && currentInvoice.LegalMonetaryTotal.AllowanceTotalAmount != null ? currentInvoice.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                            decimal invseAllownCrgAmt = currentInvoice.AllowanceCharges != null && currentInvoice.AllowanceCharges.Count > 0 ? currentInvoice.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                            // Document-level allowances are added only when both
                                            // they and AllowanceTotalAmount are positive and the
                                            // total exceeds them. Example: AllowanceTotalAmount
                                            // 15, document allowances 5, line discounts 10 gives
                                            // 10 + 5 = 15.
                                            if (invseLNMonIskTotalAmt > 0 && invseAllownCrgAmt > 0 && (invseLNMonIskTotalAmt - invseAllownCrgAmt) > 0)
                                                invoiceIskontoToplam += invseAllownCrgAmt;
                                            // With no line or document discount found,
                                            // AllowanceTotalAmount is used as is.
                                            if (invoiceIskontoToplam == 0)
                                                invoiceIskontoToplam = invseLNMonIskTotalAmt;
                                        }
                                        SqlCommand cmd6 = connection.CreateCommand();
                                        cmd6.CommandType = CommandType.Text;
                                        cmd6.CommandText = "SELECT isnull((SELECT sum(isnull((case when DOVIZC = 1 then KDVTL else KDVD end),0)) FROM FATURA_ALT with (nolock) WHERE FATREF = " + siraNo + "),0)";
                                        cmd6.Transaction = trans;
                                        toplamKdvTutar = Convert.ToDecimal(cmd6.ExecuteScalar());
                                        cmd6.Dispose();
                                        // Unlike the rate buckets, this sums every kdv0015
                                        // subtotal whatever its rate, skipping only null amounts.
                                        foreach (var vergiToplamKdv in currentInvoice.TaxTotals)
                                        {
                                            foreach (var drKdv in vergiToplamKdv.TaxSubtotals)
                                            {
                                                if (drKdv.TaxAmount != null && drKdv.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                    invoiceToplamKdvTutar += drKdv.TaxAmount.Value;
                                            }
                                        }
                                        SqlCommand cmd7 = connection.CreateCommand();
                                        cmd7.CommandType = CommandType.Text;
                                        cmd7.CommandText = "SELECT isnull((SELECT sum(isnull((case when DOVIZC = 1 then OTVTL else OTVD end),0)) FROM FATURA_ALT with (nolock) WHERE FATREF = " + siraNo + "),0)";
                                        cmd7.Transaction = trans;
                                        toplamOtvTutar = Convert.ToDecimal(cmd7.ExecuteScalar());
                                        cmd7.Dispose();
                                        // The ERP-side grand total is line amounts minus line
                                        // discounts plus VAT plus ÖTV, compared below with
                                        // PayableAmount.
                                        invoiceGenelToplam = toplamIskontoTutar - toplamIskontoKalemTutar + toplamKdvTutar + toplamOtvTutar;
                                        amountDiff = currentInvoice.LegalMonetaryTotal.PayableAmount.Value;
                                        toplamIskontoDiff = Math.Abs(toplamIskontoTutar - invoiceIskontoToplamTutar);
                                        // From here on toplamIskontoKalemTutar holds the absolute
                                        // discount difference, not the ERP discount sum. That
                                        // difference is what is tested and passed to the error
                                        // message.
                                        toplamIskontoKalemTutar = Math.Abs(toplamIskontoKalemTutar - invoiceIskontoToplam);
                                        toplamKdvDiff = Math.Abs(toplamKdvTutar - invoiceToplamKdvTutar);
                                        totalDiff = Math.Abs(invoiceGenelToplam - amountDiff);
                                        // Each of the four differences may be at most 0.05.
                                        // Example: ERP VAT 180.03 against XML VAT 180.10 differs
                                        // by 0.07, so the exception is thrown. The inner catch
                                        // then rolls the invoice back and logs the message built
                                        // by OrtakMethodlar.TutarHataMesaji.
                                        if (toplamIskontoDiff > 0.05m || toplamIskontoKalemTutar > 0.05m || toplamKdvDiff > 0.05m || totalDiff > 0.05m)
                                            throw new Exception(OrtakMethodlar.TutarHataMesaji(currentInvoice.ID, toplamIskontoKalemTutar, toplamIskontoDiff, toplamKdvDiff, totalDiff));
                                    }
                                }
                                // The ERP rows become permanent here, before the entity record is
                                // marked. A failure in SaveChanges therefore leaves ERP data
                                // committed while the record is still unmarked.
                                trans.Commit();
                                trans.Dispose();
                                // Marking the record keeps it out of the selection filter on later
                                // runs, once the grid is reloaded.
                                rowG.Erpye_Aktarildi_Mi = true;
                                // Archiving is applied only when the global setting asks for it.
                                if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                                {
                                    rowG.Arsivlendi_Mi = true;
                                }
                                rowG.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                                // Saved once per invoice, so records committed earlier keep their
                                // flags even if a later invoice fails.
                                lanraVoEnt.SaveChanges();
                                donecekListe.Add(rowG.Id);
                            }
                            else
                            {
                                // A null parse result ends the invoice without touching either
                                // database.
                                trans.Rollback();
                                trans.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            // After Commit or Rollback a SqlTransaction's Connection becomes null.
                            // This test skips a second rollback, for example when SaveChanges
                            // fails after the commit.
                            if (trans.Connection != null)
                                trans.Rollback();
                            trans.Dispose();
                            // The setting only changes the first argument passed to
                            // Logger.WriteLineError. The log text always names Ettn_Numarasi and
                            // the seller identifier.
                            if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                                Logger.WriteLineError(true, "Ettn Numarası : " + rowG.Ettn_Numarasi + " -- VknTckn : " + sellerVknTckn, ex, false);
                            else
                                Logger.WriteLineError(false, "Ettn Numarası : " + rowG.Ettn_Numarasi + " -- VknTckn : " + sellerVknTckn, ex, false);
                            // A failure in one invoice never stops the loop.
                            continue;
                        }
                    }
                    // Reached after the loop even when some invoices failed. Individual failures
                    // are visible only through the logger.
                    frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception e)
                {
                    // Catches failures outside the per-invoice handling, such as opening the
                    // connection or querying the entity context. The progress form is disposed
                    // here and hataYok is cleared so the finally block does not dispose it again.
                    frmIslemBilgisi.Dispose();                    
                    hataYok = false;
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), e, false);
                }
                finally
                {
                    // The connection is closed on every path, whether the loop completed or the
                    // outer catch ran.
                    if (connection != null && connection.State != ConnectionState.Closed)
                        connection.Close();
                    connection = null;
                    if (hataYok)
                        frmIslemBilgisi.Dispose();
                    // The grid is reloaded even after an error, so invoices committed before the
                    // failure show their new status.
                    form.Enabled = true;
                    using (var loader = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                    {
                        ucGelenFatura.GridiDoldur();
                    }
                }
            }
        }
    }
}
