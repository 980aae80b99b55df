/*
 * Writes a tax exemption code and reason onto one invoice line's zero-amount subtotals whose tax
 * type matches VergiTipleri.kdv0015, with the code checked against IstisnaKodlari.Liste().
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using System.Data.Entity;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.ServiceModel;
using System.Web.Services;
using FirebirdSql.Data.FirebirdClient;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        private void SatirVergiIstisnaMuafiyetKoduEkle(dynamic line, string vergiIstisnaKodu)
        {
            // An input such as "A#VergiIstisnaSebebi#B" splits into ["A", "B"], and input without
            // the marker yields just the code.
            string[] codeAndreason = vergiIstisnaKodu.Split(new[] { "#VergiIstisnaSebebi#" }, StringSplitOptions.RemoveEmptyEntries);

            var vergiIstisna = IstisnaKodlari.Liste().FirstOrDefault(x => x.kodu == codeAndreason[0]);

            if ((vergiIstisna != null) && (line != null) && (line.TaxTotal != null) && (line.TaxTotal.TaxSubtotals != null) && (line.TaxTotal.TaxSubtotals.Count > 0))
            {
                foreach (var subtotal in line.TaxTotal.TaxSubtotals)
                {
                    // Only subtotals with a zero tax amount and the matching tax type are changed.
                    if ((subtotal.TaxAmount != null) && (subtotal.TaxAmount.Value == 0) && (subtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu))
                    {
                        // A reason given after the marker wins, and any other split count falls
                        // back to the list entry's adi.
                        subtotal.TaxCategory.TaxExemptionReason = codeAndreason.Length == 2 ? codeAndreason.Skip(1).Take(1).FirstOrDefault() : vergiIstisna.adi;
                        subtotal.TaxCategory.TaxExemptionReasonCode = vergiIstisna.kodu;
                    }
                }
            }
        }
    }
}
