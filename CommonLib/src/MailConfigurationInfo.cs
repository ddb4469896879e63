/*
 * Carries mail server settings as property wrappers over private fields, with no validation or
 * defaults beyond the language's null, zero and false.
 */
using GeneralLib;

namespace CommonLib
{
   public class MailConfigurationInfo
   {
      public string SMTPHostName
      {
         get { return smtpHostName; }
         set { smtpHostName = value; }
      }

      /// <summary>
      /// Reads 0 until it is assigned.
      /// </summary>
      public int Port
      {
         get { return port; }
         set { port = value; }
      }

      public string LoginEmailId
      {
         get { return loginEmailId; }
         set { loginEmailId = value; }
      }

      public string LoginPassword
      {
         get { return loginPassword; }
         set { loginPassword = value; }
      }

      /// <summary>
      /// A separate flag stored beside LoginPassword; nothing in this class links the two.
      /// </summary>
      public bool EditPassword
      {
         get { return editPassword; }
         set { editPassword = value; }
      }

      public string SenderEmail
      {
         get { return senderEmail; }
         set { senderEmail = value; }
      }

      public bool EnableSSL
      {
         get { return enableSSL; }
         set { enableSSL = value; }
      }

      /// <summary>
      /// The properties add no logic, so values pass through unchanged.
      /// </summary>
      string smtpHostName;
      int port;
      string loginEmailId;
      string loginPassword;
      bool editPassword;
      string senderEmail;
      bool enableSSL;
   }
}
