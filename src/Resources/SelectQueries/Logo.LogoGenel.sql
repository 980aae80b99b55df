-- 0 e-Fatura: fatura başlıkları #DETAYLAR# fatura satırları
select INV.LOGICALREF as ErpFaturaId, INV.FICHENO as FaturaNumarasi, INV.DATE_ as FaturaTarihi, CL.CODE as CariKodu, CL.DEFINITION_ as CariUnvani, CL.TAXNR as VknTckn, CL.TAXOFFICE as VergiDairesi, CL.ADDR1 as Adres, CL.TOWN as Ilce, CL.CITY as Sehir, CL.COUNTRY as Ulke, CL.TELNRS1 as TelefonNumarasi, CL.FAXNR as FaksNumarasi, CL.EMAILADDR as EPosta, INV.GROSSTOTAL as MalHizmetToplamTutari, INV.TOTALDISCOUNTS as ToplamIskonto, INV.TOTALVAT as ToplamKdv, INV.NETTOTAL as OdenecekTutar from LG_#FirmaKodu#_#DonemKodu#_INVOICE INV inner join LG_#FirmaKodu#_CLCARD CL on CL.LOGICALREF = INV.CLIENTREF where INV.TRCODE in (7, 8, 9) and INV.CANCELLED = 0
#DETAYLAR#
select ST.INVOICEREF as ErpFaturaId, ST.LINENO_ as SiraNo, IT.CODE as UrunKodu, IT.NAME as UrunAdi, ST.AMOUNT as Miktar, UN.CODE as OlcuBirimi, ST.PRICE as BirimFiyat, ST.TOTAL as Tutar, ST.VAT as KdvOrani, ST.VATAMNT as KdvTutari, ST.DISTDISC as IskontoTutari from LG_#FirmaKodu#_#DonemKodu#_STLINE ST inner join LG_#FirmaKodu#_ITEMS IT on IT.LOGICALREF = ST.STOCKREF left join LG_#FirmaKodu#_UNITSETL UN on UN.LOGICALREF = ST.UOMREF where ST.INVOICEREF > 0 and ST.LINETYPE = 0
GO
-- 1 e-Arşiv: fatura başlıkları #DETAYLAR# fatura satırları
select INV.LOGICALREF as ErpFaturaId, INV.FICHENO as FaturaNumarasi, INV.DATE_ as FaturaTarihi, CL.CODE as CariKodu, CL.DEFINITION_ as CariUnvani, CL.TAXNR as VknTckn, CL.TAXOFFICE as VergiDairesi, CL.ADDR1 as Adres, CL.TOWN as Ilce, CL.CITY as Sehir, CL.COUNTRY as Ulke, CL.TELNRS1 as TelefonNumarasi, CL.FAXNR as FaksNumarasi, CL.EMAILADDR as EPosta, INV.GROSSTOTAL as MalHizmetToplamTutari, INV.TOTALDISCOUNTS as ToplamIskonto, INV.TOTALVAT as ToplamKdv, INV.NETTOTAL as OdenecekTutar from LG_#FirmaKodu#_#DonemKodu#_INVOICE INV inner join LG_#FirmaKodu#_CLCARD CL on CL.LOGICALREF = INV.CLIENTREF where INV.TRCODE in (7, 8, 9) and INV.CANCELLED = 0
#DETAYLAR#
select ST.INVOICEREF as ErpFaturaId, ST.LINENO_ as SiraNo, IT.CODE as UrunKodu, IT.NAME as UrunAdi, ST.AMOUNT as Miktar, UN.CODE as OlcuBirimi, ST.PRICE as BirimFiyat, ST.TOTAL as Tutar, ST.VAT as KdvOrani, ST.VATAMNT as KdvTutari, ST.DISTDISC as IskontoTutari from LG_#FirmaKodu#_#DonemKodu#_STLINE ST inner join LG_#FirmaKodu#_ITEMS IT on IT.LOGICALREF = ST.STOCKREF left join LG_#FirmaKodu#_UNITSETL UN on UN.LOGICALREF = ST.UOMREF where ST.INVOICEREF > 0 and ST.LINETYPE = 0
GO
-- 2 e-Müstahsil Makbuzu: başlıklar #DETAYLAR# satırlar
select INV.LOGICALREF as ErpFaturaId, INV.FICHENO as FaturaNumarasi, INV.DATE_ as FaturaTarihi, CL.CODE as CariKodu, CL.DEFINITION_ as CariUnvani, CL.TAXNR as VknTckn, CL.TAXOFFICE as VergiDairesi, CL.ADDR1 as Adres, CL.TOWN as Ilce, CL.CITY as Sehir, CL.COUNTRY as Ulke, CL.TELNRS1 as TelefonNumarasi, CL.FAXNR as FaksNumarasi, CL.EMAILADDR as EPosta, INV.GROSSTOTAL as MalHizmetToplamTutari, INV.TOTALDISCOUNTS as ToplamIskonto, INV.TOTALVAT as ToplamKdv, INV.NETTOTAL as OdenecekTutar from LG_#FirmaKodu#_#DonemKodu#_INVOICE INV inner join LG_#FirmaKodu#_CLCARD CL on CL.LOGICALREF = INV.CLIENTREF where INV.TRCODE in (1) and INV.CANCELLED = 0
#DETAYLAR#
select ST.INVOICEREF as ErpFaturaId, ST.LINENO_ as SiraNo, IT.CODE as UrunKodu, IT.NAME as UrunAdi, ST.AMOUNT as Miktar, UN.CODE as OlcuBirimi, ST.PRICE as BirimFiyat, ST.TOTAL as Tutar, ST.VAT as KdvOrani, ST.VATAMNT as KdvTutari, ST.DISTDISC as IskontoTutari from LG_#FirmaKodu#_#DonemKodu#_STLINE ST inner join LG_#FirmaKodu#_ITEMS IT on IT.LOGICALREF = ST.STOCKREF left join LG_#FirmaKodu#_UNITSETL UN on UN.LOGICALREF = ST.UOMREF where ST.INVOICEREF > 0 and ST.LINETYPE = 0
GO
-- 3 e-Serbest Meslek Makbuzu: başlıklar #DETAYLAR# satırlar
select INV.LOGICALREF as ErpFaturaId, INV.FICHENO as FaturaNumarasi, INV.DATE_ as FaturaTarihi, CL.CODE as CariKodu, CL.DEFINITION_ as CariUnvani, CL.TAXNR as VknTckn, CL.TAXOFFICE as VergiDairesi, CL.ADDR1 as Adres, CL.TOWN as Ilce, CL.CITY as Sehir, CL.COUNTRY as Ulke, CL.TELNRS1 as TelefonNumarasi, CL.FAXNR as FaksNumarasi, CL.EMAILADDR as EPosta, INV.GROSSTOTAL as MalHizmetToplamTutari, INV.TOTALDISCOUNTS as ToplamIskonto, INV.TOTALVAT as ToplamKdv, INV.NETTOTAL as OdenecekTutar from LG_#FirmaKodu#_#DonemKodu#_INVOICE INV inner join LG_#FirmaKodu#_CLCARD CL on CL.LOGICALREF = INV.CLIENTREF where INV.TRCODE in (4) and INV.CANCELLED = 0
#DETAYLAR#
select ST.INVOICEREF as ErpFaturaId, ST.LINENO_ as SiraNo, IT.CODE as UrunKodu, IT.NAME as UrunAdi, ST.AMOUNT as Miktar, UN.CODE as OlcuBirimi, ST.PRICE as BirimFiyat, ST.TOTAL as Tutar, ST.VAT as KdvOrani, ST.VATAMNT as KdvTutari, ST.DISTDISC as IskontoTutari from LG_#FirmaKodu#_#DonemKodu#_STLINE ST inner join LG_#FirmaKodu#_ITEMS IT on IT.LOGICALREF = ST.STOCKREF left join LG_#FirmaKodu#_UNITSETL UN on UN.LOGICALREF = ST.UOMREF where ST.INVOICEREF > 0 and ST.LINETYPE = 0
GO
-- 4 e-Defter
select EMF.LOGICALREF as FisId, EMF.FICHENO as FisNumarasi, EMF.DATE_ as FisTarihi, EMF.DEBITTOT as BorcToplami, EMF.CREDITTOT as AlacakToplami from LG_#FirmaKodu#_#DonemKodu#_EMFICHE EMF where EMF.CANCELLED = 0
GO
-- 5 e-İrsaliye: irsaliye başlıkları #DETAYLAR# irsaliye satırları
select ST.LOGICALREF as ErpIrsaliyeId, ST.FICHENO as IrsaliyeNumarasi, ST.DATE_ as IrsaliyeTarihi, CL.CODE as CariKodu, CL.DEFINITION_ as CariUnvani, CL.TAXNR as VknTckn, CL.TAXOFFICE as VergiDairesi, CL.ADDR1 as Adres, CL.TOWN as Ilce, CL.CITY as Sehir, CL.COUNTRY as Ulke from LG_#FirmaKodu#_#DonemKodu#_STFICHE ST inner join LG_#FirmaKodu#_CLCARD CL on CL.LOGICALREF = ST.CLIENTREF where ST.TRCODE in (7, 8) and ST.CANCELLED = 0
#DETAYLAR#
select SL.STFICHEREF as ErpIrsaliyeId, SL.STFICHELNNO as SiraNo, IT.CODE as UrunKodu, IT.NAME as UrunAdi, SL.AMOUNT as Miktar, UN.CODE as OlcuBirimi, SL.PRICE as BirimFiyat, SL.TOTAL as Tutar from LG_#FirmaKodu#_#DonemKodu#_STLINE SL inner join LG_#FirmaKodu#_ITEMS IT on IT.LOGICALREF = SL.STOCKREF left join LG_#FirmaKodu#_UNITSETL UN on UN.LOGICALREF = SL.UOMREF where SL.STFICHEREF > 0 and SL.LINETYPE = 0
GO
-- 6 Erp cari kart güncelleme (bir kayıt eşleşiyorsa)
update Erp_eFatura_Carileri set Etiket = '#Etiket#' where Vkn_Tckn = '#VknTckn#'
GO
-- 7 Erp cari kart güncelleme (birden fazla kayıt eşleşiyorsa)
update Erp_eFatura_Carileri set Etiket = '#Etiket#' where Vkn_Tckn = '#VknTckn#'
GO
-- 8 İhracat ve yolcu beraber carilerinin e-Fatura olarak işaretlenmesi

GO
-- 9 Cari mükellef olmaktan çıkmışsa Erp'de çalışacak sorgu

GO
-- 10 Erp cari e-Fatura mükellefi mi koşulu
exists (select 1 from Erp_eFatura_Carileri E where E.Vkn_Tckn = CL.TAXNR)
GO
-- 11 Fatura gönderildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_INVOICE set EINVOICE = 1 where LOGICALREF = #ErpFaturaId#
GO
-- 12 e-Fatura iptal edildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_INVOICE set EINVOICE = 0 where LOGICALREF = #ErpFaturaId#
GO
-- 13 e-Arşiv fatura iptal edildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_INVOICE set EINVOICE = 0 where LOGICALREF = #ErpFaturaId#
GO
-- 14 e-Müstahsil makbuzu gönderildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_INVOICE set EINVOICE = 1 where LOGICALREF = #ErpFaturaId#
GO
-- 15 e-Müstahsil makbuzu iptal edildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_INVOICE set EINVOICE = 0 where LOGICALREF = #ErpFaturaId#
GO
-- 16 e-Serbest meslek makbuzu gönderildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_INVOICE set EINVOICE = 1 where LOGICALREF = #ErpFaturaId#
GO
-- 17 e-Serbest meslek makbuzu iptal edildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_INVOICE set EINVOICE = 0 where LOGICALREF = #ErpFaturaId#
GO
-- 18 İrsaliye gönderildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_STFICHE set EDESPATCH = 1 where LOGICALREF = #ErpIrsaliyeId#
GO
-- 19 İrsaliye iptal edildikten sonra Erp'de çalışacak sorgu
update LG_#FirmaKodu#_#DonemKodu#_STFICHE set EDESPATCH = 0 where LOGICALREF = #ErpIrsaliyeId#
GO
-- 20 Erp cari bilgileri çekme sorgusu (e-Fatura)
select CL.CODE as CariKodu, CL.DEFINITION_ as CariUnvani, CL.TAXNR as VknTckn, case when #ErpCariEfaturaMukellefiMiKosulu# then 'EVET' else 'HAYIR' end as eFaturaMukellefiMi from LG_#FirmaKodu#_CLCARD CL where CL.TAXNR is not null and CL.TAXNR <> ''
GO
-- 21 Erp cari kart listesi sorgusu (e-Fatura)
CL.LOGICALREF as Id, CL.TAXNR as VknTckn, CL.CODE as CariKod, CL.DEFINITION_ as Unvan, E.Etiket as Etiket, case when #ErpCariEfaturaMukellefiMiKosulu# then 'EVET' else 'HAYIR' end as eFaturaMukellefiMi, E.Kayit_Tarihi as KayitTarihi, E.Fatura_Profili as FaturaProfili from LG_#FirmaKodu#_CLCARD CL left join Erp_eFatura_Carileri E on E.Cari_Kodu = CL.CODE) AS Data
GO
-- 22 Erp cari bilgileri çekme sorgusu (e-İrsaliye)
select CL.CODE as CariKodu, CL.DEFINITION_ as CariUnvani, CL.TAXNR as VknTckn, case when #ErpCariEirsaliyeMukellefiMiKosulu# then 'EVET' else 'HAYIR' end as eIrsaliyeMukellefiMi from LG_#FirmaKodu#_CLCARD CL where CL.TAXNR is not null and CL.TAXNR <> ''
GO
-- 23 Erp cari kart listesi sorgusu (e-İrsaliye)
CL.LOGICALREF as Id, CL.TAXNR as VknTckn, CL.CODE as CariKod, CL.DEFINITION_ as Unvan, E.Etiket as Etiket, case when #ErpCariEirsaliyeMukellefiMiKosulu# then 'EVET' else 'HAYIR' end as eIrsaliyeMukellefiMi, E.Kayit_Tarihi as KayitTarihi from LG_#FirmaKodu#_CLCARD CL left join Erp_eIrsaliye_Carileri E on E.Cari_Kodu = CL.CODE) AS Data
GO
-- 24 Erp fatura numarası çekme sorgusu
select FICHENO from LG_#FirmaKodu#_#DonemKodu#_INVOICE where LOGICALREF = #ErpFaturaId#
GO
