/*
 * Covers e-Irsaliye despatches in both directions, against the integrator service that the tests
 * are pointed at. The first test stores a sent despatch record and sends its XML through
 * BelgeleriGonder. It then posts the receiver's receipt advice straight to the service under the
 * receiver's tax number, and refreshes only that record so it picks the answer up. The second test
 * stores an incoming despatch whose XML lies in a temporary file. It saves a receipt advice for it
 * through frmEirsaliyeYanitiDuzenle while a timer answers the dialog, and reads the saved answer's
 * signature block. Both rely on the company and session that the Ortam fixture sets up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using selveLin.Classes;
using selveLin.eFaturaService;
using selveLin.Forms;
using selveLin.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace selveLin.Tests
{
    /// <summary>
    /// The company, session and settings that the Ortam fixture sets up exist before these tests
    /// run.
    /// </summary>
    [Collection("Ortam")]
    public class IrsaliyeTests
    {
        [Fact]
        public void ASentDespatchGetsItsReceiptAdviceBackThroughTheStatusQuery()
        {
            string ettn = Guid.NewGuid().ToString().ToUpper();
            int id;
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var simdi = DateTime.Now;
                // Stored with Gonderilme_Durum_Kodu 4, for a customer with tax number 9876543210,
                // the number the receipt advice below is sent under.
                var irsaliye = new eF_Gonderilen_Irsaliyeler
                {
                    Firma_Id = Ayarlar.SessionUser.Firma_Id.Value, Irsaliye_Numarasi = Belgeler.IrsaliyeNo, Ettn_Numarasi = ettn, Irsaliye_Profili = "TEMELIRSALIYE",
                    Irsaliye_Tipi = "SEVK", Irsaliye_Tarihi = simdi, Irsaliye_Yili = simdi.Year, Irsaliye_Ayi = simdi.Month, Irsaliye_Kalem_Sayisi = 1,
                    Kaynak = (int)eFaturaBelgeKaynaklari.WebServis, Durum_Kodu = 1, Gonderilme_Durum_Kodu = 4, Ortam_Tipi = (int)Ayarlar.OrtamTipi,
                    Eklenme_Tarihi = simdi, Onaylanma_Tarihi = simdi,
                    eF_Firma_Musterileri = new eF_Firma_Musterileri
                    {
                        Firma_Id = Ayarlar.SessionUser.Firma_Id.Value, Adi = "Örnek Sanayi Ltd. Şti.", Vkn_Tckn = "9876543210", Etiket = "urn:mail:defaultpk@ornek.com.tr",
                        Etiket_Tipi = (int)EtiketTipleri.PkEtiket, Belge_Tipi_Id = (int)BelgeTipleri.Irsaliye, Durum_Kodu = 1, Musteri_Tipi = 1, Pasaport_Tarihi = simdi
                    }
                };
                db.eF_Gonderilen_Irsaliyeler.Add(irsaliye);
                db.SaveChanges();
                // The identity is read after SaveChanges and is used to find the record again in
                // the later contexts.
                id = irsaliye.Id;
            }
            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var belge = UblTests.Belge(Belgeler.Irsaliye(ettn));
                // The sample despatch goes through the model and back to XML, so the bytes sent
                // are those the program's converter writes.
                byte[] xml = Encoding.UTF8.GetBytes(new IrsaliyeDonusturucu().ModeliXmleCevir(XmliModeleDonustur.IrsaliyeyeDonustur(belge)));
                // The stored record is loaded again in this context and sent with those bytes.
                BelgeleriGonder.eIrsaliyeGonder(db, GenelMethodlar.eFaturaServisGetir(), db.eF_Gonderilen_Irsaliyeler.Single(x => x.Id == id), xml);
            }

            // The receiver takes 4 and sends 1 back.
            string yanitEttn = Guid.NewGuid().ToString().ToUpper();
            // The answer carries the despatch's ETTN as well as its own.
            byte[] yanit = Encoding.UTF8.GetBytes(Belgeler.IrsaliyeYaniti(yanitEttn, ettn));
            // Posted as the receiver, with an MD5 hash of the same bytes it sends.
            GenelMethodlar.eFaturaServisGetir().belgeGonderExt(new gidenBelgeParametreleri
            {
                vergiTcKimlikNo = "9876543210", belgeTuru = "IRSALIYE_YANITI_UBL", belgeNo = yanitEttn, belgeVersiyon = "1.0",
                mimeType = "application/xml", belgeHash = GenelMethodlar.GetMD5Hash(yanit), veri = yanit
            });

            // Only the record with this id is refreshed.
            new SistemiGuncelle { secilenBelgeIdListesi = new List<int> { id } }.eIrsaliyeGidenIrsaliyeleriGuncelle();

            using (var db = new Entities(Ayarlar.EntityConnectionString()))
            {
                var irsaliye = db.eF_Gonderilen_Irsaliyeler.Single(x => x.Id == id);
                // After the refresh the record holds status 64, answer code 5 and the answer's
                // note.
                Assert.Equal((64, 5, "Kalemler kısmen kabul edildi."), (irsaliye.Gonderilme_Durum_Kodu, irsaliye.Cevap_Kodu, irsaliye.Cevap_Notu));
                // The envelope number is filled in as well.
                Assert.False(string.IsNullOrEmpty(irsaliye.Zarf_Numarasi));
            }
        }

        [Fact]
        public void AReceiptAdviceSavedForAnIncomingDespatchIsSignedByTheCompanyItself()
        {
            // An incoming despatch of the session company, its XML (with the shipment a despatch carries) in a file; the form opened as the despatch view's answer button opens it.
            string ettn = Guid.NewGuid().ToString().ToUpper(), yol = Path.Combine(Path.GetTempPath(), ettn + ".xml");
            // String.Replace adds the shipment before every DespatchLine element of the sample.
            File.WriteAllText(yol, Belgeler.Irsaliye(ettn).Replace("<cac:DespatchLine>", "<cac:Shipment><cbc:ID>1</cbc:ID><cac:Delivery/></cac:Shipment><cac:DespatchLine>"));
            // Answers the save's question with Yes every 300 ms until it is stopped in finally.
            var cevaplayici = Ortam.Cevaplayici(f => DialogResult.Yes);
            try
            {
                var simdi = DateTime.Now;
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    db.eF_Gelen_Irsaliyeler.Add(new eF_Gelen_Irsaliyeler
                    {
                        Firma_Id = Ayarlar.SessionUser.Firma_Id.Value, Ettn_Numarasi = ettn, Irsaliye_Numarasi = Belgeler.IrsaliyeNo, Irsaliye_Tarihi = simdi, Eklenme_Tarihi = simdi,
                        Zarf_Eklenme_Tarihi = simdi, Cevap_Zarf_Eklenme_Tarihi = simdi, Gonderilme_Tarihi = simdi, Durum_Kodu = 1, Ortam_Tipi = (int)Ayarlar.OrtamTipi, Xml_Dosya_Yolu = yol
                    });
                    db.SaveChanges();
                }
                using (var db = new Entities(Ayarlar.EntityConnectionString()))
                {
                    var irsaliye = db.eF_Gelen_Irsaliyeler.FirstOrDefault(x => x.Ettn_Numarasi == ettn);
                    // Both dates picked, then "Kaydet", its question answered Yes.
                    using (var form = new frmEirsaliyeYanitiDuzenle(irsaliye, db))
                    {
                        form.Show();
                        // One chained assignment gives both pickers the same time.
                        Ortam.Alan<RadDateTimePicker>(form, "dtpYanitTarihi").Value = Ortam.Alan<RadDateTimePicker>(form, "dtpTeslimTarihi").Value = simdi;
                        Ortam.Alan<RadButton>(form, "btnKaydet").PerformClick();
                    }
                    XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2", cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
                    // The answer's file id and ETTN are read from the entity the form was given;
                    // .Value throws if the save stored no answer file.
                    var imza = XElement.Load(GenelMethodlar.XmlDosyalariniGetir(db, new List<Tuple<int, string>> { Tuple.Create(irsaliye.Cevap_Xml_Dosya_Id.Value, irsaliye.Cevap_Ettn_Numarasi) })[0].Item2).Element(cac + "Signature");
                    var adres = imza.Element(cac + "SignatoryParty").Element(cac + "PostalAddress");
                    // The signatory is the session company: both IDs are its tax number, and the
                    // address is the İstanbul, Türkiye one that FirmayiKur stores, with no
                    // district.
                    Assert.Equal((Ortam.Vkn, Ortam.Vkn, null, "İstanbul", "Türkiye"), ((string)imza.Element(cbc + "ID"), (string)imza.Descendants(cac + "PartyIdentification").Single().Element(cbc + "ID"),
                        (string)adres.Element(cbc + "CitySubdivisionName"), (string)adres.Element(cbc + "CityName"), (string)adres.Element(cac + "Country").Element(cbc + "Name")));
                }
            }
            finally
            {
                // Stopped even when an assertion fails, so it answers no later dialogs.
                cevaplayici.Stop();
            }
        }
    }
}
