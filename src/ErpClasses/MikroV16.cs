/*
 * Moves the incoming e-invoices ticked in the grid into the Mikro ERP database over one SQL
 * connection, giving each invoice its own transaction. For each invoice, FaturalariAktar loads the
 * XML into an Invoice model and gets line mappings from OrtakMethodlar.EslestirmeleriAyarla. When
 * despatch lookup applies, it finds open stock movements, checks their dates, quantities and
 * discounts against the XML, and rewrites them. It then writes a header through sp_Fatura_Kayit
 * and either detail lines through sp_Fatura_Detay_Kayit or links to the found movements. Before
 * committing, it compares the ERP totals with the XML totals. Committed invoices are flagged in
 * the entity context, and the grid is refilled at the end whatever happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using selveLin.Classes;
using selveLin.Tools;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using selveLin.Forms;

namespace selveLin.ErpClasses
{
    public partial class MikroV16
    {
        /// <summary>
        /// Works through the selected invoices one at a time and never stops the batch for one bad
        /// invoice. A failure inside an invoice rolls back only that invoice's transaction and logs
        /// it, then the loop moves on. Only failures outside the loop, such as opening the
        /// connection or loading the entities, end the run early. The form is disabled for the
        /// whole run, and ucGelenFatura is refilled in finally, so the grid shows the new transfer
        /// flags even after an error.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, Telerik.WinControls.UI.RadForm form, RadGridView gvDocumentList)
        {
            // Both strings are declared outside the invoice loop, so they keep their values
            // between invoices. STRTARIH is set back to empty before each automatic stock-movement
            // query. ERPSTRTARIH is set from the invoice's IssueDate only when a despatch number
            // is typed in by hand.
            string STRTARIH = ""; string ERPSTRTARIH = "";

            // A row is picked only when Secili is ticked and ErpyeAktarildiMi is not "EVET". A row
            // whose CevapKodu is 4 is also skipped unless EfaturaRedEdilenFaturalarErpyeAlinsin is
            // on. The casts require Id and CevapKodu to hold int values and Secili a bool; a null
            // cell throws here, before any dialog or database work.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => (Classes.Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();

            // With nothing to transfer, the warning is shown and the method returns before the
            // form is disabled or a connection is created.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Answering No leaves before any state changes, so nothing needs to be restored.
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            // Counts only the invoices whose XML produced a model, and drives the progress text
            // and percentage.
            int sayac = 0;

            // Stays disabled until finally sets it back, which keeps a second transfer from
            // starting on the same grid while this one runs.
            form.Enabled = false;

            // The progress window is hidden while modal dialogs are open and shown again
            // afterwards, so it never sits over a question box.
            Forms.frmIslemBilgisi infoForm = new Forms.frmIslemBilgisi();

            infoForm.SetValues("İşlem başlıyor", 0, true);

            // The outer catch disposes infoForm itself and clears this flag, so finally does not
            // dispose it a second time.
            bool showInfoForm = true;
            // Receives the Id of every invoice whose transaction was committed and whose flags
            // were saved.
            List<int> silinecekListe = new List<int>();

            // One connection serves the whole batch. A SqlConnection allows only one pending local
            // transaction at a time, so each invoice's transaction must be committed or rolled
            // back before the next one begins.
            SqlConnection cn = new SqlConnection(Classes.Ayarlar.ErpEfaturaSQLConnectionString(""));
            try
            {

                cn.Open();

                // Loads all selected invoices with a single query. The loop follows the order the
                // entity query returns, which need not match the grid order.
                List<eF_Gelen_Faturalar> faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();

                foreach (eF_Gelen_Faturalar item in faturalar)
                {
                    string vknTckn = "";

                    // Every way out of this iteration (skip, cancel, commit or exception) must
                    // commit or roll back and then dispose this transaction. Otherwise the next
                    // BeginTransaction on the shared connection would fail.
                    SqlTransaction transaction = cn.BeginTransaction();

                    try
                    {
                        XmlDocument xdoc = new XmlDocument();

                        // Prefers the stored XML path. When that is empty and a file id exists, it
                        // asks GenelMethodlar.XmlDosyalariniGetir for that (id, ETTN) pair and
                        // uses Item2 of the first result. If neither is available, Load gets an
                        // empty path and throws, and the invoice is logged and rolled back.
                        string strXMLDosyasi = item.Xml_Dosya_Yolu;
                        if (string.IsNullOrEmpty(strXMLDosyasi) && item.Xml_Dosya_Id > 0)
                        {
                            strXMLDosyasi = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>>() { new Tuple<int, string>(item.Xml_Dosya_Id.Value, item.Ettn_Numarasi) })[0].Item2;
                        }
                        xdoc.Load(strXMLDosyasi);

                        // A null model sends the invoice to the else branch at the end, which
                        // rolls back without showing a message or logging anything.
                        Invoice tasiyici = XmliModeleDonustur.FaturayaDonustur(xdoc); //birleştirilmiş olan xmlden tasiyici nesnesi olusturulur

                        if (tasiyici != null)
                        {
                            //Vkn cari kart eşleştirme 29012019
                            vknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(tasiyici);

                            #region Veritabanından cari kart ya da ürün bilgilerini getirmek

                            // Holds the stock-movement rows found for the invoice's despatch
                            // notes. It stays empty when no lookup is done, and an empty table
                            // later sends the lines to the detail-record path instead of the
                            // linking path.
                            DataTable dtPath = new DataTable();

                            sayac++;

                            // The percentage uses integer division, so the third of eight invoices
                            // shows 300 / 8 = 37.
                            infoForm.SetValues("Erp'ye aktarılıyor " + item.Fatura_Numarasi + "  " + sayac + "/" + faturalar.Count(), sayac * 100 / faturalar.Count, true);

                            bool tutarKontroluYapilmaliMi;
                            // EslestirmeleriAyarla runs on the same connection and transaction, so
                            // anything it writes is rolled back together with the invoice. Item1
                            // is the mapping table with one row per line, carrying the Xml* and
                            // Erp* columns and FaturaTuru. Item2 is the ERP account code and Item3
                            // the depot code. The other tuple items are not used here.
                            Tuple<DataTable, string, string, int, string, string> eslestirmeResult = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Mikro, lanraVoEnt, vknTckn, tasiyici, cn, transaction, infoForm, false, out tutarKontroluYapilmaliMi);
                            // When the mapping step sets this flag, the invoice is rolled back and
                            // skipped. It stays untransferred and can be picked again in a later
                            // run.
                            if (tutarKontroluYapilmaliMi)
                            {
                                infoForm.Show();
                                transaction.Rollback();
                                transaction.Dispose();
                                continue;
                            }

                            DataTable dtEslestirme = eslestirmeResult.Item1;
                            string qFaturaErpKod = eslestirmeResult.Item2;
                            string qErpDepoKodu = eslestirmeResult.Item3;

                            // The despatch lookup in the next block runs only when three things
                            // hold: the invoice type is not IADE, this setting is on, and every
                            // mapping row is Cikmayan (the Select for FaturaTuru <> Cikmayan finds
                            // no rows). A mixed invoice skips the lookup and keeps dtPath empty.
                            bool IrsliyeAransinMi = Classes.Ayarlar.EfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi;

                            //Xml dosyasından fatura tipi İADE ise:  İrsaliye ile alakasız olması nedeniyle tasiyici.InvoiceTypeCode == FaturaTipleri.IADE.ToString()
                            if (tasiyici.InvoiceTypeCode != FaturaTipleri.IADE.ToString() && IrsliyeAransinMi && dtEslestirme.Select("FaturaTuru <> " + (int)FaturaTipleri.Cikmayan).Count() == 0) 
                            {
                                #region Dava caridekiler
                                // strWhere collects OR-joined LIKE clauses over the ERP document
                                // columns. irsaliyeler holds the despatch reference ids taken from
                                // the XML.
                                string strWhere = ""; List<string> irsaliyeler = null;
                                List<SqlParameter> whereParametreleri = new List<SqlParameter>();
                                // Each call adds a parameter named after the current list size, so
                                // names run @IrsaliyeNo0, @IrsaliyeNo1 and so on and never
                                // collide. A null value becomes an empty string. The name is
                                // returned so it can be embedded in the clause, keeping the number
                                // itself out of the SQL text.
                                Func<string, string> irsaliyeParametresi = deger =>
                                {
                                    string ad = "@IrsaliyeNo" + whereParametreleri.Count;
                                    whereParametreleri.Add(new SqlParameter(ad, SqlDbType.NVarChar) { Value = deger ?? "" });
                                    return ad;
                                };

                                // For this one VknTckn, the despatch number is the second
                                // space-separated word of the seventh note. At least seven notes
                                // and two words are needed; fewer throw, and the invoice is logged
                                // and rolled back.
                                if (vknTckn == "5440606087")
                                {
                                    List<string> rg = tasiyici.Notes[6].Split(' ').ToList();
                                    strWhere += @"sth_belge_no like '%' + " + irsaliyeParametresi(rg[1].ToString()) + @" + '%'";
                                }
                                else
                                {

                                    // For every other supplier, references with a null ID or an
                                    // empty id are dropped. A null reference list gives an empty
                                    // list, so no clause is built, no query runs, and the user is
                                    // asked for a number.
                                    irsaliyeler = tasiyici.DespatchDocumentReferences == null ? new List<string>() : tasiyici.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList();
                                    //SQL SORGUSU
                                    foreach (string item1 in irsaliyeler)
                                    {
                                        //Irsaliye numarasının sonunda sıfır varsa belge numarasını onun kaldırılmasına göinde araması için
                                        string str = item1;
                                        // Peels digits off the end of the reference until a
                                        // non-digit, or the empty string's default '\0', stops the
                                        // loop. LastIndexOf finds the final position because the
                                        // removed character is the last one. For example,
                                        // "IRS000539" leaves str = "IRS", and after the Reverse
                                        // below the collected digits read "000539".
                                        List<char> sayi = new List<char>();
                                        while (true)
                                        {
                                            char item2 = str.LastOrDefault();
                                            if (char.IsDigit(item2))
                                            {
                                                sayi.Add(item2);
                                                str = str.Remove(str.LastIndexOf(item2));
                                            }
                                            else
                                                break;
                                        }
                                        sayi.Reverse();
                                        string belgeNo = "";
                                        // For this VknTckn, belgeNo is the non-digit prefix that
                                        // is left ("IRS" in the example above). For all others it
                                        // is the trailing digits ("000539").
                                        if (vknTckn == "8380037658")
                                            belgeNo = str;
                                        else
                                        belgeNo = string.Join(string.Empty, sayi);
                                        /*
                                        iRSALİYE _; Seri no mantığıyla sonunda 0 olan belgeleri aramak için */
                                        if (strWhere.Length == 0)
                                        {

                                            // The first clause has no leading OR. The whole
                                            // reference is matched as a substring of sth_belge_no
                                            // or sth_evrakno_sira, depending on
                                            // DespatchNoIsDocumentNo; the same setting picks the
                                            // column in every clause below.
                                            if (Classes.Ayarlar.DespatchNoIsDocumentNo)
                                                strWhere += @"sth_belge_no like '%' + " + irsaliyeParametresi(item1) + " + '%'";
                                            else
                                                strWhere += @"sth_evrakno_sira like '%' + " + irsaliyeParametresi(item1) + " + '%'";
                                        }
                                        else
                                        {
                                            if (Classes.Ayarlar.DespatchNoIsDocumentNo)
                                                strWhere += @" OR sth_belge_no like '%' + " + irsaliyeParametresi(item1) + " + '%'";
                                            else
                                                strWhere += @" OR sth_evrakno_sira like '%' + " + irsaliyeParametresi(item1) + " + '%'";
                                        }

                                        // Adds one extra clause built from belgeNo, so that a
                                        // number stored in the ERP without the XML's zero padding
                                        // still matches. Which variant is used depends on which
                                        // setting list contains the VKN.
                                        if (belgeNo.Length > 0)
                                        {
                                            // VKNs in this list keep belgeNo exactly as extracted,
                                            // leading zeros included.
                                            if (Ayarlar.BasindakiSifirlarinKaldirilmayacagiVknler.Contains(vknTckn))
                                            {
                                                if (Classes.Ayarlar.DespatchNoIsDocumentNo)
                                                    strWhere += @" OR sth_belge_no like '%' + " + irsaliyeParametresi(belgeNo) + " + '%'";
                                                else
                                                    strWhere += @" OR sth_evrakno_sira like '%' + " + irsaliyeParametresi(belgeNo) + " + '%'";
                                            }
                                            else if (Ayarlar.SonundakiSifirlarinKaldirilmayacagiVknler.Contains(vknTckn))
                                            {
                                                // For VKNs in this list with the document-number
                                                // column, a belgeNo longer than six characters loses
                                                // only its last character, so "000000539000" becomes
                                                // "00000053900". A belgeNo of six or fewer
                                                // characters loses all trailing zeros, so "539000"
                                                // becomes "539". The sequence column always uses the
                                                // fully trimmed form.
                                                if (Classes.Ayarlar.DespatchNoIsDocumentNo)
                                                {
                                                    if (belgeNo.Length > 6) //Farklı zincirler için sonundaki sıfırı kaldırdığımız durumda örn: 000000539000 --> 000000539
                                                        strWhere += @" OR sth_belge_no like '%' + " + irsaliyeParametresi(belgeNo.Substring(0, belgeNo.Length - 1)) + " + '%'";
                                                    else //Farklı zincirler için sonundaki sıfırları kaldırdığımız durumda örn: 000000539000 --> 539
                                                        strWhere += @" OR sth_belge_no like '%' + " + irsaliyeParametresi(belgeNo.TrimEnd('0')) + " + '%'";
                                                }
                                                else
                                                    strWhere += @" OR sth_evrakno_sira like '%' + " + irsaliyeParametresi(belgeNo.TrimEnd('0')) + " + '%'";
                                            }
                                            else
                                            {
                                                // The default case strips leading zeros. For the
                                                // document-number column it then pads back to six
                                                // characters, so "000000539" becomes "539" and then
                                                // "000539"; for the sequence column, "000539"
                                                // becomes "539".
                                                if (Classes.Ayarlar.DespatchNoIsDocumentNo)
                                                    strWhere += @" OR sth_belge_no like '%' + " + irsaliyeParametresi(belgeNo.TrimStart('0').PadLeft(6, '0')) + " + '%'";
                                                else
                                                    strWhere += @" OR sth_evrakno_sira like '%' + " + irsaliyeParametresi(belgeNo.TrimStart('0')) + " + '%'";
                                            }
                                        }

                                        // A 16-character reference also triggers a search on parts
                                        // of the invoice's own ID, not the reference. Characters
                                        // 10 to 15 are used for the document number, and
                                        // characters 7 to 15 without leading zeros for the
                                        // sequence. For "AAA0000000000123" these are "000123" and
                                        // "123". The ID must be at least 16 characters long, or
                                        // Substring throws.
                                        if (item1.Length == 16)
                                        {
                                            if (Classes.Ayarlar.DespatchNoIsDocumentNo)
                                                strWhere += " OR sth_belge_no like '%' + " + irsaliyeParametresi(tasiyici.ID.Substring(10, 6)) + " + '%'";
                                            else
                                                strWhere += " OR sth_evrakno_sira like '%' + " + irsaliyeParametresi(tasiyici.ID.Substring(7, 9).TrimStart('0')) + " + '%'";
                                        }
                                    }
                                    #endregion
                                }

                                // The query runs only when at least one clause was built;
                                // otherwise dtPath stays empty and the manual prompt follows.
                                if (strWhere.Length > 0)
                                {
                                    STRTARIH = "";
                                    SqlCommand sqlCommand = cn.CreateCommand();
                                    sqlCommand.CommandType = CommandType.Text;
                                    // Finds movements with sth_tip=0 for this account whose
                                    // sth_fat_uid is still null and whose number matches any
                                    // clause. SthRecNo is the GUID already wrapped in single
                                    // quotes, so it can be pasted straight into later IN lists,
                                    // UPDATE conditions and DataTable.Select filters. The unit
                                    // name comes from the slot that sth_birim_pntr points to (1 to
                                    // 4). The unit price avoids division by zero. sth_vergi_pntr
                                    // is mapped to the rates 0, 1, 8 and 18.
                                    sqlCommand.CommandText = @"SELECT '''' + cast(SH.sth_Guid as nvarchar(36)) + '''' as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, " +
                                                             "SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad" + " when SH.sth_birim_pntr = 2 then S.sto_birim2_ad" +
                                                             " when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, " +
                                                             "case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1)" +
                                                             " then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, " +
                                                             "SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then" +
                                                             " cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) " +
                                                             "INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and sth_fat_uid is null and sth_cari_kodu = @ErpCariKodu and (" + strWhere + ") " +
                                                             "and sth_tarih>='" + STRTARIH + "'";
                                    // A command on a connection with a pending local transaction
                                    // must be enlisted in it explicitly, or ADO.NET refuses to run
                                    // it.
                                    sqlCommand.Transaction = transaction;
                                    sqlCommand.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = qFaturaErpKod ?? "";
                                    sqlCommand.Parameters.AddRange(whereParametreleri.ToArray());
                                    SqlDataAdapter da = new SqlDataAdapter(sqlCommand);
                                    da.Fill(dtPath);
                                }

                                // A comma-joined list of the distinct despatch numbers found, used
                                // only in messages. It is empty whenever the search found nothing.
                                string irsaliyeNumaralari = dtPath != null && dtPath.Rows.Count > 0 ? string.Join(",", dtPath.AsEnumerable().Select(x => (string)x["IrsaliyeNumarasi"]).Distinct().ToList()) : "";
                                string girilenIrsaliyeNumarasi = "";

                                // No movements matched, so the user may type a despatch number.
                                // Declining, cancelling the dialog, or a second search that also
                                // finds nothing rolls this invoice back.
                                if (dtPath == null || dtPath.Rows.Count == 0)// Erp de fatura seçilmemişse irsaliye sorgulaması
                                {
                                    // Becomes true when the user answers No or closes the number
                                    // dialog without OK; then only the cancellation message is
                                    // shown.
                                    bool iptalEdildi = false;

                                    infoForm.Hide();
                                    if (MessageBox.Show(tasiyici.ID + " no'lu faturaya ait " + irsaliyeNumaralari + " No'lu irsaliye bulunamadı!\nİrsaliye numarası girmek istiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    {
                                        Forms.frmIrsaliyeNumarasi irsaliyeNumarasi = new Forms.frmIrsaliyeNumarasi();

                                        if (irsaliyeNumarasi.ShowDialog() == DialogResult.OK)
                                        {
                                            // Builds a yyyy-MM-dd string 40 days before the issue
                                            // date. It assumes the short date pattern is two-digit
                                            // day, two-digit month and four-digit year separated
                                            // by dots: removing the dots gives ddMMyyyy, and the
                                            // parts are then reordered.
                                            STRTARIH = string.Concat(new string[] { Convert.ToDateTime(tasiyici.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(4, 4), "-", Convert.ToDateTime(tasiyici.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(2, 2), "-", Convert.ToDateTime(tasiyici.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(0, 2) });
                                            girilenIrsaliyeNumarasi = irsaliyeNumarasi.IrsaliyeNumarasi;

                                            SqlCommand sqlCommand = cn.CreateCommand();
                                            sqlCommand.CommandType = CommandType.Text;

                                            // The raw issue date text is sent as an NVarChar
                                            // parameter, and SQL Server converts it implicitly
                                            // when comparing it with sth_tarih.
                                            ERPSTRTARIH = tasiyici.IssueDate;
                                            // The document-number variant searches unlinked
                                            // movements dated no earlier than 40 days before the
                                            // invoice date. The sequence variant uses a different
                                            // sth_fat_uid condition and accepts movements dated on
                                            // or before the invoice date. Both match the typed
                                            // number as a substring.
                                            if (Classes.Ayarlar.DespatchNoIsDocumentNo)
                                            {
                                                sqlCommand.CommandText = @"SELECT '''' + cast(SH.sth_Guid as nvarchar(36)) + '''' as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, " +
                                                                         "SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad" + " when SH.sth_birim_pntr = 2 then S.sto_birim2_ad" +
                                                                         " when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, " +
                                                                         "case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1)" +
                                                                         " then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, " +
                                                                         "SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then" +
                                                                         " cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) " +
                                                                         "INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and sth_fat_uid is null and sth_cari_kodu = @ErpCariKodu and (sth_belge_no like '%' + @IrsaliyeNumarasi"
                                                                         + " + '%' )  and sth_tarih>=DATEADD(day,-40, @IrsaliyeTarihi)";
                                            }
                                            else
                                            {
                                                sqlCommand.CommandText = @"SELECT '''' + cast(SH.sth_Guid as nvarchar(36)) + '''' as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, " +
                                                                         "SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad" + " when SH.sth_birim_pntr = 2 then S.sto_birim2_ad" +
                                                                         " when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, " +
                                                                         "case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1)" +
                                                                         " then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, " +
                                                                         "SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then" +
                                                                         " cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) " +
                                                                         "INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and sth_fat_uid = '00000000-0000-0000-0000-000000000000' and sth_cari_kodu = @ErpCariKodu and (sth_evrakno_sira like '%' + @IrsaliyeNumarasi"
                                                                         + " + '%' )  and sth_tarih<=@IrsaliyeTarihi";
                                            }
                                            sqlCommand.Transaction = transaction;
                                            sqlCommand.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = qFaturaErpKod ?? "";
                                            sqlCommand.Parameters.Add(new SqlParameter("@IrsaliyeNumarasi", SqlDbType.NVarChar)).Value = girilenIrsaliyeNumarasi ?? "";
                                            sqlCommand.Parameters.Add(new SqlParameter("@IrsaliyeTarihi", SqlDbType.NVarChar)).Value = ERPSTRTARIH ?? "";
                                            SqlDataAdapter da = new SqlDataAdapter(sqlCommand);
                                            // Fills the same dtPath that the automatic search left
                                            // empty, so the checks after this block see only the
                                            // manually found rows.
                                            da.Fill(dtPath);

                                            irsaliyeNumarasi.Dispose();
                                        }
                                        else
                                            iptalEdildi = true;

                                    }
                                    else //Irsaliye numarası girmek istemiyorsa bu işlemlere hiç gerek kalmaması için
                                        iptalEdildi = true;

                                    // Exactly one message is shown: the cancellation notice, or
                                    // the not-found notice when the manual search also came back
                                    // empty.
                                    if (iptalEdildi) //İptal edildiyse sadece bu mesaj göstersin 
                                        MessageBox.Show(tasiyici.ID + " no'lu faturaya ait irsaliye arama işlemi iptal edildi!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    else if (dtPath == null || dtPath.Rows.Count == 0) //Burada gerçekten irsaliye bulamadıysa tekrar sadece irsaliye bulamadı mesajının göstermesi için
                                        MessageBox.Show(tasiyici.ID + " no'lu faturaya ait " + irsaliyeNumaralari + " No'lu irsaliye bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                    // Brought back after the prompts; it was hidden before the
                                    // first question.
                                    infoForm.Show();

                                    // Leaves the invoice without having written anything in this
                                    // method. Any work EslestirmeleriAyarla did in the transaction
                                    // is undone by the rollback.
                                    if (iptalEdildi || dtPath == null || dtPath.Rows.Count == 0) //Bu iki koşuldan biri sağlanırsa bu transaction da yapılan işlemleri geri alıyor ve devam etmiyor diğer transaction a geçiyor.
                                    {
                                        transaction.Rollback();
                                        transaction.Dispose();
                                        continue;
                                    }

                                }

                                //Fatura tarihi ile irsaliye tarihinin aynı olmaması durumunda uyarı vermek istiyorlar.
                                DateTime faturaTarihi = Convert.ToDateTime(tasiyici.IssueDate);
                                // Each distinct despatch date is compared with the invoice date. A
                                // date that differs in both year and month shows only the month
                                // message, because the second assignment replaces the first.
                                List<DateTime> irsaliyeTarih = dtPath.AsEnumerable().Select(x => Convert.ToDateTime(x["IrsaliyeTarihi"])).Distinct().ToList();
                                foreach (DateTime date in irsaliyeTarih)
                                {
                                    string uyariMesaji = "";

                                    if (date.Year != faturaTarihi.Year)
                                        uyariMesaji = "ile irsaliyesi arasında yıl farkı vardır!\n";
                                    if (date.Month != faturaTarihi.Month)
                                        uyariMesaji = "ile irsaliyesi arasında ay farkı vardır!";

                                    if (uyariMesaji.Length > 0)
                                    {
                                        // On Yes, all found movements carrying that date get the
                                        // invoice date in all three date columns, inside the
                                        // invoice's transaction. A later rollback therefore
                                        // restores the old dates too.
                                        if (MessageBox.Show(tasiyici.ID + " no'lu fatura " + uyariMesaji + "\nFatura tarihi ile irsaliye tarihini eşitlemek istiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            SqlCommand sqlCommand = cn.CreateCommand();
                                            sqlCommand.CommandType = CommandType.Text;

                                            // The IN list is made of the already quoted SthRecNo
                                            // values, so the GUIDs arrive as string literals.
                                            sqlCommand.CommandText = "update STOK_HAREKETLERI set sth_tarih = @SthTarih, sth_belge_tarih = @SthBelgeTarih, sth_malkbl_sevk_tarihi = @SthMalkblSevkTarihi where sth_tip=0 and sth_Guid in (" +
                                                                     string.Join(",", dtPath.AsEnumerable().Where(x => Convert.ToDateTime(x["IrsaliyeTarihi"]) == date).Select(x => x["SthRecNo"]).ToList()) + ")";
                                            sqlCommand.Transaction = transaction;

                                            sqlCommand.Parameters.Add(new SqlParameter("@SthTarih", SqlDbType.DateTime)).Value = faturaTarihi;
                                            sqlCommand.Parameters.Add(new SqlParameter("@SthBelgeTarih", SqlDbType.DateTime)).Value = faturaTarihi;
                                            sqlCommand.Parameters.Add(new SqlParameter("@SthMalkblSevkTarihi", SqlDbType.DateTime)).Value = faturaTarihi;

                                            sqlCommand.ExecuteNonQuery();

                                            sqlCommand.Dispose();
                                        }
                                    }
                                }


                                // Set when a product group has mixed discount rates. The loop
                                // stops and the invoice is rolled back after it, even if the user
                                // edited the despatch note in the dialog, so the invoice is left
                                // for a later run.
                                bool bitir = false;

                                // Groups the XML mapping rows by ERP product code and unit. Each
                                // group must match, in total quantity, the found movements with
                                // the same code and unit, and those movements are then rewritten
                                // with the XML prices and discounts.
                                foreach (var dgv in dtEslestirme.AsEnumerable().GroupBy(x => new { ErpUrunKodu = x["ErpUrunKodu"], ErpBirimKod = x["ErpBirimKod"] }))
                                {
                                    List<DataRow> drp;
                                    decimal fax;
                                    Forms.frmErpIrsaliyeDuzenleme derp;

                                    // flagCarp is set only when the movements had to be found
                                    // through a unit conversion. It switches the price
                                    // calculations below to a price per ERP unit. rw, the group's
                                    // first row, supplies the discount rates used for the whole
                                    // group.
                                    bool flagCarp = false;
                                    DataTable birimCarpan = new DataTable();
                                    DataRow rw = dgv.FirstOrDefault();
                                    // Every row in the group must carry the same six discount
                                    // rates as the first row. One differing row triggers the
                                    // prompt and ends the loop.
                                    if (dgv.Where(x => (decimal)x["XmlIskontoOrani1"] == (decimal)rw["XmlIskontoOrani1"] && (decimal)x["XmlIskontoOrani2"] == (decimal)rw["XmlIskontoOrani2"] &&
                                         (decimal)x["XmlIskontoOrani3"] == (decimal)rw["XmlIskontoOrani3"] && (decimal)x["XmlIskontoOrani4"] == (decimal)rw["XmlIskontoOrani4"] &&
                                         (decimal)x["XmlIskontoOrani5"] == (decimal)rw["XmlIskontoOrani5"] && (decimal)x["XmlIskontoOrani6"] == (decimal)rw["XmlIskontoOrani6"]).Count() != dgv.Count()) //Iskontoların tutarsızlığını denetliyor
                                    {
                                        if (MessageBox.Show(tasiyici.ID + " no'lu faturanın irsaliye numarası " + irsaliyeNumaralari + " olan irsaliyenin stok kodu : " + dgv.Key.ErpUrunKodu + ", birim kodu : " + dgv.Key.ErpBirimKod + " olan ürününün iskonto oranları tutarsız!\nİrsaliye'yi düzeltmek iatiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                        {
                                            // The edit form receives dtPath, the rows found for
                                            // this invoice. The progress window is hidden while
                                            // the modal form is open.
                                            derp = new frmErpIrsaliyeDuzenleme(dtPath);
                                            infoForm.Hide();
                                            derp.ShowDialog();
                                            derp.Dispose();
                                            infoForm.Show();
                                        }
                                        bitir = true;
                                        break;
                                    }

                                    string stoBirimKatsayi;
                                    stoBirimKatsayi = "";
                                    // Values are trimmed and quoted for the DataTable filter, so a
                                    // code or unit containing an apostrophe would break the
                                    // expression.
                                    drp = dtPath.Select("ErpUrunKodu = '" + dgv.Key.ErpUrunKodu.ToString().Trim() + "' and ErpBirimKod = '" + dgv.Key.ErpBirimKod.ToString().Trim() + "'").ToList();
                                    // erp is the total XML quantity of the group. fax is the total
                                    // ERP quantity of the movements with the same code and unit,
                                    // and the two must be equal by the end.
                                    decimal erp = dgv.Sum(x => (decimal)x["XmlUrunMiktari"]);
                                    fax = drp.Sum(x => Convert.ToDecimal(x["ErpUrunMiktari"]));

                                    // No movement has the group's unit, so the method tries a
                                    // conversion. It reads the stock card's four unit names and
                                    // factors, then compares quantities in the XML's unit.
                                    if (drp == null || drp.Count == 0)
                                    {
                                        SqlCommand st = cn.CreateCommand();
                                        st.CommandType = CommandType.Text;
                                        st.CommandText = @"select top 1 sto_birim1_ad, sto_birim1_katsayi, sto_birim2_ad, sto_birim2_katsayi, sto_birim3_ad, sto_birim3_katsayi, sto_birim4_ad, sto_birim4_katsayi " +
                                            "from STOKLAR with (nolock) where sto_kod = @StokKodu";
                                        st.Transaction = transaction;
                                        st.Parameters.Add(new SqlParameter("@StokKodu", SqlDbType.NVarChar)).Value = dgv.Key.ErpUrunKodu.ToString();

                                        SqlDataAdapter daum = new SqlDataAdapter(st);
                                        daum.Fill(birimCarpan);
                                        flagCarp = true;

                                        //multikodlar için ***********************************************************************************************************************
                                        DataRow dr = dtPath.Select("ErpUrunKodu = '" + dgv.Key.ErpUrunKodu + "'").FirstOrDefault();
                                        // No movement carries this product code at all. The code
                                        // is copied to the clipboard so the user can paste it when
                                        // fixing the mapping, and the exception is logged by the
                                        // per-invoice catch.
                                        if (dr == null)
                                        {
                                            Clipboard.SetText(dgv.Key.ErpUrunKodu.ToString());
                                            throw new Exception(tasiyici.ID + " no'lu faturanın irsaliye numarası " + irsaliyeNumaralari + " olan irsaliyenin stok kodu : " + dgv.Key.ErpUrunKodu + " olan ürününün multikod eşleştirmesi yanlıştır" + "\n"
                                                                                + "Lütfen doğru multikod tanımlarını yapınız!");
                                        }
                                        // Takes the movements of this product in the unit of the
                                        // first such movement, which is the unit the ERP actually
                                        // used.
                                        drp = dtPath.Select("ErpUrunKodu = '" + dgv.Key.ErpUrunKodu + "' and ErpBirimKod = '" + dr["ErpBirimKod"].ToString() + "'").ToList();
                                        // Finds the card slot whose unit name equals the XML-side
                                        // unit and keeps the name of that slot's factor column.
                                        // For example, a group unit equal to sto_birim2_ad selects
                                        // sto_birim2_katsayi. The card row exists because the
                                        // movement query joined STOKLAR.
                                        if (birimCarpan.Rows[0]["sto_birim1_ad"].ToString() == dgv.Key.ErpBirimKod.ToString())
                                            stoBirimKatsayi = "sto_birim1_katsayi";
                                        else if (birimCarpan.Rows[0]["sto_birim2_ad"].ToString() == dgv.Key.ErpBirimKod.ToString())
                                            stoBirimKatsayi = "sto_birim2_katsayi";
                                        else if (birimCarpan.Rows[0]["sto_birim3_ad"].ToString() == dgv.Key.ErpBirimKod.ToString())
                                            stoBirimKatsayi = "sto_birim3_katsayi";
                                        else if (birimCarpan.Rows[0]["sto_birim4_ad"].ToString() == dgv.Key.ErpBirimKod.ToString())
                                            stoBirimKatsayi = "sto_birim4_katsayi";
                                        // The XML unit is none of the card's four units, so no
                                        // conversion is possible.
                                        if (string.IsNullOrEmpty(stoBirimKatsayi))
                                        {
                                            Clipboard.SetText(dgv.Key.ErpUrunKodu.ToString());
                                            throw new Exception(tasiyici.ID + " no'lu faturanın irsaliye numarası " + irsaliyeNumaralari + " olan irsaliyenin stok kodu : " + dgv.Key.ErpUrunKodu + " ve Erp_Birim_Kodu : " + dgv.Key.ErpBirimKod + " olan ürününün birim eşleştirmesi yanlıştır" + "\n"
                                                                                + "Lütfen doğru birim eşleştirmesi tanımlarını yapınız!");
                                        }
                                        // Converts the ERP quantities into the XML unit. With a
                                        // factor of 12 and movements of 2 and 3, fax is 60, which
                                        // must equal the XML quantity.
                                        fax = drp.Sum(x => Convert.ToDecimal(x[stoBirimKatsayi]) * Convert.ToDecimal(x["ErpUrunMiktari"]));
                                        // When the converted totals agree, those rows are
                                        // relabelled in dtPath with the group's unit, so the
                                        // reselect below finds them. The filter works because
                                        // SthRecNo already carries its quotes.
                                        if (erp == fax)
                                        {
                                            foreach (DataRow dr2 in drp)
                                            {
                                                dtPath.Select("SthRecNo = " + dr2["SthRecNo"]).FirstOrDefault()["ErpBirimKod"] = dgv.Key.ErpBirimKod;
                                            }
                                        }
                                        // If the quantities did not agree, nothing was relabelled,
                                        // this reselect is empty, and the "not found in despatch"
                                        // error is thrown instead of the quantity error.
                                        drp = dtPath.Select("ErpUrunKodu = '" + dgv.Key.ErpUrunKodu.ToString().Trim() + "' and ErpBirimKod = '" + dgv.Key.ErpBirimKod.ToString().Trim() + "'").ToList();
                                        if (drp == null || drp.Count == 0)
                                        {
                                            Clipboard.SetText(dgv.Key.ErpUrunKodu.ToString());
                                            throw new Exception(tasiyici.ID + " no'lu faturanın irsaliye numarası " + irsaliyeNumaralari + " olan xml ürün adı : " + dtEslestirme.Select("ErpUrunKodu = '" + dgv.Key.ErpUrunKodu + "' and ErpBirimKod = '" + dgv.Key.ErpBirimKod + "'").FirstOrDefault()["XmlUrunAdi"] + ",erp stok kodu : " + dgv.Key.ErpUrunKodu + " ve erp birim kodu : " + dgv.Key.ErpBirimKod + " olan ürünü irsaliyede bulunamadı!");
                                        }
                                    }


                                    // Quantities are compared exactly as decimals. Any difference
                                    // aborts the invoice, and the message names the XML product.
                                    if (erp != fax)
                                    {
                                        Clipboard.SetText(dgv.Key.ErpUrunKodu.ToString());
                                        throw new Exception(tasiyici.ID + " no'lu faturanın irsaliye numarası " + irsaliyeNumaralari + " olan xml ürün adı : " + dtEslestirme.Select("ErpUrunKodu = '" + dgv.Key.ErpUrunKodu + "' and ErpBirimKod = '" + dgv.Key.ErpBirimKod + "'").FirstOrDefault()["XmlUrunAdi"] + ", erp stok kodu : " + dgv.Key.ErpUrunKodu + " ve erp birim kodu : " + dgv.Key.ErpBirimKod + " olan ürünün miktarı irsaliyedekinden farklıdır!");
                                    }

                                    // Each matched movement row is rewritten with amounts derived
                                    // from the XML group's first row and the group's discount
                                    // totals.
                                    foreach (DataRow dr2 in drp)
                                    {
                                        decimal iskontoOrani1 = (decimal)rw["XmlIskontoOrani1"];
                                        decimal iskontoOrani2 = (decimal)rw["XmlIskontoOrani2"];
                                        decimal iskontoOrani3 = (decimal)rw["XmlIskontoOrani3"];
                                        decimal iskontoOrani4 = (decimal)rw["XmlIskontoOrani4"];
                                        decimal iskontoOrani5 = (decimal)rw["XmlIskontoOrani5"];
                                        decimal iskontoOrani6 = (decimal)rw["XmlIskontoOrani6"];
                                        decimal iskontoOraniAlt = (decimal)rw["XmlFaturaAltiIskontoOrani1"];

                                        // The gross amount of this row is the ERP quantity times
                                        // the XML unit price. Under conversion, the price is first
                                        // divided by the absolute factor to get a price per ERP
                                        // unit. For example, 120 per box of 12 becomes 10 per
                                        // piece, and 30 pieces give 300.
                                        decimal xmlTotalTutar = Convert.ToDecimal(dr2["ErpUrunMiktari"]) * ((flagCarp ? (decimal)dgv.FirstOrDefault()["XmlBirimFiyat"] / Math.Abs(Convert.ToDecimal(dr2[stoBirimKatsayi])) : (decimal)dgv.FirstOrDefault()["XmlBirimFiyat"]));
                                        // The group's discount amounts are shared among the note
                                        // lines by their share of the group's gross amount.
                                        decimal grupTutari = drp.Sum(x => Convert.ToDecimal(x["ErpUrunMiktari"]) * (flagCarp ? (decimal)dgv.FirstOrDefault()["XmlBirimFiyat"] / Math.Abs(Convert.ToDecimal(x[stoBirimKatsayi])) : (decimal)dgv.FirstOrDefault()["XmlBirimFiyat"]));
                                        // The row's share of the group's gross amount. Rows of 300
                                        // and 100 get 0.75 and 0.25, so a group discount of 40 is
                                        // split 30 and 10. A zero group amount falls back to equal
                                        // shares.
                                        decimal pay = grupTutari == 0 ? 1m / drp.Count : xmlTotalTutar / grupTutari;
                                        // Discount amounts, not rates, are spread by share and
                                        // subtracted one after another, leaving the net before the
                                        // invoice-bottom discount.
                                        decimal xmlTotalTutar1 = dgv.Sum(x => (decimal)x["XmlIskontoTutari1"]) * pay;
                                        xmlTotalTutar -= xmlTotalTutar1;
                                        decimal xmlTotalTutar2 = dgv.Sum(x => (decimal)x["XmlIskontoTutari2"]) * pay;
                                        xmlTotalTutar -= xmlTotalTutar2;
                                        decimal xmlTotalTutar3 = dgv.Sum(x => (decimal)x["XmlIskontoTutari3"]) * pay;
                                        xmlTotalTutar -= xmlTotalTutar3;
                                        decimal xmlTotalTutar4 = dgv.Sum(x => (decimal)x["XmlIskontoTutari4"]) * pay;
                                        xmlTotalTutar -= xmlTotalTutar4;
                                        decimal xmlTotalTutar5 = dgv.Sum(x => (decimal)x["XmlIskontoTutari5"]) * pay;
                                        xmlTotalTutar -= xmlTotalTutar5;
                                        decimal xmlTotalTutar6 = dgv.Sum(x => (decimal)x["XmlIskontoTutari6"]) * pay;
                                        xmlTotalTutar -= xmlTotalTutar6;
                                        // The invoice-bottom rate applies to what remains after
                                        // the six line discounts. That amount is stored together
                                        // with discount 6 in sth_iskonto6.
                                        decimal xmlTotalTutarAlt = xmlTotalTutar * iskontoOraniAlt / 100;
                                        xmlTotalTutar -= xmlTotalTutarAlt;
                                        // VAT uses the group's first XML rate on the net amount. A
                                        // net of 270 at 18 gives 48.6.
                                        decimal xmlTotalKDV = xmlTotalTutar * (decimal)dgv.FirstOrDefault()["XmlVergiOrani"] / 100;

                                        SqlCommand sqlCommand = cn.CreateCommand();
                                        sqlCommand.CommandType = CommandType.Text;
                                        // The row is identified by its quoted GUID pasted into the
                                        // text. The amounts go in as parameters.
                                        sqlCommand.CommandText = @"update STOK_HAREKETLERI set " +
                                            "sth_tutar = @SthTutar, " +
                                            "sth_vergi = @SthVergi, " +
                                            "sth_iskonto1 = @SthIskonto1, " +
                                            "sth_iskonto2 = @SthIskonto2, " +
                                            "sth_iskonto3 = @SthIskonto3, " +
                                            "sth_iskonto4 = @SthIskonto4, " +
                                            "sth_iskonto5 = @SthIskonto5, " +
                                            "sth_iskonto6 = @SthIskonto6 " +
                                            "where sth_tip=0 and sth_Guid = " + dr2["SthRecNo"];
                                        sqlCommand.Transaction = transaction;
                                        // sth_tutar receives the gross amount, worked out exactly
                                        // as for xmlTotalTutar before any discount was subtracted.
                                        sqlCommand.Parameters.Add(new SqlParameter("@SthTutar", SqlDbType.Decimal)).Value = (flagCarp ? (decimal)dgv.FirstOrDefault()["XmlBirimFiyat"] / Math.Abs(Convert.ToDecimal(dr2[stoBirimKatsayi])) : (decimal)dgv.FirstOrDefault()["XmlBirimFiyat"]) * Convert.ToDecimal(dr2["ErpUrunMiktari"]);
                                        sqlCommand.Parameters.Add(new SqlParameter("@SthIskonto1", SqlDbType.Decimal)).Value = xmlTotalTutar1;
                                        sqlCommand.Parameters.Add(new SqlParameter("@SthIskonto2", SqlDbType.Decimal)).Value = xmlTotalTutar2;
                                        sqlCommand.Parameters.Add(new SqlParameter("@SthIskonto3", SqlDbType.Decimal)).Value = xmlTotalTutar3;
                                        sqlCommand.Parameters.Add(new SqlParameter("@SthIskonto4", SqlDbType.Decimal)).Value = xmlTotalTutar4;
                                        sqlCommand.Parameters.Add(new SqlParameter("@SthIskonto5", SqlDbType.Decimal)).Value = xmlTotalTutar5;
                                        sqlCommand.Parameters.Add(new SqlParameter("@SthIskonto6", SqlDbType.Decimal)).Value = xmlTotalTutar6 + xmlTotalTutarAlt;
                                        sqlCommand.Parameters.Add(new SqlParameter("@SthVergi", SqlDbType.Decimal)).Value = xmlTotalKDV;
                                        sqlCommand.ExecuteNonQuery();
                                        sqlCommand.Dispose();
                                    }
                                }

                                // A discount mismatch found in the loop discards this invoice,
                                // including any date changes and row updates already made in its
                                // transaction.
                                if (bitir)
                                {
                                    transaction.Rollback();
                                    transaction.Dispose();
                                    continue;
                                }

                            }

                            // invoiceNo will hold the quoted GUID returned for the main header.
                            // satirNo counts the records written through sp_Fatura_Kayit and is
                            // passed as @SatirNumarasi. czlist collects the quoted GUIDs of the
                            // extra records made for non-Cikmayan rows.
                            string invoiceNo = "";
                            int satirNo = 0;
                            // Starts true, so the main header call asks sp_Fatura_Kayit to check
                            // the ETTN. It is set to false before the line loop, so the extra
                            // records skip that check.
                            bool ettnNumarasiKontrol = true;
                            List<string> czlist = new List<string>();
                            // The main header is written only when at least one mapping row is
                            // Cikmayan. Without one, only the per-row records further down are
                            // created.
                            if (dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Count() > 0)
                            {
                                SqlCommand sqlCommand = cn.CreateCommand();
                                sqlCommand.CommandType = CommandType.StoredProcedure;
                                sqlCommand.CommandTimeout = 60;
                                sqlCommand.CommandText = "sp_Fatura_Kayit";
                                sqlCommand.Transaction = transaction;

                                // Looks for a zero-amount KDV subtotal that carries an exemption
                                // reason. break leaves only the inner loop; the flag stops any
                                // later TaxTotal from replacing the first reason found.
                                string vergiIstisnaSebebi = "";
                                bool bulvergiIstisnaSebebi = true;
                                if (tasiyici.TaxTotals != null)
                                {
                                    foreach (TaxTotal taxTotal in tasiyici.TaxTotals)
                                    {
                                        if (taxTotal.TaxSubtotals != null && taxTotal.TaxSubtotals.Count > 0)
                                        {
                                            foreach (TaxSubtotal taxSubtotal in taxTotal.TaxSubtotals)
                                            {
                                                if (taxSubtotal.TaxAmount != null && taxSubtotal.TaxAmount.Value == 0 && taxSubtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(taxSubtotal.TaxCategory.TaxExemptionReason) && bulvergiIstisnaSebebi)
                                                {
                                                    vergiIstisnaSebebi = taxSubtotal.TaxCategory.TaxExemptionReason;
                                                    bulvergiIstisnaSebebi = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The first payment means that has a due date supplies
                                // @VadeTarihi. When none has one, DBNull is sent.
                                PaymentMeans odeme = tasiyici.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                // These sums are kept outside the two branches for the all-zero
                                // fallback check that follows them.
                                decimal iskontoTutari1 = 0;
                                decimal iskontoTutari2 = 0;
                                decimal iskontoTutari3 = 0;
                                decimal iskontoTutari4 = 0;
                                decimal iskontoTutari5 = 0;
                                decimal iskontoTutari6 = 0;

                                sqlCommand.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = qFaturaErpKod == null ? DBNull.Value : qFaturaErpKod;
                                sqlCommand.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = tasiyici.UUID == null ? DBNull.Value : tasiyici.UUID;
                                sqlCommand.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = vknTckn == null ? DBNull.Value : vknTckn;
                                sqlCommand.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = tasiyici.ProfileID == null ? DBNull.Value : tasiyici.ProfileID;
                                sqlCommand.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = tasiyici.InvoiceTypeCode == null ? DBNull.Value : tasiyici.InvoiceTypeCode;
                                sqlCommand.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = tasiyici.ID == null ? DBNull.Value : tasiyici.ID;
                                sqlCommand.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = tasiyici.IssueDate == null ? DBNull.Value : tasiyici.IssueDate;
                                // Sends the quoted GUIDs of the found movements, comma-joined.
                                // When no lookup was done, an empty string is sent.
                                sqlCommand.Parameters.Add(new SqlParameter("@SthRecNumaralari", SqlDbType.NVarChar)).Value = string.Join(",", dtPath != null && dtPath.Rows.Count > 0 ? dtPath.AsEnumerable().Select(x => x["SthRecNo"].ToString()).Distinct().ToList() : new List<string>());
                                sqlCommand.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = odeme == null ? DBNull.Value : odeme.PaymentDueDate;
                                sqlCommand.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = 0; //fatura detayından aktarılacaktır.
                                decimal invoiceTotal = 0;
                                decimal allowanceTotal = 0;
                                // On a mixed invoice, the header totals count only the Cikmayan
                                // rows: gross is the sum of price times quantity, and discounts
                                // are summed per slot. The other rows get their own records later.
                                if (dtEslestirme.Select("FaturaTuru <> " + (int)FaturaTipleri.Cikmayan).Count() > 0)
                                {
                                    invoiceTotal = dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlBirimFiyat"] * (decimal)x["XmlUrunMiktari"]);
                                    allowanceTotal = dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlIskontoTutari1"] + (decimal)x["XmlIskontoTutari2"] + (decimal)x["XmlIskontoTutari3"] + (decimal)x["XmlIskontoTutari4"] + (decimal)x["XmlIskontoTutari5"] + (decimal)x["XmlIskontoTutari6"]);

                                    sqlCommand.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = invoiceTotal;

                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = iskontoTutari1 = dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlIskontoTutari1"]);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = iskontoTutari2 = dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlIskontoTutari2"]);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = iskontoTutari3 = dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlIskontoTutari3"]);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = iskontoTutari4 = dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlIskontoTutari4"]);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = iskontoTutari5 = dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlIskontoTutari5"]);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = iskontoTutari6 = dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlIskontoTutari6"]);
                                }
                                else
                                {
                                    // On an all-Cikmayan invoice, the header uses the XML
                                    // LineExtensionAmount. Each discount slot adds up the
                                    // allowance at the same position on every line, so charges
                                    // [5,2] and [3] give slot 1 = 8 and slot 2 = 2.
                                    sqlCommand.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = (tasiyici.LegalMonetaryTotal != null && tasiyici.LegalMonetaryTotal.LineExtensionAmount != null ? tasiyici.LegalMonetaryTotal.LineExtensionAmount.Value : DBNull.Value);

                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = iskontoTutari1 = tasiyici.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = iskontoTutari2 = tasiyici.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = iskontoTutari3 = tasiyici.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = iskontoTutari4 = tasiyici.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = iskontoTutari5 = tasiyici.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = iskontoTutari6 = tasiyici.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);
                                }
                                sqlCommand.Parameters.Add(new SqlParameter("@EttNumarasiniKontrolEt", SqlDbType.Bit)).Value = ettnNumarasiKontrol;
                                sqlCommand.Parameters.Add(new SqlParameter("@KasaHizKodu", SqlDbType.NVarChar)).Value = "";
                                sqlCommand.Parameters.Add(new SqlParameter("@KasaHizmet", SqlDbType.TinyInt)).Value = 0;
                                sqlCommand.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.TinyInt)).Value = 6;
                                // After this, if all six slot sums are zero, slot 1 takes the
                                // document AllowanceTotalAmount when that is positive; a zero or
                                // missing total sends 0.
                                sqlCommand.Parameters.Add(new SqlParameter("@SatirNumarasi", SqlDbType.Int)).Value = 0;
                                // iskontoları headerde verdikten sonra eğer ki sıfırsa cha header iskontolardan alıyor
                                if (iskontoTutari1 == 0 && iskontoTutari2 == 0 && iskontoTutari3 == 0 && iskontoTutari4 == 0 && iskontoTutari5 == 0 && iskontoTutari6 == 0)
                                    sqlCommand.Parameters["@IskontoTutari1"].Value = (tasiyici.LegalMonetaryTotal != null && tasiyici.LegalMonetaryTotal.AllowanceTotalAmount != null && tasiyici.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? tasiyici.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0);
                                sqlCommand.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;

                                // VAT is split into four buckets by rate: 0, 1, 8 and 18. Amounts
                                // at any other rate are not added to any of the four.
                                decimal kdv0 = 0;
                                decimal kdv1 = 0;
                                decimal kdv8 = 0;
                                decimal kdv18 = 0;
                                // A mixed invoice takes the tax from the Cikmayan mapping rows.
                                // Otherwise the KDV subtotals of the XML are read by their Percent
                                // value.
                                if (dtEslestirme.Select("FaturaTuru <> " + (int)FaturaTipleri.Cikmayan).Count() > 0)
                                {
                                    foreach (DataRow item2 in dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan))
                                    {
                                        kdv0 += (decimal)item2["XmlVergiOrani"] == 0 ? (decimal)item2["XmlVergiTutari"] : 0;
                                        kdv1 += (decimal)item2["XmlVergiOrani"] == 1 ? (decimal)item2["XmlVergiTutari"] : 0;
                                        kdv8 += (decimal)item2["XmlVergiOrani"] == 8 ? (decimal)item2["XmlVergiTutari"] : 0;
                                        kdv18 += (decimal)item2["XmlVergiOrani"] == 18 ? (decimal)item2["XmlVergiTutari"] : 0;
                                    }
                                }
                                else
                                {
                                    foreach (TaxTotal taxTotal in tasiyici.TaxTotals)
                                    {
                                        List<Classes.TaxSubtotal> taxSubtotal = taxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                        if (taxSubtotal != null && taxSubtotal.Count > 0)
                                        {
                                            foreach (Classes.TaxSubtotal item2 in taxSubtotal)
                                            {
                                                kdv0 += item2.Percent == 0 ? item2.TaxAmount.Value : 0;
                                                kdv1 += item2.Percent == 1 ? item2.TaxAmount.Value : 0;
                                                kdv8 += item2.Percent == 8 ? item2.TaxAmount.Value : 0;
                                                kdv18 += item2.Percent == 18 ? item2.TaxAmount.Value : 0;
                                            }
                                        }
                                    }
                                }
                                sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari1", SqlDbType.Decimal)).Value = kdv0;
                                sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari2", SqlDbType.Decimal)).Value = kdv1;
                                sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari3", SqlDbType.Decimal)).Value = kdv8;
                                sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari4", SqlDbType.Decimal)).Value = kdv18;

                                // On a mixed invoice, the payable amount is gross minus discounts
                                // plus VAT, all from the Cikmayan rows. Otherwise it is the XML
                                // PayableAmount, or DBNull when that is missing.
                                if (dtEslestirme.Select("FaturaTuru <> " + (int)FaturaTipleri.Cikmayan).Count() > 0)
                                    sqlCommand.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = invoiceTotal - allowanceTotal + dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.Cikmayan).Sum(x => (decimal)x["XmlVergiTutari"]);
                                else
                                    sqlCommand.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = tasiyici.LegalMonetaryTotal != null && tasiyici.LegalMonetaryTotal.PayableAmount != null ? tasiyici.LegalMonetaryTotal.PayableAmount.Value : DBNull.Value;

                                sqlCommand.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = tasiyici.DocumentCurrencyCode.Name == null ? DBNull.Value : tasiyici.DocumentCurrencyCode.Name;
                                // The first three notes of the XML, each sent only when present.
                                sqlCommand.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = tasiyici.Notes != null && tasiyici.Notes.Count > 0 && tasiyici.Notes.ElementAtOrDefault(0) != null ? tasiyici.Notes[0] : DBNull.Value;
                                sqlCommand.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = tasiyici.Notes != null && tasiyici.Notes.Count > 0 && tasiyici.Notes.ElementAtOrDefault(1) != null ? tasiyici.Notes[1] : DBNull.Value;
                                sqlCommand.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = tasiyici.Notes != null && tasiyici.Notes.Count > 0 && tasiyici.Notes.ElementAtOrDefault(2) != null ? tasiyici.Notes[2] : DBNull.Value;
                                sqlCommand.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = vergiIstisnaSebebi == null ? DBNull.Value : vergiIstisnaSebebi;

                                // The procedure's return value is bound as @ErrorMessage.
                                // @DonusDegeri comes back through a 36-character output parameter,
                                // the length of a GUID in text form.
                                sqlCommand.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                SqlParameter parameter = new SqlParameter("@DonusDegeri", SqlDbType.NVarChar);
                                parameter.Direction = ParameterDirection.Output;
                                parameter.Size = 36;
                                sqlCommand.Parameters.Add(parameter);

                                sqlCommand.ExecuteNonQuery();

                                // Quoted so it can go straight into later UPDATE and SELECT texts.
                                // The detail calls strip the quotes again to build a Guid.
                                invoiceNo = "'" + sqlCommand.Parameters["@DonusDegeri"].Value.ToString() + "'";

                                // Parameters are cleared before disposal, so none stay attached to
                                // the finished command.
                                sqlCommand.Parameters.Clear();
                                sqlCommand.Dispose();

                                // Makes the extra records for non-Cikmayan rows start numbering at
                                // 1 when a main header exists.
                                satirNo++;
                            }

                            // Line numbers for the detail records. They start at 0 and advance
                            // only for lines actually written, so skipped zero-quantity lines
                            // leave no gaps.
                            int sayac2 = 0;
                            //Xml fatura satırı içerisinde yer alan her ürün için;
                            ettnNumarasiKontrol = false;
                            // Each mapping row takes exactly one path. A Cikmayan row becomes a
                            // detail record when no movements were found, or links the found
                            // movements to the header when some were. Any other row becomes its
                            // own header record.
                            foreach (DataRow rw in dtEslestirme.AsEnumerable())
                            {
                                int filter = (int)rw["FaturaTuru"];
                                // A Cikmayan row needs the main header written above, because its
                                // GUID in invoiceNo becomes @FaturaId.
                                if (filter == (int)FaturaTipleri.Cikmayan && (dtPath == null || dtPath.Rows.Count == 0))
                                {
                                    // Zero-quantity lines are skipped.
                                    if (Convert.ToDecimal(rw["XmlUrunMiktari"]) != 0)
                                    {
                                        //İşlem kayıtlarının oluşturulması
                                        SqlCommand sqlCommand = cn.CreateCommand();
                                        sqlCommand.CommandType = CommandType.StoredProcedure;
                                        sqlCommand.CommandText = "sp_Fatura_Detay_Kayit";
                                        sqlCommand.Transaction = transaction;
                                        // The surrounding quotes are trimmed off, since Guid
                                        // cannot parse them.
                                        sqlCommand.Parameters.Add(new SqlParameter("@FaturaId", SqlDbType.UniqueIdentifier)).Value = new Guid(invoiceNo.Trim('\''));
                                        sqlCommand.Parameters.Add(new SqlParameter("@IrsaliyeAra", SqlDbType.Bit)).Value = IrsliyeAransinMi;
                                        sqlCommand.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = tasiyici.InvoiceTypeCode == null ? DBNull.Value : tasiyici.InvoiceTypeCode;
                                        sqlCommand.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = tasiyici.ID == null ? DBNull.Value : tasiyici.ID;
                                        sqlCommand.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = tasiyici.IssueDate == null ? DBNull.Value : tasiyici.IssueDate;
                                        sqlCommand.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = qFaturaErpKod == null ? DBNull.Value : qFaturaErpKod;
                                        // The depot is sent only when the setting asks for it;
                                        // otherwise the parameter is left out altogether.
                                        if (Classes.Ayarlar.EfaturaErpyeAktarilirkenDepoAranacakMi)
                                            sqlCommand.Parameters.Add(new SqlParameter("@ErpDepoKodu", SqlDbType.NVarChar)).Value = qErpDepoKodu == null ? DBNull.Value : qErpDepoKodu;
                                        sqlCommand.Parameters.Add(new SqlParameter("@ErpUrunKodu", SqlDbType.NVarChar)).Value = rw["ErpUrunKodu"]; //sth_stok_kod
                                        sqlCommand.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = rw["XmlUrunMiktari"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@BirimKodu", SqlDbType.NVarChar)).Value = rw["ErpBirimKod"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@BirimFiyat", SqlDbType.Decimal)).Value = rw["XmlBirimFiyat"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = rw["XmlIskontoTutari1"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = rw["XmlIskontoTutari2"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = rw["XmlIskontoTutari3"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = rw["XmlIskontoTutari4"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = rw["XmlIskontoTutari5"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = rw["XmlIskontoTutari6"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = rw["XmlVergiOrani"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@SatirNumarasi", SqlDbType.Int)).Value = sayac2;
                                        // For this one VknTckn, the line VAT is sent as zero
                                        // instead of the XML amount.
                                        if (vknTckn == "1790617537")
                                            sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = 0;
                                        else
                                            sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = rw["XmlVergiTutari"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@SatirNotu", SqlDbType.NVarChar)).Value = rw["XmlSatirNot1"];
                                        sqlCommand.Parameters.Add(new SqlParameter("@SatirAciklamasi", SqlDbType.NVarChar)).Value = rw["XmlUrunAciklama"];

                                        sqlCommand.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                        sqlCommand.ExecuteNonQuery();

                                        sqlCommand.Parameters.Clear();
                                        sqlCommand.Dispose();

                                        sayac2++;
                                    }
                                }
                                else if (filter == (int)FaturaTipleri.Cikmayan && dtPath.Rows.Count > 0)
                                {
                                    // Points every found movement at the main header by setting
                                    // sth_fat_uid. Each Cikmayan row runs the same update over the
                                    // whole list, so the outcome is the same however many rows
                                    // there are.
                                    SqlCommand sqlCommand = cn.CreateCommand();
                                    sqlCommand.CommandType = CommandType.Text;
                                    sqlCommand.CommandText = "UPDATE STOK_HAREKETLERI SET sth_fat_uid =" + invoiceNo + " where cast(sth_Guid as nvarchar(36)) in (" + string.Join(",", dtPath != null && dtPath.Rows.Count > 0 ? dtPath.AsEnumerable().Select(x => x["SthRecNo"].ToString()).Distinct().ToList() : new List<string>()) + ")";
                                    sqlCommand.Transaction = transaction;
                                    sqlCommand.ExecuteNonQuery();
                                    sqlCommand.Parameters.Clear();
                                    sqlCommand.Dispose();
                                }
                                else if (filter != (int)FaturaTipleri.Cikmayan)
                                {
                                    // A non-Cikmayan row gets its own record from the same
                                    // procedure as the main header, filled with that row's values.
                                    // The ERP product code goes in as @KasaHizKodu and the row's
                                    // FaturaTuru as @KasaHizmet.
                                    SqlCommand sqlCommand = cn.CreateCommand();
                                    sqlCommand.CommandType = CommandType.StoredProcedure;
                                    sqlCommand.CommandTimeout = 60;
                                    sqlCommand.CommandText = "sp_Fatura_Kayit";
                                    sqlCommand.Transaction = transaction;

                                    // Takes the first zero-amount KDV subtotal with a reason
                                    // within each TaxTotal. A match in a later TaxTotal replaces
                                    // an earlier one.
                                    string vergiIstisnaSebebi = "";
                                    foreach (TaxTotal taxTotal in tasiyici.TaxTotals)
                                    {
                                        foreach (TaxSubtotal taxSubtotal in taxTotal.TaxSubtotals)
                                        {
                                            if (taxSubtotal.TaxAmount != null && taxSubtotal.TaxAmount.Value == 0 && taxSubtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(taxSubtotal.TaxCategory.TaxExemptionReason))
                                            {
                                                vergiIstisnaSebebi = taxSubtotal.TaxCategory.TaxExemptionReason;
                                                break;
                                            }
                                        }
                                    }
                                    PaymentMeans odeme = tasiyici.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();


                                    decimal iskontoTutari1 = 0;
                                    decimal iskontoTutari2 = 0;
                                    decimal iskontoTutari3 = 0;
                                    decimal iskontoTutari4 = 0;
                                    decimal iskontoTutari5 = 0;
                                    decimal iskontoTutari6 = 0;
                                    // A zero quantity is treated as 1, so the record still carries
                                    // the row's price. A price of 250 with quantity 0 gives a
                                    // total of 250.
                                    decimal urunMiktari = (decimal)rw["XmlUrunMiktari"] == 0 ? 1 : (decimal)rw["XmlUrunMiktari"];
                                    decimal iskontotutari = (decimal)rw["XmlIskontoTutari1"] + (decimal)rw["XmlIskontoTutari2"] + (decimal)rw["XmlIskontoTutari3"] + (decimal)rw["XmlIskontoTutari4"] + (decimal)rw["XmlIskontoTutari5"] + (decimal)rw["XmlIskontoTutari6"];
                                    decimal totaltutar = (decimal)rw["XmlBirimFiyat"] * urunMiktari;

                                    sqlCommand.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = qFaturaErpKod == null ? DBNull.Value : qFaturaErpKod;
                                    sqlCommand.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = tasiyici.UUID == null ? DBNull.Value : tasiyici.UUID;
                                    sqlCommand.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = vknTckn == null ? DBNull.Value : vknTckn;
                                    sqlCommand.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = tasiyici.ProfileID == null ? DBNull.Value : tasiyici.ProfileID;
                                    sqlCommand.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = tasiyici.InvoiceTypeCode == null ? DBNull.Value : tasiyici.InvoiceTypeCode;
                                    sqlCommand.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = tasiyici.ID == null ? DBNull.Value : tasiyici.ID;
                                    sqlCommand.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = tasiyici.IssueDate == null ? DBNull.Value : tasiyici.IssueDate;
                                    sqlCommand.Parameters.Add(new SqlParameter("@SthRecNumaralari", SqlDbType.NVarChar)).Value = "";
                                    sqlCommand.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = odeme == null ? DBNull.Value : odeme.PaymentDueDate;
                                    sqlCommand.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = urunMiktari;
                                    sqlCommand.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = totaltutar;
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = iskontoTutari1 = (decimal)rw["XmlIskontoTutari1"];
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = iskontoTutari2 = (decimal)rw["XmlIskontoTutari2"];
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = iskontoTutari3 = (decimal)rw["XmlIskontoTutari3"];
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = iskontoTutari4 = (decimal)rw["XmlIskontoTutari4"];
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = iskontoTutari5 = (decimal)rw["XmlIskontoTutari5"];
                                    sqlCommand.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = iskontoTutari6 = (decimal)rw["XmlIskontoTutari6"];
                                    sqlCommand.Parameters.Add(new SqlParameter("@KasaHizKodu", SqlDbType.NVarChar)).Value = rw["ErpUrunKodu"];
                                    sqlCommand.Parameters.Add(new SqlParameter("@KasaHizmet", SqlDbType.TinyInt)).Value = filter;
                                    // If any mapping row is KYÇY, every per-row record of this
                                    // invoice is typed KamuFarkiFatura; otherwise each is Normal.
                                    if (dtEslestirme.Select("FaturaTuru = " + (int)FaturaTipleri.KYÇY).Count() > 0)
                                    {
                                        sqlCommand.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.TinyInt)).Value = (int)FaturaTipleri.KamuFarkiFatura;
                                    }
                                    else
                                    {
                                        sqlCommand.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.TinyInt)).Value = (int)FaturaTipleri.Normal;
                                    }
                                    // Always false here, because the flag was cleared before the
                                    // loop; only the main header asks for the ETTN check.
                                    sqlCommand.Parameters.Add(new SqlParameter("@EttNumarasiniKontrolEt", SqlDbType.Bit)).Value = ettnNumarasiKontrol;
                                    // 0 for the first per-row record when no main header was
                                    // written, and 1 or more when one was.
                                    sqlCommand.Parameters.Add(new SqlParameter("@SatirNumarasi", SqlDbType.Int)).Value = satirNo;
                                    // iskontoları headerde verdikten sonra eğer ki sıfırsa cha header iskontolardan alıyor
                                    // Only the first record written takes the document total, so it is counted once.
                                    if (satirNo == 0 && iskontoTutari1 == 0 && iskontoTutari2 == 0 && iskontoTutari3 == 0 && iskontoTutari4 == 0 && iskontoTutari5 == 0 && iskontoTutari6 == 0)
                                        sqlCommand.Parameters["@IskontoTutari1"].Value = (tasiyici.LegalMonetaryTotal != null && tasiyici.LegalMonetaryTotal.AllowanceTotalAmount != null && tasiyici.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? tasiyici.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0);
                                    sqlCommand.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = rw["XmlVergiOrani"];
                                    // The row's tax goes into exactly one of the four rate
                                    // buckets, and only when its rate is 0, 1, 8 or 18.
                                    sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari1", SqlDbType.Decimal)).Value = (decimal)rw["XmlVergiOrani"] == 0 ? (decimal)rw["XmlVergiTutari"] : 0;
                                    sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari2", SqlDbType.Decimal)).Value = (decimal)rw["XmlVergiOrani"] == 1 ? (decimal)rw["XmlVergiTutari"] : 0;
                                    sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari3", SqlDbType.Decimal)).Value = (decimal)rw["XmlVergiOrani"] == 8 ? (decimal)rw["XmlVergiTutari"] : 0;
                                    sqlCommand.Parameters.Add(new SqlParameter("@VergiTutari4", SqlDbType.Decimal)).Value = (decimal)rw["XmlVergiOrani"] == 18 ? (decimal)rw["XmlVergiTutari"] : 0;
                                    // Gross minus the six line discounts plus the line's VAT.
                                    sqlCommand.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = (totaltutar - iskontotutari + (decimal)rw["XmlVergiTutari"]);
                                    sqlCommand.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = tasiyici.DocumentCurrencyCode.Name == null ? DBNull.Value : tasiyici.DocumentCurrencyCode.Name;
                                    sqlCommand.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = tasiyici.Notes != null && tasiyici.Notes.Count > 0 && tasiyici.Notes.ElementAtOrDefault(0) != null ? tasiyici.Notes[0] : DBNull.Value;
                                    sqlCommand.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = tasiyici.Notes != null && tasiyici.Notes.Count > 0 && tasiyici.Notes.ElementAtOrDefault(1) != null ? tasiyici.Notes[1] : DBNull.Value;
                                    sqlCommand.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = tasiyici.Notes != null && tasiyici.Notes.Count > 0 && tasiyici.Notes.ElementAtOrDefault(2) != null ? tasiyici.Notes[2] : DBNull.Value;
                                    sqlCommand.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = vergiIstisnaSebebi == null ? DBNull.Value : vergiIstisnaSebebi;

                                    sqlCommand.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                    SqlParameter parameter = new SqlParameter("@DonusDegeri", SqlDbType.NVarChar);
                                    parameter.Direction = ParameterDirection.Output;
                                    parameter.Size = 36;
                                    sqlCommand.Parameters.Add(parameter);

                                    sqlCommand.ExecuteNonQuery();

                                    // The returned GUID is quoted for the IN lists used in the
                                    // total checks below.
                                    czlist.Add("'" + (sqlCommand.Parameters["@DonusDegeri"].Value ?? 0).ToString() + "'");

                                    sqlCommand.Parameters.Clear();
                                    sqlCommand.Dispose();
                                    satirNo++;
                                }
                            }

                            //xml toplam tutar/ kdv / tutar eşitlemeler
                            if (!Classes.Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(vknTckn))
                            {
                                #region tutar muhabbetleri
                                // The total check below is skipped for suppliers listed in the
                                // comma-separated EfaturaTutarKontrolEdilmeyecekVknTcknler.
                                // Otherwise the connection's
                                // Aktarim_Sirasinda_Tutar_Kontrolu_Aktif_Mi setting decides: a
                                // missing or empty value counts as on, and a value bool.Parse
                                // cannot read throws.
                                eF_Erp_Baglantilari baglanti = selveLin.Classes.GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 1, 0);
                                eF_Erp_Baglanti_Ayarlari ayar = lanraVoEnt.eF_Erp_Baglanti_Ayarlari.Where(s => s.Erp_Baglanti_Id == baglanti.Id && s.Ayar_Adi == "Aktarim_Sirasinda_Tutar_Kontrolu_Aktif_Mi").FirstOrDefault();
                                bool tutarKontroluYapilsinMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? bool.Parse(ayar.Ayar_Degeri) : true;
                                if (tutarKontroluYapilsinMi)
                                {
                                    decimal erpcheckA = 0;
                                    decimal erpchekk = 0;
                                    decimal erpcheckf = 0;
                                    decimal erpcheckpAy = 0;
                                    decimal erpcheckgt = 0;
                                    decimal erpcheckc = 0;
                                    decimal erpcheckg = 0;
                                    decimal erp1 = 0;
                                    decimal erp3 = 0;
                                    decimal erpp = 0;
                                    // Empty lists become '' so that the IN (...) and = conditions
                                    // still form valid SQL and simply match nothing.
                                    string sonuc = string.Join(",", czlist);
                                    if (string.IsNullOrEmpty(sonuc))
                                    {
                                        sonuc = "''";
                                    }
                                    if (string.IsNullOrEmpty(invoiceNo))
                                    {
                                        invoiceNo = "''";
                                    }
                                    SqlCommand xml = cn.CreateCommand();
                                    xml.CommandType = CommandType.Text;
                                    xml.CommandText = "SELECT ";
                                    xml.CommandText += "(";
                                    // ERP gross is the sum of sth_tutar over movements whose
                                    // sth_fat_uid is the main header's GUID, plus cha_aratoplam of
                                    // the extra records. It is compared with the XML
                                    // LineExtensionAmount.
                                    xml.CommandText += "isnull((SELECT sum(isnull(sth_tutar,0)) FROM STOK_HAREKETLERI with (nolock) WHERE cast(sth_fat_uid as nvarchar(36)) = " + invoiceNo + "),0)";
                                    xml.CommandText += " + ";
                                    xml.CommandText += "isnull((SELECT sum(isnull(cha_aratoplam,0)) FROM CARI_HESAP_HAREKETLERI SH with (nolock) WHERE cast(cha_Guid as nvarchar(36)) in (" + sonuc + ")),0)";
                                    xml.CommandText += ")";
                                    xml.Transaction = transaction;

                                    erp1 = Convert.ToDecimal(xml.ExecuteScalar());
                                    xml.Dispose();

                                    // LegalMonetaryTotal and its LineExtensionAmount and
                                    // PayableAmount must be present here; a missing one throws and
                                    // rolls the invoice back.
                                    erpp = tasiyici.LegalMonetaryTotal.LineExtensionAmount.Value;

                                    SqlCommand xmln = cn.CreateCommand();
                                    xmln.CommandType = CommandType.Text;
                                    xmln.CommandText = "SELECT ";
                                    xmln.CommandText += "(";
                                    // ERP discounts are the six sth_iskonto columns of the linked
                                    // movements plus the six cha_ft_iskonto columns of the extra
                                    // records, all summed.
                                    xmln.CommandText += "isnull((SELECT sum(isnull(sth_iskonto1,0)) + sum(isnull(sth_iskonto2,0)) + sum(isnull(sth_iskonto3,0)) + sum(isnull(sth_iskonto4,0)) + sum(isnull(sth_iskonto5,0)) + sum(isnull(sth_iskonto6,0)) FROM STOK_HAREKETLERI with (nolock) WHERE cast(sth_fat_uid as nvarchar(36)) = " + invoiceNo + "), 0)";
                                    xmln.CommandText += " + ";
                                    xmln.CommandText += "isnull((SELECT sum(isnull(cha_ft_iskonto1,0)) + sum(isnull(cha_ft_iskonto2,0)) + sum(isnull(cha_ft_iskonto3,0)) + sum(isnull(cha_ft_iskonto4,0)) + sum(isnull(cha_ft_iskonto5,0)) + sum(isnull(cha_ft_iskonto6,0)) FROM CARI_HESAP_HAREKETLERI with (nolock) WHERE cast(cha_Guid as nvarchar(36)) in (" + sonuc + ")),0)";
                                    xmln.CommandText += ")";
                                    xmln.Transaction = transaction;

                                    erp3 = Convert.ToDecimal(xmln.ExecuteScalar());
                                    xmln.Dispose();


                                    //erphden iskonto yakalama
                                    erpchekk = tasiyici.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) +
                                               tasiyici.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) +
                                               tasiyici.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) +
                                               tasiyici.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) +
                                               tasiyici.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) +
                                               tasiyici.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);

                                    // erpchekk, summed just above, holds the XML line allowances
                                    // in the first six positions of every line. erpcheckA is the
                                    // document's AllowanceTotalAmount and serves as the fallback
                                    // when the lines carry no discounts.
                                    erpcheckA = tasiyici.LegalMonetaryTotal != null && tasiyici.LegalMonetaryTotal.AllowanceTotalAmount != null ? tasiyici.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0; //xmlindeki iskonto

                                    erpcheckgt = tasiyici.AllowanceCharges != null && tasiyici.AllowanceCharges.Count > 0 ? tasiyici.AllowanceCharges.Where(z => z.Amount != null).Sum(z => z.Amount.Value) : 0;

                                    // Document-level charges are added only when both totals are
                                    // positive and the document total exceeds them. For example, A
                                    // = 50 and document charges of 20 lift line sums of 30 to 50;
                                    // with A = 20 and charges of 20, nothing is added.
                                    if (erpcheckA > 0 && erpcheckgt > 0 && erpcheckA - erpcheckgt > 0)
                                        erpchekk += erpcheckgt;

                                    if (erpchekk == 0)
                                        erpchekk = erpcheckA;

                                    SqlCommand sqlCommand = cn.CreateCommand();
                                    sqlCommand.CommandType = CommandType.Text;
                                    sqlCommand.CommandText = "SELECT ";
                                    sqlCommand.CommandText += "(";
                                    // ERP VAT is sth_vergi of the linked movements plus cha_vergi1
                                    // to cha_vergi6 of the extra records.
                                    sqlCommand.CommandText += "isnull((SELECT sum(isnull(sth_vergi,0)) FROM STOK_HAREKETLERI with (nolock) WHERE cast(sth_fat_uid as nvarchar(36)) = " + invoiceNo + "),0)";
                                    sqlCommand.CommandText += " + ";
                                    sqlCommand.CommandText += "isnull((SELECT sum(isnull(cha_vergi1,0) + isnull(cha_vergi2,0) + isnull(cha_vergi3,0) + isnull(cha_vergi4,0) + isnull(cha_vergi5,0) + isnull(cha_vergi6,0)) FROM CARI_HESAP_HAREKETLERI SH with (nolock) WHERE cast(cha_Guid as nvarchar(36)) in (" + sonuc + ")),0)";
                                    sqlCommand.CommandText += ")";
                                    sqlCommand.Transaction = transaction;

                                    erpcheckf = Convert.ToDecimal(sqlCommand.ExecuteScalar());

                                    sqlCommand.Dispose();

                                    // The XML side of the VAT check is every KDV subtotal amount,
                                    // whatever its rate.
                                    foreach (TaxTotal taxTotal in tasiyici.TaxTotals)
                                        foreach (TaxSubtotal taxSubtotal in taxTotal.TaxSubtotals)
                                            if (taxSubtotal.TaxAmount != null && taxSubtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                erpcheckpAy += taxSubtotal.TaxAmount.Value;

                                    // The ERP payable is gross minus discounts plus VAT, compared
                                    // with the XML PayableAmount.
                                    erpcheckc = erp1 - erp3 + erpcheckf;

                                    erpcheckg = tasiyici.LegalMonetaryTotal.PayableAmount.Value;

                                    decimal farkpAy = Math.Abs(erp1 - erpp);
                                    decimal farkAl = Math.Abs(erp3 - erpchekk);
                                    decimal farkk = Math.Abs(erpcheckf - erpcheckpAy);
                                    decimal farkg = Math.Abs(erpcheckc - erpcheckg);

                                    // Each of the four differences may be at most 0.5 in absolute
                                    // terms. A gross of 1000.40 against 1000.00 passes, while
                                    // 1000.60 fails. The exception rolls back everything written
                                    // for the invoice, header and movement updates included.
                                    if (farkpAy > 0.5M || farkAl > 0.5M || farkk > 0.5M || farkg > 0.5M)
                                        throw new Exception(OrtakMethodlar.TutarHataMesaji(tasiyici.ID, farkAl, farkpAy, farkk, farkg));
                                }
                                #endregion
                            }

                            // Commit happens only after every write and check has passed, so an
                            // invoice is either fully in the ERP or not at all.
                            transaction.Commit();
                            transaction.Dispose();

                            // The entity flags are saved per invoice after the commit, so invoices
                            // committed earlier in the batch stay marked even if a later one
                            // fails.
                            item.Erpye_Aktarildi_Mi = true;
                            if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                            {
                                item.Arsivlendi_Mi = true;
                            }
                            item.Islem_Yapan_Kullanicinin_Adi = Classes.Ayarlar.SessionUser.Kullanici_Adi;
                            lanraVoEnt.SaveChanges();

                            silinecekListe.Add(item.Id);
                        }
                        else
                        {
                            // A null model is rolled back with no message and no log entry, and
                            // the invoice stays selectable.
                            transaction.Rollback();
                            transaction.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // After Commit or Rollback, SqlTransaction.Connection is null. The check
                        // skips a second rollback when the failure came after the transaction had
                        // already completed, for example in SaveChanges.
                        if (transaction.Connection != null)
                            transaction.Rollback();
                        transaction.Dispose();

                        // The first Logger argument follows ShowMessageBoxWhileInvoiceSellerSync.
                        // Either way the loop continues with the next invoice.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                            Logger.WriteLineError(true, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + vknTckn, ex, false);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + vknTckn, ex, false);
                    }
                }

                // Reported as complete even when some invoices were rolled back; those show up
                // only in the log.
                infoForm.SetValues("İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Classes.Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


            }
            catch (Exception ex)
            {

                // Only failures outside the per-invoice handling land here, such as opening the
                // connection or loading the entities. Clearing the flag keeps finally from
                // disposing infoForm again.
                infoForm.Dispose();
                showInfoForm = false;

                Logger.WriteLineError(true, Classes.Resource.Get("HaveAnError"), ex, false);

            }
            finally
            {
                // The connection is closed however the method ends, and the form is re-enabled, so
                // the screen never stays locked after an error.
                if (cn != null && cn.State != ConnectionState.Closed)
                    cn.Close();
                cn = null;

                if (showInfoForm)
                    infoForm.Dispose();
                form.Enabled = true;

                // The grid is refilled under a wait indicator, so rows transferred in this run
                // show their new state even when the run ended with an error.
                using (Classes.LutfenBekleyiniz lb = new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                    ucGelenFatura.GridiDoldur();
            }
        }
        #endregion
    }
}
