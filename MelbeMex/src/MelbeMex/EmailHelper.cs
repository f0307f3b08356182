/*
 * Sends an email either directly over SMTP (SendMail) or as a draft opened in Outlook for the user
 * to finish (OpenMail). Both methods start the same way: on a fixed set of machine names they only
 * show an information box and stop. Both then choose at most one CC address by the same rule: a
 * Croatian language value wins, otherwise a recipient address containing a particular domain. If
 * an attachment path is given, both methods add it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Net.Mail;
using Microsoft.Office.Interop.Outlook;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public static class EmailHelper
    {
        /// <summary>
        /// Returns true when the message was sent or when the machine-name check skipped sending,
        /// and false only when Send throws a SystemException, which is shown first. Errors from
        /// building the addresses, such as a malformed recipientEmail, are thrown before the try
        /// block and reach the caller.
        /// </summary>
        public static bool SendMail(string recipientEmail, string recipientName, string subject, string body, string fromName, string attachmentLicencePath = null, string languageValue = null) {
            string name = System.Environment.MachineName.ToUpper();

            // The machine name is upper-cased first, so the listed names only match if they are
            // written in upper case.
            if(name == "DEV-PC-1" || 
                name == "DEV-PC-2" || 
                name == "DEV-PC-3") {
                MessageBoxes.ShowInfo("Pošlje se mail na info@mailhost.example, ker pa si na svojem računalniku se mail ni poslal!");
                return true;
            }


            MailAddress from = new MailAddress("licensing@mailhost.example", fromName);
            MailAddress to = new MailAddress(recipientEmail, recipientName);
            MailAddress copy = null;
            // languageValue is compared with the enum member's name, so the match is exact and
            // case-sensitive; a null languageValue falls through to the domain check.
            if(languageValue == Languages.Hrvatski.ToString())
                copy = new MailAddress("partner.hr@partner.example");
            else if(recipientEmail.ToLower().Contains("school.example"))
                copy = new MailAddress("teacher@school.example");

            
            SmtpClient client = new SmtpClient {
                Host = "mail.mailhost.example",
                Port = 587,
                EnableSsl = true,
                DeliveryMethod = SmtpDeliveryMethod.Network,
                Credentials = new System.Net.NetworkCredential("SMTP_USER", "SMTP_PASSWORD"),
                Timeout = 20000
            };

            MailMessage message = new MailMessage(from, to) {
                Subject = subject,
                Body = body
            };

            // The finally block disposes the message, which also disposes its attachments and
            // releases the attachment file, whether Send succeeded or failed.
            try {
                if(copy != null)
                    message.CC.Add(copy);
                if(!string.IsNullOrEmpty(attachmentLicencePath))
                    message.Attachments.Add(new System.Net.Mail.Attachment(attachmentLicencePath));
                // Only failures of Send itself are caught here; errors from adding the CC or the
                // attachment pass through, and the message is still disposed.
                try {
                    client.Send(message);
                }
                catch(SystemException ex) {
                    MessageBoxes.ShowErrorException(ex);
                    return false;
                }
            }
            finally {
                if(message != null) message.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Builds the draft through Outlook COM automation instead of SMTP. Save stores the draft,
        /// and Display(true) opens it modally, so this call blocks until the user closes the mail
        /// window.
        /// </summary>
        public static void OpenMail(string recipientEmail, string recipientName, string subject, string body, string fromName, string attachmentLicencePath = null, string languageValue = null) {
            string name = System.Environment.MachineName.ToUpper();

            if(name == "DEV-PC-1" || 
                name == "DEV-PC-2" || 
                name == "DEV-PC-3") {
                MessageBoxes.ShowInfo("Pošlje se mail na info@mailhost.example, ker pa si na svojem računalniku se mail ni poslal!");
                return;
            }

            string copyName = string.Empty;
            if(languageValue == Languages.Hrvatski.ToString())
                copyName = "partner.hr@partner.example";
            else if(recipientEmail.ToLower().Contains("school.example"))
                copyName = "teacher@school.example";

            Microsoft.Office.Interop.Outlook.Application outlookApplication = new Microsoft.Office.Interop.Outlook.Application();
            MailItem mailItem = (MailItem)outlookApplication.CreateItem(OlItemType.olMailItem);

            // The file is added as an embedded item at position 1, with the full path used as its
            // display name.
            if(!string.IsNullOrEmpty(attachmentLicencePath))
                mailItem.Attachments.Add(attachmentLicencePath, OlAttachmentType.olEmbeddeditem, 1, attachmentLicencePath);

            mailItem.To = recipientEmail;
            mailItem.Subject = subject;
            // CC is only set when the rule above chose an address; otherwise the draft has no copy
            // recipient.
            if(!string.IsNullOrEmpty(copyName))
                mailItem.CC = copyName;
            mailItem.Body = body;
            mailItem.Save();
            mailItem.Display(true);
        }
    }
}
