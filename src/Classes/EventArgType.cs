namespace selveLin.Classes
{
    /// <summary>
    /// Outcome a form reports through its OnEvent event.
    /// </summary>
    public enum EventArgType
    {
        Success
    }

    /// <summary>
    /// OnEvent of the forms: the outcome and the record it concerns.
    /// </summary>
    public delegate void FormOlayiEventHandler(EventArgType tip, object secilen);
}
