/*
 * Copies selected incoming e-invoices from the application's Entity Framework store into an ERP
 * database through stored procedures. FaturalariAktar takes ids from the grid and opens one SQL
 * connection. For each invoice it loads the XML, parses it into an Invoice and gets matched rows
 * from OrtakMethodlar.EslestirmeleriAyarla. It then writes one header record and one detail record
 * per matched row, and reads the written rows back to compare their totals with the XML. Each
 * invoice has its own transaction, so a failure undoes only that invoice and the loop moves on.
 * After a commit the entity is flagged and saved, and at the end the form is re-enabled and the
 * grid refilled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using Telerik.WinControls.UI;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Holds only the transfer routine for the Atiker ERP type. It keeps no fields, so every call
    /// starts from fresh local state.
    /// </summary>
    public class Atiker
    {

        /// <summary>
        /// Runs on the UI thread and blocks it for the whole transfer. ucGelenFatura is refilled at
        /// the end, lanraVoEnt supplies and saves the invoice entities, form is disabled while the
        /// transfer runs, and gvDocumentList is the grid whose rows choose which invoices are sent.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList)
        {
            // Counts only invoices whose XML parsed into an Invoice. It drives the progress text
            // and percent, so skipped invoices do not advance the bar.
            int faturaAktarilmaSayaci = 0;
            frmIslemBilgisi fib = null;
            // Tracks whether fib still needs disposing. The outer catch disposes it early and sets
            // this back to true so the finally block does not dispose it a second time.
            bool fibIsNull = true;
            // A row is taken only when it is ticked in Secili and its ErpyeAktarildiMi text is not
            // "EVET". Rows whose CevapKodu is 4 are also left out, unless the
            // EfaturaRedEdilenFaturalarErpyeAlinsin setting lets them through. The casts assume
            // every row carries a boolean Secili and integer CevapKodu and Id cells.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || ((int)c.Cells["CevapKodu"].Value != 4)) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            // An empty selection ends the call here, before the confirmation prompt, so the form
            // is never disabled and no connection is opened.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // From here on the finally block is what re-enables the form, so any early exit below
            // must stay inside the try.
            form.Enabled = false;
            fib = new frmIslemBilgisi();
            fib.SetValues("İşlem başlıyor", 0, true);
            fibIsNull = false;

            // Collects the Id of each invoice whose ERP records were committed and whose flags
            // were saved.
            List<int> fatIdleri = new List<int>();
            // One connection serves every invoice in the batch. Each invoice opens its own
            // transaction on it, and the finally block closes it.
            SqlConnection cnn = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString());
            try
            {
                cnn.Open();
                // Loads all selected entities in one query. These tracked entities are changed and
                // saved one at a time inside the loop.
                List<eF_Gelen_Faturalar> eFaturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                foreach (eF_Gelen_Faturalar fatura in eFaturalar)
                {
                    // Declared outside the inner try so the catch block can still put the VKN/TCKN
                    // into the log line, even when the failure came before it was read.
                    string vknTckn = "";
                    // Every SQL command for this invoice is bound to this transaction. That lets
                    // the total check below read back uncommitted rows, and it lets a failure at
                    // any step undo the header and all detail rows together.
                    SqlTransaction myTrans = cnn.BeginTransaction();

                    try
                    {
                        #region Cari Bilgileri
                        XmlDocument xmld = new XmlDocument();
                        string xmlYolu = fatura.Xml_Dosya_Yolu;
                        // When no file path is stored but an XML file id is, the path is fetched
                        // through GenelMethodlar.XmlDosyalariniGetir, and the first returned
                        // tuple's Item2 is used. If both are missing, Load gets an empty path and
                        // throws, and the catch rolls back and logs.
                        if (string.IsNullOrEmpty(xmlYolu) && fatura.Xml_Dosya_Id != null && fatura.Xml_Dosya_Id > 0)
                        {
                            var xmlPath = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> { new Tuple<int, string>(fatura.Xml_Dosya_Id.Value, fatura.Ettn_Numarasi) });
                            xmlYolu = xmlPath[0].Item2;
                        }
                        xmld.Load(xmlYolu);
                        Invoice invoice = XmliModeleDonustur.FaturayaDonustur(xmld);
                        // When the XML cannot be turned into an Invoice, the whole block is
                        // skipped and the transaction is rolled back.
                        if (invoice != null)
                        {

                            // The supplier's VKN/TCKN is used for matching, is sent as @VknTckn,
                            // and decides whether the total check runs.
                            vknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(invoice);

                            #endregion
                            DataTable dtEslesenler = new DataTable();

                            faturaAktarilmaSayaci++;
                            // Percent uses integer division. With 4 invoices, the third parsed one
                            // gives 3*100/4 = 75. With 3 invoices, the first gives 100/3 = 33.
                            fib.SetValues("Erp'ye aktarılıyor " + fatura.Fatura_Numarasi + "  " + faturaAktarilmaSayaci + "/" + eFaturalar.Count(), faturaAktarilmaSayaci * 100 / eFaturalar.Count(), true);

                            bool OdemeAracBulunamadi;
                            // Returns a tuple whose Item1 is the matched-row table and Item2 the
                            // ERP account code. It also sets OdemeAracBulunamadi. It receives the
                            // open connection, the transaction and the progress form, so any SQL
                            // it runs joins this invoice's transaction.
                            var eslestirmeSonucu = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Atiker, lanraVoEnt, vknTckn, invoice, cnn, myTrans, fib, false, out OdemeAracBulunamadi);
                            // When the out flag is set, the invoice is dropped without an error.
                            // Its transaction is rolled back, the entity is not flagged, and the
                            // loop goes to the next invoice.
                            if (OdemeAracBulunamadi)
                            {
                                fib.Show();
                                myTrans.Rollback();
                                myTrans.Dispose();
                                continue;
                            }
                            dtEslesenler = eslestirmeSonucu.Item1;
                            string karttipi = eslestirmeSonucu.Item2;

                            int donenID = 0;
                            decimal Kdv1 = 0;
                            decimal Kdv8 = 0;
                            decimal Kdv10 = 0;
                            decimal Kdv18 = 0;
                            // The header procedure runs only when at least one row matched.
                            // Otherwise donenID stays 0 and the detail loop and total queries
                            // below use 0 as the record number.
                            if (dtEslesenler != null && dtEslesenler.Rows.Count > 0)
                            {
                                #region ERP Ana Kayıt Ekleme

                                SqlCommand cmd = cnn.CreateCommand();
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.CommandTimeout = 60;
                                cmd.CommandText = "sp_Fatura_Kayit";
                                cmd.Transaction = myTrans;
                                //KDV İstisna Nedeni
                                string vergiMuafiyetSebebi = "";
                                // Finds a VAT exemption reason: a VAT-code subtotal with a zero
                                // amount and a non-empty reason. The break leaves only the inner
                                // loop, so a match in a later TaxTotal replaces an earlier one.
                                // With no match the parameter is sent as an empty string.
                                if (invoice.TaxTotals != null)
                                {
                                    foreach (TaxTotal tt in invoice.TaxTotals)
                                    {
                                        var TTotal = tt;
                                        if (TTotal.TaxSubtotals != null && TTotal.TaxSubtotals.Count > 0)
                                        {
                                            foreach (var item in TTotal.TaxSubtotals)
                                            {
                                                var TSubT = item;
                                                if (TSubT.TaxAmount != null && TSubT.TaxAmount.Value == 0 && TSubT.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(TSubT.TaxCategory.TaxExemptionReason))
                                                {
                                                    vergiMuafiyetSebebi = TSubT.TaxCategory.TaxExemptionReason;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // The first payment means that has a due date supplies
                                // @VadeTarihi. When none has one, DBNull is sent.
                                var paymentInfo = invoice.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                cmd.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = (object)karttipi ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@ErpKullaniciAdi", SqlDbType.VarChar)).Value =
                                    Ayarlar.EfaturaErpKullaniciAdi;
                                cmd.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value =
                                   (object)vknTckn ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value =
                                    (object)invoice.ProfileID ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value =
                                    (object)invoice.InvoiceTypeCode ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value =
                                    (object)invoice.ID ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value =
                                    (object)invoice.IssueDate ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value =
                                    paymentInfo != null ?
                                    paymentInfo.PaymentDueDate : DBNull.Value;

                                cmd.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value =
                                  invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.LineExtensionAmount != null ?
                                  invoice.LegalMonetaryTotal.LineExtensionAmount.Value
                                  : DBNull.Value;
                                // Adds up line-level allowance amounts by slot index 0 to 5 across
                                // all invoice lines, and a slot beyond index 5 is not counted.
                                // Example: line A has charges 10 and 5 and line B has one charge
                                // of 3. Slot 0 gives 13 and slot 1 gives 5, so the total is 18.
                                decimal ToplamIskonto = 0;

                                ToplamIskonto += invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                ToplamIskonto += invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                ToplamIskonto += invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                ToplamIskonto += invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                ToplamIskonto += invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                ToplamIskonto += invoice.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);
                                // Only when no line-level allowance was found does the document's
                                // AllowanceTotalAmount stand in, and only if it is positive.
                                // Otherwise 0 is sent.
                                if (ToplamIskonto == 0)
                                    ToplamIskonto = invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.AllowanceTotalAmount != null && invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;

                                cmd.Parameters.Add(new SqlParameter("@ToplamIskonto", SqlDbType.Decimal)).Value = ToplamIskonto;
                                // The header rate is always sent as 0, and rates travel per line
                                // through the detail procedure.
                                cmd.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;
                                // The VAT subtotals are bucketed by percent into four variables
                                // whose names do not match the rates they hold. Percent 0 goes to
                                // Kdv1, 1 to Kdv8, 8 to Kdv10 and 10, 18 and 20 to Kdv18. Any
                                // other percent is dropped from @VergiTutari.
                                foreach (var item in invoice.TaxTotals)
                                {
                                    var L_TaxSubtotal = item.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                    if (L_TaxSubtotal != null && L_TaxSubtotal.Count > 0)
                                    {
                                        foreach (var item2 in L_TaxSubtotal)
                                        {
                                            Kdv1 += item2.Percent == 0 ? item2.TaxAmount.Value : 0;
                                            Kdv8 += item2.Percent == 1 ? item2.TaxAmount.Value : 0;
                                            Kdv10 += item2.Percent == 8 ? item2.TaxAmount.Value : 0;
                                            Kdv18 += item2.Percent == 10 || item2.Percent == 18 || item2.Percent == 20 ? item2.TaxAmount.Value : 0;
                                        }
                                    }
                                }

                                string tevkifatKodu = "";
                                decimal tevkifatOrani = 0;
                                decimal tevkifatTutar = 0;
                                // Code and percent come only from the first subtotal of the first
                                // withholding total, while the amount is summed over every
                                // withholding total. Example: two totals of 30 and 12 give 42.
                                if (invoice.WithholdingTaxTotals != null && invoice.WithholdingTaxTotals.Count > 0)
                                {
                                    tevkifatKodu =
                                        invoice.WithholdingTaxTotals[0].TaxSubtotals != null &&
                                        invoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory != null &&
                                        invoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme != null
                                            ? invoice.WithholdingTaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme
                                                .TaxTypeCode
                                            : "";
                                    tevkifatOrani = invoice.WithholdingTaxTotals[0].TaxSubtotals != null && invoice.WithholdingTaxTotals[0].TaxSubtotals[0].Percent != null ? invoice.WithholdingTaxTotals[0].TaxSubtotals[0].Percent.Value : 0;
                                    tevkifatTutar = invoice.WithholdingTaxTotals.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                }
                                #region Efatura xml'ince Tevkifatsız KDV'den tevkifatlı KDV bulunması.
                                // Fallback when the XML has no withholding section. VAT subtotals
                                // carrying the tevkifat9015 code are gathered and reported under
                                // the tevkifat650 code. The first subtotal with a percent supplies
                                // the rate, and their amounts are summed.
                                if (tevkifatTutar == 0 && invoice.TaxTotals != null && invoice.TaxTotals.Count > 0)
                                {
                                    List<TaxSubtotal> taxSubTotalList = new List<TaxSubtotal>();
                                    invoice.TaxTotals.ForEach(x => taxSubTotalList.AddRange(x.TaxSubtotals.Where(y => y.TaxCategory != null && y.TaxCategory.TaxScheme != null && y.TaxCategory.TaxScheme.TaxTypeCode == TevkifatTipleri.tevkifat9015.kodu)));
                                    if (taxSubTotalList.Count > 0)
                                    {
                                        tevkifatKodu = TevkifatTipleri.tevkifat650.kodu;
                                        tevkifatOrani = taxSubTotalList.FirstOrDefault(x => x.Percent.HasValue).Percent.Value;
                                        tevkifatTutar = taxSubTotalList.Sum(x => x.TaxAmount != null ? x.TaxAmount.Value : 0);
                                    }
                                }
                                #endregion
                                cmd.Parameters.Add(new SqlParameter("@TevkifatKodu", SqlDbType.NVarChar)).Value = tevkifatKodu;
                                cmd.Parameters.Add(new SqlParameter("@TevkifatOrani", SqlDbType.Decimal)).Value = tevkifatOrani;
                                cmd.Parameters.Add(new SqlParameter("@TevkifatTutar", SqlDbType.Decimal)).Value = tevkifatTutar;
                                // The rate is taken from PricingExchangeRate first, then
                                // PaymentExchangeRate, then 0. The detail procedure receives the
                                // same rate.
                                cmd.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = invoice.PricingExchangeRate != null ? invoice.PricingExchangeRate.CalculationRate : invoice.PaymentExchangeRate != null ? invoice.PaymentExchangeRate.CalculationRate : 0;
                                cmd.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = Kdv1 + Kdv8 + Kdv10 + Kdv18;                                                                         //Toplam Vergi
                                cmd.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value =
                                   invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.PayableAmount != null ?
                                   invoice.LegalMonetaryTotal.PayableAmount.Value
                                   : DBNull.Value;
                                // Only the first three notes are sent. A missing note becomes
                                // DBNull, and notes after the third are not passed.
                                cmd.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = (object)invoice.DocumentCurrencyCode.Name ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value =
                                  invoice.Notes != null && invoice.Notes.Count > 0 && invoice.Notes.ElementAtOrDefault(0) != null ? invoice.Notes[0] : DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value =
                                  invoice.Notes != null && invoice.Notes.Count > 0 && invoice.Notes.ElementAtOrDefault(1) != null ? invoice.Notes[1] : DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value =
                                 invoice.Notes != null && invoice.Notes.Count > 0 && invoice.Notes.ElementAtOrDefault(2) != null ? invoice.Notes[2] : DBNull.Value;

                                cmd.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = (object)vergiMuafiyetSebebi ?? DBNull.Value;
                                // The procedure's return value is bound to this parameter. It is
                                // not read after the call.
                                cmd.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                // The output value is the record number of the new header row. It
                                // links every detail row through @FaturaRecNo and filters the
                                // check queries through BELGESB_RECNO.
                                SqlParameter sqlParam = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                sqlParam.Direction = ParameterDirection.Output;
                                cmd.Parameters.Add(sqlParam);

                                cmd.ExecuteNonQuery();

                                donenID = (int)(cmd.Parameters["@DonusDegeri"].Value ?? 0);

                                // Clearing and disposing here means the header command never
                                // carries its parameters over into the detail commands.
                                cmd.Parameters.Clear();
                                cmd.Dispose();

                                //ERP ANA KAYIT EKLEME SONU



                                #endregion
                            }

                            #region ERP Detay Kayıtlarını toplayarak insert yapılıyor

                            int sayac = 1;
                            foreach (DataRow row in dtEslesenler.AsEnumerable())
                            {
                                // A row with zero quantity gets no detail record. The cast
                                // requires XmlUrunMiktari to hold a decimal.
                                if ((decimal)row["XmlUrunMiktari"] != 0)
                                {
                                    // Each matched row gets its own command on the same
                                    // transaction. Row values are passed as they are, so a DBNull
                                    // in the table reaches the procedure as SQL NULL.
                                    SqlCommand cmdDetay = cnn.CreateCommand();
                                    cmdDetay.CommandType = CommandType.StoredProcedure;
                                    cmdDetay.CommandText = "sp_Fatura_Detay_Kayit";
                                    cmdDetay.Transaction = myTrans;

                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaRecNo", SqlDbType.Int)).Value = donenID;
                                    cmdDetay.Parameters.Add(new SqlParameter("@ErpKullaniciAdi", SqlDbType.VarChar)).Value = Ayarlar.EfaturaErpKullaniciAdi;
                                    cmdDetay.Parameters.Add(new SqlParameter("@SiraNumarasi", SqlDbType.Int)).Value = sayac;
                                    // The invoice type comes from the matched row rather than the
                                    // parsed invoice, so it can differ from row to row.
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.Int)).Value = (int)row["FaturaTuru"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = (object)invoice.ID ?? DBNull.Value;
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = (object)invoice.IssueDate ?? DBNull.Value;
                                    cmdDetay.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = (object)karttipi ?? DBNull.Value;
                                    cmdDetay.Parameters.Add(new SqlParameter("@ErpUrunKodu", SqlDbType.NVarChar)).Value = row["ErpUrunKodu"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = row["XmlUrunMiktari"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@BirimKodu", SqlDbType.NVarChar)).Value = row["ErpBirimKod"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@BirimFiyat", SqlDbType.Decimal)).Value = row["XmlBirimFiyat"];
                                    // Six line discount rates and amounts, and six document-level
                                    // discount rates and amounts, are copied one to one from the
                                    // matched row columns.
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoOrani1", SqlDbType.Decimal)).Value = row["XmlIskontoOrani1"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoOrani2", SqlDbType.Decimal)).Value = row["XmlIskontoOrani2"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoOrani3", SqlDbType.Decimal)).Value = row["XmlIskontoOrani3"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoOrani4", SqlDbType.Decimal)).Value = row["XmlIskontoOrani4"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoOrani5", SqlDbType.Decimal)).Value = row["XmlIskontoOrani5"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoOrani6", SqlDbType.Decimal)).Value = row["XmlIskontoOrani6"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = row["XmlIskontoTutari1"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = row["XmlIskontoTutari2"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = row["XmlIskontoTutari3"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = row["XmlIskontoTutari4"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = row["XmlIskontoTutari5"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = row["XmlIskontoTutari6"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani1", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani1"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani2", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani2"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani3", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani3"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani4", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani4"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani5", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani5"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoOrani6", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoOrani6"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari1", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari1"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari2", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari2"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari3", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari3"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari4", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari4"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari5", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari5"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@FaturaAltiIskontoTutari6", SqlDbType.Decimal)).Value = row["XmlFaturaAltiIskontoTutari6"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = row["XmlVergiOrani"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = row["XmlVergiTutari"] == null ? Kdv1 : row["XmlVergiTutari"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@SatirTevkifatOrani", SqlDbType.Decimal)).Value = 0; //tevkifat burada gönderilmiyor
                                    cmdDetay.Parameters.Add(new SqlParameter("@SatirTevkifatKodu", SqlDbType.NVarChar)).Value = ""; //tevkifat burada gönderilmiyor
                                    cmdDetay.Parameters.Add(new SqlParameter("@SatirTevkifatTutar", SqlDbType.Decimal)).Value = 0; //tevkifat burada gönderilmiyor
                                    cmdDetay.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = (object)invoice.DocumentCurrencyCode.Name ?? DBNull.Value;
                                    cmdDetay.Parameters.Add(new SqlParameter("@DovizKuru", SqlDbType.Decimal)).Value = invoice.PricingExchangeRate != null ? invoice.PricingExchangeRate.CalculationRate : invoice.PaymentExchangeRate != null ? invoice.PaymentExchangeRate.CalculationRate : 0;
                                    cmdDetay.Parameters.Add(new SqlParameter("@SatirNotu", SqlDbType.NVarChar)).Value = row["XmlSatirNot1"];
                                    cmdDetay.Parameters.Add(new SqlParameter("@SatirAciklamasi", SqlDbType.NVarChar)).Value = row["XmlUrunAciklama"];

                                    // As with the header, the return value is bound but never
                                    // read. A SQL error raised by the procedure throws from
                                    // ExecuteNonQuery and rolls back the whole invoice.
                                    cmdDetay.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                    cmdDetay.ExecuteNonQuery();

                                    cmdDetay.Parameters.Clear();
                                    cmdDetay.Dispose();
                                }
                                sayac++;
                            }
                            #endregion

                            #region Toplam Tutar Kontrolü
                            // The VKN/TCKN list is split on commas with no trimming. A listed
                            // entry must match exactly, spaces included, to skip the check.
                            string[] vknlerTmp = Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',');
                            if (!vknlerTmp.Contains(vknTckn))
                            {
                                // The check compares four totals read back from TBLSTOKHR for this
                                // record with the XML. A difference above 0.5 in any of them fails
                                // the invoice.
                                decimal stokhrtoplam = 0, satiskur = 0, XmliskontoToplam = 0, stokhrvergitutar = 0, XmlVergiToplam = 0, birimfiyatortalamakdv = 0;

                                decimal XmlBirimFiyat = 0, XmlMalHizmetMiktar = 0;
                                decimal fatureAltiIskonto = 0, faturaAltiIskontoInvoiceLines = 0, payableAmount = 0, errorValue = 0, errorDeger = 0, errorVatValue = 0, diffPayableAmount = 0;

                                {
                                    var drp = cnn.CreateCommand();
                                    drp.CommandType = CommandType.Text;
                                    // Invoices in any of the three Turkish lira codes use
                                    // local-currency price columns, and every other currency uses
                                    // the foreign-currency columns.
                                    if (invoice.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || invoice.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || invoice.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                    {
                                        // Sums price times quantity over the detail rows just
                                        // written. The read runs on the same transaction, so it
                                        // sees rows that are not yet committed. isnull makes a
                                        // record with no rows give 0.
                                        drp.CommandText = "SELECT isnull((SELECT sum(isnull(STOK_BF,0) * GCMIK) FROM TBLSTOKHR with (nolock) WHERE BELGESB_RECNO = " + donenID + "),0)";
                                    }
                                    else
                                    {
                                        drp.CommandText = "SELECT isnull((SELECT sum(isnull(DOV_STOK_BF,0) * GCMIK) FROM TBLSTOKHR with (nolock) WHERE BELGESB_RECNO = " + donenID + "),0)";
                                    }

                                    drp.Transaction = myTrans;
                                    stokhrtoplam = Convert.ToDecimal(drp.ExecuteScalar());
                                    drp.Dispose();
                                }

                                // XmlMalHizmetMiktar holds the XML's LineExtensionAmount and is
                                // the figure compared with stokhrtoplam.
                                XmlMalHizmetMiktar = invoice.LegalMonetaryTotal.LineExtensionAmount.Value;

                                var edr = cnn.CreateCommand();
                                edr.CommandType = CommandType.Text;

                                if (invoice.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || invoice.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || invoice.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                {
                                    edr.CommandText = "SELECT sum(isnull(STOK_SATISK_TUT,0)) FROM TBLSTOKHR with (nolock) WHERE BELGESB_RECNO = " + donenID;
                                }
                                else
                                {
                                    // For foreign currency the stored discount amount is divided
                                    // by DOV_KUR to bring it back to the document currency.
                                    edr.CommandText = "SELECT sum(isnull(STOK_SATISK_TUT,0) / DOV_KUR) FROM TBLSTOKHR with (nolock) WHERE BELGESB_RECNO = " + donenID;
                                }

                                edr.Transaction = myTrans;
                                satiskur = Convert.ToDecimal(edr.ExecuteScalar());
                                edr.Dispose();

                                // XmlBirimFiyat holds the sum of line-level allowance amounts, by
                                // the same slot 0 to 5 rule as above. It is compared with the
                                // discount read back from TBLSTOKHR.
                                XmlBirimFiyat = invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) +
                                                invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) +
                                                invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) +
                                                invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) +
                                                invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) +
                                                invoice.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);

                                fatureAltiIskonto = invoice.LegalMonetaryTotal != null && invoice.LegalMonetaryTotal.AllowanceTotalAmount != null ? invoice.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                faturaAltiIskontoInvoiceLines = invoice.AllowanceCharges != null && invoice.AllowanceCharges.Count > 0 ? invoice.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                // Document-level allowances are added only when
                                // AllowanceTotalAmount is larger than them. Example: a total of
                                // 100 with header allowances of 30 leaves 70, so 30 is added. If
                                // no allowance was found at all, AllowanceTotalAmount is used
                                // instead.
                                if (fatureAltiIskonto > 0 && faturaAltiIskontoInvoiceLines > 0 && fatureAltiIskonto - faturaAltiIskontoInvoiceLines > 0)
                                    XmlBirimFiyat += faturaAltiIskontoInvoiceLines;
                                if (XmlBirimFiyat == 0)
                                    XmlBirimFiyat = fatureAltiIskonto;

                                var expe = cnn.CreateCommand();
                                expe.CommandType = CommandType.Text;
                                if (invoice.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || invoice.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || invoice.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                {
                                    // VAT is rebuilt from net price times quantity times KDV_ORANI
                                    // / 100. Example: a net of 50, a quantity of 4 and a rate of
                                    // 20 give 40. The foreign-currency form also turns a missing
                                    // rate into 0.
                                    expe.CommandText = "SELECT isnull((SELECT sum((isnull(STOK_NF,0) * GCMIK) * KDV_ORANI / 100) FROM TBLSTOKHR with (nolock) WHERE BELGESB_RECNO = " + donenID + "),0)";
                                }
                                else
                                {
                                    expe.CommandText = "SELECT isnull((SELECT sum((isnull(DOV_STOK_NF,0) * GCMIK) * isnull(KDV_ORANI,0) / 100) FROM TBLSTOKHR with (nolock) WHERE BELGESB_RECNO = " + donenID + "),0)";
                                }
                                expe.Transaction = myTrans;
                                stokhrvergitutar = Convert.ToDecimal(expe.ExecuteScalar());
                                expe.Dispose();

                                // Sums every VAT-code subtotal amount in the XML, whatever its
                                // percent, to compare with the rebuilt VAT.
                                foreach (var x in invoice.TaxTotals)
                                {
                                    var TTotal = x;
                                    foreach (var item in TTotal.TaxSubtotals)
                                    {
                                        var TSubT = item;
                                        if (TSubT.TaxAmount != null && TSubT.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                            XmlVergiToplam += TSubT.TaxAmount.Value;
                                    }
                                }

                                // Builds the expected payable amount as gross minus discount plus
                                // VAT minus XmliskontoToplam. Example: 1000 - 100 + 162 - 0 =
                                // 1062, which must be within 0.5 of PayableAmount.
                                birimfiyatortalamakdv = stokhrtoplam - satiskur + stokhrvergitutar - XmliskontoToplam;
                                payableAmount = invoice.LegalMonetaryTotal.PayableAmount.Value;
                                errorValue = Math.Abs(stokhrtoplam - XmlMalHizmetMiktar);
                                errorDeger = Math.Abs(satiskur - XmlBirimFiyat);
                                errorVatValue = Math.Abs(stokhrvergitutar - XmlVergiToplam);
                                diffPayableAmount = Math.Abs(birimfiyatortalamakdv - payableAmount);
                                // A throw here goes to the inner catch, which rolls back the
                                // header and detail rows, logs the message built by
                                // TutarHataMesaji, and goes on to the next invoice.
                                if (errorValue > 0.5M ||
                                    errorDeger > 0.5M || errorVatValue > 0.5M || diffPayableAmount > 0.5M)
                                {
                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(invoice.ID, errorDeger, errorValue, errorVatValue, diffPayableAmount));
                                }
                            }


                            #endregion

                            // Commit happens before the Entity Framework flag update. If
                            // SaveChanges fails afterwards, the ERP rows stay but the invoice is
                            // not marked, and the catch skips the rollback of the committed
                            // transaction.
                            myTrans.Commit();
                            myTrans.Dispose();
                            // These entity changes are saved one invoice at a time, so invoices
                            // committed earlier stay flagged even if a later one fails.
                            fatura.Erpye_Aktarildi_Mi = true;
                            if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                            {
                                fatura.Arsivlendi_Mi = true;
                            }
                            // Records the logged-in session user's name as the person who made the
                            // transfer.
                            fatura.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                            lanraVoEnt.SaveChanges();
                            fatIdleri.Add(fatura.Id);
                        }
                        else
                        {
                            // Reached only when the XML could not be turned into an Invoice.
                            // Nothing is logged and the entity is not flagged.
                            myTrans.Rollback();
                            myTrans.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A SqlTransaction's Connection becomes null once it has been committed or
                        // rolled back. This check rolls back only a transaction that is still
                        // pending.
                        if (myTrans.Connection != null)
                            myTrans.Rollback();
                        myTrans.Dispose();
                        // The ShowMessageBoxWhileInvoiceSellerSync setting only chooses the first
                        // argument passed to Logger.WriteLineError. The message is the same in
                        // both branches.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                            Logger.WriteLineError(true, "Ettn Numarası : " + fatura.Ettn_Numarasi + " -- VknTckn : " + vknTckn, ex);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + fatura.Ettn_Numarasi + " -- VknTckn : " + vknTckn, ex);

                        continue;
                    }
                }

                // Shown after the loop even when some invoices were skipped or failed. Those are
                // visible only in the log and in the refreshed grid.
                fib.SetValues("İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                fib.Dispose();
                fibIsNull = true;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
            finally
            {
                // Always runs, even when the user was warned before, so the connection closes, the
                // form is re-enabled and the grid is refilled after any outcome.
                if (cnn != null && cnn.State != ConnectionState.Closed)
                    cnn.Close();
                cnn = null;
                if (!fibIsNull)
                    fib.Dispose();
                form.Enabled = true;
                // The wait dialog is disposed by the using block once GridiDoldur returns, and the
                // reloaded rows show which invoices are now marked as transferred.
                using (var bekle = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucGelenFatura.GridiDoldur();
                }
            }
        }

    }
}
