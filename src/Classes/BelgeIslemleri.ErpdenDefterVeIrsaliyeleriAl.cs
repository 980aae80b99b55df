/*
 * Reads journal and dispatch-note data from an ERP database for the window set by the class fields
 * baslangicZamani and bitisZamani. Each method loads a stored query from the active connection's
 * "eBelge_Sorgusu" setting, fills in dates and the #FirmaKodu# and #DonemKodu# tokens, and runs it
 * through DBHelper. The journal rows come back reformatted in a single table. The dispatch-note
 * rows are filtered, then split into a header table and a line table that share a per-document
 * index. Both methods depend on Ayarlar settings, lanraVoEnt and the window fields being set
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Management;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Dynamic;
using NReco.CsvData;
using System.Data.SqlClient;
using System.ServiceModel;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        /// <summary>
        /// Returns the journal rows as the first tuple item and null as the second. The stored
        /// query is a composite format string: {0} and {1} get the quoted start and end dates in
        /// EdefterErpTarihFormati, and {2} gets the end year.
        /// </summary>
        public Tuple<DataTable, DataTable> ErpdenYevmiyeDefteriniAl()
        {
            // If no active connection is found, erpQuery stays empty and an empty query text is
            // sent to DBHelper.
            string erpQuery = "";

            #region ERP Sorgusu Çekiliyor
            // The setting is looked up by the name "eBelge_Sorgusu" among the active connection's
            // settings.
            var islem = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 3, 0);
            if (islem != null)
                erpQuery = islem.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "eBelge_Sorgusu").Ayar_Degeri;
            #endregion

            DataTable dtErpGelenVeriler = new DataTable();
            StringBuilder sb = new StringBuilder();

            // AppendFormat treats braces as placeholders, so any literal brace in the stored query
            // must be doubled. Otherwise the call throws FormatException. The dates are wrapped in
            // single quotes here, so the template must not quote {0} or {1} again.
            sb.AppendFormat(erpQuery, 
                "'" + baslangicZamani.ToString(Ayarlar.EdefterErpTarihFormati) + "'",
                "'" + bitisZamani.ToString(Ayarlar.EdefterErpTarihFormati) + "'",
                bitisZamani.Year.ToString());

            erpQuery = sb.ToString();

            DBHelper dbh = new DBHelper();
            dbh.belgeListesiTipi = ListeTipleri.EdefterErpListe;
            dbh.baglantiTipi = Ayarlar.EdefterErpBaglantiTipi;
            dbh.connectionString = Ayarlar.ErpEdefterSQLConnectionString("");
            // The tokens are replaced after formatting, so they pass through AppendFormat as plain
            // text.
            dbh.sorgu = erpQuery.Replace("#FirmaKodu#", Ayarlar.EdefterFirmaKodu)
                .Replace("#DonemKodu#", Ayarlar.EdefterDonemKodu);

            dtErpGelenVeriler = dbh.DataTableGetir();

            string erpCarisi = Ayarlar.EdefterErpAdi;

            // Rows are changed in place in the returned table. Nothing is copied.
            foreach (var item in dtErpGelenVeriler.AsEnumerable())
            {
                // DBNull.ToString() gives an empty string, so null dates are left untouched and
                // only filled dates are rewritten in DateTimeSQLFormatShort.
                if (!string.IsNullOrEmpty(item["ENTERED_DATE"].ToString()))
                    item["ENTERED_DATE"] = Convert.ToDateTime(item["ENTERED_DATE"]).ToString(TarihFormatlari.DateTimeSQLFormatShort);

                if (!string.IsNullOrEmpty(item["POSTING_DATE"].ToString()))
                    item["POSTING_DATE"] = Convert.ToDateTime(item["POSTING_DATE"]).ToString(TarihFormatlari.DateTimeSQLFormatShort);

                if (!string.IsNullOrEmpty(item["DOCUMENT_DATE"].ToString()))
                    item["DOCUMENT_DATE"] = Convert.ToDateTime(item["DOCUMENT_DATE"]).ToString(TarihFormatlari.DateTimeSQLFormatShort);


                // The five text columns are passed to MSTurkce only when the configured ERP name
                // equals the Netsis enum name. For other ERPs they are returned as read.
                if (erpCarisi == ErpTipleri.Netsis.ToString())
                {
                    item["ENTRY_COMMENT"] = GenelMethodlar.MSTurkce(item["ENTRY_COMMENT"] as string, erpCarisi);
                    item["ACCOUNT_MAIN_DESCRIPTION"] = GenelMethodlar.MSTurkce(item["ACCOUNT_MAIN_DESCRIPTION"] as string, erpCarisi);
                    item["ACCOUNT_SUB_DESCRIPTION"] = GenelMethodlar.MSTurkce(item["ACCOUNT_SUB_DESCRIPTION"] as string, erpCarisi);
                    item["DETAIL_COMMENT"] = GenelMethodlar.MSTurkce(item["DETAIL_COMMENT"] as string, erpCarisi);
                    item["DOCUMENT_TYPE_DESCRIPTION"] = GenelMethodlar.MSTurkce(item["DOCUMENT_TYPE_DESCRIPTION"] as string, erpCarisi);
                }
            }

            // Callers get no detail table from this method, so Item2 must not be dereferenced.
            Tuple<DataTable, DataTable> result = new Tuple<DataTable, DataTable>(dtErpGelenVeriler, null);

            return result;
        }

        /// <summary>
        /// Returns a header table (one row per document number) and a detail table (one row per
        /// source line). Each detail row's IrsaliyeID equals its header's Id.
        /// </summary>
        public Tuple<DataTable, DataTable> ErpdenIrsaliyeleriAl()
        {
            #region ERP EIrsaliye Serileri
            string eIrsaliyeSeri = "";

            // "*" or an empty setting means no series filter. Otherwise each comma-separated
            // prefix becomes a LIKE clause, and the clauses are joined with OR. For example,
            // "ABC,XYZ" with the flag off gives ("Data"."IrsaliyeNumarasi" like 'ABC%' OR
            // "Data"."IrsaliyeNumarasi" like 'XYZ%'). Entries are not trimmed.
            if (Ayarlar.eIrsaliyeSerileri != "*")
            {
                if (Ayarlar.eIrsaliyeSerileri.Length > 0)
                {
                    eIrsaliyeSeri += "(";

                    var eIrsaliyeSerileri = Ayarlar.eIrsaliyeSerileri.Split(',').ToList();
                    for (var i = 0; i < eIrsaliyeSerileri.Count; i++)
                    {
                        // The flag decides whether the prefixes are matched against
                        // ErpBelgeNumarasi or IrsaliyeNumarasi.
                        if (Ayarlar.EirsaliyeSeriTakibiErpdenAlinsin)
                            eIrsaliyeSeri += "\"Data\".\"ErpBelgeNumarasi\" like '" + eIrsaliyeSerileri[i] + "%'" + (i != eIrsaliyeSerileri.Count - 1 ? " OR " : "");
                        else
                            eIrsaliyeSeri += "\"Data\".\"IrsaliyeNumarasi\" like '" + eIrsaliyeSerileri[i] + "%'" + (i != eIrsaliyeSerileri.Count - 1 ? " OR " : "");
                    }

                    eIrsaliyeSeri += ")";
                }
            }
            #endregion

            string erpQuery = "";

            #region ERP Sorgusu Çekiliyor
            // Unlike the journal method, the connection is chosen by the current urunTipi rather
            // than a fixed value.
            var islem = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)urunTipi, 0);
            if (islem != null)
                erpQuery = islem.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "eBelge_Sorgusu").Ayar_Degeri;
            #endregion

            // The appended text starts with AND, so the stored query must end inside a WHERE
            // clause over an alias named "Data". The date range is half-open: the start is
            // inclusive and the end is exclusive.
            erpQuery += " AND \"Data\".\"IrsaliyeTarihi\" >= '" + baslangicZamani.ToString(Ayarlar.EirsaliyeErpTarihFormati) + "' AND \"Data\".\"IrsaliyeTarihi\" < '" + bitisZamani.ToString(Ayarlar.EirsaliyeErpTarihFormati) + "'" + (eIrsaliyeSeri.Length > 0 ? " AND " + eIrsaliyeSeri : "");

            DataTable dtErpGelenVeriler = new DataTable();

            DBHelper dbh = new DBHelper();
            dbh.belgeListesiTipi = ListeTipleri.EirsaliyeErpListe;
            dbh.baglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
            dbh.connectionString = Ayarlar.ErpEirsaliyeSQLConnectionString("");

            string erpCarisi = Ayarlar.EirsaliyeErpAdi;

            // This step runs only when a wait form exists and the ERP is Mikro or Netsis. The
            // helper call gets the same DBHelper and window before the main query runs. The form's
            // label text is saved first and restored afterwards, so the progress message shown
            // before the call comes back.
            if (frmPleaseWait != null && (erpCarisi == ErpTipleri.Mikro.ToString() || erpCarisi == ErpTipleri.Netsis.ToString()))
            {
                string oncekiYazi = frmPleaseWait.lblInfo.Text;

                GenelMethodlar.IrsaliyeMikroNetsisUniqueDegerOlusturma(dbh, erpCarisi, frmPleaseWait, baslangicZamani, bitisZamani);

                frmPleaseWait.SetValues(oncekiYazi);
            }

            // Tokens are filled just before execution. The earlier helper call receives the
            // DBHelper before sorgu is set.
            dbh.sorgu = erpQuery.Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu)
                .Replace("#DonemKodu#", Ayarlar.EirsaliyeDonemKodu);

            dtErpGelenVeriler = dbh.DataTableGetir();

            // Sorting and copying through DefaultView.ToTable fixes the row order. That order
            // decides which row becomes each document's first row and the order in which its lines
            // are added.
            if (dtErpGelenVeriler != null && dtErpGelenVeriler.Rows.Count > 0)
            {
                dtErpGelenVeriler.DefaultView.Sort = "ErpIrsaliyeId ASC, IrsaliyeNumarasi ASC, SatirNumarasi ASC";
                dtErpGelenVeriler = dtErpGelenVeriler.DefaultView.ToTable();
            }

            // Writes the final query text to the history log.
            Logger.WriteLineHistory("Query" + dbh.sorgu, "");

            IEnumerable<DataRow> ilkIrsaliyeBelgeleri = dtErpGelenVeriler.AsEnumerable();

            // When EirsaliyeKayitliIrsaliyeleriCikar is set, rows whose IrsaliyeNumarasi matches
            // the Erp_Irsaliye_Numarasi of an active sent record are removed. The join runs in
            // memory against the filtered entity set, and Except compares DataRow references.
            if (Ayarlar.EirsaliyeKayitliIrsaliyeleriCikar)
            {
                ilkIrsaliyeBelgeleri = ilkIrsaliyeBelgeleri.Except(dtErpGelenVeriler.AsEnumerable().Join(lanraVoEnt.eF_Gonderilen_Irsaliyeler.Where(c => c.Durum_Kodu == (int)DurumKodu.Aktif), R1 => R1["IrsaliyeNumarasi"], R2 => R2.Erp_Irsaliye_Numarasi, (R1, R2) => R1));
            }

            // Materialising here makes the join and Except run once instead of on every later
            // enumeration.
            var idyeTablosu = ilkIrsaliyeBelgeleri.ToList();

            DataTable dtOrmIrsaliyeSablonu = GenelMethodlar.IrsaliyeSablonuOlustur();

            DataTable dtIrsaliyeDetaySablonu = GenelMethodlar.IrsaliyeDetaySablonuOlustur();

            #region İrsaliye Şablonu

            if (idyeTablosu != null && idyeTablosu.Count > 0)
            {
                string dbAdi = Ayarlar.EirsaliyeErpAdi;

                if (frmPleaseWait != null)
                    frmPleaseWait.SetValues("Erp'den irsaliyeler alındı, liste hazırlanıyor...");

                // Document numbers come out in order of first appearance in the sorted rows. Index
                // i in this list becomes the document's header Id.
                var irsaliyeNumaralari = idyeTablosu.AsEnumerable().GroupBy(c => new { IrsaliyeNumarasi = (string)c["IrsaliyeNumarasi"] }).Select(c => c.Key.IrsaliyeNumarasi).Distinct().ToList();

                for (var i = 0; i < irsaliyeNumaralari.Count; i++)

                {
                    // Header fields are taken only from the document's first row. Values that
                    // differ on later lines of the same document are ignored.
                    var ilkBelge = idyeTablosu.AsEnumerable().Where(c => (string)c["IrsaliyeNumarasi"] == irsaliyeNumaralari[i]).FirstOrDefault();

                    DataRow dRow = dtOrmIrsaliyeSablonu.NewRow();

                    // Id is the loop index. All lines of this document store the same value in
                    // IrsaliyeID; for example, the third distinct number gets Id 2, and each of
                    // its lines gets IrsaliyeID 2.
                    dRow["Id"] = i;
                    dRow["Secili"] = false;
                    dRow["ErpIrsaliyeId"] = ilkBelge["ErpIrsaliyeId"];
                    dRow["ErpBelgeNumarasi"] = ilkBelge["ErpBelgeNumarasi"];
                    dRow["IrsaliyeProfili"] = ilkBelge["IrsaliyeProfili"];
                    dRow["IrsaliyeTipi"] = ilkBelge["IrsaliyeTipi"];
                    dRow["IrsaliyeNumarasi"] = ilkBelge["IrsaliyeNumarasi"];
                    dRow["IrsaliyeTarihi"] = ilkBelge["IrsaliyeTarihi"];
                    dRow["SiparisNumarasi"] = ilkBelge["SiparisNumarasi"];
                    dRow["SiparisTarihi"] = ilkBelge["SiparisTarihi"];
                    dRow["Not1"] = ilkBelge["Not1"];
                    dRow["Not2"] = ilkBelge["Not2"];
                    dRow["Not3"] = ilkBelge["Not3"];
                    dRow["Not4"] = ilkBelge["Not4"];
                    dRow["Not5"] = ilkBelge["Not5"];
                    dRow["ParaBirimi"] = ilkBelge["ParaBirimi"];
                    dRow["DovizKuru"] = ilkBelge["DovizKuru"];
                    dRow["MalHizmetToplamTutari"] = ilkBelge["MalHizmetToplamTutari"];

                    // This column and the other Contains-checked columns are optional in the
                    // query. When the query does not return one, an empty string is stored, so the
                    // template column is never left unset.
                    if (ilkBelge.Table.Columns.Contains("SaticiMusteriNumarasi"))
                        dRow["SaticiMusteriNumarasi"] = ilkBelge["SaticiMusteriNumarasi"];
                    else dRow["SaticiMusteriNumarasi"] = "";

                    // Identifiers are trimmed and stripped of spaces, double quotes and newlines.
                    // For example, " 123 456\n" becomes "123456" after Trim, the space removal and
                    // the \n removal. The same cleanup is applied to e-mail, driver and carrier
                    // identifiers below.
                    dRow["VknTckn_AS"] = ilkBelge["VknTckn_AS"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    // The `as string` cast turns DBNull or any non-string value into null before
                    // MSTurkce is called with the ERP name.
                    dRow["Unvan_AS"] = GenelMethodlar.MSTurkce(ilkBelge["Unvan_AS"] as string, dbAdi);
                    dRow["CaddeSokak_AS"] = GenelMethodlar.MSTurkce(ilkBelge["CaddeSokak_AS"] as string, dbAdi);
                    dRow["BinaAdi_AS"] = GenelMethodlar.MSTurkce(ilkBelge["BinaAdi_AS"] as string, dbAdi);
                    dRow["BinaNumarasi_AS"] = GenelMethodlar.MSTurkce(ilkBelge["BinaNumarasi_AS"] as string, dbAdi);
                    dRow["MahalleSemtIlce_AS"] = GenelMethodlar.MSTurkce(ilkBelge["MahalleSemtIlce_AS"] as string, dbAdi);
                    dRow["Sehir_AS"] = GenelMethodlar.MSTurkce(ilkBelge["Sehir_AS"] as string, dbAdi);
                    dRow["PostaKodu_AS"] = ilkBelge["PostaKodu_AS"];
                    dRow["TelefonNumarasi_AS"] = ilkBelge["TelefonNumarasi_AS"];
                    dRow["FaksNumarasi_AS"] = ilkBelge["FaksNumarasi_AS"];
                    dRow["Eposta_AS"] = ilkBelge["Eposta_AS"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["VergiDairesi_AS"] = GenelMethodlar.MSTurkce(ilkBelge["VergiDairesi_AS"] as string, dbAdi);

                    // The next block copies the _A column group the same way as the _AS group,
                    // plus label fields and optional number columns.
                    dRow["EtiketOlusturulmaTarihi_A"] = ilkBelge["EtiketOlusturulmaTarihi_A"];
                    dRow["Etiket_A"] = ilkBelge["Etiket_A"];
                    dRow["VknTckn_A"] = ilkBelge["VknTckn_A"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["Unvan_A"] = GenelMethodlar.MSTurkce(ilkBelge["Unvan_A"] as string, dbAdi);
                    dRow["CaddeSokak_A"] = GenelMethodlar.MSTurkce(ilkBelge["CaddeSokak_A"] as string, dbAdi);
                    dRow["BinaAdi_A"] = GenelMethodlar.MSTurkce(ilkBelge["BinaAdi_A"] as string, dbAdi);
                    dRow["BinaNumarasi_A"] = GenelMethodlar.MSTurkce(ilkBelge["BinaNumarasi_A"] as string, dbAdi);
                    dRow["MahalleSemtIlce_A"] = GenelMethodlar.MSTurkce(ilkBelge["MahalleSemtIlce_A"] as string, dbAdi);
                    dRow["Sehir_A"] = GenelMethodlar.MSTurkce(ilkBelge["Sehir_A"] as string, dbAdi);
                    dRow["PostaKodu_A"] = ilkBelge["PostaKodu_A"];
                    dRow["TelefonNumarasi_A"] = ilkBelge["TelefonNumarasi_A"];
                    dRow["FaksNumarasi_A"] = ilkBelge["FaksNumarasi_A"];
                    dRow["Eposta_A"] = ilkBelge["Eposta_A"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["VergiDairesi_A"] = GenelMethodlar.MSTurkce(ilkBelge["VergiDairesi_A"] as string, dbAdi);

                    dRow["MusteriKodu_A"] = ilkBelge["MusteriKodu_A"];

                    if (ilkBelge.Table.Columns.Contains("BayiNumarasi_A"))
                        dRow["BayiNumarasi_A"] = ilkBelge["BayiNumarasi_A"];
                    else dRow["BayiNumarasi_A"] = "";

                    if (ilkBelge.Table.Columns.Contains("MusteriNumarasi_A"))
                        dRow["MusteriNumarasi_A"] = ilkBelge["MusteriNumarasi_A"];
                    else dRow["MusteriNumarasi_A"] = "";

                    if (ilkBelge.Table.Columns.Contains("SubeNumarasi_A"))
                        dRow["SubeNumarasi_A"] = ilkBelge["SubeNumarasi_A"];
                    else dRow["SubeNumarasi_A"] = "";

                    // The _AA and _IBA groups follow the same pattern: identifiers are cleaned,
                    // text is passed through MSTurkce, and phone, fax and postal values are copied
                    // as-is.
                    dRow["VknTckn_AA"] = ilkBelge["VknTckn_AA"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["Unvan_AA"] = GenelMethodlar.MSTurkce(ilkBelge["Unvan_AA"] as string, dbAdi);
                    dRow["CaddeSokak_AA"] = GenelMethodlar.MSTurkce(ilkBelge["CaddeSokak_AA"] as string, dbAdi);
                    dRow["BinaAdi_AA"] = GenelMethodlar.MSTurkce(ilkBelge["BinaAdi_AA"] as string, dbAdi);
                    dRow["BinaNumarasi_AA"] = GenelMethodlar.MSTurkce(ilkBelge["BinaNumarasi_AA"] as string, dbAdi);
                    dRow["MahalleSemtIlce_AA"] = GenelMethodlar.MSTurkce(ilkBelge["MahalleSemtIlce_AA"] as string, dbAdi);
                    dRow["Sehir_AA"] = GenelMethodlar.MSTurkce(ilkBelge["Sehir_AA"] as string, dbAdi);
                    dRow["PostaKodu_AA"] = ilkBelge["PostaKodu_AA"];
                    dRow["TelefonNumarasi_AA"] = ilkBelge["TelefonNumarasi_AA"];
                    dRow["FaksNumarasi_AA"] = ilkBelge["FaksNumarasi_AA"];
                    dRow["Eposta_AA"] = ilkBelge["Eposta_AA"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["VergiDairesi_AA"] = GenelMethodlar.MSTurkce(ilkBelge["VergiDairesi_AA"] as string, dbAdi);

                    dRow["VknTckn_IBA"] = ilkBelge["VknTckn_IBA"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["Unvan_IBA"] = GenelMethodlar.MSTurkce(ilkBelge["Unvan_IBA"] as string, dbAdi);
                    dRow["CaddeSokak_IBA"] = GenelMethodlar.MSTurkce(ilkBelge["CaddeSokak_IBA"] as string, dbAdi);
                    dRow["BinaAdi_IBA"] = GenelMethodlar.MSTurkce(ilkBelge["BinaAdi_IBA"] as string, dbAdi);
                    dRow["BinaNumarasi_IBA"] = GenelMethodlar.MSTurkce(ilkBelge["BinaNumarasi_IBA"] as string, dbAdi);
                    dRow["MahalleSemtIlce_IBA"] = GenelMethodlar.MSTurkce(ilkBelge["MahalleSemtIlce_IBA"] as string, dbAdi);
                    dRow["Sehir_IBA"] = GenelMethodlar.MSTurkce(ilkBelge["Sehir_IBA"] as string, dbAdi);
                    dRow["PostaKodu_IBA"] = ilkBelge["PostaKodu_IBA"];
                    dRow["TelefonNumarasi_IBA"] = ilkBelge["TelefonNumarasi_IBA"];
                    dRow["FaksNumarasi_IBA"] = ilkBelge["FaksNumarasi_IBA"];
                    dRow["Eposta_IBA"] = ilkBelge["Eposta_IBA"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["VergiDairesi_IBA"] = GenelMethodlar.MSTurkce(ilkBelge["VergiDairesi_IBA"] as string, dbAdi);

                    // Transport fields are copied from the same first row. Carrier and driver
                    // identifiers get the same cleanup.
                    dRow["NakliyeTarihi"] = ilkBelge["NakliyeTarihi"];
                    dRow["NakliyeciVknTckn"] = ilkBelge["NakliyeciVknTckn"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["NakliyeciUnvan"] = GenelMethodlar.MSTurkce(ilkBelge["NakliyeciUnvan"] as string, dbAdi);
                    dRow["NakliyeciMahalleSemtIlce"] = GenelMethodlar.MSTurkce(ilkBelge["NakliyeciMahalleSemtIlce"] as string, dbAdi);
                    dRow["NakliyeciSehir"] = GenelMethodlar.MSTurkce(ilkBelge["NakliyeciSehir"] as string, dbAdi);
                    dRow["NakliyeciTelefon"] = ilkBelge["NakliyeciTelefon"];
                    dRow["NakliyeciFaksNumarasi"] = ilkBelge["NakliyeciFaksNumarasi"];
                    dRow["NakliyeciEposta"] = ilkBelge["NakliyeciEposta"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["SurucuAdiSoyadi"] = GenelMethodlar.MSTurkce(ilkBelge["SurucuAdiSoyadi"] as string, dbAdi);
                    dRow["SurucuUnvan"] = GenelMethodlar.MSTurkce(ilkBelge["SurucuUnvan"] as string, dbAdi);
                    dRow["SurucuTckn"] = ilkBelge["SurucuTckn"].ToString().Trim(' ').Replace(" ", "").Replace("\"", "").Replace("\n", "").Replace("\r\n", "");
                    dRow["TasiyiciAracPlaka"] = ilkBelge["TasiyiciAracPlaka"];
                    dRow["TasiyiciAracDorsePlaka"] = ilkBelge["TasiyiciAracDorsePlaka"];

                    if (ilkBelge.Table.Columns.Contains("HksMasrafBilgileri"))
                        dRow["HksMasrafBilgileri"] = ilkBelge["HksMasrafBilgileri"];
                    else dRow["HksMasrafBilgileri"] = "";

                    // The header row is added before its lines, so header order matches the order
                    // of irsaliyeNumaralari.
                    dtOrmIrsaliyeSablonu.Rows.Add(dRow);

                    // Each document rescans the whole row list, so work grows with documents times
                    // rows. Lines keep the sorted order from the DefaultView step.
                    foreach (DataRow digerKalem in idyeTablosu.AsEnumerable().Where(c =>
                        (string)c["IrsaliyeNumarasi"] == irsaliyeNumaralari[i]
                        ))
                    {
                        DataRow dRowDetay = dtIrsaliyeDetaySablonu.NewRow();
                        dRowDetay["ErpIrsaliyeId"] = digerKalem["ErpIrsaliyeId"];
                        // Links the line to its header through the shared index i, not through the
                        // ERP id.
                        dRowDetay["IrsaliyeID"] = i;
                        dRowDetay["IrsaliyeNumarasi"] = digerKalem["IrsaliyeNumarasi"];
                        dRowDetay["IrsaliyeTarihi"] = digerKalem["IrsaliyeTarihi"];
                        dRowDetay["MalHizmetAdi"] = GenelMethodlar.MSTurkce(digerKalem["MalHizmetAdi"] as string, dbAdi);
                        dRowDetay["MalHizmetMiktar"] = digerKalem["MalHizmetMiktar"];
                        dRowDetay["BirimKodu"] = digerKalem["BirimKodu"];
                        dRowDetay["BirimFiyat"] = digerKalem["BirimFiyat"];
                        dRowDetay["MalHizmetTutari"] = digerKalem["MalHizmetTutari"];
                        // The line-level exchange rate is read from the row's DovizKuru column,
                        // which the header also copies from the first row.
                        dRowDetay["SatirDovizKuru"] = digerKalem["DovizKuru"];
                        dRowDetay["SatirNotu"] = GenelMethodlar.MSTurkce(digerKalem["SatirNotu"] as string, dbAdi);
                        dRowDetay["SatirAciklamasi"] = GenelMethodlar.MSTurkce(digerKalem["SatirAciklamasi"] as string, dbAdi);
                        dRowDetay["SaticiSatirAciklamasi"] = GenelMethodlar.MSTurkce(digerKalem["SaticiSatirAciklamasi"] as string, dbAdi);
                        dRowDetay["UreticiSatirAciklamasi"] = GenelMethodlar.MSTurkce(digerKalem["UreticiSatirAciklamasi"] as string, dbAdi);
                        dRowDetay["AliciSatirAciklamasi"] = GenelMethodlar.MSTurkce(digerKalem["AliciSatirAciklamasi"] as string, dbAdi);

                        // HksKunyeNumarasi is optional in the source rows and defaults to an empty
                        // string.
                        if (digerKalem.Table.Columns.Contains("HksKunyeNumarasi"))
                            dRowDetay["HksKunyeNumarasi"] = digerKalem["HksKunyeNumarasi"];
                        else dRowDetay["HksKunyeNumarasi"] = "";

                        // The line count is copied from the query as-is and is not computed from
                        // the grouped lines.
                        dRowDetay["ErpIrsaliyeKalemSayisi"] = digerKalem["ErpIrsaliyeKalemSayisi"];
                        dtIrsaliyeDetaySablonu.Rows.Add(dRowDetay);
                    }
                }
            }
            #endregion

            // Detail Id is numbered from 0 in insertion order, across all documents. For example,
            // documents with 3 and 2 lines get Ids 0 to 4 and IrsaliyeID values 0,0,0,1,1.
            if (dtIrsaliyeDetaySablonu != null && dtIrsaliyeDetaySablonu.Rows.Count > 0)
            {
                int idRowNo = 0;

                foreach (DataRow detayRow in dtIrsaliyeDetaySablonu.AsEnumerable())
                {
                    detayRow["Id"] = idRowNo;
                    idRowNo++;
                }
            }

            // When no rows survive filtering, both items are the empty templates, not null.
            Tuple<DataTable, DataTable> result = new Tuple<DataTable, DataTable>(dtOrmIrsaliyeSablonu, dtIrsaliyeDetaySablonu);

            return result;
        }
    }
}
