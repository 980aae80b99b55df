namespace selveLin.Classes
{
    /// <summary>
    /// Kaynak (source) of a document read from the integrator. e-Fatura and e-Irsaliye use the
    /// numbers of Kaynak (1 web service, 2 portal, 3 this program); e-Arsiv, e-MM and e-SMM lists
    /// read 0 web service, 3 portal, 5 this program, and the e-Arsiv sync records 14 for invoices
    /// it reads from the integrator.
    /// </summary>
    public enum eFaturaBelgeKaynaklari
    {
        WebServis = 1,
        Portal = 2,
        Efe = 3
    }

    public enum eIrsaliyeBelgeKaynaklari
    {
        WebServis = 1,
        Portal = 2,
        Efe = 3
    }

    public enum eArsivBelgeKaynaklari
    {
        WebServis = 0,
        Portal = 3,
        Efe = 5,
        Entegrator = 14
    }

    public enum eMMBelgeKaynaklari
    {
        MUSTAHSIL_MAKBUZU = 0
    }

    public enum eSMMBelgeKaynaklari
    {
        Web = 0
    }

    /// <summary>
    /// Kaynak of an e-Arsiv invoice sent from the ERP by this program.
    /// </summary>
    public enum EntegrasyonFaturaKaynakKodlari
    {
        ERP_XML = 5
    }
}
