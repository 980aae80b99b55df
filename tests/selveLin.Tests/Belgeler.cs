/*
 * Builds small UBL-TR XML documents as plain strings for the tests: an invoice, a producer receipt
 * made from it, a despatch advice, and a receipt advice that answers that despatch. Taraf renders
 * one party block. Gonderen fills it with Ortam.Vkn and Alan with a fixed counterparty, so every
 * document names the same two parties. Fatura swaps the supplier and customer roles when gelen is
 * true, and MustahsilMakbuzu rewrites Fatura's text instead of building its own. The despatch and
 * its answer share IrsaliyeNo.
 */
namespace selveLin.Tests
{
    /// <summary>Small UBL-TR documents from the company in Ortam to the second company of the integrator's sample data (or back, for an incoming invoice).</summary>
    static class Belgeler
    {
        /// <summary>
        /// Every root element here inlines Ad after its own default namespace; without these cac
        /// and cbc prefix declarations the cac: and cbc: elements would not parse.
        /// </summary>
        const string Ad = "xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\" xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\"";

        /// <summary>
        /// The block is wrapped in an element named by rol, so one shape serves as supplier,
        /// customer, despatch supplier or delivery customer. The values go into the markup as they
        /// are, so callers must pass text that needs no XML escaping.
        /// </summary>
        static string Taraf(string rol, string vkn, string unvan, string sehir) =>
            $"<cac:{rol}><cac:Party><cac:PartyIdentification><cbc:ID schemeID=\"VKN\">{vkn}</cbc:ID></cac:PartyIdentification>" +
            $"<cac:PartyName><cbc:Name>{unvan}</cbc:Name></cac:PartyName><cac:PostalAddress><cbc:StreetName>Cadde</cbc:StreetName>" +
            $"<cbc:CitySubdivisionName>Merkez</cbc:CitySubdivisionName><cbc:CityName>{sehir}</cbc:CityName><cac:Country><cbc:Name>Türkiye</cbc:Name></cac:Country></cac:PostalAddress>" +
            $"<cac:PartyTaxScheme><cac:TaxScheme><cbc:Name>Merkez</cbc:Name></cac:TaxScheme></cac:PartyTaxScheme></cac:Party></cac:{rol}>";

        static string Gonderen(string rol) => Taraf(rol, Ortam.Vkn, "Deneme Ticaret A.Ş.", "İstanbul");
        static string Alan(string rol) => Taraf(rol, "9876543210", "Örnek Sanayi Ltd. Şti.", "Ankara");

        /// <summary>
        /// Writes one TaxTotal with a single subtotal at a fixed 20 percent. Both amounts arrive as
        /// ready-formatted strings and are not checked against each other; Fatura passes 100.00 and
        /// 20.00, which agree with 20 percent.
        /// </summary>
        static string Vergi(string matrah, string vergi) =>
            $"<cac:TaxTotal><cbc:TaxAmount currencyID=\"TRY\">{vergi}</cbc:TaxAmount><cac:TaxSubtotal><cbc:TaxableAmount currencyID=\"TRY\">{matrah}</cbc:TaxableAmount>" +
            $"<cbc:TaxAmount currencyID=\"TRY\">{vergi}</cbc:TaxAmount><cbc:Percent>20</cbc:Percent><cac:TaxCategory><cac:TaxScheme><cbc:Name>KDV</cbc:Name>" +
            "<cbc:TaxTypeCode>0015</cbc:TaxTypeCode></cac:TaxScheme></cac:TaxCategory></cac:TaxSubtotal></cac:TaxTotal>";

        /// <summary>
        /// profil becomes the ProfileID. gelen=true swaps the parties so that Ortam's company is
        /// the customer. The totals agree: one line of 2 units at 50.00 gives 100.00, plus 20.00
        /// tax gives 120.00 payable. MustahsilMakbuzu depends on this exact text. Its blanket
        /// Invoice-to-CreditNote replace also renames InvoiceTypeCode, InvoiceLine and the
        /// Invoice-2 namespace, and it turns InvoicedQuantity into CreditNotedQuantity, which it
        /// then corrects to CreditedQuantity. Renaming elements here therefore changes that
        /// document too.
        /// </summary>
        public static string Fatura(string no, string ettn, string profil = "TEMELFATURA", bool gelen = false) =>
            $"<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" {Ad}><cbc:UBLVersionID>2.1</cbc:UBLVersionID><cbc:CustomizationID>TR1.2</cbc:CustomizationID>" +
            $"<cbc:ProfileID>{profil}</cbc:ProfileID><cbc:ID>{no}</cbc:ID><cbc:CopyIndicator>false</cbc:CopyIndicator><cbc:UUID>{ettn}</cbc:UUID>" +
            "<cbc:IssueDate>2026-12-01</cbc:IssueDate><cbc:InvoiceTypeCode>SATIS</cbc:InvoiceTypeCode><cbc:DocumentCurrencyCode>TRY</cbc:DocumentCurrencyCode>" +
            "<cbc:LineCountNumeric>1</cbc:LineCountNumeric>" + (gelen ? Alan("AccountingSupplierParty") + Gonderen("AccountingCustomerParty") : Gonderen("AccountingSupplierParty") + Alan("AccountingCustomerParty")) +
            Vergi("100.00", "20.00") +
            "<cac:LegalMonetaryTotal><cbc:LineExtensionAmount currencyID=\"TRY\">100.00</cbc:LineExtensionAmount><cbc:TaxExclusiveAmount currencyID=\"TRY\">100.00</cbc:TaxExclusiveAmount>" +
            "<cbc:TaxInclusiveAmount currencyID=\"TRY\">120.00</cbc:TaxInclusiveAmount><cbc:PayableAmount currencyID=\"TRY\">120.00</cbc:PayableAmount></cac:LegalMonetaryTotal>" +
            "<cac:InvoiceLine><cbc:ID>1</cbc:ID><cbc:InvoicedQuantity unitCode=\"C62\">2</cbc:InvoicedQuantity><cbc:LineExtensionAmount currencyID=\"TRY\">100.00</cbc:LineExtensionAmount>" +
            Vergi("100.00", "20.00") + "<cac:Item><cbc:Name>Vida</cbc:Name></cac:Item><cac:Price><cbc:PriceAmount currencyID=\"TRY\">50.00</cbc:PriceAmount></cac:Price></cac:InvoiceLine></Invoice>";

        /// <summary>The invoice as a producer receipt (e-MM): the company buys and withholds income tax.</summary>
        public static string MustahsilMakbuzu(string no, string ettn) =>
            Fatura(no, ettn, "EARSIVBELGE").Replace("Invoice", "CreditNote").Replace("CreditNotedQuantity", "CreditedQuantity")
                .Replace(">SATIS<", ">MUSTAHSILMAKBUZ<").Replace(">0015<", ">0003<");

        /// <summary>
        /// Both Irsaliye and IrsaliyeYaniti read this number, so the answer's
        /// DespatchDocumentReference and its line's DocumentReference point at the despatch built
        /// below.
        /// </summary>
        public const string IrsaliyeNo = "IRS2026000000001";

        public static string Irsaliye(string ettn) =>
            $"<DespatchAdvice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:DespatchAdvice-2\" {Ad}><cbc:UBLVersionID>2.1</cbc:UBLVersionID><cbc:CustomizationID>TR1.2.1</cbc:CustomizationID>" +
            $"<cbc:ProfileID>TEMELIRSALIYE</cbc:ProfileID><cbc:ID>{IrsaliyeNo}</cbc:ID><cbc:CopyIndicator>false</cbc:CopyIndicator><cbc:UUID>{ettn}</cbc:UUID><cbc:IssueDate>2026-12-01</cbc:IssueDate>" +
            "<cbc:IssueTime>10:00:00</cbc:IssueTime><cbc:DespatchAdviceTypeCode>SEVK</cbc:DespatchAdviceTypeCode><cbc:LineCountNumeric>1</cbc:LineCountNumeric>" +
            Gonderen("DespatchSupplierParty") + Alan("DeliveryCustomerParty") +
            "<cac:DespatchLine><cbc:ID>1</cbc:ID><cbc:DeliveredQuantity unitCode=\"C62\">5</cbc:DeliveredQuantity><cac:OrderLineReference><cbc:LineID>1</cbc:LineID></cac:OrderLineReference>" +
            "<cac:Item><cbc:Name>Vida</cbc:Name></cac:Item></cac:DespatchLine></DespatchAdvice>";

        /// <summary>
        /// The quantities fit the despatch: 4 received plus 1 rejected equals the 5 delivered. The
        /// parties are written customer first, then supplier.
        /// </summary>
        public static string IrsaliyeYaniti(string ettn, string irsaliyeEttn) =>
            $"<ReceiptAdvice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:ReceiptAdvice-2\" {Ad}><cbc:UBLVersionID>2.1</cbc:UBLVersionID><cbc:CustomizationID>TR1.2.1</cbc:CustomizationID>" +
            $"<cbc:ProfileID>TEMELIRSALIYE</cbc:ProfileID><cbc:ID>YNT2026000000001</cbc:ID><cbc:CopyIndicator>false</cbc:CopyIndicator><cbc:UUID>{ettn}</cbc:UUID><cbc:IssueDate>2026-12-02</cbc:IssueDate>" +
            "<cbc:ReceiptAdviceTypeCode>SEVK</cbc:ReceiptAdviceTypeCode><cbc:LineCountNumeric>1</cbc:LineCountNumeric>" +
            $"<cac:DespatchDocumentReference><cbc:ID>{IrsaliyeNo}</cbc:ID><cbc:IssueDate>2026-12-01</cbc:IssueDate></cac:DespatchDocumentReference>" +
            Alan("DeliveryCustomerParty") + Gonderen("DespatchSupplierParty") +
            "<cac:ReceiptLine><cbc:ID>1</cbc:ID><cbc:ReceivedQuantity unitCode=\"C62\">4</cbc:ReceivedQuantity><cbc:RejectedQuantity unitCode=\"C62\">1</cbc:RejectedQuantity>" +
            $"<cbc:RejectReason>Kırık</cbc:RejectReason><cac:DespatchLineReference><cbc:LineID>1</cbc:LineID><cac:DocumentReference><cbc:ID>{IrsaliyeNo}</cbc:ID></cac:DocumentReference></cac:DespatchLineReference>" +
            "<cac:Item><cbc:Name>Vida</cbc:Name></cac:Item></cac:ReceiptLine></ReceiptAdvice>";
    }
}
