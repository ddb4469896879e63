/*
 * Bundles a computer name, a feature choice and optional credentials into one mutable object whose
 * properties only read and write their backing fields.
 */
namespace CommonLib
{
   public class ComputerSelection
   {
      string computerName;
      AvailableFeatures feature;
      /// <summary>
      /// Only a flag: nothing here clears or checks the user name and password when it is false.
      /// </summary>
      bool isUseCredential;
      string userName;
      string password;

      public string ComputerName
      {
         get { return computerName; }
         set { computerName = value; }
      }

      public AvailableFeatures Feature
      {
         get { return feature; }
         set { feature = value; }
      }

      public bool IsUseCredential
      {
         get { return isUseCredential; }
         set { isUseCredential = value; }
      }

      public string UserName
      {
         get { return userName; }
         set { userName = value; }
      }

      public string Password
      {
         get { return password; }
         set { password = value; }
      }

      /// <summary>
      /// A public field rather than a property; it starts empty while the other strings start null.
      /// </summary>
      public string DistinguishedName = string.Empty;
   }
}
