/*
 * Checks MailClass.SendMail against an in-process netDumbster SMTP server, sending through Gonder
 * with fixed addresses and a caller-chosen port and attachment path. The comma-separated
 * recipients must arrive as a single message, a nonexistent path still sends without attachment,
 * and a stopped server yields an error string instead of "Ok".
 */
using System.IO;
using MailLibrary;
using netDumbster.smtp;
using Xunit;

public class MailClassTests
{
    static string Gonder(int Port, string Dosya)
    {
        return new MailClass().SendMail("localhost", Port, false, "from@example.com", "secret", "a@example.com,b@example.com", "Konu", "<b>Merhaba</b>", Dosya);
    }

    [Fact]
    public void SendsOneMailToEachAddressWithAttachment()
    {
        using SimpleSmtpServer Server = SimpleSmtpServer.Start();
        string Dosya = Path.GetTempFileName();
        File.WriteAllText(Dosya, "ek");
        Assert.Equal("Ok", Gonder(Server.Configuration.Port, Dosya));
        SmtpMessage Mail = Assert.Single(Server.ReceivedEmail);
        Assert.Equal(new[] { "a@example.com", "b@example.com" }, System.Array.ConvertAll(Mail.ToAddresses, To => To.Address));
        Assert.Equal("Konu", Mail.Subject);
        // Raw message data must name the attached file.
        Assert.Contains(Path.GetFileName(Dosya), Mail.Data);
    }

    [Fact]
    public void MissingFileSendsWithoutAttachment()
    {
        using SimpleSmtpServer Server = SimpleSmtpServer.Start();
        Assert.Equal("Ok", Gonder(Server.Configuration.Port, "yok.txt"));
        Assert.DoesNotContain("yok.txt", Assert.Single(Server.ReceivedEmail).Data);
    }

    [Fact]
    public void ReturnsErrorMessageWhenNothingListens()
    {
        // Starting then stopping leaves a known port with nothing listening, so the send must
        // fail.
        SimpleSmtpServer Server = SimpleSmtpServer.Start();
        Server.Stop();
        Assert.Equal("Failure sending mail.", Gonder(Server.Configuration.Port, ""));
    }
}
