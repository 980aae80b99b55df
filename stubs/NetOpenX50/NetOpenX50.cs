// Stand-in for the Netsis ERP host's NetOpenX50 COM library. The ERP host program is not on this
// machine: the types carry the members selveLin calls, and opening a company (yeniSirket) fails as
// it does where the host is not installed, so the program's Netsis paths take their error branch.
using System;

namespace NetOpenX50
{
    /// <summary>
    /// Empty shells of the NetOpenX types: the classes only hold settable properties, the save,
    /// delete, read, numbering and completion methods have empty bodies, and the factory methods
    /// return fresh empty objects whatever their arguments.
    /// </summary>
    public enum TVTTipi { vtMSSQL }
    public enum TFaturaTip { ftAFat }
    public enum TFaturaTipi { ft_Acik, ft_Iade }
    public enum TOkumaTipi { otAc, otIlk }
    public enum TDekontTip { dekMuhasebe, dekCari }

    public class Kernel
    {
        public Sirket yeniSirket(TVTTipi vtTipi, string veritabani, string vtKullanici, string vtSifre, string kullanici, string sifre, int subeKodu)
        {
            throw new InvalidOperationException("NetOpenX is not installed on this machine.");
        }

        public Fatura yeniFatura(Sirket sirket, TFaturaTip tip) { return new Fatura(); }

        public Doviz yeniDoviz(Sirket sirket) { return new Doviz(); }

        public Dekomas yeniDekomas(Sirket sirket) { return new Dekomas(); }
    }

    public class Sirket { }

    public class Fatura
    {
        private readonly FatUst ust = new FatUst();

        public FatUst Ust() { return ust; }

        public FatKalem kalemYeni(string stokKodu) { return new FatKalem(); }

        public void kayitYeni() { }

        public void kayitSil() { }
    }

    public class FatUst
    {
        public TFaturaTipi TIPI { get; set; }
        public string GIB_FATIRS_NO { get; set; }
        public string FATIRS_NO { get; set; }
        public string CariKod { get; set; }
        public string CARI_KOD2 { get; set; }
        public string Proje_Kodu { get; set; }
        public DateTime Tarih { get; set; }
        public DateTime FIYATTARIHI { get; set; }
        public DateTime FiiliTarih { get; set; }
        public DateTime ENTEGRE_TRH { get; set; }
        public DateTime SIPARIS_TEST { get; set; }
        public DateTime EXFIILITARIH { get; set; }
        public double KDV { get; set; }
        public bool KDV_DAHILMI { get; set; }
        public int DOVIZTIP { get; set; }
        public double GEN_ISK1O { get; set; }
        public double GEN_ISK2O { get; set; }
        public double GEN_ISK3O { get; set; }
    }

    public class FatKalem
    {
        public string MuhasebeKodu { get; set; }
        public int Olcubr { get; set; }
        public string Irsaliyeno { get; set; }
        public DateTime Irsaliyetar { get; set; }
        public int Stra_IrsKont { get; set; }
        public string ReferansKodu { get; set; }
        public int DEPO_KODU { get; set; }
        public double STra_GCMIK { get; set; }
        public double STra_BF { get; set; }
        public int STra_DOVTIP { get; set; }
        public double STra_DOVFIAT { get; set; }
        public double STra_IAF { get; set; }
        public double STra_KDV { get; set; }
        public double STra_SatIsk { get; set; }
        public double STra_SatIsk2 { get; set; }
        public double STra_SatIsk3 { get; set; }
        public double STra_SatIsk4 { get; set; }
        public double STra_SatIsk5 { get; set; }
        public double STra_SatIsk6 { get; set; }

        public void SeriEkle(string seri1, string seri2, string aciklama1, string aciklama2, double miktar) { }
    }

    public class Doviz
    {
        public int Sira { get; set; }

        public void kayitOku(TOkumaTipi okumaTipi, string filtre) { }
    }

    public class Dekomas
    {
        public string Dekont_No { get; set; }

        public void YeniNumaraAl(string seri) { }

        public Dekont KalemEkle(TDekontTip tip) { return new Dekont(); }

        public void Tamamla() { }

        public void kayitSil() { }
    }

    public class Dekont
    {
        public string Fisno { get; set; }
        public string Aciklama1 { get; set; }
        public string Belge_Tipi { get; set; }
        public double Tutar { get; set; }
        public string Kod { get; set; }
        public string B_A { get; set; }
        public string C_M { get; set; }
        public string DovTL { get; set; }
        public DateTime Tarih { get; set; }
        public string Proje_Kodu { get; set; }
        public string Referans { get; set; }
    }
}
