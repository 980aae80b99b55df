/*
 * Pulls the list of incoming despatch advices for the session company, records each new one
 * locally, then downloads, parses and stores the XML of records that still lack it, and finally
 * refreshes envelope and reply status for recent or selected records. All three phases share one
 * Entities context, so every SaveChanges also commits whatever else that context is tracking. The
 * UI label and progress bar are optional and are only found when ucMessage is set. Parsing goes
 * through XmliModeleDonustur, and parties are written to the _AS, _AA and _IBA field groups of
 * eF_Gelen_Irsaliyeler. Received ETTNs are reported back through belgelerAlindi once the download
 * phase ends.
 */
using selveLin.eFaturaService;
using selveLin.Forms;
using selveLin.Tools;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        /// <summary>
        /// Runs three phases in order: listing and registering new ETTNs, filling in XML-derived
        /// fields for up to 100 pending records, and querying status for up to 500 records. A
        /// record that fails its XML step raises its attempt counter and is retried on later runs
        /// until the counter reaches 5. Nothing happens when WebserviceBaglantisiAktifMi returns
        /// false.
        /// </summary>
        public void eIrsaliyeGelenIrsaliyeleriGuncelle()
        {
            if (WebserviceBaglantisiAktifMi())
            {
                Entities db = null;
                RadLabel lblBilgilendirme = null;
                ProgressBar pbBilgilendirme = null;
                List<string> belgeEttnListesi = new List<string>();
                List<string> montajliOlanEttnListesi = new List<string>();
                List<string> alinanEttnListesi = new List<string>();
                List<eF_Firma_Etiketleri> firmaEtiketsList = null;

                // The controls are looked up by name with a recursive search; when ucMessage is
                // null, both stay null and every later progress update is skipped.
                if (ucMessage != null)
                {
                    lblBilgilendirme = ucMessage.Controls.Find("lblBilgilendirme", true).FirstOrDefault() as RadLabel;
                    pbBilgilendirme = ucMessage.Controls.Find("pbBilgilendirme", true).FirstOrDefault() as ProgressBar;
                    lblBilgilendirme.Text = "lanraVo'tan irsaliyeleri sorgulama işlemi başlıyor...";
                    pbBilgilendirme.Value = 0;
                }

                // One context serves the whole run; the catch block further down opens a second
                // one so that the attempt counter can be saved apart from this context's pending
                // changes.
                db = new Entities(Ayarlar.EntityConnectionString());
                // Without an active connection for this integration and document type, all three
                // phases are skipped and only the closing message is shown.
                eF_Erp_Baglantilari baglantiBilgileri = GenelMethodlar.AktifBaglantiyiGetir(db, (int)EntegrasyonTipi.Excel, (int)BelgeTipleri.EIrsaliye);

                if (baglantiBilgileri != null)
                {
                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%25";
                        pbBilgilendirme.Value = 25;
                    }

                    // These fixed fields are reused by both listing calls and the download call;
                    // only the start marker and the ETTN array change between them.
                    gelenBelgeParametreleri parametreler = new gelenBelgeParametreleri();
                    parametreler.vergiTcKimlikNo = Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn;
                    parametreler.belgeTuru = "IRSALIYE";
                    parametreler.belgeFormati = "UBL";
                    parametreler.donusTipiVersiyon = "2.0";
                    parametreler.erpKodu = Ayarlar.EirsaliyeErpKodu;

                    // The highest stored sequence number above zero for the session company's tax
                    // id is where the next listing resumes, so a company with no such record goes
                    // through the start dialog below.
                    eF_Gelen_Irsaliyeler sonIrsaliye = db.eF_Gelen_Irsaliyeler
                                                        .Where(x => x.Entegrator_Belge_Sira_Numarasi > 0 && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn)
                                                        .OrderByDescending(x => x.Entegrator_Belge_Sira_Numarasi).FirstOrDefault();

                    // On a first run the user chooses where to start. A sequence number wins over
                    // a date; a date goes into the invoice-date or arrival-date start field
                    // depending on tarihTipi. Cancelling the dialog throws and ends the whole
                    // method.
                    if (sonIrsaliye == null)
                    {
                        frmGelenBelgeBaslangic frm = new frmGelenBelgeBaslangic();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(frm.belgeSiraNumarasi))
                            {
                                // Thousands separators are removed so the number is sent as plain
                                // digits, for example "1.234" or "1,234" becomes "1234".
                                parametreler.sonAlinanBelgeSiraNumarasi = frm.belgeSiraNumarasi.Replace(".", "").Replace(",", "");
                            }
                            else if (frm.belgeCekmeTarihi != DateTime.MinValue)
                            {
                                var tarih = frm.belgeCekmeTarihi;
                                if (frm.tarihTipi == frmGelenBelgeBaslangic.BelgeCekmeTarihiTipi.BelgeTarihi)
                                {
                                    parametreler.faturaTarihiBaslangic = tarih.ToString(TarihFormatlari.DateTimeUniqueFormat); //Belgeyi fatura tarihi bazında çek
                                }
                                else if (frm.tarihTipi == frmGelenBelgeBaslangic.BelgeCekmeTarihiTipi.BelgeGelisTarihi)
                                {
                                    parametreler.gelisTarihiBaslangic = tarih.ToString(TarihFormatlari.DateTimeUniqueFormat); //Belgeyi gönderilme tarihi bazında çek.
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("İrsaliye çekme işlemi iptal edildi!");
                        }
                        frm.Dispose();
                    }
                    else
                    {
                        // Later runs continue from the stored maximum, e.g. a stored value of 5000
                        // is sent as "5000".
                        parametreler.sonAlinanBelgeSiraNumarasi = sonIrsaliye == null ? "" : sonIrsaliye.Entegrator_Belge_Sira_Numarasi.ToString();
                    }
                    // The returned array is cast element by element to belgev2; an element of
                    // another type would throw an InvalidCastException here.
                    var gidenler = cs.gelenBelgeleriListeleExt(parametreler);
                    List<belgev2> gelenler = new List<belgev2>();
                    for (int i = 0; i < gidenler.Length; i++)
                    {
                        gelenler.Add((belgev2)gidenler[i]);
                    }

                    // Only active PK-type labels of this company for the Irsaliye document type
                    // whose label text appears as alanEtiket in the listing are loaded; they
                    // decide which new ETTNs may be inserted below.
                    var alanEtikets = gelenler.Select(x => x.alanEtiket).Distinct().ToList();

                    var testFirmaEtiketleri = db.eF_Firma_Etiketleri
                                                .Where(x => x.Belge_Tipi_Id == (int)BelgeTipleri.Irsaliye && x.Durum_Kodu == (int)DurumKodu.Aktif && x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Etiket_Tipi == (int)EtiketTipleri.PkEtiket && alanEtikets.Contains(x.Etiket))
                                                .ToList();
                    firmaEtiketsList = testFirmaEtiketleri;

                    belgeEttnListesi = gelenler.Select(x => x.ettn).ToList();

                    Logger.WriteLineHistory("UUIDList", belgeEttnListesi.Count + " adet gelen irsaliyenin alım işlemine başlandı");
                    if (lblBilgilendirme != null && belgeEttnListesi.Count > 0) lblBilgilendirme.Text = belgeEttnListesi.Count + " adet gelen irsaliyenin alım işlemine başlandı";
                    // ETTNs already in the table are matched by ETTN alone, their sequence number
                    // is refreshed from the listing, and they are remembered as already present;
                    // one SaveChanges commits all these updates together.
                    if (belgeEttnListesi != null && belgeEttnListesi.Count > 0)
                    {
                        foreach (var belgeninEttnsi in belgeEttnListesi)
                        {
                            var eIrsaliyeBilgisi = db.eF_Gelen_Irsaliyeler.Where(x => x.Ettn_Numarasi == belgeninEttnsi).FirstOrDefault();
                            if (eIrsaliyeBilgisi != null)
                            {
                                // If the same ETTN appears twice in the listing, the first entry's
                                // belgeSiraNo is used.
                                eIrsaliyeBilgisi.Entegrator_Belge_Sira_Numarasi = Convert.ToInt64(gelenler.Where(o => o.ettn == belgeninEttnsi).FirstOrDefault().belgeSiraNo);
                                montajliOlanEttnListesi.Add(belgeninEttnsi);
                            }
                        }
                        db.SaveChanges();
                    }

                    //LanraVo'a henüz yansımamış veya xmli henüz çekilmemiş gelen e-irsaliyeleri çek.
                    belgeEttnListesi = belgeEttnListesi.Except(montajliOlanEttnListesi).ToList();

                    if (belgeEttnListesi != null && belgeEttnListesi.Count > 0)
                    {
                        foreach (var belgeninEttnsi in belgeEttnListesi)
                        {
                            // A new ETTN is inserted only when its alanEtiket matches one of the
                            // loaded labels and that label has a company; other ETTNs are neither
                            // stored nor reported as received.
                            var firmaEtiketi = firmaEtiketsList.FirstOrDefault(o => o.Etiket == gelenler.FirstOrDefault(p => p.ettn == belgeninEttnsi).alanEtiket);
                            if (firmaEtiketi != null && firmaEtiketi.eF_Firmalar != null)
                            {
                                // The new row is a placeholder: the date is set to now and the
                                // amount to 0 until the XML phase overwrites them from the
                                // document itself, and the company comes from the matched label
                                // rather than the session.
                                var gelenIrsaliye = new eF_Gelen_Irsaliyeler();
                                gelenIrsaliye.Firma_Id = firmaEtiketi.eF_Firmalar.Id;
                                gelenIrsaliye.Durum_Kodu = (int)RecordStates.Added;
                                gelenIrsaliye.Cevap_Kodu = (int)ResponseType.Pending;
                                gelenIrsaliye.Okundu_Mu = false;
                                gelenIrsaliye.Gonderilme_Sayisi = 0;
                                gelenIrsaliye.Gonderilme_Durum_Kodu = (int)RecordStates.Added;
                                gelenIrsaliye.Eklenme_Tarihi = DateTime.Now;
                                gelenIrsaliye.Ettn_Numarasi = belgeninEttnsi;
                                gelenIrsaliye.Irsaliye_Tarihi = DateTime.Now;
                                gelenIrsaliye.Mal_Hizmet_Toplam_Tutari = 0;
                                gelenIrsaliye.Erpye_Aktarildi_Mi = false;
                                gelenIrsaliye.Entegrator_Belge_Sira_Numarasi = Convert.ToInt64(gelenler.Where(o => o.ettn == belgeninEttnsi).FirstOrDefault().belgeSiraNo);
                                gelenIrsaliye.Ortam_Tipi = (int)Ayarlar.OrtamTipi;
                                db.eF_Gelen_Irsaliyeler.Add(gelenIrsaliye);
                            }
                        }
                        db.SaveChanges();

                    }

                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%50";
                        pbBilgilendirme.Value = 50;
                    }

                    // Pending XML work is any record of this company with no XML path, no XML file
                    // id and fewer than 5 save attempts (null counts as zero), limited to 100 per
                    // run, so older failures and newly inserted rows compete for the same batch.
                    List<eF_Gelen_Irsaliyeler> gelenIrsaliyes = db.eF_Gelen_Irsaliyeler.Where(x => x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn
                                                                                                && (x.Irsaliyeyi_Kaydetme_Deneme_Sayisi == null || x.Irsaliyeyi_Kaydetme_Deneme_Sayisi < 5)
                                                                                                && string.IsNullOrEmpty(x.Xml_Dosya_Yolu) && x.Xml_Dosya_Id == null)
                                                                                                .Take(100).ToList();

                    if (gelenIrsaliyes != null && gelenIrsaliyes.Count > 0)
                    {
                        if (lblBilgilendirme != null)
                            lblBilgilendirme.Text = "Gelen irsaliyeler zip dosyası olarak indiriliyor";
                        // The resume markers are cleared so that the parameter object passed to
                        // the next two calls carries the ETTN array instead of a starting point.
                        parametreler.sonAlinanBelgeSiraNumarasi = null;
                        parametreler.faturaTarihiBaslangic = null;
                        parametreler.gelisTarihiBaslangic = null;

                        parametreler.ettn = gelenIrsaliyes.Select(x => x.Ettn_Numarasi).ToArray();

                        // The zip is downloaded first, then the same ETTNs are listed again so
                        // that each record's gonderenEtiket can be looked up during parsing.
                        byte[] zipDosyasi = cs.gelenBelgeleriIndirExt(parametreler);
                        var geIrsaliyelers = cs.gelenBelgeleriListeleExt(parametreler);
                        List<belgev2> eIrsaliyes = new List<belgev2>();
                        for (int i = 0; i < geIrsaliyelers.Length; i++)
                        {
                            eIrsaliyes.Add((belgev2)geIrsaliyelers[i]);
                        }

                        if (pbBilgilendirme != null)
                        {
                            lblBilgilendirme.Text = "%100";
                            pbBilgilendirme.Value = 100;
                        }

                        // A fresh GUID name keeps runs from overwriting each other's zip file
                        // inside the Tmp folder.
                        string xmlDosyasi = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + Guid.NewGuid().ToString() + ".zip";
                        using (var fs = new System.IO.FileStream(xmlDosyasi, System.IO.FileMode.Create))
                        {
                            fs.Write(zipDosyasi, 0, zipDosyasi.Length);
                        }
                        if (pbBilgilendirme != null)
                            lblBilgilendirme.Text = "Zip dosyasının içinden irsaliyeler çıkarılıyor";

                        // Each entry's full target path is resolved against the Tmp folder, and
                        // entries that would land outside it are skipped; the rest are extracted
                        // there, overwriting files with the same name.
                        using (ZipFile zipFile = ZipFile.Read(xmlDosyasi))
                        {
                            string tmpKlasorTamYolu = System.IO.Path.GetFullPath(Ayarlar.efeSistemKlasorYolu + @"\Tmp\");
                            foreach (var item in zipFile)
                            {
                                string hedefYol = System.IO.Path.GetFullPath(System.IO.Path.Combine(tmpKlasorTamYolu, item.FileName));
                                if (!hedefYol.StartsWith(tmpKlasorTamYolu, StringComparison.OrdinalIgnoreCase))
                                    continue;
                                item.Extract(Ayarlar.efeSistemKlasorYolu + @"\Tmp\", ExtractExistingFileAction.OverwriteSilently);
                            }
                        }
                        // The counter drives the per-record percentage in this loop and is
                        // separate from the one in the status loop.
                        int sayac = 0;
                        if (pbBilgilendirme != null) pbBilgilendirme.Value = 0;
                        foreach (var gIrsaliye in gelenIrsaliyes)
                        {
                            var eIrsaliyeGelen = gIrsaliye;

                            sayac++;
                            try
                            {
                                XmlDocument gelenIrsaliyeXml = new XmlDocument();
                                // With no resolver, external resources referenced by the document
                                // are not fetched while it loads.
                                gelenIrsaliyeXml.XmlResolver = null;
                                // The file is expected as <Ettn_Numarasi>.xml directly in Tmp;
                                // when it is missing, Load throws and the record goes to the catch
                                // path, which adds one attempt.
                                gelenIrsaliyeXml.Load(Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + eIrsaliyeGelen.Ettn_Numarasi + ".xml");

                                var xml = XmliModeleDonustur.IrsaliyeyeDonustur(gelenIrsaliyeXml);
                                if (xml != null)
                                {
                                    // gelenBilgi comes from the second listing; when the ETTN is
                                    // absent there, reading gonderenEtiket throws and the record
                                    // takes the catch path.
                                    var gelenBilgi = eIrsaliyes.FirstOrDefault(x => x.ettn == eIrsaliyeGelen.Ettn_Numarasi);


                                    eF_Firma_Musterileri musteri = SupplierPartyMusteriGetir(gelenBilgi.gonderenEtiket, xml.DespatchSupplierParty, eIrsaliyeGelen.Firma_Id, db, (int)BelgeTipleri.Irsaliye);

                                    DateTime irsaliyeTarihi = Convert.ToDateTime(xml.IssueDate);

                                    // The placeholder values written at insert time are replaced
                                    // here with values read from the parsed document.
                                    eIrsaliyeGelen.eF_Firma_Musterileri = musteri;
                                    eIrsaliyeGelen.Irsaliye_Numarasi = xml.ID;
                                    eIrsaliyeGelen.Irsaliye_Kalem_Sayisi = xml.DespatchLines != null ? xml.DespatchLines.Count : 0;
                                    eIrsaliyeGelen.Irsaliye_Tarihi = irsaliyeTarihi;
                                    eIrsaliyeGelen.Gonderilme_Durum_Kodu = (int)RecordStates.Added;
                                    eIrsaliyeGelen.Irsaliye_Tipi = xml.DespatchAdviceTypeCode;
                                    // Amount and currency come only from the first GoodsItem's
                                    // ValueAmount; without it the amount is 0 and the currency
                                    // null.
                                    eIrsaliyeGelen.Mal_Hizmet_Toplam_Tutari = (xml.Shipment != null && xml.Shipment.GoodsItems != null && xml.Shipment.GoodsItems.Count > 0 && xml.Shipment.GoodsItems[0].ValueAmount != null) ? xml.Shipment.GoodsItems[0].ValueAmount.Value : 0;
                                    eIrsaliyeGelen.Para_Birimi = (xml.Shipment != null && xml.Shipment.GoodsItems != null && xml.Shipment.GoodsItems.Count > 0 && xml.Shipment.GoodsItems[0].ValueAmount != null) ? xml.Shipment.GoodsItems[0].ValueAmount.CurrencyID : null;

                                    eIrsaliyeGelen.Irsaliye_Profili = xml.ProfileID;
                                    // The counter also rises on the success path, so a record that
                                    // parses but fails at SaveChanges has still used up one
                                    // attempt.
                                    eIrsaliyeGelen.Irsaliyeyi_Kaydetme_Deneme_Sayisi = (eIrsaliyeGelen.Irsaliyeyi_Kaydetme_Deneme_Sayisi ?? 0) + 1;

                                    if (xml.SellerSupplierParty != null && xml.SellerSupplierParty.Party != null)
                                    {
                                        // The first identification with a VKN or TCKN scheme is
                                        // taken, and First throws when none exists, sending the
                                        // record to the catch path.
                                        string vknTckn = xml.SellerSupplierParty.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString()
                                            || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;

                                        string partyName = "";

                                        // Ten characters select the organisation name and eleven
                                        // select first and family name joined by a space; any
                                        // other length leaves the name empty.
                                        if (vknTckn.Length == 10)
                                            partyName = xml.SellerSupplierParty.Party.PartyName.Name;
                                        else if (vknTckn.Length == 11)
                                            partyName = xml.SellerSupplierParty.Party.Person.FirstName + " " + xml.SellerSupplierParty.Party.Person.FamilyName;

                                        eIrsaliyeGelen.Vkn_Tckn_AS = vknTckn;
                                        eIrsaliyeGelen.Unvan_AS = partyName;

                                        if (xml.SellerSupplierParty.Party.PostalAddress != null)
                                        {
                                            eIrsaliyeGelen.Cadde_Sokak_AS = xml.SellerSupplierParty.Party.PostalAddress.StreetName;
                                            eIrsaliyeGelen.Bina_Adi_AS = xml.SellerSupplierParty.Party.PostalAddress.BuildingName;
                                            eIrsaliyeGelen.Bina_Numarasi_AS = xml.SellerSupplierParty.Party.PostalAddress.BuildingNumber;
                                            eIrsaliyeGelen.Mahalle_Semt_Ilce_AS = xml.SellerSupplierParty.Party.PostalAddress.CitySubdivisionName;
                                            eIrsaliyeGelen.Sehir_AS = xml.SellerSupplierParty.Party.PostalAddress.CityName;
                                            eIrsaliyeGelen.Posta_Kodu_AS = xml.SellerSupplierParty.Party.PostalAddress.PostalZone;
                                        }
                                        if (xml.SellerSupplierParty.Party.Contact != null)
                                        {
                                            eIrsaliyeGelen.Telefon_Numarasi_AS = xml.SellerSupplierParty.Party.Contact.Telephone;
                                            eIrsaliyeGelen.Faks_Numarasi_AS = xml.SellerSupplierParty.Party.Contact.Telefax;
                                            eIrsaliyeGelen.E_Posta_AS = xml.SellerSupplierParty.Party.Contact.ElectronicMail;

                                        }
                                        if (xml.SellerSupplierParty.Party.PartyTaxScheme != null && xml.SellerSupplierParty.Party.PartyTaxScheme.TaxScheme != null)
                                        {
                                            eIrsaliyeGelen.Vergi_Dairesi_AS = xml.SellerSupplierParty.Party.PartyTaxScheme.TaxScheme.Name;
                                        }
                                    }
                                    // The buyer party is read the same way as the seller and
                                    // written to the _AA fields.
                                    if (xml.BuyerCustomerParty != null && xml.BuyerCustomerParty.Party != null)
                                    {
                                        string vknTckn = xml.BuyerCustomerParty.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString()
                                            || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;

                                        string partyName = "";

                                        if (vknTckn.Length == 10)
                                            partyName = xml.BuyerCustomerParty.Party.PartyName.Name;
                                        else if (vknTckn.Length == 11)
                                            partyName = xml.BuyerCustomerParty.Party.Person.FirstName + " " + xml.BuyerCustomerParty.Party.Person.FamilyName;

                                        eIrsaliyeGelen.Vkn_Tckn_AA = vknTckn;
                                        eIrsaliyeGelen.Unvan_AA = partyName;

                                        if (xml.BuyerCustomerParty.Party.PostalAddress != null)
                                        {
                                            eIrsaliyeGelen.Cadde_Sokak_AA = xml.BuyerCustomerParty.Party.PostalAddress.StreetName;
                                            eIrsaliyeGelen.Bina_Adi_AA = xml.BuyerCustomerParty.Party.PostalAddress.BuildingName;
                                            eIrsaliyeGelen.Bina_Numarasi_AA = xml.BuyerCustomerParty.Party.PostalAddress.BuildingNumber;
                                            eIrsaliyeGelen.Mahalle_Semt_Ilce_AA = xml.BuyerCustomerParty.Party.PostalAddress.CitySubdivisionName;
                                            eIrsaliyeGelen.Sehir_AA = xml.BuyerCustomerParty.Party.PostalAddress.CityName;
                                            eIrsaliyeGelen.Posta_Kodu_AA = xml.BuyerCustomerParty.Party.PostalAddress.PostalZone;
                                        }
                                        if (xml.BuyerCustomerParty.Party.Contact != null)
                                        {
                                            eIrsaliyeGelen.Telefon_Numarasi_AA = xml.BuyerCustomerParty.Party.Contact.Telephone;
                                            eIrsaliyeGelen.Faks_Numarasi_AA = xml.BuyerCustomerParty.Party.Contact.Telefax;
                                            eIrsaliyeGelen.E_Posta_AA = xml.BuyerCustomerParty.Party.Contact.ElectronicMail;
                                        }
                                        if (xml.BuyerCustomerParty.Party.PartyTaxScheme != null && xml.BuyerCustomerParty.Party.PartyTaxScheme.TaxScheme != null)
                                        {
                                            eIrsaliyeGelen.Vergi_Dairesi_AA = xml.BuyerCustomerParty.Party.PartyTaxScheme.TaxScheme.Name;
                                        }
                                    }
                                    // The originator party follows the same pattern and fills the
                                    // _IBA fields.
                                    if (xml.OriginatorCustomerParty != null && xml.OriginatorCustomerParty.Party != null)
                                    {
                                        string vknTckn = xml.OriginatorCustomerParty.Party.PartyIdentification.First(o => o.ID.SchemeId == SchemeIdTipleri.VKN.ToString()
                                            || o.ID.SchemeId == SchemeIdTipleri.TCKN.ToString()).ID.Id;

                                        string partyName = "";

                                        if (vknTckn.Length == 10)
                                            partyName = xml.OriginatorCustomerParty.Party.PartyName.Name;
                                        else if (vknTckn.Length == 11)
                                            partyName = xml.OriginatorCustomerParty.Party.Person.FirstName + " " + xml.OriginatorCustomerParty.Party.Person.FamilyName;

                                        eIrsaliyeGelen.Vkn_Tckn_IBA = vknTckn;
                                        eIrsaliyeGelen.Unvan_IBA = partyName;

                                        if (xml.OriginatorCustomerParty.Party.PostalAddress != null)
                                        {
                                            eIrsaliyeGelen.Cadde_Sokak_IBA = xml.OriginatorCustomerParty.Party.PostalAddress.StreetName;
                                            eIrsaliyeGelen.Bina_Adi_IBA = xml.OriginatorCustomerParty.Party.PostalAddress.BuildingName;
                                            eIrsaliyeGelen.Bina_Numarasi_IBA = xml.OriginatorCustomerParty.Party.PostalAddress.BuildingNumber;
                                            eIrsaliyeGelen.Mahalle_Semt_Ilce_IBA = xml.OriginatorCustomerParty.Party.PostalAddress.CitySubdivisionName;
                                            eIrsaliyeGelen.Sehir_IBA = xml.OriginatorCustomerParty.Party.PostalAddress.CityName;
                                            eIrsaliyeGelen.Posta_Kodu_IBA = xml.OriginatorCustomerParty.Party.PostalAddress.PostalZone;
                                        }
                                        if (xml.OriginatorCustomerParty.Party.Contact != null)
                                        {
                                            eIrsaliyeGelen.Telefon_Numarasi_IBA = xml.OriginatorCustomerParty.Party.Contact.Telephone;
                                            eIrsaliyeGelen.Faks_Numarasi_IBA = xml.OriginatorCustomerParty.Party.Contact.Telefax;
                                            eIrsaliyeGelen.E_Posta_IBA = xml.OriginatorCustomerParty.Party.Contact.ElectronicMail;
                                        }
                                        if (xml.OriginatorCustomerParty.Party.PartyTaxScheme != null && xml.OriginatorCustomerParty.Party.PartyTaxScheme.TaxScheme != null)
                                        {
                                            eIrsaliyeGelen.Vergi_Dairesi_IBA = xml.OriginatorCustomerParty.Party.PartyTaxScheme.TaxScheme.Name;
                                        }
                                    }

                                    // The loaded document is serialised again from InnerXml as
                                    // UTF-8, zipped under <Ettn>.xml and stored as an eF_Dosyalar
                                    // row linked through eF_Dosyalar1.
                                    byte[] ReceivedDespatchXML = System.Text.Encoding.UTF8.GetBytes(gelenIrsaliyeXml.InnerXml);
                                    eF_Dosyalar file = new eF_Dosyalar()
                                    {
                                        Dosya = GenelMethodlar.XmlDosyasiniZiple(eIrsaliyeGelen.Ettn_Numarasi + ".xml", ReceivedDespatchXML),
                                        Uzanti = ".zip",
                                        Guncellenme_Tarihi = DateTime.Now
                                    };

                                    db.eF_Dosyalar.Add(file);
                                    eIrsaliyeGelen.eF_Dosyalar1 = file;

                                    // Each record is saved on its own, so one failure does not
                                    // roll back records already finished; the ETTN is added to the
                                    // received list only after this save succeeds.
                                    db.SaveChanges();
                                    alinanEttnListesi.Add(eIrsaliyeGelen.Ettn_Numarasi);

                                    if (pbBilgilendirme != null)
                                    {
                                        // The percentage uses integer division, e.g. record 3 of 8
                                        // gives 300 / 8 = 37.
                                        lblBilgilendirme.Text = "%" + (sayac * 100 / gelenIrsaliyes.Count).ToString();
                                        pbBilgilendirme.Value = ((sayac * 100) / gelenIrsaliyes.Count);
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                // The attempt counter is raised in a separate context, so the
                                // outer context's broken state cannot block it. Example: a record
                                // at 4 attempts moves to 5 and is no longer selected by the
                                // pending query on later runs.
                                try
                                {
                                    Entities innerDb = new Entities(Ayarlar.EntityConnectionString());
                                    var kayittakiIrsaliye = innerDb.eF_Gelen_Irsaliyeler.FirstOrDefault(x => x.Id == eIrsaliyeGelen.Id);
                                    kayittakiIrsaliye.Irsaliyeyi_Kaydetme_Deneme_Sayisi = (kayittakiIrsaliye.Irsaliyeyi_Kaydetme_Deneme_Sayisi ?? 0) + 1;
                                    innerDb.SaveChanges();
                                }
                                catch (Exception exc)
                                {
                                    Logger.WriteLineError(false, "Irsaliyeyi_Kaydetme_Deneme_Sayisi - UUID : " + eIrsaliyeGelen.Ettn_Numarasi, exc);
                                }

                                // This reset runs after the inner save, so a reloaded waybill
                                // picks up the counter value just written instead of the outer
                                // context's unsaved one.
                                try
                                {
                                    // Pending changes of this waybill are dropped from the outer
                                    // context, so the next SaveChanges does not carry them.
                                    var bekleyenler = db.ChangeTracker.Entries().Where(e => e.State != EntityState.Unchanged).ToList();
                                    // Added entries are detached rather than reloaded because they
                                    // have no database row to reload from.
                                    foreach (var entry in bekleyenler.Where(e => e.State == EntityState.Added))
                                        entry.State = EntityState.Detached;
                                    foreach (var entry in bekleyenler.Where(e => e.State != EntityState.Detached))
                                        entry.Reload();
                                }
                                catch (Exception exr)
                                {
                                    Logger.WriteLineError(false, "ReceivedInvoice - UUID : " + eIrsaliyeGelen.Ettn_Numarasi, exr);
                                }


                                // The original failure is logged last, after the counter update
                                // and context reset have been attempted.
                                Logger.WriteLineError(false, "ReceivedInvoice - UUID : " + eIrsaliyeGelen.Ettn_Numarasi, ex);
                            }
                        }
                    }

                    // Marks the end of the download phase, even when no records were pending.
                    if (pbBilgilendirme != null)
                    {
                        lblBilgilendirme.Text = "%100";
                        pbBilgilendirme.Value = 100;
                    }

                    try
                    {
                        // Reports the ETTNs saved in this run together with those that already
                        // existed; Union drops duplicates. Failed or unmatched ETTNs are left out,
                        // and any error from this call is ignored.
                        cs.belgelerAlindi(Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn, alinanEttnListesi.Union(montajliOlanEttnListesi).ToArray(), "IRSALIYE");
                    }
                    catch (Exception) { }

                    List<eF_Gelen_Irsaliyeler> eIrsaliyeleriSorgula = null;

                    // An explicit selection of record ids limits the status phase to those rows,
                    // without the company, state or date filters used otherwise.
                    if (secilenBelgeIdListesi != null && secilenBelgeIdListesi.Count > 0)
                    {
                        eIrsaliyeleriSorgula = db.eF_Gelen_Irsaliyeler.Where(c => secilenBelgeIdListesi.Contains(c.Id)).ToList();
                    }
                    else
                    {
                        // Otherwise up to 500 records of this company are checked that are still
                        // in the Added state, were inserted within 60 days of the database's
                        // current date, and either have no envelope number or are still waiting
                        // for another reply result.
                        DateTime twoMonth = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
                        eIrsaliyeleriSorgula = db.eF_Gelen_Irsaliyeler.Where(x => x.eF_Firmalar.Vkn_Tckn == Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn && x.Durum_Kodu == (int)RecordStates.Added
                                                                                                    && x.Eklenme_Tarihi >= twoMonth && (string.IsNullOrEmpty(x.Zarf_Numarasi) || x.Gonderilme_Durum_Kodu == (int)GidenBelgeDurum.DigerYanitSonucuBekleniyor))
                                                                                                    .Take(500).ToList();
                    }

                    if (eIrsaliyeleriSorgula != null && eIrsaliyeleriSorgula.Count > 0)
                    {
                        int sayac = 0;
                        if (pbBilgilendirme != null)
                        {
                            lblBilgilendirme.Text = "%0";

                            pbBilgilendirme.Value = 0;
                        }

                        foreach (var irsaliyeGelen in eIrsaliyeleriSorgula)
                        {
                            var eIrsaliyeGelen = irsaliyeGelen;

                            sayac++;
                            try
                            {



                                // The history is requested with the direction "GELEN" and the tax
                                // id of the record's own company, and each returned item is cast
                                // to irsaliyeTarihcesiData.
                                var statuCevap = cs.irsaliyeTarihcesiSorgula(eIrsaliyeGelen.Ettn_Numarasi, "GELEN", eIrsaliyeGelen.eF_Firmalar.Vkn_Tckn);

                                irsaliyeTarihcesiData[] statulerGelen = new irsaliyeTarihcesiData[statuCevap.Length];
                                for (int i = 0; i < statuCevap.Length; i++)
                                {
                                    statulerGelen[i] = (irsaliyeTarihcesiData)statuCevap[i];
                                }

                                if (statulerGelen != null)
                                {
                                    // For each status type the first matching history entry is
                                    // used. The envelope number is written only while empty, and
                                    // the time is parsed as exactly 17 digits from year down to
                                    // milliseconds; any other shape throws and only this record is
                                    // skipped.
                                    var zarfEklendigiDurum = statulerGelen.FirstOrDefault(x => x.islem == (int)YaniticiIrsaliyeDurum.Gonderildi);

                                    if (zarfEklendigiDurum != null && string.IsNullOrEmpty(eIrsaliyeGelen.Zarf_Numarasi))
                                    {
                                        eIrsaliyeGelen.Zarf_Numarasi = zarfEklendigiDurum.zarfEttn;
                                        eIrsaliyeGelen.Zarf_Eklenme_Tarihi = DateTime.ParseExact(zarfEklendigiDurum.islemZamani, "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    var zarfUlastimDurumu = statulerGelen.FirstOrDefault(x => x.islem == (int)YaniticiIrsaliyeDurum.ZarfUlastiMI);
                                    if (zarfUlastimDurumu != null)
                                    {
                                        // The first four characters become the result code and the
                                        // full text the description; text shorter than four
                                        // characters throws and the record is logged and skipped.
                                        eIrsaliyeGelen.Zarf_Gib_Sonuc_Kodu = zarfUlastimDurumu.islemSonucu.Substring(0, 4);
                                        eIrsaliyeGelen.Zarf_Gib_Sonuc_Aciklamasi = zarfUlastimDurumu.islemSonucu;
                                    }

                                    var cevapZarfNumarasiEklendiMi = statulerGelen.FirstOrDefault(x => x.islem == (int)YaniticiIrsaliyeDurum.CevapZarfiEklendi);
                                    if (cevapZarfNumarasiEklendiMi != null)
                                    {
                                        // Unlike the envelope number, the reply envelope number
                                        // and its time are overwritten on every run that finds
                                        // this history entry.
                                        eIrsaliyeGelen.Cevap_Zarf_Numarasi = cevapZarfNumarasiEklendiMi.bagliKayitId;
                                        eIrsaliyeGelen.Cevap_Zarf_Eklenme_Tarihi = DateTime.ParseExact(cevapZarfNumarasiEklendiMi.islemZamani, "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                }

                                var belgeDurumBilgisi = cs.gelenBelgeDurumSorgula(eIrsaliyeGelen.eF_Firmalar.Vkn_Tckn, eIrsaliyeGelen.Ettn_Numarasi, "IRSALIYE");

                                // For an external reply, a pending answer is marked accepted and a
                                // note is written only when none exists, e.g. "Harici Yanıt"
                                // followed by a space and the detail text when one is present.
                                if (belgeDurumBilgisi.yanitDurumu == (int)YanivericiCevapDurumu.HariciDurum)
                                {
                                    if (eIrsaliyeGelen.Cevap_Kodu == (int)ResponseType.Pending)
                                    {
                                        eIrsaliyeGelen.Cevap_Kodu = (int)ResponseType.Accepted;
                                    }

                                    if (string.IsNullOrEmpty(eIrsaliyeGelen.Cevap_Notu))
                                    {
                                        eIrsaliyeGelen.Cevap_Notu = "Harici Yanıt";

                                        if (!string.IsNullOrEmpty(belgeDurumBilgisi.yanitDetayi))
                                        {
                                            eIrsaliyeGelen.Cevap_Notu += " " + belgeDurumBilgisi.yanitDetayi;
                                        }
                                    }

                                }

                                // A reply result code above zero is always stored. The state
                                // becomes duplicated when the reply completed with the
                                // duplicate-record or rejected-document code, and error when it
                                // failed with a code from 1101 to 1199 or exactly 1215 or 1230;
                                // e.g. 1150 gives error and 1200 leaves the state unchanged.
                                if (belgeDurumBilgisi.yanitGonderimCevabiKodu > 0)
                                {
                                    eIrsaliyeGelen.Cevap_Zarf_Gib_Sonuc_Kodu = belgeDurumBilgisi.yanitGonderimCevabiKodu.ToString();
                                    eIrsaliyeGelen.Cevap_Zarf_Gib_Sonuc_Aciklamasi = belgeDurumBilgisi.yanitGonderimCevabiDetayi;

                                    if (belgeDurumBilgisi.yanitGonderimDurumu == (int)GidenBelgeDurum.YanitLabideBasariylaTamamlandi &&
                                            (
                                                belgeDurumBilgisi.yanitGonderimCevabiKodu == (int)YaniticiYanitCevapKodu.BelgeMukerrirKaydi ||
                                                belgeDurumBilgisi.yanitGonderimCevabiKodu == (int)YaniticiYanitCevapKodu.ReddedilmislikDurumdanDolayiBelgeyeYanitGonderilemedi
                                            ))
                                    {
                                        eIrsaliyeGelen.Gonderilme_Durum_Kodu = (int)RecordStates.Dublicated;
                                    }
                                    else if (belgeDurumBilgisi.yanitGonderimDurumu == (int)GidenBelgeDurum.YanitGonderimiHataylaSonuclandi && (
                                               (belgeDurumBilgisi.yanitGonderimCevabiKodu > 1100 && belgeDurumBilgisi.yanitGonderimCevabiKodu < 1200)
                                               || belgeDurumBilgisi.yanitGonderimCevabiKodu == 1215 || belgeDurumBilgisi.yanitGonderimCevabiKodu == 1230))
                                    {
                                        eIrsaliyeGelen.Gonderilme_Durum_Kodu = (int)RecordStates.Error;
                                    }

                                }

                                // Each record's status is saved on its own; a failure is logged
                                // and the loop moves on to the next record.
                                db.SaveChanges();
                                if (pbBilgilendirme != null)
                                {
                                    lblBilgilendirme.Text = "%" + (sayac * 100 / eIrsaliyeleriSorgula.Count).ToString();
                                    pbBilgilendirme.Value = ((sayac * 100) / eIrsaliyeleriSorgula.Count);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteLineError(false, "ReceivedDespatch - UUID : " + eIrsaliyeGelen.Ettn_Numarasi, ex);
                            }
                        }
                    }
                }

                // This closing message is shown whether or not an active connection was found.
                if (pbBilgilendirme != null)
                {
                    lblBilgilendirme.Text = "lanraVo'tan irsaliyeleri sorgulama işlemi tamamlandı";
                    pbBilgilendirme.Value = 100;
                }
            }
        }
    }
}
