namespace selveLin.Classes
{
    /// <summary>
    /// Records the result of a settings-screen operation (delete, key test) under the name of the
    /// screen that did it: successes go to the history log, failures to the error log.
    /// </summary>
    public static class Log
    {
        public static string WriteDbSuccessResult(string kaynak, string mesaj)
        {
            return Logger.WriteLineHistory(kaynak, mesaj);
        }

        public static string WriteDbErrorResult(string kaynak, string mesaj)
        {
            return Logger.WriteLineError(false, kaynak + " : " + mesaj);
        }
    }
}
