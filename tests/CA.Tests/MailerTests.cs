/*
 * Builds a mailto URI from the mailer's argument text, whose lines are a flag, the subject,
 * addresses ending in '*', attachments ending in '*', and the path of a body file. Addresses are
 * joined with commas, while the subject, the body read from the file and the attachment path are
 * percent-encoded, so the newline becomes %0A and "/" becomes %2F.
 */
using System.IO;
using Xunit;

namespace CA.Tests
{
    public class MailerTests
    {
        [Fact]
        public void MailerArgumentsBecomeTheMailtoAddress()
        {
            string bodyFile = Path.GetTempFileName();
            File.WriteAllText(bodyFile, "Line one\nLine two");
            try
            {
                string uri = CA.Mailer.Program.GetMailtoUri("True\nChat with 201\na@b.c*d@e.f*\n/tmp/chat log.html*\n" + bodyFile);
                Assert.Equal("mailto:a@b.c,d@e.f?subject=Chat%20with%20201&body=Line%20one%0ALine%20two&attach=%2Ftmp%2Fchat%20log.html", uri);
            }
            finally
            {
                File.Delete(bodyFile);
            }
        }
    }
}
