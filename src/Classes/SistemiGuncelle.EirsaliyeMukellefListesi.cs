/*
 * Reconciles a stored table of e-İrsaliye registered taxpayers with a freshly obtained list, then
 * passes the distinct taxpayer numbers on to refresh an ERP-side taxpayer table. The main method
 * works in one fixed order: fetch the list unless the caller supplies one, delete pairs that are
 * gone, insert new pairs, update changed ones, then call the ERP step. Rows are matched on the
 * pair of Vkn_Tckn and Etiket, comparing the main table against its _Temp companion. Progress and
 * result text go to a label and progress bar looked up by name inside ucMessage, when that control
 * exists.
 */
using selveLin.Tools;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        #region Mükellef listeleri
        #region e-İrsaliye Mükellef Listesi
        /// <summary>
        /// e-İrsaliye kayıtlı mükellef listesini günceller
        /// </summary>
        public DataTable eIrsaliyeKayitliMükellefleriGuncelle(DataTable mukellefler = null)
        {
            // When the web service connection is not active, nothing runs and the argument comes
            // back unchanged.
            if (WebserviceBaglantisiAktifMi())
            {
                // Both controls stay null without ucMessage, and every later progress update is
                // then skipped.
                ProgressBar pbBilgilendirme = null;
                RadLabel lblBilgilendirme = null;
                if (ucMessage != null)
                {
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    pbBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = ""; pbBilgilendirme.Value = 0;
                }

                // Any failure in the steps below is shown on the label and logged but not
                // rethrown, so the caller still receives the list.
                try
                {
                    Entities lanraVoEnt = new Entities(Ayarlar.EntityConnectionString(""));

                    #region Tabloyu Güncellle
                    #region e-İrsaliye Mükellef Listesini Getir
                    if (lblBilgilendirme != null) lblBilgilendirme.Text = "e-İrsaliye kayıtlı mükellef listesi alınıyor...";

                    // A non-empty list passed in by the caller is used as is, and no fetch is
                    // made.
                    if (mukellefler == null || mukellefler.Rows.Count == 0)
                    {
                        mukellefler = eIrsaliyeKayitliKullanicilarListesiniGetir(lanraVoEnt, lblBilgilendirme, pbBilgilendirme);
                    }
                    #endregion

                    #region Silinenler
                    if (pbBilgilendirme != null) { lblBilgilendirme.Text = "%25"; pbBilgilendirme.Value = 25; }
                    // Removes each main-table row whose (Vkn_Tckn, Etiket) pair no longer appears
                    // in the _Temp table. Example: main holds (123, A) and (123, B) while _Temp
                    // holds (123, A) and (456, C), so only (123, B) is deleted.
                    string sqlSilinenler =
                              "delete T1 from eF_eIrsaliye_Kayitli_Kullanicilar T1 inner join " +
                              "(" +
                              "select Vkn_Tckn, Etiket from eF_eIrsaliye_Kayitli_Kullanicilar " +
                              "except " +
                              "select Vkn_Tckn, Etiket from eF_eIrsaliye_Kayitli_Kullanicilar_Temp" +
                              ") T2 on T1.Vkn_Tckn = T2.Vkn_Tckn and T1.Etiket = T2.Etiket";
                    int silinecekSayisi = GenelMethodlar.ExecuteNonQuery(sqlSilinenler);
                    // A negative result is clamped to zero, so the log and label never show a
                    // negative count.
                    if (silinecekSayisi < 0) silinecekSayisi = 0;
                    #endregion

                    #region Eklenenler
                    if (pbBilgilendirme != null) { lblBilgilendirme.Text = "%50"; pbBilgilendirme.Value = 50; }
                    // Copies only the _Temp rows whose pair is missing from the main table,
                    // stamping both Eklenme_Tarihi and Guncellenme_Tarihi with the server time. In
                    // the example above this adds (456, C).
                    string sqlEklenenler =
                              "insert into eF_eIrsaliye_Kayitli_Kullanicilar" +
                              "(" +
                              "Vkn_Tckn," +
                              "Etiket," +
                              "Unvan," +
                              "Kullanici_Tipi," +
                              "Kayit_Tarihi," +
                              "Eklenme_Tarihi," +
                              "Guncellenme_Tarihi," +
                              "Etiket_Olusturulma_Tarihi" +
                              ") " +

                              "select " +
                              "T1.Vkn_Tckn," +
                              "T1.Etiket," +
                              "T1.Unvan," +
                              "T1.Kullanici_Tipi," +
                              "T1.Kayit_Tarihi," +
                              "getdate()," +
                              "getdate()," +
                              "T1.Etiket_Olusturulma_Tarihi " +
                              "from eF_eIrsaliye_Kayitli_Kullanicilar_Temp T1 inner join" +
                              "(" +
                              "select Vkn_Tckn, Etiket from eF_eIrsaliye_Kayitli_Kullanicilar_Temp " +
                              "except " +
                              "select Vkn_Tckn, Etiket from eF_eIrsaliye_Kayitli_Kullanicilar" +
                              ") T2 on T1.Vkn_Tckn = T2.Vkn_Tckn and T1.Etiket = T2.Etiket";
                    int eklenecekSayisi = GenelMethodlar.ExecuteNonQuery(sqlEklenenler);
                    if (eklenecekSayisi < 0) eklenecekSayisi = 0;
                    #endregion

                    #region Güncellenenler
                    if (pbBilgilendirme != null) { lblBilgilendirme.Text = "%75"; pbBilgilendirme.Value = 75; }
                    // Updates matched rows only when at least one of the four data columns
                    // differs. The EXISTS with EXCEPT comparison counts two NULLs as equal, so
                    // NULL against NULL is no change, but NULL against a value is. Rows inserted
                    // in the step before carry identical values and are therefore not touched or
                    // counted here.
                    string sqlGuncellenenler =
                              "update T1 set " +
                              "T1.Unvan = T2.Unvan," +
                              "T1.Kullanici_Tipi = T2.Kullanici_Tipi," +
                              "T1.Kayit_Tarihi = T2.Kayit_Tarihi," +
                              "T1.Etiket_Olusturulma_Tarihi = T2.Etiket_Olusturulma_Tarihi," +
                              "T1.Guncellenme_Tarihi = getdate() " +
                              "from eF_eIrsaliye_Kayitli_Kullanicilar T1 " +
                              "inner join eF_eIrsaliye_Kayitli_Kullanicilar_Temp T2 on T1.Vkn_Tckn = T2.Vkn_Tckn and T1.Etiket = T2.Etiket " +
                              "where " +
                              "exists (select T1.Unvan, T1.Kullanici_Tipi, T1.Kayit_Tarihi, T1.Etiket_Olusturulma_Tarihi " +
                              "except " +
                              "select T2.Unvan, T2.Kullanici_Tipi, T2.Kayit_Tarihi, T2.Etiket_Olusturulma_Tarihi)";
                    int guncellenecekSayisi = GenelMethodlar.ExecuteNonQuery(sqlGuncellenenler);
                    // Clamped to zero in the same way as the delete count.
                    if (guncellenecekSayisi < 0) guncellenecekSayisi = 0;
                    #endregion

                    #region Webden Gelen Listenin Distinct olanlarından ("Vkn_Tckn" ve "Kayit_Tarihi") DataTable oluştur
                    // Reduces the list to distinct (Vkn_Tckn, Kayit_Tarihi) pairs. Anonymous types
                    // compare by their property values, so two rows with the same number and date,
                    // for example with different labels, collapse into one.
                    DataTable dtSonMukellefListesi = mukellefler.AsEnumerable().Select(x => new { Vkn_Tckn = x["Vkn_Tckn"], Kayit_Tarihi = x["Kayit_Tarihi"] }).Distinct().CopyToDataTable();
                    #endregion

                    #region eF_Erp_eIrsaliye_Mukellefleri Tablosunu Güncelle
                    // Called with true as its last flag, and only after the table has been
                    // reconciled.
                    ErpEirsaliyeMukellefleriTablosunuGuncelle(lanraVoEnt, dtSonMukellefListesi, true);
                    #endregion

                    if (pbBilgilendirme != null) { lblBilgilendirme.Text = "%100"; pbBilgilendirme.Value = 100; }

                    // The same three counts go to the history log and to the label.
                    Logger.WriteLineHistory("e-İrsaliye mükellef listesi güncelleme", "Eklenen ( " + eklenecekSayisi + " ), Silinen ( " + silinecekSayisi + " ), Güncellenen ( " + guncellenecekSayisi + " )");
                    if (lblBilgilendirme != null)
                        lblBilgilendirme.Text =
                            "Eklenen Mükellef Sayısı : " + eklenecekSayisi +
                            "; Silinen Mükellef Sayısı : " + silinecekSayisi +
                            "; Güncellenen Mükellef Sayısı : " + guncellenecekSayisi;
                    #endregion
                }
                catch (Exception ex)
                {
                    if (lblBilgilendirme != null) lblBilgilendirme.Text = "Mükellef listesi güncellenirken hata oluştu!!\nHata : " + ex.Message;
                    Logger.WriteLineError(false, "SyncEinvoiceCustomers", ex);
                }
            }
            // Returns the list that was actually used, which is the fetched one when the caller
            // passed none.
            return mukellefler;
        }
        #endregion
        #region ERP den Mükellef Listesi oluşturma
        /// <summary>
        /// Does nothing unless an active ERP connection is set up for the e-İrsaliye process type.
        /// If one exists, it reads the date format, DSN driver, connection type and connection
        /// string from Ayarlar and hands them on with the list and the flag.
        /// </summary>
        public void ErpEirsaliyeMukellefleriTablosunuGuncelle(Entities lanraVoEnt, DataTable mukellefler, bool tabloGuncellenecekMi)
        {
            try
            {
                eF_Erp_Baglantilari aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)ErpIslemTipi.EIrsaliye);
                if (aktifBaglanti != null)
                {
                    string eIrsaliyeDsnDriver = Ayarlar.EirsaliyeDsnDriver;
                    string eIrsaliyeBaglantiTipi = Ayarlar.EirsaliyeErpBaglantiTipi;
                    string connStr = Ayarlar.ErpEirsaliyeSQLConnectionString("");
                    ErpBaglantisiUzerindenEirsaliyeMukellefleriTablosunuGuncelle(lanraVoEnt, mukellefler, tabloGuncellenecekMi, Ayarlar.EirsaliyeErpTarihFormati, eIrsaliyeDsnDriver, eIrsaliyeBaglantiTipi, connStr);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the method name with an e-İrsaliye tag and are
                // swallowed, so they never reach the calling update.
                Logger.WriteLineError(false, System.Reflection.MethodBase.GetCurrentMethod().Name + " [e-İrsaliye]", ex);
            }
        }
        #endregion
        #endregion
    }
}
