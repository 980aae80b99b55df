using selveLin.eFaturaService;
using selveLin.UserService;
using System;
using System.ServiceModel;
using System.Web.Services.Protocols;
using System.Net;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using selveLin.Dtos;

namespace selveLin.Classes
{
	[ServiceBehavior(IncludeExceptionDetailInFaults = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class EfeService443 : IEfeService443
    {
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		csXmlOnizlemeResponse IEfeService443.csXmlOnizleme(csXmlOnizlemeRequest request)
		{
			Logger.WriteLineHistory("443 csXmlOnizleme request geldi.", "");
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeXmlOnizleme = service_.csXmlOnizleme(
				request.vergiTcKimlikNo, 
				request.belgeVersiyon,
				request.veri,
				request.belgeFormati,
				request.xsltAdi,
				request.belgeTuru
			);

			return new csXmlOnizlemeResponse() { 
				@return = belgeXmlOnizleme
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		belgeGonderExtResponse IEfeService443.belgeGonderExt(belgeGonderExtRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeOid = service_.belgeGonderExt(request.parametreler);

			return new belgeGonderExtResponse()
			{
				belgeOid = belgeOid
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		belgeGonderResponse IEfeService443.belgeGonder(belgeGonderRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeOid = service_.belgeGonder(
				request.vergiTcKimlikNo,
				request.belgeTuru,
				request.belgeNo,
				request.veri,
				request.belgeHash,
				request.mimeType,
				request.belgeVersiyon
			);

			return new belgeGonderResponse()
			{
				belgeOid = belgeOid
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlResponse IEfeService443.gelenBelgeleriAl(gelenBelgeleriAlRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAl(
				request.vergiTcKimlikNo,
				request.sonAlinanBelgeSiraNumarasi,
				request.belgeTuru
			);

			return new gelenBelgeleriAlResponse()
			{
				@return = gelenler
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlExtResponse IEfeService443.gelenBelgeleriAlExt(gelenBelgeleriAlExtRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAlExt(request.parametreler);

			return new gelenBelgeleriAlExtResponse()
			{
				@return = gelenler
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlExt2Response IEfeService443.gelenBelgeleriAlExt2(gelenBelgeleriAlExt2Request request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAlExt2(
				request.vergiTcKimlikNo,
				request.belgeTuru,
				request.parametreler
			);

			return new gelenBelgeleriAlExt2Response()
			{
				@return = gelenler
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriIndirResponse IEfeService443.gelenBelgeleriIndir(gelenBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gelenBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeTuru,
				request.belgeFormati
			);

			return new gelenBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenTasinanBelgeleriIndirResponse IEfeService443.gelenTasinanBelgeleriIndir(gelenTasinanBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gelenTasinanBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeFormati
			);

			return new gelenTasinanBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		kayitliKullaniciListeleExtendedResponse IEfeService443.kayitliKullaniciListeleExtended(kayitliKullaniciListeleExtendedRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.kayitliKullaniciListeleExtended(request.urun, request.gecmisEklensin, true);

			return new kayitliKullaniciListeleExtendedResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		efaturaKullaniciListesiResponse IEfeService443.efaturaKullaniciListesi(efaturaKullaniciListesiRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.efaturaKullaniciListesi(request.vergiTcKimlikNoListesi);

			return new efaturaKullaniciListesiResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenBelgeleriIndirResponse IEfeService443.gidenBelgeleriIndir(gidenBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gidenBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.belgeOidListesi,
				request.belgeTuru,
				request.belgeFormati
			);

			return new gidenBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenTasinanBelgeleriIndirResponse IEfeService443.gidenTasinanBelgeleriIndir(gidenTasinanBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gidenTasinanBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeFormati
			);

			return new gidenTasinanBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenBelgeDurumSorgulaResponse IEfeService443.gidenBelgeDurumSorgula(gidenBelgeDurumSorgulaRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var cevap = service_.gidenBelgeDurumSorgula(request.vergiTcKimlikNo, request.belgeOid);
			return new gidenBelgeDurumSorgulaResponse()
			{
				@return = cevap
			};
		}


		public selveLin.eFaturaService.connectorService eFaturaServisGetir()
		{
			var headers = OperationContext.Current.IncomingMessageHeaders;
			var userName = string.Empty;
			var password = string.Empty;
			var wsseNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
				
			var headerPos = headers.FindHeader("Security", wsseNs);
			if(headerPos != -1)
			{
				var headerRdr = headers.GetReaderAtHeader(headerPos);
				var header = headerRdr.ReadOuterXml();
				var wsseDoc = new XmlDocument();
				wsseDoc.Load(new StringReader(header));
						
				var namespaceMgr = new XmlNamespaceManager(wsseDoc.NameTable);
				namespaceMgr.AddNamespace("wsse", wsseNs);
				
				var userToken = wsseDoc.SelectSingleNode("//wsse:Security/wsse:UsernameToken", namespaceMgr);
				userName = userToken.SelectSingleNode("wsse:Username", namespaceMgr).InnerText;
				password = userToken.SelectSingleNode("wsse:Password", namespaceMgr).InnerText;
			}
			
            var userService_ = new selveLin.UserService.userService();
            var service_ = new connectorService();

            userService_.CookieContainer = new CookieContainer();
			service_.CookieContainer = userService_.CookieContainer;
		
			userService_.Url = "https://connector.efinans.com.tr/connector/ws/userService"; 
            service_.Url = "https://efaturaconnector.efinans.com.tr/connector/ws/connectorService";
		
			userService_.wsLogin(userName, password, "tr");
			
			service_.Timeout = Int32.MaxValue; // Time out değerini sistem max. değere alıyoruz.
		  
			return service_;
        }
    }

	[ServiceBehavior(IncludeExceptionDetailInFaults = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class EfeService8043 : IEfeService8043
    {
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		csXmlOnizlemeResponse IEfeService8043.csXmlOnizleme(csXmlOnizlemeRequest request)
		{
			Logger.WriteLineHistory("8043 csXmlOnizleme request geldi.", "");
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeXmlOnizleme = service_.csXmlOnizleme(
				request.vergiTcKimlikNo, 
				request.belgeVersiyon,
				request.veri,
				request.belgeFormati,
				request.xsltAdi,
				request.belgeTuru
			);

			return new csXmlOnizlemeResponse() { 
				@return = belgeXmlOnizleme
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		belgeGonderExtResponse IEfeService8043.belgeGonderExt(belgeGonderExtRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeOid = service_.belgeGonderExt(request.parametreler);

			return new belgeGonderExtResponse()
			{
				belgeOid = belgeOid
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		belgeGonderResponse IEfeService8043.belgeGonder(belgeGonderRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeOid = service_.belgeGonder(
				request.vergiTcKimlikNo,
				request.belgeTuru,
				request.belgeNo,
				request.veri,
				request.belgeHash,
				request.mimeType,
				request.belgeVersiyon
			);

			return new belgeGonderResponse()
			{
				belgeOid = belgeOid
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlResponse IEfeService8043.gelenBelgeleriAl(gelenBelgeleriAlRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAl(
				request.vergiTcKimlikNo,
				request.sonAlinanBelgeSiraNumarasi,
				request.belgeTuru
			);

			return new gelenBelgeleriAlResponse()
			{
				@return = gelenler
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlExtResponse IEfeService8043.gelenBelgeleriAlExt(gelenBelgeleriAlExtRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAlExt(request.parametreler);

			return new gelenBelgeleriAlExtResponse()
			{
				@return = gelenler
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlExt2Response IEfeService8043.gelenBelgeleriAlExt2(gelenBelgeleriAlExt2Request request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAlExt2(
				request.vergiTcKimlikNo,
				request.belgeTuru,
				request.parametreler
			);

			return new gelenBelgeleriAlExt2Response()
			{
				@return = gelenler
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriIndirResponse IEfeService8043.gelenBelgeleriIndir(gelenBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gelenBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeTuru,
				request.belgeFormati
			);

			return new gelenBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenTasinanBelgeleriIndirResponse IEfeService8043.gelenTasinanBelgeleriIndir(gelenTasinanBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gelenTasinanBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeFormati
			);

			return new gelenTasinanBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		kayitliKullaniciListeleExtendedResponse IEfeService8043.kayitliKullaniciListeleExtended(kayitliKullaniciListeleExtendedRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.kayitliKullaniciListeleExtended(request.urun, request.gecmisEklensin, true);

			return new kayitliKullaniciListeleExtendedResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		efaturaKullaniciListesiResponse IEfeService8043.efaturaKullaniciListesi(efaturaKullaniciListesiRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.efaturaKullaniciListesi(request.vergiTcKimlikNoListesi);

			return new efaturaKullaniciListesiResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenBelgeleriIndirResponse IEfeService8043.gidenBelgeleriIndir(gidenBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gidenBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.belgeOidListesi,
				request.belgeTuru,
				request.belgeFormati
			);

			return new gidenBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenTasinanBelgeleriIndirResponse IEfeService8043.gidenTasinanBelgeleriIndir(gidenTasinanBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gidenTasinanBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeFormati
			);

			return new gidenTasinanBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenBelgeDurumSorgulaResponse IEfeService8043.gidenBelgeDurumSorgula(gidenBelgeDurumSorgulaRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var cevap = service_.gidenBelgeDurumSorgula(request.vergiTcKimlikNo, request.belgeOid);
			return new gidenBelgeDurumSorgulaResponse()
			{
				@return = cevap
			};
		}

		public selveLin.eFaturaService.connectorService eFaturaServisGetir()
		{
			var headers = OperationContext.Current.IncomingMessageHeaders;
			var userName = string.Empty;
			var password = string.Empty;
			var wsseNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
				
			var headerPos = headers.FindHeader("Security", wsseNs);
			if(headerPos != -1)
			{
				var headerRdr = headers.GetReaderAtHeader(headerPos);
				var header = headerRdr.ReadOuterXml();
				var wsseDoc = new XmlDocument();
				wsseDoc.Load(new StringReader(header));
						
				var namespaceMgr = new XmlNamespaceManager(wsseDoc.NameTable);
				namespaceMgr.AddNamespace("wsse", wsseNs);
				
				var userToken = wsseDoc.SelectSingleNode("//wsse:Security/wsse:UsernameToken", namespaceMgr);
				userName = userToken.SelectSingleNode("wsse:Username", namespaceMgr).InnerText;
				password = userToken.SelectSingleNode("wsse:Password", namespaceMgr).InnerText;
			}
			
            var userService_ = new selveLin.UserService.userService();
            var service_ = new connectorService();

            userService_.CookieContainer = new CookieContainer();
			service_.CookieContainer = userService_.CookieContainer;
			
			userService_.Url = "https://erpefaturatest.cs.com.tr:8043/efatura/ws/userService"; 
            service_.Url = "https://erpefaturatest.cs.com.tr:8043/efatura/ws/connectorService";
			
			userService_.wsLogin(userName, password, "tr");
			
			service_.Timeout = Int32.MaxValue; // Time out değerini sistem max. değere alıyoruz.
		  
			return service_;
        }
    }

	[ServiceBehavior(IncludeExceptionDetailInFaults = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class EfeService8443 : IEfeService8443
    {
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		csXmlOnizlemeResponse IEfeService8443.csXmlOnizleme(csXmlOnizlemeRequest request)
		{
			Logger.WriteLineHistory("8443 csXmlOnizleme request geldi.", "");
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeXmlOnizleme = service_.csXmlOnizleme(
				request.vergiTcKimlikNo, 
				request.belgeVersiyon,
				request.veri,
				request.belgeFormati,
				request.xsltAdi,
				request.belgeTuru
			);

			return new csXmlOnizlemeResponse() { 
				@return = belgeXmlOnizleme
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		belgeGonderExtResponse IEfeService8443.belgeGonderExt(belgeGonderExtRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeOid = service_.belgeGonderExt(request.parametreler);

			return new belgeGonderExtResponse()
			{
				belgeOid = belgeOid
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		belgeGonderResponse IEfeService8443.belgeGonder(belgeGonderRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var belgeOid = service_.belgeGonder(
				request.vergiTcKimlikNo,
				request.belgeTuru,
				request.belgeNo,
				request.veri,
				request.belgeHash,
				request.mimeType,
				request.belgeVersiyon
			);

			return new belgeGonderResponse()
			{
				belgeOid = belgeOid
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlResponse IEfeService8443.gelenBelgeleriAl(gelenBelgeleriAlRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAl(
				request.vergiTcKimlikNo,
				request.sonAlinanBelgeSiraNumarasi,
				request.belgeTuru
			);

			return new gelenBelgeleriAlResponse()
			{
				@return = gelenler
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlExtResponse IEfeService8443.gelenBelgeleriAlExt(gelenBelgeleriAlExtRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAlExt(request.parametreler);

			return new gelenBelgeleriAlExtResponse()
			{
				@return = gelenler
			};
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriAlExt2Response IEfeService8443.gelenBelgeleriAlExt2(gelenBelgeleriAlExt2Request request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var gelenler = service_.gelenBelgeleriAlExt2(
				request.vergiTcKimlikNo,
				request.belgeTuru,
				request.parametreler
			);

			return new gelenBelgeleriAlExt2Response()
			{
				@return = gelenler
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenBelgeleriIndirResponse IEfeService8443.gelenBelgeleriIndir(gelenBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gelenBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeTuru,
				request.belgeFormati
			);

			return new gelenBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gelenTasinanBelgeleriIndirResponse IEfeService8443.gelenTasinanBelgeleriIndir(gelenTasinanBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gelenTasinanBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeFormati
			);

			return new gelenTasinanBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		kayitliKullaniciListeleExtendedResponse IEfeService8443.kayitliKullaniciListeleExtended(kayitliKullaniciListeleExtendedRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.kayitliKullaniciListeleExtended(request.urun, request.gecmisEklensin, true);

			return new kayitliKullaniciListeleExtendedResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		efaturaKullaniciListesiResponse IEfeService8443.efaturaKullaniciListesi(efaturaKullaniciListesiRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.efaturaKullaniciListesi(request.vergiTcKimlikNoListesi);

			return new efaturaKullaniciListesiResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenBelgeleriIndirResponse IEfeService8443.gidenBelgeleriIndir(gidenBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gidenBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.belgeOidListesi,
				request.belgeTuru,
				request.belgeFormati
			);

			return new gidenBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenTasinanBelgeleriIndirResponse IEfeService8443.gidenTasinanBelgeleriIndir(gidenTasinanBelgeleriIndirRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var indirilen = service_.gidenTasinanBelgeleriIndir(
				request.vergiTcKimlikNo,
				request.ettnler,
				request.belgeFormati
			);

			return new gidenTasinanBelgeleriIndirResponse()
			{
				@return = indirilen
			};
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		gidenBelgeDurumSorgulaResponse IEfeService8443.gidenBelgeDurumSorgula(gidenBelgeDurumSorgulaRequest request)
		{
			eFaturaService.connectorService service_ = eFaturaServisGetir();

			var cevap = service_.gidenBelgeDurumSorgula(request.vergiTcKimlikNo, request.belgeOid);
			return new gidenBelgeDurumSorgulaResponse()
			{
				@return = cevap
			};
		}

		public selveLin.eFaturaService.connectorService eFaturaServisGetir()
		{
			var headers = OperationContext.Current.IncomingMessageHeaders;
			var userName = string.Empty;
			var password = string.Empty;
			var wsseNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
				
			var headerPos = headers.FindHeader("Security", wsseNs);
			if(headerPos != -1)
			{
				var headerRdr = headers.GetReaderAtHeader(headerPos);
				var header = headerRdr.ReadOuterXml();
				var wsseDoc = new XmlDocument();
				wsseDoc.Load(new StringReader(header));
						
				var namespaceMgr = new XmlNamespaceManager(wsseDoc.NameTable);
				namespaceMgr.AddNamespace("wsse", wsseNs);
				
				var userToken = wsseDoc.SelectSingleNode("//wsse:Security/wsse:UsernameToken", namespaceMgr);
				userName = userToken.SelectSingleNode("wsse:Username", namespaceMgr).InnerText;
				password = userToken.SelectSingleNode("wsse:Password", namespaceMgr).InnerText;
			}
			
            var userService_ = new selveLin.UserService.userService();
            var service_ = new connectorService();

            userService_.CookieContainer = new CookieContainer();
			service_.CookieContainer = userService_.CookieContainer;
			
			userService_.Url = "https://erpefaturatest.cs.com.tr:8443/efatura/ws/userService"; 
            service_.Url = "https://erpefaturatest.cs.com.tr:8443/efatura/ws/connectorService";
			
			userService_.wsLogin(userName, password, "tr");
			
			service_.Timeout = Int32.MaxValue; // Time out değerini sistem max. değere alıyoruz.
		  
			return service_;
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="csXmlOnizleme", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class csXmlOnizlemeRequest
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string vergiTcKimlikNo;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeVersiyon;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=2)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
		public byte[] veri;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=3)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeFormati;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=4)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string xsltAdi;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=5)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string belgeTuru;
		
		public csXmlOnizlemeRequest()
		{
		}
		
		public csXmlOnizlemeRequest(string vergiTcKimlikNo, string belgeVersiyon, byte[] veri, string belgeFormati, string xsltAdi, string belgeTuru)
		{
			this.vergiTcKimlikNo = vergiTcKimlikNo;
			this.belgeVersiyon = belgeVersiyon;
			this.veri = veri;
			this.belgeFormati = belgeFormati;
			this.xsltAdi = xsltAdi;
			this.belgeTuru = belgeTuru;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="csXmlOnizlemeResponse", WrapperNamespace="http://service.connector.uut.cs.com.tr/", IsWrapped=true)]
	public partial class csXmlOnizlemeResponse
	{
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.connector.uut.cs.com.tr/", Order=0)]
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
		public byte[] @return;
		
		public csXmlOnizlemeResponse()
		{
		}
		
		public csXmlOnizlemeResponse(byte[] @return)
		{
			this.@return = @return;
		}
	}
}
