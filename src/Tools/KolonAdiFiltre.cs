namespace selveLin.Tools
{
    /// <summary>
    /// The filter expression typed for one grid column; ucCommonGrid joins the non-empty ones with
    /// AND into the list query.
    /// </summary>
    public class KolonAdiFiltre
    {
        public string FilterColumnName { get; set; }
        public string ExpressionOfFilter { get; set; }
    }
}
