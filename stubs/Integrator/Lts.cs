// Stand-in for the licence server (LTS) beside the e-document integrator's web services: it always
// refuses. Login answers false with no session; every other operation answers a SOAP fault. The
// program's licence and registration checks therefore stay closed.
using System.Xml.Linq;

namespace Integrator;

static class Lts
{
    static readonly XNamespace Ns = "http://tempuri.org/";

    public static XElement Cevapla(XElement op)
    {
        if (op.Name.LocalName == "Login")
            return new XElement(Ns + "LoginResponse", new XElement(Ns + "LoginResult", "false"));
        throw new SoapFault("Lisans sunucusu isteği reddetti: " + op.Name.LocalName);
    }
}
