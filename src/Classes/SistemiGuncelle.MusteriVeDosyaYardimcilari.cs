/*
 * Finds or creates recipient customer rows for e-Archive and e-SMM documents, loads the
 * registered-user XML list into SQL Server, cuts strings to column widths and clears aged temp
 * files. The two lookup methods search eF_Firma_Musterileri by tax or identity number and hand off
 * to MusteriEkle or eSMMMusteriEkle, which fill every field through SubString and save at once.
 * XmlIcerikGetir expects cs to be assigned before it runs, since the field starts null. It writes
 * the downloaded zip to the Tmp folder, extracts the XML, appends it chunk by chunk into a staging
 * row, passes that row to a stored procedure and deletes it. GeciciDosyalariSil later removes old
 * files and folders left in the Tmp folders, including the ones XmlIcerikGetir leaves behind.
 */
#region
using selveLin.Tools;
using Ionic.Zip;
using NReco.PdfGenerator;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
#endregion
namespace selveLin.Classes
{
    /// <summary>
    /// Mevcut Sistemin Güncellenme Metodlarını Barındıran Sınıf
    /// </summary>
    public partial class SistemiGuncelle
    {
        #region Fields

        /// <summary>
        /// Connector service client; in this file only XmlIcerikGetir reads it, and it is null
        /// until assigned elsewhere.
        /// </summary>
        private eFaturaService.connectorService cs = null;

        #endregion

        #region e-Arşiv

        eF_Firma_Musterileri eArsivCustomerPartyMusteriGetir(CustomerParty aliciBilgileri, int firmaId, Entities lanraVoEnt)
        {
            // A missing party or a non-positive firmaId returns null, and no row is searched or
            // created.
            if (aliciBilgileri == null || firmaId <= 0)
            {
                return null;
            }

            // Takes the first identification whose scheme is VKN or TCKN; First throws if the
            // party carries neither.
            string vknTckn = aliciBilgileri.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;

            // The six listed repeated-digit numbers can never match a row, so for them the lookup
            // yields null and a new customer is always created. The match is not limited to
            // firmaId.
            eF_Firma_Musterileri firmaMusteri = lanraVoEnt.eF_Firma_Musterileri.Where(c => c.Belge_Tipi_Id == (int)BelgeTipi.EFatura &&
                                                                                         vknTckn != "11111111111" && vknTckn != "1111111111" && vknTckn != "00000000000" &&
                                                                                         vknTckn != "0000000000" && vknTckn != "22222222222" && vknTckn != "2222222222" && c.Vkn_Tckn == vknTckn &&
                                                                                         c.Etiket_Tipi == (int)Etiket_Tipleri.Etiket_Kullanilmiyor).FirstOrDefault();

            // Called whether or not a row was found, so an existing customer is overwritten with
            // the current party data and saved; when none was found, the ref parameter returns the
            // newly added entity.
            MusteriEkle(lanraVoEnt, vknTckn, aliciBilgileri.Party, firmaId, "", (int)BelgeTipi.EFatura, (int)Etiket_Tipleri.Etiket_Kullanilmiyor, ref firmaMusteri);

            return firmaMusteri;
        }

        #endregion

        #region e-SMM

        /// <summary>
        /// Same lookup as the e-Archive version, but it inserts only when no row matches and never
        /// refreshes an existing one.
        /// </summary>
        eF_Firma_Musterileri eSMMMusteriGetir(aliciBilgileri aliciBilgileri, int firmaId, Entities lanraVoEnt)
        {
            if (aliciBilgileri == null || firmaId <= 0)
            {
                return null;
            }

            // A legal-entity block takes precedence; otherwise the person's identity number is
            // used.
            string vknTckn = aliciBilgileri.tuzelKisi != null ? aliciBilgileri.tuzelKisi.vkn : aliciBilgileri.gercekKisi.tckn;

            eF_Firma_Musterileri firmaMusteri = lanraVoEnt.eF_Firma_Musterileri.Where(c => c.Belge_Tipi_Id == (int)BelgeTipi.EFatura && 
                                                                                         vknTckn != "11111111111" && vknTckn != "1111111111" && vknTckn != "00000000000" &&
                                                                                         vknTckn != "0000000000" && vknTckn != "22222222222" && vknTckn != "2222222222" && c.Vkn_Tckn == vknTckn && 
                                                                                         c.Etiket_Tipi == (int)Etiket_Tipleri.Etiket_Kullanilmiyor).FirstOrDefault();

            if (firmaMusteri == null)
            {
                firmaMusteri = eSMMMusteriEkle(lanraVoEnt, vknTckn, aliciBilgileri, firmaId, "", (int)BelgeTipi.EFatura, (int)Etiket_Tipleri.Etiket_Kullanilmiyor);
            }

            return firmaMusteri;
        }

        /// <summary>
        /// Always builds and saves a new customer row from the e-SMM recipient; it does not check
        /// for duplicates itself.
        /// </summary>
        eF_Firma_Musterileri eSMMMusteriEkle(Entities lanraVoEnt, string registerNumber, aliciBilgileri party, int firmaId, string etiket, int belgeTipiId, int etiketTipi)
        {
            eF_Firma_Musterileri musteri = new eF_Firma_Musterileri();

            musteri.Firma_Id = firmaId;
            musteri.Etiket_Tipi = etiketTipi;
            musteri.Etiket = etiket;
            musteri.E_Posta = null;

            // Country code and country name are both taken from the same adres.ulke value, each
            // cut to 20 characters.
            musteri.eF_Adresler = new eF_Adresler
            {
                Kapi_Numarasi = SubString(party.adres.kapiNo, 10),
                Bina_Adi = SubString(party.adres.binaAd, 50),
                Bina_Numarasi = SubString(party.adres.binaNo, 10),
                Sehir_Adi = SubString(party.adres.sehir, 50),
                Ulke_Kodu = SubString(party.adres.ulke, 20),
                Ulke_Adi = SubString(party.adres.ulke, 20),
                Mahalle_Semt_Ilce = SubString(party.adres.semt, 50),
                Fax_Numarasi = null,
                Telefon_Numarasi = null,
                Cadde_Sokak = SubString(party.adres.caddeSokak, 50),
                Posta_Kodu = SubString(party.adres.postaKod, 10)
            };

            // The number is stored cut to 11 characters, while the type check below uses the
            // full-length value.
            musteri.Vkn_Tckn = SubString(registerNumber, 11);
            musteri.Durum_Kodu = (int)Durum_Kodlari.Aktif;
            musteri.Web_Sitesi = null;

            // A 10-character number makes a legal entity named from tuzelKisi; any other length is
            // treated as a person and reads gercekKisi.
            if (registerNumber.Length == 10)
            {
                musteri.Musteri_Tipi = (int)MusteriTipleri.Tuzel_Kisi;
                musteri.Adi = SubString(party.tuzelKisi.unvan, 150);
            }
            else
            {
                musteri.Musteri_Tipi = (int)MusteriTipleri.Tüzel_Olmayan;
                musteri.Adi = SubString(party.gercekKisi.adiSoyadi, 150);
            }

            musteri.Vergi_Dairesi = SubString(party.adres.vDaire, 50);
            musteri.Belge_Tipi_Id = belgeTipiId;

            lanraVoEnt.eF_Firma_Musterileri.Add(musteri);
            // Saves immediately, so each new customer is its own round trip to the database.
            lanraVoEnt.SaveChanges();

            return musteri;
        }

        #endregion

        /// <summary>
        /// Müşteri ekleme metodu
        /// </summary>
        void MusteriEkle(Entities lanraVoEnt, string registerNumber, Party party, int firmaId, string etiket, int belgeTipiId, int etiketTipi, ref eF_Firma_Musterileri musteri)
        {
            // Records whether the entity is new, so that only a new one is added to the set; an
            // existing row from the caller's query on the same context only needs SaveChanges.
            bool yeniMusteriEkleniyor = false;

            if (musteri == null)
            {
                yeniMusteriEkleniyor = true;

                musteri = new eF_Firma_Musterileri();
                musteri.eF_Adresler = new eF_Adresler();
            }

            musteri.eF_Adresler.Kapi_Numarasi = SubString(party.PostalAddress.Room, 10);
            musteri.eF_Adresler.Bina_Adi = SubString(party.PostalAddress.BuildingName, 50);
            musteri.eF_Adresler.Bina_Numarasi = SubString(party.PostalAddress.BuildingNumber, 10);
            musteri.eF_Adresler.Sehir_Adi = SubString(party.PostalAddress.CityName, 50);
            // A missing Country leaves both country fields null instead of throwing.
            musteri.eF_Adresler.Ulke_Kodu = party.PostalAddress.Country != null ? SubString(party.PostalAddress.Country.IdentificationCode, 20) : null;
            musteri.eF_Adresler.Ulke_Adi = party.PostalAddress.Country != null ? SubString(party.PostalAddress.Country.Name, 20) : null;
            musteri.eF_Adresler.Mahalle_Semt_Ilce = SubString(party.PostalAddress.CitySubdivisionName, 50);
            // Fax, phone and, further down, e-mail are null whenever Contact is absent.
            musteri.eF_Adresler.Fax_Numarasi = party.Contact != null ? SubString(party.Contact.Telefax, 20) : null;
            musteri.eF_Adresler.Telefon_Numarasi = party.Contact != null ? SubString(party.Contact.Telephone, 20) : null;
            musteri.eF_Adresler.Cadde_Sokak = SubString(party.PostalAddress.StreetName, 50);
            musteri.eF_Adresler.Posta_Kodu = SubString(party.PostalAddress.PostalZone, 10);
            musteri.Firma_Id = firmaId;
            musteri.Etiket_Tipi = etiketTipi;
            musteri.Etiket = etiket;
            musteri.E_Posta = party.Contact != null ? SubString(party.Contact.ElectronicMail, 70) : null;
            musteri.Vkn_Tckn = SubString(registerNumber, 11);
            musteri.Durum_Kodu = (int)Durum_Kodlari.Aktif;
            musteri.Web_Sitesi = SubString(party.WebSiteURI, 70);

            // Length 10 selects a legal entity named from PartyName; every other length is treated
            // as a person.
            if (registerNumber.Length == 10)
            {
                musteri.Musteri_Tipi = (int)MusteriTipleri.Tuzel_Kisi;
                musteri.Adi = SubString(party.PartyName.Name, 150);

                if (party.PartyTaxScheme != null && party.PartyTaxScheme.TaxScheme != null)
                {
                    musteri.Vergi_Dairesi = SubString(party.PartyTaxScheme.TaxScheme.Name, 50);
                }
            }
            else
            {
                // Null or empty names become empty strings, so a missing first name with family
                // name "Kaya" gives " Kaya", and both missing gives a single space, which
                // SubString keeps.
                string adi = string.IsNullOrEmpty(party.Person.FirstName) ? "" : party.Person.FirstName;
                string soyadi = string.IsNullOrEmpty(party.Person.FamilyName) ? "" : party.Person.FamilyName;

                musteri.Musteri_Tipi = (int)MusteriTipleri.Tüzel_Olmayan;
                musteri.Adi = SubString(adi + " " + soyadi, 150);

                // Without a tax scheme, Vergi_Dairesi is left as it was, so an existing customer
                // keeps its earlier tax office.
                if (party.PartyTaxScheme != null && party.PartyTaxScheme.TaxScheme != null)
                {
                    musteri.Vergi_Dairesi = SubString(party.PartyTaxScheme.TaxScheme.Name, 50);
                }
            }

            musteri.Belge_Tipi_Id = belgeTipiId;

            if (yeniMusteriEkleniyor)
            {
                lanraVoEnt.eF_Firma_Musterileri.Add(musteri);
            }

            // Runs for both inserts and updates, persisting the changes to a found row as well.
            lanraVoEnt.SaveChanges();
        }

        /// <summary>
        /// Kayıtlı kullanıcılar xml'ini mevcut sistemde günceller
        /// </summary>
        void XmlIcerikGetir(string belgeTipi, RadLabel lblBilgilendirme, ProgressBar pbBilgilendirme)
        {
            // Requests the registered-user list for the given document type as zipped bytes.
            byte[] byteKayitliKullanicilar = cs.kayitliKullaniciListeleExtended(belgeTipi, 0, true);

            // A fresh GUID prefixes every temp name, so separate runs do not overwrite each
            // other's zip or XML.
            string tempKayitliKullanicilarZipGuid = Guid.NewGuid().ToString();

            string kayitliKullanicilarZipYoluTmp = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + tempKayitliKullanicilarZipGuid + ".zip";

            FileStream fsKayitliKullanicilarZip = new FileStream(kayitliKullanicilarZipYoluTmp, FileMode.Create);

            // Disposing the stream here flushes and releases the zip before ZipFile.Read opens it.
            using (fsKayitliKullanicilarZip)
            fsKayitliKullanicilarZip.Write(byteKayitliKullanicilar, 0, byteKayitliKullanicilar.Length);

            ZipFile zipKayitliKullanicilar = ZipFile.Read(kayitliKullanicilarZipYoluTmp);

            // The first entry with an .xml extension is chosen, with the extension lowered under
            // en-US rules; if there is none, the entry is null and the next line throws.
            ZipEntry kayitliKullanicilarZipEntry = zipKayitliKullanicilar.FirstOrDefault(x => string.Equals(Path.GetExtension(x.FileName).ToLower(new CultureInfo("en-US")), ".xml"));

            string kayitliKullanicilarXmlTmpFileName = null;

            // Renaming the entry before extraction makes the extracted file carry the GUID prefix,
            // and the same name is kept for reading it back.
            kayitliKullanicilarZipEntry.FileName = kayitliKullanicilarXmlTmpFileName = tempKayitliKullanicilarZipGuid + "_" + kayitliKullanicilarZipEntry.FileName;
            kayitliKullanicilarZipEntry.Extract(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\", ExtractExistingFileAction.OverwriteSilently);

            FileInfo xmlKayitliKullanicilar = new FileInfo(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + kayitliKullanicilarXmlTmpFileName);

            // Guards against extraction producing no file at the expected path.
            if (!xmlKayitliKullanicilar.Exists)
            {
                throw new Exception("KayitliKullanicilarXml'i bulunamadı!!");
            }

            if (lblBilgilendirme != null) lblBilgilendirme.Text = "Xml indirildi, veritabanına kaydediliyor...";

            SqlConnection eArsivSqlConnection = new SqlConnection(Ayarlar.ConnectorSQLConnectionString("", false));
            eArsivSqlConnection.Open();

            SqlCommand sqlCmd = eArsivSqlConnection.CreateCommand();
            sqlCmd.CommandType = CommandType.Text;
            // 18000 seconds, i.e. five hours, for the long bulk statements that follow.
            sqlCmd.CommandTimeout = 18000;

            string sql = "";

            // Removes staging rows not updated for over 20 minutes before starting a new upload.
            sql = "delete eF_eBelge_Mukellefi_Dosyalari where datediff(minute, Guncellenme_Tarihi, getdate()) > 20";
            sqlCmd.CommandText = sql;
            sqlCmd.ExecuteNonQuery();

            sql = "select DB_NAME()";
            sqlCmd.CommandText = sql;

            string dbAdi = sqlCmd.ExecuteScalar().ToString();
            // The database name is bracket-quoted with ] doubled for use as an identifier, and
            // separately has single quotes doubled for use inside string literals.
            string dbAdiTanimlayici = "[" + dbAdi.Replace("]", "]]") + "]";
            string dbAdiMetin = dbAdi.Replace("'", "''");

            // Simple recovery lets the log be truncated by the shrink calls during the large
            // upload.
            sql = "ALTER DATABASE " + dbAdiTanimlayici + " SET RECOVERY SIMPLE";
            sqlCmd.CommandText = sql;
            sqlCmd.ExecuteNonQuery();

            // Shrinks the log file whose logical name is the database name plus "_log"; the same
            // statement repeats after each chunk and at the end.
            sql = "declare @fileId as int set @fileId = (select file_id from sys.database_files where name = '" + dbAdiMetin + "_log') DBCC SHRINKFILE (@fileId, 0, TRUNCATEONLY)";
            sqlCmd.CommandText = sql;
            sqlCmd.ExecuteNonQuery();

            // Creates the staging row and reads back its identity, which every later statement
            // targets.
            sql = "insert into eF_eBelge_Mukellefi_Dosyalari (Uzanti, Guncellenme_Tarihi) values ('.xml', GETDATE()) select scope_identity()";
            sqlCmd.CommandText = sql;
            int EfektifKullanicilarId = Convert.ToInt32(sqlCmd.ExecuteScalar());

            // One varbinary parameter is created once and reused, with only its value changing per
            // chunk.
            SqlParameter prm_BytesRead = new SqlParameter();
            prm_BytesRead.ParameterName = "@BytesRead";
            prm_BytesRead.SqlDbType = SqlDbType.VarBinary;

            sqlCmd.Parameters.Add(prm_BytesRead);

            // Each chunk is 5,120,000 bytes.
            int chunkSize = 5120000;
            byte[] filebytes = new byte[chunkSize];

            FileStream fsXmlTemp = new FileStream(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + kayitliKullanicilarXmlTmpFileName, FileMode.Open, FileAccess.Read);

            using (fsXmlTemp)
            {
                //Xml dosyasını binary yanıp , xmldeki bilgileri Dosya alanına yazan bölüm

                BinaryReader br = new BinaryReader(fsXmlTemp);

                int totalBytes = (int)fsXmlTemp.Length;
                // Ceiling division: a 12,000,000-byte file gives 2 full chunks plus 1, i.e. 3
                // chunks.
                int totalChunks = totalBytes % chunkSize == 0 ? totalBytes / chunkSize : totalBytes / chunkSize + 1;
                int currentChunk = 0;

                if (pbBilgilendirme != null) pbBilgilendirme.Value = 0;

                string lblLoading = lblBilgilendirme != null ? lblBilgilendirme.Text : "";

                // A do-while runs at least once, so even an empty file performs one update with an
                // empty array.
                do
                {
                    currentChunk++;
                    filebytes = br.ReadBytes(chunkSize);

                    // The first chunk replaces a null Dosya; each later chunk is appended to what
                    // is already stored.
                    sql = "update eF_eBelge_Mukellefi_Dosyalari set Guncellenme_Tarihi = GETDATE(), " +
                          "Dosya = (select case when Dosya is null then @BytesRead else (Dosya + @BytesRead) end " +
                          "from eF_eBelge_Mukellefi_Dosyalari where Id = " + EfektifKullanicilarId + ") where Id = " + EfektifKullanicilarId;
                    sqlCmd.CommandText = sql;

                    prm_BytesRead.Value = filebytes;
                    sqlCmd.ExecuteNonQuery();

                    // For 12,000,000 bytes the counter goes to 6,880,000, then 1,760,000, then
                    // -3,360,000, which ends the loop after three passes.
                    totalBytes = totalBytes - chunkSize;

                    sql = "declare @fileId as int set @fileId = (select file_id from sys.database_files where name = '" + dbAdiMetin + "_log') DBCC SHRINKFILE (@fileId, 0, TRUNCATEONLY)";
                    sqlCmd.CommandText = sql;
                    sqlCmd.ExecuteNonQuery();

                    GC.Collect();

                    if (pbBilgilendirme != null)
                    {
                        // Percent is integer division: after chunk 2 of 3 it shows 66.
                        if (lblBilgilendirme != null) lblBilgilendirme.Text = lblLoading + " ( %" + (currentChunk * 100 / totalChunks) + " )";
                        pbBilgilendirme.Value = (currentChunk * 100 / totalChunks);
                    }
                } while (totalBytes > 0);

                br.Close();
            }

            // Removes the chunk parameter, since the remaining statements take none.
            sqlCmd.Parameters.Clear();

            sql = "";
            sql += "declare @XmlUserList xml ";
            // The accumulated bytes are converted into an xml variable for the procedure.
            sql += "set @XmlUserList = (select convert(xml,(convert(varbinary(max),Dosya))) from eF_eBelge_Mukellefi_Dosyalari where Id = " + EfektifKullanicilarId + ") ";
            // Only EFATURA and EIRSALIYE have a procedure; any other type runs just the declare
            // and set, and nothing is stored.
            if (belgeTipi == "EFATURA")
            {
                sql += "exec eFaturaKayitliKullanicilarXmliniTabloyaKaydet @XmlUserList";
            }
            else if (belgeTipi == "EIRSALIYE")
            {
                sql += "exec eIrsaliyeKayitliKullanicilarXmliniTabloyaKaydet @XmlUserList";
            }

            sqlCmd.CommandText = sql;
            int effectedRows = sqlCmd.ExecuteNonQuery();

            // The staging row is removed once the procedure has run; the temp zip and XML stay in
            // Tmp until GeciciDosyalariSil clears them.
            sql = "delete eF_eBelge_Mukellefi_Dosyalari where Id = " + EfektifKullanicilarId;
            sqlCmd.CommandText = sql;
            sqlCmd.ExecuteNonQuery();

            sql = "declare @fileId as int set @fileId = (select file_id from sys.database_files where name = '" + dbAdiMetin + "_log') DBCC SHRINKFILE (@fileId, 0, TRUNCATEONLY)";
            sqlCmd.CommandText = sql;
            sqlCmd.ExecuteNonQuery();

            if (eArsivSqlConnection != null && eArsivSqlConnection.State != ConnectionState.Closed) eArsivSqlConnection.Close();
            eArsivSqlConnection = null;
        }

        /// <summary>
        /// Metni belirtilen uzunluğa göre substring eder
        /// </summary>
        string SubString(string metin, int uzunluk)
        {
            // Null or empty input returns null, so an empty string is stored as null; ("Ankara",
            // 3) returns "Ank", and shorter text is returned unchanged.
            string result = null;
            if (!string.IsNullOrEmpty(metin))
            {
                result = metin;

                if (metin.Length > uzunluk)
                result = metin.Substring(0, uzunluk);
            }
            return result;
        }

        /// <summary>
        /// tmp klasöründe istenilenden daha uzun süredir tutulan dosyaları siler
        /// </summary>
        public void GeciciDosyalariSil()
        {
            try
            {
                // Anything last written before this cutoff, the configured number of minutes ago,
                // counts as old.
                DateTime lastModifiedDate = DateTime.Now.AddMinutes(-Ayarlar.LastModifiedTimeInMinutes);

                List<string> tmpDosyalar = new List<string>();

                // At most 10,000 old files are taken from each Tmp folder per run; Union drops any
                // path that appears in both lists.
                if (Directory.Exists(Ayarlar.efeSistemKlasorYolu + "\\Tmp")) tmpDosyalar = Directory.GetFiles(Ayarlar.efeSistemKlasorYolu + "\\Tmp").Where(x => new FileInfo(x).LastWriteTime < lastModifiedDate).Take(10000).ToList();
                if (Directory.Exists(Ayarlar.uygulamaKlasorYolu + "\\Tmp")) tmpDosyalar = tmpDosyalar.Union(Directory.GetFiles(Ayarlar.uygulamaKlasorYolu + "\\Tmp").Where(x => new FileInfo(x).LastWriteTime < lastModifiedDate).Take(10000)).ToList();

                foreach (string tmpDosya in tmpDosyalar)
                {
                    // A file that cannot be deleted is skipped, and the rest are still attempted.
                    try
                    {
                        if (File.Exists(tmpDosya)) File.Delete(tmpDosya);
                    }
                    catch
                    {
                    }
                }

                List<string> tmpDizinler = new List<string>();

                // Subfolders are gathered recursively and filtered by the folder's own write time.
                if (Directory.Exists(Ayarlar.efeSistemKlasorYolu + "\\Tmp")) tmpDizinler = Directory.GetDirectories(Ayarlar.efeSistemKlasorYolu + "\\Tmp", "*", SearchOption.AllDirectories).Where(x => new DirectoryInfo(x).LastWriteTime < lastModifiedDate).Take(10000).ToList();
                if (Directory.Exists(Ayarlar.uygulamaKlasorYolu + "\\Tmp")) tmpDizinler = tmpDizinler.Union(Directory.GetDirectories(Ayarlar.uygulamaKlasorYolu + "\\Tmp", "*", SearchOption.AllDirectories).Where(x => new DirectoryInfo(x).LastWriteTime < lastModifiedDate).Take(10000)).ToList();

                foreach (string tmpDizin in tmpDizinler)
                {
                    // Inside an old folder every file is deleted, whatever its own age.
                    foreach (string fileInDir in Directory.GetFiles(tmpDizin))
                    {
                        try
                        {
                            if (File.Exists(fileInDir)) File.Delete(fileInDir);
                        }
                        catch
                        {
                        }
                    }
                }

                // Directory.Delete without recursion removes only empty folders; walking the list
                // backwards tries later-listed folders first, and any folder that still has
                // content fails and is skipped.
                for (int i = tmpDizinler.Count - 1; i >= 0; i--)
                {
                    try
                    {
                        if (Directory.Exists(tmpDizinler[i])) Directory.Delete(tmpDizinler[i]);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure outside the per-item handlers is logged and not rethrown.
                Logger.WriteLineError(false, "Gecici Dosyalari Sil", err, false);
            }
        }
    }
}
