-- Sample data for the Logo ERP host (Logo Tiger 3), for the SQL Server stand-in (stubs/SqlServer): firm 001,
-- period 01, the tables and columns that src/Resources/SelectQueries/Logo.LogoGenel.sql and the setup wizard
-- read (and the incoming invoice transfer: CLCARD, ITEMS, UNITSETL, ITMUNITA), with rows made by hand. Run it batch by batch (lines holding only GO split them) in a database made
-- for it (.ci/start loads it into LOGO). Documents are dated today and journal entries fall in this month,
-- where the lists look when they open.
create table L_CAPIFIRM (LOGICALREF int primary key, NR smallint, NAME varchar(51))
create table L_CAPIPERIOD (LOGICALREF int primary key, NR smallint, FIRMNR smallint, BEGDATE datetime, ENDDATE datetime)
create table LG_001_CLCARD (LOGICALREF int primary key, CODE varchar(17), DEFINITION_ varchar(201), TAXNR varchar(15), TCKNO varchar(16), TAXOFFICE varchar(31), ADDR1 varchar(201), TOWN varchar(51), CITY varchar(21), COUNTRY varchar(21), POSTCODE varchar(11), TELNRS1 varchar(16), FAXNR varchar(16), EMAILADDR varchar(251), ACCEPTEINV smallint default 0)
create table LG_001_ITEMS (LOGICALREF int primary key, CODE varchar(25), NAME varchar(51), CARDTYPE smallint, UNITSETREF int)
create table LG_001_UNITSETL (LOGICALREF int primary key, CODE varchar(11), NAME varchar(51), UNITSETREF int)
create table LG_001_ITMUNITA (LOGICALREF int primary key, ITEMREF int, UNITLINEREF int, CONVFACT1 float, CONVFACT2 float)
create table LG_001_EMUHACC (LOGICALREF int primary key, CODE varchar(25), DEFINITION_ varchar(51))
create table LG_001_01_INVOICE (LOGICALREF int primary key, FICHENO varchar(17), DATE_ datetime, TRCODE smallint, CANCELLED smallint, CLIENTREF int, GROSSTOTAL float, TOTALDISCOUNTS float, NETTOTAL float, GENEXP1 varchar(51), EINVOICE smallint default 0)
create table LG_001_01_STFICHE (LOGICALREF int primary key, FICHENO varchar(17), DATE_ datetime, FTIME int default 0, TRCODE smallint, CANCELLED smallint, CLIENTREF int, GROSSTOTAL float, GENEXP1 varchar(51), EDESPATCH smallint default 0)
create table LG_001_01_STLINE (LOGICALREF int primary key, INVOICEREF int, INVOICELNNO int, STFICHEREF int, STFICHELNNO int, LINETYPE smallint, STOCKREF int, UOMREF int, AMOUNT float, PRICE float, TOTAL float, VAT float, VATAMNT float, EXADDTAXRATE float default 0, EXADDTAXAMNT float default 0, LINEEXP varchar(251))
create table LG_001_01_EMFICHE (LOGICALREF int primary key, FICHENO varchar(17), DATE_ datetime, JOURNALNO int, CAPIBLOCK_CREATEDBY smallint, GENEXP1 varchar(51), DEBITTOT float, CREDITTOT float, DOCODE varchar(33), CANCELLED smallint)
create table LG_001_01_EMFLINE (LOGICALREF int primary key, ACCFICHEREF int, ACCOUNTREF int, LINENO_ int, SIGN smallint, DEBIT float, CREDIT float, LINEEXP varchar(51))
GO
-- firm 1 with period 1: this calendar year
declare @yilBasi datetime = dateadd(day, 1 - day(getdate()), dateadd(month, 1 - month(getdate()), cast(getdate() as date)))
insert into L_CAPIFIRM (LOGICALREF, NR, NAME) values (1, 1, 'Deneme Ticaret A.Ş.')
insert into L_CAPIPERIOD (LOGICALREF, NR, FIRMNR, BEGDATE, ENDDATE) values (1, 1, 1, @yilBasi, dateadd(day, -1, dateadd(year, 1, @yilBasi)))
GO
-- customers: two registered e-Fatura users of the integrator's sample data (ACCEPTEINV 1), a person and an unregistered company
insert into LG_001_CLCARD (LOGICALREF, CODE, DEFINITION_, TAXNR, TCKNO, TAXOFFICE, ADDR1, TOWN, CITY, COUNTRY, POSTCODE, TELNRS1, FAXNR, EMAILADDR, ACCEPTEINV) values
(1, '120.01.001', 'Örnek Sanayi Ltd. Şti.', '9876543210', '', 'Çankaya', 'Atatürk Bulvarı No: 5', 'Çankaya', 'Ankara', 'Türkiye', '06420', '03120000000', '', 'info@ornek.com.tr', 1),
(2, '120.01.002', 'Kayıtlı Mükellef A.Ş.', '1111111111', '', 'Beşiktaş', 'Barbaros Bulvarı No: 12', 'Beşiktaş', 'İstanbul', 'Türkiye', '34353', '02120000000', '', 'muhasebe@kayitli.com.tr', 1),
(3, '120.02.001', 'Ayşe Yılmaz', '10000000146', '10000000146', '', 'Cumhuriyet Mah. Gül Sok. No: 3', 'Bornova', 'İzmir', 'Türkiye', '35040', '05320000000', '', 'ayse.yilmaz@example.com', 0),
(4, '120.01.003', 'Kağıtçı Ticaret Ltd. Şti.', '4840847211', '', 'Osmangazi', 'İnönü Cad. No: 44', 'Osmangazi', 'Bursa', 'Türkiye', '16010', '02240000000', '', 'bilgi@kagitci.com.tr', 0)
GO
-- items and their units (ADET and KG, which the program maps to C62 and KGM), one conversion line per item
insert into LG_001_UNITSETL (LOGICALREF, CODE, NAME, UNITSETREF) values (1, 'ADET', 'ADET', 1), (2, 'KG', 'KG', 2)
insert into LG_001_ITEMS (LOGICALREF, CODE, NAME, CARDTYPE, UNITSETREF) values (1, 'M.001', 'Vida M8', 1, 1), (2, 'M.002', 'Çimento', 1, 2), (3, 'M.003', 'Buğday', 1, 2), (4, 'H.001', 'Muhasebe danışmanlığı', 1, 1)
insert into LG_001_ITMUNITA (LOGICALREF, ITEMREF, UNITLINEREF, CONVFACT1, CONVFACT2) values (1, 1, 1, 1, 1), (2, 2, 2, 1, 1), (3, 3, 2, 1, 1), (4, 4, 1, 1, 1)
GO
-- today's documents: e-Fatura 1-2 (sales, TRCODE 8), e-Arşiv 3-4 (retail sales, TRCODE 7), both numbered as the GİB asks (3 letters, year, 9 digits), e-MM 5-6 (TRCODE 1),
-- e-SMM 7-8 (TRCODE 4), despatches 1-2 (STFICHE TRCODE 8); VAT 20 %, none on the producer receipts; the receipts' net
-- totals are what is paid after the withholding (stopaj): 2 % on the producer receipts, 20 % on the self-employment ones
declare @bugun datetime = cast(getdate() as date), @yil varchar(4) = cast(year(getdate()) as varchar(4))
insert into LG_001_01_INVOICE (LOGICALREF, FICHENO, DATE_, TRCODE, CANCELLED, CLIENTREF, GROSSTOTAL, TOTALDISCOUNTS, NETTOTAL, GENEXP1, EINVOICE) values
(1, 'SFA' + @yil + '000000001', @bugun, 8, 0, 1, 250, 0, 300, 'Teslim: depo', 0),
(2, 'SFA' + @yil + '000000002', @bugun, 8, 0, 2, 1000, 0, 1200, '', 0),
(3, 'ARS' + @yil + '000000001', @bugun, 7, 0, 3, 50, 0, 60, '', 0),
(4, 'ARS' + @yil + '000000002', @bugun, 7, 0, 4, 400, 0, 480, '', 0),
(5, 'MM0000001', @bugun, 1, 0, 3, 1500, 0, 1470, 'Hasat', 0),
(6, 'MM0000002', @bugun, 1, 0, 3, 750, 0, 735, '', 0),
(7, 'SM0000001', @bugun, 4, 0, 4, 2000, 0, 2000, 'Mart danışmanlık', 0),
(8, 'SM0000002', @bugun, 4, 0, 1, 1000, 0, 1000, '', 0)
insert into LG_001_01_STFICHE (LOGICALREF, FICHENO, DATE_, FTIME, TRCODE, CANCELLED, CLIENTREF, GROSSTOTAL, GENEXP1, EDESPATCH) values
(1, 'IR0000001', @bugun, 167772160, 8, 0, 1, 250, 'Kargo ile', 0),
(2, 'IR0000002', @bugun, 236847104, 8, 0, 4, 400, '', 0)
insert into LG_001_01_STLINE (LOGICALREF, INVOICEREF, INVOICELNNO, STFICHEREF, STFICHELNNO, LINETYPE, STOCKREF, UOMREF, AMOUNT, PRICE, TOTAL, VAT, VATAMNT, LINEEXP) values
(1, 1, 1, 0, 0, 0, 1, 1, 10, 20, 200, 20, 40, ''),
(2, 1, 2, 0, 0, 0, 2, 2, 5, 10, 50, 20, 10, ''),
(3, 2, 1, 0, 0, 0, 2, 2, 100, 10, 1000, 20, 200, ''),
(4, 3, 1, 0, 0, 0, 1, 1, 2, 25, 50, 20, 10, ''),
(5, 4, 1, 0, 0, 0, 1, 1, 10, 20, 200, 20, 40, ''),
(6, 4, 2, 0, 0, 0, 2, 2, 20, 10, 200, 20, 40, ''),
(7, 5, 1, 0, 0, 0, 3, 2, 1000, 1.5, 1500, 0, 0, ''),
(8, 6, 1, 0, 0, 0, 3, 2, 500, 1.5, 750, 0, 0, ''),
(9, 7, 1, 0, 0, 0, 4, 1, 1, 2000, 2000, 20, 400, ''),
(10, 8, 1, 0, 0, 0, 4, 1, 1, 1000, 1000, 20, 200, ''),
(11, 0, 0, 1, 1, 0, 1, 1, 10, 20, 200, 20, 40, ''),
(12, 0, 0, 1, 2, 0, 2, 2, 5, 10, 50, 20, 10, ''),
(13, 0, 0, 2, 1, 0, 1, 1, 10, 20, 200, 20, 40, ''),
(14, 0, 0, 2, 2, 0, 2, 2, 20, 10, 200, 20, 40, '')
update LG_001_01_STLINE set EXADDTAXRATE = case when INVOICEREF in (5, 6) then 2 else 20 end where INVOICEREF in (5, 6, 7, 8)
update LG_001_01_STLINE set EXADDTAXAMNT = TOTAL * EXADDTAXRATE / 100
GO
-- this month's journal: the sales of the first of the month and their collection today, each entry balanced
declare @ayBasi datetime = dateadd(day, 1 - day(getdate()), cast(getdate() as date)), @bugun datetime = cast(getdate() as date)
insert into LG_001_EMUHACC (LOGICALREF, CODE, DEFINITION_) values
(1, '100', 'KASA'), (2, '100.01', 'Merkez kasa'), (3, '120', 'ALICILAR'), (4, '120.01', 'Yurt içi alıcılar'),
(5, '391', 'HESAPLANAN KDV'), (6, '391.01', 'Hesaplanan KDV %20'), (7, '600', 'YURT İÇİ SATIŞLAR'), (8, '600.01', 'Yurt içi satışlar')
insert into LG_001_01_EMFICHE (LOGICALREF, FICHENO, DATE_, JOURNALNO, CAPIBLOCK_CREATEDBY, GENEXP1, DEBITTOT, CREDITTOT, DOCODE, CANCELLED) values
(1, '00000001', @ayBasi, 1, 1, 'Satışlar', 1500, 1500, 'SF0000001', 0),
(2, '00000002', @bugun, 2, 1, 'Tahsilat', 1500, 1500, 'TH0000001', 0)
insert into LG_001_01_EMFLINE (LOGICALREF, ACCFICHEREF, ACCOUNTREF, LINENO_, SIGN, DEBIT, CREDIT, LINEEXP) values
(1, 1, 4, 1, 0, 1500, 0, 'Örnek Sanayi ve Kayıtlı Mükellef satışları'),
(2, 1, 8, 2, 1, 0, 1250, 'Satış'),
(3, 1, 6, 3, 1, 0, 250, 'KDV'),
(4, 2, 2, 1, 0, 1500, 0, 'Tahsilat'),
(5, 2, 4, 2, 1, 0, 1500, 'Tahsilat')
GO
