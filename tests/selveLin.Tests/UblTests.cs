/*
 * Round-trips UBL documents through the model: a sample invoice, despatch advice and receipt
 * advice from Belgeler are parsed into model objects by XmliModeleDonustur, written back to XML by
 * their converter classes and read again, and key values must come out unchanged. One test checks
 * that the invoice converter refuses documents that break its rules, matching the exact exception
 * messages. The tests share no state and use no fixture; Ortam is used only for its Vkn constant.
 */
using System;
using System.Linq;
using System.Xml;
using selveLin.Classes;
using Xunit;

namespace selveLin.Tests
{
    public class UblTests
    {
        /// <summary>
        /// LoadXml throws on malformed text; ZamanlayiciTests also builds its invoice through this
        /// helper.
        /// </summary>
        internal static XmlDocument Belge(string xml)
        {
            var belge = new XmlDocument();
            belge.LoadXml(xml);
            return belge;
        }

        [Fact]
        public void AnInvoiceBecomesTheModelAndTurnsBackIntoUblWithItsValues()
        {
            string ettn = Guid.NewGuid().ToString();
            // XML to model, model to a UBL string with ModeliXmleCevir, then that string back to a
            // model with XmliModeleCevir.
            Invoice model = XmliModeleDonustur.FaturayaDonustur(Belge(Belgeler.Fatura("ABC2026000000001", ettn)));
            var donusturucu = new FaturaDonusturucu();
            Invoice geri = donusturucu.XmliModeleCevir(true, UrunTipleri.eFatura, donusturucu.ModeliXmleCevir(UrunTipleri.eFatura, model));

            // The tuple comparison checks all four values in one assert and shows both tuples when
            // it fails.
            Assert.Equal(("ABC2026000000001", ettn, "TEMELFATURA", "SATIS"), (geri.ID, geri.UUID, geri.ProfileID, geri.InvoiceTypeCode));
            Assert.Equal(Ortam.Vkn, geri.AccountingSupplierParty.Party.PartyIdentification[0].ID.Id);
            Assert.Equal("9876543210", geri.AccountingCustomerParty.Party.PartyIdentification[0].ID.Id);
            Assert.Equal(120.00m, geri.LegalMonetaryTotal.PayableAmount.Value);
            // The tax type code is compared as text, so the leading zeros must survive the round
            // trip.
            Assert.Equal("0015", geri.TaxTotals[0].TaxSubtotals[0].TaxCategory.TaxScheme.TaxTypeCode);
            Assert.Equal(("C62", 2m), (geri.InvoiceLines[0].InvoicedQuantity.UnitCode, geri.InvoiceLines[0].InvoicedQuantity.Value));
        }

        [Fact]
        public void AnInvoiceBreakingTheUblTrRulesIsRefusedBeforeItIsWritten()
        {
            // Assert.Throws<Exception> passes only when the thrown type is exactly Exception, not
            // a subclass; the local function returns its message.
            string Hata(UrunTipleri urun, string xml) =>
                Assert.Throws<Exception>(() => new FaturaDonusturucu().ModeliXmleCevir(urun, XmliModeleDonustur.FaturayaDonustur(Belge(xml)))).Message;
            string ettn = Guid.NewGuid().ToString();

            // This number has 14 characters instead of the 16 required.
            Assert.Equal("Fatura numarası 16 haneli olmalı", Hata(UrunTipleri.eFatura, Belgeler.Fatura("ABC26000000001", ettn)));
            // The number is 16 characters long; only its year digits, 1926 instead of 2026, differ
            // from the accepted number.
            Assert.Equal("Fatura numarası, (ABC2009123456789) formatında olmalıdır", Hata(UrunTipleri.eFatura, Belgeler.Fatura("ABC1926000000001", ettn)));
            // The sample invoice carries the TEMELFATURA profile, which is refused when it is
            // converted as eArsiv.
            Assert.Equal("Geçersiz fatura senaryosu!", Hata(UrunTipleri.eArsiv, Belgeler.Fatura("ABC2026000000001", ettn)));
            // A payable amount of 120.005 has three decimals; Contains matches only the start of
            // the message.
            Assert.Contains("Ödenecek tutar noktadan önce en fazla 15", Hata(UrunTipleri.eFatura,
                Belgeler.Fatura("ABC2026000000001", ettn).Replace("<cbc:PayableAmount currencyID=\"TRY\">120.00<", "<cbc:PayableAmount currencyID=\"TRY\">120.005<")));
        }

        [Fact]
        public void AnEArchiveHalSaleInvoiceWithTagNumbersIsWritten()
        {
            // The profile becomes EARSIVFATURA, the type HKSSATIS, and a KUNYENO item
            // identification is added after the item name.
            string xml = Belgeler.Fatura("ARS2026000000001", Guid.NewGuid().ToString(), "EARSIVFATURA").Replace(">SATIS<", ">HKSSATIS<")
                .Replace("<cbc:Name>Vida</cbc:Name>", "<cbc:Name>Vida</cbc:Name><cac:AdditionalItemIdentification><cbc:ID schemeID=\"KUNYENO\">1234567890123456789</cbc:ID></cac:AdditionalItemIdentification>");
            Invoice model = XmliModeleDonustur.FaturayaDonustur(Belge(xml));

            // Only checks that the tag number appears somewhere in the written XML.
            Assert.Contains("1234567890123456789", new FaturaDonusturucu().ModeliXmleCevir(UrunTipleri.eArsiv, model));
        }

        [Fact]
        public void ADespatchAdviceAndItsReceiptAdviceKeepTheirValuesThroughTheModel()
        {
            string ettn = Guid.NewGuid().ToString();
            DespatchAdvice irsaliye = XmliModeleDonustur.IrsaliyeyeDonustur(Belge(Belgeler.Irsaliye(ettn)));
            // The despatch advice is read back from the written string with XmlManager rather than
            // through a converter method.
            irsaliye = new XmlManager().XmlDeserialize<DespatchAdvice>(new IrsaliyeDonusturucu().ModeliXmleCevir(irsaliye));
            Assert.Equal((Belgeler.IrsaliyeNo, ettn, "SEVK"), (irsaliye.ID, irsaliye.UUID, irsaliye.DespatchAdviceTypeCode));
            Assert.Equal("9876543210", irsaliye.DeliveryCustomerParty.Party.PartyIdentification[0].ID.Id);
            Assert.Equal(5m, irsaliye.DespatchLines[0].DeliveredQuantity.Value);

            ReceiptAdvice yanit = XmliModeleDonustur.IrsaliyeYanitinaDonustur(Belge(Belgeler.IrsaliyeYaniti(Guid.NewGuid().ToString(), ettn)));
            yanit = new XmlManager().XmlDeserialize<ReceiptAdvice>(new IrsaliyeCevabiDonusturucu().ModeliXmleCevir(yanit));
            Assert.Equal(Belgeler.IrsaliyeNo, yanit.DespatchDocumentReference.ID.Id);
            // Single fails unless the receipt advice has exactly one line.
            ReceiptLine satir = yanit.ReceiptLines.Single();
            Assert.Equal((4m, 1m, "Kırık"), (satir.ReceivedQuantity.Value, satir.RejectedQuantity.Value, satir.RejectReasons.Single()));
            Assert.Equal(Ortam.Vkn, yanit.DespatchSupplierParty.Party.PartyIdentification[0].ID.Id);
        }
    }
}
