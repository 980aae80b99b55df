/*
 * Loads company-wide and Logo ERP settings from the database into static members of Ayarlar, then
 * runs five seeding steps for the firm of the current session user. Each setting is read with
 * AyarGetir using a category and a key, turned into a string and parsed where needed. Every read
 * sits in its own empty catch, so a missing or unparsable value leaves that member as it was and
 * the remaining settings still load. A single Entities context is shared by all reads and steps.
 * The setting reads run first, then the firm steps, each of which saves its changes before the
 * next step starts.
 */
using System;
using System.Linq;
using selveLin.Tools;
using static selveLin.Classes.GenelMethodlar;

namespace selveLin.Classes
{
    public static partial class Ayarlar
    {
        public static void FirmaAyarlariniYukle()
        {
            try
            {
                // If creating this context throws, control jumps to the outer catch, so nothing is
                // loaded and only a log line is written.
                Entities dbx = new Entities(EntityConnectionString("", false));
                try
                {
                    // bool.Parse accepts "True" or "False" in any letter case, with surrounding
                    // whitespace allowed; a value like "1" or "yes" throws, and the flag keeps its
                    // previous value.
                    FaturalariOtomatikGuncellemeAktifMi = bool.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "InvoiceSyncIsActive").ToString());
                }
                catch { }
                try
                {
                    GidenFaturalariGuncellemeAktifMi = bool.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "SendedInvoiceSyncIsActive").ToString());
                }
                catch { }
                try
                {
                    GelenFaturalariGuncellemeAktifMi = bool.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "ReceivedInvoiceSyncIsActive").ToString());
                }
                catch { }
                try
                {
                    // int.Parse turns "60" into 60, but "60s" or an empty string throws and the
                    // previous interval stays. There is no range check, so 0 or a negative number
                    // is stored as read.
                    InvoiceSyncTimerInSeconds = int.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "InvoiceSyncTimerInSeconds").ToString());
                }
                catch { }
                try
                {
                    EfaturaVeEarsivBirlikteKullanilsin = bool.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "EfaturaVeEarsivBirlikteKullanilsin").ToString());
                }
                catch { }
                try
                {
                    ShowMessageBoxWhileInvoiceSellerSync = bool.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "ShowMessageBoxWhileInvoiceSellerSync").ToString());
                }
                catch { }
                try
                {
                    FaturaYazdirildiktanSonraOkunduOlarakIsaretlensinMi = bool.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "SetInvoiceReadAfterPrint").ToString());
                }
                catch { }
                try
                {
                    AutoDeleteTmpFileTimerInSeconds = int.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "AutoDeleteTmpFileTimerInSeconds").ToString());
                }
                catch { }
                try
                {
                    LastModifiedTimeInMinutes = int.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "LastModifiedTimeInMinutes").ToString());
                }
                catch { }
                try
                {
                    DespatchNoIsDocumentNo = bool.Parse(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "DespatchNoIsDocumentNo").ToString());
                }
                catch { }
                try
                {
                    // String settings are stored without conversion. Only an exception from
                    // AyarGetir, or a null result making ToString throw, skips the assignment.
                    WebserviceKullaniciAdi = AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "WebserviceUserName").ToString();
                }
                catch { }
                try
                {
                    AESSifreleyici SifreCoz = new AESSifreleyici();
                    // The stored value is ciphertext and is decrypted before assignment; if
                    // decryption throws, the previous password is kept.
                    WebserviceKullaniciSifresi = SifreCoz.Decrypt(AyarGetir(dbx, AyarTipleri.FirmaAyarlari, "WebserviceUserPassword").ToString());
                }
                catch { }
                try
                {
                    // From here on, the keys are read from the LogoAyarlari category instead of
                    // FirmaAyarlari.
                    LogoTarihAyiraci = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "DateDelimiter").ToString();
                }
                catch { }
                try
                {
                    LogoFaturaTarihFormati = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "InvoiceDateFormat").ToString();
                }
                catch { }
                try
                {
                    LogoYetkiKodu = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "YetkiKodu").ToString();
                }
                catch { }
                try
                {
                    LogoDepoNumarasi = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "WarehouseNo").ToString();
                }
                catch { }
                try
                {
                    LogoOzelKod = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "OzelKod").ToString();
                }
                catch { }
                try
                {
                    LogoXmlininCikarilacagiDosyaYolu = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "ExportLogoErpXmlPath").ToString();
                }
                catch { }
                try
                {
                    LogoFaturalariXmlOlarakAktar = bool.Parse(AyarGetir(dbx, AyarTipleri.LogoAyarlari, "FaturalariLogoErpyeXmlOlarakAktar").ToString());
                }
                catch { }
                try
                {
                    // Although the name reads like a code, this value is parsed as a bool.
                    LogoTanimliDepoKodu = bool.Parse(AyarGetir(dbx, AyarTipleri.LogoAyarlari, "SelectWarehouseCodeForLogo").ToString());
                }
                catch { }
                try
                {
                    LogoIsYeri = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "IsYeri").ToString();
                }
                catch { }
                try
                {
                    LogoFabrikaNumarasi = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "FabrikaNo").ToString();
                }
                catch { }
                try
                {
                    LogoBolum = AyarGetir(dbx, AyarTipleri.LogoAyarlari, "Bolum").ToString();
                }
                catch { }

                // This variable is declared once and reassigned in each step below.
                eF_Firmalar firma;
                try
                {
                    // The firm is looked up by the session's Firma_Id; FirstOrDefault gives null
                    // when no row matches, and that null is passed on unchanged. SaveChanges right
                    // after the step persists its changes, so a failure in a later step cannot
                    // discard them.
                    firma = dbx.eF_Firmalar.FirstOrDefault(x => x.Id == SessionUser.Firma_Id);
                    SistemdeBirimKoduYoksaEkle(dbx, firma);
                    dbx.SaveChanges();
                }
                catch { }
                //döviz kodu
                try
                {
                    // The firm is queried again so that this step sees the state saved by the
                    // previous one.
                    firma = dbx.eF_Firmalar.FirstOrDefault(x => x.Id == SessionUser.Firma_Id);
                    SistemdeDovizKoduYoksaEkle(dbx, firma);
                    dbx.SaveChanges();
                }
                catch { }
                //ülke kodu
                try
                {
                    firma = dbx.eF_Firmalar.FirstOrDefault(x => x.Id == SessionUser.Firma_Id);
                    // The country list is filled only after this step and its save both succeed;
                    // if either throws, UlkeListesiniDoldur is skipped.
                    SistemdeUlkeKoduYoksaEkle(dbx, firma);
                    dbx.SaveChanges();
                    //ülke yükle
                    UlkeListesiniDoldur(dbx);
                }
                catch { }
                //fatura tipleri
                try
                {
                    firma = dbx.eF_Firmalar.FirstOrDefault(x => x.Id == SessionUser.Firma_Id);
                    // This step follows the same pattern: query the firm again, run the step, then
                    // save, with its own catch.
                    SistemdeErpFaturaTuruYoksaEkle(dbx, firma);
                    dbx.SaveChanges();
                }
                catch { }
                //logo ayarları
                try
                {
                    firma = dbx.eF_Firmalar.FirstOrDefault(x => x.Id == SessionUser.Firma_Id);
                    // As the last step, an exception here affects only this block, because each
                    // earlier step has already saved.
                    SistemdeLogoErpAyarlariYoksaEkle(dbx, firma);
                    dbx.SaveChanges();
                }
                catch { }
            }
            catch (Exception ex)
            {
                // Only exceptions outside the inner try blocks reach this point, such as a failure
                // while creating the context.
                Logger.WriteLineError(false, "Firma ayarları yüklenemedi!", ex, false);
            }
        }
    }
}
