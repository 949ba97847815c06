/*
 * Sends one SMTP mail and reports the outcome as a string: "Ok" after a successful send, otherwise
 * the exception message from the send. The client is set up from the arguments, the message is
 * built and sent, and disposal follows only a successful send.
 */
using System;
using System.Net.Mail;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace MailLibrary
{
    [ComVisible(true)]
    public interface IMailInterface
    {
        string SendMail(string Host, int Port, bool EnableSSL, string FromMail, string Password, string ToMails, string Konu, string Aciklama, string Dosya);
    }

    public class MailClass : IMailInterface
    {
        public string SendMail(string Host, int Port, bool EnableSSL, string FromMail, string Password, string ToMails, string Konu, string Aciklama, string Dosya)
        {
            SmtpClient mySmtpClient = new SmtpClient();

            mySmtpClient.Port = Port;
            mySmtpClient.Host = Host;
            mySmtpClient.EnableSsl = EnableSSL;
            mySmtpClient.Credentials = new NetworkCredential(FromMail, Password);
            MailMessage myMailMessage = new MailMessage();
            myMailMessage.From = new MailAddress(FromMail, FromMail);

            foreach (string To in ToMails.Split(','))
            {
                myMailMessage.To.Add(To);
            }

            myMailMessage.Subject = Konu;
            myMailMessage.IsBodyHtml = true;
            myMailMessage.Body = Aciklama;

            // An attachment is added only when Dosya is non-empty and names an existing file;
            // otherwise the mail is sent without one.
            if (Dosya != "")
            {
                if (File.Exists(Dosya) == true)
                {
                    myMailMessage.Attachments.Add(new Attachment(Dosya));
                }
            }

            try
            {
                mySmtpClient.Send(myMailMessage);
            }
            catch (Exception eMsg)
            {
                // Only exceptions thrown by Send are caught here, so callers compare the result
                // against "Ok".
                return eMsg.Message;
            }
            
            //Temizlik.
            myMailMessage.Attachments.Clear();
            myMailMessage.Dispose();
            mySmtpClient.Dispose();
            return "Ok";
        }
    }
}
