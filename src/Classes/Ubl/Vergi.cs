/*
 * Tax models: a TaxTotal holds the total tax amount and one TaxSubtotal per tax line. Each
 * subtotal has its base, amount, rate and category, down to the tax scheme. Luca.FisOlustur walks
 * only the subtotals of the first TaxTotal.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class TaxTotal
    {
        [XmlElement("TaxAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency TaxAmount { get; set; }

        /// <summary>
        /// Subtotals are repeated cac:TaxSubtotal siblings directly under TaxTotal, with no wrapper
        /// element.
        /// </summary>
        [XmlElement("TaxSubtotal", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<TaxSubtotal> TaxSubtotals { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class TaxSubtotal
    {
        [XmlElement("TaxableAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency TaxableAmount { get; set; }

        [XmlElement("TaxAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency TaxAmount { get; set; }

        /// <summary>
        /// Because this is an int, it is always written, as 0 when unset.
        /// </summary>
        [XmlElement("CalculationSequenceNumeric", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public int CalculationSequenceNumeric { get; set; }

        [XmlElement("Percent", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public decimal? Percent { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by its ShouldSerialize name, so a null Percent writes no
        /// Percent element. When Percent is null, Luca works out the rate from TaxAmount and
        /// TaxableAmount instead.
        /// </summary>
        public bool ShouldSerializePercent() { return Percent.HasValue; }

        [XmlElement("TaxCategory", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public TaxCategory TaxCategory { get; set; }

        /// <summary>
        /// XmlIgnore keeps this flag out of the xml, so it is never written or read.
        /// </summary>
        [XmlIgnore]
        public bool WithholdingTaxLevelCodeSpecified { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class TaxCategory
    {
        [XmlElement("TaxExemptionReasonCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string TaxExemptionReasonCode { get; set; }

        [XmlElement("TaxExemptionReason", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string TaxExemptionReason { get; set; }

        /// <summary>
        /// The tax type code and name sit one level below the category, in TaxScheme.
        /// </summary>
        [XmlElement("TaxScheme", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public TaxScheme TaxScheme { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class TaxScheme
    {
        [XmlElement("Name", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string Name { get; set; }

        [XmlElement("TaxTypeCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string TaxTypeCode { get; set; }
    }
}
