namespace selveLin.Classes
{
    /// <summary>
    /// Answer sending states: 3 the answer failed, 4 it completed (the service's
    /// yanitGonderimDurumu); 16 is the stored state of an answer sent and waiting for its result.
    /// </summary>
    public enum GidenBelgeDurum
    {
        YanitGonderimiHataylaSonuclandi = 3,
        YanitLabideBasariylaTamamlandi = 4,
        DigerYanitSonucuBekleniyor = 16
    }
}
