using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments, the Entities context passed in
    /// and the global Ayarlar settings, so calls for different invoices share nothing else.
    /// </summary>
    public static class OrtakMethodlar
    {
        /// <summary>
        /// Returns the Id of the first supplier PartyIdentification whose SchemeId is listed in
        /// SchemeIdTipleri.Liste and also equals the name of the VKN or TCKN member. Returns an
        /// empty string, not null, when the supplier, its party or its identification list is
        /// missing, or when no entry qualifies.
        /// </summary>
        public static string VknTcknGetirSupplierParty(Invoice model)
        {
            string vknTckn = "";
            // Every link of the chain is checked before the loop, so an invoice without a supplier
            // block gives "" instead of a NullReferenceException.
            if (model.AccountingSupplierParty != null && model.AccountingSupplierParty.Party != null && model.AccountingSupplierParty.Party.PartyIdentification != null && model.AccountingSupplierParty.Party.PartyIdentification.Count > 0)
            {
                foreach (PartyIdentification pi in model.AccountingSupplierParty.Party.PartyIdentification)
                {
                    // Both conditions must hold: membership in Liste and an exact, case-sensitive
                    // match with one of the two scheme names produced by ToString on the enum
                    // members.
                    if (pi.ID != null && !string.IsNullOrEmpty(pi.ID.SchemeId) && SchemeIdTipleri.Liste.Contains(pi.ID.SchemeId) && (pi.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || pi.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()))
                    {
                        vknTckn = pi.ID.Id;
                        // Stops at the first match, so list order decides: with a TCKN entry
                        // listed before a VKN entry, the TCKN value is returned.
                        break;
                    }
                }
            }
            return vknTckn;
        }

        /// <summary>
        /// Same rules as VknTcknGetirSupplierParty, applied to AccountingCustomerParty: the first
        /// qualifying VKN or TCKN identification in list order, or "" when there is none.
        /// </summary>
        public static string VknTcknGetirCustomerParty(Invoice model)
        {
            string vknTckn = "";
            if (model.AccountingCustomerParty != null && model.AccountingCustomerParty.Party != null && model.AccountingCustomerParty.Party.PartyIdentification != null && model.AccountingCustomerParty.Party.PartyIdentification.Count > 0)
            {
                foreach (PartyIdentification pi in model.AccountingCustomerParty.Party.PartyIdentification)
                {
                    // Same filter as the supplier version; only the party block read differs.
                    if (pi.ID != null && !string.IsNullOrEmpty(pi.ID.SchemeId) && SchemeIdTipleri.Liste.Contains(pi.ID.SchemeId) && (pi.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || pi.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()))
                    {
                        vknTckn = pi.ID.Id;
                        break;
                    }
                }
            }
            return vknTckn;
        }

        /// <summary>
        /// Resolves everything the ERP needs for one invoice and returns (matched line table, ERP
        /// account code, warehouse code, account logical ref, invoice type no, accounting reference
        /// code). Returns null with islemIptalEdildiMi set when the user cancels any dialog, and
        /// throws when a lookup finds nothing or the matched row count differs from the invoice
        /// line count. When irsaliyeAranacakMi is true, product and unit matching are skipped and
        /// the first item is null.
        /// </summary>
        public static Tuple<DataTable, string, string, int, string, string> EslestirmeleriAyarla(ErpTipleri erpTipi, Entities lanraVoEnt, string vknTckn, Invoice model, object connection, object transaction, frmIslemBilgisi frm, bool irsaliyeAranacakMi, out bool islemIptalEdildiMi)
        {
            string sorgu = "";
            // Doubling single quotes keeps any quote in the tax number inside the SQL string
            // literal it is placed in.
            string vknTcknSql = (vknTckn ?? "").Replace("'", "''");
            // Each ERP type gets its own account query, all aliased to RegisterNumber, ErpCariKodu
            // and ErpCariAdi because CariSecimi reads those names. Spaces are stripped from the
            // stored number, so a stored "123 456" matches "123456". Only this first branch also
            // returns ErpLogicalref and builds its table name from Ayarlar.EfaturaFirmaKodu; it
            // compares TAXNR when that is non-empty, otherwise TCKNO. An ERP type with no branch
            // leaves sorgu empty, and CariSecimi then returns an empty code without querying.
            if (erpTipi == ErpTipleri.Logo)
                sorgu = $@"select replace(case when len(TAXNR) > 0 then TAXNR else TCKNO end,' ','') as RegisterNumber, CODE as ErpCariKodu, DEFINITION_ as ErpCariAdi, LOGICALREF as ErpLogicalref from LG_{Ayarlar.EfaturaFirmaKodu}_CLCARD with (nolock) where replace(case when len(TAXNR) > 0 then TAXNR else TCKNO end,' ','') = '{vknTcknSql}'";
            else if (erpTipi == ErpTipleri.Mikro)
                sorgu = $@"select replace(cari_vdaire_no,' ','') as RegisterNumber, cari_kod as ErpCariKodu, cari_unvan1 as ErpCariAdi from CARI_HESAPLAR with (nolock) where replace(cari_vdaire_no,' ','') = '{vknTcknSql}'";
            else if (erpTipi == ErpTipleri.Netsis)
                sorgu = $@"select replace(case when vkn.VERGI_NUMARASI is null then tckn.TCKIMLIKNO else vkn.VERGI_NUMARASI end,' ','') as RegisterNumber, vkn.CARI_KOD as ErpCariKodu, vkn.CARI_ISIM as ErpCariAdi from TBLCASABIT vkn  with (nolock) left join TBLCASABITEK tckn with (nolock) on vkn.CARI_KOD = tckn.CARI_KOD where replace(case when vkn.VERGI_NUMARASI is null then tckn.TCKIMLIKNO else vkn.VERGI_NUMARASI end,' ','') = '{vknTcknSql}'";
            else if (erpTipi == ErpTipleri.Zirve)
                sorgu = $@"select replace(VERGINO,' ','') as RegisterNumber, CRK as ErpCariKodu, STA as ErpCariAdi from CARIGEN with (nolock) where replace(VERGINO,' ','') = '{vknTcknSql}'";
            else if (erpTipi == ErpTipleri.Eta)
                sorgu = $@"select replace(CARVERHESNO,' ','') as RegisterNumber, CARKOD as ErpCariKodu, CARUNVAN as ErpCariAdi from CARKART with (nolock) where replace(CARVERHESNO,' ','') = '{vknTcknSql}'";
            else if (erpTipi == ErpTipleri.Akinsoft)
                sorgu = $@"select replace(VERGI_NO,' ','') as ""RegisterNumber"", CARIKODU as ""ErpCariKodu"", TICARI_UNVANI as ""ErpCariAdi"" from CARI where replace(VERGI_NO,' ','') = '{vknTcknSql}'";
            else if (erpTipi == ErpTipleri.Atiker)
                sorgu = $@"select replace(VERGI_NO,' ','') as RegisterNumber, CARI_KODU as ErpCariKodu, CARI_ADI as ErpCariAdi from TBLCARISB with (nolock) where replace(VERGI_NO,' ','') = '{vknTcknSql}'";

            // Reset before the call; CariSecimi assigns it again through its own out parameter.
            islemIptalEdildiMi = false;
            // Only the first query selects ErpLogicalref, so the column is read just for that ERP
            // type; reading it for another type would fail on the missing column.
            bool erpLogicalRefGetir = erpTipi == ErpTipleri.Logo;
            var cariSonuc = CariSecimi(sorgu, model, connection, transaction, frm, erpLogicalRefGetir, out islemIptalEdildiMi);
            // A cancelled account choice ends the whole matching before any mapping is written.
            if (islemIptalEdildiMi) return null;

            string erpCariKodu = cariSonuc.Item1;
            string erpCariAdi = cariSonuc.Item2;
            // Stays 0 for every ERP type except the one whose query selects ErpLogicalref.
            int erpCariLogicalRef = cariSonuc.Item3;

            // An empty query means the value is not asked for;
            // DepoFaturaTipiMuhasebeReferansKoduSecimi skips it and returns "" for that code.
            string f_sorgu = "", h_sorgu = "", m_sorgu = "";
            // Invoice-type lists exist for three ERP types, and only while this setting is on.
            if (Ayarlar.EfaturaErpyeAktarilirkenBelgeTipiAranacakMi)
            {
                if (erpTipi == ErpTipleri.Netsis)
                {
                    // The union always yields two rows, so with the setting on the selection
                    // dialog always opens for this ERP type; choosing value 2 later switches
                    // product matching off.
                    f_sorgu = $@"select 1 as ErpFaturaTipiNo, N'Alış Faturası' as ErpFaturaTipiAdi union select 2 as ErpFaturaTipiNo, N'Genel Dekont Kaydı' as ErpFaturaTipiAdi";
                }
                else if (erpTipi == ErpTipleri.Zirve)
                {
                    // Restricts ISLEMKOD to MODULKODU 61 and the five listed ISLEMKODU values,
                    // sorted by ACIKLAMA for the dialog.
                    f_sorgu = $@"select ISLEMKODU as ErpFaturaTipiNo, ACIKLAMA as ErpFaturaTipiAdi from ISLEMKOD where MODULKODU = 61 and ISLEMKODU in (61,62,64,66,68) order by ACIKLAMA";
                }
                else if (erpTipi == ErpTipleri.Eta)
                {
                    // Everything after the -- is an SQL comment, so every FATFISTIP row is listed.
                    f_sorgu = $@"select FATFTNO as ErpFaturaTipiNo, FATFTACIKLAMA as ErpFaturaTipiAdi from FATFISTIP --where FATFTKASFTNO = 3";
                }
            }
            // Warehouse lists exist for three ERP types, each aliased to ErpDepoKod and
            // ErpDepoName, the names the selection step reads.
            if (Ayarlar.EfaturaErpyeAktarilirkenDepoAranacakMi)
            {
                if (erpTipi == ErpTipleri.Mikro)
                {
                    h_sorgu = $@"SELECT dep_no as ErpDepoKod, dep_adi as ErpDepoName FROM DEPOLAR";
                }
                else if (erpTipi == ErpTipleri.Netsis)
                {
                    h_sorgu = $@"SELECT DEPO_KODU as ErpDepoKod, DEPO_ISMI as ErpDepoName FROM TBLSTOKDP";
                }
                else if (erpTipi == ErpTipleri.Eta)
                {
                    h_sorgu = $@"SELECT DEPKOD as ErpDepoKod, DEPADI as ErpDepoName FROM DEPO";
                }
            }
            // Accounting reference codes are listed for one ERP type only; the name column passes
            // through the database function dbo.trk.
            if (Ayarlar.EfaturaErpyeAktarilirkenMuhasebeReferansKoduAranacakMi)
            {
                if (erpTipi == ErpTipleri.Netsis)
                {
                    m_sorgu = $@"SELECT GRUP_KOD as ErpMuhasebeReferansKodu, dbo.trk(GRUP_ISIM) as ErpMuhasebeReferansAdi FROM TBLMUHAREF WITH(NOLOCK)";
                }
            }

            islemIptalEdildiMi = false;
            // Runs only the non-empty queries, takes single results directly and asks the user
            // once for every list that has more than one row.
            var depoFaturaTipiMuhasebeReferansKoduSecimiResult = DepoFaturaTipiMuhasebeReferansKoduSecimi(f_sorgu, h_sorgu, m_sorgu, model, connection, transaction, frm, out islemIptalEdildiMi);
            if (islemIptalEdildiMi) return null;

            // Each of the three values is "" when its query was empty.
            string erpFaturaTipiNo = depoFaturaTipiMuhasebeReferansKoduSecimiResult.Item1;
            string erpDepoKod = depoFaturaTipiMuhasebeReferansKoduSecimiResult.Item2;
            string erpMuhasebeReferansKodu = depoFaturaTipiMuhasebeReferansKoduSecimiResult.Item3;

            // Stays null when product matching is skipped, and callers receive it as the first
            // item of the result.
            DataTable eslesmisMalzemeKodListesi = null;
            // "2" is the second row of the fixed two-row list built earlier for this ERP type;
            // choosing it skips product matching, unit matching and saving, so the result carries
            // a null line table.
            if (erpTipi == ErpTipleri.Netsis && erpFaturaTipiNo == "2")
            {
                //Netsis de genel dekontlarda malzeme kabul etmiyor
            }
            else if (irsaliyeAranacakMi == false)
            {
                // Saved product mappings of the session company and the chosen ERP account are
                // loaded once and passed both to the unmatched-line search and to the line
                // builder, so both see the same list.
                List<eF_Erp_Malzeme_Kodu_Eslestirme> list = lanraVoEnt.eF_Erp_Malzeme_Kodu_Eslestirme.Where(y => y.Firma_Id == Ayarlar.SessionUser.Firma_Id && y.Erp_Cari_Kodu == erpCariKodu).ToList();
                islemIptalEdildiMi = false;
                // Returns the user's matches for lines that no saved mapping covers, an empty
                // table when every line was covered, or null on cancel.
                DataTable malzemeKodForm = MalzemeKodEslestir(list, lanraVoEnt, model, connection, transaction, erpCariKodu, frm, out islemIptalEdildiMi);
                if (islemIptalEdildiMi) return null;

                // Starts from the column template so that every later column write in the line
                // builder finds its column.
                eslesmisMalzemeKodListesi = GenelMethodlar.MalzemeKodBirimKodSablonuOlustur();
                // Adds one row per invoice line that has a saved or user-made mapping; a line
                // without either adds no row.
                eslesmisMalzemeKodListesi = MalzemeKodBirimKodDatasiniHazirla(erpTipi, eslesmisMalzemeKodListesi, model, vknTckn, list, malzemeKodForm, erpCariKodu);

                islemIptalEdildiMi = false;
                // Must run after the line table exists, because unit matching works on its
                // XmlUrunKodu and XmlBirimKod columns and fills its ErpBirimKod column in place.
                DataTable birimKodForm = BirimKodEslestir(lanraVoEnt, eslesmisMalzemeKodListesi, connection, transaction, erpCariKodu, frm, out islemIptalEdildiMi);
                if (islemIptalEdildiMi) return null;

                // Saving comes after the last dialog, so a cancel in any earlier step leaves the
                // mapping tables unchanged.
                EslestirmeleriKaydet(lanraVoEnt, malzemeKodForm, birimKodForm, erpCariKodu, erpCariAdi);

                // Each matched invoice line adds exactly one row, so a difference means some line
                // found no mapping. The mappings saved just before stay saved when this throws.
                if (eslesmisMalzemeKodListesi.Rows.Count != model.InvoiceLines.Count)
                    throw new Exception(model.ID + " no'lu faturanın kalem sayısı ile multikod eşleşme sayısı birbirinden farklıdır!");
            }
            return new Tuple<DataTable, string, string, int, string, string> (eslesmisMalzemeKodListesi, erpCariKodu, erpDepoKod, erpCariLogicalRef, erpFaturaTipiNo, erpMuhasebeReferansKodu);
        }

        /// <summary>
        /// Runs the account query and resolves it to (code, name, logical ref): no row throws, one
        /// row is taken as is, several rows open frmErpCariSec. An empty query returns ("", "", 0)
        /// without touching the database, and null is returned only on cancel.
        /// </summary>
        public static Tuple<string, string, int> CariSecimi(string sorgu, Invoice model, object connection, object transaction, frmIslemBilgisi frm, bool erpLogicalRefGetir, out bool islemIptalEdildiMi)
        {
            islemIptalEdildiMi = false;
            string erpCariKodu = "";
            string erpCariAdi = "";
            int erpCariLogicalRef = 0;
            if (sorgu.Trim().Length > 0)
            {
                DataTable cariForm = new DataTable();
                // Calls through dynamic so the same code works for any connection type that offers
                // CreateCommand and accepts these property assignments.
                dynamic cmd = ((dynamic)connection).CreateCommand();
                cmd.Connection = (dynamic)connection;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sorgu;
                // For a SqlConnection with a pending local transaction, a command only runs when
                // it carries that transaction, so it is set on every command here.
                cmd.Transaction = (dynamic)transaction;
                dynamic adapter = null;
                // The adapter type must match the connection's provider; any other connection type
                // leaves adapter null, and the Fill call then fails at run time.
                if (connection is FbConnection)
                    adapter = new FbDataAdapter(cmd);
                else if (connection is OleDbConnection)
                    adapter = new OleDbDataAdapter(cmd);
                else if (connection is SqlConnection)
                    adapter = new SqlDataAdapter(cmd);
                adapter.Fill(cariForm);
                // No matching account aborts with an exception naming the invoice, not with a
                // cancel.
                if (cariForm == null || cariForm.Rows.Count == 0)
                {
                    throw new Exception(model.ID + " no'lu faturanın carisi bulunamadı!");
                }
                else if (cariForm.Rows.Count == 1)
                {
                    // The as casts yield null when the code or name column holds DBNull.
                    erpCariKodu = cariForm.Rows[0]["ErpCariKodu"] as string;
                    erpCariAdi = cariForm.Rows[0]["ErpCariAdi"] as string;
                    // Convert.ToInt32 accepts whatever numeric type the LOGICALREF column comes
                    // back as.
                    if (erpLogicalRefGetir)
                        erpCariLogicalRef = Convert.ToInt32(cariForm.Rows[0]["ErpLogicalref"]);
                }
                else if (cariForm.Rows.Count > 1)
                {
                    // The dialog receives every matching row, for example two accounts that share
                    // one tax number.
                    frmErpCariSec frmErpCariSec = new frmErpCariSec(cariForm);
                    // frm is shown again only after a confirmed choice; on cancel the method
                    // returns with frm still hidden.
                    frm.Hide();
                    if (frmErpCariSec.ShowDialog() == DialogResult.Cancel)
                    {
                        islemIptalEdildiMi = true;
                        return null;
                    }
                    erpCariKodu = frmErpCariSec.erpCariKodu;
                    erpCariAdi = frmErpCariSec.erpCariAdi;
                    if (erpLogicalRefGetir)
                        erpCariLogicalRef = frmErpCariSec.erpLogicalRef;
                    frmErpCariSec.Dispose();
                    frm.Show();
                }
            }
            return new Tuple<string, string, int>(erpCariKodu, erpCariAdi, erpCariLogicalRef);
        }

        /// <summary>
        /// Resolves invoice type, warehouse and accounting reference code from up to three queries
        /// sharing one command and adapter. For each non-empty query, no row throws, one row fixes
        /// the value and nulls its table, and several rows keep the table and flag the dialog. One
        /// dialog then receives all three tables, and only values still empty are taken from it.
        /// Example: two invoice types, one warehouse "D1" and no reference query give the dialog
        /// (types table, null, empty table), and only the invoice type comes from it.
        /// </summary>
        private static Tuple<string, string, string> DepoFaturaTipiMuhasebeReferansKoduSecimi(string erpFaturaTipiSorgu, string erpDepoSorgu, string erpMuhasebeReferansKoduSorgu, Invoice model, object connection, object transaction, frmIslemBilgisi frm, out bool islemIptalEdildiMi)
        {
            islemIptalEdildiMi = false;
            string erpFaturaTipiNo = "";
            string erpDepoKodu = "";
            string erpMuhasebeReferansKodu = "";
            DataTable erpFaturaTipiForm = new DataTable();
            DataTable erpDepoForm = new DataTable();
            DataTable erpMuruhasebeReferansKoduForm = new DataTable();
            // One command object serves all three queries; only its CommandText changes between
            // Fill calls.
            dynamic cmd = ((dynamic)connection).CreateCommand();
            dynamic adapter = null;
            // The adapter is built around cmd before any CommandText is set; since it holds that
            // same object, each later Fill runs whatever text cmd carries at that moment.
            if (connection is FbConnection)
                adapter = new FbDataAdapter(cmd);
            else if (connection is OleDbConnection)
                adapter = new OleDbDataAdapter(cmd);
            else if (connection is SqlConnection)
                adapter = new SqlDataAdapter(cmd);
            cmd.Transaction = (dynamic)transaction;
            cmd.CommandType = CommandType.Text;
            // Set by any list with more than one row; the single dialog below then covers every
            // such list at once.
            bool frmErpFaturaTipiDepoMuhasebeReferansKoduSecAcilsinMi = false;
            // An empty query skips the step, leaving its code "" and its table empty but not null.
            if (erpFaturaTipiSorgu.Trim().Length > 0)
            {
                cmd.CommandText = erpFaturaTipiSorgu;
                adapter.Fill(erpFaturaTipiForm);
                if (erpFaturaTipiForm == null || erpFaturaTipiForm.Rows.Count == 0)
                {
                    throw new Exception(model.ID + " no'lu fatura için fatura tipi bulunamadı!");
                }
                else if (erpFaturaTipiForm.Rows.Count == 1)
                {
                    // ToString turns numeric code columns into text; a DBNull code becomes "".
                    erpFaturaTipiNo = erpFaturaTipiForm.Rows[0]["ErpFaturaTipiNo"].ToString();
                    // A null table tells the dialog that this value is already decided.
                    erpFaturaTipiForm = null;
                }
                else if (erpFaturaTipiForm.Rows.Count > 1)
                {
                    frmErpFaturaTipiDepoMuhasebeReferansKoduSecAcilsinMi = true;
                }
            }
            // Same three outcomes for the warehouse list: throw, fix the single row, or defer to
            // the dialog.
            if (erpDepoSorgu.Trim().Length > 0)
            {
                cmd.CommandText = erpDepoSorgu;
                adapter.Fill(erpDepoForm);
                if (erpDepoForm == null || erpDepoForm.Rows.Count == 0)
                {
                    throw new Exception(model.ID + " no'lu fatura için depo bulunamadı!");
                }
                else if (erpDepoForm.Rows.Count == 1)
                {
                    erpDepoKodu = erpDepoForm.Rows[0]["ErpDepoKod"].ToString();
                    erpDepoForm = null;
                }
                else if (erpDepoForm.Rows.Count > 1)
                {
                    frmErpFaturaTipiDepoMuhasebeReferansKoduSecAcilsinMi = true;
                }
            }
            // Same three outcomes for the accounting reference list.
            if (erpMuhasebeReferansKoduSorgu.Trim().Length > 0)
            {
                cmd.CommandText = erpMuhasebeReferansKoduSorgu;
                adapter.Fill(erpMuruhasebeReferansKoduForm);
                if (erpMuruhasebeReferansKoduForm == null || erpMuruhasebeReferansKoduForm.Rows.Count == 0)
                {
                    throw new Exception(model.ID + " no'lu fatura için muhasebe referans kodu bulunamadı!");
                }
                else if (erpMuruhasebeReferansKoduForm.Rows.Count == 1)
                {
                    erpMuhasebeReferansKodu = erpMuruhasebeReferansKoduForm.Rows[0]["ErpMuhasebeReferansKodu"].ToString();
                    erpMuruhasebeReferansKoduForm = null;
                }
                else if (erpMuruhasebeReferansKoduForm.Rows.Count > 1)
                {
                    frmErpFaturaTipiDepoMuhasebeReferansKoduSecAcilsinMi = true;
                }
            }
            // Opens at most once, even when several lists need a choice.
            if (frmErpFaturaTipiDepoMuhasebeReferansKoduSecAcilsinMi)
            {
                var frmErpFaturaTipiDepoMuhasebeReferansKoduSec = new frmErpFaturaTipiDepoMuhasebeReferansKoduSec(erpFaturaTipiForm, erpDepoForm, erpMuruhasebeReferansKoduForm);
                frm.Hide();
                if (frmErpFaturaTipiDepoMuhasebeReferansKoduSec.ShowDialog() == DialogResult.Cancel)
                {
                    islemIptalEdildiMi = true;
                    return null;
                }
                // Only empty values take the dialog's answer, so a value fixed from a single row
                // wins over anything the dialog returns.
                if (string.IsNullOrEmpty(erpDepoKodu))
                    erpDepoKodu = frmErpFaturaTipiDepoMuhasebeReferansKoduSec.erpDepoKodu;
                if (string.IsNullOrEmpty(erpFaturaTipiNo))
                    erpFaturaTipiNo = frmErpFaturaTipiDepoMuhasebeReferansKoduSec.erpFaturaTipiNo;
                if (string.IsNullOrEmpty(erpMuhasebeReferansKodu))
                    erpMuhasebeReferansKodu = frmErpFaturaTipiDepoMuhasebeReferansKoduSec.erpMuhasebeReferansKodu;
                frmErpFaturaTipiDepoMuhasebeReferansKoduSec.Dispose();
                frm.Show();
            }

            return new Tuple<string, string, string>(erpFaturaTipiNo, erpDepoKodu, erpMuhasebeReferansKodu);
        }

        public static DataTable MalzemeKodEslestir(List<eF_Erp_Malzeme_Kodu_Eslestirme> eslesmisMalzemeKodListesi, Entities lanraVoEnt, Invoice model, object connection, object transaction, string erpCariKodu, frmIslemBilgisi frm, out bool islemIptalEdildiMi)
        {
            islemIptalEdildiMi = false;
            DataTable eslesmeyenUrunBilgileriForm = new DataTable();
            // The variable starts as the invoice's own list, but each Except below builds a new
            // list, so model.InvoiceLines is left unchanged.
            List<InvoiceLine> gonderilmeyenSatirListesi = model.InvoiceLines;
            // Removes lines whose manufacturer item id equals a saved Xml_Urun_Kodu. Lines without
            // that id get a null key, which LINQ Join never matches.
            gonderilmeyenSatirListesi = gonderilmeyenSatirListesi.Except(eslesmisMalzemeKodListesi.Join(model.InvoiceLines, R1 => R1.Xml_Urun_Kodu, R2 => (R2.Item != null && R2.Item.ManufacturersItemIdentification != null && R2.Item.ManufacturersItemIdentification.ID != null && !string.IsNullOrEmpty(R2.Item.ManufacturersItemIdentification.ID.Id)) ? R2.Item.ManufacturersItemIdentification.ID.Id : null, (R1, R2) => R2)).ToList();
            // Then removes lines matched through their seller item id.
            gonderilmeyenSatirListesi = gonderilmeyenSatirListesi.Except(eslesmisMalzemeKodListesi.Join(model.InvoiceLines, R1 => R1.Xml_Urun_Kodu, R2 => (R2.Item != null && R2.Item.SellersItemIdentification != null && R2.Item.SellersItemIdentification.ID != null && !string.IsNullOrEmpty(R2.Item.SellersItemIdentification.ID.Id)) ? R2.Item.SellersItemIdentification.ID.Id : null, (R1, R2) => R2)).ToList();
            // Then removes lines matched through their buyer item id.
            gonderilmeyenSatirListesi = gonderilmeyenSatirListesi.Except(eslesmisMalzemeKodListesi.Join(model.InvoiceLines, R1 => R1.Xml_Urun_Kodu, R2 => (R2.Item != null && R2.Item.BuyersItemIdentification != null && R2.Item.BuyersItemIdentification.ID != null && !string.IsNullOrEmpty(R2.Item.BuyersItemIdentification.ID.Id)) ? R2.Item.BuyersItemIdentification.ID.Id : null, (R1, R2) => R2)).ToList();
            // Finally removes lines whose item name equals a saved Xml_Urun_Kodu, so a saved code
            // can also be a product name; what remains matches none of the four keys.
            gonderilmeyenSatirListesi = gonderilmeyenSatirListesi.Except(eslesmisMalzemeKodListesi.Join(model.InvoiceLines, R1 => R1.Xml_Urun_Kodu, R2 => (R2.Item != null && !string.IsNullOrEmpty(R2.Item.Name)) ? R2.Item.Name : null, (R1, R2) => R2)).ToList();
            // Only lines without a saved mapping reach the dialog; when all are covered, the empty
            // table created at the start is returned without asking.
            if (gonderilmeyenSatirListesi != null && gonderilmeyenSatirListesi.Count > 0)
            {
                // The dialog gets the ERP connection, transaction and account code so it can look
                // up ERP products for the unmatched lines.
                frmErpMalzemeKoduEslestirme frmErpMalzemeKoduEslestirme = new frmErpMalzemeKoduEslestirme(gonderilmeyenSatirListesi, connection, transaction, erpCariKodu);
                frm.Hide();
                if (frmErpMalzemeKoduEslestirme.ShowDialog() == DialogResult.Cancel)
                {
                    islemIptalEdildiMi = true;
                    return null;
                }
                // The grid rows become the user-made mappings that
                // MalzemeKodBirimKodDatasiniHazirla searches after the saved ones and that
                // EslestirmeleriKaydet stores.
                eslesmeyenUrunBilgileriForm = frmErpMalzemeKoduEslestirme.gridData;
                frmErpMalzemeKoduEslestirme.Dispose();
                frm.Show();
            }
            return eslesmeyenUrunBilgileriForm;
        }

        /// <summary>
        /// Fills malzemeKodBirimKod with one row per invoice line that has a product mapping, in
        /// invoice-line order, and returns the same table. It first checks the invoice's discount
        /// totals, then for each line finds the mapping, sets codes, quantity, unit price, tax and
        /// Otv values, and computes up to six line discounts followed by up to six document
        /// discounts, each applied to what the previous one left. Several fixed tax numbers follow
        /// their own quantity, price, tax or discount rules.
        /// </summary>
        public static DataTable MalzemeKodBirimKodDatasiniHazirla(ErpTipleri erpTipi, DataTable malzemeKodBirimKod, Invoice model, string vknTckn, List<eF_Erp_Malzeme_Kodu_Eslestirme> eslesmisMalzemeKodListesi, DataTable malzemeKodForm, string erpCariKodu)
        {
            // Sums the Amount of the first six allowance charges of every line; charges past the
            // sixth are not counted. Example: one line with charges 10 and 5 and another line with
            // 3 give 18.
            decimal toplamSatirIskontolari = model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) +
                model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) +
                model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) +
                model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) +
                model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) +
                model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);
            // Document-level allowance amounts with null Amounts skipped; 0 when the invoice has
            // no document charges.
            decimal faturaAltiIskontoToplami = model.AllowanceCharges != null && model.AllowanceCharges.Count > 0 ? model.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
            // 0 when the invoice has no allowance total.
            decimal toplamIskonto = model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.AllowanceTotalAmount != null ? model.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0;
            // Tax numbers listed in the comma-separated setting skip the check; entries are
            // compared exactly as split, without trimming spaces.
            if (!Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').Contains(vknTckn))
            {
                if (toplamIskonto > 0 && Math.Abs(toplamIskonto - toplamSatirIskontolari) > 0.5m && Math.Abs(toplamIskonto - (toplamSatirIskontolari + faturaAltiIskontoToplami)) > 0.5m)
                {
                    throw new Exception(model.ID + " no'lu faturanın diptoplamındaki iskonto ile satırlarındaki iskonto toplamları birbirine eşit değildir!");
                }
            }

            // Decides whether document discounts are also chained onto each line. Example: a total
            // of 20 with document charges of 5 gives true at once; a total equal to the document
            // sum falls through and is true only when some document charge carries a
            // MultiplierFactorNumeric.
            bool faturaIskontolariVarMi = false;
            if (toplamIskonto > 0 && faturaAltiIskontoToplami > 0 && toplamIskonto - faturaAltiIskontoToplami > 0)
            {
                faturaIskontolariVarMi = true;
            }
            else if (model.AllowanceCharges == null || model.AllowanceCharges.Count(x => x.MultiplierFactorNumeric != null) <= 0)
            {
                faturaIskontolariVarMi = false;
            }
            else
            {
                faturaIskontolariVarMi = true;
            }

            // Saved mappings are flattened into a table whose columns are looked up by names
            // without underscores, such as XmlUrunKodu. CopyToDataTable names the columns after the members below.
            DataTable eslesmeyenUrunBilgileriForm = GenisletilebilirMethodlar.CopyToDataTable(eslesmisMalzemeKodListesi.Select(x => new { FaturaTuruId = x.Fatura_Turu_Id, FaturaTuru = x.eF_Erp_Fatura_Turleri.Sira_Numarasi, ErpCariKodu = erpCariKodu, ErpUrunKodu = x.Erp_Urun_Kodu, ErpUrunAdi = x.Erp_Urun_Adi, XmlUrunKodu = x.Xml_Urun_Kodu, XmlUrunAdi = x.Xml_Urun_Adi, ErpStokSeriTakibiAktifMi = x.Erp_Stok_Seri_Takibi_Aktif_Mi, ErpUrunMuhasebeKodu = x.Erp_Urun_Muhasebe_Kodu }));
            foreach (var line in model.InvoiceLines)
            {
                // The new row is attached to the table only when a mapping is found.
                DataRow newRow = malzemeKodBirimKod.NewRow();
                // Saved mappings are searched by manufacturer id, then seller id, buyer id and
                // item name, and the first key that finds a row wins; FirstOrDefault takes the
                // first of several rows with the same code. Only the name has its single quotes
                // doubled for the filter expression.
                DataRow eslesenUrunSatiri = eslesmeyenUrunBilgileriForm.Select("XmlUrunKodu = '" + (line.Item != null && line.Item.ManufacturersItemIdentification != null && line.Item.ManufacturersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.ManufacturersItemIdentification.ID.Id) ? line.Item.ManufacturersItemIdentification.ID.Id : "") + "'").FirstOrDefault(); ;
                if (eslesenUrunSatiri == null)
                {
                    eslesenUrunSatiri = eslesmeyenUrunBilgileriForm.Select("XmlUrunKodu = '" + (line.Item != null && line.Item.SellersItemIdentification != null && line.Item.SellersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.SellersItemIdentification.ID.Id) ? line.Item.SellersItemIdentification.ID.Id : "") + "'").FirstOrDefault();
                    if (eslesenUrunSatiri == null)
                    {
                        eslesenUrunSatiri = eslesmeyenUrunBilgileriForm.Select("XmlUrunKodu = '" + (line.Item != null && line.Item.BuyersItemIdentification != null && line.Item.BuyersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.BuyersItemIdentification.ID.Id) ? line.Item.BuyersItemIdentification.ID.Id : "") + "'").FirstOrDefault();
                        if (eslesenUrunSatiri == null)
                            eslesenUrunSatiri = eslesmeyenUrunBilgileriForm.Select("XmlUrunKodu = '" + (line.Item != null && !string.IsNullOrEmpty(line.Item.Name) ? line.Item.Name.Replace("'", "''") : "") + "'").FirstOrDefault();
                    }
                }
                // User-made matches from the dialog are searched only when no saved mapping fits,
                // with the same four keys in the same order, so saved mappings take precedence.
                if (eslesenUrunSatiri == null)
                {
                    eslesenUrunSatiri = malzemeKodForm.Select("XmlUrunKodu = '" + (line.Item != null && line.Item.ManufacturersItemIdentification != null && line.Item.ManufacturersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.ManufacturersItemIdentification.ID.Id) ? line.Item.ManufacturersItemIdentification.ID.Id : "") + "'").FirstOrDefault(); ;
                    if (eslesenUrunSatiri == null)
                    {
                        eslesenUrunSatiri = malzemeKodForm.Select("XmlUrunKodu = '" + (line.Item != null && line.Item.SellersItemIdentification != null && line.Item.SellersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.SellersItemIdentification.ID.Id) ? line.Item.SellersItemIdentification.ID.Id : "") + "'").FirstOrDefault();
                        if (eslesenUrunSatiri == null)
                        {
                            eslesenUrunSatiri = malzemeKodForm.Select("XmlUrunKodu = '" + (line.Item != null && line.Item.BuyersItemIdentification != null && line.Item.BuyersItemIdentification.ID != null && !string.IsNullOrEmpty(line.Item.BuyersItemIdentification.ID.Id) ? line.Item.BuyersItemIdentification.ID.Id : "") + "'").FirstOrDefault();
                            if (eslesenUrunSatiri == null)
                                eslesenUrunSatiri = malzemeKodForm.Select("XmlUrunKodu = '" + (line.Item != null && !string.IsNullOrEmpty(line.Item.Name) ? line.Item.Name.Replace("'", "''") : "") + "'").FirstOrDefault();
                        }
                    }
                }
                if (eslesenUrunSatiri != null)
                {
                    newRow["FaturaTuruId"] = eslesenUrunSatiri["FaturaTuruId"];
                    newRow["FaturaTuru"] = eslesenUrunSatiri["FaturaTuru"];
                    newRow["ErpUrunKodu"] = eslesenUrunSatiri["ErpUrunKodu"];
                    // Left empty here; BirimKodEslestir fills it from unit mappings afterwards.
                    newRow["ErpBirimKod"] = "";
                    newRow["ErpUrunAdi"] = eslesenUrunSatiri["ErpUrunAdi"];
                    newRow["XmlUrunKodu"] = eslesenUrunSatiri["XmlUrunKodu"];
                    // The invoice unit code, together with XmlUrunKodu, is the key
                    // BirimKodEslestir matches unit mappings on.
                    newRow["XmlBirimKod"] = line.InvoicedQuantity.UnitCode;
                    newRow["XmlUrunAdi"] = eslesenUrunSatiri["XmlUrunAdi"];
                    newRow["XmlUrunAciklama"] = line != null ? line.Item.Description : "";
                    newRow["ErpStokSeriTakibiAktifMi"] = eslesenUrunSatiri["ErpStokSeriTakibiAktifMi"];
                    newRow["ErpUrunMuhasebeKodu"] = eslesenUrunSatiri["ErpUrunMuhasebeKodu"];

                    //XmlUrunMiktari
                    decimal miktar = 0;
                    // For this tax number the quantity rule depends on the ERP type tested next:
                    // with that type the usual rule applies, with any other type the quantity
                    // comes from a note.
                    if (vknTckn == "1190051027")
                    {
                        if (erpTipi == ErpTipleri.Zirve)
                            miktar = line.InvoicedQuantity != null && line.InvoicedQuantity.Value > 0 ?
                            line.InvoicedQuantity.Value
                            : 1;
                        else
                        {
                            // Takes the first note containing "İÇİN STOK DEĞERİ" and uses its
                            // second-to-last space-separated word, parsed with the current
                            // culture. Example: a note ending in "DEĞERİ 12 X" gives 12.
                            string stokDegeri = model.Notes.FirstOrDefault(x => x.Contains("İÇİN STOK DEĞERİ"));
                            miktar = Convert.ToDecimal(stokDegeri.Split(' ').AsEnumerable().Reverse().Skip(1).FirstOrDefault());
                        }
                    }
                    else
                        miktar = line.InvoicedQuantity != null && line.InvoicedQuantity.Value > 0 ? line.InvoicedQuantity.Value : 1;
                    // In the usual rule a missing or non-positive quantity becomes 1, so a line
                    // with quantity 0 is written as 1.
                    newRow["XmlUrunMiktari"] = miktar;

                    //XmlBirimFiyat
                    decimal fiyat = 0;
                    // For this tax number the unit price is the line amount over the quantity.
                    // Example: 250 over 10 gives 25.
                    if (vknTckn == "6440009046")
                        fiyat = line.LineExtensionAmount.Value / line.InvoicedQuantity.Value;
                    else if (vknTckn == "1190051027")
                    {
                        // With the tested ERP type the usual price rule applies; with any other,
                        // the taxable amount of the kdv0015 subtotal is divided by the quantity
                        // already written to the row.
                        if (erpTipi == ErpTipleri.Zirve)
                            fiyat = (line.Price != null && line.Price.PriceAmount != null && line.Price.PriceAmount.Value > 0) ? line.Price.PriceAmount.Value : (line.LineExtensionAmount != null ? line.LineExtensionAmount.Value : 0);
                        else
                            fiyat = line.TaxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).FirstOrDefault().TaxableAmount.Value / (decimal)newRow["XmlUrunMiktari"];
                    }
                    else if (vknTckn == "8330030866")
                        fiyat = ((line.LineExtensionAmount.Value * 100) / 118);
                    else
                        fiyat = (line.Price != null && line.Price.PriceAmount != null && line.Price.PriceAmount.Value > 0) ? line.Price.PriceAmount.Value : (line.LineExtensionAmount != null ? line.LineExtensionAmount.Value : 0);
                    // For the third fixed tax number the line amount is scaled by 100/118, so 118
                    // gives 100; every other tax number takes PriceAmount when positive, else the
                    // line amount, else 0.
                    newRow["XmlBirimFiyat"] = fiyat;

                    //XmlVergiOrani
                    TaxSubtotal xmlVergiOrani = null;
                    // The Otv subtotal is looked up only for one ERP type and tax number; for all
                    // others the Otv rate and amount are written as 0.
                    TaxSubtotal xmlOtvOrani = null;
                    if (line.TaxTotal != null && line.TaxTotal.TaxSubtotals != null && line.TaxTotal.TaxSubtotals.Count > 0)
                    {
                        // The tax subtotal used for rate and amount is the first whose tax type
                        // code equals VergiTipleri.kdv0015.kodu; a line without one leaves it
                        // null, giving rate and amount 0 in the usual branches.
                        xmlVergiOrani = line.TaxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).FirstOrDefault();
                        // Picks the first subtotal whose code is in
                        // GenelMethodlar.otvVergiKodlari. Its amount later gets the invoice's
                        // ChargeTotalAmount added for this tax number, on every line that has such
                        // a subtotal: 5 plus 3 gives 8.
                        if (erpTipi == ErpTipleri.Zirve && vknTckn == "1190051027")
                            xmlOtvOrani = line.TaxTotal.TaxSubtotals.Where(x => GenelMethodlar.otvVergiKodlari.Contains(x.TaxCategory.TaxScheme.TaxTypeCode)).FirstOrDefault();
                    }
                    // Two fixed tax numbers always get rate 18. The tax amount then follows per
                    // tax number: line amount times subtotal percent over 100, so 200 at 20 gives
                    // 40; the kdv0015 subtotal amount; line amount minus its 100/118 share, so 118
                    // leaves 18; line amount times 18 over 100; otherwise the subtotal's
                    // TaxAmount, or 0.
                    if (vknTckn == "8330030866" || vknTckn == "1790617537")
                        newRow["XmlVergiOrani"] = 18;
                    else
                        newRow["XmlVergiOrani"] = xmlVergiOrani != null && xmlVergiOrani.Percent != null ? xmlVergiOrani.Percent.Value : 0;

                    //XmlVergiTutari
                    if (vknTckn == "6440009046")
                        newRow["XmlVergiTutari"] = ((line.LineExtensionAmount.Value * xmlVergiOrani.Percent) / 100);
                    else if (vknTckn == "1190051027")
                        newRow["XmlVergiTutari"] = line.TaxTotal.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).FirstOrDefault().TaxAmount.Value;
                    else if (vknTckn == "8330030866")
                        newRow["XmlVergiTutari"] = line.LineExtensionAmount.Value - (line.LineExtensionAmount.Value * 100 / 118);
                    else if (vknTckn == "1790617537")
                        newRow["XmlVergiTutari"] = (line.LineExtensionAmount.Value * 18 / 100);
                    else
                        newRow["XmlVergiTutari"] = (xmlVergiOrani != null && xmlVergiOrani.TaxAmount != null) ? xmlVergiOrani.TaxAmount.Value : 0;

                    //XmlOtvOrani
                    newRow["XmlOtvOrani"] = xmlOtvOrani != null && xmlOtvOrani.Percent != null ? xmlOtvOrani.Percent.Value : 0;

                    //XmlOtvTutari
                    newRow["XmlOtvTutari"] = xmlOtvOrani != null && xmlOtvOrani.TaxAmount != null ? xmlOtvOrani.TaxAmount.Value + (vknTckn == "1190051027" ? model.LegalMonetaryTotal.ChargeTotalAmount.Value : 0) : 0;

                    // The running base for all discounts is quantity times PriceAmount, not the
                    // fallback price above. Example: 10 at 20 gives 200, and each discount below
                    // is taken from what earlier ones left.
                    decimal araToplam = line.InvoicedQuantity.Value * line.Price.PriceAmount.Value;
                    // Six slots each for line and document discounts, with rates as double
                    // percentages and amounts as decimals; unused slots stay 0 and are written as
                    // 0.
                    double ind1 = 0, ind2 = 0, ind3 = 0, ind4 = 0, ind5 = 0, ind6 = 0;
                    decimal ind1_tutar = 0, ind2_tutar = 0, ind3_tutar = 0, ind4_tutar = 0, ind5_tutar = 0, ind6_tutar = 0;
                    double fatura_alti_ind1 = 0, fatura_alti_ind2 = 0, fatura_alti_ind3 = 0, fatura_alti_ind4 = 0, fatura_alti_ind5 = 0, fatura_alti_ind6 = 0;
                    decimal fatura_alti_ind1_tutar = 0, fatura_alti_ind2_tutar = 0, fatura_alti_ind3_tutar = 0, fatura_alti_ind4_tutar = 0, fatura_alti_ind5_tutar = 0, fatura_alti_ind6_tutar = 0;

                    //satır iskontolar default 0 atadığımız için problem olmaz.
                    if (vknTckn != "6440009046" && vknTckn != "1190051027")
                    {
                        // The two tax numbers excluded just above get neither line nor document
                        // discounts, because the document-discount block also sits inside that
                        // condition.
                        if (line.AllowanceCharges != null && line.AllowanceCharges.Count > 0)
                        {
                            // These tax numbers must carry all discounts in the reason text of one
                            // allowance charge; more than one charge throws.
                            if (Ayarlar.IndirimleriNotAlaninaYazanVknler.Contains(vknTckn) && line.AllowanceCharges.Count > 1)
                                throw new Exception(model.ID + " no'lu fatura için AllowanceChargeReason birden fazla tanımlanmış!!");

                            List<string> iskListesi = new List<string>();
                            // Reason text format: parts are split by '-' for one tax number and by
                            // '|' for the rest, and each part holds a rate between ayrac and
                            // ayrac2 and an amount after ayrac2. Example with '|':
                            // "A:10#5,00|B:0#3,00|" splits into three parts, the trailing empty
                            // one is dropped, and the first part gives rate 10 and amount 5,00.
                            if (Ayarlar.IndirimleriNotAlaninaOzelKarakterleYazanVknler.Contains(vknTckn) && line.AllowanceCharges.ElementAtOrDefault(0) != null) //Açıklamaya özel yazanlar tespit edildi
                            {
                                string ayrac = "";
                                string ayrac2 = "";
                                if (vknTckn == "9130026051")
                                {
                                    iskListesi = line.AllowanceCharges[0].AllowanceChargeReason.Split('-').ToList();
                                    ayrac = "%";
                                    ayrac2 = "?";
                                }
                                else
                                {
                                    iskListesi = line.AllowanceCharges[0].AllowanceChargeReason.Split('|').ToList();
                                    ayrac = ":";
                                    ayrac2 = "#";
                                }
                                int first1 = 0, first2 = 0, first3 = 0;
                                string parca = "";
                                // The text after the last separator is dropped, so a reason ending
                                // in a separator loses only its empty tail.
                                if (iskListesi.Count > 0)
                                    iskListesi.RemoveAt(iskListesi.Count - 1);
                                if (iskListesi.ElementAtOrDefault(0) != null)
                                {
                                    // first1 points just past ayrac and first2 at the next ayrac2;
                                    // the rate is the text between them, and the amount is
                                    // everything after the first ayrac2. Dots become commas before
                                    // parsing with the current culture.
                                    first1 = iskListesi[0].ToString().IndexOf(ayrac) + 1;
                                    first2 = iskListesi[0].ToString().IndexOf(ayrac2, first1);
                                    parca = iskListesi[0].ToString().Substring(first1, first2 - first1).Replace('.', ',');
                                    first3 = iskListesi[0].ToString().IndexOf(ayrac2) + 1;
                                    ind1 = double.Parse(parca);
                                    ind1_tutar = decimal.Parse(iskListesi[0].ToString().Substring((first3)).Replace('.', ','));
                                    // A zero rate with a positive amount derives the rate from the
                                    // running base: 5 of 200 gives 2.5.
                                    if(ind1 == 0 && ind1_tutar > 0)
                                    {
                                        ind1 = (double)(ind1_tutar * 100 / araToplam);
                                    }
                                    // Any rate below 1 is taken as a fraction and multiplied by
                                    // 100, so 0.1 becomes 10.
                                    if (ind1 < 1)
                                        ind1 = ind1 * 100;
                                    // The parsed amount is replaced by rate times the running
                                    // base, which then shrinks by it. Example: base 200 at 10
                                    // gives 20 and leaves 180; a second part at 5 gives 9 and
                                    // leaves 171.
                                    araToplam = araToplam - (ind1_tutar = ((araToplam * Convert.ToDecimal(ind1)) / 100));
                                }
                                // Parts two to six repeat the same steps on the base left by the
                                // parts before them.
                                if (iskListesi.ElementAtOrDefault(1) != null)
                                {
                                    first1 = iskListesi[1].ToString().IndexOf(ayrac) + 1;
                                    first2 = iskListesi[1].ToString().IndexOf(ayrac2, first1);
                                    parca = iskListesi[1].ToString().Substring(first1, first2 - first1).Replace('.', ',');
                                    first3 = iskListesi[1].ToString().IndexOf(ayrac2) + 1;
                                    ind2 = double.Parse(parca);
                                    ind2_tutar = decimal.Parse(iskListesi[1].ToString().Substring((first3)).Replace('.', ','));
                                    if (ind2 == 0 && ind2_tutar > 0)
                                    {
                                        ind2 = (double)(ind2_tutar * 100 / araToplam);
                                    }
                                    if (ind2 < 1)
                                        ind2 = ind2 * 100;
                                    araToplam = araToplam - (ind2_tutar = ((araToplam * Convert.ToDecimal(ind2)) / 100));
                                }
                                if (iskListesi.ElementAtOrDefault(2) != null)
                                {
                                    first1 = iskListesi[2].ToString().IndexOf(ayrac) + 1;
                                    first2 = iskListesi[2].ToString().IndexOf(ayrac2, first1);
                                    parca = iskListesi[2].ToString().Substring(first1, first2 - first1).Replace('.', ',');
                                    first3 = iskListesi[2].ToString().IndexOf(ayrac2) + 1;
                                    ind3 = double.Parse(parca);
                                    ind3_tutar = decimal.Parse(iskListesi[2].ToString().Substring((first3)).Replace('.', ','));
                                    if (ind3 == 0 && ind3_tutar > 0)
                                    {
                                        ind3 = (double)(ind3_tutar * 100 / araToplam);
                                    }
                                    if (ind3 < 1)
                                        ind3 = ind3 * 100;
                                    araToplam = araToplam - (ind3_tutar = ((araToplam * Convert.ToDecimal(ind3)) / 100));
                                }
                                if (iskListesi.ElementAtOrDefault(3) != null)
                                {
                                    first1 = iskListesi[3].ToString().IndexOf(ayrac) + 1;
                                    first2 = iskListesi[3].ToString().IndexOf(ayrac2, first1);
                                    parca = iskListesi[3].ToString().Substring(first1, first2 - first1).Replace('.', ',');
                                    first3 = iskListesi[3].ToString().IndexOf(ayrac2) + 1;
                                    ind4 = double.Parse(parca);
                                    ind4_tutar = decimal.Parse(iskListesi[3].ToString().Substring((first3)).Replace('.', ','));
                                    if (ind4 == 0 && ind4_tutar > 0)
                                    {
                                        ind4 = (double)(ind4_tutar * 100 / araToplam);
                                    }
                                    if (ind4 < 1)
                                        ind4 = ind4 * 100;
                                    araToplam = araToplam - (ind4_tutar = ((araToplam * Convert.ToDecimal(ind4)) / 100));
                                }
                                if (iskListesi.ElementAtOrDefault(4) != null)
                                {
                                    first1 = iskListesi[4].ToString().IndexOf(ayrac) + 1;
                                    first2 = iskListesi[4].ToString().IndexOf(ayrac2, first1);
                                    parca = iskListesi[4].ToString().Substring(first1, first2 - first1).Replace('.', ',');
                                    first3 = iskListesi[4].ToString().IndexOf(ayrac2) + 1;
                                    ind5 = double.Parse(parca);
                                    ind5_tutar = decimal.Parse(iskListesi[4].ToString().Substring((first3)).Replace('.', ','));
                                    if (ind5 == 0 && ind5_tutar > 0)
                                    {
                                        ind5 = (double)(ind5_tutar * 100 / araToplam);
                                    }
                                    if (ind5 < 1)
                                        ind5 = ind5 * 100;
                                    araToplam = araToplam - (ind5_tutar = ((araToplam * Convert.ToDecimal(ind5)) / 100));
                                }
                                // The sixth part is the last one read; further parts are ignored.
                                if (iskListesi.ElementAtOrDefault(5) != null)
                                {
                                    first1 = iskListesi[5].ToString().IndexOf(ayrac) + 1;
                                    first2 = iskListesi[5].ToString().IndexOf(ayrac2, first1);
                                    parca = iskListesi[5].ToString().Substring(first1, first2 - first1).Replace('.', ',');
                                    first3 = iskListesi[5].ToString().IndexOf(ayrac2) + 1;
                                    ind6 = double.Parse(parca);
                                    ind6_tutar = decimal.Parse(iskListesi[5].ToString().Substring((first3)).Replace('.', ','));
                                    if (ind6 == 0 && ind6_tutar > 0)
                                    {
                                        ind6 = (double)(ind6_tutar * 100 / araToplam);
                                    }
                                    if (ind6 < 1)
                                        ind6 = ind6 * 100;
                                    araToplam = araToplam - (ind6_tutar = ((araToplam * Convert.ToDecimal(ind6)) / 100));
                                }
                            }
                            else if (Ayarlar.IndirimleriNotAlaninaYazanVknler.Contains(vknTckn) && line.AllowanceCharges.ElementAtOrDefault(0) != null) //isk: ondalak "ile ! ve # işaretleri var aralarında.
                            {
                                // For one tax number the prefix "ISKONTOORN_" is removed and parts
                                // are split on ';'; for the rest "ISK:" is removed and parts are
                                // split on "!#". Spaces go first and empty parts are dropped.
                                // Example: "ISK: 10!#5,5!#" gives "10" and "5,5".
                                if (vknTckn == "4600010472")
                                    iskListesi = line.AllowanceCharges[0].AllowanceChargeReason.Replace("ISKONTOORN_", "").Replace(" ", "").Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                else
                                    iskListesi = line.AllowanceCharges[0].AllowanceChargeReason.Replace("ISK:", "").Replace(" ", "").Split(new string[] { "!#" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                if (iskListesi.ElementAtOrDefault(0) != null)
                                {
                                    try
                                    {
                                        // A part containing a comma parses with a comma separator,
                                        // any other with a dot, so "5,5" and "5.5" both give 5.5.
                                        // When parsing fails, the MultiplierFactorNumeric of the
                                        // allowance charge at the same index is used if present,
                                        // otherwise the rate stays 0.
                                        ind1 = double.Parse(iskListesi[0], new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (iskListesi[0].Contains(',') ? "," : ".") });
                                    }
                                    catch
                                    {
                                        if (line.AllowanceCharges[0].MultiplierFactorNumeric != null)
                                            ind1 = double.Parse(line.AllowanceCharges[0].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[0].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    }
                                    // This format carries rates only, so a rate of 0 yields a zero
                                    // amount and leaves the base unchanged.
                                    if (ind1 < 1)
                                        ind1 = ind1 * 100;
                                    araToplam = araToplam - (ind1_tutar = ((araToplam * Convert.ToDecimal(ind1)) / 100));
                                }
                                // Parts two to six repeat the same parse, fallback and chaining on
                                // the remaining base.
                                if (iskListesi.ElementAtOrDefault(1) != null)
                                {
                                    try
                                    {
                                        ind2 = double.Parse(iskListesi[1], new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (iskListesi[1].Contains(',') ? "," : ".") });
                                    }
                                    catch
                                    {
                                        if (line.AllowanceCharges[1].MultiplierFactorNumeric != null)
                                            ind2 = double.Parse(line.AllowanceCharges[1].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[1].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    }
                                    if (ind2 < 1)
                                        ind2 = ind2 * 100;
                                    araToplam = araToplam - (ind2_tutar = ((araToplam * Convert.ToDecimal(ind2)) / 100));
                                }
                                if (iskListesi.ElementAtOrDefault(2) != null)
                                {
                                    try
                                    {
                                        ind3 = double.Parse(iskListesi[2], new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (iskListesi[2].Contains(',') ? "," : ".") });
                                    }
                                    catch
                                    {
                                        if (line.AllowanceCharges[2].MultiplierFactorNumeric != null)
                                            ind3 = double.Parse(line.AllowanceCharges[2].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[2].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    }
                                    if (ind3 < 1)
                                        ind3 = ind3 * 100;
                                    araToplam = araToplam - (ind3_tutar = ((araToplam * Convert.ToDecimal(ind3)) / 100));
                                }
                                if (iskListesi.ElementAtOrDefault(3) != null)
                                {
                                    try
                                    {
                                        ind4 = double.Parse(iskListesi[3], new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (iskListesi[3].Contains(',') ? "," : ".") });
                                    }
                                    catch
                                    {
                                        if (line.AllowanceCharges[3].MultiplierFactorNumeric != null)
                                            ind4 = double.Parse(line.AllowanceCharges[3].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[3].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    }
                                    if (ind4 < 1)
                                        ind4 = ind4 * 100;
                                    araToplam = araToplam - (ind4_tutar = ((araToplam * Convert.ToDecimal(ind4)) / 100));
                                }
                                if (iskListesi.ElementAtOrDefault(4) != null)
                                {
                                    try
                                    {
                                        ind5 = double.Parse(iskListesi[4], new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (iskListesi[4].Contains(',') ? "," : ".") });
                                    }
                                    catch
                                    {
                                        if (line.AllowanceCharges[4].MultiplierFactorNumeric != null)
                                            ind5 = double.Parse(line.AllowanceCharges[4].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[4].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    }
                                    if (ind5 < 1)
                                        ind5 = ind5 * 100;
                                    araToplam = araToplam - (ind5_tutar = ((araToplam * Convert.ToDecimal(ind5)) / 100));
                                }
                                if (iskListesi.ElementAtOrDefault(5) != null)
                                {
                                    try
                                    {
                                        ind6 = double.Parse(iskListesi[5], new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (iskListesi[5].Contains(',') ? "," : ".") });
                                    }
                                    catch
                                    {
                                        if (line.AllowanceCharges[5].MultiplierFactorNumeric != null)
                                            ind6 = double.Parse(line.AllowanceCharges[5].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[5].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    }
                                    if (ind6 < 1)
                                        ind6 = ind6 * 100;
                                    araToplam = araToplam - (ind6_tutar = ((araToplam * Convert.ToDecimal(ind6)) / 100));
                                }
                            }
                            else if (!Ayarlar.IndirimleriNotAlaninaYazanVknler.Contains(vknTckn)) //asil isk tutari geldigi icin sadece bunlari uyguluyoruz.
                            {
                                // Ordinary invoices take each charge's rate from its
                                // MultiplierFactorNumeric, parsed with whichever separator it
                                // contains. Without a factor, the charge Amount over the running
                                // base gives the rate: Amount 20 on base 200 gives 10.
                                if (line.AllowanceCharges.ElementAtOrDefault(0) != null)
                                {
                                    if (line.AllowanceCharges[0].MultiplierFactorNumeric != null)
                                        ind1 = double.Parse(line.AllowanceCharges[0].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[0].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    if (ind1 == 0 && line.AllowanceCharges[0].Amount != null)
                                        ind1 = (double)(line.AllowanceCharges[0].Amount.Value * 100 / araToplam);

                                    // Here the threshold includes 1: a factor of 1 becomes 100 and
                                    // 0.15 becomes 15, while the note-based branches keep 1 as 1.
                                    if (ind1 <= 1)
                                        ind1 = ind1 * 100;
                                    // Example: rate 10 on base 200 takes 20 and leaves 180 for the
                                    // next charge.
                                    araToplam = araToplam - (ind1_tutar = ((araToplam * Convert.ToDecimal(ind1)) / 100));
                                }
                                // Charges two to six repeat these steps; a rate derived from
                                // Amount uses the base already reduced by the earlier charges.
                                if (line.AllowanceCharges.ElementAtOrDefault(1) != null)
                                {
                                    if (line.AllowanceCharges[1].MultiplierFactorNumeric != null)
                                        ind2 = double.Parse(line.AllowanceCharges[1].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[1].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    if (ind2 == 0 && line.AllowanceCharges[1].Amount != null)
                                        ind2 = (double)(line.AllowanceCharges[1].Amount.Value * 100 / araToplam);

                                    if (ind2 <= 1)
                                        ind2 = ind2 * 100;
                                    araToplam = araToplam - (ind2_tutar = ((araToplam * Convert.ToDecimal(ind2)) / 100));
                                }
                                if (line.AllowanceCharges.ElementAtOrDefault(2) != null)
                                {
                                    if (line.AllowanceCharges[2].MultiplierFactorNumeric != null)
                                        ind3 = double.Parse(line.AllowanceCharges[2].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[2].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    if (ind3 == 0 && line.AllowanceCharges[2].Amount != null)
                                        ind3 = (double)(line.AllowanceCharges[2].Amount.Value * 100 / araToplam);

                                    if (ind3 <= 1)
                                        ind3 = ind3 * 100;
                                    araToplam = araToplam - (ind3_tutar = ((araToplam * Convert.ToDecimal(ind3)) / 100));
                                }
                                if (line.AllowanceCharges.ElementAtOrDefault(3) != null)
                                {
                                    if (line.AllowanceCharges[3].MultiplierFactorNumeric != null)
                                        ind4 = double.Parse(line.AllowanceCharges[3].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[3].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    if (ind4 == 0 && line.AllowanceCharges[3].Amount != null)
                                        ind4 = (double)(line.AllowanceCharges[3].Amount.Value * 100 / araToplam);

                                    if (ind4 <= 1)
                                        ind4 = ind4 * 100;
                                    araToplam = araToplam - (ind4_tutar = ((araToplam * Convert.ToDecimal(ind4)) / 100));
                                }
                                if (line.AllowanceCharges.ElementAtOrDefault(4) != null)
                                {
                                    if (line.AllowanceCharges[4].MultiplierFactorNumeric != null)
                                        ind5 = double.Parse(line.AllowanceCharges[4].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[4].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    if (ind5 == 0 && line.AllowanceCharges[4].Amount != null)
                                        ind5 = (double)(line.AllowanceCharges[4].Amount.Value * 100 / araToplam);

                                    if (ind5 <= 1)
                                        ind5 = ind5 * 100;
                                    araToplam = araToplam - (ind5_tutar = ((araToplam * Convert.ToDecimal(ind5)) / 100));
                                }
                                if (line.AllowanceCharges.ElementAtOrDefault(5) != null)
                                {
                                    if (line.AllowanceCharges[5].MultiplierFactorNumeric != null)
                                        ind6 = double.Parse(line.AllowanceCharges[5].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (line.AllowanceCharges[5].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                    if (ind6 == 0 && line.AllowanceCharges[5].Amount != null)
                                        ind6 = (double)(line.AllowanceCharges[5].Amount.Value * 100 / araToplam);

                                    if (ind6 <= 1)
                                        ind6 = ind6 * 100;
                                    araToplam = araToplam - (ind6_tutar = ((araToplam * Convert.ToDecimal(ind6)) / 100));
                                }
                            }
                        }

                        // Document discounts continue the same chain on each line after its own
                        // line discounts, so each line's share is a percentage of its remaining
                        // base.
                        if (faturaIskontolariVarMi)
                        {
                            //fatura iskontoları satır altı olarak geliyor - Parça hesabı olarak düşünülmemiş onun için sıralı bir şekilde ekliyorum.
                            List<AllowanceCharge> eFaturaIskontolari = model.AllowanceCharges.Except(model.AllowanceCharges.Where(x => x.AllowanceChargeReason != null && x.AllowanceChargeReason.Contains("SATIR ISK."))).ToList();
                            if (eFaturaIskontolari.ElementAtOrDefault(0) != null)
                            {
                                if (eFaturaIskontolari[0].MultiplierFactorNumeric != null)
                                    fatura_alti_ind1 = double.Parse(eFaturaIskontolari[0].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (eFaturaIskontolari[0].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                // Without a factor, the rate comes from the charge's own Amount
                                // over its own BaseAmount, not from the line base, and BaseAmount
                                // must be positive. Example: 50 over 1000 gives 5, which on a line
                                // base of 171 takes 8.55 and leaves 162.45.
                                if (fatura_alti_ind1 == 0 && eFaturaIskontolari[0].Amount != null && (eFaturaIskontolari[0].BaseAmount != null && eFaturaIskontolari[0].BaseAmount.Value > 0))
                                    fatura_alti_ind1 = (double)(eFaturaIskontolari[0].Amount.Value * 100 / eFaturaIskontolari[0].BaseAmount.Value);

                                // Here the below-1 rule excludes 1, as in the note-based branches.
                                if (fatura_alti_ind1 < 1)
                                    fatura_alti_ind1 = fatura_alti_ind1 * 100;
                                araToplam = araToplam - (fatura_alti_ind1_tutar = ((araToplam * Convert.ToDecimal(fatura_alti_ind1)) / 100));
                            }
                            // Charges two to six repeat the same steps on the shrinking line base.
                            if (eFaturaIskontolari.ElementAtOrDefault(1) != null)
                            {
                                if (eFaturaIskontolari[1].MultiplierFactorNumeric != null)
                                    fatura_alti_ind2 = double.Parse(eFaturaIskontolari[1].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (eFaturaIskontolari[1].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                if (fatura_alti_ind2 == 0 && eFaturaIskontolari[1].Amount != null && (eFaturaIskontolari[1].BaseAmount != null && eFaturaIskontolari[1].BaseAmount.Value > 0))
                                    fatura_alti_ind2 = (double)(eFaturaIskontolari[1].Amount.Value * 100 / eFaturaIskontolari[1].BaseAmount.Value);

                                if (fatura_alti_ind2 < 1)
                                    fatura_alti_ind2 = fatura_alti_ind2 * 100;
                                araToplam = araToplam - (fatura_alti_ind2_tutar = ((araToplam * Convert.ToDecimal(fatura_alti_ind2)) / 100));
                            }
                            if (eFaturaIskontolari.ElementAtOrDefault(2) != null)
                            {
                                if (eFaturaIskontolari[2].MultiplierFactorNumeric != null)
                                    fatura_alti_ind3 = double.Parse(eFaturaIskontolari[2].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (eFaturaIskontolari[2].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                if (fatura_alti_ind3 == 0 && eFaturaIskontolari[2].Amount != null && (eFaturaIskontolari[2].BaseAmount != null && eFaturaIskontolari[2].BaseAmount.Value > 0))
                                    fatura_alti_ind3 = (double)(eFaturaIskontolari[2].Amount.Value * 100 / eFaturaIskontolari[2].BaseAmount.Value);

                                if (fatura_alti_ind3 < 1)
                                    fatura_alti_ind3 = fatura_alti_ind3 * 100;
                                araToplam = araToplam - (fatura_alti_ind3_tutar = ((araToplam * Convert.ToDecimal(fatura_alti_ind3)) / 100));
                            }
                            if (eFaturaIskontolari.ElementAtOrDefault(3) != null)
                            {
                                if (eFaturaIskontolari[3].MultiplierFactorNumeric != null)
                                    fatura_alti_ind4 = double.Parse(eFaturaIskontolari[3].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (eFaturaIskontolari[3].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                if (fatura_alti_ind4 == 0 && eFaturaIskontolari[3].Amount != null && (eFaturaIskontolari[3].BaseAmount != null && eFaturaIskontolari[3].BaseAmount.Value > 0))
                                    fatura_alti_ind4 = (double)(eFaturaIskontolari[3].Amount.Value * 100 / eFaturaIskontolari[3].BaseAmount.Value);

                                if (fatura_alti_ind4 < 1)
                                    fatura_alti_ind4 = fatura_alti_ind4 * 100;
                                araToplam = araToplam - (fatura_alti_ind4_tutar = ((araToplam * Convert.ToDecimal(fatura_alti_ind4)) / 100));
                            }
                            if (eFaturaIskontolari.ElementAtOrDefault(4) != null)
                            {
                                if (eFaturaIskontolari[4].MultiplierFactorNumeric != null)
                                    fatura_alti_ind5 = double.Parse(eFaturaIskontolari[4].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (eFaturaIskontolari[4].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                if (fatura_alti_ind5 == 0 && eFaturaIskontolari[4].Amount != null && (eFaturaIskontolari[4].BaseAmount != null && eFaturaIskontolari[4].BaseAmount.Value > 0))
                                    fatura_alti_ind5 = (double)(eFaturaIskontolari[4].Amount.Value * 100 / eFaturaIskontolari[4].BaseAmount.Value);

                                if (fatura_alti_ind5 < 1)
                                    fatura_alti_ind5 = fatura_alti_ind5 * 100;
                                araToplam = araToplam - (fatura_alti_ind5_tutar = ((araToplam * Convert.ToDecimal(fatura_alti_ind5)) / 100));
                            }
                            if (eFaturaIskontolari.ElementAtOrDefault(5) != null)
                            {
                                if (eFaturaIskontolari[5].MultiplierFactorNumeric != null)
                                    fatura_alti_ind6 = double.Parse(eFaturaIskontolari[5].MultiplierFactorNumeric, new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = (eFaturaIskontolari[5].MultiplierFactorNumeric.Contains(',') ? "," : ".") });
                                if (fatura_alti_ind6 == 0 && eFaturaIskontolari[5].Amount != null && (eFaturaIskontolari[5].BaseAmount != null && eFaturaIskontolari[5].BaseAmount.Value > 0))
                                    fatura_alti_ind6 = (double)(eFaturaIskontolari[5].Amount.Value * 100 / eFaturaIskontolari[5].BaseAmount.Value);

                                if (fatura_alti_ind6 < 1)
                                    fatura_alti_ind6 = fatura_alti_ind6 * 100;
                                araToplam = araToplam - (fatura_alti_ind6_tutar = ((araToplam * Convert.ToDecimal(fatura_alti_ind6)) / 100));
                            }
                        }
                    }

                    // All 24 discount values are written for every matched line, zeros included,
                    // so each discount column of the row is set here.
                    newRow["XmlIskontoOrani1"] = ind1;
                    newRow["XmlIskontoOrani2"] = ind2;
                    newRow["XmlIskontoOrani3"] = ind3;
                    newRow["XmlIskontoOrani4"] = ind4;
                    newRow["XmlIskontoOrani5"] = ind5;
                    newRow["XmlIskontoOrani6"] = ind6;
                    newRow["XmlIskontoTutari1"] = ind1_tutar;
                    newRow["XmlIskontoTutari2"] = ind2_tutar;
                    newRow["XmlIskontoTutari3"] = ind3_tutar;
                    newRow["XmlIskontoTutari4"] = ind4_tutar;
                    newRow["XmlIskontoTutari5"] = ind5_tutar;
                    newRow["XmlIskontoTutari6"] = ind6_tutar;
                    newRow["XmlFaturaAltiIskontoOrani1"] = fatura_alti_ind1;
                    newRow["XmlFaturaAltiIskontoOrani2"] = fatura_alti_ind2;
                    newRow["XmlFaturaAltiIskontoOrani3"] = fatura_alti_ind3;
                    newRow["XmlFaturaAltiIskontoOrani4"] = fatura_alti_ind4;
                    newRow["XmlFaturaAltiIskontoOrani5"] = fatura_alti_ind5;
                    newRow["XmlFaturaAltiIskontoOrani6"] = fatura_alti_ind6;
                    newRow["XmlFaturaAltiIskontoTutari1"] = fatura_alti_ind1_tutar;
                    newRow["XmlFaturaAltiIskontoTutari2"] = fatura_alti_ind2_tutar;
                    newRow["XmlFaturaAltiIskontoTutari3"] = fatura_alti_ind3_tutar;
                    newRow["XmlFaturaAltiIskontoTutari4"] = fatura_alti_ind4_tutar;
                    newRow["XmlFaturaAltiIskontoTutari5"] = fatura_alti_ind5_tutar;
                    newRow["XmlFaturaAltiIskontoTutari6"] = fatura_alti_ind6_tutar;
                    // Only matched lines reach this point, which the row-count check in
                    // EslestirmeleriAyarla relies on.
                    malzemeKodBirimKod.Rows.Add(newRow);
                }
            }

            // The caller's table is filled in place and returned.
            return malzemeKodBirimKod;
        }

        /// <summary>
        /// Completes ErpBirimKod on the line table. Saved unit mappings of the session company and
        /// account are paired with rows whose XmlUrunKodu and XmlBirimKod both match, and rows
        /// without such a mapping go to frmBirimKoduEslestirme. Saved and dialog codes are then
        /// written into the rows, and the dialog rows are returned for saving: an empty table when
        /// nothing was asked, null on cancel.
        /// </summary>
        public static DataTable BirimKodEslestir(Entities lanraVoEnt, DataTable malzemeKodBirimKod, object connection, object transaction, string erpCariKodu, frmIslemBilgisi frm, out bool islemIptalEdildiMi)
        {
            islemIptalEdildiMi = false;
            DataTable eslesmeyenUrunBilgileriForm = new DataTable();
            var birimKodEslestirmeler = lanraVoEnt.eF_Erp_Birim_Kodu_Eslestirme.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id && x.Erp_Cari_Kodu == erpCariKodu).ToList();
            // Pairs every saved mapping with every row and keeps the matching pairs; this list
            // holds the rows, so one row appears once per mapping that matches it.
            var eslesmisMalzemeKodListesi = birimKodEslestirmeler.SelectMany(R1 => malzemeKodBirimKod.AsEnumerable(), (R1, R2) => new { R1, R2 }).Where(a => a.R1.Xml_Urun_Kodu == a.R2["XmlUrunKodu"] as string && a.R1.Xml_Birim_Kodu == a.R2["XmlBirimKod"] as string).Select(a => a.R2).ToList();
            // The same pairs, this time keeping the mapping side: the saved mappings this invoice
            // actually uses.
            var eslesmeyenler = birimKodEslestirmeler.SelectMany(R1 => malzemeKodBirimKod.AsEnumerable(), (R1, R2) => new { R1, R2 }).Where(a => a.R1.Xml_Urun_Kodu == a.R2["XmlUrunKodu"] as string && a.R1.Xml_Birim_Kodu == a.R2["XmlBirimKod"] as string).Select(a => a.R1).ToList();
            // DataRow compares by reference, so this yields the rows that no saved mapping
            // matched, each once.
            var gonderilmeyenUrunkodutrList = malzemeKodBirimKod.AsEnumerable().Except(eslesmisMalzemeKodListesi).ToList();
            if (gonderilmeyenUrunkodutrList != null && gonderilmeyenUrunkodutrList.Count > 0)
            {
                frmBirimKoduEslestirme frmBirimKoduEslestirme = new frmBirimKoduEslestirme(gonderilmeyenUrunkodutrList, connection, transaction, erpCariKodu);
                frm.Hide();
                // On cancel the method returns null with frm still hidden and no unit codes
                // written.
                if (frmBirimKoduEslestirme.ShowDialog() == DialogResult.Cancel)
                {
                    islemIptalEdildiMi = true;
                    return null;
                }
                eslesmeyenUrunBilgileriForm = frmBirimKoduEslestirme.gridData;
                frmBirimKoduEslestirme.Dispose();
                frm.Show();
            }
            foreach (var item in eslesmeyenler)
            {
                // Filters by ERP product code and invoice unit, so every row mapped to the same
                // ERP product and unit gets the code, even when their invoice product codes
                // differ.
                var gridVeritabaniYazacakCevrilmisBirimKoduSatiri = malzemeKodBirimKod.Select($@"ErpUrunKodu = '{item.Erp_Urun_Kodu}' and XmlBirimKod = '{item.Xml_Birim_Kodu}'").ToList();
                foreach (var item2 in gridVeritabaniYazacakCevrilmisBirimKoduSatiri)
                {
                    // XmlBirimKod is rewritten with the value it was selected by, so it keeps its
                    // value.
                    item2["ErpBirimKod"] = item.Erp_Birim_Kodu;
                    item2["XmlBirimKod"] = item.Xml_Birim_Kodu;
                }
            }
            // Dialog answers are applied after the saved mappings, so for the same ERP product and
            // unit they overwrite them.
            foreach (DataRow item in eslesmeyenUrunBilgileriForm.AsEnumerable())
            {
                var gridVeritabaniYazacakCevrilmisBirimKoduSatiri = malzemeKodBirimKod.Select($@"ErpUrunKodu = '{item["ErpUrunKodu"]}' and XmlBirimKod = '{item["XmlBirimKod"]}'").ToList();
                foreach (var item2 in gridVeritabaniYazacakCevrilmisBirimKoduSatiri)
                {
                    item2["ErpBirimKod"] = item["ErpBirimKod"];
                    item2["XmlBirimKod"] = item["XmlBirimKod"];
                }
            }
            return eslesmeyenUrunBilgileriForm;
        }

        /// <summary>
        /// Adds one new mapping entity per row of the product table and of the unit table and
        /// writes them all with one SaveChanges. Rows are always inserted; existing mappings are
        /// not looked up or updated. An empty table without columns adds nothing.
        /// </summary>
        public static void EslestirmeleriKaydet(Entities lanraVoEnt, DataTable malzemeKodForm, DataTable birimKodForm, string erpCariKodu, string erpCariAdi)
        {
            foreach (var item in malzemeKodForm.AsEnumerable())
            {
                // The direct casts need the dialog tables to hold int and string values; a DBNull
                // in any of these columns throws before SaveChanges, so nothing from this call is
                // written.
                int faturaTuruId = (int)item["FaturaTuruId"];
                eF_Erp_Malzeme_Kodu_Eslestirme eF_erp_malzeme_kodu_eslestirme = new eF_Erp_Malzeme_Kodu_Eslestirme();
                // Each row looks up its invoice type and the session company; an unknown
                // FaturaTuruId leaves the navigation null.
                eF_erp_malzeme_kodu_eslestirme.eF_Erp_Fatura_Turleri = lanraVoEnt.eF_Erp_Fatura_Turleri.FirstOrDefault(x => x.Id == faturaTuruId);
                eF_erp_malzeme_kodu_eslestirme.eF_Firmalar = lanraVoEnt.eF_Firmalar.FirstOrDefault(x => x.Id == Ayarlar.SessionUser.Firma_Id);
                eF_erp_malzeme_kodu_eslestirme.Erp_Cari_Kodu = erpCariKodu;
                eF_erp_malzeme_kodu_eslestirme.Erp_Cari_Adi = erpCariAdi;
                eF_erp_malzeme_kodu_eslestirme.Erp_Urun_Kodu = (string)item["ErpUrunKodu"];
                eF_erp_malzeme_kodu_eslestirme.Erp_Urun_Adi = (string)item["ErpUrunAdi"];
                eF_erp_malzeme_kodu_eslestirme.Xml_Urun_Kodu = (string)item["XmlUrunKodu"];
                eF_erp_malzeme_kodu_eslestirme.Xml_Urun_Adi = (string)item["XmlUrunAdi"];
                // Convert.ToInt32 accepts the flag as a bool or as a number.
                eF_erp_malzeme_kodu_eslestirme.Erp_Stok_Seri_Takibi_Aktif_Mi = Convert.ToInt32(item["ErpStokSeriTakibiAktifMi"]);
                eF_erp_malzeme_kodu_eslestirme.Erp_Urun_Muhasebe_Kodu = (string)item["ErpUrunMuhasebeKodu"];
                lanraVoEnt.eF_Erp_Malzeme_Kodu_Eslestirme.Add(eF_erp_malzeme_kodu_eslestirme);
            }
            foreach (var item in birimKodForm.AsEnumerable())
            {
                int faturaTuruId = (int)item["FaturaTuruId"];
                eF_Erp_Birim_Kodu_Eslestirme eF_erp_birim_kodu_eslestirme = new eF_Erp_Birim_Kodu_Eslestirme();
                eF_erp_birim_kodu_eslestirme.eF_Erp_Fatura_Turleri = lanraVoEnt.eF_Erp_Fatura_Turleri.FirstOrDefault(x => x.Id == faturaTuruId);
                eF_erp_birim_kodu_eslestirme.eF_Firmalar = lanraVoEnt.eF_Firmalar.FirstOrDefault(x => x.Id == Ayarlar.SessionUser.Firma_Id);
                eF_erp_birim_kodu_eslestirme.Erp_Cari_Kodu = erpCariKodu;
                eF_erp_birim_kodu_eslestirme.Erp_Cari_Adi = erpCariAdi;
                eF_erp_birim_kodu_eslestirme.Erp_Urun_Kodu = (string)item["ErpUrunKodu"];
                eF_erp_birim_kodu_eslestirme.Erp_Birim_Kodu = (string)item["ErpBirimKod"];
                eF_erp_birim_kodu_eslestirme.Erp_Urun_Adi = (string)item["ErpUrunAdi"];
                eF_erp_birim_kodu_eslestirme.Xml_Urun_Kodu = (string)item["XmlUrunKodu"];
                eF_erp_birim_kodu_eslestirme.Xml_Birim_Kodu = (string)item["XmlBirimKod"];
                eF_erp_birim_kodu_eslestirme.Xml_Urun_Adi = (string)item["XmlUrunAdi"];
                lanraVoEnt.eF_Erp_Birim_Kodu_Eslestirme.Add(eF_erp_birim_kodu_eslestirme);
            }
            // Entity Framework writes both kinds of mapping in one transaction, so either all new
            // rows are stored or none.
            lanraVoEnt.SaveChanges();
        }

        /// <summary>
        /// Lists ledger accounts whose code starts with 191 for two ERP types and always lets the
        /// user choose one through frmErpKdvSec, even when the query returns one row or none.
        /// Returns the chosen code, "" for ERP types without a query, and null on cancel. Unlike
        /// the other lookups it takes a SqlConnection and SqlTransaction directly.
        /// </summary>
        public static string IndirilecekKdvSecimi(int count, ErpTipleri erpTipi, SqlConnection connection, SqlTransaction transaction, frmIslemBilgisi frm, out bool islemIptalEdildiMi)
        {
            islemIptalEdildiMi = false;
            string erpKdvKodu = "";
            string sorgu = "";
            // Both queries alias their columns to Kod and KdvAdi; the first builds its table name
            // from Ayarlar.EfaturaFirmaKodu.
            if (erpTipi == ErpTipleri.Logo)
                sorgu = $@"SELECT CODE as Kod, DEFINITION_ as KdvAdi FROM LG_{Ayarlar.EfaturaFirmaKodu}_EMUHACC with (nolock) where CODE like '191%' ";
            else if (erpTipi == ErpTipleri.Netsis)
                sorgu = $@"SELECT  HESAP_KODU as Kod, dbo.trk(HS_ADI) as KdvAdi FROM TBLMUPLAN WITH(NOLOCK) where HESAP_KODU like '191%'";
            if (sorgu.Trim().Length > 0)
            {
                DataTable kdvForm = new DataTable();
                SqlCommand cmd = connection.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sorgu;
                cmd.Transaction = transaction;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(kdvForm);
                // count is passed through to the dialog unchanged.
                frmErpKdvSec frmErpKdvSec = new frmErpKdvSec(kdvForm, count);
                frm.Hide();
                // On cancel the method returns null with frm still hidden.
                if (frmErpKdvSec.ShowDialog() == DialogResult.Cancel)
                {
                    islemIptalEdildiMi = true;
                    return null;
                }
                erpKdvKodu = frmErpKdvSec.erpKdvKod.ToString();
                frmErpKdvSec.Dispose();
                frm.Show();
            }
            return erpKdvKodu;
        }

        /// <summary>
        /// Builds a Turkish mismatch message that lists only differences greater than zero; zero
        /// and negative differences are left out. Lines appear in the order total, discount, tax,
        /// payable, which differs from the parameter order. Example: only vergiFark 2.5 set gives
        /// the header, one tax line and the closing sentence.
        /// </summary>
        public static string TutarHataMesaji(string faturaNumarasi, decimal indirimFark, decimal tutarFark, decimal vergiFark, decimal odenecekTutarFark)
        {
            string mesaj = "";
            // Inside the verbatim string the {"\n\n"} hole is an ordinary string literal, so it
            // inserts two real newlines where a bare \n in the verbatim text would stay as
            // written.
            mesaj += $@"Fatura numarası {faturaNumarasi} olan faturanın aktarımında{"\n\n"}";
            if (tutarFark > 0.0m)
                mesaj += $@"{tutarFark} TL tutarında toplam tutar farkı{"\n\n"}";
            if (indirimFark > 0.0m)
                mesaj += $@"{indirimFark} TL tutarında indirim farkı{"\n\n"}";
            if (vergiFark > 0.0m)
                mesaj += $@"{vergiFark} TL tutarında vergi farkı{"\n\n"}";
            if (odenecekTutarFark > 0.0m)
                mesaj += $@"{odenecekTutarFark} TL tutarında ödenecek tutar farkı{"\n\n"}";
            mesaj += "oluştu! Lütfen aktarmak istediğiniz bu faturayı ve varsa irsaliyenizi inceleyiniz.";
            return mesaj;
        }

        /// <summary>
        /// Same message shape for a single debit-credit difference, listed only when it is greater
        /// than zero.
        /// </summary>
        public static string TutarHataMesaji(string faturaNumarasi, decimal borcAlacakFark)
        {
            string mesaj = "";
            mesaj += $@"Fatura numarası {faturaNumarasi} olan faturanın aktarımında{"\n\n"}";
            if (borcAlacakFark > 0.0m)
                mesaj += $@"{borcAlacakFark} TL tutarında borç-alacak farkı{"\n\n"}";
            mesaj += "oluştu! Lütfen aktarmak istediğiniz faturayı inceleyiniz.";
            return mesaj;
        }
    }
}
