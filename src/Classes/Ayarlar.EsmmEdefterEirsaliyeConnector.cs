/*
 * Builds and caches the database connection strings for three ERP integrations (ESMM, e-defter and
 * e-irsaliye) and for the connector database, and reads stored setting values through Entity
 * Framework. Each string is built from static fields the first time its getter finds the cached
 * value empty. After that, the cached text is returned unchanged until a defaults method clears it
 * or, for the connector only, a caller passes Refresh. The connector build also produces the
 * Entity Framework connection string. Save writes the connector fields to the executable's
 * appSettings, and AyarGetir looks up a setting row scoped to SessionUser.
 */
using selveLin.Tools;
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Media;
using System.Text;
using System.Net.NetworkInformation;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Net.Mail;

namespace selveLin.Classes
{
    public static partial class Ayarlar
    {
        #region ESMM SABIT METHODS
        /// <summary>
        /// Clears every ESMM field to an empty string or false, with one exception: the
        /// archive-after-transfer flag is set to true. Because this also empties
        /// EsmmErpSQLConnectionString, the next ErpEsmmSQLConnectionString call rebuilds the string
        /// from whatever server fields are set after this reset.
        /// </summary>
        public static void eSMMDefaultDegerler()
        {
            EsmmErpSQLConnectionString = "";
            EsmmSunucuAdresi = "";
            EsmmVeritabaniAdi = "";
            EsmmPortNumarasi = "";
            EsmmAgKitapligi = "";
            EsmmGuvenlikTuru = "";
            EsmmVeritabaniKullaniciAdi = "";
            EsmmVeritabaniKullaniciSifre = "";
            EsmmFirmaKodu = "";
            EsmmDonemKodu = "";
            EsmmErpKodu = "";
            EsmmErpAdi = "";
            EsmmErpVersiyon = "";
            EsmmErpTarihFormati = "";

            //esmm
            EsmmGonderilecekFaturaXmlKlasorYolu = "";
            EsmmFaturaNumaralariniKonnektorAyarlasin = false;
            EsmmSeriTakibiErpdenAlinsin = false;
            EsmmGecmiseDonukFaturaNumarasiVermeAktifMi = false;
            EsmmGecmiseDonukCokluDizaynKullanimiAktifMi = false;
            EsmmIndirimleriKonnektorHesaplasin = false;
            EsmmVergilerErpdenAlinsin = false;
            EsmmMalHizmetTutariErpdenAlinsin = false;
            EsmmMalHizmetToplamTutariErpdenAlinsin = false;
            EsmmToplamIskontoErpdenAlinsin = false;
            EsmmVergilerDahilToplamTutarErpdenAlinsin = false;
            EsmmOdenecekTutarErpdenAlinsin = false;
            EsmmlerinErpyeAktarilmasiAktifMi = false;
            esmmFaturalariOtomatikGondermeAktifMi = false;
            EsmmKayitliFaturalariCikar = false;
            // This is the only ESMM flag that defaults to true.
            EsmmlerAktarildiktanSonraArsiveKaldirilsinMi = true;
            EsmmErpBaglantiTipi = "";
            EsmmErpKullaniciAdi = "";
            EsmmErpKullaniciSifre = "";
            EsmmTutarKontrolEdilmeyecekVknTcknler = "";
            EsmmFaturaGonderildiktenSonraErpdeCalisacakSorgu ="";
            EsmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu = "";
            EsmmErpFaturaNumarasiCekmeSorgusu = "";
            EsmmErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
            EsmmErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";
            EsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu ="";
            EsmmErpCariEfaturaMukellefiMiKosulu = "";
            EsmmErpCariKartListesiSorgusu = "";
            EsmmErpCariEklemeYadaGuncellemeSorgusu = "";
            EsmmErpVergiSorgusu = "";

            EsmmErpFirmaSubeSorgusu = "";
            EsmmErpSqlUyariKosulu = "";
            EsmmErpSqlUyariMesaji = "";
        }

        /// <summary>
        /// Lazy getter. The string is built only when the cache is empty or whitespace. Later
        /// changes to the server, port or user fields are ignored until eSMMDefaultDegerler clears
        /// the cache. ApplicationProcessOwnerName likewise affects only the call that actually
        /// builds the string.
        /// </summary>
        public static string ErpEsmmSQLConnectionString(string ApplicationProcessOwnerName = "")
        {
            if (string.IsNullOrWhiteSpace(EsmmErpSQLConnectionString))
            {
                SetErpEsmmConnectionStrings(ApplicationProcessOwnerName);
            }
            return EsmmErpSQLConnectionString;
        }
        private static void SetErpEsmmConnectionStrings(string applicationProcessOwnerName)
        {
            // Produces a SqlClient-style string. For example, server "srv", port "1500", database
            // "db", user "u" and password "p" give "Data Source=srv,1500;Database=db;User
            // ID=u;Password=p; Connection Timeout=1200; pooling=true; max pool
            // size=10000;Application Name=selveLin;".
            StringBuilder connstr = new StringBuilder();
            connstr.Append("Data Source=" + EsmmSunucuAdresi);
            // In SqlClient syntax, the port is appended to the server after a comma rather than as
            // a separate keyword.
            if (EsmmPortNumarasi != "")
            {
                connstr.Append("," + EsmmPortNumarasi);
            }

            connstr.Append(";Database=" + EsmmVeritabaniAdi + ";");

            if (EsmmAgKitapligi != "")
            {
                connstr.Append("Network Library=" + EsmmAgKitapligi + ";");
            }

            // Integrated Security is written only when a value is set and the ESMM connection type
            // is not Firebird. Any other connection type, including an empty one, gets the
            // keyword.
            if (EsmmGuvenlikTuru != "" && EsmmErpBaglantiTipi != BaglantiTipleri.FirebirdConnection.ToString())
            {
                connstr.Append("Integrated Security=" + EsmmGuvenlikTuru + ";");
            }

            // With a user name, credentials come first and the timeout and pool options follow.
            // Without one, only the timeout and pool options are appended. Both branches use a
            // 1200-second timeout and a pool limit of 10000.
            if (!String.IsNullOrEmpty(EsmmVeritabaniKullaniciAdi))
            {
                connstr.Append("User ID=" + EsmmVeritabaniKullaniciAdi + ";Password=" + EsmmVeritabaniKullaniciSifre + "; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            else
            {
                connstr.Append("; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            // The APON tag is added only for the "SistemiGuncelle" caller, so such sessions can be
            // told apart by application name on the server. Every other caller gets plain
            // "Application Name=selveLin;".
            connstr.Append("Application Name=selveLin" + (applicationProcessOwnerName == "SistemiGuncelle" ? " [APON=" + applicationProcessOwnerName + "]" : "") + ";");
            // Stores the result in the shared cache that ErpEsmmSQLConnectionString returns.
            EsmmErpSQLConnectionString = connstr.ToString();
        }
        #endregion
        #region EDEFTER SABIT METHODS
        /// <summary>
        /// Resets the e-defter fields to empty strings, including the cached connection string, so
        /// the next ErpEdefterSQLConnectionString call builds a new one.
        /// </summary>
        public static void eDefterDefaultDegerler()
        {
            EdefterErpSQLConnectionString = "";
            EdefterDsnDriver = "";
            EdefterSunucuAdresi = "";
            EdefterVeritabaniAdi = "";
            EdefterPortNumarasi = "";
            EdefterAgKitapligi = "";
            EdefterGuvenlikTuru = "";
            EdefterVeritabaniKullaniciAdi = "";
            EdefterVeritabaniKullaniciSifre = "";
            EdefterFirmaKodu = "";
            EdefterDonemKodu = "";
            EdefterErpKodu = "";
            EdefterErpAdi = "";
            EdefterErpVersiyon = "";
            EdefterErpTarihFormati = "";

            //edefter
            EdefterErpBaglantiTipi = "";
            EdefterErpKullaniciAdi = "";
            EdefterErpKullaniciSifre = "";
        }

        /// <summary>
        /// Same lazy pattern as the ESMM getter. It has no refresh option, so only
        /// eDefterDefaultDegerler clearing EdefterErpSQLConnectionString forces a rebuild.
        /// </summary>
        public static string ErpEdefterSQLConnectionString(string ApplicationProcessOwnerName = "")
        {
            if (string.IsNullOrWhiteSpace(EdefterErpSQLConnectionString))
            {
                SetErpEdefterConnectionStrings(ApplicationProcessOwnerName);
            }
            return EdefterErpSQLConnectionString;
        }
        private static void SetErpEdefterConnectionStrings(string ApplicationProcessOwnerName)
        {
            StringBuilder connstr = new StringBuilder();
            // The builder switches keywords by connection type. ODBC gets Host, Port, Db and
            // Uid/Pwd. Firebird gets Data Source and a Port keyword. Every other type gets Data
            // Source with a comma-separated port.
            if (EdefterErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                connstr.Append("Host=" + EdefterSunucuAdresi);
            }
            else
            {
                connstr.Append("Data Source=" + EdefterSunucuAdresi);
            }
            if (EdefterPortNumarasi != "")
            {
                // Firebird and ODBC take the port as a ";Port=" keyword, while the remaining types
                // append it to the server after a comma. For example, Firebird with server "srv"
                // and port "1500" gives "Data Source=srv;Port=1500".
                if (EdefterErpBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString() || EdefterErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    connstr.Append(";Port=" + EdefterPortNumarasi);
                }
                else
                {
                    connstr.Append("," + EdefterPortNumarasi);
                }
            }

            if (EdefterErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                connstr.Append(";Db=" + EdefterVeritabaniAdi + ";");
            }
            else
            {
                connstr.Append(";Database=" + EdefterVeritabaniAdi + ";");
            }

            if (EdefterAgKitapligi != "")
            {
                connstr.Append("Network Library=" + EdefterAgKitapligi + ";");
            }

            // Integrated Security is left out for both Firebird and ODBC, even when a security
            // type is configured.
            if (EdefterGuvenlikTuru != "" && EdefterErpBaglantiTipi != BaglantiTipleri.FirebirdConnection.ToString() && EdefterErpBaglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                connstr.Append("Integrated Security=" + EdefterGuvenlikTuru + ";");
            }

            if (!String.IsNullOrEmpty(EdefterVeritabaniKullaniciAdi))
            {
                // An ODBC string with a user ends at the password value, with no trailing
                // semicolon and no timeout or pool options. For example,
                // "Host=srv;Port=1500;Db=db;Uid=u;Pwd=p".
                if (EdefterErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    connstr.Append("Uid=" + EdefterVeritabaniKullaniciAdi + ";Pwd=" + EdefterVeritabaniKullaniciSifre);
                }
                else
                {
                    connstr.Append("User ID=" + EdefterVeritabaniKullaniciAdi + ";Password=" + EdefterVeritabaniKullaniciSifre + "; Connection Timeout=1200; pooling=true; max pool size=10000;");
                }
            }
            else
            {
                connstr.Append("; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            // ODBC strings never get an Application Name. All other types get "selveLin", with the
            // APON tag added only for the "SistemiGuncelle" caller.
            if (EdefterErpBaglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                connstr.Append("Application Name=selveLin" + (ApplicationProcessOwnerName == "SistemiGuncelle" ? " [APON=" + ApplicationProcessOwnerName + "]" : "") + ";");
            }

            // A database name whose extension is ".gdb" in any letter case gets a character set
            // keyword. The separator check adds a ';' only when the string does not already end
            // with one, as in the ODBC-with-user case that ends at the password.
            if (Path.GetExtension(EdefterVeritabaniAdi).ToLower() == ".gdb")
            {
                connstr.Append((connstr[connstr.Length - 1] == ';' ? "" : ";") + "character set=ISO8859_1;");
            }
            // Caches the result for ErpEdefterSQLConnectionString.
            EdefterErpSQLConnectionString = connstr.ToString();
        }
        #endregion
        #region EIRSALIYE SABIT METHODS
        /// <summary>
        /// Resets the e-irsaliye fields. Flags become false and strings become empty, including the
        /// cached connection string, which forces a rebuild on the next
        /// ErpEirsaliyeSQLConnectionString call.
        /// </summary>
        public static void eIrsaliyeDefaultDegerler()
        {
            EirsaliyeErpSQLConnectionString = "";
            EirsaliyeDsnDriver = "";
            EirsaliyeSunucuAdresi = "";
            EirsaliyeVeritabaniAdi = "";
            EirsaliyePortNumarasi = "";
            EirsaliyeAgKitapligi = "";
            EirsaliyeGuvenlikTuru = "";
            EirsaliyeVeritabaniKullaniciAdi = "";
            EirsaliyeVeritabaniKullaniciSifre = "";
            EirsaliyeFirmaKodu = "";
            EirsaliyeDonemKodu = "";
            EirsaliyeErpKodu = "";
            EirsaliyeErpAdi = "";
            EirsaliyeErpVersiyon = "";
            EirsaliyeErpTarihFormati = "";

            //eirsaliye
            EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin = false;
            EirsaliyeSeriTakibiErpdenAlinsin = false;
            EirsaliyeGecmiseDonukIrsaliyeNumarasiVermeAktifMi = false;
            EirsaliyeCokluDizaynKullanimiAktifMi = false;
            EirsaliyeGecmiseDonukCokluDizaynKullanimiAktifMi = false;
            EirsaliyeKayitliIrsaliyeleriCikar = false;
            EirsaliyeBarkodlanacakBilgiler = "";
            EirsaliyeErpBaglantiTipi = "";
            EirsaliyeErpKullaniciAdi = "";
            EirsaliyeErpKullaniciSifre = "";
            EirsaliyeGonderildiktenSonraErpdeCalisacakSorgu ="";
            EirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu ="";
            EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu = "";
            EirsaliyeErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa = "";
            EirsaliyeErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa = "";
            EirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu ="";
            EirsaliyeErpCariEirsaliyeMukellefiMiKosulu = "";
            EirsaliyeErpCariKartListesiSorgusu = "";
            EirsaliyeErpCariBilgileriCekmeSorgusu = "";
            EirsaliyeErpCariEklemeYadaGuncellemeSorgusu = "";
            EirsaliyeErpVergiSorgusu = "";
            EirsaliyeErpFirmaSubeSorgusu = "";
        }

        /// <summary>
        /// Lazy getter with the same caching rule as the e-defter one. The connection is rebuilt
        /// only after eIrsaliyeDefaultDegerler empties the cache.
        /// </summary>
        public static string ErpEirsaliyeSQLConnectionString(string ApplicationProcessOwnerName = "")
        {
            if (string.IsNullOrWhiteSpace(EirsaliyeErpSQLConnectionString))
            {
                SetErpEirsaliyeConnectionStrings(ApplicationProcessOwnerName);
            }
            return EirsaliyeErpSQLConnectionString;
        }
        private static void SetErpEirsaliyeConnectionStrings(string applicationProcessOwnerName)
        {
            StringBuilder connstr = new StringBuilder();
            // Follows the same keyword rules as the e-defter builder, but reads the Eirsaliye
            // fields. The ODBC, Firebird and default branches produce the same shapes shown there.
            if (EirsaliyeErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                connstr.Append("Host=" + EirsaliyeSunucuAdresi);
            }
            else
            {
                connstr.Append("Data Source=" + EirsaliyeSunucuAdresi);
            }
            if (EirsaliyePortNumarasi != "")
            {
                if (EirsaliyeErpBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString() || EirsaliyeErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    connstr.Append(";Port=" + EirsaliyePortNumarasi);
                }
                else
                {
                    connstr.Append("," + EirsaliyePortNumarasi);
                }
            }

            if (EirsaliyeErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
            {
                connstr.Append(";Db=" + EirsaliyeVeritabaniAdi + ";");
            }
            else
            {
                connstr.Append(";Database=" + EirsaliyeVeritabaniAdi + ";");
            }

            if (EirsaliyeAgKitapligi != "")
            {
                connstr.Append("Network Library=" + EirsaliyeAgKitapligi + ";");
            }

            // Integrated Security is skipped for Firebird and ODBC connection types.
            if (EirsaliyeGuvenlikTuru != "" && EirsaliyeErpBaglantiTipi != BaglantiTipleri.FirebirdConnection.ToString() && EirsaliyeErpBaglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                connstr.Append("Integrated Security=" + EirsaliyeGuvenlikTuru + ";");
            }

            if (!String.IsNullOrEmpty(EirsaliyeVeritabaniKullaniciAdi))
            {
                // ODBC credentials use Uid/Pwd and end the string without a semicolon or timeout
                // options. Other types get User ID/Password followed by the 1200-second timeout
                // and pool settings.
                if (EirsaliyeErpBaglantiTipi == BaglantiTipleri.OdbcConnection.ToString())
                {
                    connstr.Append("Uid=" + EirsaliyeVeritabaniKullaniciAdi + ";Pwd=" + EirsaliyeVeritabaniKullaniciSifre);
                }
                else
                {
                    connstr.Append("User ID=" + EirsaliyeVeritabaniKullaniciAdi + ";Password=" + EirsaliyeVeritabaniKullaniciSifre + "; Connection Timeout=1200; pooling=true; max pool size=10000;");
                }
            }
            else
            {
                connstr.Append("; Connection Timeout=1200; pooling=true; max pool size=10000;");
            }
            // ODBC strings carry no Application Name.
            if (EirsaliyeErpBaglantiTipi != BaglantiTipleri.OdbcConnection.ToString())
            {
                connstr.Append("Application Name=selveLin" + (applicationProcessOwnerName == "SistemiGuncelle" ? " [APON=" + applicationProcessOwnerName + "]" : "") + ";");
            }

            // The ".gdb" check is case-insensitive because of ToLower. The leading ';' is added
            // only when the last character is not already a semicolon.
            if (Path.GetExtension(EirsaliyeVeritabaniAdi).ToLower() == ".gdb")
            {
                connstr.Append((connstr[connstr.Length - 1] == ';' ? "" : ";") + "character set=ISO8859_1;");
            }
            // Caches the result for ErpEirsaliyeSQLConnectionString.
            EirsaliyeErpSQLConnectionString = connstr.ToString();
        }
        #endregion
        /// <summary>
        /// The logged-in user whose Firma_Id and Id scope the AyarGetir lookups. It must be set
        /// before those lookups run.
        /// </summary>
        public static eF_Firma_Kullanicilari SessionUser { get; set; }
        #region CONNECTOR
        /// <summary>
        /// These setters write the backing fields directly and do not touch the cached connector
        /// string. Callers must pass Refresh to ConnectorSQLConnectionString or
        /// EntityConnectionString to see the new values.
        /// </summary>
        public static string ConnectorSunucuAdresi { get { return _ConnectorSunucuAdresi; } set { _ConnectorSunucuAdresi = value; } }
        public static string ConnectorVeritabaniAdi { get { return _ConnectorVeritabaniAdi; } set { _ConnectorVeritabaniAdi = value; } }
        public static string ConnectorPortNumarasi { get { return _ConnectorPortNumarasi; } set { _ConnectorPortNumarasi = value; } }
        public static string ConnectorAgKitapligi { get { return _ConnectorAgKitapligi; } set { _ConnectorAgKitapligi = value; } }
        public static string ConnectorGuvenlikTuru { get { return _ConnectorGuvenlikTuru; } set { _ConnectorGuvenlikTuru = value; } }
        public static string ConnectorVeritabaniKullaniciAdi { get { return _ConnectorVeritabaniKullaniciAdi; } set { _ConnectorVeritabaniKullaniciAdi = value; } }
        public static string ConnectorVeritabaniKullaniciSifre { get { return _ConnectorVeritabaniKullaniciSifre; } set { _ConnectorVeritabaniKullaniciSifre = value; } }

        /// <summary>
        /// Returns the cached connector string, rebuilding it when the cache is empty or Refresh is
        /// true. A rebuild also regenerates the Entity Framework string, so the two stay in step.
        /// </summary>
        public static string ConnectorSQLConnectionString(string ApplicationProcessOwnerName = "", bool Refresh = false)
        {
            if (Refresh || string.IsNullOrWhiteSpace(_ConnectorSQLConnectionString))
            {
                SetConnectorConnectionStrings(ApplicationProcessOwnerName);
            }
            return _ConnectorSQLConnectionString;
        }
        /// <summary>
        /// Unlike the ERP builders, this one uses Initial Catalog and a 120-second timeout. It
        /// writes Integrated Security when a security type is set, and otherwise writes User
        /// ID/Password. For example, server "srv", no port, catalog "db", user "u" and password "p"
        /// give "Data Source=srv;Initial Catalog=db;User ID=u;Password=p; Connection Timeout=120;
        /// pooling=true; max pool size=10000;Application Name=selveLin;".
        /// </summary>
        private static void SetConnectorConnectionStrings(string ApplicationProcessOwnerName)
        {
            StringBuilder connstr = new StringBuilder();
            connstr.Append("Data Source=" + _ConnectorSunucuAdresi);
            if (!String.IsNullOrEmpty(_ConnectorPortNumarasi))
            {
                connstr.Append("," + _ConnectorPortNumarasi);
            }
            connstr.Append(";Initial Catalog=" + _ConnectorVeritabaniAdi + ";");
            if (!String.IsNullOrEmpty(_ConnectorAgKitapligi))
            {
                connstr.Append("Network Library=" + _ConnectorAgKitapligi + ";");
            }
            if (!String.IsNullOrEmpty(_ConnectorGuvenlikTuru))
            {
                connstr.Append("Integrated Security=" + _ConnectorGuvenlikTuru + ";");
            }
            else
            {
                connstr.Append("User ID=" + _ConnectorVeritabaniKullaniciAdi + ";Password=" + _ConnectorVeritabaniKullaniciSifre);
            }
            // In the security-type branch, this segment follows a string already ending in ';', so
            // it starts with a doubled separator. In the user branch, it closes the password
            // value.
            connstr.Append("; Connection Timeout=120; pooling=true; max pool size=10000;");
            connstr.Append("Application Name=selveLin" + (ApplicationProcessOwnerName == "SistemiGuncelle" ? " [APON=" + ApplicationProcessOwnerName + "]" : "") + ";");

            _ConnectorSQLConnectionString = connstr.ToString();
            // Wraps the SQL string as the provider connection string of an Entity Framework
            // connection, pointing at the lanraVoDB model resources. It then appends
            // multipleactiveresultsets and the App name inside the same quoted value.
            _EntityConnectionString = "metadata=res://*/Tools.lanraVoDB.csdl|res://*/Tools.lanraVoDB.ssdl|res://*/Tools.lanraVoDB.msl;provider=System.Data.SqlClient;provider connection string=';" + _ConnectorSQLConnectionString + "multipleactiveresultsets=True;App=EntityFramework';";
        }
        /// <summary>
        /// Checks the SQL connector cache rather than _EntityConnectionString, because both are
        /// only ever set together by SetConnectorConnectionStrings.
        /// </summary>
        public static string EntityConnectionString(string ApplicationProcessOwnerName = "", bool Refresh = false)
        {
            if (Refresh || string.IsNullOrWhiteSpace(_ConnectorSQLConnectionString))
            {
                SetConnectorConnectionStrings(ApplicationProcessOwnerName);
            }
            return _EntityConnectionString;
        }
        /// <summary>
        /// Writes the seven connector fields to existing appSettings keys in the executable's
        /// config file. It then refreshes the section so later ConfigurationManager reads see the
        /// saved values. It does not rebuild the cached connection strings.
        /// </summary>
        public static void Save()
        {
            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // The indexer returns null for a key absent from the file, so a missing key makes
                // this assignment throw. The catch below logs that error, and the keys already
                // written before it are not saved.
                config.AppSettings.Settings["SunucuAdresi"].Value = ConnectorSunucuAdresi;
                config.AppSettings.Settings["PortNumarasi"].Value = ConnectorPortNumarasi;
                config.AppSettings.Settings["VeritabaniAdi"].Value = ConnectorVeritabaniAdi;
                config.AppSettings.Settings["AgKitapligi"].Value = ConnectorAgKitapligi;
                config.AppSettings.Settings["GuvenlikTuru"].Value = ConnectorGuvenlikTuru;
                config.AppSettings.Settings["VeritabaniKullaniciAdi"].Value = ConnectorVeritabaniKullaniciAdi;
                config.AppSettings.Settings["VeritabaniKullaniciSifre"].Value = ConnectorVeritabaniKullaniciSifre;
                // Modified mode writes only the settings that changed.
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception ex)
            {
                // Any failure is logged rather than rethrown, so the caller gets no signal that
                // saving failed.
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
            }
        }
        #endregion
        #region AYAR METHODS
        /// <summary>
        /// Returns the Ayar_Degeri of the first row matching ayarAdi within the chosen scope, or
        /// null. Firm and Logo ERP settings are matched by the session user's Firma_Id, and user
        /// settings by the session user's Id. An unhandled AyarTipleri value also returns null.
        /// </summary>
        public static object AyarGetir(Entities lanraVoEnt, AyarTipleri ayarTipi, string ayarAdi)
        {
            object sonuc = null;
            if (ayarTipi == AyarTipleri.FirmaAyarlari)
            {
                try
                {
                    // SessionUser is read while the query runs inside the try. If it is null or
                    // the query fails, the exception is logged and the method returns null, the
                    // same as for a missing setting.
                    eF_Firma_Ayarlari ayar = lanraVoEnt.eF_Firma_Ayarlari.FirstOrDefault(S => S.Firma_Id == Classes.Ayarlar.SessionUser.Firma_Id && S.Ayar_Adi == ayarAdi);
                    sonuc = ayar == null ? null : ayar.Ayar_Degeri;
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                }
            }
            else if (ayarTipi == AyarTipleri.FirmaKullaniciAyarlari)
            {
                try
                {
                    // User-level settings are keyed by the user's Id, not the firm id, so two
                    // users in the same firm can hold different values for one setting name.
                    eF_Firma_Kullanici_Ayarlari ayar = lanraVoEnt.eF_Firma_Kullanici_Ayarlari.FirstOrDefault(S => S.Firma_Kullanici_Id == Classes.Ayarlar.SessionUser.Id && S.Ayar_Adi == ayarAdi);
                    sonuc = ayar == null ? null : ayar.Ayar_Degeri;
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                }
            }
            else if (ayarTipi == AyarTipleri.LogoAyarlari)
            {
                try
                {
                    // Logo ERP settings share the firm-level scope, matching Firma_Id and the
                    // setting name.
                    eF_Logo_Erp_Ayarlari ayar = lanraVoEnt.eF_Logo_Erp_Ayarlari.FirstOrDefault(S => S.Firma_Id == Classes.Ayarlar.SessionUser.Firma_Id && S.Ayar_Adi == ayarAdi);
                    sonuc = ayar == null ? null : ayar.Ayar_Degeri;
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex, false);
                }
            }
            // Callers cannot tell a missing row from a failed query, because both end here with
            // null.
            return sonuc;
        }
        #endregion
    }
}
