/*
 * Builds ready-to-run SQL text for the ERP by filling #Token# placeholders in SQL templates with
 * record and settings values. The eSMM send and cancel getters read their template from Ayarlar
 * and fill the firm and period codes (the cancel getter also fills the status code). They then
 * hand per-invoice values and the ERP database name to SorguyuDuzenle. The eIrsaliye getters fill
 * their tokens inline. CariEklemeYadaGuncellemeSorgusunuDuzenle fills a customer template from a
 * DataRow, writing dates in the form each ERP or connection expects. The getters read the eSMM or
 * eIrsaliye members, so those must be set before the call.
 */
using selveLin.Tools;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace selveLin.Classes
{
    public partial class DBHelper
    {
        /// <summary>
        /// Turns a value into a quoted SQL literal by doubling embedded single quotes and wrapping
        /// the result in quotes, so O'Neil becomes 'O''Neil'. A null value becomes the empty
        /// literal ''.
        /// </summary>
        private static string TirnakIcineAl(string deger)
        {
            return "'" + (deger ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Doubles single quotes without adding outer quotes, for tokens where the template
        /// supplies the quotes itself.
        /// </summary>
        private static string TirnaklariKacir(string deger)
        {
            return (deger ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Returns the eSMM after-send template with every known token filled. It returns the
        /// template unchanged when it is null or empty.
        /// </summary>
        public string eSMMFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string query = Ayarlar.EsmmFaturaGonderildiktenSonraErpdeCalisacakSorgu;
            if (!string.IsNullOrEmpty(query))
            {
                // Firm and period codes are inserted exactly as stored in settings, without
                // quoting, before the per-invoice tokens are handled.
                if (query.Contains("#FirmaKodu#"))
                {
                    query = query.Replace("#FirmaKodu#", Ayarlar.EsmmFirmaKodu);
                }

                if (query.Contains("#DonemKodu#"))
                {
                    query = query.Replace("#DonemKodu#", Ayarlar.EsmmDonemKodu);
                }

                string erpVeritabaniAdi = Ayarlar.EsmmVeritabaniAdi;

                // For Zirve the last character of the configured database name is dropped, so DBX1
                // becomes DBX. This needs a non-empty name, because Remove(-1) on an empty string
                // throws ArgumentOutOfRangeException.
                if (Ayarlar.EsmmErpAdi == ErpTipleri.Zirve.ToString())
                    erpVeritabaniAdi = erpVeritabaniAdi.Remove(erpVeritabaniAdi.Length - 1);

                query = this.SorguyuDuzenle(
                    eSMM.Fatura_Numarasi,
                    eSMM.Erp_Fatura_Numarasi,
                    eSMM.Ettn_Numarasi,
                    eSMM.Fatura_Profili,
                    eSMM.Erp_Fatura_Id,
                    eSMM.Cevap_Kodu,
                    eSMM.Cevap_Notu,
                    eSMM.Gonderilme_Durum_Kodu,
                    erpVeritabaniAdi,
                    query);
            }

            return query;
        }

        /// <summary>
        /// Does the same as the after-send getter but uses the cancel template. It also fills
        /// #DurumKodu# before the shared invoice tokens.
        /// </summary>
        public string eSMMFaturaIptalEdildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string query = Ayarlar.EsmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu;
            if (!string.IsNullOrEmpty(query))
            {
                if (query.Contains("#FirmaKodu#"))
                {
                    query = query.Replace("#FirmaKodu#", Ayarlar.EsmmFirmaKodu);
                }

                if (query.Contains("#DonemKodu#"))
                {
                    query = query.Replace("#DonemKodu#", Ayarlar.EsmmDonemKodu);
                }

                if (query.Contains("#DurumKodu#"))
                {
                    // The status code is converted to text and quoted, so 3 is written as '3'.
                    query = query.Replace("#DurumKodu#", TirnakIcineAl(Convert.ToString(eSMM.Durum_Kodu)));
                }

                string erpVeritabaniAdi = Ayarlar.EsmmVeritabaniAdi;

                if (Ayarlar.EsmmErpAdi == ErpTipleri.Zirve.ToString())
                    erpVeritabaniAdi = erpVeritabaniAdi.Remove(erpVeritabaniAdi.Length - 1);

                query = this.SorguyuDuzenle(
                    eSMM.Fatura_Numarasi,
                    eSMM.Erp_Fatura_Numarasi,
                    eSMM.Ettn_Numarasi,
                    eSMM.Fatura_Profili,
                    eSMM.Erp_Fatura_Id,
                    eSMM.Cevap_Kodu,
                    eSMM.Cevap_Notu,
                    eSMM.Gonderilme_Durum_Kodu,
                    erpVeritabaniAdi,
                    query);
            }

            return query;
        }

        /// <summary>
        /// Replaces each invoice token present in the query. Text values become quoted literals.
        /// ErpFaturaId is only escaped, so the template decides whether it is quoted. CevapKodu and
        /// GonderilmeDurumKodu are written as bare numbers. The database name is inserted raw.
        /// </summary>
        public string SorguyuDuzenle(
            string faturaNumarasi,
            string erpFaturaNumarasi,
            string ettnNumarasi,
            string faturaProfili,
            string erpFaturaId,
            int? cevapKodu,
            string cevapNotu,
            int gonderilmeDurumKodu,
            string erpVeritabaniAdi,
            string query)
        {
            if (query.Contains("#FaturaNumarasi#"))
            {
                query = query.Replace("#FaturaNumarasi#", TirnakIcineAl(faturaNumarasi));
            }

            if (query.Contains("#ErpFaturaNumarasi#"))
            {
                query = query.Replace("#ErpFaturaNumarasi#", TirnakIcineAl(erpFaturaNumarasi));
            }

            if (query.Contains("#EttnNumarasi#"))
            {
                query = query.Replace("#EttnNumarasi#", TirnakIcineAl(ettnNumarasi));
            }

            if (query.Contains("#FaturaProfili#"))
            {
                query = query.Replace("#FaturaProfili#", TirnakIcineAl(faturaProfili));
            }

            if (query.Contains("#ErpFaturaId#"))
            {
                query = query.Replace("#ErpFaturaId#", TirnaklariKacir(erpFaturaId));
            }

            if (query.Contains("#CevapKodu#"))
            {
                // A missing response code becomes the bare keyword NULL instead of a quoted value.
                query = query.Replace("#CevapKodu#", cevapKodu != null ? cevapKodu.Value.ToString() : "NULL");
            }

            if (query.Contains("#CevapNotu#"))
            {
                // An empty or null note also becomes NULL, so an empty note is stored as NULL
                // rather than ''.
                query = query.Replace("#CevapNotu#", !string.IsNullOrEmpty(cevapNotu) ? TirnakIcineAl(cevapNotu) : "NULL");
            }

            if (query.Contains("#GonderilmeDurumKodu#"))
            {
                query = query.Replace("#GonderilmeDurumKodu#", gonderilmeDurumKodu.ToString());
            }

            if (query.Contains("#ErpVeritabaniAdi#"))
            {
                query = query.Replace("#ErpVeritabaniAdi#", erpVeritabaniAdi);
            }

            return query;
        }

        /// <summary>
        /// Fills a customer insert or update template from a taxpayer row. Every token is replaced
        /// without a presence check. FirmaKodu goes in raw, CariKodu and VknTckn are escaped but
        /// not wrapped, and the label and both dates become NULL or ERP-specific literals.
        /// </summary>
        public string CariEklemeYadaGuncellemeSorgusunuDuzenle(
            string erpAdi,
            DataRow mukellef,
            string firmaKodu,
            string cariKodu,
            string erpTarihFormati,
            string sorgu,
            string baglantiTipi
            )
        {
            sorgu = sorgu.Replace("#FirmaKodu#", firmaKodu);
            sorgu = sorgu.Replace("#CariKodu#", TirnaklariKacir(cariKodu));
            sorgu = sorgu.Replace("#VknTckn#", TirnaklariKacir(mukellef["Vkn_Tckn"].ToString()));

            // A DBNull label gives an empty ToString result, so it also becomes NULL.
            string etiket = string.IsNullOrEmpty(mukellef["Etiket"].ToString()) ? "NULL" : TirnakIcineAl(mukellef["Etiket"].ToString());

            string etiketOlusturulmaTarihi = "";
            if (string.IsNullOrEmpty(mukellef["Etiket_Olusturulma_Tarihi"].ToString()))
            {
                etiketOlusturulmaTarihi = "NULL";
            }
            else
            {
                // For Uyumsoft the date is written as a TO_TIMESTAMP call whose format string
                // matches the .NET pattern dd.MM.yyyy HH:mm:ss.
                if (erpAdi == ErpTipleri.Uyumsoft.ToString())
                {
                    // The cast requires the column to hold a DateTime; any other non-empty type
                    // throws InvalidCastException.
                    etiketOlusturulmaTarihi = "TO_TIMESTAMP('" + ((DateTime)mukellef["Etiket_Olusturulma_Tarihi"]).ToString("dd.MM.yyyy HH:mm:ss") + "', 'dd.MM.yyyy hh24:mi:ss')";
                }
                else
                {
                    // For a Firebird connection the date is formatted with the caller's
                    // erpTarihFormati and quoted as a string literal.
                    if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                    {
                        etiketOlusturulmaTarihi = "'" + ((DateTime)mukellef["Etiket_Olusturulma_Tarihi"]).ToString(erpTarihFormati) + "'";
                    }
                    else
                    {
                        // Other connections receive a nested dateadd expression that starts from
                        // datetime 0. The innermost call adds the years past 1900, then months
                        // minus one, days minus one, and finally hours, minutes and seconds, so no
                        // date string has to be parsed on the server.
                        DateTime tarih = (DateTime)mukellef["Etiket_Olusturulma_Tarihi"];

                        etiketOlusturulmaTarihi = etiketOlusturulmaTarihi + "dateadd(second, " + tarih.Second + ",";
                        etiketOlusturulmaTarihi = etiketOlusturulmaTarihi + "dateadd(minute, " + tarih.Minute + ",";
                        etiketOlusturulmaTarihi = etiketOlusturulmaTarihi + "dateadd(hour, " + tarih.Hour + ",";
                        // The zero-padded day is quoted and then has 1 subtracted in SQL, so a day
                        // of 7 becomes '07' - 1, which the server converts to the number 6.
                        etiketOlusturulmaTarihi = etiketOlusturulmaTarihi + "dateadd(day, '" + tarih.Day.ToString().PadLeft(2, '0') + "' - 1,";
                        etiketOlusturulmaTarihi = etiketOlusturulmaTarihi + "dateadd(month, '" + tarih.Month.ToString().PadLeft(2, '0') + "' - 1,";
                        // Six closing parentheses close the five outer dateadd calls plus this
                        // innermost one. For 14:05:09 the outer layers read dateadd(second, 9,
                        // dateadd(minute, 5, dateadd(hour, 14, ...
                        etiketOlusturulmaTarihi = etiketOlusturulmaTarihi + "dateadd(Year, '" + tarih.Year + "' - 1900, 0))))))";
                    }
                }
            }

            // Builds the registration date with the same three formats as the label date above, so
            // any change to one should be made to both.
            string kayitTarihi = "";
            if (string.IsNullOrEmpty(mukellef["Kayit_Tarihi"].ToString()))
            {
                kayitTarihi = "NULL";
            }
            else
            {
                if (erpAdi == ErpTipleri.Uyumsoft.ToString())
                {
                    kayitTarihi = "TO_TIMESTAMP('" + ((DateTime)mukellef["Kayit_Tarihi"]).ToString("dd.MM.yyyy HH:mm:ss") + "', 'dd.MM.yyyy hh24:mi:ss')";
                }
                else
                {
                    if (baglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                    {
                        kayitTarihi = "'" + ((DateTime)mukellef["Kayit_Tarihi"]).ToString(erpTarihFormati) + "'";
                    }
                    else
                    {
                        DateTime tarih = (DateTime)mukellef["Kayit_Tarihi"];

                        kayitTarihi = kayitTarihi + "dateadd(second, " + tarih.Second + ",";
                        kayitTarihi = kayitTarihi + "dateadd(minute, " + tarih.Minute + ",";
                        kayitTarihi = kayitTarihi + "dateadd(hour, " + tarih.Hour + ",";
                        kayitTarihi = kayitTarihi + "dateadd(day, '" + tarih.Day.ToString().PadLeft(2, '0') + "' - 1,";
                        kayitTarihi = kayitTarihi + "dateadd(month, '" + tarih.Month.ToString().PadLeft(2, '0') + "' - 1,";
                        kayitTarihi = kayitTarihi + "dateadd(Year, '" + tarih.Year + "' - 1900, 0))))))";
                    }
                }
            }

            // The label and date tokens are replaced only after their values are built, and each
            // one is replaced unconditionally.
            sorgu = sorgu.Replace("#Etiket#", etiket);
            sorgu = sorgu.Replace("#EtiketOlusturulmaTarihi#", etiketOlusturulmaTarihi);
            sorgu = sorgu.Replace("#KayitTarihi#", kayitTarihi);

            return sorgu;
        }

        /// <summary>
        /// Fills the e-dispatch after-send template inline from settings and the eIrsaliye member.
        /// Unlike the eSMM getters, it has no database-name token and does not use SorguyuDuzenle.
        /// </summary>
        public string eIrsaliyeGonderildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string query = Ayarlar.EirsaliyeGonderildiktenSonraErpdeCalisacakSorgu;
            if (!string.IsNullOrEmpty(query))
            {
                if (query.Contains("#FirmaKodu#"))
                {
                    query = query.Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu);
                }

                if (query.Contains("#DonemKodu#"))
                {
                    query = query.Replace("#DonemKodu#", Ayarlar.EirsaliyeDonemKodu);
                }

                if (query.Contains("#IrsaliyeNumarasi#"))
                {
                    query = query.Replace("#IrsaliyeNumarasi#", TirnakIcineAl(eIrsaliye.Irsaliye_Numarasi));
                }

                if (query.Contains("#ErpIrsaliyeNumarasi#"))
                {
                    query = query.Replace("#ErpIrsaliyeNumarasi#", TirnakIcineAl(eIrsaliye.Erp_Irsaliye_Numarasi));
                }

                if (query.Contains("#EttnNumarasi#"))
                {
                    query = query.Replace("#EttnNumarasi#", TirnakIcineAl(eIrsaliye.Ettn_Numarasi));
                }

                if (query.Contains("#ErpIrsaliyeId#"))
                {
                    // The ERP dispatch id is escaped but left unquoted, matching how
                    // SorguyuDuzenle treats ErpFaturaId.
                    query = query.Replace("#ErpIrsaliyeId#", TirnaklariKacir(eIrsaliye.Erp_Irsaliye_Id));
                }
            }
            return query;
        }

        /// <summary>
        /// Does the same as the e-dispatch after-send getter, but starts from the cancel template.
        /// </summary>
        public string eIrsaliyeIptalEdildiktenSonraErpdeCalisacakSorguyuGetir()
        {
            string query = Ayarlar.EirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu;
            if (!string.IsNullOrEmpty(query))
            {
                if (query.Contains("#FirmaKodu#"))
                {
                    query = query.Replace("#FirmaKodu#", Ayarlar.EirsaliyeFirmaKodu);
                }

                if (query.Contains("#DonemKodu#"))
                {
                    query = query.Replace("#DonemKodu#", Ayarlar.EirsaliyeDonemKodu);
                }

                if (query.Contains("#IrsaliyeNumarasi#"))
                {
                    query = query.Replace("#IrsaliyeNumarasi#", TirnakIcineAl(eIrsaliye.Irsaliye_Numarasi));
                }

                if (query.Contains("#ErpIrsaliyeNumarasi#"))
                {
                    query = query.Replace("#ErpIrsaliyeNumarasi#", TirnakIcineAl(eIrsaliye.Erp_Irsaliye_Numarasi));
                }

                if (query.Contains("#EttnNumarasi#"))
                {
                    query = query.Replace("#EttnNumarasi#", TirnakIcineAl(eIrsaliye.Ettn_Numarasi));
                }

                if (query.Contains("#ErpIrsaliyeId#"))
                {
                    query = query.Replace("#ErpIrsaliyeId#", TirnaklariKacir(eIrsaliye.Erp_Irsaliye_Id));
                }
            }

            return query;
        }
    }
}
