/*
 * Transfers the incoming e-invoices ticked in a grid into the Mikro ERP database and links each
 * one to the ERP's existing despatch (stock movement) rows. Each invoice's stored UBL XML is
 * loaded and turned into a model. `OrtakMethodlar` then resolves the supplier's tax number and ERP
 * account code. Despatch rows are found by `LIKE` patterns built from the invoice's despatch
 * references, or from numbers the user types in. `sp_Fatura_Kayit` creates the invoice, and the
 * matched rows are stamped with the returned invoice id. All of this happens inside one SQL
 * transaction per invoice on a single shared connection. An optional totals check can throw to
 * roll that invoice back; on commit, the local `eF_Gelen_Faturalar` row is marked as transferred
 * and the grid is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using selveLin.Classes;
using selveLin.Forms;
using selveLin.Properties;
using selveLin.Tools;
using Ionic.Zip;
using NReco.PdfGenerator;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace selveLin.ErpClasses
{
    public partial class MikroV16
    {
        #region ERP'ye yükle

        /// <summary>
        /// Entry point for the transfer. It needs the user control whose grid is refreshed at the
        /// end, the local entity context, the form that is disabled while work runs, and the grid
        /// whose rows supply the selection. Failures inside one invoice are logged and only that
        /// invoice is rolled back. A failure outside the per-invoice loop, such as opening the
        /// connection, ends the whole run.
        /// </summary>
        public void IrsaliyedenAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList)
        {
            // A row qualifies only if its `Secili` cell is true and its `ErpyeAktarildiMi` text is
            // not "EVET", with null read as empty. Rejected invoices (`CevapKodu` equal to `Red`)
            // also qualify only when the `EfaturaRedEdilenFaturalarErpyeAlinsin` setting is on.
            // The result is the list of their `Id` cells.
            List<int> faturaIdleri = gvDocumentList.Rows.Where(c => (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != (int)CevapTipleri.Red) && (bool)c.Cells["Secili"].Value && ((c.Cells["ErpyeAktarildiMi"].Value) ?? "").ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            // `ToList` gives an empty list rather than null, so the empty case is the one that
            // matters here. It ends the call before the form is disabled or a connection is made.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // Counts invoices whose XML produced a model; it drives the progress text and
            // percentage.
            var sayac = 0;
            // Re-enabled in the `finally` block, so the form comes back even when the run throws.
            form.Enabled = false;

            // The progress form is shared with `EslestirmeleriAyarla`, which receives it as an
            // argument. It is hidden and shown around the user prompts further down.
            frmIslemBilgisi frmIslemBilgisi = new frmIslemBilgisi();
            frmIslemBilgisi.SetValues(@"İşlem başlıyor", 0, true);

            // Stays true unless the outer `catch` runs. That `catch` disposes the progress form
            // itself and clears this flag so the `finally` block does not dispose it a second
            // time.
            bool tamam = true;
            List<int> ids = new List<int>();
            // A single connection serves every invoice in the run; isolation between invoices
            // comes from a separate transaction per invoice, not separate connections.
            SqlConnection con = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
            try
            {
                con.Open();

                // Loads the entity rows for all selected ids in one query. The loop order follows
                // this result, not the grid order.
                var faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();

                foreach (var row in faturalar)
                {
                    // Declared outside the inner `try` so the `catch` can include the tax number
                    // in its log line even when the failure happens early.
                    string vknTckn = "";

                    // Every path below ends this transaction by either Commit or Rollback followed
                    // by Dispose. An error in one invoice therefore never undoes invoices already
                    // committed earlier in the loop.
                    var tran = con.BeginTransaction();
                    try
                    {
                        XmlDocument xDoc = new XmlDocument();
                        // With no resolver, `XmlDocument` does not fetch external DTDs or entities
                        // referenced by the invoice file while loading it.
                        xDoc.XmlResolver = null;
                        string xmlDosyaYolu = row.Xml_Dosya_Yolu;
                        // When no path is stored but a file id exists, the file is fetched through
                        // `XmlDosyalariniGetir` using the (id, ETTN) pair, and the first result's
                        // second item is used as the path to load.
                        if (string.IsNullOrEmpty(xmlDosyaYolu) && row.Xml_Dosya_Id > 0)
                        {
                            var dosya = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> { new Tuple<int, string>(row.Xml_Dosya_Id.Value, row.Ettn_Numarasi) });
                            xmlDosyaYolu = dosya[0].Item2;
                        }
                        // A missing or malformed file throws here and lands in the per-invoice
                        // `catch`, which rolls back and logs.
                        xDoc.Load(xmlDosyaYolu);
                        // A null model skips the whole transfer; the final `else` rolls back
                        // without any message or log entry.
                        var model = XmliModeleDonustur.FaturayaDonustur(xDoc);
                        if (model != null)
                        {
                            // This tax number picks the special-case branches below and is checked
                            // against the configured exception lists.
                            vknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(model);

                            DataTable dt = new DataTable();
                            sayac++;
                            // The percentage uses integer division, so for the 2nd of 3 invoices
                            // it is 2*100/3 = 66.
                            frmIslemBilgisi.SetValues(@"Erp'ye aktarılıyor " + row.Fatura_Numarasi + @"  " + sayac + @"/" + faturalar.Count(), sayac * 100 / faturalar.Count, true);

                            bool problem;
                            // Matching runs inside this invoice's transaction. `problem` true
                            // means the invoice cannot go on, so it is rolled back and skipped.
                            // Otherwise Item2 of the result carries the ERP account code used by
                            // every query below.
                            var eslestirildi = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Mikro, lanraVoEnt, vknTckn, model, con, tran, frmIslemBilgisi, true, out problem);
                            if (problem)
                            {
                                // Brings the progress form back before moving on to the next
                                // invoice.
                                frmIslemBilgisi.Show();
                                tran.Rollback();
                                tran.Dispose();
                                continue;
                            }

                            DataTable eslesmeTablosu = eslestirildi.Item1;
                            var cariKodu = eslestirildi.Item2;

                            bool irsaliyeAransinMi = Ayarlar.EfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi;
                            #region Irsaliye getir
                            // Return invoices skip the despatch lookup entirely. `dt` stays empty
                            // for them, and they reach the branch further down that rolls them
                            // back with a warning.
                            if (model.InvoiceTypeCode != FaturaTipleri.IADE.ToString())
                            {
                                string where = "";
                                List<SqlParameter> whereParametreleri = new List<SqlParameter>();
                                List<string> despatchList = null;
                                // For this one supplier tax number, the despatch number is read
                                // from the invoice notes instead of its references. The note at
                                // index 6 is split on spaces and its second word becomes a
                                // `sth_belge_no` pattern. Fewer than seven notes, or a note with a
                                // single word, throws and rolls the invoice back.
                                if (vknTckn == "5440606087")
                                {
                                    var notu = model.Notes[6].Split(' ').ToList();
                                    where += "sth_belge_no like " + LikeParametresi(whereParametreleri, notu[1].ToString());
                                }
                                else
                                {
                                    // Keeps only references with a non-empty ID. For this branch
                                    // `despatchList` is non-null, which also decides what the
                                    // manual-entry dialog is given later.
                                    despatchList = model.DespatchDocumentReferences == null ? new List<string>() : model.DespatchDocumentReferences.Where(x => x.ID!=null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList();
                                    foreach (var item in despatchList)
                                    {
                                        // The loop peels trailing digits off the reference. For
                                        // "ABC2023000123" it collects 3,2,1,0,0,0,3,2,0,2, leaving
                                        // "ABC" in `irsaliyeNoTamami`. After the reverse, the
                                        // digits read "2023000123". `LastIndexOf` of the last
                                        // character is always its final position, so each pass
                                        // removes exactly one character. An empty string gives
                                        // '\0', which is not a digit, so the loop stops at once.
                                        var irsaliyeNoTamami = item;
                                        List<char> derssList = new List<char>();
                                        while (true)
                                        {
                                            var lastCharDesp = irsaliyeNoTamami.LastOrDefault();
                                            if (char.IsDigit(lastCharDesp))
                                            {
                                                derssList.Add(lastCharDesp);
                                                irsaliyeNoTamami = irsaliyeNoTamami.Remove(irsaliyeNoTamami.LastIndexOf(lastCharDesp));
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        derssList.Reverse();
                                        string tempDesp = "";
                                        // For this second special tax number, the candidate is the
                                        // non-digit prefix ("ABC" in the example above) rather
                                        // than the digit run.
                                        if (vknTckn == "8380037658") tempDesp = irsaliyeNoTamami; else tempDesp = string.Join(string.Empty, derssList);
                                        // The full reference is always searched. It goes against
                                        // `sth_belge_no` when `DespatchNoIsDocumentNo` is on,
                                        // otherwise against `sth_evrakno_sira`, and each later
                                        // condition is joined with OR.
                                        if (where.Length == 0)
                                        {
                                            if (Ayarlar.DespatchNoIsDocumentNo)
                                                where += "sth_belge_no like " + LikeParametresi(whereParametreleri, item);
                                            else
                                                where += "sth_evrakno_sira like " + LikeParametresi(whereParametreleri, item);
                                        }
                                        else
                                        {
                                            if (Ayarlar.DespatchNoIsDocumentNo)
                                                where += " OR sth_belge_no like " + LikeParametresi(whereParametreleri, item);
                                            else
                                                where += " OR sth_evrakno_sira like " + LikeParametresi(whereParametreleri, item);
                                        }
                                        // Adds a normalised variant of the candidate, chosen by
                                        // tax-number lists in settings, and only when the
                                        // candidate is non-empty.
                                        if(tempDesp.Length > 0)
                                        {
                                            // Suppliers in the keep-leading-zeros list get the
                                            // candidate unchanged, so "000123" is searched as
                                            // "000123".
                                            if (Ayarlar.BasindakiSifirlarinKaldirilmayacagiVknler.Contains(vknTckn))
                                            {
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                    where += " OR sth_belge_no like " + LikeParametresi(whereParametreleri, tempDesp);
                                                else
                                                    where += " OR sth_evrakno_sira like " + LikeParametresi(whereParametreleri, tempDesp);
                                            }
                                            else if (Ayarlar.SonundakiSifirlarinKaldirilmayacagiVknler.Contains(vknTckn))
                                            {
                                                // For the keep-trailing-zeros list, document numbers
                                                // longer than 6 characters lose their last character
                                                // ("2023000123" becomes "202300012"). Shorter ones
                                                // lose only trailing zeros ("1200" becomes "12").
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                {
                                                    if (tempDesp.Length > 6)
                                                        where += " OR sth_belge_no like " + LikeParametresi(whereParametreleri, tempDesp.Substring(0, tempDesp.Length - 1));
                                                    else where += " OR sth_belge_no like " + LikeParametresi(whereParametreleri, tempDesp.TrimEnd('0'));

                                                }
                                                else
                                                    where += " OR sth_evrakno_sira like " + LikeParametresi(whereParametreleri, tempDesp.TrimEnd('0'));

                                            }
                                            else
                                            {
                                                // In the default case, leading zeros are stripped.
                                                // For document numbers the result is padded back to
                                                // at least 6 digits, so "0000123" becomes "123" and
                                                // then "000123"; for sequence numbers "0000123"
                                                // stays "123".
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                    where += " OR sth_belge_no like " + LikeParametresi(whereParametreleri, tempDesp.TrimStart('0').PadLeft(6, '0'));
                                                else
                                                    where += " OR sth_evrakno_sira like " + LikeParametresi(whereParametreleri, tempDesp.TrimStart('0'));
                                            }
                                        }
                                        // A 16-character reference adds a pattern taken from the
                                        // invoice's own ID, not from the reference. For
                                        // "ABC2023000000123", Substring(10,6) gives "000123" and
                                        // Substring(7,9) gives "000000123", trimmed to "123". An
                                        // invoice ID shorter than 16 characters throws here.
                                        if (item.Length == 16)
                                        {
                                            if (Ayarlar.DespatchNoIsDocumentNo)
                                                where += " OR sth_belge_no like " + LikeParametresi(whereParametreleri, model.ID.Substring(10, 6));
                                            else
                                                where += " OR sth_evrakno_sira like " + LikeParametresi(whereParametreleri, model.ID.Substring(7, 9).TrimStart('0'));
                                        }
                                    }
                                }
                                // With no patterns, no query runs and `dt` stays empty, so control
                                // goes straight to the manual-entry prompt.
                                if (where.Length > 0)
                                {
                                    string temp = "";
                                    var cmdIrsaliyeGetir = con.CreateCommand();
                                    cmdIrsaliyeGetir.CommandType = System.Data.CommandType.Text;
                                    // Reads despatch rows (`sth_tip`=0) that have no invoice link
                                    // yet and belong to the matched account and any pattern.
                                    // `SthRecNo` already carries surrounding single quotes so it
                                    // can be spliced into IN lists later. Unit pointers 1–4 pick
                                    // the matching unit name. VAT pointers map 0/1→0, 2→1, 3→8 and
                                    // 4→18. Unit price is amount divided by quantity, or 0 when
                                    // quantity is 0.
                                    cmdIrsaliyeGetir.CommandText = @"SELECT '''' + cast(SH.sth_Guid as nvarchar(36)) + '''' as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and sth_fat_uid is null and sth_cari_kodu = @cariKodu and (" + where + ") and sth_tarih>=@tarih";
                                    cmdIrsaliyeGetir.Parameters.Add(new SqlParameter("@cariKodu", System.Data.SqlDbType.NVarChar)).Value = cariKodu ?? "";
                                    cmdIrsaliyeGetir.Parameters.Add(new SqlParameter("@tarih", System.Data.SqlDbType.NVarChar)).Value = temp;
                                    // These are the `@w0`, `@w1`… parameters produced by
                                    // `LikeParametresi`. A fresh list per invoice keeps the names
                                    // unique within this command.
                                    cmdIrsaliyeGetir.Parameters.AddRange(whereParametreleri.ToArray());
                                    cmdIrsaliyeGetir.Transaction = tran;
                                    SqlDataAdapter daIrsaliyeGetir = new SqlDataAdapter(cmdIrsaliyeGetir);
                                    daIrsaliyeGetir.Fill(dt);
                                }

                                // Comma-joined distinct despatch numbers from the rows found, and
                                // an empty string when there are none.
                                var despatchNumbers = dt == null || dt.Rows.Count <= 0 ? "" : string.Join(",", dt.AsEnumerable().Select(x => (string)x["IrsaliyeNumarasi"]).Distinct().ToList());

                                string tarih = "";
                                string sp1 = "";
                                string sp2 = "";
                                // Nothing matched. The user may type despatch numbers in, and the
                                // invoice is rolled back if they decline or the manual search also
                                // finds nothing.
                                if (dt == null || dt.Rows.Count == 0)
                                {
                                    bool irkiptal = false;
                                    frmIslemBilgisi.Hide();

                                    if (MessageBox.Show(model.ID + " no'lu faturaya ait " + despatchNumbers + " No'lu irsaliye bulunamadı!\nİrsaliye numarası girmek istiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    {
                                        // The dialog receives the invoice's own despatch IDs, or
                                        // an empty list on the note-based branch, where
                                        // `despatchList` was never set.
                                        frmIrsaliyeNumarasiGir frm = new frmIrsaliyeNumarasiGir(despatchList == null ? new List<string>() : despatchList, ErpTipleri.Mikro, model, null);
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            tarih = Convert.ToDateTime(model.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(4, 4) + "-" + (Convert.ToDateTime(model.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(2, 2)) + "-" + Convert.ToDateTime(model.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(0, 2);
                                            // The dialog result is read as entries separated by
                                            // '#', each written as series|sequence. An entry
                                            // without '|' throws on seriVeSira[1], and that invoice is
                                            // then rolled back.
                                            var irsLis = frm.irsaliyeBilgileri.Split('#');
                                            // Each entry runs its own query and `Fill` appends to
                                            // the same `dt`. Rows from several entries therefore
                                            // accumulate, and repeated rows are removed later by
                                            // the `Distinct` over `SthRecNo`.
                                            foreach (var item in irsLis)
                                            {
                                                var seriVeSira = item.Split('|');
                                                sp1 = seriVeSira[0];
                                                sp2 = seriVeSira[1];
                                                SqlCommand cmdIrsaliyeGetir = con.CreateCommand();
                                                cmdIrsaliyeGetir.CommandType = System.Data.CommandType.Text;
                                                // The issue date is sent as text. The
                                                // document-number query accepts rows dated up to 40
                                                // days before it, while the sequence query accepts
                                                // rows dated on or before it.
                                                tarih = model.IssueDate;
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                {
                                                    // Matches series and sequence concatenated anywhere
                                                    // inside `sth_belge_no`; for series "A" and sequence
                                                    // "123", any document number containing "A123"
                                                    // matches.
                                                    cmdIrsaliyeGetir.CommandText = @"SELECT '''' + cast(SH.sth_Guid as nvarchar(36)) + '''' as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and sth_fat_uid is null and sth_cari_kodu = @cariKodu and (sth_belge_no like '%' + @seri + @sira + '%' ) " + " and sth_tarih>=DATEADD(day,-40, @tarih)";
                                                }
                                                else
                                                {
                                                    // Matches series and sequence separately against
                                                    // their own columns, each as a contains pattern.
                                                    cmdIrsaliyeGetir.CommandText = @"SELECT '''' + cast(SH.sth_Guid as nvarchar(36)) + '''' as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and sth_fat_uid = '00000000-0000-0000-0000-000000000000' and sth_cari_kodu = @cariKodu and (sth_evrakno_seri like '%' + @seri + '%' ) and (sth_evrakno_sira like '%' + @sira + '%' ) " + " and sth_tarih<=@tarih";
                                                }
                                                cmdIrsaliyeGetir.Parameters.Add(new SqlParameter("@cariKodu", System.Data.SqlDbType.NVarChar)).Value = cariKodu ?? "";
                                                cmdIrsaliyeGetir.Parameters.Add(new SqlParameter("@seri", System.Data.SqlDbType.NVarChar)).Value = sp1 ?? "";
                                                cmdIrsaliyeGetir.Parameters.Add(new SqlParameter("@sira", System.Data.SqlDbType.NVarChar)).Value = sp2 ?? "";
                                                cmdIrsaliyeGetir.Parameters.Add(new SqlParameter("@tarih", System.Data.SqlDbType.NVarChar)).Value = tarih ?? "";
                                                cmdIrsaliyeGetir.Transaction = tran;
                                                SqlDataAdapter daIrsaliyeGetir = new SqlDataAdapter(cmdIrsaliyeGetir);
                                                daIrsaliyeGetir.Fill(dt);
                                            }
                                            frm.Dispose();
                                        }
                                        else
                                        {
                                            irkiptal = true;
                                        }
                                    }
                                    else
                                    {
                                        irkiptal = true;
                                    }
                                    // `irkiptal` means the user declined one of the two prompts.
                                    // Otherwise a second warning appears only if the manual
                                    // queries still returned nothing.
                                    if (irkiptal)
                                        MessageBox.Show(model.ID + " no'lu faturaya ait irsaliye arama işlemi iptal edildi!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    else if (dt == null || dt.Rows.Count == 0)
                                        MessageBox.Show(model.ID + " no'lu faturaya ait " + despatchNumbers + " No'lu irsaliye bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    frmIslemBilgisi.Show();

                                    // Skips the invoice without transferring it; the loop
                                    // continues with the next one.
                                    if (irkiptal || dt == null || dt.Rows.Count == 0)
                                    {
                                        tran.Rollback();
                                        tran.Dispose();
                                        continue;
                                    }
                                }
                            }
                            #endregion

                            // Receives the new ERP invoice id returned by the stored procedure,
                            // wrapped in single quotes, and is spliced into the SQL text of the
                            // link and check queries.
                            string ındIds = "";
                            #region Faturayı Erp'ye Aktar
                            int sayac1 = 0;
                            bool ettKontrol = true;
                            List<string> sthRecNo = new List<string>();
                            // Only non-return invoices with at least one despatch row get here.
                            // The branches above have already rolled back every non-return case
                            // with no rows.
                            if (model.InvoiceTypeCode != FaturaTipleri.IADE.ToString() && dt.Rows.Count > 0)
                            {
                                SqlCommand cmd = con.CreateCommand();
                                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                                cmd.CommandTimeout = 60;
                                cmd.CommandText = @"sp_Fatura_Kayit";
                                cmd.Transaction = tran;

                                #region Parametreler

                                string VergiIstisnaKodu = @"";
                                var kabul = true;
                                // Takes the exemption reason of the first zero-amount VAT subtotal
                                // that has one. `break` leaves only the inner loop, so the `kabul`
                                // flag stops any later tax total from overwriting it.
                                if (model.TaxTotals != null)
                                {
                                    foreach (var item in model.TaxTotals)
                                    {
                                        if (item.TaxSubtotals != null && item.TaxSubtotals.Count > 0)
                                        {
                                            foreach (var item1 in item.TaxSubtotals)
                                            {
                                                if(item1.TaxAmount != null && item1.TaxAmount.Value == 0 && item1.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(item1.TaxCategory.TaxExemptionReason) && kabul)
                                                {
                                                    VergiIstisnaKodu = item1.TaxCategory.TaxExemptionReason;
                                                    kabul = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The first payment means carrying a due date supplies
                                // `@VadeTarihi`; with none, the parameter is `DBNull`.
                                PaymentMeans temp = model.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();
                                decimal d1 = 0;
                                decimal d2 = 0;
                                decimal d3 = 0;
                                decimal d4 = 0;
                                decimal d5 = 0;
                                decimal d6 = 0;

                                cmd.Parameters.Add(new SqlParameter("@ErpCariKodu", System.Data.SqlDbType.NVarChar)).Value = cariKodu ?? (object) DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@EttnNumarasi", System.Data.SqlDbType.NVarChar)).Value = model.UUID ?? (object)DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@VknTckn", System.Data.SqlDbType.NVarChar)).Value = vknTckn ?? (object)DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@FaturaProfili", System.Data.SqlDbType.NVarChar)).Value = (object)model.ProfileID ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@FaturaTipi", System.Data.SqlDbType.NVarChar)).Value = (object)model.InvoiceTypeCode ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@FaturaNumarasi", System.Data.SqlDbType.NVarChar)).Value = (object)model.ID ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@FaturaTarihi", System.Data.SqlDbType.DateTime)).Value = (object)model.IssueDate ?? DBNull.Value;
                                // Comma-joined distinct quoted GUIDs of the matched rows, for
                                // example "'g1','g2'".
                                cmd.Parameters.Add(new SqlParameter("@SthRecNumaralari", System.Data.SqlDbType.NVarChar)).Value = string.Join(",", dt == null || dt.Rows.Count <= 0 ? new List<string>() : dt.AsEnumerable().Select(x => x["SthRecNo"].ToString()).Distinct().ToList());
                                cmd.Parameters.Add(new SqlParameter("@VadeTarihi", System.Data.SqlDbType.DateTime)).Value = temp == null ? DBNull.Value : temp.PaymentDueDate;
                                cmd.Parameters.Add(new SqlParameter("@MalHizmetMiktar", System.Data.SqlDbType.Decimal)).Value = 0;
                                cmd.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", System.Data.SqlDbType.Decimal)).Value = model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.LineExtensionAmount != null ? model.LegalMonetaryTotal.LineExtensionAmount.Value : DBNull.Value;
                                // Discount slot i is the sum, over all lines, of that line's i-th
                                // allowance amount. Lines with charges [5, 2] and [3] give d1 = 8
                                // and d2 = 2.
                                cmd.Parameters.Add(new SqlParameter("@IskontoTutari1", System.Data.SqlDbType.Decimal)).Value = d1 = model.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                cmd.Parameters.Add(new SqlParameter("@IskontoTutari2", System.Data.SqlDbType.Decimal)).Value = d2 = model.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                cmd.Parameters.Add(new SqlParameter("@IskontoTutari3", System.Data.SqlDbType.Decimal)).Value = d3 = model.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                cmd.Parameters.Add(new SqlParameter("@IskontoTutari4", System.Data.SqlDbType.Decimal)).Value = d4 = model.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                cmd.Parameters.Add(new SqlParameter("@IskontoTutari5", System.Data.SqlDbType.Decimal)).Value = d5 = model.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                cmd.Parameters.Add(new SqlParameter("@IskontoTutari6", System.Data.SqlDbType.Decimal)).Value = d6 = model.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);
                                // Sent as true for this call; the flag is set false right after
                                // the procedure runs.
                                cmd.Parameters.Add(new SqlParameter("@EttNumarasiniKontrolEt", System.Data.SqlDbType.Bit)).Value = ettKontrol;
                                cmd.Parameters.Add(new SqlParameter("@KasaHizKodu", System.Data.SqlDbType.NVarChar)).Value = "";
                                cmd.Parameters.Add(new SqlParameter("@KasaHizmet", System.Data.SqlDbType.TinyInt)).Value = 0;
                                cmd.Parameters.Add(new SqlParameter("@FaturaTuru", System.Data.SqlDbType.TinyInt)).Value = 6;
                                cmd.Parameters.Add(new SqlParameter("@SatirNumarasi", System.Data.SqlDbType.Int)).Value = 0;
                                // When every line-level slot sums to zero, a positive
                                // document-level `AllowanceTotalAmount` is sent in slot 1 instead.
                                if (d1 == 0 && d2 == 0 && d3 == 0 && d4 == 0 && d5 == 0 && d6 == 0) cmd.Parameters["@IskontoTutari1"].Value = model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.AllowanceTotalAmount != null && model.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? model.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                cmd.Parameters.Add(new SqlParameter("@VergiOrani", System.Data.SqlDbType.Decimal)).Value = 0;

                                decimal vt1 = 0;
                                decimal vt2 = 0;
                                decimal vt3 = 0;
                                decimal vt4 = 0;

                                // Splits the VAT amounts by rate into the same 0/1/8/18 buckets
                                // the despatch query uses. A subtotal with any other rate, or with
                                // a null rate, adds nothing to these buckets.
                                foreach (var item in model.TaxTotals)
                                {
                                    List<TaxSubtotal> ts = item.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                    if (ts != null && ts.Count > 0)
                                    {
                                        foreach (var item1 in ts)
                                        {
                                            // A null `Percent` compares unequal to 0 under lifted
                                            // comparison, so it adds 0 here as well as in the
                                            // other buckets.
                                            vt1 = vt1 + (item1.Percent == 0 ? item1.TaxAmount.Value : 0);
                                            vt2 = vt2 + ((item1.Percent ?? 0) == 1 ? item1.TaxAmount.Value : 0);
                                            vt3 = vt3 + ((item1.Percent ?? 0) == 8 ? item1.TaxAmount.Value : 0);
                                            vt4 = vt4 + ((item1.Percent ?? 0) == 18 ? item1.TaxAmount.Value : 0);
                                        }
                                    }
                                }

                                cmd.Parameters.Add(new SqlParameter("@VergiTutari1", System.Data.SqlDbType.Decimal)).Value = vt1;
                                cmd.Parameters.Add(new SqlParameter("@VergiTutari2", System.Data.SqlDbType.Decimal)).Value = vt2;
                                cmd.Parameters.Add(new SqlParameter("@VergiTutari3", System.Data.SqlDbType.Decimal)).Value = vt3;
                                cmd.Parameters.Add(new SqlParameter("@VergiTutari4", System.Data.SqlDbType.Decimal)).Value = vt4;

                                cmd.Parameters.Add(new SqlParameter("@OdenecekTutar", System.Data.SqlDbType.Decimal)).Value = model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.PayableAmount != null ? model.LegalMonetaryTotal.PayableAmount.Value : DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@ParaBirimi", System.Data.SqlDbType.NVarChar)).Value = (object)model.DocumentCurrencyCode.Name ?? DBNull.Value;
                                cmd.Parameters.Add(new SqlParameter("@Not1", System.Data.SqlDbType.NVarChar)).Value = model.Notes == null || model.Notes.Count <= 0 || model.Notes.ElementAtOrDefault(0) == null ? DBNull.Value : model.Notes[0];
                                cmd.Parameters.Add(new SqlParameter("@Not2", System.Data.SqlDbType.NVarChar)).Value = model.Notes == null || model.Notes.Count <= 0 || model.Notes.ElementAtOrDefault(1) == null ? DBNull.Value : model.Notes[1];
                                cmd.Parameters.Add(new SqlParameter("@Not3", System.Data.SqlDbType.NVarChar)).Value = model.Notes == null || model.Notes.Count <= 0 || model.Notes.ElementAtOrDefault(2) == null ? DBNull.Value : model.Notes[2];
                                cmd.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", System.Data.SqlDbType.NVarChar)).Value = (object)VergiIstisnaKodu ?? DBNull.Value;

                                cmd.Parameters.Add("@ErrorMessage", System.Data.SqlDbType.NVarChar).Direction = System.Data.ParameterDirection.ReturnValue;

                                // Output sized for a 36-character GUID string; after execution it
                                // holds the id of the invoice the procedure created.
                                SqlParameter paramString = new SqlParameter("@DonusDegeri", System.Data.SqlDbType.NVarChar);
                                paramString.Direction = System.Data.ParameterDirection.Output;
                                paramString.Size = 36;
                                cmd.Parameters.Add(paramString);

                                #endregion

                                cmd.ExecuteNonQuery();
                                // Quoted so the id can be placed straight into SQL text as a
                                // string literal.
                                ındIds = "'" + cmd.Parameters["@DonusDegeri"].Value.ToString() + "'";
                                
                                cmd.Parameters.Clear();
                                cmd.Dispose();
                                sayac1++;

                                ettKontrol = false;

                                #region Updateler
                                // Links every matched despatch row to the new invoice by writing
                                // its id into `sth_fat_uid`. This runs in the same transaction, so
                                // a later failed totals check undoes the link too.
                                if (dt.Rows.Count > 0)
                                {
                                    SqlCommand cmd3 = con.CreateCommand();
                                    cmd3.CommandType = System.Data.CommandType.Text;
                                    cmd3.CommandText = "UPDATE STOK_HAREKETLERI SET sth_fat_uid =" + ındIds + " where cast(sth_Guid as nvarchar(36)) in (" + string.Join(",", dt == null || dt.Rows.Count <= 0 ? new List<string>() : dt.AsEnumerable().Select(x => x["SthRecNo"].ToString()).Distinct().ToList()) + ")";
                                    cmd3.Transaction = tran;
                                    cmd3.ExecuteNonQuery();
                                    cmd3.Parameters.Clear();
                                    cmd3.Dispose();
                                }
                                #endregion
                            }
                            else
                            {
                                // This invoice is rolled back and skipped. Invoices after this
                                // one in the list are still processed.
                                MessageBox.Show("İade faturası ve irsaliyesiz faturaların aktarımı yapılamamaktadır. İrsalisiz aktarmayı deneyiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tran.Rollback();
                                tran.Dispose();
                                continue;
                            }

                            // Suppliers listed in the comma-separated
                            // `EfaturaTutarKontrolEdilmeyecekVknTcknler` setting skip the totals
                            // check. Matching is exact after splitting on commas, so an entry with
                            // surrounding spaces does not match.
                            if (!Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(vknTckn))
                            {

                                #region Aktarim Tutar Kontrol

                                // The check also depends on a per-connection setting. A missing or
                                // empty value means on, and a value `bool.Parse` cannot read
                                // throws, which rolls this invoice back.
                                var bagla = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)ErpTipleri.Mikro);
                                var tutarKontroluYapilsinMi = lanraVoEnt.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(s => s.Erp_Baglanti_Id == bagla.Id && s.Ayar_Adi == "Aktarim_Sirasinda_Tutar_Kontrolu_Aktif_Mi");
                                var tutarKontroluYapilsinMiDegeri =
                                    tutarKontroluYapilsinMi != null &&
                                    !string.IsNullOrEmpty(tutarKontroluYapilsinMi.Ayar_Degeri)
                                        ? bool.Parse(tutarKontroluYapilsinMi.Ayar_Degeri)
                                        : true;

                                if (tutarKontroluYapilsinMiDegeri)
                                {

                                    decimal erparatoplam = 0;
                                    decimal erpiskonto = 0;
                                    decimal erpvergi = 0;
                                    decimal erpFaturaTutari = 0;

                                    decimal finararatoplam = 0;
                                    decimal finiskonto = 0;
                                    decimal finvergi = 0;
                                    decimal finFaturaTutari = 0;

                                    decimal farktutar = 0;
                                    decimal farkiskonto = 0;
                                    decimal farkkdv = 0;
                                    decimal farkfatura = 0;

                                    var sthlist = string.Join(",", sthRecNo);
                                    // An empty list becomes '' so the IN clause below is still
                                    // valid SQL.
                                    if (string.IsNullOrEmpty(sthlist)) sthlist = "''";
                                    if (string.IsNullOrEmpty(ındIds)) ındIds = "''";

                                    SqlCommand cmd4 = con.CreateCommand();
                                    cmd4.CommandType = System.Data.CommandType.Text;
                                    cmd4.CommandText = "SELECT ";
                                    cmd4.CommandText += "(";
                                    // ERP subtotal: the line amounts of stock rows now linked to
                                    // the new invoice, plus the subtotal of account movements
                                    // whose GUID is in the list.
                                    cmd4.CommandText += "isnull((SELECT sum(isnull(sth_tutar,0)) FROM STOK_HAREKETLERI with (nolock) WHERE cast(sth_fat_uid as nvarchar(36)) = " + ındIds + "),0)";
                                    cmd4.CommandText += " + ";
                                    cmd4.CommandText += "isnull((SELECT sum(isnull(cha_aratoplam,0)) FROM CARI_HESAP_HAREKETLERI SH with (nolock) WHERE cast(cha_Guid as nvarchar(36)) in (" + sthlist + ")),0)";
                                    cmd4.CommandText += ")";

                                    cmd4.Transaction = tran;

                                    erparatoplam = Convert.ToDecimal(cmd4.ExecuteScalar());
                                    cmd4.Dispose();

                                    // Compared against the ERP subtotal. A missing
                                    // `LegalMonetaryTotal` or `LineExtensionAmount` throws here
                                    // and rolls the invoice back.
                                    finararatoplam = model.LegalMonetaryTotal.LineExtensionAmount.Value;

                                    SqlCommand cmd5 = con.CreateCommand();
                                    cmd5.CommandType = System.Data.CommandType.Text;
                                    cmd5.CommandText = "SELECT ";
                                    cmd5.CommandText += "(";
                                    cmd5.CommandText += "isnull((SELECT sum(isnull(sth_iskonto1,0)) + sum(isnull(sth_iskonto2,0)) + sum(isnull(sth_iskonto3,0)) + sum(isnull(sth_iskonto4,0)) + sum(isnull(sth_iskonto5,0)) + sum(isnull(sth_iskonto6,0)) FROM STOK_HAREKETLERI with (nolock) WHERE cast(sth_fat_uid as nvarchar(36)) = " + ındIds + "), 0)";
                                    cmd5.CommandText += " + ";
                                    cmd5.CommandText += "isnull((SELECT sum(isnull(cha_ft_iskonto1,0)) + sum(isnull(cha_ft_iskonto2,0)) + sum(isnull(cha_ft_iskonto3,0)) + sum(isnull(cha_ft_iskonto4,0)) + sum(isnull(cha_ft_iskonto5,0)) + sum(isnull(cha_ft_iskonto6,0)) FROM CARI_HESAP_HAREKETLERI with (nolock) WHERE cast(cha_Guid as nvarchar(36)) in (" + sthlist + ")),0)";
                                    cmd5.CommandText += ")";

                                    cmd5.Transaction = tran;

                                    erpiskonto = Convert.ToDecimal(cmd5.ExecuteScalar());
                                    cmd5.Dispose();

                                    // Same per-slot line discount sums as d1–d6 above, added
                                    // together.
                                    finiskonto = model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);

                                    // Document-level discounts are added only when
                                    // `AllowanceTotalAmount` (tam) and the summed document
                                    // allowances (es) are both positive and tam exceeds es. With
                                    // line discounts of 8, tam = 10 and es = 2, the total becomes
                                    // 10. With no line discounts, tam is used as is.
                                    var tam = model.LegalMonetaryTotal == null || model.LegalMonetaryTotal.AllowanceTotalAmount == null ? 0 : model.LegalMonetaryTotal.AllowanceTotalAmount.Value;
                                    var es = model.AllowanceCharges != null && model.AllowanceCharges.Count > 0 ? model.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                    if (tam > 0 && es > 0 && tam - es > 0)
                                        finiskonto += es;
                                    if (finiskonto == 0) finiskonto = tam;

                                    SqlCommand cmd6 = con.CreateCommand();
                                    cmd6.CommandType = System.Data.CommandType.Text;
                                    cmd6.CommandText = "SELECT ";
                                    cmd6.CommandText += "(";
                                    cmd6.CommandText += "isnull((SELECT sum(isnull(sth_vergi,0)) FROM STOK_HAREKETLERI with (nolock) WHERE cast(sth_fat_uid as nvarchar(36)) = " + ındIds + "),0)";
                                    cmd6.CommandText += " + ";
                                    cmd6.CommandText += "isnull((SELECT sum(isnull(cha_vergi1,0) + isnull(cha_vergi2,0) + isnull(cha_vergi3,0) + isnull(cha_vergi4,0) + isnull(cha_vergi5,0) + isnull(cha_vergi6,0)) FROM CARI_HESAP_HAREKETLERI SH with (nolock) WHERE cast(cha_Guid as nvarchar(36)) in (" + sthlist + ")),0)";
                                    cmd6.CommandText += ")";

                                    cmd6.Transaction = tran;

                                    erpvergi = Convert.ToDecimal(cmd6.ExecuteScalar());
                                    cmd6.Dispose();

                                    // Invoice VAT here counts every VAT subtotal, whatever its
                                    // rate, unlike the bucketed sums sent to the procedure.
                                    foreach (var item in model.TaxTotals)
                                    {
                                        foreach (var item1 in item.TaxSubtotals)
                                        {
                                            if (item1.TaxAmount != null && item1.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                finvergi = finvergi + item1.TaxAmount.Value;
                                        }
                                    }

                                    // The ERP invoice total is rebuilt as subtotal minus discount
                                    // plus tax and compared with the invoice's payable amount.
                                    erpFaturaTutari = erparatoplam - erpiskonto + erpvergi;
                                    finFaturaTutari = model.LegalMonetaryTotal.PayableAmount.Value;



                                    farktutar = Math.Abs(erparatoplam - finararatoplam);
                                    farkiskonto = Math.Abs(erpiskonto - finiskonto);
                                    farkkdv = Math.Abs(erpvergi - finvergi);
                                    farkfatura = Math.Abs(erpFaturaTutari - finFaturaTutari);




                                    // Each difference may be at most 0.5. An ERP subtotal of
                                    // 1000.40 against 1000.00 passes, but 1000.60 throws. The
                                    // exception goes to the per-invoice `catch`, which rolls back
                                    // both the invoice and the despatch links.
                                    if (farktutar > 0.5m || farkiskonto > 0.5m || farkkdv > 0.5m || farkfatura > 0.5m)
                                        throw new Exception(OrtakMethodlar.TutarHataMesaji(model.ID, farkiskonto, farktutar, farkkdv, farkfatura));
                                }

                                #endregion
                            }

                            #endregion
                            // The only commit. Everything written for this invoice since
                            // `BeginTransaction` becomes permanent here.
                            tran.Commit();
                            tran.Dispose();

                            // Local bookkeeping happens after the ERP commit and is saved once per
                            // invoice, so each invoice's status is persisted as soon as it is
                            // transferred.
                            row.Erpye_Aktarildi_Mi = true;
                            if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                            {
                                row.Arsivlendi_Mi = true;
                            }
                            row.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                            lanraVoEnt.SaveChanges();
                            ids.Add(row.Id);
                        }
                        else
                        {
                            tran.Rollback();
                            tran.Dispose();
                        }
                    }
                    catch (Exception exc)
                    {
                        // `SqlTransaction.Connection` is null once the transaction has been
                        // committed or rolled back. Rollback is called only when it is still
                        // pending, which covers a failure after `Commit`, such as in
                        // `SaveChanges`.
                        if (tran.Connection != null)
                            tran.Rollback();
                        tran.Dispose();
                        // The only difference between the two calls is the first argument, taken
                        // from `ShowMessageBoxWhileInvoiceSellerSync`; the log text names the
                        // invoice's ETTN and the supplier tax number.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                            Logger.WriteLineError(true, "Ettn Numarası : " + row.Ettn_Numarasi + " -- VknTckn : " + vknTckn, exc); else
                            Logger.WriteLineError(false, "Ettn Numarası : " + row.Ettn_Numarasi + " -- VknTckn : " + vknTckn, exc);
                    }
                }

                // Reached after the loop even when some invoices were skipped or rolled back; the
                // completion message does not report those.
                frmIslemBilgisi.SetValues(@"İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Reached when the connection cannot be opened or the batch query fails.
                // Per-invoice errors never get here because the inner `catch` absorbs them.
                frmIslemBilgisi.Dispose();
                tamam = false;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
            finally
            {
                // Runs in every outcome, so the shared connection is closed even after an outer
                // failure.
                if (con != null && con.State != ConnectionState.Closed)
                    con.Close();
                con = null;
                if (tamam == true)
                    frmIslemBilgisi.Dispose();

                // The grid reload always happens, so rows transferred before a failure show their
                // new state.
                form.Enabled = true;
                using (new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    ucGelenFatura.GridiDoldur();
                }
            }
        }

        #endregion

        private static string LikeParametresi(List<SqlParameter> parametreler, string deger)
        {
            string parametreAdi = "@w" + parametreler.Count;
            parametreler.Add(new SqlParameter(parametreAdi, System.Data.SqlDbType.NVarChar) { Value = deger ?? "" });
            return "'%' + " + parametreAdi + " + '%'";
        }
    }
}
