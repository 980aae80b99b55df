using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using selveLin.Tools;

namespace selveLin.Classes
{
    public static partial class BelgeleriGonder
    {
        /// <summary>
        /// Sends a stored sent document again from a list (the failed documents' resend). The
        /// product of the record picks the service: an e-invoice is resent by its ETTN, the
        /// e-Arsiv, e-MM and e-SMM documents are sent again with their stored XML. The list kind,
        /// the caller's header data and the operation (a send) come from the list screen.
        /// </summary>
        public static void FaturayiGonder(int faturaId, Entities lanraVoEnt, object ustBilgi, ListeTipleri listeTipi, Enum islemTipi)
        {
            eF_Gonderilen_Faturalar fatura = lanraVoEnt.eF_Gonderilen_Faturalar.FirstOrDefault(x => x.Id == faturaId);
            if (fatura == null)
                return;
            if (fatura.Urun_Id == (int)UrunTipleri.eFatura)
            {
                eFaturaYenidenGonder(lanraVoEnt, GenelMethodlar.eFaturaServisGetir(), fatura);
                return;
            }

            byte[] xml = null;
            if (fatura.Xml_Dosya_Id != null)
            {
                var dosyalar = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> { new Tuple<int, string>(fatura.Xml_Dosya_Id.Value, fatura.Ettn_Numarasi) });
                if (dosyalar.Count > 0)
                    xml = File.ReadAllBytes(dosyalar[0].Item2);
            }
            else if (!string.IsNullOrEmpty(fatura.Xml_Dosya_Yolu) && File.Exists(fatura.Xml_Dosya_Yolu))
            {
                xml = File.ReadAllBytes(fatura.Xml_Dosya_Yolu);
            }
            if (xml == null)
                throw new Exception("Faturanın xml dosyası bulunamadı! Fatura numarası : " + fatura.Fatura_Numarasi);

            if (fatura.Urun_Id == (int)UrunTipleri.eArsiv)
                eArsivFaturaGonder(lanraVoEnt, GenelMethodlar.eArsivServisGetir(), fatura, xml);
            else if (fatura.Urun_Id == (int)UrunTipleri.eMM)
                eMMFaturaGonder(lanraVoEnt, GenelMethodlar.eMMServisGetir(), fatura, xml);
            else if (fatura.Urun_Id == (int)UrunTipleri.eSMM)
                eSMMFaturaGonder(lanraVoEnt, GenelMethodlar.eSMMServisGetir(), fatura, xml);
        }
    }
}
