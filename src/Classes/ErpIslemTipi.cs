namespace selveLin.Classes
{
    /// <summary>
    /// Product id of the e-Irsaliye ERP connection.
    /// </summary>
    public enum ErpIslemTipi
    {
        EIrsaliye = 4
    }
}
