/*
 * Takes the invoice rows ticked in the grid, loads each invoice's XML and converts it to an
 * Invoice model, then writes it to a Firebird database through two stored procedures. The first
 * call writes a header and returns its key, and a second call runs once for each matched product
 * line. Every invoice gets its own transaction on one shared connection. Unless the supplier's tax
 * number is in an exempt list, totals read back from FATURAHR and FATURA are compared with the XML
 * totals, and a gap above 0.5 rolls that invoice back. Committed invoices are then flagged in the
 * entity context and saved one at a time.
 */
using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace selveLin.ErpClasses.Akinsoft
{
    /// <summary>
    /// Has no fields, so each call to its single method opens its own connection and creates its
    /// own progress form.
    /// </summary>
    public class Firebird
    {
        /// <summary>
        /// Does the whole transfer inside one synchronous call, from the dialogs through the
        /// database work to the grid refresh. A failure in one invoice is logged and the loop moves
        /// on to the next. A failure outside the loop, such as the connection failing to open, ends
        /// the run and is logged once.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, Telerik.WinControls.UI.RadForm form, Telerik.WinControls.UI.RadGridView gvDocumentList)
        {
            // Keeps rows that are ticked in Secili and whose ErpyeAktarildiMi text is not "EVET".
            // Rows with CevapKodu 4 are kept only when the rejected-invoice setting is on, and
            // CevapKodu is cast only when that setting is off. Example: with the setting off,
            // three ticked rows with CevapKodu 4, 1 and 1 give two ids.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            // ToList does not return null, so in practice only the empty case reaches this branch.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Answering No returns before the form is disabled or any connection is made, so there
            // is nothing to undo.
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Counts only invoices whose XML converted to a model. It drives the progress text and
            // percentage, so invoices that convert to null do not move the progress bar.
            int ac = 0;
            // Only the finally block enables the form again, so every exit after this point
            // restores the owner form.
            form.Enabled = false;
            frmIslemBilgisi frmIslemBilgisi = new frmIslemBilgisi();
            frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
            // Tells the finally block whether it still has to dispose the progress form. The outer
            // catch disposes the form itself and clears this flag so the form is not disposed
            // twice.
            bool frmIslemBilgisiKapatilacak = true;

            // Collects the ids of invoices that committed; this method only adds to it.
            List<int> liste = new List<int>();
            // All invoices share this one connection, and each invoice gets its own transaction on
            // it. A failure in one invoice therefore undoes only that invoice's rows.
            FbConnection myconnection1 = new FbConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
            try
            {

                myconnection1.Open();
                // Reads the chosen invoices again from the entity context by id. Their order comes
                // from the query, not from the grid, and any id the context does not return is
                // skipped.
                List<eF_Gelen_Faturalar> faturalarListesi = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                foreach (eF_Gelen_Faturalar item in faturalarListesi)
                {
                    // Declared before the inner try so the catch can put the tax number in its log
                    // line. It stays empty if the failure happens before the supplier party is
                    // read.
                    string stVknTckn = "";
                    // Opens a transaction for each invoice before anything else happens. Every
                    // path below either commits it, rolls it back, or leaves it to the catch.
                    // After a commit ft is set to null so the catch does not touch it.
                    FbTransaction ft = myconnection1.BeginTransaction();
                    try
                    {

                        XmlDocument yeniXml = new XmlDocument();

                        // If no path is stored but a file id is present, the path is taken from
                        // Item2 of the first tuple that XmlDosyalariniGetir returns. If both are
                        // missing, Load below throws and the invoice is logged as failed.
                        string dosyaYolu = item.Xml_Dosya_Yolu;
                        if (string.IsNullOrEmpty(dosyaYolu) && item.Xml_Dosya_Id > 0)
                        {
                            List<Tuple<int, string>> xmlDosyalari = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> { new Tuple<int, string>(item.Xml_Dosya_Id.Value, item.Ettn_Numarasi) });
                            dosyaYolu = xmlDosyalari[0].Item2;
                        }
                        yeniXml.Load(dosyaYolu);

                        // A null model means the XML could not be turned into an invoice. That
                        // case is handled in the else branch at the end: it rolls back and writes
                        // no log line.
                        Invoice fatura = XmliModeleDonustur.FaturayaDonustur(yeniXml);

                        if (fatura != null)
                        {
                            DataTable dtUrunlerTablosu = new DataTable();
                            stVknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(fatura);
                            ac++;
                            // The percentage uses integer division. With 3 invoices the first
                            // gives 1*100/3 = 33, the second 66 and the last 100.
                            frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + item.Fatura_Numarasi + "  " + ac + "/" + faturalarListesi.Count(), (ac * 100 / faturalarListesi.Count), true);

                            bool atlandi = false;
                            // Matches the supplier and the product lines to ERP codes inside the
                            // same transaction. Item1 is the matched product table and Item2 the
                            // ERP account code; the other items are not used here. If atlandi
                            // comes back true, the invoice is skipped.
                            Tuple<DataTable, string, string, int, string, string> EslestirilmisBilgiler = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Akinsoft, lanraVoEnt, stVknTckn, fatura, myconnection1, ft, frmIslemBilgisi, false, out atlandi);
                            // A skip calls Show on the progress form, rolls back anything the
                            // matching step wrote, and moves on without flagging the invoice.
                            if (atlandi)
                            {
                                frmIslemBilgisi.Show();
                                ft.Rollback();
                                ft.Dispose();
                                continue;
                            }
                            DataTable dtEslesenUrunler = EslestirilmisBilgiler.Item1;
                            string stCariCari = EslestirilmisBilgiler.Item2;

                            // Stays 0 when the matched table is empty, because no header is
                            // written then. In that case the detail and check steps below run with
                            // key 0.
                            int faturaKodu = 0;
                            decimal kdvTutari = 0, otvTutari = 0, otv1Tutari = 0, otv2Tutari = 0;

                            if (dtEslesenUrunler != null && dtEslesenUrunler.Rows.Count > 0)
                            {
                                FbCommand FgCommand = myconnection1.CreateCommand();
                                FgCommand.CommandType = CommandType.StoredProcedure;
                                FgCommand.CommandTimeout = 60;
                                FgCommand.CommandText = "sp_Fatura_Kayit";
                                FgCommand.Transaction = ft;

                                // Takes the exemption reason from the first zero-amount kdv0015
                                // subtotal that has a reason. The break only leaves the inner
                                // loop, so a later TaxTotal can overwrite the value. Example:
                                // subtotals [18% with amount 36, 0% with amount 0 and reason "X"]
                                // give "X".
                                string vergiIstisnaSebebi = "";
                                if (fatura.TaxTotals != null)
                                {
                                    foreach (TaxTotal vergiToplami in fatura.TaxTotals)
                                    {
                                        if (vergiToplami.TaxSubtotals != null && vergiToplami.TaxSubtotals.Count > 0)
                                        {
                                            foreach (TaxSubtotal altToplam in vergiToplami.TaxSubtotals)
                                            {
                                                if (altToplam.TaxAmount != null && altToplam.TaxAmount.Value == 0 && altToplam.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(altToplam.TaxCategory.TaxExemptionReason))
                                                {
                                                    vergiIstisnaSebebi = altToplam.TaxCategory.TaxExemptionReason;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The due date comes from the first payment-means entry that has
                                // one; if none has one, @VadeTarihi is sent as DB null.
                                // fatura.PaymentMeans must not be null here, or Where throws.
                                PaymentMeans odemeBilgisi = fatura.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                // Parameters are added by name. Each nullable value is mapped to
                                // DBNull, so the procedure gets SQL NULL instead of a missing
                                // value.
                                FgCommand.Parameters.Add(new FbParameter("@ErpCariKodu", FbDbType.VarChar)).Value = (object)stCariCari ?? DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@VknTckn", FbDbType.VarChar)).Value = (object)stVknTckn ?? DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@FaturaProfili", FbDbType.VarChar)).Value = (object)fatura.ProfileID ?? DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@FaturaTipi", FbDbType.VarChar)).Value = (object)fatura.InvoiceTypeCode ?? DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@FaturaNumarasi", FbDbType.VarChar)).Value = (object)fatura.ID ?? DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@FaturaTarihi", FbDbType.TimeStamp)).Value = (object)fatura.IssueDate ?? DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@VadeTarihi", FbDbType.TimeStamp)).Value = odemeBilgisi == null ? DBNull.Value : odemeBilgisi.PaymentDueDate;
                                FgCommand.Parameters.Add(new FbParameter("@OdenecekTutar", FbDbType.Decimal)).Value = fatura.LegalMonetaryTotal != null && fatura.LegalMonetaryTotal.PayableAmount != null ? fatura.LegalMonetaryTotal.PayableAmount.Value : DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@MalHizmetToplamTutari", FbDbType.Decimal)).Value = fatura.LegalMonetaryTotal != null && fatura.LegalMonetaryTotal.LineExtensionAmount != null ? fatura.LegalMonetaryTotal.LineExtensionAmount.Value : DBNull.Value;

                                // Adds up the line-level allowance amounts at positions 0 to 5
                                // across all lines, so any allowance after the sixth on a line is
                                // not counted. Example: one line with allowances 10 and 5 and
                                // another line with 3 give 18.
                                decimal toplamIskonto = 0;
                                toplamIskonto += fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                toplamIskonto += fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                toplamIskonto += fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                toplamIskonto += fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                toplamIskonto += fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                toplamIskonto += fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);

                                // Uses the document's AllowanceTotalAmount only when no line
                                // allowances were found and that total is above zero; otherwise
                                // the value stays 0.
                                if (toplamIskonto == 0) toplamIskonto = fatura.LegalMonetaryTotal != null && fatura.LegalMonetaryTotal.AllowanceTotalAmount != null && fatura.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? fatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                FgCommand.Parameters.Add(new FbParameter("@ToplamIskonto", FbDbType.Decimal)).Value = toplamIskonto;

                                // The header rate is always 0; each rate is sent on its own line
                                // through @VergiOrani in the detail call.
                                FgCommand.Parameters.Add(new FbParameter("@VergiOrani", FbDbType.Decimal)).Value = 0;

                                // kdvTutari and the three other sums are declared before the
                                // header block, so their values remain available for the detail
                                // lines further down.
                                foreach (TaxTotal item1 in fatura.TaxTotals)
                                {
                                    List<TaxSubtotal> taxSubTotalList = item1.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                    if (taxSubTotalList != null && taxSubTotalList.Count > 0)
                                    {
                                        foreach (TaxSubtotal item2 in taxSubTotalList)
                                        {
                                            // Only VAT subtotals at 0, 1, 8, 10, 18 and 20 percent
                                            // are accumulated, 8/10 and 18/20 sharing a variable. A
                                            // subtotal at any other rate adds nothing to the header
                                            // tax total sent below.
                                            kdvTutari = kdvTutari + (item2.Percent == 0 ? item2.TaxAmount.Value : 0);
                                            otvTutari = otvTutari + (item2.Percent == 1 ? item2.TaxAmount.Value : 0);
                                            otv1Tutari = otv1Tutari + (item2.Percent == 8 || item2.Percent == 10 ? item2.TaxAmount.Value : 0);
                                            otv2Tutari = otv2Tutari + (item2.Percent == 18 || item2.Percent == 20 ? item2.TaxAmount.Value : 0);
                                        }
                                    }
                                }

                                // Withholding is first read from WithholdingTaxTotals. The code
                                // and rate come from the first subtotal of the first total, and
                                // the amount is summed over all totals.
                                string tevkifatKodu = null;
                                decimal tevkifatOrani = 0, tevkifatTutari = 0;
                                if (fatura.WithholdingTaxTotals != null && fatura.WithholdingTaxTotals.Count > 0)
                                {
                                    tevkifatKodu = fatura.WithholdingTaxTotals[0].TaxSubtotals != null && fatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory != null && fatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme != null ? fatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode : null;
                                    tevkifatOrani = fatura.WithholdingTaxTotals[0].TaxSubtotals != null ? (fatura.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.HasValue ? fatura.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.Value : 0) : 0;
                                    tevkifatTutari = fatura.WithholdingTaxTotals.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                }

                                // If that gave no amount, ordinary tax subtotals with the
                                // tevkifat9015 code are treated as withholding instead. The code
                                // is then set to tevkifat650's, the rate is the first percent
                                // found, and the amount is their sum.
                                if (tevkifatTutari == 0 && fatura.TaxTotals != null && fatura.TaxTotals.Count > 0)
                                {
                                    List<TaxSubtotal> taxSubTotalList = new List<TaxSubtotal>();
                                    fatura.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && y.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu)));
                                    if (taxSubTotalList.Count > 0)
                                    {
                                        tevkifatKodu = TevkifatTipleri.tevkifat650.kodu;
                                        tevkifatOrani = taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue).Percent.Value;
                                        tevkifatTutari = taxSubTotalList.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                    }
                                }

                                FgCommand.Parameters.Add(new FbParameter("@TevkifatKodu", FbDbType.VarChar)).Value = (object)tevkifatKodu ?? DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@TevkifatOrani", FbDbType.Decimal)).Value = tevkifatOrani;
                                FgCommand.Parameters.Add(new FbParameter("@TevkifatTutar", FbDbType.Decimal)).Value = tevkifatTutari;
                                // The exchange rate is PricingExchangeRate if present, otherwise
                                // PaymentExchangeRate, otherwise 0. The (object) cast lets both
                                // branches share one type, and each detail line repeats the same
                                // rule.
                                FgCommand.Parameters.Add(new FbParameter("@DovizKuru", FbDbType.Decimal)).Value = fatura.PricingExchangeRate != null ? fatura.PricingExchangeRate.CalculationRate : (fatura.PaymentExchangeRate != null ? fatura.PaymentExchangeRate.CalculationRate : (object)0);
                                // The header tax is the sum of the four rate buckets. Example:
                                // kdv0015 subtotals of 36 at 18% and 4 at 8% give 40.
                                FgCommand.Parameters.Add(new FbParameter("@VergiTutari", FbDbType.Decimal)).Value = kdvTutari + otvTutari + otv1Tutari + otv2Tutari;
                                // DocumentCurrencyCode must be set. Its Name also decides, in the
                                // checks below, which set of columns is queried.
                                FgCommand.Parameters.Add(new FbParameter("@ParaBirimi", FbDbType.VarChar)).Value = (object)fatura.DocumentCurrencyCode.Name ?? DBNull.Value;
                                // Up to three invoice notes go into Not1 to Not3. Empty positions
                                // become DB null, and any notes after the third are dropped.
                                FgCommand.Parameters.Add(new FbParameter("@Not1", FbDbType.VarChar)).Value = fatura.Notes != null && fatura.Notes.Count > 0 && fatura.Notes.ElementAtOrDefault(0) != null ? fatura.Notes[0] : DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@Not2", FbDbType.VarChar)).Value = fatura.Notes != null && fatura.Notes.Count > 0 && fatura.Notes.ElementAtOrDefault(1) != null ? fatura.Notes[1] : DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@Not3", FbDbType.VarChar)).Value = fatura.Notes != null && fatura.Notes.Count > 0 && fatura.Notes.ElementAtOrDefault(2) != null ? fatura.Notes[2] : DBNull.Value;
                                FgCommand.Parameters.Add(new FbParameter("@VergiIstisnaMuafiyetSebebi", FbDbType.VarChar)).Value = (object)vergiIstisnaSebebi ?? DBNull.Value;

                                // The procedure returns the new header key through this output
                                // parameter. That key becomes faturaKodu, which links every detail
                                // row and every check query.
                                FbParameter pValue = new FbParameter("@DonusDegeri", FbDbType.Integer);
                                pValue.Direction = ParameterDirection.Output;
                                FgCommand.Parameters.Add(pValue);

                                FgCommand.ExecuteNonQuery();

                                // The value is unboxed as an int; a C# null falls back to 0.
                                faturaKodu = (int)(FgCommand.Parameters["@DonusDegeri"].Value ?? 0);

                                FgCommand.Parameters.Clear();
                                FgCommand.Dispose();
                            }
                            int count = 1;
                            foreach (DataRow row in dtEslesenUrunler.AsEnumerable())
                            {
                                if (dtUrunlerTablosu == null || dtUrunlerTablosu.Rows.Count == 0)
                                {
                                    // Rows whose XML quantity is zero are not written. The cast
                                    // needs this column to hold a decimal.
                                    if ((decimal)row["XmlUrunMiktari"] != 0)
                                    {
                                        // Makes one detail procedure call per row, inside this
                                        // invoice's transaction, tied to the header by faturaKodu.
                                        FbCommand SdCommand = myconnection1.CreateCommand();
                                        SdCommand.CommandType = CommandType.StoredProcedure;
                                        SdCommand.CommandText = "sp_Fatura_Detay_Kayit";
                                        SdCommand.Transaction = ft;

                                        // Row values are passed through as they are. The matched
                                        // table must contain every column named here, or the
                                        // DataRow indexer throws.
                                        SdCommand.Parameters.Add(new FbParameter("@FatBlKodu", FbDbType.Integer)).Value = faturaKodu;
                                        SdCommand.Parameters.Add(new FbParameter("@SiraNumarasi", FbDbType.Integer)).Value = count;
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaTuru", FbDbType.Integer)).Value = (int)row["FaturaTuru"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaNumarasi", FbDbType.VarChar)).Value = (object)fatura.ID ?? DBNull.Value;
                                        SdCommand.Parameters.Add(new FbParameter("@ErpCariKodu", FbDbType.VarChar)).Value = (object)stCariCari ?? DBNull.Value;
                                        SdCommand.Parameters.Add(new FbParameter("@ErpUrunKodu", FbDbType.VarChar)).Value = row["ErpUrunKodu"];
                                        SdCommand.Parameters.Add(new FbParameter("@MalHizmetMiktar", FbDbType.Decimal)).Value = row["XmlUrunMiktari"];
                                        SdCommand.Parameters.Add(new FbParameter("@BirimKodu", FbDbType.VarChar)).Value = row["ErpBirimKod"];
                                        SdCommand.Parameters.Add(new FbParameter("@BirimFiyat", FbDbType.Decimal)).Value = row["XmlBirimFiyat"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoOrani1", FbDbType.Decimal)).Value = row["XmlIskontoOrani1"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoOrani2", FbDbType.Decimal)).Value = row["XmlIskontoOrani2"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoOrani3", FbDbType.Decimal)).Value = row["XmlIskontoOrani3"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoOrani4", FbDbType.Decimal)).Value = row["XmlIskontoOrani4"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoOrani5", FbDbType.Decimal)).Value = row["XmlIskontoOrani5"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoOrani6", FbDbType.Decimal)).Value = row["XmlIskontoOrani6"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoTutari1", FbDbType.Decimal)).Value = row["XmlIskontoTutari1"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoTutari2", FbDbType.Decimal)).Value = row["XmlIskontoTutari2"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoTutari3", FbDbType.Decimal)).Value = row["XmlIskontoTutari3"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoTutari4", FbDbType.Decimal)).Value = row["XmlIskontoTutari4"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoTutari5", FbDbType.Decimal)).Value = row["XmlIskontoTutari5"];
                                        SdCommand.Parameters.Add(new FbParameter("@IskontoTutari6", FbDbType.Decimal)).Value = row["XmlIskontoTutari6"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoOrani1", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani1"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoOrani2", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani2"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoOrani3", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani3"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoOrani4", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani4"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoOrani5", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani5"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoOrani6", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani6"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoTutari1", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari1"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoTutari2", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari2"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoTutari3", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari3"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoTutari4", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari4"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoTutari5", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari5"];
                                        SdCommand.Parameters.Add(new FbParameter("@FaturaAltiIskontoTutari6", FbDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari6"];
                                        SdCommand.Parameters.Add(new FbParameter("@VergiOrani", FbDbType.Decimal)).Value = row["XmlVergiOrani"];
                                        // For this one supplier tax number, the line tax is
                                        // replaced by kdvTutari, the header's 0-percent bucket.
                                        // For any other supplier, the row's XmlVergiTutari is
                                        // used, with kdvTutari only when that value is a C# null.
                                        if (stVknTckn == "1790617537") SdCommand.Parameters.Add(new FbParameter("@VergiTutari", FbDbType.Decimal)).Value = kdvTutari;
                                        else SdCommand.Parameters.Add(new FbParameter("@VergiTutari", FbDbType.Decimal)).Value = row["XmlVergiTutari"] == null ? kdvTutari : row["XmlVergiTutari"];
                                        // Line-level withholding is always sent empty; withholding
                                        // is carried only by the header parameters.
                                        SdCommand.Parameters.Add(new FbParameter("@SatirTevkifatOrani", FbDbType.Decimal)).Value = 0;
                                        SdCommand.Parameters.Add(new FbParameter("@SatirTevkifatKodu", FbDbType.VarChar)).Value = "";
                                        SdCommand.Parameters.Add(new FbParameter("@SatirTevkifatTutar", FbDbType.Decimal)).Value = 0;
                                        // Each line repeats the header's currency and
                                        // exchange-rate values, using the same fallback order.
                                        SdCommand.Parameters.Add(new FbParameter("@ParaBirimi", FbDbType.VarChar)).Value = (object)fatura.DocumentCurrencyCode.Name ?? DBNull.Value;
                                        SdCommand.Parameters.Add(new FbParameter("@DovizKuru", FbDbType.Decimal)).Value = fatura.PricingExchangeRate != null ? fatura.PricingExchangeRate.CalculationRate : (fatura.PaymentExchangeRate != null ? fatura.PaymentExchangeRate.CalculationRate : (object)0);
                                        SdCommand.Parameters.Add(new FbParameter("@SatirNotu", FbDbType.VarChar)).Value = row["XmlSatirNot1"];
                                        SdCommand.Parameters.Add(new FbParameter("@SatirAciklamasi", FbDbType.VarChar)).Value = row["XmlUrunAciklama"];

                                        SdCommand.ExecuteNonQuery();

                                        SdCommand.Parameters.Clear();
                                        SdCommand.Dispose();
                                    }
                                }
                                count++;
                            }

                            // The totals check runs unless the supplier's tax number appears in
                            // the comma-separated setting. Split does not trim, so an entry
                            // written as " 222" does not match "222".
                            if (!Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(stVknTckn))
                            {
                                // Compares four values that the ERP stored under this header key
                                // with the matching XML values. Each gap is taken as an absolute
                                // value and may be at most 0.5.
                                decimal matrah = 0, matrahKpb = 0, kdvToplam = 0, kdvToplamKpb = 0, kdvHaricToplam = 0;
                                FbCommand komutMatrah = myconnection1.CreateCommand();
                                komutMatrah.CommandType = CommandType.Text;
                                // TL, TRL and TRY invoices are checked against the KPB_ columns,
                                // and every other currency against the DVZ_ columns. Each query
                                // below repeats the same choice.
                                if (fatura.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || fatura.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || fatura.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                {
                                    // Sums the line subtotals stored in FATURAHR for this key;
                                    // coalesce stops a null column from turning the whole sum into
                                    // null. If no line rows exist, the sum is NULL,
                                    // Convert.ToDecimal throws, and the invoice is rolled back and
                                    // logged.
                                    komutMatrah.CommandText = "select sum(coalesce(KPB_ARA_TUTAR, 0)) from FATURAHR where BLFTKODU = @BlKodu";
                                }
                                else
                                {
                                    komutMatrah.CommandText = "select sum(coalesce(DVZ_ARA_TUTAR, 0)) from FATURAHR where BLFTKODU = @BlKodu";
                                }
                                komutMatrah.Parameters.Add(new FbParameter("@BlKodu", FbDbType.Integer)).Value = faturaKodu;
                                komutMatrah.Transaction = ft;
                                matrah = Convert.ToDecimal(komutMatrah.ExecuteScalar());
                                komutMatrah.Dispose();

                                // The XML value for the first comparison is LineExtensionAmount,
                                // so LegalMonetaryTotal must be present at this point.
                                matrahKpb = fatura.LegalMonetaryTotal.LineExtensionAmount.Value;

                                FbCommand komutKdvHaricToplam = myconnection1.CreateCommand();
                                komutKdvHaricToplam.CommandType = CommandType.Text;
                                if (fatura.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || fatura.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || fatura.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                {
                                    // For each stored line, subtracts IND_TUTAR from ARA_TUTAR and
                                    // sums the results. This total is compared below with
                                    // toplamIskontoSatir.
                                    komutKdvHaricToplam.CommandText = "select sum(coalesce(KPB_ARA_TUTAR, 0) - coalesce(KPB_IND_TUTAR, 0)) from FATURAHR where BLFTKODU = @BlKodu";
                                }
                                else
                                {
                                    komutKdvHaricToplam.CommandText = "select sum(coalesce(DVZ_ARA_TUTAR, 0) - coalesce(DVZ_IND_TUTAR, 0)) from FATURAHR where BLFTKODU = @BlKodu";
                                }
                                komutKdvHaricToplam.Parameters.Add(new FbParameter("@BlKodu", FbDbType.Integer)).Value = faturaKodu;
                                komutKdvHaricToplam.Transaction = ft;
                                kdvHaricToplam = Convert.ToDecimal(komutKdvHaricToplam.ExecuteScalar());
                                komutKdvHaricToplam.Dispose();

                                // Adds up the line allowances at positions 0 to 5 again, the same
                                // way the header block does.
                                decimal toplamIskontoSatir = fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value);
                                toplamIskontoSatir = toplamIskontoSatir + fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value);
                                toplamIskontoSatir = toplamIskontoSatir + fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value);
                                toplamIskontoSatir = toplamIskontoSatir + fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value);
                                toplamIskontoSatir = toplamIskontoSatir + fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value);
                                toplamIskontoSatir = toplamIskontoSatir + fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);

                                // Reads the document-wide AllowanceTotalAmount and the sum of the
                                // document-level allowance amounts, each 0 when absent.
                                decimal indirimTutari = fatura.LegalMonetaryTotal != null && fatura.LegalMonetaryTotal.AllowanceTotalAmount != null ? fatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                decimal belgeIskontoTutari = fatura.AllowanceCharges != null && fatura.AllowanceCharges.Count > 0 ? fatura.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;

                                // Adds the document-level allowances to the line allowances only
                                // when both document values are positive and AllowanceTotalAmount
                                // is the larger. Example: total 30, document allowances 10 and
                                // line allowances 20 give 30.
                                if (indirimTutari > 0 && belgeIskontoTutari > 0 && (indirimTutari - belgeIskontoTutari) > 0)
                                    toplamIskontoSatir = toplamIskontoSatir + belgeIskontoTutari;

                                // If no allowances were found at all, AllowanceTotalAmount is used
                                // (0 when it is absent).
                                if (toplamIskontoSatir == 0)
                                    toplamIskontoSatir = indirimTutari;

                                FbCommand komutKdvToplam = myconnection1.CreateCommand();
                                komutKdvToplam.CommandType = CommandType.Text;
                                if (fatura.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || fatura.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || fatura.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                {
                                    // For each stored line, subtracts KPB_TOPLAM_TUTAR from
                                    // KPB_KDVLI_TUTAR and sums the results over all lines under
                                    // this key.
                                    komutKdvToplam.CommandText = "select sum(coalesce(KPB_KDVLI_TUTAR, 0) - coalesce(KPB_TOPLAM_TUTAR, 0)) from FATURAHR where BLFTKODU = @BlKodu";
                                }
                                else
                                {
                                    komutKdvToplam.CommandText = "select sum(coalesce(DVZ_KDVLI_TUTAR, 0) - coalesce(DVZ_TOPLAM_TUTAR, 0)) from FATURAHR where BLFTKODU = @BlKodu";
                                }
                                komutKdvToplam.Parameters.Add(new FbParameter("@BlKodu", FbDbType.Integer)).Value = faturaKodu;
                                komutKdvToplam.Transaction = ft;

                                kdvToplam = Convert.ToDecimal(komutKdvToplam.ExecuteScalar());
                                komutKdvToplam.Dispose();

                                // The XML side adds every kdv0015 subtotal whatever its rate,
                                // unlike the header total, which uses only the four rate buckets.
                                foreach (TaxTotal item1 in fatura.TaxTotals)
                                {
                                    foreach (TaxSubtotal item2 in item1.TaxSubtotals)
                                    {
                                        if (item2.TaxAmount != null && item2.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                            kdvToplamKpb = kdvToplamKpb + item2.TaxAmount.Value;
                                    }
                                }

                                FbCommand komutTevkifat = myconnection1.CreateCommand();
                                komutTevkifat.CommandType = CommandType.Text;
                                if (fatura.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || fatura.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || fatura.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                {
                                    // Reads the stored withholding amount from the header row in
                                    // FATURA, looked up by BLKODU rather than BLFTKODU.
                                    komutTevkifat.CommandText = "select coalesce(TEVKIFAT_TUTARI_KPB, 0) from FATURA where BLKODU = @BlKodu";
                                }
                                else
                                {
                                    komutTevkifat.CommandText = "select coalesce(TEVKIFAT_TUTARI_DVZ, 0) from FATURA where BLKODU = @BlKodu";
                                }
                                komutTevkifat.Parameters.Add(new FbParameter("@BlKodu", FbDbType.Integer)).Value = faturaKodu;
                                komutTevkifat.Transaction = ft;

                                var tevkifat = Convert.ToDecimal(komutTevkifat.ExecuteScalar());
                                komutTevkifat.Dispose();

                                // Rebuilds the payable amount from the stored values. Example:
                                // matrah 100, kdvHaricToplam 10, kdvToplam 18 and tevkifat 0 give
                                // 108, which is then compared with PayableAmount.
                                var odenecekTutar = matrah - kdvHaricToplam + kdvToplam - tevkifat;

                                var odenecekTutarSatir = fatura.LegalMonetaryTotal.PayableAmount.Value;


                                var matrahFark = Math.Abs(matrah - matrahKpb);
                                var kdvHaricToplamFark = Math.Abs(kdvHaricToplam - toplamIskontoSatir);
                                var kdvToplamFark = Math.Abs(kdvToplam - kdvToplamKpb);


                                var odenecekTutarFark = Math.Abs(odenecekTutar - odenecekTutarSatir);


                                // Any gap above 0.5 throws. The catch then rolls back this
                                // invoice's header and lines, logs the message built by
                                // TutarHataMesaji, and leaves the invoice unflagged. Example: a
                                // stored VAT of 18.40 against an XML VAT of 18.00 passes, but
                                // 18.60 fails.
                                if (matrahFark > 0.5m || kdvHaricToplamFark > 0.5m || kdvToplamFark > 0.5m || odenecekTutarFark > 0.5m)
                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(fatura.ID, kdvHaricToplamFark, matrahFark, kdvToplamFark, odenecekTutarFark));
                            }
                            // Setting ft to null after the commit tells the catch not to roll back
                            // a committed transaction. Anything that fails after this point is
                            // only logged.
                            ft.Commit();
                            ft.Dispose();
                            ft = null;
                            // Flags and saves each invoice right after its commit, so a failure in
                            // a later invoice does not lose the flags already saved.
                            item.Erpye_Aktarildi_Mi = true;
                            if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                                item.Arsivlendi_Mi = true;
                            item.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                            lanraVoEnt.SaveChanges();
                            liste.Add(item.Id);
                        }
                        else
                        {
                            // Nothing was written for a null model, so the transaction is rolled
                            // back and the invoice is neither counted nor logged.
                            ft.Rollback();
                            ft.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // ft is null only after a commit; in every other case this invoice's
                        // pending inserts are rolled back before the error is logged.
                        if (ft != null)
                        {
                            ft.Rollback();
                            ft.Dispose();
                        }
                        // The setting only changes the first argument to WriteLineError; the
                        // logged text with the ETTN and tax number is the same in both branches.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync == true)
                            Logger.WriteLineError(true, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + stVknTckn, ex, false);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + stVknTckn, ex, false);
                    }
                }

                // Reached after the loop even when some invoices failed; the message does not say
                // how many succeeded.
                frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                // The progress form is disposed here and the flag is cleared so the finally block
                // does not dispose it again.
                frmIslemBilgisi.Dispose();
                frmIslemBilgisiKapatilacak = false;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
            finally
            {
                // Closes the shared connection on every path, whether the run succeeded or failed.
                if (myconnection1 != null && myconnection1.State != ConnectionState.Closed) myconnection1.Close();
                myconnection1 = null;
                if (frmIslemBilgisiKapatilacak) frmIslemBilgisi.Dispose();
                form.Enabled = true;

                // Reloads the grid behind a wait dialog so that transferred rows show their new
                // state. This runs after errors too.
                using (LutfenBekleyiniz l = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                {
                    ucGelenFatura.GridiDoldur();
                }
            }

        }
    }
}
