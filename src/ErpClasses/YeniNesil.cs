/*
 * Transfers the incoming e-invoices ticked in a grid into an ERP database through stored
 * procedures, with one SQL transaction per invoice on a single shared connection. Each chosen
 * invoice's XML is loaded and parsed into a model, then matched to ERP account and product rows. A
 * header is written with sp_Fatura_Kayit and each matched line with sp_Fatura_Kayit_STK005. Unless
 * the supplier's VKN/TCKN is in a settings exclusion list, the written STK005 totals are read back
 * inside the same transaction and compared with the XML totals, and a gap above 0.5 rolls that
 * invoice back. Committed invoices are flagged in the entity context, and the grid is refilled at
 * the end.
 */
using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using Telerik.WinControls.UI;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// The class holds no fields; everything it needs arrives through the parameters of its one
    /// method, so instances can be created freely per call.
    /// </summary>
    public class YeniNesil
    {
        /// <summary>
        /// Runs on the UI thread from start to end: it disables the calling form, shows a progress
        /// form, and re-enables the form and refreshes the grid in finally. The entity context
        /// lanraVoEnt is both read (invoice rows, XML files) and written (transfer and archive
        /// flags). SaveChanges runs once per committed invoice, so a failure on a later invoice
        /// leaves earlier saved flags in place. A failure inside one invoice is logged and the loop
        /// goes on to the next.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList)
        {
            // A row is picked only if it is ticked in Secili and not already "EVET" in
            // ErpyeAktarildiMi. It must also have a CevapKodu other than Red, unless the setting
            // allows rejected invoices. The casts of Secili and CevapKodu and the ToString on
            // ErpyeAktarildiMi need those cells to hold values. Only the Id column is carried
            // forward.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => ((Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || ((CevapTipleri)c.Cells["CevapKodu"].Value) != CevapTipleri.Red) && (bool)c.Cells["Secili"].Value) && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            // ToList returns a list rather than null, so the run in effect stops here when no row
            // qualifies: the user sees a warning and no connection is opened.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // Answering No returns before the form is disabled, so nothing needs restoring.
            if (System.Windows.Forms.MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

            // adet counts invoices that parsed into a model and reached matching. It drives the
            // progress text and percent, not the number of committed invoices.
            int adet = 0;
            // From here on every exit path passes through finally, which turns the form back on.
            form.Enabled = false;
            frmIslemBilgisi frmIslemBilgisi = new frmIslemBilgisi();
            frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
            // durum stays true unless the outer catch runs. That catch already disposes the
            // progress form, so finally disposes it only while durum is true, which avoids a
            // second dispose.
            var durum = true;
            List<int> aktarilanFaturaIdleri = new List<int>();
            // One connection serves the whole batch. Each invoice gets its own transaction on it,
            // so one invoice's rollback never touches invoices committed before it.
            SqlConnection conn = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
            try
            {
                conn.Open();
                // Reloads the chosen invoices from the entity context by id. The order follows the
                // query result, not the grid.
                List<eF_Gelen_Faturalar> seciliFaturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                foreach (var fatura in seciliFaturalar)
                {
                    // Declared outside the inner try so the catch can put it in the log message.
                    // It is still empty if the failure comes before the supplier party is read.
                    string vknTckn = "";
                    // Begun before any ERP work so every command for this invoice, including the
                    // read-back checks, runs inside it and rolls back together.
                    SqlTransaction transaction = conn.BeginTransaction();
                    try
                    {
                        XmlDocument xmlDocDosyaIcerik = new XmlDocument();
                        var xmlPath = fatura.Xml_Dosya_Yolu;

                        // When the row has no file path but has a stored XML file id, the helper
                        // fetches that file by id and ETTN, and the path in the first returned
                        // tuple is used.
                        if (string.IsNullOrEmpty(xmlPath) && fatura.Xml_Dosya_Id > 0)
                        {
                            var xmlDosyalar = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>>() { new Tuple<int, string>(fatura.Xml_Dosya_Id.Value, fatura.Ettn_Numarasi) });
                            xmlPath = xmlDosyalar[0].Item2;
                        }

                        // Any exception from loading or parsing is caught by the inner catch,
                        // which rolls back this invoice's transaction and logs it. The loop then
                        // continues with the next invoice.
                        xmlDocDosyaIcerik.Load(xmlPath);

                        var XmliFatura = XmliModeleDonustur.FaturayaDonustur(xmlDocDosyaIcerik);

                        // A null model takes the else branch, which rolls back without a log
                        // entry. The invoice keeps its flags, so it is offered again on the next
                        // run.
                        if (XmliFatura != null)
                        {
                            // The supplier's tax id feeds the header and line parameters, the
                            // amount-check exclusion list, the two-value discount check and the
                            // log message.
                            vknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(XmliFatura);

                            DataTable dtTmpTable = new DataTable();



                            adet++;
                            // The percent uses integer division. With 3 invoices the second one
                            // shows 2*100/3 = 66.
                            frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + fatura.Fatura_Numarasi + "  " + adet + "/" + seciliFaturalar.Count(), adet * 100 / seciliFaturalar.Count, true);

                            bool cariTanimHatasi = false;
                            // Matching returns a table of line mappings (Item1) and a header
                            // account code (Item2), and reports account-definition errors through
                            // cariTanimHatasi. It gets conn and transaction, so anything it writes
                            // to the ERP belongs to this invoice's transaction.
                            var cariArray = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Link, lanraVoEnt, vknTckn, XmliFatura, conn, transaction, frmIslemBilgisi, false, out cariTanimHatasi);

                            // On an account-definition error the progress form is shown, the
                            // invoice's transaction is rolled back and the invoice is skipped. No
                            // log entry is written and its flags stay unchanged.
                            if (cariTanimHatasi)
                            {
                                frmIslemBilgisi.Show();
                                transaction.Rollback();
                                transaction.Dispose();

                                continue;
                            }

                            DataTable dt = cariArray.Item1;
                            string Hareket_Cari_Kodu = cariArray.Item2;
                            int aktarim_id = 0;


                            string firmaKodu = Ayarlar.EfaturaFirmaKodu;

                            // These four accumulators hold KDV amounts per rate bucket for the
                            // whole invoice. Only their sum is sent, as the header @VergiTutari,
                            // and the first one is also the line-level fallback for @VergiTutari.
                            decimal stF001_KDV002 = 0.00M;
                            decimal stF001_KDV010 = 0.00M;
                            decimal stF001_KDV018 = 0.00M;
                            decimal stF001_KDV020 = 0.00M;
                            // otvOran and totalOTV hold the invoice-level ÖTV rate and amount.
                            // They are used to fill line rows whose own ÖTV values are zero.
                            decimal otvOran = 0.00M;
                            decimal totalOTV = 0.00M;

                            // The header is written only when matching produced at least one row.
                            // With an empty table no header is written, and the line loop below
                            // has nothing to write either.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                SqlCommand command = conn.CreateCommand();
                                command.CommandType = CommandType.StoredProcedure;
                                command.CommandTimeout = 60;
                                command.CommandText = "sp_Fatura_Kayit";
                                // #FirmaKodu# is replaced with the configured company code. The
                                // same substitution is applied to every command text in this
                                // method.
                                command.CommandText = command.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                command.Transaction = transaction;

                                #region fatura

                                // istisna gets the exemption reason of a zero-amount KDV subtotal.
                                // The break leaves only the inner loop, so a matching subtotal in
                                // a later TaxTotal overwrites it.
                                string istisna = "";
                                TaxTotal taxtotal;
                                TaxSubtotal taxSub;
                                foreach (var taxtotals in XmliFatura.TaxTotals)
                                {
                                    taxtotal = taxtotals;
                                    foreach (var taxSubtotal in taxtotal.TaxSubtotals)
                                    {
                                        taxSub = taxSubtotal;
                                        if (taxSub.TaxAmount != null && taxSub.TaxAmount.Value == 0 && taxSub.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(taxSub.TaxCategory.TaxExemptionReason))
                                        {
                                            istisna = taxSub.TaxCategory.TaxExemptionReason;
                                            break;
                                        }
                                    }
                                }

                                // The first payment means with a due date supplies @VadeTarihi.
                                // Without one the parameter is DBNull.
                                var paymentMeans = XmliFatura.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                // Each "?? DBNull.Value" sends SQL NULL when the model field is
                                // null.
                                command.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = XmliFatura.UUID ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = vknTckn ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = XmliFatura.ID ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = XmliFatura.IssueDate ?? (object)DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = paymentMeans == null ? DBNull.Value : paymentMeans.PaymentDueDate;
                                command.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = XmliFatura.LegalMonetaryTotal != null && XmliFatura.LegalMonetaryTotal.LineExtensionAmount != null ? XmliFatura.LegalMonetaryTotal.LineExtensionAmount.Value : DBNull.Value;

                                decimal kalemIskonto = 0.00M;

                                // These six statements add, for every invoice line, the amounts in
                                // allowance/charge slots 0 to 5, one slot per statement. For
                                // example, a line with amounts 5 and 2 and another with 3 give 10.
                                // Entries past the sixth slot are not counted.
                                kalemIskonto += XmliFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                kalemIskonto += XmliFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                kalemIskonto += XmliFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                kalemIskonto += XmliFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                kalemIskonto += XmliFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                kalemIskonto += XmliFatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);

                                // Only when no line discount was found does the header fall back
                                // to the document's AllowanceTotalAmount, and only if that is
                                // positive; otherwise 0 is sent.
                                if (kalemIskonto == 0)
                                    kalemIskonto = XmliFatura.LegalMonetaryTotal != null && XmliFatura.LegalMonetaryTotal.AllowanceTotalAmount != null && XmliFatura.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? XmliFatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;

                                command.Parameters.Add(new SqlParameter("@ToplamIskonto", SqlDbType.Decimal)).Value = kalemIskonto;

                                #region vergiler
                                // The header tax rate is always 0. Rates are sent per line through
                                // @VergiOrani in the line procedure.
                                command.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;

                                // All TaxTotal groups are walked, so KDV subtotals from every
                                // group add into the same buckets.
                                foreach (var taxTotal in XmliFatura.TaxTotals)
                                {
                                    #region kdv

                                    List<TaxSubtotal> taxsubtotalKDV = taxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();

                                    if (taxsubtotalKDV != null && taxsubtotalKDV.Count > 0)
                                    {
                                        foreach (var taxSubTotal in taxsubtotalKDV)
                                        {
                                            // Amounts are bucketed by exact percent 0, 1, 8, 10, 18 or 20.
                                            // A subtotal at any other percent is not added to any
                                            // bucket, so it is missing from @VergiTutari. For
                                            // example, 8% with 16.00 and 18% with 36.00 give a
                                            // @VergiTutari of 52.00.
                                            if (taxSubTotal.Percent == 0)
                                                stF001_KDV002 = stF001_KDV002 + taxSubTotal.TaxAmount.Value;
                                            if (taxSubTotal.Percent == 1)
                                                stF001_KDV010 = stF001_KDV010 + taxSubTotal.TaxAmount.Value;
                                            if (taxSubTotal.Percent == 8)
                                                stF001_KDV018 = stF001_KDV018 + taxSubTotal.TaxAmount.Value;
                                            if (taxSubTotal.Percent == 18)
                                                stF001_KDV020 = stF001_KDV020 + taxSubTotal.TaxAmount.Value;
                                            if (taxSubTotal.Percent == 10)
                                                stF001_KDV018 = stF001_KDV018 + taxSubTotal.TaxAmount.Value;
                                            if (taxSubTotal.Percent == 20)
                                                stF001_KDV020 = stF001_KDV020 + taxSubTotal.TaxAmount.Value;
                                        }
                                    }
                                    #endregion
                                }

                                // kod, oran and tutar become the header @TevkifatKodu,
                                // @TevkifatOrani and @TevkifatTutar. They stay empty and 0 when
                                // the invoice carries no withholding in either form.
                                var kod = "";
                                decimal oran = 0.00M;
                                decimal tutar = 0;
                                List<TaxSubtotal> taxSubTotalList = null;

                                //stopaj 650 olarak gösterilmediği durumlarda kdv'den hesapla
                                if (XmliFatura.WithholdingTaxTotals != null && XmliFatura.WithholdingTaxTotals.Count > 0)
                                {
                                    // The code and rate come from the first subtotal of the first
                                    // withholding total only, while the amount sums TaxAmount over
                                    // all withholding totals. For example, totals of 30 and 20
                                    // give 50 with the first one's code and rate.
                                    kod = XmliFatura.WithholdingTaxTotals[0].TaxSubtotals != null && XmliFatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory != null && XmliFatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme != null ? XmliFatura.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode : "";
                                    oran = XmliFatura.WithholdingTaxTotals[0].TaxSubtotals != null && XmliFatura.WithholdingTaxTotals[0].TaxSubtotals[0].Percent != null ? XmliFatura.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.Value : 0;
                                    tutar = XmliFatura.WithholdingTaxTotals.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                }

                                // Fallback when no withholding amount was found. KDV withholding
                                // subtotals listed among the ordinary TaxTotals under the
                                // tevkifat9015 code are collected. If any exist, the code becomes
                                // the tevkifat650 code, the rate is the first subtotal percent
                                // that has a value, and the amount is their sum.
                                if (tutar == 0 && XmliFatura.TaxTotals != null && XmliFatura.TaxTotals.Count > 0)
                                {
                                    taxSubTotalList = new List<TaxSubtotal>();
                                    XmliFatura.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && y.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu)));

                                    if (taxSubTotalList.Count > 0)
                                    {
                                        kod = TevkifatTipleri.tevkifat650.kodu;
                                        oran = taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue).Percent.Value;
                                        tutar = taxSubTotalList.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                    }
                                }

                                #region diğer vergiler

                                // The list is rebuilt so ÖTV subtotals are collected on their own.
                                // A subtotal counts as ÖTV when its type code is in
                                // GenelMethodlar.otvVergiKodlari.
                                taxSubTotalList = new List<TaxSubtotal>();
                                XmliFatura.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && GenelMethodlar.otvVergiKodlari.Contains(y.TaxCategory.TaxScheme.TaxTypeCode))));

                                if (taxSubTotalList.Count > 0)
                                {
                                    // The rate is the first ÖTV subtotal percent that has a value,
                                    // or 0 when none has one. The amount sums every ÖTV subtotal;
                                    // amounts of 4 and 6 give totalOTV 10.
                                    otvOran = taxSubTotalList.Where(x => x.Percent.HasValue).FirstOrDefault() != null && taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue).Percent != null ? taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue).Percent.Value : 0;
                                    totalOTV = taxSubTotalList.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                }
                                #endregion

                                command.Parameters.Add(new SqlParameter("@TevkifatKodu", SqlDbType.NVarChar)).Value = kod;
                                command.Parameters.Add(new SqlParameter("@TevkifatOrani", SqlDbType.Decimal)).Value = oran;
                                command.Parameters.Add(new SqlParameter("@TevkifatTutar", SqlDbType.Decimal)).Value = tutar;
                                #endregion

                                // The exchange rate is 0 when the invoice has no
                                // PricingExchangeRate.
                                command.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = XmliFatura.PricingExchangeRate != null ? XmliFatura.PricingExchangeRate.CalculationRate : 0;
                                // Sum of the four KDV buckets filled above.
                                command.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = stF001_KDV002 + stF001_KDV010 + stF001_KDV018 + stF001_KDV020;
                                command.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = XmliFatura.LegalMonetaryTotal != null && XmliFatura.LegalMonetaryTotal.PayableAmount != null ? XmliFatura.LegalMonetaryTotal.PayableAmount.Value : DBNull.Value;
                                command.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = XmliFatura.DocumentCurrencyCode.Name ?? (object)DBNull.Value;

                                // @ErrorMessage is bound to the procedure's return value and
                                // @DonusDegeri to its output parameter.
                                command.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                SqlParameter donus = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                donus.Direction = ParameterDirection.Output;
                                command.Parameters.Add(donus);
                                command.ExecuteNonQuery();

                                // The output value is read into aktarim_id, then the parameters
                                // are cleared and the command disposed before the line commands
                                // are built.
                                aktarim_id = (int)(command.Parameters["@DonusDegeri"].Value ?? 0);
                                command.Parameters.Clear();
                                command.Dispose();

                                #endregion
                            }

                            #region satırlar

                            // Each row of the matching table becomes one STK005 line through its
                            // own procedure call in the same transaction. dr["XmlUrunMiktari"] is
                            // cast straight to decimal, so that column must hold a decimal in
                            // every row.
                            foreach (var dr in dt.AsEnumerable())
                            {
                                // dtTmpTable is created empty above and not filled in this method,
                                // so this test holds for every row.
                                if (dtTmpTable == null || dtTmpTable.Rows.Count == 0)
                                {
                                    // Rows with zero quantity are skipped and produce no STK005
                                    // line.
                                    if ((decimal)dr["XmlUrunMiktari"] != 0)
                                    {
                                        SqlCommand command = conn.CreateCommand();
                                        command.CommandType = CommandType.StoredProcedure;
                                        command.CommandText = "sp_Fatura_Kayit_STK005";
                                        command.CommandText = command.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                        command.Transaction = transaction;
                                        command.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = XmliFatura.UUID ?? (object)DBNull.Value;
                                        command.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = XmliFatura.ID ?? (object)DBNull.Value;
                                        command.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = XmliFatura.IssueDate ?? (object)DBNull.Value;
                                        command.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = vknTckn ?? (object)DBNull.Value;
                                        // Product code and unit come from the ERP-mapped columns,
                                        // and the other values come from columns that carry XML
                                        // values. Cells are passed as they are, so a DBNull cell
                                        // is sent as SQL NULL.
                                        command.Parameters.Add(new SqlParameter("@ErpUrunKodu", SqlDbType.NVarChar)).Value = dr["ErpUrunKodu"];
                                        command.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = dr["XmlUrunMiktari"];
                                        command.Parameters.Add(new SqlParameter("@BirimKodu", SqlDbType.NVarChar)).Value = dr["ErpBirimKod"];
                                        command.Parameters.Add(new SqlParameter("@BirimFiyat", SqlDbType.Decimal)).Value = dr["XmlBirimFiyat"];
                                        // Six line-level discount rates and amounts, then six
                                        // invoice-level discount rates and amounts, each taken
                                        // from its own column of the row.
                                        command.Parameters.Add(new SqlParameter("@IskontoOrani1", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani1"];
                                        command.Parameters.Add(new SqlParameter("@IskontoOrani2", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani2"];
                                        command.Parameters.Add(new SqlParameter("@IskontoOrani3", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani3"];
                                        command.Parameters.Add(new SqlParameter("@IskontoOrani4", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani4"];
                                        command.Parameters.Add(new SqlParameter("@IskontoOrani5", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani5"];
                                        command.Parameters.Add(new SqlParameter("@IskontoOrani6", SqlDbType.Decimal)).Value = dr["XmlIskontoOrani6"];
                                        command.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari1"];
                                        command.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari2"];
                                        command.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari3"];
                                        command.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari4"];
                                        command.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari5"];
                                        command.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = dr["XmlIskontoTutari6"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani1", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani1"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani2", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani2"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani3", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani3"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani4", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani4"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani5", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani5"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani6", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoOrani6"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari1", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari1"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari2", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari2"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari3", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari3"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari4", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari4"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari5", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari5"];
                                        command.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari6", SqlDbType.Decimal)).Value = dr["XmlFaturaAltiIskontoTutari6"];

                                        command.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = dr["XmlVergiOrani"];
                                        command.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = dr["XmlVergiTutari"] == null ? stF001_KDV002 : dr["XmlVergiTutari"];
                                        // When the row's ÖTV rate is zero, the invoice-level rate
                                        // found earlier is sent instead; otherwise the row's own
                                        // rate is sent.
                                        command.Parameters.Add(new SqlParameter("@OtvOrani", SqlDbType.Decimal)).Value = (decimal)dr["XmlOtvOrani"] == 0 ? otvOran : dr["XmlOtvOrani"];
                                        var otvTutari = (decimal)dr["XmlOtvTutari"];
                                        // The first line with zero ÖTV amount receives the whole
                                        // invoice ÖTV total; later such lines get 0. For example,
                                        // two such lines with an invoice total of 10 get 10 and 0.
                                        if (otvTutari == 0)
                                        {
                                            otvTutari = totalOTV;
                                            totalOTV = 0;
                                        }
                                        command.Parameters.Add(new SqlParameter("@OtvTutari", SqlDbType.Decimal)).Value = otvTutari;

                                        // Line-level withholding is always sent as empty and zero;
                                        // withholding goes only on the header through @Tevkifat*.
                                        command.Parameters.Add(new SqlParameter("@SatirTevkifatOrani", SqlDbType.Decimal)).Value = 0;
                                        command.Parameters.Add(new SqlParameter("@SatirTevkifatKodu", SqlDbType.NVarChar)).Value = "";
                                        command.Parameters.Add(new SqlParameter("@SatirTevkifatTutar", SqlDbType.Decimal)).Value = 0;

                                        command.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = XmliFatura.DocumentCurrencyCode.Name ?? (object)DBNull.Value;
                                        command.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = XmliFatura.PricingExchangeRate != null ? XmliFatura.PricingExchangeRate.CalculationRate : 0;
                                        // The line note and description come from the row's
                                        // XmlSatirNot1 and XmlUrunAciklama columns.
                                        command.Parameters.Add(new SqlParameter("@SatirNotu", SqlDbType.NVarChar)).Value = dr["XmlSatirNot1"];
                                        command.Parameters.Add(new SqlParameter("@SatirAciklamasi", SqlDbType.NVarChar)).Value = dr["XmlUrunAciklama"];

                                        command.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                        SqlParameter donus2 = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                        donus2.Direction = ParameterDirection.Output;
                                        command.Parameters.Add(donus2);
                                        // A procedure error throws into the inner catch, which
                                        // rolls back the header and any lines already written for
                                        // this invoice.
                                        command.ExecuteNonQuery();

                                        command.Parameters.Clear();
                                        command.Dispose();
                                    }
                                }
                            }
                            #endregion

                            #region tutar kontrolü

                            // The list is split on commas without trimming, so an entry must match
                            // the VKN/TCKN exactly, with no spaces, to skip the checks.
                            var vknListe = Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',');


                            if (!vknListe.Contains(vknTckn))
                            {

                                // Paired values for comparison: linetotal with erptoplamtutar
                                // (line amounts), totalIskonto with favrtoplamtutar (discounts),
                                // totoalVergi with toVersiyonAmaoutn (KDV), and toplamVRande with
                                // the XML payable amount.
                                decimal linetotal = 0;
                                decimal totalIskonto = 0;
                                decimal totalIskonto2 = 0;
                                decimal totalIskontoSad = 0;
                                decimal toVersiyonAmaoutn = 0;
                                decimal erptoplamtutar = 0;
                                decimal favrtoplamtutar = 0;
                                decimal totoalVergi = 0;
                                decimal toplamVRande = 0;
                                SqlCommand comm = conn.CreateCommand();
                                comm.CommandType = CommandType.Text;
                                // Reads back, in the same transaction, the sum of this invoice's
                                // STK005 line amounts. It takes the local amount when
                                // STK005_ParaBirimi is 1 and the foreign amount otherwise. Lines
                                // are found by the invoice UUID given as @FaturaID, so a result of
                                // 0 means no line was written.
                                comm.CommandText = "SELECT isnull((SELECT sum(isnull((case when STK005_ParaBirimi = 1 then STK005_Tutari else STK005_DovizTutari end),0)) FROM #FirmaKodu#.STK005 with (nolock) WHERE STK005_FaturaID = @FaturaID),0)";
                                comm.CommandText = comm.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                comm.Parameters.Add(new SqlParameter("@FaturaID", SqlDbType.NVarChar)).Value = Convert.ToString(XmliFatura.UUID);
                                comm.Transaction = transaction;
                                linetotal = Convert.ToDecimal(comm.ExecuteScalar());
                                comm.Dispose();


                                // The XML line extension total that linetotal is checked against.
                                erptoplamtutar = XmliFatura.LegalMonetaryTotal.LineExtensionAmount.Value;

                                // For the two tax ids listed here the discount read-back is
                                // skipped. totalIskonto and favrtoplamtutar both stay 0, so their
                                // difference is always 0.
                                if (vknTckn != "6440009046" && vknTckn != "1190051027")
                                {
                                    SqlCommand comm1 = conn.CreateCommand();
                                    comm1.CommandType = CommandType.Text;
                                    // ERP discount total: the six line discount amounts summed
                                    // over all STK005 lines of the invoice.
                                    comm1.CommandText = "SELECT isnull((SELECT sum(isnull((STK005_KalemIskontoTutari1+STK005_KalemIskontoTutari2+STK005_KalemIskontoTutari3+STK005_KalemIskontoTutari4+STK005_KalemIskontoTutari5+STK005_KalemIskontoTutari6),0)) FROM #FirmaKodu#.STK005 with (nolock) WHERE STK005_FaturaID = @FaturaID),0)";
                                    comm1.CommandText = comm1.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                    comm1.Parameters.Add(new SqlParameter("@FaturaID", SqlDbType.NVarChar)).Value = Convert.ToString(XmliFatura.UUID);
                                    comm1.Transaction = transaction;
                                    totalIskonto = Convert.ToDecimal(comm1.ExecuteScalar());


                                    // XML discount total, built from the same six-slot sum over
                                    // invoice lines as kalemIskonto above.
                                    favrtoplamtutar = XmliFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) +
                                                          XmliFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) +
                                                          XmliFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) +
                                                          XmliFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) +
                                                          XmliFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) +
                                                          XmliFatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value)
                                                            ;

                                    decimal fattotaliskontoo = XmliFatura.LegalMonetaryTotal != null && XmliFatura.LegalMonetaryTotal.AllowanceTotalAmount != null ? XmliFatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;

                                    // fattotaliskontoo is the document AllowanceTotalAmount.
                                    // fattotaliskontoDG sums the amounts of document-level
                                    // allowance entries.
                                    decimal fattotaliskontoDG = XmliFatura.AllowanceCharges != null && XmliFatura.AllowanceCharges.Count > 0 ? XmliFatura.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;

                                    // Document-level allowances are added only when both values
                                    // are positive and the total is larger, which means line
                                    // discounts also make up part of the total. For example, a
                                    // total of 100 with 30 document-level and 70 from lines gives
                                    // 70 + 30 = 100.
                                    if (fattotaliskontoo > 0 && fattotaliskontoDG > 0 && fattotaliskontoo - fattotaliskontoDG > 0)
                                        favrtoplamtutar += fattotaliskontoDG;

                                    // With no line discounts the whole AllowanceTotalAmount is
                                    // used. For example, a total of 30 that is all document-level
                                    // gives 30 here, since the branch above was skipped.
                                    if (favrtoplamtutar == 0)
                                        favrtoplamtutar = fattotaliskontoo;
                                }

                                SqlCommand comm2 = conn.CreateCommand();
                                comm2.CommandType = CommandType.Text;
                                // ERP KDV total: STK005_KDVTutari summed over this invoice's
                                // lines.
                                comm2.CommandText = "SELECT isnull((SELECT sum(isnull(STK005_KDVTutari,0)) FROM #FirmaKodu#.STK005 with (nolock) WHERE STK005_FaturaID = @FaturaID),0)";
                                comm2.CommandText = comm2.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu);
                                comm2.Parameters.Add(new SqlParameter("@FaturaID", SqlDbType.NVarChar)).Value = Convert.ToString(XmliFatura.UUID);
                                comm2.Transaction = transaction;
                                totoalVergi = Convert.ToDecimal(comm2.ExecuteScalar());
                                comm2.Dispose();

                                // XML KDV total. Every KDV subtotal with an amount counts at any
                                // percent, across all TaxTotal groups.
                                foreach (var taxTotal in XmliFatura.TaxTotals)
                                {
                                    #region KDV Tutarlarını Faturaya Set Et
                                    List<TaxSubtotal> toplamvergilistesiKDV = taxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();

                                    if (toplamvergilistesiKDV != null && toplamvergilistesiKDV.Count > 0)
                                    {
                                        foreach (var item in toplamvergilistesiKDV)
                                        {
                                            if (item.TaxAmount != null && item.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                toVersiyonAmaoutn += item.TaxAmount.Value;
                                        }
                                    }

                                    #endregion
                                }

                                #region satır sonuçları                                
                                toplamVRande = linetotal - totalIskonto + totoalVergi + totalIskonto2;
                                var satirTutarFarki = Math.Abs(linetotal - (erptoplamtutar));
                                var iskontoFarki = Math.Abs(totalIskonto - favrtoplamtutar);
                                var vergiFarki = Math.Abs(totoalVergi - toVersiyonAmaoutn);
                                var odenecekFarki = Math.Abs(toplamVRande - XmliFatura.LegalMonetaryTotal.PayableAmount.Value);

                                // Any one of the four gaps above 0.5 throws, and the inner catch
                                // rolls back the header and all lines. For example, ERP KDV 180.40
                                // against XML 180.00 gives 0.40 and passes, while 181.00 gives
                                // 1.00 and fails.
                                if (satirTutarFarki > 0.5M || iskontoFarki > 0.5M || vergiFarki > 0.5M || odenecekFarki > 0.5M)
                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(XmliFatura.ID, iskontoFarki, satirTutarFarki, vergiFarki, odenecekFarki));
                                #endregion
                            }
                            #endregion

                            // Commit comes before the local flags are set. If SaveChanges below
                            // throws, the transaction is already complete, so the catch skips
                            // Rollback: the ERP rows stay and the error is logged.
                            transaction.Commit();
                            transaction.Dispose();
                            fatura.Erpye_Aktarildi_Mi = true;

                            // Archiving on transfer is optional and decided by a setting.
                            if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                            {
                                fatura.Arsivlendi_Mi = true;
                            }
                            fatura.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                            // Saved once per invoice, so the flags of earlier invoices persist
                            // even if a later one fails.
                            lanraVoEnt.SaveChanges();
                            // Ids of committed invoices are collected here; skipped and failed
                            // invoices are not added.
                            aktarilanFaturaIdleri.Add(fatura.Id);
                        }
                        else
                        {
                            transaction.Rollback();
                            transaction.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // After Commit or Rollback, or when the connection is gone, Connection is
                        // null. Rollback is then skipped, which avoids an
                        // InvalidOperationException on a transaction that is already complete.
                        if (transaction.Connection != null)
                            transaction.Rollback();
                        transaction.Dispose();

                        // The setting decides only the first argument passed to
                        // Logger.WriteLineError; the message and exception are the same in both
                        // branches.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                            Logger.WriteLineError(true, "Ettn Numarası : " + fatura.Ettn_Numarasi + " -- VknTckn : " + vknTckn, ex);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + fatura.Ettn_Numarasi + " -- VknTckn : " + vknTckn, ex);
                    }
                }
                // Reached after the loop even when every invoice was skipped or failed, so the
                // completion message does not mean anything was transferred.
                frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                System.Windows.Forms.MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The outer catch covers failures outside the per-invoice handling, such as
                // opening the connection or loading the invoice list. It disposes the progress
                // form itself and clears durum so finally does not dispose it again.
                frmIslemBilgisi.Dispose();
                durum = false;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
            finally
            {
                // The shared connection is closed on every path, whether the run ended normally or
                // through the outer catch.
                if (conn != null && conn.State != ConnectionState.Closed)
                    conn.Close();

                conn = null;

                if (durum)
                    frmIslemBilgisi.Dispose();

                form.Enabled = true;

                // The grid is refilled behind a wait dialog whether or not anything was
                // transferred. Disposing the dialog ends it once refilling returns.
                using (var lutfenBekleyiniz = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucGelenFatura.GridiDoldur();
                }
            }
        }
    }
}
