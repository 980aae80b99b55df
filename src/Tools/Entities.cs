/*
 * Wraps an Entity Framework 6 database-first context whose model comes from mapping metadata, not
 * from Code First conventions. Callers pass a name or connection string, or use the parameterless
 * constructor, which gets its string from Ayarlar.EntityConnectionString(). Both paths end in the
 * same constructor, so every instance gets the longer command timeout. Each DbSet property exposes
 * one entity type for LINQ queries and for change tracking through SaveChanges.
 */
namespace selveLin.Tools
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
	
    /// <summary>
    /// Instances keep the entities they load tracked in memory until they are disposed.
    /// </summary>
    public class Entities : DbContext
    {
        /// <summary>
        /// The timeout is in seconds and covers the commands this context sends, both queries and
        /// SaveChanges. Without it the provider's default applies, so long-running queries would
        /// fail sooner.
        /// </summary>
        public Entities(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
            ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this).ObjectContext.CommandTimeout = 180; // 180 saniye yapildi
        }
    
        /// <summary>
        /// Chains to the string constructor so the timeout is set in one place. The string from
        /// Ayarlar.EntityConnectionString() must reference the mapping metadata. Otherwise EF falls
        /// back to Code First and reaches the exception below.
        /// </summary>
        public Entities()
            : this(selveLin.Classes.Ayarlar.EntityConnectionString())
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when it would build the model by Code First. Throwing stops it
            // from inferring a schema from the entity classes and surfaces the misconfigured
            // connection instead.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// EF assigns these public DbSet properties when the context is constructed. Each entity
        /// type must exist in the mapping metadata, or queries on its set fail. Because they are
        /// virtual, tests can override them.
        /// </summary>
        public virtual DbSet<eF_Adresler> eF_Adresler { get; set; }
        public virtual DbSet<eF_BelgeKurali> eF_BelgeKurali { get; set; }
        public virtual DbSet<eF_Belge_Hatali_Gonderim_Gecmisi> eF_Belge_Hatali_Gonderim_Gecmisi { get; set; }
        public virtual DbSet<eF_Beni_Hatirla> eF_Beni_Hatirla { get; set; }
        public virtual DbSet<eF_Dosyalar> eF_Dosyalar { get; set; }
        public virtual DbSet<eF_eBelge_Mukellefi_Dosyalari> eF_eBelge_Mukellefi_Dosyalari { get; set; }
        public virtual DbSet<eF_eFatura_Kayitli_Kullanicilar> eF_eFatura_Kayitli_Kullanicilar { get; set; }
        public virtual DbSet<eF_eFatura_Kayitli_Kullanicilar_Temp> eF_eFatura_Kayitli_Kullanicilar_Temp { get; set; }
        public virtual DbSet<eF_eIrsaliye_Kayitli_Kullanicilar> eF_eIrsaliye_Kayitli_Kullanicilar { get; set; }
        public virtual DbSet<eF_eIrsaliye_Kayitli_Kullanicilar_Temp> eF_eIrsaliye_Kayitli_Kullanicilar_Temp { get; set; }
        public virtual DbSet<eF_Erp_Baglanti_Ayarlari> eF_Erp_Baglanti_Ayarlari { get; set; }
        public virtual DbSet<eF_Erp_Baglanti_Ayarlari_Gecmis> eF_Erp_Baglanti_Ayarlari_Gecmis { get; set; }
        public virtual DbSet<eF_Erp_Baglantilari> eF_Erp_Baglantilari { get; set; }
        public virtual DbSet<eF_Erp_Birim_Kodu_Eslestirme> eF_Erp_Birim_Kodu_Eslestirme { get; set; }
        public virtual DbSet<eF_Erp_Cari_Kodu_Eslestirme> eF_Erp_Cari_Kodu_Eslestirme { get; set; }
        public virtual DbSet<eF_Erp_Fatura_Turleri> eF_Erp_Fatura_Turleri { get; set; }
        public virtual DbSet<eF_Erp_Malzeme_Kodu_Eslestirme> eF_Erp_Malzeme_Kodu_Eslestirme { get; set; }
        public virtual DbSet<eF_Firma_Ayarlari> eF_Firma_Ayarlari { get; set; }
        public virtual DbSet<eF_Firma_Birim_Kodlari> eF_Firma_Birim_Kodlari { get; set; }
        public virtual DbSet<ef_Firma_Doviz_Kodlari> ef_Firma_Doviz_Kodlari { get; set; }
        public virtual DbSet<eF_Firma_Etiketleri> eF_Firma_Etiketleri { get; set; }
        public virtual DbSet<eF_Firma_Kullanici_Ayarlari> eF_Firma_Kullanici_Ayarlari { get; set; }
        public virtual DbSet<eF_Firma_Kullanicilari> eF_Firma_Kullanicilari { get; set; }
        public virtual DbSet<eF_Firma_Musterileri> eF_Firma_Musterileri { get; set; }
        public virtual DbSet<eF_Firma_Ulke_Kodlari> eF_Firma_Ulke_Kodlari { get; set; }
        public virtual DbSet<eF_Firmalar> eF_Firmalar { get; set; }
        public virtual DbSet<eF_Gelen_Faturalar> eF_Gelen_Faturalar { get; set; }
        public virtual DbSet<eF_Gelen_Irsaliyeler> eF_Gelen_Irsaliyeler { get; set; }
        public virtual DbSet<eF_Gonderilen_Faturalar> eF_Gonderilen_Faturalar { get; set; }
        public virtual DbSet<eF_Gonderilen_Irsaliyeler> eF_Gonderilen_Irsaliyeler { get; set; }
        public virtual DbSet<eF_Kurulumlar> eF_Kurulumlar { get; set; }
        public virtual DbSet<eF_Logo_Erp_Ayarlari> eF_Logo_Erp_Ayarlari { get; set; }
        public virtual DbSet<eF_Oturum_Gecmisi> eF_Oturum_Gecmisi { get; set; }
        public virtual DbSet<eF_Program_Ayarlari> eF_Program_Ayarlari { get; set; }
        public virtual DbSet<eF_Sorgu_Loglari> eF_Sorgu_Loglari { get; set; }
        public virtual DbSet<eF_Urun_Dizaynlari> eF_Urun_Dizaynlari { get; set; }
        public virtual DbSet<eF_Urun_Serileri> eF_Urun_Serileri { get; set; }
    }
}
