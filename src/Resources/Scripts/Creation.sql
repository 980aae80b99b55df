-- selveLin connector database: tables of the entity model (Tools/lanraVoDB.*) and the
-- stored procedures the program calls. Batches are separated by GO lines (frmKolayKurulum.UpdateDatabase).
CREATE TABLE [dbo].[eF_Adresler] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bina_Adi] nvarchar(max) NULL,
    [Bina_Numarasi] nvarchar(max) NULL,
    [Cadde_Sokak] nvarchar(max) NULL,
    [Fax_Numarasi] nvarchar(max) NULL,
    [Kapi_Numarasi] nvarchar(max) NULL,
    [Kasaba_Koy] nvarchar(max) NULL,
    [Mahalle_Semt_Ilce] nvarchar(max) NULL,
    [Posta_Kodu] nvarchar(max) NULL,
    [Sehir_Adi] nvarchar(max) NULL,
    [Sehir_Kodu] nvarchar(max) NULL,
    [Telefon_Numarasi] nvarchar(max) NULL,
    [Ulke_Adi] nvarchar(max) NULL,
    [Ulke_Kodu] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[eF_Belge_Hatali_Gonderim_Gecmisi] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Belge_Ettn_Numarasi] nvarchar(max) NULL,
    [Belge_Numarasi] nvarchar(max) NULL,
    [Belge_Tarihi] datetime NOT NULL,
    [Eklenme_Tarihi] datetime NOT NULL,
    [Ekleyen_Kullanici_Id] int NOT NULL,
    [Erp_Belge_Numarasi] nvarchar(max) NULL,
    [Firma_Id] int NOT NULL,
    [Hata_Detayi] nvarchar(max) NULL,
    [Urun_Id] int NOT NULL
)
GO

CREATE TABLE [dbo].[eF_Firmalar] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bayi_Numarasi] nvarchar(max) NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [E_Posta] nvarchar(max) NULL,
    [Firma_Bilgisi_Ltsye_Yazildi_Mi] int NOT NULL DEFAULT 0,
    [Firma_Guid] nvarchar(max) NULL,
    [Firma_Tipi] int NOT NULL DEFAULT 0,
    [Kasa_Kodu] nvarchar(max) NULL,
    [Lisans_Anahtari] nvarchar(max) NULL,
    [Mersis_Numarasi] nvarchar(max) NULL,
    [Sube_Numarasi] nvarchar(max) NULL,
    [Sube_Unvani] nvarchar(max) NULL,
    [Ticaret_Sicil_Numarasi] nvarchar(max) NULL,
    [Unvan] nvarchar(max) NULL,
    [Vergi_Dairesi] nvarchar(max) NULL,
    [Vkn_Tckn] nvarchar(max) NULL,
    [Web_Sitesi] nvarchar(max) NULL,
    [Adres_Id] int NULL,
    CONSTRAINT [FK_eF_Firmalar_Adres_Id] FOREIGN KEY ([Adres_Id]) REFERENCES [dbo].[eF_Adresler] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Firma_Kullanicilari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Adi] nvarchar(max) NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [Eklenme_Tarihi] datetime NOT NULL,
    [Firma_Id] int NULL,
    [Kripto_Tipi] int NOT NULL DEFAULT 0,
    [Kullanici_Adi] nvarchar(max) NULL,
    [Kullanici_Sifresi_Kriptolandi_Mi] int NOT NULL DEFAULT 0,
    [Kullanici_Tipi] int NOT NULL DEFAULT 0,
    [Sifre] nvarchar(max) NULL,
    [Sifre_Degistirilme_Tarihi] datetime NOT NULL,
    [Soyadi] nvarchar(max) NULL,
    CONSTRAINT [FK_eF_Firma_Kullanicilari_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Beni_Hatirla] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Beni_Hatirla] int NOT NULL DEFAULT 0,
    [Config_Dosya_Yolu] nvarchar(max) NULL,
    [Firma_Kullanici_Id] int NULL,
    CONSTRAINT [FK_eF_Beni_Hatirla_Firma_Kullanici_Id] FOREIGN KEY ([Firma_Kullanici_Id]) REFERENCES [dbo].[eF_Firma_Kullanicilari] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Dosyalar] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Dosya] varbinary(max) NULL,
    [Guncellenme_Tarihi] datetime NOT NULL,
    [Uzanti] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[eF_eBelge_Mukellefi_Dosyalari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Dosya] varbinary(max) NULL,
    [Uzanti] nvarchar(10) NULL,
    [Guncellenme_Tarihi] datetime NULL
)
GO

CREATE TABLE [dbo].[eF_eFatura_Kayitli_Kullanicilar] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Etiket] nvarchar(max) NULL,
    [Etiket_Olusturulma_Tarihi] datetime NULL,
    [Kayit_Tarihi] datetime NOT NULL,
    [Vkn_Tckn] nvarchar(max) NULL,
    [Unvan] nvarchar(max) NULL,
    [Kullanici_Tipi] nvarchar(50) NULL,
    [Eklenme_Tarihi] datetime NULL,
    [Guncellenme_Tarihi] datetime NULL
)
GO

CREATE TABLE [dbo].[eF_eFatura_Kayitli_Kullanicilar_Temp] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Etiket] nvarchar(max) NULL,
    [Vkn_Tckn] nvarchar(max) NULL,
    [Kayit_Tarihi] datetime NULL,
    [Etiket_Olusturulma_Tarihi] datetime NULL,
    [Unvan] nvarchar(max) NULL,
    [Kullanici_Tipi] nvarchar(50) NULL,
    [Kayit_Tarihi_Tmp] nvarchar(20) NULL,
    [Etiket_Olusturulma_Tarihi_Tmp] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[eF_eIrsaliye_Kayitli_Kullanicilar] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Vkn_Tckn] nvarchar(11) NULL,
    [Etiket] nvarchar(max) NULL,
    [Unvan] nvarchar(max) NULL,
    [Kullanici_Tipi] nvarchar(50) NULL,
    [Kayit_Tarihi] datetime NULL,
    [Eklenme_Tarihi] datetime NULL,
    [Guncellenme_Tarihi] datetime NULL,
    [Etiket_Olusturulma_Tarihi] datetime NULL
)
GO

CREATE TABLE [dbo].[eF_eIrsaliye_Kayitli_Kullanicilar_Temp] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Etiket] nvarchar(max) NULL,
    [Vkn_Tckn] nvarchar(max) NULL,
    [Kayit_Tarihi] datetime NULL,
    [Etiket_Olusturulma_Tarihi] datetime NULL,
    [Unvan] nvarchar(max) NULL,
    [Kullanici_Tipi] nvarchar(50) NULL,
    [Kayit_Tarihi_Tmp] nvarchar(20) NULL,
    [Etiket_Olusturulma_Tarihi_Tmp] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[eF_Erp_Baglantilari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Baglanti_Adi] nvarchar(max) NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [Erp_Id] int NOT NULL,
    [Erp_Versiyon] nvarchar(max) NULL,
    [Firma_Id] int NOT NULL,
    [Firma_Urun_Guid] nvarchar(max) NULL,
    [Guncellenme_Tarihi] datetime NOT NULL,
    [Urun_Id] int NOT NULL,
    [Xslt_Dosya_Id] int NULL,
    CONSTRAINT [FK_eF_Erp_Baglantilari_Xslt_Dosya_Id] FOREIGN KEY ([Xslt_Dosya_Id]) REFERENCES [dbo].[eF_Dosyalar] ([Id]),
    CONSTRAINT [FK_eF_Erp_Baglantilari_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Erp_Baglanti_Ayarlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Ayar_Adi] nvarchar(max) NULL,
    [Ayar_Degeri] nvarchar(max) NULL,
    [Degisiklik_Var_Mi] int NOT NULL DEFAULT 0,
    [Erp_Baglanti_Id] int NOT NULL,
    [Guncellenme_Tarihi] datetime NOT NULL,
    [Kripto_Tipi] int NOT NULL DEFAULT 0,
    [Kriptolandi_Mi] int NOT NULL DEFAULT 0,
    CONSTRAINT [FK_eF_Erp_Baglanti_Ayarlari_Erp_Baglanti_Id] FOREIGN KEY ([Erp_Baglanti_Id]) REFERENCES [dbo].[eF_Erp_Baglantilari] ([Id]) ON DELETE CASCADE
)
GO

CREATE TABLE [dbo].[eF_Erp_Baglanti_Ayarlari_Gecmis] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Ayar_Adi] nvarchar(max) NULL,
    [Ayar_Degeri] nvarchar(max) NULL,
    [Eklenme_Tarihi] datetime NOT NULL,
    [Erp_Baglanti_Id] int NOT NULL,
    [Guncelleyen_Kullanici_Adi] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[eF_Erp_Fatura_Turleri] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Firma_Id] int NOT NULL,
    [Sira_Numarasi] int NOT NULL DEFAULT 0,
    [Aciklama] nvarchar(max) NULL,
    CONSTRAINT [FK_eF_Erp_Fatura_Turleri_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Erp_Birim_Kodu_Eslestirme] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Erp_Birim_Kodu] nvarchar(max) NULL,
    [Erp_Cari_Adi] nvarchar(max) NULL,
    [Erp_Cari_Kodu] nvarchar(max) NULL,
    [Erp_Urun_Adi] nvarchar(max) NULL,
    [Erp_Urun_Kodu] nvarchar(max) NULL,
    [Firma_Id] int NOT NULL,
    [Xml_Birim_Kodu] nvarchar(max) NULL,
    [Xml_Urun_Adi] nvarchar(max) NULL,
    [Xml_Urun_Kodu] nvarchar(max) NULL,
    [Fatura_Turu_Id] int NULL,
    CONSTRAINT [FK_eF_Erp_Birim_Kodu_Eslestirme_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id]),
    CONSTRAINT [FK_eF_Erp_Birim_Kodu_Eslestirme_Fatura_Turu_Id] FOREIGN KEY ([Fatura_Turu_Id]) REFERENCES [dbo].[eF_Erp_Fatura_Turleri] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Erp_Cari_Kodu_Eslestirme] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO

CREATE TABLE [dbo].[eF_Erp_Malzeme_Kodu_Eslestirme] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Erp_Cari_Adi] nvarchar(max) NULL,
    [Erp_Cari_Kodu] nvarchar(max) NULL,
    [Erp_Stok_Seri_Takibi_Aktif_Mi] int NOT NULL DEFAULT 0,
    [Erp_Urun_Adi] nvarchar(max) NULL,
    [Erp_Urun_Kodu] nvarchar(max) NULL,
    [Erp_Urun_Muhasebe_Kodu] nvarchar(max) NULL,
    [Fatura_Turu_Id] int NOT NULL,
    [Firma_Id] int NOT NULL,
    [Xml_Urun_Adi] nvarchar(max) NULL,
    [Xml_Urun_Kodu] nvarchar(max) NULL,
    CONSTRAINT [FK_eF_Erp_Malzeme_Kodu_Eslestirme_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id]),
    CONSTRAINT [FK_eF_Erp_Malzeme_Kodu_Eslestirme_Fatura_Turu_Id] FOREIGN KEY ([Fatura_Turu_Id]) REFERENCES [dbo].[eF_Erp_Fatura_Turleri] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Firma_Ayarlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Ayar_Adi] nvarchar(max) NULL,
    [Ayar_Degeri] nvarchar(max) NULL,
    [Firma_Id] int NULL,
    [Guncellenme_Tarihi] datetime NOT NULL,
    [Kripto_Tipi] int NOT NULL DEFAULT 0,
    [Kriptolandi_Mi] int NOT NULL DEFAULT 0,
    CONSTRAINT [FK_eF_Firma_Ayarlari_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Firma_Birim_Kodlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Birim_Adi] nvarchar(max) NULL,
    [Birim_Kodu] nvarchar(max) NULL,
    [Firma_Id] int NOT NULL,
    [Guncellenme_Tarihi] datetime NOT NULL,
    CONSTRAINT [FK_eF_Firma_Birim_Kodlari_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[ef_Firma_Doviz_Kodlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Doviz_Adi] nvarchar(max) NULL,
    [Doviz_Kodu] nvarchar(max) NULL,
    [Firma_Id] int NOT NULL,
    [Guncellenme_Tarihi] datetime NOT NULL,
    CONSTRAINT [FK_ef_Firma_Doviz_Kodlari_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Firma_Etiketleri] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Belge_Tipi_Id] int NOT NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [Etiket] nvarchar(max) NULL,
    [Etiket_Tipi] int NOT NULL DEFAULT 0,
    [Firma_Id] int NULL,
    CONSTRAINT [FK_eF_Firma_Etiketleri_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Firma_Kullanici_Ayarlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Ayar_Adi] nvarchar(max) NULL,
    [Ayar_Degeri] nvarchar(max) NULL,
    [Firma_Kullanici_Id] int NOT NULL,
    [Guncellenme_Tarihi] datetime NOT NULL,
    CONSTRAINT [FK_eF_Firma_Kullanici_Ayarlari_Firma_Kullanici_Id] FOREIGN KEY ([Firma_Kullanici_Id]) REFERENCES [dbo].[eF_Firma_Kullanicilari] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Firma_Musterileri] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Adi] nvarchar(max) NULL,
    [Belge_Tipi_Id] int NOT NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [E_Posta] nvarchar(max) NULL,
    [Etiket] nvarchar(max) NULL,
    [Etiket_Tipi] int NOT NULL DEFAULT 0,
    [Firma_Id] int NOT NULL,
    [Musteri_Kodu] nvarchar(max) NULL,
    [Musteri_Tipi] int NOT NULL DEFAULT 0,
    [Pasaport_Numarasi] nvarchar(max) NULL,
    [Pasaport_Tarihi] datetime NOT NULL,
    [Vergi_Dairesi] nvarchar(max) NULL,
    [Vkn_Tckn] nvarchar(max) NULL,
    [Web_Sitesi] nvarchar(max) NULL,
    [Adres_Id] int NULL,
    CONSTRAINT [FK_eF_Firma_Musterileri_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id]),
    CONSTRAINT [FK_eF_Firma_Musterileri_Adres_Id] FOREIGN KEY ([Adres_Id]) REFERENCES [dbo].[eF_Adresler] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Firma_Ulke_Kodlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Firma_Id] int NOT NULL,
    [Guncellenme_Tarihi] datetime NOT NULL,
    [Ulke_Adi] nvarchar(max) NULL,
    [Ulke_Kodu] nvarchar(max) NULL,
    CONSTRAINT [FK_eF_Firma_Ulke_Kodlari_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Gelen_Faturalar] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Arsivlendi_Mi] bit NOT NULL DEFAULT 0,
    [Cevap_Ettn_Numarasi] nvarchar(max) NULL,
    [Cevap_Kodu] int NOT NULL DEFAULT 0,
    [Cevap_Notu] nvarchar(max) NULL,
    [Cevap_Zarf_Eklenme_Tarihi] datetime NOT NULL,
    [Cevap_Zarf_Gib_Sonuc_Aciklamasi] nvarchar(max) NULL,
    [Cevap_Zarf_Gib_Sonuc_Kodu] nvarchar(max) NULL,
    [Cevap_Zarf_Numarasi] nvarchar(max) NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [Eklenme_Tarihi] datetime NOT NULL,
    [Entegrator_Belge_Sira_Numarasi] bigint NOT NULL DEFAULT 0,
    [Erpye_Aktarildi_Mi] bit NOT NULL DEFAULT 0,
    [Ettn_Numarasi] nvarchar(max) NULL,
    [Fatura_Ayi] int NOT NULL DEFAULT 0,
    [Fatura_Numarasi] nvarchar(max) NULL,
    [Fatura_Profili] nvarchar(max) NULL,
    [Fatura_Tarihi] datetime NOT NULL,
    [Fatura_Yili] int NOT NULL DEFAULT 0,
    [Faturayi_Kaydetme_Deneme_Sayisi] int NULL,
    [Firma_Id] int NOT NULL,
    [Gonderilme_Durum_Kodu] int NOT NULL DEFAULT 0,
    [Gonderilme_Sayisi] int NOT NULL DEFAULT 0,
    [Islem_Yapan_Kullanicinin_Adi] nvarchar(max) NULL,
    [Odenecek_Tutar] decimal(18,2) NOT NULL DEFAULT 0,
    [Okundu_Mu] bit NOT NULL DEFAULT 0,
    [Ortam_Tipi] int NOT NULL DEFAULT 0,
    [Xml_Dosya_Adi] nvarchar(max) NULL,
    [Xml_Dosya_Id] int NULL,
    [Xml_Dosya_Yolu] nvarchar(max) NULL,
    [Yazdirilma_Sayisi] int NOT NULL DEFAULT 0,
    [Zarf_Eklenme_Tarihi] datetime NULL,
    [Zarf_Gib_Sonuc_Aciklamasi] nvarchar(max) NULL,
    [Zarf_Gib_Sonuc_Kodu] nvarchar(max) NULL,
    [Zarf_Numarasi] nvarchar(max) NULL,
    [Etiket] nvarchar(max) NULL,
    [Fatura_Kalem_Sayisi] int NOT NULL DEFAULT 0,
    [Fatura_Tipi] nvarchar(max) NULL,
    [Irsaliye_Numarasi] nvarchar(max) NULL,
    [Iskonto_Tutari] decimal(18,2) NOT NULL DEFAULT 0,
    [Para_Birimi] nvarchar(max) NULL,
    [Vergi_Haric_Tutar] decimal(18,2) NOT NULL DEFAULT 0,
    [Vergi_Tutari] decimal(18,2) NOT NULL DEFAULT 0,
    [Vergi_Dahil_Tutar] decimal(18,2) NOT NULL DEFAULT 0,
    [Cevap_Xml_Dosya_Yolu] nvarchar(max) NULL,
    [Firma_Musteri_Id] int NULL,
    CONSTRAINT [FK_eF_Gelen_Faturalar_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id]),
    CONSTRAINT [FK_eF_Gelen_Faturalar_Firma_Musteri_Id] FOREIGN KEY ([Firma_Musteri_Id]) REFERENCES [dbo].[eF_Firma_Musterileri] ([Id]),
    CONSTRAINT [FK_eF_Gelen_Faturalar_Xml_Dosya_Id] FOREIGN KEY ([Xml_Dosya_Id]) REFERENCES [dbo].[eF_Dosyalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Gelen_Irsaliyeler] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Arsivlendi_Mi] bit NOT NULL DEFAULT 0,
    [Bina_Adi_AA] nvarchar(max) NULL,
    [Bina_Adi_AS] nvarchar(max) NULL,
    [Bina_Adi_IBA] nvarchar(max) NULL,
    [Bina_Numarasi_AA] nvarchar(max) NULL,
    [Bina_Numarasi_AS] nvarchar(max) NULL,
    [Bina_Numarasi_IBA] nvarchar(max) NULL,
    [Cadde_Sokak_AA] nvarchar(max) NULL,
    [Cadde_Sokak_AS] nvarchar(max) NULL,
    [Cadde_Sokak_IBA] nvarchar(max) NULL,
    [Cevap_Belge_Numarasi] nvarchar(max) NULL,
    [Cevap_Ettn_Numarasi] nvarchar(max) NULL,
    [Cevap_Kodu] int NOT NULL DEFAULT 0,
    [Cevap_Notu] nvarchar(max) NULL,
    [Cevap_Xml_Dosya_Adi] nvarchar(max) NULL,
    [Cevap_Xml_Dosya_Id] int NULL,
    [Cevap_Xml_Dosya_Yolu] nvarchar(max) NULL,
    [Cevap_Zarf_Eklenme_Tarihi] datetime NOT NULL,
    [Cevap_Zarf_Gib_Sonuc_Aciklamasi] nvarchar(max) NULL,
    [Cevap_Zarf_Gib_Sonuc_Kodu] nvarchar(max) NULL,
    [Cevap_Zarf_Numarasi] nvarchar(max) NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [E_Posta_AA] nvarchar(max) NULL,
    [E_Posta_AS] nvarchar(max) NULL,
    [E_Posta_IBA] nvarchar(max) NULL,
    [Eklenme_Tarihi] datetime NOT NULL,
    [Entegrator_Belge_Sira_Numarasi] bigint NOT NULL DEFAULT 0,
    [Erpye_Aktarildi_Mi] bit NOT NULL DEFAULT 0,
    [Ettn_Numarasi] nvarchar(max) NULL,
    [Faks_Numarasi_AA] nvarchar(max) NULL,
    [Faks_Numarasi_AS] nvarchar(max) NULL,
    [Faks_Numarasi_IBA] nvarchar(max) NULL,
    [Firma_Id] int NOT NULL,
    [Gonderilme_Durum_Kodu] int NOT NULL DEFAULT 0,
    [Gonderilme_Sayisi] int NOT NULL DEFAULT 0,
    [Irsaliye_Kalem_Sayisi] int NOT NULL DEFAULT 0,
    [Irsaliye_Numarasi] nvarchar(max) NULL,
    [Irsaliye_Profili] nvarchar(max) NULL,
    [Irsaliye_Tarihi] datetime NOT NULL,
    [Irsaliye_Tipi] nvarchar(max) NULL,
    [Irsaliyeyi_Kaydetme_Deneme_Sayisi] int NULL,
    [Mahalle_Semt_Ilce_AA] nvarchar(max) NULL,
    [Mahalle_Semt_Ilce_AS] nvarchar(max) NULL,
    [Mahalle_Semt_Ilce_IBA] nvarchar(max) NULL,
    [Mal_Hizmet_Toplam_Tutari] decimal(18,2) NOT NULL DEFAULT 0,
    [Okundu_Mu] bit NOT NULL DEFAULT 0,
    [Ortam_Tipi] int NOT NULL DEFAULT 0,
    [Para_Birimi] nvarchar(max) NULL,
    [Posta_Kodu_AA] nvarchar(max) NULL,
    [Posta_Kodu_AS] nvarchar(max) NULL,
    [Posta_Kodu_IBA] nvarchar(max) NULL,
    [Sehir_AA] nvarchar(max) NULL,
    [Sehir_AS] nvarchar(max) NULL,
    [Sehir_IBA] nvarchar(max) NULL,
    [Telefon_Numarasi_AA] nvarchar(max) NULL,
    [Telefon_Numarasi_AS] nvarchar(max) NULL,
    [Telefon_Numarasi_IBA] nvarchar(max) NULL,
    [Unvan_AA] nvarchar(max) NULL,
    [Unvan_AS] nvarchar(max) NULL,
    [Unvan_IBA] nvarchar(max) NULL,
    [Vergi_Dairesi_AA] nvarchar(max) NULL,
    [Vergi_Dairesi_AS] nvarchar(max) NULL,
    [Vergi_Dairesi_IBA] nvarchar(max) NULL,
    [Vkn_Tckn_AA] nvarchar(max) NULL,
    [Vkn_Tckn_AS] nvarchar(max) NULL,
    [Vkn_Tckn_IBA] nvarchar(max) NULL,
    [Xml_Dosya_Id] int NULL,
    [Xml_Dosya_Yolu] nvarchar(max) NULL,
    [Yazdirilma_Sayisi] int NOT NULL DEFAULT 0,
    [Zarf_Eklenme_Tarihi] datetime NOT NULL,
    [Zarf_Gib_Sonuc_Aciklamasi] nvarchar(max) NULL,
    [Zarf_Gib_Sonuc_Kodu] nvarchar(max) NULL,
    [Zarf_Numarasi] nvarchar(max) NULL,
    [Gonderilme_Tarihi] datetime NOT NULL,
    [Firma_Musteri_Id] int NULL,
    CONSTRAINT [FK_eF_Gelen_Irsaliyeler_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id]),
    CONSTRAINT [FK_eF_Gelen_Irsaliyeler_Firma_Musteri_Id] FOREIGN KEY ([Firma_Musteri_Id]) REFERENCES [dbo].[eF_Firma_Musterileri] ([Id]),
    CONSTRAINT [FK_eF_Gelen_Irsaliyeler_Cevap_Xml_Dosya_Id] FOREIGN KEY ([Cevap_Xml_Dosya_Id]) REFERENCES [dbo].[eF_Dosyalar] ([Id]),
    CONSTRAINT [FK_eF_Gelen_Irsaliyeler_Xml_Dosya_Id] FOREIGN KEY ([Xml_Dosya_Id]) REFERENCES [dbo].[eF_Dosyalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Gonderilen_Faturalar] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Alan_Etiket] nvarchar(max) NULL,
    [Cevap_Kodu] int NOT NULL DEFAULT 0,
    [Cevap_Notu] nvarchar(max) NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [Eklenme_Tarihi] datetime NOT NULL,
    [Entegratorden_Sorgulanma_Sayisi] int NULL,
    [Erp_Fatura_Id] nvarchar(max) NULL,
    [Erp_Fatura_No] nvarchar(max) NULL,
    [Erp_Fatura_Numarasi] nvarchar(max) NULL,
    [Erp_Fatura_Numarasi_Index] nvarchar(max) NULL,
    [Erpye_Aktarildi_Mi] bit NOT NULL DEFAULT 0,
    [Ettn_Numarasi] nvarchar(max) NULL,
    [Fatura_Ayi] int NOT NULL DEFAULT 0,
    [Fatura_Durum_Aciklamasi] nvarchar(max) NULL,
    [Fatura_Kalem_Sayisi] int NOT NULL DEFAULT 0,
    [Fatura_Numarasi] nvarchar(max) NULL,
    [Fatura_Profili] nvarchar(max) NULL,
    [Fatura_Seri_No] nvarchar(max) NULL,
    [Fatura_Sira_No] nvarchar(max) NULL,
    [Fatura_Tarihi] datetime NOT NULL,
    [Fatura_Tipi] nvarchar(max) NULL,
    [Fatura_Yili] int NOT NULL DEFAULT 0,
    [Faturayi_Kaydetme_Deneme_Sayisi] int NULL,
    [Firma_Id] int NOT NULL,
    [Gonderen_Etiket] nvarchar(max) NULL,
    [Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi] int NULL,
    [Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi_Deneme_Sayisi] int NULL,
    [Gonderilme_Durum_Kodu] int NOT NULL DEFAULT 0,
    [Gonderilme_Sayisi] int NOT NULL DEFAULT 0,
    [Gonderilme_Tarihi] datetime NULL,
    [Gonderim_Tipi] nvarchar(max) NULL,
    [Gtb_Fiili_Ihtacat_Tarihi] datetime NULL,
    [Gtb_Gcb_Tescil_No] nvarchar(max) NULL,
    [Gtb_Ref_No] nvarchar(max) NULL,
    [Internet_Satis_Faturasi_Mi] bit NULL,
    [Iptal_Edildi_Mi] int NOT NULL DEFAULT 0,
    [Iptal_Edilme_Tarihi] datetime NOT NULL,
    [Irsaliye_Numarasi] nvarchar(max) NULL,
    [Iskonto_Tutari] decimal(18,2) NOT NULL DEFAULT 0,
    [Kaynak] int NOT NULL DEFAULT 0,
    [Odenecek_Tutar] decimal(18,2) NOT NULL DEFAULT 0,
    [Onaylanma_Tarihi] datetime NOT NULL,
    [Ortam_Tipi] int NOT NULL DEFAULT 0,
    [Para_Birimi] nvarchar(max) NULL,
    [Urun_Id] int NOT NULL,
    [Vergi_Dahil_Tutar] decimal(18,2) NOT NULL DEFAULT 0,
    [Vergi_Haric_Tutar] decimal(18,2) NOT NULL DEFAULT 0,
    [Vergi_Tutari] decimal(18,2) NOT NULL DEFAULT 0,
    [Xml_Dosya_Id] int NULL,
    [Xml_Dosya_Yolu] nvarchar(max) NULL,
    [Yazdirilma_Sayisi] int NOT NULL DEFAULT 0,
    [Zarf_Eklenme_Tarihi] datetime NULL,
    [Zarf_Gib_Sonuc_Aciklamasi] nvarchar(max) NULL,
    [Zarf_Gib_Sonuc_Kodu] nvarchar(max) NULL,
    [Zarf_Numarasi] nvarchar(max) NULL,
    [Arsivlendi_Mi] bit NOT NULL DEFAULT 0,
    [Islem_Yapan_Kullanicinin_Adi] nvarchar(max) NULL,
    [Firma_Musteri_Id] int NULL,
    CONSTRAINT [FK_eF_Gonderilen_Faturalar_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id]),
    CONSTRAINT [FK_eF_Gonderilen_Faturalar_Firma_Musteri_Id] FOREIGN KEY ([Firma_Musteri_Id]) REFERENCES [dbo].[eF_Firma_Musterileri] ([Id]),
    CONSTRAINT [FK_eF_Gonderilen_Faturalar_Xml_Dosya_Id] FOREIGN KEY ([Xml_Dosya_Id]) REFERENCES [dbo].[eF_Dosyalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Gonderilen_Irsaliyeler] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Arsivlendi_Mi] bit NOT NULL DEFAULT 0,
    [Alan_Etiket] nvarchar(max) NULL,
    [Bina_Adi_AA] nvarchar(max) NULL,
    [Bina_Adi_AS] nvarchar(max) NULL,
    [Bina_Adi_IBA] nvarchar(max) NULL,
    [Bina_Numarasi_AA] nvarchar(max) NULL,
    [Bina_Numarasi_AS] nvarchar(max) NULL,
    [Bina_Numarasi_IBA] nvarchar(max) NULL,
    [Cadde_Sokak_AA] nvarchar(max) NULL,
    [Cadde_Sokak_AS] nvarchar(max) NULL,
    [Cadde_Sokak_IBA] nvarchar(max) NULL,
    [Cevap_Ettn_Numarasi] nvarchar(max) NULL,
    [Cevap_Kodu] int NOT NULL DEFAULT 0,
    [Cevap_Notu] nvarchar(max) NULL,
    [Cevap_Xml_Dosya_Id] int NULL,
    [Cevap_Xml_Dosya_Yolu] nvarchar(max) NULL,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [E_Posta_AA] nvarchar(max) NULL,
    [E_Posta_AS] nvarchar(max) NULL,
    [E_Posta_IBA] nvarchar(max) NULL,
    [Eklenme_Tarihi] datetime NOT NULL,
    [Erp_Irsaliye_Id] nvarchar(max) NULL,
    [Erp_Irsaliye_Numarasi] nvarchar(max) NULL,
    [Erp_Irsaliye_Numarasi_Index] nvarchar(max) NULL,
    [Erpye_Aktarildi_Mi] bit NOT NULL DEFAULT 0,
    [Ettn_Numarasi] nvarchar(max) NULL,
    [Faks_Numarasi_AA] nvarchar(max) NULL,
    [Faks_Numarasi_AS] nvarchar(max) NULL,
    [Faks_Numarasi_IBA] nvarchar(max) NULL,
    [Firma_Id] int NOT NULL,
    [Gonderen_Etiket] nvarchar(max) NULL,
    [Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi] int NULL,
    [Gonderilme_Durum_Kodu] int NOT NULL DEFAULT 0,
    [Gonderilme_Sayisi] int NOT NULL DEFAULT 0,
    [Gonderilme_Tarihi] datetime NULL,
    [Irsaliye_Ayi] int NOT NULL DEFAULT 0,
    [Irsaliye_Durum_Aciklamasi] nvarchar(max) NULL,
    [Irsaliye_Kalem_Sayisi] int NOT NULL DEFAULT 0,
    [Irsaliye_Numarasi] nvarchar(max) NULL,
    [Irsaliye_Profili] nvarchar(max) NULL,
    [Irsaliye_Tarihi] datetime NOT NULL,
    [Irsaliye_Tipi] nvarchar(max) NULL,
    [Irsaliye_Yili] int NOT NULL DEFAULT 0,
    [Irsaliyeyi_Kaydetme_Deneme_Sayisi] int NULL,
    [Kaynak] int NOT NULL DEFAULT 0,
    [Mahalle_Semt_Ilce_AA] nvarchar(max) NULL,
    [Mahalle_Semt_Ilce_AS] nvarchar(max) NULL,
    [Mahalle_Semt_Ilce_IBA] nvarchar(max) NULL,
    [Mal_Hizmet_Toplam_Tutari] decimal(18,2) NOT NULL DEFAULT 0,
    [Onaylanma_Tarihi] datetime NOT NULL,
    [Ortam_Tipi] int NOT NULL DEFAULT 0,
    [Para_Birimi] nvarchar(max) NULL,
    [Posta_Kodu_AA] nvarchar(max) NULL,
    [Posta_Kodu_AS] nvarchar(max) NULL,
    [Posta_Kodu_IBA] nvarchar(max) NULL,
    [Sehir_AA] nvarchar(max) NULL,
    [Sehir_AS] nvarchar(max) NULL,
    [Sehir_IBA] nvarchar(max) NULL,
    [Telefon_Numarasi_AA] nvarchar(max) NULL,
    [Telefon_Numarasi_AS] nvarchar(max) NULL,
    [Telefon_Numarasi_IBA] nvarchar(max) NULL,
    [Unvan_AA] nvarchar(max) NULL,
    [Unvan_AS] nvarchar(max) NULL,
    [Unvan_IBA] nvarchar(max) NULL,
    [Vergi_Dairesi_AA] nvarchar(max) NULL,
    [Vergi_Dairesi_AS] nvarchar(max) NULL,
    [Vergi_Dairesi_IBA] nvarchar(max) NULL,
    [Vkn_Tckn_AA] nvarchar(max) NULL,
    [Vkn_Tckn_AS] nvarchar(max) NULL,
    [Vkn_Tckn_IBA] nvarchar(max) NULL,
    [Xml_Dosya_Id] int NULL,
    [Xml_Dosya_Yolu] nvarchar(max) NULL,
    [Yazdirilma_Sayisi] int NOT NULL DEFAULT 0,
    [Zarf_Eklenme_Tarihi] datetime NULL,
    [Zarf_Gib_Sonuc_Aciklamasi] nvarchar(max) NULL,
    [Zarf_Gib_Sonuc_Kodu] nvarchar(max) NULL,
    [Zarf_Numarasi] nvarchar(max) NULL,
    [Firma_Musteri_Id] int NULL,
    CONSTRAINT [FK_eF_Gonderilen_Irsaliyeler_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id]),
    CONSTRAINT [FK_eF_Gonderilen_Irsaliyeler_Firma_Musteri_Id] FOREIGN KEY ([Firma_Musteri_Id]) REFERENCES [dbo].[eF_Firma_Musterileri] ([Id]),
    CONSTRAINT [FK_eF_Gonderilen_Irsaliyeler_Cevap_Xml_Dosya_Id] FOREIGN KEY ([Cevap_Xml_Dosya_Id]) REFERENCES [dbo].[eF_Dosyalar] ([Id]),
    CONSTRAINT [FK_eF_Gonderilen_Irsaliyeler_Xml_Dosya_Id] FOREIGN KEY ([Xml_Dosya_Id]) REFERENCES [dbo].[eF_Dosyalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Kurulumlar] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO

CREATE TABLE [dbo].[eF_Logo_Erp_Ayarlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Ayar_Adi] nvarchar(max) NULL,
    [Ayar_Degeri] nvarchar(max) NULL,
    [Firma_Id] int NOT NULL,
    CONSTRAINT [FK_eF_Logo_Erp_Ayarlari_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Oturum_Gecmisi] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO

CREATE TABLE [dbo].[eF_Program_Ayarlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Ayar_Adi] nvarchar(max) NULL,
    [Ayar_Degeri] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[eF_Sorgu_Loglari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO

CREATE TABLE [dbo].[eF_Urun_Dizaynlari] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [Firma_Id] int NOT NULL,
    [Xslt_Dosya_Id] int NULL,
    [Urun_Id] int NOT NULL,
    [Xslt_Dosya_Adi] nvarchar(max) NULL,
    CONSTRAINT [FK_eF_Urun_Dizaynlari_Xslt_Dosya_Id] FOREIGN KEY ([Xslt_Dosya_Id]) REFERENCES [dbo].[eF_Dosyalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Urun_Serileri] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bir_Sonraki_Yila_Kopyalandi_Mi] int NOT NULL DEFAULT 0,
    [Durum_Kodu] int NOT NULL DEFAULT 0,
    [Eklenme_Tarihi] datetime NOT NULL,
    [Firma_Id] int NOT NULL,
    [Gecmise_Donuk_Faturalar_Icin_Mi] int NOT NULL DEFAULT 0,
    [Gecmise_Donuk_Gun_Sayisi] int NOT NULL DEFAULT 0,
    [On_Ek] nvarchar(max) NULL,
    [Sayac] int NOT NULL DEFAULT 0,
    [Seri_Takibi_Erpden_Alinsin] int NOT NULL DEFAULT 0,
    [Tum_Faturalar_Icin_Mi] int NOT NULL DEFAULT 0,
    [Urun_Id] int NOT NULL,
    [Urun_Senaryolari] nvarchar(max) NULL,
    [Urun_Tipleri] nvarchar(max) NULL,
    [Vkn_Tckn] nvarchar(max) NULL,
    [Yil] int NOT NULL DEFAULT 0,
    CONSTRAINT [FK_eF_Urun_Serileri_Firma_Id] FOREIGN KEY ([Firma_Id]) REFERENCES [dbo].[eF_Firmalar] ([Id])
)
GO

CREATE TABLE [dbo].[eF_Bankalar] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO

CREATE TABLE [dbo].[eF_BelgeKurali] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [KuralAdi] nvarchar(max) NULL,
    [BelgeTipi] int NOT NULL DEFAULT 0,
    [Satis] bit NOT NULL DEFAULT 0,
    [Banka_Id] int NULL,
    CONSTRAINT [FK_eF_BelgeKurali_Banka_Id] FOREIGN KEY ([Banka_Id]) REFERENCES [dbo].[eF_Bankalar] ([Id])
)
GO
CREATE PROCEDURE [dbo].[eFaturaKayitliKullanicilarXmliniTabloyaKaydet]
    @XmlUserList xml
AS
BEGIN
    DELETE FROM [dbo].[eF_eFatura_Kayitli_Kullanicilar_Temp]
    INSERT INTO [dbo].[eF_eFatura_Kayitli_Kullanicilar_Temp] ([Vkn_Tckn], [Etiket], [Unvan], [Kullanici_Tipi], [Kayit_Tarihi_Tmp], [Etiket_Olusturulma_Tarihi_Tmp])
    SELECT
        U.value('(Identifier)[1]', 'nvarchar(11)'),
        U.value('(Alias)[1]', 'nvarchar(max)'),
        U.value('(Title)[1]', 'nvarchar(max)'),
        U.value('(Type)[1]', 'nvarchar(50)'),
        U.value('(FirstCreationTime)[1]', 'nvarchar(20)'),
        U.value('(AliasCreationTime)[1]', 'nvarchar(20)')
    FROM @XmlUserList.nodes('/UserList/User') AS T(U)
END
GO
CREATE PROCEDURE [dbo].[eIrsaliyeKayitliKullanicilarXmliniTabloyaKaydet]
    @XmlUserList xml
AS
BEGIN
    DELETE FROM [dbo].[eF_eIrsaliye_Kayitli_Kullanicilar_Temp]
    INSERT INTO [dbo].[eF_eIrsaliye_Kayitli_Kullanicilar_Temp] ([Vkn_Tckn], [Etiket], [Unvan], [Kullanici_Tipi], [Kayit_Tarihi_Tmp], [Etiket_Olusturulma_Tarihi_Tmp])
    SELECT
        U.value('(Identifier)[1]', 'nvarchar(11)'),
        U.value('(Alias)[1]', 'nvarchar(max)'),
        U.value('(Title)[1]', 'nvarchar(max)'),
        U.value('(Type)[1]', 'nvarchar(50)'),
        U.value('(FirstCreationTime)[1]', 'nvarchar(20)'),
        U.value('(AliasCreationTime)[1]', 'nvarchar(20)')
    FROM @XmlUserList.nodes('/UserList/User') AS T(U)
END
GO
