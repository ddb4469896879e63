/*
 * Default options for a new user: a normal account flag, an empty password, no forced password
 * change, and NoOptionSelected set to true.
 */
using GeneralLib;

namespace CommonLib
{
   public class CreateUserBasicOptions
   {
      public bool NoOptionSelected = true;
      public string Password = string.Empty;
      public GeneralLib.ADUtil.ADS_USER_FLAG_ENUM UserAccountControl = GeneralLib.ADUtil.ADS_USER_FLAG_ENUM.ADS_UF_NORMAL_ACCOUNT;
      public bool ChangePwdAtNextLogon = false;
   }
}
