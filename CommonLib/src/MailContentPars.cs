/*
 * Groups an ADAction, a subject, a body and a NotificationOptions value as plain public fields.
 */
namespace CommonLib
{
    public class MailContentPars
    {
        public ADAction AdAction;
        public string Subject;
        public string Content;
        public NotificationOptions NotifyOption;
    }
}
