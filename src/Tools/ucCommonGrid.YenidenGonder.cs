using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Tools
{
    /// <summary>
    /// Resending of the checked rows of the sent and failed lists through this program's own
    /// services (BelgeleriGonder), the XML path lookups they need, and the grid's cell formatting.
    /// ucCommonGrid.SeciliMakbuzVeIrsaliyeleriYenidenGonder.cs, which did the e-MM, e-SMM and
    /// e-İrsaliye resends through another product's libraries, stays out of the build.
    /// </summary>
    public partial class ucCommonGrid
    {
        private void SeciliEsmmFaturalariYenidenGonder()
        {
            SeciliMakbuzlariYenidenGonder();
        }

        private void SeciliEmmFaturalariYenidenGonder()
        {
            SeciliMakbuzlariYenidenGonder();
        }

        /// <summary>
        /// Same checks as the invoice resends: a row already delivered (16 or 64) blocks the whole
        /// batch, and nothing happens without checked rows or without confirmation.
        /// </summary>
        private void SeciliMakbuzlariYenidenGonder()
        {
            var kayitlar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();
            var kayit = kayitlar.FirstOrDefault(x => (int)x.Cells["GonderilmeDurumKodu"].Value == 16 || (int)x.Cells["GonderilmeDurumKodu"].Value == 64);

            if (kayit != null)
            {
                MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan makbuz bulunmaktadır! \n\n " + kayit.Cells["FaturaNumarasi"].Value, Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (kayitlar.Count == 0)
            {
                MessageBox.Show("Yeniden gönderilecek makbuz bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz makbuzlar yeniden gönderilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                List<int> idListesi = kayitlar.Select(x => (int)x.Cells["Id"].Value).ToList();
                Task.Factory.StartNew(() => idListesi.ForEach(FaturayiYenidenGonder));
            }
        }

        private void SeciliEirsaliyeleriYenidenGonder()
        {
            var kayitlar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();
            var kayit = kayitlar.FirstOrDefault(x => (int)x.Cells["GonderilmeDurumKodu"].Value == 16 || (int)x.Cells["GonderilmeDurumKodu"].Value == 64);

            if (kayit != null)
            {
                MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan irsaliye bulunmaktadır! \n\n " + kayit.Cells["IrsaliyeNumarasi"].Value, Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (kayitlar.Count == 0)
            {
                MessageBox.Show("Yeniden gönderilecek irsaliye bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz irsaliye yeniden gönderilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                List<int> idListesi = kayitlar.Select(x => (int)x.Cells["Id"].Value).ToList();
                Task.Factory.StartNew(() => idListesi.ForEach(IrsaliyeyiYenidenGonder));
            }
        }

        /// <summary>
        /// Resends one stored invoice or receipt by its product: an e-Fatura whose local document
        /// was missing is sent again from its XML, any other e-Fatura is resent by ETTN; e-Arşiv,
        /// e-MM and e-SMM documents are sent again from their XML. A failure is written on the
        /// record with status 32, as the older resend menu does.
        /// </summary>
        private void FaturayiYenidenGonder(int id)
        {
            using (Entities ent = new Entities(Ayarlar.EntityConnectionString("")))
            {
                eF_Gonderilen_Faturalar kayit = ent.eF_Gonderilen_Faturalar.FirstOrDefault(x => x.Id == id);
                if (kayit == null)
                    return;
                try
                {
                    if (kayit.Urun_Id == (int)UrunTipleri.eFatura)
                    {
                        if (kayit.Fatura_Durum_Aciklamasi == kayit.Ettn_Numarasi + " nolu yerelden alınan belge bulunamadı.")
                            BelgeleriGonder.eFaturaGonder(ent, GenelMethodlar.eFaturaServisGetir("", ""), kayit, File.ReadAllBytes(FaturaXmlDosyaYolunuGetir(kayit)));
                        else
                            BelgeleriGonder.eFaturaYenidenGonder(ent, GenelMethodlar.eFaturaServisGetir("", ""), kayit);
                    }
                    else if (kayit.Urun_Id == (int)UrunTipleri.eArsiv)
                        BelgeleriGonder.eArsivFaturaGonder(ent, GenelMethodlar.eArsivServisGetir(), kayit, File.ReadAllBytes(FaturaXmlDosyaYolunuGetir(kayit)));
                    else if (kayit.Urun_Id == (int)UrunTipleri.eMM)
                        BelgeleriGonder.eMMFaturaGonder(ent, GenelMethodlar.eMMServisGetir(), kayit, File.ReadAllBytes(FaturaXmlDosyaYolunuGetir(kayit)));
                    else if (kayit.Urun_Id == (int)UrunTipleri.eSMM)
                        BelgeleriGonder.eSMMFaturaGonder(ent, GenelMethodlar.eSMMServisGetir(), kayit, File.ReadAllBytes(FaturaXmlDosyaYolunuGetir(kayit)));
                }
                catch (Exception ex)
                {
                    kayit.Zarf_Numarasi = null;
                    kayit.Zarf_Eklenme_Tarihi = null;
                    kayit.Zarf_Gib_Sonuc_Kodu = null;
                    kayit.Zarf_Gib_Sonuc_Aciklamasi = null;
                    kayit.Fatura_Durum_Aciklamasi = ex.Message;
                    kayit.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                    ent.SaveChanges();
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                }
            }
        }

        /// <summary>
        /// Despatch counterpart of FaturayiYenidenGonder: the despatch is resent by its ETTN.
        /// </summary>
        private void IrsaliyeyiYenidenGonder(int id)
        {
            using (Entities ent = new Entities(Ayarlar.EntityConnectionString("")))
            {
                eF_Gonderilen_Irsaliyeler kayit = ent.eF_Gonderilen_Irsaliyeler.FirstOrDefault(x => x.Id == id);
                if (kayit == null)
                    return;
                try
                {
                    BelgeleriGonder.eIrsaliyeYenidenGonder(ent, GenelMethodlar.eFaturaServisGetir("", ""), kayit);
                }
                catch (Exception ex)
                {
                    kayit.Irsaliye_Durum_Aciklamasi = ex.Message;
                    kayit.Gonderilme_Durum_Kodu = (int)GonderilmeDurumKodu.GonderimHatasi;
                    ent.SaveChanges();
                    Logger.WriteLineError(false, Resource.Get("HaveAnError"), ex);
                }
            }
        }

        /// <summary>
        /// Returns the stored XML path for an invoice; when only a file id is stored, the path is
        /// looked up from that id and ETTN.
        /// </summary>
        private string FaturaXmlDosyaYolunuGetir(eF_Gonderilen_Faturalar fatura)
        {
            string xmlDosyaYolu = fatura.Xml_Dosya_Yolu;
            if (string.IsNullOrEmpty(xmlDosyaYolu) && fatura.Xml_Dosya_Id > 0)
            {
                var sonuc = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt ?? new Entities(Ayarlar.EntityConnectionString("")), new List<Tuple<int, string>> { new Tuple<int, string>(fatura.Xml_Dosya_Id.Value, fatura.Ettn_Numarasi) });
                xmlDosyaYolu = sonuc[0].Item2;
            }
            return xmlDosyaYolu;
        }

        /// <summary>
        /// Waybill counterpart of FaturaXmlDosyaYolunuGetir, with the same lookup rules.
        /// </summary>
        private string IrsaliyeXmlDosyaYolunuGetir(eF_Gonderilen_Irsaliyeler irsaliye)
        {
            string xmlDosyaYolu = irsaliye.Xml_Dosya_Yolu;
            if (string.IsNullOrEmpty(xmlDosyaYolu) && irsaliye.Xml_Dosya_Id > 0)
            {
                var sonuc = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt ?? new Entities(Ayarlar.EntityConnectionString("")), new List<Tuple<int, string>> { new Tuple<int, string>(irsaliye.Xml_Dosya_Id.Value, irsaliye.Ettn_Numarasi) });
                xmlDosyaYolu = sonuc[0].Item2;
            }
            return xmlDosyaYolu;
        }

        /// <summary>
        /// Shows the read state in the "Okunma Durumu" image column of the incoming lists: an
        /// opened envelope for a read document, a closed one for an unread one. Telerik reuses
        /// cell elements while scrolling, so the image is set on every pass.
        /// </summary>
        private void gvDocumentList_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement.ColumnInfo is GridViewImageColumn && e.CellElement.ColumnInfo.Name == "ImageColumn" && e.RowIndex > -1 && gvListe.Columns.Contains("OkunduMu"))
            {
                object okunduMu = e.CellElement.RowInfo.Cells["OkunduMu"].Value;
                e.CellElement.Image = okunduMu is bool && (bool)okunduMu ? okunmusBelgeResmi : okunmamisBelgeResmi;
                e.CellElement.ImageLayout = ImageLayout.Zoom;
            }
        }

        private readonly System.Drawing.Bitmap okunmamisBelgeResmi = new System.Drawing.Bitmap(Properties.Resources.NewMail);
        private readonly System.Drawing.Bitmap okunmusBelgeResmi = new System.Drawing.Bitmap(Properties.Resources.ReadMail);
    }
}
