/*
 * Turns a loaded XmlDocument into one of five document models through one generic helper. Each
 * public method only picks the target type.
 */
using System.Xml;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    /// <summary>
    /// Yüklenmiş belge xml'lerini modele çevirir. Belge beklenen türde değilse ya da okunamazsa null
    /// döner; çağıranlar null modeli atlar.
    /// </summary>
    public static class XmliModeleDonustur
    {
        public static Invoice FaturayaDonustur(XmlDocument belge)
        {
            return Donustur<Invoice>(belge);
        }

        public static CreditNote MustahsilMakbuzunaDonustur(XmlDocument belge)
        {
            return Donustur<CreditNote>(belge);
        }

        public static eArsivVeri SerbestMeslekMakbuzunaDonustur(XmlDocument belge)
        {
            return Donustur<eArsivVeri>(belge);
        }

        public static DespatchAdvice IrsaliyeyeDonustur(XmlDocument belge)
        {
            return Donustur<DespatchAdvice>(belge);
        }

        public static ReceiptAdvice IrsaliyeYanitinaDonustur(XmlDocument belge)
        {
            return Donustur<ReceiptAdvice>(belge);
        }

        private static T Donustur<T>(XmlDocument belge) where T : class
        {
            // A null document, or one with no root element, gives null before any serializer is
            // built.
            if (belge == null || belge.DocumentElement == null)
                return null;

            XmlSerializer serilestirici = new XmlSerializer(typeof(T));
            // Reading starts at the root element, so the xml declaration and anything before the
            // root play no part.
            using (XmlNodeReader okuyucu = new XmlNodeReader(belge.DocumentElement))
            {
                // CanDeserialize compares the root element's name and namespace with T's root. A
                // document of another kind returns null here instead of throwing.
                if (!serilestirici.CanDeserialize(okuyucu))
                    return null;
                try
                {
                    return (T)serilestirici.Deserialize(okuyucu);
                }
                catch (System.InvalidOperationException)
                {
                    // XmlSerializer reports content it cannot read as an
                    // InvalidOperationException, which becomes null here. Other exception types
                    // still reach the caller.
                    return null;
                }
            }
        }
    }
}
