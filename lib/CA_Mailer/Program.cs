using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace CA.Mailer
{
    /// <summary>
    /// Opens a new e-mail in the desktop's mail client, through a mailto: address handed to
    /// xdg-open. The program (CA.Common.MailerInterface) passes one parameter: the fields
    /// openDialog, subject, recipients, attachments and a body file path, split by newline; list
    /// items each end with '*'. Example: "True\nHi\na@b.c*\n\n".
    /// </summary>
    internal static class Program
    {
        const char CHAR_EMAIL_FIELD_SEPERATOR = '\n';
        const char CHAR_EMAIL_SUBFIELD_SEPERATOR = '*';

        static int Main(string[] args)
        {
            // The parameter arrives split at its spaces; joining restores it.
            string mailtoUri = GetMailtoUri(string.Join(" ", args));

            try
            {
                Process.Start("xdg-open", mailtoUri);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("CA_Mailer: " + ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Recipients become the address, the subject and the body file's text the subject and
        /// body, each attachment an attach= field. openDialog is not needed: the mail client always
        /// shows the new mail.
        /// </summary>
        internal static string GetMailtoUri(string mailerParam)
        {
            string[] fields = mailerParam.Split(CHAR_EMAIL_FIELD_SEPERATOR);
            List<string> query = new List<string>();

            string subject = GetField(fields, 1);
            if (subject.Length > 0)
            {
                query.Add("subject=" + Uri.EscapeDataString(subject));
            }

            string bodyFile = GetField(fields, 4);
            if (bodyFile.Length > 0 && File.Exists(bodyFile))
            {
                query.Add("body=" + Uri.EscapeDataString(File.ReadAllText(bodyFile)));
            }

            foreach (string attachment in GetItems(fields, 3))
            {
                query.Add("attach=" + Uri.EscapeDataString(attachment));
            }

            List<string> recipients = new List<string>();
            foreach (string recipient in GetItems(fields, 2))
            {
                recipients.Add(Uri.EscapeDataString(recipient).Replace("%40", "@"));
            }

            StringBuilder sb = new StringBuilder("mailto:");
            sb.Append(string.Join(",", recipients));
            if (query.Count > 0)
            {
                sb.Append("?");
                sb.Append(string.Join("&", query));
            }
            return sb.ToString();
        }

        private static string GetField(string[] fields, int index)
        {
            return index < fields.Length ? fields[index].Trim() : string.Empty;
        }

        private static string[] GetItems(string[] fields, int index)
        {
            return GetField(fields, index).Split(new char[] { CHAR_EMAIL_SUBFIELD_SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
