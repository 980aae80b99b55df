/*
 * Copies the incoming e-invoices selected in a grid into an ERP database through stored
 * procedures, one SQL transaction per invoice. For each selected record the invoice XML is loaded
 * and converted to an Invoice model. Its supplier and lines are matched to ERP codes by
 * OrtakMethodlar.EslestirmeleriAyarla. A header row is written with sp_Fatura_Kayit and line rows
 * with sp_Fatura_Detay_Kayit. Totals read back from the ERP tables are then compared with the XML,
 * and the invoice is committed and flagged as transferred, or rolled back and logged so the loop
 * moves to the next invoice.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using selveLin.Classes;
using System.Data;
using selveLin.Tools;
using selveLin.Forms;

namespace selveLin.ErpClasses.Akinsoft
{
    /// <summary>
    /// Has no fields. All state used during a transfer lives in locals of FaturalariAktar, so one
    /// instance can run the method repeatedly.
    /// </summary>
    public class Akinsoft
    {
        /// <summary>
        /// ucGelenFatura is refilled at the end, lanraVoEnt reads the invoice records and saves
        /// their flags, form is disabled while the loop runs, and gvDocumentList supplies the
        /// selection. Nothing is returned; results reach the user through message boxes, the
        /// progress window and the log.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList)
        {
            // A row is taken when it is ticked in Secili, its ErpyeAktarildiMi text is not "EVET",
            // and either the setting allows rejected invoices or CevapKodu differs from 4. For
            // example, a ticked row with CevapKodu 4 is dropped while the setting is off. The
            // cells are cast directly, so each must hold an int or bool of the expected type.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                // An empty selection ends the method here with only a warning; no connection is
                // opened.
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Counts invoices whose XML converted to a model; it drives the progress text and
                // percentage.
                int sayac = 0;
                // Blocks the calling form for the whole run so the transfer cannot be started
                // again meanwhile; the finally block re-enables it.
                form.Enabled = false;
                frmIslemBilgisi frmIslemBilgisi = new frmIslemBilgisi();
                frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
                // Tells the finally block whether the progress window still needs disposing. The
                // outer catch disposes it itself and clears this flag.
                bool controlFormIstekGeldi = true;
                // Receives the Id of each invoice whose ERP transaction committed and whose flags
                // were saved.
                List<int> guncellenenFaturaIdleri = new List<int>();
                // One connection is shared by every invoice; isolation between invoices comes from
                // the separate transaction each one opens on it.
                SqlConnection connKontrol = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
                try
                {
                    // Opening happens outside the per-invoice try, so a failed open goes to the
                    // outer catch and no invoice is processed.
                    connKontrol.Open();
                    // Invoice records are fetched from the entity context by the selected ids. The
                    // count of this list is the denominator of the progress percentage.
                    List<eF_Gelen_Faturalar> gelenFaturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                    foreach (eF_Gelen_Faturalar efatura in gelenFaturalar)
                    {
                        // Declared before the inner try so the catch can log it; it is still ""
                        // when a failure happens before the supplier is read.
                        string vknTckn = "";
                        SqlConnection cnn = connKontrol;
                        // Every header insert, line insert and reconciliation query for this
                        // invoice runs in this transaction, so they are committed or rolled back
                        // together.
                        SqlTransaction trn = cnn.BeginTransaction();
                        try
                        {
                            #region Faturayı bu scopeda kaydediyoruz

                            XmlDocument xDoc = new XmlDocument();
                            // The stored path is preferred. When it is empty and a file id exists,
                            // the file is resolved through GenelMethodlar.XmlDosyalariniGetir with
                            // the id and Ettn, and Item2 of the first returned pair is used as the
                            // path.
                            string xmlDosyaYolu = efatura.Xml_Dosya_Yolu;
                            if (string.IsNullOrEmpty(xmlDosyaYolu) && efatura.Xml_Dosya_Id > 0)
                            {
                                xmlDosyaYolu = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>>() { new Tuple<int, string>(efatura.Xml_Dosya_Id.Value, efatura.Ettn_Numarasi) })[0].Item2;
                            }
                            // If no path could be found, Load receives an empty or null path and
                            // throws; the inner catch then rolls back and logs this invoice.
                            xDoc.Load(xmlDosyaYolu);
                            // A null result is handled in the else branch further down: the
                            // transaction is rolled back silently and the invoice is neither
                            // counted nor marked.
                            Invoice xml = XmliModeleDonustur.FaturayaDonustur(xDoc);
                            if (xml != null)
                            {
                                // The supplier tax number is used for matching, for the header
                                // parameter, for one line-tax special case and for the
                                // reconciliation skip list.
                                vknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(xml);
                                DataTable dtFaturaBaslik = new DataTable();

                                sayac++;
                                // The percentage uses integer division. For example, the 3rd of 7
                                // invoices gives 300 / 7 = 42.
                                frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + efatura.Fatura_Numarasi + "  " + sayac + "/" + gelenFaturalar.Count(), (sayac * 100) / gelenFaturalar.Count, true);

                                bool SatirDurum = false;
                                // Matching runs inside this invoice's connection and transaction.
                                // It returns the matched rows table (Item1) and the ERP party code
                                // (Item2), and it reports through SatirDurum.
                                var cariBilgileri = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Akinsoft, lanraVoEnt, vknTckn, xml, cnn, trn, frmIslemBilgisi, false, out SatirDurum);
                                // When SatirDurum comes back true, the progress window is shown
                                // again, the transaction is rolled back and the loop continues.
                                // The invoice is left unflagged and is not added to
                                // guncellenenFaturaIdleri.
                                if (SatirDurum == true)
                                {
                                    frmIslemBilgisi.Show();
                                    trn.Rollback();
                                    trn.Dispose();
                                    continue;
                                }
                                DataTable dtStokCari = cariBilgileri.Item1;
                                string cariKodu = cariBilgileri.Item2;

                                // Holds the header key returned by sp_Fatura_Kayit. It becomes
                                // @FatBlKodu on every line and the BLFTKODU/BLKODU filter of the
                                // reconciliation queries, and it stays 0 if no header is written.
                                int ERPFaturaKodu = 0;
                                // These four buckets split the VAT of 0015 subtotals by percent.
                                // Their sum is the header @VergiTutari, and the first bucket also
                                // feeds the line tax in one special case.
                                decimal VergiIntegration9015KDVTutari = 0;
                                decimal VergiIntegration9016KDVTutari = 0;
                                decimal VergiIntegration9017KDVTutari = 0;
                                decimal VergiIntegration9021KDVTutari = 0;

                                // The header is written only when matching produced at least one
                                // row.
                                if (dtStokCari != null && dtStokCari.Rows.Count > 0)
                                {
                                    #region Fatura Başlık Insert

                                    // The command must carry the open transaction, because
                                    // SqlClient refuses to run a command on a connection with a
                                    // pending transaction unless that transaction is assigned.
                                    SqlCommand cmd = cnn.CreateCommand();
                                    cmd.CommandType = CommandType.StoredProcedure;
                                    cmd.CommandTimeout = 60; //saniye
                                    cmd.CommandText = "sp_Fatura_Kayit";
                                    cmd.Transaction = trn;

                                    // Collects the VAT exemption reason sent as
                                    // @VergiIstisnaMuafiyetSebebi; it stays "" when no subtotal
                                    // qualifies.
                                    string hariçKod = "";
                                    if (xml.TaxTotals != null)
                                    {
                                        foreach (TaxTotal taxTotal in xml.TaxTotals)
                                        {
                                            if (taxTotal.TaxSubtotals != null && taxTotal.TaxSubtotals.Count > 0)
                                            {
                                                foreach (TaxSubtotal ts in taxTotal.TaxSubtotals)
                                                {
                                                    // A subtotal qualifies when its tax amount is zero,
                                                    // its type code is the 0015 VAT code and it carries
                                                    // a non-empty exemption reason.
                                                    if (ts.TaxAmount != null && ts.TaxAmount.Value == 0 && ts.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(ts.TaxCategory.TaxExemptionReason))
                                                    {
                                                        hariçKod = ts.TaxCategory.TaxExemptionReason;
                                                        // The break leaves only the inner loop. A later
                                                        // TaxTotal with a qualifying subtotal therefore
                                                        // overwrites the reason found earlier.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Picks the first payment means that has a due date. The due
                                    // date is a string handed to a DateTime parameter, so it must
                                    // be in a form the provider can convert when the command runs.
                                    PaymentMeans pym = xml.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                    // The (object) cast lets ?? swap a null string for
                                    // DBNull.Value, which SqlClient needs in order to send SQL
                                    // NULL.
                                    cmd.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = (object)cariKodu ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = (object)vknTckn ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = (object)xml.ProfileID ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = (object)xml.InvoiceTypeCode ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = (object)xml.ID ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = (object)xml.IssueDate ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = pym == null ? DBNull.Value : pym.PaymentDueDate;
                                    // A missing monetary total or line amount is sent as NULL
                                    // rather than 0.
                                    cmd.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = xml.LegalMonetaryTotal == null || xml.LegalMonetaryTotal.LineExtensionAmount == null ? DBNull.Value : xml.LegalMonetaryTotal.LineExtensionAmount.Value;

                                    #region AllowanceCharges decimal toplamI

                                    decimal toplamIskonto = 0;
                                    // The six statements sum the allowance at positions 0 through
                                    // 5 of every line; a line's seventh or later allowance is not
                                    // counted. For example, line A with allowances 10 and 5 and
                                    // line B with allowance 3 give 10 + 3 + 5 = 18. The
                                    // ElementAtOrDefault check keeps lines with fewer allowances
                                    // from being indexed past their end.
                                    toplamIskonto = toplamIskonto + xml.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                    toplamIskonto = toplamIskonto + xml.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                    toplamIskonto = toplamIskonto + xml.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                    toplamIskonto = toplamIskonto + xml.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                    toplamIskonto = toplamIskonto + xml.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                    toplamIskonto = toplamIskonto + xml.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);
                                    // When the lines carry no discount, the document-level
                                    // AllowanceTotalAmount is used instead, but only if it is
                                    // positive.
                                    if (toplamIskonto == 0) toplamIskonto = xml.LegalMonetaryTotal == null || xml.LegalMonetaryTotal.AllowanceTotalAmount == null || xml.LegalMonetaryTotal.AllowanceTotalAmount.Value <= 0 ? 0 : xml.LegalMonetaryTotal.AllowanceTotalAmount.Value;
                                    #endregion

                                    cmd.Parameters.Add(new SqlParameter("@ToplamIskonto", SqlDbType.Decimal)).Value = toplamIskonto;
                                    // The header VAT rate is always sent as 0; rates are sent per
                                    // line.
                                    cmd.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;
                                    #region KDV Tutarları
                                    // VAT amounts are bucketed by percent: 0, 1, 8/10 and 18/20. A
                                    // 0015 subtotal at any other rate is not added to any bucket,
                                    // and so not to @VergiTutari either.
                                    foreach (TaxTotal txTotal in xml.TaxTotals)
                                    {
                                        // TaxSubtotals, TaxCategory and TaxScheme are dereferenced
                                        // here without checks, so each must be present; a missing
                                        // one throws and the invoice is rolled back.
                                        List<TaxSubtotal> taxSubTotalList = txTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                        if (taxSubTotalList != null && taxSubTotalList.Count > 0)
                                        {
                                            foreach (TaxSubtotal ts2 in taxSubTotalList)
                                            {
                                                // A subtotal adds to at most one bucket. For
                                                // example, subtotals of 0% / 0, 10% / 50 and 20% /
                                                // 200 leave the buckets at 0, 0, 50 and 200.
                                                VergiIntegration9015KDVTutari = VergiIntegration9015KDVTutari + (ts2.Percent == 0 ? ts2.TaxAmount.Value : 0);
                                                VergiIntegration9016KDVTutari = VergiIntegration9016KDVTutari + (ts2.Percent == 1 ? ts2.TaxAmount.Value : 0);
                                                VergiIntegration9017KDVTutari = VergiIntegration9017KDVTutari + (ts2.Percent == 8 || ts2.Percent == 10 ? ts2.TaxAmount.Value : 0);
                                                VergiIntegration9021KDVTutari = VergiIntegration9021KDVTutari + (ts2.Percent == 18 || ts2.Percent == 20 ? ts2.TaxAmount.Value : 0);
                                            }
                                        }
                                    }
                                    #endregion

                                    #region Tevkifat Bilgileri
                                    string TevkifatKodu = "";
                                    decimal TevkifatOran = 0;
                                    decimal TevkifatTutar = 0;
                                    if (xml.WithholdingTaxTotals != null && xml.WithholdingTaxTotals.Count > 0)
                                    {
                                        // Code and rate come from the first subtotal of the first
                                        // withholding total, which must therefore have at least
                                        // one subtotal when the list is present.
                                        TevkifatKodu = xml.WithholdingTaxTotals[0].TaxSubtotals == null || xml.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory == null || xml.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme == null ? "" : xml.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode;
                                        TevkifatOran = xml.WithholdingTaxTotals[0].TaxSubtotals == null || xml.WithholdingTaxTotals[0].TaxSubtotals[0].Percent == null ? 0 : xml.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.Value;
                                        // The amount, unlike the code and rate, is summed over all
                                        // withholding totals, with a missing TaxAmount counted as
                                        // 0.
                                        TevkifatTutar = xml.WithholdingTaxTotals.Sum(x => x.TaxAmount == null ? 0 : x.TaxAmount.Value);
                                    }
                                    // When no withholding amount was found, the ordinary tax
                                    // totals are searched for subtotals whose type code equals the
                                    // tevkifat9015 code.
                                    if (TevkifatTutar == 0 && xml.TaxTotals != null && xml.TaxTotals.Count > 0)
                                    {
                                        List<TaxSubtotal> taxSubTotalList = new List<TaxSubtotal>();
                                        xml.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && y.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu)));

                                        if (taxSubTotalList.Count > 0)
                                        {
                                            // In that case the code sent is the tevkifat650 code,
                                            // not the code found on the subtotal.
                                            TevkifatKodu = TevkifatTipleri.tevkifat650.kodu;
                                            // At least one matching subtotal must carry a Percent,
                                            // since the first one with a value supplies the rate.
                                            TevkifatOran = taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue).Percent.Value;
                                            TevkifatTutar = taxSubTotalList.Sum(x => x.TaxAmount == null ? 0 : x.TaxAmount.Value);
                                        }
                                    }
                                    cmd.Parameters.Add(new SqlParameter("@TevkifatKodu", SqlDbType.NVarChar)).Value = TevkifatKodu;
                                    cmd.Parameters.Add(new SqlParameter("@TevkifatOrani", SqlDbType.Decimal)).Value = TevkifatOran;
                                    cmd.Parameters.Add(new SqlParameter("@TevkifatTutar", SqlDbType.Decimal)).Value = TevkifatTutar;
                                    #endregion

                                    // The pricing exchange rate is preferred, then the payment
                                    // exchange rate, else 0. Lines use the same choice, so header
                                    // and lines share one rate.
                                    cmd.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = xml.PricingExchangeRate != null ? xml.PricingExchangeRate.CalculationRate : (xml.PaymentExchangeRate != null ? xml.PaymentExchangeRate.CalculationRate : 0);
                                    // The header VAT is the sum of the four percent buckets, so it
                                    // can be smaller than the XML's total 0015 VAT that the
                                    // reconciliation compares against.
                                    cmd.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = VergiIntegration9015KDVTutari + VergiIntegration9016KDVTutari + VergiIntegration9017KDVTutari + VergiIntegration9021KDVTutari;
                                    cmd.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = xml.LegalMonetaryTotal == null || xml.LegalMonetaryTotal.PayableAmount == null ? DBNull.Value : xml.LegalMonetaryTotal.PayableAmount.Value;
                                    cmd.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = (object)xml.DocumentCurrencyCode.Name ?? DBNull.Value;
                                    // Up to three invoice notes are sent, by position. A missing
                                    // note at any position becomes NULL, and any notes past the
                                    // third are not sent.
                                    cmd.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = xml.Notes == null || xml.Notes.Count <= 0 || xml.Notes.ElementAtOrDefault(0) == null ? DBNull.Value : xml.Notes[0];
                                    cmd.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = xml.Notes == null || xml.Notes.Count <= 0 || xml.Notes.ElementAtOrDefault(1) == null ? DBNull.Value : xml.Notes[1];
                                    cmd.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = xml.Notes == null || xml.Notes.Count <= 0 || xml.Notes.ElementAtOrDefault(2) == null ? DBNull.Value : xml.Notes[2];
                                    cmd.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = (object)hariçKod ?? DBNull.Value;

                                    // With direction ReturnValue, this parameter receives the
                                    // procedure's RETURN code under this name.
                                    cmd.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                    // @DonusDegeri is an output parameter carrying the new ERP
                                    // header key.
                                    SqlParameter prm = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                    prm.Direction = ParameterDirection.Output;
                                    cmd.Parameters.Add(prm);

                                    cmd.ExecuteNonQuery();
                                    // Output values are filled only after execution, so the key is
                                    // read once ExecuteNonQuery has returned.
                                    ERPFaturaKodu = (int)(cmd.Parameters["@DonusDegeri"].Value ?? 0);
                                    cmd.Parameters.Clear();
                                    cmd.Dispose();
                                    #endregion
                                }

                                #region Satır

                                // Sequence numbers start at 1 and are incremented for every
                                // matched row, including the zero-quantity rows that are skipped.
                                // Quantities 5, 0, 2 therefore produce lines numbered 1 and 3.
                                int satirKodu = 1;
                                foreach (DataRow dr in dtStokCari.AsEnumerable())
                                {
                                    if (dtFaturaBaslik == null || dtFaturaBaslik.Rows.Count == 0)
                                    {
                                        #region Fatura Satır Insert
                                        // The cast requires XmlUrunMiktari to be a non-null
                                        // decimal column in the matched table.
                                        if ((decimal)dr["XmlUrunMiktari"] != 0) //0 miktarlı satırları almıyoruz
                                        {
                                            // No CommandTimeout is set here, so the SqlCommand
                                            // default applies instead of the 60 seconds used for
                                            // the header.
                                            SqlCommand cmdd = cnn.CreateCommand();
                                            cmdd.CommandType = CommandType.StoredProcedure;
                                            cmdd.CommandText = "sp_Fatura_Detay_Kayit";
                                            cmdd.Transaction = trn;

                                            // Links each line to the header written above through
                                            // the key the header procedure returned.
                                            cmdd.Parameters.Add(new SqlParameter("@FatBlKodu", SqlDbType.Int)).Value = ERPFaturaKodu;
                                            cmdd.Parameters.Add(new SqlParameter("@SiraNumarasi", SqlDbType.Int)).Value = satirKodu;
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.Int)).Value = (int)dr["FaturaTuru"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = (object)xml.ID ?? DBNull.Value;
                                            cmdd.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = (object)cariKodu ?? DBNull.Value;
                                            // Row values from the matched table are passed as
                                            // stored, so a DBNull in the table reaches the
                                            // procedure as NULL.
                                            cmdd.Parameters.Add(new SqlParameter("@ErpUrunKodu", SqlDbType.NVarChar)).Value = dr["ErpUrunKodu"];
                                            cmdd.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = (decimal)dr["XmlUrunMiktari"];
                                            cmdd.Parameters.Add(new SqlParameter("@BirimKodu", SqlDbType.NVarChar)).Value = dr["ErpBirimKod"];
                                            cmdd.Parameters.Add(new SqlParameter("@BirimFiyat", SqlDbType.Decimal)).Value = dr["XmlBirimFiyat"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoOrani1", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani1"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoOrani2", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani2"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoOrani3", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani3"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoOrani4", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani4"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoOrani5", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani5"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoOrani6", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani6"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari1"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari2"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari3"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari4"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari5"];
                                            cmdd.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari6"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani1", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani1"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani2", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani2"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani3", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani3"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani4", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani4"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani5", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani5"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani6", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani6"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari1", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari1"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari2", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari2"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari3", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari3"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari4", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari4"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari5", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari5"];
                                            cmdd.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari6", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari6"];
                                            cmdd.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = dr["XmlVergiOrani"];
                                            // For one fixed VknTckn value, each line gets the
                                            // invoice-wide 0% VAT bucket as its tax. Every other
                                            // supplier gets the row's XmlVergiTutari, with that
                                            // bucket named as the fallback for a null value.
                                            if (vknTckn == "1790617537") cmdd.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = VergiIntegration9015KDVTutari;
                                            else cmdd.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = dr["XmlVergiTutari"] == null ? VergiIntegration9015KDVTutari : dr["XmlVergiTutari"];
                                            // Line-level withholding is always sent as zero with
                                            // an empty code; withholding is carried only on the
                                            // header.
                                            cmdd.Parameters.Add(new SqlParameter("@SatirTevkifatOrani", SqlDbType.Decimal)).Value = 0;
                                            cmdd.Parameters.Add(new SqlParameter("@SatirTevkifatKodu", SqlDbType.NVarChar)).Value = "";
                                            cmdd.Parameters.Add(new SqlParameter("@SatirTevkifatTutar", SqlDbType.Decimal)).Value = 0;
                                            cmdd.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = (object)xml.DocumentCurrencyCode.Name ?? DBNull.Value;
                                            cmdd.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = xml.PricingExchangeRate != null ? xml.PricingExchangeRate.CalculationRate : (xml.PaymentExchangeRate != null ? xml.PaymentExchangeRate.CalculationRate : 0);
                                            // The line note and description come from the matched
                                            // row's XmlSatirNot1 and XmlUrunAciklama columns.
                                            cmdd.Parameters.Add(new SqlParameter("@SatirNotu", SqlDbType.NVarChar)).Value = dr["XmlSatirNot1"];//KalemNot1
                                            cmdd.Parameters.Add(new SqlParameter("@SatirAciklamasi", SqlDbType.NVarChar)).Value = dr["XmlUrunAciklama"];//KalemAciklama-UrunAciklama
                                            cmdd.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                            // Each line is its own procedure call within the
                                            // shared transaction, so a failure on any line throws
                                            // to the inner catch and undoes the header and earlier
                                            // lines too.
                                            cmdd.ExecuteNonQuery();
                                            cmdd.Parameters.Clear();
                                            cmdd.Dispose();
                                        }
                                        #endregion
                                    }
                                    satirKodu++;
                                }
                                #endregion

                                #region Tutarsal Karsilastirma
                                // Suppliers listed in the comma-separated setting skip the amount
                                // comparison and go straight to commit. The list is split without
                                // trimming, so entries must be written without spaces around the
                                // commas to match.
                                if ((Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(vknTckn)) == false)
                                {
                                    decimal toplamSatirTutarlari = 0;
                                    decimal toplamIskonto = 0;
                                    decimal toplamKDV = 0;
                                    decimal toplamGenelTutar = 0;
                                    decimal toplamTevkifat = 0;

                                    decimal xmlToplamSatirTutarlari = 0;
                                    decimal xmlToplamIskontoTutari = 0;
                                    decimal xmlToplamKDVTutari = 0;
                                    decimal xmlOdenecekTutar = 0;

                                    SqlCommand command0 = cnn.CreateCommand();
                                    command0.CommandType = CommandType.Text;
                                    // For TL, TRL or TRY invoices, the KPB_ columns are read. For
                                    // any other currency the DVZ_ columns are read, so they are
                                    // compared with the XML amounts in the document currency.
                                    if (xml.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || xml.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || xml.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                    {
                                        // Sums the line subtotals of the header just written. The
                                        // outer isnull turns the NULL produced when no lines exist
                                        // into 0.
                                        command0.CommandText = "SELECT isnull((SELECT sum(isnull(KPB_ARA_TUTAR,0)) FROM FATURAHR with (nolock) WHERE BLFTKODU = " + ERPFaturaKodu + "),0)";
                                    }
                                    else
                                    {
                                        command0.CommandText = "SELECT isnull((SELECT sum(isnull(DVZ_ARA_TUTAR,0)) FROM FATURAHR with (nolock) WHERE BLFTKODU = " + ERPFaturaKodu + "),0)";
                                    }
                                    // The query joins the invoice's transaction, so the
                                    // uncommitted lines inserted above are visible to it.
                                    command0.Transaction = trn;
                                    toplamSatirTutarlari = Convert.ToDecimal(command0.ExecuteScalar());
                                    command0.Dispose();

                                    // Here LegalMonetaryTotal and its LineExtensionAmount must be
                                    // present, unlike the header insert, which sent NULL when they
                                    // were missing.
                                    xmlToplamSatirTutarlari = xml.LegalMonetaryTotal.LineExtensionAmount.Value;//xml ToplamSatirTutari

                                    SqlCommand command1 = cnn.CreateCommand();
                                    command1.CommandType = CommandType.Text;
                                    if (xml.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || xml.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || xml.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                    {
                                        // The ERP figure compared as discount is the per-line sum
                                        // of ARA_TUTAR minus IND_TUTAR. The same figure is
                                        // subtracted when the grand total is formed below.
                                        command1.CommandText = "SELECT isnull((SELECT sum(isnull(KPB_ARA_TUTAR,0) - isnull(KPB_IND_TUTAR,0)) FROM FATURAHR with (nolock) WHERE BLFTKODU = " + ERPFaturaKodu + "),0)";
                                    }
                                    else
                                    {
                                        command1.CommandText = "SELECT isnull((SELECT sum(isnull(DVZ_ARA_TUTAR,0) - isnull(DVZ_IND_TUTAR,0)) FROM FATURAHR with (nolock) WHERE BLFTKODU = " + ERPFaturaKodu + "),0)";
                                    }
                                    command1.Transaction = trn;
                                    toplamIskonto = Convert.ToDecimal(command1.ExecuteScalar());
                                    command1.Dispose();

                                    #region AllowanceCharges decimal toplamI

                                    // Rebuilds the XML discount for comparison. It starts from the
                                    // same six allowance positions per line as the header
                                    // calculation, then may add document-level allowances.
                                    decimal allowanceChargeVeyaAllowanceTotalAmount = 0;

                                    allowanceChargeVeyaAllowanceTotalAmount = allowanceChargeVeyaAllowanceTotalAmount + xml.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value);
                                    allowanceChargeVeyaAllowanceTotalAmount = allowanceChargeVeyaAllowanceTotalAmount + xml.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value);
                                    allowanceChargeVeyaAllowanceTotalAmount = allowanceChargeVeyaAllowanceTotalAmount + xml.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value);
                                    allowanceChargeVeyaAllowanceTotalAmount = allowanceChargeVeyaAllowanceTotalAmount + xml.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value);
                                    allowanceChargeVeyaAllowanceTotalAmount = allowanceChargeVeyaAllowanceTotalAmount + xml.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value);
                                    allowanceChargeVeyaAllowanceTotalAmount = allowanceChargeVeyaAllowanceTotalAmount + xml.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);
                                    decimal headerAllowanceTotal = xml.LegalMonetaryTotal != null && xml.LegalMonetaryTotal.AllowanceTotalAmount != null ? xml.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                    decimal allowanceCharge = xml.AllowanceCharges != null && xml.AllowanceCharges.Count > 0 ? xml.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                    // Document-level allowances are added only when both they and
                                    // the header total are positive and the header total is
                                    // larger. For example, line allowances 18, header total 30 and
                                    // document allowances 12 give 18 + 12 = 30; with document
                                    // allowances of 30 nothing is added and the figure stays 18.
                                    if (headerAllowanceTotal > 0 && allowanceCharge > 0 && (headerAllowanceTotal - allowanceCharge) > 0)
                                    {
                                        allowanceChargeVeyaAllowanceTotalAmount = allowanceChargeVeyaAllowanceTotalAmount + allowanceCharge;
                                    }

                                    // If no allowances were found at all, the header
                                    // AllowanceTotalAmount is used as it stands.
                                    if(allowanceChargeVeyaAllowanceTotalAmount == 0) allowanceChargeVeyaAllowanceTotalAmount = headerAllowanceTotal;
                                    #endregion AllowanceCharges decimal toplamI

                                    xmlToplamIskontoTutari = allowanceChargeVeyaAllowanceTotalAmount;

                                    SqlCommand command2 = cnn.CreateCommand();
                                    command2.CommandType = CommandType.Text;
                                    if (xml.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || xml.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || xml.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                    {
                                        // Per line, the VAT is taken as the VAT-inclusive amount
                                        // minus the total amount, summed over the header's lines.
                                        command2.CommandText = "SELECT isnull((SELECT sum(isnull(KPB_KDVLI_TUTAR,0)-isnull(KPB_TOPLAM_TUTAR,0)) FROM FATURAHR with (nolock) WHERE BLFTKODU = " + ERPFaturaKodu + "),0)";
                                    }
                                    else
                                    {
                                        command2.CommandText = "SELECT isnull((SELECT sum(isnull(DVZ_KDVLI_TUTAR,0)-isnull(DVZ_TOPLAM_TUTAR,0)) FROM FATURAHR with (nolock) WHERE BLFTKODU = " + ERPFaturaKodu + "),0)";
                                    }
                                    command2.Transaction = trn;
                                    toplamKDV = Convert.ToDecimal(command2.ExecuteScalar());
                                    command2.Dispose();

                                    foreach (var taxTotal in xml.TaxTotals)
                                    {
                                        foreach (var taxSubTotal in taxTotal.TaxSubtotals)
                                        {
                                            // The XML VAT counts every 0015 subtotal at any rate,
                                            // unlike the header buckets, which leave out rates
                                            // other than 0, 1, 8/10 and 18/20.
                                            if (taxSubTotal.TaxAmount != null && taxSubTotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                xmlToplamKDVTutari += taxSubTotal.TaxAmount.Value;
                                        }
                                    }

                                    SqlCommand command3 = cnn.CreateCommand();
                                    command3.CommandType = CommandType.Text;
                                    if (xml.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || xml.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || xml.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                    {
                                        // Withholding is read from the header row. If the row is
                                        // missing, ExecuteScalar returns null and
                                        // Convert.ToDecimal turns that into 0.
                                        command3.CommandText = "SELECT isnull(TEVKIFAT_TUTARI_KPB, 0) FROM FATURA with (nolock) WHERE BLKODU = " + ERPFaturaKodu;
                                    }
                                    else
                                    {
                                        command3.CommandText = "SELECT isnull(TEVKIFAT_TUTARI_DVZ, 0) FROM FATURA with (nolock) WHERE BLKODU = " + ERPFaturaKodu;
                                    }
                                    command3.Transaction = trn;
                                    toplamTevkifat = Convert.ToDecimal(command3.ExecuteScalar());
                                    command3.Dispose();

                                    // The ERP grand total is lines minus discount plus VAT minus
                                    // withholding. For example, 1000 - 100 + 180 - 0 = 1080 is
                                    // compared with the XML PayableAmount.
                                    toplamGenelTutar = toplamSatirTutarlari - toplamIskonto + toplamKDV - toplamTevkifat;
                                    xmlOdenecekTutar = xml.LegalMonetaryTotal.PayableAmount.Value;//xml OdenecenTutar

                                    decimal toplamSatirTutarFark = Math.Abs(toplamSatirTutarlari - xmlToplamSatirTutarlari);//fark olmamali
                                    decimal iskontoTutarFark = Math.Abs(toplamIskonto - xmlToplamIskontoTutari);//fark olmamali
                                    decimal KDVTutarFark = Math.Abs(toplamKDV - xmlToplamKDVTutari);//fark olmamli
                                    decimal genelTutarFark = Math.Abs(toplamGenelTutar - xmlOdenecekTutar);//olmamli

                                    // Each of the four absolute differences must stay within 0.5.
                                    // For example, ERP VAT of 180.40 against 180.00 passes, while
                                    // 180.60 throws; the inner catch then rolls back everything
                                    // written for this invoice and logs the mismatch message.
                                    if (toplamSatirTutarFark > new decimal(0.5) || iskontoTutarFark > new decimal(0.5) || KDVTutarFark > new decimal(0.5) || genelTutarFark > new decimal(0.5))
                                        throw new Exception(OrtakMethodlar.TutarHataMesaji(xml.ID, iskontoTutarFark, toplamSatirTutarFark, KDVTutarFark, genelTutarFark));
                                }
                                #endregion

                                // The ERP rows become permanent only here, after matching, the
                                // inserts and the comparison have all succeeded.
                                trn.Commit();
                                trn.Dispose();

                                // The entity flags are set only after the commit, so an invoice
                                // whose ERP write was undone stays selectable for another run.
                                efatura.Erpye_Aktarildi_Mi = true;
                                if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                                {
                                    efatura.Arsivlendi_Mi = true;
                                }
                                efatura.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                                // Changes are saved once per invoice, so invoices that completed
                                // earlier keep their flags even if a later invoice fails.
                                lanraVoEnt.SaveChanges();
                                guncellenenFaturaIdleri.Add(efatura.Id);
                            }
                            else
                            {
                                // Reached when the XML could not be converted to an Invoice model;
                                // nothing was written, so the rollback simply ends the
                                // transaction.
                                trn.Rollback();
                                trn.Dispose();
                            }
                                #endregion
                        }
                        catch (Exception ex)
                        {
                            // Connection is null once the transaction has been committed or rolled
                            // back. This guard stops Rollback from running on a finished
                            // transaction, for example when SaveChanges throws after Commit.
                            if (trn.Connection != null)
                                trn.Rollback();
                            trn.Dispose();
                            // The setting decides only the boolean passed first to
                            // Logger.WriteLineError. The logged text names the invoice by its Ettn
                            // and supplier VknTckn.
                            if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                                Logger.WriteLineError(true, "Ettn Numarası : " + efatura.Ettn_Numarasi + " -- VknTckn : " + vknTckn, ex);
                            else
                                Logger.WriteLineError(false, "Ettn Numarası : " + efatura.Ettn_Numarasi + " -- VknTckn : " + vknTckn, ex);
                        }
                    }
                    // Reached after the loop whether or not some invoices failed; per-invoice
                    // failures are reported only through the log.
                    frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // An exception outside the per-invoice handling, such as a failed connection
                    // open or entity query, ends the whole run. The progress window is disposed
                    // here, and the flag is cleared so the finally block does not dispose it
                    // again.
                    frmIslemBilgisi.Dispose();
                    controlFormIstekGeldi = false;

                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }
                finally
                {
                    // The shared connection is closed whether the run finished or failed.
                    if (connKontrol != null && connKontrol.State != ConnectionState.Closed)
                        connKontrol.Close();
                    connKontrol = null;

                    if (controlFormIstekGeldi)
                        frmIslemBilgisi.Dispose();

                    // The form is re-enabled before the grid is refilled through GridiDoldur; the
                    // using block disposes the wait dialog once the refill returns.
                    form.Enabled = true;
                    using (LutfenBekleyiniz form2 = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                    {
                        ucGelenFatura.GridiDoldur();
                    }
                }
            }
            return;
        }
    }
}
