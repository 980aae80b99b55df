/*
 * Resends the checked rows of the gvListe grid in three ways: two methods for receipts (they
 * differ in the template preparation call and in the condition for the second XML path), and one
 * for waybills. Each method reads the checked rows and refuses to run if any row has status code
 * 16 or 64. It then asks for confirmation and, on a pool thread, rebuilds each record from its
 * template, regenerates its XML, queues it and calls Idaresi.Gonder with the record's new Ettn.
 * The two receipt methods collect errors per row and show them on the UI thread afterwards. Two
 * helpers return the stored XML path of a sent invoice or waybill, falling back to a lookup by XML
 * file id when no path is stored.
 */
using selveLin.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace selveLin.Tools
{
    public partial class ucCommonGrid : UserControl
    {
        /// <summary>
        /// Data context shared by every method here, used from the background task as well as the
        /// UI thread. Its connection string also seeds the EntityFactory, the XML generation and
        /// the queueing calls.
        /// </summary>
        private Entities eFinansEnt;
        /// <summary>
        /// Resends the checked rows as receipts built with PrepareESMM. The second XML path depends
        /// on enerjiSatis, which sets this apart from SeciliEmmFaturalariYenidenGonder along with
        /// the prepare call.
        /// </summary>
        private void SeciliEsmmFaturalariYenidenGonder()
        {
            // Casts the Secili cell to bool, so every row must hold a non-null boolean there or
            // the cast throws. The list is built here and captured by the background task below.
            var kayitlar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            // Checked before the empty case: if any checked row has status 16 or 64, nothing is
            // sent and the warning names the first such row's FaturaNumarasi. On an empty
            // selection this yields null and falls through to the next branch.
            var kayit = kayitlar.FirstOrDefault(x => (int)x.Cells["GonderilmeDurumKodu"].Value == 16 || (int)x.Cells["GonderilmeDurumKodu"].Value == 64);

            if (kayit != null)
            {
                MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan makbuz bulunmaktadır! \n\n " + kayit.Cells["FaturaNumarasi"].Value, Classes.Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (kayitlar == null || kayitlar.Count() == 0)
            {
                MessageBox.Show("Yeniden gönderilecek makbuz bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz makbuzlar yeniden gönderilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // The resend runs on a pool thread so the UI stays responsive; the task is not
                // awaited, and row errors are collected and shown once the loop ends.
                Task.Factory.StartNew(() =>
                {
                    List<eF_Gonderilen_Faturalar> _returnData = new List<eF_Gonderilen_Faturalar>();
                    // A separate factory on the same connection string; it is only used to reread
                    // the sent record after queueing, while the update goes through eFinansEnt.
                    var entFactory = new EntityFactory(eFinansEnt.DataContext.ConnectionString);

                    List<Tuple<int, string>> xmlDosyaIdleri = null;
                    // Builds (Xml_Dosya_Id, Ettn) pairs for the rows that already have an XML file
                    // id. The list stays null when no row has one, and path building below is then
                    // skipped for every row.
                    if (kayitlar.Exists(c => c.Cells["Xml_Dosya_Id"].Value != null))
                    {
                        xmlDosyaIdleri = kayitlar.Where(c => c.Cells["Xml_Dosya_Id"].Value != null).Select(c => new Tuple<int, string>((int)c.Cells["Xml_Dosya_Id"].Value, (string)c.Cells["EttnNumarasi"].Value)).ToList();
                    }

                    // Rows are processed one by one; a failure on one row is recorded and the
                    // remaining rows are still sent.
                    List<string> hatalar = new List<string>();
                    foreach (var row in kayitlar)
                    {
                        try
                        {
                        int value = (int)row.Cells["TEmmSablonu_Id"].Value;
                        string Ettn = row.Cells["EttnNumarasi"].Value.ToString();
                        string internetSatisXmlDosyaYolu = null, webPosXmlDosyaYolu = null;
                        // The template is queried through the shared eFinansEnt context from the
                        // pool thread, keyed by the row's TEmmSablonu_Id.
                        var emmSablonu = eFinansEnt.eF_Toplu_Emm_Faturalari.FirstOrDefault(e => e.Id_No == value);
                        if (xmlDosyaIdleri != null)
                        {
                            // Matched by Ettn rather than by row, so two rows sharing an Ettn both
                            // get the first pair's file id.
                            var xmlIdTuple = xmlDosyaIdleri.FirstOrDefault(d => d.Item2 == Ettn);
                            if (xmlIdTuple != null)
                            {
                                // Relative to the process working directory, not the executable
                                // folder. Example: file id 42 and Ettn abc give
                                // ...\XmlDosyalari\Fatura\42_abc.xml for the first path and the
                                // same name under Irsaliye for the second.
                                var dosyaYolu = Directory.GetCurrentDirectory() + "\\XmlDosyalari\\";
                                // The Fatura path is passed only for internet-sale or POS type
                                // templates; otherwise the prepare call gets null.
                                internetSatisXmlDosyaYolu = emmSablonu.E_Arsiv_Fatura_InternetSatisi_Tipindemi || emmSablonu.E_Arsiv_Fatura_VePos ? dosyaYolu + "Fatura" + "\\" + xmlIdTuple.Item1 + "_" + xmlIdTuple.Item2 + ".xml" : null;
                                webPosXmlDosyaYolu = enerjiSatis ? dosyaYolu + "Irsaliye" + "\\" + xmlIdTuple.Item1 + "_" + xmlIdTuple.Item2 + ".xml" : null;
                            }
                        }

                        // adetSonFaturaNo, enerjiSatis and idareyeGonder are members of this
                        // control, read here from the pool thread.
                        var FaturaSon = emmSablonu.PrepareESMM(adetSonFaturaNo, internetSatisXmlDosyaYolu, webPosXmlDosyaYolu, true, idareyeGonder.tesisat_ile_kontrol_et);

                        // A null result skips the row without adding to hatalar, so such a row is
                        // neither sent nor reported.
                        if (FaturaSon == null) continue;

                        // The prepared record carries a new Ettn. XmlOlustur gets the record
                        // together with the row's old Ettn, while queueing and sending use the new
                        // one.
                        string newEttn = FaturaSon.Ettn_Numarasi;
                        selveLin.Classes.EFatura.XmlOlustur(eFinansEnt.DataContext.ConnectionString, null, FaturaSon, Ettn);

                        // Only the first queue entry's Xml_Dosya_Yolu is used. If the sequence is
                        // empty, the member access throws, and the catch below records the failure
                        // for this row.
                        string zipPath = new Kesintilerim_DAL().EFaturayiGondermeKuyrugunaEkle(ref FaturaSon, eFinansEnt.DataContext.ConnectionString, newEttn).FirstOrDefault().Xml_Dosya_Yolu;


                        var gidenFatura = new eF_Gonderilen_Faturalar();
                        gidenFatura = entFactory.Get<eF_Gonderilen_Faturalar>(e => e.Id_No == FaturaSon.Id_No);

                        // The zip path is written onto the sent record, and its Xml_Dosya_Id
                        // cleared, only when Company_Smm_Banka_FaturaNo_Ekle is set and a zip path
                        // came back. After that, FaturaXmlDosyaYolunuGetir returns the path
                        // directly instead of looking it up by id.
                        if (!string.IsNullOrEmpty(selveLin.Classes.Variables.Company_Smm_Banka_FaturaNo_Ekle))
                        {
                            if (!string.IsNullOrEmpty(zipPath))
                            {
                                gidenFatura.Xml_Dosya_Yolu = zipPath;
                                gidenFatura.Xml_Dosya_Id = null;
                                gidenFatura.UpdateDate = DateTime.Now;
                                eFinansEnt.Update(gidenFatura);
                            }
                        }



                        string islemSonucu = "";

                        // A new Idaresi is built for each row; the last argument to Gonder is
                        // false here and true in the waybill method.
                        Idaresi idaresi = new Idaresi(new GibIdareSettingsHandler(), selveLin.Classes.Resource.Language);
                        idaresi.Gonder(newEttn, ref islemSonucu, false);

                        _returnData.Add(gidenFatura);
                        }
                        catch (Exception ex)
                        {
                            // Prefixing the row's FaturaNumarasi lets the combined report identify
                            // each failed row; the loop then moves on to the next row.
                            hatalar.Add(row.Cells["FaturaNumarasi"].Value + ": " + ex.Message);
                        }
                    }
                    if (hatalar.Count > 0)
                    {
                        // The task runs off the UI thread, so the report is posted to the
                        // control's thread with BeginInvoke, which returns without waiting for the
                        // box to close.
                        BeginInvoke(new Action(() => MessageBox.Show(string.Join("\n", hatalar), Classes.Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                    }


                });

            }
        }
        /// <summary>
        /// Same flow as SeciliEsmmFaturalariYenidenGonder, but records are built with PrepareEMM
        /// and the Irsaliye XML path depends on dokumFormati.
        /// </summary>
        private void SeciliEmmFaturalariYenidenGonder()
        {
            var kayitlar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            var kayit = kayitlar.FirstOrDefault(x => (int)x.Cells["GonderilmeDurumKodu"].Value == 16 || (int)x.Cells["GonderilmeDurumKodu"].Value == 64);

            if (kayit != null)
            {
                MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan makbuz bulunmaktadır! \n\n " + kayit.Cells["FaturaNumarasi"].Value, Classes.Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (kayitlar == null || kayitlar.Count() == 0)
            {
                MessageBox.Show("Yeniden gönderilecek makbuz bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz makbuzlar yeniden gönderilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                Task.Factory.StartNew(() =>
                {
                    List<eF_Gonderilen_Faturalar> _returnData = new List<eF_Gonderilen_Faturalar>();
                    var entFactory = new EntityFactory(eFinansEnt.DataContext.ConnectionString);

                    List<Tuple<int, string>> xmlDosyaIdleri = null;
                    if (kayitlar.Exists(c => c.Cells["Xml_Dosya_Id"].Value != null))
                    {
                        xmlDosyaIdleri = kayitlar.Where(c => c.Cells["Xml_Dosya_Id"].Value != null).Select(c => new Tuple<int, string>((int)c.Cells["Xml_Dosya_Id"].Value, (string)c.Cells["EttnNumarasi"].Value)).ToList();
                    }

                    List<string> hatalar = new List<string>();
                    foreach (var row in kayitlar)
                    {
                        try
                        {
                        int value = (int)row.Cells["TEmmSablonu_Id"].Value;
                        string Ettn = row.Cells["EttnNumarasi"].Value.ToString();
                        string internetSatisXmlDosyaYolu = null, webPosXmlDosyaYolu = null;
                        var emmSablonu = eFinansEnt.eF_Toplu_Emm_Faturalari.FirstOrDefault(e => e.Id_No == value);
                        if (xmlDosyaIdleri != null)
                        {
                            var xmlIdTuple = xmlDosyaIdleri.FirstOrDefault(d => d.Item2 == Ettn);
                            if (xmlIdTuple != null)
                            {
                                var dosyaYolu = Directory.GetCurrentDirectory() + "\\XmlDosyalari\\";
                                internetSatisXmlDosyaYolu = emmSablonu.E_Arsiv_Fatura_InternetSatisi_Tipindemi || emmSablonu.E_Arsiv_Fatura_VePos ? dosyaYolu + "Fatura" + "\\" + xmlIdTuple.Item1 + "_" + xmlIdTuple.Item2 + ".xml" : null;
                                // An exact, case-sensitive comparison; any other dokumFormati
                                // value passes null as the second path.
                                webPosXmlDosyaYolu = dokumFormati == "E-Irsaliye" ? dosyaYolu + "Irsaliye" + "\\" + xmlIdTuple.Item1 + "_" + xmlIdTuple.Item2 + ".xml" : null;
                            }
                        }

                        var FaturaSon = emmSablonu.PrepareEMM(adetSonFaturaNo, internetSatisXmlDosyaYolu, webPosXmlDosyaYolu, true, idareyeGonder.tesisat_ile_kontrol_et);

                        // As in the other receipt method, a null result skips the row silently.
                        if (FaturaSon == null) continue;

                        string newEttn = FaturaSon.Ettn_Numarasi;
                        selveLin.Classes.EFatura.XmlOlustur(eFinansEnt.DataContext.ConnectionString, null, FaturaSon, Ettn);

                        string zipPath = new Kesintilerim_DAL().EFaturayiGondermeKuyrugunaEkle(ref FaturaSon, eFinansEnt.DataContext.ConnectionString, newEttn).FirstOrDefault().Xml_Dosya_Yolu;


                        var gidenFatura = new eF_Gonderilen_Faturalar();
                        gidenFatura = entFactory.Get<eF_Gonderilen_Faturalar>(e => e.Id_No == FaturaSon.Id_No);

                        if (!string.IsNullOrEmpty(selveLin.Classes.Variables.Company_Smm_Banka_FaturaNo_Ekle))
                        {
                            if (!string.IsNullOrEmpty(zipPath))
                            {
                                gidenFatura.Xml_Dosya_Yolu = zipPath;
                                gidenFatura.Xml_Dosya_Id = null;
                                gidenFatura.UpdateDate = DateTime.Now;
                                eFinansEnt.Update(gidenFatura);
                            }
                        }



                        string islemSonucu = "";

                        Idaresi idaresi = new Idaresi(new GibIdareSettingsHandler(), selveLin.Classes.Resource.Language);
                        idaresi.Gonder(newEttn, ref islemSonucu, false);

                        _returnData.Add(gidenFatura);
                        }
                        catch (Exception ex)
                        {
                            hatalar.Add(row.Cells["FaturaNumarasi"].Value + ": " + ex.Message);
                        }
                    }
                    if (hatalar.Count > 0)
                    {
                        BeginInvoke(new Action(() => MessageBox.Show(string.Join("\n", hatalar), Classes.Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                    }


                });
            }
        }
        /// <summary>
        /// Waybill variant: it reads TEirsaliyeSablonu_Id but still looks the template up in
        /// eF_Toplu_Emm_Faturalari, builds with PrepareEIRSALIYE and queues with
        /// EirsaliyeKuyrugunaEkle. The loop has no per-row try/catch, so an exception on one row
        /// ends the loop for the rows after it.
        /// </summary>
        private void SeciliEirsaliyeleriYenidenGonder()
        {
            var kayitlar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

            // Same 16/64 guard as the receipt methods, naming the first such row by
            // IrsaliyeNumarasi.
            var kayit = kayitlar.FirstOrDefault(x => (int)x.Cells["GonderilmeDurumKodu"].Value == 16 || (int)x.Cells["GonderilmeDurumKodu"].Value == 64);

            if (kayit != null)
            {
                MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan irsaliye bulunmaktadır! \n\n " + kayit.Cells["IrsaliyeNumarasi"].Value, Classes.Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (kayitlar == null || kayitlar.Count() == 0)
            {
                MessageBox.Show("Yeniden gönderilecek irsaliye bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz irsaliye yeniden gönderilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                Task.Factory.StartNew(() =>
                {
                    List<eF_Gonderilen_Irsaliyeler> _returnData = new List<eF_Gonderilen_Irsaliyeler>();
                    var entFactory = new EntityFactory(eFinansEnt.DataContext.ConnectionString);

                    List<Tuple<int, string>> xmlDosyaIdleri = null;
                    if (kayitlar.Exists(c => c.Cells["Xml_Dosya_Id"].Value != null))
                    {
                        xmlDosyaIdleri = kayitlar.Where(c => c.Cells["Xml_Dosya_Id"].Value != null).Select(c => new Tuple<int, string>((int)c.Cells["Xml_Dosya_Id"].Value, (string)c.Cells["EttnNumarasi"].Value)).ToList();
                    }

                    foreach (var row in kayitlar)
                    {

                        int value = (int)row.Cells["TEirsaliyeSablonu_Id"].Value;
                        string Ettn = row.Cells["EttnNumarasi"].Value.ToString();
                        string internetSatisXmlDosyaYolu = null, webPosXmlDosyaYolu = null;
                        var emmSablonu = eFinansEnt.eF_Toplu_Emm_Faturalari.FirstOrDefault(e => e.Id_No == value);
                        if (xmlDosyaIdleri != null)
                        {
                            var xmlIdTuple = xmlDosyaIdleri.FirstOrDefault(d => d.Item2 == Ettn);
                            if (xmlIdTuple != null)
                            {
                                var dosyaYolu = Directory.GetCurrentDirectory() + "\\XmlDosyalari\\";
                                internetSatisXmlDosyaYolu = emmSablonu.E_Arsiv_Fatura_InternetSatisi_Tipindemi || emmSablonu.E_Arsiv_Fatura_VePos ? dosyaYolu + "Fatura" + "\\" + xmlIdTuple.Item1 + "_" + xmlIdTuple.Item2 + ".xml" : null;
                                webPosXmlDosyaYolu = dokumFormati == "E-Irsaliye" ? dosyaYolu + "Irsaliye" + "\\" + xmlIdTuple.Item1 + "_" + xmlIdTuple.Item2 + ".xml" : null;
                            }
                        }

                        // The fourth argument is false here, and unlike PrepareESMM and PrepareEMM
                        // no fifth argument is passed.
                        var FaturaSon = emmSablonu.PrepareEIRSALIYE(adetSonFaturaNo, internetSatisXmlDosyaYolu, webPosXmlDosyaYolu, false);
                        if (FaturaSon == null) continue;
                        string newEttn = FaturaSon.Ettn_Numarasi;
                        // The argument order differs from the receipt methods: the waybill record
                        // goes in the second slot and the third is null.
                        selveLin.Classes.EFatura.XmlOlustur(eFinansEnt.DataContext.ConnectionString, FaturaSon, null, Ettn);

                        string zipPath = new Kesintilerim_DAL().EirsaliyeKuyrugunaEkle(ref FaturaSon, eFinansEnt.DataContext.ConnectionString, newEttn).FirstOrDefault().Xml_Dosya_Yolu;


                        var gidenIrsaliye = new eF_Gonderilen_Irsaliyeler();
                        // Reread through entFactory by the prepared record's Id_No; the zip path
                        // is then stored on this instance under the same conditions as for
                        // invoices.
                        gidenIrsaliye = entFactory.Get<eF_Gonderilen_Irsaliyeler>(e => e.Id_No == FaturaSon.Id_No);

                        if (!string.IsNullOrEmpty(selveLin.Classes.Variables.Company_Smm_Banka_FaturaNo_Ekle))
                        {
                            if (!string.IsNullOrEmpty(zipPath))
                            {
                                gidenIrsaliye.Xml_Dosya_Yolu = zipPath;
                                gidenIrsaliye.Xml_Dosya_Id = null;
                                gidenIrsaliye.UpdateDate = DateTime.Now;
                                eFinansEnt.Update(gidenIrsaliye);
                            }
                        }

                        string islemSonucu = "";
                        Idaresi idaresi = new Idaresi(new GibIdareSettingsHandler(), selveLin.Classes.Resource.Language);
                        // Passes true as the last argument, where the receipt methods pass false.
                        idaresi.Gonder(newEttn, ref islemSonucu, true);

                        _returnData.Add(gidenIrsaliye);
                    }

                });
            }
        }
        /// <summary>
        /// Returns the stored Xml_Dosya_Yolu when present. Otherwise, if Xml_Dosya_Id is greater
        /// than zero, it asks XmlDosyalariniGetir for a one-element lookup. A null Xml_Dosya_Id
        /// makes the comparison false, so the empty or null stored value is then returned as it is.
        /// </summary>
        private string FaturaXmlDosyaYolunuGetir(eF_Gonderilen_Faturalar fatura)
        {
            string xmlDosyaYolu = fatura.Xml_Dosya_Yolu;

            if (string.IsNullOrEmpty(xmlDosyaYolu) && fatura.Xml_Dosya_Id > 0)
            {
                var sonuc = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(eFinansEnt, new List<Tuple<int, string>> { new Tuple<int, string>(fatura.Xml_Dosya_Id.Value, fatura.Ettn_Numarasi) });
                // Indexes the first result directly, so the lookup must return at least one tuple
                // for the requested id; Item2 holds the path.
                xmlDosyaYolu = sonuc[0].Item2;   
            }

            return xmlDosyaYolu;
        }

        /// <summary>
        /// Same rules as FaturaXmlDosyaYolunuGetir, for a sent waybill record. The resend method
        /// clears Xml_Dosya_Id after storing a zip path, which sends later calls down the first
        /// branch.
        /// </summary>
        private string IrsaliyeXmlDosyaYolunuGetir(eF_Gonderilen_Irsaliyeler irsaliye)
        {
            string xmlDosyaYolu = irsaliye.Xml_Dosya_Yolu;

            if (string.IsNullOrEmpty(xmlDosyaYolu) && irsaliye.Xml_Dosya_Id > 0)
            {
                var sonuc = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(eFinansEnt, new List<Tuple<int, string>> { new Tuple<int, string>(irsaliye.Xml_Dosya_Id.Value, irsaliye.Ettn_Numarasi) });
                xmlDosyaYolu = sonuc[0].Item2;
            }

            return xmlDosyaYolu;
        }
    }
}
