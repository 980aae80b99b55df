namespace selveLin.Classes
{
    /// <summary>
    /// Result log of the database work done on a form, written through Logger.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// A successful change, written to the history log.
        /// </summary>
        public static void WriteDbSuccessResult(string kaynak, string mesaj)
        {
            Logger.WriteLineHistory(kaynak, mesaj);
        }

        /// <summary>
        /// A failed change, written to the error log; the error window is shown only when asked,
        /// callers show their own message.
        /// </summary>
        public static void WriteDbErrorResult(string kaynak, string mesaj, bool pencereGoster = false)
        {
            Logger.WriteLineError(pencereGoster, kaynak + ": " + mesaj);
        }
    }
}
