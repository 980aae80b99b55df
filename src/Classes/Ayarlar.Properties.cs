namespace selveLin.Classes
{
	using System.Linq;
	using NetOpenX50;

	/// <summary>
	/// Uygulama ayarlarını içeren statik sınıf.
	/// Bu sınıf içerisine tüm uygulama ayarlarını içeren özellikler eklenmiştir.
	/// Bu özellikler genelde <see cref="System.Configuration.ApplicationSettingsBase"/> den alınan değerlere dönüştürülerek kod geneli boyunca ayarlara erişimi daha kolay hale getirmek için.
	/// </summary>
	public static partial class Ayarlar
	{
		/// <summary>
		/// Efatura xml'leri üzerinden lanraVoa gönderilmek istenen çkış tarihi için kullanılacaktır.
		/// Çıkış sayfasında "Tarihi Bul" butonuna basıldığında okunan gün, ay ve yıl bilgilerini birleştirirken kullanılacaktır.
		/// Kullanılan Parametreler;
		/// gg = gün numarası
		/// aa = ay numarası
		/// ss = yıl numarası
		/// gggg = gün ismi (Mesela bu gün Salı)
		/// aaaa = ay ismi (mesela Temmuz)
		/// ssss = yıl
		/// </summary>
		public static string KonnektorTarihFormati;

		/// <summary>
		/// Static field, so one value is shared by every form and thread in the process. It stays
		/// null until something assigns it, and readers must not assume it was filled in at
		/// startup.
		/// </summary>
		public static string uygulamaAdi;

		/// <summary>
		/// Null until assigned. Any path built from it before assignment gets a null segment, so
		/// set it before building file or folder paths.
		/// </summary>
		public static string uygulamaKlasorYolu;

		/// <summary>
		/// Null until assigned, like the other path fields. Kept apart from the application folder,
		/// so the two can point to different places.
		/// </summary>
		public static string efeSistemKlasorYolu;

		/// <summary>
		/// Plain string that is never parsed here. Any version comparison depends on how the caller
		/// formats it.
		/// </summary>
		public static string uygulamaVersiyonu;

		/// <summary>
		/// Shared static reference of type Sirket from NetOpenX50. It starts as null, so check it
		/// before use.
		/// </summary>
		public static Sirket sirket;

		/// <summary>
		/// Shared static Kernel reference from NetOpenX50. It starts as null, and every caller sees
		/// the same instance.
		/// </summary>
		public static Kernel kernel;

		/// <summary>
		/// Set to null explicitly, which is also the default for a static reference field. Callers
		/// must check for null before they use it.
		/// </summary>
		public static UnityObjects.UnityApplication unityApp = null;

		/// <summary>
		/// Null until assigned. Code that picks a culture or resource from it has to handle null.
		/// </summary>
		public static string Language;

		/// <summary>
		/// Null until assigned. Kept as a string, so a wrong value is not caught at compile time.
		/// </summary>
		public static string SilverTheme;

		/// <summary>
		/// Bu alanda hatalı indirim oran/tutarlarına rağmen kalan indirim oran/tutarlarını artık KONNEKTOR.MDB içindeki XSLT dosyasında aramayacağız;
		/// genel bir sabit tespit edip projenin source kodlarında bunu arayacağız;
		/// böylece herhangi bir müşteri için özel hatalı indirim senaryoları uygulamaya nakşettiğimizde clientCLASSES.MDB yi güncel olanla değiştirmek gereksinimini hissetmeyeceğiz.
		/// </summary>
		public static string IndirimleriNotAlaninaOzelKarakterleYazanVknler;

		/// <summary>
		/// LOGO karakter sınırına neden olan karakterleri müşterilerimizin kaldirilmayacagi sifirlarini yazdığı alandır
		/// </summary>
		public static string BasindakiSifirlarinKaldirilmayacagiVknler;

		/// <summary>
		/// Null until assigned. It sits next to the other VKN list fields, which are also plain
		/// strings, so any separator or format rule lives in the code that reads them.
		/// </summary>
		public static string IndirimleriNotAlaninaYazanVknler;

		/// <summary>
		/// Müşterilerin kayıtsız sıfırlarının bazıları kaldırılırken bazılarının kaldırılmamasını sağalayan alandır.
		/// </summary>
		public static string SonundakiSifirlarinKaldirilmayacagiVknler;

		/// <summary>
		/// Faturalar günceller butonu aktif edildiğinde faturalar otomatik olarak belli aralıklarla makinada xml indirmek için kullanılır.
		/// Elle indirmek için deaktif olmalı
		/// </summary>
		public static bool FaturalariOtomatikGuncellemeAktifMi;

		/// <summary>
		/// Giden Faturaları Güncelleme Otomatiğini bu ayara göre aktif yada deaktif edecek parametredir.
		/// </summary>
		public static bool GidenFaturalariGuncellemeAktifMi;

		/// <summary>
		/// Gelen Faturaları Güncelleme Otomatiğini bu ayara göre aktif yada deaktif edecek parametredir.
		/// </summary>
		public static bool GelenFaturalariGuncellemeAktifMi;

		/// <summary>
		/// Fatura güncelleme işleminin belirtilen saniye aralıklarla tekrar tekrar denemesini
		/// ve XML üzerindeki bilgileri ERP ye yama işleminin belirtilen saniye aralıklarla tekrar etmesini sağlar
		/// </summary>
		public static int InvoiceSyncTimerInSeconds;

		/// <summary>
		/// Otomatik eFatura ve eArsiv XML'lerinden erp ye faturalarını aktarma işlemi aktif oldugunda 
		/// birincisi capsedeki gibi gözüksün ikincisi de caps ile başlasın olarak yerlere gidecek yani olay tam ters olacak
		/// </summary>
		public static bool EfaturaVeEarsivBirlikteKullanilsin;

		/// <summary>
		/// Defaults to false, so no message boxes appear during seller sync unless it is set.
		/// </summary>
		public static bool ShowMessageBoxWhileInvoiceSellerSync;

		/// <summary>
		/// Defaults to false, so printed invoices are not marked as read unless it is set.
		/// </summary>
		public static bool FaturaYazdirildiktanSonraOkunduOlarakIsaretlensinMi;

		/// <summary>
		/// Defaults to 0. Code that uses it as a timer interval has to treat 0 as a special case,
		/// because a zero interval is not a usable period.
		/// </summary>
		public static int AutoDeleteTmpFileTimerInSeconds;

		/// <summary>
		/// son güncelleme zamanı aşağıdan bakılır
		/// </summary>
		public static int LastModifiedTimeInMinutes;

		/// <summary>
		/// Defaults to false. The dispatch number is then not used as the document number unless it
		/// is set.
		/// </summary>
		public static bool DespatchNoIsDocumentNo;

		/// <summary>
		/// Null until assigned. It is kept apart from the per-document ERP user names.
		/// </summary>
		public static string WebserviceKullaniciAdi;

		/// <summary>
		/// Held in memory as a plain static string for the life of the process.
		/// </summary>
		public static string WebserviceKullaniciSifresi;

		#region LOGO ACILIYOR

		/// <summary>
		/// LOGO için gün / ay ve yıl arasi ......noktalar
		/// </summary>
		public static string LogoTarihAyiraci;

		/// <summary>
		/// LOGO için tarih formatı dd-MM-yyyy
		/// </summary>
		public static string LogoFaturaTarihFormati;

		/// <summary>
		/// Logoya gidilmek istenirse 3 harfli özel kod 
		/// </summary>
		public static string LogoOzelKod;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ile 5 arasında yetki kodu
		/// </summary>
		public static string LogoYetkiKodu;

		/// <summary>
		/// logo firmaya fatura basılacağı zaman hangi depodan çıkacaksa onun numarası
		/// </summary>
		public static string LogoDepoNumarasi;

		/// <summary>
		/// xmller C:\Konnektor\TabLOGO\Logo2010\EFaturaX50Konnektor\bin içine atılıyor
		/// </summary>
		public static string LogoXmlininCikarilacagiDosyaYolu;

		/// <summary>
		/// LOGO TIGER 3 için Fatura gönderilirken SORUMLULUK MERKEZİ bilgisi olarak kullanılacaktır.
		/// </summary>
		public static string LogoIsYeri;

		/// <summary>
		/// LOGO TIGER 3 için Fatura gönderiliken BÖLÜM NUMARASI olarak kullanılacaktır.
		/// </summary>
		public static string LogoBolum;

		/// <summary>
		/// LOGO TIGER 3 için Fatura gönderilirken KAYNAK olarak kullanılacaktır.
		/// </summary>
		public static string LogoFabrikaNumarasi;

		/// <summary>
		/// Defaults to false, so the XML export path for the accounting system stays off unless it
		/// is set.
		/// </summary>
		public static bool LogoFaturalariXmlOlarakAktar;

		/// <summary>
		/// Defaults to false. It is a flag, not the warehouse code itself; that code is held in
		/// LogoDepoNumarasi.
		/// </summary>
		public static bool LogoTanimliDepoKodu;

		#endregion

		#region EFATURA

		/// <summary>
		/// Bu alana hangiFirma == "LOGO" && EfaturaErpSQLConnectionString == "0" dersek Konnektor.Mdb içindeki bilgileri çekermiş(sadece LOGO için)
		/// </summary>
		public static string EfaturaErpSQLConnectionString;

		/// <summary>
		/// mysql,mssql gibi farklı driverları kullanmak için bu alana tanım girilmesi gereklidir
		/// Örneğin INTEGRASYON/ENTEGRASYON/LINK/BAGLANTI ERP_CONNECTION_STRING=mssql
		/// </summary>
		public static string EfaturaDsnDriver;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EfaturaSunucuAdresi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EfaturaVeritabaniAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EfaturaPortNumarasi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EfaturaAgKitapligi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EfaturaGuvenlikTuru;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EfaturaVeritabaniKullaniciAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EfaturaVeritabaniKullaniciSifre;

		/// <summary>
		/// Firmanızın logo da tanımlı firma kodu girilmelidir
		/// ERP firma kodu Logo için 0'dan Başlayan firma sayý sýrasý ile 1'e kadar artan firma ref deðeri girilir.
		/// </summary>
		public static string EfaturaFirmaKodu;

		/// <summary>
		/// ERP dönem kodu Logo için Muhasebe modüküne ödüncü sağlanacak tarihleri kapsayan 1' e kadar artan dönem, 0'dan baþlayan firma muhasbe dönem sýra ref deðeri girilir.
		/// </summary>
		public static string EfaturaDonemKodu;

		/// <summary>
		/// ERP türü Logo için 6 ya da 16 olarak girilmelidir
		/// </summary>
		public static string EfaturaErpKodu;

		/// <summary>
		/// KODLAMA YAPILMAYACAK SADECE TANIM ALANI
		/// </summary>
		public static string EfaturaErpAdi;

		/// <summary>
		/// "ERP Versiyonu Logo için Versiyon bilgisi mikroda : 14 , netsis de : 8 (TANIM ALANI)"
		/// </summary>
		public static string EfaturaErpVersiyon;

		/// <summary>
		/// Logoya gidilmek istenirse 
		/// </summary>
		public static string EfaturaErpTarihFormati;

		/// <summary>
		/// Logo için Okunacak Faturaların konnektörün çıkaracağı efatura xml ve xslt ve logo geçici dosya konumu (ör x:\XmlKlasörü gibi).
		/// </summary>
		public static string EfaturaGonderilecekFaturaXmlKlasorYolu;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise form konnektörün belirlediği fatura numarasını görsün 0 ise Logonun belirlediği fatura numarasını görsün 
		/// </summary>
		public static bool EfaturaFaturaNumaralariniKonnektorAyarlasin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise parametredeki serileri erpden çek 0 ise parametredeki serileri form'dan çek 
		/// </summary>
		public static bool EfaturaSeriTakibiErpdenAlinsin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise "1" , 0 ise "0" olarak tanımlanması gerekir.Fatura numaraları konnektörün belirlemiş olduğu numara ile aktarılacağı zaman 
		/// faturanın arka tarihli olmasına izin verecek bir işarettir.
		/// </summary>
		public static bool EfaturaGecmiseDonukFaturaNumarasiVermeAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse 1 olursa çoklu dizayn özelliği ile faturaları aktarır.Deðiþken 
		/// stok bilgileri aktarırken deposevk.xslt içindeki erpTarihFormati otomatik olarak giriþ tarihini kestirip geçmiþ tarihli fatura olup 
		/// olmama dolayýsý ile çoklu dizayn aktif olur olmaz. 1 olursa arka tarihli her fatura id si aktarýmýnda çoklu dizayn dizaynýna eþle-
		/// nir, ki sadece stok (deposevk.xslt) ve hizmet faturasý (InvoiceServiceDetailTemplate.xslt) için geçerlidir.
		/// </summary>
		public static bool EfaturaCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse gecmiseDonukFaturaNumarasiVermeAktif = 0 ve cokluDizaynKullanimAktif 
		/// = 1 ise, stok faturası aktarırken evet sorusuna basıldığı zaman geçmiş tarihli bir fatura ile fatura aktarım ekranına giren,
		/// (mesela firması şu anda deposevk.xslt içinde çoklu dizayn var ama o anki tarih 23-Nisan-2012'den büyük olduğu için fatura ERP'ye aktarılırken 
		/// fatura dizaynı tam mü yoksa çoklu dizayn mı ihtiyacını ekranda o anki tarihe göre gösteriyorsa ve çoklu dizayn aktif olsa dahi geçmiş tarihli fatura olduğu için tam dizayndan göstermeyi onar-
		/// dığı zaman 1 yapılınca firma geçmişe dönük olsun veya olmasın tüm faturaları çoklu dizayn olarak görmek istediği için, çoklu dizayn
		/// chekboxını 0 da olsa gösterir.
		/// </summary>
		public static bool EfaturaGecmiseDonukCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Efatura'nın konnektoru indirimi hesaplıyor aktif edilirse ilk yuvarlamada sıkıntı varsa '0' yapılırsa ve keyFields '' dersek indirim faturadan hesaplanıyor.
		/// Linkler farklı olduğu için firmalar arası fark etmektedir. Linke göre komple indirim onları hesaplayacak ne istediklerini nereye yazılmasını gösterecekler'0' dersek KeyFields '' dersek hesaplama razılasın demiş olmuyor. Hesaplama size bırakılmıyor. Manuel yapılıyor.
		/// '1' dersek KeyFields '' ise 1.KatsayıFaturadan veriliyor ve hesaplama siz yapın demek oluyor.
		/// '1' dersek KeyFields 'xxx' ise indirim keyfields göre indirim deðiþkeni kendi deðiþkeni olarak ekliyor.Hesaplama size bırakılmıyor.
		/// Hesaplama size býrakýlmýþ oalyr.Bu firmaya özel fonksiyon bu senaryoyu yapýyor ve xml'ye hesaplatýyor.
		/// Bu linke gönderen bir firma hesaplıyor manasýna gelir.
		/// </summary>
		public static bool EfaturaIndirimleriKonnektorHesaplasin;

		/// <summary>
		/// 1.KDV,2.KDV ve 3.KDV Oranlarý ile tutarlarý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EfaturaVergilerErpdenAlinsin;

		/// <summary>
		/// Mal hizmet tutarý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EfaturaMalHizmetTutariErpdenAlinsin;

		/// <summary>
		/// Mal hizmet toplamý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EfaturaMalHizmetToplamTutariErpdenAlinsin;

		/// <summary>
		/// Toplam iskonto erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EfaturaToplamIskontoErpdenAlinsin;

		/// <summary>
		/// Vergiler dahil toplam tutar erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EfaturaVergilerDahilToplamTutarErpdenAlinsin;

		/// <summary>
		/// Ödenecek tutar erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EfaturaOdenecekTutarErpdenAlinsin;

		/// <summary>
		/// "1 ise okunan fatura benim kestiðim fatura mý kestirdiðim fatura mý diye bakacak. Eðer Kesiyorsa Kendi kendine faturalarý gönderecek 
		/// 0 ise Kendi kendine faturalarý göndermeye git ama kendi istediðini gönder keyfi ile yapýlýyor."
		/// </summary>
		public static bool eFaturalariOtomatikGondermeAktifMi;

		/// <summary>
		/// "Eðer 0 ise reddedilmiþ faturaýn hiç bir yeri güncellenmeyecek, Reddedilmiþ faturalar tablosu bilgileri doldurulur sadece. 
		/// Eðer 1 ise reddedilen e fatura erpye invAcces tablosuna bilgileri doldurulur, (efatura tablosundan bir üst tabloya aktarýlýr.) 
		/// sonra bunun bir sonraki tabloya (invoiecEinvoceAcces sona kadar)"
		/// </summary>
		public static bool EfaturaRedEdilenFaturalarErpyeAlinsin;

		/// <summary>
		/// "1.Ekrandaki oku'yan efatura xml dosyasýný erpdeki tablolara aktarý"
		/// </summary>
		public static bool EfaturalarinErpyeAktarilmasiAktifMi;

		/// <summary>
		/// parametredeki 'eSallaKartlarýnýCikar' ile ayný iþlemi görür, eðer 1 yaparsak Önizleme sonrasý evet denilen çýktý dizinindeki efatura, 
		/// earþiv xml'leri silinecek, 0 ise lüzum kalmamasýndan dolayý bir iþlem yapýlmaz
		/// </summary>
		public static bool EfaturaKayitliFaturalariCikar;

		/// <summary>
		/// " efatura notlarýnýn firmalarýn isteðine göre açýlma kapanmasýný parametre ile yöneten alan , bunlardan aktif edilmiþ olanlar artýk
		/// lanraVo Connect'te genel kullaným parametresi olarak deam edecek , her fatura için tek tek ayrý bir hareket yapýlýp ilgili listboxa mecbur
		/// kalýndýðý için Gerek kalmayacak"
		/// </summary>
		public static bool EfaturaIndirimlerNotAlaninaYazilsin;

		/// <summary>
		/// 'Web Serviceden Çekerken Notlara D.K TL gözükmesini istiyorsanýz (1 yapýn)' notu
		/// </summary>
		public static bool EfaturaNotAlaninaDovizliFaturalarinTlTutariYazilsin;

		/// <summary>
		/// Null until assigned. Only the e-invoice group has a project-code field; the other groups
		/// have no counterpart.
		/// </summary>
		public static string EfaturaErpProjeKodu;

		/// <summary>
		/// Bu alanda tanımlanan evrak serileri Logo araçlarý gibi ERP programý dýþardan genel sistem ayarlarýndan müdahale etmek istendiðinde
		/// konnektor bu seri lerde ERP programý Logo Araçlarý ile bir müdahale yada deðiþiklik yapýlmýþ olmasý durumunda Dekontlarý 
		/// otomatik numaralandýrmaya kestiði dekontlarý ERP deki dekont numaralarý ile otomatik düzenleyip doldururken Bu alaný kullanýr.
		/// </summary>
		public static string EfaturaErpDekontSeriNumarasi;
		/// <summary>
		/// Null until assigned. Each document group keeps its own copy, so changing one does not
		/// change the others.
		/// </summary>
		public static string EfaturaBarkodlanacakBilgiler;

		/// <summary>
		/// Hata iþareti olmadan yukarý yapýlan düzenlemelere raðmen faturalar tutmuyor ise bu alana 
		/// INVOICE.SOME_TOTALS.TAX_AMT/ENVELOPE.INVOICE.TAX_AMOUNT.VALUE <> KDV SAP FATURA/EIRSALIYE OLUÞTURMA EKRANINDAN HELAP TUTAR GELD BU MÜ ör:MAÝL ADRES
		/// ayraç karakteriyle birlikte 3 deðiþken girersek formda listbox'a gelen vkn'ler atlanan vkn listbox'nda görülür, programlý 
		/// olarak trigerlanan flagler aktif olsa dahide hareket etmez. ve bu tuttermeyen deðilde sadece listboxta override olarak görülür.
		/// </summary>
		public static string EfaturaTutarKontrolEdilmeyecekVknTcknler;

		/// <summary>
		/// Konnektorün Hangi ERP ye baðlýlýðýný ayarlayan parametre 0 "1 (Konnektor->ERPYE BAðLILIK MSSQL Olarak Ad Site Deðiþkeninden Gelir, 
		/// Ayrý Olarakda ESF Provider, StartaSoft gibi ERP'ler Ýle Sadece Connection Stringten Direk Baðlýlýk Kurabilir)"
		/// </summary>
		public static string EfaturaErpBaglantiTipi;

		/// <summary>
		/// ERP kullanıcı adi ADO connection class içinden SQLCONNECTOR karakterlerden sonra bu alan ile tüm SQL 
		/// linklerini değiştirebiliriz. Her bir ERP için benzersiz kodlama yapmaya kendimizi mecbur bırakmayız
		/// sadece parametre düzenlemekle ERP SQL bağlantiları değişebilir.
		/// </summary>
		public static string EfaturaErpKullaniciAdi;

		/// <summary>
		/// Paired with EfaturaErpKullaniciAdi. It is held as a plain static string for the life of
		/// the process.
		/// </summary>
		public static string EfaturaErpKullaniciSifre;

		/// <summary>
		/// "Gönderildiktensonra konnektörde kodlanan update sorgusu çalıştıracalak bu sorguda genellikle 
		/// EF_FAT_GIDEN_FATURA_XML_ analiz adý olarak kullanýlýr;
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 1 where VergiNumarasý = '{0}' and FaturaNo = '{1}'"
		/// </summary>
		public static string EfaturaGonderildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// "IptaledildiktensonraERPdeCalisacakSorgu[16-5]olarak analiz genelde GIDENFATURAXMLANALIZ olarak kullanýlmakta 
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 0 where VergiNumarasý = '{0}' and FaturaNo = '{1}'."
		/// </summary>
		public static string EfaturaIptalEdildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// Null until assigned. The e-archive, Emm, Esmm and e-dispatch groups each have their own
		/// number query, so each group is configured separately.
		/// </summary>
		public static string EfaturaErpFaturaNumarasiCekmeSorgusu;

		/// <summary>
		/// Null until assigned. Only the e-invoice group declares this query.
		/// </summary>
		public static string EfaturaErpPayPaydaCekmeSorgusu;

		/// <summary>
		/// Null until assigned. Only the e-invoice group declares a default warehouse name.
		/// </summary>
		public static string EfaturaErpVarsayilanDepoAdi;

		/// <summary>
		/// select IND from BLTIND where tip = 2 and (parametre({0}='~X~')) and (parametre({1}='~X~' or kod = '~Y~')) and (parametre({2}='~X~' or detay = '~Z~'))
		/// </summary>
		public static string EfaturaErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa;

		/// <summary>
		/// select isAlias from ticaricari where (parametre({0}='~X~')) and (parametre({1}='~X~' or ticariSchildKod='~Y~')) and (parametre({2}='~X~' or len(ticariAdsoyad) < 2))
		/// </summary>
		public static string EfaturaErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa;

		/// <summary>
		/// Null until assigned. Each group has its own copy, so the query set for e-invoice does
		/// not apply to the other groups.
		/// </summary>
		public static string EfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu;

		/// <summary>
		/// "Efatura mükellefiyetini kontrol edecek mikrodaki CariEfatura kolonudur
		/// select CariEfatura from CARIHESAP where CariKod = '{0}'"
		/// </summary>
		public static string EfaturaErpCariEfaturaMukellefiMiKosulu;

		/// <summary>
		/// Null until assigned. One of several e-invoice query strings that are configured
		/// separately per group.
		/// </summary>
		public static string EfaturaErpCariKartListesiSorgusu;

		/// <summary>
		/// Null until assigned. The Emm and Esmm groups have no counterpart for this query.
		/// </summary>
		public static string EfaturaErpCariBilgileriCekmeSorgusu;

		/// <summary>
		/// Null until assigned. Each document group holds its own insert-or-update query.
		/// </summary>
		public static string EfaturaErpCariEklemeYadaGuncellemeSorgusu;

		/// <summary>
		/// Logo bu alanı kullanmıyor OledbVergiDairesi kodu aşağıda görülmekte
		/// </summary>
		public static string EfaturaErpVergiSorgusu;

		/// <summary>
		/// Null until assigned. Only the e-invoice group declares a branch query in addition to the
		/// company-branch query.
		/// </summary>
		public static string EfaturaErpSubeSorgusu;

		/// <summary>
		/// Null until assigned. Every group has a company-branch query of its own.
		/// </summary>
		public static string EfaturaErpFirmaSubeSorgusu;

		/// <summary>
		/// select count(kod) from BLTVERGIDAIRESI where detay = '{0}' and kod = '{1}'
		/// </summary>
		public static string EfaturaErpSqlUyariKosulu;

		/// <summary>
		/// Firma V.D doðrulamak istiyorsa
		/// Doðrulanamayan Fatura Aktarýmý ERPye alýnmadý bu mesaj gösterilir ve efatura tabloâna aktarýlmadan flagler set edilir.
		/// </summary>
		public static string EfaturaErpSqlUyariMesaji;

		/// <summary>
		/// XML çekince faturalar earþivmi olarak çekilsin 0 olursa efatura olarak çekilsin 1 olursa (srvEArsivFatura.cs dosyasýndan almaktadýr) 
		/// InvoiceGetList kýsmýndaki fonksiyon çalýþtýrýlarak okunan xml'ler arþiv olarak algýlanýr.
		/// </summary>
		public static bool EfaturalarEarsivWebservicedenMiGetirilecek;

		/// <summary>
		/// Faturaları erpye alınca arşive kaldırsın mı
		/// </summary>
		public static bool EfaturalarAktarildiktanSonraArsiveKaldirilsinMi;

		/// <summary>
		/// Konnektörde "MuhasebeReferansKodu" alanını erp'deki invacc tablosuna ekle, kaydet butonuna basma
		/// </summary>
		public static bool EfaturaMuhasebeReferansKoduSecimiAktifMi;

		/// <summary>
		/// Gelen faturaları erpye alınırken irsaliye bilgisi erpde aransın mı
		/// </summary>
		public static bool EfaturaGelenFaturaErpyeAktarilirkenIrsaliyeAranacakMi;

		/// <summary>
		/// erpyee alınırken belge tipi aransın mı
		/// </summary>
		public static bool EfaturaErpyeAktarilirkenBelgeTipiAranacakMi;

		/// <summary>
		/// erpye aktarılırken depo aransın mı
		/// </summary>
		public static bool EfaturaErpyeAktarilirkenDepoAranacakMi;

		/// <summary>
		/// erpye aktarilirken muhasebe refereansli de aransin mi
		/// </summary>
		public static bool EfaturaErpyeAktarilirkenMuhasebeReferansKoduAranacakMi;

		/// <summary>
		/// gelen faturalar için iş akışı kullanılsın mı
		/// </summary>
		public static bool EfaturaGelenFaturalarIcinIsAkisiKullanilsinMi;

		/// <summary>
		/// fatura xmllerine EklentiDovizKuru adlı özel bir alan eklenirmi
		/// </summary>
		public static bool EfaturaFaturaXmllerineDovizKuruEklenecekMi;

		/// <summary>
		/// Despite the verb-like name, this is a field, not a method. It holds a string that is
		/// null until assigned.
		/// </summary>
		public static string ErpEfaturaProfiliniGuncellemeSorgusunuGetir;

		#endregion

		#region EARSIV

		/// <summary>
		/// Bu alana hangiFirma == "LOGO" && EfaturaErpSQLConnectionString == "0" dersek Konnektor.Mdb içindeki bilgileri çekermiş(sadece LOGO için)
		/// </summary>
		public static string EarsivErpSQLConnectionString;

		/// <summary>
		/// mysql,mssql gibi farklı driverları kullanmak için bu alana tanım girilmesi gereklidir
		/// Örneğin INTEGRASYON/ENTEGRASYON/LINK/BAGLANTI ERP_CONNECTION_STRING=mssql
		/// </summary>
		public static string EarsivDsnDriver;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EarsivSunucuAdresi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EarsivVeritabaniAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EarsivPortNumarasi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EarsivAgKitapligi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EarsivGuvenlikTuru;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EarsivVeritabaniKullaniciAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EarsivVeritabaniKullaniciSifre;

		/// <summary>
		/// Firmanızın logo da tanımlı firma kodu girilmelidir
		/// ERP firma kodu Logo için 0'dan Başlayan firma sayý sýrasý ile 1'e kadar artan firma ref deðeri girilir.
		/// </summary>
		public static string EarsivFirmaKodu;

		/// <summary>
		/// ERP dönem kodu Logo için Muhasebe modüküne ödüncü sağlanacak tarihleri kapsayan 1' e kadar artan dönem, 0'dan baþlayan firma muhasbe dönem sýra ref deðeri girilir.
		/// </summary>
		public static string EarsivDonemKodu;

		/// <summary>
		/// ERP türü Logo için 6 ya da 16 olarak girilmelidir
		/// </summary>
		public static string EarsivErpKodu;

		/// <summary>
		/// KODLAMA YAPILMAYACAK SADECE TANIM ALANI
		/// </summary>
		public static string EarsivErpAdi;

		/// <summary>
		/// "ERP Versiyonu Logo için Versiyon bilgisi mikroda : 14 , netsis de : 8 (TANIM ALANI)"
		/// </summary>
		public static string EarsivErpVersiyon;

		/// <summary>
		/// Logoya gidilmek istenirse 
		/// </summary>
		public static string EarsivErpTarihFormati;

		/// <summary>
		/// Logo için Okunacak Faturaların konnektörün çıkaracağı efatura xml ve xslt ve logo geçici dosya konumu (ör x:\XmlKlasörü gibi).
		/// </summary>
		public static string EarsivGonderilecekFaturaXmlKlasorYolu;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise form konnektörün belirlediği fatura numarasını görsün 0 ise Logonun belirlediği fatura numarasını görsün 
		/// </summary>
		public static bool EarsivFaturaNumaralariniKonnektorAyarlasin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise parametredeki serileri erpden çek 0 ise parametredeki serileri form'dan çek 
		/// </summary>
		public static bool EarsivSeriTakibiErpdenAlinsin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise "1" , 0 ise "0" olarak tanımlanması gerekir.Fatura numaraları konnektörün belirlemiş olduğu numara ile aktarılacağı zaman 
		/// faturanın arka tarihli olmasına izin verecek bir işarettir.
		/// </summary>
		public static bool EarsivGecmiseDonukFaturaNumarasiVermeAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse 1 olursa çoklu dizayn özelliği ile faturaları aktarır.Deðiþken 
		/// stok bilgileri aktarırken deposevk.xslt içindeki erpTarihFormati otomatik olarak giriþ tarihini kestirip geçmiþ tarihli fatura olup 
		/// olmama dolayýsý ile çoklu dizayn aktif olur olmaz. 1 olursa arka tarihli her fatura id si aktarýmýnda çoklu dizayn dizaynýna eþle-
		/// nir, ki sadece stok (deposevk.xslt) ve hizmet faturasý (InvoiceServiceDetailTemplate.xslt) için geçerlidir.
		/// </summary>
		public static bool EarsivCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse gecmiseDonukFaturaNumarasiVermeAktif = 0 ve cokluDizaynKullanimAktif 
		/// = 1 ise, stok faturası aktarırken evet sorusuna basıldığı zaman geçmiş tarihli bir fatura ile fatura aktarım ekranına giren,
		/// (mesela firması şu anda deposevk.xslt içinde çoklu dizayn var ama o anki tarih 23-Nisan-2012'den büyük olduğu için fatura ERP'ye aktarılırken 
		/// fatura dizaynı tam mü yoksa çoklu dizayn mı ihtiyacını ekranda o anki tarihe göre gösteriyorsa ve çoklu dizayn aktif olsa dahi geçmiş tarihli fatura olduğu için tam dizayndan göstermeyi onar-
		/// dığı zaman 1 yapılınca firma geçmişe dönük olsun veya olmasın tüm faturaları çoklu dizayn olarak görmek istediği için, çoklu dizayn
		/// chekboxını 0 da olsa gösterir.
		/// </summary>
		public static bool EarsivGecmiseDonukCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Efatura'nın konnektoru indirimi hesaplıyor aktif edilirse ilk yuvarlamada sıkıntı varsa '0' yapılırsa ve keyFields '' dersek indirim faturadan hesaplanıyor.
		/// Linkler farklı olduğu için firmalar arası fark etmektedir. Linke göre komple indirim onları hesaplayacak ne istediklerini nereye yazılmasını gösterecekler'0' dersek KeyFields '' dersek hesaplama razılasın demiş olmuyor. Hesaplama size bırakılmıyor. Manuel yapılıyor.
		/// '1' dersek KeyFields '' ise 1.KatsayıFaturadan veriliyor ve hesaplama siz yapın demek oluyor.
		/// '1' dersek KeyFields 'xxx' ise indirim keyfields göre indirim deðiþkeni kendi deðiþkeni olarak ekliyor.Hesaplama size bırakılmıyor.
		/// Hesaplama size býrakýlmýþ oalyr.Bu firmaya özel fonksiyon bu senaryoyu yapýyor ve xml'ye hesaplatýyor.
		/// Bu linke gönderen bir firma hesaplıyor manasýna gelir.
		/// </summary>
		public static bool EarsivIndirimleriKonnektorHesaplasin;

		/// <summary>
		/// 1.KDV,2.KDV ve 3.KDV Oranlarý ile tutarlarý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EarsivVergilerErpdenAlinsin;

		/// <summary>
		/// Mal hizmet tutarý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EarsivMalHizmetTutariErpdenAlinsin;

		/// <summary>
		/// Mal hizmet toplamý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EarsivMalHizmetToplamTutariErpdenAlinsin;

		/// <summary>
		/// Toplam iskonto erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EarsivToplamIskontoErpdenAlinsin;

		/// <summary>
		/// Vergiler dahil toplam tutar erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EarsivVergilerDahilToplamTutarErpdenAlinsin;

		/// <summary>
		/// Ödenecek tutar erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EarsivOdenecekTutarErpdenAlinsin;

		/// <summary>
		/// "1.Ekrandaki oku'yan efatura xml dosyasýný erpdeki tablolara aktarý"
		/// </summary>
		public static bool EarsivlerinErpyeAktarilmasiAktifMi;

		/// <summary>
		/// "1 ise okunan fatura benim kestiðim fatura mý kestirdiðim fatura mý diye bakacak. Eðer Kesiyorsa Kendi kendine faturalarý gönderecek 
		/// 0 ise Kendi kendine faturalarý göndermeye git ama kendi istediðini gönder keyfi ile yapýlýyor."
		/// </summary>
		public static bool eArsivFaturalariOtomatikGondermeAktifMi;

		/// <summary>
		/// parametredeki 'eSallaKartlarýnýCikar' ile ayný iþlemi görür, eðer 1 yaparsak Önizleme sonrasý evet denilen çýktý dizinindeki efatura, 
		/// earþiv xml'leri silinecek, 0 ise lüzum kalmamasýndan dolayý bir iþlem yapýlmaz
		/// </summary>
		public static bool EarsivKayitliFaturalariCikar;

		/// <summary>
		/// " efatura notlarýnýn firmalarýn isteðine göre açýlma kapanmasýný parametre ile yöneten alan , bunlardan aktif edilmiþ olanlar artýk
		/// lanraVo Connect'te genel kullaným parametresi olarak deam edecek , her fatura için tek tek ayrý bir hareket yapýlýp ilgili listboxa mecbur
		/// kalýndýðý için Gerek kalmayacak"
		/// </summary>
		public static bool EarsivIndirimlerNotAlaninaYazilsin;

		/// <summary>
		/// 'Web Serviceden Çekerken Notlara D.K TL gözükmesini istiyorsanýz (1 yapýn)' notu
		/// </summary>
		public static bool EarsivNotAlaninaDovizliFaturalarinTlTutariYazilsin;

		/// <summary>
		/// Faturaları erp'ye alınca arşive kaldırsın mı
		/// </summary>
		public static bool EarsivlerAktarildiktanSonraArsiveKaldirilsinMi;

		/// <summary>
		/// Null until assigned. It is kept separately from the e-invoice barcode setting.
		/// </summary>
		public static string EarsivBarkodlanacakBilgiler;

		/// <summary>
		/// Konnektorün Hangi ERP ye baðlýlýðýný ayarlayan parametre 0 "1 (Konnektor->ERPYE BAðLILIK MSSQL Olarak Ad Site Deðiþkeninden Gelir, 
		/// Ayrý Olarakda ESF Provider, StartaSoft gibi ERP'ler Ýle Sadece Connection Stringten Direk Baðlýlýk Kurabilir)"
		/// </summary>
		public static string EarsivErpBaglantiTipi;

		/// <summary>
		/// ERP kullanıcı adi ADO connection class içinden SQLCONNECTOR karakterlerden sonra bu alan ile tüm SQL 
		/// linklerini değiştirebiliriz. Her bir ERP için benzersiz kodlama yapmaya kendimizi mecbur bırakmayız
		/// sadece parametre düzenlemekle ERP SQL bağlantiları değişebilir.
		/// </summary>
		public static string EarsivErpKullaniciAdi;

		/// <summary>
		/// Paired with EarsivErpKullaniciAdi. It is held as a plain static string.
		/// </summary>
		public static string EarsivErpKullaniciSifre;

		/// <summary>
		/// Hata iþareti olmadan yukarý yapýlan düzenlemelere raðmen faturalar tutmuyor ise bu alana 
		/// INVOICE.SOME_TOTALS.TAX_AMT/ENVELOPE.INVOICE.TAX_AMOUNT.VALUE <> KDV SAP FATURA/EIRSALIYE OLUÞTURMA EKRANINDAN HELAP TUTAR GELD BU MÜ ör:MAÝL ADRES
		/// ayraç karakteriyle birlikte 3 deðiþken girersek formda listbox'a gelen vkn'ler atlanan vkn listbox'nda görülür, programlý 
		/// olarak trigerlanan flagler aktif olsa dahide hareket etmez. ve bu tuttermeyen deðilde sadece listboxta override olarak görülür.
		/// </summary>
		public static string EarsivTutarKontrolEdilmeyecekVknTcknler;

		/// <summary>
		/// "Gönderildiktensonra konnektörde kodlanan update sorgusu çalıştıracalak bu sorguda genellikle 
		/// EF_FAT_GIDEN_FATURA_XML_ analiz adý olarak kullanýlýr;
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 1 where VergiNumarasý = '{0}' and FaturaNo = '{1}'"
		/// </summary>
		public static string EarsivFaturaGonderildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// "IptaledildiktensonraERPdeCalisacakSorgu[16-5]olarak analiz genelde GIDENFATURAXMLANALIZ olarak kullanýlmakta 
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 0 where VergiNumarasý = '{0}' and FaturaNo = '{1}'."
		/// </summary>
		public static string EarsivFaturaIptalEdildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// Null until assigned. It is independent of the e-invoice number query.
		/// </summary>
		public static string EarsivErpFaturaNumarasiCekmeSorgusu;

		/// <summary>
		/// select IND from BLTIND where tip = 2 and (parametre({0}='~X~')) and (parametre({1}='~X~' or kod = '~Y~')) and (parametre({2}='~X~' or detay = '~Z~'))
		/// </summary>
		public static string EarsivErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa;

		/// <summary>
		/// select isAlias from ticaricari where (parametre({0}='~X~')) and (parametre({1}='~X~' or ticariSchildKod='~Y~')) and (parametre({2}='~X~' or len(ticariAdsoyad) < 2))
		/// </summary>
		public static string EarsivErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa;

		/// <summary>
		/// Null until assigned. It is the e-archive copy of the per-group query.
		/// </summary>
		public static string EarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu;

		/// <summary>
		/// "Efatura mükellefiyetini kontrol edecek mikrodaki CariEfatura kolonudur
		/// select CariEfatura from CARIHESAP where CariKod = '{0}'"
		/// </summary>
		public static string EarsivErpCariEfaturaMukellefiMiKosulu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EarsivErpCariKartListesiSorgusu;

		/// <summary>
		/// Null until assigned. The e-archive group declares this query but the Emm and Esmm groups
		/// do not.
		/// </summary>
		public static string EarsivErpCariBilgileriCekmeSorgusu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EarsivErpCariEklemeYadaGuncellemeSorgusu;

		/// <summary>
		/// Logo bu alanı kullanmıyor OledbVergiDairesi kodu aşağıda görülmekte
		/// </summary>
		public static string EarsivErpVergiSorgusu;

		/// <summary>
		/// Null until assigned. The e-archive group has no separate branch query, only this
		/// company-branch one.
		/// </summary>
		public static string EarsivErpFirmaSubeSorgusu;

		/// <summary>
		/// select count(kod) from BLTVERGIDAIRESI where detay = '{0}' and kod = '{1}'
		/// </summary>
		public static string EarsivErpSqlUyariKosulu;

		/// <summary>
		/// Firma V.D doðrulamak istiyorsa
		/// Doðrulanamayan Fatura Aktarýmý ERPye alýnmadý bu mesaj gösterilir ve efatura tabloâna aktarýlmadan flagler set edilir.
		/// </summary>
		public static string EarsivErpSqlUyariMesaji;

		#endregion

		#region EMM

		/// <summary>
		/// Bu alana hangiFirma == "LOGO" && EfaturaErpSQLConnectionString == "0" dersek Konnektor.Mdb içindeki bilgileri çekermiş(sadece LOGO için)
		/// </summary>
		public static string EmmErpSQLConnectionString;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EmmSunucuAdresi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EmmVeritabaniAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EmmPortNumarasi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EmmAgKitapligi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EmmGuvenlikTuru;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EmmVeritabaniKullaniciAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EmmVeritabaniKullaniciSifre;

		/// <summary>
		/// Firmanızın logo da tanımlı firma kodu girilmelidir
		/// ERP firma kodu Logo için 0'dan Başlayan firma sayý sýrasý ile 1'e kadar artan firma ref deðeri girilir.
		/// </summary>
		public static string EmmFirmaKodu;

		/// <summary>
		/// ERP dönem kodu Logo için Muhasebe modüküne ödüncü sağlanacak tarihleri kapsayan 1' e kadar artan dönem, 0'dan baþlayan firma muhasbe dönem sýra ref deðeri girilir.
		/// </summary>
		public static string EmmDonemKodu;

		/// <summary>
		/// ERP türü Logo için 6 ya da 16 olarak girilmelidir
		/// </summary>
		public static string EmmErpKodu;

		/// <summary>
		/// KODLAMA YAPILMAYACAK SADECE TANIM ALANI
		/// </summary>
		public static string EmmErpAdi;

		/// <summary>
		/// "ERP Versiyonu Logo için Versiyon bilgisi mikroda : 14 , netsis de : 8 (TANIM ALANI)"
		/// </summary>
		public static string EmmErpVersiyon;

		/// <summary>
		/// Logoya gidilmek istenirse 
		/// </summary>
		public static string EmmErpTarihFormati;

		/// <summary>
		/// Logo için Okunacak Faturaların konnektörün çıkaracağı efatura xml ve xslt ve logo geçici dosya konumu (ör x:\XmlKlasörü gibi).
		/// </summary>
		public static string EmmGonderilecekFaturaXmlKlasorYolu;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise form konnektörün belirlediği fatura numarasını görsün 0 ise Logonun belirlediği fatura numarasını görsün 
		/// </summary>
		public static bool EmmFaturaNumaralariniKonnektorAyarlasin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise parametredeki serileri erpden çek 0 ise parametredeki serileri form'dan çek 
		/// </summary>
		public static bool EmmSeriTakibiErpdenAlinsin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise "1" , 0 ise "0" olarak tanımlanması gerekir.Fatura numaraları konnektörün belirlemiş olduðu numara ile aktarýlacaðý zaman 
		/// faturanýn arka tarihli olmasýna izin verecek bir iþarettir.
		/// </summary>
		public static bool EmmGecmiseDonukFaturaNumarasiVermeAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse 1 olursa çoklu dizayn özelliði ile faturalarý aktarýr.Deðiþken 
		/// stok bilgileri aktarýrken deposevk.xslt içindeki erpTarihFormati otomatik olarak giriþ tarihini kestirip geçmiþ tarihli fatura olup 
		/// olmama dolayýsý ile çoklu dizayn aktif olur olmaz. 1 olursa arka tarihli her fatura id si aktarýmýnda çoklu dizayn dizaynýna eþle-
		/// nir, ki sadece stok (deposevk.xslt) ve hizmet faturasý (InvoiceServiceDetailTemplate.xslt) için geçerlidir.
		/// </summary>
		public static bool EmmCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse gecmiseDonukFaturaNumarasiVermeAktif = 0 ve cokluDizaynKullanimAktif 
		/// = 1 ise, stok faturası aktarırken evet sorusuna basıldığı zaman geçmiş tarihli bir fatura ile fatura aktarım ekranına giren,
		/// (mesela firması şu anda deposevk.xslt içinde çoklu dizayn var ama o anki tarih 23-Nisan-2012'den büyük olduğu için fatura ERP'ye aktarılırken 
		/// fatura dizaynı tam mü yoksa çoklu dizayn mı ihtiyacını ekranda o anki tarihe göre gösteriyorsa ve çoklu dizayn aktif olsa dahi geçmiş tarihli fatura olduğu için tam dizayndan göstermeyi onar-
		/// dığı zaman 1 yapılınca firma geçmişe dönük olsun veya olmasın tüm faturaları çoklu dizayn olarak görmek istediği için, çoklu dizayn
		/// chekboxını 0 da olsa gösterir.
		/// </summary>
		public static bool EmmGecmiseDonukCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Efatura'nın konnektoru indirimi hesaplıyor aktif edilirse ilk yuvarlamada sıkıntı varsa '0' yapılırsa ve keyFields '' dersek indirim faturadan hesaplanıyor.
		/// Linkler farklı olduğu için firmalar arası fark etmektedir. Linke göre komple indirim onları hesaplayacak ne istediklerini nereye yazılmasını gösterecekler'0' dersek KeyFields '' dersek hesaplama razılasın demiş olmuyor. Hesaplama size bırakılmıyor. Manuel yapılıyor.
		/// '1' dersek KeyFields '' ise 1.KatsayıFaturadan veriliyor ve hesaplama siz yapın demek oluyor.
		/// '1' dersek KeyFields 'xxx' ise indirim keyfields göre indirim deðiþkeni kendi deðiþkeni olarak ekliyor.Hesaplama size bırakılmıyor.
		/// Hesaplama size býrakýlmýþ oalyr.Bu firmaya özel fonksiyon bu senaryoyu yapýyor ve xml'ye hesaplatýyor.
		/// Bu linke gönderen bir firma hesaplıyor manasýna gelir.
		/// </summary>
		public static bool EmmIndirimleriKonnektorHesaplasin;

		/// <summary>
		/// 1.KDV,2.KDV ve 3.KDV Oranlarý ile tutarlarý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EmmVergilerErpdenAlinsin;

		/// <summary>
		/// Mal hizmet tutarý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EmmMalHizmetTutariErpdenAlinsin;

		/// <summary>
		/// Mal hizmet toplamý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EmmMalHizmetToplamTutariErpdenAlinsin;

		/// <summary>
		/// Toplam iskonto erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EmmToplamIskontoErpdenAlinsin;

		/// <summary>
		/// Vergiler dahil toplam tutar erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EmmVergilerDahilToplamTutarErpdenAlinsin;

		/// <summary>
		/// Ödenecek tutar erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EmmOdenecekTutarErpdenAlinsin;

		/// <summary>
		/// "1.Ekrandaki oku'yan efatura xml dosyasýný erpdeki tablolara aktarý"
		/// </summary>
		public static bool EmmlerinErpyeAktarilmasiAktifMi;

		/// <summary>
		/// "1 ise okunan fatura benim kestiðim fatura mý kestirdiðim fatura mý diye bakacak. Eðer Kesiyorsa Kendi kendine faturalarý gönderecek 
		/// 0 ise Kendi kendine faturalarý göndermeye git ama kendi istediðini gönder keyfi ile yapýlýyor."
		/// </summary>
		public static bool emmFaturalariOtomatikGondermeAktifMi;

		/// <summary>
		/// parametredeki 'eSallaKartlarýnýCikar' ile ayný iþlemi görür, eðer 1 yaparsak Önizleme sonrasý evet denilen çýktý dizinindeki efatura, 
		/// earþiv xml'leri silinecek, 0 ise lüzum kalmamasýndan dolayý bir iþlem yapýlmaz
		/// </summary>
		public static bool EmmKayitliFaturalariCikar;

		/// <summary>
		/// " efatura notlarýnýn firmalarýn isteðine göre açýlma kapanmasýný parametre ile yöneten alan , bunlardan aktif edilmiþ olanlar artýk
		/// lanraVo Connect'te genel kullaným parametresi olarak deam edecek , her fatura için tek tek ayrý bir hareket yapýlýp ilgili listboxa mecbur
		/// kalýndýðý için Gerek kalmayacak"
		/// </summary>
		public static bool EmmIndirimlerNotAlaninaYazilsin;

		/// <summary>
		/// 'Web Serviceden Çekerken Notlara D.K TL gözükmesini istiyorsanýz (1 yapýn)' notu
		/// </summary>
		public static bool EmmNotAlaninaDovizliFaturalarinTlTutariYazilsin;

		/// <summary>
		/// Faturaları erp'ye alınca arşive kaldırsın mı
		/// </summary>
		public static bool EmmlerAktarildiktanSonraArsiveKaldirilsinMi;

		/// <summary>
		/// Null until assigned. It is the Emm copy of the barcode setting.
		/// </summary>
		public static string EmmBarkodlanacakBilgiler;

		/// <summary>
		/// Konnektorün Hangi ERP ye baðlýlýðýný ayarlayan parametre 0 "1 (Konnektor->ERPYE BAðLILIK MSSQL Olarak Ad Site Deðiþkeninden Gelir, 
		/// Ayrý Olarakda ESF Provider, StartaSoft gibi ERP'ler Ýle Sadece Connection Stringten Direk Baðlýlýk Kurabilir)"
		/// </summary>
		public static string EmmErpBaglantiTipi;

		/// <summary>
		/// ERP kullanıcı adi ADO connection class içinden SQLCONNECTOR karakterlerden sonra bu alan ile tüm SQL 
		/// linklerini değiştirebiliriz. Her bir ERP için benzersiz kodlama yapmaya kendimizi mecbur bırakmayız
		/// sadece parametre düzenlemekle ERP SQL bağlantiları değişebilir.
		/// </summary>
		public static string EmmErpKullaniciAdi;

		/// <summary>
		/// Paired with EmmErpKullaniciAdi. It is held as a plain static string.
		/// </summary>
		public static string EmmErpKullaniciSifre;

		/// <summary>
		/// Hata iþareti olmadan yukarý yapýlan düzenlemelere raðmen faturalar tutmuyor ise bu alana 
		/// INVOICE.SOME_TOTALS.TAX_AMT/ENVELOPE.INVOICE.TAX_AMOUNT.VALUE <> KDV SAP FATURA/EIRSALIYE OLUÞTURMA EKRANINDAN HELAP TUTAR GELD BU MÜ ör:MAÝL ADRES
		/// ayraç karakteriyle birlikte 3 deðiþken girersek formda listbox'a gelen vkn'ler atlanan vkn listbox'nda görülür, programlý 
		/// olarak trigerlanan flagler aktif olsa dahide hareket etmez. ve bu tuttermeyen deðilde sadece listboxta override olarak görülür.
		/// </summary>
		public static string EmmTutarKontrolEdilmeyecekVknTcknler;

		/// <summary>
		/// "Gönderildiktensonra konnektörde kodlanan update sorgusu çalıştıracalak bu sorguda genellikle 
		/// EF_FAT_GIDEN_FATURA_XML_ analiz adý olarak kullanýlýr;
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 1 where VergiNumarasý = '{0}' and FaturaNo = '{1}'"
		/// </summary>
		public static string EmmFaturaGonderildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// "IptaledildiktensonraERPdeCalisacakSorgu[16-5]olarak analiz genelde GIDENFATURAXMLANALIZ olarak kullanýlmakta 
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 0 where VergiNumarasý = '{0}' and FaturaNo = '{1}'."
		/// </summary>
		public static string EmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// Null until assigned. It is the Emm copy of the number query.
		/// </summary>
		public static string EmmErpFaturaNumarasiCekmeSorgusu;

		/// <summary>
		/// select IND from BLTIND where tip = 2 and (parametre({0}='~X~')) and (parametre({1}='~X~' or kod = '~Y~')) and (parametre({2}='~X~' or detay = '~Z~'))
		/// </summary>
		public static string EmmErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa;

		/// <summary>
		/// select isAlias from ticaricari where (parametre({0}='~X~')) and (parametre({1}='~X~' or ticariSchildKod='~Y~')) and (parametre({2}='~X~' or len(ticariAdsoyad) < 2))
		/// </summary>
		public static string EmmErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu;

		/// <summary>
		/// "Efatura mükellefiyetini kontrol edecek mikrodaki CariEfatura kolonudur
		/// select CariEfatura from CARIHESAP where CariKod = '{0}'"
		/// </summary>
		public static string EmmErpCariEfaturaMukellefiMiKosulu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EmmErpCariKartListesiSorgusu;

		/// <summary>
		/// Null until assigned. The Emm group declares no query for reading account details, only
		/// this insert-or-update one.
		/// </summary>
		public static string EmmErpCariEklemeYadaGuncellemeSorgusu;

		/// <summary>
		/// Logo bu alanı kullanmıyor OledbVergiDairesi kodu aşağıda görülmekte
		/// </summary>
		public static string EmmErpVergiSorgusu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EmmErpFirmaSubeSorgusu;

		/// <summary>
		/// select count(kod) from BLTVERGIDAIRESI where detay = '{0}' and kod = '{1}'
		/// </summary>
		public static string EmmErpSqlUyariKosulu;

		/// <summary>
		/// Firma V.D doðrulamak istiyorsa
		/// Doðrulanamayan Fatura Aktarýmý ERPye alýnmadý bu mesaj gösterilir ve efatura tabloâna aktarýlmadan flagler set edilir.
		/// </summary>
		public static string EmmErpSqlUyariMesaji;

		#endregion

		#region ESMM

		/// <summary>
		/// Bu alana hangiFirma == "LOGO" && EfaturaErpSQLConnectionString == "0" dersek Konnektor.Mdb içindeki bilgileri çekermiş(sadece LOGO için)
		/// </summary>
		public static string EsmmErpSQLConnectionString;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EsmmSunucuAdresi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EsmmVeritabaniAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EsmmPortNumarasi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EsmmAgKitapligi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EsmmGuvenlikTuru;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EsmmVeritabaniKullaniciAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EsmmVeritabaniKullaniciSifre;

		/// <summary>
		/// Firmanızın logo da tanımlı firma kodu girilmelidir
		/// ERP firma kodu Logo için 0'dan Başlayan firma sayý sýrasý ile 1'e kadar artan firma ref deðeri girilir.
		/// </summary>
		public static string EsmmFirmaKodu;

		/// <summary>
		/// ERP dönem kodu Logo için Muhasebe modüküne ödüncü sağlanacak tarihleri kapsayan 1' e kadar artan dönem, 0'dan baþlayan firma muhasbe dönem sýra ref deðeri girilir.
		/// </summary>
		public static string EsmmDonemKodu;

		/// <summary>
		/// ERP türü Logo için 6 ya da 16 olarak girilmelidir
		/// </summary>
		public static string EsmmErpKodu;

		/// <summary>
		/// KODLAMA YAPILMAYACAK SADECE TANIM ALANI
		/// </summary>
		public static string EsmmErpAdi;

		/// <summary>
		/// "ERP Versiyonu Logo için Versiyon bilgisi mikroda : 14 , netsis de : 8 (TANIM ALANI)"
		/// </summary>
		public static string EsmmErpVersiyon;

		/// <summary>
		/// Logoya gidilmek istenirse 
		/// </summary>
		public static string EsmmErpTarihFormati;

		/// <summary>
		/// Logo için Okunacak Faturaların konnektörün çıkaracağı efatura xml ve xslt ve logo geçici dosya konumu (ör x:\XmlKlasörü gibi).
		/// </summary>
		public static string EsmmGonderilecekFaturaXmlKlasorYolu;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise form konnektörün belirlediği fatura numarasını görsün 0 ise Logonun belirlediği fatura numarasını görsün 
		/// </summary>
		public static bool EsmmFaturaNumaralariniKonnektorAyarlasin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise parametredeki serileri erpden çek 0 ise parametredeki serileri form'dan çek 
		/// </summary>
		public static bool EsmmSeriTakibiErpdenAlinsin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise "1" , 0 ise "0" olarak tanımlanması gerekir.Fatura numaraları konnektörün belirlemiş olduðu numara ile aktarýlacaðý zaman 
		/// faturanýn arka tarihli olmasýna izin verecek bir iþarettir.
		/// </summary>
		public static bool EsmmGecmiseDonukFaturaNumarasiVermeAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse gecmiseDonukFaturaNumarasiVermeAktif = 0 ve cokluDizaynKullanimAktif 
		/// = 1 ise, stok faturası aktarırken evet sorusuna basıldığı zaman geçmiş tarihli bir fatura ile fatura aktarım ekranına giren,
		/// (mesela firması şu anda deposevk.xslt içinde çoklu dizayn var ama o anki tarih 23-Nisan-2012'den büyük olduğu için fatura ERP'ye aktarılırken 
		/// fatura dizaynı tam mü yoksa çoklu dizayn mı ihtiyacını ekranda o anki tarihe göre gösteriyorsa ve çoklu dizayn aktif olsa dahi geçmiş tarihli fatura olduğu için tam dizayndan göstermeyi onar-
		/// dığı zaman 1 yapılınca firma geçmişe dönük olsun veya olmasın tüm faturaları çoklu dizayn olarak görmek istediği için, çoklu dizayn
		/// chekboxını 0 da olsa gösterir.
		/// </summary>
		public static bool EsmmGecmiseDonukCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Efatura'nın konnektoru indirimi hesaplıyor aktif edilirse ilk yuvarlamada sıkıntı varsa '0' yapılırsa ve keyFields '' dersek indirim faturadan hesaplanıyor.
		/// Linkler farklı olduğu için firmalar arası fark etmektedir. Linke göre komple indirim onları hesaplayacak ne istediklerini nereye yazılmasını gösterecekler'0' dersek KeyFields '' dersek hesaplama razılasın demiş olmuyor. Hesaplama size bırakılmıyor. Manuel yapılıyor.
		/// '1' dersek KeyFields '' ise 1.KatsayıFaturadan veriliyor ve hesaplama siz yapın demek oluyor.
		/// '1' dersek KeyFields 'xxx' ise indirim keyfields göre indirim deðiþkeni kendi deðiþkeni olarak ekliyor.Hesaplama size bırakılmıyor.
		/// Hesaplama size býrakýlmýþ oalyr.Bu firmaya özel fonksiyon bu senaryoyu yapýyor ve xml'ye hesaplatýyor.
		/// Bu linke gönderen bir firma hesaplıyor manasýna gelir.
		/// </summary>
		public static bool EsmmIndirimleriKonnektorHesaplasin;

		/// <summary>
		/// 1.KDV,2.KDV ve 3.KDV Oranlarý ile tutarlarý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EsmmVergilerErpdenAlinsin;

		/// <summary>
		/// Mal hizmet tutarý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EsmmMalHizmetTutariErpdenAlinsin;

		/// <summary>
		/// Mal hizmet toplamý erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EsmmMalHizmetToplamTutariErpdenAlinsin;

		/// <summary>
		/// Toplam iskonto erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EsmmToplamIskontoErpdenAlinsin;

		/// <summary>
		/// Vergiler dahil toplam tutar erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EsmmVergilerDahilToplamTutarErpdenAlinsin;

		/// <summary>
		/// Ödenecek tutar erpden geldiði gibi almak için oluþturulmuþtur
		/// </summary>
		public static bool EsmmOdenecekTutarErpdenAlinsin;

		/// <summary>
		/// "1.Ekrandaki oku'yan efatura xml dosyasýný erpdeki tablolara aktarý"
		/// </summary>
		public static bool EsmmlerinErpyeAktarilmasiAktifMi;

		/// <summary>
		/// "1 ise okunan fatura benim kestiðim fatura mý kestirdiðim fatura mý diye bakacak. Eðer Kesiyorsa Kendi kendine faturalarý gönderecek 
		/// 0 ise Kendi kendine faturalarý göndermeye git ama kendi istediðini gönder keyfi ile yapýlýyor."
		/// </summary>
		public static bool esmmFaturalariOtomatikGondermeAktifMi;

		/// <summary>
		/// parametredeki 'eSallaKartlarýnýCikar' ile ayný iþlemi görür, eðer 1 yaparsak Önizleme sonrasý evet denilen çýktý dizinindeki efatura, 
		/// earþiv xml'leri silinecek, 0 ise lüzum kalmamasýndan dolayý bir iþlem yapýlmaz
		/// </summary>
		public static bool EsmmKayitliFaturalariCikar;

		/// <summary>
		/// Faturaları erp'ye alınca arşive kaldırsın mı
		/// </summary>
		public static bool EsmmlerAktarildiktanSonraArsiveKaldirilsinMi;

		/// <summary>
		/// Konnektorün Hangi ERP ye baðlýlýðýný ayarlayan parametre 0 "1 (Konnektor->ERPYE BAðLILIK MSSQL Olarak Ad Site Deðiþkeninden Gelir, 
		/// Ayrý Olarakda ESF Provider, StartaSoft gibi ERP'ler Ýle Sadece Connection Stringten Direk Baðlýlýk Kurabilir)"
		/// </summary>
		public static string EsmmErpBaglantiTipi;

		/// <summary>
		/// ERP kullanıcı adi ADO connection class içinden SQLCONNECTOR karakterlerden sonra bu alan ile tüm SQL 
		/// linklerini değiştirebiliriz. Her bir ERP için benzersiz kodlama yapmaya kendimizi mecbur bırakmayız
		/// sadece parametre düzenlemekle ERP SQL bağlantiları değişebilir.
		/// </summary>
		public static string EsmmErpKullaniciAdi;

		/// <summary>
		/// Paired with EsmmErpKullaniciAdi. It is held as a plain static string.
		/// </summary>
		public static string EsmmErpKullaniciSifre;

		/// <summary>
		/// Hata iþareti olmadan yukarý yapýlan düzenlemelere raðmen faturalar tutmuyor ise bu alana 
		/// INVOICE.SOME_TOTALS.TAX_AMT/ENVELOPE.INVOICE.TAX_AMOUNT.VALUE <> KDV SAP FATURA/EIRSALIYE OLUÞTURMA EKRANINDAN HELAP TUTAR GELD BU MÜ ör:MAÝL ADRES
		/// ayraç karakteriyle birlikte 3 deðiþken girersek formda listbox'a gelen vkn'ler atlanan vkn listbox'nda görülür, programlý 
		/// olarak trigerlanan flagler aktif olsa dahide hareket etmez. ve bu tuttermeyen deðilde sadece listboxta override olarak görülür.
		/// </summary>
		public static string EsmmTutarKontrolEdilmeyecekVknTcknler;

		/// <summary>
		/// "Gönderildiktensonra konnektörde kodlanan update sorgusu çalıştıracalak bu sorguda genellikle 
		/// EF_FAT_GIDEN_FATURA_XML_ analiz adý olarak kullanýlýr;
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 1 where VergiNumarasý = '{0}' and FaturaNo = '{1}'"
		/// </summary>
		public static string EsmmFaturaGonderildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// "IptaledildiktensonraERPdeCalisacakSorgu[16-5]olarak analiz genelde GIDENFATURAXMLANALIZ olarak kullanýlmakta 
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 0 where VergiNumarasý = '{0}' and FaturaNo = '{1}'."
		/// </summary>
		public static string EsmmFaturaIptalEdildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// Null until assigned. It is the Esmm copy of the number query.
		/// </summary>
		public static string EsmmErpFaturaNumarasiCekmeSorgusu;

		/// <summary>
		/// select IND from BLTIND where tip = 2 and (parametre({0}='~X~')) and (parametre({1}='~X~' or kod = '~Y~')) and (parametre({2}='~X~' or detay = '~Z~'))
		/// </summary>
		public static string EsmmErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa;

		/// <summary>
		/// select isAlias from ticaricari where (parametre({0}='~X~')) and (parametre({1}='~X~' or ticariSchildKod='~Y~')) and (parametre({2}='~X~' or len(ticariAdsoyad) < 2))
		/// </summary>
		public static string EsmmErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu;

		/// <summary>
		/// "Efatura mükellefiyetini kontrol edecek mikrodaki CariEfatura kolonudur
		/// select CariEfatura from CARIHESAP where CariKod = '{0}'"
		/// </summary>
		public static string EsmmErpCariEfaturaMukellefiMiKosulu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EsmmErpCariKartListesiSorgusu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EsmmErpCariEklemeYadaGuncellemeSorgusu;

		/// <summary>
		/// Logo bu alanı kullanmıyor OledbVergiDairesi kodu aşağıda görülmekte
		/// </summary>
		public static string EsmmErpVergiSorgusu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EsmmErpFirmaSubeSorgusu;

		/// <summary>
		/// select count(kod) from BLTVERGIDAIRESI where detay = '{0}' and kod = '{1}'
		/// </summary>
		public static string EsmmErpSqlUyariKosulu;

		/// <summary>
		/// Firma V.D doðrulamak istiyorsa
		/// Doðrulanamayan Fatura Aktarýmý ERPye alýnmadý bu mesaj gösterilir ve efatura tabloâna aktarýlmadan flagler set edilir.
		/// </summary>
		public static string EsmmErpSqlUyariMesaji;

		#endregion

		#region EDEFTER

		/// <summary>
		/// Bu alana hangiFirma == "LOGO" && EfaturaErpSQLConnectionString == "0" dersek Konnektor.Mdb içindeki bilgileri çekermiş(sadece LOGO için)
		/// </summary>
		private static string EdefterErpSQLConnectionString;

		/// <summary>
		/// mysql,mssql gibi farklı driverları kullanmak için bu alana tanım girilmesi gereklidir
		/// Örneğin INTEGRASYON/ENTEGRASYON/LINK/BAGLANTI ERP_CONNECTION_STRING=mssql
		/// </summary>
		public static string EdefterDsnDriver;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EdefterSunucuAdresi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EdefterVeritabaniAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EdefterPortNumarasi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EdefterAgKitapligi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EdefterGuvenlikTuru;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EdefterVeritabaniKullaniciAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EdefterVeritabaniKullaniciSifre;

		/// <summary>
		/// Firmanızın logo da tanımlı firma kodu girilmelidir
		/// ERP firma kodu Logo için 0'dan Başlayan firma sayý sýrasý ile 1'e kadar artan firma ref deðeri girilir.
		/// </summary>
		public static string EdefterFirmaKodu;

		/// <summary>
		/// ERP dönem kodu Logo için Muhasebe modüküne ödüncü sağlanacak tarihleri kapsayan 1' e kadar artan dönem, 0'dan baþlayan firma muhasbe dönem sýra ref deðeri girilir.
		/// </summary>
		public static string EdefterDonemKodu;

		/// <summary>
		/// ERP türü Logo için 6 ya da 16 olarak girilmelidir
		/// </summary>
		public static string EdefterErpKodu;

		/// <summary>
		/// KODLAMA YAPILMAYACAK SADECE TANIM ALANI
		/// </summary>
		public static string EdefterErpAdi;

		/// <summary>
		/// "ERP Versiyonu Logo için Versiyon bilgisi mikroda : 14 , netsis de : 8 (TANIM ALANI)"
		/// </summary>
		public static string EdefterErpVersiyon;

		/// <summary>
		/// Logoya gidilmek istenirse 
		/// </summary>
		public static string EdefterErpTarihFormati;

		/// <summary>
		/// Konnektorün Hangi ERP ye baðlýlýðýný ayarlayan parametre 0 "1 (Konnektor->ERPYE BAðLILIK MSSQL Olarak Ad Site Deðiþkeninden Gelir, 
		/// Ayrý Olarakda ESF Provider, StartaSoft gibi ERP'ler Ýle Sadece Connection Stringten Direk Baðlýlýk Kurabilir)"
		/// </summary>
		public static string EdefterErpBaglantiTipi;

		/// <summary>
		/// ERP kullanıcı adi ADO connection class içinden SQLCONNECTOR karakterlerden sonra bu alan ile tüm SQL 
		/// linklerini değiştirebiliriz. Her bir ERP için benzersiz kodlama yapmaya kendimizi mecbur bırakmayız
		/// sadece parametre düzenlemekle ERP SQL bağlantiları değişebilir.
		/// </summary>
		public static string EdefterErpKullaniciAdi;

		/// <summary>
		/// ERP kullanıcı onay sifresi ADO connection class içinden SQLCONNECTOR karakterlerden sonra bu alan ile tüm SQL 
		/// linklerini değiştirebiliriz. Her bir ERP için benzersiz kodlama yapmaya kendimizi mecbur bırakmayız
		/// sadece parametre düzenlemekle ERP SQL bağlantiları değişebilir.
		/// </summary>
		public static string EdefterErpKullaniciSifre;

		#endregion

		#region EIRSALĐYE

		/// <summary>
		/// Bu alana hangiFirma == "LOGO" && EfaturaErpSQLConnectionString == "0" dersek Konnektor.Mdb içindeki bilgileri çekermiş(sadece LOGO için)
		/// </summary>
		public static string EirsaliyeErpSQLConnectionString;

		/// <summary>
		/// mysql,mssql gibi farklı driverları kullanmak için bu alana tanım girilmesi gereklidir
		/// Örneğin INTEGRASYON/ENTEGRASYON/LINK/BAGLANTI ERP_CONNECTION_STRING=mssql
		/// </summary>
		public static string EirsaliyeDsnDriver;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EirsaliyeSunucuAdresi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EirsaliyeVeritabaniAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EirsaliyePortNumarasi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EirsaliyeAgKitapligi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EirsaliyeGuvenlikTuru;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EirsaliyeVeritabaniKullaniciAdi;

		/// <summary>
		/// Linkleri manuel girmek için
		/// </summary>
		public static string EirsaliyeVeritabaniKullaniciSifre;

		/// <summary>
		/// Firmanızın logo da tanımlı firma kodu girilmelidir
		/// ERP firma kodu Logo için 0'dan Başlayan firma sayý sýrasý ile 1'e kadar artan firma ref deðeri girilir.
		/// </summary>
		public static string EirsaliyeFirmaKodu;

		/// <summary>
		/// ERP dönem kodu Logo için Muhasebe modüküne ödüncü sağlanacak tarihleri kapsayan 1' e kadar artan dönem, 0'dan baþlayan firma muhasbe dönem sýra ref deðeri girilir.
		/// </summary>
		public static string EirsaliyeDonemKodu;

		/// <summary>
		/// ERP türü Logo için 6 ya da 16 olarak girilmelidir
		/// </summary>
		public static string EirsaliyeErpKodu;

		/// <summary>
		/// KODLAMA YAPILMAYACAK SADECE TANIM ALANI
		/// </summary>
		public static string EirsaliyeErpAdi;

		/// <summary>
		/// "ERP Versiyonu Logo için Versiyon bilgisi mikroda : 14 , netsis de : 8 (TANIM ALANI)"
		/// </summary>
		public static string EirsaliyeErpVersiyon;

		/// <summary>
		/// Logoya gidilmek istenirse 
		/// </summary>
		public static string EirsaliyeErpTarihFormati;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise form konnektörün belirlediği irsaliye numarasını görsün 0 ise Logonun belirlediği irsaliye numarasını görsün 
		/// </summary>
		public static bool EirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise parametredeki serileri erpden çek 0 ise parametredeki serileri form'dan çek 
		/// </summary>
		public static bool EirsaliyeSeriTakibiErpdenAlinsin;

		/// <summary>
		/// Logoya gidilmek istenirse 1 ise "1" , 0 ise "0" olarak tanımlanması gerekir.Fatura numaraları konnektörün belirlemiş olduðu numara ile aktarýlacaðý zaman 
		/// faturanýn arka tarihli olmasýna izin verecek bir iþarettir.
		/// </summary>
		public static bool EirsaliyeGecmiseDonukIrsaliyeNumarasiVermeAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse 1 olursa çoklu dizayn özelliði ile faturalarý aktarýr.Deðiþken 
		/// stok bilgileri aktarýrken deposevk.xslt içindeki erpTarihFormati otomatik olarak giriþ tarihini kestirip geçmiþ tarihli fatura olup 
		/// olmama dolayýsý ile çoklu dizayn aktif olur olmaz. 1 olursa arka tarihli her fatura id si aktarýmýnda çoklu dizayn dizaynýna eþle-
		/// nir, ki sadece stok (deposevk.xslt) ve hizmet faturasý (InvoiceServiceDetailTemplate.xslt) için geçerlidir.
		/// </summary>
		public static bool EirsaliyeCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Logoya gidilmek istenirse gecmiseDonukFaturaNumarasiVermeAktif = 0 ve cokluDizaynKullanimAktif 
		/// = 1 ise, stok faturası aktarırken evet sorusuna basıldığı zaman geçmiş tarihli bir fatura ile fatura aktarım ekranına giren,
		/// (mesela firması şu anda deposevk.xslt içinde çoklu dizayn var ama o anki tarih 23-Nisan-2012'den büyük olduğu için fatura ERP'ye aktarılırken 
		/// fatura dizaynı tam mü yoksa çoklu dizayn mı ihtiyacını ekranda o anki tarihe göre gösteriyorsa ve çoklu dizayn aktif olsa dahi geçmiş tarihli fatura olduğu için tam dizayndan göstermeyi onar-
		/// dığı zaman 1 yapılınca firma geçmişe dönük olsun veya olmasın tüm faturaları çoklu dizayn olarak görmek istediği için, çoklu dizayn
		/// chekboxını 0 da olsa gösterir.
		/// </summary>
		public static bool EirsaliyeGecmiseDonukCokluDizaynKullanimiAktifMi;

		/// <summary>
		/// Defaults to false. It is the e-dispatch counterpart of the KayitliFaturalariCikar flags
		/// in the other groups.
		/// </summary>
		public static bool EirsaliyeKayitliIrsaliyeleriCikar;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EirsaliyeBarkodlanacakBilgiler;

		/// <summary>
		/// Konnektorün Hangi ERP ye baðlýlýðýný ayarlayan parametre 0 "1 (Konnektor->ERPYE BAðLILIK MSSQL Olarak Ad Site Deðiþkeninden Gelir, 
		/// Ayrý Olarakda ESF Provider, StartaSoft gibi ERP'ler Ýle Sadece Connection Stringten Direk Baðlýlýk Kurabilir)"
		/// </summary>
		public static string EirsaliyeErpBaglantiTipi;

		/// <summary>
		/// ERP kullanıcı adi ADO connection class içinden SQLCONNECTOR karakterlerden sonra bu alan ile tüm SQL 
		/// linklerini değiştirebiliriz. Her bir ERP için benzersiz kodlama yapmaya kendimizi mecbur bırakmayız
		/// sadece parametre düzenlemekle ERP SQL bağlantiları değişebilir.
		/// </summary>
		public static string EirsaliyeErpKullaniciAdi;

		/// <summary>
		/// ERP kullanıcı şifre bilgisini almak için ADO connection class içinden SQLCONNECTOR gibi bu alan ile tüm SQL 
		/// linklerini değiştirebiliriz. Her bir ERP için benzersiz kodlama yapmaya kendimizi mecbur bırakmayız
		/// sadece parametre düzenlemekle ERP SQL bağlantiları değişebilir.
		/// </summary>
		public static string EirsaliyeErpKullaniciSifre;

		/// <summary>
		/// "Gönderildiktensonra konnektörde kodlanan update sorgusu çalıştıracalak bu sorguda genellikle 
		/// EF_FAT_GIDEN_FATURA_XML_ analiz adý olarak kullanýlýr;
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 1 where VergiNumarasý = '{0}' and FaturaNo = '{1}'"
		/// </summary>
		public static string EirsaliyeGonderildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// "IptaledildiktensonraERPdeCalisacakSorgu[16-5]olarak analiz genelde GIDENFATURAXMLANALIZ olarak kullanýlmakta 
		/// örneðin Analiz BOLVeriTmpAOS set AOS = 0 where VergiNumarasý = '{0}' and FaturaNo = '{1}'."
		/// </summary>
		public static string EirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu;

		/// <summary>
		/// Null until assigned. It asks for dispatch numbers rather than invoice numbers.
		/// </summary>
		public static string EirsaliyeErpIrsaliyeNumarasiCekmeSorgusu;

		/// <summary>
		/// select IND from BLTIND where tip = 2 and (parametre({0}='~X~')) and (parametre({1}='~X~' or kod = '~Y~')) and (parametre({2}='~X~' or detay = '~Z~'))
		/// </summary>
		public static string EirsaliyeErpCariKartGuncellemeSorgusuBirKayitEslesiyorsa;

		/// <summary>
		/// select isAlias from ticaricari where (parametre({0}='~X~')) and (parametre({1}='~X~' or ticariSchildKod='~Y~')) and (parametre({2}='~X~' or len(ticariAdsoyad) < 2))
		/// </summary>
		public static string EirsaliyeErpCariKartGuncellemeSorgusuBirdenFazlaKayitEslesiyorsa;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu;

		/// <summary>
		/// "Eirsaliye mükellefiyetini kontrol edecek mikrodaki CariEirsaliye kolonudur
		/// select CariEirsaliye from CARIHESAP where CariKod = '{0}'"
		/// </summary>
		public static string EirsaliyeErpCariEirsaliyeMukellefiMiKosulu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EirsaliyeErpCariKartListesiSorgusu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EirsaliyeErpCariBilgileriCekmeSorgusu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EirsaliyeErpCariEklemeYadaGuncellemeSorgusu;

		/// <summary>
		/// Logo bu alanı kullanmıyor OledbVergiDairesi kodu aşağıda görülmekte
		/// </summary>
		public static string EirsaliyeErpVergiSorgusu;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string EirsaliyeErpFirmaSubeSorgusu;

		#endregion

		/// <summary>
		/// Series lists are held as single strings per document type, so any splitting or separator
		/// rule is up to the code that reads them.
		/// </summary>
		public static string eFaturaSerileri;

		/// <summary>
		/// Null until assigned. It is kept separately from the e-invoice series.
		/// </summary>
		public static string eArsivFaturaSerileri;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string eMMFaturaSerileri;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string eSMMFaturaSerileri;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static string eIrsaliyeSerileri;

		/// <summary>
		/// Defaults to false, so the defined series are hidden on the sent tab unless it is set.
		/// </summary>
		public static bool GonderilenFaturaSekmesindenTanimliEfaturaSerileriniGorebilsin;

		/// <summary>
		/// Defaults to false.
		/// </summary>
		public static bool GonderilenFaturaSekmesindenTanimliEarsivFaturaSerileriniGorebilsin;

		/// <summary>
		/// Defaults to false.
		/// </summary>
		public static bool GonderilenIrsaliyeSekmesindenTanimliEirsaliyeSerileriniGorebilsin;

		/// <summary>
		/// Defaults to false.
		/// </summary>
		public static bool GonderilenEmmSekmesindenTanimliEmmSerileriniGorebilsin;

		/// <summary>
		/// Defaults to false.
		/// </summary>
		public static bool GonderilenEsmmSekmesindenTanimliEsmmSerileriniGorebilsin;

		/// <summary>
		/// Sadece eFatura olarak çalışan firmaların,
		/// eArsiv olarak çalışan firmaların sol taraftaki gonder butonuna 
		/// basarken form açılıyorsa(paketleme ekranı) ve deaktif 
		/// basarken açılmıyorsa (wmmm ekranı) true ve false gönderilecek
		/// </summary>
		public static bool eFaturalariOtomatikGonderebilirMi;

		/// <summary>
		/// Sadece eFatura olarak çalışan firmaların,
		/// eArsiv olarak çalışan firmaların sol taraftaki gonder butonuna 
		/// basarken form açılıyorsa (paketleme ekranı) ve deaktif 
		/// basarken açılmıyorsa (wmmm ekran) ve true ve false gönderilecek
		/// </summary>
		public static bool eArsivFaturalariOtomatikGonderebilirMi;

		/// <summary>
		/// Defaults to false, so the local-machine file and folder behaviour stays off unless it is
		/// set.
		/// </summary>
		public static bool KullandigiBilgisayardakiDosyaVeKlasorleriKullansin;

		/// <summary>
		/// Private backing field. The connector database settings below it are reachable only
		/// through members of this partial class.
		/// </summary>
		private static string _ConnectorSQLConnectionString;

		/// <summary>
		/// Private and null until assigned.
		/// </summary>
		private static string _ConnectorSunucuAdresi;

		/// <summary>
		/// Private and null until assigned.
		/// </summary>
		private static string _ConnectorVeritabaniAdi;

		/// <summary>
		/// Kept as a string rather than a number, so no range check happens here.
		/// </summary>
		private static string _ConnectorPortNumarasi;

		/// <summary>
		/// Private and null until assigned.
		/// </summary>
		private static string _ConnectorAgKitapligi;

		/// <summary>
		/// Private and null until assigned.
		/// </summary>
		private static string _ConnectorGuvenlikTuru;

		/// <summary>
		/// Private and null until assigned.
		/// </summary>
		private static string _ConnectorVeritabaniKullaniciAdi;

		/// <summary>
		/// Private. It is held as a plain static string for the life of the process.
		/// </summary>
		private static string _ConnectorVeritabaniKullaniciSifre;

		/// <summary>
		/// Private and null until assigned. It is kept apart from the plain SQL connection string
		/// above.
		/// </summary>
		private static string _EntityConnectionString;

		/// <summary>
		/// This is the only setting here with an explicit non-default initial value. Unless it is
		/// changed, the process starts in GerçekOrtam.
		/// </summary>
		private static OrtamTipleri _OrtamTipi = OrtamTipleri.GerçekOrtam;

		/// <summary>
		/// Private and null until assigned, so readers must handle the case where no active user
		/// has been set yet.
		/// </summary>
		private static selveLin.Tools.eF_Firma_Kullanicilari _AktifKullanici;
	}
}
