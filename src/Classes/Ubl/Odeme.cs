/*
 * Maps the money-related blocks for XmlSerializer: allowances and charges, payment means with the
 * payee account, exchange rates and the legal monetary totals. Invoice holds these at document
 * level, and InvoiceLine reuses AllowanceCharge per line. Amounts go through BaseCurrency.
 * ChargeIndicator and CalculationRate are value types and are written even when unset.
 */
using System.Xml.Serialization;

namespace selveLin.Classes
{
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class AllowanceCharge
    {
        /// <summary>
        /// In UBL, true marks a charge and false an allowance. As a plain bool it is always
        /// emitted, reading false when never set.
        /// </summary>
        [XmlElement("ChargeIndicator", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public bool ChargeIndicator { get; set; }

        [XmlElement("AllowanceChargeReason", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string AllowanceChargeReason { get; set; }

        /// <summary>
        /// Held as a string, so the factor is written exactly as supplied rather than formatted by
        /// the serializer.
        /// </summary>
        [XmlElement("MultiplierFactorNumeric", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string MultiplierFactorNumeric { get; set; }

        [XmlElement("Amount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency Amount { get; set; }

        [XmlElement("BaseAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency BaseAmount { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class PaymentMeans
    {
        [XmlElement("PaymentMeansCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string PaymentMeansCode { get; set; }

        /// <summary>
        /// A string, so the due date is written verbatim and must already be formatted by the
        /// caller.
        /// </summary>
        [XmlElement("PaymentDueDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string PaymentDueDate { get; set; }

        /// <summary>
        /// The payee account is omitted when null. Its ID uses CombineId, and its currency and note
        /// are plain strings.
        /// </summary>
        [XmlElement("PayeeFinancialAccount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public FinancialAccount PayeeFinancialAccount { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class FinancialAccount
    {
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        [XmlElement("CurrencyCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string CurrencyCode { get; set; }

        [XmlElement("PaymentNote", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string PaymentNote { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class ExchangeRate
    {
        [XmlElement("SourceCurrencyCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string SourceCurrencyCode { get; set; }

        [XmlElement("TargetCurrencyCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string TargetCurrencyCode { get; set; }

        /// <summary>
        /// A double is written through XmlConvert with the invariant culture, so the decimal
        /// separator is always a dot. An unset rate is written as 0.
        /// </summary>
        [XmlElement("CalculationRate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public double CalculationRate { get; set; }
    }

    /// <summary>
    /// Each total is an independent BaseCurrency. Nothing here sums the lines or checks one total
    /// against another, and any total left null is omitted.
    /// </summary>
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class MonetaryTotal
    {
        [XmlElement("LineExtensionAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency LineExtensionAmount { get; set; }

        [XmlElement("TaxExclusiveAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency TaxExclusiveAmount { get; set; }

        [XmlElement("TaxInclusiveAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency TaxInclusiveAmount { get; set; }

        [XmlElement("AllowanceTotalAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency AllowanceTotalAmount { get; set; }

        [XmlElement("ChargeTotalAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency ChargeTotalAmount { get; set; }

        [XmlElement("PayableRoundingAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency PayableRoundingAmount { get; set; }

        [XmlElement("PayableAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency PayableAmount { get; set; }
    }
}
