namespace selveLin.Classes
{
    /// <summary>
    /// Kind of a message shown to the user by CheckForm.ShowFormMessageBox.
    /// </summary>
    public enum InfoType
    {
        Success,
        Warning,
        Error
    }
}
