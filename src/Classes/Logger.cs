/*
 * Appends timestamped entries to per-day text files in a Log folder under the application
 * directory. The three public methods handle errors, history and debug messages, and all of them
 * write through the private WriteFile. Each public method checks its on/off flag first. When debug
 * logging is on, error and history entries are also copied into the debug file. A session header
 * is built once in the static constructor and appended to every entry; it holds the application
 * name and version, the operating system caption, the language and the user id. WriteLineError can
 * also show the error dialog before it logs.
 */
using selveLin.Forms;
using System;
using System.Management;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace selveLin.Classes
{
    /// <summary>
    /// Hataları ya da belirli event leri dosyaya kaydetmek amacıyla 
    /// oluşturulmuş statik bir log utility sınıfıdır; Uygulamaya gelen hatalar
    /// her zaman bu sınıf ile dosyaya kaydedilmeli, kullanıcının o an
    /// hangi aşamada bulunduğu not edilebilmelidir.
    /// </summary>
    public static class Logger
    {
        #region LOG TYPES & FILE TYPES (ENUMS)

        /// <summary>
        /// LogTypes picks the label in an entry's heading and LogFileTypes picks the file, so an
        /// error or history entry can carry its own label inside the debug file.
        /// </summary>
        private enum LogTypes
        {
            Error,
            History,
            Debug
        }

        private enum LogFileTypes
        {
            Error,
            History,
            Debug
        }
        #endregion

        private const string ErrorLogFileName = "Error";
        private const string HistoryLogFileName = "History";
        private const string DebugLogFileName = "Debug";

        /// <summary>
        /// These public switches are checked on every write. Debug starts off, so the debug file
        /// gets nothing until a caller sets LoggingDebugActive.
        /// </summary>
        public static bool LoggingErrorActive = true;
        public static bool LoggingHistoryActive = true;
        public static bool LoggingDebugActive = false;

        #region Session Fields
        /// <summary>
        /// Stays empty if building the header in the static constructor throws, and entries are
        /// then written with no session line.
        /// </summary>
        private static string SessionDescription = "";
        #endregion

        #region Static Constructor

        /// <summary>
        /// Clas statik bir constructor, sınıfa erişildiği an çalışır...
        /// </summary>
        static Logger()
        {
            try
            {
                // Starts with a line break so the header sits on its own line under the entry
                // heading. The user id is read only once, so it reflects whoever is signed in when
                // Logger is first touched, and it is empty when no session user exists.
                SessionDescription = "\r\n" +
                    "Application Ver: " + Ayarlar.uygulamaAdi + " v" + Ayarlar.uygulamaVersiyonu + "  " +
                    "Operating System: " + new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get().Cast<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).FirstOrDefault().ToString() + "  " +
                    "Language: tr  " +
                    "UserId: " + (Ayarlar.SessionUser == null ? "" : Ayarlar.SessionUser.Id.ToString());
            }
            catch { }
        }
        #endregion

        #region Error Yazma
        /// <summary>
        /// Error log da bir hata kaydını yazar
        /// </summary>
        /// <param name="ShowExceptionWindows">EĞer TRUE gönderilirse Hata Raporu Ekranı gösterilir</param>
        /// <param name="Info">Kullanıcının hangi aşamada olduğu bilgisi</param>
        /// <param name="Ex">HATA</param>
        /// <param name="ShowDetailErrorMessage">Hata penceresinde detaylı hata mesajını gösterir</param>
        /// <returns></returns>
        public static string WriteLineError(bool ShowExceptionWindows = true, string Info = "", Exception Ex = null, bool ShowDetailErrorMessage = false)
        {
            string ExDetail = "";
            string FinalResponse = "";

            string ExMessageDetail = "";

            string ExSource = "";
            // With no exception, ExDetail and ExSource stay empty and only Info reaches the dialog
            // and the log.
            if (Ex != null)
            {
                if (Ex.Source != null)
                    ExSource += "Source : " + Ex.Source + "<br/><br/>";

                if (Ex.TargetSite != null)
                    ExSource += "TargetSite : " + Ex.TargetSite + "<br/><br/>";

                if (Ex.StackTrace != null)
                    ExSource += "StackTrace : " + Ex.StackTrace + "<br/><br/>";

                // Walks the InnerException chain from outermost to innermost, one message per
                // block. Ex is null afterwards, which is why Source, TargetSite and StackTrace are
                // read first.
                while (Ex != null)
                {
                    ExMessageDetail += Ex.Message + "<br/><br/>";
                    Ex = Ex.InnerException;
                }

                ExDetail = ExMessageDetail;

                // The source details appear in the dialog only on request.
                if (ShowDetailErrorMessage)
                    ExDetail += ExSource;
            }

            if (ShowExceptionWindows)
            {
                // Info and the details are joined, and line breaks become <br/> for the dialog.
                // ShowDialog blocks, so the file is written only after the user closes the window.
                frmHatayiGoster frm = new frmHatayiGoster(((string.IsNullOrEmpty(Info) ? "" : Info + "\r\n\r\n") + ExDetail).Replace("\r\n", "<br/>"));
                frm.ShowDialog();
                frm.Dispose();
            }

            // log a yazar
            ExDetail = ExMessageDetail + ExSource;
            // The log always gets the messages plus the source details, whatever
            // ShowDetailErrorMessage says. The markup is turned back into plain line breaks, and
            // bold tags are removed.
            ExDetail = ExDetail.Replace("<br/><br/>", "\r\n\r\n").Replace("<br/>", "\r\n").Replace("<b>", "").Replace("</b>", "");

            if (LoggingErrorActive)
                FinalResponse = WriteFile(LogFileTypes.Error, LogTypes.Error, Info, ExDetail);

            // If both flags are on, the returned text is the debug entry. It is empty when both
            // are off, and null when the last write failed.
            if (LoggingDebugActive)
                FinalResponse = WriteFile(LogFileTypes.Debug, LogTypes.Error, Info, ExDetail);

            return FinalResponse;
        }
        #endregion

        #region History Yazma

        /// <summary>
        /// History log da bir hata kaydını yazar
        /// </summary>
        /// <param name="Info">Kullanıcının hangi aşamada olduğu bilgisi</param>
        /// <param name="Description"></param>
        /// <returns></returns>
        public static string WriteLineHistory(string Info = "", string description = "")
        {
            string FinalResponse = "";

            // Returns the written entry text, an empty string when both flags are off, or null if
            // WriteFile failed.
            if (LoggingHistoryActive)
                FinalResponse = WriteFile(LogFileTypes.History, LogTypes.History, Info, description); // history dosyasına yaz...

            if (LoggingDebugActive)
                FinalResponse = WriteFile(LogFileTypes.Debug, LogTypes.History, Info, description);

            return FinalResponse;

        }

        #endregion

        #region Debug Yazma

        /// <summary>
        /// Debug log da bir hata yazar
        /// </summary>
        /// <param name="Info">Kullanıcının hangi aşamada olduğu bilgisi</param>
        /// <param name="Description"></param>
        /// <returns></returns>
        public static string WriteLineDebug(string Info = "", string description = "")
        {
            string FinalResponse = "";

            // Debug entries go only to the debug file, and nothing is written while
            // LoggingDebugActive is false.
            if (LoggingDebugActive)
                FinalResponse = WriteFile(LogFileTypes.Debug, LogTypes.Debug, Info, description);

            return FinalResponse;
        }
        #endregion

        #region WRITE File
        /// <summary>
        /// Appends one entry to the day's file for the chosen type and returns the entry text. It
        /// returns null on any failure, so logging never throws to the caller.
        /// </summary>
        private static string WriteFile(LogFileTypes LogFileType, LogTypes LogType, string Info, string description)
        {
            try
            {
                string FileName = "";

                if (LogFileType == LogFileTypes.Debug)
                    FileName = DebugLogFileName;
                else if (LogFileType == LogFileTypes.History)
                    FileName = HistoryLogFileName;
                else if (LogFileType == LogFileTypes.Error)
                    FileName = ErrorLogFileName;

                // Creates the Log folder on first use, so callers need not prepare it.
                string LogDirectory = Ayarlar.uygulamaKlasorYolu + "\\" + "Log" + "\\";
                if (!Directory.Exists(LogDirectory))
                    Directory.CreateDirectory(LogDirectory);

                DateTime ActionDateTime = System.DateTime.Now;

                // One file per type per day, named like "Error [yyyy-MM-dd].txt" from the current
                // local date. A new file starts at midnight.
                LogDirectory = Path.Combine(LogDirectory, FileName + ActionDateTime.ToString(" [yyyy-MM-dd]") + ".txt");
                // Opened in append mode with the system default encoding, so existing entries are
                // kept. The file is closed after each entry.
                using (StreamWriter w = new StreamWriter(LogDirectory, true, Encoding.Default))
                {
                    StringBuilder FileContent = new StringBuilder();

                    // Heading form is "[yyyy-MM-dd HH:mm:ss] - Error", then the session header,
                    // then Info and description, each on its own line.
                    if (LogType == LogTypes.Debug)
                        FileContent.Append(ActionDateTime.ToString("[yyyy-MM-dd HH:mm:ss]") + " - Debug");
                    else if (LogType == LogTypes.History)
                        FileContent.Append(ActionDateTime.ToString("[yyyy-MM-dd HH:mm:ss]") + " - History");
                    else if (LogType == LogTypes.Error)
                        FileContent.Append(ActionDateTime.ToString("[yyyy-MM-dd HH:mm:ss]") + " - Error");

                    FileContent.Append(SessionDescription);

                    // Empty Info or description is skipped, so no blank line is left in its place.
                    if (Info != string.Empty)
                        FileContent.Append("\r\n" + Info);

                    // Descriptions longer than 65536 characters are cut to their first 65536. For
                    // example, a 70000-character stack dump keeps only its first 65536.
                    if(description != string.Empty)
                        FileContent.Append("\r\n" + description.Substring(0,description.Length > 65536 ? 65536 : description.Length));


                    // WriteLine adds one more line break after the two appended, so entries are
                    // separated by blank lines. The returned text ends with just the two.
                    w.WriteLine(FileContent.Append("\r\n\r\n"));
                    return FileContent.ToString();
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
