/*
 * Moves the invoices ticked in a grid from the local entity store into the Mikro ERP database,
 * using one SQL transaction per invoice on a single shared connection. For each invoice,
 * FaturalariAktar loads its UBL XML into a model and maps the supplier and lines to ERP codes
 * through OrtakMethodlar. When delivery lookup is enabled and every line has FaturaTuru 1, it
 * finds the open STOK_HAREKETLERI rows, checks quantities and rewrites their prices from the
 * invoice. It then writes headers and detail rows through sp_Fatura_Kayit and
 * sp_Fatura_Detay_Kayit, compares the ERP totals with the XML totals and commits. A failure inside
 * one invoice is logged and rolls back only that invoice. The entity record is flagged as exported
 * only after its commit, and the grid is refilled when the run ends.
 */
using selveLin.Classes;
using selveLin.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using selveLin.Tools;
using Telerik.WinControls.UI;

namespace selveLin.ErpClasses
{
    public partial class Mikro
    {
        /// <summary>
        /// Works synchronously with modal message boxes and forms, so every prompt the user answers
        /// during the transfer happens inside this call. gvDocumentList supplies the selection and
        /// lanraVoEnt supplies and receives the invoice records. form is disabled for the whole
        /// run, and ucGelenFatura is refilled in the finally block whether or not the transfer
        /// succeeded.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList)
        {
            // Holds a date text for the sth_tarih filter of the automatic delivery query. It is
            // reset right before that query is built, and only the manual-entry branch writes a
            // date into it.
            var FaturaStokSubeEslestirmeYoksaVarsayilanSubeAramaTarihi = "";
            // Set from the invoice IssueDate in the manual-entry branch and bound there to
            // @FaturaTarihi. It lives across loop iterations but is rewritten before each use.
            var FaturaTarihi1 = new DateTime();
            // Picks rows ticked in Secili whose ErpyeAktarildiMi text is not EVET. Rows with
            // CevapKodu 4 are also dropped unless EfaturaRedEdilenFaturalarErpyeAlinsin is set,
            // and because the setting is tested first, CevapKodu is not read when it is on. The
            // casts require the Id, CevapKodu and Secili cells to hold int and bool values.
            var faturaIdleri = gvDocumentList.Rows.Where(c => (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            // An empty selection shows a warning and returns before anything is disabled or
            // opened. Otherwise the user must answer Yes, and any other answer also returns with
            // nothing changed.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
            // Counts only invoices whose XML parsed to a model. It is the numerator of the
            // progress bar, so invoices that yield no model do not advance it.
            var pro = 0;

            // The calling form stays disabled until the finally block re-enables it, and that
            // block runs on every exit from the try, failures included.
            form.Enabled = false;

            // One progress window serves the whole loop. It is hidden around message boxes and
            // dialogs and shown again after them.
            var frmIslemBilgisi = new frmIslemBilgisi();
            frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);

            // Starts true and is cleared only by the outer catch, which has already disposed the
            // progress window. The finally block disposes the window only while this flag is still
            // true, so it is disposed once on either path.
            bool hatamiVar = true;

            // Collects the Ids of invoices that committed and were saved.
            List<int> aktarilanlar = new List<int>();
            // Created outside the try so the finally block can close it. A single connection
            // carries the transactions of all invoices, one after another.
            var conn = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString());
            try
            {
                #region [ Sql Connection ]


                // If opening fails, the outer catch logs the error and no invoice is touched.
                conn.Open();
                #endregion

                // Reloads the selected invoices from the entity set by Id. The loop order comes
                // from this query rather than from the grid, and an Id with no matching record is
                // simply absent.
                var siralanan = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();

                foreach (var item in siralanan)
                {
                    // Declared before the try so the per-invoice catch can include it in the log
                    // line. It stays empty when the failure happens before the supplier number is
                    // read.
                    string vergiTcKimlikNo = "";
                    // Every invoice gets its own transaction. Each path through the body ends in
                    // Commit or Rollback before the next item, and the catch rolls back whatever
                    // is still open, so a failing invoice keeps none of the writes it made through
                    // this transaction.
                    SqlTransaction trans = conn.BeginTransaction();
                    try
                    {
                        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                        string dosyaYolu = item.Xml_Dosya_Yolu;

                        // With no stored path but a positive file id, XmlDosyalariniGetir is asked
                        // about that single (id, ETTN) pair, and the path is taken from Item2 of
                        // the first result. An empty result list throws and ends in the catch for
                        // this invoice.
                        if (string.IsNullOrEmpty(dosyaYolu) && item.Xml_Dosya_Id > 0)
                        {
                            dosyaYolu = Classes.GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt,
                                new List<Tuple<int, string>>() { new Tuple<int, string>(item.Xml_Dosya_Id.Value, item.Ettn_Numarasi) })[0].Item2;
                        }
                        // A missing or malformed file throws here. The per-invoice catch logs it
                        // and rolls back the still-empty transaction.
                        document.Load(dosyaYolu);
                        // A null model skips all ERP work and is rolled back in the else branch,
                        // with no message and no progress step.
                        var dr = XmliModeleDonustur.FaturayaDonustur(document);
                        if (dr != null)
                        {
                            // The supplier's tax or identity number decides several special cases
                            // below, and it is checked against the skip list of the totals
                            // comparison.
                            vergiTcKimlikNo = OrtakMethodlar.VknTcknGetirSupplierParty(dr);
                            // dtt receives the open delivery rows found in the ERP. It stays empty
                            // when the lookup is off or finds nothing, and that emptiness later
                            // decides whether FaturaTuru 1 lines are written through
                            // sp_Fatura_Detay_Kayit.
                            DataTable dtt = new DataTable();
                            #region [ Faturalari aktar icin ] 

                            // pro is raised before the message is built, so the text shows a
                            // 1-based position.
                            pro++;
                            // The percentage uses integer division: the 3rd of 8 invoices shows 3
                            // * 100 / 8 = 37.
                            frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + item.Fatura_Numarasi + "  " + pro + "/" + siralanan.Count, pro * 100 / siralanan.Count, true);
                            #region [ Yeni Firmayı Stoktaki Carilere Eşleştirme ]

                            var eslestirmeIptalEdildi = false;
                            // Maps the supplier to an ERP account and the XML lines to ERP
                            // products and units, inside this transaction, and the out flag
                            // reports a cancelled match. The tuple holds three values. Item1 is
                            // the line table dt, with the FaturaTuru, ErpUrunKodu, ErpBirimKod and
                            // Xml* columns read below. Item2 is the value bound as the ERP account
                            // code, and Item3 is the depot code.
                            var Musteri_Kodu = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Mikro, lanraVoEnt, vergiTcKimlikNo, dr, conn, trans, frmIslemBilgisi, false, out eslestirmeIptalEdildi);

                            #endregion

                            // A cancelled match rolls back, shows the progress window again and
                            // moves on to the next invoice.
                            if (eslestirmeIptalEdildi)
                            {
                                frmIslemBilgisi.Show();
                                trans.Rollback();
                                trans.Dispose();
                                continue;
                            }

                            var dt = Musteri_Kodu.Item1;
                            var Musteri_Unvan = Musteri_Kodu.Item2;
                            var depoKodu = Musteri_Kodu.Item3;
                            // Read once per invoice. It is also passed on to sp_Fatura_Detay_Kayit
                            // as @IrsaliyeAra.
                            var irsaliyeAranacakMi = Ayarlar.EfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi;

                            #region [ Fatura aktarilirken Irsaliye numarasına göre hareket aranacak ise ]

                            // The delivery lookup runs only when the setting is on and dt has no
                            // line with a FaturaTuru other than 1. An invoice that mixes line
                            // types goes straight on to writing headers.
                            if (irsaliyeAranacakMi && dt.Select(@"FaturaTuru <> 1").Count() == 0)
                            {

                                // Collects the OR-joined LIKE conditions for the WHERE clause. Its
                                // length decides whether the automatic query runs at all.
                                var sth_belge_no = "";

                                var stoHarNumaralari = (List<string>)null;
                                var belgeParametreleri = new List<SqlParameter>();
                                // Each call registers a new parameter @BelgeNo0, @BelgeNo1 and so
                                // on, whose value is the text wrapped in % for a contains match,
                                // and returns that name for the WHERE text. The values therefore
                                // reach SQL as parameters while the clause stays dynamic. Example:
                                // a first call with 123 adds @BelgeNo0 = %123% and returns
                                // @BelgeNo0.
                                Func<string, string> belgeParametresi = deger =>
                                {
                                    var parametreAdi = "@BelgeNo" + belgeParametreleri.Count;
                                    belgeParametreleri.Add(new SqlParameter(parametreAdi, SqlDbType.NVarChar) { Value = "%" + deger + "%" });
                                    return parametreAdi;
                                };
                                // For this one supplier, the delivery number comes from the
                                // seventh note instead of the despatch references. The note is
                                // split on spaces and its second word is searched. An invoice with
                                // fewer than seven notes, or a one-word note, throws and ends in
                                // the catch.
                                if (vergiTcKimlikNo == "5440606087")
                                {
                                    var despatchNos = dr.Notes[6].Split(' ').ToList();
                                    sth_belge_no += $"sth_belge_no like {belgeParametresi(despatchNos[1].ToString())}";
                                }
                                else
                                {
                                    // Other suppliers use every despatch reference that has a
                                    // non-empty ID. A missing list yields no conditions, which
                                    // leads to the manual prompt.
                                    stoHarNumaralari = dr.DespatchDocumentReferences == null ? new List<string>() : dr.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList();

                                    foreach (var stoHarNo in stoHarNumaralari)
                                    {
                                        var sth = stoHarNo;
                                        var list = new List<char>();
                                        // Peels trailing digits off the reference into list and
                                        // leaves the non-digit prefix in sth. Example: IRS000123
                                        // leaves sth = IRS and, after the reverse below, the
                                        // digits 000123. An all-digit reference leaves sth empty,
                                        // and LastOrDefault on the empty string returns a
                                        // non-digit, which ends the loop.
                                        while (true)
                                        {
                                            var ch = sth.LastOrDefault();
                                            if (char.IsDigit(ch))
                                            {
                                                list.Add(ch);
                                                // Only the last character goes, because ch is the
                                                // last character and LastIndexOf therefore finds
                                                // that position.
                                                sth = sth.Remove(sth.LastIndexOf(ch));
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }

                                        // The digits were collected from the end, so reversing
                                        // restores their order.
                                        list.Reverse();

                                        // serisiz is a second search term besides the full
                                        // reference. For most suppliers it is the trailing digits;
                                        // for the one supplier tested below it is the non-digit
                                        // prefix instead.
                                        var serisiz = "";
                                        // Bu firmanın farklı bir seri numarası olduğu için
                                        if (vergiTcKimlikNo == "8380037658") serisiz = sth;
                                        else serisiz = string.Join("", list);

                                        // Each reference is searched in full, and the first
                                        // condition carries no OR so the clause stays valid.
                                        // DespatchNoIsDocumentNo decides whether numbers are
                                        // matched in sth_belge_no or in sth_evrakno_sira, and the
                                        // same choice repeats in every condition below.
                                        if (sth_belge_no.Length == 0)
                                        {
                                            if (Ayarlar.DespatchNoIsDocumentNo)
                                                sth_belge_no += $"sth_belge_no like {belgeParametresi(stoHarNo)}";
                                            else
                                                sth_belge_no += $"sth_evrakno_sira like {belgeParametresi(stoHarNo)}";
                                        }
                                        else
                                        {
                                            if (Ayarlar.DespatchNoIsDocumentNo)
                                                sth_belge_no += $" OR sth_belge_no like {belgeParametresi(stoHarNo)}";
                                            else
                                                sth_belge_no += $" OR sth_evrakno_sira like {belgeParametresi(stoHarNo)}";
                                        }

                                        // A non-empty serisiz adds one more condition, whose form
                                        // depends on two per-supplier lists in the settings.
                                        if (serisiz.Length > 0)
                                        {
                                            // Suppliers in
                                            // BasindakiSifirlarinKaldirilmayacagiVknler are
                                            // searched with serisiz unchanged.
                                            if (Ayarlar.BasindakiSifirlarinKaldirilmayacagiVknler.Contains(vergiTcKimlikNo))
                                            {
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                    sth_belge_no += $" OR sth_belge_no like {belgeParametresi(serisiz)}";
                                                else
                                                    sth_belge_no += $" OR sth_evrakno_sira like {belgeParametresi(serisiz)}";
                                            }
                                            else if (Ayarlar.SonundakiSifirlarinKaldirilmayacagiVknler.Contains(vergiTcKimlikNo))
                                            {
                                                // Suppliers in
                                                // SonundakiSifirlarinKaldirilmayacagiVknler depend
                                                // on the matching mode. With document-number
                                                // matching, a value longer than 6 loses only its
                                                // last character, so 1234567 becomes 123456, and a
                                                // shorter one loses its trailing zeros, so 12300
                                                // becomes 123. With sequence matching, trailing
                                                // zeros are trimmed at any length.
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                {
                                                    if (serisiz.Length > 6)
                                                        sth_belge_no += $" OR sth_belge_no like {belgeParametresi(serisiz.Substring(0, serisiz.Length - 1))}";
                                                    else
                                                        sth_belge_no += $" OR sth_belge_no like {belgeParametresi(serisiz.TrimEnd('0'))}";
                                                }
                                                else
                                                    sth_belge_no += $" OR sth_evrakno_sira like {belgeParametresi(serisiz.TrimEnd('0'))}";
                                            }
                                            else
                                            {
                                                // Default case: leading zeros are stripped, and for
                                                // document-number matching the result is padded back
                                                // to 6 digits. So 000000123 and 000123 both search
                                                // for 000123, while sequence matching searches for
                                                // 123.
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                    sth_belge_no += $" OR sth_belge_no like {belgeParametresi(serisiz.TrimStart('0').PadLeft(6, '0'))}";
                                                else
                                                    sth_belge_no += $" OR sth_evrakno_sira like {belgeParametresi(serisiz.TrimStart('0'))}";
                                            }
                                        }

                                        // A 16-character reference adds one more condition, taken
                                        // from the invoice's own ID rather than from the
                                        // reference. It uses characters 10 to 15 for document
                                        // numbers, or characters 7 to 15 without leading zeros for
                                        // sequence numbers. An invoice ID shorter than 16
                                        // characters throws here.
                                        if (stoHarNo.Length == 16)
                                        {
                                            if (Ayarlar.DespatchNoIsDocumentNo)
                                                sth_belge_no += $" OR sth_belge_no like {belgeParametresi(dr.ID.Substring(10, 6))}";
                                            else
                                                sth_belge_no += $" OR sth_evrakno_sira like {belgeParametresi(dr.ID.Substring(7, 9).TrimStart('0'))}";
                                        }
                                    }
                                }

                                // With no conditions, the automatic query is skipped, dtt stays
                                // empty and the manual prompt takes over.
                                if (sth_belge_no.Length > 0)
                                {
                                    FaturaStokSubeEslestirmeYoksaVarsayilanSubeAramaTarihi = "";

                                    #region [ Mikro ERP tablolarından data al - Irsaliye numarasına göre ]
                                    var sthCommand = conn.CreateCommand();
                                    sthCommand.CommandType = CommandType.Text;
                                    // Reads STOK_HAREKETLERI rows with sth_tip 0 for the matched
                                    // account that are not yet linked to an invoice
                                    // (sth_fat_recid_recno null or 0) and that match any
                                    // condition. sth_birim_pntr picks the unit name from the
                                    // product's four unit slots. sth_vergi_pntr gives the rate: 0
                                    // or 1 give 0, 2 gives 1, 3 gives 8 and 4 gives 18. The price
                                    // is sth_tutar / sth_miktar when the quantity is positive. The
                                    // delivery number is sth_belge_no, or sth_evrakno_sira when
                                    // that is empty.
                                    sthCommand.CommandText = @"SELECT SH.sth_RECno as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and (sth_fat_recid_recno is null or sth_fat_recid_recno = 0) and sth_cari_kodu = @CariKodu and (" + sth_belge_no + ") and sth_tarih>='" + FaturaStokSubeEslestirmeYoksaVarsayilanSubeAramaTarihi + "'";
                                    sthCommand.Transaction = trans;
                                    // Binds the account value and every @BelgeNo parameter. The
                                    // names added by belgeParametresi match the placeholders
                                    // already in the command text.
                                    sthCommand.Parameters.Add(new SqlParameter("@CariKodu", SqlDbType.NVarChar)).Value = Musteri_Unvan ?? "";
                                    sthCommand.Parameters.AddRange(belgeParametreleri.ToArray());
                                    var sthHareketikDa = new SqlDataAdapter(sthCommand);
                                    // Fill adds the found rows to dtt, which is still empty at
                                    // this point.
                                    sthHareketikDa.Fill(dtt);
                                    #endregion
                                }

                                // Distinct delivery numbers joined by commas, used only in
                                // messages. The text is empty when nothing was found.
                                var IrsaliyeNumarasi = dtt != null && dtt.Rows.Count > 0 ? string.Join(",", dtt.AsEnumerable().Select(x => (string)x["IrsaliyeNumarasi"]).Distinct().ToList()) : "";

                                var irsNumarasi = "";
                                // No matching rows: the user may type a delivery number by hand.
                                // Declining, or cancelling the entry dialog, rolls back this
                                // invoice further down.
                                if (dtt == null || dtt.Rows.Count == 0)
                                {
                                    var irsaliyedenFaturaCek = false;

                                    // The progress window is hidden while the prompts are open and
                                    // shown again after the outcome messages.
                                    frmIslemBilgisi.Hide();
                                    if (MessageBox.Show(dr.ID + " no'lu faturaya ait " + IrsaliyeNumarasi + " No'lu irsaliye bulunamadı!\nİrsaliye numarası girmek istiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    {
                                        var frmIrsaliye = new frmIrsaliyeNumarasi();
                                        if (frmIrsaliye.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                        {
                                            // Builds a year-month-day text for the date 40 days
                                            // before the invoice date. It removes the dots from
                                            // the culture's short date and cuts the result into
                                            // pieces. With a dd.MM.yyyy format, the text ddMMyyyy
                                            // is rearranged to yyyy-MM-dd; other short date
                                            // formats are cut at the same positions.
                                            FaturaStokSubeEslestirmeYoksaVarsayilanSubeAramaTarihi = (Convert.ToDateTime(dr.IssueDate).AddDays(-40).ToShortDateString()).Replace(".", "").Substring(4, 4) + "-" + (Convert.ToDateTime(dr.IssueDate).AddDays(-40).ToShortDateString()).Replace(".", "").Substring(2, 2) + "-" + (Convert.ToDateTime(dr.IssueDate).AddDays(-40).ToShortDateString()).Replace(".", "").Substring(0, 2);
                                            irsNumarasi = frmIrsaliye.IrsaliyeNumarasi;

                                            #region [ Mikro ERP tablolarından data al - Irsaliye numarasına göre ]
                                            var sthCommand = conn.CreateCommand();
                                            sthCommand.CommandType = CommandType.Text;
                                            FaturaTarihi1 = Convert.ToDateTime(dr.IssueDate);
                                            // The typed number and the invoice date go in as
                                            // parameters. With document-number matching, the date
                                            // window starts 40 days before the invoice date; with
                                            // sequence matching, it starts on the invoice date
                                            // itself.
                                            if (Ayarlar.DespatchNoIsDocumentNo)
                                                sthCommand.CommandText = @"SELECT SH.sth_RECno as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and (sth_fat_recid_recno is null or sth_fat_recid_recno = 0) and sth_cari_kodu = @CariKodu and (sth_belge_no like @IrsaliyeNumarasi )  and sth_tarih>=DATEADD(day,-40, @FaturaTarihi)";
                                            else
                                                sthCommand.CommandText = @"SELECT SH.sth_RECno as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and (sth_fat_recid_recno is null or sth_fat_recid_recno = 0) and sth_cari_kodu = @CariKodu and (sth_evrakno_sira like @IrsaliyeNumarasi )  and sth_tarih>=@FaturaTarihi";
                                            sthCommand.Transaction = trans;
                                            sthCommand.Parameters.Add(new SqlParameter("@CariKodu", SqlDbType.NVarChar)).Value = Musteri_Unvan ?? "";
                                            // Wrapped in % so that any delivery number containing
                                            // the typed text matches.
                                            sthCommand.Parameters.Add(new SqlParameter("@IrsaliyeNumarasi", SqlDbType.NVarChar)).Value = "%" + frmIrsaliye.IrsaliyeNumarasi + "%";
                                            sthCommand.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = FaturaTarihi1;
                                            var sthHareketikDa = new SqlDataAdapter(sthCommand);
                                            // The rows go into the same dtt the automatic lookup
                                            // left empty, so the code after this branch treats
                                            // them like automatically found rows.
                                            sthHareketikDa.Fill(dtt);

                                            frmIrsaliye.Dispose();
                                            #endregion
                                        }
                                        else
                                            irsaliyedenFaturaCek = true;
                                    }
                                    else
                                        irsaliyedenFaturaCek = true;

                                    // irsaliyedenFaturaCek marks that the user declined one of the
                                    // two prompts. A search that ran but found nothing gets its
                                    // own message.
                                    if (irsaliyedenFaturaCek)
                                        MessageBox.Show(dr.ID + " no'lu faturaya ait irsaliye arama işlemi iptal edildi!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    else if (dtt == null || dtt.Rows.Count == 0)
                                        MessageBox.Show(dr.ID + " no'lu faturaya ait " + IrsaliyeNumarasi + @" No'lu irsaliye bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                    frmIslemBilgisi.Show();

                                    // Either case rolls back this invoice and continues with the
                                    // next one. Only an invoice with delivery rows goes on to the
                                    // date and quantity checks.
                                    if (irsaliyedenFaturaCek || dtt == null || dtt.Rows.Count == 0)
                                    {
                                        trans.Rollback();
                                        trans.Dispose();
                                        continue;
                                    }
                                }
                                #region [ Tarih eşleştirme ]
                                // Each distinct delivery date is compared with the invoice date by
                                // year and month only, so rows on another day of the same month
                                // are left alone. When both year and month differ, the month text
                                // replaces the year text in the prompt.
                                var issueDate = Convert.ToDateTime(dr.IssueDate);
                                List<DateTime> sthTarihList = dtt.AsEnumerable().Select(x => Convert.ToDateTime(x["IrsaliyeTarihi"])).Distinct().ToList();
                                foreach (var sthTarih in sthTarihList)
                                {
                                    string sthTarihiFarkliMi = "";
                                    if (sthTarih.Year != issueDate.Year)
                                        sthTarihiFarkliMi = "ile irsaliyesi arasında yıl farkı vardır!\n";
                                    if (sthTarih.Month != issueDate.Month)
                                        sthTarihiFarkliMi = "ile irsaliyesi arasında ay farkı vardır!";

                                    if (sthTarihiFarkliMi.Length > 0)
                                    {
                                        if (MessageBox.Show($"{dr.ID} no'lu fatura {sthTarihiFarkliMi}\nFatura tarihi ile irsaliye tarihini eşitlemek istiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            var updCommand = conn.CreateCommand();
                                            updCommand.CommandType = CommandType.Text;
                                            // On Yes, every row found with that delivery date gets
                                            // sth_tarih, sth_belge_tarih and
                                            // sth_malkbl_sevk_tarihi set to the invoice date. The
                                            // record numbers come from the query result, and the
                                            // update runs inside this invoice's transaction, so a
                                            // later rollback undoes it.
                                            updCommand.CommandText = "update STOK_HAREKETLERI set sth_tarih = @SthTarih, sth_belge_tarih = @SthBelgeTarih, sth_malkbl_sevk_tarihi = @SthMalkblSevkTarihi where sth_tip=0 and sth_RECno in (" +
                                                string.Join(",", dtt.AsEnumerable().Where(x => Convert.ToDateTime(x["IrsaliyeTarihi"]) == sthTarih).Select(x => x["SthRecNo"]).ToList()) +
                                                ")";
                                            updCommand.Transaction = trans;
                                            updCommand.Parameters.Add(new SqlParameter("@SthTarih", SqlDbType.DateTime)).Value = issueDate;
                                            updCommand.Parameters.Add(new SqlParameter("@SthBelgeTarih", SqlDbType.DateTime)).Value = issueDate;
                                            updCommand.Parameters.Add(new SqlParameter("@SthMalkblSevkTarihi", SqlDbType.DateTime)).Value = issueDate;
                                            updCommand.ExecuteNonQuery();
                                            updCommand.Dispose();
                                        }
                                    }
                                }
                                #endregion

                                // Set when a group's discount rates disagree; the invoice is then
                                // rolled back after the loop.
                                bool irskontrolHatali = false;

                                // Groups invoice lines by ERP product code and unit. Several XML
                                // lines for the same product and unit are then checked against the
                                // delivery as one quantity.
                                var irskontrol = dt.AsEnumerable().GroupBy(x => new { ErpUrunKodu = x["ErpUrunKodu"], ErpBirimKod = x["ErpBirimKod"] });

                                foreach (var irsKntrlEnt in irskontrol)
                                {
                                    // Becomes true when the delivery holds the product only in
                                    // another unit. Prices for this group are then divided by the
                                    // unit factor when rows are rewritten.
                                    var birimKatsayiIleBolunecek = false;
                                    var birimCarpan = new DataTable();
                                    // rw is the group's first invoice line. Its rates and unit
                                    // price are used for the whole group.
                                    var rw = irsKntrlEnt.FirstOrDefault();
                                    #region [ Iskonto sirali mi ]

                                    // Every line of the group must carry the same six line
                                    // discount rates and the same footer rate as rw, because the
                                    // amounts are later shared out with one set of rates. Example:
                                    // two lines of one product with 10% and 5% discounts fail
                                    // here.
                                    if (irsKntrlEnt.Where(x =>
                                    Convert.ToDecimal(x["XmlIskontoOrani1"]) == Convert.ToDecimal(rw["XmlIskontoOrani1"]) &&
                                    Convert.ToDecimal(x["XmlIskontoOrani2"]) == Convert.ToDecimal(rw["XmlIskontoOrani2"]) &&
                                    Convert.ToDecimal(x["XmlIskontoOrani3"]) == Convert.ToDecimal(rw["XmlIskontoOrani3"]) &&
                                    Convert.ToDecimal(x["XmlIskontoOrani4"]) == Convert.ToDecimal(rw["XmlIskontoOrani4"]) &&
                                    Convert.ToDecimal(x["XmlIskontoOrani5"]) == Convert.ToDecimal(rw["XmlIskontoOrani5"]) &&
                                    Convert.ToDecimal(x["XmlIskontoOrani6"]) == Convert.ToDecimal(rw["XmlIskontoOrani6"]) &&
                                    Convert.ToDecimal(x["XmlFaturaAltiIskontoOrani1"]) == Convert.ToDecimal(rw["XmlFaturaAltiIskontoOrani1"])
                                    ).Count() != irsKntrlEnt.Count())
                                    {
                                        // The user may open the delivery editing form on dtt.
                                        // Whatever the answer, the flag is set and the loop stops,
                                        // so this invoice is rolled back and stays unexported.
                                        if (MessageBox.Show(dr.ID + " no'lu faturanın irsaliye numarası " + IrsaliyeNumarasi + " olan irsaliyenin stok kodu : " + irsKntrlEnt.Key.ErpUrunKodu + ", birim kodu : " + irsKntrlEnt.Key.ErpBirimKod + " olan ürününün iskonto oranları tutarsız!\nİrsaliye'yi düzeltmek iatiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                        {
                                            var irsDuzenleme = new frmErpIrsaliyeDuzenleme(dtt);
                                            frmIslemBilgisi.Hide();
                                            irsDuzenleme.ShowDialog();
                                            irsDuzenleme.Dispose();
                                            frmIslemBilgisi.Show();
                                        }

                                        irskontrolHatali = true;
                                        break;
                                    }

                                    #endregion

                                    #region [ Birim ve miktar kontrolü ]

                                    var stoBirimKatsayi = "";
                                    // Delivery rows with the same product and unit name. The
                                    // values are quoted into a DataTable filter expression and
                                    // compared as trimmed text.
                                    var irsaliyeSatirlari = dtt.Select("ErpUrunKodu = '" + irsKntrlEnt.Key.ErpUrunKodu.ToString().Trim() + "' and ErpBirimKod = '" + irsKntrlEnt.Key.ErpBirimKod.ToString().Trim() + "'").ToList();
                                    // The group's invoice quantity; the cast requires
                                    // XmlUrunMiktari to be a decimal column.
                                    var xmlMiktar = irsKntrlEnt.Sum(x => (decimal)x["XmlUrunMiktari"]);
                                    var erpMiktar = irsaliyeSatirlari.Sum(x => Convert.ToDecimal(x["ErpUrunMiktari"]));
                                    // No delivery row in the invoice's unit, so quantities are
                                    // converted through the product's unit factors before they are
                                    // compared.
                                    if (irsaliyeSatirlari == null || irsaliyeSatirlari.Count == 0)
                                    {
                                        var birimCommand = conn.CreateCommand();
                                        birimCommand.CommandType = CommandType.Text;
                                        // Reads the product's four unit names and factors so the
                                        // invoice's unit can be found among them.
                                        birimCommand.CommandText = "select top 1 sto_birim1_ad, sto_birim1_katsayi, sto_birim2_ad, sto_birim2_katsayi, sto_birim3_ad, sto_birim3_katsayi, sto_birim4_ad, sto_birim4_katsayi from STOKLAR with (nolock) where sto_kod = @StoKod";
                                        birimCommand.Parameters.Add(new SqlParameter("@StoKod", SqlDbType.NVarChar)).Value = irsKntrlEnt.Key.ErpUrunKodu ?? DBNull.Value;
                                        birimCommand.Transaction = trans;
                                        var birimDa = new SqlDataAdapter(birimCommand);
                                        birimDa.Fill(birimCarpan);
                                        birimKatsayiIleBolunecek = true;

                                        // A delivery that lacks the product entirely points to a
                                        // wrong product mapping. The code is copied to the
                                        // clipboard, and the thrown message ends this invoice in
                                        // the catch.
                                        var irsaliyeSatiri = dtt.Select("ErpUrunKodu = '" + irsKntrlEnt.Key.ErpUrunKodu + "'").FirstOrDefault();
                                        if (irsaliyeSatiri == null)
                                        {
                                            Clipboard.SetText(irsKntrlEnt.Key.ErpUrunKodu.ToString());
                                            throw new Exception(dr.ID + " no'lu faturanın irsaliye numarası " + IrsaliyeNumarasi + " olan irsaliyenin stok kodu : " + irsKntrlEnt.Key.ErpUrunKodu + " olan ürününün multikod eşleştirmesi yanlıştır\nLütfen doğru multikod tanımlarını yapınız!");
                                        }

                                        // Rows of that product in the unit of the first such
                                        // delivery row; rows in any further unit are left out of
                                        // the sum.
                                        var farkliBirimSatirlari = dtt.Select("ErpUrunKodu = '" + irsKntrlEnt.Key.ErpUrunKodu + "' and ErpBirimKod = '" + irsaliyeSatiri["ErpBirimKod"].ToString() + "'").ToList();

                                        // Finds which of the four unit slots holds the invoice's
                                        // unit name and keeps that factor column's name. The
                                        // delivery rows carry the same sto_birimN_katsayi columns,
                                        // so the name can be used on them. If no slot matches, the
                                        // unit mapping is reported and the invoice ends in the
                                        // catch.
                                        if (birimCarpan.Rows[0]["sto_birim1_ad"].ToString() == irsKntrlEnt.Key.ErpBirimKod.ToString()) stoBirimKatsayi = "sto_birim1_katsayi";
                                        else if (birimCarpan.Rows[0]["sto_birim2_ad"].ToString() == irsKntrlEnt.Key.ErpBirimKod.ToString()) stoBirimKatsayi = "sto_birim2_katsayi";
                                        else if (birimCarpan.Rows[0]["sto_birim3_ad"].ToString() == irsKntrlEnt.Key.ErpBirimKod.ToString()) stoBirimKatsayi = "sto_birim3_katsayi";
                                        else if (birimCarpan.Rows[0]["sto_birim4_ad"].ToString() == irsKntrlEnt.Key.ErpBirimKod.ToString()) stoBirimKatsayi = "sto_birim4_katsayi";

                                        if (string.IsNullOrEmpty(stoBirimKatsayi))
                                        {
                                            Clipboard.SetText(irsKntrlEnt.Key.ErpUrunKodu.ToString());
                                            throw new Exception(dr.ID + " no'lu faturanın irsaliye numarası " + IrsaliyeNumarasi + " olan irsaliyenin stok kodu : " + irsKntrlEnt.Key.ErpUrunKodu + " ve Erp_Birim_Kodu : " + irsKntrlEnt.Key.ErpBirimKod + " olan ürününün birim eşleştirmesi yanlıştır\nLütfen doğru birim eşleştirmesi tanımlarını yapınız!");
                                        }

                                        // Delivery quantities are divided by the absolute factor
                                        // of the invoice's unit. Example: 24 pieces with a factor
                                        // of 12 for box become 2, which matches an invoice for 2
                                        // boxes.
                                        erpMiktar = farkliBirimSatirlari.Sum(x => Convert.ToDecimal(x["ErpUrunMiktari"]) / Math.Abs(Convert.ToDecimal(x[stoBirimKatsayi])));
                                        // On a match, the rows are relabelled in memory with the
                                        // invoice's unit name so the reselect below finds them.
                                        // Their quantities stay in the delivery unit, which is why
                                        // prices are divided by the factor later.
                                        if (xmlMiktar == erpMiktar)
                                        {
                                            foreach (var farkliSatir in farkliBirimSatirlari)
                                            {
                                                dtt.Select("SthRecNo = " + farkliSatir["SthRecNo"]).FirstOrDefault()["ErpBirimKod"] = irsKntrlEnt.Key.ErpBirimKod;
                                            }
                                        }

                                        // If the converted quantity did not match, this reselect
                                        // finds nothing, and the invoice fails with a message
                                        // naming the XML product.
                                        irsaliyeSatirlari = dtt.Select("ErpUrunKodu = '" + irsKntrlEnt.Key.ErpUrunKodu.ToString().Trim() + "' and ErpBirimKod = '" + irsKntrlEnt.Key.ErpBirimKod.ToString().Trim() + "'").ToList();
                                        if (irsaliyeSatirlari == null || irsaliyeSatirlari.Count == 0)
                                        {
                                            Clipboard.SetText(irsKntrlEnt.Key.ErpUrunKodu.ToString());
                                            throw new Exception(dr.ID + " no'lu faturanın irsaliye numarası " + IrsaliyeNumarasi + " olan xml ürün adı : " + dt.Select("ErpUrunKodu = '" + irsKntrlEnt.Key.ErpUrunKodu + "' and ErpBirimKod = '" + irsKntrlEnt.Key.ErpBirimKod + "'").FirstOrDefault()["XmlUrunAdi"] + ",erp stok kodu : " + irsKntrlEnt.Key.ErpUrunKodu + " ve erp birim kodu : " + irsKntrlEnt.Key.ErpBirimKod + " olan ürünü irsaliyede bulunamadı!");
                                        }
                                    }

                                    // Also covers the plain case where units agree but quantities
                                    // differ. No tolerance applies, so 10 against 10.001 fails.
                                    if (xmlMiktar != erpMiktar)
                                    {
                                        Clipboard.SetText(irsKntrlEnt.Key.ErpUrunKodu.ToString());
                                        throw new Exception(dr.ID + " no'lu faturanın irsaliye numarası " + IrsaliyeNumarasi + " olan xml ürün adı : " + dt.Select("ErpUrunKodu = '" + irsKntrlEnt.Key.ErpUrunKodu + "' and ErpBirimKod = '" + irsKntrlEnt.Key.ErpBirimKod + "'").FirstOrDefault()["XmlUrunAdi"] + ", erp stok kodu : " + irsKntrlEnt.Key.ErpUrunKodu + " ve erp birim kodu : " + irsKntrlEnt.Key.ErpBirimKod + " olan ürünün miktarı irsaliyedekinden farklıdır!");
                                    }

                                    #endregion

                                    #region [ Irsaliye satırlarını fatura fiyatlarıyla güncelle ]

                                    // Rewrites each delivery row with the invoice price. The
                                    // group's discount amounts are shared among the delivery rows
                                    // by their share of the group's gross amount. Example: price 10,
                                    // quantity 5, discounts 2 and 3 give 45; a 10% footer discount
                                    // removes 4.5, leaving 40.5; VAT at 18% is 7.29. sth_tutar
                                    // stores the gross 50, and the footer discount is added to
                                    // iskonto6.
                                    foreach (var irsaliyeSatir in irsaliyeSatirlari)
                                    {
                                        var faturaAltiIskontoOrani = (decimal)rw["XmlFaturaAltiIskontoOrani1"];
                                        // In the converted case, the invoice unit price is divided
                                        // by the row's factor to give a price per delivery unit.
                                        // Example: 120 per box with a factor of 12 gives 10 per
                                        // piece, so 24 pieces come to 240.
                                        var birimFiyat = birimKatsayiIleBolunecek ? (decimal)rw["XmlBirimFiyat"] / Math.Abs(Convert.ToDecimal(irsaliyeSatir[stoBirimKatsayi])) : (decimal)rw["XmlBirimFiyat"];
                                        var tutar = Convert.ToDecimal(irsaliyeSatir["ErpUrunMiktari"]) * birimFiyat;
                                        // grupTutari is the same gross summed over all rows of the
                                        // group, and pay is this row's share of it. A zero group
                                        // total falls back to equal shares, 1/3 each for three
                                        // rows.
                                        var grupTutari = irsaliyeSatirlari.Sum(x => Convert.ToDecimal(x["ErpUrunMiktari"]) * (birimKatsayiIleBolunecek ? (decimal)rw["XmlBirimFiyat"] / Math.Abs(Convert.ToDecimal(x[stoBirimKatsayi])) : (decimal)rw["XmlBirimFiyat"]));
                                        var pay = grupTutari == 0 ? 1m / irsaliyeSatirlari.Count : tutar / grupTutari;
                                        // Each discount total is summed over all invoice lines of
                                        // the group, not just rw, so the group's whole discount is
                                        // spread across the delivery rows.
                                        var iskonto1 = irsKntrlEnt.Sum(x => (decimal)x["XmlIskontoTutari1"]) * pay;
                                        tutar -= iskonto1;
                                        var iskonto2 = irsKntrlEnt.Sum(x => (decimal)x["XmlIskontoTutari2"]) * pay;
                                        tutar -= iskonto2;
                                        var iskonto3 = irsKntrlEnt.Sum(x => (decimal)x["XmlIskontoTutari3"]) * pay;
                                        tutar -= iskonto3;
                                        var iskonto4 = irsKntrlEnt.Sum(x => (decimal)x["XmlIskontoTutari4"]) * pay;
                                        tutar -= iskonto4;
                                        var iskonto5 = irsKntrlEnt.Sum(x => (decimal)x["XmlIskontoTutari5"]) * pay;
                                        tutar -= iskonto5;
                                        var iskonto6 = irsKntrlEnt.Sum(x => (decimal)x["XmlIskontoTutari6"]) * pay;
                                        tutar -= iskonto6;
                                        // rw's footer rate is applied after the six line
                                        // discounts.
                                        var faturaAltiIskonto = tutar * faturaAltiIskontoOrani / 100;
                                        tutar -= faturaAltiIskonto;
                                        // VAT uses rw's rate on the amount left after all
                                        // discounts.
                                        var vergi = tutar * (decimal)rw["XmlVergiOrani"] / 100;

                                        var sthGuncelleCommand = conn.CreateCommand();
                                        sthGuncelleCommand.CommandType = CommandType.Text;
                                        // The single row is identified by the record number the
                                        // query returned.
                                        sthGuncelleCommand.CommandText = "update STOK_HAREKETLERI set sth_tutar = @SthTutar, sth_vergi = @SthVergi, sth_iskonto1 = @SthIskonto1, sth_iskonto2 = @SthIskonto2, sth_iskonto3 = @SthIskonto3, sth_iskonto4 = @SthIskonto4, sth_iskonto5 = @SthIskonto5, sth_iskonto6 = @SthIskonto6 where sth_tip=0 and  sth_RECno = " + irsaliyeSatir["SthRecNo"];
                                        sthGuncelleCommand.Transaction = trans;
                                        sthGuncelleCommand.Parameters.Add(new SqlParameter("@SthTutar", SqlDbType.Decimal)).Value = birimFiyat * Convert.ToDecimal(irsaliyeSatir["ErpUrunMiktari"]);
                                        sthGuncelleCommand.Parameters.Add(new SqlParameter("@SthIskonto1", SqlDbType.Decimal)).Value = iskonto1;
                                        sthGuncelleCommand.Parameters.Add(new SqlParameter("@SthIskonto2", SqlDbType.Decimal)).Value = iskonto2;
                                        sthGuncelleCommand.Parameters.Add(new SqlParameter("@SthIskonto3", SqlDbType.Decimal)).Value = iskonto3;
                                        sthGuncelleCommand.Parameters.Add(new SqlParameter("@SthIskonto4", SqlDbType.Decimal)).Value = iskonto4;
                                        sthGuncelleCommand.Parameters.Add(new SqlParameter("@SthIskonto5", SqlDbType.Decimal)).Value = iskonto5;
                                        sthGuncelleCommand.Parameters.Add(new SqlParameter("@SthIskonto6", SqlDbType.Decimal)).Value = iskonto6 + faturaAltiIskonto;
                                        sthGuncelleCommand.Parameters.Add(new SqlParameter("@SthVergi", SqlDbType.Decimal)).Value = vergi;
                                        sthGuncelleCommand.ExecuteNonQuery();
                                        sthGuncelleCommand.Dispose();
                                    }

                                    #endregion
                                }


                                // Rolling back here also undoes any date updates the user accepted
                                // for this invoice.
                                if (irskontrolHatali)
                                {
                                    trans.Rollback();
                                    trans.Dispose();
                                    continue;
                                }

                            }
                            #endregion

                            // onid holds the id returned for the FaturaTuru 1 header, and 0 when
                            // none is written. satir counts the headers written so far and is sent
                            // as @SatirNumarasi. recnolar collects the ids returned for headers of
                            // other line types, for the totals check.
                            int onid = 0, satir = 0;
                            bool recnogirildimi = true;
                            List<string> recnolar = new List<string>();
                            // A single header is written for all FaturaTuru 1 lines when dt has
                            // any. Lines of other types get their own headers in the loop below.
                            if (dt.Select(@"FaturaTuru = 1").Count() > 0)
                            {
                                #region [ Fatura Başlık Kaydet ]
                                var msCommand = conn.CreateCommand();
                                msCommand.CommandType = CommandType.StoredProcedure;
                                msCommand.CommandTimeout = 60;
                                msCommand.CommandText = "sp_Fatura_Kayit";
                                msCommand.Transaction = trans;

                                // Keeps the exemption reason of a zero-amount VAT subtotal. The
                                // break leaves only the inner loop, so ilkIstisnaAraniyor is what
                                // stops later TaxTotals from replacing the first match.
                                var stopFilterRecno = "";
                                var ilkIstisnaAraniyor = true;
                                if (dr.TaxTotals != null)
                                {
                                    foreach (var TaxTotals in dr.TaxTotals)
                                    {
                                        if (TaxTotals.TaxSubtotals != null && TaxTotals.TaxSubtotals.Count > 0)
                                        {
                                            foreach (var TaxSubtotal in TaxTotals.TaxSubtotals)
                                            {
                                                if (ilkIstisnaAraniyor && TaxSubtotal.TaxAmount != null && TaxSubtotal.TaxAmount.Value == 0 && TaxSubtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(TaxSubtotal.TaxCategory.TaxExemptionReason))
                                                {
                                                    stopFilterRecno = TaxSubtotal.TaxCategory.TaxExemptionReason;
                                                    ilkIstisnaAraniyor = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The first payment means with a due date supplies @VadeTarihi;
                                // PaymentMeans itself must not be null.
                                var paymentMeans = dr.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                // Declared outside the branches so the all-zero check further down
                                // can see the values that were bound.
                                decimal iskonto1 = 0, iskonto2 = 0, iskonto3 = 0, iskonto4 = 0, iskonto5 = 0, iskonto6 = 0;

                                msCommand.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = Musteri_Unvan ?? (object)DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = dr.UUID ?? (object)DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = vergiTcKimlikNo ?? (object)DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = dr.ProfileID ?? (object)DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = dr.InvoiceTypeCode ?? (object)DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = dr.ID ?? (object)DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = dr.IssueDate ?? (object)DBNull.Value;
                                // Record numbers of the delivery rows that were matched and
                                // rewritten, made distinct and joined by commas. The text is empty
                                // when no delivery was used.
                                msCommand.Parameters.Add(new SqlParameter("@SthRecNumaralari", SqlDbType.NVarChar)).Value = string.Join(",", dtt == null || dtt.Rows.Count == 0 ? new List<string>() : dtt.AsEnumerable().Select(x => x["SthRecNo"].ToString()).Distinct().ToList());
                                msCommand.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = paymentMeans == null ? DBNull.Value : paymentMeans.PaymentDueDate;
                                msCommand.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = 0;

                                var MalHizmetToplamTutari = new decimal(0);
                                var IskontoTutari = new decimal(0);
                                var stokSatirlari = dt.Select(@"FaturaTuru = 1");
                                var hizmetSatirlari = dt.Select(@"FaturaTuru <> 1");
                                // When the invoice mixes line types, this header carries only the
                                // figures of the FaturaTuru 1 lines, since the other lines get
                                // headers of their own. The gross is price times quantity summed,
                                // so 2 × 50 and 1 × 30 give 130, and each discount slot is summed
                                // separately. Otherwise the document totals from the XML are used.
                                if (hizmetSatirlari.Count() > 0)
                                {
                                    #region [ Vergi, İskonto ve Mal/Hizmet Tutarı Varsa ]
                                    MalHizmetToplamTutari = stokSatirlari.Sum(x => (decimal)x["XmlBirimFiyat"] * (decimal)x["XmlUrunMiktari"]);
                                    IskontoTutari = stokSatirlari.Sum(x => (decimal)x["XmlIskontoTutari1"] + (decimal)x["XmlIskontoTutari2"] +
                                    (decimal)x["XmlIskontoTutari3"] + (decimal)x["XmlIskontoTutari4"] + (decimal)x["XmlIskontoTutari5"] + (decimal)x["XmlIskontoTutari6"]);
                                    msCommand.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = MalHizmetToplamTutari;
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = iskonto1 = Convert.ToDecimal(stokSatirlari.Sum(x => (decimal)x["XmlIskontoTutari1"]));
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = iskonto2 = Convert.ToDecimal(stokSatirlari.Sum(x => (decimal)x["XmlIskontoTutari2"]));
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = iskonto3 = Convert.ToDecimal(stokSatirlari.Sum(x => (decimal)x["XmlIskontoTutari3"]));
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = iskonto4 = Convert.ToDecimal(stokSatirlari.Sum(x => (decimal)x["XmlIskontoTutari4"]));
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = iskonto5 = Convert.ToDecimal(stokSatirlari.Sum(x => (decimal)x["XmlIskontoTutari5"]));
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = iskonto6 = Convert.ToDecimal(stokSatirlari.Sum(x => (decimal)x["XmlIskontoTutari6"]));
                                    #endregion
                                }
                                else
                                {
                                    #region [Vergi, İskonto ve Mal/Hizmet Tutarı Yoksa]
                                    // Here every line has FaturaTuru 1, so the document's
                                    // LineExtensionAmount serves as the gross.
                                    msCommand.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = dr.LegalMonetaryTotal != null && dr.LegalMonetaryTotal.LineExtensionAmount != null ? dr.LegalMonetaryTotal.LineExtensionAmount.Value : DBNull.Value;

                                    // Slot n of each line's allowance list is summed across lines,
                                    // for n from 0 to 5; a line without that slot, or without an
                                    // amount, adds nothing.
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = iskonto1 = Convert.ToDecimal(dr.InvoiceLines.Where((Lines) => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum((Line1) => Line1.AllowanceCharges[0].Amount.Value));

                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = iskonto2 = Convert.ToDecimal(dr.InvoiceLines.Where((Lines) => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum((Line1) => Line1.AllowanceCharges[1].Amount.Value));

                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = iskonto3 = Convert.ToDecimal(dr.InvoiceLines.Where((Lines) => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum((Line1) => Line1.AllowanceCharges[2].Amount.Value));

                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = iskonto4 = Convert.ToDecimal(dr.InvoiceLines.Where((Lines) => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum((Line1) => Line1.AllowanceCharges[3].Amount.Value));

                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = iskonto5 = Convert.ToDecimal(dr.InvoiceLines.Where((Lines) => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum((Line1) => Line1.AllowanceCharges[4].Amount.Value));

                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = iskonto6 = Convert.ToDecimal(dr.InvoiceLines.Where((Lines) => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum((Line1) => Line1.AllowanceCharges[5].Amount.Value));

                                    #endregion
                                }

                                // True only for this header. recnogirildimi is set to false before
                                // the detail loop, so later headers send false.
                                msCommand.Parameters.Add(new SqlParameter("@EttNumarasiniKontrolEt", SqlDbType.Bit)).Value = recnogirildimi;
                                msCommand.Parameters.Add(new SqlParameter("@KasaHizKodu", SqlDbType.NVarChar)).Value = "";
                                msCommand.Parameters.Add(new SqlParameter("@KasaHizmet", SqlDbType.TinyInt)).Value = 0;
                                // This header goes in as type 6 with no cash-service code; the
                                // headers for other line types use 8.
                                msCommand.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.TinyInt)).Value = 6;
                                msCommand.Parameters.Add(new SqlParameter("@SatirNumarasi", SqlDbType.Int)).Value = 0;
                                // When no line discount was found, the document's
                                // AllowanceTotalAmount, if positive, is sent as discount 1, so the
                                // header still carries the invoice's total discount.
                                if (iskonto1 == 0 && iskonto2 == 0 && iskonto3 == 0 && iskonto4 == 0 && iskonto5 == 0 && iskonto6 == 0)
                                    msCommand.Parameters["@IskontoTutari1"].Value = dr.LegalMonetaryTotal != null && dr.LegalMonetaryTotal.AllowanceTotalAmount != null && dr.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? dr.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                msCommand.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;

                                // VAT amounts are bucketed by rate 0, 1, 8 and 18 into the four
                                // @VergiTutari parameters. An amount at any other rate falls into
                                // no bucket.
                                var KdvYok1 = new decimal(0); var KdvYok2 = new decimal(0); var Kdv18 = new decimal(0); var Kdv8 = new decimal(0);
                                if (hizmetSatirlari.Count() > 0)
                                {
                                    #region vergi var

                                    // Mixed invoice: only the VAT of the FaturaTuru 1 lines goes
                                    // on this header.
                                    foreach (var stokSatiri in stokSatirlari)
                                    {
                                        KdvYok1 += (decimal)stokSatiri["XmlVergiOrani"] == 0 ? (decimal)stokSatiri["XmlVergiTutari"] : 0;
                                        KdvYok2 += (decimal)stokSatiri["XmlVergiOrani"] == 1 ? (decimal)stokSatiri["XmlVergiTutari"] : 0;
                                        Kdv8 += (decimal)stokSatiri["XmlVergiOrani"] == 8 ? (decimal)stokSatiri["XmlVergiTutari"] : 0;
                                        Kdv18 += (decimal)stokSatiri["XmlVergiOrani"] == 18 ? (decimal)stokSatiri["XmlVergiTutari"] : 0;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region Vergi yok
                                    // Single-type invoice: VAT comes from the document's VAT
                                    // subtotals, bucketed by their Percent.
                                    foreach (var taxtr in dr.TaxTotals)
                                    {
                                        var kdvAltToplamlari = taxtr.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();

                                        if (kdvAltToplamlari != null && kdvAltToplamlari.Count > 0)
                                        {
                                            foreach (var tt in kdvAltToplamlari)
                                            {
                                                KdvYok1 += tt.Percent == 0 ? tt.TaxAmount.Value : 0;
                                                KdvYok2 += tt.Percent == 1 ? tt.TaxAmount.Value : 0;
                                                Kdv8 += tt.Percent == 8 ? tt.TaxAmount.Value : 0;
                                                Kdv18 += tt.Percent == 18 ? tt.TaxAmount.Value : 0;
                                            }
                                        }
                                    }
                                    #endregion

                                }

                                msCommand.Parameters.Add(new SqlParameter("@VergiTutari1", SqlDbType.Decimal)).Value = Convert.ToDecimal(KdvYok1);
                                msCommand.Parameters.Add(new SqlParameter("@VergiTutari2", SqlDbType.Decimal)).Value = Convert.ToDecimal(KdvYok2);
                                msCommand.Parameters.Add(new SqlParameter("@VergiTutari3", SqlDbType.Decimal)).Value = Convert.ToDecimal(Kdv8);
                                msCommand.Parameters.Add(new SqlParameter("@VergiTutari4", SqlDbType.Decimal)).Value = Convert.ToDecimal(Kdv18);
                                // For a mixed invoice, the payable amount is gross less discounts
                                // plus VAT of the FaturaTuru 1 lines, for example 130 − 10 + 21.60
                                // = 141.60. Otherwise the XML PayableAmount is passed.
                                if (hizmetSatirlari.Count() > 0)
                                    msCommand.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = (MalHizmetToplamTutari - IskontoTutari) + stokSatirlari.Sum(x => (decimal)x["XmlVergiTutari"]);
                                else
                                    msCommand.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = dr.LegalMonetaryTotal != null && dr.LegalMonetaryTotal.PayableAmount != null ? dr.LegalMonetaryTotal.PayableAmount.Value : DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = dr.DocumentCurrencyCode.Name ?? (object)DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = dr.Notes != null && dr.Notes.Count > 0 && dr.Notes.ElementAtOrDefault(0) != null ? dr.Notes[0] : DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = dr.Notes != null && dr.Notes.Count > 0 && dr.Notes.ElementAtOrDefault(1) != null ? dr.Notes[1] : DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = dr.Notes != null && dr.Notes.Count > 0 && dr.Notes.ElementAtOrDefault(2) != null ? dr.Notes[2] : DBNull.Value;
                                msCommand.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = stopFilterRecno ?? (object)DBNull.Value;
                                // @ErrorMessage is registered as the procedure's return value and
                                // @DonusDegeri as an output. The output is read after execution as
                                // the id of the new header.
                                msCommand.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                var retval = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                retval.Direction = ParameterDirection.Output;
                                msCommand.Parameters.Add(retval);

                                msCommand.ExecuteNonQuery();

                                // onid ties the detail rows and the totals query to this header; a
                                // null value becomes 0.
                                onid = (int)(msCommand.Parameters["@DonusDegeri"].Value ?? 0);
                                msCommand.Parameters.Clear();
                                msCommand.Dispose();
                                // Counting this header makes satir non-zero, so the headers for
                                // other line types number from 1 upward.
                                satir++;
                                #endregion

                            }

                            #region [ Faturalandırma için stok satırları aktariliyor ]

                            // say numbers the detail rows and advances only when a row is written,
                            // so skipped zero-quantity lines leave no gap.
                            int say = 0;
                            recnogirildimi = false;
                            foreach (DataRow drx in dt.AsEnumerable())
                            {
                                int faturaTurValua = (int)drx["FaturaTuru"];
                                // FaturaTuru 1 lines become detail rows only when no delivery rows
                                // were used. When dtt has rows, they reached the header through
                                // @SthRecNumaralari, and neither branch acts on these lines.
                                if (faturaTurValua == 1 && (dtt == null || dtt.Rows.Count == 0))
                                {

                                    // Zero-quantity lines are not written.
                                    if (Convert.ToDecimal(drx["XmlUrunMiktari"]) != 0)
                                    {
                                        var sthCommand = conn.CreateCommand();
                                        sthCommand.CommandType = CommandType.StoredProcedure;
                                        sthCommand.CommandText = "sp_Fatura_Detay_Kayit";
                                        sthCommand.Transaction = trans;

                                        // A FaturaTuru 1 line exists only when the header branch
                                        // above ran, so onid holds that header's id.
                                        sthCommand.Parameters.Add(new SqlParameter("@FaturaId", SqlDbType.Int)).Value = onid;
                                        sthCommand.Parameters.Add(new SqlParameter("@IrsaliyeAra", SqlDbType.Bit)).Value = irsaliyeAranacakMi;
                                        sthCommand.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = dr.InvoiceTypeCode ?? (object)DBNull.Value;
                                        sthCommand.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = dr.ID ?? (object)DBNull.Value;
                                        sthCommand.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = dr.IssueDate ?? (object)DBNull.Value;
                                        sthCommand.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = Musteri_Unvan ?? (object)DBNull.Value;
                                        // @ErpDepoKodu is added only when depot lookup is enabled.
                                        if (Ayarlar.EfaturaErpyeAktarilirkenDepoAranacakMi)
                                            sthCommand.Parameters.Add(new SqlParameter("@ErpDepoKodu", SqlDbType.NVarChar)).Value = depoKodu ?? (object)DBNull.Value;

                                        sthCommand.Parameters.Add(new SqlParameter("@ErpUrunKodu", SqlDbType.NVarChar)).Value = drx["ErpUrunKodu"];
                                        sthCommand.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = drx["XmlUrunMiktari"];
                                        sthCommand.Parameters.Add(new SqlParameter("@BirimKodu", SqlDbType.NVarChar)).Value = drx["ErpBirimKod"];
                                        sthCommand.Parameters.Add(new SqlParameter("@BirimFiyat", SqlDbType.Decimal)).Value = drx["XmlBirimFiyat"];
                                        sthCommand.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = drx["XmlIskontoTutari1"];
                                        sthCommand.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = drx["XmlIskontoTutari2"];
                                        sthCommand.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = drx["XmlIskontoTutari3"];
                                        sthCommand.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = drx["XmlIskontoTutari4"];
                                        sthCommand.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = drx["XmlIskontoTutari5"];
                                        sthCommand.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = drx["XmlIskontoTutari6"];
                                        sthCommand.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = drx["XmlVergiOrani"];
                                        sthCommand.Parameters.Add(new SqlParameter("@SatirNumarasi", SqlDbType.Int)).Value = say;
                                        // For this one supplier, the line VAT is sent as 0.
                                        if (vergiTcKimlikNo == "1790617537")
                                            sthCommand.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = 0;
                                        else
                                            sthCommand.Parameters.Add(new SqlParameter("@VergiTutari", SqlDbType.Decimal)).Value = drx["XmlVergiTutari"];
                                        sthCommand.Parameters.Add(new SqlParameter("@SatirNotu", SqlDbType.NVarChar)).Value = drx["XmlSatirNot1"];
                                        sthCommand.Parameters.Add(new SqlParameter("@SatirAciklamasi", SqlDbType.NVarChar)).Value = drx["XmlUrunAciklama"];

                                        sthCommand.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;

                                        sthCommand.ExecuteNonQuery();
                                        sthCommand.Parameters.Clear();
                                        sthCommand.Dispose();
                                        say++;
                                    }
                                }
                                else if (faturaTurValua != 1)
                                {

                                    #region [ Fatura Başlık Kaydet ]

                                    var msCommand = conn.CreateCommand();
                                    msCommand.CommandType = CommandType.StoredProcedure;
                                    msCommand.CommandTimeout = 60;
                                    msCommand.CommandText = "sp_Fatura_Kayit";
                                    msCommand.Transaction = trans;

                                    var stopFilterRecno = "";
                                    // No flag stops the outer loop here, so the reason comes from
                                    // the last TaxTotal that has a matching subtotal.
                                    foreach (var TaxTotals in dr.TaxTotals)
                                    {
                                        foreach (var TaxSubtotal in TaxTotals.TaxSubtotals)
                                        {
                                            if (TaxSubtotal.TaxAmount != null && TaxSubtotal.TaxAmount.Value == 0 && TaxSubtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu && !string.IsNullOrEmpty(TaxSubtotal.TaxCategory.TaxExemptionReason))
                                            {
                                                stopFilterRecno = TaxSubtotal.TaxCategory.TaxExemptionReason;
                                                break;
                                            }
                                        }
                                    }

                                    var paymentMeans = dr.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                    decimal iskonto1 = 0, iskonto2 = 0, iskonto3 = 0, iskonto4 = 0, iskonto5 = 0, iskonto6 = 0;
                                    var MalHizmetToplamTutari = new decimal(0);
                                    var IskontoTutari = new decimal(0);

                                    // A zero quantity counts as 1, so the amount is the unit price
                                    // itself: price 250 with quantity 0 gives 250.
                                    var ciroMiktar = (decimal)drx["XmlUrunMiktari"] == 0 ? new decimal(1) : (decimal)drx["XmlUrunMiktari"];

                                    IskontoTutari = (decimal)drx["XmlIskontoTutari1"] + (decimal)drx["XmlIskontoTutari2"] + (decimal)drx["XmlIskontoTutari3"] + (decimal)drx["XmlIskontoTutari4"] + (decimal)drx["XmlIskontoTutari5"] + (decimal)drx["XmlIskontoTutari6"];
                                    MalHizmetToplamTutari = (decimal)drx["XmlBirimFiyat"] * ciroMiktar;

                                    msCommand.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = Musteri_Unvan ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = dr.UUID ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = vergiTcKimlikNo ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = dr.ProfileID ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = dr.InvoiceTypeCode ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = dr.ID ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = dr.IssueDate ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@SthRecNumaralari", SqlDbType.NVarChar)).Value = "";
                                    msCommand.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = paymentMeans == null ? DBNull.Value : paymentMeans.PaymentDueDate;
                                    msCommand.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = ciroMiktar;
                                    msCommand.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = MalHizmetToplamTutari;
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = iskonto1 = Convert.ToDecimal(drx["XmlIskontoTutari1"]);
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = iskonto2 = Convert.ToDecimal(drx["XmlIskontoTutari2"]);
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = iskonto3 = Convert.ToDecimal(drx["XmlIskontoTutari3"]);
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = iskonto4 = Convert.ToDecimal(drx["XmlIskontoTutari4"]);
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = iskonto5 = Convert.ToDecimal(drx["XmlIskontoTutari5"]);
                                    msCommand.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = iskonto6 = Convert.ToDecimal(drx["XmlIskontoTutari6"]);
                                    msCommand.Parameters.Add(new SqlParameter("@KasaHizKodu", SqlDbType.NVarChar)).Value = drx["ErpUrunKodu"];
                                    msCommand.Parameters.Add(new SqlParameter("@KasaHizmet", SqlDbType.TinyInt)).Value = faturaTurValua;
                                    msCommand.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.TinyInt)).Value = 8;  //FaturaTuru = 8 --> Kasa Hizmeti
                                    msCommand.Parameters.Add(new SqlParameter("@EttNumarasiniKontrolEt", SqlDbType.Bit)).Value = recnogirildimi;
                                    msCommand.Parameters.Add(new SqlParameter("@SatirNumarasi", SqlDbType.Int)).Value = satir;
                                    // Only the first header written takes the document allowance total,
                                    // so it is counted once.
                                    if (satir == 0 && iskonto1 == 0 && iskonto2 == 0 && iskonto3 == 0 && iskonto4 == 0 && iskonto5 == 0 && iskonto6 == 0)
                                        msCommand.Parameters["@IskontoTutari1"].Value = dr.LegalMonetaryTotal != null && dr.LegalMonetaryTotal.AllowanceTotalAmount != null && dr.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? dr.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                    msCommand.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = drx["XmlVergiOrani"];
                                    // The line's VAT goes to the bucket for its rate of 0, 1, 8 or
                                    // 18. Any other rate leaves all four at 0.
                                    msCommand.Parameters.Add(new SqlParameter("@VergiTutari1", SqlDbType.Decimal)).Value = (decimal)drx["XmlVergiOrani"] == 0 ? (decimal)drx["XmlVergiTutari"] : 0;
                                    msCommand.Parameters.Add(new SqlParameter("@VergiTutari2", SqlDbType.Decimal)).Value = (decimal)drx["XmlVergiOrani"] == 1 ? (decimal)drx["XmlVergiTutari"] : 0;
                                    msCommand.Parameters.Add(new SqlParameter("@VergiTutari3", SqlDbType.Decimal)).Value = (decimal)drx["XmlVergiOrani"] == 8 ? (decimal)drx["XmlVergiTutari"] : 0;
                                    msCommand.Parameters.Add(new SqlParameter("@VergiTutari4", SqlDbType.Decimal)).Value = (decimal)drx["XmlVergiOrani"] == 18 ? (decimal)drx["XmlVergiTutari"] : 0;
                                    // Payable for this line alone: gross less its six discounts,
                                    // plus its VAT.
                                    msCommand.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = (MalHizmetToplamTutari - IskontoTutari) + Convert.ToDecimal(drx["XmlVergiTutari"]);
                                    msCommand.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = dr.DocumentCurrencyCode.Name ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = dr.Notes != null && dr.Notes.Count > 0 && dr.Notes.ElementAtOrDefault(0) != null ? dr.Notes[0] : DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = dr.Notes != null && dr.Notes.Count > 0 && dr.Notes.ElementAtOrDefault(1) != null ? dr.Notes[1] : DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = dr.Notes != null && dr.Notes.Count > 0 && dr.Notes.ElementAtOrDefault(2) != null ? dr.Notes[2] : DBNull.Value;
                                    msCommand.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = stopFilterRecno ?? (object)DBNull.Value;
                                    msCommand.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                    var retval = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                    retval.Direction = ParameterDirection.Output;
                                    msCommand.Parameters.Add(retval);

                                    msCommand.ExecuteNonQuery();

                                    // The returned id is kept for the CARI_HESAP_HAREKETLERI part
                                    // of the totals check; null becomes 0.
                                    recnolar.Add((msCommand.Parameters["@DonusDegeri"].Value ?? 0).ToString());


                                    msCommand.Parameters.Clear();
                                    msCommand.Dispose();
                                    // Advances the header counter that is sent as @SatirNumarasi
                                    // and that gates the allowance fallback.
                                    satir++;
                                    #endregion

                                }
                            }
                            #endregion

                            // Suppliers listed in this comma-separated setting skip the comparison
                            // of ERP and XML totals.
                            var tutarKontrolEdilmeyecekVknler = Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',');
                            if (!tutarKontrolEdilmeyecekVknler.Contains(vergiTcKimlikNo))
                            {
                                decimal stoplamMybrutKbrut = 0;
                                decimal stoplamMyIskTut = 0;
                                decimal stoplamMyVergi = 0;
                                decimal stoplamMytuta = 0;

                                decimal sumTutarXC = 0;
                                decimal sumIskontoXC = 0;
                                decimal sumVergiXC = 0;
                                decimal sumPayableXC = 0;

                                decimal sumIskontoXC1 = 0;

                                // An empty recnolar is replaced so the IN lists below are never
                                // empty.
                                var onidursOrdersList = string.Join(",", recnolar);
                                if (string.IsNullOrEmpty(onidursOrdersList)) onidursOrdersList = "''";
                                #region [ Stok hareketlerind ki toplam tutar ]

                                var erpToplamKomutu = conn.CreateCommand();
                                erpToplamKomutu.CommandType = CommandType.Text;
                                erpToplamKomutu.CommandText = @"SELECT ";
                                erpToplamKomutu.CommandText += "(";
                                // Gross total: the stock rows linked to header onid plus the
                                // account rows of the other headers. The > 0 test keeps an onid of
                                // 0 from matching unlinked rows.
                                erpToplamKomutu.CommandText += "isnull((SELECT sum(isnull(sth_tutar,0)) FROM STOK_HAREKETLERI with (nolock) WHERE sth_fat_recid_recno > 0 and sth_fat_recid_recno = " + onid + "),0)";
                                erpToplamKomutu.CommandText += " + ";
                                erpToplamKomutu.CommandText += "isnull((SELECT sum(isnull(cha_aratoplam,0)) FROM CARI_HESAP_HAREKETLERI SH with (nolock) WHERE cha_RECno in (" + onidursOrdersList + ")),0)";
                                erpToplamKomutu.CommandText += ")";
                                erpToplamKomutu.Transaction = trans;
                                stoplamMybrutKbrut = Convert.ToDecimal(erpToplamKomutu.ExecuteScalar());
                                erpToplamKomutu.Dispose();
                                // XML gross to compare against; LegalMonetaryTotal and
                                // LineExtensionAmount must be present here.
                                sumTutarXC = dr.LegalMonetaryTotal.LineExtensionAmount.Value;

                                erpToplamKomutu = conn.CreateCommand();
                                erpToplamKomutu.CommandType = CommandType.Text;
                                erpToplamKomutu.CommandText = @"SELECT ";
                                erpToplamKomutu.CommandText += "(";
                                // Discount total: the six sth_iskonto columns of the linked stock
                                // rows plus the six cha_ft_iskonto columns of the other headers.
                                erpToplamKomutu.CommandText += "isnull((SELECT sum(isnull(sth_iskonto1,0)) + sum(isnull(sth_iskonto2,0)) + sum(isnull(sth_iskonto3,0)) + sum(isnull(sth_iskonto4,0)) + sum(isnull(sth_iskonto5,0)) + sum(isnull(sth_iskonto6,0)) FROM STOK_HAREKETLERI with (nolock) WHERE sth_fat_recid_recno > 0 and sth_fat_recid_recno = " + onid + "), 0)";
                                erpToplamKomutu.CommandText += " + ";
                                erpToplamKomutu.CommandText += "isnull((SELECT sum(isnull(cha_ft_iskonto1,0)) + sum(isnull(cha_ft_iskonto2,0)) + sum(isnull(cha_ft_iskonto3,0)) + sum(isnull(cha_ft_iskonto4,0)) + sum(isnull(cha_ft_iskonto5,0)) + sum(isnull(cha_ft_iskonto6,0)) FROM CARI_HESAP_HAREKETLERI with (nolock) WHERE cha_RECno in (" + onidursOrdersList + ")),0)";
                                erpToplamKomutu.CommandText += ")";
                                erpToplamKomutu.Transaction = trans;
                                stoplamMyIskTut = Convert.ToDecimal(erpToplamKomutu.ExecuteScalar());
                                erpToplamKomutu.Dispose();

                                // XML line discounts: slots 0 to 5 of every line's allowance list.
                                sumIskontoXC = dr.InvoiceLines.Where((Line) => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum((Line) => Line.AllowanceCharges[0].Amount.Value) +
                                                                    dr.InvoiceLines.Where((Line) => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum((Line) => Line.AllowanceCharges[1].Amount.Value) +
                                                                    dr.InvoiceLines.Where((Line) => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum((Line) => Line.AllowanceCharges[2].Amount.Value) +
                                                                    dr.InvoiceLines.Where((Line) => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum((Line) => Line.AllowanceCharges[3].Amount.Value) +
                                                                    dr.InvoiceLines.Where((Line) => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum((Line) => Line.AllowanceCharges[4].Amount.Value) +
                                                                    dr.InvoiceLines.Where((Line) => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum((Line) => Line.AllowanceCharges[5].Amount.Value);

                                sumIskontoXC1 = dr.LegalMonetaryTotal != null && dr.LegalMonetaryTotal.AllowanceTotalAmount != null ? dr.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;

                                var belgeIskontoToplami = dr.AllowanceCharges != null && dr.AllowanceCharges.Count > 0 ? dr.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;

                                if (sumIskontoXC1 > 0 && belgeIskontoToplami > 0 && sumIskontoXC1 - belgeIskontoToplami > 0)
                                    sumIskontoXC += belgeIskontoToplami;

                                // With no line discounts at all, the allowance total itself
                                // becomes the expected discount.
                                if (sumIskontoXC == 0)
                                    sumIskontoXC = sumIskontoXC1;

                                erpToplamKomutu = conn.CreateCommand();
                                erpToplamKomutu.CommandType = CommandType.Text;
                                erpToplamKomutu.CommandText = @"SELECT ";
                                erpToplamKomutu.CommandText += "(";
                                // VAT total: sth_vergi of the linked stock rows plus cha_vergi1 to
                                // cha_vergi6 of the other headers.
                                erpToplamKomutu.CommandText += "isnull((SELECT sum(isnull(sth_vergi,0)) FROM STOK_HAREKETLERI with (nolock) WHERE sth_fat_recid_recno > 0 and sth_fat_recid_recno = " + onid + "),0)";
                                erpToplamKomutu.CommandText += " + ";
                                erpToplamKomutu.CommandText += "isnull((SELECT sum(isnull(cha_vergi1,0)) + sum(isnull(cha_vergi2,0)) + sum(isnull(cha_vergi3,0)) + sum(isnull(cha_vergi4,0)) + sum(isnull(cha_vergi5,0)) + sum(isnull(cha_vergi6,0)) FROM CARI_HESAP_HAREKETLERI SH with (nolock) WHERE cha_RECno in (" + onidursOrdersList + ")),0)";
                                erpToplamKomutu.CommandText += ")";
                                erpToplamKomutu.Transaction = trans;
                                stoplamMyVergi = Convert.ToDecimal(erpToplamKomutu.ExecuteScalar());
                                erpToplamKomutu.Dispose();

                                // Expected VAT sums every subtotal of the VAT type code that has
                                // an amount, whatever its rate.
                                foreach (var TaxTotals in dr.TaxTotals)
                                {
                                    foreach (var TaxSubtotal in TaxTotals.TaxSubtotals)
                                    {
                                        if (TaxSubtotal.TaxAmount != null && TaxSubtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                            sumVergiXC += TaxSubtotal.TaxAmount.Value;
                                    }
                                }

                                // ERP payable amount: gross less discounts plus VAT.
                                stoplamMytuta = stoplamMybrutKbrut - stoplamMyIskTut + stoplamMyVergi;

                                sumPayableXC = dr.LegalMonetaryTotal.PayableAmount.Value;


                                // Each of the four figures may differ from the XML by at most 0.5
                                // in either direction. An ERP gross of 100.30 against 100.00
                                // passes, but 100.60 throws, and the exception rolls back
                                // everything this invoice wrote through the transaction.
                                decimal Fatura_Tutari = Math.Abs(stoplamMybrutKbrut - sumTutarXC);
                                decimal Iskonto_Tutari = Math.Abs(stoplamMyIskTut - sumIskontoXC);
                                decimal Vergi_Tutari = Math.Abs(stoplamMyVergi - sumVergiXC);
                                decimal Toplam_Tutar = Math.Abs(stoplamMytuta - sumPayableXC);

                                if (Fatura_Tutari > 0.5M || Iskonto_Tutari > 0.5M || Vergi_Tutari > 0.5M || Toplam_Tutar > 0.5M)
                                    throw new Exception(OrtakMethodlar.TutarHataMesaji(dr.ID, Iskonto_Tutari, Fatura_Tutari, Vergi_Tutari, Toplam_Tutar));

                                #endregion
                            }
                            // The entity record is updated only after the ERP commit.
                            trans.Commit();
                            trans.Dispose();

                            item.Erpye_Aktarildi_Mi = true;
                            if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                            {
                                item.Arsivlendi_Mi = true;
                            }
                            item.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                            // Saved after each invoice, so earlier invoices stay flagged even if a
                            // later one fails.
                            lanraVoEnt.SaveChanges();
                            aktarilanlar.Add(item.Id);
                            #endregion

                        }
                        else
                        {
                            // With a null model nothing was written, so this rollback only ends
                            // the transaction.
                            trans.Rollback();
                            trans.Dispose();
                        }

                    }
                    catch (Exception ex)
                    {
                        // SqlTransaction.Connection becomes null once the transaction has been
                        // committed or rolled back, so this rolls back only a transaction still
                        // open. A failure after Commit leaves the ERP rows in place.
                        if (trans.Connection != null)
                            trans.Rollback();
                        trans.Dispose();
                        // The error is logged with the ETTN and supplier number, and the setting
                        // decides the logger's first argument. Either way, the loop continues with
                        // the next invoice.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync) Logger.WriteLineError(true, $"Ettn Numarası : {item.Ettn_Numarasi} -- VknTckn : {vergiTcKimlikNo}", ex);
                        else Logger.WriteLineError(false, $"Ettn Numarası : {item.Ettn_Numarasi} -- VknTckn : {vergiTcKimlikNo}", ex);
                    }
                }

                // Reached after every invoice has been tried, whether or not each one succeeded,
                // so the completion message does not mean all were exported.
                frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);

                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                // Reached for failures outside a single invoice, such as opening the connection or
                // loading the entities.
                frmIslemBilgisi.Dispose();
                hatamiVar = false;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
            finally
            {
                // Closes the shared connection on every exit; each transaction was already ended
                // inside the loop.
                if (conn != null && conn.State != ConnectionState.Closed)
                    conn.Close();

                conn = null;

                if (hatamiVar)
                    frmIslemBilgisi.Dispose();

                // Re-enables the caller and refills the invoice grid behind a wait box, so
                // exported rows show their new state.
                form.Enabled = true;
                using (Classes.LutfenBekleyiniz bekle = new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...")) ucGelenFatura.GridiDoldur();
            }
        }
    }
}
