/*
 * Loads key=value text resources for the current language into a static table and looks them up by
 * key, falling back to the key itself. LoadTexts sets the encoding through UpdateEncoding and
 * copies the embedded language file next to the application if no local copy exists. It then reads
 * the local file and then the embedded one, keeping the first value seen for each key, so local
 * entries win. For the "fa" language every value first passes through ReverseIfArabic. Get returns
 * translations only after LoadTexts has filled the table.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;

using System.Windows;
using System.IO;
using System.Text;


namespace selveLin.Classes
{
    public class Resource
    {
        public static Encoding Encoding = Encoding.UTF8;

        /// <summary>
        /// Resets to UTF-8, then picks code page 1254 for "tr" or 1256 for "fa". If GetEncoding
        /// throws, UTF-8 stays. The result is stored in the static field used by LoadTexts.
        /// </summary>
        public static Encoding UpdateEncoding()
        {
            Encoding = Encoding.UTF8;
            try
            {
                if (Ayarlar.Language == "tr")
                    Encoding = Encoding.GetEncoding(1254);
                else if (Ayarlar.Language == "fa")
                    Encoding = Encoding.GetEncoding(1256);
            }
            catch
            {

            }
            return Encoding;
        }

        private static Resource _Resource = new Resource();
        public Resource()
        {
        }
        /// <summary>
        /// Shared by all lookups and never cleared. Keys already present are never replaced, so a
        /// second LoadTexts call keeps earlier values for those keys.
        /// </summary>
        private static Hashtable HashTable = new Hashtable();

        /// <summary>
        /// Counts a character as Arabic if it falls in 0x5B0–0x6F9 or 0xFB20–0xFEFC. Spaces, digits
        /// and Latin letters fall outside both ranges.
        /// </summary>
        public static bool IsArabic(char ch)
        {
            // testing http://www.fileformat.info/info/unicode/block/arabic/list.htm 
            if (ch >= 0x5B0 && ch <= 0x6F9)
                return true;
            // testing http://www.fileformat.info/info/unicode/block/arabic_presentation_forms_b/list.htm 
            if (ch >= 0xFB20 && ch <= 0xFEFC)
                return true;
            // default value 
            return false;
        }

        /// <summary>
        /// For languages other than "fa" the text is returned unchanged.
        /// </summary>
        public static string ReverseIfArabic(string text)
        {
            if (Ayarlar.Language != "fa")
                return text;

            char[] charArray = text.ToCharArray();


            // basically we reverse all 

            for (int i = 0; i < charArray.Length / 2; i++)
            {
                char temp = charArray[i];
                charArray[i] = charArray[charArray.Length - i - 1];
                charArray[charArray.Length - i - 1] = temp;
            }

            // again reverse back to normal (as we reversed all) 
            // things depending on arabic words 

            int current = 0;
            int arStartIndex = 0;
            int arEndIndex = 0;

            // After the full reversal, each maximal run of non-Arabic characters is reversed
            // again, restoring its order, while Arabic runs stay reversed. With A and B as Arabic
            // letters, "AB cd" becomes "dc BA", then the run "dc " at 0–2 is flipped to give "
            // cdBA".
            while (current < charArray.Length)
            {
                while (current < charArray.Length && IsArabic(charArray[current]))
                    current++;

                // end of array 
                if (current == charArray.Length)
                {
                    break;
                }

                // so we have encountered a non-arabic letter 
                arStartIndex = current;
                while (current < charArray.Length && !IsArabic(charArray[current]))
                    current++;
                // Marks the last index of the non-Arabic run; the loop below swaps its ends
                // inward.
                arEndIndex = current - 1;
                // reverse back non-arabic words 

                for (int i = arStartIndex; i - arStartIndex < (arEndIndex - arStartIndex + 1) / 2; i++)
                {
                    char temp = charArray[i];
                    charArray[i] = charArray[arStartIndex + arEndIndex - i];
                    charArray[arStartIndex + arEndIndex - i] = temp;
                }
            }

            StringBuilder sb = new StringBuilder();

            return sb.Insert(0, charArray).ToString();
        }

        public static void LoadTexts()
        {
            UpdateEncoding();

            // The embedded resource name and the local file path are both built from the same
            // language code.
            string LanguageFileName = "selveLin.Resources.Languages.Language_" + Ayarlar.Language + ".txt";

            string LanguageFilePath = Ayarlar.uygulamaKlasorYolu + "\\" + "Language_" + Ayarlar.Language + ".txt";

            try
            {

                /* Eğer Local Dizinde Dil Dosyası Bulunamazsa, 
                 * Uygulama Dosyasıyla Beraber Gelen Dil Dosyası Yüklenir...
                */
                if (!File.Exists(LanguageFilePath))
                {
                    // The local copy is written only when the embedded resource exists. It copies
                    // exactly the resource's length in bytes, so the local file starts as an exact
                    // copy.
                    Stream defLang = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(LanguageFileName);

                    if (defLang != null)
                    using (FileStream OutputFile = new FileStream(LanguageFilePath, FileMode.Create))
                    {
                        // Language_fa.txt
                        Byte[] inBytes = new Byte[defLang.Length + 1];
                        defLang.Read(inBytes, 0, Convert.ToInt32(defLang.Length));
                        OutputFile.Write(inBytes, 0, Convert.ToInt32(inBytes.Length - 1));
                        OutputFile.Flush();
                        OutputFile.Close();
                    }
                }


                // Any failure opening or reading the local file is swallowed by the outer catch,
                // and loading goes on with the embedded resource.
                using (StreamReader LocalLanguageReader = new StreamReader(LanguageFilePath, Encoding))
                {
                    // Get first line
                    String line = LocalLanguageReader.ReadLine();

                    String key = "";
                    String value = "";

                    while (line != null)
                    {
                        // Language Dosyaları içerisinde '=' şartı aranan konumdur;
                        int indexOfEquals = line.IndexOf('=');
                        // Lines with no '=' are skipped. The key is everything before the first
                        // '=', so later '=' characters stay in the value.
                        if (indexOfEquals != -1)
                        {
                            try
                            {
                                key = line.Substring(0, indexOfEquals); // '=' koşul(index) a kadar olan kısm key dir;
                                // Unescapes the literal sequences \r, \n and \\ in that order
                                // before the optional reversal for "fa".
                                value = ReverseIfArabic(line.Substring(indexOfEquals + 1, line.Length - indexOfEquals - 1)
                                    .Replace("\\r", "\r")
                                    .Replace("\\n", "\n")
                                    .Replace("\\\\", "\\"));

                                // The first occurrence of a key wins; later duplicates in the same
                                // file are ignored.
                                if (!HashTable.ContainsKey(key)) HashTable.Add(key, value);
                            }
                            catch (Exception ex)
                            {
                                // dil anahtari ve degeri eksik yada bozuk bir kelime varsa hata gösterir;
                                System.Windows.Forms.MessageBox.Show("Key: " + key + "\n\rValue: " + value + "\n\rLine: " + line + "\n\r\n\rException: " + ex.ToString(), "Error Loading Resources");
                            }
                        }

                        // Get next line
                        line = LocalLanguageReader.ReadLine();
                    }
                }


            }
            catch (Exception)
            {
            }

            // A second pass over the embedded file fills in keys missing from the local file. If
            // the resource is absent, loading stops with whatever the local file gave.
            Stream defLanguageStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(LanguageFileName);
            if (defLanguageStream == null)
                return;

            using (StreamReader defLanguageReader = new StreamReader(defLanguageStream, Encoding))
            {
                // Get first line
                String Line = defLanguageReader.ReadLine();

                String key = "";
                String value = "";

                while (Line != null)
                {
                    // Language Dosyaları içerisinde '=' şartı aranan konumdur;
                    int indexOfEquals = Line.IndexOf('=');
                    if (indexOfEquals != -1)
                    {
                        try
                        {
                            key = Line.Substring(0, indexOfEquals); // '=' koşul(index) a kadar olan kısm key dir;

                            value = ReverseIfArabic(Line.Substring(indexOfEquals + 1, Line.Length - indexOfEquals - 1)
                                .Replace("\\r", "\r")
                                .Replace("\\n", "\n")
                                .Replace("\\\\", "\\"));

                            // Keys already taken from the local file keep their local value.
                            if (!HashTable.ContainsKey(key)) HashTable.Add(key, value);
                        }
                        catch (Exception ex)
                        {
                            // dil anahtari ve degeri eksik yada bozuk bir kelime varsa hata gösterir;
                            System.Windows.Forms.MessageBox.Show("Key: " + key + "\n\rValue: " + value + "\n\rLine: " + Line + "\n\r\n\rException: " + ex.ToString(), "Error Loading Resources");
                        }
                    }

                    // Get next line
                    Line = defLanguageReader.ReadLine();
                }
            }
        }

        /// <summary>
        /// Returns the key itself when it is missing, so untranslated text shows its key rather
        /// than failing.
        /// </summary>
        public static String Get(String Key)
        {
            if (!HashTable.ContainsKey(Key)) // Resource dosylarında key tanımlı değilse
            {
                return Key; // key yanıt olarak döner..
            }
            return (String)HashTable[Key];
        }

        /// <summary>
        /// ErrorCode is -1 on success. It is 1 when the key is missing or the lookup throws, and
        /// then the returned string is a "not found" message naming the key.
        /// </summary>
        public static String Get(String Key, out int ErrorCode)
        {
            String Message = "Language key not found!";
            try
            {
                Message = "Language key '" + Key + "' not found!";

                if (!HashTable.ContainsKey(Key)) // Resource dosylarında key tanımlı değilse
                {
                    ErrorCode = 1;
                    return Message;
                }

                ErrorCode = -1;
                return (String)HashTable[Key];
            }
            catch
            {
                ErrorCode = 1;
                return Message;
            }
        }
    }
}
