/*
 * Syncs the local table of e-Fatura registered taxpayers with its _Temp counterpart and then
 * passes the taxpayer list on to any active ERP connections. eFaturaKayitliMükellefleriGuncelle
 * runs only when the web service connection is active. It fetches the list if none was given, then
 * runs a delete, an insert and an update on eF_eFatura_Kayitli_Kullanicilar, each matching rows
 * against eF_eFatura_Kayitli_Kullanicilar_Temp by the (Vkn_Tckn, Etiket) pair. It then reduces the
 * list to distinct taxpayer and registration-date pairs and hands them to
 * ErpEfaturaMukellefleriTablosunuGuncelle, which forwards them to the e-Fatura and then the
 * e-Arşiv ERP connection. Progress and counts go to the optional ucMessage control and to the log.
 */
using System;
using System.Data;
using System.Linq;
using selveLin.Tools;
using System.Windows.Forms;
using System.Management;
using Ionic.Zip;
using System.Data.SqlClient;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using ToggleSwitch;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        /// <summary>
        /// Optional host for progress feedback; when set, it is searched at any depth for a
        /// RadLabel named lblBilgilendirme and a ProgressBar named pbBilgilendirme. When null, the
        /// update runs with no on-screen messages.
        /// </summary>
        public UserControl ucMessage;

        #region e-Fatura Kayıtlı Mükellef Listesi

        /// <summary>
        /// Returns the list it worked from: the argument if it had rows, otherwise the fetched
        /// list, or the argument unchanged when the web service check fails. The three SQL
        /// statements read only the two tables, not this DataTable, so their result depends on what
        /// _Temp holds when they run. Example: main holds pairs (A,x),(B,y) and _Temp holds
        /// (B,y),(C,z); A is deleted, C is inserted, and B is updated only if one of its compared
        /// columns differs.
        /// </summary>
        public DataTable eFaturaKayitliMükellefleriGuncelle(DataTable mukellefler = null)
        {
            if (WebserviceBaglantisiAktifMi())
            {
                ProgressBar pbMessage = null;
                RadLabel lblMessage = null;
                if (ucMessage != null)
                {
                    lblMessage = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    pbMessage = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblMessage.Text = "";
                    pbMessage.Value = 0;
                }

                try
                {
                    int silinenKullanici = 0, eklenenKullanici = 0, guncellenenKullanici = 0;
                    var entConnectionString = Ayarlar.EntityConnectionString();
                    Entities lanraVoEnt = new Entities(entConnectionString);
                    if (lblMessage != null) lblMessage.Text = "e-Fatura kayıtlı mükellef listesi alınıyor...";
                    // A null or empty argument triggers a fresh fetch; a non-empty one is used as
                    // given and no fetch happens.
                    if (mukellefler == null || mukellefler.Rows.Count == 0)
                    {
                        mukellefler = eFaturaKayitliKullanicilarListesiniGetir(lanraVoEnt, lblMessage, pbMessage);
                    }
                    if (pbMessage != null)
                    {
                        lblMessage.Text = "%25";
                        pbMessage.Value = 25;
                    }

                    string strSQL;

                    strSQL = "";
                    // Removes every main-table row whose (Vkn_Tckn, Etiket) pair no longer appears
                    // in _Temp. The equality join never matches a NULL key, so a row with a NULL
                    // Vkn_Tckn or Etiket is never deleted here, nor inserted or updated below.
                    strSQL += "delete T1 from eF_eFatura_Kayitli_Kullanicilar T1 inner join ";
                    strSQL += "(";
                    strSQL += "select Vkn_Tckn, Etiket from eF_eFatura_Kayitli_Kullanicilar ";
                    strSQL += "except ";
                    strSQL += "select Vkn_Tckn, Etiket from eF_eFatura_Kayitli_Kullanicilar_Temp";
                    strSQL += ") T2 on T1.Vkn_Tckn = T2.Vkn_Tckn and T1.Etiket = T2.Etiket";
                    silinenKullanici = GenelMethodlar.ExecuteNonQuery(strSQL);
                    // A negative count from ExecuteNonQuery is recorded as zero, and the same is
                    // done for the insert and update counts, so the log and label show no negative
                    // figures.
                    if (silinenKullanici < 0) silinenKullanici = 0;

                    if (pbMessage != null)
                    {
                        lblMessage.Text = "%50";
                        pbMessage.Value = 50;
                    }

                    strSQL = "";
                    // Copies in the _Temp rows whose pair is absent from the main table, stamping
                    // both Eklenme_Tarihi and Guncellenme_Tarihi with the server time. The except
                    // yields distinct pairs but the join returns every _Temp row carrying that
                    // pair, so two _Temp rows sharing one pair are both inserted.
                    strSQL += "insert into eF_eFatura_Kayitli_Kullanicilar";
                    strSQL += "(";
                    strSQL += "Vkn_Tckn,";
                    strSQL += "Etiket,";
                    strSQL += "Unvan,";
                    strSQL += "Kullanici_Tipi,";
                    strSQL += "Kayit_Tarihi,";
                    strSQL += "Eklenme_Tarihi,";
                    strSQL += "Guncellenme_Tarihi,";
                    strSQL += "Etiket_Olusturulma_Tarihi";
                    strSQL += ") ";
                    strSQL += "select ";
                    strSQL += "T1.Vkn_Tckn,";
                    strSQL += "T1.Etiket,";
                    strSQL += "T1.Unvan,";
                    strSQL += "T1.Kullanici_Tipi,";
                    strSQL += "T1.Kayit_Tarihi,";
                    strSQL += "getdate(),";
                    strSQL += "getdate(),";
                    strSQL += "T1.Etiket_Olusturulma_Tarihi ";
                    strSQL += "from eF_eFatura_Kayitli_Kullanicilar_Temp T1 inner join";
                    strSQL += "(";
                    strSQL += "select Vkn_Tckn, Etiket from eF_eFatura_Kayitli_Kullanicilar_Temp ";
                    strSQL += "except ";
                    strSQL += "select Vkn_Tckn, Etiket from eF_eFatura_Kayitli_Kullanicilar";
                    strSQL += ") T2 on T1.Vkn_Tckn = T2.Vkn_Tckn and T1.Etiket = T2.Etiket";
                    eklenenKullanici = GenelMethodlar.ExecuteNonQuery(strSQL);
                    if (eklenenKullanici < 0) eklenenKullanici = 0;

                    if (pbMessage != null)
                    {
                        lblMessage.Text = "%75";
                        pbMessage.Value = 75;
                    }

                    strSQL = "";
                    // Rows just inserted copy their _Temp values exactly, so the except test below
                    // leaves them out of the update count.
                    strSQL += "update T1 set ";
                    strSQL += "T1.Unvan = T2.Unvan,";
                    strSQL += "T1.Kullanici_Tipi = T2.Kullanici_Tipi,";
                    strSQL += "T1.Kayit_Tarihi = T2.Kayit_Tarihi,";
                    strSQL += "T1.Etiket_Olusturulma_Tarihi = T2.Etiket_Olusturulma_Tarihi,";
                    strSQL += "T1.Guncellenme_Tarihi = getdate() ";
                    strSQL += "from eF_eFatura_Kayitli_Kullanicilar T1 ";
                    strSQL += "inner join eF_eFatura_Kayitli_Kullanicilar_Temp T2 on T1.Vkn_Tckn = T2.Vkn_Tckn and T1.Etiket = T2.Etiket ";
                    strSQL += "where ";
                    // Rows whose compared columns are all equal are left alone, so
                    // Guncellenme_Tarihi changes only on a real difference. The except compares
                    // NULLs as equal, so a change to or from NULL counts as a difference.
                    strSQL += "exists (select T1.Unvan, T1.Kullanici_Tipi, T1.Kayit_Tarihi, T1.Etiket_Olusturulma_Tarihi ";
                    strSQL += "except ";
                    strSQL += "select T2.Unvan, T2.Kullanici_Tipi, T2.Kayit_Tarihi, T2.Etiket_Olusturulma_Tarihi)";
                    guncellenenKullanici = GenelMethodlar.ExecuteNonQuery(strSQL);
                    if (guncellenenKullanici < 0) guncellenenKullanici = 0;

                    // Collapses the list to distinct (Vkn_Tckn, Kayit_Tarihi) pairs; anonymous
                    // types compare by property values, so one taxpayer listed under two labels
                    // with the same Kayit_Tarihi yields a single row.
                    var mukellef_Liste = mukellefler.AsEnumerable().Select(x => new { Vkn_Tckn = x["Vkn_Tckn"], Kayit_Tarihi = x["Kayit_Tarihi"] }).Distinct().CopyToDataTable();
                    // The true flag is passed unchanged to both the e-Fatura and the e-Arşiv ERP
                    // update.
                    ErpEfaturaMukellefleriTablosunuGuncelle(lanraVoEnt, mukellef_Liste, true);

                    if (pbMessage != null)
                    {
                        lblMessage.Text = "%100";
                        pbMessage.Value = 100;
                    }

                    Logger.WriteLineHistory("e-Fatura mükellef listesi güncelleme", "Eklenen ( " + eklenenKullanici + " ), Silinen ( " + silinenKullanici + " ), Güncellenen ( " + guncellenenKullanici + " )");
                    if (lblMessage != null)
                    {
                        lblMessage.Text = ("Eklenen Mükellef Sayısı : " + eklenenKullanici + "; Silinen Mükellef Sayısı : " + silinenKullanici + "; Güncellenen Mükellef Sayısı : " + guncellenenKullanici);
                    }
                }
                catch (Exception ex)
                {
                    // A failure in the fetch, the SQL or the projection ends here; progress stays
                    // at its last value and the method still returns the list.
                    if (lblMessage != null) lblMessage.Text = ("Mükellef listesi güncellenirken hata oluştu!!" + "\n" + "Hata : " + ex.Message);
                    Logger.WriteLineError(false, "SyncEinvoiceCustomers", ex);
                }
            }

            return mukellefler;
        }

        //Arkadaki ERP bağlantıları varsa bunlardaki ilgili tablolar da güncelleniyor
        public void ErpEfaturaMukellefleriTablosunuGuncelle(Entities lanraVoEnt, DataTable mukellefler, bool tabloGuncellenecekMi)
        {
            // The e-Fatura and e-Arşiv updates sit in separate try blocks, so a failure in one is
            // logged under its own tag and the other still runs.
            try
            {
                //ERP DSN kodu doldurulmuşsa ERP üzerinden güncelleme
                var baglanti1 = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, EntegrasyonTipi.EFatura, 0);
                // When no active connection is returned, this step is skipped and no ERP settings
                // are read.
                if (baglanti1 != null)
                {
                    string erpVersiyon = Ayarlar.EfaturaErpVersiyon;
                    string dsnDriver = Ayarlar.EfaturaDsnDriver;
                    string baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi;
                    string sqlBaglantiAyarlari = Ayarlar.ErpEfaturaSQLConnectionString();
                    ErpBaglantisiUzerindenEfaturaMukellefleriTablosunuGuncelle(lanraVoEnt, mukellefler, tabloGuncellenecekMi, Ayarlar.EfaturaErpTarihFormati, erpVersiyon, dsnDriver, baglantiTipi, sqlBaglantiAyarlari);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, "ErpEfaturaMukellefleriTablosunuGuncelle [e-Fatura]", ex);
            }

            try
            {
                //ERP DSN kodu doldurulmuşsa ERP üzerinden güncelleme
                var baglanti2 = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, EntegrasyonTipi.EArsiv, 0);
                if (baglanti2 != null)
                {
                    string erpVersiyon = Ayarlar.EarsivErpVersiyon;
                    string dsnDriver = Ayarlar.EarsivDsnDriver;
                    string baglantiTipi = Ayarlar.EarsivErpBaglantiTipi;
                    string sqlBaglantiAyarlari = Ayarlar.ErpEarsivSQLConnectionString();
                    // Same call as the e-Fatura one, but fed from the e-Arşiv settings, including
                    // its own date format; both calls receive the same taxpayer table.
                    ErpBaglantisiUzerindenEfaturaMukellefleriTablosunuGuncelle(lanraVoEnt, mukellefler, tabloGuncellenecekMi, Ayarlar.EarsivErpTarihFormati, erpVersiyon, dsnDriver, baglantiTipi, sqlBaglantiAyarlari);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, "ErpEfaturaMukellefleriTablosunuGuncelle [e-Arşiv]", ex);
            }
        }
        #endregion
    }
}
