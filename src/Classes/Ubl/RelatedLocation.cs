namespace selveLin.eUBLDespatch
{
    /// <summary>İrsaliye tarafında adı geçen konum tipi; BelgeIslemleri.EmmFaturalariGonderXml.cs takma adla içeri alır.</summary>
    public class RelatedLocation
    {
    }
}
