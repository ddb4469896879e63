/*
 * Sends email over SMTP using a configured host, port, login and SSL flag, either blocking or
 * asynchronously, to one address or to a list joined into one string. The public overloads pass
 * the recipient as object into one private SendMail, which builds a new SmtpClient for each call,
 * adds the held Attachment and every queued file path, and reports the outcome through an out
 * string. ReleaseMail then disposes the message and client, first detaching the held attachment so
 * it stays usable. Queued file paths and the held attachment remain between calls, so each later
 * send includes them again.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace GeneralLib.MailUtil
{
    public class MailClient
    {
        private string hostName;
        private int portNumber;
        private string loginMailId;
        private string password;
        /// <summary>
        /// Paths added here are attached to every message this instance builds; nothing in this
        /// class removes them.
        /// </summary>
        private List<string> attachedFilesPath;
        /// <summary>
        /// Replaced on every send; cleanup uses the local copy taken in SendMail, not this field.
        /// </summary>
        private SmtpClient client;
        private bool sslEnabed;
        private Attachment attachment;

        public MailClient(string hostName, int portNumber, string loginMailId, string password, bool sslEnabed)
        {
            this.hostName = hostName;
            this.portNumber = portNumber;
            this.loginMailId = loginMailId;
            this.password = password;
            this.sslEnabed = sslEnabed;
            attachedFilesPath = new List<string>();
        }

        /// <summary>
        /// Adding attachment in mail message
        /// </summary>
        public void AddAttachment(Attachment attachment)
        {
            // Only one held attachment is kept, so a second call replaces the first; ReleaseMail
            // detaches it rather than disposing it, so it can be sent again.
            this.attachment = attachment;
        }
        /// <summary>
        /// Adding attachment file path in mail message
        /// </summary>
        public void AddAttachmentFile(string filePath)
        {
            attachedFilesPath.Add(filePath);
        }

        /// <summary>
        /// Adding attachment files path in mail message
        /// </summary>
        public void AddAttachmentFiles(List<string> filesPath)
        {
            attachedFilesPath.AddRange(filesPath);
        }

        /// <summary>
        /// Sending synchronous mail
        /// </summary>
        public void SendMail(string senderId, string recipientId, string subject, string body, bool isHtml,
            out string message)
        {
            // The string goes in as object, and the private overload uses a type test to tell it
            // from a list.
            SendMail(senderId, (object)recipientId, subject, body, isHtml, false, out message);
        }

        /// <summary>
        /// Sending asynchronous mail
        /// </summary>
        public void SendASyncMail(string senderId, string recipientId, string subject, string body, bool isHtml,
            out string message)
        {
            SendMail(senderId, (object)recipientId, subject, body, isHtml, true, out message);
        }

        /// <summary>
        /// Sending synchronous mail, recipients id specify list of string
        /// </summary>
        public void SendMail(string senderId, List<string> recipients, string subject, string body,
            bool isHtml, out string message)
        {
            SendMail(senderId, (object)recipients, subject, body, isHtml, false, out message);
        }

        /// <summary>
        /// Sending asynchronous mail, recipients id specify list of string
        /// </summary>
        public void SendASyncMail(string senderId, List<string> recipients, string subject, string body,
            bool isHtml, out string message)
        {
            SendMail(senderId, (object)recipients, subject, body, isHtml, true, out message);
        }

        /// <summary>
        /// Dynamically method for mail sending in synchronous or asynchronous way
        /// </summary>
        private void SendMail(string senderId, object recipient, string subject, string body,
            bool isHtml, bool isAsync, out string message)
        {
            message = string.Empty;

            client = new SmtpClient(hostName, portNumber);
            client.Credentials = new NetworkCredential(loginMailId, password);
            client.EnableSsl = sslEnabed;

            string toId;
            // A null recipient is neither a string nor a list, so the list branch throws before
            // the try block and the exception reaches the caller instead of the message text.
            if (recipient is string)
            {
                toId = recipient.ToString();
            }
            else
            {
                toId = string.Join(", ", (recipient as List<string>).ToArray());
            }

            // A null or empty sender falls back to the login id.
            MailMessage mailMessage = new MailMessage(string.IsNullOrEmpty(senderId) ? loginMailId : senderId, toId, subject, body);

            if (attachment != null)
            {
                mailMessage.Attachments.Add(attachment);
            }

            // Attach the specified files.  
            foreach (string attachedFile in attachedFilesPath)
            {
                // Each path is opened as a new attachment here, outside the try, so an unreadable
                // path throws to the caller.
                mailMessage.Attachments.Add(new Attachment(attachedFile));
            }

            mailMessage.IsBodyHtml = isHtml;
            // The client and attachment are copied into locals so the completion handler releases
            // this call's objects even if a later send replaces the fields.
            SmtpClient sendClient = client;
            Attachment heldAttachment = attachment;
            try
            {
                if (isAsync)
                {
                    // The handler is subscribed before SendAsync so that cleanup runs when sending
                    // finishes; the GUID user token is not read anywhere.
                    sendClient.SendCompleted += (sender, args) => ReleaseMail(sendClient, mailMessage, heldAttachment);
                    client.SendAsync(mailMessage, Guid.NewGuid().ToString());
                    // For async sends, "Success" only means the send was started; the result that
                    // arrives in SendCompleted is not passed back.
                    message = "Success";
                }
                else
                {
                    client.Send(mailMessage);
                    message = "Success";
                }
            }
            catch (Exception e)
            {
                message = e.Message;
                // If SendAsync throws, cleanup happens here instead of in the completion handler.
                if (isAsync)
                {
                    ReleaseMail(sendClient, mailMessage, heldAttachment);
                }
            }
            finally
            {
                // Synchronous sends are released here whether they succeeded or failed.
                if (!isAsync)
                {
                    ReleaseMail(sendClient, mailMessage, heldAttachment);
                }
            }
        }

        /// <summary>
        /// Releasing the message, its file attachments and the client, keeping the held attachment usable
        /// </summary>
        private void ReleaseMail(SmtpClient smtpClient, MailMessage mailMessage, Attachment heldAttachment)
        {
            // Disposing a MailMessage disposes its attachments, so the caller-supplied attachment
            // is removed first to keep it reusable.
            if (heldAttachment != null)
            {
                mailMessage.Attachments.Remove(heldAttachment);
            }
            mailMessage.Dispose();
            smtpClient.Dispose();
        }
    }
}
