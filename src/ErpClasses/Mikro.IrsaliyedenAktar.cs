/*
 * Moves selected incoming e-invoices into the Mikro ERP. Each invoice is matched to unbilled
 * delivery-note stock movements in STOK_HAREKETLERI, saved through the sp_Fatura_Kayit procedure,
 * and the matched movements are then linked to it. For each invoice the public method loads the
 * UBL XML and maps lines and supplier through OrtakMethodlar. It then builds a parameterised LIKE
 * search from the despatch references, using BelgeNoParametresiEkle to add the parameters, and
 * falls back to a number the user types. All ERP work for one invoice runs in its own
 * SqlTransaction on a single shared connection. It is committed only when ERP and e-invoice totals
 * agree within 0.5, unless the supplier VKN is on a skip list, and is otherwise rolled back and
 * logged while the loop goes on. After each commit the local entity is flagged and saved, and at
 * the end the grid is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Tools;
using System.Data.SqlClient;
using selveLin.Forms;
using System.Data;
using selveLin.Classes;
using System.Xml;

namespace selveLin.ErpClasses
{
    public partial class Mikro
    {
        /// <summary>
        /// Runs on the UI thread. The calling form is disabled and message boxes can appear in the
        /// middle of the loop, so a single invoice can stop and wait for the user. ucGelenFatura is
        /// used only at the end to refill its grid. lanraVoEnt supplies both the local invoice rows
        /// and the context that later saves their flags.
        /// </summary>
        public void IrsaliyedenAktar(ucCommonGrid ucGelenFatura, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList)
        {
            // Keeps rows that are ticked in Secili and whose ErpyeAktarildiMi text is not "EVET".
            // Rows answered with CevapTipleri.Red are also dropped unless
            // EfaturaRedEdilenFaturalarErpyeAlinsin lets rejected invoices through. The casts
            // expect the cells to hold int and bool values. The Id cell supplies the key matched
            // against eF_Gelen_Faturalar further down.
            List<int> faturaIdleri = gvDocumentList.Rows
                .Where(c => (Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != (int)CevapTipleri.Red) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET")
                .Select(c => (int)c.Cells["Id"].Value).ToList();

            // With nothing selected, the method only warns. The form is not disabled and no
            // connection is created.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Incremented only for invoices whose XML produced an Invoice, so it can end below
                // the total shown in the progress text.
                int urunSayaci = 0;
                // Stays disabled for the whole run and is re-enabled in finally, whatever happens
                // inside.
                form.Enabled = false;
                // A progress window that is updated per invoice, hidden around dialogs and shown
                // again afterwards.
                frmIslemBilgisi frmIslemBilgisi = new frmIslemBilgisi();
                frmIslemBilgisi.SetValues("İşlem başlıyor", 0, true);

                // Cleared by the outer catch after it has already disposed the progress form, so
                // finally does not dispose it a second time.
                bool showMessageBox = true;
                // Collects the local ids of invoices that were committed to the ERP during this
                // run.
                List<int> faturaIdleriTemp = new List<int>();
                // One connection serves every invoice, and each invoice gets its own transaction
                // on it. A failure therefore undoes only that invoice, not the ones committed
                // before it.
                SqlConnection conn1 = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));

                try
                {
                    // A failure to open lands in the outer catch, so the loop never starts.
                    conn1.Open();

                    // Loads all selected invoices in one query; Contains over the id list becomes
                    // an IN list in the generated SQL.
                    List<eF_Gelen_Faturalar> eF_Gelen_Faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();

                    foreach (var item in eF_Gelen_Faturalar)
                    {
                        // Declared before the try so the catch can put the supplier VKN in the log
                        // line. It stays empty if the failure happens before it is read from the
                        // XML.
                        string vktcKodu = "";
                        // SqlClient requires every command on a connection with a pending local
                        // transaction to have its Transaction property set. That is why each
                        // command below assigns trans.
                        SqlTransaction trans = conn1.BeginTransaction();

                        try
                        {
                            XmlDocument XMLBelgesi = new XmlDocument();
                            // With no resolver, external DTDs and entities referenced by the XML
                            // are not fetched during Load.
                            XMLBelgesi.XmlResolver = null;

                            string xmlDosyaYolu = item.Xml_Dosya_Yolu;

                            // When the row has no stored path but has a positive XML file id, the
                            // file is fetched by that id and the ETTN. Item2 of the first returned
                            // tuple is then used as the path.
                            if (string.IsNullOrEmpty(xmlDosyaYolu) && item.Xml_Dosya_Id > 0 && item.Xml_Dosya_Id != null)
                            {
                                List<Tuple<int, string>> tuples = new List<Tuple<int, string>>();
                                tuples.Add(new Tuple<int, string>((int)item.Xml_Dosya_Id, item.Ettn_Numarasi));
                                var xmlDosyalari = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, tuples);
                                xmlDosyaYolu = xmlDosyalari[0].Item2;
                            }

                            // Load takes a path or URI. An empty path or a missing file throws,
                            // which lands in the inner catch, so this invoice is logged and
                            // skipped.
                            XMLBelgesi.Load(xmlDosyaYolu);

                            // A null result skips the invoice silently. The transaction is then
                            // rolled back in the else branch below.
                            Invoice fatura = XmliModeleDonustur.FaturayaDonustur(XMLBelgesi);

                            if (fatura != null)
                            {
                                // The supplier's VKN/TCKN. It selects the special matching rules
                                // below and is checked against the amount-check skip list.
                                vktcKodu = OrtakMethodlar.VknTcknGetirSupplierParty(fatura);
                                // Filled by the delivery-note queries. For return invoices it
                                // stays empty, which makes the condition at the header step fail.
                                DataTable sip = new DataTable();
                                urunSayaci++;
                                // The percentage uses integer division; for example, the 3rd of 8
                                // invoices shows 3*100/8 = 37.
                                frmIslemBilgisi.SetValues("Erp'ye aktarılıyor " + item.Fatura_Numarasi + "  " + urunSayaci + "/" + eF_Gelen_Faturalar.Count(), urunSayaci * 100 / eF_Gelen_Faturalar.Count, true);
                                bool stokOlmayanVarMi = false;
                                // Maps invoice lines and the supplier to ERP codes inside the same
                                // transaction. Item1 is the line table later split by FaturaTuru,
                                // and Item2 is the ERP cari code used to filter stock movements.
                                var eslestirmeler = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Mikro, lanraVoEnt, vktcKodu, fatura, conn1, trans, frmIslemBilgisi, true, out stokOlmayanVarMi);

                                // When some line has no matching stock item, this invoice's
                                // transaction is rolled back and the loop moves on, after the
                                // progress form is shown again.
                                if (stokOlmayanVarMi) { frmIslemBilgisi.Show(); trans.Rollback(); trans.Dispose(); continue; }

                                // Line rows carrying XmlBirimFiyat, XmlUrunMiktari, XmlVergiOrani,
                                // XmlVergiTutari and six XmlIskontoTutari columns, read in the
                                // total calculations below.
                                DataTable XMLSatirlari = eslestirmeler.Item1;
                                string cariKod = eslestirmeler.Item2;

                                bool erptekiIrsaliyeninTarihiUzerindenAraIsaretliMi = Ayarlar.EfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi;
                                // Only non-return invoices search for delivery notes. Return
                                // invoices skip the search with an empty sip and are refused at
                                // the header step.
                                if (fatura.InvoiceTypeCode != FaturaTipleri.IADE.ToString())
                                {
                                    string sthBelegeNotlari = "";
                                    List<SqlParameter> belgeNoParametreleri = new List<SqlParameter>();
                                    List<string> idListesi = null;
                                    // For this one VKN the delivery number is not taken from
                                    // despatch references. It is the second space-separated word
                                    // of the seventh note; for example, a note "IRS 12345 X" gives
                                    // "12345".
                                    if (vktcKodu == "5440606087")
                                    {
                                        var belNo = fatura.Notes[6].Split(' ').ToList();
                                        sthBelegeNotlari += "sth_belge_no like " + BelgeNoParametresiEkle(belgeNoParametreleri, belNo[1].ToString());
                                    }
                                    else
                                    {
                                        // Null or empty reference ids are dropped. With no
                                        // references the search text stays empty, no query runs,
                                        // and the user is asked for a number.
                                        idListesi = fatura.DespatchDocumentReferences == null ? new List<string>() : fatura.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList();

                                        // Each reference adds several OR terms: the raw id, a
                                        // variant built from its trailing digits and, for
                                        // 16-character ids, two slices of the invoice ID.
                                        foreach (var id in idListesi)
                                        {
                                            string modifiedIrsaliyeNo = id;
                                            List<char> rakamlar = new List<char>();

                                            // Peels digits off the end until it meets a non-digit
                                            // or the string is empty; LastOrDefault then returns
                                            // '\0', which is not a digit. Because the char came
                                            // from the end, its last index is the final position,
                                            // so Remove drops exactly one char. For example,
                                            // "ABC2023000123" leaves "ABC" and collects the digits
                                            // in reverse order.
                                            while (true)
                                            {
                                                char lastChar = modifiedIrsaliyeNo.LastOrDefault();
                                                if (char.IsDigit(lastChar))
                                                {
                                                    // Digits are gathered from right to left here; the
                                                    // Reverse below puts them back in reading order, for
                                                    // example "2023000123".
                                                    rakamlar.Add(lastChar);
                                                    modifiedIrsaliyeNo = modifiedIrsaliyeNo.Remove(modifiedIrsaliyeNo.LastIndexOf(lastChar));
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }

                                            // Silinen karakterlerin sıralamasını düzelt
                                            rakamlar.Reverse();

                                            string sondankinSayilar = "";
                                            // For this VKN the non-digit prefix left after
                                            // peeling, such as "ABC", is searched instead of the
                                            // trailing digits. Every other VKN uses the digits.
                                            if (vktcKodu == "8380037658")
                                                sondankinSayilar = modifiedIrsaliyeNo;
                                            else
                                                sondankinSayilar = string.Join(string.Empty, rakamlar);

                                            // The first term has no leading OR, so the text placed
                                            // inside the query's parentheses stays valid SQL.
                                            if (sthBelegeNotlari.Length == 0)
                                            {
                                                // DespatchNoIsDocumentNo picks the column: the text
                                                // sth_belge_no or sth_evrakno_sira. Every term built
                                                // for one invoice uses the same column.
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                    sthBelegeNotlari += "sth_belge_no like " + BelgeNoParametresiEkle(belgeNoParametreleri, id);
                                                else
                                                    sthBelegeNotlari += "sth_evrakno_sira like " + BelgeNoParametresiEkle(belgeNoParametreleri, id);
                                            }
                                            else
                                            {
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                    sthBelegeNotlari += " OR sth_belge_no like " + BelgeNoParametresiEkle(belgeNoParametreleri, id);
                                                else
                                                    sthBelegeNotlari += " OR sth_evrakno_sira like " + BelgeNoParametresiEkle(belgeNoParametreleri, id);
                                            }

                                            // Skipped when the chosen part is empty, for example
                                            // an id that ends in a non-digit for an ordinary VKN.
                                            if (sondankinSayilar.Length > 0)
                                            {
                                                // VKNs on this list keep leading zeros, so "000045"
                                                // is searched exactly as it is.
                                                if (Ayarlar.BasindakiSifirlarinKaldirilmayacagiVknler.Contains(vktcKodu))
                                                {
                                                    if (Ayarlar.DespatchNoIsDocumentNo)
                                                        sthBelegeNotlari += " OR sth_belge_no like " + BelgeNoParametresiEkle(belgeNoParametreleri, sondankinSayilar);
                                                    else
                                                        sthBelegeNotlari += " OR sth_evrakno_sira like " + BelgeNoParametresiEkle(belgeNoParametreleri, sondankinSayilar);
                                                }
                                                else if (Ayarlar.SonundakiSifirlarinKaldirilmayacagiVknler.Contains(vktcKodu))
                                                {
                                                    // On the trailing-zero list with the document-number
                                                    // column, a part longer than 6 chars loses only its
                                                    // last char, so "0004500" becomes "000450". Shorter
                                                    // parts lose all trailing zeros, so "000450" becomes
                                                    // "00045".
                                                    if (Ayarlar.DespatchNoIsDocumentNo)
                                                    {
                                                        if (sondankinSayilar.Length > 6)
                                                            sthBelegeNotlari += " OR sth_belge_no like " + BelgeNoParametresiEkle(belgeNoParametreleri, sondankinSayilar.Substring(0, sondankinSayilar.Length - 1));
                                                        else
                                                            sthBelegeNotlari += " OR sth_belge_no like " + BelgeNoParametresiEkle(belgeNoParametreleri, sondankinSayilar.TrimEnd('0'));
                                                    }
                                                    else
                                                        sthBelegeNotlari += " OR sth_evrakno_sira like " + BelgeNoParametresiEkle(belgeNoParametreleri, sondankinSayilar.TrimEnd('0'));
                                                }
                                                else
                                                {
                                                    // Default rule: leading zeros are stripped. For
                                                    // sth_belge_no the result is padded back to 6
                                                    // digits, so "00000045" becomes "000045"; for
                                                    // sth_evrakno_sira it stays "45".
                                                    if (Ayarlar.DespatchNoIsDocumentNo)
                                                        sthBelegeNotlari += " OR sth_belge_no like " + BelgeNoParametresiEkle(belgeNoParametreleri, sondankinSayilar.TrimStart('0').PadLeft(6, '0'));
                                                    else
                                                        sthBelegeNotlari += " OR sth_evrakno_sira like " + BelgeNoParametresiEkle(belgeNoParametreleri, sondankinSayilar.TrimStart('0'));
                                                }
                                            }

                                            // A 16-character reference adds slices of the
                                            // invoice's own ID, not of the reference. For example,
                                            // the ID "ABC2023000000123" yields "000123" (positions
                                            // 10–15) for sth_belge_no, or "000000123" trimmed to
                                            // "123" (positions 7–15) for sth_evrakno_sira.
                                            if (id.Length == 16)
                                            {
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                    sthBelegeNotlari += " OR sth_belge_no like " + BelgeNoParametresiEkle(belgeNoParametreleri, fatura.ID.Substring(10, 6));
                                                else
                                                    sthBelegeNotlari += " OR sth_evrakno_sira like " + BelgeNoParametresiEkle(belgeNoParametreleri, fatura.ID.Substring(7, 9).TrimStart('0'));
                                            }
                                        }
                                    }

                                    // Still empty when the first query below is built, so its date
                                    // term compares sth_tarih with an empty string.
                                    string sorgu1Tarih = "";
                                    // Runs only if at least one LIKE term was built. Rows must
                                    // have sth_tip = 0 and no invoice link (sth_fat_recid_recno
                                    // null or 0), and must belong to the matched cari code.
                                    if (sthBelegeNotlari.Length > 0)
                                    {
                                        SqlCommand cmd1 = conn1.CreateCommand();
                                        cmd1.CommandType = CommandType.Text;
                                        // SthVergiOrani maps sth_vergi_pntr to a rate: 0 or 1 give
                                        // 0, 2 gives 1, 3 gives 8, 4 gives 18, and anything else
                                        // gives 0. SthFiyat is amount per unit, or 0 when the
                                        // quantity is not positive. IrsaliyeNumarasi prefers
                                        // sth_belge_no, then sth_evrakno_sira cast to text. The OR
                                        // terms are spliced in as text, but their values go as
                                        // @BelgeNoN parameters.
                                        cmd1.CommandText = "SELECT SH.sth_RECno as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, " +
                                                           "S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, " +
                                                           "case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad " +
                                                           "when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, " +
                                                           "ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, " +
                                                           "case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, " +
                                                           "SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, " +
                                                           "case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi " +
                                                           "FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and (sth_fat_recid_recno is null or sth_fat_recid_recno = 0) and sth_cari_kodu = @CariKod and (" + sthBelegeNotlari + ") and sth_tarih>='" + sorgu1Tarih + "'";
                                        // A null cari code is sent as an empty string rather than
                                        // DBNull.
                                        cmd1.Parameters.Add(new SqlParameter("@CariKod", SqlDbType.NVarChar)).Value = cariKod ?? "";
                                        // Adds the @BelgeNo0, @BelgeNo1… parameters created
                                        // together with the terms. Each name in the text has a
                                        // matching parameter because the helper returns the exact
                                        // name it added.
                                        cmd1.Parameters.AddRange(belgeNoParametreleri.ToArray());
                                        cmd1.Transaction = trans;
                                        SqlDataAdapter da = new SqlDataAdapter(cmd1);
                                        // Fill adds rows to sip inside trans. When nothing
                                        // matches, sip keeps zero rows and the prompt below
                                        // follows.
                                        da.Fill(sip);
                                    }

                                    // Distinct delivery numbers joined with commas; for example,
                                    // two rows "A1" and one row "A2" give "A1,A2".
                                    string irsaliyeNumarasi = sip != null && sip.Rows.Count > 0 ? string.Join(",", sip.AsEnumerable().Select(x => (string)x["IrsaliyeNumarasi"]).Distinct().ToList()) : "";
                                    string girilecekNo = "";
                                    // No matching movement was found. The progress form is hidden
                                    // so the dialogs are not covered, and the user may type a
                                    // delivery number.
                                    if (sip == null || sip.Rows.Count == 0)
                                    {
                                        // Set when the user declines either dialog. It selects the
                                        // cancel message and leads to the rollback below.
                                        bool avetItemeTiklandiMi = false;
                                        frmIslemBilgisi.Hide();
                                        if (MessageBox.Show(fatura.ID + " no'lu faturaya ait " + irsaliyeNumarasi + " No'lu irsaliye bulunamadı!" + "\n" + "İrsaliye numarası girmek istiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                        {
                                            frmIrsaliyeNumarasi frmIrsaliyeNumarasi = new frmIrsaliyeNumarasi();
                                            if (frmIrsaliyeNumarasi.ShowDialog() == DialogResult.OK)
                                            {
                                                sorgu1Tarih = Convert.ToDateTime(fatura.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(4, 4) + "-" + Convert.ToDateTime(fatura.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(2, 2) + "-" + Convert.ToDateTime(fatura.IssueDate).AddDays(-40).ToShortDateString().Replace(".", "").Substring(0, 2);
                                                girilecekNo = frmIrsaliyeNumarasi.IrsaliyeNumarasi;

                                                SqlCommand cmd1 = conn1.CreateCommand();
                                                cmd1.CommandType = CommandType.Text;

                                                // The invoice's IssueDate text converted with the
                                                // current culture; it bounds the date window of the
                                                // manual search.
                                                var aktarimTarihi = Convert.ToDateTime(fatura.IssueDate);
                                                // With the document-number column, the window starts
                                                // 40 days before the invoice date. With
                                                // sth_evrakno_sira, only movements dated on or after
                                                // the invoice date match.
                                                if (Ayarlar.DespatchNoIsDocumentNo)
                                                    cmd1.CommandText = "SELECT SH.sth_RECno as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, " +
                                                           "S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, " +
                                                           "case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad " +
                                                           "when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, " +
                                                           "ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, " +
                                                           "case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, " +
                                                           "SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, " +
                                                            "case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi " +
                                                           "FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and (sth_fat_recid_recno is null or sth_fat_recid_recno = 0) and sth_cari_kodu = @CariKod and (sth_belge_no like @IrsaliyeNumarasi )  and sth_tarih>=DATEADD(day,-40, @AktarimTarihi)";
                                                else
                                                    cmd1.CommandText = "SELECT SH.sth_RECno as SthRecNo, S.sto_birim1_katsayi, S.sto_birim2_katsayi, S.sto_birim3_katsayi, " +
                                                           "S.sto_birim4_katsayi, SH.sth_stok_kod as ErpUrunKodu, S.sto_isim as StoIsim, " +
                                                           "case when SH.sth_birim_pntr = 1 then S.sto_birim1_ad when SH.sth_birim_pntr = 2 then S.sto_birim2_ad " +
                                                           "when SH.sth_birim_pntr = 3 then S.sto_birim3_ad when SH.sth_birim_pntr = 4 then S.sto_birim4_ad else '' end as ErpBirimKod, " +
                                                           "ISNULL(SH.sth_miktar, 0) as ErpUrunMiktari, case when SH.sth_miktar > 0 then (SH.sth_tutar / SH.sth_miktar) else 0 end as SthFiyat, " +
                                                           "case when (SH.sth_vergi_pntr = 0 or SH.sth_vergi_pntr = 1) then 0 when SH.sth_vergi_pntr = 2 then 1 when SH.sth_vergi_pntr = 3 then 8 when SH.sth_vergi_pntr = 4 then 18 else 0 end SthVergiOrani, " +
                                                           "SH.sth_vergi as SthVergiTutari, SH.sth_tutar SthTutar, SH.sth_iskonto1, SH.sth_iskonto2, SH.sth_iskonto3, SH.sth_iskonto4, SH.sth_iskonto5, SH.sth_iskonto6, " +
                                                            "case when len(SH.sth_belge_no) > 0 then SH.sth_belge_no when SH.sth_evrakno_sira > 0 then cast(SH.sth_evrakno_sira as nvarchar) else '' end as IrsaliyeNumarasi, SH.sth_tarih as IrsaliyeTarihi " +
                                                           "FROM STOK_HAREKETLERI SH with (nolock) INNER JOIN STOKLAR S with (nolock) ON SH.sth_stok_kod = S.sto_kod WHERE sth_tip=0 and (sth_fat_recid_recno is null or sth_fat_recid_recno = 0) and sth_cari_kodu = @CariKod and (sth_evrakno_sira like @IrsaliyeNumarasi )  and sth_tarih>=@AktarimTarihi";
                                                cmd1.Parameters.Add(new SqlParameter("@CariKod", SqlDbType.NVarChar)).Value = cariKod ?? "";
                                                // Wrapped in % so the typed text may appear anywhere
                                                // in the column; for example, "45" also matches
                                                // "000450".
                                                cmd1.Parameters.Add(new SqlParameter("@IrsaliyeNumarasi", SqlDbType.NVarChar)).Value = "%" + frmIrsaliyeNumarasi.IrsaliyeNumarasi + "%";
                                                cmd1.Parameters.Add(new SqlParameter("@AktarimTarihi", SqlDbType.DateTime)).Value = aktarimTarihi;
                                                cmd1.Transaction = trans;
                                                SqlDataAdapter da = new SqlDataAdapter(cmd1);
                                                // Rows go into the same sip table, so later steps
                                                // treat a manual match like an automatic one.
                                                da.Fill(sip);
                                                frmIrsaliyeNumarasi.Dispose();
                                            }
                                            else
                                                avetItemeTiklandiMi = true;
                                        }
                                        else
                                            avetItemeTiklandiMi = true;

                                        // A cancel gets its own message. A manual search that
                                        // still found nothing shows the not-found message again.
                                        if (avetItemeTiklandiMi)
                                            System.Windows.Forms.MessageBox.Show(fatura.ID + " no'lu faturaya ait irsaliye arama işlemi iptal edildi!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        else if (sip == null || sip.Rows.Count == 0)
                                            System.Windows.Forms.MessageBox.Show(fatura.ID + " no'lu faturaya ait " + irsaliyeNumarasi + " No'lu irsaliye bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        frmIslemBilgisi.Show();

                                        // In either case there are no movements to bill, so this
                                        // invoice's transaction is rolled back and the loop
                                        // continues with the next one.
                                        if (avetItemeTiklandiMi || sip == null || sip.Rows.Count == 0)
                                        {
                                            trans.Rollback();
                                            trans.Dispose(); continue;
                                        }
                                    }

                                    DateTime tarih = new DateTime();
                                    // The invoice date. Each distinct delivery date is compared
                                    // with it by year and month only, so a different day in the
                                    // same month never prompts.
                                    tarih = Convert.ToDateTime(fatura.IssueDate);
                                    // Distinct dates, so rows sharing a date are handled by one
                                    // prompt and one update.
                                    var irsaliyelerinTarihListesi = sip.AsEnumerable().Select(x => Convert.ToDateTime(x["IrsaliyeTarihi"])).Distinct().ToList();
                                    foreach (var irsaliyeTarih in irsaliyelerinTarihListesi)
                                    {
                                        string tarihSorgusu = "";
                                        // Both checks can apply; the same month in different years
                                        // still reports a year difference. A note from the
                                        // previous month of the same year adds only the month
                                        // line.
                                        if (irsaliyeTarih.Year != tarih.Year)
                                            tarihSorgusu += "ile irsaliyesi arasında yıl farkı vardır!" + "\n";
                                        if (irsaliyeTarih.Month != tarih.Month)
                                            tarihSorgusu += "ile irsaliyesi arasında ay farkı vardır!";

                                        if (tarihSorgusu.Length > 0)
                                        {
                                            var msgBox = MessageBox.Show(fatura.ID + " no'lu fatura " + tarihSorgusu + "\nFatura tarihi ile irsaliye tarihini eşitlemek istiyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                            if (msgBox == DialogResult.Yes)
                                            {
                                                SqlCommand cmd2 = conn1.CreateCommand();
                                                cmd2.CommandType = CommandType.Text;

                                                // Only rows with this date are moved. Their
                                                // sth_RECno values come from the query as integers
                                                // and are joined into the IN list. The update
                                                // happens inside trans, so it is undone if a later
                                                // step of this invoice fails.
                                                cmd2.CommandText = "update STOK_HAREKETLERI set sth_tarih = @SthTarih, sth_belge_tarih = @SthBelgeTarih, sth_malkbl_sevk_tarihi = @SthMalkblSevkTarihi where sth_tip=0 and sth_RECno in (" + string.Join(",", sip.AsEnumerable().Where(x => Convert.ToDateTime(x["IrsaliyeTarihi"]) == irsaliyeTarih).Select(x => x["SthRecNo"]).ToList()) + ")";
                                                cmd2.Transaction = trans;
                                                cmd2.Parameters.Add(new SqlParameter("@SthTarih", SqlDbType.DateTime)).Value = tarih;
                                                cmd2.Parameters.Add(new SqlParameter("@SthBelgeTarih", SqlDbType.DateTime)).Value = tarih;
                                                cmd2.Parameters.Add(new SqlParameter("@SthMalkblSevkTarihi", SqlDbType.DateTime)).Value = tarih;
                                                cmd2.ExecuteNonQuery();
                                                cmd2.Dispose();
                                            }
                                        }
                                    }
                                }

                                // The value returned by sp_Fatura_Kayit. It stays 0 if the
                                // procedure is not reached.
                                int faturaHareketRecNo = 0;
                                int faturaSayisi = 0;
                                bool ettnKontroluYapilsinMi = true;

                                // Joined further down into the IN list for CARI_HESAP_HAREKETLERI;
                                // when it is empty, "''" takes its place.
                                List<string> sthRecNumaralari = new List<string>();

                                // Requires a non-return invoice with at least one matched
                                // movement; otherwise the else branch refuses it.
                                if (fatura.InvoiceTypeCode != FaturaTipleri.IADE.ToString() && sip.Rows.Count > 0)
                                {
                                    SqlCommand cmd = conn1.CreateCommand();
                                    cmd.CommandType = CommandType.StoredProcedure;
                                    // Allows 60 seconds for the procedure instead of the default
                                    // command timeout.
                                    cmd.CommandTimeout = 60;
                                    cmd.CommandText = "sp_Fatura_Kayit";
                                    cmd.Transaction = trans;

                                    // Holds the first exemption reason found on a zero-amount KDV
                                    // subtotal. The break leaves only the inner loop, so the flag
                                    // is what stops later TaxTotals from overwriting the reason.
                                    string vRGUİSTİSNAMUAFİYETSEBEBİ = "";
                                    bool vRGUİSTİSNAMUAFİYETSEBEBİBOŞMU = true;
                                    if (fatura.TaxTotals != null)
                                    {
                                        foreach (TaxTotal TaxTotal in fatura.TaxTotals)
                                        {
                                            if (TaxTotal.TaxSubtotals != null && TaxTotal.TaxSubtotals.Count > 0)
                                            {
                                                foreach (TaxSubtotal TaxSubtotal in TaxTotal.TaxSubtotals)
                                                {
                                                    if (TaxSubtotal.TaxAmount != null && TaxSubtotal.TaxAmount.Value == 0 && (TaxSubtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu) && !string.IsNullOrEmpty(TaxSubtotal.TaxCategory.TaxExemptionReason) && vRGUİSTİSNAMUAFİYETSEBEBİBOŞMU)
                                                    {
                                                        vRGUİSTİSNAMUAFİYETSEBEBİ = TaxSubtotal.TaxCategory.TaxExemptionReason;
                                                        vRGUİSTİSNAMUAFİYETSEBEBİBOŞMU = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The first payment means that carries a due date; if there is
                                    // none, @VadeTarihi gets DBNull.
                                    var vadeTarihi = fatura.PaymentMeans.Where(c => !string.IsNullOrEmpty(c.PaymentDueDate)).FirstOrDefault();

                                    decimal iskonto1 = 0, iskonto2 = 0, iskonto3 = 0, iskonto4 = 0, iskonto5 = 0, iskonto6 = 0;
                                    // Header parameters: null strings become DBNull. The stock
                                    // movement numbers go as a distinct comma-separated list, for
                                    // example "101,102".
                                    cmd.Parameters.Add(new SqlParameter("@ErpCariKodu", SqlDbType.NVarChar)).Value = (object)cariKod ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@EttnNumarasi", SqlDbType.NVarChar)).Value = (object)fatura.UUID ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@VknTckn", SqlDbType.NVarChar)).Value = (object)vktcKodu ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaProfili", SqlDbType.NVarChar)).Value = (object)fatura.ProfileID ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaTipi", SqlDbType.NVarChar)).Value = (object)fatura.InvoiceTypeCode ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaNumarasi", SqlDbType.NVarChar)).Value = (object)fatura.ID ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@FaturaTarihi", SqlDbType.DateTime)).Value = (object)fatura.IssueDate ?? DBNull.Value;
                                    cmd.Parameters.Add(new SqlParameter("@SthRecNumaralari", SqlDbType.NVarChar)).Value = string.Join(",", sip == null || sip.Rows.Count == 0 ? new List<string>() : sip.AsEnumerable().Select(x => x["SthRecNo"].ToString()).Distinct().ToList());
                                    cmd.Parameters.Add(new SqlParameter("@VadeTarihi", SqlDbType.DateTime)).Value = vadeTarihi == null ? DBNull.Value : vadeTarihi.PaymentDueDate;
                                    // The header call always sends quantity 0.
                                    cmd.Parameters.Add(new SqlParameter("@MalHizmetMiktar", SqlDbType.Decimal)).Value = 0;
                                    decimal malHizmetTutari = 0;
                                    decimal iskTutari = 0;

                                    // Splits the mapped lines by FaturaTuru: RowVar1 holds Normal
                                    // lines and RowVar2 every other kind. When any other kind
                                    // exists, goods total, discounts, VAT and payable amount are
                                    // rebuilt from the Normal lines only. Otherwise they come
                                    // straight from the invoice XML.
                                    DataRow[] RowVar1 = XMLSatirlari.Select("FaturaTuru = " + (int)FaturaTurleri.Normal);
                                    DataRow[] RowVar2 = XMLSatirlari.Select("FaturaTuru <> " + (int)FaturaTurleri.Normal);

                                    if (RowVar2.Count() > 0)
                                    {
                                        // For example, Normal lines of 10 × 50 and 2 × 250 give
                                        // 1000. iskTutari adds all six discount columns of the
                                        // same lines.
                                        malHizmetTutari = RowVar1.Sum(x => (decimal)x["XmlBirimFiyat"] * (decimal)x["XmlUrunMiktari"]);
                                        iskTutari = RowVar1.Sum(x => (decimal)x["XmlIskontoTutari1"] + (decimal)x["XmlIskontoTutari2"] + (decimal)x["XmlIskontoTutari3"] + (decimal)x["XmlIskontoTutari4"] + (decimal)x["XmlIskontoTutari5"] + (decimal)x["XmlIskontoTutari6"]);
                                        cmd.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = malHizmetTutari;
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = iskonto1 = RowVar1.Sum(x => (decimal)x["XmlIskontoTutari1"]);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = iskonto2 = RowVar1.Sum(x => (decimal)x["XmlIskontoTutari2"]);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = iskonto3 = RowVar1.Sum(x => (decimal)x["XmlIskontoTutari3"]);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = iskonto4 = RowVar1.Sum(x => (decimal)x["XmlIskontoTutari4"]);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = iskonto5 = RowVar1.Sum(x => (decimal)x["XmlIskontoTutari5"]);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = iskonto6 = RowVar1.Sum(x => (decimal)x["XmlIskontoTutari6"]);
                                    }
                                    else
                                    {
                                        cmd.Parameters.Add(new SqlParameter("@MalHizmetToplamTutari", SqlDbType.Decimal)).Value = (fatura.LegalMonetaryTotal != null && fatura.LegalMonetaryTotal.LineExtensionAmount != null) ? fatura.LegalMonetaryTotal.LineExtensionAmount.Value : DBNull.Value;
                                        // Discount slot k is the sum, over all invoice lines, of
                                        // each line's k-th AllowanceCharge amount. Lines with
                                        // fewer charges or a null amount add nothing; for example,
                                        // lines with charges [5,2] and [3] give slot 1 = 8 and
                                        // slot 2 = 2.
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari1", SqlDbType.Decimal)).Value = iskonto1 = fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(0) != null && Lines.AllowanceCharges[0].Amount != null).Sum(Line1 => Line1.AllowanceCharges[0].Amount.Value);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari2", SqlDbType.Decimal)).Value = iskonto2 = fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(1) != null && Lines.AllowanceCharges[1].Amount != null).Sum(Line1 => Line1.AllowanceCharges[1].Amount.Value);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari3", SqlDbType.Decimal)).Value = iskonto3 = fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(2) != null && Lines.AllowanceCharges[2].Amount != null).Sum(Line1 => Line1.AllowanceCharges[2].Amount.Value);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari4", SqlDbType.Decimal)).Value = iskonto4 = fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(3) != null && Lines.AllowanceCharges[3].Amount != null).Sum(Line1 => Line1.AllowanceCharges[3].Amount.Value);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari5", SqlDbType.Decimal)).Value = iskonto5 = fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(4) != null && Lines.AllowanceCharges[4].Amount != null).Sum(Line1 => Line1.AllowanceCharges[4].Amount.Value);
                                        cmd.Parameters.Add(new SqlParameter("@IskontoTutari6", SqlDbType.Decimal)).Value = iskonto6 = fatura.InvoiceLines.Where(Lines => Lines.AllowanceCharges != null && Lines.AllowanceCharges.Count > 0 && Lines.AllowanceCharges.ElementAtOrDefault(5) != null && Lines.AllowanceCharges[5].Amount != null).Sum(Line1 => Line1.AllowanceCharges[5].Amount.Value);
                                    }
                                    // Still true here, since this is the single header call for
                                    // the invoice; it is cleared only after the call.
                                    cmd.Parameters.Add(new SqlParameter("@EttNumarasiniKontrolEt", SqlDbType.Bit)).Value = ettnKontroluYapilsinMi;
                                    cmd.Parameters.Add(new SqlParameter("@KasaHizKodu", SqlDbType.NVarChar)).Value = "";
                                    cmd.Parameters.Add(new SqlParameter("@KasaHizmet", SqlDbType.TinyInt)).Value = 0;
                                    // Fixed values for this header: no cash service code,
                                    // FaturaTuru MalHizmet and line number 0.
                                    cmd.Parameters.Add(new SqlParameter("@FaturaTuru", SqlDbType.TinyInt)).Value = (int)FaturaTurleri.MalHizmet;
                                    cmd.Parameters.Add(new SqlParameter("@SatirNumarasi", SqlDbType.Int)).Value = 0;
                                    // When all six slot sums are zero, a positive
                                    // AllowanceTotalAmount from the XML goes into slot 1. For
                                    // example, a document discount of 25 with no line discounts
                                    // sends 25 in @IskontoTutari1.
                                    if (iskonto1 == 0 && iskonto2 == 0 && iskonto3 == 0 && iskonto4 == 0 && iskonto5 == 0 && iskonto6 == 0) cmd.Parameters["@IskontoTutari1"].Value = fatura.LegalMonetaryTotal != null && fatura.LegalMonetaryTotal.AllowanceTotalAmount != null && fatura.LegalMonetaryTotal.AllowanceTotalAmount.Value > 0 ? fatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                    cmd.Parameters.Add(new SqlParameter("@VergiOrani", SqlDbType.Decimal)).Value = 0;
                                    // Four VAT buckets for the rates 0, 1, 8 and 18, sent as
                                    // @VergiTutari1 to @VergiTutari4. Amounts at any other rate
                                    // land in no bucket.
                                    decimal kdvTutari0 = 0; decimal kdvTutari1 = 0; decimal kdvTutari8 = 0; decimal kdvTutari18 = 0;
                                    if (RowVar2.Count() > 0)
                                    {
                                        foreach (var test in RowVar1)
                                        {
                                            // Normal lines are bucketed by XmlVergiOrani; for
                                            // example, a line with rate 18 and tax 90 adds 90 to
                                            // kdvTutari18.
                                            kdvTutari0 += ((decimal)test["XmlVergiOrani"] == 0) ? (decimal)test["XmlVergiTutari"] : 0;
                                            kdvTutari1 += ((decimal)test["XmlVergiOrani"] == 1) ? (decimal)test["XmlVergiTutari"] : 0;
                                            kdvTutari8 += ((decimal)test["XmlVergiOrani"] == 8) ? (decimal)test["XmlVergiTutari"] : 0;
                                            kdvTutari18 += ((decimal)test["XmlVergiOrani"] == 18) ? (decimal)test["XmlVergiTutari"] : 0;
                                        }
                                    }
                                    else
                                    {
                                        foreach (TaxTotal TaxTotal in fatura.TaxTotals)
                                        {
                                            // Only KDV subtotals count, and their amounts are
                                            // sorted into buckets by Percent. A null Percent fails
                                            // every equality, so such an amount falls into no
                                            // bucket.
                                            List<TaxSubtotal> TaxSubtotal = TaxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList();
                                            if (TaxSubtotal != null && TaxSubtotal.Count > 0)
                                            {
                                                foreach (TaxSubtotal item1 in TaxSubtotal)
                                                {
                                                    kdvTutari0 += item1.Percent == 0 && item1.Percent != null ? item1.TaxAmount.Value : 0;
                                                    kdvTutari1 += item1.Percent == 1 && item1.Percent != null ? item1.TaxAmount.Value : 0;
                                                    kdvTutari8 += item1.Percent == 8 && item1.Percent != null ? item1.TaxAmount.Value : 0;
                                                    kdvTutari18 += item1.Percent == 18 && item1.Percent != null ? item1.TaxAmount.Value : 0;
                                                }
                                            }
                                        }
                                    }
                                    cmd.Parameters.Add(new SqlParameter("@VergiTutari1", SqlDbType.Decimal)).Value = kdvTutari0;
                                    cmd.Parameters.Add(new SqlParameter("@VergiTutari2", SqlDbType.Decimal)).Value = kdvTutari1;
                                    cmd.Parameters.Add(new SqlParameter("@VergiTutari3", SqlDbType.Decimal)).Value = kdvTutari8;
                                    cmd.Parameters.Add(new SqlParameter("@VergiTutari4", SqlDbType.Decimal)).Value = kdvTutari18;
                                    // On the Normal-line path the payable amount is (goods −
                                    // discounts) + VAT, for example 1000 − 100 + 162 = 1062.
                                    // Otherwise it is the XML PayableAmount, or DBNull when that
                                    // is missing.
                                    if (RowVar2.Count() > 0)
                                        cmd.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = (malHizmetTutari - iskTutari) + RowVar1.Sum(x => (decimal)x["XmlVergiTutari"]);
                                    else
                                        cmd.Parameters.Add(new SqlParameter("@OdenecekTutar", SqlDbType.Decimal)).Value = (fatura.LegalMonetaryTotal != null && fatura.LegalMonetaryTotal.PayableAmount != null) ? fatura.LegalMonetaryTotal.PayableAmount.Value : DBNull.Value;
                                    // The currency is sent as the Name of the document currency
                                    // code.
                                    cmd.Parameters.Add(new SqlParameter("@ParaBirimi", SqlDbType.NVarChar)).Value = (object)fatura.DocumentCurrencyCode.Name ?? DBNull.Value;
                                    // Only the first three notes are passed; missing ones become
                                    // DBNull.
                                    cmd.Parameters.Add(new SqlParameter("@Not1", SqlDbType.NVarChar)).Value = fatura.Notes == null || fatura.Notes.Count <= 0 || fatura.Notes.ElementAtOrDefault(0) == null ? DBNull.Value : fatura.Notes[0];
                                    cmd.Parameters.Add(new SqlParameter("@Not2", SqlDbType.NVarChar)).Value = fatura.Notes == null || fatura.Notes.Count <= 0 || fatura.Notes.ElementAtOrDefault(1) == null ? DBNull.Value : fatura.Notes[1];
                                    cmd.Parameters.Add(new SqlParameter("@Not3", SqlDbType.NVarChar)).Value = fatura.Notes == null || fatura.Notes.Count <= 0 || fatura.Notes.ElementAtOrDefault(2) == null ? DBNull.Value : fatura.Notes[2];
                                    cmd.Parameters.Add(new SqlParameter("@VergiIstisnaMuafiyetSebebi", SqlDbType.NVarChar)).Value = (object)vRGUİSTİSNAMUAFİYETSEBEBİ ?? DBNull.Value;
                                    cmd.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar).Direction = ParameterDirection.ReturnValue;
                                    // An output parameter read back after execution. Its value is
                                    // written into sth_fat_recid_recno of the matched movements
                                    // and keys every ERP total query below.
                                    SqlParameter sqlParameter12 = new SqlParameter("@DonusDegeri", SqlDbType.Int);
                                    sqlParameter12.Direction = ParameterDirection.Output;
                                    cmd.Parameters.Add(sqlParameter12);
                                    cmd.ExecuteNonQuery();
                                    // A null value reads as 0.
                                    faturaHareketRecNo = (int)(cmd.Parameters["@DonusDegeri"].Value ?? 0);
                                    cmd.Parameters.Clear();
                                    cmd.Dispose();
                                    faturaSayisi++;
                                    ettnKontroluYapilsinMi = false;

                                    // Marks every matched movement as billed by this invoice, so
                                    // the unbilled filter of the search queries no longer returns
                                    // them.
                                    if (sip.Rows.Count > 0)
                                    {
                                        SqlCommand cmdSTOK_HAREKETLERI_UPDATE = conn1.CreateCommand();
                                        cmdSTOK_HAREKETLERI_UPDATE.CommandType = CommandType.Text;
                                        // The record number and the RECno values are integers
                                        // placed directly in the SQL text.
                                        cmdSTOK_HAREKETLERI_UPDATE.CommandText = "UPDATE STOK_HAREKETLERI SET sth_fat_recid_recno =" + faturaHareketRecNo + " where sth_RECno in (" + string.Join(",", sip == null || sip.Rows.Count == 0 ? new List<string>() : sip.AsEnumerable().Select(x => x["SthRecNo"].ToString()).Distinct().ToList()) + ")";
                                        cmdSTOK_HAREKETLERI_UPDATE.Transaction = trans;
                                        cmdSTOK_HAREKETLERI_UPDATE.ExecuteNonQuery();
                                        cmdSTOK_HAREKETLERI_UPDATE.Parameters.Clear();
                                        cmdSTOK_HAREKETLERI_UPDATE.Dispose();
                                    }
                                }
                                else
                                {
                                    // This invoice is rolled back and skipped. The remaining
                                    // selected invoices are still processed in this run.
                                    MessageBox.Show("İade faturası ve irsaliyesiz faturaların aktarımı yapılamamaktadır. İrsalisiz aktarmayı deneyiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    trans.Rollback();
                                    trans.Dispose(); continue;
                                }

                                // Amount checks run unless the supplier VKN is one of the
                                // comma-separated entries of this setting. Each entry must equal
                                // the VKN text exactly.
                                if (!Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(vktcKodu))
                                {
                                    #region Tutar kontrolleri
                                    decimal erpFaturaTutari = 0;
                                    decimal erpIskontoTutari = 0;
                                    decimal erpKdvTutari = 0;
                                    decimal erpOdenecekTutari = 0;
                                    decimal eFaturaTutari = 0;
                                    decimal eFaturaIskontoTutari = 0;
                                    decimal eFaturaKdvlerToplami = 0;
                                    decimal eFaturaOdenecekTutari = 0;

                                    string sthRecNolar = string.Join(",", sthRecNumaralari);
                                    // An empty list would leave "IN ()", which is not valid SQL;
                                    // "''" keeps the statement valid.
                                    if (string.IsNullOrEmpty(sthRecNolar)) sthRecNolar = "''";

                                    #region Erp fatura toplamları
                                    SqlCommand cmd = conn1.CreateCommand();
                                    cmd.CommandType = CommandType.Text;
                                    cmd.CommandText = "SELECT ";
                                    cmd.CommandText += "(";
                                    // ERP gross total: the sum of sth_tutar over movements linked
                                    // to the new invoice, plus cha_aratoplam of the listed
                                    // CARI_HESAP_HAREKETLERI rows. isnull turns an empty sum into
                                    // 0.
                                    cmd.CommandText += "isnull((SELECT sum(isnull(sth_tutar,0)) FROM STOK_HAREKETLERI with (nolock) WHERE sth_fat_recid_recno > 0 and sth_fat_recid_recno = " + faturaHareketRecNo + "),0)";
                                    cmd.CommandText += " + ";
                                    cmd.CommandText += "isnull((SELECT sum(isnull(cha_aratoplam,0)) FROM CARI_HESAP_HAREKETLERI SH with (nolock) WHERE cha_RECno in (" + sthRecNolar + ")),0)";
                                    cmd.CommandText += ")";
                                    cmd.Transaction = trans;

                                    // Runs inside trans, so it already sees the links written
                                    // above, before commit.
                                    erpFaturaTutari = Convert.ToDecimal(cmd.ExecuteScalar());
                                    cmd.Dispose();

                                    // Compared with the LineExtensionAmount from the XML.
                                    eFaturaTutari = fatura.LegalMonetaryTotal.LineExtensionAmount.Value;

                                    SqlCommand cmd1 = conn1.CreateCommand();
                                    cmd1.CommandType = CommandType.Text;
                                    cmd1.CommandText = "SELECT ";
                                    cmd1.CommandText += "(";
                                    // ERP discount: all six sth_iskonto columns of the linked
                                    // movements, plus the six cha_ft_iskonto columns of the listed
                                    // CARI rows.
                                    cmd1.CommandText += "isnull((SELECT sum(isnull(sth_iskonto1,0)) + sum(isnull(sth_iskonto2,0)) + sum(isnull(sth_iskonto3,0)) + sum(isnull(sth_iskonto4,0)) + sum(isnull(sth_iskonto5,0)) + sum(isnull(sth_iskonto6,0)) FROM STOK_HAREKETLERI with (nolock) WHERE sth_fat_recid_recno > 0 and sth_fat_recid_recno = " + faturaHareketRecNo + "), 0)";
                                    cmd1.CommandText += " + ";
                                    cmd1.CommandText += "isnull((SELECT sum(isnull(cha_ft_iskonto1,0)) + sum(isnull(cha_ft_iskonto2,0)) + sum(isnull(cha_ft_iskonto3,0)) + sum(isnull(cha_ft_iskonto4,0)) + sum(isnull(cha_ft_iskonto5,0)) + sum(isnull(cha_ft_iskonto6,0)) FROM CARI_HESAP_HAREKETLERI with (nolock) WHERE cha_RECno in (" + sthRecNolar + ")),0)";
                                    cmd1.CommandText += ")";
                                    cmd1.Transaction = trans;

                                    erpIskontoTutari = Convert.ToDecimal(cmd1.ExecuteScalar());
                                    cmd1.Dispose();

                                    // The e-invoice discount adds every line's first six
                                    // AllowanceCharge amounts, the same slots that were sent to
                                    // the procedure.
                                    eFaturaIskontoTutari = fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) +
                                                            fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) +
                                                            fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) +
                                                            fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) +
                                                            fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) +
                                                            fatura.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);

                                    // Document-level charges are added only when
                                    // AllowanceTotalAmount is positive and larger than them. For
                                    // example, AllowanceTotalAmount 150, line discounts 100 and
                                    // document charges 50 give 150 − 50 > 0, so the e-invoice
                                    // discount becomes 150.
                                    decimal faturaGenelIskontoTutari = fatura.LegalMonetaryTotal != null && fatura.LegalMonetaryTotal.AllowanceTotalAmount != null ? fatura.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
                                    decimal uygulanansDigerRakamlariToplamda = fatura.AllowanceCharges != null && fatura.AllowanceCharges.Count > 0 ? fatura.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                    if (faturaGenelIskontoTutari > 0 && uygulanansDigerRakamlariToplamda > 0 && (faturaGenelIskontoTutari - uygulanansDigerRakamlariToplamda) > 0)
                                        eFaturaIskontoTutari += uygulanansDigerRakamlariToplamda;
                                    // With no line discounts at all, AllowanceTotalAmount is used
                                    // instead, or 0 when it is missing.
                                    if (eFaturaIskontoTutari == 0) eFaturaIskontoTutari = faturaGenelIskontoTutari;

                                    SqlCommand cmd2 = conn1.CreateCommand();
                                    cmd2.CommandType = CommandType.Text;
                                    cmd2.CommandText = "SELECT ";
                                    cmd2.CommandText += "(";
                                    // ERP VAT: sth_vergi of the linked movements, plus cha_vergi1
                                    // to cha_vergi6 of the listed CARI rows.
                                    cmd2.CommandText += "isnull((SELECT sum(isnull(sth_vergi,0)) FROM STOK_HAREKETLERI with (nolock) WHERE sth_fat_recid_recno > 0 and sth_fat_recid_recno = " + faturaHareketRecNo + "),0)";
                                    cmd2.CommandText += " + ";
                                    cmd2.CommandText += "isnull((SELECT sum(isnull(cha_vergi1,0)) + sum(isnull(cha_vergi2,0)) + sum(isnull(cha_vergi3,0)) + sum(isnull(cha_vergi4,0)) + sum(isnull(cha_vergi5,0)) + sum(isnull(cha_vergi6,0)) FROM CARI_HESAP_HAREKETLERI SH with (nolock) WHERE cha_RECno in (" + sthRecNolar + ")),0)";
                                    cmd2.CommandText += ")";
                                    cmd2.Transaction = trans;

                                    erpKdvTutari = Convert.ToDecimal(cmd2.ExecuteScalar());
                                    cmd2.Dispose();

                                    // Adds every KDV subtotal across all TaxTotals whatever its
                                    // rate, unlike the four rate buckets sent to the procedure.
                                    foreach (TaxTotal TaxTotal1 in fatura.TaxTotals)
                                        foreach (TaxSubtotal TaxSubtotal in TaxTotal1.TaxSubtotals)
                                            if (TaxSubtotal.TaxAmount != null && TaxSubtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu) eFaturaKdvlerToplami += TaxSubtotal.TaxAmount.Value;

                                    // Derived rather than queried: gross − discount + VAT.
                                    erpOdenecekTutari = erpFaturaTutari - erpIskontoTutari + erpKdvTutari;
                                    eFaturaOdenecekTutari = fatura.LegalMonetaryTotal.PayableAmount.Value;

                                    // Absolute differences, so the ERP side being higher or lower
                                    // counts the same.
                                    decimal toplamKiyaslamasiFatura = Math.Abs(erpFaturaTutari - eFaturaTutari);
                                    decimal toplamKiyaslamasiIndirim = Math.Abs(erpIskontoTutari - eFaturaIskontoTutari);
                                    decimal toplamKiyaslamasiKdv = Math.Abs(erpKdvTutari - eFaturaKdvlerToplami);
                                    decimal toplamKiyaslamasiTutar = Math.Abs(erpOdenecekTutari - eFaturaOdenecekTutari);

                                    // Each of the four differences may be at most 0.5; for
                                    // example, an ERP gross of 1000.40 against 1000.00 passes,
                                    // while 1000.60 fails. The exception goes to the inner catch.
                                    // That catch rolls back the header, the movement links and any
                                    // date changes of this invoice, and logs the message.
                                    if (toplamKiyaslamasiFatura > 0.5m || toplamKiyaslamasiIndirim > 0.5m || toplamKiyaslamasiKdv > 0.5m || toplamKiyaslamasiTutar > 0.5m)
                                        throw new Exception(OrtakMethodlar.TutarHataMesaji(fatura.ID, toplamKiyaslamasiIndirim, toplamKiyaslamasiFatura, toplamKiyaslamasiKdv, toplamKiyaslamasiTutar));
                                    #endregion
                                    #endregion
                                }

                                // The ERP work is committed before the local flags are saved. If
                                // SaveChanges fails, the catch skips Rollback because the
                                // transaction has already finished.
                                trans.Commit();
                                trans.Dispose();
                                // Local flags are set only after commit. The archive flag follows
                                // EfaturalarAktarildiktanSonraArsiveKaldirilsinMi, and the current
                                // session user's name is recorded.
                                item.Erpye_Aktarildi_Mi = true;
                                if (Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi) { item.Arsivlendi_Mi = true; }
                                item.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                                // Saves once per invoice, so earlier invoices stay marked even if
                                // a later one fails.
                                lanraVoEnt.SaveChanges();
                                faturaIdleriTemp.Add(item.Id);
                            }
                            else
                            {
                                // No ERP command has run at this point, so the rollback only
                                // closes the open transaction.
                                trans.Rollback();
                                trans.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Covers any failure between BeginTransaction and Commit, including
                            // XML load errors and the amount check.
                            if (trans.Connection != null)
                                trans.Rollback();
                            trans.Dispose();
                            // The setting changes only the first argument passed to
                            // Logger.WriteLineError; the text always carries the ETTN and the
                            // supplier VKN.
                            if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                                Logger.WriteLineError(true, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + vktcKodu, ex, false);
                            else
                                Logger.WriteLineError(false, "Ettn Numarası : " + item.Ettn_Numarasi + " -- VknTckn : " + vktcKodu, ex, false);
                        }
                    }
                    // Reached after the loop whether each invoice was committed, skipped or logged
                    // as failed.
                    frmIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // Handles failures outside the per-invoice try, such as opening the connection
                    // or loading the invoices. The progress form is disposed here, and
                    // showMessageBox stops finally from disposing it again.
                    frmIslemBilgisi.Dispose();
                    showMessageBox = false;
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                }
                finally
                {
                    // Each transaction was already committed or rolled back inside the loop, so
                    // closing here only releases the connection.
                    if (conn1 != null && conn1.State != ConnectionState.Closed)
                        conn1.Close();

                    conn1 = null;

                    if (showMessageBox)
                        frmIslemBilgisi.Dispose();

                    // Re-enabled before the refresh so the user gets the form back even after an
                    // error.
                    form.Enabled = true;
                    // The wait form lives only while GridiDoldur reloads the grid, which then
                    // shows the flags saved above.
                    using (LutfenBekleyiniz frm = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                    {
                        ucGelenFatura.GridiDoldur();
                    }
                }

            }
        }

        private static string BelgeNoParametresiEkle(List<SqlParameter> parametreler, string deger)
        {
            string parametreAdi = "@BelgeNo" + parametreler.Count;
            parametreler.Add(new SqlParameter(parametreAdi, SqlDbType.NVarChar) { Value = "%" + deger + "%" });
            return parametreAdi;
        }
    }
}
