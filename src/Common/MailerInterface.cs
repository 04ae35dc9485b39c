/*
 * Launches the external CA_Mailer program from the application's base directory to open or send an
 * e-mail, passing every message field in one command-line argument. The public entry points fill
 * in defaults and hand off to StartEmailClientProcess. That method declines to start when the
 * executable is missing or a CA_Mailer process is already running, and otherwise builds the
 * argument with PrepareOpenMailerParam. Bodies do not go on the command line: they are written to
 * a fixed temporary file and its path is passed instead. Chat bodies may instead become an HTML
 * attachment in a second temporary file.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using CA.DataBase;

namespace CA.Common
{
    internal class MailerInterface
    {
        /// <summary>
        /// The newline separates the five top-level fields, and the asterisk ends each recipient or
        /// attachment inside its field.
        /// </summary>
        const char CHAR_EMAIL_FIELD_SEPERATOR = '\n';
        const char CHAR_EMAIL_SUBFIELD_SEPERATOR = '*';
        const string STR_MAPIPROCESS_NAME = "CA_Mailer";

        String m_StrMAPIApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, MAPIEXE);
        /// <summary>
        /// Both temporary files have fixed names, so each call deletes and overwrites what the
        /// previous call wrote.
        /// </summary>
        String STR_CHATHISTORY_TEMPFILE = Path.GetTempPath() + "\\CAChatHistory.html";
        String STR_CHATBODY_TEMPFILE = Path.GetTempPath() + "\\CAMailerBodyTemp.txt";

        private const string MAPIEXE = "CA_Mailer.exe";
        /// <summary>
        /// Created on first read of GetInstance and shared from then on.
        /// </summary>
        private static MailerInterface m_this;

        public static MailerInterface GetInstance
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new MailerInterface();
                }
                return m_this;
            }
        }

        public bool StartEmailClient(string recipientName)
        {
            return StartEmailClientProcess(true, String.Empty, new String[] { recipientName }, null, String.Empty);
        }

        public bool StartEmailClient(string recipientName, string attachmentName)
        {
            return StartEmailClientProcess(true, String.Empty, new String[] { recipientName }, new String[] { attachmentName }, String.Empty);
        }

        public bool StartEmailClient(string emailSubject, String[] recipientList)
        {
            return StartEmailClientProcess(true, emailSubject, recipientList, null, String.Empty);
        }

        public bool StartChatEmailClient(string emailSubject, string emailBody)
        {
            String[] attachment = null;

            int selectedLangNumber = 0;
            String preLangType = string.Empty;

            // SELECTED_LANG is read only when the option row is found and the value is not DBNull,
            // so it stays 0 otherwise.
            if (CWrapManager.Find(1, CA.Main.CEnum.DBTBL_INTEGER.db_option)
                && DBNull.Value != CWrapManager.Get("SELECTED_LANG"))
            {
                selectedLangNumber = (int)CWrapManager.Get("SELECTED_LANG");
            }

            if (selectedLangNumber == 0)
            {
                preLangType = CWrapManager.Get("PRE_LANG").ToString();

                // With no selected language, only these three PRE_LANG values turn the body into
                // an HTML attachment; any other value keeps the body as plain text.
                if (preLangType.Equals("UK") ||
                     preLangType.Equals("RU")  ||
                     preLangType.Equals("ZH-CHS"))
                {
                    String attachment_fileName = CreateTemporaryHTMLChatFile(this.ConvertToHTML(emailBody), this.STR_CHATHISTORY_TEMPFILE);
                    
                    // If the write failed, CreateTemporaryHTMLChatFile returned an empty string
                    // and File.Exists is false, so nothing is attached, yet the body is still
                    // cleared below.
                    if (File.Exists(attachment_fileName))
                    {
                        attachment = new String[] { attachment_fileName };
                    }
                    emailBody = string.Empty;
                }
            }
            else
            {
                // Any nonzero selected language always sends the chat as an HTML attachment.
                String attachment_fileName = CreateTemporaryHTMLChatFile(this.ConvertToHTML(emailBody), this.STR_CHATHISTORY_TEMPFILE);
                if (File.Exists(attachment_fileName))
                {
                    attachment = new String[] { attachment_fileName }; ;
                }
                emailBody = string.Empty;
            }
            return StartEmailClientProcess(true, emailSubject, null, attachment, emailBody);
        }

        public bool SendEmail(string recipientName, string emailSubject, string emailBody)
        {
            // Sends without the mailer dialog and without the error message box, so a failed start
            // only shows as false.
            return StartEmailClientProcess(false, false, emailSubject, new String[] { recipientName }, null, emailBody);
        }

        private bool StartEmailClientProcess(bool openDialog, string emailSubject, String[] recipientList, String[] attachmentList, string emailBody)
        {
            return StartEmailClientProcess(true, openDialog, emailSubject, recipientList, attachmentList, emailBody);
        }

        private bool StartEmailClientProcess(bool bShowErrorMessage, bool openDialog, string emailSubject, String[] recipientList, String[] attachmentList, string emailBody)
        {
            // The false return stops the call before any temporary body file is written.
            if( !CheckIsPosibleOpenMailer(bShowErrorMessage) )
                return false;

            String openMailerParam = PrepareOpenMailerParam(openDialog, emailSubject, recipientList, attachmentList, emailBody );

            // The fields go as one quoted argument (quotes inside escaped), so the newlines and
            // spaces between them reach the mailer as they were written.
            Process.Start(m_StrMAPIApp, "\"" + openMailerParam.Replace("\"", "\\\"") + "\"");
            return true;
        }

        private bool CheckIsPosibleOpenMailer(bool bShowErrorMessage)
        {
            bool bIsPossible = true;

            // A running CA_Mailer process counts as failure, so only one mailer instance is ever
            // started from here.
            if (!File.Exists(m_StrMAPIApp) ||
                0 < Process.GetProcessesByName(STR_MAPIPROCESS_NAME).Length)
            {
                if( bShowErrorMessage )
                    Components.CDialog.CMessageBox.GetInstances().showMsg(
                        LanguageController.LanguageControllerMain.GetInstance.GetText("Failed to start Mail Client. Please try again.",
                        LanguageController.LanguageDataManager.AvailableCategory.Main));
                bIsPossible = false;
            }
            
            return bIsPossible;
        }

        private string PrepareOpenMailerParam(bool openDialog, string emailSubject, String[] recipientList, String[] attachmentList, string emailBody)
        {
            StringBuilder sb = new StringBuilder();

            // bool.ToString gives "True" or "False", which becomes the first field.
            sb.Append(openDialog.ToString());
            sb.Append(CHAR_EMAIL_FIELD_SEPERATOR);

            sb.Append(emailSubject);
            sb.Append(CHAR_EMAIL_FIELD_SEPERATOR);

            // A null list still leaves its field separator, so field positions stay fixed. For
            // example, "Hi", recipients {"a","b"}, no attachments and an empty body give
            // "True\nHi\na*b*\n\n".
            if (recipientList != null)
            {
                for (int i = 0; i < recipientList.Length; i++)
                {
                    sb.Append(recipientList[i]);
                    sb.Append(CHAR_EMAIL_SUBFIELD_SEPERATOR);
                }
            }
            sb.Append(CHAR_EMAIL_FIELD_SEPERATOR);

            if (attachmentList != null)
            {
                for (int i = 0; i < attachmentList.Length; i++)
                {
                    sb.Append(attachmentList[i]);
                    sb.Append(CHAR_EMAIL_SUBFIELD_SEPERATOR);
                }
            }
            sb.Append(CHAR_EMAIL_FIELD_SEPERATOR);
            // The body is written as given, without HTML conversion, and only its file path goes
            // into the last field.
            if (!string.IsNullOrEmpty(emailBody))
            {
                this.CreateTemporaryHTMLChatFile(emailBody,this.STR_CHATBODY_TEMPFILE);
                sb.Append(this.STR_CHATBODY_TEMPFILE);// Body is added in MailerBodyTempFile
            }
            else
                sb.Append(""); //need for seperation
            return (sb.ToString());

        }


        private String ConvertToHTML(String str)
        {
            char[] charArray = str.ToCharArray();
            String resultStr = "";

            foreach (char c in charArray)
            {
                // Characters above 255 become numeric entities, so 'Я' (1071) is written as
                // "&#1071;" and survives a file written without a chosen encoding.
                if ((Convert.ToUInt16(c) > 255))
                {
                    resultStr += "&#";
                    resultStr += Convert.ToUInt16(c).ToString();
                    resultStr += ";";
                }
                else
                    resultStr = resultStr + c;
            }

            // This replacement runs after the entity step, which adds no '<', so "x<y\nz" becomes
            // "x&lty<br>z".
            resultStr = resultStr.Replace("<", "&lt");
            resultStr = resultStr.Replace("\n", "<br>");

            return resultStr;
        }

        private String CreateTemporaryHTMLChatFile(String chatContent, String strTempFileName)
        {
            String _tempFileName = strTempFileName;
            StreamWriter writer = null;
            try
            {
                // The old file is removed first so that content from an earlier, longer message
                // cannot remain.
                if (File.Exists(_tempFileName))
                    File.Delete(_tempFileName);

                writer = new StreamWriter(_tempFileName);
                writer.Write(chatContent);
                writer.Close();
            }
            catch (Exception exep) {
				if (writer != null)
					writer.Close();
                // An empty string tells callers the file was not written; the error goes only to
                // the console.
                _tempFileName = string.Empty;
				Console.WriteLine("Error: " + exep.Message); 
			}
            return _tempFileName;
        }

    }
}
