/*
 * Writes free-text notes and an export-registered exemption code into a dynamically typed document
 * model. Notes are split per line and trimmed. The code string may carry a reason after a
 * "#IhracKayitliSebebi#" marker, and the code is looked up in IhracKayitliKodlari before any tax
 * subtotal is changed.
 */
using FirebirdSql.Data.FirebirdClient;
using Ionic.Zip;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace selveLin.Classes {
    public partial class BelgeIslemleri {
        private void BelgeNotEkle(dynamic model, string not) {
            if (!string.IsNullOrEmpty(not)) {
                // Lines holding only spaces survive RemoveEmptyEntries, so the next line drops
                // them by their trimmed content.
                string[] notlar = not.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                notlar.Where(x => !string.IsNullOrEmpty(x.Trim())).ToList().ForEach(notx => model.Notes.Add(notx.Trim()));
            }
        }
        private void IhracKayitliKodEkle(dynamic model, string ihracKayitliKod) {
            var ihracKayitli = new {
                ihracKayitliKod,
                kodVeSebep = ihracKayitliKod.Split(new string[] { "#IhracKayitliSebebi#" }, StringSplitOptions.RemoveEmptyEntries)
            };

            // Null when the code is unlisted, in which case nothing is changed.
            var vt = IhracKayitliKodlari.Liste().FirstOrDefault(x => x.kodu == ihracKayitli.kodVeSebep[0]);
            if (vt == null) return;
            foreach (dynamic item in model.TaxTotals) {
                foreach (dynamic altToplam in item.TaxSubtotals) {
                    if (altToplam.TaxAmount != null && altToplam.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu) {
                        // A given reason applies only when there are exactly two parts; otherwise
                        // the listed name vt.adi is used.
                        altToplam.TaxCategory.TaxExemptionReason = ihracKayitli.kodVeSebep.Length == 2 ? ihracKayitli.kodVeSebep.Skip(1).Take(1).FirstOrDefault() : vt.adi;
                        altToplam.TaxCategory.TaxExemptionReasonCode = vt.kodu;
                    }
                }
            }
        }
    }
}
