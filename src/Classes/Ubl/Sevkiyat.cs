/*
 * Delivery and shipment models for UBL documents, mapped by XmlSerializer. Delivery holds the
 * delivery dates, address, carrier, despatch time and terms, plus a Shipment. A Shipment lists
 * goods items, transport stages and handling units, and can hold its own Delivery. Because the two
 * types nest in each other, a model must end in a null on one side; if an object graph points back
 * to an object still being written, XmlSerializer fails. Each list property becomes repeated
 * sibling elements with no wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class Delivery
    {
        /// <summary>
        /// Date and time are separate strings and are written as set. Nothing here checks their
        /// format.
        /// </summary>
        [XmlElement("ActualDeliveryDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ActualDeliveryDate { get; set; }

        [XmlElement("ActualDeliveryTime", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ActualDeliveryTime { get; set; }

        /// <summary>
        /// Address and carrier are cac aggregates; each is left out when null.
        /// </summary>
        [XmlElement("DeliveryAddress", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Address DeliveryAddress { get; set; }

        [XmlElement("CarrierParty", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Party CarrierParty { get; set; }

        /// <summary>
        /// Holds only the actual despatch date and time, as defined below.
        /// </summary>
        [XmlElement("Despatch", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Despatch Despatch { get; set; }

        /// <summary>
        /// Each list item becomes its own cac:DeliveryTerms element. A null or empty list writes
        /// none.
        /// </summary>
        [XmlElement("DeliveryTerms", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<DeliveryTerms> DeliveryTerms { get; set; }

        /// <summary>
        /// Delivery.Shipment and Shipment.Delivery nest in each other, so one side must be null at
        /// some depth for writing to stop.
        /// </summary>
        [XmlElement("Shipment", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Shipment Shipment { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class DeliveryTerms
    {
        /// <summary>
        /// Each term is identified only by an ID, with an optional schemeID.
        /// </summary>
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class Despatch
    {
        /// <summary>
        /// Both values are strings, written as set and read without parsing.
        /// </summary>
        [XmlElement("ActualDespatchDate", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ActualDespatchDate { get; set; }

        [XmlElement("ActualDespatchTime", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string ActualDespatchTime { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class Shipment
    {
        /// <summary>
        /// The shipment identifier, with an optional schemeID attribute.
        /// </summary>
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        /// <summary>
        /// The property name is plural, but the element name stays singular: one cac:GoodsItem is
        /// written per list entry.
        /// </summary>
        [XmlElement("GoodsItem", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<GoodsItem> GoodsItems { get; set; }

        /// <summary>
        /// Each stage becomes a separate cac:ShipmentStage sibling, in list order.
        /// </summary>
        [XmlElement("ShipmentStage", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<ShipmentStage> ShipmentStages { get; set; }

        /// <summary>
        /// This Delivery sits inside a Shipment that may itself sit inside a Delivery. Leave it
        /// null when the outer Delivery already holds this Shipment.
        /// </summary>
        [XmlElement("Delivery", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public Delivery Delivery { get; set; }

        /// <summary>
        /// Each handling unit is written as its own cac:TransportHandlingUnit element.
        /// </summary>
        [XmlElement("TransportHandlingUnit", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<TransportHandlingUnit> TransportHandlingUnits { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class ShipmentStage
    {
        /// <summary>
        /// The mode code is a plain string and is not checked against any code list here.
        /// </summary>
        [XmlElement("TransportModeCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string TransportModeCode { get; set; }

        /// <summary>
        /// A stage has at most one TransportMeans but can have several drivers.
        /// </summary>
        [XmlElement("TransportMeans", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public TransportMeans TransportMeans { get; set; }

        /// <summary>
        /// Several drivers give several sibling DriverPerson elements inside the stage.
        /// </summary>
        [XmlElement("DriverPerson", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<Person> DriverPersons { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class GoodsItem
    {
        /// <summary>
        /// All three amounts use BaseCurrency, so each carries its own currencyID and can name a
        /// different currency.
        /// </summary>
        [XmlElement("DeclaredForCarriageValueAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency DeclaredForCarriageValueAmount { get; set; }

        [XmlElement("InsuranceValueAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency InsuranceValueAmount { get; set; }

        [XmlElement("ValueAmount", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public BaseCurrency ValueAmount { get; set; }

        /// <summary>
        /// The customs ID is written as plain text.
        /// </summary>
        [XmlElement("RequiredCustomsID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string RequiredCustomsID { get; set; }

        /// <summary>
        /// A goods item can point at one invoice line.
        /// </summary>
        [XmlElement("InvoiceLine", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public InvoiceLine InvoiceLine { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class TransportHandlingUnit
    {
        /// <summary>
        /// A handling unit lists its packages and its equipment, each as repeated sibling elements.
        /// </summary>
        [XmlElement("ActualPackage", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<ActualPackage> ActualPackages { get; set; }

        [XmlElement("TransportEquipment", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public List<TransportEquipment> TransportEquipments { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class TransportEquipment
    {
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class TransportMeans
    {
        /// <summary>
        /// Only road transport is mapped. Other transport means inside TransportMeans have no
        /// property here, so they are dropped on reading.
        /// </summary>
        [XmlElement("RoadTransport", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public RoadTransport RoadTransport { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class RoadTransport
    {
        /// <summary>
        /// The plate number is a CombineId, so a schemeID attribute can go with it.
        /// </summary>
        [XmlElement("LicensePlateID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId LicensePlateID { get; set; }
    }

    [XmlType(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
    public class ActualPackage
    {
        /// <summary>
        /// The package identifier, with an optional schemeID.
        /// </summary>
        [XmlElement("ID", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public CombineId ID { get; set; }

        /// <summary>
        /// Quantity is a plain string here, not a BaseUnit, so no unitCode attribute is written and
        /// the value is not checked as a number.
        /// </summary>
        [XmlElement("Quantity", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string Quantity { get; set; }

        /// <summary>
        /// The packaging type code is a plain string with no check.
        /// </summary>
        [XmlElement("PackagingTypeCode", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")]
        public string PackagingTypeCode { get; set; }
    }
}
