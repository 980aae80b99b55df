/*
 * Sends one HTML notification mail and reports the outcome as a string instead of throwing.
 * MailGonder picks its SMTP settings and recipients either from the caller's test arguments or
 * from a connection's stored key-value settings, builds the message, and sends it through
 * SmtpClient. The body comes from MailSablonunuGetir, whose placeholder is filled with the
 * caller's content. Success and failure are both logged, and the caller tells them apart by
 * whether the returned string is empty.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Globalization;
using System.ServiceModel;
using selveLin.Tools;
using System.Drawing.Imaging;

namespace selveLin.Classes
{
    public static class MailHelper
    {
        #region MAIL GONDERMEK ICIN KULLANILAN METOD
        /// <summary>
        /// Returns an empty string when the send succeeds, and the exception message when anything
        /// inside the try block fails, such as a bad setting, an invalid address or an SMTP error.
        /// lanraVoEnt is not read here.
        /// </summary>
        public static string MailGonder(string icerik,string konuBasligi,selveLin.Tools.Entities lanraVoEnt, eF_Erp_Baglantilari baglanti = null, bool testEmail = false, string _aliciMailAdresleri = "", string _smtpSunucuAdresi = "", int _smtpPortNumarasi = -1, string _smtpKullaniciAdi = "", string _smtpKullaniciSifre = "", bool _smtpSslGerekliMi = false)
        {
            string hata = "";

            try
            {
                string aliciMailAdresleri = "";
                string smtpSunucuAdresi = "";
                int smtpPortNumarasi = -1;
                string smtpKullaniciAdi = "";
                string smtpKullaniciSifre = "";
                bool smtpSslGerekliMi = false;

                // The test arguments win over baglanti. If testEmail is false and baglanti is
                // null, every setting keeps its default (empty strings, port -1, no SSL).
                if (testEmail)
                {
                    aliciMailAdresleri = _aliciMailAdresleri;
                    smtpSunucuAdresi = _smtpSunucuAdresi;
                    smtpPortNumarasi = _smtpPortNumarasi;
                    smtpKullaniciAdi = _smtpKullaniciAdi;
                    smtpKullaniciSifre = _smtpKullaniciSifre;
                    smtpSslGerekliMi = _smtpSslGerekliMi;
                }
                else if (baglanti != null)
                {
                    AESSifreleyici sfr = new AESSifreleyici();

                    eF_Erp_Baglanti_Ayarlari ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Alici_Mail_Adresleri");
                    aliciMailAdresleri = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                    ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Smtp_Sunucu_Adresi");
                    smtpSunucuAdresi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                    ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Smtp_Port_Numarasi");
                    // A missing or empty port setting gives 0, while non-numeric text makes
                    // Convert.ToInt32 throw, so the method returns that error message.
                    smtpPortNumarasi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? Convert.ToInt32(ayar.Ayar_Degeri) : 0;

                    ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Smtp_Kullanici_Adi");
                    smtpKullaniciAdi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "";

                    ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Smtp_Kullanici_Sifre");
                    // The stored password is decrypted before use, and Decrypt is called even when
                    // the setting is missing and the input is the empty string.
                    smtpKullaniciSifre = sfr.Decrypt(ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? ayar.Ayar_Degeri : "");

                    ayar = baglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault(x => x.Ayar_Adi == "Smtp_Ssl_Gerekli_Mi");
                    // Boolean.Parse accepts "true" or "false" in any letter case, and any other
                    // text throws into the catch block.
                    smtpSslGerekliMi = ayar != null && !string.IsNullOrEmpty(ayar.Ayar_Degeri) ? Boolean.Parse(ayar.Ayar_Degeri) : false;
                }

                bool isBodyHtml = true;
                string fromTitle = "lanraVo Bilgilendirme";
                MailMessage mail = new MailMessage();

                foreach (string mailAdres in aliciMailAdresleri.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string str = mailAdres.Replace(' ', '^').Replace("^", "").ToLower(new CultureInfo("en-US"));
                    if (str.Length == 0)
                        continue;
                    // The cleaned address serves as both the address and the display name, and
                    // that name is encoded as windows-1254.
                    mail.To.Add(new MailAddress(str, str, System.Text.Encoding.GetEncoding("windows-1254")));
                }
                mail.From = new MailAddress(smtpKullaniciAdi, fromTitle, System.Text.Encoding.GetEncoding("windows-1254"));
                mail.Subject = konuBasligi;
                mail.IsBodyHtml = isBodyHtml;

                SmtpClient mailSender = new SmtpClient(smtpSunucuAdresi, smtpPortNumarasi);

                // Only this exact host name gets the STARTTLS target name, and this branch also
                // turns off default credentials.
                if (smtpSunucuAdresi == "smtp.office365.com")
                {
                    mailSender.UseDefaultCredentials = false;
                    mailSender.TargetName = "STARTTLS/smtp.office365.com";
                }

                mailSender.Credentials = new NetworkCredential(smtpKullaniciAdi, smtpKullaniciSifre);
                mailSender.EnableSsl = smtpSslGerekliMi;

                // The content replaces #Icerik# inside a pre element, so its spaces and line
                // breaks show as written.
                mail.Body = MailSablonunuGetir().Replace("#Icerik#", icerik);
                mailSender.Send(mail);
                Logger.WriteLineHistory("MAIL BASARIYLA GONDERILDI", "");
            }
            catch (Exception exp)
            {
    
                hata = exp.Message;
                Logger.WriteLineError(false, "Mail gönderme hatası : ", exp, false);
               
            }

            return hata;
        }


        /// <summary>
        /// Builds the fixed HTML wrapper: a full-width, single-cell table holding the one #Icerik#
        /// placeholder that MailGonder replaces.
        /// </summary>
        public static string MailSablonunuGetir()
        {
            string mailHtml = "";
            mailHtml += "<html xmlns=http://www.w3.org/1999/xhtml>";
            mailHtml += " <head>";
            mailHtml += " <meta http-equiv=Content-Type content=text/html; charset=utf-8/>";
            mailHtml += " <meta name=viewport content=width=device-width, initial-scale=1, minimum-scale=1, maximum-scale=1 />";
            mailHtml += " </head>";
            mailHtml += " <body>";
            mailHtml += " <table width=100% border=0 cellspacing=0 cellpadding=0>";
            mailHtml += " <tr>";
            mailHtml += " <td align=left valign=top>";
            mailHtml += " <pre>#Icerik#</pre>";
            mailHtml += " </td>";
            mailHtml += " </tr>";
            mailHtml += " </table>";
            mailHtml += " </body>";
            mailHtml += " </html>";
            return mailHtml;
        }
        #endregion
    }
}
