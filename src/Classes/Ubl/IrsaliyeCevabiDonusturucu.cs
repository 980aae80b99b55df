/*
 * Turns a ReceiptAdvice model into XML text. The model is serialized through XmlManager, and any
 * failure there is rethrown as one exception with a Turkish message. The leading XML declaration
 * is then cut off and a newline appended.
 */
using System;

namespace selveLin.Classes
{
    public class IrsaliyeCevabiDonusturucu
    {
        /// <summary>
        /// İrsaliye cevabı modelini xml'e çevirir; xml bildirimi çıkarılmış, sonuna satır sonu eklenmiş metni döndürür.
        /// </summary>
        public string ModeliXmleCevir(ReceiptAdvice model)
        {
            if (model == null)
                throw new ArgumentNullException("irsaliyeCevabiModeli", "irsaliye cevabı modeli bir referansa sahip olmalı");

            string xml = string.Empty;
            try
            {
                xml = new XmlManager().XmlSerialize<ReceiptAdvice>(model);
            }
            catch (Exception ex)
            {
                string hataAciklamasi = ex.Message.ToString();
                if (ex.InnerException != null)
                    hataAciklamasi = hataAciklamasi + " (" + ex.InnerException.Message.ToString() + ")";
                // The new exception carries only the outer message and, in parentheses, the first
                // inner message. The caught exception is not attached as its InnerException.
                throw new Exception("İrsaliye cevabı modeli xml'e çevrilemedi : " + hataAciklamasi);
            }

            //encoding bilgisini kaldıralım
            int baslangic = xml.IndexOf("<?");
            int bitis = -1;
            if (baslangic >= 0)
                bitis = xml.IndexOf("?>", baslangic);

            // Example: for `<?xml version="1.0"?><ReceiptAdvice/>` the end marker sits at index
            // 19, so the text from index 21 on is kept. Anything before the first `<?` is dropped
            // too, and text without `<?` passes through unchanged.
            if (baslangic >= 0 && bitis >= 0)
                xml = xml.Substring(bitis + 2, xml.Length - (bitis + 2));

            return xml + Environment.NewLine;
        }
    }
}
