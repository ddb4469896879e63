/*
 * Holds the options for creating directory objects in bulk. Field initializers set most of the
 * defaults, and the constructor assigns the one field that has no initializer, so a new instance
 * starts fully populated.
 */
namespace CommonLib
{
    public partial class ADMgmtCreationSettings
    {
        /// <summary>
        /// Objects Occurrences
        /// </summary>
        public int NoOfObjs = 100;

        public AttributeUpdationMode AttrCreationMode = AttributeUpdationMode.ContinueOnFailure;

        public bool AllowToCreateCompsWithoutAuthPerson = true;

        /// <summary>
        /// This field has no initializer. Its starting value comes from UpdateDefaultSettings,
        /// which the constructor calls.
        /// </summary>
        public ObjectType CompAuthAccount;

        public bool IsPwdMandatory = false;        

        public bool UseDefOnEmptyMacro;

        public string DefMacroVal = string.Empty;

        public bool ResolveMacroFinally = true;

        public ADMgmtCreationSettings()
        {
            UpdateDefaultSettings();
        }

        /// <summary>
        /// The defaults that ADMgmtSettings.Load also falls back to.
        /// </summary>
        private void UpdateDefaultSettings()
        {
            CompAuthAccount = ObjectType.Group;
        }
    }
}
