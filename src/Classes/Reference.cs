/*
 * Declares three WCF service contracts that share one contract namespace and list the same
 * thirteen operations, with the same request and response types and the same attributes. Every
 * operation takes a single request object and returns a single response object, both serialized
 * with XmlSerializer. Every Action is empty, so no SOAP action carries the contract or operation
 * name. The interfaces therefore differ only in name, which WCF uses as the contract name because
 * ServiceContract sets no Name; a proxy built on any of them exchanges the same messages.
 */
namespace selveLin.Classes
{
    using System.ServiceModel;

    /// <summary>
    /// DispatchByBodyBehavior is applied to each contract; with every action empty, the SOAP action
    /// cannot tell operations apart and the message body is all that distinguishes one call from
    /// another.
    /// </summary>
    [DispatchByBodyBehavior]
    [ServiceContract(Namespace = "http://service.connector.uut.cs.com.tr/")]
    [XmlSerializerFormat]
    public interface IEfeService443
    {
        /// <summary>
        /// An empty Action replaces the default action WCF would build from namespace, contract
        /// name and operation name; that default would differ between the three interfaces, so
        /// setting it empty keeps them interchangeable on the wire.
        /// </summary>
        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        csXmlOnizlemeResponse csXmlOnizleme(csXmlOnizlemeRequest request);

        /// <summary>
        /// The return part is named belgeOid here and in belgeGonder, and return in every other
        /// operation.
        /// </summary>
        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "belgeOid")]
        belgeGonderExtResponse belgeGonderExt(belgeGonderExtRequest request);

        /// <summary>
        /// The operation-level XmlSerializerFormat repeats the contract-level one; removing it from
        /// a single operation would leave XmlSerializer in effect.
        /// </summary>
        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "belgeOid")]
        belgeGonderResponse belgeGonder(belgeGonderRequest request);

        /// <summary>
        /// gelenBelgeleriAl, its Ext and its Ext2 forms are separate operations with separate
        /// request and response types, not overloads, so each maps to its own message.
        /// </summary>
        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlResponse gelenBelgeleriAl(gelenBelgeleriAlRequest request);

        /// <summary>
        /// The request object is the only parameter, so extending a call means changing its request
        /// class, not this signature.
        /// </summary>
        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlExtResponse gelenBelgeleriAlExt(gelenBelgeleriAlExtRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlExt2Response gelenBelgeleriAlExt2(gelenBelgeleriAlExt2Request request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriIndirResponse gelenBelgeleriIndir(gelenBelgeleriIndirRequest request);

        /// <summary>
        /// The Tasinan operations sit beside gelenBelgeleriIndir and gidenBelgeleriIndir with their
        /// own message types.
        /// </summary>
        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenTasinanBelgeleriIndirResponse gelenTasinanBelgeleriIndir(gelenTasinanBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        kayitliKullaniciListeleExtendedResponse kayitliKullaniciListeleExtended(kayitliKullaniciListeleExtendedRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        efaturaKullaniciListesiResponse efaturaKullaniciListesi(efaturaKullaniciListesiRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenBelgeleriIndirResponse gidenBelgeleriIndir(gidenBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenTasinanBelgeleriIndirResponse gidenTasinanBelgeleriIndir(gidenTasinanBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenBelgeDurumSorgulaResponse gidenBelgeDurumSorgula(gidenBelgeDurumSorgulaRequest request);
    }

    /// <summary>
    /// Matches IEfeService443 member for member; an operation added or changed in one contract has
    /// to be repeated in the other two to keep them interchangeable.
    /// </summary>
    [DispatchByBodyBehavior]
    [ServiceContract(Namespace = "http://service.connector.uut.cs.com.tr/")]
    [XmlSerializerFormat]
    public interface IEfeService8043
    {
        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        csXmlOnizlemeResponse csXmlOnizleme(csXmlOnizlemeRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "belgeOid")]
        belgeGonderExtResponse belgeGonderExt(belgeGonderExtRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "belgeOid")]
        belgeGonderResponse belgeGonder(belgeGonderRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlResponse gelenBelgeleriAl(gelenBelgeleriAlRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlExtResponse gelenBelgeleriAlExt(gelenBelgeleriAlExtRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlExt2Response gelenBelgeleriAlExt2(gelenBelgeleriAlExt2Request request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriIndirResponse gelenBelgeleriIndir(gelenBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenTasinanBelgeleriIndirResponse gelenTasinanBelgeleriIndir(gelenTasinanBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        kayitliKullaniciListeleExtendedResponse kayitliKullaniciListeleExtended(kayitliKullaniciListeleExtendedRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        efaturaKullaniciListesiResponse efaturaKullaniciListesi(efaturaKullaniciListesiRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenBelgeleriIndirResponse gidenBelgeleriIndir(gidenBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenTasinanBelgeleriIndirResponse gidenTasinanBelgeleriIndir(gidenTasinanBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenBelgeDurumSorgulaResponse gidenBelgeDurumSorgula(gidenBelgeDurumSorgulaRequest request);
    }

    /// <summary>
    /// Third copy of the same operations; WCF names this contract IEfeService8443, but the empty
    /// actions and shared namespace keep its messages the same as the other two.
    /// </summary>
    [DispatchByBodyBehavior]
    [ServiceContract(Namespace = "http://service.connector.uut.cs.com.tr/")]
    [XmlSerializerFormat]
    public interface IEfeService8443
    {
        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        csXmlOnizlemeResponse csXmlOnizleme(csXmlOnizlemeRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "belgeOid")]
        belgeGonderExtResponse belgeGonderExt(belgeGonderExtRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "belgeOid")]
        belgeGonderResponse belgeGonder(belgeGonderRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlResponse gelenBelgeleriAl(gelenBelgeleriAlRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlExtResponse gelenBelgeleriAlExt(gelenBelgeleriAlExtRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriAlExt2Response gelenBelgeleriAlExt2(gelenBelgeleriAlExt2Request request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenBelgeleriIndirResponse gelenBelgeleriIndir(gelenBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gelenTasinanBelgeleriIndirResponse gelenTasinanBelgeleriIndir(gelenTasinanBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        kayitliKullaniciListeleExtendedResponse kayitliKullaniciListeleExtended(kayitliKullaniciListeleExtendedRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        efaturaKullaniciListesiResponse efaturaKullaniciListesi(efaturaKullaniciListesiRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenBelgeleriIndirResponse gidenBelgeleriIndir(gidenBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenTasinanBelgeleriIndirResponse gidenTasinanBelgeleriIndir(gidenTasinanBelgeleriIndirRequest request);

        [OperationContract(Action = "")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "return")]
        gidenBelgeDurumSorgulaResponse gidenBelgeDurumSorgula(gidenBelgeDurumSorgulaRequest request);
    }
}
