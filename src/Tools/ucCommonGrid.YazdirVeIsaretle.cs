/*
 * Runs three bulk actions on the rows whose Secili cell is ticked in gvListe: printing them, and
 * setting a read flag or an Erpye_Aktarildi_Mi flag on their database records. Printing turns each
 * row's XML into HTML through its XSLT, converts that HTML to a PDF in the Tmp folder, merges the
 * PDFs into one file and hands it to Yazdir for the chosen printer. It then raises print counters
 * through the shared lanraVoEnt context. The two marking methods open their own Entities context,
 * pick the table from BelgeListesiTipi, set one flag on every matching record and save. Each
 * action ends by reloading the grid with GridiDoldur under a wait form.
 */
using selveLin;
using selveLin.Classes;
using selveLin.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Xsl;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {


        private void SeciliBelgeleriYazdir()
        {
            // Every row's Secili cell must hold a bool for the cast in this filter to succeed.
            List<GridViewRowInfo> secilenBelgeler = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            // An empty selection shows a warning and returns before the printer dialog opens.
            if (secilenBelgeler == null || secilenBelgeler.Count == 0)
            { MessageBox.Show("Yazdırılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return; }

            frmYaziciSec frm = new frmYaziciSec();
            // Nothing is prepared unless the dialog returns OK; its secilenYaziciAdi is used later
            // by Yazdir.
            if (frm.ShowDialog() == DialogResult.OK) 
            {
                frmIslemBilgisi frmBilgi = new frmIslemBilgisi();
                // Holds the paths of the per-row PDF files in selection order, which become the
                // sources for the merge.
                List<string> byteListYazdir = new List<string>();
                try
                {
                    int sayac = 0;
                    frmBilgi.SetValues("Yazdırılacak dosya hazırlanıyor", 0, true);
                    // The product type is resolved once from BelgeListesiTipi and reused for every
                    // row's stylesheet lookup.
                    UrunTipleri? urunTipi = DosyaIslemleri.UrunTipiniGetir(BelgeListesiTipi);
                    foreach (var item in secilenBelgeler)
                    {
                        sayac++;
                        // The integer division gives the bar position; for three rows it reads 33,
                        // 66 and then 100.
                        frmBilgi.SetValues("Yazdırılacak dosya hazırlanıyor  " + sayac + "/" + secilenBelgeler.Count(), sayac * 100 / secilenBelgeler.Count, true);
                        // A new transform is built for each row because the stylesheet is fetched
                        // from each row's own XML file.
                        XslCompiledTransform cXSLT = new XslCompiledTransform();
                        string xmlFileName = item.Cells["XmlDosyaYolu"].Value.ToString();

                        // When the row has no stored path but does have an XmlDosyaId, the file is
                        // fetched using that id and EttnNumarasi, and the string of the first
                        // returned tuple becomes the path.
                        if (string.IsNullOrEmpty(xmlFileName) && !string.IsNullOrEmpty(item.Cells["XmlDosyaId"].Value.ToString()))
                        {
                            List<Tuple<int, string>> xmlListesi = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>>() { new Tuple<int, string>((int)item.Cells["XmlDosyaId"].Value, item.Cells["EttnNumarasi"].Value.ToString()) });
                            xmlFileName = xmlListesi[0].Item2;
                        }
                        #region XSLT içeriğini yükle
                        string xslt = DosyaIslemleri.XsltIceriginiGetir(xmlFileName, urunTipi, false) ;

                        try
                        {
                           // Drops any text before the first '<' so the reader starts at markup;
                           // if no '<' exists, IndexOf returns -1, Substring throws, and the empty
                           // catch leaves the text unchanged.
                           xslt = xslt.Substring(xslt.IndexOf("<"));
                        }
                        catch
                        {
                        }

                        XmlReaderSettings settings = new XmlReaderSettings();
                        // A DTD inside the stylesheet is parsed, while the null resolver means no
                        // external references are fetched.
                        settings.DtdProcessing = DtdProcessing.Parse;
                        settings.XmlResolver = null;

                        using (var reader = XmlReader.Create(new StringReader(xslt), settings))
                        {
                            cXSLT.Load(reader);
                        }
                        
                        #endregion

                        // Tick-based names keep each generated HTML and PDF file distinct inside
                        // the Tmp folder.
                        string newFileName = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + System.DateTime.Now.Ticks.ToString() + ".html";
                        // Reads the XML from xmlFileName and writes the HTML result to
                        // newFileName, which is then read back as text for the converter.
                        cXSLT.Transform(xmlFileName, newFileName);
                        StreamReader readFile = new StreamReader(newFileName);

                        string local_PdfFileName = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + System.DateTime.Now.Ticks.ToString() +  ".pdf";

                        HtmliPdfeDonustur cevir = new HtmliPdfeDonustur();
                        cevir.html = readFile.ReadToEnd();
                        // The bytes returned by PdfeCevir become the row's PDF, and its path is
                        // queued for merging.
                        File.WriteAllBytes(local_PdfFileName, cevir.PdfeCevir());
                        byteListYazdir.Add(local_PdfFileName);
                    }

                    string localFileName = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + System.DateTime.Now.Ticks.ToString() + ".pdf";

                    // The merged file keeps the order of the selected rows, because the sources
                    // come straight from byteListYazdir.
                    PdfleriBirlestir birlestir = new PdfleriBirlestir() { hedefDosya = localFileName, kaynakDosyalar = byteListYazdir.ToArray() };
                    birlestir.DosyalariBirlestir();
                    frmBilgi.SetValues("Dosya hazırlandı, yazdırılıyor", 100, true);
                    // The merged file goes to Yazdir only after every row has converted; a failure
                    // on any row skips printing entirely.
                    Yazdir(localFileName, frm.secilenYaziciAdi);

                    #region Yazdırılma sayısı ve okundu bilgisi atılır

                    // For incoming e-invoice lists the print count in eF_Gelen_Faturalar goes up
                    // by one, and Okundu_Mu is also set when the setting asks for it.
                    if (BelgeListesiTipi == ListeTipleri.EfaturaGelenListe || BelgeListesiTipi == ListeTipleri.EfaturaGelenListeArsiv)
                    {
                        foreach (var doc in secilenBelgeler)
                        {
                            int id = (int)doc.Cells["Id"].Value;
                            eF_Gelen_Faturalar tmpBelge = lanraVoEnt.eF_Gelen_Faturalar.Where(x => x.Id == id).FirstOrDefault();
                            tmpBelge.Yazdirilma_Sayisi = tmpBelge.Yazdirilma_Sayisi + 1;
                            if (Ayarlar.FaturaYazdirildiktanSonraOkunduOlarakIsaretlensinMi) tmpBelge.Okundu_Mu = true;
                        }

                        // All counter changes are written in a single save after the loop.
                        lanraVoEnt.SaveChanges();
                    }
                    // Outgoing e-invoice and e-archive lists only raise Yazdirilma_Sayisi in
                    // eF_Gonderilen_Faturalar; other list types print without touching any
                    // counter.
                    if (BelgeListesiTipi == ListeTipleri.EfaturaGonderilenListe || BelgeListesiTipi == ListeTipleri.EfaturaGonderilenListeArsiv ||
                        BelgeListesiTipi == ListeTipleri.EarsivGonderilenListe || BelgeListesiTipi == ListeTipleri.EarsivGonderilenListeArsiv)
                    {
                        foreach (var doc in secilenBelgeler)
                        {
                            // The Id is parsed from its text here, while the incoming branch casts
                            // the cell value directly.
                            int id = int.Parse(doc.Cells["Id"].Value.ToString());
                            eF_Gonderilen_Faturalar tmpBelge = lanraVoEnt.eF_Gonderilen_Faturalar.Where(x => x.Id == id).FirstOrDefault();
                            tmpBelge.Yazdirilma_Sayisi = tmpBelge.Yazdirilma_Sayisi + 1;
                        }
                        lanraVoEnt.SaveChanges();
                    }

                    #endregion

                    // The progress form is closed before the completion message so the two do not
                    // overlap.
                    frmBilgi.Dispose();
                    MessageBox.Show("Yazdırma işlemi tamamlandı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    using (LutfenBekleyiniz frmBekle = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                    {
                        GridiDoldur();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from conversion, merging, printing or saving closes the
                    // progress form and is logged; it is not rethrown and the grid is not
                    // reloaded.
                    frmBilgi.Dispose();
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }
            }
        }

        /// <summary>
        /// Finds the executable path in the default value of the App Paths key for AcroRd32.exe
        /// under HKLM and starts it with /h /t followed by the quoted file and printer names.
        /// Process.Start returns without waiting for printing to finish.
        /// </summary>
        public static void Yazdir(string dosyaAdi, string yaziciAdi)
        {
            Process.Start(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\AcroRd32.exe").GetValue("").ToString(),
                string.Format(@"/h /t ""{0}"" ""{1}""", dosyaAdi, yaziciAdi));
        }

        /// <summary>
        /// Sets Okundu_Mu to the given value on the records behind the selected rows after the user
        /// confirms.
        /// </summary>
        void SeciliBelgeleriOkunduOkunmadiOlarakIsaretle(bool okunduBilgisi)
        {
            List<GridViewRowInfo> secilenBelgeler = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            if (secilenBelgeler == null || secilenBelgeler.Count == 0)
            { MessageBox.Show("Seçili kayıt bulunamadı", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            // The prompt text switches between the read and unread wording according to
            // okunduBilgisi.
            if (DialogResult.Yes == MessageBox.Show("Belgeler" + (okunduBilgisi ? " okundu" : " okunmadı") + " olarak işaretlenecek, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                dynamic belgeListesi = null;

                // Uses a fresh context built from the connection string, separate from lanraVoEnt.
                Entities eFaturaDBEntities = new Entities(Ayarlar.EntityConnectionString());

                // The selected Id values are collected into a list, so a single query loads every
                // matching record.
                var idList = secilenBelgeler.Select(x => (int)x.Cells["Id"].Value).ToList();

                // Only incoming invoice lists and the two listed dispatch list types are mapped to
                // a table here.
                switch (BelgeListesiTipi)
                {
                    case ListeTipleri.EfaturaGelenListe:
                    case ListeTipleri.EfaturaGelenListeArsiv:
                        belgeListesi = eFaturaDBEntities.eF_Gelen_Faturalar.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EirsaliyeGelenListeArsiv:
                    case ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe:
                        belgeListesi = eFaturaDBEntities.eF_Gelen_Irsaliyeler.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                }

                // Because belgeListesi is dynamic, the same loop sets Okundu_Mu on whichever
                // entity type was loaded, resolved at run time.
                foreach (var tmpBelge in belgeListesi)
                {
                    tmpBelge.Okundu_Mu = okunduBilgisi;
                }

                eFaturaDBEntities.SaveChanges();

                // The count reported is the number of selected rows, not the number of records
                // loaded.
                MessageBox.Show(secilenBelgeler.Count + " belge başarılı şekilde " + (okunduBilgisi ? "okundu" : "okunmadı") + " olarak işaretlendi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                using (LutfenBekleyiniz frmBekle = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    GridiDoldur();

                }
            }
        }

        /// <summary>
        /// Sets Erpye_Aktarildi_Mi to the given value on the records behind the selected rows after
        /// the user confirms.
        /// </summary>
        void SeciliBelgeleriErpyeAktarildiAktarilmadiOlarakIsaretle(bool aktarilmaBilgisi)
        {
            List<GridViewRowInfo> secilenBelgeler = gvListe.Rows.Where(x => (bool)x.Cells["Secili"].Value).ToList();

            if (secilenBelgeler == null || secilenBelgeler.Count == 0)
            { MessageBox.Show("Seçili kayıt bulunamadı", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            if (DialogResult.Yes == MessageBox.Show("Belgeler Erpye" + (aktarilmaBilgisi ? " aktarıldı" : " aktarılmadı") + " olarak işaretlenecek, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                dynamic belgeListesi = null;
                Entities eFaturaDBEntities = new Entities(Ayarlar.EntityConnectionString());

                var idList = secilenBelgeler.Select(x => (int)x.Cells["Id"].Value).ToList();

                // Ten outgoing invoice-type lists share eF_Gonderilen_Faturalar; incoming
                // invoices, outgoing dispatches and the two incoming dispatch list types each map
                // to their own table.
                switch (BelgeListesiTipi)
                {
                    case ListeTipleri.FaturaGonderilenListe:
                    case ListeTipleri.FaturaGonderilenListeArsiv:
                    case ListeTipleri.EfaturaGonderilenListe:
                    case ListeTipleri.EfaturaGonderilenListeArsiv:
                    case ListeTipleri.EarsivGonderilenListe:
                    case ListeTipleri.EarsivGonderilenListeArsiv:
                    case ListeTipleri.EmmGonderilenListe:
                    case ListeTipleri.EmmGonderilenListeArsiv:
                    case ListeTipleri.EsmmGonderilenListe:
                    case ListeTipleri.EsmmGonderilenListeArsiv:
                        belgeListesi = eFaturaDBEntities.eF_Gonderilen_Faturalar.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EfaturaGelenListe:
                    case ListeTipleri.EfaturaGelenListeArsiv:
                        belgeListesi = eFaturaDBEntities.eF_Gelen_Faturalar.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EirsaliyeGonderilenListe:
                    case ListeTipleri.EirsaliyeGonderilenListeArsiv:
                        belgeListesi = eFaturaDBEntities.eF_Gonderilen_Irsaliyeler.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                    case ListeTipleri.EirsaliyeGelenListeArsiv:
                    case ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe:
                        belgeListesi = eFaturaDBEntities.eF_Gelen_Irsaliyeler.Where(f => idList.Contains(f.Id)).ToList();
                        break;
                }

                // The dynamic loop sets Erpye_Aktarildi_Mi on whichever entity type the switch
                // loaded.
                foreach (var tmpBelge in belgeListesi)
                {
                    tmpBelge.Erpye_Aktarildi_Mi = aktarilmaBilgisi;
                }

                eFaturaDBEntities.SaveChanges();

                MessageBox.Show(secilenBelgeler.Count + " belge başarılı şekilde  Erpye " + (aktarilmaBilgisi ? "aktarıldı" : "aktarılmadı") + " olarak işaretlendi.", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                using (LutfenBekleyiniz frmBekle = new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz..."))
                {
                    // The grid reloads from the database, so the flags it shows match what was
                    // just saved.
                    GridiDoldur();

                }
            }
        }
    }
}
