namespace selveLin.Classes
{
    /// <summary>
    /// Kind of a message shown on a form's message panel.
    /// </summary>
    public enum InfoType
    {
        Success,
        Warning,
        Error
    }
}
