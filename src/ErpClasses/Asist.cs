/*
 * Moves selected incoming e-invoices from a grid into an ERP database through stored procedures.
 * Each invoice gets its own SQL transaction on one shared connection. FaturalariAktar picks grid
 * rows, loads each invoice's UBL XML into an Invoice model, and lets
 * OrtakMethodlar.EslestirmeleriAyarla match the supplier and lines inside that transaction. It
 * then writes a header with sp_Fatura_Kayit and lines with sp_Fatura_Detay_Kayit. Unless the
 * supplier is exempt, it checks totals read back from FATURA_ALT against the XML totals before
 * committing. Only a committed invoice is flagged as transferred in the eFinans entities; a
 * failure rolls back that invoice alone and is logged, and the grid is refreshed at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Linq;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using System.Data.SqlClient;
using selveLin.Forms;
using selveLin.Classes;

using System.Xml;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Holds the transfer routine that passes ErpTipleri.Asist to the shared matching step; it
    /// keeps no state between calls.
    /// </summary>
    public class Asist
    {
        /// <summary>
        /// ucGelenFatura is only refreshed at the end, eFinansEnt supplies invoice records and
        /// receives the transferred flags, form is disabled while the work runs, and gvDocumentList
        /// supplies the selection. Everything runs on the calling UI thread, so each invoice blocks
        /// until its procedures and checks finish.
        /// </summary>
        public void FaturalariAktar(selveLin.Tools.ucCommonGrid ucGelenFatura, selveLin.Tools.Entities eFinansEnt, RadForm form, RadGridView gvDocumentList)
        {
            // A row is taken only when Secili is true and ErpyeAktarildiMi is not "EVET". It must
            // also have a CevapKodu other than 4, unless
            // Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin lets such rows through too. The casts
            // assume these cells hold int and bool values.
            var faturaIdleri = gvDocumentList.Rows.Where(
                c => ((Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value) && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET")
                .Select(x => (int)x.Cells["Id"].Value).ToList();
            // An empty selection warns and returns before the form is disabled or any connection
            // is created, so nothing needs cleaning up.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Any answer other than Yes leaves without side effects; the connection and progress
            // form are created only after this point.
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // Counts only invoices whose XML mapped to an Invoice model; it drives the progress
            // text and percentage.
            int sayac = 0;
            // Re-enabled in the finally block, so the form comes back even when the outer try
            // fails.
            form.Enabled = false;
            frmIslemBilgisi frmIslemBilgisi = new frmIslemBilgisi();
            frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
            // Tells the finally block whether the progress form still needs disposing; the outer
            // catch disposes it itself and clears this flag so it is not disposed twice.
            bool display = true;
            List<int> faturalar = new List<int>();
            // One connection serves every invoice; each invoice opens its own transaction on it,
            // and the finally block closes it.
            SqlConnection sqlEntegrasyonConn = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString());
            try
            {
                sqlEntegrasyonConn.Open();
                // Only ids collected from the grid are loaded. Processing follows the order the
                // query returns, which may differ from the grid order.
                List<selveLin.Tools.eF_Gelen_Faturalar> gelenFaturalarList = eFinansEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                foreach (selveLin.Tools.eF_Gelen_Faturalar item in gelenFaturalarList)
                {
                    // Declared outside the inner try so the catch can log it; it stays empty when
                    // a failure happens before the supplier number is read.
                    string xVKN = "";
                    // A per-invoice transaction means a failure undoes only this invoice's header
                    // and detail rows, while earlier committed invoices stay.
                    SqlTransaction sqlTran = sqlEntegrasyonConn.BeginTransaction();
                    try
                    {
                        XmlDocument xdYeniEFatura = new XmlDocument();
                        string xmlDosyaYolu = item.Xml_Dosya_Yolu;
                        // When no path is stored but a positive file id exists, the path is
                        // fetched through GenelMethodlar.XmlDosyalariniGetir with one (file id,
                        // ETTN) pair. Item2 of its first result is taken as the path.
                        if (string.IsNullOrEmpty(xmlDosyaYolu) && item.Xml_Dosya_Id != null && item.Xml_Dosya_Id > 0)
                            xmlDosyaYolu = GenelMethodlar.XmlDosyalariniGetir(eFinansEnt, new List<Tuple<int, string>> { new Tuple<int, string>(item.Xml_Dosya_Id.Value, item.Ettn_Numarasi) })[0].Item2;
                        // A missing file or malformed XML throws here and lands in the inner
                        // catch, which rolls back and logs this invoice.
                        xdYeniEFatura.Load(xmlDosyaYolu);
                        Invoice UBLFatura = XmliModeleDonustur.FaturayaDonustur(xdYeniEFatura);
                        // If the XML does not map to an invoice model, nothing is posted or
                        // flagged. The open transaction is rolled back.
                        if (UBLFatura != null)
                        {
                            // The supplier VKN/TCKN drives matching, goes to both stored
                            // procedures, decides the total-check exemption and appears in error
                            // logs.
                            xVKN = OrtakMethodlar.VknTcknGetirSupplierParty(UBLFatura);
                            DataTable kayitliSatirlar = new DataTable();
                            sayac = sayac + 1;
                            // Integer division gives the percent, e.g. the 2nd of 3 invoices shows
                            // 2*100/3 = 66.
                            frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + item.Fatura_Numarasi + "  " + sayac + "/" + gelenFaturalarList.Count(), sayac * 100 / gelenFaturalarList.Count(), true);
                            bool isExistInvalidCustomer = false;
                            // Matching runs on the same connection and transaction, so anything it
                            // writes is rolled back together with this invoice. Item1 is the
                            // matched line table used for detail rows and Item2 the ERP supplier
                            // code; the other tuple items are not read here.
                            Tuple<DataTable, string, string, int, string, string> fatEslestirme = OrtakMethodlar.EslestirmeleriAyarla(
                                ErpTipleri.Asist
                                , eFinansEnt
                                , xVKN
                                , UBLFatura
                                , sqlEntegrasyonConn
                                , sqlTran
                                , frmIslemBilgisi
                                , false
                                , out isExistInvalidCustomer
                            );
                            // An unmatched supplier or customer skips the invoice without an
                            // exception. The transaction is rolled back, nothing is logged here,
                            // and the invoice stays unflagged so it can be selected again.
                            if (isExistInvalidCustomer)
                            {
                                frmIslemBilgisi.Show();
                                sqlTran.Rollback();
                                sqlTran.Dispose();
                                continue;
                            }
                            DataTable tbl = fatEslestirme.Item1;
                            string ErpTedarikciKodu = fatEslestirme.Item2;
                            // Receives the header key returned by sp_Fatura_Kayit; detail rows and
                            // the FATURA_ALT total queries use it. It stays 0 when no header is
                            // written.
                            int Rsayac = 0;
                            // These four buckets collect VAT amounts by rate for the header total.
                            // Vergi_Tutari_0 is also a fallback for line tax amounts.
                            decimal Vergi_Tutari_0 = 0;
                            decimal Vergi_Tutari_1 = 0;
                            decimal Vergi_Tutari_8 = 0;
                            decimal Vergi_Tutari_18 = 0;
                            // The header is written only when matching produced at least one line
                            // row.
                            if (tbl != null && tbl.Rows.Count > 0)
                            {
                                SqlCommand cmdFaturaKayit = sqlEntegrasyonConn.CreateCommand();
                                cmdFaturaKayit.CommandType = CommandType.StoredProcedure;
                                // Sixty seconds per header call; a timeout throws into the inner
                                // catch and rolls the invoice back.
                                cmdFaturaKayit.CommandTimeout = 60;
                                cmdFaturaKayit.CommandText = "sp_Fatura_Kayit";
                                cmdFaturaKayit.Transaction = sqlTran;
                                string vatExemptionReason = "";
                                // Looks for a zero-amount VAT subtotal that carries an exemption
                                // reason. The break leaves only the inner loop, so a match in a
                                // later TaxTotal overwrites an earlier one. For example, with
                                // reasons in two TaxTotals, the second wins.
                                foreach (TaxTotal taxTotals in UBLFatura.TaxTotals)
                                {
                                    TaxTotal item1Tax = taxTotals;
                                    foreach (TaxSubtotal taxSubTotalItem in item1Tax.TaxSubtotals)
                                    {
                                        TaxSubtotal itemVatTax = taxSubTotalItem;
                                        if (itemVatTax.TaxAmount != null && itemVatTax.TaxAmount.Value == 0 && itemVatTax.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(itemVatTax.TaxCategory.TaxExemptionReason))
                                        {
                                            vatExemptionReason = itemVatTax.TaxCategory.TaxExemptionReason;
                                            break;
                                        }
                                    }
                                }
                                // The due date comes from the first PaymentMeans that has a
                                // non-empty PaymentDueDate; with none, the parameter is sent as
                                // NULL.
                                PaymentMeans pm = UBLFatura.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();
                                // Each nullable value is sent as DBNull so the procedure receives
                                // SQL NULL instead of failing on a null parameter value.
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = ErpTedarikciKodu == null ? System.DBNull.Value : ErpTedarikciKodu;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = UBLFatura.UUID == null ? System.DBNull.Value : UBLFatura.UUID;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = xVKN == null ? System.DBNull.Value : xVKN;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = UBLFatura.ProfileID == null ? System.DBNull.Value : UBLFatura.ProfileID;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = UBLFatura.InvoiceTypeCode == null ? System.DBNull.Value : UBLFatura.InvoiceTypeCode;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = UBLFatura.ID == null ? System.DBNull.Value : UBLFatura.ID;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = UBLFatura.IssueDate == null ? System.DBNull.Value : UBLFatura.IssueDate;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = pm == null ? System.DBNull.Value : pm.PaymentDueDate;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = UBLFatura.LegalMonetaryTotal != null && UBLFatura.LegalMonetaryTotal.LineExtensionAmount != null ? UBLFatura.LegalMonetaryTotal.LineExtensionAmount.Value : System.DBNull.Value;
                                decimal tutar = 0;
                                // Sums the first six allowance charges of every line, positions 0
                                // to 5; a seventh charge on a line is ignored. For example, line A
                                // with charges 5 and 3 plus line B with charge 2 gives 10.
                                tutar = tutar + UBLFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                tutar = tutar + UBLFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                tutar = tutar + UBLFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                tutar = tutar + UBLFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                tutar = tutar + UBLFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                tutar = tutar + UBLFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);
                                // With no line-level allowances, the document AllowanceTotalAmount
                                // is used when positive, otherwise the discount stays 0.
                                if (tutar == 0) tutar = UBLFatura.LegalMonetaryTotal != null && UBLFatura.LegalMonetaryTotal.AllowanceTotalAmount != null && UBLFatura.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? UBLFatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@ToplamIskonto", SqlDbType.Decimal)).Value = tutar;
                                // The header tax rate is always sent as 0; rates travel on the
                                // detail rows instead.
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;
                                // VAT is bucketed only at 0, 1, 8/10 and 18/20 percent. Other rates
                                // add nothing to @VergiTutari. For example, 180 at 18% plus 8 at 8%
                                // gives 188.
                                foreach (TaxTotal item1Tax in UBLFatura.TaxTotals)
                                {
                                    List<TaxSubtotal> taxSubTotals = item1Tax.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                    if (taxSubTotals != null && taxSubTotals.Count > 0)
                                    {
                                        foreach (TaxSubtotal itemVatTax in taxSubTotals)
                                        {
                                            Vergi_Tutari_0 = Vergi_Tutari_0 + (itemVatTax.Percent == 0 ? itemVatTax.TaxAmount.Value : 0);
                                            Vergi_Tutari_1 = Vergi_Tutari_1 + (itemVatTax.Percent == 1 ? itemVatTax.TaxAmount.Value : 0);
                                            Vergi_Tutari_8 = Vergi_Tutari_8 + (itemVatTax.Percent == 8 || itemVatTax.Percent == 10 ? itemVatTax.TaxAmount.Value : 0);
                                            Vergi_Tutari_18 = Vergi_Tutari_18 + (itemVatTax.Percent == 18 || itemVatTax.Percent == 20 ? itemVatTax.TaxAmount.Value : 0);
                                        }
                                    }
                                }
                                string tevkifatKodu = "";
                                decimal tevkifatOran = 0;
                                decimal tevkifatTutar = 0;
                                // The code and rate come from the first subtotal of the first
                                // withholding total, while the amount sums TaxAmount over every
                                // withholding total.
                                if (UBLFatura.WithholdingTaxTotals != null && UBLFatura.WithholdingTaxTotals.Count > 0)
                                {
                                    tevkifatKodu = UBLFatura.WithholdingTaxTotals[0].TaxSubtotals != null && UBLFatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory != null && UBLFatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme != null ? UBLFatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode : "";
                                    tevkifatOran = UBLFatura.WithholdingTaxTotals[0].TaxSubtotals != null && UBLFatura.WithholdingTaxTotals[0].TaxSubtotals[0].Percent != null ? UBLFatura.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.Value : 0;
                                    tevkifatTutar = UBLFatura.WithholdingTaxTotals.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                }
                                // With no withholding amount found, regular TaxTotals are searched
                                // for subtotals typed TevkifatTipleri.tevkifat9015.kodu. If any
                                // exist, the header gets tevkifat650.kodu, the first available
                                // percent and the summed amounts of those subtotals.
                                if (tevkifatTutar == 0 && UBLFatura.TaxTotals != null && UBLFatura.TaxTotals.Count > 0)
                                {
                                    List<TaxSubtotal> taxSubTotalList = new List<TaxSubtotal>();
                                    UBLFatura.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && y.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu)));
                                    if (taxSubTotalList.Count > 0)
                                    {
                                        tevkifatKodu = TevkifatTipleri.tevkifat650.kodu;
                                        tevkifatOran = taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue).Percent.Value;
                                        tevkifatTutar = taxSubTotalList.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                    }
                                }
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@TevkifatKodu", SqlDbType.NVarChar)).Value = tevkifatKodu;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@TevkifatOrani", SqlDbType.Decimal)).Value = tevkifatOran;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@TevkifatTutar", SqlDbType.Decimal)).Value = tevkifatTutar;
                                // A missing exchange rate is sent as 0, the same as in the detail
                                // rows.
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = UBLFatura.PricingExchangeRate != null ? UBLFatura.PricingExchangeRate.CalculationRate : 0;
                                // Only the four rate buckets are added, so VAT at other rates is
                                // left out of the header tax amount.
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = Vergi_Tutari_0 + Vergi_Tutari_1 + Vergi_Tutari_8 + Vergi_Tutari_18;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = UBLFatura.LegalMonetaryTotal != null && UBLFatura.LegalMonetaryTotal.PayableAmount != null ? UBLFatura.LegalMonetaryTotal.PayableAmount.Value : System.DBNull.Value;
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = UBLFatura.DocumentCurrencyCode.Name == null ? System.DBNull.Value : UBLFatura.DocumentCurrencyCode.Name;
                                // Only the first three notes are sent; a missing note becomes NULL
                                // and any further notes are dropped.
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = UBLFatura.Notes == null || UBLFatura.Notes.Count <= 0 || UBLFatura.Notes.ElementAtOrDefault(0) == null ? System.DBNull.Value : UBLFatura.Notes[0];
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = UBLFatura.Notes == null || UBLFatura.Notes.Count <= 0 || UBLFatura.Notes.ElementAtOrDefault(1) == null ? System.DBNull.Value : UBLFatura.Notes[1];
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = UBLFatura.Notes == null || UBLFatura.Notes.Count <= 0 || UBLFatura.Notes.ElementAtOrDefault(2) == null ? System.DBNull.Value : UBLFatura.Notes[2];
                                cmdFaturaKayit.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = vatExemptionReason == null ? System.DBNull.Value : vatExemptionReason;
                                cmdFaturaKayit.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                SqlParameter Param = new SqlParameter();
                                // The procedure's output value becomes Rsayac after execution; it
                                // must be read before Parameters.Clear removes it.
                                Param = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                Param.Direction = ParameterDirection.Output;
                                cmdFaturaKayit.Parameters.Add(Param);
                                cmdFaturaKayit.ExecuteNonQuery();
                                Rsayac = (int)(cmdFaturaKayit.Parameters["@DonusDegeri"].Value ?? 0);
                                cmdFaturaKayit.Parameters.Clear();
                                cmdFaturaKayit.Dispose();
                            }
                            // Sira_No advances for every matched row, including skipped
                            // zero-quantity rows, so numbering keeps gaps. For example, quantities
                            // 2, 0, 5 produce detail rows numbered 1 and 3.
                            int Sira_No = 1;
                            foreach (DataRow row in tbl.AsEnumerable())
                            {
                                if (kayitliSatirlar == null || kayitliSatirlar.Rows.Count == 0)
                                {
                                    // Zero-quantity rows are not written; the cast assumes
                                    // XmlUrunMiktari holds a decimal value.
                                    if ((decimal)row["XmlUrunMiktari"] != 0)
                                    {
                                        SqlCommand cmdFaturaDetayKayit = sqlEntegrasyonConn.CreateCommand();
                                        cmdFaturaDetayKayit.CommandType = CommandType.StoredProcedure;
                                        cmdFaturaDetayKayit.CommandText = "sp_Fatura_Detay_Kayit";
                                        cmdFaturaDetayKayit.Transaction = sqlTran;
                                        // Ties the detail row to the header written above through
                                        // the returned key.
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@Rsayac", SqlDbType.Int)).Value = Rsayac;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = UBLFatura.UUID == null ? System.DBNull.Value : UBLFatura.UUID;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = UBLFatura.InvoiceTypeCode == null ? System.DBNull.Value : UBLFatura.InvoiceTypeCode;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = UBLFatura.ID == null ? System.DBNull.Value : UBLFatura.ID;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = UBLFatura.IssueDate == null ? System.DBNull.Value : UBLFatura.IssueDate;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@SiraNumarasi", SqlDbType.Int)).Value = Sira_No;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.Int)).Value = (int)row["FaturaTuru"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = ErpTedarikciKodu == null ? System.DBNull.Value : ErpTedarikciKodu;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@ErpUrunKodu", SqlDbType.NVarChar)).Value = row["ErpUrunKodu"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = row["XmlUrunMiktari"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@BirimKodu", SqlDbType.NVarChar)).Value = row["ErpBirimKod"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@BirimFiyat", SqlDbType.Decimal)).Value = row["XmlBirimFiyat"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoOrani1", SqlDbType.Decimal)).Value = row["XmlIskontoOrani1"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoOrani2", SqlDbType.Decimal)).Value = row["XmlIskontoOrani2"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoOrani3", SqlDbType.Decimal)).Value = row["XmlIskontoOrani3"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoOrani4", SqlDbType.Decimal)).Value = row["XmlIskontoOrani4"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoOrani5", SqlDbType.Decimal)).Value = row["XmlIskontoOrani5"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoOrani6", SqlDbType.Decimal)).Value = row["XmlIskontoOrani6"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = row["XmlIskontoTutari1"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = row["XmlIskontoTutari2"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = row["XmlIskontoTutari3"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = row["XmlIskontoTutari4"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = row["XmlIskontoTutari5"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = row["XmlIskontoTutari6"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani1", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani1"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani2", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani2"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani3", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani3"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani4", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani4"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani5", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani5"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani6", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani6"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari1", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari1"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari2", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari2"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari3", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari3"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari4", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari4"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari5", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari5"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari6", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari6"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = row["XmlVergiOrani"];
                                        // For this one fixed supplier number, the line tax amount
                                        // is the invoice-level 0% bucket instead of the row's own
                                        // XmlVergiTutari.
                                        if (xVKN == "1790617537")
                                            cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = Vergi_Tutari_0;
                                        else
                                            cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = row["XmlVergiTutari"] == null ? Vergi_Tutari_0 : row["XmlVergiTutari"];
                                        // Withholding is carried only on the header, so every
                                        // detail row gets zero rate, empty code and zero amount.
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@SatirTevkifatOrani", SqlDbType.Decimal)).Value = 0;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@SatirTevkifatKodu", SqlDbType.NVarChar)).Value = "";
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@SatirTevkifatTutar", SqlDbType.Decimal)).Value = 0;
                                        // Currency and rate repeat the header values so each line
                                        // is priced in the document currency.
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = UBLFatura.DocumentCurrencyCode.Name == null ? System.DBNull.Value : UBLFatura.DocumentCurrencyCode.Name;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = UBLFatura.PricingExchangeRate != null ? UBLFatura.PricingExchangeRate.CalculationRate : 0;
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@SatirNotu", SqlDbType.NVarChar)).Value = row["XmlSatirNot1"];
                                        cmdFaturaDetayKayit.Parameters.Add(new SqlParameter("@SatirAciklamasi", SqlDbType.NVarChar)).Value = row["XmlUrunAciklama"];
                                        cmdFaturaDetayKayit.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                        cmdFaturaDetayKayit.ExecuteNonQuery();
                                        cmdFaturaDetayKayit.Parameters.Clear();
                                        cmdFaturaDetayKayit.Dispose();
                                    }
                                }
                                Sira_No++;
                            }
                            // The setting is a comma-separated list that is not trimmed, so
                            // entries must match exactly. For example, "111, 222" holds " 222",
                            // which does not match "222".
                            string[] xVKNler = Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',');
                            if (!xVKNler.Contains(xVKN))
                            {
                                decimal subTotalSad = 0;
                                decimal subTotalInd = 0;
                                decimal subTotalKdv = 0;
                                decimal subTotalTot = 0;
                                decimal ublSad = 0;
                                decimal ublInd = 0;
                                decimal ublVat = 0;
                                decimal ublTot = 0;
                                SqlCommand cmdSelectSqlSAD = sqlEntegrasyonConn.CreateCommand();
                                cmdSelectSqlSAD.CommandType = CommandType.Text;
                                // Sums line amounts for this header from FATURA_ALT: the TL column
                                // when DOVIZC is 1, otherwise the D column, with 0 when no rows
                                // exist. The query runs inside the open transaction, so it sees
                                // the rows just inserted.
                                cmdSelectSqlSAD.CommandText = "SELECT isnull((SELECT sum(isnull((case when DOVIZC = 1 then TUTARTL else TUTARD end),0)) FROM FATURA_ALT with (nolock) WHERE FATREF = @FatRef),0)";
                                cmdSelectSqlSAD.Parameters.Add(new SqlParameter("@FatRef", SqlDbType.Int)).Value = Rsayac;
                                cmdSelectSqlSAD.Transaction = sqlTran;
                                subTotalSad = Convert.ToDecimal(cmdSelectSqlSAD.ExecuteScalar());
                                cmdSelectSqlSAD.Dispose();
                                // The XML side of the line-amount comparison is
                                // LineExtensionAmount.
                                ublSad = UBLFatura.LegalMonetaryTotal.LineExtensionAmount.Value;
                                SqlCommand cmdSelectSqlInd = sqlEntegrasyonConn.CreateCommand();
                                cmdSelectSqlInd.CommandType = CommandType.Text;
                                cmdSelectSqlInd.CommandText = "SELECT isnull((SELECT sum(isnull((case when DOVIZC = 1 then INDTL else INDD end),0)) FROM FATURA_ALT with (nolock) WHERE FATREF = @FatRef),0)";
                                cmdSelectSqlInd.Parameters.Add(new SqlParameter("@FatRef", SqlDbType.Int)).Value = Rsayac;
                                cmdSelectSqlInd.Transaction = sqlTran;
                                subTotalInd = Convert.ToDecimal(cmdSelectSqlInd.ExecuteScalar());
                                cmdSelectSqlInd.Dispose();
                                // Line discounts are summed the same way as the header discount,
                                // from allowance positions 0 to 5 on each line.
                                ublInd = UBLFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value)
                                 + UBLFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value)
                                 + UBLFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value)
                                 + UBLFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value)
                                 + UBLFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value)
                                 + UBLFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);
                                decimal ublTotAll = UBLFatura.LegalMonetaryTotal != null && UBLFatura.LegalMonetaryTotal.AllowanceTotalAmount != null ? UBLFatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                decimal ublTotAlt = UBLFatura.AllowanceCharges != null && UBLFatura.AllowanceCharges.Count > 0 ? UBLFatura.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                // Document-level allowance charges are added only when
                                // AllowanceTotalAmount exceeds them. For example, a total of 30
                                // with document charges of 10 and line charges of 20 gives 20 + 10
                                // = 30.
                                if (ublTotAll > 0 && ublTotAlt > 0 && ublTotAll - ublTotAlt > 0) { ublInd += ublTotAlt; }
                                // When no line allowances exist, the whole AllowanceTotalAmount
                                // stands in as the expected discount.
                                if (ublInd == 0) { ublInd = ublTotAll; }
                                SqlCommand cmdSelectSqlKdv = sqlEntegrasyonConn.CreateCommand();
                                cmdSelectSqlKdv.CommandType = CommandType.Text;
                                cmdSelectSqlKdv.CommandText = "SELECT isnull((SELECT sum(isnull((case when DOVIZC = 1 then KDVTL else KDVD end),0)) FROM FATURA_ALT with (nolock) WHERE FATREF = @FatRef),0)";
                                cmdSelectSqlKdv.Parameters.Add(new SqlParameter("@FatRef", SqlDbType.Int)).Value = Rsayac;
                                cmdSelectSqlKdv.Transaction = sqlTran;
                                subTotalKdv = Convert.ToDecimal(cmdSelectSqlKdv.ExecuteScalar());
                                cmdSelectSqlKdv.Dispose();
                                foreach (TaxTotal item1Tax in UBLFatura.TaxTotals)
                                {
                                    TaxTotal vat = item1Tax;
                                    foreach (TaxSubtotal itemTax in vat.TaxSubtotals)
                                    {
                                        TaxSubtotal itemVatTax = itemTax;
                                        // Every VAT subtotal counts here whatever its rate, unlike
                                        // the header's bucketed amount; a 5% VAT of 10 counts here
                                        // but not in @VergiTutari.
                                        if (itemVatTax.TaxAmount != null && itemVatTax.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu) ublVat += itemVatTax.TaxAmount.Value;
                                    }
                                }
                                // The ERP gross is net minus discount plus VAT, e.g. 1000 - 50 +
                                // 190 = 1140, compared against PayableAmount.
                                subTotalTot = subTotalSad - subTotalInd + subTotalKdv;
                                ublTot = UBLFatura.LegalMonetaryTotal.PayableAmount.Value;
                                decimal difSad = Math.Abs(subTotalSad - ublSad);
                                decimal difInd = Math.Abs(subTotalInd - ublInd);
                                decimal difKdv = Math.Abs(subTotalKdv - ublVat);
                                decimal difTot = Math.Abs(subTotalTot - ublTot);
                                // Each difference may be at most 0.5. A line total of 1000.30
                                // against 1000.00 passes, while a difference of 0.60 throws.
                                if (difSad > 0.5m || difInd > 0.5m || difKdv > 0.5m || difTot > 0.5m)
                                {
                                    // The exception goes to the inner catch, which rolls back
                                    // header and lines and logs the message, leaving the invoice
                                    // unflagged.
                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(UBLFatura.ID, difInd, difSad, difKdv, difTot));
                                }
                            }
                            // The ERP rows are committed before the entity flags are saved. If
                            // SaveChanges then fails, the ERP rows remain while the invoice stays
                            // unflagged.
                            sqlTran.Commit();
                            sqlTran.Dispose();
                            // Archiving follows a setting; the transferred flag and the session
                            // user name are always written for a committed invoice.
                            item.Erpye_Aktarildi_Mi = true;
                            if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                            {
                                item.Arsivlendi_Mi = true;
                            }
                            item.Islem_Yapan_Kullanicinin_Adi = selveLin.Classes.Ayarlar.SessionUser.Kullanici_Adi;
                            // Saved per invoice, so flags of earlier invoices persist even if a
                            // later one fails.
                            eFinansEnt.SaveChanges();
                            faturalar.Add(item.Id);
                        }
                        else
                        {
                            sqlTran.Rollback();
                            sqlTran.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // After Commit or Rollback a SqlTransaction reports a null Connection.
                        // This check skips a second rollback when the exception came after the
                        // transaction had ended.
                        if (sqlTran.Connection != null)
                            sqlTran.Rollback();
                        sqlTran.Dispose();
                        // The setting only changes the first argument given to
                        // Logger.WriteLineError; both calls log the ETTN and the supplier number
                        // with the exception.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                            Logger.WriteLineError(true, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + xVKN, ex);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + xVKN, ex);
                    }
                }
                // Reached after every invoice has been tried, including failed ones, which are
                // only logged, so the completion message does not mean all invoices transferred.
                frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // This catch handles failures outside the per-invoice block, such as opening the
                // connection or loading the entities, and stops the whole run.
                frmIslemBilgisi.Dispose();
                display = false;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
            finally
            {
                // Runs on every exit path: closes the shared connection, disposes the progress
                // form if still owned, and re-enables the caller form.
                if (sqlEntegrasyonConn != null && sqlEntegrasyonConn.State != ConnectionState.Closed) sqlEntegrasyonConn.Close();
                sqlEntegrasyonConn = null;
                if (display) frmIslemBilgisi.Dispose();
                form.Enabled = true;

                // The grid is reloaded under a wait dialog so the new transferred flags appear;
                // the using block closes the dialog after GridiDoldur returns.
                using (var x = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucGelenFatura.GridiDoldur();
                }
            }
        }
    }
}
