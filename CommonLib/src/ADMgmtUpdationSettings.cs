/*
 * Holds the options for bulk updates of directory objects. Every field uses an initializer or its
 * type default, and there is no explicit constructor.
 */
namespace CommonLib
{
    public class ADMgmtUpdationSettings
    {
        /// <summary>
        /// Objects Occurrence 
        /// </summary>
        public int NoOfObjs = 100;

        public AttributeUpdationMode AttrUpdationMode = AttributeUpdationMode.ContinueOnFailure;

        public bool LoadNestedGroupMembers = false;

        public bool LoadNestedContainerMembers = false;

        public bool UseDefOnEmptyMacro;

        public string DefMacroVal = string.Empty;

        /// <summary>
        /// This starts false, whereas the creation settings start it true.
        /// </summary>
        public bool ResolveMacroFinally = false;

        public MacroResolveMode MacroMode = MacroResolveMode.TableAlways;
    }
}
