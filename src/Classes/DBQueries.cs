namespace selveLin.Classes
{
    /// <summary>
    /// Holder of shared query members, imported with "using static selveLin.Classes.DBQueries" by
    /// ucCommonGrid.SeciliBelgeleriIptalEt.cs; that file calls none of its members, so it has none.
    /// </summary>
    public static class DBQueries
    {
    }
}
