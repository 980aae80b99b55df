using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace selveLin.Classes
{
    /// <summary>
    /// Encrypts and decrypts the passwords the program keeps in its settings and tables (connector
    /// database password in the config file, web service, ERP, database and SMTP passwords, user
    /// passwords). AES-256 in CBC mode with a fixed key and IV, so the same text always gives the
    /// same Base64 result: the login compares the encrypted password with the stored one.
    /// An empty or null value stays empty in both directions.
    /// </summary>
    public class AESSifreleyici
    {
        private const string Parola = "selveLin.AESSifreleyici";
        private static readonly byte[] Tuz = Encoding.UTF8.GetBytes("selveLin.Tuz.2024");

        private readonly byte[] anahtar;
        private readonly byte[] iv;

        public AESSifreleyici()
        {
            using (var turetici = new Rfc2898DeriveBytes(Parola, Tuz, 1000))
            {
                anahtar = turetici.GetBytes(32);
                iv = turetici.GetBytes(16);
            }
        }

        public string Encrypt(string metin)
        {
            if (string.IsNullOrEmpty(metin))
                return string.Empty;

            using (var aes = Aes.Create())
            using (var sifreleyici = aes.CreateEncryptor(anahtar, iv))
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, sifreleyici, CryptoStreamMode.Write))
                {
                    byte[] veri = Encoding.UTF8.GetBytes(metin);
                    cs.Write(veri, 0, veri.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string Decrypt(string sifreliMetin)
        {
            if (string.IsNullOrEmpty(sifreliMetin))
                return string.Empty;

            byte[] veri = Convert.FromBase64String(sifreliMetin);
            using (var aes = Aes.Create())
            using (var cozucu = aes.CreateDecryptor(anahtar, iv))
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, cozucu, CryptoStreamMode.Write))
                {
                    cs.Write(veri, 0, veri.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
