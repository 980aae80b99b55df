/*
 * Sets a tax exemption code and reason on zero-amount subtotals of one tax type in a dynamic
 * document model. The input string is split on a marker into a code and an optional custom reason.
 * The code must match an entry in IstisnaKodlari.Liste() before any subtotal is touched.
 */
using selveLin.Forms;
using NReco.PdfGenerator;
using System;
using System.Data.OleDb;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Security;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using TelerikData;
using System.Data.Common;
using System.Xml.Schema;
using System.Windows.Forms;

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        private void VergiIstisnaMuafiyetKoduEkle(dynamic model,string vergiIstisnaKodu)
        {
            var kod = vergiIstisnaKodu;
            // Input without the marker yields a single part, which is the code alone.
            var codeAndreason = kod.Split(new string[] { "#VergiIstisnaSebebi#" }, StringSplitOptions.RemoveEmptyEntries);
            var kontrol = IstisnaKodlari.Liste().FirstOrDefault(s => s.kodu == codeAndreason[0]);
            if (kontrol != null)
            {
                foreach (dynamic TaxSub in model.TaxTotals)
                {
                    foreach (dynamic vergi in TaxSub.TaxSubtotals)
                    {
                        // Only subtotals with a non-null zero amount and the kdv0015 type code are
                        // changed.
                        if (vergi.TaxAmount != null && vergi.TaxAmount.Value == 0 && vergi.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                        {
                            // With exactly two parts, the second part becomes the reason;
                            // otherwise the matched list entry's adi is used.
                            vergi.TaxCategory.TaxExemptionReason = codeAndreason.Length == 2 ? codeAndreason.Skip(1).Take(1).FirstOrDefault() : kontrol.adi;
                            vergi.TaxCategory.TaxExemptionReasonCode = kontrol.kodu;
                        }
                    }
                }
            }
        }
    }
}
