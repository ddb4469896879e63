using System.Collections.Generic;

namespace CommonLib
{
    public partial class ADMgmtTableAttributeEditSettings
    {        
        /// <summary>
        /// Attribute names not allowed to edit OR attribute names the values of which not to be disclosed to editor.
        /// </summary>
        public List<string> AttrsNotAllowedToEdit = new List<string>();        

        /// <summary>
        /// Attributes whose values to be modified only on MS AD through macros
        /// </summary>
        public List<string> AttrsAllowedToSetMacro = new List<string>();

        public ADMgmtTableAttributeEditSettings()
        {
            // Both lists are already created by their initializers, so this call can add to them
            // without null checks.
            InitializeDefaultSettings();
        }

        /// <summary>
        /// The attributes that the directory sets itself or that hold secrets are kept from the
        /// editor.
        /// </summary>
        private void InitializeDefaultSettings()
        {
            AttrsNotAllowedToEdit.AddRange(new string[] { "objectGUID", "objectSid", "distinguishedName", "whenCreated", "whenChanged", "unicodePwd", "userPassword" });
        }
    }
}
