/*
 * Declares the completion events of a SOAP-over-HTTP client, since the class derives from
 * SoapHttpClientProtocol, with one event per remote operation. Each event has explicit add and
 * remove accessors that combine or remove the subscriber on its own delegate field, from jhc
 * through jhz. Handlers for one operation therefore sit in a separate invocation list from every
 * other operation's. Nothing here raises an event: these members only store and drop subscribers.
 */
using System.Xml.Serialization;

namespace selveLin.eFaturaService
{
    public partial class connectorService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// The accessor uses delegate combination, so handlers run in the order they were added,
        /// and a handler added twice is stored twice and would run twice.
        /// </summary>
        public event efaturaKullaniciListesiCompletedEventHandler efaturaKullaniciListesiCompleted
        {
            add { jhc += value; }
            // Removing a handler that was never added leaves jhc unchanged, and removing one added
            // twice takes out only its last occurrence. When the last handler goes, jhc becomes
            // null again.
            remove { jhc -= value; }
        }

        public event belgelerAlindiCompletedEventHandler belgelerAlindiCompleted
        {
            add { jhd += value; }
            remove { jhd -= value; }
        }

        /// <summary>
        /// Each event is typed by its own handler delegate, so a method can only be attached here
        /// if its signature matches that delegate.
        /// </summary>
        public event belgeleriTekrarGonderCompletedEventHandler belgeleriTekrarGonderCompleted
        {
            add { jhe += value; }
            remove { jhe -= value; }
        }

        public event belgeleriTekrarGonderBelgeOidCompletedEventHandler belgeleriTekrarGonderBelgeOidCompleted
        {
            add { jhf += value; }
            remove { jhf -= value; }
        }

        public event belgeleriTekrarGonderYerelBelgeNoCompletedEventHandler belgeleriTekrarGonderYerelBelgeNoCompleted
        {
            add { jhg += value; }
            remove { jhg -= value; }
        }

        public event gidenBelgeleriIndirEttnCompletedEventHandler gidenBelgeleriIndirEttnCompleted
        {
            add { jhh += value; }
            remove { jhh -= value; }
        }

        /// <summary>
        /// The add and remove pairs can be called in any order and any number of times; a removal
        /// on a still-empty jhi simply leaves it null.
        /// </summary>
        public event gelenFaturalariArsiveKaldirCompletedEventHandler gelenFaturalariArsiveKaldirCompleted
        {
            add { jhi += value; }
            remove { jhi -= value; }
        }

        public event gidenFaturalariArsiveKaldirCompletedEventHandler gidenFaturalariArsiveKaldirCompleted
        {
            add { jhj += value; }
            remove { jhj -= value; }
        }

        public event kontorBilgisiGetirCompletedEventHandler kontorBilgisiGetirCompleted
        {
            add { jhk += value; }
            remove { jhk -= value; }
        }

        public event temelKontrollerIleBelgeGonderCompletedEventHandler temelKontrollerIleBelgeGonderCompleted
        {
            add { jhl += value; }
            remove { jhl -= value; }
        }

        public event csXmlOnizlemeCompletedEventHandler csXmlOnizlemeCompleted
        {
            add { jhm += value; }
            remove { jhm -= value; }
        }

        public event csXmlToUblCompletedEventHandler csXmlToUblCompleted
        {
            add { jhn += value; }
            remove { jhn -= value; }
        }

        public event ublOnizlemeCompletedEventHandler ublOnizlemeCompleted
        {
            add { jho += value; }
            remove { jho -= value; }
        }

        /// <summary>
        /// Subscribing to one event never touches another's field, so erpBilgileriBelirleCompleted
        /// handlers stay only in jhp.
        /// </summary>
        public event erpBilgileriBelirleCompletedEventHandler erpBilgileriBelirleCompleted
        {
            add { jhp += value; }
            remove { jhp -= value; }
        }

        public event gelenTasinanBelgeleriIndirCompletedEventHandler gelenTasinanBelgeleriIndirCompleted
        {
            add { jhq += value; }
            remove { jhq -= value; }
        }

        public event gidenTasinanBelgeleriIndirCompletedEventHandler gidenTasinanBelgeleriIndirCompleted
        {
            add { jhr += value; }
            remove { jhr -= value; }
        }

        public event gelenIrsaliyeleriArsiveKaldirCompletedEventHandler gelenIrsaliyeleriArsiveKaldirCompleted
        {
            add { jhs += value; }
            remove { jhs -= value; }
        }

        public event gidenIrsaliyeleriArsiveKaldirCompletedEventHandler gidenIrsaliyeleriArsiveKaldirCompleted
        {
            add { jht += value; }
            remove { jht -= value; }
        }

        public event gidenBelgeTutarBilgileriSorgulaCompletedEventHandler gidenBelgeTutarBilgileriSorgulaCompleted
        {
            add { jhu += value; }
            remove { jhu -= value; }
        }

        public event gelenBelgeTutarBilgileriSorgulaCompletedEventHandler gelenBelgeTutarBilgileriSorgulaCompleted
        {
            add { jhv += value; }
            remove { jhv -= value; }
        }

        /// <summary>
        /// Two events may share handler methods only if both delegate types accept the same
        /// signature; each event still keeps its own copy in its field.
        /// </summary>
        public event faturaMailGonderCompletedEventHandler faturaMailGonderCompleted
        {
            add { jhw += value; }
            remove { jhw -= value; }
        }

        public event irsaliyeMailGonderCompletedEventHandler irsaliyeMailGonderCompleted
        {
            add { jhx += value; }
            remove { jhx -= value; }
        }

        public event yolcuBeraberFaturaIptalEtCompletedEventHandler yolcuBeraberFaturaIptalEtCompleted
        {
            add { jhy += value; }
            remove { jhy -= value; }
        }

        /// <summary>
        /// With no subscribers jhz is null, so invoking that field directly without a null check
        /// would throw a NullReferenceException.
        /// </summary>
        public event belgelerAlindiEntegrasyonSiparisNoGuncelleCompletedEventHandler belgelerAlindiEntegrasyonSiparisNoGuncelleCompleted
        {
            add { jhz += value; }
            remove { jhz -= value; }
        }
    }
}
