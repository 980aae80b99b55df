namespace selveLin.eUBLDespatch
{
    /// <summary>İrsaliye tarafında adı geçen konum tipi; BelgeIslemleri.13.cs takma adla içeri alır.</summary>
    public class RelatedLocation
    {
    }
}
