/*
 * Synchronises the session company's outgoing e-waybills between the portal web service and the
 * local database, in stages that run in order on one shared Entities context. It lists documents
 * sent since the last stored send time, refreshes the send time of records already stored and
 * inserts the rest. It then downloads UBL XML for up to 100 records that have none, fills seller,
 * buyer and originator details from it and stores a zipped copy. The handled ETTNs are reported
 * back as received, and recent or selected records are queried for status, envelope data and the
 * receipt response that sets the accept/reject code. Each stage has its own try/catch, so a
 * failure is logged and the next stage still runs.
 */
using selveLin.eFaturaService;
using selveLin.Tools;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Validation;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        /// <summary>
        /// Runs all four stages in sequence with no return value; results are written to the
        /// database and progress is shown on the optional message control.
        /// </summary>
        public void eIrsaliyeGidenIrsaliyeleriGuncelle()
        {
            // Nothing at all happens, not even the progress messages, unless the web service
            // connection check returns true.
            if (WebserviceBaglantisiAktifMi() == true)
            {

                selveLin.Tools.Entities _dbMaster = null;
                RadLabel _lblBilgilendirme = null;
                ProgressBar _pbBilgilendirme = null;
                List<selveLin.Tools.eF_Firma_Etiketleri> _gonderenEtiketler = null;
                gidenBelgeleriListelePortalData[] gonderilenIrsaliyeler = null;
                // Filled from the service listing; it starts empty, so if the listing throws, the
                // later insert stage finds nothing to do.
                List<string> ettnNumaralari = new List<string>();

                // Pairs of ETTN and Kaynak whose XML was parsed and saved in this run; they are
                // later reported to the service as received.
                List<Tuple<string, int>> sorguyaGonderilenIrsaliyeler = new List<Tuple<string, int>>();
                // Pairs of ETTN and Kaynak for listed documents that already had a database row;
                // they are left out of the insert stage and are reported as received.
                List<Tuple<string, int>> xmlDosyasiIndirilecekGonderilenIrsaliyeler = new List<Tuple<string, int>>();

                #region Bilgilendirme
                // The label and progress bar are found by name anywhere under ucMessage. Every
                // later progress update checks only the progress bar for null and then writes to
                // the label as well.
                if (ucMessage != null)
                {
                    _lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    _pbBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    _lblBilgilendirme.Text = "lanraVo'tan irsaliyeleri sorgulama işlemi başlıyor...";
                    _pbBilgilendirme.Value = 0;
                }
                #endregion

                // This single context tracks every change made in the stages below, so each
                // SaveChanges also commits anything still pending from earlier steps.
                _dbMaster = new selveLin.Tools.Entities(Ayarlar.EntityConnectionString());
                // With no active e-waybill ERP connection all stages are skipped, and only the
                // final "completed" message is shown.
                selveLin.Tools.eF_Erp_Baglantilari _erpBaglantiBilgileri = GenelMethodlar.AktifBaglantiyiGetir(_dbMaster, (int)UrunTipleri.eIrsaliye, 0);
                if (_erpBaglantiBilgileri != null)
                {
                    #region Bilgilendirme
                    if (_pbBilgilendirme != null)
                    {
                        _lblBilgilendirme.Text = "%25";
                        _pbBilgilendirme.Value = 25;
                    }
                    #endregion

                    try
                    {
                        // The same parameter object is used for both listing calls; only kaynak is
                        // changed between them.
                        gidenBelgeleriListelePortalParametreleri _gidenBelgeleriListelePortalParametreleri = new gidenBelgeleriListelePortalParametreleri();
                        _gidenBelgeleriListelePortalParametreleri.vergiTcKimlikNo = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                        _gidenBelgeleriListelePortalParametreleri.belgeTuru = "IRSALIYE";
                        _gidenBelgeleriListelePortalParametreleri.belgeVersiyon = "1.0";

                        // Finds the newest send time among this company's stored outgoing
                        // waybills. It decides where the listing window starts, so records with no
                        // send time do not count.
                        selveLin.Tools.eF_Gonderilen_Irsaliyeler _sonEklenenGonderilenIrsaliye = _dbMaster.eF_Gonderilen_Irsaliyeler.Where(x => x.Gonderilme_Tarihi != null && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn).OrderByDescending(x => x.Gonderilme_Tarihi).FirstOrDefault();
                        DateTime _baslangicTarihi;
                        // With no stored send time the window starts at midnight on the first day
                        // of the current month in database time. For example, a database time of
                        // 14:00 on the 20th gives 00:00 on the 1st, and the end becomes the 1st of
                        // the next month.
                        if (_sonEklenenGonderilenIrsaliye == null)
                        {
                            DateTime _veriTabaniZamani = GenelMethodlar.VeritabaniTarihiniGetir();
                            _baslangicTarihi = new DateTime(_veriTabaniZamani.Year, _veriTabaniZamani.Month, 1);
                            _gidenBelgeleriListelePortalParametreleri.baslangicGonderimTarihi = _baslangicTarihi.ToString(TarihFormatlari.DateTimeUniqueFormat);
                        }
                        else
                        {
                            // The service start is moved one second past the newest stored send
                            // time so that document is not listed again. The unadjusted value is
                            // kept for the end calculation. Example: a stored time of 10:15:30 on
                            // the 3rd gives a service start of 10:15:31.
                            _baslangicTarihi = _sonEklenenGonderilenIrsaliye.Gonderilme_Tarihi.Value;
                            _gidenBelgeleriListelePortalParametreleri.baslangicGonderimTarihi = _sonEklenenGonderilenIrsaliye.Gonderilme_Tarihi.Value.AddSeconds(1).ToString(TarihFormatlari.DateTimeUniqueFormat);
                        }

                        // The end is one month after the unadjusted start, or the database time
                        // when that is later. In the example above that is 10:15:30 on the 3rd of
                        // the next month.
                        DateTime _bitisTarihi = _baslangicTarihi.AddMonths(1);
                        // The database clock, not the local clock, is compared with the end, so a
                        // gap longer than a month still reaches the present.
                        DateTime _sunucuTarihi = GenelMethodlar.VeritabaniTarihiniGetir();
                        if (_bitisTarihi < _sunucuTarihi) _bitisTarihi = _sunucuTarihi;
                        _gidenBelgeleriListelePortalParametreleri.bitisGonderimTarihi = _bitisTarihi.ToString(TarihFormatlari.DateTimeUniqueFormat);
                        // Two listings with kaynak 0 and then 1 are needed to cover both sources.
                        // The order of assignment and call matters because both calls share the
                        // same parameter object.
                        _gidenBelgeleriListelePortalParametreleri.kaynak = 0.ToString();
                        serviceReturnType[] _eArchivIrsaliyeleri = cs.gidenBelgeleriListelePortal(_gidenBelgeleriListelePortalParametreleri);
                        _gidenBelgeleriListelePortalParametreleri.kaynak = 1.ToString();
                        serviceReturnType[] _eFaturaIrsaliyeleri = cs.gidenBelgeleriListelePortal(_gidenBelgeleriListelePortalParametreleri);

                        // A null result from either call is replaced by an empty array, so one
                        // missing list does not stop the merge. Union also drops elements that
                        // compare equal.
                        serviceReturnType[] _belgeler = (_eArchivIrsaliyeleri ?? new serviceReturnType[0]).Union(_eFaturaIrsaliyeleri ?? new serviceReturnType[0]).ToArray();
                        gonderilenIrsaliyeler = new gidenBelgeleriListelePortalData[_belgeler.Length];
                        for (int i = 0; i < _belgeler.Length; i++)
                        {
                            // Each element is cast to the listing data type. An element of another
                            // type throws, and the stage's catch logs the error.
                            gonderilenIrsaliyeler[i] = (gidenBelgeleriListelePortalData)_belgeler[i];
                        }

                        // Drops null entries and entries without an ETTN, which the later steps
                        // use as their key. Except also leaves only distinct elements.
                        gonderilenIrsaliyeler = gonderilenIrsaliyeler.Except(gonderilenIrsaliyeler.Where(x => x == null || string.IsNullOrEmpty(x.ettn))).ToArray();


                        List<string> _gonderenEtiketListesi = gonderilenIrsaliyeler.Select(x => x.gonderenEtiket).Distinct().ToList();
                        // Loads the company's active sender tags for waybills that match a tag
                        // seen in the listing. The insert stage uses them to find which company a
                        // new record belongs to.
                        _gonderenEtiketler = _dbMaster.eF_Firma_Etiketleri.Where(x => x.Belge_Tipi_Id == (int)BelgeTipleri.Irsaliye && x.Durum_Kodu == (int)DurumKodu.Aktif && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Etiket_Tipi == (int)EtiketTipleri.GbEtiket && _gonderenEtiketListesi.Contains(x.Etiket)).ToList();

                        ettnNumaralari = gonderilenIrsaliyeler.Select(x => x.ettn).ToList();
                        if (_lblBilgilendirme != null && ettnNumaralari.Count > 0)
                            _lblBilgilendirme.Text = ettnNumaralari.Count + " adet giden irsaliyenin alım işlemine başlandı";

                        // Each listed ETTN that already has a row gets its send time refreshed
                        // from the service and is queued for the received report, and all of these
                        // updates are saved with one SaveChanges.
                        if (ettnNumaralari != null && ettnNumaralari.Count > 0)
                        {
                            Logger.WriteLineHistory("UUIDList", ettnNumaralari.Count + " adet giden irsaliyenin alım işlemine başlandı");
                            foreach (string ettnNumarasi in ettnNumaralari)
                            {
                                // The match uses only the ETTN, with no company condition.
                                selveLin.Tools.eF_Gonderilen_Irsaliyeler _giden = _dbMaster.eF_Gonderilen_Irsaliyeler.Where(x => x.Ettn_Numarasi == ettnNumarasi).FirstOrDefault();
                                if (_giden != null)
                                {
                                    gidenBelgeleriListelePortalData _gonderilen = gonderilenIrsaliyeler.FirstOrDefault(x => x.ettn == ettnNumarasi);
                                    if (!string.IsNullOrEmpty(_gonderilen.gonderimZamani))
                                    {
                                        // gonderimZamani is a 17-digit stamp from year down to
                                        // milliseconds. A string in any other shape throws
                                        // FormatException, which ends the whole stage in its
                                        // catch.
                                        _giden.Gonderilme_Tarihi = DateTime.ParseExact(_gonderilen.gonderimZamani, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
                                    }
                                    xmlDosyasiIndirilecekGonderilenIrsaliyeler.Add(new Tuple<string, int>(ettnNumarasi, _giden.Kaynak));
                                }
                            }
                            // One SaveChanges commits every refreshed send time together, so a
                            // failure here loses all of them.
                            _dbMaster.SaveChanges();
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Yeni gönderilen irsaliyeler webservice'ten sorgulanırken hata alındı", ex, false);
                    }

                    #region Bilgilendirme
                    if (_pbBilgilendirme != null)
                    {
                        _lblBilgilendirme.Text = "%50";
                        _pbBilgilendirme.Value = 50;
                    }
                    #endregion

                    try
                    {
                        // Removes the ETTNs that already have rows. What is left is the set of
                        // documents sent through the portal that have no local record yet.
                        ettnNumaralari = ettnNumaralari.Except(xmlDosyasiIndirilecekGonderilenIrsaliyeler.Select(x => x.Item1)).ToList();

                        if (ettnNumaralari != null && ettnNumaralari.Count > 0)
                        {
                            foreach (string ettnNumarasi in ettnNumaralari)
                            {

                                gidenBelgeleriListelePortalData _gonderilen = gonderilenIrsaliyeler.FirstOrDefault(x => x.ettn == ettnNumarasi);
                                // A document whose sender tag has no matching active tag row, or
                                // whose tag row has no company, is skipped and gets no row.
                                selveLin.Tools.eF_Firma_Etiketleri _eFirmaEtiketi = _gonderenEtiketler.FirstOrDefault(x => x.Etiket == _gonderilen.gonderenEtiket);
                                if (_eFirmaEtiketi != null && _eFirmaEtiketi.eF_Firmalar != null)
                                {
                                    // One timestamp is used for the added, waybill and approval
                                    // dates, so they are identical. The waybill date is only a
                                    // placeholder until the XML stage sets it from IssueDate.
                                    DateTime _dateTimeNow = DateTime.Now;
                                    selveLin.Tools.eF_Gonderilen_Irsaliyeler _yeniGonderilenIrsaliye = new selveLin.Tools.eF_Gonderilen_Irsaliyeler();
                                    _yeniGonderilenIrsaliye.Firma_Id = _eFirmaEtiketi.eF_Firmalar.Id;
                                    _yeniGonderilenIrsaliye.Durum_Kodu = 1; // 1 : Portala gönderilmiş      2 : Portala gönderilmemiş
                                    _yeniGonderilenIrsaliye.Cevap_Kodu = 1; // 1 :Cevap beklenen  2 : Kabul edilmiş    3 : Red edilmiş      4 : Kabul veya red edilmeyecek  5 : Kısmen kabul edilmiş 
                                    _yeniGonderilenIrsaliye.Gonderilme_Sayisi = 0;
                                    _yeniGonderilenIrsaliye.Gonderilme_Durum_Kodu = 1;
                                    _yeniGonderilenIrsaliye.Eklenme_Tarihi = _dateTimeNow;
                                    // Kaynak is the enum member whose numeric value equals
                                    // gonderimKanali. If none matches, FirstOrDefault gives the
                                    // enum default, which casts to 0. Records with Kaynak 0 are
                                    // later left out of both the received report and the status
                                    // queries.
                                    _yeniGonderilenIrsaliye.Kaynak = (int)Enum.GetValues(typeof(eIrsaliyeBelgeKaynaklari)).Cast<eIrsaliyeBelgeKaynaklari>().Where(x => (int)x == _gonderilen.gonderimKanali).FirstOrDefault();
                                    _yeniGonderilenIrsaliye.Irsaliye_Tarihi = _dateTimeNow;
                                    _yeniGonderilenIrsaliye.Irsaliye_Yili = _yeniGonderilenIrsaliye.Irsaliye_Tarihi.Year;
                                    _yeniGonderilenIrsaliye.Irsaliye_Ayi = _yeniGonderilenIrsaliye.Irsaliye_Tarihi.Month;
                                    _yeniGonderilenIrsaliye.Onaylanma_Tarihi = _dateTimeNow;
                                    _yeniGonderilenIrsaliye.Mal_Hizmet_Toplam_Tutari = 0;
                                    _yeniGonderilenIrsaliye.Ortam_Tipi = (int)Ayarlar.OrtamTipi;
                                    _yeniGonderilenIrsaliye.Erpye_Aktarildi_Mi = false;
                                    _yeniGonderilenIrsaliye.Irsaliye_Numarasi = _gonderilen.belgeNo;
                                    _yeniGonderilenIrsaliye.Gonderen_Etiket = _gonderilen.gonderenEtiket;
                                    _yeniGonderilenIrsaliye.Alan_Etiket = _gonderilen.alanEtiket;
                                    if (!string.IsNullOrEmpty(_gonderilen.gonderimZamani))
                                    {
                                        _yeniGonderilenIrsaliye.Gonderilme_Tarihi = DateTime.ParseExact(_gonderilen.gonderimZamani, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
                                    }
                                    _yeniGonderilenIrsaliye.Ettn_Numarasi = ettnNumarasi;
                                    // Both ERP number fields start as a copy of the portal
                                    // document number.
                                    _yeniGonderilenIrsaliye.Erp_Irsaliye_Numarasi = _yeniGonderilenIrsaliye.Irsaliye_Numarasi;
                                    _yeniGonderilenIrsaliye.Erp_Irsaliye_Numarasi_Index = _yeniGonderilenIrsaliye.Irsaliye_Numarasi;
                                    _dbMaster.eF_Gonderilen_Irsaliyeler.Add(_yeniGonderilenIrsaliye);
                                }
                            }
                            // All new rows are committed in one SaveChanges, so one invalid row
                            // makes the whole batch fail and be logged.
                            _dbMaster.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Yeni gönderilen irsaliyeler veritabanına kayıt edilirken hata alındı", ex, false);
                    }

                    #region Bilgilendirme
                    if (_pbBilgilendirme != null)
                    {
                        _lblBilgilendirme.Text = "%75";
                        _pbBilgilendirme.Value = 75;
                    }
                    #endregion

                    try
                    {
                        // Picks at most 100 active rows of the session company that have neither
                        // an XML path nor an XML file id and fewer than 5 save attempts, where
                        // null counts as none. The attempt counter is raised on both the success
                        // and failure paths, so a record that keeps failing drops out after five
                        // tries.
                        List<selveLin.Tools.eF_Gonderilen_Irsaliyeler> _xmliOlmayanIrsaliyeler = _dbMaster.eF_Gonderilen_Irsaliyeler.Where(c => c.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && c.Durum_Kodu == (int)DurumKodu.Aktif && (c.Irsaliyeyi_Kaydetme_Deneme_Sayisi == null || c.Irsaliyeyi_Kaydetme_Deneme_Sayisi < 5) && string.IsNullOrEmpty(c.Xml_Dosya_Yolu) && c.Xml_Dosya_Id == null).Take(100).ToList();
                        if (_xmliOlmayanIrsaliyeler != null && _xmliOlmayanIrsaliyeler.Count > 0)
                        {
                            if (_lblBilgilendirme != null)
                                _lblBilgilendirme.Text = "Gönderilen irsaliyeler zip dosyası olarak indiriliyor";

                            gidenBelgeleriIndirPortalParametreleri _gidenBelgeleriIndirPortalParametreleri = new gidenBelgeleriIndirPortalParametreleri();
                            _gidenBelgeleriIndirPortalParametreleri.vergiTcKimlikNo = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                            _gidenBelgeleriIndirPortalParametreleri.belgeTuru = "IRSALIYE";
                            _gidenBelgeleriIndirPortalParametreleri.belgeFormati = "UBL";
                            // The service returns one zip holding the UBL XML of every requested
                            // ETTN.
                            _gidenBelgeleriIndirPortalParametreleri.belgeEttnListesi = _xmliOlmayanIrsaliyeler.Select(x => x.Ettn_Numarasi).ToArray();

                            byte[] _zipIcerik = cs.gidenBelgeleriIndirPortal(_gidenBelgeleriIndirPortalParametreleri);


                            #region Bilgilendirme
                            if (_pbBilgilendirme != null)
                            {
                                _lblBilgilendirme.Text = "%100";
                                _pbBilgilendirme.Value = 100;
                            }
                            #endregion

                            // A new GUID in the file name keeps concurrent or repeated runs from
                            // writing over each other's temporary zip.
                            string _zipDosyaYolu = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + Guid.NewGuid().ToString() + ".zip";
                            using (FileStream fs = new FileStream(_zipDosyaYolu, FileMode.Create))
                            {
                                fs.Write(_zipIcerik, 0, _zipIcerik.Length);
                            }
                            #region Bilgilendirme
                            if (_pbBilgilendirme != null) _lblBilgilendirme.Text = "Zip dosyasının içinden irsaliyeler çıkarılıyor";
                            #endregion

                            ZipFile _zipFile = ZipFile.Read(_zipDosyaYolu);
                            // The full path of the Tmp folder, ending in a separator, is the
                            // prefix that every extracted entry must keep.
                            string _tmpKlasorTamYolu = Path.GetFullPath(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\");
                            foreach (ZipEntry _item in _zipFile)
                            {
                                // An entry name is resolved against the Tmp folder. If the
                                // resulting full path does not start with the Tmp folder path, the
                                // entry is not extracted.
                                string _hedefYol = Path.GetFullPath(Path.Combine(_tmpKlasorTamYolu, _item.FileName));
                                if (!_hedefYol.StartsWith(_tmpKlasorTamYolu, StringComparison.OrdinalIgnoreCase))
                                    continue;
                                // Existing files are replaced without prompting, so XML left in
                                // Tmp by an earlier run is overwritten.
                                _item.Extract(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\", ExtractExistingFileAction.OverwriteSilently);
                            }

                            int _sayac = 0;
                            #region Bilgilendirme
                            // The bar is reset so it can show per-record progress through the
                            // batch.
                            if (_pbBilgilendirme != null) _pbBilgilendirme.Value = 0;
                            #endregion
                            foreach (selveLin.Tools.eF_Gonderilen_Irsaliyeler _gonderilenIrsaliye in _xmliOlmayanIrsaliyeler)
                            {
                                // The counter is raised before the try, so failed records still
                                // count toward the percentage. The bar itself only moves after a
                                // successful save.
                                _sayac++;
                                try
                                {
                                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                                    // Each record's XML is expected in Tmp under the name
                                    // ETTN.xml. If the file is missing, Load throws, and the
                                    // per-record catch raises the attempt counter.
                                    doc.Load(Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + _gonderilenIrsaliye.Ettn_Numarasi + ".xml");

                                    DespatchAdvice _irsaliyeModel = XmliModeleDonustur.IrsaliyeyeDonustur(doc);
                                    if (_irsaliyeModel != null)
                                    {
                                        string _aliciEtiket = _gonderilenIrsaliye.Alan_Etiket;

                                        // Resolves or creates the customer from the profile, the
                                        // receiving tag and the delivery party, scoped to the
                                        // record's company.
                                        eF_Firma_Musterileri _irsaliyeninMusterisi = CustomerPartyMusteriGetir(_irsaliyeModel.ProfileID, _aliciEtiket, _irsaliyeModel.DeliveryCustomerParty, _gonderilenIrsaliye.Firma_Id, _dbMaster, (int)BelgeTipleri.Irsaliye);

                                        // The waybill date, year and month now come from the
                                        // document's IssueDate, replacing the placeholder set when
                                        // the row was inserted.
                                        DateTime _belgeTarihi = Convert.ToDateTime(_irsaliyeModel.IssueDate);

                                        _gonderilenIrsaliye.eF_Firma_Musterileri = _irsaliyeninMusterisi;
                                        _gonderilenIrsaliye.Irsaliye_Numarasi = _irsaliyeModel.ID;
                                        _gonderilenIrsaliye.Irsaliye_Kalem_Sayisi = _irsaliyeModel.DespatchLines != null ? _irsaliyeModel.DespatchLines.Count : 0;
                                        _gonderilenIrsaliye.Irsaliye_Tarihi = _belgeTarihi;
                                        _gonderilenIrsaliye.Irsaliye_Yili = _gonderilenIrsaliye.Irsaliye_Tarihi.Year;
                                        _gonderilenIrsaliye.Irsaliye_Ayi = _gonderilenIrsaliye.Irsaliye_Tarihi.Month;
                                        _gonderilenIrsaliye.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili;
                                        _gonderilenIrsaliye.Irsaliye_Tipi = _irsaliyeModel.DespatchAdviceTypeCode;
                                        // The amount and currency come only from the first goods
                                        // item's ValueAmount. When it is absent they fall back to
                                        // 0 and null.
                                        _gonderilenIrsaliye.Mal_Hizmet_Toplam_Tutari = _irsaliyeModel.Shipment != null && _irsaliyeModel.Shipment.GoodsItems != null && _irsaliyeModel.Shipment.GoodsItems.Count > 0 && _irsaliyeModel.Shipment.GoodsItems[0].ValueAmount != null ? _irsaliyeModel.Shipment.GoodsItems[0].ValueAmount.Value : 0;
                                        _gonderilenIrsaliye.Para_Birimi = _irsaliyeModel.Shipment != null && _irsaliyeModel.Shipment.GoodsItems != null && _irsaliyeModel.Shipment.GoodsItems.Count > 0 && _irsaliyeModel.Shipment.GoodsItems[0].ValueAmount != null ? _irsaliyeModel.Shipment.GoodsItems[0].ValueAmount.CurrencyID : null;
                                        _gonderilenIrsaliye.Irsaliye_Profili = _irsaliyeModel.ProfileID;
                                        // The attempt counter also rises on success, so each pass
                                        // through this step counts as one try.
                                        _gonderilenIrsaliye.Irsaliyeyi_Kaydetme_Deneme_Sayisi = (_gonderilenIrsaliye.Irsaliyeyi_Kaydetme_Deneme_Sayisi ?? 0) + 1;

                                        #region Satıcı bilgileri

                                        if (_irsaliyeModel.SellerSupplierParty != null && _irsaliyeModel.SellerSupplierParty.Party != null)
                                        {
                                            // First throws when the party has no VKN or TCKN
                                            // identification, and the per-record catch handles it.
                                            // A 10-character id takes the organisation name, an
                                            // 11-character id joins the person's first and family
                                            // names, and any other length leaves the name empty.
                                            string _aSVknTckn = _irsaliyeModel.SellerSupplierParty.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;
                                            string _aSUnvanAdSoyad = "";
                                            if (_aSVknTckn.Length == 10) _aSUnvanAdSoyad = _irsaliyeModel.SellerSupplierParty.Party.PartyName.Name;
                                            else if (_aSVknTckn.Length == 11) _aSUnvanAdSoyad = _irsaliyeModel.SellerSupplierParty.Party.Person.FirstName + " " + _irsaliyeModel.SellerSupplierParty.Party.Person.FamilyName;

                                            _gonderilenIrsaliye.Vkn_Tckn_AS = _aSVknTckn;
                                            _gonderilenIrsaliye.Unvan_AS = _aSUnvanAdSoyad;
                                            if (_irsaliyeModel.SellerSupplierParty.Party.PostalAddress != null)
                                            {
                                                _gonderilenIrsaliye.Cadde_Sokak_AS = _irsaliyeModel.SellerSupplierParty.Party.PostalAddress.StreetName;
                                                _gonderilenIrsaliye.Bina_Adi_AS = _irsaliyeModel.SellerSupplierParty.Party.PostalAddress.BuildingName;
                                                _gonderilenIrsaliye.Bina_Numarasi_AS = _irsaliyeModel.SellerSupplierParty.Party.PostalAddress.BuildingNumber;
                                                _gonderilenIrsaliye.Mahalle_Semt_Ilce_AS = _irsaliyeModel.SellerSupplierParty.Party.PostalAddress.CitySubdivisionName;
                                                _gonderilenIrsaliye.Sehir_AS = _irsaliyeModel.SellerSupplierParty.Party.PostalAddress.CityName;
                                                _gonderilenIrsaliye.Posta_Kodu_AS = _irsaliyeModel.SellerSupplierParty.Party.PostalAddress.PostalZone;
                                            }
                                            if (_irsaliyeModel.SellerSupplierParty.Party.Contact != null)
                                            {
                                                _gonderilenIrsaliye.Telefon_Numarasi_AS = _irsaliyeModel.SellerSupplierParty.Party.Contact.Telephone;
                                                _gonderilenIrsaliye.Faks_Numarasi_AS = _irsaliyeModel.SellerSupplierParty.Party.Contact.Telefax;
                                                _gonderilenIrsaliye.E_Posta_AS = _irsaliyeModel.SellerSupplierParty.Party.Contact.ElectronicMail;
                                            }
                                            if (_irsaliyeModel.SellerSupplierParty.Party.PartyTaxScheme != null && _irsaliyeModel.SellerSupplierParty.Party.PartyTaxScheme.TaxScheme != null)
                                            {
                                                _gonderilenIrsaliye.Vergi_Dairesi_AS = _irsaliyeModel.SellerSupplierParty.Party.PartyTaxScheme.TaxScheme.Name;
                                            }
                                        }
                                        #endregion

                                        #region Alıcı bilgileri

                                        if (_irsaliyeModel.BuyerCustomerParty != null && _irsaliyeModel.BuyerCustomerParty.Party != null)
                                        {
                                            // The buyer block follows the same rules as the seller
                                            // block and writes to the AA fields.
                                            string _aVknTckn = _irsaliyeModel.BuyerCustomerParty.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;
                                            string _aUnvanAdSoyad = "";
                                            if (_aVknTckn.Length == 10) _aUnvanAdSoyad = _irsaliyeModel.BuyerCustomerParty.Party.PartyName.Name;
                                            else if (_aVknTckn.Length == 11) _aUnvanAdSoyad = _irsaliyeModel.BuyerCustomerParty.Party.Person.FirstName + " " + _irsaliyeModel.BuyerCustomerParty.Party.Person.FamilyName;

                                            _gonderilenIrsaliye.Vkn_Tckn_AA = _aVknTckn;
                                            _gonderilenIrsaliye.Unvan_AA = _aUnvanAdSoyad;
                                            if (_irsaliyeModel.BuyerCustomerParty.Party.PostalAddress != null)
                                            {
                                                _gonderilenIrsaliye.Cadde_Sokak_AA = _irsaliyeModel.BuyerCustomerParty.Party.PostalAddress.StreetName;
                                                _gonderilenIrsaliye.Bina_Adi_AA = _irsaliyeModel.BuyerCustomerParty.Party.PostalAddress.BuildingName;
                                                _gonderilenIrsaliye.Bina_Numarasi_AA = _irsaliyeModel.BuyerCustomerParty.Party.PostalAddress.BuildingNumber;
                                                _gonderilenIrsaliye.Mahalle_Semt_Ilce_AA = _irsaliyeModel.BuyerCustomerParty.Party.PostalAddress.CitySubdivisionName;
                                                _gonderilenIrsaliye.Sehir_AA = _irsaliyeModel.BuyerCustomerParty.Party.PostalAddress.CityName;
                                                _gonderilenIrsaliye.Posta_Kodu_AA = _irsaliyeModel.BuyerCustomerParty.Party.PostalAddress.PostalZone;
                                            }
                                            if (_irsaliyeModel.BuyerCustomerParty.Party.Contact != null)
                                            {
                                                _gonderilenIrsaliye.Telefon_Numarasi_AA = _irsaliyeModel.BuyerCustomerParty.Party.Contact.Telephone;
                                                _gonderilenIrsaliye.Faks_Numarasi_AA = _irsaliyeModel.BuyerCustomerParty.Party.Contact.Telefax;
                                                _gonderilenIrsaliye.E_Posta_AA = _irsaliyeModel.BuyerCustomerParty.Party.Contact.ElectronicMail;
                                            }
                                            if (_irsaliyeModel.BuyerCustomerParty.Party.PartyTaxScheme != null && _irsaliyeModel.BuyerCustomerParty.Party.PartyTaxScheme.TaxScheme != null)
                                            {
                                                _gonderilenIrsaliye.Vergi_Dairesi_AA = _irsaliyeModel.BuyerCustomerParty.Party.PartyTaxScheme.TaxScheme.Name;
                                            }
                                        }
                                        #endregion

                                        #region Görsel hazırlayan bilgileri

                                        if (_irsaliyeModel.OriginatorCustomerParty != null && _irsaliyeModel.OriginatorCustomerParty.Party != null)
                                        {
                                            // The originator block follows the same rules again
                                            // and writes to the IBA fields.
                                            string _ihVknTckn = _irsaliyeModel.OriginatorCustomerParty.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString() || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;
                                            string _ihUnvanAdSoyad = "";
                                            if (_ihVknTckn.Length == 10) _ihUnvanAdSoyad = _irsaliyeModel.OriginatorCustomerParty.Party.PartyName.Name;
                                            else if (_ihVknTckn.Length == 11) _ihUnvanAdSoyad = _irsaliyeModel.OriginatorCustomerParty.Party.Person.FirstName + " " + _irsaliyeModel.OriginatorCustomerParty.Party.Person.FamilyName;

                                            _gonderilenIrsaliye.Vkn_Tckn_IBA = _ihVknTckn;
                                            _gonderilenIrsaliye.Unvan_IBA = _ihUnvanAdSoyad;
                                            if (_irsaliyeModel.OriginatorCustomerParty.Party.PostalAddress != null)
                                            {
                                                _gonderilenIrsaliye.Cadde_Sokak_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.PostalAddress.StreetName;
                                                _gonderilenIrsaliye.Bina_Adi_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.PostalAddress.BuildingName;
                                                _gonderilenIrsaliye.Bina_Numarasi_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.PostalAddress.BuildingNumber;
                                                _gonderilenIrsaliye.Mahalle_Semt_Ilce_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.PostalAddress.CitySubdivisionName;
                                                _gonderilenIrsaliye.Sehir_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.PostalAddress.CityName;
                                                _gonderilenIrsaliye.Posta_Kodu_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.PostalAddress.PostalZone;
                                            }
                                            if (_irsaliyeModel.OriginatorCustomerParty.Party.Contact != null)
                                            {
                                                _gonderilenIrsaliye.Telefon_Numarasi_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.Contact.Telephone;
                                                _gonderilenIrsaliye.Faks_Numarasi_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.Contact.Telefax;
                                                _gonderilenIrsaliye.E_Posta_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.Contact.ElectronicMail;
                                            }
                                            if (_irsaliyeModel.OriginatorCustomerParty.Party.PartyTaxScheme != null && _irsaliyeModel.OriginatorCustomerParty.Party.PartyTaxScheme.TaxScheme != null)
                                            {
                                                _gonderilenIrsaliye.Vergi_Dairesi_IBA = _irsaliyeModel.OriginatorCustomerParty.Party.PartyTaxScheme.TaxScheme.Name;
                                            }
                                        }
                                        #endregion

                                        // The loaded XML is re-encoded as UTF-8 and zipped under
                                        // the name ETTN.xml before it is stored as a file row
                                        // linked to the record.
                                        byte[] _xmlByte = Encoding.UTF8.GetBytes(doc.InnerXml);

                                        eF_Dosyalar _dbDosya = new eF_Dosyalar();
                                        _dbDosya.Dosya = GenelMethodlar.XmlDosyasiniZiple(_gonderilenIrsaliye.Ettn_Numarasi + ".xml", _xmlByte);
                                        _dbDosya.Uzanti = ".zip";
                                        _dbDosya.Guncellenme_Tarihi = DateTime.Now;
                                        _dbMaster.eF_Dosyalar.Add(_dbDosya);

                                        _gonderilenIrsaliye.eF_Dosyalar1 = _dbDosya;

                                        // Saving each record on its own commits every success
                                        // independently, so a later failure does not roll it back.
                                        _dbMaster.SaveChanges();
                                        sorguyaGonderilenIrsaliyeler.Add(new Tuple<string, int>(_gonderilenIrsaliye.Ettn_Numarasi, _gonderilenIrsaliye.Kaynak));

                                        #region Bilgilendirme
                                        if (_pbBilgilendirme != null)
                                        {
                                            // Integer percentage of records handled so far. For
                                            // example, 3 of 8 gives 300 / 8 = 37.
                                            _lblBilgilendirme.Text = "%" + (_sayac * 100 / _xmliOlmayanIrsaliyeler.Count).ToString();
                                            _pbBilgilendirme.Value = (_sayac * 100 / _xmliOlmayanIrsaliyeler.Count);
                                        }
                                        #endregion
                                    }
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        // Pending file rows and the failed record are detached so
                                        // that later SaveChanges calls on the shared context do
                                        // not try to write the failed changes again.
                                        foreach (var eklenenDosya in _dbMaster.ChangeTracker.Entries<eF_Dosyalar>().Where(x => x.State == System.Data.Entity.EntityState.Added).ToList())
                                            eklenenDosya.State = System.Data.Entity.EntityState.Detached;
                                        _dbMaster.Entry(_gonderilenIrsaliye).State = System.Data.Entity.EntityState.Detached;
                                        // A fresh context reloads the row by Id and raises only
                                        // its attempt counter, so the failure still counts toward
                                        // the limit of five.
                                        selveLin.Tools.Entities _dbUpdateMaster = new selveLin.Tools.Entities(Ayarlar.EntityConnectionString());
                                        selveLin.Tools.eF_Gonderilen_Irsaliyeler _gonderilenIrsaliyeGuncellenecek = _dbUpdateMaster.eF_Gonderilen_Irsaliyeler.Where(x => x.Id == _gonderilenIrsaliye.Id).FirstOrDefault();
                                        _gonderilenIrsaliyeGuncellenecek.Irsaliyeyi_Kaydetme_Deneme_Sayisi = (_gonderilenIrsaliyeGuncellenecek.Irsaliyeyi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                        _dbUpdateMaster.SaveChanges();
                                    }
                                    catch (Exception exc)
                                    {
                                        Logger.WriteLineError(false, "Irsaliyeyi_Kaydetme_Deneme_Sayisi - UUID : " + _gonderilenIrsaliye.Ettn_Numarasi, exc, false);
                                    }
                                    Logger.WriteLineError(false, "SendedDespatch - UUID : " + _gonderilenIrsaliye.Ettn_Numarasi, ex, false);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Xml kaydedilirken hata alındı", ex, false);
                    }

                    #region Bilgilendirme
                    if (_pbBilgilendirme != null)
                    {
                        _lblBilgilendirme.Text = "%100";
                        _pbBilgilendirme.Value = 100;
                    }
                    #endregion

                    try
                    {
                        // Merges the parsed and the already-stored pairs. Tuple equality is by
                        // value, so duplicate pairs collapse. Pairs with Kaynak 0 are dropped and
                        // only the ETTNs are sent.
                        string[] _ettnNumaralari = sorguyaGonderilenIrsaliyeler.Union(xmlDosyasiIndirilecekGonderilenIrsaliyeler).Where(x => x.Item2 != 0).Select(x => x.Item1).ToArray();
                        if (_ettnNumaralari != null && _ettnNumaralari.Length > 0)
                        {
                            cs.belgelerAlindi(Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn, _ettnNumaralari, "IRSALIYE");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineError(false, "Alındı olarak işaretlenirken hata alındı", ex, false);
                    }

                    List<selveLin.Tools.eF_Gonderilen_Irsaliyeler> _gonderilenler = null;
                    // When the secilenBelgeIdListesi field holds ids, only those rows are queried.
                    // Otherwise the query takes the company's active rows added in the last 60
                    // days whose send status is EFaturaOrtamiGonderimBasarili.
                    if (secilenBelgeIdListesi != null && secilenBelgeIdListesi.Count() > 0)
                    {
                        _gonderilenler = _dbMaster.eF_Gonderilen_Irsaliyeler.Where(c => secilenBelgeIdListesi.Contains(c.Id)).ToList();
                    }
                    else
                    {
                        DateTime _simdikizaman = GenelMethodlar.VeritabaniTarihiniGetir();
                        DateTime _iki_ay_once = _simdikizaman.AddDays(-60);

                        _gonderilenler = _dbMaster.eF_Gonderilen_Irsaliyeler.Where(c => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= _iki_ay_once && c.Gonderilme_Durum_Kodu == (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili).ToList();
                    }
                    // Rows with Kaynak 0 are not status-queried, in line with the Kaynak rule used
                    // when inserting and reporting.
                    _gonderilenler = _gonderilenler.Except(_gonderilenler.Where(x => x.Kaynak == 0)).ToList();

                    if (_gonderilenler != null && _gonderilenler.Count > 0)
                    {
                        int _sayac = 0;
                        // The status and download parameter objects are built once and reused.
                        // belgeNo, belgeNoTipi and ettn are overwritten for each record.
                        gidenBelgeDurumParametreleri _parametreler = new gidenBelgeDurumParametreleri();
                        _parametreler.belgeTuru = "IRSALIYE";
                        _parametreler.donusTipiVersiyon = "5.0";

                        gelenBelgeParametreleri _gelenBelgeleriIndirmeParameter = new gelenBelgeParametreleri();
                        _gelenBelgeleriIndirmeParameter.vergiTcKimlikNo = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                        _gelenBelgeleriIndirmeParameter.belgeTuru = "IRSALIYE_YANITI";
                        _gelenBelgeleriIndirmeParameter.belgeFormati = "UBL";
                        foreach (selveLin.Tools.eF_Gonderilen_Irsaliyeler _gonderilen in _gonderilenler)
                        {
                            _sayac++;
                            try
                            {
                                gidenBelgeDurumv5 _belgeDurumu = null;
                                _parametreler.belgeNo = _gonderilen.Ettn_Numarasi;
                                try
                                {
                                    // The status is looked up first by ETTN and then, if that
                                    // throws, by local number. If both throw, the first
                                    // exception's message is stored and the send status is set to
                                    // the error code.
                                    _parametreler.belgeNoTipi = BelgeNoTipleri.ETTN.ToString();
                                    _belgeDurumu = (gidenBelgeDurumv5)cs.gidenBelgeDurumSorgulaExt(_gonderilen.eF_Firmalar.Vkn_Tckn, _parametreler);
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        _parametreler.belgeNoTipi = BelgeNoTipleri.YEREL.ToString();
                                        _belgeDurumu = (gidenBelgeDurumv5)cs.gidenBelgeDurumSorgulaExt(_gonderilen.eF_Firmalar.Vkn_Tckn, _parametreler);
                                    }
                                    catch
                                    {
                                        _gonderilen.Irsaliye_Durum_Aciklamasi = ex.Message;
                                        _gonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi; // BEKLENMEYEN HATA DURUM DÖNÜŞÜ
                                    }
                                }
                                if (_belgeDurumu != null)
                                {
                                    // durum 1 leaves the record unchanged, 2 marks a send error
                                    // with the service description, and 3 inspects the detailed
                                    // send state and fetches envelope and response data.
                                    if (_belgeDurumu.durum == 1)
                                    {

                                    }
                                    else if (_belgeDurumu.durum == 2)
                                    {
                                        _gonderilen.Irsaliye_Durum_Aciklamasi = _belgeDurumu.aciklama;
                                        _gonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi; // BEKLENMEYEN HATA DURUM DÖNÜŞÜ
                                    }
                                    else if (_belgeDurumu.durum == 3)
                                    {
                                        // A draft is kept as sent but gets a warning text. It is
                                        // also the only state that skips the history and response
                                        // lookups below.
                                        if (_belgeDurumu.gonderimDurumu == (int)GidenBelgeGonderimDurumu.Taslakta)
                                        {
                                            _gonderilen.Irsaliye_Durum_Aciklamasi = "DİKKAT! PORTALDA TASLAKLAR EKRANINDAN GÖNDERİLMEYİ BEKLİYOR!";
                                            _gonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili; // GIB'E GÖNDERILMİŞ DURUM DÖNÜŞÜ
                                        }
                                        else if (_belgeDurumu.gonderimDurumu == (int)GidenBelgeGonderimDurumu.GibeGonderildi)
                                        {
                                            _gonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili; // GIB'E GÖNDERILMİŞ DURUM DÖNÜŞÜ
                                        }
                                        else if (_belgeDurumu.gonderimDurumu == (int)GidenBelgeGonderimDurumu.AliciSistemYanitiGeldi && (_belgeDurumu.gonderimCevabiKodu == 1200 || _belgeDurumu.gonderimCevabiKodu == 1300))
                                        {

                                            _gonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.EFaturaOrtamiGonderimBasarili; // GIB'E GÖNDERILMİŞ DURUM DÖNÜŞÜ
                                        }
                                        else if (_belgeDurumu.gonderimDurumu == (int)GidenBelgeGonderimDurumu.GibSistemYanitiGeldi && (_belgeDurumu.gonderimCevabiKodu > 1100 && _belgeDurumu.gonderimCevabiKodu < 1200 || _belgeDurumu.gonderimCevabiKodu == 1215 || _belgeDurumu.gonderimCevabiKodu == 1230))
                                        {
                                            _gonderilen.Irsaliye_Durum_Aciklamasi = _belgeDurumu.aciklama;
                                            _gonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi; // BEKLENMEYEN HATA DURUM DÖNÜŞÜ
                                        }

                                        if (_belgeDurumu.gonderimDurumu != (int)GidenBelgeGonderimDurumu.Taslakta)
                                        {
                                            #region Zarf numarasının alınması
                                            serviceReturnType[] _tarihceSonucu = cs.irsaliyeTarihcesiSorgula(_gonderilen.Ettn_Numarasi, "GIDEN", _gonderilen.eF_Firmalar.Vkn_Tckn);
                                            irsaliyeTarihcesiData[] _eGidenTarihceListesi = new irsaliyeTarihcesiData[_tarihceSonucu.Length];
                                            for (int i = 0; i < _tarihceSonucu.Length; i++)
                                            {
                                                _eGidenTarihceListesi[i] = (irsaliyeTarihcesiData)_tarihceSonucu[i];
                                            }
                                            // The envelope comes from the first history entry with
                                            // operation 3400 that has both an envelope ETTN and an
                                            // operation time.
                                            irsaliyeTarihcesiData _gidenBelgeTarihcesi = _eGidenTarihceListesi.Where(x => x.islem == 3400 && !string.IsNullOrEmpty(x.zarfEttn) && !string.IsNullOrEmpty(x.islemZamani)).FirstOrDefault();
                                            if (_gidenBelgeTarihcesi != null)
                                            {
                                                _gonderilen.Zarf_Numarasi = _gidenBelgeTarihcesi.zarfEttn;
                                                _gonderilen.Zarf_Eklenme_Tarihi = DateTime.ParseExact(_gidenBelgeTarihcesi.islemZamani, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
                                                _gonderilen.Zarf_Gib_Sonuc_Kodu = _belgeDurumu.gonderimCevabiKodu.ToString();
                                                // The result description joins the code and its
                                                // detail, for example "1300 " followed by the detail
                                                // text. The waybill status text is cleared.
                                                _gonderilen.Zarf_Gib_Sonuc_Aciklamasi = _belgeDurumu.gonderimCevabiKodu.ToString() + " " + _belgeDurumu.gonderimCevabiDetayi;
                                                _gonderilen.Irsaliye_Durum_Aciklamasi = null;
                                            }
                                            #endregion

                                            #region Cevap xml dosyasının alınıp kaydedilmesi
                                            // yanitDurumu 1 means a receipt response exists. Its
                                            // XML is taken from the stored path, from the stored
                                            // file id, or else downloaded by the response ETTN.
                                            if (_belgeDurumu.yanitDurumu == 1)
                                            {
                                                string _responseUri = _gonderilen.Cevap_Xml_Dosya_Yolu;
                                                // The download runs only when there is neither a
                                                // path nor a file id. It stores the zip as a file
                                                // row, links it, and writes the XML of the first zip
                                                // entry to Tmp as ETTN.xml, which sets the path used
                                                // below.
                                                if ((string.IsNullOrEmpty(_responseUri) && _gonderilen.Cevap_Xml_Dosya_Id == null) == true)
                                                {
                                                    string _ettn = _belgeDurumu.yanitEttn;

                                                    _gelenBelgeleriIndirmeParameter.ettn = new string[] { _ettn };
                                                    byte[] _yanitZipIcerigi = cs.gelenBelgeleriIndirExt(_gelenBelgeleriIndirmeParameter);

                                                    eF_Dosyalar _yanitDosyasi = new eF_Dosyalar();
                                                    _yanitDosyasi.Dosya = _yanitZipIcerigi;
                                                    _yanitDosyasi.Uzanti = ".zip";
                                                    _yanitDosyasi.Guncellenme_Tarihi = DateTime.Now;
                                                    _dbMaster.eF_Dosyalar.Add(_yanitDosyasi);

                                                    _gonderilen.eF_Dosyalar = _yanitDosyasi;
                                                    _gonderilen.Cevap_Ettn_Numarasi = _ettn;

                                                    MemoryStream _ms = new MemoryStream(_yanitDosyasi.Dosya);
                                                    ZipInputStream _zipInputStream = new ZipInputStream(_ms, true);
                                                    // Only the first entry of the response zip is read.
                                                    _zipInputStream.GetNextEntry();
                                                    MemoryStream _memoryStream = new MemoryStream();
                                                    _zipInputStream.CopyTo(_memoryStream);

                                                    _responseUri = Ayarlar.efeSistemKlasorYolu + "\\Tmp\\" + _ettn + ".xml";
                                                    XmlDocument _xmlCevap = new XmlDocument();
                                                    _xmlCevap.InnerXml = System.Text.Encoding.UTF8.GetString(_memoryStream.ToArray());
                                                    _xmlCevap.Save(_responseUri);
                                                }
                                                // When there is no path but a file id exists, the
                                                // XML is fetched from the database and the first
                                                // returned item's path is used.
                                                if ((string.IsNullOrEmpty(_responseUri) && _gonderilen.Cevap_Xml_Dosya_Id > 0) == true)
                                                {
                                                    List<Tuple<int, string>> _veritabaniXmldosyaIdBilgileri = new List<Tuple<int, string>>();
                                                    _veritabaniXmldosyaIdBilgileri.Add(new Tuple<int, string>((int)_gonderilen.Cevap_Xml_Dosya_Id, _gonderilen.Cevap_Ettn_Numarasi));
                                                    Tuple<int, string>[] _xmlFileNameList = GenelMethodlar.XmlDosyalariniGetir(_dbMaster, _veritabaniXmldosyaIdBilgileri).ToArray();
                                                    _responseUri = _xmlFileNameList[0].Item2;
                                                }
                                                if (!string.IsNullOrEmpty(_responseUri))
                                                {
                                                    XmlDocument _xmlCevap = new XmlDocument();
                                                    _xmlCevap.Load(_responseUri);

                                                    ReceiptAdvice _irsaliyeYanit = XmliModeleDonustur.IrsaliyeYanitinaDonustur(_xmlCevap);
                                                    if (_irsaliyeYanit != null)
                                                    {

                                                        // Once a response parses, the send status becomes
                                                        // Gonderildi whatever code the quantities give.
                                                        _gonderilen.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.Gonderildi;
                                                        decimal _kabulToplami = 0;
                                                        decimal _redToplami = 0;

                                                        // Accepted and rejected quantities are summed over
                                                        // all lines, and a missing quantity counts as 0.
                                                        foreach (ReceiptLine _irsaliyeSatiri in _irsaliyeYanit.ReceiptLines)
                                                        {
                                                            _kabulToplami = _kabulToplami + (_irsaliyeSatiri.ReceivedQuantity != null ? _irsaliyeSatiri.ReceivedQuantity.Value : 0);
                                                            _redToplami = _redToplami + (_irsaliyeSatiri.RejectedQuantity != null ? _irsaliyeSatiri.RejectedQuantity.Value : 0);
                                                        }

                                                        string _cevapNotu = "";
                                                        // Examples: 10 received and 0 rejected gives 2. 0
                                                        // and 5 gives 3, and so does 0 and 0. 8 and 2 gives
                                                        // 5, and so do 5 and 5 or 2 and 8.
                                                        if (_kabulToplami > 0 && _redToplami == 0)
                                                        {
                                                            _cevapNotu = "Tüm kalemler kabul edildi.";
                                                            _gonderilen.Cevap_Kodu = (int)CevapTipleri.TümKalemlerin_Kabulu;
                                                        }
                                                        else if (_kabulToplami == 0)
                                                        {
                                                            _cevapNotu = "Tüm kalemler red edildi.";
                                                            _gonderilen.Cevap_Kodu = (int)CevapTipleri.TümKalemlerin_Reddi;
                                                        }
                                                        else if (_kabulToplami > 0 && _redToplami > 0)
                                                        {
                                                            _cevapNotu = "Kalemler kısmen kabul edildi.";
                                                            _gonderilen.Cevap_Kodu = (int)CevapTipleri.Kalemlerin_Kismi_Kabulu;
                                                        }
                                                        // If no branch matched, for example a positive
                                                        // accepted total with a negative rejected total, the
                                                        // answer code is left unchanged and the note becomes
                                                        // null.
                                                        _gonderilen.Cevap_Notu = !string.IsNullOrEmpty(_cevapNotu) ? _cevapNotu : null;
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                                // Each record is saved on its own. An exception anywhere in its
                                // processing is logged with the ETTN, and the loop moves on to the
                                // next record.
                                _dbMaster.SaveChanges();
                                #region Bilgilendirme
                                if (_pbBilgilendirme != null)
                                {
                                    // Same integer percentage as the XML stage. For example, 5 of
                                    // 12 gives 500 / 12 = 41.
                                    _lblBilgilendirme.Text = "%" + (_sayac * 100 / _gonderilenler.Count).ToString();
                                    _pbBilgilendirme.Value = (_sayac * 100 / _gonderilenler.Count);
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteLineError(false, "SendedDespatch - UUID : " + _gonderilen.Ettn_Numarasi, ex, false);
                            }
                        }
                    }
                }

                #region Bilgilendirme
                // This closing message is shown whether or not an ERP connection was found, as
                // long as the web service check passed.
                if (_pbBilgilendirme != null)
                {
                    _lblBilgilendirme.Text = "lanraVo'tan irsaliyeleri sorgulama işlemi tamamlandı";
                    _pbBilgilendirme.Value = 100;
                }
                #endregion
            }
        }
    }
}
